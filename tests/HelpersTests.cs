/*
 * Covers undo and redo through the main window and through TaskStack directly, and the Subs and
 * ScriptExe rules that scripts and the grid rely on. The undo tests check that a step is recorded
 * only when something changes and that each page keeps a separate history, which needs NewPage,
 * ChangePage and PreUndo in that order. The script tests trace how commands nest, and the
 * remaining checks give worked numbers for rounding to a grid, ID checks and fitting an image into
 * a box.
 */
using System.Drawing.Drawing2D;

namespace Tomate.Tests
{
    /// <summary>Undo/redo (TaskStack) as the editor uses it, and the Subs rules scripts and the grid rest on.</summary>
    public class HelpersTests
    {
        /// <summary>
        /// The box starts selected, so moves and colour changes apply to it at once.
        /// </summary>
        static ImgData Box(int x) =>
            new(1, ImgData.ItemType.FBX, new Point(x, 20), new Size(60, 40), DashStyle.Solid, 1, Color.Red, Color.Blue, true, true) { ID = "BOX1", selected = true };

        [Fact]
        public void UndoRestoresAMoveAndRedoRepeatsIt()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            gdi.curPage.imgList.Add(Box(10));
            // Moves the box 5 to the right; undo, redo and undo again then give 10, 15 and 10.
            gdi.MoveSelectObject(5, 0);
            TestUtil.Call(form, "undoToolStripMenuItem_Click", null, null);
            Assert.Equal(10, gdi.curPage.imgList.Last().locate.X);
            TestUtil.Call(form, "redoToolStripMenuItem_Click", null, null);
            Assert.Equal(15, gdi.curPage.imgList.Last().locate.X);
            TestUtil.Call(form, "undoToolStripMenuItem_Click", null, null);
            Assert.Equal(10, gdi.curPage.imgList.Last().locate.X);
        }

        [Fact]
        public void AChangeThatDidNotHappenLeavesNoUndoStep()
        {
            using var form = new mainForm();
            var gdi = TestUtil.Get<GdiExe>(form, "gdi");
            var box = Box(10);
            gdi.curPage.imgList.Add(box);
            gdi.setLineColor(Color.Green);
            // Setting the same colour again records nothing new, and deleting with nothing
            // selected records nothing either. That leaves one step, which restores red, after
            // which Undo reports false.
            gdi.setLineColor(Color.Green);
            box.selected = false;
            gdi.DeleteSelected();
            Assert.True(gdi.Undo(0));
            Assert.Equal(Color.Red, gdi.curPage.imgList.Last().Lcolor);
            Assert.False(gdi.Undo(0));
        }

        [Fact]
        public void EachPageKeepsItsOwnSteps()
        {
            // TaskStack is static, so these page indices keep their stacks apart from pages in
            // other tests, and Delete removes them at the end.
            PageData a = new(9001, "a"), b = new(9002, "b");
            TaskStack.NewPage(a.Index);
            TaskStack.NewPage(b.Index);
            a.imgList.Add(Box(10));
            // The state is stacked before X changes from 10 to 50.
            TaskStack.Stack(a);
            a.imgList.Last().locate.X = 50;

            TaskStack.ChangePage(b.Index);
            TaskStack.PreUndo(b);
            // Page b has no steps, so both Undo and Redo give null.
            Assert.Null(TaskStack.Undo());
            Assert.Null(TaskStack.Redo());

            TaskStack.ChangePage(a.Index);
            // PreUndo comes before Undo; Undo then gives a's earlier state with X = 10, and Redo
            // gives the state with 50.
            TaskStack.PreUndo(a);
            Assert.Equal(10, TaskStack.Undo().imgList.Last().locate.X);
            Assert.Equal(50, TaskStack.Redo().imgList.Last().locate.X);
            TaskStack.Delete(a.Index);
            TaskStack.Delete(b.Index);
        }

        [Fact]
        public void ScriptsSplitOnlyOutsideNestedCommands()
        {
            // getEnclosing takes the text inside the outer if{...}, and SplitColon splits only on
            // colons at the top level, keeping the nested dsp{...} whole.
            Assert.Equal(["[a]==1", "dsp{[b]:0='x':1='y'}", "'z'"], Subs.SplitColon(Subs.getEnclosing("if{[a]==1:dsp{[b]:0='x':1='y'}:'z'}", "if{", "}")));
            // Only the top-level '=' splits, so the '=' inside sel{...} stays in the second part.
            Assert.Equal(["0", "sel{[b]:a=1}"], Subs.SplitMark("0=sel{[b]:a=1}", '='));
            Assert.Equal("hi", Subs.getEnclosing("say 'hi' now", "'", "'"));
            Assert.Equal("", Subs.getEnclosing("abc", "[", "]"));
            // When the marks are missing or unclosed, the result is an empty string.
            Assert.Equal("", Subs.getEnclosing("dsp{[a]:0", "dsp{", "}"));
            // Variable names come out in order of appearance, with repeats kept.
            Assert.Equal(["a", "b", "a"], Subs.getVariables("dsp{[a]:0=[b]}:[a]"));

            ScriptExe.InitVariable("v=1\nt=21.46");
            var id = new ImgData();
            // [v] is 1, which picks the 1='on' case; the format 0.0 rounds 21.46 to 21.5.
            Assert.Equal("on", ScriptExe.execScript("dsp{[v]:0='off':1='on'}", id));
            Assert.Equal("21.5", ScriptExe.execScript("fmt{[t]:0.0}", id));
        }

        [Fact]
        public void GridRulesSnapRejectIdsAndFitImages()
        {
            Assert.Equal(24, Subs.MultipleRound(23.5, 1));
            Assert.Equal(10, Subs.MultipleRound(14, 10));
            // Rounds to the nearest multiple of the step: 14 with step 10 gives 10, and the halves
            // 23.5 and -15 give 24 and -20.
            Assert.Equal(-20, Subs.MultipleRound(-15, 10));

            Assert.False(Subs.checkKinsoku("BTN_1", out _));
            // An ID with a colon or a space is refused with a message, while letters, digits and
            // an underscore are accepted.
            Assert.True(Subs.checkKinsoku("A:B", out string msg));
            Assert.NotEmpty(msg);
            Assert.True(Subs.checkKinsoku("A B", out _));

            // A 200 x 100 image scaled by half fits the 100 x 100 box as 100 x 50, centred
            // vertically: 10 + (100 - 50) / 2 = 35.
            Assert.Equal(new Rectangle(10, 35, 100, 50), Subs.convertAspect(new Rectangle(0, 0, 200, 100), new Rectangle(10, 10, 100, 100)));
        }
    }
}
