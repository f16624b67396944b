/*
 * Provides a 16 by 16 flat close button as a user control and relays the inner button's click as
 * its own ButtonClick event, with this control as sender. The button shows a one-pixel border
 * while the pointer is over it, and the ToolTip property keeps its text on the inner button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls
{
	/// <summary>
	/// DefaultEvent makes ButtonClick the event that the designer wires up when the control is
	/// double-clicked.
	/// </summary>
	[DefaultEvent("ButtonClick")]
	public class CloseImageButtonEx : System.Windows.Forms.UserControl
	{
		public delegate void ButtonClickEventHandler (object sender, EventArgs e);

		[Category("Action"), Description("Occures when the button is clicked")]
		public event ButtonClickEventHandler ButtonClick;
		private ToolTip buttonCloseToolTip = new ToolTip();
		public string ToolTip
		{
			get
			{
				return buttonCloseToolTip.GetToolTip(buttonClose);
			}
			set
			{
				buttonCloseToolTip.SetToolTip(buttonClose, value);
				// Assigning any text also switches the tooltip back on, so a tooltip that was
				// deactivated becomes active again.
				buttonCloseToolTip.Active = true;
			}
		}

		// enum describing the different image types for the close button
		private enum CloseButtonImage
		{
			CloseButtonImageRegular = 0,
			CloseButtonImageMouseEnter,
			CloseButtonImageMouseDown
		};

		// constructor
		public CloseImageButtonEx()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Here components owns the image list, so disposing it releases the images; the tooltip
			// is released on its own.
			if (disposing)
			{
				buttonCloseToolTip.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.ImageList imageListCloseButton;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ralvelia.ElnoLin.Gui.FindTextPanel.UserControls.CloseImageButtonEx));
			this.imageListCloseButton = new System.Windows.Forms.ImageList(this.components);
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// imageListCloseButton
			// 
			this.imageListCloseButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCloseButton.ImageStream")));
			this.imageListCloseButton.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListCloseButton.Images.SetKeyName(0, "X.png");
			this.imageListCloseButton.Images.SetKeyName(1, "X.png");
			this.imageListCloseButton.Images.SetKeyName(2, "X.png");
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.FlatAppearance.BorderSize = 0;
			this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.Location = new System.Drawing.Point(0, 0);
			this.buttonClose.Margin = new System.Windows.Forms.Padding(0);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(16, 16);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseDown);
			this.buttonClose.MouseEnter += new System.EventHandler(this.buttonClose_MouseEnter);
			this.buttonClose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseUp);
			// 
			// CloseImageButtonEx
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.buttonClose);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CloseImageButton";
			this.Size = new System.Drawing.Size(16, 16);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			if (this.ButtonClick != null)
			{
				// The sender is this control rather than the inner button, so handlers receive the
				// CloseImageButtonEx they subscribed to.
				this.ButtonClick(this, e);
			}
		}

		private void buttonClose_MouseEnter(object sender, System.EventArgs e)
		{
			// Border sizes 1 and 0 show and hide the outline for the flat style set in
			// InitializeComponent; MouseLeave restores 0.
			buttonClose.FlatAppearance.BorderSize= 1;
		}

		private void buttonClose_MouseLeave(object sender, System.EventArgs e)
		{
			buttonClose.FlatAppearance.BorderSize = 0;
		}

		private void buttonClose_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void buttonClose_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	}
}
