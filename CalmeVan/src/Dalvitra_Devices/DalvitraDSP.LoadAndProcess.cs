/*
 * Restores a DSP device model's per-channel processing blocks from XML presets, and applies option
 * messages that arrive as byte arrays to the same blocks. LoadConfigFromXml walks one DSPDSP
 * element and sends each child element to a block array chosen by the element's name and indexed
 * by its Chan attribute. The stream loaders call it inside beginBulkUpdate/endBulkUpdate, either
 * for the whole device or for one channel. processOptions reads a function code from byte 0 and
 * maps bytes 2 and 3 to a host channel index through translateProtocolChannelNumber before handing
 * the option to that channel's block. A per-function block array is indexed only when its support
 * flag is set; during an XML load _noWarnings is true, no_device_update follows !SaveToDevice, and
 * both end false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
namespace CalmeVan.Dalvitra_Devices
{
    public abstract partial class DalvitraDSP
    {
        /// <summary>
        /// Function code compared with opt[0] in processOptions. Options carrying it pick the LPF
        /// or HPF block by comparing opt[4] with the two constants below.
        /// </summary>
        private const byte FILTER_STATE_CODE = 138;
        /// <summary>
        /// Values of opt[4] under FILTER_STATE_CODE: 1 sends the option to _lpfFunc and 2 sends it
        /// to _hpfFunc. Any other value is ignored.
        /// </summary>
        private const byte FILTER_STATE_LPF = 1;
        private const byte FILTER_STATE_HPF = 2;

        /// <summary>
        /// Applies one DSPDSP element from the reader and returns true only if the node reached by
        /// the first Read is named DSPDSP. no_device_update is set to the negation of SaveToDevice
        /// for the load. SaveToDevice also decides whether a bulk update is opened around the load,
        /// and skipBulkUpdate suppresses that bracket so a caller can supply its own. clearFirst
        /// resets channels 0 to Channels-1 before any attribute is read.
        /// </summary>
        public virtual bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice, bool skipBulkUpdate, bool clearFirst)
        {
            bool found = false;
            // Moves forward one node before the name test below. The reader passed in must
            // therefore sit on the node just before the DSPDSP element, not on the element itself.
            xmlIn.Read();
            
            // Both flags are raised before the clear. As a result, the clearChannel calls always
            // run with no_device_update true, whatever SaveToDevice is. no_device_update is
            // recomputed from SaveToDevice only after the bulk update has begun.
            no_device_update = true;
            _noWarnings = true;
            if (clearFirst)
            { //clear all settings
                // The clear is bounded by Channels, while the per-channel attributes and the Chan
                // range check below use MAXCHANNEL.
                for (int j = 0; j < Channels; j++)
                {
                    // The second argument is passed as true for every channel cleared here, the
                    // same as in LoadChannelFromStream.
                    clearChannel(j, true);
                }
            }
            
            // The bulk update is opened only when saving, when the caller has not asked to skip
            // it, and when a handler is attached. The closing call near the end tests the same
            // SaveToDevice and skipBulkUpdate conditions.
            if (beginBulkUpdate != null && SaveToDevice && !skipBulkUpdate)
            {
                // Null input and output channel arrays are passed here, unlike the single-channel
                // loader, which passes one channel.
                beginBulkUpdate(null, null, UpdatePriority.High);
            }
            // From here to the end of the method, no_device_update is false only when SaveToDevice
            // is true. The block loads below therefore see that value.
            no_device_update = !SaveToDevice;

            // For any other node name, all parsing is skipped. The method still closes the bulk
            // update, runs samplingFreqChange, resets both flags and returns false.
            if (xmlIn.Name == "DSPDSP")
            {
                found = true;
                string str;
                // inputType is stored as a number. int.Parse throws on non-numeric text, and a
                // number matching neither ANALOG nor DIGITAL leaves inputType unchanged.
                if ((str = xmlIn.GetAttribute("inputType")) != null)
                {
                    switch (int.Parse(str))
                    {
                        case (int)DSP_INPUT_TYPES.ANALOG: inputType = DSP_INPUT_TYPES.ANALOG; break;
                        case (int)DSP_INPUT_TYPES.DIGITAL: inputType = DSP_INPUT_TYPES.DIGITAL; break;
                        default:
                            break;
                    }
                }

                // Per-channel attributes are named by appending the channel index: channel 3 reads
                // DSPBypassChan3 and SubPresetSelectedChan3. A missing attribute leaves that
                // channel's setting as it was. bool.Parse accepts only true or false text,
                // ignoring case.
                for (int i = 0; i < MAXCHANNEL; i++)
                {
                    if ((str = xmlIn.GetAttribute("DSPBypassChan" + i)) != null)
                    {
                        // The bypass attribute is applied whether or not any child element for
                        // that channel follows.
                        setChannelDSPBypass(i, (bool.Parse(str)));
                    }

                    // The sub-preset attribute is applied only when sub-presets are supported and
                    // a setter delegate is assigned. Otherwise it is read and discarded.
                    if ((str = xmlIn.GetAttribute("SubPresetSelectedChan" + i)) != null && _subPresetSupported)
                    {
                        if (_setSubPresetChanSelectedFunc != null)
                        {
                            _setSubPresetChanSelectedFunc(i, bool.Parse(str));
                        }
                    }
                }

                // An empty DSPDSP element has no children, so the loop is skipped and the reader
                // stays on the element.
                if (!xmlIn.IsEmptyElement)
                {
                    // Each pass reads one node and acts only on start elements. Text and end
                    // elements fall through to the loop test, which stops at end of input or on
                    // the DSPDSP end tag.
                    do
                    {
                        xmlIn.Read();
                        if (xmlIn.NodeType == XmlNodeType.Element)
                        {
                            // A child element without a Chan attribute applies to channel 0.
                            int chan = 0;

                            if ((str = xmlIn.GetAttribute("Chan")) != null)
                            {
                                chan = int.Parse(str);
                                // An out-of-range channel skips the element. Inside a do-while,
                                // continue jumps to the loop condition, so the next pass simply
                                // reads the following node.
                                if (chan < 0 || chan >= MAXCHANNEL)
                                {
                                    continue;
                                }
                            }

                            // Defaults to false, so an element without the attribute cannot mark
                            // its block as selected.
                            bool SubPresetSelected = false;
                            if ((str = xmlIn.GetAttribute("SubPresetSelected")) != null)
                            {
                                SubPresetSelected = bool.Parse(str);
                            }

                            // The element name picks the block array. An unlisted name, or a block
                            // whose support flag is false, is passed over without reading its
                            // content, and the following Reads step through its inner nodes one at
                            // a time.
                            switch (xmlIn.Name)
                            {
                                case "DSP_Clip_Limiter":
                                    if (_clipLimSupported)
                                    {
                                        // The block reads its own content from the same reader, so
                                        // where the reader is left afterwards is decided by the
                                        // block's LoadConfigFromXml.
                                        _clipLim[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        // The selection is ORed, never overwritten. A block
                                        // already true stays true even if this element says false,
                                        // and a block that is false becomes true when the element
                                        // says true.
                                        _clipLim[chan].SubPresetSelected = _clipLim[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_ANC":
                                    if (_ancSupported)
                                    {
                                        _anc[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _anc[chan].SubPresetSelected = _anc[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_Limiter":
                                    if (_limiterSupported)
                                    {
                                        _limiter[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _limiter[chan].SubPresetSelected = _limiter[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                // DSP_MIXER and DSP_MIXER8 both load into the same _mixer entry
                                // for the channel. They differ only in which support flags admit
                                // them.
                                case "DSP_MIXER":
                                    if (_mixer2inSupported || _matrix4Supported || _mixer20Supported)
                                    {
                                        _mixer[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _mixer[chan].SubPresetSelected = _mixer[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_MIXER8":
                                    if (_mixer8Supported)
                                    {
                                        _mixer[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _mixer[chan].SubPresetSelected = _mixer[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_Gate":
                                    if (_gateSupported)
                                    {
                                        _gate[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _gate[chan].SubPresetSelected = _gate[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_GEQ28":
                                    if (_geq28Supported)
                                    {
                                        // GEQ28 and GEQ31 have separate arrays and separate
                                        // support flags, so a preset carrying one type is ignored
                                        // on a device supporting only the other.
                                        _geq28[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _geq28[chan].SubPresetSelected = _geq28[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_GEQ31":
                                    if (_geq31Supported)
                                    {
                                        _geq31[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _geq31[chan].SubPresetSelected = _geq31[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_Gain":
                                    if (_gainSupported)
                                    {
                                        _gain[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _gain[chan].SubPresetSelected = _gain[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_LPF":
                                    if (_lpfSupported)
                                    {
                                        // Low-pass and high-pass elements load into separate
                                        // per-channel arrays, _lpfFunc and _hpfFunc, each gated by
                                        // its own flag.
                                        _lpfFunc[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _lpfFunc[chan].SubPresetSelected = _lpfFunc[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_HPF":
                                    if (_hpfSupported)
                                    {
                                        _hpfFunc[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _hpfFunc[chan].SubPresetSelected = _hpfFunc[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_PEQ15":
                                    if (_peq15Supported)
                                    {
                                        // Each PEQ size has its own element name, array and flag.
                                        // A PEQ element only loads into the array of exactly that
                                        // size.
                                        _peq15[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _peq15[chan].SubPresetSelected = _peq15[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_PEQ10":
                                    if (_peq10Supported)
                                    {
                                        _peq10[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _peq10[chan].SubPresetSelected = _peq10[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_PEQ6":
                                    if (_peq6Supported)
                                    {
                                        _peq6[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _peq6[chan].SubPresetSelected = _peq6[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_PEQ4":
                                    if (_peq4Supported)
                                    {
                                        _peq4[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _peq4[chan].SubPresetSelected = _peq4[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_PEQ2":
                                    if (_peq2Supported)
                                    {
                                        _peq2[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _peq2[chan].SubPresetSelected = _peq2[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_DELAY_SHORT":
                                    if (_delayShortSupported)
                                    {
                                        // Short and long delay elements go to separate arrays,
                                        // _delayBase and _delayExtra.
                                        _delayBase[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _delayBase[chan].SubPresetSelected = _delayBase[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_DELAY_LONG":
                                    if (_delayLongSupported)
                                    {
                                        _delayExtra[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _delayExtra[chan].SubPresetSelected = _delayExtra[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_METER":
                                    if (_meterSupported)
                                    {
                                        _meter[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _meter[chan].SubPresetSelected = _meter[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_SIG_GEN":
                                    if (_sigGenSupported)
                                    {
                                        _sigGen[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _sigGen[chan].SubPresetSelected = _sigGen[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_REMOTE_GAIN":
                                    if (_remoteGainSupported)
                                    {
                                        // Remote gain, auto-leveler, attenuator, ducker and preamp
                                        // follow the same pattern: load the block, then OR in the
                                        // selection flag.
                                        _remoteGain[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _remoteGain[chan].SubPresetSelected = _remoteGain[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_AUTOLEVELER":
                                    if (_autoLevSupported)
                                    {
                                        _autoLev[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _autoLev[chan].SubPresetSelected = _autoLev[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_WR5_ATTEN":
                                    if (_wr5AttenSupported)
                                    {
                                        _wr5Atten[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _wr5Atten[chan].SubPresetSelected = _wr5Atten[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_DUCKER":
                                    if (_duckerSupported)
                                    {
                                        _ducker[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _ducker[chan].SubPresetSelected = _ducker[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_PREAMP":
                                    if (_preampSupported)
                                    {
                                        _preamp[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _preamp[chan].SubPresetSelected = _preamp[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_FBS":
                                    if (_fbsSupported)
                                    {
                                        _fbs[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _fbs[chan].SubPresetSelected = _fbs[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                                case "DSP_FIR":
                                    if (_firSupported)
                                    {
                                        // FIR is the last name handled. Any element after it in
                                        // the document that matches none of these names is
                                        // skipped.
                                        _fir[chan].LoadConfigFromXml(xmlIn, SaveToDevice);
                                        _fir[chan].SubPresetSelected = _fir[chan].SubPresetSelected || SubPresetSelected;
                                    }
                                    break;
                            }
                        }
                    } while (!xmlIn.EOF && (xmlIn.Name != "DSPDSP" || xmlIn.NodeType != XmlNodeType.EndElement));
                }

            }

            // Closes the bulk update under the same SaveToDevice and skipBulkUpdate conditions
            // that opened it, at Low priority where the opening call used High.
            if (SaveToDevice && (endBulkUpdate != null) && !skipBulkUpdate)
            {
                endBulkUpdate(UpdatePriority.Low);
            }

            // After a normal loop exit the reader is on the DSPDSP end tag, so this matches only
            // when the reader is already on a closing inputDSP tag, for example when the first
            // Read landed there. ReadEndElement then moves past it.
            if(xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "inputDSP") {
                xmlIn.ReadEndElement();
            }


            // Runs after every call, whether or not DSPDSP was found, and before no_device_update
            // is cleared.
            samplingFreqChange();
            // Both flags end false whatever their values were before the call.
            no_device_update = false;
            _noWarnings = false;

            // found reports only whether the DSPDSP element was present, not whether any child
            // element was applied.
            return found;
        }
        
        /// <summary>
        /// Loads a full-device preset from a stream whose root element is DSP_DSP; any other root
        /// is ignored without error. When SaveToDevice is true and the handlers are set, the
        /// two-argument LoadConfigFromXml call is bracketed by beginBulkUpdate and endBulkUpdate.
        /// </summary>
        public virtual void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            
            // Clearing XmlResolver stops external resources named in the document from being
            // fetched. Dropping whitespace nodes means Reads between elements land on elements.
            // MoveToContent skips the declaration and comments to reach the root.
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.XmlResolver = null;
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // The root must be named DSP_DSP, with an underscore, which differs from the DSPDSP
            // element name that the three-argument-plus loader tests after its first Read.
            if (xmlIn.Name == "DSP_DSP")
            {
                if (SaveToDevice)
                {
                    if (beginBulkUpdate != null)
                    {
                        beginBulkUpdate(null, null, UpdatePriority.High);
                    }
                }

                // Called with the reader still positioned on the DSP_DSP root.
                LoadConfigFromXml(xmlIn, SaveToDevice);

                if (SaveToDevice)
                {
                    if (endBulkUpdate != null)
                    {
                        endBulkUpdate(UpdatePriority.Low);
                    }
                }          
            }
        }

        /// <summary>
        /// Loads one channel's settings from a DSP_DSP stream into the given host channel index.
        /// Indices below NUM_INPUT_CHANNELS are inputs and the rest are outputs. When saving, the
        /// channel is cleared and the bulk update is limited to that one input or output channel.
        /// </summary>
        public virtual void LoadChannelFromStream(Stream stream, bool SaveToDevice, int channel)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.XmlResolver = null;
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // A root with any other name does nothing: no clear, no bulk update and no load.
            if (xmlIn.Name == "DSP_DSP")
            {
                if (SaveToDevice)
                {
                    // Exactly one of these arrays is filled below; the other stays null when
                    // passed to beginBulkUpdate.
                    int[] InputChan = null;
                    int[] OutputChan = null;
                    if (beginBulkUpdate != null && channel < MAXCHANNEL)
                    {
                        // Converts the host index to the device's numbering. With
                        // NUM_INPUT_CHANNELS 4 and _startChanNum 1, channel 2 becomes input 2 + 1
                        // = 3, and channel 5 becomes output 5 - 4 + 1 = 2.
                        if (channel < NUM_INPUT_CHANNELS)
                        {
                            InputChan = new int[1];
                            InputChan[0] = channel + _startChanNum;
                        }
                        else
                        {
                            OutputChan = new int[1];
                            OutputChan[0] = channel - NUM_INPUT_CHANNELS + _startChanNum;
                        }
                        // The clear runs only on this path: when saving, when a beginBulkUpdate
                        // handler exists and when the channel is below MAXCHANNEL. It runs before
                        // the bulk update opens.
                        clearChannel(channel, true);
                        beginBulkUpdate(InputChan, OutputChan, UpdatePriority.High);
                    }
                }
                
                try
                {
                    // EDSPCycleCount is the only exception caught here. After it, the method still
                    // falls through to endBulkUpdate.
                    LoadChannelFromXml(xmlIn, SaveToDevice, channel);
                }
                catch (EDSPCycleCount)
                {
                    // For a DalvitraEthDevice container, deviceGetRequired is set to true. Other
                    // containing devices only get the message box.
                    if (ContainingDevice is DalvitraEthDevice)
                    {
                        (ContainingDevice as DalvitraEthDevice).deviceGetRequired = true;
                    }
                    // MessageBox.Show is modal, so endBulkUpdate runs only after the user
                    // dismisses the box.
                    MessageBox.Show("Copying this channel will cause a DSP overage, disabling the device. Your settings will be reverted.", "Failed to Load Preset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Closed when saving and a handler is set, without checking whether
                // beginBulkUpdate was actually called above.
                if (SaveToDevice)
                {
                    if (endBulkUpdate != null)
                    {
                        endBulkUpdate(UpdatePriority.Low);
                    }
                }
            }
        }

        /// <summary>
        /// Passes io 1 and the unchanged index for indices below NUM_INPUT_CHANNELS; otherwise
        /// passes io 0 and the index minus NUMBER_OF_INPUT_CHANNELS. With both constants 4 and
        /// _startChanNum 1, chan 2 gives 2 - 1 = 1 and chan 6 gives 4 + 2 - 1 = 5.
        /// </summary>
        public virtual int translateHostChannelNumber(int chan)
        {
            if (chan < NUM_INPUT_CHANNELS)
                return translateProtocolChannelNumber(1, chan);
            return translateProtocolChannelNumber(0, chan - NUMBER_OF_INPUT_CHANNELS);
        }

        /// <summary>
        /// Turns a protocol (io, chan) pair into a host index. io 0 adds NUM_INPUT_CHANNELS,
        /// placing the channel after the input slots; any other io adds nothing; then _startChanNum
        /// is subtracted. With 4 inputs and _startChanNum 1, io 0 chan 1 gives 4 and io 1 chan 1
        /// gives 0. This reverses the mapping LoadChannelFromStream builds for its bulk update. The
        /// result is not range-checked here.
        /// </summary>
        public virtual int translateProtocolChannelNumber(int io, int chan)
        {
            return (io == 0 ? NUM_INPUT_CHANNELS : 0) + chan - _startChanNum;
        }

        /// <summary>
        /// Applies a list of option byte arrays to the block model. Byte 0 is the function code.
        /// For channel options, byte 2 is the io selector, byte 3 the channel, and the bytes from 4
        /// on carry function-specific fields. The whole array is handed to the block so it reads
        /// those fields itself.
        /// </summary>
        public virtual void processOptions(List<byte[]> options)
        {
            // The try covers the whole list. An exception from any option stops the options after
            // it from being processed, and the exception is discarded without being reported.
            try
            {
                foreach (byte[] opt in options)
                {
                    // Zero-length options are skipped.
                    if (opt.Length != 0)
                    {
                        switch (opt[0])
                        {
                            // Cycle-count and available-function options are handled before the
                            // length and channel checks. continue moves straight to the next
                            // option in the list.
                            case FUNCTIONCODES.SET_CYCLECOUNT: _processCycleOption(opt); continue;
                            case FUNCTIONCODES.SET_AVAILFUNC: _processAvailFuncOption(opt); continue;
                        }

                        // A channel option needs at least 4 bytes and a translated channel from 0
                        // to MAXCHANNEL-1. For example, with _startChanNum 1, io 1 and chan 0 give
                        // -1 and the option is dropped. Each case below checks for any further
                        // bytes it reads.
                        if (((opt.Length >= 4) && (translateProtocolChannelNumber(opt[2], opt[3]) < MAXCHANNEL) && (translateProtocolChannelNumber(opt[2], opt[3]) >= 0)))
                        {
#pragma warning disable CS0618 // Type or member is obsolete

                            // Dispatches on the function code; codes with no case here are
                            // ignored. Each case indexes its block with the translated channel
                            // already checked above.
                            switch (opt[0])
                            {
                                //handle Assign_DX
                                case FUNCTIONCODES.SET_MIXER_ASSIGN:
                                    // Needs a fifth byte, and mixer support for _mixer8Supported
                                    // or _mixer20Supported. Any nonzero opt[4] passes true.
                                    if (opt.Length >= 5 && (_mixer8Supported || _mixer20Supported))
                                    {
                                        _mixer[translateProtocolChannelNumber(opt[2], opt[3])].setAssignRD8C(opt[4] != 0);
                                    }
                                    break;
                                case FUNCTIONCODES.SET_DSP_BYPASS:
                                    if (opt.Length >= 5)
                                    {
                                        // Bypass is set for any opt[4] above zero and cleared for
                                        // zero.
                                        _setDSPChannelBypass(translateProtocolChannelNumber(opt[2], opt[3]), (opt[4] > 0));
                                    }
                                    break;
                                case FUNCTIONCODES.SET_DSPBLOCK_POS:
                                    // Needs six bytes. opt[5] is cast to a DSPFUNCTIONTYPES value,
                                    // and C# accepts any byte in that cast even if it names no
                                    // defined member. opt[4] is passed as the int argument.
                                    if (opt.Length >= 6)
                                    {
                                        setFunction((CalmeVanConstants.DSPFUNCTIONTYPES)opt[5], translateProtocolChannelNumber(opt[2], opt[3]), (int)opt[4], true);
                                    }
                                    break;
                                //handle SetState
                                case FUNCTIONCODES.SET_STATE1:
                                // Both state codes share one handler; opt[4] then names the block
                                // type.
                                case FUNCTIONCODES.SET_STATE2:
                                    if (opt.Length >= 5)
                                    {
                                        // The full option is forwarded unchanged, so each block's
                                        // processOption reads opt itself, including bytes past
                                        // index 4.
                                        switch(opt[4])
                                        {
                                            case DSP_FUNCCODES.REMOTE_GAIN_STATE:
                                                if (_remoteGainSupported)
                                                {
                                                    _remoteGain[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.AUTOLEVELER:
                                                if (_autoLevSupported)
                                                {
                                                    _autoLev[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.ANC:
                                                if (_ancSupported)
                                                {
                                                    _anc[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.DUCKER:
                                                if (_duckerSupported)
                                                {
                                                    _ducker[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.LIMITER:
                                                if (_limiterSupported)
                                                {
                                                    _limiter[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.CLIPLIM:
                                                if (_clipLimSupported)
                                                {
                                                    _clipLim[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GATE:
                                                if (_gateSupported)
                                                {
                                                    _gate[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GAIN_CTRL:
                                            // Gain control and both phase codes all go to the same
                                            // _gain block, with opt[4] still holding the code.
                                            case DSP_FUNCCODES.PHASE:
                                            case DSP_FUNCCODES.PHASE_SWITCH:
                                                if (_gainSupported)
                                                {
                                                    _gain[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.DELAY1:
                                                if (_delayShortSupported)
                                                {
                                                    _delayBase[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.DELAY2:
                                                if (_delayLongSupported)
                                                {
                                                    _delayExtra[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.LPF:
                                                if (_lpfSupported)
                                                {
                                                    _lpfFunc[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.HPF:
                                                if (_hpfSupported)
                                                {
                                                    _hpfFunc[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GEQ28:
                                                if (_geq28Supported)
                                                {
                                                    _geq28[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GEQ31:
                                                if (_geq31Supported)
                                                {
                                                    _geq31[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ10:
                                                if (_peq10Supported)
                                                {
                                                    _peq10[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                    break;
                                            case DSP_FUNCCODES.PEQ15:
                                                if (_peq15Supported)
                                                {
                                                    _peq15[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ6:
                                                if (_peq6Supported)
                                                {
                                                    _peq6[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ4:
                                                if (_peq4Supported)
                                                {
                                                    _peq4[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ2:
                                                if (_peq2Supported)
                                                {
                                                    _peq2[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.SIG_GEN:
                                                if (_sigGenSupported)
                                                {
                                                    _sigGen[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.MIXER2IN:
                                                if (_mixer2inSupported || _mixer8Supported || _matrix4Supported || _mixer20Supported)
                                                {
                                                    _mixer[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            // MIXER2IN and _TRI_WAY_MXR reach the same _mixer
                                            // block under the same four support flags.
                                            case DSP_FUNCCODES._TRI_WAY_MXR:
                                                if (_mixer2inSupported || _mixer8Supported || _matrix4Supported || _mixer20Supported)
                                                {
                                                    _mixer[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.METER:
                                                if (_meterSupported)
                                                {
                                                    _meter[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.WR5_ATTEN:
                                                if (_wr5AttenSupported)
                                                {
                                                    _wr5Atten[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PREAMP:
                                                if (_preampSupported)
                                                {
                                                    _preamp[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            // Every FBS code variant goes to the _fbs block, with
                                            // opt[4] still holding the variant.
                                            case DSP_FUNCCODES.FBS:
                                            case DSP_FUNCCODES.FBS_V1:
                                            case DSP_FUNCCODES.FBS_V2:
                                            case DSP_FUNCCODES.FBS_V3:
                                            case DSP_FUNCCODES.FBS_V4:
                                            case DSP_FUNCCODES.FBS_V5:
                                            case DSP_FUNCCODES.FBS_V6:
                                            case DSP_FUNCCODES.FBS_V7:
                                            case DSP_FUNCCODES.FBS_V8:
                                            case DSP_FUNCCODES.FBS_V9:
                                            case DSP_FUNCCODES.FBS_V10:
                                            case DSP_FUNCCODES.FBS_V11:
                                            case DSP_FUNCCODES.FBS_V12:
                                                if (_fbsSupported)
                                                {
                                                    _fbs[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            // Besides FIR_BLOCK, the FIR block also receives every
                                            // SET_PRESET_SEL variant.
                                            case DSP_FUNCCODES.FIR_BLOCK:
                                            case DSP_FUNCCODES.SET_PRESET_SEL:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V1:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V2:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V3:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V4:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V5:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V6:
                                            case DSP_FUNCCODES.SET_PRESET_SEL_V7:
                                                if (_firSupported)
                                                {
                                                    _fir[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            // Ducking mode uses a separate mixer entry point,
                                            // processDuckingMixerEnableOption, admitted only by
                                            // _mixer8Supported or _mixer20Supported.
                                            case DSP_FUNCCODES.DUCKING_SET_MODE:
                                                if (_mixer8Supported || _mixer20Supported)
                                                {
                                                    _mixer[translateProtocolChannelNumber(opt[2], opt[3])].processDuckingMixerEnableOption(opt);
                                                }
                                                break;
                                            // MIXER20 goes through the ordinary processOption
                                            // under the same two flags as ducking mode.
                                            case DSP_FUNCCODES.MIXER20:
                                                if (_mixer8Supported || _mixer20Supported)
                                                {
                                                    _mixer[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                        }
                                    }
                                    break;
                                //Handle SetLinkGroup Commands
                                case FUNCTIONCODES.SET_STATE_LINKGROUP_GET_REQ:
                                    // Link-group options need six bytes: opt[4] picks the block
                                    // and opt[5] carries the group. The group is stored minus one,
                                    // so 1 becomes group 0 and 0 becomes -1.
                                    if (opt.Length >= 6)
                                    {
                                        switch (opt[4])
                                        {
                                            case DSP_FUNCCODES.ANC:
                                                if (_ancSupported)
                                                {
                                                    // Only setLinkGroup is called here; the option
                                                    // itself is not forwarded to the block's
                                                    // processOption.
                                                    _anc[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.DUCKER:
                                                if (_duckerSupported)
                                                {
                                                    _ducker[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.REMOTE_GAIN_STATE:
                                                if (_remoteGainSupported)
                                                {
                                                    _remoteGain[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.AUTOLEVELER:
                                                if (_autoLevSupported)
                                                {
                                                    _autoLev[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.LIMITER:
                                                if (_limiterSupported)
                                                {
                                                    _limiter[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.CLIPLIM:
                                                if (_clipLimSupported)
                                                {
                                                    _clipLim[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GATE:
                                                if (_gateSupported)
                                                {
                                                    _gate[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GAIN_CTRL:
                                                if (_gainSupported)
                                                {
                                                    _gain[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.DELAY1:
                                                if (_delayShortSupported)
                                                {
                                                    _delayBase[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.DELAY2:
                                                if (_delayLongSupported)
                                                {
                                                    _delayExtra[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.LPF:
                                                if (_lpfSupported)
                                                {
                                                    _lpfFunc[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.HPF:
                                                if (_hpfSupported)
                                                {
                                                    _hpfFunc[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GEQ28:
                                                if (_geq28Supported)
                                                {
                                                    _geq28[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.GEQ31:
                                                if (_geq31Supported)
                                                {
                                                    _geq31[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ15:
                                                if (_peq15Supported)
                                                {
                                                    _peq15[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ10:
                                                if (_peq10Supported)
                                                {
                                                    _peq10[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ6:
                                                if (_peq6Supported)
                                                {
                                                    _peq6[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ4:
                                                if (_peq4Supported)
                                                {
                                                    _peq4[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PEQ2:
                                                if (_peq2Supported)
                                                {
                                                    _peq2[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            // Here the mixer is admitted by _mixer8Supported,
                                            // _matrix4Supported or _mixer20Supported.
                                            case DSP_FUNCCODES.MIXER2IN:
                                                if (_mixer8Supported || _matrix4Supported || _mixer20Supported)
                                                {
                                                    _mixer[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.WR5_ATTEN:
                                                if (_wr5AttenSupported)
                                                {
                                                    _wr5Atten[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            case DSP_FUNCCODES.PREAMP:
                                                if (_preampSupported)
                                                {
                                                    _preamp[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                            // Only the base FBS code is matched in this switch.
                                            // The numbered FBS variants handled under the state
                                            // codes have no link-group case.
                                            case DSP_FUNCCODES.FBS:
                                                if (_fbsSupported)
                                                {
                                                    _fbs[translateProtocolChannelNumber(opt[2], opt[3])].setLinkGroup(opt[5] - 1);
                                                }
                                                break;
                                        }
                                    }
                                    break;
                                //Handle filter state commands
                                case FILTER_STATE_CODE:
                                    // Filter-state options need five bytes. opt[4] 1 selects the
                                    // LPF block and 2 the HPF block, and the full option goes to
                                    // that block's processOption, as on the state-code path.
                                    if (opt.Length >= 5)
                                    {
                                        switch (opt[4])
                                        {
                                            case FILTER_STATE_LPF:
                                                if (_lpfSupported)
                                                {
                                                    // This reaches the same _lpfFunc entry as a
                                                    // state-code option with the LPF sub-code, for the
                                                    // same translated channel.
                                                    _lpfFunc[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                            case FILTER_STATE_HPF:
                                                if (_hpfSupported)
                                                {
                                                    _hpfFunc[translateProtocolChannelNumber(opt[2], opt[3])].processOption(opt);
                                                }
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
