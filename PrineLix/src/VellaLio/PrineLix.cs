/*
 * A three-state indicator control, a helper that sets it from a channel's readings, and a dialog
 * for switching device warnings on or off. The helper writes Active, which goes through State, so
 * the LED repaints only when its state really changes. OnPaint builds that state's brush and pens
 * from the configured colors for each paint. In the dialog, assigning Warnings fills the name
 * list, shows the first warning's ON/OFF setting and subscribes to change events. Those events are
 * passed to the UI thread with BeginInvoke before the ON/OFF box is refreshed.
 */
using System;
using System.Drawing;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace VellaLio
{
    public static class TriColorLedExtension
    {
        /// <summary>
        /// Clip is checked first, so a clipping channel shows 2 whatever its level. Otherwise a
        /// level of -20 or higher gives 1. For example, -10 and -20 both give 1, while -25 gives 0.
        /// </summary>
        public static void SetLedFromChannel(this PrineLix.DisplayControls.TriColorLed led, DalvitraChannel channel)
        {
            if (channel.Clip)
            {
                led.Active = 2;
            }
            else if (channel.Level >= -20)
            { 
                led.Active = 1;
            }
            else
            {
                led.Active = 0;
            }
        }
    }
}

namespace PrineLix.DisplayControls
{
    /// <summary>
    /// Summary description for TriColorLed.
    /// </summary>
    public class TriColorLed : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// When painting, OFF uses ColorOff, ON1 uses ColorOn and ON2 uses ColorOn1.
        /// </summary>
        public enum STATE
        { 
            OFF = 0,
            ON1 = 1,
            ON2 = 2,
        }

        private System.Drawing.Color _ColorOn = Color.Green;
        private System.Drawing.Color _ColorOn1 = Color.Red;
        private System.Drawing.Color _ColorOff = Color.Blue;
        private STATE _state = STATE.OFF;
        private bool _selected = false;

        private System.ComponentModel.Container components = null;

