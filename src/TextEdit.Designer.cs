namespace Tomate
{
    partial class TextEdit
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
            cbCommands = new ComboBox();
            tbScript = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // cbCommands
            // 
            cbCommands.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbCommands.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCommands.Location = new Point(12, 12);
            cbCommands.Name = "cbCommands";
            cbCommands.Size = new Size(576, 31);
            cbCommands.TabIndex = 1;
            // 
            // tbScript
            // 
            tbScript.AcceptsReturn = true;
            tbScript.AcceptsTab = true;
            tbScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbScript.Location = new Point(12, 50);
            tbScript.Multiline = true;
            tbScript.Name = "tbScript";
            tbScript.ScrollBars = ScrollBars.Both;
            tbScript.Size = new Size(576, 330);
            tbScript.TabIndex = 0;
            tbScript.WordWrap = false;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(388, 390);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(97, 35);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(491, 390);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(97, 35);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "キャンセル";
            // 
            // TextEdit
            // 
            CancelButton = btnCancel;
            ClientSize = new Size(600, 437);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(tbScript);
            Controls.Add(cbCommands);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "TextEdit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "スクリプト編集";
            ResumeLayout(false);
            PerformLayout();
        }

        private ComboBox cbCommands;
        private TextBox tbScript;
        private Button btnOK;
        private Button btnCancel;
    }
}
