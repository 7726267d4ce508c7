/*
 * Edits one or two delay stages of a DSP channel. The main stage is DelayFunc. A second stage is
 * DelayFunc1, the other delay type on the same channel, which the DSP setter finds through
 * updateDelayFunc1. Text boxes, sliders, bypass buttons and link-group combos write straight to
 * the delay functions. The functions' change events, and the shared static temperature event, call
 * updateDisplays, which moves to the UI thread and refreshes both areas and the channel totals.
 * The DSP's access and block events drive enabling and re-pairing, and link-group name events
 * rebuild the combos. DelayFunc has to be assigned before DSP, and control setup waits for
 * OnHandleCreated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;

using PrineLix.DisplayControls;

using ImageLibrary;

namespace PrineLix.AudioControls {
	/// <summary>
	/// One window holds both stages. The lower area and the totals sit below singleHeight, so they
	/// are hidden simply by shrinking the form, and ckDetails toggles between the two heights.
	/// </summary>
	public class frmDelay : Form {
		/// <summary>
		/// Form heights for the single view and for the view with the second stage and totals.
		/// </summary>
		private const int singleHeight = 284;
		private const int doubleHeight = 578;
		/// <summary>
		/// The stage shown on top. Most handlers use it without a null check, so it must be set
		/// before the user interacts with the form.
		/// </summary>
		private delayFunc _delayFunc;
		/// <summary>
		/// The lower stage, or null when the channel has no placed counterpart. Its controls then
		/// show "N/A" and are disabled.
		/// </summary>
		private delayFunc _delayFunc1;
		private DalvitraLinkManager _linkManager;
		private DalvitraDSP _dsp;
		private ComboBox cmbLinkGroup;
		private CheckBox ckDetails;
		private TextBox txtTotalDelay;
		private TextBox txtTotalMeters;
		private TextBox txtTotalFeet;
		private TextBox txtMsDelay1;
		private TextBox txtMDelay1;
		private TextBox txtFtDelay1;
		private ComboBox cmbLinkGroup1;
		private HScrollBar scbDelay;
		private HScrollBar scbDelay1;
		private DalvitraLogo dalvitraLogo1;
		private TextBox txtTemp;
		private RadioButton rbFahrenheit;
		private RadioButton rbCelsius;
		private TextBox txtMDelay;
		private TextBox txtFtDelay;
		private TextBox txtMsDelay;

		private linkGroupIcon linkGroupIcon1;
		private linkGroupIcon linkGroupIcon2;
		private ledselectBtn btnBypass;
		private ledselectBtn btnBypass1;

		/// <summary>
		/// Titles drawn by OnPaint for the upper and lower areas. The DelayFunc setter chooses them
		/// from the main function's type.
		/// </summary>
		private string typeTop;
		private string typeBottom;
		private CheckBox chkSubPreset;
		private CheckBox chkSubPreset2;
		private readonly ToolTip toolTip1;

		private readonly System.ComponentModel.Container components;

		public frmDelay() {
			components = new System.ComponentModel.Container();
			InitializeComponent();

			BackgroundImage = Images.getGrayBackground();

			// Starts collapsed. ckDetails stays hidden until initDelayFunc1 finds a second stage,
			// so the user cannot expand an empty lower area.
			Height = singleHeight;

			// onTempChange is a static event shared by all delay functions; Dispose removes this
			// handler.
			delayFunc.onTempChange += updateDisplays;

			toolTip1 = new ToolTip(components);

            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "PSSNEHelp.chm";
            hp.SetHelpKeyword(this, "DSP Func: Delay");
            hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            hp.SetShowHelp(this, true);
            // Only top-level controls get help settings.
            for (int i= 0; i < Controls.Count; i++) {
                hp.SetHelpKeyword(Controls[i], "DSP Func: Delay");
                hp.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
                hp.SetShowHelp(Controls[i], true);
            }  

			toolTip1.SetToolTip(txtFtDelay, "Delay (Feet):\n Amount of Delay applied to the signal measured in Feet");
			toolTip1.SetToolTip(txtFtDelay1, "Delay (Feet):\n Amount of Delay applied to the signal measured in Feet");
			
			toolTip1.SetToolTip(txtMDelay, "Delay (Meters):\n Amount of Delay applied to the signal measured in Meters");
			toolTip1.SetToolTip(txtMDelay1, "Delay (Meters):\n Amount of Delay applied to the signal measured in Meters");

			toolTip1.SetToolTip(txtMsDelay, "Delay (ms):\n Amount of Delay applied to the signal measured in milliseconds");
			toolTip1.SetToolTip(txtMsDelay1, "Delay (ms):\n Amount of Delay applied to the signal measured in milliseconds");

			toolTip1.SetToolTip(txtTemp, "Temperature:\n Local Temperature used to calculated delay in feet and meters");
			toolTip1.SetToolTip(txtTotalDelay, "Total Delay (Base + Extra) in Milliseconds");
			toolTip1.SetToolTip(txtTotalFeet, "Total Delay (Base + Extra) in Feet");
			toolTip1.SetToolTip(txtTotalMeters, "Total Delay (Base + Extra) in Meters");
			toolTip1.SetToolTip(scbDelay, "Delay - Slide to adjust amount of Delay");

			// Hooks Escape on every top-level control, so the dialog closes from whichever control
			// has focus.
			foreach (object c in Controls) {
				(c as Control).KeyDown += _KeyDown;
			}

			Icon = Images.getDalvitraIcon();
			// One handler is enough for both units. Radio buttons in the same container uncheck
			// each other, so switching in either direction raises CheckedChanged on rbFahrenheit.
			rbFahrenheit.CheckedChanged += rbFahrenheit_CheckedChanged;
		}

		private void rbFahrenheit_CheckedChanged(object sender, EventArgs e) {
			updateDisplays();
		}

		/// <summary>
		/// Shared by all top-level controls. It closes the form on Escape and ignores every other
		/// key.
		/// </summary>
		private void _KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}

		/// <summary>
		/// Setting the functions and DSP to null through their properties removes this form's
		/// handlers from them, and the static temperature event is unhooked so the form is not kept
		/// alive by it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				delayFunc.onTempChange -= updateDisplays;
				DelayFunc = null;
				DelayFunc1 = null;
				DSP = null;

				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Setup that touches controls waits for the handle, because the handlers it calls return
		/// early until the handle exists.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);

			// Runs before onAccessChange, so _delayFunc1 is already attached when the enabled
			// state of the lower controls is computed.
			initDelayFunc1();
			onLinkNameChangeGUI();
			onAccessChange();

			updateDisplay();
			if (ckDetails.Checked) {
				updateDisplay1();
			}
		}

		/// <summary>
		/// Lays out both stages at fixed pixel positions that OnPaint's hard-coded label
		/// coordinates match. The lower controls start at y=256 and beyond. Slider Maximum values
		/// set here are replaced by MAXSAMPLES when the functions are assigned. LargeChange 1 makes
		/// a click on the track move one sample.
		/// </summary>
		private void InitializeComponent() {
			dalvitraLogo1 = new DalvitraLogo();
			txtTemp = new TextBox();
			rbFahrenheit = new RadioButton();
			rbCelsius = new RadioButton();
			scbDelay = new HScrollBar();
			txtMDelay = new TextBox();
			txtFtDelay = new TextBox();
			txtMsDelay = new TextBox();
			cmbLinkGroup = new ComboBox();
			txtTotalDelay = new TextBox();
			txtTotalMeters = new TextBox();
			txtTotalFeet = new TextBox();
			txtMsDelay1 = new TextBox();
			scbDelay1 = new HScrollBar();
			txtMDelay1 = new TextBox();
			txtFtDelay1 = new TextBox();
			ckDetails = new CheckBox();
			cmbLinkGroup1 = new ComboBox();
			linkGroupIcon1 = new linkGroupIcon();
			linkGroupIcon2 = new linkGroupIcon();
			btnBypass = new ledselectBtn();
			btnBypass1 = new ledselectBtn();
			chkSubPreset = new CheckBox();
			chkSubPreset2 = new CheckBox();
			this.SuspendLayout();
			// 
			// DSPLogo1
			// 
			dalvitraLogo1.Location = new System.Drawing.Point(214, 224);
			dalvitraLogo1.Name = "DSPLogo1";
			dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
			dalvitraLogo1.TabIndex = 18;  
			dalvitraLogo1.TabStop = false;
			// 
			// txtTemp
			// 
			txtTemp.Location = new System.Drawing.Point(216, 144);
			txtTemp.MaxLength = 20;
			txtTemp.Name = "txtTemp";
			txtTemp.Size = new System.Drawing.Size(80, 20);
			txtTemp.TabIndex = 17;
			txtTemp.TabStop = false;
			txtTemp.Text = "Temp";
			txtTemp.KeyDown += txtTemp_KeyDown;
			txtTemp.Leave += txtTemp_Leave;
			// 
			// rbFahrenheit
			// 
			rbFahrenheit.BackColor = System.Drawing.Color.Transparent;
			rbFahrenheit.ForeColor = System.Drawing.Color.MidnightBlue;
			rbFahrenheit.Location = new System.Drawing.Point(115, 168);
			rbFahrenheit.Name = "rbFahrenheit";
			rbFahrenheit.Size = new System.Drawing.Size(96, 16);
			rbFahrenheit.TabIndex = 16;
			rbFahrenheit.Text = "Fahrenheit";
			rbFahrenheit.UseVisualStyleBackColor = false;
			// 
			// rbCelsius
			// 
			rbCelsius.BackColor = System.Drawing.Color.Transparent;
			rbCelsius.Checked = true;
			rbCelsius.ForeColor = System.Drawing.Color.MidnightBlue;
			rbCelsius.Location = new System.Drawing.Point(40, 168);
			rbCelsius.Name = "rbCelsius";
			rbCelsius.Size = new System.Drawing.Size(69, 16);
			rbCelsius.TabIndex = 15;
			rbCelsius.TabStop = true;
			rbCelsius.Text = "Celsius";
			rbCelsius.UseVisualStyleBackColor = false;
			// 
			// scbDelay
			// 
			scbDelay.LargeChange = 1;
			scbDelay.Location = new System.Drawing.Point(48, 64);
			scbDelay.Maximum = 10000;
			scbDelay.Name = "scbDelay";
			scbDelay.Size = new System.Drawing.Size(240, 16);
			scbDelay.TabIndex = 13;
			scbDelay.ValueChanged += scbDelay_ValueChanged;
			// 
			// txtMDelay
			// 
			txtMDelay.Cursor = Cursors.IBeam;
			txtMDelay.Location = new System.Drawing.Point(216, 104);
			txtMDelay.MaxLength = 20;
			txtMDelay.Name = "txtMDelay";
			txtMDelay.Size = new System.Drawing.Size(80, 20);
			txtMDelay.TabIndex = 12;
			txtMDelay.TabStop = false;
			txtMDelay.Text = "delay meters";
			txtMDelay.KeyDown += txtMDelay_KeyDown;
			txtMDelay.Leave += txtMDelay_Leave;
			// 
			// txtFtDelay
			// 
			txtFtDelay.Cursor = Cursors.IBeam;
			txtFtDelay.Location = new System.Drawing.Point(128, 104);
			txtFtDelay.MaxLength = 20;
			txtFtDelay.Name = "txtFtDelay";
			txtFtDelay.Size = new System.Drawing.Size(80, 20);
			txtFtDelay.TabIndex = 11;
			txtFtDelay.TabStop = false;
			txtFtDelay.Text = "delay ft";
			txtFtDelay.KeyDown += txtFtDelay_KeyDown;
			txtFtDelay.Leave += txtFtDelay_Leave;
			// 
			// txtMsDelay
			// 
			txtMsDelay.Location = new System.Drawing.Point(40, 104);
			txtMsDelay.MaxLength = 20;
			txtMsDelay.Name = "txtMsDelay";
			txtMsDelay.Size = new System.Drawing.Size(80, 20);
			txtMsDelay.TabIndex = 1;
			txtMsDelay.TabStop = false;
			txtMsDelay.Text = "delay ms";
			txtMsDelay.KeyDown += txtMsDelay_KeyDown;
			txtMsDelay.Leave += txtMsDelay_Leave;
			// 
			// cmbLinkGroup
			// 
			cmbLinkGroup.Location = new System.Drawing.Point(216, 192);
			cmbLinkGroup.MaxLength = 10;
			cmbLinkGroup.Name = "cmbLinkGroup";
			cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			cmbLinkGroup.Size = new System.Drawing.Size(104, 21);
			cmbLinkGroup.TabIndex = 19;
			cmbLinkGroup.TabStop = false;
			cmbLinkGroup.Text = "Link Group";
			cmbLinkGroup.SelectedIndexChanged += cmbLinkGroup_SelectedIndexChanged;
			cmbLinkGroup.KeyDown += comboBox_KeyDown;
			cmbLinkGroup.Leave += comboBox_Leave;
			// 
			// txtTotalDelay
			// 
			txtTotalDelay.Cursor = Cursors.No;
			txtTotalDelay.Location = new System.Drawing.Point(216, 456);
			txtTotalDelay.MaxLength = 20;
			txtTotalDelay.Name = "txtTotalDelay";
			txtTotalDelay.Size = new System.Drawing.Size(104, 20);
			txtTotalDelay.TabIndex = 33;
			txtTotalDelay.TabStop = false;
			txtTotalDelay.Text = "delay";
			txtTotalDelay.Leave += txtTotalDelay_Leave;
			// 
			// txtTotalMeters
			// 
			txtTotalMeters.Cursor = Cursors.No;
			txtTotalMeters.Location = new System.Drawing.Point(216, 504);
			txtTotalMeters.MaxLength = 20;
			txtTotalMeters.Name = "txtTotalMeters";
			txtTotalMeters.Size = new System.Drawing.Size(104, 20);
			txtTotalMeters.TabIndex = 37;
			txtTotalMeters.TabStop = false;
			txtTotalMeters.Text = "delay meters";
			txtTotalMeters.Leave += txtTotalDelay_Leave;
			// 
			// txtTotalFeet
			// 
			txtTotalFeet.Cursor = Cursors.No;
			txtTotalFeet.Location = new System.Drawing.Point(216, 480);
			txtTotalFeet.MaxLength = 20;
			txtTotalFeet.Name = "txtTotalFeet";
			txtTotalFeet.Size = new System.Drawing.Size(104, 20);
			txtTotalFeet.TabIndex = 36;
			txtTotalFeet.TabStop = false;
			txtTotalFeet.Text = "delay ft";
			txtTotalFeet.Leave += txtTotalDelay_Leave;
			// 
			// txtMsDelay1
			// 
			txtMsDelay1.Location = new System.Drawing.Point(40, 352);
			txtMsDelay1.MaxLength = 20;
			txtMsDelay1.Name = "txtMsDelay1";
			txtMsDelay1.Size = new System.Drawing.Size(80, 20);
			txtMsDelay1.TabIndex = 40;
			txtMsDelay1.TabStop = false;
			txtMsDelay1.Text = "delay ms";
			txtMsDelay1.KeyDown += txtMsDelay1_KeyDown;
			txtMsDelay1.Leave += txtMsDelay1_Leave;
			// 
			// scbDelay1
			// 
			scbDelay1.LargeChange = 1;
			scbDelay1.Location = new System.Drawing.Point(48, 312);
			scbDelay1.Maximum = 10000;
			scbDelay1.Name = "scbDelay1";
			scbDelay1.Size = new System.Drawing.Size(240, 16);
			scbDelay1.TabIndex = 43;
			scbDelay1.ValueChanged += scbDelay1_ValueChanged;
			// 
			// txtMDelay1
			// 
			txtMDelay1.Cursor = Cursors.IBeam;
			txtMDelay1.Enabled = false;
			txtMDelay1.Location = new System.Drawing.Point(216, 352);
			txtMDelay1.MaxLength = 20;
			txtMDelay1.Name = "txtMDelay1";
			txtMDelay1.Size = new System.Drawing.Size(80, 20);
			txtMDelay1.TabIndex = 42;
			txtMDelay1.TabStop = false;
			txtMDelay1.Text = "delay meters";
			txtMDelay1.KeyDown += txtMDelay1_KeyDown;
			txtMDelay1.Leave += txtMDelay1_Leave;
			// 
			// txtFtDelay1
			// 
			txtFtDelay1.Cursor = Cursors.IBeam;
			txtFtDelay1.Enabled = false;
			txtFtDelay1.Location = new System.Drawing.Point(128, 352);
			txtFtDelay1.MaxLength = 20;
			txtFtDelay1.Name = "txtFtDelay1";
			txtFtDelay1.Size = new System.Drawing.Size(80, 20);
			txtFtDelay1.TabIndex = 41;
			txtFtDelay1.TabStop = false;
			txtFtDelay1.Text = "delay ft";
			txtFtDelay1.KeyDown += txtFtDelay1_KeyDown;
			txtFtDelay1.Leave += txtFtDelay1_Leave;
			// 
			// ckDetails
			// 
			ckDetails.BackColor = System.Drawing.Color.Transparent;
			ckDetails.Font = new Font("Microsoft Sans Serif", 11.0F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			ckDetails.ForeColor = System.Drawing.Color.MidnightBlue;
			ckDetails.Location = new System.Drawing.Point(16, 224);
			ckDetails.Name = "ckDetails";
			ckDetails.Size = new System.Drawing.Size(210, 24);
			ckDetails.TabIndex = 49;
			ckDetails.TabStop = false;
			ckDetails.Text = "Show Detailed Channel Information";
			ckDetails.UseVisualStyleBackColor = false;
			ckDetails.Visible = false;
			ckDetails.CheckedChanged += ckDetails_CheckedChanged;
			// 
			// cmbLinkGroup1
			// 
			cmbLinkGroup1.Location = new System.Drawing.Point(216, 392);
			cmbLinkGroup1.MaxLength = 10;
			cmbLinkGroup1.Name = "cmbLinkGroup1";
			cmbLinkGroup1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			cmbLinkGroup1.Size = new System.Drawing.Size(104, 21);
			cmbLinkGroup1.TabIndex = 50;
			cmbLinkGroup1.TabStop = false;
			cmbLinkGroup1.Text = "Link Group";
			cmbLinkGroup1.SelectedIndexChanged += cmbLinkGroup1_SelectedIndexChanged;
			cmbLinkGroup1.KeyDown += comboBox_KeyDown;
			cmbLinkGroup1.Leave += comboBox_Leave;
			// 
			// linkGroupIcon1
			// 
			linkGroupIcon1.BackColor = System.Drawing.Color.White;
			linkGroupIcon1.Location = new System.Drawing.Point(238, 196);
			linkGroupIcon1.Name = "linkGroupIcon1";
			linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			linkGroupIcon1.TabIndex = 52;
			linkGroupIcon1.TabStop = false;
			// 
			// linkGroupIcon2
			// 
			linkGroupIcon2.BackColor = System.Drawing.Color.White;
			linkGroupIcon2.Location = new System.Drawing.Point(238, 396);
			linkGroupIcon2.Name = "linkGroupIcon2";
			linkGroupIcon2.Size = new System.Drawing.Size(16, 14);
			linkGroupIcon2.TabIndex = 53;
			linkGroupIcon2.TabStop = false;
			// 
			// btnBypass
			// 
			btnBypass.Appearance = System.Windows.Forms.Appearance.Button;
			btnBypass.BackColor = System.Drawing.SystemColors.Control;
			btnBypass.checkedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(150)))));
			btnBypass.Font = new Font("Microsoft Sans Serif", 11.0F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			btnBypass.IsBypassButton = true;
			btnBypass.Location = new System.Drawing.Point(262, 23);
			btnBypass.Name = "btnBypass";
			btnBypass.Size = new System.Drawing.Size(62, 24);
			btnBypass.TabIndex = 54;
			btnBypass.TabStop = false;
			btnBypass.Text = "Bypass";
			btnBypass.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			btnBypass.uncheckedColor = System.Drawing.Color.White;
			btnBypass.UseVisualStyleBackColor = false;
			btnBypass.CheckedChanged += ledselectBtn1_CheckedChanged;
			// 
			// btnBypass1
			// 
			btnBypass1.Appearance = System.Windows.Forms.Appearance.Button;
			btnBypass1.checkedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(150)))));
			btnBypass1.Font = new Font("Microsoft Sans Serif", 11.0F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			btnBypass1.IsBypassButton = true;
			btnBypass1.Location = new System.Drawing.Point(262, 285);
			btnBypass1.Name = "btnBypass1";
			btnBypass1.Size = new System.Drawing.Size(62, 24);
			btnBypass1.TabIndex = 55;
			btnBypass1.TabStop = false;
			btnBypass1.Text = "Bypass";
			btnBypass1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnBypass1.uncheckedColor = System.Drawing.Color.White;
			btnBypass1.CheckedChanged += ledselectBtn2_CheckedChanged;
			// 
			// chkSubPreset
			// 
			chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			chkSubPreset.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
			chkSubPreset.Location = new System.Drawing.Point(182, 4);
			chkSubPreset.Name = "chkSubPreset";
			chkSubPreset.Size = new System.Drawing.Size(146, 17);
			chkSubPreset.TabIndex = 276;
			chkSubPreset.Text = "Selected for sub-presets";
			chkSubPreset.UseVisualStyleBackColor = false;
			chkSubPreset.CheckedChanged += chkSubPreset_CheckedChanged;
			// 
			// chkSubPreset2
			// 
			chkSubPreset2.BackColor = System.Drawing.Color.Transparent;
			chkSubPreset2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
			chkSubPreset2.Location = new System.Drawing.Point(182, 263);
			chkSubPreset2.Name = "chkSubPreset2";
			chkSubPreset2.Size = new System.Drawing.Size(146, 17);
			chkSubPreset2.TabIndex = 277;
			chkSubPreset2.Text = "Selected for sub-presets";
			chkSubPreset2.UseVisualStyleBackColor = false;
			chkSubPreset2.CheckedChanged += chkSubPreset2_CheckedChanged;
			// 
			// frmDelay
			// 
			this.ClientSize = new System.Drawing.Size(330, 533);
			this.Controls.Add(chkSubPreset2);
			this.Controls.Add(chkSubPreset);
			this.Controls.Add(dalvitraLogo1);
			this.Controls.Add(btnBypass1);
			this.Controls.Add(btnBypass);
			this.Controls.Add(linkGroupIcon2);
			this.Controls.Add(linkGroupIcon1);
			this.Controls.Add(cmbLinkGroup1);
			this.Controls.Add(ckDetails);
			this.Controls.Add(txtMsDelay1);
			this.Controls.Add(txtMDelay1);
			this.Controls.Add(txtFtDelay1);
			this.Controls.Add(txtTotalMeters);
			this.Controls.Add(txtTotalFeet);
			this.Controls.Add(txtTotalDelay);
			this.Controls.Add(txtMsDelay);
			this.Controls.Add(txtTemp);
			this.Controls.Add(txtMDelay);
			this.Controls.Add(txtFtDelay);
			this.Controls.Add(rbCelsius);
			this.Controls.Add(scbDelay1);
			this.Controls.Add(scbDelay);
			this.Controls.Add(cmbLinkGroup);
			this.Controls.Add(rbFahrenheit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmDelay";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "frmDelay";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Link groups are numbered 0 to NumberLinkGroups-1. The combos list them after a leading
		/// "None" entry, so a combo index is always the group number plus one.
		/// </summary>
		public DalvitraLinkManager linkManager {
			get {
				return _linkManager;
			}
			set {
				// Handlers are removed from every group of the old manager before the new one is
				// hooked, so name changes from a replaced manager are not received.
				if (_linkManager != null) {
					for (int lp = 0; lp < _linkManager.NumberLinkGroups; lp++) {
						_linkManager.getLinkGroup(lp).onNameChange -= onLinkNameChangeGUI;
					}
				}
				_linkManager = value;
				if (_linkManager != null) {
					// Fills the combos at once instead of waiting for a name change. The call
					// returns early if no delay function or handle exists yet.
					onLinkNameChangeGUI();

					for (int lp = 0; lp < _linkManager.NumberLinkGroups; lp++) {
						_linkManager.getLinkGroup(lp).onNameChange += onLinkNameChangeGUI;
					}
				}
			}
		}

		/// <summary>
		/// Assigning this does not look up the second stage; that pairing happens only in the DSP
		/// setter and on block changes.
		/// </summary>
		public delayFunc DelayFunc {
			get {
				return _delayFunc;
			}
			set {
				// Detaches from the old function before attaching to the new one, so a reassigned
				// form never receives events from two functions.
				if (_delayFunc != null) {
					_delayFunc.onDelayChange -= updateDisplays;
					_delayFunc.linkGroupChange -= updateDisplays;
					_delayFunc.onBypassChange -= updateDisplays;
					_delayFunc.onSubPresetSelectedChange -= _delayFunc_onSubPresetSelectedChange;
				}
				_delayFunc = value;
				if (_delayFunc != null) {
					// The title pair depends on which type is shown on top; the other type is
					// shown in the lower, detailed area.
					if (_delayFunc.type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE) {
						typeTop = "Speaker Delay";
						typeBottom = "Delay";
					} else {
						typeTop = "Delay";
						typeBottom = "Speaker Delay";
					}
					// A saved position is reused only if it lies inside the current screen's
					// working area, so the dialog never opens off-screen.
					if (!_delayFunc.ctrlLocation.IsEmpty) {
						if (Screen.GetWorkingArea(this).Contains(_delayFunc.ctrlLocation)) {
							StartPosition = FormStartPosition.Manual;
							Location = _delayFunc.ctrlLocation;
						}
					}
					_delayFunc.onDelayChange += updateDisplays;
					_delayFunc.linkGroupChange += updateDisplays;
					_delayFunc.onBypassChange += updateDisplays;

					// Minimum is set before Maximum so the range stays valid while the new
					// MAXSAMPLES is applied.
					scbDelay.Minimum = 0;
					// The slider is measured in samples, with its upper end set by the function's
					// MAXSAMPLES.
					scbDelay.Maximum = _delayFunc.MAXSAMPLES;
					_delayFunc.onSubPresetSelectedChange += _delayFunc_onSubPresetSelectedChange;
					chkSubPreset.Visible = _delayFunc.SubPresetSupported;
					chkSubPreset.Checked = _delayFunc.SubPresetSelected;

					// Unsupported features are hidden rather than disabled. OnPaint checks
					// cmbLinkGroup.Visible, so the "Link Group:" label disappears together with
					// the combo.
					btnBypass.Visible = _delayFunc.SupportsBypass;
					cmbLinkGroup.Visible = _delayFunc.SupportsLinkGroups;
					linkGroupIcon1.Visible = _delayFunc.SupportsLinkGroups;
					// updateDisplay writes the controls directly with no InvokeRequired check,
					// unlike updateDisplays.
					updateDisplay();
					if (ckDetails.Checked) {
						updateDisplay1();
					}
				}
			}
		}

		/// <summary>
		/// Stores the window position on the function so the dialog reopens in the same place.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
			if (_delayFunc != null) {
				_delayFunc.ctrlLocation = Location;
			}

			base.OnClosing(e);
		}

		/// <summary>
		/// Detaches the old second stage, but attaches the new one only through initDelayFunc1.
		/// Assigning a stage while DelayFunc is null leaves it stored and unhooked.
		/// </summary>
		public delayFunc DelayFunc1 {
			get {
				return _delayFunc1;
			}
			set {
				if (_delayFunc1 != null) {
					_delayFunc1.onDelayChange -= updateDisplays;
					_delayFunc1.linkGroupChange -= updateDisplays;
					_delayFunc1.onBypassChange -= updateDisplays;
					_delayFunc1.onSubPresetSelectedChange -= _delayFunc_onSubPresetSelectedChange;
				}
				// Without both stages there is nothing to detail, so the details view is closed
				// and hidden; the disposal check avoids touching controls while the form is being
				// torn down.
				if (_delayFunc == null || value == null) {
					if (!Disposing && !IsDisposed) {
						ckDetails.Checked = false;
						ckDetails.Visible = false;
					}
				}
				_delayFunc1 = value;
				// Both stages are required. Otherwise no handlers are attached and ckDetails stays
				// hidden.
				if (_delayFunc1 != null && _delayFunc != null) {
					initDelayFunc1();
				}
			}
		}

		/// <summary>
		/// Runs only once both stages exist and the handle is created; OnHandleCreated calls it
		/// again for stages assigned before that. Calls from other threads are posted to the UI
		/// thread.
		/// </summary>
		private void initDelayFunc1() {
			// The handle check comes before the BeginInvoke below, so posting to the UI thread
			// always has a handle to post to.
			if (_delayFunc == null || _delayFunc1 == null || !IsHandleCreated || IsDisposed) {
				return;
			}

			if (InvokeRequired) {
				BeginInvoke(new delegateUIEvent(initDelayFunc1));
				return;
			}
			_delayFunc1.onDelayChange += updateDisplays;
			_delayFunc1.linkGroupChange += updateDisplays;
			_delayFunc1.onBypassChange += updateDisplays;

			scbDelay1.Minimum = 0;
			scbDelay1.Maximum = _delayFunc1.MAXSAMPLES;
			// Showing ckDetails is the only way the user can open the lower area, so it becomes
			// visible only here, once a second stage is attached.
			ckDetails.Visible = true;
			_delayFunc1.onSubPresetSelectedChange += _delayFunc_onSubPresetSelectedChange;
			chkSubPreset2.Visible = _delayFunc1.SubPresetSupported;
			chkSubPreset2.Checked = _delayFunc1.SubPresetSelected;
		}

		/// <summary>
		/// Replacing the DSP moves the access and block handlers to the new device and re-pairs the
		/// second stage.
		/// </summary>
		public DalvitraDSP DSP {
			get {
				return _dsp;
			}
			set {
				if (_dsp != null) {
					_dsp.deviceAccess.AccessChange -= onAccessChange;
					_dsp.blockChange -= block1Change;
				}

				_dsp = value;
				if (_dsp != null) {
					// Applies the current access rights at once; later changes arrive through
					// AccessChange.
					onAccessChange();
					_dsp.deviceAccess.AccessChange += onAccessChange;
					_dsp.blockChange += block1Change;
					updateDelayFunc1();
				}
			}
		}

        /// <summary>
        /// Invoke blocks the calling thread until both check boxes are refreshed on the UI thread.
        /// </summary>
        private void _delayFunc_onSubPresetSelectedChange() {
			if (IsHandleCreated && !IsDisposed) {
				Invoke(new EventHandler(_onSubPresetSelectedChange));
			}
		}

		/// <summary>
		/// Setting Checked raises the check boxes' own CheckedChanged handlers, which write the
		/// same value back to SubPresetSelected.
		/// </summary>
		private void _onSubPresetSelectedChange(object sender, EventArgs e) {
			if (_delayFunc != null) {
				chkSubPreset.Checked = _delayFunc.SubPresetSelected;
			}
			if (_delayFunc1 != null) {
				chkSubPreset2.Checked = _delayFunc1.SubPresetSelected;
			}
		}

		/// <summary>
		/// A block change can place or remove the counterpart delay, so the pairing is rebuilt.
		/// Invalidate repaints the drawn labels, whose lower half depends on ckDetails.
		/// </summary>
		private void block1Change() {
			if (InvokeRequired) {
				BeginInvoke(new delegateUIEvent(block1Change));
				return;
			}
			updateDelayFunc1();
			Invalidate();
		}

		/// <summary>
		/// Pairs the shown function with the other delay type on the same channel: a short delay
		/// looks for a long one and the reverse. A block of -1 is taken as not placed, and the
		/// second stage then stays null.
		/// </summary>
		private void updateDelayFunc1() {
			// Clearing first detaches the previous second stage and hides the details view, so a
			// channel whose counterpart was removed ends with no second stage.
			DelayFunc1 = null;
			// DelayFunc and _dsp are used without a null check, so the DSP must be set after
			// DelayFunc.
			if (DelayFunc.type == CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE) {
				// Example: the main function is DELAYBASE on channel 3. The DELAYEXTRA function of
				// channel 3 becomes the second stage only if the device supports long delays and
				// that function's block is not -1.
				if (_dsp.delayLongSupported) {
					if (_dsp.getFunction(DelayFunc.channel, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA).block != -1) {
						DelayFunc1 = (delayFunc)_dsp.getFunction(DelayFunc.channel, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA);
					}
				}
			} else if (_dsp.delayShortSupported) {
				if (_dsp.getFunction(DelayFunc.channel, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE).block != -1) {
					DelayFunc1 = (delayFunc)_dsp.getFunction(DelayFunc.channel, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE);
				}
			}
		}

		/// <summary>
		/// The second-stage labels are drawn only when details are on, matching the taller form
		/// height.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			// Labels are drawn here rather than held as Label controls. Their coordinates must be
			// kept in step with the control positions in InitializeComponent, or they will
			// overlap.
			using(Brush brush = new SolidBrush(Images.LABEL_COLOR)) {				
				if (ckDetails.Checked) {
					e.Graphics.DrawString(typeBottom, Images.TITLE_FONT, brush, 8, 256);
					e.Graphics.DrawString("Channel Totals:", Images.TITLE_FONT, brush, 8, 424);

					e.Graphics.DrawString("Delay:", Images.BOLD_LABEL_FONT, brush, 32, 288);
					// Aligned to the combo's Top so the label follows the combo if it is moved.
					e.Graphics.DrawString("Link Group:", Images.BOLD_LABEL_FONT, brush, 32, cmbLinkGroup1.Top);
					e.Graphics.DrawString("Total Delay(ft):", Images.BOLD_LABEL_FONT, brush, 32, 480);
					e.Graphics.DrawString("Total Delay(m):", Images.BOLD_LABEL_FONT, brush, 32, 504);
					e.Graphics.DrawString("Total Delay(ms):", Images.BOLD_LABEL_FONT, brush, 32, 456);

					e.Graphics.DrawString("Min", Images.REGULAR_LABEL_FONT, brush, 48, 328);
					e.Graphics.DrawString("Max", Images.REGULAR_LABEL_FONT, brush, 264, 328);
				}
				e.Graphics.DrawString(typeTop, Images.TITLE_FONT, brush, 8, 8);					
				e.Graphics.DrawString("Delay:", Images.BOLD_LABEL_FONT, brush, 32, 40);
				

				e.Graphics.DrawString("Min", Images.REGULAR_LABEL_FONT, brush, 48, 80);
				e.Graphics.DrawString("Max", Images.REGULAR_LABEL_FONT, brush, 264, 80);

				// The link group label is drawn only when link groups are supported for the main
				// function.
				if (cmbLinkGroup.Visible) {
					e.Graphics.DrawString("Link Group:", Images.BOLD_LABEL_FONT, brush, 32, cmbLinkGroup.Top);
				}
				e.Graphics.DrawString("Temperature:", Images.BOLD_LABEL_FONT, brush, 32, txtTemp.Top);
			}
		}

		/// <summary>
		/// Device events can arrive on other threads, so the work is posted to the UI thread; calls
		/// before the handle exists or after disposal are ignored.
		/// </summary>
		private void updateDisplays() {
			if (!IsHandleCreated || IsDisposed) {
				return;
			}
			if (InvokeRequired) {
				BeginInvoke(new delegateUIEvent(updateDisplays));
				return;
			}
			// The main area is always refreshed. The lower area and totals are refreshed only
			// while details are shown; otherwise the form is forced back to the collapsed height.
			updateDisplay();
			if (ckDetails.Checked) {
				updateDisplay1();
			} else if (Height != singleHeight) {
				Height = singleHeight;
			}
		}

		/// <summary>
		/// Second-stage controls need both channel access and a second stage present.
		/// </summary>
		private void onAccessChange() {
			if (InvokeRequired) {
				BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}

			// Does nothing until the DSP, its access object and the main function all exist. Both
			// stages take their permission from the main function's channel type.
			if (_dsp != null && _delayFunc != null && _dsp.deviceAccess != null) {
				bool chan_allowedControlAccess = _dsp.deviceAccess.Chan_Control(_delayFunc.ChannelType);

				txtFtDelay.Enabled = chan_allowedControlAccess;
				// Each lower control also needs a second stage, so without one it stays disabled
				// even with full access.
				txtFtDelay1.Enabled = chan_allowedControlAccess && _delayFunc1 != null;
				txtMDelay.Enabled = chan_allowedControlAccess;
				txtMDelay1.Enabled = chan_allowedControlAccess && _delayFunc1 != null;
				txtMsDelay.Enabled = chan_allowedControlAccess;
				txtMsDelay1.Enabled = chan_allowedControlAccess && _delayFunc1 != null;
				btnBypass.Enabled = chan_allowedControlAccess;
				btnBypass1.Enabled = chan_allowedControlAccess && _delayFunc1 != null;
				scbDelay.Enabled = chan_allowedControlAccess;
				scbDelay1.Enabled = chan_allowedControlAccess && _delayFunc1 != null;
				cmbLinkGroup.Enabled = chan_allowedControlAccess;
				cmbLinkGroup1.Enabled = chan_allowedControlAccess && _delayFunc1 != null;
				// The link group icons have no enabled state, so their colour stands in for it.
				if (!chan_allowedControlAccess) {
					linkGroupIcon1.BackColor = Images.DISABLED_COLOR;
					linkGroupIcon2.BackColor = Images.DISABLED_COLOR;
				} else {
					linkGroupIcon1.BackColor = Images.ENABLED_COLOR;
					linkGroupIcon2.BackColor = Images.ENABLED_COLOR;
				}
			}
		}

		private void onLinkNameChangeGUI() {
			if (_delayFunc == null || !IsHandleCreated || IsDisposed) {
				return;
			}
			if (InvokeRequired) {
				BeginInvoke(new delegateUIEvent(onLinkNameChangeGUI));
				return;
			}
			// Example: with three groups the list is "None", then g0, g1 and g2, which is four
			// items. A stored group of 2 selects index 3, and a group of 3 fails 4 < 4 and selects
			// "None". Setting SelectedIndex raises cmbLinkGroup_SelectedIndexChanged, which writes
			// the group back to the function.
			cmbLinkGroup.Items.Clear();
			cmbLinkGroup1.Items.Clear();
			cmbLinkGroup.Items.Add("None");
			cmbLinkGroup1.Items.Add("None");

			if (_linkManager != null) {
				for (int loop = 0; loop < _linkManager.NumberLinkGroups; loop++) {
					cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(loop).Name);
					cmbLinkGroup1.Items.Add(_linkManager.getLinkGroup(loop).Name);
				}
			}

			// Index 0 is always "None", so a stored link group of -1 maps to index 0; a group
			// number past the end of the list also falls back to "None".
			if (_delayFunc.linkGroup + 1 < cmbLinkGroup.Items.Count) {
				cmbLinkGroup.SelectedIndex = _delayFunc.linkGroup + 1;
			} else {
				cmbLinkGroup.SelectedIndex = 0;
			}
			if (_delayFunc1 != null) {
				if (_delayFunc1.linkGroup + 1 < cmbLinkGroup1.Items.Count) {
					cmbLinkGroup1.SelectedIndex = _delayFunc1.linkGroup + 1;
				} else {
					cmbLinkGroup1.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Writes the lower stage's bypass. updateDisplays then recomputes the totals, which leave
		/// bypassed stages out.
		/// </summary>
		private void ledselectBtn2_CheckedChanged(object sender, EventArgs e) {
			_delayFunc1.Bypass = btnBypass1.Checked;
			updateDisplays();
		}

		/// <summary>
		/// Writes the main stage's bypass; updateDisplays refreshes the totals, from which a
		/// bypassed main stage is dropped.
		/// </summary>
		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e) {
			_delayFunc.Bypass = btnBypass.Checked;
			updateDisplays();
		}

		private void updateDisplay() {
			if (_delayFunc != null) {
				// Checked is compared before it is set, so a display refresh does not raise
				// CheckedChanged and write Bypass back to the function.
				if (_delayFunc.Bypass) {
					if (!btnBypass.Checked) {
						btnBypass.Checked = true;
					}
				} else {
					if (btnBypass.Checked) {
						btnBypass.Checked = false;
					}
				}
				// The format's negative section has no minus sign, so a negative value shows
				// without one, and zero shows as "0.0".
				txtMsDelay.Text = _delayFunc.delayTimeInMS.ToString("###.##;###.##;0.0") + " (ms)";
				// "####.##" still prints every integer digit, so 1250.5 m shows as "1250.5 (m)".
				txtMDelay.Text = _delayFunc.distanceInMeters.ToString("####.##;####.##;0.0") + " (m)";
				txtFtDelay.Text = _delayFunc.distanceInFeet.ToString("####.##;####.##;0.0") + " (ft)";
				// Only values within the slider range are pushed; a Delay above Maximum would make
				// the scroll bar throw, so the slider keeps its old position instead.
				if (_delayFunc.Delay <= scbDelay.Maximum) {
					scbDelay.Value = _delayFunc.Delay;
				}
				// Fills the combos if they were never loaded, for example when the display runs
				// before a link manager rebuild.
				if (cmbLinkGroup.Items.Count == 0) {
					onLinkNameChangeGUI();
				}
				// Combo index is link group plus one because index 0 is "None", so a link group of
				// -1 selects "None". The bound check keeps a group number beyond the loaded list
				// from being applied.
				if (_delayFunc.linkGroup + 1 < cmbLinkGroup.Items.Count && cmbLinkGroup.Items.Count > 0) {
					try {
						cmbLinkGroup.SelectedIndex = _delayFunc.linkGroup + 1;
						if (cmbLinkGroup.SelectedIndex > 0) {
							// The icon is updated only for a real group; "None" (index 0) leaves
							// the icon as it was.
							linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_delayFunc.linkGroup));
						}
					} catch (ArgumentOutOfRangeException) { }
				}
				string t_Celsius = "°C";
				string t_Fahrenheit = "°F";
				// Temperature is one static value for all delay functions, shown in the selected
				// unit. Example: 21.5 °C shows as "+21.5°C", -4 °F as "-4°F", and zero as "0.0°C".
				if (rbCelsius.Checked) {
					txtTemp.Text = delayFunc.Celsius.ToString("+###.##;-###.##;0.0") + t_Celsius;
				} else if (rbFahrenheit.Checked) {
					txtTemp.Text = delayFunc.Fahrenheit.ToString("+###.##;-###.##;0.0") + t_Fahrenheit;
				}
			}
		}

		/// <summary>
		/// Re-applies access so the second-stage controls get the right enabled state when shown.
		/// </summary>
		private void ckDetails_CheckedChanged(object sender, EventArgs e) {
			Height = ckDetails.Checked ? doubleHeight : singleHeight;
			onAccessChange();
		}

		/// <summary>
		/// Also fires when updateDisplay moves the slider, which writes the function's own Delay
		/// back unchanged.
		/// </summary>
		private void scbDelay_ValueChanged(object sender, EventArgs e) {
			if (_delayFunc != null) {
				_delayFunc.Delay = scbDelay.Value;
			}
		}

		private void updateDisplay1() {
			// Totals start at zero and collect only stages that are not bypassed. Example: lower
			// stage 5 ms active and main stage 10 ms bypassed gives "5.0 (ms)"… more precisely "5
			// (ms)", since "####.##" drops trailing zeros.
			double total_time = 0;
			double total_ft = 0;
			double total_m = 0;

			if (_delayFunc1 != null) {
				if (!_delayFunc1.Bypass) {
					total_time = _delayFunc1.delayTimeInMS;
					total_ft = _delayFunc1.distanceInFeet;
					total_m = _delayFunc1.distanceInMeters;

					// As in updateDisplay, the button is changed only when it differs, so the
					// refresh does not loop through ledselectBtn2_CheckedChanged.
					if (btnBypass1.Checked) {
						btnBypass1.Checked = false;
					}
				} else if (!btnBypass1.Checked) {
					btnBypass1.Checked = true;
				}

				txtMsDelay1.Text = _delayFunc1.delayTimeInMS.ToString("####.##;####.##;0.0") + " (ms)";
				txtMDelay1.Text = _delayFunc1.distanceInMeters.ToString("####.##;####.##;0.0") + " (m)";
				txtFtDelay1.Text = _delayFunc1.distanceInFeet.ToString("####.##;####.##;0.0") + " (ft)";
				scbDelay1.Value = _delayFunc1.Delay;

				if (cmbLinkGroup1.Items.Count == 0) {
					onLinkNameChangeGUI();
				}
				if (_delayFunc1.linkGroup + 1 < cmbLinkGroup1.Items.Count) {
					cmbLinkGroup1.SelectedIndex = _delayFunc1.linkGroup + 1;
					if (cmbLinkGroup1.SelectedIndex > 0) {
						linkGroupIcon2.showLinkGroup(_linkManager.getLinkGroup(_delayFunc1.linkGroup));
					}
				}
				scbDelay1.Value = _delayFunc1.Delay;
			} else {
				txtMsDelay1.Enabled = false;
				txtMDelay1.Enabled = false;
				txtFtDelay1.Enabled = false;
				cmbLinkGroup1.Enabled = false;
				scbDelay1.Enabled = false;
				txtMsDelay1.Text = "N/A";
				txtMDelay1.Text = "N/A";
				txtFtDelay1.Text = "N/A";
				cmbLinkGroup1.Text = "N/A";
				scbDelay1.Value = 0;
			}

			// The totals boxes are written only when a main stage exists; otherwise they keep
			// their earlier text.
			if (_delayFunc != null) {
				if (!_delayFunc.Bypass) {
					total_time += _delayFunc.delayTimeInMS;
					total_ft += _delayFunc.distanceInFeet;
					total_m += _delayFunc.distanceInMeters;
				}
				txtTotalDelay.Text = total_time.ToString("####.##;####.##;0.0") + " (ms)";
				txtTotalMeters.Text = total_m.ToString("####.##;####.##;0.0") + " (m)";
				txtTotalFeet.Text = total_ft.ToString("####.##;####.##;0.0") + " (ft)";
			}
		}

		private void cmbLink1Group_SelectionChangeCommitted(object sender, EventArgs e) {
			if (_delayFunc1 != null && linkManager.NumberLinkGroups >= (cmbLinkGroup1.SelectedIndex - 1)) {
				_delayFunc1.linkGroup = cmbLinkGroup1.SelectedIndex - 1;
				linkGroupIcon2.showLinkGroup(_linkManager.getLinkGroup(_delayFunc1.linkGroup));
			}
		}

		/// <summary>
		/// Writes the lower stage's delay in samples. It also fires when updateDisplay1 sets the
		/// slider, which writes the same value back.
		/// </summary>
		private void scbDelay1_ValueChanged(object sender, EventArgs e) {
			if (_delayFunc1 != null) {
				_delayFunc1.Delay = scbDelay1.Value;
			}
		}

		/// <summary>
		/// Return commits the edit through the same Leave handler used when focus leaves the box.
		/// </summary>
		private void txtMsDelay_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtMsDelay_Leave(sender, new EventArgs());
			}
		}

		private void txtMsDelay_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtMsDelay.Text;
				// Keeps only digits, '.', ',' and '-', so the unit suffix written by the display, such
				// as " (ms)", is dropped before parsing. Example: "12.5 (ms)" parses as 12.5.
				// Empty or malformed input throws and the catch restores the shown value.
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				userVal = Double.Parse(tempValue);
				_delayFunc.delayTimeInMS = userVal;
			} catch (Exception) {
				updateDisplays();
			}
		}

		private void txtTemp_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtTemp_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// The sign section "+###.##" in the display puts a leading '+', which the digit filter
		/// drops; a '-' is kept, so negative temperatures parse as negative.
		/// </summary>
		private void txtTemp_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtTemp.Text;
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				// Temperature is static on delayFunc, so it applies to every delay function and
				// fires onTempChange, which this form handles through updateDisplays.
				userVal = Double.Parse(tempValue);
				// The number is read in whichever unit is selected at commit time. Example:
				// "-5.5°C" filters to "-5.5", and with Celsius selected sets Celsius to -5.5.
				if (rbCelsius.Checked) {
					delayFunc.Celsius = userVal;
				} else {
					delayFunc.Fahrenheit = userVal;
				}
			} catch (Exception) {
				updateDisplays();
			}
		}

		private void txtFtDelay_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtFtDelay_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// Uses the same filter and restore-on-failure path as txtMsDelay_Leave. The parsed value
		/// is written as the main stage's distance in feet.
		/// </summary>
		private void txtFtDelay_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtFtDelay.Text;
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				userVal = Double.Parse(tempValue);
				_delayFunc.distanceInFeet = userVal;
			} catch (Exception) {
				updateDisplays();
			}
		}

		private void txtMDelay_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtMDelay_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// Same path as txtFtDelay_Leave, writing the main stage's distance in meters.
		/// </summary>
		private void txtMDelay_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtMDelay.Text;
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				userVal = Double.Parse(tempValue);
				_delayFunc.distanceInMeters = userVal;
			} catch (Exception) {
				updateDisplays();
			}
		}

		private void txtMsDelay1_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtMsDelay1_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// Lower-stage version of txtMsDelay_Leave, writing the second stage's delay in
		/// milliseconds.
		/// </summary>
		private void txtMsDelay1_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtMsDelay1.Text;
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				userVal = Double.Parse(tempValue);
				_delayFunc1.delayTimeInMS = userVal;
			} catch (Exception) {
				updateDisplays();
			}
		}

		private void txtFtDelay1_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtFtDelay1_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// Lower-stage version of txtFtDelay_Leave, writing the second stage's distance in feet.
		/// </summary>
		private void txtFtDelay1_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtFtDelay1.Text;
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				userVal = Double.Parse(tempValue);
				_delayFunc1.distanceInFeet = userVal;
			} catch (Exception) {
				updateDisplays();
			}
		}

		private void txtMDelay1_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				txtMDelay1_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// Lower-stage version of txtMDelay_Leave, writing the second stage's distance in meters.
		/// </summary>
		private void txtMDelay1_Leave(object sender, EventArgs e) {
			string tempValue = "";
			try {
				double userVal;
				string text = txtMDelay1.Text;
				for (int loop = 0; loop < text.Length; loop++) {
					char c = text[loop];
					if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-') {
						tempValue += c.ToString();
					}
				}
				userVal = Double.Parse(tempValue);
				_delayFunc1.distanceInMeters = userVal;
			} catch (Exception) {
				updateDisplays();
			}
		}

		/// <summary>
		/// Shared by both link-group combos; sender decides which stage's group is used. Example:
		/// with items "None", "Stage" and "Fill", the text "Fill" selects index 2, while "Front"
		/// matches nothing and becomes the new name of the stage's current group.
		/// </summary>
		private void comboBox_Leave(object sender, EventArgs e) {
			ComboBox comboBox = (ComboBox)sender;
			bool notFound = true;
			int selectedNum = -1;
			foreach (object item in comboBox.Items) {
				// Matching compares whole item text exactly, case included, so "fill" would not
				// select "Fill" and would rename the group instead.
				if (item.ToString() == comboBox.Text)
				{
					selectedNum = comboBox.Items.IndexOf(comboBox.Text);
					notFound = false;
					break;
				}
			}
			// Text that matches no item is treated as a rename of the current link group, so
			// typing in the combo edits the group's name. With no group selected (-1) the combo
			// snaps back to "None".
			if (notFound) {
				if (comboBox == cmbLinkGroup) {
					int num = _delayFunc.linkGroup;
					if (num >= 0 && _linkManager != null) {
						if (_linkManager.NumberLinkGroups > num) {
							_linkManager.getLinkGroup(num).Name = comboBox.Text;
						}
					} else if (num == -1)
					{
						comboBox.SelectedIndex = 0;
					}
				} else {
					int num = _delayFunc1.linkGroup;
					if (num >= 0 && _linkManager != null) {
						if (_linkManager.NumberLinkGroups > num) {
							_linkManager.getLinkGroup(num).Name = comboBox.Text;
						}
					} else if (num == -1) {
						comboBox.SelectedIndex = 0;
					}
				}
			} else {
				// Re-selecting the matched item turns typed text back into a real selection.
				// SelectedIndexChanged fires only if the index differs from the current one.
				comboBox.SelectedIndex = selectedNum;
			}
		}

		private void comboBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				comboBox_Leave(sender, new EventArgs());
			}
		}

		/// <summary>
		/// The totals are display only. Leaving one redraws the computed text, so anything typed
		/// there is discarded.
		/// </summary>
		private void txtTotalDelay_Leave(object sender, EventArgs e) {
			updateDisplays();
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e) {
			if (_delayFunc != null && linkManager != null) {
				// SelectedIndex - 1 turns the combo index back into a link group number, where
				// "None" (index 0) becomes -1.
				if (linkManager.NumberLinkGroups > (cmbLinkGroup.SelectedIndex - 1)) {
					_delayFunc.linkGroup = cmbLinkGroup.SelectedIndex - 1;
					linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_delayFunc.linkGroup));
				}
			}
		}

		private void cmbLinkGroup1_SelectedIndexChanged(object sender, EventArgs e) {
			if (_delayFunc1 != null && linkManager != null) {
				if (linkManager.NumberLinkGroups > (cmbLinkGroup1.SelectedIndex - 1)) {
					_delayFunc1.linkGroup = cmbLinkGroup1.SelectedIndex - 1;
					linkGroupIcon2.showLinkGroup(_linkManager.getLinkGroup(_delayFunc1.linkGroup));
				}
			}
		}

		/// <summary>
		/// Runs both on user clicks and when the display sets Checked from the function, in which
		/// case the same value is written back.
		/// </summary>
		private void chkSubPreset_CheckedChanged(object sender, EventArgs e) {
			if (_delayFunc != null) {
				_delayFunc.SubPresetSelected = chkSubPreset.Checked;
			}
		}

		/// <summary>
		/// Lower-stage version of chkSubPreset_CheckedChanged. It does nothing while no second
		/// stage is attached.
		/// </summary>
		private void chkSubPreset2_CheckedChanged(object sender, EventArgs e) {
			if (_delayFunc1 != null) {
				_delayFunc1.SubPresetSelected = chkSubPreset2.Checked;
			}
		}
	}
}