        public TriColorLed()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Fix flicker
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);

            // Set default values
            BackColor = Color.Transparent;
            ColorOff = Color.Blue;
            ColorOn = Color.Green;
            ColorOn1 = Color.Red;

            // The paint geometry subtracts 3 and 7 from the size, so at 17 by 17 the body ellipse
            // is 14 pixels wide and the highlight arc's box is 10.
            Width = 17;
            Height = 17;
        }

        /// <summary>
        /// Integer view of State. Writes go through the State setter, so they get the same
        /// repaint-on-change behaviour.
        /// </summary>
        public int Active
        {
            get
            {
                switch(_state)
                {
                    case STATE.ON1:
                        return 1;
                    case STATE.ON2:
                        return 2;
                    default:
                        return 0;
                };
            }

            set
            {
                // Values other than 0, 1 and 2 match no case and leave the state as it was.
                switch(value)
                {
                    case 0:
                        State = STATE.OFF;
                        break;
                    case 1:
                        State = STATE.ON1;
                        break;
                    case 2:
                        State = STATE.ON2;
                        break;
                };
            }
        }

        /// <summary>
        /// Gets or sets the State attribute.
        /// </summary>
        [System.ComponentModel.Category("Dalvitra")]
        [System.ComponentModel.DefaultValue(typeof(STATE), "OFF")]
        public STATE State
        {
            get
            {
                return _state;
            }
            set
            {
                // Invalidating only on a real change means writing the same state again causes no
                // repaint.
                if(_state != value)
                {
                    _state = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ColorOn attribute.
        /// </summary>
        [System.ComponentModel.Category("Dalvitra")]
        public System.Drawing.Color ColorOn
        {
            get
            {
                return _ColorOn;
            }
            set
            {
                // The color setters do not invalidate, so a new color shows only at the next
                // repaint.
                _ColorOn = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColorOn1 attribute.
        /// </summary>
        [System.ComponentModel.Category("Dalvitra")]
        public System.Drawing.Color ColorOn1
        {
            get
            {
                return _ColorOn1;
            }
            set
            {
                _ColorOn1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the ColorOff attribute.
        /// </summary>
        [System.ComponentModel.Category("Dalvitra")]
        public System.Drawing.Color ColorOff
        {
            get
            {
                return _ColorOff;
            }
            set
            {
                _ColorOff = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected attribute.
        /// </summary>
        public bool selected
        {
            get
            {
                return _selected;
            }
            set
            {
                // This always invalidates, but the yellow selection fill is drawn only when
                // BackColor is not transparent and there is no BackgroundImage.
                _selected = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Weighted per-channel average, truncated by integer division, with i1 + i2 required to be
        /// non-zero. Alpha is dropped, so the result is opaque. Example: Blue (0,0,255) faded with
        /// Black at 2:1 gives blue (2*255+0)/3 = 170.
        /// </summary>
        private static Color FadeColor(Color c1, Color c2, int i1, int i2)
        {
            int r = (i1 * c1.R + i2 * c2.R) / (i1 + i2);
            int g = (i1 * c1.G + i2 * c2.G) / (i1 + i2);
            int b = (i1 * c1.B + i2 * c2.B) / (i1 + i2);
            return Color.FromArgb(r, g, b);
        }

        private Tuple<Brush, Pen, Pen> NewDrawingResources()
        {
            Color bright = new Color();
            Color highlight = new Color();
            Color dark = new Color();
            switch (_state)
            {
                case STATE.OFF:
                    bright = ColorOff;
                    highlight = FadeColor(bright, Color.Black, 2, 1);
                    dark = FadeColor(bright, Color.Black, 1, 1);
                    break;
                case STATE.ON1:
                    bright = ColorOn;
                    // Green (0,128,0) blended 1:2 toward White gives (170,212,170), a pale
                    // highlight. The OFF state instead darkens toward black, so its highlight is
                    // dimmer.
                    highlight = FadeColor(bright, Color.White, 1, 2);
                    dark = FadeColor(bright, Color.Black, 1, 1);
                    break;
                case STATE.ON2:
                    bright = ColorOn1;
                    highlight = FadeColor(bright, Color.White, 1, 2);
                    dark = FadeColor(bright, Color.Black, 1, 1);
                    break;
            }
            // The caller owns the brush and both pens and must dispose them. OnPaint does this
            // with using blocks. The highlight pen is 2 pixels wide.
            Tuple<Brush, Pen, Pen> tuple = new Tuple<Brush, Pen, Pen>(new SolidBrush(bright), new Pen(highlight, 2), new Pen(dark));
            return tuple;
            
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e); // raise paint event

            // Color main
            if (BackColor != Color.Transparent)
            {
                if (BackgroundImage != null)
                {
                    e.Graphics.DrawImage(BackgroundImage, 0, 0, Width, Height);
                }
                else
                {
                    if (_selected)
                        e.Graphics.Clear(Color.Yellow);
                    else
                        e.Graphics.Clear(BackColor);
                }
            }
            // A disabled LED draws only a thin outline in ControlDark, with no fill and no state
            // color.
            if (Enabled)
            {
                var resources = NewDrawingResources();
                using (var brushCenter = resources.Item1) using(var penHighlight = resources.Item2) using(var penDark = resources.Item3)
                {
                    // The body is inset one pixel. The arc is inset 3 pixels and sweeps from 0 to
                    // 90 degrees, which in GDI+ runs clockwise and so covers the lower-right
                    // quarter.
                    e.Graphics.FillEllipse(brushCenter, 1, 1, Width - 3, Height - 3);
                    e.Graphics.DrawArc(penHighlight, 3, 3, Width - 7, Height - 7, 0, 90);
                    e.Graphics.DrawEllipse(penDark, 1, 1, Width - 3, Height - 3);
                }
            }
            else
            { 
                using( Pen penBorder = new Pen(System.Drawing.SystemColors.ControlDark, 1) )
                {
                    e.Graphics.DrawEllipse(penBorder, 1, 1, Width - 3, Height - 3);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                // The background image is detached from the control here, not disposed by it.
                BackgroundImage = null;

                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // TriColorLed
            // 
            this.Name = "TriColorLed";
        }
    }
}

namespace PrineLix
{
    /// <summary>
    /// Summary description for WarningsForm.
    /// </summary>
    public class WarningsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The ON/OFF box: "ON" sits at index 0 and "OFF" at index 1. updateDisable and the commit
        /// handler both depend on that order and spelling.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;

        private DalvitraWarnings _warnings;
        private System.Windows.Forms.ComboBox cmbWarningNames;

        private System.ComponentModel.Container components = null;
        private string[] _warningStrings = null;

        public WarningsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Going through the setter unsubscribes FlagChange, so the warnings object stops
                // calling into a disposed form.
                Warnings = null;
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

			#region Windows Form Designer generated code
			private void InitializeComponent()
			{
                this.comboBox1 = new System.Windows.Forms.ComboBox();
                this.cmbWarningNames = new System.Windows.Forms.ComboBox();
                this.SuspendLayout();
                // 
                // comboBox1
                // 
                this.comboBox1.Items.AddRange(new object[] {
            "ON",
            "OFF"});
                this.comboBox1.Location = new System.Drawing.Point(216, 88);
                this.comboBox1.Name = "comboBox1";
                this.comboBox1.Size = new System.Drawing.Size(64, 21);
                this.comboBox1.TabIndex = 1;
                this.comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
                // 
                // cmbWarningNames
                // 
                this.cmbWarningNames.Location = new System.Drawing.Point(16, 88);
                this.cmbWarningNames.Name = "cmbWarningNames";
                this.cmbWarningNames.Size = new System.Drawing.Size(192, 21);
                this.cmbWarningNames.TabIndex = 2;
                this.cmbWarningNames.Text = "comboBox2";
                this.cmbWarningNames.SelectedIndexChanged += new System.EventHandler(this.cmbWarningNames_SelectedIndexChanged);
                // 
                // WarningsForm
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.BackColor = System.Drawing.Color.Silver;
                this.ClientSize = new System.Drawing.Size(292, 120);
                this.Controls.Add(this.cmbWarningNames);
                this.Controls.Add(this.comboBox1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "WarningsForm";
                this.ShowInTaskbar = false;
                this.Text = "Disable Warnings";
                this.ResumeLayout(false);
            }
			#endregion

		/// <summary>
		/// Gets or sets the Warnings attribute.
		/// </summary>
		public DalvitraWarnings Warnings
		{
			get 
			{
				return _warnings;
			}
			set
			{
                if (_warnings != null)
                {
                    // A fresh delegate instance still removes the earlier one, because delegate
                    // equality compares target and method.
                    _warnings.onWarningEnabledChange -= new Delegates.delegateUIEvent(FlagChange);
                }
				_warnings = value;
				if ( _warnings != null )
				{
                    _warningStrings = _warnings.WarningStrings;
                    cmbWarningNames.Items.Clear();
                    for ( int i  = 0; i < _warningStrings.Length; i++ )
                    {
                        cmbWarningNames.Items.Add(_warningStrings[i]);
                    }
                    // This requires at least one warning string. With an empty list, setting index
                    // 0 throws.
                    cmbWarningNames.SelectedIndex = 0;
                    // Shows the first warning's enabled flag in the ON/OFF box before change
                    // events are connected.
                    this.cmbWarningNames_SelectedIndexChanged(null,null);
                    // The subscription is made only after the list is filled, so FlagChange never
                    // sees an empty or stale name list.
                    _warnings.onWarningEnabledChange += new Delegates.delegateUIEvent(FlagChange);
                }
			}
		}

        private void FlagChange()
        {
            // The event may be raised off the UI thread. BeginInvoke passes the update to the UI
            // thread, and it would throw if no handle existed, hence the guards.
            if (IsHandleCreated && !IsDisposed && !Disposing)
                BeginInvoke(new Delegates.delegateUIEvent(updateDisable));
        }

        private void updateDisable()
        {
            // An enabled warning selects index 0 ("ON"), and a disabled one selects index 1
            // ("OFF").
            this.comboBox1.SelectedIndex = _warnings.WarningEnabled(this.cmbWarningNames.SelectedIndex)?0:1;
        }

        /// <summary>
        /// SelectionChangeCommitted fires for user picks but not for SelectedIndex set in code. So
        /// updateDisable's write does not loop back into setWarningEnabled.
        /// </summary>
        private void comboBox1_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            if (_warnings != null)
            {
                // Enablement comes from the selected item's text, so any text other than "ON"
                // disables the warning.
                _warnings.setWarningEnabled(this.cmbWarningNames.SelectedIndex, comboBox1.SelectedItem.ToString() == "ON");
            }

        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint (e);
            using (Brush brush = new SolidBrush(Color.Black))
            {
                e.Graphics.DrawString("Warning Messages:",ImageLibrary.Images.TITLE_FONT, brush, 16, 8);
                e.Graphics.DrawString("It is highly recommended that you ", ImageLibrary.Images.REGULAR_LABEL_FONT, brush, 16, 40);
                // The second line is placed one label-font height below the first, so the two stay
                // spaced if the font changes.
                e.Graphics.DrawString("keep warnings ON for your DALVITRA Device.",ImageLibrary.Images.REGULAR_LABEL_FONT, brush, 16, 40 + ImageLibrary.Images.REGULAR_LABEL_FONT.Height);
            }
        }

        private void cmbWarningNames_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Choosing another warning name refreshes the ON/OFF box to that warning's current
            // setting.
            this.updateDisable();
        }

    }
}
