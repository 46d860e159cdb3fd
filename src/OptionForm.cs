/*
 * Fills a settings dialog from Info and the project's Pages, and on OK writes every control back
 * before setting the dialog result. Both methods share the same four-way rotation index, and the
 * start page list is built from pages.Page before an index is chosen in it.
 */
namespace Tomate
{
    public partial class OptionForm : Form
    {
        Pages pages;

        /// <summary>
        /// Shows the options in force: the resolution and rotation from Info, the rest from
        /// pages.settings. OK writes them back; the caller then copies Info into the project.
        /// </summary>
        public OptionForm(Pages pages)
        {
            InitializeComponent();
            this.pages = pages;

            // Only language 0 swaps in English captions; any other value leaves the designer's
            // texts.
            if (Info.Language == 0)
            {
                this.Text = "Options";
                label1.Text = "Resolution";
                label2.Text = "Rotation";
                label3.Text = "Start page";
                label4.Text = "Language";
                label5.Text = "Sleep (sec)";
                label6.Text = "Brightness";
                label7.Text = "Brightness low";
                label8.Text = "Brightness high";
                label9.Text = "Volume";
                label11.Text = "Backlight path";
                label12.Text = "Python command";
                chkScreenMode.Text = "Full screen";
                chkPointer.Text = "Show pointer";
                btnCancel.Text = "Cancel";
            }

            OptionData od = pages.settings;
            nudWidth.Value = Info.MonitorSize.Width;
            nudHeight.Value = Info.MonitorSize.Height;
            // GetRotateNum gives 0 to 3, the combo position; btnOK_Click turns that back into
            // flags, so index 2 sets only Info.Rotate and index 0 clears all three.
            cbRotate.SelectedIndex = CompileImage.GetRotateNum();
            foreach (PageData p in pages.Page)
            {
                cbStartPage.Items.Add(p.Name);
            }
            // A saved position past the end, say 5 with three pages, falls back to the first page.
            cbStartPage.SelectedIndex = pages.StartPage < pages.Page.Count ? pages.StartPage : 0;
            // These assignments throw when a stored value lies outside the control's range: an
            // index past the language items, or a number outside a NumericUpDown's Minimum and
            // Maximum.
            cbLanguage.SelectedIndex = od.Language;
            nudSleep.Value = od.Sleep;
            nudBrightness.Value = od.Brightness;
            nudBrightnessLow.Value = od.BrightnessLow;
            nudBrightnessHigh.Value = od.BrightnessHigh;
            nudVolume.Value = od.Volume;
            nudFPS.Value = od.FPS;
            tbBacklight.Text = od.BacklightPath;
            tbPython.Text = od.Python;
            chkScreenMode.Checked = od.ScreenMode;
            chkPointer.Checked = od.Pointer;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Info.MonitorSize = new Size((int)nudWidth.Value, (int)nudHeight.Value);
            // One flag per turn, as CompileImage.GetRotateNum reads them.
            Info.Rotate90 = cbRotate.SelectedIndex == 1;
            Info.Rotate = cbRotate.SelectedIndex == 2;
            Info.Rotate270 = cbRotate.SelectedIndex == 3;

            OptionData od = pages.settings;
            // The start page is kept twice, as a list position in pages.StartPage and as the page
            // name in the settings, for example 1 and the second page's name.
            pages.StartPage = cbStartPage.SelectedIndex;
            od.StartPage = cbStartPage.Text;
            od.Language = cbLanguage.SelectedIndex;
            od.Sleep = (int)nudSleep.Value;
            od.Brightness = (int)nudBrightness.Value;
            od.BrightnessLow = (int)nudBrightnessLow.Value;
            od.BrightnessHigh = (int)nudBrightnessHigh.Value;
            od.Volume = (int)nudVolume.Value;
            od.FPS = (int)nudFPS.Value;
            od.BacklightPath = tbBacklight.Text;
            od.Python = tbPython.Text;
            od.ScreenMode = chkScreenMode.Checked;
            od.Pointer = chkPointer.Checked;
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK; closing
            // any other way skips all of these writes.
            DialogResult = DialogResult.OK;
        }
    }
}
