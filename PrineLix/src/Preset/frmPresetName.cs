using System;
using System.Windows.Forms;
using CalmeVan;

namespace PrineLix.Preset
{
	/// <summary>
	/// Names the device's working preset. Device must be set before the form is shown.
	/// </summary>
	public class frmPresetName : Form
	{
		private DalvitraDevice _dev;
		private readonly TextBox txtName = new TextBox();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public frmPresetName()
		{
			Text = "Preset Name";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(260, 70);
			txtName.SetBounds(10, 10, 240, 20);
			txtName.MaxLength = 20;
			btnOK.SetBounds(94, 40, 75, 23);
			btnOK.Text = "OK";
			btnOK.Click += btnOK_Click;
			btnCancel.SetBounds(175, 40, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { txtName, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public DalvitraDevice Device
		{
			get { return _dev; }
			set
			{
				_dev = value;
				txtName.Text = _dev == null ? "" : _dev.workingPresetName.Trim();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_dev != null)
				_dev.workingPresetName = txtName.Text;
			Close();
		}
	}
}
