/*
 * Runs an editor window for a feedback suppressor with up to twelve filters, keeping its controls
 * and an fbsFunc object in step in both directions. Control handlers write user edits into the
 * function or its filters. Function and filter change events, attached in initDisplay and detached
 * in the FBS_Function setter, refresh the controls, re-queuing themselves onto the UI thread with
 * BeginInvoke. The function owns the selected filter, which the form caches in _selectedFilter,
 * and the editor row shows only that filter. Channel access and per-filter locks decide what is
 * enabled. initDisplay needs a window handle and a function, so both the setter and
 * OnHandleCreated call it.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices;
using ImageLibrary;
#endregion

namespace PrineLix.AudioControls
{
    public partial class frmFBS: Form
    {
        #region Variables

        /// <summary>
        /// The rbFilter handlers apply these colours: a button that becomes checked gets the
        /// selected colour, and a button that loses its check gets the unselected one.
        /// </summary>
        private Color _selectedFilterColor = Color.FromArgb(95, 95, 200);
        private Color _unselectedFilterColor = Color.WhiteSmoke;

        /// <summary>
        /// Cached index of the filter shown in the editor row. The function object owns the real
        /// selection. This copy is refreshed by the selectedFilter getter and by
        /// frmPEQ_onActiveFilterChange, so code that reads the field directly sees the last
        /// refreshed value.
        /// </summary>
        private int _selectedFilter = 0;
        /// <summary>
        /// Number of filter buttons, bypass boxes and lock boxes laid out on the form. When a
        /// function has fewer filters, setFilters hides the extra buttons and bypass boxes.
        /// </summary>
        private const int MAXFILTERS = 12;

        private readonly CheckBox[] ckFilter = new CheckBox[MAXFILTERS];
        /// <summary>
        /// Element i in these arrays belongs to filter index i, whose button is labelled i+1. init
        /// fills the arrays from the numbered controls so that loops can address filters by index.
        /// </summary>
        private readonly CheckBox[] ckBypass = new CheckBox[MAXFILTERS];
        private readonly CheckBox[] ckLockout = new CheckBox[MAXFILTERS];
        private readonly RadioButton[] rbFilter = new RadioButton[MAXFILTERS];
        #endregion

        #region Events

        /// <summary>
        /// Fixed en-US number format with user overrides off, so frequency and level text uses '.'
        /// for decimals and ',' for thousands on any machine culture. The CultureInfo is
        /// constructed here, so its NumberFormat is writable. vsbFreq_ValueChanged and
        /// vsbLevel_ValueChanged change NumberDecimalDigits on this shared instance before each "N"
        /// formatting call.
        /// </summary>
        private readonly System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        /// <summary>
        /// Source of the channel access rights used by onAccessChange and the context menu. While
        /// it is null, onAccessChange returns early and leaves control enabling as it was.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.deviceAccess _access = null;
        /// <summary>
        /// The feedback-suppressor function being edited. While it is null, most handlers do
        /// nothing.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.DSP_Functions.fbsFunc _fbsFunc = null;

        [Category("Dalvitra"),Description("Specifies the Color of selected Filters")]
        public Color SelectedFilterColor {
            get {
                return _selectedFilterColor;
            }
            // Only the currently checked button is recoloured now. Other buttons receive the new
            // colour when they become checked.
            set {
                _selectedFilterColor = value;
                for (int i = 0; i < MAXFILTERS; i++)
                {
                    if (rbFilter[i].Checked) rbFilter[i].BackColor = value;
                }
            }
        }

        [Category("Dalvitra"),Description("Specifies the Color of unselected Filters")]
        public Color UnSelectedFilterColor {
            get {
                return _unselectedFilterColor;
            }
            set {
                // Only the buttons that are unchecked now are recoloured. The checked button
                // receives this colour when it loses its check.
                _unselectedFilterColor = value;
                for (int i = 0; i < MAXFILTERS; i++)
                {
                    if (!rbFilter[i].Checked) rbFilter[i].BackColor = value;
                }
            }
        }

        /// <summary>
        /// Attaches the function this form edits. A new assignment first detaches the form's
        /// handlers from the old function, then initDisplay subscribes to the new one. Assigning
        /// null only detaches.
        /// </summary>
        public fbsFunc FBS_Function
        {
            get
            {
                return _fbsFunc;
            }
            set
            {
                // Removes the same handlers that initDisplay attached to the previous function and
                // to each of its filters, so the old object no longer calls into this form. The
                // loop uses the old function's own filter count.
                if (_fbsFunc != null) {
                    _fbsFunc.onShowQChange -= _peqFunc_onShowQChange;
                    _fbsFunc.onSensitivityChange -= _fbsFunc_onSensitivityChange;
                    for(int i = 0; i < _fbsFunc.Filters; i++) {
                        _fbsFunc.getFilter(i).onBypassChange -= frmPEQ_onBypassChange;
                        _fbsFunc.getFilter(i).onFreqChange -= frmPEQ_onFreqChange;
                        _fbsFunc.getFilter(i).onQChange -= frmPEQ_onQChange;
                        _fbsFunc.getFilter(i).onTypeChange -= frmFBS_onTypeChange;
                        _fbsFunc.getFilter(i).onLevelChange -= frmFBS_onLevelChange;
                    }
                    _fbsFunc.onActiveFilterChange -= frmPEQ_onActiveFilterChange;
                    _fbsFunc.onBypassChange -= frmPEQ_onBypassChange;

                    _fbsFunc.onTimoutChange -= _fbsFunc_onTimoutChange;
                    _fbsFunc.onFilterModeChange -= _fbsFunc_onFilterModeChange;
                    _fbsFunc.onLockoutChange -= _fbsFunc_onLockoutChange;

                    _fbsFunc.onSubPresetSelectedChange -= _peqFunc_onSubPresetSelectedChange;
                }
                

                _fbsFunc = null;
                _fbsFunc = value;
                // The graph control receives the same object, so the curve and the controls below
                // edit one shared state. Assigning null here also hands null to the graph.
                peqWindow1.peq = _fbsFunc;
                #region everything related to fbsFunc
                if (_fbsFunc != null)
                {
                    // initDisplay returns early until the window handle exists. In that case
                    // OnHandleCreated runs it later and makes the subscriptions then.
                    initDisplay();
                }
                #endregion
            }
        }

        private void initDisplay()
        {
            // Nothing can be shown without a live window handle and a function. Most event
            // handlers below open with the same guard, because function events can arrive during
            // creation or after disposal.
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            // Events may be raised off the UI thread. BeginInvoke queues this same method on the
            // UI thread and returns at once, and the queued call passes through the guard again.
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(initDisplay)); return; }
            
            // ctrlLocation is the position that OnClosing saved. It is reused only if that
            // top-left point still lies in the working area of the screen holding the form;
            // otherwise the form keeps its default position.
            if (!_fbsFunc.ctrlLocation.IsEmpty)
            {
                if (Screen.GetWorkingArea(this).Contains(_fbsFunc.ctrlLocation))
                {
                    this.StartPosition = FormStartPosition.Manual;
                    this.Location = _fbsFunc.ctrlLocation;
                }
            }
            // Layout is suspended while many controls change, and ResumeLayout(false) at the end
            // resumes it without forcing a layout pass.
            SuspendLayout();
            setFilters();
            // Makes filter 0 the function's selection; the setter ignores this when the function
            // has no filters. onActiveFilterChange is not subscribed yet, so the cache is synced
            // by hand further down.
            selectedFilter = 0;
            onAccessChange();
            
            
            // While _localUpdate is set, vsbFreq_ValueChanged does not write the bar back into the
            // filter. Range and type changes made during the type refresh therefore cannot alter
            // the stored frequency.
            peqWindow1._localUpdate = true;
            //typecontrol
            frmFBS_onTypeChange();
            peqWindow1._localUpdate = false;

            // Level and heading are set before vsbLevel gets its ValueChanged handler, so this
            // first positioning of the level bar does not write a level back to the filter.
            frmFBS_onLevelChange();
            SetLabel();
            
            // Attached here rather than in InitializeComponent so that the positioning above stays
            // read-only. From now on, moving the bar writes filterLevel.
            vsbLevel.ValueChanged += new EventHandler(vsbLevel_ValueChanged);
            // Pulls the remaining state once before subscribing, so the controls are correct even
            // if no change event ever arrives.
            _peqFunc_onShowQChange();
            frmPEQ_onBypassChange();
            _fbsFunc_onLockoutChange();
            _fbsFunc_onFilterModeChange();
            _fbsFunc_onTimoutChange();
            // The FBS_Function setter removes these same handlers from the function and from each
            // filter.
            _fbsFunc.onShowQChange += _peqFunc_onShowQChange;
            _fbsFunc.onSensitivityChange += _fbsFunc_onSensitivityChange;
            for(int i = 0; i < _fbsFunc.Filters; i++) {
                _fbsFunc.getFilter(i).onBypassChange += frmPEQ_onBypassChange;
                _fbsFunc.getFilter(i).onFreqChange += frmPEQ_onFreqChange;
                _fbsFunc.getFilter(i).onQChange += frmPEQ_onQChange;
                _fbsFunc.getFilter(i).onTypeChange += frmFBS_onTypeChange;
                _fbsFunc.getFilter(i).onLevelChange += frmFBS_onLevelChange;
            }
            // Called after the subscriptions so the combo shows the current sensitivity. Setting
            // the index writes the same value back through cmbSensitivity_SelectedIndexChanged.
            _fbsFunc_onSensitivityChange();
            
            _fbsFunc.onActiveFilterChange += frmPEQ_onActiveFilterChange;
            _fbsFunc.onBypassChange += frmPEQ_onBypassChange;
            _fbsFunc.onTimoutChange += _fbsFunc_onTimoutChange;
            _fbsFunc.onFilterModeChange += _fbsFunc_onFilterModeChange;
            _fbsFunc.onLockoutChange += _fbsFunc_onLockoutChange;

            // Bars hold negated values because a vertical bar's Minimum is at the top, which puts
            // high values up. For a filter spanning 20 to 20000 Hz the bar runs from -20000 to
            // -20, and 1000 Hz sits at -1000. The value is clamped first because ScrollBar.Value
            // throws on out-of-range input.
            int temp = -1 * _fbsFunc.getFilter(_selectedFilter).filterFreq;
            if (temp < vsbFreq.Minimum) temp = vsbFreq.Minimum;
            if (temp > vsbFreq.Maximum) temp = vsbFreq.Maximum;
            vsbFreq.Value = temp;
            // Called directly because ValueChanged is not raised when Value already equals the
            // assigned number, and the text box still needs filling.
            vsbFreq_ValueChanged(this, null);

            temp = -1 * _fbsFunc.getFilter(_selectedFilter).filterLevel;
            if (temp < vsbLevel.Minimum) temp = vsbLevel.Minimum;
            if (temp > vsbLevel.Maximum) temp = vsbLevel.Maximum;
            vsbLevel.Value = temp;
            vsbLevel_ValueChanged(this, null);

            // The Q bar works on the filter's Q index rather than on Q itself, negated and clamped
            // in the same way.
            temp = -1 * _fbsFunc.getFilter(selectedFilter).filterQIndex;
            if (temp < vsbQ.Minimum) temp = vsbQ.Minimum;
            if (temp > vsbQ.Maximum) temp = vsbQ.Maximum;
            vsbQ.Value = temp;
            vsbQ_ValueChanged(this, null);

            // Checking either paired radio button raises rbBW's CheckedChanged. That handler
            // writes the same ShowQ back and refreshes the Q text and heading.
            if (_fbsFunc.ShowQ) {
                rbQ.Checked = true;
                rbBW.Checked = false;
            } else {
                rbQ.Checked = false;
                rbBW.Checked = true;
            }

            // Resyncs the cache now that the selection is settled and makes sure the matching
            // button is checked. Checking it runs the button's handler, which colours it and
            // writes the same index back.
            this._selectedFilter = _fbsFunc.SelectedFilter;
            if (!rbFilter[_selectedFilter].Checked) rbFilter[_selectedFilter].Checked = true; //just in case

            frmPEQ_onQChange();

            // Setting chkSubPreset.Checked raises chkSubPreset_CheckedChanged, which writes the
            // same value back to the function.
            _fbsFunc.onSubPresetSelectedChange += _peqFunc_onSubPresetSelectedChange;
            chkSubPreset.Visible = _fbsFunc.SubPresetSupported;
            chkSubPreset.Checked = _fbsFunc.SubPresetSelected;

            ResumeLayout(false);
        }

        /// <summary>
        /// Copies each filter's lock into its lock box, up to the smaller of the function's filter
        /// count and the twelve boxes. Each box whose state changes raises its ckLock handler,
        /// which calls filterLockSet with the value just read. onAccessChange then re-evaluates
        /// enabling, because a lock on the selected filter disables its editor row.
        /// </summary>
        private void _fbsFunc_onLockoutChange() {
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_fbsFunc_onLockoutChange)); return; }
            for (int i = 0; i < _fbsFunc.Filters && i < ckLockout.Length; i++) {
                ckLockout[i].Checked = _fbsFunc.filterLockGet(i);
            }

            onAccessChange();
        }

        /// <summary>
        /// Shows the mode of the selected filter only, since each filter has its own mode. Setting
        /// SelectedItem raises cmbMode_SelectedIndexChanged, which stores the same mode back. A
        /// mode outside the three cases leaves the combo unchanged.
        /// </summary>
        private void _fbsFunc_onFilterModeChange() {
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_fbsFunc_onFilterModeChange)); return; }
            switch (_fbsFunc.filterModeGet(_selectedFilter)) {
                case fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING: {
                        cmbMode.SelectedItem = "Floating";
                        break;
                    }
                case fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_RESTRICTED: {
                        cmbMode.SelectedItem = "Restricted";
                        break;
                    }
                case fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_MANUAL: {
                        cmbMode.SelectedItem = "Manual";
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows the single timeout that all filters share. The strings must match the items added
        /// in InitializeComponent exactly, or the selection does not move.
        /// cmbFloatTime_SelectedIndexChanged maps the same strings back to values.
        /// </summary>
        private void _fbsFunc_onTimoutChange() {
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_fbsFunc_onTimoutChange)); return; }
            
            switch (_fbsFunc.filtersTimeout) {
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_SEC: {
                        cmbFloatTime.SelectedItem = "15 Seconds";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_5_SEC: {
                        cmbFloatTime.SelectedItem = "5 Seconds";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_1_MIN: {
                        cmbFloatTime.SelectedItem = "1 Minute";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_5_MIN: {
                        cmbFloatTime.SelectedItem = "5 Minutes";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_MIN: {
                        cmbFloatTime.SelectedItem = "15 Minutes";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_1_HR: {
                        cmbFloatTime.SelectedItem = "1 Hour";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_4_HR: {
                        cmbFloatTime.SelectedItem = "4 Hours";
                        break;
                    }
                case fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_24_HR: {
                        cmbFloatTime.SelectedItem = "24 Hours";
                        break;
                    }
            }
        }

        /// <summary>
        /// Positions the level bar for the selected filter, negated and clamped like the other
        /// bars. If the value changes and the handler is attached, vsbLevel_ValueChanged writes it
        /// back and rewrites txtLevel.
        /// </summary>
        private void frmFBS_onLevelChange()
        {
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(frmFBS_onLevelChange)); return; }
            
            int index_temp = -1 * _fbsFunc.getFilter(_selectedFilter).filterLevel;
            if (index_temp < vsbLevel.Minimum) index_temp = vsbLevel.Minimum;
            if (index_temp > vsbLevel.Maximum) index_temp = vsbLevel.Maximum;
            vsbLevel.Value = index_temp;
        }

        /// <summary>
        /// Refreshes everything that depends on the selected filter's type: the type combo, the
        /// ranges of the frequency, level and Q-index bars, and whether level and Q or bandwidth
        /// can be edited. It runs before the value refreshes whenever the selection changes,
        /// because values are clamped to these ranges.
        /// </summary>
        private void frmFBS_onTypeChange()
        {
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(frmFBS_onTypeChange)); return; }

            // Uses the selectedFilter getter, which also refreshes the cached _selectedFilter from
            // the function. SelectedItem is set only when it differs, since each set raises
            // cmbType_SelectedIndexChanged and writes the type back to the filter.
            string temp = _fbsFunc.getFilter(selectedFilter).filterTypeStr;
            if (cmbType.SelectedItem != null)
            {
                if (cmbType.SelectedItem.ToString() != temp)
                {
                    cmbType.SelectedItem = temp; //typecontrol
                }
            }
            else cmbType.SelectedItem = temp;
                                       
            bool access = false;
            // access is true only when the access object grants control of this function's channel
            // type. With no access object it stays false.
            if (_access != null) access = _access.Chan_Control(FBS_Function.ChannelType);

            peqfilter filter = _fbsFunc.getFilter(_selectedFilter);
            FILTERTYPE type = filter.filterType;
            // Negation swaps the ends of each range: freqMax becomes Minimum (the top) and freqMin
            // becomes Maximum. A level range of -40 to 20 becomes a bar from -20 to 40.
            vsbFreq.Minimum = -1 * filter.freqMax;
            vsbFreq.Maximum = -1 * filter.freqMin;
            vsbLevel.Minimum = -1 * filter.levelMax;
            vsbLevel.Maximum = -1 * filter.levelMin;
            
            if (filter.levelSupported)
            {
                vsbLevel.Enabled = access;
                txtLevel.Enabled = access;
                // ToString(nfi) without a format string gives the general form, such as -6.5, so
                // NumberDecimalDigits has no effect here.
                txtLevel.Text = _fbsFunc.getFilter(_selectedFilter).filterLeveldB.ToString(nfi) + " dB";
            }
            else
            {
                txtLevel.Enabled = false;
                vsbLevel.Enabled = false;
                // A filter without level support shows -Inf when it is a notch and N/A for any
                // other type.
                txtLevel.Text = type == FILTERTYPE.NOTCH ? "-Inf" : "N/A";
            }

            if (filter.bwQSupported) {
                txtQ.Enabled = true;
                vsbQ.Enabled = true;
                rbQ.Enabled = true;
                
                // Q-index bounds are negated and swapped in the same way. A filter with Q but no
                // bandwidth forces Q display. Otherwise ShowQ picks Q, or bandwidth in octaves,
                // rounded to three decimals.
                vsbQ.Maximum = -1 * filter.filterQIndexMin;
                vsbQ.Minimum = -1 * filter.filterQIndexMax;
                if (!filter.bwSupported) {
                    rbBW.Enabled = false;
                    rbQ.Checked = true;
                    txtQ.Text = Math.Round(filter.filterQ, 3).ToString();
                } else {
                    rbBW.Enabled = true;
                    if (_fbsFunc.ShowQ) {
                        txtQ.Text = Math.Round(filter.filterQ, 3).ToString();
                    } else {
                        txtQ.Text = Math.Round(filter.filterBW, 3).ToString() + " oct.";
                        
                    }
                }
            } else {
                txtQ.Enabled = false;
                vsbQ.Enabled = false;
                rbBW.Enabled = false;
                rbQ.Enabled = false;
                txtQ.Text = "N/A";
            }
        }

        /// <summary>
        /// Sensitivity is an index into the five cmbSensitivity items: 0 to 4 select an item, and
        /// larger values are ignored. Setting SelectedIndex raises
        /// cmbSensitivity_SelectedIndexChanged, which writes the same index back.
        /// </summary>
        private void _fbsFunc_onSensitivityChange() {
            if(!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_fbsFunc_onSensitivityChange)); return; }
            if (_fbsFunc.sensitivity < cmbSensitivity.Items.Count) {
                cmbSensitivity.SelectedIndex = _fbsFunc.sensitivity;
            }
        }
        /// <summary>
        /// Saves the window position in the function so that initDisplay can reopen the form at the
        /// same place.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            if(_fbsFunc != null)
                _fbsFunc.ctrlLocation = this.Location;
            base.OnClosing(e);
        }
        
        /// <summary>
        /// Follows sub-preset changes made elsewhere, for example through the context menu entry.
        /// </summary>
        private void _peqFunc_onSubPresetSelectedChange() {
            if (!IsHandleCreated || IsDisposed || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_peqFunc_onSubPresetSelectedChange)); return; }
            chkSubPreset.Checked = _fbsFunc.SubPresetSelected;
        }

        /// <summary>
        /// Shows one button and one bypass box for each filter the function has and hides the rest;
        /// with 8 filters, buttons 9 to 12 disappear. A bypass box is checked when its filter is
        /// in, that is, not bypassed.
        /// </summary>
        private void setFilters()
        {
            if (_fbsFunc != null)
            {
                for (int i = 0; i < MAXFILTERS; ++i)
                {
                    if (i < _fbsFunc.Filters) {
                        ckBypass[i].Visible = true;
                        rbFilter[i].Visible = true;
                        ckBypass[i].Checked = !_fbsFunc.getFilter(i).FilterBypass;
                        rbFilter[i].Checked = i == _fbsFunc.SelectedFilter;
                    } else {
                        ckBypass[i].Visible = false;
                        rbFilter[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// The function owns the selection. The getter refreshes the cache from it. The setter
        /// forwards only indices from 0 to Filters-1 and leaves the cache alone; the cache catches
        /// up when frmPEQ_onActiveFilterChange runs or the getter is next read.
        /// </summary>
        public int selectedFilter
        {
            get
            {
                if (_fbsFunc != null) _selectedFilter = _fbsFunc.SelectedFilter;
                return _selectedFilter;
            }
            set
            {
                if (_fbsFunc != null && value >= 0 && value < _fbsFunc.Filters) _fbsFunc.SelectedFilter = value;
               }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs when the function reports a selected filter. The cache is compared first, so a
        /// selection the form already shows is not redrawn. The type refresh comes before
        /// frequency, Q and level because it sets the bar ranges they are clamped to. Mode and
        /// access follow because both are per-filter.
        /// </summary>
        private void frmPEQ_onActiveFilterChange() 
        {
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated) return;
            if (_fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(frmPEQ_onActiveFilterChange)); return; }
            if (_selectedFilter != _fbsFunc.SelectedFilter)
            {
                _selectedFilter = _fbsFunc.SelectedFilter;
                // Checking the button runs its handler, which colours it and writes the same index
                // back. The button that was checked before loses its check and is recoloured.
                if (!rbFilter[_selectedFilter].Checked)  rbFilter[_selectedFilter].Checked = true;
                frmPEQ_onBypassChange();
                frmFBS_onTypeChange();
                frmPEQ_onFreqChange();
                frmPEQ_onQChange();
                frmFBS_onLevelChange();
                _fbsFunc_onFilterModeChange();
                onAccessChange();
            }
        }

        /// <summary>
        /// Refreshes every visible In/Out box and the whole-function Bypass button. A checked box
        /// means the filter is active, so FilterBypass true gives an unchecked red box. The Bypass
        /// button is assigned only when it differs, so its handler does not toggle the function
        /// again.
        /// </summary>
        private void frmPEQ_onBypassChange()
        {
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated) return;
            if (_fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(frmPEQ_onBypassChange)); return; }
            for (int i = 0; i < _fbsFunc.Filters && i < ckBypass.Length; i++)
            {
                ckBypass[i].Checked = !_fbsFunc.getFilter(i).FilterBypass;
                ckBypass[i].BackColor = ckBypass[i].Checked ? Color.Green : Color.Red;
            }
            if (ledselectBtn2.Checked != _fbsFunc.Bypass) ledselectBtn2.Checked = _fbsFunc.Bypass;
        }

        private void frmPEQ_onFreqChange()
        {
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated) return;
            if (_fbsFunc == null) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(frmPEQ_onFreqChange));
                return;
            }

            // Moves the bar only when the rounded frequency differs from its position: 1234.6 Hz
            // rounds to 1235, so the bar goes to -1235. Math.Round rounds halves to even, so
            // 1234.5 gives 1234. The resulting vsbFreq_ValueChanged finds the filter already
            // matching unless clamping changed the value, and only rewrites txtFreq.
            if (vsbFreq.Value != -1 * Math.Round(_fbsFunc.getFilter(_selectedFilter).filterFreqFloat))
            {
                int temp = (int)(-1 * Math.Round(_fbsFunc.getFilter(_selectedFilter).filterFreqFloat));
                if (temp > vsbFreq.Maximum) temp = vsbFreq.Maximum;
                if (temp < vsbFreq.Minimum) temp = vsbFreq.Minimum;
                vsbFreq.Value = temp;
            }
        }

        /// <summary>
        /// Writes Q or bandwidth text for the selected filter. Q is shown when ShowQ is on or the
        /// filter has no bandwidth; otherwise bandwidth is shown in octaves. The text turns bold
        /// when Q rounded to one decimal is 4.3 (for example 4.318), or when the bandwidth rounded
        /// to three decimals is exactly 0.333.
        /// </summary>
        private void frmPEQ_onQChange()
        {
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated) return;
            if (_fbsFunc == null) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(frmPEQ_onQChange));
                return;
            }

            FontStyle style = FontStyle.Regular;
            string text;
            if (_fbsFunc.ShowQ || !_fbsFunc.getFilter(_selectedFilter).bwSupported) {
                double temp = Math.Round(_fbsFunc.getFilter(_selectedFilter).filterQ, 3);
                if (Math.Round(temp, 1) == 4.3) style = FontStyle.Bold;
                text = temp.ToString();
            } else {
                double temp = Math.Round(_fbsFunc.getFilter(_selectedFilter).filterBW, 3);
                if (temp == 0.333) style = FontStyle.Bold;
                text = temp + " oct.";
            }
            // Each call builds a new Font from the current one, changing only its style.
            txtQ.Font = new Font(txtQ.Font, style);
            txtQ.Text = text;
            // Sets the Q bar from the negated Q index. If the position changes, vsbQ_ValueChanged
            // stores that index again and rewrites txtQ.
            vsbQ.Value = -_fbsFunc.getFilter(_selectedFilter).filterQIndex;
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// InitializeComponent creates the controls and init gathers them into arrays; only then
        /// are the tool tip, help and key handlers added. The help provider opens the named help
        /// file at a keyword index entry when F1 is pressed on the form.
        /// </summary>
        public frmFBS()
        {
            components = new System.ComponentModel.Container();
            InitializeComponent();
            init();
            toolTip1 = new ToolTip(this.components);
            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "PSSNEHelp.chm";
            hp.SetHelpKeyword(this, "DSP Func: Feedback Suppressor");
            hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            hp.SetShowHelp(this, true);

            // Escape closes the form from any control that is a direct child of the form. Controls
            // inside groupBox1 and panel1 are not in this collection and do not get the handler.
            foreach (Control c in Controls) {
                c.KeyDown += _KeyDown;
            }

            Icon = ImageLibrary.Images.getDalvitraIcon();
        }
        private void _KeyDown(Object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }
        /// <summary>
        /// Fills the arrays so that element i is the control numbered i+1, then turns on
        /// double-buffered user painting for the form.
        /// </summary>
        private void init()
        {
            this.BackgroundImage =  Images.getGrayBackground();
            rbFilter[0] = rbFilter1;
            rbFilter[1] = rbFilter2;
            rbFilter[2] = rbFilter3;
            rbFilter[3] = rbFilter4;
            rbFilter[4] = rbFilter5;
            rbFilter[5] = rbFilter6;
            rbFilter[6] = rbFilter7;
            rbFilter[7] = rbFilter8;
            rbFilter[8] = rbFilter9;
            rbFilter[9] = rbFilter10;
            rbFilter[10] = rbFilter11;
            rbFilter[11] = rbFilter12;
            ckBypass[0] = ckBypass1;
            ckBypass[1] = ckBypass2;
            ckBypass[2] = ckBypass3;
            ckBypass[3] = ckBypass4;
            ckBypass[4] = ckBypass5;
            ckBypass[5] = ckBypass6;
            ckBypass[6] = ckBypass7;
            ckBypass[7] = ckBypass8;
            ckBypass[8] = ckBypass9;
            ckBypass[9] = ckBypass10;
            ckBypass[10] = ckBypass11;
            ckBypass[11] = ckBypass12;

            ckLockout[0] = this.ckLock1;
            ckLockout[1] = this.ckLock2;
            ckLockout[2] = this.ckLock3;
            ckLockout[3] = this.ckLock4;
            ckLockout[4] = this.ckLock5;
            ckLockout[5] = this.ckLock6;
            ckLockout[6] = this.ckLock7;
            ckLockout[7] = this.ckLock8;
            ckLockout[8] = this.ckLock9;
            ckLockout[9] = this.ckLock10;
            ckLockout[10] = this.ckLock11;
            ckLockout[11] = this.ckLock12;
            
            SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,
                true
            );
            UpdateStyles();
        }
        protected override void Dispose(bool disposing)
        {
            // Setting both properties to null runs their setters. These unsubscribe from the
            // function, its filters and the access object so none of them can call into the
            // disposed form, and the graph loses its reference.
            FBS_Function = null;
            Access = null;
            base.Dispose(disposing);
        }
        /// <summary>
        /// initDisplay and onAccessChange need a window handle. If the function and access were
        /// assigned before the form was shown, their first calls returned early, so they are
        /// repeated here.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            onAccessChange();
            initDisplay();
        }
        /// <summary>
        /// The setter detaches from the old access object, applies the new rights at once through
        /// onAccessChange, then listens for further AccessChange events. Assigning null only
        /// detaches.
        /// </summary>
        public CalmeVan.Dalvitra_Devices.deviceAccess Access
        {
            get
            {
                return _access;
            }
            set 
            {
                if (_access != null) _access.AccessChange -= onAccessChange;
                _access = value;
                if (_access != null)
                {
                    onAccessChange();
                    _access.AccessChange += onAccessChange;
                }
            }
        }

        /// <summary>
        /// A right click on the form surface opens a context menu when a function and a clipboard
        /// exist and the user has any of the four listed rights. Paste is offered only when the
        /// clipboard carries the marker written by onCopyClick and the function reports the stored
        /// type as compatible.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            if(e.Button == MouseButtons.Right) {
                if(_access != null && _fbsFunc != null && clipboard.SoftwareClipboard != null) {
                    if(_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_fbsFunc.ChannelType)) {
                        ContextMenuStrip cms = new ContextMenuStrip();
                        ToolStripMenuItem copy, paste;
                        // The Bypass and sub-preset items appear only when the function supports
                        // them, each ticked to match its current state.
                        if(_fbsFunc.SupportsBypass) {
                            ToolStripMenuItem bypass = new ToolStripMenuItem("Bypass", null, onBypassClick);
                            bypass.Checked = _fbsFunc.Bypass;
                            cms.Items.Add(bypass);
                        }

                        if(_fbsFunc.SubPresetSupported) {
                            ToolStripMenuItem sub = new ToolStripMenuItem("Selected for sub-preset", null, onSubPreAddClick);
                            sub.Checked = _fbsFunc.SubPresetSelected;
                            ToolStripSeparator separator = new ToolStripSeparator();
                            cms.Items.Add(sub);
                            cms.Items.Add(separator);
                        }
                        copy = new ToolStripMenuItem("Copy Function", null, onCopyClick);
                        paste = new ToolStripMenuItem("Paste Function", null, onPasteClick);
                        cms.Items.Add(copy);
                        if(clipboard.SoftwareClipboard.ClipboardString == "DSP Function" && _fbsFunc.compatibleWithType(clipboard.SoftwareClipboard.ClipboardString2))
                            cms.Items.Add(paste);
                        cms.Show(this.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
            }
        }
        private void onBypassClick(Object sender, EventArgs e) {
            if(_fbsFunc != null) {
                // Toggles the function's bypass. ledselectBtn2 follows when frmPEQ_onBypassChange
                // next runs.
                _fbsFunc.Bypass = !_fbsFunc.Bypass;
            }
        }
        private void onSubPreAddClick(Object sender, EventArgs e) {
            if(_fbsFunc != null) {
                _fbsFunc.SubPresetSelected = !_fbsFunc.SubPresetSelected;
            }
        }
        private void onCopyClick(Object sender, EventArgs e) {
            if(_fbsFunc != null && clipboard.SoftwareClipboard != null) {
                // Writes the function's configuration as UTF-8 into a new clipboard stream while
                // holding the clipboard lock. It then tags the clipboard with the marker and the
                // function's type, which OnMouseUp checks before offering Paste.
                clipboard.SoftwareClipboard.acquireLock();
                _fbsFunc.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _fbsFunc.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }
        private void onPasteClick(Object sender, EventArgs e) {
            if(_fbsFunc != null && clipboard.SoftwareClipboard != null) {
                clipboard.SoftwareClipboard.acquireLock();
                // The finally block releases the clipboard lock even if loading throws, so later
                // copy and paste calls can still acquire it.
                try {
                    _fbsFunc.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                } finally {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        /// <summary>
        /// Heading for the Q/bandwidth box: Q Value when ShowQ is on or the selected filter is
        /// LOWSHELF12 or HIGHSHELF12, Bandwidth otherwise, and Q/BW Value when no function is
        /// attached.
        /// </summary>
        private void SetLabel()
        {
            if (_fbsFunc != null)
            {
                FILTERTYPE type = _fbsFunc.getFilter(this._selectedFilter).filterType;
                lblBQW.Text = _fbsFunc.ShowQ || type == FILTERTYPE.LOWSHELF12 || type == FILTERTYPE.HIGHSHELF12 ? "Q Value" : "Bandwidth";
            }
            else
            {
                lblBQW.Text = "Q/BW Value";
            }
        }

        /// <summary>
        /// Decides enabling from channel access and locks. Editing the selected filter needs access
        /// and no lock on that filter, and the level controls also need level support. Each bypass
        /// box follows its own filter's lock. Lock boxes, bulk buttons, filter buttons and Bypass
        /// need only access, so a locked filter can still be unlocked: with filter 4 locked and
        /// selected, its mode, type, frequency and Q are greyed while ckLock4 stays usable.
        /// </summary>
        private void onAccessChange()
        {
            if (!IsHandleCreated || IsDisposed || Disposing || _access == null || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(onAccessChange)); return; }
            bool access = _access.Chan_Control(_fbsFunc.ChannelType);
            bool locked = _fbsFunc.filterLockGet(_selectedFilter);

            cmbMode.Enabled      = access && !locked;
            cmbType.Enabled      = access && !locked;
            vsbFreq.Enabled      = access && !locked;
            txtFreq.Enabled      = access && !locked;
            vsbLevel.Enabled     = access && !locked && _fbsFunc.getFilter(_selectedFilter).levelSupported;
            txtLevel.Enabled     = access && !locked && _fbsFunc.getFilter(_selectedFilter).levelSupported;
            vsbQ.Enabled         = access && !locked;
            txtQ.Enabled         = access && !locked;
            for (int i = 0; i < ckBypass.Length; i++) {
                ckBypass[i].Enabled  = access && !_fbsFunc.filterLockGet(i);
            }
            for(int i = 0; i < ckLockout.Length; i++) {
                ckLockout[i].Enabled = access;
            }
            btnLockAll.Enabled   = access;
            btnResetAll.Enabled  = access;
            btnUnlockAll.Enabled = access;
            btnResetFloating.Enabled = access;
            
            ledselectBtn2.Enabled = access;
            for (int i = 0; i < ckFilter.Length; i++)
            {
                rbFilter[i].Enabled = access;
            }
        }

        #endregion

       #region Changed Events

        #region rbFilter#_onCheckChanged

        private void rbFilter1_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter1.Checked)
            {
                rbFilter1.BackColor = _selectedFilterColor;
                selectedFilter = 0;
            }
            else
            {
                rbFilter1.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter2_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter2.Checked)
            {
                rbFilter2.BackColor = _selectedFilterColor;
                selectedFilter = 1;
            }
            else
            {
                rbFilter2.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter3_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter3.Checked)
            {
                rbFilter3.BackColor = _selectedFilterColor;
                selectedFilter = 2;
            }
            else
            {
                rbFilter3.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter4_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter4.Checked)
            {
                rbFilter4.BackColor = _selectedFilterColor;
                selectedFilter = 3;
            }
            else
            {
                rbFilter4.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter5_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter5.Checked)
            {
                rbFilter5.BackColor = _selectedFilterColor;
                selectedFilter = 4;
            }
            else
            {
                rbFilter5.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter6_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter6.Checked)
            {
                rbFilter6.BackColor = _selectedFilterColor;
                selectedFilter = 5;
            }
            else
            {
                rbFilter6.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter7_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter7.Checked)
            {
                rbFilter7.BackColor = _selectedFilterColor;
                selectedFilter = 6;
            }
            else
            {
                rbFilter7.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter8_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter8.Checked)
            {
                rbFilter8.BackColor = _selectedFilterColor;
                selectedFilter = 7;
            }
            else
            {
                rbFilter8.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter9_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter9.Checked)
            {
                rbFilter9.BackColor = _selectedFilterColor;
                selectedFilter = 8;
            }
            else
            {
                rbFilter9.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter10_onCheckChanged(object sender, EventArgs e)
        {
            if (rbFilter10.Checked)
            {
                rbFilter10.BackColor = _selectedFilterColor;
                selectedFilter = 9;
            }
            else
            {
                rbFilter10.BackColor = _unselectedFilterColor;
            }
        }
        private void rbFilter11_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter11.Checked) {
                rbFilter11.BackColor = _selectedFilterColor;
                selectedFilter = 10;
            } else {
                rbFilter11.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter12_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter12.Checked) {
                rbFilter12.BackColor = _selectedFilterColor;
                selectedFilter = 11;
            } else {
                rbFilter12.BackColor = _unselectedFilterColor;
            }
        }
        #endregion

        /// <summary>
        /// Checks the radio button that matches ShowQ; its partner in panel1 unchecks itself, and
        /// rbBW_onCheckChanged then refreshes the Q text and heading. The form is repainted
        /// afterwards.
        /// </summary>
        private void _peqFunc_onShowQChange()
        {
            if (!IsHandleCreated || IsDisposed || Disposing || _fbsFunc == null) return;
            if (InvokeRequired) { BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_peqFunc_onShowQChange)); return; }
            if (_fbsFunc != null)
            {
                if (_fbsFunc.ShowQ)
                {
                    rbQ.Checked = true;
                }
                else
                {
                    rbBW.Checked = true;
                }
            }
            if (IsHandleCreated) Invalidate();
        }

        /// <summary>
        /// Wired only to rbBW, but rbBW and rbQ share panel1, so checking either one changes rbBW
        /// and runs this handler. ShowQ follows rbQ, then the Q or bandwidth text and the heading
        /// are redrawn in the new unit.
        /// </summary>
        private void rbBW_onCheckChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.ShowQ = rbQ.Checked;
                frmPEQ_onQChange();
                SetLabel();
            }
        }

        /// <summary>
        /// Toggles the function's bypass only when the button and the function disagree. When
        /// frmPEQ_onBypassChange sets the button to match the function, this handler changes
        /// nothing.
        /// </summary>
        private void ledselectBtn2_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null && _fbsFunc.Bypass != ledselectBtn2.Checked)
            {
                _fbsFunc.Bypass = !_fbsFunc.Bypass;
            }
        }
        private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the sub-preset flag. It also runs when initDisplay or the sub-preset event
            // sets the box, and then writes back the value just read.
            if (_fbsFunc != null) this._fbsFunc.SubPresetSelected = this.chkSubPreset.Checked;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Forwards to resetAllFilters. The controls change only through the events that the
            // function and its filters raise afterwards.
            if (_fbsFunc != null) _fbsFunc.resetAllFilters();
        }

        private void cmbSensitivity_SelectedIndexChanged(object sender, EventArgs e) {
            // Stores the combo index as the sensitivity; a cleared selection passes -1.
            if(_fbsFunc != null) this._fbsFunc.sensitivity = cmbSensitivity.SelectedIndex;
        }

        #region Bypass CheckBox Changed Events
        /// <summary>
        /// A checked box means the filter is in, so FilterBypass is the inverse of Checked. Lime
        /// marks an active filter and red a bypassed one. The handlers for boxes 2 to 12 do the
        /// same for their own filter index.
        /// </summary>
        private void ckBypass1_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(0).FilterBypass = !ckBypass1.Checked;
                ckBypass1.BackColor = !ckBypass1.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass2_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(1).FilterBypass = !ckBypass2.Checked;
                ckBypass2.BackColor = !ckBypass2.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass3_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(2).FilterBypass = !ckBypass3.Checked;
                ckBypass3.BackColor = !ckBypass3.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass4_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(3).FilterBypass = !ckBypass4.Checked;
                ckBypass4.BackColor = !ckBypass4.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass5_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(4).FilterBypass = !ckBypass5.Checked;
                ckBypass5.BackColor = !ckBypass5.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass6_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(5).FilterBypass = !ckBypass6.Checked;
                ckBypass6.BackColor = !ckBypass6.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass7_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(6).FilterBypass = !ckBypass7.Checked;
                ckBypass7.BackColor = !ckBypass7.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass8_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(7).FilterBypass = !ckBypass8.Checked;
                ckBypass8.BackColor = !ckBypass8.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass9_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(8).FilterBypass = !ckBypass9.Checked;
                ckBypass9.BackColor = !ckBypass9.Checked ? Color.Red : Color.Lime;
            }
        }

        private void ckBypass10_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(9).FilterBypass = !ckBypass10.Checked;
                ckBypass10.BackColor = !ckBypass10.Checked ? Color.Red : Color.Lime;
            }
        }
        private void ckBypass11_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(10).FilterBypass = !ckBypass11.Checked;
                ckBypass11.BackColor = !ckBypass11.Checked ? Color.Red : Color.Lime;
            }
        }
        private void ckBypass12_CheckedChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(11).FilterBypass = !ckBypass12.Checked;
                ckBypass12.BackColor = !ckBypass12.Checked ? Color.Red : Color.Lime;
            }
        }

        #endregion

        private void btnResetFloating_Click(object sender, EventArgs e)
        {
            if (_fbsFunc != null) _fbsFunc.resetFloatingFilters();
        }

        private void btnLockAll_Click(object sender, System.EventArgs e)
        {
            // Forwards to the function. The lock boxes and enabling follow once
            // _fbsFunc_onLockoutChange runs.
            if (_fbsFunc != null) _fbsFunc.lockAllFilters();
        }

        private void btnUnlockAll_Click(object sender, System.EventArgs e)
        {
            if (_fbsFunc != null) _fbsFunc.unlockAllFilters();
        }

        /// <summary>
        /// Maps the chosen text back to the shared timeout, using the same strings as
        /// _fbsFunc_onTimoutChange. A null selection or unmatched text changes nothing. The cast
        /// relies on every item being a string, which holds for the items added in
        /// InitializeComponent.
        /// </summary>
        private void cmbFloatTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_fbsFunc == null) return;
            string selectedItem = (string)cmbFloatTime.SelectedItem;
            switch (selectedItem)
            {
                case "5 Seconds":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_5_SEC;
                        break;
                    }
                case "15 Seconds":
                    {
                        this._fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_SEC;
                        break;
                    }
                case "1 Minute":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_1_MIN;
                        break;
                    }
                case "5 Minutes":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_5_MIN;
                        break;
                    }
                case "15 Minutes":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_15_MIN;
                        break;
                    }
                case "1 Hour":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_1_HR;
                        break;
                    }
                case "4 Hours":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_4_HR;
                        break;
                    }
                case "24 Hours":
                    {
                        _fbsFunc.filtersTimeout = fbsFunc.FBS_FILTER_TIMEOUT.FBS_FILTER_MODE_TIMEOUT_24_HR;
                        break;
                    }
            }
        }

        #region ckLock#_CheckChanged
        /// <summary>
        /// Each lock box writes its own filter's lock. This also runs when _fbsFunc_onLockoutChange
        /// sets a box, and then passes back the value just read.
        /// </summary>
        private void ckLock1_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(0, ckLock1.Checked);
        }

        private void ckLock2_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(1, ckLock2.Checked);
        }

        private void ckLock3_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(2, ckLock3.Checked);
        }

        private void ckLock4_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(3, ckLock4.Checked);
        }

        private void ckLock5_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(4, ckLock5.Checked);
        }

        private void ckLock6_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(5, ckLock6.Checked);
        }

        private void ckLock7_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(6, ckLock7.Checked);
        }

        private void ckLock8_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(7, ckLock8.Checked);
        }

        private void ckLock9_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(8, ckLock9.Checked);
        }

        private void ckLock10_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(9, ckLock10.Checked);
        }

        private void ckLock11_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(10, ckLock11.Checked);
        }

        private void ckLock12_CheckedChanged(object sender, EventArgs e) {
            if(_fbsFunc != null) _fbsFunc.filterLockSet(11, ckLock12.Checked);
        }
        #endregion

        #region control value changed
        /// <summary>
        /// Sets the mode of the selected filter only; the three bulk buttons set all filters. A
        /// null selection or unknown text is ignored.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null && cmbMode.SelectedItem != null)
            {
                switch (cmbMode.SelectedItem.ToString())
                {
                    case "Floating":
                        {
                            _fbsFunc.filterModeSet(_selectedFilter, fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING);
                            break;
                        }
                    case "Restricted":
                        {
                            _fbsFunc.filterModeSet(_selectedFilter, fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_RESTRICTED);
                            break;
                        }
                    case "Manual":
                        {
                            _fbsFunc.filterModeSet(_selectedFilter, fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_MANUAL);
                            break;
                        }
                }
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parses the combo text into a filter type for the selected filter. This also runs
            // when frmFBS_onTypeChange sets SelectedItem, and then writes back the same type.
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(_selectedFilter).filterType = peqfilter.parseFilterType(cmbType.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Pushes a user-moved bar into the filter and rewrites txtFreq. The write is skipped while
        /// peqWindow1._localUpdate is set, or when the rounded frequency already equals the negated
        /// bar value, so refreshes driven by the filter are not written back. The flag is also
        /// raised around the write itself. The selectedFilter getter refreshes the cached index on
        /// each use.
        /// </summary>
        private void vsbFreq_ValueChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null && peqWindow1 != null)
            {
                if (!peqWindow1._localUpdate && Math.Round(_fbsFunc.getFilter(selectedFilter).filterFreqFloat) != -1 * vsbFreq.Value)
                {
                    peqWindow1._localUpdate = true;
                    _fbsFunc.getFilter(selectedFilter).filterFreq = -1 * vsbFreq.Value;
                    peqWindow1._localUpdate = false;
                }

                // Frequencies below 1000 Hz get one decimal and higher ones none, with en-US
                // grouping: 440.27 shows as 440.3 Hz and 12000 as 12,000 Hz.
                if (_fbsFunc.getFilter(selectedFilter).filterFreqFloat < 1000.0f)
                {
                    nfi.NumberDecimalDigits = 1;
                    txtFreq.Text = _fbsFunc.getFilter(selectedFilter).filterFreqFloat.ToString("N", nfi) + " Hz";
                } else
                {
                    nfi.NumberDecimalDigits = 0;
                    txtFreq.Text = _fbsFunc.getFilter(selectedFilter).filterFreqFloat.ToString("N", nfi) + " Hz";
                }
            }
        }
        
        /// <summary>
        /// Writes the negated bar value as the selected filter's level, then shows the resulting dB
        /// value with one decimal, such as -6.5 dB. A filter without a level is not written; it
        /// shows -Inf for a notch and N/A otherwise.
        /// </summary>
        private void vsbLevel_ValueChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                if (_fbsFunc.getFilter(_selectedFilter).levelSupported)
                {
                    _fbsFunc.getFilter(_selectedFilter).filterLevel = -1 * vsbLevel.Value;
                    nfi.NumberDecimalDigits = 1;
					txtLevel.Text = _fbsFunc.getFilter(_selectedFilter).filterLeveldB.ToString("N", nfi) + " dB";
                }
                else
                {
                    txtLevel.Text = _fbsFunc.getFilter(_selectedFilter).filterType == FILTERTYPE.NOTCH ? "-Inf" : "N/A";
                }
            }
        }

        /// <summary>
        /// Writes the negated bar value as the selected filter's Q index, then shows the resulting
        /// Q, or bandwidth in octaves, to three decimals. Arrow and page clicks both move the bar
        /// by one index because LargeChange is 1.
        /// </summary>
        private void vsbQ_ValueChanged(object sender, EventArgs e)
        {
            if (_fbsFunc != null)
            {
                _fbsFunc.getFilter(_selectedFilter).filterQIndex = -1 * vsbQ.Value;
                if (_fbsFunc.ShowQ)
                {
                    txtQ.Text = Math.Round(_fbsFunc.getFilter(_selectedFilter).filterQ, 3).ToString();
                }
                else
                {
                    txtQ.Text = Math.Round(_fbsFunc.getFilter(_selectedFilter).filterBW, 3).ToString() + " oct.";
                }
            }
        }
        #endregion
#region click events

        /// <summary>
        /// Checking a filter button gives it the selected colour and forwards its index to the
        /// function. Unchecking, which happens when another button in the form's radio group is
        /// checked, restores the unselected colour. The handlers for buttons 2 to 12 do the same
        /// with their own index.
        /// </summary>
        private void rbFilter1_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter1.Checked) {
                rbFilter1.BackColor = _selectedFilterColor;
                selectedFilter = 0;
            } else {
                rbFilter1.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter2_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter2.Checked) {
                rbFilter2.BackColor = _selectedFilterColor;
                selectedFilter = 1;
            } else {
                rbFilter2.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter3_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter3.Checked) {
                rbFilter3.BackColor = _selectedFilterColor;
                selectedFilter = 2;
            } else {
                rbFilter3.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter4_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter4.Checked) {
                rbFilter4.BackColor = _selectedFilterColor;
                selectedFilter = 3;
            } else {
                rbFilter4.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter5_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter5.Checked) {
                rbFilter5.BackColor = _selectedFilterColor;
                selectedFilter = 4;
            } else {
                rbFilter5.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter6_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter6.Checked) {
                rbFilter6.BackColor = _selectedFilterColor;
                selectedFilter = 5;
            } else {
                rbFilter6.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter7_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter7.Checked) {
                rbFilter7.BackColor = _selectedFilterColor;
                selectedFilter = 6;
            } else {
                rbFilter7.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter8_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter8.Checked) {
                rbFilter8.BackColor = _selectedFilterColor;
                selectedFilter = 7;
            } else {
                rbFilter8.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter9_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter9.Checked) {
                rbFilter9.BackColor = _selectedFilterColor;
                selectedFilter = 8;
            } else {
                rbFilter9.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter10_CheckedChanged(object sender, EventArgs e) {
            if(rbFilter10.Checked) {
                rbFilter10.BackColor = _selectedFilterColor;
                selectedFilter = 9;
            } else {
                rbFilter10.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter11_CheckedChanged_1(object sender, EventArgs e) {
            if(rbFilter11.Checked) {
                rbFilter11.BackColor = _selectedFilterColor;
                selectedFilter = 10;
            } else {
                rbFilter11.BackColor = _unselectedFilterColor;
            }
        }

        private void rbFilter12_CheckedChanged_1(object sender, EventArgs e) {
            if(rbFilter12.Checked) {
                rbFilter12.BackColor = _selectedFilterColor;
                selectedFilter = 11;
            } else {
                rbFilter12.BackColor = _unselectedFilterColor;
            }
        }
        #endregion
        private void btnFloating_Click(object sender, EventArgs e) {
            if(_fbsFunc != null) {
                // Sets the mode of each of the function's filters in turn. cmbMode shows the
                // result once _fbsFunc_onFilterModeChange runs.
                for(int i = 0; i < _fbsFunc.Filters; i++) {
                    _fbsFunc.filterModeSet(i, fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_FLOATING);
                }
            }
        }

        private void btnRestricted_Click(object sender, EventArgs e) {
            if(_fbsFunc != null) {
                for(int i = 0; i < _fbsFunc.Filters; i++) {
                    _fbsFunc.filterModeSet(i, fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_RESTRICTED);
                }
            }
        }

        private void btnManual_Click(object sender, EventArgs e) {
            if(_fbsFunc != null) {
                for(int i = 0; i < _fbsFunc.Filters; i++) {
                    _fbsFunc.filterModeSet(i, fbsFunc.FBS_FILTER_MODE.FBS_FILTER_MODE_MANUAL);
                }
            }
        }

        private void txtFreq_KeyDown(object sender, KeyEventArgs e) {
            // Enter commits the typed frequency in the same way as leaving the box.
            if(e.KeyCode == Keys.Return) {
                txtFreq_Leave(sender, null);
            }
        }
        private void txtFreq_Leave(object sender, EventArgs e) {
            float temp;
            // Upper-cases the text and trims spaces, H and Z from both ends, so 1,000.5 Hz parses
            // as 1000.5 with en-US grouping. Text that still fails, such as 1 kHz (the K remains),
            // is ignored and left as typed. A parsed value is written only when it differs from
            // the current frequency.
            if(_fbsFunc != null && float.TryParse(txtFreq.Text.ToUpper().Trim(new char[] { ' ', 'H', 'Z' }), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, nfi, out temp)) {
                peqfilter filter = _fbsFunc.getFilter(selectedFilter);
                if(temp != filter.filterFreqFloat) {
                    filter.filterFreqFloat = temp;
                }
            }
        }
        /// <summary>
        /// Keeps only digits, '.' and '-' and parses them with the en-US format, so -6.5 dB becomes
        /// -6.5. Empty or malformed leftovers, such as those from abc or 1-2, throw, and the box is
        /// restored to the current level. The level goes to the function's current SelectedFilter,
        /// read fresh rather than from the cache.
        /// </summary>
        private void txtLevel_Leave(object sender, EventArgs e) {
            String t = "";

            if(_fbsFunc != null) {
                try {
                    float output;
                    String str = txtLevel.Text;
                    foreach(char c in str) {
                        if((c >= 48 && c <= 57) || c == '.' || c == '-') t += c.ToString();
                    }
                    output = float.Parse(t, nfi);
                    _fbsFunc.getFilter(_fbsFunc.SelectedFilter).filterLeveldB = output;
                } catch(Exception) {
                    txtLevel.Text = _fbsFunc.getFilter(_selectedFilter).filterLeveldB.ToString(nfi) + " dB";
                }
            }
        }

        private void txtLevel_KeyDown(object sender, KeyEventArgs e) {
            // Enter commits the typed level in the same way as leaving the box.
            if(e.KeyCode == Keys.Return) {
                txtLevel_Leave(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Keeps digits, commas, minus signs and the first '.', dropping later dots, so 1.2.3
        /// becomes 1.23. The result is parsed with the current culture, not nfi. If parsing fails,
        /// for example on empty text, frmFBS_onTypeChange rewrites the box from the filter.
        /// </summary>
        private void txtQ_Leave(object sender, EventArgs e) {
            String t = "";
            if(_fbsFunc != null) {
                try {
                    bool decimal_encountered = false;
                    double output;
                    String str = txtQ.Text;
                    foreach(char c in str) {
                        if((c >= 48 && c <= 57) || c == '.' || c == ',' || c == '-') {
                            if(c == '.' && !decimal_encountered) {
                                decimal_encountered = true;
                                t += c.ToString();
                            } else if(c != '.') {
                                t += c.ToString();
                            }
                        }
                    }
                    output = float.Parse(t);
                    // In bandwidth mode the entry is taken as N octaves and converted to Q =
                    // sqrt(2^N) / (2^N - 1), so 1 octave gives 1.414. An entry of 0 divides by
                    // zero, which in double arithmetic yields infinity rather than an exception.
                    if(!_fbsFunc.ShowQ) {
                        output = Math.Sqrt(Math.Pow(2, output)) / (Math.Pow(2, output) - 1);
                    }
                    _fbsFunc.getFilter(selectedFilter).filterQFloat = (float)output;
                } catch(Exception) {
                    frmFBS_onTypeChange();
                }
            }
        }
        private void txtQ_KeyDown(object sender, KeyEventArgs e) {
            // Enter commits the typed Q or bandwidth in the same way as leaving the box.
            if(e.KeyCode == Keys.Return) {
                txtQ_Leave(sender, new EventArgs());
            }
        }
        #endregion

    }
}
