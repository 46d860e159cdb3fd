/*
 * Exercises the program's standalone parts directly, without opening windows: statistics over a
 * sample array, drawing a filled-box item onto a bitmap, the script evaluator's variable and
 * branch forms, the recent-file history list, and loading a saved binary settings file. Each test
 * builds its input, calls the method, and checks the result; the history and settings tests use a
 * temp file that they delete.
 */
using System.IO;

namespace Tomate.Tests
{
    /// <summary>Parts that stand alone: statistics, item drawing, scripts, history lists.</summary>
    public class StandaloneTests
    {
        [Fact]
        public void StatisticsCalcGivesMeanSpreadModeAndMedian()
        {
            var st = new Statistics(3);
            st.Samples = new double[] { 2, 4, 4 };
            st.Calc();
            Assert.Equal(3, st.Avg);
            Assert.Equal(2, st.Min);
            Assert.Equal(4, st.Max);
            Assert.Equal(4, st.Mode);
            Assert.Equal(4, st.Median);
            Assert.Equal(Math.Sqrt(8.0 / 9), st.Sigma, 6);
            Assert.Equal(4, st.calcModeAverage(5));

            st = new Statistics(2) { Samples = new double[] { 3, 3 } };
            Assert.Equal(3, st.calcStDlt());
        }

        [Fact]
        public void DrawExecDrawFillsABoxInItsColour()
        {
            var id = new ImgData { type = ImgData.ItemType.FBX, Lcolor = Color.Red, Script = "" };
            using var bmp = new Bitmap(40, 40);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Draw.execDraw(g, id, new Rectangle(10, 10, 20, 20));
            }
            // The point (15,15) lies inside the 10..30 box, and (35,35) lies outside it, so the
            // fill must stay within the box and leave the white background untouched.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(15, 15).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(35, 35).ToArgb());
        }

        [Fact]
        public void ScriptsLookUpVariablesChooseDisplaysAndBranch()
        {
            // Variables are given as newline-separated name=value lines, and scripts read them
            // back as [name].
            ScriptExe.InitVariable("a=5\nx=yes\ny=no");
            var id = new ImgData { type = ImgData.ItemType.STR, Script = "" };
            Assert.Equal("5", ScriptExe.execScript("[a]", id));
            // dsp picks the text after the case that matches [a]; the next line shows * as the
            // fallback when no case matches.
            Assert.Equal("five", ScriptExe.execScript("dsp{[a]:4=four:5=five:*=other}", id));
            Assert.Equal("other", ScriptExe.execScript("dsp{[a]:4=four:*=other}", id));
            // if yields its second part when the condition holds and its third part otherwise.
            Assert.Equal("yes", ScriptExe.execScript("if{[a]>3:[x]:[y]}", id));
            Assert.Equal("no", ScriptExe.execScript("if{[a]>9:[x]:[y]}", id));
            ScriptExe.InitVariable("i=1\nx=yes\ny=no");
            Assert.Equal("no", ScriptExe.execScript("swi{[i]+=0:[x]:[y]}", id));
        }

        [Fact]
        public void HistoryKeepsNewestFirstWithoutRepeatsUpToItsMax()
        {
            string path = Path.GetTempFileName();
            // The temp file is removed so that ExecHistory starts from no file.
            File.Delete(path);
            foreach (var f in new[] { "a", "b", "c" })
                fileIO.ExecHistory(path, f, 2, false);
            // With a maximum of 2, the newest entry comes first and the oldest, "a", is dropped.
            Assert.Equal(new[] { "c", "b" }, File.ReadAllLines(path));
            // Adding an entry that is already present moves it to the front instead of repeating
            // it.
            Assert.Equal(new[] { "b", "c" }, fileIO.ExecHistory(path, "b", 2, false));
            // Passing true removes the named entry instead of adding it.
            Assert.Equal(new[] { "b" }, fileIO.ExecHistory(path, "c", 2, true));
            File.Delete(path);
        }

        [Fact]
        public void OldSettingsFileLoadsItsWindowDataAndNoOtherType()
        {
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(fileIO.SaveToBinaryFile(new FormData { WinLoc = new Point(3, 4), WinSize = new Size(50, 60) }, path));
                var fd = Assert.IsType<FormData>(fileIO.LoadFromBinaryFile(path, false));
                Assert.Equal((new Point(3, 4), new Size(50, 60)), (fd.WinLoc, fd.WinSize));
                Assert.True(fileIO.SaveToBinaryFile(new System.Collections.ArrayList { "x" }, path));
                // An ArrayList written by the same save call loads back as null.
                Assert.Null(fileIO.LoadFromBinaryFile(path, false));
            }
            finally { File.Delete(path); }
        }
    }
}
