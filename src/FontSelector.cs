/*
 * Dialog for choosing a text item's font, size, style, colour and text, with a live preview.
 * FillList builds the rows from the font history followed by every font in Fonts.FontList, and
 * every control change runs UpdatePreview, which rebuilds curFont from the selected row. On OK,
 * btnOK_Click compares the result with the font and index passed in, converts the size through gdi
 * and records the font in the history before closing. The caller reads the public fields
 * afterwards.
 */
using System.Drawing.Text;

namespace Tomate
{
    public partial class FontSelector : Form
    {
        /// <summary>
        /// curFont and curFontIdx follow every preview, so they differ from the inputs even after
        /// Cancel; read these fields only when the result is OK.
        /// </summary>
        public Font curFont;
        public int curFontIdx;
        /// <summary>
        /// These stay false, and curStr stays null, unless OK is pressed.
        /// </summary>
        public bool fontChanged, sizeChanged, styleChanged;
        public string curStr;
        public float curFontSize;
        public Color curColor;
        /// <summary>
        /// The ColorDialog's custom colours, passed in and handed back so they carry over to the
        /// next colour dialog.
        /// </summary>
        public int[] customColors;

        GdiExe gdi;
        /// <summary>
        /// Baseline for the changed flags in btnOK_Click.
        /// </summary>
        Font orgFont;
        int orgIdx;
        /// <summary>FontList index of each list row; the history rows come first.</summary>
        List<int> rowIdx = new();
        /// <summary>
        /// Kept in a field so the private collection stays referenced while curFont uses its
        /// family.
        /// </summary>
        PrivateFontCollection pfc;

        public FontSelector(GdiExe gdi, string text, Font font, int fontIndex, Color color, int[] customColors)
        {
            InitializeComponent();
            if (Info.Language == 0)
            {
                this.Text = "Font";
                label1.Text = "Size";
                chkBold.Text = "Bold";
                chkItalic.Text = "Italic";
                btnColor.Text = "Color";
                btnAddFolder.Text = "Add folder";
                btnAddFile.Text = "Add file";
                btnCancel.Text = "Cancel";
            }
            this.gdi = gdi;
            // curFont must be set before the control values below, since setting them fires
            // UpdatePreview, which reads curFont.FontFamily while the list is still empty.
            curFont = orgFont = font;
            curFontIdx = orgIdx = fontIndex;
            curColor = btnColor.BackColor = color;
            this.customColors = customColors;
            tbText.Text = text;
            // The control accepts 1 to 500 here, and NumericUpDown throws for a size outside that
            // range.
            nudSize.Value = (decimal)font.Size;
            chkBold.Checked = font.Bold;
            chkItalic.Checked = font.Italic;
            FillList();

            // A width above zero means a stored size exists; the Manual start position lets the
            // stored location take effect.
            if (FormSet.FntSelSize.Width > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = FormSet.FntSelLoc;
                Size = FormSet.FntSelSize;
            }
            FormClosing += (s, e) => FormSet.SetFontForm(this);
        }

        private void FillList()
        {
            rowIdx.Clear();
            lbFonts.Items.Clear();
            // Out-of-range history entries are skipped. With History [5, 2] and four fonts, the
            // rows are 2, 0, 1, 2, 3, so a history font appears twice.
            foreach (int i in Fonts.History.Concat(Enumerable.Range(0, Fonts.FontList.Count)))
            {
                if (i >= 0 && i < Fonts.FontList.Count)
                {
                    rowIdx.Add(i);
                    lbFonts.Items.Add(Fonts.FontList[i].name);
                }
            }
            // IndexOf finds the first match, so a font in the history is selected in the history
            // rows; -1 leaves no selection.
            lbFonts.SelectedIndex = rowIdx.IndexOf(curFontIdx);
            // Called directly as well, because SelectedIndexChanged does not fire when the index
            // stays the same.
            UpdatePreview(null, null);
        }

        /// <summary>
        /// Builds curFont from the chosen row's font file, size and style, and shows the text in it.
        /// </summary>
        private void UpdatePreview(object sender, EventArgs e)
        {
            FontFamily ff = curFont.FontFamily;
            // With no row selected, the family of the current font is kept and only size and style
            // change.
            if (lbFonts.SelectedIndex >= 0)
            {
                curFontIdx = rowIdx[lbFonts.SelectedIndex];
                try
                {
                    // An installed family by its name (Mono draws private fonts as boxes), else the file.
                    ff = new FontFamily(Fonts.FontList[curFontIdx].name);
                }
                catch (ArgumentException)
                {
                    // FontFamily throws ArgumentException when no installed family has that name;
                    // the first family of the font file is used instead.
                    pfc = new PrivateFontCollection();
                    pfc.AddFontFile(Fonts.FontList[curFontIdx].path);
                    ff = pfc.Families[0];
                }
            }
            // Both boxes checked give Bold | Italic; neither gives 0, the Regular style.
            FontStyle st = (chkBold.Checked ? FontStyle.Bold : 0) | (chkItalic.Checked ? FontStyle.Italic : 0);
            curFont = new Font(ff, (float)nudSize.Value, st);
            lblPreview.Font = curFont;
            lblPreview.ForeColor = curColor;
            lblPreview.Text = tbText.Text;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using ColorDialog cd = new() { Color = curColor, CustomColors = customColors, FullOpen = true };
            if (cd.ShowDialog() == DialogResult.OK)
            {
                curColor = btnColor.BackColor = cd.Color;
                customColors = cd.CustomColors;
                UpdatePreview(null, null);
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            using FolderBrowserDialog fb = new();
            if (fb.ShowDialog() == DialogResult.OK)
            {
                // FillList rebuilds the rows after the font list grows and reselects curFontIdx.
                Fonts.AddItem(fb.SelectedPath, true);
                FillList();
            }
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            using OpenFileDialog od = new() { Filter = "Font (*.ttf;*.ttc)|*.ttf;*.ttc" };
            if (od.ShowDialog() == DialogResult.OK)
            {
                // The file is read into a byte array and handed to Fonts.AddFont.
                Fonts.AddFont(File.ReadAllBytes(od.FileName));
                FillList();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            fontChanged = curFontIdx != orgIdx;
            // Sizes are compared in the dialog's own units, before conversion by gdi.ConvFontSize.
            sizeChanged = curFont.Size != orgFont.Size;
            styleChanged = curFont.Style != orgFont.Style;
            curStr = tbText.Text;
            curFontSize = gdi.ConvFontSize(curFont.Size);
            Fonts.AddHistory(curFontIdx);
            // btnOK has no DialogResult of its own, so setting it here closes the modal dialog
            // after the fields are filled.
            DialogResult = DialogResult.OK;
        }
    }
}
