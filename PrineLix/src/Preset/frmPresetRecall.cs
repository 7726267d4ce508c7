/*
 * A fixed dialog that lists a device's presets and recalls the chosen one, or hands it to a
 * report. Setting Device fills the list from PresetUtility and selects the first entry. The list
 * and the number box keep each other in step, the box showing a one-based number for the
 * zero-based list index. Recall asks about muting only when the device reports a muted status;
 * answering Cancel there skips the recall but the form still closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan;
using ImageLibrary;

namespace PrineLix.Preset
{
	public class frmPresetRecall : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtPresetName;
		private System.Windows.Forms.TextBox txtPresetNum;
		private System.Windows.Forms.ListBox lbPresets;
		private DalvitraDevice _dev = null;
		private System.Windows.Forms.Button btnReport;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;


		public frmPresetRecall()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.txtPresetName = new System.Windows.Forms.TextBox();
			this.txtPresetNum = new System.Windows.Forms.TextBox();
			this.lbPresets = new System.Windows.Forms.ListBox();
			this.btnReport = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 202);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "Preset Name";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(9, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Preset Number";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(180, 42);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(180, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 10;
			this.btnSave.Text = "Recall";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// txtPresetName
			// 
			this.txtPresetName.Location = new System.Drawing.Point(91, 199);
			this.txtPresetName.Name = "txtPresetName";
			this.txtPresetName.ReadOnly = true;
			this.txtPresetName.Size = new System.Drawing.Size(136, 20);
			this.txtPresetName.TabIndex = 9;
			this.txtPresetName.Text = "textBox2";
			// 
			// txtPresetNum
			// 
			this.txtPresetNum.Location = new System.Drawing.Point(91, 173);
			this.txtPresetNum.Name = "txtPresetNum";
			this.txtPresetNum.Size = new System.Drawing.Size(48, 20);
			this.txtPresetNum.TabIndex = 8;
			this.txtPresetNum.Text = "textBox1";
			this.txtPresetNum.TextChanged += new System.EventHandler(this.txtPresetNum_TextChanged);
			// 
			// lbPresets
			// 
			this.lbPresets.Location = new System.Drawing.Point(12, 12);
			this.lbPresets.Name = "lbPresets";
			this.lbPresets.Size = new System.Drawing.Size(162, 121);
			this.lbPresets.TabIndex = 7;
			this.lbPresets.SelectedIndexChanged += new System.EventHandler(this.lbPresets_SelectedIndexChanged);
			// 
			// btnReport
			// 
			this.btnReport.Location = new System.Drawing.Point(180, 109);
			this.btnReport.Name = "btnReport";
			this.btnReport.Size = new System.Drawing.Size(72, 24);
			this.btnReport.TabIndex = 14;
			this.btnReport.Text = "Report";
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(85, 13);
			this.label3.TabIndex = 15;
			this.label3.Text = "* = sub-preset";
			// 
			// frmPresetRecall
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 234);
			this.Controls.Add(this.txtPresetName);
			this.Controls.Add(this.txtPresetNum);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnReport);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lbPresets);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmPresetRecall";
			this.Text = "Recall Preset From Device";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void lbPresets_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_dev != null)
			{
				// Selecting index 0 shows "1"; the number box's TextChanged handler then parses
				// that back to 0 and reselects the same index, so the two handlers settle.
				txtPresetNum.Text = "" + (lbPresets.SelectedIndex + 1);
				txtPresetName.Text = _dev.getPresetName(lbPresets.SelectedIndex);
			}
		}

		private void txtPresetNum_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Non-numeric text makes int.Parse throw, which the empty catch swallows, leaving
				// the selection as it was; "5" with four items gives P = 4, out of range, so it is
				// ignored too.
				int P = int.Parse(txtPresetNum.Text);
				P--;
				if (P < lbPresets.Items.Count && P >= 0)
				{
					lbPresets.SelectedIndex = P;
				}
			}
			catch(Exception) { }
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (_dev != null)
			{
				DialogResult mute = DialogResult.No;
				if(_dev.Status == CalmeVanConstants.STATUSTYPES.MUTED)
				{
					mute = MessageBox.Show("Mute Outputs?", "Mute Outputs?", MessageBoxButtons.YesNoCancel);
				}
				if(mute != DialogResult.Cancel)
				{
					// Mute is true only when the user answered Yes; a device that is not muted
					// always gets false.
					_dev.recallPresetProtea(lbPresets.SelectedIndex, mute == DialogResult.Yes);
				}
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();				
		}

		public DalvitraDevice Device
		{
			get
			{
				return _dev;
			}
			set
			{
				_dev = value;
				if (_dev != null)
				{
					lbPresets.Items.AddRange(PresetUtility.GeneratePresetList(_dev));
					// _dev is assigned first so the SelectedIndexChanged raised here sees a device
					// and fills the number and name boxes.
					lbPresets.SelectedIndex = 0;
					btnReport.Visible = _dev.subPresetSupported;
				}
			}
		}

		public bool ReportOnly
		{
			set
			{
				btnSave.Visible = !value;
			}
		}

		private void btnReport_Click(object sender, System.EventArgs e)
		{
			if (_dev != null)
			{
				if (_dev.subPresetSupported)
				{
					frmPresetReport P = new frmPresetReport();
					P.device = _dev;
					P.presetNumber = lbPresets.SelectedIndex;
					P.generateReport();
				}
				this.Close();
			}
		}
	}
}
