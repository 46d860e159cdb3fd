/*
 * A larger editor for one script, holding a copy of the caller's command list. Picking a command
 * inserts its text at the caret and selects it, and OK leaves the text in EditedText for the
 * caller to read.
 */
using System.Text.RegularExpressions;

namespace Tomate
{
    public partial class TextEdit : Form
    {
        public string EditedText;

        public TextEdit(string text, ComboBox commands)
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                this.Text = "Edit script";
                btnCancel.Text = "Cancel";
            }
            tbScript.Text = text;
            foreach (object item in commands.Items)
            {
                cbCommands.Items.Add(item);
            }
            // Subscribed only after the caller's selection is copied, so that copy inserts
            // nothing.
            cbCommands.SelectedIndex = commands.SelectedIndex;
            cbCommands.SelectedIndexChanged += CbCommands_SelectedIndexChanged;
        }

        /// <summary>
        /// Inserts the chosen command at the caret by the main window's rule: lines of dashes are
        /// headings, and a "text -- note" entry inserts only the text.
        /// </summary>
        private void CbCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            int isel = cbCommands.SelectedIndex;
            // Entry 0 is the prompt line; resetting to it below re-fires this handler, which stops
            // here.
            if (isel == 0) { return; }

            string s = cbCommands.Items[isel].ToString();
            if (Regex.IsMatch(s, @"^-+")) { return; }

            // The greedy first group ends just before the last run of dashes, so "fmt{[var]:0.00}
            // -- number in a format" inserts "fmt{[var]:0.00}".
            Match m = Regex.Match(s, @"(.*)(\s*--+.*)");
            string str = m.Success ? m.Groups[1].Value.Trim() : s.Trim();
            // The caret is saved first, because setting Text resets it.
            int pos_s = tbScript.SelectionStart;
            tbScript.Text = tbScript.Text.Insert(pos_s, str);

            cbCommands.SelectedIndex = 0;
            ActiveControl = tbScript;
            tbScript.SelectionStart = pos_s;
            // The inserted text is left selected, so a placeholder such as [var] can be typed over
            // at once.
            tbScript.SelectionLength = str.Length;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            EditedText = tbScript.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
