using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Vertical level fader: integer Value from Minimum (bottom) to Maximum (top), tick marks, a heavy
	/// zero mark at ZeroValue, and an optional offset marker (a triangle left of the track).
	/// </summary>
	public class AVFader : UserControl
	{
		private const int SLIDER_HEIGHT = 20;
		private int _minValue = 0;
		private int _maxValue = 100;
		private int _value;
		private int _zeroValue = 50;
		private int _offset = 0;
		private int _faderLeftOffset = 0;
		private int _offsetValue = 0;
		private bool _offsetVisible = false;
		private bool _offsetEnabled = true;
		private Color _offsetColor = Color.Green;
		private Color _tickColor = Color.Black;
		private int[] _largeTickMarks = new int[0];
		private int[] _smallTickMarks = new int[0];
		private bool _grayOnDisable = true;
		private bool _showBorder = true;
		private bool _selected;
		private bool _dragSlider;
		private bool _dragOffset;

		public AVFader()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.Selectable, true);
			this.Name = "AVFader";
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (_showBorder)
				{
					cp.ExStyle |= 0x0200;
				}
				return cp;
			}
		}

		#region Properties
		[Category("Dalvitra")]
		[DefaultValue(0)]
		public int Minimum
		{
			get { return _minValue; }
			set { _minValue = value; if (_value < _minValue) Value = _minValue; Invalidate(); }
		}

		[Category("Dalvitra")]
		[DefaultValue(100)]
		public int Maximum
		{
			get { return _maxValue; }
			set { _maxValue = value; if (_value > _maxValue) Value = _maxValue; Invalidate(); }
		}

		/// <summary>
		/// Clamped to Minimum..Maximum; ValueChanged fires only on a real change.
		/// </summary>
		[Category("Dalvitra")]
		public int Value
		{
			get { return _value; }
			set
			{
				value = Clamp(value);
				if (value != _value)
				{
					_value = value;
					Invalidate();
					ValueChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		[Category("Dalvitra")]
		[DefaultValue(50)]
		public int ZeroValue
		{
			get { return _zeroValue; }
			set { _zeroValue = value; Invalidate(); }
		}

		[Description("offset from bottom of control")]
		[Category("Dalvitra")]
		public int offset
		{
			get { return _offset; }
			set { _offset = value; Invalidate(); }
		}

		[Description("shift of the fader track to the right, making room for the offset marker")]
		[Category("Dalvitra")]
		public int faderLeftOffset
		{
			get { return _faderLeftOffset; }
			set { _faderLeftOffset = value; Invalidate(); }
		}

		/// <summary>
		/// Position of the offset marker, clamped like Value; offsetValueChanged fires on a real change.
		/// </summary>
		[Category("Dalvitra")]
		public int offsetValue
		{
			get { return _offsetValue; }
			set
			{
				value = Clamp(value);
				if (value != _offsetValue)
				{
					_offsetValue = value;
					Invalidate();
					offsetValueChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		[Category("Dalvitra")]
		public bool offsetVisible
		{
			get { return _offsetVisible; }
			set { _offsetVisible = value; Invalidate(); }
		}

		[Description("Can the offset marker be dragged")]
		[Category("Dalvitra")]
		public bool offsetEnabled
		{
			get { return _offsetEnabled; }
			set { _offsetEnabled = value; }
		}

		[Category("Dalvitra")]
		public Color offsetColor
		{
			get { return _offsetColor; }
			set { _offsetColor = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public Color TickColor
		{
			get { return _tickColor; }
			set { _tickColor = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public int[] LargeTickMarks
		{
			get { return _largeTickMarks; }
			set { _largeTickMarks = value ?? new int[0]; Invalidate(); }
		}

		[Category("Dalvitra")]
		public int[] SmallTickMarks
		{
			get { return _smallTickMarks; }
			set { _smallTickMarks = value ?? new int[0]; Invalidate(); }
		}

		[Description("Draw the fader gray while disabled")]
		[Category("Dalvitra")]
		public bool GrayOnDisable
		{
			get { return _grayOnDisable; }
			set { _grayOnDisable = value; Invalidate(); }
		}

		[Category("Dalvitra")]
		public bool ShowBorder
		{
			get { return _showBorder; }
			set { _showBorder = value; Invalidate(); }
		}

		[Description("Draw the fader highlighted")]
		[Category("Dalvitra")]
		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; Invalidate(); }
		}

		[Description("The mixer input this fader sets")]
		[Category("Dalvitra")]
		public int Channel { get; set; }

		[Category("Dalvitra")]
		public event EventHandler ValueChanged;

		[Category("Dalvitra")]
		public event EventHandler offsetValueChanged;
		#endregion

		#region Value and position mapping
		private int Clamp(int value)
		{
			if (value > _maxValue) value = _maxValue;
			if (value < _minValue) value = _minValue;
			return value;
		}

		private int Track
		{
			get { return Math.Max(1, this.Height - _offset - SLIDER_HEIGHT); }
		}

		/// <summary>
		/// The y of the slider centre for a value: Maximum at the top, Minimum at the bottom.
		/// </summary>
		internal int ValueToY(int value)
		{
			int range = _maxValue - _minValue;
			if (range <= 0) return SLIDER_HEIGHT / 2;
			return SLIDER_HEIGHT / 2 + (int)Math.Round((double)(_maxValue - value) * Track / range);
		}

		internal int YToValue(int y)
		{
			int range = _maxValue - _minValue;
			return Clamp(_maxValue - (int)Math.Round((double)(y - SLIDER_HEIGHT / 2) * range / Track));
		}
		#endregion

		#region Paint
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(this.BackColor);
			bool gray = !this.Enabled && _grayOnDisable;
			Color tick = gray ? SystemColors.GrayText : (_selected || this.Focused ? Color.IndianRed : _tickColor);
			int cx = (this.Width + _faderLeftOffset) / 2;

			using (Pen small = new Pen(tick, 1f))
			using (Pen large = new Pen(tick, 2f))
			using (Pen zero = new Pen(tick, 3f))
			{
				g.FillRectangle(small.Brush, cx - 2, SLIDER_HEIGHT / 2, 3, Track);
				foreach (int v in _largeTickMarks)
				{
					int y = ValueToY(v);
					g.DrawLine(v == _zeroValue ? zero : large, _faderLeftOffset + 3, y, cx - 5, y);
					g.DrawLine(v == _zeroValue ? zero : large, cx + 5, y, this.Width - 5, y);
				}
				foreach (int v in _smallTickMarks)
				{
					int y = ValueToY(v);
					g.DrawLine(small, _faderLeftOffset + 8, y, cx - 7, y);
					g.DrawLine(small, cx + 7, y, this.Width - 9, y);
				}
			}

			if (_offsetVisible)
			{
				int y = ValueToY(_offsetValue);
				using (SolidBrush b = new SolidBrush(gray ? SystemColors.GrayText : _offsetColor))
				{
					g.FillPolygon(b, new Point[] { new Point(0, y - 4), new Point(_faderLeftOffset + 5, y), new Point(0, y + 4) });
				}
			}

			Rectangle cap = new Rectangle(_faderLeftOffset + 2, ValueToY(_value) - SLIDER_HEIGHT / 2, this.Width - _faderLeftOffset - 6, SLIDER_HEIGHT - 1);
			using (SolidBrush face = new SolidBrush(gray ? SystemColors.Control : Color.Gainsboro))
			using (Pen edge = new Pen(gray ? SystemColors.GrayText : Color.DimGray))
			{
				g.FillRectangle(face, cap);
				g.DrawRectangle(edge, cap);
				g.DrawLine(edge, cap.Left + 2, cap.Top + cap.Height / 2, cap.Right - 2, cap.Top + cap.Height / 2);
			}
		}
		#endregion

		#region Mouse and keyboard
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.Focus();
			if (e.Button != MouseButtons.Left) return;
			int y = ValueToY(_value);
			if (_offsetVisible && _offsetEnabled && e.X <= _faderLeftOffset + 5 && Math.Abs(e.Y - ValueToY(_offsetValue)) <= 5)
			{
				_dragOffset = true;
			}
			else if (e.Y < y - SLIDER_HEIGHT / 2)
			{
				Value += 1;
			}
			else if (e.Y > y + SLIDER_HEIGHT / 2)
			{
				Value -= 1;
			}
			else
			{
				_dragSlider = true;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragSlider) Value = YToValue(e.Y);
			else if (_dragOffset) offsetValue = YToValue(e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ctrl+click returns the fader to its zero mark.
			if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
			{
				Value = _zeroValue;
			}
			_dragSlider = false;
			_dragOffset = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Value += Math.Sign(e.Delta);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Up: case Keys.Down: return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Prior: Value += 10; break;
				case Keys.Next: Value -= 10; break;
				case Keys.Up: Value += 1; break;
				case Keys.Down: Value -= 1; break;
			}
			base.OnKeyDown(e);
		}

		protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
		protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }
		protected override void OnEnabledChanged(EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }
		#endregion
	}
}
