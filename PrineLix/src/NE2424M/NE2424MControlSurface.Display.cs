/*
 * Keeps this control surface in step with the device model. initDisplay paints the current mute,
 * name, access, routing and installed-option state, then subscribes to the events on channels,
 * mixers and the device. It also shows or hides the extra per-channel block panels and resizes the
 * routing matrix to match. Each handler returns early when there is no device, no window handle or
 * the control is disposed, and re-posts itself to the UI thread with BeginInvoke when raised
 * elsewhere. The block-change handler reruns initDisplay only when the shown layout disagrees with
 * the device, and the input-enable handler rebuilds every matrix route from the mixers of DSPs 5
 * to 9.
 */
using System.Drawing;
using GalraZo;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NE2424M;
using static CalmeVan.CalmeVanConstants;
using ImageLibrary;

namespace PrineLix.NE2424M
{
    public sealed partial class NE2424MControlSurface : BaseControlSurface
    {
        /// <summary>
        /// Does nothing until a device is attached and the window handle exists. Each part follows
        /// the same order: first bring the display up to date, then subscribe, so the surface is
        /// correct even if no change event ever fires. Rerunning it also reapplies the block-panel
        /// layout and the matrix size and position.
        /// </summary>
        private void initDisplay()
        {
            // The handlers it wires up use InvokeRequired and BeginInvoke, which need a created
            // handle. They also bail out on !IsHandleCreated, so subscribing before the handle
            // exists would leave events with nothing to act on.
            if (_device != null && IsHandleCreated)
            {
                // Mute and name state are painted once up front with the same handlers that the
                // channel events trigger further down.
                ControlSurface_onMuteChange();
                ControlSurface_onNameChange();

                // The handler is subscribed first and then called directly, so the current access
                // state is applied now and later changes update it.
                _device.deviceAccess.AccessChange += onAccessChange;

                onAccessChange();

                // Input channels are wired one by one. The cast to NE2424MInput is needed because
                // the sub-preset event exists only on that type; if Inputs returns another type,
                // the cast throws InvalidCastException and the loop stops part way through.
                for (int i = 0; i < INPUTCHANNELS; i++)
                {
                    _device.Inputs(i).onLevChange += onLevelChange;
                    _device.Inputs(i).onMuteChange += ControlSurface_onMuteChange;
                    _device.Inputs(i).onNameChange += ControlSurface_onNameChange;
                    ((NE2424MInput)_device.Inputs(i)).onSubPresetSelectedChange += NE2424MControlSurface_onSubPresetSelectedChange;
                }
                // Outputs get the same four subscriptions as inputs, with the sub-preset event
                // reached through the NE2424MOutput cast.
                for (int i = 0; i < OUTPUTCHANNELS; i++)
                {
                    _device.Outputs(i).onLevChange += onLevelChange;
                    _device.Outputs(i).onMuteChange += ControlSurface_onMuteChange;
                    _device.Outputs(i).onNameChange += ControlSurface_onNameChange;
                    ((NE2424MOutput)_device.Outputs(i)).onSubPresetSelectedChange += NE2424MControlSurface_onSubPresetSelectedChange;
                }
                // Subscribes mixer functions 0 to 3 on each of DSPs 5 to 9, twenty mixers in all,
                // each cast to mixer20inFunc. All five DSPs are subscribed whatever options are
                // installed; onInputEnabledChange itself decides which banks to read. DSP 5 feeds
                // matrix outputs 0 to 3, DSP 6 outputs 4 to 7, and so on up to DSP 9 for outputs
                // 16 to 19.
                for (int i = 0; i < 4; i++)
                {
                    // The variable is typed as the mixerFunc base class, but the cast to
                    // mixer20inFunc still runs and throws if the function has another concrete
                    // type.
                    mixerFunc temp = (mixer20inFunc)_device.getDSP(5).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    temp.onInputEnabledChange += NE2424MControlSurface_onInputEnabledChange;
                    temp = (mixer20inFunc)_device.getDSP(6).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    temp.onInputEnabledChange += NE2424MControlSurface_onInputEnabledChange;
                    temp = (mixer20inFunc)_device.getDSP(7).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    temp.onInputEnabledChange += NE2424MControlSurface_onInputEnabledChange;
                    temp = (mixer20inFunc)_device.getDSP(8).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    temp.onInputEnabledChange += NE2424MControlSurface_onInputEnabledChange;
                    temp = (mixer20inFunc)_device.getDSP(9).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    temp.onInputEnabledChange += NE2424MControlSurface_onInputEnabledChange;
                }

                // Builds the matrix once from the current enable flags, because the subscriptions
                // above only react to later changes.
                NE2424MControlSurface_onInputEnabledChange();

                // Applies the installed options before subscribing, which matches the order used
                // for access changes.
                _device_onInstalledOptionsChange();
                _device.onInstalledOptionsChange += _device_onInstalledOptionsChange;

                // Only the DSP behind input channel 0 is asked about signal generator support, and
                // that one answer sets the block 8 panels of all twenty inputs.
                // NE2424MControlSurface_blockChange repeats the same test.
                if (_device.getDSPFromInChan(0).sigGenSupported)
                {
                    //signal gen functions active
                    pnlInCh0Blk8.Visible = pnlInCh0Blk7.Visible;
                    // Each block 8 panel copies the visibility of block 7 on the same channel, so
                    // a channel whose block 7 is hidden also keeps block 8 hidden.
                    pnlInCh1Blk8.Visible = pnlInCh1Blk7.Visible;
                    pnlInCh2Blk8.Visible = pnlInCh2Blk7.Visible;
                    pnlInCh3Blk8.Visible = pnlInCh3Blk7.Visible;
                    pnlInCh4Blk8.Visible = pnlInCh4Blk7.Visible;
                    pnlInCh5Blk8.Visible = pnlInCh5Blk7.Visible;
                    pnlInCh6Blk8.Visible = pnlInCh6Blk7.Visible;
                    pnlInCh7Blk8.Visible = pnlInCh7Blk7.Visible;
                    pnlInCh8Blk8.Visible = pnlInCh8Blk7.Visible;
                    pnlInCh9Blk8.Visible = pnlInCh9Blk7.Visible;
                    pnlInCh10Blk8.Visible = pnlInCh10Blk7.Visible;
                    pnlInCh11Blk8.Visible = pnlInCh11Blk7.Visible;
                    pnlInCh12Blk8.Visible = pnlInCh12Blk7.Visible;
                    pnlInCh13Blk8.Visible = pnlInCh13Blk7.Visible;
                    pnlInCh14Blk8.Visible = pnlInCh14Blk7.Visible;
                    pnlInCh15Blk8.Visible = pnlInCh15Blk7.Visible;
                    pnlInCh16Blk8.Visible = pnlInCh16Blk7.Visible;
                    pnlInCh17Blk8.Visible = pnlInCh17Blk7.Visible;
                    pnlInCh18Blk8.Visible = pnlInCh18Blk7.Visible;
                    pnlInCh19Blk8.Visible = pnlInCh19Blk7.Visible;

                    // The extra block column takes room from the matrix. Width 91 at x 462 puts
                    // the right edge at 553, the same as width 122 at x 431 in the else branch.
                    // The matrix therefore gives up 31 pixels on its left side while its right
                    // edge stays put.
                    audioMatrix1.Size = new Size(91, 724);
                    audioMatrix1.Location = new Point(462, 0);
                }
                else
                {
                    // Without signal generator support, every block 8 panel is hidden whatever
                    // state block 7 is in.
                    pnlInCh0Blk8.Visible = false;
                    pnlInCh1Blk8.Visible = false;
                    pnlInCh2Blk8.Visible = false;
                    pnlInCh3Blk8.Visible = false;
                    pnlInCh4Blk8.Visible = false;
                    pnlInCh5Blk8.Visible = false;
                    pnlInCh6Blk8.Visible = false;
                    pnlInCh7Blk8.Visible = false;
                    pnlInCh8Blk8.Visible = false;
                    pnlInCh9Blk8.Visible = false;
                    pnlInCh10Blk8.Visible = false;
                    pnlInCh11Blk8.Visible = false;
                    pnlInCh12Blk8.Visible = false;
                    pnlInCh13Blk8.Visible = false;
                    pnlInCh14Blk8.Visible = false;
                    pnlInCh15Blk8.Visible = false;
                    pnlInCh16Blk8.Visible = false;
                    pnlInCh17Blk8.Visible = false;
                    pnlInCh18Blk8.Visible = false;
                    pnlInCh19Blk8.Visible = false;

                    // Full-width matrix layout used when the block 8 column is absent.
                    audioMatrix1.Size = new Size(122, 724);
                    audioMatrix1.Location = new Point(431, 0);
                }

            }
        }

