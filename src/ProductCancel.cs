/*
 * A dialog that deactivates the current product code by posting it together with the buyer's email
 * address to the deactivation endpoint. The constructor shows a masked code and leaves Send
 * disabled until the email box contains '@'. The click handler treats any response body containing
 * "success" as done: it deletes the locally stored code, switches Info back to trial state and
 * returns DialogResult.OK to whoever opened the dialog. Any other body, or any exception, shows
 * the failure message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

namespace Tomate
{
    public partial class ProductCancel : Form
    {
        /// <summary>
        /// Endpoint that receives the form-encoded fields "code" and "mail".
        /// </summary>
        string tomateURI = "https://licensing.example/Tomate/deactivate.php";

        public ProductCancel()
        {
            InitializeComponent();

            // The designer text is Japanese, and language 0 swaps in English strings.
            if (Info.Language == 0)
            {
                this.Text = "Deactivation";
                label1.Text = "Product Code";
                label2.Text = "Email address \nwith purchase";
                label3.Text = "Once deactivated, it cannot be deactivated for 3 months.\nAfter deactivation, the application will be forcibly terminated.";
                button1.Text = "Send";
                button2.Text = "Cancel";
            }

            // Substring(12, 4) keeps the last four characters of a 16-character code, for example
            // "**** **** **** WXYZ". A ProductCode shorter than 16 characters throws here.
            textBox1.Text = "**** **** **** " + Info.ProductCode.Substring(12, 4);
            textBox2.Select();
            textBox2.TextChanged += TextBox2_TextChanged;

            button1.Enabled = false;
        }

        private void TextBox2_TextChanged(object? sender, EventArgs e)
        {
            if (textBox2.Text.Contains("@"))
            {
                button1.Enabled = true;
                button1.BackColor = Color.Tomato;
            }
            else
            {
                button1.Enabled = false;
                button1.BackColor = Color.Gray;
            }
        }

        private async void button1_Click(object sender, EventArgs e)
        {
            // Index 0 holds English and index 1 holds Japanese, and Info.Language picks between
            // them.
            string[] msg_suc = { "Deactivation successfully.", "アクティベーションは解除されました。" };
            string[] msg_fail = { "Deactivation failed.", "解除できません。" };

            using (HttpClient client = new HttpClient())
            {
                string code = Info.ProductCode;
                string mail = textBox2.Text;

                Dictionary<string, string> content = new() { { "code", code }, { "mail", mail } };

                // Declared outside the try so the failure message can append whatever body was
                // read; it stays empty if the request itself threw.
                string resText = "";
                try
                {
                    FormUrlEncodedContent httpContent = new(content);
                    HttpResponseMessage res = await client.PostAsync(tomateURI, httpContent);
                    resText = await res.Content.ReadAsStringAsync();

                    resText = resText.Trim();

                    // This is a substring match, so any body that contains "success" counts.
                    if (resText.Contains("success"))
                    {
                        // The stored code is removed before the in-memory state is reset. The OK
                        // result then closes this modal dialog and tells
                        // ProductCode.LinkLabel1_Click to close as well.
                        Activation.deleteProductCode();
                        MessageBox.Show(msg_suc[Info.Language], Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Info.ProductCode = "";
                        Info.ProMode = Info.Activate = false;
                        Info.Trial = true;
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                }
                catch
                {
                }
                // Reached for a non-success body or for any exception, because the empty catch
                // swallows everything.
                MessageBox.Show(msg_fail[Info.Language] + "\r\n" + resText, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
