/*
 * A WinForms panel that shows one DSP function slot, picked by channel and block index on a
 * DalvitraDSP, and hosts the editor control for whatever function sits there. updateDisplay looks
 * up the function at that slot, or the channel's MIXER function in mixer mode. It removes and
 * disposes the old child controls and adds one matching dspBlock-derived editor, wired with the
 * shared clipboard, access, link manager and other references. A right-click on an empty slot
 * builds a context menu of the function types the DSP supports; picking one calls setFunction, and
 * the DSP's blockChange event then drives updateDisplay to rebuild. Events from the DSP, the
 * function and the link manager are marshalled onto the UI thread with BeginInvoke before the
 * panel refreshes and repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.Remotes;
using PrineLix.DSPControls.DSPBlocks;
using DSPServerConstants = CalmeVan.CalmeVanConstants;

namespace PrineLix.DSPControls
{
    /// <summary>
    /// One panel per DSP slot; it holds at most one hosted block, since MDI_Parent and Clipboard
    /// forward only to Controls[0].
    /// </summary>
    public sealed class DSPpanel : Panel
    {
        /// <summary>
        /// Extra enable test for a menu item, run while the menu is being built; DSPMenuItem ANDs
        /// its result with the "type not already placed" check.
        /// </summary>
        private delegate bool DSPMenuItemPredicate();

        /// <summary>
        /// Height in pixels of the message strip along the bottom edge. It is static, so a change
        /// affects every panel; OnPaint draws the strip in this band and OnMouseUp ignores
        /// right-clicks inside it.
        /// </summary>
        public static int                   MSSGHEIGHT = 10;
        public static int                   MSSGWIDTH  = 30;
        public static System.Drawing.Color  BYPASS_COLOR = Color.FromArgb(255, 255, 150);
        /// <summary>
        /// When set, this image is drawn at the top-left corner of the message strip in place of
        /// the plain MessageBoxColor fill.
        /// </summary>
        public              Bitmap          MsgAreaBitmap   { get; set; }

        /// <summary>
        /// Raised with this panel as sender on every mouse-down and double-click, before the base
        /// handlers run.
        /// </summary>
        public  event       EventHandler    panelSelected;

        private Form                            _mdiParent;
        private bool                            _mixerPanel;
        private System.Drawing.Color            _msgColor;
        /// <summary>
        /// Shared clipboard: its strings tell the context menu what is pasteable, and it is also
        /// handed to each hosted block.
        /// </summary>
        private clipboard                       _clipboard;
        private deviceAccess                    _access;
        private DalvitraDSP                        _dsp;
        private DalvitraDSP[]                      _dsps;
        private DalvitraLinkManager                _linkManager;
        /// <summary>
        /// VCA levels handed only to a gainBlock when the slot holds a GAIN function.
        /// </summary>
        private DSP_Functions.vcaLevels         _vcas;
        /// <summary>
        /// Passed only to a remoteGainBlock, together with _remoteLevel below.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.Remotes.rd8c                    _rd8c;
        private CalmeVan.Dalvitra_Devices.Remotes.remoteLevel             _remoteLevel;
        /// <summary>
        /// Owning device, read by canHaveFBS and canHaveFIR and passed to mixer, ANC and FIR
        /// blocks. When it is not an NERackmountDevice, the peer-channel checks dereference it, so
        /// it has to be set before the FBS or FIR menu items are built.
        /// </summary>
        private DalvitraDevice                     _dev;
        /// <summary>
        /// Function currently shown; assign it through Func so that its event subscriptions move
        /// with it.
        /// </summary>
        private dspFunc                         _func;
        /// <summary>
        /// _channel and _block are this slot's coordinates on the DSP; menu clicks and paste place
        /// functions at them.
        /// </summary>
        private int                             _channel;
        private int                             _block;
        private bool                            _disabled;
        private bool                            _selected;

        /// <summary>
        /// Type parsed from the clipboard each time the context menu opens; DSPMenuItem compares it
        /// with each offered type to decide whether Paste is shown.
        /// </summary>
        private DSPServerConstants.DSPFUNCTIONTYPES _clipboardFuncType;
        /// <summary>
        /// Icon of the enabled menu item whose type matches the clipboard, used as the Paste item's
        /// image; cleared at the start of every OnMouseUp.
        /// </summary>
        private Image                               _clipboardFuncIcon;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// With no dsp assigned, updateDisplay returns at once, so this panel stays an empty
        /// bordered box until dsp is set.
        /// </summary>
        public DSPpanel()
        {
            init();
        }
        /// <summary>
        /// dsp is assigned before the handle exists, so its setter skips updateDisplay, and the
        /// first build happens in OnHandleCreated. Channel and block are written to the fields
        /// directly, which avoids the rebuild the channel setter would trigger.
        /// </summary>
        public DSPpanel(deviceAccess access, DalvitraDSP dsp, int chan, int block)
        {
            init();
            this.dsp = dsp;
            this.access = access;

            _channel = chan;
            _block = block;
        }
        /// <summary>
        /// The tooltip is owned by the components container, so it is created here for both
        /// constructors.
        /// </summary>
        private void init()
        {
            this.components = new System.ComponentModel.Container();
            this.BorderStyle = BorderStyle.None;
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            toolTip1.SetToolTip(this, "Right-click here to select DSP Function Block");
        }

        #region Properties

        /// <summary>
        /// Fill colour of the message strip, used only while MsgAreaBitmap is null; setting it
        /// repaints the panel.
        /// </summary>
        public System.Drawing.Color MessageBoxColor
        {
            get { return _msgColor; }
            set
            {
                _msgColor = value;
                this.Invalidate();
            }
        }
        internal DalvitraDevice Device { get { return _dev; } set { _dev = value; } }
        /// <summary>
        /// Moves the bypass and link-group subscriptions from the old function to the new one, so a
        /// replaced function no longer refreshes this panel. Both events go to _dsp_bypassChange,
        /// which rebuilds and repaints. Assigning null only detaches.
        /// </summary>
        private dspFunc Func
        {
            get { return _func; }
            set
            {
                if (_func != null)
                {
                    _func.onBypassChange -= _dsp_bypassChange;
                    _func.linkGroupChange -= _dsp_bypassChange;
                }
                _func = value;
                if (_func != null)
                {
                    _func.onBypassChange += _dsp_bypassChange;
                    _func.linkGroupChange += _dsp_bypassChange;
                }
            }
        }
        #endregion

        #region Drawing methods
        /// <summary>
        /// Left empty to skip the default erase; OnPaint fills the body and the message strip
        /// itself, which avoids flicker from a double paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            // Give it a border
            Rectangle main_rect = new Rectangle(0, 0, this.Width - 1, this.Height - MSSGHEIGHT - 1);
            // Sizes are one pixel short because DrawRectangle strokes one pixel past the given
            // size. With Height 60, the body outline runs from row 0 to row 49 and the strip
            // occupies rows 50 to 59.
            Rectangle msg_rect = new Rectangle(0, this.Height - MSSGHEIGHT, this.Width - 1, MSSGHEIGHT - 1);
            using (SolidBrush b = new SolidBrush(BackColor))
            {
                using (Pen p = new Pen(Color.Black, 1.0f))
                {
                    // Filled first and outlined second, so the black border stays on top of the
                    // background colour.
                    e.Graphics.FillRectangle(b, main_rect);
                    e.Graphics.DrawRectangle(p, main_rect);
                }
            }

            // Whichever way the strip is painted, the bypass image and link marker below are drawn
            // over it.
            if (MsgAreaBitmap != null)
                e.Graphics.DrawImage(MsgAreaBitmap, msg_rect.Location);
            else
            {
                // Just paint it the plain way
                using (SolidBrush b = new SolidBrush(_msgColor))
                {
                    using (Pen p = new Pen(_msgColor))
                    {
                        // The strip is outlined and filled in the same colour, so its edge pixels
                        // match the fill.
                        e.Graphics.DrawRectangle(p, msg_rect);
                        e.Graphics.FillRectangle(b, msg_rect);
                    }
                }
            }

            // A null Func means an empty slot, which gets only the border and the strip.
            if (Func != null)
            {
                if (Func.Bypass)
                {
                    // The bypass image sits at the strip's origin, on top of the strip background.
                    e.Graphics.DrawImage(ImageLibrary.Images.getBypassButton(true), msg_rect.Location);
                }

                // Draw a Link group if this block has one
                bool checkForVca = (Func.type == DSPServerConstants.DSPFUNCTIONTYPES.GAIN &&
                                    ((gainFunc)Func).vcasEnabled == true);
                // A negative or out-of-range linkGroup means "no group". A gain block with VCAs
                // enabled gets no link marker even if it has a group index. _linkManager is
                // dereferenced here whenever a function is shown, so it must be assigned before
                // such a paint.
                if (Func.linkGroup >= 0 &&
                    Func.linkGroup < _linkManager.NumberLinkGroups &&
                    checkForVca == false)
                {
                    // Draws the group marker in the group's colour, labelled with its index,
                    // inside the message strip.
                    ImageLibrary.Images.drawLinkGroupImage(e.Graphics,
                                                            _linkManager.getLinkGroup(Func.linkGroup).color,
                                                            Func.linkGroup,
                                                            15,
                                                            msg_rect.Location.Y,
                                                            15,
                                                            10);
                    // Draw the border
                    if (Func != null && _linkManager != null && _linkManager.getLinkGroup(Func.linkGroup) != null)
                    {
                        // Redraws the body outline in the link group's colour over the black
                        // border, so linked blocks are marked by their frame too.
                        using (Pen p = new Pen(_linkManager.getLinkGroup(Func.linkGroup).color))
                        {
                            e.Graphics.DrawRectangle(p, main_rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The setter forwards the form only to the first child, cast to dspBlock, which throws if
        /// that child is another control type. Blocks built later take the value in updateDisplay.
        /// </summary>
        public Form MDI_Parent
        {
            get { return _mdiParent; }
            set
            {
                _mdiParent = value;
                if (this.Controls.Count > 0)
                {
                    dspBlock block = (dspBlock)this.Controls[0];
                    block.MDI_Parent = _mdiParent;
                }
            }
        }
        /// <summary>
        /// This is the first build for a panel whose dsp was set before it had a handle.
        /// updateDisplay's BeginInvoke path needs a handle, so building waits until now.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            updateDisplay();
        }

        /// <summary>
        /// Stores the flag and repaints only when the value actually changes.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Pushes the new state to every child. Children that are not dspBlocks make the cast
        /// throw, and that exception is swallowed so the loop continues; the background colour then
        /// follows.
        /// </summary>
        public bool Disabled
        {
            get { return _disabled; }
            set
            {
                if (_disabled != value)
                {
                    _disabled = value;
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        try
                        {
                            dspBlock block = (dspBlock)this.Controls[i];
                            block.Disabled = _disabled;
                        }
                        catch (Exception) { }
                    }
                    updateDisabled();
                }
            }
        }
        /// <summary>
        /// May be reached from a non-UI thread through Disabled, so it re-posts itself to the UI
        /// thread. A disabled panel is grey and an enabled one is white.
        /// </summary>
        private void updateDisabled()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegates.delegateUIEvent(updateDisabled));
                return;
            }
            this.BackColor = _disabled ? Color.Gray : Color.White;
            this.Invalidate();
        }
        #endregion

        #region LAZY MENU BUILDING
        /// <summary>
        /// Builds one menu item and returns whether it should reveal Paste. An item is enabled only
        /// when the function type is not already placed on the channel (block &gt;= 0) and the
        /// optional predicate returns true. It returns true only for an enabled item whose type
        /// matches _clipboardFuncType. In that case it also records the icon for Paste, unless
        /// setIcon is false. Without a click handler, clicking places funcType at this slot.
        /// </summary>
        private bool DSPMenuItem(ToolStripMenuItem parent
                                , DSPServerConstants.DSPFUNCTIONTYPES funcType
                                , string text
                                , Image icon
                                , EventHandler clickFunc = null
                                , DSPMenuItemPredicate enablePredicate = null, bool setIcon = true)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, icon);
            bool isFunctionType = false;
            item.ImageScaling = ToolStripItemImageScaling.None;
            // Looks the function up by type, not by block, so an item is disabled when that type
            // sits anywhere on the channel, not only in this slot.
            dspFunc f = dsp.getFunction(channel, funcType);
            bool isUsed = f != null && f.block >= 0;

            // The predicate runs once, while the menu is built, so its answer reflects the DSP as
            // it was when the menu opened.
            item.Enabled = enablePredicate != null
                         ? enablePredicate.Invoke() && !isUsed
                         : !isUsed;
            // A NONE request, which the crossover items use, is never counted as a paste match.
            if (funcType != DSPServerConstants.DSPFUNCTIONTYPES.NONE &&
                    item.Enabled &&
                    f != null &&
                    _clipboardFuncType == f.type)
            {
                // The Gain w/ VCA item passes false here, so it does not replace the plain Gain
                // icon already recorded for the same GAIN type.
                if (setIcon)
                {
                    _clipboardFuncIcon = icon;
                }
                isFunctionType = true;
            }
            if (clickFunc != null)
            {
                item.Click += clickFunc;
            }
            else
            {
                item.Click += delegate (object sender, EventArgs args)
                {
                    _dsp?.setFunction(funcType, _channel, _block);
                };
            }
            // Name and AccessibleName both carry the display text, so the item can be found by
            // name.
            item.Name = text;
            item.AccessibleName = text;
            parent.DropDownItems.Add(item);
            return isFunctionType;
        }

        /// <summary>
        /// FBS is always allowed on an NERackmountDevice. On other devices it is allowed only while
        /// the output peer channel has no FIR placed; together with canHaveFIR this keeps the two
        /// apart.
        /// </summary>
        private bool canHaveFBS()
        {
            return (Device is NERackmountDevice) || !outputPeerChannelHas(DSPServerConstants.DSPFUNCTIONTYPES.FIR);
        }

        /// <summary>
        /// Finds the DSP that owns PhysicalChannel as an output, converts the channel into that
        /// DSP's numbering and asks whether the function is placed (block &gt;= 0). If there is no
        /// peer DSP, the answer is false, which allows the item.
        /// </summary>
        private bool outputPeerChannelHas(DSPServerConstants.DSPFUNCTIONTYPES Func)
        {
            DalvitraDSP peerDsp = Device.getDSPFromOutChan(PhysicalChannel);
            if (peerDsp != null)
            {
                int chan = peerDsp.translateProtocolChannelNumber(0, PhysicalChannel);
                dspFunc f = peerDsp.getFunction(chan, Func);
                return !(f == null || f.block < 0);
            }
            return false;
        }

        /// <summary>
        /// This mirrors canHaveFBS: FIR is blocked when the input peer channel already has an FBS,
        /// except on an NERackmountDevice.
        /// </summary>
        private bool canHaveFIR()
        {
            return (Device is NERackmountDevice) || !inputPeerChannelHas(DSPServerConstants.DSPFUNCTIONTYPES.FBS);
        }

        /// <summary>
        /// Same lookup as outputPeerChannelHas, but it starts from the input side and passes 1
        /// instead of 0 to the channel translation.
        /// </summary>
        private bool inputPeerChannelHas(DSPServerConstants.DSPFUNCTIONTYPES Func)
        {
            DalvitraDSP peerDsp = Device.getDSPFromInChan(PhysicalChannel);
            if (peerDsp != null)
            {
                int chan = peerDsp.translateProtocolChannelNumber(1, PhysicalChannel);
                dspFunc f = peerDsp.getFunction(chan, Func);
                return !(f == null || f.block<0);
            }
            return false;
        }

        #endregion

        #region External Mouse Events

    /// <summary>
    /// The menu opens only for a right-click above the message strip on an enabled, empty slot
    /// whose device access reports Audio_Only_Access. Occupied slots get no menu from this panel.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
        {
            _clipboardFuncIcon = null;
            bool showMenu = false;
            if (e.Button == System.Windows.Forms.MouseButtons.Right    &&
                dsp                                                    != null &&
                e.Y < (this.Height - MSSGHEIGHT)                       &&
                Disabled == false                                      &&
                dsp.deviceAccess.Audio_Only_Access                     &&
                Func == null)
            {
                // Paste and its separator start hidden and become visible only if some enabled
                // item matches the clipboard's function type.
                ToolStripMenuItem pasteFunc = new ToolStripMenuItem("Paste");
                ToolStripSeparator sep = new ToolStripSeparator();
                pasteFunc.Visible = false;
                sep.Visible = false;

                // The first clipboard string marks the content as a DSP function; the second holds
                // the enum name of its type. When parsing fails, the type falls back to NONE
                // rather than keeping the value left over from an earlier menu.
                if (Clipboard != null && Clipboard.ClipboardString == "DSP Function")
                {
                    pasteFunc.Click += paste_Click;
                    // Get the function
                    if(Enum.TryParse(Clipboard.ClipboardString2, out _clipboardFuncType) == false)
                    {
                        _clipboardFuncType = DSPServerConstants.DSPFUNCTIONTYPES.NONE;
                    }
                }


                // All six submenus are always added to the menu, even if no item ends up in them.
                ToolStripMenuItem dyn = new ToolStripMenuItem("Dynamics");
                ToolStripMenuItem gainMenu = new ToolStripMenuItem("Gain");
                ToolStripMenuItem eqMenu = new ToolStripMenuItem("Equalization");
                ToolStripMenuItem xover = new ToolStripMenuItem("Crossover");
                ToolStripMenuItem dlys = new ToolStripMenuItem("Delays");
                ToolStripMenuItem tools = new ToolStripMenuItem("Tools");


                // Dynamics Functions
                showMenu |= dsp.clipLimiterSupported && 
                            DSPMenuItem(dyn,
                                        DSPServerConstants.DSPFUNCTIONTYPES.CLIPLIM,
                                        "Clip (Brick Wall) Limiter",
                                        ImageLibrary.Images.getClipLim());
                // Because && short-circuits, an unsupported type gets no menu item at all instead
                // of a disabled one, and cannot affect showMenu.
                showMenu |= dsp.limiterSupported && 
                            DSPMenuItem(dyn,
                                        DSPServerConstants.DSPFUNCTIONTYPES.LIMITER,
                                        "Compressor",
                                        ImageLibrary.Images.getLimiterComp());
                showMenu |= dsp.autoLevSupported &&
                            DSPMenuItem(dyn,
                                        DSPServerConstants.DSPFUNCTIONTYPES.AUTOLEVELER,
                                        "AutoLeveler",
                                        ImageLibrary.Images.getAutoLev());
                // ANC is offered only on input channels.
                showMenu |= dsp.ancSupported &&
                            dsp.dspChanType(channel) == CHANNEL_TYPE.INPUT &&
                            DSPMenuItem(dyn,
                                        DSPServerConstants.DSPFUNCTIONTYPES.ANC,
                                        "Ambient Noise Compensator",
                                        ImageLibrary.Images.getANC());
                showMenu |= dsp.duckerSupported &&
                            DSPMenuItem(dyn,
                                        DSPServerConstants.DSPFUNCTIONTYPES.DUCKER,
                                        "Ducker",
                                        ImageLibrary.Images.getDucker());
                showMenu |= dsp.gateSupported &&
                            DSPMenuItem(dyn,
                                        DSPServerConstants.DSPFUNCTIONTYPES.GATE,
                                        "Gate",
                                        ImageLibrary.Images.getGate());

                // Gain Functions
                if (dsp.gainSupported)
                {
                    // Both Gain entries place a GAIN function and then set its vcasEnabled flag:
                    // false here and true for the VCA entry. Because both check the same type,
                    // both grey out once a gain block exists on the channel.
                    showMenu |= DSPMenuItem(gainMenu,
                                            DSPServerConstants.DSPFUNCTIONTYPES.GAIN,
                                            "Gain",
                                            ImageLibrary.Images.getGain(),
                                            delegate(object sender, EventArgs args)
                                             {
                                                if (_dsp != null)
                                                {
                                                    _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.GAIN
                                                                , _channel
                                                                , _block);
                                                    ((gainFunc)(_dsp.getFunction(channel,DSPServerConstants.DSPFUNCTIONTYPES.GAIN))).vcasEnabled = false;
                                                }
                                             },
                                                null);
                    // Passes setIcon false so that a GAIN clipboard still pastes with the plain
                    // Gain icon.
                    showMenu |= dsp.vcaLevelSupported &&
                                DSPMenuItem(gainMenu,
                                            DSPServerConstants.DSPFUNCTIONTYPES.GAIN,
                                            "Gain w/ VCA",
                                            ImageLibrary.Images.getdvca(),
                                            delegate(object sender, EventArgs args)
                                                {
                                                    if (_dsp != null)
                                                    {
                                                        _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.GAIN
                                                                    , _channel
                                                                    , _block);
                                                        ((gainFunc)(_dsp.getFunction(channel,
                                                                    DSPServerConstants.DSPFUNCTIONTYPES.GAIN))).vcasEnabled = true;
                                                    }
                                                },
                                        null, false);
                }
                // Remote gain and WR5 items sit outside the gainSupported check, so they can
                // appear in the Gain submenu on their own.
                showMenu |= dsp.remoteGainSupported &&
                            DSPMenuItem(gainMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.REMOTEGAIN,
                                        "Remote Gain",
                                        ImageLibrary.Images.getRemoteGain());
                showMenu |= dsp.wr5AttenSupported &&
                            DSPMenuItem(gainMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.WR5ATTEN,
                                        "(ne)WR5 Remote Gain",
                                        ImageLibrary.Images.getWR5Atten());

                // Equalization Functions
                showMenu |= dsp.fbsSupported &&
                            dsp.dspChanType(channel) == CHANNEL_TYPE.OUTPUT && 
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.FBS,
                                        "Feedback Suppressor",
                                        ImageLibrary.Images.getFBS(),
                                        delegate(object sender, EventArgs args)
                                     {
                                         // FBS is offered only on output channels, and canHaveFBS
                                         // can still disable it based on the peer input channel.
                                         _dsp?.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.FBS
                                                         , _channel
                                                         , _block);
                                     },
                                    new DSPMenuItemPredicate(canHaveFBS));
                // FIR is offered only on input channels and is gated by canHaveFIR, the mirror of
                // the FBS rule above.
                showMenu |= dsp.firSupported &&
                            dsp.dspChanType(channel) == CHANNEL_TYPE.INPUT &&
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.FIR,
                                        "FIR Filter",
                                        ImageLibrary.Images.getFIR(),
                                        delegate(object sender, EventArgs args)
                                        {
                                            if (_dsp != null)
                                            {
                                                _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.FIR,
                                                                    _channel,
                                                                    _block);
                                                // On a Fulcrum NERackmountDevice, a newly placed FIR
                                                // immediately calls SelectFile(false) and is then
                                                // taken out of bypass.
                                                NERackmountDevice device = _dev as NERackmountDevice;
                                                if (device != null && device.isFulcrum)
                                                {
                                                    firFunc F = _dsp.getFunction(channel, DSPServerConstants.DSPFUNCTIONTYPES.FIR) as firFunc;
                                                    F.SelectFile(false);
                                                    // Show it
                                                    F.Bypass = false;
                                                }
                                            }
                                        },
                                        new DSPMenuItemPredicate(canHaveFIR));
                showMenu |= dsp.geq28Supported &&
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.GEQ28,
                                        "Graphic 28",
                                        ImageLibrary.Images.getGeq28());
                showMenu |= dsp.geq31Supported && 
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.GEQ31,
                                        "Graphic 31",
                                        ImageLibrary.Images.getGeq31());
                showMenu |= dsp.peq10Supported &&
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.PEQ10,
                                        "Parametric 10",
                                        ImageLibrary.Images.getPeq10());
                showMenu |= dsp.peq6Supported &&
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.PEQ6,
                                        "Parametric 6",
                                        ImageLibrary.Images.getPeq6());
                showMenu |= dsp.peq4Supported &&
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.PEQ4,
                                        "Parametric 4",
                                        ImageLibrary.Images.getPeq4());
                showMenu |= dsp.peq2Supported &&
                            DSPMenuItem(eqMenu,
                                        DSPServerConstants.DSPFUNCTIONTYPES.PEQ2,
                                        "Parametric 2",
                                        ImageLibrary.Images.getPeq2());

                // Crossover Functions
                DSPMenuItem(xover,
                            DSPServerConstants.DSPFUNCTIONTYPES.NONE, 
                            "4 Way Crossover", 
                            ImageLibrary.Images.getX4(), 
                            delegate(object sender, EventArgs args)
                             {
                                 // Crossover items pass NONE as their type, so their return values
                                 // are ignored and they never count toward showing Paste.
                                 if (_dsp != null)
                                 {
                                     addHpfLpfSequence(channel, _block, HPFLPF_CROSSOVER_TYPES.CROSSOVER4);
                                 }
                             },
                             delegate()
                             {
                                 // Enabled only from block 0, and only when every slot in the span
                                 // is clear. A 4-way crossover on channel 2 needs blocks 0 and 1
                                 // free on channels 2 through 5.
                                 return dsp.isCrossover4WaySupported(channel)
                                     && _block == 0 // Must start at block 0
                                     && dsp.areSlotsClear(channel, channel + 3, _block, _block + 1);
                             });
                DSPMenuItem(xover, 
                            DSPServerConstants.DSPFUNCTIONTYPES.NONE, 
                            "3 Way Crossover", 
                            ImageLibrary.Images.getX3(), 
                            delegate(object sender, EventArgs args)
                             {
                                 if (_dsp != null)
                                 {
                                     addHpfLpfSequence(channel, _block, HPFLPF_CROSSOVER_TYPES.CROSSOVER3);
                                 }
                             },
                             delegate()
                             {
                                 // A 3-way crossover on channel 2 checks channels 2 through 4 for
                                 // free blocks 0 and 1.
                                 return dsp.isCrossover3WaySupported(channel)
                                     && _block == 0 // Must start at block 0
                                     && dsp.areSlotsClear(channel, channel + 2, _block, _block + 1);
                             });
                DSPMenuItem(xover,
                            DSPServerConstants.DSPFUNCTIONTYPES.NONE, 
                            "2 Way Crossover", 
                            ImageLibrary.Images.getX2(),
                            delegate(object sender, EventArgs args)
                             {
                                 if (_dsp != null)
                                 {
                                     addHpfLpfSequence(channel, _block, HPFLPF_CROSSOVER_TYPES.CROSSOVER2);
                                 }
                             },
                             delegate()
                             {
                                 // A 2-way crossover needs this channel and the next one clear in
                                 // blocks 0 and 1.
                                 return dsp.isCrossover2WaySupported(channel)
                                     && _block == 0 // Must start at block 0
                                     && dsp.areSlotsClear(channel, channel + 1, _block , _block + 1);
                             });
                // HPF and LPF use their own handlers, which clear any crossover tag and link to a
                // partner filter before placing the block.
                showMenu |= dsp.hpfSupported &&
                            DSPMenuItem(xover,
                                        DSPServerConstants.DSPFUNCTIONTYPES.HPF,
                                        "HPF",
                                        ImageLibrary.Images.getHpf(),
                                        hpf_Click);
                showMenu |= dsp.lpfSupported &&
                            DSPMenuItem(xover,
                                        DSPServerConstants.DSPFUNCTIONTYPES.LPF,
                                        "LPF",
                                        ImageLibrary.Images.getLpf(),
                                        lpf_Click);

                // Delay Functions
                showMenu |= dsp.delayShortSupported &&
                            DSPMenuItem(dlys, 
                                        DSPServerConstants.DSPFUNCTIONTYPES.DELAYBASE,
                                        "Speaker Delay",
                                        ImageLibrary.Images.getBaseDelay());
                showMenu |= dsp.delayLongSupported &&
                            DSPMenuItem(dlys, 
                                        DSPServerConstants.DSPFUNCTIONTYPES.DELAYEXTRA,
                                        "Delay",
                                        ImageLibrary.Images.getXtraDelay());

                // Tools / Accessory functions
                showMenu |= dsp.meterSupported &&
                            DSPMenuItem(tools, 
                                        DSPServerConstants.DSPFUNCTIONTYPES.METER,
                                        "Audio Meter",
                                        ImageLibrary.Images.getMeter());
                showMenu |= dsp.sigGenSupported &&
                            DSPMenuItem(tools, 
                                        DSPServerConstants.DSPFUNCTIONTYPES.SIGNALGEN,
                                        "Signal Generator",
                                        ImageLibrary.Images.getSigGen());
               
                // showMenu controls only Paste and its separator; the menu itself is shown either
                // way.
                if (showMenu)
                {
                    pasteFunc.Visible = true;
                    sep.Visible = true;
                    if (_clipboardFuncIcon != null)
                    {
                        // Paste takes the icon of the matching function type, unscaled to match
                        // the other items.
                        pasteFunc.Image = _clipboardFuncIcon;
                        pasteFunc.ImageScaling = ToolStripItemImageScaling.None;
                    }
                }

                // A new menu is built for every right-click, so enabled states and Paste always
                // reflect the current DSP and clipboard.
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.AddRange(new ToolStripItem[] { pasteFunc, sep, dyn, gainMenu, eqMenu, xover, dlys, tools });
                // e.X and e.Y are client coordinates, so they are converted to screen coordinates
                // for Show.
                menu.Show(this.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Places the clipboard's function type at this slot and loads its saved settings into it,
        /// with the clipboard lock held for both steps. The lock is released in finally even if
        /// either step throws.
        /// </summary>
        private void paste_Click(object sender, EventArgs e)
        {
            if (Clipboard == null || dsp == null)
                return;

            if (Clipboard.ClipboardString == "DSP Function")
            {
                Clipboard.acquireLock();
                try
                {
                    dsp.setFunction(_clipboardFuncType,   _channel, _block);
                    dspFunc newFunc = dsp.getFunction(_channel, _clipboardFuncType);
                    // Settings are loaded only if the function now sits in this block; when
                    // setFunction did not place it here, nothing is loaded.
                    if (newFunc?.block == _block)
                        newFunc.LoadConfigFromStream(this._clipboard.clipboardStream(), true);
                }
                finally
                {
                    Clipboard.releaseLock();
                }
            }

        }
        /// <summary>
        /// Subscribers learn of the selection before the base class raises MouseDown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.panelSelected?.Invoke(this, e);
            base.OnMouseDown(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            this.panelSelected?.Invoke(this, e);
            base.OnDoubleClick(e);
        }
        #endregion
        #region Communicativity
        /// <summary>
        /// Clearing through the property setters detaches this panel from the DSP's blockChange,
        /// the link manager's colour change and the function's events, so those objects stop
        /// calling into a disposed control. The dsp setter's updateDisplay returns early once dsp
        /// is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dsp = null;
                linkManager = null;
                Func = null;
                Clipboard = null;
                access = null;

                MsgAreaBitmap = null;
                VCAS = null;
                this.BackgroundImage = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Forwards the clipboard only when exactly one child is hosted, casting it to dspBlock;
        /// blocks built later get it in updateDisplay.
        /// </summary>
        public clipboard Clipboard
        {
            get { return _clipboard; }
            set
            {
                _clipboard = value;
                if (this.Controls.Count == 1)
                {
                    dspBlock block = (dspBlock)this.Controls[0];
                    block.Clipboard = value;
                }
            }
        }

        public DSP_Functions.vcaLevels VCAS
        {
            get { return _vcas; }
            set { _vcas = value; }
        }
        public CalmeVan.Dalvitra_Devices.Remotes.rd8c RD8C
        {
            get { return _rd8c; }
            set { _rd8c = value; }
        }
        public CalmeVan.Dalvitra_Devices.Remotes.remoteLevel RemoteLevel
        {
            get { return _remoteLevel; }
            set { _remoteLevel = value; }
        }

        /// <summary>
        /// Order matters: the old DSP is detached first, then the display is rebuilt if a handle
        /// exists, then the new DSP is attached. A rebuild before the handle exists is deferred to
        /// OnHandleCreated.
        /// </summary>
        public DalvitraDSP dsp
        {
            get { return _dsp; }
            set
            {
                if (_dsp != null)
                {
                    _dsp.blockChange -= _dsp_blockChange;
                }
                _dsp = value;
                if(this.IsHandleCreated)
                    updateDisplay();
                if (_dsp != null)
                {
                    _dsp.blockChange += _dsp_blockChange;
                }
            }
        }
        /// <summary>
        /// The full DSP array is passed only to HPF and LPF blocks; setting it rebuilds the
        /// display.
        /// </summary>
        public DalvitraDSP[] dsps { get { return _dsps; } set { _dsps = value; updateDisplay(); } }
        public deviceAccess     access      { get { return _access; } set { _access = value; } }
        /// <summary>
        /// Swaps the colour-change subscription, so that a group recolour rebuilds and repaints
        /// this panel.
        /// </summary>
        public DalvitraLinkManager linkManager
        {
            get { return _linkManager; }
            set
            {
                if (_linkManager != null)
                {
                    _linkManager.onColorChange -= _dsp_bypassChange;
                }
                _linkManager = value;
                if (_linkManager != null)
                {
                    _linkManager.onColorChange += _dsp_bypassChange;
                }
            }
        }
        /// <summary>
        /// Rebuilds only when the value changes. The block setter below never rebuilds, so changing
        /// block alone leaves the shown function stale until the next update.
        /// </summary>
        public int              channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    updateDisplay();
                }
            }
        }

        /// <summary>
        /// Channel number on the device, used only for the FBS and FIR peer-channel checks.
        /// </summary>
        public int              PhysicalChannel { get; set; }
        public int          block       { get { return _block; } set { _block = value; } }
        #endregion
        #region Update Stuff
        /// <summary>
        /// When true, the panel shows the channel's MIXER function and ignores the block index.
        /// </summary>
        [Description("DSP Fucntion panel or Mixer panel")]
        [DefaultValue(false)]
        [Category("Dalvitra")]
        public bool MixerPanel
        {
            get { return _mixerPanel; }
            set { _mixerPanel = value; updateDisplay(); }
        }
        /// <summary>
        /// Rebuilds the hosted block from the DSP's current state and marshals itself onto the UI
        /// thread when needed. If the slot still holds a function of the same type, it only
        /// refreshes the children's Disabled state and returns, with Func kept as before. HPF and
        /// LPF always take the full rebuild.
        /// </summary>
        public void updateDisplay()
        {
            if (dsp == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegates.delegateUIEvent(updateDisplay));
                return;
            }
            dspFunc f = null;

            if (_mixerPanel)
            {
                f = dsp.getFunction(_channel, DSPServerConstants.DSPFUNCTIONTYPES.MIXER);
            }
            else
            {
                f = dsp.getFunction(_channel, _block);
                // Function is the same, so update disable and bypass
                // but don't redraw.
                if (Func != null && f != null &&
                     f.type == Func.type)
                {

                    // A child is disabled when either the panel or the function is disabled.
                    foreach (Control c in this.Controls)
                    {
                        bool funcDisabled = false;
                        if (Func != null)
                            funcDisabled = Func.Disabled;
                        if (c is dspBlock)
                            ((dspBlock)c).Disabled = this._disabled || funcDisabled;
                    }
                    if ((f.type != DSPServerConstants.DSPFUNCTIONTYPES.HPF) &&
                        (f.type != DSPServerConstants.DSPFUNCTIONTYPES.LPF))
                        return;
                }
            }

            // Assigned before the old children go, so the event subscriptions move to the new
            // function even when no editor exists for its type.
            Func = f;
            try
            {
                // Every child is removed and disposed before the new block is added, leaving at
                // most one block hosted.
                foreach (Control c in this.Controls)
                {
                    this.Controls.Remove(c);
                    c.Dispose();
                }

            }
            catch (InvalidOperationException)
            {
                // This gets thrown multiple times. Not quite certain why.
                // Despite this, everything seems to be working fine. Watch for
                // a deadlock though.
            }
            #region Create Function Block

            // Override the function with the appropriate type
            if (Func != null)
            {
                int x = 0;
				// Each case creates the editor for the function's type, copies the shared
				// references into it, casts Func to the matching concrete class and adds it. A
				// type whose case only breaks, such as NONE, MUTLILIM or CSEQ, leaves the panel
				// empty.
				switch(Func.type)
                {
                    // Both mixer variants share mixerBlock, which also receives the device.
                    case DSPServerConstants.DSPFUNCTIONTYPES.MIXER:
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_MIXER64_FUNC:
                        {
                            mixerBlock m = new mixerBlock();
                            m.MDI_Parent = this.MDI_Parent;
                            m.Clipboard = this._clipboard;
                            m.Access = this._access;
                            m.mixerFunc = (mixerFunc)Func;
                            m.linkManager = _linkManager;
                            m.device = _dev;
                            this.Controls.Add(m);
                        }
                        break;
                    case (DSPServerConstants.DSPFUNCTIONTYPES.PREAMP):
                        {
                            preampBlock p = new preampBlock();
                            p.MDI_Parent = this.MDI_Parent;
                            p.Clipboard = this._clipboard;
                            p.Access = this._access;
                            p.preampFunc = (preampFunc)Func;
                            p.linkManager = _linkManager;
                            this.Controls.Add(p);
                        }
                        break;
                    // ANC
                    case DSPServerConstants.DSPFUNCTIONTYPES.ANC:
                        {
                            ancBlock b = new ancBlock();
                            b.MDI_Parent = this.MDI_Parent;
                            b.Clipboard = this._clipboard;
                            b.Access = this._access;
                            b.ANC = (ancFunc)Func;
                            b.Device = _dev;
                            b.linkManager = _linkManager;
                            this.Controls.Add(b);
                        }
                        break;
                    // AUTOLEV
                    case DSPServerConstants.DSPFUNCTIONTYPES.AUTOLEVELER:
                        {
                            autoLevBlock a = new autoLevBlock();
                            a.MDI_Parent = this.MDI_Parent;
                            a.Clipboard = this._clipboard;
                            a.Access = this._access;                            
                            a.AutoLeveler = (autoLevelerFunc)Func;
                            a.linkManager = _linkManager;
                            this.Controls.Add(a);
                        }
                        break;
                    // DUCKER
                    case DSPServerConstants.DSPFUNCTIONTYPES.DUCKER:
                        {
                            duckerBlock d = new duckerBlock();
                            d.MDI_Parent = this.MDI_Parent;
                            d.Clipboard = this._clipboard;
                            d.Access = this._access;
                            d.duckerFunc = (duckerFunc)Func;
                            d.linkManager = _linkManager;
                            this.Controls.Add(d);
                        }
                        break;
                    // The gain editor is the only one given the VCA levels.
                    case DSPServerConstants.DSPFUNCTIONTYPES.GAIN:
                    {
                        gainBlock g = new gainBlock();
                        g.MDI_Parent = this.MDI_Parent;
                        g.Clipboard = this._clipboard;
                        g.Access = this._access;
                        g.VCAS = this._vcas;
                        g.gainFunc = (gainFunc)Func;
                        g.linkManager = _linkManager;
                        this.Controls.Add(g);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.GATE:
                        {
                            gateBlock g = new gateBlock();
                            g.MDI_Parent = this.MDI_Parent;
                            g.Clipboard = this._clipboard;
                            g.Access = this._access;
                            g.GateFunction = (gateFunc)Func;
                            g.linkManager = _linkManager;
                            this.Controls.Add(g);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.GEQ28:
                    {
                        geq28Block g = new geq28Block();
                        g.MDI_Parent = this.MDI_Parent;
                        g.Clipboard = this._clipboard;
                        g.Access = this._access;
                        g.geq28Func = (geq28Func)Func;
                        g.linkManager = _linkManager;
                        this.Controls.Add(g);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.GEQ31:
                    {
                        geq31Block g = new geq31Block();
                        g.MDI_Parent = this.MDI_Parent;
                        g.Clipboard = this._clipboard;
                        g.Access = this._access;
                        g.geq31Func = (geq31Func)Func;
                        g.linkManager = _linkManager;
                        this.Controls.Add(g);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.CLIPLIM:
                        {
                            clipLimBlock l = new clipLimBlock();
                            l.MDI_Parent = this.MDI_Parent;
                            l.Clipboard = this._clipboard;
                            l.Access = this._access;
                            l.CliplimiterFunc = (clipLimFunc)Func;
                            l.linkManager = _linkManager;
                            this.Controls.Add(l);
                        }
                        break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.LIMITER:
                        {
                            limiterBlock l = new limiterBlock();
                            l.MDI_Parent = this.MDI_Parent;
                            l.Clipboard = this._clipboard;
                            l.Access = this._access;
                            l.limiterFunc = (limiterFunc)Func;
                            l.linkManager = _linkManager;
                            this.Controls.Add(l);
                        }
                        break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.PEQ15:
                    {
                        peq15Block p = new peq15Block();
                        p.MDI_Parent = this.MDI_Parent;
                        p.Clipboard = this._clipboard;
                        p.Access = this._access;
                        p.peqFunc = (peqFunc)Func;
                        p.linkManager = _linkManager;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.PEQ4:
                    {
                        peq4Block p = new peq4Block();
                        p.MDI_Parent = this.MDI_Parent;
                        p.Clipboard = this._clipboard;
                        p.Access = this._access;
                        p.peqFunc = (peqFunc)Func;
                        p.linkManager = _linkManager;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.PEQ6:
                    {
                        peq6Block p = new peq6Block();
                        p.MDI_Parent = this.MDI_Parent;
                        p.Clipboard = this._clipboard;
                        p.Access = this._access;
                        p.peqFunc = (peqFunc)Func;
                        p.linkManager = _linkManager;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.PEQ10:
                    {
                        peq10Block p = new peq10Block();
                        p.MDI_Parent = this.MDI_Parent;
                        p.Clipboard = this._clipboard;
                        p.Access = this._access;
                        p.peqFunc = (peqFunc)Func;
                        p.linkManager = _linkManager;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.PEQ2:
                    {
                        peq2Block p = new peq2Block();
                        p.MDI_Parent = this.MDI_Parent;
                        p.Clipboard = this._clipboard;
                        p.Access = this._access;
                        p.peqFunc = (peqFunc)Func;
                        p.linkManager = _linkManager;
                        this.Controls.Add(p);
                    }
                    break;
                    // HPF and LPF editors also get the DSP and the whole DSP array, unlike most
                    // other blocks.
                    case DSPServerConstants.DSPFUNCTIONTYPES.HPF:
                    {
                        hpfBlock p = new hpfBlock();
                        p.MDI_Parent = MDI_Parent;
                        p.Access = _access;
                        p.Clipboard = _clipboard;
                        p.hpflpfFunc = (hpflpfFunc)Func;
                        p.linkManager = _linkManager;
                        p.dsps = _dsps;
                        p.DSP = _dsp;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.LPF:
                    {
                        lpfBlock p = new lpfBlock();
                        p.MDI_Parent = MDI_Parent;
                        p.Access = _access;
                        p.Clipboard = _clipboard;
                        p.hpflpfFunc = (hpflpfFunc)Func;
                        p.linkManager = _linkManager;
                        p.dsps = _dsps;
                        p.DSP = _dsp;
                        this.Controls.Add(p);
                    }
                    break;
                    // Both delay editors also receive the owning DSP.
                    case DSPServerConstants.DSPFUNCTIONTYPES.DELAYBASE:
                    {
                        delayShortBlock d = new delayShortBlock();
                        d.MDI_Parent = MDI_Parent;
                        d.Access = _access;
                        d.Clipboard = _clipboard;
                        d.delayFunc = (delayFunc)Func;
                        d.DSP = dsp;
                        d.linkManager = _linkManager;
                        this.Controls.Add(d);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DELAYEXTRA:
                    {
                        delayLongBlock d = new delayLongBlock();
                        d.MDI_Parent = MDI_Parent;
                        d.Access = _access;
                        d.Clipboard = _clipboard;
                        d.delayFunc = (delayFunc)Func;
                        d.DSP = dsp;
                        d.linkManager = _linkManager;
                        this.Controls.Add(d);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.METER:
                    {
                        meterBlock m = new meterBlock();
                        m.MDI_Parent = MDI_Parent;
                        m.Access = _access;
                        m.Clipboard = _clipboard;
                        m.meterFunc = (meterFunc)Func;
                        m.linkManager = _linkManager;
                        this.Controls.Add(m);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.SIGNALGEN:
                    {
                        signalGenBlock s = new signalGenBlock();
                        s.MDI_Parent = MDI_Parent;
                        s.Access = _access;
                        s.Clipboard = _clipboard;
                        s.sigFunc = (sigGenFunc)Func;
                        s.linkManager = _linkManager;
                        this.Controls.Add(s);
                    }
                    break;
                    // The remote gain editor gets both remote references held by this panel.
                    case DSPServerConstants.DSPFUNCTIONTYPES.REMOTEGAIN:
                    {
                        remoteGainBlock m = new remoteGainBlock();
                        m.MDI_Parent = MDI_Parent;
                        m.Access = _access;
                        m.Clipboard = _clipboard;
                        m.RemoteLevel = this._remoteLevel;
                        m.remoteGainFunc = (remoteGainFunc)Func;
                        m.linkManager = _linkManager;
                        m.RD8C = _rd8c;
                        this.Controls.Add(m);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.WR5ATTEN:
                    {
                        wr5AttenBlock p = new wr5AttenBlock();
                        p.MDI_Parent = MDI_Parent;
                        p.Access = _access;
                        p.Clipboard = _clipboard;
                        p.WR5AttenFunc = (wr5AttenFunc)Func;
                        p.linkManager = _linkManager;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.MUTLILIM:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.FBS:
                    {

                        fbsBlock fb = new fbsBlock();
                        fb.MDI_Parent = MDI_Parent;
                        fb.Access = _access;
                        fb.Clipboard = _clipboard;
                        fb.fbsFunc = (DSP_Functions.fbsFunc)Func;
                        fb.linkManager = _linkManager;
                        this.Controls.Add(fb);
                    }
                    break;
                    // The FIR editor is given the device.
                    case DSPServerConstants.DSPFUNCTIONTYPES.FIR:
                    {

                        firBlock fb = new firBlock();
                        fb.MDI_Parent = MDI_Parent;
                        fb.Access = _access;
                        fb.Clipboard = _clipboard;
                        fb.FIR = (DSP_Functions.firFunc)Func;
                        fb.Device = this._dev;
                        fb.linkManager = _linkManager;
                        this.Controls.Add(fb);
                    }
                    break;

                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_UNKNOWN_FUNC:
                    break;

                    // The editor for an unrecognised function receives only the function itself,
                    // without clipboard, access or link manager.
                    case DSPServerConstants.DSPFUNCTIONTYPES.UNKNOWN:
                    {
                        unknownBlock p = new unknownBlock();
                        p.unknownFunc = (DSP_Functions.unknownFunc)Func;
                        this.Controls.Add(p);
                    }
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.NONE:
                        // Nothing here for off blocks
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.CSEQ:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_UNKNOWN_COMPRESS_FUNC:
                        // This one doesn't exist in NEDSP
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_SECTION_FIXED_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_SECTION_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_DLYGAIN_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_PEQ60_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_PEQ30_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_XOVER60_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_VCALEVEL_FUNC:
                    break;
                    case DSPServerConstants.DSPFUNCTIONTYPES.DSP_DETECT_FUNC:
                    break;
                }
                // Update controls again
                try
                {
                    // Applies the same panel-or-function Disabled rule to the freshly built block.
                    foreach (Control c in this.Controls)
                    {
                        bool funcDisabled = false;
                        if (Func != null)
                            funcDisabled = Func.Disabled;
                        if (c is dspBlock)
                            ((dspBlock)c).Disabled = this._disabled || funcDisabled;
                    }
                }
                catch (InvalidOperationException)
                {
                    // This gets thrown multiple times. Not quite certain why.
                    // Despite this, everything seems to be working fine. Watch for
                    // a deadlock though.
                }
            }
            #endregion
            // Repaints so the border, bypass image and link marker match the new function.
            this.Invalidate();
        }
        /// <summary>
        /// Handles bypass, link-group and link-colour changes; these can arrive on any thread, so
        /// it re-posts itself to the UI thread, then rebuilds and repaints.
        /// </summary>
        private void _dsp_bypassChange()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Delegates.delegateUIEvent(_dsp_bypassChange));
                return;
            }
            updateDisplay();
            this.Invalidate();
        }

        /// <summary>
        /// Fired when the DSP's block layout changes. It does nothing once the panel is disposed or
        /// before it has a handle, since BeginInvoke needs a live handle.
        /// </summary>
        private void _dsp_blockChange()
        {
            if (!this.IsDisposed && this.IsHandleCreated)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Delegates.delegateUIEvent(updateDisplay));
                    return;
                }
                updateDisplay();
            }
        }

        #endregion
        #region Menu Click Events

        private void multiLim_Click(object sender, EventArgs e)
        {
            _dsp?.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.MUTLILIM, _channel, _block);
        }

        private void cseq_Click(object sender, EventArgs e)
        {
            _dsp?.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.CSEQ, _channel, _block);
        }
        /// <summary>
        /// Places an HPF at block and an LPF at block + 1 on one channel, and tags both with the
        /// crossover type and the channel's position in the sequence. Each filter is fetched by
        /// type right after setFunction so the tag lands on the placed instance.
        /// </summary>
        private void addHpfLpfPair(int channel, int block, HPFLPF_CROSSOVER_TYPES xtype, int sequence)
        {
            // add hpf
            _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.HPF, channel, block);
            hpfFunc h = (hpfFunc)_dsp.getFunction(channel, DSPServerConstants.DSPFUNCTIONTYPES.HPF);
            h.xType = xtype;
            h.PresetNumber = sequence;

            // add lpf
            _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.LPF, channel, block +1);
            lpfFunc l = (lpfFunc)_dsp.getFunction(channel, DSPServerConstants.DSPFUNCTIONTYPES.LPF);
            l.xType = xtype;
            l.PresetNumber = sequence;
        }

        /// <summary>
        /// Lays out one HPF/LPF pair per channel starting at startChannel, with preset numbers
        /// counting from 1. A 3-way crossover on channel 4 fills channels 4, 5 and 6 with presets
        /// 1, 2 and 3. Any other type gives a count of 0, and nothing is placed.
        /// </summary>
        private void addHpfLpfSequence(int startChannel, int block, HPFLPF_CROSSOVER_TYPES xtype)
        {
            int numberChannels;
            switch(xtype)
            {
                case HPFLPF_CROSSOVER_TYPES.CROSSOVER2:
                    numberChannels = 2;
                    break;
                case HPFLPF_CROSSOVER_TYPES.CROSSOVER3:
                    numberChannels = 3;
                    break;
                case HPFLPF_CROSSOVER_TYPES.CROSSOVER4:
                    numberChannels = 4;
                    break;
                default:
                    numberChannels = 0; // Something went very wrong
                    break;
            }
            for (int i = 0; i < numberChannels; i++)
            {
                addHpfLpfPair(startChannel + i, _block, xtype, i + 1);
            }
        }

        /// <summary>
        /// Places a standalone HPF. It first clears the crossover tag. If an LPF is already placed
        /// on the channel (block is not -1), it copies that filter's channel display array;
        /// otherwise it sets preset 0. The code relies on getFunction returning an object for each
        /// type even when it is not placed, with block -1 marking that case.
        /// </summary>
        private void hpf_Click(object sender, EventArgs e)
        {
            hpfFunc h;
            lpfFunc l;
            
            if (_dsp != null)
            {
                // Get new xtype, clear out HPF xtype and preset
                h = (hpfFunc)_dsp.getFunction(_channel, DSPServerConstants.DSPFUNCTIONTYPES.HPF);
                h.xType = HPFLPF_CROSSOVER_TYPES.NONE;

                l = (lpfFunc)_dsp.getFunction(_channel, DSPServerConstants.DSPFUNCTIONTYPES.LPF);
                if (l.block != -1)
                {
                    h.ShowChannelsArray = l.ShowChannelsArray;
                }
                else
                {
                    h.PresetNumber = 0; // manual
                }
                _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.HPF, _channel, _block);
            }
        }

        /// <summary>
        /// Mirror of hpf_Click for a standalone LPF: it clears the crossover tag, links to a placed
        /// HPF's channel display array or sets preset 0, and then places the LPF at this slot.
        /// </summary>
        private void lpf_Click(object sender, EventArgs e)
        {
            lpfFunc l;
            hpfFunc h;

            if (_dsp != null)
            {
                l = (lpfFunc)_dsp.getFunction(_channel, DSPServerConstants.DSPFUNCTIONTYPES.LPF);
                l.xType = HPFLPF_CROSSOVER_TYPES.NONE;

                // Check is the other filter present
                h = (hpfFunc)_dsp.getFunction(_channel, DSPServerConstants.DSPFUNCTIONTYPES.HPF);
                if (h.block != -1)
                {
                    l.ShowChannelsArray = h.ShowChannelsArray;
                }
                else
                {
                    l.PresetNumber = 0; // manual
                }
                _dsp.setFunction(DSPServerConstants.DSPFUNCTIONTYPES.LPF, _channel, _block);
            }
        }
  
        #endregion
    }
}
