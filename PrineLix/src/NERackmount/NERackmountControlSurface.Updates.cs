/*
 * Keeps a rackmount device and its WinForms control surface in step, in both directions. Edited
 * output names are written to the device, and device events (DSP bypass, DSP cycle usage, levels,
 * access rights) update panels, text boxes, LEDs and control enablement. Handlers that device
 * events can call from a worker thread drop the event if the form has no handle or is disposed,
 * and otherwise re-post themselves to the UI thread with BeginInvoke before touching controls.
 * Routing edits in the audio matrix are turned into mixer input enables on DSPs 2 and 3, and a
 * single input-enable refresh follows.
 */
using PrineLix.DSPControls;
using CalmeVan.Dalvitra_Devices.NERackmount;
using VellaLio;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PrineLix.NERackmount
{
    public sealed partial class NERackmountControlSurface : BaseControlSurface
    {
        #region Event Handlers

        /// <summary>
        /// Writes the text box to output 2's name when focus leaves, skipping the write when no
        /// device is attached or the name is unchanged; outputs 3 to 7 follow the same pattern.
        /// </summary>
        private void txtOutput2_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput2.Text != _device.Outputs(2).Name)
            {
                _device.Outputs(2).Name = txtOutput2.Text;
            }
        }

        private void txtOutput2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Pressing Return commits the name at once through the Leave handler, which does
                // not read its EventArgs, so null is passed.
                txtOutput2_Leave(sender, null);
            }
        }

        private void txtOutput3_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput3.Text != _device.Outputs(3).Name)
            {
                _device.Outputs(3).Name = txtOutput3.Text;
            }
        }

        private void txtOutput3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput3_Leave(sender, null);
            }
        }

        private void txtOutput4_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput4.Text != _device.Outputs(4).Name)
            {
                _device.Outputs(4).Name = txtOutput4.Text;
            }
        }

        private void txtOutput4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput4_Leave(sender, null);
            }
        }

        private void txtOutput5_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput5.Text != _device.Outputs(5).Name)
            {
                _device.Outputs(5).Name = txtOutput5.Text;
            }
        }

        private void txtOutput5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput5_Leave(sender, null);
            }
        }

        private void txtOutput6_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput6.Text != _device.Outputs(6).Name)
            {
                _device.Outputs(6).Name = txtOutput6.Text;
            }
        }

        private void txtOutput6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput6_Leave(sender, null);
            }
        }

        private void txtOutput7_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput7.Text != _device.Outputs(7).Name)
            {
                _device.Outputs(7).Name = txtOutput7.Text;
            }
        }

        private void txtOutput7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput7_Leave(sender, null);
            }
        }

        /// <summary>
        /// Here chan is a channel number local to one DSP; the panel row is that number plus the
        /// DSP's starting device channel.
        /// </summary>
        private void _DSP_onDSPChanBypassChange(int chan)
        {
            if (_device == null)
            {
                return;
            }
            // BeginInvoke needs a live window handle, so events that arrive before the handle
            // exists or after disposal are dropped.
            if (this.IsHandleCreated == false || this.IsDisposed == true)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                // The same method is queued on the UI thread with the same channel and returns at
                // once; the re-entered call passes the InvokeRequired check and does the work.
                this.BeginInvoke(new CalmeVan.Delegates.delegateChanUIEvent(this._DSP_onDSPChanBypassChange), chan);
                return;
            }

            // All four DSP slots are walked and missing ones skipped. For chan 1 on a DSP starting
            // at device channel 4, row 5 is used, and every one of its BLOCKS panels is disabled
            // when that channel is bypassed and enabled otherwise.
            for (int i = 0; i < 4; i++)
            {
                if (_device.getDSP(i) != null)
                {
                    if (_device.getDSP(i).getChannelDSPBypass(chan) == true)
                    {
                        for (int j = 0; j < BLOCKS; j++)
                        {
                            // Rows can have empty cells, so null panels are skipped.
                            if (pnls[chan + (_device.getDSP(i).StartingDeviceChanNum)][j] != null)
                            {
                                pnls[chan + (_device.getDSP(i).StartingDeviceChanNum)][j].Disabled = true;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < BLOCKS; j++)
                        {
                            if (pnls[chan + (_device.getDSP(i).StartingDeviceChanNum)][j] != null)
                            {
                                pnls[chan + (_device.getDSP(i).StartingDeviceChanNum)][j].Disabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows percentage and cycle usage for each of the four DSP slots, marshalled to the UI
        /// thread like the bypass handler.
        /// </summary>
        private void DSP_onCyclesUsedChange()
        {
            if (_device == null)
            {
                return;
            }
            if (this.IsHandleCreated == false || this.IsDisposed == true)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(DSP_onCyclesUsedChange));
                return;
            }

            for (int d = 0; d < 4; d++)
            {
                // A missing DSP gives empty strings, so its two boxes are cleared rather than left
                // showing old values.
                string DSPUsageS = _device?.getDSP(d)?.FormattedPercentageUsed() ?? "";
                string DSPUsage2S = _device?.getDSP(d)?.FormattedCyclesUsed() ?? "";

                // The slot index picks the pair of boxes; default is never reached because d only
                // runs from 0 to 3.
                switch (d)
                {
                    case 0:
                        txtUsagePercent1.Text = DSPUsageS;
                        txtUsageCount1.Text = DSPUsage2S;
                        break;

                    case 1:
                        txtUsagePercent2.Text = DSPUsageS;
                        txtUsageCount2.Text = DSPUsage2S;
                        break;

                    case 2:
                        txtUsagePercent3.Text = DSPUsageS;
                        txtUsageCount3.Text = DSPUsage2S;
                        break;

                    case 3:
                        txtUsagePercent4.Text = DSPUsageS;
                        txtUsageCount4.Text = DSPUsage2S;
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Refreshes the signal LEDs from the device's channel objects.
        /// </summary>
        private void onLevelChange()
        {
            if (_device == null)
            {
                return;
            }

            // The first four inputs and outputs are always updated; LEDs 5 to 8 are updated only
            // when the device reports more than four channels.
            ledInSig1.SetLedFromChannel((_device.Inputs(0)));
            ledInSig2.SetLedFromChannel((_device.Inputs(1)));
            ledInSig3.SetLedFromChannel((_device.Inputs(2)));
            ledInSig4.SetLedFromChannel((_device.Inputs(3)));
            if (_device.numberInputChannels() > 4)
            {
                ledInSig5.SetLedFromChannel(_device.Inputs(4));
                ledInSig6.SetLedFromChannel(_device.Inputs(5));
                ledInSig7.SetLedFromChannel(_device.Inputs(6));
                ledInSig8.SetLedFromChannel(_device.Inputs(7));
            }

            ledOutSig1.SetLedFromChannel((_device.Outputs(0)));
            ledOutSig2.SetLedFromChannel((_device.Outputs(1)));
            ledOutSig3.SetLedFromChannel((_device.Outputs(2)));
            ledOutSig4.SetLedFromChannel((_device.Outputs(3)));
            if (_device.numberOutputChannels() > 4)
            {
                ledOutSig5.SetLedFromChannel(_device.Outputs(4));
                ledOutSig6.SetLedFromChannel(_device.Outputs(5));
                ledOutSig7.SetLedFromChannel(_device.Outputs(6));
                ledOutSig8.SetLedFromChannel(_device.Outputs(7));
            }
        }

        /// <summary>
        /// Enables or disables the editing controls to match the device's current access rights.
        /// </summary>
        private void onAccessChange()
        {
            if (this.IsHandleCreated == false || this.IsDisposed == true || _device == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(onAccessChange));
                return;
            }

            // Audio parameter access or full access grants the broad edit right that the later
            // lines build on.
            bool audioParam = _device.deviceAccess.Audio_Parameter_Access || _device.deviceAccess.Full_Access || _device.deviceAccess.Audio_Parameter_Access;
            // Mute rights are wider: level control alone also allows muting.
            bool chanMuteAccess = _device.deviceAccess.Level_Control || audioParam;

            // Output names and the comment boxes need the broad right or output channel control.
            txtOutput0.Enabled = txtOutput1.Enabled = txtOutput2.Enabled = txtOutput3.Enabled = txtOutput4.Enabled = txtOutput5.Enabled = txtOutput6.Enabled = txtOutput7.Enabled = audioParam || _device.deviceAccess.Output_Chan_Control;
            commentTextBox1.Enabled = commentTextBox2.Enabled = commentTextBox3.Enabled = commentTextBox4.Enabled = commentTextBox5.Enabled = commentTextBox6.Enabled = commentTextBox7.Enabled = commentTextBox8.Enabled = audioParam || _device.deviceAccess.Output_Chan_Control;
            // Input names need the broad right or input channel control.
            txtInput0.Enabled = txtInput1.Enabled = txtInput2.Enabled = txtInput3.Enabled = txtInput4.Enabled = txtInput5.Enabled = txtInput6.Enabled = txtInput7.Enabled = audioParam || _device.deviceAccess.Input_Chan_Control;

            // Input mutes also accept input channel control, and output mutes accept output
            // channel control.
            ckMuteIn0.Enabled = ckMuteIn1.Enabled = ckMuteIn2.Enabled = ckMuteIn3.Enabled = ckMuteIn4.Enabled = ckMuteIn5.Enabled = ckMuteIn6.Enabled = ckMuteIn7.Enabled = chanMuteAccess || _device.deviceAccess.Input_Chan_Control;
            ckMuteOut0.Enabled = ckMuteOut1.Enabled = ckMuteOut2.Enabled = ckMuteOut3.Enabled = ckMuteOut4.Enabled = ckMuteOut5.Enabled = ckMuteOut6.Enabled = ckMuteOut7.Enabled = chanMuteAccess || _device.deviceAccess.Output_Chan_Control;

        }

        /// <summary>
        /// Copies the selected channel's settings, links it into the group, then makes linkChannel
        /// the selection, pastes onto it and links it too. Copy runs before selectedChannel changes
        /// so the paste carries the source channel's settings. selectedChannel / 4 picks the DSP
        /// and % 4 the channel in it, so selectedChannel 6 means DSP 1, channel 2.
        /// </summary>
        private void ld_onLinkClick(int linkGroup)
        {
            this.onCopyClick(null, null);
            _device.getDSP(selectedChannel / 4).linkChannel(selectedChannel % 4, linkGroup);
            this.selectedChannel = this.linkChannel;
            this.onPasteClick(null, null);
            _device.getDSP(selectedChannel / 4).linkChannel(selectedChannel % 4, linkGroup);
        }
        #endregion Event Handlers

        private static int CHANNELS = 16;
        /// <summary>
        /// BLOCKS is the number of panel cells walked in each row by the bypass handler.
        /// </summary>
        private static int BLOCKS = 12;

        /// <summary>
        /// Rebuilds mixer input enables from the audio matrix after any connection change.
        /// </summary>
        private void audioMatrix1_connectionChanged()
        {
            // The flag stays raised while the individual enables are written and is cleared before
            // the one refresh at the end.
            _blockInputEnable = true;
            if (_device != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Matrix outputs 0 to 3 drive mixers 0 to 3 on DSP 2. Each of the eight mixer
                    // inputs is enabled exactly when its index is in the route list and disabled
                    // otherwise.
                    List<int> l = audioMatrix1.getRouteFromRight(i);
                    for (int j = 0; j < 8; j++)
                    {
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.mixer8inFunc)_device.getDSP(2).getFunction(i, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, l.Contains(j), false);
                    }
                    // Matrix outputs 4 to 7 drive the same mixer numbers on DSP 3. For example, if
                    // output 5 routes from inputs 0 and 3, DSP 3 mixer 1 enables inputs 0 and 3
                    // and disables the other six.
                    l = audioMatrix1.getRouteFromRight(i+4);
                    for (int j = 0; j < 8; j++)
                    {
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.mixer8inFunc)_device.getDSP(3).getFunction(i, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, l.Contains(j), false);
                    }
                }
            }
            // Cleared before the refresh so the surface updates once from the final state.
            _blockInputEnable = false;
            this.NERackmountControlSurface_onInputEnabledChange();
        }
    }
}
