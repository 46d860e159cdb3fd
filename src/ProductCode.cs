/*
 * A dialog that either activates the product with a 16-character code typed into four 4-character
 * boxes or, once activated, shows the masked code with a link to deactivate it. The constructor
 * branches on Info.Activate. When the product is not activated, it wires a Ctrl+V handler that
 * spreads a pasted code across the boxes and a TextChanged handler that advances focus. That
 * TextChanged handler also turns btnRegistry Tomato when every box is full. btnRegistry_Click uses
 * that colour as its gate. It posts the joined code and, on a "success" body, stores it and sets
 * Info.ProMode. When the product is already activated, the dialog opens ProductCancel through the
 * link.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

namespace Tomate
{
    public partial class ProductCode : Form
    {
        public string Pcode;
        /// <summary>
        /// Endpoint that receives the form field "code".
        /// </summary>
        string tomateURI = "https://licensing.example/Tomate/activate.php";

        /// <summary>
        /// upgrade changes only the title and the prompt text; the request sent is the same either
        /// way.
        /// </summary>
        public ProductCode(bool upgrade)
        {
            InitializeComponent();

            if (Info.Language == 0)
            {
                this.Text = "Enter product code";
                btnRegistry.Text = "Certification";
                btnClose.Text = "Close";
            }

            if (upgrade)
            {
                this.Text += Info.Language == 0 ? " (Upgrade)" : " (アップグレード)";
            }

            // The handlers are attached only when the product is not activated, so the read-only
            // display never reacts to paste or typing.
            if (!Info.Activate)
            {
                if (upgrade)
                {
                    label1.Text = Info.Language == 1 ? "16桁のアップグレード用プロダクトコードを入力してください。" : "Please enter the 16-digit upgrade product code.";
                }
                else
                {
                    label1.Text = Info.Language == 1 ? "16桁のプロダクトコードを入力してください。" : "Please enter the 16-digit product code.";
                }

                // KeyPreview lets the form's KeyDown see Ctrl+V even while one of the text boxes
                // has focus.
                this.KeyPreview = true;
                this.KeyDown += ProductCode_KeyDown;

                textBox1.TextChanged += textBox_TextChanged;
                textBox2.TextChanged += textBox_TextChanged;
                textBox3.TextChanged += textBox_TextChanged;
                textBox4.TextChanged += textBox_TextChanged;
            }
            else
            {
                label1.Text = (Info.Language == 1 ? "本製品は認証済みです。" : "This product is certified.");
                textBox1.Text = "****";
                textBox2.Text = "****";
                textBox3.Text = "****";
                // This needs Info.ProductCode to be at least 16 characters, the same as in
                // ProductCancel.
                textBox4.Text = Info.ProductCode.Substring(12, 4);
                textBox1.ReadOnly = textBox2.ReadOnly = textBox3.ReadOnly = textBox4.ReadOnly = true;
                // With the boxes disabled and btnRegistry hidden, no activation can be attempted
                // from this state.
                textBox1.Enabled = textBox2.Enabled = textBox3.Enabled = textBox4.Enabled = false;

                btnRegistry.Visible = false;
                if (Info.Language == 0)
                {
                    linkLabel1.Text = "Deactivate";
                }
                linkLabel1.Visible = true;
                linkLabel1.Click += LinkLabel1_Click;

                btnClose.Select();
            }
        }

        private void LinkLabel1_Click(object? sender, EventArgs e)
        {
            // Closes this dialog with OK only if the deactivation succeeded; cancelling
            // ProductCancel leaves this form open.
            if (new ProductCancel().ShowDialog() == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void ProductCode_KeyDown(object? sender, KeyEventArgs e)
        {
            // The equality check matches exactly Ctrl+V, so a combination with extra modifiers
            // such as Shift is ignored.
            if (e.KeyData == (Keys.Control | Keys.V) && Clipboard.ContainsText())
            {
                string cliptext = Clipboard.GetText().Trim();
                string[] keys = Array.Empty<string>();

                // A dash is tried first, then a space, and otherwise the text is cut into fixed
                // 4-character chunks. "ABCD-EFGH-IJKL-MNOP" gives four parts, and
                // "ABCDEFGHIJKLMNOP" gives 16/4 = 4 chunks. Ten characters give two chunks, and
                // the last two are dropped. Four or fewer characters with no separator leave keys
                // empty, and nothing changes.
                if (cliptext.Contains('-'))
                {
                    keys = cliptext.Split('-');
                }
                else if (cliptext.Contains(' '))
                {
                    keys = cliptext.Split(' ');
                }
                else if (cliptext.Length > 4)
                {
                    keys = new string[cliptext.Length / 4];
                    for (int i = 0; i < keys.Length; i++)
                    {
                        keys[i] = cliptext.Substring(i * 4, 4);
                    }
                }

                // Only the first four parts are used. Each assignment raises textBox_TextChanged,
                // so a part that is not exactly four characters leaves the button grey.
                if (keys.Length >= 1) textBox1.Text = keys[0];
                if (keys.Length >= 2) textBox2.Text = keys[1];
                if (keys.Length >= 3) textBox3.Text = keys[2];
                if (keys.Length >= 4) textBox4.Text = keys[3];
            }
        }


        private async void btnRegistry_Click(object sender, EventArgs e)
        {
            string[] msg_suc = { "Certified successfully.", "正常に認証されました。" };
            string[] msg_fail = { "Certified failed.", "認証に失敗しました。" };
            // Tomato is set only when all four boxes hold four characters, so a click in any other
            // state does nothing.
            if (btnRegistry.BackColor == Color.Tomato)
            {
                using (HttpClient client = new HttpClient())
                {
                    // The four parts are joined without separators, which is the same form that
                    // setProductCode and getProMode receive.
                    string code = textBox1.Text + textBox2.Text + textBox3.Text + textBox4.Text;
                    Dictionary<string, string> content = new() { { "code", code } };

                    try
                    {
                        FormUrlEncodedContent httpContent = new(content);
                        HttpResponseMessage res = await client.PostAsync(tomateURI, httpContent);
                        string resText = await res.Content.ReadAsStringAsync();

                        resText = resText.Trim();

                        if (resText.Contains("success"))
                        {
                            // The code is persisted before Info is updated, and ProMode is derived
                            // from the code itself. The rest of this handler still runs before the
                            // dialog closes on the OK result.
                            Activation.setProductCode(code);
                            MessageBox.Show(msg_suc[Info.Language], Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Info.ProductCode = code;
                            this.DialogResult = DialogResult.OK;
                            Info.ProMode = Activation.getProMode(code);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is only logged, and control falls through to the failure
                        // message below.
                        Console.WriteLine("Error during certification: " + ex.Message);
                    }

                    MessageBox.Show(msg_fail[Info.Language], Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void textBox_TextChanged(object? sender, EventArgs e)
        {
            if (sender is TextBox textBox)
            {
                // If trimming changes the text, this assignment re-enters the handler once with
                // the trimmed text.
                textBox.Text = textBox.Text.Trim();

                // A full box moves focus to the next box, and the fourth box moves it to
                // btnRegistry.
                if (textBox.Text.Length == textBox.MaxLength)
                {
                    if (textBox == textBox1) textBox2.Focus();
                    if (textBox == textBox2) textBox3.Focus();
                    if (textBox == textBox3) textBox4.Focus();
                    if (textBox == textBox4) btnRegistry.Focus();
                }
            }

            // This runs for every box and keeps the button colour in step with the click gate in
            // btnRegistry_Click.
            if (textBox1.Text.Length == 4 && textBox2.Text.Length == 4 && textBox3.Text.Length == 4 && textBox4.Text.Length == 4)
            {
                btnRegistry.BackColor = Color.Tomato;
            }
            else
            {
                btnRegistry.BackColor = Color.Gray;
            }
        }
    }
}
