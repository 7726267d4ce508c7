/*
 * Shows and edits one gain DSP function block in a fixed dialog: a fader and text box for the
 * level, polarity radio buttons, a link group combo, a sub-preset check box and, when the block
 * has VCAs enabled, four VCA assign buttons with read-only level knobs and a total readout. The
 * gainFunc, linkManager, VCAS and access properties each unhook the old object's events, refresh
 * the display and hook the new object. Model events come back through handlers that move to the UI
 * thread and copy model state into controls, while control events write user changes into the
 * model. initDisplay only works once the window handle exists, so OnHandleCreated runs it again
 * for properties set before that. The _localUpdate flag keeps the fader and the level text box
 * from writing a gain change back into the model while this form is applying one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Delegates;
using static CalmeVan.CalmeVanConstants;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

using PrineLix.DisplayControls;
using System.Globalization;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// This form will give the user control over the gain function block.
	/// This includes setting up the VCA control groups as well as the normal gain
    /// control facilities.
	/// </summary>
	public class frmGainControl : System.Windows.Forms.Form
	{
		//----- private data for this form
		private gainFunc _gain=null;
        /// <summary>
        /// Permission source. While it is null, onAccessChange returns early and the right-click
        /// menu never opens.
        /// </summary>
        private deviceAccess _access=null;
        /// <summary>
        /// Supplies link group names for cmbLinkGroup. _gain_linkGroupChange and
        /// _linkManager_onLinkNameChange return early while it is null.
        /// </summary>
        private DalvitraLinkManager _linkManager=null;
        /// <summary>
        /// VCA levels, mutes and names read by the knob handlers and _setTotalAtten. They add to
        /// the total only when the gain block has vcasEnabled set.
        /// </summary>
        private vcaLevels _vcas=null;

        private System.ComponentModel.IContainer components;
        private PrineLix.DisplayControls.ledselectBtn btnGrp4;
        private PrineLix.DisplayControls.ledselectBtn btnGrp3;
        private PrineLix.DisplayControls.ledselectBtn btnGrp2;
        private PrineLix.DisplayControls.ledselectBtn btnGrp1;
        private System.Windows.Forms.Button btnShowVCA;
        private System.Windows.Forms.TextBox txtGain;
        private PrineLix.DisplayControls.AVFader fdrGain;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.RadioButton rbNormal;
        private System.Windows.Forms.RadioButton rbInverted;
        private System.Windows.Forms.Panel pnlVCA;
        private System.Windows.Forms.TextBox txtVCAName1;
        private System.Windows.Forms.TextBox txtVCAName2;
        private System.Windows.Forms.TextBox txtVCAName3;
        private System.Windows.Forms.TextBox txtVCAName4;
        private PrineLix.DisplayControls.KnobControl knobVCA4;
        private PrineLix.DisplayControls.KnobControl knobVCA3;
        private PrineLix.DisplayControls.KnobControl knobVCA2;
        private PrineLix.DisplayControls.KnobControl knobVCA1;
        private System.Windows.Forms.ComboBox cmbLinkGroup;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
        private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo2;
        private System.Windows.Forms.CheckBox chkSubPreset;
		private ToolTip toolTip1;
		/// <summary>
		/// Shared by every instance: a slice of the gray background, the size of rbInverted and cut
		/// at its position, used as the background of both polarity buttons. The first init call
		/// builds it and it is kept for the life of the process.
		/// </summary>
		private static Image bIn=null;
		/// <summary>
		/// Set while this form pushes a gain value into the model, so fdrGain_ValueChanged won't
		/// write the same change back and txtGain_Leave does nothing during that push.
		/// </summary>
		private bool _localUpdate =false;
		/// <summary>
		/// Fixed en-US number format, so gain text always uses a dot decimal, both when formatted
		/// with "N" and when parsed in txtGain_Leave. The constructor sets it to one decimal place.
		/// </summary>
		private readonly NumberFormatInfo nfi = new CultureInfo("en-US",false).NumberFormat;

		/// <summary>
		/// Builds the controls, paints the polarity backgrounds, sets tool tips, hooks Escape and
		/// sets the icon. The model objects arrive later through the properties.
		/// </summary>
		public frmGainControl()
		{
            //
            // Required for Windows Form Designer support
            //
            this.InitComponent();
            // init needs the form background and rbInverted's final size and location, so it must
            // run after InitComponent.
            init();

			// With the "N" format this gives one decimal and group separators, so -6.5f becomes
			// "-6.5" and 1234f becomes "1,234.0".
			nfi.NumberDecimalDigits = 1;

			this.toolTip1.SetToolTip(this.btnShowVCA, "Display VCA Controls");
			this.toolTip1.SetToolTip(this.txtGain, "Level:\n Amount of Gain/Attenuation in this block\n(Off,-50dB to +12dB)");

			this.toolTip1.SetToolTip(this.txtVCAName1, "VCA 1 Name");
			this.toolTip1.SetToolTip(this.knobVCA1, "VCA 1 Level");
			this.toolTip1.SetToolTip(this.btnGrp1, "VCA 1 Assign Button");
			this.toolTip1.SetToolTip(this.txtVCAName2, "VCA 2 Name");
			this.toolTip1.SetToolTip(this.knobVCA2, "VCA 2 Level");
			this.toolTip1.SetToolTip(this.btnGrp2, "VCA 2 Assign Button");
			this.toolTip1.SetToolTip(this.txtVCAName3, "VCA 3 Name");
			this.toolTip1.SetToolTip(this.knobVCA3, "VCA 3 Level");
			this.toolTip1.SetToolTip(this.btnGrp3, "VCA 3 Assign Button");
			this.toolTip1.SetToolTip(this.txtVCAName4, "VCA 4 Name");
			this.toolTip1.SetToolTip(this.knobVCA4, "VCA 4 Level");
			this.toolTip1.SetToolTip(this.btnGrp4, "VCA 4 Assign Button");

			this.toolTip1.SetToolTip(this.fdrGain, "Level:\n Amount of Gain/Attenuation in this block\n(Off,-50dB to +12dB)");
			this.toolTip1.SetToolTip(this.txtTotal, "Total Attenuation Applied (Assigned VCAs + Level)");
			this.toolTip1.SetToolTip(this.cmbLinkGroup, "Assigned Link Group");

			this.toolTip1.SetToolTip(this.rbInverted, "Invert Signal Polarity though Gain Block");
			this.toolTip1.SetToolTip(this.rbNormal, "Normal Signal Polarity though Gain Block");

            // Hooks Escape on the form's direct children, such as the fader, text boxes, combo and
            // pnlVCA itself. Controls nested in pnlVCA are in pnlVCA's own collection, which this
            // loop does not walk.
            foreach (Control c in this.Controls)
            {
                c.KeyDown += new KeyEventHandler(_KeyDown);
            }

            //Set Icon
            this.Icon = ImageLibrary.Images.getDalvitraIcon();
        }

        /// <summary>
        /// Escape in any hooked control closes the form, and closing runs OnClosing, which saves
        /// the position into the gain block.
        /// </summary>
        private void _KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

//-----private stuff----//
        private void init()
        {
            // The background must be set before bIn is cut from it below.
            this.BackgroundImage = ImageLibrary.Images.getGrayBackground();
			if(bIn==null)
			{
				bIn = new Bitmap(rbInverted.Size.Width,rbInverted.Size.Height);

				using(Graphics gBin=Graphics.FromImage(bIn))
				{
					// Copies the part of the form background that lies under rbInverted into bIn,
					// so the radio buttons show the same texture as the form around them. rbNormal
					// is one pixel narrower and gets the same image.
					gBin.DrawImage(this.BackgroundImage,new Rectangle(0,0,rbInverted.Size.Width,rbInverted.Size.Height),rbInverted.Location.X,rbInverted.Location.Y,rbInverted.Size.Width,rbInverted.Size.Height,GraphicsUnit.Pixel);
				}
			}
			// init runs from the constructor and again from OnHandleCreated. This check keeps the
			// second call from reassigning the button backgrounds.
			if(rbInverted.BackgroundImage == null)
			{
				rbInverted.BackgroundImage = bIn;
				rbNormal.BackgroundImage = bIn;
			}
        }

		#region override methods


		/// <summary>
		/// Setting the four properties to null runs their setters, which unhook this form's
		/// handlers from the gain block, the access object, the link groups and the VCA levels, so
		/// those objects stop calling into a disposed form. The two brushes are created on demand
		/// by OnPaint and are released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.fdrGain.Focus();
				if(blueBrush!=null)
				{
					blueBrush.Dispose();
					blueBrush = null;
				}
				if(whiteBrush!=null)
				{
					whiteBrush.Dispose();
					whiteBrush=null;
				}
				// Goes through the gainFunc setter rather than the field so its six event
				// subscriptions are removed.
				this.gainFunc = null;
				this.access = null;
				this.linkManager = null;
				this.VCAS = null;

				components?.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// initDisplay does nothing until a handle exists, so properties assigned before the form
		/// is shown are applied here. init runs again; it sets the form background again but finds
		/// bIn and the button backgrounds already set.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
        {
			base.OnHandleCreated(e);
            this.initDisplay();
			this.init();
        }

        /// <summary>
        /// A right click on the form's own surface opens a menu for bypass, sub-preset selection,
        /// copy and paste. The access object, the gain block and the software clipboard must all
        /// exist, and the user needs at least one of the four access rights; otherwise the click is
        /// ignored.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && _access != null && _gain != null && clipboard.SoftwareClipboard != null)
            {
                if (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_gain.ChannelType))
                {
                    //Create the context menu
                    ContextMenuStrip cms = new ContextMenuStrip();
                    ToolStripMenuItem copyFunc, pasteFunc;

                    //bypass
                    if (_gain.SupportsBypass)
                    {
                        // The tick mirrors the bypass state at the moment the menu is built, and
                        // onBypassClick toggles it.
                        ToolStripMenuItem bypassFunc = new ToolStripMenuItem("Bypass", null, this.onBypassClick);
                        bypassFunc.Checked = _gain.Bypass;
                        cms.Items.Add(bypassFunc);
                    }

                    //subpreset
                    if (_gain.SubPresetSupported)
                    {
                        ToolStripMenuItem subpreFunc = new ToolStripMenuItem("Selected for sub-preset", null, this.onSubPreAddClick);
                        subpreFunc.Checked = _gain.SubPresetSelected;
                        ToolStripSeparator tss = new ToolStripSeparator();
                        cms.Items.Add(subpreFunc);
                        cms.Items.Add(tss);
                    }

                    copyFunc = new ToolStripMenuItem("Copy Function", null, this.onCopyClick);
                    pasteFunc = new ToolStripMenuItem("Paste Function", null, this.onPasteClick);

                    cms.Items.Add(copyFunc);

                    // Paste is offered only when the clipboard holds a DSP function whose type
                    // string matches this block's type. These are the same two strings onCopyClick
                    // writes.
                    if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
                        if (clipboard.SoftwareClipboard.ClipboardString2 == _gain.type.ToString())
                            cms.Items.Add(pasteFunc);

                    // Mouse coordinates are relative to the form's client area, so they are
                    // converted to screen coordinates for the menu.
                    cms.Show(this.PointToScreen(new Point(e.X, e.Y)));

                }
            }
        }

        //-----events for context menu
        private void onBypassClick(Object sender, EventArgs e)
        {
            // Toggles rather than sets, because the menu item was built from the state at the time
            // the menu opened.
            if (_gain != null)
            {
                _gain.Bypass = !_gain.Bypass;
            }
        }

        private void onSubPreAddClick(Object sender, EventArgs e)
        {
            if (_gain != null)
            {
                // Toggles the model flag. chkSubPreset is updated only through
                // _gain_onSubPresetSelectedChange.
                _gain.SubPresetSelected = !_gain.SubPresetSelected;
            }
        }

        private void onCopyClick(Object sender, EventArgs e)
        {
            if (_gain != null && clipboard.SoftwareClipboard != null)
            {
                // Serializes the block as UTF-8 into a fresh clipboard stream and tags it with the
                // two strings OnMouseUp checks before offering Paste. The lock is held across the
                // write and both tags so they are set together.
                clipboard.SoftwareClipboard.acquireLock();
                _gain.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _gain.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }

        private void onPasteClick(Object sender, EventArgs e)
        {
            if (_gain != null && clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    // Loads the clipboard stream into this block while holding the clipboard lock.
                    // The finally block releases the lock even if loading throws.
                    _gain.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

		#endregion override methods

		

		/// <summary>
		/// sets the corresponding access device for this control.
		/// </summary>
		public deviceAccess access
		{
			get{return _access;}

			// Unhooks the old object first so a replaced access object no longer drives this form.
			// It then refreshes enable states before hooking the new one; assigning null just
			// detaches.
			set
			{
				if(_access!=null)//remove the old access callback.
				{
					_access.AccessChange -= new delegateUIEvent(onAccessChange);
				}
				_access = value;

				if(_access!=null)
				{
					//update the display
					this.onAccessChange();

					//add a callback to set the display when the access changes
					_access.AccessChange +=new delegateUIEvent(onAccessChange);
				}
			}
		}

		/// <summary>
		/// Set the gain function object
		/// </summary>
		public CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc gainFunc
		{
			get{return _gain;}

			// The six subscriptions removed here must match the six added below. A handler left
			// attached would keep updating this form for the old block.
			set
			{
				//remove callbacks if there was an object assigned to the control
				if(_gain!=null)
				{
					_gain.phaseChange -= this._gain_phaseChange;

					_gain.gainChange -= this._gain_gainChange;

					_gain.vcasEnabledChange -= this._gain_typeChange;

					_gain.vcaAssignmentChange -= this._gain_offsetAssignmentChange;

					_gain.linkGroupChange -= this._gain_linkGroupChange;
                    _gain.onSubPresetSelectedChange -= this._gain_onSubPresetSelectedChange;
				}

				//assign the gain
				_gain = value;

				//add callbacks and init the display if the gain is assigned
				if(_gain!=null)
				{
					// initDisplay runs before the handlers are attached and returns at once if the
					// handle doesn't exist yet; OnHandleCreated covers that case.
					this.initDisplay();

					//add the callbacks
					_gain.phaseChange += new CalmeVan.Delegates.delegateUIEvent(this._gain_phaseChange);
					_gain.gainChange +=new CalmeVan.Delegates.delegateUIEvent(this._gain_gainChange);
					// vcasEnabledChange goes to _gain_typeChange, and vcaAssignmentChange goes to
					// _gain_offsetAssignmentChange.
					_gain.vcasEnabledChange +=new CalmeVan.Delegates.delegateUIEvent(this._gain_typeChange);

					_gain.vcaAssignmentChange +=new CalmeVan.Delegates.delegateUIEvent(this._gain_offsetAssignmentChange);

					_gain.linkGroupChange +=new CalmeVan.Delegates.delegateUIEvent(this._gain_linkGroupChange);
                    _gain.onSubPresetSelectedChange += new CalmeVan.Delegates.delegateUIEvent(this._gain_onSubPresetSelectedChange);
				}
			}
		}//end assignment of gain function object

		/// <summary>
		/// init the display from the data in the object
		/// </summary>
		protected void initDisplay()
		{
			// Does nothing without a handle or a gain block. Order matters here: the fader range
			// must be set before any value is placed on it, and _gain_typeChange sets txtTotal's
			// visibility from vcasEnabled before _gain_gainChange sets it again from
			// RD16MOffsetPresent, so the later call decides.
			if(this.IsHandleCreated && _gain != null)
			{

                // A saved location is reused only if it is not Point.Empty and lies inside the
                // working area of the screen holding this form. Otherwise the default start
                // position stays.
                if (_gain.ctrlLocation != System.Drawing.Point.Empty)
                {
                    if (Screen.GetWorkingArea(this).Contains(_gain.ctrlLocation))
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = _gain.ctrlLocation;
                    }
                }

				// calculate the maximium value of the fader for the current device settings.
				// In this state the min is always zero.
				if(_gain.OFFDB < _gain.MINGAINDB) //if the device supports OFF as an setting then we need
				{                         //++1 more than the difference in gain settings.
					// Two fader steps per dB, plus one extra step at value 0 for OFF when OFFDB is
					// below MINGAINDB. For example, MINGAINDB -50 and MAXGAINDB 12 give
					// (50+12)*2+1 = 125, the designer Maximum, with 0 dB at 125-24 = 101.
					this.fdrGain.Maximum = (int)(((-1)*_gain.MINGAINDB + _gain.MAXGAINDB)*2 + 1);
				}
				else
					this.fdrGain.Maximum = (int)(((-1)*_gain.MINGAINDB + _gain.MAXGAINDB)*2);

				// Replaces the designer tick positions for a -40 dB floor. With MAXGAINDB 12 and
				// no OFF step, Maximum is (40+12)*2 = 104, so 0 dB sits at 104-24 = 80 and the top
				// at 104, the values listed here.
				if(_gain.MINGAINDB == -40)
				{
					this.fdrGain.LargeTickMarks = new int[]{80,104,0};
					this.fdrGain.SmallTickMarks = new int[]{20,40,60,10,30,50,70,90,100};
					this.fdrGain.ZeroValue = 80;
				}

				// OnPaint draws the polarity labels under the same SupportsPolarity test.
				this.rbInverted.Visible = _gain.SupportsPolarity;
				this.rbNormal.Visible = _gain.SupportsPolarity;
				
				//set the vca controls if the gain function supports it.
				this._gain_typeChange();
				
				//set the assigned vca controls
				this._gain_offsetAssignmentChange();
				
				//set the polarity
				this._gain_phaseChange();
				
				//display the level
				this._gain_gainChange();
				//update the link group display
				if(_linkManager != null)
				{
					// Fills cmbLinkGroup before _gain_linkGroupChange selects in it; that handler
					// does nothing while the combo is empty.
					this._linkManager_onLinkNameChange();
				}
				//setup the vca control group if supported by the gain function
				//finally update the levels diplayed on the VCA Groups
				this.fdrGain_ValueChanged(null,null);
				
				//update the link group index
				this._gain_linkGroupChange();

				//update the vca control settings.
				if(_vcas != null)
				{
					// These handlers ignore the channel argument and refresh all four VCA slots,
					// so a single call with 0 covers everything.
					this._vcas_levelChange(0);
					this._vcas_muteChange(0);
					this._vcas_nameChange(0);
				}
                
                //set the subpreset options
                chkSubPreset.Visible = _gain.SubPresetSupported;
                chkSubPreset.Checked = _gain.SubPresetSelected;

                // Runs last so enable states apply to controls whose visibility was just set. It
                // also decides linkGroupIcon1's visibility when no group is assigned.
                this.onAccessChange();

			} //end if handle
		}//end method

        /// <summary>
        /// Saves the position into the gain block so initDisplay can reopen the form in the same
        /// place.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_gain != null)
            {
                _gain.ctrlLocation = this.Location;
            }
            base.OnClosing(e);
        }

        /// <summary>
		/// Set the link manager object this device is linked to.
		/// </summary>
		public CalmeVan.Dalvitra_Devices.DalvitraLinkManager linkManager
		{
			get{return _linkManager;}

			set
			{
				// Handlers are attached per link group by index. The unhook loop detaches from
				// groups 0 to NumberLinkGroups-1 as the old manager reports them when it is
				// replaced.
				if(_linkManager!=null)
				{
					
					for(int i=0;i<_linkManager.NumberLinkGroups;i++)
					{
						_linkManager.getLinkGroup(i).onNameChange -=new CalmeVan.Delegates.delegateUIEvent(_linkManager_onLinkNameChange);
					}
				}
				
				_linkManager = value;
				
				if(_linkManager!=null)
				{
					// initDisplay runs before the name handlers are attached and fills the combo
					// from the current names.
					this.initDisplay();
					for(int i=0;i<_linkManager.NumberLinkGroups;i++)
					{
						_linkManager.getLinkGroup(i).onNameChange +=new CalmeVan.Delegates.delegateUIEvent(_linkManager_onLinkNameChange);
					}
				}
			}
		}

        /// <summary>
        /// Set the vca levels to control
        /// </summary>
		public vcaLevels VCAS
		{
			get{return _vcas;}

			set
			{
				// Same unhook, assign, refresh, hook sequence as the other properties. All three
				// channel events lead to handlers that refresh every slot.
				if(_vcas != null)
				{
					_vcas.levelChange	-=new CalmeVan.Delegates.delegateChanUIEvent(_vcas_levelChange);
					_vcas.muteChange	-=new CalmeVan.Delegates.delegateChanUIEvent(_vcas_muteChange);
					_vcas.nameChange	-=new CalmeVan.Delegates.delegateChanUIEvent(_vcas_nameChange);
				}

				_vcas = value;

				if(_vcas != null)
				{
					this.initDisplay();
					_vcas.levelChange	+=new CalmeVan.Delegates.delegateChanUIEvent(_vcas_levelChange);
					_vcas.muteChange	+=new CalmeVan.Delegates.delegateChanUIEvent(_vcas_muteChange);
					_vcas.nameChange	+=new CalmeVan.Delegates.delegateChanUIEvent(_vcas_nameChange);

				}
			}
		}//end vca levels
		#region Vista form generated code
        /// <summary>
        /// Builds and lays out every control and wires control events to the GUI handlers below.
        /// init and OnPaint measure from these sizes and positions, so moving rbInverted, rbNormal,
        /// fdrGain, pnlVCA, txtTotal or cmbLinkGroup also moves the painted labels and the polarity
        /// background slice.
        /// </summary>
        private void InitComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnShowVCA = new System.Windows.Forms.Button();
            this.txtGain = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.txtVCAName1 = new System.Windows.Forms.TextBox();
            this.txtVCAName2 = new System.Windows.Forms.TextBox();
            this.txtVCAName3 = new System.Windows.Forms.TextBox();
            this.txtVCAName4 = new System.Windows.Forms.TextBox();
            this.pnlVCA = new System.Windows.Forms.Panel();
            this.rbNormal = new System.Windows.Forms.RadioButton();
            this.rbInverted = new System.Windows.Forms.RadioButton();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dalvitraLogo2 = new PrineLix.DisplayControls.DalvitraLogo();
            this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.knobVCA4 = new PrineLix.DisplayControls.KnobControl();
            this.knobVCA3 = new PrineLix.DisplayControls.KnobControl();
            this.knobVCA2 = new PrineLix.DisplayControls.KnobControl();
            this.btnGrp4 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnGrp3 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnGrp2 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnGrp1 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobVCA1 = new PrineLix.DisplayControls.KnobControl();
            this.fdrGain = new PrineLix.DisplayControls.AVFader();
            this.pnlVCA.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnShowVCA
            // 
            this.btnShowVCA.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnShowVCA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnShowVCA.Location = new System.Drawing.Point(10, 120);
            this.btnShowVCA.Name = "btnShowVCA";
            this.btnShowVCA.Size = new System.Drawing.Size(134, 28);
            this.btnShowVCA.TabIndex = 119;
            this.btnShowVCA.Text = "Digital VCA Groups";
            this.btnShowVCA.Click += new System.EventHandler(this.btnShowVCA_Click);
            // 
            // txtGain
            // 
            this.txtGain.Font = this.btnShowVCA.Font;
            this.txtGain.Location = new System.Drawing.Point(24, 332);
            this.txtGain.Size = new System.Drawing.Size(60, 20);
            this.txtGain.Text = "OFF";
            this.txtGain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // Leave commits typed text, and KeyDown lets Return commit without leaving the box.
            this.txtGain.Leave += new System.EventHandler(this.txtGain_Leave);
            this.txtGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGain_KeyDown);
            // 
            // txtTotal
            // 
            this.txtTotal.Font = this.btnShowVCA.Font;
            this.txtTotal.Location = new System.Drawing.Point(180, 300);
            // Display only; _setTotalAtten writes it.
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(54, 20);
            this.txtTotal.Text = "OFF";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtVCAName1
            // 
            this.txtVCAName1.Font = this.btnShowVCA.Font;
            this.txtVCAName1.Location = new System.Drawing.Point(65, 9);
            this.txtVCAName1.MaxLength = 20;
            this.txtVCAName1.Size = new System.Drawing.Size(77, 20);
            this.txtVCAName1.Leave += new System.EventHandler(this.txtVCAName1_Leave);
            this.txtVCAName1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName1_KeyDown);
            // 
            // txtVCAName2
            // 
            this.txtVCAName2.Font = this.btnShowVCA.Font;
            this.txtVCAName2.Location = new System.Drawing.Point(65, 37);
            this.txtVCAName2.MaxLength = 20;
            this.txtVCAName2.Size = this.txtVCAName1.Size;
            this.txtVCAName2.Leave += new System.EventHandler(this.txtVCAName2_Leave);
            this.txtVCAName2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName2_KeyDown);
            // 
            // txtVCAName3
            // 
            this.txtVCAName3.Font = this.btnShowVCA.Font;
            this.txtVCAName3.Location = new System.Drawing.Point(65, 65);
            this.txtVCAName3.MaxLength = 20;
            this.txtVCAName3.Size = this.txtVCAName1.Size;
            this.txtVCAName3.Leave += new System.EventHandler(this.txtVCAName3_Leave);
            this.txtVCAName3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName3_KeyDown);
            // 
            // txtVCAName4
            // 
            this.txtVCAName4.Font = this.btnShowVCA.Font;
            this.txtVCAName4.Location = new System.Drawing.Point(65, 92);
            this.txtVCAName4.MaxLength = 20;
            this.txtVCAName4.Size = this.txtVCAName1.Size;
            this.txtVCAName4.Leave += new System.EventHandler(this.txtVCAName4_Leave);
            this.txtVCAName4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName4_KeyDown);
            // 
            // pnlVCA
            // 
            this.pnlVCA.BackColor = System.Drawing.Color.DarkGray;
            this.pnlVCA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlVCA.Controls.Add(this.knobVCA4);
            this.pnlVCA.Controls.Add(this.knobVCA3);
            this.pnlVCA.Controls.Add(this.knobVCA2);
            this.pnlVCA.Controls.Add(this.txtVCAName4);
            this.pnlVCA.Controls.Add(this.btnGrp4);
            this.pnlVCA.Controls.Add(this.btnGrp3);
            this.pnlVCA.Controls.Add(this.btnGrp2);
            this.pnlVCA.Controls.Add(this.btnGrp1);
            this.pnlVCA.Controls.Add(this.txtVCAName1);
            this.pnlVCA.Controls.Add(this.txtVCAName3);
            this.pnlVCA.Controls.Add(this.txtVCAName2);
            this.pnlVCA.Controls.Add(this.knobVCA1);
            // btnShowVCA sits inside pnlVCA, so it is hidden along with the panel when the block
            // has VCAs disabled.
            this.pnlVCA.Controls.Add(this.btnShowVCA);
            this.pnlVCA.Location = new System.Drawing.Point(79, 132);
            this.pnlVCA.Size = new System.Drawing.Size(154, 156);
            // 
            // rbNormal
            // 
            this.rbNormal.BackColor = System.Drawing.SystemColors.Control;
            this.rbNormal.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rbNormal.Location = new System.Drawing.Point(120, 64);
            this.rbNormal.Size = new System.Drawing.Size(19, 18);
            // Only rbNormal has a handler. The two buttons share a container, so checking
            // rbInverted unchecks rbNormal, and this handler then writes INVERTED.
            this.rbNormal.CheckedChanged += new System.EventHandler(this.rbNormal_CheckedChanged);
            // 
            // rbInverted
            // 
            this.rbInverted.BackColor = System.Drawing.SystemColors.Control;
            this.rbInverted.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rbInverted.Location = new System.Drawing.Point(120, 80);
            this.rbInverted.Size = new System.Drawing.Size(20, 18);
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Font = this.btnShowVCA.Font;
            this.cmbLinkGroup.Location = new System.Drawing.Point(86, 189);
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(144, 21);
            // Index 0 is the "None" entry, so selecting it stores linkGroup -1.
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = this.btnShowVCA.Font;
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.Location = new System.Drawing.Point(100, 8);
            this.chkSubPreset.Size = new System.Drawing.Size(150, 17);
            this.chkSubPreset.Text = "Selected for sub-presets";
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // dalvitraLogo2
            // 
            this.dalvitraLogo2.Location = new System.Drawing.Point(125, 331);
            this.dalvitraLogo2.Size = new System.Drawing.Size(110, 21);
            // 
            // linkGroupIcon1
            // 
            this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
            this.linkGroupIcon1.Location = new System.Drawing.Point(115, 192);
            this.linkGroupIcon1.Size = new System.Drawing.Size(19, 16);
            // 
            // knobVCA4
            // 
            this.knobVCA4.borderWidth = 3;
            this.knobVCA4.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobVCA4.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobVCA4.LargeChange = 20;
            this.knobVCA4.Location = new System.Drawing.Point(38, 92);
            this.knobVCA4.Maximum = 125;
            this.knobVCA4.Minimum = 0;
            // The knobs only display levels; _vcas_levelChange sets their values on the same 0 to
            // 125 range as the fader.
            this.knobVCA4.readOnly = true;
            this.knobVCA4.ShowLargeScale = true;
            this.knobVCA4.ShowSmallScale = false;
            this.knobVCA4.Size = new System.Drawing.Size(24, 23);
            this.knobVCA4.SmallChange = 1;
            this.knobVCA4.Value = 63;
            // 
            // knobVCA3
            // 
            this.knobVCA3.borderWidth = 3;
            this.knobVCA3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobVCA3.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobVCA3.LargeChange = 20;
            this.knobVCA3.Location = new System.Drawing.Point(38, 65);
            this.knobVCA3.Maximum = 125;
            this.knobVCA3.Minimum = 0;
            this.knobVCA3.readOnly = true;
            this.knobVCA3.ShowLargeScale = true;
            this.knobVCA3.ShowSmallScale = false;
            this.knobVCA3.Size = new System.Drawing.Size(24, 23);
            this.knobVCA3.SmallChange = 1;
            this.knobVCA3.Value = 63;
            // 
            // knobVCA2
            // 
            this.knobVCA2.borderWidth = 3;
            this.knobVCA2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobVCA2.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobVCA2.LargeChange = 20;
            this.knobVCA2.Location = new System.Drawing.Point(38, 37);
            this.knobVCA2.Maximum = 125;
            this.knobVCA2.Minimum = 0;
            this.knobVCA2.readOnly = true;
            this.knobVCA2.ShowLargeScale = true;
            this.knobVCA2.ShowSmallScale = false;
            this.knobVCA2.Size = new System.Drawing.Size(24, 23);
            this.knobVCA2.SmallChange = 1;
            this.knobVCA2.Value = 63;
            // 
            // btnGrp4
            // 
            this.btnGrp4.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnGrp4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGrp4.checkedColor = System.Drawing.Color.Green;
            this.btnGrp4.Font = this.btnShowVCA.Font;
            this.btnGrp4.Location = new System.Drawing.Point(5, 92);
            this.btnGrp4.Size = new System.Drawing.Size(29, 19);
            this.btnGrp4.uncheckedColor = System.Drawing.Color.White;
            this.btnGrp4.CheckedChanged += new System.EventHandler(this.btnGrp4_CheckedChanged);
            // 
            // btnGrp3
            // 
            this.btnGrp3.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnGrp3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGrp3.checkedColor = System.Drawing.Color.Green;
            this.btnGrp3.Font = this.btnShowVCA.Font;
            this.btnGrp3.Location = new System.Drawing.Point(5, 65);
            this.btnGrp3.Size = this.btnGrp4.Size;
            this.btnGrp3.uncheckedColor = System.Drawing.Color.White;
            this.btnGrp3.CheckedChanged += new System.EventHandler(this.btnGrp3_CheckedChanged);
            // 
            // btnGrp2
            // 
            this.btnGrp2.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnGrp2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGrp2.checkedColor = System.Drawing.Color.Green;
            this.btnGrp2.Font = this.btnShowVCA.Font;
            this.btnGrp2.Location = new System.Drawing.Point(5, 37);
            this.btnGrp2.Size = this.btnGrp4.Size;
            this.btnGrp2.uncheckedColor = System.Drawing.Color.White;
            this.btnGrp2.CheckedChanged += new System.EventHandler(this.btnGrp2_CheckedChanged);
            // 
            // btnGrp1
            // 
            this.btnGrp1.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnGrp1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGrp1.checkedColor = System.Drawing.Color.Green;
            this.btnGrp1.Font = this.btnShowVCA.Font;
            this.btnGrp1.Location = new System.Drawing.Point(5, 9);
            this.btnGrp1.Size = this.btnGrp4.Size;
            this.btnGrp1.uncheckedColor = System.Drawing.Color.White;
            this.btnGrp1.CheckedChanged += new System.EventHandler(this.btnGrp1_CheckedChanged);
            // 
            // knobVCA1
            // 
            this.knobVCA1.borderWidth = 3;
            this.knobVCA1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobVCA1.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobVCA1.LargeChange = 20;
            this.knobVCA1.Location = new System.Drawing.Point(38, 9);
            this.knobVCA1.Maximum = 125;
            this.knobVCA1.Minimum = 0;
            this.knobVCA1.readOnly = true;
            this.knobVCA1.ShowLargeScale = true;
            this.knobVCA1.ShowSmallScale = false;
            this.knobVCA1.Size = new System.Drawing.Size(24, 23);
            this.knobVCA1.SmallChange = 1;
            this.knobVCA1.Value = 63;
            // 
            // fdrGain
            // 
            this.fdrGain.BackColor = System.Drawing.Color.DarkGray;
            this.fdrGain.faderLeftOffset = ((byte)(0));
            this.fdrGain.GrayOnDisable = false;
            this.fdrGain.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain.Location = new System.Drawing.Point(34, 37);
            // Designer defaults fit a -50 to +12 dB block with an OFF step. initDisplay recomputes
            // Maximum from the gain block.
            this.fdrGain.Maximum = 125;
            this.fdrGain.offset = ((byte)(5));
            this.fdrGain.offsetColor = System.Drawing.Color.Green;
            // Stays hidden until _gain_gainChange finds RD16MOffsetPresent.
            this.fdrGain.offsetVisible = false;
            this.fdrGain.offsetValue = 0;
            this.fdrGain.Size = new System.Drawing.Size(38, 286);
            this.fdrGain.SmallTickMarks = new int[] {
        21,
        41,
        61,
        81,
        121,
        11,
        31,
        51,
        71,
        91,
        111};
            this.fdrGain.TabIndex = 108;
            this.fdrGain.TickColor = System.Drawing.Color.Black;
            this.fdrGain.Value = ((int)(5));
            // The 0 dB position for the 125-step range: 0*2 + 125 - 2*12 = 101.
            this.fdrGain.ZeroValue = 101;
            this.fdrGain.ValueChanged += new System.EventHandler(this.fdrGain_ValueChanged);
            // 
            // frmGainControl
            // 
            this.ClientSize = new System.Drawing.Size(242, 359);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.dalvitraLogo2);
            this.Controls.Add(this.linkGroupIcon1);
            this.Controls.Add(this.rbInverted);
            this.Controls.Add(this.rbNormal);
            this.Controls.Add(this.pnlVCA);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.txtGain);
            this.Controls.Add(this.fdrGain);
            this.Controls.Add(this.cmbLinkGroup);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.pnlVCA.ResumeLayout(false);
            this.pnlVCA.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

//--------------EVENT HACK ATTACK
        private SolidBrush blueBrush=null;
        /// <summary>
        /// Both brushes are created on the first paint and released in Dispose.
        /// </summary>
        private SolidBrush whiteBrush=null;

		/// <summary>
		/// Draws the static labels straight onto the form, positioned from the fader, polarity
		/// buttons, pnlVCA, txtTotal and cmbLinkGroup. Scale text is drawn only for MINGAINDB -50
		/// or -40; any other range gets no scale text.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(!this.IsDisposed)
			{
				if(blueBrush == null)
				{
					blueBrush = new SolidBrush(ImageLibrary.Images.LABEL_COLOR);
				}
				if(whiteBrush == null)
				{
					whiteBrush = new SolidBrush(ImageLibrary.Images.AXIS_LABEL_COLOR);
				}

				int top = this.fdrGain.Top;
				// Vertical pixel spacing for the scale: each label sits at the fader top plus a
				// multiple of div.
				int div = 85;
				int left = this.fdrGain.Left;

				//paint the level label
				e.Graphics.DrawString("Level",ImageLibrary.Images.TITLE_FONT,blueBrush,this.fdrGain.Left-5,this.fdrGain.Top-ImageLibrary.Images.TITLE_FONT.Height-2);
				
				if(_gain != null)
				{
					if(_gain.MINGAINDB == -50)
					{
						e.Graphics.DrawString("+12",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,top+10);
						// With div 85, the labels land at top+51 for 0 dB, top+136 for -20,
						// top+221 for -40 and top+263 for OFF (85*3.1 = 263.5, truncated).
						e.Graphics.DrawString(" 0",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-20,(int)((float)top+(float)div*0.6));
						e.Graphics.DrawString(" dB",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)ImageLibrary.Images.BOLD_LABEL_FONT.Height+(float)div*0.6));
						e.Graphics.DrawString("-20",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)div*1.6));
						e.Graphics.DrawString("-40",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)div*2.6));
						e.Graphics.DrawString("OFF",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)div*3.1));
					}
					else if(_gain.MINGAINDB == -40)
					{
						// With div 102, the labels land at top+61, top+163 and top+255. This range
						// draws no OFF label.
						div = 102;
						e.Graphics.DrawString("+12",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,top+10);
						e.Graphics.DrawString(" 0",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-20,(int)((float)top+(float)div*0.6));
						e.Graphics.DrawString(" dB",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)ImageLibrary.Images.BOLD_LABEL_FONT.Height+(float)div*0.6));
						e.Graphics.DrawString("-20",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)div*1.6));
						e.Graphics.DrawString("-40",ImageLibrary.Images.BOLD_LABEL_FONT,whiteBrush,left-24,(int)((float)top+(float)div*2.5));

					}

					if(_gain.SupportsPolarity)
					{
						e.Graphics.DrawString("Polarity",ImageLibrary.Images.BOLD_LABEL_FONT,blueBrush,rbNormal.Left-10,this.rbNormal.Top-ImageLibrary.Images.BOLD_LABEL_FONT.Height-2);
						e.Graphics.DrawString("Normal",ImageLibrary.Images.REGULAR_LABEL_FONT,blueBrush,(float)rbNormal.Right,rbNormal.Top);
						e.Graphics.DrawString("Inverted",ImageLibrary.Images.REGULAR_LABEL_FONT,blueBrush,(float)rbInverted.Right,rbInverted.Top);
					}

					if(_gain.vcasEnabled)
					{
						//paint the vca grp label
						e.Graphics.DrawString("Digital VCA Group",ImageLibrary.Images.BOLD_LABEL_FONT,blueBrush,pnlVCA.Left,pnlVCA.Top-ImageLibrary.Images.BOLD_LABEL_FONT.Height-2);
					}

					// The Total label goes with txtTotal. The Link Group label is drawn only when
					// neither VCAs nor the offset are present.
					if(_gain.vcasEnabled || _gain.RD16MOffsetPresent)
					{
						//paint the total atten label
						e.Graphics.DrawString("Total",ImageLibrary.Images.BOLD_LABEL_FONT,blueBrush,dalvitraLogo2.Left,txtTotal.Top);
					}
					else
					{
						if(_gain.SupportsLinkGroups)
						{
							//paint the link Group label
							e.Graphics.DrawString("Link Group",ImageLibrary.Images.BOLD_LABEL_FONT,blueBrush,cmbLinkGroup.Left,cmbLinkGroup.Top-ImageLibrary.Images.BOLD_LABEL_FONT.Height-2);
						}
					}

				}//end if

			}//end if
		}//end On Paint
#region EVENTS
		/// <summary>
		/// Copies the sub-preset flag from the model into the box, queuing the update through
		/// BeginInvoke when the event is raised off the UI thread. Setting Checked runs
		/// chkSubPreset_CheckedChanged, which writes the same value back.
		/// </summary>
		private void _gain_onSubPresetSelectedChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _gain == null)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_gain_onSubPresetSelectedChange));
                return;
            }
            chkSubPreset.Checked = _gain.SubPresetSelected;
        }

		/// <summary>
		/// Unlike the other handlers, this one uses Invoke, so a caller on another thread waits
		/// until the buttons are updated. Checking one radio button unchecks the other, and
		/// rbNormal_CheckedChanged writes the matching phase back.
		/// </summary>
		private void _gain_phaseChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gain== null)return;
			if(this.InvokeRequired)
			{
				this.Invoke(new delegateUIEvent(_gain_phaseChange));
				return;
			}
			
			if(_gain.phase == PHASE.NORMAL)
				this.rbNormal.Checked = true;
			else
				this.rbInverted.Checked = true;
		}//end phase change

		/// <summary>
		/// Places the model gain on the fader at two steps per dB, counted down from Maximum. With
		/// Maximum 125 and MAXGAINDB 12, gain -6 gives -12 + 101 = 89. Any gain below MINGAINDB
		/// goes to Minimum, the OFF step.
		/// </summary>
		private void _gain_gainChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gain== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_gain_gainChange));
				return;
			}

			if(_gain.gain >= _gain.MINGAINDB)
				this.fdrGain.Value = ((int)(_gain.gain*2+(this.fdrGain.Maximum - 2*_gain.MAXGAINDB)));
			else
				this.fdrGain.Value = this.fdrGain.Minimum;

			if(_gain.RD16MOffsetPresent)
			{
				// Maps the offset onto the fader scale against a -51 base: an offset of 10 gives
				// (-51+10)*-2 = 82, and an offset of 0 gives 102.
				this.fdrGain.offsetValue = (int)((-51f+_gain.RDAttenOffset)*-2f);
				this.fdrGain.offsetVisible = true;
				this.txtTotal.Visible = true;
			}
			else
			{
				this.fdrGain.offsetVisible = false;
				this.txtTotal.Visible = false;
			}

			// The total depends on both the level and the offset, so it is recomputed after either
			// one is shown.
			this._setTotalAtten();

		}//end gain levele changed
		
		/// <summary>
		/// Switches between the VCA layout and the link-group layout according to vcasEnabled, asks
		/// the block to update its title, and sets the F1 help keyword on the form and its direct
		/// children to match. A new HelpProvider is created on each call.
		/// </summary>
		private void _gain_typeChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gain== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_gain_typeChange));
				return;
			}

			if(_gain.vcasEnabled)
			{
				this.pnlVCA.Visible = true;
				this.cmbLinkGroup.Visible = false;
				this.txtTotal.Visible = true;
				this.linkGroupIcon1.Visible = false;
				_gain.TitleChange();

                HelpProvider hp = new HelpProvider();
                hp.HelpNamespace = "PSSNEHelp.chm";
                hp.SetHelpKeyword(this, "DSP Func: VCA Gain");
                hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
                hp.SetShowHelp(this, true);

                for (int i = 0; i < this.Controls.Count; ++i)
                {
                    hp.SetHelpKeyword(this.Controls[i], "DSP Func: VCA Gain");
                    hp.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
                    hp.SetShowHelp(this.Controls[i], true);
                }
			}
			else
			{
				this.pnlVCA.Visible = false;
				// Without VCAs, the link group combo and icon appear only if the block supports
				// link groups.
				this.cmbLinkGroup.Visible = this._gain.SupportsLinkGroups;
				this.txtTotal.Visible = false;
				this.linkGroupIcon1.Visible = this._gain.SupportsLinkGroups;
				_gain.TitleChange();

                HelpProvider hp = new HelpProvider();
                hp.HelpNamespace = "PSSNEHelp.chm";
                hp.SetHelpKeyword(this, "DSP Func: Gain");
                hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
                hp.SetShowHelp(this, true);

                for (int i = 0; i < this.Controls.Count; ++i)
                {
                    hp.SetHelpKeyword(this.Controls[i], "DSP Func: Gain");
                    hp.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
                    hp.SetShowHelp(this.Controls[i], true);
                }
			}
		}//end gain type changed
		
		/// <summary>
		/// Setting Checked on a button runs its CheckedChanged handler, which calls setVcasAssigned
		/// with the same value and refreshes the total.
		/// </summary>
		private void _gain_offsetAssignmentChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gain== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_gain_offsetAssignmentChange));
				return;
			}

			this.btnGrp1.Checked = _gain.getVcasAssigned(0);
			this.btnGrp2.Checked = _gain.getVcasAssigned(1);
			this.btnGrp3.Checked = _gain.getVcasAssigned(2);
			this.btnGrp4.Checked = _gain.getVcasAssigned(3);
		}
		
		private void onAccessChange()
		{
			// Needs both the access object and the gain block, because the channel right depends
			// on the block's ChannelType.
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _access== null || _gain== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}

			// The channel-control right enables level, polarity, assignment and link group; the
			// separate parameter right enables only the VCA name boxes.
			bool enable = _access.Chan_Control(_gain.ChannelType);
			bool paramAccess = _access.Audio_Parameter_Access;
			this.fdrGain.Enabled = enable;
			this.txtGain.Enabled = enable;
			this.rbInverted.Enabled = enable;
			this.rbNormal.Enabled = enable;
			
			this.txtVCAName1.Enabled = paramAccess;
			this.txtVCAName2.Enabled = paramAccess;
			this.txtVCAName3.Enabled = paramAccess;
			this.txtVCAName4.Enabled = paramAccess;

			this.btnGrp1.Enabled = enable;
			this.btnGrp2.Enabled = enable;
			this.btnGrp3.Enabled = enable;
			this.btnGrp4.Enabled = enable;

			this.cmbLinkGroup.Enabled = enable;

			// When no group is assigned, the icon follows the enable state; otherwise its
			// visibility stays as _gain_typeChange set it.
			if(!_gain.vcasEnabled && _gain.linkGroup == -1 && _gain.SupportsLinkGroups)
			{
				this.linkGroupIcon1.Visible = enable;
			}
		}
		
		/// <summary>
		/// Rebuilds the combo from scratch with "None" at index 0 and each group at its index plus
		/// one, then reselects the block's group. Selecting runs cmbLinkGroup_SelectedIndexChanged,
		/// so the fallback to index 0 stores linkGroup -1 in the block.
		/// </summary>
		private void _linkManager_onLinkNameChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gain== null || _linkManager == null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_linkManager_onLinkNameChange));
				return;
			}

			this.cmbLinkGroup.Items.Clear();
			this.cmbLinkGroup.Items.Add("None");
			
			if(_linkManager != null)
			{
				for(int i=0;i<_linkManager.NumberLinkGroups;i++)
				{
					this.cmbLinkGroup.Items.Add(this._linkManager.getLinkGroup(i).Name);
				}
			}

			// linkGroup + 1 is the combo index: group 2 is index 3 and is used only if the combo
			// holds at least four items.
			if(this._gain.linkGroup + 1 < this.cmbLinkGroup.Items.Count)
			{
				this.cmbLinkGroup.SelectedIndex = this._gain.linkGroup+1;
			}
			else
			{
				this.cmbLinkGroup.SelectedIndex = 0;
			}
		}//end link group name change
		
		/// <summary>
		/// Knob value is level*2+101 on the 0 to 125 knob range, so -10 dB gives 81 and 0 dB gives
		/// 101. Levels below -50 dB show as the knob minimum. chan is only passed along when
		/// marshalling.
		/// </summary>
		private void _vcas_levelChange(int chan)
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _vcas== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateChanUIEvent(_vcas_levelChange),new object[]{chan});
				return;
			}

			if(_vcas.getLevel(0) >= -50f)
			{
				this.knobVCA1.Value = (int)(_vcas.getLevel(0) * 2) + 101;
			}
			else
				this.knobVCA1.Value = this.knobVCA1.Minimum;

			if(_vcas.getLevel(1) >= -50f)
			{
				this.knobVCA2.Value = (int)(_vcas.getLevel(1) * 2) + 101;
			}
			else
				this.knobVCA2.Value = this.knobVCA1.Minimum;

			if(_vcas.getLevel(2) >= -50f)
			{
				this.knobVCA3.Value = (int)(_vcas.getLevel(2) * 2) + 101;
			}
			else
				this.knobVCA3.Value = this.knobVCA1.Minimum;

			if(_vcas.getLevel(3) >= -50f)
			{
				this.knobVCA4.Value = (int)(_vcas.getLevel(3) * 2) + 101;
			}
			else
				this.knobVCA4.Value = this.knobVCA1.Minimum;

			this._setTotalAtten();

		}//end vca level change
		
		/// <summary>
		/// A muted VCA shows a red knob face; an unmuted one shows WhiteSmoke, the designer color.
		/// </summary>
		private void _vcas_muteChange(int chan)
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _vcas== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateChanUIEvent(_vcas_muteChange),new object[]{chan});
				return;
			}

			this.knobVCA1.knobBackgroundColor =(_vcas.getMute(0) ? System.Drawing.Color.Red:System.Drawing.Color.WhiteSmoke);
			this.knobVCA2.knobBackgroundColor = (_vcas.getMute(1) ? System.Drawing.Color.Red:System.Drawing.Color.WhiteSmoke);
			this.knobVCA3.knobBackgroundColor = (_vcas.getMute(2) ? System.Drawing.Color.Red:System.Drawing.Color.WhiteSmoke);
			this.knobVCA4.knobBackgroundColor = (_vcas.getMute(3) ? System.Drawing.Color.Red:System.Drawing.Color.WhiteSmoke);
		}//end mute change
		
		/// <summary>
		/// Overwrites all four name boxes whenever any name changes, including a box the user is
		/// editing.
		/// </summary>
		private void _vcas_nameChange(int chan)
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _vcas== null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateChanUIEvent(_vcas_nameChange),new object[]{chan});
				return;
			}

			this.txtVCAName1.Text = _vcas.getName(0);
			this.txtVCAName2.Text = _vcas.getName(1);
			this.txtVCAName3.Text = _vcas.getName(2);
			this.txtVCAName4.Text = _vcas.getName(3);
		}//end name change
		
		/// <summary>
		/// Selects linkGroup+1, so -1 maps to "None", and shows the group on linkGroupIcon1.
		/// Skipped until the combo has been filled.
		/// </summary>
		private void _gain_linkGroupChange()
		{
			
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gain== null || _linkManager == null)return;
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(_gain_linkGroupChange));
				return;
			}

			if(this.cmbLinkGroup.Items.Count > 0)
			{
				this.cmbLinkGroup.SelectedIndex = _gain.linkGroup + 1;
				this.linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_gain.linkGroup));
			}
		}//end link group change
		

		/// <summary>
		/// Adds the level, subtracts any offset, and adds each assigned VCA level when VCAs are
		/// enabled. Example: gain -6, offset 3 and VCA 1 assigned at -4 give -6-3-4 = -13, shown as
		/// "-13.0 dB". Not marshalled, so callers must already be on the UI thread.
		/// </summary>
		private void _setTotalAtten()
		{
			bool negInf = false;

			if(_gain != null)
			{
				float totalGain = 0;
				totalGain += _gain.gain;

				if(_gain.RD16MOffsetPresent)
				{
					// -1*offset <= -51 means an offset of 51 or more, which counts as fully off.
					if(-1*_gain.RDAttenOffset <= -51f)
						negInf = true;
					else
						totalGain -= _gain.RDAttenOffset;
				}
				// At or below OFFDB, the level itself is off, whatever the other terms add up to.
				if(_gain.gain <= _gain.OFFDB)
					negInf = true;

				// VCA assignments are read from the block, and levels and mutes from _vcas. A
				// muted assigned VCA forces OFF.
				if(_vcas!= null && _gain.vcasEnabled)
				{
					if(_gain.getVcasAssigned(0))
					{
						totalGain += _vcas.getLevel(0);
						if(_vcas.getMute(0))negInf = true;
					}
					if(_gain.getVcasAssigned(1))
					{
						totalGain += _vcas.getLevel(1);
						if(_vcas.getMute(1))negInf = true;
					}
					if(_gain.getVcasAssigned(2))
					{
						totalGain += _vcas.getLevel(2);
						if(_vcas.getMute(2))negInf = true;
					}
					if(_gain.getVcasAssigned(3))
					{
						totalGain += _vcas.getLevel(3);
						if(_vcas.getMute(3))negInf = true;
					}
				}

				//display the level
				if(totalGain < -100f || negInf)
					this.txtTotal.Text="OFF";
				else
				{
					// Totals above MAXGAINDB are shown clamped to it, so +15 with a 12 dB maximum
					// shows "12.0 dB".
					if(totalGain > _gain.MAXGAINDB)
					{
                        txtTotal.Text = _gain.MAXGAINDB.ToString("N",nfi) + " dB";
					}
					else
					{
						txtTotal.Text 
						= totalGain.ToString("N",nfi) + " dB";
					}
				}
			}
		}//end set total
#endregion EVENTS
#region GUI event Handlers

		/// <summary>
		/// Writes the fader position into the gain block unless this form is already writing, then
		/// shows the gain in txtGain. The inner test skips the write when the fader already stands
		/// where the current gain maps, as it does after _gain_gainChange moved it. With a 125
		/// range, fader 0 gives (0-101)/2 = -50.5, below MINGAINDB, so txtGain shows OFF.
		/// </summary>
		private void fdrGain_ValueChanged(object sender, System.EventArgs e)
		{
			if(_gain!=null)
			{
				if(this._localUpdate == false)
				{
					// Set before the write, so a reentrant ValueChanged or txtGain_Leave during it
					// does nothing to the model.
					this._localUpdate = true;
					if((int)(_gain.gain*2) + (fdrGain.Maximum - _gain.MAXGAINDB*2) != fdrGain.Value)
					{
						// MAXGAINDB is a float, so the subtraction is divided by 2 as a float and odd
						// fader values keep their half step; for example a value of 100 gives
						// (100-101)/2 = -0.5.
						_gain.gain= (float)((fdrGain.Value - (fdrGain.Maximum - _gain.MAXGAINDB*2))/2);
					}
					this._localUpdate = false;
				}

				//display the level
				if(_gain.gain < _gain.MINGAINDB)
					this.txtGain.Text ="OFF";
				else
				{
					this.txtGain.Text = _gain.gain.ToString("N",nfi) + " dB";
				}
			}
		}

		private void rbNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_gain != null)
			{
				_gain.phase = this.rbNormal.Checked?PHASE.NORMAL:PHASE.INVERTED;
			}
		}

		/// <summary>
		/// Each assign button passes its slot index and false to setVcasAssigned, then refreshes
		/// the total at once rather than waiting for a model event.
		/// </summary>
		private void btnGrp1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_gain != null)
			{
				_gain.setVcasAssigned(0,btnGrp1.Checked,false);
				this._setTotalAtten();
			}
		}

		private void btnGrp2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_gain != null)
			{
				_gain.setVcasAssigned(1,btnGrp2.Checked,false);
				this._setTotalAtten();
			}
		}

		private void btnGrp3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_gain != null)
			{
				_gain.setVcasAssigned(2,btnGrp3.Checked,false);
				this._setTotalAtten();
			}
		}

		private void btnGrp4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_gain != null)
			{
				_gain.setVcasAssigned(3,btnGrp4.Checked,false);
				this._setTotalAtten();
			}
		}

		/// <summary>
		/// Keeps one VCA window per vcaLevels object in ControlWindow, reused by every gain form
		/// sharing those levels, and creates a new one if it is null or disposed. The window's
		/// levels, link manager and access are set from this form each time before it is shown and
		/// brought to the front.
		/// </summary>
		private void btnShowVCA_Click(object sender, System.EventArgs e)
		{
			if(_vcas != null)
			{
                if (_vcas.ControlWindow == null)
                    _vcas.ControlWindow = new frmVCAControls();
                if (_vcas.ControlWindow.IsDisposed || _vcas.ControlWindow.Disposing)
                    _vcas.ControlWindow = new frmVCAControls();
				((frmVCAControls)_vcas.ControlWindow).VCALevels = _vcas;
				((frmVCAControls)_vcas.ControlWindow).LinkManager = _linkManager;
				((frmVCAControls)_vcas.ControlWindow).Access = this._access;

				_vcas.ControlWindow.Show();
				_vcas.ControlWindow.BringToFront();
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_gain != null)
			{
				// Index 0 is "None", so the stored group is the index minus one, and -1 means
				// unassigned.
				_gain.linkGroup = cmbLinkGroup.SelectedIndex-1;
			}
		}

		/// <summary>
		/// Commits typed text. OFF drops the fader to 0, which writes the OFF level through
		/// fdrGain_ValueChanged; a number that differs from the current gain is written to the
		/// block; a number equal to it just rewrites txtGain in the standard format. Text that
		/// doesn't parse is left as typed.
		/// </summary>
		private void txtGain_Leave(object sender, System.EventArgs e)
		{
			if(_localUpdate == false && _gain != null)
			{
				// Upper-casing, then trimming spaces, D and B from both ends, turns "-6.5 dB" into
				// "-6.5" and " off " into "OFF".
				string val = this.txtGain.Text.ToUpper().Trim(new char[]{' ','D','B'});

				// If the fader is already 0, OFF falls through to the parse branch, which fails,
				// so nothing changes.
				if(val == "OFF" && this.fdrGain.Value >0)
				{
					this.fdrGain.Value = 0;
				}
				else
				{
					float gain;

					if(float.TryParse(val,NumberStyles.Float,nfi,out gain))
					{
						if(gain != this._gain.gain)
						{
							// With _localUpdate set, a ValueChanged raised during this write does
							// not write the fader position back over the typed value.
							this._localUpdate = true;
							_gain.gain = gain;
							this._localUpdate = false;
						}
						else
						{
							this.fdrGain_ValueChanged(this,null);
						}
					}
				}
			}
		}

		/// <summary>
		/// Return commits the level without moving focus.
		/// </summary>
		private void txtGain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return || e.KeyCode == Keys.Return)
			{
				txtGain_Leave(sender,e);
			}
		}

		private void txtVCAName1_Leave(object sender, System.EventArgs e)
		{
			// Compares the trimmed text with the stored name and writes only when they differ. The
			// untrimmed text is what gets stored.
			if(_vcas != null && this.txtVCAName1.Text.Trim() != _vcas.getName(0).Trim())
			{
				_vcas.setName(0,txtVCAName1.Text,false);
			}
		}

		private void txtVCAName1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return || e.KeyCode == Keys.Return)
			{
				txtVCAName1_Leave(sender,e);
			}
		}

		private void txtVCAName2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return || e.KeyCode == Keys.Return)
			{
				txtVCAName2_Leave(sender,e);
			}
		}

		private void txtVCAName3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return || e.KeyCode == Keys.Return)
			{
				txtVCAName3_Leave(sender,e);
			}
		}

		private void txtVCAName4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return || e.KeyCode == Keys.Return)
			{
				txtVCAName4_Leave(sender,e);
			}
		}

		private void txtVCAName4_Leave(object sender, System.EventArgs e)
		{
			// Same rule for slot 3: write only when the trimmed text differs from the stored name.
			if(_vcas != null && txtVCAName4.Text.Trim() != _vcas.getName(3).Trim())
			{
				_vcas.setName(3,txtVCAName4.Text,false);
			}
		}

		private void txtVCAName2_Leave(object sender, System.EventArgs e)
		{
			if(_vcas != null && this.txtVCAName2.Text.Trim() != _vcas.getName(1).Trim())
			{
				_vcas.setName(1,txtVCAName2.Text,false);
			}
		}

		private void txtVCAName3_Leave(object sender, System.EventArgs e)
		{
			if(_vcas != null && this.txtVCAName3.Text.Trim() != _vcas.getName(2).Trim())
			{
				_vcas.setName(2,txtVCAName3.Text,false);
			}
		}

        /// <summary>
        /// Writes the box state straight to the block; _gain_onSubPresetSelectedChange sets the box
        /// back from the model.
        /// </summary>
        private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
        {
            if (_gain != null)
            {
                _gain.SubPresetSelected = chkSubPreset.Checked;
            }
        }
		#endregion GUI event hanlders
	}//end gain control
}//end name space
