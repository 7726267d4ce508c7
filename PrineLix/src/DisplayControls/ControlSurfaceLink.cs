using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Small clickable link button (a shaded rounded square with an arrow) that opens another
	/// control surface; the owner handles Click.
	/// </summary>
	public class ControlSurfaceLink : UserControl
	{
		private Color _fillColor = Color.WhiteSmoke;
		private Color _shadeColor = Color.Gainsboro;

		public ControlSurfaceLink()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.Size = new Size(15, 15);
			this.Cursor = Cursors.Hand;
		}

		[Category("Dalvitra")]
		public Color FillColor
		{
			get { return _fillColor; }
			set { _fillColor = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public Color ShadeColor
		{
			get { return _shadeColor; }
			set { _shadeColor = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(this.BackColor);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			if (Width < 4 || Height < 4) return;
			ExtendedGraphics eg = new ExtendedGraphics(g);
			using (LinearGradientBrush b = new LinearGradientBrush(ClientRectangle, _fillColor, _shadeColor, 45f))
				eg.FillRoundRectangle(b, 0, 0, Width - 1, Height - 1, 3);
			eg.DrawRoundRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1, 3);
			int m = Height / 2;
			using (Pen p = new Pen(Enabled ? Color.Black : SystemColors.GrayText, 1.5f))
			{
				g.DrawLine(p, 3, m, Width - 4, m);
				g.DrawLine(p, Width - 7, m - 3, Width - 4, m);
				g.DrawLine(p, Width - 7, m + 3, Width - 4, m);
			}
		}
	}
}
