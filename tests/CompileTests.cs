/*
 * Tests how pages are compiled into per-page text and picture files for a device screen, how a
 * test run talks to its runtime, and where a new project's output goes. Info holds the screen size
 * and rotation flags as static state. Each test that changes them relies on Dispose, which xUnit
 * calls after every test on a fresh instance, to put them back. Box builds the items and Turn sets
 * an 800 x 480 screen with a chosen rotation. CompileTurned runs Compile into a fresh temporary
 * folder, hands the result to the test's checks and deletes the folder whatever the checks do.
 */
using System.Drawing.Drawing2D;

namespace Tomate.Tests
{
    public class CompileTests : IDisposable
    {
        /// <summary>
        /// The screen size as it was when this test instance was made; Dispose restores it.
        /// </summary>
        readonly Size monitor = Info.MonitorSize;

        public void Dispose()
        {
            Info.MonitorSize = monitor;
            // Clearing all three flags after each test keeps a turned screen from carrying over
            // into the next test's coordinates.
            Info.Rotate90 = Info.Rotate270 = Info.Rotate = false;
        }

        static ImgData Box(string id, int x, int y, int w, int h, string script)
        {
            // Every box has red lines and blue paint; these are the #FF0000 and #0000FF that the
            // compiled lines below expect.
            var d = new ImgData(0, ImgData.ItemType.FBX, new Point(x, y), new Size(w, h), DashStyle.Solid, 1f, Color.Red, Color.Blue, true, true);
            d.ID = id; d.Script = script; d.V = true;
            return d;
        }

        static void Turn(bool r90, bool r270)
        {
            // Fixed at 800 x 480 so the expected coordinates do not depend on the machine's
            // monitor.
            Info.MonitorSize = new Size(800, 480);
            Info.Rotate90 = r90; Info.Rotate270 = r270;
        }

        // Compiles one normal page turned by 90 degrees into a new folder; check gets the folder and its package folder.
        static void CompileTurned(GdiExe gdi, Action<string, string> check)
        {
            // A GUID in the name keeps repeated runs from sharing a folder; the trailing separator
            // lets folder + "pi" in the check below form the package path.
            string folder = Path.Combine(Path.GetTempPath(), "hFcompile" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            try
            {
                Turn(true, false);
                // Compile returns 1 here on success; the failing case further down returns -1.
                Assert.Equal(1, CompileImage.Compile(folder, gdi, "pi", false));
                // The package folder is named after the "pi" argument given to Compile.
                check(folder, folder + "pi" + Path.DirectorySeparatorChar);
            }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void CalcRotate_MapsPageToDevice()
        {
            Turn(false, false);
            // Unturned, the rectangle passes through unchanged.
            Assert.Equal((10, 20, 100, 50), CompileImage.CalcRotate(10, 20, 100, 50));
            Turn(true, false);
            // Turned by 90 on the 800 x 480 screen, x becomes 480 - y - h = 480 - 20 - 50 = 410, y
            // becomes the old x, 10, and width and height swap.
            Assert.Equal((410, 10, 50, 100), CompileImage.CalcRotate(10, 20, 100, 50));
            Turn(false, true);
            // Turned by 270, x becomes the old y, 20, y becomes 800 - x - w = 800 - 10 - 100 =
            // 690, and width and height swap.
            Assert.Equal((20, 690, 50, 100), CompileImage.CalcRotate(10, 20, 100, 50));
        }

        [Fact]
        public void Compile_TwoPagesWithKeypad_WritesLinesAndImages()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            gdi.Pages.Page[0].imgList.Add(Box("BOX1", 10, 20, 100, 50, "[count]"));
            // A page named _PAD_ is written as PAD.tmp and PAD.png, and pages.tmp lists only the
            // ordinary page 0.
            var pad = new PageData(1, "_PAD_");
            pad.imgList.Add(Box("K1", 0, 0, 40, 40, "(1)"));
            gdi.Pages.Page.Add(pad);
            CompileTurned(gdi, (folder, pi) =>
            {
                Assert.Equal("0:" + gdi.Pages.Page[0].Name, File.ReadAllLines(pi + "pages.tmp").Single());
                // The same 90-degree mapping as CalcRotate turns (10, 20, 100, 50) into (410, 10,
                // 50, 100). The box's red and blue follow as hex, then the script after the last
                // colon.
                Assert.Contains("BOX1:410,10,50,100,1,0,0,0,#FF0000,#0000FF:[count]", File.ReadAllLines(pi + "0.tmp"));
                // K1 at (0, 0, 40, 40) turns into x = 480 - 0 - 40 = 440, y = 0.
                Assert.Contains("K1:440,0,40,40,1,0,0,0,#FF0000,#0000FF:(1)", File.ReadAllLines(pi + "PAD.tmp"));
                // A turned page picture is the screen with its sides swapped, 480 wide and 800
                // high.
                using (var png = new Bitmap(pi + "0.png")) Assert.Equal(new Size(480, 800), png.Size);
                Assert.True(File.Exists(pi + "PAD.png"));
                Assert.True(File.Exists(folder + Info.ExecuteFile));
            });
        }

        [Fact]
        public void Compile_SelectorAndMessagePages_TakeUnscriptedItemsAndTurnEachPictureOnce()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            var sel = new PageData(1, "_SEL_");
            var msg = new PageData(2, "_MSG_");
            // Both special pages get items with the scripts they react to, plus one unscripted
            // item each (S0, M0), all on the same 100 x 20 rectangle.
            foreach (var (pd, id, script) in new[] { (sel, "N1", "NEXT"), (sel, "P1", "PREV"), (sel, "S0", null), (msg, "L", "BTNL"), (msg, "M", "BTNM"), (msg, "R", "BTNR"), (msg, "M0", null) })
                pd.imgList.Add(Box(id, 0, 0, 100, 20, script));
            // A second NEXT item 30 pixels lower, so two items share the NEXT picture.
            sel.imgList.Add(Box("N2", 0, 30, 100, 20, "NEXT"));
            gdi.Pages.Page.AddRange([sel, msg]);
            CompileTurned(gdi, (folder, pi) =>
            {
                // The unscripted item still gets a line, turned as 480 - 0 - 20 = 460, with
                // nothing after the final colon.
                Assert.Contains("S0:460,0,20,100,1,0,0,0,#FF0000,#0000FF:", File.ReadAllLines(pi + "SEL.tmp"));
                Assert.Contains("M0:460,0,20,100,1,0,0,0,#FF0000,#0000FF:", File.ReadAllLines(pi + "MSG.tmp"));
                // N1 and N2 together span 100 x 50; turned once that is 50 x 100, and the file is
                // expected two pixels larger each way, 52 x 102.
                using (var png = new Bitmap(pi + "NEXT.png")) Assert.Equal(new Size(52, 102), png.Size);
            });
        }

