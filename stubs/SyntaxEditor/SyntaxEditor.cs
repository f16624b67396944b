// Stand-in for ActiproSoftware.SyntaxEditor (stubs/): the editor control, its caret and its selection,
// built on a RichTextBox. Only the members FindTextPanel calls.
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// A plain multi-line text editor. Its Text and its Document's Text are the same text: all offsets
    /// are offsets into this control's Text (line breaks are "\n" under Mono).
    /// </summary>
    public class SyntaxEditor : RichTextBox
    {
        private Document document;
        private readonly Caret caret;
        private readonly EditorView selectedView;

        public SyntaxEditor()
        {
            this.Multiline = true;
            this.WordWrap = false;
            this.HideSelection = false;
            this.AcceptsTab = true;
            this.DetectUrls = false;
            this.ScrollBars = RichTextBoxScrollBars.Both;
            this.Font = new Font(FontFamily.GenericMonospace, 10f);
            this.caret = new Caret(this);
            this.selectedView = new EditorView(this);
            this.Document = new Document();
        }

        /// <summary>
        /// The document shown. Setting one shows its text here.
        /// </summary>
        public Document Document
        {
            get
            {
                return this.document;
            }
            set
            {
                this.document = value;
                value.Attach(this);
            }
        }

        public Caret Caret
        {
            get
            {
                return this.caret;
            }
        }

        public EditorView SelectedView
        {
            get
            {
                return this.selectedView;
            }
        }
    }

    public class Caret
    {
        private readonly SyntaxEditor editor;

        internal Caret(SyntaxEditor editor)
        {
            this.editor = editor;
        }

        /// <summary>
        /// The caret offset in the text. After a selection it is the end of the selection; setting it
        /// moves the caret there with nothing selected.
        /// </summary>
        public int Offset
        {
            get
            {
                return this.editor.SelectionStart + this.editor.SelectionLength;
            }
            set
            {
                this.editor.Select(value, 0);
            }
        }

        /// <summary>
        /// The caret offset as a line and character.
        /// </summary>
        public DocumentPosition DocumentPosition
        {
            get
            {
                return this.editor.Document.OffsetToPosition(this.Offset);
            }
        }
    }

    /// <summary>
    /// The editor's one view; it holds the selection.
    /// </summary>
    public class EditorView
    {
        private readonly Selection selection;

        internal EditorView(SyntaxEditor editor)
        {
            this.selection = new Selection(editor);
        }

        public Selection Selection
        {
            get
            {
                return this.selection;
            }
        }
    }

    public class Selection
    {
        private readonly SyntaxEditor editor;

        internal Selection(SyntaxEditor editor)
        {
            this.editor = editor;
        }

        /// <summary>
        /// Selects the range, leaving the caret at its end, and scrolls it into view.
        /// </summary>
        public void SelectRange(TextRange textRange)
        {
            this.editor.Select(textRange.StartOffset, textRange.EndOffset - textRange.StartOffset);
            this.editor.ScrollToCaret();
        }
    }
}
