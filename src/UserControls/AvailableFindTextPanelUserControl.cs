using System;
using System.ComponentModel;
using System.Drawing;


namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
	public class AvailableFindTextPanelUserControl : FindTextPanelUserControl, IAvailable
	{
        private bool isRendered = true;

		public AvailableFindTextPanelUserControl()
		{
            BackColor = System.Drawing.Color.Transparent;
            
            System.Windows.Forms.ToolStripManager.RendererChanged += new EventHandler(ToolStripManager_RendererChanged);

        }

        private void ToolStripManager_RendererChanged(object sender, EventArgs e)
        {
           
            // Only the direct base type is checked, so any renderer not derived straight from
            // ToolStripRenderer turns the text black. The colour is never set back.
            if (System.Windows.Forms.ToolStripManager.Renderer.GetType().BaseType != typeof(System.Windows.Forms.ToolStripRenderer))
            { this.ForeColor = System.Drawing.Color.Black; }
        }

        /// <summary>
        /// The renderer event is static, so the handler is taken off here or it would keep this
        /// control alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                System.Windows.Forms.ToolStripManager.RendererChanged -= new EventHandler(ToolStripManager_RendererChanged);
            }
            base.Dispose(disposing);
        }

        public bool IsRendered
        {
            // Only stored; nothing in this class reads it.
            get { return isRendered; }
            set
            {
                isRendered = value;
                
            }
        }

        /// <summary>
        /// Mono's tool strip lays a hosted control out at its preferred size, so the size the host
        /// was given is kept here.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return Size;
        }

        private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ThemedFindTextPanelUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ThemedFindTextPanelUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();
		}

        [
         Browsable(true),
         Description("Gets the ToolStripFindText"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
]
        public string FindText
        {
            // This is the tool strip's own Text, not the text in the search box.
            get { return this.ToolStripFindText.Text; }
            set { this.ToolStripFindText.Text = value; }
        }

    }
}
