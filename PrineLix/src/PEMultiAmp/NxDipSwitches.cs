using System;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;

namespace NX_Family
{
	/// <summary>
	/// Shows the DIP switch bank an NX amplifier reports, one read-only box per switch (ticked is
	/// on). It is visible only for NX amplifiers.
	/// </summary>
	public class NxDipSwitches : UserControl
	{
		private PEMultiAmpDevice _amp;
		private readonly FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };

		public NxDipSwitches()
		{
			Controls.Add(new Label { Text = "DIP Switches", Dock = DockStyle.Top, Height = 18 });
			Controls.Add(pnl);
			pnl.BringToFront();
		}

		public PEMultiAmpDevice Amp
		{
			get { return _amp; }
			set
			{
				if (_amp != null) _amp.onDIPSwitchChange -= refresh;
				_amp = value;
				if (_amp != null) _amp.onDIPSwitchChange += refresh;
				refresh();
			}
		}

		private void refresh()
		{
			if (InvokeRequired) { BeginInvoke(new Action(refresh)); return; }
			Visible = _amp != null && _amp.isNx;
			pnl.Controls.Clear();
			if (_amp == null || _amp.nxDIPSwitch == null) return;
			for (int i = 0; i < _amp.nxDIPSwitch.Length; i++)
				pnl.Controls.Add(new CheckBox { Text = (i + 1).ToString(), Checked = _amp.nxDIPSwitch[i] != 0, AutoCheck = false, Width = 40 });
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) Amp = null;
			base.Dispose(disposing);
		}
	}
}
