/*
 * A dialog that asks for a new page name and checks it against the project's pages before closing.
 * The caller reads the trimmed name from InputName once DialogResult is OK.
 */
namespace Tomate
{
    public partial class TabRename : Form
    {
        public string InputName;
        string orgName;
        Pages pages;

        public TabRename(string name, Pages pages)
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                this.Text = "Rename page";
                label1.Text = "Page name";
                btnCancel.Text = "Cancel";
            }
            // orgName keeps the starting name so leaving it unchanged is not taken for a clash
            // with this page.
            orgName = textBox1.Text = name;
            this.pages = pages;
        }

        /// <summary>
        /// Accepts the page's own name or one no other page uses; otherwise says why and stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text.Trim();
            // A GetPageIndex result of 0 or more means another page already has the name.
            if (name == "" || (name != orgName && pages.GetPageIndex(name) >= 0))
            {
                lblMsg.Text = Info.Language == 0 ? "Enter a name no other page uses." : "他のページで使われていない名前を入力してください。";
                return;
            }
            InputName = name;
            DialogResult = DialogResult.OK;
        }
    }
}
