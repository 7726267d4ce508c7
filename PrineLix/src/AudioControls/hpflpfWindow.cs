/*
 * Draws the combined high-pass and low-pass response of up to four filter pairs on a log-frequency
 * grid, and lets the user drag each corner node to change a frequency. setFunctions attaches the
 * filter objects and their change events, then precomputes the frequency samples that DrawCurve
 * evaluates on every paint. OnPaint draws a cached grid bitmap and then one shaded curve per
 * index. OnMouseDown chooses a node and a drag mode, OnMouseMove turns the pointer X back into a
 * frequency and writes it to the filter, and OnMouseUp ends the drag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.AudioControls
{
    public class hpflpfWindow : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Diameter of the corner-node circles in pixels; traceDelt is roughly half of it, so each
        /// circle is drawn around its node point.
        /// </summary>
        private int traceSize = 4;
        private int traceDelt = 2;
        private deviceAccess _access; public deviceAccess Access { get => _access; set => _access = value; }
        private Color bgColor = Color.Black;
        private Color traceColor = Color.Aquamarine;
        private Color _GridColor = Color.White;
        private Color selectedFilterColor = Color.Yellow;
        private Color bypassColor = Color.LightYellow;
        /// <summary>
        /// Pixel step between curve samples. makeWValues takes Width/_skip samples and places
        /// sample i at x = i*(1+_skip), which is 4i with the value 3.
        /// </summary>
        private int _skip = 3;

        private hpfFunc[] _hpFuncs;
        private lpfFunc[] _lpFuncs;
        /// <summary>
        /// Index of the filter pair drawn with the thicker highlight pen and edited by a drag. It
        /// is set by OnMouseDown, or from outside because it is public.
        /// </summary>
        public int selectedFilter;
        private double pixelsPerOctave;
        private double pixelsPerdB;
        /// <summary>
        /// Pixels per decade of frequency (Width/3), so the axis spans three decades from 20 Hz at
        /// x=0.
        /// </summary>
        private double w3;
        private double[] wValues;
        private int[] xValues;
        /// <summary>
        /// Screen positions of each pair's corner nodes, rebuilt by DrawCurve on every paint and
        /// read by the mouse hit tests. Both arrays hold four entries, so filter indexes must stay
        /// within 0..3.
        /// </summary>
        private System.Drawing.Point[] HPFCornerFreqNodes;
        private System.Drawing.Point[] LPFCornerFreqNodes;
        private bool HPFDrag;
        private bool LPFDrag;
        private Bitmap bgBuffer;
        private System.ComponentModel.Container components = null;

        public hpflpfWindow()
        {
            this.BackColor = System.Drawing.Color.Black;
            // Double buffering plus AllPaintingInWmPaint keeps the frequent repaints during a drag
            // from flickering. ResizeRedraw repaints the whole control after a size change.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
            bgBuffer = null;
            HPFCornerFreqNodes = new System.Drawing.Point[4];
            LPFCornerFreqNodes = new System.Drawing.Point[4];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (bgBuffer != null) bgBuffer.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "hpflpfWindow";
        }

        #region Public

        /// <summary>
        /// Replaces the displayed filters. Handlers are first removed from the old arrays, so a
        /// repeated call does not leave stale subscriptions, and are then added to the new ones.
        /// Removal works because a new delegate on the same method and target compares equal. The
        /// sampling-rate handler goes only on the first non-null function, high-pass before
        /// low-pass, so one rate change triggers one rebuild.
        /// </summary>
        public void setFunctions(hpfFunc[] HpfFuncs, lpfFunc[] LpfFuncs)
        {
            bool eventSet = false;
            if (_hpFuncs != null)
            {
                for (int i = 0; i < _hpFuncs.Length; i++)
                {
                    if (_hpFuncs[i] != null)
                    {
                        _hpFuncs[i].hpfFreqChange -= new delegateUIEvent(this.Invalidate);
                        _hpFuncs[i].hpfTypeChange -= new delegateUIEvent(this.Invalidate);
                        _hpFuncs[i].onSamplingFreqChange -= new delegateUIEvent(this.hpflpfWindow_onSamplingFreqChange);
                    }
                }
            }
            if (_lpFuncs != null)
            {
                for (int i = 0; i < _lpFuncs.Length; i++)
                {
                    if (_lpFuncs[i] != null)
                    {
                        _lpFuncs[i].lpfFreqChange -= new delegateUIEvent(this.Invalidate);
                        _lpFuncs[i].lpfTypeChange -= new delegateUIEvent(this.Invalidate);
                        _lpFuncs[i].onSamplingFreqChange -= new delegateUIEvent(this.hpflpfWindow_onSamplingFreqChange);
                    }
                }
            }

            _hpFuncs = HpfFuncs;
            _lpFuncs = LpfFuncs;

            if (_hpFuncs != null)
            {
                for (int i = 0; i < _hpFuncs.Length; i++)
                {
                    if (_hpFuncs[i] != null)
                    {
                        _hpFuncs[i].hpfFreqChange += new delegateUIEvent(this.Invalidate);
                        _hpFuncs[i].hpfTypeChange += new delegateUIEvent(this.Invalidate);
                        if (!eventSet)
                        {
                            _hpFuncs[i].onSamplingFreqChange += new delegateUIEvent(this.hpflpfWindow_onSamplingFreqChange);
                            eventSet = true;
                        }
                    }
                }
            }
            if (_lpFuncs != null)
            {
                for (int i = 0; i < _lpFuncs.Length; i++)
                {
                    if (_lpFuncs[i] != null)
                    {
                        _lpFuncs[i].lpfFreqChange += new delegateUIEvent(this.Invalidate);
                        _lpFuncs[i].lpfTypeChange += new delegateUIEvent(this.Invalidate);
                        if (!eventSet)
                        {
                            _lpFuncs[i].onSamplingFreqChange += new delegateUIEvent(this.hpflpfWindow_onSamplingFreqChange);
                            eventSet = true;
                        }
                    }
                }
            }
            // The samples are rebuilt here because they depend on the sampling rate of the new
            // functions.
            makeWValues();
            this.Invalidate();
        }
        #endregion

        private void hpflpfWindow_onSamplingFreqChange()
        {
            makeWValues();
            this.Invalidate();
        }

        /// <summary>
        /// Returns the first nonzero SamplingFreq, searching the high-pass array before the
        /// low-pass array and skipping nulls. It returns 0 when no function exists or every
        /// function reports 0.
        /// </summary>
        private int getSamplingFreq()
        {
            int sf = 0;
            if (_hpFuncs != null)
            {
                for (int i = 0; i < _hpFuncs.Length && sf == 0; i++)
                {
                    if (_hpFuncs[i] != null)
                    {
                        sf = _hpFuncs[i].SamplingFreq;
                    }
                }
            }
            if (_lpFuncs != null && sf == 0)
            {
                for (int i = 0; i < _lpFuncs.Length && sf == 0; i++)
                {
                    if (_lpFuncs[i] != null)
                    {
                        sf = _lpFuncs[i].SamplingFreq;
                    }
                }
            }

            return sf;
        }

        /// <summary>
        /// Precomputes, for each sampled column, the value passed to evaluateAtFreqs and the x at
        /// which its result is drawn. Nothing changes unless both arrays are set. The value grows
        /// tenfold every w3 pixels, the same decade spacing the grid and nodes use, and is scaled
        /// by a fixed factor over the sampling rate.
        /// </summary>
        private void makeWValues()
        {
            if (_hpFuncs != null && _lpFuncs != null)
            {
                // Width is an int, so dividing by 3.0 keeps the fraction. For Width=600, w3=200
                // and sample 50 sits at x=200, one decade up.
                w3 = this.Width / 3.0;

                int n = this.Width / _skip;
                wValues = new double[n];
                xValues = new int[n];
                for (int i = 0; i < n; i++)
                {

                    wValues[i] = Math.Pow(10, (i + i * _skip) / w3) * 125.6636 / getSamplingFreq();
                    xValues[i] = i + i * _skip;
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            pixelsPerOctave = this.Width / (Math.Log(1000) / Math.Log(2));
            // This is integer division, so any Height below 60 gives 0.
            pixelsPerdB = this.Height / 60;
            // The grid bitmap is cached at a fixed size, so it is discarded here and OnPaint
            // rebuilds it at the new size.
            if (bgBuffer != null) bgBuffer.Dispose();
            bgBuffer = null;
            makeWValues();
            base.OnResize(e);
        }

        /// <summary>
        /// Draws one pair at index filter as the sum of its high-pass and low-pass responses,
        /// shades the area below the sum, and records where its two corner nodes sit. It indexes
        /// both arrays with filter, so the low-pass array needs at least as many entries as the
        /// high-pass array.
        /// </summary>
        private void DrawCurve(int filter, Graphics g, Color shadingColor, Pen curvePen)
        {
            double[] mag = null;
            double[] magHPF = null;
            Point[] drawPoints = new System.Drawing.Point[wValues.Length];
            // The zero-response line sits a third of the way down. With Height/60 pixels per unit,
            // the top edge is +20 units and the bottom edge is -40.
            float y3 = (float)((double)this.Height / 3.0);
            double pixelsPerDB = ((double)this.Height) / 60.0;


            if ((_hpFuncs[filter] != null || _lpFuncs[filter] != null))
            {

                if (_hpFuncs[filter] != null)
                {
                    mag = _hpFuncs[filter].evaluateAtFreqs(wValues); // normal values
                    if (!_hpFuncs[filter].HpfOff)
                        HPFCornerFreqNodes[filter] = new Point((int)Math.Round((float)(Math.Log(_hpFuncs[filter].hpfFreq / 20.0, 10) * (w3))), (int)(Math.Round(y3)));
                    else
                        HPFCornerFreqNodes[filter] = new Point(0, (int)(Math.Round(y3)));

                }
                else
                {
                    // A missing high-pass filter adds a flat zero response. Its node goes
                    // offscreen at x=-20, and the hit tests skip null filters anyway.
                    if (mag == null)
                        mag = new double[wValues.Length];
                    for (int i = 0; i < wValues.Length; i++)
                        mag[i] = 0;
                    HPFCornerFreqNodes[filter] = new Point(-20, (int)(Math.Round(y3)));

                }
                if (_lpFuncs[filter] != null)
                {
                    // magHPF holds the low-pass response, despite its name.
                    magHPF = _lpFuncs[filter].evaluateAtFreqs(wValues); // normal values
                    if (!_lpFuncs[filter].LpfOff)
                        LPFCornerFreqNodes[filter] = new Point((int)Math.Round((float)(Math.Log(_lpFuncs[filter].lpfFreq / 20.0, 10) * (w3))), (int)(Math.Round(y3)));
                    else
                        LPFCornerFreqNodes[filter] = new Point(Width, (int)(Math.Round(y3)));

                }
                else
                {
                    if (magHPF == null)
                        magHPF = new double[wValues.Length];
                    for (int i = 0; i < wValues.Length; i++)
                        magHPF[i] = 0;
                    LPFCornerFreqNodes[filter] = new Point(Width, (int)(Math.Round(y3)));

                }

                for (int i = 0; i < wValues.Length; i++)
                {
                    // Screen y decreases as the response rises, so a positive sum plots above the
                    // y3 line.
                    drawPoints[i] = new System.Drawing.Point(xValues[i], ((int)y3 - (int)(pixelsPerDB * (magHPF[i] + mag[i]))));
                }



                using (SolidBrush sb = new SolidBrush(shadingColor))
                {
                    int len = drawPoints.Length;
                    // Closes the curve into a polygon by adding the bottom points under the last
                    // and first samples, then returning to the first point, so the fill covers
                    // everything under the curve.
                    Point[] pts = new Point[len + 3];
                    Array.Copy(drawPoints, pts, len);
                    pts[len + 0] = new Point(xValues[len - 1], Height);
                    pts[len + 1] = new Point(xValues[0], Height);
                    pts[len + 2] = pts[0];
                    g.FillPolygon(sb, pts);
                }
                g.DrawLines(curvePen, drawPoints);

                // The x offset is traceDelt+1, one pixel further left than the y offset.
                g.DrawEllipse(curvePen, HPFCornerFreqNodes[filter].X - traceDelt - 1, HPFCornerFreqNodes[filter].Y - traceDelt, traceSize, traceSize);
                g.DrawEllipse(curvePen, LPFCornerFreqNodes[filter].X - traceDelt - 1, LPFCornerFreqNodes[filter].Y - traceDelt, traceSize, traceSize);
            }
        }



        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            float y3 = (float)((double)this.Height / 3);
            // The grid depends only on the control's size, so it is drawn once into bgBuffer and
            // reused until OnResize clears it.
            if (bgBuffer == null)
            {
                bgBuffer = new Bitmap(this.Width, this.Height, e.Graphics);
                using (Graphics g1 = Graphics.FromImage(bgBuffer))
                using (Pen pen = new Pen(_GridColor, (float)1))
                {
                    float Octave = (float)this.Width / 3;


                    int[] gridFreq = { 20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 20000 };
                    foreach (int freq in gridFreq)
                    {
                        // Uses the same log10(f/20)*Width/3 mapping as the nodes. 20000 Hz maps to
                        // x = Width, just past the last column, which is why the right border is
                        // drawn at Width-1.
                        double x5 = Math.Log10(freq / 20f) * (Octave);
                        g1.DrawLine(pen, (int)x5, 0, (int)x5, this.Height);
                    }

                    g1.DrawLine(pen, 0, 0, this.Width, 0);
                    // Horizontal lines at thirds of the height. The first of them is the
                    // zero-response line used by DrawCurve.
                    g1.DrawLine(pen, 0, y3, this.Width, y3);
                    g1.DrawLine(pen, 0, y3 * 2, this.Width, y3 * 2);
                    g1.DrawLine(pen, 0, y3 * 3, this.Width, y3 * 3);

                    g1.DrawLine(pen, 0, this.Height, this.Width, this.Height);
                    g1.DrawLine(pen, this.Width - 1, 0, this.Width - 1, this.Height);
                }
            }


            e.Graphics.DrawImage(bgBuffer, 0, 0, this.Width, this.Height);
            if (_hpFuncs != null && _lpFuncs != null)
            {
                using (Pen basePen = new Pen(traceColor, (float)1.0))
                using (Pen selectedPen = new Pen(selectedFilterColor, (float)2.0))
                {
                    // Pairs are drawn in index order, so later curves and their shading paint over
                    // earlier ones. The selected pair gets the 2-pixel highlight pen, and the
                    // others get the 1-pixel trace pen.
                    for (int i = 0; i < _hpFuncs.Length; i++)
                    {
                        if (selectedFilter >= 0 && selectedFilter == i && selectedFilter < _hpFuncs.Length)
                            DrawCurve(selectedFilter, e.Graphics, ShadingColor(selectedFilter), selectedPen);
                        else
                            DrawCurve(i, e.Graphics, ShadingColor(i), basePen);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each of the first three pairs its own translucent fill colour (alpha 80 of 255).
        /// Index 3 and above share one colour.
        /// </summary>
        private static Color ShadingColor(int i)
        {
            switch (i)
            {
                case 0:
                    return Color.FromArgb(80, Color.IndianRed);
                case 1:
                    return Color.FromArgb(80, Color.DarkBlue);
                case 2:
                    return Color.FromArgb(80, Color.ForestGreen);
            }
            return Color.FromArgb(80, Color.Plum);
        }

        /// <summary>
        /// Starts a drag when a left click lands within 5 pixels of a node. Each index is checked
        /// high-pass first, and the first hit wins, so overlapping nodes go to the lower index and
        /// to the high-pass side.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _hpFuncs != null && _lpFuncs != null)
            {
                for (int i = 0; i < _hpFuncs.Length; i++)
                {
                    if (_hpFuncs[i] != null && e.X >= HPFCornerFreqNodes[i].X - 5 && e.X <= HPFCornerFreqNodes[i].X + 5 && e.Y >= HPFCornerFreqNodes[i].Y - 5 && e.Y <= HPFCornerFreqNodes[i].Y + 5)
                    {
                        selectedFilter = i;
                        this.Cursor = System.Windows.Forms.Cursors.VSplit;
                        HPFDrag = true;
                        return;
                    }
                    if (_lpFuncs[i] != null && e.X >= LPFCornerFreqNodes[i].X - 5 && e.X <= LPFCornerFreqNodes[i].X + 5 && e.Y >= LPFCornerFreqNodes[i].Y - 5 && e.Y <= LPFCornerFreqNodes[i].Y + 5)
                    {
                        selectedFilter = i;
                        this.Cursor = System.Windows.Forms.Cursors.VSplit;
                        LPFDrag = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// With a drag active, maps the pointer X back to a frequency and writes it to the selected
        /// filter. With no drag, it only changes the cursor over nodes. Nothing happens without
        /// _access, or when Chan_Control refuses the filter's channel type. No Invalidate is called
        /// here, so the curve redraws only if the filter raises an event subscribed in
        /// setFunctions.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {

            if (_hpFuncs != null && _lpFuncs != null && _access != null)
            {
                if (HPFDrag)
                {
                    if (_hpFuncs[selectedFilter] != null && _access.Chan_Control(_hpFuncs[selectedFilter].ChannelType))
                    {
                        // This inverts the node mapping: f = 20*10^(3x/Width). For Width=600 and
                        // x=200, this gives 200 Hz. Casting to int truncates to whole hertz.
                        int newFreq = (int)(20 * Math.Pow(10, ((double)e.X) / this.Width * 3));

                        // Frequencies outside the filter's min..max range are ignored rather than
                        // clamped.
                        if (newFreq <= _hpFuncs[selectedFilter].hpfFreqMax && newFreq >= _hpFuncs[selectedFilter].hpfFreqMin)
                        {
                            // Dragging to within 2 Hz of the minimum bypasses the filter instead
                            // of storing the frequency. Inside that band, the stored hpfFreq stays
                            // unchanged.
                            if (newFreq <= _hpFuncs[selectedFilter].hpfFreqMin + 2)
                            {
                                _hpFuncs[selectedFilter].HpfOff = true;
                            }

                            else
                            {
                                _hpFuncs[selectedFilter].hpfFreq = newFreq;
                            }
                        }
                    }
                }

                else if (LPFDrag)
                {
                    if (_lpFuncs[selectedFilter] != null && _access.Chan_Control(_lpFuncs[selectedFilter].ChannelType))
                    {
                        int newFreq = (int)(20 * Math.Pow(10, ((double)e.X) / this.Width * 3));

                        if (newFreq <= _lpFuncs[selectedFilter].lpfFreqMax && newFreq >= _lpFuncs[selectedFilter].lpfFreqMin)
                        {
                            // For the low-pass filter, the bypass band is within 2 Hz of the
                            // maximum, the right end of the axis.
                            if (newFreq >= _lpFuncs[selectedFilter].lpfFreqMax - 2)
                            {
                                _lpFuncs[selectedFilter].LpfOff = true;
                            }

                            else
                            {
                                _lpFuncs[selectedFilter].lpfFreq = newFreq;
                            }
                        }

                    }
                }
                else
                {

                    // The hover check always walks indexes 0..3, matching the four node slots, so
                    // both arrays need at least four entries here.
                    for (int i = 0; i < 4; i++)
                    {
                        if (_hpFuncs[i] != null)
                        {
                            if (e.X >= HPFCornerFreqNodes[i].X - 5 && e.X <= HPFCornerFreqNodes[i].X + 5 && e.Y >= HPFCornerFreqNodes[i].Y - 5 && e.Y <= HPFCornerFreqNodes[i].Y + 5)
                            {

                                this.Cursor = System.Windows.Forms.Cursors.Hand;
                                return;
                            }
                        }
                        if (_lpFuncs[i] != null && e.X >= LPFCornerFreqNodes[i].X - 5 && e.X <= LPFCornerFreqNodes[i].X + 5 && e.Y >= LPFCornerFreqNodes[i].Y - 5 && e.Y <= LPFCornerFreqNodes[i].Y + 5)
                        {
                            this.Cursor = System.Windows.Forms.Cursors.Hand;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends any drag and restores the default cursor. A release without a drag leaves the
        /// cursor as it is.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (HPFDrag || LPFDrag)
            {
                HPFDrag = false;
                LPFDrag = false;
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
    }
}
