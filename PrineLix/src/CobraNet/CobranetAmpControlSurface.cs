/*
 * Builds a Windows Forms panel that shows and edits a two-channel amplifier fed by network audio
 * receivers. The device setter attaches an amplifier, and initDisplay reads its state into the
 * controls and subscribes to its change events. Those events come back through Invoke or
 * BeginInvoke to UI-thread methods that refresh the display. User edits flow the other way through
 * handlers that write to the device: source radios and backup checkboxes, mute buttons, name boxes
 * and the routing matrix. The _localMapChange flag is shared by the map rebuild and the matrix
 * handler so that each does not undo the other. initDisplay does nothing until both a device and a
 * window handle exist.
 */
using CalmeVan.Delegates;
using CalmeVan;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using PrineLix.DisplayControls;

namespace PrineLix.CobraNet
{
    #region Cobranet control surface
    /// <summary>
    /// surface for controlling cobranet amplifier
    /// </summary>
    public class CobranetAmpControlSurface : ThemedControl
    {
        #region Declarations
        /// <summary>
        /// Only stored and returned by the Clipboard property; no other member of this class reads
        /// it.
        /// </summary>
        protected clipboard _clipboard;

        /// <summary>
        /// The amplifier currently shown, or null before one is assigned; most handlers test it for
        /// null before touching the device.
        /// </summary>
        private AmpCobranetDevice _device;

        /// <summary>
        /// Taken from the device in initDisplay and set back to null in the device setter; while it
        /// is null, _AccessChange leaves every control's Enabled state unchanged.
        /// </summary>
        private deviceAccess _access;

        #region Delegates

        /// <summary>
        /// surface change delegate
        /// </summary>
        [Category("Dalvitra")]
        public event delegateUIEvent onControlSurfaceSwitch;
        
        #endregion

