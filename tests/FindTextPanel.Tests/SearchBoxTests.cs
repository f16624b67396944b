/*
 * Checks the search box parts of the find panel. The prompt label and the clear button swap as
 * text comes and goes, and focus selects the text. It also covers the panel's UpdateFindResults
 * and Clear, and the four events PromptTextBoxWithEnter raises. Inner controls are reached by
 * their field names.
 */
using System.Reflection;
using System.Windows.Forms;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls;
using Ralvelia.ElnoLin.Gui.UserControls;
using Xunit;

namespace FindTextPanel.Tests
{
    public class SearchBoxTests
    {
        [Fact]
        public void PromptShowsWhileEmptyAndClearButtonEmptiesTheBox()
        {
            using (RichTextBoxForm form = Ui.Show(new RichTextBoxForm()))
            {
                PanelDriver panel = new PanelDriver(form);
                PromptedTextBox textBox = Ui.Field<PromptedTextBox>(panel.Box.ThemedPromptTextBoxWithClearButton, "promptedTextBox1");
                // The prompt is the text box's first child control, a Label.
                Label prompt = (Label)textBox.Controls[0];
                CloseImageButtonEx clearButton = Ui.Field<CloseImageButtonEx>(panel.Box.ThemedPromptTextBoxWithClearButton, "closeImageButton1");
                Assert.Equal("Enter search phrase", prompt.Text);
                Assert.True(prompt.Visible);
                Assert.False(clearButton.Visible);

                panel.Type("mill");
                Assert.False(prompt.Visible);
                Assert.True(clearButton.Visible);

                // The clear button's inner button empties the box and also resets the search: the
                // label is blank, results are zero, and the prompt shows again.
                Ui.Field<Button>(clearButton, "buttonClose").PerformClick();
                Assert.Equal("", panel.Box.TextBoxText);
                Assert.Equal("", panel.Label);
                Assert.Equal(0, panel.Panel.FindTextPresenter.FindResultsCount);
                Assert.False(clearButton.Visible);
                Assert.True(prompt.Visible);

                // Focus selects the whole text.
                panel.Type("mill");
                // The selection is taken off first, so the assert shows that the focus change
                // itself selected "mill".
                textBox.Select(0, 0);
                form.ActiveControl = textBox;
                Assert.Equal("mill", textBox.SelectedText);
            }
        }

        [Fact]
        public void CallerCanSearchAgainAndClear()
        {
            using (RichTextBoxForm form = Ui.Show(new RichTextBoxForm()))
            {
                PanelDriver panel = new PanelDriver(form);
                panel.Type("mill");
                // The appended text adds one more "mill", so searching again with
                // UpdateFindResults counts 6 + 1 = 7.
                Ui.Field<RichTextBox>(form, "richTextBox1").AppendText(" One more mill.");
                panel.Panel.UpdateFindResults();
                Assert.Equal("Found 7 times", panel.Label);

                panel.Panel.Clear();
                // The blank label is awaited rather than read at once; only then are the box and
                // the count checked.
                Ui.PumpUntil(() => panel.Label == "");
                Assert.Equal("", panel.Box.TextBoxText);
                Assert.Equal(0, panel.Panel.FindTextPresenter.FindResultsCount);
            }
        }

        [Fact]
        public void PromptTextBoxWithEnterRaisesItsEvents()
        {
            using (Form form = new Form())
            {
                PromptTextBoxWithEnter box = new PromptTextBoxWithEnter();
                form.Controls.Add(box);
                Ui.Show(form);
                // One counter per event.
                int typing = 0, afterPause = 0, enter = 0, cleared = 0;
                box.TypingText += delegate { typing++; };
                box.TextChangedAfterTypingInterval += delegate { afterPause++; };
                box.EnterPressed += delegate { enter++; };
                box.TextCleared += delegate { cleared++; };

                // Each text set raises TypingText at once. TextChangedAfterTypingInterval has not
                // come yet; it is awaited below, once for both sets, and after it the clear button
                // shows.
                box.TextBoxText = "a";
                box.TextBoxText = "ab";
                Assert.Equal(2, typing);
                Assert.Equal(0, afterPause);
                Ui.PumpUntil(() => afterPause == 1);
                Assert.True(box.CloseImageButtonVisible);

                TextBox textBox = Ui.Field<TextBox>(box, "promptedTextBox1");
                // OnKeyPress is protected on Control, so it is called by reflection on the inner
                // text box with '\r', an Enter key press.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(textBox, new object[] { new KeyPressEventArgs('\r') });
                Assert.Equal(1, enter);

                // Clear raises TextCleared once and empties the text.
                box.Clear();
                Assert.Equal(1, cleared);
                Assert.Equal("", box.TextBoxText);
            }
        }
    }
}
