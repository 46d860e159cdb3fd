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
    }
}
