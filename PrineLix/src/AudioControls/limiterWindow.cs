/*
 * Draws a limiter's input-to-output transfer curve on a fixed 60 dB grid and lets the user drag a
 * threshold handle and a ratio handle to change the attached limiterFunc. The grid and the unity
 * diagonal are rendered once per resize into a bitmap, and OnPaint copies that bitmap before
 * drawing the knee, the slope and an optional meter line from the limiter's Threshold, Ratio and
 * Meter_input_dBu. Limiter events and the shared input-trace flag all lead to Repaint. Repaint
 * either invalidates at once or posts the invalidation through BeginInvoke. OnPaint stores the
 * handle pixel positions in fields, and the mouse handlers use those fields for hit testing and
 * for turning drags back into threshold and ratio values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using static CalmeVan.CalmeVanConstants;

namespace PrineLix.AudioControls
{
	public class limiterWindow : UserControl
	{
		/// <summary>
		/// While true, Repaint calls Invalidate directly on the calling thread instead of posting
		/// through BeginInvoke; the mouse handlers set it around their own writes to the limiter.
		/// </summary>
		public bool localUpdate = false;
		private limiterFunc _limiter = null;

		/// <summary>
		/// Static, so every instance with an attached limiter subscribes its Repaint here, and
		/// toggling inputTrace on one control redraws all of them.
		/// </summary>
		public static event delegateUIEvent onInputTraceChange;

		private static bool _inputTrace = false;

		private readonly System.ComponentModel.Container components = null;

		public bool inputTrace
		{
			get { return _inputTrace; }
			set 
			{
				// The new value is stored and broadcast only when a limiter is attached; on a
				// control without one the assignment is ignored and the shared flag keeps its old
				// value.
				if (_limiter != null)
				{
					_inputTrace = value;
					if (onInputTraceChange != null)
						onInputTraceChange();

					Repaint();
					
				}
				
			}
		}

		#region Colors
		readonly Color _traceColor = Color.Aquamarine;
		readonly Color _diagnalColor = Color.Red;
		readonly Color _GridColor = Color.White;
		readonly Color _meterLower = Color.GreenYellow;
		readonly Color _meterUpper = Color.Yellow;
		Color _bgColor = Color.Black;
		Pen myTracePen;
		Pen myGreenPen;
		Pen myYellowPen;
		#endregion

		#region Dimentions
		/// <summary>
		/// The grid spans 60 dB horizontally and vertically. scaleThreshDiff turns limiter
		/// threshold units into grid units, so a Threshold of -10 becomes grid value 30.
		/// </summary>
		int dBRange = 60;
		int scaleThreshDiff = 40;
		int mouseRadius = 10;
		float vlineSpace;
		float hlineSpace;

		int vOffset = 5;
		int hOffset = 5;
		int lastMeterVal = -50;
		int borderOffset = 5;

		/// <summary>
		/// Pixel centres of the threshold and ratio handles, written by OnPaint and read by the
		/// mouse handlers; they stay -1 until a paint with a limiter attached.
		/// </summary>
		float threshold_x = -1;
		float threshold_y = -1;

		float final_x = -1;
		float final_y = -1;
		#endregion

		/// <summary>
		/// Set by OnMouseDown and cleared by OnMouseUp. OnMouseMove checks threshDrag first, so
		/// when both are set only the threshold is dragged.
		/// </summary>
		bool threshDrag = false;
		bool ratioDrag = false;

		
	
		public limiterWindow()
		{
			InitializeComponent();
			init();
			// User painting with double buffering, combined with the empty OnPaintBackground,
			// makes each frame a single bitmap copy plus overlay; ResizeRedraw forces a full
			// repaint after a size change.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
		}

		void init()
		{
			_bgColor = this.BackColor;
			myTracePen = new Pen(_traceColor);
			myGreenPen = new Pen(_meterLower, 2);
			myYellowPen = new Pen(_meterUpper, 2);

			// Pixels per dB on each axis. For the default 416x392 size: (416-5-10)/60 ≈ 6.68
			// horizontally, and (392-5-10)/60 ≈ 6.28 vertically, because the integer division 5/6
			// is 0.
			hlineSpace = (float)(this.Width - hOffset - (2 * borderOffset)) / dBRange;
			vlineSpace = (float)(this.Height - vOffset - (2 * borderOffset)) / (dBRange - (borderOffset / 6));
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// 0x200 is the Win32 WS_EX_CLIENTEDGE extended style, which gives the control a
				// sunken 3D border.
				cp.ExStyle = cp.ExStyle | 0x00000200;
				return cp;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Going through the Limiter setter removes this control's handlers from the
				// limiter and from the static onInputTraceChange event. Without it, the static
				// event would keep a reference to the disposed control.
				this.Limiter = null;
				myTracePen.Dispose();
				myGreenPen.Dispose();
				myYellowPen.Dispose();
				if (_BackgroundImage != null)
					_BackgroundImage = null;
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Recomputes the same spacing as init for the new size, then rebuilds the cached
			// background bitmap. The size assignment in InitializeComponent is what first sizes
			// the control.
			hlineSpace = (float)(this.Width - (2 * borderOffset) - hOffset) / dBRange;
			vlineSpace = (float)(this.Height - vOffset - (2 * borderOffset)) / dBRange;
			if (_BackgroundImage != null)
			{
				_BackgroundImage.Dispose();
				_BackgroundImage = null;
			}
			_BackgroundImage = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));

			using (Graphics g = Graphics.FromImage(_BackgroundImage))
			{
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				int bottomhght = this.Height;
				int bottomWidth = this.Width;
				int rightWidth = hOffset;
				int tophgth = vOffset;
				int leftgWidth = borderOffset;

				// xzeroline is the pixel row of the bottom grid line, xend the right edge and
				// yzeroline the top row. At 416x392 these are 382, 406 and 5.
				int xzeroline = bottomhght - tophgth - borderOffset;
				int xend = bottomWidth - borderOffset - hOffset;
				int yzeroline = tophgth;

				// Six divisions of 10 dB each. ysteps is the horizontal step (401/6 ≈ 66.8 px),
				// and xsteps is negative (-377/6 ≈ -62.8 px), so the horizontal lines are drawn
				// upward from the bottom row. The loop runs i = 0..6 and draws seven lines in each
				// direction.
				float dBoct = (float)dBRange / 10;
				double ysteps = Math.Abs((xend - leftgWidth) / dBoct);
				double xsteps = (yzeroline - xzeroline) / dBoct;

				g.Clear(Color.Black);

				using (Pen brush = new Pen(_GridColor))
				{
					for (int i = 0; i <= dBoct; i++)
					{
						g.DrawLine(brush, (int)(leftgWidth + i * ysteps), xzeroline, (int)(leftgWidth + i * ysteps), yzeroline);
						g.DrawLine(brush, leftgWidth, (int)(xzeroline + i * xsteps), xend, (int)(xzeroline + i * xsteps));
					}
				}

				using (Pen limiterPen = new Pen(_diagnalColor))
				{
					// Red unity (1:1) diagonal from the bottom-left corner to the top-right
					// corner; the limiter curve is drawn over it.
					g.DrawLine(limiterPen, leftgWidth, xzeroline, xend, yzeroline);
				}
			}
		}
		#region DSP
		/// <summary>
		/// When not a local update, the invalidation is posted to the UI thread, so limiter events
		/// raised on other threads can call this method. It does nothing until the window handle
		/// exists or after disposal.
		/// </summary>
		private void Repaint()
		{
			if (localUpdate)
			{
				Invalidate();
				return;
			}

			if (this.IsHandleCreated && !this.IsDisposed)
				BeginInvoke(new EventHandler(_repaint));
		}
		private void _repaint(Object sender, EventArgs e)
		{
			this.Invalidate();
		}
		#endregion


		#region Limiter Device Definition
		private Bitmap _BackgroundImage = null;

		public limiterFunc Limiter
		{
			get { return _limiter; }
			set
			{
				#region Remove Event Handlers
				// Removing a new delegate instance works because delegate removal matches on
				// target and method, not on instance identity.
				if (_limiter != null)
				{
					_limiter.onThresholdChange -= new delegateUIEvent(Repaint);
					_limiter.onRatioChange -= new delegateUIEvent(Repaint);
					_limiter.onMeterChange -= new delegateUIEvent(_onMeterChange);
					_limiter.onBypassChange -= new delegateUIEvent(Repaint);

					onInputTraceChange -= new delegateUIEvent(Repaint);
				}
				#endregion

				lock (this)
				{
					_limiter = value;
				}
				#region Add Event Handlers
				if (_limiter != null)
				{
					_limiter.onThresholdChange += new delegateUIEvent(Repaint);
					_limiter.onRatioChange += new delegateUIEvent(Repaint);
					_limiter.onMeterChange += new delegateUIEvent(_onMeterChange);
					_limiter.onBypassChange += new delegateUIEvent(Repaint);

					onInputTraceChange += new delegateUIEvent(Repaint);
				}
				#endregion
				Repaint();
			}
		}
		#endregion


		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// do not paint anything so that we can avoid the flickering that
			// is caused by erasing the background and then painting the control
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics grfx = e.Graphics;
			grfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			//paint the buffered background image
			grfx.DrawImage(_BackgroundImage, 0, 0);

			try
			{
				using (new Pen(_GridColor)) {
					if (_limiter != null)
					{
						// Converts the input meter reading into grid units. Readings below -40 are
						// clamped to 0, which puts the meter point at the bottom-left corner.
						int xVal = _limiter.Meter_input_dBu + 40;
						if (xVal < 0)
							xVal = 0;

						// Example at default size: Threshold -10 gives grid value 30, so
						// threshold_x = 30*6.68+5 ≈ 205.5 and threshold_y = 382 - 30*6.28 ≈ 193.5.
						int thresholdVal = _limiter.Threshold + scaleThreshDiff;

						int bottomhght = this.Height;
						int bottomWidth = this.Width;
						int rightWidth = hOffset;
						int tophgth = vOffset;
						int leftgWidth = borderOffset;

						int xzeroline = bottomhght - tophgth - borderOffset;
						int xend = leftgWidth + bottomWidth;

						//Scale x to the new value
						float x = (xVal * hlineSpace) + leftgWidth;
						float y = xzeroline - (xVal * vlineSpace);

						float lastMeterx = (lastMeterVal * hlineSpace) + leftgWidth;
						float lastMetery = xzeroline - (lastMeterVal * vlineSpace);

						//Scale threshold to new value
						threshold_x = (thresholdVal * hlineSpace) + leftgWidth;
						threshold_y = xzeroline - (thresholdVal * vlineSpace);

						float thresholdx, thresholdy;

						//prepare for compression
						int thresholdRangeVal = thresholdVal;
						float ratio = 1.0f;
						// Maps the limiter's Ratio index 0..8 to a compression ratio. Index 8
						// gives 0, which draws a flat line above threshold, and any other index
						// keeps 1.0.
						switch (_limiter.Ratio)
						{
							case 0:
								ratio = 1.2f;
								break;
							case 1:
								ratio = 1.5f;
								break;
							case 2:
								ratio = 2.0f;
								break;
							case 3:
								ratio = 3.0f;
								break;
							case 4:
								ratio = 4.0f;
								break;
							case 5:
								ratio = 6.0f;
								break;
							case 6:
								ratio = 10.0f;
								break;
							case 7:
								ratio = 20.0f;
								break;
							case 8:
								ratio = 0.0f;
								break;

						}

						if (ratio > 0.0001)
						{
							//calculate final_x
							float untilMaxVal = (xend - 6) - (thresholdVal * vlineSpace);
							float differenceval_x = untilMaxVal / ratio;
							// The ratio handle sits at the right end of the 60 dB span and rises
							// from the threshold point by the horizontal distance divided by the
							// ratio. Example: ratio 2 from x 205.5 gives final_x 406 and final_y ≈
							// 193.5 - 200.5/2 ≈ 93.3.
							final_x = (hlineSpace * dBRange) + leftgWidth;
							final_y = threshold_y - (final_x - threshold_x) / (ratio);

						}
						else
						{
							final_x = (hlineSpace * dBRange) + leftgWidth;
							final_y = threshold_y;
						}

						//check for threshold
						if (threshold_x >= (thresholdRangeVal * hlineSpace) + leftgWidth)
						{
							thresholdx = (thresholdRangeVal * hlineSpace) + leftgWidth;
							thresholdy = xzeroline - (thresholdRangeVal * vlineSpace);
						}
						else
						{
							if (ratio == 0.0f)
							{
								thresholdx = (hlineSpace * thresholdRangeVal) + leftgWidth;
								thresholdy = threshold_y;
							}
							else
							{
								thresholdx = (hlineSpace * thresholdRangeVal) + leftgWidth;
								thresholdy = threshold_y - (thresholdx - threshold_x) / (ratio);
							}
						}

						//check for the new x value
						if (xVal > thresholdVal)
						{
							if (ratio == 0.0f)
							{
								x = (hlineSpace * xVal) + leftgWidth;
								y = threshold_y;
							}
							else
							{
								x = (hlineSpace * xVal) + leftgWidth;
								y = threshold_y - (x - threshold_x) / (ratio);
							}
						}

						if (lastMeterVal > thresholdVal)
						{
							if (ratio == 0.0f)
							{
								lastMeterx = (hlineSpace * lastMeterVal) + leftgWidth;
								lastMetery = (threshold_y);
							}
							else
							{
								lastMeterx = (hlineSpace * lastMeterVal) + leftgWidth;
								lastMetery = threshold_y;
							}
						}

						grfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						// Without input trace, the handles are drawn in yellow. The ratio handle
						// switches to the trace colour while bypassed, and it is never drawn for
						// DSPFUNCTIONTYPEDELAYAUTOMUTE devices.
						if (!inputTrace)
						{
							using (Pen yellowPen = new Pen(Color.Yellow))
							{
								grfx.DrawEllipse(yellowPen, new Rectangle((int)(threshold_x) - 4,
									(int)(threshold_y) - 5, mouseRadius, mouseRadius));
								if (_limiter != null && _limiter.type != DSPFUNCTIONTYPES.DSPFUNCTIONTYPEDELAYAUTOMUTE)
								{
									if (_limiter.Bypass == true)
									{
										using (Pen traceBrush = new Pen(_traceColor))
										{
											grfx.DrawEllipse(traceBrush, new Rectangle((int)final_x - 4, (int)final_y - 4, 8, 8));
										}
									}
									else
										grfx.DrawEllipse(yellowPen, new Rectangle((int)final_x - 4, (int)final_y - 4, 8, 8));
								}
							}


						}
						else
						{
							using (Pen traceBrush = new Pen(_traceColor))
							{
								grfx.DrawEllipse(traceBrush, new Rectangle((int)threshold_x - 4,
									(int)threshold_y - 5, mouseRadius, mouseRadius));
								if (_limiter != null && _limiter.type != DSPFUNCTIONTYPES.DSPFUNCTIONTYPEDELAYAUTOMUTE)
									grfx.DrawEllipse(traceBrush, new Rectangle((int)final_x - 4, (int)final_y - 4, 8, 8));
							}
						}

						//draw the graph
						if (_limiter.Bypass == false)
						{
							if (!inputTrace)
							{
								grfx.DrawLine(_limiter.Bypass ? myTracePen : myYellowPen, (int)leftgWidth, (int)xzeroline, (int)threshold_x, (int)threshold_y);
								grfx.DrawLine(_limiter.Bypass ? myTracePen : myYellowPen, (int)threshold_x, (int)threshold_y, (int)final_x, (int)final_y);
							}
							else
							{
								grfx.DrawLine(myTracePen, (int)leftgWidth, (int)xzeroline, (int)threshold_x, (int)threshold_y);
								grfx.DrawLine(myTracePen, (int)threshold_x, (int)threshold_y, (int)final_x, (int)final_y);
								// draw the green meter bar
								if (xVal < thresholdVal) //only green color in the graph
								{
									if (xVal <= thresholdRangeVal)
										grfx.DrawLine(myGreenPen, (int)leftgWidth, (int)xzeroline, (int)x, (int)y);
									else
									{
										grfx.DrawLine(myGreenPen, leftgWidth, xzeroline, (int)thresholdx, (int)thresholdy);
										grfx.DrawLine(myYellowPen, (int)thresholdx, (int)thresholdy, (int)x, (int)y);
									}
								}
								else if (thresholdVal < thresholdRangeVal)
								{
									grfx.DrawLine(myGreenPen, leftgWidth, xzeroline, (int)threshold_x, (int)threshold_y);
									grfx.DrawLine(myGreenPen, (int)threshold_x, (int)threshold_y, (int)thresholdx, (int)thresholdy);
									grfx.DrawLine(myYellowPen, (int)thresholdx, (int)thresholdy, (int)x, (int)y);
								}
								else
								{
									grfx.DrawLine(myGreenPen, leftgWidth, xzeroline, (int)thresholdx, (int)thresholdy);
									grfx.DrawLine(myYellowPen, (int)thresholdx, (int)thresholdy, (int)threshold_x, (int)threshold_y);
									grfx.DrawLine(myYellowPen, (int)threshold_x, (int)threshold_y, (int)x, (int)y);
								}
							}
						}
						else
						{
							// While bypassed, the curve is drawn in the trace colour.
							if (!inputTrace)
							{
								grfx.DrawLine(myTracePen, leftgWidth, xzeroline, (int)threshold_x, (int)threshold_y);
								grfx.DrawLine(myTracePen, (int)threshold_x, (int)threshold_y, (int)final_x, (int)final_y);
							}
							else
							{
								grfx.DrawLine(myTracePen, leftgWidth, xzeroline, (int)threshold_x, (int)threshold_y);
								grfx.DrawLine(myTracePen, (int)threshold_x, (int)threshold_y, (int)final_x, (int)final_y);
								if (xVal <= thresholdRangeVal)
									grfx.DrawLine(myGreenPen, leftgWidth, xzeroline, (int)x, (int)y);
								else
								{
									x = (xVal * hlineSpace) + leftgWidth;
									y = xzeroline - (xVal * vlineSpace);
									grfx.DrawLine(myGreenPen, leftgWidth, xzeroline, (int)thresholdx, (int)thresholdy);
									grfx.DrawLine(myYellowPen, (int)thresholdx, (int)thresholdy, (int)x, (int)y);
								}
							}
							// Without input trace, a yellow diagonal is also drawn. It uses
							// vlineSpace for both axes, so it rises 60 dB across and up.
							if (!inputTrace)
								grfx.DrawLine(myYellowPen, leftgWidth, xzeroline, (int)(leftgWidth + (dBRange * vlineSpace)), (int)(xzeroline - (dBRange * vlineSpace)));

						}

					}
				}
			}
			catch (Exception) { }
		}

		private void InitializeComponent()
		{
			// 
			// limiterWindow
			// 
			this.Size = new Size(416, 392);
		}
		#region Mouse events
		/// <summary>
		/// Meter updates trigger a redraw only while input trace is shown, because the meter line
		/// is not drawn otherwise.
		/// </summary>
		void _onMeterChange()
		{
			if (inputTrace)
			{
				Repaint();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (_limiter != null)
			{
				// Hit test is a square of ±mouseRadius pixels around each handle. If the handles
				// overlap, both drag flags can be set.
				if (e.X < threshold_x + mouseRadius && e.X > threshold_x - mouseRadius &&
						e.Y < threshold_y + mouseRadius && e.Y > threshold_y - mouseRadius)
				{
					threshDrag = true;
				}
				if (e.X < final_x + mouseRadius && e.X > final_x - mouseRadius &&
						e.Y < final_y + mouseRadius && e.Y > final_y - mouseRadius)
				{
					ratioDrag = true;
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (_limiter != null)
			{
				if (threshDrag)
				{
					localUpdate = true;
					// Inverts the threshold_x mapping. For example, e.X 205.5 gives (200.5/6.68) -
					// 40 ≈ -10, and the result is truncated toward zero to an int.
					_limiter.Threshold = (int)((e.X - borderOffset) / hlineSpace - scaleThreshDiff);
					localUpdate = false;
				}
				else if (ratioDrag)
				{
					// The ratio index is picked from how far the pointer is above the threshold
					// row. Each candidate bound is span/r, truncated to int, where span = (xend-6)
					// - thresholdVal*vlineSpace. At or below the threshold row the index is 8
					// (flat). Example: width 416, threshold grid value 30 gives span ≈ 415 - 188.5
					// = 226.5, so a pointer 10 px above the threshold row falls within 11 and
					// selects index 7.
					int ratio = 0;
					int thresholdVal = _limiter.Threshold + scaleThreshDiff;

					int bottomWidth = this.Width;
					int leftgWidth = borderOffset;

					int xend = leftgWidth + bottomWidth;

					if (threshold_y <= e.Y)
					{
						ratio = 8;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 20)))
					{
						ratio = 7;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 10)))
					{
						ratio = 6;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 6)))
					{
						ratio = 5;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 4)))
					{
						ratio = 4;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 3)))
					{
						ratio = 3;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 2)))
					{
						ratio = 2;
					}
					else if (threshold_y - e.Y <= (int)((((xend - 6) - (thresholdVal * vlineSpace)) / 1.5f)))
					{
						ratio = 1;
					}
					else
					{
						ratio = 0;
					}
					// Marks the write as local, so any Repaint reached while the Ratio setter runs
					// invalidates directly instead of posting.
					localUpdate = true;
					_limiter.Ratio = (byte)ratio;
					localUpdate = false;

				}
				else if ((e.X < threshold_x + mouseRadius && e.X > threshold_x - mouseRadius &&
						e.Y < threshold_y + mouseRadius && e.Y > threshold_y - mouseRadius) || (e.X < final_x + mouseRadius &&
						e.X > final_x - mouseRadius &&
						e.Y < final_y + mouseRadius && e.Y > final_y - mouseRadius))
					this.Cursor = Cursors.Hand;
				else
					this.Cursor = Cursors.Default;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ends both drags whatever the pointer position; a drag that started outside a handle
			// never sets a flag, so only the cursor changes.
			threshDrag = false;
			ratioDrag = false;
			this.Cursor = Cursors.Default;
		}

		#endregion

	}
}
