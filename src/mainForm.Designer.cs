namespace Tomate
{
    partial class mainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            newToolStripMenuItem = new ToolStripMenuItem();
            openToolStripMenuItem = new ToolStripMenuItem();
            recentStripMenuItem = new ToolStripMenuItem();
            saveToolStripMenuItem = new ToolStripMenuItem();
            saveAsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            savePageToolStripMenuItem = new ToolStripMenuItem();
            insertPageToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            saveBitmapToolStripMenuItem = new ToolStripMenuItem();
            saveItemToolStripMenuItem = new ToolStripMenuItem();
            loadImageToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            undoToolStripMenuItem = new ToolStripMenuItem();
            redoToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            cutToolStripMenuItem = new ToolStripMenuItem();
            copyToolStripMenuItem = new ToolStripMenuItem();
            pasteToolStripMenuItem = new ToolStripMenuItem();
            selectAllToolStripMenuItem = new ToolStripMenuItem();
            customToolStripMenuItem = new ToolStripMenuItem();
            keypadToolStripMenuItem = new ToolStripMenuItem();
            tenkeyLoadMenuItem = new ToolStripMenuItem();
            tenkeySaveMenuItem = new ToolStripMenuItem();
            Pad_loadDefaultToolStripMenuItem = new ToolStripMenuItem();
            messageToolStripMenuItem = new ToolStripMenuItem();
            messageLoadMenuItem = new ToolStripMenuItem();
            messageSaveMenuItem = new ToolStripMenuItem();
            MSG_loadDefaultToolStripMenuItem = new ToolStripMenuItem();
            selectorToolStripMenuItem = new ToolStripMenuItem();
            selectLoadMenuItem = new ToolStripMenuItem();
            selectSaveMenuItem = new ToolStripMenuItem();
            SEL_loadDefaultToolStripMenuItem = new ToolStripMenuItem();
            runToolStripMenuItem = new ToolStripMenuItem();
            execToolStripMenuItem = new ToolStripMenuItem();
            IOwindowToolStripMenuItem = new ToolStripMenuItem();
            uploadToDeviceToolStripMenuItem = new ToolStripMenuItem();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            soundToolStripMenuItem = new ToolStripMenuItem();
            bgmToolStripMenuItem = new ToolStripMenuItem();
            imageToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            changeResolutionStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            operationManualMenuItem = new ToolStripMenuItem();
            scriptReferenceMenuItem = new ToolStripMenuItem();
            tutorialMenuItem = new ToolStripMenuItem();
            toolStripSeparator6 = new ToolStripSeparator();
            productToolStripMenuItem = new ToolStripMenuItem();
            upgradeToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            DownloadStripButton = new ToolStripButton();
            statusStrip1 = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            lblInfo = new ToolStripStatusLabel();
            lblPixel = new ToolStripStatusLabel();
            labelXY = new ToolStripStatusLabel();
            spPict = new SplitContainer();
            spTools = new SplitContainer();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnToolSelect = new Button();
            btnToolLine = new Button();
            btnToolBox = new Button();
            btnToolFillBox = new Button();
            btnToolCircle = new Button();
            btnToolFillCircle = new Button();
            btnToolText = new Button();
            lblLineColor = new Label();
            btnLineColor = new Button();
            lblPaintColor = new Label();
            btnPaintColor = new Button();
            cbLine = new ComboBox();
            lblWidth = new Label();
            cbWidth = new ComboBox();
            chkLine = new CheckBox();
            chkPaint = new CheckBox();
            btnLeft = new Button();
            btnCenter = new Button();
            btnRight = new Button();
            btnUpper = new Button();
            btnMiddle = new Button();
            btnBottom = new Button();
            btnUp = new Button();
            btnDown = new Button();
            flowLayoutPanel2 = new FlowLayoutPanel();
            tbText = new TextBox();
            btnFont = new Button();
            lblFColor = new Label();
            btnFColor = new Button();
            btnTextWr = new Button();
            lblBColor = new Label();
            btnBColor = new Button();
            chkGrid = new CheckBox();
            cbStep = new ComboBox();
            cbScale = new ComboBox();
            btnAddPage = new Button();
            btnTest = new Button();
            btnUpload = new Button();
            btnDebug = new Button();
            spProp = new SplitContainer();
            spMain = new SplitContainer();
            pnlTab = new Panel();
            dataGridView1 = new DataGridView();
            pnlScript = new Panel();
            tbScript = new TextBox();
            cbCommands = new ComboBox();
            btnEditScript = new Button();
            btnColorPick = new Button();
            rtbVariable = new RichTextBox();
            tbFind = new TextBox();
            lblVariable = new Label();
            cmsPictBox = new ContextMenuStrip(components);
            cmsCut = new ToolStripMenuItem();
            cmsCopy = new ToolStripMenuItem();
            cmsPaste = new ToolStripMenuItem();
            cmsSelall = new ToolStripMenuItem();
            toolStripSeparator8 = new ToolStripSeparator();
            cmsMoveUp = new ToolStripMenuItem();
            cmsMoveDown = new ToolStripMenuItem();
            cmsMoveTop = new ToolStripMenuItem();
            cmsMoveBottom = new ToolStripMenuItem();
            toolStripSeparator9 = new ToolStripSeparator();
            cmsRound = new ToolStripMenuItem();
            cmsChamfer = new ToolStripMenuItem();
            cmsCornerRelease = new ToolStripMenuItem();
            toolStripSeparator10 = new ToolStripSeparator();
            cmsFlipX = new ToolStripMenuItem();
            cmsFlipY = new ToolStripMenuItem();
            cmsRotate90 = new ToolStripMenuItem();
            cmsTab = new ContextMenuStrip(components);
            AddTab = new ToolStripMenuItem();
            CopyTab = new ToolStripMenuItem();
            RemoveTab = new ToolStripMenuItem();
            RenameTab = new ToolStripMenuItem();
            int_timer = new System.Windows.Forms.Timer(components);
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spPict).BeginInit();
            spPict.Panel1.SuspendLayout();
            spPict.Panel2.SuspendLayout();
            spPict.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spTools).BeginInit();
            spTools.Panel1.SuspendLayout();
            spTools.Panel2.SuspendLayout();
            spTools.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spProp).BeginInit();
            spProp.Panel1.SuspendLayout();
            spProp.Panel2.SuspendLayout();
            spProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)spMain).BeginInit();
            spMain.Panel1.SuspendLayout();
            spMain.Panel2.SuspendLayout();
            spMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            pnlScript.SuspendLayout();
            cmsPictBox.SuspendLayout();
            cmsTab.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, editToolStripMenuItem, customToolStripMenuItem, runToolStripMenuItem, settingsToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { newToolStripMenuItem, openToolStripMenuItem, recentStripMenuItem, saveToolStripMenuItem, saveAsToolStripMenuItem, toolStripSeparator1, savePageToolStripMenuItem, insertPageToolStripMenuItem, toolStripSeparator2, saveBitmapToolStripMenuItem, saveItemToolStripMenuItem, loadImageToolStripMenuItem, toolStripSeparator3, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // newToolStripMenuItem
            // 
            newToolStripMenuItem.Name = "newToolStripMenuItem";
            newToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            newToolStripMenuItem.Text = "新規作成(&N)";
            newToolStripMenuItem.Click += newToolStripMenuItem_Click;
            // 
            // openToolStripMenuItem
            // 
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            openToolStripMenuItem.Text = "開く(&O)...";
            openToolStripMenuItem.Click += openToolStripMenuItem_Click;
            // 
            // recentStripMenuItem
            // 
            recentStripMenuItem.Name = "recentStripMenuItem";
            recentStripMenuItem.Text = "最近使ったプロジェクト";
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            saveToolStripMenuItem.Text = "上書き保存(&S)";
            saveToolStripMenuItem.Click += saveToolStripMenuItem_Click;
            // 
            // saveAsToolStripMenuItem
            // 
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.Text = "名前を付けて保存(&A)...";
            saveAsToolStripMenuItem.Click += saveAsToolStripMenuItem_Click;
            // 
            // savePageToolStripMenuItem
            // 
            savePageToolStripMenuItem.Name = "savePageToolStripMenuItem";
            savePageToolStripMenuItem.Text = "ページを保存...";
            savePageToolStripMenuItem.Click += savePageToolStripMenuItem_Click;
            // 
            // insertPageToolStripMenuItem
            // 
            insertPageToolStripMenuItem.Name = "insertPageToolStripMenuItem";
            insertPageToolStripMenuItem.Text = "ページを挿入...";
            insertPageToolStripMenuItem.Click += insertPageToolStripMenuItem_Click;
            // 
            // saveBitmapToolStripMenuItem
            // 
            saveBitmapToolStripMenuItem.Name = "saveBitmapToolStripMenuItem";
            saveBitmapToolStripMenuItem.Text = "ページを画像として保存...";
            saveBitmapToolStripMenuItem.Click += saveBitmapToolStripMenuItem_Click;
            // 
            // saveItemToolStripMenuItem
            // 
            saveItemToolStripMenuItem.Name = "saveItemToolStripMenuItem";
            saveItemToolStripMenuItem.Text = "部品を画像として保存...";
            saveItemToolStripMenuItem.Click += saveItemToolStripMenuItem_Click;
            // 
            // loadImageToolStripMenuItem
            // 
            loadImageToolStripMenuItem.Name = "loadImageToolStripMenuItem";
            loadImageToolStripMenuItem.Text = "画像部品読み込み...";
            loadImageToolStripMenuItem.Click += loadImageToolStripMenuItem_Click;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Text = "終了(&X)";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            // 
            // editToolStripMenuItem
            // 
            editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { undoToolStripMenuItem, redoToolStripMenuItem, toolStripSeparator4, cutToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem, selectAllToolStripMenuItem });
            editToolStripMenuItem.Name = "editToolStripMenuItem";
            editToolStripMenuItem.Text = "編集(&E)";
            // 
            // undoToolStripMenuItem
            // 
            undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            undoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
            undoToolStripMenuItem.Text = "元に戻す(&U)";
            undoToolStripMenuItem.Click += undoToolStripMenuItem_Click;
            // 
            // redoToolStripMenuItem
            // 
            redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            redoToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
            redoToolStripMenuItem.Text = "やり直し(&R)";
            redoToolStripMenuItem.Click += redoToolStripMenuItem_Click;
            // 
            // cutToolStripMenuItem
            // 
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.X;
            cutToolStripMenuItem.Text = "切り取り(&T)";
            cutToolStripMenuItem.Click += cutToolStripMenuItem_Click;
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            copyToolStripMenuItem.Text = "コピー(&C)";
            copyToolStripMenuItem.Click += copyToolStripMenuItem_Click;
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            pasteToolStripMenuItem.Text = "貼り付け(&P)";
            pasteToolStripMenuItem.Click += pasteToolStripMenuItem_Click;
            // 
            // selectAllToolStripMenuItem
            // 
            selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            selectAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            selectAllToolStripMenuItem.Text = "すべて選択(&A)";
            selectAllToolStripMenuItem.Click += selectAllToolStripMenuItem_Click;
            // 
            // customToolStripMenuItem
            // 
            customToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { keypadToolStripMenuItem, messageToolStripMenuItem, selectorToolStripMenuItem });
            customToolStripMenuItem.Name = "customToolStripMenuItem";
            customToolStripMenuItem.Text = "カスタムページ(&C)";
            // 
            // keypadToolStripMenuItem
            // 
            keypadToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { tenkeyLoadMenuItem, tenkeySaveMenuItem, Pad_loadDefaultToolStripMenuItem });
            keypadToolStripMenuItem.Name = "keypadToolStripMenuItem";
            keypadToolStripMenuItem.Text = "キーパッド";
            // 
            // tenkeyLoadMenuItem
            // 
            tenkeyLoadMenuItem.Name = "tenkeyLoadMenuItem";
            tenkeyLoadMenuItem.Text = "読み込み";
            tenkeyLoadMenuItem.Click += tenkeyLoadMenuItem_Click;
            // 
            // tenkeySaveMenuItem
            // 
            tenkeySaveMenuItem.Name = "tenkeySaveMenuItem";
            tenkeySaveMenuItem.Text = "デフォルトとして保存";
            tenkeySaveMenuItem.Click += tenkeySaveMenuItem_Click;
            // 
            // Pad_loadDefaultToolStripMenuItem
            // 
            Pad_loadDefaultToolStripMenuItem.Name = "Pad_loadDefaultToolStripMenuItem";
            Pad_loadDefaultToolStripMenuItem.Text = "初期化";
            Pad_loadDefaultToolStripMenuItem.Click += Pad_loadDefaultToolStripMenuItem_Click;
            // 
            // messageToolStripMenuItem
            // 
            messageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { messageLoadMenuItem, messageSaveMenuItem, MSG_loadDefaultToolStripMenuItem });
            messageToolStripMenuItem.Name = "messageToolStripMenuItem";
            messageToolStripMenuItem.Text = "メッセージボックス";
            // 
            // messageLoadMenuItem
            // 
            messageLoadMenuItem.Name = "messageLoadMenuItem";
            messageLoadMenuItem.Text = "読み込み";
            messageLoadMenuItem.Click += messageLoadMenuItem_Click;
            // 
            // messageSaveMenuItem
            // 
            messageSaveMenuItem.Name = "messageSaveMenuItem";
            messageSaveMenuItem.Text = "デフォルトとして保存";
            messageSaveMenuItem.Click += messageSaveMenuItem_Click;
            // 
            // MSG_loadDefaultToolStripMenuItem
            // 
            MSG_loadDefaultToolStripMenuItem.Name = "MSG_loadDefaultToolStripMenuItem";
            MSG_loadDefaultToolStripMenuItem.Text = "初期化";
            MSG_loadDefaultToolStripMenuItem.Click += MSG_loadDefaultToolStripMenuItem_Click;
            // 
            // selectorToolStripMenuItem
            // 
            selectorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { selectLoadMenuItem, selectSaveMenuItem, SEL_loadDefaultToolStripMenuItem });
            selectorToolStripMenuItem.Name = "selectorToolStripMenuItem";
            selectorToolStripMenuItem.Text = "セレクタ";
            // 
            // selectLoadMenuItem
            // 
            selectLoadMenuItem.Name = "selectLoadMenuItem";
            selectLoadMenuItem.Text = "読み込み";
            selectLoadMenuItem.Click += selectLoadMenuItem_Click;
            // 
            // selectSaveMenuItem
            // 
            selectSaveMenuItem.Name = "selectSaveMenuItem";
            selectSaveMenuItem.Text = "デフォルトとして保存";
            selectSaveMenuItem.Click += selectSaveMenuItem_Click;
            // 
            // SEL_loadDefaultToolStripMenuItem
            // 
            SEL_loadDefaultToolStripMenuItem.Name = "SEL_loadDefaultToolStripMenuItem";
            SEL_loadDefaultToolStripMenuItem.Text = "初期化";
            SEL_loadDefaultToolStripMenuItem.Click += SEL_loadDefaultToolStripMenuItem_Click;
            // 
            // runToolStripMenuItem
            // 
            runToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { execToolStripMenuItem, IOwindowToolStripMenuItem, uploadToDeviceToolStripMenuItem });
            runToolStripMenuItem.Name = "runToolStripMenuItem";
            runToolStripMenuItem.Text = "実行(&R)";
            // 
            // execToolStripMenuItem
            // 
            execToolStripMenuItem.Name = "execToolStripMenuItem";
            execToolStripMenuItem.ShortcutKeys = Keys.F5;
            execToolStripMenuItem.Text = "テスト実行";
            execToolStripMenuItem.Click += execToolStripMenuItem_Click;
            // 
            // IOwindowToolStripMenuItem
            // 
            IOwindowToolStripMenuItem.Name = "IOwindowToolStripMenuItem";
            IOwindowToolStripMenuItem.Text = "入出力ウィンドウ";
            IOwindowToolStripMenuItem.Click += IOwindowToolStripMenuItem_Click;
            // 
            // uploadToDeviceToolStripMenuItem
            // 
            uploadToDeviceToolStripMenuItem.Name = "uploadToDeviceToolStripMenuItem";
            uploadToDeviceToolStripMenuItem.Text = "デバイスへアップロード...";
            uploadToDeviceToolStripMenuItem.Click += uploadToDeviceToolStripMenuItem_Click;
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { soundToolStripMenuItem, bgmToolStripMenuItem, imageToolStripMenuItem, toolStripSeparator5, optionsToolStripMenuItem, changeResolutionStripMenuItem });
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Text = "設定(&S)";
            // 
            // soundToolStripMenuItem
            // 
            soundToolStripMenuItem.Name = "soundToolStripMenuItem";
            soundToolStripMenuItem.Text = "効果音リスト...";
            soundToolStripMenuItem.Click += soundToolStripMenuItem_Click;
            // 
            // bgmToolStripMenuItem
            // 
            bgmToolStripMenuItem.Name = "bgmToolStripMenuItem";
            bgmToolStripMenuItem.Text = "BGMリスト...";
            bgmToolStripMenuItem.Click += bgmToolStripMenuItem_Click;
            // 
            // imageToolStripMenuItem
            // 
            imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            imageToolStripMenuItem.Text = "画像リスト...";
            imageToolStripMenuItem.Click += imageToolStripMenuItem_Click;
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Text = "オプション...";
            optionsToolStripMenuItem.Click += optionsToolStripMenuItem_Click;
            // 
            // changeResolutionStripMenuItem
            // 
            changeResolutionStripMenuItem.Name = "changeResolutionStripMenuItem";
            changeResolutionStripMenuItem.Text = "解像度の変更...";
            changeResolutionStripMenuItem.Click += changeResolutionStripMenuItem_Click;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { operationManualMenuItem, scriptReferenceMenuItem, tutorialMenuItem, toolStripSeparator6, productToolStripMenuItem, upgradeToolStripMenuItem, toolStripSeparator7, aboutToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // operationManualMenuItem
            // 
            operationManualMenuItem.Name = "operationManualMenuItem";
            operationManualMenuItem.Text = "操作マニュアル";
            operationManualMenuItem.Click += operationManualMenuItem_Click;
            // 
            // scriptReferenceMenuItem
            // 
            scriptReferenceMenuItem.Name = "scriptReferenceMenuItem";
            scriptReferenceMenuItem.Text = "スクリプトリファレンス";
            scriptReferenceMenuItem.Click += scriptReferenceMenuItem_Click;
            // 
            // tutorialMenuItem
            // 
            tutorialMenuItem.Name = "tutorialMenuItem";
            tutorialMenuItem.Text = "チュートリアル";
            tutorialMenuItem.Click += tutorialMenuItem_Click;
            // 
            // productToolStripMenuItem
            // 
            productToolStripMenuItem.Name = "productToolStripMenuItem";
            productToolStripMenuItem.Text = "プロダクトコード...";
            productToolStripMenuItem.Click += productToolStripMenuItem_Click;
            // 
            // upgradeToolStripMenuItem
            // 
            upgradeToolStripMenuItem.Name = "upgradeToolStripMenuItem";
            upgradeToolStripMenuItem.Text = "アップグレード...";
            upgradeToolStripMenuItem.Click += upgradeToolStripMenuItem_Click;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Text = "バージョン情報...";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { DownloadStripButton });
            toolStrip1.Name = "toolStrip1";
            // 
            // DownloadStripButton
            // 
            DownloadStripButton.Name = "DownloadStripButton";
            DownloadStripButton.Text = "実行フォルダ作成";
            DownloadStripButton.Click += DownloadStripButton_Click;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { lblStatus, lblInfo, lblPixel, labelXY });
            statusStrip1.Name = "statusStrip1";
            // 
            // lblStatus
            // 
            lblStatus.Name = "lblStatus";
            lblStatus.Spring = true;
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblInfo
            // 
            lblInfo.Name = "lblInfo";
            // 
            // lblPixel
            // 
            lblPixel.Name = "lblPixel";
            // 
            // labelXY
            // 
            labelXY.Name = "labelXY";
            // 
            // spPict
            // 
            spPict.Dock = DockStyle.Fill;
            spPict.FixedPanel = FixedPanel.Panel1;
            spPict.Name = "spPict";
            spPict.Orientation = Orientation.Horizontal;
            spPict.Panel1.Controls.Add(spTools);
            spPict.Panel2.Controls.Add(spProp);
            spPict.Size = new Size(1280, 689);
            spPict.SplitterDistance = 100;
            // 
            // spTools
            // 
            spTools.Dock = DockStyle.Fill;
            spTools.Name = "spTools";
            spTools.Panel1.Controls.Add(flowLayoutPanel1);
            spTools.Panel2.Controls.Add(flowLayoutPanel2);
            spTools.Size = new Size(1280, 100);
            spTools.SplitterDistance = 768;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(btnToolSelect);
            flowLayoutPanel1.Controls.Add(btnToolLine);
            flowLayoutPanel1.Controls.Add(btnToolBox);
            flowLayoutPanel1.Controls.Add(btnToolFillBox);
            flowLayoutPanel1.Controls.Add(btnToolCircle);
            flowLayoutPanel1.Controls.Add(btnToolFillCircle);
            flowLayoutPanel1.Controls.Add(btnToolText);
            flowLayoutPanel1.Controls.Add(chkLine);
            flowLayoutPanel1.Controls.Add(chkPaint);
            flowLayoutPanel1.Controls.Add(lblWidth);
            flowLayoutPanel1.Controls.Add(cbWidth);
            flowLayoutPanel1.Controls.Add(lblLineColor);
            flowLayoutPanel1.Controls.Add(btnLineColor);
            flowLayoutPanel1.Controls.Add(lblPaintColor);
            flowLayoutPanel1.Controls.Add(btnPaintColor);
            flowLayoutPanel1.Controls.Add(cbLine);
            flowLayoutPanel1.Controls.Add(btnLeft);
            flowLayoutPanel1.Controls.Add(btnCenter);
            flowLayoutPanel1.Controls.Add(btnRight);
            flowLayoutPanel1.Controls.Add(btnUpper);
            flowLayoutPanel1.Controls.Add(btnMiddle);
            flowLayoutPanel1.Controls.Add(btnBottom);
            flowLayoutPanel1.Controls.Add(btnUp);
            flowLayoutPanel1.Controls.Add(btnDown);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.SetFlowBreak(cbWidth, true);
            // 
            // btnToolSelect
            // 
            btnToolSelect.BackColor = Color.OliveDrab;
            btnToolSelect.ForeColor = Color.White;
            btnToolSelect.Name = "btnToolSelect";
            btnToolSelect.Size = new Size(48, 28);
            btnToolSelect.Text = "選択";
            btnToolSelect.UseVisualStyleBackColor = false;
            btnToolSelect.Click += BtnTool_Click;
            // 
            // btnToolLine
            // 
            btnToolLine.BackColor = Color.OliveDrab;
            btnToolLine.ForeColor = Color.White;
            btnToolLine.Name = "btnToolLine";
            btnToolLine.Size = new Size(48, 28);
            btnToolLine.Text = "直線";
            btnToolLine.UseVisualStyleBackColor = false;
            btnToolLine.Click += BtnTool_Click;
            // 
            // btnToolBox
            // 
            btnToolBox.BackColor = Color.OliveDrab;
            btnToolBox.ForeColor = Color.White;
            btnToolBox.Name = "btnToolBox";
            btnToolBox.Size = new Size(48, 28);
            btnToolBox.Text = "四角";
            btnToolBox.UseVisualStyleBackColor = false;
            btnToolBox.Click += BtnTool_Click;
            // 
            // btnToolFillBox
            // 
            btnToolFillBox.BackColor = Color.OliveDrab;
            btnToolFillBox.ForeColor = Color.White;
            btnToolFillBox.Name = "btnToolFillBox";
            btnToolFillBox.Size = new Size(48, 28);
            btnToolFillBox.Text = "塗四角";
            btnToolFillBox.UseVisualStyleBackColor = false;
            btnToolFillBox.Click += BtnTool_Click;
            // 
            // btnToolCircle
            // 
            btnToolCircle.BackColor = Color.OliveDrab;
            btnToolCircle.ForeColor = Color.White;
            btnToolCircle.Name = "btnToolCircle";
            btnToolCircle.Size = new Size(48, 28);
            btnToolCircle.Text = "円";
            btnToolCircle.UseVisualStyleBackColor = false;
            btnToolCircle.Click += BtnTool_Click;
            // 
            // btnToolFillCircle
            // 
            btnToolFillCircle.BackColor = Color.OliveDrab;
            btnToolFillCircle.ForeColor = Color.White;
            btnToolFillCircle.Name = "btnToolFillCircle";
            btnToolFillCircle.Size = new Size(48, 28);
            btnToolFillCircle.Text = "塗円";
            btnToolFillCircle.UseVisualStyleBackColor = false;
            btnToolFillCircle.Click += BtnTool_Click;
            // 
            // btnToolText
            // 
            btnToolText.BackColor = Color.OliveDrab;
            btnToolText.ForeColor = Color.White;
            btnToolText.Name = "btnToolText";
            btnToolText.Size = new Size(48, 28);
            btnToolText.Text = "文字";
            btnToolText.UseVisualStyleBackColor = false;
            btnToolText.Click += BtnTool_Click;
            // 
            // lblLineColor
            // 
            lblLineColor.Anchor = AnchorStyles.Left;
            lblLineColor.AutoSize = true;
            lblLineColor.Name = "lblLineColor";
            lblLineColor.Text = "線色";
            // 
            // btnLineColor
            // 
            btnLineColor.Name = "btnLineColor";
            btnLineColor.Size = new Size(28, 28);
            btnLineColor.UseVisualStyleBackColor = false;
            btnLineColor.Click += BtnColor_Click;
            // 
            // lblPaintColor
            // 
            lblPaintColor.Anchor = AnchorStyles.Left;
            lblPaintColor.AutoSize = true;
            lblPaintColor.Name = "lblPaintColor";
            lblPaintColor.Text = "塗り色";
            // 
            // btnPaintColor
            // 
            btnPaintColor.Name = "btnPaintColor";
            btnPaintColor.Size = new Size(28, 28);
            btnPaintColor.UseVisualStyleBackColor = false;
            btnPaintColor.Click += BtnPaint_Click;
            // 
            // cbLine
            // 
            cbLine.Anchor = AnchorStyles.Left;
            cbLine.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLine.Items.AddRange(new object[] { System.Drawing.Drawing2D.DashStyle.Solid, System.Drawing.Drawing2D.DashStyle.Dash, System.Drawing.Drawing2D.DashStyle.Dot, System.Drawing.Drawing2D.DashStyle.DashDot, System.Drawing.Drawing2D.DashStyle.DashDotDot });
            cbLine.Name = "cbLine";
            cbLine.Size = new Size(90, 23);
            cbLine.Click += CbLine_Click;
            cbLine.SelectedIndexChanged += CbLine_SelectedIndexChanged;
            // 
            // lblWidth
            // 
            lblWidth.Anchor = AnchorStyles.Left;
            lblWidth.AutoSize = true;
            lblWidth.Name = "lblWidth";
            lblWidth.Text = "太さ";
            // 
            // cbWidth
            // 
            cbWidth.Anchor = AnchorStyles.Left;
            cbWidth.DropDownStyle = ComboBoxStyle.DropDownList;
            cbWidth.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
            cbWidth.Name = "cbWidth";
            cbWidth.Size = new Size(44, 23);
            cbWidth.Click += CbWidth_Click;
            cbWidth.SelectedIndexChanged += CbWidth_SelectedIndexChanged;
            // 
            // chkLine
            // 
            chkLine.Anchor = AnchorStyles.Left;
            chkLine.AutoSize = true;
            chkLine.Name = "chkLine";
            chkLine.Text = "線";
            chkLine.Click += ChkDraw_Click;
            chkLine.CheckStateChanged += ChkLine_CheckedChanged;
            // 
            // chkPaint
            // 
            chkPaint.Anchor = AnchorStyles.Left;
            chkPaint.AutoSize = true;
            chkPaint.Name = "chkPaint";
            chkPaint.Text = "塗り";
            chkPaint.Click += ChkDraw_Click;
            chkPaint.CheckStateChanged += ChkPaint_CheckedChanged;
            // 
            // btnLeft
            // 
            btnLeft.Name = "btnLeft";
            btnLeft.Size = new Size(32, 28);
            btnLeft.Text = "左";
            btnLeft.Click += BtnAlign_Click;
            // 
            // btnCenter
            // 
            btnCenter.Name = "btnCenter";
            btnCenter.Size = new Size(32, 28);
            btnCenter.Text = "中";
            btnCenter.Click += BtnAlign_Click;
            // 
            // btnRight
            // 
            btnRight.Name = "btnRight";
            btnRight.Size = new Size(32, 28);
            btnRight.Text = "右";
            btnRight.Click += BtnAlign_Click;
            // 
            // btnUpper
            // 
            btnUpper.Name = "btnUpper";
            btnUpper.Size = new Size(32, 28);
            btnUpper.Text = "上";
            btnUpper.Click += BtnAlign_Click;
            // 
            // btnMiddle
            // 
            btnMiddle.Name = "btnMiddle";
            btnMiddle.Size = new Size(32, 28);
            btnMiddle.Text = "中";
            btnMiddle.Click += BtnAlign_Click;
            // 
            // btnBottom
            // 
            btnBottom.Name = "btnBottom";
            btnBottom.Size = new Size(32, 28);
            btnBottom.Text = "下";
            btnBottom.Click += BtnAlign_Click;
            // 
            // btnUp
            // 
            btnUp.Name = "btnUp";
            btnUp.Size = new Size(60, 28);
            btnUp.Text = "前面へ";
            btnUp.Click += ButtonUp_Click;
            // 
            // btnDown
            // 
            btnDown.Name = "btnDown";
            btnDown.Size = new Size(60, 28);
            btnDown.Text = "背面へ";
            btnDown.Click += ButtonDown_Click;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(tbText);
            flowLayoutPanel2.Controls.Add(btnFont);
            flowLayoutPanel2.Controls.Add(lblFColor);
            flowLayoutPanel2.Controls.Add(btnFColor);
            flowLayoutPanel2.Controls.Add(btnTextWr);
            flowLayoutPanel2.Controls.Add(lblBColor);
            flowLayoutPanel2.Controls.Add(btnBColor);
            flowLayoutPanel2.Controls.Add(chkGrid);
            flowLayoutPanel2.Controls.Add(cbStep);
            flowLayoutPanel2.Controls.Add(cbScale);
            flowLayoutPanel2.Controls.Add(btnAddPage);
            flowLayoutPanel2.Controls.Add(btnTest);
            flowLayoutPanel2.Controls.Add(btnUpload);
            flowLayoutPanel2.Controls.Add(btnDebug);
            flowLayoutPanel2.Dock = DockStyle.Fill;
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.SetFlowBreak(btnTextWr, true);
            // 
            // tbText
            // 
            tbText.Anchor = AnchorStyles.Left;
            tbText.Name = "tbText";
            tbText.Size = new Size(150, 23);
            tbText.KeyDown += TbText_KeyDown;
            // 
            // btnFont
            // 
            btnFont.Name = "btnFont";
            btnFont.Size = new Size(130, 28);
            btnFont.Click += BtnFont_Click;
            // 
            // lblFColor
            // 
            lblFColor.Anchor = AnchorStyles.Left;
            lblFColor.AutoSize = true;
            lblFColor.Name = "lblFColor";
            lblFColor.Text = "文字色";
            // 
            // btnFColor
            // 
            btnFColor.Name = "btnFColor";
            btnFColor.Size = new Size(28, 28);
            btnFColor.UseVisualStyleBackColor = false;
            btnFColor.Click += BtnFColor_Click;
            // 
            // btnTextWr
            // 
            btnTextWr.Name = "btnTextWr";
            btnTextWr.Size = new Size(64, 28);
            btnTextWr.Text = "文字書込";
            btnTextWr.Click += BtnTextWr_Click;
            // 
            // lblBColor
            // 
            lblBColor.Anchor = AnchorStyles.Left;
            lblBColor.AutoSize = true;
            lblBColor.Name = "lblBColor";
            lblBColor.Text = "背景色";
            // 
            // btnBColor
            // 
            btnBColor.Name = "btnBColor";
            btnBColor.Size = new Size(28, 28);
            btnBColor.UseVisualStyleBackColor = false;
            btnBColor.Click += BtnBColor_Click;
            // 
            // chkGrid
            // 
            chkGrid.Anchor = AnchorStyles.Left;
            chkGrid.AutoSize = true;
            chkGrid.Name = "chkGrid";
            chkGrid.Text = "グリッド";
            chkGrid.CheckedChanged += chkGrid_CheckedChanged;
            // 
            // cbStep
            // 
            cbStep.Anchor = AnchorStyles.Left;
            cbStep.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStep.Name = "cbStep";
            cbStep.Size = new Size(50, 23);
            cbStep.SelectedIndexChanged += CbStep_SelectedIndexChanged;
            // 
            // cbScale
            // 
            cbScale.Anchor = AnchorStyles.Left;
            cbScale.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScale.Name = "cbScale";
            cbScale.Size = new Size(70, 23);
            cbScale.SelectedIndexChanged += CbScale_SelectedIndexChanged;
            // 
            // btnAddPage
            // 
            btnAddPage.Name = "btnAddPage";
            btnAddPage.Size = new Size(76, 28);
            btnAddPage.Text = "ページ追加";
            btnAddPage.Click += BtnAddPage_Click;
            // 
            // btnTest
            // 
            btnTest.Name = "btnTest";
            btnTest.Size = new Size(76, 28);
            btnTest.Text = "テスト実行";
            btnTest.Click += btnTest_Click;
            // 
            // btnUpload
            // 
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new Size(76, 28);
            btnUpload.Text = "アップロード";
            btnUpload.Click += BtnUpload_Click;
            // 
            // btnDebug
            // 
            btnDebug.Name = "btnDebug";
            btnDebug.Size = new Size(60, 28);
            btnDebug.Text = "Debug";
            btnDebug.Visible = false;
            btnDebug.Click += btnDebug_Click;
            // 
            // spProp
            // 
            spProp.Dock = DockStyle.Fill;
            spProp.Name = "spProp";
            spProp.Panel1.Controls.Add(spMain);
            spProp.Panel2.Controls.Add(rtbVariable);
            spProp.Panel2.Controls.Add(tbFind);
            spProp.Panel2.Controls.Add(lblVariable);
            spProp.Size = new Size(1280, 585);
            spProp.SplitterDistance = 1250;
            // 
            // spMain
            // 
            spMain.Dock = DockStyle.Fill;
            spMain.FixedPanel = FixedPanel.Panel1;
            spMain.Name = "spMain";
            spMain.Panel1.Controls.Add(pnlTab);
            spMain.Panel2.Controls.Add(dataGridView1);
            spMain.Panel2.Controls.Add(pnlScript);
            spMain.Size = new Size(1250, 585);
            spMain.SplitterDistance = 750;
            // 
            // pnlTab
            // 
            pnlTab.Dock = DockStyle.Fill;
            pnlTab.Name = "pnlTab";
            // 
            // dataGridView1
            // 
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 24;
            dataGridView1.CellValidating += DataGridView1_CellValidating;
            dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
            dataGridView1.DataError += DataGridView1_DataError;
            dataGridView1.SelectionChanged += DataGridView1_SelectionChanged;
            dataGridView1.Click += DataGridView1_Click;
            dataGridView1.DoubleClick += DataGridView1_DoubleClick;
            dataGridView1.KeyDown += DataGridView1_KeyDown;
            dataGridView1.KeyUp += DataGridView1_KeyUp;
            dataGridView1.PreviewKeyDown += DataGridView1_PreviewKeyDown;
            // 
            // pnlScript
            // 
            pnlScript.Controls.Add(tbScript);
            pnlScript.Controls.Add(cbCommands);
            pnlScript.Controls.Add(btnEditScript);
            pnlScript.Controls.Add(btnColorPick);
            pnlScript.Dock = DockStyle.Bottom;
            pnlScript.Name = "pnlScript";
            pnlScript.Size = new Size(546, 130);
            // 
            // tbScript
            // 
            tbScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbScript.Location = new Point(3, 34);
            tbScript.Multiline = true;
            tbScript.Name = "tbScript";
            tbScript.ScrollBars = ScrollBars.Vertical;
            tbScript.Size = new Size(540, 93);
            tbScript.KeyDown += TbScript_KeyDown;
            tbScript.KeyPress += TbScript_KeyPress;
            tbScript.Leave += TbScript_Leave;
            // 
            // cbCommands
            // 
            cbCommands.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbCommands.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCommands.Location = new Point(3, 5);
            cbCommands.Name = "cbCommands";
            cbCommands.Size = new Size(374, 23);
            cbCommands.SelectedIndexChanged += CbCommands_SelectedIndexChanged;
            // 
            // btnEditScript
            // 
            btnEditScript.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnEditScript.Location = new Point(383, 3);
            btnEditScript.Name = "btnEditScript";
            btnEditScript.Size = new Size(80, 28);
            btnEditScript.Text = "編集...";
            btnEditScript.Click += BtnEditScript_Click;
            // 
            // btnColorPick
            // 
            btnColorPick.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnColorPick.Location = new Point(466, 3);
            btnColorPick.Name = "btnColorPick";
            btnColorPick.Size = new Size(77, 28);
            btnColorPick.Text = "色...";
            btnColorPick.Click += BtnColorPick_Click;
            // 
            // rtbVariable
            // 
            rtbVariable.Dock = DockStyle.Fill;
            rtbVariable.Name = "rtbVariable";
            rtbVariable.KeyDown += RichTextBox_KeyDown;
            rtbVariable.Leave += RichTextBox_Leave;
            rtbVariable.TextChanged += RichTextBox_TextChanged;
            // 
            // tbFind
            // 
            tbFind.Dock = DockStyle.Top;
            tbFind.Name = "tbFind";
            tbFind.KeyDown += TbFind_KeyDown;
            tbFind.KeyPress += TbFind_KeyPress;
            // 
            // lblVariable
            // 
            lblVariable.Dock = DockStyle.Top;
            lblVariable.Name = "lblVariable";
            lblVariable.Size = new Size(26, 20);
            lblVariable.Text = "変数 (検索: Enter)";
            // 
            // cmsPictBox
            // 
            cmsPictBox.Items.AddRange(new ToolStripItem[] { cmsCut, cmsCopy, cmsPaste, cmsSelall, toolStripSeparator8, cmsMoveUp, cmsMoveDown, cmsMoveTop, cmsMoveBottom, toolStripSeparator9, cmsRound, cmsChamfer, cmsCornerRelease, toolStripSeparator10, cmsFlipX, cmsFlipY, cmsRotate90 });
            cmsPictBox.Name = "cmsPictBox";
            cmsPictBox.ItemClicked += CmsPictBox_ItemClicked;
            // 
            // cmsCut
            // 
            cmsCut.Name = "cmsCut";
            cmsCut.Text = "切り取り";
            // 
            // cmsCopy
            // 
            cmsCopy.Name = "cmsCopy";
            cmsCopy.Text = "コピー";
            // 
            // cmsPaste
            // 
            cmsPaste.Name = "cmsPaste";
            cmsPaste.Text = "貼り付け";
            // 
            // cmsSelall
            // 
            cmsSelall.Name = "cmsSelall";
            cmsSelall.Text = "すべて選択";
            // 
            // cmsMoveUp
            // 
            cmsMoveUp.Name = "cmsMoveUp";
            cmsMoveUp.Text = "前面へ";
            // 
            // cmsMoveDown
            // 
            cmsMoveDown.Name = "cmsMoveDown";
            cmsMoveDown.Text = "背面へ";
            // 
            // cmsMoveTop
            // 
            cmsMoveTop.Name = "cmsMoveTop";
            cmsMoveTop.Text = "最前面へ";
            // 
            // cmsMoveBottom
            // 
            cmsMoveBottom.Name = "cmsMoveBottom";
            cmsMoveBottom.Text = "最背面へ";
            // 
            // cmsRound
            // 
            cmsRound.Name = "cmsRound";
            cmsRound.Text = "角を丸める...";
            // 
            // cmsChamfer
            // 
            cmsChamfer.Name = "cmsChamfer";
            cmsChamfer.Text = "角を面取り...";
            // 
            // cmsCornerRelease
            // 
            cmsCornerRelease.Name = "cmsCornerRelease";
            cmsCornerRelease.Text = "角の解除";
            // 
            // cmsFlipX
            // 
            cmsFlipX.Name = "cmsFlipX";
            cmsFlipX.Text = "左右反転";
            // 
            // cmsFlipY
            // 
            cmsFlipY.Name = "cmsFlipY";
            cmsFlipY.Text = "上下反転";
            // 
            // cmsRotate90
            // 
            cmsRotate90.Name = "cmsRotate90";
            cmsRotate90.Text = "90度回転";
            // 
            // cmsTab
            // 
            cmsTab.Items.AddRange(new ToolStripItem[] { AddTab, CopyTab, RemoveTab, RenameTab });
            cmsTab.Name = "cmsTab";
            cmsTab.ItemClicked += ContextMenuStripTab_ItemClicked;
            // 
            // AddTab
            // 
            AddTab.Name = "AddTab";
            AddTab.Text = "ページ追加";
            // 
            // CopyTab
            // 
            CopyTab.Name = "CopyTab";
            CopyTab.Text = "ページのコピー";
            // 
            // RemoveTab
            // 
            RemoveTab.Name = "RemoveTab";
            RemoveTab.Text = "ページ削除";
            // 
            // RenameTab
            // 
            RenameTab.Name = "RenameTab";
            RenameTab.Text = "ページ名の変更...";
            // 
            // int_timer
            // 
            int_timer.Tick += int_timer_Tick;
            // 
            // mainForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1280, 760);
            Controls.Add(spPict);
            Controls.Add(statusStrip1);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            Name = "mainForm";
            Text = "Tomate";
            FormClosing += mainForm_FormClosing;
            KeyDown += mainForm_KeyDown;
            KeyUp += mainForm_KeyUp;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            spPict.Panel1.ResumeLayout(false);
            spPict.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spPict).EndInit();
            spPict.ResumeLayout(false);
            spTools.Panel1.ResumeLayout(false);
            spTools.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spTools).EndInit();
            spTools.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            spProp.Panel1.ResumeLayout(false);
            spProp.Panel2.ResumeLayout(false);
            spProp.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)spProp).EndInit();
            spProp.ResumeLayout(false);
            spMain.Panel1.ResumeLayout(false);
            spMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)spMain).EndInit();
            spMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            pnlScript.ResumeLayout(false);
            pnlScript.PerformLayout();
            cmsPictBox.ResumeLayout(false);
            cmsTab.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem recentStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem savePageToolStripMenuItem;
        private ToolStripMenuItem insertPageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem saveBitmapToolStripMenuItem;
        private ToolStripMenuItem saveItemToolStripMenuItem;
        private ToolStripMenuItem loadImageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem customToolStripMenuItem;
        private ToolStripMenuItem keypadToolStripMenuItem;
        private ToolStripMenuItem tenkeyLoadMenuItem;
        private ToolStripMenuItem tenkeySaveMenuItem;
        private ToolStripMenuItem Pad_loadDefaultToolStripMenuItem;
        private ToolStripMenuItem messageToolStripMenuItem;
        private ToolStripMenuItem messageLoadMenuItem;
        private ToolStripMenuItem messageSaveMenuItem;
        private ToolStripMenuItem MSG_loadDefaultToolStripMenuItem;
        private ToolStripMenuItem selectorToolStripMenuItem;
        private ToolStripMenuItem selectLoadMenuItem;
        private ToolStripMenuItem selectSaveMenuItem;
        private ToolStripMenuItem SEL_loadDefaultToolStripMenuItem;
        private ToolStripMenuItem runToolStripMenuItem;
        private ToolStripMenuItem execToolStripMenuItem;
        private ToolStripMenuItem IOwindowToolStripMenuItem;
        private ToolStripMenuItem uploadToDeviceToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem soundToolStripMenuItem;
        private ToolStripMenuItem bgmToolStripMenuItem;
        private ToolStripMenuItem imageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem changeResolutionStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem operationManualMenuItem;
        private ToolStripMenuItem scriptReferenceMenuItem;
        private ToolStripMenuItem tutorialMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem productToolStripMenuItem;
        private ToolStripMenuItem upgradeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton DownloadStripButton;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblInfo;
        private ToolStripStatusLabel lblPixel;
        private ToolStripStatusLabel labelXY;
        private SplitContainer spPict;
        private SplitContainer spTools;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnToolSelect;
        private Button btnToolLine;
        private Button btnToolBox;
        private Button btnToolFillBox;
        private Button btnToolCircle;
        private Button btnToolFillCircle;
        private Button btnToolText;
        private Label lblLineColor;
        private Button btnLineColor;
        private Label lblPaintColor;
        private Button btnPaintColor;
        private ComboBox cbLine;
        private Label lblWidth;
        private ComboBox cbWidth;
        private CheckBox chkLine;
        private CheckBox chkPaint;
        private Button btnLeft;
        private Button btnCenter;
        private Button btnRight;
        private Button btnUpper;
        private Button btnMiddle;
        private Button btnBottom;
        private Button btnUp;
        private Button btnDown;
        private Label lblBColor;
        private Button btnBColor;
        private CheckBox chkGrid;
        private ComboBox cbStep;
        private ComboBox cbScale;
        private FlowLayoutPanel flowLayoutPanel2;
        private TextBox tbText;
        private Button btnFont;
        private Label lblFColor;
        private Button btnFColor;
        private Button btnTextWr;
        private Button btnAddPage;
        private Button btnTest;
        private Button btnUpload;
        private Button btnDebug;
        private SplitContainer spProp;
        private SplitContainer spMain;
        private Panel pnlTab;
        private DataGridView dataGridView1;
        private Panel pnlScript;
        private TextBox tbScript;
        private ComboBox cbCommands;
        private Button btnEditScript;
        private Button btnColorPick;
        private RichTextBox rtbVariable;
        private TextBox tbFind;
        private Label lblVariable;
        private ContextMenuStrip cmsPictBox;
        private ToolStripMenuItem cmsCut;
        private ToolStripMenuItem cmsCopy;
        private ToolStripMenuItem cmsPaste;
        private ToolStripMenuItem cmsSelall;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem cmsMoveUp;
        private ToolStripMenuItem cmsMoveDown;
        private ToolStripMenuItem cmsMoveTop;
        private ToolStripMenuItem cmsMoveBottom;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem cmsRound;
        private ToolStripMenuItem cmsChamfer;
        private ToolStripMenuItem cmsCornerRelease;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem cmsFlipX;
        private ToolStripMenuItem cmsFlipY;
        private ToolStripMenuItem cmsRotate90;
        private ContextMenuStrip cmsTab;
        private ToolStripMenuItem AddTab;
        private ToolStripMenuItem CopyTab;
        private ToolStripMenuItem RemoveTab;
        private ToolStripMenuItem RenameTab;
        private System.Windows.Forms.Timer int_timer;
    }
}
