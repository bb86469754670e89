using System.Windows.Forms;
using devDept.CustomControls.Controls.Simulation.Dialogs;

namespace devDept.CustomControls.Forms {
    /// <summary>
    /// Asks one line of text beside a prompt; <see cref="Value"/> holds what was typed.
    /// </summary>
    public class InputBox : RowsDialog {
        private readonly TextBox _textBox;

        public InputBox(string title, string prompt, string defaultValue = "") : base(title) {
            _textBox = AddRow(prompt, new TextBox { Text = defaultValue, Width = 200 });
            AddButtons();
        }

        public string Value => _textBox.Text;
    }
}
