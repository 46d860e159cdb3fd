/*
 * Tests the main window end to end: start-up, the splash, saved splitter positions, drawing with
 * the tools, fonts from added folders, keys and undo, the paint and line check boxes, and the
 * grid's ID check. It also covers page tabs and the trial menus. A shown window is driven through
 * its handlers and the canvas's mouse methods by name, and results are read from the gdi page
 * list, the grid and the controls. Tests touching files the program reads at start (MSG.tpage, the
 * ini file, the font path list) delete or write them around the window's lifetime.
 */
namespace Tomate.Tests
{
    /// <summary>The main window: start-up, drawing, keys, the item grid and pages, through its own handlers.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// Shorthand for reading a named member of the window.
        /// </summary>
        static T F<T>(mainForm f, string name) => TestUtil.Get<T>(f, name);

        static mainForm Open()
        {
            var f = new mainForm();
            // Shown, so tabs, canvas and selection act as they do for a user.
            f.Show();
            return f;
        }

        // A drag with the box tool (or another) on the canvas from (x, 20) to (x + 100, 90).
        static ImgData DrawBox(mainForm f, string button = "btnToolBox", int x = 20)
        {
            TestUtil.Call(f, "BtnTool_Click", F<Button>(f, button), EventArgs.Empty);
            var pb = F<CanvasTabPage>(f, "tab").pb;
            TestUtil.Call(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 20, 0));
            TestUtil.Call(pb, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 100, 90, 0));
            TestUtil.Call(pb, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 100, 90, 0));
            // The drawn box is the last item of the current page.
            return F<GdiExe>(f, "gdi").curPage.imgList.Last();
        }

        [Fact]
        public void StartOpensOnePageWithItsCanvasAndWritesTheDefaultPages()
        {
            // Removed first, so the check below shows that start-up writes it again.
            File.Delete(Info.AppFolder + "MSG.tpage");
            using var f = new mainForm();
            var tcp = F<TabControl>(f, "tcp");
            var tab = Assert.IsType<CanvasTabPage>(Assert.Single(tcp.TabPages.Cast<TabPage>()));
            // The tab control sits in pnlTab, and the tab's canvas sits in its picture panel.
            Assert.Same(F<Panel>(f, "pnlTab"), tcp.Parent);
            Assert.Contains(tab.pb, tab.pictPanel.Controls.Cast<Control>());
            Assert.Single(F<GdiExe>(f, "gdi").Pages.Page);
            Assert.Equal("100%", F<ComboBox>(f, "cbScale").Text);
            Assert.NotNull(PageData.Load(Info.AppFolder + "MSG.tpage"));
            // Start-up also creates the temporary folder.
            Assert.True(Directory.Exists(Info.TempFolder));
        }

        [Fact]
        public void SplashIsOnTheScreenWhenShowSplashReturns()
        {
            using var owner = new Form();
            // Checked from a screen capture, so the splash must already be painted when ShowSplash
            // returns; the top middle pixel is the tomato colour.
            SplashForm.ShowSplash(owner);
            var sf = Application.OpenForms.OfType<SplashForm>().Single();
            using var shot = new Bitmap(sf.Width, sf.Height);
            using (var g = Graphics.FromImage(shot)) g.CopyFromScreen(sf.Location, Point.Empty, sf.Size);
            sf.Close();
            Assert.Equal(Color.Tomato.ToArgb(), shot.GetPixel(sf.Width / 2, 5).ToArgb());
        }

        [Fact]
        public void SplittersComeBackWhereTheyWereLeft()
        {
            // The four split containers whose positions are saved and restored.
            int[] Distances(mainForm f) => new[] { "spMain", "spPict", "spProp", "spTools" }.Select(n => F<SplitContainer>(f, n).SplitterDistance).ToArray();
            int[] left;
            try
            {
                using (var f = Open())
                {
                    // Distances other than the defaults, so falling back to the defaults would not
                    // match.
                    F<SplitContainer>(f, "spProp").SplitterDistance = 1000;
                    F<SplitContainer>(f, "spMain").SplitterDistance = 600;
                    // Read back after setting, because a split container can adjust a requested
                    // distance.
                    left = Distances(f);
                    F<FormSet>(f, "formSet").Save();
                }
                // Opened twice: a layout that was restored and saved again must still come back
                // the same.
                for (int run = 0; run < 2; run++)
                {
                    using var f = Open();
                    Assert.Equal(left, Distances(f));
                    F<FormSet>(f, "formSet").Save();
                }
            }
            finally { File.Delete(Info.IniFile); }
        }

        [Fact]
        public void BoxToolAddsABoxAndItsGridRow()
        {
            using var f = Open();
            var g = F<DataGridView>(f, "dataGridView1");
            int rows = g.RowCount;
            var box = DrawBox(f);
            Assert.Equal(ImgData.ItemType.BOX, box.type);
            // From (20, 20) to (120, 90) gives width 100 and height 70.
            Assert.Equal(new Rectangle(20, 20, 100, 70), new Rectangle(box.X, box.Y, box.W, box.H));
            Assert.Equal(rows + 1, g.RowCount);
            // Row 0 shows the newest item.
            Assert.Equal(box.ID, g[1, 0].Value);

            // Dragged up and to the left, the box lies between the same two corners.
            var pb = F<CanvasTabPage>(f, "tab").pb;
            TestUtil.Call(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 320, 90, 0));
            TestUtil.Call(pb, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 220, 20, 0));
            TestUtil.Call(pb, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 220, 20, 0));
            var back = F<GdiExe>(f, "gdi").curPage.imgList.Last();
            // Dragged from (320, 90) to (220, 20), the corners are sorted: left 220, top 20, the
            // same 100 x 70.
            Assert.Equal(new Rectangle(220, 20, 100, 70), new Rectangle(back.X, back.Y, back.W, back.H));
        }

        [Fact]
        public void AddedFontFolderIsScannedAtStart_ATextInItsFontShowsThatFont()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hFfont" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // A font file from the system font folder goes into a new folder, which is listed in
            // FontPathList before the window starts.
            File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSerif.ttf", Path.Combine(dir, "serif.ttf"));
            File.WriteAllLines(Info.FontPathList, new[] { dir });
            try
            {
                using var f = Open();
                // The last font read from the added folder; its index must be at least
                // RegisteredIndex.
                int idx = Fonts.FontList.FindLastIndex(x => x.path.StartsWith(dir));
                Assert.True(idx >= Fonts.RegisteredIndex);
                var gdi = F<GdiExe>(f, "gdi");
                // A text item set to that font by its index in the list.
                gdi.curPage.imgList.Add(new ImgData(90, new Point(10, 10), new Size(100, 40), "abc", new Font(Fonts.FontList[idx].name, 20), Color.Black, Color.Black, Color.White) { findex = idx, ID = "T90" });
                TestUtil.Call(f, "BtnTool_Click", F<Button>(f, "btnToolSelect"), EventArgs.Empty);
                var pb = F<CanvasTabPage>(f, "tab").pb;
                // A click at (50, 30) falls inside the item's rectangle, (10, 10) to (110, 50),
                // and selects it.
                TestUtil.Call(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 30, 0));
                TestUtil.Call(pb, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 50, 30, 0));
                TestUtil.Call(pb, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 50, 30, 0));
                // The font button starts with the font's name and the separator, and the text box
                // takes the font too.
                Assert.StartsWith(Fonts.FontList[idx].name + Info.FontSep, F<Button>(f, "btnFont").Text);
                Assert.Equal(Fonts.FontList[idx].name, F<TextBox>(f, "tbText").Font.Name);
            }
            finally
            {
                File.Delete(Info.FontPathList);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ExportAfterFileNewLeavesTheCanvasAt100Percent()
        {
            using var f = Open();
            TestUtil.Call(f, "newToolStripMenuItem_Click", null, null);
            // The export's message box is answered OK.
            TestUtil.Answering("MessageBoxForm", m => m.DialogResult = DialogResult.OK,
                () => TestUtil.Call(f, "saveItemToolStripMenuItem_Click", null, EventArgs.Empty));
            Assert.Equal("100%", F<ComboBox>(f, "cbScale").Text);
            // A 100-pixel drag still gives a width of 100, so the canvas was not left scaled.
            Assert.Equal(100, DrawBox(f).W);
        }

        [Fact]
        public void ArrowKeysMoveAndShiftArrowsResizeTheSelection_UndoPutsItBack()
        {
            using var f = Open();
            var box = DrawBox(f);
            F<TabControl>(f, "tcp").Focus();
            TestUtil.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Right));
            TestUtil.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Down));
            // Each arrow moves one pixel: (20, 20) becomes (21, 21).
            Assert.Equal(new Point(21, 21), box.locate);
            TestUtil.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Right | Keys.Shift));
            // Shift with Right grows the box by one pixel on each side: X goes from 21 to 20 and W
            // from 100 to 102, with Y unchanged.
            Assert.Equal(new Rectangle(20, 21, 102, 70), new Rectangle(box.X, box.Y, box.W, box.H));

            TestUtil.Call(f, "undoToolStripMenuItem_Click", null, null);
            // Two undos take back the resize and the Down move, leaving the state after the single
            // Right move: (21, 20, 100, 70).
            TestUtil.Call(f, "undoToolStripMenuItem_Click", null, null);
            // Read again from the list rather than through box.
            var back = F<GdiExe>(f, "gdi").curPage.imgList.Last();
            Assert.Equal(new Rectangle(21, 20, 100, 70), new Rectangle(back.X, back.Y, back.W, back.H));
        }

        [Fact]
        public void RubberBandDrawnWhileTheTimerTicksSelectsAFilledAndAnEmptyBox_PaintShowsMixed()
        {
            using var f = Open();
            var boxes = new[] { DrawBox(f), DrawBox(f, "btnToolFillBox", 200) };
            TestUtil.Call(f, "BtnTool_Click", F<Button>(f, "btnToolSelect"), EventArgs.Empty);
            var pb = F<CanvasTabPage>(f, "tab").pb;
            void Mouse(string ev, MouseButtons b, int x)
            {
                TestUtil.Set(f, "ms100", 1);   // a timer tick before each event
                // y is x / 3, so the band runs from (10, 3) to (330, 110) and encloses both boxes,
                // at (20, 20)-(120, 90) and (200, 20)-(300, 90).
                TestUtil.Call(pb, ev, new MouseEventArgs(b, 1, x, x / 3, 0));
            }
            Mouse("OnMouseMove", MouseButtons.None, 10);
            Mouse("OnMouseDown", MouseButtons.Left, 10);
            for (int x = 30; x <= 330; x += 20) Mouse("OnMouseMove", MouseButtons.Left, x);
            Mouse("OnMouseUp", MouseButtons.Left, 330);
            Assert.True(boxes[0].selected && boxes[1].selected);
            // One box is filled and one is not, so the paint check box shows mixed.
            Assert.Equal(CheckState.Indeterminate, F<CheckBox>(f, "chkPaint").CheckState);
        }

        [Fact]
        public void PaintBoxClickFillsTheSelectedBoxAndASecondClearsIt()
        {
            using var f = Open();
            var box = DrawBox(f);
            var chk = F<CheckBox>(f, "chkPaint");
            TestUtil.Call(chk, "OnClick", EventArgs.Empty);
            // One click fills the selected box and the next clears it; the box follows the check
            // box.
            Assert.True(chk.Checked && box.paint);
            TestUtil.Call(chk, "OnClick", EventArgs.Empty);
            Assert.False(chk.Checked || box.paint);
        }

        [Fact]
        public void PaintAndLineClickedOnAMixedSelectionSetEveryItem()
        {
            using var f = Open();
            var boxes = new[] { DrawBox(f), DrawBox(f, "btnToolFillBox", 200) };
            // The first box's line is turned off, so the line setting differs between the two
            // boxes, as paint does.
            boxes[0].drawline = false;
            // The first box is picked at (20, 50) on its left edge; after this both check boxes
            // must show mixed, so both boxes count as selected.
            F<GdiExe>(f, "gdi").Select(new Point(20, 50), true);
            var (paint, line) = (F<CheckBox>(f, "chkPaint"), F<CheckBox>(f, "chkLine"));
            foreach (var chk in new[] { paint, line })
            {
                Assert.Equal(CheckState.Indeterminate, chk.CheckState);
                TestUtil.Call(chk, "OnClick", EventArgs.Empty);
            }
            // One click on a mixed check box sets every selected item to the check box's new
            // state.
            Assert.All(boxes, b => Assert.Equal((paint.Checked, line.Checked), (b.paint, b.drawline)));
        }

        [Fact]
        public void DuplicateIdTypedInTheGridIsRefusedAndTheOldIdComesBack()
        {
            using var f = Open();
            var box = DrawBox(f);
            string id = box.ID;
            var g = F<DataGridView>(f, "dataGridView1");
            g.CurrentCell = g[1, 0];
            g.BeginEdit(true);
            // ON_DISP is the ID of the page's start item, so it is already taken.
            g.EditingControl.Text = "ON_DISP";
            g.EndEdit();
            Assert.Equal(id, box.ID);
            Assert.Equal(id, g[1, 0].Value);
            // The row shows the AlreadyUse resource text as its error.
            Assert.Equal(Properties.Resources.AlreadyUse, g.Rows[0].ErrorText);
        }

        static void TabMenu(mainForm f, string item) => TestUtil.Call(f, "ContextMenuStripTab_ItemClicked", F<ContextMenuStrip>(f, "cmsTab"),
            new ToolStripItemClickedEventArgs(F<ToolStripItem>(f, item)));

        /// <summary>
        /// The remove question is answered OK.
        /// </summary>
        static void RemoveSelectedPage(mainForm f) =>
            TestUtil.Answering("MessageBoxForm", m => m.DialogResult = DialogResult.OK, () => TabMenu(f, "RemoveTab"));

        [Fact]
        public void CopyAddAndRemovePageChangeTabsAndPages()
        {
            using var f = Open();
            DrawBox(f);
            var tcp = F<TabControl>(f, "tcp");
            var pages = F<GdiExe>(f, "gdi").Pages.Page;

            TabMenu(f, "CopyTab");
            Assert.Equal(2, tcp.TabCount);
            // The copied page holds the start item and the box, as separate objects from the
            // original's.
            Assert.Equal(2, pages[1].imgList.Count);
            Assert.NotSame(pages[0].imgList[1], pages[1].imgList[1]);
            TabMenu(f, "AddTab");
            Assert.Equal(3, tcp.TabCount);
            // An added page holds only its start item.
            Assert.Single(pages[2].imgList);

            tcp.SelectedIndex = 1;
            // Removing index 1 takes out the copy, and the added page moves to index 1.
            RemoveSelectedPage(f);
            Assert.Equal(2, tcp.TabCount);
            Assert.Equal(2, pages.Count);
            Assert.Single(pages[1].imgList);
        }

        [Fact]
        public void CustomPageLoadedAfterARemovalShowsItsOwnPageUnderItsTab()
        {
            using var f = Open();
            var tcp = F<TabControl>(f, "tcp");
            var gdi = F<GdiExe>(f, "gdi");
            foreach (string h in new[] { "tenkeyLoadMenuItem_Click", "messageLoadMenuItem_Click", "selectLoadMenuItem_Click" })
                TestUtil.Call(f, h, null, null);
            tcp.SelectedIndex = 1;
            // Index 1 is the keypad page, the first one loaded.
            RemoveSelectedPage(f);
            // Loading the keypad again after its removal makes it the current page.
            TestUtil.Call(f, "tenkeyLoadMenuItem_Click", null, null);
            Assert.Equal("_PAD_", gdi.curPage.Name);
            for (int i = 0; i < tcp.TabCount; i++)
            {
                tcp.SelectedIndex = i;
                // Each tab, when selected, shows the page whose name is its text.
                Assert.Equal(tcp.TabPages[i].Text, gdi.curPage.Name);
            }
        }

        [Fact]
        public void PageAddedAfterARemovalAndARenameIsStoredUnderItsTabName()
        {
            using var f = Open();
            var tcp = F<TabControl>(f, "tcp");
            TabMenu(f, "AddTab");
            TabMenu(f, "AddTab");
            tcp.SelectedIndex = 1;
            RemoveSelectedPage(f);
            tcp.SelectedIndex = 1;
            // The rename form is filled with Page2 and confirmed.
            TestUtil.Answering("TabRename", m =>
            {
                TestUtil.Get<TextBox>(m, "textBox1").Text = "Page2";
                TestUtil.Call(m, "btnOK_Click", null, EventArgs.Empty);
            }, () => TabMenu(f, "RenameTab"));
            TabMenu(f, "AddTab");
            // The page added after the rename carries the same name as its tab.
            Assert.Equal(tcp.TabPages[2].Text, F<GdiExe>(f, "gdi").Pages.Page[2].Name);
        }

        [Fact]
        public void TrialOffersNoUpgradeAndProductCodeStillAsksForACode()
        {
            using var f = Open();
            var upgrade = F<ToolStripMenuItem>(f, "upgradeToolStripMenuItem");
            // A trial has upgrade disabled, and clicking it leaves the program a trial and not
            // activated.
            Assert.False(upgrade.Enabled);
            upgrade.PerformClick();
            Assert.True(Info.Trial && !Info.Activate);
            bool asks = false;
            TestUtil.Answering("ProductCode", m =>
            {
                // The code box is editable, so the form asks for a code.
                asks = !TestUtil.Get<TextBox>(m, "textBox4").ReadOnly;
                m.Close();
            }, () => F<ToolStripMenuItem>(f, "productToolStripMenuItem").PerformClick());
            Assert.True(asks);
        }
    }
}
