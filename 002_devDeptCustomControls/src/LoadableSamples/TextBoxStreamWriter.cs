using System.IO;
using System.Text;
using System.Windows.Forms;

namespace devDept.CustomControls.LoadableSamples
{
    /// <summary>
    /// Only Write(char) is overridden, so every string written goes to the text box one character
    /// at a time through AppendText.
    /// </summary>
    class TextBoxStreamWriter : TextWriter
    {
        TextBox _output = null;
        public TextBoxStreamWriter(TextBox output)
        {
            _output = output;
        }

        public override void Write(char value)
        {
            // The base call keeps TextWriter's own handling before the character reaches the box.
            base.Write(value);
            _output.AppendText(value.ToString()); // When character data is written, append it to the text box.
        }
        public override Encoding Encoding
            => Encoding.UTF8;
    }
}
