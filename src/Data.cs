/*
 * Converts System.Drawing values to MessagePack-serializable classes and back, and walks a
 * project's object tree doing the same. Each mirror class pairs a static From method with a To
 * method. DataConvert goes from Pages through each PageData to each ImgData, filling the fields
 * ending in 2 from the drawing fields, or the reverse, and writes each converted item back into
 * its list. FileCheck tests whether a file starts with a fixed nine-byte sequence.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MessagePack;

namespace Tomate
{
    // シリアライザ用の構造体
    [MessagePackObject]
    public class SizeData
    {
        /// <summary>
        /// Integer keys make MessagePack write these properties as an array in key order, so
        /// renumbering or reusing a key changes how earlier packed data is read.
        /// </summary>
        [Key(0)]
        public int Width { get; set; }
        [Key(1)]
        public int Height { get; set; }

        public static SizeData FromSize(Size size)
        {
            return new SizeData { Width = size.Width, Height = size.Height };
        }
        public Size ToSize()
        {
            return new Size(Width, Height);
        }
    }

   
    [MessagePackObject]
    public class PointData
    {
        [Key(0)]
        public int X { get; set; }
        [Key(1)]
        public int Y { get; set; }

        public static PointData FromPoint(Point point)
        {
            return new PointData { X = point.X, Y = point.Y };
        }
        public Point ToPoint()
        {
            return new Point(X, Y);
        }
    }

    [MessagePackObject]
    public class PointFData
    {
        [Key(0)]
        public float X { get; set; }
        [Key(1)]
        public float Y { get; set; }

        public static PointFData FromPointF(PointF point)
        {
            return new PointFData { X = point.X, Y = point.Y };
        }
        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }
    }
    [MessagePackObject]
    public class FontData
    {
        [Key(0)]
        public string FontFamily { get; set; }
        [Key(1)]
        public float Size { get; set; }
        [Key(2)]
        public FontStyle Style { get; set; }
        [Key(3)]
        public string Name { get; set; }

        /// <summary>
        /// Name is stored, but ToFont rebuilds the font from family name, size and style only, so
        /// no other font settings carry over.
        /// </summary>
        public static FontData FromFont(Font font)
        {
            return new FontData {
                Name = font.Name,
                FontFamily = font.FontFamily.Name,
                Size = font.Size,
                Style = font.Style
            };
        }
        public Font ToFont()
        {
            return new Font(FontFamily, Size, Style);
        }
    }
    [MessagePackObject]
    public class ColorData
    {
        [Key(0)]
        public byte A { get; set; }
        [Key(1)]
        public byte R { get; set; }
        [Key(2)]
        public byte G { get; set; }
        [Key(3)]
        public byte B { get; set; }

        public static ColorData FromColor(Color color)
        {
            return new ColorData { A = color.A, R = color.R, G = color.G, B = color.B };
        }
        /// <summary>
        /// FromArgb returns an unnamed color, so Color.Red comes back as A=255, R=255, G=0, B=0 but
        /// with IsNamedColor false.
        /// </summary>
        public Color ToColor()
        {
            return Color.FromArgb(A, R, G, B);
        }
    }
    [MessagePackObject]
    public class BitmapData
    {
        [Key(0)]
        public byte[] ImageData { get; set; }

        public static BitmapData FromBitmap(Bitmap bitmap)
        {
            // PNG is lossless and keeps the alpha channel, and ImageData holds the whole encoded
            // file.
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return new BitmapData { ImageData = ms.ToArray() };
            }
        }

        /// <summary>
        /// ImageData must not be null, because the MemoryStream constructor throws
        /// ArgumentNullException for it.
        /// </summary>
        public Bitmap ToBitmap()
        {
            using (var ms = new MemoryStream(ImageData))
            using (var loaded = new Bitmap(ms))
            {
                // A copy, because a bitmap read from a stream needs that stream for its whole life.
                return new Bitmap(loaded);
            }
        }
    }
    public class FileCheck{
        /// <summary>
        /// A missing file throws from OpenRead. The &amp;&amp; chain stops at the first byte that
        /// differs, and ReadByte returns -1 at end of file, so a file shorter than nine bytes
        /// returns false.
        /// </summary>
        public static bool isOld(string path){
            FileStream fs = File.OpenRead(path);
            if(fs.ReadByte() == 0b_0000_0000 &&
                fs.ReadByte() == 0b_0000_0001 &&
                fs.ReadByte() == 0b_0000_0000 &&
                fs.ReadByte() == 0b_0000_0000 &&
                fs.ReadByte() == 0b_0000_0000 &&
                fs.ReadByte() == 0b_1111_1111 &&
                fs.ReadByte() == 0b_1111_1111 &&
                fs.ReadByte() == 0b_1111_1111 &&
                fs.ReadByte() == 0b_1111_1111){
                    fs.Close();
                    return true;
                }
            else{
                fs.Close();
                return false;
            }
        }
    }
    public class DataConvert
    {
        public static ImgData ToImgData2(ImgData id){
            ImgData d = id;
            d.locate2 = PointData.FromPoint(id.locate);
            d.size2 = SizeData.FromSize(id.size);
            d.ratio2 = PointFData.FromPointF(id.ratio);
            d.Lcolor2 = ColorData.FromColor(id.Lcolor);
            d.Fcolor2 = ColorData.FromColor(id.Fcolor);
            d.Pcolor2 = ColorData.FromColor(id.Pcolor);
            // A null font is replaced by the data of Info.DefaultFont, so after a round trip
            // through ToImgData1 the item has a font.
            if(id.font != null) d.font2 = FontData.FromFont(id.font);
            else d.font2 = FontData.FromFont(Info.DefaultFont);
            // The bitmap is encoded from a temporary copy that is disposed right after, and a null
            // bitmap leaves bitmap2 as it was.
            if(id.bitmap != null) using(var copy = new Bitmap(id.bitmap)) d.bitmap2 = BitmapData.FromBitmap(copy);
            return d;
        }
        public static ImgData ToImgData1(ImgData id){
            ImgData d = id;
            // Every mirror field but bitmap2 is read without a null check, so a null one throws
            // NullReferenceException; ToImgData2 sets all of them.
            d.locate = id.locate2.ToPoint();
            d.size = id.size2.ToSize();
            d.ratio = id.ratio2.ToPointF();
            d.Lcolor = id.Lcolor2.ToColor();
            d.Fcolor = id.Fcolor2.ToColor();
            d.Pcolor = id.Pcolor2.ToColor();
            d.font = id.font2.ToFont();
            // A null bitmap2 leaves bitmap unchanged.
            if(id.bitmap2 != null) d.bitmap = id.bitmap2.ToBitmap();
            return d;
        }
        public static PageData ToPageData2(PageData pd){
            // A null page is passed through unchanged, so the page list may hold null entries.
            if(pd != null){
                pd.Bcolor2 = ColorData.FromColor(pd.Bcolor);
                for(int i = 0; i < pd.imgList.Count; i++){
                    pd.imgList[i] = ToImgData2(pd.imgList[i]);
                }
            }
            return pd;
        }
        public static PageData ToPageData1(PageData pd){
            if(pd != null){
                pd.Bcolor = pd.Bcolor2.ToColor();
                for(int i = 0; i < pd.imgList.Count; i++){
                    pd.imgList[i] = ToImgData1(pd.imgList[i]);
                }
            }
            return pd;
        }
        public static Pages ToPages2(Pages pg){
            if(pg != null){
                pg.Pixel2 = SizeData.FromSize(pg.Pixel);
                for(int i = 0; i < pg.Page.Count; i++){
                    pg.Page[i] = ToPageData2(pg.Page[i]);
                }
                // settings is dereferenced without a check, so it must not be null here.
                pg.settings.Size2 = SizeData.FromSize(pg.settings.Size);
            }
            return pg;
        }
        public static Pages ToPages1(Pages pg){
            if(pg != null){
                // Unlike the other direction, Pixel2 and Size2 are checked for null, so when
                // either is missing, Pixel or settings.Size keeps its current value.
                if(pg.Pixel2 != null) pg.Pixel = pg.Pixel2.ToSize();
                if(pg.settings.Size2 != null) pg.settings.Size = pg.settings.Size2.ToSize();
                for(int i = 0; i < pg.Page.Count; i++){
                    pg.Page[i] = ToPageData1(pg.Page[i]);
                }
            }
            return pg;
        }
    }
}
