namespace Tomate
{
    partial class waitForm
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
            progressBar = new ProgressBar();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 20);
            label1.Name = "label1";
            // 
            // progressBar
            // 
            progressBar.Location = new Point(20, 55);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(300, 25);
            progressBar.Style = ProgressBarStyle.Marquee;
            // 
            // waitForm
            // 
            ClientSize = new Size(340, 100);
            ControlBox = false;
            Controls.Add(progressBar);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "waitForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        private Label label1;
        public ProgressBar progressBar;
    }
}
