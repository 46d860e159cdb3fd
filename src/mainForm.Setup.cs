/*
 * Builds and wires the main editor window, and holds the shared editing state that the form's
 * other handlers read and change: the drawing engine gdi, the tab control, the current colours and
 * fonts, and the status message. The constructor's order matters. It localises the window and
 * fills the combo boxes, sets the licence flags, makes sure the default files exist, then creates
 * the tab control, then gdi on that tab's picture box, then a new project. Only after that does it
 * restore the layout and start the timer. Each timer tick repaints and refreshes the status
 * labels, the key handlers nudge or resize the selection by the grid step, and closing asks
 * whether to save first.
 */
using System.ComponentModel;

namespace Tomate
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Created in the constructor from the first tab's picture box and the toolbar controls;
        /// the timer, key handlers and InitToDefault all read it, so none of them may run before it
        /// exists.
        /// </summary>
        GdiExe gdi;
        DgvExe dgv;
        BindingSource src;
        TabControl tcp;
        CanvasTabPage tab;
        FormSet formSet;
        /// <summary>
        /// ms100 counts timer ticks; editindex starts at -1.
        /// </summary>
        int Page, last_scale, curFontIndex, ms100, editindex = -1;
        InfoMsg info;
        RunForm runform;
        BackgroundWorker bgw;
        waitForm wf;
        bool comp_err, pageDrag, formDrag, tbScriptisEdit;
        List<ImgData> store = new();
        List<string> STvar = new();
        string dragfile, formDragFile, lastval;
        Color curPaintColor, curLineColor, curFontColor, curBackColor = Info.DefaultBackColor;
        Font curFont;
        Point clickpoint;
        Button[] buttons;
        /// <summary>
        /// Indexed by Info.Language: 0 is English, 1 is Japanese, matching the column order in
        /// infoText and commands.
        /// </summary>
        string[] regmsg = ["Registration is complete. Please restart the application.", "登録が完了しました。アプリケーションを再起動してください。"];

        // Status text of each InfoMsg, "English|Japanese".
        static readonly string[] infoText = ["|", "New project|新規プロジェクト", "Project saved|プロジェクトを保存しました",
            "Project loaded|プロジェクトを読み込みました", "Page saved|ページを保存しました", "Page inserted|ページを挿入しました",
            "Page added|ページを追加しました", "Page removed|ページを削除しました", "Keypad loaded|キーパッドを読み込みました",
            "Keypad saved|キーパッドを保存しました", "Keypad initialized|キーパッドを初期化しました",
            "Message box loaded|メッセージボックスを読み込みました", "Message box saved|メッセージボックスを保存しました",
            "Message box initialized|メッセージボックスを初期化しました", "Selector loaded|セレクタを読み込みました",
            "Selector saved|セレクタを保存しました", "Selector initialized|セレクタを初期化しました"];

        // cbCommands: "command|English note|Japanese note"; "-" lines are separators.
        static readonly string[] commands = ["|Insert a script command|スクリプトコマンドを挿入",
            "[var]|value of the variable|変数の値を表示",
            "tim{yr/mo/dy(wk) hr:mi:sc}|date and time|日付と時刻を表示",
            "fmt{[var]:0.00}|number in a format|書式を指定して数値を表示",
            "ckb{[var]:text}|check box (0: off)|チェックボックス (0: オフ)",
            "ckb{[var]:text:OFF,ON}|check box with own marks|記号を指定したチェックボックス",
            "dsp{[var]:0=text,#000000,#FFFFFF:1=text:*=text}|text and colours by value|値ごとの文字と色",
            "bar{[var]:100}|horizontal bar (value : max)|横バー (値 : 最大値)",
            "bar{[var]:100:V}|vertical bar|縦バー",
            "img{[var]}|image of the image list (from 1)|画像リストの画像 (1から)",
            "-",
            "[var]:sel{[var]:A,B,C}|selector (0=A,1=B also)|セレクタで選択 (0=A,1=B も可)",
            "-",
            "([var]+=1)|calculate (+= -= *= /= %=)|計算 (+= -= *= /= %=)",
            "if{[var]==1:[a]:[b]}|if the condition holds, else|条件が成り立てば前、でなければ後",
            "swi{[var]+=0:[a]:[b]:[c]}|choose by number|番号で選択"];

        public mainForm()
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                SetEnglish();
            }
            // The first 20 entries run from 25% to 500% in steps of 25; the higher n climb in
            // steps of 50, up to 1400% at n = 38.
            for (int n = 0; n < 39; n++)
            {
                cbScale.Items.Add((n < 20 ? n * 25 + 25 : n * 50 - 500) + "%");
            }
            foreach (int n in Info.GridStepInt)
            {
                cbStep.Items.Add(n);
            }
            foreach (string s in commands)
            {
                string[] c = s.Split('|');
                // A "-" line splits into one part and shows "----". Otherwise the note column is
                // picked by language, e.g. "[var]|value of the variable|…" with Language 0 shows
                // "[var] -- value of the variable". The first entry has an empty command, so only
                // its note shows.
                cbCommands.Items.Add(c.Length < 3 ? "----" : (c[0] == "" ? "" : c[0] + " -- ") + c[1 + Info.Language]);
            }
            // Index 0 is the "Insert a script command" prompt, not a real command.
            cbCommands.SelectedIndex = 0;

            dgv = new DgvExe(dataGridView1);
            src = new BindingSource();
            buttons = [btnToolSelect, btnToolLine, btnToolBox, btnToolFillBox, btnToolCircle, btnToolFillCircle, btnToolText];
            tbText.Font = Info.DefaultFont;   // gdi takes the font of new text items from tbText

            // Licence: a valid product file activates; without one the trial stays on.
            string code = Activation.getProductCode();
            // Without a product code the Activate, Trial and ProMode flags keep the values they
            // already had.
            if (code != null)
            {
                Info.Activate = true;
                Info.Trial = false;
                Info.ProMode = Activation.getProMode(code);
            }
            upgradeToolStripMenuItem.Enabled = Info.Activate;   // an upgrade is for an activated product

            Directory.CreateDirectory(Info.TempFolder);
            // Paths are built by plain concatenation, so AppFolder must end with a separator. An
            // existing file is kept as it is; the embedded copy is written only when the file is
            // missing.
            string f = Info.AppFolder;
            if (!File.Exists(f + "PAD.tpage")) { File.WriteAllBytes(f + "PAD.tpage", Properties.Resources.PAD); }
            if (!File.Exists(f + "MSG.tpage")) { File.WriteAllBytes(f + "MSG.tpage", Properties.Resources.MSG); }
            if (!File.Exists(f + "SEL.tpage")) { File.WriteAllBytes(f + "SEL.tpage", Properties.Resources.SEL); }
            // Default parts are created only when the whole parts folder is absent, not when
            // single parts are missing.
            if (!Directory.Exists(Info.PartsFolder))
            {
                CustomParts.setDefaultParts();
            }
            Fonts.Init();

            // newToolStripMenuItem_Click asks gdi about changes, so a first gdi must exist.
            InitTabController();
            // tab.pb comes from InitTabController above, so that call must come first or this
            // throws on a null tab.
            gdi = new(tab.pb, dgv, src, cbScale, btnLineColor, btnPaintColor, cbLine, cbWidth, tbText,
                btnFont, btnFColor, chkLine, chkPaint);
            newToolStripMenuItem_Click(null, null);
            DisplayPixel();
            addProjectHistory(string.Empty, false);

            formSet = new FormSet(this, spMain, spPict, spProp, spTools);
            formSet.Load();
            // Started last because each tick reads gdi and info, which are only ready at this
            // point.
            int_timer.Start();
        }

        private void SetEnglish()
        {
            // Each pair is an item and its English caption; the Japanese captions from the
            // designer stay when Language is not 0.
            foreach (var (o, s) in new (object, string)[] {
                (fileToolStripMenuItem, "&File"), (newToolStripMenuItem, "&New"), (openToolStripMenuItem, "&Open..."),
                (recentStripMenuItem, "Recent projects"), (saveToolStripMenuItem, "&Save"), (saveAsToolStripMenuItem, "Save &as..."),
                (savePageToolStripMenuItem, "Save page..."), (insertPageToolStripMenuItem, "Insert page..."),
                (saveBitmapToolStripMenuItem, "Save page as image..."), (saveItemToolStripMenuItem, "Save objects as image..."),
                (loadImageToolStripMenuItem, "Load image object..."), (exitToolStripMenuItem, "E&xit"),
                (editToolStripMenuItem, "&Edit"), (undoToolStripMenuItem, "&Undo"), (redoToolStripMenuItem, "&Redo"),
                (cutToolStripMenuItem, "Cu&t"), (copyToolStripMenuItem, "&Copy"), (pasteToolStripMenuItem, "&Paste"),
                (selectAllToolStripMenuItem, "Select &all"), (customToolStripMenuItem, "&Custom pages"),
                (keypadToolStripMenuItem, "Keypad"), (messageToolStripMenuItem, "Message box"), (selectorToolStripMenuItem, "Selector"),
                (tenkeyLoadMenuItem, "Load"), (messageLoadMenuItem, "Load"), (selectLoadMenuItem, "Load"),
                (tenkeySaveMenuItem, "Save as default"), (messageSaveMenuItem, "Save as default"), (selectSaveMenuItem, "Save as default"),
                (Pad_loadDefaultToolStripMenuItem, "Initialize"), (MSG_loadDefaultToolStripMenuItem, "Initialize"),
                (SEL_loadDefaultToolStripMenuItem, "Initialize"), (runToolStripMenuItem, "&Run"), (execToolStripMenuItem, "Test run"),
                (IOwindowToolStripMenuItem, "I/O window"), (uploadToDeviceToolStripMenuItem, "Upload to device..."),
                (settingsToolStripMenuItem, "&Settings"), (soundToolStripMenuItem, "Sound list..."), (bgmToolStripMenuItem, "BGM list..."),
                (imageToolStripMenuItem, "Image list..."), (optionsToolStripMenuItem, "Options..."),
                (changeResolutionStripMenuItem, "Change resolution..."), (helpToolStripMenuItem, "&Help"),
                (operationManualMenuItem, "Operation manual"), (scriptReferenceMenuItem, "Script reference"),
                (tutorialMenuItem, "Tutorials"), (productToolStripMenuItem, "Product code..."), (upgradeToolStripMenuItem, "Upgrade..."),
                (aboutToolStripMenuItem, "About..."), (DownloadStripButton, "Output folder"),
                (btnToolSelect, "Select"), (btnToolLine, "Line"), (btnToolBox, "Box"), (btnToolFillBox, "F.Box"), (btnToolCircle, "Circle"),
                (btnToolFillCircle, "F.Circle"), (btnToolText, "Text"), (lblLineColor, "Line"), (lblPaintColor, "Paint"), (lblWidth, "Width"),
                (chkLine, "Line"), (chkPaint, "Paint"), (btnLeft, "Lft"), (btnCenter, "Ctr"), (btnRight, "Rgt"),
                (btnUpper, "Top"), (btnMiddle, "Mid"), (btnBottom, "Btm"), (btnUp, "Forward"), (btnDown, "Back"),
                (lblBColor, "Back"), (chkGrid, "Grid"), (lblFColor, "Color"), (btnTextWr, "Write"), (btnAddPage, "Add page"),
                (btnTest, "Test run"), (btnUpload, "Upload"), (btnEditScript, "Edit..."), (btnColorPick, "Color..."),
                (lblVariable, "Variables (find: Enter)"), (cmsCut, "Cut"), (cmsCopy, "Copy"), (cmsPaste, "Paste"),
                (cmsSelall, "Select all"), (cmsMoveUp, "Bring forward"), (cmsMoveDown, "Send backward"),
                (cmsMoveTop, "Bring to front"), (cmsMoveBottom, "Send to back"), (cmsRound, "Round corners..."),
                (cmsChamfer, "Chamfer corners..."), (cmsCornerRelease, "Release corners"), (cmsFlipX, "Flip horizontal"),
                (cmsFlipY, "Flip vertical"), (cmsRotate90, "Rotate 90°"), (AddTab, "Add page"), (CopyTab, "Copy page"),
                (RemoveTab, "Remove page"), (RenameTab, "Rename page...") })
            {
                // Controls and tool strip items have separate Text properties with no common base,
                // hence the branch; any other kind of object in the list would throw here.
                if (o is Control c) { c.Text = s; } else { ((ToolStripItem)o).Text = s; }
            }
        }

        /// <summary>A new tcp in its panel; tab is a first page for the gdi that follows.</summary>
        private void InitTabController()
        {
            tcp = new TabControl { Dock = DockStyle.Fill, ContextMenuStrip = cmsTab };
            tcp.SelectedIndexChanged += TabControlPage_SelectedIndexChanged;
            tcp.Click += TabControlPage_Click;
            tcp.PreviewKeyDown += TabControlPage_PreviewKeyDown;
            tcp.KeyDown += TabControlPage_KeyDown;
            pnlTab.Controls.Add(tcp);
            // Index 0 is the first page; this tab is created here but not put into tcp.TabPages.
            tab = new CanvasTabPage(0);
        }

        /// <summary>
        /// Only subscribes handlers, so calling it twice on one box would make each mouse and drag
        /// event fire twice.
        /// </summary>
        private void InitPictBox(PictureBox pb)
        {
            pb.MouseUp += Pb_MouseUp;
            pb.MouseDown += PictureBox_MouseDown;
            pb.MouseMove += PictureBox_MouseMove;
            pb.DragEnter += PictureBox_DragEnter;
            pb.DragDrop += pictureBox_DragDrop;
            pb.ContextMenuStrip = cmsPictBox;
        }

        private void InitToDefault()
        {
            // Pressing the select tool through its own handler keeps the tool buttons and gdi's
            // mode in step.
            BtnTool_Click(btnToolSelect, EventArgs.Empty);
            curLineColor = curPaintColor = btnLineColor.BackColor = btnPaintColor.BackColor = Info.DefaultColor;
            curFontColor = btnFColor.BackColor = Info.DefaultFontColor;
            setBackColor(Info.DefaultBackColor);
            chkLine.Checked = chkPaint.Checked = false;
            // If the page's GridStep is not in GridStepInt, IndexOf gives -1 and the step box
            // shows no selection.
            cbStep.SelectedIndex = Array.IndexOf(Info.GridStepInt, gdi.Pages.GridStep);
            gdi.ViewInterface(null);
            // The font is read back from gdi after ViewInterface(null), and its name gives the
            // index into the font list.
            curFont = gdi.GetFont();
            curFontIndex = Fonts.GetIndex(curFont.Name);
        }

        private void DisplayPixel()
        {
            lblPixel.Text = $"{Info.MonitorSize.Width} x {Info.MonitorSize.Height}";
            // Each page must be a CanvasTabPage, or the foreach cast throws.
            foreach (CanvasTabPage tp in tcp.TabPages)
            {
                tp.InitPictBox();
            }
        }

        private void int_timer_Tick(object sender, EventArgs e)
        {
            ms100++;
            PictInvalidate();
            // The InfoMsg value is the index into infoText, so the two must stay in the same
            // order. For example, value 2 with Language 0 gives "Project saved", and value 0 gives
            // an empty string.
            lblStatus.Text = infoText[(int)info].Split('|')[Info.Language];
            lblInfo.Text = gdi.InfoText;
        }

        private void mainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // gdi gets every key, even when the canvas lacks focus; KeyUp below resets it with
            // Keys.None.
            gdi.ModifyKey(e.KeyCode);
            if (!Subs.hasFocus(tcp))
            {
                return;
            }
            // With GridStep 8, Left gives x = -8, y = 0 and Down gives x = 0, y = 8. Any other key
            // leaves both at 0 and returns below.
            int s = gdi.Pages.GridStep;
            int x = e.KeyCode == Keys.Left ? -s : e.KeyCode == Keys.Right ? s : 0;
            int y = e.KeyCode == Keys.Up ? -s : e.KeyCode == Keys.Down ? s : 0;
            if (x == 0 && y == 0)
            {
                return;
            }
            // Shift with an arrow resizes the selection by the step; a plain arrow moves it.
            if (e.Shift)
            {
                gdi.ScaleSelectObject(x, y);
            }
            else
            {
                gdi.MoveSelectObject(x, y);
            }
            // Marked handled only after an arrow was used, so the key goes no further; other keys
            // pass on unchanged.
            e.Handled = true;
        }

        private void mainForm_KeyUp(object sender, KeyEventArgs e)
        {
            gdi.ModifyKey(Keys.None);
        }

        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel keeps the window open and also skips saving the layout and fonts.
            if (SaveChanges() == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            formSet.Save();
            Fonts.Save();
        }
    }
}
