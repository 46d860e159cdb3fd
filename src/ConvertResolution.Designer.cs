namespace Tomate
{
    partial class ConvertResolution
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
            lblCurrent = new Label();
            label2 = new Label();
            nudWidth = new NumericUpDown();
            label3 = new Label();
            nudHeight = new NumericUpDown();
            btnConvert = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudHeight).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(20, 20);
            label1.Name = "label1";
            label1.Text = "現在の解像度";
            // 
            // lblCurrent
            // 
            lblCurrent.AutoSize = true;
            lblCurrent.Location = new Point(140, 20);
            lblCurrent.Name = "lblCurrent";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(20, 60);
            label2.Name = "label2";
            label2.Text = "新しい解像度";
            // 
            // nudWidth
            // 
            nudWidth.Location = new Point(140, 58);
            nudWidth.Maximum = 10000;
            nudWidth.Minimum = 1;
            nudWidth.Name = "nudWidth";
            nudWidth.Size = new Size(80, 27);
            nudWidth.TabIndex = 0;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(225, 60);
            label3.Name = "label3";
            label3.Text = "x";
            // 
            // nudHeight
            // 
            nudHeight.Location = new Point(245, 58);
            nudHeight.Maximum = 10000;
            nudHeight.Minimum = 1;
            nudHeight.Name = "nudHeight";
            nudHeight.Size = new Size(80, 27);
            nudHeight.TabIndex = 1;
            // 
            // btnConvert
            // 
            btnConvert.Location = new Point(120, 105);
            btnConvert.Name = "btnConvert";
            btnConvert.Size = new Size(100, 35);
            btnConvert.TabIndex = 2;
            btnConvert.Text = "変換";
            btnConvert.UseVisualStyleBackColor = true;
            btnConvert.Click += btnConvert_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(230, 105);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 35);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConvertResolution
            // 
            AcceptButton = btnConvert;
            CancelButton = btnCancel;
            ClientSize = new Size(350, 155);
            Controls.Add(btnCancel);
            Controls.Add(btnConvert);
            Controls.Add(nudHeight);
            Controls.Add(label3);
            Controls.Add(nudWidth);
            Controls.Add(label2);
            Controls.Add(lblCurrent);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConvertResolution";
            StartPosition = FormStartPosition.CenterParent;
            Text = "解像度の変換";
            ((System.ComponentModel.ISupportInitialize)nudWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudHeight).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label label1;
        private Label lblCurrent;
        private Label label2;
        private NumericUpDown nudWidth;
        private Label label3;
        private NumericUpDown nudHeight;
        private Button btnConvert;
        private Button btnCancel;
    }
}
