using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.Amp
{
	/// <summary>
	/// Amplifier control tab: power (on or standby), front and rear panel level control enables,
	/// and one AmpChannelCtrl strip per amplifier channel.
	/// </summary>
	public class AmpControlSurface : ThemedControl
	{
		private AmpDevice _amp;
		private clipboard _clipboard;
		private readonly List<AmpChannelCtrl> _strips = new List<AmpChannelCtrl>();
		private readonly CheckBox chkStandby = new CheckBox { Text = "Standby", Left = 10, Top = 8, Width = 90 };
		private readonly CheckBox chkFront = new CheckBox { Text = "Front panel control", Left = 105, Top = 8, Width = 140 };
		private readonly CheckBox chkRear = new CheckBox { Text = "Rear panel control", Left = 250, Top = 8, Width = 140 };
		private bool _updating;

		public AmpControlSurface()
		{
			Controls.AddRange(new Control[] { chkStandby, chkFront, chkRear });
			chkStandby.CheckedChanged += (s, e) => { if (!_updating && _amp != null) _amp.Standby = chkStandby.Checked; };
			chkFront.CheckedChanged += (s, e) => { if (!_updating && _amp != null) _amp.FrontPanlCtrl = chkFront.Checked; };
			chkRear.CheckedChanged += (s, e) => { if (!_updating && _amp != null) _amp.RearPanlCtrl = chkRear.Checked; };
		}

		public clipboard Clipboard
		{
			get { return _clipboard; }
			set
			{
				_clipboard = value;
				foreach (var s in _strips) s.Clipboard = value;
			}
		}

		public AmpDevice Amp
		{
			get { return _amp; }
			set
			{
				if (_amp != null)
				{
					_amp.onStandByOnChange -= refresh;
					_amp.onFPEnableChange -= refresh;
					_amp.onRPEnableChange -= refresh;
				}
				foreach (var s in _strips) { Controls.Remove(s); s.Dispose(); }
				_strips.Clear();
				_amp = value;
				if (_amp != null)
				{
					for (int i = 0; i < _amp.ampChannels; i++)
					{
						var strip = new AmpChannelCtrl(_amp.Channel(i)) { Clipboard = _clipboard, LinkManager = _amp.linkManager };
						strip.Location = new System.Drawing.Point(10 + i * (strip.Width + 10), 36);
						Controls.Add(strip);
						_strips.Add(strip);
					}
					_amp.onStandByOnChange += refresh;
					_amp.onFPEnableChange += refresh;
					_amp.onRPEnableChange += refresh;
				}
				refresh();
			}
		}

		private void refresh()
		{
			if (InvokeRequired) { BeginInvoke(new Action(refresh)); return; }
			_updating = true;
			foreach (var c in new[] { chkStandby, chkFront, chkRear }) c.Enabled = _amp != null;
			if (_amp != null)
			{
				chkStandby.Checked = _amp.Standby;
				chkFront.Checked = _amp.FrontPanlCtrl;
				chkRear.Checked = _amp.RearPanlCtrl;
			}
			_updating = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Amp = null;
			base.Dispose(disposing);
		}
	}
}
