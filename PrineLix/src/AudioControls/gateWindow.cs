/*
 * Draws an editable transfer curve for a gate object and lets the mouse change its threshold and
 * range. The threshold maps to a point on the bottom-left to top-right diagonal, and the range
 * maps to a second point directly below it. OnPaint stores both as screen coordinates in the nodes
 * array, and the mouse handlers hit-test against them. Gate events raised on another thread are
 * moved to the UI thread with BeginInvoke before positions are recomputed or the control is
 * invalidated. A static flag shared by every instance decides whether level-meter changes trigger
 * repaints.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;

namespace PrineLix.AudioControls
{
	public class gateWindow : UserControl
	{
		private Container components;
		/// <summary>
		/// Range that a right-click on the floor node writes back to the gate. It is refreshed when
		/// a threshold drag starts or a right-click switches the gate off, but only while the gate
		/// is on.
		/// </summary>
		private int savedRangeValue = 20;
		/// <summary>
		/// Offset added to Threshold and Level so that -80 lands on the left/bottom edge of the
		/// plot and 20 lands on the right/top edge, given gridSize 100.
		/// </summary>
		public int threshPad = 80;
		/// <summary>
		/// Units spanned by the plot on each axis. One unit is adjWidth/100 px across and
		/// adjHeight/100 px down.
		/// </summary>
		private float gridSize = 100;
		private int borderPad = 5;
		/// <summary>
		/// Threshold node [0] and floor node [1] as last drawn, truncated to int. They change only
		/// in OnPaint, so hit tests use the positions from the last paint.
		/// </summary>
		private Point[] nodes = new Point[2];
		private float ThreshY;
		private bool threshDrag, floorDrag;
		/// <summary>
		/// Last mouse position seen, so a drag writes to the gate only when the pointer moved on
		/// its axis since the previous event.
		/// </summary>
		private int stx, sty;
		private Color bgColor = Color.Black;
		private Color traceColor = Color.Yellow;
		private Color gridColor = Color.White;
		private Color refLineColor = Color.Red;
		private Color inactiveColor = Color.Aquamarine;
		private Pen tracePen, gridPen, refLinePen, inactivePen, meterPen;
		private gateFunc _gateFunc;
		private Bitmap imageBuffer;
		private int adjHeight, adjWidth;
		private float slope;
		/// <summary>
		/// Static, so the setting is shared by every gateWindow. A change on one instance raises
		/// onShowMeterChange, which each window with a gate attached handles.
		/// </summary>
		private static bool _showMeter;

		public static event delegateUIEvent onShowMeterChange;

		public gateWindow()
		{
			this.InitializeComponent();
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
			this.gridPen = new Pen(this.gridColor, 1);
			this.tracePen = new Pen(this.traceColor, 2);
			this.refLinePen = new Pen(this.refLineColor, 1);
			this.inactivePen = new Pen(this.inactiveColor, 1);
			this.meterPen = new Pen(Color.GreenYellow, 2);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// dispose of all the pens and stuff
				imageBuffer?.Dispose();
				tracePen.Dispose();
				gridPen.Dispose();
				refLinePen.Dispose();
				inactivePen.Dispose();
				// Going through the property setter detaches this control's handlers from the gate
				// and from the static event.
				GateFunc = null;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(432, 304);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gateWindow_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gateWindow_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gateWindow_MouseDown);
		}


		// PROPERTIES //
		public gateFunc GateFunc
		{
			get
			{
				return this._gateFunc;
			}
			set
			{
				// Handlers are removed with new delegate instances. Delegate equality compares
				// target and method, so these match the ones added earlier.
				if (this._gateFunc != null)
				{
					this._gateFunc.onThresholdChange -= new delegateUIEvent(GateWindow_onThresholdChange);
					this._gateFunc.onRangeChange -= new delegateUIEvent(this.Repaint);
					this._gateFunc.onBypassChange -= new delegateUIEvent(this.Repaint);

					this._gateFunc.onMeterChange -= new delegateUIEvent(this.Repaint);
					if (_showMeter == true)
					{
						this._gateFunc.onMeterChange -= new delegateUIEvent(this.Repaint);
					}
					onShowMeterChange -= new delegateUIEvent(this.ShowMeterChanged);
				}
				this._gateFunc = value;
				if (this._gateFunc != null)
				{
					this._onThresholdChange(null, null);
					this._gateFunc.onThresholdChange += new delegateUIEvent(GateWindow_onThresholdChange);
					this._gateFunc.onRangeChange += new delegateUIEvent(this.Repaint);
					this._gateFunc.onBypassChange += new delegateUIEvent(this.Repaint);
					if (_showMeter == true)
					{
						this._gateFunc.onMeterChange += new delegateUIEvent(this.Repaint);
					}
					// Each window with a gate subscribes to the static event, so a showMeter
					// change on any instance re-evaluates this window's meter subscription.
					onShowMeterChange += new delegateUIEvent(this.ShowMeterChanged);
				}
			}
		}

		/// <summary>
		/// Removing Repaint before adding it means the window whose setter already added Repaint
		/// ends up with one subscription, not two.
		/// </summary>
		private void ShowMeterChanged()
		{
			if (this._gateFunc != null)
			{
				this._gateFunc.onMeterChange -= new delegateUIEvent(this.Repaint);
				if (_showMeter == true)
				{
					this._gateFunc.onMeterChange += new delegateUIEvent(this.Repaint);
				}
			}
			this.Repaint();
		}

		[DefaultValue(false)]
		[Description("If the meter should be shown")]
		[Category("Dalvitra")]
		[Bindable(true)]
		public bool showMeter
		{
			get
			{
				return _showMeter;
			}
			set
			{
				if (_showMeter != value)
				{
					_showMeter = value;
					if (this._gateFunc != null)
					{
						if (_showMeter == true)
						{
							this._gateFunc.onMeterChange += new delegateUIEvent(this.Repaint);
						}
						else
						{
							this._gateFunc.onMeterChange -= new delegateUIEvent(this.Repaint);
						}
					}
					onShowMeterChange?.Invoke();
				}
			}
		}


		private float FloorY
		{
			get
			{
				return this.ThreshY + this._gateFunc.Range * (this.adjHeight / this.gridSize);
			}
		}

		private float FloorX
		{
			get;
			set;
		}

		protected override void OnResize(EventArgs e)
		{
			// Plot area inside the border padding, which every value-to-pixel conversion divides
			// by gridSize. The default 432x304 size gives 422x294.
			this.adjHeight = this.Height - 2 * this.borderPad;
			this.adjWidth = this.Width - 2 * this.borderPad;
			// imageBuffer is dropped so the next paint rebuilds the grid for the new size.
			this.slope = (float)this.adjHeight / (float)this.adjWidth;
			this.imageBuffer?.Dispose();
			this.imageBuffer = null;
			// ThreshY and FloorX depend on the plot size, so they are recomputed here; that path
			// also invalidates.
			if (this._gateFunc != null)
			{
				this._onThresholdChange(null, null);
			}
			else
			{
				this.Invalidate();
			}
			base.OnResize(e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// don't paint background, handled in OnPaint //
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The static grid is rendered once into imageBuffer and reused until a resize clears
			// it.
			if (this.imageBuffer == null)
			{
				float hgridSize = (this.adjWidth / (gridSize / 10));
				float vgridSize = (this.adjHeight / (gridSize / 10));

				this.imageBuffer = new Bitmap(this.Width, this.Height, e.Graphics);

				using (Graphics disp = Graphics.FromImage(this.imageBuffer))
				{

					disp.SmoothingMode = SmoothingMode.HighQuality;
					// Clear, then draw the red bottom-left to top-right diagonal that the
					// threshold point sits on, followed by the border and nine grid lines per
					// axis.
					disp.Clear(Color.Black);

					// draw the gdi grid, ref line, and border
					disp.DrawLine(this.refLinePen, this.borderPad, this.borderPad + this.adjHeight, this.borderPad + this.adjWidth, this.borderPad);
					disp.DrawLine(this.gridPen, this.borderPad, this.borderPad, this.borderPad, this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, this.borderPad, this.borderPad, this.borderPad + this.adjWidth, this.borderPad);
					disp.DrawLine(this.gridPen, this.borderPad + this.adjWidth, this.borderPad, this.borderPad + this.adjWidth, this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, this.borderPad + this.adjWidth, this.borderPad + this.adjHeight, this.borderPad, this.borderPad + this.adjHeight);
					// vertical
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 1 * hgridSize), this.borderPad, (int)(this.borderPad + 1 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 2 * hgridSize), this.borderPad, (int)(this.borderPad + 2 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 3 * hgridSize), this.borderPad, (int)(this.borderPad + 3 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 4 * hgridSize), this.borderPad, (int)(this.borderPad + 4 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 5 * hgridSize), this.borderPad, (int)(this.borderPad + 5 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 6 * hgridSize), this.borderPad, (int)(this.borderPad + 6 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 7 * hgridSize), this.borderPad, (int)(this.borderPad + 7 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 8 * hgridSize), this.borderPad, (int)(this.borderPad + 8 * hgridSize), this.borderPad + this.adjHeight);
					disp.DrawLine(this.gridPen, (int)(this.borderPad + 9 * hgridSize), this.borderPad, (int)(this.borderPad + 9 * hgridSize), this.borderPad + this.adjHeight);

					// horizontal
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 1 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 1 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 2 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 2 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 3 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 3 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 4 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 4 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 5 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 5 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 6 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 6 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 7 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 7 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 8 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 8 * vgridSize));
					disp.DrawLine(this.gridPen, this.borderPad, (int)(this.borderPad + 9 * vgridSize), this.borderPad + this.adjWidth, (int)(this.borderPad + 9 * vgridSize));
				}
			}

			// draw the image in buffer
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.DrawImage(this.imageBuffer, 0, 0);

			if (this._gateFunc != null)
			{
				float hscale = (this.adjWidth / gridSize);
				float vscale = (this.adjHeight / gridSize);
				float y1 = ThreshY;
				float x1 = FloorX;
				// The floor node sits Range units below the threshold node. With ThreshY 181.4 and
				// Range 20 at the default size, y2 = 181.4 + 2.94*20 = 240.2.
				float y2 = y1 + this._gateFunc.Range * vscale;
				float x2 = x1;

				// X where the lower segment meets the bottom edge. Starting Range units right of
				// the border makes the segment parallel to the diagonal. For example, Range 20
				// gives 5 + 4.22*20 = 89.4, and the segment from (89.4, 299) to (173.8, 240.2) has
				// slope 58.8/84.4 = 294/422.
				float evenKeel = (float)(this.borderPad) + (float)(this._gateFunc.Range) * hscale;
				// This is a Y value, the bottom edge of the plot.
				float x2End = this.borderPad + this.adjHeight;
				// While bypassed, the curve is drawn in inactivePen, the full diagonal is traced
				// instead, and the whole area below the diagonal is shaded.
				if (this._gateFunc.Bypass == true)
				{
					// The lower segment is drawn only while the floor is above the bottom edge;
					// otherwise the floor node is clamped to that edge.
					if (y2 < this.borderPad + this.adjHeight)
					{
						e.Graphics.DrawLine(this.inactivePen, (int)evenKeel, (int)x2End, (int)x2, (int)y2);
					}
					else
					{
						y2 = this.borderPad + this.adjHeight;
					}

					e.Graphics.DrawLine(this.inactivePen, (int)x2, (int)y2, (int)x1, (int)y1);
					e.Graphics.DrawLine(this.tracePen, this.borderPad, this.Height - this.borderPad, this.Width - this.borderPad, this.borderPad);
					e.Graphics.DrawEllipse(this.inactivePen, (int)x1 - 5, (int)y1 - 5, 10, 10);
					if (y2 <= this.borderPad + this.adjHeight)
					{
						e.Graphics.DrawEllipse(this.inactivePen, (int)x2 - 5, (int)y2 - 5, 10, 10);
					}

					using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(120, Color.Gray)))
					{
						Point[] pts2 = new Point[]
						{
							new Point(this.borderPad, this.Height - this.borderPad),
							new Point(this.Width - this.borderPad, this.borderPad),
							new Point(this.Width - this.borderPad, this.Height - this.borderPad),
						};
						e.Graphics.FillPolygon(solidBrush, pts2);
					}
				}
				else
				{
					// When the gate is on and the floor is inside the plot, the area under the
					// lower segment is shaded and the segment is drawn. Otherwise the floor is
					// clamped to the bottom edge and no lower segment is drawn.
					if (y2 < this.borderPad + this.adjHeight && this._gateFunc.Off == false)
					{
						using (SolidBrush sBrush = new SolidBrush(Color.FromArgb(120, Color.Gray)))
						{
							Point[] pts3 = new Point[]
							{
								new Point((int)evenKeel, (int)x2End),
								new Point((int)x2 + 1, (int)y2),
								new Point((int)x2 + 1, this.Height - this.borderPad),
							};

							e.Graphics.FillPolygon(sBrush, pts3);
						}
						if (_showMeter == false)
						{
							e.Graphics.DrawLine(this.tracePen, (int)evenKeel, (int)x2End, (int)x2, (int)y2);
						}
						else
						{
							// Meter mode colours the lower segment by Level. The whole segment
							// uses meterPen once Level reaches Threshold. Above -80 the segment is
							// split at Level's position. Otherwise the whole segment is inactive.
							if (this._gateFunc.Level >= this._gateFunc.Threshold)
							{
								e.Graphics.DrawLine(this.meterPen, (int)evenKeel, (int)x2End, (int)x2, (int)y2);
							}
							else if (this._gateFunc.Level > -80)
							{
								// The split point maps Level the same way as the threshold and
								// then shifts it down by Range onto the lower segment. For
								// example, Level -60 with Range 20 at the default size gives
								// (89.4, 299 - 58.8 + 58.8 = 299), the segment's start.
								e.Graphics.DrawLine(this.meterPen, (int)evenKeel, (int)x2End, this.borderPad + this.adjWidth / this.gridSize * (this._gateFunc.Level + this.threshPad), this.Height - this.borderPad - this.adjHeight / this.gridSize * (this._gateFunc.Level + this.threshPad) + this._gateFunc.Range * vscale);
								e.Graphics.DrawLine(this.inactivePen, this.borderPad + this.adjWidth / this.gridSize * (this._gateFunc.Level + this.threshPad), this.Height - this.borderPad - this.adjHeight / this.gridSize * (this._gateFunc.Level + this.threshPad) + this._gateFunc.Range * vscale, (int)x2, (int)y2);
							}
							else
							{
								e.Graphics.DrawLine(this.inactivePen, (int)evenKeel, (int)x2End, (int)x2, (int)y2);
							}
						}
					}
					else
					{
						y2 = this.borderPad + this.adjHeight;
					}

					using (SolidBrush sBrush = new SolidBrush(Color.FromArgb(120, Color.Gray)))
					{
						Point[] pts1 = new Point[]
						{
							new Point((int)x1, this.Height - this.borderPad),
							new Point((int)x1, (int)y1),
							new Point(this.Width - this.borderPad, this.borderPad),
							new Point(this.Width - this.borderPad, this.Height - this.borderPad),
						};
						e.Graphics.FillPolygon(sBrush, pts1);
					}

					e.Graphics.DrawLine(this.tracePen, (int)x2, (int)y2, (int)x1, (int)y1);
					e.Graphics.DrawLine(this.tracePen, (int)x1, (int)y1, this.borderPad + this.adjWidth, this.borderPad);
					e.Graphics.DrawEllipse(this.tracePen, (int)x1 - 5, (int)y1 - 5, 10, 10);

					// When the gate is Off, the floor node is drawn in inactivePen. A gate that is
					// on but has its floor below the plot gets no floor node.
					if (this._gateFunc.Off == true)
					{
						e.Graphics.DrawEllipse(this.inactivePen, (int)x2 - 5, (int)y2 - 5, 10, 10);
					}
					else if (y2 < this.borderPad + this.adjHeight)
					{
						e.Graphics.DrawEllipse(this.tracePen, (int)x2 - 5, (int)y2 - 5, 10, 10);
					}
				}
				this.nodes[0].X = (int)x1;
				this.nodes[0].Y = (int)y1;
				this.nodes[1].X = (int)x2;
				this.nodes[1].Y = (int)y2;
			}
		}


		// Data Binding methods //
		private void GateWindow_onThresholdChange()
		{
			// When called off the UI thread, this method queues itself on the UI thread. The event
			// is dropped if the handle does not exist or the control is disposed.
			if (this.InvokeRequired == false)
			{
				this._onThresholdChange(null, null);
			}
			else
			{
				if (this.IsHandleCreated && !this.IsDisposed)
				{
					this.BeginInvoke(new delegateUIEvent(this.GateWindow_onThresholdChange));
				}
			}
		}

		private void _onThresholdChange(object sender, EventArgs e)
		{
			// For example, Threshold -40 at 432x304 gives threshValue 40, ThreshY = 299 - 2.94*40
			// = 181.4 and FloorX = 5 + 4.22*40 = 173.8.
			int threshValue = this._gateFunc.Threshold + this.threshPad;
			this.ThreshY = (this.Height - this.borderPad) - (this.adjHeight / this.gridSize * threshValue);
			this.FloorX = this.borderPad + (this.adjWidth / this.gridSize * threshValue);

			this.Repaint();
		}

		private void Repaint()
		{
			if (this.InvokeRequired == false)
			{
				this.Invalidate();
			}
			else
			{
				if (this.IsDisposed == false && this.IsHandleCreated == true)
				{
					this.BeginInvoke(new System.EventHandler(this._repaint));
				}
			}
		}

		private void _repaint(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread. This handler only clears the
		/// flag and stops the timer, so mouse input is accepted from then on.
		/// </summary>
		private void t_Elapsed(object sender, ElapsedEventArgs e)
		{
			blockclicks = false;
			t.Stop();
		}

		// MOUSE METHODS //
		private bool blockclicks = true;
		/// <summary>
		/// Created and started once the handle exists. Mouse events are ignored for 800 ms, until
		/// Elapsed clears blockclicks.
		/// </summary>
		private System.Timers.Timer t;
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			t = new System.Timers.Timer(800);
			t.Elapsed += new System.Timers.ElapsedEventHandler(this.t_Elapsed);
			t.Start();
		}
		private void gateWindow_MouseDown(object sender, MouseEventArgs e)
		{
			if (blockclicks == true)
			{
				return;
			};
			if (this._gateFunc != null && e.Button == MouseButtons.Left)
			{
				this.stx = e.X;
				this.sty = e.Y;

				// Both branches test the threshold node first, within 15 px, so a press where the
				// nodes overlap (Range 0) grabs the threshold.
				if (this._gateFunc.Threshold == -80)
				{
					if (e.X >= this.nodes[0].X - 15 && e.X <= this.nodes[0].X + 15 && e.Y >= this.nodes[0].Y - 15 && e.Y <= this.nodes[0].Y + 15)
					{
						this.threshDrag = true;
						this.floorDrag = false;
						this.Cursor = Cursors.VSplit;
						if (this._gateFunc.Off == false)
						{
							this.savedRangeValue = this._gateFunc.Range;
						}

					}
					else if (e.X >= this.nodes[1].X - 15 && e.X <= this.nodes[1].X + 15 && e.Y >= this.nodes[1].Y - 15 && e.Y <= this.nodes[1].Y + 15)
					{
						this.floorDrag = true;
						this.threshDrag = false;
						this.Cursor = Cursors.HSplit;
					}
				}
				else
				{
					if (e.X >= this.nodes[0].X - 15 && e.X <= this.nodes[0].X + 15 && e.Y >= this.nodes[0].Y - 15 && e.Y <= this.nodes[0].Y + 15)
					{
						this.threshDrag = true;
						this.floorDrag = false;
						this.Cursor = Cursors.VSplit;
						if (this._gateFunc.Off == false)
						{
							this.savedRangeValue = this._gateFunc.Range;
						}

					}
					else if (e.X >= this.nodes[1].X - 15 && e.X <= this.nodes[1].X + 15 && e.Y >= this.nodes[1].Y - 15 && e.Y <= this.nodes[1].Y + 15)
					{
						this.floorDrag = true;
						this.threshDrag = false;
						this.Cursor = Cursors.HSplit;
					}
				}
			}
		}

		private void gateWindow_MouseUp(object sender, MouseEventArgs e)
		{
			if (blockclicks == true)
			{
				return;
			};
			if (this.floorDrag == true || this.threshDrag == true)
			{
				this.floorDrag = false;
				this.threshDrag = false;
				this.Cursor = Cursors.Default;
			}

			// A right-click on the floor node either switches the gate Off after saving Range, or
			// writes the saved Range back. A right-click on the threshold node flips Bypass. The
			// two tests are independent, so overlapping nodes get both actions.
			if (e.Button == MouseButtons.Right && this._gateFunc != null)
			{
				if (e.X >= this.nodes[1].X - 15 && e.X <= this.nodes[1].X + 15 && e.Y >= this.nodes[1].Y - 15 && e.Y <= this.nodes[1].Y + 15)
				{
					if (this._gateFunc.Off == false)
					{
						this.savedRangeValue = this._gateFunc.Range;
						this._gateFunc.Off = true;
					}
					else
					{
						this._gateFunc.Range = this.savedRangeValue;
					}
				}
				if (e.X >= this.nodes[0].X - 15 && e.X <= this.nodes[0].X + 15 && e.Y >= this.nodes[0].Y - 15 && e.Y <= this.nodes[0].Y + 15)
				{
					this._gateFunc.Bypass = !this._gateFunc.Bypass;
				}
			}
		}

		private void gateWindow_MouseMove(object sender, MouseEventArgs e)
		{
			if (blockclicks == true)
			{
				return;
			};
			if (this._gateFunc != null)
			{
				if (this.floorDrag == true)
				{
					if (e.Y != this.sty)
					{
						// Dragging below the client area sets Off instead of a range.
						if (e.Y > this.ClientRectangle.Height)
						{
							this._gateFunc.Off = true;
						}
						else
						{
							// Pixel distance below the threshold, converted to units and
							// truncated. For example, ThreshY 181.4 and e.Y 240 give 58.6 *
							// 100/294 = 19.9, stored as 19.
							this._gateFunc.Range = (int)((e.Y - this.ThreshY) * (this.gridSize / (this.Height - 2 * this.borderPad)));
						}
					}
				}
				else if (this.threshDrag == true)
				{
					if (e.X != this.stx)
					{
						// Inverse of the threshold mapping, truncated toward zero. For example,
						// e.X 174 at the default size gives 169 * 100/422 - 80 = -39.95, stored as
						// -39.
						this._gateFunc.Threshold = (int)(((e.X - this.borderPad) * (this.gridSize / (this.Width - 2 * this.borderPad))) - this.threshPad);
					}
				}
				else if ((e.X >= this.nodes[1].X - 5 && e.X <= this.nodes[1].X + 5 && e.Y >= this.nodes[1].Y - 5 && e.Y <= this.nodes[1].Y + 5) || (e.X >= this.nodes[0].X - 5 && e.X <= this.nodes[0].X + 5 && e.Y >= this.nodes[0].Y - 5 && e.Y <= this.nodes[0].Y + 5))
				{
					// Hovering within 5 px of a node shows the hand cursor, although a press
					// accepts 15 px.
					this.Cursor = Cursors.Hand;
				}
				else
				{
					this.Cursor = Cursors.Default;
				}
			}
			this.stx = e.X;
			this.sty = e.Y;
		}
	}
}
