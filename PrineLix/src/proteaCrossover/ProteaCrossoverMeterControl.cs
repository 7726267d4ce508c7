/*
 * Shows live meters for one crossover device. When a device is assigned, the control hides input
 * 4, or outputs 7 and 8, if the unit reports fewer channels. It then subscribes to each channel's
 * clip-change event and starts a 60 ms timer. Each tick copies input and output levels, clip flags
 * and limiter gain reduction into the indicator controls. Assigning a new device or disposing the
 * control runs logout first, which unsubscribes from the current device and stops the timer, so
 * the subscribed channels always belong to the device held in _device. The _loggedIN flag pairs
 * subscribing with unsubscribing, and meterInProgress keeps ticks from overlapping.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;

namespace PrineLix.proteaCrossover
{
    /// <summary>
    /// Meter panel for one proteaCrossover unit: input and output level bars, clip LEDs and limiter
    /// gain-reduction bars, refreshed by a WinForms timer while a device is assigned.
    /// </summary>
    public class proteaCrossoverMeterControl : ThemedControl
    {
        /// <summary>
        /// The device being metered; while it is null, every timer tick does nothing. The subscribe
        /// and unsubscribe loops both read channel counts from this reference, so it should only be
        /// replaced through the Device setter, which unsubscribes first.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.ProteaCrossover.proteaCrossover _device;
        /// <summary>
        /// Created on the first login and reused after that. As a WinForms timer, it raises Tick on
        /// the UI thread, which is why updateMeters can set control values directly.
        /// </summary>
        private Timer _meterUpdateTimer;
        private Label lblOutCh4;
        private Label label40;
        private Label label41;
        private Label lblOut20;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        /// <summary>
        /// Clip LEDs are driven only through Active, which updateMeters sets to 1 when the channel
        /// reports Clip and to 0 otherwise.
        /// </summary>
        private TriColorLed ledClipOut4;
        private TriColorLed ledClipOut3;
        private TriColorLed ledClipOut2;
        private TriColorLed ledClipOut1;
        private Label label31;
        private Label label30;
        private Label lblin20;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label label28;
        private Label lblInClip;
        private TriColorLed ledClipIn1;
        private TriColorLed ledClipIn2;
        /// <summary>
        /// All level bars use Maximum 80 and Threshold 60, the scale the 60 offset in updateMeters
        /// depends on. Changing either value here means changing that offset too.
        /// </summary>
        private Indicator DSPOutput1;
        private Indicator DSPInput1;
        private Label label4;
        private Label lblOutCh3;
        private Label lblOutCh2;
        private Label lblOutCh1;
        private Label lblInCh2;
        private Label lblInCh1;
        private Label lblDspOut;
        private Label lblDspIn;
        private Indicator DSPInput2;
        private Indicator DSPOutput2;
        private Indicator DSPOutput3;
        private Indicator DSPOutput4;
        private TriColorLed ledClipOut8;
        private TriColorLed ledClipOut7;
        private TriColorLed ledClipOut6;
        private TriColorLed ledClipOut5;
        private Indicator DSPOutput5;
        private Label lblOutCh8;
        private Label lblOutCh7;
        private Label lblOutCh6;
        private Label lblOutCh5;
        private Indicator DSPOutput6;
        private Indicator DSPOutput7;
        private Indicator DSPOutput8;
        private TriColorLed ledClipIn3;
        private TriColorLed ledClipIn4;
        private Label lblInCh4;
        private Label lblInCh3;
        private Indicator DSPInput3;
        private Indicator DSPInput4;
        private Panel pnlInputs;
        private Panel pnlOutputs;
        /// <summary>
        /// The limiter bars are added directly to this control rather than to a panel. They use the
        /// same 0-80 range as the level bars.
        /// </summary>
        private ReverseIndicator rIndLimOut8;
        private ReverseIndicator rIndLimOut7;
        private ReverseIndicator rIndLimOut6;
        private ReverseIndicator rIndLimOut5;
        private Label label2;
        private Label label8;
        private Label label14;
        private Label label15;
        private ReverseIndicator rIndLimOut4;
        private ReverseIndicator rIndLimOut3;
        private ReverseIndicator rIndLimOut2;
        private ReverseIndicator rIndLimOut1;
        private Label label55;
        private readonly IContainer components = null;

        /// <summary>
        /// Only builds the controls. Nothing is polled until Device is set to a non-null value or
        /// login is called.
        /// </summary>
        public proteaCrossoverMeterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            // Runs whether or not disposing is true, so the update timer is stopped before the
            // base control is torn down.
            logout();
            // By this point logout has also removed the clip-change handlers, so the device's
            // channel events no longer hold delegates to this control.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOutCh4 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.lblOut20 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.ledClipOut4 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipOut3 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipOut2 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipOut1 = new PrineLix.DisplayControls.TriColorLed();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblin20 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblInClip = new System.Windows.Forms.Label();
            this.ledClipIn1 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipIn2 = new PrineLix.DisplayControls.TriColorLed();
            this.DSPOutput1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPInput1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.label4 = new System.Windows.Forms.Label();
            this.lblOutCh3 = new System.Windows.Forms.Label();
            this.lblOutCh2 = new System.Windows.Forms.Label();
            this.lblOutCh1 = new System.Windows.Forms.Label();
            this.lblInCh2 = new System.Windows.Forms.Label();
            this.lblInCh1 = new System.Windows.Forms.Label();
            this.lblDspOut = new System.Windows.Forms.Label();
            this.lblDspIn = new System.Windows.Forms.Label();
            this.DSPInput2 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPOutput2 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPOutput3 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPOutput4 = new PrineLix.DisplayControls.Indicator(true, false);
            this.ledClipOut8 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipOut7 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipOut6 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipOut5 = new PrineLix.DisplayControls.TriColorLed();
            this.DSPOutput5 = new PrineLix.DisplayControls.Indicator(true, false);
            this.lblOutCh8 = new System.Windows.Forms.Label();
            this.lblOutCh7 = new System.Windows.Forms.Label();
            this.lblOutCh6 = new System.Windows.Forms.Label();
            this.lblOutCh5 = new System.Windows.Forms.Label();
            this.DSPOutput6 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPOutput7 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPOutput8 = new PrineLix.DisplayControls.Indicator(true, false);
            this.ledClipIn3 = new PrineLix.DisplayControls.TriColorLed();
            this.ledClipIn4 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh4 = new System.Windows.Forms.Label();
            this.lblInCh3 = new System.Windows.Forms.Label();
            this.DSPInput3 = new PrineLix.DisplayControls.Indicator(true, false);
            this.DSPInput4 = new PrineLix.DisplayControls.Indicator(true, false);
            this.pnlInputs = new System.Windows.Forms.Panel();
            this.pnlOutputs = new System.Windows.Forms.Panel();
            this.rIndLimOut8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.rIndLimOut4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.label55 = new System.Windows.Forms.Label();
            this.pnlInputs.SuspendLayout();
            this.pnlOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOutCh4
            // 
            this.lblOutCh4.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh4.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh4.Location = new System.Drawing.Point(105, 18);
            this.lblOutCh4.Name = "lblOutCh4";
            this.lblOutCh4.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh4.TabIndex = 296;
            this.lblOutCh4.Text = "4";
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.Transparent;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label40.ForeColor = System.Drawing.Color.Black;
            this.label40.Location = new System.Drawing.Point(13, 108);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(18, 12);
            this.label40.TabIndex = 257;
            this.label40.Text = "-10";
            this.label40.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Location = new System.Drawing.Point(11, 70);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(20, 12);
            this.label41.TabIndex = 258;
            this.label41.Text = "+10";
            this.label41.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOut20
            // 
            this.lblOut20.BackColor = System.Drawing.Color.Transparent;
            this.lblOut20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOut20.ForeColor = System.Drawing.Color.Black;
            this.lblOut20.Location = new System.Drawing.Point(11, 50);
            this.lblOut20.Name = "lblOut20";
            this.lblOut20.Size = new System.Drawing.Size(20, 10);
            this.lblOut20.TabIndex = 259;
            this.lblOut20.Text = "+20";
            this.lblOut20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.Transparent;
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label43.ForeColor = System.Drawing.Color.Black;
            this.label43.Location = new System.Drawing.Point(19, 88);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(14, 12);
            this.label43.TabIndex = 260;
            this.label43.Text = "0";
            this.label43.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.Transparent;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(13, 129);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(18, 10);
            this.label44.TabIndex = 261;
            this.label44.Text = "-20";
            this.label44.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.Transparent;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(13, 168);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(18, 12);
            this.label45.TabIndex = 262;
            this.label45.Text = "-40";
            this.label45.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.Location = new System.Drawing.Point(13, 206);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(18, 12);
            this.label46.TabIndex = 263;
            this.label46.Text = "-60";
            this.label46.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledClipOut4
            // 
            this.ledClipOut4.Active = 0;
            this.ledClipOut4.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut4.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut4.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut4.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut4.Location = new System.Drawing.Point(105, 34);
            this.ledClipOut4.Name = "ledClipOut4";
            this.ledClipOut4.selected = false;
            this.ledClipOut4.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut4.TabIndex = 269;
            // 
            // ledClipOut3
            // 
            this.ledClipOut3.Active = 0;
            this.ledClipOut3.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut3.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut3.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut3.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut3.Location = new System.Drawing.Point(81, 34);
            this.ledClipOut3.Name = "ledClipOut3";
            this.ledClipOut3.selected = false;
            this.ledClipOut3.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut3.TabIndex = 270;
            // 
            // ledClipOut2
            // 
            this.ledClipOut2.Active = 0;
            this.ledClipOut2.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut2.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut2.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut2.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut2.Location = new System.Drawing.Point(57, 34);
            this.ledClipOut2.Name = "ledClipOut2";
            this.ledClipOut2.selected = false;
            this.ledClipOut2.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut2.TabIndex = 271;
            // 
            // ledClipOut1
            // 
            this.ledClipOut1.Active = 0;
            this.ledClipOut1.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut1.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut1.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut1.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut1.Location = new System.Drawing.Point(33, 34);
            this.ledClipOut1.Name = "ledClipOut1";
            this.ledClipOut1.selected = false;
            this.ledClipOut1.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut1.TabIndex = 272;
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(6, 108);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(18, 12);
            this.label31.TabIndex = 279;
            this.label31.Text = "-10";
            this.label31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(4, 70);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(20, 12);
            this.label30.TabIndex = 280;
            this.label30.Text = "+10";
            this.label30.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblin20
            // 
            this.lblin20.BackColor = System.Drawing.Color.Transparent;
            this.lblin20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblin20.ForeColor = System.Drawing.Color.Black;
            this.lblin20.Location = new System.Drawing.Point(4, 50);
            this.lblin20.Name = "lblin20";
            this.lblin20.Size = new System.Drawing.Size(20, 10);
            this.lblin20.TabIndex = 281;
            this.lblin20.Text = "+20";
            this.lblin20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.Black;
            this.label27.Location = new System.Drawing.Point(8, 88);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(18, 12);
            this.label27.TabIndex = 282;
            this.label27.Text = "0";
            this.label27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.Location = new System.Drawing.Point(6, 129);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(18, 12);
            this.label26.TabIndex = 283;
            this.label26.Text = "-20";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Location = new System.Drawing.Point(6, 168);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(18, 12);
            this.label25.TabIndex = 284;
            this.label25.Text = "-40";
            this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(6, 206);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(18, 12);
            this.label28.TabIndex = 285;
            this.label28.Text = "-60";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblInClip
            // 
            this.lblInClip.BackColor = System.Drawing.Color.Transparent;
            this.lblInClip.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInClip.ForeColor = System.Drawing.Color.Black;
            this.lblInClip.Location = new System.Drawing.Point(13, 31);
            this.lblInClip.Name = "lblInClip";
            this.lblInClip.Size = new System.Drawing.Size(32, 16);
            this.lblInClip.TabIndex = 288;
            this.lblInClip.Text = "Clip";
            this.lblInClip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ledClipIn1
            // 
            this.ledClipIn1.Active = 0;
            this.ledClipIn1.BackColor = System.Drawing.Color.Transparent;
            this.ledClipIn1.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipIn1.ColorOn = System.Drawing.Color.Red;
            this.ledClipIn1.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipIn1.Location = new System.Drawing.Point(26, 34);
            this.ledClipIn1.Name = "ledClipIn1";
            this.ledClipIn1.selected = false;
            this.ledClipIn1.Size = new System.Drawing.Size(10, 10);
            this.ledClipIn1.TabIndex = 289;
            // 
            // ledClipIn2
            // 
            this.ledClipIn2.Active = 0;
            this.ledClipIn2.BackColor = System.Drawing.Color.Transparent;
            this.ledClipIn2.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipIn2.ColorOn = System.Drawing.Color.Red;
            this.ledClipIn2.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipIn2.Location = new System.Drawing.Point(50, 34);
            this.ledClipIn2.Name = "ledClipIn2";
            this.ledClipIn2.selected = false;
            this.ledClipIn2.Size = new System.Drawing.Size(10, 10);
            this.ledClipIn2.TabIndex = 290;
            // 
            // DSPOutput1
            // 
            this.DSPOutput1.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput1.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput1.Location = new System.Drawing.Point(33, 50);
            this.DSPOutput1.Maximum = 80;
            this.DSPOutput1.Name = "DSPOutput1";
            this.DSPOutput1.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput1.TabIndex = 294;
            this.DSPOutput1.Threshold = 60;
            this.DSPOutput1.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput1.Value = 0;
            // 
            // DSPInput1
            // 
            this.DSPInput1.ClipColor = System.Drawing.Color.Red;
            this.DSPInput1.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPInput1.Location = new System.Drawing.Point(26, 50);
            this.DSPInput1.Maximum = 80;
            this.DSPInput1.Name = "DSPInput1";
            this.DSPInput1.Size = new System.Drawing.Size(12, 168);
            this.DSPInput1.TabIndex = 313;
            this.DSPInput1.Threshold = 60;
            this.DSPInput1.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPInput1.Value = 0;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(-3, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 40);
            this.label4.TabIndex = 295;
            this.label4.Text = "I/O levels (dBu)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOutCh3
            // 
            this.lblOutCh3.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh3.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh3.Location = new System.Drawing.Point(81, 18);
            this.lblOutCh3.Name = "lblOutCh3";
            this.lblOutCh3.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh3.TabIndex = 297;
            this.lblOutCh3.Text = "3";
            // 
            // lblOutCh2
            // 
            this.lblOutCh2.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh2.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh2.Location = new System.Drawing.Point(57, 18);
            this.lblOutCh2.Name = "lblOutCh2";
            this.lblOutCh2.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh2.TabIndex = 298;
            this.lblOutCh2.Text = "2";
            // 
            // lblOutCh1
            // 
            this.lblOutCh1.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh1.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh1.Location = new System.Drawing.Point(33, 18);
            this.lblOutCh1.Name = "lblOutCh1";
            this.lblOutCh1.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh1.TabIndex = 299;
            this.lblOutCh1.Text = "1";
            // 
            // lblInCh2
            // 
            this.lblInCh2.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh2.ForeColor = System.Drawing.Color.Black;
            this.lblInCh2.Location = new System.Drawing.Point(50, 18);
            this.lblInCh2.Name = "lblInCh2";
            this.lblInCh2.Size = new System.Drawing.Size(16, 16);
            this.lblInCh2.TabIndex = 300;
            this.lblInCh2.Text = "B";
            // 
            // lblInCh1
            // 
            this.lblInCh1.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh1.ForeColor = System.Drawing.Color.Black;
            this.lblInCh1.Location = new System.Drawing.Point(26, 18);
            this.lblInCh1.Name = "lblInCh1";
            this.lblInCh1.Size = new System.Drawing.Size(16, 16);
            this.lblInCh1.TabIndex = 301;
            this.lblInCh1.Text = "A";
            // 
            // lblDspOut
            // 
            this.lblDspOut.BackColor = System.Drawing.Color.Transparent;
            this.lblDspOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDspOut.ForeColor = System.Drawing.Color.Black;
            this.lblDspOut.Location = new System.Drawing.Point(43, 0);
            this.lblDspOut.Name = "lblDspOut";
            this.lblDspOut.Size = new System.Drawing.Size(72, 16);
            this.lblDspOut.TabIndex = 311;
            this.lblDspOut.Text = "DSP Outputs";
            // 
            // lblDspIn
            // 
            this.lblDspIn.BackColor = System.Drawing.Color.Transparent;
            this.lblDspIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDspIn.ForeColor = System.Drawing.Color.Black;
            this.lblDspIn.Location = new System.Drawing.Point(44, 0);
            this.lblDspIn.Name = "lblDspIn";
            this.lblDspIn.Size = new System.Drawing.Size(64, 16);
            this.lblDspIn.TabIndex = 312;
            this.lblDspIn.Text = "DSP Inputs";
            // 
            // DSPInput2
            // 
            this.DSPInput2.ClipColor = System.Drawing.Color.Red;
            this.DSPInput2.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPInput2.Location = new System.Drawing.Point(50, 50);
            this.DSPInput2.Maximum = 80;
            this.DSPInput2.Name = "DSPInput2";
            this.DSPInput2.Size = new System.Drawing.Size(12, 168);
            this.DSPInput2.TabIndex = 314;
            this.DSPInput2.Threshold = 60;
            this.DSPInput2.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPInput2.Value = 0;
            // 
            // DSPOutput2
            // 
            this.DSPOutput2.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput2.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput2.Location = new System.Drawing.Point(57, 50);
            this.DSPOutput2.Maximum = 80;
            this.DSPOutput2.Name = "DSPOutput2";
            this.DSPOutput2.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput2.TabIndex = 315;
            this.DSPOutput2.Threshold = 60;
            this.DSPOutput2.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput2.Value = 0;
            // 
            // DSPOutput3
            // 
            this.DSPOutput3.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput3.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput3.Location = new System.Drawing.Point(81, 50);
            this.DSPOutput3.Maximum = 80;
            this.DSPOutput3.Name = "DSPOutput3";
            this.DSPOutput3.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput3.TabIndex = 316;
            this.DSPOutput3.Threshold = 60;
            this.DSPOutput3.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput3.Value = 0;
            // 
            // DSPOutput4
            // 
            this.DSPOutput4.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput4.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput4.Location = new System.Drawing.Point(105, 50);
            this.DSPOutput4.Maximum = 80;
            this.DSPOutput4.Name = "DSPOutput4";
            this.DSPOutput4.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput4.TabIndex = 317;
            this.DSPOutput4.Threshold = 60;
            this.DSPOutput4.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput4.Value = 0;
            // 
            // ledClipOut8
            // 
            this.ledClipOut8.Active = 0;
            this.ledClipOut8.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut8.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut8.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut8.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut8.Location = new System.Drawing.Point(204, 34);
            this.ledClipOut8.Name = "ledClipOut8";
            this.ledClipOut8.selected = false;
            this.ledClipOut8.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut8.TabIndex = 334;
            // 
            // ledClipOut7
            // 
            this.ledClipOut7.Active = 0;
            this.ledClipOut7.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut7.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut7.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut7.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut7.Location = new System.Drawing.Point(180, 34);
            this.ledClipOut7.Name = "ledClipOut7";
            this.ledClipOut7.selected = false;
            this.ledClipOut7.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut7.TabIndex = 335;
            // 
            // ledClipOut6
            // 
            this.ledClipOut6.Active = 0;
            this.ledClipOut6.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut6.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut6.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut6.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut6.Location = new System.Drawing.Point(156, 34);
            this.ledClipOut6.Name = "ledClipOut6";
            this.ledClipOut6.selected = false;
            this.ledClipOut6.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut6.TabIndex = 336;
            // 
            // ledClipOut5
            // 
            this.ledClipOut5.Active = 0;
            this.ledClipOut5.BackColor = System.Drawing.Color.Transparent;
            this.ledClipOut5.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipOut5.ColorOn = System.Drawing.Color.Red;
            this.ledClipOut5.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipOut5.Location = new System.Drawing.Point(132, 34);
            this.ledClipOut5.Name = "ledClipOut5";
            this.ledClipOut5.selected = false;
            this.ledClipOut5.Size = new System.Drawing.Size(10, 10);
            this.ledClipOut5.TabIndex = 337;
            // 
            // DSPOutput5
            // 
            this.DSPOutput5.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput5.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput5.Location = new System.Drawing.Point(132, 50);
            this.DSPOutput5.Maximum = 80;
            this.DSPOutput5.Name = "DSPOutput5";
            this.DSPOutput5.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput5.TabIndex = 338;
            this.DSPOutput5.Threshold = 60;
            this.DSPOutput5.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput5.Value = 0;
            // 
            // lblOutCh8
            // 
            this.lblOutCh8.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh8.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh8.Location = new System.Drawing.Point(204, 18);
            this.lblOutCh8.Name = "lblOutCh8";
            this.lblOutCh8.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh8.TabIndex = 339;
            this.lblOutCh8.Text = "8";
            // 
            // lblOutCh7
            // 
            this.lblOutCh7.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh7.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh7.Location = new System.Drawing.Point(180, 18);
            this.lblOutCh7.Name = "lblOutCh7";
            this.lblOutCh7.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh7.TabIndex = 340;
            this.lblOutCh7.Text = "7";
            // 
            // lblOutCh6
            // 
            this.lblOutCh6.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh6.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh6.Location = new System.Drawing.Point(156, 18);
            this.lblOutCh6.Name = "lblOutCh6";
            this.lblOutCh6.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh6.TabIndex = 341;
            this.lblOutCh6.Text = "6";
            // 
            // lblOutCh5
            // 
            this.lblOutCh5.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh5.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh5.Location = new System.Drawing.Point(132, 18);
            this.lblOutCh5.Name = "lblOutCh5";
            this.lblOutCh5.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh5.TabIndex = 342;
            this.lblOutCh5.Text = "5";
            // 
            // DSPOutput6
            // 
            this.DSPOutput6.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput6.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput6.Location = new System.Drawing.Point(156, 50);
            this.DSPOutput6.Maximum = 80;
            this.DSPOutput6.Name = "DSPOutput6";
            this.DSPOutput6.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput6.TabIndex = 347;
            this.DSPOutput6.Threshold = 60;
            this.DSPOutput6.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput6.Value = 0;
            // 
            // DSPOutput7
            // 
            this.DSPOutput7.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput7.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput7.Location = new System.Drawing.Point(180, 50);
            this.DSPOutput7.Maximum = 80;
            this.DSPOutput7.Name = "DSPOutput7";
            this.DSPOutput7.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput7.TabIndex = 348;
            this.DSPOutput7.Threshold = 60;
            this.DSPOutput7.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput7.Value = 0;
            // 
            // DSPOutput8
            // 
            this.DSPOutput8.ClipColor = System.Drawing.Color.Red;
            this.DSPOutput8.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPOutput8.Location = new System.Drawing.Point(204, 50);
            this.DSPOutput8.Maximum = 80;
            this.DSPOutput8.Name = "DSPOutput8";
            this.DSPOutput8.Size = new System.Drawing.Size(12, 168);
            this.DSPOutput8.TabIndex = 349;
            this.DSPOutput8.Threshold = 60;
            this.DSPOutput8.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPOutput8.Value = 0;
            // 
            // ledClipIn3
            // 
            this.ledClipIn3.Active = 0;
            this.ledClipIn3.BackColor = System.Drawing.Color.Transparent;
            this.ledClipIn3.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipIn3.ColorOn = System.Drawing.Color.Red;
            this.ledClipIn3.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipIn3.Location = new System.Drawing.Point(74, 34);
            this.ledClipIn3.Name = "ledClipIn3";
            this.ledClipIn3.selected = false;
            this.ledClipIn3.Size = new System.Drawing.Size(10, 10);
            this.ledClipIn3.TabIndex = 360;
            // 
            // ledClipIn4
            // 
            this.ledClipIn4.Active = 0;
            this.ledClipIn4.BackColor = System.Drawing.Color.Transparent;
            this.ledClipIn4.ColorOff = System.Drawing.Color.Lavender;
            this.ledClipIn4.ColorOn = System.Drawing.Color.Red;
            this.ledClipIn4.ColorOn1 = System.Drawing.Color.Red;
            this.ledClipIn4.Location = new System.Drawing.Point(98, 34);
            this.ledClipIn4.Name = "ledClipIn4";
            this.ledClipIn4.selected = false;
            this.ledClipIn4.Size = new System.Drawing.Size(10, 10);
            this.ledClipIn4.TabIndex = 361;
            // 
            // lblInCh4
            // 
            this.lblInCh4.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh4.ForeColor = System.Drawing.Color.Black;
            this.lblInCh4.Location = new System.Drawing.Point(98, 18);
            this.lblInCh4.Name = "lblInCh4";
            this.lblInCh4.Size = new System.Drawing.Size(16, 16);
            this.lblInCh4.TabIndex = 362;
            this.lblInCh4.Text = "D";
            // 
            // lblInCh3
            // 
            this.lblInCh3.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh3.ForeColor = System.Drawing.Color.Black;
            this.lblInCh3.Location = new System.Drawing.Point(74, 18);
            this.lblInCh3.Name = "lblInCh3";
            this.lblInCh3.Size = new System.Drawing.Size(16, 16);
            this.lblInCh3.TabIndex = 363;
            this.lblInCh3.Text = "C";
            // 
            // DSPInput3
            // 
            this.DSPInput3.ClipColor = System.Drawing.Color.Red;
            this.DSPInput3.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPInput3.Location = new System.Drawing.Point(74, 50);
            this.DSPInput3.Maximum = 80;
            this.DSPInput3.Name = "DSPInput3";
            this.DSPInput3.Size = new System.Drawing.Size(12, 168);
            this.DSPInput3.TabIndex = 368;
            this.DSPInput3.Threshold = 60;
            this.DSPInput3.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPInput3.Value = 0;
            // 
            // DSPInput4
            // 
            this.DSPInput4.ClipColor = System.Drawing.Color.Red;
            this.DSPInput4.LedColor = System.Drawing.Color.GreenYellow;
            this.DSPInput4.Location = new System.Drawing.Point(98, 50);
            this.DSPInput4.Maximum = 80;
            this.DSPInput4.Name = "DSPInput4";
            this.DSPInput4.Size = new System.Drawing.Size(12, 168);
            this.DSPInput4.TabIndex = 369;
            this.DSPInput4.Threshold = 60;
            this.DSPInput4.ThresholdColor = System.Drawing.Color.Yellow;
            this.DSPInput4.Value = 0;
            // 
            // pnlInputs
            // 
            this.pnlInputs.BackColor = System.Drawing.Color.Transparent;
            this.pnlInputs.Controls.Add(this.lblDspIn);
            this.pnlInputs.Controls.Add(this.ledClipIn3);
            this.pnlInputs.Controls.Add(this.ledClipIn4);
            this.pnlInputs.Controls.Add(this.lblInCh4);
            this.pnlInputs.Controls.Add(this.lblInCh3);
            this.pnlInputs.Controls.Add(this.DSPInput3);
            this.pnlInputs.Controls.Add(this.DSPInput4);
            this.pnlInputs.Controls.Add(this.label31);
            this.pnlInputs.Controls.Add(this.label30);
            this.pnlInputs.Controls.Add(this.lblin20);
            this.pnlInputs.Controls.Add(this.label27);
            this.pnlInputs.Controls.Add(this.label26);
            this.pnlInputs.Controls.Add(this.label25);
            this.pnlInputs.Controls.Add(this.label28);
            this.pnlInputs.Controls.Add(this.ledClipIn1);
            this.pnlInputs.Controls.Add(this.ledClipIn2);
            this.pnlInputs.Controls.Add(this.lblInCh2);
            this.pnlInputs.Controls.Add(this.lblInCh1);
            this.pnlInputs.Controls.Add(this.DSPInput1);
            this.pnlInputs.Controls.Add(this.DSPInput2);
            this.pnlInputs.Location = new System.Drawing.Point(43, 3);
            this.pnlInputs.Name = "pnlInputs";
            this.pnlInputs.Size = new System.Drawing.Size(128, 225);
            this.pnlInputs.TabIndex = 434;
            // 
            // pnlOutputs
            // 
            this.pnlOutputs.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutputs.Controls.Add(this.ledClipOut8);
            this.pnlOutputs.Controls.Add(this.ledClipOut7);
            this.pnlOutputs.Controls.Add(this.ledClipOut6);
            this.pnlOutputs.Controls.Add(this.ledClipOut5);
            this.pnlOutputs.Controls.Add(this.DSPOutput5);
            this.pnlOutputs.Controls.Add(this.lblOutCh8);
            this.pnlOutputs.Controls.Add(this.lblOutCh7);
            this.pnlOutputs.Controls.Add(this.lblOutCh6);
            this.pnlOutputs.Controls.Add(this.lblOutCh5);
            this.pnlOutputs.Controls.Add(this.DSPOutput6);
            this.pnlOutputs.Controls.Add(this.DSPOutput7);
            this.pnlOutputs.Controls.Add(this.DSPOutput8);
            this.pnlOutputs.Controls.Add(this.label40);
            this.pnlOutputs.Controls.Add(this.label41);
            this.pnlOutputs.Controls.Add(this.lblOut20);
            this.pnlOutputs.Controls.Add(this.label43);
            this.pnlOutputs.Controls.Add(this.label44);
            this.pnlOutputs.Controls.Add(this.label45);
            this.pnlOutputs.Controls.Add(this.label46);
            this.pnlOutputs.Controls.Add(this.ledClipOut4);
            this.pnlOutputs.Controls.Add(this.ledClipOut3);
            this.pnlOutputs.Controls.Add(this.ledClipOut2);
            this.pnlOutputs.Controls.Add(this.ledClipOut1);
            this.pnlOutputs.Controls.Add(this.DSPOutput1);
            this.pnlOutputs.Controls.Add(this.lblOutCh4);
            this.pnlOutputs.Controls.Add(this.lblOutCh3);
            this.pnlOutputs.Controls.Add(this.lblOutCh2);
            this.pnlOutputs.Controls.Add(this.lblOutCh1);
            this.pnlOutputs.Controls.Add(this.lblDspOut);
            this.pnlOutputs.Controls.Add(this.DSPOutput2);
            this.pnlOutputs.Controls.Add(this.DSPOutput3);
            this.pnlOutputs.Controls.Add(this.DSPOutput4);
            this.pnlOutputs.Location = new System.Drawing.Point(197, 3);
            this.pnlOutputs.Name = "pnlOutputs";
            this.pnlOutputs.Size = new System.Drawing.Size(233, 225);
            this.pnlOutputs.TabIndex = 435;
            // 
            // rIndLimOut8
            // 
            this.rIndLimOut8.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut8.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut8.Location = new System.Drawing.Point(401, 245);
            this.rIndLimOut8.Maximum = 80;
            this.rIndLimOut8.Name = "rIndLimOut8";
            this.rIndLimOut8.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut8.TabIndex = 453;
            this.rIndLimOut8.Threshold = 60;
            this.rIndLimOut8.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut8.Value = 0;
            // 
            // rIndLimOut7
            // 
            this.rIndLimOut7.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut7.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut7.Location = new System.Drawing.Point(377, 245);
            this.rIndLimOut7.Maximum = 80;
            this.rIndLimOut7.Name = "rIndLimOut7";
            this.rIndLimOut7.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut7.TabIndex = 454;
            this.rIndLimOut7.Threshold = 60;
            this.rIndLimOut7.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut7.Value = 0;
            // 
            // rIndLimOut6
            // 
            this.rIndLimOut6.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut6.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut6.Location = new System.Drawing.Point(353, 245);
            this.rIndLimOut6.Maximum = 80;
            this.rIndLimOut6.Name = "rIndLimOut6";
            this.rIndLimOut6.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut6.TabIndex = 455;
            this.rIndLimOut6.Threshold = 60;
            this.rIndLimOut6.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut6.Value = 0;
            // 
            // rIndLimOut5
            // 
            this.rIndLimOut5.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut5.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut5.Location = new System.Drawing.Point(329, 245);
            this.rIndLimOut5.Maximum = 80;
            this.rIndLimOut5.Name = "rIndLimOut5";
            this.rIndLimOut5.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut5.TabIndex = 456;
            this.rIndLimOut5.Threshold = 60;
            this.rIndLimOut5.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut5.Value = 0;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(204, 285);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 23);
            this.label2.TabIndex = 437;
            this.label2.Text = "-20";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(201, 319);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 23);
            this.label8.TabIndex = 438;
            this.label8.Text = "-40";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(203, 262);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(25, 23);
            this.label14.TabIndex = 439;
            this.label14.Text = "-10";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(214, 245);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(14, 12);
            this.label15.TabIndex = 440;
            this.label15.Text = "0";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rIndLimOut4
            // 
            this.rIndLimOut4.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut4.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut4.Location = new System.Drawing.Point(302, 245);
            this.rIndLimOut4.Maximum = 80;
            this.rIndLimOut4.Name = "rIndLimOut4";
            this.rIndLimOut4.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut4.TabIndex = 446;
            this.rIndLimOut4.Threshold = 60;
            this.rIndLimOut4.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut4.Value = 0;
            // 
            // rIndLimOut3
            // 
            this.rIndLimOut3.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut3.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut3.Location = new System.Drawing.Point(278, 245);
            this.rIndLimOut3.Maximum = 80;
            this.rIndLimOut3.Name = "rIndLimOut3";
            this.rIndLimOut3.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut3.TabIndex = 447;
            this.rIndLimOut3.Threshold = 60;
            this.rIndLimOut3.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut3.Value = 0;
            // 
            // rIndLimOut2
            // 
            this.rIndLimOut2.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut2.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut2.Location = new System.Drawing.Point(254, 245);
            this.rIndLimOut2.Maximum = 80;
            this.rIndLimOut2.Name = "rIndLimOut2";
            this.rIndLimOut2.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut2.TabIndex = 448;
            this.rIndLimOut2.Threshold = 60;
            this.rIndLimOut2.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut2.Value = 0;
            // 
            // rIndLimOut1
            // 
            this.rIndLimOut1.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut1.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut1.Location = new System.Drawing.Point(230, 245);
            this.rIndLimOut1.Maximum = 80;
            this.rIndLimOut1.Name = "rIndLimOut1";
            this.rIndLimOut1.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut1.TabIndex = 449;
            this.rIndLimOut1.Threshold = 60;
            this.rIndLimOut1.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut1.Value = 0;
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label55.ForeColor = System.Drawing.Color.Black;
            this.label55.Location = new System.Drawing.Point(3, 262);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(64, 56);
            this.label55.TabIndex = 452;
            this.label55.Text = "Limiter Gain- Reduction (dB)";
            this.label55.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DSPCrossoverMeterControl
            // 
            this.Controls.Add(this.rIndLimOut8);
            this.Controls.Add(this.rIndLimOut7);
            this.Controls.Add(this.rIndLimOut6);
            this.Controls.Add(this.rIndLimOut5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.rIndLimOut4);
            this.Controls.Add(this.rIndLimOut3);
            this.Controls.Add(this.rIndLimOut2);
            this.Controls.Add(this.rIndLimOut1);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.pnlOutputs);
            this.Controls.Add(this.pnlInputs);
            this.Controls.Add(this.lblInClip);
            this.Controls.Add(this.label4);
            this.Name = "DSPCrossoverMeterControl";
            this.Size = new System.Drawing.Size(580, 476);
            this.pnlInputs.ResumeLayout(false);
            this.pnlOutputs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The setter handles the whole switch between devices, so callers do not need to call
        /// login or logout around an assignment.
        /// </summary>
        public CalmeVan.Dalvitra_Devices.ProteaCrossover.proteaCrossover Device
        {
            get => _device;
            set
            {
                // The timer is stopped before the device reference changes. Setting null leaves
                // polling stopped.
                if (_device != null)
                    logout();
                // Assigned after logout, so the handlers come off the old device's channels, and
                // before login, so they go onto the new device's channels.
                _device = value;
                if (_device != null)
                {
                    login();
                    // Channel 4 input meters are hidden when the unit reports fewer than four
                    // inputs. Visibility is only ever turned off here.
                    if (_device.numberInputChannels() < 4)
                    {
                        // Hidden controls are still written by updateMeters, which reads fixed
                        // channel indices whatever these counts are.
                        ledClipIn4.Visible = false;
                        DSPInput4.Visible = false;
                        lblInCh4.Visible = false;
                    }
                    // Outputs 7 and 8, including their limiter bars, are hidden when the unit
                    // reports fewer than seven outputs.
                    if (_device.numberOutputChannels() < 7)
                    {
                        ledClipOut7.Visible = false;
                        ledClipOut8.Visible = false;
                        DSPOutput7.Visible = false;
                        DSPOutput8.Visible = false;
                        lblOutCh7.Visible = false;
                        lblOutCh8.Visible = false;
                        rIndLimOut7.Visible = false;
                        rIndLimOut8.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// True while this control's handler is attached to the channels of _device. login and
        /// logout check it, so handlers are not added twice and are only removed after being added.
        /// </summary>
        private bool _loggedIN;

        /// <summary>
        /// Public, so a host can resume metering after logout. With no device, it only creates or
        /// restarts the timer.
        /// </summary>
        public void login()
        {
            if (_device != null && !_loggedIN)
            {
                _loggedIN = true;
                // A clip-change subscriber makes the device ask the unit for its meters.
                for (int c = 0; c < _device.numberInputChannels(); c++) _device.Inputs(c).onClipChange += channel_onClipChange;
                for (int c = 0; c < _device.numberOutputChannels(); c++) _device.Outputs(c).onClipChange += channel_onClipChange;
            }
            // The timer is created and its Tick handler attached only once, so repeated login
            // calls restart it without adding duplicate handlers. At 60 ms it ticks about 16 times
            // a second.
            if (_meterUpdateTimer == null)
            {
                _meterUpdateTimer = new Timer();
                _meterUpdateTimer.Interval = 60;
                _meterUpdateTimer.Tick += updateMeters;
            }
            // The timer starts even when no device is set. updateMeters then does nothing, because
            // of its null check.
            _meterUpdateTimer.Start();

        }


        /// <summary>
        /// Calling this again, or with no device set, only stops the timer again.
        /// </summary>
        public void logout()
        {
            if (_device != null && _loggedIN)
            {
                _loggedIN = false;
                // The counts come from the current device, so this must run before _device is
                // replaced; the Device setter keeps that order.
                for (int c = 0; c < _device.numberInputChannels(); c++) _device.Inputs(c).onClipChange -= channel_onClipChange;
                for (int c = 0; c < _device.numberOutputChannels(); c++) _device.Outputs(c).onClipChange -= channel_onClipChange;
            }
            // Stops polling but keeps the timer, so a later login can restart it.
            _meterUpdateTimer?.Stop();

        }

        // The timer draws the meters; this handler only keeps them requested.
        private void channel_onClipChange() { }

        /// <summary>
        /// Re-entrancy flag for updateMeters. It is true only while a refresh is running.
        /// </summary>
        protected bool meterInProgress = false;
        /// <summary>
        /// Runs on each timer tick. Every time, it reads inputs 0 to 3 and outputs 0 to 7, whatever
        /// counts the device reports, and writes the values straight into the controls.
        /// </summary>
        private void updateMeters(object sender, EventArgs e)
        {
            if (_device != null)
            {
                // Skips this tick if a previous update has not finished, so device reads never
                // overlap. The finally block clears the flag even when a read throws; otherwise
                // the meters would freeze for good.
                if (meterInProgress)
                    return;
                meterInProgress = true;
                // Levels are shifted by 60 onto the 0-80 indicator scale, so the scale covers -60
                // to +20 dBu and 0 dBu lands on the threshold of 60 where the bar turns yellow.
                // Example: -12.7 dBu gives 47.3, which the int cast truncates to 47. Values
                // outside the range are passed on unclamped.
                try
                {
                    //Indicator values are all 0-80 so set here.
                    DSPInput1.Value = (int) (60f + _device.Inputs(0).Level);
                    DSPInput2.Value = (int) (60f + _device.Inputs(1).Level);
                    DSPInput3.Value = (int) (60f + _device.Inputs(2).Level);
                    DSPInput4.Value = (int) (60f + _device.Inputs(3).Level);
                    // Clip state is copied on every tick, so an LED shows only the latest reading;
                    // this code adds no hold time.
                    ledClipIn1.Active = _device.Inputs(0).Clip ? 1 : 0;
                    ledClipIn2.Active = _device.Inputs(1).Clip ? 1 : 0;
                    ledClipIn3.Active = _device.Inputs(2).Clip ? 1 : 0;
                    ledClipIn4.Active = _device.Inputs(3).Clip ? 1 : 0;
                    ledClipOut1.Active = _device.Outputs(0).Clip ? 1 : 0;
                    ledClipOut2.Active = _device.Outputs(1).Clip ? 1 : 0;
                    ledClipOut3.Active = _device.Outputs(2).Clip ? 1 : 0;
                    ledClipOut4.Active = _device.Outputs(3).Clip ? 1 : 0;
                    // Output levels use the same 60 offset and int truncation as the inputs. For
                    // example, an output level of +3.9 gives 63, just above the threshold of 60.
                    DSPOutput1.Value = (int) (60f + _device.Outputs(0).Level);
                    DSPOutput2.Value = (int) (60f + _device.Outputs(1).Level);
                    DSPOutput3.Value = (int) (60f + _device.Outputs(2).Level);
                    DSPOutput4.Value = (int) (60f + _device.Outputs(3).Level);
                    ledClipOut5.Active = _device.Outputs(4).Clip ? 1 : 0;
                    ledClipOut6.Active = _device.Outputs(5).Clip ? 1 : 0;
                    ledClipOut7.Active = _device.Outputs(6).Clip ? 1 : 0;
                    ledClipOut8.Active = _device.Outputs(7).Clip ? 1 : 0;
                    DSPOutput5.Value = (int) (60f + _device.Outputs(4).Level);
                    DSPOutput6.Value = (int) (60f + _device.Outputs(5).Level);
                    DSPOutput7.Value = (int) (60f + _device.Outputs(6).Level);
                    DSPOutput8.Value = (int) (60f + _device.Outputs(7).Level);
                    // Limiter functions 4 to 11 feed output meters 1 to 8 in order. The reading is
                    // negated before display, so a Meter_gainRed_dB of -6 shows as 6.
                    rIndLimOut1.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(4, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    // Each cast expects getFunction to return a limiterFunc for that index. An
                    // exception from any read in this block ends the tick early, and the controls
                    // not yet written keep their previous values until the next tick.
                    rIndLimOut2.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(5, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut3.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(6, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut4.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(7, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut5.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(8, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut6.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(9, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut7.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(10, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut8.Value = -1 * ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)_device.DSP.getFunction(11, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                }
                finally
                {
                    meterInProgress = false;
                }
            }
        }

    }
}
