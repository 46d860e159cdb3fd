/*
 * Menu handlers of the main form that move pages and items between the editor and files, turn them
 * into images, and start the compile, run, upload and help actions. Page files (.tpage) are read
 * and written through PageData.Load and PageData.Save. An inserted page is appended to
 * gdi.Pages.Page, given a tab, and made current by updating the grid, the background colour and
 * the tab selection. Image export sets gdi to scale100 with gdi.SetScale, draws items with
 * gdi.execDraw onto a bitmap, then puts back the scale SetScale returned. Compile-and-run and
 * upload stop both timers, save, and work at 100% scale until the job ends.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace Tomate {
    public partial class mainForm : Form {
        /// <summary>
        /// Saves only the current page. The suggested name joins the page set name and the page
        /// name, so a set "demo" with page "P1" offers "demo-P1.tpage".
        /// </summary>
        private void savePageToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = Properties.Resources.PageSave;
            dlg.Filter = "TOMATE Page Data(*.tpage)|*.tpage|All files(*.*)|*.*";
            dlg.AddExtension = true;
            if(!string.IsNullOrEmpty(Info.CurrentDirectory)) dlg.InitialDirectory = Info.CurrentDirectory;
            dlg.DefaultExt = ".tpage";
            dlg.FileName = gdi.Pages.Name+"-"+gdi.curPage.Name + ".tpage";
            if(dlg.ShowDialog(this) == DialogResult.OK) {
                PageData.Save(dlg.FileName, gdi.curPage);
                info = InfoMsg.page_save;
            }
        }

        private void insertPageToolStripMenuItem_Click(object sender, EventArgs e) {
            // sortDataByTab runs first, so it takes effect even when checkPageDemo returns true
            // and the handler returns before the dialog opens.
            sortDataByTab();
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Tomate.Properties.Resources.PageLoad;
            dlg.Filter = "TOMATE Page Data(*.tpage)|*.tpage|All files(*.*)|*.*";
            dlg.AddExtension = true;
            if(!string.IsNullOrEmpty(Info.CurrentDirectory)) dlg.InitialDirectory = Info.CurrentDirectory;
            dlg.DefaultExt = ".tpage";
            if(checkPageDemo()) return;
            if(dlg.ShowDialog(this) == DialogResult.OK) {
                insertPage(dlg.FileName);
            }
        }

        /// <summary>
        /// Loads a page file and appends it as the new last page. A null result from PageData.Load
        /// shows the error text instead, picked from the two-element array by Info.Language.
        /// </summary>
        private void insertPage(string FileName) {
            PageData pd = PageData.Load(FileName);
            if(pd != null) {
                // In trial mode the item list is cut from position MaxObjectInDemo+1 on. With
                // Count equal to MaxObjectInDemo the count argument is -1, so RemoveRange throws
                // and the empty catch leaves the list as it was; DemoMsg is shown in both cases.
                if(Info.Trial && (pd.imgList.Count >= Info.MaxObjectInDemo)) {
                    try { pd.imgList.RemoveRange(Info.MaxObjectInDemo+1, pd.imgList.Count-Info.MaxObjectInDemo-1); } catch {}
                    DemoMsg();
                }
                // The loaded Index and Name are replaced by the values from GetUniqPageIndex and
                // GetUniqPageName, so the page cannot clash with an open one. The name is derived
                // from the new index.
                pd.Index = gdi.Pages.GetUniqPageIndex();
                pd.Name = gdi.Pages.GetUniqPageName(pd.Index);
                gdi.Pages.Page.Add(pd);
                LoadTabPage(pd.Index, pd.Index, pd.Name);
                // The page was appended, so its list position is Count-1. That position, not
                // pd.Index, drives ClearSelect, the grid, the tab and Page.
                int index = gdi.Pages.Page.Count()-1;
                gdi.ClearSelect(index);
                dgv.Flush(gdi.Pages.Page[index].imgList);
                setBackColor(gdi.Pages.Page[index].Bcolor);
                tcp.SelectedIndex = index;
                Page = index;
                PictInvalidate();
                FixFont();
                info = InfoMsg.page_insert;
            }
            else System.Windows.Forms.MessageBox.Show(new String[] {
                  "The specified file could not load.",
                  "指定されたファイルを読み込めません"
                            }[Info.Language], Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Exports the current page, named after it, at 100% scale. The scale that SetScale returns
        /// is put back once the file is written.
        /// </summary>
        private void saveBitmapToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = Tomate.Properties.Resources.SaveAsImg;
            dlg.Filter = "PNG Image(*.png)|*.png|JPEG Image(*.jpg)|*.jpg|Bitmap Image(*.bmp)|*.bmp";
            dlg.AddExtension = true;
            dlg.DefaultExt = ".png";
            dlg.FileName = gdi.Pages.Page[Page].Name;
            if(!string.IsNullOrEmpty(Info.CurrentDirectory)) dlg.InitialDirectory = Info.CurrentDirectory;
            if(dlg.ShowDialog(this) == DialogResult.OK) {
                int last_scale = gdi.SetScale(scale100);
                PageToBitmap(dlg.FileName, gdi, gdi.curPage, 0);
                gdi.SetScale(last_scale);
            }
        }

        /// <summary>
        /// Draws each item of pd in list order, so later items paint over earlier ones, on a bitmap
        /// of Info.MonitorSize filled with the page background colour. A rotate value of 1, 2 or 3
        /// turns the result 90, 180 or 270 degrees clockwise; 1 and 3 swap width and height, and
        /// any other value leaves it unturned. Drawing uses gdi's current scale, so callers set
        /// scale100 first.
        /// </summary>
        public static void PageToBitmap(string filename, GdiExe gdi, PageData pd, int rotate) {
            Rectangle rect;
            System.Drawing.Bitmap bmp = null;
            bmp = new System.Drawing.Bitmap(Info.MonitorSize.Width, Info.MonitorSize.Height);
            System.Drawing.Brush brush;

            using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
                rect = new Rectangle(0, 0, Info.MonitorSize.Width, Info.MonitorSize.Height);
                brush = new System.Drawing.SolidBrush(pd.Bcolor);
                g.FillRectangle(brush, rect);
                brush.Dispose();
                foreach(ImgData data in pd.imgList) {
                    brush = new System.Drawing.SolidBrush(Color.Transparent);
                    rect = new Rectangle(data.X, data.Y, data.W, data.H);
                    g.FillRectangle(brush, rect);
                    brush.Dispose();
                    // execDraw gets the item's own page coordinates, because the bitmap covers the
                    // whole monitor area with no offset.
                    gdi.execDraw(g, data, rect);
                }
                switch(rotate) {
                    case 1: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone); break;
                    case 2: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone); break;
                    case 3: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone); break;
                }
            }
            // The extension is matched in any case, so ".JPG" is JPEG too; an unlisted extension is
            // written as PNG under the given name.
            string ext = System.IO.Path.GetExtension(filename);
            System.Drawing.Imaging.ImageFormat type;
            switch(ext.ToLowerInvariant()) {
                case ".jpg": type = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                case ".bmp": type = System.Drawing.Imaging.ImageFormat.Bmp; break;
                case ".png": default: type = System.Drawing.Imaging.ImageFormat.Png; break;
            }
            bmp.Save(filename, type);
            bmp.Dispose();
        }

        /// <summary>
        /// Crops the bitmap to the union of the items whose ID is in ids. The union is widened by
        /// half of each item's line width so that thick outlines are not cut off.
        /// </summary>
        public static void ItemToBitmap(string filename, PageData pd, string[] ids, GdiExe gdi, int rotate) {
            Rectangle rect;
            System.Drawing.Bitmap bmp = null;
            int last_scale = gdi.SetScale(scale100);

            int width = 0, height = 0;
            int minx = int.MaxValue, miny = int.MaxValue, maxx=0, maxy=0;
            foreach(var id in ids) foreach(ImgData data in pd.imgList) {
                if(id==data.ID) {
                    // n is half the line width, rounded half up: a width of 5 gives 3 and a width
                    // of 4 gives 2. An item at X=10, Y=20, W=30, H=40 with width 4 gives a box
                    // from (8,18) to (42,62), which makes a 34 by 44 bitmap.
                    int n = (int)(data.linewidth / 2.0f + 0.5f);
                    if(minx > data.X-n) minx = data.X-n; 
                    if(miny > data.Y-n) miny = data.Y-n; 
                    if(maxx < data.X+data.W+n) maxx = data.W+data.X+n; 
                    if(maxy < data.Y+data.H+n) maxy = data.H+data.Y+n; 
                }
            }
            width = maxx-minx; height = maxy-miny;
            rect = new Rectangle(0, 0, width, height);
            bmp = new System.Drawing.Bitmap(width, height);

            System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.Transparent);
            using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
                g.FillRectangle(brush, rect);
                // Each id is compared with every item, so an ID repeated in ids draws that item
                // twice.
                foreach(var id in ids) foreach(ImgData data in pd.imgList) {
                    if(id==data.ID) {
                        // Subtracting minx and miny moves each item into bitmap space. In the
                        // example above the item lands at (2,2), which leaves the 2-pixel margin
                        // for its line.
                        rect = new Rectangle(data.X-minx, data.Y-miny, data.W, data.H);
                        gdi.execDraw(g, data, rect);
                    }
                }
            }
            switch(rotate) {
                case 1: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone); break;
                case 2: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone); break;
                case 3: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone); break;
            }

            string ext = System.IO.Path.GetExtension(filename);
            System.Drawing.Imaging.ImageFormat type;
            switch(ext) {
                case ".jpg": type = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                case ".bmp": type = System.Drawing.Imaging.ImageFormat.Bmp; break;
                case ".png": default: type = System.Drawing.Imaging.ImageFormat.Png; break;
            }
            bmp.Save(filename, type);

            // The scale is put back only after the file has been saved, because execDraw needed
            // scale100 for the whole drawing.
            gdi.SetScale(last_scale);
        }

        /// <summary>
        /// Works like ItemToBitmap but keeps the full Info.MonitorSize canvas and page coordinates.
        /// Items stay where they sit on the screen, and the rest of the image keeps the transparent
        /// fill.
        /// </summary>
        public static void ItemToBitmapFs(string filename, PageData pd, string[] ids, GdiExe gdi, int rotate) {
            Rectangle rect;
            System.Drawing.Bitmap bmp = null;
            int last_scale = gdi.SetScale(scale100);
            bmp = new System.Drawing.Bitmap(Info.MonitorSize.Width, Info.MonitorSize.Height);
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.Transparent);

            using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
                rect = new Rectangle(0, 0, Info.MonitorSize.Width, Info.MonitorSize.Height);
                g.FillRectangle(brush, rect);
                foreach(var id in ids) foreach(ImgData data in pd.imgList) {
                    if(id==data.ID) {
                        rect = new Rectangle(data.X, data.Y, data.W, data.H);
                        gdi.execDraw(g, data, rect);
                        // break ends the scan of the item list for this id, so each id draws at
                        // most the first item carrying that ID.
                        break;
                    }
                }
                switch(rotate) {
                    case 1: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone); break;
                    case 2: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone); break;
                    case 3: bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone); break;
                }
            }

            string ext = System.IO.Path.GetExtension(filename);
            System.Drawing.Imaging.ImageFormat type;
            switch(ext) {
                case ".jpg": type = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                case ".bmp": type = System.Drawing.Imaging.ImageFormat.Bmp; break;
                case ".png": default: type = System.Drawing.Imaging.ImageFormat.Png; break;
            }
            bmp.Save(filename, type);

            gdi.SetScale(last_scale);
        }

        // Save selected items as a picture
        private void saveItemToolStripMenuItem_Click(object sender, EventArgs e) {
            // Draws the selected items of the current page, cropped to their bounds. It asks for a
            // file name only after the drawing is finished, so a cancelled dialog simply discards
            // the bitmap.
            Rectangle rect;
            System.Drawing.Bitmap bmp = null;
            int last_scale = gdi.SetScale(scale100);

            int x = 0, y = 0, w = 0, h = 0;
            int width = 0, height = 0;
            int minx = int.MaxValue, miny = int.MaxValue, maxx=0, maxy=0;
            foreach(ImgData data in gdi.curPage.imgList) {
                if(data.selected) {
                    int xm, ym;
                    // For a line item the bounds come from CalcLineRect(0,0) and the margin from
                    // CalcLineRelativeRect's position plus one. The x, y, w and h that
                    // CalcLineRelativeRect writes are overwritten on the next line.
                    if(data.type == ImgData.ItemType.LIN) {
                        Rectangle tmp = data.CalcLineRelativeRect(out x, out y, out w, out h);
                        Rectangle rt = data.CalcLineRect(0,0);
                        x=rt.X; y=rt.Y; w=rt.Width; h=rt.Height;
                        xm = tmp.X+1; ym = tmp.Y+1;
                    }
                    else { x = data.X; y = data.Y; w = data.W; h = data.H;
                        // Other items use half the line width rounded to two decimals, plus 0.5,
                        // then truncated. A width of 5 gives 2.5+0.5=3, and a width of 3 gives
                        // 1.5+0.5=2.
                        xm = ym = (int)(Math.Round(data.linewidth/2f, 2)+0.5f);
                    }
                    if(minx > x-xm) minx = x-xm; 
                    if(miny > y-ym) miny = y-ym; 
                    if(maxx < x+w+xm) maxx = x+w+xm; 
                    if(maxy < y+h+ym) maxy = y+h+ym; 
                }
            }
            try {
                // With nothing selected, minx stays int.MaxValue and maxx stays 0. Width is then
                // 0-2147483647, so the Bitmap constructor throws and the catch below shows the
                // "select the objects" message.
                width = maxx-minx; height = maxy-miny;
                bmp = new System.Drawing.Bitmap(width, height);
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.Transparent);
                using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
                    rect = new Rectangle(0, 0, width, height);
                    g.FillRectangle(brush, rect);
                    brush.Dispose();
                    foreach(ImgData data in gdi.curPage.imgList) {
                        if(data.selected) {
                            if(data.type == ImgData.ItemType.LIN) {
                                data.CalcLineRelativeRect(out x, out y, out w, out h);
                                // The line is drawn from a copy. Shifting X, Y, W and H by minx
                                // and miny moves it into bitmap space without changing the item on
                                // the page.
                                var d2 = new ImgData(data);
                                d2.X = data.X-minx; d2.Y = data.Y-miny; d2.W = data.W-minx; d2.H = data.H-miny;
                                rect = new Rectangle(d2.X, d2.Y, d2.W, d2.H);
                                gdi.execDraw(g, d2, rect);
                            }
                            else {
                                // Non-line items keep their size and only their position is
                                // shifted by the crop origin.
                                rect = new Rectangle(data.X-minx, data.Y-miny, data.W, data.H);
                                gdi.execDraw(g, data, rect);
                            }
                        }
                    }
                }
                {
                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Title = Info.Language == 0 ? "Save object as image" : "部品を画像として保存";
                    dlg.Filter = "PNG Image(*.png)|*.png|JPEG Image(*.jpg)|*.jpg|Bitmap Image(*.bmp)|*.bmp";
                    dlg.AddExtension = true;
                    dlg.DefaultExt = ".png";
                    dlg.FileName = "";
                    if(!string.IsNullOrEmpty(Info.CurrentDirectory)) dlg.InitialDirectory = Info.CurrentDirectory;
                    if(dlg.ShowDialog(this) == DialogResult.OK) {
                        string ext = System.IO.Path.GetExtension(dlg.FileName);
                        System.Drawing.Imaging.ImageFormat type;
                        switch(ext.ToLowerInvariant()) {
                            case ".jpg": type = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                            case ".bmp": type = System.Drawing.Imaging.ImageFormat.Bmp; break;
                            case ".png": default: type = System.Drawing.Imaging.ImageFormat.Png; break;
                        }
                        bmp.Save(dlg.FileName, type);
                    }
                }
            } catch {
                // Every exception from the try block reaches this handler, which shows the
                // selection message.
                System.Windows.Forms.MessageBox.Show(new String[] { 
                               "Please select the objects.",
                               "画像を選択してください。",
                            }[Info.Language], Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // bmp stays null when the constructor threw, hence the null-conditional Dispose. The
            // scale is restored on both paths.
            bmp?.Dispose();

            gdi.SetScale(last_scale);
        }

        /// <summary>
        /// Adds an image file as a new item centred on the Info.MonitorSize area. The grid gets a
        /// row only when gdi.Add returns an item, and the picture is redrawn even when the dialog
        /// is cancelled.
        /// </summary>
        private void loadImageToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Info.Language == 0 ? "Load image object" : "画像部品読み込み";
            dlg.Filter = "PNG Image(*.png)|*.png|JPEG Image(*.jpg)|*.jpg|Bitmap Image(*.bmp)|*.bmp";
            dlg.AddExtension = true;
            dlg.DefaultExt = ".png";
            dlg.FileName = "";
            if(!string.IsNullOrEmpty(Info.CurrentDirectory)) dlg.InitialDirectory = Info.CurrentDirectory;
            if(dlg.ShowDialog(this) == DialogResult.OK) {
                string ext = System.IO.Path.GetExtension(dlg.FileName);
                System.Drawing.Imaging.ImageFormat type;
                switch(ext) {
                    case ".jpg": type = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                    case ".bmp": type = System.Drawing.Imaging.ImageFormat.Bmp; break;
                    case ".png": default: type = System.Drawing.Imaging.ImageFormat.Png; break;
                }
                var pos = new System.Drawing.Point(Info.MonitorSize.Width/2, Info.MonitorSize.Height/2);
                var data = gdi.Add(dlg.FileName, pos);
                if(data != null) dgv.AddData(data);
            }
            PictInvalidate();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void customizeToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Settings are applied only when the options dialog returns OK: the page set takes
        /// Info.Rotate and Info.MonitorSize. If settings.Set throws, the settings are replaced by a
        /// new OptionData.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e) {
            sortDataByTab();
            OptionForm ofm = new OptionForm(gdi.Pages);
            if(ofm.ShowDialog() == DialogResult.OK) {
                gdi.Pages.Rotate = Info.Rotate;
                try {
                    gdi.Pages.settings.Set();
                }
                catch { gdi.Pages.settings = new OptionData(); }
                gdi.Pages.Pixel = Info.MonitorSize;

                DisplayPixel();
                PictInvalidate();
            }
        }

        private void changeResolutionStripMenuItem_Click(object sender, EventArgs e) {
            // gdi is replaced by the dialog's gdi whatever the dialog returns, and then the pixel
            // display and the picture are refreshed.
            ConvertResolution cr = new ConvertResolution(gdi);
            cr.ShowDialog();
            gdi = cr.gdi;
            DisplayPixel();
            PictInvalidate();
        }

        private void IOwindowToolStripMenuItem_Click(object sender, EventArgs e) {
            // A new RunForm is created only when none exists or the last one no longer reports
            // isOpened, so at most one run window is kept.
            if(runform == null || !runform.isOpened) {
                runform = new RunForm(gdi);
                runform.TopMost = true;
                runform.Show();
            }
        }
        private void btnTest_Click(object sender, EventArgs e) {
            // Passing null for the sender and the args works because that handler reads neither.
            execToolStripMenuItem_Click(null, null);
        }
        private void execToolStripMenuItem_Click(object sender, EventArgs e) {
            // The timers stop and the project is saved before compiling. The timers and the scale
            // are restored in Bgw_RunWorkerCompleted, not here.
            int_timer.Stop();
            gdi.timer.Stop();
            ExecSave(false);
            // last_scale is a field rather than a local because the completed handler, not this
            // method, puts the scale back.
            last_scale = gdi.SetScale(scale100);
            bgw = new BackgroundWorker();
            bgw.DoWork += new DoWorkEventHandler(Bgw_DoWork);
            bgw.ProgressChanged += new ProgressChangedEventHandler(Bgw_ProgressChanged);
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgw_RunWorkerCompleted);
            bgw.WorkerReportsProgress = true;
            // RunWorkerAsync is called before the modal wait form opens. RunWorkerCompleted is
            // posted to the UI thread and runs only once ShowDialog pumps messages, by which time
            // wf is set; that handler closes wf, which ends ShowDialog.
            bgw.RunWorkerAsync();

            wf = new waitForm(Info.Language ==0 ? "Compiling..." : "コンパイル中...");
            wf.ShowDialog();
        }

        /// <summary>
        /// Runs on the worker thread. comp_err carries Compile's -1 to the completed handler, which
        /// runs on the UI thread; an exception reaches it as e.Error.
        /// </summary>
        void Bgw_DoWork(object sender, DoWorkEventArgs e) {
            comp_err = false;
            // Compile builds into Info.TempFolder and returns -1 on failure. Any other result
            // starts the built executable.
            int rc = CompileImage.Compile(Info.TempFolder, gdi, "pi", false);
            if(rc != -1) {
                // The process-wide current directory is switched to the temp folder while the
                // program starts. The finally block puts it back even if Process.Start throws.
                string current = System.IO.Directory.GetCurrentDirectory();
                System.IO.Directory.SetCurrentDirectory(Info.TempFolder);
                try { System.Diagnostics.Process.Start(Info.TempFolder+Info.ExecuteFile); }
                finally { System.IO.Directory.SetCurrentDirectory(current); }
            }
            else comp_err = true;
        }
        void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Runs on the UI thread and only repaints the wait form's progress bar.
            wf.progressBar.Update();
        }
        void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Closing wf first lets the ShowDialog call in execToolStripMenuItem_Click return.
            wf.Close();
            if(!comp_err && e.Error == null) { // コンパイル成功
                if(runform == null || !runform.isOpened) {
                    runform = new RunForm(gdi);
                    runform.TopMost = true;
                    runform.Show();
                }
            }
            else {
                // An exception message takes priority over CompileImage.ErrorText. ErrForm is
                // shown modeless and kept on top.
                var ef = new ErrForm(e.Error?.Message ?? CompileImage.ErrorText);
                ef.TopMost = true;
                ef.Show();
            }
            bgw.Dispose();
            gdi.SetScale(last_scale);
            // The restored scale value is also used as the index of the scale combo box, so the
            // combo is set to the same value.
            cbScale.SelectedIndex = last_scale;
            gdi.timer.Start();
            int_timer.Start();
        }

        private void uploadToDeviceToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Upload();
        }
        private void Upload() {
            // Uses the same preparation as compiling, but runs synchronously. The SSHform dialog
            // is modal, so the scale and the timers come back only after it closes.
            last_scale = gdi.SetScale(scale100); // 100%で保存
            int_timer.Stop();
            gdi.timer.Stop();
            ExecSave(false);
            SSHform sform = new SSHform(gdi);
            sform.ShowDialog();
            gdi.SetScale(last_scale);
            int_timer.Start();
            gdi.timer.Start();
        }

        private void soundToolStripMenuItem_Click(object sender, EventArgs e) {
            // The sound list is taken from the dialog whatever the dialog returns and is shared
            // with Pages.Sounds. Item sound references are then checked against the new list.
            CustomList cl = new CustomList(gdi, CustomData.Type.Sound);
            cl.ShowDialog();
            gdi.Pages.cdSound = cl.DataList;
            Pages.Sounds = gdi.Pages.cdSound;
            setSoundComboList();
        }

        /// <summary>
        /// Resets to 0 every item's S that names no index in cdSound; an S of 0 is kept. With
        /// sounds 1 and 2, S=3 becomes 0 and S=2 stays. With an empty list, every S ends as 0.
        /// </summary>
        private void setSoundComboList() {
            foreach(PageData p in gdi.Pages.Page) {
                foreach (ImgData data in p.imgList) {
                    bool exist = false;
                    foreach(CustomData cd in gdi.Pages.cdSound) {
                        if(data.S == 0 || data.S == cd.index) {
                            exist = true; break;
                        }
                    }
                    if(!exist) data.S = 0;
                }
            }
            // The combo sources are rebuilt before the grid is flushed, so the current page's rows
            // show the new sound choices.
            DgvColumnsType.setComboList(gdi.Pages.cdSound);
            DgvColumnsType.setComboDataTable(0);
            dgv.Flush(gdi.Pages.Page[Page].imgList);
        }

        private void bgmToolStripMenuItem_Click(object sender, EventArgs e) {
            CustomList cl = new CustomList(gdi, CustomData.Type.Music);
            cl.ShowDialog();
            // The music list is replaced whatever the dialog returns.
            gdi.Pages.cdMusic = cl.DataList;
        }

        private void imageToolStripMenuItem_Click(object sender, EventArgs e) {
            ImageView dlg = new ImageView(gdi);
            dlg.ShowDialog();
            // The image list is replaced from the viewer whatever the dialog returns.
            gdi.Pages.cdImage = dlg.DataList;
        }

        private void tenkeyLoadMenuItem_Click(object sender, EventArgs e) {
            if(insertCustomPage("PAD")) {
                info = InfoMsg.pad_load;
            }
        }
        private void tenkeySaveMenuItem_Click(object sender, EventArgs e) {
            // Saving is allowed only from the page named _PAD_. The page written is the one
            // GetPageIndex finds under that name, and it goes to PAD.tpage in Info.AppFolder, the
            // file that insertCustomPage("PAD") reads.
            if(gdi.curPage.Name!="_PAD_") return;
            if(System.Windows.Forms.MessageBox.Show(new String[] {
                "Are you sure to save the page as a Keypad default?",
                "現在のページをキーパッドのデフォルトとして保存しますか？"
                                             }[Info.Language], Info.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                string name = "PAD";
                string filename = Info.AppFolder+name+".tpage";
                int index = gdi.Pages.GetPageIndex("_"+name+"_");
                if(index >= 0) {
                    PageData.Save(filename, gdi.Pages.Page[index]);
                    info = InfoMsg.pad_save;
                }
            }
        }
        private void Pad_loadDefaultToolStripMenuItem_Click(object sender, EventArgs e) {
            if(System.Windows.Forms.MessageBox.Show(new String[] {
                "Are you sure to initialize the Keypad?",
                "キーパッドを初期化してよろしいですか？"
                                         }[Info.Language], Info.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                string filename = Info.AppFolder+"PAD.tpage";
                // Overwrites PAD.tpage with the bytes embedded as the PAD resource. Pages already
                // open are not changed; only later loads see the default.
                byte[] bytes = Tomate.Properties.Resources.PAD;
                System.IO.File.WriteAllBytes(filename, bytes);
            }
        }

        private void messageLoadMenuItem_Click(object sender, EventArgs e) {
            if(insertCustomPage("MSG"))
                info = InfoMsg.msg_load;
        }
        private void messageSaveMenuItem_Click(object sender, EventArgs e) {
            // Works the same as the keypad save, but for the _MSG_ page and MSG.tpage.
            if(gdi.curPage.Name!="_MSG_") return;
            if(System.Windows.Forms.MessageBox.Show(new String[] {
                "Are you sure to save the page as a Message-box default?",
                "現在のページをメッセージボックスのデフォルトとして保存しますか？"
                                             }[Info.Language], Info.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                string name = "MSG";
                string filename = Info.AppFolder+name+".tpage";
                int index = gdi.Pages.GetPageIndex("_"+name+"_");
                if(index >= 0) {
                    PageData.Save(filename, gdi.Pages.Page[index]);
                    info = InfoMsg.msg_save;
                }
            }
        }
        private void MSG_loadDefaultToolStripMenuItem_Click(object sender, EventArgs e) {
            if(System.Windows.Forms.MessageBox.Show(new String[] {
                "Are you sure to initialize the Message-box?",
                "メッセージボックスを初期化してよろしいですか？"
                                         }[Info.Language], Info.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                string filename = Info.AppFolder+"MSG.tpage";
                // Restores MSG.tpage from the embedded resource; an open _MSG_ page is left as it
                // is.
                byte[] bytes = Tomate.Properties.Resources.MSG;
                System.IO.File.WriteAllBytes(filename, bytes);
            }
        }

        private void selectLoadMenuItem_Click(object sender, EventArgs e) {
            if(insertCustomPage("SEL"))
                info = InfoMsg.sel_load;
        }
        private void selectSaveMenuItem_Click(object sender, EventArgs e) {
            // Works the same as the keypad save, but for the _SEL_ page and SEL.tpage.
            if(gdi.curPage.Name!="_SEL_") return;
            if(System.Windows.Forms.MessageBox.Show(new String[] {
                "Are you sure to save the page as a Selector default?",
                "現在のページをセレクタのデフォルトとして保存しますか？"}[Info.Language],
                Info.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                string name = "SEL";
                string filename = Info.AppFolder+name+".tpage";
                int index = gdi.Pages.GetPageIndex("_"+name+"_");
                if(index >= 0) {
                    PageData.Save(filename, gdi.Pages.Page[index]);
                    info = InfoMsg.sel_save;
                }
            }
        }
        private void SEL_loadDefaultToolStripMenuItem_Click(object sender, EventArgs e) {
            if(System.Windows.Forms.MessageBox.Show(new String[] {
                "Are you sure to initialize the Selector?",
                "セレクタを初期化してよろしいですか？"
                }[Info.Language], Info.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                string filename = Info.AppFolder+"SEL.tpage";
                // Restores SEL.tpage from the embedded resource; an open _SEL_ page is left as it
                // is.
                byte[] bytes = Tomate.Properties.Resources.SEL;
                System.IO.File.WriteAllBytes(filename, bytes);
            }
        }

        /// <summary>
        /// Returns false if the file cannot be loaded or a page with the same name already exists,
        /// so each of _PAD_, _MSG_ and _SEL_ is open at most once. The final Index is an id no other
        /// page has; index, the page count taken before Add, is the page's position in the list.
        /// </summary>
        private bool insertCustomPage(string name)
        {
            // The count is taken before Add, so it equals the new page's position in the list.
            int index = gdi.Pages.Page.Count;
            PageData pd = PageData.Load(Info.AppFolder+name+".tpage");
            if(pd==null) return false;
            pd.Name = "_"+name+"_";
            pd.Index = pd.GetUniqueIndex();
            // Names are compared exactly. A second load of the same custom page stops here, before
            // anything is added.
            for(int i=0; i<gdi.Pages.Page.Count; i++) {
                if(gdi.Pages.Page[i].Name == pd.Name) {
                    return false;
                }
            }
            // The page gets an Index that GetUniqPageIndex reports as unused, which replaces the
            // Index set above.
            pd.Index = gdi.Pages.GetUniqPageIndex();
            gdi.Pages.Page.Add(pd);
            LoadTabPage(pd.Index, pd.Index, pd.Name);
            gdi.ClearSelect(index);
            Page = index;
            dgv.Flush(gdi.Pages.Page[Page].imgList);
            setBackColor(gdi.Pages.Page[Page].Bcolor);
            tcp.SelectedIndex = Page;
            PictInvalidate();
            FixFont();
            return true;
        }

        // =====
        private Process? OpenUrl(string url)
        {
            // UseShellExecute lets a URL open in its default handler, since without the shell
            // Process.Start only runs executables. A failure shows the exception message and
            // returns null.
            try {
                var ps = new ProcessStartInfo()
                    { FileName = url, UseShellExecute = true };
                return Process.Start(ps);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }

        private void operationManualMenuItem_Click(object sender, EventArgs e)
        {
            // Info.Language picks the page: 0 gives the English one and 1 the Japanese one,
            // matching the order of the message arrays above.
            string[] murl = ["https://www.docs-site.example/tomate/Tomate-Manual_EN.htm",
                             "https://www.docs-site.example/tomate/Tomate-Manual_JP.htm"];
            OpenUrl(murl[Info.Language]);
        }

        private void scriptReferenceMenuItem_Click(object sender, EventArgs e)
        {
            string[] murl = ["https://www.docs-site.example/tomate/Tomate-Reference_EN.htm",
                             "https://www.docs-site.example/tomate/Tomate-Reference_JP.htm"];
            OpenUrl(murl[Info.Language]);
        }

        private void tutorialMenuItem_Click(object sender, EventArgs e)
        {
            string[] murl = ["https://www.docs-site.example/tomate/Tutorials_EN.htm",
                             "https://www.docs-site.example/tomate/Tutorials_JP.htm"];
            OpenUrl(murl[Info.Language]);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new About().ShowDialog();
        }
    }
}
