/*
 * Shows the given message in the form's label when the form is built.
 */
namespace Tomate
{
    public partial class waitForm : Form
    {
        public waitForm(string message)
        {
            InitializeComponent();
            label1.Text = message;
        }
    }
}
