/*
 * Handles the user-interface events of a rack-mount control surface with eight input channels
 * (surface indexes 0–7) and eight output channels (8–15). Button MouseUp handlers store the chosen
 * index in selectedChannel and open a popup; the popup actions (copy, paste, clear, sub-preset,
 * save, load) then act on that index. DSP work is addressed as DSP selectedChannel / 4, slot
 * selectedChannel % 4. Output channels can be saved to and loaded from XML voicing files, and
 * per-output comment boxes render their first line bold. Device change callbacks re-post
 * themselves to the UI thread before copying names, comments, mutes and clock state into the
 * controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.NERackmount;
using Dalvitra_Devices = CalmeVan.Dalvitra_Devices;

namespace PrineLix.NERackmount
{
	public sealed partial class NERackmountControlSurface : BaseControlSurface
	{
		/// <summary>
		/// Serialises the selected channel's DSP settings into the shared clipboard stream while
		/// holding the clipboard lock. For example, channel 9 (the second output) maps to DSP 9 / 4
		/// = 2, slot 9 % 4 = 1.
		/// </summary>
		private void onCopyClick(object sender, System.EventArgs e)
		{
			_clipboard.acquireLock();
             _device.getDSP((int)(this.selectedChannel / 4)).CopyChannelToStream(_clipboard.newClipboardStream(), new UTF8Encoding(), this.selectedChannel % 4);
			// The label records whether the copy came from an input (index below 8) or an output.
			_clipboard.ClipboardString = this.selectedChannel < 8 ? "Input DSP Chan Copy" : "Output DSP Chan Copy";
			_clipboard.releaseLock();
		}

		/// <summary>
		/// Flips the channel's SubPresetSelected flag, then calls assignChannelToSubPreset on the
		/// channel's DSP with true.
		/// </summary>
		private void onSubPresetClick(object sender, System.EventArgs e)
		{
			if (this.selectedChannel < 8)
			{
				_device.Inputs(this.selectedChannel).SubPresetSelected = !_device.Inputs(this.selectedChannel).SubPresetSelected;
				// The first argument to translateProtocolChannelNumber is 1 for inputs here and 0
				// for outputs in the else branch. The call turns the surface index into the DSP's
				// own channel number.
				_device.getDSPFromInChan(this.selectedChannel).assignChannelToSubPreset(_device.getDSPFromInChan(this.selectedChannel).translateProtocolChannelNumber(1, this.selectedChannel), true);
			}
			else
			{
				// The Outputs index subtracts a fixed 8, while the DSP lookup below subtracts
				// outputChannelNumberOffset().
				_device.Outputs(this.selectedChannel - 8).SubPresetSelected = !_device.Outputs(this.selectedChannel - 8).SubPresetSelected;
				Dalvitra_Devices.DalvitraDSP dspObject = _device.getDSPFromOutChan(this.selectedChannel - _device.outputChannelNumberOffset());
				dspObject.assignChannelToSubPreset(dspObject.translateProtocolChannelNumber(0, this.selectedChannel - _device.outputChannelNumberOffset()), true);
			}
		}

		/// <summary>
		/// Sets SubPresetSelected to false and removes the channel from the sub-preset. Unlike
		/// onSubPresetClick, the input/output split here uses numberInputChannels().
		/// </summary>
		private void onSubPresetRemoveClick(object sender, System.EventArgs e)
		{
			if (this.selectedChannel < _device.numberInputChannels())
			{
				_device.Inputs(this.selectedChannel).SubPresetSelected = false;
				_device.getDSPFromInChan(this.selectedChannel).assignChannelToSubPreset(_device.getDSPFromInChan(this.selectedChannel).translateProtocolChannelNumber(1, this.selectedChannel), false);
			}
			else
			{
				_device.Outputs(this.selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected = false;
				Dalvitra_Devices.DalvitraDSP dspObject = _device.getDSPFromOutChan(this.selectedChannel - _device.outputChannelNumberOffset());
				dspObject.assignChannelToSubPreset(dspObject.translateProtocolChannelNumber(0, this.selectedChannel - _device.outputChannelNumberOffset()), false);
			}
		}

		/// <summary>
		/// Only flips the SubPresetSelected flag and makes no DSP call. The input/output split uses
		/// outputChannelNumberOffset().
		/// </summary>
		private void onSubPresetMuteClick(object sender, System.EventArgs e)
		{
			if (this.selectedChannel < _device.outputChannelNumberOffset())
			{
				_device.Inputs(this.selectedChannel).SubPresetSelected = !_device.Inputs(this.selectedChannel).SubPresetSelected;
			}
			else
			{
				_device.Outputs(this.selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected = !_device.Outputs(this.selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected;
			}
		}

		/// <summary>
		/// Loads the clipboard stream into the selected channel's DSP slot, using the same / 4 and
		/// % 4 addressing as copy. The finally block releases the lock even when loading throws.
		/// </summary>
		private void onPasteClick(object sender, System.EventArgs e)
		{
			_clipboard.acquireLock();
			try
			{
				_device.getDSP((int)(this.selectedChannel / 4)).LoadChannelFromStream(_clipboard.clipboardStream(), true, this.selectedChannel % 4);
			}
			finally
			{
				_clipboard.releaseLock();
			}
		}

		/// <summary>
		/// Resets the selected channel. Outputs also have their comment emptied.
		/// </summary>
		private void onClearClick(object sender, System.EventArgs e)
		{
			Dalvitra_Devices.DalvitraChannel chan = null;
			if (this.selectedChannel < 8)
			{
				chan = _device.Inputs(this.selectedChannel);
			}
			else
			{
				chan = _device.Outputs(this.selectedChannel - _device.outputChannelNumberOffset());
				((Dalvitra_Devices.NERackmount.NERackmountOutput)chan).Comment = "";
			}
			// A null channel leaves everything untouched: no mute and no DSP clear.
			if (chan == null)
			{
				return;
			}
			// The channel is muted and its mute event fired before clearChannel runs on DSP
			// selectedChannel / 4, slot selectedChannel % 4.
			chan.Mute = true;
			chan.fireMuteEvent();
			_device.getDSP((int)(this.selectedChannel / 4)).clearChannel(this.selectedChannel % 4, false);
		}

		/// <summary>
		/// Collects every output's name for the save dialog. Dialog positions are output indexes,
		/// so the offset is added to get each surface channel name and subtracted to preselect the
		/// current channel.
		/// </summary>
		private void onChannelSaveClick(object sender, System.EventArgs e)
		{
			int chanCount = _device.numberOutputChannels();
			string[] tabNames = new string[chanCount];
			for (int i = 0; i < chanCount; ++i)
			{
				tabNames[i] = _device.getChannelName(i + _device.outputChannelNumberOffset());
			}
			ChannelSaveDialog savedlg = new ChannelSaveDialog(this.selectedChannel - _device.outputChannelNumberOffset(), tabNames);
			if (savedlg.GetUserInput() == System.Windows.Forms.DialogResult.OK)
			{
				// Saving runs only on OK with at least one channel ticked. A failure is reported
				// in a message box rather than thrown.
				if (savedlg.Selected.Count > 0)
				{
					try
					{
						SaveChannels(savedlg.Filename, savedlg.Selected);
					}
					catch (Exception ex)
					{
						System.Windows.Forms.MessageBox.Show("Problem saving " + savedlg.Filename + "\r\n" + ex.Message);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("No channels selected for save.");
				}
			}
		}

		/// <summary>
		/// Asks for a .voc file and loads it into consecutive outputs, starting at the output index
		/// of the selected channel.
		/// </summary>
		private void onChannelLoadClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog fileDlg = new System.Windows.Forms.OpenFileDialog();
			fileDlg.Filter = "Voicing Files (*.voc)|*.VOC|All files (*.*)|*.*";
			fileDlg.Title = "Load Voicing File";
			fileDlg.RestoreDirectory = true;

			if (fileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				LoadChannels(fileDlg.FileName, this.selectedChannel - _device.outputChannelNumberOffset());
			}
		}

		/// <summary>
		/// Writes a "channels" root element. Its attributes are channelCount and
		/// comment0..commentN-1, in list order; the channels' DSP configurations follow as content.
		/// All attributes must be written before any content, which is why there are two loops. For
		/// example, channels [1, 3] give channelCount="2", comment0 from output 1 and comment1 from
		/// output 3. Comments are keyed by position in the list, not by channel number.
		/// </summary>
		private void SaveChannels(string filename, System.Collections.Generic.List<int> channels)
		{
			XmlTextWriter xml = new XmlTextWriter(new StreamWriter(filename));
			xml.Formatting = Formatting.Indented;
			xml.WriteStartDocument();

			xml.WriteStartElement("channels");
			xml.WriteAttributeString("channelCount", channels.Count.ToString());
			int iMySelectedChan = 0;
			foreach (int chan in channels)
			{
				xml.WriteAttributeString("comment" + iMySelectedChan, ((Dalvitra_Devices.NERackmount.NERackmountOutput)_device.Outputs(chan)).Comment);
				++iMySelectedChan;
			}
			foreach (int chan in channels)
			{
				// Each channel's configuration is taken from its DSP at slot chan % 4.
				_device.getDSPFromOutChan(chan).SaveChannelToXml(xml, chan % 4);
			}
			xml.WriteEndElement();

			xml.WriteEndDocument();
			xml.Close();
		}

		/// <summary>
		/// Scans the current element's attributes in document order. Returns the first name the
		/// regex matches, or null when there are no attributes or no match.
		/// </summary>
		private string FirstAttributeNameMatchingRegex(XmlTextReader xml, System.Text.RegularExpressions.Regex regex)
		{
			string result = null;

			if (xml.HasAttributes)
			{
				while (xml.MoveToNextAttribute())
				{
					if (regex.IsMatch(xml.Name))
					{
						result = xml.Name;
						break;
					}
				}
				xml.MoveToElement(); // recover position
			}
			return result;
		}

		/// <summary>
		/// Reads a voicing file and applies its channels to consecutive outputs, beginning at
		/// startChannel, which is an output index. Comments are read up front from the root's
		/// attributes. Each "DSPDSP" element then supplies one channel's bypass flag and
		/// configuration.
		/// </summary>
		private void LoadChannels(string filename, int startChannel)
		{
			XmlTextReader xml = new XmlTextReader(new StreamReader(filename));
			xml.WhitespaceHandling = WhitespaceHandling.None;
			// With a null resolver, external resources referenced by the file are not fetched.
			xml.XmlResolver = null;

			// Sized for the installed outputs; it is grown below if the file declares more
			// channels.
			string[] commentsAry = new string[this._device.installedDSPOutputs];

			try
			{
				// Move thru xml file to first element that is a node
				xml.MoveToContent();

				if (xml.Name == "channels")
				{
					// A missing channelCount counts as 0. A non-numeric value makes int.Parse
					// throw out of the method.
					int channelsInFile = int.Parse(xml.GetAttribute("channelCount") ?? "0");
					commentsAry = new string[Math.Max(channelsInFile, commentsAry.Length)];
					for (int i = 0; i < channelsInFile; ++i)
					{
						// A missing commentN attribute becomes an empty string.
						commentsAry[i] = xml.GetAttribute("comment" + i) ?? string.Empty;
					}

					// Example: 8 outputs, start 6, file with 4 channels gives allowed 2 and lost
					// 2. The prompt then reads "will lose 2 channels". Only Yes continues; No and
					// Cancel abandon the load.
					int allowedChannels = this._device.numberOutputChannels() - startChannel;
					if (channelsInFile > allowedChannels)
					{
						int lostChannels = channelsInFile - allowedChannels;
						DialogResult result = System.Windows.Forms.MessageBox.Show(String.Format("The voicing file has {0} channels.\r\nLoading here on channel {1} will lose {2} channel{3}.\r\n\r\nContinue?", channelsInFile, startChannel + 1, lostChannels, (lostChannels > 1) ? "s" : ""), "Confirm Loss of Voicing Channels on Load", MessageBoxButtons.YesNoCancel);
						if (result != DialogResult.Yes)
						{
							return;
						}
					}

					// Starts true so the first inner pass reads past the "DSPDSP" start element.
					// After that, LoadNextDSPConfigFromXML's return value decides whether another
					// Read is needed before the next call.
					bool sentExtraReadToAdvanceXml = true;
					int chanIndex = 0;
					do
					{
						// chanNdx is taken before chanIndex is incremented, so chanIndex - 1
						// inside the loop is this channel's position in the file and its
						// commentsAry index.
						int chanNdx = startChannel + chanIndex;
						++chanIndex;
						// Once the target passes the last output, loading stops; the truncation
						// was already confirmed above.
						if (chanNdx > this._device.numberOutputChannels() - 1)
						{
							return;
						}
						// We know documents start with named nodes, so we can advance right away
						xml.Read();
						// Only a "DSPDSP" element with a DSPBypassChanN attribute that parses as a
						// Boolean is loaded. Other nodes are stepped over by the outer loop.
						if (xml.Name == "DSPDSP")  // start of first dsp channel
						{
							string bypassAttrName = FirstAttributeNameMatchingRegex(xml, new System.Text.RegularExpressions.Regex(@"DSPBypassChan\d+"));
							bool isBypassEnabled;
							if (bypassAttrName != null && Boolean.TryParse(xml.GetAttribute(bypassAttrName), out isBypassEnabled))
							{
								Dalvitra_Devices.DalvitraDSP dsp = this._device.getDSPFromOutChan(chanNdx);
								// The bypass state is applied to slot chanNdx % 4 before any
								// configuration is read.
								dsp.setChannelDSPBypass(chanNdx % 4, isBypassEnabled);
								// Reads configuration nodes until the reader reaches EOF or the
								// closing "DSPDSP" tag, reassigning the channel's comment on each
								// pass.
								do
								{
									if (sentExtraReadToAdvanceXml)
									{
										xml.Read();
									}
									sentExtraReadToAdvanceXml = this._device.getDSPFromOutChan(chanNdx).LoadNextDSPConfigFromXML(xml, chanNdx % 4, true);
									((NERackmountOutput)_device.Outputs(chanNdx)).Comment = commentsAry[chanIndex - 1];
								} while (!xml.EOF && (xml.Name != "DSPDSP" || xml.NodeType != XmlNodeType.EndElement));
							}
						}
					} while (!xml.EOF && (xml.Name != "channels" || xml.NodeType != XmlNodeType.EndElement));
				}
			}
			finally
			{
				// Runs on every exit path, including the early returns for a declined prompt and
				// for running out of outputs.
				xml.Close();
			}
		}

		/// <summary>
		/// Stores the edited comment when the box loses focus. The box's Tag holds its output index
		/// as a string, which int.Parse requires.
		/// </summary>
		private void onChannelComment_LostFocus(object sender, EventArgs e)
		{
			RichTextBox tbSender = sender as RichTextBox;
			if (tbSender != null)
			{
				int chanNdx = int.Parse((string)tbSender.Tag);
				((NERackmountOutput)_device.Outputs(chanNdx)).Comment = tbSender.Text;
			}
		}

		/// <summary>
		/// Applies a font style to a character span and then restores the prior selection, so the
		/// user's caret and selection are not moved while typing.
		/// </summary>
		private void setSpanFontStyle(RichTextBox rtb, FontStyle fs, int start, int length)
		{
			int saveStart = rtb.SelectionStart;
			int saveLength = rtb.SelectionLength;

			rtb.Select(start, length);
			rtb.SelectionFont = new Font(rtb.Font, fs);

			rtb.SelectionStart = saveStart;
			rtb.SelectionLength = saveLength;
		}

		/// <summary>
		/// Shows the first line of a comment in bold and the rest in regular weight. Text without a
		/// newline is bold throughout. For "Lead\nVocal", idxFirstNewLine is 4: bold covers 0–3 and
		/// regular starts at the newline.
		/// </summary>
		private void onChannelComment_TextChanged(object sender, EventArgs e)
		{
			RichTextBox textbox = sender as RichTextBox;
			if (textbox != null)
			{
				int idxFirstNewLine = textbox.Text.IndexOf('\n');

				if (idxFirstNewLine < 0)
				{
					this.setSpanFontStyle(textbox, FontStyle.Bold, 0, textbox.Text.Length);
					return;
				}
				else
				{
					this.setSpanFontStyle(textbox, FontStyle.Bold, 0, idxFirstNewLine);
					this.setSpanFontStyle(textbox, FontStyle.Regular, idxFirstNewLine, textbox.Text.Length);
				}
			}
		}

		/// <summary>
		/// Shared handler for the mute boxes. isInputChannel selects Inputs or Outputs, and channel
		/// indexes within that list. A checked box is painted red, an unchecked one white. Nothing
		/// happens when no device is attached.
		/// </summary>
		private void onMuteCheckedChanged(object sender, System.EventArgs e, bool isInputChannel, int channel)
		{
			CheckBox ck = sender as CheckBox;
			if (_device != null)
			{
				if (isInputChannel)
				{
					_device.Inputs(channel).Mute = ck.Checked;
				}
				else
				{
					_device.Outputs(channel).Mute = ck.Checked;
				}
				ck.BackColor = ck.Checked ? Color.Red : Color.White;
			}
		}

		/// <summary>
		/// Each channel button records its surface index and opens the popup. The click point is
		/// made relative to the parent by adding the button's location to the mouse offset.
		/// </summary>
		private void btnIn1_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 0;
			showChannelPopup(btnIn1.Location.X + e.X, btnIn1.Location.Y + e.Y);
		}

		private void btnIn2_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 1;
			showChannelPopup(btnIn2.Location.X + e.X, btnIn2.Location.Y + e.Y);
		}

		private void btnOut1_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Output buttons start at index 8, so btnOut1 through btnOut8 map to 8–15.
			this.selectedChannel = 8;
			showChannelPopup(btnOut1.Location.X + e.X, btnOut1.Location.Y + e.Y);
		}

		private void btnOut2_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 9;
			showChannelPopup(btnOut2.Location.X + e.X, btnOut2.Location.Y + e.Y);
		}

		private void btnOut3_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 10;
			showChannelPopup(btnOut3.Location.X + e.X, btnOut3.Location.Y + e.Y);
		}

		private void btnOut4_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 11;
			showChannelPopup(btnOut4.Location.X + e.X, btnOut4.Location.Y + e.Y);
		}

		private void btnIn3_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 2;
			showChannelPopup(btnIn3.Location.X + e.X, btnIn3.Location.Y + e.Y);
		}

		private void btnIn4_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 3;
			showChannelPopup(btnIn4.Location.X + e.X, btnIn4.Location.Y + e.Y);
		}

		private void btnIn5_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 4;
			showChannelPopup(btnIn5.Location.X + e.X, btnIn5.Location.Y + e.Y);
		}

		private void btnIn6_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 5;
			showChannelPopup(btnIn6.Location.X + e.X, btnIn6.Location.Y + e.Y);
		}

		private void btnIn7_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 6;
			showChannelPopup(btnIn7.Location.X + e.X, btnIn7.Location.Y + e.Y);
		}

		private void btnIn8_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 7;
			showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
		}

		private void btnOut5_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 12;
			showChannelPopup(btnOut5.Location.X + e.X, btnOut5.Location.Y + e.Y);
		}

		private void btnOut6_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 13;
			showChannelPopup(btnOut6.Location.X + e.X, btnOut6.Location.Y + e.Y);
		}

		private void btnOut7_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 14;
			showChannelPopup(btnOut7.Location.X + e.X, btnOut7.Location.Y + e.Y);
		}

		private void btnOut8_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.selectedChannel = 15;
			showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
		}

		/// <summary>
		/// Device callback. It returns quietly if the form has no handle, is disposed or has no
		/// device. When called off the UI thread, it re-posts itself with BeginInvoke and returns.
		/// The second call then copies all eight input and eight output names into the text boxes.
		/// </summary>
		private void ControlSurface_onNameChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _device == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(ControlSurface_onNameChange));
				return;
			}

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

		/// <summary>
		/// Same thread guard as the name callback. Comment boxes 1–4 are always refreshed; boxes
		/// 5–8 only when eightOutputsInstalled is set.
		/// </summary>
		private void ControlSurface_onCommentChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _device == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(ControlSurface_onCommentChange));
				return;
			}
			commentTextBox1.Text = ((NERackmountOutput)_device.Outputs(0)).Comment;
			commentTextBox2.Text = ((NERackmountOutput)_device.Outputs(1)).Comment;
			commentTextBox3.Text = ((NERackmountOutput)_device.Outputs(2)).Comment;
			commentTextBox4.Text = ((NERackmountOutput)_device.Outputs(3)).Comment;

			if (_device.eightOutputsInstalled)
			{
				commentTextBox5.Text = ((NERackmountOutput)_device.Outputs(4)).Comment;
				commentTextBox6.Text = ((NERackmountOutput)_device.Outputs(5)).Comment;
				commentTextBox7.Text = ((NERackmountOutput)_device.Outputs(6)).Comment;
				commentTextBox8.Text = ((NERackmountOutput)_device.Outputs(7)).Comment;
			}

			// Reapplies the bold-first-line formatting by calling the TextChanged handler directly
			// with null event arguments, which that handler does not read.
			this.onChannelComment_TextChanged(commentTextBox1, null);
			this.onChannelComment_TextChanged(commentTextBox2, null);
			this.onChannelComment_TextChanged(commentTextBox3, null);
			this.onChannelComment_TextChanged(commentTextBox4, null);
	
			if (_device.eightOutputsInstalled)
			{
				this.onChannelComment_TextChanged(commentTextBox5, null);
				this.onChannelComment_TextChanged(commentTextBox6, null);
				this.onChannelComment_TextChanged(commentTextBox7, null);
				this.onChannelComment_TextChanged(commentTextBox8, null);
			}
		}

		/// <summary>
		/// Same thread guard. It mirrors every mute state into the check boxes and shows each PTT
		/// label when that input's PTTMute is set.
		/// </summary>
		private void ControlSurface_onMuteChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _device == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(ControlSurface_onMuteChange));
				return;
			}
			ckMuteIn0.Checked = _device.Inputs(0).Mute;
			ckMuteIn1.Checked = _device.Inputs(1).Mute;
			ckMuteIn2.Checked = _device.Inputs(2).Mute;
			ckMuteIn3.Checked = _device.Inputs(3).Mute;
			ckMuteIn4.Checked = _device.Inputs(4).Mute;
			ckMuteIn5.Checked = _device.Inputs(5).Mute;
			ckMuteIn6.Checked = _device.Inputs(6).Mute;
			ckMuteIn7.Checked = _device.Inputs(7).Mute;

            lblPTTCh1.Visible = ((NERackmountInput)_device.Inputs(0)).PTTMute;
            lblPTTCh2.Visible = ((NERackmountInput)_device.Inputs(1)).PTTMute;
            lblPTTCh3.Visible = ((NERackmountInput)_device.Inputs(2)).PTTMute;
            lblPTTCh4.Visible = ((NERackmountInput)_device.Inputs(3)).PTTMute;
            // Labels 5–8 also require the device to report more input channels than the label's
            // index.
            lblPTTCh5.Visible = ((NERackmountInput)_device.Inputs(4)).PTTMute && _device.numberInputChannels() > 4;
            lblPTTCh6.Visible = ((NERackmountInput)_device.Inputs(5)).PTTMute && _device.numberInputChannels() > 5;
            lblPTTCh7.Visible = ((NERackmountInput)_device.Inputs(6)).PTTMute && _device.numberInputChannels() > 6;
            lblPTTCh8.Visible = ((NERackmountInput)_device.Inputs(7)).PTTMute && _device.numberInputChannels() > 7;

			ckMuteOut0.Checked = _device.Outputs(0).Mute;
			ckMuteOut1.Checked = _device.Outputs(1).Mute;
			ckMuteOut2.Checked = _device.Outputs(2).Mute;
			ckMuteOut3.Checked = _device.Outputs(3).Mute;
			ckMuteOut4.Checked = _device.Outputs(4).Mute;
			ckMuteOut5.Checked = _device.Outputs(5).Mute;
			ckMuteOut6.Checked = _device.Outputs(6).Mute;
			ckMuteOut7.Checked = _device.Outputs(7).Mute;
		}

		/// <summary>
		/// Same thread guard. Lights exactly one clock-source LED for the four listed sources; any
		/// other source leaves the LEDs as they were.
		/// </summary>
		private void MasterClock_onSelectedSourceChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _device == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(MasterClock_onSelectedSourceChange));
				return;
			}

			switch (_device.MasterClock.currentMclkSource)
			{
				case Dalvitra_Devices.MClk.MCLK_SOURCES.AES3_MCLK:
					ledAES3.Active = 1;
					ledInt.Active = 0;
					ledNet.Active = 0;
					ledWC.Active = 0;
					break;

				case Dalvitra_Devices.MClk.MCLK_SOURCES.INTERNAL_MCLK:
					ledAES3.Active = 0;
					ledInt.Active = 1;
					ledNet.Active = 0;
					ledWC.Active = 0;
					break;

				case Dalvitra_Devices.MClk.MCLK_SOURCES.NETWORK_MCLK:
					ledAES3.Active = 0;
					ledInt.Active = 0;
					ledNet.Active = 1;
					ledWC.Active = 0;
					break;

				case Dalvitra_Devices.MClk.MCLK_SOURCES.WORDCLOCK_MCLK:
					ledAES3.Active = 0;
					ledInt.Active = 0;
					ledNet.Active = 0;
					ledWC.Active = 1;
					break;
			}
		}

		/// <summary>
		/// Same thread guard. Lights the 48k or 96k LED, or turns both off for any other rate, then
		/// calls DSP_onCyclesUsedChange to refresh.
		/// </summary>
		private void MasterClock_onSamplingFreqChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _device == null)
			{
				return;
			}
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(MasterClock_onSamplingFreqChange));
				return;
			}

			switch (_device.MasterClock.currentSampleFreq)
			{
				case SAMPLING_FREQ.F48K:
					led48.Active = 1;
					led96.Active = 0;
					break;
				case SAMPLING_FREQ.F96K:
					led48.Active = 0;
					led96.Active = 1;
					break;
				default:
					led48.Active = 0;
					led96.Active = 0;
 					break ;
			}
			this.DSP_onCyclesUsedChange();
		}

		/// <summary>
		/// Return commits the name just as leaving the box does. Null EventArgs is passed because
		/// the Leave handlers never read it.
		/// </summary>
		private void txtIn0_keyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtIn0_Leave(sender, null);
			}
		}

		/// <summary>
		/// The name is written back only when it differs from the device's current name and a
		/// device is attached.
		/// </summary>
		private void txtIn0_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput0.Text != _device.Inputs(0).Name)
			{
				_device.Inputs(0).Name = txtInput0.Text;
			}
		}

		private void txtIn1_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput1.Text != _device.Inputs(1).Name)
			{
				_device.Inputs(1).Name = txtInput1.Text;
			}
		}

		private void txtIn1_keyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtIn1_Leave(sender, null);
			}
		}

		private void txtInput2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtInput2_Leave(sender, null);
			}
		}

		private void txtInput2_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput2.Text != _device.Inputs(2).Name)
			{
				_device.Inputs(2).Name = txtInput2.Text;
			}
		}

		private void txtInput3_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput3.Text != _device.Inputs(3).Name)
			{
				_device.Inputs(3).Name = txtInput3.Text;
			}
		}

		private void txtInput3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtInput3_Leave(sender, null);
			}
		}

		private void txtInput4_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput4.Text != _device.Inputs(4).Name)
			{
				_device.Inputs(4).Name = txtInput4.Text;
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
			if (_device != null && txtInput5.Text != _device.Inputs(5).Name)
			{
				_device.Inputs(5).Name = txtInput5.Text;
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
			if (_device != null && txtInput6.Text != _device.Inputs(6).Name)
			{
				_device.Inputs(6).Name = txtInput6.Text;
			}
		}

		private void txtInput6_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtInput6_Leave(sender, null);
			}
		}

		private void txtInput7_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtInput7.Text != _device.Inputs(7).Name)
			{
				_device.Inputs(7).Name = txtInput7.Text;
			}
		}

		private void txtInput7_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtInput7_Leave(sender, null);
			}
		}

		/// <summary>
		/// Output name boxes follow the same pattern as the input boxes, writing to Outputs instead
		/// of Inputs.
		/// </summary>
		private void txtOutput0_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput0.Text != _device.Outputs(0).Name)
			{
				_device.Outputs(0).Name = txtOutput0.Text;
			}
		}

		private void txtOutput0_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtOutput0_Leave(sender, null);
			}
		}

		private void txtOutput1_Leave(object sender, EventArgs e)
		{
			if (_device != null && txtOutput1.Text != _device.Outputs(1).Name)
			{
				_device.Outputs(1).Name = txtOutput1.Text;
			}
		}

		private void txtOutput1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtOutput1_Leave(sender, null);
			}
		}
	}
}
