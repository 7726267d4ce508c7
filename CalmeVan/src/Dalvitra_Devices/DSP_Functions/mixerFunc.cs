/*
 * Keeps a per-channel model of a DSP mixer block: gain, mute, enable, attenuation offset, auto-mix
 * selection and meter readings. It also mirrors that model to and from the device as byte-array
 * option messages. Local changes go through the public setters, which update the buffered arrays,
 * raise UI events and send an update. Incoming device messages reach processOption or
 * processDuckingMixerEnableOption and call the same setters with fromNetwork set, so nothing is
 * echoed back. The no_device_update flag is shared by the send methods and lets XML loading apply
 * a whole configuration before pushing it in one pass.
 */
using CalmeVan.Delegates;
using System;
using System.IO;
using System.Globalization;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// DSP function: Mixer (Includes Matrix)
    /// Signal begins at pre gain control.
    /// The simplest view is mixer 8x2 output bus control object as Shown below
    ///
    ///
    ///   (1) Enable Controls     Gain Controls (2)               (3)
    ///                    |                        |    |----------------->
    ///                    v                        v    |
    ///     <------------------------------------------------------
    ///     <--: E........................................|-------->: Source 1
    ///     <------------------------------------------------------
    ///                 o                          |----------|
    ///                 |                          |          |
    ///     <-----------x-|>------------------------|          |
    ///     <-------------|                          |          |
    ///     <-------------|>-x-----------------------|          |
    ///     <-----------x-|                          |          |
    ///                 o                          |          |
    ///                                            |          |
    ///     <-----------x-|>------------------------|          |
    ///     <-------------|                          |          |
    ///     <-------------|>-x-----------------------|          |
    ///     <-----------x-|                          |          |
    ///                                              |          |
    ///     <------------------------------------------------------
    ///     <--: E........................................|-------->: Source N
    ///     <------------------------------------------------------
    ///
    /// </summary>
    public abstract class mixerFunc : dspFunc
    {
        /// <summary>
        /// Gains are clamped to the range MINDB..MAXDB in dB, and OFF sits one step below MINDB as
        /// the off marker. COM0DB is the wire value for 0 dB: getFuncParamOption sends dB*10 +
        /// 8192, so -6 dB becomes 8132 (0x1FC4).
        /// </summary>
        public const int MAXDB = 12;
        public const int MINDB = -50;
        public const int OFF = -51;
        public const int COM0DB = 8192;

        public const int GAIN_DEFAULT = 0;
        public const bool MUTE_DEFAULT = false;
        /// <summary>
        /// Raised whenever a channel's gain, mute or attenuation offset changes, whether the change
        /// is local or comes from the device.
        /// </summary>
        public event delegateUIEvent channelChange;

        public event delegateUIEvent onDuckingEnableChange;
        public event delegateUIEvent onInputEnabledChange;
        public event delegateUIEvent onRD8CAssignChange;
        public event delegateUIEvent onAutoMixChange;
        public event delegateUIEvent onMeterChange;

        /// <summary>
        /// Carries the channel value when the auto-mix response time changes. It is internal,
        /// unlike the public UI events above.
        /// </summary>
        internal event delegateChanUIEvent onAutoResponseChange;

        /// <summary>
        /// Allocates every per-channel array at numChannels, so each index below numChannels is
        /// valid in all of them. Each channel starts at gain OFF (-51). Because the arrays start at
        /// 0, that first assignment differs from the stored value, so it is stored and
        /// channelChange fires.
        /// </summary>
        protected mixerFunc(int numChannels, DalvitraDSP dsp) : base(dsp, null, null)
        {
            titleString = "Mixer";
            _numChan = numChannels;
            _inputGain = new float[numChannels];
            _inputMute = new bool[numChannels];
            _inputEnable = new bool[numChannels];
            _inputAttenOffset = new float[numChannels];
            _inputAutoMixEnable = new bool[numChannels];
            _inputLevel = new float[numChannels];
            _autoMixLevel = new float[numChannels];
            _inputDucked = new bool[numChannels];
            _inputClip = new bool[numChannels];
            for (int ii = 0; ii < numChannels; ii++)
            {
                setInputdBGain(ii, OFF, false);
                setInputMute(ii, false, false);
                setInputEnable(ii, false, false);
                setInputAttenOffset(ii, GAIN_DEFAULT);
                _inputClip[ii] = false;
            }
        }

        public override void initCycles()
        {
            // Cycle costs are taken from the lookup tables only when the device has not already
            // reported them. setAutoMixCycles is another route that can set the auto-mix pair.
            if (!CyclesUpdatedFromDevice)
            {
                // Slot 0 holds the cost when the mixer is engaged and slot 1 the cost when it is
                // bypassed. The accessors below read these slots through eCycles values.
                _cyclesToComplete[0] = dspCycles.CYCLES_MIXER_ENGAGED(DSP.dspFamily, 2);
                _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily, "CYCLES_MIXER_BYPASSED");
                _autoMixCyclesInit = dspCycles.Lookup(DSP.dspFamily, "CYCLES_OUTPUT_DSP_AUTOMIXER_FIRST");
                _autoMixCyclesSecond = dspCycles.Lookup(DSP.dspFamily, "CYCLES_OUTPUT_DSP_AUTOMIXER_NEXT");
            }
        }

        public virtual int cyclesEngaged() { return _cyclesToComplete[(int)eCycles.ENGAGED]; }
        public virtual int cyclesBypased() { return _cyclesToComplete[(int)eCycles.INSTALLED]; }

        /// <summary>
        /// Only gain (to 0 dB), mute and auto-mix selection are reset. Enable, attenuation offset,
        /// ducking and meter values are left as they are, and no event or device message is
        /// produced here.
        /// </summary>
        public override void resetValues()
        {
            for (int chan = 0; chan < numChannels; chan++)
            {
                _inputGain[chan] = 0.0f;
                _inputMute[chan] = false;
                _inputAutoMixEnable[chan] = false;
            }
        }

        /// <summary>
        /// The setter is empty, so the reported type is always MIXER.
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type { get { return CalmeVanConstants.DSPFUNCTIONTYPES.MIXER; } internal set { } }

        #region SupportFeatures
        protected bool _mixerDuckingSupported;
        protected bool _mixerDuckingEnabled;
        protected bool _assignRD8C;


        protected bool _autoMixerSupported;
        public bool SupportsAutoMixer
        {
            get { return _autoMixerSupported; }
            internal set { _autoMixerSupported = value; }
        }

        public bool SupportsDucking
        {
            get { return _mixerDuckingSupported; }
            internal set { _mixerDuckingSupported = value; }
        }
        #endregion

        #region Ducking Enable
        public bool DuckingEnabled
        {
            get
            {
                return _mixerDuckingEnabled;
            }
            set
            {
                // Acts only on a real change, so setting the current value sends nothing and
                // raises no event.
                if (value != _mixerDuckingEnabled)
                {
                    setDuckingEnabled(value);
                    sendDuckingEnableMsg();
                }
            }
        }

        private void sendDuckingEnableMsg()
        {
            // Needs both device updates allowed and a send delegate present. It builds a 6-byte
            // option whose byte 1 (4) is the count of bytes that follow it.
            if (!no_device_update && _sendUpdate != null)
            {
                byte[] btmp = new byte[6];
                btmp[0] = CalmeVanConstants.DEVICE;
                btmp[1] = 4;
                btmp[2] = (byte)ChannelType;
                btmp[3] = (byte)IO_channel;
                btmp[4] = (byte)eLiveMixerOptions.DUCKING_MIXER_ENABLE;
                // Byte 5 carries the ducking state as 1 or 0. processDuckingMixerEnableOption
                // reads this same position when the device reports it.
                if (_mixerDuckingEnabled)
                {
                    btmp[5] = 1;
                }
                else
                {
                    btmp[5] = 0;
                }

                _sendUpdate(btmp, UpdatePriority.Normal);
            }

        }

        /// <summary>
        /// Updates state and notifies the UI without sending. It is used both by the public setter
        /// and by incoming messages and XML loading.
        /// </summary>
        protected void setDuckingEnabled(bool value)
        {
            _mixerDuckingEnabled = value;
            onDuckingEnableChange?.Invoke();
        }
        #endregion

        public bool AssignRD8C
        {
            get { return _assignRD8C; }
            set
            {
                if (value != _assignRD8C)
                {
                    setAssignRD8C(value);
                    sendAssignRD8CMsg();
                }
            }
        }

        private void sendAssignRD8CMsg()
        {
            // Sent through SendUpdate, unlike ducking, which calls _sendUpdate directly. Byte 1 is
            // 3, the number of bytes after it in this 5-byte message.
            if (!no_device_update)
            {
                byte[] btmp = new byte[5];
                btmp[0] = 140;
                btmp[1] = 3;
                btmp[2] = (byte)ChannelType;
                btmp[3] = (byte)IO_channel;
                if (_assignRD8C)
                {
                    btmp[4] = 1;
                }
                else
                {
                    btmp[4] = 0;
                }
                SendUpdate(btmp, UpdatePriority.Normal);
            }
        }

        internal void setAssignRD8C(bool assign)
        {
            _assignRD8C = assign;
            onRD8CAssignChange?.Invoke();
        }
        /// <summary>
        /// Returns channel enable status (true if channel is enabled).
        /// </summary>
        /// <param name="input">Mixer channel.</param>
        public bool getInputEnable(int input)
        {
            // An index past the last channel reads as disabled rather than throwing.
            if (input >= numChannels)
            {
                return false;
            }
            else
            {
                return _inputEnable[input];
            }
        }

        public void setInputEnable(int input, bool enabled, Boolean fromNetwork)
        {
            if (input >= _inputEnable.Length)
            {
                return;
            }
            else
            {
                // Acts only when the state actually changes. The UI is notified first, then the
                // device only for local edits.
                if (enabled != _inputEnable[input])
                {
                    _inputEnable[input] = enabled;
                    onInputEnabledChange?.Invoke();
                    if (!fromNetwork)
                    {
                        sendFuncParamUpdate();
                        // Disabling a channel locally also forces its gain to OFF, which sends a
                        // second parameter update through setInputdBGain. Changes that come from
                        // the network or XML leave the gain as it is.
                        if (!enabled)
                        {
                            setInputdBGain(input, OFF, fromNetwork);
                        }
                    }
                    // Linked-value propagation runs for both local and network changes.
                    onLinkedValueChange(this);
                }
            }
        }
        /// <summary>
        /// Returns the gain (in dB) of a mixer channel.
        /// </summary>
        public float getInputdBGain(int chan)
        {
            if (chan >= _inputGain.Length)
            {
                return 0.0f;
            }
            else
            {
                return _inputGain[chan];
            }
        }

        public void setInputdBGain(int chan, float dB, Boolean fromNetwork)
        {
            if (chan >= _inputGain.Length)
            {
                return;
            }

            // The comparison happens before clamping. A request for 20 dB on a channel already at
            // 12 dB therefore still passes this test, is stored as 12, and raises channelChange
            // and an update.
            if (_inputGain[chan] != dB)
            {
                // Clamps to MAXDB (12). Anything below MINDB becomes OFF, so -50.5 is stored as
                // -51 and later encoded as 0 on the wire.
                if (dB > 12)
                {
                    dB = 12;
                }
                else if (dB < -50)
                {
                    dB = OFF;
                }
                _inputGain[chan] = dB;
                channelChange?.Invoke();
                if (!fromNetwork)
                {
                    sendFuncParamUpdate();
                }
                onLinkedValueChange(this);
            }
        }

        public bool RD16MOffsetPresent { get { return _rd16mPresent; } }
        /// <summary>
        /// The change is reported through onRD8CAssignChange, so the same subscribers handle both
        /// this flag and the RD8C assignment.
        /// </summary>
        protected void setRD16MPresent(bool present) {
            if(_rd16mPresent != present)
            {
                _rd16mPresent = present;
                onRD8CAssignChange?.Invoke();
            }
        }

        #region Atten Offset
        public float getInputAttenOffset(int chan)
        {
            if (chan >= _inputAttenOffset.Length)
            {
                return 0f;
            }
            else
            {
                return _inputAttenOffset[chan];
            }
        }
        /// <summary>
        /// Protected, and never sent to the device or saved to XML here. It is only stored, with
        /// channelChange raised.
        /// </summary>
        protected void setInputAttenOffset(int chan, float dB)
        {
            if (chan >= _inputAttenOffset.Length)
            {
                return;
            }

            if (_inputAttenOffset[chan] != dB)
            {
                // Values above 50 are stored as 51 and negative values as 0. For example 60
                // becomes 51 and -3 becomes 0.
                if (dB > 50)
                {
                    dB = 51;
                }
                else if (dB < 0)
                {
                    dB = 0;
                }
                _inputAttenOffset[chan] = dB;
                channelChange?.Invoke();
            }
        }
        #endregion


        /// <summary>
        /// The mixer always reports not bypassed, and the setter ignores writes.
        /// </summary>
        public override bool Bypass { get { return false; } set { } }


        /// <summary>
        /// Returns whether the channel is muted.
        /// </summary>
        public bool getInputMute(int chan)
        {
            if (chan >= _inputMute.Length)
            {
                return false;
            }
            else
            {
                return _inputMute[chan];
            }
        }

        public void setInputMute(int chan, bool status, Boolean fromNetwork)
        {
            if (chan >= _inputMute.Length)
            {
                return;
            }

            // The same pattern as the gain setter: store, notify the UI, send only for local
            // edits, then propagate to linked functions.
            if (_inputMute[chan] != status)
            {
                _inputMute[chan] = status;
                channelChange?.Invoke();
                if (!fromNetwork)
                {
                    sendFuncParamUpdate();
                }
                onLinkedValueChange(this);
            }
        }
        public int numChannels { get { return _numChan; } }

        #region Buffered Values
        /// <summary>
        /// All of these arrays are indexed by mixer channel and sized to _numChan in the
        /// constructor.
        /// </summary>
        protected bool[] _inputEnable;
        protected float[] _inputGain;
        protected float[] _inputAttenOffset;
        protected bool _rd16mPresent;
        protected bool[] _inputMute;
        protected bool[] _inputAutoMixEnable;
        /// <summary>
        /// Meter readings are filled only by processOption from meter messages. _inputLevel is
        /// stored as 20*log10(linear)+20 and _autoMixLevel as 20*log10(linear).
        /// </summary>
        protected float[] _inputLevel;
        protected float[] _autoMixLevel;
        protected bool[] _inputDucked;
        protected bool[] _inputClip;
        /// <summary>
        /// Response time for the auto-mixer, in whatever units the device float uses. It starts at
        /// 0.1 until XML or the device changes it.
        /// </summary>
        protected float _autoMixResponse = 0.1f;

        /// <summary>
        /// Extra DSP cycles needed by the first auto-mixed channel and by each further one.
        /// setEnableAutoMixer checks these before enabling.
        /// </summary>
        protected int _autoMixCyclesInit;
        protected int _autoMixCyclesSecond;

        protected int _numChan;
        #endregion

        internal void processDuckingMixerEnableOption(byte[] option)
        {
            // Acts only if the message addresses this function's channel type and IO channel and
            // is long enough to hold the state byte at index 5.
            if (option.Length >= 6 && option[3] == _io_channel && option[2] == (byte)ChannelType)
            {
                setDuckingEnabled(option[5] != 0);
            }
        }


        public override void SaveConfigToStream(Stream stream, System.Text.Encoding encoding)
        {
            // Wraps SaveConfigToXml in a standalone document with a Mixer_Function root element.
            // CopyToStream instead uses SaveToXml at level 1.
            XmlTextWriter _xmlOut = new XmlTextWriter(stream, encoding);
            _xmlOut.Formatting = Formatting.Indented;
            _xmlOut.WriteStartDocument();

            _xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            _xmlOut.WriteComment(" Modifying this generated file will render it invalid ");

            _xmlOut.WriteStartElement("Mixer_Function");
            SaveConfigToXml(_xmlOut);
            _xmlOut.WriteEndElement();

            _xmlOut.WriteEndDocument();
            _xmlOut.Flush();
            _xmlOut = null;
        }
        public override void CopyToStream(Stream stream, System.Text.Encoding encoding)
        {
            XmlTextWriter _xmlOut = new XmlTextWriter(stream, encoding);
            _xmlOut.Formatting = Formatting.Indented;
            _xmlOut.WriteStartDocument();
            _xmlOut.WriteStartElement("Mixer_Function");
            // Level 1 leaves out the block number, window position and link group. A copied
            // configuration carries only the mixer values.
            SaveToXml(_xmlOut, 1);
            _xmlOut.WriteEndElement();
            _xmlOut.WriteEndDocument();
            _xmlOut.Flush();
        }
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Mixer");
            // Level 0 is the only level that writes placement. Level zero or below writes
            // LinkGroup.
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }
            xmlOut.WriteAttributeString("Channels", _numChan.ToString());
            xmlOut.WriteAttributeString("DuckingEnabled", _mixerDuckingEnabled.ToString());
            // Floats are written with the invariant culture so they read back with a '.' decimal
            // point. Booleans are written as True/False, which bool.Parse accepts.
            xmlOut.WriteAttributeString("AutoMixResponse", _autoMixResponse.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("AssignRD8C", _assignRD8C.ToString());
            // Each channel adds four attributes with its index as a suffix, such as inputGain0 and
            // inputMute0. The attenuation offset is not saved.
            for (int chan = 0; chan < _numChan; chan++)
            {
                xmlOut.WriteAttributeString("inputGain" + chan, _inputGain[chan].ToString(CultureInfo.InvariantCulture));
                xmlOut.WriteAttributeString("inputMute" + chan, _inputMute[chan].ToString());
                xmlOut.WriteAttributeString("inputAutoMix" + chan, _inputAutoMixEnable[chan].ToString());
                xmlOut.WriteAttributeString("inputEnable" + chan, _inputEnable[chan].ToString());
            }
            if (level <= 0)
            {
                xmlOut.WriteAttributeString("LinkGroup", _linkGroup.ToString());
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader _xmlIn = new XmlTextReader(stream);
            _xmlIn.WhitespaceHandling = WhitespaceHandling.None;

            _xmlIn.MoveToContent();
            // Anything whose root element is not Mixer_Function is silently ignored.
            if (_xmlIn.Name == "Mixer_Function")
            {
                LoadConfigFromXml(_xmlIn, SaveToDevice);
            }
        }

        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool mixerLoaded = false;
            // Advances one node from the root to the expected Mixer or Mixer8in child before
            // reading attributes.
            xmlIn.Read();

            if (xmlIn.Name == "Mixer" || xmlIn.Name == "Mixer8in")
            {
                mixerLoaded = true;
                // While placement is applied, device updates follow the caller's choice.
                no_device_update = (SaveToDevice == false);
                string attValue = xmlIn.GetAttribute("Block");
                if (attValue != null)
                {
                    block = Int32.Parse(attValue);
                }
                attValue = xmlIn.GetAttribute("WindowLocX");
                if (attValue != null)
                {
                    ctrlLocation.X = Int32.Parse(attValue);
                }
                attValue = xmlIn.GetAttribute("WindowLocY");
                if (attValue != null)
                {
                    ctrlLocation.Y = Int32.Parse(attValue);
                }

                { // Mixer Config

                    // Device sends are held off while the mixer attributes are applied. The
                    // SaveToDevice path sends everything together at the end instead.
                    no_device_update = true;
                    attValue = xmlIn.GetAttribute("AssignRD8C");
                    if (attValue != null)
                    {
                        // Assigned straight to the field, so onRD8CAssignChange is not raised
                        // during loading.
                        _assignRD8C = bool.Parse(attValue);
                    }


                    attValue = xmlIn.GetAttribute("DuckingEnabled");
                    if (attValue != null)
                    {
                        setDuckingEnabled(Boolean.Parse(attValue));
                    }
                    attValue = xmlIn.GetAttribute("AutoMixResponse");
                    if (attValue != null)
                    {
                        // Any comma is turned into a dot before invariant parsing. A value saved
                        // as "0,25" by a comma-decimal culture still reads as 0.25.
                        setAutoMixResponse(float.Parse(attValue.Replace(',', '.'), CultureInfo.InvariantCulture));
                    }


                    // Within each channel, enable is applied last and with fromNetwork true. A
                    // disabled channel therefore keeps its loaded gain instead of being forced to
                    // OFF.
                    for (int chan = 0; chan < _numChan; chan++)
                    {
                        attValue = xmlIn.GetAttribute("inputMute" + chan);
                        if (attValue != null)
                        {
                            setInputMute(chan, Boolean.Parse(attValue), true);
                        }
                        attValue = xmlIn.GetAttribute("inputGain" + chan);
                        if (attValue != null)
                        {
                            setInputdBGain(chan, float.Parse(attValue.Replace(',', '.'), CultureInfo.InvariantCulture), true);
                        }
                        attValue = xmlIn.GetAttribute("inputAutoMix" + chan);
                        if (attValue != null)
                        {
                            // Uses the network path, which skips the DSP cycle check and sends
                            // nothing.
                            _setEnableAutoMixer_Network(chan, Boolean.Parse(attValue));
                        }
                        attValue = xmlIn.GetAttribute("inputEnable" + chan);
                        if (attValue != null)
                        {
                            setInputEnable(chan, Boolean.Parse(attValue), true);
                        }
                    }
                }
                // The link group setter runs with device updates following the caller's choice
                // again.
                no_device_update = (SaveToDevice == false);
                attValue = xmlIn.GetAttribute("LinkGroup");
                if (attValue != null)
                {
                    linkGroup = int.Parse(attValue);
                }
                // Cleared before the sends below because each of them checks no_device_update.
                // When SaveToDevice is true, the gain/mute/enable block, auto-mixer, RD8C and
                // ducking state are each sent once.
                no_device_update = false;
                if (SaveToDevice)
                {
                    sendFuncParamUpdate();
                    sendAutoMixerMsg();
                    sendAssignRD8CMsg();
                    sendDuckingEnableMsg();
                }
            }

            return mixerLoaded;
        }


        public override bool compare(dspFunc func)
        {
            // Two mixers match when their channel counts agree and every channel has the same mute
            // and gain. Enable, auto-mix, ducking and response time are not compared.
            bool isSame = ((mixerFunc)func).numChannels == this.numChannels;
            for (int ii = 0; ii < this.numChannels && isSame; ii++)
            {
                if (this.getInputMute(ii) != ((mixerFunc)func).getInputMute(ii) ||
                        this.getInputdBGain(ii) != ((mixerFunc)func).getInputdBGain(ii))
                {
                    isSame = false;
                }
            }
            return isSame;
        }

        #region Auto Mixer Options

        public bool getEnableAutoMixer(int input)
        {
            if (input >= numChannels)
            {
                return false;
            }
            else
            {
                return _inputAutoMixEnable[input];
            }
        }
        /// <summary>
        /// Only a real change for a valid channel is processed. Enabling may be refused when the
        /// DSP has too few free cycles.
        /// </summary>
        public void setEnableAutoMixer(int input, bool enable)
        {
            if (input < numChannels && (_inputAutoMixEnable[input] != enable))
            {
                if (enable)
                {
                    // The first auto-mixed channel costs _autoMixCyclesInit and each further one
                    // _autoMixCyclesSecond, so the loop finds out which cost applies.
                    bool _anyOn = false;
                    for (int ii = 0; ii < _inputAutoMixEnable.Length; ii++)
                    {
                        if (_inputAutoMixEnable[ii])
                        {
                            _anyOn = true;
                        }
                    }
                    // The cycle check runs only when the function sits in a device that is
                    // accepting updates. Otherwise the enable goes through unchecked.
                    if (DSP != null && DSP.ContainingDevice != null && !(DSP.ContainingDevice.block_device_updates == true))
                    {
                        if (_anyOn)
                        {
                            if (getCyclesAvailFunc() < _autoMixCyclesSecond)
                            {
                                // On refusal, dspFull reports the shortage and onAutoMixChange
                                // fires with the state unchanged, so the UI can show the stored
                                // value again.
                                dspFull("");
                                onAutoMixChange?.Invoke();
                                return;
                            }
                        }
                        else
                        {
                            if (getCyclesAvailFunc() < _autoMixCyclesInit)
                            {
                                dspFull("");
                                onAutoMixChange?.Invoke();
                                return;
                            }
                        }
                    }
                }
                _setEnableAutoMixer_Network(input, enable);
                sendAutoMixerMsg();
                onLinkedValueChange(this);
            }
        }

        /// <summary>
        /// Stores the selection, notifies the UI and triggers cycleCountChange without sending
        /// anything. It serves network messages, XML loading and, through the public setter, local
        /// edits.
        /// </summary>
        private void _setEnableAutoMixer_Network(int input, bool enable)
        {
            if (input < numChannels)
            {
                _inputAutoMixEnable[input] = enable;
                onAutoMixChange?.Invoke();
                cycleCountChange();
            }
        }
        #endregion

        #region Message receivers
        internal override void processOption(byte[] option)
        {
            // This is the parameter message built by getFuncParamOption: 3 bytes per channel
            // starting at index 5. With 8 channels the message is 29 bytes and len = (29-5)/3 = 8,
            // capped at numChannels.
            if (option[0] == CalmeVanConstants.DEVICE && option[4] == 19)
            {
                int len = Math.Min((option.Length - 5) / 3, numChannels);  // 3 bytes per channel
                if (option[3] == _io_channel && option[2] == (byte)ChannelType)
                {
                    for (int ii = 0; ii < len; ii++)
                    {
                        // The first two bytes of each channel are the gain, and the third holds
                        // flags: bit 0 set means muted, bit 1 set means disabled. A flag byte of
                        // 0x03 gives muted and disabled.
                        setInputdBGain(ii, GalraZo.DalvitraMath.dBFromBytes(option[5 + ii * 3], option[6 + ii * 3]), true);
                        setInputMute(ii, ((option[7 + ii * 3] & 1) != 0), true);
                        setInputEnable(ii, ((option[7 + ii * 3] & 2) == 0), true);
                    }
                }
            }
            else if (option[0] == CalmeVanConstants.DEVICE && option[4] == (byte)eLiveMixerOptions.AUTOMIXER_OPTION)
            {
                if (option[3] == _io_channel && option[2] == (byte)ChannelType && option.Length >= 13)
                {
                    // Bytes 5-8 carry the response time as a float. Bytes 9-12 carry a big-endian
                    // bitmask with bit n selecting channel n for auto-mix.
                    float response = GalraZo.floatExtended.fromByteArray(new byte[] { option[5], option[6], option[7], option[8] }, 0);

                    setAutoMixResponse(response);
                    int direct = 0;
                    // Rebuilds the mask from the four bytes. Bytes 00 00 00 05 give 5, which
                    // selects channels 0 and 2 and clears every other channel.
                    direct = (int)(option[9] * Math.Pow(2, 24));
                    direct += (int)(option[10] * Math.Pow(2, 16));
                    direct += (int)(option[11] * Math.Pow(2, 8));
                    direct += (option[12]);
                    for (int ii = 0; ii < numChannels; ii++)
                    {
                        _setEnableAutoMixer_Network(ii, ((direct & (1 << ii)) != 0));
                    }
                }
            }
            else if (option[0] == CalmeVanConstants.DSPMETERS && option[4] == 19)
            {   // Update Level meters
                // Meter data starts at index 6 with 9 bytes per channel: a 4-byte input level, a
                // 4-byte auto-mix level and 1 ducked flag. A 78-byte message gives (78-6)/9 = 8
                // channels.
                int len = Math.Min((option.Length - 6) / (9), numChannels);
                if (option[3] == _io_channel && option[2] == (byte)ChannelType)
                {
                    for (int ii = 0; ii < len; ii++)
                    {
                        byte[] btmp = new byte[4];
                        btmp[0] = option[6 + ii * 9];
                        btmp[1] = option[7 + ii * 9];
                        btmp[2] = option[8 + ii * 9];
                        btmp[3] = option[9 + ii * 9];
                        // The lowest bit of the level's fourth byte is the clip flag. It is stored
                        // and then cleared so it does not alter the float value that is decoded.
                        _inputClip[ii] = (btmp[3] & 1) != 0;
                        btmp[3] = (byte)(btmp[3] & 0xfe);
                        float linvalue = GalraZo.floatExtended.fromByteArray(btmp, 0);
                        // Converts the linear level to dB and adds 20. A linear value of 0.1 gives
                        // -20+20 = 0, while 0 gives negative infinity from Math.Log10.
                        _inputLevel[ii] = (float)(20 * Math.Log10(linvalue) + 20);
                        btmp[0] = option[10 + ii * 9];
                        btmp[1] = option[11 + ii * 9];
                        btmp[2] = option[12 + ii * 9];
                        btmp[3] = option[13 + ii * 9];
                        linvalue = GalraZo.floatExtended.fromByteArray(btmp, 0);
                        _autoMixLevel[ii] = (float)(20 * Math.Log10(linvalue));
                        _inputDucked[ii] = (option[14 + ii * 9] != 0);
                    }
                    // Raised once for the whole message, after every channel has been updated.
                    onMeterChange?.Invoke();
                }
            }

        }


        /// <summary>
        /// Meters count as active as long as any handler is subscribed to onMeterChange.
        /// </summary>
        public bool metersActive { get { return onMeterChange != null; } }
        internal override byte[] meterOption
        {
            get
            {
                // Returning null when no one listens means no meter request is built for this
                // mixer.
                if (!metersActive)
                {
                    return null;
                }
                byte[] btmp = new byte[6];
                btmp[0] = CalmeVanConstants.DSPMETERS;
                btmp[1] = 4;
                btmp[2] = (byte)ChannelType;
                btmp[3] = (byte)IO_channel;
                btmp[4] = 19;
                btmp[5] = 0;
                return btmp;
            }
        }
        internal override byte[] getFuncParamOption()
        {
            // The layout is header bytes 0-4 and then 3 bytes per channel. Byte 1 holds the count
            // of bytes after it, so 8 channels give a 29-byte array with byte 1 = 27.
            byte[] btmp = new byte[(numChannels) * 3 + 5];
            btmp[0] = CalmeVanConstants.DEVICE;
            btmp[1] = (byte)(numChannels * 3 + 3);
            btmp[2] = (byte)ChannelType;
            btmp[3] = (byte)IO_channel;
            btmp[4] = 19;
            for (int ii = 0; ii < numChannels; ii++)
            {
                // Gains below MINDB encode as 0, and others as dB*10 + COM0DB. For example 12 dB
                // gives 8312 = 0x2078, sent high byte first as 0x20, 0x78.
                int _pget = (int)((_inputGain[ii] < MINDB) ? 0 : _inputGain[ii] * 10 + COM0DB);
                btmp[5 + 3 * ii] = (byte)(_pget >> 8 & 0xff);
                btmp[6 + 3 * ii] = (byte)(_pget & 0xff);
                // Bit 0 is mute and bit 1 is set when the channel is disabled, the inverse of the
                // enable flag. processOption decodes it the same way.
                btmp[7 + 3 * ii] = (byte)(((_inputMute[ii] ? 1 : 0) | (!_inputEnable[ii] ? 2 : 0)) & 0xff);
            }
            return btmp;
        }
        /// <summary>
        /// Returns the last metered input level, which includes the +20 offset applied in
        /// processOption. It stays 0 until a meter message arrives.
        /// </summary>
        public float getInputLeveldBu(int chan)
        {
            if (chan >= numChannels)
            {
                return 0.0f;
            }
            else
            {
                return _inputLevel[chan];
            }
        }
        public bool getInputClip(int chan)
        {
            if (chan >= numChannels)
            {
                return false;
            }
            else
            {
                return _inputClip[chan];
            }
        }
        public float getAutoMixLeveldB(int chan)
        {
            if (chan >= numChannels)
            {
                return 0;
            }
            else
            {
                return _autoMixLevel[chan];
            }
        }
        public bool getInputDucked(int chan)
        {
            if (chan >= numChannels)
            {
                return false;
            }
            else
            {
                return _inputDucked[chan];
            }
        }

        public float AutMixResponse
        {
            get
            {
                return _autoMixResponse;
            }
            set
            {
                // Only a real change updates the value and sends an auto-mixer message to the
                // device.
                if (value != _autoMixResponse)
                {
                    setAutoMixResponse(value);
                    sendAutoMixerMsg();
                }
            }
        }

        /// <summary>
        /// Sends the response time and the whole channel selection mask in one 13-byte message, the
        /// same layout processOption decodes.
        /// </summary>
        private void sendAutoMixerMsg()
        {
            if (!no_device_update)
            {
                byte[] btmp = new byte[13];
                btmp[0] = CalmeVanConstants.DEVICE;
                btmp[1] = 11;
                btmp[2] = (byte)ChannelType;
                btmp[3] = (byte)IO_channel;
                btmp[4] = (byte)eLiveMixerOptions.AUTOMIXER_OPTION;
                byte[] respBytes = GalraZo.floatExtended.toByteArray(_autoMixResponse);
                // Response bytes are copied only if the conversion yields at least four. Otherwise
                // bytes 5-8 stay 0.
                if (respBytes.Length >= 4)
                {
                    btmp[5] = respBytes[0];
                    btmp[6] = respBytes[1];
                    btmp[7] = respBytes[2];
                    btmp[8] = respBytes[3];
                }
                int direct = 0;
                // Sets bit ii for each selected channel. Channels 0 and 2 give 1 + 4 = 5.
                for (int ii = 0; ii < numChannels; ii++)
                {
                    if (_inputAutoMixEnable[ii])
                    {
                        direct += (int)Math.Pow(2, ii);
                    }
                }
                // Splits the mask into four bytes, high byte first. 5 becomes 00 00 00 05.
                btmp[9] = (byte)(((int)(direct / Math.Pow(2, 24))) & 0xff);
                btmp[10] = (byte)(((int)(direct / Math.Pow(2, 16))) & 0xff);
                btmp[11] = (byte)(((int)(direct / Math.Pow(2, 8))) & 0xff);
                btmp[12] = (byte)(direct & 0xff);
                SendUpdate(btmp, UpdatePriority.Normal);
            }
        }

        /// <summary>
        /// Only a change is acted on. It raises the UI event, runs linked-value propagation and
        /// passes the channel to onAutoResponseChange, without sending to the device.
        /// </summary>
        protected void setAutoMixResponse(float response)
        {
            if (_autoMixResponse != response)
            {
                _autoMixResponse = response;
                onAutoMixChange?.Invoke();
                onLinkedValueChange(this);

                onAutoResponseChange?.Invoke(channel);
            }
        }

        internal int cyclesAutoMixFirst()
        {
            return _autoMixCyclesInit;
        }

        internal int cyclesAutoMixSecond()
        {
            return _autoMixCyclesSecond;
        }

        /// <summary>
        /// Overrides the auto-mix cycle costs that initCycles reads from the lookup tables. val1 is
        /// the first-channel cost and val2 the cost of each further channel.
        /// </summary>
        internal void setAutoMixCycles(int val1, int val2)
        {
            _autoMixCyclesInit = val1;
            _autoMixCyclesSecond = val2;
        }

        #endregion

    }
}
