using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.Ethersound;

namespace PrineLix.CobraNet
{
	using ESModule = CalmeVan.Dalvitra_Devices.Ethersound.Ethersound;

	/// <summary>
	/// EtherSound tab: the module's identity and the network channel each local input and output
	/// uses. A channel number above the channel count (ESModule.ESCHANMUTE) means no channel.
	/// </summary>
	public class EthersoundProperties : UserControl
	{
		private IEthersoundDev _dev;
		private ESModule _es;
		private readonly Label lblInfo = new Label();
		private readonly CheckBox chkBidir = new CheckBox();
		private readonly List<NumericUpDown> _in = new List<NumericUpDown>();
		private readonly List<NumericUpDown> _out = new List<NumericUpDown>();
		private bool _updating;

		public EthersoundProperties()
		{
			AutoScroll = true;
			lblInfo.SetBounds(10, 10, 500, 36);
			chkBidir.SetBounds(10, 50, 300, 20);
			chkBidir.Text = "Bidirectional (loopback start)";
			chkBidir.CheckedChanged += (s, e) =>
			{
				if (!_updating && _es != null)
					_es.BidirectionalState = chkBidir.Checked ? ESModule.ESBIDIR_STATE.ESBIDIR_LOOPBACKSTART : ESModule.ESBIDIR_STATE.ESBIDIR_LOOPBACKNONE;
			};
		}

		public IEthersoundDev ethersoundDev
		{
			get { return _dev; }
			set
			{
				if (_dev != null) _dev.onESInstallChange -= initDisplayES;
				_dev = value;
				if (_dev != null) _dev.onESInstallChange += initDisplayES;
				initDisplayES();
			}
		}

		/// <summary>Rebuilds the tab from the device's current EtherSound module.</summary>
		public void initDisplayES()
		{
			// Raised on the network thread too. Until the tab has a handle InvokeRequired is false and
			// BeginInvoke cannot post, so the rebuild waits for OnHandleCreated, on the UI thread.
			if (!IsHandleCreated || IsDisposed) return;
			if (InvokeRequired) { BeginInvoke(new Action(initDisplayES)); return; }
			if (_es != null)
			{
				_es.onInfoChange -= refresh;
				_es.onBiDirChange -= refresh;
				_es.onESChanChange -= refresh;
			}
			_es = (_dev != null && _dev.EthersoundInstalled) ? _dev.ESControl : null;
			SuspendLayout();
			Controls.Clear();
			_in.Clear(); _out.Clear();
			Controls.Add(lblInfo);
			Controls.Add(chkBidir);
			if (_es != null)
			{
				addColumn("Input", _es.ESInputsLen, 10, _in, true);
				addColumn("Output", _es.ESOutputLen, 200, _out, false);
				_es.onInfoChange += refresh;
				_es.onBiDirChange += refresh;
				_es.onESChanChange += refresh;
			}
			ResumeLayout();
			refresh();
		}

		private void addColumn(string name, int count, int x, List<NumericUpDown> list, bool input)
		{
			for (int i = 0; i < count; i++)
			{
				int chan = i;
				var num = new NumericUpDown { Left = x + 90, Top = 80 + i * 26, Width = 60, Maximum = ESModule.ESCHANMUTE };
				num.ValueChanged += (s, e) =>
				{
					if (_updating || _es == null) return;
					if (input) _es.esInputChanNetChanSet(chan, (int)num.Value);
					else _es.esOutputChanNetChanSet(chan, (int)num.Value);
				};
				// Mono does not always take the typed text into Value when the box is left: take it here,
				// and ValueChanged sends it.
				num.Leave += (s, e) =>
				{
					decimal typed;
					if (decimal.TryParse(num.Text, out typed))
						num.Value = Math.Max(num.Minimum, Math.Min(num.Maximum, typed));
				};
				Controls.Add(new Label { Text = name + " " + (i + 1), Left = x, Top = 83 + i * 26, Width = 85 });
				Controls.Add(num);
				list.Add(num);
			}
		}

		private void refresh()
		{
			if (!IsHandleCreated || IsDisposed) return;
			if (InvokeRequired) { BeginInvoke(new Action(refresh)); return; }
			_updating = true;
			chkBidir.Enabled = _es != null;
			if (_es == null)
				lblInfo.Text = "EtherSound is not installed.";
			else
			{
				lblInfo.Text = "MAC " + _es.MacAddress_ToString + "   Firmware " + _es.firmwareRev + "\r\nKernel " + _es.KernelVer + "   Protocol " + _es.ProtocolVer + "   Bidirectional " + (_es.BidirectionalStatus ? "on" : "off");
				chkBidir.Checked = _es.BidirectionalState == ESModule.ESBIDIR_STATE.ESBIDIR_LOOPBACKSTART;
				for (int i = 0; i < _in.Count; i++) _in[i].Value = Math.Min(_in[i].Maximum, _es.esInputChanNetChanGet(i));
				for (int i = 0; i < _out.Count; i++) _out[i].Value = Math.Min(_out[i].Maximum, _es.esOutputChanNetChanGet(i));
			}
			_updating = false;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			initDisplayES();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ethersoundDev = null;
			}
			base.Dispose(disposing);
		}
	}
}
