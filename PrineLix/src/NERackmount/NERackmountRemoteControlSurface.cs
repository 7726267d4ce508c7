/*
 * Shows and edits the logic I/O settings of an NERackmount device: eight pins in two blocks of
 * four, with block 0 as pins 1 to 4 in panel2 and block 1 as pins 5 to 8 in panel1. Device events
 * and access changes call the private refresh methods, which move to the UI thread and copy device
 * values into the controls. Control events write user edits back through the block setters. The
 * device setter moves the event subscriptions, and initDisplay, run by that setter and by
 * OnHandleCreated, calls every refresh in a fixed order. The blockDeviceUpdates flag, set only by
 * onTypeChange, keeps list rebuilds from being written back to the device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.NERackmount
{
    public class NERackmountRemoteControlSurface : ThemedControl
    {
        /// <summary>
        /// Built in the constructor rather than in InitializeComponent. It points F1 help on this
        /// surface and its direct children at the keyword index entry "NE Rackmount: Logic IO" of
        /// the help file.
        /// </summary>
        private HelpProvider helpProvider1;

        /// <summary>
        /// Null until the device setter assigns it. Every refresh method and every control handler
        /// returns early while it is null, so controls can be created and laid out without touching
        /// a device.
        /// </summary>
        private NERackmountDevice _device;

        /// <summary>
        /// label1 is the title. label4, label16, label15 and label14 number pins 1 to 4 in panel2,
        /// and label13, label12, label11 and label10 number pins 5 to 8 in panel1.
        /// </summary>
        private Label label1;
        private Label label4;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label140;
        private Label label14;
        private Label label15;
        private Label label16;
        /// <summary>
        /// Each radio pair chooses the direction of one block. rbBlock1Input and rbBlock1Output sit
        /// in panel2 and set block 0, while rbBlock2Input and rbBlock2Output sit in panel1 and set
        /// block 1.
        /// </summary>
        private RadioButton rbBlock2Output;
        private RadioButton rbBlock2Input;
        /// <summary>
        /// cmbFunc1 to cmbFunc4 map to pins 0 to 3 of block 0, and cmbFunc5 to cmbFunc8 map to pins
        /// 0 to 3 of block 1. Each selected index is the pin's function code.
        /// </summary>
        private ComboBox cmbFunc1;
        private ComboBox cmbFunc2;
        private ComboBox cmbFunc3;
        private ComboBox cmbFunc4;
        private Label label177;
        private ComboBox cmbFunc5;
        private ComboBox cmbFunc6;
        private ComboBox cmbFunc7;
        private ComboBox cmbFunc8;
        private RadioButton rbBlock1Input;
        private RadioButton rbBlock1Output;

        /// <summary>
        /// panel2 is placed above panel1 and holds the block 0 rows. panel1 holds the block 1 rows.
        /// </summary>
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// Each cmbPresetN pairs with cmbFuncN on the same pin. Its list holds either preset names
        /// or LOW and HIGH, depending on the block's direction, and its selected index is the pin's
        /// config value.
        /// </summary>
        private ComboBox cmbPreset4;
        private ComboBox cmbPreset1;
        private ComboBox cmbPreset2;
        private ComboBox cmbPreset3;
        private Label label179;
        private Label label178;
        private Label label180;
        private ComboBox cmbPreset8;
        private ComboBox cmbPreset5;
        private ComboBox cmbPreset6;
        private ComboBox cmbPreset7;
        /// <summary>
        /// ledState1 to ledState4 show pins 0 to 3 of block 0, and ledState5 to ledState8 show pins
        /// 0 to 3 of block 1. They are display only and have no handlers.
        /// </summary>
        private DisplayControls.TriColorLed ledState8;
        private DisplayControls.TriColorLed ledState7;
        private DisplayControls.TriColorLed ledState6;
        private DisplayControls.TriColorLed ledState5;
        private DisplayControls.TriColorLed ledState1;
        private DisplayControls.TriColorLed ledState2;
        private DisplayControls.TriColorLed ledState3;
        private DisplayControls.TriColorLed ledState4;
        private Label label2;
        /// <summary>
        /// Nothing in this class assigns it, so Dispose finds it null unless other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ckIncSubPreset1 holds the sub-preset flag of block 0 and ckIncSubPreset2 holds that of
        /// block 1. There is one checkbox per block, not one per pin.
        /// </summary>
        private CheckBox ckIncSubPreset2;
        private CheckBox ckIncSubPreset1;
        /// <summary>
        /// Read only by the cmbFunc and cmbPreset handlers. The radio button and checkbox handlers
        /// do not consult it.
        /// </summary>
        private bool blockDeviceUpdates;

        public NERackmountRemoteControlSurface()
        {
            // This must come first, because the loop below walks this.Controls, which stays empty
            // until InitializeComponent adds panel2, panel1 and label1.
            this.InitializeComponent();

            // The help provider is set up after the controls exist, so that the keyword, navigator
            // and show flags can be attached both to this control and to its children.
            this.helpProvider1 = new HelpProvider();
            this.helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            this.helpProvider1.SetHelpKeyword(this, "NE Rackmount: Logic IO");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            this.helpProvider1.SetShowHelp(this, true);

            // This loop covers only the direct children, which are the two panels and the title
            // label, not the controls inside the panels.
            for (int i = 0; i < this.Controls.Count; ++i)
            {
                this.helpProvider1.SetHelpKeyword(this.Controls[i], "NE Rackmount: Logic IO");
                this.helpProvider1.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
                this.helpProvider1.SetShowHelp(this.Controls[i], true);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts that need disposal. It is null when there
            // are none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not disposing is true, and on the managed path it also
            // disposes the child controls added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The device may be assigned before the handle exists, and every refresh returns early
        /// until it does, so the display is filled once here.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The base call comes first so HandleCreated subscribers run as usual. initDisplay
            // comes second because IsHandleCreated only reports true from this point.
            base.OnHandleCreated(e);
            this.initDisplay();
        }

        /// <summary>
        /// Creates, places and wires every control. Each handler wired here returns at once while
        /// _device is null. The design-time texts such as "Mute" or "Preset Recall" and the initial
        /// Enabled states are replaced once onTypeChange fills the lists and onFuncChange and
        /// onConfigChange select entries. Checked is set on the radio buttons before their
        /// CheckedChanged handlers are attached, so building the layout raises none of them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbFunc1 = new System.Windows.Forms.ComboBox();
            this.cmbFunc2 = new System.Windows.Forms.ComboBox();
            this.cmbFunc3 = new System.Windows.Forms.ComboBox();
            this.cmbFunc4 = new System.Windows.Forms.ComboBox();
            this.cmbFunc5 = new System.Windows.Forms.ComboBox();
            this.cmbFunc6 = new System.Windows.Forms.ComboBox();
            this.cmbFunc7 = new System.Windows.Forms.ComboBox();
            this.cmbFunc8 = new System.Windows.Forms.ComboBox();
            this.label140 = new System.Windows.Forms.Label();
            this.label177 = new System.Windows.Forms.Label();
            this.rbBlock2Output = new System.Windows.Forms.RadioButton();
            this.rbBlock2Input = new System.Windows.Forms.RadioButton();
            this.rbBlock1Input = new System.Windows.Forms.RadioButton();
            this.rbBlock1Output = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckIncSubPreset2 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ledState8 = new PrineLix.DisplayControls.TriColorLed();
            this.ledState7 = new PrineLix.DisplayControls.TriColorLed();
            this.ledState6 = new PrineLix.DisplayControls.TriColorLed();
            this.ledState5 = new PrineLix.DisplayControls.TriColorLed();
            this.label180 = new System.Windows.Forms.Label();
            this.cmbPreset8 = new System.Windows.Forms.ComboBox();
            this.cmbPreset5 = new System.Windows.Forms.ComboBox();
            this.cmbPreset6 = new System.Windows.Forms.ComboBox();
            this.cmbPreset7 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckIncSubPreset1 = new System.Windows.Forms.CheckBox();
            this.ledState1 = new PrineLix.DisplayControls.TriColorLed();
            this.ledState2 = new PrineLix.DisplayControls.TriColorLed();
            this.ledState3 = new PrineLix.DisplayControls.TriColorLed();
            this.ledState4 = new PrineLix.DisplayControls.TriColorLed();
            this.label179 = new System.Windows.Forms.Label();
            this.label178 = new System.Windows.Forms.Label();
            this.cmbPreset4 = new System.Windows.Forms.ComboBox();
            this.cmbPreset1 = new System.Windows.Forms.ComboBox();
            this.cmbPreset2 = new System.Windows.Forms.ComboBox();
            this.cmbPreset3 = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(41, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Logic I/O";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Gainsboro;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "1";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Gainsboro;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(6, 116);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "8";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Gainsboro;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 88);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(13, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "7";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Gainsboro;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(6, 61);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(13, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "6";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Gainsboro;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(6, 34);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(13, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "5";
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Gainsboro;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(6, 119);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(13, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "4";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Gainsboro;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(6, 92);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(13, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "3";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Gainsboro;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(6, 65);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(13, 13);
            this.label16.TabIndex = 15;
            this.label16.Text = "2";
            // 
            // cmbFunc1
            // 
            this.cmbFunc1.Location = new System.Drawing.Point(25, 35);
            this.cmbFunc1.Name = "cmbFunc1";
            this.cmbFunc1.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc1.TabIndex = 16;
            this.cmbFunc1.Text = "None";
            this.cmbFunc1.SelectedIndexChanged += new System.EventHandler(this.cmbFunc1_SelectedIndexChanged);
            // 
            // cmbFunc2
            // 
            this.cmbFunc2.Location = new System.Drawing.Point(25, 62);
            this.cmbFunc2.Name = "cmbFunc2";
            this.cmbFunc2.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc2.TabIndex = 33;
            this.cmbFunc2.Text = "Mute";
            this.cmbFunc2.SelectedIndexChanged += new System.EventHandler(this.cmbFunc2_SelectedIndexChanged);
            // 
            // cmbFunc3
            // 
            this.cmbFunc3.Location = new System.Drawing.Point(25, 89);
            this.cmbFunc3.Name = "cmbFunc3";
            this.cmbFunc3.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc3.TabIndex = 50;
            this.cmbFunc3.Text = "Preset Recall";
            this.cmbFunc3.SelectedIndexChanged += new System.EventHandler(this.cmbFunc3_SelectedIndexChanged);
            // 
            // cmbFunc4
            // 
            this.cmbFunc4.Location = new System.Drawing.Point(25, 116);
            this.cmbFunc4.Name = "cmbFunc4";
            this.cmbFunc4.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc4.TabIndex = 67;
            this.cmbFunc4.SelectedIndexChanged += new System.EventHandler(this.cmbFunc4_SelectedIndexChanged);
            // 
            // cmbFunc5
            // 
            this.cmbFunc5.Location = new System.Drawing.Point(25, 31);
            this.cmbFunc5.Name = "cmbFunc5";
            this.cmbFunc5.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc5.TabIndex = 84;
            this.cmbFunc5.Text = "Gate Output";
            this.cmbFunc5.SelectedIndexChanged += new System.EventHandler(this.cmbFunc5_SelectedIndexChanged);
            // 
            // cmbFunc6
            // 
            this.cmbFunc6.Location = new System.Drawing.Point(25, 58);
            this.cmbFunc6.Name = "cmbFunc6";
            this.cmbFunc6.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc6.TabIndex = 101;
            this.cmbFunc6.SelectedIndexChanged += new System.EventHandler(this.cmbFunc6_SelectedIndexChanged);
            // 
            // cmbFunc7
            // 
            this.cmbFunc7.Location = new System.Drawing.Point(25, 85);
            this.cmbFunc7.Name = "cmbFunc7";
            this.cmbFunc7.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc7.TabIndex = 118;
            this.cmbFunc7.SelectedIndexChanged += new System.EventHandler(this.cmbFunc7_SelectedIndexChanged);
            // 
            // cmbFunc8
            // 
            this.cmbFunc8.Location = new System.Drawing.Point(25, 112);
            this.cmbFunc8.Name = "cmbFunc8";
            this.cmbFunc8.Size = new System.Drawing.Size(122, 21);
            this.cmbFunc8.TabIndex = 135;
            this.cmbFunc8.SelectedIndexChanged += new System.EventHandler(this.cmbFunc8_SelectedIndexChanged);
            // 
            // label140
            // 
            this.label140.BackColor = System.Drawing.Color.Gainsboro;
            this.label140.Location = new System.Drawing.Point(57, 19);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(52, 13);
            this.label140.TabIndex = 443;
            this.label140.Text = "Function";
            // 
            // label177
            // 
            this.label177.BackColor = System.Drawing.Color.Gainsboro;
            this.label177.Location = new System.Drawing.Point(57, 15);
            this.label177.Name = "label177";
            this.label177.Size = new System.Drawing.Size(52, 13);
            this.label177.TabIndex = 484;
            this.label177.Text = "Function";
            // 
            // rbBlock2Output
            // 
            this.rbBlock2Output.Checked = true;
            this.rbBlock2Output.Location = new System.Drawing.Point(156, 139);
            this.rbBlock2Output.Name = "rbBlock2Output";
            this.rbBlock2Output.Size = new System.Drawing.Size(86, 17);
            this.rbBlock2Output.TabIndex = 503;
            this.rbBlock2Output.TabStop = true;
            this.rbBlock2Output.Text = "Logic Output";
            this.rbBlock2Output.CheckedChanged += new System.EventHandler(this.rbBlock2Output_CheckedChanged);
            // 
            // rbBlock2Input
            // 
            this.rbBlock2Input.Location = new System.Drawing.Point(60, 139);
            this.rbBlock2Input.Name = "rbBlock2Input";
            this.rbBlock2Input.Size = new System.Drawing.Size(78, 17);
            this.rbBlock2Input.TabIndex = 504;
            this.rbBlock2Input.Text = "Logic Input";
            this.rbBlock2Input.CheckedChanged += new System.EventHandler(this.rbBlock2Input_CheckedChanged);
            // 
            // rbBlock1Input
            // 
            this.rbBlock1Input.Checked = true;
            this.rbBlock1Input.Location = new System.Drawing.Point(60, 143);
            this.rbBlock1Input.Name = "rbBlock1Input";
            this.rbBlock1Input.Size = new System.Drawing.Size(78, 17);
            this.rbBlock1Input.TabIndex = 506;
            this.rbBlock1Input.TabStop = true;
            this.rbBlock1Input.Text = "Logic Input";
            this.rbBlock1Input.CheckedChanged += new System.EventHandler(this.rbBlock1Input_CheckedChanged);
            // 
            // rbBlock1Output
            // 
            this.rbBlock1Output.Location = new System.Drawing.Point(156, 146);
            this.rbBlock1Output.Name = "rbBlock1Output";
            this.rbBlock1Output.Size = new System.Drawing.Size(86, 17);
            this.rbBlock1Output.TabIndex = 505;
            this.rbBlock1Output.Text = "Logic Output";
            this.rbBlock1Output.CheckedChanged += new System.EventHandler(this.rbBlock1Output_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.ckIncSubPreset2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ledState8);
            this.panel1.Controls.Add(this.ledState7);
            this.panel1.Controls.Add(this.ledState6);
            this.panel1.Controls.Add(this.ledState5);
            this.panel1.Controls.Add(this.label180);
            this.panel1.Controls.Add(this.cmbPreset8);
            this.panel1.Controls.Add(this.cmbPreset5);
            this.panel1.Controls.Add(this.cmbPreset6);
            this.panel1.Controls.Add(this.cmbPreset7);
            this.panel1.Controls.Add(this.rbBlock2Input);
            this.panel1.Controls.Add(this.rbBlock2Output);
            this.panel1.Controls.Add(this.label177);
            this.panel1.Controls.Add(this.cmbFunc8);
            this.panel1.Controls.Add(this.cmbFunc7);
            this.panel1.Controls.Add(this.cmbFunc6);
            this.panel1.Controls.Add(this.cmbFunc5);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Location = new System.Drawing.Point(18, 222);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(306, 191);
            this.panel1.TabIndex = 507;
            // 
            // ckIncSubPreset2
            // 
            this.ckIncSubPreset2.Location = new System.Drawing.Point(9, 162);
            this.ckIncSubPreset2.Name = "ckIncSubPreset2";
            this.ckIncSubPreset2.Size = new System.Drawing.Size(232, 17);
            this.ckIncSubPreset2.TabIndex = 521;
            this.ckIncSubPreset2.Text = "Include in sub-preset";
            this.ckIncSubPreset2.UseVisualStyleBackColor = true;
            this.ckIncSubPreset2.CheckedChanged += new System.EventHandler(this.ckIncSubPreset2_CheckedChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(3, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 519;
            this.label2.Text = "Pin";
            // 
            // ledState8
            // 
            this.ledState8.Active = 0;
            this.ledState8.BackColor = System.Drawing.Color.Transparent;
            this.ledState8.ColorOff = System.Drawing.Color.DimGray;
            this.ledState8.ColorOn = System.Drawing.Color.Green;
            this.ledState8.ColorOn1 = System.Drawing.Color.Red;
            this.ledState8.Location = new System.Drawing.Point(262, 116);
            this.ledState8.Name = "ledState8";
            this.ledState8.selected = false;
            this.ledState8.Size = new System.Drawing.Size(13, 13);
            this.ledState8.TabIndex = 518;
            // 
            // ledState7
            // 
            this.ledState7.Active = 0;
            this.ledState7.BackColor = System.Drawing.Color.Transparent;
            this.ledState7.ColorOff = System.Drawing.Color.DimGray;
            this.ledState7.ColorOn = System.Drawing.Color.Green;
            this.ledState7.ColorOn1 = System.Drawing.Color.Red;
            this.ledState7.Location = new System.Drawing.Point(262, 88);
            this.ledState7.Name = "ledState7";
            this.ledState7.selected = false;
            this.ledState7.Size = new System.Drawing.Size(13, 13);
            this.ledState7.TabIndex = 517;
            // 
            // ledState6
            // 
            this.ledState6.Active = 0;
            this.ledState6.BackColor = System.Drawing.Color.Transparent;
            this.ledState6.ColorOff = System.Drawing.Color.DimGray;
            this.ledState6.ColorOn = System.Drawing.Color.Green;
            this.ledState6.ColorOn1 = System.Drawing.Color.Red;
            this.ledState6.Location = new System.Drawing.Point(262, 61);
            this.ledState6.Name = "ledState6";
            this.ledState6.selected = false;
            this.ledState6.Size = new System.Drawing.Size(13, 13);
            this.ledState6.TabIndex = 516;
            // 
            // ledState5
            // 
            this.ledState5.Active = 0;
            this.ledState5.BackColor = System.Drawing.Color.Transparent;
            this.ledState5.ColorOff = System.Drawing.Color.DimGray;
            this.ledState5.ColorOn = System.Drawing.Color.Green;
            this.ledState5.ColorOn1 = System.Drawing.Color.Red;
            this.ledState5.Location = new System.Drawing.Point(262, 32);
            this.ledState5.Name = "ledState5";
            this.ledState5.selected = false;
            this.ledState5.Size = new System.Drawing.Size(13, 13);
            this.ledState5.TabIndex = 515;
            // 
            // label180
            // 
            this.label180.BackColor = System.Drawing.Color.Gainsboro;
            this.label180.Location = new System.Drawing.Point(175, 15);
            this.label180.Name = "label180";
            this.label180.Size = new System.Drawing.Size(52, 13);
            this.label180.TabIndex = 513;
            this.label180.Text = "Preset";
            // 
            // cmbPreset8
            // 
            this.cmbPreset8.Enabled = false;
            this.cmbPreset8.Location = new System.Drawing.Point(152, 112);
            this.cmbPreset8.Name = "cmbPreset8";
            this.cmbPreset8.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset8.TabIndex = 514;
            this.cmbPreset8.SelectedIndexChanged += new System.EventHandler(this.cmbPreset8_SelectedIndexChanged);
            // 
            // cmbPreset5
            // 
            this.cmbPreset5.Enabled = false;
            this.cmbPreset5.Location = new System.Drawing.Point(153, 31);
            this.cmbPreset5.Name = "cmbPreset5";
            this.cmbPreset5.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset5.TabIndex = 513;
            this.cmbPreset5.SelectedIndexChanged += new System.EventHandler(this.cmbPreset5_SelectedIndexChanged);
            // 
            // cmbPreset6
            // 
            this.cmbPreset6.Enabled = false;
            this.cmbPreset6.Location = new System.Drawing.Point(153, 58);
            this.cmbPreset6.Name = "cmbPreset6";
            this.cmbPreset6.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset6.TabIndex = 512;
            this.cmbPreset6.SelectedIndexChanged += new System.EventHandler(this.cmbPreset6_SelectedIndexChanged);
            // 
            // cmbPreset7
            // 
            this.cmbPreset7.Location = new System.Drawing.Point(153, 85);
            this.cmbPreset7.Name = "cmbPreset7";
            this.cmbPreset7.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset7.TabIndex = 511;
            this.cmbPreset7.Text = "Preset 1";
            this.cmbPreset7.SelectedIndexChanged += new System.EventHandler(this.cmbPreset7_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.ckIncSubPreset1);
            this.panel2.Controls.Add(this.ledState1);
            this.panel2.Controls.Add(this.ledState2);
            this.panel2.Controls.Add(this.ledState3);
            this.panel2.Controls.Add(this.ledState4);
            this.panel2.Controls.Add(this.label179);
            this.panel2.Controls.Add(this.label178);
            this.panel2.Controls.Add(this.cmbPreset4);
            this.panel2.Controls.Add(this.cmbPreset1);
            this.panel2.Controls.Add(this.cmbPreset2);
            this.panel2.Controls.Add(this.cmbPreset3);
            this.panel2.Controls.Add(this.rbBlock1Input);
            this.panel2.Controls.Add(this.rbBlock1Output);
            this.panel2.Controls.Add(this.label140);
            this.panel2.Controls.Add(this.cmbFunc4);
            this.panel2.Controls.Add(this.cmbFunc3);
            this.panel2.Controls.Add(this.cmbFunc2);
            this.panel2.Controls.Add(this.cmbFunc1);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(18, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(306, 186);
            this.panel2.TabIndex = 508;
            // 
            // ckIncSubPreset1
            // 
            this.ckIncSubPreset1.Location = new System.Drawing.Point(9, 164);
            this.ckIncSubPreset1.Name = "ckIncSubPreset1";
            this.ckIncSubPreset1.Size = new System.Drawing.Size(232, 17);
            this.ckIncSubPreset1.TabIndex = 520;
            this.ckIncSubPreset1.Text = "Include in sub-preset";
            this.ckIncSubPreset1.UseVisualStyleBackColor = true;
            this.ckIncSubPreset1.CheckedChanged += new System.EventHandler(this.ckIncSubPreset1_CheckedChanged);
            // 
            // ledState1
            // 
            this.ledState1.Active = 0;
            this.ledState1.BackColor = System.Drawing.Color.Transparent;
            this.ledState1.ColorOff = System.Drawing.Color.DimGray;
            this.ledState1.ColorOn = System.Drawing.Color.Green;
            this.ledState1.ColorOn1 = System.Drawing.Color.Red;
            this.ledState1.Location = new System.Drawing.Point(262, 38);
            this.ledState1.Name = "ledState1";
            this.ledState1.selected = false;
            this.ledState1.Size = new System.Drawing.Size(13, 13);
            this.ledState1.TabIndex = 519;
            // 
            // ledState2
            // 
            this.ledState2.Active = 0;
            this.ledState2.BackColor = System.Drawing.Color.Transparent;
            this.ledState2.ColorOff = System.Drawing.Color.DimGray;
            this.ledState2.ColorOn = System.Drawing.Color.Green;
            this.ledState2.ColorOn1 = System.Drawing.Color.Red;
            this.ledState2.Location = new System.Drawing.Point(262, 65);
            this.ledState2.Name = "ledState2";
            this.ledState2.selected = false;
            this.ledState2.Size = new System.Drawing.Size(13, 13);
            this.ledState2.TabIndex = 518;
            // 
            // ledState3
            // 
            this.ledState3.Active = 0;
            this.ledState3.BackColor = System.Drawing.Color.Transparent;
            this.ledState3.ColorOff = System.Drawing.Color.DimGray;
            this.ledState3.ColorOn = System.Drawing.Color.Green;
            this.ledState3.ColorOn1 = System.Drawing.Color.Red;
            this.ledState3.Location = new System.Drawing.Point(262, 92);
            this.ledState3.Name = "ledState3";
            this.ledState3.selected = false;
            this.ledState3.Size = new System.Drawing.Size(13, 13);
            this.ledState3.TabIndex = 517;
            // 
            // ledState4
            // 
            this.ledState4.Active = 0;
            this.ledState4.BackColor = System.Drawing.Color.Transparent;
            this.ledState4.ColorOff = System.Drawing.Color.DimGray;
            this.ledState4.ColorOn = System.Drawing.Color.Green;
            this.ledState4.ColorOn1 = System.Drawing.Color.Red;
            this.ledState4.Location = new System.Drawing.Point(262, 119);
            this.ledState4.Name = "ledState4";
            this.ledState4.selected = false;
            this.ledState4.Size = new System.Drawing.Size(13, 13);
            this.ledState4.TabIndex = 516;
            // 
            // label179
            // 
            this.label179.BackColor = System.Drawing.Color.Gainsboro;
            this.label179.Location = new System.Drawing.Point(165, 19);
            this.label179.Name = "label179";
            this.label179.Size = new System.Drawing.Size(52, 13);
            this.label179.TabIndex = 512;
            this.label179.Text = "Preset";
            // 
            // label178
            // 
            this.label178.BackColor = System.Drawing.Color.Gainsboro;
            this.label178.Location = new System.Drawing.Point(0, 19);
            this.label178.Name = "label178";
            this.label178.Size = new System.Drawing.Size(52, 13);
            this.label178.TabIndex = 511;
            this.label178.Text = "Pin";
            // 
            // cmbPreset4
            // 
            this.cmbPreset4.Enabled = false;
            this.cmbPreset4.Location = new System.Drawing.Point(152, 116);
            this.cmbPreset4.Name = "cmbPreset4";
            this.cmbPreset4.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset4.TabIndex = 510;
            this.cmbPreset4.SelectedIndexChanged += new System.EventHandler(this.cmbPreset4_SelectedIndexChanged);
            // 
            // cmbPreset1
            // 
            this.cmbPreset1.Enabled = false;
            this.cmbPreset1.Location = new System.Drawing.Point(153, 35);
            this.cmbPreset1.Name = "cmbPreset1";
            this.cmbPreset1.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset1.TabIndex = 509;
            this.cmbPreset1.SelectedIndexChanged += new System.EventHandler(this.cmbPreset1_SelectedIndexChanged);
            // 
            // cmbPreset2
            // 
            this.cmbPreset2.Enabled = false;
            this.cmbPreset2.Location = new System.Drawing.Point(153, 62);
            this.cmbPreset2.Name = "cmbPreset2";
            this.cmbPreset2.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset2.TabIndex = 508;
            this.cmbPreset2.SelectedIndexChanged += new System.EventHandler(this.cmbPreset2_SelectedIndexChanged);
            // 
            // cmbPreset3
            // 
            this.cmbPreset3.Location = new System.Drawing.Point(153, 89);
            this.cmbPreset3.Name = "cmbPreset3";
            this.cmbPreset3.Size = new System.Drawing.Size(89, 21);
            this.cmbPreset3.TabIndex = 507;
            this.cmbPreset3.Text = "Preset 1";
            this.cmbPreset3.SelectedIndexChanged += new System.EventHandler(this.cmbPreset3_SelectedIndexChanged);
            // 
            // NERackmountRemoteControlSurface
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "NERackmountRemoteControlSurface";
            this.Size = new System.Drawing.Size(794, 416);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public NERackmountDevice device
        {
            get { return _device; }
            // Handlers are detached from the old device before any are attached to the new one, so
            // one surface never listens to two devices. Reassigning the same device does not
            // double its subscriptions either. Removal with a new delegate works because delegates
            // compare equal by target and method.
            set
            {
                if (_device != null)
                {
                    // AccessChange belongs to deviceAccess rather than to a block, so it is
                    // subscribed once per device and not inside the block loop.
                    _device.deviceAccess.AccessChange -= new delegateUIEvent(deviceAccess_AccessChange);

                    // The device has exactly two logic blocks, 0 and 1. Block 0 drives pins 1 to 4
                    // and block 1 drives pins 5 to 8.
                    for (int i = 0; i < 2; ++i)
                    {
                        _device.getLogicIOBlock(i).onConfigChange -= new delegateUIEvent(NERackmountRemoteControlSurface_onConfigChange);
                        _device.getLogicIOBlock(i).onFuncChange -= new delegateUIEvent(NERackmountRemoteControlSurface_onFuncChange);
                        _device.getLogicIOBlock(i).onStateChange -= new delegateUIEvent(NERackmountRemoteControlSurface_onStateChange);
                        _device.getLogicIOBlock(i).onTypeChange -= new delegateUIEvent(NERackmountRemoteControlSurface_onTypeChange);
                        _device.getLogicIOBlock(i).onSubPresetSelectedChange -= new delegateUIEvent(NERackmountRemoteControlSurface_onSubPresetSelectedChange);
                    }
                }
                
                // From this assignment on, every refresh and handler reads the new device. Any
                // callback still queued by BeginInvoke from the old device will also read this
                // one.
                _device = value;

                if (_device != null)
                {
                    _device.deviceAccess.AccessChange += new delegateUIEvent(deviceAccess_AccessChange);

                    for (int i = 0; i < 2; ++i)
                    {
                        _device.getLogicIOBlock(i).onConfigChange += new delegateUIEvent(NERackmountRemoteControlSurface_onConfigChange);
                        _device.getLogicIOBlock(i).onFuncChange += new delegateUIEvent(NERackmountRemoteControlSurface_onFuncChange);
                        _device.getLogicIOBlock(i).onStateChange += new delegateUIEvent(NERackmountRemoteControlSurface_onStateChange);
                        _device.getLogicIOBlock(i).onTypeChange += new delegateUIEvent(NERackmountRemoteControlSurface_onTypeChange);
                        _device.getLogicIOBlock(i).onSubPresetSelectedChange += new delegateUIEvent(NERackmountRemoteControlSurface_onSubPresetSelectedChange);
                    }

                    // When the value is null, no refresh runs and the controls keep whatever they
                    // last showed.
                    this.initDisplay();
                }
            }
        }

        /// <summary>
        /// Access is applied first, so the Enabled states are set before the values are loaded.
        /// onTypeChange rebuilds the lists and repeats the function and config refresh, so those
        /// values end up right even though onConfigChange ran earlier against the old lists.
        /// </summary>
        public override void initDisplay()
        {
            // This also sets the function selections and preset Enabled states, because it ends by
            // calling onFuncChange.
            deviceAccess_AccessChange();

            NERackmountRemoteControlSurface_onConfigChange();
            NERackmountRemoteControlSurface_onFuncChange();
            NERackmountRemoteControlSurface_onTypeChange();
            // Pin states and sub-preset flags do not depend on the list contents, so their
            // position after onTypeChange does not matter.
            NERackmountRemoteControlSurface_onStateChange();
            NERackmountRemoteControlSurface_onSubPresetSelectedChange();
        }

        /// <summary>
        /// Every device callback follows the same pattern. It returns while there is no device or
        /// no window handle, and it re-posts itself to the UI thread with BeginInvoke when called
        /// from another thread. BeginInvoke does not wait, so the checks run again when the posted
        /// call executes.
        /// </summary>
        private void NERackmountRemoteControlSurface_onSubPresetSelectedChange()
        {
            if (_device == null) return;
            // Before the handle exists, InvokeRequired cannot marshal the call, so the method
            // returns. OnHandleCreated then fills the display.
            if (!this.IsHandleCreated || this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(NERackmountRemoteControlSurface_onSubPresetSelectedChange));
                return;
            }

            // Setting Checked raises CheckedChanged only when the value actually differs from the
            // current one.
            this.ckIncSubPreset1.Checked = _device.getLogicIOBlock(0).SubPresetSelected;
            this.ckIncSubPreset2.Checked = _device.getLogicIOBlock(1).SubPresetSelected;
        }

        /// <summary>
        /// The function boxes and the input/output buttons are usable only with full access. The
        /// preset boxes are handled in onFuncChange.
        /// </summary>
        private void deviceAccess_AccessChange()
        {
            if (_device == null) return;
            if (!this.IsHandleCreated || this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(deviceAccess_AccessChange));
                return;
            }

            // A single device-wide flag governs all eight function boxes. Without full access they
            // are greyed out but still show their selection.
            this.cmbFunc1.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc2.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc3.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc4.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc5.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc6.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc7.Enabled = _device.deviceAccess.Full_Access;
            this.cmbFunc8.Enabled = _device.deviceAccess.Full_Access;

            // The direction buttons follow the same flag. With limited access, the block types can
            // be viewed but not changed.
            this.rbBlock1Input.Enabled = _device.deviceAccess.Full_Access;
            this.rbBlock1Output.Enabled = _device.deviceAccess.Full_Access;
            this.rbBlock2Input.Enabled = _device.deviceAccess.Full_Access;
            this.rbBlock2Output.Enabled = _device.deviceAccess.Full_Access;

            // Rerun so the preset boxes pick up the new access level, because their Enabled state
            // depends on both access and function.
            this.NERackmountRemoteControlSurface_onFuncChange();
        }

        /// <summary>
        /// Each block's list contents depend on its direction. An input lists the functions None,
        /// Preset Recall and Push To Talk, and its second box lists numPresets preset names. An
        /// output lists None and GPO, and its second box lists the levels LOW and HIGH.
        /// </summary>
        private void NERackmountRemoteControlSurface_onTypeChange()
        {
            if (_device == null) return;
            if (this.IsDisposed || !this.IsHandleCreated) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(NERackmountRemoteControlSurface_onTypeChange));
                return;
            }

            // The flag stays set until both lists are rebuilt and reselected, so the
            // SelectedIndexChanged handlers ignore the index changes caused here and do not write
            // them back to the device. Clearing Items drops the current selection, and each new
            // Items.Add or SelectedIndex would otherwise be sent out as a user edit.
            this.blockDeviceUpdates = true;
            // Setting the radio button first makes the shown direction match the device before the
            // lists are rebuilt.
            if (_device.getLogicIOBlock(0).IOType == LogicIO.LOGIC_IO_TYPE.LOGIC_IO_INPUT)
            {
                this.rbBlock1Input.Checked = true;

                this.cmbFunc1.Items.Clear();
                this.cmbFunc1.Items.Add("None");
                this.cmbFunc1.Items.Add("Preset Recall");
                this.cmbFunc1.Items.Add("Push To Talk");
                // For an input, each preset box is only cleared here. The loop below then refills
                // all four with the same names in the same order.
                this.cmbPreset1.Items.Clear();

                this.cmbFunc2.Items.Clear();
                this.cmbFunc2.Items.Add("None");
                this.cmbFunc2.Items.Add("Preset Recall");
                this.cmbFunc2.Items.Add("Push To Talk");
                this.cmbPreset2.Items.Clear();

                this.cmbFunc3.Items.Clear();
                this.cmbFunc3.Items.Add("None");
                this.cmbFunc3.Items.Add("Preset Recall");
                this.cmbFunc3.Items.Add("Push To Talk");
                this.cmbPreset3.Items.Clear();

                this.cmbFunc4.Items.Clear();
                this.cmbFunc4.Items.Add("None");
                this.cmbFunc4.Items.Add("Preset Recall");
                this.cmbFunc4.Items.Add("Push To Talk");
                this.cmbPreset4.Items.Clear();

                // The list is filled by index, so list position i matches preset i and the
                // selected index is sent to the device unchanged as the pin config.
                for (int i = 0; i < _device.numPresets; ++i)
                {
                    // Example: when numPresets is 3, each box gets three names at indexes 0, 1 and
                    // 2. A stored config of 5 then selects index 2 in onConfigChange.
                    this.cmbPreset1.Items.Add(_device.getPresetName(i));
                    this.cmbPreset2.Items.Add(_device.getPresetName(i));
                    this.cmbPreset3.Items.Add(_device.getPresetName(i));
                    this.cmbPreset4.Items.Add(_device.getPresetName(i));
                }
            }
            else
            {
                // An output offers only None and GPO as functions, and its second box offers LOW
                // at index 0 and HIGH at index 1.
                this.rbBlock1Output.Checked = true;

                this.cmbFunc1.Items.Clear();
                this.cmbFunc1.Items.Add("None");
                this.cmbFunc1.Items.Add("GPO");
                this.cmbPreset1.Items.Clear();
                this.cmbPreset1.Items.Add("LOW");
                this.cmbPreset1.Items.Add("HIGH");

                this.cmbFunc2.Items.Clear();
                this.cmbFunc2.Items.Add("None");
                this.cmbFunc2.Items.Add("GPO");
                this.cmbPreset2.Items.Clear();
                this.cmbPreset2.Items.Add("LOW");
                this.cmbPreset2.Items.Add("HIGH");

                this.cmbFunc3.Items.Clear();
                this.cmbFunc3.Items.Add("None");
                this.cmbFunc3.Items.Add("GPO");
                this.cmbPreset3.Items.Clear();
                this.cmbPreset3.Items.Add("LOW");
                this.cmbPreset3.Items.Add("HIGH");

                this.cmbFunc4.Items.Clear();
                this.cmbFunc4.Items.Add("None");
                this.cmbFunc4.Items.Add("GPO");
                this.cmbPreset4.Items.Clear();
                this.cmbPreset4.Items.Add("LOW");
                this.cmbPreset4.Items.Add("HIGH");
            }

            // Block 1 follows the same two branches independently of block 0, so one block can be
            // an input while the other is an output.
            if (_device.getLogicIOBlock(1).IOType == LogicIO.LOGIC_IO_TYPE.LOGIC_IO_INPUT)
            {
                this.rbBlock2Input.Checked = true;

                this.cmbFunc5.Items.Clear();
                this.cmbFunc5.Items.Add("None");
                this.cmbFunc5.Items.Add("Preset Recall");
                this.cmbFunc5.Items.Add("Push To Talk");
                this.cmbPreset5.Items.Clear();

                this.cmbFunc6.Items.Clear();
                this.cmbFunc6.Items.Add("None");
                this.cmbFunc6.Items.Add("Preset Recall");
                this.cmbFunc6.Items.Add("Push To Talk");
                this.cmbPreset6.Items.Clear();

                this.cmbFunc7.Items.Clear();
                this.cmbFunc7.Items.Add("None");
                this.cmbFunc7.Items.Add("Preset Recall");
                this.cmbFunc7.Items.Add("Push To Talk");
                this.cmbPreset7.Items.Clear();

                this.cmbFunc8.Items.Clear();
                this.cmbFunc8.Items.Add("None");
                this.cmbFunc8.Items.Add("Preset Recall");
                this.cmbFunc8.Items.Add("Push To Talk");
                this.cmbPreset8.Items.Clear();

                // This uses the same name lookup as block 0, so all eight preset boxes list
                // identical names whenever both blocks are inputs.
                for (int i = 0; i < _device.numPresets; ++i)
                {
                    this.cmbPreset5.Items.Add(_device.getPresetName(i));
                    this.cmbPreset6.Items.Add(_device.getPresetName(i));
                    this.cmbPreset7.Items.Add(_device.getPresetName(i));
                    this.cmbPreset8.Items.Add(_device.getPresetName(i));
                }
            }
            else
            {
                this.rbBlock2Output.Checked = true;

                this.cmbFunc5.Items.Clear();
                this.cmbFunc5.Items.Add("None");
                this.cmbFunc5.Items.Add("GPO");
                this.cmbPreset5.Items.Clear();
                this.cmbPreset5.Items.Add("LOW");
                this.cmbPreset5.Items.Add("HIGH");

                this.cmbFunc6.Items.Clear();
                this.cmbFunc6.Items.Add("None");
                this.cmbFunc6.Items.Add("GPO");
                this.cmbPreset6.Items.Clear();
                this.cmbPreset6.Items.Add("LOW");
                this.cmbPreset6.Items.Add("HIGH");

                this.cmbFunc7.Items.Clear();
                this.cmbFunc7.Items.Add("None");
                this.cmbFunc7.Items.Add("GPO");
                this.cmbPreset7.Items.Clear();
                this.cmbPreset7.Items.Add("LOW");
                this.cmbPreset7.Items.Add("HIGH");

                this.cmbFunc8.Items.Clear();
                this.cmbFunc8.Items.Add("None");
                this.cmbFunc8.Items.Add("GPO");
                this.cmbPreset8.Items.Clear();
                this.cmbPreset8.Items.Add("LOW");
                this.cmbPreset8.Items.Add("HIGH");
            }

            // Function and preset selections must be restored after the lists are rebuilt, because
            // Items.Clear above left every combo box with no selection. This must run before the
            // flag is cleared.
            this.NERackmountRemoteControlSurface_onFuncChange();
            // This runs after onFuncChange so the config selections are made against the newly
            // filled preset lists.
            this.NERackmountRemoteControlSurface_onConfigChange();
            // Only from here on do SelectedIndexChanged events from the combo boxes reach the
            // device again.
            this.blockDeviceUpdates = false;
        }

        /// <summary>
        /// A pin that is on sets Active to 1, which shows as ColorOn (green). A pin that is off
        /// sets Active to 0, which shows as ColorOff.
        /// </summary>
        private void NERackmountRemoteControlSurface_onStateChange()
        {
            if (_device == null) return;
            if (this.IsDisposed || !this.IsHandleCreated) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(NERackmountRemoteControlSurface_onStateChange));
                return;
            }

            // getPinState takes a pin index from 0 to 3 within the block. For example, pin 6 on
            // the panel is block 1, index 1, and is shown by ledState6.
            this.ledState1.Active = _device.getLogicIOBlock(0).getPinState(0) ? 1 : 0;
            this.ledState2.Active = _device.getLogicIOBlock(0).getPinState(1) ? 1 : 0;
            this.ledState3.Active = _device.getLogicIOBlock(0).getPinState(2) ? 1 : 0;
            this.ledState4.Active = _device.getLogicIOBlock(0).getPinState(3) ? 1 : 0;

            this.ledState5.Active = _device.getLogicIOBlock(1).getPinState(0) ? 1 : 0;
            this.ledState6.Active = _device.getLogicIOBlock(1).getPinState(1) ? 1 : 0;
            this.ledState7.Active = _device.getLogicIOBlock(1).getPinState(2) ? 1 : 0;
            this.ledState8.Active = _device.getLogicIOBlock(1).getPinState(3) ? 1 : 0;
        }

        private void NERackmountRemoteControlSurface_onFuncChange()
        {
            if (_device == null) return;
            if (this.IsDisposed || !this.IsHandleCreated) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(NERackmountRemoteControlSurface_onFuncChange));
                return;
            }

            // A stored function with no entry in the current list falls back to index 0, "None".
            // For example, an output block lists only None and GPO, so a stored 2 shows None. The
            // Count check leaves an empty combo box untouched, because setting index 0 on it would
            // throw.
            if (_device.getLogicIOBlock(0).getPinFunc(0) < this.cmbFunc1.Items.Count)
                this.cmbFunc1.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(0);
            else
                if(this.cmbFunc1.Items.Count > 0) this.cmbFunc1.SelectedIndex = 0;

            // The same rule applies to each of the remaining seven rows, each row reading its own
            // pin.
            if (_device.getLogicIOBlock(0).getPinFunc(1) < this.cmbFunc2.Items.Count)
                this.cmbFunc2.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(1);
            else
                if (this.cmbFunc2.Items.Count > 0) this.cmbFunc2.SelectedIndex = 0;

            if (_device.getLogicIOBlock(0).getPinFunc(2) < this.cmbFunc3.Items.Count)
                this.cmbFunc3.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(2);
            else
                if(this.cmbFunc3.Items.Count > 0) this.cmbFunc3.SelectedIndex = 0;

            if (_device.getLogicIOBlock(0).getPinFunc(3) < this.cmbFunc4.Items.Count)
                this.cmbFunc4.SelectedIndex = _device.getLogicIOBlock(0).getPinFunc(3);
            else
                if(this.cmbFunc4.Items.Count > 0) this.cmbFunc4.SelectedIndex = 0;

            // The block 1 rows read pins 0 to 3 of block 1, shown on the panel as pins 5 to 8.
            if (_device.getLogicIOBlock(1).getPinFunc(0) < this.cmbFunc5.Items.Count)
                this.cmbFunc5.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(0);
            else
                if(this.cmbFunc5.Items.Count > 0) this.cmbFunc5.SelectedIndex = 0;

            if (_device.getLogicIOBlock(1).getPinFunc(1) < this.cmbFunc6.Items.Count)
                this.cmbFunc6.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(1);
            else
                if(this.cmbFunc6.Items.Count > 0) this.cmbFunc6.SelectedIndex = 0;

            if (_device.getLogicIOBlock(1).getPinFunc(2) < this.cmbFunc7.Items.Count)
                this.cmbFunc7.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(2);
            else
                if(this.cmbFunc7.Items.Count > 0) this.cmbFunc7.SelectedIndex = 0;

            if (_device.getLogicIOBlock(1).getPinFunc(3) < this.cmbFunc8.Items.Count)
                this.cmbFunc8.SelectedIndex = _device.getLogicIOBlock(1).getPinFunc(3);
            else
                if(this.cmbFunc8.Items.Count > 0) this.cmbFunc8.SelectedIndex = 0;

            // Index 1 is "Preset Recall" for an input block and "GPO" for an output block. Only
            // that function uses the second combo box, and it can be edited only with full access.
            this.cmbPreset1.Enabled = (_device.getLogicIOBlock(0).getPinFunc(0) == 1 && _device.deviceAccess.Full_Access);
            // Outside onTypeChange the flag is clear, so a SelectedIndex that changes in the lines
            // above raises the matching cmbFunc handler, which writes that index to the device.
            this.cmbPreset2.Enabled = (_device.getLogicIOBlock(0).getPinFunc(1) == 1 && _device.deviceAccess.Full_Access);
            this.cmbPreset3.Enabled = (_device.getLogicIOBlock(0).getPinFunc(2) == 1 && _device.deviceAccess.Full_Access);
            this.cmbPreset4.Enabled = (_device.getLogicIOBlock(0).getPinFunc(3) == 1 && _device.deviceAccess.Full_Access);

            // Example: an input pin set to None (code 0) or Push To Talk (code 2) leaves its
            // preset box disabled, while the box still shows its last selection.
            this.cmbPreset5.Enabled = (_device.getLogicIOBlock(1).getPinFunc(0) == 1 && _device.deviceAccess.Full_Access);
            this.cmbPreset6.Enabled = (_device.getLogicIOBlock(1).getPinFunc(1) == 1 && _device.deviceAccess.Full_Access);
            this.cmbPreset7.Enabled = (_device.getLogicIOBlock(1).getPinFunc(2) == 1 && _device.deviceAccess.Full_Access);
            this.cmbPreset8.Enabled = (_device.getLogicIOBlock(1).getPinFunc(3) == 1 && _device.deviceAccess.Full_Access);
        }

        private void NERackmountRemoteControlSurface_onConfigChange()
        {
            if (_device == null) return;
            if (this.IsDisposed || !this.IsHandleCreated) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(NERackmountRemoteControlSurface_onConfigChange));
                return;
            }

            // A stored value past the end of the list selects the last entry. For example, an
            // output block lists LOW and HIGH, so a stored 5 shows HIGH (index 1). If the list is
            // empty, as for an input block when numPresets is 0, Count - 1 is -1 and the selection
            // is cleared.
            if (_device.getLogicIOBlock(0).getPinConfig(0) >= this.cmbPreset1.Items.Count)
                this.cmbPreset1.SelectedIndex = this.cmbPreset1.Items.Count - 1;
            else
                this.cmbPreset1.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(0);

            // Each row compares its own pin's config against its own list count, so the eight rows
            // clamp independently.
            if (_device.getLogicIOBlock(0).getPinConfig(1) >= this.cmbPreset2.Items.Count)
                this.cmbPreset2.SelectedIndex = this.cmbPreset2.Items.Count - 1;
            else
                this.cmbPreset2.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(1);

            if (_device.getLogicIOBlock(0).getPinConfig(2) >= this.cmbPreset3.Items.Count)
                this.cmbPreset3.SelectedIndex = this.cmbPreset3.Items.Count - 1;
            else
                this.cmbPreset3.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(2);

            if (_device.getLogicIOBlock(0).getPinConfig(3) >= this.cmbPreset4.Items.Count)
                this.cmbPreset4.SelectedIndex = this.cmbPreset4.Items.Count - 1;
            else
                this.cmbPreset4.SelectedIndex = _device.getLogicIOBlock(0).getPinConfig(3);

            // The block 1 rows read pins 0 to 3 of block 1 and fill cmbPreset5 to cmbPreset8.
            if (_device.getLogicIOBlock(1).getPinConfig(0) >= this.cmbPreset5.Items.Count)
                this.cmbPreset5.SelectedIndex = this.cmbPreset5.Items.Count - 1;
            else
                this.cmbPreset5.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(0);

            if (_device.getLogicIOBlock(1).getPinConfig(1) >= this.cmbPreset6.Items.Count)
                this.cmbPreset6.SelectedIndex = this.cmbPreset6.Items.Count - 1;
            else
                this.cmbPreset6.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(1);

            if (_device.getLogicIOBlock(1).getPinConfig(2) >= this.cmbPreset7.Items.Count)
                this.cmbPreset7.SelectedIndex = this.cmbPreset7.Items.Count - 1;
            else
                this.cmbPreset7.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(2);

            if (_device.getLogicIOBlock(1).getPinConfig(3) >= this.cmbPreset8.Items.Count)
                this.cmbPreset8.SelectedIndex = this.cmbPreset8.Items.Count - 1;
            else
                this.cmbPreset8.SelectedIndex = _device.getLogicIOBlock(1).getPinConfig(3);
        }

        /// <summary>
        /// CheckedChanged fires on both buttons of a pair when the choice changes, so only the
        /// button that became checked writes the type.
        /// </summary>
        private void rbBlock1Input_CheckedChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            // The null check matters because CheckedChanged can fire from code as well as from a
            // click. Nothing is written until a device is assigned.
            if (this.rbBlock1Input.Checked) _device.getLogicIOBlock(0).IOType = LogicIO.LOGIC_IO_TYPE.LOGIC_IO_INPUT;
        }

        private void rbBlock1Output_CheckedChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            // Output is the only other type used here. onTypeChange treats any value other than
            // input as output.
            if (this.rbBlock1Output.Checked) _device.getLogicIOBlock(0).IOType = LogicIO.LOGIC_IO_TYPE.LOGIC_IO_OUTPUT;
        }

        private void rbBlock2Input_CheckedChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            // Block 2 on the panel is block 1 on the device, so index 1 is used here.
            if (this.rbBlock2Input.Checked) _device.getLogicIOBlock(1).IOType = LogicIO.LOGIC_IO_TYPE.LOGIC_IO_INPUT;
        }

        private void rbBlock2Output_CheckedChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.rbBlock2Output.Checked) _device.getLogicIOBlock(1).IOType = LogicIO.LOGIC_IO_TYPE.LOGIC_IO_OUTPUT;
        }
        
        /// <summary>
        /// The selected index is sent as the function code, so list order must match the device's
        /// function numbering.
        /// </summary>
        private void cmbFunc1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            // While onTypeChange is clearing and refilling the lists, this returns before
            // SelectedIndex is read. That keeps transient indexes such as -1 from being sent.
            if (this.blockDeviceUpdates) return;

            // Example: choosing "Push To Talk" on an input sends 2, and choosing "GPO" on an
            // output sends 1. The same code means different things depending on the block's
            // direction.
            _device.getLogicIOBlock(0).setPinFunc(0, this.cmbFunc1.SelectedIndex);
        }

        private void cmbFunc2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(0).setPinFunc(1, this.cmbFunc2.SelectedIndex);
        }

        private void cmbFunc3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(0).setPinFunc(2, this.cmbFunc3.SelectedIndex);
        }

        private void cmbFunc4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(0).setPinFunc(3, this.cmbFunc4.SelectedIndex);
        }

        private void cmbFunc5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            // cmbFunc5 is the first pin of block 1, so the block is 1 and the pin index is 0.
            _device.getLogicIOBlock(1).setPinFunc(0, this.cmbFunc5.SelectedIndex);
        }

        private void cmbFunc6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(1).setPinFunc(1, this.cmbFunc6.SelectedIndex);
        }

        private void cmbFunc7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(1).setPinFunc(2, this.cmbFunc7.SelectedIndex);
        }

        private void cmbFunc8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(1).setPinFunc(3, this.cmbFunc8.SelectedIndex);
        }

        /// <summary>
        /// The selected index is sent as the pin config. It is a preset number for an input or a
        /// level for an output, where 0 is LOW and 1 is HIGH.
        /// </summary>
        private void cmbPreset1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            // Example: picking the third preset name sends 2. On an output block, picking HIGH
            // sends 1.
            _device.getLogicIOBlock(0).setPinConfig(0, this.cmbPreset1.SelectedIndex);
        }

        private void cmbPreset2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(0).setPinConfig(1, this.cmbPreset2.SelectedIndex);
        }

        private void cmbPreset3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(0).setPinConfig(2, this.cmbPreset3.SelectedIndex);
        }

        private void cmbPreset4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(0).setPinConfig(3, this.cmbPreset4.SelectedIndex);
        }

        private void cmbPreset5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            // cmbPreset5 to cmbPreset8 write pins 0 to 3 of block 1.
            _device.getLogicIOBlock(1).setPinConfig(0, this.cmbPreset5.SelectedIndex);
        }

        private void cmbPreset6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(1).setPinConfig(1, this.cmbPreset6.SelectedIndex);
        }

        private void cmbPreset7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(1).setPinConfig(2, this.cmbPreset7.SelectedIndex);
        }

        private void cmbPreset8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            if (this.blockDeviceUpdates) return;

            _device.getLogicIOBlock(1).setPinConfig(3, this.cmbPreset8.SelectedIndex);
        }

        /// <summary>
        /// This also runs when onSubPresetSelectedChange sets Checked from the device value.
        /// </summary>
        private void ckIncSubPreset1_CheckedChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            // There is no blockDeviceUpdates check here, so every change of Checked, whether from
            // a click or from code, is written to block 0.
            _device.getLogicIOBlock(0).SubPresetSelected = this.ckIncSubPreset1.Checked;
        }

        private void ckIncSubPreset2_CheckedChanged(object sender, EventArgs e)
        {
            if (_device == null) return;
            // This writes block 1's flag in the same way as ckIncSubPreset1 writes block 0's.
            _device.getLogicIOBlock(1).SubPresetSelected = this.ckIncSubPreset2.Checked;
        }
    }
}
