/*
 * A dialog for editing one preamp DSP function: analog gain in 0/20/40/60 dB steps, +48V phantom
 * power, sub-preset selection, link group and the touch-to-talk logic input. The preampFunc,
 * access and linkManager setters swap event subscriptions and call initDisplay, which fills the
 * controls only once the window handle exists and both a preamp and a link manager are set. Model
 * events come back through handlers that marshal to the UI thread with BeginInvoke and copy model
 * state into the controls, while control events write the user's choice back to the model. Logic
 * IO blocks registered through preampAddLogicBlock decide which logic inputs the touch-to-talk
 * list offers. Right-clicking opens a menu for bypass, sub-preset and copy/paste through the
 * shared software clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.AudioControls
{
    public class frmPreampControl : System.Windows.Forms.Form
    {
        private DSP_Functions.preampFunc _preamp;
        private deviceAccess _access;
        private DalvitraLinkManager _linkManager;
        /// <summary>
        /// Logic IO blocks whose input pins feed the touch-to-talk list; while this is empty, the
        /// list falls back to plain numbered inputs.
        /// </summary>
        private readonly List<LogicIO> _logicBlocks = new List<LogicIO>();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbLinkGroup;
        private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
        private readonly System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

        public frmPreampControl()
        {
            // Controls must exist before the help loop below walks this.Controls and before init
            // sets the background.
            InitializeComponent();

            init();

            this.nfi.NumberDecimalDigits = 1;

            ///set up help callbacks.
            HelpProvider hlp = new HelpProvider();
            // F1 on the form or any direct child opens this help file's keyword index at the
            // preamp entry.
            hlp.HelpNamespace = "PSSNEHelp.chm";

            hlp.SetHelpKeyword(this, "DSP Func: Preamp");
            hlp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            hlp.SetShowHelp(this, true);

            //set all the controls
            for (int i = 0; i < this.Controls.Count; i++)
            {
                hlp.SetHelpKeyword(this.Controls[i], "DSP Func: Preamp");
                hlp.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
                hlp.SetShowHelp(this.Controls[i], true);

            }

            // KeyPreview is left off, so key presses go to the focused control rather than the
            // form; each top-level control gets the Escape handler instead.
            foreach (Control ctrl in this.Controls)
            {
                ctrl.KeyDown += _KeyDown;
            }

            this.Icon = ImageLibrary.Images.getDalvitraIcon();
        }

        /// <summary>
        /// Escape closes the dialog from whichever hooked control has focus.
        /// </summary>
        void _KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs from the constructor and again from OnHandleCreated, so the background is set both
        /// before and after the handle exists.
        /// </summary>
        private void init()
        {
            this.BackgroundImage = ImageLibrary.Images.getGrayBackground();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The brush is created lazily by OnPaint, so it may still be null here.
                if (blueBrush != null)
                {
                    blueBrush.Dispose();
                    blueBrush = null;
                }

                this.preampClearLogicBLocks();

                // Setting the three properties to null runs their setters, which detach every
                // model, access and link-group handler so this form no longer receives their
                // events.
                preampFunc = null;
                access = null;
                linkManager = null;

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // initDisplay returns early until a handle exists, so properties assigned before the
            // form was shown only reach the controls here.
            this.initDisplay();

            this.init();
        }

        public deviceAccess access
        {
            set
            {
                // Detach from the old object first so a reassignment never leaves two
                // subscriptions behind.
                if (_access != null)
                    _access.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(this.onAccessChange);

                _access = value;

                if (_access != null)
                {
                    // Applies the current rights at once instead of waiting for the next
                    // AccessChange event.
                    this.onAccessChange();
                    _access.AccessChange += new CalmeVan.Delegates.delegateUIEvent(this.onAccessChange);
                }
            }

            get { return _access; }
        }

        public DSP_Functions.preampFunc preampFunc
        {
            set
            {
                if (_preamp != null)
                {
                    // Unhooks all six handlers from the old preamp; two of the events live on the
                    // dspFunc base type and are reached through a cast.
                    _preamp.onPhantomPowerChange -= new CalmeVan.Delegates.delegateUIEvent(_preamp_phantomChange);
                    ((DSP_Functions.dspFunc)_preamp).onSubPresetSelectedChange -= new CalmeVan.Delegates.delegateUIEvent(_gain_onSubPresetSelectedChange);
                    _preamp.onGainChange -= new CalmeVan.Delegates.delegateUIEvent(_preamp_gainChange);
                    ((DSP_Functions.dspFunc)_preamp).linkGroupChange -= new CalmeVan.Delegates.delegateUIEvent(_preamp_linkGroupChange);

                    _preamp.onTouchToTalkChange -= new CalmeVan.Delegates.delegateUIEvent(_preamp_onTouchToTalkChange);
                    _preamp.onPBXChange -= new CalmeVan.Delegates.delegateUIEvent(_preamp_onPBXChange);
                }

                _preamp = value;

                if (_preamp != null)
                {
                    // The controls are filled before subscribing, so a model event cannot arrive
                    // while the display is still being built from the new preamp.
                    initDisplay();
                    _preamp.onPhantomPowerChange += new CalmeVan.Delegates.delegateUIEvent(_preamp_phantomChange);
                    ((DSP_Functions.dspFunc)_preamp).onSubPresetSelectedChange += new CalmeVan.Delegates.delegateUIEvent(_gain_onSubPresetSelectedChange);
                    _preamp.onGainChange += new CalmeVan.Delegates.delegateUIEvent(_preamp_gainChange);
                    ((DSP_Functions.dspFunc)_preamp).linkGroupChange += new CalmeVan.Delegates.delegateUIEvent(_preamp_linkGroupChange);

                    _preamp.onTouchToTalkChange += new CalmeVan.Delegates.delegateUIEvent(_preamp_onTouchToTalkChange);
                    _preamp.onPBXChange += new CalmeVan.Delegates.delegateUIEvent(_preamp_onPBXChange);
                    
                }
            }

            get { return _preamp; }
        }

        /// <summary>
        /// A block that is already in the list is ignored so its handlers are not attached twice.
        /// Adding a block does not refresh the display; the next initDisplay call or block change
        /// does.
        /// </summary>
        internal void preampAddLogicBlock(LogicIO block)
        {
            if (!this._logicBlocks.Contains(block))
            {
                this._logicBlocks.Add(block);

                block.onFuncChange += new CalmeVan.Delegates.delegateUIEvent(this.block_Change);
                block.onTypeChange += new CalmeVan.Delegates.delegateUIEvent(this.block_Change);
            }
        }

        /// <summary>
        /// Block events may come from another thread; BeginInvoke queues the rebuild on the UI
        /// thread and returns at once.
        /// </summary>
        private void block_Change()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this.block_Change, new object[] { });
                return;
            }

            this.initDisplay();
        }

        /// <summary>
        /// Detaches from every block before emptying the list so removed blocks keep no reference
        /// to this form through their events.
        /// </summary>
        public void preampClearLogicBLocks()
        {
            for (int i = 0; i < this._logicBlocks.Count; i++)
            {
                this._logicBlocks[i].onFuncChange -= new CalmeVan.Delegates.delegateUIEvent(this.block_Change);
                this._logicBlocks[i].onTypeChange -= new CalmeVan.Delegates.delegateUIEvent(this.block_Change);
            }

            this._logicBlocks.Clear();
        }

        /// <summary>
        /// Set once the saved location has been applied, so later refreshes do not move a window
        /// the user has dragged.
        /// </summary>
        bool windowInit;
        protected void initDisplay()
        {
            if (IsHandleCreated && _preamp != null && _linkManager != null)
            {
                // A saved location is used only when it lies inside the working area of the screen
                // the form is on; otherwise the default start position stays.
                if (!_preamp.ctrlLocation.IsEmpty && !windowInit)
                {
                    if (Screen.GetWorkingArea(this).Contains(_preamp.ctrlLocation))
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = _preamp.ctrlLocation;
                        windowInit = true;
                    }
                }

                ckPhantom.Visible = _preamp.SupportsPhantomPower;

                _preamp_gainChange();
                // The link combo must be filled first: _preamp_linkGroupChange does nothing while
                // the combo has no items.
                this._linkManager_onLinkNameChange();
                this._preamp_linkGroupChange();
                this._preamp_phantomChange();
                chkSubPreset.Visible = _preamp.SubPresetSupported;
                chkSubPreset.Checked = _preamp.SubPresetSelected;
                ckTTT.Visible = _preamp.TouchToTalkSupported;
                cmbTTTInput.Visible = _preamp.TouchToTalkSupported;
                onAccessChange();

                // The touch-to-talk list is rebuilt from scratch on each refresh, so its selection
                // is restored afterwards by _preamp_onTouchToTalkChange.
                this.cmbTTTInput.Items.Clear();

                if (this._logicBlocks.Count == 0)
                {
                    // Without logic blocks, item index i is logic input i, labelled i + 1.
                    for (int i = 0; i < _preamp.TouchToTalkInputTotal; i++)
                    {
                        this.cmbTTTInput.Items.Add("Logic Input " + (i + 1));
                    }
                }
                else
                {
                    // count is the running pin offset across all blocks, output blocks included,
                    // so labels number pins globally. Example: an output block with 4 pins, then
                    // an input block whose pins 1 and 3 have function 2, gives count 4 and items
                    // "Logic Input 6" and "Logic Input 8".
                    int count = 0;

                    for (int i = 0; i < this._logicBlocks.Count; i++)
                    {
                        if (this._logicBlocks[i].IOType == LogicIO.LOGIC_IO_TYPE.LOGIC_IO_INPUT)
                        {
                            for (int j = 0; j < this._logicBlocks[i].numberPins; j++)
                            {
                                if (this._logicBlocks[i].getPinFunc(j) == 2)
                                    this.cmbTTTInput.Items.Add("Logic Input " + (count + j + 1));
                            }
                        }

                        count += this._logicBlocks[i].numberPins;
                    }

                    // When no input pin has function 2 the list stays empty, so it shows a prompt
                    // and is disabled.
                    if (this.cmbTTTInput.Items.Count == 0)
                    {
                        this.cmbTTTInput.Text = "Set Up Logic IO";
                        this.cmbTTTInput.Enabled = false;
                    }
                    else
                    {
                        // Overrides the Enabled value onAccessChange set above: the list is
                        // enabled when there is no access object or the user has control of this
                        // channel type.
                        this.cmbTTTInput.Enabled = _access == null || _access.Chan_Control(_preamp.ChannelType);
                    }
                }

                this._preamp_onTouchToTalkChange();
            }
        }       

        protected override void OnClosing(CancelEventArgs e)
        {
            // Saves the window position on the model so initDisplay can restore it on the next
            // open.
            if (_preamp != null)
                _preamp.ctrlLocation = this.Location;

            base.OnClosing(e);
        }

        public DalvitraLinkManager linkManager
        {
            set
            {
                if (_linkManager != null)
                {
                    // Old subscriptions are removed group by group; only the groups present when
                    // the manager was assigned were ever subscribed.
                    for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                        _linkManager.getLinkGroup(i).onNameChange -= new CalmeVan.Delegates.delegateUIEvent(this._linkManager_onLinkNameChange);                
                }

                _linkManager = value;

                if (_linkManager != null)
                {
                    // Called before subscribing to the groups, so the combo is filled from the new
                    // manager first.
                    initDisplay();
                    for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                        _linkManager.getLinkGroup(i).onNameChange += new CalmeVan.Delegates.delegateUIEvent(this._linkManager_onLinkNameChange);
                }
            }

            get { return _linkManager; }
        }

        #region Designer generated code
		private System.Windows.Forms.CheckBox chkSubPreset;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox ckPhantom;
        private System.Windows.Forms.CheckBox ckTTT;
        private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo2;
        private System.Windows.Forms.RadioButton rbGain0;
        private System.Windows.Forms.RadioButton rbGain60;
        private System.Windows.Forms.RadioButton rbGain40;
        private System.Windows.Forms.RadioButton rbGain20;
        private System.Windows.Forms.ComboBox cmbTTTInput;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbGain0 = new System.Windows.Forms.RadioButton();
            this.rbGain60 = new System.Windows.Forms.RadioButton();
            this.rbGain40 = new System.Windows.Forms.RadioButton();
            this.rbGain20 = new System.Windows.Forms.RadioButton();
            this.ckPhantom = new System.Windows.Forms.CheckBox();
            this.ckTTT = new System.Windows.Forms.CheckBox();
            this.cmbTTTInput = new System.Windows.Forms.ComboBox();
            this.dalvitraLogo2 = new PrineLix.DisplayControls.DalvitraLogo();
            this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.SuspendLayout();
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLinkGroup.Location = new System.Drawing.Point(13, 228);
            this.cmbLinkGroup.Name = "cmbLinkGroup";
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(144, 21);
            this.cmbLinkGroup.TabIndex = 109;
            this.cmbLinkGroup.Visible = false;
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            this.cmbLinkGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup_KeyDown);
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.Location = new System.Drawing.Point(3, 252);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(154, 17);
            this.chkSubPreset.TabIndex = 0;
            this.chkSubPreset.Text = "Selected for sub-presets";
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // rbGain0
            // 
            this.rbGain0.BackColor = System.Drawing.Color.Transparent;
            this.rbGain0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbGain0.Location = new System.Drawing.Point(32, 41);
            this.rbGain0.Name = "rbGain0";
            this.rbGain0.Size = new System.Drawing.Size(107, 23);
            this.rbGain0.TabIndex = 110;
            this.rbGain0.TabStop = true;
            this.rbGain0.Text = "0 dB";
            this.toolTip1.SetToolTip(this.rbGain0, "no Analog Gain prior to A/D Conversion");
            this.rbGain0.UseVisualStyleBackColor = false;
            this.rbGain0.CheckedChanged += new System.EventHandler(this.rbGain0_CheckedChanged);
            // 
            // rbGain60
            // 
            this.rbGain60.BackColor = System.Drawing.Color.Transparent;
            this.rbGain60.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbGain60.Location = new System.Drawing.Point(32, 101);
            this.rbGain60.Name = "rbGain60";
            this.rbGain60.Size = new System.Drawing.Size(107, 23);
            this.rbGain60.TabIndex = 111;
            this.rbGain60.TabStop = true;
            this.rbGain60.Text = "+ 60 dB";
            this.toolTip1.SetToolTip(this.rbGain60, "60dB of Analog Gain prior to A/D Conversion");
            this.rbGain60.UseVisualStyleBackColor = false;
            this.rbGain60.CheckedChanged += new System.EventHandler(this.rbGain60_CheckedChanged);
            // 
            // rbGain40
            // 
            this.rbGain40.BackColor = System.Drawing.Color.Transparent;
            this.rbGain40.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbGain40.Location = new System.Drawing.Point(32, 81);
            this.rbGain40.Name = "rbGain40";
            this.rbGain40.Size = new System.Drawing.Size(107, 23);
            this.rbGain40.TabIndex = 112;
            this.rbGain40.TabStop = true;
            this.rbGain40.Text = "+ 40 dB";
            this.toolTip1.SetToolTip(this.rbGain40, "40dB of Analog Gain prior to A/D Conversion");
            this.rbGain40.UseVisualStyleBackColor = false;
            this.rbGain40.CheckedChanged += new System.EventHandler(this.rbGain40_CheckedChanged);
            // 
            // rbGain20
            // 
            this.rbGain20.BackColor = System.Drawing.Color.Transparent;
            this.rbGain20.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbGain20.Location = new System.Drawing.Point(32, 61);
            this.rbGain20.Name = "rbGain20";
            this.rbGain20.Size = new System.Drawing.Size(107, 23);
            this.rbGain20.TabIndex = 113;
            this.rbGain20.TabStop = true;
            this.rbGain20.Text = "+ 20 dB";
            this.toolTip1.SetToolTip(this.rbGain20, "20dB of Analog Gain prior to A/D Conversion");
            this.rbGain20.UseVisualStyleBackColor = false;
            this.rbGain20.CheckedChanged += new System.EventHandler(this.rbGain20_CheckedChanged);
            // 
            // ckPhantom
            // 
            this.ckPhantom.BackColor = System.Drawing.Color.Transparent;
            this.ckPhantom.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckPhantom.Location = new System.Drawing.Point(23, 133);
            this.ckPhantom.Name = "ckPhantom";
            this.ckPhantom.Size = new System.Drawing.Size(163, 20);
            this.ckPhantom.TabIndex = 114;
            this.ckPhantom.Text = "+48V Phantom Power";
            this.toolTip1.SetToolTip(this.ckPhantom, "Engaged 48V Phantom Power on this Channel.  Phantom Power is ramped up to avoid pops.");
            this.ckPhantom.UseVisualStyleBackColor = false;
            this.ckPhantom.CheckedChanged += new System.EventHandler(this.ckPhantom_CheckedChanged);
            // 
            // ckTTT
            // 
            this.ckTTT.BackColor = System.Drawing.Color.Transparent;
            this.ckTTT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckTTT.Location = new System.Drawing.Point(23, 159);
            this.ckTTT.Name = "ckTTT";
            this.ckTTT.Size = new System.Drawing.Size(124, 20);
            this.ckTTT.TabIndex = 115;
            this.ckTTT.Text = "Push To Talk Mic";
            this.toolTip1.SetToolTip(this.ckTTT, "Select Input as a Push To Talk Mic.  These mics not only have a signal wire but a" +
        "lso have a contact closure button that is used to unmute them. ");
            this.ckTTT.UseVisualStyleBackColor = false;
            this.ckTTT.CheckedChanged += new System.EventHandler(this.ckTTT_CheckedChanged);
            // 
            // cmbTTTInput
            // 
            this.cmbTTTInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbTTTInput.Location = new System.Drawing.Point(42, 176);
            this.cmbTTTInput.Name = "cmbTTTInput";
            this.cmbTTTInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbTTTInput.Size = new System.Drawing.Size(115, 21);
            this.cmbTTTInput.TabIndex = 116;
            this.toolTip1.SetToolTip(this.cmbTTTInput, "Logic Input used for this channels Touch To Talk Contact Closure.");
            this.cmbTTTInput.SelectedIndexChanged += new System.EventHandler(this.cmbTTTInput_SelectedIndexChanged);
            // 
            // dalvitraLogo2
            // 
            this.dalvitraLogo2.Location = new System.Drawing.Point(47, 203);
            this.dalvitraLogo2.Name = "DSPLogo2";
            this.dalvitraLogo2.Size = new System.Drawing.Size(110, 21);
            this.dalvitraLogo2.TabIndex = 1;
            // 
            // linkGroupIcon1
            // 
            this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
            this.linkGroupIcon1.Location = new System.Drawing.Point(33, 230);
            this.linkGroupIcon1.Name = "linkGroupIcon1";
            this.linkGroupIcon1.Size = new System.Drawing.Size(19, 16);
            this.linkGroupIcon1.TabIndex = 2;
            this.linkGroupIcon1.Visible = false;
            // 
            // frmPreampControl
            // 
            this.ClientSize = new System.Drawing.Size(176, 282);
            this.Controls.Add(this.cmbTTTInput);
            this.Controls.Add(this.ckTTT);
            this.Controls.Add(this.ckPhantom);
            this.Controls.Add(this.rbGain20);
            this.Controls.Add(this.rbGain40);
            this.Controls.Add(this.rbGain60);
            this.Controls.Add(this.rbGain0);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.dalvitraLogo2);
            this.Controls.Add(this.linkGroupIcon1);
            this.Controls.Add(this.cmbLinkGroup);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmPreampControl";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Draw the title on the Form.
        /// </summary>
        private System.Drawing.SolidBrush blueBrush;
        /// <summary>
        /// Draws the "Preamp" title and a heading above the gain buttons, both placed relative to
        /// rbGain0; the heading reads "PBX Gain" or "Mic/Line Gain" depending on PBX_Enabled.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (!this.IsDisposed)
            {
                if (blueBrush == null)
                    blueBrush = new System.Drawing.SolidBrush(ImageLibrary.Images.LABEL_COLOR);

                e.Graphics.DrawString("Preamp", ImageLibrary.Images.TITLE_FONT, this.blueBrush, this.rbGain0.Left - 14, this.rbGain0.Top - ImageLibrary.Images.TITLE_FONT.Height - 24);
                if (_preamp != null)
                    e.Graphics.DrawString(_preamp.PBX_Enabled ? "PBX Gain" : "Mic/Line Gain", ImageLibrary.Images.BOLD_LABEL_FONT, this.blueBrush, this.rbGain0.Left - 2, this.rbGain0.Top - ImageLibrary.Images.BOLD_LABEL_FONT.Height - 2);
            }
        }

        /// <summary>
        /// Only the painted heading depends on the PBX state, so a repaint is all this handler
        /// needs.
        /// </summary>
        private void _preamp_onPBXChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _preamp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._preamp_onPBXChange, new object[] { });
                return;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Restores the selected logic input after a model change or a list rebuild.
        /// </summary>
        private void _preamp_onTouchToTalkChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _preamp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._preamp_onTouchToTalkChange, new object[] { });
                return;
            }

            if (this._logicBlocks.Count == 0)
            {
                // With no logic blocks, the combo index is the input number itself; an
                // out-of-range value leaves the selection as it is.
                if (_preamp.TouchToTalkLogicInput < cmbTTTInput.Items.Count)
                    cmbTTTInput.SelectedIndex = _preamp.TouchToTalkLogicInput;
            }
            else
            {
                // With blocks present, items are found by label: input 5 (zero-based) is "Logic
                // Input 6". An input whose pin is not offered shows "Invalid Selection".
                if (cmbTTTInput.Items.Contains("Logic Input " + (_preamp.TouchToTalkLogicInput + 1)))
                {
                    cmbTTTInput.SelectedItem = "Logic Input " + (_preamp.TouchToTalkLogicInput + 1);
                }
                else
                {
                    cmbTTTInput.Text = "Invalid Selection";
                }
            }

            ckTTT.Checked = _preamp.TouchToTalkEnabled;
        }

        private void _gain_onSubPresetSelectedChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _preamp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._gain_onSubPresetSelectedChange, new object[] { });
                return;
            }

            chkSubPreset.Checked = _preamp.SubPresetSelected;
        }

        private void _preamp_phantomChange()
        {
            // The extra Disposing check keeps updates from touching controls while the form is
            // being torn down.
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _preamp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._preamp_phantomChange, new object[] { });
                return;
            }

            this.ckPhantom.Checked = _preamp.phantomPower; 
        }

        private void _preamp_gainChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _preamp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._preamp_gainChange, new object[] { });
                return;
            }

            // The radio buttons share one container, so checking one unchecks the others. Each
            // CheckedChanged handler then writes the same gain back to the model; a value outside
            // these four cases leaves the buttons unchanged.
            switch (_preamp.gain)
            {
                case DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_0DB:

                    rbGain0.Checked = true;
                    break;

                case DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_20DB:

                    rbGain20.Checked = true;
                    break;

                case DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_40DB:

                    rbGain40.Checked = true;
                    break;

                case DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_60DB:

                    rbGain60.Checked = true;
                    break;
            }
        }

        private void onAccessChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _access == null || _preamp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this.onAccessChange, new object[] { });
                return;
            }

            // One right, channel control for this preamp's channel type, enables or disables every
            // editing control together.
            bool enabled = _access.Chan_Control(_preamp.ChannelType);

            this.rbGain0.Enabled = enabled;
            this.rbGain20.Enabled = enabled;
            this.rbGain40.Enabled = enabled;
            this.rbGain60.Enabled = enabled;
            this.ckPhantom.Enabled = enabled;
            this.chkSubPreset.Enabled = enabled;
            this.cmbLinkGroup.Enabled = enabled;
            this.cmbTTTInput.Enabled = enabled;
            this.ckTTT.Enabled = enabled;
        }

        private void _linkManager_onLinkNameChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _preamp == null || _linkManager == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._linkManager_onLinkNameChange, new object[] { });
                return;
            }

            // The list is rebuilt so renamed groups show their new names; item 0 is "None" and
            // group i sits at item i + 1.
            cmbLinkGroup.Items.Clear(); 
            
            cmbLinkGroup.Items.Add("None");
            if (_linkManager != null)
            {
                for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                    cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(i).Name);
            }

            // Example: linkGroup 2 with three groups gives four items, so index 3 is selected;
            // linkGroup -1 maps to "None" at index 0. A value beyond the list also falls back to
            // "None".
            if (_preamp.linkGroup + 1 < cmbLinkGroup.Items.Count)
                cmbLinkGroup.SelectedIndex = _preamp.linkGroup + 1;
            else
                cmbLinkGroup.SelectedIndex = 0;
        }

        private void _preamp_linkGroupChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _preamp == null || _linkManager == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke((CalmeVan.Delegates.delegateUIEvent)this._preamp_linkGroupChange, new object[] { });
                return;
            }

            if (this.cmbLinkGroup.Items.Count > 0)
            {
                // This index is not checked against the item count; it relies on the list having
                // been filled by _linkManager_onLinkNameChange.
                this.cmbLinkGroup.SelectedIndex = this._preamp.linkGroup + 1;
                // With linkGroup -1 this asks the manager for group -1. What that returns is up to
                // DalvitraLinkManager.
                this.linkGroupIcon1.showLinkGroup(this._linkManager.getLinkGroup(this._preamp.linkGroup));
            }
        }

        /// <summary>
        /// Inverse of the +1 mapping: "None" at index 0 stores -1, item 3 stores group 2.
        /// </summary>
        private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_preamp != null)
                _preamp.linkGroup = cmbLinkGroup.SelectedIndex - 1;
        }

        private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null)
                _preamp.SubPresetSelected = chkSubPreset.Checked;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The menu appears only on a right click with access, a preamp and a software
            // clipboard present.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && _access != null && _preamp != null && clipboard.SoftwareClipboard != null)
            {
                // Any one of these four rights is enough to open the menu.
                if (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_preamp.ChannelType))
                {
                    ContextMenuStrip strip = new ContextMenuStrip();

                    if (_preamp.SupportsBypass)
                    {
                        ToolStripMenuItem BypassItem = new ToolStripMenuItem("Bypass", null, new EventHandler(this.onBypassClick));
                        BypassItem.Checked = _preamp.Bypass;
                        strip.Items.Add(BypassItem);
                    }

                    if (_preamp.SubPresetSupported)
                    {
                        ToolStripMenuItem preSet = new ToolStripMenuItem("Selected for sub-preset", null, new EventHandler(this.onSubPreAddClick));
                        preSet.Checked = _preamp.SubPresetSelected;

                        ToolStripSeparator sep = new ToolStripSeparator();

                        strip.Items.Add(preSet);
                        strip.Items.Add(sep);
                    }

                    ToolStripMenuItem copy = new ToolStripMenuItem("Copy Function", null, new EventHandler(this.onCopyClick));
                    ToolStripMenuItem paste = new ToolStripMenuItem("Paste Function", null, new EventHandler(this.onPasteClick));

                    strip.Items.Add(copy);
                    // Paste is offered only when the clipboard holds a DSP function whose type
                    // string matches this preamp's type, so a function of another kind is never
                    // pasted in.
                    if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function" && clipboard.SoftwareClipboard.ClipboardString2 == _preamp.type.ToString())
                        strip.Items.Add(paste);

                    strip.Show(this.PointToScreen(new Point(e.X, e.Y)));
                }
            }

        }
        /// <summary>
        /// Toggles bypass on the model; no control here shows the bypass state, so only the next
        /// menu reflects it.
        /// </summary>
        private void onBypassClick(object sender, EventArgs e)
        {
            if (_preamp != null)
                _preamp.Bypass = !_preamp.Bypass;
        }

        /// <summary>
        /// Toggles the model flag; the checkbox follows through the onSubPresetSelectedChange
        /// event.
        /// </summary>
        private void onSubPreAddClick(object sender, EventArgs e)
        {
            if (_preamp != null)
                _preamp.SubPresetSelected = !_preamp.SubPresetSelected;
        }

        private void onCopyClick(object sender, EventArgs e)
        {
            if (_preamp != null && clipboard.SoftwareClipboard != null)
            {
                // The lock is held while the stream and both type strings are written, so a paste
                // never sees a stream and a type label that do not belong together.
                clipboard.SoftwareClipboard.acquireLock();

                _preamp.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";  //type of info on Clipboard
                clipboard.SoftwareClipboard.ClipboardString2 = _preamp.type.ToString();  //type of info on Clipboard

                clipboard.SoftwareClipboard.releaseLock();
            }
        }

        private void onPasteClick(object sender, EventArgs e)
        {
            if (_preamp != null && clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    // The finally block releases the clipboard lock even when loading the stream
                    // throws.
                    _preamp.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        /// <summary>
        /// Only the newly checked button writes to the model; the unchecked button's CheckedChanged
        /// event is ignored.
        /// </summary>
        private void rbGain0_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null && rbGain0.Checked)
                _preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_0DB;
        }

        private void rbGain20_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null && rbGain20.Checked)
                _preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_20DB;
        }

        private void rbGain40_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null && rbGain40.Checked)
                _preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_40DB;
        }

        private void rbGain60_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null && rbGain60.Checked)
                _preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_60DB;
        }

        /// <summary>
        /// Pressing Enter in the link combo renames the preamp's current group to the typed text.
        /// Nothing happens when the preamp is in no group (-1), and any exception from the rename
        /// is discarded.
        /// </summary>
        private void cmbLinkGroup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && _preamp != null && _linkManager != null && this._preamp.linkGroup > -1)
            {
                try
                {
                    this._linkManager.getLinkGroup(this._preamp.linkGroup).Name = cmbLinkGroup.Text;
                }
                catch (Exception)
                {
                	
                }
            }
        }

        /// <summary>
        /// Writes the checkbox to the model; this also runs when _preamp_phantomChange sets the box
        /// from the model, writing the same value back.
        /// </summary>
        private void ckPhantom_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null)
                _preamp.phantomPower = ckPhantom.Checked;
        }

        private void ckTTT_CheckedChanged(object sender, EventArgs e)
        {
            if (_preamp != null)
                _preamp.TouchToTalkEnabled = ckTTT.Checked;
        }

        /// <summary>
        /// Maps the chosen item back to a logic input number for the model.
        /// </summary>
        private void cmbTTTInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_preamp != null)
            {
                // With no logic blocks, the combo index is the input number.
                if (this._logicBlocks.Count == 0)
                {
                    _preamp.TouchToTalkLogicInput = this.cmbTTTInput.SelectedIndex;
                }
                else
                {
                    // Searches every block's pins for the one whose global label matches the
                    // selection, ignoring block type. Example: blocks of 4 and 4 pins, "Logic
                    // Input 6" matches in block 2 at j = 1 with count 4, so input 5 is stored.
                    int count = 0;

                    for (int i = 0; i < this._logicBlocks.Count; i++)
                    {
                        for (int j = 0; j < this._logicBlocks[i].numberPins; j++)
                        {
                            if ((string)this.cmbTTTInput.SelectedItem == "Logic Input " + (count + j + 1))
                            {
                                _preamp.TouchToTalkLogicInput = count + j;
                                break;
                            }
                        }

                        // count grows by every block's pin count except the last, matching the
                        // offsets initDisplay used for the labels.
                        if (i < this._logicBlocks.Count - 1)
                            count += this._logicBlocks[i].numberPins;
                    }
                }
            }
        }
    }
}
