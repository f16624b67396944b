/*
 * Sets up a test form with a SyntaxEditor preloaded with the text "123456789", shown below a tool
 * strip that holds a ToolStripFindTextPanel. When the form loads, the panel is initialised for the
 * SyntaxEditor source type and then pointed at that editor.
 */
using System;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.FindTextPanel.Testing
{
	public class TestFormForm : System.Windows.Forms.Form
	{
		public TestFormForm()
		{
			InitializeComponent();
            
		}
        /// <summary>
        /// InitializeComponent wires this handler to Load, so it runs after every control it
        /// touches has been created.
        /// </summary>
        private void Form5_Load(object sender, System.EventArgs e)
        {
            toolStripFindTextPanel2.Init(FindTextSourceType.SyntaxEditor);
            // The source is assigned only after Init has been told the source type, the same order
            // that RichTextBoxForm uses for its panel.
            toolStripFindTextPanel2.Source = syntaxEditor2;
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }
        private void InitializeComponent()
		{
		    this.syntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.syntaxEditor2 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.toolStripFindTextPanel2 = new Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.ToolStripFindTextPanel();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // syntaxEditor1
            // 
            this.syntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditor1.Document = new ActiproSoftware.SyntaxEditor.Document();
            this.syntaxEditor1.Location = new System.Drawing.Point(0, 0);
            this.syntaxEditor1.Name = "syntaxEditor1";
            this.syntaxEditor1.Size = new System.Drawing.Size(513, 264);
            this.syntaxEditor1.TabIndex = 2;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripFindTextPanel2});

            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(497, 28);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip1";
            // 
            // syntaxEditor2
            // 
            this.syntaxEditor2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditor2.Document = new ActiproSoftware.SyntaxEditor.Document();
            this.syntaxEditor2.Document.Text = "123456789";
            this.syntaxEditor2.Location = new System.Drawing.Point(0, 28);
            this.syntaxEditor2.Name = "syntaxEditor2";
            this.syntaxEditor2.Size = new System.Drawing.Size(497, 236);
            this.syntaxEditor2.TabIndex = 1;
            // 
            // toolStripFindTextPanel2
            // 
            this.toolStripFindTextPanel2.BackColor = System.Drawing.Color.Transparent;
            this.toolStripFindTextPanel2.IsRendered = true;
            this.toolStripFindTextPanel2.Name = "toolStripFindTextPanel2";
            this.toolStripFindTextPanel2.Size = new System.Drawing.Size(323, 25);
            this.toolStripFindTextPanel2.Source = null;
            this.toolStripFindTextPanel2.Text = "toolStripFindTextPanel2";
            // 
            // TestFormForm
            // 
            this.ClientSize = new System.Drawing.Size(497, 264);
            this.Controls.Add(this.syntaxEditor2);
            this.Controls.Add(this.toolStrip2);
            this.Name = "Form5";
            this.Load += new System.EventHandler(this.Form5_Load);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		private System.ComponentModel.IContainer components;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.ToolStripFindTextPanel toolStripFindTextPanel2;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor2;
	}
}
