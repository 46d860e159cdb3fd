using System.Drawing.Drawing2D;
using MessagePack;

namespace Tomate
{
    /// <summary>
    /// One item of a page. GdiExe draws and edits locate and size; X, Y, W and H show the same
    /// values to the item grid, the exports and the saved file. A line keeps its end point in size.
    /// </summary>
    [MessagePackObject(true)]
    public class ImgData
    {
        public enum Align { LEFT, CENTER, RIGHT }
        public enum AlignV { UPPER, MIDDLE, BOTTOM }
        // Saved as int, so the order must stay; IMG is 0.
        public enum ItemType { IMG, LIN, BOX, FBX, CCL, FCL, BTN, STR, PTR, INI }
        public enum FlipType { FLIP_X, FLIP_Y, FLIP_R }

        public bool LOCK;
        public string ID;
        public int X { get => locate.X; set => locate.X = value; }
        public int Y { get => locate.Y; set => locate.Y = value; }
        public int W { get => size.Width; set => size.Width = value; }
        public int H { get => size.Height; set => size.Height = value; }
        public bool V = true;
        public int B;
        public int P;
        public int S;
        public string Script;
        public ItemType type;
        public int index;
        public float linewidth = 1;
        public DashStyle lineStyle;
        public LineJoin lineJoin;
        public bool selected;
        public string path;
        public string text;
        public int findex;
        public Align align;
        public int radius;
        public bool drawline;
        public bool paint;
        public AlignV alignV;
        public PointData locate2;
        public SizeData size2;
        public PointFData ratio2;
        public ColorData Lcolor2;
        public ColorData Fcolor2;
        public ColorData Pcolor2;
        public FontData font2;
        public BitmapData bitmap2;

        [IgnoreMember] public Point locate;
        [IgnoreMember] public Size size;
        /// <summary>X is height / width and Y is width / height at creation, for keeping the shape.</summary>
        [IgnoreMember] public PointF ratio;
        [IgnoreMember] public Color Lcolor;
        [IgnoreMember] public Color Fcolor = Info.DefaultFontColor;
        [IgnoreMember] public Color Pcolor;
        [IgnoreMember] public Font font;
        [IgnoreMember] public Bitmap bitmap;

        public ImgData() { }

        /// <summary>Copies every field; the bitmap is copied too, so the two can change apart.</summary>
        public ImgData(ImgData src)
        {
            foreach (var f in typeof(ImgData).GetFields()) f.SetValue(this, f.GetValue(src));
            if (src.bitmap != null) bitmap = new Bitmap(src.bitmap);
        }

        public ImgData(ImgData src, string id) : this(src)
        {
            ID = id;
        }

        /// <summary>The file is read into memory, so it is not kept open.</summary>
        public ImgData(int index, string path, Point loc) : this(index, Image.FromStream(new MemoryStream(File.ReadAllBytes(path))), loc)
        {
            this.path = path;
        }

        /// <summary>An image item at its own size, centred on loc. The image is copied, so the caller may dispose it.</summary>
        public ImgData(int index, Image img, Point loc)
            : this(index, ItemType.IMG, Point.Empty, img.Size, DashStyle.Solid, 1, Info.DefaultColor, Info.DefaultColor, false, false)
        {
            bitmap = new Bitmap(img);
            locate = new Point(loc.X - size.Width / 2, loc.Y - size.Height / 2);
        }

        public ImgData(int index, Point loc, Size size, string text, Font font, Color fcolor, Color lcolor, Color pcolor)
            : this(index, ItemType.STR, loc, size, DashStyle.Solid, 1, lcolor, pcolor, false, false)
        {
            this.text = text;
            this.font = font;
            Fcolor = fcolor;
        }

        public ImgData(int index, ItemType type, Point loc, Size size, DashStyle ds, float lw, Color lcolor, Color pcolor, bool drawline, bool paint)
        {
            this.index = index;
            this.type = type;
            locate = loc;
            this.size = size;
            lineStyle = ds;
            linewidth = lw;
            Lcolor = lcolor;
            Pcolor = pcolor;
            this.drawline = drawline;
            this.paint = paint;
            ratio = new PointF((float)size.Height / size.Width, (float)size.Width / size.Height);
        }

        /// <summary>Type name and number, e.g. BOX3; the number goes up until no item on the page has the ID.</summary>
        public static string makeObjectID(int index, ItemType type, PageData page)
        {
            string id;
            while (page.CheckSameID(id = type.ToString() + index)) index++;
            return id;
        }

        /// <summary>Bounding box of a line, widened by x and y on each side.</summary>
        public Rectangle CalcLineRect(int x, int y)
        {
            var r = new Rectangle(Math.Min(X, W), Math.Min(Y, H), Math.Abs(W - X), Math.Abs(H - Y));
            r.Inflate(x, y);
            return r;
        }

        /// <summary>
        /// Places the line in an image of its bounding box with half the line width as margin. The
        /// outs are the start and end points there; the result is the box inside that image.
        /// </summary>
        public Rectangle CalcLineRelativeRect(out int x, out int y, out int w, out int h)
        {
            int m = (int)Math.Ceiling(linewidth / 2);
            Rectangle r = CalcLineRect(0, 0);
            x = X - r.X + m;
            y = Y - r.Y + m;
            w = W - r.X + m;
            h = H - r.Y + m;
            return new Rectangle(m, m, r.Width, r.Height);
        }

        public double GetLineLength()
        {
            return Math.Sqrt((double)(W - X) * (W - X) + (double)(H - Y) * (H - Y));
        }
    }
}
