using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrineLix
{
	/// <summary>
	/// Picks the output channels to save to a voicing file and the file's name. The channel the
	/// user had selected starts ticked. Selected lists the ticked channel indexes in order.
	/// </summary>
	public class ChannelSaveDialog : Form
	{
		private readonly CheckedListBox lstChannels = new CheckedListBox();
		private readonly TextBox txtFile = new TextBox();
		private readonly Button btnBrowse = new Button();
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public ChannelSaveDialog(int selected, string[] channelNames)
		{
			Text = "Save Channels";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(300, 300);
			lstChannels.SetBounds(10, 10, 280, 200);
			lstChannels.CheckOnClick = true;
			for (int i = 0; i < channelNames.Length; i++)
				lstChannels.Items.Add((i + 1) + ": " + channelNames[i], i == selected);
			txtFile.SetBounds(10, 220, 200, 20);
			btnBrowse.SetBounds(215, 218, 75, 23);
			btnBrowse.Text = "Browse...";
			btnBrowse.Click += btnBrowse_Click;
			btnOK.SetBounds(134, 265, 75, 23);
			btnOK.Text = "Save";
			btnOK.Click += btnOK_Click;
			btnCancel.SetBounds(215, 265, 75, 23);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lstChannels, txtFile, btnBrowse, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public string Filename
		{
			get { return txtFile.Text; }
			set { txtFile.Text = value; }
		}

		public List<int> Selected
		{
			get
			{
				var list = new List<int>();
				foreach (int i in lstChannels.CheckedIndices)
					list.Add(i);
				return list;
			}
		}

		public DialogResult GetUserInput()
		{
			return ShowDialog();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (var dlg = new SaveFileDialog())
			{
				dlg.Filter = "Voicing Files (*.voc)|*.VOC|All files (*.*)|*.*";
				dlg.Title = "Save Voicing File";
				dlg.RestoreDirectory = true;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					txtFile.Text = dlg.FileName;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtFile.Text.Trim().Length == 0)
				btnBrowse_Click(sender, e);
			if (txtFile.Text.Trim().Length == 0)
				return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
