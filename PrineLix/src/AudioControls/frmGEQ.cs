using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;
using PrineLix.DisplayControls;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Graphic EQ editor: the geqWindow response plot above one EQFader per band (0.5 dB steps
	/// from GAINMIN to GAINMAX), the filter type and bandwidth, flatten, bypass and link group.
	/// The faders are made when a function is set, one per band of that function.
	/// </summary>
	public class frmGEQ : System.Windows.Forms.Form
	{
		protected const int FADER_WIDTH = 20;
		protected const int FADER_SPACING = 22;

		private geqWindow geqWindow1;
		private PrineLix.DisplayControls.ledselectBtn ledselectBtn1;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.ComboBox cmbBW;
		private System.Windows.Forms.Button btnFlat;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblBW;
		private EQFader[] faders = new EQFader[0];
		private readonly System.Windows.Forms.ToolTip toolTip1;
		private readonly System.ComponentModel.Container components;

		private geq28Func _geq;
		private deviceAccess _access;
		private DalvitraLinkManager _linkManager;
		private bool _updating;

		public frmGEQ()
		{
			components = new System.ComponentModel.Container();
			InitializeComponent();
			toolTip1 = new ToolTip(components);
			toolTip1.SetToolTip(cmbLinkGroup, "Graphic EQ Link Group:\nLink group to which all parameters are tied.");
			toolTip1.SetToolTip(btnFlat, "Set every band to 0 dB");
			toolTip1.SetToolTip(cmbBW, "Bandwidth of every band");
			BackgroundImage = Images.getGrayBackground();
			this.Icon = Images.getDalvitraIcon();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				GeqFunc = null;
				linkManager = null;
				Access = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Properties
		public geq28Func GeqFunc
		{
			get { return _geq; }
			set
			{
				if (_geq != null)
				{
					_geq.onEQChange -= new delegateChanUIEvent(_geq_onEQChange);
					_geq.onTypeChange -= new delegateUIEvent(_geq_onTypeChange);
					_geq.onQIndexChange -= new delegateUIEvent(_geq_onTypeChange);
					_geq.onBypassChange -= new delegateUIEvent(_geq_onBypassChange);
					_geq.linkGroupChange -= new delegateUIEvent(_geq_onLinkChange);
					_geq.onSubPresetSelectedChange -= new delegateUIEvent(_geq_onSubPresetSelectedChange);
				}
				_geq = value;
				geqWindow1.GeqFunc = _geq;
				if (_geq != null)
				{
					if (!_geq.ctrlLocation.IsEmpty && Screen.GetWorkingArea(this).Contains(_geq.ctrlLocation))
					{
						StartPosition = FormStartPosition.Manual;
						Location = _geq.ctrlLocation;
					}
					makeFaders(_geq.EQBANDS);
					chkSubPreset.Visible = _geq.SubPresetSupported;
					cmbLinkGroup.Visible = _geq.SupportsLinkGroups;
					linkGroupIcon1.Visible = _geq.SupportsLinkGroups;
					ledselectBtn1.Visible = _geq.SupportsBypass;
					_geq.onEQChange += new delegateChanUIEvent(_geq_onEQChange);
					_geq.onTypeChange += new delegateUIEvent(_geq_onTypeChange);
					_geq.onQIndexChange += new delegateUIEvent(_geq_onTypeChange);
					_geq.onBypassChange += new delegateUIEvent(_geq_onBypassChange);
					_geq.linkGroupChange += new delegateUIEvent(_geq_onLinkChange);
					_geq.onSubPresetSelectedChange += new delegateUIEvent(_geq_onSubPresetSelectedChange);
					initDisplay();
				}
			}
		}

		public deviceAccess Access
		{
			get { return _access; }
			set
			{
				if (_access != null)
				{
					_access.AccessChange -= new delegateUIEvent(_access_AccessChange);
				}
				_access = value;
				if (_access != null)
				{
					_access_AccessChange();
					_access.AccessChange += new delegateUIEvent(_access_AccessChange);
				}
			}
		}

		public DalvitraLinkManager linkManager
		{
			get { return _linkManager; }
			set
			{
				if (_linkManager != null)
				{
					for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
					{
						_linkManager.getLinkGroup(x).onNameChange -= new delegateUIEvent(onLinkNameChange);
					}
				}
				_linkManager = value;
				if (_linkManager != null)
				{
					onLinkNameChange();
					for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
					{
						_linkManager.getLinkGroup(x).onNameChange += new delegateUIEvent(onLinkNameChange);
					}
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.geqWindow1 = new PrineLix.AudioControls.geqWindow();
			this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.cmbBW = new System.Windows.Forms.ComboBox();
			this.btnFlat = new System.Windows.Forms.Button();
			this.lblType = new System.Windows.Forms.Label();
			this.lblBW = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmbLinkGroup
			// 
			this.cmbLinkGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLinkGroup.Location = new System.Drawing.Point(12, 10);
			this.cmbLinkGroup.Name = "cmbLinkGroup";
			this.cmbLinkGroup.Size = new System.Drawing.Size(150, 21);
			this.cmbLinkGroup.TabIndex = 0;
			this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
			// 
			// linkGroupIcon1
			// 
			this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
			this.linkGroupIcon1.Location = new System.Drawing.Point(168, 13);
			this.linkGroupIcon1.Name = "linkGroupIcon1";
			this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			this.linkGroupIcon1.TabStop = false;
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			this.chkSubPreset.Location = new System.Drawing.Point(200, 10);
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.Size = new System.Drawing.Size(160, 20);
			this.chkSubPreset.TabIndex = 1;
			this.chkSubPreset.Text = "Selected for sub-preset";
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// ledselectBtn1
			// 
			this.ledselectBtn1.Appearance = System.Windows.Forms.Appearance.Button;
			this.ledselectBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledselectBtn1.checkedColor = System.Drawing.Color.Green;
			this.ledselectBtn1.IsBypassButton = true;
			this.ledselectBtn1.Location = new System.Drawing.Point(380, 8);
			this.ledselectBtn1.Name = "ledselectBtn1";
			this.ledselectBtn1.Size = new System.Drawing.Size(72, 24);
			this.ledselectBtn1.TabIndex = 2;
			this.ledselectBtn1.TabStop = false;
			this.ledselectBtn1.Text = "Bypass";
			this.ledselectBtn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ledselectBtn1.uncheckedColor = System.Drawing.Color.White;
			this.ledselectBtn1.UseVisualStyleBackColor = false;
			this.ledselectBtn1.CheckedChanged += new System.EventHandler(this.ledselectBtn1_CheckedChanged);
			// 
			// geqWindow1
			// 
			this.geqWindow1.Location = new System.Drawing.Point(12, 40);
			this.geqWindow1.Name = "geqWindow1";
			this.geqWindow1.Size = new System.Drawing.Size(610, 160);
			this.geqWindow1.TabIndex = 3;
			// 
			// lblType, cmbType
			// 
			this.lblType.BackColor = System.Drawing.Color.Transparent;
			this.lblType.Location = new System.Drawing.Point(12, 405);
			this.lblType.Size = new System.Drawing.Size(40, 16);
			this.lblType.Text = "Type";
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.Items.AddRange(new object[] { "Constant Q", "Proportional Q" });
			this.cmbType.Location = new System.Drawing.Point(56, 402);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(120, 21);
			this.cmbType.TabIndex = 4;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			// 
			// lblBW, cmbBW
			// 
			this.lblBW.BackColor = System.Drawing.Color.Transparent;
			this.lblBW.Location = new System.Drawing.Point(190, 405);
			this.lblBW.Size = new System.Drawing.Size(70, 16);
			this.lblBW.Text = "Bandwidth";
			this.cmbBW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			for (int q = geq28Func.QINDEXMIN; q <= geq28Func.QINDEXMAX; q++)
			{
				this.cmbBW.Items.Add((Math.Pow(2.0, (q - 64.0) / 12.0) / 3.0).ToString("0.00") + " oct");
			}
			this.cmbBW.Location = new System.Drawing.Point(262, 402);
			this.cmbBW.Name = "cmbBW";
			this.cmbBW.Size = new System.Drawing.Size(90, 21);
			this.cmbBW.TabIndex = 5;
			this.cmbBW.SelectedIndexChanged += new System.EventHandler(this.cmbBW_SelectedIndexChanged);
			// 
			// btnFlat
			// 
			this.btnFlat.Location = new System.Drawing.Point(370, 401);
			this.btnFlat.Name = "btnFlat";
			this.btnFlat.Size = new System.Drawing.Size(75, 23);
			this.btnFlat.TabIndex = 6;
			this.btnFlat.Text = "Flatten";
			this.btnFlat.Click += new System.EventHandler(this.btnFlat_Click);
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(495, 401);
			this.dalvitraLogo1.Name = "dalvitraLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(127, 24);
			this.dalvitraLogo1.TabStop = false;
			// 
			// frmGEQ
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(634, 434);
			this.Controls.Add(this.cmbLinkGroup);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.ledselectBtn1);
			this.Controls.Add(this.geqWindow1);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.lblBW);
			this.Controls.Add(this.cmbBW);
			this.Controls.Add(this.btnFlat);
			this.Controls.Add(this.dalvitraLogo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmGEQ";
			this.Text = "Graphic EQ";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// One fader per band under the plot, each labelled with its centre frequency; the form
		/// and plot widen to fit.
		/// </summary>
		private void makeFaders(int bands)
		{
			foreach (EQFader f in faders)
			{
				Controls.Remove(f);
				f.Dispose();
			}
			faders = new EQFader[bands];
			int span = Math.Max(610, bands * FADER_SPACING);
			geqWindow1.Width = span;
			ClientSize = new Size(span + 24, ClientSize.Height);
			for (int b = 0; b < bands; b++)
			{
				EQFader f = new EQFader();
				f.Name = "fdrBand" + (b + 1);
				f.Location = new Point(12 + b * FADER_SPACING, 210);
				f.Size = new Size(FADER_WIDTH, 180);
				f.ShowBorder = false;
				f.BackColor = Color.DarkGray;
				f.Minimum = 0;
				f.Maximum = 2 * (geq28Func.GAINMAX - geq28Func.GAINMIN);
				f.ZeroValue = -2 * geq28Func.GAINMIN;
				f.LargeTickMarks = new int[] { 0, f.ZeroValue, f.Maximum };
				f.SmallTickMarks = new int[] { 10, 20, 40, 50 };
				f.Tag = b;
				f.ValueChanged += new EventHandler(fader_ValueChanged);
				toolTip1.SetToolTip(f, _geq.EQCenterFreqs[b] + " Hz");
				faders[b] = f;
				Controls.Add(f);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_geq == null) return;
			using (SolidBrush brush = new SolidBrush(Color.MidnightBlue))
			using (StringFormat fmt = new StringFormat() { Alignment = StringAlignment.Center })
			{
				for (int b = 0; b < faders.Length; b++)
				{
					int f = _geq.EQCenterFreqs[b];
					string s = f >= 1000 ? (f / 1000.0).ToString("0.#") + "k" : f.ToString();
					e.Graphics.DrawString(s, Images.AXIS_FONT, brush, faders[b].Left + FADER_WIDTH / 2, faders[b].Bottom + 1, fmt);
				}
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			initDisplay();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_geq != null)
			{
				_geq.ctrlLocation = Location;
			}
			base.OnClosing(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
			base.OnKeyDown(e);
		}

		private void initDisplay()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(initDisplay));
				return;
			}
			for (int b = 0; b < faders.Length; b++)
			{
				_geq_onEQChange(b);
			}
			_geq_onTypeChange();
			onLinkNameChange();
			_geq_onBypassChange();
			_geq_onSubPresetSelectedChange();
			_access_AccessChange();
		}

		#region DSP Function Events
		private void _geq_onEQChange(int band)
		{
			if (!IsHandleCreated || IsDisposed || _geq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateChanUIEvent(_geq_onEQChange), band);
				return;
			}
			if (band >= 0 && band < faders.Length)
			{
				_updating = true;
				faders[band].Value = (int)Math.Round((_geq.getEQGain(band) - geq28Func.GAINMIN) * 2);
				_updating = false;
			}
		}

		private void _geq_onTypeChange()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_geq_onTypeChange));
				return;
			}
			_updating = true;
			cmbType.SelectedIndex = _geq.GEQFilterType == GEQFILTERTYPE.PROPORTIONAL ? 1 : 0;
			cmbBW.SelectedIndex = _geq.Qidx - geq28Func.QINDEXMIN;
			_updating = false;
		}

		private void _geq_onBypassChange()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_geq_onBypassChange));
				return;
			}
			ledselectBtn1.Checked = _geq.Bypass;
		}

		private void _geq_onLinkChange()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null || _linkManager == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_geq_onLinkChange));
				return;
			}
			if (_geq.linkGroup + 1 < cmbLinkGroup.Items.Count)
			{
				cmbLinkGroup.SelectedIndex = _geq.linkGroup + 1;
				linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_geq.linkGroup));
			}
		}

		private void _geq_onSubPresetSelectedChange()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_geq_onSubPresetSelectedChange));
				return;
			}
			chkSubPreset.Checked = _geq.SubPresetSelected;
		}

		private void onLinkNameChange()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onLinkNameChange));
				return;
			}
			cmbLinkGroup.Items.Clear();
			cmbLinkGroup.Items.Add("None");
			if (_linkManager != null)
			{
				for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
				{
					cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(x).Name);
				}
			}
			_geq_onLinkChange();
		}

		private void _access_AccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _geq == null || _access == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_access_AccessChange));
				return;
			}
			bool success = _access.Chan_Control(_geq.ChannelType);
			foreach (EQFader f in faders)
			{
				f.Enabled = success;
			}
			foreach (Control c in new Control[] { geqWindow1, cmbType, cmbBW, btnFlat, ledselectBtn1, cmbLinkGroup })
			{
				c.Enabled = success;
			}
			linkGroupIcon1.BackColor = success ? Images.ENABLED_COLOR : Images.DISABLED_COLOR;
		}
		#endregion

		#region Control Events
		private void fader_ValueChanged(object sender, EventArgs e)
		{
			EQFader f = (EQFader)sender;
			if (!_updating && _geq != null)
			{
				_geq.setEQGain((int)f.Tag, f.Value / 2.0 + geq28Func.GAINMIN, false);
			}
		}

		private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating && _geq != null)
			{
				_geq.GEQFilterType = cmbType.SelectedIndex == 1 ? GEQFILTERTYPE.PROPORTIONAL : GEQFILTERTYPE.CONSTANT;
			}
		}

		private void cmbBW_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating && _geq != null && cmbBW.SelectedIndex >= 0)
			{
				_geq.Qidx = cmbBW.SelectedIndex + geq28Func.QINDEXMIN;
			}
		}

		private void btnFlat_Click(object sender, EventArgs e)
		{
			if (_geq != null)
			{
				_geq.flattenEQGain();
			}
		}

		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e)
		{
			if (_geq != null)
			{
				_geq.Bypass = ledselectBtn1.Checked;
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_geq != null && cmbLinkGroup.SelectedIndex >= 0)
			{
				_geq.linkGroup = cmbLinkGroup.SelectedIndex - 1;
			}
		}

		private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
		{
			if (_geq != null)
			{
				_geq.SubPresetSelected = chkSubPreset.Checked;
			}
		}
		#endregion
	}
}
