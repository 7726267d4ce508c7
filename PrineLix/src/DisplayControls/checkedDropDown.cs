/*
 * A drop-down checklist: a toggle-style button shows or hides a CheckedListBox, placing it below
 * the button, or above it when the parent lacks room below. Opening grows the control to button
 * plus list height; closing shrinks it back to the button and restores the saved location.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace PrineLix.DisplayControls
{
	public class checkedDropDown : System.Windows.Forms.UserControl
	{

		internal CheckBox ckButton;
		internal CheckedListBox ckBox;
		private readonly IContainer components;
		/// <summary>
		/// Location saved on each opening and restored on closing.
		/// </summary>
		private Point OriginialLocation;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}



		public checkedDropDown()
		{

			InitializeComponent();
			ckBox.Visible = false;

		}


		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			// While the list is open, resizing leaves the button size alone.
			if (ckButton.Checked == false)
			{
				ckButton.Size = this.Size;
			}

		}


		private void InitializeComponent()
		{
			this.ckButton = new System.Windows.Forms.CheckBox();
			this.ckBox = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			//
			// ckButton
			//
			this.ckButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckButton.Location = new System.Drawing.Point(0, 0);
			this.ckButton.Name = "ckButton";
			this.ckButton.Size = new System.Drawing.Size(150, 26);
			this.ckButton.TabIndex = 0;
			this.ckButton.Text = "Test";
			this.ckButton.CheckedChanged += new System.EventHandler(ckButton_CheckedChanged);
			//
			// ckBox
			//
			this.ckBox.CheckOnClick = true;
			this.ckBox.Location = new System.Drawing.Point(0, 26);
			this.ckBox.Name = "ckBox";
			this.ckBox.ScrollAlwaysVisible = true;
			this.ckBox.Size = new System.Drawing.Size(150, 124);
			this.ckBox.TabIndex = 2;
			//
			// checkedDropDown
			//
			this.Controls.Add(this.ckButton);
			this.Controls.Add(this.ckBox);
			this.Name = "checkedDropDown";
			this.Size = new System.Drawing.Size(150, 140);
			this.ResumeLayout(false);

		}
		private void ckButton_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SuspendLayout();
			if (ckButton.Checked == true)
			{
				if (ckBox.Visible == false)
				{
					this.OriginialLocation = this.Location;
					Rectangle pare = this.Parent.RectangleToScreen(this.Parent.ClientRectangle);
					// Example: Y 100, height 26, list 124 gives 250, so the list opens upward if
					// the parent's client height is under 250.
					if ((this.Location.Y + this.Height + ckBox.Height) > pare.Height)
					{
						// Moving up by the list height keeps the button on screen where it was.
						this.Location = new Point(this.Location.X, this.Location.Y - ckBox.Height);
						ckButton.Location = new Point(ckButton.Location.X, ckBox.Height + 1);
						ckBox.Location = new Point(ckBox.Location.X, 0);
						this.Height = ckButton.Height + ckBox.Height;
						ckBox.ScrollAlwaysVisible = true;
						ckBox.Width = this.Width;
						ckBox.Visible = true;
					}
					else
					{
						ckButton.Location = new Point(ckButton.Location.X, 0);
						ckBox.Location = new Point(ckBox.Location.X + 0, ckButton.Height);
						this.Height = ckButton.Height + ckBox.Height;
						ckBox.ScrollAlwaysVisible = true;
						ckBox.Width = this.Width;
						ckBox.Visible = true;
					}
				}
			}
			else
			{
				// Closing collapses the control to just the button.
				this.Height = ckButton.Height;
				ckBox.Visible = false;
				this.Location = this.OriginialLocation;
				ckButton.Location = new Point(ckButton.Location.X, 0);
			}

			this.ResumeLayout(true);
			this.BringToFront();

		}
	}
}
