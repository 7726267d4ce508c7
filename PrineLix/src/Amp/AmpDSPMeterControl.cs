using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.Amp
{
	/// <summary>
	/// Meter tab of a DSP amplifier: a level bar (-80 to +20 dB) and a clip mark per input and
	/// output. login subscribes to the channels' level events, which makes the device poll their
	/// meters; logout stops it.
	/// </summary>
	public class AmpDSPMeterControl : UserControl
	{
		private AmpDSPDevice _device;
		private bool _loggedIn;
		private readonly List<DalvitraChannel> _chans = new List<DalvitraChannel>();
		private readonly List<ProgressBar> _bars = new List<ProgressBar>();
		private readonly List<Label> _clips = new List<Label>();

		public AmpDSPDevice device
		{
			get { return _device; }
			set
			{
				bool wasIn = _loggedIn;
				logout();
				_device = value;
				build();
				if (wasIn) login();
			}
		}

		private void build()
		{
			Controls.Clear();
			_chans.Clear(); _bars.Clear(); _clips.Clear();
			if (_device == null) return;
			for (int i = 0; i < _device.numberInputChannels() + _device.numberOutputChannels(); i++)
			{
				bool input = i < _device.numberInputChannels();
				var ch = input ? _device.Inputs(i) : _device.Outputs(i - _device.numberInputChannels());
				int y = 10 + i * 28;
				Controls.Add(new Label { Text = (input ? "In " + (i + 1) : "Out " + (i - _device.numberInputChannels() + 1)) + " " + ch.Name, Left = 10, Top = y + 3, Width = 120 });
				var bar = new ProgressBar { Left = 135, Top = y, Width = 160, Height = 18, Minimum = 0, Maximum = 100 };
				var clip = new Label { Text = "CLIP", Left = 300, Top = y + 3, Width = 40, ForeColor = System.Drawing.Color.Red, Visible = false };
				Controls.Add(bar); Controls.Add(clip);
				_chans.Add(ch); _bars.Add(bar); _clips.Add(clip);
			}
		}

		public void login()
		{
			if (_loggedIn || _device == null) return;
			_loggedIn = true;
			foreach (var ch in _chans) { ch.onLevChange += update; ch.onClipChange += update; }
			update();
		}

		public void logout()
		{
			if (!_loggedIn) return;
			_loggedIn = false;
			foreach (var ch in _chans) { ch.onLevChange -= update; ch.onClipChange -= update; }
		}

		private void update()
		{
			if (InvokeRequired) { BeginInvoke(new Action(update)); return; }
			for (int i = 0; i < _chans.Count; i++)
			{
				_bars[i].Value = (int)Math.Max(0, Math.Min(100, _chans[i].Level + 80));
				_clips[i].Visible = _chans[i].Clip;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) logout();
			base.Dispose(disposing);
		}
	}
}
