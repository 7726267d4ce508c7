/*
 * Edits one wall remote's settings against the device it belongs to: name, target ID, zone
 * outputs, two zone options, and for each of six buttons a function, a preset or logic output, a
 * lower and upper range, and a set of assigned channels. The WR5 and Device properties must both
 * be set before anything is shown, and whichever is set second fills every control through
 * _WR5_onSettingsChange. Events from the remote and from the device's access object are marshalled
 * to the UI thread with BeginInvoke. Each button row follows one path: its function combo handler
 * calls _FuncSelectionChanged to set up the row and rebuild its channel map, then its two scroll
 * handlers show and store the range limits. Edits are written straight into the wr5 object, and
 * Save Changes clears channel slots beyond the device's counts and then calls saveSettings, while
 * the File menu writes or reads the same settings as a .wr5 file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Remotes;

namespace PrineLix.Remotes
{
    /// <summary>
    /// Holds no copy of the settings: controls are filled from the wr5 object and each edit is
    /// written straight back into it. Each button has the same group of controls: a function combo,
    /// a preset or logic combo, a channel check-list dropdown in the same spot, two range text
    /// boxes with scroll bars, and a channel map.
    /// </summary>
    public class frmWR5Remote : Form
    {
        /// <summary>
        /// Tags stored in WR5_CHAN_MAP.I_O_Type so the ItemCheck handlers know whether a clicked
        /// row calls setButtonInputAssigned or setButtonOutputAssigned. The two values only need to
        /// differ, since they are compared only inside this class.
        /// </summary>
        private const int IO_TYPE_INPUT = 0;
        private const int IO_TYPE_OUTPUT = 1;

        /// <summary>
        /// The remote being edited. Only the WR5 property assigns it, so its event subscriptions
        /// stay in step with the field. While it is null, most handlers return before touching the
        /// controls.
        /// </summary>
        private wr5 _WR5;
        /// <summary>
        /// Supplies the channel, output, preset and logic names and the access level. Handlers that
        /// need names check it for null alongside _WR5.
        /// </summary>
        private DalvitraDevice _device;
        /// <summary>
        /// Created in InitializeComponent but configured in the constructor, after the controls it
        /// is attached to exist.
        /// </summary>
        private HelpProvider helpProvider1;
        /// <summary>
        /// Channel map for button 1. Entry i describes item i of ckddBtn1's check list.
        /// _FuncSelectionChanged clears and refills it, and cklBtn1Chn_ItemCheck reads it. The list
        /// object itself is never replaced, so the reference passed into _FuncSelectionChanged
        /// always stays current.
        /// </summary>
        private readonly List<WR5_CHAN_MAP> btn1Map = new List<WR5_CHAN_MAP>();
        /// <summary>
        /// The maps for buttons 2 to 6 follow the same rule with their own check lists and
        /// ItemCheck handlers.
        /// </summary>
        private readonly List<WR5_CHAN_MAP> btn2Map = new List<WR5_CHAN_MAP>();
        private readonly List<WR5_CHAN_MAP> btn3Map = new List<WR5_CHAN_MAP>();
        private readonly List<WR5_CHAN_MAP> btn4Map = new List<WR5_CHAN_MAP>();
        private readonly List<WR5_CHAN_MAP> btn5Map = new List<WR5_CHAN_MAP>();
        private readonly List<WR5_CHAN_MAP> btn6Map = new List<WR5_CHAN_MAP>();

        /// <summary>
        /// Builds the controls and hooks the dropdown lists but shows no settings yet. The form
        /// stays unfilled until WR5 and Device are both assigned and a window handle exists.
        /// </summary>
        public frmWR5Remote()
        {
            // Must run first, because every control field used below, including helpProvider1 and
            // the dropdowns, is null until it creates them.
            InitializeComponent();
            // The channel check lists are wired here because the dropdown controls expose their
            // inner list only at runtime, not to the designer.
            ckddBtn1.ckBox.ItemCheck += cklBtn1Chn_ItemCheck;
            ckddBtn2.ckBox.ItemCheck += cklBtn2Chn_ItemCheck;
            ckddBtn3.ckBox.ItemCheck += cklBtn3Chn_ItemCheck;
            ckddBtn4.ckBox.ItemCheck += cklBtn4Chn_ItemCheck;
            ckddBtn5.ckBox.ItemCheck += cklBtn5Chn_ItemCheck;
            ckddBtn6.ckBox.ItemCheck += cklBtn6Chn_ItemCheck;
            // Only the zone dropdown gets fixed button text here. Each button dropdown gets its
            // caption per function in _FuncSelectionChanged.
            ckddZoneOutput.ckButton.Text = "Select Zone Output(s)";
            // Clicks in the zone list go to ckBox_ItemCheck, which adds the zone output offset
            // before writing to the remote.
            ckddZoneOutput.ckBox.ItemCheck += ckBox_ItemCheck;

            // F1 opens the help file at the "Remote: WR5" keyword-index entry for the form and
            // each top-level control.
            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "Remote: WR5");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);

            // Only top-level controls get the help keyword. Controls nested inside the dropdowns
            // and the menu are not reached by this loop.
            for (var i = 0; i < Controls.Count; i++)
            {
                helpProvider1.SetHelpKeyword(Controls[i], "Remote: WR5");
                helpProvider1.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
                helpProvider1.SetShowHelp(Controls[i], true);
            }
        }

        /// <summary>
        /// Disposes the components container, which owns toolTip1 because the tooltip was created
        /// with it. The base call then disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires the designer events. The six function
        /// combos start with the six basic entries, which _WR5_onSettingsChange later replaces with
        /// six or nine. cmbDevID and its label are created hidden, but cmbDevID still carries the
        /// target ID. Each button's channel combo and its check-list dropdown sit at nearly the
        /// same position, so _FuncSelectionChanged shows one or the other. Positions and tab
        /// indexes have no effect on the stored settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtID = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cmbDevID = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkExSrcSel = new System.Windows.Forms.CheckBox();
            this.chkDisableLvl = new System.Windows.Forms.CheckBox();
            this.cmbWR5FuncBtn1 = new System.Windows.Forms.ComboBox();
            this.cmbWR5ChanBtn6 = new System.Windows.Forms.ComboBox();
            this.cmbWR5ChanBtn5 = new System.Windows.Forms.ComboBox();
            this.cmbWR5ChanBtn3 = new System.Windows.Forms.ComboBox();
            this.cmbWR5ChanBtn2 = new System.Windows.Forms.ComboBox();
            this.cmbWR5ChanBtn1 = new System.Windows.Forms.ComboBox();
            this.btnIndentifyRmt = new System.Windows.Forms.Button();
            this.btnSaveChanges = new System.Windows.Forms.Button();
            this.txtBtn1Lwr = new System.Windows.Forms.TextBox();
            this.txtBtn2Lwr = new System.Windows.Forms.TextBox();
            this.txtBtn4Lwr = new System.Windows.Forms.TextBox();
            this.txtBtn3Lwr = new System.Windows.Forms.TextBox();
            this.txtBtn6Lwr = new System.Windows.Forms.TextBox();
            this.txtBtn5Lwr = new System.Windows.Forms.TextBox();
            this.txtBtn2Upr = new System.Windows.Forms.TextBox();
            this.txtBtn1Upr = new System.Windows.Forms.TextBox();
            this.txtBtn4Upr = new System.Windows.Forms.TextBox();
            this.txtBtn3Upr = new System.Windows.Forms.TextBox();
            this.txtBtn6Upr = new System.Windows.Forms.TextBox();
            this.txtBtn5Upr = new System.Windows.Forms.TextBox();
            this.cmbWR5FuncBtn2 = new System.Windows.Forms.ComboBox();
            this.cmbWR5FuncBtn3 = new System.Windows.Forms.ComboBox();
            this.cmbWR5FuncBtn4 = new System.Windows.Forms.ComboBox();
            this.cmbWR5FuncBtn5 = new System.Windows.Forms.ComboBox();
            this.cmbWR5FuncBtn6 = new System.Windows.Forms.ComboBox();
            this.vsbBtn1Lwr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn2Lwr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn3Lwr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn4Lwr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn5Lwr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn6Lwr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn6Upr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn5Upr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn4Upr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn3Upr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn2Upr = new System.Windows.Forms.VScrollBar();
            this.vsbBtn1Upr = new System.Windows.Forms.VScrollBar();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblModified = new System.Windows.Forms.Label();
            this.cmbWR5ChanBtn4 = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckddZoneOutput = new PrineLix.DisplayControls.checkedDropDown();
            this.ckddBtn1 = new PrineLix.DisplayControls.checkedDropDown();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveWR5ToDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadWR5FromDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableChecksumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flashReprogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ckddBtn6 = new PrineLix.DisplayControls.checkedDropDown();
            this.ckddBtn5 = new PrineLix.DisplayControls.checkedDropDown();
            this.ckddBtn4 = new PrineLix.DisplayControls.checkedDropDown();
            this.ckddBtn3 = new PrineLix.DisplayControls.checkedDropDown();
            this.ckddBtn2 = new PrineLix.DisplayControls.checkedDropDown();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(15, 50);
            this.txtID.Name = "txtID";
            this.txtID.ReadOnly = true;
            this.txtID.Size = new System.Drawing.Size(118, 20);
            this.txtID.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtID, "Specifies the unique ID number Assigned to each remote.");
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(189, 100);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(142, 20);
            this.txtName.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtName, "This is a user assignable name to help identify remotes in a system.");
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // cmbDevID
            // 
            this.cmbDevID.Items.AddRange(new object[] {
            "Device ID 1",
            "Device ID 2",
            "Device ID 3",
            "Device ID 4",
            "Device ID 5",
            "Device ID 6",
            "Device ID 7",
            "Device ID 8",
            "Device ID 9",
            "Device ID 10",
            "Device ID 11",
            "Device ID 12",
            "Device ID 13",
            "Device ID 14",
            "Device ID 15",
            "Device ID 16"});
            this.cmbDevID.Location = new System.Drawing.Point(189, 49);
            this.cmbDevID.Name = "cmbDevID";
            this.cmbDevID.Size = new System.Drawing.Size(142, 21);
            this.cmbDevID.TabIndex = 3;
            this.cmbDevID.Visible = false;
            this.cmbDevID.SelectedIndexChanged += new System.EventHandler(this.cmbDevID_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(446, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "Zone Setup";
            this.toolTip1.SetToolTip(this.label1, " This section will setup a Zone, including Output Channels that comprise the zone" +
            " as well as options");
            // 
            // chkExSrcSel
            // 
            this.chkExSrcSel.Location = new System.Drawing.Point(429, 80);
            this.chkExSrcSel.Name = "chkExSrcSel";
            this.chkExSrcSel.Size = new System.Drawing.Size(181, 17);
            this.chkExSrcSel.TabIndex = 5;
            this.chkExSrcSel.Text = "Exclusive Source Selection";
            this.toolTip1.SetToolTip(this.chkExSrcSel, "when this is checked only one button\'s group of sources may be active at a given" +
            " time.\r\nTherefore whenever the user selects a new source the previous sources are" +
            " de-selected.");
            this.chkExSrcSel.CheckedChanged += new System.EventHandler(this.chkExSrcSel_CheckedChanged);
            // 
            // chkDisableLvl
            // 
            this.chkDisableLvl.Location = new System.Drawing.Point(429, 103);
            this.chkDisableLvl.Name = "chkDisableLvl";
            this.chkDisableLvl.Size = new System.Drawing.Size(181, 17);
            this.chkDisableLvl.TabIndex = 6;
            this.chkDisableLvl.Text = "Disable Zone Level Control";
            this.toolTip1.SetToolTip(this.chkDisableLvl, "This will disable the level control for the zone.  \r\nThe level will be displayed" +
            " however the user \r\nwill not be able to change it from the wall remote.");
            this.chkDisableLvl.CheckedChanged += new System.EventHandler(this.chkDisableLvl_CheckedChanged);
            // 
            // cmbWR5FuncBtn1
            // 
            this.cmbWR5FuncBtn1.Items.AddRange(new object[] {
            "OFF",
            "Preset Recall",
            "Preset Scroll Mode",
            "Gain Control",
            "Channel Engage/Mute",
            "Zone Source Selection"});
            this.cmbWR5FuncBtn1.Location = new System.Drawing.Point(65, 178);
            this.cmbWR5FuncBtn1.Name = "cmbWR5FuncBtn1";
            this.cmbWR5FuncBtn1.Size = new System.Drawing.Size(147, 21);
            this.cmbWR5FuncBtn1.TabIndex = 8;
            this.toolTip1.SetToolTip(this.cmbWR5FuncBtn1, "Function assigned to WR5 Button.");
            this.cmbWR5FuncBtn1.SelectedIndexChanged += new System.EventHandler(this.cmbWR5FuncBtn1_SelectedIndexChanged);
            // 
            // cmbWR5ChanBtn6
            // 
            this.cmbWR5ChanBtn6.Location = new System.Drawing.Point(237, 314);
            this.cmbWR5ChanBtn6.Name = "cmbWR5ChanBtn6";
            this.cmbWR5ChanBtn6.Size = new System.Drawing.Size(126, 21);
            this.cmbWR5ChanBtn6.TabIndex = 20;
            this.cmbWR5ChanBtn6.SelectedIndexChanged += new System.EventHandler(this.cmbWR5ChanBtn6_SelectedIndexChanged);
            // 
            // cmbWR5ChanBtn5
            // 
            this.cmbWR5ChanBtn5.Location = new System.Drawing.Point(237, 287);
            this.cmbWR5ChanBtn5.Name = "cmbWR5ChanBtn5";
            this.cmbWR5ChanBtn5.Size = new System.Drawing.Size(126, 21);
            this.cmbWR5ChanBtn5.TabIndex = 19;
            this.cmbWR5ChanBtn5.SelectedIndexChanged += new System.EventHandler(this.cmbWR5ChanBtn5_SelectedIndexChanged);
            // 
            // cmbWR5ChanBtn3
            // 
            this.cmbWR5ChanBtn3.Location = new System.Drawing.Point(237, 233);
            this.cmbWR5ChanBtn3.Name = "cmbWR5ChanBtn3";
            this.cmbWR5ChanBtn3.Size = new System.Drawing.Size(126, 21);
            this.cmbWR5ChanBtn3.TabIndex = 17;
            this.cmbWR5ChanBtn3.SelectedIndexChanged += new System.EventHandler(this.cmbWR5ChanBtn3_SelectedIndexChanged);
            // 
            // cmbWR5ChanBtn2
            // 
            this.cmbWR5ChanBtn2.Location = new System.Drawing.Point(237, 206);
            this.cmbWR5ChanBtn2.Name = "cmbWR5ChanBtn2";
            this.cmbWR5ChanBtn2.Size = new System.Drawing.Size(126, 21);
            this.cmbWR5ChanBtn2.TabIndex = 16;
            this.cmbWR5ChanBtn2.SelectedIndexChanged += new System.EventHandler(this.cmbWR5ChanBtn2_SelectedIndexChanged);
            // 
            // cmbWR5ChanBtn1
            // 
            this.cmbWR5ChanBtn1.Location = new System.Drawing.Point(237, 178);
            this.cmbWR5ChanBtn1.Name = "cmbWR5ChanBtn1";
            this.cmbWR5ChanBtn1.Size = new System.Drawing.Size(126, 21);
            this.cmbWR5ChanBtn1.TabIndex = 15;
            this.cmbWR5ChanBtn1.SelectedIndexChanged += new System.EventHandler(this.cmbWR5ChanBtn1_SelectedIndexChanged);
            // 
            // btnIndentifyRmt
            // 
            this.btnIndentifyRmt.Location = new System.Drawing.Point(20, 98);
            this.btnIndentifyRmt.Name = "btnIndentifyRmt";
            this.btnIndentifyRmt.Size = new System.Drawing.Size(106, 22);
            this.btnIndentifyRmt.TabIndex = 21;
            this.btnIndentifyRmt.Text = "Identify Remote";
            this.toolTip1.SetToolTip(this.btnIndentifyRmt, "This button will cause \"Id\" to flash in the corresponding Remote \r\nfor several se" +
            "conds.  This allows the user to identify which \r\nremote they are programming.");
            this.btnIndentifyRmt.Click += new System.EventHandler(this.btnIndentifyRmt_Click);
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.Location = new System.Drawing.Point(227, 341);
            this.btnSaveChanges.Name = "btnSaveChanges";
            this.btnSaveChanges.Size = new System.Drawing.Size(145, 34);
            this.btnSaveChanges.TabIndex = 23;
            this.btnSaveChanges.Text = "Save Changes to Remote";
            this.toolTip1.SetToolTip(this.btnSaveChanges, "Save current WR5 Configuration to WR5 Wall Remote");
            this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
            // 
            // txtBtn1Lwr
            // 
            this.txtBtn1Lwr.Location = new System.Drawing.Point(403, 178);
            this.txtBtn1Lwr.Name = "txtBtn1Lwr";
            this.txtBtn1Lwr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn1Lwr.TabIndex = 24;
            this.toolTip1.SetToolTip(this.txtBtn1Lwr, "scroll value lower limit");
            this.txtBtn1Lwr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn1Lwr_KeyDown);
            this.txtBtn1Lwr.Leave += new System.EventHandler(this.txtBtn1Lwr_Leave);
            // 
            // txtBtn2Lwr
            // 
            this.txtBtn2Lwr.Location = new System.Drawing.Point(403, 205);
            this.txtBtn2Lwr.Name = "txtBtn2Lwr";
            this.txtBtn2Lwr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn2Lwr.TabIndex = 25;
            this.txtBtn2Lwr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn2Lwr_KeyDown);
            this.txtBtn2Lwr.Leave += new System.EventHandler(this.txtBtn2Lwr_Leave);
            // 
            // txtBtn4Lwr
            // 
            this.txtBtn4Lwr.Location = new System.Drawing.Point(403, 259);
            this.txtBtn4Lwr.Name = "txtBtn4Lwr";
            this.txtBtn4Lwr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn4Lwr.TabIndex = 27;
            this.txtBtn4Lwr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn4Lwr_KeyDown);
            this.txtBtn4Lwr.Leave += new System.EventHandler(this.txtBtn4Lwr_Leave);
            // 
            // txtBtn3Lwr
            // 
            this.txtBtn3Lwr.Location = new System.Drawing.Point(403, 232);
            this.txtBtn3Lwr.Name = "txtBtn3Lwr";
            this.txtBtn3Lwr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn3Lwr.TabIndex = 26;
            this.txtBtn3Lwr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn3Lwr_KeyDown);
            this.txtBtn3Lwr.Leave += new System.EventHandler(this.txtBtn3Lwr_Leave);
            // 
            // txtBtn6Lwr
            // 
            this.txtBtn6Lwr.Location = new System.Drawing.Point(403, 313);
            this.txtBtn6Lwr.Name = "txtBtn6Lwr";
            this.txtBtn6Lwr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn6Lwr.TabIndex = 29;
            this.txtBtn6Lwr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn6Lwr_KeyDown);
            this.txtBtn6Lwr.Leave += new System.EventHandler(this.txtBtn6Lwr_Leave);
            // 
            // txtBtn5Lwr
            // 
            this.txtBtn5Lwr.Location = new System.Drawing.Point(403, 286);
            this.txtBtn5Lwr.Name = "txtBtn5Lwr";
            this.txtBtn5Lwr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn5Lwr.TabIndex = 28;
            this.txtBtn5Lwr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn5Lwr_KeyDown);
            this.txtBtn5Lwr.Leave += new System.EventHandler(this.txtBtn5Lwr_Leave);
            // 
            // txtBtn2Upr
            // 
            this.txtBtn2Upr.Location = new System.Drawing.Point(527, 205);
            this.txtBtn2Upr.Name = "txtBtn2Upr";
            this.txtBtn2Upr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn2Upr.TabIndex = 31;
            this.txtBtn2Upr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn2Upr_KeyDown);
            this.txtBtn2Upr.Leave += new System.EventHandler(this.txtBtn2Upr_Leave);
            // 
            // txtBtn1Upr
            // 
            this.txtBtn1Upr.Location = new System.Drawing.Point(527, 178);
            this.txtBtn1Upr.Name = "txtBtn1Upr";
            this.txtBtn1Upr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn1Upr.TabIndex = 30;
            this.toolTip1.SetToolTip(this.txtBtn1Upr, "scroll value upper limit");
            this.txtBtn1Upr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn1Upr_KeyDown);
            this.txtBtn1Upr.Leave += new System.EventHandler(this.txtBtn1Upr_Leave);
            // 
            // txtBtn4Upr
            // 
            this.txtBtn4Upr.Location = new System.Drawing.Point(527, 259);
            this.txtBtn4Upr.Name = "txtBtn4Upr";
            this.txtBtn4Upr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn4Upr.TabIndex = 33;
            this.txtBtn4Upr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn4Upr_KeyDown);
            this.txtBtn4Upr.Leave += new System.EventHandler(this.txtBtn4Upr_Leave);
            // 
            // txtBtn3Upr
            // 
            this.txtBtn3Upr.Location = new System.Drawing.Point(527, 232);
            this.txtBtn3Upr.Name = "txtBtn3Upr";
            this.txtBtn3Upr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn3Upr.TabIndex = 32;
            this.txtBtn3Upr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn3Upr_KeyDown);
            this.txtBtn3Upr.Leave += new System.EventHandler(this.txtBtn3Upr_Leave);
            // 
            // txtBtn6Upr
            // 
            this.txtBtn6Upr.Location = new System.Drawing.Point(527, 313);
            this.txtBtn6Upr.Name = "txtBtn6Upr";
            this.txtBtn6Upr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn6Upr.TabIndex = 35;
            this.txtBtn6Upr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn6Upr_KeyDown);
            this.txtBtn6Upr.Leave += new System.EventHandler(this.txtBtn6Upr_Leave);
            // 
            // txtBtn5Upr
            // 
            this.txtBtn5Upr.Location = new System.Drawing.Point(527, 286);
            this.txtBtn5Upr.Name = "txtBtn5Upr";
            this.txtBtn5Upr.Size = new System.Drawing.Size(87, 20);
            this.txtBtn5Upr.TabIndex = 34;
            this.txtBtn5Upr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBtn5Upr_KeyDown);
            this.txtBtn5Upr.Leave += new System.EventHandler(this.txtBtn5Upr_Leave);
            // 
            // cmbWR5FuncBtn2
            // 
            this.cmbWR5FuncBtn2.Items.AddRange(new object[] {
            "OFF",
            "Preset Recall",
            "Preset Scroll Mode",
            "Gain Control",
            "Channel Engage/Mute",
            "Zone Source Selection"});
            this.cmbWR5FuncBtn2.Location = new System.Drawing.Point(65, 205);
            this.cmbWR5FuncBtn2.Name = "cmbWR5FuncBtn2";
            this.cmbWR5FuncBtn2.Size = new System.Drawing.Size(147, 21);
            this.cmbWR5FuncBtn2.TabIndex = 37;
            this.cmbWR5FuncBtn2.SelectedIndexChanged += new System.EventHandler(this.cmbWR5FuncBtn2_SelectedIndexChanged);
            // 
            // cmbWR5FuncBtn3
            // 
            this.cmbWR5FuncBtn3.Items.AddRange(new object[] {
            "OFF",
            "Preset Recall",
            "Preset Scroll Mode",
            "Gain Control",
            "Channel Engage/Mute",
            "Zone Source Selection"});
            this.cmbWR5FuncBtn3.Location = new System.Drawing.Point(65, 232);
            this.cmbWR5FuncBtn3.Name = "cmbWR5FuncBtn3";
            this.cmbWR5FuncBtn3.Size = new System.Drawing.Size(147, 21);
            this.cmbWR5FuncBtn3.TabIndex = 38;
            this.cmbWR5FuncBtn3.SelectedIndexChanged += new System.EventHandler(this.cmbWR5FuncBtn3_SelectedIndexChanged);
            // 
            // cmbWR5FuncBtn4
            // 
            this.cmbWR5FuncBtn4.Items.AddRange(new object[] {
            "OFF",
            "Preset Recall",
            "Preset Scroll Mode",
            "Gain Control",
            "Channel Engage/Mute",
            "Zone Source Selection"});
            this.cmbWR5FuncBtn4.Location = new System.Drawing.Point(65, 259);
            this.cmbWR5FuncBtn4.Name = "cmbWR5FuncBtn4";
            this.cmbWR5FuncBtn4.Size = new System.Drawing.Size(147, 21);
            this.cmbWR5FuncBtn4.TabIndex = 39;
            this.cmbWR5FuncBtn4.SelectedIndexChanged += new System.EventHandler(this.cmbWR5FuncBtn4_SelectedIndexChanged);
            // 
            // cmbWR5FuncBtn5
            // 
            this.cmbWR5FuncBtn5.Items.AddRange(new object[] {
            "OFF",
            "Preset Recall",
            "Preset Scroll Mode",
            "Gain Control",
            "Channel Engage/Mute",
            "Zone Source Selection"});
            this.cmbWR5FuncBtn5.Location = new System.Drawing.Point(65, 286);
            this.cmbWR5FuncBtn5.Name = "cmbWR5FuncBtn5";
            this.cmbWR5FuncBtn5.Size = new System.Drawing.Size(147, 21);
            this.cmbWR5FuncBtn5.TabIndex = 40;
            this.cmbWR5FuncBtn5.SelectedIndexChanged += new System.EventHandler(this.cmbWR5FuncBtn5_SelectedIndexChanged);
            // 
            // cmbWR5FuncBtn6
            // 
            this.cmbWR5FuncBtn6.Items.AddRange(new object[] {
            "OFF",
            "Preset Recall",
            "Preset Scroll Mode",
            "Gain Control",
            "Channel Engage/Mute",
            "Zone Source Selection"});
            this.cmbWR5FuncBtn6.Location = new System.Drawing.Point(65, 314);
            this.cmbWR5FuncBtn6.Name = "cmbWR5FuncBtn6";
            this.cmbWR5FuncBtn6.Size = new System.Drawing.Size(147, 21);
            this.cmbWR5FuncBtn6.TabIndex = 41;
            this.cmbWR5FuncBtn6.SelectedIndexChanged += new System.EventHandler(this.cmbWR5FuncBtn6_SelectedIndexChanged);
            // 
            // vsbBtn1Lwr
            // 
            this.vsbBtn1Lwr.LargeChange = 1;
            this.vsbBtn1Lwr.Location = new System.Drawing.Point(386, 177);
            this.vsbBtn1Lwr.Name = "vsbBtn1Lwr";
            this.vsbBtn1Lwr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn1Lwr.TabIndex = 42;
            this.vsbBtn1Lwr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn1Lwr_Scroll);
            // 
            // vsbBtn2Lwr
            // 
            this.vsbBtn2Lwr.LargeChange = 1;
            this.vsbBtn2Lwr.Location = new System.Drawing.Point(386, 204);
            this.vsbBtn2Lwr.Name = "vsbBtn2Lwr";
            this.vsbBtn2Lwr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn2Lwr.TabIndex = 43;
            this.vsbBtn2Lwr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn2Lwr_Scroll);
            // 
            // vsbBtn3Lwr
            // 
            this.vsbBtn3Lwr.LargeChange = 1;
            this.vsbBtn3Lwr.Location = new System.Drawing.Point(386, 231);
            this.vsbBtn3Lwr.Name = "vsbBtn3Lwr";
            this.vsbBtn3Lwr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn3Lwr.TabIndex = 44;
            this.vsbBtn3Lwr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn3Lwr_Scroll);
            // 
            // vsbBtn4Lwr
            // 
            this.vsbBtn4Lwr.LargeChange = 1;
            this.vsbBtn4Lwr.Location = new System.Drawing.Point(386, 258);
            this.vsbBtn4Lwr.Name = "vsbBtn4Lwr";
            this.vsbBtn4Lwr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn4Lwr.TabIndex = 45;
            this.vsbBtn4Lwr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn4Lwr_Scroll);
            // 
            // vsbBtn5Lwr
            // 
            this.vsbBtn5Lwr.LargeChange = 1;
            this.vsbBtn5Lwr.Location = new System.Drawing.Point(386, 284);
            this.vsbBtn5Lwr.Name = "vsbBtn5Lwr";
            this.vsbBtn5Lwr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn5Lwr.TabIndex = 46;
            this.vsbBtn5Lwr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn5Lwr_Scroll);
            // 
            // vsbBtn6Lwr
            // 
            this.vsbBtn6Lwr.LargeChange = 1;
            this.vsbBtn6Lwr.Location = new System.Drawing.Point(386, 313);
            this.vsbBtn6Lwr.Name = "vsbBtn6Lwr";
            this.vsbBtn6Lwr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn6Lwr.TabIndex = 47;
            this.vsbBtn6Lwr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn6Lwr_Scroll);
            // 
            // vsbBtn6Upr
            // 
            this.vsbBtn6Upr.LargeChange = 1;
            this.vsbBtn6Upr.Location = new System.Drawing.Point(510, 312);
            this.vsbBtn6Upr.Name = "vsbBtn6Upr";
            this.vsbBtn6Upr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn6Upr.TabIndex = 48;
            this.vsbBtn6Upr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn6Upr_Scroll);
            // 
            // vsbBtn5Upr
            // 
            this.vsbBtn5Upr.LargeChange = 1;
            this.vsbBtn5Upr.Location = new System.Drawing.Point(510, 285);
            this.vsbBtn5Upr.Name = "vsbBtn5Upr";
            this.vsbBtn5Upr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn5Upr.TabIndex = 49;
            this.vsbBtn5Upr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn5Upr_Scroll);
            // 
            // vsbBtn4Upr
            // 
            this.vsbBtn4Upr.LargeChange = 1;
            this.vsbBtn4Upr.Location = new System.Drawing.Point(510, 258);
            this.vsbBtn4Upr.Name = "vsbBtn4Upr";
            this.vsbBtn4Upr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn4Upr.TabIndex = 50;
            this.vsbBtn4Upr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn4Upr_Scroll);
            // 
            // vsbBtn3Upr
            // 
            this.vsbBtn3Upr.LargeChange = 1;
            this.vsbBtn3Upr.Location = new System.Drawing.Point(510, 231);
            this.vsbBtn3Upr.Name = "vsbBtn3Upr";
            this.vsbBtn3Upr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn3Upr.TabIndex = 51;
            this.vsbBtn3Upr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn3Upr_Scroll);
            // 
            // vsbBtn2Upr
            // 
            this.vsbBtn2Upr.LargeChange = 1;
            this.vsbBtn2Upr.Location = new System.Drawing.Point(510, 204);
            this.vsbBtn2Upr.Name = "vsbBtn2Upr";
            this.vsbBtn2Upr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn2Upr.TabIndex = 52;
            this.vsbBtn2Upr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn2Upr_Scroll);
            // 
            // vsbBtn1Upr
            // 
            this.vsbBtn1Upr.LargeChange = 1;
            this.vsbBtn1Upr.Location = new System.Drawing.Point(510, 177);
            this.vsbBtn1Upr.Name = "vsbBtn1Upr";
            this.vsbBtn1Upr.Size = new System.Drawing.Size(17, 22);
            this.vsbBtn1Upr.TabIndex = 53;
            this.vsbBtn1Upr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbBtn1Upr_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = false;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(108, 159);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 15);
            this.label3.TabIndex = 55;
            this.label3.Text = "Function";
            // 
            // label4
            // 
            this.label4.AutoSize = false;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label4.Location = new System.Drawing.Point(246, 159);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 15);
            this.label4.TabIndex = 56;
            this.label4.Text = "Preset/Channel";
            // 
            // label5
            // 
            this.label5.AutoSize = false;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label5.Location = new System.Drawing.Point(414, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 15);
            this.label5.TabIndex = 57;
            this.label5.Text = "Lower";
            // 
            // label6
            // 
            this.label6.AutoSize = false;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label6.Location = new System.Drawing.Point(524, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 15);
            this.label6.TabIndex = 58;
            this.label6.Text = "Upper";
            // 
            // label7
            // 
            this.label7.AutoSize = false;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label7.Location = new System.Drawing.Point(446, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 15);
            this.label7.TabIndex = 59;
            this.label7.Text = "Function Range";
            // 
            // label8
            // 
            this.label8.AutoSize = false;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label8.Location = new System.Drawing.Point(12, 159);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 15);
            this.label8.TabIndex = 60;
            this.label8.Text = "Button";
            // 
            // label9
            // 
            this.label9.AutoSize = false;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label9.Location = new System.Drawing.Point(186, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 15);
            this.label9.TabIndex = 61;
            this.label9.Text = "Device ID";
            this.label9.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = false;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label10.Location = new System.Drawing.Point(12, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(114, 15);
            this.label10.TabIndex = 62;
            this.label10.Text = "Remote ID Number";
            // 
            // label11
            // 
            this.label11.AutoSize = false;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label11.Location = new System.Drawing.Point(186, 81);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 15);
            this.label11.TabIndex = 63;
            this.label11.Text = "Remote Name";
            // 
            // label12
            // 
            this.label12.AutoSize = false;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label12.Location = new System.Drawing.Point(27, 179);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 15);
            this.label12.TabIndex = 64;
            this.label12.Text = "1";
            // 
            // label13
            // 
            this.label13.AutoSize = false;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label13.Location = new System.Drawing.Point(27, 207);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 15);
            this.label13.TabIndex = 65;
            this.label13.Text = "2";
            // 
            // label14
            // 
            this.label14.AutoSize = false;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label14.Location = new System.Drawing.Point(27, 234);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 15);
            this.label14.TabIndex = 66;
            this.label14.Text = "3";
            // 
            // label15
            // 
            this.label15.AutoSize = false;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label15.Location = new System.Drawing.Point(27, 261);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 15);
            this.label15.TabIndex = 67;
            this.label15.Text = "4";
            // 
            // label16
            // 
            this.label16.AutoSize = false;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label16.Location = new System.Drawing.Point(27, 291);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 15);
            this.label16.TabIndex = 68;
            this.label16.Text = "5";
            // 
            // label17
            // 
            this.label17.AutoSize = false;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label17.Location = new System.Drawing.Point(27, 315);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 15);
            this.label17.TabIndex = 69;
            this.label17.Text = "6";
            // 
            // lblModified
            // 
            this.lblModified.AutoSize = false;
            this.lblModified.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblModified.ForeColor = System.Drawing.Color.Red;
            this.lblModified.Location = new System.Drawing.Point(389, 350);
            this.lblModified.Name = "lblModified";
            this.lblModified.Size = new System.Drawing.Size(225, 15);
            this.lblModified.TabIndex = 77;
            this.lblModified.Text = "* Remote Modified Save Required";
            this.lblModified.Visible = false;
            // 
            // cmbWR5ChanBtn4
            // 
            this.cmbWR5ChanBtn4.Location = new System.Drawing.Point(237, 259);
            this.cmbWR5ChanBtn4.Name = "cmbWR5ChanBtn4";
            this.cmbWR5ChanBtn4.Size = new System.Drawing.Size(126, 21);
            this.cmbWR5ChanBtn4.TabIndex = 84;
            this.cmbWR5ChanBtn4.SelectedIndexChanged += new System.EventHandler(this.cmbWR5ChanBtn4_SelectedIndexChanged);
            // 
            // ckddZoneOutput
            // 
            this.ckddZoneOutput.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddZoneOutput.Location = new System.Drawing.Point(428, 49);
            this.ckddZoneOutput.Name = "ckddZoneOutput";
            this.ckddZoneOutput.Size = new System.Drawing.Size(142, 21);
            this.ckddZoneOutput.TabIndex = 85;
            this.toolTip1.SetToolTip(this.ckddZoneOutput, "Outputs Selected in this control will be part of this wall remotes Zone.\r\nThere l" +
            "evel will automatically be displayed by the dual 7 segment display.");
            // 
            // ckddBtn1
            // 
            this.ckddBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddBtn1.Location = new System.Drawing.Point(237, 178);
            this.ckddBtn1.Name = "ckddBtn1";
            this.ckddBtn1.Size = new System.Drawing.Size(126, 21);
            this.ckddBtn1.TabIndex = 78;
            this.toolTip1.SetToolTip(this.ckddBtn1, "Channels selected for function");
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.comOptionsToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(622, 24);
            this.menuStrip1.TabIndex = 86;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveWR5ToDiskToolStripMenuItem,
            this.loadWR5FromDiskToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveWR5ToDiskToolStripMenuItem
            // 
            this.saveWR5ToDiskToolStripMenuItem.Name = "saveWR5ToDiskToolStripMenuItem";
            this.saveWR5ToDiskToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.saveWR5ToDiskToolStripMenuItem.Text = "Save WR5 to Disk";
            this.saveWR5ToDiskToolStripMenuItem.Click += new System.EventHandler(this.saveWR5ToDiskToolStripMenuItem_Click);
            // 
            // loadWR5FromDiskToolStripMenuItem
            // 
            this.loadWR5FromDiskToolStripMenuItem.Name = "loadWR5FromDiskToolStripMenuItem";
            this.loadWR5FromDiskToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.loadWR5FromDiskToolStripMenuItem.Text = "Load WR5 from Disk";
            this.loadWR5FromDiskToolStripMenuItem.Click += new System.EventHandler(this.loadWR5FromDiskToolStripMenuItem_Click);
            // 
            // comOptionsToolStripMenuItem
            // 
            this.comOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableChecksumToolStripMenuItem});
            this.comOptionsToolStripMenuItem.Name = "comOptionsToolStripMenuItem";
            this.comOptionsToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.comOptionsToolStripMenuItem.Text = "Com Options";
            // 
            // enableChecksumToolStripMenuItem
            // 
            this.enableChecksumToolStripMenuItem.Name = "enableChecksumToolStripMenuItem";
            this.enableChecksumToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.enableChecksumToolStripMenuItem.Text = "Enable Checksum";
            this.enableChecksumToolStripMenuItem.Click += new System.EventHandler(this.enableChecksumToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flashReprogramToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // flashReprogramToolStripMenuItem
            // 
            this.flashReprogramToolStripMenuItem.Name = "flashReprogramToolStripMenuItem";
            this.flashReprogramToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.flashReprogramToolStripMenuItem.Text = "Flash Reprogram";
            this.flashReprogramToolStripMenuItem.Click += new System.EventHandler(this.flashReprogramToolStripMenuItem_Click);
            // 
            // ckddBtn6
            // 
            this.ckddBtn6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddBtn6.Location = new System.Drawing.Point(237, 314);
            this.ckddBtn6.Name = "ckddBtn6";
            this.ckddBtn6.Size = new System.Drawing.Size(126, 21);
            this.ckddBtn6.TabIndex = 83;
            // 
            // ckddBtn5
            // 
            this.ckddBtn5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddBtn5.Location = new System.Drawing.Point(237, 287);
            this.ckddBtn5.Name = "ckddBtn5";
            this.ckddBtn5.Size = new System.Drawing.Size(126, 21);
            this.ckddBtn5.TabIndex = 82;
            // 
            // ckddBtn4
            // 
            this.ckddBtn4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddBtn4.Location = new System.Drawing.Point(237, 258);
            this.ckddBtn4.Name = "ckddBtn4";
            this.ckddBtn4.Size = new System.Drawing.Size(126, 21);
            this.ckddBtn4.TabIndex = 81;
            // 
            // ckddBtn3
            // 
            this.ckddBtn3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddBtn3.Location = new System.Drawing.Point(237, 232);
            this.ckddBtn3.Name = "ckddBtn3";
            this.ckddBtn3.Size = new System.Drawing.Size(126, 21);
            this.ckddBtn3.TabIndex = 80;
            // 
            // ckddBtn2
            // 
            this.ckddBtn2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ckddBtn2.Location = new System.Drawing.Point(237, 206);
            this.ckddBtn2.Name = "ckddBtn2";
            this.ckddBtn2.Size = new System.Drawing.Size(126, 21);
            this.ckddBtn2.TabIndex = 79;
            // 
            // frmWR5Remote
            // 
            this.ClientSize = new System.Drawing.Size(622, 379);
            this.Controls.Add(this.ckddZoneOutput);
            this.Controls.Add(this.ckddBtn6);
            this.Controls.Add(this.ckddBtn5);
            this.Controls.Add(this.ckddBtn4);
            this.Controls.Add(this.ckddBtn3);
            this.Controls.Add(this.lblModified);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.vsbBtn1Upr);
            this.Controls.Add(this.vsbBtn2Upr);
            this.Controls.Add(this.vsbBtn3Upr);
            this.Controls.Add(this.vsbBtn4Upr);
            this.Controls.Add(this.vsbBtn5Upr);
            this.Controls.Add(this.vsbBtn6Upr);
            this.Controls.Add(this.vsbBtn6Lwr);
            this.Controls.Add(this.vsbBtn5Lwr);
            this.Controls.Add(this.vsbBtn4Lwr);
            this.Controls.Add(this.vsbBtn3Lwr);
            this.Controls.Add(this.vsbBtn2Lwr);
            this.Controls.Add(this.vsbBtn1Lwr);
            this.Controls.Add(this.cmbWR5FuncBtn6);
            this.Controls.Add(this.cmbWR5FuncBtn5);
            this.Controls.Add(this.cmbWR5FuncBtn4);
            this.Controls.Add(this.cmbWR5FuncBtn3);
            this.Controls.Add(this.cmbWR5FuncBtn2);
            this.Controls.Add(this.txtBtn6Upr);
            this.Controls.Add(this.txtBtn5Upr);
            this.Controls.Add(this.txtBtn4Upr);
            this.Controls.Add(this.txtBtn3Upr);
            this.Controls.Add(this.txtBtn2Upr);
            this.Controls.Add(this.txtBtn1Upr);
            this.Controls.Add(this.txtBtn6Lwr);
            this.Controls.Add(this.txtBtn5Lwr);
            this.Controls.Add(this.txtBtn4Lwr);
            this.Controls.Add(this.txtBtn3Lwr);
            this.Controls.Add(this.txtBtn2Lwr);
            this.Controls.Add(this.txtBtn1Lwr);
            this.Controls.Add(this.btnSaveChanges);
            this.Controls.Add(this.btnIndentifyRmt);
            this.Controls.Add(this.cmbWR5FuncBtn1);
            this.Controls.Add(this.chkDisableLvl);
            this.Controls.Add(this.chkExSrcSel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDevID);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.cmbWR5ChanBtn2);
            this.Controls.Add(this.cmbWR5ChanBtn3);
            this.Controls.Add(this.cmbWR5ChanBtn5);
            this.Controls.Add(this.cmbWR5ChanBtn6);
            this.Controls.Add(this.cmbWR5ChanBtn4);
            this.Controls.Add(this.cmbWR5ChanBtn1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ckddBtn1);
            this.Controls.Add(this.ckddBtn2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmWR5Remote";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "frmWR5Remote";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region UI OBJECTS

        /// <summary>
        /// Read-only. It shows the remote's serial number and is never written back.
        /// </summary>
        private TextBox txtID;
        /// <summary>
        /// Each change goes to _WR5.name through txtName_TextChanged.
        /// </summary>
        private TextBox txtName;
        /// <summary>
        /// Hidden at runtime, yet its SelectedIndex still round-trips targetID through
        /// cmbDevID_SelectedIndexChanged, and deviceAccess_AccessChange enables it like the visible
        /// controls.
        /// </summary>
        private ComboBox cmbDevID;
        private Label label1;
        private CheckBox chkExSrcSel;
        private CheckBox chkDisableLvl;
        /// <summary>
        /// Function combo for button 1. Its SelectedIndex is the case number in
        /// _FuncSelectionChanged, so the items must keep the order OFF, Preset Recall, Preset
        /// Scroll, Gain, Mute, Source Selection, then the optional three.
        /// </summary>
        private ComboBox cmbWR5FuncBtn1;
        private ComboBox cmbWR5ChanBtn6;
        private ComboBox cmbWR5ChanBtn5;
        private ComboBox cmbWR5ChanBtn3;
        private ComboBox cmbWR5ChanBtn2;
        /// <summary>
        /// Preset or logic-output combo for button 1. It is shown for OFF, preset recall, preset
        /// scroll and the logic functions, and ckddBtn1 takes its place for the others.
        /// </summary>
        private ComboBox cmbWR5ChanBtn1;
        private Button btnIndentifyRmt;
        private Button btnSaveChanges;
        /// <summary>
        /// Each range text box pairs with the scroll bar of the same row and side. The bar holds
        /// the value, and the scroll handler rewrites the text from it.
        /// </summary>
        private TextBox txtBtn1Lwr;
        private TextBox txtBtn2Lwr;
        private TextBox txtBtn4Lwr;
        private TextBox txtBtn3Lwr;
        private TextBox txtBtn6Lwr;
        private TextBox txtBtn5Lwr;
        private TextBox txtBtn2Upr;
        private TextBox txtBtn1Upr;
        private TextBox txtBtn4Upr;
        private TextBox txtBtn3Upr;
        private TextBox txtBtn6Upr;
        private TextBox txtBtn5Upr;
        private ComboBox cmbWR5FuncBtn2;
        private ComboBox cmbWR5FuncBtn3;
        private ComboBox cmbWR5FuncBtn4;
        private ComboBox cmbWR5FuncBtn5;
        private ComboBox cmbWR5FuncBtn6;
        /// <summary>
        /// Range bars are inverted, so the stored limit is Maximum minus Value. LargeChange is 1
        /// because scrolling stops at Maximum - LargeChange + 1. With the default of 10, a 0..99
        /// bar could reach only Value 90, and limits 0 to 8 would be out of reach.
        /// </summary>
        private VScrollBar vsbBtn1Lwr;
        private VScrollBar vsbBtn2Lwr;
        private VScrollBar vsbBtn3Lwr;
        private VScrollBar vsbBtn4Lwr;
        private VScrollBar vsbBtn5Lwr;
        private VScrollBar vsbBtn6Lwr;
        private VScrollBar vsbBtn6Upr;
        private VScrollBar vsbBtn5Upr;
        private VScrollBar vsbBtn4Upr;
        private VScrollBar vsbBtn3Upr;
        private VScrollBar vsbBtn2Upr;
        private VScrollBar vsbBtn1Upr;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        /// <summary>
        /// Shown in red while _WR5.changesPending is true. Only _WR5_onPendingChange sets its
        /// visibility.
        /// </summary>
        private Label lblModified;
        /// <summary>
        /// Check-list dropdowns for button channels. Each one exposes ckButton for its caption and
        /// ckBox for the checked list, and both are used only from code.
        /// </summary>
        private DisplayControls.checkedDropDown ckddBtn1;
        private DisplayControls.checkedDropDown ckddBtn2;
        private DisplayControls.checkedDropDown ckddBtn3;
        private DisplayControls.checkedDropDown ckddBtn4;
        private DisplayControls.checkedDropDown ckddBtn5;
        private DisplayControls.checkedDropDown ckddBtn6;
        private ComboBox cmbWR5ChanBtn4;
        /// <summary>
        /// Zone output list. Item i stands for device output i plus RemoteZoneOutputChannelOffset.
        /// </summary>
        private DisplayControls.checkedDropDown ckddZoneOutput;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created with the components container, so Dispose releases it.
        /// </summary>
        private ToolTip toolTip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        /// <summary>
        /// The File menu items write or read the settings through SaveConfigToStream and
        /// LoadConfigFromStream.
        /// </summary>
        private ToolStripMenuItem saveWR5ToDiskToolStripMenuItem;
        private ToolStripMenuItem loadWR5FromDiskToolStripMenuItem;
        private ToolStripMenuItem comOptionsToolStripMenuItem;
        /// <summary>
        /// Its check mark mirrors _WR5.EnableCheckSum, and its visibility also depends on that
        /// flag.
        /// </summary>
        private ToolStripMenuItem enableChecksumToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        /// <summary>
        /// Calls flashReprogram on the remote when one is set.
        /// </summary>
        private ToolStripMenuItem flashReprogramToolStripMenuItem;
        #endregion

        #region Public Methods

        /// <summary>
        /// Runs once the window handle exists. The settings refresh runs before the access handler,
        /// so the access handler's enable states are applied after the rows have been rebuilt.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Updates that arrived before a handle existed were skipped, so the current state is
            // pulled once the handle is ready.
            base.OnHandleCreated(e);
            _WR5_onSettingsChange();
            _WR5_onPendingChange();
            deviceAccess_AccessChange();
        }

        /// <summary>
        /// Assigning null detaches from the old remote. Because the refresh below is then skipped,
        /// the controls keep showing the old remote's last values.
        /// </summary>
        public wr5 WR5
        {
            get
            {
                return (_WR5);
            }
            set
            {
                // Handlers are detached from the previous remote so its events stop updating this
                // form. Attaching to a remote twice without this would run every update twice.
                if (_WR5 != null)
                {
                    _WR5.onSettingsChange -= _WR5_onSettingsChange;
                    _WR5.onPendingChange -= _WR5_onPendingChange;
                }
                _WR5 = value;
                if (_WR5 != null)
                {
                    _WR5.onSettingsChange += _WR5_onSettingsChange;
                    _WR5.onPendingChange += _WR5_onPendingChange;
                    // The form is filled right away rather than waiting for the remote's next
                    // event.
                    _WR5_onSettingsChange();
                    _WR5_onPendingChange();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Shows the "save required" label while the remote reports unsaved changes.
        /// </summary>
        private void _WR5_onPendingChange()
        {
            // WR5 events can arrive from a non-UI thread. Without a handle there is nothing to
            // marshal to, so the update is skipped and OnHandleCreated replays it later.
            if (!IsHandleCreated || IsDisposed || _WR5 == null)
                return;
            
            if (InvokeRequired)
            {
                // The update is re-posted to the UI thread and this call returns. BeginInvoke does
                // not block the thread that raised the event.
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_WR5_onPendingChange));
                return;
            }

            // Read when this runs on the UI thread, not when the event was raised. If several
            // calls are queued, each one shows the latest pending state.
            lblModified.Visible = _WR5.changesPending;
        }
        
        /// <summary>
        /// Rebuilds every control from the remote and device: ID, name, options, zone outputs,
        /// button functions and their channel rows.
        /// </summary>
        private void _WR5_onSettingsChange()
        {
            // The refresh needs both the remote and the device because the channel and output
            // names come from the device. The WR5 and Device setters each call it, so whichever is
            // set second fills the form.
            if (!IsHandleCreated || IsDisposed || _WR5 == null || _device == null)
                return;

            // Uses the same marshalling as _WR5_onPendingChange. The re-posted call passes through
            // the guard above again, so a form disposed in the meantime is skipped.
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_WR5_onSettingsChange));
                return;
            }

            txtID.Text = _WR5.serialNumber.ToString();
            txtName.Text = _WR5.name;
            // The Device ID combo's index is the target ID itself, so the combo covers 0..15. A
            // value outside that range throws here.
            cmbDevID.SelectedIndex = _WR5.targetID;
            chkExSrcSel.Checked = _WR5.ExclusiveSourceSelection;
            chkDisableLvl.Checked = _WR5.OutputZoneLvlCtrlDisable;
            // Setting Checked from code does not raise Click, so this refresh cannot flip the
            // checksum flag.
            enableChecksumToolStripMenuItem.Checked = _WR5.EnableCheckSum;
            // The checksum item is shown only while checksum is already on, so a user can turn it
            // off but never turn it on from here.
            enableChecksumToolStripMenuItem.Visible = enableChecksumToolStripMenuItem.Checked;
            // Remotes that support logic output and matrix mixing get nine functions. Others get
            // the first six, so indexes 6 to 8 can only be chosen in this branch.
            if (_WR5.SupportsLogicOutputAndMatrixMixer)
            {
                // Refilling the function combos clears their selection. The SelectedIndex
                // assignments below restore it from the remote.
                comOptionsToolStripMenuItem.Visible = enableChecksumToolStripMenuItem.Visible;
                // The order must match the case numbers in _FuncSelectionChanged: index 6 is
                // active-high logic, 7 is active-low logic and 8 is matrix mixer.
                var funcItems = new string[] {"OFF", "Preset Recall", "Preset Scroll Mode", "Gain Control",
                                    "Channel Engage/Mute", "Zone Source Selection", "Logic Output Active High",
                                    "Logic Output Active Low", "Matrix Mixer" };
                cmbWR5FuncBtn1.Items.Clear();
                cmbWR5FuncBtn1.Items.AddRange(funcItems);
                cmbWR5FuncBtn2.Items.Clear();
                cmbWR5FuncBtn2.Items.AddRange(funcItems);
                cmbWR5FuncBtn3.Items.Clear();
                cmbWR5FuncBtn3.Items.AddRange(funcItems);
                cmbWR5FuncBtn4.Items.Clear();
                cmbWR5FuncBtn4.Items.AddRange(funcItems);
                cmbWR5FuncBtn5.Items.Clear();
                cmbWR5FuncBtn5.Items.AddRange(funcItems);
                cmbWR5FuncBtn6.Items.Clear();
                cmbWR5FuncBtn6.Items.AddRange(funcItems);
            }
            else
            {
                // Com Options is hidden on remotes without the extended support, so the checksum
                // item cannot be reached there at all.
                comOptionsToolStripMenuItem.Visible = false;
                // The same six entries as the designer list, with indexes 0 to 5.
                var funcItems = new string[] {"OFF", "Preset Recall", "Preset Scroll Mode", "Gain Control",
                                                "Channel Engage/Mute", "Zone Source Selection"};

                cmbWR5FuncBtn1.Items.Clear();
                cmbWR5FuncBtn1.Items.AddRange(funcItems);
                cmbWR5FuncBtn2.Items.Clear();
                cmbWR5FuncBtn2.Items.AddRange(funcItems);
                cmbWR5FuncBtn3.Items.Clear();
                cmbWR5FuncBtn3.Items.AddRange(funcItems);
                cmbWR5FuncBtn4.Items.Clear();
                cmbWR5FuncBtn4.Items.AddRange(funcItems);
                cmbWR5FuncBtn5.Items.Clear();
                cmbWR5FuncBtn5.Items.AddRange(funcItems);
                cmbWR5FuncBtn6.Items.Clear();
                cmbWR5FuncBtn6.Items.AddRange(funcItems);
            }
            //Zone Output Select
            ckddZoneOutput.ckBox.Items.Clear();
            // The item count comes from RemoteZoneOutputChannels, not numberOutputChannels. For
            // example, 4 zone outputs with offset 8 list outputs 8 to 11, each checked when
            // outputZoneEnabled reports it.
            for (var i = 0; i < ((IRemotes)_device).RemoteZoneOutputChannels; i++)
            {
                // Zone list item i shows device output i+RemoteZoneOutputChannelOffset, and
                // ckBox_ItemCheck applies the same offset when it writes back.
                ckddZoneOutput.ckBox.Items.Add(_device.Outputs(i + ((IRemotes)_device).RemoteZoneOutputChannelOffset).Name,
                        _WR5.outputZoneEnabled(i + ((IRemotes)_device).RemoteZoneOutputChannelOffset));
            }
            // A stored function index beyond the item list is not applied. This happens, for
            // example, with a logic or mixer function on a remote that lacks that support, and the
            // combo is then left with no selection.
            if ((int)_WR5.buttonFunctionType(0) < cmbWR5FuncBtn1.Items.Count)
                cmbWR5FuncBtn1.SelectedIndex = (int)_WR5.buttonFunctionType(0);
            if ((int)_WR5.buttonFunctionType(1) < cmbWR5FuncBtn2.Items.Count)
                cmbWR5FuncBtn2.SelectedIndex = (int)_WR5.buttonFunctionType(1);
            if ((int)_WR5.buttonFunctionType(2) < cmbWR5FuncBtn3.Items.Count)
                cmbWR5FuncBtn3.SelectedIndex = (int)_WR5.buttonFunctionType(2);
            if ((int)_WR5.buttonFunctionType(3) < cmbWR5FuncBtn4.Items.Count)
                cmbWR5FuncBtn4.SelectedIndex = (int)_WR5.buttonFunctionType(3);
            if ((int)_WR5.buttonFunctionType(4) < cmbWR5FuncBtn5.Items.Count)
                cmbWR5FuncBtn5.SelectedIndex = (int)_WR5.buttonFunctionType(4);
            if ((int)_WR5.buttonFunctionType(5) < cmbWR5FuncBtn6.Items.Count)
                cmbWR5FuncBtn6.SelectedIndex = (int)_WR5.buttonFunctionType(5);
            // These are called directly because setting SelectedIndex to its current value raises
            // no event, and the rows still need rebuilding from the new settings.
            cmbWR5FuncBtn1_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn2_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn3_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn4_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn5_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn6_SelectedIndexChanged(null, null);
            // The window title follows the remote name, and txtName_TextChanged keeps it in step
            // afterwards.
            Text = _WR5.name;
        }

        /// <summary>
        /// Assigning null or a device without IRemotes detaches from the old device. The refreshes
        /// below are skipped, so the controls keep their previous contents.
        /// </summary>
        public DalvitraDevice Device
        {
            get { return _device; }
            set
            {
                // The old device is unsubscribed before it is replaced, so its access changes no
                // longer reach this form.
                if (_device != null)
                    _device.deviceAccess.AccessChange -= deviceAccess_AccessChange;
                // Only devices that implement IRemotes are kept. Any other device leaves the form
                // without a device, and the many casts to IRemotes in this class rely on this.
                _device = null;
                if (value is IRemotes)
                    _device = value;
                if (_device != null)
                {
                    // Preset names are loaded into all six channel combos here.
                    // _FuncSelectionChanged reloads them for preset-recall buttons and replaces
                    // them with logic labels for logic buttons.
                    updatePresetNames(cmbWR5ChanBtn1);
                    updatePresetNames(cmbWR5ChanBtn2);
                    updatePresetNames(cmbWR5ChanBtn3);
                    updatePresetNames(cmbWR5ChanBtn4);
                    updatePresetNames(cmbWR5ChanBtn5);
                    updatePresetNames(cmbWR5ChanBtn6);
                    // Returns at once if WR5 is not set yet, and the WR5 setter fills the form
                    // later.
                    _WR5_onSettingsChange();
                    // Applies the access level to the freshly filled rows before the handler below
                    // is attached.
                    deviceAccess_AccessChange();
                    // The handler is attached after the first manual refresh, so a change raised
                    // during setup does not start a second refresh that could overlap with it.
                    _device.deviceAccess.AccessChange += deviceAccess_AccessChange;
                }
            }
        }

        /// <summary>
        /// Enables or disables editing to match the device's access level and online state.
        /// </summary>
        private void deviceAccess_AccessChange()
        {
            // Needs only the device, not the remote, because it sets enable states. The function
            // handlers it calls return early when the remote is missing.
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange));
                return;
            }
            // Saving needs both full access and an online device. Identify needs only an online
            // device.
            btnSaveChanges.Enabled = _device.deviceAccess.Full_Access && !_device.deviceAccess.Offline;
            btnIndentifyRmt.Enabled = !_device.deviceAccess.Offline;
            // The editing controls follow Full_Access alone, so an offline device with full access
            // can still be edited. Only saving and identify also need the device online.
            cmbDevID.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5ChanBtn1.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5ChanBtn2.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5ChanBtn3.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5ChanBtn4.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5ChanBtn5.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5ChanBtn6.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5FuncBtn1.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5FuncBtn2.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5FuncBtn3.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5FuncBtn4.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5FuncBtn5.Enabled = _device.deviceAccess.Full_Access;
            cmbWR5FuncBtn6.Enabled = _device.deviceAccess.Full_Access;
            ckddZoneOutput.Enabled = _device.deviceAccess.Full_Access;
            ckddBtn1.Enabled = _device.deviceAccess.Full_Access;
            ckddBtn2.Enabled = _device.deviceAccess.Full_Access;
            ckddBtn3.Enabled = _device.deviceAccess.Full_Access;
            ckddBtn4.Enabled = _device.deviceAccess.Full_Access;
            ckddBtn5.Enabled = _device.deviceAccess.Full_Access;
            ckddBtn6.Enabled = _device.deviceAccess.Full_Access;
            txtName.Enabled = _device.deviceAccess.Full_Access;
            chkExSrcSel.Enabled = _device.deviceAccess.Full_Access;
            chkDisableLvl.Enabled = _device.deviceAccess.Full_Access;
            ckddZoneOutput.Enabled = _device.deviceAccess.Full_Access;
            // The function handlers are re-run because each function enables its own range and
            // channel controls from Full_Access. The blanket settings above do not cover those
            // controls.
            cmbWR5FuncBtn1_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn2_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn3_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn4_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn5_SelectedIndexChanged(null, null);
            cmbWR5FuncBtn6_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Enabled only while the device is online, as set in deviceAccess_AccessChange. With no
        /// remote the click does nothing.
        /// </summary>
        private void btnIndentifyRmt_Click(object sender, EventArgs e)
        {
            if (_WR5 != null) _WR5.IdentifyRemote();
        }

        /// <summary>
        /// The combo is left empty when the device has no presets. Items read "n: name" with n
        /// one-based, so the item index equals the zero-based preset number.
        /// </summary>
        private void updatePresetNames(ComboBox cmb)
        {
            // Cleared first, so a device without preset support, or with numPresets 0, leaves an
            // empty combo instead of old names.
            cmb.Items.Clear();
            if (_device != null && _device.presetSupported)
            {
                // getPresetName is called once per preset each time a combo is refilled, so
                // renamed presets show their current names.
                for (var i = 0; i < _device.numPresets; i++)
                    cmb.Items.Add((i + 1) + ": " + _device.getPresetName(i));
            }
        }

        /// <summary>
        /// Fills a combo with one "Logic Output N" label per pin of each output-type block, and
        /// leaves it empty for devices without ILogicIO. The channel combo handlers parse these
        /// labels back, so the text format must stay as it is.
        /// </summary>
        private void updateLogicNames(ComboBox cmb)
        {
            cmb.Items.Clear();
            if (_device is ILogicIO)
            {
                // LogicBlocksAvailable bounds the block index, and each block's IOType decides
                // whether its pins are listed.
                for (var i = 0; i < (_device as ILogicIO).LogicBlocksAvailable; i++)
                {
                    // A missing block (null) compares unequal and is skipped instead of throwing.
                    if ((_device as ILogicIO).getLogicIOBlock(i)?.IOType == LogicIO.LOGIC_IO_TYPE.LOGIC_IO_OUTPUT)
                    {
                        for (var j = 0; j < (_device as ILogicIO).LogicPinsPerBlockAvailable; j++)
                        {
                            // Numbering counts every pin of every block, whether or not the block
                            // is an output. With 4 pins per block, pin j=1 of block i=2 is "Logic
                            // Output 10", so only output blocks appear but the numbers can skip.
                            cmb.Items.Add("Logic Output " +
                                          (i * (_device as ILogicIO).LogicPinsPerBlockAvailable + j + 1));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every keystroke, so the name, the pending flag and the window title change as
        /// the user types.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (_WR5 == null)
                return;
            // Compared first so that the refresh setting the same name does not mark the remote as
            // changed.
            if (_WR5.name != txtName.Text)
            {
                _WR5.name = txtName.Text;
                _WR5.changesPending = true;
                Text = _WR5.name;
            }
        }

        /// <summary>
        /// Tracks the hidden Device ID combo. A refresh that sets the same index leaves the pending
        /// flag alone.
        /// </summary>
        private void cmbDevID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null)
                return;
            // Same guard as for the name: only an actual change marks a save as pending.
            if (_WR5.targetID != cmbDevID.SelectedIndex)
            {
                _WR5.targetID = cmbDevID.SelectedIndex;
                _WR5.changesPending = true;
            }
        }

        /// <summary>
        /// Maps a check-list row to a channel. channelNum already includes the device's offset, and
        /// I_O_Type is IO_TYPE_INPUT or IO_TYPE_OUTPUT.
        /// </summary>
        struct WR5_CHAN_MAP { public int channelNum, I_O_Type; }

        /// <summary>
        /// Sets one button's function from its combo, then configures that row's channel combo,
        /// range bars and channel check list to match.
        /// </summary>
        private void _FuncSelectionChanged(int btn,
            ComboBox cmbWR5FuncBtn, ComboBox cmbWR5ChanBtn,
            TextBox txtBtnLwr, TextBox txtBtnUpr,
            VScrollBar vsbBtnLwr, VScrollBar vsbBtnUpr,
            DisplayControls.checkedDropDown ckddBtn,
            List<WR5_CHAN_MAP> BtnMap)
        {
            // With either object missing, the row's controls are left exactly as they were.
            if (_device == null || _WR5 == null)
                return;
            // The previous function is read before the setter below overwrites it. Each case
            // compares it with the new function. If they differ, every channel assignment the case
            // lists is cleared, so a button does not carry checked channels from one function to
            // another.
            var oldFunc = _WR5.buttonFunctionType(btn);

            // The index follows the item order in the function combo: 0 OFF through 5 Zone Source
            // Selection, and 6 to 8 exist only when the remote supports logic output and matrix
            // mixing. An index of -1, meaning no selection, matches no case and leaves the button
            // unchanged.
            switch (cmbWR5FuncBtn.SelectedIndex)
            {
                // Under OFF the channel combo stays visible but disabled, showing placeholder text
                // instead of a choice.
                case 0:   //OFF
                    // The new type is stored before the row is set up, so buttonFunctionType(btn)
                    // below returns it and each oldFunc comparison shows whether the function
                    // changed. On a refresh with the same selection they are equal, and the stored
                    // channels are kept.
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_OFF);
                    cmbWR5ChanBtn.Visible = true;
                    // Placeholder text only: no item is selected, and the channel combo handler
                    // ignores the OFF function.
                    cmbWR5ChanBtn.Text = "Not available";
                    cmbWR5ChanBtn.Enabled = false;
                    txtBtnLwr.Text = "Not Available";
                    txtBtnLwr.Enabled = false;
                    vsbBtnLwr.Enabled = false;
                    txtBtnUpr.Text = "Not Available";
                    txtBtnUpr.Enabled = false;
                    vsbBtnUpr.Enabled = false;
                    // OFF, preset and logic functions leave the stored channel assignments
                    // untouched. These are cleared only when a channel-list function replaces a
                    // different one.
                    ckddBtn.Visible = false;
                    break;
                case 1:     //Preset
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL);
                    // Rebuilt from the device each time, so the combo shows the current preset
                    // names.
                    updatePresetNames(cmbWR5ChanBtn);
                    cmbWR5ChanBtn.Visible = true;
                    // The preset number is applied only when it indexes an existing preset name.
                    // Otherwise the combo keeps whatever selection survived the refill.
                    if (_WR5.buttonPresetNumber(btn) < cmbWR5ChanBtn.Items.Count &&
                        _WR5.buttonPresetNumber(btn) >= 0)
                        cmbWR5ChanBtn.SelectedIndex = _WR5.buttonPresetNumber(btn);
                    // The combo can be changed only with full access. Without it, the chosen
                    // preset is shown but cannot be changed.
                    cmbWR5ChanBtn.Enabled = _device.deviceAccess.Full_Access;
                    txtBtnLwr.Text = "Not Available";
                    txtBtnLwr.Enabled = false;
                    vsbBtnLwr.Enabled = false;
                    txtBtnUpr.Text = "Not Available";
                    txtBtnUpr.Enabled = false;
                    vsbBtnUpr.Enabled = false;
                    ckddBtn.Visible = false;
                    break;
                case 2:     //Preset Scroll
                    // Preset scroll uses both range bars over preset indexes 0 to numPresets-1 and
                    // has no channel list.
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL);
                    cmbWR5ChanBtn.Visible = true;
                    cmbWR5ChanBtn.Text = "Not available";
                    cmbWR5ChanBtn.Enabled = false;
                    // Left empty here. The caller's scroll handlers write the one-based preset
                    // label right after this method returns.
                    txtBtnLwr.Text = "";
                    txtBtnLwr.Enabled = true;
                    vsbBtnLwr.Enabled = _device.deviceAccess.Full_Access;
                    // With no presets the Maximum becomes -1, below the Minimum set on the next
                    // line.
                    vsbBtnLwr.Maximum = _device.numPresets - 1;
                    vsbBtnLwr.Minimum = 0;
                    // The bar is inverted: limit 3 with 16 presets gives Maximum 15 and Value 12.
                    // A stored limit outside 0..numPresets-1 falls back to Value = Maximum, which
                    // is preset index 0.
                    if (_WR5.buttonLowerLimit(btn) <= vsbBtnLwr.Maximum &&
                        _WR5.buttonLowerLimit(btn) >= vsbBtnLwr.Minimum)
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum - _WR5.buttonLowerLimit(btn);
                    else
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum;

                    txtBtnUpr.Text = "";
                    txtBtnUpr.Enabled = true;
                    vsbBtnUpr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnUpr.Maximum = _device.numPresets - 1;
                    vsbBtnUpr.Minimum = 0;
                    // Upper limit uses the same inversion as the lower one. Out of range falls
                    // back to Value 0, which is the highest preset index.
                    if (_WR5.buttonUpperLimit(btn) <= vsbBtnUpr.Maximum &&
                        _WR5.buttonUpperLimit(btn) >= vsbBtnUpr.Minimum)
                        vsbBtnUpr.Value = vsbBtnUpr.Maximum - _WR5.buttonUpperLimit(btn);
                    else
                        vsbBtnUpr.Value = 0;
                    ckddBtn.Visible = false;
                    break;
                case 3:     //Gain Control
                    // Gain control uses both range bars over 0..99 and lists inputs, then outputs,
                    // for assignment.
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN);
                    // Hidden so that the check-list dropdown at the same spot can be used instead.
                    cmbWR5ChanBtn.Visible = false;
                    txtBtnLwr.Text = "";
                    txtBtnLwr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnLwr.Enabled = _device.deviceAccess.Full_Access;
                    // Maximum and Minimum are set before any Value assignment because Value must
                    // lie within them. A stored lower limit of 35 then gives Value 64.
                    vsbBtnLwr.Maximum = 99;
                    vsbBtnLwr.Minimum = 0;
                    if (_WR5.buttonLowerLimit(btn) <= vsbBtnLwr.Maximum &&
                        _WR5.buttonLowerLimit(btn) >= vsbBtnLwr.Minimum)
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum - _WR5.buttonLowerLimit(btn);
                    else
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum;
                    // A button that has just switched to gain control starts at lower limit 0,
                    // whatever value was stored for its previous function.
                    if (oldFunc != _WR5.buttonFunctionType(btn))
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum;

                    txtBtnUpr.Text = "";
                    txtBtnUpr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnUpr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnUpr.Maximum = 99;
                    vsbBtnUpr.Minimum = 0;
                    
                    // The dropdown caption tells which channels this function lists.
                    ckddBtn.Visible = true;
                    ckddBtn.ckButton.Text = "Show Channels";
                    
                    // If the stored upper limit is outside 0..99, the bar keeps the Value it had
                    // before, and the caller's scroll handler then writes that Value back as the
                    // limit.
                    if (_WR5.buttonUpperLimit(btn) <= vsbBtnUpr.Maximum &&
                        _WR5.buttonUpperLimit(btn) >= vsbBtnUpr.Minimum)
                        vsbBtnUpr.Value = vsbBtnUpr.Maximum - _WR5.buttonUpperLimit(btn);
                    // A button that has just switched to gain control starts at upper limit 99
                    // (Value = Minimum). A stored value is kept only when the function did not
                    // change.
                    if (oldFunc != _WR5.buttonFunctionType(btn))
                        vsbBtnUpr.Value = vsbBtnUpr.Minimum;
                    // Items in the check list and entries in BtnMap are added in the same order,
                    // so item index i maps to BtnMap[i]. The ItemCheck handlers depend on this
                    // pairing to know which channel and direction a click means.
                    ckddBtn.ckBox.Items.Clear();
                    BtnMap.Clear();
                    // Gain control lists RemoteInputChannels inputs, but the mute and source cases
                    // list numberInputChannels(). Both use RemoteInputChannelOffset to form the
                    // channel number, for example i = 2 with offset 4 gives input channel 6.
                    for (var i = 0; i < ((IRemotes)_device).RemoteInputChannels; i++)
                    {
                        var chMap = new WR5_CHAN_MAP
                        {
                            I_O_Type = IO_TYPE_INPUT,
                            channelNum = i + ((IRemotes)_device).RemoteInputChannelOffset
                        };
                        // If the function is unchanged, each item is shown with its stored
                        // assignment. Otherwise it is shown unchecked and the stored assignment is
                        // cleared to match.
                        if (oldFunc == _WR5.buttonFunctionType(btn))
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name,
                                                    _WR5.buttonInputAssigned(btn, chMap.channelNum));
                        else
                        {
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name, false);
                            _WR5.setButtonInputAssigned(btn, chMap.channelNum, false);
                        }
                        // Added right after its item, so list index and map index stay paired
                        // whichever branch filled the item.
                        BtnMap.Add(chMap);
                    }
                    // Outputs follow the inputs in the same list, so BtnMap entries after the
                    // input count are IO_TYPE_OUTPUT.
                    for (var i = 0; i < _device.numberOutputChannels(); i++)
                    {
                        // Output channel numbers use RemoteOutputChannelOffset, which is separate
                        // from the zone output offset used in the zone list.
                        var chMap = new WR5_CHAN_MAP
                        {
                            I_O_Type = IO_TYPE_OUTPUT,
                            channelNum = i + ((IRemotes)_device).RemoteOutputChannelOffset
                        };
                        if (oldFunc == _WR5.buttonFunctionType(btn))
                            ckddBtn.ckBox.Items.Add(_device.Outputs(chMap.channelNum).Name,
                                                    _WR5.buttonOutputAssigned(btn, chMap.channelNum));
                        else
                        {
                            ckddBtn.ckBox.Items.Add(_device.Outputs(chMap.channelNum).Name, false);
                            _WR5.setButtonOutputAssigned(btn, chMap.channelNum, false);
                        }
                        BtnMap.Add(chMap);
                    }
                    break;
                case 4:     //Chan Engage/Mute
                    // Mute uses the same inputs-then-outputs layout as gain control but has no
                    // range, so both limit boxes and bars are disabled.
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_MUTE);
                    cmbWR5ChanBtn.Visible = false;
                    txtBtnLwr.Text = "Not Available";
                    txtBtnLwr.Enabled = false;
                    vsbBtnLwr.Enabled = false;
                    txtBtnUpr.Text = "Not Available";
                    txtBtnUpr.Enabled = false;
                    vsbBtnUpr.Enabled = false;

                    ckddBtn.Visible = true;
                    ckddBtn.ckButton.Text = "Show Mute Channels";
                    ckddBtn.ckBox.Items.Clear();
                    BtnMap.Clear();
                    for (var i = 0; i < _device.numberInputChannels(); i++)
                    {
                        var chMap = new WR5_CHAN_MAP
                        {
                            I_O_Type = IO_TYPE_INPUT,
                            channelNum = i + ((IRemotes)_device).RemoteInputChannelOffset
                        };
                        if (oldFunc == _WR5.buttonFunctionType(btn))
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name,
                                                    _WR5.buttonInputAssigned(btn, chMap.channelNum));
                        else
                        {
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name, false);
                            _WR5.setButtonInputAssigned(btn, chMap.channelNum, false);
                        }
                        BtnMap.Add(chMap);
                    }
                    for (var i = 0; i < _device.numberOutputChannels(); i++)
                    {
                        var chMap = new WR5_CHAN_MAP
                        {
                            I_O_Type = IO_TYPE_OUTPUT,
                            channelNum = i + ((IRemotes)_device).RemoteOutputChannelOffset
                        };
                        if (oldFunc == _WR5.buttonFunctionType(btn))
                            ckddBtn.ckBox.Items.Add(_device.Outputs(chMap.channelNum).Name,
                                                    _WR5.buttonOutputAssigned(btn, chMap.channelNum));
                        else
                        {
                            ckddBtn.ckBox.Items.Add(_device.Outputs(chMap.channelNum).Name, false);
                            _WR5.setButtonOutputAssigned(btn, chMap.channelNum, false);
                        }
                        BtnMap.Add(chMap);
                    }
                    break;
                case 5:     //Zone Source Selection
                    // Only input assignments are listed and reset here. Output assignments stay as
                    // stored.
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_SRC_SEL);
                    cmbWR5ChanBtn.Visible = false;
                    txtBtnLwr.Text = "Not Available";
                    txtBtnLwr.Enabled = false;
                    vsbBtnLwr.Enabled = false;
                    txtBtnUpr.Text = "Not Available";
                    txtBtnUpr.Enabled = false;
                    vsbBtnUpr.Enabled = false;
                    ckddBtn.Visible = true;
                    ckddBtn.ckButton.Text = "Show Input Channels";
                    ckddBtn.ckBox.Items.Clear();
                    BtnMap.Clear();
                    for (var i = 0; i < _device.numberInputChannels(); i++)
                    {
                        var chMap = new WR5_CHAN_MAP
                        {
                            I_O_Type = IO_TYPE_INPUT,
                            channelNum = i + ((IRemotes)_device).RemoteInputChannelOffset
                        };
                        if (oldFunc == _WR5.buttonFunctionType(btn))
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name,
                                                    _WR5.buttonInputAssigned(btn, chMap.channelNum));
                        else
                        {
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name, false);
                            _WR5.setButtonInputAssigned(btn, chMap.channelNum, false);
                        }
                        BtnMap.Add(chMap);
                    }
                    break;
                case 6:     //Logic Sig High
                    // Active-high and active-low logic share the same layout and differ only in
                    // the stored function type.
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH);
                    // Replaces any preset names in this combo with logic output labels.
                    updateLogicNames(cmbWR5ChanBtn);
                    cmbWR5ChanBtn.Visible = true;
                    // Logic output buttons reuse the preset-number slot to hold the zero-based
                    // logic output index. The item with that output's label is selected, as the
                    // combo lists only output blocks and its positions can skip numbers.
                    cmbWR5ChanBtn.SelectedIndex = cmbWR5ChanBtn.Items.IndexOf("Logic Output " + (_WR5.buttonPresetNumber(btn) + 1));
                    // When no label matched above, IndexOf gave -1 and the combo shows nothing
                    // selected. It still becomes selectable with full access.
                    cmbWR5ChanBtn.Enabled = _device.deviceAccess.Full_Access;
                    txtBtnLwr.Text = "Not Available";
                    txtBtnLwr.Enabled = false;
                    vsbBtnLwr.Enabled = false;
                    txtBtnUpr.Text = "Not Available";
                    txtBtnUpr.Enabled = false;
                    vsbBtnUpr.Enabled = false;
                    ckddBtn.Visible = false;
                    break;
                case 7:     //Logic Sig Low
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW);
                    updateLogicNames(cmbWR5ChanBtn);
                    cmbWR5ChanBtn.Visible = true;
                    cmbWR5ChanBtn.SelectedIndex = cmbWR5ChanBtn.Items.IndexOf("Logic Output " + (_WR5.buttonPresetNumber(btn) + 1));
                    cmbWR5ChanBtn.Enabled = _device.deviceAccess.Full_Access;
                    txtBtnLwr.Text = "Not Available";
                    txtBtnLwr.Enabled = false;
                    vsbBtnLwr.Enabled = false;
                    txtBtnUpr.Text = "Not Available";
                    txtBtnUpr.Enabled = false;
                    vsbBtnUpr.Enabled = false;
                    ckddBtn.Visible = false;
                    break;
                // Matrix mixing uses the same inverted 0..99 range bars as gain control. It does
                // not reset the limits on a function change, and it lists inputs only.
                case 8:     //Matrix Mixer
                    _WR5.setButtonFunctionType(btn, wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX);
                    cmbWR5ChanBtn.Visible = false;
                    txtBtnLwr.Text = "";
                    txtBtnLwr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnLwr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnLwr.Maximum = 99;
                    vsbBtnLwr.Minimum = 0;
                    if (_WR5.buttonLowerLimit(btn) <= vsbBtnLwr.Maximum &&
                        _WR5.buttonLowerLimit(btn) >= vsbBtnLwr.Minimum)
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum - _WR5.buttonLowerLimit(btn);
                    else
                        vsbBtnLwr.Value = vsbBtnLwr.Maximum;

                    txtBtnUpr.Text = "";
                    txtBtnUpr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnUpr.Enabled = _device.deviceAccess.Full_Access;
                    vsbBtnUpr.Maximum = 99;
                    vsbBtnUpr.Minimum = 0;
                    // Uses the same caption as source selection and, like it, lists only inputs.
                    ckddBtn.Visible = true;
                    ckddBtn.ckButton.Text = "Show Input Channels";
                    ckddBtn.ckBox.Items.Clear();
                    BtnMap.Clear();
                    for (var i = 0; i < _device.numberInputChannels(); i++)
                    {
                        var chMap = new WR5_CHAN_MAP
                        {
                            I_O_Type = IO_TYPE_INPUT,
                            channelNum = i + ((IRemotes)_device).RemoteInputChannelOffset
                        };
                        if (oldFunc == _WR5.buttonFunctionType(btn))
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name,
                                                    _WR5.buttonInputAssigned(btn, chMap.channelNum));
                        else
                        {
                            ckddBtn.ckBox.Items.Add(_device.Inputs(chMap.channelNum).Name, false);
                            _WR5.setButtonInputAssigned(btn, chMap.channelNum, false);
                        }
                        BtnMap.Add(chMap);
                    }
                    break;
            }
        }

        /// <summary>
        /// Handler for row 1. It is also called directly from the refresh and access handlers with
        /// null arguments, which it never reads.
        /// </summary>
        private void cmbWR5FuncBtn1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Button index 0 to 5 selects the remote's button, and each row passes its own set of
            // controls and its own map.
            _FuncSelectionChanged(0, cmbWR5FuncBtn1, cmbWR5ChanBtn1,
                txtBtn1Lwr, txtBtn1Upr, vsbBtn1Lwr, vsbBtn1Upr, ckddBtn1, btn1Map);
            // The scroll handlers fill the range text boxes and store the limits from the bar
            // positions the function handler just set.
            vsbBtn1Lwr_Scroll(null, null);
            vsbBtn1Upr_Scroll(null, null);
        }

        /// <summary>
        /// Row 2 counterpart, with button index 1 and its own controls and map.
        /// </summary>
        private void cmbWR5FuncBtn2_SelectedIndexChanged(object sender, EventArgs e)
        {
            _FuncSelectionChanged(1, cmbWR5FuncBtn2, cmbWR5ChanBtn2,
                txtBtn2Lwr, txtBtn2Upr, vsbBtn2Lwr, vsbBtn2Upr, ckddBtn2, btn2Map);
            vsbBtn2Lwr_Scroll(null, null);
            vsbBtn2Upr_Scroll(null, null);
        }

        /// <summary>
        /// Row 3 counterpart, with button index 2.
        /// </summary>
        private void cmbWR5FuncBtn3_SelectedIndexChanged(object sender, EventArgs e)
        {
            _FuncSelectionChanged(2, cmbWR5FuncBtn3, cmbWR5ChanBtn3,
                txtBtn3Lwr, txtBtn3Upr, vsbBtn3Lwr, vsbBtn3Upr, ckddBtn3, btn3Map);
            vsbBtn3Lwr_Scroll(null, null);
            vsbBtn3Upr_Scroll(null, null);
        }

        /// <summary>
        /// Row 4 counterpart, with button index 3.
        /// </summary>
        private void cmbWR5FuncBtn4_SelectedIndexChanged(object sender, EventArgs e)
        {
            _FuncSelectionChanged(3, cmbWR5FuncBtn4, cmbWR5ChanBtn4,
                txtBtn4Lwr, txtBtn4Upr, vsbBtn4Lwr, vsbBtn4Upr, ckddBtn4, btn4Map);
            vsbBtn4Lwr_Scroll(null, null);
            vsbBtn4Upr_Scroll(null, null);
        }

        /// <summary>
        /// Row 5 counterpart, with button index 4.
        /// </summary>
        private void cmbWR5FuncBtn5_SelectedIndexChanged(object sender, EventArgs e)
        {
            _FuncSelectionChanged(4, cmbWR5FuncBtn5, cmbWR5ChanBtn5,
                txtBtn5Lwr, txtBtn5Upr, vsbBtn5Lwr, vsbBtn5Upr, ckddBtn5, btn5Map);
            vsbBtn5Lwr_Scroll(null, null);
            vsbBtn5Upr_Scroll(null, null);
        }

        /// <summary>
        /// Row 6 counterpart, with button index 5.
        /// </summary>
        private void cmbWR5FuncBtn6_SelectedIndexChanged(object sender, EventArgs e)
        {
            _FuncSelectionChanged(5, cmbWR5FuncBtn6, cmbWR5ChanBtn6,
                txtBtn6Lwr, txtBtn6Upr, vsbBtn6Lwr, vsbBtn6Upr, ckddBtn6, btn6Map);
            vsbBtn6Lwr_Scroll(null, null);
            vsbBtn6Upr_Scroll(null, null);
        }

        /// <summary>
        /// Shows and stores button 1's lower limit from the bar. It is called when the user
        /// scrolls, by the function handler after setup, and by the text box Leave handler.
        /// </summary>
        private void vsbBtn1Lwr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;

            // The display format depends on the function. Functions not listed leave the text box
            // as _FuncSelectionChanged set it, for example "Not Available".
            switch (_WR5.buttonFunctionType(0))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    // Preset scroll limits are zero-based preset indexes, but the text shows them
                    // one-based. With 16 presets the bar Maximum is 15, so Value 15 gives index 0
                    // and shows "1: " plus the name of preset 0.
                    txtBtn1Lwr.Text = (vsbBtn1Lwr.Maximum - vsbBtn1Lwr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn1Lwr.Maximum - vsbBtn1Lwr.Value);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    // The bar runs upside down so that pressing up raises the number. The limit is
                    // Maximum minus Value: with Maximum 99, a Value of 79 shows and stores 20.
                    txtBtn1Lwr.Text = (vsbBtn1Lwr.Maximum - vsbBtn1Lwr.Value) + "";
                    break;
            }
            // This runs for every function, including OFF and the others that have no range.
            // Whatever the bar holds is written back as the lower limit, so the bar must be set up
            // before this is called.
            _WR5.setButtonLowerLimit(0, vsbBtn1Lwr.Maximum - vsbBtn1Lwr.Value);
        }

        /// <summary>
        /// Upper-limit twin of vsbBtn1Lwr_Scroll, with the same inversion and text formats.
        /// </summary>
        private void vsbBtn1Upr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(0))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn1Upr.Text = (vsbBtn1Upr.Maximum - vsbBtn1Upr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn1Upr.Maximum - vsbBtn1Upr.Value);

                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn1Upr.Text = (vsbBtn1Upr.Maximum - vsbBtn1Upr.Value) + "";
                    break;
            }
            // Written for every function, just like the lower limit.
            _WR5.setButtonUpperLimit(0, vsbBtn1Upr.Maximum - vsbBtn1Upr.Value);
        }

        /// <summary>
        /// Rows 2 to 6 repeat the lower and upper handlers, using button indexes 1 to 5 and their
        /// own bars and text boxes.
        /// </summary>
        private void vsbBtn2Lwr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;

            switch (_WR5.buttonFunctionType(1))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn2Lwr.Text = (vsbBtn2Lwr.Maximum - vsbBtn2Lwr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn2Lwr.Maximum - vsbBtn2Lwr.Value);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn2Lwr.Text = (vsbBtn2Lwr.Maximum - vsbBtn2Lwr.Value) + "";
                    break;
            }
            _WR5.setButtonLowerLimit(1, vsbBtn2Lwr.Maximum - vsbBtn2Lwr.Value);
        }

        /// <summary>
        /// Upper limit for button index 1.
        /// </summary>
        private void vsbBtn2Upr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(1))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn2Upr.Text = (vsbBtn2Upr.Maximum - vsbBtn2Upr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn2Upr.Maximum - vsbBtn2Upr.Value);

                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn2Upr.Text = (vsbBtn2Upr.Maximum - vsbBtn2Upr.Value) + "";
                    break;
            }
            _WR5.setButtonUpperLimit(1, vsbBtn2Upr.Maximum - vsbBtn2Upr.Value);
        }

        /// <summary>
        /// Lower limit for button index 2.
        /// </summary>
        private void vsbBtn3Lwr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;

            switch (_WR5.buttonFunctionType(2))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn3Lwr.Text = (vsbBtn3Lwr.Maximum - vsbBtn3Lwr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn3Lwr.Maximum - vsbBtn3Lwr.Value);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn3Lwr.Text = (vsbBtn3Lwr.Maximum - vsbBtn3Lwr.Value) + "";
                    break;
            }
            _WR5.setButtonLowerLimit(2, vsbBtn3Lwr.Maximum - vsbBtn3Lwr.Value);
        }

        /// <summary>
        /// Upper limit for button index 2.
        /// </summary>
        private void vsbBtn3Upr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(2))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn3Upr.Text = (vsbBtn3Upr.Maximum - vsbBtn3Upr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn3Upr.Maximum - vsbBtn3Upr.Value);

                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn3Upr.Text = (vsbBtn3Upr.Maximum - vsbBtn3Upr.Value) + "";
                    break;
            }
            _WR5.setButtonUpperLimit(2, vsbBtn3Upr.Maximum - vsbBtn3Upr.Value);
        }

        /// <summary>
        /// Lower limit for button index 3.
        /// </summary>
        private void vsbBtn4Lwr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;

            switch (_WR5.buttonFunctionType(3))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn4Lwr.Text = (vsbBtn4Lwr.Maximum - vsbBtn4Lwr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn4Lwr.Maximum - vsbBtn4Lwr.Value);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn4Lwr.Text = (vsbBtn4Lwr.Maximum - vsbBtn4Lwr.Value) + "";
                    break;
            }
            _WR5.setButtonLowerLimit(3, vsbBtn4Lwr.Maximum - vsbBtn4Lwr.Value);
        }

        /// <summary>
        /// Upper limit for button index 3.
        /// </summary>
        private void vsbBtn4Upr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(3))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn4Upr.Text = (vsbBtn4Upr.Maximum - vsbBtn4Upr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn4Upr.Maximum - vsbBtn4Upr.Value);

                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn4Upr.Text = (vsbBtn4Upr.Maximum - vsbBtn4Upr.Value) + "";
                    break;
            }
            _WR5.setButtonUpperLimit(3, vsbBtn4Upr.Maximum - vsbBtn4Upr.Value);
        }

        /// <summary>
        /// Lower limit for button index 4.
        /// </summary>
        private void vsbBtn5Lwr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;

            switch (_WR5.buttonFunctionType(4))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn5Lwr.Text = (vsbBtn5Lwr.Maximum - vsbBtn5Lwr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn5Lwr.Maximum - vsbBtn5Lwr.Value);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn5Lwr.Text = (vsbBtn5Lwr.Maximum - vsbBtn5Lwr.Value) + "";
                    break;
            }
            _WR5.setButtonLowerLimit(4, vsbBtn5Lwr.Maximum - vsbBtn5Lwr.Value);
        }

        /// <summary>
        /// Upper limit for button index 4.
        /// </summary>
        private void vsbBtn5Upr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(4))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn5Upr.Text = (vsbBtn5Upr.Maximum - vsbBtn5Upr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn5Upr.Maximum - vsbBtn5Upr.Value);

                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn5Upr.Text = (vsbBtn5Upr.Maximum - vsbBtn5Upr.Value) + "";
                    break;
            }
            _WR5.setButtonUpperLimit(4, vsbBtn5Upr.Maximum - vsbBtn5Upr.Value);
        }

        /// <summary>
        /// Lower limit for button index 5.
        /// </summary>
        private void vsbBtn6Lwr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;

            switch (_WR5.buttonFunctionType(5))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn6Lwr.Text = (vsbBtn6Lwr.Maximum - vsbBtn6Lwr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn6Lwr.Maximum - vsbBtn6Lwr.Value);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn6Lwr.Text = (vsbBtn6Lwr.Maximum - vsbBtn6Lwr.Value) + "";
                    break;
            }
            _WR5.setButtonLowerLimit(5, vsbBtn6Lwr.Maximum - vsbBtn6Lwr.Value);
        }

        /// <summary>
        /// Upper limit for button index 5.
        /// </summary>
        private void vsbBtn6Upr_Scroll(object sender, ScrollEventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(5))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_SCROLL:
                    txtBtn6Upr.Text = (vsbBtn6Upr.Maximum - vsbBtn6Upr.Value + 1)
                                         + ": " + _device.getPresetName(vsbBtn6Upr.Maximum - vsbBtn6Upr.Value);

                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_GAIN:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_MATRIX_MIX:
                    txtBtn6Upr.Text = (vsbBtn6Upr.Maximum - vsbBtn6Upr.Value) + "";
                    break;
            }
            _WR5.setButtonUpperLimit(5, vsbBtn6Upr.Maximum - vsbBtn6Upr.Value);
        }

        /// <summary>
        /// Stores button 1's preset or logic output choice. For the other functions this combo is
        /// hidden or disabled, and changes are ignored.
        /// </summary>
        private void cmbWR5ChanBtn1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(0))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL:
                    // For preset recall the combo position is the preset index. A SelectedIndex of
                    // -1 after the combo is cleared is passed on as it is.
                    _WR5.setButtonPresetNumber(0, cmbWR5ChanBtn1.SelectedIndex);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW:
                    try
                    {
                        // Logic items read "Logic Output N". The prefix is 13 characters, so
                        // Substring(13) leaves N, and N is stored as N-1: "Logic Output 10" is
                        // stored as 9. A null or non-matching item raises an exception, which is
                        // swallowed, and the stored value is kept.
                        var indexBtn = ((string) cmbWR5ChanBtn1.SelectedItem).Substring(13);
                        _WR5.setButtonPresetNumber(0, int.Parse(indexBtn) - 1);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Button index 1 version, with the same handling of preset indexes and logic labels.
        /// </summary>
        private void cmbWR5ChanBtn2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(1))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL:
                    _WR5.setButtonPresetNumber(1, cmbWR5ChanBtn2.SelectedIndex);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW:
                    try
                    {
                        var indexBtn = ((string) cmbWR5ChanBtn2.SelectedItem).Substring(13);
                        _WR5.setButtonPresetNumber(1, int.Parse(indexBtn) - 1);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Button index 2 version.
        /// </summary>
        private void cmbWR5ChanBtn3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(2))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL:
                    _WR5.setButtonPresetNumber(2, cmbWR5ChanBtn3.SelectedIndex);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW:
                    try
                    {
                        var indexBtn = ((string) cmbWR5ChanBtn3.SelectedItem).Substring(13);
                        _WR5.setButtonPresetNumber(2, int.Parse(indexBtn) - 1);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Button index 3 version.
        /// </summary>
        private void cmbWR5ChanBtn4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(3))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL:
                    _WR5.setButtonPresetNumber(3, cmbWR5ChanBtn4.SelectedIndex);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW:
                    try
                    {
                        var indexBtn = ((string) cmbWR5ChanBtn4.SelectedItem).Substring(13);
                        _WR5.setButtonPresetNumber(3, int.Parse(indexBtn) - 1);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Button index 4 version.
        /// </summary>
        private void cmbWR5ChanBtn5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(4))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL:
                    _WR5.setButtonPresetNumber(4, cmbWR5ChanBtn5.SelectedIndex);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW:
                    try
                    {
                        var indexBtn = ((string) cmbWR5ChanBtn5.SelectedItem).Substring(13);
                        _WR5.setButtonPresetNumber(4, int.Parse(indexBtn) - 1);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Button index 5 version.
        /// </summary>
        private void cmbWR5ChanBtn6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_WR5 == null || _device == null)
                return;
            switch (_WR5.buttonFunctionType(5))
            {
                case wr5.WR5_FUNCTIONS.WR5_FUNC_PRESET_RECALL:
                    _WR5.setButtonPresetNumber(5, cmbWR5ChanBtn6.SelectedIndex);
                    break;
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH:
                case wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_LOW:
                    try
                    {
                        var indexBtn = ((string) cmbWR5ChanBtn6.SelectedItem).Substring(13);
                        _WR5.setButtonPresetNumber(5, int.Parse(indexBtn) - 1);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies one click in button 1's channel list to the remote.
        /// </summary>
        private void cklBtn1Chn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the item's check state changes, so e.NewValue carries the
            // state being applied. The Count guard covers clicks when the map has not been filled
            // for this button's current function.
            if (_WR5 == null || _device == null || e.Index >= btn1Map.Count)
                return;
            // The map decides whether this item is an input or an output. The item text alone
            // could be the same name on both sides.
            if (btn1Map[e.Index].I_O_Type == IO_TYPE_INPUT)
                _WR5.setButtonInputAssigned(0, btn1Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
            else
                _WR5.setButtonOutputAssigned(0, btn1Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Button index 1, reading btn2Map.
        /// </summary>
        private void cklBtn2Chn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_WR5 == null || _device == null || e.Index >= btn2Map.Count)
                return;
            if (btn2Map[e.Index].I_O_Type == IO_TYPE_INPUT)
                _WR5.setButtonInputAssigned(1, btn2Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
            else
                _WR5.setButtonOutputAssigned(1, btn2Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Button index 2, reading btn3Map.
        /// </summary>
        private void cklBtn3Chn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_WR5 == null || _device == null || e.Index >= btn3Map.Count)
                return;
            if (btn3Map[e.Index].I_O_Type == IO_TYPE_INPUT)
                _WR5.setButtonInputAssigned(2, btn3Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
            else
                _WR5.setButtonOutputAssigned(2, btn3Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Button index 3, reading btn4Map.
        /// </summary>
        private void cklBtn4Chn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_WR5 == null || _device == null || e.Index >= btn4Map.Count)
                return;
            if (btn4Map[e.Index].I_O_Type == IO_TYPE_INPUT)
                _WR5.setButtonInputAssigned(3, btn4Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
            else
                _WR5.setButtonOutputAssigned(3, btn4Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Button index 4, reading btn5Map.
        /// </summary>
        private void cklBtn5Chn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_WR5 == null || _device == null || e.Index >= btn5Map.Count)
                return;
            if (btn5Map[e.Index].I_O_Type == IO_TYPE_INPUT)
                _WR5.setButtonInputAssigned(4, btn5Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
            else
                _WR5.setButtonOutputAssigned(4, btn5Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Button index 5, reading btn6Map.
        /// </summary>
        private void cklBtn6Chn_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_WR5 == null || _device == null || e.Index >= btn6Map.Count)
                return;
            if (btn6Map[e.Index].I_O_Type == IO_TYPE_INPUT)
                _WR5.setButtonInputAssigned(5, btn6Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
            else
                _WR5.setButtonOutputAssigned(5, btn6Map[e.Index].channelNum, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Clears assignments beyond the device's channel counts, then writes the settings to the
        /// remote.
        /// </summary>
        private void btnSaveChanges_Click(object sender, EventArgs e)
        {
            // Nothing is saved when no remote is set.
            if (_WR5 == null)
                return;
            if (_device != null)
            {
                // Before saving, every output slot from
                // numberOutputChannels()+RemoteZoneOutputChannelOffset up to 20 is cleared from
                // the zone and from all six buttons. With 8 outputs and offset 0, slots 8..19 are
                // cleared.
                for (var i = 0; i < 20; i++)
                {
                    // When the count plus the offset is 20 or more, no output slot is cleared.
                    if (i >= _device.numberOutputChannels() + ((IRemotes)_device).RemoteZoneOutputChannelOffset)
                    {
                        // The zone enable and the six buttons' output flags for this slot are
                        // cleared together.
                        _WR5.setOutputZoneEnabled(i, false);
                        _WR5.setButtonOutputAssigned(0, i, false);
                        _WR5.setButtonOutputAssigned(1, i, false);
                        _WR5.setButtonOutputAssigned(2, i, false);
                        _WR5.setButtonOutputAssigned(3, i, false);
                        _WR5.setButtonOutputAssigned(4, i, false);
                        _WR5.setButtonOutputAssigned(5, i, false);
                    }
                }
                // Input slots are cleared the same way from numberInputChannels() plus
                // RemoteInputChannelOffset up to 20. For example, 12 inputs with offset 0 clears
                // slots 12..19.
                for (var i = 0; i < 20; i++)
                {
                    // The same edge applies to inputs: when the count plus the offset is 20 or
                    // more, no input slot is cleared.
                    if (i >= _device.numberInputChannels() + ((IRemotes)_device).RemoteInputChannelOffset)
                    {
                        // Input flags only, since inputs have no zone flag.
                        _WR5.setButtonInputAssigned(0, i, false);
                        _WR5.setButtonInputAssigned(1, i, false);
                        _WR5.setButtonInputAssigned(2, i, false);
                        _WR5.setButtonInputAssigned(3, i, false);
                        _WR5.setButtonInputAssigned(4, i, false);
                        _WR5.setButtonInputAssigned(5, i, false);
                    }
                }
            }
            // Settings are saved even when no device is attached, in which case the clearing above
            // is skipped.
            _WR5.saveSettings();
        }

        private void chkDisableLvl_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is written straight through on every change, including the change made
            // when a refresh sets the box.
            if (_WR5 == null) return;
            _WR5.OutputZoneLvlCtrlDisable = chkDisableLvl.Checked;
        }

        /// <summary>
        /// Writes straight through like chkDisableLvl. Unlike the name and device ID handlers, it
        /// does not set changesPending itself.
        /// </summary>
        private void chkExSrcSel_CheckedChanged(object sender, EventArgs e)
        {
            if (_WR5 == null) return;
            _WR5.ExclusiveSourceSelection = chkExSrcSel.Checked;
        }

        /// <summary>
        /// Applies one click in the zone output list to the remote.
        /// </summary>
        private void ckBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Zone items start at 0 in the list but at RemoteZoneOutputChannelOffset on the
            // device: with offset 8, item 1 is output 9.
            if (_WR5 == null || _device == null || e.Index >= ((IRemotes)_device).RemoteZoneOutputChannels)
                return;
            _WR5.setOutputZoneEnabled(e.Index + ((IRemotes)_device).RemoteZoneOutputChannelOffset,
                e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Applies a typed upper limit for button 1. A plain number is taken as the stored value,
        /// so for preset scroll it is a zero-based index: typing 5 ends up showing "6: " with
        /// preset 5's name.
        /// </summary>
        private void txtBtn1Upr_Leave(object sender, EventArgs e)
        {
            try
            {
                // Typed values are clamped to the bar's range first, then to the lower limit, so
                // the upper limit never ends below the lower. With lower 30, typing 10 stores 30.
                var value = Int32.Parse(txtBtn1Upr.Text);
                if (value > vsbBtn1Upr.Maximum)
                    value = vsbBtn1Upr.Maximum;
                if (value < vsbBtn1Upr.Minimum)
                    value = vsbBtn1Upr.Minimum;
                if (value < _WR5.buttonLowerLimit(0))
                    value = _WR5.buttonLowerLimit(0);
                _WR5.setButtonUpperLimit(0, value);
                // The bar is moved to match the stored value, and the scroll handler rewrites the
                // text and stores the limit again from the bar.
                vsbBtn1Upr.Value = vsbBtn1Upr.Maximum - value;
                // Runs the scroll handler so the text shows the formatted value, for example "20"
                // after "020" was typed.
                vsbBtn1Upr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                // Text that is not a number is replaced by the bar's current value, and the limit
                // is stored again from the bar. A preset label such as "3: name" left unedited
                // also takes this path.
                vsbBtn1Upr_Scroll(sender, null);
            }
        }

        private void txtBtn1Upr_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the value at once, through the same path used when focus leaves the
            // box.
            if (e.KeyCode == Keys.Enter)
                txtBtn1Upr_Leave(sender, e);
        }

        /// <summary>
        /// Lower-limit version of txtBtn1Upr_Leave. It uses the same parse and fallback but is
        /// clamped against the upper limit instead of the lower.
        /// </summary>
        private void txtBtn1Lwr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn1Lwr.Text);
                if (value > vsbBtn1Lwr.Maximum)
                    value = vsbBtn1Lwr.Maximum;
                if (value < vsbBtn1Lwr.Minimum)
                    value = vsbBtn1Lwr.Minimum;
                // Lower limit is clamped to the bar's range, then to the stored upper limit, so
                // the lower limit never exceeds the upper. With upper 50, typing 70 stores 50.
                if (value > _WR5.buttonUpperLimit(0))
                    value = _WR5.buttonUpperLimit(0);
                _WR5.setButtonLowerLimit(0, value);
                vsbBtn1Lwr.Value = vsbBtn1Lwr.Maximum - value;
                vsbBtn1Lwr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn1Lwr_Scroll(sender, null);
            }
        }

        private void txtBtn1Lwr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn1Lwr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 1 lower limit, with the same steps as txtBtn1Lwr_Leave.
        /// </summary>
        private void txtBtn2Lwr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn2Lwr.Text);
                if (value > vsbBtn2Lwr.Maximum)
                    value = vsbBtn2Lwr.Maximum;
                if (value < vsbBtn2Lwr.Minimum)
                    value = vsbBtn2Lwr.Minimum;
                if (value > _WR5.buttonUpperLimit(1))
                    value = _WR5.buttonUpperLimit(1);
                _WR5.setButtonLowerLimit(1, value);
                vsbBtn2Lwr.Value = vsbBtn2Lwr.Maximum - value;
                vsbBtn2Lwr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn2Lwr_Scroll(sender, null);
            }
        }

        private void txtBtn2Lwr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn2Lwr_Leave(sender, e);
        }

        /// <summary>
        /// Enter applies button 2's upper limit through its Leave handler.
        /// </summary>
        private void txtBtn2Upr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn2Upr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 1 upper limit, clamped to at least the stored lower limit.
        /// </summary>
        private void txtBtn2Upr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn2Upr.Text);
                if (value > vsbBtn2Upr.Maximum)
                    value = vsbBtn2Upr.Maximum;
                if (value < vsbBtn2Upr.Minimum)
                    value = vsbBtn2Upr.Minimum;
                if (value < _WR5.buttonLowerLimit(1))
                    value = _WR5.buttonLowerLimit(1);
                _WR5.setButtonUpperLimit(1, value);
                vsbBtn2Upr.Value = vsbBtn2Upr.Maximum - value;
                vsbBtn2Upr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn2Upr_Scroll(sender, null);
            }
        }

        /// <summary>
        /// Button index 2 lower limit, clamped to at most the stored upper limit.
        /// </summary>
        private void txtBtn3Lwr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn3Lwr.Text);
                if (value > vsbBtn3Lwr.Maximum)
                    value = vsbBtn3Lwr.Maximum;
                if (value < vsbBtn3Lwr.Minimum)
                    value = vsbBtn3Lwr.Minimum;
                if (value > _WR5.buttonUpperLimit(2))
                    value = _WR5.buttonUpperLimit(2);
                _WR5.setButtonLowerLimit(2, value);
                vsbBtn3Lwr.Value = vsbBtn3Lwr.Maximum - value;
                vsbBtn3Lwr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn3Lwr_Scroll(sender, null);
            }
        }

        private void txtBtn3Lwr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn3Lwr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 2 upper limit, clamped to at least the stored lower limit.
        /// </summary>
        private void txtBtn3Upr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn3Upr.Text);
                if (value > vsbBtn3Upr.Maximum)
                    value = vsbBtn3Upr.Maximum;
                if (value < vsbBtn3Upr.Minimum)
                    value = vsbBtn3Upr.Minimum;
                if (value < _WR5.buttonLowerLimit(2))
                    value = _WR5.buttonLowerLimit(2);
                _WR5.setButtonUpperLimit(2, value);
                vsbBtn3Upr.Value = vsbBtn3Upr.Maximum - value;
                vsbBtn3Upr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn3Upr_Scroll(sender, null);
            }
        }

        private void txtBtn3Upr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn3Upr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 3 lower limit, clamped to at most the stored upper limit.
        /// </summary>
        private void txtBtn4Lwr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn4Lwr.Text);
                if (value > vsbBtn4Lwr.Maximum)
                    value = vsbBtn4Lwr.Maximum;
                if (value < vsbBtn4Lwr.Minimum)
                    value = vsbBtn4Lwr.Minimum;
                if (value > _WR5.buttonUpperLimit(3))
                    value = _WR5.buttonUpperLimit(3);
                _WR5.setButtonLowerLimit(3, value);
                vsbBtn4Lwr.Value = vsbBtn4Lwr.Maximum - value;
                vsbBtn4Lwr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn4Lwr_Scroll(sender, null);
            }
        }

        private void txtBtn4Lwr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn4Lwr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 3 upper limit, clamped to at least the stored lower limit.
        /// </summary>
        private void txtBtn4Upr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn4Upr.Text);
                if (value > vsbBtn4Upr.Maximum)
                    value = vsbBtn4Upr.Maximum;
                if (value < vsbBtn4Upr.Minimum)
                    value = vsbBtn4Upr.Minimum;
                if (value < _WR5.buttonLowerLimit(3))
                    value = _WR5.buttonLowerLimit(3);
                _WR5.setButtonUpperLimit(3, value);
                vsbBtn4Upr.Value = vsbBtn4Upr.Maximum - value;
                vsbBtn4Upr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn4Upr_Scroll(sender, null);
            }
        }

        private void txtBtn4Upr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn4Upr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 4 lower limit, clamped to at most the stored upper limit.
        /// </summary>
        private void txtBtn5Lwr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn5Lwr.Text);
                if (value > vsbBtn5Lwr.Maximum)
                    value = vsbBtn5Lwr.Maximum;
                if (value < vsbBtn5Lwr.Minimum)
                    value = vsbBtn5Lwr.Minimum;
                if (value > _WR5.buttonUpperLimit(4))
                    value = _WR5.buttonUpperLimit(4);
                _WR5.setButtonLowerLimit(4, value);
                vsbBtn5Lwr.Value = vsbBtn5Lwr.Maximum - value;
                vsbBtn5Lwr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn5Lwr_Scroll(sender, null);
            }
        }

        private void txtBtn5Lwr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn5Lwr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 4 upper limit, clamped to at least the stored lower limit.
        /// </summary>
        private void txtBtn5Upr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn5Upr.Text);
                if (value > vsbBtn5Upr.Maximum)
                    value = vsbBtn5Upr.Maximum;
                if (value < vsbBtn5Upr.Minimum)
                    value = vsbBtn5Upr.Minimum;
                if (value < _WR5.buttonLowerLimit(4))
                    value = _WR5.buttonLowerLimit(4);
                _WR5.setButtonUpperLimit(4, value);
                vsbBtn5Upr.Value = vsbBtn5Upr.Maximum - value;
                vsbBtn5Upr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn5Upr_Scroll(sender, null);
            }
        }

        private void txtBtn5Upr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn5Upr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 5 lower limit, clamped to at most the stored upper limit.
        /// </summary>
        private void txtBtn6Lwr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn6Lwr.Text);
                if (value > vsbBtn6Lwr.Maximum)
                    value = vsbBtn6Lwr.Maximum;
                if (value < vsbBtn6Lwr.Minimum)
                    value = vsbBtn6Lwr.Minimum;
                if (value > _WR5.buttonUpperLimit(5))
                    value = _WR5.buttonUpperLimit(5);
                _WR5.setButtonLowerLimit(5, value);
                vsbBtn6Lwr.Value = vsbBtn6Lwr.Maximum - value;
                vsbBtn6Lwr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn6Lwr_Scroll(sender, null);
            }
        }

        private void txtBtn6Lwr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn6Lwr_Leave(sender, e);
        }

        /// <summary>
        /// Button index 5 upper limit, clamped to at least the stored lower limit.
        /// </summary>
        private void txtBtn6Upr_Leave(object sender, EventArgs e)
        {
            try
            {
                var value = Int32.Parse(txtBtn6Upr.Text);
                if (value > vsbBtn6Upr.Maximum)
                    value = vsbBtn6Upr.Maximum;
                if (value < vsbBtn6Upr.Minimum)
                    value = vsbBtn6Upr.Minimum;
                if (value < _WR5.buttonLowerLimit(5))
                    value = _WR5.buttonLowerLimit(5);
                _WR5.setButtonUpperLimit(5, value);
                vsbBtn6Upr.Value = vsbBtn6Upr.Maximum - value;
                vsbBtn6Upr_Scroll(sender, null);
            }
            catch (FormatException)
            {
                vsbBtn6Upr_Scroll(sender, null);
            }
        }

        private void txtBtn6Upr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtBtn6Upr_Leave(sender, e);
        }

        /// <summary>
        /// Writes the remote's settings to a user-chosen .wr5 file through SaveConfigToStream.
        /// Nothing happens without a remote.
        /// </summary>
        private void saveWR5ToDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_WR5 != null)
            {
                // OverwritePrompt asks before an existing file is replaced, and CheckPathExists
                // rejects folders that do not exist.
                var dlgFileSelect = new SaveFileDialog
                {
                    AddExtension = true,
                    CheckPathExists = true,
                    DefaultExt = "*.wr5",
                    Filter = "DSP WR5 (*.wr5)|*.wr5",
                    Title = "Save WR5 to File",
                    OverwritePrompt = true
                };
                dlgFileSelect.ShowDialog();
                // An empty FileName means the dialog was cancelled.
                if (dlgFileSelect.FileName != "")
                {
                    // OpenFile creates the file or overwrites it. The stream is closed after
                    // writing, but an exception from SaveConfigToStream would leave it open.
                    Stream stream = dlgFileSelect.OpenFile();
                    // The settings text is written with UTF-8 encoding.
                    _WR5.SaveConfigToStream(stream, new UTF8Encoding());
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Reads a .wr5 file into the remote, then refreshes the whole form and the pending label
        /// from it.
        /// </summary>
        private void loadWR5FromDiskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_WR5 != null)
            {
                var dlgFileSelect = new OpenFileDialog
                {
                    DefaultExt = "*.wr5",
                    Filter = "DSP WR5 (*.wr5)|*wr5",
                    Title = "Load WR5 from File",
                };
                // A cancelled dialog leaves FileName empty, so nothing is loaded.
                dlgFileSelect.ShowDialog();
                if (dlgFileSelect.FileName != "")
                {
                    Stream stream = dlgFileSelect.OpenFile();
                    // After loading, the form is refreshed directly, and the pending flag is shown
                    // from whatever the load set.
                    _WR5.LoadConfigFromStream(stream, true);
                    stream.Close();
                    _WR5_onSettingsChange();
                    _WR5_onPendingChange();
                }
            }
        }

        private void enableChecksumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_WR5 == null) return;
            // The menu item has no CheckOnClick, so both the stored flag and the check mark are
            // flipped here by hand.
            _WR5.EnableCheckSum = enableChecksumToolStripMenuItem.Checked == false;
            enableChecksumToolStripMenuItem.Checked = enableChecksumToolStripMenuItem.Checked == false;
        }

        private void flashReprogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _WR5?.flashReprogram();
        }

        #endregion
    }
}
