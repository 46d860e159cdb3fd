/*
 * Connects the main form's toolbar, tab strip, item grid and script box to the drawing engine held
 * in gdi, whose Pages collection stores one PageData per canvas tab. Most handlers read a control,
 * pass the value to gdi, and then give focus back to the tab control tcp. The fields Page and tab
 * are shared state: GetPage refreshes both from the selected tab, and handlers call it before they
 * index gdi.Pages.Page[Page]. Grid rows list a page's items in reverse, so row r maps to imgList
 * index Count - r - 1 everywhere. Edits from the grid or script box go back into imgList, with
 * TaskStack.Stock snapshots around them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Timers;
using System.Windows.Forms;
using WinFormsTimer = System.Windows.Forms.Timer;

namespace Tomate
{
    //  メインフォーム
    public partial class mainForm : Form
    {
        DialogResult SaveChanges()
        {
            // Starts at Yes, so a project with no unsaved changes reports Yes without asking.
            // Otherwise the result is No or Cancel from the prompt, or whatever ExecSave returns
            // when the user picks Yes.
            DialogResult not_canceled = DialogResult.Yes;
            // 保存されていないか？
            if (gdi.isChange() == true)
            {
                // ユーザーから編集破棄の確認をとる
                not_canceled = MessageBox.Show(
                    (Info.Language == 0)
                        ? Properties.Resources.SaveProject
                        : "変更を保存しますか ？",
                    Info.AppName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation
                );
                // 保存する
                if (not_canceled == DialogResult.Yes)
                {
                    // The save result replaces Yes, so a save that does not complete can be passed
                    // back to the caller.
                    not_canceled = ExecSave();
                }
            }
            return not_canceled;
        }

        public static void DemoMsg()
        {
            // Only Language 1 gets the Japanese text here; every other language value gets the
            // English text.
            MessageBox.Show(
                Info.Language == 1
                    ? "利用制限により実行できません。"
                    : "It cannot be executed due to usage restrictions.",
                Info.AppName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
            );
        }

        //  デモのページ数制限に達したか？
        bool checkPageDemo()
        {
            // Outside trial mode no limit applies and the page is never blocked.
            if (!Info.Trial)
            {
                return false;
            }
            // Pages named _MSG_, _PAD_ or _SEL_ are left out of the count. For example, with
            // MaxPageInDemo at 3 and three other pages already present, the count reaches 3, the
            // message is shown and true is returned.
            int pageCnt = 0;
            foreach (PageData pg in gdi.Pages.Page)
            {
                if (pg.Name != "_MSG_" && pg.Name != "_PAD_" && pg.Name != "_SEL_")
                {
                    pageCnt++;
                }
            }
            if (pageCnt >= Info.MaxPageInDemo)
            {
                DemoMsg();
                return true;
            }
            return false;
        }

        //  選択中のページを取得
        int GetPage()
        {
            // SelectedIndex is -1 when no tab is selected, which skips straight to the fallback of
            // page 0.
            if (tcp.SelectedIndex > -1)
            {
                // Sets the shared tab field even if the lookup below fails, so tab can point to a
                // tab while Page falls back to 0.
                tab = (CanvasTabPage)tcp.TabPages[tcp.SelectedIndex];
                // Turns the tab's stored data index into a position in the Pages list; -1 means no
                // page has that index.
                Page = gdi.Pages.GetPageIndex(tab.Index);
                if (Page > -1)
                {
                    // Keeps the background-colour button in step with the page that was just
                    // selected.
                    btnBColor.BackColor = gdi.Pages.Page[Page].Bcolor;
                    return Page;
                }
            }
            Page = 0;
            return 0;
        }

        //  新しいタブ
        int NewTabPage(int idx)
        {
            // デモで利用制限がある場合は、作成しない。
            if (checkPageDemo() == true)
            {
                // The -1 result tells callers such as the page-copy menu that no page was made.
                return -1;
            }
            // The idx argument is ignored and replaced by a fresh index from the page collection,
            // which is also the value returned.
            idx = gdi.Pages.GetUniqPageIndex();
            tab = new CanvasTabPage(idx);
            // The default tab name is built from idx + 1, so a page with data index 0 is named
            // from 1.
            tab.Text = gdi.Pages.GetUniqPageName(idx + 1);
            tcp.Controls.Add(tab);
            tab.InitPictBox();
            // The tab is added to tcp before its picture box is set up and registered with gdi.
            InitPictBox(tab.pb);
            gdi.AddPage(idx, tab.pb);
            // Applies the form's current background colour, as last set by setBackColor, to the
            // new page.
            gdi.setBackColor(curBackColor);
            // Selecting the new last tab raises SelectedIndexChanged, which makes the new page
            // current.
            tcp.SelectedIndex = tcp.TabCount - 1;
            return idx;
        }

        //  既存のページを読みこみ
        void LoadTabPage(int selected_idx, int data_idx, string text)
        {
            // selected_idx is both the tab's index and its position in the tab strip, while
            // data_idx is the key under which gdi registers the picture box.
            tab = new CanvasTabPage(selected_idx);
            tab.Index = selected_idx;
            tab.Text = text;
            Page = selected_idx;

            tcp.Controls.Add(tab);
            tab.InitPictBox();
            InitPictBox(tab.pb);
            // Passes false as the third argument, which NewTabPage leaves out.
            gdi.AddPage(data_idx, tab.pb, false);
            tcp.SelectedIndex = selected_idx;
        }

        //  タブページ削除
        void RemoveTabPage(int selected_idx)
        {
            // tab.Index is the page's data index, which is not always the tab position, so
            // DeletePage gets the index that was stored on the tab.
            tab = (CanvasTabPage)tcp.TabPages[selected_idx];
            tab.Delete();
            gdi.DeletePage(tab.Index);
            tcp.TabPages.Remove(tab);
            // Jumps back to the first tab once the page is gone, then redraws.
            tcp.SelectedIndex = 0;
            PictInvalidate();
        }

        //  保存された情報を破棄する
        void DisposeTabPage()
        {
            // Each tab is deleted, its page data is dropped from gdi, and the tab is taken out of
            // tcp.
            foreach (CanvasTabPage tp in tcp.TabPages)
            {
                tp.Delete();
                gdi.DeletePage(tp.Index);
                tcp.TabPages.Remove(tp);
            }
        }

        //  タブが切り替わったとき
        private void TabControlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A value of -1 occurs when the strip has no tabs, for example while tabs are being
            // removed.
            if (tcp.SelectedIndex < 0)
            {
                return;
            }
            // Page and tab must be refreshed before the engine, the undo stack and the script box
            // switch to them.
            GetPage();
            gdi.ChangePage(Page, tab.pb);
            TaskStack.ChangePage(tab.Index);
            // Reloads the script box from the grid selection on the new page.
            DgvToTB();
        }

        private void TabControlPage_Click(object sender, EventArgs e)
        {
            GetPage();
            tcp.Focus();
        }

        private void TabControlPage_PreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
        {
            Keys key = e.KeyCode;
            // Marking Left and Right as input keys sends them to KeyDown instead of letting the
            // tab control use them first.
            if (key == Keys.Left || key == Keys.Right)
            {
                e.IsInputKey = true;
            }
        }

        private void TabControlPage_KeyDown(object? sender, KeyEventArgs e)
        {
            // Every key that reaches KeyDown is marked handled, so arrow keys do not move between
            // tabs.
            e.Handled = true;
        }

        //  ページ追加
        private void BtnAddPage_Click(object sender, EventArgs e)
        {
            // The argument is replaced inside NewTabPage, so the count passed here has no effect.
            // Info is set even when the demo limit stopped the page from being made.
            NewTabPage(gdi.Pages.Page.Count);
            info = InfoMsg.page_added;
        }

        //  タブメニューの処理
        private void ContextMenuStripTab_ItemClicked(object? sender, ToolStripItemClickedEventArgs e)
        {
            // pgdt is taken from the selected page before any case runs, so CopyTab still copies
            // the original page after NewTabPage selects the new tab.
            GetPage();
            PageData pgdt = gdi.Pages.Page[Page];
            switch (e.ClickedItem.Name)
            {
                //  ページ追加
                case "AddTab":
                    BtnAddPage_Click(null, null);
                    break;

                //  ページコピー
                case "CopyTab":
                    // NewTabPage returns the new page's data index, or -1 when the demo limit
                    // blocks it.
                    int idx = NewTabPage(gdi.Pages.Page.Count);
                    if (idx > -1)
                    {
                        // Data index to list position; the new page's empty data is then replaced
                        // by a copy of pgdt under the new index.
                        int pi = gdi.Pages.GetPageIndex(idx);
                        gdi.Pages.Page[pi] = pgdt.CopyTo(idx, gdi.Pages.Page[pi]);
                        // Registers the new tab's picture box again, so the engine picks up the
                        // copied data.
                        gdi.AddPage(idx, tab.pb, false);
                        Page = tcp.SelectedIndex = tcp.TabCount - 1;
                        info = InfoMsg.page_added;
                        // Refills the item grid from the copied page's items.
                        dgv.Flush(gdi.Pages.Page[Page].imgList);
                    }
                    break;
                //  ページ削除
                case "RemoveTab":
                    // This counts the _MSG_, _PAD_ and _SEL_ pages, the opposite of checkPageDemo,
                    // so that they can be subtracted from the tab count.
                    int pageCnt = 0;
                    foreach (PageData pg in gdi.Pages.Page)
                    {
                        if (
                            pg.Name == "_MSG_"
                            || pg.Name == "_PAD_"
                            || pg.Name == "_SEL_"
                        )
                        {
                            pageCnt++;
                        }
                    }
                    //  空でないページは最後の１ページは削除しない
                    if (
                        !(tcp.TabCount - pageCnt <= 1
                            && pgdt.Name != "_MSG_"
                            && pgdt.Name != "_PAD_"
                            && pgdt.Name != "_SEL_")
                        && MessageBox.Show(
                (Info.Language == 0) ? Properties.Resources.RemoveTab : "ページを削除してよろしいですか？\nこの操作は元には戻せません",
							Info.AppName,
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Exclamation
						)
						== DialogResult.OK
					)
                    {
                        // Deletion is blocked, with no prompt, when at most one tab other than
                        // those pages is left and the current page is not one of them. For
                        // example, with 2 tabs of which one is _MSG_, a normal current page gives
                        // 2 - 1 = 1, so nothing is removed. Otherwise the confirmation is shown
                        // through short-circuit evaluation and only OK deletes.
                        RemoveTabPage(tcp.SelectedIndex);
                        Page = tcp.SelectedIndex = 0;
                        info = InfoMsg.page_remove;
                    }
                    break;
                //  ページ名変更処理
                case "RenameTab":
                    // The dialog gets the current tab text and the page collection, and opens at
                    // the mouse position.
                    TabRename tr = new(((CanvasTabPage)tcp.TabPages[tcp.SelectedIndex]).Text, gdi.Pages);
                    tr.Location = Cursor.Position;

                    if (tr.ShowDialog() == DialogResult.OK)
                    {
                        ((CanvasTabPage)tcp.TabPages[tcp.SelectedIndex]).Text = tr.InputName;
                        // The tab caption and the stored page name are both updated, so they stay
                        // the same.
                        gdi.Pages.Page[Page].Name = tr.InputName;
                    }
                    break;
            }
            // Brings Page and tab back in line with the selection after any of the cases.
            GetPage();
        }

        //  グリッド線・スナップ設定変更
        private void CbStep_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = cbStep.SelectedIndex;
            // SelectedIndex is -1 when the selection is cleared, so this check keeps GridStepInt
            // from being indexed out of range.
            if (idx < 0 || idx >= cbStep.Items.Count)
            {
                return;
            }
            gdi.SetStep(Info.GridStepInt[idx]);
            // Gives focus back to the canvas tab control; the handlers below do the same after
            // their change.
            ActiveControl = tcp;
        }

        //  表示サイズ変更
        private void CbScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            gdi.SetScale(cbScale.SelectedIndex);
            ActiveControl = tcp;
        }

        private void CbWidth_Click(object sender, EventArgs e)
        {
            // Runs when the user opens the width or line-style box, before a new value is picked.
            gdi.setSelecting(false);
        }

        //  線・枠の種類指定
        private void CbLine_Click(object sender, EventArgs e)
        {
            gdi.setSelecting(false);
        }

        //  線・枠の太さ指定
        private void CbWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // List position 0 stands for width 1, so the item at index n sets a line width of n +
            // 1.
            gdi.setLineWidth(cb.SelectedIndex + 1);
            ActiveControl = tcp;
        }

        //  線・枠の種別指定
        private void CbLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // The combo items are DashStyle values themselves, so the chosen item is cast back
            // directly.
            DashStyle ds = (DashStyle)cb.Items[cb.SelectedIndex];
            gdi.setLineStyle(ds);
            ActiveControl = tcp;
        }

        private void chkGrid_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ck = (CheckBox)sender;
            gdi.CheckGrid(ck.Checked);
            ActiveControl = tcp;
        }

        private void DownloadStripButton_Click(object sender, EventArgs e)
        {
            // Saves first, and then continues whatever ExecSave returns.
            ExecSave();
            try
            {
                FolderBrowserDialog fol = new();

                //ダイアログを表示する
                if (fol.ShowDialog() == DialogResult.OK)
                {
                    // A project that was never saved has no name yet; it takes the default one.
                    if (string.IsNullOrEmpty(gdi.Pages.Name))
                    {
                        gdi.Pages.Name = "tomate";
                    }
                    // The output folder is named after the project, inside the chosen folder; for
                    // example, choosing D:\work for a project named tomate gives D:\work\tomate\.
                    string root_path = fol.SelectedPath + @"\" + gdi.Pages.Name + @"\";
                    try
                    {
                        if (Directory.Exists(root_path))
                        {
                            if (
                                MessageBox.Show(
                                    (Info.Language == 0)
                                        ? "Are you sure you want to overwrite?"
                                        : "上書きしてよろしいですか？",
                                    Info.AppName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question
                                ) == DialogResult.Yes
                            )
                            {
                                // An existing output folder is deleted recursively, contents
                                // included, once the user agrees; No stops with nothing written.
                                Directory.Delete(root_path, true);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        // A folder that could not be removed is not built into.
                        MessageBox.Show(err.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The folder is created new, so the File.Copy calls below, which do not
                    // overwrite, have no earlier files to collide with.
                    Directory.CreateDirectory(root_path);
                    // Output is compiled at 100% scale, and the user's scale is restored
                    // afterwards, even when Compile returns -1 or a copy fails.
                    last_scale = gdi.SetScale(scale100);
                    try
                    {
                        // -1 from Compile stops the copies and the success message; the compiled
                        // files are built in Info.TempFolder.
                        if (CompileImage.Compile(Info.TempFolder, gdi, "", true) != -1)
                        {
                            File.Copy(
                                Info.TempFolder + Info.ZipFile,
                                root_path + Info.ZipFile
                            );
                            // The executable is renamed after the project, e.g. tomate.exe.
                            File.Copy(
                                Info.TempFolder + Info.ExecuteFile,
                                root_path + gdi.Pages.Name + ".exe"
                            );
                            string msg = (Info.Language == 0)
                                ? "Creating execution folder successfully."
                                : "実行フォルダ作成しました。";
                            msg += "\n\n" + root_path;
                            MessageBox.Show(
								msg,
								Info.AppName,
								MessageBoxButtons.OK,
								MessageBoxIcon.Information
							);
                        }
                    }
                    finally
                    {
                        // last_scale holds the scale that SetScale returned before the compile,
                        // and it is put back here on every path.
                        gdi.SetScale(last_scale);
                    }
                }
            }
            catch (Exception err)
            {
                // Also catches errors from the compile and the copies, after finally has put the
                // scale back.
                MessageBox.Show(err.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnUpload_Click(object sender, EventArgs e)
        {
            Upload();
        }

        private void BtnAlign_Click(object sender, EventArgs e)
        {
            // One handler serves all six align buttons; the sender decides whether the horizontal
            // or the vertical alignment is set.
            Button btn = (Button)sender;
            if (btn == btnLeft)
            {
                gdi.SetAlignH(ImgData.Align.LEFT);
            }
            else if (btn == btnCenter)
            {
                gdi.SetAlignH(ImgData.Align.CENTER);
            }
            else if (btn == btnRight)
            {
                gdi.SetAlignH(ImgData.Align.RIGHT);
            }
            else if (btn == btnUpper)
            {
                gdi.SetAlignV(ImgData.AlignV.UPPER);
            }
            else if (btn == btnMiddle)
            {
                gdi.SetAlignV(ImgData.AlignV.MIDDLE);
            }
            else if (btn == btnBottom)
            {
                gdi.SetAlignV(ImgData.AlignV.BOTTOM);
            }
            ActiveControl = tcp;
        }

        private void BtnTextWr_Click(object sender, EventArgs e)
        {
            // Writes the text box contents with the font slot chosen last in the font dialog.
            gdi.WriteText(tbText.Text, curFontIndex);
            ActiveControl = tcp;
        }

        //  背景色変更
        private void BtnBColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new()
            {
                AllowFullOpen = true
            };
            // Starts the dialog with the project's custom colours, when it has any.
            if (gdi.Pages.CustomColors != null)
            {
                dlg.CustomColors = gdi.Pages.CustomColors;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                setBackColor(dlg.Color);
            }
            // Written back even when the dialog is cancelled, so custom colours defined in it are
            // kept with the project.
            gdi.Pages.CustomColors = dlg.CustomColors;
            ActiveControl = tcp;
        }

        //  背景色の設定
        private void setBackColor(Color col)
        {
            btnBColor.BackColor = col;
            // ForeColor matches BackColor, so the button shows only the colour swatch.
            btnBColor.ForeColor = col;
            gdi.setBackColor(col);
            // curBackColor is what NewTabPage applies to pages created later.
            curBackColor = col;
            ActiveControl = tcp;
        }

        private void BtnFont_Click(object sender, EventArgs e)
        {
            // The dialog's starting font is the stored size scaled by the display factor and
            // rounded; for example 10.5 × 1.25 = 13.125 gives 13.
            Font f = new(
                tbText.Font.FontFamily.Name,
                (float)Math.Round(Info.currentFontSize * gdi.GetDpiMulti(), 0),
                tbText.Font.Style
            );
            FontSelector fs = new(gdi, tbText.Text, f, curFontIndex, btnFColor.BackColor, gdi.Pages.CustomColors);
            if (fs.ShowDialog() == DialogResult.OK)
            {
                curFont = new Font(
                    fs.curFont.FontFamily.Name,
                    fs.curFont.Size,
                    fs.curFont.Style
                );
                curFontIndex = fs.curFontIdx;
                // The three flags from the dialog tell gdi which of font, size and style changed.
                gdi.setFont(curFont, fs.curFontIdx, fs.fontChanged, fs.sizeChanged, fs.styleChanged);
                // The text box always shows the chosen face at a fixed 12 points, whatever size
                // was chosen.
                tbText.Font = new Font(
                    fs.curFont.FontFamily,
                    12f,
                    fs.curFont.Style
                );
                tbText.Text = fs.curStr;
                float sz = fs.curFontSize;
                Info.currentFontSize = sz;
                // The button caption reads "family,size" using the unscaled size from the dialog.
                btnFont.Text = tbText.Font.Name.Trim() + "," + sz.ToString();
                btnFColor.BackColor = fs.curColor;
                gdi.Pages.CustomColors = fs.customColors;
            }
            ActiveControl = tcp;
        }

        private void ChkDraw_Click(object sender, EventArgs e)
        {
            CheckBox ck = (CheckBox)sender;
            // A click on an indeterminate box makes it unchecked.
            if (ck.CheckState == CheckState.Indeterminate)
            {
                ck.CheckState = CheckState.Unchecked;
            }
        }

        //  塗りつぶし処理の切り替え
        private void ChkPaint_CheckedChanged(object sender, EventArgs e)
        {
            // The indeterminate state leaves every item unchanged; only a clear checked or
            // unchecked state is applied.
            if (chkPaint.CheckState == CheckState.Indeterminate)
            {
                return;
            }
            // Applies the fill flag to every selected item on the current page, then redraws.
            foreach (ImgData img in gdi.curPage.imgList)
            {
                if (img.selected)
                {
                    img.paint = chkPaint.Checked;
                }
            }
            PictInvalidate();
        }

        //  線の描画処理の切り替え
        private void ChkLine_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the fill box: no change while indeterminate.
            if (chkLine.CheckState == CheckState.Indeterminate)
            {
                return;
            }
            foreach (ImgData img in gdi.curPage.imgList)
            {
                if (img.selected)
                {
                    img.drawline = chkLine.Checked;
                }
            }
            PictInvalidate();
        }

        //  塗りつぶし色の設定
        private void BtnPaint_Click(object sender, EventArgs e)
        {
            ColorDialog cdlg = new()
            {
                AllowFullOpen = true
            };
            if (gdi.Pages.CustomColors != null)
            {
                cdlg.CustomColors = gdi.Pages.CustomColors;
            }
            // Starts from the current fill colour; the colour and gdi change only on OK, while
            // custom colours are saved either way.
            cdlg.Color = curPaintColor;

            if (cdlg.ShowDialog() == DialogResult.OK)
            {
                curPaintColor = cdlg.Color;
                btnPaintColor.BackColor = cdlg.Color;
                gdi.setPaintColor(curPaintColor);
            }
            gdi.Pages.CustomColors = cdlg.CustomColors;
            ActiveControl = tcp;
        }

        //  線の色を設定
        private void BtnColor_Click(object sender, EventArgs e)
        {
            ColorDialog cdlg = new()
            {
                AllowFullOpen = true
            };
            if (gdi.Pages.CustomColors != null)
            {
                cdlg.CustomColors = gdi.Pages.CustomColors;
            }
            // Same pattern as the fill colour, for the line colour.
            cdlg.Color = curLineColor;

            if (cdlg.ShowDialog() == DialogResult.OK)
            {
                curLineColor = cdlg.Color;
                btnLineColor.BackColor = cdlg.Color;
                gdi.setLineColor(curLineColor);
            }
            gdi.Pages.CustomColors = cdlg.CustomColors;
            ActiveControl = tcp;
        }

        //  文字色を設定
        private void BtnFColor_Click(object sender, EventArgs e)
        {
            ColorDialog cdlg = new()
            {
                AllowFullOpen = true
            };
            if (gdi.Pages.CustomColors != null)
            {
                cdlg.CustomColors = gdi.Pages.CustomColors;
            }
            // Same pattern again, for the text colour.
            cdlg.Color = curFontColor;

            if (cdlg.ShowDialog() == DialogResult.OK)
            {
                curFontColor = cdlg.Color;
                btnFColor.BackColor = cdlg.Color;
                gdi.setFontColor(curFontColor);
            }
            gdi.Pages.CustomColors = cdlg.CustomColors;
            ActiveControl = tcp;
        }

        //  線、四角形、円などの描画モードを切り替えます
        private void BtnTool_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            // Every tool button is reset to the normal colour, and only the chosen one is marked
            // in Tomato below.
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].BackColor = Color.OliveDrab;
            }
            // The selection is cleared before the checkboxes change, since their CheckedChanged
            // handlers write to whatever items are still selected.
            gdi.ClearSelect();
            chkPaint.Checked = false;
            if (btn == btnToolSelect)
            {
                gdi.setMode(ImgData.ItemType.PTR);
                // The buttons array is indexed by fixed positions: 0 select, 1 line, 2 box, 3
                // filled box, 4 circle, 5 filled circle, 6 text.
                buttons[0].BackColor = Color.Tomato;
            }
            else if (btn == btnToolLine)
            {
                gdi.setMode(ImgData.ItemType.LIN);
                buttons[1].BackColor = Color.Tomato;
            }
            else if (btn == btnToolBox)
            {
                gdi.setMode(ImgData.ItemType.BOX);
                buttons[2].BackColor = Color.Tomato;
                // Outline shapes turn the line flag on, and filled shapes below turn the fill flag
                // on.
                chkLine.Checked = true;
            }
            else if (btn == btnToolFillBox)
            {
                gdi.setMode(ImgData.ItemType.FBX);
                buttons[3].BackColor = Color.Tomato;
                chkPaint.Checked = true;
            }
            else if (btn == btnToolCircle)
            {
                gdi.setMode(ImgData.ItemType.CCL);
                buttons[4].BackColor = Color.Tomato;
                chkLine.Checked = true;
            }
            else if (btn == btnToolFillCircle)
            {
                gdi.setMode(ImgData.ItemType.FCL);
                buttons[5].BackColor = Color.Tomato;
                chkPaint.Checked = true;
            }
            else if (btn == btnToolText)
            {
                gdi.setMode(ImgData.ItemType.STR);
                buttons[6].BackColor = Color.Tomato;
                // Text mode turns both the line and the fill flag off.
                chkLine.Checked = chkPaint.Checked = false;
            }
            ActiveControl = tcp;
        }

        //  アイテムの重ね合わせ順序を１つ下げる
        private void ButtonDown_Click(object sender, EventArgs e)
        {
            gdi.MoveDown();
            // Refills the grid so its rows follow the new stacking order.
            dgv.Flush(gdi.Pages.Page[Page].imgList);
        }

        //  アイテムの重ね合わせ順序を１つ上げる
        private void ButtonUp_Click(object sender, EventArgs e)
        {
            gdi.MoveUp();
            dgv.Flush(gdi.Pages.Page[Page].imgList);
        }

        private void DataGridView1_PreviewKeyDown(object? sender, PreviewKeyDownEventArgs e)
        {
            // Every key counts as an input key, so Ctrl+V, Delete, Ctrl+Z and Ctrl+Y reach
            // KeyDown.
            e.IsInputKey = true;
        }

        //  アイテムのテーブルコントロール操作
        private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView dgv1 = (DataGridView)sender;
            bool select_contents = true;

            if (dgv1.CurrentCell == null)
            {
                return;
            }
            if (e.KeyData == (Keys.Control | Keys.V))
            {
                // CellValueChanged is detached while pasting, so cell changes are applied once by
                // the loop below and not again by that handler with its own snapshots. It is
                // attached again on every path through this branch.
                dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
                // A snapshot is taken before the paste; the second Stock call runs only if every
                // cell was accepted.
                TaskStack.Stock(gdi.curPage, false);
                if (dgv.Paste())
                {
                    GetPage();
                    for (int r = 0; r < dgv1.RowCount; r++)
                    {
                        // Reverse mapping: with 5 items, row 0 is imgList[4] and row 4 is
                        // imgList[0].
                        int idx = gdi.Pages.Page[Page].imgList.Count - r - 1;
                        for (int col = 0; col < dgv1.ColumnCount; col++)
                        {
                            // The &= keeps the flag false once any cell is rejected, and every
                            // remaining cell is still processed.
                            select_contents &= set_dgv_data(col, r, idx);
                        }
                    }
                    if (select_contents)
                    {
                        TaskStack.Stock();
                    }
                }
                dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
            }
            else if (e.KeyData == Keys.Delete)
            {
                if (dgv1.SelectedRows.Count > 0)
                {
                    // Each non-new selected row triggers one DeleteSelected on the engine,
                    // followed by a redraw and a grid refresh.
                    foreach (DataGridViewRow gr in dgv1.SelectedRows)
                    {
                        if (!gr.IsNewRow)
                        {
                            if (gr.Index >= 0)
                            {
                                gdi.DeleteSelected();
                                PictInvalidate();
                                dgv.Flush(gdi.Pages.Page[Page].imgList);
                            }
                        }
                    }
                }
                else
                {
                    // With no whole rows selected, the grid's own delete is wrapped in snapshots
                    // the same way as paste.
                    TaskStack.Stock(gdi.curPage, false);
                    if (dgv.Delete())
                    {
                        TaskStack.Stock();
                    }
                }
            }
            else if (e.KeyData == (Keys.Control | Keys.Z))
            {
                // The cell position is saved because undo rebuilds the grid; the same cell is
                // selected again only if it is still inside the new row and column counts.
                int col = dgv1.CurrentCell.ColumnIndex;
                int row = dgv1.CurrentCell.RowIndex;

                undoToolStripMenuItem_Click(null, null);
                if (row < dgv1.RowCount && col < dgv1.ColumnCount)
                {
                    dgv1.ClearSelection();
                    dgv1[col, row].Selected = true;
                }
            }
            else if (e.KeyData == (Keys.Control | Keys.Y))
            {
                // Same as undo: the saved cell is selected again after redo if it still exists.
                int col = dgv1.CurrentCell.ColumnIndex;
                int row = dgv1.CurrentCell.RowIndex;

                redoToolStripMenuItem_Click(null, null);
                if (row < dgv1.RowCount && col < dgv1.ColumnCount)
                {
                    dgv1.ClearSelection();
                    dgv1[col, row].Selected = true;
                }
            }
        }

        private void DataGridView1_DoubleClick(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Clears the engine's in-progress drawing before the cell enters edit mode; a failure
            // to begin editing is ignored.
            gdi.ClearDrawing();
            try
            {
                dgv.BeginEdit(false);
            }
            catch { }
        }

        private void DataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Reuses the click logic, so moving through the grid with the keyboard also updates
            // the canvas selection.
            DataGridView1_Click(sender, null);
        }

        //dataGridView1のセルが編集されるとき
        private void DataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                //ID列を検証しているか
                if (e.ColumnIndex == 1)
                {
                    // The ID column saves the value it held before the edit, so set_dgv_data can
                    // put it back when a new ID is rejected.
                    lastval = (string)dataGridView1[e.ColumnIndex, e.RowIndex].Value;//IDの値をチェックしている場合は前回の値を保存しておく。
                }
                else
                {
                    // For any other column the row's earlier error text is cleared.
                    dataGridView1.Rows[e.RowIndex].ErrorText = string.Empty;
                }
            }
            catch { }
        }

        //  アイテムのテーブルコントロール編集の確定
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Rows map to items in reverse; the new-row line gives an index out of range, e.g.
            // with 3 items row 3 gives -1, which is ignored.
            int idx = gdi.Pages.Page[Page].imgList.Count - e.RowIndex - 1;
            if (idx < 0 || idx >= gdi.Pages.Page[Page].imgList.Count)
            {
                return;
            }

            // A snapshot is taken before the change, and a second one only when set_dgv_data
            // accepts the value.
            TaskStack.Stock(gdi.curPage, false);
            if (set_dgv_data(e.ColumnIndex, e.RowIndex, idx))
            {
                TaskStack.Stock(gdi.curPage);
            }
            PictInvalidate();
        }

        //  dataGridViewのデータをimgListに書き込む
        private bool set_dgv_data(int clm, int row, int idx)
        {
            // Page is refreshed first, since the caller's page may have changed.
            GetPage();
            ImgData img = gdi.Pages.Page[Page].imgList[idx];
            if (clm == 0)//ロック
            {
                // Column 0 holds the lock checkbox, so its value is a bool.
                gdi.SetLock(idx, (bool)dataGridView1[clm, row].Value);
            }
            else if (clm == 1)//ID
            {
                string val = (string)dataGridView1[clm, row].Value;
                // Keeping the item's own ID is always allowed; any other ID already on the page is
                // rejected, with the previous value put back.
                if (val != img.ID && gdi.Pages.Page[Page].CheckSameID(val))
                {
                    dataGridView1.Rows[row].ErrorText = Properties.Resources.AlreadyUse;
                    dataGridView1[clm, row].Value = lastval;//前回の値に設定する。
                    return false;
                }
                // A true result from checkKinsoku means the ID is rejected, with the message it
                // returns shown on the row.
                if (Subs.checkKinsoku(val, out string kinsokumsg))
                {
                    dataGridView1.Rows[row].ErrorText = kinsokumsg;
                    dataGridView1[clm, row].Value = lastval;
                    return false;
                }
                img.ID = (string)dataGridView1[clm, row].Value;//イメージ要素名
            }
            else
            {
                // The remaining columns do not read the cell; they clamp the item's own X, Y, W
                // and H to four times the monitor size, e.g. X is capped at 7680 on a 1920-wide
                // monitor.
                if (img.X > Info.MonitorSize.Width * 4)
                {
                    img.X = Info.MonitorSize.Width * 4;
                }
                // The lower limits use the item's current size, which is updated from W and H only
                // after all the clamps.
                if (img.X < -img.size.Width * 4)
                {
                    img.X = -img.size.Width * 4;
                }
                if (img.Y > Info.MonitorSize.Height * 4)
                {
                    img.Y = Info.MonitorSize.Height * 4;
                }
                if (img.Y < -img.size.Height * 4)
                {
                    img.Y = -img.size.Height * 4;
                }
                if (img.W > Info.MonitorSize.Width * 4)
                {
                    img.W = Info.MonitorSize.Width * 4;
                }
                if (img.H > Info.MonitorSize.Height * 4)
                {
                    img.H = Info.MonitorSize.Height * 4;
                }
                // The clamped values are copied into locate and size.
                img.locate.X = img.X;
                img.locate.Y = img.Y;
                img.size.Width = img.W;
                img.size.Height = img.H;
            }
            return true;
        }

        private void DataGridView1_DataError(object? sender, DataGridViewDataErrorEventArgs e)
        {
            // ラベル描画中に編集可能セル以外の値を変更しようとすると例外が出る。
            // これを抑制するため、何もしないイベントハンドラを登録。
            e.Cancel = false;
        }

        //  選択範囲に同期して描画を行うため
        private void DataGridView1_Click(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            //グリッドが編集モードになっているか、編集モードになる列はクリックしていない
            if (!dgv.IsCurrentCellInEditMode || dgv.CurrentCell.ValueType == typeof(bool))
            {
                bool tbset = true;
                gdi.ClearSelect();
                tbScript.Text = "";
                // The first selected cell on a real row fills the script box, and every selected
                // cell's row is passed to gdi.SelectIndex.
                foreach (DataGridViewCell cls in dgv.SelectedCells)
                {
                    if (cls.RowIndex > -1)
                    {
                        if (tbset)
                        {
                            DgvToTB(cls.RowIndex);
                            tbset = false;
                        }
                        gdi.SelectIndex(cls.RowIndex);
                    }
                }
                dgv.Focus();
            }
            // The canvas drawing is cleared and redrawn on every click, whether or not the
            // selection changed.
            gdi.ClearDrawing();
            PictRefresh();
        }

        //  選択範囲が変わったとき
        private void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            try
            {
                // With fewer than two cells selected, the script highlight and the variables in
                // STvar are cleared.
                if (dgv.SelectedCells.Count < 2)
                {
                    ClearRTBHighlight();
                    STvar.Clear();
                }
                if (dgv.SelectedCells.Count > 0)
                {
                    int row = dgv.SelectedCells[0].RowIndex;
                    if (row > -1)
                    {
                        // Shows the script of the first selected cell's item.
                        DgvToTB(row);
                    }
                }
                else if (tbScriptisEdit == false)
                {
                    // With nothing selected, the script box is emptied, unless the user is in the
                    // middle of typing in it.
                    tbScript.Text = "";
                }
            }
            catch { }
        }

        private void DgvToTB(int index)
        {
            try
            {
                // Reverse mapping as in the grid handlers; editindex is kept for later writes by
                // TBToDgv.
                editindex = gdi.Pages.Page[Page].imgList.Count - index - 1;
                if (editindex > -1)
                {
                    tbScript.Text = gdi.Pages.Page[Page].imgList[editindex].Script;
                    if (!string.IsNullOrEmpty(tbScript.Text))
                    {
                        // Each variable name that Subs.getVariables finds in the script is passed
                        // to FindVariable together with STvar; empty names are skipped.
                        foreach (string key in Subs.getVariables(tbScript.Text))
                        {
                            if (!string.IsNullOrEmpty(key))
                            {
                                FindVariable(key, ref this.STvar);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void TbScript_Leave(object sender, EventArgs e)
        {
            // The script is written back only if a key was pressed in the box since the flag was
            // last cleared.
            if (tbScriptisEdit)
            {
                TBToDgv();
            }
            tbScriptisEdit = false;
        }

        private void TbScript_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter and Escape are swallowed so they do not add a character or beep.
            // Enter commits through KeyDown.
            if (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape)
            {
                e.Handled = true;
            }
        }

        private void TbScript_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key marks the box as edited. Enter with a grid selection commits, and moving
            // focus to the grid then fires Leave, which writes once more and clears the flag.
            tbScriptisEdit = true;
            if (e.KeyData == Keys.Enter && dataGridView1.SelectedCells.Count > 0)
            {
                TBToDgv();
                dataGridView1.Focus();
            }
        }

        private void TBToDgv()
        {
            try
            {
                int cnt = gdi.Pages.Page[Page].imgList.Count;
                // The row comes from the first selected cell; a header row of -1 keeps the
                // editindex from earlier.
                int r = dataGridView1.SelectedCells[0].RowIndex;
                if (r > -1)
                {
                    editindex = cnt - r - 1;
                }
                // Writes only inside the item list, then refreshes the grid from imgList.
                if (editindex > -1 && editindex < cnt)
                {
                    gdi.Pages.Page[Page].imgList[editindex].Script = tbScript.Text;
                    dgv.Flush(gdi.Pages.Page[Page].imgList);
                }
            }
            catch { }
        }

        private void DgvToTB()
        {
            // Page can be out of range while tabs are being rebuilt, so the box is left as it is.
            if (Page < 0 || Page >= gdi.Pages.Page.Count)
            {
                return;
            }
            int cnt = gdi.Pages.Page[Page].imgList.Count;
            // Only the first selected cell is used; the loop breaks at once. With no selection,
            // editindex keeps its earlier value.
            foreach (DataGridViewCell cls in dataGridView1.SelectedCells)
            {
                // For example, with 3 items, row 0 gives editindex 2.
                editindex = cnt - cls.RowIndex - 1;
                break;
            }
            if (editindex > -1 && editindex < cnt)
            {
                tbScript.Text = gdi.Pages.Page[Page].imgList[editindex].Script;
            }
            else
            {
                tbScript.Text = string.Empty;
            }
        }

        //  色選択時のコード挿入
        private void BtnColorPick_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new()
            {
                AllowFullOpen = true
            };
            if (gdi.Pages.CustomColors != null)
            {
                dlg.CustomColors = gdi.Pages.CustomColors;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Appends the colour as a hex code; R 255, G 128, B 0 gives "#FF8000". Alpha is
                // not included.
                tbScript.Text += $"#{dlg.Color.R:X2}{dlg.Color.G:X2}{dlg.Color.B:X2}";
            }
            gdi.Pages.CustomColors = dlg.CustomColors;
            // Focus goes back to the script box, not to the tab control.
            ActiveControl = tbScript;
        }
    }
}
