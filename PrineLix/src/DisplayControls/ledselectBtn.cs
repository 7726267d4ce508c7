using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// A check box drawn as a button with an LED at its left: the LED shows checkedColor while
	/// checked and uncheckedColor otherwise. A bypass button also lights its whole face while checked.
	/// </summary>
	public class ledselectBtn : CheckBox
	{
		private Color _checkedColor = Color.Green;
		private Color _uncheckedColor = Color.White;
		private bool _isBypassButton = true;

		public ledselectBtn()
		{
			// Room for the LED left of the text.
			this.Padding = new Padding(14, 0, 0, 0);
		}

		[Category("Dalvitra")]
		public Color checkedColor
		{
			get { return _checkedColor; }
			set { _checkedColor = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public Color uncheckedColor
		{
			get { return _uncheckedColor; }
			set { _uncheckedColor = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public bool IsBypassButton
		{
			get { return _isBypassButton; }
			set { _isBypassButton = value; Invalidate(); }
		}

		internal Color LedColor
		{
			get { return Checked ? _checkedColor : _uncheckedColor; }
		}

		protected override void OnCheckedChanged(System.EventArgs e)
		{
			Invalidate();
			base.OnCheckedChanged(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			Graphics g = pevent.Graphics;
			if (_isBypassButton && Checked)
			{
				using (SolidBrush face = new SolidBrush(Color.FromArgb(90, _checkedColor)))
					g.FillRectangle(face, 2, 2, Width - 4, Height - 4);
			}
			int d = System.Math.Min(10, Height - 8);
			Rectangle led = new Rectangle(5, (Height - d) / 2, d, d);
			using (SolidBrush b = new SolidBrush(Enabled ? LedColor : SystemColors.Control))
				g.FillEllipse(b, led);
			g.DrawEllipse(Pens.DimGray, led);
		}
	}
}
