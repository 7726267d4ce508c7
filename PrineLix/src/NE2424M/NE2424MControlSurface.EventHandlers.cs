/*
 * Routes user actions on the channel surface to the device model and copies device state back into
 * the form controls. Mouse-up on a channel button records a flat index in selectedChannel and
 * opens the channel popup. The popup's sub-preset, paste and clear handlers then read that shared
 * field, so a button release must come before any popup action for it to act on the intended
 * channel. In that index, values below the device's output offset are inputs, and the rest are
 * outputs once the offset is subtracted; paste and clear instead split it into a DSP number (index
 * / 4) and a slot within that DSP (index % 4). Name and mute notifications from the device are
 * moved onto the UI thread and rewrite every name box and mute box, while the naming text boxes
 * write an edited name back to the device on Leave or Return when it differs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Delegates;
namespace PrineLix.NE2424M
{
    public sealed partial class NE2424MControlSurface:BaseControlSurface
    {
        #region "EventHandlers"
        /// <summary>
        /// Flips the selected channel's sub-preset flag in the model, then asks the owning DSP to
        /// assign the channel to the sub-preset, passing true as the last argument whichever way
        /// the flag went. The DSP-side number comes from translateProtocolChannelNumber, given 1
        /// with the raw index on the input branch and 0 with the output-relative index on the
        /// output branch.
        /// </summary>
        private void onSubPresetClick(object sender, EventArgs e)
        {
            // Indices below outputChannelNumberOffset() are input indices used as they are;
            // anything at or above it names an output after subtracting the offset, so with an
            // offset of N, index N + 2 reaches output 2.
            if (selectedChannel < _device.outputChannelNumberOffset())
            {
                _device.Inputs(selectedChannel).SubPresetSelected = !_device.Inputs(selectedChannel).SubPresetSelected;
                // getDSPFromInChan is called twice with the same input index, once to find the DSP
                // to call and once to reach the translation method.
                _device.getDSPFromInChan(selectedChannel).assignChannelToSubPreset(_device.getDSPFromInChan(selectedChannel).translateProtocolChannelNumber(1, selectedChannel), true);
            }
            else
            {
                // The output-relative index is recomputed on each use from selectedChannel, so it
                // stays consistent only while selectedChannel is not changed during the handler.
                _device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected = !_device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected;
                // The DSP lookup and the protocol translation both take the output-relative index,
                // not the flat selectedChannel value.
                var foundDSP = _device.getDSPFromOutChan(selectedChannel - _device.outputChannelNumberOffset());
                foundDSP.assignChannelToSubPreset(foundDSP.translateProtocolChannelNumber(0, selectedChannel - _device.outputChannelNumberOffset()), true);
            }

        }
        /// <summary>
        /// Clears the sub-preset flag rather than flipping it, and calls assignChannelToSubPreset
        /// with false, using the same DSP lookup and translation arguments as the add handler.
        /// </summary>
        private void onSubPresetRemoveClick(object sender, EventArgs e)
        {

            // Input indices are those below numberInputChannels(); the output branch removes
            // outputChannelNumberOffset() to form the output index.
            if (selectedChannel < _device.numberInputChannels())
            {
                _device.Inputs(selectedChannel).SubPresetSelected = false;
                _device.getDSPFromInChan(selectedChannel).assignChannelToSubPreset(_device.getDSPFromInChan(selectedChannel).translateProtocolChannelNumber(1, selectedChannel), false);
            }
            else
            {
                // Setting the flag to false is idempotent, so removing a channel that was never
                // added leaves the model flag unchanged and still sends the false assignment to
                // the DSP.
                _device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected = false;
                var foundDSP = _device.getDSPFromOutChan(selectedChannel - _device.outputChannelNumberOffset());
                foundDSP.assignChannelToSubPreset(foundDSP.translateProtocolChannelNumber(0, selectedChannel - _device.outputChannelNumberOffset()), false);
            }
        }
        /// <summary>
        /// Toggles the sub-preset flag of the selected input or output in the model only; unlike
        /// the add and remove handlers it makes no assignChannelToSubPreset call on any DSP.
        /// </summary>
        private void onSubPresetMuteClick(object sender, EventArgs e)
        {
            // Same input/output split as the add handler, keyed on outputChannelNumberOffset().
            if (selectedChannel < _device.outputChannelNumberOffset())
            {
                _device.Inputs(selectedChannel).SubPresetSelected = !_device.Inputs(selectedChannel).SubPresetSelected;
            }
            else
            {
                _device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected = !_device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected;
            }
        }
        /// <summary>
        /// Loads the clipboard contents into the selected channel slot: the flat index is split
        /// into DSP selectedChannel / 4 and slot selectedChannel % 4, so index 6 goes to DSP 1,
        /// slot 2.
        /// </summary>
        private void onPasteClick(object sender, EventArgs e)
        {

            // The clipboard stream is shared, so it stays locked for the whole load.
            _clipboard.acquireLock();
            // The try/finally releases the lock even when LoadChannelFromStream throws, so a
            // failed paste does not leave the clipboard locked for later callers.
            try
            {
                _device.getDSP(selectedChannel / 4).LoadChannelFromStream(_clipboard.clipboardStream(), true, selectedChannel % 4);
            }
            finally
            {
                _clipboard.releaseLock();
            }
        }
        /// <summary>
        /// Mutes the selected channel in the model, announces the mute, and then clears the
        /// channel's settings on its DSP.
        /// </summary>
        private void onClearClick(object sender, EventArgs e)
        {
            DalvitraChannel selectedUIChannel = null;
            // The channel object is chosen with the same split as the sub-preset handlers: below
            // the output offset it is an input, otherwise the output at selectedChannel minus the
            // offset.
            if (selectedChannel < _device.outputChannelNumberOffset())
            {
                selectedUIChannel = _device.Inputs(selectedChannel);
            }
            else
            {
                selectedUIChannel = _device.Outputs(selectedChannel - _device.outputChannelNumberOffset());
            }
            // Mute is set and fireMuteEvent raised before clearChannel runs, so listeners see the
            // channel muted before its DSP settings are cleared.
            selectedUIChannel.Mute = true;
            selectedUIChannel.fireMuteEvent();
            // Uses the same DSP and slot split as paste: index 9 gives DSP 2, slot 1. The second
            // argument to clearChannel is false.
            _device.getDSP(selectedChannel / 4).clearChannel(selectedChannel % 4, false);
        }
        /// <summary>
        /// Writes one mute checkbox's state to a channel and recolours the box. The extra
        /// isInputChannel and channel parameters go beyond the EventHandler shape, so the checkbox
        /// event has to reach this method through a wrapper that supplies them.
        /// </summary>
        private void onMuteCheckedChanged(object sender, EventArgs e, bool isInputChannel, int channel)
        {
            // The as cast yields null for a sender that is not a CheckBox.
            var uiCheckBox = sender as CheckBox;
            // With no device attached, nothing changes, not even the box colour.
            if (null != _device)
            {
                if (isInputChannel == true)
                {
                    // The input is cast to NE2424MInput to reach PTTMute, which the output path
                    // does not read; the cast throws InvalidCastException if Inputs returns
                    // another type.
                    NE2424MInput chanel = (NE2424MInput)_device.Inputs(channel);
                    chanel.Mute = uiCheckBox.Checked;
                    // Colour priority: a checked box is red, an unchecked input whose PTTMute is
                    // set is orange, and everything else is white. For example, unchecked with
                    // PTTMute true gives orange.
                    uiCheckBox.BackColor = (uiCheckBox.Checked == true) ? System.Drawing.Color.Red : (chanel.PTTMute == true) ? System.Drawing.Color.Orange : System.Drawing.Color.White;
                }
                else
                {
                    _device.Outputs(channel).Mute = uiCheckBox.Checked;
                    // Outputs have just two colours: red when muted and white otherwise.
                    uiCheckBox.BackColor = (uiCheckBox.Checked == true) ? System.Drawing.Color.Red : System.Drawing.Color.White;
                }
            }
        }
        #region Channel Popup Start Up
        /// <summary>
        /// Each channel button's mouse-up stores that button's flat index in selectedChannel before
        /// showing the popup, since the popup's handlers read it afterwards. The mouse position in
        /// e is relative to the button, so adding the button's Location converts it to the
        /// coordinate space of the button's parent.
        /// </summary>
        private void btnIn1_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 0;
            showChannelPopup(btnIn1.Location.X + e.X, btnIn1.Location.Y + e.Y);
        }

        private void btnIn2_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 1;
            showChannelPopup(btnIn2.Location.X + e.X, btnIn2.Location.Y + e.Y);
        }

        private void btnOut1_MouseUp(object sender, MouseEventArgs e)
        {
            // Output buttons store their number minus one plus INPUTCHANNELS, so Out1 stores
            // INPUTCHANNELS and Out4 stores INPUTCHANNELS + 3.
            selectedChannel = 0 + INPUTCHANNELS;
            showChannelPopup(btnOut1.Location.X + e.X, btnOut1.Location.Y + e.Y);
        }

        private void btnOut2_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 1 + INPUTCHANNELS;
            showChannelPopup(btnOut2.Location.X + e.X, btnOut2.Location.Y + e.Y);
        }

        private void btnOut3_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 2 + INPUTCHANNELS;
            showChannelPopup(btnOut3.Location.X + e.X, btnOut3.Location.Y + e.Y);
        }

        private void btnOut4_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 3 + INPUTCHANNELS;
            showChannelPopup(btnOut4.Location.X + e.X, btnOut4.Location.Y + e.Y);
        }

        /// <summary>
        /// Input buttons store their number minus one, so In3 stores 2.
        /// </summary>
        private void btnIn3_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 2;
            showChannelPopup(btnIn3.Location.X + e.X, btnIn3.Location.Y + e.Y);
        }

        private void btnIn4_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 3;
            showChannelPopup(btnIn4.Location.X + e.X, btnIn4.Location.Y + e.Y);
        }

        private void btnOut5_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 4 + INPUTCHANNELS;
            showChannelPopup(btnOut5.Location.X + e.X, btnOut5.Location.Y + e.Y);
        }

        private void btnOut6_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 5 + INPUTCHANNELS;
            showChannelPopup(btnOut6.Location.X + e.X, btnOut6.Location.Y + e.Y);
        }

        private void btnOut7_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 6 + INPUTCHANNELS;
            showChannelPopup(btnOut7.Location.X + e.X, btnOut7.Location.Y + e.Y);
        }

        private void btnOut8_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 7 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnIn5_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 4;
            showChannelPopup(btnIn5.Location.X + e.X, btnIn5.Location.Y + e.Y);
        }

        private void btnIn6_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 5;
            showChannelPopup(btnIn6.Location.X + e.X, btnIn6.Location.Y + e.Y);
        }

        private void btnIn7_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 6;
            showChannelPopup(btnIn7.Location.X + e.X, btnIn7.Location.Y + e.Y);
        }

        private void btnIn8_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 7;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }
        #endregion
        #region Out channels
        /// <summary>
        /// Out9 through Out20 continue the output numbering from 8 + INPUTCHANNELS to 19 +
        /// INPUTCHANNELS; in each of them the popup point is computed from btnOut8's Location plus
        /// the mouse offset.
        /// </summary>
        private void btnOut9_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 8 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut10_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 9 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut11_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 10 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut12_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 11 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut13_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 12 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut14_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 13 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut15_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 14 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut16_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 15 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut17_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 16 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut18_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 17 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut19_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 18 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        private void btnOut20_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 19 + INPUTCHANNELS;
            showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }
        #region InputChannels
        /// <summary>
        /// In9 through In20 store indices 8 to 19; their popup point is computed from btnIn8's
        /// Location plus the mouse offset.
        /// </summary>
        private void btnIn9_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 8;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn10_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 9;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn11_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 10;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn12_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 11;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn13_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 12;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn14_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 13;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn15_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 14;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn16_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 15;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn17_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 16;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn18_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 17;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn19_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 18;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnIn20_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 19;
            showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }
        #endregion
        #endregion
        #endregion
        #region OnEvents
        /// <summary>
        /// Refreshes every name text box from the device after a name change notification.
        /// </summary>
        private void ControlSurface_onNameChange()
        {
            // The guard comes before the thread check because BeginInvoke throws when no window
            // handle exists, and a disposed form must not be touched. With no device there is
            // nothing to read.
            if (false == IsHandleCreated || this.IsDisposed || null == _device)
            {
                return;
            }
            // Notifications may arrive on a non-UI thread. BeginInvoke queues this same method on
            // the UI thread and returns without waiting, and the queued call runs the guard again
            // before touching any control.
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(ControlSurface_onNameChange));
                return;
            }
            // Box numbers are one-based and device indices zero-based, so txtInput1 shows
            // Inputs(0). Setting Text does not raise Leave, so this refresh does not send names
            // back through the naming handlers.
            txtInput1.Text = _device.Inputs(0).Name;
            txtInput2.Text = _device.Inputs(1).Name;
            txtInput3.Text = _device.Inputs(2).Name;
            txtInput4.Text = _device.Inputs(3).Name;
            txtInput5.Text = _device.Inputs(4).Name;
            txtInput6.Text = _device.Inputs(5).Name;
            txtInput7.Text = _device.Inputs(6).Name;
            txtInput8.Text = _device.Inputs(7).Name;
            txtInput9.Text = _device.Inputs(8).Name;
            txtInput10.Text = _device.Inputs(9).Name;
            txtInput11.Text = _device.Inputs(10).Name;
            txtInput12.Text = _device.Inputs(11).Name;
            txtInput13.Text = _device.Inputs(12).Name;
            txtInput14.Text = _device.Inputs(13).Name;
            txtInput15.Text = _device.Inputs(14).Name;
            txtInput16.Text = _device.Inputs(15).Name;
            txtInput17.Text = _device.Inputs(16).Name;
            txtInput18.Text = _device.Inputs(17).Name;
            txtInput19.Text = _device.Inputs(18).Name;
            txtInput20.Text = _device.Inputs(19).Name;

            // Outputs follow the same off-by-one pairing, with txtOutput1 showing Outputs(0).
            txtOutput1.Text = _device.Outputs(0).Name;
            txtOutput2.Text = _device.Outputs(1).Name;
            txtOutput3.Text = _device.Outputs(2).Name;
            txtOutput4.Text = _device.Outputs(3).Name;
            txtOutput5.Text = _device.Outputs(4).Name;
            txtOutput6.Text = _device.Outputs(5).Name;
            txtOutput7.Text = _device.Outputs(6).Name;
            txtOutput8.Text = _device.Outputs(7).Name;
            txtOutput9.Text = _device.Outputs(8).Name;
            txtOutput10.Text = _device.Outputs(9).Name;
            txtOutput11.Text = _device.Outputs(10).Name;
            txtOutput12.Text = _device.Outputs(11).Name;
            txtOutput13.Text = _device.Outputs(12).Name;
            txtOutput14.Text = _device.Outputs(13).Name;
            txtOutput15.Text = _device.Outputs(14).Name;
            txtOutput16.Text = _device.Outputs(15).Name;
            txtOutput17.Text = _device.Outputs(16).Name;
            txtOutput18.Text = _device.Outputs(17).Name;
            txtOutput19.Text = _device.Outputs(18).Name;
            txtOutput20.Text = _device.Outputs(19).Name;
        }
        #region onMuteChange
        /// <summary>
        /// Copies one input's mute state into its checkbox. Assigning Checked raises CheckedChanged
        /// only when the value actually changes, so a refresh with unchanged state fires no
        /// handlers.
        /// </summary>
        private void UpdateInputMuteCheckBox(int number, CheckBox box)
        {
            box.Checked =  _device.Inputs(number).Mute;
        }
        /// <summary>
        /// Refreshes every mute checkbox from the device, with the same handle, disposal and device
        /// guard and the same UI-thread hop as the name refresh.
        /// </summary>
        private void ControlSurface_onMuteChange()
        {
            if (false == IsHandleCreated
                || true == IsDisposed
                || null == _device)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(ControlSurface_onMuteChange));
                return;
            }
            // Inputs go through UpdateInputMuteCheckBox, pairing ckMuteInN with Inputs(N - 1).
            UpdateInputMuteCheckBox(0, ckMuteIn1);
            UpdateInputMuteCheckBox(1, ckMuteIn2);
            UpdateInputMuteCheckBox(2, ckMuteIn3);
            UpdateInputMuteCheckBox(3, ckMuteIn4);
            UpdateInputMuteCheckBox(4, ckMuteIn5);
            UpdateInputMuteCheckBox(5, ckMuteIn6);
            UpdateInputMuteCheckBox(6, ckMuteIn7);
            UpdateInputMuteCheckBox(7, ckMuteIn8);
            UpdateInputMuteCheckBox(8, ckMuteIn9);
            UpdateInputMuteCheckBox(9, ckMuteIn10);
            UpdateInputMuteCheckBox(10, ckMuteIn11);
            UpdateInputMuteCheckBox(11, ckMuteIn12);
            UpdateInputMuteCheckBox(12, ckMuteIn13);
            UpdateInputMuteCheckBox(13, ckMuteIn14);
            UpdateInputMuteCheckBox(14, ckMuteIn15);
            UpdateInputMuteCheckBox(15, ckMuteIn16);
            UpdateInputMuteCheckBox(16, ckMuteIn17);
            UpdateInputMuteCheckBox(17, ckMuteIn18);
            UpdateInputMuteCheckBox(18, ckMuteIn19);
            UpdateInputMuteCheckBox(19, ckMuteIn20);

            // Outputs are assigned inline with the same pairing, ckMuteOutN with Outputs(N - 1).
            ckMuteOut1.Checked = _device.Outputs(0).Mute;
            ckMuteOut2.Checked = _device.Outputs(1).Mute;
            ckMuteOut3.Checked = _device.Outputs(2).Mute;
            ckMuteOut4.Checked = _device.Outputs(3).Mute;
            ckMuteOut5.Checked = _device.Outputs(4).Mute;
            ckMuteOut6.Checked = _device.Outputs(5).Mute;
            ckMuteOut7.Checked = _device.Outputs(6).Mute;
            ckMuteOut8.Checked = _device.Outputs(7).Mute;
            ckMuteOut9.Checked = _device.Outputs(8).Mute;
            ckMuteOut10.Checked = _device.Outputs(9).Mute;
            ckMuteOut11.Checked = _device.Outputs(10).Mute;
            ckMuteOut12.Checked = _device.Outputs(11).Mute;
            ckMuteOut13.Checked = _device.Outputs(12).Mute;
            ckMuteOut14.Checked = _device.Outputs(13).Mute;
            ckMuteOut15.Checked = _device.Outputs(14).Mute;
            ckMuteOut16.Checked = _device.Outputs(15).Mute;
            ckMuteOut17.Checked = _device.Outputs(16).Mute;
            ckMuteOut18.Checked = _device.Outputs(17).Mute;
            ckMuteOut19.Checked = _device.Outputs(18).Mute;
            ckMuteOut20.Checked = _device.Outputs(19).Mute;
        }
        #endregion
        #endregion
        #region "Naming TextBox"
        #region Input Naming
        /// <summary>
        /// Return commits the name by calling the matching Leave handler directly with null
        /// EventArgs, which works because the Leave handlers never read e. Other keys fall through
        /// to normal typing.
        /// </summary>
        private void txtIn0_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtIn0_Leave(sender, null);
            }
        }

        /// <summary>
        /// Handler numbers are zero-based and match the device index: txtIn0 handles txtInput1 and
        /// Inputs(0). The name is written only when a device is attached and the text differs, so
        /// leaving a box whose text already matches the device name writes nothing.
        /// </summary>
        private void txtIn0_Leave(object sender, EventArgs e)
        {
            // String != compares values, not references, so an equal string built separately still
            // counts as unchanged.
            if (null != _device
              && txtInput1.Text != _device.Inputs(0).Name)
            {
                _device.Inputs(0).Name = txtInput1.Text;
            }
        }

        private void txtIn1_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput2.Text != _device.Inputs(1).Name)
            {
                _device.Inputs(1).Name = txtInput2.Text;
            }
        }

        private void txtIn1_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtIn1_Leave(sender, null);
            }
        }
        /// <summary>
        /// From here on the handlers are named txtInputN but keep the zero-based device index N and
        /// the one-based box txtInput(N + 1): txtInput2_Leave reads txtInput3 into Inputs(2).
        /// </summary>
        private void txtInput2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInput2_Leave(sender, null);
            }
        }

        private void txtInput2_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput3.Text != _device.Inputs(2).Name)
            {
                _device.Inputs(2).Name = txtInput3.Text;
            }
        }

        private void txtInput3_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput4.Text != _device.Inputs(3).Name)
            {
                _device.Inputs(3).Name = txtInput4.Text;
            }
        }

        private void txtInput3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInput3_Leave(sender, null);
            }
        }

        /// <summary>
        /// Same pattern: txtInput4_Leave copies txtInput5 into Inputs(4) when they differ.
        /// </summary>
        private void txtInput4_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput5.Text != _device.Inputs(4).Name)
            {
                _device.Inputs(4).Name = txtInput5.Text;
            }
        }

        private void txtInput4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInput4_Leave(sender, null);
            }
        }

        private void txtInput5_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput6.Text != _device.Inputs(5).Name)
            {
                _device.Inputs(5).Name = txtInput6.Text;
            }
        }

        private void txtInput5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInput5_Leave(sender, null);
            }
        }

        private void txtInput6_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput7.Text != _device.Inputs(6).Name)
            {
                _device.Inputs(6).Name = txtInput7.Text;
            }
        }

        private void txtInput6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInput6_Leave(sender, null);
            }
        }

        /// <summary>
        /// txtInput7_Leave pairs txtInput8 with Inputs(7) under the same changed-text check.
        /// </summary>
        private void txtInput7_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtInput8.Text != _device.Inputs(7).Name)
            {
                _device.Inputs(7).Name = txtInput8.Text;
            }
        }

        private void txtInput7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtInput7_Leave(sender, null);
            }
        }
        #endregion
        #region Output Naming
        /// <summary>
        /// Output naming uses the same zero-based handler numbering: txtOutput0 handles txtOutput1
        /// and Outputs(0), and writes only when a device is attached and the text differs from the
        /// device name.
        /// </summary>
        private void txtOutput0_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtOutput1.Text != _device.Outputs(0).Name)
            {
                _device.Outputs(0).Name = txtOutput1.Text;
            }
        }

        /// <summary>
        /// Return commits through the Leave handler, passing null EventArgs as on the input side.
        /// </summary>
        private void txtOutput0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput0_Leave(sender, null);
            }
        }

        private void txtOutput1_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtOutput2.Text != _device.Outputs(1).Name)
            {
                _device.Outputs(1).Name = txtOutput2.Text;
            }
        }

        private void txtOutput1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput1_Leave(sender, null);
            }
        }

        private void txtOutput2_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtOutput3.Text != _device.Outputs(2).Name)
            {
                _device.Outputs(2).Name = txtOutput3.Text;
            }
        }

        private void txtOutput2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput2_Leave(sender, null);
            }
        }

        /// <summary>
        /// txtOutput3_Leave copies txtOutput4 into Outputs(3).
        /// </summary>
        private void txtOutput3_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtOutput4.Text != _device.Outputs(3).Name)
            {
                _device.Outputs(3).Name = txtOutput4.Text;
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
            if (null != _device
                && txtOutput5.Text != _device.Outputs(4).Name)
            {
                _device.Outputs(4).Name = txtOutput5.Text;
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
            if (null != _device
                && txtOutput6.Text != _device.Outputs(5).Name)
            {
                _device.Outputs(5).Name = txtOutput6.Text;
            }
        }

        private void txtOutput5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput5_Leave(sender, null);
            }
        }

        /// <summary>
        /// txtOutput6_Leave pairs txtOutput7 with Outputs(6), following the same pattern as the
        /// other output handlers.
        /// </summary>
        private void txtOutput6_Leave(object sender, EventArgs e)
        {
            if (null != _device
                && txtOutput7.Text != _device.Outputs(6).Name)
            {
                _device.Outputs(6).Name = txtOutput7.Text;
            }
        }

        private void txtOutput6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtOutput6_Leave(sender, null);
            }
        }
        #endregion
        #endregion
    }
}
