using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    /// <summary>
    /// Find presenter for a RichTextBox. It highlights hits with a back colour and keeps the start
    /// offset of each hit as its bookmark.
    /// </summary>
    class FindTextPresenterRichTextBox : AbstractFindTextPresenter
    {
        private RichTextBox richTextBox = null;

        public override object Source
        {
            get
            {
                return richTextBox;
            }
            // A value that is not a RichTextBox is ignored and the earlier box stays.
            set
            {
                RichTextBox boxToSet = value as RichTextBox;
                if (boxToSet != null)
                {
                    richTextBox = boxToSet;
                }
            }
        }

        /// <summary>
        /// Clear runs before lastString is replaced, because it un-highlights the previous hits.
        /// FindCompleted is raised on every path.
        /// </summary>
        public override void FindText(string findText)
        {
            Clear();
            lastString = findText;
            if (richTextBox == null || lastString == string.Empty)
            {
                FireFindCompleted();
                return;
            }

            // The box's own Find is not used: under Mono its whole-word search misses a word next to
            // punctuation. A whole word has no word character right before or after it.
            string pattern = Regex.Escape(lastString);
            if (MatchWholeWord)
            {
                pattern = @"(?<!\w)" + pattern + @"(?!\w)";
            }
            RegexOptions options = MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            foreach (Match hit in Regex.Matches(richTextBox.Text, pattern, options))
            {
                bookmarksArrayList.Add(hit.Index);
                richTextBox.Select(hit.Index, hit.Length);
                richTextBox.SelectionBackColor = Color.LightGreen;
            }
            richTextBox.Select(0, 0);
            FireFindCompleted();
        }

        /// <summary>
        /// Gives the hits of the last search the box's own back colour again.
        /// </summary>
        public override void Clear()
        {
            if (richTextBox != null)
            {
                foreach (int hit in bookmarksArrayList)
                {
                    richTextBox.Select(hit, lastString.Length);
                    richTextBox.SelectionBackColor = richTextBox.BackColor;
                }
            }
            base.Clear();
            bookmarksItterator = 0;
        }

        public override void ShowNext()
        {
            bookmarksItterator++;
            if (bookmarksItterator >= bookmarksArrayList.Count)
            {
                bookmarksItterator = 0;
            }
            ShowBookmark();
        }

        public override void ShowPrevious()
        {
            bookmarksItterator--;
            if (bookmarksItterator < 0)
            {
                bookmarksItterator = bookmarksArrayList.Count - 1;
            }
            ShowBookmark();
        }

        /// <summary>
        /// Selects the hit at bookmarksItterator and scrolls to it, then raises
        /// BookmarkNavigationCompleted. With no hits nothing is selected.
        /// </summary>
        private void ShowBookmark()
        {
            if (richTextBox != null && bookmarksArrayList.Count > 0)
            {
                richTextBox.Select((int)bookmarksArrayList[bookmarksItterator], lastString.Length);
                richTextBox.ScrollToCaret();
            }
            FireNavigationCompleted();
        }
    }
}
