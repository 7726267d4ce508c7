/*
 * Keeps the device control surface and `_device` in step. Channel-name text boxes write their text
 * to the matching device input or output when focus leaves or Enter is pressed. Level changes
 * repaint the signal LEDs four channels at a time, but only for groups the device reports as
 * installed. Access changes enable or disable controls after moving onto the UI thread. Matrix
 * edits are written into the mixer functions on DSP blocks 5 to 9. A link click calls copy, links,
 * switches `selectedChannel`, then pastes and links again.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using CalmeVan;
using PrineLix;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using static CalmeVan.CalmeVanConstants;
using CalmeVan.Delegates;
using VellaLio;
using System.Linq;


namespace PrineLix.NE2424M
{
	public sealed partial class NE2424MControlSurface : BaseControlSurface
	{
		/// <summary>
		/// Writes the text of `txtOutput8` into the name of output index 7, and only when the two
		/// differ, so leaving the box unchanged does not reassign the name.
		/// </summary>
		private void txtOutput7_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput8.Text != _device.Outputs(7).Name)
			{
				_device.Outputs(7).Name = txtOutput8.Text;
			}
		}

		/// <summary>
		/// Enter commits the name at once without waiting for focus to leave. When focus does leave
		/// later, the Leave handler finds the text already equal and writes nothing.
		/// </summary>
		private void txtOutput7_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtOutput7_Leave(sender, null);
			}
		}
		#region Signal LEDs

        /// <summary>
        /// Sets four LEDs from four consecutive zero-based inputs starting at `startNumber`. For
        /// example, a start of 4 drives `led1` to `led4` from `Inputs(4)` to `Inputs(7)`, which are
        /// channels 5 to 8 on screen. `_device` must be non-null, because this method does not
        /// check it.
        /// </summary>
        private void UpdateFourInputSignalLEDs(int startNumber, TriColorLed led1, TriColorLed led2, TriColorLed led3, TriColorLed led4)
		{
			led1.SetLedFromChannel(_device.Inputs(startNumber));
			led2.SetLedFromChannel(_device.Inputs(startNumber + 1));
			led3.SetLedFromChannel(_device.Inputs(startNumber + 2));
			led4.SetLedFromChannel(_device.Inputs(startNumber + 3));
		}

		/// <summary>
		/// Same four-at-a-time mapping as the input version, but reading `_device.Outputs`. A start
		/// of 16 covers outputs 17 to 20.
		/// </summary>
		private void UpdateFourOutputSignalLEDs(int startNumber, TriColorLed led1, TriColorLed led2, TriColorLed led3, TriColorLed led4)
		{
			led1.SetLedFromChannel(_device.Outputs(startNumber));
			led2.SetLedFromChannel(_device.Outputs(startNumber + 1));
			led3.SetLedFromChannel(_device.Outputs(startNumber + 2));
			led4.SetLedFromChannel(_device.Outputs(startNumber + 3));
		}
		#endregion
		#region onLevelChange
		/// <summary>
		/// Refreshes every signal LED from the device's current channel state. It does nothing
		/// while no device is attached.
		/// </summary>
		private void onLevelChange()
		{
			if (_device != null)
			{
				UpdateFourInputSignalLEDs(0, ledInSig1, ledInSig2, ledInSig3, ledInSig4);
				UpdateFourOutputSignalLEDs(0, ledOutSig1, ledOutSig2, ledOutSig3, ledOutSig4);
				// Inputs and outputs 1 to 4 are refreshed unconditionally. Each later group of
				// four is refreshed only when its installed flag is set, so LEDs for absent groups
				// keep whatever state they last had.
				if (_device.inputs5_8installed)
				{
					UpdateFourInputSignalLEDs(4, ledInSig5, ledInSig6, ledInSig7, ledInSig8);
				}
				if (_device.inputs9_12installed)
				{
					UpdateFourInputSignalLEDs(8, ledInSig9, ledInSig10, ledInSig11, ledInSig12);
				}
				if (_device.inputs13_16installed)
				{
					UpdateFourInputSignalLEDs(12, ledInSig13, ledInSig14, ledInSig15, ledInSig16);
				}
				if (_device.inputs17_20installed)
				{
					UpdateFourInputSignalLEDs(16, ledInSig17, ledInSig18, ledInSig19, ledInSig20);
				}

				// Output groups follow the same installed-flag rule as the inputs, with start
				// indexes 4, 8, 12 and 16.
				if (_device.outputs5_8installed)
				{
					UpdateFourOutputSignalLEDs(4, ledOutSig5, ledOutSig6, ledOutSig7, ledOutSig8);
				}
				if (_device.outputs9_12installed)
				{
					UpdateFourOutputSignalLEDs(8, ledOutSig9, ledOutSig10, ledOutSig11, ledOutSig12);
				}
				if (_device.outputs13_16installed)
				{
					UpdateFourOutputSignalLEDs(12, ledOutSig13, ledOutSig14, ledOutSig15, ledOutSig16);
				}
				if (_device.outputs17_20installed)
				{
					UpdateFourOutputSignalLEDs(16, ledOutSig17, ledOutSig18, ledOutSig19, ledOutSig20);
				}
			}
		}
		#endregion
		#region onAccessChange
		/// <summary>
		/// Recomputes which channel controls the user may edit from the device's access rights.
		/// </summary>
		private void onAccessChange()
		{
			// Touching controls or calling `BeginInvoke` needs a live window handle, so the method
			// quits before the handle exists, after disposal, or with no device.
			if (!IsHandleCreated || IsDisposed || _device == null)
			{
				return;
			}
			// Called from another thread, the method re-posts itself to the UI thread
			// asynchronously and returns. The posted call passes back through the checks above
			// before any control is touched.
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}
			// `flag` is true when the device grants audio-parameter or full access.
			bool flag = _device.deviceAccess.Audio_Parameter_Access || _device.deviceAccess.Full_Access || _device.deviceAccess.Audio_Parameter_Access;
			// `flag2` widens `flag` with level-control access. Level control alone therefore
			// unlocks the mute boxes but not the name boxes.
			bool flag2 = _device.deviceAccess.Level_Control | flag;
			bool input_Chan_Control = _device.deviceAccess.Input_Chan_Control;
			bool output_Chan_Control = _device.deviceAccess.Output_Chan_Control;
			// Input name boxes are enabled with `flag` or input channel control. For example, a
			// user with only Input_Chan_Control can rename inputs but not outputs.
			txtInput1.Enabled = (flag | input_Chan_Control);
			txtInput2.Enabled = (flag | input_Chan_Control);
			txtInput3.Enabled = (flag | input_Chan_Control);
			txtInput4.Enabled = (flag | input_Chan_Control);
			txtInput5.Enabled = (flag | input_Chan_Control);
			txtInput6.Enabled = (flag | input_Chan_Control);
			txtInput7.Enabled = (flag | input_Chan_Control);
			txtInput8.Enabled = (flag | input_Chan_Control);
			txtInput9.Enabled = (flag | input_Chan_Control);
			txtInput10.Enabled = (flag | input_Chan_Control);
			txtInput11.Enabled = (flag | input_Chan_Control);
			txtInput12.Enabled = (flag | input_Chan_Control);
			txtInput13.Enabled = (flag | input_Chan_Control);
			txtInput14.Enabled = (flag | input_Chan_Control);
			txtInput15.Enabled = (flag | input_Chan_Control);
			txtInput16.Enabled = (flag | input_Chan_Control);
			txtInput17.Enabled = (flag | input_Chan_Control);
			txtInput18.Enabled = (flag | input_Chan_Control);
			txtInput19.Enabled = (flag | input_Chan_Control);
			txtInput20.Enabled = (flag | input_Chan_Control);
			// Input mutes use the wider `flag2`, so Level_Control alone is enough to enable them.
			ckMuteIn1.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn2.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn3.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn4.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn5.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn6.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn7.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn8.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn9.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn10.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn11.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn12.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn13.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn14.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn15.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn16.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn17.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn18.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn19.Enabled = (flag2 | input_Chan_Control);
			ckMuteIn20.Enabled = (flag2 | input_Chan_Control);
			txtOutput1.Enabled = (flag | output_Chan_Control);
			txtOutput2.Enabled = (flag | output_Chan_Control);
			txtOutput3.Enabled = (flag | output_Chan_Control);
			txtOutput4.Enabled = (flag | output_Chan_Control);
			txtOutput5.Enabled = (flag | output_Chan_Control);
			txtOutput6.Enabled = (flag | output_Chan_Control);
			txtOutput7.Enabled = (flag | output_Chan_Control);
			txtOutput8.Enabled = (flag | output_Chan_Control);
			txtOutput9.Enabled = (flag | output_Chan_Control);
			txtOutput10.Enabled = (flag | output_Chan_Control);
			txtOutput11.Enabled = (flag | output_Chan_Control);
			txtOutput12.Enabled = (flag | output_Chan_Control);
			txtOutput13.Enabled = (flag | output_Chan_Control);
			txtOutput14.Enabled = (flag | output_Chan_Control);
			txtOutput15.Enabled = (flag | output_Chan_Control);
			txtOutput16.Enabled = (flag | output_Chan_Control);
			txtOutput17.Enabled = (flag | output_Chan_Control);
			txtOutput18.Enabled = (flag | output_Chan_Control);
			txtOutput19.Enabled = (flag | output_Chan_Control);
			txtOutput20.Enabled = (flag | output_Chan_Control);
			ckMuteOut1.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut2.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut3.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut4.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut5.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut6.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut7.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut8.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut9.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut10.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut11.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut12.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut13.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut14.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut15.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut16.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut17.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut18.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut19.Enabled = (flag2 | output_Chan_Control);
			ckMuteOut20.Enabled = (flag2 | output_Chan_Control);
			// The routing matrix follows the output name boxes: it is editable with `flag` or
			// output channel control.
			audioMatrix1.Enabled = (flag | output_Chan_Control);

		}
		#endregion
		#region DSP Code
		/// <summary>
		/// Links the selected channel and `linkChannel` into `linkGroup`. The DSP block is
		/// `selectedChannel / 4` and the slot within it is `selectedChannel % 4`. For example,
		/// channel 6 maps to DSP 1, slot 2.
		/// </summary>
		void ld_onLinkClick(int linkGroup)
		{
			// Copy runs while `selectedChannel` still names the original channel.
			onCopyClick(null, null);
			// The original channel joins the link group before the selection moves.
			_device.getDSP(selectedChannel / 4).linkChannel(selectedChannel % 4, linkGroup);
			// get linked chan 
			selectedChannel = linkChannel;
			// `onPasteClick` runs only after `selectedChannel` has been switched to `linkChannel`,
			// so the paste applies to the linked channel. Swapping these steps would paste onto
			// the source channel instead.
			onPasteClick(null, null);
			// Recomputes the DSP and slot from the new `selectedChannel`, so the second channel
			// joins the same group.
			_device.getDSP(selectedChannel / 4).linkChannel(selectedChannel % 4, linkGroup);
		}
		#endregion

		#region Updates Router
		/// <summary>
		/// Pushes the routing shown in `audioMatrix1` into the device's mixer functions. Matrix
		/// output `k` is written to DSP block `5 + k / 4`, mixer function `k % 4`. For example,
		/// output index 10 goes to DSP 7, function 2.
		/// </summary>
		private void audioMatrix1_connectionChanged()
		{
			if (_device != null)
			{
				// `_updateingMatrix` stays true for the whole rewrite and is cleared before the
				// single follow-up notification below.
				_updateingMatrix = true;
				// `i` is the mixer slot within each DSP block. Each pass handles output `i` on the
				// first block plus `i + 4`, `i + 8`, `i + 12` and `i + 16` on the optional blocks.
				for (int i = 0; i < 4; i++)
				{
					// Returns the input indexes routed to output `i`.
					List<int> routeFromRight = audioMatrix1.getRouteFromRight(i);
					// Every one of the 20 inputs is written on each pass. An input is enabled
					// exactly when it appears in the route list, so a list of {0, 3} enables
					// inputs 0 and 3 and disables the other 18.
					for (int j = 0; j < 20; j++)
					{
						((mixerFunc)(mixer20inFunc)_device.getDSP(5).getFunction(i, DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, routeFromRight.Contains(j), false);
					}
					// Outputs 5 to 20 live on DSP blocks 6 to 9 and are written only when their
					// group is installed. Otherwise those mixers are left unchanged.
					if (_device.outputs5_8installed)
					{
						routeFromRight = audioMatrix1.getRouteFromRight(i + 4);
						for (int j = 0; j < 20; j++)
						{
							((mixerFunc)(mixer20inFunc)_device.getDSP(6).getFunction(i, DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, routeFromRight.Contains(j), false);
						}
					}
					if (_device.outputs9_12installed)
					{
						routeFromRight = audioMatrix1.getRouteFromRight(i + 8);
						for (int j = 0; j < 20; j++)
						{
							((mixerFunc)(mixer20inFunc)_device.getDSP(7).getFunction(i, DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, routeFromRight.Contains(j), false);
						}
					}
					if (_device.outputs13_16installed)
					{
						routeFromRight = audioMatrix1.getRouteFromRight(i + 12);
						for (int j = 0; j < 20; j++)
						{
							((mixerFunc)(mixer20inFunc)_device.getDSP(8).getFunction(i, DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, routeFromRight.Contains(j), false);
						}
					}
					if (_device.outputs17_20installed)
					{
						routeFromRight = audioMatrix1.getRouteFromRight(i + 16);
						for (int j = 0; j < 20; j++)
						{
							((mixerFunc)(mixer20inFunc)_device.getDSP(9).getFunction(i, DSPFUNCTIONTYPES.MIXER)).setInputEnable(j, routeFromRight.Contains(j), false);
						}
					}
				}
				// Clearing the flag before the call below means the notification runs with the
				// flag false.
				_updateingMatrix = false;
				// Runs once after all mixers are written, rather than once per input.
				NE2424MControlSurface_onInputEnabledChange();
			}
		}
		#endregion

		/// <summary>
		/// Output boxes map to zero-based device indexes, so `txtOutput9` names `Outputs(8)`. The
		/// name is written only when the text differs.
		/// </summary>
		private void txtOutput9_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput9.Text != _device.Outputs(8).Name)
			{
				_device.Outputs(8).Name = txtOutput9.Text;
			}
		}

		/// <summary>
		/// Enter commits through the Leave handler. Both arguments are null, which that handler
		/// ignores.
		/// </summary>
		private void txtOutput9_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput9_Leave(null, null);
			}
		}

		private void txtOutput10_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput10.Text != _device.Outputs(9).Name)
			{
				_device.Outputs(9).Name = txtOutput10.Text;
			}
		}

		private void txtOutput10_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput10_Leave(null, null);
			}
		}

		/// <summary>
		/// Here the KeyDown handler comes before its Leave handler, but the Enter-to-commit
		/// behaviour is the same as the other boxes.
		/// </summary>
		private void txtOutput11_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput11_Leave(null, null);
			}
		}

		private void txtOutput11_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput11.Text != _device.Outputs(10).Name)
			{
				_device.Outputs(10).Name = txtOutput11.Text;
			}
		}

		private void txtOutput12_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput12.Text != _device.Outputs(11).Name)
			{
				_device.Outputs(11).Name = txtOutput12.Text;
			}
		}

		private void txtOutput12_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput12_Leave(null, null);
			}
		}

		private void txtOutput13_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput13.Text != _device.Outputs(12).Name)
			{
				_device.Outputs(12).Name = txtOutput13.Text;
			}
		}

		private void txtOutput13_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput13_Leave(null, null);
			}
		}

		private void txtOutput14_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput14.Text != _device.Outputs(13).Name)
			{
				_device.Outputs(13).Name = txtOutput14.Text;
			}
		}

		private void txtOutput14_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput14_Leave(null, null);
			}
		}

		private void txtOutput15_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput15.Text != _device.Outputs(14).Name)
			{
				_device.Outputs(14).Name = txtOutput15.Text;
			}
		}

		private void txtOutput15_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput15_Leave(null, null);
			}
		}

		private void txtOutput16_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput16.Text != _device.Outputs(15).Name)
			{
				_device.Outputs(15).Name = txtOutput16.Text;
			}
		}

		private void txtOutput16_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput16_Leave(null, null);
			}
		}

		private void txtOutput17_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput17.Text != _device.Outputs(16).Name)
			{
				_device.Outputs(16).Name = txtOutput17.Text;
			}
		}

		private void txtOutput17_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput17_Leave(null, null);
			}
		}

		private void txtOutput18_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput18.Text != _device.Outputs(17).Name)
			{
				_device.Outputs(17).Name = txtOutput18.Text;
			}
		}

		private void txtOutput18_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput18_Leave(null, null);
			}
		}

		private void txtOutput19_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput19.Text != _device.Outputs(18).Name)
			{
				_device.Outputs(18).Name = txtOutput19.Text;
			}
		}

		private void txtOutput19_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput19_Leave(null, null);
			}
		}

		private void txtOutput20_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput20.Text != _device.Outputs(19).Name)
			{
				_device.Outputs(19).Name = txtOutput20.Text;
			}
		}

		private void txtOutput20_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtOutput20_Leave(null, null);
			}
		}

		/// <summary>
		/// Input boxes follow the same zero-based mapping, for example `txtInput9` to `Inputs(8)`.
		/// They are guarded against a missing device and skip the write when the name is unchanged.
		/// </summary>
		private void txtInput9_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput9.Text != _device.Inputs(8).Name)
			{
				_device.Inputs(8).Name = txtInput9.Text;
			}
		}

		/// <summary>
		/// Enter commits the input name immediately by calling the Leave handler with null
		/// arguments.
		/// </summary>
		private void txtInput9_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput9_Leave(null, null);
			}
		}

		private void txtInput10_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput10.Text != _device.Inputs(9).Name)
			{
				_device.Inputs(9).Name = txtInput10.Text;
			}
		}

		private void txtInput10_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput10_Leave(null, null);
			}
		}

		private void txtInput11_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput11.Text != _device.Inputs(10).Name)
			{
				_device.Inputs(10).Name = txtInput11.Text;
			}
		}

		private void txtInput11_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput11_Leave(null, null);
			}
		}

		private void txtInput12_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput12.Text != _device.Inputs(11).Name)
			{
				_device.Inputs(11).Name = txtInput12.Text;
			}
		}

		private void txtInput12_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput12_Leave(null, null);
			}
		}

		private void txtInput13_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput13.Text != _device.Inputs(12).Name)
			{
				_device.Inputs(12).Name = txtInput13.Text;
			}
		}

		private void txtInput13_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput13_Leave(null, null);
			}
		}

		private void txtInput14_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput14.Text != _device.Inputs(13).Name)
			{
				_device.Inputs(13).Name = txtInput14.Text;
			}
		}

		private void txtInput14_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput14_Leave(null, null);
			}
		}

		private void txtInput15_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput15.Text != _device.Inputs(14).Name)
			{
				_device.Inputs(14).Name = txtInput15.Text;
			}
		}

		private void txtInput15_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput15_Leave(null, null);
			}
		}

		private void txtInput16_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput16.Text != _device.Inputs(15).Name)
			{
				_device.Inputs(15).Name = txtInput16.Text;
			}
		}

		private void txtInput16_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput16_Leave(null, null);
			}
		}

		private void txtInput17_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput17.Text != _device.Inputs(16).Name)
			{
				_device.Inputs(16).Name = txtInput17.Text;
			}
		}

		private void txtInput17_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput17_Leave(null, null);
			}
		}

		private void txtInput18_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput18.Text != _device.Inputs(17).Name)
			{
				_device.Inputs(17).Name = txtInput18.Text;
			}
		}

		private void txtInput18_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput18_Leave(null, null);
			}
		}

		private void txtInput19_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput19.Text != _device.Inputs(18).Name)
			{
				_device.Inputs(18).Name = txtInput19.Text;
			}
		}

		private void txtInput19_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput19_Leave(null, null);
			}
		}

		/// <summary>
		/// Highest input box: `txtInput20` maps to index 19, the last of the 20 inputs iterated by
		/// the matrix code above.
		/// </summary>
		private void txtInput20_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput20.Text != _device.Inputs(19).Name)
			{
				_device.Inputs(19).Name = txtInput20.Text;
			}
		}

		/// <summary>
		/// Enter commits input 20's name through the Leave handler, like every other box.
		/// </summary>
		private void txtInput20_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
			{
				txtInput20_Leave(null, null);
			}
		}

		/// <summary>
		/// Equals `INPUTCHANNELS` plus `OUTPUTCHANNELS`, that is 20 + 20. These are static but not
		/// readonly, so code elsewhere in the class could reassign them.
		/// </summary>
		private static int CHANNELS = 40;

		private static int BLOCKS = 9;

		/// <summary>
		/// Matches the 20 output name boxes and mute boxes handled above, and the 20-input loop
		/// bound in the matrix code.
		/// </summary>
		private static int OUTPUTCHANNELS = 20;

		private static int INPUTCHANNELS = 20;
	}
}
