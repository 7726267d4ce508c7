using System;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;

namespace PrineLix.PEMultiAmp
{
	/// <summary>
	/// Chooses which faults drive each of an NX amplifier's four fault output pins.
	/// </summary>
	public class FaultPinDialog : Form
	{
		private static readonly PEMultiAmpDevice.NxFault[] faults = { PEMultiAmpDevice.NxFault.OverTemperature, PEMultiAmpDevice.NxFault.RailVoltage, PEMultiAmpDevice.NxFault.AveragePower };

		public FaultPinDialog(PEMultiAmpDevice amp)
		{
			Text = "Fault Output Pins";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(420, 130);
			for (int f = 0; f < faults.Length; f++)
				Controls.Add(new Label { Text = faults[f].ToString(), Left = 60 + f * 120, Top = 8, Width = 115 });
			for (int pin = 0; pin < 4; pin++)
			{
				Controls.Add(new Label { Text = "Pin " + (pin + 1), Left = 10, Top = 32 + pin * 22, Width = 45 });
				for (int f = 0; f < faults.Length; f++)
				{
					int p = pin;
					var fault = faults[f];
					var chk = new CheckBox { Left = 60 + f * 120, Top = 30 + pin * 22, Width = 20, Checked = amp.FaultPinSourceIsEnabled(pin, fault) };
					chk.CheckedChanged += (s, e) => amp.EnableFaultPinSource(p, fault, chk.Checked);
					Controls.Add(chk);
				}
			}
		}
	}
}
