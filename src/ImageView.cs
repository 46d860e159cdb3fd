/*
 * Dialog for editing a project's list of embedded images. It works on a copy of gdi.Pages.cdImage,
 * adding entries from image files, removing the selected one and previewing the selected entry's
 * bytes; the caller reads DataList after it closes.
 */
namespace Tomate
{
    public partial class ImageView : Form
    {
        public List<CustomData> DataList;

        public ImageView(GdiExe gdi)
        {
            InitializeComponent();
            // A new list, so edits do not touch the page data; a null cdImage gives an empty list.
            DataList = new List<CustomData>(gdi.Pages.cdImage ?? new());

            if (Info.Language == 0)
            {
                this.Text = "Image list";
                btnAdd.Text = "Add";
                btnRemove.Text = "Remove";
                btnClose.Text = "Close";
            }
            ShowList();
        }

        /// <summary>
        /// The list number is the n of img{n}, so entries keep their order.
        /// </summary>
        private void ShowList()
        {
            lbImages.Items.Clear();
            for (int i = 0; i < DataList.Count; i++)
            {
                // Entry 0 is shown as 1: followed by its Name and, in brackets, its Size.
                lbImages.Items.Add((i + 1) + ": " + DataList[i].Name + " (" + DataList[i].Size + ")");
            }
            // Items.Clear drops the selection, so the old preview is cleared too.
            pbPreview.Image = null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
            ofd.InitialDirectory = Info.CurrentDirectory;
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (string path in ofd.FileNames)
                {
                    // Files are added in the order the dialog returns them, and the list is
                    // redrawn after each one.
                    AddFile(path);
                }
            }
        }

        private void AddFile(string path)
        {
            DataList.Add(CustomData.FromFile(path, DataList));
            ShowList();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lbImages.SelectedIndex < 0) return;
            // Later entries move up one place, so their numbers drop by one when the list is
            // redrawn.
            DataList.RemoveAt(lbImages.SelectedIndex);
            ShowList();
        }

        private void lbImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbImages.SelectedIndex < 0) return;
            // The MemoryStream is left open, as Image.FromStream needs its stream for the life of
            // the image.
            pbPreview.Image = Image.FromStream(new MemoryStream(DataList[lbImages.SelectedIndex].data));
        }
    }
}
