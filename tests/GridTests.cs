/*
 * Tests the item grid. Flush fills it from the page's item list, top item first, and typed values,
 * pasted blocks, Delete and the sound column are written back to the items. Open prepares a shown
 * window with three known boxes. Edit commits a typed cell value through the grid's own begin and
 * end edit, the path a user's typing takes.
 */
using System.Drawing.Drawing2D;

namespace Tomate.Tests
{
    public class GridTests
    {
        // A shown main window whose new page (ON_DISP) gets boxes A, B, C, C on top; rows 0-2 show C, B, A.
        static (mainForm f, DataGridView g, List<ImgData> list, ImgData[] abc) Open()
        {
            var f = new mainForm();
            f.Show();
            var gdi = TestUtil.Get<GdiExe>(f, "gdi");
            // The item list of the page the window shows, found through its Page index field.
            var list = gdi.Pages.Page[TestUtil.Get<int>(f, "Page")].imgList;
            // All three boxes share one rectangle, so only their grid rows tell them apart.
            var abc = new[] { "A", "B", "C" }.Select((id, i) => new ImgData(100 + i, ImgData.ItemType.BOX, new Point(10, 10),
                new Size(20, 20), DashStyle.Solid, 1, Color.Black, Color.White, true, false) { ID = id }).ToArray();
            list.AddRange(abc);
            // Flush runs after the boxes are added so the grid lists them.
            TestUtil.Get<DgvExe>(f, "dgv").Flush(list);
            return (f, TestUtil.Get<DataGridView>(f, "dataGridView1"), list, abc);
        }

        static void Edit(DataGridView g, int col, int row, string text)
        {
            g.CurrentCell = g[col, row];
            // The editing control exists only between BeginEdit and EndEdit.
            g.BeginEdit(true);
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        [Fact]
        public void Flush_TopItemFirst_TypedXMovesItemAndIsClamped()
        {
            var (f, g, list, abc) = Open();
            // Column 1 holds the ID; rows run from the end of the list, so the last item, C, is
            // row 0 and ON_DISP is last.
            Assert.Equal(new[] { "C", "B", "A", "ON_DISP" }, g.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

            // Column 2 is X; row 1 is B.
            Edit(g, 2, 1, "123");
            Assert.Equal(123, abc[1].locate.X);
            Edit(g, 2, 1, "999999");
            // 999999 is cut back to four times the screen width.
            Assert.Equal(Info.MonitorSize.Width * 4, abc[1].locate.X);
            f.Dispose();
        }

        [Fact]
        public void RefusedValueLeftInACellIsGivenUpByACanvasClick_TheNextEditIsTaken()
        {
            var (f, g, _, abc) = Open();
            // A value that is not a number is refused and stays in the cell.
            Edit(g, 2, 0, "abc");
            var pb = TestUtil.Get<CanvasTabPage>(f, "tab").pb;
            // A click on empty canvas gives up that refused value, so the next edit is taken.
            TestUtil.Call(pb, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
            TestUtil.Call(pb, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
            Edit(g, 2, 0, "42");
            Assert.Equal(42, abc[2].X);
            // The cell now holds the number 42, not the text.
            Assert.Equal(42, g[2, 0].Value);
            f.Dispose();
        }

        [Fact]
        public void CtrlV_WritesClipboardIntoSelectedCells_DeleteClearsThem()
        {
            var (f, g, list, abc) = Open();
            g.CurrentCell = g[2, 0];
            // A 2 x 2 block covering X and Y of rows 0 and 1.
            g[2, 0].Selected = g[3, 0].Selected = g[2, 1].Selected = g[3, 1].Selected = true;
            Clipboard.SetText("1\t2\r\n3\t4\r\n");
            TestUtil.Call(f, "DataGridView1_KeyDown", g, new KeyEventArgs(Keys.Control | Keys.V));
            // Each clipboard line fills one row: C in row 0 gets (1, 2) and B in row 1 gets (3,
            // 4).
            Assert.Equal(new Point(1, 2), abc[2].locate);
            Assert.Equal(new Point(3, 4), abc[1].locate);
            Assert.Equal("C", g[1, 0].Value);   // every row's own ID passes the duplicate check

            abc[0].Script = "dsp{}";
            abc[0].B = 500;
            TestUtil.Get<DgvExe>(f, "dgv").Flush(list);
            // Row 2 is A; Delete on columns 7 and 10 empties the two values set above, giving ""
            // for the script and 0 for the number.
            g.CurrentCell = g[10, 2];
            g[10, 2].Selected = g[7, 2].Selected = true;
            TestUtil.Call(f, "DataGridView1_KeyDown", g, new KeyEventArgs(Keys.Delete));
            Assert.Equal("", abc[0].Script);
            Assert.Equal(0, abc[0].B);
            f.Dispose();
        }

        [Fact]
        public void SoundColumn_ShowsNamesOfTheSoundList()
        {
            var (f, g, _, abc) = Open();
            TestUtil.Get<GdiExe>(f, "gdi").Pages.cdSound = new List<CustomData> { new() { Name = "beep", index = 3 } };
            abc[2].S = 3;
            abc[1].S = 9;
            // A value found in cdSound shows that sound's name; 9 is not in the list, so its cell
            // is blank and the value is set back to 0.
            TestUtil.Call(f, "setSoundComboList");
            Assert.Equal("beep", g[9, 0].Value);
            Assert.Equal("", g[9, 1].Value);
            Assert.Equal(0, abc[1].S);
            f.Dispose();
        }
    }
}
