/*
 * Keeps this DSP control surface in step with a PEMultiAmp device. Setting the device property
 * first detaches every handler from the old device, then fills the display and attaches the same
 * handlers to the new one. The comment, sub-preset and installed-options handlers return early
 * until a window handle exists and re-post themselves onto the UI thread.
 * _device_onInstalledOptionsChange works out which panels, buttons, mutes, LEDs and mixer blocks
 * show, from the installed DSPs, the channel counts and the mixer enable, and then rebuilds the
 * audio matrix routes. initDisplay calls the handlers in a fixed order to show the current device
 * state once.
 */
using System.Windows.Forms;
using System.Drawing;

using ImageLibrary;

using PrineLix.DisplayControls;

using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVanConstants = CalmeVan.CalmeVanConstants;

namespace PrineLix.PEMultiAmp {
    public sealed partial class PEMultiAmpDSPControlSurface : BaseDSPControlSurface {
        /// <summary>
        /// Pushes the parent form to every non-null panel in pnls and to all eight mixer blocks;
        /// null panel entries are skipped, but the mixer blocks are used without a null check.
        /// </summary>
        public Form MDI_Parent {
            get { return _mdiParent; }
            set {
                _mdiParent = value;
                for (int i = 0; i < CHANNELS; ++i)
                    for (int j = 0; j < BLOCKS; ++j)
                        if (pnls[i][j] != null)
                            pnls[i][j].MDI_Parent = MDI_Parent;

                mixerBlock1.MDI_Parent = _mdiParent;
                mixerBlock2.MDI_Parent = _mdiParent;
                mixerBlock3.MDI_Parent = _mdiParent;
                mixerBlock4.MDI_Parent = _mdiParent;
                mixerBlock5.MDI_Parent = _mdiParent;
                mixerBlock6.MDI_Parent = _mdiParent;
                mixerBlock7.MDI_Parent = _mdiParent;
                mixerBlock8.MDI_Parent = _mdiParent;
            }
        }

        /// <summary>
        /// Setting the clipboard reruns setpanelDSP at once, so the panels are rebuilt whenever the
        /// clipboard is replaced.
        /// </summary>
        public clipboard Clipboard {
            get { return _clipboard; }
            set { _clipboard = value; setpanelDSP(); }
        }

