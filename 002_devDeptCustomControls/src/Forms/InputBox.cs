using System.Windows.Forms;

namespace devDept.CustomControls.Forms {
    /// <summary>
    /// Asks one line of text under a prompt; <see cref="Value"/> holds what was typed.
    /// </summary>
    public class InputBox : Form {
        private readonly TextBox _textBox;

        public InputBox(string title, string prompt, string defaultValue = "") {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(8) };
            _textBox = new TextBox { Text = defaultValue, Width = 260 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            panel.Controls.Add(new Label { Text = prompt, AutoSize = true });
            panel.Controls.Add(_textBox);
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Value {
            get => _textBox.Text;
            set => _textBox.Text = value;
        }
    }
}
