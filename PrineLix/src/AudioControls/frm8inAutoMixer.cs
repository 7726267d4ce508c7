using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;
using PrineLix.DisplayControls;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Auto-mixer editor: one strip per mixer input with a level fader (0 = OFF, 1 = -50 dB, 101 =
	/// 0 dB, 125 = +12 dB, half dB steps), mute, route enable, auto-mix enable and the input's
	/// auto-mix level; below them the auto-mix response time, ducking, link group and sub-preset.
	/// </summary>
	public class frm8inAutoMixer : System.Windows.Forms.Form
	{
		private const int STRIP_WIDTH = 64;
		private const int MAX_INPUTS = 8;

		private AVFader[] fdrGain = new AVFader[MAX_INPUTS];
		private TextBox[] txtGain = new TextBox[MAX_INPUTS];
		private CheckBox[] ckMute = new CheckBox[MAX_INPUTS];
		private CheckBox[] ckEnable = new CheckBox[MAX_INPUTS];
		private CheckBox[] ckAuto = new CheckBox[MAX_INPUTS];
		private Label[] lblAutoLevel = new Label[MAX_INPUTS];
		private Label[] lblInput = new Label[MAX_INPUTS];
		private System.Windows.Forms.TextBox txtResponse;
		private System.Windows.Forms.Label lblResponse;
		private System.Windows.Forms.CheckBox ckEnableDucking;
		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
		private readonly System.Windows.Forms.ToolTip toolTip1;
		private readonly System.ComponentModel.Container components;

		private mixerFunc _mixer;
		private DalvitraDevice _device;
		private bool _updating;

		public frm8inAutoMixer()
		{
			components = new System.ComponentModel.Container();
			InitializeComponent();
			toolTip1 = new ToolTip(components);
			toolTip1.SetToolTip(txtResponse, "Auto Mixer Response:\nTime in seconds the auto mixer takes to follow a change of input levels");
			toolTip1.SetToolTip(cmbLinkGroup, "Mixer Link Group:\nLink group to which all parameters are tied.");
			BackgroundImage = Images.getGrayBackground();
			this.Icon = Images.getDalvitraIcon();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mixer = null;
				device = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Properties
		public mixerFunc mixer
		{
			get { return _mixer; }
			set
			{
				if (_mixer != null)
				{
					_mixer.channelChange -= new delegateUIEvent(showInputs);
					_mixer.onInputEnabledChange -= new delegateUIEvent(showInputs);
					_mixer.onAutoMixChange -= new delegateUIEvent(showInputs);
					_mixer.onDuckingEnableChange -= new delegateUIEvent(showInputs);
					_mixer.onMeterChange -= new delegateUIEvent(_mixer_onMeterChange);
					_mixer.linkGroupChange -= new delegateUIEvent(_mixer_onLinkChange);
					_mixer.onSubPresetSelectedChange -= new delegateUIEvent(_mixer_onSubPresetSelectedChange);
				}
				_mixer = value;
				if (_mixer != null)
				{
					if (!_mixer.ctrlLocation.IsEmpty && Screen.GetWorkingArea(this).Contains(_mixer.ctrlLocation))
					{
						StartPosition = FormStartPosition.Manual;
						Location = _mixer.ctrlLocation;
					}
					for (int i = 0; i < MAX_INPUTS; i++)
					{
						bool shown = i < _mixer.numChannels;
						foreach (Control c in new Control[] { fdrGain[i], txtGain[i], ckMute[i], ckEnable[i], ckAuto[i], lblAutoLevel[i], lblInput[i] })
						{
							c.Visible = shown;
						}
					}
					ckEnableDucking.Visible = _mixer.SupportsDucking;
					chkSubPreset.Visible = _mixer.SubPresetSupported;
					cmbLinkGroup.Visible = _mixer.SupportsLinkGroups;
					linkGroupIcon1.Visible = _mixer.SupportsLinkGroups;
					_mixer.channelChange += new delegateUIEvent(showInputs);
					_mixer.onInputEnabledChange += new delegateUIEvent(showInputs);
					_mixer.onAutoMixChange += new delegateUIEvent(showInputs);
					_mixer.onDuckingEnableChange += new delegateUIEvent(showInputs);
					_mixer.onMeterChange += new delegateUIEvent(_mixer_onMeterChange);
					_mixer.linkGroupChange += new delegateUIEvent(_mixer_onLinkChange);
					_mixer.onSubPresetSelectedChange += new delegateUIEvent(_mixer_onSubPresetSelectedChange);
					initDisplay();
				}
			}
		}

		/// <summary>
		/// The device gives the access rights and the link groups.
		/// </summary>
		public DalvitraDevice device
		{
			get { return _device; }
			set
			{
				if (_device != null)
				{
					_device.deviceAccess.AccessChange -= new delegateUIEvent(onAccessChange);
					if (_device is ILinking)
					{
						DalvitraLinkManager lm = ((ILinking)_device).linkManager;
						for (int x = 0; x < lm.NumberLinkGroups; x++)
						{
							lm.getLinkGroup(x).onNameChange -= new delegateUIEvent(onLinkNameChange);
						}
					}
				}
				_device = value;
				if (_device != null)
				{
					_device.deviceAccess.AccessChange += new delegateUIEvent(onAccessChange);
					if (_device is ILinking)
					{
						DalvitraLinkManager lm = ((ILinking)_device).linkManager;
						for (int x = 0; x < lm.NumberLinkGroups; x++)
						{
							lm.getLinkGroup(x).onNameChange += new delegateUIEvent(onLinkNameChange);
						}
					}
					initDisplay();
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtResponse = new System.Windows.Forms.TextBox();
			this.lblResponse = new System.Windows.Forms.Label();
			this.ckEnableDucking = new System.Windows.Forms.CheckBox();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.SuspendLayout();
			for (int i = 0; i < MAX_INPUTS; i++)
			{
				int x = 12 + i * STRIP_WIDTH;
				this.lblInput[i] = new Label();
				this.lblInput[i].BackColor = System.Drawing.Color.Transparent;
				this.lblInput[i].Location = new System.Drawing.Point(x, 10);
				this.lblInput[i].Size = new System.Drawing.Size(56, 16);
				this.lblInput[i].Text = "Input " + (i + 1);
				this.lblInput[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// fdrGain
				// 
				this.fdrGain[i] = new AVFader();
				this.fdrGain[i].BackColor = System.Drawing.Color.DarkGray;
				this.fdrGain[i].GrayOnDisable = true;
				this.fdrGain[i].Location = new System.Drawing.Point(x + 12, 30);
				this.fdrGain[i].Maximum = 125;
				this.fdrGain[i].Name = "fdrGain" + (i + 1);
				this.fdrGain[i].offset = 5;
				this.fdrGain[i].ShowBorder = false;
				this.fdrGain[i].Size = new System.Drawing.Size(32, 216);
				this.fdrGain[i].LargeTickMarks = new int[] { 101, 125, 1 };
				this.fdrGain[i].SmallTickMarks = new int[] { 11, 21, 31, 41, 51, 61, 71, 81, 91, 111 };
				this.fdrGain[i].TabIndex = i * 5;
				this.fdrGain[i].TickColor = System.Drawing.Color.Black;
				this.fdrGain[i].ZeroValue = 101;
				this.fdrGain[i].Tag = i;
				this.fdrGain[i].ValueChanged += new System.EventHandler(this.fdrGain_ValueChanged);
				// 
				// txtGain
				// 
				this.txtGain[i] = new TextBox();
				this.txtGain[i].Location = new System.Drawing.Point(x, 250);
				this.txtGain[i].Name = "txtFdrGain" + (i + 1);
				this.txtGain[i].Size = new System.Drawing.Size(56, 20);
				this.txtGain[i].TabIndex = i * 5 + 1;
				this.txtGain[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
				this.txtGain[i].Tag = i;
				this.txtGain[i].KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGain_KeyDown);
				this.txtGain[i].Leave += new System.EventHandler(this.txtGain_Leave);
				this.ckMute[i] = makeCheck("ckMute", "Mute", i, x, 274, i * 5 + 2);
				this.ckEnable[i] = makeCheck("ckEnable", "On", i, x, 294, i * 5 + 3);
				this.ckAuto[i] = makeCheck("ckAuto", "Auto", i, x, 314, i * 5 + 4);
				this.lblAutoLevel[i] = new Label();
				this.lblAutoLevel[i].BackColor = System.Drawing.Color.Transparent;
				this.lblAutoLevel[i].Location = new System.Drawing.Point(x, 336);
				this.lblAutoLevel[i].Size = new System.Drawing.Size(56, 16);
				this.lblAutoLevel[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.Controls.Add(this.lblInput[i]);
				this.Controls.Add(this.fdrGain[i]);
				this.Controls.Add(this.txtGain[i]);
				this.Controls.Add(this.ckMute[i]);
				this.Controls.Add(this.ckEnable[i]);
				this.Controls.Add(this.ckAuto[i]);
				this.Controls.Add(this.lblAutoLevel[i]);
			}
			// 
			// lblResponse, txtResponse
			// 
			this.lblResponse.BackColor = System.Drawing.Color.Transparent;
			this.lblResponse.Location = new System.Drawing.Point(12, 366);
			this.lblResponse.Size = new System.Drawing.Size(150, 16);
			this.lblResponse.Text = "Auto mix response (s)";
			this.txtResponse.Location = new System.Drawing.Point(164, 363);
			this.txtResponse.Name = "txtResponse";
			this.txtResponse.Size = new System.Drawing.Size(60, 20);
			this.txtResponse.TabIndex = 50;
			this.txtResponse.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGain_KeyDown);
			this.txtResponse.Leave += new System.EventHandler(this.txtResponse_Leave);
			// 
			// ckEnableDucking
			// 
			this.ckEnableDucking.BackColor = System.Drawing.Color.Transparent;
			this.ckEnableDucking.Location = new System.Drawing.Point(250, 364);
			this.ckEnableDucking.Name = "ckEnableDucking";
			this.ckEnableDucking.Size = new System.Drawing.Size(120, 20);
			this.ckEnableDucking.TabIndex = 51;
			this.ckEnableDucking.Text = "Enable Ducking";
			this.ckEnableDucking.UseVisualStyleBackColor = false;
			this.ckEnableDucking.CheckedChanged += new System.EventHandler(this.ckEnableDucking_CheckedChanged);
			// 
			// cmbLinkGroup
			// 
			this.cmbLinkGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLinkGroup.Location = new System.Drawing.Point(12, 392);
			this.cmbLinkGroup.Name = "cmbLinkGroup";
			this.cmbLinkGroup.Size = new System.Drawing.Size(150, 21);
			this.cmbLinkGroup.TabIndex = 52;
			this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
			this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
			this.linkGroupIcon1.Location = new System.Drawing.Point(168, 395);
			this.linkGroupIcon1.Name = "linkGroupIcon1";
			this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			this.linkGroupIcon1.TabStop = false;
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			this.chkSubPreset.Location = new System.Drawing.Point(200, 393);
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.Size = new System.Drawing.Size(160, 20);
			this.chkSubPreset.TabIndex = 53;
			this.chkSubPreset.Text = "Selected for sub-preset";
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(397, 392);
			this.dalvitraLogo1.Name = "dalvitraLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(127, 24);
			this.dalvitraLogo1.TabStop = false;
			// 
			// frm8inAutoMixer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(12 + MAX_INPUTS * STRIP_WIDTH + 8, 426);
			this.Controls.Add(this.lblResponse);
			this.Controls.Add(this.txtResponse);
			this.Controls.Add(this.ckEnableDucking);
			this.Controls.Add(this.cmbLinkGroup);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.dalvitraLogo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frm8inAutoMixer";
			this.Text = "Auto Mixer";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private CheckBox makeCheck(string name, string text, int i, int x, int y, int tab)
		{
			CheckBox c = new CheckBox();
			c.BackColor = System.Drawing.Color.Transparent;
			c.Location = new System.Drawing.Point(x + 4, y);
			c.Name = name + (i + 1);
			c.Size = new System.Drawing.Size(56, 18);
			c.TabIndex = tab;
			c.Text = text;
			c.Tag = i;
			c.UseVisualStyleBackColor = false;
			c.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			return c;
		}
		#endregion

		/// <summary>
		/// Fader position for a gain: OFF (-51 dB or less) is 0, otherwise (gain + 51) * 2 - 1.
		/// </summary>
		internal static int gainToFader(float gain)
		{
			if (gain <= mixerFunc.OFF)
			{
				return 0;
			}
			return Math.Max(1, Math.Min(125, (int)Math.Round((gain - mixerFunc.OFF) * 2.0f - 1.0f)));
		}

		internal static float faderToGain(int value)
		{
			return value <= 0 ? mixerFunc.OFF : (value + 1) / 2.0f + mixerFunc.OFF;
		}

		private static string gainText(float gain)
		{
			return gain <= mixerFunc.OFF ? "OFF" : gain + "dB";
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			initDisplay();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_mixer != null)
			{
				_mixer.ctrlLocation = Location;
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
			if (!IsHandleCreated || IsDisposed || _mixer == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(initDisplay));
				return;
			}
			showInputs();
			onLinkNameChange();
			_mixer_onSubPresetSelectedChange();
			_mixer_onMeterChange();
			onAccessChange();
		}

		#region DSP Function Events
		private void showInputs()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(showInputs));
				return;
			}
			_updating = true;
			for (int i = 0; i < MAX_INPUTS && i < _mixer.numChannels; i++)
			{
				float gain = _mixer.getInputdBGain(i);
				fdrGain[i].Value = gainToFader(gain);
				txtGain[i].Text = gainText(gain);
				ckMute[i].Checked = _mixer.getInputMute(i);
				ckEnable[i].Checked = _mixer.getInputEnable(i);
				ckAuto[i].Checked = _mixer.getEnableAutoMixer(i);
			}
			txtResponse.Text = _mixer.AutMixResponse.ToString("0.###");
			ckEnableDucking.Checked = _mixer.DuckingEnabled;
			_updating = false;
		}

		private void _mixer_onMeterChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onMeterChange));
				return;
			}
			for (int i = 0; i < MAX_INPUTS && i < _mixer.numChannels; i++)
			{
				lblAutoLevel[i].Text = _mixer.getEnableAutoMixer(i) ? _mixer.getAutoMixLeveldB(i).ToString("0.0") + " dB" : "";
				lblAutoLevel[i].ForeColor = _mixer.getInputDucked(i) ? Color.Red : Color.Black;
			}
		}

		private void _mixer_onLinkChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null || !(_device is ILinking))
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onLinkChange));
				return;
			}
			if (_mixer.linkGroup + 1 < cmbLinkGroup.Items.Count)
			{
				cmbLinkGroup.SelectedIndex = _mixer.linkGroup + 1;
				linkGroupIcon1.showLinkGroup(((ILinking)_device).linkManager.getLinkGroup(_mixer.linkGroup));
			}
		}

		private void _mixer_onSubPresetSelectedChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onSubPresetSelectedChange));
				return;
			}
			chkSubPreset.Checked = _mixer.SubPresetSelected;
		}

		private void onLinkNameChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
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
			if (_device is ILinking)
			{
				DalvitraLinkManager lm = ((ILinking)_device).linkManager;
				for (int x = 0; x < lm.NumberLinkGroups; x++)
				{
					cmbLinkGroup.Items.Add(lm.getLinkGroup(x).Name);
				}
			}
			_mixer_onLinkChange();
		}

		private void onAccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null || _device == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}
			bool success = _device.deviceAccess.Chan_Control(_mixer.ChannelType);
			for (int i = 0; i < MAX_INPUTS; i++)
			{
				fdrGain[i].Enabled = txtGain[i].Enabled = ckMute[i].Enabled = ckEnable[i].Enabled = ckAuto[i].Enabled = success;
			}
			txtResponse.Enabled = ckEnableDucking.Enabled = success;
			cmbLinkGroup.Enabled = _device.deviceAccess.Audio_Only_Access;
			linkGroupIcon1.BackColor = success ? Images.ENABLED_COLOR : Images.DISABLED_COLOR;
		}
		#endregion

		#region Control Events
		private void fdrGain_ValueChanged(object sender, EventArgs e)
		{
			AVFader f = (AVFader)sender;
			int i = (int)f.Tag;
			if (!_updating && _mixer != null && gainToFader(_mixer.getInputdBGain(i)) != f.Value)
			{
				_mixer.setInputdBGain(i, faderToGain(f.Value), false);
				txtGain[i].Text = gainText(_mixer.getInputdBGain(i));
			}
		}

		private void txtGain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (sender == txtResponse)
					txtResponse_Leave(sender, e);
				else
					txtGain_Leave(sender, e);
			}
		}

		/// <summary>
		/// "OFF" (any case) turns the input off; a number is a gain in dB.
		/// </summary>
		private void txtGain_Leave(object sender, EventArgs e)
		{
			int i = (int)((TextBox)sender).Tag;
			if (_mixer == null) return;
			string s = txtGain[i].Text.Replace("dB", "").Trim();
			float g;
			if (s.ToUpper() == "OFF")
			{
				_mixer.setInputdBGain(i, mixerFunc.OFF, false);
			}
			else if (float.TryParse(s, out g))
			{
				_mixer.setInputdBGain(i, Math.Max(mixerFunc.MINDB, Math.Min(mixerFunc.MAXDB, g)), false);
			}
			showInputs();
		}

		private void check_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox c = (CheckBox)sender;
			int i = (int)c.Tag;
			if (_updating || _mixer == null) return;
			if (c == ckMute[i])
				_mixer.setInputMute(i, c.Checked, false);
			else if (c == ckEnable[i])
				_mixer.setInputEnable(i, c.Checked, false);
			else if (c == ckAuto[i])
			{
				_mixer.setEnableAutoMixer(i, c.Checked);
				// A full DSP refuses the auto mix; the box shows what the mixer holds.
				showInputs();
			}
		}

		private void txtResponse_Leave(object sender, EventArgs e)
		{
			float r;
			if (_mixer != null && float.TryParse(txtResponse.Text.Trim(), out r) && r > 0)
			{
				_mixer.AutMixResponse = r;
			}
			showInputs();
		}

		private void ckEnableDucking_CheckedChanged(object sender, EventArgs e)
		{
			if (!_updating && _mixer != null)
			{
				_mixer.DuckingEnabled = ckEnableDucking.Checked;
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_mixer != null && cmbLinkGroup.SelectedIndex >= 0)
			{
				_mixer.linkGroup = cmbLinkGroup.SelectedIndex - 1;
			}
		}

		private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
		{
			if (_mixer != null)
			{
				_mixer.SubPresetSelected = chkSubPreset.Checked;
			}
		}
		#endregion
	}
}
