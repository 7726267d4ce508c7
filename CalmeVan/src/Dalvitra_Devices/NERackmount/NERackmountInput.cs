/*
 * Models one input channel of the NE rackmount device and keeps it in step with the hardware. The
 * public setters for Name, Mute, Source and the receiver map update local state. When an
 * updateDevice delegate is set and no_device_update is false, they also send a small option byte
 * array to the device. Replies come back through processOption and processOptionCNMap, which use
 * the protected setters or base properties so that a reply is not sent back out. Settings
 * round-trip through an InOut XML element, and deviceGetALLOptions queues the requests that read
 * name, mute, map and source from the device.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;



namespace CalmeVan.Dalvitra_Devices.NERackmount
{
    public class NERackmountInput : CalmeVan.Dalvitra_Devices.DalvitraChannel
    {
        #region Fields
        /// <summary>
        /// While this is above zero, meters are requested even if the base class would not ask for
        /// them; see _getMeters.
        /// </summary>
        protected int _forceRequestMeters = 0;
        /// <summary>
        /// While true, setters change local state only and send nothing. LoadConfigFromXml sets it
        /// for the duration of a load when SaveToDevice is false.
        /// </summary>
        protected bool no_device_update;
        protected CalmeVan.Delegates.deviceUpdate _updateDevice;
        protected System.Windows.Forms.Form _cntrlWindow;
        protected CalmeVan.Dalvitra_Devices.Cobranet.Cobranet.COBRANET_RECEIVERS _receiver;
        protected CalmeVan.Dalvitra_Devices.DSP_Functions.preampFunc _preamp;
        /// <summary>
        /// _source is the source requested for the channel. _currentSource is the source actually
        /// in use: the device reports it in byte 5 of a SET_INPUT_SRC reply, or Source derives it
        /// while the device is offline.
        /// </summary>
        protected CalmeVanConstants.INPUT_SRC _source = CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG;
        protected CalmeVanConstants.SELECTED_INPUT_SRC _currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_ANALOG;
        protected bool _subPresetSelected;
        protected int _subChannel;
        protected bool _pttMute;
        #endregion

        #region Events
        public event CalmeVan.Delegates.delegateUIEvent onReceiveMeter;
        public event CalmeVan.Delegates.delegateUIEvent onSourceChange;
        public event CalmeVan.Delegates.delegateUIEvent onSubPresetSelectedChange;
        public event CalmeVan.Delegates.delegateUIEvent onMapChange;
        #endregion

        #region Constructor
        /// <summary>
        /// channelNumber is zero-based in device messages, while the default name is one-based, so
        /// channel 0 becomes Input 1.
        /// </summary>
        public NERackmountInput(int channelNumber, int dspChanNum)
        {
            _dspChanNum = dspChanNum;
            _chanNum = channelNumber;
            _name = "Input " + (channelNumber + 1);
            this._inOut = DalvitraChannel.ChannelType.Input;
        }
        #endregion

        #region Properties
        #region Update Device Function
        public CalmeVan.Delegates.deviceUpdate updateDevice
        {
            get { return _updateDevice; }
            set { this._updateDevice = value; }
        }
        #endregion
        #endregion

        #region Methods
        #region Load/Save To Stream
        /// <summary>
        /// Wraps the channel's InOut element in an In_Out root. Level 0 always passes the filter in
        /// SaveConfigToXml, so the element is always written. The writer is flushed but not closed.
        /// </summary>
        public void SaveConfigToStream(Stream stream)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, new UTF8Encoding());
            xmlOut.Formatting = Formatting.Indented;

            xmlOut.WriteStartDocument();

            xmlOut.WriteStartElement("In_Out");

            this.SaveConfigToXml(xmlOut, 0);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Expects the layout written by SaveConfigToStream. If the root is not In_Out, nothing is
        /// loaded and false is returned. The result reflects only the root name, not whether an
        /// InOut element was found.
        /// </summary>
        public bool LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            bool done = false;

            XmlTextReader xmlIn = new XmlTextReader(stream);

            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            if (xmlIn.Name == "In_Out") {

                this.LoadConfigFromXml(xmlIn, SaveToDevice);

                done = true;
            }
            return done;
        }
        #endregion

        #region Load/Save to XML
        public void SaveConfigToXml(XmlTextWriter xmlOut, int level)
        {
            // Level filter: levels 0, 1 and 2 always write the element. Level 4 writes it only
            // when this channel is selected for the sub-preset, and level 3 or any level above 4
            // writes nothing.
            if (level < 3 || (level == 4 && this.SubPresetSelected))
            {
                xmlOut.WriteStartElement("InOut");
                xmlOut.WriteAttributeString("Name", this.Name);
                xmlOut.WriteAttributeString("Mute", this.Mute.ToString());
                // Receiver and Source are stored as their integer enum values, and
                // LoadConfigFromXml parses them back the same way.
                xmlOut.WriteAttributeString("Receiver", ((int)this.receiver).ToString());
                xmlOut.WriteAttributeString("SubChannel", this.subChannel.ToString());
                xmlOut.WriteAttributeString("Source", ((int)this.Source).ToString());
                xmlOut.WriteAttributeString("SubPresetSelected", (this.SubPresetSelected).ToString());
                xmlOut.WriteEndElement();
            }
        }

        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool done = false;
            string tmpAttrib;

            // Moves the reader from the wrapper element onto the next node, which must be InOut or
            // AmpInOut for anything to be read; otherwise false is returned.
            xmlIn.Read();

            // Keeps the setters from sending device messages during the load unless SaveToDevice
            // is true; the flag is cleared again before returning.
            no_device_update = !SaveToDevice;

            if (xmlIn.Name == "InOut" || xmlIn.Name == "AmpInOut")
            {
                done = true;

                // Gets the Input Name.
                tmpAttrib = xmlIn.GetAttribute("Name");
                if (tmpAttrib != null)
                {
                    this.Name = tmpAttrib;
                }

                // Gets the Mute
                tmpAttrib = xmlIn.GetAttribute("Mute");
                if (tmpAttrib != null)
                {
                    // bool.Parse accepts True or False in any letter case, as written by
                    // SaveConfigToXml, and throws on any other text.
                    this.Mute = bool.Parse(tmpAttrib);
                }

                // Gets the SubPresetSelected
                tmpAttrib = xmlIn.GetAttribute("SubPresetSelected");
                if (tmpAttrib != null)
                {
                    this.SubPresetSelected = bool.Parse(tmpAttrib);
                }

                // Gets the Receiver
                tmpAttrib = xmlIn.GetAttribute("Receiver");
                if (tmpAttrib != null)
                {
                    int receiver = int.Parse(tmpAttrib);
                    // SubChannel defaults to the current value when the attribute is missing. Both
                    // values go through mapChannel, so receiver and subchannel are checked, stored
                    // and sent together as one map message.
                    int subChannel = this.subChannel;
                    tmpAttrib = xmlIn.GetAttribute("SubChannel");
                    if (tmpAttrib != null)
                    {
                        subChannel = int.Parse((tmpAttrib));
                    }
                    this.mapChannel(receiver, subChannel);
                }

                tmpAttrib = xmlIn.GetAttribute("Source");
                if (tmpAttrib != null)
                {
                    // Source is set through the public property, so it may also send a source
                    // option, subject to no_device_update.
                    this.Source = (CalmeVanConstants.INPUT_SRC)int.Parse(tmpAttrib);
                }
            }
            // Read End element only in InOut
            if (xmlIn.NodeType == XmlNodeType.EndElement)
            {
                // Consumes the end tag only if the reader already sits on the end element of InOut
                // or AmpInOut; reading attributes does not move the reader.
                if (xmlIn.Name == "InOut" || xmlIn.Name == "AmpInOut")
                {
                    xmlIn.ReadEndElement();
                }
            }
            no_device_update = false;

            return done;
        }
        #endregion

        #region Meter Control
        public int forceMetersRequest
        {
            get { return _forceRequestMeters; }
            set { _forceRequestMeters = value; }
        }
        #endregion

        #region Control Window
        public System.Windows.Forms.Form ControlWindow
        {
            get { return _cntrlWindow; }
            set { _cntrlWindow = value; }
        }
        #endregion

        #region Serial Access, Device Communications & Functions
        public deviceAccess DeviceAccess
        {
            get { return this._access; }
            set { this._access = value; }
        }
        #endregion

        #region Name
        public override string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Only a changed name is stored and sent.
                if (_name != value)
                {
                    base.Name = value;
                    if (this._updateDevice != null && !no_device_update)
                    {
                        // Builds a 24-byte name message: code 4, a length of 22 covering
                        // everything after the first two bytes, channel type 1 for an input, the
                        // channel number, then 20 name bytes. Each character keeps only its low 8
                        // bits. Names longer than 20 characters are cut and shorter ones are
                        // padded with zeros, so "Input 1" is followed by 13 zero bytes.
                        char[] ch = _name.ToCharArray();
                        Byte[] data = new Byte[4 + 20];

                        data[0] = (byte)0x04; //set name code;
                        data[1] = (byte)22; //byte size;
                        data[2] = 1;
                        data[3] = (byte)_chanNum;

                        for (int i = 0; i < 20; i++)
                        {
                            if (i < ch.Length)
                            {
                                data[i + 4] = (byte)ch[i];
                            }
                            else
                            {
                                data[i + 4] = 0;
                            }
                        }
                        this._updateDevice(data, CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                    }
                }
            }
        }
        #endregion

        #region Input Level
        public virtual float InputLeveldBu
        {
            get
            {
                return _lev;
            }
            protected set
            {

                // Fires onReceiveMeter before passing the value to base.Level. The setter is
                // protected and is driven by meter replies and by clearMeters.
                if (onReceiveMeter != null)
                {
                    onReceiveMeter();
                }
                base.Level = value;
            }
        }
        #endregion

        #region Mute
        public override bool Mute
        {
            get
            {
                return base.Mute;
            }
            set
            {
                // Sends only when the value differs, so setting the same mute twice sends nothing.
                // The message goes out before base.Mute changes; byte 2 is 1 for an input, and
                // byte 4 is 1 for muted and 0 for unmuted.
                if (base.Mute != value)
                {
                    if (this._updateDevice != null && !no_device_update)
                    {
                        Byte[] data = new Byte[5];

                        data[0] = 0x02; //set mute code
                        data[1] = 3; //byte size
                        data[2] = 1;
                        data[3] = (byte)_chanNum;
                        if (value)
                        {
                            data[4] = 1;
                        }
                        else
                        {
                            data[4] = 0;
                        }
                        this._updateDevice(data, CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                    }
                    base.Mute = value;
                }
            }
        }
        #endregion

        #region PTT Mute
        public bool PTTMute
        {
            get { return _pttMute; }
            // PTTMute is set only from device replies. Every assignment raises the base mute event
            // through fireMuteEvent, even when the value does not change.
            protected set { _pttMute = value; fireMuteEvent(); }
        }
        #endregion

        #region Source
        public virtual CalmeVanConstants.INPUT_SRC Source
        {
            get { return _source; }
            set
            {
                if (_source != value)
                {
                    // When _access reports offline, the in-use source is derived here from the
                    // requested one. AES and AES with backup both map to AES3, and network with or
                    // without backup maps to network; any other value leaves _currentSource
                    // unchanged.
                    if (_access.Offline)
                    {
                        switch (value)
                        {
                            case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE:
                                _currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_NONE;
                                break;
                            case CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG:
                                _currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_ANALOG;
                                break;
                            case CalmeVanConstants.INPUT_SRC.INPUT_SRC_AES:
                            case CalmeVanConstants.INPUT_SRC.INPUT_SRC_AES_W_BACKUP:
                                _currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_AES3;
                                break;
                            case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK:
                            case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP:
                                _currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_NETWORK;
                                break;
                        }
                    }
                    // setSource stores the value and raises onSourceChange. The option message is
                    // sent afterwards and is built from the new _source.
                    this.setSource(value);

                    if (this._updateDevice != null && !no_device_update)
                    {
                        _updateDevice(getInputSourceOption(), CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                    }
                }
            }
        }
        /// <summary>
        /// Stores the value without sending anything; processOption uses this for device replies so
        /// they are not echoed back.
        /// </summary>
        protected virtual void setSource(CalmeVanConstants.INPUT_SRC source)
        {
            _source = source;
            if (onSourceChange != null)
            {
                onSourceChange();
            }
        }

        public virtual CalmeVanConstants.SELECTED_INPUT_SRC CurrentSource
        {
            get { return _currentSource; }
        }
        /// <summary>
        /// Same as setSource, but for the in-use source reported by the device.
        /// </summary>
        protected virtual void setCurrentSource(CalmeVanConstants.SELECTED_INPUT_SRC selSrc)
        {
            _currentSource = selSrc;
            if (onSourceChange != null)
            {
                onSourceChange();
            }
        }
        #endregion

        #region SubPresetSelected
        public override bool SubPresetSelected
        {
            get
            {
                return _subPresetSelected;
            }
            set
            {
                // Stores the value and raises onSubPresetSelectedChange on every assignment,
                // changed or not. It sends nothing, but it decides whether
                // deviceGetALLSubPresetOptions and level-4 saves include this channel.
                _subPresetSelected = value;
                if (onSubPresetSelectedChange != null)
                {
                    onSubPresetSelectedChange();
                }
            }
        }
        #endregion

        #region Receiver
        public CalmeVan.Dalvitra_Devices.Cobranet.Cobranet.COBRANET_RECEIVERS receiver
        {
            get { return this._receiver; }
        }

        /// <summary>
        /// Takes an int so that raw reply bytes can be passed. The value is cast to
        /// COBRANET_RECEIVERS, and onMapChange fires only when it differs.
        /// </summary>
        protected void setReceiver(int value)
        {
            if ((int)this._receiver != value)
            {
                this._receiver = (CalmeVan.Dalvitra_Devices.Cobranet.Cobranet.COBRANET_RECEIVERS)value;
                if (onMapChange != null)
                {
                    onMapChange();
                }
            }
        }
        #endregion

        #region SubChannel
        public int subChannel
        {
            get { return _subChannel; }
        }
        protected void setSubChannel(int value)
        {
            // Values of 8 or more are ignored and the old subchannel is kept; a change raises
            // onMapChange.
            if (this._subChannel != value && value < 8)
            {
                this._subChannel = value;

                if (onMapChange != null)
                {
                    onMapChange();
                }
            }
        }
        #endregion

        #region mapChannel
        public void mapChannel(int receiver, int subChannel)
        {
            // Sends one map message, and only if receiver or subchannel differs. Both setters run
            // first and each may raise onMapChange. getRxMapOption then reads the stored fields,
            // so a rejected subchannel such as 9 is sent as the old value.
            if (receiver != (int)_receiver || subChannel != _subChannel)
            {
                setReceiver(receiver);
                setSubChannel(subChannel);
                if (this.updateDevice != null && !no_device_update)
                {
                    this.updateDevice(getRxMapOption(), CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                }
            }
        }
        #endregion
                
        #region Device Communications & Options
        protected override bool _getMeters
        {
            get
            {
                // A forceMetersRequest above zero adds meter requests on top of the base rule.
                return (base._getMeters || this._forceRequestMeters > 0);
            }
        }

        /// <summary>
        /// builds the receiver and subchannel map option for this channel
        /// </summary>
        private Byte[] getRxMapOption()
        {
            // Map message: code 0x17, length 3, then channel number, receiver and subchannel.
            // Unlike the name and mute messages, it has no channel-type byte. With receiver 0, the
            // subchannel byte is sent as 0 whatever is stored, so receiver 0 with subchannel 5
            // gives 0x17, 3, channel, 0, 0.
            Byte[] data = new Byte[5];

            data[0] = 0x17; // SET_INPUT_CHANNEL_MAP;
            data[1] = 3;
            data[2] = (byte)this.ChannelNumber;
            data[3] = (byte)this._receiver;
            if (_receiver == 0)
            {
                data[4] = 0x00;
            }
            else
            {
                data[4] = (byte)this._subChannel;
            }

            return data;
        }

        // Meter Stuff for this channel
        public bool hasMetersToGet()
        {
            return _getMeters;
        }

        /// <summary>
        /// Adds one continuous-meter request (code 0x88, input type 1) for this channel to the
        /// batch when meters are wanted; otherwise nothing is added.
        /// </summary>
        public virtual void channelGetMeters(List<byte[]> options)
        {
            if (_getMeters)
            {
                Byte[] data = new Byte[5];

                data[0] = 0x88;
                data[1] = 3;
                data[2] = 1;
                data[3] = (byte)_chanNum;
                data[4] = 0;
                options.Add(data);
            }
        }

        /// <summary>
        /// builds the input source option for this channel.
        /// </summary>
        private Byte[] getInputSourceOption()
        {
            // Source option: code 0x18, length 3, input type 1, channel number, then the requested
            // source as its enum byte value.
            return new Byte[] { 0x18, 3, 1, (byte)_chanNum, (byte)_source };
        }


        /// <summary>
        /// Resets to -90 dBu with no clip. This goes through the InputLeveldBu setter, so
        /// onReceiveMeter also fires.
        /// </summary>
        public virtual void clearMeters()
        {
            this.InputLeveldBu = -90.0f;
            this.Clip = false;
        }
      	
	    // Gets the Channel Update
        public void processOptionCNMap(Byte[] option)
        {
            // Accepts only a 0x17 map reply of at least 5 bytes for this channel number.
            // Subchannel is applied before receiver, each through its range-checked setter. One
            // reply can therefore raise onMapChange twice, and it never sends anything.
            if (option[0] == 0x17 && option.Length >= 5 && option[2] == (byte)this.ChannelNumber)
            {
                setSubChannel(option[4]);
                setReceiver(option[3]);
            }
        }

        //processes updated response with device. 
        public void processOption(Byte[] option)
        {
            // check if message is for this channel and input
            if (option.Length >= 4 && option[2] == 1 && option[3] == (byte)_chanNum) {

                // Replies reaching here are at least 4 bytes long, carry input type 1 and match
                // this channel. Each case checks its own minimum length and ignores shorter
                // messages; unknown codes are ignored.
                switch (option[0]) {

                    case 0x0018: // SET_INPUT_SRC;
                        if (option.Length >= 5) {
                            setSource((CalmeVanConstants.INPUT_SRC)option[4]);
                        }
                        // A sixth byte, when present, carries the source actually in use.
                        if (option.Length >= 6) {
                            setCurrentSource((CalmeVanConstants.SELECTED_INPUT_SRC)option[5]);
                        }
                        break;

                    case 0x0088: // GET_CONT_METERS;
                        // A meter reply needs at least 10 bytes. Byte 5 is the clip flag, byte 4
                        // must be 0 for the level to be read, and bytes 6 to 9 hold a float.
                        if (option.Length >= 0x0a) {
                            this.Clip = (option[5] != 0);
                            if (option[4] == 0) {
                                float flv = GalraZo.floatExtended.fromByteArray(new byte[]{option[6], option[7], option[8], option[9]}, 0);

                                // A zero reading would make Log10 return negative infinity, so it
                                // is shown as -80 dBu. Otherwise the level is 20·log10(value) +
                                // 20, so a value of 1.0 gives 20 dBu and 0.1 gives 0 dBu.
                                if (flv == 0) {
                                    this.InputLeveldBu = -80.0f;
                                }
                                else {
                                    this.InputLeveldBu = (float)(20 * Math.Log10(flv) + 20);
                                }
                            }
                        }
                        break;

                    case 0x0002: // SET_MUTE;
                        if (option.Length >= 5) {
                            // base.Mute is written directly so the reply does not trigger the
                            // override's outgoing message; a sixth byte sets PTTMute.
                            base.Mute = option[4] > 0;
                        }
                        if (option.Length >= 6) {
                            this.PTTMute = option[5] > 0;
                        }
                        break;

                    case 0x0004: // SET_INPUT_NAME:
                        if (option.Length >= 24) {
                            String outName = "";
                            // Reads option[1] - 2 characters starting at byte 4. The usual length
                            // of 22 gives the 20 name bytes, which the 24-byte minimum guarantees
                            // are present. Surrounding whitespace is trimmed, then NUL padding,
                            // and base.Name is used so nothing is sent back.
                            for (int i = 0; i < option[1] - 2; i++) {
                                outName += Char.ToString((char)option[4 + i]);
                            }
                            base.Name = outName.Trim().Trim((char)0);
                        }
                        break;
                }//switch
            }//if
        }

        #endregion

        #region DeviceGetAll
        /// <summary>
        /// Queues the full read set only for channels marked for the sub-preset; otherwise the list
        /// is left unchanged.
        /// </summary>
        public virtual void deviceGetALLSubPresetOptions(List<Byte[]> options)
        {
            if (this._subPresetSelected)
            {
                deviceGetALLOptions(options);
            }
        }
        /// <summary>
        /// Read requests reuse the set codes with a shorter length and no value. Name, mute and
        /// source carry type 1 and the channel number, while the 0x17 map request carries only the
        /// channel number.
        /// </summary>
        public virtual void deviceGetALLOptions(List<Byte[]> options)
        {
            options.Add(new Byte[] {
                    0x04, 2, 1,(byte) _chanNum}); //get name
            options.Add(new Byte[] {
                    0x02, 2, 1,(byte) _chanNum}); //get mute
            options.Add(new Byte[] {
                    0x17, 1,(byte) _chanNum });
            options.Add(new Byte[] {
                    0x18,2, 1, (byte)_chanNum}); //get source
        }
        #endregion

        #region Preamp
        /// <summary>
        /// The setter is internal, so only code in the same assembly can attach the preamp
        /// function.
        /// </summary>
        public CalmeVan.Dalvitra_Devices.DSP_Functions.preampFunc preamp
        {
            get
            {
                return this._preamp;
            }
            internal set
            {
                this._preamp = value;
            }
        }
        #endregion
        #endregion

    }
}
