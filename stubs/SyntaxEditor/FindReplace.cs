// Stand-in for ActiproSoftware.SyntaxEditor (stubs/): find and mark in a document, and the small value
// types it uses. Only the members FindTextPanel calls; the searching is Stubs.TextSearch.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// Finds text in a document and marks the hits in the editor showing it.
    /// </summary>
    public class FindReplace
    {
        /// <summary>
        /// The back colour a mark gives the text. Mono's RichTextBox keeps a back colour but does not
        /// draw it, so a mark also gives the text MarkForeColor, which Mono does draw.
        /// </summary>
        private static readonly Color MarkBackColor = Color.Yellow;
        private static readonly Color MarkForeColor = Color.Red;

        private readonly Document document;

        internal FindReplace(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// Every hit of options.FindText lying wholly in textRange, in order; the search goes on after
        /// the end of each hit, so hits do not overlap.
        /// </summary>
        public FindReplaceResultSet FindAll(FindReplaceOptions options, TextRange textRange)
        {
            FindReplaceResultSet results = new FindReplaceResultSet();
            foreach (TextRange hit in this.Hits(options, textRange))
            {
                results.Add(new FindReplaceResult(hit));
            }
            return results;
        }

        /// <summary>
        /// Gives every hit of options.FindText in textRange a yellow back and red text in the editor,
        /// keeping the selection and caret as they were. The indicator type is not used: all marks look the same.
        /// </summary>
        public void MarkAll(FindReplaceOptions options, TextRange textRange, Type indicatorType)
        {
            SyntaxEditor editor = this.document.Editor;
            List<TextRange> hits = this.Hits(options, textRange);
            int selectionStart = editor.SelectionStart;
            int selectionLength = editor.SelectionLength;
            foreach (TextRange hit in hits)
            {
                editor.Select(hit.StartOffset, hit.EndOffset - hit.StartOffset);
                editor.SelectionBackColor = MarkBackColor;
                editor.SelectionColor = MarkForeColor;
            }
            editor.Select(selectionStart, selectionLength);
        }

        /// <summary>
        /// Takes every mark off: the whole text gets the editor's own colours again, keeping the
        /// selection and caret as they were.
        /// </summary>
        public void ClearSpanIndicatorMarks()
        {
            SyntaxEditor editor = this.document.Editor;
            int selectionStart = editor.SelectionStart;
            int selectionLength = editor.SelectionLength;
            editor.Select(0, editor.TextLength);
            editor.SelectionBackColor = editor.BackColor;
            editor.SelectionColor = editor.ForeColor;
            editor.Select(selectionStart, selectionLength);
        }

        private List<TextRange> Hits(FindReplaceOptions options, TextRange textRange)
        {
            List<TextRange> hits = new List<TextRange>();
            string text = this.document.Text;
            string phrase = options.FindText;
            int start = textRange.StartOffset;
            while (true)
            {
                int hit = Stubs.TextSearch.Find(text, phrase, start, textRange.EndOffset, options.MatchCase, options.MatchWholeWord);
                if (hit < 0)
                {
                    break;
                }
                hits.Add(new TextRange(hit, hit + phrase.Length));
                start = hit + phrase.Length;
            }
            return hits;
        }
    }

    /// <summary>
    /// What to find and how. A new one finds "" with neither option set.
    /// </summary>
    public class FindReplaceOptions
    {
        public string FindText { get; set; } = string.Empty;

        public bool MatchCase { get; set; }

        public bool MatchWholeWord { get; set; }
    }

    /// <summary>
    /// The hits of one FindAll, in text order.
    /// </summary>
    public class FindReplaceResultSet
    {
        private readonly List<FindReplaceResult> results = new List<FindReplaceResult>();

        public int Count
        {
            get
            {
                return this.results.Count;
            }
        }

        public FindReplaceResult this[int index]
        {
            get
            {
                return this.results[index];
            }
        }

        internal void Add(FindReplaceResult result)
        {
            this.results.Add(result);
        }
    }

    public class FindReplaceResult
    {
        private readonly TextRange textRange;

        internal FindReplaceResult(TextRange textRange)
        {
            this.textRange = textRange;
        }

        public TextRange TextRange
        {
            get
            {
                return this.textRange;
            }
        }

        public int StartOffset
        {
            get
            {
                return this.textRange.StartOffset;
            }
        }

        public int EndOffset
        {
            get
            {
                return this.textRange.EndOffset;
            }
        }
    }

    /// <summary>
    /// The offsets [StartOffset, EndOffset) of a piece of a document's text.
    /// </summary>
    public struct TextRange
    {
        private readonly int startOffset;
        private readonly int endOffset;

        public TextRange(int startOffset, int endOffset)
        {
            this.startOffset = startOffset;
            this.endOffset = endOffset;
        }

        public int StartOffset
        {
            get
            {
                return this.startOffset;
            }
        }

        public int EndOffset
        {
            get
            {
                return this.endOffset;
            }
        }
    }

    /// <summary>
    /// The kind of mark MarkAll makes for find hits.
    /// </summary>
    public class FindSpanIndicator
    {
    }
}
