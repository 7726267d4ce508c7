/*
 * Dialog that saves the device's working preset into a slot picked from a list, either as a preset
 * or as a sub-preset. Device must be assigned after construction. Its setter fills the list from
 * PresetUtility, selects the first slot, and shows or hides the sub-preset controls while resizing
 * the form. The number box and the list keep each other in step through their change handlers.
 * Save writes the edited name to the device, then calls the matching save method with the selected
 * index.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using CalmeVan;

namespace PrineLix.Preset
{
	public class frmPresetSave : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until Device is set; every handler that reaches the device checks it first.
		/// </summary>
		private DalvitraDevice _dev = null;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.TextBox txtPresetName;
		private System.Windows.Forms.TextBox txtPresetNum;
		private System.Windows.Forms.ListBox lbPresets;
		private System.Windows.Forms.RadioButton rbPreset;
		private System.Windows.Forms.RadioButton rbSubPreset;
		private System.Windows.Forms.Button btnAppend;
		private System.Windows.Forms.Button btnClr;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		public frmPresetSave()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			btnCancel = new System.Windows.Forms.Button();
			btnSave = new System.Windows.Forms.Button();
			txtPresetName = new System.Windows.Forms.TextBox();
			txtPresetNum = new System.Windows.Forms.TextBox();
			lbPresets = new System.Windows.Forms.ListBox();
			rbPreset = new System.Windows.Forms.RadioButton();
			rbSubPreset = new System.Windows.Forms.RadioButton();
			btnAppend = new System.Windows.Forms.Button();
			btnClr = new System.Windows.Forms.Button();
			label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(12, 197);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(85, 16);
			label2.TabIndex = 13;
			label2.Text = "Preset Name";
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(12, 171);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(85, 16);
			label1.TabIndex = 12;
			label1.Text = "Preset Number";
			// 
			// btnCancel
			// 
			btnCancel.Location = new System.Drawing.Point(180, 42);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(72, 24);
			btnCancel.TabIndex = 11;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// btnSave
			// 
			btnSave.Location = new System.Drawing.Point(180, 12);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(72, 24);
			btnSave.TabIndex = 10;
			btnSave.Text = "Save";
			btnSave.Click += new System.EventHandler(btnSave_Click);
			// 
			// txtPresetName
			// 
			txtPresetName.Location = new System.Drawing.Point(96, 194);
			txtPresetName.Name = "txtPresetName";
			txtPresetName.Size = new System.Drawing.Size(136, 20);
			txtPresetName.TabIndex = 9;
			txtPresetName.Text = "textBox2";
			// 
			// txtPresetNum
			// 
			txtPresetNum.Location = new System.Drawing.Point(96, 168);
			txtPresetNum.Name = "txtPresetNum";
			txtPresetNum.Size = new System.Drawing.Size(48, 20);
			txtPresetNum.TabIndex = 8;
			txtPresetNum.Text = "textBox3";
			txtPresetNum.TextChanged += new System.EventHandler(txtPresetNum_TextChanged);
			// 
			// lbPresets
			// 
			lbPresets.Location = new System.Drawing.Point(12, 12);
			lbPresets.Name = "lbPresets";
			lbPresets.Size = new System.Drawing.Size(162, 121);
			lbPresets.TabIndex = 7;
			lbPresets.SelectedIndexChanged += new System.EventHandler(lbPresets_SelectedIndexChanged);
			// 
			// rbPreset
			// 
			rbPreset.Checked = true;
			rbPreset.Location = new System.Drawing.Point(106, 242);
			rbPreset.Name = "rbPreset";
			rbPreset.Size = new System.Drawing.Size(107, 17);
			rbPreset.TabIndex = 14;
			rbPreset.TabStop = true;
			rbPreset.Text = "Preset";
			rbPreset.CheckedChanged += new System.EventHandler(rbPreset_CheckedChanged);
			// 
			// rbSubPreset
			// 
			rbSubPreset.Location = new System.Drawing.Point(106, 265);
			rbSubPreset.Name = "rbSubPreset";
			rbSubPreset.Size = new System.Drawing.Size(107, 17);
			rbSubPreset.TabIndex = 15;
			rbSubPreset.Text = "Sub-Preset";
			// 
			// btnAppend
			// 
			btnAppend.Location = new System.Drawing.Point(180, 109);
			btnAppend.Name = "btnAppend";
			btnAppend.Size = new System.Drawing.Size(72, 24);
			btnAppend.TabIndex = 16;
			btnAppend.Text = "Append";
			btnAppend.Visible = false;
			btnAppend.Click += new System.EventHandler(btnAppend_Click);
			// 
			// btnClr
			// 
			btnClr.Location = new System.Drawing.Point(15, 235);
			btnClr.Name = "btnClr";
			btnClr.Size = new System.Drawing.Size(72, 47);
			btnClr.TabIndex = 17;
			btnClr.Text = "Clear Sub-Preset Selection";
			btnClr.Click += new System.EventHandler(btnClr_Click);
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(12, 136);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(132, 13);
			label3.TabIndex = 18;
			label3.Text = "* = sub-preset";
			// 
			// frmPresetSave
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 291);
			this.Controls.Add(this.txtPresetName);
			this.Controls.Add(this.txtPresetNum);
			this.Controls.Add(label3);
			this.Controls.Add(btnClr);
			this.Controls.Add(btnAppend);
			this.Controls.Add(rbSubPreset);
			this.Controls.Add(rbPreset);
			this.Controls.Add(label2);
			this.Controls.Add(label1);
			this.Controls.Add(btnCancel);
			this.Controls.Add(btnSave);
			this.Controls.Add(lbPresets);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmPresetSave";
			this.Text = "Save Preset to Device";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Maps the 1-based number typed by the user to a 0-based list index: typing "3" selects
		/// index 2. Numbers outside 1..Count are ignored and leave the selection as it was.
		/// </summary>
		private void txtPresetNum_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int i = int.Parse (txtPresetNum.Text);
				i--;
				if (i < lbPresets.Items.Count && i >= 0)
				{
					lbPresets.SelectedIndex = i;
				}
			}
			catch (Exception)
			{
				// On text that is not an integer, this rewrites both boxes from the current
				// selection, which undoes the edit.
				lbPresets_SelectedIndexChanged (null, null);
			}
		}

		private void lbPresets_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_dev != null)
			{
				// Setting this text re-enters txtPresetNum_TextChanged. That call resolves to the
				// index already selected, so no further change event fires and the round trip
				// stops.
				txtPresetNum.Text = (lbPresets.SelectedIndex + 1).ToString ();
				txtPresetName.Text = _dev.getPresetName (lbPresets.SelectedIndex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close ();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// With no device assigned, Save does nothing and the dialog stays open.
			if (_dev != null)
			{
				_dev.workingPresetName = txtPresetName.Text;
				System.Threading.Thread.Sleep (100);
				// The sub-preset path is reachable only when the radio buttons are shown, which
				// the Device setter allows only for devices reporting sub-preset support. If the
				// device does not implement ISubPresets, nothing is saved but the form still
				// closes.
				if (rbSubPreset.Visible && rbSubPreset.Checked)
				{
					if(_dev is ISubPresets)
					{
						(_dev as ISubPresets).SaveSubPresetProtea(lbPresets.SelectedIndex, false);
					}
				}
				else
				{
					_dev.savePresetProtea(lbPresets.SelectedIndex, false);
				}
				Close ();
			}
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
					// Update the list of available presets
					lbPresets.Items.AddRange (PresetUtility.GeneratePresetList(_dev));
					// Selecting index 0 runs lbPresets_SelectedIndexChanged, which replaces the
					// designer placeholder texts with the first slot's number and name.
					lbPresets.SelectedIndex = 0;

					// Check to see if sub-presets are available
					if (_dev.subPresetSupported)
					{
						btnClr.Visible = true;
						rbPreset.Visible = true;
						rbSubPreset.Visible = true;
						// The taller size of 322 shows the radio buttons and clear button near the
						// bottom. The non-sub-preset branch shrinks the form to 253, cutting that
						// area off.
						Size = new Size (Size.Width, 322);

						// Brings the Append button's enabled state in line with the radio choice.
						this.rbPreset_CheckedChanged (null, null);
					}
					else
					{
						btnClr.Visible = false;
						rbPreset.Visible = false;
						rbSubPreset.Visible = false;
						Size = new Size (Size.Width, 253);
					}
				}
			}
		}

		/// <summary>
		/// Write-only. Both radio buttons share one container, so checking one unchecks the other,
		/// and rbPreset's CheckedChanged then updates Append.
		/// </summary>
		public bool StartAsSubPreset
		{
			set
			{
				if (value)
				{
					rbSubPreset.Checked = true;
				}
				else
				{
					rbPreset.Checked = true;
				}
			}
		}

		private void btnClr_Click(object sender, System.EventArgs e)
		{
			if(_dev != null)
			{
				_dev.clearSubPresetSelected();
			}
		}

		/// <summary>
		/// Passes true for the append flag, where Save passes false, and leaves the dialog open.
		/// </summary>
		private void btnAppend_Click(object sender, System.EventArgs e)
		{
			if(_dev is ISubPresets)
			{
				(_dev as ISubPresets).SaveSubPresetProtea(lbPresets.SelectedIndex, true);
			}
		}

		/// <summary>
		/// Only rbPreset is wired to this handler. That is enough, because every toggle of the pair
		/// also changes rbPreset's Checked state.
		/// </summary>
		private void rbPreset_CheckedChanged(object sender, System.EventArgs e)
		{
			btnAppend.Enabled = rbSubPreset.Checked;
		}
	}
}
