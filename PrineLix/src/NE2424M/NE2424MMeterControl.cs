/*
 * Displays live level meters and clip LEDs for up to 20 DSP inputs and 20 DSP outputs of an
 * NE2424MDevice, in two panels whose widths and visible channels follow the device's
 * installed-option flags. Assigning Device subscribes to onInstalledOptionsChange, which re-runs
 * the layout method. OnHandleCreated runs that method too, because the layout returns early until
 * a window handle exists. login raises forceMetersRequest on every input and output and starts a
 * 38 ms UI timer whose tick copies each channel's Level and Clip into the widgets. logout lowers
 * the counters again and stops the timer. Calls to login and logout must pair up, and login must
 * be repeated after Device is replaced, because the setter logs out first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using CalmeVan.Dalvitra_Devices.NE2424M;

namespace PrineLix.NE2424M
{
    public class NE2424MMeterControl : ThemedControl
    {
        /// <summary>
        /// Source of levels, clip states and option flags; while it is null, ticks do nothing and
        /// the layout is left as it is.
        /// </summary>
        private NE2424MDevice _device;
        #region Interface Meters

        /// <summary>
        /// Created by the first login and reused afterwards; a Windows Forms timer ticks on the UI
        /// thread, so updateMeters writes widget properties without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer _meterUpdateTimer;

        #endregion

        #region Designer Controls

        private Label lblOutCh4;
        private Label label40;
        private Label label41;
        private Label lblOut20;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        /// <summary>
        /// Clip LEDs are driven only through Active, which updateMeters sets to 1 while the
        /// matching channel reports Clip and to 0 otherwise.
        /// </summary>
        private DisplayControls.TriColorLed ledClipOut4;
        private DisplayControls.TriColorLed ledClipOut3;
        private DisplayControls.TriColorLed ledClipOut2;
        private DisplayControls.TriColorLed ledClipOut1;
        private Label label31;
        private Label label30;
        private Label lblin20;
        private Label label27;
        private Label label26;
        private Label label25;
        private Label label28;
        private Label lblInClip;
        private DisplayControls.TriColorLed ledClipIn1;
        private DisplayControls.TriColorLed ledClipIn2;
        /// <summary>
        /// Bar meters span 0 to Maximum 80 with the threshold colour from 60, which lines up with
        /// the -60 to +20 dBu scale labels once updateMeters adds 60 to each level.
        /// </summary>
        private DisplayControls.Indicator DSPOutput1;
        private DisplayControls.Indicator DSPInput1;
        private Label label4;
        private Label lblOutCh3;
        private Label lblOutCh2;
        private Label lblOutCh1;
        private Label lblInCh2;
        private Label lblInCh1;
        private Label lblDspOut;
        private Label lblDspIn;
        private DisplayControls.Indicator DSPInput2;
        private DisplayControls.Indicator DSPOutput2;
        private DisplayControls.Indicator DSPOutput3;
        private DisplayControls.Indicator DSPOutput4;
        private DisplayControls.TriColorLed ledClipOut8;
        private DisplayControls.TriColorLed ledClipOut7;
        private DisplayControls.TriColorLed ledClipOut6;
        private DisplayControls.TriColorLed ledClipOut5;
        private DisplayControls.Indicator DSPOutput5;
        private Label lblOutCh8;
        private Label lblOutCh7;
        private Label lblOutCh6;
        private Label lblOutCh5;
        private DisplayControls.Indicator DSPOutput6;
        private DisplayControls.Indicator DSPOutput7;
        private DisplayControls.Indicator DSPOutput8;
        private DisplayControls.TriColorLed ledClipIn3;
        private DisplayControls.TriColorLed ledClipIn4;
        private Label lblInCh4;
        private Label lblInCh3;
        private DisplayControls.Indicator DSPInput3;
        private DisplayControls.Indicator DSPInput4;
        private DisplayControls.TriColorLed ledClipIn5;
        private DisplayControls.TriColorLed ledClipIn6;
        private Label lblInCh6;
        private Label lblInCh5;
        private DisplayControls.Indicator DSPInput5;
        private DisplayControls.Indicator DSPInput6;
        private DisplayControls.TriColorLed ledClipIn7;
        private DisplayControls.TriColorLed ledClipIn8;
        private Label lblInCh8;
        private Label lblInCh7;
        private DisplayControls.Indicator DSPInput7;
        private DisplayControls.Indicator DSPInput8;
        private DisplayControls.TriColorLed ledClipIn15;
        private DisplayControls.TriColorLed ledClipIn16;
        private DisplayControls.Indicator DSPInput15;
        private DisplayControls.Indicator DSPInput16;
        private DisplayControls.TriColorLed ledClipIn13;
        private DisplayControls.TriColorLed ledClipIn14;
        private DisplayControls.Indicator DSPInput13;
        private DisplayControls.Indicator DSPInput14;
        private DisplayControls.TriColorLed ledClipIn11;
        private DisplayControls.TriColorLed ledClipIn12;
        private DisplayControls.Indicator DSPInput11;
        private DisplayControls.Indicator DSPInput12;
        private DisplayControls.TriColorLed ledClipIn9;
        private DisplayControls.TriColorLed ledClipIn10;
        private DisplayControls.Indicator DSPInput9;
        private DisplayControls.Indicator DSPInput10;
        private DisplayControls.TriColorLed ledClipIn19;
        private DisplayControls.TriColorLed ledClipIn20;
        private DisplayControls.Indicator DSPInput19;
        private DisplayControls.Indicator DSPInput20;
        private DisplayControls.TriColorLed ledClipIn17;
        private DisplayControls.TriColorLed ledClipIn18;
        private DisplayControls.Indicator DSPInput17;
        private DisplayControls.Indicator DSPInput18;
        private Label lblInCh16;
        private Label lblInCh15;
        private Label lblInCh14;
        private Label lblInCh13;
        private Label lblInCh12;
        private Label lblInCh11;
        private Label lblInCh10;
        private Label lblInCh9;
        private Label lblInCh20;
        private Label lblInCh19;
        private Label lblInCh18;
        private Label lblInCh17;
        /// <summary>
        /// Holds every input widget and the input scale labels; the layout method resizes it per
        /// installed input bank, which crops the row to the banks in use.
        /// </summary>
        private Panel pnlInputs;
        /// <summary>
        /// Holds the output widgets and the output scale; the layout method moves it beside
        /// pnlInputs and widens it per installed output bank.
        /// </summary>
        private Panel pnlOutputs;
        private DisplayControls.TriColorLed ledClipOut20;
        private DisplayControls.TriColorLed ledClipOut19;
        private DisplayControls.TriColorLed ledClipOut18;
        private DisplayControls.TriColorLed ledClipOut17;
        private DisplayControls.Indicator DSPOutput17;
        private Label lblOutCh20;
        private Label lblOutCh19;
        private Label lblOutCh18;
        private Label lblOutCh17;
        private DisplayControls.Indicator DSPOutput18;
        private DisplayControls.Indicator DSPOutput19;
        private DisplayControls.Indicator DSPOutput20;
        private DisplayControls.TriColorLed ledClipOut16;
        private DisplayControls.TriColorLed ledClipOut15;
        private DisplayControls.TriColorLed ledClipOut14;
        private DisplayControls.TriColorLed ledClipOut13;
        private DisplayControls.Indicator DSPOutput13;
        private Label lblOutCh16;
        private Label lblOutCh15;
        private Label lblOutCh14;
        private Label lblOutCh13;
        private DisplayControls.Indicator DSPOutput14;
        private DisplayControls.Indicator DSPOutput15;
        private DisplayControls.Indicator DSPOutput16;
        private DisplayControls.TriColorLed ledClipOut12;
        private DisplayControls.TriColorLed ledClipOut11;
        private DisplayControls.TriColorLed ledClipOut10;
        private DisplayControls.TriColorLed ledClipOut9;
        private DisplayControls.Indicator DSPOutput9;
        private Label lblOutCh12;
        private Label lblOutCh11;
        private Label lblOutCh10;
        private Label lblOutCh9;
        private DisplayControls.Indicator DSPOutput10;
        private DisplayControls.Indicator DSPOutput11;
        private DisplayControls.Indicator DSPOutput12;

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the widgets only; nothing is polled until Device is set and login is called.
        /// </summary>
        public NE2424MMeterControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // logout runs on both the disposing and the finalizing path, so this control's meter
            // requests go back to the device and the timer stops before the base control is torn
            // down.
            logout();
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The layout method returns early while IsHandleCreated is false, so a Device assigned
            // before the handle existed gets its layout here.
            _device_onInstalledOptionsChange();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblOutCh4 = new Label();
            label40 = new Label();
            label41 = new Label();
            lblOut20 = new Label();
            label43 = new Label();
            label44 = new Label();
            label45 = new Label();
            label46 = new Label();
            ledClipOut4 = new DisplayControls.TriColorLed();
            ledClipOut3 = new DisplayControls.TriColorLed();
            ledClipOut2 = new DisplayControls.TriColorLed();
            ledClipOut1 = new DisplayControls.TriColorLed();
            label31 = new Label();
            label30 = new Label();
            lblin20 = new Label();
            label27 = new Label();
            label26 = new Label();
            label25 = new Label();
            label28 = new Label();
            lblInClip = new Label();
            ledClipIn1 = new DisplayControls.TriColorLed();
            ledClipIn2 = new DisplayControls.TriColorLed();
            DSPOutput1 = new DisplayControls.Indicator(true);
            DSPInput1 = new DisplayControls.Indicator(true);
            label4 = new Label();
            lblOutCh3 = new Label();
            lblOutCh2 = new Label();
            lblOutCh1 = new Label();
            lblInCh2 = new Label();
            lblInCh1 = new Label();
            lblDspOut = new Label();
            lblDspIn = new Label();
            DSPInput2 = new DisplayControls.Indicator(true);
            DSPOutput2 = new DisplayControls.Indicator(true);
            DSPOutput3 = new DisplayControls.Indicator(true);
            DSPOutput4 = new DisplayControls.Indicator(true);
            ledClipOut8 = new DisplayControls.TriColorLed();
            ledClipOut7 = new DisplayControls.TriColorLed();
            ledClipOut6 = new DisplayControls.TriColorLed();
            ledClipOut5 = new DisplayControls.TriColorLed();
            DSPOutput5 = new DisplayControls.Indicator(true);
            lblOutCh8 = new Label();
            lblOutCh7 = new Label();
            lblOutCh6 = new Label();
            lblOutCh5 = new Label();
            DSPOutput6 = new DisplayControls.Indicator(true);
            DSPOutput7 = new DisplayControls.Indicator(true);
            DSPOutput8 = new DisplayControls.Indicator(true);
            ledClipIn3 = new DisplayControls.TriColorLed();
            ledClipIn4 = new DisplayControls.TriColorLed();
            lblInCh4 = new Label();
            lblInCh3 = new Label();
            DSPInput3 = new DisplayControls.Indicator(true);
            DSPInput4 = new DisplayControls.Indicator(true);
            ledClipIn5 = new DisplayControls.TriColorLed();
            ledClipIn6 = new DisplayControls.TriColorLed();
            lblInCh6 = new Label();
            lblInCh5 = new Label();
            DSPInput5 = new DisplayControls.Indicator(true);
            DSPInput6 = new DisplayControls.Indicator(true);
            ledClipIn7 = new DisplayControls.TriColorLed();
            ledClipIn8 = new DisplayControls.TriColorLed();
            lblInCh8 = new Label();
            lblInCh7 = new Label();
            DSPInput7 = new DisplayControls.Indicator(true);
            DSPInput8 = new DisplayControls.Indicator(true);
            ledClipIn15 = new DisplayControls.TriColorLed();
            ledClipIn16 = new DisplayControls.TriColorLed();
            DSPInput15 = new DisplayControls.Indicator(true);
            DSPInput16 = new DisplayControls.Indicator(true);
            ledClipIn13 = new DisplayControls.TriColorLed();
            ledClipIn14 = new DisplayControls.TriColorLed();
            DSPInput13 = new DisplayControls.Indicator(true);
            DSPInput14 = new DisplayControls.Indicator(true);
            ledClipIn11 = new DisplayControls.TriColorLed();
            ledClipIn12 = new DisplayControls.TriColorLed();
            DSPInput11 = new DisplayControls.Indicator(true);
            DSPInput12 = new DisplayControls.Indicator(true);
            ledClipIn9 = new DisplayControls.TriColorLed();
            ledClipIn10 = new DisplayControls.TriColorLed();
            DSPInput9 = new DisplayControls.Indicator(true);
            DSPInput10 = new DisplayControls.Indicator(true);
            ledClipIn19 = new DisplayControls.TriColorLed();
            ledClipIn20 = new DisplayControls.TriColorLed();
            DSPInput19 = new DisplayControls.Indicator(true);
            DSPInput20 = new DisplayControls.Indicator(true);
            ledClipIn17 = new DisplayControls.TriColorLed();
            ledClipIn18 = new DisplayControls.TriColorLed();
            DSPInput17 = new DisplayControls.Indicator(true);
            DSPInput18 = new DisplayControls.Indicator(true);
            lblInCh16 = new Label();
            lblInCh15 = new Label();
            lblInCh14 = new Label();
            lblInCh13 = new Label();
            lblInCh12 = new Label();
            lblInCh11 = new Label();
            lblInCh10 = new Label();
            lblInCh9 = new Label();
            lblInCh20 = new Label();
            lblInCh19 = new Label();
            lblInCh18 = new Label();
            lblInCh17 = new Label();
            pnlInputs = new Panel();
            pnlOutputs = new Panel();
            ledClipOut20 = new DisplayControls.TriColorLed();
            ledClipOut19 = new DisplayControls.TriColorLed();
            ledClipOut18 = new DisplayControls.TriColorLed();
            ledClipOut17 = new DisplayControls.TriColorLed();
            DSPOutput17 = new DisplayControls.Indicator(true);
            lblOutCh20 = new Label();
            lblOutCh19 = new Label();
            lblOutCh18 = new Label();
            lblOutCh17 = new Label();
            DSPOutput18 = new DisplayControls.Indicator(true);
            DSPOutput19 = new DisplayControls.Indicator(true);
            DSPOutput20 = new DisplayControls.Indicator(true);
            ledClipOut16 = new DisplayControls.TriColorLed();
            ledClipOut15 = new DisplayControls.TriColorLed();
            ledClipOut14 = new DisplayControls.TriColorLed();
            ledClipOut13 = new DisplayControls.TriColorLed();
            DSPOutput13 = new DisplayControls.Indicator(true);
            lblOutCh16 = new Label();
            lblOutCh15 = new Label();
            lblOutCh14 = new Label();
            lblOutCh13 = new Label();
            DSPOutput14 = new DisplayControls.Indicator(true);
            DSPOutput15 = new DisplayControls.Indicator(true);
            DSPOutput16 = new DisplayControls.Indicator(true);
            ledClipOut12 = new DisplayControls.TriColorLed();
            ledClipOut11 = new DisplayControls.TriColorLed();
            ledClipOut10 = new DisplayControls.TriColorLed();
            ledClipOut9 = new DisplayControls.TriColorLed();
            DSPOutput9 = new DisplayControls.Indicator(true);
            lblOutCh12 = new Label();
            lblOutCh11 = new Label();
            lblOutCh10 = new Label();
            lblOutCh9 = new Label();
            DSPOutput10 = new DisplayControls.Indicator(true);
            DSPOutput11 = new DisplayControls.Indicator(true);
            DSPOutput12 = new DisplayControls.Indicator(true);
            pnlInputs.SuspendLayout();
            pnlOutputs.SuspendLayout();
            SuspendLayout();
            // 
            // lblOutCh4
            // 
            lblOutCh4.BackColor = Color.Transparent;
            lblOutCh4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblOutCh4.ForeColor = Color.Black;
            lblOutCh4.Location = new Point(105, 18);
            lblOutCh4.Name = "lblOutCh4";
            lblOutCh4.Size = new Size(16, 16);
            lblOutCh4.TabIndex = 296;
            lblOutCh4.Text = "4";
            // 
            // label40
            // 
            label40.BackColor = Color.Transparent;
            label40.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label40.ForeColor = Color.Black;
            label40.Location = new Point(13, 108);
            label40.Name = "label40";
            label40.Size = new Size(18, 12);
            label40.TabIndex = 257;
            label40.Text = "-10";
            label40.TextAlign = ContentAlignment.TopCenter;
            // 
            // label41
            // 
            label41.BackColor = Color.Transparent;
            label41.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label41.ForeColor = Color.Black;
            label41.Location = new Point(11, 70);
            label41.Name = "label41";
            label41.Size = new Size(20, 12);
            label41.TabIndex = 258;
            label41.Text = "+10";
            label41.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblOut20
            // 
            lblOut20.BackColor = Color.Transparent;
            lblOut20.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblOut20.ForeColor = Color.Black;
            lblOut20.Location = new Point(11, 50);
            lblOut20.Name = "lblOut20";
            lblOut20.Size = new Size(20, 10);
            lblOut20.TabIndex = 259;
            lblOut20.Text = "+20";
            lblOut20.TextAlign = ContentAlignment.TopCenter;
            // 
            // label43
            // 
            label43.BackColor = Color.Transparent;
            label43.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label43.ForeColor = Color.Black;
            label43.Location = new Point(19, 88);
            label43.Name = "label43";
            label43.Size = new Size(14, 12);
            label43.TabIndex = 260;
            label43.Text = "0";
            label43.TextAlign = ContentAlignment.TopCenter;
            // 
            // label44
            // 
            label44.BackColor = Color.Transparent;
            label44.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label44.ForeColor = Color.Black;
            label44.Location = new Point(13, 129);
            label44.Name = "label44";
            label44.Size = new Size(18, 10);
            label44.TabIndex = 261;
            label44.Text = "-20";
            label44.TextAlign = ContentAlignment.TopCenter;
            // 
            // label45
            // 
            label45.BackColor = Color.Transparent;
            label45.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label45.ForeColor = Color.Black;
            label45.Location = new Point(13, 168);
            label45.Name = "label45";
            label45.Size = new Size(18, 12);
            label45.TabIndex = 262;
            label45.Text = "-40";
            label45.TextAlign = ContentAlignment.TopCenter;
            // 
            // label46
            // 
            label46.BackColor = Color.Transparent;
            label46.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label46.ForeColor = Color.Black;
            label46.Location = new Point(13, 206);
            label46.Name = "label46";
            label46.Size = new Size(18, 12);
            label46.TabIndex = 263;
            label46.Text = "-60";
            label46.TextAlign = ContentAlignment.TopCenter;
            // 
            // ledClipOut4
            // 
            ledClipOut4.Active = 0;
            ledClipOut4.BackColor = Color.Transparent;
            ledClipOut4.ColorOff = Color.Lavender;
            ledClipOut4.ColorOn = Color.Red;
            ledClipOut4.ColorOn1 = Color.Red;
            ledClipOut4.Location = new Point(105, 34);
            ledClipOut4.Name = "ledClipOut4";
            ledClipOut4.selected = false;
            ledClipOut4.Size = new Size(10, 10);
            ledClipOut4.TabIndex = 269;
            // 
            // ledClipOut3
            // 
            ledClipOut3.Active = 0;
            ledClipOut3.BackColor = Color.Transparent;
            ledClipOut3.ColorOff = Color.Lavender;
            ledClipOut3.ColorOn = Color.Red;
            ledClipOut3.ColorOn1 = Color.Red;
            ledClipOut3.Location = new Point(81, 34);
            ledClipOut3.Name = "ledClipOut3";
            ledClipOut3.selected = false;
            ledClipOut3.Size = new Size(10, 10);
            ledClipOut3.TabIndex = 270;
            // 
            // ledClipOut2
            // 
            ledClipOut2.Active = 0;
            ledClipOut2.BackColor = Color.Transparent;
            ledClipOut2.ColorOff = Color.Lavender;
            ledClipOut2.ColorOn = Color.Red;
            ledClipOut2.ColorOn1 = Color.Red;
            ledClipOut2.Location = new Point(57, 34);
            ledClipOut2.Name = "ledClipOut2";
            ledClipOut2.selected = false;
            ledClipOut2.Size = new Size(10, 10);
            ledClipOut2.TabIndex = 271;
            // 
            // ledClipOut1
            // 
            ledClipOut1.Active = 0;
            ledClipOut1.BackColor = Color.Transparent;
            ledClipOut1.ColorOff = Color.Lavender;
            ledClipOut1.ColorOn = Color.Red;
            ledClipOut1.ColorOn1 = Color.Red;
            ledClipOut1.Location = new Point(33, 34);
            ledClipOut1.Name = "ledClipOut1";
            ledClipOut1.selected = false;
            ledClipOut1.Size = new Size(10, 10);
            ledClipOut1.TabIndex = 272;
            // 
            // label31
            // 
            label31.BackColor = Color.Transparent;
            label31.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label31.ForeColor = Color.Black;
            label31.Location = new Point(6, 108);
            label31.Name = "label31";
            label31.Size = new Size(18, 12);
            label31.TabIndex = 279;
            label31.Text = "-10";
            label31.TextAlign = ContentAlignment.TopCenter;
            // 
            // label30
            // 
            label30.BackColor = Color.Transparent;
            label30.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label30.ForeColor = Color.Black;
            label30.Location = new Point(4, 70);
            label30.Name = "label30";
            label30.Size = new Size(20, 12);
            label30.TabIndex = 280;
            label30.Text = "+10";
            label30.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblin20
            // 
            lblin20.BackColor = Color.Transparent;
            lblin20.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblin20.ForeColor = Color.Black;
            lblin20.Location = new Point(4, 50);
            lblin20.Name = "lblin20";
            lblin20.Size = new Size(20, 10);
            lblin20.TabIndex = 281;
            lblin20.Text = "+20";
            lblin20.TextAlign = ContentAlignment.TopCenter;
            // 
            // label27
            // 
            label27.BackColor = Color.Transparent;
            label27.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label27.ForeColor = Color.Black;
            label27.Location = new Point(8, 88);
            label27.Name = "label27";
            label27.Size = new Size(18, 12);
            label27.TabIndex = 282;
            label27.Text = "0";
            label27.TextAlign = ContentAlignment.TopCenter;
            // 
            // label26
            // 
            label26.BackColor = Color.Transparent;
            label26.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label26.ForeColor = Color.Black;
            label26.Location = new Point(6, 129);
            label26.Name = "label26";
            label26.Size = new Size(18, 12);
            label26.TabIndex = 283;
            label26.Text = "-20";
            label26.TextAlign = ContentAlignment.TopCenter;
            // 
            // label25
            // 
            label25.BackColor = Color.Transparent;
            label25.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label25.ForeColor = Color.Black;
            label25.Location = new Point(6, 168);
            label25.Name = "label25";
            label25.Size = new Size(18, 12);
            label25.TabIndex = 284;
            label25.Text = "-40";
            label25.TextAlign = ContentAlignment.TopCenter;
            // 
            // label28
            // 
            label28.BackColor = Color.Transparent;
            label28.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
            label28.ForeColor = Color.Black;
            label28.Location = new Point(6, 206);
            label28.Name = "label28";
            label28.Size = new Size(18, 12);
            label28.TabIndex = 285;
            label28.Text = "-60";
            label28.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblInClip
            // 
            lblInClip.BackColor = Color.Transparent;
            lblInClip.Font = lblOutCh4.Font;
            lblInClip.ForeColor = Color.Black;
            lblInClip.Location = new Point(13, 31);
            lblInClip.Name = "lblInClip";
            lblInClip.Size = new Size(32, 16);
            lblInClip.TabIndex = 288;
            lblInClip.Text = "Clip";
            lblInClip.TextAlign = ContentAlignment.TopCenter;
            // 
            // ledClipIn1
            // 
            ledClipIn1.Active = 0;
            ledClipIn1.BackColor = Color.Transparent;
            ledClipIn1.ColorOff = Color.Lavender;
            ledClipIn1.ColorOn = Color.Red;
            ledClipIn1.ColorOn1 = Color.Red;
            ledClipIn1.Location = new Point(26, 34);
            ledClipIn1.Name = "ledClipIn1";
            ledClipIn1.selected = false;
            ledClipIn1.Size = new Size(10, 10);
            ledClipIn1.TabIndex = 289;
            // 
            // ledClipIn2
            // 
            ledClipIn2.Active = 0;
            ledClipIn2.BackColor = Color.Transparent;
            ledClipIn2.ColorOff = Color.Lavender;
            ledClipIn2.ColorOn = Color.Red;
            ledClipIn2.ColorOn1 = Color.Red;
            ledClipIn2.Location = new Point(50, 34);
            ledClipIn2.Name = "ledClipIn2";
            ledClipIn2.selected = false;
            ledClipIn2.Size = new Size(10, 10);
            ledClipIn2.TabIndex = 290;
            // 
            // DSPOutput1
            // 
            DSPOutput1.ClipColor = Color.Red;
            DSPOutput1.LedColor = Color.GreenYellow;
            DSPOutput1.Location = new Point(33, 50);
            DSPOutput1.Maximum = 80;
            DSPOutput1.Name = "DSPOutput1";
            DSPOutput1.Size = new Size(12, 168);
            DSPOutput1.TabIndex = 294;
            DSPOutput1.Threshold = 60;
            DSPOutput1.ThresholdColor = Color.Yellow;
            DSPOutput1.Value = 0;
            // 
            // DSPInput1
            // 
            DSPInput1.ClipColor = Color.Red;
            DSPInput1.LedColor = Color.GreenYellow;
            DSPInput1.Location = new Point(26, 50);
            DSPInput1.Maximum = 80;
            DSPInput1.Name = "DSPInput1";
            DSPInput1.Size = new Size(12, 168);
            DSPInput1.TabIndex = 313;
            DSPInput1.Threshold = 60;
            DSPInput1.ThresholdColor = Color.Yellow;
            DSPInput1.Value = 0;
            // 
            // label4
            // 
            label4.BackColor = Color.Transparent;
            label4.Font = lblOutCh4.Font;
            label4.ForeColor = Color.Black;
            label4.Location = new Point(-3, 80);
            label4.Name = "label4";
            label4.Size = new Size(48, 40);
            label4.TabIndex = 295;
            label4.Text = "I/O levels (dBu)";
            label4.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblOutCh3
            // 
            lblOutCh3.BackColor = Color.Transparent;
            lblOutCh3.Font = lblOutCh4.Font;
            lblOutCh3.ForeColor = Color.Black;
            lblOutCh3.Location = new Point(81, 18);
            lblOutCh3.Name = "lblOutCh3";
            lblOutCh3.Size = new Size(16, 16);
            lblOutCh3.TabIndex = 297;
            lblOutCh3.Text = "3";
            // 
            // lblOutCh2
            // 
            lblOutCh2.BackColor = Color.Transparent;
            lblOutCh2.Font = lblOutCh4.Font;
            lblOutCh2.ForeColor = Color.Black;
            lblOutCh2.Location = new Point(57, 18);
            lblOutCh2.Name = "lblOutCh2";
            lblOutCh2.Size = new Size(16, 16);
            lblOutCh2.TabIndex = 298;
            lblOutCh2.Text = "2";
            // 
            // lblOutCh1
            // 
            lblOutCh1.BackColor = Color.Transparent;
            lblOutCh1.Font = lblOutCh4.Font;
            lblOutCh1.ForeColor = Color.Black;
            lblOutCh1.Location = new Point(33, 18);
            lblOutCh1.Name = "lblOutCh1";
            lblOutCh1.Size = new Size(16, 16);
            lblOutCh1.TabIndex = 299;
            lblOutCh1.Text = "1";
            // 
            // lblInCh2
            // 
            lblInCh2.BackColor = Color.Transparent;
            lblInCh2.Font = lblOutCh4.Font;
            lblInCh2.ForeColor = Color.Black;
            lblInCh2.Location = new Point(50, 18);
            lblInCh2.Name = "lblInCh2";
            lblInCh2.Size = new Size(16, 16);
            lblInCh2.TabIndex = 300;
            lblInCh2.Text = "2";
            // 
            // lblInCh1
            // 
            lblInCh1.BackColor = Color.Transparent;
            lblInCh1.Font = lblOutCh4.Font;
            lblInCh1.ForeColor = Color.Black;
            lblInCh1.Location = new Point(26, 18);
            lblInCh1.Name = "lblInCh1";
            lblInCh1.Size = new Size(16, 16);
            lblInCh1.TabIndex = 301;
            lblInCh1.Text = "1";
            // 
            // lblDspOut
            // 
            lblDspOut.BackColor = Color.Transparent;
            lblDspOut.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblDspOut.ForeColor = Color.Black;
            lblDspOut.Location = new Point(43, 0);
            lblDspOut.Name = "lblDspOut";
            lblDspOut.Size = new Size(72, 16);
            lblDspOut.TabIndex = 311;
            lblDspOut.Text = "DSP Outputs";
            // 
            // lblDspIn
            // 
            lblDspIn.BackColor = Color.Transparent;
            lblDspIn.Font = lblDspOut.Font;
            lblDspIn.ForeColor = Color.Black;
            lblDspIn.Location = new Point(44, 0);
            lblDspIn.Name = "lblDspIn";
            lblDspIn.Size = new Size(64, 16);
            lblDspIn.TabIndex = 312;
            lblDspIn.Text = "DSP Inputs";
            // 
            // DSPInput2
            // 
            DSPInput2.ClipColor = Color.Red;
            DSPInput2.LedColor = Color.GreenYellow;
            DSPInput2.Location = new Point(50, 50);
            DSPInput2.Maximum = 80;
            DSPInput2.Name = "DSPInput2";
            DSPInput2.Size = DSPInput1.Size;
            DSPInput2.TabIndex = 314;
            DSPInput2.Threshold = 60;
            DSPInput2.ThresholdColor = Color.Yellow;
            DSPInput2.Value = 0;
            // 
            // DSPOutput2
            // 
            DSPOutput2.ClipColor = Color.Red;
            DSPOutput2.LedColor = Color.GreenYellow;
            DSPOutput2.Location = new Point(57, 50);
            DSPOutput2.Maximum = 80;
            DSPOutput2.Name = "DSPOutput2";
            DSPOutput2.Size = DSPInput1.Size;
            DSPOutput2.TabIndex = 315;
            DSPOutput2.Threshold = 60;
            DSPOutput2.ThresholdColor = Color.Yellow;
            DSPOutput2.Value = 0;
            // 
            // DSPOutput3
            // 
            DSPOutput3.ClipColor = Color.Red;
            DSPOutput3.LedColor = Color.GreenYellow;
            DSPOutput3.Location = new Point(81, 50);
            DSPOutput3.Maximum = 80;
            DSPOutput3.Name = "DSPOutput3";
            DSPOutput3.Size = DSPInput1.Size;
            DSPOutput3.TabIndex = 316;
            DSPOutput3.Threshold = 60;
            DSPOutput3.ThresholdColor = Color.Yellow;
            DSPOutput3.Value = 0;
            // 
            // DSPOutput4
            // 
            DSPOutput4.ClipColor = Color.Red;
            DSPOutput4.LedColor = Color.GreenYellow;
            DSPOutput4.Location = new Point(105, 50);
            DSPOutput4.Maximum = 80;
            DSPOutput4.Name = "DSPOutput4";
            DSPOutput4.Size = DSPInput1.Size;
            DSPOutput4.TabIndex = 317;
            DSPOutput4.Threshold = 60;
            DSPOutput4.ThresholdColor = Color.Yellow;
            DSPOutput4.Value = 0;
            // 
            // ledClipOut8
            // 
            ledClipOut8.Active = 0;
            ledClipOut8.BackColor = Color.Transparent;
            ledClipOut8.ColorOff = Color.Lavender;
            ledClipOut8.ColorOn = Color.Red;
            ledClipOut8.ColorOn1 = Color.Red;
            ledClipOut8.Location = new Point(204, 34);
            ledClipOut8.Name = "ledClipOut8";
            ledClipOut8.selected = false;
            ledClipOut8.Size = new Size(10, 10);
            ledClipOut8.TabIndex = 334;
            // 
            // ledClipOut7
            // 
            ledClipOut7.Active = 0;
            ledClipOut7.BackColor = Color.Transparent;
            ledClipOut7.ColorOff = Color.Lavender;
            ledClipOut7.ColorOn = Color.Red;
            ledClipOut7.ColorOn1 = Color.Red;
            ledClipOut7.Location = new Point(180, 34);
            ledClipOut7.Name = "ledClipOut7";
            ledClipOut7.selected = false;
            ledClipOut7.Size = new Size(10, 10);
            ledClipOut7.TabIndex = 335;
            // 
            // ledClipOut6
            // 
            ledClipOut6.Active = 0;
            ledClipOut6.BackColor = Color.Transparent;
            ledClipOut6.ColorOff = Color.Lavender;
            ledClipOut6.ColorOn = Color.Red;
            ledClipOut6.ColorOn1 = Color.Red;
            ledClipOut6.Location = new Point(156, 34);
            ledClipOut6.Name = "ledClipOut6";
            ledClipOut6.selected = false;
            ledClipOut6.Size = new Size(10, 10);
            ledClipOut6.TabIndex = 336;
            // 
            // ledClipOut5
            // 
            ledClipOut5.Active = 0;
            ledClipOut5.BackColor = Color.Transparent;
            ledClipOut5.ColorOff = Color.Lavender;
            ledClipOut5.ColorOn = Color.Red;
            ledClipOut5.ColorOn1 = Color.Red;
            ledClipOut5.Location = new Point(132, 34);
            ledClipOut5.Name = "ledClipOut5";
            ledClipOut5.selected = false;
            ledClipOut5.Size = new Size(10, 10);
            ledClipOut5.TabIndex = 337;
            // 
            // DSPOutput5
            // 
            DSPOutput5.ClipColor = Color.Red;
            DSPOutput5.LedColor = Color.GreenYellow;
            DSPOutput5.Location = new Point(132, 50);
            DSPOutput5.Maximum = 80;
            DSPOutput5.Name = "DSPOutput5";
            DSPOutput5.Size = DSPInput1.Size;
            DSPOutput5.TabIndex = 338;
            DSPOutput5.Threshold = 60;
            DSPOutput5.ThresholdColor = Color.Yellow;
            DSPOutput5.Value = 0;
            // 
            // lblOutCh8
            // 
            lblOutCh8.BackColor = Color.Transparent;
            lblOutCh8.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblOutCh8.ForeColor = Color.Black;
            lblOutCh8.Location = new Point(204, 18);
            lblOutCh8.Name = "lblOutCh8";
            lblOutCh8.Size = new Size(16, 16);
            lblOutCh8.TabIndex = 339;
            lblOutCh8.Text = "8";
            // 
            // lblOutCh7
            // 
            lblOutCh7.BackColor = Color.Transparent;
            lblOutCh7.Font = lblOutCh8.Font;
            lblOutCh7.ForeColor = Color.Black;
            lblOutCh7.Location = new Point(180, 18);
            lblOutCh7.Name = "lblOutCh7";
            lblOutCh7.Size = new Size(16, 16);
            lblOutCh7.TabIndex = 340;
            lblOutCh7.Text = "7";
            // 
            // lblOutCh6
            // 
            lblOutCh6.BackColor = Color.Transparent;
            lblOutCh6.Font = lblOutCh8.Font;
            lblOutCh6.ForeColor = Color.Black;
            lblOutCh6.Location = new Point(156, 18);
            lblOutCh6.Name = "lblOutCh6";
            lblOutCh6.Size = new Size(16, 16);
            lblOutCh6.TabIndex = 341;
            lblOutCh6.Text = "6";
            // 
            // lblOutCh5
            // 
            lblOutCh5.BackColor = Color.Transparent;
            lblOutCh5.Font = lblOutCh8.Font;
            lblOutCh5.ForeColor = Color.Black;
            lblOutCh5.Location = new Point(132, 18);
            lblOutCh5.Name = "lblOutCh5";
            lblOutCh5.Size = new Size(16, 16);
            lblOutCh5.TabIndex = 342;
            lblOutCh5.Text = "5";
            // 
            // DSPOutput6
            // 
            DSPOutput6.ClipColor = Color.Red;
            DSPOutput6.LedColor = Color.GreenYellow;
            DSPOutput6.Location = new Point(156, 50);
            DSPOutput6.Maximum = 80;
            DSPOutput6.Name = "DSPOutput6";
            DSPOutput6.Size = DSPInput1.Size;
            DSPOutput6.TabIndex = 347;
            DSPOutput6.Threshold = 60;
            DSPOutput6.ThresholdColor = Color.Yellow;
            DSPOutput6.Value = 0;
            // 
            // DSPOutput7
            // 
            DSPOutput7.ClipColor = Color.Red;
            DSPOutput7.LedColor = Color.GreenYellow;
            DSPOutput7.Location = new Point(180, 50);
            DSPOutput7.Maximum = 80;
            DSPOutput7.Name = "DSPOutput7";
            DSPOutput7.Size = DSPInput1.Size;
            DSPOutput7.TabIndex = 348;
            DSPOutput7.Threshold = 60;
            DSPOutput7.ThresholdColor = Color.Yellow;
            DSPOutput7.Value = 0;
            // 
            // DSPOutput8
            // 
            DSPOutput8.ClipColor = Color.Red;
            DSPOutput8.LedColor = Color.GreenYellow;
            DSPOutput8.Location = new Point(204, 50);
            DSPOutput8.Maximum = 80;
            DSPOutput8.Name = "DSPOutput8";
            DSPOutput8.Size = DSPInput1.Size;
            DSPOutput8.TabIndex = 349;
            DSPOutput8.Threshold = 60;
            DSPOutput8.ThresholdColor = Color.Yellow;
            DSPOutput8.Value = 0;
            // 
            // ledClipIn3
            // 
            ledClipIn3.Active = 0;
            ledClipIn3.BackColor = Color.Transparent;
            ledClipIn3.ColorOff = Color.Lavender;
            ledClipIn3.ColorOn = Color.Red;
            ledClipIn3.ColorOn1 = Color.Red;
            ledClipIn3.Location = new Point(74, 34);
            ledClipIn3.Name = "ledClipIn3";
            ledClipIn3.selected = false;
            ledClipIn3.Size = new Size(10, 10);
            ledClipIn3.TabIndex = 360;
            // 
            // ledClipIn4
            // 
            ledClipIn4.Active = 0;
            ledClipIn4.BackColor = Color.Transparent;
            ledClipIn4.ColorOff = Color.Lavender;
            ledClipIn4.ColorOn = Color.Red;
            ledClipIn4.ColorOn1 = Color.Red;
            ledClipIn4.Location = new Point(98, 34);
            ledClipIn4.Name = "ledClipIn4";
            ledClipIn4.selected = false;
            ledClipIn4.Size = new Size(10, 10);
            ledClipIn4.TabIndex = 361;
            // 
            // lblInCh4
            // 
            lblInCh4.BackColor = Color.Transparent;
            lblInCh4.Font = lblOutCh4.Font;
            lblInCh4.ForeColor = Color.Black;
            lblInCh4.Location = new Point(98, 18);
            lblInCh4.Name = "lblInCh4";
            lblInCh4.Size = new Size(16, 16);
            lblInCh4.TabIndex = 362;
            lblInCh4.Text = "4";
            // 
            // lblInCh3
            // 
            lblInCh3.BackColor = Color.Transparent;
            lblInCh3.Font = lblOutCh4.Font;
            lblInCh3.ForeColor = Color.Black;
            lblInCh3.Location = new Point(74, 18);
            lblInCh3.Name = "lblInCh3";
            lblInCh3.Size = new Size(16, 16);
            lblInCh3.TabIndex = 363;
            lblInCh3.Text = "3";
            // 
            // DSPInput3
            // 
            DSPInput3.ClipColor = Color.Red;
            DSPInput3.LedColor = Color.GreenYellow;
            DSPInput3.Location = new Point(74, 50);
            DSPInput3.Maximum = 80;
            DSPInput3.Name = "DSPInput3";
            DSPInput3.Size = new Size(12, 168);
            DSPInput3.TabIndex = 368;
            DSPInput3.Threshold = 60;
            DSPInput3.ThresholdColor = Color.Yellow;
            DSPInput3.Value = 0;
            // 
            // DSPInput4
            // 
            DSPInput4.ClipColor = Color.Red;
            DSPInput4.LedColor = Color.GreenYellow;
            DSPInput4.Location = new Point(98, 50);
            DSPInput4.Maximum = 80;
            DSPInput4.Name = "DSPInput4";
            DSPInput4.Size = DSPInput3.Size;
            DSPInput4.TabIndex = 369;
            DSPInput4.Threshold = 60;
            DSPInput4.ThresholdColor = Color.Yellow;
            DSPInput4.Value = 0;
            // 
            // ledClipIn5
            // 
            ledClipIn5.Active = 0;
            ledClipIn5.BackColor = Color.Transparent;
            ledClipIn5.ColorOff = Color.Lavender;
            ledClipIn5.ColorOn = Color.Red;
            ledClipIn5.ColorOn1 = Color.Red;
            ledClipIn5.Location = new Point(122, 34);
            ledClipIn5.Name = "ledClipIn5";
            ledClipIn5.selected = false;
            ledClipIn5.Size = new Size(10, 10);
            ledClipIn5.TabIndex = 374;
            // 
            // ledClipIn6
            // 
            ledClipIn6.Active = 0;
            ledClipIn6.BackColor = Color.Transparent;
            ledClipIn6.ColorOff = Color.Lavender;
            ledClipIn6.ColorOn = Color.Red;
            ledClipIn6.ColorOn1 = Color.Red;
            ledClipIn6.Location = new Point(146, 34);
            ledClipIn6.Name = "ledClipIn6";
            ledClipIn6.selected = false;
            ledClipIn6.Size = new Size(10, 10);
            ledClipIn6.TabIndex = 375;
            // 
            // lblInCh6
            // 
            lblInCh6.BackColor = Color.Transparent;
            lblInCh6.Font = lblOutCh4.Font;
            lblInCh6.ForeColor = Color.Black;
            lblInCh6.Location = new Point(146, 18);
            lblInCh6.Name = "lblInCh6";
            lblInCh6.Size = new Size(16, 16);
            lblInCh6.TabIndex = 376;
            lblInCh6.Text = "6";
            // 
            // lblInCh5
            // 
            lblInCh5.BackColor = Color.Transparent;
            lblInCh5.Font = lblOutCh4.Font;
            lblInCh5.ForeColor = Color.Black;
            lblInCh5.Location = new Point(122, 18);
            lblInCh5.Name = "lblInCh5";
            lblInCh5.Size = new Size(16, 16);
            lblInCh5.TabIndex = 377;
            lblInCh5.Text = "5";
            // 
            // DSPInput5
            // 
            DSPInput5.ClipColor = Color.Red;
            DSPInput5.LedColor = Color.GreenYellow;
            DSPInput5.Location = new Point(122, 50);
            DSPInput5.Maximum = 80;
            DSPInput5.Name = "DSPInput5";
            DSPInput5.Size = new Size(12, 168);
            DSPInput5.TabIndex = 382;
            DSPInput5.Threshold = 60;
            DSPInput5.ThresholdColor = Color.Yellow;
            DSPInput5.Value = 0;
            // 
            // DSPInput6
            // 
            DSPInput6.ClipColor = Color.Red;
            DSPInput6.LedColor = Color.GreenYellow;
            DSPInput6.Location = new Point(146, 50);
            DSPInput6.Maximum = 80;
            DSPInput6.Name = "DSPInput6";
            DSPInput6.Size = DSPInput5.Size;
            DSPInput6.TabIndex = 383;
            DSPInput6.Threshold = 60;
            DSPInput6.ThresholdColor = Color.Yellow;
            DSPInput6.Value = 0;
            // 
            // ledClipIn7
            // 
            ledClipIn7.Active = 0;
            ledClipIn7.BackColor = Color.Transparent;
            ledClipIn7.ColorOff = Color.Lavender;
            ledClipIn7.ColorOn = Color.Red;
            ledClipIn7.ColorOn1 = Color.Red;
            ledClipIn7.Location = new Point(170, 34);
            ledClipIn7.Name = "ledClipIn7";
            ledClipIn7.selected = false;
            ledClipIn7.Size = new Size(10, 10);
            ledClipIn7.TabIndex = 388;
            // 
            // ledClipIn8
            // 
            ledClipIn8.Active = 0;
            ledClipIn8.BackColor = Color.Transparent;
            ledClipIn8.ColorOff = Color.Lavender;
            ledClipIn8.ColorOn = Color.Red;
            ledClipIn8.ColorOn1 = Color.Red;
            ledClipIn8.Location = new Point(194, 34);
            ledClipIn8.Name = "ledClipIn8";
            ledClipIn8.selected = false;
            ledClipIn8.Size = new Size(10, 10);
            ledClipIn8.TabIndex = 389;
            // 
            // lblInCh8
            // 
            lblInCh8.BackColor = Color.Transparent;
            lblInCh8.Font = lblOutCh4.Font;
            lblInCh8.ForeColor = Color.Black;
            lblInCh8.Location = new Point(194, 18);
            lblInCh8.Name = "lblInCh8";
            lblInCh8.Size = new Size(16, 16);
            lblInCh8.TabIndex = 390;
            lblInCh8.Text = "8";
            // 
            // lblInCh7
            // 
            lblInCh7.BackColor = Color.Transparent;
            lblInCh7.Font = lblOutCh4.Font;
            lblInCh7.ForeColor = Color.Black;
            lblInCh7.Location = new Point(170, 18);
            lblInCh7.Name = "lblInCh7";
            lblInCh7.Size = new Size(16, 16);
            lblInCh7.TabIndex = 391;
            lblInCh7.Text = "7";
            // 
            // DSPInput7
            // 
            DSPInput7.ClipColor = Color.Red;
            DSPInput7.LedColor = Color.GreenYellow;
            DSPInput7.Location = new Point(170, 50);
            DSPInput7.Maximum = 80;
            DSPInput7.Name = "DSPInput7";
            DSPInput7.Size = new Size(12, 168);
            DSPInput7.TabIndex = 396;
            DSPInput7.Threshold = 60;
            DSPInput7.ThresholdColor = Color.Yellow;
            DSPInput7.Value = 0;
            // 
            // DSPInput8
            // 
            DSPInput8.ClipColor = Color.Red;
            DSPInput8.LedColor = Color.GreenYellow;
            DSPInput8.Location = new Point(194, 50);
            DSPInput8.Maximum = 80;
            DSPInput8.Name = "DSPInput8";
            DSPInput8.Size = DSPInput7.Size;
            DSPInput8.TabIndex = 397;
            DSPInput8.Threshold = 60;
            DSPInput8.ThresholdColor = Color.Yellow;
            DSPInput8.Value = 0;
            // 
            // ledClipIn15
            // 
            ledClipIn15.Active = 0;
            ledClipIn15.BackColor = Color.Transparent;
            ledClipIn15.ColorOff = Color.Lavender;
            ledClipIn15.ColorOn = Color.Red;
            ledClipIn15.ColorOn1 = Color.Red;
            ledClipIn15.Location = new Point(362, 34);
            ledClipIn15.Name = "ledClipIn15";
            ledClipIn15.selected = false;
            ledClipIn15.Size = new Size(10, 10);
            ledClipIn15.TabIndex = 410;
            // 
            // ledClipIn16
            // 
            ledClipIn16.Active = 0;
            ledClipIn16.BackColor = Color.Transparent;
            ledClipIn16.ColorOff = Color.Lavender;
            ledClipIn16.ColorOn = Color.Red;
            ledClipIn16.ColorOn1 = Color.Red;
            ledClipIn16.Location = new Point(386, 34);
            ledClipIn16.Name = "ledClipIn16";
            ledClipIn16.selected = false;
            ledClipIn16.Size = new Size(10, 10);
            ledClipIn16.TabIndex = 411;
            // 
            // DSPInput15
            // 
            DSPInput15.ClipColor = Color.Red;
            DSPInput15.LedColor = Color.GreenYellow;
            DSPInput15.Location = new Point(362, 50);
            DSPInput15.Maximum = 80;
            DSPInput15.Name = "DSPInput15";
            DSPInput15.Size = new Size(12, 168);
            DSPInput15.TabIndex = 412;
            DSPInput15.Threshold = 60;
            DSPInput15.ThresholdColor = Color.Yellow;
            DSPInput15.Value = 0;
            // 
            // DSPInput16
            // 
            DSPInput16.ClipColor = Color.Red;
            DSPInput16.LedColor = Color.GreenYellow;
            DSPInput16.Location = new Point(386, 50);
            DSPInput16.Maximum = 80;
            DSPInput16.Name = "DSPInput16";
            DSPInput16.Size = DSPInput15.Size;
            DSPInput16.TabIndex = 413;
            DSPInput16.Threshold = 60;
            DSPInput16.ThresholdColor = Color.Yellow;
            DSPInput16.Value = 0;
            // 
            // ledClipIn13
            // 
            ledClipIn13.Active = 0;
            ledClipIn13.BackColor = Color.Transparent;
            ledClipIn13.ColorOff = Color.Lavender;
            ledClipIn13.ColorOn = Color.Red;
            ledClipIn13.ColorOn1 = Color.Red;
            ledClipIn13.Location = new Point(314, 34);
            ledClipIn13.Name = "ledClipIn13";
            ledClipIn13.selected = false;
            ledClipIn13.Size = new Size(10, 10);
            ledClipIn13.TabIndex = 406;
            // 
            // ledClipIn14
            // 
            ledClipIn14.Active = 0;
            ledClipIn14.BackColor = Color.Transparent;
            ledClipIn14.ColorOff = Color.Lavender;
            ledClipIn14.ColorOn = Color.Red;
            ledClipIn14.ColorOn1 = Color.Red;
            ledClipIn14.Location = new Point(338, 34);
            ledClipIn14.Name = "ledClipIn14";
            ledClipIn14.selected = false;
            ledClipIn14.Size = new Size(10, 10);
            ledClipIn14.TabIndex = 407;
            // 
            // DSPInput13
            // 
            DSPInput13.ClipColor = Color.Red;
            DSPInput13.LedColor = Color.GreenYellow;
            DSPInput13.Location = new Point(314, 50);
            DSPInput13.Maximum = 80;
            DSPInput13.Name = "DSPInput13";
            DSPInput13.Size = new Size(12, 168);
            DSPInput13.TabIndex = 408;
            DSPInput13.Threshold = 60;
            DSPInput13.ThresholdColor = Color.Yellow;
            DSPInput13.Value = 0;
            // 
            // DSPInput14
            // 
            DSPInput14.ClipColor = Color.Red;
            DSPInput14.LedColor = Color.GreenYellow;
            DSPInput14.Location = new Point(338, 50);
            DSPInput14.Maximum = 80;
            DSPInput14.Name = "DSPInput14";
            DSPInput14.Size = DSPInput13.Size;
            DSPInput14.TabIndex = 409;
            DSPInput14.Threshold = 60;
            DSPInput14.ThresholdColor = Color.Yellow;
            DSPInput14.Value = 0;
            // 
            // ledClipIn11
            // 
            ledClipIn11.Active = 0;
            ledClipIn11.BackColor = Color.Transparent;
            ledClipIn11.ColorOff = Color.Lavender;
            ledClipIn11.ColorOn = Color.Red;
            ledClipIn11.ColorOn1 = Color.Red;
            ledClipIn11.Location = new Point(266, 34);
            ledClipIn11.Name = "ledClipIn11";
            ledClipIn11.selected = false;
            ledClipIn11.Size = new Size(10, 10);
            ledClipIn11.TabIndex = 402;
            // 
            // ledClipIn12
            // 
            ledClipIn12.Active = 0;
            ledClipIn12.BackColor = Color.Transparent;
            ledClipIn12.ColorOff = Color.Lavender;
            ledClipIn12.ColorOn = Color.Red;
            ledClipIn12.ColorOn1 = Color.Red;
            ledClipIn12.Location = new Point(290, 34);
            ledClipIn12.Name = "ledClipIn12";
            ledClipIn12.selected = false;
            ledClipIn12.Size = new Size(10, 10);
            ledClipIn12.TabIndex = 403;
            // 
            // DSPInput11
            // 
            DSPInput11.ClipColor = Color.Red;
            DSPInput11.LedColor = Color.GreenYellow;
            DSPInput11.Location = new Point(266, 50);
            DSPInput11.Maximum = 80;
            DSPInput11.Name = "DSPInput11";
            DSPInput11.Size = new Size(12, 168);
            DSPInput11.TabIndex = 404;
            DSPInput11.Threshold = 60;
            DSPInput11.ThresholdColor = Color.Yellow;
            DSPInput11.Value = 0;
            // 
            // DSPInput12
            // 
            DSPInput12.ClipColor = Color.Red;
            DSPInput12.LedColor = Color.GreenYellow;
            DSPInput12.Location = new Point(290, 50);
            DSPInput12.Maximum = 80;
            DSPInput12.Name = "DSPInput12";
            DSPInput12.Size = DSPInput11.Size;
            DSPInput12.TabIndex = 405;
            DSPInput12.Threshold = 60;
            DSPInput12.ThresholdColor = Color.Yellow;
            DSPInput12.Value = 0;
            // 
            // ledClipIn9
            // 
            ledClipIn9.Active = 0;
            ledClipIn9.BackColor = Color.Transparent;
            ledClipIn9.ColorOff = Color.Lavender;
            ledClipIn9.ColorOn = Color.Red;
            ledClipIn9.ColorOn1 = Color.Red;
            ledClipIn9.Location = new Point(218, 34);
            ledClipIn9.Name = "ledClipIn9";
            ledClipIn9.selected = false;
            ledClipIn9.Size = new Size(10, 10);
            ledClipIn9.TabIndex = 398;
            // 
            // ledClipIn10
            // 
            ledClipIn10.Active = 0;
            ledClipIn10.BackColor = Color.Transparent;
            ledClipIn10.ColorOff = Color.Lavender;
            ledClipIn10.ColorOn = Color.Red;
            ledClipIn10.ColorOn1 = Color.Red;
            ledClipIn10.Location = new Point(242, 34);
            ledClipIn10.Name = "ledClipIn10";
            ledClipIn10.selected = false;
            ledClipIn10.Size = new Size(10, 10);
            ledClipIn10.TabIndex = 399;
            // 
            // DSPInput9
            // 
            DSPInput9.ClipColor = Color.Red;
            DSPInput9.LedColor = Color.GreenYellow;
            DSPInput9.Location = new Point(218, 50);
            DSPInput9.Maximum = 80;
            DSPInput9.Name = "DSPInput9";
            DSPInput9.Size = new Size(12, 168);
            DSPInput9.TabIndex = 400;
            DSPInput9.Threshold = 60;
            DSPInput9.ThresholdColor = Color.Yellow;
            DSPInput9.Value = 0;
            // 
            // DSPInput10
            // 
            DSPInput10.ClipColor = Color.Red;
            DSPInput10.LedColor = Color.GreenYellow;
            DSPInput10.Location = new Point(242, 50);
            DSPInput10.Maximum = 80;
            DSPInput10.Name = "DSPInput10";
            DSPInput10.Size = DSPInput9.Size;
            DSPInput10.TabIndex = 401;
            DSPInput10.Threshold = 60;
            DSPInput10.ThresholdColor = Color.Yellow;
            DSPInput10.Value = 0;
            // 
            // ledClipIn19
            // 
            ledClipIn19.Active = 0;
            ledClipIn19.BackColor = Color.Transparent;
            ledClipIn19.ColorOff = Color.Lavender;
            ledClipIn19.ColorOn = Color.Red;
            ledClipIn19.ColorOn1 = Color.Red;
            ledClipIn19.Location = new Point(458, 34);
            ledClipIn19.Name = "ledClipIn19";
            ledClipIn19.selected = false;
            ledClipIn19.Size = new Size(10, 10);
            ledClipIn19.TabIndex = 418;
            // 
            // ledClipIn20
            // 
            ledClipIn20.Active = 0;
            ledClipIn20.BackColor = Color.Transparent;
            ledClipIn20.ColorOff = Color.Lavender;
            ledClipIn20.ColorOn = Color.Red;
            ledClipIn20.ColorOn1 = Color.Red;
            ledClipIn20.Location = new Point(482, 34);
            ledClipIn20.Name = "ledClipIn20";
            ledClipIn20.selected = false;
            ledClipIn20.Size = new Size(10, 10);
            ledClipIn20.TabIndex = 419;
            // 
            // DSPInput19
            // 
            DSPInput19.ClipColor = Color.Red;
            DSPInput19.LedColor = Color.GreenYellow;
            DSPInput19.Location = new Point(458, 50);
            DSPInput19.Maximum = 80;
            DSPInput19.Name = "DSPInput19";
            DSPInput19.Size = new Size(12, 168);
            DSPInput19.TabIndex = 420;
            DSPInput19.Threshold = 60;
            DSPInput19.ThresholdColor = Color.Yellow;
            DSPInput19.Value = 0;
            // 
            // DSPInput20
            // 
            DSPInput20.ClipColor = Color.Red;
            DSPInput20.LedColor = Color.GreenYellow;
            DSPInput20.Location = new Point(482, 50);
            DSPInput20.Maximum = 80;
            DSPInput20.Name = "DSPInput20";
            DSPInput20.Size = DSPInput19.Size;
            DSPInput20.TabIndex = 421;
            DSPInput20.Threshold = 60;
            DSPInput20.ThresholdColor = Color.Yellow;
            DSPInput20.Value = 0;
            // 
            // ledClipIn17
            // 
            ledClipIn17.Active = 0;
            ledClipIn17.BackColor = Color.Transparent;
            ledClipIn17.ColorOff = Color.Lavender;
            ledClipIn17.ColorOn = Color.Red;
            ledClipIn17.ColorOn1 = Color.Red;
            ledClipIn17.Location = new Point(410, 34);
            ledClipIn17.Name = "ledClipIn17";
            ledClipIn17.selected = false;
            ledClipIn17.Size = new Size(10, 10);
            ledClipIn17.TabIndex = 414;
            // 
            // ledClipIn18
            // 
            ledClipIn18.Active = 0;
            ledClipIn18.BackColor = Color.Transparent;
            ledClipIn18.ColorOff = Color.Lavender;
            ledClipIn18.ColorOn = Color.Red;
            ledClipIn18.ColorOn1 = Color.Red;
            ledClipIn18.Location = new Point(434, 34);
            ledClipIn18.Name = "ledClipIn18";
            ledClipIn18.selected = false;
            ledClipIn18.Size = new Size(10, 10);
            ledClipIn18.TabIndex = 415;
            // 
            // DSPInput17
            // 
            DSPInput17.ClipColor = Color.Red;
            DSPInput17.LedColor = Color.GreenYellow;
            DSPInput17.Location = new Point(410, 50);
            DSPInput17.Maximum = 80;
            DSPInput17.Name = "DSPInput17";
            DSPInput17.Size = new Size(12, 168);
            DSPInput17.TabIndex = 416;
            DSPInput17.Threshold = 60;
            DSPInput17.ThresholdColor = Color.Yellow;
            DSPInput17.Value = 0;
            // 
            // DSPInput18
            // 
            DSPInput18.ClipColor = Color.Red;
            DSPInput18.LedColor = Color.GreenYellow;
            DSPInput18.Location = new Point(434, 50);
            DSPInput18.Maximum = 80;
            DSPInput18.Name = "DSPInput18";
            DSPInput18.Size = DSPInput17.Size;
            DSPInput18.TabIndex = 417;
            DSPInput18.Threshold = 60;
            DSPInput18.ThresholdColor = Color.Yellow;
            DSPInput18.Value = 0;
            // 
            // lblInCh16
            // 
            lblInCh16.BackColor = Color.Transparent;
            lblInCh16.Font = lblOutCh4.Font;
            lblInCh16.ForeColor = Color.Black;
            lblInCh16.Location = new Point(379, 18);
            lblInCh16.Name = "lblInCh16";
            lblInCh16.Size = new Size(16, 16);
            lblInCh16.TabIndex = 428;
            lblInCh16.Text = "16";
            // 
            // lblInCh15
            // 
            lblInCh15.BackColor = Color.Transparent;
            lblInCh15.Font = lblOutCh4.Font;
            lblInCh15.ForeColor = Color.Black;
            lblInCh15.Location = new Point(355, 18);
            lblInCh15.Name = "lblInCh15";
            lblInCh15.Size = new Size(22, 16);
            lblInCh15.TabIndex = 429;
            lblInCh15.Text = "15";
            // 
            // lblInCh14
            // 
            lblInCh14.BackColor = Color.Transparent;
            lblInCh14.Font = lblOutCh4.Font;
            lblInCh14.ForeColor = Color.Black;
            lblInCh14.Location = new Point(331, 18);
            lblInCh14.Name = "lblInCh14";
            lblInCh14.Size = new Size(16, 16);
            lblInCh14.TabIndex = 426;
            lblInCh14.Text = "14";
            // 
            // lblInCh13
            // 
            lblInCh13.BackColor = Color.Transparent;
            lblInCh13.Font = lblOutCh4.Font;
            lblInCh13.ForeColor = Color.Black;
            lblInCh13.Location = new Point(307, 18);
            lblInCh13.Name = "lblInCh13";
            lblInCh13.Size = new Size(22, 16);
            lblInCh13.TabIndex = 427;
            lblInCh13.Text = "13";
            // 
            // lblInCh12
            // 
            lblInCh12.BackColor = Color.Transparent;
            lblInCh12.Font = lblOutCh4.Font;
            lblInCh12.ForeColor = Color.Black;
            lblInCh12.Location = new Point(285, 18);
            lblInCh12.Name = "lblInCh12";
            lblInCh12.Size = new Size(16, 16);
            lblInCh12.TabIndex = 424;
            lblInCh12.Text = "12";
            // 
            // lblInCh11
            // 
            lblInCh11.BackColor = Color.Transparent;
            lblInCh11.Font = lblOutCh4.Font;
            lblInCh11.ForeColor = Color.Black;
            lblInCh11.Location = new Point(261, 18);
            lblInCh11.Name = "lblInCh11";
            lblInCh11.Size = new Size(22, 16);
            lblInCh11.TabIndex = 425;
            lblInCh11.Text = "11";
            // 
            // lblInCh10
            // 
            lblInCh10.BackColor = Color.Transparent;
            lblInCh10.Font = lblOutCh4.Font;
            lblInCh10.ForeColor = Color.Black;
            lblInCh10.Location = new Point(237, 18);
            lblInCh10.Name = "lblInCh10";
            lblInCh10.Size = new Size(16, 16);
            lblInCh10.TabIndex = 422;
            lblInCh10.Text = "10";
            // 
            // lblInCh9
            // 
            lblInCh9.BackColor = Color.Transparent;
            lblInCh9.Font = lblOutCh4.Font;
            lblInCh9.ForeColor = Color.Black;
            lblInCh9.Location = new Point(218, 18);
            lblInCh9.Name = "lblInCh9";
            lblInCh9.Size = new Size(16, 16);
            lblInCh9.TabIndex = 423;
            lblInCh9.Text = "9";
            // 
            // lblInCh20
            // 
            lblInCh20.BackColor = Color.Transparent;
            lblInCh20.Font = lblOutCh4.Font;
            lblInCh20.ForeColor = Color.Black;
            lblInCh20.Location = new Point(475, 18);
            lblInCh20.Name = "lblInCh20";
            lblInCh20.Size = new Size(16, 16);
            lblInCh20.TabIndex = 432;
            lblInCh20.Text = "20";
            // 
            // lblInCh19
            // 
            lblInCh19.BackColor = Color.Transparent;
            lblInCh19.Font = lblOutCh4.Font;
            lblInCh19.ForeColor = Color.Black;
            lblInCh19.Location = new Point(451, 18);
            lblInCh19.Name = "lblInCh19";
            lblInCh19.Size = new Size(22, 16);
            lblInCh19.TabIndex = 433;
            lblInCh19.Text = "19";
            // 
            // lblInCh18
            // 
            lblInCh18.BackColor = Color.Transparent;
            lblInCh18.Font = lblOutCh4.Font;
            lblInCh18.ForeColor = Color.Black;
            lblInCh18.Location = new Point(427, 18);
            lblInCh18.Name = "lblInCh18";
            lblInCh18.Size = new Size(16, 16);
            lblInCh18.TabIndex = 430;
            lblInCh18.Text = "18";
            // 
            // lblInCh17
            // 
            lblInCh17.BackColor = Color.Transparent;
            lblInCh17.Font = lblOutCh4.Font;
            lblInCh17.ForeColor = Color.Black;
            lblInCh17.Location = new Point(403, 18);
            lblInCh17.Name = "lblInCh17";
            lblInCh17.Size = new Size(22, 16);
            lblInCh17.TabIndex = 431;
            lblInCh17.Text = "17";
            // 
            // pnlInputs
            // 
            pnlInputs.BackColor = Color.Transparent;
            pnlInputs.Controls.Add(this.lblInCh20);
            pnlInputs.Controls.Add(this.lblInCh19);
            pnlInputs.Controls.Add(this.lblInCh18);
            pnlInputs.Controls.Add(this.lblInCh17);
            pnlInputs.Controls.Add(this.lblDspIn);
            pnlInputs.Controls.Add(this.lblInCh16);
            pnlInputs.Controls.Add(this.lblInCh15);
            pnlInputs.Controls.Add(this.lblInCh14);
            pnlInputs.Controls.Add(this.lblInCh13);
            pnlInputs.Controls.Add(this.lblInCh12);
            pnlInputs.Controls.Add(this.lblInCh11);
            pnlInputs.Controls.Add(this.lblInCh10);
            pnlInputs.Controls.Add(this.lblInCh9);
            pnlInputs.Controls.Add(this.ledClipIn19);
            pnlInputs.Controls.Add(this.ledClipIn20);
            pnlInputs.Controls.Add(this.DSPInput19);
            pnlInputs.Controls.Add(this.DSPInput20);
            pnlInputs.Controls.Add(this.ledClipIn17);
            pnlInputs.Controls.Add(this.ledClipIn18);
            pnlInputs.Controls.Add(this.DSPInput17);
            pnlInputs.Controls.Add(this.DSPInput18);
            pnlInputs.Controls.Add(this.ledClipIn15);
            pnlInputs.Controls.Add(this.ledClipIn16);
            pnlInputs.Controls.Add(this.DSPInput15);
            pnlInputs.Controls.Add(this.DSPInput16);
            pnlInputs.Controls.Add(this.ledClipIn13);
            pnlInputs.Controls.Add(this.ledClipIn14);
            pnlInputs.Controls.Add(this.DSPInput13);
            pnlInputs.Controls.Add(this.DSPInput14);
            pnlInputs.Controls.Add(this.ledClipIn11);
            pnlInputs.Controls.Add(this.ledClipIn12);
            pnlInputs.Controls.Add(this.DSPInput11);
            pnlInputs.Controls.Add(this.DSPInput12);
            pnlInputs.Controls.Add(this.ledClipIn9);
            pnlInputs.Controls.Add(this.ledClipIn10);
            pnlInputs.Controls.Add(this.DSPInput9);
            pnlInputs.Controls.Add(this.DSPInput10);
            pnlInputs.Controls.Add(this.ledClipIn7);
            pnlInputs.Controls.Add(this.ledClipIn8);
            pnlInputs.Controls.Add(this.lblInCh8);
            pnlInputs.Controls.Add(this.lblInCh7);
            pnlInputs.Controls.Add(this.DSPInput7);
            pnlInputs.Controls.Add(this.DSPInput8);
            pnlInputs.Controls.Add(this.ledClipIn5);
            pnlInputs.Controls.Add(this.ledClipIn6);
            pnlInputs.Controls.Add(this.lblInCh6);
            pnlInputs.Controls.Add(this.lblInCh5);
            pnlInputs.Controls.Add(this.DSPInput5);
            pnlInputs.Controls.Add(this.DSPInput6);
            pnlInputs.Controls.Add(this.ledClipIn3);
            pnlInputs.Controls.Add(this.ledClipIn4);
            pnlInputs.Controls.Add(this.lblInCh4);
            pnlInputs.Controls.Add(this.lblInCh3);
            pnlInputs.Controls.Add(this.DSPInput3);
            pnlInputs.Controls.Add(this.DSPInput4);
            pnlInputs.Controls.Add(this.label31);
            pnlInputs.Controls.Add(this.label30);
            pnlInputs.Controls.Add(this.lblin20);
            pnlInputs.Controls.Add(this.label27);
            pnlInputs.Controls.Add(this.label26);
            pnlInputs.Controls.Add(this.label25);
            pnlInputs.Controls.Add(this.label28);
            pnlInputs.Controls.Add(this.ledClipIn1);
            pnlInputs.Controls.Add(this.ledClipIn2);
            pnlInputs.Controls.Add(this.lblInCh2);
            pnlInputs.Controls.Add(this.lblInCh1);
            pnlInputs.Controls.Add(this.DSPInput1);
            pnlInputs.Controls.Add(this.DSPInput2);
            pnlInputs.Location = new Point(43, 3);
            pnlInputs.Name = "pnlInputs";
            pnlInputs.Size = new Size(521, 225);
            pnlInputs.TabIndex = 434;
            // 
            // pnlOutputs
            // 
            pnlOutputs.BackColor = Color.Transparent;
            pnlOutputs.Controls.Add(this.ledClipOut20);
            pnlOutputs.Controls.Add(this.ledClipOut19);
            pnlOutputs.Controls.Add(this.ledClipOut18);
            pnlOutputs.Controls.Add(this.ledClipOut17);
            pnlOutputs.Controls.Add(this.DSPOutput17);
            pnlOutputs.Controls.Add(this.lblOutCh20);
            pnlOutputs.Controls.Add(this.lblOutCh19);
            pnlOutputs.Controls.Add(this.lblOutCh18);
            pnlOutputs.Controls.Add(this.lblOutCh17);
            pnlOutputs.Controls.Add(this.DSPOutput18);
            pnlOutputs.Controls.Add(this.DSPOutput19);
            pnlOutputs.Controls.Add(this.DSPOutput20);
            pnlOutputs.Controls.Add(this.ledClipOut16);
            pnlOutputs.Controls.Add(this.ledClipOut15);
            pnlOutputs.Controls.Add(this.ledClipOut14);
            pnlOutputs.Controls.Add(this.ledClipOut13);
            pnlOutputs.Controls.Add(this.DSPOutput13);
            pnlOutputs.Controls.Add(this.lblOutCh16);
            pnlOutputs.Controls.Add(this.lblOutCh15);
            pnlOutputs.Controls.Add(this.lblOutCh14);
            pnlOutputs.Controls.Add(this.lblOutCh13);
            pnlOutputs.Controls.Add(this.DSPOutput14);
            pnlOutputs.Controls.Add(this.DSPOutput15);
            pnlOutputs.Controls.Add(this.DSPOutput16);
            pnlOutputs.Controls.Add(this.ledClipOut12);
            pnlOutputs.Controls.Add(this.ledClipOut11);
            pnlOutputs.Controls.Add(this.ledClipOut10);
            pnlOutputs.Controls.Add(this.ledClipOut9);
            pnlOutputs.Controls.Add(this.DSPOutput9);
            pnlOutputs.Controls.Add(this.lblOutCh12);
            pnlOutputs.Controls.Add(this.lblOutCh11);
            pnlOutputs.Controls.Add(this.lblOutCh10);
            pnlOutputs.Controls.Add(this.lblOutCh9);
            pnlOutputs.Controls.Add(this.DSPOutput10);
            pnlOutputs.Controls.Add(this.DSPOutput11);
            pnlOutputs.Controls.Add(this.DSPOutput12);
            pnlOutputs.Controls.Add(this.ledClipOut8);
            pnlOutputs.Controls.Add(this.ledClipOut7);
            pnlOutputs.Controls.Add(this.ledClipOut6);
            pnlOutputs.Controls.Add(this.ledClipOut5);
            pnlOutputs.Controls.Add(this.DSPOutput5);
            pnlOutputs.Controls.Add(this.lblOutCh8);
            pnlOutputs.Controls.Add(this.lblOutCh7);
            pnlOutputs.Controls.Add(this.lblOutCh6);
            pnlOutputs.Controls.Add(this.lblOutCh5);
            pnlOutputs.Controls.Add(this.DSPOutput6);
            pnlOutputs.Controls.Add(this.DSPOutput7);
            pnlOutputs.Controls.Add(this.DSPOutput8);
            pnlOutputs.Controls.Add(this.label40);
            pnlOutputs.Controls.Add(this.label41);
            pnlOutputs.Controls.Add(this.lblOut20);
            pnlOutputs.Controls.Add(this.label43);
            pnlOutputs.Controls.Add(this.label44);
            pnlOutputs.Controls.Add(this.label45);
            pnlOutputs.Controls.Add(this.label46);
            pnlOutputs.Controls.Add(this.ledClipOut4);
            pnlOutputs.Controls.Add(this.ledClipOut3);
            pnlOutputs.Controls.Add(this.ledClipOut2);
            pnlOutputs.Controls.Add(this.ledClipOut1);
            pnlOutputs.Controls.Add(this.DSPOutput1);
            pnlOutputs.Controls.Add(this.lblOutCh4);
            pnlOutputs.Controls.Add(this.lblOutCh3);
            pnlOutputs.Controls.Add(this.lblOutCh2);
            pnlOutputs.Controls.Add(this.lblOutCh1);
            pnlOutputs.Controls.Add(this.lblDspOut);
            pnlOutputs.Controls.Add(this.DSPOutput2);
            pnlOutputs.Controls.Add(this.DSPOutput3);
            pnlOutputs.Controls.Add(this.DSPOutput4);
            pnlOutputs.Location = new Point(588, 3);
            pnlOutputs.Name = "pnlOutputs";
            pnlOutputs.Size = new Size(128, 225);
            pnlOutputs.TabIndex = 435;
            // 
            // ledClipOut20
            // 
            ledClipOut20.Active = 0;
            ledClipOut20.BackColor = Color.Transparent;
            ledClipOut20.ColorOff = Color.Lavender;
            ledClipOut20.ColorOn = Color.Red;
            ledClipOut20.ColorOn1 = Color.Red;
            ledClipOut20.Location = new Point(491, 34);
            ledClipOut20.Name = "ledClipOut20";
            ledClipOut20.selected = false;
            ledClipOut20.Size = new Size(10, 10);
            ledClipOut20.TabIndex = 374;
            // 
            // ledClipOut19
            // 
            ledClipOut19.Active = 0;
            ledClipOut19.BackColor = Color.Transparent;
            ledClipOut19.ColorOff = Color.Lavender;
            ledClipOut19.ColorOn = Color.Red;
            ledClipOut19.ColorOn1 = Color.Red;
            ledClipOut19.Location = new Point(467, 34);
            ledClipOut19.Name = "ledClipOut19";
            ledClipOut19.selected = false;
            ledClipOut19.Size = new Size(10, 10);
            ledClipOut19.TabIndex = 375;
            // 
            // ledClipOut18
            // 
            ledClipOut18.Active = 0;
            ledClipOut18.BackColor = Color.Transparent;
            ledClipOut18.ColorOff = Color.Lavender;
            ledClipOut18.ColorOn = Color.Red;
            ledClipOut18.ColorOn1 = Color.Red;
            ledClipOut18.Location = new Point(443, 34);
            ledClipOut18.Name = "ledClipOut18";
            ledClipOut18.selected = false;
            ledClipOut18.Size = new Size(10, 10);
            ledClipOut18.TabIndex = 376;
            // 
            // ledClipOut17
            // 
            ledClipOut17.Active = 0;
            ledClipOut17.BackColor = Color.Transparent;
            ledClipOut17.ColorOff = Color.Lavender;
            ledClipOut17.ColorOn = Color.Red;
            ledClipOut17.ColorOn1 = Color.Red;
            ledClipOut17.Location = new Point(419, 34);
            ledClipOut17.Name = "ledClipOut17";
            ledClipOut17.selected = false;
            ledClipOut17.Size = new Size(10, 10);
            ledClipOut17.TabIndex = 377;
            // 
            // DSPOutput17
            // 
            DSPOutput17.ClipColor = Color.Red;
            DSPOutput17.LedColor = Color.GreenYellow;
            DSPOutput17.Location = new Point(419, 50);
            DSPOutput17.Maximum = 80;
            DSPOutput17.Name = "DSPOutput17";
            DSPOutput17.Size = DSPInput1.Size;
            DSPOutput17.TabIndex = 378;
            DSPOutput17.Threshold = 60;
            DSPOutput17.ThresholdColor = Color.Yellow;
            DSPOutput17.Value = 0;
            // 
            // lblOutCh20
            // 
            lblOutCh20.BackColor = Color.Transparent;
            lblOutCh20.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblOutCh20.ForeColor = Color.Black;
            lblOutCh20.Location = new Point(487, 18);
            lblOutCh20.Name = "lblOutCh20";
            lblOutCh20.Size = new Size(22, 16);
            lblOutCh20.TabIndex = 379;
            lblOutCh20.Text = "20";
            // 
            // lblOutCh19
            // 
            lblOutCh19.BackColor = Color.Transparent;
            lblOutCh19.Font = lblOutCh20.Font;
            lblOutCh19.ForeColor = Color.Black;
            lblOutCh19.Location = new Point(463, 18);
            lblOutCh19.Name = "lblOutCh19";
            lblOutCh19.Size = new Size(22, 16);
            lblOutCh19.TabIndex = 380;
            lblOutCh19.Text = "19";
            // 
            // lblOutCh18
            // 
            lblOutCh18.BackColor = Color.Transparent;
            lblOutCh18.Font = lblOutCh20.Font;
            lblOutCh18.ForeColor = Color.Black;
            lblOutCh18.Location = new Point(438, 18);
            lblOutCh18.Name = "lblOutCh18";
            lblOutCh18.Size = new Size(22, 16);
            lblOutCh18.TabIndex = 381;
            lblOutCh18.Text = "18";
            // 
            // lblOutCh17
            // 
            lblOutCh17.BackColor = Color.Transparent;
            lblOutCh17.Font = lblOutCh20.Font;
            lblOutCh17.ForeColor = Color.Black;
            lblOutCh17.Location = new Point(414, 18);
            lblOutCh17.Name = "lblOutCh17";
            lblOutCh17.Size = new Size(22, 16);
            lblOutCh17.TabIndex = 382;
            lblOutCh17.Text = "17";
            // 
            // DSPOutput18
            // 
            DSPOutput18.ClipColor = Color.Red;
            DSPOutput18.LedColor = Color.GreenYellow;
            DSPOutput18.Location = new Point(443, 50);
            DSPOutput18.Maximum = 80;
            DSPOutput18.Name = "DSPOutput18";
            DSPOutput18.Size = DSPInput1.Size;
            DSPOutput18.TabIndex = 383;
            DSPOutput18.Threshold = 60;
            DSPOutput18.ThresholdColor = Color.Yellow;
            DSPOutput18.Value = 0;
            // 
            // DSPOutput19
            // 
            DSPOutput19.ClipColor = Color.Red;
            DSPOutput19.LedColor = Color.GreenYellow;
            DSPOutput19.Location = new Point(467, 50);
            DSPOutput19.Maximum = 80;
            DSPOutput19.Name = "DSPOutput19";
            DSPOutput19.Size = DSPInput1.Size;
            DSPOutput19.TabIndex = 384;
            DSPOutput19.Threshold = 60;
            DSPOutput19.ThresholdColor = Color.Yellow;
            DSPOutput19.Value = 0;
            // 
            // DSPOutput20
            // 
            DSPOutput20.ClipColor = Color.Red;
            DSPOutput20.LedColor = Color.GreenYellow;
            DSPOutput20.Location = new Point(491, 50);
            DSPOutput20.Maximum = 80;
            DSPOutput20.Name = "DSPOutput20";
            DSPOutput20.Size = DSPInput1.Size;
            DSPOutput20.TabIndex = 385;
            DSPOutput20.Threshold = 60;
            DSPOutput20.ThresholdColor = Color.Yellow;
            DSPOutput20.Value = 0;
            // 
            // ledClipOut16
            // 
            ledClipOut16.Active = 0;
            ledClipOut16.BackColor = Color.Transparent;
            ledClipOut16.ColorOff = Color.Lavender;
            ledClipOut16.ColorOn = Color.Red;
            ledClipOut16.ColorOn1 = Color.Red;
            ledClipOut16.Location = new Point(397, 34);
            ledClipOut16.Name = "ledClipOut16";
            ledClipOut16.selected = false;
            ledClipOut16.Size = new Size(10, 10);
            ledClipOut16.TabIndex = 362;
            // 
            // ledClipOut15
            // 
            ledClipOut15.Active = 0;
            ledClipOut15.BackColor = Color.Transparent;
            ledClipOut15.ColorOff = Color.Lavender;
            ledClipOut15.ColorOn = Color.Red;
            ledClipOut15.ColorOn1 = Color.Red;
            ledClipOut15.Location = new Point(373, 34);
            ledClipOut15.Name = "ledClipOut15";
            ledClipOut15.selected = false;
            ledClipOut15.Size = new Size(10, 10);
            ledClipOut15.TabIndex = 363;
            // 
            // ledClipOut14
            // 
            ledClipOut14.Active = 0;
            ledClipOut14.BackColor = Color.Transparent;
            ledClipOut14.ColorOff = Color.Lavender;
            ledClipOut14.ColorOn = Color.Red;
            ledClipOut14.ColorOn1 = Color.Red;
            ledClipOut14.Location = new Point(349, 34);
            ledClipOut14.Name = "ledClipOut14";
            ledClipOut14.selected = false;
            ledClipOut14.Size = new Size(10, 10);
            ledClipOut14.TabIndex = 364;
            // 
            // ledClipOut13
            // 
            ledClipOut13.Active = 0;
            ledClipOut13.BackColor = Color.Transparent;
            ledClipOut13.ColorOff = Color.Lavender;
            ledClipOut13.ColorOn = Color.Red;
            ledClipOut13.ColorOn1 = Color.Red;
            ledClipOut13.Location = new Point(325, 34);
            ledClipOut13.Name = "ledClipOut13";
            ledClipOut13.selected = false;
            ledClipOut13.Size = new Size(10, 10);
            ledClipOut13.TabIndex = 365;
            // 
            // DSPOutput13
            // 
            DSPOutput13.ClipColor = Color.Red;
            DSPOutput13.LedColor = Color.GreenYellow;
            DSPOutput13.Location = new Point(325, 50);
            DSPOutput13.Maximum = 80;
            DSPOutput13.Name = "DSPOutput13";
            DSPOutput13.Size = DSPInput1.Size;
            DSPOutput13.TabIndex = 366;
            DSPOutput13.Threshold = 60;
            DSPOutput13.ThresholdColor = Color.Yellow;
            DSPOutput13.Value = 0;
            // 
            // lblOutCh16
            // 
            lblOutCh16.BackColor = Color.Transparent;
            lblOutCh16.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblOutCh16.ForeColor = Color.Black;
            lblOutCh16.Location = new Point(392, 18);
            lblOutCh16.Name = "lblOutCh16";
            lblOutCh16.Size = new Size(22, 16);
            lblOutCh16.TabIndex = 367;
            lblOutCh16.Text = "16";
            // 
            // lblOutCh15
            // 
            lblOutCh15.BackColor = Color.Transparent;
            lblOutCh15.Font = lblOutCh16.Font;
            lblOutCh15.ForeColor = Color.Black;
            lblOutCh15.Location = new Point(368, 18);
            lblOutCh15.Name = "lblOutCh15";
            lblOutCh15.Size = new Size(22, 16);
            lblOutCh15.TabIndex = 368;
            lblOutCh15.Text = "15";
            // 
            // lblOutCh14
            // 
            lblOutCh14.BackColor = Color.Transparent;
            lblOutCh14.Font = lblOutCh16.Font;
            lblOutCh14.ForeColor = Color.Black;
            lblOutCh14.Location = new Point(344, 18);
            lblOutCh14.Name = "lblOutCh14";
            lblOutCh14.Size = new Size(22, 16);
            lblOutCh14.TabIndex = 369;
            lblOutCh14.Text = "14";
            // 
            // lblOutCh13
            // 
            lblOutCh13.BackColor = Color.Transparent;
            lblOutCh13.Font = lblOutCh16.Font;
            lblOutCh13.ForeColor = Color.Black;
            lblOutCh13.Location = new Point(320, 18);
            lblOutCh13.Name = "lblOutCh13";
            lblOutCh13.Size = new Size(22, 16);
            lblOutCh13.TabIndex = 370;
            lblOutCh13.Text = "13";
            // 
            // DSPOutput14
            // 
            DSPOutput14.ClipColor = Color.Red;
            DSPOutput14.LedColor = Color.GreenYellow;
            DSPOutput14.Location = new Point(349, 50);
            DSPOutput14.Maximum = 80;
            DSPOutput14.Name = "DSPOutput14";
            DSPOutput14.Size = DSPInput1.Size;
            DSPOutput14.TabIndex = 371;
            DSPOutput14.Threshold = 60;
            DSPOutput14.ThresholdColor = Color.Yellow;
            DSPOutput14.Value = 0;
            // 
            // DSPOutput15
            // 
            DSPOutput15.ClipColor = Color.Red;
            DSPOutput15.LedColor = Color.GreenYellow;
            DSPOutput15.Location = new Point(373, 50);
            DSPOutput15.Maximum = 80;
            DSPOutput15.Name = "DSPOutput15";
            DSPOutput15.Size = DSPInput1.Size;
            DSPOutput15.TabIndex = 372;
            DSPOutput15.Threshold = 60;
            DSPOutput15.ThresholdColor = Color.Yellow;
            DSPOutput15.Value = 0;
            // 
            // DSPOutput16
            // 
            DSPOutput16.ClipColor = Color.Red;
            DSPOutput16.LedColor = Color.GreenYellow;
            DSPOutput16.Location = new Point(397, 50);
            DSPOutput16.Maximum = 80;
            DSPOutput16.Name = "DSPOutput16";
            DSPOutput16.Size = DSPInput1.Size;
            DSPOutput16.TabIndex = 373;
            DSPOutput16.Threshold = 60;
            DSPOutput16.ThresholdColor = Color.Yellow;
            DSPOutput16.Value = 0;
            // 
            // ledClipOut12
            // 
            ledClipOut12.Active = 0;
            ledClipOut12.BackColor = Color.Transparent;
            ledClipOut12.ColorOff = Color.Lavender;
            ledClipOut12.ColorOn = Color.Red;
            ledClipOut12.ColorOn1 = Color.Red;
            ledClipOut12.Location = new Point(298, 34);
            ledClipOut12.Name = "ledClipOut12";
            ledClipOut12.selected = false;
            ledClipOut12.Size = new Size(10, 10);
            ledClipOut12.TabIndex = 350;
            // 
            // ledClipOut11
            // 
            ledClipOut11.Active = 0;
            ledClipOut11.BackColor = Color.Transparent;
            ledClipOut11.ColorOff = Color.Lavender;
            ledClipOut11.ColorOn = Color.Red;
            ledClipOut11.ColorOn1 = Color.Red;
            ledClipOut11.Location = new Point(274, 34);
            ledClipOut11.Name = "ledClipOut11";
            ledClipOut11.selected = false;
            ledClipOut11.Size = new Size(10, 10);
            ledClipOut11.TabIndex = 351;
            // 
            // ledClipOut10
            // 
            ledClipOut10.Active = 0;
            ledClipOut10.BackColor = Color.Transparent;
            ledClipOut10.ColorOff = Color.Lavender;
            ledClipOut10.ColorOn = Color.Red;
            ledClipOut10.ColorOn1 = Color.Red;
            ledClipOut10.Location = new Point(250, 34);
            ledClipOut10.Name = "ledClipOut10";
            ledClipOut10.selected = false;
            ledClipOut10.Size = new Size(10, 10);
            ledClipOut10.TabIndex = 352;
            // 
            // ledClipOut9
            // 
            ledClipOut9.Active = 0;
            ledClipOut9.BackColor = Color.Transparent;
            ledClipOut9.ColorOff = Color.Lavender;
            ledClipOut9.ColorOn = Color.Red;
            ledClipOut9.ColorOn1 = Color.Red;
            ledClipOut9.Location = new Point(226, 34);
            ledClipOut9.Name = "ledClipOut9";
            ledClipOut9.selected = false;
            ledClipOut9.Size = new Size(10, 10);
            ledClipOut9.TabIndex = 353;
            // 
            // DSPOutput9
            // 
            DSPOutput9.ClipColor = Color.Red;
            DSPOutput9.LedColor = Color.GreenYellow;
            DSPOutput9.Location = new Point(226, 50);
            DSPOutput9.Maximum = 80;
            DSPOutput9.Name = "DSPOutput9";
            DSPOutput9.Size = new Size(12, 168);
            DSPOutput9.TabIndex = 354;
            DSPOutput9.Threshold = 60;
            DSPOutput9.ThresholdColor = Color.Yellow;
            DSPOutput9.Value = 0;
            // 
            // lblOutCh12
            // 
            lblOutCh12.BackColor = Color.Transparent;
            lblOutCh12.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblOutCh12.ForeColor = Color.Black;
            lblOutCh12.Location = new Point(294, 18);
            lblOutCh12.Name = "lblOutCh12";
            lblOutCh12.Size = new Size(22, 16);
            lblOutCh12.TabIndex = 355;
            lblOutCh12.Text = "12";
            // 
            // lblOutCh11
            // 
            lblOutCh11.BackColor = Color.Transparent;
            lblOutCh11.Font = lblOutCh12.Font;
            lblOutCh11.ForeColor = Color.Black;
            lblOutCh11.Location = new Point(270, 18);
            lblOutCh11.Name = "lblOutCh11";
            lblOutCh11.Size = new Size(22, 16);
            lblOutCh11.TabIndex = 356;
            lblOutCh11.Text = "11";
            // 
            // lblOutCh10
            // 
            lblOutCh10.BackColor = Color.Transparent;
            lblOutCh10.Font = lblOutCh12.Font;
            lblOutCh10.ForeColor = Color.Black;
            lblOutCh10.Location = new Point(244, 18);
            lblOutCh10.Name = "lblOutCh10";
            lblOutCh10.Size = new Size(22, 16);
            lblOutCh10.TabIndex = 357;
            lblOutCh10.Text = "10";
            // 
            // lblOutCh9
            // 
            lblOutCh9.BackColor = Color.Transparent;
            lblOutCh9.Font = lblOutCh12.Font;
            lblOutCh9.ForeColor = Color.Black;
            lblOutCh9.Location = new Point(226, 18);
            lblOutCh9.Name = "lblOutCh9";
            lblOutCh9.Size = new Size(22, 16);
            lblOutCh9.TabIndex = 358;
            lblOutCh9.Text = "9";
            // 
            // DSPOutput10
            // 
            DSPOutput10.ClipColor = Color.Red;
            DSPOutput10.LedColor = Color.GreenYellow;
            DSPOutput10.Location = new Point(250, 50);
            DSPOutput10.Maximum = 80;
            DSPOutput10.Name = "DSPOutput10";
            DSPOutput10.Size = DSPInput1.Size;
            DSPOutput10.TabIndex = 359;
            DSPOutput10.Threshold = 60;
            DSPOutput10.ThresholdColor = Color.Yellow;
            DSPOutput10.Value = 0;
            // 
            // DSPOutput11
            // 
            DSPOutput11.ClipColor = Color.Red;
            DSPOutput11.LedColor = Color.GreenYellow;
            DSPOutput11.Location = new Point(274, 50);
            DSPOutput11.Maximum = 80;
            DSPOutput11.Name = "DSPOutput11";
            DSPOutput11.Size = DSPInput1.Size;
            DSPOutput11.TabIndex = 360;
            DSPOutput11.Threshold = 60;
            DSPOutput11.ThresholdColor = Color.Yellow;
            DSPOutput11.Value = 0;
            // 
            // DSPOutput12
            // 
            DSPOutput12.ClipColor = Color.Red;
            DSPOutput12.LedColor = Color.GreenYellow;
            DSPOutput12.Location = new Point(298, 50);
            DSPOutput12.Maximum = 80;
            DSPOutput12.Name = "DSPOutput12";
            DSPOutput12.Size = DSPInput1.Size;
            DSPOutput12.TabIndex = 361;
            DSPOutput12.Threshold = 60;
            DSPOutput12.ThresholdColor = Color.Yellow;
            DSPOutput12.Value = 0;
            // 
            // NE2424MMeterControl
            // 
            Controls.Add(pnlOutputs);
            Controls.Add(pnlInputs);
            Controls.Add(lblInClip);
            Controls.Add(label4);
            Name = "NE2424MMeterControl";
            Size = new Size(746, 336);
            pnlInputs.ResumeLayout(false);
            pnlOutputs.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        public NE2424MDevice Device
        {
            get { return _device; }
            set
            {
                // Logging out before unsubscribing gives the old device back its
                // forceMetersRequest counts; it also clears _loggedIN and stops the timer, so
                // login must be called again to meter the new device.
                if (_device != null)
                {
                    logout();
                    _device.onInstalledOptionsChange -= _device_onInstalledOptionsChange;
                }
                _device = value;
                if (_device != null)
                {
                    _device.onInstalledOptionsChange += _device_onInstalledOptionsChange;
                    // Layout is refreshed at once only when a handle exists; otherwise
                    // OnHandleCreated applies it later.
                    if (IsHandleCreated)
                        _device_onInstalledOptionsChange();
                }
            }
        }

        #region METER METHODS
        /// <summary>
        /// Makes login and logout idempotent: repeated login calls add one request per channel only
        /// once, and logout subtracts only what a login added.
        /// </summary>
        private bool _loggedIN = false;
        public void login()
        {
            if (_device != null)
            {
                if (!_loggedIN)
                {
                    _loggedIN = true;
                    // All 20 input and 20 output channels are requested whatever options are
                    // installed; the casts require Inputs(i) and Outputs(i) to return NE2424MInput
                    // and NE2424MOutput for indices 0 to 19.
                    for (int i = 0; i < 20; i++)
                    {
                        ((NE2424MInput)_device.Inputs(i)).forceMetersRequest++;
                    }
                    for (int i = 0; i < 20; i++)
                    {
                        ((NE2424MOutput)_device.Outputs(i)).forceMetersRequest++;
                    }
                }
            }
            // The timer is created and started even with no device attached; each tick then
            // returns at once until _device is set.
            if (_meterUpdateTimer == null)
            {
                _meterUpdateTimer = new System.Windows.Forms.Timer();
                // 38 ms gives about 26 meter refreshes per second (1000 / 38 ≈ 26.3).
                _meterUpdateTimer.Interval = 38;
                _meterUpdateTimer.Tick += updateMeters;
            }
            _meterUpdateTimer.Start();
        }
        public void logout()
        {
            if (_device != null)
            {
                if (_loggedIN)
                {
                    _loggedIN = false;
                    for (int i = 0; i < 20; i++)
                    {
                        ((NE2424MInput)_device.Inputs(i)).forceMetersRequest--;
                    }
                    for (int i = 0; i < 20; i++)
                    {
                        ((NE2424MOutput)_device.Outputs(i)).forceMetersRequest--;
                    }
                }
            }
            // Null-conditional because logout can run from Dispose or from the Device setter
            // before any login has created the timer.
            _meterUpdateTimer?.Stop();
        }
        private void _device_onInstalledOptionsChange()
        {
            // Returns when no handle exists yet (BeginInvoke and layout need one), after disposal,
            // or with no device.
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;
            // The event may be raised on a non-UI thread; the call is queued to the UI thread and
            // re-enters this method, which then passes this check.
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_device_onInstalledOptionsChange));
                return;
            }
            // The highest installed input bank decides, checked from 17-20 downward. Because
            // pnlInputs sits at x = 43, the outputs panel starts 6 px past its right edge in each
            // branch, e.g. 43 + 495 = 538, plus 6 gives 544.
            if (_device.inputs17_20installed)
            {
                pnlInputs.Size = new Size(495, 225);
                pnlOutputs.Location = new Point(544, 3);
            }
            else if (_device.inputs13_16installed)
            {
                pnlInputs.Size = new Size(403, 225);
                pnlOutputs.Location = new Point(452, 3);
            }
            else if (_device.inputs9_12installed)
            {
                pnlInputs.Size = new Size(307, 225);
                pnlOutputs.Location = new Point(356, 3);
            }
            else if (_device.inputs5_8installed)
            {
                pnlInputs.Size = new Size(212, 225);
                pnlOutputs.Location = new Point(261, 3);
            }
            else
            {
                // Only channels 1 to 4, which this method never hides: 43 + 116 + 6 = 165.
                pnlInputs.Size = new Size(116, 225);
                pnlOutputs.Location = new Point(165, 3);
            }
            // Output width is chosen the same way, from the highest installed output bank down;
            // the panel's position was already fixed above from the input banks.
            if (_device.outputs17_20installed)
            {
                pnlOutputs.Size = new Size(512, 225);
            }
            else if (_device.outputs13_16installed)
            {
                pnlOutputs.Size = new Size(415, 225);
            }
            else if (_device.outputs9_12installed)
            {
                pnlOutputs.Size = new Size(319, 225);
            }
            else if (_device.outputs5_8installed)
            {
                pnlOutputs.Size = new Size(223, 225);
            }
            else
            {
                pnlOutputs.Size = new Size(128, 225);
            }
            //INPUTS
            bool visi = _device.inputs5_8installed;
            // Each four-channel bank is shown or hidden from its own flag, apart from the
            // panel-size cascade above, so a bank whose flag is false stays hidden even when a
            // higher bank widened the panel.
            lblInCh5.Visible = visi;
            lblInCh6.Visible = visi;
            lblInCh7.Visible = visi;
            lblInCh8.Visible = visi;
            ledClipIn5.Visible = visi;
            ledClipIn6.Visible = visi;
            ledClipIn7.Visible = visi;
            ledClipIn8.Visible = visi;
            DSPInput5.Visible = visi;
            DSPInput6.Visible = visi;
            DSPInput7.Visible = visi;
            DSPInput8.Visible = visi;
            visi = _device.inputs9_12installed;
            lblInCh9.Visible = visi;
            lblInCh10.Visible = visi;
            lblInCh11.Visible = visi;
            lblInCh12.Visible = visi;
            ledClipIn9.Visible = visi;
            ledClipIn10.Visible = visi;
            ledClipIn11.Visible = visi;
            ledClipIn12.Visible = visi;
            DSPInput9.Visible = visi;
            DSPInput10.Visible = visi;
            DSPInput11.Visible = visi;
            DSPInput12.Visible = visi;
            visi = _device.inputs13_16installed;
            lblInCh13.Visible = visi;
            lblInCh14.Visible = visi;
            lblInCh15.Visible = visi;
            lblInCh16.Visible = visi;
            ledClipIn13.Visible = visi;
            ledClipIn14.Visible = visi;
            ledClipIn15.Visible = visi;
            ledClipIn16.Visible = visi;
            DSPInput13.Visible = visi;
            DSPInput14.Visible = visi;
            DSPInput15.Visible = visi;
            DSPInput16.Visible = visi;
            visi = _device.inputs17_20installed;
            lblInCh17.Visible = visi;
            lblInCh18.Visible = visi;
            lblInCh19.Visible = visi;
            lblInCh20.Visible = visi;
            ledClipIn17.Visible = visi;
            ledClipIn18.Visible = visi;
            ledClipIn19.Visible = visi;
            ledClipIn20.Visible = visi;
            DSPInput17.Visible = visi;
            DSPInput18.Visible = visi;
            DSPInput19.Visible = visi;
            DSPInput20.Visible = visi;

            //OUTPUTS
            visi = _device.outputs5_8installed;
            // Outputs follow the same per-bank rule; outputs 1 to 4 are not touched and stay
            // visible.
            lblOutCh5.Visible = visi;
            lblOutCh6.Visible = visi;
            lblOutCh7.Visible = visi;
            lblOutCh8.Visible = visi;
            ledClipOut5.Visible = visi;
            ledClipOut6.Visible = visi;
            ledClipOut7.Visible = visi;
            ledClipOut8.Visible = visi;
            DSPOutput5.Visible = visi;
            DSPOutput6.Visible = visi;
            DSPOutput7.Visible = visi;
            DSPOutput8.Visible = visi;
            visi = _device.outputs9_12installed;
            lblOutCh9.Visible = visi;
            lblOutCh10.Visible = visi;
            lblOutCh11.Visible = visi;
            lblOutCh12.Visible = visi;
            ledClipOut9.Visible = visi;
            ledClipOut10.Visible = visi;
            ledClipOut11.Visible = visi;
            ledClipOut12.Visible = visi;
            DSPOutput9.Visible = visi;
            DSPOutput10.Visible = visi;
            DSPOutput11.Visible = visi;
            DSPOutput12.Visible = visi;
            visi = _device.outputs13_16installed;
            lblOutCh13.Visible = visi;
            lblOutCh14.Visible = visi;
            lblOutCh15.Visible = visi;
            lblOutCh16.Visible = visi;
            ledClipOut13.Visible = visi;
            ledClipOut14.Visible = visi;
            ledClipOut15.Visible = visi;
            ledClipOut16.Visible = visi;
            DSPOutput13.Visible = visi;
            DSPOutput14.Visible = visi;
            DSPOutput15.Visible = visi;
            DSPOutput16.Visible = visi;
            visi = _device.outputs17_20installed;
            lblOutCh17.Visible = visi;
            lblOutCh18.Visible = visi;
            lblOutCh19.Visible = visi;
            lblOutCh20.Visible = visi;
            ledClipOut17.Visible = visi;
            ledClipOut18.Visible = visi;
            ledClipOut19.Visible = visi;
            ledClipOut20.Visible = visi;
            DSPOutput17.Visible = visi;
            DSPOutput18.Visible = visi;
            DSPOutput19.Visible = visi;
            DSPOutput20.Visible = visi;
        }
        #endregion
        /// <summary>
        /// Skips a tick while the previous update is still running; being protected, derived
        /// controls can see or set it.
        /// </summary>
        protected bool meterInProgress = false;
        /// <summary>
        /// Reads Level and Clip for channels 1 to 4 on every tick, and for higher banks only when
        /// their installed flag is set, so widgets of absent banks keep their last values.
        /// </summary>
        private void updateMeters(object sender, EventArgs e)
        {
            if (_device != null)
            {
                if (meterInProgress)
                {
                    return;
                }
                meterInProgress = true;
                // The try/finally makes sure meterInProgress is cleared even if a device accessor
                // throws, so later ticks still update.
                try
                {
                    // Inputs
                    DSPInput1.Value = (int)(60.0f + _device.Inputs(0).Level);
                    // Each level is offset by 60 and truncated toward zero by the int cast: Level
                    // 0 gives 60, the threshold; +20 gives 80, the maximum; -60 gives 0; -12.7
                    // gives 47.3 and then 47.
                    DSPInput2.Value = (int)(60.0f + _device.Inputs(1).Level);
                    DSPInput3.Value = (int)(60.0f + _device.Inputs(2).Level);
                    DSPInput4.Value = (int)(60.0f + _device.Inputs(3).Level);

                    // Clip becomes Active 1 or 0 on every tick, so each LED shows the Clip flag as
                    // read in this tick.
                    ledClipIn1.Active = _device.Inputs(0).Clip ? 1 : 0;
                    ledClipIn2.Active = _device.Inputs(1).Clip ? 1 : 0;
                    ledClipIn3.Active = _device.Inputs(2).Clip ? 1 : 0;
                    ledClipIn4.Active = _device.Inputs(3).Clip ? 1 : 0;
                    // Inputs(4) to Inputs(7) are read only when that bank is installed; the higher
                    // banks below are gated the same way.
                    if (_device.inputs5_8installed)
                    {
                        DSPInput5.Value = (int)(60.0f + _device.Inputs(4).Level);
                        DSPInput6.Value = (int)(60.0f + _device.Inputs(5).Level);
                        DSPInput7.Value = (int)(60.0f + _device.Inputs(6).Level);
                        DSPInput8.Value = (int)(60.0f + _device.Inputs(7).Level);

                        ledClipIn5.Active = _device.Inputs(4).Clip ? 1 : 0;
                        ledClipIn6.Active = _device.Inputs(5).Clip ? 1 : 0;
                        ledClipIn7.Active = _device.Inputs(6).Clip ? 1 : 0;
                        ledClipIn8.Active = _device.Inputs(7).Clip ? 1 : 0;
                    }
                    if (_device.inputs9_12installed)
                    {
                        DSPInput9.Value = (int)(60.0f + _device.Inputs(8).Level);
                        DSPInput10.Value = (int)(60.0f + _device.Inputs(9).Level);
                        DSPInput11.Value = (int)(60.0f + _device.Inputs(10).Level);
                        DSPInput12.Value = (int)(60.0f + _device.Inputs(11).Level);

                        ledClipIn9.Active = _device.Inputs(8).Clip ? 1 : 0;
                        ledClipIn10.Active = _device.Inputs(9).Clip ? 1 : 0;
                        ledClipIn11.Active = _device.Inputs(10).Clip ? 1 : 0;
                        ledClipIn12.Active = _device.Inputs(11).Clip ? 1 : 0;
                    }
                    if (_device.inputs13_16installed)
                    {
                        DSPInput13.Value = (int)(60.0f + _device.Inputs(12).Level);
                        DSPInput14.Value = (int)(60.0f + _device.Inputs(13).Level);
                        DSPInput15.Value = (int)(60.0f + _device.Inputs(14).Level);
                        DSPInput16.Value = (int)(60.0f + _device.Inputs(15).Level);

                        ledClipIn13.Active = _device.Inputs(12).Clip ? 1 : 0;
                        ledClipIn14.Active = _device.Inputs(13).Clip ? 1 : 0;
                        ledClipIn15.Active = _device.Inputs(14).Clip ? 1 : 0;
                        ledClipIn16.Active = _device.Inputs(15).Clip ? 1 : 0;
                    }
                    if (_device.inputs17_20installed)
                    {
                        DSPInput17.Value = (int)(60.0f + _device.Inputs(16).Level);
                        DSPInput18.Value = (int)(60.0f + _device.Inputs(17).Level);
                        DSPInput19.Value = (int)(60.0f + _device.Inputs(18).Level);
                        DSPInput20.Value = (int)(60.0f + _device.Inputs(19).Level);

                        ledClipIn17.Active = _device.Inputs(16).Clip ? 1 : 0;
                        ledClipIn18.Active = _device.Inputs(17).Clip ? 1 : 0;
                        ledClipIn19.Active = _device.Inputs(18).Clip ? 1 : 0;
                        ledClipIn20.Active = _device.Inputs(19).Clip ? 1 : 0;
                    }

                    //Outputs
                    ledClipOut1.Active = _device.Outputs(0).Clip ? 1 : 0;
                    ledClipOut2.Active = _device.Outputs(1).Clip ? 1 : 0;
                    ledClipOut3.Active = _device.Outputs(2).Clip ? 1 : 0;
                    ledClipOut4.Active = _device.Outputs(3).Clip ? 1 : 0;
                    // Output meters use the same +60 offset, so one scale reads the same for
                    // inputs and outputs.
                    DSPOutput1.Value = (int)(60.0f + _device.Outputs(0).Level);
                    DSPOutput2.Value = (int)(60.0f + _device.Outputs(1).Level);
                    DSPOutput3.Value = (int)(60.0f + _device.Outputs(2).Level);
                    DSPOutput4.Value = (int)(60.0f + _device.Outputs(3).Level);

                    if (_device.outputs5_8installed)
                    {
                        ledClipOut5.Active = _device.Outputs(4).Clip ? 1 : 0;
                        ledClipOut6.Active = _device.Outputs(5).Clip ? 1 : 0;
                        ledClipOut7.Active = _device.Outputs(6).Clip ? 1 : 0;
                        ledClipOut8.Active = _device.Outputs(7).Clip ? 1 : 0;
                        DSPOutput5.Value = (int)(60.0f + _device.Outputs(4).Level);
                        DSPOutput6.Value = (int)(60.0f + _device.Outputs(5).Level);
                        DSPOutput7.Value = (int)(60.0f + _device.Outputs(6).Level);
                        DSPOutput8.Value = (int)(60.0f + _device.Outputs(7).Level);
                    }
                    if (_device.outputs9_12installed)
                    {
                        ledClipOut9.Active = _device.Outputs(8).Clip ? 1 : 0;
                        ledClipOut10.Active = _device.Outputs(9).Clip ? 1 : 0;
                        ledClipOut11.Active = _device.Outputs(10).Clip ? 1 : 0;
                        ledClipOut12.Active = _device.Outputs(11).Clip ? 1 : 0;
                        DSPOutput9.Value = (int)(60.0f + _device.Outputs(8).Level);
                        DSPOutput10.Value = (int)(60.0f + _device.Outputs(9).Level);
                        DSPOutput11.Value = (int)(60.0f + _device.Outputs(10).Level);
                        DSPOutput12.Value = (int)(60.0f + _device.Outputs(11).Level);
                    }
                    if (_device.outputs13_16installed)
                    {
                        ledClipOut13.Active = _device.Outputs(12).Clip ? 1 : 0;
                        ledClipOut14.Active = _device.Outputs(13).Clip ? 1 : 0;
                        ledClipOut15.Active = _device.Outputs(14).Clip ? 1 : 0;
                        ledClipOut16.Active = _device.Outputs(15).Clip ? 1 : 0;
                        DSPOutput13.Value = (int)(60.0f + _device.Outputs(12).Level);
                        DSPOutput14.Value = (int)(60.0f + _device.Outputs(13).Level);
                        DSPOutput15.Value = (int)(60.0f + _device.Outputs(14).Level);
                        DSPOutput16.Value = (int)(60.0f + _device.Outputs(15).Level);
                    }
                    if (_device.outputs17_20installed)
                    {
                        ledClipOut17.Active = _device.Outputs(16).Clip ? 1 : 0;
                        ledClipOut18.Active = _device.Outputs(17).Clip ? 1 : 0;
                        ledClipOut19.Active = _device.Outputs(18).Clip ? 1 : 0;
                        ledClipOut20.Active = _device.Outputs(19).Clip ? 1 : 0;
                        DSPOutput17.Value = (int)(60.0f + _device.Outputs(16).Level);
                        DSPOutput18.Value = (int)(60.0f + _device.Outputs(17).Level);
                        DSPOutput19.Value = (int)(60.0f + _device.Outputs(18).Level);
                        DSPOutput20.Value = (int)(60.0f + _device.Outputs(19).Level);
                    }
                }
                finally
                {
                    // Cleared on every exit from the try block, including an exception, so the
                    // next tick is not skipped for good.
                    meterInProgress = false;
                }
            }
        }
    }
}
