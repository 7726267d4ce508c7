using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Auto-leveler editor: target level and threshold below target (text boxes with inverted
	/// spinners, up raises the value), ratio, hold time, gain increase and decrease rates, the
	/// action preset, the resulting maximum gain and the input and gain meters.
	/// </summary>
	public class frmAutoLeveler : System.Windows.Forms.Form
	{
		private static readonly string[] RATIOS = { "1.2:1", "1.5:1", "2:1", "3:1", "4:1", "6:1", "10:1" };
		private static readonly string[] RATES = { "5 ms/dB", "10 ms/dB", "20 ms/dB", "50 ms/dB", "100 ms/dB", "200 ms/dB", "500 ms/dB", "1 s/dB" };

		private PrineLix.DisplayControls.ledselectBtn ledselectBtn1;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private System.Windows.Forms.ComboBox cmbAction;
		private System.Windows.Forms.TextBox txtTarget;
		private System.Windows.Forms.VScrollBar vsbTarget;
		private System.Windows.Forms.TextBox txtThreshold;
		private System.Windows.Forms.VScrollBar vsbThreshold;
		private System.Windows.Forms.ComboBox cmbRatio;
		private System.Windows.Forms.ComboBox cmbHold;
		private System.Windows.Forms.ComboBox cmbIncrease;
		private System.Windows.Forms.ComboBox cmbDecrease;
		private System.Windows.Forms.Label lblMaxGain;
		private System.Windows.Forms.Label lblInput;
		private System.Windows.Forms.Label lblGain;
		private readonly System.Windows.Forms.ToolTip toolTip1;
		private readonly System.ComponentModel.Container components;

		private autoLevelerFunc _autoLev;
		private deviceAccess _access;
		private DalvitraLinkManager _linkManager;
		private bool _updating;

		public frmAutoLeveler()
		{
			components = new System.ComponentModel.Container();
			InitializeComponent();
			toolTip1 = new ToolTip(components);
			toolTip1.SetToolTip(txtTarget, "Auto Leveler Target:\nLevel the output is held at (-40 to +20 dBu)");
			toolTip1.SetToolTip(txtThreshold, "Auto Leveler Threshold:\nHow far below the target the leveler stops adding gain (0 to -30 dB)");
			toolTip1.SetToolTip(cmbAction, "Auto Leveler Action:\nPreset ratio, hold time and rates");
			toolTip1.SetToolTip(cmbLinkGroup, "Auto Leveler Link Group:\nLink group to which all parameters are tied.");
			BackgroundImage = Images.getGrayBackground();
			this.Icon = Images.getDalvitraIcon();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				AutoLeveler = null;
				linkManager = null;
				Access = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Properties
		public autoLevelerFunc AutoLeveler
		{
			get { return _autoLev; }
			set
			{
				if (_autoLev != null)
				{
					_autoLev.onTargetChange -= new delegateUIEvent(showValues);
					_autoLev.onThresholdBelowTargetChange -= new delegateUIEvent(showValues);
					_autoLev.onRatioChange -= new delegateUIEvent(showValues);
					_autoLev.onHoldTimeChange -= new delegateUIEvent(showValues);
					_autoLev.onIncreaseRateChange -= new delegateUIEvent(showValues);
					_autoLev.onDecreaseRateChange -= new delegateUIEvent(showValues);
					_autoLev.onMeterChange -= new delegateUIEvent(_autoLev_onMeterChange);
					_autoLev.onBypassChange -= new delegateUIEvent(_autoLev_onBypassChange);
					_autoLev.linkGroupChange -= new delegateUIEvent(_autoLev_onLinkChange);
					_autoLev.onSubPresetSelectedChange -= new delegateUIEvent(_autoLev_onSubPresetSelectedChange);
				}
				_autoLev = value;
				if (_autoLev != null)
				{
					if (!_autoLev.ctrlLocation.IsEmpty && Screen.GetWorkingArea(this).Contains(_autoLev.ctrlLocation))
					{
						StartPosition = FormStartPosition.Manual;
						Location = _autoLev.ctrlLocation;
					}
					chkSubPreset.Visible = _autoLev.SubPresetSupported;
					cmbLinkGroup.Visible = _autoLev.SupportsLinkGroups;
					linkGroupIcon1.Visible = _autoLev.SupportsLinkGroups;
					lblInput.Visible = _autoLev.AutoLevInputMeterSupported;
					_autoLev.onTargetChange += new delegateUIEvent(showValues);
					_autoLev.onThresholdBelowTargetChange += new delegateUIEvent(showValues);
					_autoLev.onRatioChange += new delegateUIEvent(showValues);
					_autoLev.onHoldTimeChange += new delegateUIEvent(showValues);
					_autoLev.onIncreaseRateChange += new delegateUIEvent(showValues);
					_autoLev.onDecreaseRateChange += new delegateUIEvent(showValues);
					_autoLev.onMeterChange += new delegateUIEvent(_autoLev_onMeterChange);
					_autoLev.onBypassChange += new delegateUIEvent(_autoLev_onBypassChange);
					_autoLev.linkGroupChange += new delegateUIEvent(_autoLev_onLinkChange);
					_autoLev.onSubPresetSelectedChange += new delegateUIEvent(_autoLev_onSubPresetSelectedChange);
					initDisplay();
				}
			}
		}

		public deviceAccess Access
		{
			get { return _access; }
			set
			{
				if (_access != null)
				{
					_access.AccessChange -= new delegateUIEvent(_access_AccessChange);
				}
				_access = value;
				if (_access != null)
				{
					_access_AccessChange();
					_access.AccessChange += new delegateUIEvent(_access_AccessChange);
				}
			}
		}

		public DalvitraLinkManager linkManager
		{
			get { return _linkManager; }
			set
			{
				if (_linkManager != null)
				{
					for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
					{
						_linkManager.getLinkGroup(x).onNameChange -= new delegateUIEvent(onLinkNameChange);
					}
				}
				_linkManager = value;
				if (_linkManager != null)
				{
					onLinkNameChange();
					for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
					{
						_linkManager.getLinkGroup(x).onNameChange += new delegateUIEvent(onLinkNameChange);
					}
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private Label addLabel(string text, int x, int y)
		{
			Label l = new Label();
			l.BackColor = System.Drawing.Color.Transparent;
			l.Location = new System.Drawing.Point(x, y);
			l.Size = new System.Drawing.Size(150, 16);
			l.Text = text;
			this.Controls.Add(l);
			return l;
		}

		private ComboBox addCombo(string name, string[] items, int x, int y, int tab)
		{
			ComboBox c = new ComboBox();
			c.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			c.Items.AddRange(items);
			c.Location = new System.Drawing.Point(x, y);
			c.Name = name;
			c.Size = new System.Drawing.Size(120, 21);
			c.TabIndex = tab;
			c.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
			this.Controls.Add(c);
			return c;
		}

		private void InitializeComponent()
		{
			this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.txtTarget = new System.Windows.Forms.TextBox();
			this.vsbTarget = new System.Windows.Forms.VScrollBar();
			this.txtThreshold = new System.Windows.Forms.TextBox();
			this.vsbThreshold = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// cmbLinkGroup
			// 
			this.cmbLinkGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLinkGroup.Location = new System.Drawing.Point(12, 10);
			this.cmbLinkGroup.Name = "cmbLinkGroup";
			this.cmbLinkGroup.Size = new System.Drawing.Size(150, 21);
			this.cmbLinkGroup.TabIndex = 0;
			this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
			// 
			// linkGroupIcon1
			// 
			this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
			this.linkGroupIcon1.Location = new System.Drawing.Point(168, 13);
			this.linkGroupIcon1.Name = "linkGroupIcon1";
			this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			this.linkGroupIcon1.TabStop = false;
			// 
			// ledselectBtn1
			// 
			this.ledselectBtn1.Appearance = System.Windows.Forms.Appearance.Button;
			this.ledselectBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledselectBtn1.checkedColor = System.Drawing.Color.Green;
			this.ledselectBtn1.IsBypassButton = true;
			this.ledselectBtn1.Location = new System.Drawing.Point(220, 8);
			this.ledselectBtn1.Name = "ledselectBtn1";
			this.ledselectBtn1.Size = new System.Drawing.Size(72, 24);
			this.ledselectBtn1.TabIndex = 1;
			this.ledselectBtn1.TabStop = false;
			this.ledselectBtn1.Text = "Bypass";
			this.ledselectBtn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ledselectBtn1.uncheckedColor = System.Drawing.Color.White;
			this.ledselectBtn1.UseVisualStyleBackColor = false;
			this.ledselectBtn1.CheckedChanged += new System.EventHandler(this.ledselectBtn1_CheckedChanged);
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			this.chkSubPreset.Location = new System.Drawing.Point(12, 36);
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.Size = new System.Drawing.Size(160, 20);
			this.chkSubPreset.TabIndex = 2;
			this.chkSubPreset.Text = "Selected for sub-preset";
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// target and threshold
			// 
			addLabel("Target (dBu)", 12, 66);
			this.txtTarget.Location = new System.Drawing.Point(160, 64);
			this.txtTarget.Name = "txtTarget";
			this.txtTarget.Size = new System.Drawing.Size(62, 20);
			this.txtTarget.TabIndex = 3;
			this.txtTarget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			this.txtTarget.Leave += new System.EventHandler(this.txtTarget_Leave);
			this.vsbTarget.LargeChange = 1;
			this.vsbTarget.Location = new System.Drawing.Point(224, 64);
			this.vsbTarget.Maximum = -autoLevelerFunc.TARGET_LEVEL_MIN;
			this.vsbTarget.Minimum = -autoLevelerFunc.TARGET_LEVEL_MAX;
			this.vsbTarget.Name = "vsbTarget";
			this.vsbTarget.Size = new System.Drawing.Size(16, 20);
			this.vsbTarget.TabIndex = 4;
			this.vsbTarget.ValueChanged += new System.EventHandler(this.vsbTarget_ValueChanged);
			addLabel("Threshold below target (dB)", 12, 94);
			this.txtThreshold.Location = new System.Drawing.Point(160, 92);
			this.txtThreshold.Name = "txtThreshold";
			this.txtThreshold.Size = new System.Drawing.Size(62, 20);
			this.txtThreshold.TabIndex = 5;
			this.txtThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			this.txtThreshold.Leave += new System.EventHandler(this.txtThreshold_Leave);
			this.vsbThreshold.LargeChange = 1;
			this.vsbThreshold.Location = new System.Drawing.Point(224, 92);
			this.vsbThreshold.Maximum = -autoLevelerFunc.THRESHOLDBELOWTARGET_MAX;
			this.vsbThreshold.Minimum = -autoLevelerFunc.THRESHOLDBELOWTARGET_MIN;
			this.vsbThreshold.Name = "vsbThreshold";
			this.vsbThreshold.Size = new System.Drawing.Size(16, 20);
			this.vsbThreshold.TabIndex = 6;
			this.vsbThreshold.ValueChanged += new System.EventHandler(this.vsbThreshold_ValueChanged);
			this.Controls.Add(this.txtTarget);
			this.Controls.Add(this.vsbTarget);
			this.Controls.Add(this.txtThreshold);
			this.Controls.Add(this.vsbThreshold);
			// 
			// action, ratio, hold and rates
			// 
			addLabel("Action", 12, 124);
			this.cmbAction = addCombo("cmbAction", new string[] { "Gentle", "Normal", "Aggressive", "User" }, 160, 120, 7);
			addLabel("Ratio", 12, 152);
			this.cmbRatio = addCombo("cmbRatio", RATIOS, 160, 148, 8);
			addLabel("Hold Time", 12, 180);
			this.cmbHold = addCombo("cmbHold", new string[] { "No Hold Time", "0.2 s", "0.5 s", "1 s", "2 s", "5 s", "10 s" }, 160, 176, 9);
			addLabel("Gain Increase Rate", 12, 208);
			this.cmbIncrease = addCombo("cmbIncrease", RATES, 160, 204, 10);
			addLabel("Gain Decrease Rate", 12, 236);
			this.cmbDecrease = addCombo("cmbDecrease", RATES, 160, 232, 11);
			this.lblMaxGain = addLabel("", 12, 266);
			this.lblInput = addLabel("", 12, 290);
			this.lblGain = addLabel("", 12, 310);
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(165, 330);
			this.dalvitraLogo1.Name = "dalvitraLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(127, 24);
			this.dalvitraLogo1.TabStop = false;
			// 
			// frmAutoLeveler
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 364);
			this.Controls.Add(this.cmbLinkGroup);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.ledselectBtn1);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.dalvitraLogo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmAutoLeveler";
			this.Text = "Auto Leveler";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			initDisplay();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_autoLev != null)
			{
				_autoLev.ctrlLocation = Location;
			}
			base.OnClosing(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
			base.OnKeyDown(e);
		}

		private void initDisplay()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(initDisplay));
				return;
			}
			showValues();
			onLinkNameChange();
			_autoLev_onBypassChange();
			_autoLev_onSubPresetSelectedChange();
			_autoLev_onMeterChange();
			_access_AccessChange();
		}

		#region DSP Function Events
		private void showValues()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(showValues));
				return;
			}
			_updating = true;
			vsbTarget.Value = -_autoLev.Target;
			txtTarget.Text = _autoLev.Target + " dBu";
			vsbThreshold.Value = -_autoLev.ThresholdBelowTarget;
			txtThreshold.Text = _autoLev.ThresholdBelowTarget + " dB";
			cmbAction.SelectedIndex = (int)_autoLev.Action;
			cmbRatio.SelectedIndex = _autoLev.Ratio;
			cmbHold.SelectedIndex = _autoLev.HoldTime;
			cmbIncrease.SelectedIndex = _autoLev.GainIncreaseRate;
			cmbDecrease.SelectedIndex = _autoLev.GainDecreaseRate;
			lblMaxGain.Text = "Maximum Gain: " + _autoLev.MaxGain + " dB";
			_updating = false;
		}

		private void _autoLev_onMeterChange()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_autoLev_onMeterChange));
				return;
			}
			lblInput.Text = "Input: " + _autoLev.Meter_input_dBu.ToString("0") + " dBu";
			lblGain.Text = "Gain: " + _autoLev.Meter_gain_dB.ToString("0") + " dB";
		}

		private void _autoLev_onBypassChange()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_autoLev_onBypassChange));
				return;
			}
			ledselectBtn1.Checked = _autoLev.Bypass;
		}

		private void _autoLev_onLinkChange()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null || _linkManager == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_autoLev_onLinkChange));
				return;
			}
			if (_autoLev.linkGroup + 1 < cmbLinkGroup.Items.Count)
			{
				cmbLinkGroup.SelectedIndex = _autoLev.linkGroup + 1;
				linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_autoLev.linkGroup));
			}
		}

		private void _autoLev_onSubPresetSelectedChange()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_autoLev_onSubPresetSelectedChange));
				return;
			}
			chkSubPreset.Checked = _autoLev.SubPresetSelected;
		}

		private void onLinkNameChange()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onLinkNameChange));
				return;
			}
			cmbLinkGroup.Items.Clear();
			cmbLinkGroup.Items.Add("None");
			if (_linkManager != null)
			{
				for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
				{
					cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(x).Name);
				}
			}
			_autoLev_onLinkChange();
		}

		private void _access_AccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _autoLev == null || _access == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_access_AccessChange));
				return;
			}
			bool success = _access.Chan_Control(_autoLev.ChannelType);
			foreach (Control c in new Control[] { txtTarget, vsbTarget, txtThreshold, vsbThreshold, cmbAction, cmbRatio, cmbHold, cmbIncrease, cmbDecrease, ledselectBtn1, cmbLinkGroup })
			{
				c.Enabled = success;
			}
			linkGroupIcon1.BackColor = success ? Images.ENABLED_COLOR : Images.DISABLED_COLOR;
		}
		#endregion

		#region Control Events
		private void vsbTarget_ValueChanged(object sender, EventArgs e)
		{
			if (!_updating && _autoLev != null)
			{
				_autoLev.Target = -vsbTarget.Value;
			}
		}

		private void vsbThreshold_ValueChanged(object sender, EventArgs e)
		{
			if (!_updating && _autoLev != null)
			{
				_autoLev.ThresholdBelowTarget = -vsbThreshold.Value;
			}
		}

		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_updating || _autoLev == null || ((ComboBox)sender).SelectedIndex < 0)
			{
				return;
			}
			if (sender == cmbAction)
				_autoLev.Action = (autoLevelerFunc.AUTOLEVEL_ACTION)cmbAction.SelectedIndex;
			else if (sender == cmbRatio)
				_autoLev.Ratio = cmbRatio.SelectedIndex;
			else if (sender == cmbHold)
				_autoLev.HoldTime = cmbHold.SelectedIndex;
			else if (sender == cmbIncrease)
				_autoLev.GainIncreaseRate = cmbIncrease.SelectedIndex;
			else if (sender == cmbDecrease)
				_autoLev.GainDecreaseRate = cmbDecrease.SelectedIndex;
			// Choosing "User" changes nothing, so the combo falls back to what the values make.
			showValues();
		}

		private void txt_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				cmbAction.Focus();
			}
		}

		private void txtTarget_Leave(object sender, EventArgs e)
		{
			int v;
			if (_autoLev != null && int.TryParse(txtTarget.Text.Replace("dBu", "").Trim(), out v))
			{
				_autoLev.Target = v;
			}
			showValues();
		}

		private void txtThreshold_Leave(object sender, EventArgs e)
		{
			int v;
			if (_autoLev != null && int.TryParse(txtThreshold.Text.Replace("dB", "").Trim(), out v))
			{
				_autoLev.ThresholdBelowTarget = v;
			}
			showValues();
		}

		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e)
		{
			if (_autoLev != null)
			{
				_autoLev.Bypass = ledselectBtn1.Checked;
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_autoLev != null && cmbLinkGroup.SelectedIndex >= 0)
			{
				_autoLev.linkGroup = cmbLinkGroup.SelectedIndex - 1;
			}
		}

		private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
		{
			if (_autoLev != null)
			{
				_autoLev.SubPresetSelected = chkSubPreset.Checked;
			}
		}
		#endregion
	}
}
