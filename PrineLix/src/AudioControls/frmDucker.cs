/*
 * Binds one ducker DSP function to a small dialog and keeps the two in step in both directions.
 * Setting Ducker, DeviceAccess or linkManager swaps event subscriptions from the old object to the
 * new one. Each model event lands in a handler that re-posts itself to the UI thread and copies
 * one value into its text box, scroll bar or radio button. User actions (scrolling, checking,
 * leaving a text box, the right-click menu) write values straight back to the ducker. The refresh
 * handlers do nothing until the window handle exists, so OnHandleCreated performs the first full
 * fill. Copy and paste go through a shared software clipboard that is locked around each use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

using ImageLibrary;

namespace PrineLix.AudioControls
{
    /// <summary>
    /// The UI control panel for the Ducker DSP function.
    /// </summary>
    public class frmDucker : System.Windows.Forms.Form
    {
        /// <summary>
        /// The DSP function shown and edited by this form; null until the Ducker property is set,
        /// and every handler checks it before use.
        /// </summary>
        duckerFunc _ducker;
        /// <summary>
        /// Decides which controls are enabled and whether the right-click menu appears; set through
        /// DeviceAccess.
        /// </summary>
        deviceAccess _access;
        /// <summary>
        /// Supplies link group names for cmbLinkGroup and the group shown by linkGroupIcon1; set
        /// through linkManager.
        /// </summary>
        DalvitraLinkManager _linkManager;

        /// <summary>
        /// Designer container that owns toolTip1; Dispose uses its non-null state as the condition
        /// for detaching from the ducker and access objects.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton rbtnProgram;
        private System.Windows.Forms.RadioButton rbtnLowPriority;
        private System.Windows.Forms.RadioButton rbtnHighPriority;
        private System.Windows.Forms.RadioButton rbtnFilibuster;
        private DisplayControls.ledselectBtn btnBypass;
        private System.Windows.Forms.CheckBox chkSubPreset;
        private System.Windows.Forms.VScrollBar vsbDepth;
        private System.Windows.Forms.TextBox txtDepth;
        private System.Windows.Forms.VScrollBar vsbRelease;
        private System.Windows.Forms.TextBox txtRelease;
        private System.Windows.Forms.VScrollBar vsbTrigger;
        private System.Windows.Forms.TextBox txtTrigger;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DisplayControls.Indicator indInput;
        private System.Windows.Forms.ComboBox cmbLinkGroup;
        private DisplayControls.linkGroupIcon linkGroupIcon1;
        private DisplayControls.DalvitraLogo dalvitraLogo1;
        private System.Windows.Forms.CheckBox ckDuckAtMixer;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
		public frmDucker()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Background and icon come from the shared image library rather than the designer
            // resources.
            this.BackgroundImage = Images.getGrayBackground();

            // These two tooltips are set here in code, while the high priority tooltip is set
            // inside InitializeComponent.
            toolTip1.SetToolTip(this.rbtnFilibuster, "Signal Present on this input channel attenuates all other inputs set to \"Ducked Program\".  Also it will fully mute any other Filibuster Channel.  Only one Filibuster channel is allowed to be above its threshold at any given time, the rest are fully attenuated.  The filibuster input does not allow other signals to return to normal until half a second after it has fallen below its threshold.");
            toolTip1.SetToolTip(this.rbtnLowPriority, "Signal Present on this input channel (above the Trigger Threshold) attenuates all other inputs set to \"Ducked Program\" to their Depth.  Also a signal present on this input will fully attenuate all filibuster inputs excluding a filibuster input which is currently above its trigger threshold.");
            this.Icon = Images.getDalvitraIcon();

			//
			// Help System
			//
			this.helpProvider1.HelpNamespace = "PSSNEHelp.chm";

			//Form
			helpProvider1.SetHelpKeyword(this, "DSP Func: Ducker");
			// KeywordIndex makes F1 open the help index at the keyword rather than a topic page.
			helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			helpProvider1.SetShowHelp(this, true);

			// Only direct children of the form are covered; controls nested inside other controls
			// keep no help keyword.
			for(int ndx=0; ndx<this.Controls.Count; ndx++)
			{
				helpProvider1.SetHelpKeyword(this.Controls[ndx], "DSP Func: Ducker");
				helpProvider1.SetHelpNavigator(this.Controls[ndx], HelpNavigator.KeywordIndex);
				helpProvider1.SetShowHelp(this.Controls[ndx], true);
			}
		}



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Detaching happens only on an explicit Dispose, not from the finalizer path.
            if( disposing )
            {
                if (components != null) 
                {
                    // Assigning null runs the property setters, which unsubscribe this form's
                    // handlers so the access and ducker objects stop calling into a disposed form.
                    DeviceAccess = null;
                    Ducker = null;
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The refresh handlers all return early while IsHandleCreated is false, so properties set
        /// before the form is shown only subscribe; this override does the first real fill.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The link combo is filled before _initDisplay because _ducker_onLinkChange selects an
            // index in it and skips the selection when the list is still empty.
            _ducker_onLinkNameChange();
            _initDisplay();
        }

        /// <summary>
        /// Builds a fresh context menu on each right click; the menu items call the ducker
        /// directly.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                // The menu needs the ducker, an access object and the shared clipboard; without
                // any of them a right click does nothing.
                if(_access != null && _ducker != null && clipboard.SoftwareClipboard != null)
                {
                    // Any one of the three broad access flags, or control of this ducker's channel
                    // type, is enough to show the menu.
                    if( _access.Audio_Only_Access ||
                        _access.Full_Access ||
                        _access.Audio_Parameter_Access ||
                        _access.Chan_Control(_ducker.ChannelType)  )
                    {
                        ContextMenuStrip menu = new ContextMenuStrip();
                        if(_ducker.SupportsBypass)
                        {
                            ToolStripMenuItem bypassMenu = new ToolStripMenuItem("Bypass",null,onBypassClick);
                            bypassMenu.Checked = _ducker.Bypass;
                            menu.Items.Add(bypassMenu);
                        }

                        if(_ducker.SubPresetSupported)
                        {
                            ToolStripMenuItem subpre = new ToolStripMenuItem("Selected for sub-preset",null,onSubPreAddClick);
                            subpre.Checked = _ducker.SubPresetSelected;

                            ToolStripSeparator tss = new ToolStripSeparator();
                            menu.Items.Add(subpre);
                            menu.Items.Add(tss);
                        }

                        ToolStripMenuItem copyItem = new ToolStripMenuItem("Copy Function",null,onCopyClick);
                        ToolStripMenuItem pasteItem = new ToolStripMenuItem("Paste Function",null,onPasteClick);

                        menu.Items.Add(copyItem);

                        // Paste is offered only when the clipboard holds a DSP function whose type
                        // string matches this ducker's type, so a different function type can
                        // never be pasted here.
                        if(clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
                        {
                            if(clipboard.SoftwareClipboard.ClipboardString2 == _ducker.type.ToString())
                            {
                                menu.Items.Add(pasteItem);
                            }
                        }

                        // Mouse coordinates are client-relative, so they are converted to screen
                        // coordinates for the menu.
                        menu.Show(PointToScreen(new Point(e.X,e.Y)));
                    }
                }
            }
        }

        /// <summary>
        /// Flips bypass on the model; the checkbox follows when the ducker raises onBypassChange.
        /// </summary>
        void onBypassClick(object sender, EventArgs e)
        {
            if(_ducker != null) _ducker.Bypass = !_ducker.Bypass;
        }
        void onSubPreAddClick(object sender, EventArgs e)
        {
            if(_ducker != null) _ducker.SubPresetSelected = !_ducker.SubPresetSelected;
        }
        /// <summary>
        /// Serializes the ducker as UTF-8 into a new clipboard stream, then tags it with the two
        /// strings that OnMouseUp checks before it offers Paste.
        /// </summary>
        void onCopyClick(object sender, EventArgs e)
        {
            if(_ducker != null && clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                _ducker.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(),new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _ducker.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }

        }
        /// <summary>
        /// Loads the clipboard stream into this ducker under the clipboard lock; the finally block
        /// releases the lock even if loading throws.
        /// </summary>
        void onPasteClick(object sender, EventArgs e)
        {
            if(_ducker != null && clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    _ducker.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(),true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

        /// <summary>
        /// Draws the meter scale labels beside indInput and the section titles above each control
        /// group. The label text depends on the ducker's meter type, so _ducker_onMeterTypeChange
        /// calls Invalidate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using(Font reg = new Font("Microsoft Sans Serif",9,FontStyle.Regular,GraphicsUnit.Pixel))
            {
                using(SolidBrush black = new SolidBrush(Color.Black))
                {
                    if(_ducker != null)
                    {
                        // An unknown meter type, or a null ducker, draws no scale labels.
                        switch(_ducker.MeterType)
                        {
                            default:
                                break;
                            // Six labels at 20 dB steps. The y position is Top + (Height/10)*k*2
                            // plus an offset that shrinks by 2 per step. With the designer height
                            // of 212, Height/10 = 21 by integer division, so the labels sit at
                            // Top+4, 44, 84, 124, 164 and 204.
                            case CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
                                e.Graphics.DrawString("Input",reg,black,(float)indInput.Location.X-5,(float)indInput.Location.Y-16);
                                e.Graphics.DrawString("+20",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*0)*(2))+4);
							    e.Graphics.DrawString("  0",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(1))*(2))+2);
							    e.Graphics.DrawString("-20",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(2))*(2))+0);
							    e.Graphics.DrawString("-40",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(3))*(2))-2);
							    e.Graphics.DrawString("-60",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(4))*(2))-4);
							    e.Graphics.DrawString("-80",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(5))*(2))-6);
                                break;
                            // The dBFS labels are the dBu labels minus 20, the same offset
                            // _ducker_onThresholdChange applies to the threshold text.
                            case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
                                e.Graphics.DrawString("Input",reg,black,(float)indInput.Location.X-5,(float)indInput.Location.Y-16);
                                e.Graphics.DrawString("  0",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*0)*(2))+4);
							    e.Graphics.DrawString("-20",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(1))*(2))+2);
							    e.Graphics.DrawString("-40",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(2))*(2))+0);
							    e.Graphics.DrawString("-60",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(3))*(2))-2);
							    e.Graphics.DrawString("-80",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(4))*(2))-4);
							    e.Graphics.DrawString("-100",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(5))*(2))-6);
                                break;
                            // The VU labels are the dBu labels minus 4, matching the VU threshold
                            // offset.
                            case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
                                e.Graphics.DrawString("Input",reg,black,(float)indInput.Location.X-5,(float)indInput.Location.Y-16);
                                e.Graphics.DrawString("+16",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*0)*(2))+4);
							    e.Graphics.DrawString(" -4",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(1))*(2))+2);
							    e.Graphics.DrawString("-24",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(2))*(2))+0);
							    e.Graphics.DrawString("-44",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(3))*(2))-2);
							    e.Graphics.DrawString("-64",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(4))*(2))-4);
							    e.Graphics.DrawString("-84",reg,black,(float)indInput.Right+2,(float)indInput.Top+(((indInput.Height/10)*(5))*(2))-6);
                                break;
                        }
                    }
                }
            }

            // The title uses a point-sized font while the subtitles use pixel sizes, so the two
            // scale differently with DPI.
            using(Font subTitle = new Font("Microsoft Sans Serif",12,FontStyle.Bold,GraphicsUnit.Pixel))
            {
                using(Font title = new Font("Microsoft Sans Serif",14,FontStyle.Bold,GraphicsUnit.Point,((byte)(0))))
                {
                    using(SolidBrush midnight = new SolidBrush(Color.MidnightBlue))
                    {
                        // Each subtitle is placed relative to its control's location, so moving a
                        // control in the designer moves its caption too.
                        e.Graphics.DrawString("Trigger Threshold",subTitle,midnight,(float)txtTrigger.Location.X-0,(float)txtTrigger.Location.Y-15);
                        e.Graphics.DrawString("Ducking Release",subTitle,midnight,(float)txtRelease.Location.X-0,(float)txtRelease.Location.Y-15);
                        e.Graphics.DrawString("Ducking Depth",subTitle,midnight,(float)txtDepth.Location.X-0,(float)txtDepth.Location.Y-15);
                        e.Graphics.DrawString("Ducking Type",subTitle,midnight,(float)rbtnHighPriority.Location.X+5,(float)rbtnHighPriority.Location.Y-17);
                        e.Graphics.DrawString("Link Group", subTitle,midnight,(float)cmbLinkGroup.Location.X+17,(float)cmbLinkGroup.Location.Y-15);
                        e.Graphics.DrawString("Ducker",title,midnight,2,2);
                    }
                }
            }


           
            // base.OnPaint runs last, so Paint event subscribers draw over these labels.
            base.OnPaint(e);
        }

        /// <summary>
        /// Sets/Gets the device access object for this contro.  This controls
        /// what editing access is allowed to the user of the software.
        /// </summary>
        public deviceAccess DeviceAccess
        {
            // Unsubscribes from the old access object first, so a replaced object no longer drives
            // this form.
            set
            {
                if(_access != null) _access.AccessChange -=new CalmeVan.Delegates.delegateUIEvent(_access_AccessChange);
                _access = value;
                if(_access != null) 
                {
                    // The display is refreshed before subscribing; _initDisplay does nothing if
                    // there is no ducker or handle yet.
                    _initDisplay();
                    _access.AccessChange += new CalmeVan.Delegates.delegateUIEvent(_access_AccessChange);
                }
            }
            get{return _access;}
        }

        /// <summary>
        /// Runs when access rights change. It is re-posted to the UI thread if needed, then enables
        /// or disables every editing control according to channel control for this ducker's channel
        /// type.
        /// </summary>
        private void _access_AccessChange()
        {
            if(_access == null || _ducker == null || IsHandleCreated == false || IsDisposed == true) return;

            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same handler on the UI thread and returns at once, so the
                // access object's thread never waits on the form.
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_access_AccessChange));
                return;
            }

            bool isEditable = _access.Chan_Control(this._ducker.ChannelType);
            // Called first so the scroll bars and text boxes get enable states that fit both the
            // ducker type and the new access.
            _ducker_onTypeChange();

            rbtnFilibuster.Enabled		= isEditable;
            rbtnHighPriority.Enabled		= isEditable;
            rbtnLowPriority.Enabled		= isEditable;
            rbtnProgram.Enabled			= isEditable;
            btnBypass.Enabled					= isEditable;
            cmbLinkGroup.Enabled                = isEditable;
        }

        /// <summary>
        /// The ducker that this UI control panel is to control.
        /// </summary>
        public duckerFunc Ducker
        {
            // Detaches all nine handlers from the previous ducker before replacing it. Otherwise
            // the old ducker would keep updating this form with its own values.
            set
            {
                if (_ducker!=null)
                {
                    _ducker.onBypassChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onBypassChange);
                    _ducker.onDepthChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onDepthChange);
                    _ducker.onMeterChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onMeterChange);
                    _ducker.onReleaseChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onReleaseChange);
                    _ducker.onThresholdChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onThresholdChange);
                    _ducker.onSubPresetSelectedChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onSubPresetSelectedChange);
                    _ducker.onTypeChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onTypeChange);
                    _ducker.linkGroupChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onLinkChange);
                    _ducker.onMeterTypeChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onMeterTypeChange);
                }
                _ducker=value;
                if (_ducker!=null)
                {
                    // Fills every control from the new ducker before subscribing; nothing happens
                    // until the handle exists, in which case OnHandleCreated does it.
                    _initDisplay();

                    //----------------------------------------------------------------------------
                    _ducker.onBypassChange				+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onBypassChange);
                    _ducker.onDepthChange					+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onDepthChange);
                    _ducker.onMeterChange					+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onMeterChange);
                    _ducker.onReleaseChange				+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onReleaseChange);
                    _ducker.onThresholdChange			+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onThresholdChange);
                    _ducker.onSubPresetSelectedChange	+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onSubPresetSelectedChange);
                    _ducker.onTypeChange					+= new CalmeVan.Delegates.delegateUIEvent(_ducker_onTypeChange);
                    _ducker.linkGroupChange              += new CalmeVan.Delegates.delegateUIEvent(_ducker_onLinkChange);
                    _ducker.onMeterTypeChange            += new CalmeVan.Delegates.delegateUIEvent(_ducker_onMeterTypeChange);
                }
            }
            get
            {
                return _ducker;
            }
        }

        /// <summary>
        /// refreshes the threshold display and repaints the form
        /// </summary>
        void _ducker_onMeterTypeChange()
        {
            // Changing meter type changes the units of the threshold text and the scale labels, so
            // both are redrawn.
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onMeterTypeChange));
                return;
            }

            _ducker_onThresholdChange();
            Invalidate();
        }

        public DalvitraLinkManager linkManager
        {
            // Subscribes to name changes on each link group the manager reports; the old manager's
            // groups are detached by walking its current group count.
            set
            {
                if(_linkManager != null)
                {
                    for( int lgc = 0 ; lgc < _linkManager.NumberLinkGroups; lgc ++)
                    {
                        _linkManager.getLinkGroup(lgc).onNameChange -= new CalmeVan.Delegates.delegateUIEvent(_ducker_onLinkNameChange);
                    }
                }
                _linkManager = value;
                if(_linkManager != null)
                {
                    // The combo is rebuilt from the new manager's names before subscribing to name
                    // changes.
                    _ducker_onLinkNameChange();
                    for (int lgc = 0; lgc < _linkManager.NumberLinkGroups; lgc++)
                    {
                        _linkManager.getLinkGroup(lgc).onNameChange += new CalmeVan.Delegates.delegateUIEvent(_ducker_onLinkNameChange);
                    }
                }
            }
            get
            {
                return _linkManager;
            }

        }

        /// <summary>
        /// Shows the ducker type and enables only the controls that type uses. It needs both the
        /// ducker and the access object, and does nothing without either.
        /// </summary>
        void _ducker_onTypeChange()
        {
            if (IsHandleCreated == false || IsDisposed == true || _ducker == null || _access == null)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onTypeChange));
                return;
            }


            ckDuckAtMixer.Checked = _ducker.DuckAtMixer;
            // Mixer ducking limits the release bar to values 0..4. Through Release = 7 - value
            // that allows only Release 3..7, that is 50 ms/dB to 1 s/dB.
            vsbRelease.Maximum = _ducker.DuckAtMixer ? 4 : 7;

            // Checking a radio button here raises its CheckedChanged handler, which writes the
            // same type back to the ducker.
            if(_access.Chan_Control(_ducker.ChannelType) == true)
            {
                switch (_ducker.duckerType)
                {
                    // Trigger types use the threshold but not depth or release.
                    case duckerFunc.DUCKERTYPE.HIGHPRIORITY:					
                        rbtnHighPriority.Checked	= true;
                        vsbDepth.Enabled 				= false;
                        txtDepth.Enabled				= false;
                        vsbRelease.Enabled			= false;
                        txtRelease.Enabled			= false;
                        vsbTrigger.Enabled				= true;
                        txtTrigger.Enabled			= true;
                        break;
                    case duckerFunc.DUCKERTYPE.LOWPRIORITY:
                        rbtnLowPriority.Checked		= true;
                        vsbDepth.Enabled 				= false;
                        txtDepth.Enabled				= false;
                        vsbRelease.Enabled			= false;
                        txtRelease.Enabled			= false;
                        vsbTrigger.Enabled			= true;
                        txtTrigger.Enabled				= true;
                        break;
                    // A filibuster uses release as well as trigger, but not depth.
                    case duckerFunc.DUCKERTYPE.FILIBUSTER:
                        rbtnFilibuster.Checked		= true;
                        vsbDepth.Enabled 				= false;
                        txtDepth.Enabled				= false;
                        vsbRelease.Enabled			= true;
                        txtRelease.Enabled			= true;
                        vsbTrigger.Enabled			= true;
                        txtTrigger.Enabled			= true;
                        break;
                    // A ducked program channel is attenuated rather than triggering, so it uses
                    // depth and release but not the threshold.
                    case duckerFunc.DUCKERTYPE.PROGRAM:
                        rbtnProgram.Checked			= true;
                        vsbDepth.Enabled 				= true;
                        txtDepth.Enabled				= true;
                        vsbRelease.Enabled			= true;
                        txtRelease.Enabled			= true;
                        vsbTrigger.Enabled			= false;
                        txtTrigger.Enabled				= false;
                        break;
                }
            }
            else
            {
                // Without channel control every value editor is disabled; the radio buttons keep
                // whatever _access_AccessChange set.
                vsbDepth.Enabled		= false;
                txtDepth.Enabled		= false;
                vsbRelease.Enabled		= false;
                txtRelease.Enabled		= false;
                vsbTrigger.Enabled		= false;
                txtTrigger.Enabled		= false;
            }
        }

        /// <summary>
        /// Pulls every displayed value from the ducker in one pass; used after a handle, ducker or
        /// access object appears.
        /// </summary>
        void _initDisplay()
        {
            if(IsHandleCreated == true && _ducker != null)
            {
                _ducker_onBypassChange();
                _ducker_onDepthChange();
                _ducker_onReleaseChange();
                _ducker_onSubPresetSelectedChange();
                _ducker_onThresholdChange();
                _ducker_onTypeChange();
                _access_AccessChange();
                _ducker_onLinkChange();
                // The mixer ducking checkbox is shown only on input channels whose ducker reports
                // mixer ducking support.
                ckDuckAtMixer.Visible = _ducker.ChannelType == CHANNEL_TYPE.INPUT && _ducker.SupportsDuckingAtMixer;
            }
        }
        /// <summary>
        /// Threshold is held in dBu. The text shows dBu, dBu-20 as dBFS, or dBu-4 as VU. The bar
        /// value is 100-(Threshold+80) = 20-Threshold, so the top (0) is +20 dBu and 100 is -80
        /// dBu. Example: Threshold -10 gives bar 30 and "-30dBFS" or "-14 VU".
        /// </summary>
        void _ducker_onThresholdChange()
        {
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onThresholdChange));
                return;
            }

            switch(_ducker.MeterType)
            {
                case CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
                    txtTrigger.Text = _ducker.Threshold + " dBu";
                    break;
                case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
                    txtTrigger.Text = (_ducker.Threshold-20) + "dBFS";
                    break;
                case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
                    txtTrigger.Text = (_ducker.Threshold-4) + " VU";
                    break;
            }

            // Assumes Threshold stays within -80..+20 so that the value fits the bar's default
            // 0..100 range.
            vsbTrigger.Value = 100-(_ducker.Threshold + 80);
        }
        /// <summary>
        /// Release is an index 0..7 into a fixed table of ms-per-dB rates. The bar is inverted,
        /// value = 7 - Release, so that up means slower.
        /// </summary>
        void _ducker_onReleaseChange()
        {
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onReleaseChange));
                return;
            }


            switch (_ducker.Release)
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
                    txtRelease.Text = "1 s/dB";
                    break;
            }

            // The value is clamped because the bar's Maximum may be 4 under mixer ducking.
            // Example: Release 1 gives 6, clamped to 4, while the text still reads "10 ms/dB".
            int value = 7-_ducker.Release;
            if(value < vsbRelease.Minimum)
            {
                vsbRelease.Value = vsbRelease.Minimum;
            }
            else if(value > vsbRelease.Maximum)
            {
                vsbRelease.Value = vsbRelease.Maximum;
            }
            else
            {
                vsbRelease.Value = value;
            }
        }
        void _ducker_onMeterChange()
        {
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onMeterChange));
                return;
            }


            // Offsets the level by 80 so that -80 maps to meter 0 and +20 to the meter maximum of
            // 100. The cast truncates toward zero, so -12.7 becomes -12 and shows 68.
            indInput.Value = ((int)_ducker.Level+80);
        }
        void _ducker_onDepthChange()
        {
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onDepthChange));
                return;
            }

            // Depth 31 or more is shown as -Inf with the bar at its top (0). Otherwise the bar is
            // 31 - Depth, so 10 dB gives bar 21.
            if(_ducker.Depth >= 31)
            {
                txtDepth.Text = "-Inf";
                vsbDepth.Value = 0;
            }else
            {
                txtDepth.Text = _ducker.Depth + " dB";
                vsbDepth.Value = 31 - _ducker.Depth;
            }
        }

        void _ducker_onBypassChange()
        {
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onBypassChange));
                return;
            }

            // If this changes Checked, btnBypass_CheckedChanged writes the same value back to the
            // ducker.
            btnBypass.Checked = _ducker.Bypass;
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            if(_ducker != null)
            {
                // Saves where the form was on the ducker, so a later panel for the same ducker can
                // reopen there.
                _ducker.ctrlLocation = this.Location;
            }
            base.OnClosing(e);
        }
        void _ducker_onSubPresetSelectedChange()
        {
            if(_ducker == null || IsHandleCreated == false || IsDisposed == true) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onSubPresetSelectedChange));
                return;
            }
            if(_ducker != null) chkSubPreset.Checked = _ducker.SubPresetSelected;
        }

        //------------------------------------
        #region Actions
        private void vsbTrigger_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Inverse of the display mapping: Threshold = 20 - value, so bar 30 sets -10 dBu.
            if(_ducker != null) _ducker.Threshold = 100-vsbTrigger.Value-80; 
        }
        private void vsbRelease_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Inverse of the release mapping: bar 0 gives the slowest setting (Release 7, 1 s/dB).
            if(_ducker != null) _ducker.Release = 7-vsbRelease.Value;
        }
        private void vsbDepth_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Bar 0 gives Depth 31, which the display shows as -Inf.
            if(_ducker != null) _ducker.Depth = 31-vsbDepth.Value;
        }
        private void btnBypass_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_ducker != null) _ducker.Bypass = btnBypass.Checked;
        }
        private void chkSubPreset_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_ducker != null) _ducker.SubPresetSelected = chkSubPreset.Checked;
        }
        /// <summary>
        /// Unchecking a radio button also raises CheckedChanged, so only the newly checked button
        /// sets the type.
        /// </summary>
        private void rbtnHighPriority_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_ducker != null && rbtnHighPriority.Checked) 
                _ducker.duckerType = duckerFunc.DUCKERTYPE.HIGHPRIORITY;
        }
        private void rbtnLowPriority_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_ducker != null && rbtnLowPriority.Checked) 
                _ducker.duckerType = duckerFunc.DUCKERTYPE.LOWPRIORITY;
        }
        private void rbtnFilibuster_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_ducker != null && rbtnFilibuster.Checked) 
                _ducker.duckerType= duckerFunc.DUCKERTYPE.FILIBUSTER;
        }
        private void rbtnProgram_CheckedChanged(object sender, System.EventArgs e)
        {
            if(_ducker != null && rbtnProgram.Checked) 
                _ducker.duckerType = duckerFunc.DUCKERTYPE.PROGRAM;
        }
        /// <summary>
        /// Parses a typed threshold in the current meter's units and converts it back to dBu. Only
        /// digits, '.' and '-' are kept, so "-30dBFS" becomes "-30", and +20 sets -10 dBu.
        /// </summary>
        private void txtTrigger_Leave(object sender, System.EventArgs e)
        {
            if (_ducker!=null)
            {
                string strTrigger = "";
                string s =txtTrigger.Text;
                
                try
                {					
                    for (int i = 0 ; i < s.Length ; i ++)
                    {
                        if ((s[i] >= '0')&&(s[i] <= '9')||(s[i]=='.')||(s[i]=='-'))
                            strTrigger+=s[i].ToString();
                    }

                    // An empty result or one containing '.' (for example "1.5") makes int.Parse
                    // throw; the catch then restores the text from the current threshold.
                    int value = int.Parse(strTrigger);
                    switch(_ducker.MeterType)
                    {
                        case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
                            value += 20;
                            break;
                        case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
                            value += 4;
                            break;
                    }
                    _ducker.Threshold = value;
                }catch(Exception){_ducker_onThresholdChange();}
            }
        }
        /// <summary>
        /// Enter commits the typed threshold without moving focus away.
        /// </summary>
        private void txtTrigger_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode==Keys.Enter)
                txtTrigger_Leave(sender, e);
        }

        /// <summary>
        /// Rebuilds the link group list: index 0 is "None" and group n sits at index n+1. The
        /// ducker's current group is then reselected.
        /// </summary>
        void _ducker_onLinkNameChange()
        {
            if(IsHandleCreated == false || IsDisposed == true || _linkManager == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onLinkNameChange));
                return;
            }

            cmbLinkGroup.Items.Clear();

            cmbLinkGroup.Items.Add("None");

            if(_linkManager != null)
            {
                for(int lgc = 0 ; lgc < _linkManager.NumberLinkGroups ; lgc ++)
                {
                    cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(lgc).Name);
                }
            }

            // linkGroup -1 means no group and selects "None". A group number beyond the list also
            // falls back to "None".
            if(_ducker != null && _ducker.linkGroup+1 < cmbLinkGroup.Items.Count)
            {
                cmbLinkGroup.SelectedIndex = _ducker.linkGroup+1;
            }else
            {
                cmbLinkGroup.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// Selects the ducker's link group in the combo and shows its icon, but only when that
        /// index exists in the current list.
        /// </summary>
        void _ducker_onLinkChange()
        {
            if(IsHandleCreated == false || IsDisposed == true || _ducker == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_ducker_onLinkChange));
                return;
            }

            if(_ducker.linkGroup+1 < cmbLinkGroup.Items.Count)
            {
                cmbLinkGroup.SelectedIndex = _ducker.linkGroup+1;
                linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_ducker.linkGroup));
            }
        }

        /// <summary>
        /// Index 0 ("None") becomes linkGroup -1; setting SelectedIndex in the refresh handlers
        /// also comes through here.
        /// </summary>
        private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_ducker != null)
            {
                _ducker.linkGroup = cmbLinkGroup.SelectedIndex-1;
            }
        }

        private void ckDuckAtMixer_CheckedChanged(object sender, EventArgs e)
        {
            if(_ducker != null)
            {
                _ducker.DuckAtMixer = ckDuckAtMixer.Checked;
            }
        }

        private void txtDepth_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value, so either test catches the key.
            if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                txtDepth_Leave(null, null);
            }
        }

        /// <summary>
        /// Parses typed depth after trimming spaces and the letters D and B from both ends of the
        /// uppercased text. "10 dB" becomes 10; "-Inf" fails to parse and is left as typed.
        /// </summary>
        private void txtDepth_Leave(object sender, EventArgs e)
        {
            int value;
            if(int.TryParse(txtDepth.Text.ToUpper().Trim(' ', 'D', 'B'), out value))
            {
                // An unchanged value is re-rendered instead, which normalizes text such as "10"
                // back to "10 dB".
                if(value != _ducker.Depth)
                {
                    _ducker.Depth = value;
                }
                else
                {
                    _ducker_onDepthChange();
                }
            }
        }
        #endregion
        //------------------------------------

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDucker));
            this.rbtnProgram = new System.Windows.Forms.RadioButton();
            this.rbtnLowPriority = new System.Windows.Forms.RadioButton();
            this.rbtnHighPriority = new System.Windows.Forms.RadioButton();
            this.rbtnFilibuster = new System.Windows.Forms.RadioButton();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.vsbDepth = new System.Windows.Forms.VScrollBar();
            this.txtDepth = new System.Windows.Forms.TextBox();
            this.vsbRelease = new System.Windows.Forms.VScrollBar();
            this.txtRelease = new System.Windows.Forms.TextBox();
            this.vsbTrigger = new System.Windows.Forms.VScrollBar();
            this.txtTrigger = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckDuckAtMixer = new System.Windows.Forms.CheckBox();
            this.btnBypass = new PrineLix.DisplayControls.ledselectBtn();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.indInput = new PrineLix.DisplayControls.Indicator(true, false);
            this.SuspendLayout();
            // 
            // rbtnProgram
            // 
            this.rbtnProgram.BackColor = System.Drawing.Color.Transparent;
            this.rbtnProgram.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbtnProgram.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rbtnProgram.Location = new System.Drawing.Point(6, 115);
            this.rbtnProgram.Name = "rbtnProgram";
            this.rbtnProgram.Size = new System.Drawing.Size(154, 19);
            this.rbtnProgram.TabIndex = 19;
            this.rbtnProgram.Text = "Ducked Program";
            this.rbtnProgram.UseVisualStyleBackColor = false;
            this.rbtnProgram.CheckedChanged += new System.EventHandler(this.rbtnProgram_CheckedChanged);
            // 
            // rbtnLowPriority
            // 
            this.rbtnLowPriority.BackColor = System.Drawing.Color.Transparent;
            this.rbtnLowPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbtnLowPriority.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rbtnLowPriority.Location = new System.Drawing.Point(6, 75);
            this.rbtnLowPriority.Name = "rbtnLowPriority";
            this.rbtnLowPriority.Size = new System.Drawing.Size(163, 19);
            this.rbtnLowPriority.TabIndex = 18;
            this.rbtnLowPriority.Text = "Low Priority Trigger";
            this.rbtnLowPriority.UseVisualStyleBackColor = false;
            this.rbtnLowPriority.CheckedChanged += new System.EventHandler(this.rbtnLowPriority_CheckedChanged);
            // 
            // rbtnHighPriority
            // 
            this.rbtnHighPriority.BackColor = System.Drawing.Color.Transparent;
            this.rbtnHighPriority.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbtnHighPriority.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rbtnHighPriority.Location = new System.Drawing.Point(6, 55);
            this.rbtnHighPriority.Name = "rbtnHighPriority";
            this.rbtnHighPriority.Size = new System.Drawing.Size(163, 19);
            this.rbtnHighPriority.TabIndex = 17;
            this.rbtnHighPriority.Text = "High Priority Trigger";
            this.toolTip1.SetToolTip(this.rbtnHighPriority, "Signal Present on this input channel attenuates all other inputs\r\nset to \"Ducked P" +
        "rogram\", as well as all other channels set to \"Low Priority\" \r\nto a level of -" +
        "Inf.");
            this.rbtnHighPriority.UseVisualStyleBackColor = false;
            this.rbtnHighPriority.CheckedChanged += new System.EventHandler(this.rbtnHighPriority_CheckedChanged);
            // 
            // rbtnFilibuster
            // 
            this.rbtnFilibuster.BackColor = System.Drawing.Color.Transparent;
            this.rbtnFilibuster.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbtnFilibuster.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rbtnFilibuster.Location = new System.Drawing.Point(6, 95);
            this.rbtnFilibuster.Name = "rbtnFilibuster";
            this.rbtnFilibuster.Size = new System.Drawing.Size(163, 19);
            this.rbtnFilibuster.TabIndex = 29;
            this.rbtnFilibuster.Text = "Filibuster";
            this.rbtnFilibuster.UseVisualStyleBackColor = false;
            this.rbtnFilibuster.CheckedChanged += new System.EventHandler(this.rbtnFilibuster_CheckedChanged);
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSubPreset.Location = new System.Drawing.Point(90, 1);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(128, 17);
            this.chkSubPreset.TabIndex = 190;
            this.chkSubPreset.Text = "Assign to sub-preset";
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // vsbDepth
            // 
            this.vsbDepth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.vsbDepth.LargeChange = 1;
            this.vsbDepth.Location = new System.Drawing.Point(10, 249);
            this.vsbDepth.Maximum = 31;
            this.vsbDepth.Name = "vsbDepth";
            this.vsbDepth.Size = new System.Drawing.Size(14, 20);
            this.vsbDepth.TabIndex = 192;
            this.vsbDepth.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbDepth_Scroll);
            // 
            // txtDepth
            // 
            this.txtDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDepth.Location = new System.Drawing.Point(27, 249);
            this.txtDepth.Name = "txtDepth";
            this.txtDepth.Size = new System.Drawing.Size(107, 20);
            this.txtDepth.TabIndex = 191;
            this.txtDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtDepth, "The amount of attenuation applied to a channel while\r\nit is being ducked");
            this.txtDepth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDepth_KeyDown);
            this.txtDepth.Leave += new System.EventHandler(this.txtDepth_Leave);
            // 
            // vsbRelease
            // 
            this.vsbRelease.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.vsbRelease.LargeChange = 1;
            this.vsbRelease.Location = new System.Drawing.Point(10, 205);
            this.vsbRelease.Maximum = 7;
            this.vsbRelease.Name = "vsbRelease";
            this.vsbRelease.Size = new System.Drawing.Size(14, 20);
            this.vsbRelease.TabIndex = 194;
            this.vsbRelease.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbRelease_Scroll);
            // 
            // txtRelease
            // 
            this.txtRelease.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRelease.Location = new System.Drawing.Point(27, 205);
            this.txtRelease.Name = "txtRelease";
            this.txtRelease.ReadOnly = true;
            this.txtRelease.Size = new System.Drawing.Size(107, 20);
            this.txtRelease.TabIndex = 193;
            this.txtRelease.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRelease, "The amount of time it takes for a channel to return to normal after\r\nit has been" +
        " ducked.");
            // 
            // vsbTrigger
            // 
            this.vsbTrigger.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.vsbTrigger.LargeChange = 1;
            this.vsbTrigger.Location = new System.Drawing.Point(10, 161);
            this.vsbTrigger.Name = "vsbTrigger";
            this.vsbTrigger.Size = new System.Drawing.Size(14, 20);
            this.vsbTrigger.TabIndex = 196;
            this.vsbTrigger.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbTrigger_Scroll);
            // 
            // txtTrigger
            // 
            this.txtTrigger.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTrigger.Location = new System.Drawing.Point(27, 161);
            this.txtTrigger.Name = "txtTrigger";
            this.txtTrigger.Size = new System.Drawing.Size(107, 20);
            this.txtTrigger.TabIndex = 195;
            this.txtTrigger.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtTrigger, "The signal level on a Trigger input at which point all ducked program\r\nchannels a" +
        "re attenuated.");
            this.txtTrigger.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTrigger_KeyDown);
            this.txtTrigger.Leave += new System.EventHandler(this.txtTrigger_Leave);
            // 
            // ckDuckAtMixer
            // 
            this.ckDuckAtMixer.BackColor = System.Drawing.Color.Transparent;
            this.ckDuckAtMixer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckDuckAtMixer.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ckDuckAtMixer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckDuckAtMixer.Location = new System.Drawing.Point(12, 328);
            this.ckDuckAtMixer.Name = "ckDuckAtMixer";
            this.ckDuckAtMixer.Size = new System.Drawing.Size(128, 17);
            this.ckDuckAtMixer.TabIndex = 201;
            this.ckDuckAtMixer.Text = "Duck At Mixer(s)";
            this.toolTip1.SetToolTip(this.ckDuckAtMixer, resources.GetString("ckDuckAtMixer.ToolTip"));
            this.ckDuckAtMixer.UseVisualStyleBackColor = false;
            this.ckDuckAtMixer.CheckedChanged += new System.EventHandler(this.ckDuckAtMixer_CheckedChanged);
            // 
            // btnBypass
            // 
            this.btnBypass.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnBypass.BackColor = System.Drawing.SystemColors.Control;
            this.btnBypass.checkedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(150)))));
            this.btnBypass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnBypass.IsBypassButton = true;
            this.btnBypass.Location = new System.Drawing.Point(146, 24);
            this.btnBypass.Name = "btnBypass";
            this.btnBypass.Size = new System.Drawing.Size(62, 24);
            this.btnBypass.TabIndex = 55;
            this.btnBypass.TabStop = false;
            this.btnBypass.Text = "Bypass";
            this.btnBypass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnBypass, "Bypass the Ducker.  If bypassed a ducker can not trigger ducking or be ducked.");
            this.btnBypass.uncheckedColor = System.Drawing.Color.White;
            this.btnBypass.UseVisualStyleBackColor = false;
            this.btnBypass.CheckedChanged += new System.EventHandler(this.btnBypass_CheckedChanged);
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbLinkGroup.Location = new System.Drawing.Point(10, 289);
            this.cmbLinkGroup.MaxLength = 10;
            this.cmbLinkGroup.Name = "cmbLinkGroup";
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(82, 21);
            this.cmbLinkGroup.TabIndex = 198;
            this.cmbLinkGroup.TabStop = false;
            this.cmbLinkGroup.Text = "None";
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(98, 293);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
            this.dalvitraLogo1.TabIndex = 200;
            this.dalvitraLogo1.TabStop = false;
            // 
            // linkGroupIcon1
            // 
            this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
            this.linkGroupIcon1.Location = new System.Drawing.Point(32, 293);
            this.linkGroupIcon1.Name = "linkGroupIcon1";
            this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
            this.linkGroupIcon1.TabIndex = 199;
            // 
            // indInput
            // 
            this.indInput.ClipColor = System.Drawing.Color.Red;
            this.indInput.LedColor = System.Drawing.Color.GreenYellow;
            this.indInput.Location = new System.Drawing.Point(170, 80);
            this.indInput.Maximum = 100;
            this.indInput.Name = "indInput";
            this.indInput.Size = new System.Drawing.Size(14, 212);
            this.indInput.TabIndex = 197;
            this.indInput.TabStop = false;
            this.indInput.Threshold = 80;
            this.indInput.ThresholdColor = System.Drawing.Color.Yellow;
            this.indInput.Value = 0;
            // 
            // frmDucker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(211, 357);
            this.Controls.Add(this.ckDuckAtMixer);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.linkGroupIcon1);
            this.Controls.Add(this.cmbLinkGroup);
            this.Controls.Add(this.indInput);
            this.Controls.Add(this.btnBypass);
            this.Controls.Add(this.vsbTrigger);
            this.Controls.Add(this.txtTrigger);
            this.Controls.Add(this.vsbRelease);
            this.Controls.Add(this.txtRelease);
            this.Controls.Add(this.vsbDepth);
            this.Controls.Add(this.txtDepth);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.rbtnFilibuster);
            this.Controls.Add(this.rbtnProgram);
            this.Controls.Add(this.rbtnLowPriority);
            this.Controls.Add(this.rbtnHighPriority);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmDucker";
            this.Text = "Ducker";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
