using System;
using System.Collections.Generic;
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
	/// Amplifier input mixer: for each of the DSP's four output channels, the level (0 = OFF, 1 =
	/// -50 dB, 101 = 0 dB, 125 = +12 dB) and mute of each of the two amplifier inputs feeding it,
	/// as held by the output channel's mixer function.
	/// </summary>
	public class frm4x2Mixer : System.Windows.Forms.Form
	{
		private const int OUTPUTS = 4;
		private const int INPUTS = 2;
		private const int STRIP_WIDTH = 54;

		private AVFader[,] fdrGain = new AVFader[OUTPUTS, INPUTS];
		private TextBox[,] txtGain = new TextBox[OUTPUTS, INPUTS];
		private CheckBox[,] ckMute = new CheckBox[OUTPUTS, INPUTS];
		private Label[] lblOutput = new Label[OUTPUTS];
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
		private readonly System.ComponentModel.Container components;

		private DalvitraDSP _dsp;
		private readonly List<mixerFunc> _mixers = new List<mixerFunc>();
		private bool _updating;

		public frm4x2Mixer()
		{
			components = new System.ComponentModel.Container();
			InitializeComponent();
			BackgroundImage = Images.getGrayBackground();
			this.Icon = Images.getDalvitraIcon();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DSP = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The amplifier DSP; its output channels' mixers (those after the input channels) are
		/// shown, in channel order.
		/// </summary>
		public DalvitraDSP DSP
		{
			get { return _dsp; }
			set
			{
				foreach (mixerFunc m in _mixers)
				{
					m.channelChange -= new delegateUIEvent(showMixers);
				}
				_mixers.Clear();
				if (_dsp != null)
				{
					_dsp.ContainingDevice.deviceAccess.AccessChange -= new delegateUIEvent(onAccessChange);
				}
				_dsp = value;
				if (_dsp != null)
				{
					for (int ch = _dsp.NUMBER_OF_INPUT_CHANNELS; ch < _dsp.Channels && _mixers.Count < OUTPUTS; ch++)
					{
						mixerFunc m = _dsp.getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER) as mixerFunc;
						if (m != null)
						{
							_mixers.Add(m);
							m.channelChange += new delegateUIEvent(showMixers);
						}
					}
					if (_mixers.Count > 0 && !_mixers[0].ctrlLocation.IsEmpty && Screen.GetWorkingArea(this).Contains(_mixers[0].ctrlLocation))
					{
						StartPosition = FormStartPosition.Manual;
						Location = _mixers[0].ctrlLocation;
					}
					for (int o = 0; o < OUTPUTS; o++)
					{
						bool shown = o < _mixers.Count;
						lblOutput[o].Visible = shown;
						for (int i = 0; i < INPUTS; i++)
						{
							fdrGain[o, i].Visible = txtGain[o, i].Visible = ckMute[o, i].Visible = shown && i < _mixers[o].numChannels;
						}
					}
					_dsp.ContainingDevice.deviceAccess.AccessChange += new delegateUIEvent(onAccessChange);
					initDisplay();
				}
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.SuspendLayout();
			for (int o = 0; o < OUTPUTS; o++)
			{
				int left = 12 + o * (INPUTS * STRIP_WIDTH + 16);
				this.lblOutput[o] = new Label();
				this.lblOutput[o].BackColor = System.Drawing.Color.Transparent;
				this.lblOutput[o].Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
				this.lblOutput[o].Location = new System.Drawing.Point(left, 8);
				this.lblOutput[o].Size = new System.Drawing.Size(INPUTS * STRIP_WIDTH, 16);
				this.lblOutput[o].Text = "Output " + (o + 1);
				this.lblOutput[o].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.Controls.Add(this.lblOutput[o]);
				for (int i = 0; i < INPUTS; i++)
				{
					int x = left + i * STRIP_WIDTH;
					int tag = o * INPUTS + i;
					this.fdrGain[o, i] = new AVFader();
					this.fdrGain[o, i].BackColor = System.Drawing.Color.DarkGray;
					this.fdrGain[o, i].GrayOnDisable = true;
					this.fdrGain[o, i].Location = new System.Drawing.Point(x + 10, 30);
					this.fdrGain[o, i].Maximum = 125;
					this.fdrGain[o, i].Name = "fdrGain" + (o + 1) + "_" + (i + 1);
					this.fdrGain[o, i].offset = 5;
					this.fdrGain[o, i].ShowBorder = false;
					this.fdrGain[o, i].Size = new System.Drawing.Size(32, 216);
					this.fdrGain[o, i].LargeTickMarks = new int[] { 101, 125, 1 };
					this.fdrGain[o, i].SmallTickMarks = new int[] { 11, 21, 31, 41, 51, 61, 71, 81, 91, 111 };
					this.fdrGain[o, i].TabIndex = tag * 3;
					this.fdrGain[o, i].ZeroValue = 101;
					this.fdrGain[o, i].Tag = tag;
					this.fdrGain[o, i].ValueChanged += new System.EventHandler(this.fdrGain_ValueChanged);
					this.txtGain[o, i] = new TextBox();
					this.txtGain[o, i].Location = new System.Drawing.Point(x, 250);
					this.txtGain[o, i].Name = "txtGain" + (o + 1) + "_" + (i + 1);
					this.txtGain[o, i].Size = new System.Drawing.Size(50, 20);
					this.txtGain[o, i].TabIndex = tag * 3 + 1;
					this.txtGain[o, i].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
					this.txtGain[o, i].Tag = tag;
					this.txtGain[o, i].KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGain_KeyDown);
					this.txtGain[o, i].Leave += new System.EventHandler(this.txtGain_Leave);
					this.ckMute[o, i] = new CheckBox();
					this.ckMute[o, i].BackColor = System.Drawing.Color.Transparent;
					this.ckMute[o, i].Location = new System.Drawing.Point(x + 2, 274);
					this.ckMute[o, i].Name = "ckMute" + (o + 1) + "_" + (i + 1);
					this.ckMute[o, i].Size = new System.Drawing.Size(50, 18);
					this.ckMute[o, i].TabIndex = tag * 3 + 2;
					this.ckMute[o, i].Text = "Mute " + (i + 1);
					this.ckMute[o, i].Tag = tag;
					this.ckMute[o, i].UseVisualStyleBackColor = false;
					this.ckMute[o, i].CheckedChanged += new System.EventHandler(this.ckMute_CheckedChanged);
					this.Controls.Add(this.fdrGain[o, i]);
					this.Controls.Add(this.txtGain[o, i]);
					this.Controls.Add(this.ckMute[o, i]);
				}
			}
			int width = 12 + OUTPUTS * (INPUTS * STRIP_WIDTH + 16);
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(width - 139, 300);
			this.dalvitraLogo1.Name = "dalvitraLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(127, 24);
			this.dalvitraLogo1.TabStop = false;
			// 
			// frm4x2Mixer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(width, 334);
			this.Controls.Add(this.dalvitraLogo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frm4x2Mixer";
			this.Text = "Input Mixer";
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
			if (_mixers.Count > 0)
			{
				_mixers[0].ctrlLocation = Location;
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
			if (!IsHandleCreated || IsDisposed || _dsp == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(initDisplay));
				return;
			}
			showMixers();
			onAccessChange();
		}

		private void showMixers()
		{
			if (!IsHandleCreated || IsDisposed || _dsp == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(showMixers));
				return;
			}
			_updating = true;
			for (int o = 0; o < _mixers.Count; o++)
			{
				for (int i = 0; i < INPUTS && i < _mixers[o].numChannels; i++)
				{
					float gain = _mixers[o].getInputdBGain(i);
					fdrGain[o, i].Value = frm8inAutoMixer.gainToFader(gain);
					txtGain[o, i].Text = gain <= mixerFunc.OFF ? "OFF" : gain + "dB";
					ckMute[o, i].Checked = _mixers[o].getInputMute(i);
				}
			}
			_updating = false;
		}

		private void onAccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _dsp == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}
			deviceAccess access = _dsp.ContainingDevice.deviceAccess;
			for (int o = 0; o < _mixers.Count; o++)
			{
				bool success = access.Chan_Control(_mixers[o].ChannelType);
				for (int i = 0; i < INPUTS; i++)
				{
					fdrGain[o, i].Enabled = txtGain[o, i].Enabled = ckMute[o, i].Enabled = success;
				}
			}
		}

		#region Control Events
		private void fdrGain_ValueChanged(object sender, EventArgs e)
		{
			AVFader f = (AVFader)sender;
			int o = (int)f.Tag / INPUTS, i = (int)f.Tag % INPUTS;
			if (!_updating && o < _mixers.Count && frm8inAutoMixer.gainToFader(_mixers[o].getInputdBGain(i)) != f.Value)
			{
				_mixers[o].setInputdBGain(i, frm8inAutoMixer.faderToGain(f.Value), false);
				showMixers();
			}
		}

		private void txtGain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.ActiveControl = null;
				txtGain_Leave(sender, e);
			}
		}

		private void txtGain_Leave(object sender, EventArgs e)
		{
			int tag = (int)((TextBox)sender).Tag;
			int o = tag / INPUTS, i = tag % INPUTS;
			if (o >= _mixers.Count) return;
			string s = txtGain[o, i].Text.Replace("dB", "").Trim();
			float g;
			if (s.ToUpper() == "OFF")
			{
				_mixers[o].setInputdBGain(i, mixerFunc.OFF, false);
			}
			else if (float.TryParse(s, out g))
			{
				_mixers[o].setInputdBGain(i, Math.Max(mixerFunc.MINDB, Math.Min(mixerFunc.MAXDB, g)), false);
			}
			showMixers();
		}

		private void ckMute_CheckedChanged(object sender, EventArgs e)
		{
			int tag = (int)((CheckBox)sender).Tag;
			int o = tag / INPUTS, i = tag % INPUTS;
			if (!_updating && o < _mixers.Count)
			{
				_mixers[o].setInputMute(i, ckMute[o, i].Checked, false);
			}
		}
		#endregion
	}
}
