using System.ComponentModel;

namespace Tomate
{
    /// <summary>
    /// The item grid. Row r shows list[Count - 1 - r], the top item first. The main form's
    /// set_dgv_data takes LOCK and ID from the cells and reads the other columns from the item,
    /// so those are written into the item here before the cell takes the value.
    /// </summary>
    public class DgvExe
    {
        DataGridView dgv;
        List<ImgData> list = new();

        public DgvExe(DataGridView dgv)
        {
            this.dgv = dgv;
            // The row-to-item mapping holds only with no rows added, removed or sorted by the user.
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            string[] names = { "LOCK", "ID", "X", "Y", "W", "H", "V", "B", "P", "S", "Script" };
            Type[] types = { typeof(bool), typeof(string), typeof(int), typeof(int), typeof(int), typeof(int),
                typeof(bool), typeof(int), typeof(int), typeof(string), typeof(string) };
            for (int i = 0; i < names.Length; i++)
            {
                DataGridViewColumn c = types[i] == typeof(bool) ? new DataGridViewCheckBoxColumn()
                    : i == 9 ? new DataGridViewComboBoxColumn() : new DataGridViewTextBoxColumn();
                c.Name = c.HeaderText = names[i];
                c.ValueType = c.CellTemplate.ValueType = types[i];
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.Width = i == 1 || i > 8 ? 80 : 45;
                dgv.Columns.Add(c);
            }
            DgvColumnsType.Combo = new[] { (DataGridViewComboBoxColumn)dgv.Columns[9] };
            DgvColumnsType.setComboDataTable(0);
            // Raised before an edited value is committed and CellValueChanged follows.
            dgv.CellValidating += (s, e) =>
            {
                if (dgv.IsCurrentCellInEditMode)
                {
                    Store(dgv[e.ColumnIndex, e.RowIndex], e.FormattedValue);
                }
            };
        }

        /// <summary>Shows the list and selects the rows of its selected items.</summary>
        public void Flush(List<ImgData> list)
        {
            dgv.CancelEdit();
            dgv.Rows.Clear();
            this.list = list;
            dgv.Rows.AddRange(Enumerable.Reverse(list).Select(Row).ToArray());
            dgv.ClearSelection();
            foreach (DataGridViewRow r in dgv.Rows)
            {
                r.Selected = list[list.Count - 1 - r.Index].selected;
            }
        }

        /// <summary>Shows an item just added at the end of the list, as the first row.</summary>
        public void AddData(ImgData data)
        {
            dgv.Rows.Insert(0, Row(data));
            dgv.ClearSelection();
            dgv.Rows[0].Selected = data.selected;
        }

        public void Clear()
        {
            dgv.Rows.Clear();
            list = new();
        }

        /// <summary>
        /// Clipboard text, tab and newline separated, into the selected cells, repeated from the
        /// top-left selected cell. True when a cell was written.
        /// </summary>
        public bool Paste()
        {
            string text = Clipboard.GetText();
            if (text == "" || dgv.SelectedCells.Count == 0)
            {
                return false;
            }
            string[] lines = text.Replace("\r", "").TrimEnd('\n').Split('\n');
            var cells = dgv.SelectedCells.Cast<DataGridViewCell>().ToList();
            int r0 = cells.Min(c => c.RowIndex), c0 = cells.Min(c => c.ColumnIndex);
            bool wrote = false;
            foreach (DataGridViewCell c in cells)
            {
                string[] line = lines[(c.RowIndex - r0) % lines.Length].Split('\t');
                wrote |= Set(c, line[(c.ColumnIndex - c0) % line.Length]);
            }
            return wrote;
        }

        /// <summary>Empties the selected cells but the ID, which scripts find items by. True when one changed.</summary>
        public bool Delete()
        {
            bool changed = false;
            foreach (DataGridViewCell c in dgv.SelectedCells.Cast<DataGridViewCell>().ToList())
            {
                object v = c.ValueType == typeof(string) ? "" : Activator.CreateInstance(c.ValueType);
                if (c.ColumnIndex != 1 && !Equals(c.Value, v))
                {
                    changed |= Set(c, v);
                }
            }
            return changed;
        }

        DataGridViewRow Row(ImgData d)
        {
            var r = new DataGridViewRow();
            r.CreateCells(dgv, d.LOCK, d.ID, d.X, d.Y, d.W, d.H, d.V, d.B, d.P, DgvColumnsType.SoundName(d.S), d.Script);
            return r;
        }

        bool Set(DataGridViewCell c, object v)
        {
            v = Store(c, v);
            if (v != null)
            {
                c.Value = v;
            }
            return v != null;
        }

        /// <summary>Converts v to the column's type and writes it into the row's item; null when it does not fit.</summary>
        object Store(DataGridViewCell c, object v)
        {
            try
            {
                if (!c.ValueType.IsInstanceOfType(v))
                {
                    v = TypeDescriptor.GetConverter(c.ValueType).ConvertFrom(v);
                }
                ImgData d = list[list.Count - 1 - c.RowIndex];
                switch (c.ColumnIndex)
                {
                    case 2: d.X = (int)v; break;
                    case 3: d.Y = (int)v; break;
                    case 4: d.W = (int)v; break;
                    case 5: d.H = (int)v; break;
                    case 6: d.V = (bool)v; break;
                    case 7: d.B = (int)v; break;
                    case 8: d.P = (int)v; break;
                    case 9:
                        int s = DgvColumnsType.SoundIndex((string)v);
                        if (s < 0) return null;
                        d.S = s;
                        break;
                    case 10: d.Script = (string)v; break;
                }
                return v;
            }
            catch
            {
                return null;
            }
        }
    }
}
