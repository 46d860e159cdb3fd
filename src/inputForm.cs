/*
 * A small prompt dialog that returns one line of text in InputString when OK is pressed. With
 * NUMONLY, the text is filtered down to digits while it is edited.
 */
using System.Text.RegularExpressions;

namespace Tomate
{
    public partial class inputForm : Form
    {
        public enum InputType { NUMONLY }
        public string InputString;

        public inputForm(string prompt, InputType type)
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                this.Text = "Input";
                btnCancel.Text = "Cancel";
            }
            label1.Text = prompt;
            if (type == InputType.NUMONLY)
            {
                textBox1.TextChanged += TextBox1_TextChanged;
            }
        }

        /// <summary>
        /// Drops every character that is not a digit, whether typed or pasted.
        /// </summary>
        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            string s = Regex.Replace(textBox1.Text, "[^0-9]", "");
            // Setting Text raises TextChanged again; that second call finds nothing to strip, so
            // the loop ends.
            if (s != textBox1.Text)
            {
                textBox1.Text = s;
                // Setting Text moves the caret to the start, so it is put at the end: "12a3"
                // becomes "123" with the caret after the 3.
                textBox1.SelectionStart = s.Length;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            InputString = textBox1.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
