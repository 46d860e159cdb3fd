namespace Tomate
{
    partial class CustomList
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
            dgvList = new DataGridView();
            clmIndex = new DataGridViewTextBoxColumn();
            clmName = new DataGridViewTextBoxColumn();
            clmSize = new DataGridViewTextBoxColumn();
            clmDescription = new DataGridViewTextBoxColumn();
            btnAdd = new Button();
            btnRemove = new Button();
            btnPlay = new Button();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvList).BeginInit();
            SuspendLayout();
            // 
            // dgvList
            // 
            dgvList.AllowUserToAddRows = false;
            dgvList.AllowUserToDeleteRows = false;
            dgvList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvList.Columns.AddRange(new DataGridViewColumn[] { clmIndex, clmName, clmSize, clmDescription });
            dgvList.Location = new Point(12, 12);
            dgvList.MultiSelect = false;
            dgvList.Name = "dgvList";
            dgvList.RowHeadersVisible = false;
            dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvList.Size = new Size(560, 300);
            dgvList.TabIndex = 0;
            dgvList.CellEndEdit += dgvList_CellEndEdit;
            // 
            // clmIndex
            // 
            clmIndex.HeaderText = "No";
            clmIndex.Name = "clmIndex";
            clmIndex.ReadOnly = true;
            clmIndex.Width = 50;
            // 
            // clmName
            // 
            clmName.HeaderText = "名前";
            clmName.Name = "clmName";
            clmName.ReadOnly = true;
            clmName.Width = 180;
            // 
            // clmSize
            // 
            clmSize.HeaderText = "サイズ";
            clmSize.Name = "clmSize";
            clmSize.ReadOnly = true;
            clmSize.Width = 90;
            // 
            // clmDescription
            // 
            clmDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clmDescription.HeaderText = "説明";
            clmDescription.Name = "clmDescription";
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
            // btnPlay
            // 
            btnPlay.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnPlay.Location = new Point(224, 325);
            btnPlay.Name = "btnPlay";
            btnPlay.Size = new Size(100, 35);
            btnPlay.TabIndex = 3;
            btnPlay.Text = "再生";
            btnPlay.UseVisualStyleBackColor = true;
            btnPlay.Click += btnPlay_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new Point(472, 325);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 35);
            btnClose.TabIndex = 4;
            btnClose.Text = "閉じる";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // CustomList
            // 
            ClientSize = new Size(584, 372);
            Controls.Add(btnClose);
            Controls.Add(btnPlay);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(dgvList);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            MinimizeBox = false;
            Name = "CustomList";
            StartPosition = FormStartPosition.CenterParent;
            Text = "効果音リスト";
            ((System.ComponentModel.ISupportInitialize)dgvList).EndInit();
            ResumeLayout(false);
        }

        private DataGridView dgvList;
        private DataGridViewTextBoxColumn clmIndex;
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewTextBoxColumn clmSize;
        private DataGridViewTextBoxColumn clmDescription;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnPlay;
        private Button btnClose;
    }
}
