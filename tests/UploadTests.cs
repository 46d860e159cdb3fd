/*
 * Drives SSHform against an SSH server whose host, port and login come from environment variables
 * or built-in defaults. Each step sets fields and calls a private handler, then reads the form's
 * result text box. The steps depend on their order. The test recreates the remote folder, uploads
 * the project, and lists the unpacked files. It then polls a download until the runtime's output
 * file has content. Finally it checks that a wrong password shows a connection error.
 */
namespace Tomate.Tests
{
    /// <summary>Needs the local OpenSSH server of .ci/sshd.sh (the device's stand-in).</summary>
    public class UploadTests
    {
        /// <summary>
        /// Returns the environment variable, or def when it is not set.
        /// </summary>
        static string Env(string name, string def) => Environment.GetEnvironmentVariable(name) ?? def;

        [Fact]
        public void UploadRunsCommandsAndDownloadsOnTheDevice()
        {
            // The port is a static of Cssh and is set before any connection is made.
            Cssh.SSH_PORT = int.Parse(Env("TOMATE_SSH_PORT", "2222"));
            using var mf = new mainForm();
            using var f = new SSHform(TestUtil.Get<GdiExe>(mf, "gdi"));
            TextBox Box(string name) => TestUtil.Get<TextBox>(f, name);
            void Run(string cmd) { Box("tbCommand").Text = cmd; TestUtil.Call(f, "btnCommand_Click", null, EventArgs.Empty); }
            Box("tbHost").Text = Env("TOMATE_SSH_HOST", "127.0.0.1");
            Box("tbUser").Text = Env("TOMATE_SSH_USER", "tomate");
            Box("tbPassword").Text = Env("TOMATE_SSH_PASSWORD", "tomate");
            Box("tbFolder").Text = "upload-test";
            var result = Box("tbResult");

            // Through Connect, which reports a failed connection without a message box.
            Run("rm -rf upload-test && mkdir upload-test && echo ok");
            // The command output comes back with its trailing newline.
            Assert.Equal("ok\n", result.Text);

            TestUtil.Call(f, "btnUpload_Click", null, EventArgs.Empty);
            // Cssh.Fail must stay false; the result text is passed as the failure message.
            Assert.False(Cssh.Fail, result.Text);
            Run("unzip -Z1 upload-test/" + Info.ZipFile + " | head -n 1");
            // Cuts the first zip entry at the first '/' or newline, giving the top-level name to
            // look for among the unpacked files.
            string entry = result.Text.Split('/', '\n')[0];
            Run("ls upload-test");
            // Newlines around the name make it match a whole line of the listing.
            Assert.Contains("\n" + entry + "\n", "\n" + result.Text);
            Assert.Contains(Info.ZipFile + "\n", result.Text);
            Assert.Contains(Info.ExecuteFile + "\n", result.Text);

            // The started runtime writes output.txt in its folder.
            Box("tbFile").Text = "output.txt";
            string local = Path.GetTempPath() + "upload-test-output.txt";
            File.Delete(local);
            // Up to 60 attempts 500 ms apart, about 30 seconds, stopping once the local copy
            // exists and is not empty.
            for (int i = 0; i < 60 && !(File.Exists(local) && new FileInfo(local).Length > 0); i++)
            {
                System.Threading.Thread.Sleep(500);
                TestUtil.Call(f, "Download", local);
            }
            // After a successful download the result box shows the local path.
            Assert.Equal(local, result.Text);
            Assert.NotEmpty(File.ReadAllText(local));
            Run("echo quit > upload-test/input.txt");

            Box("tbPassword").Text = "wrong";
            Run("ls");
            // The wrong password must produce the connection error text in the result box.
            Assert.Equal("Connection error.", result.Text);
        }
    }
}
