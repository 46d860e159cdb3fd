/*
 * Renders one ImgData item onto a Graphics surface. execDraw builds a pen and brush from the item,
 * runs its script through ScriptExe, draws the shape for the item's type, then draws its text.
 * ScriptExe's static colors and isColorChange flag are shared state: execDraw seeds the colors
 * before the script runs, drawString reads them when the flag is set, and execDraw clears the flag
 * at the end. cornerBox and cornerFillBox draw rounded or chamfered boxes when radius is positive.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Tomate
{
    public class Draw
    {
        /// <summary>
        /// Scale factor for line width, font size and corner radius.
        /// </summary>
        static float Zoom = 1.0f;

        public static void execDraw(Graphics g, ImgData id, Rectangle rect)
        {
            Color Lcolor = id.Lcolor;
            Color Pcolor = id.Pcolor;
            Color Fcolor = id.Fcolor;
            Bitmap bitmap = id.bitmap;
            float lw = id.linewidth * Zoom;
            Pen pen = new Pen(Lcolor, lw)
            {
                DashStyle = id.lineStyle
            };
            // Pcolor reaches the script as the background color Bcolor.
            ScriptExe.Lcolor = Lcolor;
            ScriptExe.Bcolor = Pcolor;
            ScriptExe.Fcolor = Fcolor;
            // The pen and brush are built before the script runs, so shapes keep the item's own
            // colors, and the fill brush uses the line color; only drawString picks up script
            // colors, through isColorChange.
            SolidBrush brush = new SolidBrush(Lcolor);

            ScriptExe.execScript(id.Script, id);

            if (id.lineJoin == System.Drawing.Drawing2D.LineJoin.Round)
            {
                // LineJoin.Round and LineCap.Round share the value 2, so the cast gives round
                // caps.
                pen.StartCap = pen.EndCap = (System.Drawing.Drawing2D.LineCap)id.lineJoin;
            }

            // The cast maps Miter to Flat, Round to Round and MiterClipped to Triangle by shared
            // enum values; Bevel's value 1 has no DashCap, so it maps to Triangle explicitly.
            pen.DashCap = id.lineJoin == System.Drawing.Drawing2D.LineJoin.Bevel ? System.Drawing.Drawing2D.DashCap.Triangle : ((System.Drawing.Drawing2D.DashCap)id.lineJoin);
            pen.LineJoin = id.lineJoin;

            switch (id.type)
            {
                case ImgData.ItemType.IMG:
                    if (id.bitmap != null)
                    {
                        g.DrawImage(bitmap, rect);
                    }
                    break;

                case ImgData.ItemType.LIN:
                    {
                        // For lines, Location is the start point and Width/Height hold the end
                        // point's X and Y.
                        Point ed = new Point(rect.Width, rect.Height);
                        g.DrawLine(pen, rect.Location, ed);

                        // Normalizes both points into their bounding box for text placement; e.g.
                        // start (10,20), end (5,8) gives x=5, y=8, width 5, height 12.
                        int x = Math.Min(rect.X, rect.Width);
                        int y = Math.Min(rect.Y, rect.Height);
                        int width = Math.Max(rect.X, rect.Width) - x;
                        int height = Math.Max(rect.Y, rect.Height) - y;
                        rect = new Rectangle(x, y, width, height);
                    }
                    break;

                case ImgData.ItemType.BOX:
                    if (id.radius <= 0)
                    {
                        g.DrawRectangle(pen, rect);
                    }
                    else
                    {
                        cornerBox(g, id, pen, rect);
                    }
                    break;
                case ImgData.ItemType.CCL:
                    g.DrawEllipse(pen, rect);
                    break;

                case ImgData.ItemType.FBX:
                    // This rewrites the item's stored line width to 1.
                    id.linewidth = 1;
                    if (id.radius <= 0)
                    {
                        g.FillRectangle(brush, rect);
                    }
                    else
                    {
                        cornerFillBox(g, id, brush, rect);
                    }
                    break;
                case ImgData.ItemType.FCL:
                    g.FillEllipse(brush, rect);
                    break;

                case ImgData.ItemType.BTN:
                    // Buttons use a 2-pixel gray dashed outline instead; the old pen is disposed
                    // first and the new one is released at the end.
                    pen.Dispose();
                    pen = new Pen(Color.Gray, 2);
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawRectangle(pen, rect);
                    break;

                case ImgData.ItemType.STR:
                    break;
            }

            if (!id.Script.Contains("bar{") && !string.IsNullOrEmpty(id.text))
            {
                drawString(g, id, rect);
            }

            // Clearing the flag keeps a script's color change from carrying over to the next item.
            ScriptExe.isColorChange = false;
            pen.Dispose();
            brush.Dispose();
        }

        static void drawString(Graphics g, ImgData id, Rectangle rect)
        {
            if (id.font == null)
            {
                id.font = Info.DefaultFont;
            }

            // Scales the font size; e.g. 12pt at Zoom 1 is drawn at 8pt.
            float fs = id.font.Size / 1.5f * Zoom;
            using Font font = new Font(id.font.FontFamily, fs, id.font.Style);

            SolidBrush brush;
            if (ScriptExe.isColorChange)
            {
                brush = new SolidBrush(ScriptExe.Fcolor);
            }
            else
            {
                brush = new SolidBrush(id.Fcolor);
            }
            
            using StringFormat format = new StringFormat();
            // Measuring with the rectangle width as limit wraps the text, so size.Height covers
            // every wrapped line.
            SizeF size = g.MeasureString(id.text, font, rect.Width, format);

            // wy, a quarter of the font size (2 for 8pt), moves UPPER text up and BOTTOM text
            // down.
            int wy = (int)(fs / 4);
            int y;

            //縦方向
            switch (id.alignV)
            {
                case ImgData.AlignV.UPPER:
                    y = rect.Y - wy;
                    break;
                default:
                case ImgData.AlignV.MIDDLE:
                    // Unknown values fall through to centering; e.g. Y 10, Height 50, text height
                    // 20 gives y = 25.
                    y = rect.Y + (rect.Height - (int)size.Height) / 2;
                    break;
                case ImgData.AlignV.BOTTOM:
                    y = rect.Y + (rect.Height - (int)size.Height) + wy;
                    break;
            }

            //横方向
            int x;
            switch (id.align)
            {
                case ImgData.Align.LEFT:
                    x = rect.X;
                    break;
                default:
                case ImgData.Align.CENTER:
                    x = rect.X + (rect.Width - (int)size.Width) / 2;
                    break;
                case ImgData.Align.RIGHT:
                    x = rect.X + (rect.Width - (int)size.Width);
                    break;
            }

            // With script colors, the whole rectangle is outlined and filled in Bcolor before the
            // text, so the text lands on top.
            if (ScriptExe.isColorChange)
            {
                using SolidBrush bb = new SolidBrush(ScriptExe.Bcolor);
                using Pen pp = new Pen(ScriptExe.Bcolor, 3);
                g.DrawRectangle(pp, rect);
                g.FillRectangle(bb, rect);
                
            }

            Rectangle r = new Rectangle(x, y, rect.Width, rect.Height);

            g.DrawString(id.text, font, brush, r);
            brush.Dispose();
        }

        static void modifyLine(ref Point st, ref Point ed)
        {
            int width = Math.Abs(ed.X - st.X);
            int height = Math.Abs(ed.Y - st.Y);
            if ( width < height)
            {
                ed.X = st.X;
            }
            else
            {
                ed.Y = st.Y;
            }
        }

        /// <summary>
        /// Draws round corner arcs for a Round join, otherwise diagonal chamfers, then the four
        /// straight edges. lw, one sixth of the scaled line width truncated (1 for width 6, 0 for
        /// width 5), pushes segments past their ends so they overlap at joints.
        /// </summary>
        static void cornerBox(Graphics g, ImgData id, Pen pen, Rectangle rct)
        {
            Rectangle rectangle;
            int radius = (int)(id.radius * Zoom);
            int dm = radius * 2;
            int lw = (int)(id.linewidth * Zoom / 6);

            int ww = radius + lw;

            if ( id.lineJoin  == System.Drawing.Drawing2D.LineJoin.Round)
            {
                rectangle = new Rectangle(rct.X, rct.Y, dm, dm);
                // Sweeps of 90 degrees start at 180 (top-left), 270 (top-right), -270, equal to 90
                // (bottom-left), and 0 (bottom-right).
                g.DrawArc(pen, rectangle, 180f, 90f);//●

                rectangle = new Rectangle(rct.X + rct.Width - dm, rct.Y, dm, dm);
                g.DrawArc(pen, rectangle, 270f, 90f);//●

                rectangle = new Rectangle(rct.X, rct.Y + rct.Height - dm, dm, dm);
                g.DrawArc(pen, rectangle, -270f, 90f);//●

                rectangle = new Rectangle(rct.X + rct.Width - dm, rct.Y + rct.Height - dm, dm, dm);
                g.DrawArc(pen, rectangle, 0f, 90f);//●
            }
            else
            {
                //左上
                g.DrawLine(pen, rct.X - lw, rct.Y + ww, rct.X + ww, rct.Y - lw);

                //右上
                g.DrawLine(pen, rct.X + rct.Width - ww, rct.Y - lw, rct.X + rct.Width + lw, rct.Y + ww);

                //右下
                g.DrawLine(pen, rct.X + rct.Width + lw, rct.Y + rct.Height - ww, rct.X + rct.Width - ww, rct.Y + rct.Height + lw);

                //左下
                g.DrawLine(pen, rct.X + ww, rct.Y + rct.Height + lw, rct.X - lw, rct.Y + rct.Height - ww);
            }

            // Edges run from radius-lw to width-radius+lw; e.g. X 0, width 100, radius 10, lw 1
            // gives the top edge from 9 to 91.
            g.DrawLine(pen, rct.X + radius - lw, rct.Y, rct.X + rct.Width - radius + lw, rct.Y);//上
            g.DrawLine(pen, rct.X + radius - lw, rct.Y + rct.Height, rct.X + rct.Width - radius + lw, rct.Y + rct.Height);//下
            g.DrawLine(pen, rct.X, rct.Y + radius - lw, rct.X, rct.Y + rct.Height - radius + lw);//左
            g.DrawLine(pen, rct.X + rct.Width, rct.Y + radius - lw, rct.X + rct.Width, rct.Y + rct.Height - radius + lw);//右
        }

        /// <summary>
        /// Fills an octagon whose corners are cut back by radius; for a Round join, quarter pies
        /// first fill the cut-off corners, otherwise the fill stays chamfered. The Brush parameter
        /// is named pen.
        /// </summary>
        static void cornerFillBox(Graphics g, ImgData id, Brush pen, Rectangle rct)
        {
            Rectangle rectangle;
            int radius = (int)(id.radius * Zoom);
            int dm = radius * 2;

            if ( id.lineJoin == System.Drawing.Drawing2D.LineJoin.Round)
            {
                rectangle = new Rectangle(rct.X, rct.Y, dm, dm);
                g.FillPie(pen, rectangle, 180f, 90f);//●
                
                rectangle = new Rectangle(rct.X + rct.Width - dm, rct.Y, dm, dm);
                g.FillPie(pen, rectangle, 270f, 90f);//●

                rectangle = new Rectangle(rct.X, rct.Y + rct.Height - dm, dm, dm);
                g.FillPie(pen, rectangle, -270f, 90f);//●

                rectangle = new Rectangle(rct.X + rct.Width - dm, rct.Y + rct.Height - dm, dm, dm);
                g.FillPie(pen, rectangle, 0f, 90f);//●
            }

            // For X 0, Y 0, size 100x50, radius 10: (10,0), (90,0), (100,10), (100,40), (90,50),
            // (10,50), (0,40), (0,10).
            Point[] parray = {
                new Point(rct.X + radius, rct.Y),
                new Point(rct.X + rct.Width - radius, rct.Y),
                new Point(rct.X + rct.Width, rct.Y + radius),
                new Point(rct.X + rct.Width, rct.Y + rct.Height - radius),
                new Point(rct.X + rct.Width - radius, rct.Y + rct.Height),
                new Point(rct.X + radius, rct.Y + rct.Height),
                new Point(rct.X, rct.Y + rct.Height - radius),
                new Point(rct.X, rct.Y + radius),

            };

            g.FillPolygon(pen, parray, System.Drawing.Drawing2D.FillMode.Winding);
        }
    }
}
