/*
 * Edits and monitors one ambient noise compensation function in a fixed dialog. The ANC,
 * linkManager, Access and Device properties attach the function, link groups, access rights and
 * device, and subscribe to their change events. Each event handler returns until the window handle
 * exists, re-posts itself to the UI thread with BeginInvoke when needed, and then copies the
 * model's values into scroll bars, text boxes, combo boxes and meters. User edits flow the other
 * way, from those controls straight into the function's properties. initDisplay refreshes
 * everything once the handle, the function and the link manager are all present, so the properties
 * may be set in any order, before or after the handle is created.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.AudioControls {
	public class frmANC : System.Windows.Forms.Form {

		#region Member Variables

		/// <summary>
		/// Device whose input channel names fill the mixer input combo box; it is set through
		/// Device, which rejects null.
		/// </summary>
		private DalvitraDevice			_dev = null;
		/// <summary>
		/// The function being edited; it is set only through ANC, so its event subscriptions move
		/// with it.
		/// </summary>
		private ancFunc				_anc = null;
		/// <summary>
		/// Source of the link groups listed in cmbLinkGroup; initDisplay does nothing while this is
		/// null.
		/// </summary>
		private DalvitraLinkManager	_linkManager = null;
		/// <summary>
		/// Access rights that decide which controls are enabled; onAccessChange does nothing while
		/// this is null.
		/// </summary>
		private deviceAccess		_access = null;

		private DisplayControls.Indicator indicator1;
		private DisplayControls.ReverseIndicator rIndAtten;
		private System.Windows.Forms.TextBox txtGainMax;
		private System.Windows.Forms.VScrollBar vsbGainMax;
		private System.Windows.Forms.VScrollBar vsbGainMin;
		private System.Windows.Forms.TextBox txtGainMin;
		private System.Windows.Forms.VScrollBar vsbProgRatio;
		private System.Windows.Forms.TextBox txtProgRatio;
		private System.Windows.Forms.VScrollBar vsbNoiseThr;
		private System.Windows.Forms.TextBox txtNoiseThr;
		private System.Windows.Forms.VScrollBar vsbRate;
		private System.Windows.Forms.TextBox txtRate;
		private PrineLix.DisplayControls.ledselectBtn ledselectBtn1;
        private System.Windows.Forms.CheckBox chkSubPreset;
        private System.Windows.Forms.ComboBox cmbLinkGroup;
        private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
        private PrineLix.DisplayControls.Indicator indInputLev;
        /// <summary>
        /// Upper bound of both gain scroll bars. Each bar holds the negated gain, so this bound
        /// sets the lowest gain: with Maximum 40 and Minimum -20, MaxGain and MinGain span -40 to
        /// 20 dB.
        /// </summary>
        private const int targetOffset = 40;
        private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
        private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ComboBox cmbMixInput;
		private DisplayControls.Indicator indMixerChan;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// True while _anc_onNameChange rebuilds cmbMixInput, so selection changes made during the
        /// rebuild are not written back to MixerInputChannel as if the user had chosen them.
        /// </summary>
        private bool                _blockMixChanChange        = false;

		#endregion

		#region Constructor Stuff

		public frmANC() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			BackgroundImage = ImageLibrary.Images.getGrayBackground();

            //set indicator scales
            this.vsbGainMax.Maximum = targetOffset;
            // Each scroll bar stores the negated parameter, because a vertical scroll bar's value
            // grows downward; negating makes the up arrow raise the parameter. These ranges
            // replace the designer's and must cover every value the model can report, since
            // assigning a Value outside Minimum..Maximum throws ArgumentOutOfRangeException.
            this.vsbGainMax.Minimum = -20;

            this.vsbGainMin.Maximum = targetOffset;
            this.vsbGainMin.Minimum = -20;

			// With negation, the rate bar's -6..0 range gives Rate 0..6.
			this.vsbRate.Maximum = 0;
            this.vsbRate.Minimum = -6;

            // The bar holds the negated threshold, so 0..60 allows thresholds from -60 up to 0; a
            // bar value of 35 is a threshold of -35.
            this.vsbNoiseThr.Maximum = 60;
            this.vsbNoiseThr.Minimum = 0;

			// The ratio bar's 0..-7 range maps to ProgramAudioGainRatio 0..7.
			this.vsbProgRatio.Maximum = 0;
            this.vsbProgRatio.Minimum = -7;

			//set us up the Help!
			helpProvider1.HelpNamespace = "PSSNEHelp.chm";
			// The form and every control added in InitializeComponent open the same help keyword
			// when F1 is pressed.
			helpProvider1.SetHelpKeyword(this, "DSP Func: Ambient Noise Compensation");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			helpProvider1.SetShowHelp(this, true);
			
			int	conIndex;
			for ( conIndex = 0; conIndex < Controls.Count; conIndex++ ) {
				helpProvider1.SetHelpKeyword(Controls[ conIndex ], "DSP Func: Ambient Noise Compensation");
				helpProvider1.SetHelpNavigator(Controls[ conIndex ], HelpNavigator.KeywordIndex);
				helpProvider1.SetShowHelp(Controls[ conIndex ], true);
			}
			
			// Escape closes the form whichever top-level control has focus; controls nested inside
			// those controls do not get this handler.
			foreach( Control c in Controls ) {
				c.KeyDown += new KeyEventHandler(_KeyDown);
			}

			Icon = ImageLibrary.Images.getDalvitraIcon();
        }

		private void _KeyDown(object sender, KeyEventArgs e) {
			if( e.KeyCode == Keys.Escape ) {
				Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Assigning null through the properties removes this form's handlers from the
			// function, from each link group and from the access object.
			ANC						= null;
			linkManager				= null;
			Access					= null;
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmANC));
            this.txtGainMax = new System.Windows.Forms.TextBox();
            this.vsbGainMax = new System.Windows.Forms.VScrollBar();
            this.vsbGainMin = new System.Windows.Forms.VScrollBar();
            this.txtGainMin = new System.Windows.Forms.TextBox();
            this.vsbProgRatio = new System.Windows.Forms.VScrollBar();
            this.txtProgRatio = new System.Windows.Forms.TextBox();
            this.vsbNoiseThr = new System.Windows.Forms.VScrollBar();
            this.txtNoiseThr = new System.Windows.Forms.TextBox();
            this.vsbRate = new System.Windows.Forms.VScrollBar();
            this.txtRate = new System.Windows.Forms.TextBox();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmbMixInput = new System.Windows.Forms.ComboBox();
            this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.indMixerChan = new PrineLix.DisplayControls.Indicator(true, false);
            this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.indInputLev = new PrineLix.DisplayControls.Indicator(true, false);
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.rIndAtten = new PrineLix.DisplayControls.ReverseIndicator();
            this.indicator1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.SuspendLayout();
            // 
            // txtGainMax
            // 
            this.txtGainMax.Location = new System.Drawing.Point(31, 67);
            this.txtGainMax.Name = "txtGainMax";
            this.txtGainMax.Size = new System.Drawing.Size(95, 20);
            this.txtGainMax.TabIndex = 2;
            this.txtGainMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtGainMax, "sets the maximum gain that you allow the ANC to apply \r\nto the program audio. \r\n\r" +
        "\nA typical starting value is 10 dB.\r\n");
            this.txtGainMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaxGain_KeyDown);
            this.txtGainMax.Leave += new System.EventHandler(this.txtMaxGain_Leave);
            // 
            // vsbGainMax
            // 
            this.vsbGainMax.LargeChange = 1;
            this.vsbGainMax.Location = new System.Drawing.Point(13, 66);
            this.vsbGainMax.Name = "vsbGainMax";
            this.vsbGainMax.Size = new System.Drawing.Size(16, 23);
            this.vsbGainMax.TabIndex = 4;
            this.vsbGainMax.ValueChanged += new System.EventHandler(this.vsbMaxGain_ValueChanged);
            // 
            // vsbGainMin
            // 
            this.vsbGainMin.LargeChange = 1;
            this.vsbGainMin.Location = new System.Drawing.Point(13, 117);
            this.vsbGainMin.Name = "vsbGainMin";
            this.vsbGainMin.Size = new System.Drawing.Size(16, 23);
            this.vsbGainMin.TabIndex = 8;
            this.vsbGainMin.ValueChanged += new System.EventHandler(this.vsbMinGain_ValueChanged);
            // 
            // txtGainMin
            // 
            this.txtGainMin.Location = new System.Drawing.Point(31, 118);
            this.txtGainMin.Name = "txtGainMin";
            this.txtGainMin.Size = new System.Drawing.Size(95, 20);
            this.txtGainMin.TabIndex = 7;
            this.txtGainMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtGainMin, resources.GetString("txtGainMin.ToolTip"));
            this.txtGainMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMinGain_KeyDown);
            this.txtGainMin.Leave += new System.EventHandler(this.txtMinGain_Leave);
            // 
            // vsbProgRatio
            // 
            this.vsbProgRatio.LargeChange = 1;
            this.vsbProgRatio.Location = new System.Drawing.Point(8, 367);
            this.vsbProgRatio.Name = "vsbProgRatio";
            this.vsbProgRatio.Size = new System.Drawing.Size(16, 23);
            this.vsbProgRatio.TabIndex = 12;
            this.vsbProgRatio.ValueChanged += new System.EventHandler(this.vsbProgRatio_ValueChanged);
            // 
            // txtProgRatio
            // 
            this.txtProgRatio.BackColor = System.Drawing.SystemColors.Window;
            this.txtProgRatio.Location = new System.Drawing.Point(26, 368);
            this.txtProgRatio.Name = "txtProgRatio";
            this.txtProgRatio.ReadOnly = true;
            this.txtProgRatio.Size = new System.Drawing.Size(95, 20);
            this.txtProgRatio.TabIndex = 11;
            this.txtProgRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtProgRatio, resources.GetString("txtProgRatio.ToolTip"));
            // 
            // vsbNoiseThr
            // 
            this.vsbNoiseThr.LargeChange = 1;
            this.vsbNoiseThr.Location = new System.Drawing.Point(8, 323);
            this.vsbNoiseThr.Maximum = 0;
            this.vsbNoiseThr.Minimum = -100;
            this.vsbNoiseThr.Name = "vsbNoiseThr";
            this.vsbNoiseThr.Size = new System.Drawing.Size(16, 23);
            this.vsbNoiseThr.TabIndex = 10;
            this.vsbNoiseThr.ValueChanged += new System.EventHandler(this.vsbNoiseThres_ValueChanged);
            // 
            // txtNoiseThr
            // 
            this.txtNoiseThr.Location = new System.Drawing.Point(26, 324);
            this.txtNoiseThr.Name = "txtNoiseThr";
            this.txtNoiseThr.Size = new System.Drawing.Size(95, 20);
            this.txtNoiseThr.TabIndex = 9;
            this.txtNoiseThr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtNoiseThr, resources.GetString("txtNoiseThr.ToolTip"));
            this.txtNoiseThr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtThrBelowTarget_KeyDown);
            this.txtNoiseThr.Leave += new System.EventHandler(this.txtThrBelowTarget_Leave);
            // 
            // vsbRate
            // 
            this.vsbRate.LargeChange = 1;
            this.vsbRate.Location = new System.Drawing.Point(13, 162);
            this.vsbRate.Maximum = 6;
            this.vsbRate.Name = "vsbRate";
            this.vsbRate.Size = new System.Drawing.Size(16, 23);
            this.vsbRate.TabIndex = 16;
            this.vsbRate.ValueChanged += new System.EventHandler(this.vsbRate_ValueChanged);
            // 
            // txtRate
            // 
            this.txtRate.Location = new System.Drawing.Point(31, 163);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new System.Drawing.Size(95, 20);
            this.txtRate.TabIndex = 15;
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRate, "Gain Change Rate is the rate at which the ANC will change the gain\r\nas measured in" +
        " seconds per dB.  \r\n\r\nA typical starting value is 2 seconds/dB.\r\n");
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.Location = new System.Drawing.Point(113, 22);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(143, 17);
            this.chkSubPreset.TabIndex = 279;
            this.chkSubPreset.Text = "Selected for sub-presets";
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.Visible = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Location = new System.Drawing.Point(13, 202);
            this.cmbLinkGroup.MaxLength = 10;
            this.cmbLinkGroup.Name = "cmbLinkGroup";
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(113, 21);
            this.cmbLinkGroup.TabIndex = 298;
            this.cmbLinkGroup.TabStop = false;
            this.cmbLinkGroup.Text = "Link Group";
            this.toolTip1.SetToolTip(this.cmbLinkGroup, "Link Group to which this Auto Leveler is assigned. \r\nAll AutoLevelers on the same" +
        " link Group will be given the same\r\nparameters and will track each others param" +
        "eter changes.");
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            this.cmbLinkGroup.Leave += new System.EventHandler(this.cmbLinkGroup_Leave);
            this.cmbLinkGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup_KeyDown);
            // 
            // cmbMixInput
            // 
            this.cmbMixInput.Location = new System.Drawing.Point(8, 279);
            this.cmbMixInput.Name = "cmbMixInput";
            this.cmbMixInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbMixInput.Size = new System.Drawing.Size(113, 21);
            this.cmbMixInput.TabIndex = 19;
            this.toolTip1.SetToolTip(this.cmbMixInput, resources.GetString("cmbMixInput.ToolTip"));
            this.cmbMixInput.SelectedIndexChanged += new System.EventHandler(this.cmbMixInput_SelectedIndexChanged);
            // 
            // ledselectBtn1
            // 
            this.ledselectBtn1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ledselectBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ledselectBtn1.checkedColor = System.Drawing.Color.Green;
            this.ledselectBtn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ledselectBtn1.IsBypassButton = true;
            this.ledselectBtn1.Location = new System.Drawing.Point(175, 45);
            this.ledselectBtn1.Name = "ledselectBtn1";
            this.ledselectBtn1.Size = new System.Drawing.Size(72, 24);
            this.ledselectBtn1.TabIndex = 278;
            this.ledselectBtn1.TabStop = false;
            this.ledselectBtn1.Text = "Bypass";
            this.ledselectBtn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.ledselectBtn1, "Bypass the AutoLeveler");
            this.ledselectBtn1.uncheckedColor = System.Drawing.Color.White;
            this.ledselectBtn1.UseVisualStyleBackColor = false;
            this.ledselectBtn1.CheckedChanged += new System.EventHandler(this.ledselectBtn1_CheckedChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "";
            // 
            // indMixerChan
            // 
            this.indMixerChan.ClipColor = System.Drawing.Color.Red;
            this.indMixerChan.LedColor = System.Drawing.Color.GreenYellow;
            this.indMixerChan.Location = new System.Drawing.Point(157, 265);
            this.indMixerChan.Maximum = 60;
            this.indMixerChan.Name = "indMixerChan";
            this.indMixerChan.Size = new System.Drawing.Size(24, 128);
            this.indMixerChan.TabIndex = 306;
            this.indMixerChan.Threshold = 40;
            this.indMixerChan.ThresholdColor = System.Drawing.Color.Yellow;
            this.indMixerChan.Value = 0;
            // 
            // linkGroupIcon1
            // 
            this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
            this.linkGroupIcon1.Location = new System.Drawing.Point(34, 205);
            this.linkGroupIcon1.Name = "linkGroupIcon1";
            this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
            this.linkGroupIcon1.TabIndex = 305;
            // 
            // indInputLev
            // 
            this.indInputLev.ClipColor = System.Drawing.Color.Red;
            this.indInputLev.LedColor = System.Drawing.Color.GreenYellow;
            this.indInputLev.Location = new System.Drawing.Point(157, 86);
            this.indInputLev.Maximum = 60;
            this.indInputLev.Name = "indInputLev";
            this.indInputLev.Size = new System.Drawing.Size(24, 128);
            this.indInputLev.TabIndex = 302;
            this.indInputLev.Threshold = 40;
            this.indInputLev.ThresholdColor = System.Drawing.Color.Yellow;
            this.indInputLev.Value = 0;
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(139, 399);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
            this.dalvitraLogo1.TabIndex = 300;
            this.dalvitraLogo1.TabStop = false;
            // 
            // rIndAtten
            // 
            this.rIndAtten.ClipColor = System.Drawing.Color.Red;
            this.rIndAtten.LedColor = System.Drawing.Color.Red;
            this.rIndAtten.Location = new System.Drawing.Point(213, 129);
            this.rIndAtten.Maximum = 40;
            this.rIndAtten.Name = "rIndAtten";
            this.rIndAtten.Size = new System.Drawing.Size(24, 86);
            this.rIndAtten.TabIndex = 1;
            this.rIndAtten.Threshold = 15;
            this.rIndAtten.ThresholdColor = System.Drawing.Color.Yellow;
            this.rIndAtten.Value = 40;
            // 
            // indicator1
            // 
            this.indicator1.ClipColor = System.Drawing.Color.Red;
            this.indicator1.LedColor = System.Drawing.Color.GreenYellow;
            this.indicator1.Location = new System.Drawing.Point(213, 84);
            this.indicator1.Maximum = 20;
            this.indicator1.Name = "indicator1";
            this.indicator1.Size = new System.Drawing.Size(24, 48);
            this.indicator1.TabIndex = 0;
            this.indicator1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indicator1.Value = 20;
            // 
            // frmANC
            // 
            this.ClientSize = new System.Drawing.Size(259, 423);
            this.Controls.Add(this.indMixerChan);
            this.Controls.Add(this.linkGroupIcon1);
            this.Controls.Add(this.indInputLev);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.cmbLinkGroup);
            this.Controls.Add(this.ledselectBtn1);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.cmbMixInput);
            this.Controls.Add(this.vsbRate);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.vsbProgRatio);
            this.Controls.Add(this.txtProgRatio);
            this.Controls.Add(this.vsbNoiseThr);
            this.Controls.Add(this.txtNoiseThr);
            this.Controls.Add(this.vsbGainMin);
            this.Controls.Add(this.txtGainMin);
            this.Controls.Add(this.vsbGainMax);
            this.Controls.Add(this.txtGainMax);
            this.Controls.Add(this.rIndAtten);
            this.Controls.Add(this.indicator1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmANC";
            this.toolTip1.SetToolTip(this, "sets the minimum gain that you allow the ANC to apply to the program audio.  \r\n\r" +
        "\nA typical starting value is -20 dB.");
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Form Specific Functions

		/// <summary>
		/// Handlers skip their work until the handle exists, so the first full refresh happens
		/// here. If ANC or linkManager is still null at this point, the later of those two setters
		/// does the refresh instead.
		/// </summary>
		protected override void OnHandleCreated( EventArgs e ) {
			base.OnHandleCreated(e);
			initDisplay();
		}
		#endregion
		
		#region dspFunc Callback Handling & Bindings

		/// <summary>
		/// A new device repopulates the mixer input list from its input names. That only happens if
		/// ANC is already set and the handle exists; otherwise initDisplay covers it later.
		/// </summary>
		public DalvitraDevice Device {
			set {
				if( value == null ) {
					throw new ArgumentNullException( "The device this form belongs to cannot be null.");
				}
				
				_dev = value;
				_anc_onNameChange();
			}
			get {
				return _dev;
			}
		}

		/// <summary>
		/// Handlers are removed from the old function before the field changes and added to the new
		/// one afterwards, so only one function drives this form. initDisplay runs before the
		/// handlers are attached. Assigning null only detaches.
		/// </summary>
		public ancFunc ANC {
			set {
				if( _anc != null ) {
                    _anc.onBypassChange -= new delegateUIEvent(_autoLev_onBypassChange);
                    _anc.onGainChange -= new delegateUIEvent(_anc_onGainChange);
					_anc.onRateChange -= new delegateUIEvent(_anc_onRateChange);
					_anc.onMixerChanChange -= new delegateUIEvent(_anc_onMixerChanChange);
                    _anc.onNameChange -= new delegateUIEvent(_anc_onNameChange);
					_anc.onNoiseThreshChange -= new delegateUIEvent(_anc_onNoiseThreshChange);
                    _anc.onMeterTypeChange -= new delegateUIEvent(_autoLev_onMeterTypeChange);
                    _anc.onMeterChange -= new delegateUIEvent(_autoLev_onMeterChange);
                    _anc.linkGroupChange -= new delegateUIEvent(_autoLev_linkGroupChange);
                    _anc.onSubPresetSelectedChange -= new delegateUIEvent(_autoLev_onSubPresetSelectedChange);
                }

				_anc = value;

				if( _anc != null ) {
					initDisplay();
                    _anc.onBypassChange += new delegateUIEvent(_autoLev_onBypassChange);
                    _anc.onGainChange += new delegateUIEvent(_anc_onGainChange);
					_anc.onRateChange += new delegateUIEvent(_anc_onRateChange);
					_anc.onMixerChanChange += new delegateUIEvent(_anc_onMixerChanChange);
                    _anc.onNameChange += new delegateUIEvent(_anc_onNameChange);
					_anc.onNoiseThreshChange += new delegateUIEvent(_anc_onNoiseThreshChange);
                    _anc.onMeterTypeChange += new delegateUIEvent(_autoLev_onMeterTypeChange);
                    _anc.onMeterChange += new delegateUIEvent(_autoLev_onMeterChange);
                    _anc.linkGroupChange += new delegateUIEvent(_autoLev_linkGroupChange);
                    _anc.onSubPresetSelectedChange += new delegateUIEvent(_autoLev_onSubPresetSelectedChange);
				}
			}
			get {
				return _anc;
			}
		}

		/// <summary>
		/// The bar gets the negated threshold, and the int cast drops any fraction (-35.5 becomes
		/// 35). The text uses the unit of the function's current meter type, and any meter type
		/// outside the three cases leaves the text unchanged.
		/// </summary>
		private void _anc_onNoiseThreshChange() {
			if( _anc == null || !IsHandleCreated || IsDisposed ) return;
			if( InvokeRequired ) {
				BeginInvoke(new delegateUIEvent(_anc_onNoiseThreshChange));
				return;
			}
			
			vsbNoiseThr.Value = (int)(-1 * _anc.NoiseThreshold);

			switch( _anc.MeterType ) {
				case CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
				// The offsets convert from dBFS: dBu adds 20 and VU adds 16. For example, -30 dBFS
				// shows as -10 dBu, or as -14 VU.
				txtNoiseThr.Text = (_anc.NoiseThreshold + 20) + " dBu";
				break;
				
				case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
				txtNoiseThr.Text = _anc.NoiseThreshold + " dBFS";
				break;
				
				case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
				txtNoiseThr.Text = (_anc.NoiseThreshold + 16) + " VU";
				break;
			}
		}

		/// <summary>
		/// Rebuilds the mixer input list with one item per device input index, then reselects the
		/// function's channel. The flag is raised around the rebuild so that these programmatic
		/// selection changes are not sent back as a user choice.
		/// </summary>
		private void _anc_onNameChange() {
			if( _anc == null || _dev == null || !IsHandleCreated || IsDisposed ) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(_anc_onNameChange) );
				return;
			}
			
            _blockMixChanChange = true;

			cmbMixInput.Items.Clear();
			for( int chCnt = 0; chCnt < _dev.numberInputChannels(); chCnt++ ) {
				cmbMixInput.Items.Add(_dev.Inputs(chCnt).Name);
			}

			_anc_onMixerChanChange();

            _blockMixChanChange = false;
		}

		/// <summary>
		/// MixerInputChannel is used directly as the list index. If it is not below Items.Count,
		/// for example channel 8 on a device with 8 inputs, the current selection is left as it is.
		/// </summary>
		private void _anc_onMixerChanChange() {
			if( _anc == null || !IsHandleCreated || IsDisposed ) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(_anc_onMixerChanChange) );
				return;
			}
			
			if( cmbMixInput.Items.Count > _anc.MixerInputChannel ) {
				cmbMixInput.SelectedIndex = _anc.MixerInputChannel;
			}
		}

		/// <summary>
		/// Rate and the program/ambient gain ratio are both refreshed on the rate event. The bars
		/// take the negated values, while the texts show RateTo1 and GainRaioTo1 rather than the
		/// raw values.
		/// </summary>
		private void _anc_onRateChange() {
			if( _anc == null || !IsHandleCreated || IsDisposed ) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(_anc_onRateChange) );
				return;
			}
			
			vsbRate.Value = -1 * _anc.Rate;
			txtRate.Text = _anc.RateTo1 + " s/dB";

			vsbProgRatio.Value = -1 * _anc.ProgramAudioGainRatio;
			txtProgRatio.Text = _anc.GainRaioTo1 + ":1";
		}

		/// <summary>
		/// Both gain bars and both texts refresh together: a MaxGain of 10 sets vsbGainMax to -10
		/// and shows "10 dB". The text boxes' Leave handlers call this to restore the formatted
		/// text when the typed value equals the current one.
		/// </summary>
		private void _anc_onGainChange() {
			if( _anc == null || !IsHandleCreated || IsDisposed ) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(_anc_onGainChange) );
				return;
			}
			
			vsbGainMax.Value = -1 * _anc.MaxGain;
			vsbGainMin.Value = -1 * _anc.MinGain;

			txtGainMax.Text = _anc.MaxGain + " dB";
			txtGainMin.Text = _anc.MinGain + " dB";

		}

        /// <summary>
        /// Both the noise threshold text and the painted scale labels depend on MeterType, so the
        /// text is rebuilt and the form is invalidated to repaint the labels.
        /// </summary>
        private void _autoLev_onMeterTypeChange() {
            if (_anc == null || !IsHandleCreated || IsDisposed) return;
            if (InvokeRequired) {
                BeginInvoke(new delegateUIEvent(_autoLev_onMeterTypeChange));
                return;
            }

            _anc_onNoiseThreshChange();
            Invalidate();
        }

        /// <summary>
        /// Requires the handle, the function and the link manager. Order matters here: the link
        /// group list is filled before _autoLev_linkGroupChange selects from it, and
        /// _anc_onNameChange fills the mixer input list before any selection is made in it.
        /// </summary>
        private void initDisplay() {
			if( !IsHandleCreated || _anc == null || _linkManager == null ) return;

            chkSubPreset.Visible = _anc.SubPresetSupported;

            frmAutoLeveler_onLinkNameChange();

			_anc_onNameChange();
			_anc_onMixerChanChange();
            _autoLev_linkGroupChange();
			_anc_onRateChange();
			_anc_onNoiseThreshChange();
			_autoLev_onBypassChange();
            _autoLev_onMeterChange();
			_anc_onGainChange();
        }

        /// <summary>
        /// Unlike the other handlers, this one posts through BeginInvoke every time, even on the UI
        /// thread, instead of checking InvokeRequired; the posted call then copies
        /// SubPresetSelected into the checkbox.
        /// </summary>
        private void _autoLev_onSubPresetSelectedChange() {
            if (IsHandleCreated && !IsDisposed) {
                BeginInvoke(new EventHandler(_onSubPresetSelectedChange));
            }
        }

        private void _onSubPresetSelectedChange(object sender, EventArgs e) {
			if( _anc != null ) {
                chkSubPreset.Checked = _anc.SubPresetSelected;
			}
        }

		/// <summary>
		/// onAccessChange runs once on assignment, before the handler is attached, so the controls
		/// reflect the new rights at once. Assigning null only detaches.
		/// </summary>
		public deviceAccess Access {
			get { 
				return _access;
			}
			set {
				if( _access != null ) {
					_access.AccessChange -= 
						new delegateUIEvent(onAccessChange);
				}
				
				_access = value;

				if( _access != null ) {
					onAccessChange();
					_access.AccessChange += 
						new delegateUIEvent(onAccessChange);
				}
			}
		}
		#endregion
		
		#region Link Manager & Link Group related Tools
		
		/// <summary>
		/// Handlers are attached to each link group present when the manager is assigned, and
		/// removed from each group present when the manager is replaced. initDisplay runs before
		/// the handlers are attached.
		/// </summary>
		public DalvitraLinkManager linkManager {
			get {
				return _linkManager;
			}
			set {
				if( _linkManager != null ) {
					for( int i = 0; i < _linkManager.NumberLinkGroups; i++ ) {
						_linkManager.getLinkGroup(i).onNameChange -=
							new delegateUIEvent(frmAutoLeveler_onLinkNameChange);
					}
				}
				
				_linkManager = value;

				if( _linkManager != null ) {
					initDisplay();
					
					for( int i = 0; i < _linkManager.NumberLinkGroups; i++ ) {
						_linkManager.getLinkGroup(i).onNameChange +=
							new delegateUIEvent(frmAutoLeveler_onLinkNameChange);
					}
				}
			}
		}

		/// <summary>
		/// Combo index 0 is "None", so group n sits at index n+1 and linkGroup -1 selects "None";
		/// for example, linkGroup 2 selects index 3. An index past the end of the list leaves the
		/// selection alone, but the icon is updated from the manager either way.
		/// </summary>
		private void _autoLev_linkGroupChange() {
			if( !IsHandleCreated || IsDisposed || _anc == null || _linkManager == null ) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(_autoLev_linkGroupChange) );
				return;
			}
			
			if( cmbLinkGroup.Items.Count > _anc.linkGroup+1 ) {
				cmbLinkGroup.SelectedIndex = _anc.linkGroup+1;
			}

			linkGroupIcon1.showLinkGroup( _linkManager.getLinkGroup(_anc.linkGroup) );
		}
		#endregion

		#region Button Callbacks and related Functions

		/// <summary>
		/// Mirrors Bypass in the button. The button's CheckedChanged handler writes Bypass back, so
		/// any echo carries the value that was just read.
		/// </summary>
		private void _autoLev_onBypassChange() {
			if( !IsHandleCreated || IsDisposed || _anc == null ) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(_autoLev_onBypassChange) );
				return;
			}
			
			ledselectBtn1.Checked = _anc.Bypass;
		}

		/// <summary>
		/// Both level meters run 0..60 with a +40 offset, so -12.4 dBu rounds to -12 and shows as
		/// 28, and +20 dBu reaches the top. indInputLev takes Meter_Chan_dBu and indMixerChan takes
		/// Meter_input_dBu.
		/// </summary>
		private void _autoLev_onMeterChange() {
            if (!IsHandleCreated || IsDisposed || _anc == null) return;
            if (InvokeRequired) {
                BeginInvoke(new delegateUIEvent(_autoLev_onMeterChange));
                return;
            }

            indInputLev.Value = (int)(Math.Round(_anc.Meter_Chan_dBu) + 40);
            indMixerChan.Value = (int)(Math.Round(_anc.Meter_input_dBu) + 40);

            // Gain is split across two meters. A cut of -7.6 dB rounds to 8 on rIndAtten with
            // indicator1 at 0, while a boost of 5.2 dB shows 5 on indicator1 with rIndAtten at 0.
            // Math.Round rounds halves to even, so 2.5 shows as 2.
            if (_anc.Meter_gain_dB < 0) {
                rIndAtten.Value = -1 * (int)Math.Round(_anc.Meter_gain_dB);
                indicator1.Value = 0;
            } else {
                indicator1.Value = (int)Math.Round(_anc.Meter_gain_dB);
                rIndAtten.Value = 0;
            }
        }

		
		/// <summary>
		/// Runs whenever any subscribed group's name changes. It rebuilds the list from scratch as
		/// "None" followed by each group name in index order, then selects linkGroup+1, or "None"
		/// when that index is past the end of the list.
		/// </summary>
		private void frmAutoLeveler_onLinkNameChange() {
			if( IsDisposed || !IsHandleCreated || _linkManager==null || _anc == null ) { return; }
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(frmAutoLeveler_onLinkNameChange) );
				return;
			}
			
			cmbLinkGroup.Items.Clear();
			cmbLinkGroup.Items.Add("None");
			if( _linkManager != null ) {
				for( int lk = 0; lk < _linkManager.NumberLinkGroups; lk++ ) {
					cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(lk).Name);
				}
			}
				
			if( _anc.linkGroup+1 < cmbLinkGroup.Items.Count ) {
				cmbLinkGroup.SelectedIndex = _anc.linkGroup+1;
			} else {
				cmbLinkGroup.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// A single right, Audio_Parameter_Access, enables or disables every editable control,
		/// including bypass and link group. Chan_Control for this function's channel type only sets
		/// the colour of the link icon.
		/// </summary>
		private void onAccessChange() {
			if( !IsHandleCreated || IsDisposed || _access == null || _anc == null) return;
			if( InvokeRequired ) {
				BeginInvoke( new delegateUIEvent(onAccessChange) );
				return;
			}
			
			bool chanAccess = _access.Chan_Control(_anc.ChannelType);

			linkGroupIcon1.BackColor = 
				(chanAccess) ? ImageLibrary.Images.ENABLED_COLOR : ImageLibrary.Images.DISABLED_COLOR;
			
			txtProgRatio.Enabled = _access.Audio_Parameter_Access;
			txtGainMin.Enabled = _access.Audio_Parameter_Access;
			txtRate.Enabled = _access.Audio_Parameter_Access;
			txtGainMax.Enabled = _access.Audio_Parameter_Access;
			txtNoiseThr.Enabled = _access.Audio_Parameter_Access;
			cmbMixInput.Enabled = _access.Audio_Parameter_Access;
			cmbLinkGroup.Enabled = _access.Audio_Parameter_Access;
			vsbProgRatio.Enabled = _access.Audio_Parameter_Access;
			vsbGainMin.Enabled = _access.Audio_Parameter_Access;
			vsbRate.Enabled = _access.Audio_Parameter_Access;
			vsbGainMax.Enabled = _access.Audio_Parameter_Access;
			vsbNoiseThr.Enabled = _access.Audio_Parameter_Access;
			ledselectBtn1.Enabled = _access.Audio_Parameter_Access;

			// While disconnected, the gain, attenuation and input level meters are set to 0
			// instead of keeping their last readings.
			if( !_access.Connected ) {
				indicator1.Value = 0;
                rIndAtten.Value = 0;
				indInputLev.Value = 0;
			}
			
			linkGroupIcon1.BackColor = 
				(chanAccess) ? ImageLibrary.Images.ENABLED_COLOR : ImageLibrary.Images.DISABLED_COLOR;
		}


		/// <summary>
		/// The right-click menu needs an access object, a function and the software clipboard, plus
		/// any one of the four rights tested. The Bypass and sub-preset items appear only if the
		/// function supports them. Paste appears only when the clipboard holds the marker pair
		/// written by onCopyClick with this same function type, so a copy of a different type
		/// cannot be pasted here.
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e ) {
			if( e.Button == MouseButtons.Right && _access != null && _anc != null && clipboard.SoftwareClipboard != null ) {
				if( _access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_anc.ChannelType) ) {
					ContextMenuStrip popMenu = new ContextMenuStrip();
					
					if( _anc.SupportsBypass ) { 
						ToolStripMenuItem bypassItem = new ToolStripMenuItem("Bypass",null,onBypassClick);
						bypassItem.Checked = _anc.Bypass;
						popMenu.Items.Add(bypassItem);
					}
                    if (_anc.SubPresetSupported) {
                        ToolStripMenuItem subPreAddItem = new ToolStripMenuItem("Selected for sub-preset", null, onSubPreAddClick);
                        subPreAddItem.Checked = _anc.SubPresetSelected;
                        ToolStripSeparator sep = new ToolStripSeparator();
                        popMenu.Items.Add(subPreAddItem);
                        popMenu.Items.Add(sep);
                    }

					ToolStripMenuItem copyFunc = new ToolStripMenuItem("Copy Function",null,onCopyClick);
					ToolStripMenuItem pasteFunc = new ToolStripMenuItem("Paste Function",null,onPasteClick);

					popMenu.Items.Add(copyFunc);
					
                    if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function") {
                        if (clipboard.SoftwareClipboard.ClipboardString2 == _anc.type.ToString()) {
                            popMenu.Items.Add(pasteFunc);
                        }
                    }

					// The click point is in form coordinates and is converted to screen
					// coordinates for Show.
					popMenu.Show( PointToScreen( new Point(e.X, e.Y) ) );
				}
			}
		}
		
		/// <summary>
		/// Toggles Bypass on the function directly rather than through the button.
		/// </summary>
		private void onBypassClick( object sender, EventArgs e ) {
			if( _anc != null ) {
				_anc.Bypass = !_anc.Bypass;
			}
		}

        private void onSubPreAddClick(object sender, EventArgs e) {
            if (_anc != null) {
                _anc.SubPresetSelected = !_anc.SubPresetSelected;
            }
        }

        /// <summary>
        /// Holds the clipboard lock while the function writes itself as UTF-8 into a new clipboard
        /// stream and both marker strings are set. OnMouseUp compares these markers before it
        /// offers Paste.
        /// </summary>
        private void onCopyClick(object sender, EventArgs e) {
            if (_anc != null && clipboard.SoftwareClipboard != null) {
                clipboard.SoftwareClipboard.acquireLock();

                _anc.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());

                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _anc.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }

        /// <summary>
        /// The lock is released in finally, so a load that throws does not leave it held.
        /// </summary>
        private void onPasteClick(object sender, EventArgs e) {
            if (_anc != null && clipboard.SoftwareClipboard != null) {
                clipboard.SoftwareClipboard.acquireLock();
                try {
                    _anc.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                } finally {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        #endregion

        #region onPaint
        /// <summary>
        /// Field labels are drawn 13 pixels above their controls, mostly aligned to the left edge
        /// of txtGainMax. The gain scale beside indicator1 runs from +20 to -40 across the boost
        /// meter and the attenuation meter below it.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e ) {
			using( Brush labelBrush = new SolidBrush( ImageLibrary.Images.LABEL_COLOR ) ) {
				e.Graphics.DrawString( "Ambient Noise Compensation", ImageLibrary.Images.TITLE_FONT, labelBrush, 10, 2 );

				e.Graphics.DrawString( "Max Gain:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					txtGainMax.Location.X, txtGainMax.Location.Y - 13 );
					
				e.Graphics.DrawString( "Min/Base Gain:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					txtGainMax.Location.X, txtGainMin.Location.Y - 13 );
					
				e.Graphics.DrawString( "Link Group:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					txtGainMax.Location.X, cmbLinkGroup.Location.Y - 13 );

				e.Graphics.DrawString( "Mixer Input Channel:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					txtGainMax.Location.X-20, cmbMixInput.Location.Y - 13 );

				e.Graphics.DrawString( "Gain Change Rate:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					txtRate.Location.X, txtRate.Location.Y - 13 );

				e.Graphics.DrawString( "Noise Threshold:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					vsbNoiseThr.Location.X+2, txtNoiseThr.Location.Y - 13 );

				e.Graphics.DrawString( "Prog./Amb. Gain Ratio:", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush,
					vsbProgRatio.Location.X+2, txtProgRatio.Location.Y - 13 );

                e.Graphics.DrawString("Attenuation (dB)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush, indicator1.Location.X - 19, rIndAtten.Location.Y + rIndAtten.Height + 4);
                e.Graphics.DrawString("+20", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 0);
                e.Graphics.DrawString("+10", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 19);
                e.Graphics.DrawString("0dB", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 40);
                e.Graphics.DrawString("-10", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 65);
                e.Graphics.DrawString("-20", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 83);
                e.Graphics.DrawString("-30", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 104);
                e.Graphics.DrawString("-40", ImageLibrary.Images.AXIS_FONT, labelBrush, indicator1.Location.X + indicator1.Width + 2, indicator1.Location.Y + 124);

				if( _anc != null ) {
					e.Graphics.DrawString( "Input", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indInputLev.Location.X-10, indInputLev.Location.Y-20 );
				}

				// These scale labels depend on MeterType and match the +40 meter offset: the top
				// of the 0..60 meter is +20 dBu, which is 0 dBFS and +16 VU, and each 20 pixels
				// down is 10 dB lower.
				if( _anc != null )
				switch( _anc.MeterType ) {
					case CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
					e.Graphics.DrawString( "Level (dBu)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indInputLev.Location.X-10, indInputLev.Location.Y-10 );
	
					e.Graphics.DrawString( "+20", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 2 );
					e.Graphics.DrawString( "+10", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 20 );
					e.Graphics.DrawString( "0", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 40 );
					e.Graphics.DrawString( "-10", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 60 );
					e.Graphics.DrawString( "-20", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 80 );
					e.Graphics.DrawString( "-30", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 100 );
					e.Graphics.DrawString( "-40", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 120 );
					break;
					
					case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
					e.Graphics.DrawString( "Level (dBFS)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indInputLev.Location.X-10, indInputLev.Location.Y-10 );
	
					e.Graphics.DrawString( "  0", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 2 );
					e.Graphics.DrawString( "-10", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 20 );
					e.Graphics.DrawString( "-20", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 40 );
					e.Graphics.DrawString( "-30", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 60 );
					e.Graphics.DrawString( "-40", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 80 );
					e.Graphics.DrawString( "-50", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 100 );
					e.Graphics.DrawString( "-60", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 120 );
					break;
					
					case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
					e.Graphics.DrawString( "Level (VU)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indInputLev.Location.X-10, indInputLev.Location.Y-10 );
	
					e.Graphics.DrawString( "+16", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 2 );
					e.Graphics.DrawString( " +6", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 20 );
					e.Graphics.DrawString( "-4", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 40 );
					e.Graphics.DrawString( "-14", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 60 );
					e.Graphics.DrawString( "-24", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 80 );
					e.Graphics.DrawString( "-34", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 100 );
					e.Graphics.DrawString( "-44", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indInputLev.Location.X+indInputLev.Width+2, indInputLev.Location.Y + 120 );
					break;
				}

				// The separator line and the "Ambient Noise" heading sit at fixed offsets above
				// cmbMixInput, so moving that combo box moves the section header with it.
				if( _anc != null ) {
					e.Graphics.DrawLine( Pens.Black, 0, cmbMixInput.Location.Y-38,
							Width, cmbMixInput.Location.Y-38 );
				}
				
				e.Graphics.DrawString( "Ambient Noise", ImageLibrary.Images.BOLD_LABEL_FONT, labelBrush, 8,
						cmbMixInput.Location.Y-33 );
					
				// The same three scales as the input meter, drawn here for the averaged noise
				// meter.
				if( _anc != null )
				switch( _anc.MeterType ) {
					case CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
					e.Graphics.DrawString( "Avg. Noise (dBu)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indMixerChan.Location.X-10, indMixerChan.Location.Y-10 );
	
					e.Graphics.DrawString( "+20", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 2 );
					e.Graphics.DrawString( "+10", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 20 );
					e.Graphics.DrawString( "0", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 40 );
					e.Graphics.DrawString( "-10", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 60 );
					e.Graphics.DrawString( "-20", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 80 );
					e.Graphics.DrawString( "-30", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 100 );
					e.Graphics.DrawString( "-40", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 120 );
					break;
					
					case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
					e.Graphics.DrawString( "Avg. Noise (dBFS)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indMixerChan.Location.X-10, indMixerChan.Location.Y-10 );

					e.Graphics.DrawString( "  0", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 2 );
					e.Graphics.DrawString( "-10", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 20 );
					e.Graphics.DrawString( "-20", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 40 );
					e.Graphics.DrawString( "-30", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 60 );
					e.Graphics.DrawString( "-40", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 80 );
					e.Graphics.DrawString( "-50", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 100 );
					e.Graphics.DrawString( "-60", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 120 );
					break;
					
					case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
					e.Graphics.DrawString( "Avg. Noise (VU)", ImageLibrary.Images.AXIS_LABEL_FONT, labelBrush,
							indMixerChan.Location.X-10, indMixerChan.Location.Y-10 );
	
					e.Graphics.DrawString( "+16", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 2 );
					e.Graphics.DrawString( " +6", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 20 );
					e.Graphics.DrawString( "-4", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 40 );
					e.Graphics.DrawString( "-14", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 60 );
					e.Graphics.DrawString( "-24", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 80 );
					e.Graphics.DrawString( "-34", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 100 );
					e.Graphics.DrawString( "-44", ImageLibrary.Images.AXIS_FONT, labelBrush,
							indMixerChan.Location.X+indMixerChan.Width+2, indMixerChan.Location.Y + 120 );
					break;
				}
			}
			
            base.OnPaint(e);
        }
		#endregion
		
		#region Scroll Bar Callbacks

		/// <summary>
		/// Scroll bar values are negated back into the model, undoing the negation in the refresh
		/// handlers: a bar value of 35 sets NoiseThreshold to -35.
		/// </summary>
		private void vsbNoiseThres_ValueChanged(object sender, EventArgs e) {
			if( _anc != null ) { _anc.NoiseThreshold = (float)(-1 * vsbNoiseThr.Value); }
        }

		/// <summary>
		/// A vsbGainMax value of -10 sets MaxGain to 10.
		/// </summary>
		private void vsbMaxGain_ValueChanged(object sender, EventArgs e) {
			if( _anc != null ) {
				_anc.MaxGain = -1 * vsbGainMax.Value;
			}
		}

		private void vsbRate_ValueChanged(object sender, EventArgs e) {
			if( _anc != null ) {
				_anc.Rate = -1 * vsbRate.Value;
			}
		}

		private void vsbMinGain_ValueChanged(object sender, EventArgs e) {
			if( _anc != null ) {
				_anc.MinGain = -1 * vsbGainMin.Value;
			}
		}

		private void vsbProgRatio_ValueChanged(object sender, EventArgs e) {
			if( _anc != null ) {
				_anc.ProgramAudioGainRatio = -1 * vsbProgRatio.Value;
			}
		}
		#endregion
		
		#region Combo box Callbacks

		/// <summary>
		/// Skipped while _anc_onNameChange rebuilds the list, so only selections made outside the
		/// rebuild reach MixerInputChannel.
		/// </summary>
		private void cmbMixInput_SelectedIndexChanged(object sender, EventArgs e) {
			if( _anc != null && !_blockMixChanChange) {
				_anc.MixerInputChannel = cmbMixInput.SelectedIndex;
			}
		}

		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e) {
			if( _anc != null ) { _anc.Bypass = ledselectBtn1.Checked; }
		}

		/// <summary>
		/// Index 0 ("None") becomes linkGroup -1, and index n becomes group n-1.
		/// </summary>
		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e) {
			if( _anc != null && _linkManager != null ) {
				_anc.linkGroup = cmbLinkGroup.SelectedIndex-1;
			}
		}
		#endregion
		
		#region Text Box Callbacks, Key Down and Leave Down
		
		/// <summary>
		/// Return commits the text the same way leaving the box does.
		/// </summary>
		private void txtMaxGain_KeyDown( object sender, KeyEventArgs e ) {
			if( e.KeyCode == Keys.Return ) {
				txtMaxGain_Leave(null,null);
			}
		}

		/// <summary>
		/// Parsing upper-cases the text and trims D and B from both ends. So "10 dB" becomes "10 ",
		/// which Int32.Parse accepts with its trailing space, giving 10; "db10" also gives 10. A
		/// number equal to MaxGain only re-formats the text through _anc_onGainChange. Text that
		/// fails with FormatException or ArgumentException is ignored and stays as typed.
		/// </summary>
		private void txtMaxGain_Leave(object sender, EventArgs e) {
			if( _anc != null ) {
				try {
					int newV = Int32.Parse( txtGainMax.Text.ToUpper().Trim(new char[]{'D','B'}));
					if( newV != _anc.MaxGain ) {
						_anc.MaxGain = newV;
					} else {
						_anc_onGainChange();
					}
				}
				catch( FormatException ) {} // non-numeric would cause this/not a problem.
				catch( ArgumentException ) {}
			}
		}

		private void txtMinGain_KeyDown( object sender, KeyEventArgs e ) {
			if( e.KeyCode == Keys.Return ) {
				txtMinGain_Leave(null,null);
			}
		}

		/// <summary>
		/// Uses the same parse and compare as txtMaxGain_Leave, applied to MinGain.
		/// </summary>
		private void txtMinGain_Leave(object sender, EventArgs e) {
			if( _anc != null ) {
				try {
					int newV = Int32.Parse( txtGainMin.Text.ToUpper().Trim(new char[]{'D','B'}));
					if( newV != _anc.MinGain ) {
						_anc.MinGain = newV;
					} else {
						_anc_onGainChange();
					}
				}
				catch( FormatException ) {} // non-numeric would cause this/not a problem.
				catch( ArgumentException ) {}
			}
		}

		/// <summary>
		/// Passes the combo box as sender, because cmbLinkGroup_Leave casts sender to ComboBox.
		/// </summary>
		private void cmbLinkGroup_KeyDown( object sender, KeyEventArgs e ) {
			if( e.KeyCode == Keys.Return ) {
				cmbLinkGroup_Leave(sender,null);
			}
		}

		/// <summary>
		/// Commits typed link group text. Text equal to an existing item selects the first such
		/// item. New text renames the function's current group; for example, typing "Stage" while
		/// on group 1 renames group 1. New text while on "None" (linkGroup -1) just reselects
		/// "None".
		/// </summary>
		private void cmbLinkGroup_Leave(object sender, EventArgs e) {
			if( _linkManager != null ) {
				ComboBox cmb = (ComboBox)sender;
				
				bool isNew = true;
				int match = -1;
				int oldLinkGroup = _anc.linkGroup;
				
				foreach( object o in cmb.Items ) {
					if( o.ToString() == cmb.Text ) { // if we already exist in the list
						match = cmb.Items.IndexOf(cmb.Text);
						isNew = false;
						break;
					}
				}
				
				if( isNew ) {
					if( oldLinkGroup >= 0 && _linkManager != null ) {
						if( _linkManager.NumberLinkGroups > oldLinkGroup ) {
							_linkManager.getLinkGroup(oldLinkGroup).Name = cmb.Text;
						}
					} else if (oldLinkGroup == -1) {
						cmb.SelectedIndex = 0;
					}
				} else {
					cmb.SelectedIndex = match;
				}
			}
		}
		#endregion
		
		#region Text Boxes for THRESHOLD and RATIO

		private void txtThrBelowTarget_KeyDown( object sender, KeyEventArgs e ) {
			if( e.KeyCode == Keys.Return ) {
				txtThrBelowTarget_Leave(null,null);
			}
		}

		private void txtThrBelowTarget_Leave(object sender, EventArgs e) {
		}
		#endregion
		
		#region MISC
		/// <summary>
		/// Writes the checkbox state into SubPresetSelected, the same property the right-click menu
		/// toggles.
		/// </summary>
		private void chkSubPreset_CheckedChanged(object sender, EventArgs e) {
            if (_anc != null) {
				_anc.SubPresetSelected = chkSubPreset.Checked;
			}
        }
		#endregion
	}
}
