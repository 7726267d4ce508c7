using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Round two-state lamp: ColorOn while Active, ColorOff otherwise.
	/// </summary>
	public class Led : UserControl
	{
		private bool _active;
		private Color _colorOn = Color.Red;
		private Color _colorOff = Color.Lavender;

		public Led()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			this.Size = new Size(10, 10);
		}

		[Category("Dalvitra")]
		public bool Active
		{
			get { return _active; }
			set { if (_active != value) { _active = value; Invalidate(); } }
		}

		[Category("Dalvitra")]
		public Color ColorOn
		{
			get { return _colorOn; }
			set { _colorOn = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public Color ColorOff
		{
			get { return _colorOff; }
			set { _colorOff = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			using (SolidBrush b = new SolidBrush(_active ? _colorOn : _colorOff))
				e.Graphics.FillEllipse(b, r);
			e.Graphics.DrawEllipse(Pens.DimGray, r);
		}
	}
}
