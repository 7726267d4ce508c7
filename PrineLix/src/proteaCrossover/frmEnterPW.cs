using System;
using System.Windows.Forms;
using CalmeVan.Delegates;

namespace PrineLix.proteaCrossover
{
	/// <summary>
	/// Asks for the crossover's four-character password. On OK, password holds the entry as four
	/// bytes, padded with '-' (45) as the device pads an unset password, and onOKClick fires.
	/// </summary>
	public class frmEnterPW : Form
	{
		public const int PW_LENGTH = 4;
		private readonly TextBox txtPW = new TextBox();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public event delegateUIEvent onOKClick;

		public frmEnterPW()
		{
			Text = "Enter Password";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(200, 70);
			txtPW.SetBounds(10, 10, 180, 20);
			txtPW.MaxLength = PW_LENGTH;
			txtPW.PasswordChar = '*';
			btnOK.SetBounds(34, 40, 75, 23);
			btnOK.Text = "OK";
			btnOK.Click += btnOK_Click;
			btnCancel.SetBounds(115, 40, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { txtPW, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public byte[] password
		{
			get
			{
				byte[] pw = new byte[PW_LENGTH];
				for (int i = 0; i < PW_LENGTH; i++)
					pw[i] = i < txtPW.Text.Length ? (byte)txtPW.Text[i] : (byte)45;
				return pw;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			onOKClick?.Invoke();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
