using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Parametric EQ editor: the PEQWindow plot of the whole EQ and the selected filter's type,
	/// frequency, level and Q/bandwidth, plus filter bypass, block bypass, flatten and link group.
	/// The spinners are inverted (up raises the value): frequency moves in 1/24 octave steps,
	/// level in 0.1 dB device units, Q by index.
	/// </summary>
	public class frmPEQ : System.Windows.Forms.Form
	{
		private PEQWindow peqWindow1;
		private PrineLix.DisplayControls.ledselectBtn ledselectBtn1;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private System.Windows.Forms.ComboBox cmbFilter;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.TextBox txtFreq;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.TextBox txtQ;
		private System.Windows.Forms.VScrollBar vsbFreq;
		private System.Windows.Forms.VScrollBar vsbLevel;
		private System.Windows.Forms.VScrollBar vsbQ;
		private System.Windows.Forms.CheckBox chkFilterBypass;
		private System.Windows.Forms.Button btnFlat;
		private System.Windows.Forms.Label lblFilter;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblFreq;
		private System.Windows.Forms.Label lblLevel;
		private System.Windows.Forms.Label lblQ;
		private readonly System.Windows.Forms.ToolTip toolTip1;
		private readonly System.ComponentModel.Container components;

		private peqFunc _peq;
		private peqfilter _filter;
		private deviceAccess _access;
		private DalvitraLinkManager _linkManager;
		private bool _updating;

		public frmPEQ()
		{
			components = new System.ComponentModel.Container();
			InitializeComponent();
			toolTip1 = new ToolTip(components);
			toolTip1.SetToolTip(peqWindow1, "Drag a filter node to set its frequency and level; right-drag sets Q, right-click toggles the filter's bypass");
			toolTip1.SetToolTip(cmbLinkGroup, "PEQ Link Group:\nLink group to which all parameters are tied.");
			toolTip1.SetToolTip(btnFlat, "Set the level of every filter to 0 dB");
			BackgroundImage = Images.getGrayBackground();
			this.Icon = Images.getDalvitraIcon();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PEQ_Function = null;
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
		public peqFunc PEQ_Function
		{
			get { return _peq; }
			set
			{
				if (_peq != null)
				{
					_peq.onActiveFilterChange -= new delegateUIEvent(_peq_onActiveFilterChange);
					_peq.onBypassChange -= new delegateUIEvent(_peq_onBypassChange);
					_peq.linkGroupChange -= new delegateUIEvent(_peq_onLinkChange);
					_peq.onShowQChange -= new delegateUIEvent(showFilter);
					_peq.onSubPresetSelectedChange -= new delegateUIEvent(_peq_onSubPresetSelectedChange);
				}
				selectFilter(null);
				_peq = value;
				peqWindow1.peq = _peq;
				if (_peq != null)
				{
					if (!_peq.ctrlLocation.IsEmpty && Screen.GetWorkingArea(this).Contains(_peq.ctrlLocation))
					{
						StartPosition = FormStartPosition.Manual;
						Location = _peq.ctrlLocation;
					}
					chkSubPreset.Visible = _peq.SubPresetSupported;
					cmbLinkGroup.Visible = _peq.SupportsLinkGroups;
					linkGroupIcon1.Visible = _peq.SupportsLinkGroups;
					ledselectBtn1.Visible = _peq.SupportsBypass;
					_peq.onActiveFilterChange += new delegateUIEvent(_peq_onActiveFilterChange);
					_peq.onBypassChange += new delegateUIEvent(_peq_onBypassChange);
					_peq.linkGroupChange += new delegateUIEvent(_peq_onLinkChange);
					_peq.onShowQChange += new delegateUIEvent(showFilter);
					_peq.onSubPresetSelectedChange += new delegateUIEvent(_peq_onSubPresetSelectedChange);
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
			this.peqWindow1 = new PrineLix.AudioControls.PEQWindow();
			this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.cmbFilter = new System.Windows.Forms.ComboBox();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.txtFreq = new System.Windows.Forms.TextBox();
			this.txtLevel = new System.Windows.Forms.TextBox();
			this.txtQ = new System.Windows.Forms.TextBox();
			this.vsbFreq = new System.Windows.Forms.VScrollBar();
			this.vsbLevel = new System.Windows.Forms.VScrollBar();
			this.vsbQ = new System.Windows.Forms.VScrollBar();
			this.chkFilterBypass = new System.Windows.Forms.CheckBox();
			this.btnFlat = new System.Windows.Forms.Button();
			this.lblFilter = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblFreq = new System.Windows.Forms.Label();
			this.lblLevel = new System.Windows.Forms.Label();
			this.lblQ = new System.Windows.Forms.Label();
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
			this.ledselectBtn1.Location = new System.Drawing.Point(540, 8);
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
			// peqWindow1
			// 
			this.peqWindow1.Location = new System.Drawing.Point(12, 40);
			this.peqWindow1.Name = "peqWindow1";
			this.peqWindow1.Size = new System.Drawing.Size(600, 200);
			this.peqWindow1.TabIndex = 3;
			// 
			// labels
			// 
			this.lblFilter.BackColor = System.Drawing.Color.Transparent;
			this.lblFilter.Location = new System.Drawing.Point(12, 250);
			this.lblFilter.Size = new System.Drawing.Size(90, 16);
			this.lblFilter.Text = "Filter";
			this.lblType.BackColor = System.Drawing.Color.Transparent;
			this.lblType.Location = new System.Drawing.Point(110, 250);
			this.lblType.Size = new System.Drawing.Size(130, 16);
			this.lblType.Text = "Type";
			this.lblFreq.BackColor = System.Drawing.Color.Transparent;
			this.lblFreq.Location = new System.Drawing.Point(260, 250);
			this.lblFreq.Size = new System.Drawing.Size(90, 16);
			this.lblFreq.Text = "Frequency";
			this.lblLevel.BackColor = System.Drawing.Color.Transparent;
			this.lblLevel.Location = new System.Drawing.Point(370, 250);
			this.lblLevel.Size = new System.Drawing.Size(90, 16);
			this.lblLevel.Text = "Level";
			this.lblQ.BackColor = System.Drawing.Color.Transparent;
			this.lblQ.Location = new System.Drawing.Point(480, 250);
			this.lblQ.Size = new System.Drawing.Size(90, 16);
			this.lblQ.Text = "Q";
			// 
			// cmbFilter
			// 
			this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilter.Location = new System.Drawing.Point(12, 268);
			this.cmbFilter.Name = "cmbFilter";
			this.cmbFilter.Size = new System.Drawing.Size(90, 21);
			this.cmbFilter.TabIndex = 4;
			this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.cmbFilter_SelectedIndexChanged);
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.Location = new System.Drawing.Point(110, 268);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(130, 21);
			this.cmbType.TabIndex = 5;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			// 
			// txtFreq, vsbFreq
			// 
			this.txtFreq.Location = new System.Drawing.Point(260, 268);
			this.txtFreq.Name = "txtFreq";
			this.txtFreq.Size = new System.Drawing.Size(76, 20);
			this.txtFreq.TabIndex = 6;
			this.txtFreq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			this.txtFreq.Leave += new System.EventHandler(this.txtFreq_Leave);
			this.vsbFreq.LargeChange = 1;
			this.vsbFreq.Location = new System.Drawing.Point(338, 268);
			this.vsbFreq.Name = "vsbFreq";
			this.vsbFreq.Size = new System.Drawing.Size(16, 20);
			this.vsbFreq.TabIndex = 7;
			this.vsbFreq.ValueChanged += new System.EventHandler(this.vsbFreq_ValueChanged);
			// 
			// txtLevel, vsbLevel
			// 
			this.txtLevel.Location = new System.Drawing.Point(370, 268);
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Size = new System.Drawing.Size(76, 20);
			this.txtLevel.TabIndex = 8;
			this.txtLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
			this.txtLevel.Leave += new System.EventHandler(this.txtLevel_Leave);
			this.vsbLevel.LargeChange = 1;
			this.vsbLevel.SmallChange = 5;
			this.vsbLevel.Location = new System.Drawing.Point(448, 268);
			this.vsbLevel.Name = "vsbLevel";
			this.vsbLevel.Size = new System.Drawing.Size(16, 20);
			this.vsbLevel.TabIndex = 9;
			this.vsbLevel.ValueChanged += new System.EventHandler(this.vsbLevel_ValueChanged);
			// 
			// txtQ, vsbQ
			// 
			this.txtQ.Location = new System.Drawing.Point(480, 268);
			this.txtQ.Name = "txtQ";
			this.txtQ.ReadOnly = true;
			this.txtQ.Size = new System.Drawing.Size(76, 20);
			this.txtQ.TabIndex = 10;
			this.vsbQ.LargeChange = 1;
			this.vsbQ.Location = new System.Drawing.Point(558, 268);
			this.vsbQ.Name = "vsbQ";
			this.vsbQ.Size = new System.Drawing.Size(16, 20);
			this.vsbQ.TabIndex = 11;
			this.vsbQ.ValueChanged += new System.EventHandler(this.vsbQ_ValueChanged);
			// 
			// chkFilterBypass
			// 
			this.chkFilterBypass.BackColor = System.Drawing.Color.Transparent;
			this.chkFilterBypass.Location = new System.Drawing.Point(12, 300);
			this.chkFilterBypass.Name = "chkFilterBypass";
			this.chkFilterBypass.Size = new System.Drawing.Size(120, 20);
			this.chkFilterBypass.TabIndex = 12;
			this.chkFilterBypass.Text = "Filter Bypass";
			this.chkFilterBypass.UseVisualStyleBackColor = false;
			this.chkFilterBypass.CheckedChanged += new System.EventHandler(this.chkFilterBypass_CheckedChanged);
			// 
			// btnFlat
			// 
			this.btnFlat.Location = new System.Drawing.Point(140, 298);
			this.btnFlat.Name = "btnFlat";
			this.btnFlat.Size = new System.Drawing.Size(75, 23);
			this.btnFlat.TabIndex = 13;
			this.btnFlat.Text = "Flatten";
			this.btnFlat.Click += new System.EventHandler(this.btnFlat_Click);
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(485, 300);
			this.dalvitraLogo1.Name = "dalvitraLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(127, 24);
			this.dalvitraLogo1.TabStop = false;
			// 
			// frmPEQ
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 334);
			this.Controls.Add(this.cmbLinkGroup);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.ledselectBtn1);
			this.Controls.Add(this.peqWindow1);
			this.Controls.Add(this.lblFilter);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.lblFreq);
			this.Controls.Add(this.lblLevel);
			this.Controls.Add(this.lblQ);
			this.Controls.Add(this.cmbFilter);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.txtFreq);
			this.Controls.Add(this.vsbFreq);
			this.Controls.Add(this.txtLevel);
			this.Controls.Add(this.vsbLevel);
			this.Controls.Add(this.txtQ);
			this.Controls.Add(this.vsbQ);
			this.Controls.Add(this.chkFilterBypass);
			this.Controls.Add(this.btnFlat);
			this.Controls.Add(this.dalvitraLogo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmPEQ";
			this.Text = "PEQ";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			initDisplay();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (_peq != null)
			{
				_peq.ctrlLocation = Location;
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
			if (!IsHandleCreated || IsDisposed || _peq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(initDisplay));
				return;
			}
			_updating = true;
			cmbFilter.Items.Clear();
			for (int i = 0; i < _peq.Filters; i++)
			{
				cmbFilter.Items.Add("Filter " + (i + 1));
			}
			_updating = false;
			onLinkNameChange();
			_peq_onActiveFilterChange();
			_peq_onBypassChange();
			_peq_onSubPresetSelectedChange();
			_access_AccessChange();
		}

		#region DSP Function Events
		private void _peq_onActiveFilterChange()
		{
			if (!IsHandleCreated || IsDisposed || _peq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_peq_onActiveFilterChange));
				return;
			}
			selectFilter(_peq.getFilter(_peq.SelectedFilter));
		}

		/// <summary>
		/// Follows the events of the filter shown below the plot.
		/// </summary>
		private void selectFilter(peqfilter filter)
		{
			if (_filter != null)
			{
				_filter.onTypeChange -= new delegateUIEvent(showFilter);
				_filter.onFreqChange -= new delegateUIEvent(showFilter);
				_filter.onLevelChange -= new delegateUIEvent(showFilter);
				_filter.onQChange -= new delegateUIEvent(showFilter);
				_filter.onBypassChange -= new delegateUIEvent(showFilter);
			}
			_filter = filter;
			if (_filter != null)
			{
				_filter.onTypeChange += new delegateUIEvent(showFilter);
				_filter.onFreqChange += new delegateUIEvent(showFilter);
				_filter.onLevelChange += new delegateUIEvent(showFilter);
				_filter.onQChange += new delegateUIEvent(showFilter);
				_filter.onBypassChange += new delegateUIEvent(showFilter);
				showFilter();
			}
		}

		private void showFilter()
		{
			if (!IsHandleCreated || IsDisposed || _filter == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(showFilter));
				return;
			}
			_updating = true;
			cmbFilter.SelectedIndex = _peq.SelectedFilter < cmbFilter.Items.Count ? _peq.SelectedFilter : -1;
			cmbType.Items.Clear();
			foreach (string t in _filter.getFilterTypes())
			{
				cmbType.Items.Add(t);
			}
			cmbType.SelectedItem = _filter.filterTypeStr;

			int steps = freqSteps(_filter.freqMax);
			vsbFreq.Minimum = -steps;
			vsbFreq.Maximum = 0;
			vsbFreq.Value = -Math.Min(steps, freqSteps(_filter.filterFreq));
			txtFreq.Text = _filter.filterFreqFloat.ToString("0.#") + " Hz";

			vsbLevel.Minimum = -_filter.levelMax;
			vsbLevel.Maximum = -_filter.levelMin;
			vsbLevel.Value = Math.Max(vsbLevel.Minimum, Math.Min(vsbLevel.Maximum, -_filter.filterLevel));
			txtLevel.Text = _filter.filterLevelFloatdB.ToString("0.0") + " dB";
			txtLevel.Enabled = vsbLevel.Enabled = _filter.levelSupported && canEdit;

			vsbQ.Minimum = -_filter.filterQIndexMax;
			vsbQ.Maximum = -_filter.filterQIndexMin;
			vsbQ.Value = -_filter.filterQIndex;
			lblQ.Text = _peq.ShowQ ? "Q" : "Bandwidth";
			txtQ.Text = _peq.ShowQ ? _filter.filterQFloat.ToString("0.00") : _filter.filterBW.ToString("0.00") + " oct";

			chkFilterBypass.Visible = _filter.FilterBypassSupported;
			chkFilterBypass.Checked = _filter.FilterBypass;
			_updating = false;
		}

		/// <summary>
		/// Number of 1/24 octave steps from the filter's lowest frequency to freq.
		/// </summary>
		private int freqSteps(float freq)
		{
			return (int)Math.Round(24 * Math.Log(Math.Max(freq, _filter.freqMin) / (double)_filter.freqMin, 2));
		}

		private void _peq_onBypassChange()
		{
			if (!IsHandleCreated || IsDisposed || _peq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_peq_onBypassChange));
				return;
			}
			ledselectBtn1.Checked = _peq.Bypass;
		}

		private void _peq_onLinkChange()
		{
			if (!IsHandleCreated || IsDisposed || _peq == null || _linkManager == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_peq_onLinkChange));
				return;
			}
			if (_peq.linkGroup + 1 < cmbLinkGroup.Items.Count)
			{
				cmbLinkGroup.SelectedIndex = _peq.linkGroup + 1;
				linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_peq.linkGroup));
			}
		}

		private void _peq_onSubPresetSelectedChange()
		{
			if (!IsHandleCreated || IsDisposed || _peq == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_peq_onSubPresetSelectedChange));
				return;
			}
			chkSubPreset.Checked = _peq.SubPresetSelected;
		}

		private void onLinkNameChange()
		{
			if (!IsHandleCreated || IsDisposed || _peq == null)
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
			_peq_onLinkChange();
		}

		private bool canEdit
		{
			get { return _access == null || _peq == null || _access.Chan_Control(_peq.ChannelType); }
		}

		private void _access_AccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _peq == null || _access == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_access_AccessChange));
				return;
			}
			bool success = canEdit;
			foreach (Control c in new Control[] { peqWindow1, cmbFilter, cmbType, txtFreq, vsbFreq, vsbQ, chkFilterBypass, btnFlat, ledselectBtn1, cmbLinkGroup })
			{
				c.Enabled = success;
			}
			linkGroupIcon1.BackColor = success ? Images.ENABLED_COLOR : Images.DISABLED_COLOR;
			showFilter();
		}
		#endregion

		#region Control Events
		private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating && _peq != null && cmbFilter.SelectedIndex >= 0)
			{
				_peq.SelectedFilter = cmbFilter.SelectedIndex;
				peqWindow1.SelectedFilter = cmbFilter.SelectedIndex;
			}
		}

		private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_updating && _filter != null && cmbType.SelectedItem != null)
			{
				_filter.filterType = peqfilter.parseFilterType((string)cmbType.SelectedItem);
			}
		}

		private void vsbFreq_ValueChanged(object sender, EventArgs e)
		{
			if (!_updating && _filter != null)
			{
				_filter.filterFreqFloat = (float)(_filter.freqMin * Math.Pow(2, -vsbFreq.Value / 24.0));
			}
		}

		private void vsbLevel_ValueChanged(object sender, EventArgs e)
		{
			if (!_updating && _filter != null)
			{
				_filter.filterLevel = -vsbLevel.Value;
			}
		}

		private void vsbQ_ValueChanged(object sender, EventArgs e)
		{
			if (!_updating && _filter != null)
			{
				_filter.filterQIndex = -vsbQ.Value;
			}
		}

		private void txt_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (sender == txtFreq) txtFreq_Leave(sender, e); else txtLevel_Leave(sender, e);
			}
		}

		/// <summary>
		/// Typed values are read up to the first non-numeric text ("1k" is not understood); an
		/// unreadable entry just redisplays the current value.
		/// </summary>
		private void txtFreq_Leave(object sender, EventArgs e)
		{
			float f;
			if (_filter != null && float.TryParse(txtFreq.Text.Replace("Hz", "").Trim(), out f))
			{
				_filter.filterFreqFloat = f;
			}
			showFilter();
		}

		private void txtLevel_Leave(object sender, EventArgs e)
		{
			float l;
			if (_filter != null && float.TryParse(txtLevel.Text.Replace("dB", "").Trim(), out l))
			{
				_filter.filterLeveldB = l;
			}
			showFilter();
		}

		private void chkFilterBypass_CheckedChanged(object sender, EventArgs e)
		{
			if (!_updating && _filter != null)
			{
				_filter.FilterBypass = chkFilterBypass.Checked;
			}
		}

		private void btnFlat_Click(object sender, EventArgs e)
		{
			if (_peq != null)
			{
				_peq.flattenEQGain();
			}
		}

		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e)
		{
			if (_peq != null)
			{
				_peq.Bypass = ledselectBtn1.Checked;
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_peq != null && cmbLinkGroup.SelectedIndex >= 0)
			{
				_peq.linkGroup = cmbLinkGroup.SelectedIndex - 1;
			}
		}

		private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
		{
			if (_peq != null)
			{
				_peq.SubPresetSelected = chkSubPreset.Checked;
			}
		}
		#endregion
	}
}
