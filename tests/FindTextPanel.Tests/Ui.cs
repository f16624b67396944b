using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls;
using Xunit;

// The forms share one display and one message loop per thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FindTextPanel.Tests
{
    /// <summary>
    /// Reaches the controls that the program's forms keep in private fields, and runs the message
    /// loop until something has happened.
    /// </summary>
    internal static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "timed out waiting for the UI");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }
    }

    /// <summary>
    /// Drives a FindTextPanelUserControl as a user does: typing into the search box, Next and the
    /// option menu items.
    /// </summary>
    internal class PanelDriver
    {
        public readonly FindTextPanelUserControl Panel;

        public PanelDriver(FindTextPanelUserControl panel)
        {
            Panel = panel;
        }

        /// <summary>
        /// The panel of one of the program's find forms.
        /// </summary>
        public PanelDriver(Form form)
            : this(Ui.Field<FindTextPanelUserControl>(form, "findTextPanelUserControl1"))
        {
        }

        public ToolStripPromptTextBoxWithClearButton Box
        {
            get { return Ui.Field<ToolStripPromptTextBoxWithClearButton>(Panel, "toolStripPromptTextBoxWithClearButtonFindText"); }
        }

        public string Label
        {
            get { return Ui.Field<ToolStripLabel>(Panel, "toolStripLabelInfo").Text; }
        }

        public bool NextEnabled
        {
            get { return Ui.Field<ToolStripButton>(Panel, "toolStripButtonGoNext").Enabled; }
        }

        /// <summary>
        /// Types the text into the search box and waits for the pause after typing.
        /// </summary>
        public void Type(string text)
        {
            bool searched = false;
            EventHandler handler = delegate { searched = true; };
            Box.TextChangedAfterTypingInterval += handler;
            Box.TextBoxText = text;
            Ui.PumpUntil(() => searched);
            Box.TextChangedAfterTypingInterval -= handler;
        }

        public void Next()
        {
            Ui.Field<ToolStripButton>(Panel, "toolStripButtonGoNext").PerformClick();
        }

        public void ToggleMatchCase()
        {
            Ui.Field<ToolStripMenuItem>(Panel, "toolStripMenuItemMatchCase").PerformClick();
        }

        public void ToggleMatchWholeWord()
        {
            Ui.Field<ToolStripMenuItem>(Panel, "toolStripMenuItemMatchWholeWord").PerformClick();
        }
    }
}
