/*
 * Drives the find panel on the browser form by typing phrases, pressing Next and toggling the two
 * options, and checks the hit count label and the page's selection. The page is the first child
 * control of the form's axWebBrowser1 field, read as a RichTextBox, so the expected offsets come
 * from its own Text.
 */
using System.Windows.Forms;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Xunit;

namespace FindTextPanel.Tests
{
    public class BrowserFindTests
    {
        [Fact]
        public void WordOnTheSamplePageIsFoundAndNextStepsThroughTheHits()
        {
            using (AXBrowserForm form = Ui.Show(new AXBrowserForm()))
            {
                PanelDriver panel = new PanelDriver(form);
                RichTextBox page = (RichTextBox)Ui.Field<Control>(form, "axWebBrowser1").Controls[0];

                panel.Type("cat");
                Assert.Equal("Found 5 times", panel.Label);
                // These offsets come from case-sensitive IndexOf, while the panel's count of 5
                // ignores case. The asserts below therefore rely on the page's first two hits
                // being written in lower case.
                int first = page.Text.IndexOf("cat");
                int second = page.Text.IndexOf("cat", first + 3);
                panel.Next();
                Assert.Equal("2 of 5", panel.Label);
                Assert.Equal(second, page.SelectionStart);
                // From hit 2 of 5, four more steps pass hits 3, 4 and 5 and then wrap round to hit
                // 1.
                for (int step = 0; step < 4; step++)
                    panel.Next();
                Assert.Equal("1 of 5", panel.Label);
                Assert.Equal(first, page.SelectionStart);

                // Each toggle searches again at once. Whole word takes the count from 5 to 4,
                // adding match case takes it to 2, and turning both off gives 5 again.
                panel.ToggleMatchWholeWord();
                Assert.Equal("Found 4 times", panel.Label);
                panel.ToggleMatchCase();
                Assert.Equal("Found 2 times", panel.Label);
                panel.ToggleMatchWholeWord();
                panel.ToggleMatchCase();
                Assert.Equal("Found 5 times", panel.Label);

                panel.Type("garden");
                Assert.Equal("Found 4 times", panel.Label);
                panel.Type("volcano");
                Assert.Equal("Phrase not found", panel.Label);
                // With no hits, Next and Previous leave the view and the label as they are.
                panel.Panel.FindTextPresenter.ShowNext();
                panel.Panel.FindTextPresenter.ShowPrevious();
                // The selection is still the first "cat", 3 long. Neither the garden and volcano
                // searches nor Next and Previous with no hits moved it.
                Assert.Equal(first, page.SelectionStart);
                Assert.Equal(3, page.SelectionLength);
                Assert.Equal("Phrase not found", panel.Label);
            }
        }
    }
}
