/*
 * Wraps SSH.NET for password-authenticated SSH and SCP on port SSH_PORT. Connect opens one
 * persistent client and shell stream in static fields, and Command and ReadResponse use that
 * session until Disconnect releases it. The overloads that take server, id and password each open
 * and dispose their own client and do not need Connect. Every method reports through a bool, and
 * most failure paths also set the shared Fail flag, which these methods set but never reset.
 */
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.IO;
using System.Windows.Forms;

namespace Tomate
{
    public static class Cssh
    {
        /// <summary>
        /// Read each time a client is created here, so a change affects only later connections.
        /// </summary>
        public static int SSH_PORT = 22;
        private static SshClient? m_sshClient = null;
        private static ShellStream? m_shellStream = null;
        /// <summary>
        /// Holds the last command run by either Command overload; ReadResponse reads its Result.
        /// </summary>
        private static SshCommand? m_command = null;
        /// <summary>
        /// Gates the persistent-session methods; Connect and Disconnect keep it equal to whether
        /// m_sshClient is usable.
        /// </summary>
        public static bool connected = false;
        public static bool Fail = false; 

        /// <summary>
        /// When already connected, returns true at once and ignores the given host and credentials.
        /// On an exception strResult gets a message and Fail is set. If the client reports not
        /// connected without throwing, the method returns false and leaves strResult unchanged.
        /// </summary>
        public static bool Connect(
            string strHostName,
            string strLoginId,
            string strPassword,
            ref string strResult)
        {
            bool btRtn = false;
            if (connected) return true;
            try
            {
                m_sshClient = new SshClient(new ConnectionInfo(
                    strHostName, SSH_PORT, strLoginId,
                    new PasswordAuthenticationMethod(strLoginId, strPassword)));
                // Limits connection setup to 5 seconds.
                m_sshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, 5);
                m_sshClient.Connect();
                if (m_sshClient.IsConnected)
                {
                    m_shellStream = m_sshClient.CreateShellStreamNoTerminal(-1);
                    btRtn = true;
                }
            }
            catch
            {
                strResult = "Connection error.";
                Fail = true;
            }

            connected = btRtn;
            return btRtn;
        }

        /// <summary>
        /// Returns false when there is no session. If any step throws, btRtn is false, so connected
        /// stays true and the remaining fields keep their old values.
        /// </summary>
        public static bool Disconnect(ref string strResult)
        {
            bool btRtn = true;
            if (!connected) return false;
            try
            {
                m_shellStream.Dispose();
                m_sshClient.Disconnect();
                m_sshClient.Dispose();
                // Nulling both fields lets the next Connect build a fresh client.
                m_shellStream = null;
                m_sshClient = null;
            }
            catch
            {
                btRtn = false;
                strResult = "Connection error.";
            }
            connected = !btRtn;
            return btRtn;
        }

        /// <summary>
        /// An empty command returns false without touching strResult. On a zero exit status
        /// strResult holds stdout. Otherwise stdout is replaced by stderr and the method returns
        /// false.
        /// </summary>
        public static bool Command(string strCmd, ref string strResult)
        {
            bool btRtn = true;
            if (!connected) return false;
            if (String.IsNullOrEmpty(strCmd))
                return false;
            try
            {
                m_command = m_sshClient.CreateCommand(strCmd);
                m_command.Execute();
                strResult = m_command.Result;

                if (m_command.ExitStatus != 0)
                {
                    strResult = m_command.Error;
                    btRtn = false;
                }
            }
            catch (Exception)
            {
                btRtn = false;          
                strResult = "The command could not execute.";
                Fail = true;
            }

            return btRtn;
        }

        /// <summary>
        /// Returns true even when the last result is empty, in which case strResult keeps its
        /// incoming value.
        /// </summary>
        public static bool ReadResponse(ref string strResult)
        {
            bool btRtn = true;
            if (!connected) return false;
            if (m_command == null)
                return false;

            try
            {
                if (!String.IsNullOrEmpty(m_command.Result))
                    strResult = m_command.Result;
            }
            catch (Exception ex)
            {
                btRtn = false;
                strResult = ex.ToString();
            }

            return btRtn;
        }

        /// <summary>
        /// Runs without the persistent session and leaves connected unchanged. On a zero exit
        /// status strResult is not written, so stdout is not returned here.
        /// </summary>
        public static bool Command(string server, string id, string pw, string cmdstr, ref string strResult)
        {
            var btRtn = true;

            try
            {
                using (var ssh = new SshClient(server, SSH_PORT, id, pw))
                {
                    ssh.Connect();
                    m_command = ssh.CreateCommand(cmdstr);
                    m_command.Execute();

                    if (m_command.ExitStatus != 0)
                    { 
                        strResult = m_command.Error;
                        btRtn = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);              
                btRtn = false;
                Fail = true;
            }
            return btRtn;
        }

        /// <summary>
        /// The remote name is sshpath plus the bare file name, so sshpath needs its trailing
        /// separator: "/tmp/" and "C:\a\b.txt" give "/tmp/b.txt". The first failed file stops the
        /// loop, and files sent before it stay uploaded.
        /// </summary>
        public static bool Upload(string server, string id, string pw, string sshpath, string[] files)
        {
            var btRtn = true;

            using (var scp = new ScpClient(server, SSH_PORT, id, pw))
            {
                try
                {
                    // Quotes remote paths for the remote shell, so names with spaces survive.
                    scp.RemotePathTransformation = RemotePathTransformation.ShellQuote;
                    scp.Connect();
                    foreach (var loadfilename in files)
                    {
                        try
                        {
                            string filename = Path.GetFileName(loadfilename);
                            var fileInfo = new FileInfo(loadfilename);
                            scp.Upload(fileInfo, sshpath + filename);
                        }
                        catch
                        {
                            MessageBox.Show("File " + loadfilename + " upload fail.");
                            Fail = true;
                            return false;
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Connection error.");
                    btRtn = false;
                    Fail = true;
                }
            }
            return btRtn;
        }

        /// <summary>
        /// dstpath is the full remote file path. Connect sits outside the try, so a connection
        /// failure reaches the caller as an exception, with no message box and Fail left unset.
        /// </summary>
        public static bool Upload(string server, string id, string pw, string dstpath, string srcpath)
        {
            var btRtn = true;

            using (var scp = new ScpClient(server, SSH_PORT, id, pw))
            {
                scp.RemotePathTransformation = RemotePathTransformation.ShellQuote;
                scp.Connect();

                try
                {                   
                    var fileInfo = new FileInfo(srcpath);    
                    scp.Upload(fileInfo, dstpath);
                }
                catch
                {                
                    MessageBox.Show("File " + Path.GetFileName(srcpath) + " upload fail.");
                    btRtn = false;
                    Fail = true;
                }
            }
            return btRtn;
        }

        /// <summary>
        /// Fails silently apart from Fail and the false result.
        /// </summary>
        public static bool Download(string server, string id, string pw, string sshfile, string savefile)
        {
            var btRtn = true;
            try
            {
                using (var scp = new ScpClient(server, SSH_PORT, id, pw))
                {
                    scp.RemotePathTransformation = RemotePathTransformation.ShellQuote;
                    scp.Connect();
                    var fileInfo = new FileInfo(savefile);
                    scp.Download(sshfile, fileInfo);
                }
            }
            catch
            {
                btRtn = false;
                Fail = true;
            }
            return btRtn;
        } // end download
    }
}
