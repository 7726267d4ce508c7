using System;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NE2424M;

namespace PrineLix.NE2424M
{
	/// <summary>
	/// Sets how long the device waits after power-on before it unmutes its outputs.
	/// </summary>
	public class frmUnmuteDelay : Form
	{
		private NE2424MDevice _dev;
		private readonly NumericUpDown numDelay = new NumericUpDown();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public frmUnmuteDelay()
		{
			Text = "Power On Unmute Delay";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(260, 70);
			var lbl = new Label { Text = "Unmute delay (seconds)", Left = 10, Top = 12, Width = 150 };
			numDelay.SetBounds(165, 10, 60, 20);
			numDelay.Maximum = 255;
			btnOK.SetBounds(94, 40, 75, 23);
			btnOK.Text = "OK";
			btnOK.Click += btnOK_Click;
			btnCancel.SetBounds(175, 40, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { lbl, numDelay, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public NE2424MDevice Device
		{
			get { return _dev; }
			set
			{
				_dev = value;
				if (_dev != null)
					numDelay.Value = Math.Min(numDelay.Maximum, Math.Max(0, _dev.PowerOnUnMuteDelay));
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_dev != null)
				_dev.PowerOnUnMuteDelay = (int)numDelay.Value;
			Close();
		}
	}
}
