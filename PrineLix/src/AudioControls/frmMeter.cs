/*
 * Shows a small fixed-size window with a vertical LED indicator that follows the level of a
 * meterFunc object, plus a scale painted beside it. Assigning MeterFunc subscribes to its level
 * and meter-type events, restores a saved window position and shows the current level at once.
 * Level events are posted to the UI thread with BeginInvoke before the indicator changes. A
 * meter-type change only invalidates the form, so OnPaint redraws the scale labels as dBu, VU or
 * dBFS. Closing writes the window position back to the meterFunc, and Dispose clears the property
 * to detach both events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrineLix.DisplayControls;
using ImageLibrary;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.AudioControls
{
    public class frmMeter : Form
    {
        Indicator indicator1;
        Label label1;
        readonly Color textColor = Color.MidnightBlue;
        private DalvitraLogo dalvitraLogo1;
        meterFunc _meterFunc = null;

        public frmMeter()
        {
            InitializeComponent();
            this.BackgroundImage = Images.getGrayBackground();
            // Hooking every child lets Escape close the form whichever control has focus; only
            // controls created by InitializeComponent are covered.
            foreach (Control c in this.Controls)
            {
                c.KeyDown += new KeyEventHandler(name_KeyDown);
            }
            this.Icon = Images.getDalvitraIcon();
            HelpProvider helpProvider1;
            helpProvider1 = new HelpProvider();
            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "DSP Func: Meter");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);

            // Each child gets the same help keyword so pressing F1 on any control opens the meter
            // topic, not just on the form background.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                helpProvider1.SetHelpKeyword(this.Controls[i], "DSP Func: Meter");
                helpProvider1.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
                helpProvider1.SetShowHelp(this.Controls[i], true);
            }
        }

        private void name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

        }
        protected override void Dispose(bool disposing)
        {
            // Going through the setter unsubscribes both events, so the meterFunc stops calling
            // into a form that is being disposed.
            MeterFunc = null;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.indicator1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.label1 = new System.Windows.Forms.Label();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.SuspendLayout();
            // 
            // indicator1
            // 
            this.indicator1.ClipColor = System.Drawing.Color.Red;
            this.indicator1.LedColor = System.Drawing.Color.GreenYellow;
            this.indicator1.Location = new System.Drawing.Point(72, 30);
            this.indicator1.Maximum = 80;
            this.indicator1.Name = "indicator1";
            this.indicator1.Size = new System.Drawing.Size(24, 168);
            this.indicator1.TabIndex = 0;
            this.indicator1.TabStop = false;
            this.indicator1.Threshold = 60;
            this.indicator1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indicator1.Value = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = " Meter";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(2, 202);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
            this.dalvitraLogo1.TabIndex = 2;
            this.dalvitraLogo1.TabStop = false;
            // 
            // frmMeter
            // 
            this.ClientSize = new System.Drawing.Size(112, 237);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.indicator1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(118, 265);
            this.MinimumSize = new System.Drawing.Size(118, 265);
            this.Name = "frmMeter";
            this.Text = "frmMeter";
            this.ResumeLayout(false);

        }
        #endregion

        public meterFunc MeterFunc
        {
            get { return _meterFunc; }
            set
            {
                // The old object is unhooked first, so assigning the same object again leaves
                // exactly one subscription per event.
                if (_meterFunc != null)
                {
                    _meterFunc.onLevelChange -= MeterChange;
                    _meterFunc.onMeterTypeChange -= _meterFunc_onMeterTypeChange;
                }
                _meterFunc = value;
                if (_meterFunc != null)
                {
                    // The saved position is used only when it is set and lies inside the working
                    // area of this form's screen; otherwise the default start position stays.
                    if (_meterFunc.ctrlLocation.IsEmpty == false)
                    {
                        if (Screen.GetWorkingArea(this).Contains(_meterFunc.ctrlLocation) == true)
                        {
                            this.StartPosition = FormStartPosition.Manual;
                            this.Location = _meterFunc.ctrlLocation;
                        }
                    }
                    _meterFunc.onLevelChange += new delegateUIEvent(MeterChange);
                    _meterFunc.onMeterTypeChange += _meterFunc_onMeterTypeChange;
                    // Called once here so the indicator shows the current level without waiting
                    // for the next level event.
                    MeterChange();
                }
            }
        }

        void _meterFunc_onMeterTypeChange()
        {
            // The event may arrive on another thread, so the handler re-posts itself to the UI
            // thread before invalidating.
            if (this.InvokeRequired == true)
            {
                BeginInvoke(new delegateUIEvent(_meterFunc_onMeterTypeChange));
                return;
            }
            this.Invalidate();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (_meterFunc != null)
            {
                // Stored so a later form given this meterFunc reopens at the same spot through the
                // setter.
                _meterFunc.ctrlLocation = this.Location;
            }
            base.OnClosing(e);
        }

        void MeterChange()
        {
            // BeginInvoke needs a live handle, so level changes that arrive before the handle
            // exists or during disposal are dropped.
            if (this.IsHandleCreated == true && this.IsDisposed == false && this.Disposing == false)
            {
                BeginInvoke(new delegateUIEvent(MeterChangeGUI));
            }
        }
        void MeterChangeGUI()
        {
            if (_meterFunc != null)
            {
                // Negative infinity, for example the level of pure silence, would not map to a
                // bar, so it shows an empty indicator.
                if (float.IsNegativeInfinity(_meterFunc.level_dBu) == false)
                {
                    // The level is offset by Threshold (60): 0 dBu gives 60, where the yellow zone
                    // starts; +20 dBu gives the Maximum of 80; -12.7 dBu truncates to -12 and
                    // gives 48.
                    indicator1.Value = (int)_meterFunc.level_dBu + indicator1.Threshold;
                }
                else
                {
                    indicator1.Value = 0;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int clickWidth = 8;
            int clickHeight = 5;
            int clickMargin = 10;
            // With the indicator 168 px high, (168 - 5) / 8 = 20 px per tick, so the nine ticks
            // cover 160 px below a 5 px offset.
            Int32 clickHeightSpacing = (indicator1.Height - clickHeight) / clickWidth;
            // MeterType is used only when SupportsDBFS is true; otherwise the scale always reads
            // dBu.
            CalmeVan.CalmeVanConstants.METER_TYPES meterType = CalmeVan.CalmeVanConstants.METER_TYPES.METER_TYPE_DBU;
            if (_meterFunc != null)
            {
                if (_meterFunc.SupportsDBFS == true)
                {
                    meterType = _meterFunc.MeterType;
                }
            }
            using (Font meterFont = new Font("Microsoft Sans Serif", 10, GraphicsUnit.Pixel))
            {
                using (Brush meterTextBrush = new SolidBrush(this.textColor))
                {
                    using (Pen meterTextPen = new Pen(meterTextBrush, 1))
                    {
                        Int32 meterValue = 20;
                        string meterStr = " dBu";
                        // meterValue is the top label, and each tick down subtracts 10: dBu runs
                        // 20 to -60, VU 16 to -64, dBFS 0 to -80. Any other enum value keeps the
                        // dBu defaults.
                        switch (meterType)
                        {
                            case CalmeVan.CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
                                meterValue = 20;
                                meterStr = " dBu";
                                break;
                            case CalmeVan.CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
                                meterValue = 16;
                                meterStr = " VU ";
                                break;
                            case CalmeVan.CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
                                meterValue = 0;
                                meterStr = "dBFS";
                                break;
                        }
                        // Ticks alternate, starting with a long labelled one. With dBu, labels
                        // appear at i = 0, 2, 4, 6, 8 as 20, 0, -20, -40, -60, and the odd ticks
                        // get a shorter unlabelled line.
                        bool even = true;
                        for (Int32 i = 0; i <= clickWidth; i++)
                        {
                            Int32 meterVal = meterValue - i * clickMargin;
                            if (even == true)
                            {
                                e.Graphics.DrawLine(meterTextPen, indicator1.Left - 15, indicator1.Top + i * clickHeightSpacing + clickHeight, indicator1.Left - 5, indicator1.Top + i * clickHeightSpacing + clickHeight);
                                // PadLeft(3) right-aligns numbers up to three characters.
                                // Subtracting half the font height centres the text on its tick
                                // line.
                                e.Graphics.DrawString(meterVal.ToString().PadLeft(3) + meterStr, meterFont, meterTextPen.Brush, 10, indicator1.Top + i * clickHeightSpacing + clickHeight - meterFont.Height / 2);
                                even = false;
                                continue;
                            }

                            e.Graphics.DrawLine(meterTextPen, indicator1.Left - 10, indicator1.Top + i * clickHeightSpacing + clickHeight, indicator1.Left - 5, indicator1.Top + i * clickHeightSpacing + clickHeight);
                            even = true;
                        }
                    }
                }
            }
        }
    }
}
