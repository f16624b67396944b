/*
 * Places an AvailablePromptTextBoxWithClearButton on a tool strip by hosting it in a
 * ToolStripControlHost. Each property passes straight through to the hosted control. Three of its
 * events, typing, clearing and the pause after typing, are raised again with this item as the
 * sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
	/// <summary>
	/// Designer availability All lets the designer offer this item on tool strips, menus, context
	/// menus and status strips.
	/// </summary>
	[
    ToolboxBitmap(typeof(ToolStripPromptTextBoxWithClearButton),""),
    ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)
    ]
	public class ToolStripPromptTextBoxWithClearButton : ToolStripControlHost, IAvailable
    {
        #region Properties
        public string CloseImageButtonToolTip
        {
            get { return this.ThemedPromptTextBoxWithClearButton.CloseImageButtonToolTip; }
            set { this.ThemedPromptTextBoxWithClearButton.CloseImageButtonToolTip=value; }
        }
        
        public Color TextBackColor
        {
            get{return this.ThemedPromptTextBoxWithClearButton.TextBackColor;}
            set{this.ThemedPromptTextBoxWithClearButton.TextBackColor=value;}
        }

        public string TextBoxText
        {
            get
            { return this.ThemedPromptTextBoxWithClearButton.TextBoxText; }
            set
            { this.ThemedPromptTextBoxWithClearButton.TextBoxText = value; }
        }

        public string PromptText
        {
            get
            { return this.ThemedPromptTextBoxWithClearButton.PromptText; }
            set
            { this.ThemedPromptTextBoxWithClearButton.PromptText = value; }
        }

        /// <summary>
        /// The cast matches the control that the constructor hands to the base class.
        /// </summary>
        public AvailablePromptTextBoxWithClearButton ThemedPromptTextBoxWithClearButton
        {
            get { return (AvailablePromptTextBoxWithClearButton)this.Control; }
        }

        public bool IsRendered
        {
            get 
            {
                return this.ThemedPromptTextBoxWithClearButton.IsRendered; 
            }
            set 
            {
                this.ThemedPromptTextBoxWithClearButton.IsRendered = value; 
            }
        }
        #endregion

        #region Events IMPL

        /// <summary>
        /// The inner events are subscribed once, to the control this item creates and hosts.
        /// </summary>
        public ToolStripPromptTextBoxWithClearButton()
            : base(new AvailablePromptTextBoxWithClearButton())
        {
            ThemedPromptTextBoxWithClearButton.TextChangedAfterTypingInterval += new EventHandler(ThemedPromptTextBoxWithClearButton_TextChangedAfterTypingInterval);
            ThemedPromptTextBoxWithClearButton.TypingText += new EventHandler(ThemedPromptTextBoxWithClearButton_TypingText);
            ThemedPromptTextBoxWithClearButton.TextCleared += new EventHandler(ThemedPromptTextBoxWithClearButton_TextCleared);
        }

        /// <summary>
        /// The event is raised again with this item as sender and new EventArgs, so subscribers see
        /// the tool strip item rather than the inner control; nothing happens when no one has
        /// subscribed.
        /// </summary>
        private void ThemedPromptTextBoxWithClearButton_TextCleared(object sender, EventArgs e)
        {
            if (TextCleared != null)
            {
                TextCleared(this, new System.EventArgs());
            }        
        }

        private void ThemedPromptTextBoxWithClearButton_TypingText(object sender, EventArgs e)
        {
            if (TypingText != null)
            {
                TypingText(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// FindTextPanelUserControl subscribes to this relay to run its search once typing pauses.
        /// </summary>
        private void ThemedPromptTextBoxWithClearButton_TextChangedAfterTypingInterval(object sender, EventArgs e)
        {
            if (TextChangedAfterTypingInterval != null)
            {
                TextChangedAfterTypingInterval(this, new System.EventArgs());
            }
        }



        public event EventHandler TextCleared;
        public event EventHandler TypingText;
        public event EventHandler TextChangedAfterTypingInterval;
        
        /// <summary>
        /// Clears through the hosted control, so any events it raises on clearing reach the relays
        /// above.
        /// </summary>
        public void Clear()
        {
            ThemedPromptTextBoxWithClearButton.Clear();
        }
        #endregion

    }
}
