using System;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NE2424M;

namespace PrineLix.NE2424M
{
	/// <summary>
	/// Front-panel preset switch settings: whether the switch is disabled and how many presets it
	/// scrolls through.
	/// </summary>
	public class frmPresetSwitch : Form
	{
		private NE2424MDevice _dev;
		private readonly CheckBox chkDisable = new CheckBox();
		private readonly NumericUpDown numLimit = new NumericUpDown();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public frmPresetSwitch()
		{
			Text = "Front Panel Preset Switch";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(260, 100);
			chkDisable.SetBounds(10, 10, 240, 20);
			chkDisable.Text = "Disable front panel preset switch";
			var lbl = new Label { Text = "Scroll through presets 1 to", Left = 10, Top = 42, Width = 150 };
			numLimit.SetBounds(165, 40, 60, 20);
			numLimit.Minimum = 1;
			numLimit.Maximum = 255;
			btnOK.SetBounds(94, 70, 75, 23);
			btnOK.Text = "OK";
			btnOK.Click += btnOK_Click;
			btnCancel.SetBounds(175, 70, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { chkDisable, lbl, numLimit, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public NE2424MDevice Device
		{
			get { return _dev; }
			set
			{
				_dev = value;
				if (_dev == null) return;
				chkDisable.Checked = _dev.FrontPanelSwicthDisable;
				numLimit.Maximum = Math.Max(1, _dev.numPresets);
				numLimit.Value = Math.Max(numLimit.Minimum, Math.Min(numLimit.Maximum, _dev.FrontPanelScrollLimit));
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_dev != null)
			{
				_dev.FrontPanelSwicthDisable = chkDisable.Checked;
				_dev.FrontPanelScrollLimit = (int)numLimit.Value;
			}
			Close();
		}
	}
}
