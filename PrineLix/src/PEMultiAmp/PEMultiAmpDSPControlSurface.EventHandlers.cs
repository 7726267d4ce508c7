/*
 * Handles user actions on the multi-amp DSP control surface and the device callbacks that redraw
 * it. Each channel-selection button stores a global index in selectedChannel, where 0–7 are inputs
 * and 8–15 are outputs. The channel commands (sub-preset, paste, clear, save, load) read that
 * index to find the owning DSP and that DSP's own channel number. Voicing files are XML written by
 * SaveChannels and read back by LoadChannels: output comments are attributes on the root, and
 * per-channel DSP settings are child elements. Device and master-clock callbacks may arrive off
 * the UI thread, so they are re-posted with BeginInvoke before they touch bypass panels, usage
 * text boxes and clock LEDs.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using PrineLix.NERackmount;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Delegates;

#endregion

namespace PrineLix.PEMultiAmp
{
    public sealed partial class PEMultiAmpDSPControlSurface : BaseDSPControlSurface
    {
        /// <summary>
        /// Marks the selected channel as part of the sub-preset in the model and tells the owning
        /// DSP to assign it. Indexes below 8 are inputs; 8 and up are outputs shifted down by 8, so
        /// selectedChannel 10 addresses output 2. The DSP uses its own numbering, so the device
        /// index first goes through translateProtocolChannelNumber, with 1 for inputs and 0 for
        /// outputs.
        /// </summary>
        private void onSubPresetClick(object sender, EventArgs e)
        {
            if (selectedChannel < 8)
            {
                ((DalvitraDevice) _device).Inputs(selectedChannel).SubPresetSelected = true;
                ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                    .assignChannelToSubPreset(
                        ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                        .translateProtocolChannelNumber(1, selectedChannel),
                        true);
            }
            else
            {
                ((DalvitraDevice) _device).Outputs(selectedChannel - 8).SubPresetSelected = true;
                // The output DSP is looked up once and used for both the translation and the
                // assignment.
                var dsp = ((DalvitraDevice) _device).getDSPFromOutChan(selectedChannel - 8);
                dsp.assignChannelToSubPreset(
                    dsp.translateProtocolChannelNumber(0, selectedChannel - 8),
                    true);
            }
        }

        /// <summary>
        /// Reverse of onSubPresetClick: the same channel mapping, but it clears the model flag and
        /// passes false to the DSP assignment.
        /// </summary>
        private void onSubPresetRemoveClick(object sender, EventArgs e)
        {
            if (selectedChannel < 8)
            {
                ((DalvitraDevice) _device).Inputs(selectedChannel).SubPresetSelected = false;
                ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                    .assignChannelToSubPreset(
                        ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                        .translateProtocolChannelNumber(1, selectedChannel),
                        false);
            }
            else
            {
                ((DalvitraDevice) _device).Outputs(selectedChannel - 8).SubPresetSelected = false;
                var dsp = ((DalvitraDevice) _device).getDSPFromOutChan(selectedChannel - 8);
                dsp.assignChannelToSubPreset(
                    dsp.translateProtocolChannelNumber(0, selectedChannel - 8),
                    false);
            }
        }

        /// <summary>
        /// Only flips the model's SubPresetSelected flag and sends nothing to a DSP. The
        /// input/output split here comes from outputChannelNumberOffset() rather than the literal 8
        /// used by the neighbouring handlers.
        /// </summary>
        private void onSubPresetMuteClick(object sender, EventArgs e)
        {
            if (selectedChannel < ((DalvitraDevice) _device).outputChannelNumberOffset())

                ((DalvitraDevice) _device).Inputs(selectedChannel).SubPresetSelected =
                    !((DalvitraDevice) _device).Inputs(selectedChannel).SubPresetSelected;

            else
                ((DalvitraDevice) _device).Outputs(selectedChannel - ((DalvitraDevice) _device).outputChannelNumberOffset())
                    .SubPresetSelected =
                    !((DalvitraDevice) _device).Outputs(selectedChannel -
                                                    ((DalvitraDevice) _device).outputChannelNumberOffset())
                     .SubPresetSelected;
        }


        /// <summary>
        /// Loads the channel data held in the shared clipboard into the selected channel's DSP
        /// slot, using the same input/output split and protocol translation as the sub-preset
        /// handlers.
        /// </summary>
        private void onPasteClick(object sender, EventArgs e)
        {
            // The clipboard lock is held for the whole load. The finally block releases it even if
            // LoadChannelFromStream throws, so a failed paste does not leave the clipboard locked.
            _clipboard.acquireLock();
            try
            {
                if (selectedChannel < 8)
                {
                    ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                        .LoadChannelFromStream(_clipboard.clipboardStream(), true,
                            ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                            .translateProtocolChannelNumber(1, selectedChannel));
                }
                else
                {
                    var dsp = ((DalvitraDevice) _device).getDSPFromOutChan(selectedChannel - 8);
                    dsp.LoadChannelFromStream(_clipboard.clipboardStream(), true,
                        dsp.translateProtocolChannelNumber(0, selectedChannel - 8));
                }
            }
            finally
            {
                _clipboard.releaseLock();
            }
        }

        /// <summary>
        /// Mutes the selected channel in the model, then asks its DSP to clear that channel. The
        /// second clearChannel argument is false in both branches.
        /// </summary>
        private void onClearClick(object sender, EventArgs e)
        {
            DalvitraChannel channel = null;
            if (selectedChannel < 8)
            {
                channel = ((DalvitraDevice) _device).Inputs(selectedChannel);
                // The model is muted before the DSP clear is requested. The mute event is raised
                // only after the branch completes.
                channel.Mute = true;
                ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                    .clearChannel(
                        ((DalvitraDevice) _device).getDSPFromInChan(selectedChannel)
                        .translateProtocolChannelNumber(1, selectedChannel), false);
            }
            else
            {
                channel = ((DalvitraDevice) _device).Outputs(selectedChannel - 8);
                channel.Mute = true;
                var dsp = ((DalvitraDevice) _device).getDSPFromOutChan(selectedChannel - 8);
                dsp.clearChannel(dsp.translateProtocolChannelNumber(0, selectedChannel - 8), false);
            }
            // Raises the mute notification once, for whichever channel the branch chose.
            channel?.fireMuteEvent();
        }

        /// <summary>
        /// Offers every output channel in the save dialog and passes the current selection
        /// converted to an output index.
        /// </summary>
        private void onChannelSaveClick(object sender, EventArgs e)
        {
            var outChanCount = ((DalvitraDevice) _device).numberOutputChannels();
            var outChanNames = new string[outChanCount];
            for (var i = 0; i < outChanCount; i++)
            {
                // getChannelName takes a device-wide index, so the output offset is added back;
                // with an offset of 8, output 0 is looked up as channel 8.
                outChanNames[i] = _device.getChannelName(i + ((DalvitraDevice) _device).outputChannelNumberOffset());
            }
            var saveAction = new ChannelSaveDialog(selectedChannel - ((DalvitraDevice) _device).outputChannelNumberOffset(),
                outChanNames);
            if (saveAction.GetUserInput() == DialogResult.OK)
            {
                // An OK with nothing ticked writes no file and only shows a warning.
                if (saveAction.Selected.Count > 0)
                {
                    // Any exception while writing is shown in a message box with the file name
                    // instead of leaving the event handler.
                    try
                    {
                        SaveChannels(saveAction.Filename, saveAction.Selected);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Problem saving " + saveAction.Filename + "\r\n" + ex.Message);
                    }
                }
                else
                {
                    MessageBox.Show("No channels selected for save.");
                }
            }
        }

        /// <summary>
        /// Lets the user pick a .voc file, then loads it starting at the selected channel expressed
        /// as an output index. Cancelling the dialog does nothing.
        /// </summary>
        private void onChannelLoadClick(object sender, EventArgs e)
        {
            var loadAction = new OpenFileDialog();
            loadAction.Filter = "Voicing Files (*.voc)|*.VOC|All files (*.*)|*.*";
            loadAction.Title = "Load Voicing File";
            loadAction.RestoreDirectory = true;

            if (loadAction.ShowDialog() == DialogResult.OK)
                LoadChannels(loadAction.FileName,
                    selectedChannel - ((DalvitraDevice) _device).outputChannelNumberOffset());
        }

        /// <summary>
        /// Writes a voicing file with a channels root whose channelCount and commentN attributes
        /// describe the chosen outputs in list order, followed by one DSP section per output from
        /// SaveChannelToXml. For channels [2, 5], the root gets channelCount="2", comment0 from
        /// output 2 and comment1 from output 5.
        /// </summary>
        private void SaveChannels(string filename, List<int> channels)
        {
            var xml = new XmlTextWriter(new StreamWriter(filename));
            xml.Formatting = Formatting.Indented;
            xml.WriteStartDocument();
            xml.WriteStartElement("channels");
            xml.WriteAttributeString("channelCount", channels.Count.ToString());
            var iAttr = 0;
            // Comments get their own pass before any channel content, because an XmlWriter only
            // accepts attributes on the root until child content is written.
            foreach (var chanInd in channels)
            {
                var preset = ((DalvitraDevice) _device).Outputs(chanInd) as AmpDSPInOut_AmpChannel;
                var channel = preset.AmpChannel as PEMultiAmpChannel;
                xml.WriteAttributeString("comment" + iAttr, channel.Comment);
                iAttr++;
            }
            foreach (var chanInd in channels)
            {
                // Each output resolves to its owning DSP and that DSP's protocol number (0 meaning
                // output). LoadChannels uses the same pair to restore it.
                var dspDSP = ((DalvitraDevice) _device).getDSPFromOutChan(chanInd);
                var channel = dspDSP.translateProtocolChannelNumber(0, chanInd);
                dspDSP.SaveChannelToXml(xml, channel);
            }
            xml.WriteEndElement();
            xml.WriteEndDocument();
            // Closing the XmlTextWriter also closes the StreamWriter passed to its constructor,
            // which flushes the file.
            xml.Close();
        }

        /// <summary>
        /// Returns the name, not the value, of the first attribute on the current element whose
        /// name matches the pattern. It returns null when there are no attributes or none match.
        /// </summary>
        private string FirstAttributeNameMatchingRegex(XmlTextReader xml, Regex regex)
        {
            string value = null;

            if (xml.HasAttributes)
            {
                while (xml.MoveToNextAttribute())
                {
                    if (regex.IsMatch(xml.Name))
                    {
                        value = xml.Name;
                        break;
                    }
                }
                // Puts the reader back on the element that owns the attributes, so the caller's
                // GetAttribute and Read calls start from the element.
                xml.MoveToElement();
            }

            return value;
        }

        /// <summary>
        /// Reads a file written by SaveChannels and applies it to consecutive outputs, starting at
        /// startChannel, which is an output index. File channels that would run past the last
        /// output are dropped once the user confirms.
        /// </summary>
        private void LoadChannels(String filename, int startChannel)
        {
            var xml = new XmlTextReader(new StreamReader(filename));
            // With whitespace nodes suppressed, each Read below lands on a tag, which the name
            // checks depend on.
            xml.WhitespaceHandling = WhitespaceHandling.None;
            // A null resolver means DTDs or external entities referenced in the file are not
            // fetched.
            xml.XmlResolver = null;
            // Comments are indexed by position in the file, matching the commentN attributes that
            // SaveChannels writes.
            var comments = new string[8];
            // Moves past the declaration onto the root element; a file whose root is not channels
            // is closed with nothing changed.
            xml.MoveToContent();
            if (xml.Name == "channels")
            {
                // A missing channelCount counts as 0, so no comments are read and no prompt
                // appears.
                var channelCount = Int32.Parse(xml.GetAttribute("channelCount") ?? "0");
                for (var i = 0; i < channelCount; i++)
                {
                    comments[i] = xml.GetAttribute("comment" + i) ?? string.Empty;
                }
                // Example: with 8 outputs and a start of 6, two outputs remain, so a 4-channel
                // file loses 2 and the prompt names channel 7.
                var output_channels_left = ((DalvitraDevice) _device).numberOutputChannels() - startChannel;
                if (channelCount > output_channels_left)
                {
                    var channels_lost = channelCount - output_channels_left;
                    // Only Yes continues; No and Cancel both close the file with nothing loaded.
                    if (
                        MessageBox.Show(
                            string.Format(
                                "The voicing file has {0} channels.\r\nLoading here on channel {1} will lose {2} channel{3}." +
                                "\r\n\r\nContinue?", channelCount, startChannel + 1, channels_lost,
                                channels_lost > 1 ? "s" : ""), "Confirm Loss of Channels on Load",
                            MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                    {
                        xml.Close();
                        return;
                    }
                }
                // canRead holds the value LoadNextDSPConfigFromXML last returned and carries
                // across channels. It decides whether a Read is made before the next call.
                var canRead = true;
                // chan counts outer passes and is incremented before it is used, so chan - 1 is
                // the file position that picks the comment.
                var chan = 0;
                do
                {
                    var outChan = startChannel + chan;
                    chan++;
                    // The range check comes before the read, so once the outputs run out, the file
                    // is closed with its remaining channels unread.
                    if (outChan > ((DalvitraDevice) _device).numberOutputChannels() - 1)
                    {
                        xml.Close();
                        return;
                    }
                    // Each outer pass advances one node, expected to be the next DSPDSP start tag
                    // or the closing channels tag.
                    xml.Read();
                    if (xml.Name == "DSPDSP")
                    {
                        // The bypass attribute name contains a channel number, so it is found by
                        // pattern rather than by a fixed name.
                        var matchName = FirstAttributeNameMatchingRegex(xml, new Regex(@"DSPBypassChan\d+"));
                        if (matchName != null)
                        {
                            bool bypassValue;
                            // A DSPDSP element whose bypass value is missing or is not true/false
                            // applies nothing to this output.
                            if (bool.TryParse(xml.GetAttribute(matchName), out bypassValue))
                            {
                                var dspDSP = ((DalvitraDevice) _device).getDSPFromOutChan(outChan);
                                var channel = dspDSP.translateProtocolChannelNumber(0, outChan);
                                // Bypass is set on the DSP before any of the channel's
                                // configuration blocks are loaded.
                                dspDSP.setChannelDSPBypass(channel, bypassValue);
                                // Loads one configuration block per pass until the closing DSPDSP
                                // tag or end of file. The same comment is reassigned on every
                                // pass.
                                do
                                {
                                    // When the previous call returned false, no Read is made
                                    // before the next call.
                                    if (canRead)
                                    {
                                        xml.Read();
                                    }
                                    canRead = dspDSP.LoadNextDSPConfigFromXML(xml, channel, true);
                                    var preset =
                                        ((DalvitraDevice) _device).Outputs(outChan) as AmpDSPInOut_AmpChannel;
                                    var pe16pr = preset.AmpChannel as PEMultiAmpChannel;
                                    pe16pr.Comment = comments[chan - 1];
                                } while (!xml.EOF &&
                                         (xml.Name != "DSPDSP" || xml.NodeType != XmlNodeType.EndElement));
                            }
                        }
                    }
                } while (!xml.EOF && (xml.Name != "channels" || xml.NodeType != XmlNodeType.EndElement));
            }
            xml.Close();
        }

        /// <summary>
        /// Comment boxes carry their output index as a string in Tag. Leaving a box stores its full
        /// text as that output's comment.
        /// </summary>
        private void onChannelComment_LostFocus(object sender, EventArgs e)
        {
            var rtb = sender as RichTextBox;
            if (rtb != null)
            {
                var chan = Int32.Parse((string) rtb.Tag);
                var preset = ((DalvitraDevice) _device).Outputs(chan) as AmpDSPInOut_AmpChannel;
                var pe16pr = preset.AmpChannel as PEMultiAmpChannel;
                pe16pr.Comment = rtb.Text;
            }
        }

        /// <summary>
        /// Applies a style to a span of characters, then puts back the user's previous selection
        /// start and length so the caret does not jump.
        /// </summary>
        private void setSpanFontStyle(RichTextBox rtb, FontStyle fs, int start, int length)
        {
            int origSelectionStart = rtb.SelectionStart;
            int origSelectionEnd = rtb.SelectionLength;
            rtb.Select(start, length);
            // The new Font is built from the box's base font, so fs replaces any other style
            // already on the span.
            rtb.SelectionFont = new Font(rtb.Font, fs);
            rtb.SelectionStart = origSelectionStart;
            rtb.SelectionLength = origSelectionEnd;
        }

        /// <summary>
        /// Shows the first line of a comment in bold and the rest in regular weight. Example: for
        /// "Lead\nwarm", IndexOf returns 4, so characters 0–3 become bold and everything from the
        /// newline on becomes regular. With no newline, the whole text is bold.
        /// </summary>
        private void onChannelComment_TextChanged(object sender, EventArgs e)
        {
            var rtb = sender as RichTextBox;
            if (rtb != null)
            {
                var lastNewline = rtb.Text.IndexOf('\n');
                if (lastNewline < 0)
                {
                    setSpanFontStyle(rtb, FontStyle.Bold, 0, rtb.Text.Length);
                }
                else
                {
                    setSpanFontStyle(rtb, FontStyle.Bold, 0, lastNewline);
                    setSpanFontStyle(rtb, FontStyle.Regular, lastNewline, rtb.Text.Length);
                }
            }
        }

        /// <summary>
        /// Pushes a mute checkbox state into the model channel it was wired to. An unmuted input
        /// whose NERackmountInput has PTTMute set shows orange; muted shows red, otherwise white.
        /// Outputs only use red and white.
        /// </summary>
        private void onMuteCheckedChanged(object sender, EventArgs e, bool isInputChannel, int channel)
        {
            var btn = sender as CheckBox;
            if (device != null)
            {
                if (isInputChannel)
                {
                    ((DalvitraDevice) _device).Inputs(channel).Mute = btn.Checked;
                    btn.BackColor = btn.Checked
                        ? Color.Red
                        : ((NERackmountInput) ((DalvitraDevice) _device).Inputs(channel)).PTTMute
                            ? Color.Orange
                            : Color.White;
                }
                else
                {
                    ((DalvitraDevice) _device).Outputs(channel).Mute = btn.Checked;
                    btn.BackColor = btn.Checked ? Color.Red : Color.White;
                }
            }
        }


        #region Channel Selection Panel Event Handlers

        /// <summary>
        /// Each selection button sets selectedChannel even when the popup is not shown. The popup
        /// point is the button's Location plus the mouse position inside the button, which gives
        /// the click in the button parent's coordinates. Inputs 1–4 and outputs 1–4 require the
        /// first DSP.
        /// </summary>
        private void btnIn1_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 0; // Input 1
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnIn1.Location.X + e.X, btnIn1.Location.Y + e.Y);
        }

        private void btnIn2_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 1;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnIn2.Location.X + e.X, btnIn2.Location.Y + e.Y);
        }

        /// <summary>
        /// Outputs start at 8 in the selection numbering, so output 1 is 8 and output 8 is 15.
        /// </summary>
        private void btnOut1_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 8;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnOut1.Location.X + e.X, btnOut1.Location.Y + e.Y);
        }

        private void btnOut2_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 9;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnOut2.Location.X + e.X, btnOut2.Location.Y + e.Y);
        }

        private void btnOut3_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 10;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnOut3.Location.X + e.X, btnOut3.Location.Y + e.Y);
        }

        private void btnOut4_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 11;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnOut4.Location.X + e.X, btnOut4.Location.Y + e.Y);
        }

        private void btnIn3_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 2;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnIn3.Location.X + e.X, btnIn3.Location.Y + e.Y);
        }

        private void btnIn4_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 3;
            if (_device != null && _device.dsp1Installed)
                showChannelPopup(btnIn4.Location.X + e.X, btnIn4.Location.Y + e.Y);
        }

        /// <summary>
        /// From input 5 on, and for outputs 5–8, the popup requires the second DSP instead.
        /// </summary>
        private void btnIn5_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 4;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnIn5.Location.X + e.X, btnIn5.Location.Y + e.Y);
        }

        private void btnIn6_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 5;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnIn6.Location.X + e.X, btnIn6.Location.Y + e.Y);
        }

        private void btnIn7_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 6;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnIn7.Location.X + e.X, btnIn7.Location.Y + e.Y);
        }

        private void btnIn8_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 7;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnIn8.Location.X + e.X, btnIn8.Location.Y + e.Y);
        }

        private void btnOut5_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 12;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnOut5.Location.X + e.X, btnOut5.Location.Y + e.Y);
        }

        private void btnOut6_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 13;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnOut6.Location.X + e.X, btnOut6.Location.Y + e.Y);
        }

        private void btnOut7_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 14;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnOut7.Location.X + e.X, btnOut7.Location.Y + e.Y);
        }

        private void btnOut8_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 15;
            if (_device != null && _device.dsp2Installed)
                showChannelPopup(btnOut8.Location.X + e.X, btnOut8.Location.Y + e.Y);
        }

        #endregion

        #region Channel Text Event Handlers

        /// <summary>
        /// Enter commits the name at once by running the Leave handler, which ignores its event
        /// argument, so null is passed.
        /// </summary>
        private void txtIn0_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtIn0_Leave(sender, null);
        }

        /// <summary>
        /// Writes the name only when it differs from the model's, so moving focus without editing
        /// does not reassign it.
        /// </summary>
        private void txtIn0_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput0.Text != ((DalvitraDevice) _device).Inputs(0).Name)
                ((DalvitraDevice) _device).Inputs(0).Name = txtInput0.Text;
        }

        #region Other channel text callbacks

        /// <summary>
        /// The remaining input boxes repeat this pattern; box N writes Inputs(N).Name.
        /// </summary>
        private void txtIn1_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput1.Text != ((DalvitraDevice) _device).Inputs(1).Name)
                ((DalvitraDevice) _device).Inputs(1).Name = txtInput1.Text;
        }

        private void txtIn1_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtIn1_Leave(sender, null);
        }

        private void txtInput2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtInput2_Leave(sender, null);
        }

        private void txtInput2_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput2.Text != ((DalvitraDevice) _device).Inputs(2).Name)
                ((DalvitraDevice) _device).Inputs(2).Name = txtInput2.Text;
        }

        private void txtInput3_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput3.Text != ((DalvitraDevice) _device).Inputs(3).Name)
                ((DalvitraDevice) _device).Inputs(3).Name = txtInput3.Text;
        }

        private void txtInput3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtInput3_Leave(sender, null);
        }

        private void txtInput4_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput4.Text != ((DalvitraDevice) _device).Inputs(4).Name)
                ((DalvitraDevice) _device).Inputs(4).Name = txtInput4.Text;
        }

        private void txtInput4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtInput4_Leave(sender, null);
        }

        private void txtInput5_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput5.Text != ((DalvitraDevice) _device).Inputs(5).Name)
                ((DalvitraDevice) _device).Inputs(5).Name = txtInput5.Text;
        }

        private void txtInput5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtInput5_Leave(sender, null);
        }

        private void txtInput6_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput6.Text != ((DalvitraDevice) _device).Inputs(6).Name)
                ((DalvitraDevice) _device).Inputs(6).Name = txtInput6.Text;
        }

        private void txtInput6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtInput6_Leave(sender, null);
        }

        private void txtInput7_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtInput7.Text != ((DalvitraDevice) _device).Inputs(7).Name)
                ((DalvitraDevice) _device).Inputs(7).Name = txtInput7.Text;
        }

        private void txtInput7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtInput7_Leave(sender, null);
        }

        #endregion

        #region Output Channel Text

        /// <summary>
        /// Output name boxes follow the same commit pattern, writing Outputs(N).Name.
        /// </summary>
        private void txtOutput0_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput0.Text != ((DalvitraDevice) _device).Outputs(0).Name)
                ((DalvitraDevice) _device).Outputs(0).Name = txtOutput0.Text;
        }

        private void txtOutput0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput0_Leave(sender, null);
        }

        private void txtOutput1_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput1.Text != ((DalvitraDevice) _device).Outputs(1).Name)
                ((DalvitraDevice) _device).Outputs(1).Name = txtOutput1.Text;
        }

        private void txtOutput1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput1_Leave(sender, null);
        }

        private void txtOutput2_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput2.Text != ((DalvitraDevice) _device).Outputs(2).Name)
                ((DalvitraDevice) _device).Outputs(2).Name = txtOutput2.Text;
        }

        private void txtOutput2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput2_Leave(sender, null);
        }

        private void txtOutput3_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput3.Text != ((DalvitraDevice) _device).Outputs(3).Name)
                ((DalvitraDevice) _device).Outputs(3).Name = txtOutput3.Text;
        }

        private void txtOutput3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput3_Leave(sender, null);
        }

        private void txtOutput4_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput4.Text != ((DalvitraDevice) _device).Outputs(4).Name)
                ((DalvitraDevice) _device).Outputs(4).Name = txtOutput4.Text;
        }

        private void txtOutput4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput4_Leave(sender, null);
        }

        private void txtOutput5_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput5.Text != ((DalvitraDevice) _device).Outputs(5).Name)
                ((DalvitraDevice) _device).Outputs(5).Name = txtOutput5.Text;
        }

        private void txtOutput5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput5_Leave(sender, null);
        }

        private void txtOutput6_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput6.Text != ((DalvitraDevice) _device).Outputs(6).Name)
                ((DalvitraDevice) _device).Outputs(6).Name = txtOutput6.Text;
        }

        private void txtOutput6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput6_Leave(sender, null);
        }

        private void txtOutput7_Leave(object sender, EventArgs e)
        {
            if (_device != null && txtOutput7.Text != ((DalvitraDevice) _device).Outputs(7).Name)
                ((DalvitraDevice) _device).Outputs(7).Name = txtOutput7.Text;
        }

        private void txtOutput7_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtOutput7_Leave(sender, null);
        }

        #endregion

        #endregion

        #region DSP Event Callbacks

        /// <summary>
        /// Callbacks may run off the UI thread, so they are re-posted with BeginInvoke and the
        /// guard runs again when they arrive. The handle check comes first because BeginInvoke
        /// needs a window handle. DSP 1 channels 0–3 are inputs 0–3, and its channels 4 and up
        /// become global 8 and up, so channel 5 becomes 9 (output 1).
        /// </summary>
        private void DSP1_onDSPChanBypassChange(int chan)
        {
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateChanUIEvent(DSP1_onDSPChanBypassChange), chan);
                return;
            }
            if (chan < 4)
                _DSP_onDSPChanBypassChange(chan);
            else
                _DSP_onDSPChanBypassChange(chan + 4);
        }

        /// <summary>
        /// DSP 2 maps its channels 0–3 to inputs 4–7 and its channels 4 and up to global 12 and up,
        /// so channel 5 becomes 13 (output 5).
        /// </summary>
        private void DSP2_onDSPChanBypassChange(int chan)
        {
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateChanUIEvent(DSP2_onDSPChanBypassChange), chan);
                return;
            }
            if (chan < 4)
                _DSP_onDSPChanBypassChange(chan + 4);
            else
                _DSP_onDSPChanBypassChange(chan + 8);
        }

        /// <summary>
        /// Turns a global index (0–7 inputs, 8–15 outputs) back into the owning DSP's local
        /// channel. It disables every block panel for that channel while the channel is bypassed.
        /// Output locals sit 4 above the DSP's inputs. Example with a StartingDeviceChanNum of 4:
        /// global 13 is output 5, local (13 − 8) + 4 − 4 = 5; global input 6 is local 2.
        /// </summary>
        private void _DSP_onDSPChanBypassChange(int chan)
        {
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            int c;
            DalvitraDSP d = null;
            bool b = false;
            if (chan < 8)
            {
                d = ((DalvitraDevice) _device).getDSPFromInChan(chan);
                c = chan - d.StartingDeviceChanNum;
            }
            else
            {
                var output_chan = chan - 8;
                d = ((DalvitraDevice) _device).getDSPFromOutChan(output_chan);
                c = (chan - 8) + 4 - d.StartingDeviceChanNum;
                // On zone-mixer or Nx devices, an odd output that is bridged is disabled as well,
                // whatever its bypass state.
                b = (device.isZoneMixer || device.isNx) && output_chan % 2 == 1 &&
                    ((AmpDevice) device).Bridged(output_chan);
            }
            if (d != null)
            {
                bool bypass = d.getChannelDSPBypass(c);
                for (var block = 0; block < BLOCKS; ++block)
                    pnls[chan][block].Disabled = bypass | b;
            }
        }

        /// <summary>
        /// Refreshes the percentage and cycle-count boxes for DSP 0 and DSP 1; a missing device or
        /// DSP leaves the boxes empty.
        /// </summary>
        private void DSP_onCyclesUsedChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(DSP_onCyclesUsedChange));
                return;
            }

            for (var dsp = 0; dsp < 2; dsp++)
            {
                var percentUsedStr = _device?.getDSP(dsp)?.FormattedPercentageUsed() ?? "";
                var cyclesUsedStr = device?.getDSP(dsp)?.FormattedCyclesUsed() ?? "";

                switch (dsp)
                {
                    case 0:
                        txtUsagePercent1.Text = percentUsedStr;
                        txtUsageCount1.Text = cyclesUsedStr;
                        break;
                    case 1:
                        txtUsagePercent2.Text = percentUsedStr;
                        txtUsageCount2.Text = cyclesUsedStr;
                        break;
                }
            }
        }

        /// <summary>
        /// Lights the LED for the current master clock source and turns the other two off. A source
        /// not listed leaves all three LEDs as they were.
        /// </summary>
        private void MasterClock_onSelectedSourceChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(MasterClock_onSelectedSourceChange));
                return;
            }
            switch (_device.MasterClock.currentMclkSource)
            {
                default:
                    break;
                case MClk.MCLK_SOURCES.AES3_MCLK:
                    ledAES3.Active = 1;
                    ledInt.Active = 0;
                    ledNet.Active = 0;
                    break;
                case MClk.MCLK_SOURCES.INTERNAL_MCLK:
                    ledAES3.Active = 0;
                    ledInt.Active = 1;
                    ledNet.Active = 0;
                    break;
                case MClk.MCLK_SOURCES.NETWORK_MCLK:
                    ledAES3.Active = 0;
                    ledInt.Active = 0;
                    ledNet.Active = 1;
                    break;
            }
        }

        /// <summary>
        /// Lights the 48 kHz or 96 kHz LED, or neither for any other rate, then re-reads the DSP
        /// usage figures. That call already runs on the UI thread, so it passes straight through
        /// its InvokeRequired check.
        /// </summary>
        private void MasterClock_onSamplingFreqChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(MasterClock_onSamplingFreqChange));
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
                    break;
            }
            DSP_onCyclesUsedChange();
        }

        #endregion
    }
}
