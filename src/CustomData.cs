using MessagePack;

namespace Tomate
{
    /// <summary>
    /// One entry of a project's sound, BGM or image list. Items refer to a sound by index, 0 being
    /// none; img{n} scripts take the n-th image.
    /// </summary>
    [MessagePackObject(true)]
    public class CustomData
    {
        public enum Type { Sound, Music }

        public string Name;
        public string Description;
        public string Size;
        public bool Test;
        public byte[] data;
        public string FilePath;
        public int isDefault;
        public int index;

        /// <summary>The sound list of a new project, which is empty.</summary>
        public static List<CustomData> setSoundDefault()
        {
            return new List<CustomData>();
        }

        /// <summary>
        /// A new entry holding the file's bytes. Items refer to a sound by its index, so it takes one
        /// above every index in the list (0 means no sound).
        /// </summary>
        public static CustomData FromFile(string path, List<CustomData> list)
        {
            byte[] bytes = File.ReadAllBytes(path);
            return new CustomData
            {
                Name = System.IO.Path.GetFileName(path),
                Size = (bytes.Length / 1024.0).ToString("#,0.0") + " KB",
                FilePath = path,
                data = bytes,
                index = list.Count == 0 ? 1 : list.Max(x => x.index) + 1
            };
        }
    }
}
