using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralvelia.ElnoLin.Gui.UserControls
{
    /// <summary>
    /// A text box that shows PromptText while it is empty and has no focus. The prompt is a label
    /// laid over the text area, so it is drawn the same way on every platform.
    /// </summary>
    public class PromptedTextBox : TextBox
    {
        private Label promptLabel = new Label();
        private bool focusSelect = false;

        public PromptedTextBox()
        {
            promptLabel.Dock = DockStyle.Fill;
            promptLabel.TextAlign = ContentAlignment.MiddleLeft;
            promptLabel.BackColor = BackColor;
            // A click on the prompt goes to the box, as if the prompt were not there.
            promptLabel.Click += delegate { Focus(); };
            Controls.Add(promptLabel);
        }

        public string PromptText
        {
            get { return promptLabel.Text; }
            set { promptLabel.Text = value; }
        }

        public Color PromptForeColor
        {
            get { return promptLabel.ForeColor; }
            set { promptLabel.ForeColor = value; }
        }

        public Font PromptFont
        {
            get { return promptLabel.Font; }
            set { promptLabel.Font = value; }
        }

        /// <summary>
        /// When true, a prompt too long for the box is cut with an ellipsis.
        /// </summary>
        public bool TruncateText
        {
            get { return promptLabel.AutoEllipsis; }
            set { promptLabel.AutoEllipsis = value; }
        }

        /// <summary>
        /// When true, all the text is selected when the box gets the focus.
        /// </summary>
        public bool FocusSelect
        {
            get { return focusSelect; }
            set { focusSelect = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            promptLabel.Visible = false;
            if (focusSelect)
            {
                SelectAll();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            promptLabel.Visible = (Text.Length == 0);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            promptLabel.Visible = (Text.Length == 0 && !Focused);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            promptLabel.BackColor = BackColor;
        }
    }
}
