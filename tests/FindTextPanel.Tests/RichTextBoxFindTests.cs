/*
 * Checks the find panel on the rich text box form. It covers the hit count label, the search box
 * colour when the phrase is found, missing or blank, and stepping with Next and Previous. It also
 * checks that the search runs again when match case or whole word changes, either through the
 * panel's toggles or through option models handed to the presenter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralvelia.ElnoLin.Binding.Models;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Xunit;

namespace FindTextPanel.Tests
{
    public class RichTextBoxFindTests
    {
        /// <summary>
        /// Offsets of each case-sensitive hit of phrase. Each search goes on after the end of the
        /// last hit, so hits do not overlap: "aaaa" with "aa" gives 0 and 2. With neither option
        /// set, the panel is expected to find the same list.
        /// </summary>
        private static List<int> HitsOf(string text, string phrase)
        {
            List<int> hits = new List<int>();
            for (int hit = text.IndexOf(phrase); hit >= 0; hit = text.IndexOf(phrase, hit + phrase.Length))
                hits.Add(hit);
            return hits;
        }

        [Fact]
        public void TypedWordIsFoundAndNextStepsThroughTheHits()
        {
            using (RichTextBoxForm form = Ui.Show(new RichTextBoxForm()))
            {
                PanelDriver panel = new PanelDriver(form);
                RichTextBox box = Ui.Field<RichTextBox>(form, "richTextBox1");
                List<int> hits = HitsOf(box.Text, "mill");

                panel.Type("mill");
                Assert.Equal("Found " + hits.Count + " times", panel.Label);
                Assert.Equal(Color.LightGreen, panel.Box.TextBackColor);
                // Typing shows hit index 0, so step k shows index k % Count and the last step
                // wraps back to index 0. With 6 hits the labels run "2 of 6" up to "6 of 6", then
                // "1 of 6".
                for (int step = 1; step <= hits.Count; step++)
                {
                    panel.Next();
                    int shown = step % hits.Count;
                    Assert.Equal((shown + 1) + " of " + hits.Count, panel.Label);
                    Assert.Equal(hits[shown], box.SelectionStart);
                    Assert.Equal(4, box.SelectionLength);
                }

                // From hit 1, Previous wraps round to the last hit.
                panel.Panel.FindTextPresenter.ShowPrevious();
                Assert.Equal(hits.Count + " of " + hits.Count, panel.Label);
                Assert.Equal(hits[hits.Count - 1], box.SelectionStart);
            }
        }

        [Fact]
        public void TickingAnOptionSearchesAgainAtOnce()
        {
            using (RichTextBoxForm form = Ui.Show(new RichTextBoxForm()))
            {
                PanelDriver panel = new PanelDriver(form);

                panel.Type("river");
                Assert.Equal("Found 2 times", panel.Label);
                panel.ToggleMatchCase();
                // "river" is found 2 times ignoring case and once with case. One hit gives the
                // singular "Found 1 time".
                Assert.Equal("Found 1 time", panel.Label);
                panel.ToggleMatchCase();
                Assert.Equal("Found 2 times", panel.Label);

                panel.Type("mill");
                panel.ToggleMatchWholeWord();
                // Whole word keeps 2 of the 6 "mill" hits.
                Assert.Equal("Found 2 times", panel.Label);
                panel.ToggleMatchWholeWord();
                Assert.Equal("Found 6 times", panel.Label);

                // Option models that a caller hands in are listened to as well.
                IFindTextPresenter presenter = panel.Panel.FindTextPresenter;
                // The phrase is still "mill", so setting the new model's Value to true gives the
                // same 2 hits as the toggle did.
                presenter.MatchWholeWordValueModel = new ValueHolder(false);
                presenter.MatchWholeWordValueModel.Value = true;
                Assert.Equal("Found 2 times", panel.Label);
                // The whole-word model is still true here, so the 1 hit below is under both
                // options.
                panel.Type("river");
                presenter.MatchCaseValueModel = new ValueHolder(false);
                presenter.MatchCaseValueModel.Value = true;
                Assert.Equal("Found 1 time", panel.Label);
            }
        }

        [Fact]
        public void MissingWordAndBlankPhraseResetTheNextButton()
        {
            using (RichTextBoxForm form = Ui.Show(new RichTextBoxForm()))
            {
                PanelDriver panel = new PanelDriver(form);

                panel.Type("mill");
                // Next is enabled after a search with hits. A missing phrase turns the box Salmon
                // and disables Next again.
                Assert.True(panel.NextEnabled);
                panel.Type("volcano");
                Assert.Equal("Phrase not found", panel.Label);
                Assert.Equal(Color.Salmon, panel.Box.TextBackColor);
                Assert.False(panel.NextEnabled);

                panel.Type("mill");
                // A phrase of spaces counts as blank, even right after a search with hits: no
                // label, a White box, zero results and Next off.
                panel.Type("   ");
                Assert.Equal("", panel.Label);
                Assert.Equal(Color.White, panel.Box.TextBackColor);
                Assert.Equal(0, panel.Panel.FindTextPresenter.FindResultsCount);
                Assert.False(panel.NextEnabled);
            }
        }
    }
}
