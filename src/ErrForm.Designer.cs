namespace Tomate
{
    partial class ErrForm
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
            textBox1 = new TextBox();
            SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Dock = DockStyle.Fill;
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.TabStop = false;
            textBox1.WordWrap = false;
            // 
            // ErrForm
            // 
            ClientSize = new Size(500, 300);
            Controls.Add(textBox1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "ErrForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "コンパイルエラー";
            ResumeLayout(false);
            PerformLayout();
        }

        private TextBox textBox1;
    }
}
