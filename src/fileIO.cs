/*
 * Handles file access: binary settings files read through a restricted binder, UTF-8 line lists,
 * file-name cleanup, copies that create missing folders, and a most-recent-first history file.
 * Most methods catch their own exceptions and return null, false or what they have so far; the
 * binary and line-list methods also show the error in a MessageBox.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Tomate
{
    class fileIO
    {
        /// <summary>
        /// Returns null on any failure, including a type the binder rejects; msg decides whether
        /// the error is shown.
        /// </summary>
        public static object LoadFromBinaryFile(string path, bool msg)
        {
            try
            {
                using (FileStream objFileStrm = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    objFileStrm.Position = 0;
                    var objBinStrmFormatter = new BinaryFormatter { Binder = new SettingsTypes() };
                    return objBinStrmFormatter.Deserialize(objFileStrm);
                }
            }
            catch (Exception e)
            {
                if (msg)
                {
                    MessageBox.Show(e.Message, "File loading error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return null;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file; on failure the path and message are shown
        /// and false is returned.
        /// </summary>
        public static bool SaveToBinaryFile(object obj, string path)
        {
            try
            {
                using (FileStream objFileStrm = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    var objBinStrmFormatter = new BinaryFormatter();
                    objBinStrmFormatter.Serialize(objFileStrm, obj);
                    return true;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(path + "\n" + e.Message, "File saving error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
        public static List<string> LoadStringList(string filename)
        {
            List<string> list = new List<string>();

            // A missing file gives an empty list without a message; a read error shows the message
            // and returns the lines read so far.
            if (File.Exists(filename))
            {
                try
                {
                    using StreamReader objFileStrm = new StreamReader(filename, System.Text.Encoding.GetEncoding("utf-8"));

                    // Reading stops when Peek reports end of stream, so a trailing newline adds no
                    // empty entry.
                    while (objFileStrm.Peek() != -1)
                    {
                        list.Add(objFileStrm.ReadLine());
                    }

                    objFileStrm.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, filename, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return list;
        }//LoadStringList


        public static bool SaveStringList(string filename, List<string> list)
        {
            try
            {
                using StreamWriter outfile = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding("utf-8"));
                foreach (string line in list)
                {
                    outfile.WriteLine(line);
                }
                outfile.Close();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, filename, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }//SaveStringList

        //ファイル名に不正な文字を置き換える
        public static string cnvInvalidName(string mark, string s)
        {
            // Path.GetInvalidFileNameChars()の内容
            // '"' '<' '>' '|' '\0'(サロゲートペア,サブを含む) (char)1 ～ (char)31 '/' ':' '*' '?' '\\'

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Each invalid character becomes '-'; e.g. mark "#" and "a:b" give "#a-b".
                s = s.Replace(c, '-');
            }

            // An empty result is returned without the mark.
            if (s.Length <= 0) return s;

            return mark + s;
        }
        public static void DeleteFile(string fullpath)
        {
            File.Delete(fullpath);
        }

        public static bool Copy(string file, string dest)
        {
            try
            {
                // Creates each parent folder by splitting dest on backslashes and skipping the
                // file name; e.g. C:\a\b\f.txt ensures C:\, C:\a\ and C:\a\b\.
                string[] dir = dest.Split('\\');
                string wk = "";
                for (int i = 0; i < dir.Length - 1; i++)
                {
                    wk += dir[i] + "\\";
                    if (!Directory.Exists(wk)) { Directory.CreateDirectory(wk); }
                }

                // Overwrites dest; any exception is swallowed and reported only as false.
                File.Copy(file, dest, true);
                return true;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// リストを更新してから返す
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <param name="max">リストの要素数の最大値</param>
        /// <param name="remove">true: fileを削除 / false: fileをリストの先頭に</param>
        public static List<string> ExecHistory(string path, string file, int max, bool remove)
        {
            List<string> list = new List<string>();
            try
            {
                list = File.ReadAllLines(path).ToList();

                // Removes blank lines and every copy of file; setting i to -1 restarts the scan,
                // since Remove shifts later entries.
                for (int i = 0; i < list.Count; i++)
                {
                    string hstr = list[i];
                    if (string.IsNullOrEmpty(hstr) || hstr == file)
                    {
                        list.Remove(hstr);
                        i = -1;
                    }
                    // Both modes clear every copy of file; remove only decides whether it is added
                    // back below.
                    if (remove && hstr == file)
                    {
                        list.Remove(hstr);
                        i = -1;
                    }
                }

                if (!remove && !string.IsNullOrEmpty(file))
                {
                    list.Insert(0, file);
                }

                // Drops entries from the end; e.g. max 10 with 11 entries loses the last.
                while (list.Count > max)
                {
                    list.RemoveAt(list.Count - 1);
                }

                File.WriteAllLines(path, list);
            }
            catch
            {
                // When the history file cannot be read, e.g. it does not exist yet, add mode
                // writes a new file holding only file.
                if (!remove && !string.IsNullOrEmpty(file))
                {
                    list.Add(file);
                    string st = file + Environment.NewLine;
                    File.WriteAllText(path, st);
                }
            }

            return list;
        }

        /// <summary>
        /// The binary files hold the older settings layout only, so no other type is made from them.
        /// </summary>
        class SettingsTypes : SerializationBinder
        {
            static readonly Type[] types = { typeof(FormData), typeof(Point), typeof(Size) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Matching uses FullName alone, ignoring the assembly name; an unlisted type
                // throws, and LoadFromBinaryFile turns that into null.
                return types.FirstOrDefault(t => t.FullName == typeName) ?? throw new SerializationException(typeName);
            }
        }
    }
}
