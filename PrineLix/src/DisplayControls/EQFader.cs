/*
 * A vertical fader: a slider image moves over a cached background of a guide line and tick marks,
 * and its position follows Value. Value is clamped to Minimum..Maximum, and MoveSlider turns it
 * into the slider's Top. The mouse and keyboard handlers all change the control by assigning
 * Value, which raises ValueChanged when the number actually changes. Tick values are converted to
 * pixel rows when assigned and again on every resize. The background bitmap is rebuilt only after
 * a resize or a tick color change, and each paint composes it with the slider in a second bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Summary description for EQFader.
	/// </summary>
	public class EQFader : UserControl
	{
		/// <summary>
		/// A plain holder for the slider image and its position, not a child control; Width and
		/// Height come from the image and are 0 while no image is set.
		/// </summary>
		private class Slider
		{
			private Image _image;
			private Point _location;

			public Slider()
			{
				_location.X = 0;
				_location.Y = 0;
			}

			public Image Image
			{
				get
				{
					return _image;
				}
				set
				{
					_image = value;
				}
			}

			public Point Location
			{
				get
				{
					return _location;
				}
			}

			public int Left
			{
				get
				{
					return _location.X;
				}
				set
				{
					_location.X = value;
				}
			}

			public int Top
			{
				get
				{
					return _location.Y;
				}
				set
				{
					_location.Y = value;
				}
			}

			public int Width
			{
				get
				{
					if (_image == null) return 0;
					return _image.Width;
				}
			}

			public int Height
			{
				get
				{
					if (_image == null) return 0;
					return _image.Height;
				}
			}
		}

		/// <summary>
		/// Static, so every fader shares one image; the first constructor to run loads it.
		/// </summary>
		private static Image faderImage;
		private readonly EQFader.Slider picSlider;
		private int _offset = 0;
		private int _zeroValue = 50;
		private int _minValue = 0;
		private int _maxValue = 100;
		private int _value;
		private int _smallChange = 1;
		/// <summary>
		/// Each tick list is kept as two arrays: the values and the pixel rows computed from them;
		/// OnPaint draws only the row arrays.
		/// </summary>
		private int[] _LargetickMarks = new int[2];
		private int[] _smalltickMarks = new int[2];
		private int[] _LargetickMarksoffset = new int[2];
		private int[] _smalltickMarksoffset = new int[2];
		private bool _dragModeEnabled;
		private readonly Container components;
		private bool _showBorder = true;
		private Rectangle dest;
		/// <summary>
		/// Covers the whole slider image; OnPaint stretches it into dest, which is w - 4 pixels
		/// wide.
		/// </summary>
		private readonly Rectangle src;
		private Color _tickColor = Color.Black;
		private int w;
		private int h;
		private Bitmap _backBuffer;
		private Pen penSmallTick;
		private Pen penLargeTick;

		public EQFader()
		{
			InitializeComponent();

			for (int j = 0; j < _LargetickMarks.Length; j++)
			{
				_LargetickMarks[j] = 0;
				_smalltickMarks[j] = 0;
				_LargetickMarksoffset[j] = 0;
				_smalltickMarksoffset[j] = 0;
			}

			if (faderImage == null)
			{
				faderImage = ImageLibrary.Images.getEQFader();
			}
			picSlider = new EQFader.Slider();
			picSlider.Image = faderImage;
			// Uses the Width at construction time; OnResize recomputes it. The extra -2 matches
			// the -2 that OnPaint applies to the guide line and tick lines.
			picSlider.Left = (this.Width / 2) - (picSlider.Width / 2) - 2;

			src = new Rectangle(0, 0, picSlider.Width, picSlider.Height);

			penSmallTick = new Pen(_tickColor, 1f);
			penLargeTick = new Pen(_tickColor, 2f);
		}
		#region Control Overrides
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

				// Window parameters are read when the handle is created, so the border flag takes
				// effect only at that point.
				if (_showBorder)
				{
					cp.ExStyle |= 0x0200;
				}

				return cp;
			}
		}
		#endregion
		#region IDisposable Members
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				penSmallTick.Dispose();
				penLargeTick.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Designer Crap
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "EQFader";
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EQFader_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picSlider_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EQFader_MouseDown);
		}
		#endregion
		#region Properties
		[Bindable(true)]
		[Description("The zero position value of the slider")]
		[Category("Dalvitra")]
		[DefaultValue(50)]
		public int ZeroValue
		{
			get { return _zeroValue; }
			set
			{
				// Clamps against the limits in force at the moment of assignment; later changes to
				// Minimum or Maximum do not re-clamp it.
				if (value > _maxValue)
				{
					value = _maxValue;
				}
				if (value < _minValue)
				{
					value = _minValue;
				}
				_zeroValue = value; 
			}
		}

		#region Basic Slider Properties
		[DefaultValue(0)]
		[Description("The minimum value of the slider")]
		[Bindable(true)]
		[Category("Dalvitra")]
		public int Minimum
		{
			get { return _minValue; }
			set
			{
				_minValue = value;
				// Moving the limit past the current value goes through the Value setter, which
				// clamps, moves the slider and raises ValueChanged. Otherwise only the pixel
				// mapping has changed, so the slider is just repositioned.
				if (_value < _minValue)
				{
					Value = _minValue;
				}
				else
				{
					MoveSlider();
					this.Invalidate();
				}
			}
		}

		[Category("Dalvitra")]
		[Description("The value of the slider")]
		[Bindable(true)]
		[DefaultValue(1)]
		public int Value
		{
			get { return _value; }
			set
			{
				if (value < _minValue)
				{
					value = _minValue;
				}
				if (value > _maxValue)
				{
					value = _maxValue;
				}
				// Assigning the current value does nothing, so ValueChanged fires only on a real
				// change; MoveSlider invalidates the control.
				if (value != _value)
				{
					_value = value;
					MoveSlider();
					if (ValueChanged != null)
					{
						ValueChanged(this, new System.EventArgs());
					}
				}
			}
		}


		[Bindable(true)]
		[Category("Dalvitra")]
		[DefaultValue(100)]
		[Description("The maximum value of the slider")]
		public int Maximum
		{
			get { return _maxValue; }
			set
			{
				_maxValue = value;
				if (_value > _maxValue)
				{
					Value = _maxValue;
				}
				else
				{
					MoveSlider();
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Optical Properties
		[Description("the values at which Small Tick Marks should be placed")]
		[Category("Dalvitra")]
		public int[] LargeTickMarks
		{
			get
			{
				return _LargetickMarks;
			}
			set
			{
				// The value must not be null. Rows are computed from the current Height and slider
				// height, which is why OnResize assigns the arrays to themselves.
				_LargetickMarksoffset = new int[value.Length];
				int z = 0;
				foreach (int j in value)
				{
					_LargetickMarksoffset[z++] = valueToXOffset(j);
				}
				_LargetickMarks = value;
				this.Invalidate();
			}
		}

		[Category("Dalvitra")]
		[Description("the values at which Small Tick Marks should be placed")]
		public int[] SmallTickMarks
		{
			get
			{
				return _smalltickMarks;
			}
			set
			{
				_smalltickMarksoffset = new int[value.Length];
				int z = 0;
				foreach (int j in value)
				{
					_smalltickMarksoffset[z++] = valueToXOffset(j);
				}
				_smalltickMarks = value;
				this.Invalidate();
			}
		}

		[Description("The number of positions the slider moves in response to keyboard input")]
		[Bindable(true)]
		[Category("Dalvitra")]
		[DefaultValue(1)]
		public int SmallChange
		{
			get { return _smallChange; }
			set { _smallChange = value; this.Invalidate(); }
		}
		#endregion

		[DefaultValue(typeof(Color), "System.Drawing.Color.Black")]
		[Bindable(true)]
		[Category("Dalvitra")]
		[Description("The of the tick marks")]
		public Color TickColor
		{
			get { return _tickColor; }
			set
			{
				// The old pens are disposed and the back buffer is dropped, so the next paint
				// redraws the ticks and guide line in the new color.
				penSmallTick?.Dispose();
				penLargeTick?.Dispose();

				_tickColor = value;
				lock (this)
				{
					if (_backBuffer != null)
					{
						_backBuffer.Dispose();
						_backBuffer = null;
					}
				}
				penSmallTick = new Pen(_tickColor, 1f);
				penLargeTick = new Pen(_tickColor, 2f);
				this.Invalidate();
			}
		}

		#region EQFader specific properties

		[Description("offset from bottom of control")]
		[Category("Dalvitra")]
		[DefaultValue(0)]
		public int offset
		{
			get { return _offset; }
			set {
				_offset = value;
				MoveSlider();
				this.Invalidate(); 
			}
		}

		[Category("Dalvitra")]
		[Bindable(true)]
		[Description("Should a border be shown")]
		[DefaultValue(true)]
		public bool ShowBorder
		{
			get { return _showBorder; }
			set { _showBorder = value; this.Invalidate(); }
		}
		#endregion
		#endregion

		#region Events
		[Description("Occurs when the slider is moved")]
		[Category("Dalvitra")]
		public event System.EventHandler ValueChanged;
		#endregion

		#region Paint And Resize
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);

			// Drops the cached background so OnPaint rebuilds it at the new size.
			_backBuffer = null;

			w = this.Width;
			h = this.Height;

			// Keep slider centered
			picSlider.Left = (w / 2) - (picSlider.Width / 2) - 2;

			// Assigning the arrays to themselves recomputes their pixel rows for the new height.
			LargeTickMarks = _LargetickMarks;
			SmallTickMarks = _smalltickMarks;
			MoveSlider();
			dest = new Rectangle(0, 0, w, picSlider.Height);
			this.Invalidate();
		}

		/// <summary>
		/// Left empty so the background is not erased before OnPaint, which covers the whole client
		/// area itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Don't allow the background to paint
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_backBuffer == null)
			{
				// Create the back buffer
				_backBuffer = new Bitmap(w, h, e.Graphics);
				using (Graphics g = Graphics.FromImage(_backBuffer))
				{
					// fill in background
					g.Clear(this.BackColor);

					//draw center guide line
					g.FillRectangle(penSmallTick.Brush, ((w / 2) - 3), ((picSlider.Height / 2)), 2, (h - _offset - picSlider.Height));
					
					//draw tics
					foreach (int i in _LargetickMarksoffset)
					{
						// Large ticks run from x = 3 to w/2 - 7 and from w/2 + 3 to w - 7, leaving
						// a gap around the guide line.
						g.DrawLine(penLargeTick, 3, i, (w / 2) - 5 - 2, i);
						g.DrawLine(penLargeTick, (w / 2) + 5 - 2, i, w - 5 - 2, i);
					}
					foreach (int i in _smalltickMarksoffset)
					{
						// Small ticks are inset further on both sides (x = 8 to w/2 - 11 and w/2 +
						// 7 to w - 11), so they appear shorter than the large ticks.
						g.DrawLine(penSmallTick, 8, i, (w / 2) - 9 - 2, i);
						g.DrawLine(penSmallTick, (w / 2) + 9 - 2, i, w - 9 - 2, i);
					}
				}
			}
			dest = new Rectangle(picSlider.Left, picSlider.Top, w - 4, picSlider.Height);

			// Use another buffer to prevent control flashing
			using (Bitmap frontBuffer = new Bitmap(w, h, e.Graphics))
			{
				using (Graphics g = Graphics.FromImage(frontBuffer))
				{
					g.DrawImage(_backBuffer, 0, 0);
					g.DrawImage(picSlider.Image, dest, src, GraphicsUnit.Pixel);
					e.Graphics.DrawImage(frontBuffer, 0, 0);
				}
			}
		}
		#endregion

		#region Mouse And KeyBoard Events
		private void EQFader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// See if the click took place on the slider
			if (e.Y > (picSlider.Location.Y + picSlider.Height))
			{
				// A higher y means a lower value, so a click below the slider steps down by one
				// and a click above steps up; a click on the slider starts dragging.
				Value -= 1;
			}
			else if (e.Y < (picSlider.Location.Y))
			{
				Value += 1;
			}
			else
			{
				_dragModeEnabled = true;
			}
		}

		private void EQFader_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.Focused)
			{
				switch (e.KeyCode)
				{
					// Prior and Next are Page Up and Page Down, which move 10 steps; the arrow
					// keys move 1. The Value setter clamps all of them.
					case Keys.Prior: Value += 10; break;
					case Keys.Next: Value -= 10; break;
					case Keys.Up: Value += 1; break;
					case Keys.Down: Value -= 1; break;
				}
			}
		}

		int ans;
		double dist,num,den;
		private void picSlider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// If we are in drag mode, then track mouse movements
			if (_dragModeEnabled)
			{
				// Maps the pointer so that the slider centre at the top gives Maximum and
				// at the bottom gives Minimum. With Height 200, slider 20 and offset 0, den = -180: e.Y
				// 10 gives 100 and e.Y 190 gives 0. The Value setter clamps values past either
				// end.
				dist = _maxValue - _minValue;
				num = e.Y - picSlider.Height / 2d;
				den = (_offset + picSlider.Height - this.Height);

				// The int cast truncates toward zero before Value clamps the result.
				ans = _minValue + (int)(dist * (1 + num/den));
				Value = ans;
			}
		}

		private void picSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // True only when Ctrl is the sole modifier; Ctrl+Shift does not count.
            bool ctrlDown = (Control.ModifierKeys == Keys.Control);

            // If "Ctrl" key is pressed, then reset to zero value
            if (e.Button == MouseButtons.Left & ctrlDown)
            {
                Value = _zeroValue;
            }
                // Any button release ends the drag.
                _dragModeEnabled = false;
        }
		#endregion

		#region Private helper methods
		/// <summary>
		/// Moves the slider by delta pixels within the track from 0 to Height - offset - slider
		/// height, then derives the value back from the new position.
		/// </summary>
		private void MoveSlider(int delta)
		{
			// See if we are past maximum or minimum limits
			if (delta < 0 && ((picSlider.Top + delta) <= 0))
			{
				// Don't allow the slider to come off the top
				picSlider.Top = 0;
			}
			else if (delta > 0 && ((picSlider.Top + picSlider.Height + delta) >= (this.Height - _offset)))
			{
				// Don't allow the slider to come off the bottom
				picSlider.Top = this.Height - _offset - picSlider.Height;
			}
			else
			{
				// Move the slider vertically the amount specified by delta
				picSlider.Top += delta;
			}
			CalculateSliderValue();
			this.Invalidate();
		}

		private void MoveSlider()
		{
			//move the slider based on the _value prop
			int range = _maxValue - _minValue;
			float factor = (float)(_value - _minValue) / (float)range;
			// Example: Minimum 0, Maximum 100, Value 75, Height 200, offset 0, slider 20. The
			// track is 180, factor is 0.75 and value is 135, so Top becomes 180 - 135 = 45.
			int value = (Convert.ToInt32(factor * (float)(this.Height - _offset - picSlider.Height)));
			picSlider.Top = (this.Height - _offset - picSlider.Height) - value;
			this.Invalidate();
		}

		private void CalculateSliderValue()
		{
			//calculate and set slider value based on position
			int max = this.Height - _offset - picSlider.Height;
			// This inverts MoveSlider. Using the example there, Top 45 over max 180 times 100
			// gives 25, so _value becomes 100 - 25 = 75. It writes _value directly, so the Value
			// setter's clamping and change check are skipped, and ValueChanged is raised every
			// time.
			int valueqq = Convert.ToInt32((float)picSlider.Top / (float)max * ((Math.Abs(_maxValue) + Math.Abs(_minValue))));
			if (_maxValue >= 0) _value = _maxValue - valueqq;
			else _value = _maxValue + valueqq;
			if (ValueChanged != null)
				ValueChanged(this, new System.EventArgs());
		}

		private int valueToXOffset(int value)
		{
			int max = this.Height - _offset - picSlider.Height;
			// Scales by value / _maxValue only, so Minimum plays no part. Example: value 50,
			// Maximum 100, Height 200, slider 20, offset 0. The track is 180 and valueqq is 90, so
			// the row is 200 - 90 - 10 = 100.
			int valueqq = Convert.ToInt32((float)value / _maxValue * (float)(max));
			return (this.Height - valueqq - ((picSlider.Height) / 2) - _offset);
		}
		#endregion

		protected override void OnLostFocus(EventArgs e)
		{
			// Focus is shown through the tick color: IndianRed while focused, black otherwise.
			// Each change rebuilds the pens and the background.
			TickColor = Color.Black;
			base.OnLostFocus(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			TickColor = Color.IndianRed;
			base.OnGotFocus(e);
		}

	}
}
