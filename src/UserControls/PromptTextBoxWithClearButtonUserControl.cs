/*
 * Places a prompted text box and a clear button side by side and turns raw text changes into a
 * delayed notification. Each change restarts a 300 ms timer and raises TypingText. When the timer
 * fires with its tick count already above zero, the change handler runs again in a finished state:
 * it raises TextChangedAfterTypingInterval and shows the clear button only while text is present.
 * The clear button empties the box so that the delayed event comes at once, then raises
 * TextCleared. The flags ignoreTyping and finishedTyping decide whether a TextChanged call is
 * treated as typing or as finished.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
    public class PromptTextBoxWithClearButtonUserControl : UserControl
    {
        /// <summary>
        /// Set by the clear path so the TextChanged caused by clearing skips the delay; the
        /// finished branch resets it.
        /// </summary>
        private bool ignoreTyping = false;
        /// <summary>
        /// Counts ticks since typing started; a restart of the timer does not reset it, and only
        /// the finishing tick sets it back to 0.
        /// </summary>
        private int timerCount = 0;
        Timer timerTypingText = new Timer();
        /// <summary>
        /// Set by the timer so that its manual call to the change handler takes the finished
        /// branch.
        /// </summary>
        private bool finishedTyping = false;
        public event EventHandler TextCleared;
        public event EventHandler TypingText;
        public event EventHandler TextChangedAfterTypingInterval;
        /// <summary>
        /// Remembers the tooltip text so it can be reapplied when the clear button becomes visible.
        /// </summary>
        private string closeImageButtonToolTip = string.Empty;

        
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
                // Assigning text from code raises TextChanged when the text differs, so it goes
                // through the same delay as typing.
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

        public PromptTextBoxWithClearButtonUserControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Start the timer events
            timerTypingText.Interval = 300;
            timerTypingText.Tick += new EventHandler(this.timerTypingText_Tick);
            
            closeImageButton1.Visible = false;


            promptedTextBox1.TextChanged += new System.EventHandler(this.promptedTextBox1_TextChanged);
            // Panel2 is fixed in InitializeComponent, and with the splitter also fixed, the button
            // column keeps its width while the text box takes any extra width.
            this.splitContainer1.IsSplitterFixed = true;
        }
        
        private void timerTypingText_Tick(object sender, EventArgs e)
        {
            // Because restarts leave timerCount alone, the quiet time is between 300 and 600 ms. A
            // key at 0 ms ticks at 300 ms (count 1) and fires at 600 ms; a second key at 400 ms
            // restarts the timer, which then fires at 700 ms.
            if (timerCount > 0)
            {
                timerCount = 0;
                finishedTyping = true;
                timerTypingText.Stop();
                // The handler ignores its sender; finishedTyping is what routes this call into the
                // finished branch.
                promptedTextBox1_TextChanged(timerTypingText, new EventArgs());
            }
            else
            {
                timerCount++;
            }
        }

        private void promptedTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            if (ignoreTyping == false && finishedTyping == false)
            {
                // Stop followed by Start restarts the full 300 ms interval from this change.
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
                // The clear button is shown only while text remains, so clearing hides it.
                closeImageButton1.Visible = (promptedTextBox1.Text.Length > 0);
                if (closeImageButton1.Visible)
                {
                    // Reassigning the stored text applies it to the newly visible button and turns
                    // that button's tooltip on.
                    CloseImageButtonToolTip = closeImageButtonToolTip;
                }
            }
        }

        private void closeImageButton1_ButtonClick(object sender, EventArgs e)
        {
            // Set before clearing so that, when clearing raises TextChanged, the finished branch
            // runs at once; TextChangedAfterTypingInterval therefore comes before TextCleared.
            ignoreTyping = true;
            promptedTextBox1.Clear();

            if (TextCleared != null)
            {
                TextCleared(this, new EventArgs());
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
            // components is never assigned in InitializeComponent, so it stays null and nothing is
            // disposed through it; the typing timer is released on its own.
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.closeImageButton1 = new Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.CloseImageButtonEx();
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
            this.promptedTextBox1.PromptFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.promptedTextBox1.PromptForeColor = System.Drawing.SystemColors.GrayText;
            this.promptedTextBox1.PromptText = "";
            this.promptedTextBox1.TruncateText = false;
            this.promptedTextBox1.Size = new System.Drawing.Size(39, 21);

            this.promptedTextBox1.TabIndex = 3;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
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
            this.splitContainer1.Panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.splitContainer1.Panel2MinSize = 18;
            this.splitContainer1.Size = new System.Drawing.Size(60, 21);
            this.splitContainer1.SplitterDistance = 39;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 5;
            // 
            // closeImageButton1
            // 
            this.closeImageButton1.BackColor = System.Drawing.Color.Transparent;
            this.closeImageButton1.ForeColor = System.Drawing.Color.Black;
            this.closeImageButton1.Location = new System.Drawing.Point(1, 2);
            this.closeImageButton1.Margin = new System.Windows.Forms.Padding(0);
            this.closeImageButton1.Name = "closeImageButton1";
            this.closeImageButton1.Size = new System.Drawing.Size(20, 21);
            this.closeImageButton1.TabIndex = 4;
            this.closeImageButton1.ToolTip = "";
            this.closeImageButton1.ButtonClick += new Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.CloseImageButtonEx.ButtonClickEventHandler(this.closeImageButton1_ButtonClick);
            // 
            // PromptTextBoxWithClearButtonUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(60, 21);
            this.Name = "PromptTextBoxWithClearButtonUserControl";
            this.Size = new System.Drawing.Size(60, 21);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
