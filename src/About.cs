/*
 * Shows the application name and assembly version in a fixed dialog, with English captions when
 * Info.Language is 0.
 */
namespace Tomate
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                this.Text = "About";
                label1.Text = "Version";
            }
            label1.Text = Info.AppName + "\n" + label1.Text + " " + typeof(About).Assembly.GetName().Version;
        }
    }
}
