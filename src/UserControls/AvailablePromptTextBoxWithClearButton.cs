using System.Drawing;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
    /// <summary>
    /// The prompt text box with clear button, made IAvailable so that
    /// ToolStripPromptTextBoxWithClearButton can host it.
    /// </summary>
    public class AvailablePromptTextBoxWithClearButton : PromptTextBoxWithClearButtonUserControl, IAvailable
    {
        private bool isRendered = true;

        public bool IsRendered
        {
            get { return isRendered; }
            set { isRendered = value; }
        }

        /// <summary>
        /// Mono's tool strip lays a hosted control out at its preferred size, so the size the host
        /// was given is kept here.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Size;
        }
    }
}
