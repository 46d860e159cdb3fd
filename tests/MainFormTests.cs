/*
 * Drives the main window through its private handlers, using TestUtil reflection instead of real
 * input, and checks the form's fields afterwards. Open builds and shows a form. DrawBox clicks the
 * box tool and replays a mouse drag on the canvas tab's pb control. It then returns the last item
 * of gdi's current page, which later tests move, edit, copy or undo. The tests cover start-up
 * layout and the default page file, a new box and its grid row, arrow-key moves with undo, refusal
 * of a duplicate ID, and the tab menu's copy, add and remove.
 */
namespace Tomate.Tests
{
    /// <summary>The main window: start-up, drawing, keys, the item grid and pages, through its own handlers.</summary>
    public class MainFormTests
    {
        /// <summary>
        /// Reads a private field of the form by name and casts it to T; with a wrong name GetField
        /// returns null and the read throws NullReferenceException.
        /// </summary>
        static T F<T>(mainForm f, string name) => TestUtil.Get<T>(f, name);

        static mainForm Open()
        {
            var f = new mainForm();
            // Showing the form creates its window handles, which the focus call and the in-place
            // grid edit in the tests need.
            f.Show();
            return f;
        }

        // A drag with the box tool on the canvas from (20, 20) to (120, 90).
        static ImgData DrawBox(mainForm f)
        {
            // Invokes the tool buttons' shared click handler with button3 as sender, selecting the
            // tool before the drag.
            TestUtil.Call(f, "Btn_Click", F<Button>(f, "button3"), EventArgs.Empty);
            var pb = F<CanvasTabPage>(f, "tab").pb;
            // Down at (20, 20) and up at (120, 90) give a 100 by 70 box whose corner is the press
            // point.
            TestUtil.Call(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
            TestUtil.Call(pb, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 90, 0));
            TestUtil.Call(pb, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 120, 90, 0));
            // The new box is taken to be the last item in the current page's list.
            return F<GdiExe>(f, "gdi").curPage.imgList.Last();
        }

        [Fact]
        public void StartOpensOnePageWithItsCanvasAndWritesTheDefaultPages()
        {
            // The page file is deleted first, so the assertion that it loads proves the
            // constructor wrote it again.
            Directory.CreateDirectory(Info.AppFolder);
            File.Delete(Info.AppFolder + "MSG.tpage");
            // The form is only constructed, not shown, so every check here concerns what the
            // constructor sets up.
            using var f = new mainForm();
            var tcp = F<TabControl>(f, "tcp");
            var tab = Assert.IsType<CanvasTabPage>(Assert.Single(tcp.TabPages.Cast<TabPage>()));
            Assert.Same(F<Panel>(f, "pnlTab"), tcp.Parent);
            // The canvas picture box must sit inside the tab's pictPanel.
            Assert.Contains(tab.pb, tab.pictPanel.Controls.Cast<Control>());
            Assert.Single(F<GdiExe>(f, "gdi").Pages.Page);
            Assert.Equal("100%", F<ComboBox>(f, "cbScale").Text);
            Assert.NotNull(PageData.Load(Info.AppFolder + "MSG.tpage"));
            Assert.True(Directory.Exists(Info.TempFolder));
        }

        [Fact]
        public void BoxToolAddsABoxAndItsGridRow()
        {
            using var f = Open();
            var g = F<DataGridView>(f, "dataGridView1");
            int rows = g.RowCount;
            var box = DrawBox(f);
            Assert.Equal(ImgData.ItemType.BOX, box.type);
            // The drag from (20, 20) to (120, 90) gives W = 120 − 20 = 100 and H = 90 − 20 = 70.
            Assert.Equal(new Rectangle(20, 20, 100, 70), new Rectangle(box.X, box.Y, box.W, box.H));
            Assert.Equal(rows + 1, g.RowCount);
            // Column 1 of the first grid row must hold the new box's ID.
            Assert.Equal(box.ID, g[1, 0].Value);
        }

