/*
 * Edits the project's sound or BGM list in a grid: adding files, removing rows, editing
 * descriptions and playing WAV entries. DataList is a new list holding the same entries as
 * gdi.Pages, so adding and removing change only DataList, while description edits change the
 * shared entries. ShowList rebuilds every row in DataList order after each add or remove.
 */
namespace Tomate
{
    public partial class CustomList : Form
    {
        public List<CustomData> DataList;

        public CustomList(GdiExe gdi, CustomData.Type type)
        {
            InitializeComponent();

            // A project list that is null falls back to an empty one.
            DataList = new List<CustomData>(type == CustomData.Type.Sound
                ? gdi.Pages.cdSound ?? CustomData.setSoundDefault() : gdi.Pages.cdMusic ?? new());

            if (Info.Language == 0)
            {
                this.Text = "Sound list";
                clmName.HeaderText = "Name";
                clmSize.HeaderText = "Size";
                clmDescription.HeaderText = "Description";
                btnAdd.Text = "Add";
                btnRemove.Text = "Remove";
                btnPlay.Text = "Play";
                btnClose.Text = "Close";
            }
            // Comes after the English captions so the BGM list gets its own title in either
            // language.
            if (type == CustomData.Type.Music)
            {
                this.Text = Info.Language == 0 ? "BGM list" : "BGMリスト";
            }
            ShowList();
        }

        private void ShowList()
        {
            dgvList.Rows.Clear();
            foreach (CustomData cd in DataList)
            {
                dgvList.Rows.Add(cd.index, cd.Name, cd.Size, cd.Description);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Sound (*.wav;*.mp3;*.ogg)|*.wav;*.mp3;*.ogg|All (*.*)|*.*";
            ofd.InitialDirectory = Info.CurrentDirectory;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                AddFile(ofd.FileName);
            }
        }

        private void AddFile(string path)
        {
            // FromFile reads the whole file and gives the entry an index one above the highest in
            // use. With indexes 1, 2 and 3, after removing 2, the next file gets 4, so items never
            // pick up a reused index.
            DataList.Add(CustomData.FromFile(path, DataList));
            ShowList();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null) return;
            // ShowList adds rows in DataList order, so the row index is the entry's position in
            // the list.
            DataList.RemoveAt(dgvList.CurrentRow.Index);
            ShowList();
        }

        private void dgvList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Description is the only column that is not read-only, so any finished edit becomes
            // that entry's description.
            DataList[e.RowIndex].Description = (string)dgvList[e.ColumnIndex, e.RowIndex].Value;
        }

        /// <summary>
        /// Only WAV data can be played here; other entries stay silent.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (dgvList.CurrentRow == null) return;
            CustomData cd = DataList[dgvList.CurrentRow.Index];
            // The check uses the extension of Name, not FilePath; Play returns at once while the
            // sound plays on.
            if (cd.data != null && Path.GetExtension(cd.Name).ToLower() == ".wav")
            {
                new System.Media.SoundPlayer(new MemoryStream(cd.data)).Play();
            }
        }
    }
}
