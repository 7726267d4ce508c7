/*
 * Hosts a dialog that edits one compressor or limiter DSP function of a device and shows its live
 * input, output and gain-reduction meters. The caller assigns the function through the limiter
 * property and may also set Access and linkManager. Each setter detaches its handlers from the old
 * object, attaches them to the new one and refreshes the controls. Device events may arrive off
 * the UI thread; they are marshalled with BeginInvoke and copy the function's step indices into
 * scroll bars and text boxes, while user input writes back to the function. initDisplay is the
 * single full refresh, and OnPaint draws the labels, meter scales and axis text in dBu, VU or
 * dBFS.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CalmeVan;
using ImageLibrary;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using static CalmeVan.CalmeVanConstants;



namespace PrineLix.AudioControls
{
    /// <summary>
    /// A fixed-size dialog bound to at most one limiterFunc at a time. Nothing is shown from the
    /// device until the limiter property is set and the window handle exists.
    /// </summary>
    public class frmLimiter : System.Windows.Forms.Form
    {
        /// <summary>
        /// The graph control gets the same function through its Limiter property. Its inputTrace
        /// flag is kept in step with chkShowMeter in both directions.
        /// </summary>
        private PrineLix.AudioControls.limiterWindow limiterWindow1;
        /// <summary>
        /// Input level meter. Its Maximum of 60 takes the input dBu value plus 40.
        /// </summary>
        private PrineLix.DisplayControls.Indicator indicator1;
        /// <summary>
        /// Output level meter, scaled the same way as indicator1.
        /// </summary>
        private PrineLix.DisplayControls.Indicator indicator2;
        /// <summary>
        /// Bypass toggle. Its CheckedChanged handler writes Bypass to the function, and
        /// _limiter_onBypassChange sets it from the function.
        /// </summary>
        private PrineLix.DisplayControls.ledselectBtn ledselectBtn1;



        
        
        
        
        
        /// <summary>
        /// Backing field for the limiter property. While it is null, every device handler and most
        /// control handlers return without doing anything.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc _limiterFunc = null;
        /// <summary>
        /// Source of the user's rights. _access_AccessChange reads it to enable or disable the
        /// editing controls, and OnMouseUp reads it to decide whether to show the context menu.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.deviceAccess _access = null;
        /// <summary>
        /// Supplies the link group names for cmbLinkGroup and the group object shown by
        /// linkGroupIcon1.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.DalvitraLinkManager _linkManager = null;
        private System.Windows.Forms.TextBox txtRatio;
        private System.Windows.Forms.TextBox txtThreshold;
        private System.Windows.Forms.TextBox txtAttack;
        private System.Windows.Forms.TextBox txtRelease;
        /// <summary>
        /// Each scroll bar holds a negated step index, so its Maximum of 0 at the top is step 0 and
        /// lower values are higher steps.
        /// </summary>
        private System.Windows.Forms.VScrollBar vsbThreshold;
        private System.Windows.Forms.VScrollBar vsbAttack;
        private System.Windows.Forms.VScrollBar vsbRatio;
        private System.Windows.Forms.VScrollBar vsbRelease;
        /// <summary>
        /// Item 0 is always "None", and link group n is at item n + 1.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbLinkGroup;
        /// <summary>
        /// The axis colour is used for the numeric axis labels drawn on the graph.
        /// </summary>
        private readonly Color axisColor = Color.WhiteSmoke;
        /// <summary>
        /// The pens, brushes and fonts are created once in init, used in OnPaint and released in
        /// Dispose.
        /// </summary>
        private System.Drawing.Pen axisPen;
        private System.Drawing.Brush axisBrush;
        private System.Drawing.Font axisFont;
        /// <summary>
        /// The label colour is used for the control captions and the meter titles drawn in OnPaint.
        /// </summary>
        private readonly Color labelColor = Color.MidnightBlue;
        private System.Drawing.Pen labelPen;
        private System.Drawing.Brush labelBrush;
        private System.Drawing.Font labelFont;
        /// <summary>
        /// Created in the constructor and owned by components, so disposing components also
        /// disposes it.
        /// </summary>
        private readonly System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Gain-reduction meter with a Maximum of 40. _limiter_onMeterChange clamps its value to
        /// that limit.
        /// </summary>
        private PrineLix.DisplayControls.ReverseIndicator reverseIndicator1;
        /// <summary>
        /// Switches the displayed units between dBu and VU through unitsInVu. initDisplay shows it
        /// only when the function lacks SupportsDBFS.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowVU;
        /// <summary>
        /// Mirrors limiterWindow1.inputTrace. Changing it from either side sets the other.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowMeter;
        /// <summary>
        /// The selected index is the function's AttenBus value itself, so index 0 means no bus.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbAtten;
        private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
        private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
        /// <summary>
        /// Index 0 is the peak detector and index 1 is the average detector. The selection chooses
        /// CompType and whether the attack controls are shown.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDetector;
        /// <summary>
        /// Mirrors SubPresetSelected. It is shown only when the function reports
        /// SubPresetSupported.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSubPreset;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components;
        /// <summary>
        /// Gives F1 help for the form and its direct children. Keywords are set in the constructor
        /// and replaced when a clipper function is assigned.
        /// </summary>
        private readonly HelpProvider helpProvider1;
        /// <summary>
        /// Chooses VU over dBu for display and parsing, but only for functions without
        /// SupportsDBFS. checkBox2_CheckedChanged flips it.
        /// </summary>
        private bool unitsInVu = false;

        /// <summary>
        /// Builds the controls, creates the drawing objects and then sets up help, tooltips and
        /// Escape handling. The loops over Controls must come after InitializeComponent because
        /// they need the child controls to exist.
        /// </summary>
        public frmLimiter()
		{
            // The container is created before toolTip1 is registered in it, so the tooltip is
            // disposed along with it in Dispose.
            components = new System.ComponentModel.Container();
			InitializeComponent();
			// Creates the pens, brushes and fonts that OnPaint uses, before the form can paint for
			// the first time.
			init();
            // toolTip1 is readonly, so it can only be assigned here in the constructor.
            toolTip1 = new ToolTip(components);
            helpProvider1 = new HelpProvider();
            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "DSP Func: Compressor/Limiter");
            // With KeywordIndex, F1 opens the help file's index at the keyword given for the
            // focused control or the form.
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);
            // Only the form's direct child controls get help keywords. The clipper branch of the
            // limiter setter overwrites them in the same way.
            for (int x = 0; x < Controls.Count; x++)
            {
                helpProvider1.SetHelpKeyword(Controls[x], "DSP Func: Compressor/Limiter");
                helpProvider1.SetHelpNavigator(Controls[x], HelpNavigator.KeywordIndex);
                helpProvider1.SetShowHelp(Controls[x], true);
            }
            
            //Initialize Tool Tips
            toolTip1.SetToolTip(vsbAttack, "Compressor/Limiter Attack Time:\nrate at which the limiter attenuates the input signal in mS / dB.\n(0.2ms/dB to 50ms/dB)");
            // Each parameter shows the same tooltip on its scroll bar and on its text box, so
            // hovering over either one explains it.
            toolTip1.SetToolTip(txtAttack, "Compressor/Limiter Attack Time:\nrate at which the limiter attenuates the input signal in mS / dB.\n(0.2ms/dB to 50ms/dB)");
            toolTip1.SetToolTip(vsbRatio, "Compressor/Limiter Ratio:\ndegree of attenuation to the signal above the limiter threshold point.\n(1.2:1 to Infinite:1)");
            toolTip1.SetToolTip(txtRatio, "Compressor/Limiter Ratio:\ndegree of attenuation to the signal above the limiter threshold point.\n(1.2:1 to Infinite:1)");
            toolTip1.SetToolTip(vsbThreshold, "Compressor/Limiter Threshold:\nsignal level at which the limiter begins to attenuate the signal.  (+20 to -20 dBu)");
            toolTip1.SetToolTip(txtThreshold, "Compressor/Limiter Threshold:\nsignal level at which the limiter begins to attenuate the signal.  (+20 to -20 dBu)");
            toolTip1.SetToolTip(vsbRelease, "Compressor/Limiter Release Time:\nRate at which the limiter attenuation will return to normal in ms/dB.");
            toolTip1.SetToolTip(txtRelease, "Compressor/Limiter Release Time:\nRate at which the limiter attenuation will return to normal in ms/dB.");
            // The attenuation bus and detector tooltips are set even when those combos are hidden
            // or disabled for a given function.
            toolTip1.SetToolTip(cmbAtten, "Compressor/Limiter Attenuation Bus:\nAll Compressor/Limiters on an attenuation bus will have the same attenuation");
            toolTip1.SetToolTip(cmbDetector, "Compressor/Limiter Detector:\n  Peak Detector - signal adjusted based on Peak Level\nAverage Detector - signal adjusted based on Average Signal Level");
            toolTip1.SetToolTip(cmbLinkGroup, "Compressor/Limiter Link Group:\nLink group to which all parameters are tied.");
            // The Escape handler is attached to each child because the form does not get key
            // events that go to the focused control.
            foreach (Control ctrl in this.Controls) 
            {
                ctrl.KeyDown += new KeyEventHandler(_KeyDown);
            }
            // The window icon comes from the shared image library, not from the designer.
            this.Icon = ImageLibrary.Images.getDalvitraIcon();
		}

        /// <summary>
        /// Handles Escape for every direct child control. Close runs OnClosing, which commits a
        /// pending threshold entry and saves the window position.
        /// </summary>
        private void _KeyDown(object sender, KeyEventArgs e) 
        {
            if (e.KeyCode == Keys.Escape) 
            {
                Close();
            }
        }

        /// <summary>
        /// Runs once from the constructor. It applies the painting styles and creates the drawing
        /// objects that OnPaint depends on.
        /// </summary>
        private void init() 
        {
            // OnPaint draws this image itself with DrawImageUnscaled, because OnPaintBackground is
            // overridden to do nothing.
            BackgroundImage = Images.getGrayBackground();
            // All painting goes through OnPaint into a double buffer. ResizeRedraw repaints the
            // drawn labels on a resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // UpdateStyles applies the styles set just above to the window that already exists.
            UpdateStyles();
            // The axis and label objects use the same 12-pixel bold font and differ only in
            // colour.
            axisBrush = new SolidBrush(axisColor);
            axisPen = new Pen(axisBrush, 1);
            axisFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Pixel);

            labelBrush = new SolidBrush(labelColor);
            labelPen = new Pen(labelBrush, 1);
            labelFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Pixel);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed objects are released only when disposing is true. Finalizer-time calls go
			// straight to the base class.
			if( disposing )
			{
                // Setting these properties to null detaches every event handler, so the device,
                // link manager and access objects no longer hold references to this disposed form.
                limiter = null;
                linkManager = null;
                Access = null;
                // These six objects were created in init and belong only to this form, so they are
                // disposed here.
                axisBrush.Dispose();
                axisFont.Dispose();
                axisPen.Dispose();
                labelBrush.Dispose();
                labelFont.Dispose();
                labelPen.Dispose();
                if (_limiterFunc != null)
                {
                    _limiterFunc = null;
                }
                if (components != null)
                {
                    // Disposing the container also disposes toolTip1, which was registered in it.
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Gets or sets the function this form edits. Assigning null only detaches the old handlers
        /// and clears the graph's function, and leaves the controls showing their last values.
        /// </summary>
        public limiterFunc limiter
        {
            get 
            {
                return _limiterFunc;
            }
            // Handlers on the old function are detached before the swap so it no longer updates
            // this form. Adding and removing with new delegate instances works because delegates
            // to the same method and target compare equal.
            set 
            {
                if(_limiterFunc != null)
                {
                    _limiterFunc.onAttackChange -= new delegateUIEvent(_limiter_onAttackChange);
                    _limiterFunc.onBypassChange -= new delegateUIEvent(_limiter_onBypassChange);
                    _limiterFunc.linkGroupChange -= new delegateUIEvent(_limiter_onLinkChange);
                    _limiterFunc.onMeterChange -= new delegateUIEvent(_limiter_onMeterChange);
                    _limiterFunc.onRatioChange -= new delegateUIEvent(_limiter_onRatioChange);
                    _limiterFunc.onReleaseChange -= new delegateUIEvent(_limiter_onReleaseChange);
                    _limiterFunc.onThresholdChange -= new delegateUIEvent(_limiter_onThresholdChange);
                    _limiterFunc.onAttenBusChange -= new delegateUIEvent(_limiterFunc_onAttenBusChange);
                    _limiterFunc.onCompTypeChange -= new delegateUIEvent(_limiterFunc_onCompTypeChange);
                    // This subscription is on the graph control, not the function. Because it is
                    // removed and re-added on every assignment, it stays attached only once.
                    limiterWindow.onInputTraceChange -= new delegateUIEvent(limiterWindow_onInputTraceChange);
                    _limiterFunc.onSubPresetSelectedChange -= new delegateUIEvent(_limiterFunc_onSubPresetSelectedChange);
                    _limiterFunc.onMeterTypeChange -= new delegateUIEvent(_limiterFunc_onMeterTypeChange);
                }
                // The graph control is given the same function, or null, right after the field
                // changes.
                _limiterFunc = value;
                limiterWindow1.Limiter = _limiterFunc;
                if (_limiterFunc != null)
                {
                    // A saved location is reused only if it falls inside the current working area,
                    // so a window last placed on a screen that is no longer attached does not open
                    // out of sight.
                    if (!_limiterFunc.ctrlLocation.IsEmpty)
                    {
                        // Screen.GetWorkingArea(this) is the working area of the screen that holds
                        // the form. Only the saved top-left point is tested, not the whole window.
                        if (Screen.GetWorkingArea(this).Contains(_limiterFunc.ctrlLocation))
                        {
                            // Manual start position is required, or Show would ignore the Location
                            // set next.
                            StartPosition = FormStartPosition.Manual;
                            Location = _limiterFunc.ctrlLocation;
                        }
                    }
                    // The setter ignores its stored value and only sets visibility. Clipper mode
                    // hides the attenuation bus and ratio and turns off the detector.
                    clipLimiter = _limiterFunc.type == DSPFUNCTIONTYPES.CLIPLIM;
                    if(clipLimiter)
                    {

                        // The help keywords are replaced only for a clipper. Assigning a
                        // non-clipper later keeps whichever keyword is currently set.
                        helpProvider1.SetHelpKeyword(this, "DSP Func: Brick Wall Limiter");
                        for (int x = 0; x < Controls.Count; x++)
                        {
                            helpProvider1.SetHelpKeyword(Controls[x], "DSP Func: Brick Wall Limiter");
                        }
                    }
                    // These visibility settings come from the function's capability flags and are
                    // evaluated again on every assignment.
                    chkSubPreset.Visible = _limiterFunc.SubPresetSupported;
                    chkSubPreset.Checked = _limiterFunc.SubPresetSelected;
                    cmbLinkGroup.Visible = _limiterFunc.SupportsLinkGroups;
                    linkGroupIcon1.Visible = _limiterFunc.SupportsLinkGroups;
                    // This runs after the clipLimiter assignment, so a clipper with attenuation
                    // buses shows cmbAtten again.
                    cmbAtten.Visible = _limiterFunc.ATTENBUSMAX > 0;
                    // initDisplay does nothing until the handle exists, and OnHandleCreated calls
                    // it again. That is why the function can be assigned before the form is shown.
                    initDisplay();
                    // The handlers are attached only after initDisplay has filled the controls.
                    _limiterFunc.onAttackChange += new delegateUIEvent(_limiter_onAttackChange);
                    _limiterFunc.onBypassChange += new delegateUIEvent(_limiter_onBypassChange);
                    _limiterFunc.linkGroupChange += new delegateUIEvent(_limiter_onLinkChange);
                    _limiterFunc.onMeterChange += new delegateUIEvent(_limiter_onMeterChange);
                    _limiterFunc.onRatioChange += new delegateUIEvent(_limiter_onRatioChange);
                    _limiterFunc.onReleaseChange += new delegateUIEvent(_limiter_onReleaseChange);
                    _limiterFunc.onThresholdChange += new delegateUIEvent(_limiter_onThresholdChange);
                    _limiterFunc.onAttenBusChange += new delegateUIEvent(_limiterFunc_onAttenBusChange);
                    _limiterFunc.onCompTypeChange += new delegateUIEvent(_limiterFunc_onCompTypeChange);
                    limiterWindow.onInputTraceChange += new delegateUIEvent(limiterWindow_onInputTraceChange);
                    _limiterFunc.onSubPresetSelectedChange += new delegateUIEvent(_limiterFunc_onSubPresetSelectedChange);
                    _limiterFunc.onMeterTypeChange += new delegateUIEvent(_limiterFunc_onMeterTypeChange);
                } 
            }
        }

        /// <summary>
        /// Runs when the function switches between dBu, VU and dBFS metering. It rewrites the
        /// threshold text and repaints the scale and axis labels in the new units.
        /// </summary>
        void _limiterFunc_onMeterTypeChange() 
        {
            // Every device event handler starts with this guard because events can come from a
            // non-UI thread after the window is closed. BeginInvoke would throw with no handle, so
            // the event is dropped and initDisplay replays it once the handle exists.
            if (_limiterFunc == null || !IsHandleCreated || IsDisposed) 
            {
                return;
            }
            // Marshals the call to the UI thread without blocking the caller. The guard runs again
            // there, since the form may be disposed by then.
            if (InvokeRequired) 
            {
                BeginInvoke(new delegateUIEvent(_limiterFunc_onMeterTypeChange));
                return;
            }
            // A change of meter type changes the threshold units, so the threshold text and the
            // painted axes are both redone.
            _limiter_onThresholdChange();
            // Invalidate is needed because the meter scale and axis labels are painted rather than
            // held in controls.
            this.Invalidate();
        }

        /// <summary>
        /// Saves the window position into the function before the form closes, so the next limiter
        /// assignment can reopen it there.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (_limiterFunc != null)
            {
                // Moving focus to the graph triggers Leave on txtThreshold first, so a typed
                // threshold is applied before the window closes.
                limiterWindow1.Focus();                
                // The position is checked against the working area when the limiter property is
                // next assigned.
                _limiterFunc.ctrlLocation = Location;
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Right-clicks reach this override only over the form's own surface, not over its child
        /// controls. The menu is built afresh on each click, so item states reflect the function at
        /// that moment.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu appears only when the shared software clipboard exists and the user has
                // some audio or channel right.
                if (_access != null && _limiterFunc != null && clipboard.SoftwareClipboard != null)
                {
                    // Any one of these rights is enough for the menu. The editing controls
                    // themselves depend only on Chan_Control in _access_AccessChange.
                    if (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_limiterFunc.ChannelType))
                    {
                        ContextMenuStrip cms = new ContextMenuStrip();
                        if (_limiterFunc.SupportsBypass)
                        {
                            // The Bypass item's check mark shows the function's current Bypass.
                            // Clicking it runs onBypassClick, which inverts Bypass.
                            ToolStripMenuItem bypassItem = new ToolStripMenuItem("Bypass", null, new EventHandler(onBypassClick));
                            bypassItem.Checked = _limiterFunc.Bypass;
                            cms.Items.Add(bypassItem);
                        }
                        if (_limiterFunc.SubPresetSupported)
                        {
                            // The separator is added only with the sub-preset item, so it divides
                            // the state toggles from Copy and Paste.
                            ToolStripMenuItem subPresetItem = new ToolStripMenuItem("Selected for sub-preset", null, new EventHandler(onSubPreAddClick));
                            subPresetItem.Checked = _limiterFunc.SubPresetSelected;
                            ToolStripSeparator sep = new ToolStripSeparator();
                            cms.Items.Add(subPresetItem);
                            cms.Items.Add(sep);
                        }
                        ToolStripMenuItem copyItem = new ToolStripMenuItem("Copy Function", null, new EventHandler(onCopyClick));
                        ToolStripMenuItem pasteItem = new ToolStripMenuItem("Paste Function", null, new EventHandler(onPasteClick));

                        

                        // Copy is always offered. Paste is added below only when the clipboard
                        // tags match.
                        cms.Items.Add(copyItem);
                        // Paste is offered only when the clipboard holds a DSP function of the
                        // same type, so a compressor's data never loads into a different function
                        // type.
                        if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
                        {
                            // The second tag is compared with this function's type name, the same
                            // string onCopyClick stores.
                            if (clipboard.SoftwareClipboard.ClipboardString2 == _limiterFunc.type.ToString())
                            {
                                cms.Items.Add(pasteItem);
                            }
                        }
                        // The mouse position is in client coordinates, so it is converted before
                        // the menu is shown at screen coordinates.
                        cms.Show(PointToScreen(new Point(e.X, e.Y)));
                    }
                }
            }
        }

        /// <summary>
        /// Inverts the function's bypass. The button follows through _limiter_onBypassChange when
        /// the function raises onBypassChange.
        /// </summary>
        private void onBypassClick(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                _limiterFunc.Bypass = !_limiterFunc.Bypass;
            }
        }

        /// <summary>
        /// Inverts the sub-preset selection. chkSubPreset is updated by
        /// _limiterFunc_onSubPresetSelectedChange when the function raises its event.
        /// </summary>
        private void onSubPreAddClick(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                _limiterFunc.SubPresetSelected = !_limiterFunc.SubPresetSelected;
            }
        }

        /// <summary>
        /// Writes this function's configuration into the shared software clipboard as UTF-8 and
        /// tags it with "DSP Function" and the type name.
        /// </summary>
        private void onCopyClick(object sender, EventArgs e)
        {
            if (_limiterFunc != null && clipboard.SoftwareClipboard != null)
            {
                // The lock covers both the stream write and the two tag strings, so a concurrent
                // reader sees them in agreement.
                clipboard.SoftwareClipboard.acquireLock();
                _limiterFunc.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                // These two tags are what OnMouseUp checks before it offers Paste.
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _limiterFunc.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }

        /// <summary>
        /// Loads this function's configuration from the shared software clipboard. OnMouseUp offers
        /// this only when the clipboard tags match this function's type.
        /// </summary>
        private void onPasteClick(object sender, EventArgs e)
        {
            if (_limiterFunc != null && clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    // The lock is held while the stream is read.
                    _limiterFunc.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    // The finally block releases the lock even when loading throws, so other
                    // clipboard users are not blocked.
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        /// <summary>
        /// base.OnHandleCreated runs first so that IsHandleCreated is true when initDisplay checks
        /// it.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);            
            initDisplay();            
        }

        #region DSP Function Events
        /// <summary>
        /// Keeps chkSubPreset in step with the function's sub-preset selection.
        /// </summary>
        void _limiterFunc_onSubPresetSelectedChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiterFunc_onSubPresetSelectedChange));
                return;
            }            
            // Setting Checked raises chkSubPreset_CheckedChanged when the value changes, which
            // writes the same value back to the function.
            chkSubPreset.Checked = _limiterFunc.SubPresetSelected;            
        }

        /// <summary>
        /// Copies the graph's input-trace flag into chkShowMeter. No function check is needed
        /// because it reads only the graph control.
        /// </summary>
        void limiterWindow_onInputTraceChange()
        {            
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(limiterWindow_onInputTraceChange));
                return;
            }
            // Setting Checked runs checkBox3_CheckedChanged when the value changes, which writes
            // the same value back to the graph.
            chkShowMeter.Checked = limiterWindow1.inputTrace;
        }
        #endregion

        /// <summary>
        /// True only when a function is assigned and its type is CLIPLIM. Setting it changes only
        /// the visibility and enabled state of three controls.
        /// </summary>
        bool clipLimiter
        {
            get 
            {
                // The field is copied to a local so the null check and the read use the same
                // reference.
                dspFunc obj = _limiterFunc;
                if (obj == null)
                {
                    return false;
                }
                return obj.type == DSPFUNCTIONTYPES.CLIPLIM;                
            }
            set 
            {
                // The attenuation bus combo and the ratio scroll bar are hidden for a clipper.
                // txtRatio stays visible.
                cmbAtten.Visible = !value;
                vsbRatio.Visible = !value;
                cmbDetector.Enabled = !value;
            }
        }

        /// <summary>
        /// Gets or sets the rights object that controls whether the parameter controls are enabled.
        /// </summary>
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
                    _access.AccessChange -= new delegateUIEvent(_access_AccessChange);
                }
                _access = value;
                if(_access != null)
                {
                    // The current rights are applied right away, and the handler is attached only
                    // afterwards, so the form does not wait for the next AccessChange to reflect
                    // them.
                    _access_AccessChange();
                    _access.AccessChange += new delegateUIEvent(_access_AccessChange);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source of link group names. The form subscribes to each group's
        /// onNameChange so that renames rebuild cmbLinkGroup.
        /// </summary>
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
                    // Unsubscribing walks the old manager's current groups. Groups added after
                    // subscribing would not have handlers to remove.
                    for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
                    {
                        // Delegates to the same method and target compare equal, so a new delegate
                        // instance removes the one added earlier.
                        _linkManager.getLinkGroup(x).onNameChange -= new delegateUIEvent(frmLimiter_onLinkNameChange);
                    }                    
                }
                _linkManager = value;
                if (_linkManager != null)
                {
                    // The combo is filled before the rename handlers are attached. It does nothing
                    // until the handle and function exist.
                    frmLimiter_onLinkNameChange();
                    for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
                    {
                        _linkManager.getLinkGroup(x).onNameChange += new delegateUIEvent(frmLimiter_onLinkNameChange);
                    }  
                }
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.limiterWindow1 = new PrineLix.AudioControls.limiterWindow();
            this.indicator1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indicator2 = new PrineLix.DisplayControls.Indicator(true, false);
            this.txtRatio = new System.Windows.Forms.TextBox();
            this.txtThreshold = new System.Windows.Forms.TextBox();
            this.txtAttack = new System.Windows.Forms.TextBox();
            this.txtRelease = new System.Windows.Forms.TextBox();
            this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
            this.vsbThreshold = new System.Windows.Forms.VScrollBar();
            this.vsbAttack = new System.Windows.Forms.VScrollBar();
            this.vsbRatio = new System.Windows.Forms.VScrollBar();
            this.vsbRelease = new System.Windows.Forms.VScrollBar();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.reverseIndicator1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.chkShowVU = new System.Windows.Forms.CheckBox();
            this.chkShowMeter = new System.Windows.Forms.CheckBox();
            this.cmbAtten = new System.Windows.Forms.ComboBox();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.cmbDetector = new System.Windows.Forms.ComboBox();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // limiterWindow1
            // 
            this.limiterWindow1.BackColor = System.Drawing.Color.Black;
            this.limiterWindow1.inputTrace = false;
            this.limiterWindow1.Limiter = null;
            this.limiterWindow1.Location = new System.Drawing.Point(40, 48);
            this.limiterWindow1.Name = "limiterWindow1";
            this.limiterWindow1.Size = new System.Drawing.Size(250, 252);
            this.limiterWindow1.TabIndex = 0;
            this.limiterWindow1.TabStop = false;
            // 
            // indicator1
            // 
            this.indicator1.ClipColor = System.Drawing.Color.Red;
            this.indicator1.Led_Height = 2;
            this.indicator1.LedColor = System.Drawing.Color.GreenYellow;
            this.indicator1.Location = new System.Drawing.Point(304, 88);
            this.indicator1.Maximum = 60;
            this.indicator1.Name = "indicator1";
            this.indicator1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.indicator1.Size = new System.Drawing.Size(12, 190);
            this.indicator1.TabIndex = 1;
            this.indicator1.TabStop = false;
            this.indicator1.Threshold = 40;
            this.indicator1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indicator1.Value = 0;
            // 
            // indicator2
            // 
            this.indicator2.ClipColor = System.Drawing.Color.Red;
            this.indicator2.Led_Height = 2;
            this.indicator2.LedColor = System.Drawing.Color.GreenYellow;
            this.indicator2.Location = new System.Drawing.Point(330, 88);
            this.indicator2.Maximum = 60;
            this.indicator2.Name = "indicator2";
            this.indicator2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.indicator2.Size = new System.Drawing.Size(12, 190);
            this.indicator2.TabIndex = 2;
            this.indicator2.TabStop = false;
            this.indicator2.Threshold = 40;
            this.indicator2.ThresholdColor = System.Drawing.Color.Yellow;
            this.indicator2.Value = 0;
            // 
            // txtRatio
            // 
            this.txtRatio.BackColor = System.Drawing.SystemColors.Window;
            this.txtRatio.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtRatio.ForeColor = System.Drawing.Color.Black;
            this.txtRatio.Location = new System.Drawing.Point(160, 368);
            this.txtRatio.MaxLength = 20;
            this.txtRatio.Name = "txtRatio";
            this.txtRatio.ReadOnly = true;
            this.txtRatio.Size = new System.Drawing.Size(92, 20);
            this.txtRatio.TabIndex = 3;
            this.txtRatio.TabStop = false;
            this.txtRatio.Text = "textBox1";
            this.txtRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtThreshold
            // 
            this.txtThreshold.Location = new System.Drawing.Point(32, 368);
            this.txtThreshold.MaxLength = 20;
            this.txtThreshold.Name = "txtThreshold";
            this.txtThreshold.Size = new System.Drawing.Size(88, 20);
            this.txtThreshold.TabIndex = 2;
            this.txtThreshold.TabStop = false;
            this.txtThreshold.Text = "textBox2";
            this.txtThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtThreshold_KeyDown);
            this.txtThreshold.Leave += new System.EventHandler(this.txtThreshold_Leave);
            // 
            // txtAttack
            // 
            this.txtAttack.BackColor = System.Drawing.SystemColors.Window;
            this.txtAttack.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtAttack.ForeColor = System.Drawing.Color.Black;
            this.txtAttack.Location = new System.Drawing.Point(32, 416);
            this.txtAttack.MaxLength = 20;
            this.txtAttack.Name = "txtAttack";
            this.txtAttack.ReadOnly = true;
            this.txtAttack.Size = new System.Drawing.Size(88, 20);
            this.txtAttack.TabIndex = 4;
            this.txtAttack.TabStop = false;
            this.txtAttack.Text = "textBox3";
            this.txtAttack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtRelease
            // 
            this.txtRelease.BackColor = System.Drawing.SystemColors.Window;
            this.txtRelease.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtRelease.ForeColor = System.Drawing.Color.Black;
            this.txtRelease.Location = new System.Drawing.Point(160, 416);
            this.txtRelease.MaxLength = 20;
            this.txtRelease.Name = "txtRelease";
            this.txtRelease.ReadOnly = true;
            this.txtRelease.Size = new System.Drawing.Size(92, 20);
            this.txtRelease.TabIndex = 5;
            this.txtRelease.TabStop = false;
            this.txtRelease.Text = "textBox4";
            this.txtRelease.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ledselectBtn1
            // 
            this.ledselectBtn1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ledselectBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ledselectBtn1.checkedColor = System.Drawing.Color.Green;
            this.ledselectBtn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ledselectBtn1.IsBypassButton = true;
            this.ledselectBtn1.Location = new System.Drawing.Point(330, 20);
            this.ledselectBtn1.Name = "ledselectBtn1";
            this.ledselectBtn1.Size = new System.Drawing.Size(64, 24);
            this.ledselectBtn1.TabIndex = 1;
            this.ledselectBtn1.TabStop = false;
            this.ledselectBtn1.Text = "Bypass";
            this.ledselectBtn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ledselectBtn1.uncheckedColor = System.Drawing.Color.White;
            this.ledselectBtn1.UseVisualStyleBackColor = false;
            this.ledselectBtn1.CheckedChanged += new System.EventHandler(this.ledselectBtn1_CheckedChanged);
            // 
            // vsbThreshold
            // 
            this.vsbThreshold.LargeChange = 1;
            this.vsbThreshold.Location = new System.Drawing.Point(16, 368);
            this.vsbThreshold.Maximum = 0;
            this.vsbThreshold.Minimum = -40;
            this.vsbThreshold.Name = "vsbThreshold";
            this.vsbThreshold.Size = new System.Drawing.Size(16, 20);
            this.vsbThreshold.TabIndex = 2;
            this.vsbThreshold.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbThresholdOnScroll);
            // 
            // vsbAttack
            // 
            this.vsbAttack.LargeChange = 1;
            this.vsbAttack.Location = new System.Drawing.Point(16, 416);
            this.vsbAttack.Maximum = 0;
            this.vsbAttack.Minimum = -7;
            this.vsbAttack.Name = "vsbAttack";
            this.vsbAttack.Size = new System.Drawing.Size(16, 20);
            this.vsbAttack.TabIndex = 9;
            this.vsbAttack.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbAttackOnScroll);
            // 
            // vsbRatio
            // 
            this.vsbRatio.LargeChange = 1;
            this.vsbRatio.Location = new System.Drawing.Point(144, 368);
            this.vsbRatio.Maximum = 0;
            this.vsbRatio.Minimum = -7;
            this.vsbRatio.Name = "vsbRatio";
            this.vsbRatio.Size = new System.Drawing.Size(16, 20);
            this.vsbRatio.TabIndex = 10;
            this.vsbRatio.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbRatioOnScroll);
            // 
            // vsbRelease
            // 
            this.vsbRelease.LargeChange = 1;
            this.vsbRelease.Location = new System.Drawing.Point(144, 416);
            this.vsbRelease.Maximum = 0;
            this.vsbRelease.Minimum = -7;
            this.vsbRelease.Name = "vsbRelease";
            this.vsbRelease.Size = new System.Drawing.Size(16, 20);
            this.vsbRelease.TabIndex = 11;
            this.vsbRelease.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbReleaseOnScroll);
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbLinkGroup.Location = new System.Drawing.Point(272, 368);
            this.cmbLinkGroup.MaxLength = 10;
            this.cmbLinkGroup.Name = "cmbLinkGroup";
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(120, 21);
            this.cmbLinkGroup.TabIndex = 12;
            this.cmbLinkGroup.TabStop = false;
            this.cmbLinkGroup.Text = "None";
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            // 
            // reverseIndicator1
            // 
            this.reverseIndicator1.ClipColor = System.Drawing.Color.Yellow;
            this.reverseIndicator1.Led_Height = 2;
            this.reverseIndicator1.LedColor = System.Drawing.Color.Red;
            this.reverseIndicator1.Location = new System.Drawing.Point(378, 88);
            this.reverseIndicator1.Maximum = 40;
            this.reverseIndicator1.Name = "reverseIndicator1";
            this.reverseIndicator1.Size = new System.Drawing.Size(12, 132);
            this.reverseIndicator1.TabIndex = 15;
            this.reverseIndicator1.TabStop = false;
            this.reverseIndicator1.ThresholdColor = System.Drawing.Color.Red;
            this.reverseIndicator1.Value = 0;
            // 
            // chkShowVU
            // 
            this.chkShowVU.BackColor = System.Drawing.Color.Transparent;
            this.chkShowVU.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkShowVU.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkShowVU.Location = new System.Drawing.Point(14, 456);
            this.chkShowVU.Name = "chkShowVU";
            this.chkShowVU.Size = new System.Drawing.Size(135, 24);
            this.chkShowVU.TabIndex = 27;
            this.chkShowVU.TabStop = false;
            this.chkShowVU.Text = "Show Units in VU";
            this.chkShowVU.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkShowVU.UseVisualStyleBackColor = false;
            this.chkShowVU.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // chkShowMeter
            // 
            this.chkShowMeter.BackColor = System.Drawing.Color.Transparent;
            this.chkShowMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkShowMeter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkShowMeter.Location = new System.Drawing.Point(249, 320);
            this.chkShowMeter.Name = "chkShowMeter";
            this.chkShowMeter.Size = new System.Drawing.Size(164, 24);
            this.chkShowMeter.TabIndex = 43;
            this.chkShowMeter.TabStop = false;
            this.chkShowMeter.Text = "Show Meter on Graph";
            this.chkShowMeter.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkShowMeter.UseVisualStyleBackColor = false;
            this.chkShowMeter.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // cmbAtten
            // 
            this.cmbAtten.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbAtten.Items.AddRange(new object[] {
            "None",
            "Attenuation Bus 1",
            "Attenuation Bus 2"});
            this.cmbAtten.Location = new System.Drawing.Point(272, 416);
            this.cmbAtten.MaxLength = 10;
            this.cmbAtten.Name = "cmbAtten";
            this.cmbAtten.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbAtten.Size = new System.Drawing.Size(120, 21);
            this.cmbAtten.TabIndex = 44;
            this.cmbAtten.TabStop = false;
            this.cmbAtten.Text = "None";
            this.cmbAtten.SelectedIndexChanged += new System.EventHandler(this.cmbAtten_SelectedIndexChanged);
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(292, 456);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
            this.dalvitraLogo1.TabIndex = 185;
            this.dalvitraLogo1.TabStop = false;
            // 
            // linkGroupIcon1
            // 
            this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
            this.linkGroupIcon1.Location = new System.Drawing.Point(294, 372);
            this.linkGroupIcon1.Name = "linkGroupIcon1";
            this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
            this.linkGroupIcon1.TabIndex = 186;
            // 
            // cmbDetector
            // 
            this.cmbDetector.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbDetector.Items.AddRange(new object[] {
            "Peak Detector",
            "Average Detector"});
            this.cmbDetector.Location = new System.Drawing.Point(144, 458);
            this.cmbDetector.MaxLength = 10;
            this.cmbDetector.Name = "cmbDetector";
            this.cmbDetector.Size = new System.Drawing.Size(110, 21);
            this.cmbDetector.TabIndex = 187;
            this.cmbDetector.TabStop = false;
            this.cmbDetector.Text = "Peak Detector";
            this.cmbDetector.SelectedIndexChanged += new System.EventHandler(this.cmbDetector_SelectedIndexChanged);
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.Location = new System.Drawing.Point(247, 1);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(165, 17);
            this.chkSubPreset.TabIndex = 188;
            this.chkSubPreset.Text = "Selected for sub-presets";
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // frmLimiter
            // 
            this.ClientSize = new System.Drawing.Size(418, 488);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.cmbDetector);
            this.Controls.Add(this.linkGroupIcon1);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.cmbAtten);
            this.Controls.Add(this.chkShowMeter);
            this.Controls.Add(this.chkShowVU);
            this.Controls.Add(this.reverseIndicator1);
            this.Controls.Add(this.txtRelease);
            this.Controls.Add(this.txtAttack);
            this.Controls.Add(this.txtThreshold);
            this.Controls.Add(this.txtRatio);
            this.Controls.Add(this.indicator2);
            this.Controls.Add(this.indicator1);
            this.Controls.Add(this.limiterWindow1);
            this.Controls.Add(this.cmbLinkGroup);
            this.Controls.Add(this.vsbRelease);
            this.Controls.Add(this.vsbRatio);
            this.Controls.Add(this.vsbAttack);
            this.Controls.Add(this.vsbThreshold);
            this.Controls.Add(this.ledselectBtn1);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmLimiter";
            this.Text = "frmLimiter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        /// <summary>
        /// Sets up every control from the function's state. It is called from both the limiter
        /// setter and OnHandleCreated, whichever comes last.
        /// </summary>
        private void initDisplay() 
        {
            // Every refresh in initDisplay goes through the same handle, disposal and function
            // checks, so it can be called early and safely repeated.
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                // A call from a worker thread is re-queued on the UI thread and then runs the same
                // checks again.
                BeginInvoke(new delegateUIEvent(initDisplay));
                return;
            }
            // Re-applies the threshold range before the value is written. Setting a value outside
            // Minimum..Maximum throws.
            vsbThreshold.Minimum = -40;
            vsbThreshold.Maximum = 0;
            // The link list is built before _limiter_onLinkChange selects an entry in it further
            // down.
            frmLimiter_onLinkNameChange();
            _limiter_onThresholdChange();
            // Maximum is set before Minimum, so the range is always valid while both change. The
            // ratio range becomes 0..-8.
            vsbRatio.Maximum = 0;
            vsbRatio.Minimum = -8;
            // The ratio value is written only after the range covers step 8, so an infinite ratio
            // can be shown.
            _limiter_onRatioChange();

            // The top of each scroll bar is the device's minimum index, negated. A ReleaseMin of 2
            // gives a Maximum of -2, which keeps the user from scrolling below step 2.
            vsbRelease.Maximum = -1 * _limiterFunc.ReleaseMin;
            vsbRelease.Minimum = -7;
            // The function's Release must lie between ReleaseMin and 7, or the Value assignment
            // inside this call is out of range.
            _limiter_onReleaseChange();

            // The attack range is capped the same way as release, using AttackMin.
            vsbAttack.Maximum = -1 * _limiterFunc.AttackMin;
            vsbAttack.Minimum = -7;            
            _limiter_onAttackChange();                        

            // Each of these refreshes the control it owns from the function's current state, just
            // as a device event would.
            _limiter_onBypassChange();
            _limiter_onLinkChange();
            _limiterFunc_onAttenBusChange();
            // The detector selection is applied before access is checked, so _access_AccessChange
            // decides last whether cmbDetector is enabled.
            _limiterFunc_onCompTypeChange();
            _limiterFunc_onSubPresetSelectedChange();
            _access_AccessChange();
            limiterWindow_onInputTraceChange();
            // Runs last among the refreshes, so the threshold text is written in the units given
            // by the current meter type.
            _limiterFunc_onMeterTypeChange();
            // When the device supports dBFS, MeterType sets the units, so the local VU checkbox is
            // hidden.
            chkShowVU.Visible = !_limiterFunc.SupportsDBFS;
            this.Invalidate();
        }

        /// <summary>
        /// Shows the function's attack step on vsbAttack and as ms/dB text in txtAttack.
        /// </summary>
        private void _limiter_onAttackChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onAttackChange));
                return;
            }
            // Scroll bars run with their maximum at the top, so each step index is negated. Index
            // 0 maps to scroll value 0 and index 7 maps to -7. The value is only written when it
            // differs, which keeps an extra update from happening when nothing changed.
            if (vsbAttack.Value != -1 * _limiterFunc.Attack)
            {
                // Setting Value from code does not raise Scroll, so this update does not write the
                // attack back to the function.
                vsbAttack.Value = -1 * _limiterFunc.Attack;
            }
            // Attack indices 0-7 map to fixed ms/dB steps. An index outside that range leaves the
            // previous text in place.
            switch (_limiterFunc.Attack)
            {
                case 0:
                    txtAttack.Text = "0.2 ms/dB";
                    break;
                case 1:
                    txtAttack.Text = "0.5 ms/dB";
                    break;
                case 2:
                    txtAttack.Text = "1 ms/dB";
                    break;
                case 3:
                    txtAttack.Text = "2 ms/dB";
                    break;
                case 4:
                    txtAttack.Text = "5 ms/dB";
                    break;
                case 5:
                    txtAttack.Text = "10 ms/dB";
                    break;
                case 6:
                    txtAttack.Text = "20 ms/dB";
                    break;
                case 7:
                    txtAttack.Text = "50 ms/dB";
                    break;
            }
        }

        /// <summary>
        /// Sets the bypass button from the function's Bypass state.
        /// </summary>
        private void _limiter_onBypassChange()
        {
            if (IsDisposed || !IsHandleCreated || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onBypassChange));
                return;
            }
            // The check state mirrors the device. The button's own handler writes any user change
            // back.
            ledselectBtn1.Checked = _limiterFunc.Bypass;
        }

        /// <summary>
        /// Selects the function's link group in cmbLinkGroup and shows that group on
        /// linkGroupIcon1. It needs the link manager as well as the function.
        /// </summary>
        private void _limiter_onLinkChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null || _linkManager == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onLinkChange));
                return;
            }
            // Combo entry 0 is "None", so link group n sits at index n + 1 and linkGroup -1
            // selects "None". The bounds check skips a group that is not yet in the list.
            if (_limiterFunc.linkGroup + 1 < cmbLinkGroup.Items.Count)
            {
                cmbLinkGroup.SelectedIndex = _limiterFunc.linkGroup + 1;
                // The icon is given the group object from the manager, so its display follows the
                // current group list.
                linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_limiterFunc.linkGroup));
            }

        }

        /// <summary>
        /// Copies the function's latest meter readings into the three meters.
        /// </summary>
        private void _limiter_onMeterChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onMeterChange));
                return;
            }
            // The input and output meters are offset by 40 so that -40 dBu sits at 0. Those meters
            // have Maximum 60, which covers -40..+20 dBu.
            int input = _limiterFunc.Meter_input_dBu + 40;
            // For example, an input of -10 dBu gives 30, and an output of +20 dBu gives 60, the
            // top of the meter.
            int output = _limiterFunc.Meter_output_dBu + 40;
            // Gain reduction arrives as zero or a negative dB value. It is negated and clamped to
            // 40, the Maximum of reverseIndicator1.
            int gainRed = (_limiterFunc.Meter_gainRed_dB * -1);
            if (gainRed > 40)
            {
                gainRed = 40;
            }
            indicator1.Value = input;
            indicator2.Value = output;
            // The gain-reduction meter takes its value and the function's Meter_threshold together
            // in one call.
            reverseIndicator1.Set(gainRed, _limiterFunc.Meter_threshold);
        }

        /// <summary>
        /// Shows the function's ratio step on vsbRatio and as text in txtRatio.
        /// </summary>
        private void _limiter_onRatioChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onRatioChange));
                return;
            }
            if (vsbRatio.Value != -1 * _limiterFunc.Ratio)
            {
                // Ratio must lie between 0 and 8 once initDisplay has widened the range. Otherwise
                // this assignment is out of range.
                vsbRatio.Value = -1 * _limiterFunc.Ratio;
            }
            // Ratio has nine steps, 0-8, where 8 is the infinite ratio. initDisplay widens
            // vsbRatio to a minimum of -8 to match, overriding the designer's -7.
            switch (_limiterFunc.Ratio)
            {
                case 0:
                    txtRatio.Text = "1.2:1";
                    break;
                case 1:
                    txtRatio.Text = "1.5:1";
                    break;
                case 2:
                    txtRatio.Text = "2:1";
                    break;
                case 3:
                    txtRatio.Text = "3:1";
                    break;
                case 4:
                    txtRatio.Text = "4:1";
                    break;
                case 5:
                    txtRatio.Text = "6:1";
                    break;
                case 6:
                    txtRatio.Text = "10:1";
                    break;
                case 7:
                    txtRatio.Text = "20:1";
                    break;
                case 8:
                    txtRatio.Text = "Infinite";
                    break;
            }
        }

        /// <summary>
        /// Shows the function's release step on vsbRelease and as ms/dB text in txtRelease.
        /// </summary>
        private void _limiter_onReleaseChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onReleaseChange));
                return;
            }
            if (vsbRelease.Value != -1 * _limiterFunc.Release)
            {
                // The same negation as attack is used, so release step 4 gives a scroll value of
                // -4.
                vsbRelease.Value = -1 * _limiterFunc.Release;
            }
            // Release indices 0-7 map to fixed ms/dB steps. An index outside that range leaves the
            // previous text in place.
            switch (_limiterFunc.Release)
            {
                case 0:
                    txtRelease.Text = "5 ms/dB";
                    break;
                case 1:
                    txtRelease.Text = "10 ms/dB";
                    break;
                case 2:
                    txtRelease.Text = "20 ms/dB";
                    break;
                case 3:
                    txtRelease.Text = "50 ms/dB";
                    break;
                case 4:
                    txtRelease.Text = "100 ms/dB";
                    break;
                case 5:
                    txtRelease.Text = "200 ms/dB";
                    break;
                case 6:
                    txtRelease.Text = "500 ms/dB";
                    break;
                case 7:
                    txtRelease.Text = "1000 ms/dB";
                    break;
            }
        }

        /// <summary>
        /// Shows the threshold on vsbThreshold and writes it into txtThreshold in the current
        /// display units.
        /// </summary>
        private void _limiter_onThresholdChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiter_onThresholdChange));
                return;
            }
            // Threshold is stored in dBu and the scroll bar runs -40..0 with up meaning higher, so
            // the value is -(Threshold + 20). For example a threshold of +20 dBu gives -40, 0 dBu
            // gives -20 and -20 dBu gives 0.
            if (vsbThreshold.Value != (_limiterFunc.Threshold + 20) * -1)
            {
                // Threshold must lie between -20 and +20 dBu, or the value falls outside -40..0
                // and the assignment fails.
                vsbThreshold.Value = (_limiterFunc.Threshold + 20) * -1;
            }
            if (_limiterFunc.SupportsDBFS)
            {
                switch (_limiterFunc.MeterType)
                {
                    case METER_TYPES.METER_TYPE_VU:
                        // VU readings are shown 4 below the dBu value, so a +4 dBu threshold reads
                        // 0 VU.
                        txtThreshold.Text = (_limiterFunc.Threshold - 4) + " VU";
                        break;
                    case METER_TYPES.METER_TYPE_FS:
                        // The dBFS reading is the dBu value less 20, so a +20 dBu threshold reads
                        // 0 dBFS.
                        txtThreshold.Text = (_limiterFunc.Threshold - 20) + "dBFS";
                        break;
                    case METER_TYPES.METER_TYPE_DBU:
                        // The dBu case shows the stored value unchanged, for example "+5" is
                        // written as "5 dBu".
                        txtThreshold.Text = _limiterFunc.Threshold + " dBu";
                        break;
                }
            }
            else 
            {
                // Devices without SupportsDBFS have no MeterType, so the local VU checkbox picks
                // the units instead.
                if (unitsInVu)
                {
                    txtThreshold.Text = (_limiterFunc.Threshold - 4) + " VU";
                }
                else
                {
                    txtThreshold.Text = _limiterFunc.Threshold + " dBu";
                }
            }
        }

        #region Control event handlers
        /// <summary>
        /// Writes the user's threshold from the scroll bar position back to the function in dBu.
        /// </summary>
        private void vsbThresholdOnScroll(object sender, ScrollEventArgs e)
        {
            if (_limiterFunc != null)
            {
                // This is the inverse of the mapping in _limiter_onThresholdChange. A scroll value
                // of -30 becomes 30 - 20 = +10 dBu, and a value of 0 becomes -20 dBu.
                _limiterFunc.Threshold = ((vsbThreshold.Value * -1) - 20);
            }
        }

        private void vsbRatioOnScroll(object sender, ScrollEventArgs e)
        {
            if (_limiterFunc != null)
            {
                // Scroll values run 0..-8, so negating them always gives a step index from 0 to 8
                // that fits in a byte.
                _limiterFunc.Ratio = (byte)(-1 * vsbRatio.Value);
            }
        }

        private void vsbAttackOnScroll(object sender, ScrollEventArgs e)
        {
            if (_limiterFunc != null)
            {
                // For example, a scroll value of -3 stores attack step 3. The scroll bar's Maximum
                // keeps the step from going below AttackMin.
                _limiterFunc.Attack = (byte)(-1 * vsbAttack.Value);
            }
        }

        private void vsbReleaseOnScroll(object sender, ScrollEventArgs e)
        {
            if (_limiterFunc != null)
            {
                // Release uses the same negation, so a scroll value of -5 stores step 5, shown as
                // "200 ms/dB".
                _limiterFunc.Release = (byte)(-1 * vsbRelease.Value);
            }
        }

        /// <summary>
        /// Rebuilds cmbLinkGroup from the link manager's groups and reselects the function's group.
        /// It runs on any group rename as well as during setup.
        /// </summary>
        void frmLimiter_onLinkNameChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(frmLimiter_onLinkNameChange));
                return;
            }
            // The list is rebuilt whenever any group is renamed, so "None" must stay at index 0 to
            // keep the +1 offset valid.
            cmbLinkGroup.Items.Clear();
            cmbLinkGroup.Items.Add("None");
            if (_linkManager != null)
            {
                for (int x = 0; x < _linkManager.NumberLinkGroups; x++)
                {                    
                    // Group x is added at index x + 1, after "None".
                    cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(x).Name);
                }
                // A group index beyond the current list falls back to "None" rather than throwing.
                if (_limiterFunc.linkGroup + 1 < cmbLinkGroup.Items.Count)
                {
                    // Setting SelectedIndex runs cmbLinkGroup_SelectedIndexChanged, which writes
                    // linkGroup back to the function.
                    cmbLinkGroup.SelectedIndex = _limiterFunc.linkGroup + 1;
                }
                else 
                {
                    // The fallback selection also reaches cmbLinkGroup_SelectedIndexChanged, which
                    // stores -1, so a group index beyond the list is replaced by no group.
                    cmbLinkGroup.SelectedIndex = 0;
                }
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // This flips a local flag rather than reading the checkbox, so it relies on Checked
            // starting false and each change firing exactly once.
            unitsInVu = !unitsInVu;
            // The threshold text is rewritten in the new units, and the painted scales are redrawn
            // by the Invalidate that follows.
            _limiter_onThresholdChange();
            this.Invalidate();
        }
        #endregion

        /// <summary>
        /// Painting the background is suppressed because OnPaint draws the whole background image
        /// itself. With the double-buffered user-paint styles from init, this avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { }

        /// <summary>
        /// Draws everything that is not a control: the background, the meter frame and captions,
        /// the meter scale, the title and the graph's axis labels.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The guard skips drawing when the form has no area.
            if (Width > 0 && Height > 0)
            {
                int gap = 5;
                // The background is drawn here because OnPaintBackground does nothing.
                e.Graphics.DrawImageUnscaled(BackgroundImage, 0, 0);
                // The rounded frame runs from 5 pixels left of the input meter to 25 pixels past
                // the gain-reduction meter, and is as tall as the graph.
                int leftX = indicator1.Left - gap;
                ExtendedGraphics gr = new ExtendedGraphics(e.Graphics);
                using (Pen p = new Pen(Color.Black, 1))
                {
                    gr.DrawRoundRectangle(p, leftX, limiterWindow1.Top, reverseIndicator1.Right + 25 - leftX, limiterWindow1.Height, 5);
                }
                // Each caption sits one font size plus the gap above the control it names.
                e.Graphics.DrawString("Threshold", labelFont, labelBrush, txtThreshold.Location.X, txtThreshold.Location.Y - labelFont.Size - gap);
                e.Graphics.DrawString("Ratio", labelFont, labelBrush, txtRatio.Location.X, txtRatio.Location.Y - labelFont.Size - gap);
                // The caption is drawn only when the link group combo is shown. The 16-pixel shift
                // clears linkGroupIcon1, which overlaps the combo.
                if (cmbLinkGroup.Visible)
                {
                    e.Graphics.DrawString("Link Group", labelFont, labelBrush, cmbLinkGroup.Location.X + 16, cmbLinkGroup.Location.Y - labelFont.Size - gap);
                }
                // The average detector uses only the release control, which is relabelled "Average
                // Rate", and the attack label is left out.
                if (cmbDetector.SelectedIndex == 0)
                {
                    e.Graphics.DrawString("Attack", labelFont, labelBrush, txtAttack.Location.X, txtAttack.Location.Y - labelFont.Size - gap);
                    e.Graphics.DrawString("Release", labelFont, labelBrush, txtRelease.Location.X, txtRelease.Location.Y - labelFont.Size - gap);
                }
                else 
                {
                    e.Graphics.DrawString("Average Rate", labelFont, labelBrush, txtRelease.Location.X, txtRelease.Location.Y - labelFont.Size - gap);
                }
                e.Graphics.DrawString("Detector", labelFont, labelBrush, cmbDetector.Location.X, cmbDetector.Location.Y - labelFont.Size - gap);
                if (cmbAtten.Visible)
                {
                    e.Graphics.DrawString("Attenuation Bus", labelFont, labelBrush, cmbAtten.Location.X + 16, cmbAtten.Location.Y - labelFont.Size - gap);
                }
                // The meter titles are placed one font height plus the gap above each meter.
                e.Graphics.DrawString("In", labelFont, labelBrush, indicator1.Left - 2, indicator1.Top - labelFont.Height - gap);
                e.Graphics.DrawString("Atten", labelFont, labelBrush, reverseIndicator1.Left - 2, reverseIndicator1.Top - labelFont.Height - gap);
                e.Graphics.DrawString("Out", labelFont, labelBrush, indicator2.Left - 2, indicator2.Top - labelFont.Height - gap);

                int divisions = 12;
                int topVPad = 5;
                
                // gapX is the middle of the space between the output meter and the gain-reduction
                // meter, where the vertical scale line is drawn. With the designer positions, 342
                // and 378 give 360.
                int gapX = (reverseIndicator1.Left - indicator2.Right) / 2 + indicator2.Right;
                // gapX2 is the middle of the two level meters, used to centre the units caption
                // beneath them. With the designer positions it is 323.
                int gapX2 = (indicator2.Right - indicator1.Left) / 2 + indicator1.Left;

                // The meter height, less the top padding, is split into 12 rows of 5 dB each. That
                // covers 60 dB, matching indicator Maximum 60.
                int vy = (indicator1.Height - topVPad) / divisions;
                if (_limiterFunc != null)
                {
                    string s;
                    // VU is chosen by the local checkbox only without dBFS support, and by
                    // MeterType only with it. This same test recurs below.
                    if ((unitsInVu && !_limiterFunc.SupportsDBFS) || (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_VU))
                    {
                        s = "(VU)";
                    }
                    else if (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_FS)
                    {
                        s = "(dBFS)";
                    }
                    else 
                    {
                        s = "(dBu)";
                    }
                    // The level units caption goes under the input and output meters, and "(dB)"
                    // goes under the gain-reduction meter.
                    e.Graphics.DrawString(s, labelFont, labelBrush, gapX2 - 20, indicator1.Bottom + 2);
                    e.Graphics.DrawString("(dB)", labelFont, labelBrush, reverseIndicator1.Left, reverseIndicator1.Bottom + 2);

                    using (var fontBrush = new SolidBrush(Color.Black))
                    using (var p = new Pen(fontBrush, 1))
                    using (var tinyFont = new Font("Microsoft Sans Serif", 7, GraphicsUnit.Pixel))
                    {
                        // state alternates each row, so even rows get long, labelled ticks and odd
                        // rows get short ticks.
                        bool state = true;
                        // The vertical scale line runs from the top padding down to row 12, the
                        // last row the loop draws.
                        e.Graphics.DrawLine(p, gapX, indicator1.Top + topVPad, gapX, indicator1.Top + 12 * vy + topVPad);
                        for (int x = 0; x <= divisions; x++)
                        {
                            int data;
                            if ((unitsInVu && !_limiterFunc.SupportsDBFS) || (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_VU))
                            {
                                // Scale labels go down in 5s from +20 dBu, or from 16 VU or 0
                                // dBFS. Row 12 reads -40 dBu.
                                data = 20 - x * 5 - 4;
                                s = "(VU)";
                            }
                            else if (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_FS)
                            {
                                data = 0 - x * 5;
                                s = "(dBFS)";
                            }
                            else 
                            {
                                data = 20 - x * 5;
                                s = "(dBu)";
                            }
                                
                            // left is the gain-reduction value for this row, in 5 dB steps from 0.
                            int left = x * 5;                            
                            
                            // Every other row is a long tick with labels. Attenuation labels stop
                            // at 40, the reverse meter's Maximum, and lower rows get a shortened
                            // line.
                            if (state)
                            {
                                // This holds for rows 0 to 8, which are 0 to 40 dB of reduction,
                                // the range of reverseIndicator1.
                                if ((x * 5) <= 40)
                                {
                                    e.Graphics.DrawLine(p, indicator2.Right + 10, indicator1.Top + x * vy + topVPad, reverseIndicator1.Left - 11, indicator1.Top + x * vy + topVPad);
                                    e.Graphics.DrawString(left.ToString().PadLeft(2), tinyFont, fontBrush, reverseIndicator1.Left - 10, indicator1.Top + x * vy + topVPad - (tinyFont.Height / 2));
                                    
                                }
                                else 
                                {
                                    e.Graphics.DrawLine(p, indicator2.Right + 10, indicator1.Top + x * vy + topVPad, reverseIndicator1.Left - 18, indicator1.Top + x * vy + topVPad);
                                }
                                // The level value is drawn at every even row, padded to three
                                // characters so the numbers line up.
                                e.Graphics.DrawString(data.ToString().PadLeft(3), tinyFont, fontBrush, indicator2.Right, indicator1.Top + x * vy + topVPad - (tinyFont.Height / 2));
                                state = false;
                            }
                            else
                            {
                                // Odd rows draw a short tick that is shortened further once the
                                // row passes 40 dB of reduction.
                                if ((x * 5) < 40)
                                {
                                    e.Graphics.DrawLine(p, indicator2.Right + 4, indicator1.Top + x * vy + topVPad, reverseIndicator1.Left - 5, indicator1.Top + x * vy + topVPad);
                                }
                                else
                                {
                                    e.Graphics.DrawLine(p, indicator2.Right + 4, indicator1.Top + x * vy + topVPad, reverseIndicator1.Left - 18, indicator1.Top + x * vy + topVPad);
                                }
                                state = true;
                            }
                        }
                    }
                    using (var titleFont = new Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Pixel))
                    {
                        // A function of type LIMITER is titled "Compressor", and every other type
                        // is titled "Limiter".
                        e.Graphics.DrawString(_limiterFunc != null ? (_limiterFunc.type == DSPFUNCTIONTYPES.LIMITER ? "Compressor" : "Limiter") : "", titleFont, labelBrush, 120, 10);
                    }

                    // The vertical axis labels start at y 50 and step down by spacer. The
                    // horizontal labels sit on y 305 and step right from x 32.
                    int leftOff = 10;
                    int vTop = 50;
                    int tick = 32;
                    int topOff = 305;

                    int spacer = 40;
                    // Axis labels are fixed strings 40 pixels apart, 10 dB per step, for each
                    // unit. VU is dBu less 4 and dBFS is dBu less 20, which matches the threshold
                    // text.
                    if (((unitsInVu) && !_limiterFunc.SupportsDBFS) || (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_VU))
                    {

                        e.Graphics.DrawString("+16", axisFont, axisBrush, leftOff, vTop);
                        e.Graphics.DrawString("+6 ", axisFont, axisBrush, leftOff, vTop + 1 * spacer);
                        e.Graphics.DrawString("-4 ", axisFont, axisBrush, leftOff, vTop + 2 * spacer);
                        e.Graphics.DrawString("-14", axisFont, axisBrush, leftOff, vTop + 3 * spacer);
                        e.Graphics.DrawString("-24", axisFont, axisBrush, leftOff, vTop + 4 * spacer);
                        e.Graphics.DrawString("-34", axisFont, axisBrush, leftOff, vTop + 5 * spacer);
                        e.Graphics.DrawString("-44", axisFont, axisBrush, leftOff, vTop + 6 * spacer);

                        e.Graphics.DrawString("-44", axisFont, axisBrush, tick, topOff);
                        e.Graphics.DrawString("-34", axisFont, axisBrush, tick + spacer, topOff);
                        e.Graphics.DrawString("-24", axisFont, axisBrush, tick + 2 * spacer, topOff);
                        e.Graphics.DrawString("-14", axisFont, axisBrush, tick + 3 * spacer, topOff);
                        e.Graphics.DrawString("-4 ", axisFont, axisBrush, tick + 4 * spacer, topOff);
                        e.Graphics.DrawString("+6 ", axisFont, axisBrush, tick + 5 * spacer, topOff);
                        e.Graphics.DrawString("+16", axisFont, axisBrush, tick + 6 * spacer, topOff);

                        // The graph's axis titles carry the same units as the axis numbers above
                        // them.
                        e.Graphics.DrawString("Output (VU)", labelFont, labelBrush, 16, 32);
                        e.Graphics.DrawString("Input Signal (VU)", labelFont, labelBrush, 130, 328);
                    }
                    else if (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_FS)
                    {
                        e.Graphics.DrawString("  0", axisFont, axisBrush, leftOff, vTop);
                        e.Graphics.DrawString("-10 ", axisFont, axisBrush, leftOff, vTop + 1 * spacer);
                        e.Graphics.DrawString("-20", axisFont, axisBrush, leftOff, vTop + 2 * spacer);
                        e.Graphics.DrawString("-30", axisFont, axisBrush, leftOff, vTop + 3 * spacer);
                        e.Graphics.DrawString("-40", axisFont, axisBrush, leftOff, vTop + 4 * spacer);
                        e.Graphics.DrawString("-50", axisFont, axisBrush, leftOff, vTop + 5 * spacer);
                        e.Graphics.DrawString("-60", axisFont, axisBrush, leftOff, vTop + 6 * spacer);

                        e.Graphics.DrawString("-60", axisFont, axisBrush, tick, topOff);
                        e.Graphics.DrawString("-50", axisFont, axisBrush, tick + spacer, topOff);
                        e.Graphics.DrawString("-40", axisFont, axisBrush, tick + 2 * spacer, topOff);
                        e.Graphics.DrawString("-30", axisFont, axisBrush, tick + 3 * spacer, topOff);
                        e.Graphics.DrawString("-20", axisFont, axisBrush, tick + 4 * spacer, topOff);
                        e.Graphics.DrawString("-10", axisFont, axisBrush, tick + 5 * spacer, topOff);
                        e.Graphics.DrawString("  0", axisFont, axisBrush, tick + 6 * spacer, topOff);

                        e.Graphics.DrawString("Output(dBFS)", labelFont, labelBrush, 16, 32);
                        e.Graphics.DrawString("Input Signal(dBFS)", labelFont, labelBrush, 130, 328);
                    }
                    else 
                    {
                        e.Graphics.DrawString("+20", axisFont, axisBrush, leftOff, vTop);
                        e.Graphics.DrawString("+10", axisFont, axisBrush, leftOff, vTop + 1 * spacer);
                        e.Graphics.DrawString(" 0 ", axisFont, axisBrush, leftOff, vTop + 2 * spacer);
                        e.Graphics.DrawString("-10", axisFont, axisBrush, leftOff, vTop + 3 * spacer);
                        e.Graphics.DrawString("-20", axisFont, axisBrush, leftOff, vTop + 4 * spacer);
                        e.Graphics.DrawString("-30", axisFont, axisBrush, leftOff, vTop + 5 * spacer);
                        e.Graphics.DrawString("-40", axisFont, axisBrush, leftOff, vTop + 6 * spacer);

                        e.Graphics.DrawString("-40", axisFont, axisBrush, tick, topOff);
                        e.Graphics.DrawString("-30", axisFont, axisBrush, tick + spacer, topOff);
                        e.Graphics.DrawString("-20", axisFont, axisBrush, tick + 2 * spacer, topOff);
                        e.Graphics.DrawString("-10", axisFont, axisBrush, tick + 3 * spacer, topOff);
                        e.Graphics.DrawString(" 0 ", axisFont, axisBrush, tick + 4 * spacer, topOff);
                        e.Graphics.DrawString("+10", axisFont, axisBrush, tick + 5 * spacer, topOff);
                        e.Graphics.DrawString("+20", axisFont, axisBrush, tick + 6 * spacer, topOff);

                        e.Graphics.DrawString("Output (dBu)", labelFont, labelBrush, 16, 32);
                        e.Graphics.DrawString("Input Signal (dBu)", labelFont, labelBrush, 130, 328);
                    }
                }
                
            }
        }

        /// <summary>
        /// Writes the user's bypass choice to the function. It also runs when
        /// _limiter_onBypassChange sets Checked from the device.
        /// </summary>
        private void ledselectBtn1_CheckedChanged(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                _limiterFunc.Bypass = ledselectBtn1.Checked;
            }
        }

        /// <summary>
        /// Return applies the typed threshold at once, in the same way as moving focus away.
        /// </summary>
        private void txtThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtThreshold_Leave(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Parses the typed threshold, converts it from the displayed units to dBu and stores it in
        /// the function.
        /// </summary>
        private void txtThreshold_Leave(object sender, EventArgs e)
        {
            // s collects only the characters the parse can use.
            string s = "";
            if (_limiterFunc != null)
            {
                try
                {
                    int Rx;
                    string temp = txtThreshold.Text;
                    for (int x = 0; x < temp.Length; x++)
                    {
                        char y = temp[x];
                        // Spaces, letters and '+' are dropped, so "+10 dBu" becomes "10" and "-3
                        // VU" becomes "-3".
                        if ((y >= '0' && y <= '9') || (y == '.') || (y == '-'))
                        {
                            s = s + y;
                        }
                    }
                    // The digit filter keeps '.', so "4.5 dBu" parses as 4.5 and the cast
                    // truncates it to 4. Text with no digits leaves an empty string, the parse
                    // throws, and the catch restores the displayed value.
                    Rx = (int)float.Parse(s);
                    // A VU entry is turned back into dBu by adding 4, and a dBFS entry by adding
                    // 20, the inverses of the offsets used for display. MeterType picks the units
                    // when supported, otherwise the local checkbox does.
                    if (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_FS)
                    {
                        // For example, "-6dBFS" stores -6 + 20 = 14 dBu.
                        _limiterFunc.Threshold = Rx + 20;
                    }
                    else if ((unitsInVu && !_limiterFunc.SupportsDBFS) || (_limiterFunc.SupportsDBFS && _limiterFunc.MeterType == METER_TYPES.METER_TYPE_VU))
                    {
                        // For example, "0 VU" stores 4 dBu.
                        _limiterFunc.Threshold = Rx + 4;
                    }
                    else
                    {
                        _limiterFunc.Threshold = Rx;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Input was not the correct format! \nPlease Retry retry");
                    // After the message, the text is rewritten from the function's stored
                    // threshold, so the bad entry is discarded.
                    _limiter_onThresholdChange();
                }
            }
        }

        /// <summary>
        /// Passes the checkbox state to the graph. The graph then raises onInputTraceChange, which
        /// sets the checkbox again.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            limiterWindow1.inputTrace = chkShowMeter.Checked;
        }

        /// <summary>
        /// Stores the selected link group, using the +1 offset that places "None" at index 0.
        /// </summary>
        private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                // SelectedIndex is -1 when nothing is selected, which would store -2 here. Index
                // 0, "None", stores -1.
                _limiterFunc.linkGroup = cmbLinkGroup.SelectedIndex - 1;//-1 = no link group
            }
        }

        /// <summary>
        /// Rebuilds cmbAtten with "None" and one entry per attenuation bus, then selects the
        /// function's bus.
        /// </summary>
        void _limiterFunc_onAttenBusChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiterFunc_onAttenBusChange));
                return;
            }
            cmbAtten.Items.Clear();
            cmbAtten.Items.Add("None");
            for (int x = 0; x < _limiterFunc.ATTENBUSMAX; x++)
            {
                // For example, with AttenBusOffset 2 and ATTENBUSMAX 2, the entries are
                // "Attenuation Bus 3" and "Attenuation Bus 4" at indices 1 and 2.
                cmbAtten.Items.Add("Attenuation Bus " + (_limiterFunc.AttenBusOffset + 1 + x));
            }
            // AttenBus indexes straight into this list, so 0 means "None" and bus n is at index n.
            // The labels start at AttenBusOffset + 1, so the displayed bus numbers can differ from
            // the stored index.
            cmbAtten.SelectedIndex = _limiterFunc.AttenBus;
        }

        /// <summary>
        /// Stores the selected list position as AttenBus. It also runs when
        /// _limiterFunc_onAttenBusChange rebuilds and reselects the list.
        /// </summary>
        private void cmbAtten_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                // SelectedIndex -1, meaning no selection, would become 255 after the byte cast.
                _limiterFunc.AttenBus = (byte)cmbAtten.SelectedIndex;
            }
        }

        /// <summary>
        /// Enables or disables every editing control from the user's channel-control right for this
        /// function's channel type.
        /// </summary>
        private void _access_AccessChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null || _access == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_access_AccessChange));
                return;
            }
            // Only channel control is checked here. The broader rights used for the context menu
            // do not enable editing.
            bool success = _access.Chan_Control(_limiterFunc.ChannelType);
            if (success)
            {
                // Only the read-only text boxes and the link icon are recoloured. Other controls
                // show their state through Enabled alone.
                txtAttack.BackColor = Images.ENABLED_COLOR;
                txtRatio.BackColor = Images.ENABLED_COLOR;
                txtRelease.BackColor = Images.ENABLED_COLOR;
                linkGroupIcon1.BackColor = Images.ENABLED_COLOR;
            }
            else
            {
                txtAttack.BackColor = Images.DISABLED_COLOR;
                txtRatio.BackColor = Images.DISABLED_COLOR;
                txtRelease.BackColor = Images.DISABLED_COLOR;
                linkGroupIcon1.BackColor = Images.DISABLED_COLOR;
            }
            // The detector stays available only when the device supports an average detector and
            // the user has channel control. This overrides the clipper's disable whenever access
            // is re-evaluated.
            cmbDetector.Enabled = _limiterFunc.LimterSupportsAvgDetector & success;
            cmbAtten.Enabled = success;
            cmbLinkGroup.Enabled = success;

            
            vsbAttack.Enabled = success;
            txtAttack.Enabled = success;

            vsbRatio.Enabled = success;
            txtRatio.Enabled = success;

            vsbRelease.Enabled = success;
            txtRelease.Enabled = success;

            vsbThreshold.Enabled = success;
            txtThreshold.Enabled = success;

            // Disabling the graph and the bypass button blocks edits made through them as well.
            limiterWindow1.Enabled = success;
            ledselectBtn1.Enabled = success;

        }

        /// <summary>
        /// Selects the detector that matches the function's CompType.
        /// </summary>
        void _limiterFunc_onCompTypeChange()
        {
            if (!IsHandleCreated || IsDisposed || _limiterFunc == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_limiterFunc_onCompTypeChange));
                return;
            }
            // Any nonzero CompType is treated as the average detector (index 1). Only 0 selects
            // peak.
            cmbDetector.SelectedIndex = _limiterFunc.CompType == 0 ? 0 : 1;
        }

        /// <summary>
        /// Writes the detector choice to the function, then shows or hides the attack controls and
        /// repaints the captions to match the detector.
        /// </summary>
        private void cmbDetector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                // Setting CompType from code also fires this handler, so the average detector
                // hides the attack controls and changes the paint labels whichever side made the
                // change.
                _limiterFunc.CompType = (byte)(cmbDetector.SelectedIndex == 1 ? 1 : 0);
            }
            // The peak detector shows the attack controls. The average detector hides them, and
            // OnPaint relabels release as "Average Rate".
            if (cmbDetector.SelectedIndex == 0)
            {
                vsbAttack.Visible = true;
                txtAttack.Visible = true;
            }
            else 
            {
                vsbAttack.Visible = false;
                txtAttack.Visible = false;
            }
            // The attack and release captions are painted rather than held in controls, so they
            // need a repaint.
            this.Invalidate();
        }

        /// <summary>
        /// Writes the checkbox state to the function's sub-preset selection. It also runs when the
        /// device side sets Checked.
        /// </summary>
        private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
        {
            if (_limiterFunc != null)
            {
                _limiterFunc.SubPresetSelected = chkSubPreset.Checked;
            }
        }
    }
}
