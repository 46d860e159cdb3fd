using System.Drawing;
using System.Windows.Forms;

namespace Tomate
{
    partial class ProductCancel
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
            label1 = new Label();
            label2 = new Label();
            textBox2 = new TextBox();
            button1 = new Button();
            label3 = new Label();
            button2 = new Button();
            SuspendLayout();
            // 
            // textBox1
            // 
            textBox1.Font = new Font("Segoe UI", 13.8F, FontStyle.Regular, GraphicsUnit.Point);
            textBox1.Location = new Point(178, 53);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new Size(412, 38);
            textBox1.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(36, 67);
            label1.Name = "label1";
            label1.Size = new Size(108, 23);
            label1.TabIndex = 1;
            label1.Text = "プロダクトコード";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(36, 129);
            label2.Name = "label2";
            label2.Size = new Size(97, 46);
            label2.TabIndex = 2;
            label2.Text = "購入時の\r\nメールアドレス";
            // 
            // textBox2
            // 
            textBox2.Font = new Font("Segoe UI", 13.8F, FontStyle.Regular, GraphicsUnit.Point);
            textBox2.Location = new Point(178, 130);
            textBox2.Name = "textBox2";
            textBox2.Size = new Size(412, 38);
            textBox2.TabIndex = 3;
            // 
            // button1
            // 
            button1.Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            button1.Location = new Point(295, 200);
            button1.Name = "button1";
            button1.Size = new Size(106, 41);
            button1.TabIndex = 4;
            button1.Text = "送信";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = Color.Red;
            label3.Location = new Point(52, 264);
            label3.Name = "label3";
            label3.Size = new Size(472, 46);
            label3.TabIndex = 5;
            label3.Text = "一度アクティベーションを解除すると、3ヶ月間は解除できなくなります。\r\n解除後、アプリケーションを強制終了します。";
            // 
            // button2
            // 
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new Point(531, 334);
            button2.Name = "button2";
            button2.Size = new Size(106, 33);
            button2.TabIndex = 6;
            button2.Text = "閉じる";
            button2.UseVisualStyleBackColor = true;
            // 
            // ProductCancel
            // 
            AutoScaleDimensions = new SizeF(9F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(650, 381);
            Controls.Add(button2);
            Controls.Add(label3);
            Controls.Add(button1);
            Controls.Add(textBox2);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(textBox1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ProductCancel";
            StartPosition = FormStartPosition.CenterParent;
            Text = "アクティベーション解除";
            ResumeLayout(false);
            PerformLayout();
        }

        private TextBox textBox1;
        private Label label1;
        private Label label2;
        private TextBox textBox2;
        private Button button1;
        private Label label3;
        private Button button2;
    }
}