        #region Controls
        private ControlSurfaceLink controlSurfaceLink2;
        private ControlSurfaceLink controlSurfaceLink1;
        private CheckBox ckMute2;
        private CheckBox ckMute1;
        private TriColorLed ledSig1;
        private TriColorLed ledSig2;
        private TextBox txtOut2;
        private TextBox txtOut1;
        private CobranetReceiverControl cnRxA;
        private CobranetReceiverControl cnRxB;
        private RadioButton rbCh2CN;
        private RadioButton rbCh2Analog;
        private RadioButton rbCh1Analog;
        private RadioButton rbCh1CN;
        private audioMatrix audioMatrix1;
        private Panel panel1;
        private RadioButton rbCh2None;
        private Panel panel2;
        private RadioButton rbCh1None;
        private CheckBox chkCh2AnalogBackup;
        private TriColorLed ledCh2SelCN;
        private TriColorLed ledCh2SelAnalog;
        private TriColorLed ledCh1SelCN;
        private TriColorLed ledCh1SelAnalog;
        private CheckBox chkCh1AnalogBackup;
        /// <summary>
        /// Shared guard between _onMapChange and audioMatrix1_connectionChanged; both run on the UI
        /// thread, so a plain bool is enough to pair them.
        /// </summary>
        private bool _localMapChange;
        private Label label1;
        private Label label2;
        private readonly Container components = null;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the child controls, switches to double-buffered user painting, then registers
        /// the matrix endpoints; no device is attached here, so the controls show designer defaults
        /// until the device property is set.
        /// </summary>
        public CobranetAmpControlSurface()
        {
            // Must run first, because every following line uses audioMatrix1, which
            // InitializeComponent creates.
            InitializeComponent();

            // Disabled so one network channel cannot be routed to every output at once.
            audioMatrix1.SupportsRouteAll = false;

            // ResizeRedraw is needed because OnPaint positions its frame and lines from
            // audioMatrix1's location, so a partial repaint after a resize would leave stale
            // lines; UpdateStyles applies the new flags at once.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // Sixteen left endpoints, eight per receiver: channels 1 to 8 in olive for receiver A
            // and 9 to 16 in firebrick for receiver B, matching the receiver panel colours. The Y
            // positions line up with the stub lines drawn in OnPaint.
            matrixEndPoint ep;
            // _onMapChange and audioMatrix1_connectionChanged turn a receiver and sub-channel into
            // a left-side number with (receiver - 1) * 8 + subChannel, so the grouping of eight
            // endpoints per receiver in this order must stay as it is.
            ep = new matrixEndPoint();         
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 10);
            ep.Channel = 1;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 29);
            ep.Channel = 2;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 48);
            ep.Channel = 3;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 66);
            ep.Channel = 4;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 84);
            ep.Channel = 5;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 102);
            ep.Channel = 6;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 120);
            ep.Channel = 7;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.DarkOliveGreen;
            ep.Location = new Point(4, 138);
            ep.Channel = 8;
            audioMatrix1.addLeftEndPoint(ep);

            // The ninth endpoint starts the second receiver's group of eight.
            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 157);
            ep.Channel = 9;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 176);
            ep.Channel = 10;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 195);
            ep.Channel = 11;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 213);
            ep.Channel = 12;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 231);
            ep.Channel = 13;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 248);
            ep.Channel = 14;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 266);
            ep.Channel = 15;
            audioMatrix1.addLeftEndPoint(ep);

            ep = new matrixEndPoint();
            ep.EndPointColor = Color.Firebrick;
            ep.Location = new Point(4, 284);
            ep.Channel = 16;
            audioMatrix1.addLeftEndPoint(ep);

            // The two right endpoints are the amplifier channels; each takes a single source, so
            // route lookups read only the first route.
            ep = new matrixEndPoint();
            ep.AllowMultipleConnections = false;
            ep.EndPointColor = Color.Gray;
            // The first right endpoint added is addressed as index 0 by addRoute and
            // getRouteFromRight and stands for device channel 0; the second, at Y 258, is index 1
            // for device channel 1.
            ep.Location = new Point(4, 88);
            ep.Channel = 1;
            audioMatrix1.addRightEndPoint(ep);

            ep = new matrixEndPoint();
            ep.AllowMultipleConnections = false;
            ep.EndPointColor = Color.Gray;
            ep.Location = new Point(4, 258);
            ep.Channel = 2;
            audioMatrix1.addRightEndPoint(ep);
        }

        #endregion

        #region Proxy Properties
        /// <summary>
        /// Clipboard object
        /// </summary>
        public clipboard Clipboard
        {
            // No check is made here, so null is stored as given.
            set { _clipboard = value; }
            get { return _clipboard; }
        }


        #endregion

        #region Dispose
        /// <summary>
        /// On an explicit dispose, detaches the background image and disposes the designer
        /// container before the base class cleans up; device handlers that still arrive are dropped
        /// by their IsDisposed and Disposing checks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.BackgroundImage != null)
                {
                    BackgroundImage = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout, which also wires the event handlers. The channel 1 source controls sit
        /// in panel2 at Y 57 and the channel 2 controls in panel1 at Y 225, so the panel names are
        /// crossed. ckMute1 is bound to ckMuteAmpOut0_CheckedChanged (device channel 0) and ckMute2
        /// to ckMuteAmpOut1_CheckedChanged (device channel 1). Neither None radio has a
        /// CheckedChanged handler; selecting None reaches the device only through the previously
        /// checked radio's unchecked event. Mute buttons and name boxes sit at Y 80 and Y 248,
        /// inside the frame that OnPaint draws.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbCh2CN = new System.Windows.Forms.RadioButton();
            this.rbCh2Analog = new System.Windows.Forms.RadioButton();
            this.controlSurfaceLink2 = new PrineLix.DisplayControls.ControlSurfaceLink();
            this.ckMute2 = new System.Windows.Forms.CheckBox();
            this.ledSig2 = new PrineLix.DisplayControls.TriColorLed();
            this.txtOut2 = new System.Windows.Forms.TextBox();
            this.controlSurfaceLink1 = new PrineLix.DisplayControls.ControlSurfaceLink();
            this.ckMute1 = new System.Windows.Forms.CheckBox();
            this.ledSig1 = new PrineLix.DisplayControls.TriColorLed();
            this.txtOut1 = new System.Windows.Forms.TextBox();
            this.rbCh1Analog = new System.Windows.Forms.RadioButton();
            this.rbCh1CN = new System.Windows.Forms.RadioButton();
            this.cnRxA = new PrineLix.CobraNet.CobranetReceiverControl();
            this.cnRxB = new PrineLix.CobraNet.CobranetReceiverControl();
            this.audioMatrix1 = new PrineLix.DisplayControls.audioMatrix();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCh2AnalogBackup = new System.Windows.Forms.CheckBox();
            this.ledCh2SelCN = new PrineLix.DisplayControls.TriColorLed();
            this.ledCh2SelAnalog = new PrineLix.DisplayControls.TriColorLed();
            this.rbCh2None = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ledCh1SelCN = new PrineLix.DisplayControls.TriColorLed();
            this.ledCh1SelAnalog = new PrineLix.DisplayControls.TriColorLed();
            this.chkCh1AnalogBackup = new System.Windows.Forms.CheckBox();
            this.rbCh1None = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbCh2CN
            // 
            this.rbCh2CN.BackColor = System.Drawing.Color.Transparent;
            this.rbCh2CN.Location = new System.Drawing.Point(3, 44);
            this.rbCh2CN.Name = "rbCh2CN";
            this.rbCh2CN.Size = new System.Drawing.Size(90, 16);
            this.rbCh2CN.TabIndex = 221;
            this.rbCh2CN.Text = "CobraNet";
            this.rbCh2CN.CheckedChanged += new System.EventHandler(this.Ch2SrcCheckChanged);
            // 
            // rbCh2Analog
            // 
            this.rbCh2Analog.BackColor = System.Drawing.Color.Transparent;
            this.rbCh2Analog.Location = new System.Drawing.Point(3, 24);
            this.rbCh2Analog.Name = "rbCh2Analog";
            this.rbCh2Analog.Size = new System.Drawing.Size(90, 18);
            this.rbCh2Analog.TabIndex = 220;
            this.rbCh2Analog.Text = "Analog Input";
            this.rbCh2Analog.CheckedChanged += new System.EventHandler(this.Ch2SrcCheckChanged);
            // 
            // controlSurfaceLink2
            // 
            this.controlSurfaceLink2.BackColor = System.Drawing.Color.Silver;
            this.controlSurfaceLink2.FillColor = System.Drawing.Color.WhiteSmoke;
            this.controlSurfaceLink2.Location = new System.Drawing.Point(610, 251);
            this.controlSurfaceLink2.Name = "controlSurfaceLink2";
            this.controlSurfaceLink2.ShadeColor = System.Drawing.Color.Gainsboro;
            this.controlSurfaceLink2.Size = new System.Drawing.Size(15, 15);
            this.controlSurfaceLink2.TabIndex = 194;
            this.controlSurfaceLink2.Click += new System.EventHandler(this.controlSurfaceLink2_Click);
            // 
            // ckMute2
            // 
            this.ckMute2.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute2.BackColor = System.Drawing.Color.White;
            this.ckMute2.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ckMute2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ckMute2.Location = new System.Drawing.Point(631, 248);
            this.ckMute2.Name = "ckMute2";
            this.ckMute2.Size = new System.Drawing.Size(47, 21);
            this.ckMute2.TabIndex = 10;
            this.ckMute2.Text = "Mute";
            this.ckMute2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ckMute2.CheckedChanged += new System.EventHandler(this.ckMuteAmpOut1_CheckedChanged);
            // 
            // ledSig2
            // 
            this.ledSig2.Active = 0;
            this.ledSig2.BackColor = System.Drawing.Color.Silver;
            this.ledSig2.ColorOff = System.Drawing.Color.Lavender;
            this.ledSig2.ColorOn = System.Drawing.Color.Lime;
            this.ledSig2.ColorOn1 = System.Drawing.Color.Red;
            this.ledSig2.Location = new System.Drawing.Point(594, 254);
            this.ledSig2.Name = "ledSig2";
            this.ledSig2.Size = new System.Drawing.Size(10, 10);
            this.ledSig2.TabIndex = 213;
            // 
            // txtOut2
            // 
            this.txtOut2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtOut2.Location = new System.Drawing.Point(684, 248);
            this.txtOut2.MaxLength = 20;
            this.txtOut2.Name = "txtOut2";
            this.txtOut2.Size = new System.Drawing.Size(70, 20);
            this.txtOut2.TabIndex = 4;
            this.txtOut2.Leave += new System.EventHandler(this.txtOut2_Leave);
            this.txtOut2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOut2_KeyDown);
            // 
            // controlSurfaceLink1
            // 
            this.controlSurfaceLink1.BackColor = System.Drawing.Color.Silver;
            this.controlSurfaceLink1.FillColor = System.Drawing.Color.WhiteSmoke;
            this.controlSurfaceLink1.Location = new System.Drawing.Point(610, 83);
            this.controlSurfaceLink1.Name = "controlSurfaceLink1";
            this.controlSurfaceLink1.ShadeColor = System.Drawing.Color.Gainsboro;
            this.controlSurfaceLink1.Size = new System.Drawing.Size(15, 15);
            this.controlSurfaceLink1.TabIndex = 194;
            this.controlSurfaceLink1.Click += new System.EventHandler(this.controlSurfaceLink1_Click);
            // 
            // ckMute1
            // 
            this.ckMute1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute1.BackColor = System.Drawing.Color.White;
            this.ckMute1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ckMute1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute1.Location = new System.Drawing.Point(631, 80);
            this.ckMute1.Name = "ckMute1";
            this.ckMute1.Size = new System.Drawing.Size(47, 21);
            this.ckMute1.TabIndex = 10;
            this.ckMute1.Text = "Mute";
            this.ckMute1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ckMute1.CheckedChanged += new System.EventHandler(this.ckMuteAmpOut0_CheckedChanged);
            // 
            // ledSig1
            // 
            this.ledSig1.Active = 0;
            this.ledSig1.BackColor = System.Drawing.Color.Silver;
            this.ledSig1.ColorOff = System.Drawing.Color.Lavender;
            this.ledSig1.ColorOn = System.Drawing.Color.Lime;
            this.ledSig1.ColorOn1 = System.Drawing.Color.Red;
            this.ledSig1.Location = new System.Drawing.Point(594, 85);
            this.ledSig1.Name = "ledSig1";
            this.ledSig1.Size = new System.Drawing.Size(10, 10);
            this.ledSig1.TabIndex = 213;
            // 
            // txtOut1
            // 
            this.txtOut1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtOut1.Location = new System.Drawing.Point(684, 80);
            this.txtOut1.MaxLength = 20;
            this.txtOut1.Name = "txtOut1";
            this.txtOut1.Size = new System.Drawing.Size(70, 20);
            this.txtOut1.TabIndex = 4;
            this.txtOut1.Leave += new System.EventHandler(this.txtOut1_Leave);
            this.txtOut1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOut1_KeyDown);
            // 
            // rbCh1Analog
            // 
            this.rbCh1Analog.BackColor = System.Drawing.Color.Transparent;
            this.rbCh1Analog.Location = new System.Drawing.Point(3, 24);
            this.rbCh1Analog.Name = "rbCh1Analog";
            this.rbCh1Analog.Size = new System.Drawing.Size(90, 18);
            this.rbCh1Analog.TabIndex = 220;
            this.rbCh1Analog.Text = "Analog Input";
            this.rbCh1Analog.CheckedChanged += new System.EventHandler(this.Ch1SrcCheckChanged);
            // 
            // rbCh1CN
            // 
            this.rbCh1CN.BackColor = System.Drawing.Color.Transparent;
            this.rbCh1CN.Location = new System.Drawing.Point(3, 44);
            this.rbCh1CN.Name = "rbCh1CN";
            this.rbCh1CN.Size = new System.Drawing.Size(90, 16);
            this.rbCh1CN.TabIndex = 221;
            this.rbCh1CN.Text = "CobraNet";
            this.rbCh1CN.CheckedChanged += new System.EventHandler(this.Ch1SrcCheckChanged);
            // 
            // cnRxA
            // 
            this.cnRxA.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.cnRxA.CobarnetReceiver = null;
            this.cnRxA.Location = new System.Drawing.Point(11, 24);
            this.cnRxA.Name = "cnRxA";
            this.cnRxA.Size = new System.Drawing.Size(244, 146);
            this.cnRxA.TabIndex = 327;
            // 
            // cnRxB
            // 
            this.cnRxB.BackColor = System.Drawing.Color.Firebrick;
            this.cnRxB.CobarnetReceiver = null;
            this.cnRxB.Location = new System.Drawing.Point(11, 171);
            this.cnRxB.Name = "cnRxB";
            this.cnRxB.Size = new System.Drawing.Size(244, 146);
            this.cnRxB.TabIndex = 328;
            // 
            // audioMatrix1
            // 
            this.audioMatrix1.BackColor = System.Drawing.Color.Transparent;
            this.audioMatrix1.DrawOutsideLines = true;
            this.audioMatrix1.Location = new System.Drawing.Point(261, 17);
            this.audioMatrix1.Name = "audioMatrix1";
            this.audioMatrix1.Size = new System.Drawing.Size(119, 307);
            this.audioMatrix1.TabIndex = 367;
            this.audioMatrix1.connectionChanged += new CalmeVan.Delegates.delegateUIEvent(this.audioMatrix1_connectionChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkCh2AnalogBackup);
            this.panel1.Controls.Add(this.ledCh2SelCN);
            this.panel1.Controls.Add(this.ledCh2SelAnalog);
            this.panel1.Controls.Add(this.rbCh2None);
            this.panel1.Controls.Add(this.rbCh2CN);
            this.panel1.Controls.Add(this.rbCh2Analog);
            this.panel1.Location = new System.Drawing.Point(432, 225);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(117, 80);
            this.panel1.TabIndex = 372;
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(87, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 227;
            this.label1.Text = "Sel.";
            // 
            // chkCh2AnalogBackup
            // 
            this.chkCh2AnalogBackup.Location = new System.Drawing.Point(19, 60);
            this.chkCh2AnalogBackup.Name = "chkCh2AnalogBackup";
            this.chkCh2AnalogBackup.Size = new System.Drawing.Size(99, 17);
            this.chkCh2AnalogBackup.TabIndex = 226;
            this.chkCh2AnalogBackup.Text = "Analog Backup";
            this.chkCh2AnalogBackup.CheckedChanged += new System.EventHandler(this.chkCh2AnalogBackup_CheckedChanged);
            // 
            // ledCh2SelCN
            // 
            this.ledCh2SelCN.Active = 0;
            this.ledCh2SelCN.BackColor = System.Drawing.Color.Silver;
            this.ledCh2SelCN.ColorOff = System.Drawing.Color.Lavender;
            this.ledCh2SelCN.ColorOn = System.Drawing.Color.Lime;
            this.ledCh2SelCN.ColorOn1 = System.Drawing.Color.Red;
            this.ledCh2SelCN.Location = new System.Drawing.Point(94, 48);
            this.ledCh2SelCN.Name = "ledCh2SelCN";
            this.ledCh2SelCN.Size = new System.Drawing.Size(10, 10);
            this.ledCh2SelCN.TabIndex = 225;
            // 
            // ledCh2SelAnalog
            // 
            this.ledCh2SelAnalog.Active = 0;
            this.ledCh2SelAnalog.BackColor = System.Drawing.Color.Silver;
            this.ledCh2SelAnalog.ColorOff = System.Drawing.Color.Lavender;
            this.ledCh2SelAnalog.ColorOn = System.Drawing.Color.Lime;
            this.ledCh2SelAnalog.ColorOn1 = System.Drawing.Color.Red;
            this.ledCh2SelAnalog.Location = new System.Drawing.Point(94, 28);
            this.ledCh2SelAnalog.Name = "ledCh2SelAnalog";
            this.ledCh2SelAnalog.Size = new System.Drawing.Size(10, 10);
            this.ledCh2SelAnalog.TabIndex = 224;
            // 
            // rbCh2None
            // 
            this.rbCh2None.BackColor = System.Drawing.Color.Transparent;
            this.rbCh2None.Location = new System.Drawing.Point(3, 6);
            this.rbCh2None.Name = "rbCh2None";
            this.rbCh2None.Size = new System.Drawing.Size(77, 16);
            this.rbCh2None.TabIndex = 223;
            this.rbCh2None.Text = "None";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Silver;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.ledCh1SelCN);
            this.panel2.Controls.Add(this.ledCh1SelAnalog);
            this.panel2.Controls.Add(this.chkCh1AnalogBackup);
            this.panel2.Controls.Add(this.rbCh1None);
            this.panel2.Controls.Add(this.rbCh1Analog);
            this.panel2.Controls.Add(this.rbCh1CN);
            this.panel2.Location = new System.Drawing.Point(432, 57);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(117, 80);
            this.panel2.TabIndex = 373;
            // 
            // label2
            // 
            this.label2.AutoSize = false;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(87, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 228;
            this.label2.Text = "Sel.";
            // 
            // ledCh1SelCN
            // 
            this.ledCh1SelCN.Active = 0;
            this.ledCh1SelCN.BackColor = System.Drawing.Color.Silver;
            this.ledCh1SelCN.ColorOff = System.Drawing.Color.Lavender;
            this.ledCh1SelCN.ColorOn = System.Drawing.Color.Lime;
            this.ledCh1SelCN.ColorOn1 = System.Drawing.Color.Red;
            this.ledCh1SelCN.Location = new System.Drawing.Point(98, 48);
            this.ledCh1SelCN.Name = "ledCh1SelCN";
            this.ledCh1SelCN.Size = new System.Drawing.Size(10, 10);
            this.ledCh1SelCN.TabIndex = 226;
            // 
            // ledCh1SelAnalog
            // 
            this.ledCh1SelAnalog.Active = 0;
            this.ledCh1SelAnalog.BackColor = System.Drawing.Color.Silver;
            this.ledCh1SelAnalog.ColorOff = System.Drawing.Color.Lavender;
            this.ledCh1SelAnalog.ColorOn = System.Drawing.Color.Lime;
            this.ledCh1SelAnalog.ColorOn1 = System.Drawing.Color.Red;
            this.ledCh1SelAnalog.Location = new System.Drawing.Point(98, 28);
            this.ledCh1SelAnalog.Name = "ledCh1SelAnalog";
            this.ledCh1SelAnalog.Size = new System.Drawing.Size(10, 10);
            this.ledCh1SelAnalog.TabIndex = 225;
            // 
            // chkCh1AnalogBackup
            // 
            this.chkCh1AnalogBackup.Location = new System.Drawing.Point(17, 62);
            this.chkCh1AnalogBackup.Name = "chkCh1AnalogBackup";
            this.chkCh1AnalogBackup.Size = new System.Drawing.Size(99, 17);
            this.chkCh1AnalogBackup.TabIndex = 224;
            this.chkCh1AnalogBackup.Text = "Analog Backup";
            this.chkCh1AnalogBackup.CheckedChanged += new System.EventHandler(this.chkCh1AnalogBackup_CheckedChanged);
            // 
            // rbCh1None
            // 
            this.rbCh1None.BackColor = System.Drawing.Color.Transparent;
            this.rbCh1None.Location = new System.Drawing.Point(3, 6);
            this.rbCh1None.Name = "rbCh1None";
            this.rbCh1None.Size = new System.Drawing.Size(90, 16);
            this.rbCh1None.TabIndex = 223;
            this.rbCh1None.Text = "None";
            // 
            // CobranetAmpControlSurface
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.audioMatrix1);
            this.Controls.Add(this.cnRxB);
            this.Controls.Add(this.cnRxA);
            this.Controls.Add(this.controlSurfaceLink2);
            this.Controls.Add(this.ckMute2);
            this.Controls.Add(this.ledSig2);
            this.Controls.Add(this.txtOut2);
            this.Controls.Add(this.ledSig1);
            this.Controls.Add(this.txtOut1);
            this.Controls.Add(this.controlSurfaceLink1);
            this.Controls.Add(this.ckMute1);
            this.Name = "CobranetAmpControlSurface";
            this.Size = new System.Drawing.Size(797, 400);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Draw specific elements
        /// <summary>
        /// Hand-draws the decoration that child controls cannot: a silver rounded frame behind the
        /// amplifier controls, sixteen stubs into the matrix, connector lines, two input symbols
        /// and the text labels. Every position is a fixed pixel offset from a child control or a
        /// constant, so moving a control in the designer means adjusting these numbers too.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // One black brush serves outlines, text and the symbol dots; the using block disposes
            // it after all drawing is done.
            using (SolidBrush sb = new SolidBrush(Color.Black))
            {
                // ExtendedGraphics wraps the same Graphics to supply the rounded rectangle calls;
                // straight lines and text go to e.Graphics directly.
                ExtendedGraphics g = new ExtendedGraphics(e.Graphics);
                // With the designer layout (matrix at X 261, width 119) the frame starts at X 261
                // + 119 + 190 = 570 and is 186 wide, reaching X 756, and runs from Y 56 to 321.
                // That encloses the signal LEDs at 594, the links at 610, the mutes at 631 and the
                // name boxes ending at 754.
                using (SolidBrush sbBack = new SolidBrush(Color.Silver))
                {
                    // Drawing coordinates are offset by AutoScrollPosition so the hand-drawn frame
                    // scrolls with the child controls.
                    g.FillRoundRectangle(sbBack, audioMatrix1.Location.X + audioMatrix1.Width + 190,
                        56 + AutoScrollPosition.Y, 186, 265, 4);
                }
                // The 1-pixel black pen is reused for the frame outline, the stubs and every
                // connector line below.
                using (Pen p = new Pen(sb, 1))
                {
                    g.DrawRoundRectangle(p, audioMatrix1.Location.X + audioMatrix1.Width + 190,
                        56 + AutoScrollPosition.Y, 186, 265, 4);

                    // Short stubs into the left edge of the matrix, one per left endpoint row.
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 32 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 32 + AutoScrollPosition.Y);
                    // Each stub runs from 6 pixels left of the matrix to its left edge, X 255 to
                    // 261 with the designer layout; the Y values step by 18 or 19 like the left
                    // endpoint positions.
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 51 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 51 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 70 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 70 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 88 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 88 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 106 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 106 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 124 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 124 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 142 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 142 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 160 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 160 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 179 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 179 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 198 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 198 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 217 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 217 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 235 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 235 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 253 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 253 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 270 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 270 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 288 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 288 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X - 6, 306 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X, 306 + AutoScrollPosition.Y);

                    // panel lines
                    e.Graphics.DrawLine(p, 
                        audioMatrix1.Location.X + audioMatrix1.Width + 36,
                            rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 9,
                        audioMatrix1.Location.X + audioMatrix1.Width + 370,
                            rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 9);

                    // Horizontal line from the matrix's right edge 120 pixels to the right, X 380
                    // to 500 with the designer layout, at Y 110 for the upper amplifier channel.
                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width,
                            110 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X + audioMatrix1.Width + 120,
                            110 + AutoScrollPosition.Y);

                    // rbCh1Analog sits at Y 24 and panel1 at Y 225, so the line above this one
                    // lies at Y 24 + 225 + 9 = 258, level with the lower panel's Analog Input
                    // button. This line is 45 pixels lower, at Y 303, from X 560 to 750.
                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width + 180,
                            rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 9 + 45,
                            audioMatrix1.Location.X + audioMatrix1.Width + 370,
                            rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 9 + 45);

                    // Vertical segment at X 560 that joins the Y 258 and Y 303 lines into one
                    // connector.
                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width + 180,
                            rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 9,
                            audioMatrix1.Location.X + audioMatrix1.Width + 180,
                            rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 9 + 45);

                    // Same connector set for the upper panel: 24 + 57 + 9 gives Y 90, running from
                    // X 416 to 750.
                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width + 36,
                            rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 9,
                        audioMatrix1.Location.X + audioMatrix1.Width + 370,
                            rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 9);

                    // Counterpart of the Y 110 line for the lower amplifier channel, at Y 280.
                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width,
                            280 + AutoScrollPosition.Y,
                        audioMatrix1.Location.X + audioMatrix1.Width + 120,
                            280 + AutoScrollPosition.Y);

                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width + 180,
                            rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 9 + 45,
                            audioMatrix1.Location.X + audioMatrix1.Width + 370,
                            rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 9 + 45);

                    e.Graphics.DrawLine(p,
                        audioMatrix1.Location.X + audioMatrix1.Width + 180,
                            rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 9,
                            audioMatrix1.Location.X + audioMatrix1.Width + 180,
                            rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 9 + 45);

                    // A 2-pixel green pen draws the two input symbols; it is disposed before the
                    // labels are drawn.
                    using (Pen p1 = new Pen(Color.Green, 2))
                    {
                        // Each channel gets the same symbol, drawn relative to its analog radio
                        // button.
                        int nYoffset = rbCh1Analog.Location.Y + panel1.Location.Y + AutoScrollPosition.Y + 4;
                        // With the designer layout this gives X 261 + 119 + 6 = 386, and the first
                        // symbol's Y is 24 + 225 + 4 = 253.
                        int nXoffset = audioMatrix1.Location.X + audioMatrix1.Width + 6;

                        // tail feather on the audio routes
                        e.Graphics.DrawLine(p1, nXoffset, nYoffset, nXoffset + 30, nYoffset);
                        // A 30-pixel top bar and two 8-pixel legs form a bracket that the arcs
                        // hang under.
                        e.Graphics.DrawLine(p1, nXoffset, nYoffset, nXoffset, nYoffset + 8);
                        e.Graphics.DrawLine(p1, nXoffset + 30, nYoffset, nXoffset + 30, nYoffset + 8);

                        // GDI+ measures angles clockwise from the x-axis with Y pointing down, so
                        // a start of 0 and a sweep of 180 draw the lower half of each 10 by 6
                        // ellipse; three of them sit side by side, 10 pixels apart.
                        e.Graphics.DrawArc(p1, nXoffset, nYoffset + 4, 10, 6, 0, 180);
                        e.Graphics.DrawArc(p1, nXoffset + 10, nYoffset + 4, 10, 6, 0, 180);
                        e.Graphics.DrawArc(p1, nXoffset + 20, nYoffset + 4, 10, 6, 0, 180);
                        // A 2 by 2 black dot at X offsets 4, 14 and 24 puts one dot inside each
                        // arc.
                        e.Graphics.FillRectangle(sb, nXoffset + 4, nYoffset + 4, 2, 2);
                        e.Graphics.FillRectangle(sb, nXoffset + 14, nYoffset + 4, 2, 2);
                        e.Graphics.FillRectangle(sb, nXoffset + 24, nYoffset + 4, 2, 2);

                        // The second symbol follows the upper panel: 24 + 57 + 4 = 85.
                        nYoffset = rbCh2Analog.Location.Y + panel2.Location.Y + AutoScrollPosition.Y + 4;
                        nXoffset = audioMatrix1.Location.X + audioMatrix1.Width + 6;

                        e.Graphics.DrawLine(p1, nXoffset, nYoffset, nXoffset + 30, nYoffset);
                        e.Graphics.DrawLine(p1, nXoffset, nYoffset, nXoffset, nYoffset + 8);
                        e.Graphics.DrawLine(p1, nXoffset + 30, nYoffset, nXoffset + 30, nYoffset + 8);

                        e.Graphics.DrawArc(p1, nXoffset, nYoffset + 4, 10, 6, 0, 180);
                        e.Graphics.DrawArc(p1, nXoffset + 10, nYoffset + 4, 10, 6, 0, 180);
                        e.Graphics.DrawArc(p1, nXoffset + 20, nYoffset + 4, 10, 6, 0, 180);
                        e.Graphics.FillRectangle(sb, nXoffset + 4, nYoffset + 4, 2, 2);
                        e.Graphics.FillRectangle(sb, nXoffset + 14, nYoffset + 4, 2, 2);
                        e.Graphics.FillRectangle(sb, nXoffset + 24, nYoffset + 4, 2, 2);
                    }

                    // GraphicsUnit.Pixel fixes the label fonts at 10 and 14 pixels rather than
                    // points, in line with the pixel offsets used for placement.
                    using (Font f = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Pixel))
                    {
                        using (Font ft = new Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Pixel))
                        {
                            // X is 380 + 254 = 634; Y 66 and 234 put each label 14 pixels above
                            // its mute button row at 80 and 248.
                            e.Graphics.DrawString("Amplifier Channel 1", f, sb,
                                audioMatrix1.Location.X + audioMatrix1.Width + 254,
                                    66 + AutoScrollPosition.Y);
                            e.Graphics.DrawString("Amplifier Channel 2", f, sb,
                                audioMatrix1.Location.X + audioMatrix1.Width + 254,
                                    234 + AutoScrollPosition.Y);

                            // The aux labels sit at about X 670, on the Y 122 and Y 290 rows,
                            // which lie between each pair of connector lines drawn at Y 90/135 and
                            // Y 258/303.
                            e.Graphics.DrawString("Aux Output A", f, sb,
                                audioMatrix1.Location.X + audioMatrix1.Width + 290,
                                    122 + AutoScrollPosition.Y);
                            e.Graphics.DrawString("Aux Output B", f, sb,
                                audioMatrix1.Location.X + audioMatrix1.Width + 288,
                                    290 + AutoScrollPosition.Y);

                            // The titles have no child control to anchor to, so both their X and Y
                            // add the scroll offset.
                            e.Graphics.DrawString("CobraNet", ft, sb, 45 + AutoScrollPosition.X,
                                6 + AutoScrollPosition.Y);
                            e.Graphics.DrawString("PE Amplifier", ft, sb, 450 + AutoScrollPosition.X,
                                6 + AutoScrollPosition.Y);

                            // Each Sig. caption is placed 8 pixels left of and 14 pixels above its
                            // LED, for example 594 - 8 = 586 and 85 - 14 = 71 for the first.
                            e.Graphics.DrawString("Sig.", f, sb, ledSig1.Location.X - 8,
                                ledSig1.Location.Y - 14);
                            e.Graphics.DrawString("Sig.", f, sb, ledSig2.Location.X - 8,
                                ledSig2.Location.Y - 14);

                            // X 413 and Y 175 place this caption in the gap between the upper
                            // panel (ending at Y 137) and the lower one (starting at Y 225).
                            e.Graphics.DrawString("Source Selection", ft, sb,
                                audioMatrix1.Location.X + audioMatrix1.Width + 33,
                                    175 + AutoScrollPosition.Y);
                        }
                    }
                }
            }
            // Runs after the custom drawing, so Paint event subscribers draw over it.
            base.OnPaint(e);
        }
        #endregion

        #region override for init
        /// <summary>
        /// intializes the cobranet amp display
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The display needs a window handle because device events are marshalled with Invoke
            // and BeginInvoke.
            base.OnHandleCreated(e);
            // Covers the case where the device was assigned before the handle existed; when the
            // handle already exists, the device setter calls initDisplay itself.
            initDisplay();
        }
        #endregion

        #region Device
        /// <summary>
        /// CobraNet amp device object
        /// </summary>
        public AmpCobranetDevice device
        {
            // Tears down the old device's subscriptions, stores the new value, then builds the
            // display if a handle is present.
            set
            {
                // Unsubscribes from the old device before switching, so its events no longer
                // update this surface.
                if (_device != null)
                {
                    // The handler is removed from the old device's access object, which is the
                    // same object initDisplay stored in _access.
                    _device.deviceAccess.AccessChange -= _access_AccessChange;

                    // Indices 0 and 1 cover the two amplifier channels and the first two
                    // receivers, matching the subscription loop in initDisplay.
                    for (int i = 0; i < 2; i++)
                    {
                        _device.getCNChannels(i).onMapChange -= CobranetAmpControlSurface_onMapChange;
                        _device.getCNChannels(i).onSourceChange -= CobranetAmpControlSurface_onSourceChange;
                        _device.Channel(i).onMuteChange -= CobranetAmpControlSurface_onMuteChange;
                        _device.Channel(i).onNameChange -= CobranetAmpControlSurface_onNameChange;
                        _device.Channel(i).onInputLevChange -= CobranetAmpControlSurface_onInputLevChange;

                        _device.cobranet.getReceiver(i).onStatusChange -= CobranetAmpControlSurface_onStatusChange;
                    }
                    // Detaching the receiver panels stops them showing the old device's receivers.
                    cnRxA.CobarnetReceiver = null;
                    cnRxB.CobarnetReceiver = null;
                    // With _access null, _AccessChange leaves the Enabled states as they are until
                    // initDisplay runs again.
                    _access = null;
                }
                // Null is accepted; the controls then keep their last displayed values, since
                // nothing here clears them.
                _device = value;
                // Without a handle the display is built later by OnHandleCreated.
                if (_device != null && IsHandleCreated)
                {
                    // Only reached with a non-null device, so clearing the device never subscribes
                    // anything.
                    initDisplay();
                }
            }
            get
            {
                // Returns the same field that the handlers use as _device.
                return _device;
            }
        }
        #endregion

        #region Init Display
        /// <summary>
        /// Pulls the full device state into the controls, then subscribes; does nothing without
        /// both a device and a window handle.
        /// </summary>
        public override void initDisplay()
        {
            if (_device != null && IsHandleCreated)
            {
                // Receivers 0 and 1 feed the two receiver panels, matching the olive and firebrick
                // left endpoint groups.
                cnRxA.CobarnetReceiver = _device.cobranet.getReceiver(0);
                // The second receiver panel gets receiver 1, which corresponds to left endpoints 9
                // to 16.
                cnRxB.CobarnetReceiver = _device.cobranet.getReceiver(1);
                // Stored so that _AccessChange and later access events read the current device's
                // permissions.
                _access = _device.deviceAccess;

                //check map
               _onSourceChange();
               // Input level, mute and name are independent of each other; setting the mute
               // checkboxes here also runs their handlers, which write the value back.
               _onInputLevChange();
               _onMuteChange();
               _onNameChange();
               // Map is applied after source, so the matrix reflects the device without triggering
               // writes (see _localMapChange).
               _onMapChange(null, null);
               // Access is applied last because the backup checkboxes' Enabled state depends on
               // rbCh1CN and rbCh2CN, which _onSourceChange has just set.
               _AccessChange(null, null);

               // Subscribed here and removed in the device setter; initDisplay must not run twice
               // for the same device, or every handler would fire twice.
               _access.AccessChange += _access_AccessChange;
               // The six subscriptions per channel here must match the six removals in the device
               // setter.
               for (int i = 0; i < 2; i++)
               {
                   _device.getCNChannels(i).onMapChange += CobranetAmpControlSurface_onMapChange;
                   _device.getCNChannels(i).onSourceChange += CobranetAmpControlSurface_onSourceChange;
                   _device.Channel(i).onMuteChange += CobranetAmpControlSurface_onMuteChange;
                   _device.Channel(i).onNameChange += CobranetAmpControlSurface_onNameChange;
                   _device.Channel(i).onInputLevChange += CobranetAmpControlSurface_onInputLevChange;

                   _device.cobranet.getReceiver(i).onStatusChange += CobranetAmpControlSurface_onStatusChange;
               }
            }
        }
        #endregion

        #region Access Change
        /// <summary>
        /// Runs on whichever thread raises the device's access event and only posts the real work.
        /// </summary>
        private void _access_AccessChange()
        {
            if (!Disposing && !IsDisposed)
            {
               // Access changes may arrive from a non-UI thread, so the update is posted to the UI
               // thread.
               BeginInvoke(new EventHandler(_AccessChange));
            }
        }

        /// <summary>
        /// Called directly from initDisplay with null arguments and later through BeginInvoke; it
        /// ignores both arguments.
        /// </summary>
        private void _AccessChange(object sender, EventArgs e)
        {
            if (_access != null)
            {
                // Every editing control follows this one flag, so a user with less access sees the
                // surface read-only.
                bool bState = _access.Audio_Only_Access;

                // prohibit remote control of settings
                rbCh1Analog.Enabled = bState; ;
                rbCh1CN.Enabled = bState;
                rbCh1None.Enabled = bState;
                rbCh2Analog.Enabled = bState;
                rbCh2CN.Enabled = bState;
                rbCh2None.Enabled = bState;
                txtOut1.Enabled = bState;
                txtOut2.Enabled = bState;
                // The backup checkbox additionally stays disabled unless the network source is
                // selected, matching _onSourceChange.
                chkCh1AnalogBackup.Enabled = bState && rbCh1CN.Checked;
                chkCh2AnalogBackup.Enabled = bState && rbCh2CN.Checked;
                ckMute1.Enabled = bState;
                ckMute2.Enabled = bState;
                // Disabling the matrix blocks route edits, so audioMatrix1_connectionChanged is
                // not raised by the user.
                audioMatrix1.Enabled = bState;
                // The receiver panels are disabled as a whole, so the same flag also governs their
                // own settings.
                cnRxA.Enabled = bState;
                cnRxB.Enabled = bState;
            }
        }
        #endregion

        #region onMapChange
        /// <summary>
        /// Receives the device's map event; skips it before a handle exists or after disposal.
        /// </summary>
        private void CobranetAmpControlSurface_onMapChange()
        {
            if (IsHandleCreated && !IsDisposed)
            {
                // Invoke blocks the calling device thread until the UI has rebuilt the matrix.
                this.Invoke(new EventHandler(_onMapChange));
            }
        }

        /// <summary>
        /// check map change
        /// </summary>
        private void _onMapChange(object sender, EventArgs e)
        {
            // Called from initDisplay with null arguments and from the device's map event through
            // Invoke; the arguments are not read.
            if (null != _device)
	        {
                _localMapChange = true;
                // The matrix is rebuilt from scratch on every map change; routes are never patched
                // in place.
                audioMatrix1.clearAllRoutes();
                // Suppresses audioMatrix1_connectionChanged while the matrix is rebuilt from the
                // device, so clearing and re-adding routes is not written back to the device as a
                // user edit.
                int cn1 = device.getCNChannels(0).receiver;
                // Worked example: receiver 2 with sub-channel 3 gives (2 - 1) * 8 + 3 = 11 as the
                // left-side number, routed to right index 0 for device channel 0.
                int cn2 = device.getCNChannels(1).receiver;
                // A receiver of 0 means the amplifier channel is not mapped, so no route is drawn
                // and the right endpoint stays unconnected.
                if (cn1 != 0)
                    audioMatrix1.addRoute(((cn1 - 1) * 8) + device.getCNChannels(0).subChannel ,0);
                // Channel 2 uses the same arithmetic with right index 1.
                if (cn2 != 0)
                    audioMatrix1.addRoute(((cn2 - 1) * 8) + device.getCNChannels(1).subChannel, 1);
                // Cleared only on the normal path; an exception from the device or matrix calls
                // above would leave it set and block later user routing edits.
                _localMapChange = false;
            }
        }
        #endregion

        #region Mute change
        /// <summary>
        /// Bound to ckMute1, so the first mute button drives device channel 0.
        /// </summary>
        private void ckMuteAmpOut0_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                // Writes the mute to the device and colours the button red while muted; this also
                // runs when _onMuteChange sets Checked from the device.
                _device.Channel(0).Mute = ckMute1.Checked;
                // Red marks the muted state; the colour is set after the device write, so the
                // button turns red even when the write comes from _onMuteChange.
                ckMute1.BackColor = (ckMute1.Checked) ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Bound to ckMute2, so the second mute button drives device channel 1.
        /// </summary>
        private void ckMuteAmpOut1_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Channel(1).Mute = ckMute2.Checked;
                ckMute2.BackColor = (ckMute2.Checked) ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Mute events are marshalled synchronously with Invoke, so the device thread waits until
        /// both checkboxes are updated.
        /// </summary>
        private void CobranetAmpControlSurface_onMuteChange()
        {
            if (!IsDisposed && !Disposing && IsHandleCreated)
            {
                this.Invoke(new delegateUIEvent(_onMuteChange));
            } 
        }
        /// <summary>
        /// checkt mute change
        /// </summary>
        private void _onMuteChange()
        {
            // Reads both channels on every event, whichever channel changed.
            if (_device != null)
            {
                // Setting Checked raises the mute handlers, which write the same value back to the
                // device.
                ckMute1.Checked = _device.Channel(0).Mute;
                ckMute2.Checked = _device.Channel(1).Mute;
            }
        }
        #endregion

        #region onNameChange
        /// <summary>
        /// Name events are marshalled synchronously, like mute events.
        /// </summary>
        private void CobranetAmpControlSurface_onNameChange()
        {
            if (!IsDisposed && !Disposing && IsHandleCreated)
            {
                this.Invoke(new delegateUIEvent(_onNameChange));
            }
        }


        /// <summary>
        /// check name change
        /// </summary>
        private void _onNameChange()
        {
            if (_device != null)
            {
                // Setting Text does not write back to the device, because names are only written
                // on Leave or on Enter.
                txtOut1.Text = _device.Channel(0).Name;
                txtOut2.Text = _device.Channel(1).Name;
            }
        }
        #endregion

        #region On Source Change
        /// <summary>
        /// Source events are marshalled synchronously before the radios and LEDs are updated.
        /// </summary>
        private void CobranetAmpControlSurface_onSourceChange()
        {
            if (!IsDisposed && !Disposing && IsHandleCreated)
            {
                this.Invoke(new delegateUIEvent(_onSourceChange));
            }
        }

        /// <summary>
        /// Maps each channel's source value to one radio, the backup checkbox and the two selection
        /// LEDs; called from initDisplay and from the device's source event.
        /// </summary>
        private void _onSourceChange()
        {
            if (_device != null)
            {
                // Setting Checked here raises Ch1SrcCheckChanged and the backup checkbox handler,
                // which write the same source back to the device.
                switch ((CalmeVanConstants.INPUT_SRC)_device.getCNChannels(0).source)
                {
                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE:
                        rbCh1None.Checked = true;
                        chkCh1AnalogBackup.Checked = false;
                        // Backup only applies to a network source, so the checkbox is cleared and
                        // locked for None and Analog.
                        chkCh1AnalogBackup.Enabled = false;
                        ledCh1SelAnalog.Active = 0;
                        ledCh1SelCN.Active = 0;
                        break;

                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG:
                        rbCh1Analog.Checked = true;
                        chkCh1AnalogBackup.Checked = false;
                        chkCh1AnalogBackup.Enabled = false;
                        ledCh1SelAnalog.Active = 1;
                        ledCh1SelCN.Active = 0;
                        break;

                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK:
                        rbCh1CN.Checked = true;
                        chkCh1AnalogBackup.Checked = false;
                        // The network source without backup leaves the checkbox usable, so the
                        // user can switch backup on.
                        chkCh1AnalogBackup.Enabled = true;
                        ledCh1SelAnalog.Active = 0;
                        ledCh1SelCN.Active = 1;
                        break;

                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP:
                        rbCh1CN.Checked = true;
                        chkCh1AnalogBackup.Checked = true;
                        chkCh1AnalogBackup.Enabled = true;
                        // In backup mode the LEDs depend on the live receiver status, so they are
                        // computed by _onStatusChange instead of being fixed here.
                        _onStatusChange(null, null);
                        break;
                    // Any unknown source value falls back to showing None with both LEDs off.
                    default:
                        // Clearing the CobraNet and Analog radios before checking None makes sure
                        // only None is left checked.
                        rbCh1CN.Checked = false;
                        rbCh1Analog.Checked = false;
                        rbCh1None.Checked = true;
                        chkCh1AnalogBackup.Checked = false;
                        ledCh1SelAnalog.Active = 0;
                        ledCh1SelCN.Active = 0;
                        break;
                }
                switch ((CalmeVanConstants.INPUT_SRC)_device.getCNChannels(1).source)
                {
                    // Channel 2 repeats the channel 1 mapping with its own controls.
                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE:
                        rbCh2None.Checked = true;
                        chkCh2AnalogBackup.Checked = false;
                        chkCh2AnalogBackup.Enabled = false;
                        ledCh2SelAnalog.Active = 0;
                        ledCh2SelCN.Active = 0;
                        break;
                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG:
                        rbCh2Analog.Checked = true;
                        chkCh2AnalogBackup.Checked = false;
                        chkCh2AnalogBackup.Enabled = false;
                        ledCh2SelAnalog.Active = 1;
                        ledCh2SelCN.Active = 0;
                        break;
                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK:
                        rbCh2CN.Checked = true;
                        chkCh2AnalogBackup.Checked = false;
                        chkCh2AnalogBackup.Enabled = true;
                        ledCh2SelAnalog.Active = 0;
                        ledCh2SelCN.Active = 1;
                        break;
                    case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP:
                        rbCh2CN.Checked = true;
                        chkCh2AnalogBackup.Checked = true;
                        chkCh2AnalogBackup.Enabled = true;
                        _onStatusChange(null, null);
                        break;
                    // Unlike the channel 1 default, this also disables the backup checkbox.
                    default:
                        rbCh2None.Checked = true;
                        chkCh2AnalogBackup.Checked = false;
                        rbCh2CN.Checked = false;
                        rbCh2Analog.Checked = false;
                        chkCh2AnalogBackup.Enabled = false;
                        ledCh2SelAnalog.Active = 0;
                        ledCh2SelCN.Active = 0;
                        break;
                }
            }
        }
        #endregion

        #region On Status Change
        /// <summary>
        /// Receiver status events are subscribed for receivers 0 and 1 in initDisplay.
        /// </summary>
        void CobranetAmpControlSurface_onStatusChange()
        {
            if (!IsDisposed && !Disposing)
            {
                 // Status changes are posted without the IsHandleCreated check used by the other
                 // handlers, and asynchronously, unlike the map, mute, name and source handlers,
                 // which use Invoke.
                 BeginInvoke(new EventHandler(_onStatusChange));
            }
        }

        /// <summary>
        /// Called from _onSourceChange with null arguments and from receiver status events; the
        /// arguments are not read.
        /// </summary>
        private void _onStatusChange(object sender, EventArgs e)
        {
            if (_device != null)
            {
                // The selection LEDs are only driven from receiver status in backup mode; in the
                // other modes _onSourceChange sets them directly.
                if (_device.getCNChannels(0).source == 
                    CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP)
                {
                    // A receiver of 0 means the channel is not mapped to any receiver, the same
                    // convention _onMapChange uses.
                    if (_device.getCNChannels(0).receiver != 0)
                    {
                        // Receiver numbers are 1-based here while getReceiver takes a 0-based
                        // index, hence the - 1.
                        if (_device.cobranet.getReceiver(_device.getCNChannels(0).receiver - 1).
                            getSubBundleStatus(_device.getCNChannels(0).subChannel) == 1)
                        {
                            // A sub-bundle status of exactly 1 lights the network LED; any other
                            // value lights the analog LED. Example: receiver 2, sub-channel 3
                            // reads getReceiver(1).getSubBundleStatus(3).
                            ledCh1SelCN.Active = 1;
                            ledCh1SelAnalog.Active = 0;
                        }
                        else
                        {
                            ledCh1SelAnalog.Active = 1;
                            ledCh1SelCN.Active = 0;
                       }
                    }
                    else
                    {
                        // In backup mode with no receiver mapped, the analog input is shown as the
                        // selected source.
                        ledCh1SelAnalog.Active = 1;
                        ledCh1SelCN.Active = 0;
                   }
                }
                if (_device.getCNChannels(1).source ==
                    CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP)
                {
                    // Channel 2 follows the same rules with its own mapping and LEDs.
                    if (_device.getCNChannels(1).receiver != 0)
                    {
                        if (_device.cobranet.getReceiver(_device.getCNChannels(1).receiver - 1).
                            getSubBundleStatus(_device.getCNChannels(1).subChannel) == 1)
                        {
                            ledCh2SelCN.Active = 1;
                            ledCh2SelAnalog.Active = 0;
                        }
                        else
                        {
                            ledCh2SelAnalog.Active = 1;
                            ledCh2SelCN.Active = 0;
                        }
                    }
                    else
                    {
                        ledCh2SelAnalog.Active = 1;
                        ledCh2SelCN.Active = 0;
                    }
                }
            }
        }
        #endregion

        #region input Source
        /// <summary>
        /// Writes the channel 1 source from the radio states. rbCh1None has no handler of its own,
        /// so choosing None arrives here through the unchecked event of the radio that was checked
        /// before. If no radio is checked, nothing is written.
        /// </summary>
        private void Ch1SrcCheckChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                // Each radio change raises this handler twice, once for the button cleared and
                // once for the one set; the chain reads only the checked buttons, so both calls
                // write the same source.
                if (rbCh1None.Checked)
                    _device.getCNChannels(0).source = CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE;
                else if (rbCh1Analog.Checked)
                    _device.getCNChannels(0).source = CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG;
                else if (rbCh1CN.Checked)
                {
                    // Backup is only a variant of the network source: the checkbox is read only
                    // when the network button is checked.
                    _device.getCNChannels(0).source = (chkCh1AnalogBackup.Checked) ?
                        CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP :
                            CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK;
                }
            }
        }

        /// <summary>
        /// Channel 2 counterpart of Ch1SrcCheckChanged, bound to all three source radios of the
        /// lower panel except rbCh2None.
        /// </summary>
        private void Ch2SrcCheckChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                if (rbCh2None.Checked)
                    _device.getCNChannels(1).source = CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE;
                else if (rbCh2Analog.Checked)
                    _device.getCNChannels(1).source = CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG;
                else if (rbCh2CN.Checked)
                {
                    _device.getCNChannels(1).source = (chkCh2AnalogBackup.Checked) ?
                        CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP :
                            CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK;
                }
            }
        }
        #endregion

        #region outputNameChanges
        /// <summary>
        /// Only Enter commits; other keys just edit the text box.
        /// </summary>
        private void txtOut2_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the name the same way leaving the box does; the name is also written
            // again when focus later leaves.
            if (e.KeyCode == Keys.Return)
                txtOut2_Leave(sender, e);
        }

        private void txtOut1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut1_Leave(sender, e);
        }

        /// <summary>
        /// Writes the text on every focus loss, even when it is unchanged; the designer limits it
        /// to 20 characters.
        /// </summary>
        private void txtOut1_Leave(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Channel(0).Name = txtOut1.Text;
            }
        }

        /// <summary>
        /// Channel 2 counterpart, writing device channel 1.
        /// </summary>
        private void txtOut2_Leave(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Channel(1).Name = txtOut2.Text;
            }
        }
        #endregion

        #region onInputLevelChange
        /// <summary>
        /// Level updates are posted with BeginInvoke, so the device thread does not wait for the
        /// LEDs to update.
        /// </summary>
        private void CobranetAmpControlSurface_onInputLevChange()
        {
            if (!IsDisposed && !Disposing && IsHandleCreated)
            {
                this.BeginInvoke(new delegateUIEvent(_onInputLevChange));
            }
        }

        /// <summary>
        /// Only the two signal LEDs change, and both are recomputed whichever channel raised the
        /// event.
        /// </summary>
        private void _onInputLevChange()
        {
            if (_device != null)
            {
                // The signal LED lights above -20 dBu; exactly -20 stays off.
                ledSig1.Active = ((_device.Channel(0).InputLeveldBu > -20) ? 1 : 0);
                // The same threshold is applied to channel 2.
                ledSig2.Active = ((_device.Channel(1).InputLeveldBu > -20) ? 1 : 0);
            }
        }
        #endregion

        #region onMapChange
        /// <summary>
        /// Runs whenever the user changes a matrix connection; it rewrites both channels' maps from
        /// the matrix, not just the one that changed.
        /// </summary>
        private void audioMatrix1_connectionChanged()
        {
            // Ignores connection events raised while _onMapChange rebuilds the matrix, which would
            // otherwise echo the device's own map back to it.
            if (_device != null && !_localMapChange)
            {
                // Reset before the second channel so a match on channel 1 does not count for
                // channel 2.
                bool bFound = false;
                // Each right endpoint allows only one connection, so only the first route is used.
                List<int> routes = audioMatrix1.getRouteFromRight(0);
                // An empty list means the right endpoint has no source, which falls through to the
                // receiver 0 mapping below.
                if (routes.Count != 0)
                {
                    // Finds the first receiver whose block of eight indexes contains the route,
                    // the inverse of the mapping in _onMapChange. Example: route 11 fails i = 1
                    // (11 < 8) and matches i = 2 (11 < 16), giving receiver 2, sub-channel 11 - 8
                    // = 3.
                    for (int i = 1; i <= _device.cobranet.COBRANET_RECEIVERS_AVAIL && !bFound; i++)
                    {
                        // If COBRANET_RECEIVERS_AVAIL is 2, numbers 0 to 15 find a receiver and 16
                        // or more do not.
                        if (routes[0] < (i * 8))
                        {
                            bFound = true;
                            // The sub-channel is the offset inside the receiver's block, 0 to 7;
                            // the loop stops after the first match because of the !bFound
                            // condition.
                            device.getCNChannels(0).mapChannel(i, routes[0] - ((i - 1) * 8));
                        }
                    }
                }
                // No route, or a route index beyond the last available receiver's block, maps the
                // channel to receiver 0, sub-channel 0.
                if (!bFound)
                    device.getCNChannels(0).mapChannel(0, 0);
                // Channel 2 is handled the same way, reading right index 1.
                bFound = false;

                // Right index 1 is the second right endpoint, device channel 1.
                routes = audioMatrix1.getRouteFromRight(1);
                if (routes.Count != 0)
                {
                    for (int i = 1; i <= _device.cobranet.COBRANET_RECEIVERS_AVAIL && !bFound; i++)
                    {
                        if (routes[0] < (i * 8))
                        {
                            bFound = true;
                            device.getCNChannels(1).mapChannel(i, routes[0] - ((i - 1) * 8));
                        }
                    }
                }
                // As with channel 1, no match clears the mapping to receiver 0, sub-channel 0.
                if (!bFound)
                    device.getCNChannels(1).mapChannel(0, 0);
            }
        }
        #endregion

        #region Analog checkbox
        /// <summary>
        /// Toggles only between the network source with and without backup; 1 - 1 is channel 1's
        /// 0-based index.
        /// </summary>
        private void chkCh1AnalogBackup_CheckedChanged(object sender, EventArgs e)
        {
            // Backup can only be toggled while the channel already uses a network source; in None
            // or Analog the checkbox does not change the device.
            if (device.getCNChannels(1 - 1).source == CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK
                || device.getCNChannels(1 - 1).source == CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP)
                device.getCNChannels(1 - 1).source = (chkCh1AnalogBackup.Checked) ? CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP : CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK;
        }

        /// <summary>
        /// Channel 2 counterpart; 2 - 1 gives index 1.
        /// </summary>
        private void chkCh2AnalogBackup_CheckedChanged(object sender, EventArgs e)
        {
            if (device.getCNChannels(2 - 1).source == CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK || device.getCNChannels(2 - 1).source == CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP)
                device.getCNChannels(2 - 1).source = (chkCh2AnalogBackup.Checked) ? CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP : CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK;
        }
        #endregion

        #region control surface links
        /// <summary>
        /// Both links fire onControlSurfaceSwitch when a handler is attached; with none attached,
        /// the click does nothing.
        /// </summary>
        private void controlSurfaceLink1_Click(object sender, EventArgs e)
        {
            // Both link buttons raise the same event with no argument, so the listener cannot tell
            // which channel was clicked.
            if (onControlSurfaceSwitch != null)
                onControlSurfaceSwitch();
        }

        /// <summary>
        /// Same event as the first link, with no channel information.
        /// </summary>
        private void controlSurfaceLink2_Click(object sender, EventArgs e)
        {
            if (onControlSurfaceSwitch != null)
                onControlSurfaceSwitch();
        }
        #endregion
    }
    #endregion
}