        [Fact]
        public void ArrowKeysMoveAndShiftArrowsResizeTheSelection_UndoPutsItBack()
        {
            using var f = Open();
            var box = DrawBox(f);
            // Focus goes to the tab control before the keys are replayed through the form's
            // KeyDown handler.
            F<TabControl>(f, "tcp").Focus();
            TestUtil.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Right));
            TestUtil.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Down));
            // Right and Down each move one pixel: (20, 20) becomes (21, 21).
            Assert.Equal(new Point(21, 21), box.locate);
            TestUtil.Call(f, "mainForm_KeyDown", f, new KeyEventArgs(Keys.Right | Keys.Shift));
            // Shift+Right grows the box by one pixel on each side: X 21 → 20 and W 100 → 102, so
            // the right edge goes from 121 to 122.
            Assert.Equal(new Rectangle(20, 21, 102, 70), new Rectangle(box.X, box.Y, box.W, box.H));

            // Two undos revert the resize and the Down move, leaving only the Right move: (21, 20,
            // 100, 70).
            TestUtil.Call(f, "undoToolStripMenuItem_Click", null, null);
            TestUtil.Call(f, "undoToolStripMenuItem_Click", null, null);
            // The item is read again from the page, so the check holds whether undo restores the
            // box in place or puts another object in the list.
            var back = F<GdiExe>(f, "gdi").curPage.imgList.Last();
            Assert.Equal(new Rectangle(21, 20, 100, 70), new Rectangle(back.X, back.Y, back.W, back.H));
        }

        [Fact]
        public void DuplicateIdTypedInTheGridIsRefusedAndTheOldIdComesBack()
        {
            using var f = Open();
            var box = DrawBox(f);
            string id = box.ID;
            var g = F<DataGridView>(f, "dataGridView1");
            // The edit runs through the grid's own editing control, so the grid's edit and
            // validation events fire as they do for a user.
            g.CurrentCell = g[1, 0];
            g.BeginEdit(true);
            g.EditingControl.Text = "ON_DISP";
            g.EndEdit();
            Assert.Equal(id, box.ID);
            Assert.Equal(id, g[1, 0].Value);
            // The row shows the AlreadyUse resource text as its error.
            Assert.Equal(Properties.Resources.AlreadyUse, g.Rows[0].ErrorText);
        }

        [Fact]
        public void CopyAddAndRemovePageChangeTabsAndPages()
        {
            using var f = Open();
            DrawBox(f);
            var tcp = F<TabControl>(f, "tcp");
            var pages = F<GdiExe>(f, "gdi").Pages.Page;
            // Sends the tab menu's ItemClicked handler the named menu item, as a click on it
            // would.
            void Menu(string item) => TestUtil.Call(f, "ContextMenuStripTab_ItemClicked", F<ContextMenuStrip>(f, "cmsTab"),
                new ToolStripItemClickedEventArgs(F<ToolStripItem>(f, item)));

            Menu("CopyTab");
            Assert.Equal(2, tcp.TabCount);
            // The copy holds both items of the first page, and its box is a separate object rather
            // than a shared reference.
            Assert.Equal(2, pages[1].imgList.Count);
            Assert.NotSame(pages[0].imgList[1], pages[1].imgList[1]);
            Menu("AddTab");
            Assert.Equal(3, tcp.TabCount);
            // A page added from the menu starts with a single item.
            Assert.Single(pages[2].imgList);

            // The removal asks first; the answer is OK.
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            // The tick runs on the UI thread while the confirmation's modal loop is pumping, and
            // answers OK on any open form of type MessageBoxForm.
            t.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == "MessageBoxForm").ToList())
                    m.DialogResult = DialogResult.OK;
            };
            t.Start();
            // Selecting the copied tab makes it the one the removal acts on.
            tcp.SelectedIndex = 1;
            Menu("RemoveTab");
            t.Stop();
            Assert.Equal(2, tcp.TabCount);
            Assert.Equal(2, pages.Count);
            // The page left at index 1 has a single item, so the removed page is the copy and the
            // added page moved down.
            Assert.Single(pages[1].imgList);
        }
    }
}
