/*
 * Builds the add-in data for three kinds of custom parts (keypad, selector and message dialog) and
 * unpacks the bundled default parts. Each make method walks the page's items once. For each item
 * it appends one text line holding the ID, the rectangle from CalcRotate, flags, sound, two
 * #RRGGBB colours, the script and an optional font spec, then writes the text with the shared
 * encoding as a .tmp file under the given path prefix. The same pass sorts item IDs by script
 * keyword into groups, and each group is rendered into its own PNG through mainForm with the
 * current rotation number. Font files used by items are collected, without duplicates, into the
 * shared CompileImage.FontPathList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Tomate
{
    public static class CustomParts
    {
        /// <summary>
        /// Encoding for every .tmp file written here, resolved once from Info.StrEncode when the
        /// class is first used.
        /// </summary>
        private static Encoding enc = Encoding.GetEncoding(Info.StrEncode);

        /// <summary>
        /// 一時フォルダにパーツのzipを表示して展開する
        /// </summary>
        private static readonly string PartsFile = Info.TempFolder + @"parts.zip";

        /// <summary>
        /// Script numbers outside 0..63 found in selector items get no slot and so no image.
        /// </summary>
        private static readonly int MAX_ITEMS = 64; //SEL0~SEL63 の画像を作れる

        /// <summary>
        /// カスタムパーツを展開する
        /// </summary>
        public static void setDefaultParts()
        {
            try
            {
                // The default parts are a zip held as a resource; it is written to a temporary
                // file first because ZipFile.ExtractToDirectory reads from a path.
                byte[] ba = Properties.Resources.Parts;

                FileStream fs = new FileStream(PartsFile, FileMode.Create, FileAccess.Write);
                fs.Write(ba, 0, ba.Length);
                fs.Close();

                // Entry names in the zip are decoded as UTF-8.
                ZipFile.ExtractToDirectory(PartsFile, Info.PartsFolder, Encoding.UTF8);

                File.Delete(PartsFile);
            }
            catch (Exception e)
            {
                // A failure in writing, extracting or deleting lands here. The temporary zip is
                // then left in place, and the error is only shown, not rethrown, so the caller
                // returns normally.
                MessageBox.Show(e.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンキーのaddinデータを作成する
        /// </summary>
        /// <param name="path">保存するパス</param>
        /// <param name="pd">各ページのデータ</param>
        /// <param name="gdi">gdiプラス</param>
        public static void makeKeypad(string path, PageData pd, GdiExe gdi)
        {
            String add = "";

            string script = "";

            // ON_DISP is always written, even without a script; any other item is written only
            // when it has one.
            foreach (ImgData x in pd.imgList)
            {
                //ON_DISP以外についてはスクリプトが入っているものだけ
                if (x.ID != "ON_DISP")
                {
                    if (string.IsNullOrEmpty(x.Script)) //スクリプトの定義がないなら次
                        continue;
                    // The upper-cased copy is used only for the (MSG)/(DISP) test below; the
                    // written line keeps the script as typed.
                    script = x.Script.ToUpper();
                }
                else script = x.Script?.ToUpper() ?? "";

                var (sx, sy, sw, sh) = CompileImage.CalcRotate(x.X, x.Y, x.W, x.H);

                int sound = CompileImage.getSound(x);
                int V = (x.V == true) ? 1 : 0;

                // Example: R=255, G=128, B=0 gives #FF8000.
                String Lcolor = string.Format("#{0:X2}{1:X2}{2:X2}", x.Lcolor.R, x.Lcolor.G, x.Lcolor.B);
                String Pcolor = string.Format("#{0:X2}{1:X2}{2:X2}", x.Pcolor.R, x.Pcolor.G, x.Pcolor.B);

                // V is 1 or 0; the trailing script may be empty only for ON_DISP.
                add += $"{x.ID}:{sx},{sy},{sw},{sh},{V},{x.B},{x.P},{sound},{Lcolor},{Pcolor}:{x.Script}";

                // Only these two script values get a font spec: the font's file name, the size
                // scaled by Info.FontSizeFix and truncated to int, the alignment, and the text
                // colour as decimal R,G,B.
                if (script == "(MSG)" || script == "(DISP)")
                {
                    x.findex = Fonts.GetIndex(x.font.Name);
                    add += string.Format(":fnt{{{0},{1},{2},{3},{4},{5}}}",
                        Path.GetFileName(Fonts.FontList[x.findex].path),
                        (int)(x.font.Size * Info.FontSizeFix), x.align, x.Fcolor.R, x.Fcolor.G, x.Fcolor.B);

                    if (!CompileImage.FontPathList.Contains(Fonts.FontList[x.findex].path))
                    {
                        CompileImage.FontPathList.Add(Fonts.FontList[x.findex].path);
                    }
                }
                // Every line, including the last, ends with a newline.
                add += "\n";
            }
            File.WriteAllText(path + "PAD.tmp", add, enc);

            // The page is drawn with a transparent background so PAD.png holds only the items. The
            // saved colour is put back afterwards because pd is the caller's page data.
            var Bcolor = pd.Bcolor;
            pd.Bcolor = Color.Transparent;

            mainForm.PageToBitmap(path + "PAD.png", gdi, pd,
                CompileImage.GetRotateNum());

            pd.Bcolor = Bcolor;
        }

        /// <summary>
        /// セレクトのaddinデータを作成する
        /// </summary>
        public static void makeSelector(string path, PageData pd, GdiExe gdi)
        {
            String add = "";

            // Slot n holds the ID of the item whose script number is n; a later item with the same
            // number replaces an earlier one.
            string[] sel = new string[MAX_ITEMS];
            List<string> prev = new List<string>();
            List<string> next = new List<string>();
            List<string> bg = new List<string>();

            foreach (ImgData x in pd.imgList)
            {
                // Non-INI items without a script go to the background image; they are still
                // written to SEL.tmp below.
                if (string.IsNullOrEmpty(x.Script) && x.type != ImgData.ItemType.INI) //スクリプトなし
                {
                    bg.Add(x.ID);
                }

                var (sx, sy, sw, sh) = CompileImage.CalcRotate(x.X, x.Y, x.W, x.H);

                int sound = CompileImage.getSound(x);
                int V = (x.V == true) ? 1 : 0;

                String Lcolor = string.Format("#{0:X2}{1:X2}{2:X2}", x.Lcolor.R, x.Lcolor.G, x.Lcolor.B);
                String Pcolor = string.Format("#{0:X2}{1:X2}{2:X2}", x.Pcolor.R, x.Pcolor.G, x.Pcolor.B);

                add += $"{x.ID}:{sx},{sy},{sw},{sh},{V},{x.B},{x.P},{sound},{Lcolor},{Pcolor}:{x.Script}";

                // Unlike the keypad, any item with a font gets a font spec here, whatever its
                // script.
                if (x.font != null)
                {
                    x.findex = Fonts.GetIndex(x.font.Name);
                    add += string.Format(":fnt{{{0},{1},{2},{3},{4},{5}}}",
                        Path.GetFileName(Fonts.FontList[x.findex].path),
                        (int)(x.font.Size * Info.FontSizeFix), x.align, x.Fcolor.R, x.Fcolor.G, x.Fcolor.B);

                    if (!CompileImage.FontPathList.Contains(Fonts.FontList[x.findex].path))
                    {
                        CompileImage.FontPathList.Add(Fonts.FontList[x.findex].path);
                    }
                }
                add += "\n";

                // INI items are written to SEL.tmp but go into no image group.
                if (x.type != ImgData.ItemType.INI)
                {
                    switch (x.Script?.ToUpper())
                    {
                        case "BG":
                            bg.Add(x.ID);
                            break;
                        case "NEXT":
                            next.Add(x.ID);
                            break;
                        case "PREV":
                            prev.Add(x.ID);
                            break;
                        // MSG items appear in SEL.tmp but are drawn into none of the PNGs.
                        case "MSG":
                            break;
                        default:
                            if (string.IsNullOrEmpty(x.Script))
                                break;

                            // The pattern is not anchored, so the first run of digits anywhere
                            // picks the slot: "3Apple" gives slot 3, and "Item12" gives slot 12.
                            Match m = Regex.Match(x.Script, @"(\d+)(.*)"); //(数字)テキスト部分
                            if (m.Success)
                            {
                                int n = int.Parse(m.Groups[1].Value);
                                if (n >= 0 && n < MAX_ITEMS)
                                {
                                    sel[n] = x.ID;
                                }
                            }
                            break;
                    }
                    if (!CompileImage.FontPathList.Contains(Fonts.FontList[x.findex].path))
                    {
                        CompileImage.FontPathList.Add(Fonts.FontList[x.findex].path);
                    }
                }
            }
            File.WriteAllText(path + "SEL.tmp", add, enc);

            int n2 = CompileImage.GetRotateNum();
            // The background uses ItemToBitmapFs and the other groups use ItemToBitmap, all with
            // the same rotation number.
            mainForm.ItemToBitmapFs(path + "BG.png", pd, bg.ToArray(), gdi, n2);
            mainForm.ItemToBitmap(path + "NEXT.png", pd, next.ToArray(), gdi, n2);
            mainForm.ItemToBitmap(path + "PREV.png", pd, prev.ToArray(), gdi, n2);

            // A one-element array is reused for each slot, so each SEL{i}.png holds exactly one
            // item; empty slots make no file.
            string[] itemIDs = new string[1];
            for (int i = 0; i < MAX_ITEMS; i++)
            {
                if (!string.IsNullOrEmpty(sel[i]))
                {
                    itemIDs[0] = sel[i];
                    mainForm.ItemToBitmap(path + $"SEL{i}.png", pd, itemIDs, gdi, n2);
                }
            }
        }

        /// <summary>
        /// メッセージダイアログのaddinデータを作成する
        /// </summary>
        public static void makeMessageBox(string path, PageData pd, GdiExe gdi)
        {
            // Items are split by script into left, middle and right buttons plus everything else,
            // which goes to the dialog image.
            List<string> btnl = new List<string>();
            List<string> btnm = new List<string>();
            List<string> btnr = new List<string>();
            List<string> bg = new List<string>();
            String add = "";

            foreach (ImgData x in pd.imgList)
            {
                if (string.IsNullOrEmpty(x.Script) && x.type != ImgData.ItemType.INI) //スクリプトなし
                {
                    bg.Add(x.ID);
                }

                if (x.type != ImgData.ItemType.INI)
                {
                    switch (x.Script?.ToUpper())
                    {
                        case "BTNL":
                            btnl.Add(x.ID);
                            break;
                        case "BTNM":
                            btnm.Add(x.ID);
                            break;
                        case "BTNR":
                            btnr.Add(x.ID);
                            break;
                        // Any other script is drawn into the dialog background; an item without
                        // one is already there.
                        default:
                            if (!string.IsNullOrEmpty(x.Script))
                                bg.Add(x.ID);
                            break;
                    }
                }

                // This is half the line width, truncated. Linewidth 5 gives 2, so a rotated size
                // of 100x40 is written as 102x42.
                var plus_linewidth = (int)(x.linewidth / 2.0f);
                var (sx, sy, sw, sh) = CompileImage.CalcRotate(x.X, x.Y, x.W, x.H); //ボタンは特殊で上方向に線を超えて処理するので補正
                sw += plus_linewidth;
                sh += plus_linewidth;

                int sound = CompileImage.getSound(x);
                int V = (x.V == true) ? 1 : 0;

                String Lcolor = string.Format("#{0:X2}{1:X2}{2:X2}", x.Lcolor.R, x.Lcolor.G, x.Lcolor.B);
                String Pcolor = string.Format("#{0:X2}{1:X2}{2:X2}", x.Pcolor.R, x.Pcolor.G, x.Pcolor.B);

                // The size on this line includes the widening above, unlike the keypad and
                // selector lines.
                add += $"{x.ID}:{sx},{sy},{sw},{sh},{V},{x.B},{x.P},{sound},{Lcolor},{Pcolor}:{x.Script}";

                if (x.font != null)
                {
                    x.findex = Fonts.GetIndex(x.font.Name);
                    add += string.Format(":fnt{{{0},{1},{2},{3},{4},{5}}}",
                        Path.GetFileName(Fonts.FontList[x.findex].path),
                        (int)(x.font.Size * Info.FontSizeFix), x.align, x.Fcolor.R, x.Fcolor.G, x.Fcolor.B);

                    if (!CompileImage.FontPathList.Contains(Fonts.FontList[x.findex].path))
                    {
                        CompileImage.FontPathList.Add(Fonts.FontList[x.findex].path);
                    }
                }
                add += "\n";
            }
            File.WriteAllText(path + "MSG.tmp", add, enc);

            var n = CompileImage.GetRotateNum();
            // MSG.png holds every non-INI item that is not a BTNL, BTNM or BTNR button.
            mainForm.ItemToBitmapFs(path + "MSG.png", pd, bg.ToArray(), gdi, n);
            mainForm.ItemToBitmap(path + "BTNL.png", pd, btnl.ToArray(), gdi, n);
            mainForm.ItemToBitmap(path + "BTNM.png", pd, btnm.ToArray(), gdi, n);
            mainForm.ItemToBitmap(path + "BTNR.png", pd, btnr.ToArray(), gdi, n);
        }
    }
}
