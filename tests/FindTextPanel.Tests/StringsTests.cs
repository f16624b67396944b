/*
 * Checks Strings.Instance against its string table. It looks up one key, checks that a missing key
 * reads "<null>", and checks the Set...Strings methods that replace the captions of forms, user
 * controls, tool strips, menus and context menus.
 */
using System.Windows.Forms;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Xunit;

namespace FindTextPanel.Tests
{
    /// <summary>
    /// The keys that Strings builds are owner + "." + name (or text), so the owners here carry the
    /// name that the string table uses.
    /// </summary>
    public class StringsTests
    {
        [Fact]
        public void GetStringReadsTheTableAndMarksMissingKeys()
        {
            // The key keeps the table's spelling "Pharse". The value keeps "{0}" for the count.
            Assert.Equal("Found {0} times", Strings.Instance.GetString("FindPanelUserControl.PharseFoundXTimes"));
            Assert.Equal("<null>", Strings.Instance.GetString("FindPanelUserControl.NoSuchKey"));
        }

        [Fact]
        public void FormUserControlAndToolStripCaptionsComeFromTheTable()
        {
            using (Form form = new Form())
            {
                // The form's Name is the owner for its children's keys. Its own Text is a whole
                // key and is replaced by that key's value.
                form.Name = "FindPanelUserControl";
                form.Text = "FindPanelUserControl.PharseNotFound";
                Button button = new Button();
                // With no text of its own, the button's key is the owner plus its name:
                // "FindPanelUserControl.toolStripMenuItemMatchCase".
                button.Name = "toolStripMenuItemMatchCase";
                ToolStrip strip = new ToolStrip();
                ToolStripButton stripButton = new ToolStripButton("Next");
                stripButton.Name = "toolStripMenuItemMatchWholeWord";
                ToolStripButton taggedButton = new ToolStripButton("Next");
                taggedButton.Tag = "FindPanelUserControl.ClearSearchToolTip";
                strip.Items.AddRange(new ToolStripItem[] { stripButton, taggedButton });
                form.Controls.Add(button);
                form.Controls.Add(strip);

                Strings.Instance.SetFormStrings(form);
                Assert.Equal("Phrase not found", form.Text);
                Assert.Equal("Match case", button.Text);
                Assert.Equal("Match whole word", stripButton.Text);

                // The button's text is emptied and the button is moved into a user control of the
                // same name, so the next assert shows that the user control call set it.
                button.Text = "";
                UserControl userControl = new UserControl();
                userControl.Name = "FindPanelUserControl";
                userControl.Controls.Add(button);
                Strings.Instance.SetUserControlStrings(userControl);
                Assert.Equal("Match case", button.Text);

                // A tagged tool strip item takes only its tooltip from the table.
                stripButton.Text = "Next";
                taggedButton.Text = "Next";
                // Both items start from "Next" again, so the asserts show what this call alone
                // sets.
                Strings.Instance.SetToolStripStrings(strip);
                Assert.Equal("Match whole word", stripButton.Text);
                Assert.Equal("Next", taggedButton.Text);
                // The tagged item's Tag is a whole key, and it gives the tooltip.
                Assert.Equal("Clear search", taggedButton.ToolTipText);
            }
        }

        [Fact]
        public void MenuCaptionsComeFromTheTable()
        {
            // Menu item texts are whole keys. The child sits under parent, so the asserts show
            // that sub-items are set too.
            MenuItem child = new MenuItem("FindPanelUserControl.toolStripMenuItemMatchCase");
            MenuItem parent = new MenuItem("FindPanelUserControl.toolStripMenuItemMatchWholeWord", new[] { child });
            // The shortcut is set first so that the assert below shows this call taking it off.
            parent.Shortcut = Shortcut.CtrlF;
            Strings.Instance.SetMenuStrings(new MainMenu(new[] { parent }));
            Assert.Equal("Match case", child.Text);
            Assert.Equal("Match whole word", parent.Text);
            // The table holds no shortcut for the item, so its shortcut is taken off.
            Assert.Equal(Shortcut.None, parent.Shortcut);

            // The item holds only the name. The owner is passed to the call, giving the key
            // "FindPanelUserControl.PharseNotFound".
            ToolStripMenuItem item = new ToolStripMenuItem("PharseNotFound");
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(item);
            Strings.Instance.SetContextMenuStripStrings(menu, "FindPanelUserControl");
            Assert.Equal("Phrase not found", item.Text);
        }
    }
}
