using MessagePack;
using MessagePack.Resolvers;

namespace Tomate
{
    /// <summary>
    /// The project: its pages and lists, saved as a .tomate file. Pixel is the device resolution.
    /// </summary>
    [MessagePackObject(true)]
    public class Pages
    {
        /// <summary>The generated formatters, with the standard ones for string and arrays.</summary>
        internal static readonly MessagePackSerializerOptions Options = MessagePackSerializerOptions.Standard
            .WithResolver(CompositeResolver.Create(GeneratedMessagePackResolver.Instance, StandardResolver.Instance));

        /// <summary>The sound list of the open project, for code that has no Pages at hand.</summary>
        public static List<CustomData> Sounds;

        public string Path;
        public string Name;
        public List<PageData> Page = [new PageData(0, string.Format(Info.PageFormat, 1))];
        public int[] CustomColors;
        public string VarText = string.Empty;
        public List<Variable> VarList;
        public bool Rotate;
        public int StartPage;
        public List<CustomData> cdSound = CustomData.setSoundDefault();
        public List<CustomData> cdMusic = new();
        public List<CustomData> cdImage = new();
        public int GridStep = 1;
        public OptionData settings = new();
        public SizeData Pixel2;

        [IgnoreMember] public Size Pixel = Info.MonitorSize;

        /// <summary>List position of the page with that id, or -1.</summary>
        public int GetPageIndex(int id)
        {
            return Page.FindIndex(p => p.Index == id);
        }

        public int GetPageIndex(string name)
        {
            return Page.FindIndex(p => p.Name == name);
        }

        public PageData GetPageData(int id)
        {
            return Page.Find(p => p.Index == id);
        }

        /// <summary>The lowest page id not in use.</summary>
        public int GetUniqPageIndex()
        {
            int id = 0;
            while (GetPageIndex(id) >= 0) id++;
            return id;
        }

        /// <summary>The default page name for n, or for the next n whose name is not in use.</summary>
        public string GetUniqPageName(int n)
        {
            string name;
            while (GetPageIndex(name = string.Format(Info.PageFormat, n)) >= 0) n++;
            return name;
        }

        public bool Save(string path)
        {
            return Write(path, DataConvert.ToPages2(this));
        }

        /// <summary>Reads a .tomate file; null when it cannot be read as a project.</summary>
        public static Pages Load(string path)
        {
            try
            {
                return DataConvert.ToPages1(MessagePackSerializer.Deserialize<Pages>(File.ReadAllBytes(path), Options));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The file is written only after the data is serialized, so a failure leaves the old file.
        /// </summary>
        internal static bool Write<T>(string path, T data)
        {
            try
            {
                File.WriteAllBytes(path, MessagePackSerializer.Serialize(data, Options));
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(path + "\n" + ex.Message, "File saving error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Same contents: both sides go through a save and a reload, and what is not content is left
        /// out: where the file is, page ids, the selection and font list places, which opening sets.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Pages pg && Content(this).SequenceEqual(Content(pg));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static byte[] Content(Pages pg)
        {
            var copy = DataConvert.ToPages1(MessagePackSerializer.Deserialize<Pages>(MessagePackSerializer.Serialize(DataConvert.ToPages2(pg), Options), Options));
            copy.Path = null;
            foreach (var pd in copy.Page)
            {
                pd.Index = 0;
                pd.curData = null;
                pd.imgList.ForEach(d => { d.selected = false; d.findex = 0; });
            }
            return MessagePackSerializer.Serialize(DataConvert.ToPages2(copy), Options);
        }
    }
}
