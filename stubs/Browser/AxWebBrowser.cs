// Stand-in for AxSHDocVw.AxWebBrowser, Internet Explorer's ActiveX browser control (stubs/): it
// loads a local HTML file, shows the page's text (tags removed) in a read-only RichTextBox, and
// hands out an mshtml.HTMLDocument over that text. No COM, scripting, events or history.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public class AxWebBrowser : Control
    {
        private readonly RichTextBox view;
        private readonly mshtml.MonoBackColors monoBackColors;
        private mshtml.HTMLDocument document;

        public AxWebBrowser()
        {
            view = new RichTextBox();
            view.Dock = DockStyle.Fill;
            view.ReadOnly = true;
            view.HideSelection = false;
            view.BackColor = SystemColors.Window;
            view.ForeColor = SystemColors.WindowText;
            Controls.Add(view);
            if (mshtml.MonoBackColors.AreNeeded)
            {
                monoBackColors = new mshtml.MonoBackColors(view);
            }
        }

        /// <summary>
        /// The document of the page loaded by the last Navigate, or null before any Navigate.
        /// </summary>
        public object Document
        {
            get
            {
                return document;
            }
        }

        /// <summary>
        /// The box that shows the page's text; text ranges colour, select and scroll in it.
        /// </summary>
        internal RichTextBox View
        {
            get
            {
                return view;
            }
        }

        /// <summary>
        /// The back colours of the shown text under Mono, where SelectionBackColor does not draw;
        /// null elsewhere.
        /// </summary>
        internal mshtml.MonoBackColors MonoBackColors
        {
            get
            {
                return monoBackColors;
            }
        }

        /// <summary>
        /// Loads a local HTML file, given as a path or a file:// URL, at once: the page's body text
        /// is shown and Document is a new document over it.
        /// </summary>
        public void Navigate(string url)
        {
            view.Text = PageText(File.ReadAllText(new Uri(url).LocalPath));
            if (monoBackColors != null)
            {
                monoBackColors.Reset(view.TextLength);
            }
            // The text is read back so that offsets match the box's own character positions.
            document = new mshtml.HTMLDocument(this, view.Text);
        }

        /// <summary>
        /// The body of the HTML with comments, scripts, styles and tags removed and entities
        /// decoded. Ends of paragraphs, headings, divs and list items and br tags become line
        /// breaks; other runs of white space become one space.
        /// </summary>
        private static string PageText(string html)
        {
            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            Match body = Regex.Match(html, @"<body[^>]*>(.*?)(</body>|$)", options);
            string text = body.Success ? body.Groups[1].Value : html;

            text = Regex.Replace(text, @"<!--.*?-->|<(script|style)\b.*?</\1\s*>", "", options);
            text = Regex.Replace(text, @"\s+", " ");
            text = Regex.Replace(text, @"</(p|h[1-6])\s*>", "\n\n", options);
            text = Regex.Replace(text, @"<br\b[^>]*>|</(div|li)\s*>", "\n", options);
            text = Regex.Replace(text, @"<[^>]*>", "");
            text = WebUtility.HtmlDecode(text);
            text = Regex.Replace(text, @" *\n *", "\n");
            text = Regex.Replace(text, @"\n{3,}", "\n\n");
            return text.Trim();
        }
    }
}
