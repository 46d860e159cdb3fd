namespace Tomate
{
    partial class SSHform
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lbHost = new Label();
            tbHost = new TextBox();
            lbUser = new Label();
            tbUser = new TextBox();
            lbPassword = new Label();
            tbPassword = new TextBox();
            lbFolder = new Label();
            tbFolder = new TextBox();
            btnUpload = new Button();
            lbCommand = new Label();
            tbCommand = new TextBox();
            btnCommand = new Button();
            lbFile = new Label();
            tbFile = new TextBox();
            btnDownload = new Button();
            tbResult = new TextBox();
            btnClose = new Button();
            saveFileDialog1 = new SaveFileDialog();
            SuspendLayout();
            // 
            // lbHost
            // 
            lbHost.AutoSize = true;
            lbHost.Location = new Point(12, 16);
            lbHost.Name = "lbHost";
            lbHost.Size = new Size(85, 23);
            lbHost.TabIndex = 0;
            lbHost.Text = "ホスト";
            // 
            // tbHost
            // 
            tbHost.Location = new Point(100, 12);
            tbHost.Name = "tbHost";
            tbHost.Size = new Size(360, 30);
            tbHost.TabIndex = 1;
            tbHost.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // lbUser
            // 
            lbUser.AutoSize = true;
            lbUser.Location = new Point(12, 52);
            lbUser.Name = "lbUser";
            lbUser.Size = new Size(85, 23);
            lbUser.TabIndex = 2;
            lbUser.Text = "ユーザー";
            // 
            // tbUser
            // 
            tbUser.Location = new Point(100, 48);
            tbUser.Name = "tbUser";
            tbUser.Size = new Size(360, 30);
            tbUser.TabIndex = 3;
            tbUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // lbPassword
            // 
            lbPassword.AutoSize = true;
            lbPassword.Location = new Point(12, 88);
            lbPassword.Name = "lbPassword";
            lbPassword.Size = new Size(85, 23);
            lbPassword.TabIndex = 4;
            lbPassword.Text = "パスワード";
            // 
            // tbPassword
            // 
            tbPassword.Location = new Point(100, 84);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new Size(360, 30);
            tbPassword.TabIndex = 5;
            tbPassword.UseSystemPasswordChar = true;
            tbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // lbFolder
            // 
            lbFolder.AutoSize = true;
            lbFolder.Location = new Point(12, 124);
            lbFolder.Name = "lbFolder";
            lbFolder.Size = new Size(85, 23);
            lbFolder.TabIndex = 6;
            lbFolder.Text = "フォルダ";
            // 
            // tbFolder
            // 
            tbFolder.Location = new Point(100, 120);
            tbFolder.Name = "tbFolder";
            tbFolder.Size = new Size(360, 30);
            tbFolder.TabIndex = 7;
            tbFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // btnUpload
            // 
            btnUpload.Location = new Point(352, 156);
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new Size(110, 34);
            btnUpload.TabIndex = 8;
            btnUpload.Text = "アップロード";
            btnUpload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUpload.UseVisualStyleBackColor = true;
            btnUpload.Click += btnUpload_Click;
            // 
            // lbCommand
            // 
            lbCommand.AutoSize = true;
            lbCommand.Location = new Point(12, 208);
            lbCommand.Name = "lbCommand";
            lbCommand.Size = new Size(85, 23);
            lbCommand.TabIndex = 9;
            lbCommand.Text = "コマンド";
            // 
            // tbCommand
            // 
            tbCommand.Location = new Point(100, 204);
            tbCommand.Name = "tbCommand";
            tbCommand.Size = new Size(244, 30);
            tbCommand.TabIndex = 10;
            tbCommand.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // btnCommand
            // 
            btnCommand.Location = new Point(352, 202);
            btnCommand.Name = "btnCommand";
            btnCommand.Size = new Size(110, 34);
            btnCommand.TabIndex = 11;
            btnCommand.Text = "実行";
            btnCommand.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCommand.UseVisualStyleBackColor = true;
            btnCommand.Click += btnCommand_Click;
            // 
            // lbFile
            // 
            lbFile.AutoSize = true;
            lbFile.Location = new Point(12, 248);
            lbFile.Name = "lbFile";
            lbFile.Size = new Size(85, 23);
            lbFile.TabIndex = 12;
            lbFile.Text = "ファイル";
            // 
            // tbFile
            // 
            tbFile.Location = new Point(100, 244);
            tbFile.Name = "tbFile";
            tbFile.Size = new Size(244, 30);
            tbFile.TabIndex = 13;
            tbFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // btnDownload
            // 
            btnDownload.Location = new Point(352, 242);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new Size(110, 34);
            btnDownload.TabIndex = 14;
            btnDownload.Text = "ダウンロード";
            btnDownload.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDownload.UseVisualStyleBackColor = true;
            btnDownload.Click += btnDownload_Click;
            // 
            // tbResult
            // 
            tbResult.Location = new Point(12, 286);
            tbResult.Name = "tbResult";
            tbResult.Size = new Size(450, 190);
            tbResult.TabIndex = 15;
            tbResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbResult.Multiline = true;
            tbResult.ReadOnly = true;
            tbResult.ScrollBars = ScrollBars.Both;
            tbResult.WordWrap = false;
            // 
            // btnClose
            // 
            btnClose.Location = new Point(352, 486);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(110, 34);
            btnClose.TabIndex = 16;
            btnClose.Text = "閉じる";
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // SSHform
            // 
            AutoScaleDimensions = new SizeF(9F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(474, 532);
            Controls.Add(btnClose);
            Controls.Add(tbResult);
            Controls.Add(btnDownload);
            Controls.Add(tbFile);
            Controls.Add(lbFile);
            Controls.Add(btnCommand);
            Controls.Add(tbCommand);
            Controls.Add(lbCommand);
            Controls.Add(btnUpload);
            Controls.Add(tbFolder);
            Controls.Add(lbFolder);
            Controls.Add(tbPassword);
            Controls.Add(lbPassword);
            Controls.Add(tbUser);
            Controls.Add(lbUser);
            Controls.Add(tbHost);
            Controls.Add(lbHost);
            Font = new Font("Yu Gothic UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Name = "SSHform";
            StartPosition = FormStartPosition.CenterParent;
            Text = "デバイスへアップロード";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label lbHost;
        private TextBox tbHost;
        private Label lbUser;
        private TextBox tbUser;
        private Label lbPassword;
        private TextBox tbPassword;
        private Label lbFolder;
        private TextBox tbFolder;
        private Button btnUpload;
        private Label lbCommand;
        private TextBox tbCommand;
        private Button btnCommand;
        private Label lbFile;
        private TextBox tbFile;
        private Button btnDownload;
        private TextBox tbResult;
        private Button btnClose;
        private SaveFileDialog saveFileDialog1;
    }
}