        [Fact]
        public void Compile_CannotWrite_ReturnsMinusOneWithErrorText()
        {
            using var form = new mainForm();
            string file = Path.GetTempFileName();
            // Cleared first, so the check below can only pass if this Compile call set the text.
            CompileImage.ErrorText = "";
            // The folder path runs through an existing file, so no folder can be created under it.
            Assert.Equal(-1, CompileImage.Compile(file + Path.DirectorySeparatorChar, TestUtil.Get<GdiExe>(form, "gdi"), "pi", false));
            Assert.NotEmpty(CompileImage.ErrorText);
            File.Delete(file);
        }

        [Fact]
        public void TestRun_RuntimeAnswersInputThroughRunForm()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            gdi.Pages.Page[0].imgList.Add(Box("BOX1", 10, 20, 100, 50, ""));
            // Removed first, so any text read back comes from this run.
            File.Delete(Info.TempFolder + "output.txt");
            TestUtil.Call(form, "Bgw_DoWork", null, null);
            using var rf = new RunForm(gdi);
            var output = TestUtil.Get<TextBox>(rf, "tbOutput");
            bool Shows(string s)
            {
                // Waits up to 100 rounds of 100 ms, about ten seconds, calling the form's timer
                // handler by hand each round.
                for (int i = 0; i < 100 && !output.Text.Contains(s); i++) { System.Threading.Thread.Sleep(100); TestUtil.Call(rf, "Tm_Tick", null, EventArgs.Empty); }
                return output.Text.Contains(s);
            }
            // No Turn is called here, so the item is reported at its page coordinates.
            Assert.True(Shows("BOX1:10,20,100,50"));
            TestUtil.Get<TextBox>(rf, "tbInput").Text = "hello";
            TestUtil.Call(rf, "BtnWR_Click", null, null);
            Assert.True(Shows("input: hello"));
            TestUtil.Get<TextBox>(rf, "tbInput").Text = "quit";
            // "quit" is echoed back like any other input.
            TestUtil.Call(rf, "BtnWR_Click", null, null);
            Assert.True(Shows("input: quit"));
        }

        [Fact]
        public void OutputFolder_OfANewProjectIsASubfolderOfTheChosenOne()
        {
            string chosen = Path.Combine(Path.GetTempPath(), "hFout" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(chosen);
            // keep.txt stands for files already in the chosen folder, which the download must
            // leave in place.
            File.WriteAllText(Path.Combine(chosen, "keep.txt"), "");
            using var form = new mainForm();
            // The save dialog is cancelled, the folder dialog gets the folder, and each question is answered Yes.
            void Dialogs(Form m)
            {
                var fb = TestUtil.Get<CommonDialog>(m, "owner") as FolderBrowserDialog;
                if (fb != null) fb.SelectedPath = chosen;
                m.DialogResult = fb != null ? DialogResult.OK : DialogResult.Cancel;
            }
            try
            {
                // Run twice, so downloading into a folder that already holds the output must also
                // work.
                for (int i = 0; i < 2; i++)
                {
                    TestUtil.Answering("MessageBoxForm", m => m.DialogResult = DialogResult.Yes, () =>
                        TestUtil.Answering("DialogForm", Dialogs, () => TestUtil.Call(form, "DownloadStripButton_Click", null, EventArgs.Empty)));
                    // The output lands in a tomate subfolder of the chosen folder, not in the
                    // folder itself.
                    Assert.True(File.Exists(Path.Combine(chosen, "tomate", Info.ZipFile)));
                    Assert.True(File.Exists(Path.Combine(chosen, "tomate", "tomate.exe")));
                    Assert.True(File.Exists(Path.Combine(chosen, "keep.txt")));
                }
            }
            finally { Directory.Delete(chosen, true); }
        }
    }
}
