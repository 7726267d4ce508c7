/*
 * Shows DSP functions of a Dalvitra device as small 28x22 icon controls in a Windows Forms MDI
 * application, plus a DataGrid that holds an Ethersound device reference. The base dspBlock is
 * bound to a dspFunc through DSPFunction and repaints when that function's sub-preset selection
 * changes. It draws grey and blue overlays and offers a right-click menu for bypass, sub-preset
 * selection, copy and paste through a shared clipboard object, and delete. Each derived block sets
 * its icon, names itself from the function's channel and block, and on left click opens or reuses
 * the function's ControlWindow through showWindow. The owner must set the function, Access,
 * Clipboard and MDI_Parent before the user clicks; the right-click menu only appears once Access,
 * the function and Clipboard are all non-null.
 */
namespace PrineLix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CalmeVan;
    using CalmeVan.Dalvitra_Devices;
    using CalmeVan.Dalvitra_Devices.DSP_Functions;
    using CalmeVan.Dalvitra_Devices.Ethersound;

    namespace DSPControls.DSPBlocks
    {
        #region dspBlock
        /// <summary>
        /// Base class for every block icon; holds references handed in by the owning view, and
        /// derived classes reach them through the protected fields.
        /// </summary>
        public class dspBlock : UserControl
        {
            /// <summary>
            /// These references are supplied from outside through the public properties below and
            /// are set back to null in Dispose; the block never creates them itself.
            /// </summary>
            protected DalvitraLinkManager _linkManager;
            protected clipboard _clipboard;
            /// <summary>
            /// Assign only through DSPFunction so that the sub-preset event subscription always
            /// follows the current function.
            /// </summary>
            protected dspFunc _func = null;
            protected DalvitraDSP _dsp = null;
            protected deviceAccess _access = null;
            protected Form _mdiParent = null;

            private readonly System.ComponentModel.Container components;

            /// <summary>
            /// Protected, so only the derived block types can be created.
            /// </summary>
            protected dspBlock()
            {
                InitializeComponent();
            }


            /// <summary>
            /// Hidden from designer serialization so the icon that each derived constructor sets at
            /// runtime is not written into form designer code; the new property exists only to
            /// carry this attribute.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public new Image BackgroundImage
            {
                get
                {
                    return base.BackgroundImage;
                }
                set
                {
                    base.BackgroundImage = value;
                }
            }

            /// <summary>
            /// Releases references through their properties rather than the fields, so the
            /// DSPFunction setter unsubscribes this control from the function's event and the
            /// function stops calling into a disposed control.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    linkManager = null;
                    DSPFunction = null;
                    Access = null;
                    DSP = null;

                    BackgroundImage = null;

                    Clipboard = null;

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            #region designer code
            /// <summary>
            /// Fixes the block at 28x22 at position (1,1) and hooks Resize so that this geometry is
            /// restored after any change.
            /// </summary>
            private void InitializeComponent()
            {
                Name = "dspBlock";
                Size = new Size(28, 22);
                Location = new Point(1, 1);
                Resize += new EventHandler(dspBlock_Resize);
            }
            #endregion

            /// <summary>
            /// Form used as MdiParent by showWindow; when it is null, the control windows open as
            /// top-level forms.
            /// </summary>
            public Form MDI_Parent
            {
                get { return _mdiParent; }
                set { _mdiParent = value; }
            }

            #region events
            /// <summary>
            /// Setter order: unsubscribe from the old function, store the new one, repaint once for
            /// its current state, then subscribe. Assigning the same function twice leaves only one
            /// subscription, because the handler is removed first.
            /// </summary>
            protected dspFunc DSPFunction
            {
                get
                {
                    return _func;
                }
                set
                {
                    if (_func != null)
                    {
                        _func.onSubPresetSelectedChange -= _func_onSubPresetSelectedChange;
                    }

                    _func = value;

                    if (_func != null)
                    {
                        // Runs the handler directly so the blue overlay matches the new function's
                        // SubPresetSelected state without waiting for an event.
                        _func_onSubPresetSelectedChange();
                        _func.onSubPresetSelectedChange += _func_onSubPresetSelectedChange;
                    }
                }
            }

            /// <summary>
            /// The event may be raised off the UI thread, so the handler re-queues itself with
            /// BeginInvoke. BeginInvoke needs a window handle, hence the IsHandleCreated check; a
            /// block without a handle yet simply shows the current state at its first paint.
            /// </summary>
            private void _func_onSubPresetSelectedChange()
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_func_onSubPresetSelectedChange));
                    }
                    else
                    {
                        Invalidate();
                    }
                }
            }
            #endregion

            #region dsp settings 
            public DalvitraDSP DSP
            {
                get
                {
                    return _dsp;
                }
                set
                {
                    _dsp = value;
                }
            }

            public DalvitraLinkManager linkManager
            {
                get { return _linkManager; }
                set { _linkManager = value; }
            }
            public deviceAccess Access
            {
                get { return _access; }
                set { _access = value; }
            }

            public clipboard Clipboard
            {
                get
                {
                    return _clipboard;
                }
                set
                {
                    _clipboard = value;
                }
            }
            #endregion
            #region drawing
            /// <summary>
            /// Shared black brush at alpha 120 for the disabled glaze; it is static, so one
            /// instance serves all blocks and it is never disposed per control.
            /// </summary>
            private static readonly Brush b = new SolidBrush(Color.FromArgb(120, Color.Black));

            protected bool disabled = false;
            protected Color _boarderColor = Color.Black;

            /// <summary>
            /// The setter repaints only on a real change. Disabled also stops the derived blocks
            /// from opening their control windows on left click.
            /// </summary>
            public bool Disabled
            {
                get
                {
                    return disabled;
                }
                set
                {
                    if (this.disabled != value)
                    {
                        this.disabled = value;
                        Invalidate();
                    }
                }
            }

            /// <summary>
            /// Left empty because OnPaint draws the background image itself at (0,0).
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                // The image is drawn at its own size, not stretched; the block is kept at 28x22,
                // so the icons are expected to match that size.
                e.Graphics.DrawImage(this.BackgroundImage, 0, 0);

                //glaze to make control grayed out
                if (disabled)
                {
                    e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
                }

                // A sub-preset selection adds a MidnightBlue layer at alpha 120. If the block is
                // also disabled, both layers stack and the icon gets darker. This local brush
                // hides the static one and is disposed after each paint.
                if (_func != null)
                if (_func.SubPresetSelected)
                {
                    using (System.Drawing.Brush b = new SolidBrush(Color.FromArgb(120, Color.MidnightBlue)))
                    {
                        e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
                    }
                }
            }

            /// <summary>
            /// Right-click menu. Nothing happens unless Access, the function and Clipboard are all
            /// set. Derived blocks handle the left click first and then call this method, so the
            /// right button still reaches it.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Right && _access != null && _func != null && _clipboard != null)
                {
                    // Any of the three broad access flags is enough, and so is control over this
                    // function's channel type.
                    if(_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_func.ChannelType))
                    {
                        ContextMenuStrip menu = new ContextMenuStrip();

                        // Check marks show the current Bypass and SubPresetSelected values; the
                        // click handlers invert whatever value is current when they run.
                        if (_func.SupportsBypass)
                        {
                            ToolStripMenuItem item3 = new ToolStripMenuItem("Bypass", null, onBypassClick);
                            item3.Checked = _func.Bypass;
                            menu.Items.Add(item3);
                        }

                        if (_func.SubPresetSupported)
                        {
                            ToolStripMenuItem item1 = new ToolStripMenuItem("Selected for sub-preset", null, onSubPreAddClick);
                            item1.Checked = _func.SubPresetSelected;
                            ToolStripSeparator seperator1 = new ToolStripSeparator();

                            menu.Items.Add(item1);
                            menu.Items.Add(seperator1);
                        }

                        // Copy is always offered once the permission check passes; Paste is
                        // created but added only when the clipboard holds compatible content.
                        ToolStripMenuItem item = new ToolStripMenuItem("Copy Function", null, onCopyClick);
                        ToolStripMenuItem item2 = new ToolStripMenuItem("Paste Function", null, onPasteClick);
                        
                        menu.Items.Add(item);
                        // "DSP Function" is the tag onCopyClick writes, and ClipboardString2 holds
                        // the copied function's type as a string. For example, a copied HPF block
                        // offers Paste only on blocks whose compatibleWithType accepts the HPF
                        // type string.
                        if (Clipboard.ClipboardString == "DSP Function" && _func.compatibleWithType(Clipboard.ClipboardString2))
                        {
                            menu.Items.Add(item2);
                        }

                        // Delete needs audio-only or full access; parameter or channel access
                        // alone is not enough. Speaker switcher and send/return blocks, and
                        // functions that set DisableDeleteBlock, never offer it.
                        if (_access.Audio_Only_Access || _access.Full_Access)
                        {
                            if (_func.type != CalmeVanConstants.DSPFUNCTIONTYPES.BK_FnSpeakerSwitcher && _func.type != CalmeVanConstants.DSPFUNCTIONTYPES.BK_FnSendReturn && !_func.DisableDeleteBlock)
                            {
                                ToolStripSeparator seperator = new ToolStripSeparator();
                                ToolStripMenuItem item4 = new ToolStripMenuItem("Delete Function", null, onDeleteClick);
                                menu.Items.Add(seperator);
                                menu.Items.Add(item4);
                            }
                        }

                        // A new menu is built for every right click and shown at the click point
                        // converted to screen coordinates.
                        menu.Show(this.PointToScreen(new Point(e.X, e.Y)));
                    }
                }
            }
            /// <summary>
            /// Deletion closes any open control window first and then sets block to -1 on the
            /// affected functions; the block itself does not remove its icon.
            /// </summary>
            private void onDeleteClick(object sender, EventArgs e)
            {
                if (_func != null)
                {
                    if (_func.ControlWindow != null)
                    {
                        _func.ControlWindow.Close();
                        _func.ControlWindow = null;
                    }

                    // HPF and LPF functions are treated as crossover groups, and the cast requires
                    // that these types are hpflpfFunc instances.
                    if (_func.type == CalmeVanConstants.DSPFUNCTIONTYPES.HPF || _func.type == CalmeVanConstants.DSPFUNCTIONTYPES.LPF)
                    {
                        int startChan = _func.channel;
                        hpflpfFunc func = (hpflpfFunc)_func;
                        // Each displacement is an offset from this function's channel. For
                        // example, channel 4 with displacements {0, 1} clears both LPF and HPF on
                        // channels 4 and 5, skipping any that the DSP does not return.
                        System.Collections.Generic.List<int> displacements = func.crossoverGroupDisplacements();
                        if (displacements != null)
                        {
                            foreach (int disp in displacements)
                            {
                                hpflpfFunc f = _func.DSP.getFunction(startChan + disp, CalmeVanConstants.DSPFUNCTIONTYPES.LPF) as hpflpfFunc;
                                if (f != null)
                                {
                                    f.block = -1;
                                }
                                f = _func.DSP.getFunction(startChan + disp, CalmeVanConstants.DSPFUNCTIONTYPES.HPF) as hpflpfFunc;
                                if (f != null)
                                {
                                    f.block = -1;
                                }
                            }
                        }
                        else if (func != null)
                        {
                            // With no group displacements, only this HPF or LPF is cleared.
                            func.block = -1;
                            return;
                        }
                    }
                    else
                    {
                        _func.block = -1;
                    }
                }
            }
            /// <summary>
            /// Inverts Bypass; the menu item was checked from the value read when the menu opened.
            /// </summary>
            private void onBypassClick(object sender, EventArgs e)
            {
                if (_func != null)
                {
                    this._func.Bypass = !this._func.Bypass;
                }
            }
            /// <summary>
            /// Inverts the selection. If the function raises onSubPresetSelectedChange, the
            /// subscribed handler repaints the blue overlay.
            /// </summary>
            private void onSubPreAddClick(object sender, EventArgs e)
            {
                if (_func != null)
                {
                    _func.SubPresetSelected = !_func.SubPresetSelected;
                }
            }
            /// <summary>
            /// The clipboard lock is held while the function is written to a fresh stream as UTF-8
            /// and both tags are set. Another block's Paste therefore cannot read a half-written
            /// copy or tags that do not match the data.
            /// </summary>
            private void onCopyClick(object sender, EventArgs e)
            {
                if (_func != null && _clipboard != null)
                {
                    Clipboard.acquireLock();
                    _func.CopyToStream(_clipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                    Clipboard.ClipboardString = "DSP Function";
                    Clipboard.ClipboardString2 = _func.type.ToString();
                    Clipboard.releaseLock();
                }
            }
            /// <summary>
            /// try/finally releases the clipboard lock even when loading the stream throws, so a
            /// failed paste does not block later copies.
            /// </summary>
            private void onPasteClick(object sender, EventArgs e)
            {
                if (_func != null && _clipboard != null)
                {
                    Clipboard.acquireLock();
                    try
                    {
                        _func.LoadConfigFromStream(_clipboard.clipboardStream(), true);
                    }
                    finally
                    {
                        Clipboard.releaseLock();
                    }
                }
            }
            #endregion
            /// <summary>
            /// Puts the block back to 28x22 at (1,1) after a resize, matching InitializeComponent.
            /// </summary>
            private void dspBlock_Resize(object sender, EventArgs e)
            {
                if (this.Width != 28 || this.Height != 22 || this.Left != 1 || this.Right != 1)
                {
                    this.Size = new Size(28, 22);
                    this.Location = new Point(1, 1);
                }
            }

            /// <summary>
            /// Because base is not called, form DPI or font scaling leaves the block's bounds
            /// unchanged.
            /// </summary>
            protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
            {
                //the default factory value is 28x22
                //do nothing, because the the default factory value can only be set to a resolution if the current resolution is the default(just set it back to the default)
            }

            /// <summary>
            /// Shared by all derived blocks once a control window has been created or reused:
            /// attach it to the MDI parent, show it, restore it if minimized, then raise it above
            /// sibling windows.
            /// </summary>
            protected void showWindow(Form frm)
            {
                frm.MdiParent = this.MDI_Parent;
                frm.Show();
                if (frm.WindowState == FormWindowState.Minimized)
                {
                    frm.WindowState = FormWindowState.Normal;
                }
                frm.BringToFront();
            }
        }

        /// <summary>
        /// Mixer block; a left click opens an auto-mixer, 20-input or 8-input mixer window,
        /// depending on the bound function.
        /// </summary>
        public class mixerBlock : dspBlock
        {
            private readonly System.ComponentModel.Container components;
            private readonly ToolTip toolTip1;

            /// <summary>
            /// In design mode no icon or tooltip is created, so components stays null there and
            /// Dispose skips it.
            /// </summary>
            public mixerBlock()
            {
                InitializeComponent();

                if (!this.DesignMode)
                {
                    BackgroundImage = ImageLibrary.Images.getMixer();

                    #region
                    components = new System.ComponentModel.Container();

                    toolTip1 = new ToolTip(this.components);
                    toolTip1.SetToolTip(this, "Click here to adjust Mixer Settings");
                    #endregion
                }
            }

            /// <summary>
            /// Disposing the container also disposes the tooltip registered with it.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            #region designer code
            private void InitializeComponent()
            {
                Name = "meterBlock";
                Size = new Size(28, 22);
                Left = 1;
                Top = 1;
            }

            #endregion

            /// <summary>
            /// The getter returns null when the bound function is not a mixerFunc. The setter names
            /// the control from channel and block, e.g. channel 3 block 2 gives
            /// "mixerBlockCh3Blk2"; setting null unbinds the function but keeps the old name.
            /// </summary>
            public mixerFunc mixerFunc
            {
                get
                {
                    return DSPFunction as mixerFunc;
                }
                set
                {
                    DSPFunction = value;
                    if (value != null)
                    {
                        String name = string.Format("mixerBlockCh{0}Blk{1}", value.channel, value.block);
                        this.Name = name;
                        this.AccessibleName = name;
                    }
                }
            }

            private DalvitraDevice _device;

            /// <summary>
            /// Setting a device also copies its deviceAccess into the base permission field used by
            /// the right-click menu; setting null keeps the previous access.
            /// </summary>
            public DalvitraDevice device
            {
                get
                {
                    return _device;
                }
                set
                {
                    _device = value;
                    if (_device != null)
                    {
                        this._access = _device.deviceAccess;
                    }
                }
            }

            /// <summary>
            /// The left button opens the control window, and base.OnMouseUp still runs so a right
            /// click reaches the context menu.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    showControl();
                }
                base.OnMouseUp(e);
            }

            /// <summary>
            /// Window choice: SupportsAutoMixer gives frm8inAutoMixer; otherwise numChannels of
            /// exactly 20 gives frm20inMixer, and any other count gives frm8inMixer. In each branch
            /// a null or disposed ControlWindow is replaced, so a window the user closed is rebuilt
            /// on the next click, while an open one is reused.
            /// </summary>
            private void showControl()
            {
                if (!disabled)
                {
                    if (mixerFunc != null)
                    {
                        if (mixerFunc.SupportsAutoMixer)
                        {
                            if (mixerFunc.ControlWindow == null)
                            {
                                mixerFunc.ControlWindow = new AudioControls.frm8inAutoMixer();
                            }
                            if (mixerFunc.ControlWindow.IsDisposed || mixerFunc.ControlWindow.Disposing)
                            {
                                mixerFunc.ControlWindow = new AudioControls.frm8inAutoMixer();
                            }
                            mixerFunc.TitleChange();
                            // The window is shown before its mixer and device are assigned, and
                            // both are assigned again on every click.
                            showWindow(mixerFunc.ControlWindow);
                            ((AudioControls.frm8inAutoMixer)mixerFunc.ControlWindow).mixer = mixerFunc;
                            ((AudioControls.frm8inAutoMixer)mixerFunc.ControlWindow).device = _device;
                        }
                        else
                        {
                            // In the non-auto branches the function is passed with as, so a
                            // function that is not the matching mixer20inFunc or mixer8inFunc
                            // reaches the window as null.
                            if (mixerFunc.numChannels == 20)
                            {
                                if (mixerFunc.ControlWindow == null)
                                {
                                    mixerFunc.ControlWindow = new AudioControls.frm20inMixer();
                                }
                                if (mixerFunc.ControlWindow.IsDisposed || mixerFunc.ControlWindow.Disposing)
                                {
                                    mixerFunc.ControlWindow = new AudioControls.frm20inMixer();
                                }
                                mixerFunc.TitleChange();
                                showWindow(mixerFunc.ControlWindow);
                                ((AudioControls.frm20inMixer)mixerFunc.ControlWindow).mixer = mixerFunc as mixer20inFunc;
                                ((AudioControls.frm20inMixer)mixerFunc.ControlWindow).device = _device;

                            }
                            else
                            {
                                if (mixerFunc.ControlWindow == null)
                                {
                                    mixerFunc.ControlWindow = new AudioControls.frm8inMixer();
                                }
                                if (mixerFunc.ControlWindow.IsDisposed || mixerFunc.ControlWindow.Disposing)
                                {
                                    mixerFunc.ControlWindow = new AudioControls.frm8inMixer();
                                }
                                mixerFunc.TitleChange();
                                showWindow(mixerFunc.ControlWindow);
                                ((AudioControls.frm8inMixer)mixerFunc.ControlWindow).mixer = mixerFunc as mixer8inFunc;
                                ((AudioControls.frm8inMixer)mixerFunc.ControlWindow).device = _device;
                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Preamp block; opens frmPreampControl and hands it the function, the collected logic
        /// blocks, the link manager and Access.
        /// </summary>
        public class preampBlock : dspBlock
        {
            private readonly System.ComponentModel.Container components;

            public preampBlock()
            {
                InitializeComponent();

                BackgroundImage = ImageLibrary.Images.getPreamp();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            #region designer code
            private void InitializeComponent()
            {
                Name = "preampBlock";
                Size = new Size(28, 22);
                Left = 1;
                Top = 1;
            }
            #endregion

            /// <summary>
            /// The name follows the same pattern as the mixer, e.g. "preampBlockCh0Blk1"; a null
            /// value unbinds the function without renaming.
            /// </summary>
            public preampFunc preampFunc
            {
                get
                {
                    return DSPFunction as preampFunc;
                }
                set
                {
                    DSPFunction = value;
                    if (value != null)
                    {
                        String name = string.Format("preampBlockCh{0}Blk{1}", value.channel, value.block);
                        this.Name = name;
                        this.AccessibleName = name;
                    }
                }
            }

            #region Logic blocks
            /// <summary>
            /// LogicIO blocks gathered by the owner and passed to the preamp window each time it is
            /// opened; duplicates are not filtered here.
            /// </summary>
            private readonly System.Collections.Generic.List<LogicIO> _logicBlocks = new System.Collections.Generic.List<LogicIO>();

            public void preampAddLogicBlock(LogicIO block)
            {
                _logicBlocks.Add(block);
            }
            public void preampClearLogicBlocks()
            {
                _logicBlocks.Clear();
            }
            #endregion

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    showControl();
                }
                base.OnMouseUp(e);
            }

            /// <summary>
            /// The function is bound only to a window that has none yet; a window that is already
            /// bound is restored to Normal instead.
            /// </summary>
            private void showControl()
            {
                if (!disabled)
                {
                    if (preampFunc != null)
                    {
                        if (preampFunc.ControlWindow == null)
                        {
                            preampFunc.ControlWindow = new AudioControls.frmPreampControl();
                        }
                        if (preampFunc.ControlWindow.IsDisposed || preampFunc.ControlWindow.Disposing)
                        {
                            preampFunc.ControlWindow = new AudioControls.frmPreampControl();
                        }

                        if (((AudioControls.frmPreampControl)preampFunc.ControlWindow).preampFunc == null)
                        {
                            ((AudioControls.frmPreampControl)preampFunc.ControlWindow).preampFunc = preampFunc;
                        }
                        else
                        {
                            preampFunc.ControlWindow.WindowState = FormWindowState.Normal;
                        }

                        // Every listed logic block is passed again on each opening, including ones
                        // passed on an earlier click to the same window.
                        foreach (LogicIO block in _logicBlocks)
                        {
                            ((AudioControls.frmPreampControl)preampFunc.ControlWindow).preampAddLogicBlock(block);
                        }
                        // Title and display come before linkManager and Access are assigned, and
                        // both are assigned again on every click.
                        preampFunc.TitleChange();
                        showWindow(preampFunc.ControlWindow);

                        ((AudioControls.frmPreampControl)preampFunc.ControlWindow).linkManager = linkManager;
                        ((AudioControls.frmPreampControl)preampFunc.ControlWindow).access = Access;
                    }
                }
            }
        }

        /// <summary>
        /// Active noise control block; besides the base references it keeps a device that it passes
        /// to the frmANC window.
        /// </summary>
        public class ancBlock : dspBlock
        {
            private DalvitraDevice _dev = null;
            private readonly System.ComponentModel.Container components;

            public ancBlock()
            {
                InitializeComponent();

                BackgroundImage = ImageLibrary.Images.getANC();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// The setter reads channel and block for the name, so it needs a non-null function,
            /// e.g. channel 2 block 0 gives "ancBlockCh2Blk0".
            /// </summary>
            public ancFunc ANC
            {
                get
                {
                    return DSPFunction as ancFunc;
                }
                set
                {
                    DSPFunction = value;
                    String name = string.Format("ancBlockCh{0}Blk{1}", value.channel, value.block);
                    this.Name = name;
                    this.AccessibleName = name;
                }
            }
            public DalvitraDevice Device
            {
                get { return _dev; }
                set { _dev = value; }
            }

            #region designer code
            private void InitializeComponent()
            {
                Size = new Size(28, 22);
                Left = 1;
                Top = 1;
            }
            #endregion
            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    showControl();
                }
                base.OnMouseUp(e);
            }
            /// <summary>
            /// Requires ANC to be bound, since ControlWindow is read without a null check. A closed
            /// or missing window is rebuilt; an already bound window is restored to Normal. Access,
            /// link manager and device are assigned after the window is shown.
            /// </summary>
            private void showControl()
            {
                if (!disabled)
                {
                    if (ANC.ControlWindow == null)
                    {
                        ANC.ControlWindow = new AudioControls.frmANC();
                    }
                    if (ANC.ControlWindow.IsDisposed || ANC.ControlWindow.Disposing)
                    {
                        ANC.ControlWindow = new AudioControls.frmANC();
                    }
                    if (((AudioControls.frmANC)ANC.ControlWindow).ANC == null)
                    {
                        ((AudioControls.frmANC)ANC.ControlWindow).ANC = ANC;
                    }
                    else
                    {
                        ANC.ControlWindow.WindowState = FormWindowState.Normal;
                    }
                    ANC.TitleChange();
                    showWindow(ANC.ControlWindow);
                    ((AudioControls.frmANC)ANC.ControlWindow).Access = _access;
                    ((AudioControls.frmANC)ANC.ControlWindow).linkManager = _linkManager;
                    ((AudioControls.frmANC)ANC.ControlWindow).Device = _dev;
                }
            }
        }

        /// <summary>
        /// Auto-leveler block; opens frmAutoLeveler with the bound function, Access and link
        /// manager.
        /// </summary>
        public class autoLevBlock : dspBlock
        {
            private readonly System.ComponentModel.Container components;

            public autoLevBlock()
            {
                InitializeComponent();

                BackgroundImage = ImageLibrary.Images.getAutoLev();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Like ANC, the setter needs a non-null function to build a name such as
            /// "autoLevelerBlockCh5Blk3".
            /// </summary>
            public autoLevelerFunc AutoLeveler
            {
                get
                {
                    return DSPFunction as autoLevelerFunc;
                }
                set
                {
                    DSPFunction = value;
                    String name = string.Format("autoLevelerBlockCh{0}Blk{1}", value.channel, value.block);
                    this.Name = name;
                    this.AccessibleName = name;
                }
            }

            #region designer code
            private void InitializeComponent()
            {
                Size = new Size(28, 22);
                Left = 1;
                Top = 1;
            }
            #endregion
            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    showControl();
                }
                base.OnMouseUp(e);
            }
            /// <summary>
            /// Same create-or-reuse sequence as the ANC block: rebuild a null or disposed window,
            /// bind the function once or restore the window, then set the title, show the window
            /// and assign Access and linkManager. AutoLeveler must already be bound.
            /// </summary>
            private void showControl()
            {
                if (!disabled)
                {
                    if (AutoLeveler.ControlWindow == null)
                    {
                        AutoLeveler.ControlWindow = new AudioControls.frmAutoLeveler();
                    }
                    if (AutoLeveler.ControlWindow.IsDisposed || AutoLeveler.ControlWindow.Disposing)
                    {
                        AutoLeveler.ControlWindow = new AudioControls.frmAutoLeveler();
                    }
                    if (((AudioControls.frmAutoLeveler)AutoLeveler.ControlWindow).AutoLeveler == null)
                    {
                        ((AudioControls.frmAutoLeveler)AutoLeveler.ControlWindow).AutoLeveler = AutoLeveler;
                    }
                    else
                    {
                        AutoLeveler.ControlWindow.WindowState = FormWindowState.Normal;
                    }
                    AutoLeveler.TitleChange();
                    showWindow(AutoLeveler.ControlWindow);
                    ((AudioControls.frmAutoLeveler)AutoLeveler.ControlWindow).Access = _access;
                    ((AudioControls.frmAutoLeveler)AutoLeveler.ControlWindow).linkManager = _linkManager;
                }
            }
        }
        #endregion
    }

    #region EthersoundControls
    namespace Ethersound
    {
        /// <summary>
        /// DataGrid that holds a reference to an Ethersound device set by its owner.
        /// </summary>
        public class EthersoundTx : DataGrid
        {
            private IEthersoundDev _esDevice;

            private System.ComponentModel.IContainer components;

            /// <summary>
            /// The device reference is cleared on every Dispose call, whatever the disposing flag,
            /// before the grid itself is disposed.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                EthersoundDevice = null;
                base.Dispose(disposing);
            }

            public IEthersoundDev EthersoundDevice
            {
                get { return _esDevice; }
                set
                {
                    _esDevice = value;
                }
            }

            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
            }
        }
    }
    #endregion
}
