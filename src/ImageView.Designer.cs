namespace Tomate
{
    partial class ImageView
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
            lbImages = new ListBox();
            pbPreview = new PictureBox();
            btnAdd = new Button();
            btnRemove = new Button();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)pbPreview).BeginInit();
            SuspendLayout();
            // 
            // lbImages
            // 
            lbImages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lbImages.IntegralHeight = false;
            lbImages.Location = new Point(12, 12);
            lbImages.Name = "lbImages";
            lbImages.Size = new Size(250, 300);
            lbImages.TabIndex = 0;
            lbImages.SelectedIndexChanged += lbImages_SelectedIndexChanged;
            // 
            // pbPreview
            // 
            pbPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbPreview.BorderStyle = BorderStyle.FixedSingle;
            pbPreview.Location = new Point(272, 12);
            pbPreview.Name = "pbPreview";
            pbPreview.Size = new Size(300, 300);
            pbPreview.SizeMode = PictureBoxSizeMode.Zoom;
            pbPreview.TabStop = false;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAdd.Location = new Point(12, 325);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(100, 35);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "追加";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnRemove
            // 
            btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRemove.Location = new Point(118, 325);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(100, 35);
            btnRemove.TabIndex = 2;
            btnRemove.Text = "削除";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(472, 325);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 35);
            btnClose.TabIndex = 3;
            btnClose.Text = "閉じる";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // ImageView
            // 
            ClientSize = new Size(584, 372);
            Controls.Add(btnClose);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(pbPreview);
            Controls.Add(lbImages);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            MinimizeBox = false;
            Name = "ImageView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "画像リスト";
            ((System.ComponentModel.ISupportInitialize)pbPreview).EndInit();
            ResumeLayout(false);
        }

        private ListBox lbImages;
        private PictureBox pbPreview;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnClose;
    }
}
