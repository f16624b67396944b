/*
 * Provides a find bar that sends typed search text to a presenter chosen by source type, then
 * reports the hit count and the current position. Init must run before anything that reaches the
 * presenter. It creates the presenter, subscribes to its FindCompleted and
 * BookmarkNavigationCompleted events, binds the option menu items to the presenter's value models
 * and hooks the text box's typing-pause event. A search runs from the typing-pause handler through
 * InvokeFind to presenter.FindText, and the presenter's FindCompleted event then resets the cursor
 * and updates the label, colours and Next button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel
{
	/// <summary>
	/// Find Text Panel User Control
	/// </summary>
	public class FindTextPanelUserControl : UserControl
	{
		#region Members
		/// <summary>
		/// Stays null until Init creates it, so every member that calls into it depends on Init
		/// having run first.
		/// </summary>
		private IFindTextPresenter presenter;
		/// <summary>
		/// Holds whatever was assigned, so the getter returns it even when no presenter existed to
		/// receive it.
		/// </summary>
		private object source;
		#endregion

        public FindTextPanelUserControl()
        {
            InitializeComponent();
            // Display strings are taken from the shared string table and replace the designer
            // defaults set in InitializeComponent.
            toolStripButtonGoNext.ToolTipText = Strings.Instance.GetString("FindPanelUserControl.toolStripButtonGoNextToolTip");
            toolStripMenuItemMatchCase.Text = Strings.Instance.GetString("FindPanelUserControl.toolStripMenuItemMatchCase");
            toolStripMenuItemMatchWholeWord.Text = Strings.Instance.GetString("FindPanelUserControl.toolStripMenuItemMatchWholeWord");
            
            toolStripDropDownButton1.TextChanged += new EventHandler(toolStripDropDownButton1_TextChanged);
        }

        private void toolStripDropDownButton1_TextChanged(object sender, EventArgs e)
        {
        }

		#region Properties
        /// <summary>
        /// Gets the find text presenter instance
        /// </summary>
        public IFindTextPresenter FindTextPresenter
        {
            get { return presenter; }
        }
		
        /// <summary>
		/// Gets or sets the source (ex: Browser Object, RichTextBox Object)
		/// </summary>
        public object Source
        {
			get{return source;}
			set
			{
				source=value;
                // Before Init the value is only stored, and Init does not pass a stored value to
                // the new presenter, so Source must be set after Init.
                if (presenter != null)
                {
                    presenter.Source = source;
                }
            }
        }

        private bool MatchCase
        {
            get { return toolStripMenuItemMatchCase.Checked; }
        }

        private bool MatchWholeWord
       {
           get { return toolStripMenuItemMatchWholeWord.Checked; }
       }

        #endregion

		/// <summary>
		/// The user has ceased typing the filter.  Or the user cleared (canceled) the filter.
		/// </summary>
        private void toolStripPromptTextBoxWithClearButtonFindText_TextChangedAfterTypingInterval(object sender, EventArgs e)
        {
            // Text that is only whitespace counts as empty, e.g. "   " trims to "", so Next is
            // disabled, an empty find is still sent, and the label and background go back to
            // neutral.
            if (toolStripPromptTextBoxWithClearButtonFindText.TextBoxText.Trim() == string.Empty)
            {
                toolStripButtonGoNext.Enabled = false;
                InvokeFind(string.Empty);
                toolStripLabelInfo.Text = string.Empty;
                toolStripPromptTextBoxWithClearButtonFindText.TextBackColor = System.Drawing.Color.White;
            }
            else
            {
                // The untrimmed text is sent, so leading and trailing spaces become part of the
                // search.
                InvokeFind(toolStripPromptTextBoxWithClearButtonFindText.TextBoxText);
            }
        }

        private void presenter_BookmarkNavigationCompleted(object sender, EventArgs e)
        {
            // The iterator is shown plus one, so with iterator 0 and 5 results the label shows
            // position 1 of 5.
            toolStripLabelInfo.Text = String.Format(Strings.Instance.GetString("FindPanelUserControl.PharseXOfY"), presenter.BookmarksItterator + 1, presenter.FindResultsCount);
        }

        private void presenter_FindCompleted(object sender, EventArgs e)
        {
            // This undoes the wait cursor that InvokeFind set, so the cursor stays busy until the
            // presenter raises this event.
            this.Cursor = Cursors.Default;
            if (presenter.FindResultsCount > 0)
            {
                toolStripButtonGoNext.Enabled = true;
                // One result uses the singular string and any higher count uses the plural, e.g. 3
                // gives the "FoundXTimes" text.
                if (presenter.FindResultsCount == 1)
                {
                    toolStripLabelInfo.Text = String.Format(Strings.Instance.GetString("FindPanelUserControl.PharseFoundXTime"),presenter.FindResultsCount);
                }
                else
                { toolStripLabelInfo.Text = String.Format(Strings.Instance.GetString("FindPanelUserControl.PharseFoundXTimes"), presenter.FindResultsCount); }
                toolStripPromptTextBoxWithClearButtonFindText.TextBackColor = System.Drawing.Color.LightGreen;
            }
            else
            {
                toolStripButtonGoNext.Enabled = false;
                // A zero count from blank text, which the clear path sends, leaves the label empty
                // instead of reporting not found and keeps the white background.
                if (toolStripPromptTextBoxWithClearButtonFindText.TextBoxText.Trim() != string.Empty)
                {
                    toolStripLabelInfo.Text = Strings.Instance.GetString("FindPanelUserControl.PharseNotFound");
                    toolStripPromptTextBoxWithClearButtonFindText.TextBackColor = System.Drawing.Color.Salmon;
                }
                else { toolStripLabelInfo.Text = string.Empty; }
            }
        }

        private void toolStripButtonGoNext_Click(object sender, EventArgs e)
        {
        	presenter.ShowNext();
        }

        private void toolStripButtonGoPrevious_Click(object sender, EventArgs e)
        {
        	presenter.ShowPrevious();
        }
        
		/// <summary>
		/// Call this once per control: a second call builds a new presenter but hooks the text box
		/// and Next click again, so one text change would start two finds.
		/// </summary>
		public void Init(FindTextSourceType findTextSourceType)
        {
            switch (findTextSourceType)
            {
                case FindTextSourceType.AXBrowser:
                    presenter = new FindTextPresenterAXBrowser();
                    break;
                case FindTextSourceType.RichTextBox:
                    presenter = new FindTextPresenterRichTextBox();
                    break;
                case FindTextSourceType.SyntaxEditor:
                    presenter = new FindTextPresenterSyntaxEditor();
                    break;
                default:
                    presenter = null;
                    break;
            }
            
            presenter.FindCompleted += new EventHandler(presenter_FindCompleted);
            presenter.BookmarkNavigationCompleted += new EventHandler(presenter_BookmarkNavigationCompleted);
            toolStripPromptTextBoxWithClearButtonFindText.CloseImageButtonToolTip = Strings.Instance.GetString("FindPanelUserControl.ClearSearchToolTip");
            toolStripPromptTextBoxWithClearButtonFindText.PromptText = Strings.Instance.GetString("FindPanelUserControl.EnterSearchPharse");
        	// The drop-down displays text only, so emptying its text leaves it with no caption.
        	toolStripDropDownButton1.Text = string.Empty;
            
            toolStripPromptTextBoxWithClearButtonFindText.TextChangedAfterTypingInterval += new EventHandler(toolStripPromptTextBoxWithClearButtonFindText_TextChangedAfterTypingInterval);

            // Ties each option item's Checked property to the matching presenter value model, so
            // these bindings must exist before the first search.
            Ralvelia.ElnoLin.Binding.BindingUtilities.BindProperty(toolStripMenuItemMatchCase, "Checked", presenter.MatchCaseValueModel);
            Ralvelia.ElnoLin.Binding.BindingUtilities.BindProperty(toolStripMenuItemMatchWholeWord, "Checked", presenter.MatchWholeWordValueModel);
            toolStripButtonGoNext.Click+=new EventHandler(toolStripButtonGoNext_Click);
            // Next stays disabled until a find reports at least one result.
            toolStripButtonGoNext.Enabled = false;
            toolStripLabelInfo.Text = string.Empty;
        }

        /// <summary>
        /// Runs the same path as the typing-pause handler, so callers can search again for the
        /// current box text without any user input.
        /// </summary>
        public void UpdateFindResults()
        {
            toolStripPromptTextBoxWithClearButtonFindText_TextChangedAfterTypingInterval(this, new EventArgs());
        }
	
        private void InvokeFind(string findText)
        {
            // This stays the wait cursor until presenter_FindCompleted sets it back to default.
            this.Cursor = Cursors.WaitCursor;
            presenter.FindText(findText);
        }

        public void Clear()
        {
            toolStripPromptTextBoxWithClearButtonFindText.Clear();
        }

        /// <summary>
        /// Content serialization makes the designer write out the inner tool strip's own settings
        /// in the hosting form.
        /// </summary>
        [
        Browsable(true),
        Description("Gets the ToolStripFindText"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public ToolStrip ToolStripFindText
        {
            get
            { return toolStripFindText; }
            set { toolStripFindText = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the strip, docked to fill the control, in this order: text box, Next button,
        /// options drop-down, separator, then info label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindTextPanelUserControl));
            this.toolStripFindText = new System.Windows.Forms.ToolStrip();
            this.toolStripPromptTextBoxWithClearButtonFindText = new Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.ToolStripPromptTextBoxWithClearButton();
            this.toolStripButtonGoNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemMatchCase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMatchWholeWord = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelInfo = new System.Windows.Forms.ToolStripLabel();
            this.timerTypingText = new System.Windows.Forms.Timer(this.components);
            this.toolStripFindText.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripFindText
            // 
            this.toolStripFindText.BackColor = System.Drawing.Color.Transparent;
            this.toolStripFindText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripFindText.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripFindText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPromptTextBoxWithClearButtonFindText,
            this.toolStripButtonGoNext,
            this.toolStripDropDownButton1,
            this.toolStripSeparator3,
            this.toolStripLabelInfo});
            this.toolStripFindText.Location = new System.Drawing.Point(0, 0);
            this.toolStripFindText.Name = "toolStripFindText";
            this.toolStripFindText.Size = new System.Drawing.Size(185, 25);
            this.toolStripFindText.TabIndex = 10;
            this.toolStripFindText.Text = "toolStrip1";
            // 
            // toolStripPromptTextBoxWithClearButtonFindText
            // 
            this.toolStripPromptTextBoxWithClearButtonFindText.AutoSize = false;
            this.toolStripPromptTextBoxWithClearButtonFindText.BackColor = System.Drawing.Color.Transparent;
            this.toolStripPromptTextBoxWithClearButtonFindText.CloseImageButtonToolTip = "";
            this.toolStripPromptTextBoxWithClearButtonFindText.IsRendered = true;
            this.toolStripPromptTextBoxWithClearButtonFindText.Margin = new System.Windows.Forms.Padding(3, 2, 1, 0);
            this.toolStripPromptTextBoxWithClearButtonFindText.Name = "toolStripPromptTextBoxWithClearButtonFindText";
            this.toolStripPromptTextBoxWithClearButtonFindText.PromptText = "";
            this.toolStripPromptTextBoxWithClearButtonFindText.Size = new System.Drawing.Size(105, 23);
            this.toolStripPromptTextBoxWithClearButtonFindText.TextBackColor = System.Drawing.Color.White;
            this.toolStripPromptTextBoxWithClearButtonFindText.TextBoxText = "";
            // 
            // toolStripButtonGoNext
            // 
            this.toolStripButtonGoNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGoNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGoNext.Image")));
            this.toolStripButtonGoNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGoNext.Name = "toolStripButtonGoNext";
            this.toolStripButtonGoNext.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGoNext.Tag = "";
            this.toolStripButtonGoNext.Text = "Next";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMatchCase,
            this.toolStripMenuItemMatchWholeWord});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(13, 22);
            this.toolStripDropDownButton1.Tag = "";
            // 
            // toolStripMenuItemMatchCase
            // 
            this.toolStripMenuItemMatchCase.CheckOnClick = true;
            this.toolStripMenuItemMatchCase.Name = "toolStripMenuItemMatchCase";
            this.toolStripMenuItemMatchCase.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItemMatchCase.Text = "Match Case...";
            // 
            // toolStripMenuItemMatchWholeWord
            // 
            this.toolStripMenuItemMatchWholeWord.CheckOnClick = true;
            this.toolStripMenuItemMatchWholeWord.Name = "toolStripMenuItemMatchWholeWord";
            this.toolStripMenuItemMatchWholeWord.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItemMatchWholeWord.Text = "Match whole word...";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelInfo
            // 
            this.toolStripLabelInfo.Name = "toolStripLabelInfo";
            this.toolStripLabelInfo.Size = new System.Drawing.Size(0, 22);
            this.toolStripLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FindTextPanelUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.toolStripFindText);
            this.MinimumSize = new System.Drawing.Size(145, 25);
            this.Name = "FindTextPanelUserControl";
            this.Size = new System.Drawing.Size(185, 25);
            this.toolStripFindText.ResumeLayout(false);
            this.toolStripFindText.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStripFindText;
        private Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.ToolStripPromptTextBoxWithClearButton toolStripPromptTextBoxWithClearButtonFindText;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMatchCase;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMatchWholeWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonGoNext;
        private System.Windows.Forms.ToolStripLabel toolStripLabelInfo;
        private System.Windows.Forms.Timer timerTypingText;
	}
}
