using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Displays the total response of a graphic EQ; band gains can be dragged with the mouse.
	/// </summary>
	public class geqWindow : System.Windows.Forms.UserControl
	{
		#region Fields

		/// <summary>
		/// The skip for evaluating the response functions.<br/>
		/// Higher values give fewer evaluation points (lower fidelity).
		/// </summary>
		private int _skip = 2;
		private double dBRange = 40;// How many dBs on one side of zero are displayed
		private double _cpt = 2; // y-center of the control in units of (bottom = 0; center = 2; top = 10)
		private double _divisions = 4; // How many horizontal gridlines appear
		private bool paint = true; // Should we draw anything at all?
		//Smoothing mode to use
		private SmoothingMode smode = SmoothingMode.HighSpeed;
		private Color bgColor = Color.Black;
		private readonly Color traceColor = Color.Aquamarine;
		private readonly Color _GridColor = Color.White;
		private readonly Color selectedFilterColor = Color.Yellow;
		private Color bypassColor = Color.LightYellow;
		private double pixelsPerOctave; // in horizontal pixels
		private double pixelsPerdB; // pixels per dB in the vertical
		private float h4; // height/divisions
		private float hc; //height/cpt
		private double ySpacing; // height/40 = pixels per dB
		
		private	float infolevel;
		private int infofreq;
		private string strl, strf;
		private string sign;
		private bool blockClicks = true;
		public bool _localUpdate = false;
		private geq28Func _geqFunc;

		private Bitmap bgBuffer;
		private System.ComponentModel.IContainer components;
		
		//Filter response evaluation data
		private double[] wValues;// Evaluation points
		private double[] MagPlot; // Filter response
		private double[] xValues;
		private int[] xCenters;

		private bool paintInfo;// should the Fc and Gain be painted?

		// Drawing objects.
		private StringFormat fmt;
		private Pen selectedFilterPen;
		private Pen gridPen;
		private SolidBrush traceBrush;
		private SolidBrush selectedFilterBrush;
		private SolidBrush backBrush;
		private SolidBrush gridBrush;
		private System.Timers.Timer t;
		private bool drag;
		int X, Y;

		#endregion Fields

		
		public geqWindow()
		{
			InitializeComponent();
			init();
		}

		private void init()
		{
			BackColor = Color.Black;

			gridBrush = new SolidBrush(_GridColor);
			backBrush = new SolidBrush(BackColor);
			gridPen = new Pen(_GridColor);
			traceBrush = new SolidBrush(traceColor);
			selectedFilterBrush = new SolidBrush(selectedFilterColor);
			selectedFilterPen = new Pen(selectedFilterColor, 2);
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();

			fmt = new StringFormat();
			fmt.Trimming = StringTrimming.None;
		}

		#region Clean Up
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				bgBuffer?.Dispose();

				GeqFunc = null;
				backBrush.Dispose();
				traceBrush.Dispose();
				gridBrush.Dispose();
				gridPen.Dispose();
				selectedFilterBrush.Dispose();
				selectedFilterPen.Dispose();
				Timer.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Timer = new System.Windows.Forms.Timer(this.components);
			// 
			// timer1
			// 
			this.Timer.Enabled = true;
			this.Timer.Interval = 5000;
			this.Timer.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// geqWindow
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Name = "geqWindow";
			this.Size = new System.Drawing.Size(480, 150);
			this.Resize += new System.EventHandler(this.geqWindow_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.geqWindow_MouseUp);
			this.MouseLeave += new System.EventHandler(this.geqWindow_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.geqWindow_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.geqWindow_MouseDown);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			t = new System.Timers.Timer(1500);
			t.Elapsed += new System.Timers.ElapsedEventHandler(t_Elapsed);
			t.Start();
		}

		private void t_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Elapsed fires on a thread-pool thread, so it only clears the flag. Mouse input is
			// ignored for the first 1500 ms after the handle exists.
			blockClicks = false;
			t.Stop();
		}

		#endregion Clean Up

		#region Display Properties

		/// <summary>
		/// The skip for evaluating the response functions.<br/>
		/// Higher values give fewer evaluation points (lower fidelity).
		/// </summary>
		public int skip
		{
			get
			{
				return _skip;
			}
			set
			{
				_skip = value;
				updateWValues();
				Repaint();
			}
		}

		public Timer Timer { get; private set; }

		#endregion

		#region Functions - refresh

		/// <summary>
		/// Forces a recalculation and redraw.
		/// </summary>
		public void Recalc()
		{
			// Passing null still raises Resize, whose handler rebuilds xCenters, the evaluation
			// points and the grid buffer.
			OnResize(null);
			this.Invalidate();
		}

		/// <summary>
		/// Redraws the control.
		/// </summary>
		public void Repaint()
		{
			if (paint)
			{
				if (_localUpdate)
				{
					this.Invalidate();
				}
				else if (IsHandleCreated && !IsDisposed)
				{
					// Queues the invalidate on the UI thread so Repaint can be called from any
					// thread. The request is dropped before the handle exists or after disposal;
					// _localUpdate skips the queueing.
					BeginInvoke(new EventHandler(_repaint));
				}
			}
		}

		private void _repaint(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		/// <summary>
		/// Overload whose signature matches the function's change events; the channel is ignored.
		/// </summary>
		private void Repaint(int chan)
		{
			Repaint();
		}

		/// <summary>
		/// Should we draw the trace? <br/>
		/// Setting this property to true invokes a redraw, <see cref="Repaint"/>
		/// </summary>
		public bool PaintingON
		{
			get
			{
				return paint;
			}
			set
			{
				paint = value;
					if (paint) Repaint();
			}
		}

		/// <summary>
		/// Should the gain and frequency of the selected band be painted?
		/// </summary>
		public bool PaintFaderInfoON
		{
			get
			{
				return paintInfo;
			}
			set
			{
				paintInfo = value;
			}
		}

		public void PaintInfo()
		{
			paintInfo = true;
			// Stopping the hide timer keeps the info box visible until MouseUp restarts it.
			Timer.Stop();
			this.Invalidate();
		}

		#endregion Functions - refresh

		#region Events

		protected override void OnResize(EventArgs e)
		{
			// The horizontal axis spans three decades (log10 1000 = 3), from 20 Hz at x = 0 to 20
			// kHz at Width.
			pixelsPerOctave = this.Width/(Math.Log(1000)/Math.Log(2));
			pixelsPerdB = (double) this.Height/dBRange;
			h4 = (float) (this.Height/_divisions);
			hc = (float) (this.Height/_cpt);
			// With Height 150: ySpacing = 3.75 px per dB and hc = 75, so +10 dB is drawn at y 37
			// and ±20 dB reaches the edges.
			ySpacing = ((double) Height)/dBRange; // pixels per dB

			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = smode;

			if (bgBuffer == null)
			{
				// Create the back buffer
				bgBuffer = new Bitmap(Width, Height, e.Graphics);
				using (Graphics bg = Graphics.FromImage(bgBuffer))
				{
					// fill in background
					bg.Clear(BackColor);
					bg.SmoothingMode = smode;
					// Draw a rounded grid in Log10
					// (the gridlines are evenly-spaced in log10)
					int[] br = {20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 20000};
					foreach (int d in br)
					{
						// With Width 480: 1000 Hz gives log10(50) × 160 ≈ 271.
						double x = Math.Log10(d/20f)*(this.Width/3f);
						bg.DrawLine(gridPen, (int) x, 0, (int) x, this.Height);
					}
					// Draw the horizontal gridLines; in log10 there are 3 steps of 20; this simplifies positioning
					for (int i = 0; i < _divisions; i++)
						bg.DrawLine(gridPen, 0, (float) (i*h4), (float) this.Width, (float) (i*h4));
					bg.DrawLine(gridPen, this.Width-1, 0, this.Width-1, this.Height);
				}
			}
			// Paint Control background
			e.Graphics.DrawImage(bgBuffer, 0, 0);

			if (_geqFunc != null && paint)
			{
				if (wValues == null)
					updateWValues();

				MagPlot = _geqFunc.computeTotalResponse(wValues);
				Point[] newPos = new Point[4];

				// Draws the trace.
				using (SolidBrush b = new SolidBrush(Color.FromArgb(120, Color.Gray)))
				{

					if (!_geqFunc.Bypass)
					{
						for (int i = 0; i < wValues.Length - 1; i++)
						{
							newPos[0] = new Point((int)xValues[i], (int) (hc - MagPlot[i]*ySpacing));
							newPos[1] = new Point((int)xValues[i + 1], (int) (hc - MagPlot[i + 1]*ySpacing));
							// Each segment is filled down to the bottom edge with translucent
							// grey, which shades the area under the curve.
							newPos[2] = new Point((int)xValues[i+1], this.Height);
							newPos[3] = new Point((int)xValues[i], this.Height);
							e.Graphics.FillPolygon(b, newPos, FillMode.Winding);
							e.Graphics.DrawLine(selectedFilterPen,
								(int) xValues[i], (int) (hc - MagPlot[i]*ySpacing),
								(int) xValues[i + 1], (int) (hc - MagPlot[i + 1]*ySpacing)
								);

						}
					}
					else
					{
						Point[] newPosa = new Point[wValues.Length];
						for (int i = 0; i < wValues.Length; i++)
						{
							newPosa[i].X = (int)xValues[i];
							newPosa[i].Y = (int)(hc - MagPlot[i] * ySpacing);
						}
						using (Pen p = new Pen(traceColor))
						{
							e.Graphics.DrawLines(p, newPosa);
						}
							// When bypassed, the response is drawn in the trace colour over a flat
							// reference line at 0 dB.
							e.Graphics.DrawLine(selectedFilterPen, 0, (int) hc, this.Width, (int) hc);
					}
				}

				if (paintInfo)
				{
					// Draw a box that reports the gain and center frequency of the selected band, in the upper left corner.
					using (Font myFont = new Font("Microsoft Sans Serif", 12, GraphicsUnit.Pixel))
					{
						infolevel = (float) Math.Round(_geqFunc.getFilter(_geqFunc.SelectedFilter).dBLevel, 3);
						infofreq = _geqFunc.getFilter(_geqFunc.SelectedFilter).CenterFreq;
						sign = infolevel >= 0 ? "+" : "-";
						// Sections are positive;negative;zero. The negative section has no minus
						// because the sign is prepended separately; for example -3.5 becomes "-" +
						// " 3.5", and 0 becomes "+00.0".
						strl = infolevel.ToString("##.#;##.#;00.0");
						strf = infofreq.ToString("#####");
						strl = strl.PadLeft(4, ' ');
						strf = strf.PadLeft(5, ' ');

						e.Graphics.FillRectangle(backBrush, 0, 0, 140, 20);
						e.Graphics.DrawRectangle(gridPen, 0, 0, 140, 20);

						e.Graphics.DrawString(sign + strl, myFont, gridBrush, 0.0f, 0.0f, fmt);
						e.Graphics.DrawString(" dB at " + strf + " Hz", myFont, gridBrush, 35, 0, fmt);
					}
				}
			}
		}

		#endregion Events

		#region Output Gain/Frequency Crossover Control

		#region Mouse Events

		private void geqWindow_MouseDown(object sender, MouseEventArgs e)
		{
			if (blockClicks) return;
			Timer.Stop();
			paintInfo = true;
			// ensure EQ function exists
			if (_geqFunc != null && e.Button == MouseButtons.Left)
			{
				drag = true;
				this.Cursor = Cursors.Cross;
			}

		}

		private void geqWindow_MouseMove(object sender, MouseEventArgs e)
		{
			if (blockClicks) return;
			X = e.X;
			Y = e.Y;

			// ensure EQ function exists
			if (_geqFunc != null)
			{
				if (drag)
				{
					int ind = -1;
					// Starting from Width means the band whose centre is nearest the pointer wins;
					// ind stays -1 only if no centre lies within Width pixels.
					double range = this.Width;
					for (int i = 0; i < xCenters.Length; i++)
					{
						double d = System.Math.Abs(xCenters[i] - e.X);
						if (d < range)
						{
							range = d;
							ind = i;
						}
					}

					if (ind != -1)
					{
						// Inverse of the trace mapping: with Height 150, y 37 gives about +10 dB;
						// the result is clamped to ±15 dB.
						double val = -(dBRange / this.Height) * (e.Y - this.Height / _cpt);

						if (val > 15) val = 15;
						else if (val < -15) val = -15;

						// The gain is only written when its rounded dB value changes, which limits
						// updates to whole-dB steps.
						if (Math.Round(_geqFunc.getEQGain(ind)) != Math.Round(val))
						{
							_geqFunc.SelectedFilter = ind;
							_geqFunc.setEQGain(ind, val, false);
						}
					}


				}
				else
				{
					for (int j = 0; j < xCenters.Length; j++)
					{
						this.Cursor = Cursors.Default;
					}
				}
			}
		}

		private void geqWindow_MouseLeave(object sender, EventArgs e)
		{
			drag = false;
		}

		private void geqWindow_MouseUp(object sender, MouseEventArgs e)
		{
			drag = false;
			// Starts the 5 s countdown after which timer1_Tick hides the info box.
			Timer.Start();
		}

		#endregion Mouse Events

		void geqWindow_Resize(object sender, EventArgs e)
		{
			// Cleared first because generateXCenters only builds the array when it is null.
			xCenters = null;
			generateXCenters();
			updateWValues();
			bgBuffer?.Dispose();
			bgBuffer = null;
		}

		/// <summary>
		/// Updates the wValues used to calculate and plot the EQ response.
		/// </summary>
		private void updateWValues()
		{
			{
				if (_geqFunc == null) return;
				double temp = this.Width/3.0;
				// There are Width/skip points, spaced skip + 1 pixels apart. Each frequency
				// follows the grid's log axis, scaled by a constant and divided by SamplingFreq.
				// Nothing is built while no function is attached; OnPaint builds them on first
				// use.
				int npts = this.Width/skip;
				wValues = new double[npts];
				xValues = new double[npts];
				for (int i = 0; i < npts; i++)
				{
					wValues[i] = Math.Pow(10.0, (i + i*_skip)/temp)*125.6636/_geqFunc.SamplingFreq;
					xValues[i] = i + i*_skip;
				}
			}
		}

		void generateXCenters()
		{
			if (_geqFunc != null && xCenters == null)
			{
				xCenters = new int[_geqFunc.EQCenterFreqs.Length];
				for (int i = 0; i < xCenters.Length; i++)
				{
					xCenters[i] = (int) ((double) Width/3.0*Math.Log10(_geqFunc.EQCenterFreqs[i]/20d));
				}
			}
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (IsHandleCreated && !IsDisposed && !Disposing)
			{
				paintInfo = false;
				this.Invalidate();
			}
			// Stops itself, so each Start gives a single hide.
			Timer.Stop();
		}
		#endregion Output Gain/Frequency Crossover Control

		#region Functional Programming
		public geq28Func GeqFunc
		{
			get { return _geqFunc; }
			set
			{
				// The old function is unsubscribed first so it stops repainting this control;
				// Dispose uses this by assigning null.
				if (_geqFunc != null)
				{
					_geqFunc.onEQChange -= Repaint;
					_geqFunc.onBypassChange -= Repaint;
					_geqFunc.onQIndexChange -= Repaint;
					_geqFunc.onTypeChange -= Repaint;
					_geqFunc.onSamplingFreqChange -= Recalc;
				}
				_geqFunc = value;
				if (_geqFunc != null)
				{
					// Runs before Recalc so the band centres exist for the first drag.
					generateXCenters();
					Recalc();
					_geqFunc.onEQChange += Repaint;
					_geqFunc.onBypassChange += Repaint;
					_geqFunc.onQIndexChange += Repaint;
					_geqFunc.onTypeChange += Repaint;
					_geqFunc.onSamplingFreqChange += Recalc;
				}
			}
		}
		#endregion
		
	}
}
