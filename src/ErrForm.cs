/*
 * Read-only window that shows the given compile error text, titled in English when Language is 0.
 */
namespace Tomate
{
    public partial class ErrForm : Form
    {
        public ErrForm(string text)
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                this.Text = "Compile errors";
            }
            textBox1.Text = text;
        }
    }
}
