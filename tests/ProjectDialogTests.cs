/*
 * Opens project dialogs from the main window's menu handlers and checks what they change in the
 * form's gdi project and in static Info. Menu starts a WinForms timer, then calls the handler.
 * While the dialog runs modally the timer keeps ticking, finds the dialog, applies the test's
 * action to it, and closes it if the action set no result. Item adds a box to the first page,
 * while Write and Png put input files in a folder made for each test. Because the tests change
 * static Info, each instance records the monitor size when it is created. Dispose puts that size
 * back, clears the rotate flags and deletes the folder.
 */
namespace Tomate.Tests
{
    /// <summary>
    /// xUnit creates one instance per test, so the constructor and Dispose wrap each test.
    /// </summary>
    public class ProjectDialogTests : IDisposable
    {
        readonly Size monitor = Info.MonitorSize;
        /// <summary>
        /// The GUID in "N" form makes the folder name unique for each test instance.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "hE" + Guid.NewGuid().ToString("N"));

        public ProjectDialogTests() => Directory.CreateDirectory(folder);

        public void Dispose()
        {
            Info.MonitorSize = monitor;
            Info.Rotate = Info.Rotate90 = Info.Rotate270 = false;
            Directory.Delete(folder, true);
        }

        /// <summary>Runs a main-window menu handler; act works the dialog it opens, as a user would.</summary>
        static void Menu<T>(mainForm form, string handler, Action<T> act) where T : Form
        {
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Keeps polling on later ticks until the dialog is open.
                var f = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (f == null) return;
                // The timer stops before the action runs, so a later tick cannot apply the action
                // a second time.
                t.Stop();
                act(f);
                // Closing the dialog ends its modal loop, which lets the handler call return.
                if (f.DialogResult == DialogResult.None) f.Close();
            };
            t.Start();
            // This call returns only when the dialog has closed.
            TestUtil.Call(form, handler, null, EventArgs.Empty);
            t.Dispose();
        }

        static ImgData Item(GdiExe gdi)
        {
            // A box at (10, 20) sized 100 by 50, the input for the scaling and drawing checks.
            var d = new ImgData(0, ImgData.ItemType.BOX, new Point(10, 20), new Size(100, 50), System.Drawing.Drawing2D.DashStyle.Solid, 1f, Color.Black, Color.White, true, false);
            gdi.Pages.Page[0].imgList.Add(d);
            return d;
        }

        string Write(string name, byte[] data)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        string Png(string name, Color c)
        {
            using var bmp = new Bitmap(4, 4);
            using (var g = Graphics.FromImage(bmp)) g.Clear(c);
            string path = Path.Combine(folder, name);
            bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        [Fact]
        public void ChangeResolution_800x480To1600x960_DoublesItems()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            Info.MonitorSize = new Size(800, 480);
            var d = Item(gdi);
            Menu<ConvertResolution>(form, "changeResolutionStripMenuItem_Click", f =>
            {
                TestUtil.Get<NumericUpDown>(f, "nudWidth").Value = 1600;
                TestUtil.Get<NumericUpDown>(f, "nudHeight").Value = 960;
                TestUtil.Call(f, "btnConvert_Click", null, EventArgs.Empty);
            });
            // 800×480 to 1600×960 doubles both axes: (10, 20, 100, 50) becomes (20, 40, 200, 100).
            Assert.Equal(new Rectangle(20, 40, 200, 100), new Rectangle(d.X, d.Y, d.W, d.H));
            Assert.Equal(new Size(1600, 960), Info.MonitorSize);
            // The new size is stored both in static Info and in the project's Pixel.
            Assert.Equal(new Size(1600, 960), TestUtil.Get<GdiExe>(form, "gdi").Pages.Pixel);
        }

        [Fact]
        public void Options_Rotate270_IsStoredWithTheProject()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            Menu<OptionForm>(form, "optionsToolStripMenuItem_Click", f =>
            {
                // Combo index 3 is the choice the assertions expect to set Rotate270, and
                // GetRotateNum then reports 3.
                TestUtil.Get<ComboBox>(f, "cbRotate").SelectedIndex = 3;
                TestUtil.Get<NumericUpDown>(f, "nudWidth").Value = 1024;
                TestUtil.Get<NumericUpDown>(f, "nudHeight").Value = 600;
                TestUtil.Call(f, "btnOK_Click", null, EventArgs.Empty);
            });
            Assert.True(gdi.Pages.settings.Rotate270);
            Assert.False(gdi.Pages.settings.Rotate90 || gdi.Pages.Rotate);
            Assert.Equal(3, CompileImage.GetRotateNum());
            Assert.Equal(new Size(1024, 600), gdi.Pages.Pixel);
        }

        [Fact]
        public void SoundList_AddGivesBytesAndNewIndex_RemovedSoundClearsItem()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            // A seven-byte array that each sound file is written with.
            byte[] wav = [82, 73, 70, 70, 1, 2, 3];
            Menu<CustomList>(form, "soundToolStripMenuItem_Click", f =>
            {
                // AddFile is called with a path directly, bypassing a file dialog.
                TestUtil.Call(f, "AddFile", Write("a.wav", wav));
                TestUtil.Call(f, "AddFile", Write("b.wav", wav));
            });
            var sounds = gdi.Pages.cdSound;
            Assert.Equal(wav, sounds[0].data);
            // Indexes are handed out from 1 in the order the files are added.
            Assert.Equal(new[] { 1, 2 }, sounds.Select(x => x.index));
            // The project's sound list and static Pages.Sounds must be the same object.
            Assert.Same(sounds, Pages.Sounds);

            ImgData a = Item(gdi), b = Item(gdi);
            // Each item is given one of the two sound indexes.
            a.S = 1; b.S = 2;
            Menu<CustomList>(form, "soundToolStripMenuItem_Click", f =>
            {
                var dgv = TestUtil.Get<DataGridView>(f, "dgvList");
                dgv.CurrentCell = dgv[0, 0];
                // Removes the sound in the first row, which has index 1.
                TestUtil.Call(f, "btnRemove_Click", null, EventArgs.Empty);
                TestUtil.Call(f, "AddFile", Write("c.wav", wav));
            });
            // The file added after the removal gets index 3 rather than reusing the freed 1.
            Assert.Equal(new[] { 2, 3 }, gdi.Pages.cdSound.Select(x => x.index));
            // The item that held the removed index drops to 0, and the other keeps 2.
            Assert.Equal((0, 2), (a.S, b.S));
        }

        [Fact]
        public void ImageList_Img1_DrawsFirstListedImage()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            Menu<ImageView>(form, "imageToolStripMenuItem_Click", f =>
            {
                TestUtil.Call(f, "AddFile", Png("red.png", Color.Red));
                TestUtil.Call(f, "AddFile", Png("blue.png", Color.Blue));
            });
            var d = Item(gdi);
            // img{1} should pick the first listed image, the red one.
            d.Script = "img{1}";
            using var bmp = new Bitmap(100, 50);
            using (var g = Graphics.FromImage(bmp)) gdi.execDraw(g, d, new Rectangle(0, 0, 100, 50), true);
            // The centre pixel of the 100 by 50 target shows the drawn image's colour.
            Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(50, 25).ToArgb());
        }
    }
}
