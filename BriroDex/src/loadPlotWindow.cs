/*
 * Draws a load-versus-frequency chart with a log frequency axis from 20 to 20000 across the width
 * and a log load axis from 1 to 100 up the height. Grid lines and a bevelled border are drawn once
 * into a cached bitmap. Each paint copies that bitmap, draws the reference curve with its
 * tolerance band, the measured load curve and the test-frequency markers on the copy, and then
 * puts the copy on screen. Resizing drops the cache so the next paint rebuilds it at the new size.
 * Unlike skip, setting loadPlotData or refData does not invalidate the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;

namespace BriroDex
{
    public class loadPlotWindow : UserControl
    {
        public bool _localUpdate;
        private const int rangeTop = 100;
        private int _skip = 2;
        private const int minDelta = 2;
        private readonly Container components;
        private int htdivDivs;
        private readonly double divs;
        private double pixelsPerOctave;
        private double pixelsPerdB;
        private readonly Pen gridPen;
        private Bitmap bgBuffer;
        private loadPlot _loadPlot;
        private neLoadSweepData _refPlot;
        private double w3;
        private double ySpacing;
        private double dBRange = 60.0;
        private double posRange = 20.0;
        private readonly Color bgColor = Color.Black;
        private readonly Color traceColor = Color.Yellow;
        private readonly Color _GridColor = Color.White;
        private readonly Color selectedFilterColor = Color.Aquamarine;
        private Color bypassColor = Color.LightYellow;
        private readonly Color _selectedFilterHighlightColor = Color.FromArgb(180, 80, 110, 200);

        public loadPlotWindow()
        {
            // With a 60 dB range over 20 the result is 3; OnResize divides the height by it to get
            // htdivDivs.
            this.divs = this.dBRange/this.posRange;
            this.InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer make OnPaint do all drawing through
            // an off-screen buffer, and ResizeRedraw repaints after every size change.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
            this.gridPen = new Pen(this._GridColor, 1f);
        }

        public int skip
        {
            get => this._skip;
            set
            {
                this._skip = value;
                this.Invalidate();
            }
        }

        public loadPlot loadPlotData
        {
            get => this._loadPlot;
            set => this._loadPlot = value;
        }

        public neLoadSweepData refData
        {
            get => this._refPlot;
            set => this._refPlot = value;
        }

        /// <summary>
        /// Null means no markers; each value is marked by a small circle near the top edge at its
        /// log-frequency position.
        /// </summary>
        public int[] testFrequencies { get; set; }

        /// <summary>
        /// Left empty so the background is never erased before OnPaint; while loadPlotData is null,
        /// OnPaint draws nothing at all.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Gives pixels per decade; for example a width of 584 over 20 to 20000, which is three
        /// decades, gives about 194.7 pixels per decade.
        /// </summary>
        private float LogScaleIncrement(float axisLength, float minValue, float maxValue)
        {
            return (float)(axisLength / (Math.Log10(maxValue) - Math.Log10(minValue)));
        }

        /// <summary>
        /// Distance from the axis origin in pixels; with the 584-pixel example, 200 lies one decade
        /// above 20, so it maps to about 194.7. Values must be positive for Log10 to give a finite
        /// result.
        /// </summary>
        private float LogPosition(float value, float minValue, float maxValue, int axisLength)
        {
            return (float)((Math.Log10(value) - Math.Log10(minValue)) * this.LogScaleIncrement(axisLength, minValue, maxValue));
        }

        /// <summary>
        /// PointF is a struct, so shifting "where" to the rectangle's top-left corner leaves the
        /// caller's point unchanged.
        /// </summary>
        private void DrawCircleCenteredOnPoint(Graphics g, Pen p, PointF where, float radius)
        {
            where.X -= radius;
            where.Y -= radius;
            var r = new RectangleF(where, new SizeF(2 * radius, 2 * radius));
            g.DrawEllipse(p, r);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this._loadPlot != null)
            {
                // The grid is built lazily at the current size and reused until OnResize clears
                // the field.
                if (this.bgBuffer == null)
                {
                    this.bgBuffer = new Bitmap(this.Width, this.Height, e.Graphics);
                    using (var g = Graphics.FromImage(this.bgBuffer))
                    {
                        // One vertical line for each multiple of 1 to 9 in each decade, so the
                        // lines bunch toward the top of each decade.
                        foreach (var v in new[] { 20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 20000 })
                        {
                            var x = this.LogPosition(v, 20, 20000, this.Width);
                            g.DrawLine(this.gridPen, x, 0, x, this.Height);
                        }

                        foreach (var v in new[] { 1, 2, 5, 10, 20, 50, 100 })
                        {
                            // Screen y grows downward, so the position is subtracted from Height;
                            // with Height 176, a load of 10 lies one of two decades up, giving y =
                            // 88.
                            var y = this.Height - this.LogPosition(v, 1, 100, this.Height);
                            g.DrawLine(this.gridPen, 0, y, this.Width, y);
                        }

                        // A gray top and left edge with a light gray bottom and right edge frame
                        // the plot as a 3-pixel inset border.
                        using (var p = new Pen(Color.Gray, 3.0f))
                        {
                            g.DrawLine(p, 1, 1, this.Width - 2, 1);
                            g.DrawLine(p, 1, 1, 1, this.Height - 1);
                        }

                        using (var p = new Pen(Color.LightGray, 3.0f))
                        {
                            g.DrawLine(p, 1, this.Height - 1, this.Width - 2, this.Height - 1);
                            g.DrawLine(p, this.Width - 2, 1, this.Width - 2, this.Height - 1);
                        }
                    }
                }

                // The overlays are drawn on a copy so the cached grid stays clean for the next
                // paint.
                using (var bmp = (Bitmap)this.bgBuffer.Clone())
                {
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        // Both values are recomputed from the current size on every paint.
                        this.w3 = this.Width / 3.0;
                        this.ySpacing = this.Height / this.dBRange;

                        //-------- DRAW REFERENCE PLOT ---------------//
                        if (this._refPlot?.ReferencePlot != null && this._refPlot.ReferencePlot.numberOfDataPoints() > 0)
                        {
                            // For example, a reference load of 8 with Tolerance 10 gives a band
                            // from 7.2 to 8.8.
                            var tolPct = this._refPlot.Tolerance / 100f; // e.g., ±10% = 0.1

                            // Collect points for top, reference, and bottom curves
                            var pointsTop = new List<PointF>();
                            var pointsBottomReversed = new List<PointF>();
                            var pointsReference = new List<PointF>();

                            // Points are joined in enumeration order, so keys need to come out in
                            // ascending frequency for the curves and band outline not to cross
                            // over themselves.
                            foreach (int key in this._refPlot.ReferencePlot)
                            {
                                var refLoad = this._refPlot.ReferencePlot.getLoadDataPoint(key);
                                var x = this.LogPosition(key, 20, 20000, this.Width);

                                var yRef = this.Height - this.LogPosition(refLoad, 1, 100, this.Height);
                                // A lower load maps to a larger y, so yLow lies below the
                                // reference curve on screen.
                                var yLow = this.Height - this.LogPosition(refLoad * (1 - tolPct), 1, 100, this.Height);
                                var yHigh = this.Height - this.LogPosition(refLoad * (1 + tolPct), 1, 100, this.Height);

                                pointsTop.Add(new PointF(x, yLow));         // bottom of envelope (lower load)
                                pointsBottomReversed.Add(new PointF(x, yHigh)); // top of envelope (higher load)
                                pointsReference.Add(new PointF(x, yRef));   // center reference curve
                            }

                            // Build polygon path: lower edge, then upper edge reversed
                            var fillPoints = new List<PointF>();
                            fillPoints.AddRange(pointsTop);
                            // The rightmost upper point is added here and again as the first item
                            // of the reversed list. The outline therefore runs along the lower
                            // edge from left to right, then back along the upper edge from right
                            // to left to close near the start.
                            fillPoints.Add(pointsBottomReversed[pointsBottomReversed.Count - 1]);
                            pointsBottomReversed.Reverse();
                            fillPoints.AddRange(pointsBottomReversed);

                            // Draw filled area using brush
                            if (fillPoints.Count >= 4)
                            {
                                using (
                                    Brush fillBrush = new SolidBrush(Color.FromArgb(128, Color.Red)))
                                {
                                    // FillClosedCurve fits a closed cardinal spline through the
                                    // outline, so the band edges are smoothed like the centre
                                    // curve.
                                    g.FillClosedCurve(fillBrush, fillPoints.ToArray());
                                }
                            }

                            // Draw centerline
                            if (pointsReference.Count > 0)
                            {
                                using (var refPen = new Pen(Color.Red, 2.0f))
                                {
                                    // With fewer than three points only the dot markers are drawn,
                                    // and no curve.
                                    if (pointsReference.Count >= 3)
                                        g.DrawCurve(refPen, pointsReference.ToArray());

                                    foreach (var p in pointsReference)
                                        this.DrawCircleCenteredOnPoint(g, refPen, p, 1.5f);
                                }
                            }
                        }

                        //-------- DRAW LOAD PLOT ---------------//
                        if (this._loadPlot != null && this._loadPlot.numberOfDataPoints() > 0)
                        { 
                            var points = new List<PointF>();
                            // The measured curve uses the same axis mapping as the reference so
                            // the two can be compared directly.
                            foreach (int v in this._loadPlot)
                            {
                                var y = this._loadPlot.getLoadDataPoint(v);
                                var x = this.LogPosition(v, 20, 20000, this.Width);
                                var y1 = this.Height - this.LogPosition(y, 1, 100, this.Height);
                                points.Add(new PointF(x, y1));
                            }

                            if (points.Count > 0)
                            {
                                using (var p = new Pen(Color.Yellow, 2.0f))
                                {
                                    if (points.Count >= 3)
                                        g.DrawCurve(p, points.ToArray());

                                    foreach (var tp in points)
                                        this.DrawCircleCenteredOnPoint(g, p, tp, 1.5f);
                                }
                            }
                        }

                        //-------- DRAW TEST FREQUENCIES ---------------//
                        if (this.testFrequencies != null)
                        {
                            foreach (var f in this.testFrequencies)
                            {
                                var x = this.LogPosition(f, 20, 20000, this.Width);
                                // Markers sit at a fixed y of 5 with radius 3.5. Pens.Red is a
                                // shared system pen, so it is not disposed here.
                                this.DrawCircleCenteredOnPoint(g, Pens.Red, new PointF(x, 5.0f), 3.5f);
                            }
                        }

                        // The finished frame goes to the screen in one unscaled copy, so partial
                        // drawing never shows.
                        e.Graphics.DrawImageUnscaled(bmp, 0, 0);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.bgBuffer?.Dispose();
                this.gridPen?.Dispose();
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the name and a default size of 584 by 176 are set here; all drawing objects are
        /// created in the constructor or in OnPaint.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "PEQWindow";
            this.Size = new System.Drawing.Size(584, 176);
        }

        /// <summary>
        /// This handler and the two below only schedule a repaint.
        /// </summary>
        private void loadPlotWindow_onBypassChange()
        {
            this.Invalidate();
        }

        private void loadPlotWindow_onActiveFilterChange()
        {
            this.Invalidate();
        }

        private void loadPlotWindow_onTypeChange()
        {
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            // Clearing the cache makes the next OnPaint rebuild the grid at the new size.
            this.bgBuffer = null;
            this.htdivDivs = (int)(this.Height / this.divs);
            // log2 of 1000 is about 9.97 octaves, so a width of 584 gives about 58.6 pixels per
            // octave.
            this.pixelsPerOctave = this.Width / (Math.Log(1000.0) / Math.Log(2.0));
            // For example, a height of 176 over the 60 dB range gives about 2.93 pixels per dB.
            this.pixelsPerdB = this.Height / this.dBRange;
            base.OnResize(e);
        }
    }
}
