using MessagePack;

namespace Tomate
{
    /// <summary>A window's size, place, font and tab widths, in the saved layout.</summary>
    [MessagePackObject(true)]
    public class WindowData
    {
        public SizeData size2;
        public PointData point2;
        public FontData font2;
        public int[] tab;
    }
}
