/*
 * Searches the text of an Actipro SyntaxEditor for a string and steps through the matches.
 * FindText clears earlier state, puts the caret at offset 0 and collects every match from the
 * caret to the end of the text, highlighting and selecting the first one. ShowNext and
 * ShowPrevious then move a shared index through the stored result set, select the match it points
 * at and raise the navigation event. The editor, the options of the last search and its results
 * live in fields that Clear resets. FindText and Clear read the editor directly, so Source has to
 * be set first.
 */
namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ActiproSoftware.SyntaxEditor;

    class FindTextPresenterSyntaxEditor : AbstractFindTextPresenter
    {
        /// <summary>
        /// Stays null until Source is given a SyntaxEditor.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor = null;
        /// <summary>
        /// Holds the matches of the last FindAll; Clear replaces it with an empty set.
        /// </summary>
        private FindReplaceResultSet findReplaceResultSet = null;
        /// <summary>
        /// Kept after the search so that ShowNext marks the current match with the same case and
        /// whole-word settings.
        /// </summary>
        private FindReplaceOptions findReplaceOptions = null;

        public FindTextPresenterSyntaxEditor()
            : base()
        {
        }
        public override object Source
        {
            get
            {
                return this.syntaxEditor;
            }
            set
            {
                // Any value that is not a SyntaxEditor, null included, is ignored and the previous
                // editor is kept.
                ActiproSoftware.SyntaxEditor.SyntaxEditor editorToSet = value as ActiproSoftware.SyntaxEditor.SyntaxEditor;
                if (editorToSet != null)
                {
                    this.syntaxEditor = editorToSet;
                }
            }
        }

        public override int FindResultsCount
        {
            get
            {
                // Before any search the set is null, so the count is 0.
                if (findReplaceResultSet == null)
                {
                    return 0;
                }
                return findReplaceResultSet.Count;
            }
        }

        public override void FindText(string findText)
        {
            // Clearing first means the result count is 0 even when the search stops early below.
            this.Clear();
            if (this.syntaxEditor.Text.Length == 0) 
            {
                this.FireFindCompleted();
                return;
            }
           

            // The text is stored before the empty check, so an empty search makes the next Clear
            // skip removing the highlight marks.
            this.lastString = findText;
            if (this.lastString == "")
            {
                this.FireFindCompleted();
                return;
            }
            this.FindTextInternal(this.lastString);
            this.FireFindCompleted();
        }

        public override void Clear()
        {
            // The options are reset and the document's span indicator marks removed only when a
            // previous search string was stored.
            if (this.lastString != string.Empty)
            {
                this.findReplaceResultSet=new FindReplaceResultSet();
                this.findReplaceOptions = new FindReplaceOptions();
                this.findReplaceOptions.FindText = String.Empty;
                if (this.syntaxEditor != null)
                {
                    this.syntaxEditor.Document.FindReplace.ClearSpanIndicatorMarks();
                }
            }
            // The caret goes to the start because FindTextInternal searches from the caret, so the
            // whole text is covered.
            this.syntaxEditor.Caret.Offset = 0;
            this.findReplaceResultSet = new FindReplaceResultSet();
            // The next navigation starts again from the first match.
            this.bookmarksItterator = 0;
        }

        public override void ShowNext()
        {
            this.bookmarksItterator = 0;

            // With an empty result set there is no match to show; only the navigation event is
            // raised.
            if (this.bookmarksItterator >= this.findReplaceResultSet.Count)
            {
                this.bookmarksItterator = 0;
            }
                
            FindReplaceResult findReplaceResult = this.findReplaceResultSet.Count > 0 ? this.findReplaceResultSet[this.bookmarksItterator] : null;
            if (findReplaceResult != null && this.syntaxEditor != null)
            {
                DocumentPosition docPosition = this.syntaxEditor.Document.OffsetToPosition(findReplaceResult.TextRange.StartOffset);
                // Skips matches that start before the caret. With matches at offsets 5, 40 and 90
                // and the caret at 50, the loop passes 5 and 40 and stops on 90. With the caret at
                // 100, the index runs past the end and wraps to the match at 5.
                while (docPosition.CompareTo(this.syntaxEditor.Caret.DocumentPosition) < 0)
                {      
                    this.bookmarksItterator++;
                    if (this.bookmarksItterator >= this.findReplaceResultSet.Count)
                    {
                       this.bookmarksItterator = 0;
                       findReplaceResult = this.findReplaceResultSet[this.bookmarksItterator];
                       break;
                    }
                    findReplaceResult = this.findReplaceResultSet[this.bookmarksItterator];
                    docPosition = this.syntaxEditor.Document.OffsetToPosition(findReplaceResult.TextRange.StartOffset);
                }
                // The range of the token at the match's start, not the match itself, is what gets
                // tested against the outlining nodes.
                IToken token = this.syntaxEditor.Document.Tokens.GetTokenAtOffset(findReplaceResult.TextRange.StartOffset);
                
                // Every collapsed outlining node that holds the match is expanded, nested ones too,
                // since the children of each node that holds it are checked in turn.
                List<OutliningNode> nodes = new List<OutliningNode>(this.syntaxEditor.Document.Outlining.RootNode);
                for (int i = 0; i < nodes.Count; i++)
                {
                    OutliningNode node = nodes[i];
                    // A node counts only when the token lies wholly inside its range.
                    if (token.TextRange.StartOffset >= node.TextRange.StartOffset && token.TextRange.EndOffset <= node.TextRange.EndOffset)
                    {
                        if (!node.Expanded)
                        {
                            node.ToggleExpansion();
                        }
                        nodes.AddRange(node);
                    }
                }
                

                // Marks with FindSpanIndicator only inside the current match's range, using the
                // last search's options.
                this.syntaxEditor.Document.FindReplace.MarkAll(this.findReplaceOptions, findReplaceResult.TextRange, typeof(FindSpanIndicator));
                this.syntaxEditor.SelectedView.Selection.SelectRange(findReplaceResult.TextRange);
            }
            this.FireNavigationCompleted();
        }

        public override void ShowPrevious()
        {
            // From 0 this wraps to the last match; with no matches nothing is selected.
            --this.bookmarksItterator;
            if (this.bookmarksItterator == -1)
            {
                // With no matches this gives -1, and the check below avoids indexing the empty
                // set.
                this.bookmarksItterator = this.findReplaceResultSet.Count - 1;
            }

            FindReplaceResult findReplaceResult = this.findReplaceResultSet.Count > 0 ? this.findReplaceResultSet[this.bookmarksItterator] : null;
            if (findReplaceResult != null && this.syntaxEditor != null)
            {
                this.syntaxEditor.SelectedView.Selection.SelectRange(findReplaceResult.TextRange);
            }
            this.FireNavigationCompleted();
        }

        private void FindTextInternal(string textToHighlight)
        {
            this.findReplaceOptions = new FindReplaceOptions();
            this.findReplaceOptions.FindText = textToHighlight;
            this.findReplaceOptions.MatchCase = this.MatchCase;
            this.findReplaceOptions.MatchWholeWord = this.MatchWholeWord;
            if (this.syntaxEditor != null)
            {
                // Runs from the caret to the end of the text; after Clear the caret is at 0.
                TextRange textRange = new TextRange(this.syntaxEditor.Caret.Offset, this.syntaxEditor.Text.Length);
                this.findReplaceResultSet = this.syntaxEditor.Document.FindReplace.FindAll(this.findReplaceOptions, textRange);
                if (this.findReplaceResultSet.Count > 0)
                {
                    // The index is 0 after Clear, so the first match is the one marked and
                    // selected.
                    textRange = new TextRange(findReplaceResultSet[this.bookmarksItterator].StartOffset, findReplaceResultSet[this.bookmarksItterator].EndOffset);
                    this.syntaxEditor.Document.FindReplace.MarkAll(this.findReplaceOptions, textRange, typeof(FindSpanIndicator));
                    this.syntaxEditor.SelectedView.Selection.SelectRange(textRange);
                }
            }
        }
    }
}
