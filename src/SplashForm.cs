namespace Tomate
{
    public partial class SplashForm : Form
    {
        public SplashForm()
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                label1.Text = "Starting...";
            }
            label1.Text = Info.AppName + "\n" + label1.Text;
        }

        /// <summary>
        /// Shows the splash at once and closes it when owner is first shown.
        /// </summary>
        public static void ShowSplash(Form owner)
        {
            SplashForm sf = new();
            owner.Shown += (s, e) => sf.Close();
            sf.Show();
            Application.DoEvents();   // Mono paints a window only while messages are pumped
            sf.Update();
        }
    }
}
