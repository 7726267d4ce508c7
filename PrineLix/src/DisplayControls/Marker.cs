/*
 * Draws a short text label at a vertical position over a cached copy of the part of the parent's
 * background image that lies behind the control. Setting Pos clamps the position, then queues
 * OnPaint through BeginInvoke. The call uses a PaintEventArgs that wraps a Graphics for the window
 * handle and is kept in p. A resize discards both p and the background copy, so both are rebuilt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	public class Marker : UserControl
	{
		private readonly System.ComponentModel.Container components;
		private Color color = Color.MidnightBlue;
		private string text = "Thr -";
		private Bitmap imageBuffer;
		private Rectangle rect;
		private int pos;
		private float fontSize = 10;
		private PaintEventArgs[] p;

		public Marker()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				imageBuffer?.Dispose();
				p = null;

				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		public int Pos
		{
			get
			{
				return this.pos;
			}
			set
			{
				if (pos != value)
				{
					// fontSize is in pixels (GraphicsUnit.Pixel in OnPaint), so subtracting half
					// of it centres the text on the requested value. The result is clamped to [0,
					// Height - fontSize]. With Height 100, value 3 becomes -2 then 0, and value 98
					// becomes 93 then 90.
					int fontHeight = (int)this.fontSize;
					int maxH = this.Height - fontHeight;
					value -= fontHeight / 2;
					if (value > maxH)
					{
						value = maxH;
					}
					if (value < 0)
					{
						value = 0;
					}
					this.pos = value;
					if (this.p == null)
					{
						this.p = new PaintEventArgs[1] { new PaintEventArgs(Graphics.FromHwnd(this.Handle), new Rectangle(this.Location, this.Size)) };
					}
					
					// Paints straight onto the window outside a WM_PAINT cycle, reusing the cached
					// arguments.
					this.BeginInvoke(new pd(OnPaint), (object[])p);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			imageBuffer?.Dispose();
			this.imageBuffer = null;
			this.p = null;
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			using (Font f = new Font("Microsoft Sans Serif", this.fontSize, GraphicsUnit.Pixel))
			{
				using (SolidBrush b = new SolidBrush(this.color))
				{
					using (Pen p = new Pen(b, 1))
					{
						if (this.imageBuffer == null)
						{
							this.imageBuffer = new Bitmap(this.Width, this.Height, e.Graphics);

							using (Graphics gs = Graphics.FromImage(this.imageBuffer))
							{
								Rectangle rect = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
								if (this.Parent != null && this.Parent.BackgroundImage != null)
								{
									gs.DrawImage(this.Parent.BackgroundImage, rect, this.Left, this.Top, this.Width, this.Height, GraphicsUnit.Pixel);
								}
							}
						}
						
						e.Graphics.DrawImage(this.imageBuffer, 0, 0, this.Width, this.Height);
						e.Graphics.DrawString(this.text, f, b, 0, this.pos);
					}
				}
			}
		}

		private delegate void pd(PaintEventArgs e);

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.BackColor = SystemColors.Control;
			this.Name = "Marker";
		}

		#endregion
	}
}
