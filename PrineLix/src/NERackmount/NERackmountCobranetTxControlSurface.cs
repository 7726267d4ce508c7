/*
 * Shows and edits one rack amplifier's output names, mutes and CobraNet transmitter routing, and
 * keeps them in step with the device. Assigning the device property unhooks the previous device
 * and calls initDisplay to fill the controls from the new one. It then subscribes to the map, name
 * and mute events of all eight outputs and to the bundle-size events of the four transmitters.
 * initDisplay runs again once the window handle exists. Device events move themselves onto the UI
 * thread with BeginInvoke, while the mute buttons, name boxes and matrix write user edits back to
 * the device, with the shared _localMapChange flag keeping the two route copies from triggering
 * each other. OnPaint draws boxes, digits and connecting lines from coordinates that must follow
 * the control layout and the matrix endpoint positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Delegates;
using PrineLix.DisplayControls;
using PrineLix.CobraNet;


namespace PrineLix.NERackmount
{
    /// <summary>
    /// Control surface for one rack amplifier's eight outputs. Left matrix endpoints 1 to 8 stand
    /// for the outputs; right endpoints 1 to 32 are four blocks of eight, one block per transmitter
    /// in the order 0 to 3.
    /// </summary>
    public class NERackmountCobranetTxControlSurface : ThemedControl
    {
        /// <summary>
        /// The device being shown, or null when none is attached. It is written only through the
        /// device property, and every handler and OnPaint checks it before touching the device.
        /// </summary>
        private NERackmountDevice _device;
        /// <summary>
        /// Set while the matrix and the device mapping are being synchronised, so that a change
        /// made by one side is not fed back into the other while it is still being applied.
        /// </summary>
        private bool _localMapChange;
        /// <summary>
        /// Each output row has three controls: a mute button, a signal LED and a name box. The
        /// control number is the output index plus one, so ckMute8, ledSig8 and txtOut8 belong to
        /// output index 7.
        /// </summary>
        private CheckBox ckMute8;
        private TriColorLed ledSig8;
        private TextBox txtOut8;
        private CheckBox ckMute7;
        private TriColorLed ledSig7;
        private TextBox txtOut7;
        private CheckBox ckMute6;
        private TriColorLed ledSig6;
        private TextBox txtOut6;
        private CheckBox ckMute5;
        private TriColorLed ledSig5;
        private TextBox txtOut5;
        private CheckBox ckMute4;
        private TriColorLed ledSig4;
        private TextBox txtOut4;
        private CheckBox ckMute3;
        private TriColorLed ledSig3;
        private TextBox txtOut3;
        /// <summary>
        /// The routing matrix. Its left endpoints are the outputs and its right endpoints are the
        /// transmitter channels, both added in the constructor after InitializeComponent has
        /// created it.
        /// </summary>
        private audioMatrix audioMatrix1;
        private CheckBox ckMute2;
        private TriColorLed ledSig2;
        private TextBox txtOut2;
        private TriColorLed ledSig1;
        private TextBox txtOut1;
        private CheckBox ckMute1;
        /// <summary>
        /// One control per CobraNet transmitter. Control 1 is bound to transmitter 0 and control 4
        /// to transmitter 3, and each one's BackColor matches the colour of its block of right
        /// matrix endpoints.
        /// </summary>
        private CobranetTransmitterControl cobranetTransmitterControl1;
        private CobranetTransmitterControl cobranetTransmitterControl2;
        private CobranetTransmitterControl cobranetTransmitterControl3;
        private CobranetTransmitterControl cobranetTransmitterControl4;
        /// <summary>
        /// A table of eight channel labels beside an image. It is hidden until initDisplay finds
        /// Dante fitted. OnPaint reads its Location and Height to place the ends of the Dante legs.
        /// </summary>
        private TableLayoutPanel DanteChannels;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private PictureBox pictureBox1;
        private readonly IContainer components = null;

        /// <summary>
        /// The endpoint layout set up here must agree with the index arithmetic in
        /// Output_onMapChange and audioMatrix1_connectionChanged, and with the
        /// hard-coded line positions in OnPaint.
        /// </summary>
        public NERackmountCobranetTxControlSurface()
        {
            // InitializeComponent must run first, because it creates audioMatrix1, which the
            // endpoint calls below use.
            InitializeComponent();
            // The "route all" option is switched off in the matrix.
            audioMatrix1.SupportsRouteAll = false;
            // Right endpoint numbers run 1 to 32, and the colours match the BackColor of the
            // transmitter control for each block. For example, endpoint 11 is the third slot of
            // the second (Firebrick) block, so it belongs to transmitter 1.
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 1), 1, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 20), 2, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 39), 3, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 57), 4, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 75), 5, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 93), 6, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 111), 7, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkOliveGreen, new Point(4, 129), 8, false));
            // Each new block starts with a larger gap: 129 to 154, 281 to 304 and 430 to 454. The
            // first endpoints of the blocks, at 1, 154, 304 and 454, are about 150 px apart, the
            // same spacing as the transmitter controls at Y 21, 171, 321 and 471.
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 154), 9, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 173), 10, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 192), 11, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 210), 12, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 228), 13, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 245), 14, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 263), 15, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.Firebrick, new Point(4, 281), 16, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 304), 17, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 322), 18, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 339), 19, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 357), 20, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 376), 21, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 394), 22, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 412), 23, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.MidnightBlue, new Point(4, 430), 24, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 454), 25, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 471), 26, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 491), 27, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 509), 28, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 527), 29, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 545), 30, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 562), 31, false));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(Color.DarkMagenta, new Point(4, 581), 32, false));
            // One grey left endpoint for each amplifier output, numbered 1 to 8 top to bottom.
            // Their Y positions line up with the eight output rows, which come in pairs around the
            // four panel boxes.
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 51), 1, false));
            // The gaps alternate between 59 and 91 (51, 110, 201, 260, ...), the same gaps as the
            // name boxes and mute buttons at Y 66, 125, 216, 275, 366, 425, 516 and 575.
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 110), 2, false));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 201), 3, false));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 260), 4, false));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 351), 5, false));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 410), 6, false));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 501), 7, false));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 560), 8, false));
        }

        /// <summary>
        /// Only the designer's component container is disposed here. Device event subscriptions are
        /// removed only when the device property is set to another value or to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // base.Dispose(true) also disposes the child controls added to Controls in
            // InitializeComponent, including the matrix and the transmitter controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control and wires the event handlers. Each mute button is
        /// hooked to its CheckedChanged handler, each name box to its KeyDown and Leave handlers,
        /// and the matrix's connectionChanged to audioMatrix1_connectionChanged. The row positions
        /// set here (name boxes at X 91 and Y 66, 125, 216, 275, 366, 425, 516 and 575) are what
        /// OnPaint and the left endpoint positions rely on, so moving a row means revisiting both.
        /// The name boxes accept at most 20 characters.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NERackmountCobranetTxControlSurface));
            ckMute8 = new CheckBox();
            txtOut8 = new TextBox();
            ckMute7 = new CheckBox();
            txtOut7 = new TextBox();
            ckMute6 = new CheckBox();
            txtOut6 = new TextBox();
            ckMute5 = new CheckBox();
            txtOut5 = new TextBox();
            ckMute4 = new CheckBox();
            txtOut4 = new TextBox();
            ckMute3 = new CheckBox();
            txtOut3 = new TextBox();
            ckMute2 = new CheckBox();
            txtOut2 = new TextBox();
            txtOut1 = new TextBox();
            ckMute1 = new CheckBox();
            cobranetTransmitterControl4 = new CobranetTransmitterControl();
            cobranetTransmitterControl3 = new CobranetTransmitterControl();
            cobranetTransmitterControl2 = new CobranetTransmitterControl();
            cobranetTransmitterControl1 = new CobranetTransmitterControl();
            ledSig8 = new TriColorLed();
            ledSig7 = new TriColorLed();
            ledSig6 = new TriColorLed();
            ledSig5 = new TriColorLed();
            ledSig4 = new TriColorLed();
            ledSig3 = new TriColorLed();
            audioMatrix1 = new audioMatrix();
            ledSig2 = new TriColorLed();
            ledSig1 = new TriColorLed();
            DanteChannels = new TableLayoutPanel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            pictureBox1 = new PictureBox();
            DanteChannels.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // ckMute8
            // 
            ckMute8.Appearance = Appearance.Button;
            ckMute8.BackColor = Color.White;
            ckMute8.Cursor = Cursors.Arrow;
            ckMute8.FlatStyle = FlatStyle.Flat;
            ckMute8.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute8.Location = new Point(38, 575);
            ckMute8.Name = "ckMute8";
            ckMute8.Size = new Size(47, 21);
            ckMute8.TabIndex = 434;
            ckMute8.Text = "Mute";
            ckMute8.TextAlign = ContentAlignment.TopCenter;
            ckMute8.UseVisualStyleBackColor = false;
            ckMute8.CheckedChanged += new EventHandler(ckMute8_CheckedChanged);
            // 
            // txtOut8
            // 
            txtOut8.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut8.Location = new Point(91, 575);
            txtOut8.MaxLength = 20;
            txtOut8.Name = "txtOut8";
            txtOut8.Size = new Size(70, 20);
            txtOut8.TabIndex = 433;
            txtOut8.KeyDown += new KeyEventHandler(txtOut8_KeyDown);
            txtOut8.Leave += new EventHandler(txtOut8_Leave);
            // 
            // ckMute7
            // 
            ckMute7.Appearance = Appearance.Button;
            ckMute7.BackColor = Color.White;
            ckMute7.Cursor = Cursors.Arrow;
            ckMute7.FlatStyle = FlatStyle.Flat;
            ckMute7.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute7.Location = new Point(38, 516);
            ckMute7.Name = "ckMute7";
            ckMute7.Size = new Size(47, 21);
            ckMute7.TabIndex = 431;
            ckMute7.Text = "Mute";
            ckMute7.TextAlign = ContentAlignment.TopCenter;
            ckMute7.UseVisualStyleBackColor = false;
            ckMute7.CheckedChanged += new EventHandler(ckMute7_CheckedChanged);
            // 
            // txtOut7
            // 
            txtOut7.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut7.Location = new Point(91, 516);
            txtOut7.MaxLength = 20;
            txtOut7.Name = "txtOut7";
            txtOut7.Size = new Size(70, 20);
            txtOut7.TabIndex = 430;
            txtOut7.KeyDown += new KeyEventHandler(txtOut7_KeyDown);
            txtOut7.Leave += new EventHandler(txtOut7_Leave);
            // 
            // ckMute6
            // 
            ckMute6.Appearance = Appearance.Button;
            ckMute6.BackColor = Color.White;
            ckMute6.Cursor = Cursors.Arrow;
            ckMute6.FlatStyle = FlatStyle.Flat;
            ckMute6.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute6.Location = new Point(38, 425);
            ckMute6.Name = "ckMute6";
            ckMute6.Size = new Size(47, 21);
            ckMute6.TabIndex = 428;
            ckMute6.Text = "Mute";
            ckMute6.TextAlign = ContentAlignment.TopCenter;
            ckMute6.UseVisualStyleBackColor = false;
            ckMute6.CheckedChanged += new EventHandler(ckMute6_CheckedChanged);
            // 
            // txtOut6
            // 
            txtOut6.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut6.Location = new Point(91, 425);
            txtOut6.MaxLength = 20;
            txtOut6.Name = "txtOut6";
            txtOut6.Size = new Size(70, 20);
            txtOut6.TabIndex = 427;
            txtOut6.KeyDown += new KeyEventHandler(txtOut6_KeyDown);
            txtOut6.Leave += new EventHandler(txtOut6_Leave);
            // 
            // ckMute5
            // 
            ckMute5.Appearance = Appearance.Button;
            ckMute5.BackColor = Color.White;
            ckMute5.Cursor = Cursors.Arrow;
            ckMute5.FlatStyle = FlatStyle.Flat;
            ckMute5.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute5.Location = new Point(38, 366);
            ckMute5.Name = "ckMute5";
            ckMute5.Size = new Size(47, 21);
            ckMute5.TabIndex = 425;
            ckMute5.Text = "Mute";
            ckMute5.TextAlign = ContentAlignment.TopCenter;
            ckMute5.UseVisualStyleBackColor = false;
            ckMute5.CheckedChanged += new EventHandler(ckMute5_CheckedChanged);
            // 
            // txtOut5
            // 
            txtOut5.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut5.Location = new Point(91, 366);
            txtOut5.MaxLength = 20;
            txtOut5.Name = "txtOut5";
            txtOut5.Size = new Size(70, 20);
            txtOut5.TabIndex = 424;
            txtOut5.KeyDown += new KeyEventHandler(txtOut5_KeyDown);
            txtOut5.Leave += new EventHandler(txtOut5_Leave);
            // 
            // ckMute4
            // 
            ckMute4.Appearance = Appearance.Button;
            ckMute4.BackColor = Color.White;
            ckMute4.Cursor = Cursors.Arrow;
            ckMute4.FlatStyle = FlatStyle.Flat;
            ckMute4.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute4.Location = new Point(38, 275);
            ckMute4.Name = "ckMute4";
            ckMute4.Size = new Size(47, 21);
            ckMute4.TabIndex = 422;
            ckMute4.Text = "Mute";
            ckMute4.TextAlign = ContentAlignment.TopCenter;
            ckMute4.UseVisualStyleBackColor = false;
            ckMute4.CheckedChanged += new EventHandler(ckMute4_CheckedChanged);
            // 
            // txtOut4
            // 
            txtOut4.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut4.Location = new Point(91, 275);
            txtOut4.MaxLength = 20;
            txtOut4.Name = "txtOut4";
            txtOut4.Size = new Size(70, 20);
            txtOut4.TabIndex = 421;
            txtOut4.KeyDown += new KeyEventHandler(txtOut4_KeyDown);
            txtOut4.Leave += new EventHandler(txtOut4_Leave);
            // 
            // ckMute3
            // 
            ckMute3.Appearance = Appearance.Button;
            ckMute3.BackColor = Color.White;
            ckMute3.Cursor = Cursors.Arrow;
            ckMute3.FlatStyle = FlatStyle.Flat;
            ckMute3.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute3.Location = new Point(38, 216);
            ckMute3.Name = "ckMute3";
            ckMute3.Size = new Size(47, 21);
            ckMute3.TabIndex = 419;
            ckMute3.Text = "Mute";
            ckMute3.TextAlign = ContentAlignment.TopCenter;
            ckMute3.UseVisualStyleBackColor = false;
            ckMute3.CheckedChanged += new EventHandler(ckMute3_CheckedChanged);
            // 
            // txtOut3
            // 
            txtOut3.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut3.Location = new Point(91, 216);
            txtOut3.MaxLength = 20;
            txtOut3.Name = "txtOut3";
            txtOut3.Size = new Size(70, 20);
            txtOut3.TabIndex = 418;
            txtOut3.KeyDown += new KeyEventHandler(txtOut3_KeyDown);
            txtOut3.Leave += new EventHandler(txtOut3_Leave);
            // 
            // ckMute2
            // 
            ckMute2.Appearance = Appearance.Button;
            ckMute2.BackColor = Color.White;
            ckMute2.Cursor = Cursors.Arrow;
            ckMute2.FlatStyle = FlatStyle.Flat;
            ckMute2.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMute2.Location = new Point(38, 125);
            ckMute2.Name = "ckMute2";
            ckMute2.Size = new Size(47, 21);
            ckMute2.TabIndex = 413;
            ckMute2.Text = "Mute";
            ckMute2.TextAlign = ContentAlignment.TopCenter;
            ckMute2.UseVisualStyleBackColor = false;
            ckMute2.CheckedChanged += new EventHandler(ckMute2_CheckedChanged);
            // 
            // txtOut2
            // 
            txtOut2.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut2.Location = new Point(91, 125);
            txtOut2.MaxLength = 20;
            txtOut2.Name = "txtOut2";
            txtOut2.Size = new Size(70, 20);
            txtOut2.TabIndex = 412;
            txtOut2.KeyDown += new KeyEventHandler(txtOut2_KeyDown);
            txtOut2.Leave += new EventHandler(txtOut2_Leave);
            // 
            // txtOut1
            // 
            txtOut1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtOut1.Location = new Point(91, 66);
            txtOut1.MaxLength = 20;
            txtOut1.Name = "txtOut1";
            txtOut1.Size = new Size(70, 20);
            txtOut1.TabIndex = 411;
            txtOut1.KeyDown += new KeyEventHandler(txtOut1_KeyDown);
            txtOut1.Leave += new EventHandler(txtOut1_Leave);
            // 
            // ckMute1
            // 
            ckMute1.Appearance = Appearance.Button;
            ckMute1.BackColor = Color.White;
            ckMute1.Cursor = Cursors.Arrow;
            ckMute1.FlatStyle = FlatStyle.Flat;
            ckMute1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            ckMute1.Location = new Point(38, 66);
            ckMute1.Name = "ckMute1";
            ckMute1.Size = new Size(47, 21);
            ckMute1.TabIndex = 414;
            ckMute1.Text = "Mute";
            ckMute1.TextAlign = ContentAlignment.TopCenter;
            ckMute1.UseVisualStyleBackColor = false;
            ckMute1.CheckedChanged += new EventHandler(ckMute1_CheckedChanged);
            // 
            // cobranetTransmitterControl4
            // 
            cobranetTransmitterControl4.BackColor = Color.DarkMagenta;
            cobranetTransmitterControl4.CobarnetTransmitter = null;
            cobranetTransmitterControl4.Location = new Point(301, 471);
            cobranetTransmitterControl4.Name = "cobranetTransmitterControl4";
            cobranetTransmitterControl4.Size = new Size(176, 149);
            cobranetTransmitterControl4.TabIndex = 439;
            // 
            // cobranetTransmitterControl3
            // 
            cobranetTransmitterControl3.BackColor = Color.MidnightBlue;
            cobranetTransmitterControl3.CobarnetTransmitter = null;
            cobranetTransmitterControl3.Location = new Point(301, 321);
            cobranetTransmitterControl3.Name = "cobranetTransmitterControl3";
            cobranetTransmitterControl3.Size = new Size(176, 149);
            cobranetTransmitterControl3.TabIndex = 438;
            // 
            // cobranetTransmitterControl2
            // 
            cobranetTransmitterControl2.BackColor = Color.Firebrick;
            cobranetTransmitterControl2.CobarnetTransmitter = null;
            cobranetTransmitterControl2.Location = new Point(301, 171);
            cobranetTransmitterControl2.Name = "cobranetTransmitterControl2";
            cobranetTransmitterControl2.Size = new Size(176, 149);
            cobranetTransmitterControl2.TabIndex = 437;
            // 
            // cobranetTransmitterControl1
            // 
            cobranetTransmitterControl1.BackColor = Color.DarkOliveGreen;
            cobranetTransmitterControl1.CobarnetTransmitter = null;
            cobranetTransmitterControl1.Location = new Point(301, 21);
            cobranetTransmitterControl1.Name = "cobranetTransmitterControl1";
            cobranetTransmitterControl1.Size = new Size(176, 149);
            cobranetTransmitterControl1.TabIndex = 436;
            // 
            // ledSig8
            // 
            ledSig8.Active = 0;
            ledSig8.BackColor = Color.Silver;
            ledSig8.ColorOff = Color.Lavender;
            ledSig8.ColorOn = Color.Lime;
            ledSig8.ColorOn1 = Color.Red;
            ledSig8.Location = new Point(22, 581);
            ledSig8.Name = "ledSig8";
            ledSig8.selected = false;
            ledSig8.Size = new Size(10, 10);
            ledSig8.TabIndex = 435;
            // 
            // ledSig7
            // 
            ledSig7.Active = 0;
            ledSig7.BackColor = Color.Silver;
            ledSig7.ColorOff = Color.Lavender;
            ledSig7.ColorOn = Color.Lime;
            ledSig7.ColorOn1 = Color.Red;
            ledSig7.Location = new Point(22, 522);
            ledSig7.Name = "ledSig7";
            ledSig7.selected = false;
            ledSig7.Size = new Size(10, 10);
            ledSig7.TabIndex = 432;
            // 
            // ledSig6
            // 
            ledSig6.Active = 0;
            ledSig6.BackColor = Color.Silver;
            ledSig6.ColorOff = Color.Lavender;
            ledSig6.ColorOn = Color.Lime;
            ledSig6.ColorOn1 = Color.Red;
            ledSig6.Location = new Point(22, 431);
            ledSig6.Name = "ledSig6";
            ledSig6.selected = false;
            ledSig6.Size = new Size(10, 10);
            ledSig6.TabIndex = 429;
            // 
            // ledSig5
            // 
            ledSig5.Active = 0;
            ledSig5.BackColor = Color.Silver;
            ledSig5.ColorOff = Color.Lavender;
            ledSig5.ColorOn = Color.Lime;
            ledSig5.ColorOn1 = Color.Red;
            ledSig5.Location = new Point(22, 372);
            ledSig5.Name = "ledSig5";
            ledSig5.selected = false;
            ledSig5.Size = new Size(10, 10);
            ledSig5.TabIndex = 426;
            // 
            // ledSig4
            // 
            ledSig4.Active = 0;
            ledSig4.BackColor = Color.Silver;
            ledSig4.ColorOff = Color.Lavender;
            ledSig4.ColorOn = Color.Lime;
            ledSig4.ColorOn1 = Color.Red;
            ledSig4.Location = new Point(22, 281);
            ledSig4.Name = "ledSig4";
            ledSig4.selected = false;
            ledSig4.Size = new Size(10, 10);
            ledSig4.TabIndex = 423;
            // 
            // ledSig3
            // 
            ledSig3.Active = 0;
            ledSig3.BackColor = Color.Silver;
            ledSig3.ColorOff = Color.Lavender;
            ledSig3.ColorOn = Color.Lime;
            ledSig3.ColorOn1 = Color.Red;
            ledSig3.Location = new Point(22, 222);
            ledSig3.Name = "ledSig3";
            ledSig3.selected = false;
            ledSig3.Size = new Size(10, 10);
            ledSig3.TabIndex = 420;
            // 
            // audioMatrix1
            // 
            audioMatrix1.BackColor = Color.White;
            audioMatrix1.DrawOutsideLines = true;
            audioMatrix1.Location = new Point(176, 20);
            audioMatrix1.Name = "audioMatrix1";
            audioMatrix1.Size = new Size(119, 606);
            audioMatrix1.TabIndex = 417;
            audioMatrix1.connectionChanged += new delegateUIEvent(audioMatrix1_connectionChanged);
            // 
            // ledSig2
            // 
            ledSig2.Active = 0;
            ledSig2.BackColor = Color.Silver;
            ledSig2.ColorOff = Color.Lavender;
            ledSig2.ColorOn = Color.Lime;
            ledSig2.ColorOn1 = Color.Red;
            ledSig2.Location = new Point(22, 132);
            ledSig2.Name = "ledSig2";
            ledSig2.selected = false;
            ledSig2.Size = new Size(10, 10);
            ledSig2.TabIndex = 415;
            // 
            // ledSig1
            // 
            ledSig1.Active = 0;
            ledSig1.BackColor = Color.Silver;
            ledSig1.ColorOff = Color.Lavender;
            ledSig1.ColorOn = Color.Lime;
            ledSig1.ColorOn1 = Color.Red;
            ledSig1.Location = new Point(22, 72);
            ledSig1.Name = "ledSig1";
            ledSig1.selected = false;
            ledSig1.Size = new Size(10, 10);
            ledSig1.TabIndex = 416;
            // 
            // DanteChannels
            // 
            DanteChannels.ColumnCount = 2;
            DanteChannels.ColumnStyles.Add(new ColumnStyle());
            DanteChannels.ColumnStyles.Add(new ColumnStyle());
            DanteChannels.Controls.Add(label1, 0, 0);
            DanteChannels.Controls.Add(label2, 0, 1);
            DanteChannels.Controls.Add(label3, 0, 2);
            DanteChannels.Controls.Add(label4, 0, 3);
            DanteChannels.Controls.Add(label5, 0, 4);
            DanteChannels.Controls.Add(label6, 0, 5);
            DanteChannels.Controls.Add(label7, 0, 6);
            DanteChannels.Controls.Add(label8, 0, 7);
            DanteChannels.Controls.Add(pictureBox1, 1, 0);
            DanteChannels.Location = new Point(301, 233);
            DanteChannels.Name = "DanteChannels";
            DanteChannels.RowCount = 8;
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            DanteChannels.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            DanteChannels.Size = new Size(235, 180);
            DanteChannels.TabIndex = 514;
            DanteChannels.Visible = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(55, 22);
            label1.TabIndex = 0;
            label1.Text = "Channel 1";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 22);
            label2.Name = "label2";
            label2.Size = new Size(55, 22);
            label2.TabIndex = 1;
            label2.Text = "Channel 2";
            label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(3, 44);
            label3.Name = "label3";
            label3.Size = new Size(55, 22);
            label3.TabIndex = 2;
            label3.Text = "Channel 3";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = DockStyle.Fill;
            label4.Location = new Point(3, 66);
            label4.Name = "label4";
            label4.Size = new Size(55, 22);
            label4.TabIndex = 3;
            label4.Text = "Channel 4";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new Point(3, 88);
            label5.Name = "label5";
            label5.Size = new Size(55, 22);
            label5.TabIndex = 4;
            label5.Text = "Channel 5";
            label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(3, 110);
            label6.Name = "label6";
            label6.Size = new Size(55, 22);
            label6.TabIndex = 5;
            label6.Text = "Channel 6";
            label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new Point(3, 132);
            label7.Name = "label7";
            label7.Size = new Size(55, 22);
            label7.TabIndex = 6;
            label7.Text = "Channel 7";
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Fill;
            label8.Location = new Point(3, 154);
            label8.Name = "label8";
            label8.Size = new Size(55, 26);
            label8.TabIndex = 7;
            label8.Text = "Channel 8";
            label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            pictureBox1.Location = new Point(64, 3);
            pictureBox1.Name = "pictureBox1";
            DanteChannels.SetRowSpan(pictureBox1, 8);
            pictureBox1.Size = new Size(208, 174);
            pictureBox1.TabIndex = 496;
            pictureBox1.TabStop = false;
            // 
            // NERackmountCobranetTxControlSurface
            // 
            Controls.Add(DanteChannels);
            Controls.Add(cobranetTransmitterControl4);
            Controls.Add(cobranetTransmitterControl3);
            Controls.Add(cobranetTransmitterControl2);
            Controls.Add(cobranetTransmitterControl1);
            Controls.Add(ckMute8);
            Controls.Add(ledSig8);
            Controls.Add(txtOut8);
            Controls.Add(ckMute7);
            Controls.Add(ledSig7);
            Controls.Add(txtOut7);
            Controls.Add(ckMute6);
            Controls.Add(ledSig6);
            Controls.Add(txtOut6);
            Controls.Add(ckMute5);
            Controls.Add(ledSig5);
            Controls.Add(txtOut5);
            Controls.Add(ckMute4);
            Controls.Add(ledSig4);
            Controls.Add(txtOut4);
            Controls.Add(ckMute3);
            Controls.Add(ledSig3);
            Controls.Add(txtOut3);
            Controls.Add(audioMatrix1);
            Controls.Add(ckMute2);
            Controls.Add(ledSig2);
            Controls.Add(txtOut2);
            Controls.Add(ledSig1);
            Controls.Add(txtOut1);
            Controls.Add(ckMute1);
            Name = "NERackmountCobranetTxControlSurface";
            Size = new Size(580, 638);
            DanteChannels.ResumeLayout(false);
            DanteChannels.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Draws an elbow line. It goes right from leftPoint by leftExtend, then vertically to
        /// rightPoint's height, then across to rightPoint. The leftExtend values are staggered (80,
        /// 70, 60, 50 and back up) so that the eight vertical segments do not sit on top of each
        /// other.
        /// </summary>
        private static void DrawSpiderLegs(PaintEventArgs e, Pen p, Point leftPoint, int leftExtend, Point rightPoint)
        {
            // Four points give three segments. With the sizes set in InitializeComponent, output
            // 1's leg starts at (160, 76), turns at (240, 76), runs down to (240, 244) and ends at
            // (301, 244).
            e.Graphics.DrawLines(p, new[] { leftPoint, new Point(leftPoint.X + leftExtend, leftPoint.Y), new Point(leftPoint.X + leftExtend, rightPoint.Y), rightPoint });
        }

        /// <summary>
        /// Paints the custom drawing in layers: silver filled boxes, then black outlines, headings,
        /// Dante legs, CobraNet stubs, index digits and the mute-to-matrix lines. base.OnPaint runs
        /// last. Positions come from child control Locations where possible, and from fixed numbers
        /// for the CobraNet stubs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Nothing is drawn, not even the base paint, until a device is attached.
            if (_device == null)
                return;
            // The one black brush is used for the box outlines (through the pen), the headings and
            // the index digits.
            using (SolidBrush highlightBrush = new SolidBrush(Color.Black))
            {
                // Wraps the paint Graphics to reach the rounded-rectangle fill and draw calls used
                // for the output boxes.
                ExtendedGraphics gfx = new ExtendedGraphics(e.Graphics);
                using (SolidBrush backBrush = new SolidBrush(Color.Silver))
                {
                    // Each rounded box frames a pair of outputs. It starts 90 px left of and 6 px
                    // above the first name box of the pair, and is 172 x 90 px. The boxes for
                    // outputs 5 to 8 are drawn only when those rows are visible.
                    gfx.FillRoundRectangle(backBrush, txtOut1.Location.X - 90, txtOut1.Location.Y - 6, 172, 90, 4);
                    // For example, txtOut3 at (91, 216) gives a box at (1, 210) reaching down to Y
                    // 300, which holds rows 3 and 4 at 216 and 275.
                    gfx.FillRoundRectangle(backBrush, txtOut3.Location.X - 90, txtOut3.Location.Y - 6, 172, 90, 4);
                    if (txtOut5.Visible)
                    {
                        gfx.FillRoundRectangle(backBrush, txtOut5.Location.X - 90, txtOut5.Location.Y - 6, 172, 90, 4);
                        gfx.FillRoundRectangle(backBrush, txtOut7.Location.X - 90, txtOut7.Location.Y - 6, 172, 90, 4);
                    }
                }

                using (Pen p = new Pen(highlightBrush, 1))
                {
                    // The outlines use the same rectangles as the fills and are drawn after them,
                    // so the 1 px edge sits on top of the silver.
                    gfx.DrawRoundRectangle(p, txtOut1.Location.X - 90, txtOut1.Location.Y - 6, 172, 90, 4);
                    gfx.DrawRoundRectangle(p, txtOut3.Location.X - 90, txtOut3.Location.Y - 6, 172, 90, 4);
                    if (txtOut5.Visible)
                    {
                        gfx.DrawRoundRectangle(p, txtOut5.Location.X - 90, txtOut5.Location.Y - 6, 172, 90, 4);
                        gfx.DrawRoundRectangle(p, txtOut7.Location.X - 90, txtOut7.Location.Y - 6, 172, 90, 4);
                    }

                    // draw the spider links
                    Font indexFont = new Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                    // The headings are shown only when the CobraNet card is fitted, because the
                    // matrix and transmitter controls are hidden otherwise.
                    if (_device != null && _device.cobranetInstalled)
                    {
                        // Both headings sit 16 px above the first transmitter control, at Y 21 -
                        // 16 = 5. The first is offset 30 px into the matrix and the second 40 px
                        // into the transmitter column.
                        e.Graphics.DrawString("CN Matrix", indexFont, highlightBrush, audioMatrix1.Location.X + 30, cobranetTransmitterControl1.Location.Y - 16);
                        e.Graphics.DrawString("CobraNet Transmitters", indexFont, highlightBrush, cobranetTransmitterControl1.Location.X + 40, cobranetTransmitterControl1.Location.Y - 16);
                    }

                    if (_device != null)
                    {
                        if (_device.DanteInstalled)
                        {
                            // The legs start at the right edge of the name boxes and end at the
                            // left edge of DanteChannels, one row each. For example, 180 / 8 = 22
                            // px per row, so the first leg ends at 233 + 11 = 244 and each later
                            // leg ends 22 px lower.
                            int srcX = txtOut1.Location.X + txtOut1.Width - 1;
                            // Half the name box height, added to each box's Y so the leg leaves
                            // from the vertical middle of the box.
                            int srcY = txtOut1.Height / 2;
                            int endX = DanteChannels.Location.X;
                            // Integer division drops any remainder, so a 180 px table gives 22 px
                            // rows and the last leg lands 154 px below the first end point.
                            int spacerY = DanteChannels.Height / 8;
                            int endY = DanteChannels.Location.Y + spacerY / 2;

                            // Output n goes to row n-1 of the Dante table, a fixed one-to-one
                            // wiring. Nothing here reads a mapping for it.
                            DrawSpiderLegs(e, p, new Point(srcX, txtOut1.Location.Y + srcY), 80, new Point(endX, endY + spacerY * 0));
                            // The extends shrink by 10 px on each leg so that the vertical parts
                            // of neighbouring legs fall on separate X positions.
                            DrawSpiderLegs(e, p, new Point(srcX, txtOut2.Location.Y + srcY), 70, new Point(endX, endY + spacerY * 1));
                            DrawSpiderLegs(e, p, new Point(srcX, txtOut3.Location.Y + srcY), 60, new Point(endX, endY + spacerY * 2));
                            DrawSpiderLegs(e, p, new Point(srcX, txtOut4.Location.Y + srcY), 50, new Point(endX, endY + spacerY * 3));
                            if (txtOut5.Visible)
                            {
                                // Outputs 4 and 5 share the 50 px extend. Their vertical runs
                                // still do not meet: with the designed sizes, output 4 runs from Y
                                // 285 to 310 and output 5 from 376 up to 332.
                                DrawSpiderLegs(e, p, new Point(srcX, txtOut5.Location.Y + srcY), 50, new Point(endX, endY + spacerY * 4));
                                DrawSpiderLegs(e, p, new Point(srcX, txtOut6.Location.Y + srcY), 60, new Point(endX, endY + spacerY * 5));
                                DrawSpiderLegs(e, p, new Point(srcX, txtOut7.Location.Y + srcY), 70, new Point(endX, endY + spacerY * 6));
                                DrawSpiderLegs(e, p, new Point(srcX, txtOut8.Location.Y + srcY), 80, new Point(endX, endY + spacerY * 7));
                            }
                        }
                        if (_device.cobranetInstalled)
                        {
                            // Each horizontal stub links a right matrix endpoint to its
                            // transmitter control. Each Y value is that endpoint's Y from the
                            // constructor plus 25. For example, endpoint 1 at 1 gives 26, and
                            // endpoint 9 at 154 gives 179. If an endpoint is moved, its Y value
                            // here must be moved too.
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 26 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 26 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 45 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 45 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 64 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 64 + AutoScrollPosition.Y);
                            // The first three channels of each transmitter are always drawn.
                            // Channels 4 to 8 are drawn only if BundleSize is at least that
                            // channel number, which matches the endpoint visibility set in
                            // NERackmountCobranetTxControlSurface_onBundleSizeChange.
                            if (_device.cobranet.getTransmitter(0).BundleSize >= 4)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 82 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 82 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(0).BundleSize >= 5)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 100 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 100 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(0).BundleSize >= 6)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 118 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 118 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(0).BundleSize >= 7)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 136 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 136 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(0).BundleSize >= 8)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 154 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 154 + AutoScrollPosition.Y);

                            // The second block uses transmitter 1. Its Y values are endpoints 9 to
                            // 16 (154 to 281) plus 25.
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 179 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 179 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 198 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 198 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 217 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 217 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(1).BundleSize >= 4)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 235 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 235 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(1).BundleSize >= 5)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 253 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 253 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(1).BundleSize >= 6)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 270 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 270 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(1).BundleSize >= 7)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 288 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 288 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(1).BundleSize >= 8)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 306 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 306 + AutoScrollPosition.Y);

                            // The third block uses transmitter 2. Its Y values are endpoints 17 to
                            // 24 (304 to 430) plus 25, so endpoint 24 at 430 gives 455.
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 329 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 329 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 347 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 347 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 364 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 364 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(2).BundleSize >= 4)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 382 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 382 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(2).BundleSize >= 5)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 401 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 401 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(2).BundleSize >= 6)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 419 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 419 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(2).BundleSize >= 7)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 437 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 437 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(2).BundleSize >= 8)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 455 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 455 + AutoScrollPosition.Y);

                            // The fourth block uses transmitter 3. Its Y values are endpoints 25
                            // to 32 (454 to 581) plus 25, so the last stub at 606 sits just inside
                            // the matrix height of 606.
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 479 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 479 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 496 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 496 + AutoScrollPosition.Y);
                            e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 516 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 516 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(3).BundleSize >= 4)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 534 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 534 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(3).BundleSize >= 5)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 552 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 552 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(3).BundleSize >= 6)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 570 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 570 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(3).BundleSize >= 7)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 587 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 587 + AutoScrollPosition.Y);
                            if (_device.cobranet.getTransmitter(3).BundleSize >= 8)
                                e.Graphics.DrawLine(p, audioMatrix1.Location.X + audioMatrix1.Width + 80, 606 + AutoScrollPosition.Y, audioMatrix1.Location.X + audioMatrix1.Width, 606 + AutoScrollPosition.Y);
                        }
                    }

                    // Each digit is drawn 86 px left of and 4 px below its name box. For txtOut1
                    // that is (5, 70), inside the box whose left edge is at X 1.
                    e.Graphics.DrawString("1", indexFont, highlightBrush, txtOut1.Location.X - 86, txtOut1.Location.Y + 4);
                    e.Graphics.DrawString("2", indexFont, highlightBrush, txtOut2.Location.X - 86, txtOut2.Location.Y + 4);
                    e.Graphics.DrawString("3", indexFont, highlightBrush, txtOut3.Location.X - 86, txtOut3.Location.Y + 4);
                    e.Graphics.DrawString("4", indexFont, highlightBrush, txtOut4.Location.X - 86, txtOut4.Location.Y + 4);
                    if (txtOut5.Visible)
                    {
                        e.Graphics.DrawString("5", indexFont, highlightBrush, txtOut5.Location.X - 86, txtOut5.Location.Y + 4);
                        e.Graphics.DrawString("6", indexFont, highlightBrush, txtOut6.Location.X - 86, txtOut6.Location.Y + 4);
                        e.Graphics.DrawString("7", indexFont, highlightBrush, txtOut7.Location.X - 86, txtOut7.Location.Y + 4);
                        e.Graphics.DrawString("8", indexFont, highlightBrush, txtOut8.Location.X - 86, txtOut8.Location.Y + 4);
                    }

                    // from the mute buttons to the matrix 
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute1.Location.Y + 10 + AutoScrollPosition.Y, ckMute1.Location.X, ckMute1.Location.Y + 10 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute2.Location.Y + 10 + AutoScrollPosition.Y, ckMute2.Location.X, ckMute2.Location.Y + 10 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute3.Location.Y + 10 + AutoScrollPosition.Y, ckMute3.Location.X, ckMute3.Location.Y + 10 + AutoScrollPosition.Y);
                    e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute4.Location.Y + 10 + AutoScrollPosition.Y, ckMute4.Location.X, ckMute4.Location.Y + 10 + AutoScrollPosition.Y);
                    if (txtOut5.Visible)
                    {
                        e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute5.Location.Y + 10 + AutoScrollPosition.Y, ckMute5.Location.X, ckMute5.Location.Y + 10 + AutoScrollPosition.Y);
                        e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute6.Location.Y + 10 + AutoScrollPosition.Y, ckMute6.Location.X, ckMute6.Location.Y + 10 + AutoScrollPosition.Y);
                        e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute7.Location.Y + 10 + AutoScrollPosition.Y, ckMute7.Location.X, ckMute7.Location.Y + 10 + AutoScrollPosition.Y);
                        e.Graphics.DrawLine(p, audioMatrix1.Location.X, ckMute8.Location.Y + 10 + AutoScrollPosition.Y, ckMute8.Location.X, ckMute8.Location.Y + 10 + AutoScrollPosition.Y);
                    }
                    // The font is created on every paint, so it is released here.
                    indexFont.Dispose();
                }
            }
            // The base paint comes after the custom drawing and is skipped entirely by the early
            // return when no device is attached.
            base.OnPaint(e);
        }

        /// <summary>
        /// initDisplay does nothing until a handle exists, so a device that was assigned earlier is
        /// shown once the handle is created.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The handle already exists after the base call, so initDisplay passes its
            // IsHandleCreated guard whenever a device was assigned earlier.
            base.OnHandleCreated(e);
            initDisplay();
        }

        public clipboard Clipboard { get; set; }

        /// <summary>
        /// Assigning a device first unhooks every event from the previous device and detaches the
        /// transmitter controls. Only then is the new device stored and shown. Assigning null
        /// leaves the surface unhooked, and OnPaint then draws nothing of its own.
        /// </summary>
        public NERackmountDevice device
        {
            get
            {
                return _device;
            }
            set
            {
                if (_device != null)
                {
                    // Each removal uses the same handler method that was added, so the delegate
                    // equality match in -= takes the subscription off the old device.
                    _device.deviceAccess.AccessChange -= new delegateUIEvent(_access_AccessChange);
                    // All eight outputs are unhooked, regardless of numberOutputChannels, matching
                    // the eight that are hooked in the branch below.
                    for (int ii = 0; ii < 8; ii++)
                    {
                        ((NERackmountOutput)(_device.Outputs((byte)ii))).onMapChange -= new delegateUIEvent(Output_onMapChange);
                        _device.Outputs((byte)ii).onNameChange -= new delegateUIEvent(Output_onNameChange);
                        _device.Outputs((byte)ii).onMuteChange -= new delegateUIEvent(Output_onMuteChange);
                    }
                    // The four transmitters are reached through _device.cobranet whether or not
                    // cobranetInstalled is set.
                    for (int ii = 0; ii < 4; ii++)
                        _device.cobranet.getTransmitter((byte)ii).onBundleSizeChange -= new delegateUIEvent(NERackmountCobranetTxControlSurface_onBundleSizeChange);
                    // The transmitter controls are detached from the old device's transmitters.
                    // initDisplay binds them again only when the new device has CobraNet fitted.
                    cobranetTransmitterControl1.CobarnetTransmitter = null;
                    cobranetTransmitterControl2.CobarnetTransmitter = null;
                    cobranetTransmitterControl3.CobarnetTransmitter = null;
                    cobranetTransmitterControl4.CobarnetTransmitter = null;
                }
                // The new device is stored before initDisplay, because initDisplay and every
                // refresh handler read _device.
                _device = value;
                if (_device != null)
                {
                    // initDisplay runs before the event handlers are added, so the first fill of
                    // the controls is not interleaved with device notifications for the new
                    // device.
                    initDisplay();
                    // Handlers are added after the first fill. Each one re-reads the full state
                    // from the device, so a notification that arrives later still leaves the
                    // controls in step.
                    for (int ii = 0; ii < 8; ii++)
                    {
                        ((NERackmountOutput)(_device.Outputs((byte)ii))).onMapChange += new delegateUIEvent(Output_onMapChange);
                        _device.Outputs((byte)ii).onMuteChange += new delegateUIEvent(Output_onMuteChange);
                        _device.Outputs((byte)ii).onNameChange +=new delegateUIEvent(Output_onNameChange);
                    }
                    // A BundleSize change on any of the four transmitters triggers the same full
                    // refresh of all 32 endpoints.
                    for (int ii = 0; ii < 4; ii++)
                        _device.cobranet.getTransmitter((byte)ii).onBundleSizeChange += new delegateUIEvent(NERackmountCobranetTxControlSurface_onBundleSizeChange);    
                }
            }
        }

        /// <summary>
        /// Shows right endpoint ii*8+jj only when transmitter ii's BundleSize is at least jj. For
        /// example, a BundleSize of 5 on transmitter 2 shows endpoints 17 to 21 and hides 22 to 24.
        /// </summary>
        private void NERackmountCobranetTxControlSurface_onBundleSizeChange()
        {
            // Device events may arrive on another thread. They are dropped when there is no handle
            // or the control is disposed, because BeginInvoke needs a live handle.
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;
            // Calls from a worker thread land here. Returning right after BeginInvoke keeps this
            // thread off the controls.
            if (InvokeRequired)
            {
                // Re-posts the call to the UI thread and returns. The repeated call passes the
                // same guards again there.
                BeginInvoke(new delegateUIEvent(NERackmountCobranetTxControlSurface_onBundleSizeChange));
                return;
            }
            // first set all bundle sizes
            for (int ii = 0; ii < 4; ii++)
            {
                for (int jj = 1; jj <= 8; jj++)
                    audioMatrix1.getRightEndPoint(ii * 8 + jj).Visible = _device.cobranet.getTransmitter((byte)ii).BundleSize >= jj;
            }
            // Both controls are invalidated: the matrix draws the endpoints, and OnPaint on this
            // surface draws the stubs that depend on the same BundleSize values.
            audioMatrix1.Invalidate();
            Invalidate();
        }

        /// <summary>
        /// Applies to the controls which hardware the device has fitted and how many outputs it
        /// has, then pulls the current names, mutes, routes, access and bundle sizes from the
        /// device. It needs both a device and a handle. It is called from the device setter and
        /// from OnHandleCreated.
        /// </summary>
        public override void initDisplay()
        {
            // Without a handle the call does nothing. OnHandleCreated calls it again later, so a
            // device assigned before the handle exists is still shown.
            if (_device != null && IsHandleCreated)
            {
                if(_device.cobranetInstalled)
                {
                    cobranetTransmitterControl1.Visible = true;
                    cobranetTransmitterControl2.Visible = true;
                    cobranetTransmitterControl3.Visible = true;
                    cobranetTransmitterControl4.Visible = true;
                    // Transmitter indices 0 to 3 go to controls 1 to 4, matching the colour blocks
                    // of right endpoints 1 to 8, 9 to 16, 17 to 24 and 25 to 32.
                    cobranetTransmitterControl1.CobarnetTransmitter = _device.cobranet.getTransmitter(0);
                    cobranetTransmitterControl2.CobarnetTransmitter = _device.cobranet.getTransmitter(1);
                    cobranetTransmitterControl3.CobarnetTransmitter = _device.cobranet.getTransmitter(2);
                    cobranetTransmitterControl4.CobarnetTransmitter = _device.cobranet.getTransmitter(3);
                    // Inside this branch cobranetInstalled is true, so the matrix is made visible.
                    audioMatrix1.Visible = _device.cobranetInstalled;

                    // Right endpoints 5 to 8 are forced visible here, but the bundle size refresh
                    // below then sets all 32 endpoints again from the current BundleSize values.
                    for (int ii = 5; ii <= 8; ii++)
                        audioMatrix1.getRightEndPoint(ii).Visible = true;
                }
                else
                {
                    cobranetTransmitterControl1.Visible = false;
                    cobranetTransmitterControl2.Visible = false;
                    cobranetTransmitterControl3.Visible = false;
                    cobranetTransmitterControl4.Visible = false;
                    audioMatrix1.Visible = false;
                }
                if (_device.DanteInstalled)
                {
                    // The border is set only when Dante is shown. Hiding the table leaves the
                    // border as it was.
                    DanteChannels.BorderStyle = BorderStyle.FixedSingle;
                    DanteChannels.Visible = true;
                }
                else
                {
                    DanteChannels.Visible = false;
                }

                // Rows 5 to 8 are hidden on devices with four or fewer outputs. OnPaint uses
                // txtOut5.Visible as its test for whether to draw those rows.
                ckMute5.Visible = _device.numberOutputChannels() > 4;
                ckMute6.Visible = _device.numberOutputChannels() > 4;
                ckMute7.Visible = _device.numberOutputChannels() > 4;
                ckMute8.Visible = _device.numberOutputChannels() > 4;
                txtOut5.Visible = _device.numberOutputChannels() > 4;
                txtOut6.Visible = _device.numberOutputChannels() > 4;
                txtOut7.Visible = _device.numberOutputChannels() > 4;
                txtOut8.Visible = _device.numberOutputChannels() > 4;
                ledSig5.Visible = _device.numberOutputChannels() > 4;
                ledSig6.Visible = _device.numberOutputChannels() > 4;
                ledSig7.Visible = _device.numberOutputChannels() > 4;
                ledSig8.Visible = _device.numberOutputChannels() > 4;

                // Order matters here. The controls are filled before access is applied, and the
                // bundle size refresh comes last so that endpoint visibility reflects the device
                // rather than the defaults set above.
                Output_onNameChange();
                Output_onMuteChange();
                Output_onMapChange();
                _access_AccessChange();
                NERackmountCobranetTxControlSurface_onBundleSizeChange();
                // The access handler is added each time this method runs with a device and a
                // handle, and it is removed only by the device setter.
                _device.deviceAccess.AccessChange += new delegateUIEvent(_access_AccessChange);

                // Repaints the surface so the boxes, legs and stubs follow the visibility just
                // set.
                Invalidate();
            }
        }

        /// <summary>
        /// Audio_Only_Access set to true enables editing. When it is false, the names, mutes,
        /// matrix and transmitter controls are all disabled.
        /// </summary>
        private void _access_AccessChange()
        {
            if (Disposing || IsDisposed || _device == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_access_AccessChange));
                return;
            }

            // One flag controls every editable control. Rows 5 to 8 are enabled or disabled even
            // while they are hidden.
            bool enable = _device.deviceAccess.Audio_Only_Access;
            txtOut1.Enabled = enable;
            ckMute1.Enabled = enable;
            txtOut2.Enabled = enable;
            ckMute2.Enabled = enable;
            txtOut3.Enabled = enable;
            ckMute3.Enabled = enable;
            txtOut4.Enabled = enable;
            ckMute4.Enabled = enable;
            txtOut5.Enabled = enable;
            ckMute5.Enabled = enable;
            txtOut6.Enabled = enable;
            ckMute6.Enabled = enable;
            txtOut7.Enabled = enable;
            ckMute7.Enabled = enable;
            txtOut8.Enabled = enable;
            ckMute8.Enabled = enable;
            // Disabling the matrix blocks route edits from the user, so connectionChanged is not
            // raised through it while access is off.
            audioMatrix1.Enabled = enable;
            cobranetTransmitterControl1.Enabled = enable;
            cobranetTransmitterControl2.Enabled = enable;
            cobranetTransmitterControl3.Enabled = enable;
            cobranetTransmitterControl4.Enabled = enable;
        }

        /// <summary>
        /// Rebuilds the whole matrix from the device mapping. It is skipped while the matrix is
        /// writing its own changes to the device, so that a mapping the device echoes back does not
        /// rebuild the matrix mid-update.
        /// </summary>
        private void Output_onMapChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null || _localMapChange)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(Output_onMapChange));
                return;
            }
            // The flag is raised before clearAllRoutes and addRoute, so any connectionChanged
            // those calls raise is ignored rather than written back to the device.
            _localMapChange = true;
            int transmitter;
            // Routes are cleared before rebuilding, so an output the device now reports as
            // unrouted loses its old route in the matrix.
            audioMatrix1.clearAllRoutes();
            for (int ii = 0; ii < 8; ii++)
            {
                // A transmitter value of 0 means the output is unrouted. Otherwise the value is
                // 1-based and is combined with subChannel into a right endpoint index. For
                // example, transmitter 2 with subChannel 3 gives (2-1)*8+3 = 11.
                transmitter = ((NERackmountOutput)(device.Outputs((byte)ii))).transmitter;
                // Only a non-zero transmitter adds a route. The subChannel is used without a range
                // check here, so the device is expected to report values that land on an existing
                // endpoint.
                if (transmitter != 0)
                    audioMatrix1.addRoute(ii, (transmitter - 1) * 8 + ((NERackmountOutput)(device.Outputs((byte)ii))).subChannel);
            }
            // The flag is cleared only after all eight outputs are processed, so matrix events
            // raised during the rebuild are ignored.
            _localMapChange = false;
        }

        private void Output_onMuteChange()
        {
            if (IsDisposed || Disposing || !IsHandleCreated || _device == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(Output_onMuteChange));
                return;
            }
            // Setting Checked raises CheckedChanged, which also updates the button colour for
            // changes that come from the device.
            ckMute1.Checked = _device.Outputs(0).Mute;
            ckMute2.Checked = _device.Outputs(1).Mute;
            ckMute3.Checked = _device.Outputs(2).Mute;
            ckMute4.Checked = _device.Outputs(3).Mute;
            ckMute5.Checked = _device.Outputs(4).Mute;
            ckMute6.Checked = _device.Outputs(5).Mute;
            ckMute7.Checked = _device.Outputs(6).Mute;
            ckMute8.Checked = _device.Outputs(7).Mute;
        }

        private void Output_onNameChange()
        {
            if (IsDisposed || Disposing || !IsHandleCreated || _device == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(Output_onNameChange));
                return;
            }
            // Setting Text does not raise Leave, so filling the boxes from the device does not
            // write the names back.
            txtOut1.Text = _device.Outputs(0).Name;
            txtOut2.Text = _device.Outputs(1).Name;
            txtOut3.Text = _device.Outputs(2).Name;
            txtOut4.Text = _device.Outputs(3).Name;
            txtOut5.Text = _device.Outputs(4).Name;
            txtOut6.Text = _device.Outputs(5).Name;
            txtOut7.Text = _device.Outputs(6).Name;
            txtOut8.Text = _device.Outputs(7).Name;
        }

        /// <summary>
        /// Writes the mute state to output 0 and shows it as red when muted and white when not.
        /// Changes are ignored until a device is attached.
        /// </summary>
        private void ckMute1_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(0).Mute = ckMute1.Checked;
                ckMute1.BackColor = ckMute1.Checked ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Same pattern as ckMute1, for output index 1: write the mute, then set the colour.
        /// </summary>
        private void ckMute2_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(1).Mute = ckMute2.Checked;
                ckMute2.BackColor = ckMute2.Checked ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Output index 2, following the ckMute1 pattern.
        /// </summary>
        private void ckMute3_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(2).Mute = ckMute3.Checked;
                ckMute3.BackColor = ckMute3.Checked ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Output index 3, following the ckMute1 pattern.
        /// </summary>
        private void ckMute4_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(3).Mute = ckMute4.Checked;
                ckMute4.BackColor = ckMute4.Checked ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Output index 4. It still runs when the row is hidden on a four-output device, for
        /// example when Output_onMuteChange sets Checked.
        /// </summary>
        private void ckMute5_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(4).Mute = ckMute5.Checked;
                ckMute5.BackColor = ckMute5.Checked ? Color.Red : Color.White;
            }
        }
        /// <summary>
        /// Output index 5, following the ckMute1 pattern.
        /// </summary>
        private void ckMute6_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(5).Mute = ckMute6.Checked;
                ckMute6.BackColor = ckMute6.Checked ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// Output index 6, following the ckMute1 pattern.
        /// </summary>
        private void ckMute7_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(6).Mute = ckMute7.Checked;
                ckMute7.BackColor = ckMute7.Checked ? Color.Red : Color.White;
            }
        }
        /// <summary>
        /// Output index 7, the last row, following the ckMute1 pattern.
        /// </summary>
        private void ckMute8_CheckedChanged(object sender, EventArgs e)
        {
            if (_device != null)
            {
                _device.Outputs(7).Mute = ckMute8.Checked;
                ckMute8.BackColor = ckMute8.Checked ? Color.Red : Color.White;
            }
        }

        /// <summary>
        /// A name is written to the device only when focus leaves the box or Return is pressed.
        /// Text typed before that stays local to the control.
        /// </summary>
        private void txtOut1_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(0).Name = txtOut1.Text;
        }

        /// <summary>
        /// Return commits the name in the same way as leaving the box. Focus does not move, so
        /// leaving the box later writes the same name a second time.
        /// </summary>
        private void txtOut1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut1_Leave(sender, e);
        }

        /// <summary>
        /// The output index is one less than the box number, so txtOut2 writes output 1.
        /// </summary>
        private void txtOut2_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(1).Name = txtOut2.Text;
        }

        /// <summary>
        /// Return commits txtOut2 in the same way that txtOut1_KeyDown commits txtOut1.
        /// </summary>
        private void txtOut2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut2_Leave(sender, e);
        }

        /// <summary>
        /// txtOut3 writes output index 2 when focus leaves the box.
        /// </summary>
        private void txtOut3_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(2).Name = txtOut3.Text;
        }

        private void txtOut3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut3_Leave(sender, e);
        }

        /// <summary>
        /// txtOut4 writes output index 3 when focus leaves the box.
        /// </summary>
        private void txtOut4_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(3).Name = txtOut4.Text;
        }

        private void txtOut4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut4_Leave(sender, e);
        }

        /// <summary>
        /// txtOut5 writes output index 4. On a four-output device this box is hidden, so it rarely
        /// gets focus.
        /// </summary>
        private void txtOut5_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(4).Name = txtOut5.Text;
        }
        private void txtOut5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut5_Leave(sender, e);
        }
        /// <summary>
        /// txtOut6 writes output index 5 when focus leaves the box.
        /// </summary>
        private void txtOut6_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(5).Name = txtOut6.Text;
        }
        private void txtOut6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut6_Leave(sender, e);
        }
        /// <summary>
        /// txtOut7 writes output index 6 when focus leaves the box.
        /// </summary>
        private void txtOut7_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(6).Name = txtOut7.Text;
        }
        private void txtOut7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut7_Leave(sender, e);
        }
        /// <summary>
        /// txtOut8 writes output index 7 when focus leaves the box.
        /// </summary>
        private void txtOut8_Leave(object sender, EventArgs e)
        {
            if (_device != null)
                _device.Outputs(7).Name = txtOut8.Text;
        }
        /// <summary>
        /// Return commits txtOut8 in the same way as the other name boxes.
        /// </summary>
        private void txtOut8_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOut8_Leave(sender, e);
        }

        /// <summary>
        /// Writes the matrix routing to the device for all eight outputs. Only the first route of
        /// each left endpoint is used. An output with no route, or with no transmitter found, is
        /// mapped to (0, 0), meaning unrouted.
        /// </summary>
        private void audioMatrix1_connectionChanged()
        {
            // Skipped while Output_onMapChange is rebuilding the matrix, so clearAllRoutes and
            // addRoute there do not write a half-built mapping back to the device.
            if (_device != null && !_localMapChange)
            {
                // The flag stops the onMapChange notifications raised by mapChannel from
                // rebuilding the matrix while this loop is still writing to the device.
                _localMapChange = true;
                // update the mapping
                for (int ii = 0; ii < 8; ii++)
                {
                    bool routeFound = false;
                    // The right endpoint values routed from output ii. Only element 0 is read
                    // below, so any further routes from the same output are not written to the
                    // device.
                    List<int> temp = audioMatrix1.getRouteFromLeft(ii);
                    // An empty list leaves routeFound false, and the output is mapped to (0, 0)
                    // below.
                    if (temp.Count != 0)
                    {
                        // Finds the first transmitter jj whose block holds the endpoint and passes
                        // the offset within that block. For example, route 11 gives jj = 2 (11 <
                        // 16) and channel 11 - 8 = 3, which is the inverse of the index built in
                        // Output_onMapChange.
                        for (int jj = 1; jj <= _device.cobranet.COBRANET_TRANSMITTERS && !routeFound; jj++)
                        {
                            // Blocks are tested in order, so the first bound larger than the value
                            // wins. For example, route 25 fails 8, 16 and 24 and passes 32, giving
                            // jj = 4 and channel 25 - 24 = 1. A value at or above
                            // COBRANET_TRANSMITTERS * 8 matches no block.
                            if (temp[0] < jj * 8)
                            {
                                routeFound = true;
                                ((NERackmountOutput)(device.Outputs((byte)ii))).mapChannel(jj, temp[0] - (jj - 1) * 8);
                            }
                        }
                    }
                    // Reached both for an unrouted output and for a route value beyond the last
                    // transmitter block. Both are written as (0, 0).
                    if (!routeFound)
                        ((NERackmountOutput)(device.Outputs((byte)ii))).mapChannel(0, 0);
                }
                // Cleared after all eight outputs are written, so the device's later map
                // notifications can rebuild the matrix again.
                _localMapChange = false;
            }
        }
    }
}
