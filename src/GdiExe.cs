/*
 * Runs a drawing canvas on a WinForms PictureBox. It holds a set of pages, and the current page
 * keeps an ordered item list that is painted with GDI+ at a zoom factor. Mouse and key input
 * become selection, drawing, moving and resizing. Box pixels become page units through convLocate
 * and convSize (divide by zoom, snap to the grid), and page units become pixels through convRect,
 * so handlers convert before comparing. Mouse handlers share fields: MouseDown records the start,
 * MouseMove accumulates deltas and sets zm_sh or drawing, and MouseUp or EndDrawing commits the
 * result; edits bracket themselves with TaskStack calls that Undo and Redo read back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

#pragma warning disable CA1416

namespace Tomate
{
    /// <summary>
    /// Disposes only its own timer and unhooks the held PictureBox; the controls handed to the
    /// constructor are read and written here but never disposed.
    /// </summary>
    public class GdiExe : IDisposable
    {
        /// <summary>
        /// Status text; selection, moving, scaling and the drawing preview overwrite it with X, Y,
        /// W and H in page units.
        /// </summary>
        public string InfoText = "";
        public PageData curPage;
        public Pages Pages;
        /// <summary>
        /// Last pointer position in box pixels, from which Pb_MouseMove takes its per-event deltas;
        /// (-1, -1) until the first move in pointer mode.
        /// </summary>
        public Point curPoint = new Point(-1, -1);

        private PictureBox pbPage;
        private DgvExe dgv;
        public Timer timer;
        private BindingSource src;
        private ComboBox cbScale, cbLine, cbWidth;
        private Button btnLColor, btnPColor;
        private TextBox tb;
        private Button btnFont, btnFColor;
        private CheckBox chkLine, chkPaint;
        /// <summary>
        /// List position of the item that single-item scaling and hover testing work on, or -1 for
        /// none; methods that change the list reset it.
        /// </summary>
        private int selidx = -1;
        /// <summary>
        /// selst is the rubber-band anchor in box pixels, set on a pointer-mode MouseDown.
        /// </summary>
        private Point selst = new Point(-1, -1), seled = new Point(-1, -1);
        /// <summary>
        /// Code for what a left drag will do, set while hovering: bits 1, 2, 4 and 8 mark the left,
        /// top, right and bottom edge bands of a box, 3 and 12 the start and end of a line, 15 a
        /// move, and 0 nothing under the pointer, in which case a drag draws the rubber band.
        /// </summary>
        private int zm_sh;
        /// <summary>
        /// moving_end is raised once a drag has moved or scaled items and makes the click that ends
        /// the drag skip selection; both it and selected are cleared on MouseUp.
        /// </summary>
        private bool ctrlkey, shiftkey, selection, selected, moving_end, grid_line;
        /// <summary>
        /// Rubber-band extent in box pixels, grown by raw mouse deltas; it goes negative when
        /// dragged up or left, and Pb_Paint and searchSelection flip it before use.
        /// </summary>
        private Size selsiz;
        private Point canvas_location;
        /// <summary>
        /// zoom maps page units to pixels, 1.0 being one to one; DX and DY hold drag distance that
        /// has not yet reached a whole grid step.
        /// </summary>
        private float zoom = 1.0f, DX, DY;
        /// <summary>
        /// PTR means select and move; any other item type means a left drag draws an item of that
        /// type.
        /// </summary>
        private ImgData.ItemType Mode;
        private DashStyle lineStyle;
        private float lineWidth;
        private Color lineColor, fontColor, backColor, paintColor;
        private Font curFont;
        /// <summary>
        /// Drag ends in box pixels, snapped to the grid step in pixels; EndDrawing and execDrawing
        /// convert them to page units.
        /// </summary>
        private Point startPoint = new Point(), endPoint = new Point();
        /// <summary>
        /// drawing is raised while a drawing drag is under way; changed marks that a drag altered
        /// items so MouseUp closes the TaskStack entry; selecting is raised by ViewInterface while
        /// it fills the controls from an item and makes setLineStyle and setLineWidth return at
        /// once.
        /// </summary>
        private bool drawing, changed, selecting;
        /// <summary>
        /// Per-position blink timers and on/off flags, indexed like curPage.imgList and sized to
        /// Info.MAX_ITEM, the same cap that the Add methods check.
        /// </summary>
        private int[] blktm = new int[Info.MAX_ITEM];
        private bool[] blink = new bool[Info.MAX_ITEM];
        /// <summary>
        /// ms33 counts timer ticks; curScale is the index last given to SetScale, and 3 matches the
        /// starting zoom of 1.0 (3 * 0.25 + 0.25).
        /// </summary>
        private int ms33 = 0, curScale = 3;


        /// <summary>
        /// Hooks the PictureBox first, then keeps the controls. The text box has to be stored
        /// before InitToDefault, which takes its font as the current font. The timer starts last,
        /// once curPage exists, since every tick walks curPage.imgList.
        /// </summary>
        public GdiExe(PictureBox _pb, DgvExe _dgv, BindingSource _src, ComboBox _cbscale, Button _btnLcol,
            Button _btnPcol, ComboBox _cbline, ComboBox _cbwidth,
                TextBox _textbox, Button _btnfont, Button _btnfcol, CheckBox _chkLine, CheckBox _chkPaint)
        {
            pbPage = _pb;
            InitPictBox(pbPage);
            cbScale = _cbscale;
            cbLine = _cbline;
            cbWidth = _cbwidth;
            dgv = _dgv;
            src = _src;
            btnLColor = _btnLcol;
            btnPColor = _btnPcol;
            tb = _textbox;
            btnFont = _btnfont;
            btnFColor = _btnfcol;
            chkLine = _chkLine;
            chkPaint = _chkPaint;

            InitToDefault();

            timer = new Timer();
            timer.Interval = 33;        // 33ms
            timer.Tick += Timer_Tick;
            timer.Start();
        }
        /// <summary>
        /// Only advances blink state; the result shows on the next repaint. For each item with V
        /// set and a positive B, the tick interval is added to its counter, and once the counter
        /// reaches B the flag flips and the counter restarts. With B = 500 and 33 ms ticks the flip
        /// comes on the 16th tick, at 528 ms.
        /// </summary>
        private void Timer_Tick(object? sender, EventArgs e)
        {
            ms33++;

            try
            {
                for (int i = 0; i < curPage.imgList.Count; i++)
                {
                    if (curPage.imgList[i].V && curPage.imgList[i].B > 0)
                    {
                        blktm[i] += timer.Interval;

                        if (blktm[i] >= curPage.imgList[i].B)
                        {
                            blink[i] = !blink[i];
                            blktm[i] = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the console and the remaining items wait for the next
                // tick.
                Console.WriteLine("Timer_Tick で例外が発生しました: " + ex.Message + "\n" + ex.StackTrace);
            }
        } 

        // デストラクタ
        ~GdiExe()
        {
        }

        // ファイナライザでもC#のデストラクタでもないから注意
        public void Dispose()
        {
            // Removal works with fresh delegates because delegates to the same method on the same
            // instance compare equal; only the PictureBox held now is unhooked.
            pbPage.Paint -= new PaintEventHandler(Pb_Paint);
            pbPage.MouseMove -= new MouseEventHandler(Pb_MouseMove);
            pbPage.MouseClick -= new MouseEventHandler(Pb_MouseClick);
            pbPage.MouseDown -= new MouseEventHandler(Pb_MouseDown);
            pbPage.MouseUp -= new MouseEventHandler(Pb_MouseUp);
            pbPage.MouseLeave -= new EventHandler(Pb_MouseLeave);
            pbPage.MouseWheel -= new MouseEventHandler(Pb_MouseWheel);
            timer.Dispose();
        }

        /// <summary>
        /// Starts a fresh page set with pointer mode, default colours, a solid 1.0 line and the
        /// text box font. Page[0] is read straight away, so a new Pages has to come with at least
        /// one page.
        /// </summary>
        public void InitToDefault()
        {
            Pages = new Pages();

            curPage = Pages.Page[0];
            Mode = ImgData.ItemType.PTR;
            lineColor = paintColor = Info.DefaultColor;
            fontColor = Info.DefaultFontColor;
            lineStyle = DashStyle.Solid;
            lineWidth = 1.0f;
            curFont = tb.Font;
            drawing = false;
            backColor = Info.DefaultBackColor;
        }

        /// <summary>
        /// Wires every mouse and paint handler to the box and records its location as the canvas
        /// position; AddPage calls it again for each new page box.
        /// </summary>
        public void InitPictBox(PictureBox pb)
        {
            pb.Paint += new PaintEventHandler(Pb_Paint);
            pb.MouseMove += new MouseEventHandler(Pb_MouseMove);
            pb.MouseClick += new MouseEventHandler(Pb_MouseClick);
            pb.MouseDown += new MouseEventHandler(Pb_MouseDown);
            pb.MouseUp += new MouseEventHandler(Pb_MouseUp);
            pb.MouseLeave += new EventHandler(Pb_MouseLeave);
            pb.MouseWheel += new MouseEventHandler(Pb_MouseWheel);

            canvas_location = pb.Location;
        }

        public bool Save(string path)
        {
            return Pages.Save(path);
        }

        /// <summary>
        /// The field is cleared before loading, so on failure it stays null rather than keeping the
        /// old pages, and false comes back. On success the first page becomes current, the path is
        /// stored and the file's settings go to OptionData.Get.
        /// </summary>
        public bool Load(string path)
        {
            Pages = null;

                Pages = Pages.Load(path);

            if (Pages != null)
            {
                curPage = Pages.Page[0];
                Pages.Path = path;
                OptionData.Get(Pages.settings);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports unsaved changes. Without a path, content counts as changed once there is a
        /// second page, a second item on the first page or any VarText. With a path the file is
        /// loaded again and compared through Equals, and a file that cannot be loaded also counts
        /// as changed. Any exception makes it report no change.
        /// </summary>
        public bool isChange()
        {
            try
            {
                if (string.IsNullOrEmpty(Pages.Path))
                {
                    if (Pages.Page.Count > 1)
                        return true;
                    if (Pages.Page[0].imgList.Count > 1)
                        return true;
                    if (!string.IsNullOrEmpty(Pages.VarText))
                        return true;

                    return false;
                }

                Pages pages = Pages.Load(Pages.Path);
                bool fg = false;
                if (pages != null)
                {
                    fg = Pages.Equals(pages);
                }

                return !fg;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Replaces only the page set; curPage still refers to the old page until ChangePage,
        /// AddPage or InitToDefault sets it.
        /// </summary>
        public void New()
        {
            Pages = new Pages();
        }

        /// <summary>
        /// Fills list with copies of the given page's selected items, each with an ID from
        /// makeObjectID, and returns how many; that page becomes current. With cut, each copied
        /// item is also removed and the scan restarts at the front (i = -1 before the increment),
        /// so each selected item is copied once. The closing Stock call is made only when something
        /// was cut.
        /// </summary>
        public int CutCopy(int page, ref List<ImgData> list, bool cut)
        {
            int cnt = 0;

            curPage = Pages.Page[page];
            if (cut)
            {
                TaskStack.Stock(curPage, false);
            }

            list.Clear();

            for (int i = 0; i < curPage.imgList.Count; i++)
            {
                ImgData id = curPage.imgList[i];
                if (id.selected)
                {
                    list.Add(new ImgData(id, ImgData.makeObjectID(id.index, id.type, curPage)));
                    cnt++;
                    if (cut)
                    {
                        curPage.imgList.RemoveAt(i);
                        i = -1;
                    }
                }
            }
            if (cut && cnt > 0)
            {
                TaskStack.Stock(null, true);
            }

            dgv.Flush(curPage.imgList);
            pbPage.Invalidate();

            return cnt;
        }

        /// <summary>
        /// Adds copies of the clipboard items to the current page at the mouse position, after a
        /// Stack call. A line keeps its length because its size holds the end point: start (10,10)
        /// and end (50,30) pasted at (100,100) end at (140,120). Other items move to the cursor
        /// only when the first item sits exactly on an existing item and paste lies within the box
        /// width and height; later items then keep their offsets from it.
        /// </summary>
        public void Paste(List<ImgData> list)
        {
            TaskStack.Stack(curPage);

            int cnt = 0;
            int sx = 0;
            int sy = 0;
            bool fg = false;

            // Cursor.Position is in screen coordinates, so it is turned into box pixels and then
            // into page units.
            Point pt = Cursor.Position;

            Point paste = convLocate(pbPage.PointToClient(pt));

            ClearSelect();
            foreach (ImgData id in list)
            {
                id.index = curPage.GetUniqueIndex();
                selidx = curPage.imgList.Count; // the place the pasted copy takes
                if (id.type == ImgData.ItemType.LIN)
                {
                    int DX = id.size.Width - id.locate.X;
                    int DY = id.size.Height - id.locate.Y;
                    id.locate.X = paste.X;
                    id.locate.Y = paste.Y;
                    id.size.Width = paste.X + DX;
                    id.size.Height = paste.Y + DY;
                }
                else
                {
                    if (cnt == 0)
                    {
                        fg = isSameLocate(id);
                        if (fg && (paste.X >= 0 && paste.X <= pbPage.Width && paste.Y >= 0 && paste.Y <= pbPage.Height))
                        {
                            sx = id.locate.X;
                            id.locate.X = paste.X;
                            sy = id.locate.Y;
                            id.locate.Y = paste.Y;
                        }
                    }
                    // Items after the first follow it only when the first was moved to the cursor:
                    // a first item at (30,40) and a second at (50,70) pasted at (200,200) put the
                    // second at (220,230).
                    if (cnt > 0 & fg)
                    {
                        int DX = id.locate.X - sx;
                        int DY = id.locate.Y - sy;
                        id.locate.X = DX + paste.X;
                        id.locate.Y = DY + paste.Y;
                    }
                    // An item still on an occupied spot is nudged by -20 to 19 on each axis, as
                    // Random.Next excludes its upper bound.
                    bool isSame = isSameLocate(id);
                    if (isSame)
                    {
                        Random rnd = new Random(DateTime.Now.Millisecond);
                        id.locate.X += rnd.Next(-20, 20);
                        id.locate.Y += rnd.Next(-20, 20);
                    }
                }

                // The page receives a new ImgData built from the clipboard entry with an ID from
                // the fresh index; the clipboard entry keeps the new index and position as well.
                curPage.imgList.Add(new ImgData(id, ImgData.makeObjectID(id.index, id.type, curPage)));
                cnt++;
            }

            dgv.Flush(curPage.imgList);
            pbPage.Invalidate();
        }

        /// <summary>
        /// True when any item of the current page has exactly the same location; sizes are not
        /// compared.
        /// </summary>
        bool isSameLocate(ImgData id)
        {

            foreach (ImgData wk in curPage.imgList)
            {
                if ((id.locate.X == wk.locate.X) && (id.locate.Y == wk.locate.Y)) return true;
            }
            return false;
        }
        /// <summary>
        /// PreUndo is handed the current page before Undo gives back a page. A non-null page
        /// replaces the slot at the given index, becomes current, and its curData becomes the last
        /// selected item in it, or null.
        /// </summary>
        public bool Undo(int page)
        {
            TaskStack.PreUndo(curPage);

            PageData pd = TaskStack.Undo();
            if (pd != null)
            {
                curPage = Pages.Page[page] = pd;
                curPage.curData = GetSelected();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like Undo without the PreUndo step.
        /// </summary>
        public bool Redo(int page)
        {
            PageData pd = TaskStack.Redo();
            if (pd != null)
            {
                curPage = Pages.Page[page] = pd;
                curPage.curData = GetSelected();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves each selected item one place towards the end of the list, which is drawn last and
        /// so on top. The scan runs downward so a moved item is not met again, and the dummy
        /// appended at the end gives the last item something to swap with; once the dummy is
        /// removed, a selected last item is back in place. For [a, b*, c] the result is [a, c, b];
        /// a selected block already at the end stays, as the dummy travels down through it.
        /// </summary>
        public void MoveUp()
        {
            int count = curPage.imgList.Count - 1;
            ImgData dmy = new ImgData();

            curPage.imgList.Add(dmy);

            for (int i = count; i >= 0; i--)
            {
                ImgData cur = curPage.imgList[i];

                if (cur.selected)
                {
                    ImgData temp = curPage.imgList[i + 1];
                    curPage.imgList[i + 1] = cur;
                    curPage.imgList[i] = temp;
                }
            }
            curPage.imgList.Remove(dmy);
        }

        /// <summary>
        /// Mirror of MoveUp: each selected item moves one place towards the front. The dummy
        /// inserted at 0 gives the first item a partner, and the upward scan covers every real
        /// item. For [a, b*, c] the result is [b, a, c].
        /// </summary>
        public void MoveDown()
        {
            int count = curPage.imgList.Count;
            ImgData dmy = new ImgData();
            
            curPage.imgList.Insert(0, dmy);

            for (int i = 1; i <= count; i++)
            {
                ImgData cur = curPage.imgList[i];

                if (cur.selected)
                {
                    ImgData temp = curPage.imgList[i - 1];
                    curPage.imgList[i - 1] = cur;
                    curPage.imgList[i] = temp;
                }
            }
            curPage.imgList.Remove(dmy);
        }

        /// <summary>
        /// Moves every selected item to the end of the list, keeping their order. A removal leaves
        /// i where it was, so the next item slides into that index, and j counts one step per
        /// original item, so moved items are not met again. For [a*, b, c*, d] the result is [b, d,
        /// a, c].
        /// </summary>
        public void MoveTop()
        {
            int count = curPage.imgList.Count;
            int i = 0;
            for (int j = 0; j < count; j++)
            {
                if (curPage.imgList[i].selected)
                {
                    ImgData cur = curPage.imgList[i];
                    curPage.imgList.RemoveAt(i);
                    curPage.imgList.Add(cur);
                    i--;
                }
                i++;
            }
        }

        /// <summary>
        /// Moves every selected item to the front, keeping their order: the scan runs from the end,
        /// each hit is inserted at 0, and i stays put so the next lower item is checked. For [a,
        /// b*, c, d*] the result is [b, d, a, c].
        /// </summary>
        public void MoveBottom()
        {
            int count = curPage.imgList.Count - 1;
            int i = count;

            for (int j = count; j >= 0; j--)
            {
                if (curPage.imgList[i].selected)
                {
                    ImgData cur = curPage.imgList[i];
                    curPage.imgList.RemoveAt(i);
                    curPage.imgList.Insert(0, cur);
                    i++;
                }
                i--;
            }
        }

        /// <summary>
        /// Acts on selected image items (ItemType.IMG). cnt tracks the list position
        /// of id, so imgList[cnt] is the same item. A 90° turn swaps width and height and the two
        /// ratio components. Returns true if any item matched.
        /// </summary>
        public bool FlipImage(ImgData.FlipType flip)
        {
            bool ret = false;
            int cnt = 0;

            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected && id.type == ImgData.ItemType.IMG)
                {
                    id.bitmap = (Bitmap)id.bitmap.Clone(); // Mono ignores flips on a bitmap once drawn
                    switch (flip)
                    {
                        case ImgData.FlipType.FLIP_X:
                            id.bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            break;
                        case ImgData.FlipType.FLIP_Y:
                            id.bitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
                            break;
                        case ImgData.FlipType.FLIP_R:
                            id.bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            int size = curPage.imgList[cnt].size.Height;
                            curPage.imgList[cnt].size.Height = curPage.imgList[cnt].size.Width;
                            curPage.imgList[cnt].size.Width = size;
                            curPage.imgList[cnt].ratio = new PointF(curPage.imgList[cnt].ratio.Y, curPage.imgList[cnt].ratio.X);
                            break;
                        default:
                            break;
                    }
                    ret = true;
                }
                cnt++;
            }

            return ret;
        }
        /// <summary>
        /// Sets the corner join of every selected item and, when radius parses as an integer, its
        /// radius as well; text that does not parse leaves radii as they were. Returns true if any
        /// item was selected, and requests no repaint.
        /// </summary>
        public bool SetLineCorner(LineJoin lj, string radius)
        {
            bool ret = false;
            int rus;
            foreach (ImgData wk in curPage.imgList)
            {
                if (wk.selected)
                {
                    wk.lineJoin = lj;
                    if (int.TryParse(radius, out rus))
                    {
                        wk.radius = rus;
                    }
                    ret = true;
                }
            }

            return ret;

        }
        public void SetCorner()
        {
        }

        /// <summary>
        /// Switches drawing to a new box and hooks its events. With data_add a page named by
        /// GetUniqPageName(idx + 1) is appended; without it the pages stay as they are. In both
        /// cases the last page becomes current, whatever idx is.
        /// </summary>
        public void AddPage(int idx, PictureBox pb, bool data_add = true)
        {
            pbPage = pb;
            InitPictBox(pbPage);

            if (data_add)
            {
                Pages.Page.Add(new PageData(idx, Pages.GetUniqPageName(idx + 1)));
            }

            curPage = Pages.Page[Pages.Page.Count - 1];
            pbPage.Invalidate();
        }

        /// <summary>
        /// idx is mapped through GetPageIndex, and a position outside the list removes nothing;
        /// curPage is not changed here.
        /// </summary>
        public void DeletePage(int idx)
        {
            int pos = Pages.GetPageIndex(idx);
            if (pos > -1 && pos < Pages.Page.Count)
            {
                Pages.Page.RemoveAt(pos);
            }
        }

        /// <summary>
        /// Takes the new box without hooking it, as hooks come only from InitPictBox. A valid idx
        /// makes that page current, refreshes the grid and takes the page's background colour;
        /// selidx is reset in every case.
        /// </summary>
        public void ChangePage(int idx, PictureBox pb)
        {
            pbPage = pb;
            if (idx > -1 && idx < Pages.Page.Count)
            {
                curPage = Pages.Page[idx];
                dgv.Flush(curPage.imgList);

                backColor = Pages.Page[idx].Bcolor;
            }

            selidx = -1;
        }

        /// <summary>
        /// idx is a list position on the current page and is not range-checked here.
        /// </summary>
        public void SetLock(int idx, bool val)
        {
            curPage.imgList[idx].LOCK = val;
        }

        /// <summary>
        /// Adds an item built from path at the converted location and returns it, or returns null
        /// when the page already holds Info.MAX_ITEM items. The new item goes last in the list, the
        /// place drawn on top, and Select is handed its location with the search starting at the
        /// list end. It is also added to the binding source and becomes curData.
        /// </summary>
        public ImgData Add(string path, Point loc)
        {
            ImgData id = null;

            if (curPage.imgList.Count < Info.MAX_ITEM)
            {
                int seq = curPage.GetUniqueIndex();
                id = new ImgData(seq, path, convLocate(loc));
                id.ID = ImgData.makeObjectID(seq, id.type, curPage);
                curPage.imgList.Add(id);
                ClearSelect();
                Select(curPage.imgList[curPage.imgList.Count - 1].locate);
                src.Add(id);

                curPage.curData = id;
            }

            return id;
        }
        /// <summary>
        /// Same steps as the path overload, for an Image already in memory.
        /// </summary>
        public ImgData Add(Image img, Point loc)
        {
            ImgData id = null;

            if (curPage.imgList.Count < Info.MAX_ITEM)
            {
                int seq = curPage.GetUniqueIndex();
                id = new ImgData(seq, img, convLocate(loc));
                id.ID = ImgData.makeObjectID(seq, id.type, curPage);
                curPage.imgList.Add(id);
                ClearSelect();
                Select(curPage.imgList[curPage.imgList.Count - 1].locate);
                src.Add(id);

                curPage.curData = id;
            }

            return id;

        }

        /// <summary>
        /// Only sets the flag Pb_Paint reads and asks for a repaint.
        /// </summary>
        public void CheckGrid(bool check)
        {
            grid_line = check;
            pbPage.Invalidate();
        }

        /// <summary>
        /// Gives every item other than INI the opposite of its lock state, so locked items end
        /// deselected; selidx is set to 0.
        /// </summary>
        public void SelectAll(bool sel)
        {
            foreach (ImgData id in curPage.imgList)
            {
                if (id.type != ImgData.ItemType.INI)
                    id.selected = !id.LOCK;
            }
            selidx = 0;
            pbPage.Invalidate();
        }

        /// <summary>
        /// Unlike isSelected, ignores locked and INI items when looking for a selection.
        /// </summary>
        public bool Selected()
        {
            foreach (ImgData id in curPage.imgList)
            {
                if (!id.LOCK && id.type != ImgData.ItemType.INI)
                {
                    if (id.selected)
                        return true;
                }
            }
            return false;
        }

        public bool isSelected()
        {
            for (int i = 0; i < curPage.imgList.Count; i++)
            {
                if (curPage.imgList[i].selected)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Removes every selected item other than INI from the page and the binding source and
        /// returns them. After each removal the scan restarts at the front. The closing Stock call
        /// receives fg, true only when something was removed.
        /// </summary>
        public List<ImgData> DeleteSelected()
        {
            bool fg = false;

            List<ImgData> list = new List<ImgData>();
            TaskStack.Stock(curPage, fg);

            for (int i = 0; i < curPage.imgList.Count; i++)
            {
                ImgData id = curPage.imgList[i];
                if (id.selected && id.type != ImgData.ItemType.INI)
                {
                    ImgData remove = curPage.imgList[i];
                    curPage.imgList.Remove(remove);
                    src.Remove(remove);

                    list.Add(remove);
                    fg = true;
                    i = -1;
                }
            }
            TaskStack.Stock(null, fg);
            selidx = -1;
            pbPage.Invalidate();

            return list;
        }

        /// <summary>
        /// Records a held Shift or Ctrl, and any other key clears both. Handlers read the flags for
        /// squares, straight lines and additive selection; MouseClick clears them after a
        /// selection.
        /// </summary>
        public void ModifyKey(Keys key)
        {
            switch (key)
            {
                case Keys.ShiftKey:
                    shiftkey = true;
                    break;
                case Keys.ControlKey:
                    ctrlkey = true;
                    break;
                default:
                    ctrlkey = shiftkey = false;
                    break;
            }
        }

        public bool isDrawing()
        {
            return drawing;
        }

        /// <summary>
        /// Sets horizontal text alignment on unlocked selected items; drawString applies it line by
        /// line.
        /// </summary>
        public void SetAlignH(ImgData.Align a)
        {
            foreach (ImgData id in curPage.imgList)
            {
                if (!id.LOCK && id.selected)
                {
                    id.align = a;
                }
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Same for vertical alignment, which drawString applies to the whole text block.
        /// </summary>
        public void SetAlignV(ImgData.AlignV a)
        {
            foreach (ImgData id in curPage.imgList)
            {
                if (!id.LOCK && id.selected)
                {
                    id.alignV = a;
                }
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Moves the selected items by (x, y) page units after a Stack call; a line's end point,
        /// held in size, moves with it. InfoText ends up describing the last selected item.
        /// </summary>
        public void MoveSelectObject(int x, int y)
        {
            TaskStack.Stack(curPage);
            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    id.locate.X += x;
                    id.locate.Y += y;

                    if (id.type == ImgData.ItemType.LIN)
                    {
                        id.size.Width += x;
                        id.size.Height += y;
                    }
                    InfoText = $"X={id.locate.X}, Y={id.locate.Y}, W={id.size.Width}, H={id.size.Height}";
                }
            }
            dgv.Flush(curPage.imgList);

            pbPage.Invalidate();
        }

        /// <summary>
        /// Grows or shrinks each selected item about its centre: w = 5 moves X left by 5 and adds
        /// 10 to the width; a line, whose size holds its end point, moves that end right by 5. If
        /// the width drops to zero or below, X is restored and the width set to |w|, so width 6
        /// with w = -5 ends at width 5.
        /// </summary>
        public void ScaleSelectObject(int w, int h)
        {
            TaskStack.Stack(curPage);

            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    if (w != 0)
                    {
                        id.locate.X -= w;
                        id.size.Width += id.type == ImgData.ItemType.LIN ? w : w * 2;
                        if (id.size.Width <= 0)
                        {
                            id.locate.X += w;
                            id.size.Width = Math.Abs(w);
                        }
                    }
                    if (h != 0)
                    {
                        id.locate.Y -= h;
                        id.size.Height += id.type == ImgData.ItemType.LIN ? h : h * 2;
                        if (id.size.Height <= 0)
                        {
                            id.locate.Y += h;
                            id.size.Height = Math.Abs(h);
                        }
                    }
                }
            }
            dgv.Flush(curPage.imgList);

            pbPage.Invalidate();
        }

        /// <summary>
        /// Ratio of the box's horizontal DPI to 96; at 144 DPI it is 1.5.
        /// </summary>
        public float GetDpiMulti()
        {
            using (var g = pbPage.CreateGraphics()) return g.DpiX / 96f;
        }
        /// <summary>
        /// Divides a size by the same ratio and rounds: 18 at 144 DPI gives 12. GDI+ renders point
        /// sizes larger at higher DPI, and this brings them back to their 96 DPI pixel size.
        /// </summary>
        public float ConvFontSize(float size)
        {
            using (var g = pbPage.CreateGraphics()) return (float)Math.Round(size / (g.DpiX / 96f));
        }
        /// <summary>
        /// Steps below 1 become 1; the step is the multiple that positions and sizes snap to.
        /// </summary>
        public void SetStep(int i)
        {
            if (i < 1) i = 1;
            Pages.GridStep = i;
            pbPage.Invalidate();
        }

        /// <summary>
        /// Maps a scale index to zoom, in 0.25 steps below 20 and 0.5 steps from 20: 3 gives 1.0, 7
        /// gives 2.0, 21 gives 5.5 and 38 gives 14.0. Returns the previous index. The box is
        /// resized on the next paint, through refreshCanvas.
        /// </summary>
        public int SetScale(int n)
        {
            int prev = curScale;

            // 0..38
            if (n < 20)
            {
                zoom = n * 0.25f + 0.25f;
            }
            else
            {
                zoom = (n - 20) * 0.5f + 5.0f;
            }

            pbPage.Invalidate();
            curScale = n;

            return prev;
        }

        public int getScale()
        {
            return curScale;
        }

        public void setMode(ImgData.ItemType type)
        {
            Mode = type;
        }

        public void setSelecting(bool fg)
        {
            selecting = fg;
        }

        /// <summary>
        /// Sets the working background and the page's colour; the closing Stock call is made only
        /// when the colour differs from the one held before.
        /// </summary>
        public void setBackColor(Color col)
        {
            bool fg = backColor != col;

            TaskStack.Stock(curPage, false);
            backColor = col;
            curPage.Bcolor = col;
            if (fg)
            {
                TaskStack.Stock(null, true);
            }

            pbPage.Invalidate();
        }

        /// <summary>
        /// Makes col the colour for new lines and gives it to each selected item; the closing Stock
        /// call comes only when at least one item had a different colour.
        /// </summary>
        public void setLineColor(Color col)
        {
            bool fg = false;

            TaskStack.Stock(curPage, fg);
            lineColor = col;

            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    if (id.Lcolor != lineColor)
                    {
                        id.Lcolor = lineColor;
                        fg = true;
                    }
                }
            }
            if (fg)
            {
                TaskStack.Stock(null, true);
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Same pattern for the fill colour.
        /// </summary>
        public void setPaintColor(Color col)
        {
            bool fg = false;

            TaskStack.Stock(curPage, fg);
            paintColor = col;
            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    if (id.Pcolor != paintColor)
                    {
                        id.Pcolor = paintColor;
                        fg = true;
                    }
                }
            }
            if (fg)
            {
                TaskStack.Stock(null, true);
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Same pattern for the text colour.
        /// </summary>
        public void setFontColor(Color col)
        {
            bool fg = false;

            TaskStack.Stock(curPage, fg);
            fontColor = col;

            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    if (id.Fcolor != fontColor)
                    {
                        id.Fcolor = fontColor;
                        fg = true;
                    }
                }
            }
            if (fg)
            {
                TaskStack.Stock(null, true);
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Sets the current font and updates the selected items and their font index. An item
        /// without a font takes fnt whole. Otherwise ftchg, szchg and stchg choose which of name,
        /// size and style come from fnt: with only szchg, an item in a bold 10 pt font given a 14
        /// pt fnt keeps its family and bold and becomes 14 pt. The closing Stock call comes
        /// whenever any flag is set.
        /// </summary>
        public void setFont(Font fnt, int fntidx, bool ftchg, bool szchg, bool stchg)
        {
            TaskStack.Stock(curPage, false);

            curFont = fnt;
            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    id.findex = fntidx;
                    if (id.font == null)
                    {
                        id.font = new Font(fnt.FontFamily, fnt.Size, fnt.Style);
                        continue;
                    }
                    else
                    {
                        string n = fnt.Name;
                        float s = fnt.Size;
                        FontStyle st = fnt.Style;
                        if (!ftchg)
                            n = id.font.Name;
                        if (!szchg)
                            s = id.font.Size;
                        if (!stchg)
                            st = id.font.Style;

                        id.font = new Font(n, s, st);
                    }
                }
            }

            if (ftchg | szchg | stchg)
            {
                TaskStack.Stock(null, true);
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Returns at once while selecting is set, the flag ViewInterface raises when it fills the
        /// line controls from an item. Otherwise the style becomes the default for new drawing and
        /// goes to each selected item, closing the Stock pair only on a change.
        /// </summary>
        public void setLineStyle(DashStyle ds)
        {
            if (selecting)
                return;

            bool fg = false;

            TaskStack.Stock(curPage, false);

            lineStyle = ds;
            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    if (id.lineStyle != ds)
                    {
                        id.lineStyle = ds;
                        fg = true;
                    }
                }
            }
            if (fg)
            {
                TaskStack.Stock(null, true);
            }

            pbPage.Invalidate();
        }

        /// <summary>
        /// Same guard and pattern for line width.
        /// </summary>
        public void setLineWidth(float lw)
        {
            if (selecting)
                return;


            bool fg = false;
            TaskStack.Stock(curPage, false);

            lineWidth = lw;
            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    if (id.linewidth != lw)
                    {
                        id.linewidth = lw;
                        fg = true;
                    }
                }
            }
            if (fg)
            {
                TaskStack.Stock(null, true);
            }
            pbPage.Invalidate();
        }

        /// <summary>
        /// Puts text on each selected item and takes the font name and size from btnFont.Text, laid
        /// out as name, Info.FontSep and size as ViewInterface writes it, keeping the item's own
        /// style; the index comes from fidx and the colour from the font colour button. Any
        /// exception ends the call silently, before the closing Stock call and the repaint.
        /// </summary>
        public void WriteText(string text, int fidx)
        {
            try
            {
                int cnt = 0;
                TaskStack.Stock(curPage, false);

                foreach (ImgData id in curPage.imgList)
                {
                    if (id.selected)
                    {
                        id.text = text;
                        string[] data = btnFont.Text.Split(Info.FontSep);
                        id.font = new Font(data[0], float.Parse(data[1]), id.font.Style);
                        id.findex = fidx;
                        id.Fcolor = btnFColor.BackColor;
                        cnt++;
                    }
                }
                if (cnt > 0)
                {
                    TaskStack.Stock(null, true);
                    pbPage.Invalidate();
                }
            }
            catch
            {
            }
        }

        public Font GetFont()
        {
            return curFont;
        }

        /// <summary>
        /// Fills the toolbar controls. With null it shows the working defaults; the width combo
        /// index is width minus one, so width 3 selects index 2, and a value the combo rejects
        /// falls back to index 0. For an item other than INI it raises selecting, shows the item's
        /// style, width, colours, font and text, and makes it curData; selecting stays raised until
        /// setSelecting clears it. Exceptions end the call silently.
        /// </summary>
        public void ViewInterface(ImgData? id)
        {
            try
            {

                if (id == null)
                {
                    try
                    {
                        cbLine.SelectedItem = lineStyle;
                    }
                    catch
                    {
                        cbLine.SelectedIndex = 0;
                    }

                    try
                    {
                        cbWidth.SelectedIndex = (int)lineWidth - 1;
                    }
                    catch
                    {
                        cbWidth.SelectedIndex = 0;
                    }

                    tb.Font = new Font(curFont.FontFamily.Name, 12, curFont.Style);
                    // The button text is name, Info.FontSep and rounded size, the form WriteText
                    // and EndDrawing split again.
                    btnFont.Text = curFont.Name + Info.FontSep + ( (float)Math.Round(curFont.Size)).ToString();
                    tb.Text = "";
                }
                else
                {
                    if (id.type != ImgData.ItemType.INI)
                    {
                        selecting = true;

                        try
                        {
                            cbLine.SelectedItem = id.lineStyle;
                        }
                        catch
                        {
                            cbLine.SelectedIndex = 0;
                        }

                        try
                        {
                            cbWidth.SelectedIndex = (int)id.linewidth - 1;
                        }
                        catch
                        {
                            cbWidth.SelectedIndex = 0;
                        }
                        btnLColor.BackColor = id.Lcolor;
                        
                        if (id.font != null)
                        {
                            // モデルと埋め込まれたフォントインデックス（システムはマイナス値）
                            if (id.findex < Fonts.RegisteredIndex) 
                            {
                                // The text box shows 12 pt whatever the item's size, and that font
                                // becomes curFont; the real size goes to the button text and
                                // Info.currentFontSize below.
                                tb.Font = new Font(id.font.FontFamily, 12, id.font.Style);
                                curFont = tb.Font;
                                tb.Text = id.text;
                            } 
                            else // 埋め込みフォント
                            {
                                // An embedded font is loaded from the file that Fonts.FontList
                                // holds at findex, and its size goes through ConvFontSize.
                                var pfc = new PrivateFontCollection();

                                pfc.AddFontFile( Fonts.FontList[id.findex].path); 

                                // The collection is kept, because the font made from it needs it. The
                                // text box takes the family by name, as Mono cannot show a private one.
                                Font fnt = new Font(pfc.Families[0], ConvFontSize(id.font.Size), id.font.Style);
                                curFont = fnt;
                                tb.Font = new Font(fnt.Name, 12, id.font.Style);
                                tb.Text = id.text;
                            }

                            btnFont.Text = curFont.Name + Info.FontSep + ((float)Math.Round(id.font.Size, 0)).ToString();
                            Info.currentFontSize = id.font.Size;
                            btnFColor.BackColor = id.Fcolor;
                        }
                        else
                        {
                            tb.Text = "";
                        }

                        curPage.curData = id;
                    }
                }
            }
            catch
            {
            }
        }
        void ClearText()
        {
            tb.Text = "";
        }

        /// <summary>
        /// Puts page point pt at the centre of the parent: pt.X = 100 at zoom 2 in a parent 800
        /// wide gives X = -(200 - 400) = 200. Only canvas_location is written; refreshCanvas
        /// assigns the box location, and only in its centring branches.
        /// </summary>
        private void moveCanvas(Point pt)
        {
            Control pnl = pbPage.Parent;
            int width = pnl.Width;
            int height = pnl.Height;

            canvas_location.X = -(int)((pt.X * zoom) - width / 2);
            canvas_location.Y = -(int)((pt.Y * zoom) - height / 2);
        }

        /// <summary>
        /// Sizes the box to the monitor size times zoom and, on an axis where the box is smaller
        /// than its parent, centres it: a parent 1000 wide and a box 800 wide give X = 100. On an
        /// axis where the box is larger, its location is left as it is.
        /// </summary>
        public void refreshCanvas()
        {
            pbPage.Width = (int)(Info.MonitorSize.Width * zoom);
            pbPage.Height = (int)(Info.MonitorSize.Height * zoom);
            Control pnl = pbPage.Parent;
            int width = pnl.Width;
            int height = pnl.Height;

            if (pbPage.Width < width)
            {
                canvas_location.X = (width - pbPage.Width) / 2;
                pbPage.Location = new Point(canvas_location.X, pbPage.Location.Y);
            }

            if (pbPage.Height < height)
            {
                canvas_location.Y = (height - pbPage.Height) / 2;
                pbPage.Location = new Point(pbPage.Location.X, canvas_location.Y);
            }
        }

        /// <summary>
        /// Paints in layers: background over the page, grid, items in list order so later items
        /// cover earlier ones, selection marks, the drawing preview and the rubber band.
        /// refreshCanvas runs from here, so a zoom change takes effect on the next paint. Any
        /// exception ends the paint silently and leaves later layers undrawn.
        /// </summary>
        private void Pb_Paint(object? sender, PaintEventArgs e)
        {
            try
            {
                // The page rectangle is the monitor size in page units, scaled by zoom.
                Rectangle rect = convRect(new Point(0, 0), Info.MonitorSize);
                SolidBrush brush = new SolidBrush(backColor);
                e.Graphics.FillRectangle(brush, rect);       // 塗りつぶし

                refreshCanvas();

                // 方眼
                if (grid_line)
                {
                    Graphics g = e.Graphics;
                    Color col = Color.LightGray;
                    // Grid lines switch to black on a light gray background so they stay visible.
                    if (backColor == col)
                        col = System.Drawing.Color.Black;

                    Pen pen = new Pen(col, 2);
                    pen.DashStyle = DashStyle.Dash;
                    // A line goes at each pixel that is a multiple of the grid step times zoom,
                    // truncated: step 10 at zoom 1.5 gives a line every 15 pixels. The spacing
                    // comes from Info.GridStep.
                    int n = (int)(Info.MonitorSize.Width * zoom);

                    for (int i = 0; i < n; i++)
                    {
                        if (i % (int)(Info.GridStep * zoom) == 0)
                            g.DrawLine(pen, i, 0, i, (int)(Info.MonitorSize.Height * zoom));
                    }

                    n = (int)(Info.MonitorSize.Height * zoom);

                    for (int i = 0; i < n; i++)
                    {
                        if (i % (int)(Info.GridStep * zoom) == 0)
                            g.DrawLine(pen, 0, i, (int)(Info.MonitorSize.Width * zoom), i);
                    }
                }

                // オブジェクトの描画
                for (int idx = 0; idx < curPage.imgList.Count; idx++)
                {
                    ImgData id = curPage.imgList[idx];
                    if (id.V)
                    {
                        // An item with a positive B is skipped while its blink flag is off, so it
                        // disappears and reappears as Timer_Tick flips the flag; items whose V is
                        // false are never drawn.
                        if (id.B > 0 && blink[idx] == false)
                        {
                            continue;
                        }

                        rect = convRect(id.locate, id.size);
                        execDraw(e.Graphics, id, rect, true);

                        if (id.selected)
                        {
                            // A selected line is marked along its own path, a solid pass and then
                            // a dashed pass in a second colour; the end point is rect's size
                            // because a line's size holds its end point.
                            if (id.type == ImgData.ItemType.LIN)
                            {
                                Point st = new Point(rect.Size.Width, rect.Size.Height);
                                Pen pen = new Pen(Info.SelectColor1, 2.0f);
                                pen.DashStyle = DashStyle.Solid;
                                e.Graphics.DrawLine(pen, rect.Location, st);
                                pen = new Pen(Info.SelectColor2, 2.0f);
                                pen.DashStyle = DashStyle.Dash;
                                e.Graphics.DrawLine(pen, rect.Location, st);
                            }
                            else
                            {
                                // Other items get a frame widened by the zoomed line width, so the
                                // mark clears a thick outline.
                                rect = convRect(id.locate, id.size, (int)(id.linewidth * zoom));
                                drawSelLine(e.Graphics, rect);
                            }
                        }
                    }
                }

                // オブジェクトの描画中に再表示が発生した時のチラつきにより描画が見えない対策
                if (drawing && startPoint != endPoint)
                {
                    execDrawing(e.Graphics, startPoint, endPoint);
                }

                // The rubber band is in box pixels, unscaled. A drag up or left gives a negative
                // size, so the corner moves back and the size turns positive: start (100,100) with
                // size (-30,20) becomes a 30 by 20 rectangle at (70,100).
                if (selection && selsiz != Size.Empty)
                {
                    Point st = selst;
                    Size sz = selsiz;

                    if (sz.Width < 0)
                    {
                        st.X += sz.Width;
                        sz.Width *= -1;
                    }
                    if (sz.Height < 0)
                    {
                        st.Y += sz.Height;
                        sz.Height *= -1;
                    }

                    rect = new Rectangle(st, sz);
                    drawSelLine(e.Graphics, rect);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Draws two dashed frames: r itself with a 3 px pen in black, or gray on a black
        /// background, and a frame inset by 3 on each side in SelectColor1.
        /// </summary>
        private void drawSelLine(Graphics g, Rectangle r)
        {
            Color c = Color.Black;
            if (backColor == c)
                c = Color.Gray;

            Rectangle rct;
            int sz = 3;
            rct = new Rectangle(r.X, r.Y, r.Width - sz, r.Height - sz);
            Pen p = new Pen(c, sz);
            p.DashStyle = DashStyle.Dash;

            g.DrawRectangle(p, r);  // 指定範囲枠の描画
            rct = new Rectangle(r.X + sz, r.Y + sz, r.Width - sz * 2, r.Height - sz * 2);

            p = new Pen(Info.SelectColor1, 2.0f);
            p.DashStyle = DashStyle.Dash;
            g.DrawRectangle(p, rct);  // オブジェクト　枠の描画
        }

        /// <summary>
        /// Finishes a drawing drag at ept, in box pixels, and returns the new item. It returns null
        /// when no drag is under way, in pointer mode, or when start and end fall on the same page
        /// point after conversion. Both ends are snapped to the grid, converted to page units and
        /// snapped again. Styles are read from the toolbar controls at this moment; the item is
        /// added to the page and binding source, becomes the only selection and curData.
        /// </summary>
        public ImgData? EndDrawing(Point ept)
        {
            if (!drawing)
                return null;

            // グリッドに合わせる処理
            Point e = new Point((int)Subs.MultipleRound(ept.X, Pages.GridStep), (int)Subs.MultipleRound(ept.Y, Pages.GridStep));

            // 画像の最小サイズ範囲指定として
            Point spt = convLocate(startPoint);
            Point ept2 = convLocate(e);
            if (spt == ept2 || Mode == ImgData.ItemType.PTR)
                return null;

            TaskStack.Stack(curPage);

            Color lcol = btnLColor.BackColor;
            Color pcol = btnPColor.BackColor;
            Color fcol = btnFColor.BackColor;
            // The cast needs cbLine's selected item to be a DashStyle; the width is the combo
            // index plus one.
            DashStyle ds = (DashStyle)cbLine.SelectedItem;
            float lw = cbWidth.SelectedIndex + 1;

            Size sz;
            // A line keeps its start in spt and its end point in sz; Ctrl or Shift first make it
            // horizontal or vertical through modifyLine.
            if (Mode == ImgData.ItemType.LIN)
            {
                if (ctrlkey || shiftkey)
                {
                    modifyLine(ref spt, ref ept2);
                }
                sz = new Size(ept2.X, ept2.Y);
            }
            else
            {
                // Dragged up or to the left, the item starts at the nearer corner, as the preview
                // draws it.
                sz = new Size(Math.Abs(ept2.X - spt.X), Math.Abs(ept2.Y - spt.Y));
                spt = new Point(Math.Min(spt.X, ept2.X), Math.Min(spt.Y, ept2.Y));

                // Ctrl or Shift make a square by copying the height into the width.
                if (ctrlkey || shiftkey)
                    sz.Width = sz.Height;
            }

            ImgData id;

            int sq = curPage.GetUniqueIndex();
            // A text item takes its font from btnFont.Text split on Info.FontSep into name and
            // size; a button text that fails to split or parse falls back to Info.DefaultFont.
            if (Mode == ImgData.ItemType.STR)
            {
                string[] str = btnFont.Text.Split(new[] { Info.FontSep }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    Font fnt = new Font(str[0], float.Parse(str[1]), btnFont.Font.Style);
                    id = new ImgData(sq, spt, sz, tb.Text, fnt, fcol, lcol, pcol);
                }
                catch
                {
                    id = new ImgData(sq, spt, sz, tb.Text, Info.DefaultFont, fcol, lcol, pcol);
                }
            }
            else
            {
                id = new ImgData(sq, Mode, spt, sz, ds, lw, lcol, pcol, chkLine.Checked, chkPaint.Checked);
            }
            id.ID = ImgData.makeObjectID(sq, Mode, curPage);
            curPage.imgList.Add(id);
            src.Add(id);
            drawing = false;

            e.X -= sz.Width / 2;
            e.Y -= sz.Height / 2;

            ClearSelect();
            id = curPage.imgList[curPage.imgList.Count - 1];
            id.selected = true;
            selidx = curPage.imgList.Count - 1;
            curPage.curData = id;

            pbPage.Invalidate();

            return id;
        }

        /// <summary>
        /// Snaps the press point to the grid step in box pixels and clears the text box; drawing is
        /// raised only once the mouse moves with the button held.
        /// </summary>
        private void StartDrawing(Point pt)
        {
            startPoint = new Point((int)Subs.MultipleRound(pt.X, Pages.GridStep), (int)Subs.MultipleRound(pt.Y, Pages.GridStep));
            ClearText();
        }

        /// <summary>
        /// Both drag ends go back to the origin, so the preview check in Pb_Paint, which needs them
        /// to differ, fails.
        /// </summary>
        public void ClearDrawing()
        {
            startPoint = endPoint = new Point(0, 0);
            drawing = false;

            ClearText();
        }

        /// <summary>
        /// Draws the drag preview in box pixels. The corners are ordered with min and max, taken to
        /// page units with grid snapping and scaled back, so the preview sits on grid points. Pen
        /// width is the combo width times zoom. InfoText gives the size in page units rounded to
        /// nearest: 45 pixels at zoom 2 reads 23.
        /// </summary>
        private void execDrawing(Graphics g, Point st, Point ed)
        {
            Color lcol = btnLColor.BackColor;

            SolidBrush pbrush = new SolidBrush(btnPColor.BackColor);
            float lw = (cbWidth.SelectedIndex + 1) * zoom;
            Pen pen = new Pen(lcol, lw);
            pen.DashStyle = lineStyle;

            int sx = Math.Min(st.X, ed.X);
            int sy = Math.Min(st.Y, ed.Y);
            int ex = Math.Max(st.X, ed.X);
            int ey = Math.Max(st.Y, ed.Y);

            Point pa, pb;

            pa = convLocate(new Point(sx, sy));
            pb = convLocate(new Point(ex, ey));
            sx = (int)(pa.X * zoom);
            sy = (int)(pa.Y * zoom);
            ex = (int)(pb.X * zoom);
            ey = (int)(pb.Y * zoom);

            Rectangle r = new Rectangle(new Point(sx, sy), new Size(ex - sx, ey - sy));

            if (ctrlkey || shiftkey)
                r.Width = r.Height;
            InfoText = $"X={pa.X},Y={pa.Y}, W={(int)(r.Width / zoom + 0.5)}, H={(int)(r.Height / zoom + 0.5)}";
            switch (Mode)
            {
                // A line is drawn from start to end as dragged, not between the ordered corners,
                // and InfoText then shows its end point in W and H.
                case ImgData.ItemType.LIN:
                    pa = convLocate(st);
                    pb = convLocate(ed);
                    st = new Point((int)(pa.X * zoom), (int)(pa.Y * zoom));
                    ed = new Point((int)(pb.X * zoom), (int)(pb.Y * zoom));
                    if (ctrlkey || shiftkey)
                    {
                        modifyLine(ref st, ref ed);
                        pa = convLocate(st);
                        pb = convLocate(ed);
                    }
                    g.DrawLine(pen, st, ed);
                    InfoText = $"X={pa.X},Y={pa.Y}, W={pb.X}, H={pb.Y}";
                    break;

                case ImgData.ItemType.BOX:
                case ImgData.ItemType.FBX:
                    if (chkPaint.Checked)
                        g.FillRectangle(pbrush, r);
                    if (chkLine.Checked)
                        g.DrawRectangle(pen, r);

                    // With neither fill nor outline chosen, a gray dotted outline still shows the
                    // shape being drawn.
                    if (!(chkPaint.Checked | chkLine.Checked))
                    {
                        pen = new Pen(Color.Gray, 2.0f);
                        pen.DashStyle = DashStyle.Dot;
                        g.DrawRectangle(pen, r);
                    }
                    break;

                case ImgData.ItemType.CCL:
                case ImgData.ItemType.FCL:
                    if (chkPaint.Checked)
                        g.FillEllipse(pbrush, r);
                    if (chkLine.Checked)
                        g.DrawEllipse(pen, r);
                    if (!(chkPaint.Checked | chkLine.Checked))
                    {
                        pen = new Pen(Color.Gray, 2.0f);
                        pen.DashStyle = DashStyle.Dot;
                        g.DrawEllipse(pen, r);
                    }
                    break;

                // Text gets only a gray dotted frame while dragging.
                case ImgData.ItemType.STR:
                    pen = new Pen(Color.Gray, 2.0f);
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, r);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Draws one item into rect, in box pixels. The item's colours go to ScriptExe before its
        /// script runs, and the text the script returns may replace the item's text. Scripts
        /// starting with [ or containing tim{, ckb{, fmt{, bar{, img{ or dsp{ set fg. bar{ draws a
        /// gauge, img{ an embedded picture and dsp{ no shape; every other item, including tim{,
        /// ckb{, fmt{ and [ ones, is drawn as its shape. The colour-change flag is cleared at the
        /// end, so a script's change applies to this item only.
        /// </summary>
        public void execDraw(Graphics g, ImgData id, Rectangle rect, bool isscript = false)
        {
            bool fg = false;

            float lw = id.linewidth * zoom;
            using Pen pen = new Pen(id.Lcolor, lw);
            pen.DashStyle = id.lineStyle;

            ScriptExe.Lcolor = id.Lcolor; 
            ScriptExe.Bcolor = id.Pcolor;
            ScriptExe.Fcolor = id.Fcolor;
            using SolidBrush pbrush = new SolidBrush(id.Pcolor);

            string text = ScriptExe.execScript(id.Script, id);

            // A null script becomes empty so the StartsWith and Contains checks below can run.
            if (string.IsNullOrEmpty(id.Script))
                id.Script = "";

            if (id.Script.StartsWith("[", StringComparison.Ordinal))
            {
                fg = true;
            }
            if (id.Script.Contains("tim{"))
            {
                fg = true;
            }
            if (id.Script.Contains("ckb{"))
            {
                fg = true;
            }
            if (id.Script.Contains("fmt{"))
            {
                fg = true;
            }
            if (id.Script.Contains("bar{"))
            {
                fg = true;
                float val, max;
                // The gauge is drawn only with isscript set, a ScriptExe.Value whose first entry
                // parses through getValue and whose second parses as the maximum. A third entry V
                // makes it vertical; anything else, or no third entry, horizontal.
                if (isscript && ScriptExe.Value.Length > 1 && float.TryParse(ScriptExe.getValue(ScriptExe.Value[0]), out val) && float.TryParse(ScriptExe.Value[1], out max))
                {
                    int type;
                    if (ScriptExe.Value.Length > 2)
                    {
                        type = ScriptExe.Value[2] == "V" ? 2 : 1;
                    }
                    else
                    {
                        type = 1;   // default is 'H'
                    }

                    int rw;
                    Rectangle pr;
                    // Vertical fills from the bottom: height 100, value 30 and maximum 60 give a
                    // bar 50 high starting at Y + 50. Horizontal fills from the left: width 200
                    // with the same values gives a bar 100 wide.
                    if (type == 2)
                    {
                        rw = (int)(rect.Height * (val / max));
                        int ky = rect.Y + (rect.Height - rw);
                        pr = new Rectangle(new Point(rect.X, ky), new Size(rect.Width, rw));
                    }
                    else
                    {
                        rw = (int)(rect.Width * (val / max));
                        pr = new Rectangle(rect.Location, new Size(rw, rect.Height));
                    }
                    using Brush bgwhite = new SolidBrush(Color.White);
                    // The whole rect is cleared to white first, so the unfilled part shows white
                    // whatever lies behind it.
                    g.FillRectangle(bgwhite, rect);
                    g.FillRectangle(pbrush, pr);
                    if (id.drawline)
                    {
                        g.DrawRectangle(pen, rect);
                    }
                }
            }
            else if (id.Script.Contains("img{"))
            {
                if (isscript)
                {
                    fg = true;
                    try
                    {
                        // The number inside img{...} is resolved through ScriptExe.getValue and
                        // used one-based, 1 picking cdImage[0]. The picture is
                        // orientation-corrected and fitted into rect by convertAspect; a failure
                        // in any step draws nothing.
                        string script = Subs.getEnclosing(id.Script, "img{", "}");
                        int idx;
                        if (int.TryParse(ScriptExe.getValue(script), out idx))
                        {
                            using var stream = new MemoryStream(Pages.cdImage[idx-1].data);
                            using Image img = Subs.CorrectOrientation(Image.FromStream(stream));
                            stream.Close();
                            Rectangle pr = Subs.convertAspect(new Rectangle(0, 0, img.Width, img.Height), rect);
                            g.DrawImage(img, pr);
                        }
                    }
                    catch
                    {

                    }
                }
            }
            else if (id.Script.Contains("dsp{"))
            {
                fg = true;
            }
            else
            {
                // Round joins give round caps, as LineJoin.Round and LineCap.Round share the value
                // 2. For dash caps Bevel (1, a value DashCap lacks) becomes Triangle, while Miter
                // gives Flat and Round stays Round.
                if (id.lineJoin == LineJoin.Round)
                {
                    pen.StartCap = pen.EndCap = (LineCap)id.lineJoin;
                }

                pen.DashCap = id.lineJoin == LineJoin.Bevel ? DashCap.Triangle : (DashCap)id.lineJoin;
                pen.LineJoin = id.lineJoin;

                switch (id.type)
                {
                    case ImgData.ItemType.IMG:
                        if (id.bitmap == null)
                        {
                            break;
                        }
                        g.DrawImage(id.bitmap, rect);
                        break;

                    case ImgData.ItemType.LIN:
                        {
                            // A line runs from rect's location to the point held in its size; rect
                            // is then replaced by CalcLineRect, and drawString below places text
                            // in that area.
                            Point st = new Point(rect.Width, rect.Height);
                            g.DrawLine(pen, rect.Location, st);

                            // 点でクリックされるためlinewidth分の領域確保
                            rect = id.CalcLineRect(0, 0);
                        }
                        break;

                    case ImgData.ItemType.BOX:
                    case ImgData.ItemType.FBX:
                    case ImgData.ItemType.STR:
                        {
                            // A positive radius draws rounded or chamfered corners through
                            // cornerFillBox and cornerBox, filling first so the outline stays on
                            // top.
                            if (id.radius > 0)
                            {
                                if (id.paint)
                                {
                                    cornerFillBox(g, id, pbrush, rect);
                                }
                                if (id.drawline)
                                {
                                    cornerBox(g, id, pen, rect);
                                }
                            }
                            else
                            {
                                if (id.paint)
                                {
                                    g.FillRectangle(pbrush, rect);
                                }
                                if (id.drawline)
                                {
                                    g.DrawRectangle(pen, rect);
                                }
                            }
                        }
                        break;

                    case ImgData.ItemType.CCL:
                    case ImgData.ItemType.FCL:
                        if (id.paint)
                        {
                            g.FillEllipse(pbrush, rect);
                        }
                        if (id.drawline)
                        {
                            g.DrawEllipse(pen, rect);
                        }
                        break;

                    default:
                        break;
                }
            }
            // bar{ items never get text. With isscript, an item with fg set shows the script's
            // result; without it, such an item's text is emptied. Any non-null text is then drawn.
            if (!id.Script.Contains("bar{"))
            {
                if (isscript)
                {
                    if (fg)
                    {
                        id.text = text;
                    }
                }
                else if (fg && !string.IsNullOrEmpty(id.Script))
                {
                    id.text = string.Empty;
                }

                if (id.text != null)
                {
                    drawString(g, id, rect);
                }
            }
            ScriptExe.isColorChange = false;
        }

        /// <summary>
        /// Draws id.text in rect. Font size is zoomed and divided by the DPI ratio; a quarter of it
        /// is the side margin and a half the top and bottom inset. Vertical placement uses the
        /// whole text's height: for size 20, rect height 100 and text 40 high, UPPER starts at Y +
        /// 10, MIDDLE at Y + 30 and BOTTOM at Y + 50. A missing font is replaced by
        /// Info.DefaultFont on the item itself.
        /// </summary>
        private void drawString(Graphics g, ImgData id, Rectangle rect)
        {
            if (id.font == null)
            {
                id.font = Info.DefaultFont;
            }

            float fsz = ConvFontSize(id.font.Size * zoom);
            int fmargin = (int)fsz / 4;
            int fh = (int)fsz / 2;
            using Font fnt = new Font(id.font.FontFamily, fsz, id.font.Style);

            SolidBrush fbr;

            // A colour change made by the script overrides the item's text colour.
            if (ScriptExe.isColorChange)
                fbr = new SolidBrush(ScriptExe.Fcolor);
            else
                fbr = new SolidBrush(id.Fcolor);

            using StringFormat sf = new StringFormat();
            SizeF asz = g.MeasureString(id.text, fnt, rect.Width, sf);
            int bf = rect.Height - (int)asz.Height;
            int sx, sy;
            switch (id.alignV)
            {
                case ImgData.AlignV.UPPER:
                    sy = rect.Y + fh;
                    break;
                case ImgData.AlignV.MIDDLE:
                    sy = rect.Y + bf / 2;
                    break;
                case ImgData.AlignV.BOTTOM:
                    sy = rect.Y + bf - fh;
                    break;
                default:
                    sy = rect.Y + bf / 2;
                    break;
            }

            // When the text holds a part enclosed in single quotes, only that part is drawn;
            // otherwise the whole text.
            string sentence = Subs.getEnclosing(id.text, "'", "'");
            if( String.IsNullOrEmpty(sentence))
            {
                sentence = id.text;
            }

            // Each line is measured and aligned on its own, with carriage returns trimmed, and the
            // next one starts a measured height lower. LEFT and RIGHT keep Info.TextMargin plus
            // the quarter-size margin from the edge.
            string[] lines = sentence.Split('\n');
            foreach (string ln in lines)
            {
                string line = ln.Trim('\r');
                asz = g.MeasureString(line, fnt, rect.Width, sf);

                sx = rect.X;
                bf = rect.Width - (int)asz.Width;
                switch (id.align)
                {
                    case ImgData.Align.LEFT:
                        sx += Info.TextMargin + fmargin;
                        break;
                    case ImgData.Align.CENTER:
                        sx += bf / 2;
                        break;
                    case ImgData.Align.RIGHT:
                        sx += bf - Info.TextMargin - fmargin;
                        break;
                    default:
                        sx += bf / 2;
                        break;
                }
                // For dsp{ items with a script colour change, the rect is filled with the script's
                // background colour, and outlined when drawline is set, before the text is drawn.
                if (id.Script.Contains("dsp{") && ScriptExe.isColorChange)
                {
                    using SolidBrush fcol = new SolidBrush(ScriptExe.Bcolor);
                    g.FillRectangle(fcol, rect);
                    if (id.drawline)
                    {
                        using Pen pen = new Pen(ScriptExe.Lcolor, id.linewidth * zoom);
                        g.DrawRectangle(pen, rect);
                    }
                }
                Rectangle r = new Rectangle(sx, sy, rect.Width, rect.Height);
                g.DrawString(line, fnt, fbr, r);

                sy += (int)asz.Height;
            }
            fbr.Dispose();
        }

        /// <summary>
        /// Snaps the end onto the start's row or column, choosing the axis the drag covers more:
        /// start (0,0) and end (10,3) give end (10,0). A tie also goes horizontal.
        /// </summary>
        private void modifyLine(ref Point st, ref Point ed)
        {
            int lenX = Math.Abs(ed.X - st.X);
            int lenY = Math.Abs(ed.Y - st.Y);
            if (lenX < lenY)
                ed.X = st.X;
            else
                ed.Y = st.Y;
        }

        /// <summary>
        /// Outlines a box with corners of the zoomed radius. Round joins draw four quarter arcs,
        /// top-left from 180°, top-right from 270°, bottom-left from -270° (90°) and bottom-right
        /// from 0°; other joins draw a diagonal across each corner. The four sides then run between
        /// the corners, lengthened by shift, a sixth of the zoomed pen width, so they meet the
        /// corner pieces under a thick pen.
        /// </summary>
        private void cornerBox(Graphics g, ImgData id, Pen pen, Rectangle rct)
        {
            Rectangle rc;
            int rad = (int)(id.radius * zoom);
            int diameter = rad * 2;
            int shift = (int)(id.linewidth * zoom / 6);
            int shift2 = rad + shift;

            if (id.lineJoin == LineJoin.Round)
            {
                // 角丸矩形
                rc = new Rectangle(rct.X, rct.Y, diameter, diameter);
                g.DrawArc(pen, rc, 180, 90);
                rc = new Rectangle(rct.X + rct.Width - diameter, rct.Y, diameter, diameter);
                g.DrawArc(pen, rc, 270, 90);
                rc = new Rectangle(rct.X, rct.Y + rct.Height - diameter, diameter, diameter);
                g.DrawArc(pen, rc, -270, 90);
                rc = new Rectangle(rct.X + rct.Width - diameter, rct.Y + rct.Height - diameter, diameter, diameter);
                g.DrawArc(pen, rc, 0, 90);
            }
            else
            {
                // 面取する
                g.DrawLine(pen, rct.X - shift, rct.Y + shift2, rct.X + shift2, rct.Y - shift);
                g.DrawLine(pen, rct.X + rct.Width - shift2, rct.Y - shift, rct.X + rct.Width + shift, rct.Y + shift2);
                g.DrawLine(pen, rct.X + rct.Width + shift, rct.Y + rct.Height - shift2, rct.X + rct.Width - shift2, rct.Y + rct.Height + shift);
                g.DrawLine(pen, rct.X + shift2, rct.Y + rct.Height + shift, rct.X - shift, rct.Y + rct.Height - shift2);
            }

            g.DrawLine(pen, rct.X + rad - shift, rct.Y, rct.X + rct.Width - rad + shift, rct.Y);
            g.DrawLine(pen, rct.X + rad - shift, rct.Y + rct.Height, rct.X + rct.Width - rad + shift, rct.Y + rct.Height);
            g.DrawLine(pen, rct.X, rct.Y + rad -shift, rct.X, rct.Y + rct.Height - rad + shift);
            g.DrawLine(pen, rct.X + rct.Width, rct.Y + rad - shift, rct.X + rct.Width, rct.Y + rct.Height - rad + shift);
        }

        /// <summary>
        /// Fills the same shape: an octagon through the points where the corners begin, plus a
        /// quarter pie in each corner for Round joins. With radius 10 at zoom 1 the octagon cuts 10
        /// px off each corner and the pies, 20 px across, round them out. Without Round the octagon
        /// alone gives chamfered corners.
        /// </summary>
        private void cornerFillBox(Graphics g, ImgData id, Brush pen, Rectangle rct)
        {
            Rectangle rc;
            int rad = (int)(id.radius * zoom);
            int diameter = rad * 2;

            if (id.lineJoin == LineJoin.Round)
            {
                // 角丸矩形
                rc = new Rectangle(rct.X, rct.Y, diameter, diameter);
                g.FillPie(pen, rc, 180, 90);
                rc = new Rectangle(rct.X + rct.Width - diameter, rct.Y, diameter, diameter);
                g.FillPie(pen, rc, 270, 90);
                rc = new Rectangle(rct.X, rct.Y + rct.Height - diameter, diameter, diameter);
                g.FillPie(pen, rc, -270, 90);
                rc = new Rectangle(rct.X + rct.Width - diameter, rct.Y + rct.Height - diameter, diameter, diameter);
                g.FillPie(pen, rc, 0, 90);
            }
            Point[] p =
                  {
                    new Point(rct.X+rad, rct.Y),
                    new Point(rct.X + rct.Width-rad, rct.Y),
                    new Point(rct.X + rct.Width, rct.Y + rad),
                    new Point(rct.X + rct.Width, rct.Y + rct.Height - rad),
                    new Point(rct.X + rct.Width - rad, rct.Y + rct.Height),
                    new Point(rct.X + rad, rct.Y + rct.Height),
                    new Point(rct.X, rct.Y + rct.Height - rad),
                    new Point(rct.X, rct.Y + rad),
                };
            g.FillPolygon(pen, p, FillMode.Winding);
        }

        /// <summary>
        /// Box pixels to page units: divide by zoom, then Subs.MultipleRound with the page's grid
        /// step; x = 47 at zoom 2 is 23.5 before that step.
        /// </summary>
        public Point convLocate(Point pt)
        {
            float grid = Pages.GridStep;

            int spx = (int)Subs.MultipleRound(pt.X / zoom, grid);
            int spy = (int)Subs.MultipleRound(pt.Y / zoom, grid);
            return new Point(spx, spy);
        }

        /// <summary>
        /// Box pixels to page units without grid snapping, truncating: 45 at zoom 2 gives 22.
        /// </summary>
        public Size convSize(Size sz)
        {
            return new Size((int)(sz.Width / zoom), (int)(sz.Height / zoom));
        }

        public float convLineWidth(float px)
        {
            return px * zoom;
        }

        /// <summary>
        /// Page units to box pixels, each value truncated after scaling.
        /// </summary>
        private Rectangle convRect(Point pt, Size sz)
        {
            Point spt = new Point((int)(pt.X * zoom), (int)(pt.Y * zoom));
            Size ssz = new Size((int)(sz.Width * zoom), (int)(sz.Height * zoom));
            return new Rectangle(spt, ssz);
        }

        /// <summary>
        /// Same, grown by s on each axis and kept centred: s = 4 moves the corner 2 up and left and
        /// adds 4 to width and height.
        /// </summary>
        public Rectangle convRect(Point pt, Size sz, int s)
        {
            Point spt = new Point((int)(pt.X * zoom), (int)(pt.Y * zoom));
            Size ssz = new Size((int)(sz.Width * zoom), (int)(sz.Height * zoom));
            return new Rectangle(spt.X - s / 2, spt.Y - s / 2, ssz.Width + s, ssz.Height + s);
        }

        /// <summary>
        /// idx counts from the end of the list: with five items, idx 0 is position 4 and idx 4 is
        /// position 0. An idx past the list gives a negative position and does nothing.
        /// </summary>
        public void SelectIndex(int idx, bool sel = true)
        {
            selidx = curPage.imgList.Count - idx - 1;
            if (selidx >= 0)
            {
                ImgData id = curPage.imgList[selidx];
                id.selected = sel;
                ViewInterface(id);
            }
        }

        public void ClearSelect()
        {
            foreach (ImgData id in curPage.imgList)
            {
                id.selected = false;
            }
            selidx = -1;
        }

        /// <summary>
        /// Same on the page at the given index, which need not be the current one.
        /// </summary>
        public void ClearSelect(int page)
        {
            foreach (ImgData id in Pages.Page[page].imgList)
            {
                id.selected = false;
            }
            selidx = -1;
        }

        /// <summary>
        /// Selects the topmost unlocked item under pt, in box pixels, with its zoomed line width as
        /// tolerance, and deselects every other item. The scan runs from the end of the list, the
        /// items drawn on top. A locked or INI item under pt is deselected and the search goes on
        /// beneath it. Returns the position found or -1, and updates the toolbar either way.
        /// </summary>
        public int Select(Point pt)
        {
            int ret = -1;
            bool fg = false;
            ImgData? id = null;
            for (int j = curPage.imgList.Count - 1; j >= 0; j--)
            {
                ImgData wk = curPage.imgList[j];
                if (!fg && isContain(wk, pt, (int)(wk.linewidth * zoom)))
                {
                    if (!wk.LOCK && wk.type != ImgData.ItemType.INI)
                    {
                        wk.selected = true;
                        fg = true;
                        ret = j;
                        id = wk;
                        selidx = j;
                        InfoText = $"X={wk.X}, Y={wk.Y}, W={wk.W}, H={wk.H}";
                    }
                    else
                    {
                        wk.selected = false;
                    }
                }
                else
                {
                    wk.selected = false;
                }
            }
            ViewInterface(id);
            setCheckbox();
            return ret;
        }

        /// <summary>
        /// With mod (Ctrl or Shift), the topmost unlocked item under pt has its selection toggled
        /// and the others keep theirs; the margin adds Info.SelectMargin, half the zoomed line
        /// width and 2 px. Without mod a plain Select runs unless a drag has just moved or scaled
        /// items.
        /// </summary>
        public int Select(Point pt, bool mod)
        {
            int ret = -1;

            // ドラッグ移動検出後はMouseUpでは反映しない
            if (!mod)
            {
                if (moving_end == false)
                {
                    // 移動指示が下りていなければ最上から指定
                    ret = Select(pt);
                }
            }
            else
            {
                for (int j = curPage.imgList.Count - 1; j >= 0; j--)
                {
                    ImgData wk = curPage.imgList[j];
                    int mag = (int)(Info.SelectMargin + wk.linewidth * zoom / 2 + 2);
                    if (isContain(wk, pt, mag))
                    {
                        if (!wk.LOCK && wk.type != ImgData.ItemType.INI)
                        {
                            wk.selected = !wk.selected;
                            selidx = j;
                            ClearText();
                            setCheckbox();
                            return j;
                        }
                        else
                        {
                            wk.selected = false;
                            setCheckbox();
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the last selected item in list order, the topmost one drawn, or null.
        /// </summary>
        ImgData? GetSelected()
        {
            ImgData? id = null;
            for (int j = 0; j < curPage.imgList.Count; j++)
            {
                if (curPage.imgList[j].selected)
                {
                    id = curPage.imgList[j];
                }
            }

            return id;
        }

        /// <summary>
        /// Syncs the fill and line check boxes with the selection: a single item shows its own
        /// states, several show Checked when all agree, Unchecked when none and Indeterminate when
        /// mixed. The colour buttons take the last selected item's colours. With nothing selected,
        /// the boxes are cleared only in pointer mode, so a drawing mode keeps its choice.
        /// </summary>
        private void setCheckbox()
        {
            int cnt = 0, linecnt = 0, pntcnt = 0;

            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    cnt++;
                    if (id.paint)
                        pntcnt++;
                    if (id.drawline)
                        linecnt++;
                    btnLColor.BackColor = id.Lcolor;
                    btnPColor.BackColor = id.Pcolor;
                    btnFColor.BackColor = id.Fcolor;
                }
            }
            if (cnt > 0)
            {
                if (cnt > 1)
                {
                    if (linecnt == 0)
                    {
                        chkLine.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        if (cnt == linecnt)
                            chkLine.CheckState = CheckState.Checked;
                        else
                            chkLine.CheckState = CheckState.Indeterminate;
                    }

                    if (pntcnt == 0)
                    {
                        chkPaint.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        if (cnt == pntcnt)
                            chkPaint.CheckState = CheckState.Checked;
                        else
                            chkPaint.CheckState = CheckState.Indeterminate;
                    }
                }
                else
                {
                    chkPaint.CheckState = pntcnt > 0 ? CheckState.Checked : CheckState.Unchecked;
                    chkLine.CheckState = linecnt > 0 ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            else
            {
                if (Mode == ImgData.ItemType.PTR)
                {
                    chkLine.CheckState = CheckState.Unchecked;
                    chkPaint.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Ctrl plus wheel steps zoom by 0.5 above half of Info.ZoomMax and by 0.25 below, moving
        /// cbScale one entry per step, and clamps to 0.25 up to ZoomMax with the first or last
        /// entry. The canvas is then recentred on the cursor's page point, but only on a page with
        /// at least one item, since the loop body runs at most once.
        /// </summary>
        private void Pb_MouseWheel(object? sender, MouseEventArgs e)
        {
            if (ctrlkey)
            {
                int index = cbScale.SelectedIndex;
                if (e.Delta < 0)
                {
                    zoom -= zoom > Info.ZoomMax / 2 ? 0.5f : 0.25f;
                    index--;
                }
                else
                {
                    zoom += zoom > Info.ZoomMax / 2 ? 0.5f : 0.25f;
                    index++;
                }
                if (zoom < 0.25f)
                {
                    zoom = 0.25f;
                    index = 0;
                }
                if (zoom >= Info.ZoomMax)
                {
                    zoom = Info.ZoomMax;
                    index = cbScale.Items.Count - 1;
                }

                cbScale.SelectedIndex = index;

                foreach (ImgData id in curPage.imgList)
                {
                    moveCanvas(convLocate(e.Location));
                    break;
                }

                pbPage.Invalidate();
            }
        }

        /// <summary>
        /// WinForms raises MouseClick before MouseUp, so moving_end still holds the drag's state
        /// here and the click that ends a drag leaves the selection alone. Otherwise the click
        /// selects with Ctrl or Shift as modifiers, which are then cleared.
        /// </summary>
        private void Pb_MouseClick(object? sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !drawing)
            {
                if (!moving_end)
                {
                    if (!selected)
                    {
                        selidx = Select(e.Location, ctrlkey | shiftkey);
                        if (selidx < 0)
                            selected = false;
                        else
                            selected = true;
                        ctrlkey = shiftkey = false;
                    }
                }
                pbPage.Invalidate();
            }
        }

        /// <summary>
        /// In pointer mode a left press opens a TaskStack entry, closed on MouseUp when something
        /// changed, and anchors the rubber band, active only when nothing is under the pointer
        /// (zm_sh 0). In a drawing mode it starts a drawing drag, unless Info.Trial is set and the
        /// page already holds more than Info.MaxObjectInDemo items, when mainForm.DemoMsg is called
        /// instead. Ctrl blocks both; a right press sets zm_sh to -1.
        /// </summary>
        private void Pb_MouseDown(object? sender, MouseEventArgs e)
        {
            if (!ctrlkey && e.Button == MouseButtons.Left)
            {
                if (Mode == ImgData.ItemType.PTR)
                {
                    TaskStack.Stock(curPage, false);
                    selst = e.Location;
                    selsiz = Size.Empty;
                    if (zm_sh == 0)
                    {
                        selection = true;
                    }
                    else
                    {
                        selection = false;
                    }
                }
                else
                {
                    if (Info.Trial && curPage.imgList.Count > Info.MaxObjectInDemo)
                    {
                        mainForm.DemoMsg();
                        return;
                    }
                    Cursor.Current = Cursors.Cross;
                    StartDrawing(e.Location);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                zm_sh = -1;
            }
        }

        /// <summary>
        /// Commits a pointer-mode gesture. A rubber band dragged more than 2 px on either axis
        /// selects what it touches, refreshes the grid and shows the properties of a single
        /// selected item, or the defaults for none or several. A change made by the drag closes the
        /// TaskStack entry; execMoving and execScaling raise it. Drag flags are cleared in every
        /// mode.
        /// </summary>
        private void Pb_MouseUp(object? sender, MouseEventArgs e)
        {
            if (Mode == ImgData.ItemType.PTR)
            {
                if (selection)
                {
                    if (Math.Abs(e.Location.X - selst.X) > 2 || Math.Abs(e.Location.Y - selst.Y) > 2)
                    {
                        searchSelection();
                        pbPage.Invalidate();
                        dgv.Flush(curPage.imgList);
                        ImgData id = new ImgData();
                        if (isMultiSelect(ref id) == 1)
                        {
                            ViewInterface(id);
                        }
                        else
                        {
                            ViewInterface(null);
                        }
                    }
                    selection = false;
                }

                if (changed)
                {
                    TaskStack.Stock(null, true);
                    changed = false;
                }
            }
            moving_end = false;
            selected = false;
        }

        private void Pb_MouseLeave(object? sender, EventArgs e)
        {
        }

        private void Pb_MouseHover(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Deltas are taken from curPoint, the last pointer-mode position. With no button, pointer
        /// mode tracks the pointer and sets zm_sh and the cursor for the selected item under it,
        /// and a drawing mode shows the cross. With the left button and no Ctrl, pointer mode
        /// moves, scales or grows the rubber band, and a drawing mode raises drawing and stores the
        /// grid-snapped end for the preview.
        /// </summary>
        private void Pb_MouseMove(object? sender, MouseEventArgs e)
        {
            float grid = Pages.GridStep;

            int zx = e.X - curPoint.X;
            int zy = e.Y - curPoint.Y;

            if (e.Button == MouseButtons.None)
            {
                if (Mode == ImgData.ItemType.PTR)
                {
                    curPoint = e.Location;

                    if (selidx > -1)
                    {
                        searchScale(e.Location);
                    }
                    else
                    {
                        zm_sh = 0;
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Cross;
                    drawing = false;
                }
            }
            else if (!ctrlkey && e.Button == MouseButtons.Left)
            {
                if (Mode == ImgData.ItemType.PTR)
                {
                    execMoveExpansion(e.Location, zx, zy);
                    curPoint = e.Location;
                    drawing = false;
                    pbPage.Invalidate();
                }
                else
                {
                    Cursor.Current = Cursors.Cross;
                    drawing = true;

                    int ex = (int)Subs.MultipleRound(e.X, grid);
                    int ey = (int)Subs.MultipleRound(e.Y, grid);
                    endPoint = new Point(ex, ey);

                    pbPage.Invalidate();
                }
            }
        }

        /// <summary>
        /// Applies drag deltas in whole grid steps. Below zoom 1 pixel deltas are summed in page
        /// units; otherwise pixels are summed and divided by zoom. Once the sum reaches a grid step
        /// it is applied and reduced by a remainder: at zoom 2 with step 10, 24 px gives 12 page
        /// units, execScaling gets 12 and DX % 24 leaves 0. zm_sh 15 moves the selection; any other
        /// code goes to execScaling and raises moving_end. With zm_sh 0 the rubber band grows by
        /// the raw pixel deltas.
        /// </summary>
        private void execMoveExpansion(Point e, int zx, int zy)
        {
            if (selidx > -1)
            {
                float bx, by;
                float grid = Pages.GridStep;
                if (zoom < 1.0f)
                {
                    DX += zx / zoom;
                    DY += zy / zoom;
                    bx = DX;
                    by = DY;
                }
                else
                {
                    DX += zx;
                    DY += zy;
                    bx = DX / zoom;
                    by = DY / zoom;
                }

                if (zm_sh != 15)
                {
                    if (Math.Abs(bx) >= grid)
                    {
                        execScaling((int)bx, 0);
                        DX %= bx * zoom;

                    }
                    if (Math.Abs(by) >= grid)
                    {
                        execScaling(0, (int)by);
                        DY %= by * zoom;
                    }
                    moving_end = true;
                }
                else
                {
                    if (Math.Abs(bx) >= grid)
                    {
                        moving_end = execMoving(e, (int)bx, 0);
                        DX %= bx * zoom;
                    }
                    if (Math.Abs(by) >= grid)
                    {
                        moving_end = execMoving(e, 0, (int)by);
                        DY %= by * zoom;
                    }
                }
            }

            if (zm_sh == 0)
            {
                selsiz.Width += zx;
                selsiz.Height += zy;
            }
        }

        private bool isMultiSelect()
        {
            int idx = 0;
            foreach (ImgData id in curPage.imgList)
            {
                if (id.selected)
                {
                    idx++;
                }
            }
            return idx > 1;
        }

        /// <summary>
        /// Counts the selected items and leaves id at the last one; with none, id keeps what the
        /// caller passed in.
        /// </summary>
        private int isMultiSelect(ref ImgData id)
        {
            int idx = 0;
            foreach (ImgData wk in curPage.imgList)
            {
                if (wk.selected)
                {
                    idx++;
                    id = wk;
                }
            }
            return idx;
        }

        /// <summary>
        /// List position of the item whose index field equals ID, or -1.
        /// </summary>
        private int getIndex(int ID)
        {
            int cnt = 0;
            foreach (ImgData id in curPage.imgList)
            {
                if (id.index == ID)
                    return cnt;
                cnt++;
            }

            return -1;
        }

        /// <summary>
        /// Normalises the rubber band as Pb_Paint does, converts it to page units and selects every
        /// unlocked non-INI item it touches. Other items are deselected unless Ctrl or Shift is
        /// held, which makes the band add to the selection. selidx ends at the last item selected.
        /// </summary>
        private void searchSelection()
        {
            Point tl = selst;
            Size sz = selsiz;

            if (sz.Width < 0)
            {
                tl.X += sz.Width;
                sz.Width *= -1;
            }
            if (sz.Height < 0)
            {
                tl.Y += sz.Height;
                sz.Height *= -1;
            }

            Rectangle rect = new Rectangle(convLocate(tl), convSize(sz));

            foreach (ImgData id in curPage.imgList)
            {
                if (isContain(id, rect))
                {
                    if (!id.LOCK && id.type != ImgData.ItemType.INI)
                    {
                        id.selected = true;
                        selidx = getIndex(id.index);
                    }
                }
                else if (!ctrlkey && !shiftkey)
                {
                    id.selected = false;
                }
            }
            setCheckbox();
        }

        /// <summary>
        /// An item counts as touched when one of (X, Y), (X + W, Y), (X, Y + H) or (X + W, Y + H)
        /// lies in rect, or when rect's left and right both fall inside the item's span while its
        /// vertical span overlaps the item's, or the same with the axes swapped.
        /// </summary>
        private bool isContain(ImgData id, Rectangle rect)
        {
            int sx, sy, sw, sh;

            sx = rect.X;
            sy = rect.Y;
            sw = rect.Width;
            sh = rect.Height;

            if (id.type == ImgData.ItemType.LIN)
            {
                return lineContain(id, rect);
            }
            else
            {
                if (rect.Contains(new Point(id.X, id.Y)) || rect.Contains(new Point(id.X + id.W, id.Y)) ||
                    rect.Contains(new Point(id.X, id.Y + id.H)) || rect.Contains(new Point(id.X + id.W, id.Y + id.H)))
                {
                    return true;
                }
                else if (sx > id.X && sx + sw < id.X + id.W && sy + sh > id.Y && sy < id.Y + id.H)
                { // 縦に断ち割るように矩形が含まれている
                    return true;
                }
                else if (sy > id.Y && sy + sh < id.Y + id.H && sx + sw > id.X && sx < id.X + id.W)
                { // 横に断ち割るように矩形が含まれている
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tests a line, whose end point is read from W and H, against a rectangle. An end inside
        /// wins at once, and a line whose bounding box misses rect loses. Otherwise slope and
        /// intercept give where the line crosses rect's left and right edges and its top and bottom
        /// edges, and any crossing inside rect counts. An infinite slope is replaced by 1 with
        /// intercept 0 first.
        /// </summary>
        private bool lineContain(ImgData id, Rectangle rect)
        {
            int sx, sy, sw, sh, ix, iy, iw, ih;

            sx = rect.X;
            sy = rect.Y;
            sw = rect.Width;
            sh = rect.Height;

            ix = id.X;
            iy = id.Y;
            iw = id.W;
            ih = id.H;

            if (rect.Contains(new Point(ix, iy)) || rect.Contains(new Point(iw, ih)))
            {
                return true;
            }

            float rate = (float)(ih - iy) / (iw - ix);

            if ((sx + sw < Math.Min(ix, iw)) || (sx > Math.Max(ix, iw)) || (sy + sh < Math.Min(iy, ih)) || (sy > Math.Max(iy, ih)))
            {
                return false;
            }

            float b = iy - ix * rate;
            if (float.IsInfinity(rate))
            {
                rate = 1.0f;
                b = 0;
            }

            int yx = (int)(rate * sx + b);
            int xy = (int)((sy - b) / rate);

            int yx1 = (int)(rate * (sx + sw) + b);
            int xy1 = (int)((sy + sh - b) / rate);

            if (rate == 0)              // 水平線
            {
                xy = ix;
                xy1 = iw;
            }

            if (b == 0)                 // 垂直線
            {
                xy = ix;
                xy1 = iw;
            }

            if ( (rect.Contains(new Point(sx + 1, yx))) ||
                 (rect.Contains(new Point(xy, sy + 1))) ||
                 (rect.Contains(new Point(sx + sw - 1, yx1))) ||
                 (rect.Contains(new Point(xy1, sy + sh - 1))))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Point test in box pixels: lines go to lineContain, other items to their rectangle
        /// widened by linewidth pixels.
        /// </summary>
        private bool isContain(ImgData id, Point pt, int linewidth)
        {
            if (id.type == ImgData.ItemType.LIN)
            {
                return lineContain(id, pt, linewidth);
            }

            return convRect(id.locate, id.size, linewidth).Contains(pt);
        }

        /// <summary>
        /// Tests a line against a box pixel point with tolerance c. A line whose extent on one axis
        /// is at most c counts as vertical or horizontal and is tested against a band 2c across,
        /// scaled to pixels and kept at least c wide. Otherwise pt goes to page units, must lie in
        /// the line's bounding box, and the line's y at pt.X and its x at pt.Y must both be within
        /// c: for a line from (0,0) to (100,50), page point (40,21) gives y 20 and x 42, a hit for
        /// c = 2.
        /// </summary>
        private bool lineContain(ImgData id, Point pt, int c)
        {
            int sx, sy, ex, ey, dif = c;
            int l, n;

            sx = Math.Min(id.X, id.W);
            sy = Math.Min(id.Y, id.H);
            ex = Math.Max(id.X, id.W);
            ey = Math.Max(id.Y, id.H);
            // 垂直、水平の線ならシンプルに矩形で検出

            if ((ex - sx <= c) || (ey - sy <= c))       // 線幅以下なら垂直、またはフラット線とみなす
            {
                Rectangle rect;
                Point loc;
                Size size;
                if (ex - sx <= c)                       // 垂直線
                {
                    loc = new Point(sx - c, sy);
                    size = new Size(c * 2, ey - sy);
                }
                else                                    // フラットな水平線
                {
                    loc = new Point(sx, sy - c);
                    size = new Size(ex - sx, c * 2);
                }
                rect = convRect(loc, size);
                if (rect.Width == 0)
                    rect.Width = c;
                if (rect.Height == 0)
                    rect.Height = c;
                return rect.Contains(pt);
            }

            Point pp = convLocate(pt);

            // 範囲以外なら不正解
            if ((pp.X < Math.Min(id.X, id.W)) || (pp.X > Math.Max(id.X, id.W)) ||
               (pp.Y < Math.Min(id.Y, id.H)) || (pp.Y > Math.Max(id.Y, id.H)))
            {
                return false;
            }

            float mgn = (float)(id.H - id.Y) / (id.W - id.X);
            float seg = id.Y - id.X * mgn;

            l = (int)(mgn * pp.X + seg);
            n = (int)((pp.Y - seg) / mgn);

            if ((l - dif <= pp.Y && l + dif >= pp.Y) && (n - dif <= pp.X && n + dif >= pp.X))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves every selected item by (zx, zy) page units, snaps it to the grid step, a line's
        /// end point too, and copies location and size into X, Y, W and H. The outer loop only
        /// checks that some item is selected and breaks after one pass. Locked and INI items lose
        /// their selection instead of moving. Returns true when anything moved, and raises changed
        /// for MouseUp.
        /// </summary>
        private bool execMoving(Point e, int zx, int zy)
        {
            int cnt = 0;
            int step = Pages.GridStep;

            foreach (ImgData id in curPage.imgList) // 対象オブジェクトの有無確認
            {
                if (id.selected)
                {
                    foreach (ImgData wk in curPage.imgList)
                    {
                        if (wk.selected)
                        {
                            if (!wk.LOCK && wk.type != ImgData.ItemType.INI)
                            {
                                wk.locate.X += zx;
                                wk.locate.Y += zy;

                                if (wk.type == ImgData.ItemType.LIN)
                                {
                                    wk.size.Width += zx;
                                    wk.size.Height += zy;
                                }
                                cnt++;

                                if (wk.type == ImgData.ItemType.LIN)
                                {
                                    wk.size.Width = (int)Subs.MultipleRound(wk.size.Width, step);
                                    wk.size.Height = (int)Subs.MultipleRound(wk.size.Height, step);
                                }
                                wk.locate.X = (int)Subs.MultipleRound(wk.locate.X, step);
                                wk.locate.Y = (int)Subs.MultipleRound(wk.locate.Y, step);
                                wk.X = wk.locate.X;
                                wk.Y = wk.locate.Y;
                                wk.W = wk.size.Width;
                                wk.H = wk.size.Height;

                                changed = true;
                                InfoText = $"X={wk.X}, Y={wk.Y}, W={wk.W}, H={wk.H}";
                            }
                            else
                            {
                                wk.selected = false;
                            }
                        }
                        else
                        {
                            wk.selected = false;
                        }
                    }
                    break;
                }
            }
            return cnt > 0;
        }

        /// <summary>
        /// Sets zm_sh and the cursor for the pointer position. With several items selected they are
        /// tried in list order: each miss resets zm_sh and the cursor, and the first hit decides.
        /// With one, the item at selidx is tried. Exceptions are swallowed.
        /// </summary>
        private void searchScale(Point e)
        {
            try
            {
                if (isMultiSelect())
                {
                    foreach (ImgData id in curPage.imgList)
                    {
                        if (searching(id, e))
                        {
                            if (zm_sh == 0)
                                continue;
                            return;
                        }
                        else
                        {
                            zm_sh = 0;
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
                else
                {
                    ImgData id = curPage.imgList[selidx];

                    if (id != null)
                    {
                        if (!searching(id, e))
                        {
                            zm_sh = 0;
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
            }
        }
        /// <summary>
        /// Tests a selected item against the pointer and, on a hit, sets zm_sh and the cursor. A
        /// line's tolerance shrinks as zoom grows, 10 px at zoom 1 and 6 at zoom 5; a box uses its
        /// zoomed line width plus Info.SelectMargin. Returns false for a miss or an unselected
        /// item, leaving zm_sh to the caller.
        /// </summary>
        private bool searching(ImgData id, Point e)
        {
            int margin;       // 枠線からの感度
            int c;              // 線幅の半分
            if (id.type == ImgData.ItemType.LIN)
            {
                margin = (int)((10.0f - zoom) + 1);
                c = 0;
            }
            else
            {
                margin = (int)(id.linewidth * zoom);
                c = Info.SelectMargin;
            }

            if (id.selected && isContain(id, e, margin + c))
            {
                if (id.type == ImgData.ItemType.LIN)
                {
                    // Each end of a line has a grab zone of c page units: 1 up to length 15,
                    // otherwise 3 percent plus 1, so length 200 gives 7. Near the start zm_sh
                    // becomes 3, near the end 12, and anywhere else 15, a move.
                    double size = (int)id.GetLineLength();
                    c = size <= 15 ? 1 : (int)(size * 0.03) + 1;
                    int px = (int)Subs.MultipleRound(e.X / zoom, 1);
                    int py = (int)Subs.MultipleRound(e.Y / zoom, 1);

                    Point pt = new Point(px, py);

                    // 直線の時は端の拡大カーソルを表示するが、表示する範囲を制限する
                    // 時間単位：始点の上方向拡大矢印　順時計回りに0[0]～15[F]
                    // 拡大矢印　3-12-15 ***

                    if (pt.X >= id.X - c && pt.X <= id.X + c && pt.Y > id.Y - c && pt.Y <= id.Y + c)
                    {
                        zm_sh = 3;
                    }
                    else if (pt.X >= id.W - c && pt.X <= id.W + c && pt.Y > id.H - c && pt.Y <= id.H + c)
                    {
                        zm_sh = 12;
                    }
                    else
                    {
                        zm_sh = 15;
                    }
                }
                else
                {
                    // For a box each edge band the pointer lies in sets a bit, the band lying
                    // outside the widened frame and reaching c pixels beyond it: 1 left, 2 top, 4
                    // right, 8 bottom. Two bits mark a corner, 3 top-left, 6 top-right, 9
                    // bottom-left and 12 bottom-right; no bit means inside the body.
                    Rectangle rct = convRect(id.locate, id.size, margin);

                    if (e.X <= rct.Left && e.X >= rct.Left - c) // 左辺
                    {
                        zm_sh |= 1;
                    }
                    else
                    {
                        zm_sh &= ~1;
                    }
                    if (e.Y <= rct.Top && e.Y >= rct.Top - c) // 上辺
                    {
                        zm_sh |= 2;
                    }
                    else
                    {
                        zm_sh &= ~2;
                    }
                    if (e.X >= rct.Right && e.X <= rct.Right + c) // 右辺
                    {
                        zm_sh |= 4;
                    }
                    else
                    {
                        zm_sh &= ~4;
                    }
                    if (e.Y >= rct.Bottom && e.Y <= rct.Bottom + c) // 下辺
                    {
                        zm_sh |= 8;
                    }
                    else
                    {
                        zm_sh &= ~8;
                    }
                }

                // Single edges get the matching two-way arrow and corners a diagonal one; anything
                // else, including no edge, gets the four-way cursor and becomes 15, a move.
                switch (zm_sh)
                {
                    case 1:
                    case 4:
                        Cursor.Current = Cursors.SizeWE;
                        break;
                    case 2:
                    case 8:
                        Cursor.Current = Cursors.SizeNS;
                        break;
                    case 6:
                    case 9:
                        Cursor.Current = Cursors.SizeNESW;
                        break;
                    case 3:
                    case 12:
                        Cursor.Current = Cursors.SizeNWSE;
                        break;
                    default:
                        Cursor.Current = Cursors.SizeAll;
                        zm_sh = 15;
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scales every selected item, or with one selected the item at selidx when it is in range,
        /// and raises changed for MouseUp.
        /// </summary>
        private void execScaling(int zx, int zy)
        {
            if (isMultiSelect())
            {
                foreach (ImgData id in curPage.imgList) // 対象オブジェクトの有無確認
                {
                    if (id.selected)
                    {
                        scaling(id, zx, zy);
                    }
                }
            }
            else
            {
                if (selidx > -1 && selidx < curPage.imgList.Count)
                {
                    ImgData id = curPage.imgList[selidx];

                    if (id != null)
                    {
                        scaling(id, zx, zy);
                    }
                }
            }
            changed = true;
        }

        /// <summary>
        /// Applies one drag step of zm_sh to an item. Left and top codes move the location and
        /// right and bottom grow the size; with Ctrl or Shift the corner codes keep proportions
        /// through ratio. Sizes are then held to at least one grid step and the location snapped;
        /// when the left or top edge moves, the size shrinks by how far the snapped edge moved, so
        /// the opposite edge stays: step 10, code 1, zx -10, X 50 and width 40 give X 40 and width
        /// 50, the right edge still at 90.
        /// </summary>
        private void scaling(ImgData id, int zx, int zy)
        {
            bool wf = true, hf = true;

            int bpx = id.locate.X;
            int bpy = id.locate.Y;
            switch (zm_sh)
            {
                case 1:     // ←
                    id.locate.X += zx;
                    hf = false;
                    break;
                case 2:     // ↑
                    id.locate.Y += zy;
                    wf = false;
                    break;
                case 4:     // →
                    id.size.Width += zx;
                    hf = false;
                    break;
                case 8:     // ↓
                    id.size.Height += zy;
                    wf = false;
                    break;
                case 6:     // ↗
                    id.locate.Y += zy;
                    if (ctrlkey || shiftkey)
                    {
                        id.size.Width += zx;
                        id.size.Width = (int)(id.size.Height * id.ratio.Y);
                    }
                    else
                        id.size.Width += zx;
                    break;
                case 9:     // ↘
                    id.locate.X += zx;
                    if (ctrlkey || shiftkey)
                    {
                        id.size.Height = (int)(id.size.Width * id.ratio.X);
                    }
                    else
                        id.size.Height += zy;
                    break;
                case 3:     // ↖
                    if (id.type == ImgData.ItemType.LIN)
                    {
                        lineVH(id, zx, zy, true);
                        wf = hf = false;
                    }
                    else
                    {
                        id.locate.X += zx;
                        if (ctrlkey || shiftkey)
                        {
                            int ny = id.size.Height - (int)(id.size.Width * id.ratio.X);
                            id.locate.Y += ny;
                        }
                        else
                        {
                            id.locate.Y += zy;
                        }
                    }
                    break;
                case 12:     // ↙
                    if (id.type == ImgData.ItemType.LIN)
                    {
                        lineVH(id, zx, zy, false);
                    }
                    else
                    {
                        id.size.Width += zx;
                        if (ctrlkey || shiftkey)
                        {
                            id.size.Height = (int)(id.size.Width * id.ratio.X);
                        }
                        else
                            id.size.Height += zy;
                    }
                    break;
                default:
                    break;
            }

            int grid = Pages.GridStep;
            if (id.size.Width < grid)
                id.size.Width = grid;

            if (id.size.Height < grid)
                id.size.Height = grid;

            int sx = (int)Subs.MultipleRound(id.locate.X, grid);
            if (wf)
            {
                // Were the width to fall below a grid step, the item goes back to its old X,
                // snapped, with a width of one step.
                id.size.Width -= sx - bpx;
                if (id.size.Width < grid)
                {
                    id.size.Width = grid;
                    id.locate.X = bpx;
                    sx = (int)Subs.MultipleRound(id.locate.X, grid);
                }
                id.size.Width = (int)Subs.MultipleRound(id.size.Width, grid);
            }
            id.locate.X = sx;

            int sy = (int)Subs.MultipleRound(id.locate.Y, grid);
            // Same rule for height and Y; X, Y, W and H are synced from location and size at the
            // end.
            if (hf)
            {
                id.size.Height -= sy - bpy;
                if (id.size.Height < grid)
                {
                    id.size.Height = grid;
                    id.locate.Y = bpy;
                    sy = (int)Subs.MultipleRound(id.locate.Y, grid);
                }
                id.size.Height = (int)Subs.MultipleRound(id.size.Height, grid);
            }
            id.locate.Y = sy;

            id.X = id.locate.X;
            id.Y = id.locate.Y;
            id.W = id.size.Width;
            id.H = id.size.Height;
            InfoText = $"X={id.X}, Y={id.Y}, W={id.W}, H={id.H}";
        }

        /// <summary>
        /// Moves one end of a line, the start when pos is true and the end otherwise. With Ctrl or
        /// Shift the moved end is lined up with the other end on the axis the line mostly spans and
        /// follows the drag only on the other: a line from (0,0) to (10,50) dragged by its start
        /// takes X 10 and moves only vertically.
        /// </summary>
        private void lineVH(ImgData id, int zx, int zy, bool pos)
        {
            if (pos)
            {
                if (ctrlkey || shiftkey)    // V or H
                {
                    int lenX = Math.Abs(id.size.Width - id.locate.X);
                    int lenY = Math.Abs(id.size.Height - id.locate.Y);

                    if (lenX < lenY)
                    {
                        id.locate.X = id.size.Width;
                        id.locate.Y += zy;
                    }
                    else
                    {
                        id.locate.Y = id.size.Height;
                        id.locate.X += zx;
                    }
                }
                else
                {
                    id.locate.X += zx;
                    id.locate.Y += zy;
                }
            }
            else
            {
                if (ctrlkey || shiftkey)    // V or H
                {
                    int lenX = Math.Abs(id.size.Width - id.locate.X);
                    int lenY = Math.Abs(id.size.Height - id.locate.Y);

                    if (lenX < lenY)
                    {
                        id.size.Width = id.locate.X;
                        id.size.Height += zy;
                    }
                    else
                    {
                        id.size.Height = id.locate.Y;
                        id.size.Width += zx;
                    }
                }
                else
                {
                    id.size.Width += zx;
                    id.size.Height += zy;
                }
            }
        }
    }
}
