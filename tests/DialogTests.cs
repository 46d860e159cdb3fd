/*
 * Drives four dialogs through their OK handlers and reads back what each one reports. TabRename
 * refuses a name that another page already has. inputForm in number mode keeps only digits.
 * TextEdit inserts the chosen command at the caret. FontSelector reports which of font, size and
 * style changed. The dialogs are built in code and never shown, and their private controls are
 * reached through TestUtil.
 */
namespace Tomate.Tests
{
    public class DialogTests
    {
        [Fact]
        public void TabRename_RefusesUsedNameAcceptsNew()
        {
            var pages = new Pages();
            // A new Pages already holds one page, which is renamed here so its name is taken.
            pages.Page[0].Name = "main";
            var tr = new TabRename("other", pages);
            var tb = TestUtil.Get<TextBox>(tr, "textBox1");

            tb.Text = "main";
            TestUtil.Call(tr, "btnOK_Click", null, EventArgs.Empty);
            // When the name is refused, the dialog result is not OK and InputName stays null.
            Assert.NotEqual(DialogResult.OK, tr.DialogResult);
            Assert.Null(tr.InputName);

            tb.Text = "next";
            TestUtil.Call(tr, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, tr.DialogResult);
            Assert.Equal("next", tr.InputName);
        }

        [Fact]
        public void InputForm_TakesDigitsOnly()
        {
            // In digit mode, "1a2.5" keeps 1, 2 and 5 and drops the letter and the point.
            var inp = new inputForm("r", inputForm.InputType.NUMONLY);
            TestUtil.Get<TextBox>(inp, "textBox1").Text = "1a2.5";
            TestUtil.Call(inp, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal("125", inp.InputString);
        }

        [Fact]
        public void TextEdit_InsertsCommandWithoutNoteAtCaret()
        {
            var cb = new ComboBox();
            // The list holds an empty entry, a line starting with "----", and a command followed
            // by a " -- " note.
            cb.Items.AddRange(new object[] { "", "---- timer", "tim{} -- timer" });
            cb.SelectedIndex = 0;
            var te = new TextEdit("AB", cb);
            TestUtil.Get<TextBox>(te, "tbScript").SelectionStart = 1;
            var cmds = TestUtil.Get<ComboBox>(te, "cbCommands");
            // The "----" line is chosen first and then the command line. The result shows that
            // only the command, without its note, is inserted at caret position 1, and that the
            // list is set back to its first entry.
            cmds.SelectedIndex = 1;
            cmds.SelectedIndex = 2;
            TestUtil.Call(te, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal("Atim{}B", te.EditedText);
            Assert.Equal(0, cmds.SelectedIndex);
        }

        [Fact]
        public void FontSelector_ReportsFontSizeAndStyleChanges()
        {
            // These font paths are a Linux font folder, so the fonts must be installed there.
            const string dir = "/usr/share/fonts/truetype/dejavu/";
            int n = Fonts.FontList.Count;
            // Two entries are appended to the static font list under the next free indices n and n
            // + 1, so existing entries keep their indices.
            Fonts.FontList.Add(new Fonts.FontItem(n, "DejaVu Sans", dir + "DejaVuSans.ttf"));
            Fonts.FontList.Add(new Fonts.FontItem(n + 1, "DejaVu Serif", dir + "DejaVuSerif.ttf"));
            // Only a PictureBox and a TextBox are supplied, and every other collaborator is null.
            var gdi = new GdiExe(new PictureBox(), null, null, null, null, null, null, null, new TextBox(), null, null, null, null);
            // Each dialog opens on font index n at size 12.
            FontSelector Open() => new(gdi, "abc", new Font("DejaVu Sans", 12), n, Color.Red, new int[16]);

            var fs = Open();
            TestUtil.Call(fs, "btnOK_Click", null, EventArgs.Empty);
            // Pressing OK without touching anything reports no change of any kind.
            Assert.False(fs.fontChanged || fs.sizeChanged || fs.styleChanged);

            fs = Open();
            var lb = TestUtil.Get<ListBox>(fs, "lbFonts");
            // rowIdx maps list rows to font indices, so IndexOf finds the row that shows font n +
            // 1.
            lb.SelectedIndex = TestUtil.Get<List<int>>(fs, "rowIdx").IndexOf(n + 1);
            TestUtil.Get<NumericUpDown>(fs, "nudSize").Value = 20;
            TestUtil.Get<CheckBox>(fs, "chkBold").Checked = true;
            TestUtil.Get<TextBox>(fs, "tbText").Text = "xyz";
            TestUtil.Call(fs, "btnOK_Click", null, EventArgs.Empty);

            Assert.True(fs.fontChanged && fs.sizeChanged && fs.styleChanged);
            Assert.Equal(n + 1, fs.curFontIdx);
            Assert.Equal("DejaVu Serif", fs.curFont.FontFamily.Name);
            Assert.Equal(FontStyle.Bold, fs.curFont.Style);
            Assert.Equal(20f, fs.curFontSize);
            Assert.Equal("xyz", fs.curStr);
            // The chosen font is recorded in the font history.
            Assert.Contains(n + 1, Fonts.History);
        }
    }
}
