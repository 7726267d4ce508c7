/*
 * Keeps the multi-amp control surface in step with its device. The name, mute, level, access and
 * mode handlers each return early when the control has no window handle, is disposed or has no
 * device. Otherwise they hand themselves to the UI thread before writing to the text boxes,
 * checkboxes, LEDs and mixer blocks. Channels are numbered 0–7 for inputs and 8–15 for outputs, so
 * an output index is the channel number minus 8. Routing-matrix changes are written into the mixer
 * functions of the two DSPs. Mode changes grey out the second output of each bridged pair.
 */
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;
using ImageLibrary;
using PrineLix.DSPControls.DSPBlocks;
using PrineLix.DisplayControls;
using VellaLio;

namespace PrineLix.PEMultiAmp
{
    public sealed partial class PEMultiAmpDSPControlSurface : BaseDSPControlSurface
    {
        public static int MSSGHEIGHT = 10;
        public static int MSSGWIDTH = 30;

        /// <summary>
        /// Covers the inputs and outputs together; code that loops over one side uses CHANNELS / 2,
        /// which gives 8 per side.
        /// </summary>
        static int CHANNELS = 16;
        static int BLOCKS = 6;

        void PEMultiAmpDSPControlSurface_onNameChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;
            // BeginInvoke queues this same handler on the UI thread and returns at once. When it
            // runs there, the guard above is checked again, so a control disposed in the meantime
            // is left alone.
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(PEMultiAmpDSPControlSurface_onNameChange));
                return;
            }

            // Control n shows the name of device input n (and, below, output n). All eight names
            // are refreshed on every call, not just the one that changed.
            txtInput0.Text = _device.Inputs(0).Name;
            txtInput1.Text = _device.Inputs(1).Name;
            txtInput2.Text = _device.Inputs(2).Name;
            txtInput3.Text = _device.Inputs(3).Name;
            txtInput4.Text = _device.Inputs(4).Name;
            txtInput5.Text = _device.Inputs(5).Name;
            txtInput6.Text = _device.Inputs(6).Name;
            txtInput7.Text = _device.Inputs(7).Name;

            txtOutput0.Text = _device.Outputs(0).Name;
            txtOutput1.Text = _device.Outputs(1).Name;
            txtOutput2.Text = _device.Outputs(2).Name;
            txtOutput3.Text = _device.Outputs(3).Name;
            txtOutput4.Text = _device.Outputs(4).Name;
            txtOutput5.Text = _device.Outputs(5).Name;
            txtOutput6.Text = _device.Outputs(6).Name;
            txtOutput7.Text = _device.Outputs(7).Name;
        }

        void PEMultiAmpDSPControlSurface_onMuteChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(PEMultiAmpDSPControlSurface_onMuteChange));
                return;
            }
            updateMuteCheckboxes();
        }

        /// <summary>
        /// Has no guard of its own, so the caller must already be on the UI thread with a non-null
        /// _device. Index i pairs checkbox i with input i and output i, for i = 0..7.
        /// </summary>
        void updateMuteCheckboxes()
        {
            CheckBox[] outMutes = new CheckBox[] { ckMuteOut0, ckMuteOut1, ckMuteOut2, ckMuteOut3, ckMuteOut4, ckMuteOut5, ckMuteOut6, ckMuteOut7 };
            CheckBox[] inMutes = new CheckBox[] { ckMuteIn0, ckMuteIn1, ckMuteIn2, ckMuteIn3, ckMuteIn4, ckMuteIn5, ckMuteIn6, ckMuteIn7 };
            for (int i = 0; i < CHANNELS / 2; i++)
            {
                outMutes[i].Checked = _device.Outputs(i).Mute;
                inMutes[i].Checked = _device.Inputs(i).Mute;
            }
        }

        void onLevelChange()
        {
            // _levChanInProgress is checked before the thread hop. While one refresh is running,
            // further level events are dropped rather than queued.
            if (!IsHandleCreated || IsDisposed || _device == null || _levChanInProgress)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(onLevelChange));
                return;
            }
            _levChanInProgress = true;

            // Input LEDs 1–4 are fed from inputs 0–3 only when the first DSP is fitted, and LEDs
            // 5–8 from inputs 4–7 only when the second is. The LEDs of a missing DSP are not
            // touched.
            if (_device.dsp1Installed)
            {
                ledInSig1.SetLedFromChannel(_device.Inputs(0));
                ledInSig2.SetLedFromChannel(_device.Inputs(1));
                ledInSig3.SetLedFromChannel(_device.Inputs(2));
                ledInSig4.SetLedFromChannel(_device.Inputs(3));
            }

            if (_device.dsp2Installed)
            {
                ledInSig5.SetLedFromChannel(_device.Inputs(4));
                ledInSig6.SetLedFromChannel(_device.Inputs(5));
                ledInSig7.SetLedFromChannel(_device.Inputs(6));
                ledInSig8.SetLedFromChannel(_device.Inputs(7));
            }

            ledOutSig1.SetLedFromChannel(_device.Outputs(0));
            ledOutSig2.SetLedFromChannel(_device.Outputs(1));
            ledOutSig3.SetLedFromChannel(_device.Outputs(2));
            ledOutSig4.SetLedFromChannel(_device.Outputs(3));
            // Whether output LEDs 5–8 are updated depends on whether ledOutSig5 is visible, not on
            // which DSPs are installed.
            if (ledOutSig5.Visible)
            {
                ledOutSig5.SetLedFromChannel(_device.Outputs(4));
                ledOutSig6.SetLedFromChannel(_device.Outputs(5));
                ledOutSig7.SetLedFromChannel(_device.Outputs(6));
                ledOutSig8.SetLedFromChannel(_device.Outputs(7));
            }
            _levChanInProgress = false;
        }

        void onAccessChange()
        {
            if (!IsHandleCreated | IsDisposed || _device == null)
                return;

            if (InvokeRequired)
            {
                // Unlike the other handlers, this uses Invoke, so the calling thread waits until
                // the enable states have been applied.
                Invoke(new delegateUIEvent(onAccessChange));
                return;
            }

            bool accessAudio = _device.deviceAccess.Audio_Parameter_Access || _device.deviceAccess.Full_Access || _device.deviceAccess.Audio_Parameter_Access;
            bool accessOutChanControl = _device.deviceAccess.Level_Control | accessAudio;

            // Every input name box copies the state of txtInput0, and every box in each later
            // group copies the first box of its group, so only the first line of each group holds
            // the rule.
            txtInput0.Enabled = accessAudio || _device.deviceAccess.Input_Chan_Control;
            txtInput1.Enabled = txtInput0.Enabled;
            txtInput2.Enabled = txtInput0.Enabled;
            txtInput3.Enabled = txtInput0.Enabled;
            txtInput4.Enabled = txtInput0.Enabled;
            txtInput5.Enabled = txtInput0.Enabled;
            txtInput6.Enabled = txtInput0.Enabled;
            txtInput7.Enabled = txtInput0.Enabled;

            txtOutput0.Enabled = accessAudio || _device.deviceAccess.Output_Chan_Control;
            txtOutput1.Enabled = txtOutput0.Enabled;
            txtOutput2.Enabled = txtOutput0.Enabled;
            txtOutput3.Enabled = txtOutput0.Enabled;
            txtOutput4.Enabled = txtOutput0.Enabled;
            txtOutput5.Enabled = txtOutput0.Enabled;
            txtOutput6.Enabled = txtOutput0.Enabled;
            txtOutput7.Enabled = txtOutput0.Enabled;

            // Mute boxes on either side are enabled by the level-control or audio rights, or by
            // that side's own channel-control right. Name boxes need the audio rights or the
            // channel-control right.
            ckMuteIn0.Enabled = accessOutChanControl || _device.deviceAccess.Input_Chan_Control;
            ckMuteIn1.Enabled = ckMuteIn0.Enabled;
            ckMuteIn2.Enabled = ckMuteIn0.Enabled;
            ckMuteIn3.Enabled = ckMuteIn0.Enabled;
            ckMuteIn4.Enabled = ckMuteIn0.Enabled;
            ckMuteIn5.Enabled = ckMuteIn0.Enabled;
            ckMuteIn6.Enabled = ckMuteIn0.Enabled;
            ckMuteIn7.Enabled = ckMuteIn0.Enabled;

            ckMuteOut0.Enabled = accessOutChanControl || _device.deviceAccess.Output_Chan_Control;
            ckMuteOut1.Enabled = ckMuteOut0.Enabled;
            ckMuteOut2.Enabled = ckMuteOut0.Enabled;
            ckMuteOut3.Enabled = ckMuteOut0.Enabled;
            ckMuteOut4.Enabled = ckMuteOut0.Enabled;
            ckMuteOut5.Enabled = ckMuteOut0.Enabled;
            ckMuteOut6.Enabled = ckMuteOut0.Enabled;
            ckMuteOut7.Enabled = ckMuteOut0.Enabled;
        }

        /// <summary>
        /// Runs the copy handler for the selected channel and links it into linkGroup. It then
        /// makes linkChannel the selected channel, runs the paste handler and links that channel
        /// into the same group. The order matters because the paste uses whatever the copy took
        /// from the first channel.
        /// </summary>
        void ld_onLinkClick(int linkGroup)
        {
            onCopyClick(null, null);
            // Below 8 is input channel selectedChannel. Otherwise it is output selectedChannel −
            // 8; for example, 11 is output 3. The channel is converted to the DSP's own protocol
            // number before linking.
            if(selectedChannel < 8)
                _device.getDSPFromInChan(selectedChannel).linkChannel(_device.getDSPFromInChan(selectedChannel).translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, selectedChannel), linkGroup);
            else
            {
                DalvitraDSP dsp = _device.getDSPFromOutChan(selectedChannel - 8);
                dsp.linkChannel(dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, selectedChannel - 8), linkGroup);
            }
            selectedChannel = linkChannel;
            onPasteClick(null, null);
            if (selectedChannel < 8)
                _device.getDSPFromInChan(selectedChannel).linkChannel(_device.getDSPFromInChan(selectedChannel).translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, selectedChannel), linkGroup);
            else
            {
                DalvitraDSP dsp = _device.getDSPFromOutChan(selectedChannel - 8);
                dsp.linkChannel(dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, selectedChannel - 8), linkGroup);
            }
        }

        /// <summary>
        /// Right endpoints 0–3 of the matrix map to mixer functions 4–7 on DSP 0, and right
        /// endpoints 4–7 to mixer functions 4–7 on DSP 1. For example, endpoint 5 sets inputs on
        /// function 5 of DSP 1. Each of the 8 mixer inputs is enabled exactly when the endpoint's
        /// route list contains that input number.
        /// </summary>
        private void audioMatrix1_connectionChanged()
        {
            if(_device != null)
            {
                // _blockInputEnable is true while the mixer inputs are being written and is
                // cleared once both DSPs are done.
                _blockInputEnable = true;
                int chan;
                for(int i = 0; i < 4; i++)
                {
                    List<int> routes = audioMatrix1.getRouteFromRight(i);
                    if(_device.dsp1Installed)
                    {
                        for (chan = 0; chan < 8; chan++)
                            ((mixer8inFunc)_device.getDSP(0).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).setInputEnable(chan, routes.Contains(chan), false);
                    }

                    if (_device.dsp2Installed)
                    {
                        // routes is reused here for endpoint i + 4, after the first DSP has
                        // already been written from endpoint i.
                        routes = audioMatrix1.getRouteFromRight(i + 4);
                        for (chan = 0; chan < 8; chan++)
                            ((mixer8inFunc)_device.getDSP(1).getFunction(i + 4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).setInputEnable(chan, routes.Contains(chan), false);
                    }
                }
                _blockInputEnable = false;
            }
        }

        /// <summary>
        /// bridged decides the state of one output: the mixer block is disabled and the mute and
        /// output buttons are greyed out. When not bridged, the mixer and output button are
        /// re-enabled, but the existing colours are left unchanged rather than restored.
        /// </summary>
        void modeChangeStateOverride(mixerBlock mixer, CheckBox mute, Button output, int matrixChannel, bool bridged)
        {
            Color disableColor = Color.FromArgb(255, 120, 120, 120);
            mixer.Disabled = bridged;
            // Even when not bridged, the mute stays disabled without the rights that enable output mutes.
            mute.Enabled = bridged == false && (_device.deviceAccess.Full_Access || _device.deviceAccess.Audio_Parameter_Access || _device.deviceAccess.Level_Control || _device.deviceAccess.Output_Chan_Control);
            output.Enabled = !bridged;
            mute.BackColor = bridged ? disableColor : mute.BackColor;
            output.BackColor = bridged ? disableColor : output.BackColor;
            // The matrix endpoint is recoloured the same way, and Invalidate forces a repaint so
            // the colour shows at once.
            audioMatrix1.getRightEndPoint(matrixChannel).EndPointColor = bridged ? disableColor : audioMatrix1.getRightEndPoint(matrixChannel).EndPointColor;
            audioMatrix1.Invalidate();
        }

        void onModeChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(onModeChange));
                return;
            }
            // Only zone-mixer or Nx devices are adjusted. There the odd outputs 1, 3, 5 and 7 are
            // treated as the second output of each bridged pair, so they are the ones disabled
            // when Bridged reports true.
            if (device.isZoneMixer || device.isNx)
            {
                modeChangeStateOverride(mixerBlock2, ckMuteOut1, btnOut2, 1, device.Bridged(1));
                modeChangeStateOverride(mixerBlock4, ckMuteOut3, btnOut4, 3, device.Bridged(3));
                modeChangeStateOverride(mixerBlock6, ckMuteOut5, btnOut6, 5, device.Bridged(5));
                modeChangeStateOverride(mixerBlock8, ckMuteOut7, btnOut8, 7, device.Bridged(7));
                // Re-applies the bypass state of every output, channels 8–15 in the combined
                // numbering, after the bridge overrides have been set.
                for (int i = 0; i < 8; i++)
                    _DSP_onDSPChanBypassChange(i + 8);
            }
        }
    }
}
