using MessagePack;

namespace Tomate
{
    /// <summary>
    /// One page. Index is the page id its tab carries, not its place in Pages.Page. imgList is in
    /// draw order; a new page starts with its INI item ON_DISP, the script run when the page shows.
    /// </summary>
    [MessagePackObject(true)]
    public class PageData
    {
        public int Index;
        public string Name;
        public List<ImgData> imgList = new();
        public ColorData Bcolor2;
        public ImgData curData;

        [IgnoreMember] public Color Bcolor;

        public PageData() { }

        public PageData(int index, string name)
        {
            Index = index;
            Name = name;
            Bcolor = Info.DefaultBackColor;
            imgList.Add(new ImgData { type = ImgData.ItemType.INI, ID = "ON_DISP" });
        }

        /// <summary>One above the highest item index on the page.</summary>
        public int GetUniqueIndex()
        {
            return imgList.Select(d => d.index).DefaultIfEmpty(-1).Max() + 1;
        }

        public bool CheckSameID(string id)
        {
            return imgList.Any(d => d.ID == id);
        }

        /// <summary>List position of the item with that ID, or -1.</summary>
        public int GetIndexFromID(string id)
        {
            return imgList.FindIndex(d => d.ID == id);
        }

        /// <summary>
        /// A deep copy of this page with the id index and the name of dest; dest may be this page.
        /// curData points at the copy of the current item.
        /// </summary>
        public PageData CopyTo(int index, PageData dest)
        {
            var pd = new PageData { Index = index, Name = dest.Name, Bcolor = Bcolor, imgList = imgList.Select(d => new ImgData(d)).ToList() };
            int c = imgList.IndexOf(curData);
            if (c >= 0) pd.curData = pd.imgList[c];
            return pd;
        }

        /// <summary>Writes a .tpage file; false, after a message, when it cannot be written.</summary>
        public static bool Save(string path, PageData pd)
        {
            return Pages.Write(path, DataConvert.ToPageData2(pd));
        }

        /// <summary>Reads a .tpage file; null when it cannot be read as a page.</summary>
        public static PageData Load(string path)
        {
            try
            {
                return DataConvert.ToPageData1(MessagePackSerializer.Deserialize<PageData>(File.ReadAllBytes(path), Pages.Options));
            }
            catch
            {
                return null;
            }
        }
    }
}
