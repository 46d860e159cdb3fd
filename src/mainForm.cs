/*
 * Event handlers of the main editor form cover script editing and command insertion, the variable
 * list box (search highlighting, adding and removing names), canvas mouse panning and
 * drag-and-drop, context-menu edits, the clipboard, and project new, open and save. Most handlers
 * act through the shared gdi object on the page at Page or on gdi.curPage, then call dgv.Flush and
 * PictInvalidate so the item list and the canvas show the change. Edits to the canvas are
 * bracketed by TaskStack.Stock(gdi.curPage, false) before the change and TaskStack.Stock(null,
 * true) after it. The store list carries the internal clipboard between cut, copy and paste. The
 * formDrag, pageDrag and formDragFile fields carry a drop from DragEnter to DragDrop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms.VisualStyles;
using Renci.SshNet;
using System.Security;
using System.Drawing;
using System.Net.NetworkInformation;

namespace Tomate {
  public partial class mainForm : Form {

    /// <summary>
    /// Opens the script editor on the current script text and command list. On OK the edited text
    /// is written both to the box and to the item at editindex on the current page. When editindex
    /// is negative, the edited text is dropped.
    /// </summary>
    private void BtnEditScript_Click(object sender, EventArgs e) {
      TextEdit frm = new TextEdit(tbScript.Text, cbCommands);
      if (frm.ShowDialog() == DialogResult.OK) {
        if (editindex >= 0) {
          tbScript.Text = gdi.Pages.Page[Page].imgList[editindex].Script = frm.EditedText;
          dgv.Flush(gdi.Pages.Page[Page].imgList);
        }
      }
    }

    /// <summary>
    /// Inserts the chosen command at the caret. Index 0 acts as a placeholder and is ignored, and
    /// entries that start with dashes are separators.
    /// </summary>
    private void CbCommands_SelectedIndexChanged(object sender, EventArgs e) {
      int isel = cbCommands.SelectedIndex;
      if (isel == 0) { return; }

      string s = cbCommands.Items[isel].ToString();
      Match m = Regex.Match(s, @"^-+");
      if (m.Success) { return; }

      int pos_s = tbScript.SelectionStart;
      int l = 0;
      // Text from a "--" onward is treated as a note, and only the part before it is inserted. For
      // example, "wait 100 -- pause" inserts "wait 100".
      m = Regex.Match(s, @"(.*)(\s*--+.*)");
      if (m.Success) {
        string str = m.Groups[1].Value.Trim();
        tbScript.Text = tbScript.Text.Insert(pos_s, str);
        l = str.Length;
      } else {
        tbScript.Text = tbScript.Text.Insert(pos_s, s.Trim());
        l = s.Trim().Length;
      }

      // Going back to 0 lets the same command be picked again. The change event this raises exits
      // at once because isel is 0. pos_s was read before the Text assignment, so the inserted text
      // can still be selected.
      cbCommands.SelectedIndex = 0;
      ActiveControl = tbScript;
      tbScript.SelectionStart = pos_s;
      tbScript.SelectionLength = l;
    }

    private void TbText_KeyDown(object sender, KeyEventArgs e) {
      // Keys are swallowed whenever Subs.hasFocus returns false for this box.
      if (!Subs.hasFocus(tbText)) {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Resets the colours of the whole text and leaves all of it selected.
    /// </summary>
    private void ClearRTBHighlight() {
      rtbVariable.SelectAll();
      rtbVariable.SelectionColor = Color.Black;
      rtbVariable.SelectionBackColor = Color.White;
    }

    /// <summary>
    /// Highlights each whole-word, case-sensitive match of var on lines that are neither empty nor
    /// start with "#". ch holds the offset in Text where the current line starts.
    /// </summary>
    private void FindVariable(string var) {
      int ch = 0;
      for (int ln = 0; ln < rtbVariable.Lines.Length; ln++) {
        string s = rtbVariable.Lines[ln];
        if (s.Length > 0 && !s.StartsWith("#")) {
          int l = s.Length + (s.Contains('\x0a') ? 1 : 0);
          for (int p = ch; p < ch + l; p++) {
            // Find searches from p to the end of the whole text for the match. A negative
            // result means no later match anywhere, so the search ends. A result past this line
            // moves on to the next line.
            p = rtbVariable.Find(var, p, RichTextBoxFinds.WholeWord | RichTextBoxFinds.MatchCase);
            if (p < 0) { return; }
            // After a highlight, the loop's p++ resumes the search one character past the start of
            // that match.
            if (p >= (ch + l)) { break; }
            rtbVariable.ScrollToCaret();
            rtbVariable.Select(p, var.Length);
            rtbVariable.SelectionColor = Color.White;
            rtbVariable.SelectionBackColor = Color.Blue;
          }
        }
        // Lines drops the "\n", so 1 is added back. For the lines "x:" and "y x", the second line
        // starts at ch = 3.
        ch += s.Length + 1;
      }
    }

    /// <summary>
    /// Same highlighting, but a name already in vars is skipped and a new one is recorded first.
    /// Passing one list across several calls highlights each name only once.
    /// </summary>
    private void FindVariable(string var, ref List<string> vars) {
      int ch = 0;
      foreach (string v in vars) {
        if (v == var) { return; }
      }
      vars.Add(var);

      for (int ln = 0; ln < rtbVariable.Lines.Length; ln++) {
        string s = rtbVariable.Lines[ln];
        if (s.Length > 0 && !s.StartsWith("#")) {
          int l = s.Length + (s.Contains('\x0a') ? 1 : 0);
          for (int p = ch; p < ch + l; p++) {
            p = rtbVariable.Find(var, p, RichTextBoxFinds.WholeWord | RichTextBoxFinds.MatchCase);
            if (p < 0) { return; }
            if (p >= (ch + l)) { break; }
            rtbVariable.ScrollToCaret();
            rtbVariable.Select(p, var.Length);
            rtbVariable.SelectionColor = Color.White;
            rtbVariable.SelectionBackColor = Color.Blue;
          }
        }
        ch += s.Length + 1;
      }
    }

    /// <summary>
    /// As with tbText, keys are dropped while Subs.hasFocus says the box lacks focus.
    /// </summary>
    private void RichTextBox_KeyDown(object sender, KeyEventArgs e) {
      if (!Subs.hasFocus((RichTextBox)sender)) {
        e.Handled = true;
        return;
      }
    }

    /// <summary>
    /// Each edit of the variable box is copied to gdi.Pages.VarText, so a save holds the current
    /// text. The script variables are re-read only on Leave, save and load.
    /// </summary>
    private void RichTextBox_TextChanged(object sender, EventArgs e) {
      RichTextBox rtb = (RichTextBox)sender;
      if (rtb == rtbVariable) {
        gdi.Pages.VarText = rtb.Text;
      }
    }

    /// <summary>
    /// Leaving the box also re-parses the text into ScriptExe variables.
    /// </summary>
    private void RichTextBox_Leave(object sender, EventArgs e) {
      RichTextBox rtb = (RichTextBox)sender;
      if (rtb == rtbVariable) {
        gdi.Pages.VarText = rtb.Text;
        ScriptExe.InitVariable(rtb.Text);
      }
    }

    private void AddText(string str) {
      // A name counts as there only as a whole "name:" line, not inside a longer name.
      if (("\n" + rtbVariable.Text).IndexOf("\n" + str + ":") < 0) {
        // Appends a new "name:" line at the end of the text.
        rtbVariable.Text += str + ":\n";
      }

    }

    private void RemoveText(string str) {
      // The whole "name:" line is looked for, so a longer name that contains str is left alone.
      int i = ("\n" + rtbVariable.Text).IndexOf("\n" + str + ":");
      if (i >= 0) {
        // With the added "\n", i is also the index in Text where the line starts. The removal runs
        // through the line's newline, or to the end of the text when it is the last line. For
        // example, removing "b" from "a:\nb:" gives i = 3 and j = 4, which leaves "a:\n".
        int j = rtbVariable.Text.IndexOf('\n', i);
        if (j < 0) { j = rtbVariable.Text.Length - 1; }
        rtbVariable.Text = rtbVariable.Text.Remove(i, j - i + 1);
      }
    }

    /// <summary>
    /// Enter and Escape are kept from the box as typed characters. Enter's search runs in KeyDown.
    /// </summary>
    private void TbFind_KeyPress(object sender, KeyPressEventArgs e) {
      if (e.KeyChar == '\r' || e.KeyChar == (char)Keys.Escape) { e.Handled = true; }
    }

    private void TbFind_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyData == Keys.Enter) {
        // The old highlight is cleared first, so only the matches of the new search stay marked.
        ClearRTBHighlight();
        FindVariable(tbFind.Text);
      }
    }
    /// <summary>
    /// Also points the tab field at the selected tab. With no tab selected it returns and leaves
    /// tab unchanged. It queues a repaint, while PictRefresh below repaints at once.
    /// </summary>
    private void PictInvalidate() {
      if (tcp.SelectedIndex < 0 || tcp.SelectedIndex >= tcp.TabCount) { return; }
      tab = (CanvasTabPage)tcp.TabPages[tcp.SelectedIndex];
      tab.pb.Invalidate();
    }

    private void PictRefresh() {
      if (tcp.SelectedIndex < 0 || tcp.SelectedIndex >= tcp.TabCount) { return; }
      tab = (CanvasTabPage)tcp.TabPages[tcp.SelectedIndex];
      tab.pb.Refresh();
    }

    private void Pb_MouseUp(object sender, MouseEventArgs e) {
      // GetPage sets Page, and a negative value means there is no page to act on.
      GetPage();
      if (Page < 0) { return; }

      if (gdi.isDrawing()) {
        gdi.EndDrawing(e.Location);
      }

      // The list is flushed even when no drawing was in progress.
      dgv.Flush(gdi.Pages.Page[Page].imgList);
    }

    private void PictureBox_MouseDown(object sender, MouseEventArgs e) {
      PictureBox pb = (PictureBox)sender;
      // Focusing the tab control makes the later Subs.hasFocus(tcp) checks in cut, copy and paste
      // pass. clickpoint is in screen coordinates and places the radius dialogs.
      tcp.Focus();
      clickpoint = Control.MousePosition;

      if (e.Button == MouseButtons.Middle) {
        // The middle button starts a pan from this point.
        gdi.curPoint = e.Location;
      } else if (e.Button == MouseButtons.Right) {
        // Every context item is enabled only when something is selected, except Paste and Select
        // All, which are always enabled.
        bool flg = gdi.isSelected();
        foreach (var item in cmsPictBox.Items) {
          if (item != cmsPaste && item != cmsSelall) {
            ((ToolStripItem)item).Enabled = flg;
          } else {
            ((ToolStripItem)item).Enabled = true;
          }
        }
      }
    }

    // The panning cursor, made once and kept for every later move.
    Cursor handCursor;

    private void PictureBox_MouseMove(object sender, MouseEventArgs e) {
      // A pan step runs only while ms100 is positive, and ms100 is reset to 0 after each step
      // whatever the button.
      if (ms100 > 0) {
        if (e.Button == MouseButtons.Middle) {
          const float step = 0.5f;
          // Reading AutoScrollPosition gives negative offsets, so they are negated, and the scroll
          // moves by half the mouse movement. For example, a read of (-200, -100) with the mouse
          // moved 40 to the right gives x = 200 - 20 = 180.
          int x = -tab.pictPanel.AutoScrollPosition.X - (int)((e.X - gdi.curPoint.X) * step);
          int y = -tab.pictPanel.AutoScrollPosition.Y - (int)((e.Y - gdi.curPoint.Y) * step);
          tab.pictPanel.AutoScrollPosition = new Point(x, y);

          try {
            Cursor.Current = handCursor ??= new Cursor(new MemoryStream(Properties.Resources.hand_cursor));
          } catch { }
          // Moving the reference point makes the next step measure only the new movement.
          gdi.curPoint = e.Location;
        }
        ms100 = 0;
      }

      Point q = gdi.convLocate(e.Location);
      // Shows the converted canvas coordinate, each part padded to 3 characters.
      labelXY.Text = string.Format("{0,3},{1,3}", q.X, q.Y);
    }

    private void PictureBox_DragEnter(object sender, DragEventArgs e) {
      // A dragged URL is accepted as a link only when the text after its last "." is bmp, jpg,
      // jpeg or png, in any letter case. The URL is kept in dragfile for the drop.
      if (e.Data.GetDataPresent("UniformResourceLocator") || e.Data.GetDataPresent("UniformResourceLocatorW")) {
        string s = e.Data.GetData(DataFormats.Text).ToString();
        tbText.Text = s;
        string[] sb = s.Split('.');
        string style = sb[sb.Length - 1].ToLower();
        if (style == "bmp" || style == "jpg" || style == "jpeg" || style == "png") {
          e.Effect = DragDropEffects.Link;
          dragfile = s;
        } else {
          e.Effect = DragDropEffects.None;
          dragfile = null;
        }
        return;
      }

      if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
        // Only the first dropped file is checked.
        string[] s = (string[])e.Data.GetData(DataFormats.FileDrop, true);
        try {
          // Project and page files are accepted before any image test.
          if (MainForm_DragEnter(s[0])) {
            e.Effect = DragDropEffects.Copy;
            return;
          }
          // The file is opened to check its real format from its content, not its name. A file
          // that cannot be opened as an image throws, and the error is ignored.
          Image img = Image.FromFile(s[0]);
          if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp) ||
            img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg) ||
            img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png)) {
            e.Effect = DragDropEffects.Copy;
            dragfile = s[0];
          } else {
            e.Effect = DragDropEffects.None;
            dragfile = null;
          }
          img.Dispose();
        } catch { }
      }
    }

    private void pictureBox_DragDrop(object sender, DragEventArgs e) {
      PictureBox pb = (PictureBox)sender;
      // A None effect means DragEnter refused the data.
      if (e.Effect == DragDropEffects.None) { return; }

      if (formDrag || pageDrag) {
        MainForm_DragDrop();
        return;
      }

      // The state is stocked before the add, and the after-stock runs only when a file path was
      // found.
      TaskStack.Stock(gdi.curPage, false);
      try {
        string file = string.Empty;
        if (e.Effect == DragDropEffects.Copy) {
          file = dragfile;
        } else if (e.Effect == DragDropEffects.Link) {
          // A link drop is downloaded to a fixed temporary name in the app folder, overwriting any
          // earlier download.
          file = Info.AppFolder + "tmpimg";
          //Download File
          using System.Net.WebClient local_data = new();
          local_data.DownloadFile(dragfile, file);
          tcp.Select();
        }

        if (!string.IsNullOrEmpty(file)) {
          // The image is placed where the cursor sits on the canvas at drop time.
          Point p = pb.PointToClient(Cursor.Position);
          ImgData img = gdi.Add(file, p);
          if (img != null) {
            dgv.AddData(img);
          }
          pb.Invalidate();
          TaskStack.Stock(null, true);
        }

      } catch (Exception ex) {
        _ = MessageBox.Show(ex.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Sorts a dropped file by extension, and the match is case-sensitive. It sets the flags and
    /// formDragFile that MainForm_DragDrop reads.
    /// </summary>
    private bool MainForm_DragEnter(string file) {
      try {
        switch (Path.GetExtension(file)) {
          case ".tomate":
            formDrag = true; break;
          case ".tpage":
            pageDrag = true; break;
          default:
            pageDrag = formDrag = false; break;
        }
        if (formDrag || pageDrag) {
          formDragFile = file;
          return true;
        }
        formDragFile = null;
      } catch { }
      return false;
    }

    /// <summary>
    /// A project drop replaces the open project unless the save prompt is cancelled. A page drop
    /// inserts the page unless checkPageDemo returns true.
    /// </summary>
    private void MainForm_DragDrop() {
      try {
        string file = formDragFile;
        if (formDrag) {
          if (SaveChanges() != DialogResult.Cancel) {
            ExecLoad(file);
          }
        } else if (pageDrag) {
          if (!checkPageDemo()) {
            insertPage(file);
          }
        }
        formDrag = pageDrag = false;
      } catch (Exception e) {
        _ = MessageBox.Show(e.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Runs the chosen context command on the canvas. Each gdi call that sets dostock decides
    /// whether the after-change stock is taken. A cancelled radius dialog leaves dostock true.
    /// </summary>
    private void CmsPictBox_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
      bool dostock = true;
      TaskStack.Stock(gdi.curPage, false);
      switch (e.ClickedItem.Name) {
        case "cmsCut":
          // The clipboard items reuse the menu handlers with null arguments, which are unused by
          // them.
          cutToolStripMenuItem_Click(null, null);
          break;
        case "cmsCopy":
          copyToolStripMenuItem_Click(null, null);
          break;
        case "cmsPaste":
          pasteToolStripMenuItem_Click(null, null);
          break;
        case "cmsSelall":
          selectAllToolStripMenuItem_Click(null, null);
          break;
        case "cmsMoveUp":
          gdi.MoveUp();
          break;
        case "cmsMoveDown":
          gdi.MoveDown();
          break;
        case "cmsMoveTop":
          gdi.MoveTop();
          break;
        case "cmsMoveBottom":
          gdi.MoveBottom();
          break;

        case "cmsRound": {
          using inputForm inputf = new inputForm(Info.Language == 0 ? "Enter the radius." : "半径を入力", inputForm.InputType.NUMONLY);
          inputf.Location = clickpoint;
          if (inputf.ShowDialog() != DialogResult.OK) break;
          dostock = gdi.SetLineCorner(System.Drawing.Drawing2D.LineJoin.Round, inputf.InputString);
          break;
        }
        case "cmsChamfer": {
          using inputForm inputf2 = new inputForm(Info.Language == 0 ? "Enter the radius." : "半径を入力", inputForm.InputType.NUMONLY);
          inputf2.Location = clickpoint;
          if (inputf2.ShowDialog() != DialogResult.OK) break;
          dostock = gdi.SetLineCorner(System.Drawing.Drawing2D.LineJoin.Bevel, inputf2.InputString);
          break;
        }
        case "cmsCornerRelease":
          // Miter with "0" removes the corner set by the round or chamfer commands.
          dostock = gdi.SetLineCorner(System.Drawing.Drawing2D.LineJoin.Miter, "0");
          break;
        case "cmsFlipX":
          dostock = gdi.FlipImage(ImgData.FlipType.FLIP_X);
          break;
        case "cmsFlipY":
          dostock = gdi.FlipImage(ImgData.FlipType.FLIP_Y);
          break;
        case "cmsRotate90":
          dostock = gdi.FlipImage(ImgData.FlipType.FLIP_R);
          break;
      }
      if (dostock) TaskStack.Stock(null, true);
      dgv.Flush(gdi.curPage.imgList);
      PictInvalidate();
    }

    private void undoToolStripMenuItem_Click(object? sender, EventArgs? e) {
      // The list, the property panel and the canvas are refreshed only when Undo reports a change.
      if (gdi.Undo(Page)) {
        dgv.Flush(gdi.curPage.imgList);
        gdi.ViewInterface(gdi.curPage.curData);
        PictInvalidate();
      }
    }

    private void redoToolStripMenuItem_Click(object sender, EventArgs e) {
      if (gdi.Redo(Page)) {
        dgv.Flush(gdi.curPage.imgList);
        gdi.ViewInterface(gdi.curPage.curData);
        PictInvalidate();
      }
    }

    /// <summary>
    /// Acts on the canvas when the tab control has focus, or on the variable box when it has focus.
    /// With any other focus it does nothing.
    /// </summary>
    private void cutToolStripMenuItem_Click(object? sender, EventArgs? e) {
      if (Subs.hasFocus(tcp)) {
        if (gdi.Selected()) {
          // Cleared as in copy, so the cut items are pasted rather than an older image.
          Clipboard.Clear();
          gdi.CutCopy(Page, ref store, true);
        }
      } else if (Subs.hasFocus(rtbVariable)) {
        rtbVariable.Cut();
      }
    }

    /// <summary>
    /// Clearing the system clipboard matters because paste prefers a clipboard image over the
    /// internal store.
    /// </summary>
    private void copyToolStripMenuItem_Click(object? sender, EventArgs? e) {
      if (Subs.hasFocus(tcp)) {
        if (gdi.Selected()) {
          Clipboard.Clear();
          gdi.CutCopy(Page, ref store, false);
        }
      } else if (Subs.hasFocus(rtbVariable)) {
        rtbVariable.Copy();
      }
    }

    private void pasteToolStripMenuItem_Click(object? sender, EventArgs? e) {
      if (Subs.hasFocus(tcp)) {
        // Here the page goes to TaskStack.Stack, unlike the Stock pairs used elsewhere.
        TaskStack.Stack(gdi.curPage);
        if (Clipboard.ContainsImage()) {
          // For the trial limit, an image paste still counts store. For example, with a limit of
          // 10, 9 items and 3 stored gives 9 + 3 - 1 = 11, which is blocked.
          if (Info.Trial && gdi.curPage.imgList.Count + store.Count - 1 > Info.MaxObjectInDemo) {
            DemoMsg(); return;
          }
          try {
            using Image img = Clipboard.GetImage();
            Point p = tab.pb.PointToClient(Cursor.Position);
            ImgData data = gdi.Add(img, p);
            if (data != null) {
              dgv.AddData(data);
            }
            tab.pb.Invalidate();
          } catch (Exception ex) {
            MessageBox.Show(ex.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        } else if (store.Count > 0) {
          if (Info.Trial && gdi.curPage.imgList.Count + store.Count - 1 > Info.MaxObjectInDemo) {
            DemoMsg(); return;
          }
          gdi.Paste(store);
        }
      } else if (Subs.hasFocus(rtbVariable)) {
        rtbVariable.Paste();
      }
    }

    private void selectAllToolStripMenuItem_Click(object sender, EventArgs e) {
      // Selects every item on the current page.
      gdi.SelectAll(true);
      dgv.Flush(gdi.Pages.Page[Page].imgList);
    }

    private void newToolStripMenuItem_Click(object? sender, EventArgs? e) {
      // The reset runs only if the save prompt is not cancelled.
      if (SaveChanges() == DialogResult.Cancel) { return; }

      rtbVariable.Text = string.Empty;
      // The old tabs and tab controller are torn down before new ones are built.
      DisposeTabPage();
      tcp.Dispose();
      InitTabController();

      if (gdi != null) { gdi.Dispose(); }
      // A new gdi is bound to the new tab's picture box and the shared controls, and its page list
      // is emptied before page 0 is added.
      gdi = new(tab.pb, dgv, src, cbScale, btnLineColor, btnPaintColor, cbLine, cbWidth, tbText,
          btnFont, btnFColor, chkLine, chkPaint);
      gdi.Pages.Page.Clear();

      NewTabPage(0);
      gdi.InitToDefault();
      gdi.CheckGrid(chkGrid.Checked);
      InitToDefault();

      dgv.Clear();
      PictInvalidate();
      tbText.Clear();
      tbScript.Clear();
      rtbVariable.Clear();

      Text = Info.AppName + " : New project";
      setSoundComboList();
      info = InfoMsg.project_new;
      // The scale box is reset to its 100% entry.
      cbScale.SelectedIndex = scale100;
    }

    /// <summary>
    /// Asks to save changes, then loads the chosen project, starting in the last folder used.
    /// </summary>
    private void openToolStripMenuItem_Click(object? sender, EventArgs? e) {
      if (SaveChanges() == DialogResult.Cancel) { return; }

      OpenFileDialog o = new()
      {
        Title = Properties.Resources.ProjectLoad,
        Filter = "TOMATE project(*.tomate)|*.tomate|All files(*.*)|*.*",
        AddExtension = true,
      };
      if (!string.IsNullOrEmpty(Info.CurrentDirectory)) {
        o.InitialDirectory = Info.CurrentDirectory;
      }
      o.DefaultExt = ".tomate";
      if (o.ShowDialog(this) == DialogResult.OK) {
        _ = ExecLoad(o.FileName);
      }
    }

    /// <summary>
    /// Rebuilds the tabs, then loads the project through gdi.Load. A false load resets to a new
    /// project. An exception shows the error, resets to a new project and returns false.
    /// </summary>
    private bool ExecLoad(string FilePath) {
      rtbVariable.Text = string.Empty;
      DisposeTabPage();
      tcp.Dispose();
      InitTabController();

      try {
        if (gdi.Load(FilePath)) {
          Info.MonitorSize = new Size(gdi.Pages.Pixel.Width, gdi.Pages.Pixel.Height);
          Info.Rotate = gdi.Pages.Rotate;
          Info.Rotate90 = gdi.Pages.settings.Rotate90;
          Info.Rotate270 = gdi.Pages.settings.Rotate270;
          DisplayPixel();
          int pcount = 0;
          for (int i = 0; i < gdi.Pages.Page.Count; i++) {
            // In trial mode, the pages named _MSG_, _PAD_ and _SEL_ do not count. Once the page
            // limit is passed, the loop stops and no more tabs are built.
            if (Info.Trial) {
              PageData tmppage = gdi.Pages.Page[i];
              if (tmppage.Name != "_MSG_" && tmppage.Name != "_PAD_" && tmppage.Name != "_SEL_") {
                if (++pcount > Info.MaxPageInDemo) {
                  DemoMsg();
                  break;
                }
                if (tmppage.imgList.Count >= Info.MaxObjectInDemo) {
                  try {
                    // Keeps the first MaxObjectInDemo + 1 items. For example, a limit of 10 with
                    // 15 items removes 4 and leaves 11. Errors from the trim are ignored.
                    tmppage.imgList.RemoveRange(Info.MaxObjectInDemo + 1, tmppage.imgList.Count - Info.MaxObjectInDemo - 1);
                  } catch { }
                }
              }
            }
            // Renumbering before LoadTabPage keeps each page's Index equal to its list position
            // and its tab.
            gdi.Pages.Page[i].Index = i;
            LoadTabPage(i, gdi.Pages.Page[i].Index, gdi.Pages.Page[i].Name);
          }
          //validate Page
          if (gdi.Pages.cdMusic == null) {
            gdi.Pages.cdMusic = new();
          }
          if (gdi.Pages.cdImage == null) {
            gdi.Pages.cdImage = new();
          }

          Text = Info.AppName + " : " + gdi.Pages.Path;
          // The first page is shown, and its back colour is applied to the canvas and the colour
          // button.
          Page = 0;
          tcp.SelectedIndex = 0;
          PageData tmpPage = gdi.Pages.Page[0];
          gdi.setBackColor(tmpPage.Bcolor);
          btnBColor.BackColor = tmpPage.Bcolor;

          rtbVariable.Text = gdi.Pages.VarText;
          if (string.IsNullOrEmpty(gdi.Pages.VarText)) {
            gdi.Pages.VarText = string.Empty;
          }
          // The script variables are rebuilt from the loaded text, as on Leave.
          ScriptExe.InitVariable(gdi.Pages.VarText);

          FixFont();
          if (gdi.Pages.cdSound == null) {
            gdi.Pages.cdSound = CustomData.setSoundDefault();
          }
          setSoundComboList();
          Pages.Sounds = gdi.Pages.cdSound;
          info = InfoMsg.project_load;

          //Update GridStep
          for (int i = 0; i < Info.GridStepInt.Length; i++) {
            if (Info.GridStepInt[i] == gdi.Pages.GridStep) {
              cbStep.SelectedIndex = i;
              break;
            }
          }

          addProjectHistory(FilePath, false);

        } else {
          newToolStripMenuItem_Click(null, null);
        }
      } catch (Exception e) {
        _ = MessageBox.Show(e.Message, Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        newToolStripMenuItem_Click(null, null);
        return false;
      }
      Info.CurrentDirectory = Path.GetDirectoryName(FilePath);
      return true;
    }

    /// <summary>
    /// Updates the stored history through fileIO.ExecHistory, either adding the path or removing it
    /// when remove is true. It then rebuilds the recent menu from the returned list, skipping empty
    /// entries.
    /// </summary>
    private void addProjectHistory(string FilePath, bool remove) {
      List<string> list = fileIO.ExecHistory(Info.IniProjectHistory, FilePath, Info.MaxProjectHistory, remove);
      recentStripMenuItem.DropDownItems.Clear();
      //Add RecentMenu
      foreach (string s in list) {
        if (!string.IsNullOrEmpty(s)) {
          ToolStripMenuItem item = new();
          item.Text = s;
          item.Click += new EventHandler(recentItem_Click);
          recentStripMenuItem.DropDownItems.Add(item);
        }
      }
    }

    private void recentItem_Click(object? sender, EventArgs? e) {
      // The save prompt runs before the file is checked. A missing file is reported and dropped
      // from the history.
      if (SaveChanges() == DialogResult.Cancel) { return; }
      ToolStripMenuItem? item = sender as ToolStripMenuItem;
      string path = item!.Text;
      if (File.Exists(path)) {
        ExecLoad(path);
      } else {
        _ = MessageBox.Show(new string[] { "The specified file could not load.", "指定されたファイルを読み込めません" }[Info.Language],
          Info.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        addProjectHistory(path, true);
      }
    }

    private void saveToolStripMenuItem_Click(object? sender, EventArgs? e) {
      _ = ExecSave(false);
    }

    private void saveAsToolStripMenuItem_Click(object? sender, EventArgs? e) {
      _ = ExecSave(true);
    }

    /// <summary>
    /// Reorders gdi.Pages.Page to match the tab order, so a save keeps the order of the tabs. With
    /// one tab nothing is done.
    /// </summary>
    private void sortDataByTab() {
      CanvasTabPage tp;
      int ptab = tcp.TabCount;
      if (ptab == 1) { return; }
      for (int i = 0; i < gdi.Pages.Page.Count; i++) {
        if (gdi.Pages.Page[i] == null) {
          gdi.Pages.Page.RemoveAt(i);
          // Setting i to -1 restarts the scan at 0 after each removal of a null entry.
          i = -1;
        }
      }
      for (int i = 0; i < ptab; i++) {
        PageData PD = gdi.Pages.Page[i];
        tp = (CanvasTabPage)tcp.TabPages[i];
        // Moves the page whose Index belongs to tab i into position i. For example, tab indexes
        // [2,0,1] over pages [0,1,2] become [2,0,1] at the first step.
        if (tp.Index != gdi.Pages.Page[i].Index) {
          PageData d = gdi.Pages.GetPageData(tp.Index);
          if (d != null) {
            gdi.Pages.Page.Remove(d);
            gdi.Pages.Page.Insert(i, d);
          }
        }
      }
    }

    /// <summary>
    /// Sets each item's findex from the font list by font name. Items whose font is not in the list
    /// get Info.DefaultFont instead, and items with no font are left alone.
    /// </summary>
    private void FixFont() {
      foreach (PageData page in gdi.Pages.Page) {
        foreach (ImgData data in page.imgList) {
          bool t = false;
          foreach (Fonts.FontItem f in Fonts.FontList) {
            if (data.font != null && data.font.Name == f.name) {
              data.findex = f.index;
              t = true;
              break;
            }
          }
          if (!t) {
            if (data.font != null) {
              data.font = Info.DefaultFont;
              data.findex = Fonts.GetIndex(data.font.Name);
            }
          }
        }
      }
    }

    /// <summary>
    /// Saves the project and returns OK only when a write worked. Page order is synced to the tabs
    /// and a negative StartPage is raised to 0 before the save.
    /// </summary>
    private DialogResult ExecSave(bool newsave = false) {
      sortDataByTab();
      if (gdi.Pages.StartPage < 0) {
        gdi.Pages.StartPage = 0;
      }
      ScriptExe.InitVariable(rtbVariable.Text);
      // Saved is shown only once a save has worked, not after a cancel or a failure.
      info = InfoMsg.none;
      // A known path is saved directly unless newsave is set. If that save fails, the dialog is
      // shown instead.
      if (!newsave && !string.IsNullOrEmpty(gdi.Pages.Path)) {
        if (gdi.Save(gdi.Pages.Path)) {
          string[] sb = gdi.Pages.Path.Split('\\', '/');
          string[] str = sb[sb.Length - 1].Split('.');
          // The project name is the file name up to its first dot, so "my.proj.tomate" gives "my".
          gdi.Pages.Name = str[0];
          info = InfoMsg.project_save;
          addProjectHistory(gdi.Pages.Path, false);
          return DialogResult.OK;
        }
      }

      SaveFileDialog s = new()
      {
        Title = Properties.Resources.ProjectSave,
        Filter = "TOMATE project(*.tomate)|*.tomate|All files(*.*)|*.*",
        AddExtension = true,
      };
      if (!string.IsNullOrEmpty(Info.CurrentDirectory)) {
        s.InitialDirectory = Info.CurrentDirectory;
      }
      s.DefaultExt = ".tomate";
      if (s.ShowDialog(this) == DialogResult.OK) {
        string[] sb = s.FileName.Split('\\', '/');
        string[] str = sb[sb.Length - 1].Split('.');
        gdi.Pages.Name = str[0];
        // Path is set before the save, so it keeps the new name even if the save then fails.
        gdi.Pages.Path = s.FileName;
        if (!gdi.Save(s.FileName)) return DialogResult.Cancel;
        Text = "TOMATE : " + gdi.Pages.Path;
        info = InfoMsg.project_save;
        addProjectHistory(gdi.Pages.Path, false);

        return DialogResult.OK;
      }
      return DialogResult.Cancel;
    }

  }


}
