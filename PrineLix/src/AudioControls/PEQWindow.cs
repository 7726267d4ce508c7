/*
 * Draws a parametric equalizer's combined response and its selected filter's response on a
 * log-frequency, dB grid, and lets the user edit filters with the mouse and keyboard. Assigning
 * peq subscribes to change events on the model and on each filter; these route through Repaint to
 * invalidate the control. OnPaint caches the grid in a bitmap and samples the width into
 * normalized angular frequencies via updateWValues. It then asks the model for magnitudes and
 * records each filter's screen node in filterNodes. The mouse handlers hit-test those nodes,
 * convert pointer positions back into frequency and encoded level (or step the Q index), and write
 * them to the selected filter. The skipChange and firstPaint flags decide when the samples and the
 * grid are rebuilt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.AudioControls
{
    /// <summary>
    /// PEQWindow Summary
    /// The PEQWindow control allows easy graphical manipulation of a parametric
    /// equalizer. It automatically updates when the parameters associated with
    /// it change. Likewise, as filter parametes are changed, the values associated
    /// with this graph are automatically modified.
    /// </summary>
    public class PEQWindow : UserControl
    {
        private readonly System.ComponentModel.Container components;
        /// <summary>
        /// Set by a left-button press on a node; while true, mouse moves change the selected
        /// filter's frequency and level.
        /// </summary>
        private bool dragFilt = false;
        /// <summary>
        /// Set by a right-button press on a node; while true, horizontal moves step the Q index,
        /// and a release without movement toggles bypass.
        /// </summary>
        private bool dragQ = false;
        /// <summary>
        /// Last pointer position acted on; a move is applied only when it differs from this by at
        /// least minDelta pixels on either axis.
        /// </summary>
        private int oldx = 0;
        private int oldy = 0;
        /// <summary>
        /// Pointer position at the press, compared on release to detect a click with no movement.
        /// </summary>
        private int stx = 0;
        private int sty = 0;
        private int fnum = 0;
        /// <summary>
        /// Pixels left out between response samples; samples are skip + 1 pixels apart, so with 2
        /// there is one every third column.
        /// </summary>
        private int _skip = 2;
        /// <summary>
        /// Both the drag threshold in pixels and the amount the Q index changes per applied Q-drag
        /// step.
        /// </summary>
        private const int minDelta = 2;
        private int _selectedFilter = 0;
        /// <summary>
        /// Screen position of every filter's node, rebuilt on each paint and used by all mouse hit
        /// tests; null until the first paint with a model.
        /// </summary>
        private Point[] filterNodes = null;

        /// <summary>
        /// wValues, xValues, magPlot, points and pointsAct are parallel arrays of one length,
        /// reallocated together by updateWValues; wValues holds normalized angular frequencies in
        /// radians per sample, and xValues holds their pixel columns.
        /// </summary>
        private double[] wValues;
        private int[] xValues;
        private double[] magPlot;

        /// <summary>
        /// Vertical span of the plot in dB, of which posRange lies above 0 dB; divs = 60 / 20 = 3
        /// puts the 0 dB line one third of the way down.
        /// </summary>
        private double dBRange = 60;
        private double posRange = 20;
        /// <summary>
        /// Pixel row of the 0 dB line (Height / divs), refreshed on resize and used for the flat
        /// line drawn when the equalizer is bypassed.
        /// </summary>
        private int htdivDivs;
        /// <summary>
        /// Number of horizontal grid rows; over 60 dB each row is 10 dB.
        /// </summary>
        private double horzDivs = 6;
        private double divs;
        /// <summary>
        /// The left edge is _startingFreq and the axis spans _decades decades, so 20 Hz with 3
        /// decades ends at 20 kHz on the right edge.
        /// </summary>
        private double _decades = 3;
        private float _startingFreq = 20;

        private double pixelsPerOctave;
        private double pixelsPerdB;

        private Color bgColor = Color.Black;
        private Color traceColor = Color.Yellow;
        private Color _GridColor = Color.White;
        private Color selectedFilterColor = Color.Aquamarine;
        private Color bypassColor = Color.LightYellow;

        /// <summary>
        /// activeShade fills between the selected filter's curve and the 0 dB line; shadebrush
        /// fills under the total response down to the bottom edge.
        /// </summary>
        private readonly Brush activeShade;
        private readonly SolidBrush shadebrush;
        /// <summary>
        /// Grid and border drawn once per size or range change, then copied in at the start of
        /// every paint.
        /// </summary>
        private Bitmap bgBuffer;
        private peqFunc _Peq;
        /// <summary>
        /// Toggled by Return; when true, Left and Right change the Q index instead of the
        /// frequency.
        /// </summary>
        private bool _adjustQ;
        //arrays grouped by plot displayed
        private Point[] points;
        private Point[] pointsAct;
        /// <summary>
        /// Height of one grid row, set while the grid is drawn.
        /// </summary>
        private float h4;
        /// <summary>
        /// w3 is pixels per decade (Width / _decades), used by getWValue; ySpacing is pixels per dB
        /// (Height / dBRange). OnPaint sets both.
        /// </summary>
        private double w3;
        private double ySpacing;
        
        /// <summary>
        /// True when the sample arrays are stale; updateWValues rebuilds only in this state and
        /// then clears it.
        /// </summary>
        private bool skipChange = true;        
        private readonly Color _selectedFilterHighlightColor = Color.FromArgb(180, 80, 110, 200);
        /// <summary>
        /// True while this control writes filter properties during a drag, so the change events it
        /// triggers take the direct Invalidate path in Repaint.
        /// </summary>
        public bool _localUpdate = false;
        /// <summary>
        /// Makes the next paint redraw the grid; that also sets skipChange, so the same paint
        /// resamples with fresh scale factors.
        /// </summary>
        private bool firstPaint = true;

        public PEQWindow()
        {
            // Computed before InitializeComponent because setting Size there raises OnResize,
            // which divides by divs.
            divs = dBRange / posRange;
            InitializeComponent();

            // All drawing happens in OnPaint into a double buffer, and the control is redrawn
            // whenever it is resized.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            // Gray at alpha 120, so the grid stays visible under the shaded total response.
            shadebrush = new SolidBrush(Color.FromArgb(120, Color.Gray));
            activeShade = new SolidBrush(_selectedFilterHighlightColor);
        }

        /// <summary>
        /// Moves the frequency axis to a new start and span; firstPaint makes the next paint redraw
        /// the grid and recompute w3, ySpacing and the samples for the new range.
        /// </summary>
        public void graphUpdateFreqRange(float startingFreq, float decades)
        {
            _startingFreq = startingFreq;
            _decades = decades;

            skipChange = true;
            firstPaint = true;
            updateWValues();
            Repaint();
        }

        /// <summary>
        /// Setting reallocates the sample arrays at once for the new stride and queues a repaint.
        /// </summary>
        public int skip
        {
            get { return _skip; }
            set { _skip = value; skipChange = true; updateWValues(); Repaint(); }
        }

        #region Filter Properties
        public peqFunc peq
        {
            get
            {
                return _Peq;
            }

            set
            {
                // Handlers are removed from the old model first, so it no longer repaints this
                // control after the swap.
                if (_Peq != null)
                {
                    _Peq.onActiveFilterChange -= PEQWindow_onActiveFilterChange;
                    _Peq.onBypassChange -= Repaint;
                    
                    for (int ii = 0; ii < _Peq.Filters; ii++)
                    {
                        _Peq.getFilter(ii).onBypassChange -= Repaint;
                        _Peq.getFilter(ii).onFreqChange -= Repaint;
                        _Peq.getFilter(ii).onLevelChange -= Repaint;
                        _Peq.getFilter(ii).onQChange -= Repaint;
                        _Peq.getFilter(ii).onTypeChange -= PEQWindow_onTypeChange;
                        _Peq.onSamplingFreqChange -= _Peq_onSamplingFreqChange;
                    }
                }

                _Peq = value;

                if (_Peq != null)
                {
                    // The axis range is taken from the first filter's settings.
                    _startingFreq = _Peq.getFilter(0).FilterStartingFreq;
                    _decades = _Peq.getFilter(0).FilterDecades;

                    skipChange = true;
                    firstPaint = true;
                    // Sample arrays exist only after the first paint; before that, OnPaint builds
                    // them.
                    if (wValues != null)
                    {
                        updateWValues();
                    }
                    
                    _Peq.onActiveFilterChange += PEQWindow_onActiveFilterChange;
                    _Peq.onBypassChange += Repaint;

                    for (int i = 0; i < _Peq.Filters; i++)
                    {
                        _Peq.getFilter(i).onBypassChange += Repaint;
                        _Peq.getFilter(i).onFreqChange += Repaint;
                        _Peq.getFilter(i).onLevelChange += Repaint;
                        _Peq.getFilter(i).onQChange += Repaint;
                        _Peq.getFilter(i).onTypeChange += PEQWindow_onTypeChange;
                    }

                    _Peq.onSamplingFreqChange += _Peq_onSamplingFreqChange;
                }

                Invalidate();
            }
        }

        /// <summary>
        /// wValues are normalized by the sampling rate, so a rate change invalidates every sample.
        /// </summary>
        private void _Peq_onSamplingFreqChange()
        {
            skipChange = true;
            updateWValues();
            Repaint();
        }


        /// <summary>
        /// Setting changes only the local index and repaints; OnPaint then reloads it from the
        /// model's SelectedFilter.
        /// </summary>
        public int SelectedFilter
        {
            get
            {
                return _selectedFilter;
            }

            set
            {
                _selectedFilter = value;
                Repaint();
            }
        }
        #endregion

        #region Base Methods
        /// <summary>
        /// Background erase is left out; OnPaint draws the cached grid bitmap over the control.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            ;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn until a model is assigned.
            if (_Peq != null)
            {
                // bgBuffer is null after a resize, and firstPaint is set after a model or range
                // change; either one redraws the grid.
                if (bgBuffer == null || firstPaint)
                {
                    firstPaint = false;
                    bgBuffer = new Bitmap(Width, Height, e.Graphics);
                    using (var g = Graphics.FromImage(bgBuffer))
                    using (var linePen = new Pen(_GridColor, 1))
                    {
                        g.Clear(bgColor);

                        #region Background Image Generation
                        //Vertical Lines
                        foreach (var freq in new[] { 20, 30, 40, 50, 60, 70, 80, 90, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 20000 })
                        {
                            // Column = log10(f / _startingFreq) × pixels per decade; with 20 Hz, 3
                            // decades and width 584, 1 kHz lands at log10(50) × 194.7 ≈ 331.
                            var x = Math.Log10(freq / _startingFreq) * (Width / _decades);
                            g.DrawLine(linePen, (int)x, 0, (int)x, Height);
                        }
                        //Horizontal Lines						
                        h4 = (float)(Height / horzDivs);
                        g.DrawLine(linePen, 0, 0, Width, 0);
                        using (var darkPen = new Pen(Color.Wheat, 2))
                            for (int ii = 0; ii < horzDivs; ii++)
                            {
                                // Rows sit at multiples of h4; row divs - 1 = 2 lies at 2 × Height
                                // / 6 = Height / 3, the 0 dB line, and gets the wider wheat pen.
                                g.DrawLine(ii == divs - 1 ? darkPen : linePen, 0, (int)(ii * h4), Width, (int)(ii * h4));
                            }
                        //and a nice border while were at it
                        using (var darkPen = new Pen(Color.Gray, 3))
                        {
                            g.DrawLine(darkPen, 1, 1, Width - 2, 1);
                            g.DrawLine(darkPen, 1, 1, 1, Height - 1);
                        }
                        using (var darkPen = new Pen(Color.LightGray, 3))
                        {
                            g.DrawLine(darkPen, 1, Height - 1, Width - 2, Height - 1);
                            g.DrawLine(darkPen, Width - 2, 1, Width - 2, Height - 1);
                        }
                        #endregion

                        // A redrawn grid means the size or range may have changed, so the samples
                        // are rebuilt below as well.
                        skipChange = true;
                    }
                }

                // Takes the selection from the model, so a selection made elsewhere is shown.
                _selectedFilter = _Peq.SelectedFilter;

                // Each rebuild of the samples also sets the scale factors w3 and ySpacing; getWValue
                // and the plotted y values depend on them.
                if (wValues == null || skipChange)
                {
                    // For example, Height 176 gives ySpacing = 176 / 60 ≈ 2.93 pixels per dB.
                    w3 = Width / _decades;
                    ySpacing = Height / dBRange;
                    updateWValues();
                }


                var g2 = e.Graphics;
                using (var linePen = new Pen(_GridColor, 1))
                {
                    #region " Actual Plot "
                    g2.SmoothingMode = SmoothingMode.AntiAlias;
                    //overlay canned background
                    g2.DrawImageUnscaled(bgBuffer, 0, 0);

                    //Generate actual filter response
                    var actFilt = _Peq.getFilter(_selectedFilter);
                    // An all-pass filter is drawn as flat 0 dB, reusing the existing magPlot array
                    // instead of evaluating it.
                    if (actFilt.filterType == FILTERTYPE.ALLPASS)
                    {
                        for (int i = 0; i < wValues.Length; i++)
                        {
                            magPlot[i] = 0;
                        }
                    }
                    else
                    {
                        magPlot = actFilt.evaluateAtFreqs(wValues);
                    }

                    for (int ii = 0; ii < wValues.Length; ii++)
                    {
                        pointsAct[ii].X = xValues[ii];
                        // dB to row: y = Height / divs − ySpacing × dB; with Height 176, +20 dB
                        // maps to 0, 0 dB to 58.7 and −40 dB to 176.
                        pointsAct[ii].Y = (int)(Height / divs - ySpacing * magPlot[ii]);
                    }

                    // magPlot now holds the combined response of all filters, drawn as the main
                    // trace.
                    magPlot = _Peq.computeTotalResponse(wValues);
                    for (int ii = 0; ii < wValues.Length; ii++)
                    {
                        points[ii].X = xValues[ii];
                        points[ii].Y = (int)(Height / divs - ySpacing * magPlot[ii]);
                    }
                    
                    //Calculate the nodes for each filter
                    filterNodes = new Point[_Peq.Filters];
                    for (int ii = 0; ii < _Peq.Filters; ii++)
                    {
                        var f = _Peq.getFilter(ii);
                        var x = (Math.Log10(f.filterFreq / _startingFreq) * (Width / _decades));
                        double y;
                        // These types sit on the 0 dB line whatever their level; the others sit at
                        // their level in dB, using the same scale as the curves.
                        if (f.filterType == FILTERTYPE.ALLPASS || f.filterType == FILTERTYPE.BE || f.filterType == FILTERTYPE.LEVEL || f.filterType == FILTERTYPE.NOTCH_PRO || f.filterType == FILTERTYPE.RESERVED)
                        {
                            y = Height / divs;
                        }
                        else
                        {
                            y = Height / divs - f.filterLeveldB * (Height / dBRange);
                        }

                        filterNodes[ii] = new Point((int)x, (int)y);

                        // Small rings mark enabled nodes other than the selected one, which gets a
                        // larger ring below; bypassed nodes are not drawn.
                        if (!f.FilterBypass && ii != _selectedFilter)
                        {
                            g2.DrawEllipse(linePen, (int)(x - 3), (int)(y - 3), 7, 7);
                        }
                    }
                    // Indexing filterNodes by _selectedFilter relies on the model's SelectedFilter
                    // lying in 0..Filters−1.
                    var xx = filterNodes[_selectedFilter].X;
                    var yy = filterNodes[_selectedFilter].Y;

                    //Draw in selected point
                    var actpts = new Point[pointsAct.Length + 2];
                    // The polygon starts at the last and then the first sample column on the 0 dB
                    // row ((divs − 1) × h4 = Height / 3), then follows the curve left to right, so
                    // the fill covers the area between the curve and 0 dB.
                    actpts[0].X = pointsAct[pointsAct.Length - 1].X;
                    actpts[0].Y = (int)((divs - 1) * h4);
                    actpts[1].X = pointsAct[0].X;
                    actpts[1].Y = (int)((divs - 1) * h4);
                    Array.Copy(pointsAct, 0, actpts, 2, pointsAct.Length);
                    g2.FillPolygon(activeShade, actpts);

                    //Draw in all trace
                    if (!_Peq.Bypass)
                    {
                        // Same construction, but closed along the bottom row so everything under
                        // the total response is shaded; left out when the whole equalizer is
                        // bypassed.
                        var npoints = new Point[points.Length + 2];
                        npoints[0].X = points[points.Length - 1].X;
                        npoints[0].Y = Height - 1;
                        npoints[1].X = points[0].X;
                        npoints[1].Y = Height - 1;
                        Array.Copy(points, 0, npoints, 2, points.Length);
                        g2.FillPolygon(shadebrush, npoints);
                    }

                    using (var selectedPen = new Pen(_selectedFilterHighlightColor, 2))
                    {
                        if (actFilt.filterType == FILTERTYPE.ALLPASS)
                        {
                            // An all-pass filter has no curve, so a vertical line at its frequency
                            // marks it.
                            g2.DrawLine(selectedPen, xx, 0, xx, Height);
                        }
                        else
                        {
                            g2.DrawLines(selectedPen, pointsAct);
                        }
                        // A 13-pixel ring marks the selected node even if that filter is bypassed.
                        g2.DrawEllipse(selectedPen, new Rectangle((int)(xx - 6), (int)(yy - 6), 13, 13));
                    }

                    //Draw in trace
                    using (var dataPen = new Pen(_Peq.Bypass ? bypassColor : traceColor, 2))
                    {
                        g2.DrawLines(dataPen, points);

                        if (_Peq.Bypass)
                        {
                            // When bypassed, a flat line is also drawn on the 0 dB row.
                            g2.DrawLine(dataPen, 0, htdivDivs, Width, htdivDivs);
                        }
                    }

                    #endregion
                }
            }
        }
        #endregion

        #region Get Closest Point Method

        /// <summary>
        /// Returns the index of the plotted sample whose column is nearest the frequency's column.
        /// The starting best distance equals the distance to sample 0 at column 0, so ties and
        /// frequencies at or left of the edge return 0. With 20 Hz, 3 decades, width 584 and skip
        /// 2, 1 kHz maps to ≈330.7, so the nearest column is 330 and the index is 110. Needs points
        /// filled by a paint.
        /// </summary>
        private int idxOfClosestPoint(double f)
        {
            var xcoord = (Math.Log10(f / _startingFreq) * (Width / _decades)); //log approximation
            var currentClosest = 0;
            var closest = xcoord;
            for (int ii = 0; ii < points.Length; ii++)
            {
                var delta = Math.Abs(points[ii].X - xcoord);
                if (delta < closest)
                {
                    closest = delta;
                    currentClosest = ii;
                }
            }
            return currentClosest;
        }

        /// <summary>
        /// Inverse of the column mapping: converts pixel column x to 2π f / fs using w3, so it is
        /// meaningful only after a paint has set w3; x = 0 gives 2π × 20 / 48000 ≈ 0.0026
        /// rad/sample at 48 kHz.
        /// </summary>
        private double getWValue(double x)
        {
            return Math.Pow(10, x / w3) * _startingFreq * 2 * Math.PI / _Peq.SamplingFreq;
        }

        /// <summary>
        /// This function updates the samples that will be taken across the screen
        /// the sampling is linear in terms of screen coords (logarithmic in terms of
        /// frequency), with _skip specifying the number of pixesl to skip in each
        /// sample
        /// </summary>
        private void updateWValues()
        {
            // Does nothing without a model or while the samples are current.
            if (_Peq != null && skipChange)
            {
                var a = Width / _decades; //base number for _decades (20Hz-20kHz) over a period of 3 _decades
                var wCount = 0; //base size of wValues                
                // The loop's own increment plus x += _skip gives a stride of skip + 1, counting
                // columns 0, 3, 6… below Width; width 584 with skip 2 gives 195 samples.
                for (int x = 0; x < Width; x++)
                {
                    wCount++; x += _skip;                    
                }

                //initialize arrays
                wValues = new double[wCount];
                xValues = new int[wCount];
                points = new Point[wCount];
                pointsAct = new Point[wCount];
                magPlot = new double[wCount];

                // Compute the omega equivalents of the x-axis positions.  At
                // this point we're actually working with the log of omega, so
                // as we step between x positions we just multiply by a
                // constant scaling factor.                
                for (int x = 0; x < wCount; x++)
                {                   
                    // Sample k sits at column k × (skip + 1), with frequency start × 10^(column /
                    // a), converted to radians per sample by 2π / SamplingFreq; column 582 of 584
                    // is ≈19.5 kHz.
                    var wApprox = Math.Pow(10, (double)(x + x * _skip) / a) * _startingFreq * 2 * Math.PI / _Peq.SamplingFreq;
                    wValues[x] = wApprox;
                    xValues[x] = (x + x * _skip);
                }
                // Clearing this stops OnPaint from resampling, and from recomputing w3 and
                // ySpacing, until something marks the samples stale again.
                skipChange = false;
            }
        }
        #endregion

        #region Clean up any resources being used
        /// <summary>
        /// Releases the cached bitmap, both brushes and the component container when disposed
        /// explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bgBuffer?.Dispose();
                shadebrush?.Dispose();
                activeShade?.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "PEQWindow";
            this.Size = new System.Drawing.Size(584, 176);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PEQWindow_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PEQWindow_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PEQWindow_MouseDown);
        }
        #endregion		

        private void PEQWindow_onBypassChange()
        {
            Repaint();
        }

        /// <summary>
        /// On any change in the active filter, repaint the window
        /// </summary>
        void PEQWindow_onActiveFilterChange()
        {
            Repaint();
        }

        /// <summary>
        /// On any change to the filter type, ensure the display is consisted and is repainted
        /// </summary>
        void PEQWindow_onTypeChange()
        {
            Repaint();
        }

        #region OnResize
        /// <summary>
        /// Dropping the cached grid makes the next paint redraw it at the new size, and that paint
        /// also resamples; the 0 dB row used for the bypass line is recomputed here.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            //force a clearing of the cache
            bgBuffer = null;

            //update local variables
            htdivDivs = (int)(Height / divs);
            // Spreads the width over log2(1000) ≈ 9.97 octaves, the span of three decades; 584
            // pixels gives ≈58.6 pixels per octave.
            pixelsPerOctave = Width / ((Math.Log(1000) / Math.Log(2)));
            // For example, Height 176 gives 176 / 60 ≈ 2.93 pixels per dB.
            pixelsPerdB = Height / dBRange;
            base.OnResize(e);
        }
        #endregion

        #region Repaint
        /// <summary>
        /// While _localUpdate is set, this control is writing from its own mouse handler, so it
        /// invalidates directly; otherwise the invalidate is posted with BeginInvoke to run on the
        /// control's thread whatever thread raised the event.
        /// </summary>
        private void Repaint()
        {
            if (_localUpdate)
            {
                Invalidate();
            }
            else
            {
                // BeginInvoke needs a window handle, so no repaint is queued before the handle
                // exists or after disposal.
                if (!IsHandleCreated || IsDisposed) return;
                BeginInvoke(new EventHandler(_repaint));
            }
        }

        private void _repaint(object sender, EventArgs e)
        {
            Invalidate();
        }
        #endregion

        #region Mouse Management
        private void PEQWindow_MouseDown(object sender, MouseEventArgs e)
        {
            // Takes focus so the arrow keys reach OnKeyDown.
            Focus();
            oldx = e.X;
            oldy = e.Y;
            stx = oldx;
            sty = oldy;

            // A press that hits no node leaves both drag modes off.
            dragFilt = false;
            dragQ = false;

            if (_Peq != null)
            {
                if (filterNodes != null)
                {
                    switch (e.Button)
                    {
                        case MouseButtons.Left:
                            // Left-button hit box is ±10 pixels; the first match returns, so the
                            // lower index wins when nodes overlap, and bypassed nodes other than
                            // the selected one are ignored.
                            for (int i = 0; i < filterNodes.Length; i++)
                            {
                                var f = _Peq.getFilter(i);

                                if (f.FilterBypass && _selectedFilter != i)
                                    continue;

                                if (e.X >= filterNodes[i].X - (10) && e.X <= filterNodes[i].X + (10))
                                    if (e.Y >= filterNodes[i].Y - (10) && e.Y <= filterNodes[i].Y + (10))
                                    {
                                        _selectedFilter = i;
                                        _Peq.SelectedFilter = i;
                                        fnum = i;
                                        dragFilt = true;
                                        dragQ = false;
                                        // VSplit cursor for ALLPASS and BE, crosshair for every
                                        // other type.
                                        Cursor = f.filterType == FILTERTYPE.ALLPASS || f.filterType == FILTERTYPE.BE ? Cursors.VSplit : Cursors.Cross;
                                        return;
                                    }
                            }
                            break;

                        case MouseButtons.Right:
                            // Right-button hit box is ±5 pixels and the loop does not stop at a
                            // hit, so the highest matching index wins.
                            for (int i = 0; i < filterNodes.Length; i++)
                            {
                                var f = _Peq.getFilter(i);

                                if (f.FilterBypass && _selectedFilter != i)
                                    continue;

                                if (e.X >= filterNodes[i].X - 5 && e.X <= filterNodes[i].X + 5)
                                    if (e.Y >= filterNodes[i].Y - 5 && e.Y <= filterNodes[i].Y + 5)
                                    {
                                        _selectedFilter = i;
                                        _Peq.SelectedFilter = i;
                                        fnum = i;
                                        dragQ = true;
                                        dragFilt = false;
                                        Cursor = f.filterType == FILTERTYPE.BE || f.filterType == FILTERTYPE.DELAY ? Cursors.VSplit : Cursors.Default;
                                    }
                            }
                            break;
                    }
                }
            }
        }

        private void PEQWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Peq != null)
            {
                // Edits always go to the model's selected filter, which MouseDown set on the hit.
                var actFilt = _Peq.getFilter(_Peq.SelectedFilter);

                if (dragFilt)
                {
                    // Applied only after the pointer moves at least minDelta pixels from the last
                    // applied position on either axis.
                    if (e.X >= oldx + minDelta || e.X <= oldx - minDelta ||
                        e.Y >= oldy + minDelta || e.Y <= oldy - minDelta)
                    {
                        // Device updates are held off while frequency and level both change, then
                        // UpdateDevice is called once below.
                        actFilt.deviceUpdatesEnabled = false;
                        var y = 0.0;
                        // Column to frequency: f = start × 10^(x / (Width / decades)); with 20 Hz,
                        // 3 decades and width 584, x = 331 gives ≈1 kHz.
                        var x = _startingFreq * Math.Pow(10, (double)e.X / (Width / _decades));
                        if (actFilt.filterType != FILTERTYPE.ALLPASS)
                        {
                            // Row to dB: −(60 / Height) × (y − Height / 3); with Height 176, y =
                            // 30 gives ≈ +9.77 dB. An all-pass filter keeps 0 dB.
                            y = -(dBRange / Height) * (e.Y - Height / divs);
                        }

                        // Makes the repaints fired by these property writes invalidate directly.
                        _localUpdate = true;
                        // Level is encoded in tenths of a dB around 8192: +9.77 dB becomes 8289,
                        // and 0 dB becomes 8192.
                        y = (int)((y * 10) + 8192);
                        // Each property is written only when it differs, so unchanged values
                        // trigger no setter.
                        if (actFilt.filterLevel != (int)y)
                            actFilt.filterLevel = (int)y;
                        if (actFilt.filterFreq != (int)x)
                            actFilt.filterFreq = (int)x;
                        _localUpdate = false;

                        // Updated only after an applied step, so small moves add up until they
                        // pass the threshold.
                        oldx = e.X;
                        oldy = e.Y;

                        actFilt.deviceUpdatesEnabled = true;
                        actFilt.UpdateDevice();
                    }
                }
                else if (dragQ)
                {
                    if (e.X >= oldx + minDelta || e.X <= oldx - minDelta ||
                        e.Y >= oldy + minDelta || e.Y <= oldy - minDelta)
                    {
                        actFilt.deviceUpdatesEnabled = false;

                        _localUpdate = true;
                        // Only the horizontal direction counts; each applied step moves the Q
                        // index by minDelta, with rightward movement increasing it. A move past
                        // the threshold with no horizontal change still calls UpdateDevice.
                        if (e.X > oldx)
                        {
                            actFilt.filterQIndex += minDelta;
                        }
                        else if (e.X < oldx)
                        {
                            actFilt.filterQIndex -= minDelta;
                        }
                        _localUpdate = false;

                        actFilt.deviceUpdatesEnabled = true;
                        actFilt.UpdateDevice();
                    }

                    // Updated on every move, so the threshold is measured from the previous event;
                    // moving one pixel per event never steps Q.
                    oldx = e.X;
                    oldy = e.Y;
                }
                else
                {
                    // With no drag in progress, only the cursor changes as the pointer hovers.
                    if (filterNodes != null)
                    {
                        for (int i = 0; i < filterNodes.Length; i++)
                        {
                            var f = _Peq.getFilter(i);

                            if (f.FilterBypass && _selectedFilter != i)
                                continue;

                            // Hand over a node, Default otherwise; Default is set after each miss,
                            // but a later hit returns with Hand.
                            if (e.X >= filterNodes[i].X - 5 && e.X <= filterNodes[i].X + 5)
                                if (e.Y >= filterNodes[i].Y - 5 && e.Y <= filterNodes[i].Y + 5)
                                {
                                    Cursor = Cursors.Hand;
                                    return;
                                }
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        private void PEQWindow_MouseUp(object sender, MouseEventArgs e)
        {
            if (_Peq != null)
            {
                var current = _Peq.getFilter(_Peq.SelectedFilter);
                if (dragFilt)
                {
                    // The release point is applied as in MouseMove if it is past the threshold
                    // from the last applied position.
                    if (e.X >= oldx + minDelta || e.X <= oldx - minDelta ||
                        e.Y >= oldy + minDelta || e.Y <= oldy - minDelta)
                    {
                        var y = 0.0;
                        var x = _startingFreq * Math.Pow(10, (double)e.X / (Width / _decades));

                        current.deviceUpdatesEnabled = false;
                        if (current.filterType != FILTERTYPE.ALLPASS)
                        {
                            y = -(dBRange / Height) * (e.Y - Height / divs);
                        }

                        _localUpdate = true;
                        y = (int)((y * 10) + 8192);
                        if (current.filterLevel != (int)y)
                            current.filterLevel = (int)y;
                        if (current.filterFreq != (int)x)
                            current.filterFreq = (int)x;
                        _localUpdate = false;

                        current.deviceUpdatesEnabled = true;
                        current.UpdateDevice();

                        oldx = e.X;
                        oldy = e.Y;
                    }
                }
                else if (dragQ)
                {
                    if (e.X >= oldx + minDelta || e.X <= oldx - minDelta ||
                        e.Y >= oldy + minDelta || e.Y <= oldy - minDelta)
                    {
                        _localUpdate = true;
                        current.deviceUpdatesEnabled = false;
                        if (e.X > oldx)
                        {
                            current.filterQIndex += minDelta;
                        }
                        else if (e.X < oldx)
                        {
                            current.filterQIndex -= minDelta;
                        }
                        _localUpdate = false;
                        current.deviceUpdatesEnabled = true;
                        current.UpdateDevice();
                    }

                    //while here support click to toggle bypass code
                    if (e.X == stx && e.Y == sty)
                    {
                        // A right press and release at the same pixel on a node toggles that
                        // filter's bypass; dragQ is set only when the right press hit a node.
                        _Peq.getFilter(_selectedFilter).FilterBypass = !_Peq.getFilter(_selectedFilter).FilterBypass;
                    }

                    oldx = e.X;
                    oldy = e.Y;
                }
                // Every button release ends both drag modes.
                dragFilt = false;
                dragQ = false;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // Level steps by one code, a tenth of a dB in the encoding used by the drag
                    // code.
                    _Peq.getFilter(_selectedFilter).filterLevel += 1;
                    break;
                case Keys.Down:
                    _Peq.getFilter(_selectedFilter).filterLevel -= 1;
                    break;
                case Keys.Left:
                    if (_adjustQ)
                    {
                        _Peq.getFilter(_selectedFilter).filterQIndex -= 1;
                    }
                    else
                    {
                        //Changed to adjust by smaller intervals, adjust for smallest pixel
                        if (_Peq.getFilter(_selectedFilter).filterFreq < 300)
                        {
                            // Step grows with frequency: 1 Hz below 300, 10 Hz below 3 kHz, 100 Hz
                            // below 10 kHz, otherwise 1 kHz; for example, 2500 becomes 2490.
                            _Peq.getFilter(_selectedFilter).filterFreq -= 1;
                        }
                        else if (_Peq.getFilter(_selectedFilter).filterFreq < 3000)
                        {
                            _Peq.getFilter(_selectedFilter).filterFreq -= 10;
                        }
                        else if (_Peq.getFilter(_selectedFilter).filterFreq < 10000)
                        {
                            _Peq.getFilter(_selectedFilter).filterFreq -= 100;
                        }
                        else
                        {
                            _Peq.getFilter(_selectedFilter).filterFreq -= 1000;
                        }
                    }
                    break;

                case Keys.Right:
                    if (_adjustQ)
                    {
                        _Peq.getFilter(_selectedFilter).filterQIndex += 1;
                    }
                    else
                    {
                        //Changed to adjust by smaller intervals, adjust for smallest pixel
                        if (_Peq.getFilter(_selectedFilter).filterFreq < 300)
                        {
                            // Same bands as Left, tested on the current frequency; for example,
                            // 9950 becomes 10050.
                            _Peq.getFilter(_selectedFilter).filterFreq += 1;
                        }
                        else if (_Peq.getFilter(_selectedFilter).filterFreq < 3000)
                        {
                            _Peq.getFilter(_selectedFilter).filterFreq += 10;
                        }
                        else if (_Peq.getFilter(_selectedFilter).filterFreq < 10000)
                        {
                            _Peq.getFilter(_selectedFilter).filterFreq += 100;
                        }
                        else
                        {
                            _Peq.getFilter(_selectedFilter).filterFreq += 1000;
                        }
                    }
                    break;
                case Keys.Return:
                    // Return switches Left and Right between frequency and Q index.
                    _adjustQ = !_adjustQ;
                    Invalidate();
                    break;
            }
            base.OnKeyDown(e);
        }
        #endregion        

    }
}
