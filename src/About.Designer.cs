namespace Tomate
{
    partial class About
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
            btnOK = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Font = new Font("Yu Gothic UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            label1.Location = new Point(12, 12);
            label1.Name = "label1";
            label1.Size = new Size(296, 70);
            label1.Text = "バージョン";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(111, 92);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(97, 35);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            // 
            // About
            // 
            AcceptButton = btnOK;
            ClientSize = new Size(320, 139);
            Controls.Add(btnOK);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "About";
            StartPosition = FormStartPosition.CenterParent;
            Text = "バージョン情報";
            ResumeLayout(false);
        }

        private Label label1;
        private Button btnOK;
    }
}
