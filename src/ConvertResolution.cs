/*
 * Lets the user pick a new screen resolution and rescales every item on every page to it. The
 * constructor fills both boxes with the current Info.MonitorSize. Convert scales by a separate
 * ratio per axis and only then stores the new size in Info.MonitorSize and gdi.Pages.Pixel, so the
 * ratios are taken against the old size.
 */
namespace Tomate
{
    public partial class ConvertResolution : Form
    {
        public GdiExe gdi;

        public ConvertResolution(GdiExe gdi)
        {
            InitializeComponent();
            this.gdi = gdi;

            if (Info.Language == 0)
            {
                this.Text = "Convert resolution";
                label1.Text = "Current";
                label2.Text = "New";
                btnConvert.Text = "Convert";
                btnCancel.Text = "Cancel";
            }
            lblCurrent.Text = Info.MonitorSize.Width + " x " + Info.MonitorSize.Height;
            nudWidth.Value = Info.MonitorSize.Width;
            nudHeight.Value = Info.MonitorSize.Height;
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            Convert(new Size((int)nudWidth.Value, (int)nudHeight.Value));
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Scales every item's place and size on every page from Info.MonitorSize to size, which
        /// then becomes the monitor size and the project's resolution.
        /// </summary>
        private void Convert(Size size)
        {
            // Example: going from 640x480 to 1280x720 gives fx 2 and fy 1.5, so an item at (10,20)
            // sized 100x50 moves to (20,30) and becomes 200x75.
            float fx = (float)size.Width / Info.MonitorSize.Width;
            float fy = (float)size.Height / Info.MonitorSize.Height;
            foreach (PageData page in gdi.Pages.Page)
            {
                foreach (ImgData d in page.imgList)
                {
                    // Math.Round rounds halves to the even number, so a scaled 2.5 becomes 2.
                    d.locate = new Point((int)Math.Round(d.locate.X * fx), (int)Math.Round(d.locate.Y * fy));
                    d.size = new Size((int)Math.Round(d.size.Width * fx), (int)Math.Round(d.size.Height * fy));
                }
            }
            Info.MonitorSize = gdi.Pages.Pixel = size;
        }
    }
}
