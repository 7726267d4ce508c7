/*
 * Draws a vertical LED-style level meter. It shows a bar of evenly spaced LEDs lit up to the
 * current value, a single peak LED that lingers after the level drops, and an optional clip LED.
 * All LEDs are prerendered once into an off-screen bitmap, with those above the threshold fraction
 * in a second colour, and each paint copies only the lit slices of that bitmap over the black
 * background. Range, geometry and colour setters only raise a rebuild flag that OnPaint acts on,
 * while Value, clip and Set go through SetValue and SetClip and invalidate only when those report
 * a change. Normal meters fill upward from the bottom and upside-down ones fill downward from the
 * top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PrineLix.DisplayControls
{
    public class Indicator : UserControl
    {
        #region Constants
        /// <summary>
        /// Seconds the peak LED stays at a past high before SetValue lets it fall to the current
        /// value.
        /// </summary>
        private const float PeakHoldTime = 2f;
        #endregion

        #region Variables
        /// <summary>
        /// Threshold is compared as Threshold / (Maximum - Minimum) against each LED's position, so
        /// with the defaults 20 / 30 colours LEDs above two thirds.
        /// </summary>
        private int _maximum = 30;
        private int _minimum = 0;
        private int _threshold = 20;
        private int _value = 30;

        /// <summary>
        /// Spacing plus height is the pitch GenerateLEDs steps by, e.g. 1 + 1 = 2 pixels per LED.
        /// </summary>
        private int _ledSpacing = 1;
        private int _ledHeight = 1;

        private Color _thresholdColor = Color.Yellow;
        private Color _clipColor = Color.Red;
        private Color _ledColor = Color.GreenYellow;

        private bool _showThreshold;
        private bool _upsideDown;

        /// <summary>
        /// The bitmap holds every LED fully lit at its final position, and _ledYLocation holds each
        /// LED's top y, with index 0 at the base end of the bar.
        /// </summary>
        private Bitmap _ledBitmap;
        private int[] _ledYLocation;

        private bool _clip = false;
        /// <summary>
        /// Recent high shown as one LED, and the tick count at which it was last raised or
        /// refreshed.
        /// </summary>
        private int _peak;
        private int _lastPeakTime;
        /// <summary>
        /// OnPaint reads _ledYLocation unconditionally, so this flag must be true before the first
        /// paint.
        /// </summary>
        private bool _needNewBitmap;
        #endregion

        #region Constructors
        public Indicator(bool showThreshold = true, bool upsideDown = false)
        {
            _lastPeakTime = Environment.TickCount;
            _needNewBitmap = true;

            _showThreshold = showThreshold;
            _upsideDown = upsideDown;

            BackColor = Color.Black; DoubleBuffered = true; BorderStyle = BorderStyle.Fixed3D;
        }
        #endregion

        #region Destructors
        protected override void Dispose(bool disposing)
        {
            // The control owns the bitmap and releases it whether or not disposing is true.
            _ledBitmap?.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        [Category("Dalvitra")][Description("Specifies the Maximum value of the meter bar.")][DefaultValue(30)]
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                // Keeping Maximum above Minimum keeps the range divisor non-zero. To move 0..30 to
                // 40..100, set Maximum first, because Minimum = 40 would fail against Maximum 30.
                if (value <= Minimum) { throw new ArgumentException(); }

                _needNewBitmap = true;

                _maximum = value;
            }
        }

        [Category("Dalvitra")][Description("Specifies the Minimum value of the meter bar.")][DefaultValue(0)]
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                if (value < 0 || value >= Maximum) { throw new ArgumentException(); }

                _needNewBitmap = true;

                _minimum = value;
            }
        }

        [Category("Dalvitra")][Description("Specifies the value of the Bar")][DefaultValue(30)]
        public int Value
        {
            get { return _value; }
            set
            {
                // Repaints only when SetValue reports that the value or peak changed.
                if (SetValue(value))
                {
                    Invalidate();
                }
            }
        }

        [Category("Dalvitra")][Description("Specifies the vertical distance between LEDs.")][DefaultValue(1)]
        public int Led_Spaceing
        {
            get { return _ledSpacing; }
            set
            {
                _needNewBitmap = true;

                // Spacing is clamped to zero or more and height to one or more, so the pitch used
                // to divide in GenerateLEDs is at least 1.
                _ledSpacing = Math.Max(value, 0);
            }
        }

        [Category("Dalvitra")][Description("Specifies the height of each LED.")][DefaultValue(1)]
        public int Led_Height
        {
            get { return _ledHeight; }
            set
            {
                _needNewBitmap = true;

                _ledHeight = Math.Max(1, value);
            }
        }

        [Category("Dalvitra")][Description("Specifies the Led Color after the Threshold")]
        public Color ThresholdColor
        {
            get { return _thresholdColor; }
            set
            {
                // Colour changes take effect at the next repaint, because the setter only flags
                // the bitmap for a rebuild.
                _needNewBitmap = true; _thresholdColor = value;
            }
        }

        [Category("Dalvitra")][Description("Specifies the Color of each led")]
        public Color LedColor
        {
            get { return _ledColor; }
            set
            {
                _needNewBitmap = true; _ledColor = value;
            }
        }

        [Category("Dalvitra")][Description("Specifies the Color of the Clip LED")]
        public Color ClipColor
        {
            get { return _clipColor; }
            set
            {
                _needNewBitmap = true; _clipColor = value;
            }
        }

        [Category("Dalvitra")][Description("Clipping indicator.")][DefaultValue(false)]
        public bool clip
        {
            get { return _clip; }
            set
            {
                if (SetClip(value))
                {
                    Invalidate();
                }
            }
        }

        [Category("Dalvitra")][Description("indicates Threshold value")][DefaultValue(20)]
        public int Threshold
        {
            get { return _threshold; }
            set
            {
                _needNewBitmap = true; _threshold = value;
            }
        }
        #endregion

        #region Protected Functions
        /// <summary>
        /// Maps x to its position within Minimum..Maximum, clamped to 0..1; with 0..30, 15 gives
        /// 0.5 and 40 gives 1.
        /// </summary>
        protected float AsFractionOfRange(int x)
        {
            int range = Maximum - Minimum;
            float fr = (x - Minimum) / (float)range;

            if (fr > 1f) { return 1f; }

            if (fr < 0f) { return 0f; }

            return fr;
        }

        /// <summary>
        /// Picks LED index floor(fract * (count - 1)), so with 10 LEDs 0.5 gives index 4 and only
        /// 1.0 reaches index 9; it expects at least one LED.
        /// </summary>
        protected int yFromFraction(float fract)
        {
            return _ledYLocation[(int)Math.Floor((fract * (_ledYLocation.Length - 1)))];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The rebuild happens here because it needs the paint Graphics and the current client
            // size.
            if (_needNewBitmap)
            {
                _needNewBitmap = false;

                // GenerateLEDs places the first LED one pitch from startingY, so upside-down
                // meters step down from the top and normal ones step up from the bottom.
                if (_upsideDown)
                {
                    GenerateLEDs(e.Graphics, 1, 1);
                }
                else
                {
                    GenerateLEDs(e.Graphics, ClientSize.Height - 2, -1);
                }
            }

            int numberLeds = _ledYLocation.Length;

            float fraction_value = AsFractionOfRange(Value);
            float fraction_peak = AsFractionOfRange(_peak);
            // A value at Minimum lights nothing; with 0..30 the bar and peak appear only from 1
            // (fraction 1/30) up.
            float fraction_min = AsFractionOfRange(Minimum + 1);

            if (fraction_value >= fraction_min)
            {
                int y = yFromFraction(fraction_value);

                // The source and destination rectangles are the same, so the bitmap pixels land in
                // place. Normal meters copy from y down to the bottom; upside-down meters copy
                // from the top down through the LED at y.
                Rectangle r = _upsideDown ? (new Rectangle(0, 0, ClientSize.Width, y + Led_Height)) 
                    : (new Rectangle(0, y, ClientSize.Width, ClientSize.Height - y));

                e.Graphics.DrawImage(_ledBitmap, r, r, GraphicsUnit.Pixel);
            }

            if (fraction_peak >= fraction_min)
            {
                int y = yFromFraction(fraction_peak);

                // The peak is one LED-high slice of the bitmap, so it keeps the threshold colour
                // where that LED has it.
                Rectangle r = new Rectangle(0, y, ClientSize.Width, Led_Height);

                e.Graphics.DrawImage(_ledBitmap, r, r, GraphicsUnit.Pixel);
            }

            if (clip)
            {
                // Index numberLeds - 1 on a normal meter and index 0 on an upside-down one both
                // select the topmost LED, which is painted over in ClipColor.
                int y = _upsideDown ? 0 : numberLeds - 1;

                using (Brush b = new SolidBrush(ClipColor))
                {
                    e.Graphics.FillRectangle(b, 1, _ledYLocation[y], ClientSize.Width - 2, Led_Height);
                }
            }
        }

        protected void GenerateLEDs(Graphics g, int startingY, int incrementSign)
        {
            // Three pixels are reserved for the insets, e.g. a client height of 103 with pitch 2
            // gives 50 LEDs.
            int ledHeightWithSpacing = Led_Height + Led_Spaceing;
            int ledCount = (ClientSize.Height - 3) / ledHeightWithSpacing;
            float thresholdFraction = Threshold / (float)(Maximum - Minimum);
            int width = ClientSize.Width - 2;

            _ledBitmap?.Dispose();

            // The bitmap covers the whole client area, so OnPaint can use the same rectangle as
            // source and destination.
            _ledBitmap = new Bitmap(ClientSize.Width, ClientSize.Height, g);

            _ledYLocation = new int[ledCount];

            using (Graphics leds = Graphics.FromImage(_ledBitmap))
            {
                using (Brush ledBrush = new SolidBrush(LedColor), thresholdBrush = new SolidBrush(ThresholdColor))
                {
                    int y = startingY;

                    for (int led = 0; led < ledCount; ++led)
                    {
                        // The fraction is the LED's upper edge in the range: with 10 LEDs, LED 0
                        // gives 0.1 and LED 9 gives 1.0.
                        float fraction = ((float)(led + 1) / ledCount);

                        // y advances before it is stored, so no LED sits at startingY itself.
                        y = y + (incrementSign * ledHeightWithSpacing);

                        _ledYLocation[led] = y;
                        
                        leds.FillRectangle((_showThreshold && fraction > thresholdFraction) ? thresholdBrush : ledBrush, 1, y, width, Led_Height);
                    }
                }
            }
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// Returns true only when the state actually changes, which lets callers skip a repaint.
        /// </summary>
        public bool SetClip(bool state)
        {
            bool retval = false;

            if (_clip != state)
            {
                _clip = state;

                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Clamps the value into range, stores it and updates the peak, returning true if the value
        /// changed or the peak fell. Example: the peak is 25; lower values leave it there until 2
        /// seconds pass, then the next lower value becomes the peak.
        /// </summary>
        public bool SetValue(int value)
        {
            bool Retval = false;

            if (value > Maximum)
            {
                value = Maximum;
            }
            else if (value < Minimum)
            {
                value = Minimum;
            }

            if (value != _value)
            {
                _value = value;
                Retval = true;
            }

            // An equal value also resets the timer, so a level held at the peak keeps the peak
            // from falling.
            if (value >= _peak)
            {
                _peak = value;
                _lastPeakTime = Environment.TickCount;
            }
            else
            {
                float secondsSincePeak = (Environment.TickCount - _lastPeakTime) / 1000f;

                // A peak of 0 never decays through this branch.
                if (_peak > 0 && secondsSincePeak >= PeakHoldTime)
                {
                    _peak = value;
                    Retval = true;
                }
            }

            return Retval;
        }

        public void Set(int value, bool thresClip)
        {
            // The non-short-circuit | runs SetValue even when SetClip already reported a change.
            if (SetClip(thresClip) | SetValue(value))
            {
                Invalidate();
            }
        }
        #endregion
    }

    /// <summary>
    /// A meter that fills downward from the top and has no threshold colouring.
    /// </summary>
    class ReverseIndicator : Indicator
    {
        public ReverseIndicator() : base(false, true)
        {
        }
    }
}
