/*
 * Offers a debounced prompted text box with a clear button, and adds an EnterPressed event and
 * access to the button's visibility and the text box size. Text changes restart a 300 ms timer and
 * raise TypingText. A tick that finds the count above zero raises TextChangedAfterTypingInterval,
 * and clearing raises that event at once, followed by TextCleared. The clear button's visibility
 * goes through CloseImageButtonVisible, which also restores the remembered tooltip text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls

{
	public class PromptTextBoxWithEnter : UserControl
	{
		private bool ignoreTyping = false;
		private int timerCount = 0;
		Timer timerTypingText = new Timer();
		private bool finishedTyping = false;
		private string closeImageButtonToolTip = string.Empty;
		public event EventHandler TextCleared;
		public event EventHandler TypingText;
		public event EventHandler TextChangedAfterTypingInterval;
		public event EventHandler EnterPressed;

		public bool CloseImageButtonVisible
		{
			get
			{
				return closeImageButton1.Visible;
			}
			set
			{
				closeImageButton1.Visible = value;
				// Showing the button reapplies the remembered tooltip text, which also activates
				// the tooltip; hiding it leaves the tooltip unchanged.
				if (value) CloseImageButtonToolTip = closeImageButtonToolTip;
			}
		}

		public string CloseImageButtonToolTip
		{
			get
			{
				return closeImageButton1.ToolTip;
			}
			set
			{
				this.closeImageButtonToolTip = value;
				closeImageButton1.ToolTip = value;
			}
		}
		
		public Color TextBackColor
		{
			get
			{
				return promptedTextBox1.BackColor;
			}
			set
			{
				promptedTextBox1.BackColor = value;
			}
		}
		
		public string TextBoxText
		{
			get
			{
				return promptedTextBox1.Text;
			}
			set
			{
				promptedTextBox1.Text = value;
			}
		}

		public string PromptText
		{
			get
			{
				return promptedTextBox1.PromptText;
			}
			set
			{
				promptedTextBox1.PromptText = value;
			}
		}
		
		public Size TextBoxSize
		{
			get
			{
				return promptedTextBox1.Size;
			}
			set
			{
				promptedTextBox1.Size = value;
			}
		}

		public PromptTextBoxWithEnter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Start the timer events
			timerTypingText.Interval = 300;
			timerTypingText.Tick += new EventHandler(this.timerTypingText_Tick);
			
			closeImageButton1.Visible = false;						

			promptedTextBox1.TextChanged += new System.EventHandler(this.promptedTextBox1_TextChanged);
			promptedTextBox1.KeyPress +=new KeyPressEventHandler(promptedTextBox1_KeyPress);
		}
				

		private void timerTypingText_Tick(object sender, EventArgs e)
		{
			// Restarting the timer does not reset timerCount. A key at 0 ms gives count 1 at 300
			// ms and the event at 600 ms, while a further key at 400 ms restarts the timer, so the
			// event comes at 700 ms.
			if (timerCount > 0)		
			{
				timerCount = 0;
				finishedTyping = true;
				timerTypingText.Stop();
				// finishedTyping sends this manual call to the finished branch; the sender is not
				// used.
				promptedTextBox1_TextChanged(timerTypingText, new EventArgs());
			}
			else
			{
				timerCount ++;
			}
		}

		private void promptedTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (ignoreTyping == false && finishedTyping == false)
			{
				timerTypingText.Stop();
				timerTypingText.Start();
				if (TypingText != null)
				{
					TypingText(this, new EventArgs());
				}
			}


			else
			{
				ignoreTyping = false;
				finishedTyping = false;
				timerTypingText.Stop();
				if (TextChangedAfterTypingInterval != null)
				{
					TextChangedAfterTypingInterval(this, new EventArgs());
				}
				// The clear button follows the text: it is shown while any text is left and hidden
				// after clearing.
				this.CloseImageButtonVisible = (promptedTextBox1.Text.Length > 0);

			}
		}

		private void closeImageButton1_ButtonClick(object sender, EventArgs e)
		{
			// Set before clearing so that the TextChanged from emptying the box, when raised,
			// takes the finished branch at once; TextChangedAfterTypingInterval therefore precedes
			// TextCleared.
			ignoreTyping = true;
			promptedTextBox1.Clear();
									
			if (TextCleared != null)
			{
				TextCleared(this, new EventArgs());
			}
										
		}

		private void promptedTextBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
		
			
			// Keys.Enter cast to char is the carriage return that the Enter key types. Handled is
			// not set, so the key press still reaches the text box.
			if (e.KeyChar == (char)Keys.Enter)
			{
				if (EnterPressed != null)
				{
					EnterPressed(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Runs the clear-button path, which empties the text and raises TextCleared. An already
		/// empty box raises no TextChanged to reset ignoreTyping, so it is reset here.
		/// </summary>
		public void Clear()
		{
			this.closeImageButton1_ButtonClick(this, new EventArgs());
			this.ignoreTyping = false;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.CloseImageButtonEx closeImageButton1;
		private Ralvelia.ElnoLin.Gui.UserControls.PromptedTextBox promptedTextBox1;
		private SplitContainer splitContainer1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent here, so it stays null and the
			// check keeps Dispose from throwing; the typing timer is released on its own.
			if (disposing)
			{
				timerTypingText.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.promptedTextBox1 = new Ralvelia.ElnoLin.Gui.UserControls.PromptedTextBox();
			this.closeImageButton1 = new Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.CloseImageButtonEx();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// promptedTextBox1
			// 
			this.promptedTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.promptedTextBox1.FocusSelect = true;
			this.promptedTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.promptedTextBox1.Location = new System.Drawing.Point(0, 0);
			this.promptedTextBox1.Name = "promptedTextBox1";
			this.promptedTextBox1.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.promptedTextBox1.PromptForeColor = System.Drawing.SystemColors.GrayText;
			this.promptedTextBox1.PromptText = "";
			this.promptedTextBox1.Size = new System.Drawing.Size(111, 21);
			this.promptedTextBox1.TabIndex = 3;
			this.promptedTextBox1.TruncateText = false;
			// 
			// closeImageButton1
			// 
			this.closeImageButton1.BackColor = System.Drawing.Color.Transparent;
			this.closeImageButton1.ForeColor = System.Drawing.Color.Black;
			this.closeImageButton1.Location = new System.Drawing.Point(1, 2);
			this.closeImageButton1.Margin = new System.Windows.Forms.Padding(0);
			this.closeImageButton1.Name = "closeImageButton1";
			this.closeImageButton1.Size = new System.Drawing.Size(17, 17);
			this.closeImageButton1.TabIndex = 4;
			this.closeImageButton1.ToolTip = "";
			this.closeImageButton1.ButtonClick += new Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.CloseImageButtonEx.ButtonClickEventHandler(this.closeImageButton1_ButtonClick);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.promptedTextBox1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.closeImageButton1);
			this.splitContainer1.Size = new System.Drawing.Size(140, 21);
			this.splitContainer1.SplitterDistance = 111;
			this.splitContainer1.TabIndex = 5;
			// 
			// PromptTextBoxWithEnter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.splitContainer1);
			this.MinimumSize = new System.Drawing.Size(140, 21);
			this.Name = "PromptTextBoxWithEnter";
			this.Size = new System.Drawing.Size(140, 21);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
