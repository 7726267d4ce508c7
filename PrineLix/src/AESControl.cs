using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix
{
	/// <summary>
	/// Status window of one AES/EBU receiver: lock, sample rate and the latched error flags, with a
	/// button that clears the latched errors.
	/// </summary>
	public class AESControl : Form
	{
		private AESInput _aes;
		private readonly Label lblLock = new Label();
		private readonly Label lblFreq = new Label();
		private readonly CheckBox[] chkErr = new CheckBox[8];
		private readonly Button btnClear = new Button();
		private static readonly string[] errNames = { "Parity", "Non-audio", "Frequency change", "Invalid", "Unlock", "Frequency mismatch", "Non-PCM", "Master clock fail" };

		public AESControl()
		{
			Text = "AES/EBU Receiver";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ClientSize = new Size(220, 260);
			lblLock.SetBounds(10, 10, 200, 18);
			lblFreq.SetBounds(10, 30, 200, 18);
			Controls.Add(lblLock);
			Controls.Add(lblFreq);
			for (int i = 0; i < chkErr.Length; i++)
			{
				chkErr[i] = new CheckBox { Text = errNames[i], AutoCheck = false, Left = 10, Top = 55 + i * 20, Width = 200 };
				Controls.Add(chkErr[i]);
			}
			btnClear.SetBounds(10, 222, 100, 23);
			btnClear.Text = "Clear Errors";
			btnClear.Click += (s, e) => { if (_aes != null) _aes.Clear_Errors(); };
			Controls.Add(btnClear);
		}

		public AESInput AESInput
		{
			get { return _aes; }
			set
			{
				if (_aes != null) _aes.onAESChange -= aes_onAESChange;
				_aes = value;
				if (_aes != null)
				{
					_aes.onAESChange += aes_onAESChange;
					Text = "AES/EBU Receiver " + (_aes.ReceiverNumber + 1);
				}
				aes_onAESChange();
			}
		}

		private void aes_onAESChange()
		{
			if (InvokeRequired) { BeginInvoke(new Action(aes_onAESChange)); return; }
			if (_aes == null || IsDisposed) return;
			lblLock.Text = _aes.Lock ? "Locked" : "Not locked";
			lblLock.ForeColor = _aes.Lock ? Color.DarkGreen : Color.Red;
			lblFreq.Text = "Sample rate: " + (_aes.Lock ? _aes.AES_Freq.ToString().Replace("AES_FREQ_", "") : "-");
			bool[] errs = { _aes.Parity_Error, _aes.Non_Audio_Error, _aes.Freq_Change_Error, _aes.Invalid_Error, _aes.Unlock_Error, _aes.Freq_Mismatch_Error, _aes.Non_PCM_Error, _aes.Mclk_Fail_Error };
			for (int i = 0; i < chkErr.Length; i++)
				chkErr[i].Checked = errs[i];
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			AESInput = null;
			base.OnFormClosed(e);
		}
	}
}
