/*
 * Tests project and page files through the main window's own save, open and insert handlers and
 * through the PageData and Pages save and load calls. Each test writes to a temporary file with a
 * unique name and deletes it in finally. The round-trip test saves from one window and opens the
 * file in a second, fresh window, so what it reads back comes from the file and not from memory.
 * isChange is checked where it must be false (new, just loaded, only selected) and where it must
 * turn true (item added, item moved).
 */
using System.Drawing.Drawing2D;

namespace Tomate.Tests
{
    /// <summary>Projects and pages as the main window saves, opens and inserts them.</summary>
    public class DataTests
    {
        /// <summary>
        /// The GUID keeps test files apart; ext chooses the project or page extension.
        /// </summary>
        static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "hAdata" + Guid.NewGuid().ToString("N") + ext);

        /// <summary>Closes the program's message boxes (trial notices) as soon as they show.</summary>
        static System.Windows.Forms.Timer CloseMessageBoxes()
        {
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // Copied with ToList because closing a form changes Application.OpenForms while it
                // is being walked.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm") f.Close();
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// Line style Dash and width 3 are not the defaults, so the round trip below shows they
        /// were saved.
        /// </summary>
        static ImgData Box(int x, int y) =>
            new(1, ImgData.ItemType.FBX, new Point(x, y), new Size(60, 40), DashStyle.Dash, 3, Color.Red, Color.Blue, true, true) { ID = "BOX1" };

        [Fact]
        public void NewProjectHasOnePageHoldingOnlyItsStartItem()
        {
            using var form = new mainForm();
            // After this the project has one page whose only item is of type INI, and nothing
            // counts as changed yet.
            TestUtil.Call(form, "newToolStripMenuItem_Click", null, null);
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            Assert.Equal(1, TestUtil.Get<TabControl>(form, "tcp").TabCount);
            var item = Assert.Single(Assert.Single(gdi.Pages.Page).imgList);
            Assert.Equal(ImgData.ItemType.INI, item.type);
            Assert.False(gdi.isChange());
            gdi.curPage.imgList.Add(Box(10, 10));
            Assert.True(gdi.isChange());
        }

        [Fact]
        public void SavedProjectOpensTheSameAndReportsChangesOnlyAfterAMove()
        {
            string path = TempFile(".tomate"), first;
            try
            {
                using (var form = new mainForm())
                {
                    var gdi = TestUtil.Get<GdiExe>(form, "gdi");
                    var page = gdi.curPage;
                    first = page.Name;
                    page.imgList.Add(Box(10, 20));
                    // A text item, a line item and an image item join the box, so each kind is
                    // written and read back.
                    page.imgList.Add(new ImgData(2, new Point(5, 6), new Size(100, 30), "hello", new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold), Color.Green, Color.Red, Color.Blue) { ID = "STR2" });
                    page.imgList.Add(new ImgData(3, ImgData.ItemType.LIN, new Point(100, 10), new Size(10, 50), DashStyle.Solid, 2, Color.Red, Color.Blue, true, false) { ID = "LIN3" });
                    using (var bmp = new Bitmap(8, 6))
                    {
                        // One magenta pixel on an otherwise empty bitmap shows that the pixels
                        // themselves survive the round trip.
                        bmp.SetPixel(2, 3, Color.Magenta);
                        page.imgList.Add(new ImgData(4, bmp, new Point(200, 200)) { ID = "IMG4" });
                    }
                    page.Bcolor = Color.Yellow;
                    gdi.Pages.Page.Add(new PageData(1, "second"));
                    TestUtil.Get<RichTextBox>(form, "rtbVariable").Text = "a=1\nb=two";
                    // Setting Path lets ExecSave write without asking for a file name.
                    gdi.Pages.Path = path;
                    Assert.Equal(DialogResult.OK, TestUtil.Call(form, "ExecSave", false));
                }
                using (var form = new mainForm())
                {
                    // Shown, so that selecting a tab switches the page as it does for the user.
                    form.Show();
                    // The second window starts empty, so everything asserted below came from the
                    // file.
                    Assert.True((bool)TestUtil.Call(form, "ExecLoad", path));
                    var gdi = TestUtil.Get<GdiExe>(form, "gdi");
                    Assert.Equal(new[] { first, "second" }, gdi.Pages.Page.Select(p => p.Name));
                    Assert.Equal(2, TestUtil.Get<TabControl>(form, "tcp").TabCount);
                    var items = gdi.Pages.Page[0].imgList;
                    // ON_DISP is the item every new page starts with; the added items follow in
                    // the order they were added.
                    Assert.Equal(new[] { "ON_DISP", "BOX1", "STR2", "LIN3", "IMG4" }, items.Select(d => d.ID));
                    // Colours are compared as ARGB because Color equality also compares whether a
                    // colour is a named one.
                    Assert.Equal(Color.Yellow.ToArgb(), gdi.Pages.Page[0].Bcolor.ToArgb());
                    var box = items[1];
                    Assert.Equal((10, 20, 60, 40, 3f, DashStyle.Dash), (box.X, box.Y, box.W, box.H, box.linewidth, box.lineStyle));
                    Assert.Equal((Color.Red.ToArgb(), Color.Blue.ToArgb()), (box.Lcolor.ToArgb(), box.Pcolor.ToArgb()));
                    Assert.Equal(("hello", 14f, FontStyle.Bold, Color.Green.ToArgb()), (items[2].text, items[2].font.Size, items[2].font.Style, items[2].Fcolor.ToArgb()));
                    Assert.Equal((100, 10, 10, 50), (items[3].X, items[3].Y, items[3].W, items[3].H));
                    // The image was given (200, 200) and comes back at (196, 197), which is 200
                    // less half of its width 8 and half of its height 6.
                    Assert.Equal((196, 197, 8, 6), (items[4].X, items[4].Y, items[4].W, items[4].H));
                    Assert.Equal(Color.Magenta.ToArgb(), items[4].bitmap.GetPixel(2, 3).ToArgb());
                    Assert.Equal("a=1\nb=two", TestUtil.Get<RichTextBox>(form, "rtbVariable").Text);
                    // The opened file becomes the first entry of the recent files menu.
                    Assert.Equal(path, TestUtil.Get<ToolStripMenuItem>(form, "recentStripMenuItem").DropDownItems[0].Text);

                    Assert.False(gdi.isChange());
                    box.selected = true;
                    // Selecting an item alone does not count as a change; moving it by 5 pixels
                    // does.
                    Assert.False(gdi.isChange());
                    gdi.MoveSelectObject(5, 0);
                    Assert.True(gdi.isChange());
                }
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void SaveAsThatCannotWriteKeepsTheChangesUnsaved()
        {
            using var form = new mainForm();
            TestUtil.Get<GdiExe>(form, "gdi").curPage.imgList.Add(Box(10, 10));
            object result = null;
            // A name longer than the file system takes: the dialog accepts it and the write fails.
            TestUtil.Answering("MessageBoxForm", m => m.DialogResult = DialogResult.Yes, () =>
                TestUtil.Answering("DialogForm", m =>
                {
                    var d = TestUtil.Get<FileDialog>(m, "owner");
                    // Types the path into the dialog's file name box and presses its save button
                    // through non-public members of FileDialog, as a user would.
                    var bf = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", bf).GetValue(d)).Text = Path.Combine(Path.GetTempPath(), new string('p', 300) + ".tomate");
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", bf).Invoke(d, [null, EventArgs.Empty]);
                }, () => result = TestUtil.Call(form, "SaveChanges")));
            // With the question answered Yes and the write failing, SaveChanges returns Cancel and
            // the status is not set to project_save.
            Assert.Equal(DialogResult.Cancel, result);
            Assert.NotEqual("project_save", TestUtil.Get<object>(form, "info").ToString());
        }

        [Fact]
        public void UnreadableFilesGiveANewProjectOrNoPage()
        {
            string path = TempFile(".tomate");
            // Plain text, neither a project nor a page.
            File.WriteAllText(path, "not a project");
            try
            {
                using var form = new mainForm();
                var gdi = TestUtil.Get<GdiExe>(form, "gdi");
                gdi.curPage.imgList.Add(Box(10, 10));
                // Loading the bad file leaves a new project in place of the edited one: no path,
                // one page, one item, and the box added above is gone.
                TestUtil.Call(form, "ExecLoad", path);
                gdi = TestUtil.Get<GdiExe>(form, "gdi");
                Assert.Null(gdi.Pages.Path);
                Assert.Single(Assert.Single(gdi.Pages.Page).imgList);
                // PageData.Load gives null instead of a page for the same bad file.
                Assert.Null(PageData.Load(path));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void SavedPageIsInsertedUnderANameNotInUse()
        {
            string path = TempFile(".tpage");
            try
            {
                using var form = new mainForm();
                var gdi = TestUtil.Get<GdiExe>(form, "gdi");
                gdi.curPage.imgList.Add(Box(10, 10));
                // The page now holds its start item and BOX1, so the insert must bring both.
                PageData.Save(path, gdi.curPage);
                TestUtil.Call(form, "insertPage", path);
                Assert.Equal(2, TestUtil.Get<TabControl>(form, "tcp").TabCount);
                var (first, inserted) = (gdi.Pages.Page[0], gdi.Pages.Page[1]);
                // The inserted page gets its own name and index, so it does not clash with the
                // page it was saved from.
                Assert.NotEqual(first.Name, inserted.Name);
                Assert.NotEqual(first.Index, inserted.Index);
                Assert.Equal(first.imgList.Select(d => (d.ID, d.X, d.Y)), inserted.imgList.Select(d => (d.ID, d.X, d.Y)));
                // Same IDs and positions, but separate objects, so editing one page does not
                // change the other.
                Assert.NotSame(first.imgList[1], inserted.imgList[1]);
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void TrialOpenGivesNoTabToPagesPastTheLimit()
        {
            // Precondition: this build runs as a trial, the mode in which the page limit applies.
            Assert.True(Info.Trial);
            string path = TempFile(".tomate");
            var pages = new Pages();
            pages.Page.Add(new PageData(1, "_PAD_"));
            // Besides the keypad page, pages p2 to p(MaxPageInDemo + 1) are saved, with indexes 2
            // upward.
            for (int i = 2; i <= Info.MaxPageInDemo + 1; i++) pages.Page.Add(new PageData(i, "p" + i));
            pages.Save(path);
            try
            {
                using var form = new mainForm();
                // The notices shown while opening are closed by the timer, which the using
                // disposes when the test ends.
                using var closer = CloseMessageBoxes();
                TestUtil.Call(form, "ExecLoad", path);
                // The keypad page does not count, so the last regular page is the one left out.
                Assert.Equal(Info.MaxPageInDemo + 1, TestUtil.Get<TabControl>(form, "tcp").TabCount);
            }
            finally { File.Delete(path); }
        }
    }
}
