/*
 * Shows a web browser control under a find panel. The panel is set up for browser sources and
 * given the browser as its source, and the browser then loads a local sample page to search.
 */
using System.IO;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
	public class AXBrowserForm : System.Windows.Forms.Form
	{
		public AXBrowserForm()
		{
			InitializeComponent();
            // Init must come before Source, as in RichTextBoxForm.
            findTextPanelUserControl1.Init(FindTextSourceType.AXBrowser);
            findTextPanelUserControl1.Source = axWebBrowser1;
            // The sample page is copied beside the program.
            axWebBrowser1.Navigate(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "AXBrowserSample.html"));
		}

		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from the
			// finalizer.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
            this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.findTextPanelUserControl1 = new Ralvelia.ElnoLin.Gui.FindTextPanel.FindTextPanelUserControl();
            this.SuspendLayout();
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Location = new System.Drawing.Point(0, 25);
            this.axWebBrowser1.Name = "axWebBrowser1";
            this.axWebBrowser1.Size = new System.Drawing.Size(673, 241);
            this.axWebBrowser1.TabIndex = 10;
            // 
            // findTextPanelUserControl1
            // 
            this.findTextPanelUserControl1.AutoSize = true;
            this.findTextPanelUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.findTextPanelUserControl1.Location = new System.Drawing.Point(0, 0);
            this.findTextPanelUserControl1.Name = "findTextPanelUserControl1";
            this.findTextPanelUserControl1.Size = new System.Drawing.Size(673, 25);
            this.findTextPanelUserControl1.TabIndex = 11;
            // 
            // AXBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 266);
            this.Controls.Add(this.axWebBrowser1);
            this.Controls.Add(this.findTextPanelUserControl1);
            this.Name = "AXBrowserForm";
            this.Text = "AXBrowserForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		private System.ComponentModel.IContainer components;
        private AxSHDocVw.AxWebBrowser axWebBrowser1;
        private FindTextPanelUserControl findTextPanelUserControl1;
	}
}
