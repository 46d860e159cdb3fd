/*
 * Saves and restores the main window's placement, four splitter positions, the placement of two
 * secondary forms and a 16-element code array in a MessagePack settings file. FormSet holds the
 * form and splitter references. Its constructor sets default splitter positions, Load overrides
 * them from the file, and Save rebuilds FormData2 from the live controls. FormData is an older
 * binary layout, read only when FileCheck.isOld flags the file and then copied field by field into
 * FormData2.
 */
using MessagePack;

namespace Tomate
{
    /// <summary>
    /// Older layout, only read by Load for files flagged as old and never written here.
    /// </summary>
    [Serializable]
    public class FormData
    {
        public Point WinLoc;
        public Size WinSize;
        public int SD1;
        public int SD2;
        public int SD3;
        public int SD4;
        public Point FntSelLoc;
        public Size FntSelSize;
        public Point SshLoc;
        public Size SshSize;

        public short[] Code = new short[16];
    }

    /// <summary>
    /// Keys are the member names, so renaming a member stops existing files from filling it.
    /// </summary>
    [MessagePackObject(true)]
    public class FormData2
    {
        public PointData WinLoc = default;
        public SizeData WinSize = default;
        public int SD1 = 0;
        public int SD2 = 0;
        public int SD3 = 0; 
        public int SD4 = 0;
        public PointData FntSelLoc = default;
        public SizeData FntSelSize = default;
        public PointData SshLoc = default;
        public SizeData SshSize = default;

        public short[] Code = new short[16];
    }

    public class FormSet
    {
        Form form;
        SplitContainer spMain;
        SplitContainer spPict;
        SplitContainer spProp;
        SplitContainer spTools;
        /// <summary>
        /// These statics are shared by all instances: SetFontForm and SetSshForm update them, Save
        /// reads them and Load overwrites them.
        /// </summary>
        public static Point FntSelLoc = new();
        public static Size FntSelSize = new();
        public static Point SshFormLoc = new();
        public static Size SshFormSiz = new();
        public FormData2 Fd = new();

        public FormSet(Form fm, SplitContainer sp1, SplitContainer sp2, SplitContainer sp3, SplitContainer sp4)
        {
            form = fm;
            spMain = sp1;
            spPict = sp2;
            spProp = sp3;
            spTools = sp4;

            // All three proportional defaults use spMain's width; with a width of 1000, SD1 and
            // SD4 are 600 and SD3 is 850, while SD2 is fixed at 100.
            Fd.SD1 = spMain.SplitterDistance = (int)(spMain.Size.Width * 0.6f);
            Fd.SD2 = spPict.SplitterDistance = 100;
            Fd.SD3 = spProp.SplitterDistance = (int)(spMain.Size.Width * 0.85f);
            Fd.SD4 = spTools.SplitterDistance = (int)(spMain.Size.Width * 0.6f);
        }

        public static void SetFontForm(Form fm)
        {
            FntSelLoc = fm.Location;
            FntSelSize = fm.Size;
        }
        public static void SetSshForm(Form fm)
        {
            SshFormLoc = fm.Location;
            SshFormSiz = fm.Size;
        }
        public bool Save()
        {
            // A negative coordinate, such as an off-screen window, skips writing and reports
            // success, which leaves the previous file in place.
            if (form.Location.X < 0 || form.Location.Y < 0)
            {
                return true;
            }

            // Fd is replaced with values read from the live controls, and Code is regenerated on
            // every save.
            Fd = new()
            {
                WinLoc = PointData.FromPoint(form.Location),
                WinSize = SizeData.FromSize(form.Size),
                SD1 = spMain.SplitterDistance,
                SD2 = spPict.SplitterDistance,
                SD3 = spProp.SplitterDistance,
                SD4 = spTools.SplitterDistance,
                FntSelLoc = PointData.FromPoint(FntSelLoc),
                FntSelSize = SizeData.FromSize(FntSelSize),
                SshLoc = PointData.FromPoint(SshFormLoc),
                SshSize = SizeData.FromSize(SshFormSiz),

                Code = Activation.encodeMagicNum()
            };
            Directory.CreateDirectory(Info.AppFolder);
            try
            {
                // FileMode.Create truncates any existing file before the new data is written.
                using (var fs = new FileStream(Info.IniFile, FileMode.Create, FileAccess.Write))
                {
                    MessagePackSerializer.Serialize(fs, Fd);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Write failures are shown to the user and reported as false.
                MessageBox.Show(Info.IniFile + "\n" + ex.Message, "File saving error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }
        public bool Load()
        {
            try
            {
                string path = Info.IniFile;
                // A missing file returns false without a message, so the constructor's defaults
                // stay in effect.
                if (!File.Exists(path))
                {
                    return false;
                }
                if (FileCheck.isOld(path))
                {
                    // The old binary record is converted field by field, and Point and Size become
                    // PointData and SizeData.
                    var buf = (FormData)fileIO.LoadFromBinaryFile(path, false);
                    Fd.WinLoc = PointData.FromPoint(buf.WinLoc);
                    Fd.WinSize = SizeData.FromSize(buf.WinSize);
                    Fd.SD1 = buf.SD1;
                    Fd.SD2 = buf.SD2;
                    Fd.SD3 = buf.SD3;
                    Fd.SD4 = buf.SD4;
                    Fd.FntSelLoc = PointData.FromPoint(buf.FntSelLoc);
                    Fd.FntSelSize = SizeData.FromSize(buf.FntSelSize);
                    Fd.SshLoc = PointData.FromPoint(buf.SshLoc);
                    Fd.SshSize = SizeData.FromSize(buf.SshSize);
                    Fd.Code = buf.Code;
                }
                else
                {
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        Fd = MessagePackSerializer.Deserialize<FormData2>(fs);
                    }
                }
                if (Fd is not null)
                {
                    // Manual start position is needed for the saved Location to be used instead of
                    // the default placement.
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = Fd.WinLoc.ToPoint();
                    form.Size = Fd.WinSize.ToSize();
                    spMain.SplitterDistance = Fd.SD1;
                    spPict.SplitterDistance = Fd.SD2;
                    spProp.SplitterDistance = Fd.SD3;
                    spTools.SplitterDistance = Fd.SD4;
                    FntSelLoc = Fd.FntSelLoc.ToPoint();
                    FntSelSize = Fd.FntSelSize.ToSize();
                    SshFormLoc = Fd.SshLoc.ToPoint();
                    SshFormSiz = Fd.SshSize.ToSize();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a corrupt file, is shown and returns false; values
                // already applied to the form before the failure stay applied.
                MessageBox.Show(ex.Message, "File loading error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
    }
}
