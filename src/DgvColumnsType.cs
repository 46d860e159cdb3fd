using System.Data;

namespace Tomate
{
    /// <summary>
    /// Choices of the item grid's combo columns; the sound column is Combo[0]. A cell shows the
    /// sound's name and the item keeps its CustomData.index in S, "" standing for 0 (none).
    /// </summary>
    public static class DgvColumnsType
    {
        public static DataGridViewComboBoxColumn[] Combo;
        static DataTable table;

        static DgvColumnsType()
        {
            setComboList(null);
        }

        public static void setComboList(List<CustomData> sounds)
        {
            table = new DataTable();
            table.Columns.Add("index", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(0, "");
            foreach (CustomData cd in sounds ?? new List<CustomData>())
            {
                table.Rows.Add(cd.index, cd.Name);
            }
        }

        /// <summary>Puts the names of the list into combo column n.</summary>
        public static void setComboDataTable(int n)
        {
            // Mono's combo cell shows the value, not a DisplayMember, so the names are the items.
            Combo[n].Items.Clear();
            foreach (DataRow r in table.Rows)
            {
                Combo[n].Items.Add(r["Name"]);
            }
        }

        public static string SoundName(int index)
        {
            foreach (DataRow r in table.Rows)
            {
                if ((int)r["index"] == index) return (string)r["Name"];
            }
            return "";
        }

        /// <summary>-1 when no sound has that name.</summary>
        public static int SoundIndex(string name)
        {
            foreach (DataRow r in table.Rows)
            {
                if ((string)r["Name"] == (name ?? "")) return (int)r["index"];
            }
            return -1;
        }
    }
}
