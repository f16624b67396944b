/*
 * Runs find-in-text against an ActiveX web browser's HTML document through MSHTML text ranges.
 * FindText first undoes the previous highlighting through Clear, then walks the body with
 * findText, storing a bookmark string for each hit and colouring it. ShowNext and ShowPrevious
 * move a new range to the stored bookmark, scroll it into view and select it. Each search or
 * navigation builds a range over the whole body through TextRange, and the work stops early while
 * no browser, document or body is available.
 */
using System;
using System.Windows.Forms;

using Ralvelia.ElnoLin.Gui;
using Ralvelia.ElnoLin.Gui.FindTextPanel;
using Ralvelia.ElnoLin.Binding.Models;



namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    class FindTextPresenterAXBrowser : AbstractFindTextPresenter 
    {
        [Flags]
        public enum SearchOptions
        {
            None = 0,
            WholeWordsOnly = 2,
            MatchCase = 4
        }
        /// <summary>
        /// Combines the two option flags into the integer passed to findText: whole word alone
        /// gives 2, match case alone gives 4, both give 6 and neither gives 0.
        /// </summary>
        private int UserSearchOptions
        {
            get
            {
                SearchOptions searchOption = SearchOptions.None;
                if (this.MatchWholeWord)
                {
                    searchOption |= SearchOptions.WholeWordsOnly;
                }
                if (this.MatchCase)
                {
                    searchOption |= SearchOptions.MatchCase;
                }
                return (int)searchOption;
            }
        }
        AxSHDocVw.AxWebBrowser axWebBrowser;
        public FindTextPresenterAXBrowser()
           
        {
        }
        public override object Source
        {
            get
            {
                return axWebBrowser;
            }
            set
            {
                // Only an AxWebBrowser is accepted; any other value, including null, leaves the
                // current browser in place.
                AxSHDocVw.AxWebBrowser browserToSet = value as AxSHDocVw.AxWebBrowser;
                if (browserToSet != null)
                {
                    axWebBrowser = browserToSet;
                }
            }
        }
        
        private mshtml.IHTMLTxtRange TextRange
        {
            get
            {
                if (axWebBrowser == null)
                {
                    return null;
                }

                mshtml.HTMLDocument doc = (mshtml.HTMLDocument)axWebBrowser.Document;
                if (doc == null)
                {
                    return null;
                }

                mshtml.HTMLBody body = (mshtml.HTMLBody)doc.body;
                if (body == null)
                {
                    return null;
                }

                // Each access creates a new range spanning the whole body, so every caller starts
                // from the top of the document.
                return body.createTextRange();
            }
        }
                
        #region FindText
        
        public override void FindText(string findText)
     {
         mshtml.IHTMLTxtRange textRange = TextRange;
         if (textRange == null)
         {
             FireFindCompleted();
             return;
         }
         // Clear runs before lastString is replaced because it needs the old string to find and
         // undo the previous highlights.
         Clear();
         lastString = findText;
         // An empty query stops after clearing, so it only removes earlier highlights;
         // FindCompleted is still raised here, as on every other exit.
         if (lastString == "")
         {
             FireFindCompleted();
             return;
         }
         
         ///ReInitialize the new TextRange as it moved after clear.
         textRange =this.TextRange;
         if (textRange == null)
         {
             FireFindCompleted();
             return;
         }
         FindTextInternal(textRange, lastString, "LightGreen", string.Empty, UserSearchOptions);   
         FireFindCompleted();
     }
        private void FindTextInternal(mshtml.IHTMLTxtRange textRange, string textToHighlight, string backcolor, string forecolor, int searchOptions)
        {
            // Starting from an empty list keeps the bookmarks matched to the pass just made,
            // whether that pass highlights or clears.
            bookmarksArrayList.Clear();
            // findText moves the range onto the next match, searching forward from its current
            // start; the second argument is the search count, and a positive value searches
            // forward. It returns false when no match is left.
            while (textRange.findText(textToHighlight, 1, searchOptions))
             {
                 // A bookmark string is kept instead of the range itself, so the position can be
                 // restored later with moveToBookmark on a new range.
                 bookmarksArrayList.Add(textRange.getBookmark());
                 textRange.execCommand("BackColor", false, backcolor);
                
                 textRange.execCommand("ForeColor", false, forecolor);
                 
                 // Collapsing the range to the end of the match makes the next findText start
                 // after it, so the loop advances instead of finding the same hit again.
                 textRange.collapse(false);
            }

        }

    #endregion

    #region Clear
        
        public override void Clear()
     {
         if (lastString != string.Empty)
         {
             if (TextRange == null)
             {
                 return;
             }
             // Clear reuses the search loop with empty colour values and no option flags, passing
             // over the old string's earlier hits to recolour them.
             FindTextInternal(TextRange, lastString, string.Empty, string.Empty, 0);
         }
         bookmarksArrayList.Clear();
         // The cursor returns to the first hit, so with several hits the next ShowNext moves to
         // index 1.
         bookmarksItterator = 0;
     }

    #endregion

    #region ShowPositions
        
        /// <summary>
        /// Errors from scrolling are swallowed, so FireNavigationCompleted is still raised. With no
        /// hits, the lookup at index 0 throws; the view then does not move and no navigation event
        /// is raised.
        /// </summary>
        public override void ShowNext()
     {
         bookmarksItterator ++;
         if (bookmarksItterator >= bookmarksArrayList.Count)
         {
             bookmarksItterator = 0;
         }
         mshtml.IHTMLTxtRange textRange = this.TextRange;
         if (textRange == null)
         {
             return;
         }
         try
         {
             textRange.moveToBookmark((string)bookmarksArrayList[bookmarksItterator]);
         }
         catch (Exception)
         {
             return;
         }
         try
         {
             // scrollIntoView(false) aligns the match with the bottom of the window, and select
             // makes it the document's selection.
             textRange.scrollIntoView(false);
             textRange.select();
         }
         catch (Exception)
         {
         }
         FireNavigationCompleted();
     }

        public override void ShowPrevious()
    
     {
         bookmarksItterator--;
         if (bookmarksItterator == -1)
         {
             bookmarksItterator = bookmarksArrayList.Count - 1;
         }

         if (TextRange == null)
         {
             return;
         }
         mshtml.IHTMLTxtRange textRange = TextRange;
         try
         {
             // As in ShowNext, a failed lookup or move returns without raising the navigation
             // event; with no hits the cursor is -1 here, so the lookup throws.
             textRange.moveToBookmark((string)bookmarksArrayList[bookmarksItterator]);
         }
         catch (Exception)
         {
             return;
         }
         try
         {
             textRange.scrollIntoView(false);
             textRange.select();
         }
         catch (Exception)
         {
         }
         FireNavigationCompleted();
     }

    #endregion

    }
}
