/*
 * Drives one DSP crossover unit over an FTDI USB serial link using framed messages that begin with
 * 0xF0 and end with 0xF7, and keeps its channels, DSP blocks, names and security state in step
 * with the hardware. UI-facing setters and the per-channel handlers turn local changes into
 * outgoing messages. startCom opens the port, starts the receive thread and asks the unit for its
 * state. rxRoutine assembles incoming frames and hands them to _processMessage, which either
 * parses device data or passes an echoed reply to _checkTxReply to advance the transmit queue. The
 * receive and transmit paths share msgInProgress, rxBuffer, txMsgs and blockTx, and Dispose tears
 * down the link, the thread and the channels in that order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using FTD2XX_NET;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    /// <summary>
    /// Main class representing the ProteaCrossover.
    /// </summary>
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        public override string DeviceGroup
        {
            get
            {
                return base.DeviceGroup;
            }
            set
            {
                // The field is compared rather than the property, so setting the same group again
                // sends nothing; only a real change is stored in the base and pushed to the unit.
                if (_deviceGroup != value)
                {
                    base.DeviceGroup = value;
                    _sendGroupMsg();
                }
            }
        }

        public override string DeviceName
        {
            get
            {
                return base.DeviceName;
            }
            set
            {
                // Same rule as DeviceGroup: the name message is sent only when the stored name
                // actually changes.
                if (_deviceName != value)
                {
                    base.DeviceName = value;
                    _sendNameMsg();
                }
            }
        }

        //DSP Calc functions
        public override void CalculateDSPCycles()
        {
            // After recalculating, fewer than two available cycles counts as an overload, so
            // callers must be ready for EDSPCycleCount whenever DSP settings change.
            _dsp.calcCycles("CalculateDSPCycles()");
            int cycAvail = _dsp.getCyclesAvailable();
            if (cycAvail <= 1)
            {
                throw new EDSPCycleCount("DSP Cycle Count Exceeded!", cycAvail);
            }
        }

        public override void ClearAllDSPBlocks()
        {
            bulkUpdateAndClear(_dsp);
        }

        /// <summary>
        /// The limiter, HPF and LPF handlers use DSP indices 4 to 11 for outputs 1 to 8, matching
        /// outputChannelNumberOffset. The PEQ, delay and gain handlers also reach inputs A to D at
        /// indices 0 to 3.
        /// </summary>
        private void proteaCrossover_Limiter1()
        {
            _sendLimiterMsg(4);
        }

        private void proteaCrossover_Limiter2()
        {
            _sendLimiterMsg(5);
        }

        private void proteaCrossover_Limiter3()
        {
            _sendLimiterMsg(6);
        }

        private void proteaCrossover_Limiter4()
        {
            _sendLimiterMsg(7);
        }

        private void proteaCrossover_Limiter5()
        {
            _sendLimiterMsg(8);
        }

        private void proteaCrossover_Limiter6()
        {
            _sendLimiterMsg(9);
        }

        private void proteaCrossover_Limiter7()
        {
            _sendLimiterMsg(10);
        }

        private void proteaCrossover_Limiter8()
        {
            _sendLimiterMsg(11);
        }

        private void proteaCrossover_updateHPF1()
        {
            _sendCrossoverHPFMsg(4);
        }

        private void proteaCrossover_updateHPF2()
        {
            _sendCrossoverHPFMsg(5);
        }

        private void proteaCrossover_updateHPF3()
        {
            _sendCrossoverHPFMsg(6);
        }

        private void proteaCrossover_updateHPF4()
        {
            _sendCrossoverHPFMsg(7);
        }

        private void proteaCrossover_updateHPF5()
        {
            _sendCrossoverHPFMsg(8);
        }

        private void proteaCrossover_updateHPF6()
        {
            _sendCrossoverHPFMsg(9);
        }

        private void proteaCrossover_updateHPF7()
        {
            _sendCrossoverHPFMsg(10);
        }

        private void proteaCrossover_updateHPF8()
        {
            _sendCrossoverHPFMsg(11);
        }

        private void proteaCrossover_updateLPF1()
        {
            _sendCrossoverLPFMsg(4);
        }

        private void proteaCrossover_updateLPF2()
        {
            _sendCrossoverLPFMsg(5);
        }

        private void proteaCrossover_updateLPF3()
        {
            _sendCrossoverLPFMsg(6);
        }

        private void proteaCrossover_updateLPF4()
        {
            _sendCrossoverLPFMsg(7);
        }

        private void proteaCrossover_updateLPF5()
        {
            _sendCrossoverLPFMsg(8);
        }

        private void proteaCrossover_updateLPF6()
        {
            _sendCrossoverLPFMsg(9);
        }

        private void proteaCrossover_updateLPF7()
        {
            _sendCrossoverLPFMsg(10);
        }

        private void proteaCrossover_updateLPF8()
        {
            _sendCrossoverLPFMsg(11);
        }

        /// <summary>
        /// The first argument is the DSP channel index (A=0 … D=3, 1=4 … 8=11), and filter selects
        /// the band within that channel's PEQ.
        /// </summary>
        private void proteaCrossover_updateDeviceFilterA(int filter)
        {
            _sendPEQMesg(0, filter);
        }

        private void proteaCrossover_updateDeviceFilterB(int filter)
        {
            _sendPEQMesg(1, filter);
        }

        private void proteaCrossover_updateDeviceFilterC(int filter)
        {
            _sendPEQMesg(2, filter);
        }

        private void proteaCrossover_updateDeviceFilterD(int filter)
        {
            _sendPEQMesg(3, filter);
        }

        private void proteaCrossover_updateDeviceFilter1(int filter)
        {
            _sendPEQMesg(4, filter);
        }

        private void proteaCrossover_updateDeviceFilter2(int filter)
        {
            _sendPEQMesg(5, filter);
        }

        private void proteaCrossover_updateDeviceFilter3(int filter)
        {
            _sendPEQMesg(6, filter);
        }

        private void proteaCrossover_updateDeviceFilter4(int filter)
        {
            _sendPEQMesg(7, filter);
        }

        private void proteaCrossover_updateDeviceFilter5(int filter)
        {
            _sendPEQMesg(8, filter);
        }

        private void proteaCrossover_updateDeviceFilter6(int filter)
        {
            _sendPEQMesg(9, filter);
        }  

        private void proteaCrossover_updateDeviceFilter7(int filter)
        {
            _sendPEQMesg(10, filter);
        }

        private void proteaCrossover_updateDeviceFilter8(int filter)
        {
            _sendPEQMesg(11, filter);
        }

        private void proteaCrossover_onDelayChangeA()
        {
            _sendDelayMesg(0);
        }

        private void proteaCrossover_onDelayChangeB()
        {
            _sendDelayMesg(1);
        }

        private void proteaCrossover_onDelayChangeC()
        {
            _sendDelayMesg(2);
        }

        private void proteaCrossover_onDelayChangeD()
        {
            _sendDelayMesg(3);
        }

        private void proteaCrossover_onDelayChange1()
        {
            _sendDelayMesg(4);
        }

        private void proteaCrossover_onDelayChange2()
        {
            _sendDelayMesg(5);
        }

        private void proteaCrossover_onDelayChange3()
        {
            _sendDelayMesg(6);
        }

        private void proteaCrossover_onDelayChange4()
        {
            _sendDelayMesg(7);
        }

        private void proteaCrossover_onDelayChange5()
        {
            _sendDelayMesg(8);
        }

        private void proteaCrossover_onDelayChange6()
        {
            _sendDelayMesg(9);
        }

        private void proteaCrossover_onDelayChange7()
        {
            _sendDelayMesg(10);
        }

        private void proteaCrossover_onDelayChange8()
        {
            _sendDelayMesg(11);
        }

        private void proteaCrossover_gainChangeA()
        {
            _sendGainMesg(0);
        }

        private void proteaCrossover_gainChangeB()
        {
            _sendGainMesg(1);
        }   

        private void proteaCrossover_gainChangeC()
        {
            _sendGainMesg(2);
        }

        private void proteaCrossover_gainChangeD()
        {
            _sendGainMesg(3);
        }

        private void proteaCrossover_gainChange1()
        {
            _sendGainMesg(4);
        }

        private void proteaCrossover_gainChange2()
        {
            _sendGainMesg(5);
        }

        private void proteaCrossover_gainChange3()
        {
            _sendGainMesg(6);
        }

        private void proteaCrossover_gainChange4()
        {
            _sendGainMesg(7);
        }

        private void proteaCrossover_gainChange5()
        {
            _sendGainMesg(8);
        }

        private void proteaCrossover_gainChange6()
        {
            _sendGainMesg(9);
        }

        private void proteaCrossover_gainChange7()
        {
            _sendGainMesg(10);
        }

        private void proteaCrossover_gainChange8()
        {
            _sendGainMesg(11);
        }

        public override void Dispose(bool disposing)
        {
            // Before closing, the CBUS bit-bang pattern is set to 0xFF and comCnt is cleared, so
            // comTmr_Elapsed stops changing the pins. Nulling the driver also makes rxRoutine
            // break out after its next wake.
            if (_ftdiDriver != null)
            {
                if (_ftdiDriver.IsOpen)
                {
                    comCnt = 0;
                    _ftdiDriver.SetBitMode(0xFF, FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG);
                    _ftdiDriver.Close();
                }
                _ftdiDriver = null;
            }
            // The abort flag plus the event signal wakes rxRoutine at once instead of waiting out
            // its 2000 ms timeout, so the thread can leave its loop.
            this.abortRxFlag = true;
            this.rxHandle.Set();

            // The loops run to the model's channel counts, so on a 3-in/6-out model the fourth
            // input and the last two outputs are not disposed here.
            for (int i = 0; i < this.numberInputChannels(); i++)
            {
                Inputs(i).Dispose();
            }
            for (int i = 0; i < this.numberOutputChannels(); i++)
            {
                Outputs(i).Dispose();
            }
            DSP.Dispose();
            base.Dispose(disposing);
        }

        private void proteaCrossover_onMuteChange()
        {
            // Mute changes arrive through the status message, which is sent only once a driver
            // object exists, that is, after startCom.
            if (_ftdiDriver != null) _sendStatusMesg();
        }

        public CalmeVanConstants.SECURITYSTATUS FrontPanelSecurityLevel
        {
            get { return _FPSecLevel; }
            set
            {
                if (_FPSecLevel != value)
                {
                    // The private Set helpers update the field and raise onSecSettingsChange
                    // without transmitting. The property setters add _sendSecMesg for changes made
                    // locally.
                    FrontPanelSecurityLevelSet(value);
                    _sendSecMesg();
                }
            }
        }

        private void FrontPanelSecurityLevelSet(CalmeVanConstants.SECURITYSTATUS value)
        {
            _FPSecLevel = value;
            if (onSecSettingsChange != null) onSecSettingsChange();
        }

        public CalmeVanConstants.SECURITYSTATUS SoftwareSecurityLevel
        {
            get { return _SWSecLevel; }
            set
            {
                if (_SWSecLevel != value)
                {
                    SoftwareSecurityLevelSet(value);
                    _sendSecMesg();
                }
            }
        }

        private void SoftwareSecurityLevelSet(CalmeVanConstants.SECURITYSTATUS value)
        {
            _SWSecLevel = value;
            // Re-assigning LoggedIn to its current value reruns its setter, so the default user
            // picks up the new software level when not logged in.
            LoggedIn = _loggedIn;
            if (onSecSettingsChange != null) onSecSettingsChange();
        }

        public byte[] Password
        {
            get { return _pw; }
            set
            {
                // Arrays are compared by reference, so assigning a new array with the same bytes
                // still counts as a change and is sent.
                if (_pw != value)
                {
                    PasswordSet(value);
                    _sendSecMesg();
                }
            }
        }

        public void Login(byte[] pw)
        {
            // The stored password is checked for any byte other than 45, the value clearLogin
            // fills. Only then is the given password compared and kept. If _pw is all 45s or
            // empty, the loop leaves the flag true and the login state is left untouched.
            bool foundNonJunkPassword = true;
            for (int i = 0; i < _pw.Length && foundNonJunkPassword; i++)
            {
                if (_pw[i] != 45)
                {
                    foundNonJunkPassword = false;
                }
            }
            if (!foundNonJunkPassword)
            {
                LoggedIn = this.comparePassword(pw);
                _loginPW = pw;
            }
        }

        public void clearLogin()
        {
            // With a stored password of four 45s, this comparison succeeds and the user stays
            // logged in. With any other stored password the result is false.
            _loginPW = new byte[] { 45, 45, 45, 45 };
            LoggedIn = this.comparePassword(_loginPW);
        }

        public bool comparePassword(byte[] check)
        {
            // A length mismatch fails before any byte is read. Equal lengths need every byte to
            // match, for example {1,2,3,4} against {1,2,3,5} fails at index 3.
            if (check.Length != _pw.Length) return false;
            for (int i = 0; i < _pw.Length; i++)
                if (_pw[i] != check[i]) return false;

            return true;
        }

        public bool LoggedIn
        {
            get { return _loggedIn; }
            protected set
            {
                _loggedIn = value;
                // Logging in grants FULL to the default user whatever the software level. Logging
                // out falls back to the level last reported or set.
                _defaultUser.securityLevel = _loggedIn ? CalmeVanConstants.SECURITYSTATUS.FULL : SoftwareSecurityLevel;
                if (onSecSettingsChange != null) onSecSettingsChange();
            }
        }

        private void PasswordSet(byte[] value)
        {
            _pw = value;
            if (onSecSettingsChange != null) onSecSettingsChange();
        }

        public proteaCrossoverDSP DSP
        {
            get { return _dsp; }
        }

        /// <summary>
        /// The unit has a single DSP, so every channel index, input or output, resolves to the same
        /// _dsp.
        /// </summary>
        public override DalvitraDSP getDSPFromOutChan(int chan)
        {
            return _dsp;
        }

        public override bool hasDSP()
        {
            return true;
        }

        public override DalvitraDSP getDSPFromInChan(int chan)
        {
            return _dsp;
        }

        //Device functions
        public override string ModelName
        {
            get
            {
                // Types 23 and 29 share the 4-in/8-out layout and image, and 24 and 30 share the
                // 3-in/6-out layout. Any other type still gets the smaller counts and image, but
                // ModelName reports "unknown".
                switch (_deviceType)
                {
                    case 23: return "4.8SP";
                    case 24: return "3.6SP";
                    case 29: return "DSP480";
                    case 30: return "DSP360";
                    default: return "unknown";
                }
            }
        }

        private string productImageName()
        {
            switch (_deviceType)
            {
                case 23:
                case 29:
                    return "sp48";
                case 24:
                case 30:
                default:
                    return "sp36";
            }
        }

        public override Bitmap deviceFrontImage
        {
            get { return ImageLibrary.Images.ProductImage(productImageName() + "-front"); }
        }

        public override Bitmap deviceRearImage
        {
            get { return ImageLibrary.Images.ProductImage(productImageName() + "-rear"); }
        }

        public string getChannelNameDSP(int channel)
        {
            // DSP channel numbering puts inputs at 0 to 3 and outputs at 4 to 11. For example,
            // channel 6 returns the name of output index 2, and 12 or above returns an empty
            // string.
            if (channel < 4) return _inputs[channel].Name;
            else if (channel < 12) return _outputs[channel - 4].Name;
            else return "";
        }

        public override int numberInputChannels()
        {
            switch (DeviceType)
            {
                case 23:
                case 29:
                    return 4;
                case 24:
                case 30:
                default:
                    return 3;
            }
        }

        public override int numberOutputChannels()
        {
            switch (DeviceType)
            {
                case 23:
                case 29:
                    return 8;
                case 24:
                case 30:
                default:
                    return 6;
            }
        }

        public override int outputChannelNumberOffset()
        {
            return 4;
        }

        public override DalvitraChannel Inputs(int channel)
        {
            // The bound is the storage size (4 inputs, 8 outputs), not the model's channel count,
            // so index 3 on a three-input model still returns a channel object.
            if (channel < 4) return _inputs[channel];
            else return null;
        }

        public override DalvitraChannel Outputs(int channel)
        {
            if (channel < 8) return _outputs[channel];
            else return null;
        }

        public proteaCrossoverDSP getDSP(int p)
        {
            return _dsp;
        }

        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            // The element name is derived from ToString with spaces turned into underscores.
            // LoadConfigFromXml rebuilds the same name to recognise the block, so both must stay
            // in step.
            xmlOut.WriteStartElement(this.ToString().Replace(" ", "_") + "Device");
            //Base class save
            xmlOut.WriteStartElement("Base");
            base.SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement(); //End Base class

            //DSP Save
            xmlOut.WriteStartElement("DSP");
            xmlOut.WriteAttributeString("DSPNumber", "0");
            _dsp.SaveConfigToXml(xmlOut, level);
            xmlOut.WriteEndElement(); //End DSP

            //Inputs Save
            for (int x = 0; x < 4; x++)
            {
                xmlOut.WriteStartElement("Input");
                xmlOut.WriteAttributeString("Chan", x.ToString());
                _inputs[x].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement(); //End InputChannel 
            }

            //Outputs Save
            for (int x = 0; x < 8; x++)
            {
                xmlOut.WriteStartElement("Output");
                xmlOut.WriteAttributeString("Chan", x.ToString());
                _outputs[x].SaveConfigToXml(xmlOut, level);
                xmlOut.WriteEndElement(); //End OutputChannel 
            }
            xmlOut.WriteEndElement();
        }

        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool deviceFound = false;
            xmlIn.Read();
            // While no_device_update is set, loading updates only the local model. It is cleared
            // again at the end whether or not the device element was found.
            no_device_update = !SaveToDevice;
            if (xmlIn.Name == this.ToString().Replace(" ", "_") + "Device")
            {
                deviceFound = true;
                bool readNext = true;
                // Each pass reads one node and dispatches only on start elements. The loop ends at
                // end of file or at the matching device end element, so unknown child elements are
                // skipped.
                do
                {
                    if (readNext) xmlIn.Read();
                    else readNext = true;
                    if (xmlIn.NodeType == XmlNodeType.Element)
                    {
                        string name;
                        switch (xmlIn.Name)
                        {
                            case "Base":
                                base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                // The flag is set again after the base load so that it holds for
                                // the DSP and channel elements that follow, whatever state the
                                // base call leaves it in.
                                no_device_update = !SaveToDevice;
                                break;
                            case "DSP":
                                name = xmlIn.GetAttribute("DSPNumber");
                                if (name != null)
                                {
                                    proteaCrossoverDSP tempDSP = _dsp;
                                    // blockTx stays set while the DSP loads so the shown request
                                    // senders stay silent during the bulk change. The whole preset
                                    // is then sent once with _sendPresetDownload if saving to the
                                    // device was asked for.
                                    blockTx = true;
                                    if (tempDSP != null)
                                    {
                                        tempDSP.LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                    blockTx = false; 
                                    if (SaveToDevice)
                                    {
                                        _sendPresetDownload();
                                    }

                                }
                                break;
                            case "Input":
                                name = xmlIn.GetAttribute("Chan");
                                if (name == null)
                                {
                                    break;
                                }
                                // Chan is parsed with int.Parse, so a non-numeric value throws
                                // FormatException. An index past the stored channels yields null
                                // and the element is skipped.
                                proteaCrossoverChannel tempInpChan = Inputs(int.Parse(name)) as proteaCrossoverChannel;
                                if (tempInpChan != null) tempInpChan.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                            case "Output":
                                name = xmlIn.GetAttribute("Chan");
                                if (name == null)
                                {
                                    break;
                                }
                                proteaCrossoverChannel tempOutpChan = Outputs(int.Parse(name)) as proteaCrossoverChannel;
                                if (tempOutpChan != null) tempOutpChan.LoadConfigFromXml(xmlIn, SaveToDevice);
                                break;
                        }
                    }
                } while (!xmlIn.EOF && (xmlIn.Name != this.ToString().Replace(" ", "_") + "Device" || xmlIn.NodeType != XmlNodeType.EndElement));
            }
            // Consumes the closing device tag so the reader is left after this device's block for
            // the caller.
            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == this.ToString().Replace(" ", "_") + "Device") xmlIn.ReadEndElement();
            no_device_update = false;

            return deviceFound;
        }

        public void SaveAllPresetsToFile(String filename)
        {
            // Only the filename is stored here. The transfer starts with the dump request, and the
            // 15967-byte reply with data[5] equal to 0x7F is routed by _processMessage to
            // _parseBulkDumpMsg.
            tempBulkSaveFilename = filename;
            _sendTriggerMIDIDump();
        }

        public void LoadAllPresetsFromFile(String filename)
        {
            // The buffer size matches the bulk dump length accepted in _processMessage. A shorter
            // file leaves the remaining bytes at zero, and FileMode.Open throws if the file does
            // not exist.
            byte[] data = new byte[15967];
            using (FileStream bulkFile = new FileStream(filename, FileMode.Open))
            {
                bulkFile.Read(data, 0, 15967);
            }
            _sendMidiDownload(data);
        }

        public override int StatusNetworkTreeNodeIconIndex()
        {
            return 35;
        }

        public override string workingPresetName
        {
            get { return _workingPresetName; }
            set
            {
                // Preset name changes are sent only for units that support presets, and only when
                // the name differs.
                if (_presetSupported && _workingPresetName != value)
                {
                    setWorkingPresetName(value);
                    _sendPresetNameMsg();
                }
            }
        }
        //Serial comms

        internal override void requestMeters()
        {
            bool clipRequested = false;
            // Only every fourth call does any work: delayCnt runs 1, 2, 3, then 4, which is reset
            // to 0 and triggers the check.
            delayCnt++;
            if (delayCnt > 3)
            {
                delayCnt = 0;
                // A meter request is sent only if some channel wants a clip update or some output
                // limiter wants meters. The loops stop at the first hit, so an input hit skips the
                // output scan.
                for (int c = 0; c < numberInputChannels() && !clipRequested; c++)
                {
                    if (_inputs[c].clipChangeRequested)
                    {
                        clipRequested = true;
                    }
                }
                for (int c = 0; c < numberOutputChannels() && !clipRequested; c++)
                {
                    if (_outputs[c].clipChangeRequested)
                    {
                        clipRequested = true;
                    }
                    // Output c's limiter lives at DSP index c + 4, in line with the per-output
                    // handlers above.
                    if (_dsp.getFunction(c + 4, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).requestMeters)
                    {
                        clipRequested = true;
                    }
                }
                if (clipRequested)
                {
                    _requestMeterMsg();
                }
            }
        }

        public void startCom()
        {
            if (_ftdiDriver == null)
            {
                // The driver object is reused across reconnects, and opening is done only when it
                // is closed.
                _ftdiDriver = new FTDI();
            }
            if (!_ftdiDriver.IsOpen)
            {
                _ftdiDriver.OpenBySerialNumber(SerialNumber);
                if (rxThread == null)
                {
                    rxThread = new System.Threading.Thread(rxRoutine);
                }
                // A Thread can be started only once, so a thread object whose state is neither
                // Unstarted nor Running is replaced. When rxRoutine itself calls startCom during a
                // reconnect, its own Running thread is kept.
                if (rxThread.ThreadState != ThreadState.Unstarted && rxThread.ThreadState != ThreadState.Running)
                {
                    rxThread = new System.Threading.Thread(rxRoutine);
                }
                if (rxThread.ThreadState == ThreadState.Unstarted)
                {
                    rxThread.Start();
                }
            }
            if (_ftdiDriver.IsOpen)
            {
                this._deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                // The link is set to 9600 baud, 8 data bits, no parity, one stop bit and no flow
                // control. Received characters signal rxHandle, which rxRoutine waits on.
                _ftdiDriver.SetBaudRate(9600);
                _ftdiDriver.SetFlowControl(FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE, 0, 0);
                _ftdiDriver.SetDataCharacteristics(8, FTDI.FT_PARITY.FT_PARITY_NONE, FTDI.FT_STOP_BITS.FT_STOP_BITS_1);
                _ftdiDriver.SetEventNotification(FTDI.FT_EVENTS.FT_EVENT_RXCHAR, rxHandle);
                // The 50 ms gaps space out the initial requests for name, group, security, preset
                // name and full data, so the unit is not sent them back to back.
                _sendDeviceNameRequest();
                System.Threading.Thread.Sleep(50);
                _sendDeviceGroupRequest();
                System.Threading.Thread.Sleep(50);
                _sendSecurityRequest();
                System.Threading.Thread.Sleep(50);
                _sendPresetNameRequest();
                System.Threading.Thread.Sleep(50);
                _sendDataRequest();
            }
        }

        private void rxRoutine()
        {
            uint RxBytesAvailable = 0;
            uint BytesReceived = 0;

            while (!abortRxFlag)
            {
                // The 2000 ms timeout makes the loop poll even without a receive event, which is
                // how a lost device is noticed through a failed status.
                rxHandle.WaitOne(2000, false);
                if (_ftdiDriver == null) { break; }
                FTDI.FT_STATUS status = _ftdiDriver.GetRxBytesAvailable(ref RxBytesAvailable);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    if (RxBytesAvailable > 0)
                    {
                        _deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                        byte[] data = new byte[RxBytesAvailable];
                        _ftdiDriver.Read(data, RxBytesAvailable, ref BytesReceived);
                        int i = 0;
                        // Bytes are scanned one at a time. Outside a frame, everything up to an
                        // 0xF0 is dropped. Inside a frame, bytes are buffered until 0xF7, which
                        // passes the frame on. Any other byte above 127 abandons the frame.
                        // Because msgInProgress and rxCount are fields, a frame split across two
                        // reads continues where it stopped.
                        while (i < BytesReceived)
                        {
                            if (!msgInProgress)
                            {
                                if (data[i++] == 0xF0)
                                {
                                    rxCount = 0;
                                    msgInProgress = true;
                                    rxBuffer[rxCount++] = 0xF0;
                                }
                            }
                            while (msgInProgress && i < BytesReceived)
                            {
                                rxBuffer[rxCount++] = data[i++];
                                // Example: F0 00 01 2A 12 00 40 F7 arriving in one read gives
                                // rxCount 8 when F7 is stored, and the frame is processed. F7 is
                                // above 127, so the next check closes the frame too.
                                if (data[i - 1] == (char)0xF7)
                                {
                                    _processMessage(rxBuffer, rxCount);
                                    msgInProgress = false;
                                }
                                if (data[i - 1] > 127)
                                {
                                    msgInProgress = false;
                                }
                            }
                        }
                    }
                }
                else if (status != FTDI.FT_STATUS.FT_OK)
                {
                    // On a driver error, the status is marked failed. If the serial number is
                    // still present on the bus, the port is closed and reopened through startCom
                    // from this thread.
                    this._deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
                    if (DalvitraUSBDriver.scanForDevice(SerialNumber))
                    {
                        if (_ftdiDriver == null) return;
                        if (_ftdiDriver.IsOpen)
                        {
                            _ftdiDriver.Close();
                        }
                        startCom();
                    }
                }
            }
            this._deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
        }

        public override void savePresetProtea(int presetNum, bool useTmpPreset)
        {
            // The name is recorded locally under the preset slot before the save message carries
            // it to the unit.
            _presetName[presetNum] = workingPresetName;
            _sendPresetSaveMsg(presetNum, workingPresetName);
        }

        public override void recallPresetProtea(int presetNum, bool muteOutputs)
        {
            _sendPresetRecallMsg(presetNum, muteOutputs);
            // After a recall, the unit's full data is requested again after a 100 ms pause so
            // local settings reflect the recalled preset.
            System.Threading.Thread.Sleep(100);
            _sendDataRequest();
        }

        public override System.Collections.SortedList MetersAvailable()
        {
            System.Collections.SortedList ret;
            if (base.MetersAvailable() == null)
            {
                ret = new System.Collections.SortedList();
            }
            else
            {
                ret = base.MetersAvailable();
            }
            // Meter controls take the 0-based input or output index with a type flag. The fader
            // loop below instead passes DSP indices, adding the output offset of 4.
            for (int c = 0; c < this.numberInputChannels(); c++)
            {
                ret.Add(new canvasLedControl((DalvitraDevice)this, c, canvasLedControl.canvasLedType.INPUT_METER), new TreeNode(Inputs(c).Name + ": Input Meter"));
            }
            for (int c = 0; c < this.numberOutputChannels(); c++)
            {
                ret.Add(new canvasLedControl((DalvitraDevice)this, c, canvasLedControl.canvasLedType.OUTPUT_METER), new TreeNode(Outputs(c).Name + ": Output Meter"));
            }
            return ret;
        }

        public override System.Collections.SortedList FadersAvailable()
        {
            System.Collections.SortedList ret;
            if (base.FadersAvailable() == null)
            {
                ret = new System.Collections.SortedList();
            }
            else
            {
                ret = base.FadersAvailable();
            }
            for (int c = 0; c < this.numberInputChannels(); c++)
            {
                ret.Add(new canvasFaderControl(this, c, canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Inputs(c).Name + ": DSP Gain"));
            }
            for (int c = 0; c < this.numberOutputChannels(); c++)
            {
                ret.Add(new canvasFaderControl(this, c + outputChannelNumberOffset(), canvasFaderControl.canvasFaderType.DSP_GAIN), new TreeNode(Outputs(c).Name + ": DSP Gain"));
            }
            return ret;
        }

        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            base.PrintPage(sender, ev);
            _dsp.PrintPage(sender, ev, _printPageNum);
            // Printing takes one page per channel: with 4 inputs and 8 outputs, pages 0 to 11
            // print, and after page 11 the counter reaches 12 and HasMorePages stays false.
            if (++_printPageNum < (numberInputChannels() + numberOutputChannels()))
                ev.HasMorePages = true;
        }

        private FTDI.FT232R_EEPROM_STRUCTURE ReadEEPROM()
        {
            // A read failure is shown to the user and reported as null, so callers must check
            // before changing fields.
            FTDI.FT232R_EEPROM_STRUCTURE eeprom = new FTDI.FT232R_EEPROM_STRUCTURE();
            FTDI.FT_STATUS ftStatus = _ftdiDriver.ReadFT232REEPROM(eeprom);

            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                MessageBox.Show("Error during reading: status=" + ftStatus, "Read Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return eeprom;
        }

        private bool WriteEEPROM(FTDI.FT232R_EEPROM_STRUCTURE data)
        {
            FTDI.FT_STATUS ftStatus = _ftdiDriver.WriteFT232REEPROM(data);
            if (ftStatus != FTDI.FT_STATUS.FT_OK)
            {
                MessageBox.Show("Error during writing: status=" + ftStatus, "Write Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public void SetDefaultPID()
        {
            String question = "Reprogram the " + ModelName + " to allow use of the standard USB device driver?";
            String questionTitle = "Allow use of the standard USB device driver?";
            String success = "Reprogramming successful.\n\n" +
                             "Please toggle the power of the " +
                             ModelName + " to make Windows redectect the device and associate with the standard USB device driver.";

            // Only an explicit Yes proceeds. The EEPROM is read, its ProductID is changed and it
            // is written back, so all other EEPROM fields keep their current values.
            if (MessageBox.Show(question, questionTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                FTDI.FT232R_EEPROM_STRUCTURE eeprom = ReadEEPROM();
                if (eeprom != null)
                {
                    eeprom.ProductID = 0x6001;

                    if (WriteEEPROM(eeprom))
                    {
                        MessageBox.Show(success, "Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void _initTx()
        {
            // Both timers are subscribed and started here. retryTmr resends the pending message
            // and comTmr counts down the CBUS pin pattern.
            retryTmr.Elapsed += new System.Timers.ElapsedEventHandler(this.retryTmr_Elapsed);
            retryTmr.Start();
            comTmr.Elapsed += new System.Timers.ElapsedEventHandler(this.comTmr_Elapsed);
            comTmr.Start();
        }

        void comTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // While comCnt is above zero, each tick decrements it and sets the pins to 0xF0. The
            // tick that reaches zero writes 0xFF, the same value Dispose writes.
            if (comCnt > 0)
            {
                comCnt--;
                _ftdiDriver.SetBitMode((byte)(comCnt > 0 ? 0xF0 : 0xFF), FTDI.FT_BIT_MODES.FT_BIT_MODE_CBUS_BITBANG);
            }
        }

        void retryTmr_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The message at the head of txMsgs stays queued until _checkTxReply sees it echoed,
            // so each tick while txInProgress resends it through _txNextMsg.
            if (txInProgress) _txNextMsg();
        }

        private void _processMessage(byte[] data, int rxCount)
        {
            // A frame needs more than 7 bytes and the fixed 5-byte header before it is examined.
            // data[6] selects the command, and parse branches run only when the length matches
            // exactly, so truncated frames are dropped.
            if (rxCount > 7)
            {
                // blockTx is held during parsing so the shown request senders stay silent while
                // parsed values flow back through property setters.
                blockTx = true;
                if (data[0] == 0xF0 && data[1] == 0x00 && data[2] == 0x01 && 
                    data[3] == 0x2A && data[4] == 0x12)
                {
                    switch (data[6])
                    {
                        case 0x00:
                            if (rxCount == 28) _parseMeterMsg(data);
                            break;
                        case 0x02:
                            if (rxCount == 540) _parseDataResponse(data);
                            break;
                        case 0x04:
                            if (rxCount == 608) _parsePresetNamesReplyMsg(data);
                            break;
                        case 0x05:
                            // Replies with these command bytes are echoes of sent messages, and
                            // _checkTxReply matches them against the head of the transmit queue.
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x06:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x07:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x10:
                            if (rxCount == 15) _parsePeqMsg(data);
                            break;
                        case 0x08:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x11:
                            if (rxCount == 12) _parseDelayMsg(data);
                            break;
                        case 0x09:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x12:
                            if (rxCount == 12) _parseCrossoverMsg(data);
                            break;
                        case 0x0A:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x0B:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x14:
                            if (rxCount == 24) _parseStatusMsg(data);
                            break;
                        case 0x0C:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x0D:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x0F:
                            if (rxCount == 11) _parseGainMsg(data);
                            break;
                        case 0x13:
                            if (rxCount == 13) _parseLimiterMsg(data);
                            break;
                        case 0x15:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x17:
                            if (rxCount == 28) _processDeviceName(data);
                            break;
                        case 0x18:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x1A:
                            if (rxCount == 28) _processDeviceGroup(data);
                            break;
                        case 0x1B:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x41:
                            // A 14-byte security reply is laid out as a 7-byte header, 4 password
                            // bytes at 7 to 10, front panel level at 11, software level at 12 and
                            // F7 at 13.
                            if (rxCount == 14) _processSecurity(data);
                            break;
                        case 0x42:
                            _checkTxReply(data, rxCount);
                            break;
                        case 0x43:
                            _checkTxReply(data, rxCount);
                            break;
                        // These command bytes are accepted but neither parsed nor used to
                        // acknowledge a queued message.
                        case 0x01:
                        case 0x03:
                        case 0x0E:
                        case 0x16:
                        case 0x19:
                        case 0x40:
                            break;
                    }
                    // The bulk dump is recognised by data[5] rather than the command byte, and
                    // only at its full 15967-byte length.
                    if (data[5] == 0x7F && rxCount == 15967)
                        _parseBulkDumpMsg(data);
                }
                blockTx = false;
            }
        }

        private void _checkTxReply(byte[] data, int replyLen)
        {
            if (txMsgs.Count > 0)
            {
                // _intxMsg serialises queue handling: this waits in 20 ms steps until it is clear,
                // then holds it while the head of the queue is compared.
                while (_intxMsg) { Thread.Sleep(20); }
                _intxMsg = true;
                try
                {
                    byte[] msg = ((_txMsgStruct)txMsgs.Peek()).msg;
                    bool msgOk = true;
                    // The reply must equal the sent message byte for byte and in length. Only then
                    // is it dequeued, the retry count reset and the next message sent. On a
                    // mismatch the head stays for the retry timer.
                    if (msg.Length == replyLen)
                    {
                        for (int i = 0; i < msg.Length; i++)
                        {
                            if (msg[i] != data[i]) { msgOk = false; }
                        }
                    }
                    else
                    {
                        msgOk = false;
                    }
                    if (msgOk)
                    {
                        txMsgs.Dequeue();
                        retries = 0;
                        _txNextMsg();
                    }
                }
                catch (Exception)
                {
                }
                // Any exception during the comparison or the next send is swallowed, and the flag
                // is still cleared so later replies are not locked out.
                _intxMsg = false;
            }
        }

        private void _processSecurity(byte[] data)
        {
            byte[] check = new byte[4];
            check[0] = data[7]; check[1] = data[8]; check[2] = data[9]; check[3] = data[10];
            // A password from the unit that differs from the stored one replaces it and clears the
            // login directly through the field. Matching passwords leave the login state as it is.
            if (!comparePassword(check))
            {
                _loggedIn = false;
                _pw = check;
            }
            // Level codes 0 to 3 map to FULL, AUDIO_PARAM_ONLY, PRESET_RECALL and NO_ACCESS. Any
            // other code falls back to NO_ACCESS, and assigning through the property runs its
            // change check and notification.
            switch (data[11])
            {
                case 0:
                    FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.FULL;
                    break;
                case 1:
                    FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY;
                    break;
                case 2:
                    FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL;
                    break;
                case 3:
                    FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
                    break;
                default:
                    FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
                    break;
            }
            switch (data[12])
            {
                case 0:
                    SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.FULL;
                    break;
                case 1:
                    SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY;
                    break;
                case 2:
                    SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL;
                    break;
                case 3:
                    SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
                    break;
                default:
                    SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
                    break;
            }
        }

        private void _sendSecurityRequest()
        {
            // Sending is skipped with no driver, a closed port or blockTx set, so requests made
            // while a frame is being parsed are dropped rather than queued.
            if (_ftdiDriver != null && !blockTx && _ftdiDriver.IsOpen) //Check for null and closed driver collisions
            {
                byte[] msg = new byte[8];
                msg[0] = 0xF0;
                msg[1] = 0x00;
                msg[2] = 0x01;
                msg[3] = 0x2A; //Dalvitra MMA ID
                msg[4] = 0x12; //DEV ID
                msg[5] = 0x00;
                // Command 0x40 asks for security settings, and the unit's answer arrives as
                // command 0x41 for _processSecurity.
                msg[6] = 0x40;
                msg[7] = 0xF7;
                _sendMsg(msg, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }

        private void _sendIdentifyMsg()
        {
            if (_ftdiDriver != null && !blockTx && _ftdiDriver.IsOpen) //Check for null and closed driver collisions
            {
                byte[] msg = new byte[8];
                msg[0] = 0xF0;
                msg[1] = 0x00;
                msg[2] = 0x01;
                msg[3] = 0x2A; //Dalvitra MMA ID
                msg[4] = 0x12; //DEV ID
                msg[5] = 0x00;
                // Command 0x43 is also listed in _processMessage as an acknowledged reply, so the
                // echo of this message is what removes it from the transmit queue.
                msg[6] = 0x43;
                msg[7] = 0xF7;
                _sendMsg(msg, 8, DEFAULT_RETRY_DELAY, 4);
            }
        }
    }
}
