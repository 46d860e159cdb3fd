/*
 * Lets the user exchange text with a running program through two files in Info.TempFolder. A 500
 * ms timer copies output.txt into the read-only box, and the Write button saves the input box to
 * input.txt. Closing stops the timer and clears isOpened.
 */
namespace Tomate
{
    public partial class RunForm : Form
    {
        /// <summary>
        /// Set before InitializeComponent and cleared in RunForm_FormClosed.
        /// </summary>
        public bool isOpened;
        System.Windows.Forms.Timer? tm;

        public RunForm(GdiExe gdi)
        {
            this.FormClosed += RunForm_FormClosed;

            isOpened = true;
            InitializeComponent();

            string name = Path.GetFileName(gdi.Pages.Path);
            this.Text = this.Text + " " + name;
            setLanguage(name);

            // The designer wires the other buttons but not this one.
            btnWR.Click += BtnWR_Click;

            tm = new System.Windows.Forms.Timer();
            tm.Interval = 500;
            tm.Tick += Tm_Tick;
            tm.Start();
        }
        private void setLanguage(string name)
        {
            // Only English replaces the designer's Japanese texts; any other value keeps them.
            if (Info.Language == 0)//0 EN 1 JP
            {
                this.Text = "Execute:I/O " + name;
                btnCLR.Text = btnOutCLR.Text = "Clear";
                btnWR.Text = "Write";
            }
        }
        private void RunForm_FormClosed(object? sender, FormClosedEventArgs e)
        {
            tm?.Stop();
            tm?.Dispose();
            isOpened = false;
        }
        private void Tm_Tick(object? sender, EventArgs e)
        {
            try
            {
                // A missing or locked file throws and is ignored, so the box keeps its last text.
                string text = File.ReadAllText(Info.TempFolder + "output.txt");

                // Skipping unchanged text avoids resetting the box and its scroll every tick.
                if (tbOutput.Text != text)
                {
                    tbOutput.Text = text;
                    tbOutput.SelectionStart = tbOutput.Text.Length;
                    tbOutput.ScrollToCaret();
                }
            }
            catch { }
        }
        private void BtnWR_Click(object? sender, EventArgs? e)
        {
            try
            {
                File.WriteAllText(Info.TempFolder + "input.txt", tbInput.Text);
            }
            catch { }
        }
        private void btnCLR_Click(object? sender, EventArgs? e)
        {
            tbInput.Clear();
            // Writes the now empty text so input.txt is emptied too.
            BtnWR_Click(null, null);
        }
        private void btnClose_Click(object? sender, EventArgs e)
        {
            this.Close();
        }
        private void btnOutCLR_Click(object? sender, EventArgs e)
        {
            try
            {
                using (FileStream f = new FileStream(Info.TempFolder + "output.txt", System.IO.FileMode.Open))
                {
                    // Truncates the file in place; the next tick then shows an empty box.
                    f.SetLength(0);
                }
            }
            catch { }
        }
    }
}
