/*
 * Provides a launcher form with three buttons, each opening a modal test form for one find source:
 * the ActiveX browser, the RichTextBox and the SyntaxEditor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
	/// <summary>
	/// Test form for trying out the FindTextPanel control.
	/// </summary>
	public class MainFormTestingForFindTextPanel : System.Windows.Forms.Form
	{
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
            this.buttonAXBrowser = new System.Windows.Forms.Button();
            this.buttonRichTextBox = new System.Windows.Forms.Button();
            this.buttonSyntaxEditor = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAXBrowser
            // 
            this.buttonAXBrowser.Location = new System.Drawing.Point(54, 35);
            this.buttonAXBrowser.Name = "buttonAXBrowser";
            this.buttonAXBrowser.Size = new System.Drawing.Size(164, 23);
            this.buttonAXBrowser.TabIndex = 0;
            this.buttonAXBrowser.Text = "AXBrowser";
            this.buttonAXBrowser.UseVisualStyleBackColor = true;
            this.buttonAXBrowser.Click += new System.EventHandler(this.buttonAXBrowser_Click);
            // 
            // buttonRichTextBox
            // 
            this.buttonRichTextBox.Location = new System.Drawing.Point(54, 74);
            this.buttonRichTextBox.Name = "buttonRichTextBox";
            this.buttonRichTextBox.Size = new System.Drawing.Size(164, 23);
            this.buttonRichTextBox.TabIndex = 1;
            this.buttonRichTextBox.Text = "RichTextBox";
            this.buttonRichTextBox.UseVisualStyleBackColor = true;
            this.buttonRichTextBox.Click += new System.EventHandler(this.buttonRichTextBox_Click);
            // 
            // buttonSyntaxEditor
            // 
            this.buttonSyntaxEditor.Location = new System.Drawing.Point(54, 117);
            this.buttonSyntaxEditor.Name = "buttonSyntaxEditor";
            this.buttonSyntaxEditor.Size = new System.Drawing.Size(164, 23);
            this.buttonSyntaxEditor.TabIndex = 2;
            this.buttonSyntaxEditor.Text = "SyntaxEditor";
            this.buttonSyntaxEditor.UseVisualStyleBackColor = true;
            this.buttonSyntaxEditor.Click += new System.EventHandler(this.buttonSyntaxEditor_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.buttonSyntaxEditor);
            this.Controls.Add(this.buttonRichTextBox);
            this.Controls.Add(this.buttonAXBrowser);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.ResumeLayout(false);

        }
		
		private System.ComponentModel.IContainer components;
        private Button buttonAXBrowser;
        private Button buttonRichTextBox;
        private Button buttonSyntaxEditor;


        public MainFormTestingForFindTextPanel()
        {
            InitializeComponent();
        }
        #region Button click handlers
        private void buttonAXBrowser_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so the using
            // block disposes it once the dialog returns.
            using (AXBrowserForm form = new AXBrowserForm())
            {
                form.ShowDialog();
            }
        }

        private void buttonRichTextBox_Click(object sender, EventArgs e)
        {
            using (RichTextBoxForm form = new RichTextBoxForm())
            {
                form.ShowDialog();
            }
        }

        private void buttonSyntaxEditor_Click(object sender, EventArgs e)
        {
            using (SyntaxEditorForm form = new SyntaxEditorForm())
            {
                form.ShowDialog();
            }
        }
        #endregion

    }
}
