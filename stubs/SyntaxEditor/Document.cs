// Stand-in for ActiproSoftware.SyntaxEditor (stubs/): the document an editor shows, with its positions,
// tokens and (empty) outlining. Only the members FindTextPanel calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// The text shown in a SyntaxEditor. Once on an editor its text is the editor's text, so typing
    /// changes it and setting it changes what the editor shows.
    /// </summary>
    public class Document
    {
        private string text = string.Empty;
        private SyntaxEditor editor;
        private readonly FindReplace findReplace;
        private readonly TokenCollection tokens;
        private readonly OutliningManager outlining;

        public Document()
        {
            this.findReplace = new FindReplace(this);
            this.tokens = new TokenCollection(this);
            this.outlining = new OutliningManager(this);
        }

        public string Text
        {
            get
            {
                return this.editor != null ? this.editor.Text : this.text;
            }
            set
            {
                this.text = value ?? string.Empty;
                if (this.editor != null)
                {
                    this.editor.Text = this.text;
                }
            }
        }

        public FindReplace FindReplace
        {
            get
            {
                return this.findReplace;
            }
        }

        public TokenCollection Tokens
        {
            get
            {
                return this.tokens;
            }
        }

        public OutliningManager Outlining
        {
            get
            {
                return this.outlining;
            }
        }

        /// <summary>
        /// The editor this document is on, or null.
        /// </summary>
        internal SyntaxEditor Editor
        {
            get
            {
                return this.editor;
            }
        }

        /// <summary>
        /// The line (from 0) and character in that line (from 0) of an offset into the text. A line
        /// ends after "\n", "\r\n" or a lone "\r".
        /// </summary>
        public DocumentPosition OffsetToPosition(int offset)
        {
            string current = this.Text;
            int line = 0;
            int lineStart = 0;
            for (int i = 0; i < offset; i++)
            {
                if (current[i] == '\n' || (current[i] == '\r' && (i + 1 == current.Length || current[i + 1] != '\n')))
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            return new DocumentPosition(line, offset - lineStart);
        }

        internal void Attach(SyntaxEditor newEditor)
        {
            this.editor = newEditor;
            newEditor.Text = this.text;
        }
    }

    /// <summary>
    /// A line and a character in that line, both counted from 0.
    /// </summary>
    public class DocumentPosition : IComparable<DocumentPosition>
    {
        private readonly int line;
        private readonly int character;

        public DocumentPosition(int line, int character)
        {
            this.line = line;
            this.character = character;
        }

        /// <summary>
        /// Negative if this position comes before other, 0 if they are equal, positive if after;
        /// compares the lines first, then the characters.
        /// </summary>
        public int CompareTo(DocumentPosition other)
        {
            if (other == null)
            {
                return 1;
            }
            if (this.line != other.line)
            {
                return this.line.CompareTo(other.line);
            }
            return this.character.CompareTo(other.character);
        }
    }

    public interface IToken
    {
        TextRange TextRange { get; }
    }

    /// <summary>
    /// The document's tokens: runs of word characters (letters, digits, underscore), and every other
    /// character on its own.
    /// </summary>
    public class TokenCollection
    {
        private readonly Document document;

        internal TokenCollection(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The token holding the character at offset: the run of word characters around it, or that
        /// single other character. At the end of the text the token is empty.
        /// </summary>
        public IToken GetTokenAtOffset(int offset)
        {
            string current = this.document.Text;
            if (offset == current.Length)
            {
                return new Token(new TextRange(offset, offset));
            }
            if (!Stubs.TextSearch.IsWordChar(current, offset))
            {
                return new Token(new TextRange(offset, offset + 1));
            }
            int start = offset;
            while (Stubs.TextSearch.IsWordChar(current, start - 1))
            {
                start--;
            }
            int end = offset + 1;
            while (Stubs.TextSearch.IsWordChar(current, end))
            {
                end++;
            }
            return new Token(new TextRange(start, end));
        }

        private class Token : IToken
        {
            private readonly TextRange textRange;

            public Token(TextRange textRange)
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
        }
    }

    /// <summary>
    /// The document's outlining. A plain text document has no language and so no outlining: the root
    /// node has no child nodes.
    /// </summary>
    public class OutliningManager
    {
        private readonly Document document;

        internal OutliningManager(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The node covering the whole text; enumerating it gives its child nodes (none here).
        /// </summary>
        public OutliningNode RootNode
        {
            get
            {
                return new OutliningNode(new TextRange(0, this.document.Text.Length));
            }
        }
    }

    /// <summary>
    /// A foldable part of the text; enumerating it gives its child nodes.
    /// </summary>
    public class OutliningNode : IEnumerable<OutliningNode>
    {
        private readonly TextRange textRange;
        private readonly List<OutliningNode> children = new List<OutliningNode>();
        private bool expanded = true;

        internal OutliningNode(TextRange textRange)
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

        public bool Expanded
        {
            get
            {
                return this.expanded;
            }
        }

        /// <summary>
        /// Folds an expanded node, or unfolds a folded one.
        /// </summary>
        public void ToggleExpansion()
        {
            this.expanded = !this.expanded;
        }

        public IEnumerator<OutliningNode> GetEnumerator()
        {
            return this.children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