        /// <summary>
        /// Reruns initDisplay only when the current layout does not match the device. The
        /// visibility of input channel 0's block 8 panel serves as the record of which layout was
        /// last applied. If support exists but the panel is hidden, or the panel is shown without
        /// support, the display is rebuilt; otherwise nothing changes.
        /// </summary>
        private void NE2424MControlSurface_blockChange()
        {
            // The IsDisposed check also covers a call that was queued by BeginInvoke before the
            // control was disposed, since the guards run again when that queued call executes.
            if (_device == null || !IsHandleCreated || IsDisposed)
                return;

            // When raised off the UI thread, the same method is posted to the UI thread and this
            // call returns at once without waiting, so the caller never blocks on the UI.
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_blockChange));
                return;
            }            

            // Same single-channel test that initDisplay uses to choose a layout.
            if (_device.getDSPFromInChan(0).sigGenSupported)
            {
                //signal gen functions active
                if (!pnlInCh0Blk8.Visible)
                {
                    // A full initDisplay rather than just a panel toggle, because the matrix size
                    // and position must change together with the panels.
                    initDisplay();
                    return;
                }
            }
            else
            {
                //not active
                if (pnlInCh0Blk8.Visible)
                {
                    // Layout shows the block 8 column but the device no longer supports it, so the
                    // layout is rebuilt without it.
                    initDisplay();
                    return;
                }
            }
        }

        /// <summary>
        /// Recolours all forty input and output buttons from the device on every call, whichever
        /// channel raised the event, so one handler serves every channel. Buttons are numbered from
        /// 1 and channels from 0: Inputs(k) drives btnIn(k+1) and Outputs(k) drives btnOut(k+1).
        /// </summary>
        private void NE2424MControlSurface_onSubPresetSelectedChange()
        {
            // Guards run before the thread check, so a call that arrives without a handle or after
            // disposal is dropped, not queued.
            if(_device == null||!IsHandleCreated||IsDisposed)
                return;

            if (InvokeRequired)
            {
                // Posted back through the same delegate type as the other handlers; the queued
                // call passes the guards again before touching any buttons.
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onSubPresetSelectedChange));
                return;
            }

            //input sources 
            if (_device.Inputs(0).SubPresetSelected)
            {
                // Selected sub-preset shows as MidnightBlue with WhiteSmoke text, and the else
                // branch swaps the two colours. Example: if Inputs(0).SubPresetSelected is true,
                // btnIn1 turns dark with light text.
                btnIn1.BackColor = Color.MidnightBlue;
                btnIn1.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn1.BackColor = Color.WhiteSmoke;
                btnIn1.ForeColor = Color.MidnightBlue;
            }
            // Each later block repeats the same test for the next channel and button, so a new
            // channel needs one more block with its index and button name matched.
            if (_device.Inputs(1).SubPresetSelected)
            {
                btnIn2.BackColor = Color.MidnightBlue;
                btnIn2.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn2.BackColor = Color.WhiteSmoke;
                btnIn2.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(2).SubPresetSelected)
            {
                btnIn3.BackColor = Color.MidnightBlue;
                btnIn3.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn3.BackColor = Color.WhiteSmoke;
                btnIn3.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(3).SubPresetSelected)
            {
                btnIn4.BackColor = Color.MidnightBlue;
                btnIn4.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn4.BackColor = Color.WhiteSmoke;
                btnIn4.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(4).SubPresetSelected)
            {
                btnIn5.BackColor = Color.MidnightBlue;
                btnIn5.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn5.BackColor = Color.WhiteSmoke;
                btnIn5.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(5).SubPresetSelected)
            {
                btnIn6.BackColor = Color.MidnightBlue;
                btnIn6.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn6.BackColor = Color.WhiteSmoke;
                btnIn6.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(6).SubPresetSelected)
            {
                btnIn7.BackColor = Color.MidnightBlue;
                btnIn7.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn7.BackColor = Color.WhiteSmoke;
                btnIn7.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(7).SubPresetSelected)
            {
                btnIn8.BackColor = Color.MidnightBlue;
                btnIn8.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn8.BackColor = Color.WhiteSmoke;
                btnIn8.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(8).SubPresetSelected)
            {
                btnIn9.BackColor = Color.MidnightBlue;
                btnIn9.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn9.BackColor = Color.WhiteSmoke;
                btnIn9.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(9).SubPresetSelected)
            {
                btnIn10.BackColor = Color.MidnightBlue;
                btnIn10.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn10.BackColor = Color.WhiteSmoke;
                btnIn10.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(10).SubPresetSelected)
            {
                btnIn11.BackColor = Color.MidnightBlue;
                btnIn11.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn11.BackColor = Color.WhiteSmoke;
                btnIn11.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(11).SubPresetSelected)
            {
                btnIn12.BackColor = Color.MidnightBlue;
                btnIn12.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn12.BackColor = Color.WhiteSmoke;
                btnIn12.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(12).SubPresetSelected)
            {
                btnIn13.BackColor = Color.MidnightBlue;
                btnIn13.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn13.BackColor = Color.WhiteSmoke;
                btnIn13.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(13).SubPresetSelected)
            {
                btnIn14.BackColor = Color.MidnightBlue;
                btnIn14.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn14.BackColor = Color.WhiteSmoke;
                btnIn14.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(14).SubPresetSelected)
            {
                btnIn15.BackColor = Color.MidnightBlue;
                btnIn15.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn15.BackColor = Color.WhiteSmoke;
                btnIn15.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(15).SubPresetSelected)
            {
                btnIn16.BackColor = Color.MidnightBlue;
                btnIn16.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn16.BackColor = Color.WhiteSmoke;
                btnIn16.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(16).SubPresetSelected)
            {
                btnIn17.BackColor = Color.MidnightBlue;
                btnIn17.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn17.BackColor = Color.WhiteSmoke;
                btnIn17.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(17).SubPresetSelected)
            {
                btnIn18.BackColor = Color.MidnightBlue;
                btnIn18.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn18.BackColor = Color.WhiteSmoke;
                btnIn18.ForeColor = Color.MidnightBlue;
            }
            if (_device.Inputs(18).SubPresetSelected)
            {
                btnIn19.BackColor = Color.MidnightBlue;
                btnIn19.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn19.BackColor = Color.WhiteSmoke;
                btnIn19.ForeColor = Color.MidnightBlue;
            }
            // Last input block: Inputs(19) maps to btnIn20, so these buttons cover input indices 0
            // to 19.
            if (_device.Inputs(19).SubPresetSelected)
            {
                btnIn20.BackColor = Color.MidnightBlue;
                btnIn20.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnIn20.BackColor = Color.WhiteSmoke;
                btnIn20.ForeColor = Color.MidnightBlue;
            }

            //output sources 
            if (_device.Outputs(0).SubPresetSelected)
            {
                // Outputs follow the input scheme: Outputs(0) drives btnOut1, with the same
                // selected and unselected colours.
                btnOut1.BackColor = Color.MidnightBlue;
                btnOut1.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut1.BackColor = Color.WhiteSmoke;
                btnOut1.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(1).SubPresetSelected)
            {
                btnOut2.BackColor = Color.MidnightBlue;
                btnOut2.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut2.BackColor = Color.WhiteSmoke;
                btnOut2.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(2).SubPresetSelected)
            {
                btnOut3.BackColor = Color.MidnightBlue;
                btnOut3.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut3.BackColor = Color.WhiteSmoke;
                btnOut3.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(3).SubPresetSelected)
            {
                btnOut4.BackColor = Color.MidnightBlue;
                btnOut4.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut4.BackColor = Color.WhiteSmoke;
                btnOut4.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(4).SubPresetSelected)
            {
                btnOut5.BackColor = Color.MidnightBlue;
                btnOut5.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut5.BackColor = Color.WhiteSmoke;
                btnOut5.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(5).SubPresetSelected)
            {
                btnOut6.BackColor = Color.MidnightBlue;
                btnOut6.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut6.BackColor = Color.WhiteSmoke;
                btnOut6.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(6).SubPresetSelected)
            {
                btnOut7.BackColor = Color.MidnightBlue;
                btnOut7.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut7.BackColor = Color.WhiteSmoke;
                btnOut7.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(7).SubPresetSelected)
            {
                btnOut8.BackColor = Color.MidnightBlue;
                btnOut8.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut8.BackColor = Color.WhiteSmoke;
                btnOut8.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(8).SubPresetSelected)
            {
                btnOut9.BackColor = Color.MidnightBlue;
                btnOut9.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut9.BackColor = Color.WhiteSmoke;
                btnOut9.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(9).SubPresetSelected)
            {
                btnOut10.BackColor = Color.MidnightBlue;
                btnOut10.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut10.BackColor = Color.WhiteSmoke;
                btnOut10.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(10).SubPresetSelected)
            {
                btnOut11.BackColor = Color.MidnightBlue;
                btnOut11.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut11.BackColor = Color.WhiteSmoke;
                btnOut11.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(11).SubPresetSelected)
            {
                btnOut12.BackColor = Color.MidnightBlue;
                btnOut12.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut12.BackColor = Color.WhiteSmoke;
                btnOut12.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(12).SubPresetSelected)
            {
                btnOut13.BackColor = Color.MidnightBlue;
                btnOut13.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut13.BackColor = Color.WhiteSmoke;
                btnOut13.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(13).SubPresetSelected)
            {
                btnOut14.BackColor = Color.MidnightBlue;
                btnOut14.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut14.BackColor = Color.WhiteSmoke;
                btnOut14.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(14).SubPresetSelected)
            {
                btnOut15.BackColor = Color.MidnightBlue;
                btnOut15.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut15.BackColor = Color.WhiteSmoke;
                btnOut15.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(15).SubPresetSelected)
            {
                btnOut16.BackColor = Color.MidnightBlue;
                btnOut16.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut16.BackColor = Color.WhiteSmoke;
                btnOut16.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(16).SubPresetSelected)
            {
                btnOut17.BackColor = Color.MidnightBlue;
                btnOut17.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut17.BackColor = Color.WhiteSmoke;
                btnOut17.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(17).SubPresetSelected)
            {
                btnOut18.BackColor = Color.MidnightBlue;
                btnOut18.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut18.BackColor = Color.WhiteSmoke;
                btnOut18.ForeColor = Color.MidnightBlue;
            }
            if (_device.Outputs(18).SubPresetSelected)
            {
                btnOut19.BackColor = Color.MidnightBlue;
                btnOut19.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut19.BackColor = Color.WhiteSmoke;
                btnOut19.ForeColor = Color.MidnightBlue;
            }
            // Last output block: Outputs(19) maps to btnOut20.
            if (_device.Outputs(19).SubPresetSelected)
            {
                btnOut20.BackColor = Color.MidnightBlue;
                btnOut20.ForeColor = Color.WhiteSmoke;
            }
            else
            {
                btnOut20.BackColor = Color.WhiteSmoke;
                btnOut20.ForeColor = Color.MidnightBlue;
            }
        }

        /// <summary>
        /// Rebuilds every matrix route from scratch, reading the enable flags of twenty inputs on
        /// each of up to twenty mixers. It returns without doing anything while _updateingMatrix is
        /// true. Because the checks run before the thread test, a call blocked by that flag is
        /// dropped, not deferred.
        /// </summary>
        private void NE2424MControlSurface_onInputEnabledChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null || _updateingMatrix == true)
                return;

            if (InvokeRequired)
            {
                // Re-posted to the UI thread because audioMatrix1 is a control and is changed
                // below.
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange));
                return;
            }

            // Every route is cleared first so that inputs which are now disabled drop out; only
            // enabled inputs are added back. Columns of banks that are not installed stay empty
            // even if their mixers still have inputs enabled.
            audioMatrix1.clearAllRoutes();
            // i is both the mixer index inside a DSP and the output position inside that DSP's
            // bank of four. Example: mixer 2 on DSP 7 with input 13 enabled adds the route from
            // input 13 to output 8 + 2 = 10.
            for (int i = 0; i < 4; i++)
            {
                // DSP 5 is read with no option check, so outputs 0 to 3 are always filled in.
                mixer20inFunc mixer = (mixer20inFunc)_device.getDSP(5).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                for (int c = 0; c < 20; c++)
                {
                    if (mixer.getInputEnable(c))
                    {
                        // Routes are added here without redrawing the matrix; the single
                        // Invalidate after the loops repaints it once.
                        audioMatrix1.addRouteNoUpdate(c, i, true);
                    }
                }

                // Each optional bank is read only when its output option is installed; the flag
                // checked picks both the DSP and the output offset.
                if (_device.outputs5_8installed)
                {
                    mixer = (mixer20inFunc)_device.getDSP(6).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    for (int c = 0; c < 20; c++)
                    {
                        if (mixer.getInputEnable(c))
                        {
                            audioMatrix1.addRouteNoUpdate(c, 4 + i, true);
                        }
                    }
                }

                // Offset 8 places DSP 7's mixers at outputs 8 to 11.
                if (_device.outputs9_12installed)
                {
                    mixer = (mixer20inFunc)_device.getDSP(7).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    for (int c = 0; c < 20; c++)
                    {
                        if (mixer.getInputEnable(c))
                        {
                            audioMatrix1.addRouteNoUpdate(c, 8 + i, true);
                        }
                    }
                }

                // Offset 12 places DSP 8's mixers at outputs 12 to 15.
                if (_device.outputs13_16installed)
                {
                    mixer = (mixer20inFunc)_device.getDSP(8).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    for (int c = 0; c < 20; c++)
                    {
                        if (mixer.getInputEnable(c))
                        {
                            audioMatrix1.addRouteNoUpdate(c, 12 + i, true);
                        }
                    }
                }

                // Offset 16 places DSP 9's mixers at outputs 16 to 19, the last bank of twenty
                // outputs.
                if (_device.outputs17_20installed)
                {
                    mixer = (mixer20inFunc)_device.getDSP(9).getFunction(i, DSPFUNCTIONTYPES.MIXER);
                    for (int c = 0; c < 20; c++)
                    {
                        if (mixer.getInputEnable(c))
                        {
                            audioMatrix1.addRouteNoUpdate(c, 16 + i, true);
                        }
                    }
                }

            }

            // One repaint request after every route is in place, queued for the next paint and not
            // drawn here.
            audioMatrix1.Invalidate();
        }
    }
}
