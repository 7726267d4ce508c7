/*
 * Dialog that edits a link manager's groups, with one row per group: a number label, a name box, a
 * colour list and a cross-device check box. The rows are created at run time when linkManager is
 * assigned. Edits flow from the row controls into the link groups, and the groups' change events
 * flow back through updateDisplay. While updateDisplay fills the controls, it clears _updateData
 * so the handlers this triggers do not write back. Access enables or disables the rows by access
 * level. Both refresh paths wait for a window handle and move to the UI thread through
 * BeginInvoke.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalraZo;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix
{
	public class frmLinkConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Row count taken from the manager on assignment; every row array and loop is sized by it.
		/// </summary>
		private int numGroups = 0;
		private System.Windows.Forms.Label [] lblGroup;
		private System.Windows.Forms.TextBox [] txtgroupName;
		private System.Windows.Forms.ComboBox [] cmbgroupColor;
		private System.Windows.Forms.CheckBox [] chkgruopDevLink;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private DalvitraLinkManager _linkManager = null;
		private deviceAccess _access = null;

		/// <summary>
		/// False while updateDisplay is writing into the row controls. The change handlers check it
		/// so these programmatic updates are not sent back to the link groups.
		/// </summary>
		private bool _updateData = true;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmLinkConfig()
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
				_linkManager = null;
				_access = null;
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			// Both refreshes return early while no handle exists, so this is where the rows are
			// first filled and the access state first applied.
			updateDisplay();
			_access_AccessChange ();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			label9 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label9
			// 
			label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			label9.Location = new System.Drawing.Point(8, 40);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(40, 16);
			label9.TabIndex = 41;
			label9.Text = "Group";
			// 
			// label10
			// 
			label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			label10.Location = new System.Drawing.Point(72, 40);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(40, 16);
			label10.TabIndex = 42;
			label10.Text = "Title";
			// 
			// label11
			// 
			label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			label11.Location = new System.Drawing.Point(152, 40);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(40, 16);
			label11.TabIndex = 43;
			label11.Text = "Color";
			// 
			// label12
			// 
			label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			label12.Location = new System.Drawing.Point(248, 24);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(72, 32);
			label12.TabIndex = 44;
			label12.Text = "Link Across Devices?";
			// 
			// label13
			// 
			label13.Location = new System.Drawing.Point(352, 40);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(72, 16);
			label13.TabIndex = 45;
			label13.Text = "Link Report";
			// 
			// label14
			// 
			label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			label14.ForeColor = System.Drawing.Color.Black;
			label14.Location = new System.Drawing.Point(24, 8);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(176, 16);
			label14.TabIndex = 46;
			label14.Text = "Link Group Configuration";
			// 
			// frmLinkConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(338, 88);
			this.Controls.Add(label14);
			this.Controls.Add(label13);
			this.Controls.Add(label12);
			this.Controls.Add(label11);
			this.Controls.Add(label10);
			this.Controls.Add(label9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmLinkConfig";
			this.Text = "Link Group Configuration";
			this.ResumeLayout(false);

		}
		#endregion

		public DalvitraLinkManager linkManager
		{
			get
			{
				return _linkManager;
			}
			set
			{
				if (_linkManager != null)
				{
					// Unsubscribes using the old numGroups, the same count the handlers were added
					// with. Delegates compare equal by target and method, so these new instances
					// remove the earlier subscriptions.
					for (int i=0; i<numGroups; i++)
					{
						_linkManager.getLinkGroup (i).onNameChange -= new CalmeVan.Delegates.delegateUIEvent (updateDisplay);
						_linkManager.getLinkGroup (i).onColorChange -= new CalmeVan.Delegates.delegateUIEvent (updateDisplay);
						_linkManager.getLinkGroup (i).onDevLinkChange -= new CalmeVan.Delegates.delegateUIEvent (updateDisplay);
					}
				}
				_linkManager = value;
				if (_linkManager != null)
				{
					numGroups = _linkManager.NumberLinkGroups;
					for (int i=0; i<numGroups; i++)
					{
						_linkManager.getLinkGroup (i).onNameChange += new CalmeVan.Delegates.delegateUIEvent (updateDisplay);
						_linkManager.getLinkGroup (i).onColorChange += new CalmeVan.Delegates.delegateUIEvent (updateDisplay);
						_linkManager.getLinkGroup (i).onDevLinkChange += new CalmeVan.Delegates.delegateUIEvent (updateDisplay);
					}
					// Builds the row controls and adds them to Controls. It must run before
					// updateDisplay, which indexes the row arrays.
					initDisplay ();
					// Has no effect until the handle exists; OnHandleCreated repeats it.
					updateDisplay ();
				}
			}
		}
		public deviceAccess Access
		{
			get
			{
				return _access;
			}
			set
			{
				if (_access != null)
				{
					_access.AccessChange -= new CalmeVan.Delegates.delegateUIEvent (_access_AccessChange);
				}
				_access = value;
				if (_access != null)
				{
					// Applies the current access level now, or in OnHandleCreated when the form has
					// no handle yet, then follows later changes.
					_access_AccessChange ();
					_access.AccessChange += new CalmeVan.Delegates.delegateUIEvent (_access_AccessChange);
				}
			}
		}

		private void initDisplay ()
		{
			// Rows are spaced 32 pixels apart from about y = 64. With 3 groups, the last row sits
			// at y = 128 and the height becomes 110 + 96 = 206.
			lblGroup	   = new System.Windows.Forms.Label [numGroups];
			txtgroupName  = new System.Windows.Forms.TextBox [numGroups];
			cmbgroupColor = new System.Windows.Forms.ComboBox [numGroups];
			chkgruopDevLink = new System.Windows.Forms.CheckBox [numGroups];

			int i = 0;
			for (; i<numGroups; i++)
			{
				lblGroup [i] = new Label ();
				lblGroup [i].Text = (i+1).ToString ();
				lblGroup [i].Size = new Size (24, 16);
				lblGroup [i].Location = new Point (20, 66 + i*32);
				Controls.Add (lblGroup [i]);

				txtgroupName [i] = new TextBox ();
				txtgroupName [i].Size = new Size (80, 20);
				txtgroupName [i].Location = new Point (48, 64 + i*32);
				// Name edits commit on Enter or when the box loses focus, not on every keystroke.
				txtgroupName [i].KeyDown += new KeyEventHandler (frmLinkConfig_KeyDown);
				txtgroupName [i].LostFocus += new EventHandler (frmLinkConfig_LostFocus);
				Controls.Add (txtgroupName [i]);

				cmbgroupColor [i] = new ComboBox ();
				cmbgroupColor [i].Size = new Size (88, 20);
				cmbgroupColor [i].Location = new Point (144, 64 + i*32);
				// The eight colour names map by position to a group's Color value, so index 0 is
				// black and 7 is grey. updateDisplay assigns Color straight to SelectedIndex.
				cmbgroupColor [i].Items.AddRange (new object []{"black", "red", "blue", "green", "yellow", "orange", "purple", "grey"});
				cmbgroupColor [i].SelectedIndexChanged += new EventHandler (frmLinkConfig_SelectedIndexChanged);
				Controls.Add (cmbgroupColor [i]);

				chkgruopDevLink [i] = new CheckBox ();
				chkgruopDevLink [i].Appearance = Appearance.Normal;
				chkgruopDevLink [i].Size = new Size (40, 24);
				chkgruopDevLink [i].Location = new System.Drawing.Point (255, 64 + i*32);
				chkgruopDevLink [i].BackColor = Color.Silver;
				chkgruopDevLink [i].Text = "";
				chkgruopDevLink [i].CheckedChanged += new EventHandler (frmLinkConfig_CheckedChanged);
				Controls.Add (chkgruopDevLink [i]);
			}

			// After the loop, i equals numGroups, so the height grows by one 32-pixel row per
			// group.
			Height = 110 + 32 * i;

			// Add the subpresets option if supported
			if (_linkManager != null && _linkManager.subPresetsSupported)
			{
				// Initializes the sub preset control
				chkSubPreset = new System.Windows.Forms.CheckBox ();
				chkSubPreset.BackColor = System.Drawing.Color.Transparent ;
				chkSubPreset.Font = new System.Drawing.Font ("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0))); 
				// Placed 40 pixels above the computed bottom; the extra 10 pixels added below
				// leave room for it.
				chkSubPreset.Location = new System.Drawing.Point (180,Height - 40);
				chkSubPreset.Size = new System.Drawing.Size(160,20);
				chkSubPreset.Text = "Assign to sub-preset";
				chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
				// When the manager's value is true, this raises chkSubPreset_CheckedChanged, which
				// writes the same value back to the manager.
				chkSubPreset.Checked = _linkManager.subPresetsSelected;
				Controls.Add(chkSubPreset);

				// Adjust the height 
				this.Height += 10;
			}
		}

		private void chkSubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_linkManager != null)
			{
				_linkManager.subPresetsSelected = chkSubPreset.Checked;
			}
		}

		private void updateDisplay ()
		{
			// Returns silently before the handle exists or after disposal, because BeginInvoke
			// needs a live handle.
			if (!this.IsHandleCreated || _linkManager == null || IsDisposed) {return;}

			// Link-group events can arrive off the UI thread. In that case the call is queued on
			// the UI thread and this one returns, so the fill runs later rather than inline.
			if (InvokeRequired)
			{
				BeginInvoke (new CalmeVan.Delegates.delegateUIEvent (updateDisplay));
				return;
			}

			_updateData = false;

			for (int i=0; i<numGroups; i++)
			{
				txtgroupName [i].Text = _linkManager.getLinkGroup (i).Name;
				cmbgroupColor [i].SelectedIndex = _linkManager.getLinkGroup (i).Color;
				chkgruopDevLink [i].Checked = _linkManager.getLinkGroup (i).DeviceLink;
			}

			_updateData = true;
		}

		private void frmLinkConfig_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				frmLinkConfig_LostFocus (sender, e); 
			}
		}

		/// <summary>
		/// Scans every row rather than only the sender, committing any name that differs from its
		/// group. All name boxes share this handler, and Enter reuses it.
		/// </summary>
		private void frmLinkConfig_LostFocus(object sender, System.EventArgs e)
		{
			if (_linkManager != null)
			{
				for (int i=0; i < numGroups; i++)
				{
					if (txtgroupName [i].Text != _linkManager.getLinkGroup (i).Name && _updateData)
					{
						_linkManager.getLinkGroup (i).Name = txtgroupName [i].Text;
					}
				}
			}
		}

		/// <summary>
		/// Scans all rows. It is skipped while _updateData is false, so updateDisplay's own
		/// SelectedIndex writes are not sent back.
		/// </summary>
		private void frmLinkConfig_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			for (int i=0; i < numGroups; i++)
			{
				if (cmbgroupColor [i].SelectedIndex != _linkManager.getLinkGroup (i).Color && _updateData)
				{
					_linkManager.getLinkGroup (i).Color = cmbgroupColor [i].SelectedIndex;
				}
			}
		}

		/// <summary>
		/// Same all-row scan and _updateData guard as the colour handler, for the cross-device
		/// flag.
		/// </summary>
		private void frmLinkConfig_CheckedChanged(object sender, System.EventArgs e)
		{
			for (int i=0; i < numGroups; i++)
			{
				if (chkgruopDevLink [i].Checked != _linkManager.getLinkGroup (i).DeviceLink && _updateData)
				{
					_linkManager.getLinkGroup (i).DeviceLink = chkgruopDevLink [i].Checked;
				}
			}
		}

		private void _access_AccessChange()
		{
			// The guard covers calls from the Access setter made before the handle exists;
			// OnHandleCreated repeats the call later.
			if (_access == null || IsDisposed || !this.IsHandleCreated) {return;}

			if (InvokeRequired)
			{
				BeginInvoke (new CalmeVan.Delegates.delegateUIEvent (this._access_AccessChange));
				return;
			}

			// Name, colour and link controls are enabled only with full access; the sub-preset
			// check box is left unchanged.
			for (int i=0; i < numGroups; i++)
			{
				chkgruopDevLink [i].Enabled = _access.Full_Access;
				cmbgroupColor [i].Enabled = _access.Full_Access;
				txtgroupName [i].Enabled = _access.Full_Access;
			}
		}
	}
}
