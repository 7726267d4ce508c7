/*
 * Shows and edits the eight logic output pins of one NE2424M device. Each pin has a function list,
 * an output-value list and a state LED. Pins 1 to 4 sit in the upper panel and pins 5 to 8 in the
 * lower one, and each panel maps onto one of the device's two logic blocks. Device events for
 * access, function, output value and state call refresh methods, which repost themselves to the UI
 * thread and copy device values into the controls. User selections and LED double-clicks write
 * straight back to the device. The type-change refresh must fill the lists before any other
 * refresh can select in them.
 */
#region

using CalmeVan;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Delegates;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace PrineLix.NE2424M
{
    /// <summary>
    /// A themed user control whose only link to the hardware is the device property. Nothing is
    /// read from or written to a device until that property is set.
    /// </summary>
    public class NE2424MOutputControlSurface : ThemedControl
    {
        /// <summary>
        /// Null until a device is assigned. Every handler checks for null first, and the refreshes
        /// return early while it is null.
        /// </summary>
        private NE2424MDevice _device;
        private Label label1;
        private Label label4;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        /// <summary>
        /// cmbFuncN, cmbPresetN and ledStateN all belong to pin N. That shared number is the only
        /// thing tying a control to its block and index in the handlers below.
        /// </summary>
        private ComboBox cmbFunc1;
        private ComboBox cmbFunc2;
        private ComboBox cmbFunc3;
        private ComboBox cmbFunc4;
        private ComboBox cmbFunc5;
        private ComboBox cmbFunc6;
        private ComboBox cmbFunc7;
        private Label label140;
        private Label label177;
        private Panel panel1;
        private Panel panel2;
        private Label label178;
        private DisplayControls.TriColorLed ledState8;
        private DisplayControls.TriColorLed ledState7;
        private DisplayControls.TriColorLed ledState6;
        private DisplayControls.TriColorLed ledState5;
        private DisplayControls.TriColorLed ledState1;
        private DisplayControls.TriColorLed ledState2;
        private DisplayControls.TriColorLed ledState3;
        private DisplayControls.TriColorLed ledState4;
        private Label label2;
        private Label label180;
        private ComboBox cmbPreset8;
        private ComboBox cmbPreset5;
        private ComboBox cmbPreset6;
        private ComboBox cmbPreset7;
        private Label label179;
        private ComboBox cmbPreset4;
        private ComboBox cmbPreset1;
        private ComboBox cmbPreset2;
        private ComboBox cmbPreset3;
        private ComboBox cmbFunc8;
        private readonly IContainer components;
        /// <summary>
        /// Set only while onTypeChange rebuilds the lists. It keeps the selection handlers from
        /// writing to the device during the rebuild.
        /// </summary>
        private bool blockDeviceUpdates;

        public NE2424MOutputControlSurface()
        {
            // Builds every label, list, LED and panel and wires their handlers. No device values
            // appear until a device is assigned and the handle exists.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if ( disposing ) {
				// The null-conditional call skips the container when it is null. The child
				// controls, such as the panels and lists, are disposed by the base Control.Dispose
				// through the Controls collection.
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Refreshes called before the handle existed returned early. Running them here fills the
        /// panel once it can be drawn. Type change goes first because it fills the item lists that
        /// the later selections index into.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            LogicIO_onTypeChange();
            LogicIO_onStateChange();
            // Access change calls onFuncChange again, so preset enabling is worked out last, after
            // all the selections are in place.
            deviceAccess_AccessChange();
        }

        /// <summary>
        /// Lays out two bordered panels, each with a header row and four pin rows about 27 pixels
        /// apart. Each row has a pin label near x 6, a function list at x 25, a preset list near x
        /// 153 and an LED at x 262. The lists are created with no items, and SuspendLayout with
        /// ResumeLayout(false) holds back layout while the children are added.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            label4 = new Label();
            label10 = new Label();
            label11 = new Label();
            label12 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            cmbFunc1 = new ComboBox();
            cmbFunc2 = new ComboBox();
            cmbFunc3 = new ComboBox();
            cmbFunc4 = new ComboBox();
            cmbFunc5 = new ComboBox();
            cmbFunc6 = new ComboBox();
            cmbFunc7 = new ComboBox();
            cmbFunc8 = new ComboBox();
            label140 = new Label();
            label177 = new Label();
            panel1 = new Panel();
            label2 = new Label();
            ledState8 = new DisplayControls.TriColorLed();
            ledState7 = new DisplayControls.TriColorLed();
            ledState6 = new DisplayControls.TriColorLed();
            ledState5 = new DisplayControls.TriColorLed();
            label180 = new Label();
            cmbPreset8 = new ComboBox();
            cmbPreset5 = new ComboBox();
            cmbPreset6 = new ComboBox();
            cmbPreset7 = new ComboBox();
            panel2 = new Panel();
            ledState1 = new DisplayControls.TriColorLed();
            ledState2 = new DisplayControls.TriColorLed();
            ledState3 = new DisplayControls.TriColorLed();
            ledState4 = new DisplayControls.TriColorLed();
            label179 = new Label();
            label178 = new Label();
            cmbPreset4 = new ComboBox();
            cmbPreset1 = new ComboBox();
            cmbPreset2 = new ComboBox();
            cmbPreset3 = new ComboBox();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.BackColor = Color.White;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(41, 11);
            label1.Name = "label1";
            label1.Size = new Size(89, 16);
            label1.TabIndex = 0;
            label1.Text = "Logic I/O";
            // 
            // label4
            // 
            label4.BackColor = Color.Gainsboro;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label4.Location = new Point(6, 38);
            label4.Name = "label4";
            label4.Size = new Size(13, 13);
            label4.TabIndex = 3;
            label4.Text = "1";
            // 
            // label10
            // 
            label10.BackColor = Color.Gainsboro;
            label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label10.Location = new Point(6, 116);
            label10.Name = "label10";
            label10.Size = new Size(13, 13);
            label10.TabIndex = 9;
            label10.Text = "8";
            // 
            // label11
            // 
            label11.BackColor = Color.Gainsboro;
            label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label11.Location = new Point(6, 88);
            label11.Name = "label11";
            label11.Size = new Size(13, 13);
            label11.TabIndex = 10;
            label11.Text = "7";
            // 
            // label12
            // 
            label12.BackColor = Color.Gainsboro;
            label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label12.Location = new Point(6, 61);
            label12.Name = "label12";
            label12.Size = new Size(13, 13);
            label12.TabIndex = 11;
            label12.Text = "6";
            // 
            // label13
            // 
            label13.BackColor = Color.Gainsboro;
            label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label13.Location = new Point(6, 34);
            label13.Name = "label13";
            label13.Size = new Size(13, 13);
            label13.TabIndex = 12;
            label13.Text = "5";
            // 
            // label14
            // 
            label14.BackColor = Color.Gainsboro;
            label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label14.Location = new Point(6, 119);
            label14.Name = "label14";
            label14.Size = new Size(13, 13);
            label14.TabIndex = 13;
            label14.Text = "4";
            // 
            // label15
            // 
            label15.BackColor = Color.Gainsboro;
            label15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label15.Location = new Point(6, 92);
            label15.Name = "label15";
            label15.Size = new Size(13, 13);
            label15.TabIndex = 14;
            label15.Text = "3";
            // 
            // label16
            // 
            label16.BackColor = Color.Gainsboro;
            label16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label16.Location = new Point(6, 65);
            label16.Name = "label16";
            label16.Size = new Size(13, 13);
            label16.TabIndex = 15;
            label16.Text = "2";
            // 
            // cmbFunc1
            // 
            cmbFunc1.Location = new Point(25, 35);
            cmbFunc1.Name = "cmbFunc1";
            cmbFunc1.Size = new Size(122, 21);
            cmbFunc1.TabIndex = 16;
            cmbFunc1.Text = "None";
            cmbFunc1.SelectedIndexChanged += cmbFunc1_SelectedIndexChanged;
            // 
            // cmbFunc2
            // 
            cmbFunc2.Location = new Point(25, 62);
            cmbFunc2.Name = "cmbFunc2";
            cmbFunc2.Size = new Size(122, 21);
            cmbFunc2.TabIndex = 33;
            cmbFunc2.Text = "Mute";
            cmbFunc2.SelectedIndexChanged += cmbFunc2_SelectedIndexChanged;
            // 
            // cmbFunc3
            // 
            cmbFunc3.Location = new Point(25, 89);
            cmbFunc3.Name = "cmbFunc3";
            cmbFunc3.Size = new Size(122, 21);
            cmbFunc3.TabIndex = 50;
            cmbFunc3.Text = "Preset Recall";
            cmbFunc3.SelectedIndexChanged += cmbFunc3_SelectedIndexChanged;
            // 
            // cmbFunc4
            // 
            cmbFunc4.Location = new Point(25, 116);
            cmbFunc4.Name = "cmbFunc4";
            cmbFunc4.Size = new Size(122, 21);
            cmbFunc4.TabIndex = 67;
            cmbFunc4.SelectedIndexChanged += cmbFunc4_SelectedIndexChanged;
            // 
            // cmbFunc5
            // 
            cmbFunc5.Location = new Point(25, 31);
            cmbFunc5.Name = "cmbFunc5";
            cmbFunc5.Size = new Size(122, 21);
            cmbFunc5.TabIndex = 84;
            cmbFunc5.Text = "Gate Output";
            cmbFunc5.SelectedIndexChanged += cmbFunc5_SelectedIndexChanged;
            // 
            // cmbFunc6
            // 
            cmbFunc6.Location = new Point(25, 58);
            cmbFunc6.Name = "cmbFunc6";
            cmbFunc6.Size = new Size(122, 21);
            cmbFunc6.TabIndex = 101;
            cmbFunc6.SelectedIndexChanged += cmbFunc6_SelectedIndexChanged;
            // 
            // cmbFunc7
            // 
            cmbFunc7.Location = new Point(25, 85);
            cmbFunc7.Name = "cmbFunc7";
            cmbFunc7.Size = new Size(122, 21);
            cmbFunc7.TabIndex = 118;
            cmbFunc7.SelectedIndexChanged += cmbFunc7_SelectedIndexChanged;
            // 
            // cmbFunc8
            // 
            cmbFunc8.Location = new Point(25, 112);
            cmbFunc8.Name = "cmbFunc8";
            cmbFunc8.Size = new Size(122, 21);
            cmbFunc8.TabIndex = 135;
            cmbFunc8.SelectedIndexChanged += cmbFunc8_SelectedIndexChanged;
            // 
            // label140
            // 
            label140.BackColor = Color.Gainsboro;
            label140.Location = new Point(57, 19);
            label140.Name = "label140";
            label140.Size = new Size(52, 13);
            label140.TabIndex = 443;
            label140.Text = "Function";
            // 
            // label177
            // 
            label177.BackColor = Color.Gainsboro;
            label177.Location = new Point(57, 15);
            label177.Name = "label177";
            label177.Size = new Size(52, 13);
            label177.TabIndex = 484;
            label177.Text = "Function";
            // 
            // panel1
            // 
            panel1.BackColor = Color.Gainsboro;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(label2);
            panel1.Controls.Add(ledState8);
            panel1.Controls.Add(ledState7);
            panel1.Controls.Add(ledState6);
            panel1.Controls.Add(ledState5);
            panel1.Controls.Add(label180);
            panel1.Controls.Add(cmbPreset8);
            panel1.Controls.Add(cmbPreset5);
            panel1.Controls.Add(cmbPreset6);
            panel1.Controls.Add(cmbPreset7);
            panel1.Controls.Add(label177);
            panel1.Controls.Add(cmbFunc8);
            panel1.Controls.Add(cmbFunc7);
            panel1.Controls.Add(cmbFunc6);
            panel1.Controls.Add(cmbFunc5);
            panel1.Controls.Add(label13);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(label11);
            panel1.Controls.Add(label10);
            panel1.Location = new Point(18, 204);
            panel1.Name = "panel1";
            panel1.Size = new Size(306, 164);
            panel1.TabIndex = 507;
            // 
            // label2
            // 
            label2.BackColor = Color.Gainsboro;
            label2.Location = new Point(3, 15);
            label2.Name = "label2";
            label2.Size = new Size(52, 13);
            label2.TabIndex = 519;
            label2.Text = "Pin";
            // 
            // ledState8
            // 
            ledState8.Active = 0;
            ledState8.BackColor = Color.Transparent;
            ledState8.ColorOff = Color.DimGray;
            ledState8.ColorOn = Color.Red;
            ledState8.ColorOn1 = Color.Red;
            ledState8.Location = new Point(262, 116);
            ledState8.Name = "ledState8";
            ledState8.selected = false;
            ledState8.Size = new Size(13, 13);
            ledState8.TabIndex = 518;
            ledState8.DoubleClick += ledState8_DoubleClick;
            // 
            // ledState7
            // 
            ledState7.Active = 0;
            ledState7.BackColor = Color.Transparent;
            ledState7.ColorOff = Color.DimGray;
            ledState7.ColorOn = Color.Red;
            ledState7.ColorOn1 = Color.Red;
            ledState7.Location = new Point(262, 88);
            ledState7.Name = "ledState7";
            ledState7.selected = false;
            ledState7.Size = new Size(13, 13);
            ledState7.TabIndex = 517;
            ledState7.DoubleClick += ledState7_DoubleClick;
            // 
            // ledState6
            // 
            ledState6.Active = 0;
            ledState6.BackColor = Color.Transparent;
            ledState6.ColorOff = Color.DimGray;
            ledState6.ColorOn = Color.Red;
            ledState6.ColorOn1 = Color.Red;
            ledState6.Location = new Point(262, 61);
            ledState6.Name = "ledState6";
            ledState6.selected = false;
            ledState6.Size = new Size(13, 13);
            ledState6.TabIndex = 516;
            ledState6.DoubleClick += ledState6_DoubleClick;
            // 
            // ledState5
            // 
            ledState5.Active = 0;
            ledState5.BackColor = Color.Transparent;
            ledState5.ColorOff = Color.DimGray;
            ledState5.ColorOn = Color.Red;
            ledState5.ColorOn1 = Color.Red;
            ledState5.Location = new Point(262, 32);
            ledState5.Name = "ledState5";
            ledState5.selected = false;
            ledState5.Size = new Size(13, 13);
            ledState5.TabIndex = 515;
            ledState5.DoubleClick += ledState5_DoubleClick;
            // 
            // label180
            // 
            label180.BackColor = Color.Gainsboro;
            label180.Location = new Point(175, 15);
            label180.Name = "label180";
            label180.Size = new Size(52, 13);
            label180.TabIndex = 513;
            label180.Text = "Preset";
            // 
            // cmbPreset8
            // 
            cmbPreset8.Enabled = false;
            cmbPreset8.Location = new Point(152, 112);
            cmbPreset8.Name = "cmbPreset8";
            cmbPreset8.Size = new Size(89, 21);
            cmbPreset8.TabIndex = 514;
            cmbPreset8.SelectedIndexChanged += cmbPreset8_SelectedIndexChanged;
            // 
            // cmbPreset5
            // 
            cmbPreset5.Enabled = false;
            cmbPreset5.Location = new Point(153, 31);
            cmbPreset5.Name = "cmbPreset5";
            cmbPreset5.Size = new Size(89, 21);
            cmbPreset5.TabIndex = 513;
            cmbPreset5.SelectedIndexChanged += cmbPreset5_SelectedIndexChanged;
            // 
            // cmbPreset6
            // 
            cmbPreset6.Enabled = false;
            cmbPreset6.Location = new Point(153, 58);
            cmbPreset6.Name = "cmbPreset6";
            cmbPreset6.Size = new Size(89, 21);
            cmbPreset6.TabIndex = 512;
            cmbPreset6.SelectedIndexChanged += cmbPreset6_SelectedIndexChanged;
            // 
            // cmbPreset7
            // 
            cmbPreset7.Location = new Point(153, 85);
            cmbPreset7.Name = "cmbPreset7";
            cmbPreset7.Size = new Size(89, 21);
            cmbPreset7.TabIndex = 511;
            cmbPreset7.Text = "Preset 1";
            cmbPreset7.SelectedIndexChanged += cmbPreset7_SelectedIndexChanged;
            // 
            // panel2
            // 
            panel2.BackColor = Color.Gainsboro;
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(ledState1);
            panel2.Controls.Add(ledState2);
            panel2.Controls.Add(ledState3);
            panel2.Controls.Add(ledState4);
            panel2.Controls.Add(label179);
            panel2.Controls.Add(label178);
            panel2.Controls.Add(cmbPreset4);
            panel2.Controls.Add(cmbPreset1);
            panel2.Controls.Add(cmbPreset2);
            panel2.Controls.Add(cmbPreset3);
            panel2.Controls.Add(label140);
            panel2.Controls.Add(cmbFunc4);
            panel2.Controls.Add(cmbFunc3);
            panel2.Controls.Add(cmbFunc2);
            panel2.Controls.Add(cmbFunc1);
            panel2.Controls.Add(label16);
            panel2.Controls.Add(label15);
            panel2.Controls.Add(label14);
            panel2.Controls.Add(label4);
            panel2.Location = new Point(18, 30);
            panel2.Name = "panel2";
            panel2.Size = new Size(306, 168);
            panel2.TabIndex = 508;
            // 
            // ledState1
            // 
            ledState1.Active = 0;
            ledState1.BackColor = Color.Transparent;
            ledState1.ColorOff = Color.DimGray;
            ledState1.ColorOn = Color.Red;
            ledState1.ColorOn1 = Color.Red;
            ledState1.Location = new Point(262, 38);
            ledState1.Name = "ledState1";
            ledState1.selected = false;
            ledState1.Size = new Size(13, 13);
            ledState1.TabIndex = 519;
            ledState1.DoubleClick += ledState1_DoubleClick;
            // 
            // ledState2
            // 
            ledState2.Active = 0;
            ledState2.BackColor = Color.Transparent;
            ledState2.ColorOff = Color.DimGray;
            ledState2.ColorOn = Color.Red;
            ledState2.ColorOn1 = Color.Red;
            ledState2.Location = new Point(262, 65);
            ledState2.Name = "ledState2";
            ledState2.selected = false;
            ledState2.Size = new Size(13, 13);
            ledState2.TabIndex = 518;
            ledState2.DoubleClick += ledState2_DoubleClick;
            // 
            // ledState3
            // 
            ledState3.Active = 0;
            ledState3.BackColor = Color.Transparent;
            ledState3.ColorOff = Color.DimGray;
            ledState3.ColorOn = Color.Red;
            ledState3.ColorOn1 = Color.Red;
            ledState3.Location = new Point(262, 92);
            ledState3.Name = "ledState3";
            ledState3.selected = false;
            ledState3.Size = new Size(13, 13);
            ledState3.TabIndex = 517;
            ledState3.DoubleClick += ledState3_DoubleClick;
            // 
            // ledState4
            // 
            ledState4.Active = 0;
            ledState4.BackColor = Color.Transparent;
            ledState4.ColorOff = Color.DimGray;
            ledState4.ColorOn = Color.Red;
            ledState4.ColorOn1 = Color.Red;
            ledState4.Location = new Point(262, 127);
            ledState4.Name = "ledState4";
            ledState4.selected = false;
            ledState4.Size = new Size(13, 13);
            ledState4.TabIndex = 516;
            ledState4.DoubleClick += ledState4_DoubleClick;
            // 
            // label179
            // 
            label179.BackColor = Color.Gainsboro;
            label179.Location = new Point(165, 19);
            label179.Name = "label179";
            label179.Size = new Size(77, 13);
            label179.TabIndex = 512;
            label179.Text = "Output Value";
            // 
            // label178
            // 
            label178.BackColor = Color.Gainsboro;
            label178.Location = new Point(0, 19);
            label178.Name = "label178";
            label178.Size = new Size(52, 13);
            label178.TabIndex = 511;
            label178.Text = "Pin";
            // 
            // cmbPreset4
            // 
            cmbPreset4.Enabled = false;
            cmbPreset4.Location = new Point(153, 119);
            cmbPreset4.Name = "cmbPreset4";
            cmbPreset4.Size = new Size(89, 21);
            cmbPreset4.TabIndex = 510;
            cmbPreset4.SelectedIndexChanged += cmbPreset4_SelectedIndexChanged;
            // 
            // cmbPreset1
            // 
            cmbPreset1.Enabled = false;
            cmbPreset1.Location = new Point(153, 35);
            cmbPreset1.Name = "cmbPreset1";
            cmbPreset1.Size = new Size(89, 21);
            cmbPreset1.TabIndex = 509;
            cmbPreset1.SelectedIndexChanged += cmbPreset1_SelectedIndexChanged;
            // 
            // cmbPreset2
            // 
            cmbPreset2.Enabled = false;
            cmbPreset2.Location = new Point(153, 62);
            cmbPreset2.Name = "cmbPreset2";
            cmbPreset2.Size = new Size(89, 21);
            cmbPreset2.TabIndex = 508;
            cmbPreset2.SelectedIndexChanged += cmbPreset2_SelectedIndexChanged;
            // 
            // cmbPreset3
            // 
            cmbPreset3.Location = new Point(153, 89);
            cmbPreset3.Name = "cmbPreset3";
            cmbPreset3.Size = new Size(89, 21);
            cmbPreset3.TabIndex = 507;
            cmbPreset3.Text = "Preset 1";
            cmbPreset3.SelectedIndexChanged += cmbPreset3_SelectedIndexChanged;
            // 
            // NE2424MOutputControlSurface
            // 
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Controls.Add(label1);
            this.Name = "NE2424MOutputControlSurface";
            this.Size = new Size(794, 385);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Assigning a device moves every subscription from the old device to the new one, so
        /// events from a replaced device no longer reach this panel. Assigning null only
        /// unsubscribes and leaves the controls showing their last values.
        /// </summary>
        public NE2424MDevice device
        {
            get => _device;
            set
            {
                // Unsubscribing must come before _device is overwritten, because afterwards the
                // old device can no longer be reached and its events would keep calling this
                // panel.
                if (_device != null)
                {
                    _device.deviceAccess.AccessChange -= deviceAccess_AccessChange;
                    // The eight pins sit in two logic blocks of four. Panel pin n maps to block
                    // (n-1)/4 and index (n-1)%4, so pin 6 is block 1, index 1.
                    for (int i = 0; i < 2; i++)
                    {
                        _device.getLogicIOBlock(i).onConfigChange -= LogicIO_onConfigChange;
                        _device.getLogicIOBlock(i).onFuncChange -= LogicIO_onFuncChange;
                        _device.getLogicIOBlock(i).onStateChange -= LogicIO_onStateChange;
                    }
                }
                // Assigning the same device again first removes and then re-adds each handler. It
                // therefore ends with one subscription per event rather than two.
                _device = value;
                if (_device != null)
                {
                    _device.deviceAccess.AccessChange += deviceAccess_AccessChange;
                    for (int i = 0; i < 2; i++)
                    {
                        _device.getLogicIOBlock(i).onConfigChange += LogicIO_onConfigChange;
                        _device.getLogicIOBlock(i).onFuncChange += LogicIO_onFuncChange;
                        _device.getLogicIOBlock(i).onStateChange += LogicIO_onStateChange;
                    }
                    // These refreshes do nothing until the handle exists. OnHandleCreated repeats
                    // them, so assigning the device before the panel is shown still fills it in.
                    LogicIO_onTypeChange();
                    LogicIO_onStateChange();
                    // This call runs with blockDeviceUpdates false, unlike the one inside
                    // onTypeChange. Any selection it changes is therefore passed on to
                    // setPinConfig with the value that was just read from the device.
                    LogicIO_onConfigChange();
                    deviceAccess_AccessChange();
                }
            }
        }

        /// <summary>
        /// Can be raised off the UI thread, so it reposts itself with BeginInvoke. The handle check
        /// comes first because BeginInvoke needs a created handle.
        /// </summary>
        private void deviceAccess_AccessChange()
        {
            // The reposted call enters this method again on the UI thread and repeats these
            // checks. A device that was cleared, or a control that was disposed, while the call
            // was queued is caught there.
            if (_device == null || !IsHandleCreated || IsDisposed) return;
            if (InvokeRequired)
            {
                // delegateUIEvent wraps this parameterless method. BeginInvoke returns at once
                // without waiting, so the caller's thread never blocks on the refresh.
                BeginInvoke(new delegateUIEvent(deviceAccess_AccessChange));
                return;
            }
            // Function boxes follow Full_Access directly. The preset boxes also depend on each
            // pin's function, so they are recomputed in onFuncChange below.
            cmbFunc1.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc2.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc3.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc4.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc5.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc6.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc7.Enabled = _device.deviceAccess.Full_Access;
            cmbFunc8.Enabled = _device.deviceAccess.Full_Access;
            // Re-evaluates preset enabling, which combines access with each pin's function.
            LogicIO_onFuncChange();
        }

        /// <summary>
        /// Rebuilds every item list. Index 0 is "None" and 1 is "GPO" for functions, and 0 is "LOW"
        /// and 1 is "HIGH" for presets. The device indices map straight onto these positions.
        /// </summary>
        private void LogicIO_onTypeChange()
        {
            if (_device == null || IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                // The flag is set only on the UI-thread pass that follows the repost, so the
                // off-thread call never touches it.
                BeginInvoke(new delegateUIEvent(LogicIO_onTypeChange));
                return;
            }
            // Clearing and refilling the lists, and the selections made by the two refreshes
            // below, raise SelectedIndexChanged. While this flag is set the handlers do not write
            // those values back to the device. The flag covers only this method. When onFuncChange
            // or onConfigChange run from a device event, the handlers are not blocked.
            blockDeviceUpdates = true;
            // Each pin's two lists are rebuilt side by side. The order None, GPO and LOW, HIGH
            // fixes which number each selection handler sends to the device.
            cmbFunc1.Items.Clear();
            cmbFunc1.Items.Add("None");
            cmbFunc1.Items.Add("GPO");
            cmbPreset1.Items.Clear();
            cmbPreset1.Items.Add("LOW");
            cmbPreset1.Items.Add("HIGH");
            cmbFunc2.Items.Clear();
            cmbFunc2.Items.Add("None");
            cmbFunc2.Items.Add("GPO");
            cmbPreset2.Items.Clear();
            cmbPreset2.Items.Add("LOW");
            cmbPreset2.Items.Add("HIGH");
            cmbFunc3.Items.Clear();
            cmbFunc3.Items.Add("None");
            cmbFunc3.Items.Add("GPO");
            cmbPreset3.Items.Clear();
            cmbPreset3.Items.Add("LOW");
            cmbPreset3.Items.Add("HIGH");
            cmbFunc4.Items.Clear();
            cmbFunc4.Items.Add("None");
            cmbFunc4.Items.Add("GPO");
            cmbPreset4.Items.Clear();
            cmbPreset4.Items.Add("LOW");
            cmbPreset4.Items.Add("HIGH");
            cmbFunc5.Items.Clear();
            cmbFunc5.Items.Add("None");
            cmbFunc5.Items.Add("GPO");
            cmbPreset5.Items.Clear();
            cmbPreset5.Items.Add("LOW");
            cmbPreset5.Items.Add("HIGH");
            cmbFunc6.Items.Clear();
            cmbFunc6.Items.Add("None");
            cmbFunc6.Items.Add("GPO");
            cmbPreset6.Items.Clear();
            cmbPreset6.Items.Add("LOW");
            cmbPreset6.Items.Add("HIGH");
            cmbFunc7.Items.Clear();
            cmbFunc7.Items.Add("None");
            cmbFunc7.Items.Add("GPO");
            cmbPreset7.Items.Clear();
            cmbPreset7.Items.Add("LOW");
            cmbPreset7.Items.Add("HIGH");
            cmbFunc8.Items.Clear();
            cmbFunc8.Items.Add("None");
            cmbFunc8.Items.Add("GPO");
            cmbPreset8.Items.Clear();
            cmbPreset8.Items.Add("LOW");
            cmbPreset8.Items.Add("HIGH");
            // Items.Clear drops the selection, so the current device values must be selected again
            // after the lists are refilled.
            LogicIO_onFuncChange();
            LogicIO_onConfigChange();
            // Clearing the flag here, after both refreshes, lets later user selections write to
            // the device again.
            blockDeviceUpdates = false;
        }

        /// <summary>
        /// An LED shows 1 when the device reports its pin as active and 0 otherwise. It reads
        /// state, not the configured output value.
        /// </summary>
        private void LogicIO_onStateChange()
        {
            if (_device == null || IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                // Only the LEDs change in this method and no list is touched. So this refresh
                // needs neither filled lists nor the update flag.
                BeginInvoke(new delegateUIEvent(LogicIO_onStateChange));
                return;
            }
            // Pin 1 reads block 0, index 0, and pin 8 reads block 1, index 3. A true state gives
            // Active 1 and a false state gives 0.
            ledState1.Active = _device.getLogicIOBlock(0).getPinState(0) ? 1 : 0;
            ledState2.Active = _device.getLogicIOBlock(0).getPinState(1) ? 1 : 0;
            ledState3.Active = _device.getLogicIOBlock(0).getPinState(2) ? 1 : 0;
            ledState4.Active = _device.getLogicIOBlock(0).getPinState(3) ? 1 : 0;
            ledState5.Active = _device.getLogicIOBlock(1).getPinState(0) ? 1 : 0;
            ledState6.Active = _device.getLogicIOBlock(1).getPinState(1) ? 1 : 0;
            ledState7.Active = _device.getLogicIOBlock(1).getPinState(2) ? 1 : 0;
            ledState8.Active = _device.getLogicIOBlock(1).getPinState(3) ? 1 : 0;
        }

        /// <summary>
        /// A function index at or past the item count leaves that box's selection unchanged rather
        /// than throwing.
        /// </summary>
        private void LogicIO_onFuncChange()
        {
            if (_device == null || IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(LogicIO_onFuncChange));
                return;
            }
            // For example, with the two items None and GPO, a function of 1 selects GPO. A
            // function of 2 fails the test, and the box keeps whatever it showed before.
            if (_device.getLogicIOBlock(0).getPinFunc(0) < cmbFunc1.Items.Count) cmbFunc1.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(0);
            if (_device.getLogicIOBlock(0).getPinFunc(1) < cmbFunc2.Items.Count) cmbFunc2.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(1);
            if (_device.getLogicIOBlock(0).getPinFunc(2) < cmbFunc3.Items.Count) cmbFunc3.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(2);
            if (_device.getLogicIOBlock(0).getPinFunc(3) < cmbFunc4.Items.Count) cmbFunc4.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(3);
            if (_device.getLogicIOBlock(1).getPinFunc(0) < cmbFunc5.Items.Count) cmbFunc5.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(0);
            if (_device.getLogicIOBlock(1).getPinFunc(1) < cmbFunc6.Items.Count) cmbFunc6.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(1);
            if (_device.getLogicIOBlock(1).getPinFunc(2) < cmbFunc7.Items.Count) cmbFunc7.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(2);
            if (_device.getLogicIOBlock(1).getPinFunc(3) < cmbFunc8.Items.Count) cmbFunc8.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(3);
            // A preset box is editable only when its pin's function is 1 ("GPO") and the user has
            // full access.
            cmbPreset1.Enabled = _device.getLogicIOBlock(0).getPinFunc(0) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset2.Enabled = _device.getLogicIOBlock(0).getPinFunc(1) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset3.Enabled = _device.getLogicIOBlock(0).getPinFunc(2) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset4.Enabled = _device.getLogicIOBlock(0).getPinFunc(3) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset5.Enabled = _device.getLogicIOBlock(1).getPinFunc(0) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset6.Enabled = _device.getLogicIOBlock(1).getPinFunc(1) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset7.Enabled = _device.getLogicIOBlock(1).getPinFunc(2) == 1 && _device.deviceAccess.Full_Access;
            cmbPreset8.Enabled = _device.getLogicIOBlock(1).getPinFunc(3) == 1 && _device.deviceAccess.Full_Access;
        }

        /// <summary>
        /// An output value at or past the item count selects the last item. With two items, a value
        /// of 5 shows "HIGH".
        /// </summary>
        private void LogicIO_onConfigChange()
        {
            if (_device == null || IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(LogicIO_onConfigChange));
                return;
            }
            // Example: a stored value of 0 selects LOW and 1 selects HIGH. The else branch passes
            // the device value straight to SelectedIndex.
            if (_device.getLogicIOBlock(0).getPinConfig(0) >= cmbPreset1.Items.Count) cmbPreset1.SelectedIndex = cmbPreset1.Items.Count - 1; else cmbPreset1.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(0);
            if (_device.getLogicIOBlock(0).getPinConfig(1) >= cmbPreset2.Items.Count) cmbPreset2.SelectedIndex = cmbPreset2.Items.Count - 1; else cmbPreset2.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(1);
            if (_device.getLogicIOBlock(0).getPinConfig(2) >= cmbPreset3.Items.Count) cmbPreset3.SelectedIndex = cmbPreset3.Items.Count - 1; else cmbPreset3.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(2);
            if (_device.getLogicIOBlock(0).getPinConfig(3) >= cmbPreset4.Items.Count) cmbPreset4.SelectedIndex = cmbPreset4.Items.Count - 1; else cmbPreset4.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(3);
            if (_device.getLogicIOBlock(1).getPinConfig(0) >= cmbPreset5.Items.Count) cmbPreset5.SelectedIndex = cmbPreset5.Items.Count - 1; else cmbPreset5.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(0);
            if (_device.getLogicIOBlock(1).getPinConfig(1) >= cmbPreset6.Items.Count) cmbPreset6.SelectedIndex = cmbPreset6.Items.Count - 1; else cmbPreset6.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(1);
            if (_device.getLogicIOBlock(1).getPinConfig(2) >= cmbPreset7.Items.Count) cmbPreset7.SelectedIndex = cmbPreset7.Items.Count - 1; else cmbPreset7.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(2);
            if (_device.getLogicIOBlock(1).getPinConfig(3) >= cmbPreset8.Items.Count) cmbPreset8.SelectedIndex = cmbPreset8.Items.Count - 1; else cmbPreset8.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(3);
        }

        /// <summary>
        /// The selected index is sent as the function number, so the item order in onTypeChange
        /// must match the device's numbering.
        /// </summary>
        private void cmbFunc1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking GPO sends 1, but this handler does not change the preset box's Enabled
            // state. The box is re-enabled only after the device raises its function event and
            // onFuncChange runs.
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinFunc(0, cmbFunc1.SelectedIndex);
        }

        private void cmbFunc2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinFunc(1, cmbFunc2.SelectedIndex);
        }

        private void cmbFunc3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinFunc(2, cmbFunc3.SelectedIndex);
        }


        private void cmbFunc4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinFunc(3, cmbFunc4.SelectedIndex);
        }

		private void cmbFunc5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pin 5 is the first pin of block 1, so the index within the block starts again at 0.
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinFunc(0, cmbFunc5.SelectedIndex);
        }

        private void cmbFunc6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinFunc(1, cmbFunc6.SelectedIndex);
        }
		
		private void cmbFunc7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinFunc(2, cmbFunc7.SelectedIndex);
        }

        private void cmbFunc8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinFunc(3, cmbFunc8.SelectedIndex);
        }
		
		/// <summary>
		/// The selected index is sent as the output value: 0 for LOW, 1 for HIGH.
		/// </summary>
		private void cmbPreset1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selections made in code by onConfigChange also arrive here. Outside onTypeChange
            // they are sent to the device like a user's choice.
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinConfig(0, cmbPreset1.SelectedIndex);
        }

        private void cmbPreset2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinConfig(1, cmbPreset2.SelectedIndex);
        }

        private void cmbPreset3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinConfig(2, cmbPreset3.SelectedIndex);
        }


        private void cmbPreset4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(0).setPinConfig(3, cmbPreset4.SelectedIndex);
        }

        private void cmbPreset5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pins 5 to 8 write to block 1 with indices 0 to 3, matching the function handlers.
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinConfig(0, cmbPreset5.SelectedIndex);
        }

        private void cmbPreset6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinConfig(1, cmbPreset6.SelectedIndex);
        }
		
		private void cmbPreset7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinConfig(2, cmbPreset7.SelectedIndex);
        }

        private void cmbPreset8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device != null && !blockDeviceUpdates) _device.getLogicIOBlock(1).setPinConfig(3, cmbPreset8.SelectedIndex);
        }

        /// <summary>
        /// Double-click flips the output only for a GPO pin (function 1) when the user has full
        /// access. Any stored value other than 1 becomes 1, and 1 becomes 0. The LED and preset box
        /// update when the device raises its events, not here.
        /// </summary>
        private void ledState1_DoubleClick(object sender, EventArgs e)
        {
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(0).getPinFunc(0) == 1) _device.getLogicIOBlock(0).setPinConfig(0, _device.getLogicIOBlock(0).getPinConfig(0) == 1 ? 0 : 1);
        }

        private void ledState2_DoubleClick(object sender, EventArgs e)
        {
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(0).getPinFunc(1) == 1) _device.getLogicIOBlock(0).setPinConfig(1, _device.getLogicIOBlock(0).getPinConfig(1) == 1 ? 0 : 1);
        }

        private void ledState3_DoubleClick(object sender, EventArgs e)
        {
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(0).getPinFunc(2) == 1) _device.getLogicIOBlock(0).setPinConfig(2, _device.getLogicIOBlock(0).getPinConfig(2) == 1 ? 0 : 1);
        }

        private void ledState4_DoubleClick(object sender, EventArgs e)
        {
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(0).getPinFunc(3) == 1) _device.getLogicIOBlock(0).setPinConfig(3, _device.getLogicIOBlock(0).getPinConfig(3) == 1 ? 0 : 1);
        }

        private void ledState5_DoubleClick(object sender, EventArgs e)
        {
            // This is the same toggle as pin 1, on block 1, index 0. A stored 2 is not 1, so the
            // first click sends 1, and a second click then sends 0.
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(1).getPinFunc(0) == 1) _device.getLogicIOBlock(1).setPinConfig(0, _device.getLogicIOBlock(1).getPinConfig(0) == 1 ? 0 : 1);
        }

        private void ledState6_DoubleClick(object sender, EventArgs e)
        {
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(1).getPinFunc(1) == 1) _device.getLogicIOBlock(1).setPinConfig(1, _device.getLogicIOBlock(1).getPinConfig(1) == 1 ? 0 : 1);
        }

        private void ledState7_DoubleClick(object sender, EventArgs e)
        {
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(1).getPinFunc(2) == 1) _device.getLogicIOBlock(1).setPinConfig(2, _device.getLogicIOBlock(1).getPinConfig(2) == 1 ? 0 : 1);
        }

        private void ledState8_DoubleClick(object sender, EventArgs e)
        {
            // Pin 8 is block 1, index 3, and no control on this panel addresses a pin beyond it.
            if (_device != null && _device.deviceAccess.Full_Access && _device.getLogicIOBlock(1).getPinFunc(3) == 1) _device.getLogicIOBlock(1).setPinConfig(3, _device.getLogicIOBlock(1).getPinConfig(3) == 1 ? 0 : 1);
        }
	}
}
