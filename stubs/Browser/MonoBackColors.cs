// Part of the stand-in for AxSHDocVw.AxWebBrowser and mshtml's text ranges (stubs/): Mono's
// RichTextBox keeps SelectionBackColor but never draws it, so under Mono back colours are put on
// the text through Mono's own text document, whose painter fills them.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace mshtml
{
    /// <summary>
    /// Back colours of the text shown by one browser, under Mono. They are recorded here and put
    /// back whenever Mono may have lost them: Mono merges a coloured piece of a wrapped line into
    /// its neighbours when it lays the line out again (after a fore colour change or a resize).
    /// Mono also paints a back colour over its selection, so the selected text is shown without
    /// one. Only text whose shown colour changed is formatted again, as each format leaves Mono
    /// more pieces to draw.
    /// </summary>
    internal sealed class MonoBackColors
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private const int FormatSpecifiedBackColor = 2;

        /// <summary>
        /// Marks text whose colour in Mono's document is not known; never a shown colour, which is
        /// Empty or a named colour.
        /// </summary>
        private static readonly Color Unknown = Color.FromArgb(0, 1, 2, 3);

        private readonly RichTextBox view;
        private Color[] colors = new Color[0];
        private Color[] painted = new Color[0];
        private int selectionStart;
        private int selectionEnd;
        private bool updatePosted;

        public MonoBackColors(RichTextBox view)
        {
            this.view = view;
            view.SelectionChanged += new EventHandler(view_Changed);
            view.SizeChanged += new EventHandler(view_SizeChanged);
        }

        /// <summary>
        /// True when running under Mono, where SelectionBackColor shows nothing.
        /// </summary>
        public static bool AreNeeded
        {
            get
            {
                return Type.GetType("Mono.Runtime") != null;
            }
        }

        /// <summary>
        /// Forgets all colours and takes text of the given length; called around showing new text.
        /// </summary>
        public void Reset(int length)
        {
            colors = new Color[length];
            painted = new Color[length];
            selectionStart = 0;
            selectionEnd = 0;
        }

        /// <summary>
        /// Gives [start, end) of the text the back colour; Color.Empty takes it off.
        /// </summary>
        public void Set(int start, int end, Color color)
        {
            for (int i = Math.Max(start, 0); i < Math.Min(end, colors.Length); i++)
            {
                colors[i] = color;
            }
            Paint(start, end);
        }

        /// <summary>
        /// Puts the recorded colours back where the shown ones differ, leaving the current
        /// selection without any.
        /// </summary>
        public void Update()
        {
            updatePosted = false;
            selectionStart = view.SelectionStart;
            selectionEnd = view.SelectionStart + view.SelectionLength;
            Paint(0, colors.Length);
        }

        /// <summary>
        /// Runs Update once the current work is done. Mono raises SelectionChanged in the middle of
        /// Select (new start, old length), and lays text out again after colouring or resizing.
        /// </summary>
        public void PostUpdate()
        {
            if (!updatePosted && view.IsHandleCreated)
            {
                updatePosted = true;
                view.BeginInvoke(new MethodInvoker(Update));
            }
        }

        /// <summary>
        /// Called after Mono has laid the text out again (it may have moved colours), so the
        /// next Update formats all of it.
        /// </summary>
        public void LaidOut()
        {
            for (int i = 0; i < painted.Length; i++)
            {
                painted[i] = Unknown;
            }
            PostUpdate();
        }

        private void view_Changed(object sender, EventArgs e)
        {
            PostUpdate();
        }

        private void view_SizeChanged(object sender, EventArgs e)
        {
            LaidOut();
        }

        /// <summary>
        /// Formats the parts of [start, end) whose shown colour differs from the one in Mono's
        /// document, one run of equal colour at a time.
        /// </summary>
        private void Paint(int start, int end)
        {
            end = Math.Min(end, colors.Length);
            int i = Math.Max(start, 0);
            bool changed = false;
            while (i < end)
            {
                Color color = ShownColor(i);
                if (painted[i] == color)
                {
                    i++;
                    continue;
                }
                int runEnd = i + 1;
                while (runEnd < end && painted[runEnd] != ShownColor(runEnd) && ShownColor(runEnd) == color)
                {
                    runEnd++;
                }
                if (!Format(i, runEnd, color))
                {
                    return;
                }
                for (int j = i; j < runEnd; j++)
                {
                    painted[j] = color;
                }
                changed = true;
                i = runEnd;
            }
            if (changed)
            {
                view.Invalidate();
            }
        }

        private Color ShownColor(int index)
        {
            return index >= selectionStart && index < selectionEnd ? Color.Empty : colors[index];
        }

        /// <summary>
        /// Sets the back colour of [start, end) in Mono's text document, the way Mono's
        /// SelectionColor sets a fore colour. False if Mono's internals are not as expected.
        /// </summary>
        private bool Format(int start, int end, Color color)
        {
            try
            {
                FieldInfo documentField = typeof(TextBoxBase).GetField("document", Members);
                object document = documentField == null ? null : documentField.GetValue(view);
                if (document == null)
                {
                    return false;
                }
                MethodInfo toLine = document.GetType().GetMethod("CharIndexToLineTag", Members);
                if (toLine == null)
                {
                    return false;
                }
                object[] from = new object[] { start, null, null, 0 };
                object[] to = new object[] { end, null, null, 0 };
                toLine.Invoke(document, from);
                toLine.Invoke(document, to);

                foreach (MethodInfo method in document.GetType().GetMethods(Members))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name == "FormatText" && parameters.Length == 8
                        && parameters[6].ParameterType == typeof(Color))
                    {
                        method.Invoke(document, new object[]
                        {
                            from[1], (int)from[3] + 1, to[1], (int)to[3] + 1, null, Color.Empty, color,
                            Enum.ToObject(parameters[7].ParameterType, FormatSpecifiedBackColor)
                        });
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
