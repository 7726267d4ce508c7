using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrineLix
{
	/// <summary>
	/// Rounded rectangles on a Graphics, and the canvas' selection frame.
	/// </summary>
	public class ExtendedGraphics
	{
		private readonly Graphics _graphics;

		public ExtendedGraphics(Graphics graphics)
		{
			_graphics = graphics;
		}

		public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius)
		{
			using (GraphicsPath path = RoundRectangle(x, y, width, height, radius))
				_graphics.DrawPath(pen, path);
		}

		public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
		{
			using (GraphicsPath path = RoundRectangle(x, y, width, height, radius))
				_graphics.FillPath(brush, path);
		}

		/// <summary>
		/// A rectangle's outline with corners of the given radius; the radius is limited to half the
		/// shorter side.
		/// </summary>
		internal static GraphicsPath RoundRectangle(float x, float y, float width, float height, float radius)
		{
			float r = System.Math.Min(radius, System.Math.Min(width, height) / 2f);
			GraphicsPath path = new GraphicsPath();
			if (r <= 0)
			{
				path.AddRectangle(new RectangleF(x, y, width, height));
				return path;
			}
			float d = 2 * r;
			path.AddArc(x, y, d, d, 180, 90);
			path.AddArc(x + width - d, y, d, d, 270, 90);
			path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
			path.AddArc(x, y + height - d, d, d, 90, 90);
			path.CloseFigure();
			return path;
		}

		/// <summary>
		/// Dashed frame with grab handles at the corners, drawn just inside the rectangle.
		/// </summary>
		public static void DrawObjectSelection(Graphics g, Rectangle r)
		{
			using (Pen p = new Pen(Color.Blue, 1f) { DashStyle = DashStyle.Dash })
				g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
			const int h = 5;
			foreach (Point c in new[] { new Point(r.Left, r.Top), new Point(r.Right - h, r.Top), new Point(r.Left, r.Bottom - h), new Point(r.Right - h, r.Bottom - h) })
			{
				g.FillRectangle(Brushes.White, c.X, c.Y, h, h);
				g.DrawRectangle(Pens.Blue, c.X, c.Y, h - 1, h - 1);
			}
		}
	}
}
