using System.Text.RegularExpressions;

namespace Tomate
{
    public static class Subs
    {
        /// <summary>
        /// The multiple of step nearest to value; halves round away from zero.
        /// </summary>
        public static double MultipleRound(double value, double step)
        {
            return Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }

        /// <summary>
        /// Text between the first start mark and its matching end mark, or "" when either is
        /// missing. When the start mark ends in a bracket other than the end mark ("if{", "(",
        /// "["), inner pairs are skipped, so "if{a:dsp{b}}" gives "a:dsp{b}".
        /// </summary>
        public static string getEnclosing(string s, string start, string end)
        {
            int st = s.IndexOf(start, StringComparison.Ordinal);
            if (st < 0)
                return "";
            st += start.Length;
            char open = start[start.Length - 1];
            int depth = 0;
            for (int i = st; i < s.Length; i++)
            {
                if (string.CompareOrdinal(s, i, end, 0, end.Length) == 0)
                {
                    if (depth-- == 0)
                        return s.Substring(st, i - st);
                }
                else if (s[i] == open && open != end[0])
                    depth++;
            }
            return "";
        }

        public static string[] SplitColon(string s)
        {
            return SplitMark(s, ':');
        }

        /// <summary>
        /// Splits on mark except inside braces, so nested script commands stay whole.
        /// </summary>
        public static string[] SplitMark(string s, char mark)
        {
            var list = new List<string>();
            int depth = 0, st = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '{')
                    depth++;
                else if (s[i] == '}')
                    depth--;
                else if (s[i] == mark && depth == 0)
                {
                    list.Add(s.Substring(st, i - st));
                    st = i + 1;
                }
            }
            list.Add(s.Substring(st));
            return list.ToArray();
        }

        /// <summary>
        /// Names of the [name] variables in a script, in order of appearance.
        /// </summary>
        public static string[] getVariables(string script)
        {
            return Regex.Matches(script, @"\[([^\[\]]+)\]").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>
        /// fmt{value:format}: the value (a [variable] or 'text') formatted as a number with the
        /// .NET format, e.g. fmt{[t]:0.0} with t=21.46 gives "21.5". A value that is not a number
        /// comes back unchanged.
        /// </summary>
        public static string execFormat(string s)
        {
            var ss = SplitColon(s);
            string val = ScriptExe.getValue(ss[0].Trim());
            if (ss.Length < 2)
                return val;
            if (long.TryParse(val, out long l))
                return l.ToString(ss[1].Trim());
            if (double.TryParse(val, out double d))
                return d.ToString(ss[1].Trim());
            return val;
        }

        /// <summary>
        /// True, with a message, when an item ID holds a character that would break the device's
        /// item lines (ID:x,y,...:script) or scripts.
        /// </summary>
        public static bool checkKinsoku(string s, out string msg)
        {
            foreach (char c in s ?? "")
            {
                if (char.IsWhiteSpace(c) || char.IsControl(c) || ":,;=[]{}()'\"".IndexOf(c) >= 0)
                {
                    msg = Info.Language == 0 ? $"The character '{c}' cannot be used in an ID." : $"ID に '{c}' は使えません。";
                    return true;
                }
            }
            msg = "";
            return false;
        }

        /// <summary>
        /// Largest rectangle of src's aspect ratio that fits in dst, centred in it.
        /// </summary>
        public static Rectangle convertAspect(Rectangle src, Rectangle dst)
        {
            double r = Math.Min((double)dst.Width / src.Width, (double)dst.Height / src.Height);
            int w = (int)(src.Width * r), h = (int)(src.Height * r);
            return new Rectangle(dst.X + (dst.Width - w) / 2, dst.Y + (dst.Height - h) / 2, w, h);
        }

        /// <summary>
        /// Turns the image as its EXIF orientation tag (0x0112) says.
        /// </summary>
        public static Image CorrectOrientation(Image img)
        {
            RotateFlipType[] turn = [RotateFlipType.RotateNoneFlipNone, RotateFlipType.RotateNoneFlipNone,
                RotateFlipType.RotateNoneFlipX, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate180FlipX,
                RotateFlipType.Rotate90FlipX, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate270FlipX,
                RotateFlipType.Rotate270FlipNone];
            if (Array.IndexOf(img.PropertyIdList, 0x0112) >= 0)
            {
                int o = img.GetPropertyItem(0x0112).Value[0];
                if (o < turn.Length)
                    img.RotateFlip(turn[o]);
            }
            return img;
        }

        /// <summary>
        /// Whether the control or one of its children has the keyboard focus.
        /// </summary>
        public static bool hasFocus(Control c)
        {
            return c.ContainsFocus;
        }
    }
}
