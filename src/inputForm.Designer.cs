namespace Tomate
{
    partial class inputForm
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
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            // 
            // textBox1
            // 
            textBox1.Location = new Point(12, 42);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(235, 30);
            textBox1.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(47, 82);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(97, 35);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(150, 82);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(97, 35);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "キャンセル";
            // 
            // inputForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(259, 129);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(textBox1);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "inputForm";
            StartPosition = FormStartPosition.Manual;
            Text = "入力";
            ResumeLayout(false);
            PerformLayout();
        }

        private Label label1;
        private TextBox textBox1;
        private Button btnOK;
        private Button btnCancel;
    }
}
