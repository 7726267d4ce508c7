/*
 * Draws the control surface for a rack-mount audio device and keeps it in step with the device's
 * state. The device setter moves event subscriptions from the old device to the new one. Each
 * handler shown here returns early when there is no window handle, re-queues itself on the UI
 * thread with BeginInvoke, and then refreshes controls from the device. initDisplay runs those
 * handlers once to bring every control up to date; it needs both a device and a handle, so both
 * the setter and OnHandleCreated call it. OnPaint copies a cached background bitmap and draws
 * labels on top, and OnResize and option changes rebuild that bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PrineLix.DisplayControls;
using GalraZo;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Delegates;
using ImageLibrary;
using PrineLix.DSPControls;

namespace PrineLix.NERackmount
{
public sealed partial class NERackmountControlSurface: BaseControlSurface
{
    #region Public Members

    /// <summary>
    /// Adding AutoScrollPosition, which is zero or negative once scrolled, moves the cached
    /// background with the scrolled controls. Each label sits 12 px right of and 1 px above its
    /// LED, and each group heading sits 16 px above its first LED.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      if (_panelBuffer != null) {
        e.Graphics.DrawImage(_panelBuffer, AutoScrollPosition.X, AutoScrollPosition.Y);
      }
      e.Graphics.DrawString("Master Clock Source", f2, br, ledAES3.Location.X - 4, ledAES3.Location.Y - 16);
      e.Graphics.DrawString("Word Clock", f, br, ledWC.Location.X + 12, ledWC.Location.Y - 1);
      e.Graphics.DrawString("AES/EBU", f, br, ledAES3.Location.X + 12, ledAES3.Location.Y - 1);
      e.Graphics.DrawString("Network", f, br, ledNet.Location.X + 12, ledNet.Location.Y - 1);
      e.Graphics.DrawString("Internal", f, br, ledInt.Location.X + 12, ledInt.Location.Y - 1);
      e.Graphics.DrawString("Sampling Rate", f2, br, led48.Location.X + 14, led48.Location.Y - 16);
      e.Graphics.DrawString("48kHz", f, br, led48.Location.X + 12, led48.Location.Y - 1);
      e.Graphics.DrawString("96kHz", f, br, led96.Location.X + 12, led96.Location.Y - 1);
      // With the mixer off, a 2 px black line is drawn across the audio matrix at each input row,
      // 13 px below the row panel's top and running 5 px past the matrix's right edge.
      if (_device != null && !_device.mixerEnable) {
        using (Pen myPen = new Pen(Color.Black, 2.0f)) {
          e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh0Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh0Blk0.Top + 13);
          e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh1Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh1Blk0.Top + 13);
          e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh2Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh2Blk0.Top + 13);
          e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh3Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh3Blk0.Top + 13);
          // Rows 4 to 7 get a line only when the device reports more than four input channels.
          if (device.numberInputChannels() > 4) {
            e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh4Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh4Blk0.Top + 13);
            e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh5Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh5Blk0.Top + 13);
            e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh6Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh6Blk0.Top + 13);
            e.Graphics.DrawLine(myPen, audioMatrix1.Location.X, pnlInCh7Blk0.Top + 13, audioMatrix1.Location.X + audioMatrix1.Width + 5, pnlInCh7Blk0.Top + 13);
          }
        }
      }
    }

    /// <summary>
    /// The panel array is rebuilt before generateBG so the background bitmap is made from the
    /// current panels, and Invalidate then repaints with the new bitmap.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      createPanelArray();
      generateBG();
      Invalidate();
      base.OnResize(e);
    }

    /// <summary>
    /// Hit-tests a right click against fixed regions and opens the channel popup for the first
    /// match. Input regions lie left of the input text box, with X greater than 4. Output regions
    /// are a 10 px strip right of the output text box. All bounds are strict. For an output box at
    /// X 100 and width 60, clicks at X 161 to 169 select channel 2. Inputs 0 and 1 map to channels
    /// 0 and 1, and outputs 0 to 3 map to channels 2 to 5.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right) {
        if (e.X < txtInput0.Location.X && e.X > 4 && e.Y > txtInput0.Location.Y && e.Y < txtInput0.Location.Y + txtInput0.Height) {
          selectedChannel = 0;
          showChannelPopup(e.X, e.Y);
        }
        else if (e.X < txtInput1.Location.X && e.X > 4 && e.Y > txtInput1.Location.Y && e.Y < txtInput1.Location.Y + txtInput1.Height) {
          selectedChannel = 1;
          showChannelPopup(e.X, e.Y);
        }
        else {
          if (e.X > txtOutput0.Location.X + txtOutput0.Width && e.X < txtOutput0.Location.X + txtOutput0.Width + 10 && e.Y > txtOutput0.Location.Y && e.Y < txtOutput0.Location.Y + txtOutput0.Height) {
            selectedChannel = 2;
            showChannelPopup(e.X, e.Y);
          }
          else if (e.X > txtOutput1.Location.X + txtOutput1.Width && e.X < txtOutput1.Location.X + txtOutput1.Width + 10 && e.Y > txtOutput1.Location.Y && e.Y < txtOutput1.Location.Y + txtOutput1.Height) {
            selectedChannel = 3;
            showChannelPopup(e.X, e.Y);
          }
          else if (e.X > txtOutput2.Location.X + txtOutput2.Width && e.X < txtOutput2.Location.X + txtOutput2.Width + 10 && e.Y > txtOutput2.Location.Y && e.Y < txtOutput2.Location.Y + txtOutput2.Height) {
            selectedChannel = 4;
            showChannelPopup(e.X, e.Y);
          }
          else if (e.X > txtOutput3.Location.X + txtOutput3.Width && e.X < txtOutput3.Location.X + txtOutput3.Width + 10 && e.Y > txtOutput3.Location.Y && e.Y < txtOutput3.Location.Y + txtOutput3.Height) {
            selectedChannel = 5;
            showChannelPopup(e.X, e.Y);
          }
        }
      }
      // Runs for every click, matched or not, so MouseUp subscribers still see all buttons.
      base.OnMouseUp(e);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      // The base call comes first so the handle exists before initDisplay, which does nothing
      // without one.
      base.OnHandleCreated(e);
      initDisplay();
    }

    /// <summary>
    /// Setting the value also passes it to each non-null panel across all CHANNELS by BLOCKS slots
    /// of pnls.
    /// </summary>
    public Form MDI_Parent
    {
      get { return _mdiParent; }
      set
      {
        _mdiParent = value;
        for (int col=0; col< CHANNELS; col++){
          for (int row = 0; row < BLOCKS; row++)
          {
            if (pnls[col][row] != null)
              pnls[col][row].MDI_Parent = MDI_Parent;
          }
        }
      }
    }

    /// <summary>
    /// Setting the value reruns setpanelDSP after the new clipboard is stored.
    /// </summary>
    public clipboard Clipboard
    {
      get {return _clipboard;}
      set { 
        _clipboard = value;
        setpanelDSP();
      }
    }

    /// <summary>
    /// Fixed counts are assumed: four DSPs, eight inputs, eight outputs, and four 8-input mixer
    /// functions on each of DSP 2 and DSP 3.
    /// </summary>
    public NERackmountDevice device
    {
      get { return _device; }
      set
      {
        // The old device's handlers are removed before it is replaced; otherwise its events would
        // keep updating this surface.
        if (_device != null)
        {
          _device.MasterClock.onSamplingFreqChange -= MasterClock_onSamplingFreqChange;
          _device.MasterClock.onMClkSourceChange -= MasterClock_onSelectedSourceChange;
          // The device getter still returns the old device here, because _device is not reassigned
          // until later.
          device.deviceAccess.AccessChange -= onAccessChange;
          for (int dspNum = 0; dspNum < 4; dspNum++)
          {
            _device.getDSP(dspNum).onChannelDSPBypassChange -= _DSP_onDSPChanBypassChange;
            _device.getDSP(dspNum).onCyclesUsedChange -= DSP_onCyclesUsedChange;
          }
          for (int num = 0; num < 8; num++)
          {
            _device.Inputs(num).onLevChange -= onLevelChange;
            _device.Inputs(num).onMuteChange -= ControlSurface_onMuteChange;
            _device.Inputs(num).onNameChange -= ControlSurface_onNameChange;
            ((NERackmountInput)_device.Inputs(num)).onSubPresetSelectedChange -= NERackmountControlSurface_onSubPresetSelectedChange;
          }
          for (int num = 0; num < 8; num++)
          {
            DalvitraChannel ich = _device.Outputs(num);
            ich.onLevChange -= onLevelChange;
            ich.onMuteChange -= ControlSurface_onMuteChange;
            ich.onNameChange -= ControlSurface_onNameChange;
            ((NERackmountOutput)ich).onCommentChange -= ControlSurface_onCommentChange;
          }
          for (int i = 0; i < 4; i++)
          {
            ((mixerFunc)_device.getDSP(2).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER8IN)).onInputEnabledChange -= NERackmountControlSurface_onInputEnabledChange;
            ((mixerFunc)_device.getDSP(3).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER8IN)).onInputEnabledChange -= NERackmountControlSurface_onInputEnabledChange;
          }
          _device.onInstalledOptionsChange -= _device_onInstalledOptionsChange;
          _device.onMixerEnableChange -=_device_onMixerEnableChange;
        }
        _device = value;
        if (_device != null){
          // initDisplay runs before the handlers are attached. If the handle does not exist yet,
          // it does nothing here, and OnHandleCreated repeats it later.
          setpanelDSP();
          initDisplay();
          _device.MasterClock.onSamplingFreqChange += MasterClock_onSamplingFreqChange;
          _device.MasterClock.onMClkSourceChange += MasterClock_onSelectedSourceChange;
          device.deviceAccess.AccessChange += onAccessChange;
          for (int dspNum = 0; dspNum < 4; dspNum++)
          {
            _device.getDSP(dspNum).onChannelDSPBypassChange += _DSP_onDSPChanBypassChange;
            _device.getDSP(dspNum).onCyclesUsedChange += DSP_onCyclesUsedChange;
          }
          for (int num = 0; num < 8; num++)
          {
            _device.Inputs(num).onLevChange += onLevelChange;
            _device.Inputs(num).onMuteChange += ControlSurface_onMuteChange;
            _device.Inputs(num).onNameChange += ControlSurface_onNameChange;
            ((NERackmountInput)_device.Inputs(num)).onSubPresetSelectedChange += NERackmountControlSurface_onSubPresetSelectedChange;
          }
          for (int num = 0; num < 8; num++)
          {
            DalvitraChannel ich = _device.Outputs(num);
            ich.onLevChange += onLevelChange;
            ich.onMuteChange += ControlSurface_onMuteChange;
            ich.onNameChange += ControlSurface_onNameChange;
            ((NERackmountOutput)ich).onCommentChange += ControlSurface_onCommentChange;
          }
          for (int i = 0; i < 4; i++)
          {
              ((mixerFunc)_device.getDSP(2).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER8IN)).onInputEnabledChange += NERackmountControlSurface_onInputEnabledChange;
              ((mixerFunc)_device.getDSP(3).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER8IN)).onInputEnabledChange += NERackmountControlSurface_onInputEnabledChange;
          }
          _device.onInstalledOptionsChange += _device_onInstalledOptionsChange;
          _device.onMixerEnableChange += _device_onMixerEnableChange;
        }
      }
    }

    /// <summary>
    /// Uses the same pattern as the other handlers: guard, then BeginInvoke back onto the UI thread
    /// and return, so the guard is checked again on that thread.
    /// </summary>
    private void _device_onMixerEnableChange()
    {
      if (_device == null || !IsHandleCreated || IsDisposed)
        return;
      if (InvokeRequired)
      {
        BeginInvoke(new delegateUIEvent(_device_onMixerEnableChange));
        return;
      }
      // Mixer panels 1 to 4 follow the enable flag alone.
      audioMatrix1.Visible = _device.mixerEnable;
      pnlMixer1.Visible = _device.mixerEnable;
      pnlMixer2.Visible = _device.mixerEnable;
      pnlMixer3.Visible = _device.mixerEnable;
      pnlMixer4.Visible = _device.mixerEnable;
      // Panels 5 to 8 also need an output count at least equal to their number. With the mixer on
      // and six outputs, panels 1 to 6 show and 7 and 8 stay hidden.
      pnlMixer5.Visible = _device.mixerEnable && device.numberOutputChannels() >= 5;
      pnlMixer6.Visible = _device.mixerEnable && device.numberOutputChannels() >= 6;
      pnlMixer7.Visible = _device.mixerEnable && device.numberOutputChannels() >= 7;
      pnlMixer8.Visible = _device.mixerEnable && device.numberOutputChannels() >= 8;
    }

    /// <summary>
    /// Does nothing without a device or a window handle. Otherwise it hides the usage-count boxes
    /// and calls each change handler once as if its event had fired.
    /// </summary>
    public override void initDisplay()
    {
      if (_device != null && IsHandleCreated){
        txtUsageCount1.Visible = false;
        txtUsageCount2.Visible = false;
        txtUsageCount3.Visible = false;
        txtUsageCount4.Visible = false;
        ControlSurface_onMuteChange();
        ControlSurface_onNameChange();
        ControlSurface_onCommentChange();
        MasterClock_onSamplingFreqChange();
        MasterClock_onSelectedSourceChange();
        // DSPs 0 to 3 are refreshed one by one, since the bypass handler takes a DSP index.
        for (int x = 0; x <= 3; x++)
          _DSP_onDSPChanBypassChange(x);
        DSP_onCyclesUsedChange();
        onAccessChange();
        NERackmountControlSurface_onInputEnabledChange();
        // The installed-options handler runs before the mixer-enable handler. The mixer handler
        // sets pnlMixer5 to 8 last, so its visibility wins at startup.
        _device_onInstalledOptionsChange();
        _device_onMixerEnableChange();
      }
    }
    #endregion

    #region Private Members

    /// <summary>
    /// A selected sub-preset gets dark-blue fill with light text; otherwise the two colours are
    /// swapped.
    /// </summary>
    private void setSubPresetColors(Button button, DalvitraChannel channel)
    {
        if (channel.SubPresetSelected)
        {
            button.BackColor = Color.MidnightBlue;
            button.ForeColor = Color.WhiteSmoke;
        }
        else
        {
            button.BackColor = Color.WhiteSmoke;
            button.ForeColor = Color.MidnightBlue;
        }
    }

    /// <summary>
    /// Buttons btnIn1 to btnIn8 are recoloured from inputs 0 to 7; output buttons are left alone.
    /// </summary>
    void NERackmountControlSurface_onSubPresetSelectedChange()
    {
        if (!IsHandleCreated || IsDisposed)
          return;
        if (InvokeRequired)
        {
          BeginInvoke(new delegateUIEvent(NERackmountControlSurface_onSubPresetSelectedChange));
          return;
        }
        if (_device != null)
        {
          setSubPresetColors(btnIn1, _device.Inputs(0));
          setSubPresetColors(btnIn2, _device.Inputs(1));
          setSubPresetColors(btnIn3, _device.Inputs(2));
          setSubPresetColors(btnIn4, _device.Inputs(3));
          setSubPresetColors(btnIn5, _device.Inputs(4));
          setSubPresetColors(btnIn6, _device.Inputs(5));
          setSubPresetColors(btnIn7, _device.Inputs(6));
          setSubPresetColors(btnIn8, _device.Inputs(7));
        }
    }

    /// <summary>
    /// Does nothing while _blockInputEnable is set. Otherwise it rebuilds the whole matrix from the
    /// mixer functions rather than updating a single route.
    /// </summary>
    void NERackmountControlSurface_onInputEnabledChange()
    {
      if (!IsHandleCreated || IsDisposed || _device == null || _blockInputEnable)
        return;

      if (InvokeRequired)
      {
        BeginInvoke(new delegateUIEvent(NERackmountControlSurface_onInputEnabledChange));
        return;
      }
      // Clearing first stops routes whose inputs were disabled from staying drawn.
      audioMatrix1.clearAllRoutes();
      // The loop index selects the mixer function and matrix column rather than a DSP. Function k
      // on DSP 2 feeds column k, and function k on DSP 3 feeds column k + 4.
      for (int dspNum = 0; dspNum < 4; dspNum++)
      {
        mixer8inFunc f = (mixer8inFunc)_device.getDSP(2).getFunction(dspNum, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER8IN);
        for (int channel = 0; channel < 8; channel++)
        {
          if (f.getInputEnable(channel))
            audioMatrix1.addRouteNoUpdate(channel, dspNum, true);
        }
        f = (mixer8inFunc)_device.getDSP(3).getFunction(dspNum, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER8IN);
        for (int channel = 0; channel < 8; channel++)
        {
          // For example, input 2 enabled on DSP 3's function 1 adds the route (2, 5).
          if (f.getInputEnable(channel))
            audioMatrix1.addRouteNoUpdate(channel, dspNum + 4, true);
        }
      }
      // Routes are added with the no-update call, so the matrix is repainted once here.
      audioMatrix1.Invalidate();
    }
    
    /// <summary>
    /// Shows or hides controls for the optional channels. The eight-inputs flag controls input
    /// columns 4 to 7 and their controls. The four-outputs flag hides output columns 12 to 15 and
    /// their controls.
    /// </summary>
    private void _device_onInstalledOptionsChange()
    {
      if (!IsHandleCreated || IsDisposed || _device == null)
        return;

      if (InvokeRequired)
      {
        BeginInvoke(new delegateUIEvent(_device_onInstalledOptionsChange));
        return;
      }

      // Layout is suspended so the many visibility changes below are applied together on
      // ResumeLayout.
      SuspendLayout();
      bool eightInch = _device.eightInputsInstalled;
      bool fourOutch = _device.fourOutputsInstalled;

      for (int col = 4; col < 8; col++){
        for (int row=0; row<BLOCKS; row++){
          if (pnls[col][row]!=null)
            pnls[col][row].Visible = eightInch;
        }
      }

      txtInput4.Visible = eightInch;
      txtInput5.Visible = eightInch;
      txtInput6.Visible = eightInch;
      txtInput7.Visible = eightInch;

      btnIn5.Visible = eightInch;
      btnIn6.Visible = eightInch;
      btnIn7.Visible = eightInch;
      btnIn8.Visible = eightInch;

      ckMuteIn4.Visible = eightInch;
      ckMuteIn5.Visible = eightInch;
      ckMuteIn6.Visible = eightInch;
      ckMuteIn7.Visible = eightInch;
      
      ledInSig5.Visible = eightInch;
      ledInSig6.Visible = eightInch;
      ledInSig7.Visible = eightInch;
      ledInSig8.Visible = eightInch;

      txtUsagePercent2.Visible = eightInch;

      // Matrix endpoints 5 to 8 on each side follow the same flags as the panels.
      for (int ch = 5; ch <= 8; ch++)
        audioMatrix1.getLeftEndPoint(ch).Visible=eightInch;

      for (int col = 12; col < 16; col++){
        for (int row=0; row<BLOCKS; row++){
          if (pnls[col][row]!=null)
            pnls[col][row].Visible = !fourOutch;
        }
      }
            
      txtOutput4.Visible = !fourOutch;
      txtOutput5.Visible = !fourOutch;
      txtOutput6.Visible = !fourOutch;
      txtOutput7.Visible = !fourOutch;

      btnOut5.Visible = !fourOutch;
      btnOut6.Visible = !fourOutch;
      btnOut7.Visible = !fourOutch;
      btnOut8.Visible = !fourOutch;

      ckMuteOut4.Visible = !fourOutch;
      ckMuteOut5.Visible = !fourOutch;
      ckMuteOut6.Visible = !fourOutch;
      ckMuteOut7.Visible = !fourOutch;
      
      ledOutSig5.Visible = !fourOutch;
      ledOutSig6.Visible = !fourOutch;
      ledOutSig7.Visible = !fourOutch;
      ledOutSig8.Visible = !fourOutch;

      // These lines override the mixer-enable handler's choice for pnlMixer5 to 8 whenever this
      // handler runs after it.
      pnlMixer5.Visible = !fourOutch;
      pnlMixer6.Visible = !fourOutch;
      pnlMixer7.Visible = !fourOutch;
      pnlMixer8.Visible = !fourOutch;

      commentTextBox5.Visible = !fourOutch;
      commentTextBox6.Visible = !fourOutch;
      commentTextBox7.Visible = !fourOutch;
      commentTextBox8.Visible = !fourOutch;

      txtUsagePercent4.Visible = !fourOutch;

      for (int ch = 5; ch <= 8; ch++)
        audioMatrix1.getRightEndPoint(ch).Visible = !fourOutch;

      // The cached background shows which panels are visible, so it is disposed and rebuilt.
      if (_panelBuffer!=null)
        _panelBuffer.Dispose();
      _panelBuffer = null;
      generateBG();
      // Passing false skips an immediate layout; Invalidate then repaints with the new background.
      ResumeLayout(false);
      Invalidate();
    }
    #endregion

  }
}
