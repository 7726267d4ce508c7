using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Rotary knob: Value from Minimum to Maximum is shown as a pointer swept over 270 degrees,
	/// from 7:30 (Minimum) clockwise to 4:30 (Maximum). Scale marks every LargeChange/SmallChange.
	/// Arrow keys and page keys turn it unless readOnly.
	/// </summary>
	public class KnobControl : UserControl
	{
		private const float START_ANGLE = 135f;
		private const float SWEEP = 270f;
		private int _minimum = 0;
		private int _maximum = 100;
		private int _value;
		private int _smallChange = 1;
		private int _largeChange = 10;
		private bool _showSmallScale = false;
		private bool _showLargeScale = true;
		private bool _readOnly = false;
		private uint _borderWidth = 2;
		private Color _knobBackgroundColor = Color.White;

		public KnobControl()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.Name = "KnobControl";
		}

		#region Properties
		[Category("Dalvitra")]
		public int Minimum
		{
			get { return _minimum; }
			set { _minimum = value; if (_value < _minimum) _value = _minimum; Invalidate(); }
		}

		[Category("Dalvitra")]
		public int Maximum
		{
			get { return _maximum; }
			set { _maximum = value; if (_value > _maximum) _value = _maximum; Invalidate(); }
		}

		/// <summary>
		/// Clamped to Minimum..Maximum.
		/// </summary>
		[Category("Dalvitra")]
		public int Value
		{
			get { return _value; }
			set
			{
				if (value > _maximum) value = _maximum;
				if (value < _minimum) value = _minimum;
				_value = value;
				Invalidate();
			}
		}

		[Category("Dalvitra")]
		public int SmallChange
		{
			get { return _smallChange; }
			set { _smallChange = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public int LargeChange
		{
			get { return _largeChange; }
			set { _largeChange = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public bool ShowSmallScale
		{
			get { return _showSmallScale; }
			set { _showSmallScale = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public bool ShowLargeScale
		{
			get { return _showLargeScale; }
			set { _showLargeScale = value; Invalidate(); }
		}

		[Description("Display only: keys do not turn the knob")]
		[Category("Dalvitra")]
		public bool readOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		[Category("Dalvitra")]
		public uint borderWidth
		{
			get { return _borderWidth; }
			set { _borderWidth = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public Color knobBackgroundColor
		{
			get { return _knobBackgroundColor; }
			set { _knobBackgroundColor = value; Invalidate(); }
		}
		#endregion

		/// <summary>
		/// Angle in degrees (GDI+ convention, clockwise from 3 o'clock) for a value.
		/// </summary>
		internal float ValueToAngle(int value)
		{
			int range = _maximum - _minimum;
			if (range <= 0) return START_ANGLE;
			return START_ANGLE + SWEEP * (value - _minimum) / range;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(this.BackColor);
			int size = Math.Min(this.Width, this.Height);
			float cx = this.Width / 2f;
			float cy = this.Height / 2f;
			float outer = size / 2f - 1;
			float knob = outer - 4;
			if (knob < 2) return;

			using (Pen scale = new Pen(this.ForeColor, 1f))
			{
				if (_showSmallScale && _smallChange > 0)
				{
					for (int v = _minimum; v <= _maximum; v += _smallChange)
						DrawMark(g, scale, cx, cy, outer - 2, outer, ValueToAngle(v));
				}
				if (_showLargeScale && _largeChange > 0)
				{
					for (int v = _minimum; v <= _maximum; v += _largeChange)
						DrawMark(g, scale, cx, cy, outer - 4, outer, ValueToAngle(v));
					DrawMark(g, scale, cx, cy, outer - 4, outer, ValueToAngle(_maximum));
				}
			}

			RectangleF body = new RectangleF(cx - knob, cy - knob, 2 * knob, 2 * knob);
			using (SolidBrush b = new SolidBrush(this.Enabled ? _knobBackgroundColor : SystemColors.Control))
			using (Pen border = new Pen(Color.DimGray, _borderWidth))
			using (Pen pointer = new Pen(this.Enabled ? Color.Black : SystemColors.GrayText, 2f))
			{
				g.FillEllipse(b, body);
				if (_borderWidth > 0) g.DrawEllipse(border, body);
				DrawMark(g, pointer, cx, cy, 0, knob - _borderWidth, ValueToAngle(_value));
			}
		}

		private static void DrawMark(Graphics g, Pen p, float cx, float cy, float r1, float r2, float angle)
		{
			double a = angle * Math.PI / 180.0;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			g.DrawLine(p, cx + r1 * c, cy + r1 * s, cx + r2 * c, cy + r2 * s);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!_readOnly)
			{
				switch (e.KeyCode)
				{
					case Keys.Up: case Keys.Right: Value += _smallChange; break;
					case Keys.Down: case Keys.Left: Value -= _smallChange; break;
					case Keys.Prior: Value += _largeChange; break;
					case Keys.Next: Value -= _largeChange; break;
				}
			}
			base.OnKeyDown(e);
		}
	}
}
