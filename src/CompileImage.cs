using System.IO.Compression;
using System.Text;

namespace Tomate
{
    /// <summary>
    /// Writes the package that the device runtime plays: per page a .tmp file of item lines and a
    /// background PNG, the custom parts, fonts, sounds, BGM, images, variables and options.
    /// </summary>
    public static class CompileImage
    {
        public static List<string> FontPathList = new();
        public static string ErrorText = "";

        /// <summary>
        /// Builds the package afresh in folder+sub (folder+"package" when sub is empty), packs it into
        /// folder+Info.ZipFile when zip is set, and puts the runtime at folder+Info.ExecuteFile.
        /// Returns the number of pages written, or -1 with ErrorText set.
        /// </summary>
        public static int Compile(string folder, GdiExe gdi, string sub, bool zip)
        {
            try
            {
                Encoding enc = Encoding.GetEncoding(Info.StrEncode);
                string dir = folder + (sub != "" ? sub : Path.GetFileNameWithoutExtension(Info.ZipFile)) + Path.DirectorySeparatorChar;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
                FontPathList = new();
                Pages.Sounds = gdi.Pages.cdSound;

                // Normal pages are numbered in list order; pages.tmp gives each number its name.
                string list = "";
                int n = 0;
                foreach (PageData pd in gdi.Pages.Page)
                {
                    switch (pd.Name)
                    {
                        case "_PAD_": CustomParts.makeKeypad(dir, pd, gdi); continue;
                        case "_MSG_": CustomParts.makeMessageBox(dir, pd, gdi); continue;
                        case "_SEL_": CustomParts.makeSelector(dir, pd, gdi); continue;
                    }
                    File.WriteAllText(dir + n + ".tmp", string.Concat(pd.imgList.Select(x => ItemLine(x) + "\n")), enc);
                    mainForm.PageToBitmap(dir + n + ".png", gdi, pd, GetRotateNum());
                    list += $"{n++}:{pd.Name}\n";
                }
                File.WriteAllText(dir + "pages.tmp", list, enc);

                foreach (string f in FontPathList) File.Copy(f, dir + Path.GetFileName(f), true);
                WriteData(dir + "SE", gdi.Pages.cdSound);
                WriteData(dir + "BGM", gdi.Pages.cdMusic);
                WriteData(dir + "IMG", gdi.Pages.cdImage);
                File.WriteAllText(dir + "var.tmp", gdi.Pages.VarText ?? "", enc);

                string opt = $"Width={Info.MonitorSize.Width}\nHeight={Info.MonitorSize.Height}\nRotation={GetRotateNum()}\nStart={gdi.Pages.StartPage}\n";
                foreach (var f in typeof(OptionData).GetFields())
                    if (f.FieldType.IsPrimitive || f.FieldType == typeof(string)) opt += $"{f.Name}={f.GetValue(gdi.Pages.settings)}\n";
                File.WriteAllText(dir + "option.tmp", opt, enc);

                if (zip)
                {
                    File.Delete(folder + Info.ZipFile);
                    ZipFile.CreateFromDirectory(dir, folder + Info.ZipFile);
                }
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(CompileImage).Assembly.Location), Info.ExecuteFile),
                    folder + Info.ExecuteFile, true);
                return n;
            }
            catch (Exception e)
            {
                ErrorText = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// One item in the line format of CustomParts: ID:x,y,w,h,V,B,P,sound,#line,#paint:script,
        /// with :fnt{file,size,align,r,g,b} for an item that has a font.
        /// </summary>
        static string ItemLine(ImgData x)
        {
            var (sx, sy, sw, sh) = CalcRotate(x.X, x.Y, x.W, x.H);
            string line = $"{x.ID}:{sx},{sy},{sw},{sh},{(x.V ? 1 : 0)},{x.B},{x.P},{getSound(x)},"
                + $"#{x.Lcolor.R:X2}{x.Lcolor.G:X2}{x.Lcolor.B:X2},#{x.Pcolor.R:X2}{x.Pcolor.G:X2}{x.Pcolor.B:X2}:{x.Script}";
            if (x.font != null)
            {
                x.findex = Fonts.GetIndex(x.font.Name);
                string path = Fonts.FontList[x.findex].path;
                line += $":fnt{{{Path.GetFileName(path)},{(int)(x.font.Size * Info.FontSizeFix)},{x.align},{x.Fcolor.R},{x.Fcolor.G},{x.Fcolor.B}}}";
                if (!FontPathList.Contains(path)) FontPathList.Add(path);
            }
            return line;
        }

        /// <summary>
        /// Writes each entry that holds bytes as prefix+n+extension, n counting from 1 in list order.
        /// </summary>
        static void WriteData(string prefix, List<CustomData> list)
        {
            for (int i = 0; i < (list?.Count ?? 0); i++)
                if (list[i].data != null) File.WriteAllBytes(prefix + (i + 1) + Path.GetExtension(list[i].FilePath ?? list[i].Name), list[i].data);
        }

        /// <summary>
        /// The item's sound as its 1-based place in the sound list (SEn in the package), 0 for none.
        /// </summary>
        public static int getSound(ImgData data)
        {
            return data.S == 0 || Pages.Sounds == null ? 0 : Pages.Sounds.FindIndex(c => c.index == data.S) + 1;
        }

        /// <summary>
        /// 0 upright, 1 turned 90 degrees clockwise (Rotate90), 2 by 180 (Rotate), 3 by 270 (Rotate270);
        /// the rotate argument of mainForm.PageToBitmap and ItemToBitmap.
        /// </summary>
        public static int GetRotateNum()
        {
            return Info.Rotate90 ? 1 : Info.Rotate270 ? 3 : Info.Rotate ? 2 : 0;
        }

        /// <summary>
        /// Maps a rectangle on the page (Info.MonitorSize) to the turned device screen.
        /// </summary>
        public static (int, int, int, int) CalcRotate(int x, int y, int w, int h)
        {
            int W = Info.MonitorSize.Width, H = Info.MonitorSize.Height;
            switch (GetRotateNum())
            {
                case 1: return (H - y - h, x, h, w);
                case 2: return (W - x - w, H - y - h, w, h);
                case 3: return (y, W - x - w, h, w);
            }
            return (x, y, w, h);
        }
    }
}
