/*
 * Tests editing on a shown main window by calling its handlers and its canvas's mouse and drag
 * methods by name, the way user input reaches them. Draw and Drop feed whole gestures (down, move,
 * up; enter, drop), so the handlers see the order of events they rely on. Most checks then read
 * the current page's item list. Every test opens its own window with using, so the window is
 * disposed even when an assertion fails.
 */
namespace Tomate.Tests
{
    /// <summary>Edit, z-order, zoom, text, custom pages, variables and drops, through the main window's own handlers.</summary>
    public class EditTests
    {
        /// <summary>
        /// Shorthand for reading a named member of the window through TestUtil.
        /// </summary>
        static T F<T>(mainForm f, string name) => TestUtil.Get<T>(f, name);
        /// <summary>
        /// The items of the page now shown, read again on each call because the shown page can
        /// change.
        /// </summary>
        static List<ImgData> Items(mainForm f) => F<GdiExe>(f, "gdi").curPage.imgList;

        static mainForm Open()
        {
            var f = new mainForm();
            // Shown, so the canvas and tabs act as they do for the user.
            f.Show();
            return f;
        }

        // A drag with a tool button on the canvas; the new item is selected.
        static ImgData Draw(mainForm f, string button, int x, int y)
        {
            // Picks the tool first; the drag then draws an item 100 x 60 from (x, y).
            TestUtil.Call(f, "BtnTool_Click", F<Button>(f, button), EventArgs.Empty);
            var pb = F<CanvasTabPage>(f, "tab").pb;
            TestUtil.Call(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            TestUtil.Call(pb, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 100, y + 60, 0));
            TestUtil.Call(pb, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 100, y + 60, 0));
            // New items go to the end of the list, so the last one is the one just drawn.
            return Items(f).Last();
        }

        static void Menu(mainForm f, string item) => TestUtil.Call(f, "CmsPictBox_ItemClicked", F<ContextMenuStrip>(f, "cmsPictBox"),
            new ToolStripItemClickedEventArgs(F<ToolStripItem>(f, item)));

