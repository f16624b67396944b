/*
 * Drives the find panel of two of the program's forms through PanelDriver and checks the label
 * text, the Next button and the editor selection each search leaves. Each test types into the
 * search box and waits for the delayed search before reading results, and the options and Next
 * then act on the hits of that search.
 */
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Ralvelia.ElnoLin.Gui.FindTextPanel.FindTextPanel.Testing;
using Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls;
using Xunit;

namespace FindTextPanel.Tests
{
    public class SyntaxEditorFindTests
    {
        /// <summary>
        /// Holds beta at offsets 6, 11 (Beta), 22 (inside betamax) and 30, so match case and whole
        /// word each drop one hit.
        /// </summary>
        private const string Lines = "alpha beta\nBeta gamma betamax\nbeta";

        /// <summary>
        /// Puts the shared lines and the caret into the form's private editor and returns a driver
        /// for the form's panel.
        /// </summary>
        private static PanelDriver OpenWithLines(SyntaxEditorForm form, int caretOffset, out SyntaxEditor editor)
        {
            Ui.Show(form);
            editor = Ui.Field<SyntaxEditor>(form, "syntaxEditor1");
            editor.Text = Lines;
            editor.Caret.Offset = caretOffset;
            return new PanelDriver(form);
        }

        [Fact]
        public void TypedWordIsFoundFromTheTopAndNextStepsThroughTheHits()
        {
            using (SyntaxEditorForm form = new SyntaxEditorForm())
            {
                SyntaxEditor editor;
                // Typing the lines leaves the caret at their end.
                PanelDriver panel = OpenWithLines(form, Lines.Length, out editor);
                // These are the offsets of every case-insensitive beta in text order, and the
                // first one is selected even though the caret sits at the end.
                int[] hits = { 6, 11, 22, 30 };

                panel.Type("beta");
                Assert.Equal("Found 4 times", panel.Label);
                Assert.Equal(hits[0], editor.SelectionStart);
                Assert.Equal(4, editor.SelectionLength);
                // Across four Next clicks, step % 4 gives 1, 2, 3 and then 0, so the fourth click
                // wraps from 30 back to 6, labelled 1 of 4.
                for (int step = 1; step <= hits.Length; step++)
                {
                    panel.Next();
                    int shown = step % hits.Length;
                    Assert.Equal((shown + 1) + " of 4", panel.Label);
                    Assert.Equal(hits[shown], editor.SelectionStart);
                }

                // Whole word drops betamax to leave 3, then match case also drops Beta to leave 2,
                // and each toggle reruns the search without typing.
                panel.ToggleMatchWholeWord();
                Assert.Equal("Found 3 times", panel.Label);
                panel.ToggleMatchCase();
                Assert.Equal("Found 2 times", panel.Label);
                panel.Type("delta");
                Assert.Equal("Phrase not found", panel.Label);
                // With no hits, Next and Previous select nothing.
                panel.Panel.FindTextPresenter.ShowNext();
                panel.Panel.FindTextPresenter.ShowPrevious();
                Assert.Equal(0, editor.SelectionLength);
            }
        }

        [Fact]
        public void SearchInAnEmptiedEditorDropsTheLastHits()
        {
            using (SyntaxEditorForm form = new SyntaxEditorForm())
            {
                SyntaxEditor editor;
                PanelDriver panel = OpenWithLines(form, 0, out editor);
                panel.Type("beta");
                Assert.True(panel.NextEnabled);

                editor.Text = "";
                // UpdateFindResults recounts against the now empty text, so the earlier beta hits
                // must be gone and Next disabled.
                panel.Panel.UpdateFindResults();
                Assert.Equal(0, panel.Panel.FindTextPresenter.FindResultsCount);
                Assert.Equal("Phrase not found", panel.Label);
                Assert.False(panel.NextEnabled);
            }
        }

        private class DerivedRenderer : ToolStripProfessionalRenderer
        {
        }

        [Fact]
        public void ToolStripPanelOfTestFormFindsInItsEditor()
        {
            PanelDriver panel;
            using (TestFormForm form = Ui.Show(new TestFormForm()))
            {
                ToolStripFindTextPanel host = Ui.Field<ToolStripFindTextPanel>(form, "toolStripFindTextPanel2");
                SyntaxEditor editor = Ui.Field<SyntaxEditor>(form, "syntaxEditor2");
                // The tool strip host wraps the panel's user control, so the driver is built on
                // its Control instead of a form field.
                panel = new PanelDriver((FindTextPanelUserControl)host.Control);

                panel.Type("45");
                Assert.Equal("Found 1 time", panel.Label);
                Assert.Equal(3, editor.SelectionStart);
                Assert.Equal(2, editor.SelectionLength);
                panel.Type("0");
                Assert.Equal("Phrase not found", panel.Label);
                // Placement Main means the info label stays on the strip instead of moving to the
                // overflow.
                Assert.Equal(ToolStripItemPlacement.Main, Ui.Field<ToolStripLabel>(panel.Panel, "toolStripLabelInfo").Placement);
            }

            // A disposed panel no longer follows a change of renderer. Mono's tool strip host leaves
            // a control whose window is gone undisposed, so it is disposed here.
            panel.Panel.Dispose();
            // Swapping in a derived renderer and back fires two renderer changes, and the check is
            // that the disposed panel's fore colour has not become black.
            ToolStripRenderer renderer = ToolStripManager.Renderer;
            ToolStripManager.Renderer = new DerivedRenderer();
            ToolStripManager.Renderer = renderer;
            Assert.NotEqual(Color.Black, panel.Panel.ForeColor);
        }
    }
}
