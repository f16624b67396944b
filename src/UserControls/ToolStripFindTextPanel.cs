/*
 * Wraps an AvailableFindTextPanelUserControl, created in the constructor, as a tool strip item so
 * a find panel can sit in a tool strip. IsRendered, Source and Init are handed straight to the
 * hosted panel.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
    /// <summary>
    /// Hosts an AvailableFindTextPanelUserControl in a tool strip and passes its members on.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    public class ToolStripFindTextPanel : ToolStripControlHost, IAvailable
    {
        public ToolStripFindTextPanel()
            : base(new AvailableFindTextPanelUserControl())
        {
        }

        private AvailableFindTextPanelUserControl FindTextPanel
        {
            // The cast relies on the control that the constructor passed to the base host.
            get { return (AvailableFindTextPanelUserControl)this.Control; }
        }

        public bool IsRendered
        {
            get { return FindTextPanel.IsRendered; }
            set { FindTextPanel.IsRendered = value; }
        }

        /// <summary>
        /// Set after Init, as on FindTextPanelUserControl.
        /// </summary>
        public object Source
        {
            get { return FindTextPanel.Source; }
            set { FindTextPanel.Source = value; }
        }

        public void Init(FindTextSourceType findTextSourceType)
        {
            FindTextPanel.Init(findTextSourceType);
        }
    }
}