        // Drags a file over the canvas and drops it, as the PictureBox's drag events do.
        static void Drop(mainForm f, string file)
        {
            var pb = F<CanvasTabPage>(f, "tab").pb;
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            // Copy and Link are both offered; the handlers choose the effect.
            var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Link, DragDropEffects.None);
            // DragEnter runs first with the same arguments, in the order the drag events fire.
            TestUtil.Call(f, "PictureBox_DragEnter", pb, e);
            TestUtil.Call(f, "pictureBox_DragDrop", pb, e);
        }

        // A 4 x 2 image, red at (0, 0).
        static string Png()
        {
            // Fixed name, overwritten on each call.
            string png = Path.Combine(Path.GetTempPath(), "edit-test.png");
            using var b = new Bitmap(4, 2);
            b.SetPixel(0, 0, Color.Red);
            b.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            return png;
        }

        [Fact]
        public void CopyPasteCutAndSelectAllDeleteChangeTheItems()
        {
            using var f = Open();
            var box = Draw(f, "btnToolBox", 20, 20);
            F<TabControl>(f, "tcp").Focus();
            int n = Items(f).Count;

            TestUtil.Call(f, "copyToolStripMenuItem_Click", null, null);
            TestUtil.Call(f, "pasteToolStripMenuItem_Click", null, null);
            // Paste adds one item with a new ID and the same size, and the selection moves to it.
            Assert.Equal(n + 1, Items(f).Count);
            var copy = Items(f).Last();
            Assert.NotEqual(box.ID, copy.ID);
            Assert.Equal(box.size, copy.size);
            Assert.True(copy.selected);

            // An image on the clipboard, so the check after the paste shows that the cut replaced
            // it with the box.
            Clipboard.SetImage(new Bitmap(4, 4));
            Menu(f, "cmsCut");
            Assert.Equal(n, Items(f).Count);
            // The message box shown during the paste is closed; the pasted item is the cut box,
            // not the clipboard image.
            TestUtil.Answering("MessageBoxForm", m => m.Close(), () => Menu(f, "cmsPaste"));
            Assert.Equal(n + 1, Items(f).Count);
            Assert.Equal(ImgData.ItemType.BOX, Items(f).Last().type);

            Menu(f, "cmsSelall");
            var g = F<DataGridView>(f, "dataGridView1");
            // After select all, Delete on the grid leaves only the INI item and one grid row.
            TestUtil.Call(f, "DataGridView1_KeyDown", g, new KeyEventArgs(Keys.Delete));
            Assert.Equal(ImgData.ItemType.INI, Assert.Single(Items(f)).type);
            Assert.Equal(1, g.RowCount);
        }

        [Fact]
        public void DroppedImageIsAddedAndTheMenuFlipsAndRotatesIt()
        {
            using var f = Open();
            Drop(f, Png());
            var img = Items(f).Last();
            Assert.Equal(ImgData.ItemType.IMG, img.type);
            Assert.True(img.selected);

            Menu(f, "cmsFlipX");
            // Flipped left to right, the red pixel at (0, 0) of the 4-wide image moves to (3, 0).
            Assert.Equal(Color.Red.ToArgb(), img.bitmap.GetPixel(3, 0).ToArgb());
            Menu(f, "cmsRotate90");
            // Turned 90 degrees clockwise, 4 x 2 becomes 2 x 4 and (3, 0) moves to (2 - 1 - 0, 3)
            // = (1, 3).
            Assert.Equal(new Size(2, 4), img.size);
            Assert.Equal(Color.Red.ToArgb(), img.bitmap.GetPixel(1, 3).ToArgb());
        }

        [Fact]
        public void OrderButtonsMenuAndAlignActOnTheSelection()
        {
            using var f = Open();
            var a = Draw(f, "btnToolBox", 20, 20);
            var b = Draw(f, "btnToolBox", 200, 20);
            // Only b, drawn last, is selected, so moving down puts it below a in the list.
            TestUtil.Call(f, "ButtonDown_Click", null, null);
            Assert.True(Items(f).IndexOf(b) < Items(f).IndexOf(a));
            // Move to top puts b at the end of the list, the item drawn last.
            Menu(f, "cmsMoveTop");
            Assert.Same(b, Items(f).Last());

            TestUtil.Call(f, "BtnAlign_Click", F<Button>(f, "btnRight"), EventArgs.Empty);
            TestUtil.Call(f, "BtnAlign_Click", F<Button>(f, "btnBottom"), EventArgs.Empty);
            Assert.Equal(ImgData.Align.RIGHT, b.align);
            Assert.Equal(ImgData.AlignV.BOTTOM, b.alignV);
            // a was not selected, so the align buttons leave it as it was.
            Assert.NotEqual(ImgData.Align.RIGHT, a.align);
        }

        [Fact]
        public void ScaleChoiceResizesTheCanvas()
        {
            using var f = Open();
            var pb = F<CanvasTabPage>(f, "tab").pb;
            var cb = F<ComboBox>(f, "cbScale");
            pb.Refresh();
            // At 100% the canvas is as wide as the screen.
            Assert.Equal(Info.MonitorSize.Width, pb.Width);
            cb.SelectedIndex = 7;   // 200%
            pb.Refresh();
            Assert.Equal(new Size(Info.MonitorSize.Width * 2, Info.MonitorSize.Height * 2), pb.Size);
        }

        [Fact]
        public void WriteButtonPutsTheTextBoxIntoTheSelectedTextItem()
        {
            using var f = Open();
            var t = Draw(f, "btnToolText", 20, 20);
            Assert.Equal(ImgData.ItemType.STR, t.type);
            F<TextBox>(f, "tbText").Text = "Hello";
            // The text box content goes into the selected item, here the text item just drawn.
            TestUtil.Call(f, "BtnTextWr_Click", null, null);
            Assert.Equal("Hello", t.text);
        }

        [Fact]
        public void KeypadLoadsOnceAndAPageFileDropAddsAPage()
        {
            using var f = Open();
            var tcp = F<TabControl>(f, "tcp");
            var pages = F<GdiExe>(f, "gdi").Pages.Page;
            TestUtil.Call(f, "tenkeyLoadMenuItem_Click", null, null);
            // The second load adds no second keypad page, so there are still two tabs.
            TestUtil.Call(f, "tenkeyLoadMenuItem_Click", null, null);
            Assert.Equal(2, tcp.TabCount);
            Assert.Equal("_PAD_", pages[1].Name);
            // The keypad page holds as many items as the PAD.tpage file it comes from.
            Assert.Equal(PageData.Load(Info.AppFolder + "PAD.tpage").imgList.Count, pages[1].imgList.Count);
            Assert.Equal(1, tcp.SelectedIndex);

            string file = Path.Combine(Path.GetTempPath(), "edit-test.tpage");
            File.Copy(Info.AppFolder + "MSG.tpage", file, true);
            // A page file dropped on the canvas becomes a new page, which is then selected.
            Drop(f, file);
            Assert.Equal(3, tcp.TabCount);
            Assert.Equal(PageData.Load(file).imgList.Count, pages[2].imgList.Count);
            // The copy of MSG.tpage, dropped as a page file, does not take the _MSG_ name.
            Assert.NotEqual("_MSG_", pages[2].Name);
            Assert.Equal(2, tcp.SelectedIndex);
        }

        [Fact]
        public void TypedVariablesAreKeptAndFindHighlightsTheWord()
        {
            using var f = Open();
            var rtb = F<RichTextBox>(f, "rtbVariable");
            rtb.Text = "count = 1\nmax = 9\n";
            // Typing in the box keeps Pages.VarText equal to the text.
            Assert.Equal(rtb.Text, F<GdiExe>(f, "gdi").Pages.VarText);

            F<TextBox>(f, "tbFind").Text = "max";
            // Enter in the find box marks the match; "max" starts at 10 because "count = 1\n" is
            // 10 characters long.
            TestUtil.Call(f, "TbFind_KeyDown", null, new KeyEventArgs(Keys.Enter));
            rtb.Select(10, 3);
            // The match shows in white, while the unmatched "cou" at the start stays black.
            Assert.Equal(Color.White.ToArgb(), rtb.SelectionColor.ToArgb());
            rtb.Select(0, 3);
            Assert.Equal(Color.Black.ToArgb(), rtb.SelectionColor.ToArgb());

            rtb.Text = "abc:\n";
            // AddText appends the name with a colon on its own line, and RemoveText takes that
            // line out again.
            TestUtil.Call(f, "AddText", "b");
            Assert.Equal("abc:\nb:\n", rtb.Text);
            TestUtil.Call(f, "RemoveText", "b");
            Assert.Equal("abc:\n", rtb.Text);
        }
    }
}
