/*
 * Builds an in-memory list of font families by scanning system, user and extra folders for files
 * matching "*.tt*". Each file is read with a PrivateFontCollection, and only its first family is
 * recorded, with its list position as its index. Init must run first: it loads the saved extra
 * folders and history, scans every folder, then finds the default and data fonts by name. AddItem
 * and AddFont append to the same list. Save and Load keep history and extra folders as string
 * lists through fileIO.
 */
using MessagePack;
using System.Drawing.Text;

namespace Tomate
{
    public class FontFile
    {
        public int index;
        public string name;
        public string path;
        public FontFile(int idx, string fn, string p)
        {
            index = idx;
            name = fn;
            path = p;
        }
    }

    [Serializable, MessagePackObject]
    public class Fonts
    {
        /// <summary>
        /// One catalog entry: family name, source file path and the index it had when appended to
        /// FontList.
        /// </summary>
        public struct FontItem
        {
            public int index;
            public string name;
            public string path;
            public FontItem(int idx, string nam, string pat)
            {
                index = idx;
                name = nam;
                path = pat;
            }
        }

        /// <summary>
        /// Folders added through AddItem with add set, which Save writes and Load reads back.
        /// </summary>
        [Key(0)]
        public static List<string> FilePath { get; set; } = new List<string>();
        [Key(1)]
        public static List<int> History { get; set; } = new List<int>();
        /// <summary>
        /// Built fresh by scanning on each run, so it is not part of the serialized data.
        /// </summary>
        [IgnoreMember]
        public static List<FontItem> FontList { get; set; } = new List<FontItem>();
        public static int RegisteredIndex { get; set; }
        public static void Init()
        {
            Load();
            
            int idx;
            string folder = Info.SystemFontFolder;
            AddItem(folder, false);

            folder = Info.UserFontFolder;
            if (Directory.Exists(folder))
            {
                AddItem(folder, false);
            }

            // Entries before this index come from the system and user folders; entries from here
            // on come from extra folders.
            RegisteredIndex = FontList.Count;
            idx = 0;
            // FilePath holds only the folders the user added, so every one is scanned.
            for (; idx < FilePath.Count; idx++)
            {
                AddItem(FilePath[idx], false);
            }
            idx = 0;
            // There is no break, so if several entries match, the last match sets the index.
            for (; idx < FontList.Count; idx++)
            {
                if (Path.GetFileName(FontList[idx].name) == Info.DefaultFont.Name)
                {
                    Info.DefaultFontIndex = idx;
                }
                if (Path.GetFileName(FontList[idx].path) == Info.DataFont)
                {
                    Info.DataFontIndex = idx;
                }
            }
        }
        /// <summary>
        /// Linear search by exact family name that returns the first match, or -1 when none
        /// matches.
        /// </summary>
        public static int GetIndex(string fontname)
        {
            try
            {
                for (int idx = 0; idx < FontList.Count; idx++)
                {
                    if (FontList[idx].name == fontname)
                    {
                        return idx;
                    }
                }
            }
            catch
            {
            }
            return -1;
        }
        public static void AddItem(string path, bool add)
        {
            int idx;
            // idxBuf keeps the count from before the scan, so a folder that yields no font is not
            // remembered; for example, a count of 120 that rises to 123 adds the folder when add
            // is set.
            int idxBuf = idx = FontList.Count;

            // Subfolders are searched too, and the pattern matches extensions such as .ttf and
            // .ttc.
            foreach (string fnt in Directory.GetFiles(path, "*.tt*", SearchOption.AllDirectories))
            {
                PrivateFontCollection pfc = new PrivateFontCollection();
                // A file that cannot be read as a font is passed over.
                try { pfc.AddFontFile(fnt); } catch { pfc.Dispose(); continue; }
                if (pfc.Families.Length != 0)
                {
                    FontList.Add(new(idx++, pfc.Families[0].Name, fnt));
                }
                pfc.Dispose();
            }
            if (add && idxBuf != idx)
            {
                FilePath.Add(path);
            }
        }
        public static unsafe void AddFont(byte[] fontBuf)
        {
            int idx = FontList.Count;
            PrivateFontCollection pfc = new PrivateFontCollection();

            // The pin holds while the collection uses the bytes; they are also written to a file
            // in AppFolder named after the family.
            fixed (byte* p = fontBuf)
            {
                pfc.AddMemoryFont((nint)p, fontBuf.Length);

                string path = Info.AppFolder + pfc.Families[0].Name + ".ttf";
                File.WriteAllBytes(path, fontBuf);

                FontList.Add(new FontItem(idx++, pfc.Families[0].Name, path));
                pfc.Dispose();
            }
        }
        /// <summary>
        /// Duplicates are ignored, and the list is capped at MaxFontHistory by dropping the oldest
        /// entry at the front; with a cap of 10, an eleventh new index removes the first.
        /// </summary>
        public static void AddHistory(int idx)
        {
            if (!History.Contains(idx))
            {
                History.Add(idx);
                if (History.Count > Info.MaxFontHistory)
                {
                    History.RemoveAt(0);
                }
            }
        }
        public static bool Save()
        {
            // The folder must exist before the list files are written into it.
            Directory.CreateDirectory(Info.AppFolder);
            try
            {
                List<string> lst = new();
                // Indices are stored as text, one per entry.
                foreach (int idx in History)
                {
                    lst.Add(idx.ToString());
                }
                fileIO.SaveStringList(Info.FontHistoryFile, lst);
                fileIO.SaveStringList(Info.FontPathList, FilePath);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool Load()
        {
            try
            {
                // FilePath is replaced by the loaded list, while History is appended to, skipping
                // non-numeric lines and duplicates.
                FilePath = fileIO.LoadStringList(Info.FontPathList);
                List<string> lst = fileIO.LoadStringList(Info.FontHistoryFile);
                foreach (string txt in lst)
                {
                    if (int.TryParse(txt, out int idx) && !History.Contains(idx))
                    {
                        History.Add(idx);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
