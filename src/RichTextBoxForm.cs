/*
 * Displays a RichTextBox filled from the form's resources below a FindTextPanelUserControl set up
 * to search that box.
 */
using System.Data;
using System.Windows.Forms;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
	public class RichTextBoxForm : System.Windows.Forms.Form
	{
		public RichTextBoxForm()
		{
			InitializeComponent();
            // Init comes first so that a presenter exists when Source is assigned and passed on to
            // it.
            findTextPanelUserControl1.Init(FindTextSourceType.RichTextBox);
            findTextPanelUserControl1.Source = richTextBox1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
        /// <summary>
        /// HideSelection is false so a selected match stays visible while focus is in the find box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RichTextBoxForm));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.findTextPanelUserControl1 = new Ralvelia.ElnoLin.Gui.FindTextPanel.FindTextPanelUserControl();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.HideSelection = false;
            this.richTextBox1.Location = new System.Drawing.Point(0, 25);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(673, 241);
            this.richTextBox1.TabIndex = 10;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // findTextPanelUserControl1
            // 
            this.findTextPanelUserControl1.AutoSize = true;
            this.findTextPanelUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.findTextPanelUserControl1.Location = new System.Drawing.Point(0, 0);
            this.findTextPanelUserControl1.Name = "findTextPanelUserControl1";
            this.findTextPanelUserControl1.Size = new System.Drawing.Size(673, 25);
            this.findTextPanelUserControl1.Source = null;
            this.findTextPanelUserControl1.TabIndex = 11;
            // 
            // RichTextBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 266);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.findTextPanelUserControl1);
            this.Name = "RichTextBoxForm";
            this.Text = "Form1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox1;
        private FindTextPanelUserControl findTextPanelUserControl1;
	}
}