        /// <summary>
        /// The removal list below must mirror the subscription list further down, handler for
        /// handler. Removing with a new delegate works because delegates compare equal by target
        /// and method. A handler added below without a matching removal here would leave the old
        /// device holding this control.
        /// </summary>
        public PEMultiAmpDevice device {
            get { return _device; }
            set {
                if (_device != null) {
                    _device.MasterClock.onSamplingFreqChange -= new delegateUIEvent(MasterClock_onSamplingFreqChange);
                    _device.MasterClock.onMClkSourceChange -= new delegateUIEvent(MasterClock_onSelectedSourceChange);
                    _device.getDSP(0).onChannelDSPBypassChange -= new delegateChanUIEvent(DSP1_onDSPChanBypassChange);
                    _device.getDSP(1).onChannelDSPBypassChange -= new delegateChanUIEvent(DSP2_onDSPChanBypassChange);
                    // Both DSPs report cycle usage to one shared handler.
                    for (int i = 0; i < 2; ++i) _device.getDSP(i).onCyclesUsedChange -= new delegateUIEvent(DSP_onCyclesUsedChange);

                    for (int i = 0; i < 8; ++i) {
                        _device.Inputs(i).onLevChange -= new delegateUIEvent(onLevelChange);
                        _device.Inputs(i).onMuteChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onMuteChange);
                        _device.Inputs(i).onNameChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onNameChange);
                        ((NERackmountInput)_device.Inputs(i)).onSubPresetSelectedChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onSubPresetSelectedChange);
                    }
                    _device.deviceAccess.AccessChange -= new delegateUIEvent(onAccessChange);
                    for (int i = 0; i < 8; ++i) {
                        _device.Outputs(i).onLevChange -= new delegateUIEvent(onLevelChange);
                        _device.Outputs(i).onMuteChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onMuteChange);
                        _device.Outputs(i).onNameChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onNameChange);
                        ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)_device.Outputs(i)).AmpChannel).onCommentChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onCommentChange);

                        ((AmpDSPInOut_AmpChannel)_device.Outputs(i)).onSubPresetSelectedChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_onSubPresetSelectedChange);
                        // Mixer functions 4 to 7 carry the link groups. Outputs 0 to 3 use the DSP
                        // of output channel 0 with function i + 4, and outputs 4 to 7 use the DSP
                        // of output channel 5 with function i. Output 6, for example, maps to
                        // getDSPFromOutChan(5).getFunction(6).
                        if (i < 4) _device.getDSPFromOutChan(0).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER).linkGroupChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_linkGroupChange);
                        else _device.getDSPFromOutChan(5).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER).linkGroupChange -= new delegateUIEvent(PEMultiAmpDSPControlSurface_linkGroupChange);
                    }
                    // Input-enable changes on mixer functions 4 to 7 of both DSPs are routed to
                    // the installed-options handler.
                    for (int i = 0; i < 4; ++i) {
                        ((mixer8inFunc)_device.getDSP(0).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                        ((mixer8inFunc)_device.getDSP(1).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                    }
                    // Installed options, mixer enable and mixer input enables all lead to one full
                    // visibility and matrix rebuild.
                    _device.onInstalledOptionsChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                    _device.onMixerEnableChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                    _device.onModeChange -= new delegateUIEvent(onModeChange);
                }

                // The field is assigned before initDisplay and the subscriptions run, because
                // every handler reads _device.
                _device = value;
                if (_device != null) {
                    setpanelDSP();  //show the color block and the txtSpanel labels on the control surface
                    // initDisplay does nothing until the handle exists; OnHandleCreated repeats
                    // setpanelDSP and initDisplay for that case.
                    initDisplay();
                    _device.MasterClock.onSamplingFreqChange += new delegateUIEvent(MasterClock_onSamplingFreqChange);
                    _device.MasterClock.onMClkSourceChange += new delegateUIEvent(MasterClock_onSelectedSourceChange);
                    _device.getDSP(0).onChannelDSPBypassChange += new delegateChanUIEvent(DSP1_onDSPChanBypassChange);
                    _device.getDSP(1).onChannelDSPBypassChange += new delegateChanUIEvent(DSP2_onDSPChanBypassChange);
                    for (int i = 0; i < 2; ++i) _device.getDSP(i).onCyclesUsedChange += new delegateUIEvent(DSP_onCyclesUsedChange);

                    for (int i = 0; i < 8; ++i) {
                        _device.Inputs(i).onLevChange += new delegateUIEvent(onLevelChange);
                        _device.Inputs(i).onMuteChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onMuteChange);
                        _device.Inputs(i).onNameChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onNameChange);
                        ((NERackmountInput)_device.Inputs(i)).onSubPresetSelectedChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onSubPresetSelectedChange);
                    }
                    _device.deviceAccess.AccessChange += new delegateUIEvent(onAccessChange);
                    for (int i = 0; i < 8; ++i) {
                        _device.Outputs(i).onLevChange += new delegateUIEvent(onLevelChange);
                        _device.Outputs(i).onMuteChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onMuteChange);
                        _device.Outputs(i).onNameChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onNameChange);
                        ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)_device.Outputs(i)).AmpChannel).onCommentChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onCommentChange);

                        ((AmpDSPInOut_AmpChannel)_device.Outputs(i)).onSubPresetSelectedChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_onSubPresetSelectedChange);
                        // The index mapping is the same as in the removal loop, so each output
                        // subscribes to one of mixer functions 4 to 7.
                        if (i < 4) _device.getDSPFromOutChan(0).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER).linkGroupChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_linkGroupChange);
                        else _device.getDSPFromOutChan(5).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER).linkGroupChange += new delegateUIEvent(PEMultiAmpDSPControlSurface_linkGroupChange);
                    }
                    for (int i = 0; i < 4; ++i) {
                        ((mixer8inFunc)_device.getDSP(0).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                        ((mixer8inFunc)_device.getDSP(1).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                    }
                    _device.onInstalledOptionsChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                    _device.onMixerEnableChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                    _device.onModeChange += new delegateUIEvent(onModeChange);
                }
            }
        }

        /// <summary>
        /// The method returns before the handle exists or after disposal. Off the UI thread it
        /// posts itself with BeginInvoke and returns at once, and the posted call checks the guards
        /// again.
        /// </summary>
        private void PEMultiAmpDSPControlSurface_onCommentChange() {
            if (!IsHandleCreated || IsDisposed || _device == null) return;
            if (this.InvokeRequired) this.BeginInvoke(new delegateUIEvent(PEMultiAmpDSPControlSurface_onCommentChange));
            else {
                commentTextBox1.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(0)).AmpChannel).Comment;
                commentTextBox2.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(1)).AmpChannel).Comment;
                commentTextBox3.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(2)).AmpChannel).Comment;
                commentTextBox4.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(3)).AmpChannel).Comment;
                int totalChannels = device.numberOutputChannels();
                // Boxes 5 to 8 are filled only when there are exactly eight outputs; with any
                // other count they keep their current text.
                if (totalChannels == 8) {
                    commentTextBox5.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(4)).AmpChannel).Comment;
                    commentTextBox6.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(5)).AmpChannel).Comment;
                    commentTextBox7.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(6)).AmpChannel).Comment;
                    commentTextBox8.Text = ((PEMultiAmpChannel)((AmpDSPInOut_AmpChannel)device.Outputs(7)).AmpChannel).Comment;
                }
                // Calls onChannelComment_TextChanged directly for each box just filled, with the
                // box as sender and null event args, so that handler must not read its event args.
                onChannelComment_TextChanged(commentTextBox1, null);
                onChannelComment_TextChanged(commentTextBox2, null);
                onChannelComment_TextChanged(commentTextBox3, null);
                onChannelComment_TextChanged(commentTextBox4, null);
                if (totalChannels == 8) {
                    onChannelComment_TextChanged(commentTextBox5, null);
                    onChannelComment_TextChanged(commentTextBox6, null);
                    onChannelComment_TextChanged(commentTextBox7, null);
                    onChannelComment_TextChanged(commentTextBox8, null);
                }
            }
        }

        /// <summary>
        /// Only a repaint is needed here, because OnPaint reads the link groups afresh on every
        /// pass.
        /// </summary>
        private void PEMultiAmpDSPControlSurface_linkGroupChange() {
            this.Invalidate();
        }

        /// <summary>
        /// Adds eight endpoints on each side of the matrix, inputs at x 0 and outputs at x 4. The
        /// rows are 62 apart, with a 100 gap between 222 and 322 that splits them into two groups
        /// of four. Endpoints past the channel count are added hidden, so indices 0 to 7 always
        /// exist for the later getLeftEndPoint and getRightEndPoint calls.
        /// </summary>
        private void initializeAudioMatrix() {
            int[] top = new int[] { 36, 98, 160, 222, 322, 384, 446, 508 };
            int inputChannels = _device.numberInputChannels();
            int outputChannels = _device.numberOutputChannels();
            for (int i = 0; i < 8; ++i) {
                matrixEndPoint inPoint = new matrixEndPoint(Color.Gainsboro, new Point(0, top[i]), i, true);
                inPoint.Visible = (i < inputChannels);
                audioMatrix1.addLeftEndPoint(inPoint);
                matrixEndPoint outPoint = new matrixEndPoint(Color.Gainsboro, new Point(4, top[i]), i, true);
                outPoint.Visible = (i < outputChannels);
                audioMatrix1.addRightEndPoint(outPoint);
            }
        }

        /// <summary>
        /// Restyles all sixteen input and output buttons from each channel's sub-preset flag; the
        /// guards and thread re-posting match the comment handler.
        /// </summary>
        private void PEMultiAmpDSPControlSurface_onSubPresetSelectedChange() {
            if (!IsHandleCreated || this.IsDisposed || _device == null) return;
            if (this.InvokeRequired) this.BeginInvoke(new delegateUIEvent(PEMultiAmpDSPControlSurface_onSubPresetSelectedChange));
            else {
                setButtonColors(btnIn1, device.Inputs(0).SubPresetSelected);
                setButtonColors(btnIn2, device.Inputs(1).SubPresetSelected);
                setButtonColors(btnIn3, device.Inputs(2).SubPresetSelected);
                setButtonColors(btnIn4, device.Inputs(3).SubPresetSelected);
                setButtonColors(btnIn5, device.Inputs(4).SubPresetSelected);
                setButtonColors(btnIn6, device.Inputs(5).SubPresetSelected);
                setButtonColors(btnIn7, device.Inputs(6).SubPresetSelected);
                setButtonColors(btnIn8, device.Inputs(7).SubPresetSelected);

                setButtonColors(btnOut1, device.Outputs(0).SubPresetSelected);
                setButtonColors(btnOut2, device.Outputs(1).SubPresetSelected);
                setButtonColors(btnOut3, device.Outputs(2).SubPresetSelected);
                setButtonColors(btnOut4, device.Outputs(3).SubPresetSelected);
                setButtonColors(btnOut5, device.Outputs(4).SubPresetSelected);
                setButtonColors(btnOut6, device.Outputs(5).SubPresetSelected);
                setButtonColors(btnOut7, device.Outputs(6).SubPresetSelected);
                setButtonColors(btnOut8, device.Outputs(7).SubPresetSelected);
            }
        }

        /// <summary>
        /// A disabled button is always grey with dark text, whatever the flag. An enabled one swaps
        /// its colours, dark background with light text, when a sub-preset is selected.
        /// </summary>
        private void setButtonColors(Button button, bool isSubPreset) {
            if (!button.Enabled) {
                button.ForeColor = Color.MidnightBlue;
                button.BackColor = Color.FromArgb(255, 120, 120, 120);
            }
            else {
                button.ForeColor = isSubPreset ? Color.WhiteSmoke : Color.MidnightBlue;
                button.BackColor = isSubPreset ? Color.MidnightBlue : Color.WhiteSmoke;
            }
        }

        /// <summary>
        /// Adds one route for each enabled mixer input and never removes routes, so callers clear
        /// the matrix first. DSP1 function 4 + i feeds output i, and DSP2 feeds output i + 4. For
        /// example, DSP2 function 5 (i = 1) with input 3 enabled adds route 3 to 5. The routes go
        /// in without updates, and one Invalidate follows.
        /// </summary>
        private void _updateMatrixRoutes() {
            if (_device != null) {
                for (int i = 0; i < 4; ++i) {
                    if (_device.dsp1Installed && _device.mixerEnable) {
                        mixer8inFunc dspFunc = ((mixer8inFunc)_device.getDSP(0).getFunction(4 + i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER));
                        for (int j = 0; j < 8; ++j) {
                            if (dspFunc.getInputEnable(j)) {
                                audioMatrix1.addRouteNoUpdate(j, i, true);
                            }
                        }
                    }
                    if (_device.numberOutputChannels() > 4 && device.dsp2Installed && _device.mixerEnable) {
                        mixer8inFunc dspFunc = ((mixer8inFunc)_device.getDSP(1).getFunction(4 + i, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER));
                        for (int j = 0; j < 8; ++j) {
                            if (dspFunc.getInputEnable(j)) {
                                audioMatrix1.addRouteNoUpdate(j, i + 4, true);
                            }
                        }
                    }
                }
                audioMatrix1.Invalidate();
            }
        }

        /// <summary>
        /// _blockInputEnable suppresses the whole rebuild. Off the UI thread this uses the
        /// synchronous Invoke, unlike the BeginInvoke in the other handlers, so the raising thread
        /// waits until the rebuild finishes.
        /// </summary>
        private void _device_onInstalledOptionsChange() {
            if (!IsHandleCreated || this.IsDisposed || _device == null || _blockInputEnable) return;
            if (this.InvokeRequired) this.Invoke(new delegateUIEvent(_device_onInstalledOptionsChange));
            else {
                // Layout stays suspended across all the visibility changes and is resumed without
                // an immediate layout near the end.
                this.SuspendLayout();
                // pnls rows 0 to 3 are inputs 1 to 4, and each also needs the input count above
                // its index. Rows 4 to 7 are inputs 5 to 8, 8 to 11 outputs 1 to 4, and 12 to 15
                // outputs 5 to 8. Every pnls entry is dereferenced here without a null check.
                for (int i = 0; i < 4; ++i) //first four input channels
                {
                    bool isInstalled = (_device.dsp1Installed && _device.numberInputChannels() > i);
                    for (int j = 0; j < BLOCKS; ++j) {
                        pnls[i][j].Visible = isInstalled;
                    }
                }

                {
                    //second four input channels block
                    bool isInstalled = (_device.numberInputChannels() > 4 && _device.dsp2Installed);
                    for (int i = 4; i < 8; ++i) {
                        for (int j = 0; j < BLOCKS; ++j) {
                            pnls[i][j].Visible = isInstalled;
                        }
                    }
                }

                {
                    //outputs 1 - 4
                    bool isInstalled = _device.dsp1Installed;
                    for (int i = 8; i < 12; ++i) {
                        for (int j = 0; j < BLOCKS; ++j) {
                            pnls[i][j].Visible = isInstalled;
                        }
                    }
                }

                {
                    //outputs 5 - 8
                    bool isInstalled = device.numberOutputChannels() > 4 && device.dsp2Installed;
                    for (int i = 12; i < 16; ++i) {
                        for (int j = 0; j < BLOCKS; ++j) {
                            pnls[i][j].Visible = isInstalled;
                        }
                    }
                }

                int inputChannels = _device.numberInputChannels();
                int outputChannels = _device.numberOutputChannels();

                // Here the label suffix is compared directly with the count: with 4 inputs,
                // txtInput2 and txtInput3 show and txtInput4 stays hidden. The buttons below use a
                // threshold one lower than their suffix, so btnIn3 shows for more than 2 inputs.
                txtInput2.Visible = inputChannels > 2;
                txtInput3.Visible = inputChannels > 3;
                txtInput4.Visible = inputChannels > 4;
                txtInput5.Visible = inputChannels > 5;
                txtInput6.Visible = inputChannels > 6;
                txtInput7.Visible = inputChannels > 7;

                // Output labels and buttons depend only on the output count, while the mutes and
                // LEDs below also need DSP2.
                txtOutput4.Visible = outputChannels > 4;
                txtOutput5.Visible = outputChannels > 5;
                txtOutput6.Visible = outputChannels > 6;
                txtOutput7.Visible = outputChannels > 7;

                btnIn3.Visible = inputChannels > 2;
                btnIn4.Visible = inputChannels > 3;
                btnIn5.Visible = inputChannels > 4;
                btnIn6.Visible = inputChannels > 5;
                btnIn7.Visible = inputChannels > 6;
                btnIn8.Visible = inputChannels > 7;

                btnOut5.Visible = outputChannels > 4;
                btnOut6.Visible = outputChannels > 5;
                btnOut7.Visible = outputChannels > 6;
                btnOut8.Visible = outputChannels > 7;

                ckMuteIn0.Visible = _device.dsp1Installed;
                ckMuteIn1.Visible = _device.dsp1Installed;
                ckMuteIn2.Visible = (_device.dsp1Installed && inputChannels > 2);
                ckMuteIn3.Visible = (_device.dsp1Installed && inputChannels > 3);

                // Input mutes 4 to 7 share the single threshold of more than 4 inputs, while the
                // input LEDs below step up one channel at a time.
                ckMuteIn4.Visible = (inputChannels > 4 && _device.dsp2Installed);
                ckMuteIn5.Visible = (inputChannels > 4 && _device.dsp2Installed);
                ckMuteIn6.Visible = (inputChannels > 4 && _device.dsp2Installed);
                ckMuteIn7.Visible = (inputChannels > 4 && _device.dsp2Installed);

                ckMuteOut4.Visible = (outputChannels > 4 && _device.dsp2Installed);
                ckMuteOut5.Visible = (outputChannels > 4 && _device.dsp2Installed);
                ckMuteOut6.Visible = (outputChannels > 4 && _device.dsp2Installed);
                ckMuteOut7.Visible = (outputChannels > 4 && _device.dsp2Installed);

                ledInSig1.Visible = _device.dsp1Installed;
                ledInSig2.Visible = _device.dsp1Installed;
                ledInSig3.Visible = (_device.dsp1Installed && inputChannels > 2);
                ledInSig4.Visible = (_device.dsp1Installed && inputChannels > 3);
                ledInSig5.Visible = (inputChannels > 4 && _device.dsp2Installed);
                ledInSig6.Visible = (inputChannels > 5 && _device.dsp2Installed);
                ledInSig7.Visible = (inputChannels > 6 && _device.dsp2Installed);
                ledInSig8.Visible = (inputChannels > 7 && _device.dsp2Installed);

                ledOutSig5.Visible = (outputChannels > 4 && _device.dsp2Installed);
                ledOutSig6.Visible = (outputChannels > 5 && _device.dsp2Installed);
                ledOutSig7.Visible = (outputChannels > 6 && _device.dsp2Installed);
                ledOutSig8.Visible = (outputChannels > 7 && _device.dsp2Installed);

                // Comment boxes 5 to 8 depend only on the output count, not on DSP2.
                commentTextBox5.Visible = outputChannels > 4;
                commentTextBox6.Visible = outputChannels > 4;
                commentTextBox7.Visible = outputChannels > 4;
                commentTextBox8.Visible = outputChannels > 4;

                mixerBlock1.Visible = _device.dsp1Installed && _device.mixerEnable;
                mixerBlock2.Visible = _device.dsp1Installed && _device.mixerEnable;
                mixerBlock3.Visible = _device.dsp1Installed && _device.mixerEnable;
                mixerBlock4.Visible = _device.dsp1Installed && _device.mixerEnable;
                // Mixer blocks 5 to 8 step with the output count: with 6 outputs, blocks 5 and 6
                // show and blocks 7 and 8 stay hidden.
                mixerBlock5.Visible = _device.dsp2Installed && _device.numberOutputChannels() > 4 && _device.mixerEnable;
                mixerBlock6.Visible = _device.dsp2Installed && _device.numberOutputChannels() > 5 && _device.mixerEnable;
                mixerBlock7.Visible = _device.dsp2Installed && _device.numberOutputChannels() > 6 && _device.mixerEnable;
                mixerBlock8.Visible = _device.dsp2Installed && _device.numberOutputChannels() > 7 && _device.mixerEnable;

                // displayUsageCount is fixed false, so the usage count labels are always hidden
                // and only the percentages can show.
                bool displayUsageCount = false;
                txtUsagePercent1.Visible = _device.dsp1Installed;
                txtUsagePercent2.Visible = _device.numberInputChannels() > 4 && _device.dsp2Installed;
                txtUsageCount1.Visible = displayUsageCount && txtUsagePercent1.Visible;
                txtUsageCount2.Visible = displayUsageCount && txtUsagePercent2.Visible;

                // The matrix is rebuilt from scratch on every call. While DSP1 is missing or the
                // mixer is off, the endpoints for each input index are disabled and a fixed route
                // i to i is added with false as its third argument.
                audioMatrix1.clearAllRoutes();
                if (!_device.dsp1Installed || !_device.mixerEnable) {
                    for (int i = 0; i < _device.numberInputChannels(); ++i) {
                        audioMatrix1.getLeftEndPoint(i).Enabled = _device.dsp1Installed && _device.mixerEnable && _device.numberInputChannels() > i;
                        audioMatrix1.getRightEndPoint(i).Enabled = _device.dsp1Installed && _device.mixerEnable;
                        if (!_device.mixerEnable || !_device.dsp1Installed)
                            audioMatrix1.addRouteNoUpdate(i, i, false);
                    }
                }
                else {
                    for (int i = 0; i < _device.numberInputChannels(); ++i) {
                        audioMatrix1.getLeftEndPoint(i).Enabled = true;
                        audioMatrix1.getRightEndPoint(i).Enabled = true;
                    }
                }
                // The same applies to channels 4 up to MAXCHANNELS when DSP2 is missing or the
                // mixer is off; with MAXCHANNELS of 4 or fewer, this branch does nothing.
                if (!_device.dsp2Installed || !_device.mixerEnable) {
                    if (device.MAXCHANNELS > 4) {
                        for (int i = 4; i < device.MAXCHANNELS; ++i) {
                            audioMatrix1.getLeftEndPoint(i).Enabled = false;
                            audioMatrix1.getRightEndPoint(i).Enabled = false;
                            audioMatrix1.addRouteNoUpdate(i, i, false);
                        }
                    }
                }
                else {
                    for (int i = 4; i < device.MAXCHANNELS; ++i) {
                        audioMatrix1.getLeftEndPoint(i).Enabled = true;
                        audioMatrix1.getRightEndPoint(i).Enabled = true;
                    }
                }

                // The mixer routes are added after the fixed routes, then any selection is cleared
                // before the redraw.
                _updateMatrixRoutes();
                audioMatrix1.ClearSelectedRoutes();
                audioMatrix1.Invalidate();

                // With only two inputs, output buttons 3 and 4 are relabelled A and B.
                if (_device.numberInputChannels() == 2) {
                    btnOut3.Text = "A";
                    btnOut4.Text = "B";
                }
                // The background is regenerated before the repaint that Invalidate triggers.
                generateBG();
                this.ResumeLayout(false);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Does nothing before the handle exists or without a device. The handlers run in a fixed
        /// order: bypass indices 0 to 7 are refreshed before onModeChange and 8 to 15 after it.
        /// </summary>
        public override void initDisplay() {
            if (this.IsHandleCreated && _device != null) {
                PEMultiAmpDSPControlSurface_onMuteChange();
                PEMultiAmpDSPControlSurface_onNameChange();
                PEMultiAmpDSPControlSurface_onCommentChange();
                MasterClock_onSamplingFreqChange();
                MasterClock_onSelectedSourceChange();
                DSP_onCyclesUsedChange();
                onAccessChange();
                // This must come before _device_onInstalledOptionsChange, which reads matrix
                // endpoints 0 to 7 by index.
                initializeAudioMatrix();

                _DSP_onDSPChanBypassChange(0);
                _DSP_onDSPChanBypassChange(1);
                _DSP_onDSPChanBypassChange(2);
                _DSP_onDSPChanBypassChange(3);
                _DSP_onDSPChanBypassChange(4);
                _DSP_onDSPChanBypassChange(5);
                _DSP_onDSPChanBypassChange(6);
                _DSP_onDSPChanBypassChange(7);

                onModeChange();

                _DSP_onDSPChanBypassChange(8);
                _DSP_onDSPChanBypassChange(9);
                _DSP_onDSPChanBypassChange(10);
                _DSP_onDSPChanBypassChange(11);
                _DSP_onDSPChanBypassChange(12);
                _DSP_onDSPChanBypassChange(13);
                _DSP_onDSPChanBypassChange(14);
                _DSP_onDSPChanBypassChange(15);

                PEMultiAmpDSPControlSurface_onSubPresetSelectedChange();

                // The installed-options handler runs last, so its visibility choices override what
                // the earlier handlers set.
                _device_onInstalledOptionsChange();
                // When there are fewer amp channels than outputs, for example 4 amp channels and 8
                // outputs, buttons 5 to 8 are relabelled A to D.
                if (device.ampChannels < device.numberOutputChannels()) {
                    btnOut5.Text = "A";
                    btnOut6.Text = "B";
                    btnOut7.Text = "C";
                    btnOut8.Text = "D";
                }
            }
        }
    }
}
