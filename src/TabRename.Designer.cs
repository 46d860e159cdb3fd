namespace Tomate
{
    partial class TabRename
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            textBox1 = new TextBox();
            lblMsg = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "ページ名";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(110, 12);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(240, 30);
            textBox1.TabIndex = 0;
            // 
            // lblMsg
            // 
            lblMsg.ForeColor = Color.Red;
            lblMsg.Location = new Point(12, 50);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(338, 25);
            // 
            // btnOK
            // 
            btnOK.Location = new Point(150, 82);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(97, 35);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(253, 82);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(97, 35);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "キャンセル";
            // 
            // TabRename
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(362, 129);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblMsg);
            Controls.Add(textBox1);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "TabRename";
            StartPosition = FormStartPosition.Manual;
            Text = "ページ名の変更";
            ResumeLayout(false);
            PerformLayout();
        }

        private Label label1;
        private TextBox textBox1;
        private Label lblMsg;
        private Button btnOK;
        private Button btnCancel;
    }
}
