namespace Tomate
{
    partial class OptionForm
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
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            label12 = new Label();
            nudWidth = new NumericUpDown();
            nudHeight = new NumericUpDown();
            cbRotate = new ComboBox();
            cbStartPage = new ComboBox();
            cbLanguage = new ComboBox();
            nudSleep = new NumericUpDown();
            nudBrightness = new NumericUpDown();
            nudBrightnessLow = new NumericUpDown();
            nudBrightnessHigh = new NumericUpDown();
            nudVolume = new NumericUpDown();
            nudFPS = new NumericUpDown();
            tbBacklight = new TextBox();
            tbPython = new TextBox();
            chkScreenMode = new CheckBox();
            chkPointer = new CheckBox();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudWidth).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudHeight).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudSleep).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudBrightness).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudBrightnessLow).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudBrightnessHigh).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudVolume).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudFPS).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(15, 18);
            label1.Name = "label1";
            label1.Text = "解像度";
            // 
            // nudWidth
            // 
            nudWidth.Location = new Point(170, 15);
            nudWidth.Maximum = 10000;
            nudWidth.Minimum = 1;
            nudWidth.Name = "nudWidth";
            nudWidth.Size = new Size(90, 27);
            nudWidth.TabIndex = 0;
            // 
            // nudHeight
            // 
            nudHeight.Location = new Point(270, 15);
            nudHeight.Maximum = 10000;
            nudHeight.Minimum = 1;
            nudHeight.Name = "nudHeight";
            nudHeight.Size = new Size(90, 27);
            nudHeight.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(15, 52);
            label2.Name = "label2";
            label2.Text = "画面の回転";
            // 
            // cbRotate
            // 
            cbRotate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRotate.Items.AddRange(new object[] { "0°", "90°", "180°", "270°" });
            cbRotate.Location = new Point(170, 49);
            cbRotate.Name = "cbRotate";
            cbRotate.Size = new Size(150, 27);
            cbRotate.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(15, 86);
            label3.Name = "label3";
            label3.Text = "開始ページ";
            // 
            // cbStartPage
            // 
            cbStartPage.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStartPage.Location = new Point(170, 83);
            cbStartPage.Name = "cbStartPage";
            cbStartPage.Size = new Size(150, 27);
            cbStartPage.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(15, 120);
            label4.Name = "label4";
            label4.Text = "言語";
            // 
            // cbLanguage
            // 
            cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLanguage.Items.AddRange(new object[] { "English", "日本語" });
            cbLanguage.Location = new Point(170, 117);
            cbLanguage.Name = "cbLanguage";
            cbLanguage.Size = new Size(150, 27);
            cbLanguage.TabIndex = 4;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(15, 154);
            label5.Name = "label5";
            label5.Text = "スリープ (秒)";
            // 
            // nudSleep
            // 
            nudSleep.Location = new Point(170, 151);
            nudSleep.Maximum = 86400;
            nudSleep.Name = "nudSleep";
            nudSleep.Size = new Size(150, 27);
            nudSleep.TabIndex = 5;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(15, 188);
            label6.Name = "label6";
            label6.Text = "明るさ";
            // 
            // nudBrightness
            // 
            nudBrightness.Location = new Point(170, 185);
            nudBrightness.Maximum = 255;
            nudBrightness.Name = "nudBrightness";
            nudBrightness.Size = new Size(150, 27);
            nudBrightness.TabIndex = 6;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(15, 222);
            label7.Name = "label7";
            label7.Text = "明るさ (低)";
            // 
            // nudBrightnessLow
            // 
            nudBrightnessLow.Location = new Point(170, 219);
            nudBrightnessLow.Maximum = 255;
            nudBrightnessLow.Name = "nudBrightnessLow";
            nudBrightnessLow.Size = new Size(150, 27);
            nudBrightnessLow.TabIndex = 7;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(15, 256);
            label8.Name = "label8";
            label8.Text = "明るさ (高)";
            // 
            // nudBrightnessHigh
            // 
            nudBrightnessHigh.Location = new Point(170, 253);
            nudBrightnessHigh.Maximum = 255;
            nudBrightnessHigh.Name = "nudBrightnessHigh";
            nudBrightnessHigh.Size = new Size(150, 27);
            nudBrightnessHigh.TabIndex = 8;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(15, 290);
            label9.Name = "label9";
            label9.Text = "音量";
            // 
            // nudVolume
            // 
            nudVolume.Location = new Point(170, 287);
            nudVolume.Maximum = 100;
            nudVolume.Name = "nudVolume";
            nudVolume.Size = new Size(150, 27);
            nudVolume.TabIndex = 9;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(15, 324);
            label10.Name = "label10";
            label10.Text = "FPS";
            // 
            // nudFPS
            // 
            nudFPS.Location = new Point(170, 321);
            nudFPS.Maximum = 120;
            nudFPS.Name = "nudFPS";
            nudFPS.Size = new Size(150, 27);
            nudFPS.TabIndex = 10;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(15, 358);
            label11.Name = "label11";
            label11.Text = "バックライトのパス";
            // 
            // tbBacklight
            // 
            tbBacklight.Location = new Point(170, 355);
            tbBacklight.Name = "tbBacklight";
            tbBacklight.Size = new Size(280, 27);
            tbBacklight.TabIndex = 11;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(15, 392);
            label12.Name = "label12";
            label12.Text = "Pythonコマンド";
            // 
            // tbPython
            // 
            tbPython.Location = new Point(170, 389);
            tbPython.Name = "tbPython";
            tbPython.Size = new Size(280, 27);
            tbPython.TabIndex = 12;
            // 
            // chkScreenMode
            // 
            chkScreenMode.AutoSize = true;
            chkScreenMode.Location = new Point(15, 423);
            chkScreenMode.Name = "chkScreenMode";
            chkScreenMode.TabIndex = 13;
            chkScreenMode.Text = "フルスクリーン";
            chkScreenMode.UseVisualStyleBackColor = true;
            // 
            // chkPointer
            // 
            chkPointer.AutoSize = true;
            chkPointer.Location = new Point(215, 423);
            chkPointer.Name = "chkPointer";
            chkPointer.TabIndex = 14;
            chkPointer.Text = "マウスポインタを表示";
            chkPointer.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(250, 463);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 35);
            btnOK.TabIndex = 15;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(360, 463);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 35);
            btnCancel.TabIndex = 16;
            btnCancel.Text = "キャンセル";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // OptionForm
            // 
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(470, 513);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(chkPointer);
            Controls.Add(chkScreenMode);
            Controls.Add(tbPython);
            Controls.Add(tbBacklight);
            Controls.Add(nudFPS);
            Controls.Add(nudVolume);
            Controls.Add(nudBrightnessHigh);
            Controls.Add(nudBrightnessLow);
            Controls.Add(nudBrightness);
            Controls.Add(nudSleep);
            Controls.Add(cbLanguage);
            Controls.Add(cbStartPage);
            Controls.Add(cbRotate);
            Controls.Add(nudHeight);
            Controls.Add(nudWidth);
            Controls.Add(label12);
            Controls.Add(label11);
            Controls.Add(label10);
            Controls.Add(label9);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "オプション";
            ((System.ComponentModel.ISupportInitialize)nudWidth).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudHeight).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudSleep).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudBrightness).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudBrightnessLow).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudBrightnessHigh).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudVolume).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudFPS).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private NumericUpDown nudWidth;
        private NumericUpDown nudHeight;
        private ComboBox cbRotate;
        private ComboBox cbStartPage;
        private ComboBox cbLanguage;
        private NumericUpDown nudSleep;
        private NumericUpDown nudBrightness;
        private NumericUpDown nudBrightnessLow;
        private NumericUpDown nudBrightnessHigh;
        private NumericUpDown nudVolume;
        private NumericUpDown nudFPS;
        private TextBox tbBacklight;
        private TextBox tbPython;
        private CheckBox chkScreenMode;
        private CheckBox chkPointer;
        private Button btnOK;
        private Button btnCancel;
    }
}
