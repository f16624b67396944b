/*
 * Shows a SyntaxEditor filling the form, with the find panel docked above it. When the form loads,
 * the panel is set up for a SyntaxEditor source and is handed the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    public partial class SyntaxEditorForm : Form
    {
        public SyntaxEditorForm()
        {
            InitializeComponent();
        }

        private void SyntaxEditorForm_Load(object sender, EventArgs e)
        {
            // The designer leaves the panel's Source null, so the editor is attached here once the
            // form loads.
            findTextPanelUserControl1.Init(FindTextSourceType.SyntaxEditor);
            findTextPanelUserControl1.Source = syntaxEditor1;
        }
    }
}

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
    partial class SyntaxEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is created only when the designer adds components that need
            // it, so it may be null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            this.syntaxEditor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.findTextPanelUserControl1 = new Ralvelia.ElnoLin.Gui.FindTextPanel.FindTextPanelUserControl();
            this.SuspendLayout();
            // 
            // syntaxEditor1
            // 
            this.syntaxEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditor1.Document = document1;
            this.syntaxEditor1.Location = new System.Drawing.Point(0, 25);
            this.syntaxEditor1.Name = "syntaxEditor1";
            this.syntaxEditor1.Size = new System.Drawing.Size(500, 305);
            this.syntaxEditor1.TabIndex = 0;
            // 
            // findTextPanelUserControl1
            // 
            this.findTextPanelUserControl1.AutoSize = true;
            this.findTextPanelUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.findTextPanelUserControl1.Location = new System.Drawing.Point(0, 0);
            this.findTextPanelUserControl1.MaximumSize = new System.Drawing.Size(323, 25);
            this.findTextPanelUserControl1.MinimumSize = new System.Drawing.Size(323, 25);
            this.findTextPanelUserControl1.Name = "findTextPanelUserControl1";
            this.findTextPanelUserControl1.Size = new System.Drawing.Size(323, 25);
            this.findTextPanelUserControl1.Source = null;
            this.findTextPanelUserControl1.TabIndex = 1;
            this.findTextPanelUserControl1.ToolStripFindText.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.findTextPanelUserControl1.ToolStripFindText.Location = new System.Drawing.Point(0, 0);
            this.findTextPanelUserControl1.ToolStripFindText.Name = "toolStripFindText";
            this.findTextPanelUserControl1.ToolStripFindText.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.findTextPanelUserControl1.ToolStripFindText.Size = new System.Drawing.Size(323, 25);
            this.findTextPanelUserControl1.ToolStripFindText.TabIndex = 10;
            this.findTextPanelUserControl1.ToolStripFindText.Text = "toolStrip1";
            // 
            // SyntaxEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 330);
            this.Controls.Add(this.syntaxEditor1);
            this.Controls.Add(this.findTextPanelUserControl1);
            this.Name = "SyntaxEditorForm";
            this.Text = "SyntaxEditorForm";
            this.Load += new System.EventHandler(this.SyntaxEditorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor1;
        private FindTextPanelUserControl findTextPanelUserControl1;

    }
}
