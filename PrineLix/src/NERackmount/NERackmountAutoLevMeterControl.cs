/*
 * Shows auto leveler activity for eight DSP inputs and eight DSP outputs, each as a gain meter for
 * positive gain and a reduction meter for the size of negative gain. Assigning Device hooks block
 * changes on its four DSPs and installed option changes. Both handlers move to the UI thread,
 * place columns 5 to 8, and gray out meters whose leveler has no block. login raises shared meter
 * request counters and starts a thread pool timer that posts updateMeters to the UI thread every
 * 33 ms. logout undoes both and runs on Dispose and on each Device change, so login is needed
 * again after a new device is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Timer = System.Threading.Timer;

using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.NERackmount
{
    /// <summary>
    /// Auto Levelers level meter control.
    /// </summary>
    public class NERackmountAutoLevMeterControl : ThemedControl {
        /// <summary>
        /// The device whose inputs and four DSPs feed every meter. It is null until Device is set,
        /// and both handlers, login, logout and updateMeters check it before reading.
        /// </summary>
        private NERackmountDevice _device;
        /// <summary>
        /// Timer here means System.Threading.Timer through the alias in the usings, which settles
        /// the name clash with System.Windows.Forms.Timer. login replaces this timer and logout
        /// disposes it without setting the field back to null.
        /// </summary>
        private Timer _meterUpdateTimer;

        /// <summary>
        /// These are column headers. The In labels sit at X 86 to 263 under DSP Inputs and the Out
        /// labels at X 341 to 512 under DSP Outputs, 24 or 27 pixels apart. Each meter column
        /// shares its header's X.
        /// </summary>
        private Label lblOutCh4;
        private Label lblOutCh3;
        private Label lblOutCh2;
        private Label lblOutCh1;
        private Label lblInCh2;
        private Label lblInCh1;
        private Label lblDspOut;
        private Label lblDspIn;
        private Label lblOutCh8;
        private Label lblOutCh7;
        private Label lblOutCh6;
        private Label lblOutCh5;
        private Label lblInCh4;
        private Label lblInCh3;
        private Label lblInCh6;
        private Label lblInCh5;
        private Label lblInCh8;
        private Label lblInCh7;
        /// <summary>
        /// These are reduction meters, one per channel at Y 99, with Red LEDs and a Threshold of
        /// 60. updateMeters feeds them the truncated size of a negative gain, and 0 when the gain
        /// is not negative.
        /// </summary>
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn8;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut4;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn7;
        /// <summary>
        /// These are gain meters, one per channel at Y 37, built with Indicator(true, false) and a
        /// Threshold of 40. updateMeters feeds them the truncated gain when it is zero or positive,
        /// and 0 otherwise.
        /// </summary>
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn7;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut3;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn8;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn6;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn5;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn5;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn6;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn4;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn3;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn4;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut8;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut7;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut6;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut5;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut7;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut5;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut8;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut6;
        /// <summary>
        /// These are scale labels. The left set at X 64 to 72 reads +27 down to -30. A second set
        /// at X 319 to 327, between the input and output groups, reads +20 down to -20. label73
        /// holds the "Auto Leveler Blocks (dB)" caption.
        /// </summary>
        private Label label7;
        private Label label9;
        private Label label11;
        private Label label12;
        private Label label56;
        private Label label59;
        private Label label61;
        private Label label65;
        private Label label66;
        private Label label67;
        private Label label71;
        private Label label73;
        private Label label1;
        private Label label2;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut3;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut2;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedOut1;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn2;
        private PrineLix.DisplayControls.ReverseIndicator rindAutoLevRedIn1;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn1;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut1;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut4;
        private PrineLix.DisplayControls.Indicator indAutoLevGainOut2;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn2;
        private PrineLix.DisplayControls.Indicator indAutoLevGainIn3;

        /// <summary>
        /// This designer container is null-checked in Dispose. InitializeComponent adds the child
        /// controls to Controls, not to this container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructors and Destructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public NERackmountAutoLevMeterControl()
            : base () {
            // Creates and places every label and meter. No device is attached at this point, so
            // nothing is subscribed and no timer runs until Device is set and login is called.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            // The designer container is released only on the managed path, that is, when Dispose
            // is called explicitly rather than from a finalizer.
            if( disposing ) {
                if(components != null)
                    components.Dispose();
            }
            // logout runs whether or not disposing is true, so the device's meter request counts
            // are released and the timer is stopped on every dispose path.
            logout();

            // After this call IsDisposed is true. A timer tick or device event that still arrives
            // therefore returns at the guard in updateMeters or in the handlers.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Called when the control's handle has been created.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnHandleCreated(EventArgs e) {
            // The base call comes first, so IsHandleCreated is already true and the refresh below
            // gets past its handle guard whenever a device is set.
            base.OnHandleCreated(e);

            // Events that arrive before the handle exists return early in the handlers. This call
            // applies the current layout and block state once the control can be updated.
            _device_onInstalledOptionsChange();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblOutCh4 = new System.Windows.Forms.Label();
            this.lblOutCh3 = new System.Windows.Forms.Label();
            this.lblOutCh2 = new System.Windows.Forms.Label();
            this.lblOutCh1 = new System.Windows.Forms.Label();
            this.lblInCh2 = new System.Windows.Forms.Label();
            this.lblInCh1 = new System.Windows.Forms.Label();
            this.lblDspOut = new System.Windows.Forms.Label();
            this.lblDspIn = new System.Windows.Forms.Label();
            this.lblOutCh8 = new System.Windows.Forms.Label();
            this.lblOutCh7 = new System.Windows.Forms.Label();
            this.lblOutCh6 = new System.Windows.Forms.Label();
            this.lblOutCh5 = new System.Windows.Forms.Label();
            this.lblInCh4 = new System.Windows.Forms.Label();
            this.lblInCh3 = new System.Windows.Forms.Label();
            this.lblInCh6 = new System.Windows.Forms.Label();
            this.lblInCh5 = new System.Windows.Forms.Label();
            this.lblInCh8 = new System.Windows.Forms.Label();
            this.lblInCh7 = new System.Windows.Forms.Label();
            this.rindAutoLevRedIn8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedOut4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn7 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainOut3 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainIn8 = new PrineLix.DisplayControls.Indicator( true, false );
            this.rindAutoLevRedIn6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn5 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainIn6 = new PrineLix.DisplayControls.Indicator( true, false );
            this.rindAutoLevRedIn4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn3 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainIn4 = new PrineLix.DisplayControls.Indicator( true, false );
            this.rindAutoLevRedOut8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedOut7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedOut6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedOut5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainOut7 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainOut5 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainOut8 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainOut6 = new PrineLix.DisplayControls.Indicator( true, false );
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.rindAutoLevRedOut3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedOut2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedOut1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn1 = new PrineLix.DisplayControls.Indicator( true, false );
            this.label73 = new System.Windows.Forms.Label();
            this.indAutoLevGainOut1 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainOut4 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainOut2 = new PrineLix.DisplayControls.Indicator( true, false );
            this.indAutoLevGainIn2 = new PrineLix.DisplayControls.Indicator( true, false );
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblOutCh4
            // 
            this.lblOutCh4.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh4.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh4.Location = new System.Drawing.Point( 413, 18 );
            this.lblOutCh4.Name = "lblOutCh4";
            this.lblOutCh4.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh4.TabIndex = 296;
            this.lblOutCh4.Text = "4";
            // 
            // lblOutCh3
            // 
            this.lblOutCh3.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh3.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh3.Location = new System.Drawing.Point( 389, 18 );
            this.lblOutCh3.Name = "lblOutCh3";
            this.lblOutCh3.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh3.TabIndex = 297;
            this.lblOutCh3.Text = "3";
            // 
            // lblOutCh2
            // 
            this.lblOutCh2.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh2.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh2.Location = new System.Drawing.Point( 365, 18 );
            this.lblOutCh2.Name = "lblOutCh2";
            this.lblOutCh2.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh2.TabIndex = 298;
            this.lblOutCh2.Text = "2";
            // 
            // lblOutCh1
            // 
            this.lblOutCh1.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh1.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh1.Location = new System.Drawing.Point( 341, 18 );
            this.lblOutCh1.Name = "lblOutCh1";
            this.lblOutCh1.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh1.TabIndex = 299;
            this.lblOutCh1.Text = "1";
            // 
            // lblInCh2
            // 
            this.lblInCh2.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh2.ForeColor = System.Drawing.Color.Black;
            this.lblInCh2.Location = new System.Drawing.Point( 110, 18 );
            this.lblInCh2.Name = "lblInCh2";
            this.lblInCh2.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh2.TabIndex = 300;
            this.lblInCh2.Text = "2";
            // 
            // lblInCh1
            // 
            this.lblInCh1.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh1.ForeColor = System.Drawing.Color.Black;
            this.lblInCh1.Location = new System.Drawing.Point( 86, 18 );
            this.lblInCh1.Name = "lblInCh1";
            this.lblInCh1.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh1.TabIndex = 301;
            this.lblInCh1.Text = "1";
            // 
            // lblDspOut
            // 
            this.lblDspOut.BackColor = System.Drawing.Color.Transparent;
            this.lblDspOut.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.lblDspOut.ForeColor = System.Drawing.Color.Black;
            this.lblDspOut.Location = new System.Drawing.Point( 389, 0 );
            this.lblDspOut.Name = "lblDspOut";
            this.lblDspOut.Size = new System.Drawing.Size( 72, 16 );
            this.lblDspOut.TabIndex = 311;
            this.lblDspOut.Text = "DSP Outputs";
            // 
            // lblDspIn
            // 
            this.lblDspIn.BackColor = System.Drawing.Color.Transparent;
            this.lblDspIn.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.lblDspIn.ForeColor = System.Drawing.Color.Black;
            this.lblDspIn.Location = new System.Drawing.Point( 140, 0 );
            this.lblDspIn.Name = "lblDspIn";
            this.lblDspIn.Size = new System.Drawing.Size( 64, 16 );
            this.lblDspIn.TabIndex = 312;
            this.lblDspIn.Text = "DSP Inputs";
            // 
            // lblOutCh8
            // 
            this.lblOutCh8.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh8.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh8.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh8.Location = new System.Drawing.Point( 512, 18 );
            this.lblOutCh8.Name = "lblOutCh8";
            this.lblOutCh8.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh8.TabIndex = 339;
            this.lblOutCh8.Text = "8";
            // 
            // lblOutCh7
            // 
            this.lblOutCh7.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh7.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh7.Location = new System.Drawing.Point( 488, 18 );
            this.lblOutCh7.Name = "lblOutCh7";
            this.lblOutCh7.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh7.TabIndex = 340;
            this.lblOutCh7.Text = "7";
            // 
            // lblOutCh6
            // 
            this.lblOutCh6.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh6.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh6.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh6.Location = new System.Drawing.Point( 464, 18 );
            this.lblOutCh6.Name = "lblOutCh6";
            this.lblOutCh6.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh6.TabIndex = 341;
            this.lblOutCh6.Text = "6";
            // 
            // lblOutCh5
            // 
            this.lblOutCh5.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblOutCh5.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh5.Location = new System.Drawing.Point( 440, 18 );
            this.lblOutCh5.Name = "lblOutCh5";
            this.lblOutCh5.Size = new System.Drawing.Size( 16, 16 );
            this.lblOutCh5.TabIndex = 342;
            this.lblOutCh5.Text = "5";
            // 
            // lblInCh4
            // 
            this.lblInCh4.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh4.ForeColor = System.Drawing.Color.Black;
            this.lblInCh4.Location = new System.Drawing.Point( 161, 18 );
            this.lblInCh4.Name = "lblInCh4";
            this.lblInCh4.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh4.TabIndex = 362;
            this.lblInCh4.Text = "4";
            // 
            // lblInCh3
            // 
            this.lblInCh3.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh3.ForeColor = System.Drawing.Color.Black;
            this.lblInCh3.Location = new System.Drawing.Point( 137, 18 );
            this.lblInCh3.Name = "lblInCh3";
            this.lblInCh3.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh3.TabIndex = 363;
            this.lblInCh3.Text = "3";
            // 
            // lblInCh6
            // 
            this.lblInCh6.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh6.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh6.ForeColor = System.Drawing.Color.Black;
            this.lblInCh6.Location = new System.Drawing.Point( 212, 18 );
            this.lblInCh6.Name = "lblInCh6";
            this.lblInCh6.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh6.TabIndex = 376;
            this.lblInCh6.Text = "6";
            // 
            // lblInCh5
            // 
            this.lblInCh5.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh5.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh5.ForeColor = System.Drawing.Color.Black;
            this.lblInCh5.Location = new System.Drawing.Point( 188, 18 );
            this.lblInCh5.Name = "lblInCh5";
            this.lblInCh5.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh5.TabIndex = 377;
            this.lblInCh5.Text = "5";
            // 
            // lblInCh8
            // 
            this.lblInCh8.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh8.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh8.ForeColor = System.Drawing.Color.Black;
            this.lblInCh8.Location = new System.Drawing.Point( 263, 18 );
            this.lblInCh8.Name = "lblInCh8";
            this.lblInCh8.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh8.TabIndex = 390;
            this.lblInCh8.Text = "8";
            // 
            // lblInCh7
            // 
            this.lblInCh7.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.lblInCh7.ForeColor = System.Drawing.Color.Black;
            this.lblInCh7.Location = new System.Drawing.Point( 239, 18 );
            this.lblInCh7.Name = "lblInCh7";
            this.lblInCh7.Size = new System.Drawing.Size( 16, 16 );
            this.lblInCh7.TabIndex = 391;
            this.lblInCh7.Text = "7";
            // 
            // rindAutoLevRedIn8
            // 
            this.rindAutoLevRedIn8.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn8.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn8.Location = new System.Drawing.Point( 263, 99 );
            this.rindAutoLevRedIn8.Name = "rindAutoLevRedIn8";
            this.rindAutoLevRedIn8.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn8.TabIndex = 452;
            this.rindAutoLevRedIn8.Threshold = 60;
            this.rindAutoLevRedIn8.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn8.Value = 0;
            // 
            // rindAutoLevRedOut4
            // 
            this.rindAutoLevRedOut4.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut4.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut4.Location = new System.Drawing.Point( 413, 99 );
            this.rindAutoLevRedOut4.Name = "rindAutoLevRedOut4";
            this.rindAutoLevRedOut4.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut4.TabIndex = 422;
            this.rindAutoLevRedOut4.Threshold = 60;
            this.rindAutoLevRedOut4.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut4.Value = 0;
            // 
            // rindAutoLevRedIn7
            // 
            this.rindAutoLevRedIn7.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn7.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn7.Location = new System.Drawing.Point( 239, 99 );
            this.rindAutoLevRedIn7.Name = "rindAutoLevRedIn7";
            this.rindAutoLevRedIn7.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn7.TabIndex = 453;
            this.rindAutoLevRedIn7.Threshold = 60;
            this.rindAutoLevRedIn7.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn7.Value = 0;
            // 
            // indAutoLevGainIn7
            // 
            this.indAutoLevGainIn7.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn7.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn7.Location = new System.Drawing.Point( 239, 37 );
            this.indAutoLevGainIn7.Maximum = 27;
            this.indAutoLevGainIn7.Name = "indAutoLevGainIn7";
            this.indAutoLevGainIn7.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn7.TabIndex = 454;
            this.indAutoLevGainIn7.Threshold = 40;
            this.indAutoLevGainIn7.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn7.Value = 0;
            // 
            // indAutoLevGainOut3
            // 
            this.indAutoLevGainOut3.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut3.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut3.Location = new System.Drawing.Point( 389, 37 );
            this.indAutoLevGainOut3.Maximum = 27;
            this.indAutoLevGainOut3.Name = "indAutoLevGainOut3";
            this.indAutoLevGainOut3.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut3.TabIndex = 429;
            this.indAutoLevGainOut3.Threshold = 40;
            this.indAutoLevGainOut3.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut3.Value = 0;
            // 
            // indAutoLevGainIn8
            // 
            this.indAutoLevGainIn8.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn8.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn8.Location = new System.Drawing.Point( 263, 37 );
            this.indAutoLevGainIn8.Maximum = 27;
            this.indAutoLevGainIn8.Name = "indAutoLevGainIn8";
            this.indAutoLevGainIn8.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn8.TabIndex = 455;
            this.indAutoLevGainIn8.Threshold = 40;
            this.indAutoLevGainIn8.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn8.Value = 0;
            // 
            // rindAutoLevRedIn6
            // 
            this.rindAutoLevRedIn6.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn6.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn6.Location = new System.Drawing.Point( 212, 99 );
            this.rindAutoLevRedIn6.Name = "rindAutoLevRedIn6";
            this.rindAutoLevRedIn6.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn6.TabIndex = 448;
            this.rindAutoLevRedIn6.Threshold = 60;
            this.rindAutoLevRedIn6.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn6.Value = 0;
            // 
            // rindAutoLevRedIn5
            // 
            this.rindAutoLevRedIn5.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn5.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn5.Location = new System.Drawing.Point( 188, 99 );
            this.rindAutoLevRedIn5.Name = "rindAutoLevRedIn5";
            this.rindAutoLevRedIn5.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn5.TabIndex = 449;
            this.rindAutoLevRedIn5.Threshold = 60;
            this.rindAutoLevRedIn5.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn5.Value = 0;
            // 
            // indAutoLevGainIn5
            // 
            this.indAutoLevGainIn5.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn5.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn5.Location = new System.Drawing.Point( 188, 37 );
            this.indAutoLevGainIn5.Maximum = 27;
            this.indAutoLevGainIn5.Name = "indAutoLevGainIn5";
            this.indAutoLevGainIn5.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn5.TabIndex = 450;
            this.indAutoLevGainIn5.Threshold = 40;
            this.indAutoLevGainIn5.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn5.Value = 0;
            // 
            // indAutoLevGainIn6
            // 
            this.indAutoLevGainIn6.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn6.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn6.Location = new System.Drawing.Point( 212, 37 );
            this.indAutoLevGainIn6.Maximum = 27;
            this.indAutoLevGainIn6.Name = "indAutoLevGainIn6";
            this.indAutoLevGainIn6.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn6.TabIndex = 451;
            this.indAutoLevGainIn6.Threshold = 40;
            this.indAutoLevGainIn6.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn6.Value = 0;
            // 
            // rindAutoLevRedIn4
            // 
            this.rindAutoLevRedIn4.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn4.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn4.Location = new System.Drawing.Point( 161, 99 );
            this.rindAutoLevRedIn4.Name = "rindAutoLevRedIn4";
            this.rindAutoLevRedIn4.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn4.TabIndex = 444;
            this.rindAutoLevRedIn4.Threshold = 60;
            this.rindAutoLevRedIn4.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn4.Value = 0;
            // 
            // rindAutoLevRedIn3
            // 
            this.rindAutoLevRedIn3.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn3.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn3.Location = new System.Drawing.Point( 137, 99 );
            this.rindAutoLevRedIn3.Name = "rindAutoLevRedIn3";
            this.rindAutoLevRedIn3.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn3.TabIndex = 445;
            this.rindAutoLevRedIn3.Threshold = 60;
            this.rindAutoLevRedIn3.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn3.Value = 0;
            // 
            // indAutoLevGainIn3
            // 
            this.indAutoLevGainIn3.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn3.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn3.Location = new System.Drawing.Point( 137, 37 );
            this.indAutoLevGainIn3.Maximum = 27;
            this.indAutoLevGainIn3.Name = "indAutoLevGainIn3";
            this.indAutoLevGainIn3.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn3.TabIndex = 446;
            this.indAutoLevGainIn3.Threshold = 40;
            this.indAutoLevGainIn3.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn3.Value = 0;
            // 
            // indAutoLevGainIn4
            // 
            this.indAutoLevGainIn4.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn4.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn4.Location = new System.Drawing.Point( 161, 37 );
            this.indAutoLevGainIn4.Maximum = 27;
            this.indAutoLevGainIn4.Name = "indAutoLevGainIn4";
            this.indAutoLevGainIn4.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn4.TabIndex = 447;
            this.indAutoLevGainIn4.Threshold = 40;
            this.indAutoLevGainIn4.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn4.Value = 0;
            // 
            // rindAutoLevRedOut8
            // 
            this.rindAutoLevRedOut8.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut8.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut8.Location = new System.Drawing.Point( 512, 99 );
            this.rindAutoLevRedOut8.Name = "rindAutoLevRedOut8";
            this.rindAutoLevRedOut8.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut8.TabIndex = 436;
            this.rindAutoLevRedOut8.Threshold = 60;
            this.rindAutoLevRedOut8.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut8.Value = 0;
            // 
            // rindAutoLevRedOut7
            // 
            this.rindAutoLevRedOut7.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut7.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut7.Location = new System.Drawing.Point( 488, 99 );
            this.rindAutoLevRedOut7.Name = "rindAutoLevRedOut7";
            this.rindAutoLevRedOut7.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut7.TabIndex = 437;
            this.rindAutoLevRedOut7.Threshold = 60;
            this.rindAutoLevRedOut7.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut7.Value = 0;
            // 
            // rindAutoLevRedOut6
            // 
            this.rindAutoLevRedOut6.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut6.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut6.Location = new System.Drawing.Point( 464, 99 );
            this.rindAutoLevRedOut6.Name = "rindAutoLevRedOut6";
            this.rindAutoLevRedOut6.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut6.TabIndex = 438;
            this.rindAutoLevRedOut6.Threshold = 60;
            this.rindAutoLevRedOut6.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut6.Value = 0;
            // 
            // rindAutoLevRedOut5
            // 
            this.rindAutoLevRedOut5.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut5.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut5.Location = new System.Drawing.Point( 440, 99 );
            this.rindAutoLevRedOut5.Name = "rindAutoLevRedOut5";
            this.rindAutoLevRedOut5.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut5.TabIndex = 439;
            this.rindAutoLevRedOut5.Threshold = 60;
            this.rindAutoLevRedOut5.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut5.Value = 0;
            // 
            // indAutoLevGainOut7
            // 
            this.indAutoLevGainOut7.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut7.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut7.Location = new System.Drawing.Point( 488, 37 );
            this.indAutoLevGainOut7.Maximum = 27;
            this.indAutoLevGainOut7.Name = "indAutoLevGainOut7";
            this.indAutoLevGainOut7.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut7.TabIndex = 440;
            this.indAutoLevGainOut7.Threshold = 40;
            this.indAutoLevGainOut7.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut7.Value = 0;
            // 
            // indAutoLevGainOut5
            // 
            this.indAutoLevGainOut5.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut5.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut5.Location = new System.Drawing.Point( 440, 37 );
            this.indAutoLevGainOut5.Maximum = 27;
            this.indAutoLevGainOut5.Name = "indAutoLevGainOut5";
            this.indAutoLevGainOut5.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut5.TabIndex = 441;
            this.indAutoLevGainOut5.Threshold = 40;
            this.indAutoLevGainOut5.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut5.Value = 0;
            // 
            // indAutoLevGainOut8
            // 
            this.indAutoLevGainOut8.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut8.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut8.Location = new System.Drawing.Point( 512, 37 );
            this.indAutoLevGainOut8.Maximum = 27;
            this.indAutoLevGainOut8.Name = "indAutoLevGainOut8";
            this.indAutoLevGainOut8.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut8.TabIndex = 442;
            this.indAutoLevGainOut8.Threshold = 40;
            this.indAutoLevGainOut8.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut8.Value = 0;
            // 
            // indAutoLevGainOut6
            // 
            this.indAutoLevGainOut6.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut6.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut6.Location = new System.Drawing.Point( 464, 37 );
            this.indAutoLevGainOut6.Maximum = 27;
            this.indAutoLevGainOut6.Name = "indAutoLevGainOut6";
            this.indAutoLevGainOut6.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut6.TabIndex = 443;
            this.indAutoLevGainOut6.Threshold = 40;
            this.indAutoLevGainOut6.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut6.Value = 0;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point( 66, 141 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 18, 12 );
            this.label7.TabIndex = 418;
            this.label7.Text = "-20";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point( 321, 116 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 18, 12 );
            this.label9.TabIndex = 401;
            this.label9.Text = "-10";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point( 327, 95 );
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size( 14, 12 );
            this.label11.TabIndex = 402;
            this.label11.Text = "0";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point( 319, 78 );
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size( 20, 12 );
            this.label12.TabIndex = 403;
            this.label12.Text = "+10";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label56
            // 
            this.label56.BackColor = System.Drawing.Color.Transparent;
            this.label56.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label56.ForeColor = System.Drawing.Color.Black;
            this.label56.Location = new System.Drawing.Point( 319, 53 );
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size( 20, 10 );
            this.label56.TabIndex = 404;
            this.label56.Text = "+20";
            this.label56.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label59
            // 
            this.label59.BackColor = System.Drawing.Color.Transparent;
            this.label59.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label59.ForeColor = System.Drawing.Color.Black;
            this.label59.Location = new System.Drawing.Point( 321, 143 );
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size( 18, 12 );
            this.label59.TabIndex = 407;
            this.label59.Text = "-20";
            this.label59.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label61
            // 
            this.label61.BackColor = System.Drawing.Color.Transparent;
            this.label61.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label61.ForeColor = System.Drawing.Color.Black;
            this.label61.Location = new System.Drawing.Point( 321, 121 );
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size( 18, 12 );
            this.label61.TabIndex = 409;
            this.label61.Text = "-10";
            this.label61.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label65
            // 
            this.label65.BackColor = System.Drawing.Color.Transparent;
            this.label65.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.Location = new System.Drawing.Point( 72, 88 );
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size( 14, 12 );
            this.label65.TabIndex = 413;
            this.label65.Text = "0";
            this.label65.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label66.ForeColor = System.Drawing.Color.Black;
            this.label66.Location = new System.Drawing.Point( 64, 71 );
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size( 20, 12 );
            this.label66.TabIndex = 414;
            this.label66.Text = "+10";
            this.label66.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.Transparent;
            this.label67.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label67.ForeColor = System.Drawing.Color.Black;
            this.label67.Location = new System.Drawing.Point( 64, 53 );
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size( 20, 10 );
            this.label67.TabIndex = 415;
            this.label67.Text = "+20";
            this.label67.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label71
            // 
            this.label71.BackColor = System.Drawing.Color.Transparent;
            this.label71.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label71.ForeColor = System.Drawing.Color.Black;
            this.label71.Location = new System.Drawing.Point( 66, 121 );
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size( 18, 12 );
            this.label71.TabIndex = 420;
            this.label71.Text = "-10";
            this.label71.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rindAutoLevRedOut3
            // 
            this.rindAutoLevRedOut3.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut3.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut3.Location = new System.Drawing.Point( 389, 99 );
            this.rindAutoLevRedOut3.Name = "rindAutoLevRedOut3";
            this.rindAutoLevRedOut3.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut3.TabIndex = 423;
            this.rindAutoLevRedOut3.Threshold = 60;
            this.rindAutoLevRedOut3.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut3.Value = 0;
            // 
            // rindAutoLevRedOut2
            // 
            this.rindAutoLevRedOut2.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut2.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut2.Location = new System.Drawing.Point( 365, 99 );
            this.rindAutoLevRedOut2.Name = "rindAutoLevRedOut2";
            this.rindAutoLevRedOut2.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut2.TabIndex = 424;
            this.rindAutoLevRedOut2.Threshold = 60;
            this.rindAutoLevRedOut2.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut2.Value = 0;
            // 
            // rindAutoLevRedOut1
            // 
            this.rindAutoLevRedOut1.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedOut1.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut1.Location = new System.Drawing.Point( 341, 99 );
            this.rindAutoLevRedOut1.Name = "rindAutoLevRedOut1";
            this.rindAutoLevRedOut1.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedOut1.TabIndex = 425;
            this.rindAutoLevRedOut1.Threshold = 60;
            this.rindAutoLevRedOut1.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedOut1.Value = 0;
            // 
            // rindAutoLevRedIn2
            // 
            this.rindAutoLevRedIn2.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn2.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn2.Location = new System.Drawing.Point( 110, 99 );
            this.rindAutoLevRedIn2.Name = "rindAutoLevRedIn2";
            this.rindAutoLevRedIn2.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn2.TabIndex = 426;
            this.rindAutoLevRedIn2.Threshold = 60;
            this.rindAutoLevRedIn2.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn2.Value = 0;
            // 
            // rindAutoLevRedIn1
            // 
            this.rindAutoLevRedIn1.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn1.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn1.Location = new System.Drawing.Point( 86, 99 );
            this.rindAutoLevRedIn1.Name = "rindAutoLevRedIn1";
            this.rindAutoLevRedIn1.Size = new System.Drawing.Size( 12, 70 );
            this.rindAutoLevRedIn1.TabIndex = 427;
            this.rindAutoLevRedIn1.Threshold = 60;
            this.rindAutoLevRedIn1.ThresholdColor = System.Drawing.Color.Red;
            // 
            // indAutoLevGainIn1
            // 
            this.indAutoLevGainIn1.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn1.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn1.Location = new System.Drawing.Point( 86, 37 );
            this.indAutoLevGainIn1.Maximum = 27;
            this.indAutoLevGainIn1.Name = "indAutoLevGainIn1";
            this.indAutoLevGainIn1.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn1.TabIndex = 430;
            this.indAutoLevGainIn1.Threshold = 40;
            this.indAutoLevGainIn1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn1.Value = 27;
            // 
            // label73
            // 
            this.label73.BackColor = System.Drawing.Color.Transparent;
            this.label73.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel );
            this.label73.ForeColor = System.Drawing.Color.Black;
            this.label73.Location = new System.Drawing.Point( 6, 85 );
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size( 56, 56 );
            this.label73.TabIndex = 431;
            this.label73.Text = "Auto Leveler Blocks (dB)";
            this.label73.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // indAutoLevGainOut1
            // 
            this.indAutoLevGainOut1.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut1.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut1.Location = new System.Drawing.Point( 341, 37 );
            this.indAutoLevGainOut1.Maximum = 27;
            this.indAutoLevGainOut1.Name = "indAutoLevGainOut1";
            this.indAutoLevGainOut1.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut1.TabIndex = 432;
            this.indAutoLevGainOut1.Threshold = 40;
            this.indAutoLevGainOut1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut1.Value = 0;
            // 
            // indAutoLevGainOut4
            // 
            this.indAutoLevGainOut4.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut4.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut4.Location = new System.Drawing.Point( 413, 37 );
            this.indAutoLevGainOut4.Maximum = 27;
            this.indAutoLevGainOut4.Name = "indAutoLevGainOut4";
            this.indAutoLevGainOut4.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut4.TabIndex = 433;
            this.indAutoLevGainOut4.Threshold = 40;
            this.indAutoLevGainOut4.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut4.Value = 0;
            // 
            // indAutoLevGainOut2
            // 
            this.indAutoLevGainOut2.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainOut2.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainOut2.Location = new System.Drawing.Point( 365, 37 );
            this.indAutoLevGainOut2.Maximum = 27;
            this.indAutoLevGainOut2.Name = "indAutoLevGainOut2";
            this.indAutoLevGainOut2.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainOut2.TabIndex = 434;
            this.indAutoLevGainOut2.Threshold = 40;
            this.indAutoLevGainOut2.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainOut2.Value = 0;
            // 
            // indAutoLevGainIn2
            // 
            this.indAutoLevGainIn2.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn2.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn2.Location = new System.Drawing.Point( 110, 37 );
            this.indAutoLevGainIn2.Maximum = 27;
            this.indAutoLevGainIn2.Name = "indAutoLevGainIn2";
            this.indAutoLevGainIn2.Size = new System.Drawing.Size( 12, 70 );
            this.indAutoLevGainIn2.TabIndex = 435;
            this.indAutoLevGainIn2.Threshold = 40;
            this.indAutoLevGainIn2.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn2.Value = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point( 66, 157 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 18, 12 );
            this.label1.TabIndex = 456;
            this.label1.Text = "-30";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point( 64, 37 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 20, 10 );
            this.label2.TabIndex = 457;
            this.label2.Text = "+27";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PEMultiAmpAutoLevMeterControl
            // 
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.rindAutoLevRedIn8 );
            this.Controls.Add( this.rindAutoLevRedIn7 );
            this.Controls.Add( this.indAutoLevGainIn7 );
            this.Controls.Add( this.indAutoLevGainIn8 );
            this.Controls.Add( this.rindAutoLevRedIn6 );
            this.Controls.Add( this.rindAutoLevRedIn5 );
            this.Controls.Add( this.indAutoLevGainIn5 );
            this.Controls.Add( this.indAutoLevGainIn6 );
            this.Controls.Add( this.rindAutoLevRedIn4 );
            this.Controls.Add( this.rindAutoLevRedIn3 );
            this.Controls.Add( this.indAutoLevGainIn3 );
            this.Controls.Add( this.indAutoLevGainIn4 );
            this.Controls.Add( this.rindAutoLevRedOut8 );
            this.Controls.Add( this.rindAutoLevRedOut7 );
            this.Controls.Add( this.rindAutoLevRedOut6 );
            this.Controls.Add( this.rindAutoLevRedOut5 );
            this.Controls.Add( this.indAutoLevGainOut7 );
            this.Controls.Add( this.indAutoLevGainOut5 );
            this.Controls.Add( this.indAutoLevGainOut8 );
            this.Controls.Add( this.indAutoLevGainOut6 );
            this.Controls.Add( this.label9 );
            this.Controls.Add( this.label11 );
            this.Controls.Add( this.label12 );
            this.Controls.Add( this.label56 );
            this.Controls.Add( this.label59 );
            this.Controls.Add( this.label61 );
            this.Controls.Add( this.label65 );
            this.Controls.Add( this.label66 );
            this.Controls.Add( this.label67 );
            this.Controls.Add( this.label7 );
            this.Controls.Add( this.label71 );
            this.Controls.Add( this.rindAutoLevRedOut4 );
            this.Controls.Add( this.rindAutoLevRedOut3 );
            this.Controls.Add( this.rindAutoLevRedOut2 );
            this.Controls.Add( this.rindAutoLevRedOut1 );
            this.Controls.Add( this.rindAutoLevRedIn2 );
            this.Controls.Add( this.rindAutoLevRedIn1 );
            this.Controls.Add( this.indAutoLevGainOut3 );
            this.Controls.Add( this.indAutoLevGainIn1 );
            this.Controls.Add( this.label73 );
            this.Controls.Add( this.indAutoLevGainOut1 );
            this.Controls.Add( this.indAutoLevGainOut4 );
            this.Controls.Add( this.indAutoLevGainOut2 );
            this.Controls.Add( this.indAutoLevGainIn2 );
            this.Controls.Add( this.lblInCh8 );
            this.Controls.Add( this.lblInCh7 );
            this.Controls.Add( this.lblInCh6 );
            this.Controls.Add( this.lblInCh5 );
            this.Controls.Add( this.lblInCh4 );
            this.Controls.Add( this.lblInCh3 );
            this.Controls.Add( this.lblOutCh8 );
            this.Controls.Add( this.lblOutCh7 );
            this.Controls.Add( this.lblOutCh6 );
            this.Controls.Add( this.lblOutCh5 );
            this.Controls.Add( this.lblOutCh4 );
            this.Controls.Add( this.lblOutCh3 );
            this.Controls.Add( this.lblOutCh2 );
            this.Controls.Add( this.lblOutCh1 );
            this.Controls.Add( this.lblInCh2 );
            this.Controls.Add( this.lblInCh1 );
            this.Controls.Add( this.lblDspOut );
            this.Controls.Add( this.lblDspIn );
            this.Name = "PEMultiAmpAutoLevMeterControl";
            this.Size = new System.Drawing.Size( 570, 931 );
            this.ResumeLayout( false );
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the device associated with this control.
        /// </summary>
        /// <value>The device.</value>
        public NERackmountDevice Device {
            // Returns the current device, or null when none is set.
            get { return _device; }
            // Replacing the device runs in a fixed order: log out and unsubscribe on the old
            // device, store the new one, then subscribe and refresh. Assigning the same device
            // again goes through the full cycle and leaves it logged out.
            set {
                // The old device must be logged out while _device still refers to it. Otherwise
                // its request counters would never be decremented.
                if (_device != null) {
                    // This also disposes the meter timer. The setter never calls login, so the
                    // meters stay still until login is called for the new device.
                    logout();
                    // A new delegate instance can be used to unsubscribe because delegates compare
                    // equal by target and method.
                    for (int i=0; i<4; i++)
                        _device.getDSP(i).blockChange -= new delegateUIEvent(_dsp_blockChange);
                    // Once both events are unsubscribed, later events on the old device no longer
                    // reach this control.
                    _device.onInstalledOptionsChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                }
                // From here on the handlers, login and updateMeters read the new device. A null
                // value leaves the control with no subscriptions, and both handlers return at
                // their guards.
                _device = value;
                if (_device != null) {
                    // This uses the same four DSP indexes as login and logout. Each DSP's
                    // blockChange drives one handler, which rereads all sixteen columns, not only
                    // that DSP's four.
                    for (int i=0; i<4; i++)
                        _device.getDSP(i).blockChange += new delegateUIEvent(_dsp_blockChange);
                    // Installed option changes go to the layout handler, which in turn repaints
                    // the block colours.
                    _device.onInstalledOptionsChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                    // Without a handle the refresh would return early anyway. OnHandleCreated
                    // performs it later.
                    if (IsHandleCreated) {
                        _device_onInstalledOptionsChange();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// logins this instance.
        /// </summary>
        public void login() {
            // Guarded by _loggedIN so the meter request counters are raised only once per login,
            // even if login is called again; logout lowers them by the same amount.
            if (_device != null && !_loggedIN) {
                // From here logout will decrement. A second login call skips the counters but
                // still restarts the timer below.
                _loggedIN = true;

                // forceMetersRequest works as a reference count shared with other users of the
                // device, so every increment here must have a matching decrement in logout.
                for (int i=0; i<8; i++)
                    ((NERackmountInput)((DalvitraDevice)_device).Inputs(i)).forceMetersRequest++;
                // The four DSPs are indexed 0 to 3, matching the loops in the Device setter and
                // logout. Channels without auto leveler support are skipped here and in logout
                // alike, so the counts stay balanced.
                for (int i=0; i<4; i++)
                    for (int j=0; j<_device.getDSP(i).Channels; j++)
                        if (_device.getDSP(i).autoLevSupported)
                            _device.getDSP(i).getFunction(j,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).forceRequestMeters++;
            }
            // Any earlier timer is disposed first, so only one update loop runs even when login is
            // called repeatedly.
            _meterUpdateTimer?.Dispose();
            // A due time of 0 gives an immediate first refresh. A period of 33 ms gives about 30
            // updates per second. The callback runs on a thread pool thread, not the UI thread.
            _meterUpdateTimer = new Timer( new TimerCallback( updateMeters ), null, 0, 33 );
        }

        /// <summary>
        /// logouts this instance.
        /// </summary>
        public void logout() {
            // Decrements happen only after a matching login, so calling logout twice, or without a
            // login, leaves the shared counters unchanged.
            if (_device != null && _loggedIN) {
                // The flag is cleared before the counters fall, so a later logout finds it false
                // and skips them, and login can then raise them again.
                _loggedIN = false;

                // All eight inputs are decremented, matching login's fixed count of eight. Neither
                // loop consults the device's reported input channel count.
                for (int i=0; i<8; i++)
                    ((NERackmountInput)((DalvitraDevice)_device).Inputs(i)).forceMetersRequest--;
                // The loop bounds and the autoLevSupported test must match login's, so each
                // function's count drops by exactly what login added to it.
                for (int i=0; i<4; i++)
                    for (int j=0; j<_device.getDSP(i).Channels; j++)
                        if (_device.getDSP(i).autoLevSupported)
                            _device.getDSP(i).getFunction(j, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).forceRequestMeters--;
            }

            // The timer is stopped whether or not a login happened, so the update loop always ends
            // here.
            _meterUpdateTimer?.Dispose(); // Stop the update
        }

        /// <summary>
        /// Raised by the device's onInstalledOptionsChange event and called directly from
        /// OnHandleCreated and the Device setter. It ends by calling _dsp_blockChange, so one call
        /// refreshes both layout and block colours.
        /// </summary>
        private void _device_onInstalledOptionsChange() {
            // This method can be raised from device threads, possibly before the handle exists or
            // after disposal. BeginInvoke needs a live handle, so those cases return early.
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            if (InvokeRequired) {
                // BeginInvoke queues the call onto the UI thread without blocking the device
                // thread that raised the event.
                BeginInvoke(new delegateUIEvent(_device_onInstalledOptionsChange));
                // Returning here keeps the layout code below off the calling thread. The queued
                // call repeats the guards on the UI thread, where the control may already be
                // disposed.
                return;
            }

            // Columns 5 to 8 are placed at fixed X positions, while Y is taken from the first
            // control of each row. The X values match the designer layout.
            lblInCh5.Location = new Point( 188, lblInCh1.Location.Y );
            // lblInCh1 sits at Y 18 in the designer layout, so lblInCh6 lands at (212, 18), the
            // same spot the designer gave it.
            lblInCh6.Location = new Point( 212, lblInCh1.Location.Y );
            lblInCh7.Location = new Point( 239, lblInCh1.Location.Y );
            lblInCh8.Location = new Point( 263, lblInCh1.Location.Y );
            // The reduction and gain rows take Y from their own channel 5 control, so reduction
            // columns stay at Y 99 and gain columns at Y 37. Only X is reset.
            rindAutoLevRedIn5.Location = new Point( 188, rindAutoLevRedIn5.Location.Y );
            rindAutoLevRedIn6.Location = new Point( 212, rindAutoLevRedIn5.Location.Y );
            rindAutoLevRedIn7.Location = new Point( 239, rindAutoLevRedIn5.Location.Y );
            rindAutoLevRedIn8.Location = new Point( 263, rindAutoLevRedIn5.Location.Y );
            indAutoLevGainIn5.Location = new Point( 188, indAutoLevGainIn5.Location.Y );
            indAutoLevGainIn6.Location = new Point( 212, indAutoLevGainIn5.Location.Y );
            indAutoLevGainIn7.Location = new Point( 239, indAutoLevGainIn5.Location.Y );
            indAutoLevGainIn8.Location = new Point( 263, indAutoLevGainIn5.Location.Y );
            // Output columns 5 to 8 use X 440, 464, 488 and 512, to the right of output columns 1
            // to 4 at 341 to 413.
            rindAutoLevRedOut5.Location = new Point( 440, rindAutoLevRedOut5.Location.Y );
            rindAutoLevRedOut6.Location = new Point( 464, rindAutoLevRedOut5.Location.Y );
            rindAutoLevRedOut7.Location = new Point( 488, rindAutoLevRedOut5.Location.Y );
            rindAutoLevRedOut8.Location = new Point( 512, rindAutoLevRedOut5.Location.Y );
            indAutoLevGainOut5.Location = new Point( 440, indAutoLevGainOut5.Location.Y );
            indAutoLevGainOut6.Location = new Point( 464, indAutoLevGainOut5.Location.Y );
            indAutoLevGainOut7.Location = new Point( 488, indAutoLevGainOut5.Location.Y );
            indAutoLevGainOut8.Location = new Point( 512, indAutoLevGainOut5.Location.Y );
            lblOutCh5.Location = new Point( 440, lblOutCh5.Location.Y );
            lblOutCh6.Location = new Point( 464, lblOutCh5.Location.Y );
            lblOutCh7.Location = new Point( 488, lblOutCh5.Location.Y );
            lblOutCh8.Location = new Point( 512, lblOutCh5.Location.Y );
            // Headers for channels 5 to 8 are set visible on every call. Nothing here checks the
            // device's channel counts.
            lblInCh5.Visible = true;
            lblInCh6.Visible = true;
            lblInCh7.Visible = true;
            lblInCh8.Visible = true;
            lblOutCh5.Visible = true;
            lblOutCh6.Visible = true;
            lblOutCh7.Visible = true;
            lblOutCh8.Visible = true;

            // Layout changes can alter which columns apply, so the block colouring is refreshed
            // after every layout pass.
            _dsp_blockChange();
        }

        /// <summary>
        /// Raised by blockChange on any of the four DSPs and called at the end of the layout
        /// handler. For each DSP it reads the AUTOLEVELER function at indexes 0 to 3 and sets the
        /// visibility and colour of both meters in that column.
        /// </summary>
        private void _dsp_blockChange() {
            // Same thread and lifetime guard as _device_onInstalledOptionsChange, since block
            // changes are raised by any of the four DSPs.
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            // A call from a device thread is queued to the UI thread and returns here. The queued
            // call runs the guard again, since the control may have been disposed in between.
            if (InvokeRequired) {
                BeginInvoke(new delegateUIEvent(_dsp_blockChange));
                return;
            }

            // Channels 1-4
            indAutoLevGainIn1.Visible = true;
            rindAutoLevRedIn1.Visible = true;
            // DSP 0 serves inputs 1 to 4, DSP 1 inputs 5 to 8, DSP 2 outputs 1 to 4 and DSP 3
            // outputs 5 to 8. The function index is the channel within that DSP. A block of -1
            // means the leveler is not placed in the signal path, and its meters turn gray instead
            // of black.
            if (_device.getDSP(0).getFunction(0,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                // The meters are black for any block other than -1, including 0 or any positive
                // index. Only exactly -1 gives gray.
                indAutoLevGainIn1.BackColor = Color.Black;
                rindAutoLevRedIn1.BackColor = Color.Black;
            } else {
                // Gray marks a leveler with block -1. updateMeters still writes values to these
                // meters, so the colour, not a blank meter, is what marks the channel.
                indAutoLevGainIn1.BackColor = Color.Gray;
                rindAutoLevRedIn1.BackColor = Color.Gray;
            }
            indAutoLevGainIn2.Visible = true;
            rindAutoLevRedIn2.Visible = true;
            // Function index 1 on DSP 0 is input 2. The pattern continues with indexes 2 and 3 for
            // inputs 3 and 4.
            if (_device.getDSP(0).getFunction(1,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn2.BackColor = Color.Black;
                rindAutoLevRedIn2.BackColor = Color.Black;
            } else {
                indAutoLevGainIn2.BackColor = Color.Gray;
                rindAutoLevRedIn2.BackColor = Color.Gray;
            }
            indAutoLevGainIn3.Visible = true;
            rindAutoLevRedIn3.Visible = true;
            if (_device.getDSP(0).getFunction(2,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn3.BackColor = Color.Black;
                rindAutoLevRedIn3.BackColor = Color.Black;
            } else {
                indAutoLevGainIn3.BackColor = Color.Gray;
                rindAutoLevRedIn3.BackColor = Color.Gray;
            }
            indAutoLevGainIn4.Visible = true;
            rindAutoLevRedIn4.Visible = true;
            if (_device.getDSP(0).getFunction(3,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn4.BackColor = Color.Black;
                rindAutoLevRedIn4.BackColor = Color.Black;
            } else {
                indAutoLevGainIn4.BackColor = Color.Gray;
                rindAutoLevRedIn4.BackColor = Color.Gray;
            }

            indAutoLevGainOut1.Visible = true;
            rindAutoLevRedOut1.Visible = true;
            // The output columns read DSP 2, not DSP 1. The DSP order is inputs 1 to 4, inputs 5
            // to 8, outputs 1 to 4, outputs 5 to 8, not grouped by direction.
            if (_device.getDSP(2).getFunction(0,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut1.BackColor = Color.Black;
                rindAutoLevRedOut1.BackColor = Color.Black;
            } else {
                indAutoLevGainOut1.BackColor = Color.Gray;
                rindAutoLevRedOut1.BackColor = Color.Gray;
            }
            indAutoLevGainOut2.Visible = true;
            rindAutoLevRedOut2.Visible = true;
            if (_device.getDSP(2).getFunction(1,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut2.BackColor = Color.Black;
                rindAutoLevRedOut2.BackColor = Color.Black;
            } else {
                indAutoLevGainOut2.BackColor = Color.Gray;
                rindAutoLevRedOut2.BackColor = Color.Gray;
            }
            indAutoLevGainOut3.Visible = true;
            rindAutoLevRedOut3.Visible = true;
            if (_device.getDSP(2).getFunction(2,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut3.BackColor = Color.Black;
                rindAutoLevRedOut3.BackColor = Color.Black;
            } else {
                indAutoLevGainOut3.BackColor = Color.Gray;
                rindAutoLevRedOut3.BackColor = Color.Gray;
            }
            indAutoLevGainOut4.Visible = true;
            rindAutoLevRedOut4.Visible = true;
            if (_device.getDSP(2).getFunction(3,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut4.BackColor = Color.Black;
                rindAutoLevRedOut4.BackColor = Color.Black;
            } else {
                indAutoLevGainOut4.BackColor = Color.Gray;
                rindAutoLevRedOut4.BackColor = Color.Gray;
            }


            // Channels 5-8
            indAutoLevGainIn5.Visible = true;
            // Input columns 5 to 8 come from DSP 1 at indexes 0 to 3. Input 5 is therefore
            // function 0 on DSP 1, not function 4 on DSP 0.
            rindAutoLevRedIn5.Visible = true;
            if (_device.getDSP(1).getFunction(0,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn5.BackColor = Color.Black;
                rindAutoLevRedIn5.BackColor = Color.Black;
            } else {
                indAutoLevGainIn5.BackColor = Color.Gray;
                rindAutoLevRedIn5.BackColor = Color.Gray;
            }
            indAutoLevGainIn6.Visible = true;
            rindAutoLevRedIn6.Visible = true;
            if (_device.getDSP(1).getFunction(1,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn6.BackColor = Color.Black;
                rindAutoLevRedIn6.BackColor = Color.Black;
            } else {
                indAutoLevGainIn6.BackColor = Color.Gray;
                rindAutoLevRedIn6.BackColor = Color.Gray;
            }
            indAutoLevGainIn7.Visible = true;
            rindAutoLevRedIn7.Visible = true;
            if (_device.getDSP(1).getFunction(2,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn7.BackColor = Color.Black;
                rindAutoLevRedIn7.BackColor = Color.Black;
            } else {
                indAutoLevGainIn7.BackColor = Color.Gray;
                rindAutoLevRedIn7.BackColor = Color.Gray;
            }
            indAutoLevGainIn8.Visible = true;
            rindAutoLevRedIn8.Visible = true;
            if (_device.getDSP(1).getFunction(3,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainIn8.BackColor = Color.Black;
                rindAutoLevRedIn8.BackColor = Color.Black;
            } else {
                indAutoLevGainIn8.BackColor = Color.Gray;
                rindAutoLevRedIn8.BackColor = Color.Gray;
            }

            // Output columns 5 to 8 come from DSP 3 in the same way. This method does not consult
            // numberOutputChannels, so DSP 3 is read for every device.
            indAutoLevGainOut5.Visible = true;
            rindAutoLevRedOut5.Visible = true;
            if (_device.getDSP(3).getFunction(0,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut5.BackColor = Color.Black;
                rindAutoLevRedOut5.BackColor = Color.Black;
            } else {
                indAutoLevGainOut5.BackColor = Color.Gray;
                rindAutoLevRedOut5.BackColor = Color.Gray;
            }
            indAutoLevGainOut6.Visible = true;
            rindAutoLevRedOut6.Visible = true;
            if (_device.getDSP(3).getFunction(1,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut6.BackColor = Color.Black;
                rindAutoLevRedOut6.BackColor = Color.Black;
            } else {
                indAutoLevGainOut6.BackColor = Color.Gray;
                rindAutoLevRedOut6.BackColor = Color.Gray;
            }
            indAutoLevGainOut7.Visible = true;
            rindAutoLevRedOut7.Visible = true;
            if (_device.getDSP(3).getFunction(2,CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut7.BackColor = Color.Black;
                rindAutoLevRedOut7.BackColor = Color.Black;
            } else {
                indAutoLevGainOut7.BackColor = Color.Gray;
                rindAutoLevRedOut7.BackColor = Color.Gray;
            }
            indAutoLevGainOut8.Visible = true;
            rindAutoLevRedOut8.Visible = true;
            if (_device.getDSP(3).getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1) {
                indAutoLevGainOut8.BackColor = Color.Black;
                rindAutoLevRedOut8.BackColor = Color.Black;
            } else {
                indAutoLevGainOut8.BackColor = Color.Gray;
                rindAutoLevRedOut8.BackColor = Color.Gray;
            }
        }

        /// <summary>
        /// This flag is set only by login and cleared only by logout, and it makes the two calls
        /// pair up.
        /// </summary>
        private bool _loggedIN;
        /// <summary>
        /// This flag is set for the duration of one updateMeters pass and is used to skip
        /// overlapping timer ticks.
        /// </summary>
        protected bool meterInProgress;

        /// <summary>
        /// This is the timer callback, raised on a thread pool thread about every 33 ms and passed
        /// on to the UI thread before any meter is set. Each channel's signed gain is split across
        /// two meters.
        /// </summary>
        private void updateMeters(object state) {
            // The guard first runs on the timer thread. Ticks before the handle exists, or after
            // disposal, do nothing. This includes a tick that arrives shortly after logout has
            // disposed the timer.
            if (!IsHandleCreated || IsDisposed) return;
            // Timer ticks arrive on thread pool threads, so this branch is the normal path. Only
            // the queued call goes on to the meter code.
            if (InvokeRequired) {
                try {
                    // The state object is passed through unchanged so the queued call matches the
                    // timer callback signature. With 33 ms ticks, a busy UI thread can collect
                    // several queued calls, which then run one after another.
                    BeginInvoke(new TimerCallback(updateMeters), state);
                } catch (InvalidOperationException) {
                    // The handle was destroyed after the check above.
                }
                // The timer thread returns at once and does not wait for the UI update.
                return;
            }
            // With no device the queued call does nothing. That is the case when login ran before
            // Device was set, since login starts the timer even without a device.
            if (_device != null) {
                // Passes run one after another on the UI thread. The flag only stops a pass that
                // is entered again while one is still running.
                if (meterInProgress) return;
                // The flag is set before any read, so the early return above catches a pass that
                // is entered again while this one is running.
                meterInProgress = true;

                // The finally block clears the flag even if a read throws, so one failure does not
                // stop all later updates.
                try {
                    // DSP 1 (inputs 1-4)
                    DalvitraDSP currentDSP = _device.getDSP(0);
                    // The function is cast to autoLevelerFunc to read Meter_gain_dB, in dB. The
                    // gain meters are set up with a maximum of 27, matching the "+27" scale label.
                    float level = ((autoLevelerFunc)currentDSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    // A negative gain drives only the reduction meter, using its magnitude. A zero
                    // or positive gain drives only the gain meter. The cast truncates toward zero.
                    // For example, -6.7 dB shows 6 on the reduction meter, and +3.9 dB shows 3 on
                    // the gain meter. A value between -1 and 0 shows 0 on both meters.
                    if (level < 0.0f) {
                        // The reduction value is the positive size of the gain, so -12.3 dB gives
                        // 12 and -0.4 dB gives 0.
                        rindAutoLevRedIn1.Value = (int)-level;
                        // The gain meter is zeroed so that only one meter of the pair shows a
                        // reading at a time.
                        indAutoLevGainIn1.Value = 0;
                    } else {
                        rindAutoLevRedIn1.Value = 0;
                        // 27.5 dB gives 27, which matches the +27 mark at the top of the left
                        // scale.
                        indAutoLevGainIn1.Value = (int)level;
                    }
                    // The same split applies to input 2. Each channel rereads Meter_gain_dB from
                    // the device model on every pass.
                    level = ((autoLevelerFunc)currentDSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedIn2.Value = (int)-level;
                        indAutoLevGainIn2.Value = 0;
                    } else {
                        rindAutoLevRedIn2.Value = 0;
                        indAutoLevGainIn2.Value = (int)level;
                    }
                    level = ((autoLevelerFunc)currentDSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedIn3.Value = (int)-level;
                        indAutoLevGainIn3.Value = 0;
                    } else {
                        rindAutoLevRedIn3.Value = 0;
                        indAutoLevGainIn3.Value = (int)level;
                    }
                    level = ((autoLevelerFunc)currentDSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedIn4.Value = (int)-level;
                        indAutoLevGainIn4.Value = 0;
                    } else {
                        rindAutoLevRedIn4.Value = 0;
                        indAutoLevGainIn4.Value = (int)level;
                    }

                    // Inputs 5 to 8 are read from DSP 1 only when the device reports more than
                    // four input channels. Otherwise those meters keep their last values.
                    if (((DalvitraDevice)_device).numberInputChannels() > 4) {
                        // DSP 2 (inputs 5-8)
                        currentDSP = _device.getDSP(1);
                        // This block reuses currentDSP and level from above. Only the DSP index
                        // changes, and the function indexes restart at 0.
                        level = ((autoLevelerFunc)currentDSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedIn5.Value = (int)-level;
                            indAutoLevGainIn5.Value = 0;
                        } else {
                            rindAutoLevRedIn5.Value = 0;
                            indAutoLevGainIn5.Value = (int)level;
                        }
                        level = ((autoLevelerFunc)currentDSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedIn6.Value = (int)-level;
                            indAutoLevGainIn6.Value = 0;
                        } else {
                            rindAutoLevRedIn6.Value = 0;
                            indAutoLevGainIn6.Value = (int)level;
                        }
                        level = ((autoLevelerFunc)currentDSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedIn7.Value = (int)-level;
                            indAutoLevGainIn7.Value = 0;
                        } else {
                            rindAutoLevRedIn7.Value = 0;
                            indAutoLevGainIn7.Value = (int)level;
                        }
                        level = ((autoLevelerFunc)currentDSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedIn8.Value = (int)-level;
                            indAutoLevGainIn8.Value = 0;
                        } else {
                            rindAutoLevRedIn8.Value = 0;
                            indAutoLevGainIn8.Value = (int)level;
                        }
                    }

                    // DSP 3 (outputs 1-4)
                    currentDSP = _device.getDSP(2);

                    // Output 1 is function 0 of DSP 2. Outputs 1 to 4 are read whatever
                    // numberOutputChannels returns, unlike outputs 5 to 8.
                    level = ((autoLevelerFunc)currentDSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedOut1.Value = (int)-level;
                        indAutoLevGainOut1.Value = 0;
                    } else {
                        rindAutoLevRedOut1.Value = 0;
                        indAutoLevGainOut1.Value = (int)level;
                    }
                    level = ((autoLevelerFunc)currentDSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedOut2.Value = (int)-level;
                        indAutoLevGainOut2.Value = 0;
                    } else {
                        rindAutoLevRedOut2.Value = 0;
                        indAutoLevGainOut2.Value = (int)level;
                    }
                    level = ((autoLevelerFunc)currentDSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedOut3.Value = (int)-level;
                        indAutoLevGainOut3.Value = 0;
                    } else {
                        rindAutoLevRedOut3.Value = 0;
                        indAutoLevGainOut3.Value = (int)level;
                    }
                    level = ((autoLevelerFunc)currentDSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (level < 0.0f) {
                        rindAutoLevRedOut4.Value = (int)-level;
                        indAutoLevGainOut4.Value = 0;
                    } else {
                        rindAutoLevRedOut4.Value = 0;
                        indAutoLevGainOut4.Value = (int)level;
                    }

                    // Outputs 5 to 8 come from DSP 3 under the same rule, using the output channel
                    // count.
                    if (((DalvitraDevice)_device).numberOutputChannels() > 4) {
                        // DSP 4 (outputs 5-8)
                        currentDSP = _device.getDSP(3);
                        // Output column 5 is driven by function 0 of DSP 3, and columns 6 to 8 by
                        // functions 1 to 3.
                        level = ((autoLevelerFunc)currentDSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedOut5.Value = (int)-level;
                            indAutoLevGainOut5.Value = 0;
                        } else {
                            rindAutoLevRedOut5.Value = 0;
                            indAutoLevGainOut5.Value = (int)level;
                        }
                        level = ((autoLevelerFunc)currentDSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedOut6.Value = (int)-level;
                            indAutoLevGainOut6.Value = 0;
                        } else {
                            rindAutoLevRedOut6.Value = 0;
                            indAutoLevGainOut6.Value = (int)level;
                        }
                        level = ((autoLevelerFunc)currentDSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if (level < 0.0f) {
                            rindAutoLevRedOut7.Value = (int)-level;
                            indAutoLevGainOut7.Value = 0;
                        } else {
                            rindAutoLevRedOut7.Value = 0;
                            indAutoLevGainOut7.Value = (int)level;
                        }
                        // Output 8 is function 3 of DSP 3 and is the last read of a pass. No meter
                        // changes again until the next queued tick.
                        level = ((autoLevelerFunc)currentDSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                        if(level < 0.0f){
                            rindAutoLevRedOut8.Value = (int)-level;
                            indAutoLevGainOut8.Value = 0;
                        } else {
                            rindAutoLevRedOut8.Value = 0;
                            indAutoLevGainOut8.Value = (int)level;
                        }
                    }
                } finally {
                    meterInProgress = false;
                }
            }
        }
    }

}
