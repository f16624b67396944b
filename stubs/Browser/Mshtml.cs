// Stand-in for mshtml, Internet Explorer's document interfaces (stubs/): a document over the text
// that AxSHDocVw.AxWebBrowser shows, its body, and text ranges that find, bookmark, colour, scroll
// to and select spans of that text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mshtml
{
    /// <summary>
    /// The page loaded by one Navigate of an AxWebBrowser.
    /// </summary>
    public class HTMLDocument
    {
        private readonly HTMLBody bodyElement;

        internal HTMLDocument(AxSHDocVw.AxWebBrowser browser, string text)
        {
            Browser = browser;
            Text = text;
            bodyElement = new HTMLBody(this);
        }

        public HTMLBody body
        {
            get
            {
                return bodyElement;
            }
        }

        internal AxSHDocVw.AxWebBrowser Browser { get; private set; }

        /// <summary>
        /// The page's text, exactly as the browser shows it.
        /// </summary>
        internal string Text { get; private set; }

    }

    public class HTMLBody
    {
        private readonly HTMLDocument document;

        internal HTMLBody(HTMLDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// A new range over the whole page text.
        /// </summary>
        public IHTMLTxtRange createTextRange()
        {
            return new HTMLTxtRange(document, 0, document.Text.Length);
        }
    }

    /// <summary>
    /// A span [start, end) of the page text.
    /// </summary>
    public interface IHTMLTxtRange
    {
        /// <summary>
        /// Searches from the range's start to the end of the page. On a hit the range moves onto
        /// it and true is returned; otherwise the range stays. Flags: 2 whole word, 4 match case.
        /// count is taken as forward.
        /// </summary>
        bool findText(string String, int count, int Flags);

        /// <summary>
        /// An opaque string recording the range's start and end, for moveToBookmark.
        /// </summary>
        string getBookmark();

        /// <summary>
        /// Moves the range back to a bookmark from getBookmark.
        /// </summary>
        bool moveToBookmark(string Bookmark);

        /// <summary>
        /// "BackColor" or "ForeColor" with a colour name colours the range's text; an empty name
        /// puts back the browser's normal colour. The shown selection is kept.
        /// </summary>
        bool execCommand(string cmdID, bool showUI, object value);

        /// <summary>
        /// Makes the range empty at its start (true) or its end (false).
        /// </summary>
        void collapse(bool Start);

        /// <summary>
        /// Scrolls the shown text so that the range's start (true) or end (false) is in view.
        /// </summary>
        void scrollIntoView(bool fStart);

        /// <summary>
        /// Selects the range in the shown text.
        /// </summary>
        void select();
    }

    internal sealed class HTMLTxtRange : IHTMLTxtRange
    {
        private const int WholeWordFlag = 2;
        private const int MatchCaseFlag = 4;

        private readonly HTMLDocument document;
        private int start;
        private int end;

        internal HTMLTxtRange(HTMLDocument document, int start, int end)
        {
            this.document = document;
            this.start = start;
            this.end = end;
        }

        public bool findText(string String, int count, int Flags)
        {
            string text = document.Text;
            int hit = Stubs.TextSearch.Find(text, String, start, text.Length,
                (Flags & MatchCaseFlag) != 0, (Flags & WholeWordFlag) != 0);
            if (hit < 0)
            {
                return false;
            }
            start = hit;
            end = hit + String.Length;
            return true;
        }

        public string getBookmark()
        {
            return start + ":" + end;
        }

        public bool moveToBookmark(string Bookmark)
        {
            string[] parts = Bookmark.Split(':');
            start = int.Parse(parts[0]);
            end = int.Parse(parts[1]);
            return true;
        }

        public bool execCommand(string cmdID, bool showUI, object value)
        {
            bool back = cmdID == "BackColor";
            RichTextBox view = document.Browser.View;
            string name = (string)value;
            Color color = name.Length == 0 ? (back ? view.BackColor : view.ForeColor) : Color.FromName(name);
            if (back && document.Browser.MonoBackColors != null)
            {
                document.Browser.MonoBackColors.Set(start, end, name.Length == 0 ? Color.Empty : color);
                return true;
            }

            int selectionStart = view.SelectionStart;
            int selectionLength = view.SelectionLength;
            view.Select(start, end - start);
            if (back)
            {
                view.SelectionBackColor = color;
            }
            else
            {
                view.SelectionColor = color;
            }
            view.Select(selectionStart, selectionLength);
            if (document.Browser.MonoBackColors != null)
            {
                document.Browser.MonoBackColors.LaidOut();
            }
            return true;
        }

        public void collapse(bool Start)
        {
            if (Start)
            {
                end = start;
            }
            else
            {
                start = end;
            }
        }

        public void scrollIntoView(bool fStart)
        {
            RichTextBox view = document.Browser.View;
            view.Select(fStart ? start : end, 0);
            view.ScrollToCaret();
        }

        public void select()
        {
            document.Browser.View.Select(start, end - start);
            if (document.Browser.MonoBackColors != null)
            {
                document.Browser.MonoBackColors.Update();
            }
        }
    }
}
