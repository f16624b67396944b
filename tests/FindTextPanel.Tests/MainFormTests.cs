/*
 * Clicks each of the main form's three buttons and checks which form each one opens. A dialog's
 * modal loop would hold up the test, so an Application.Idle handler records the type name of the
 * open dialog and closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Xunit;

namespace FindTextPanel.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void EachButtonOpensItsFindForm()
        {
            using (MainFormTestingForFindTextPanel main = Ui.Show(new MainFormTestingForFindTextPanel()))
            {
                Assert.Equal("MainForm", main.Text);
                List<string> opened = new List<string>();
                // Closes the dialog that a button opened, once its modal loop runs.
                EventHandler closeDialog = delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        // Skipping main and any hidden form leaves the dialog just opened. The
                        // break closes only one form per idle.
                        if (form != main && form.Visible)
                        {
                            opened.Add(form.GetType().Name);
                            form.Close();
                            break;
                        }
                    }
                };
                // The handler is attached only while the buttons are clicked. The finally takes it
                // off even when an assert fails.
                Application.Idle += closeDialog;
                try
                {
                    foreach (string caption in new[] { "AXBrowser", "RichTextBox", "SyntaxEditor" })
                    {
                        // Button names are "button" plus the caption, for example
                        // "buttonAXBrowser".
                        Button button = (Button)main.Controls["button" + caption];
                        Assert.Equal(caption, button.Text);
                        button.PerformClick();
                    }
                }
                finally
                {
                    Application.Idle -= closeDialog;
                }
                // One name per button, in the order the buttons were clicked.
                Assert.Equal(new[] { "AXBrowserForm", "RichTextBoxForm", "SyntaxEditorForm" }, opened);
            }
        }
    }
}
