namespace Tomate
{
    partial class FontSelector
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
            lbFonts = new ListBox();
            label1 = new Label();
            nudSize = new NumericUpDown();
            chkBold = new CheckBox();
            chkItalic = new CheckBox();
            btnColor = new Button();
            tbText = new TextBox();
            lblPreview = new Label();
            btnAddFolder = new Button();
            btnAddFile = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)nudSize).BeginInit();
            SuspendLayout();
            // 
            // lbFonts
            // 
            lbFonts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lbFonts.IntegralHeight = false;
            lbFonts.Location = new Point(12, 12);
            lbFonts.Name = "lbFonts";
            lbFonts.Size = new Size(220, 358);
            lbFonts.TabIndex = 0;
            lbFonts.SelectedIndexChanged += UpdatePreview;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(245, 15);
            label1.Name = "label1";
            label1.Text = "サイズ";
            // 
            // nudSize
            // 
            nudSize.Location = new Point(310, 12);
            nudSize.Maximum = 500;
            nudSize.Minimum = 1;
            nudSize.Name = "nudSize";
            nudSize.Size = new Size(80, 30);
            nudSize.TabIndex = 1;
            nudSize.Value = 12;
            nudSize.ValueChanged += UpdatePreview;
            // 
            // chkBold
            // 
            chkBold.AutoSize = true;
            chkBold.Location = new Point(405, 13);
            chkBold.Name = "chkBold";
            chkBold.TabIndex = 2;
            chkBold.Text = "太字";
            chkBold.CheckedChanged += UpdatePreview;
            // 
            // chkItalic
            // 
            chkItalic.AutoSize = true;
            chkItalic.Location = new Point(490, 13);
            chkItalic.Name = "chkItalic";
            chkItalic.TabIndex = 3;
            chkItalic.Text = "斜体";
            chkItalic.CheckedChanged += UpdatePreview;
            // 
            // btnColor
            // 
            btnColor.Location = new Point(245, 50);
            btnColor.Name = "btnColor";
            btnColor.Size = new Size(100, 32);
            btnColor.TabIndex = 4;
            btnColor.Text = "色";
            btnColor.Click += btnColor_Click;
            // 
            // tbText
            // 
            tbText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbText.Location = new Point(245, 90);
            tbText.Multiline = true;
            tbText.Name = "tbText";
            tbText.ScrollBars = ScrollBars.Vertical;
            tbText.Size = new Size(343, 80);
            tbText.TabIndex = 5;
            tbText.TextChanged += UpdatePreview;
            // 
            // lblPreview
            // 
            lblPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblPreview.BorderStyle = BorderStyle.FixedSingle;
            lblPreview.Location = new Point(245, 180);
            lblPreview.Name = "lblPreview";
            lblPreview.Size = new Size(343, 190);
            // 
            // btnAddFolder
            // 
            btnAddFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAddFolder.Location = new Point(12, 380);
            btnAddFolder.Name = "btnAddFolder";
            btnAddFolder.Size = new Size(107, 35);
            btnAddFolder.TabIndex = 6;
            btnAddFolder.Text = "フォルダ追加";
            btnAddFolder.Click += btnAddFolder_Click;
            // 
            // btnAddFile
            // 
            btnAddFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAddFile.Location = new Point(125, 380);
            btnAddFile.Name = "btnAddFile";
            btnAddFile.Size = new Size(107, 35);
            btnAddFile.TabIndex = 7;
            btnAddFile.Text = "ファイル追加";
            btnAddFile.Click += btnAddFile_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(388, 380);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(97, 35);
            btnOK.TabIndex = 8;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(491, 380);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(97, 35);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "キャンセル";
            // 
            // FontSelector
            // 
            CancelButton = btnCancel;
            ClientSize = new Size(600, 427);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnAddFile);
            Controls.Add(btnAddFolder);
            Controls.Add(lblPreview);
            Controls.Add(tbText);
            Controls.Add(btnColor);
            Controls.Add(chkItalic);
            Controls.Add(chkBold);
            Controls.Add(nudSize);
            Controls.Add(label1);
            Controls.Add(lbFonts);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            MinimizeBox = false;
            Name = "FontSelector";
            StartPosition = FormStartPosition.CenterParent;
            Text = "フォント";
            ((System.ComponentModel.ISupportInitialize)nudSize).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private ListBox lbFonts;
        private Label label1;
        private NumericUpDown nudSize;
        private CheckBox chkBold;
        private CheckBox chkItalic;
        private Button btnColor;
        private TextBox tbText;
        private Label lblPreview;
        private Button btnAddFolder;
        private Button btnAddFile;
        private Button btnOK;
        private Button btnCancel;
    }
}
