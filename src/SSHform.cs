/*
 * A dialog that works with a device over SSH through Cssh, using the host, user, password and
 * folder typed into it. Upload compiles the current drawing into a zip and a program file in the
 * temp folder, sends both, then unzips them remotely and starts the program under mono. Execute
 * runs a typed command and shows the reply, and Download copies a file from the remote folder to a
 * local path. Every result or error lands in tbResult. The window's place and size are read from
 * FormSet on opening and handed back to it on closing.
 */
namespace Tomate
{
    public partial class SSHform : Form
    {
        GdiExe gdi;

        public SSHform(GdiExe gdi)
        {
            this.gdi = gdi;
            InitializeComponent();
            // An empty saved size means nothing is stored yet, so the designer's start position is
            // kept.
            if (!FormSet.SshFormSiz.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = FormSet.SshFormLoc;
                Size = FormSet.SshFormSiz;
            }
            // Hands this form to FormSet.SetSshForm on close; the SshFormLoc and SshFormSiz read
            // above come from FormSet.
            FormClosed += (s, e) => FormSet.SetSshForm(this);

            // Language 0 is English; otherwise the designer's Japanese texts stay.
            if (Info.Language == 0)
            {
                this.Text = "Upload to the device";
                lbHost.Text = "Host";
                lbUser.Text = "User";
                lbPassword.Text = "Password";
                lbFolder.Text = "Folder";
                btnUpload.Text = "Upload";
                lbCommand.Text = "Command";
                btnCommand.Text = "Execute";
                lbFile.Text = "File";
                btnDownload.Text = "Download";
                btnClose.Text = "Close";
            }
        }

        // Cssh joins the folder and a file name as they are, so the folder gets its trailing '/'.
        private string Folder => tbFolder.Text.EndsWith("/") ? tbFolder.Text : tbFolder.Text + "/";

        private void btnUpload_Click(object? sender, EventArgs e)
        {
            string res = "";
            // Cleared first so a failure left from an earlier call is not reported again; it is
            // read below only when res is still empty.
            Cssh.Fail = false;
            // A return of -1 means compiling failed, and ErrorText is shown without connecting at
            // all.
            if (CompileImage.Compile(Info.TempFolder, gdi, "", true) == -1)
                res = CompileImage.ErrorText;
            else if (Cssh.Upload(tbHost.Text, tbUser.Text, tbPassword.Text, Folder,
                new[] { Info.TempFolder + Info.ZipFile, Info.TempFolder + Info.ExecuteFile }))
                Cssh.Command(tbHost.Text, tbUser.Text, tbPassword.Text, "cd " + Folder + " && unzip -o " + Info.ZipFile
                    + " && (nohup mono " + Info.ExecuteFile + " > /dev/null 2>&1 &)", ref res);
            if (res == "")
                res = Cssh.Fail ? (Info.Language == 0 ? "Upload failed." : "アップロードに失敗しました。")
                    : (Info.Language == 0 ? "Upload completed." : "アップロードしました。");
            tbResult.Text = res;
        }

        /// <summary>
        /// The four Cssh calls go in order on one connection, all writing into res; Disconnect runs
        /// whenever Connect succeeded, even if the command failed.
        /// </summary>
        private void btnCommand_Click(object? sender, EventArgs e)
        {
            string res = "";
            if (Cssh.Connect(tbHost.Text, tbUser.Text, tbPassword.Text, ref res))
            {
                if (Cssh.Command(tbCommand.Text, ref res))
                    Cssh.ReadResponse(ref res);
                Cssh.Disconnect(ref res);
            }
            tbResult.Text = res;
        }

        private void btnDownload_Click(object? sender, EventArgs e)
        {
            // The dialog offers the remote file's own name, e.g. "log/a.txt" gives "a.txt".
            saveFileDialog1.FileName = Path.GetFileName(tbFile.Text);
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                Download(saveFileDialog1.FileName);
        }

        private void Download(string savefile)
        {
            // The remote path is tbFile relative to Folder; on success the local path itself is
            // shown.
            tbResult.Text = Cssh.Download(tbHost.Text, tbUser.Text, tbPassword.Text, Folder + tbFile.Text, savefile)
                ? savefile : (Info.Language == 0 ? "Download failed." : "ダウンロードに失敗しました。");
        }

        private void btnClose_Click(object? sender, EventArgs e)
        {
            this.Close();
        }
    }
}
