/*
 * Models one output channel of the NE rackmount device in the same way as the input channel, but
 * with a transmitter map and a free-text comment. The Name, Mute and Comment setters send option
 * byte arrays through the updateDevice delegate unless no_device_update is set. Replies come back
 * through processOption and processOptionCNMap. Output messages carry channel type 0 in byte 2,
 * and settings round-trip through an InOut XML element inside an Amp_In_Out root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices.NERackmount
{
    public class NERackmountOutput : CalmeVan.Dalvitra_Devices.DalvitraChannel
    {
        #region Fields
        /// <summary>
        /// While true, setters change local state only; LoadConfigFromXml sets it during a load
        /// when SaveToDevice is false.
        /// </summary>
        protected bool no_device_update;
        protected CalmeVan.Delegates.deviceUpdate _updateDevice;
        protected bool _subPresetSelected;
        /// <summary>
        /// Transmitter and subchannel form the output's network map and change only through the
        /// range-checked setters.
        /// </summary>
        protected int _transmitter, _subChannel;
        protected string _comment;
        #endregion

        #region Events
        public event CalmeVan.Delegates.delegateUIEvent onReceiveMeter;
        public event CalmeVan.Delegates.delegateUIEvent onSubPresetSelectedChange;
        public event CalmeVan.Delegates.delegateUIEvent onMapChange;
        public event CalmeVan.Delegates.delegateUIEvent onCommentChange;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with an empty comment, so Comment and SaveConfigToXml never see null.
        /// </summary>
        public NERackmountOutput(int channelNumber, int dspChanNum)
        {
            _dspChanNum = dspChanNum;
            _chanNum = channelNumber;
            _name = "Output " + (channelNumber + 1);
            this._inOut = DalvitraChannel.ChannelType.Output;
            _comment = string.Empty;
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
        /// <summary> Save the object's data to an XML file.
        /// </summary>
        /// <param name="stream">This is the stream the settings are saved to
        /// </param>
        ///
        public void SaveConfigToStream(Stream stream)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, new UTF8Encoding());
            xmlOut.Formatting = Formatting.Indented;

            xmlOut.WriteStartDocument();

            // Uses the Amp_In_Out root, which LoadConfigFromStream requires; the writer is flushed
            // but not closed.
            xmlOut.WriteStartElement("Amp_In_Out");

            this.SaveConfigToXml(xmlOut, 0);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary> Load the object's data from an XML file.
        /// </summary>
        /// <param name="stream">This is the stream the settings are loaded from.
        /// </param>
        public bool LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            bool done = false;

            XmlTextReader xmlIn = new XmlTextReader(stream);

            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();

            // Returns true whenever the root is Amp_In_Out, whether or not an InOut element
            // follows.
            if (xmlIn.Name == "Amp_In_Out") {

                this.LoadConfigFromXml(xmlIn, SaveToDevice);

                done = true;
            }

            return done;
        }
        #endregion

        #region Load/Save to XML
        public void SaveConfigToXml(XmlTextWriter xmlOut, int level)
        {
            // Writes the element at every level except 4, where it is written only if this channel
            // is selected for the sub-preset. Level 3 therefore writes it here, although the input
            // channel skips level 3.
            if (level != 4 || this.SubPresetSelected) {
                xmlOut.WriteStartElement("InOut");
                xmlOut.WriteAttributeString("Name", this.Name);
                xmlOut.WriteAttributeString("Mute", this.Mute.ToString());
                xmlOut.WriteAttributeString("Tx", this.transmitter.ToString());
                xmlOut.WriteAttributeString("TxSubBundle", this.subChannel.ToString());
                xmlOut.WriteAttributeString("Comment", this.Comment);
                xmlOut.WriteEndElement();
            }
        }

        /// <summary> Load the object's configuration data from an XML stream.
        /// </summary>
        /// 
        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool done = false;
            string tmpAttrib;

            // Moves from the root onto the next node, which must be InOut. no_device_update blocks
            // device messages during the load unless SaveToDevice is true and is cleared before
            // returning.
            xmlIn.Read();

            no_device_update = !SaveToDevice;

            if (xmlIn.Name == "InOut") {
                done = true;

                // Gets the Input Name.
                tmpAttrib = xmlIn.GetAttribute("Name");
                if (tmpAttrib != null) {
                    this.Name = tmpAttrib;
                }

                // Gets the Mute
                tmpAttrib = xmlIn.GetAttribute("Mute");
                if (tmpAttrib != null) {
                    this.Mute = bool.Parse(tmpAttrib);
                }

                // Gets the Transmitter
                tmpAttrib = xmlIn.GetAttribute("Tx");
                if (tmpAttrib != null) {
                    // Tx and TxSubBundle go through the protected setters rather than mapChannel.
                    // Loading therefore changes the stored map and raises onMapChange but sends no
                    // map message, even when SaveToDevice is true.
                    this.setTransmitter(int.Parse(tmpAttrib));
                }

                // Gets the subbundle
                tmpAttrib = xmlIn.GetAttribute("TxSubBundle");
                if (tmpAttrib != null) {
                    this.setSubChannel(int.Parse(tmpAttrib));
                }

                tmpAttrib = xmlIn.GetAttribute("Comment");
                if (tmpAttrib != null) {
                    // Comment goes through the public setter, which may send a comment message
                    // when device updates are allowed.
                    this.Comment = tmpAttrib;
                }
            }
            // Read End element only in InOut
            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "InOut") {
                // Consumes the end tag only when the reader already sits on the end element of
                // InOut.
                xmlIn.ReadEndElement();
            }
            no_device_update = false;

            return done;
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
        public override string Name {
            get {
                return _name;
            }
            set {
                if (_name != value) {
                    base.Name = value;
                    if (this._updateDevice != null && !no_device_update) {
                        // This is the same 24-byte name message as the input's, but byte 2 stays 0
                        // from array initialization, marking an output. Names are cut at 20
                        // characters and padded with zeros.
                        char[] ch = _name.ToCharArray();
                        Byte[] data = new Byte[4 + 20];

                        data[0] = 4; //set name code;
                        data[1] = 22; //byte size;
                        data[3] = (byte)_chanNum;

                        for (int i = 0; i < 20; i++) {
                            if (i < ch.Length) {
                                data[i + 4] = (byte)ch[i];
                            }
                            else {
                                data[i + 4] = 0;
                            }
                        }

                        _updateDevice(data, CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                    }
                }
            }
        }
        #endregion

        #region Comment
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                if (_comment != value)
                {
                    // A null value becomes an empty string, so _comment is never null.
                    // onCommentChange fires before the device message is built.
                    _comment = (value != null ? value : string.Empty);
                    if (onCommentChange != null)
                        onCommentChange();

                    if (this._updateDevice != null && !this.no_device_update)
                    {
                        // Comment message: code 0xAA, length 0x42 (66 = 2 + 64), type 0, the
                        // channel number, then 64 bytes. At most 64 characters are copied, each
                        // reduced to its low 8 bits, and unused bytes stay 0, so a 10-character
                        // comment is followed by 54 zeros.
                        int commentLength = Math.Min(this._comment.Length, 64);
                        Byte[] data = new Byte[4 + 64];

                        data[0] = 0xaa;
                        data[1] = (byte)0x42;
                        data[2] = 0;
                        data[3] = (byte)_chanNum;

                        for (int i = 0; i < commentLength; i++)
                        {
                            data[4 + i] = (byte)_comment[i];
                        }
                        this._updateDevice(data, CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                    }
                }
            }
        }
        #endregion

        #region Input Level
        public virtual float InputLeveldBu {
            get {
                return _lev;
            }
            set {
                if (onReceiveMeter != null) {
                    onReceiveMeter();
                }
                base.Level = value;
            }
        }
        #endregion

        #region Mute
        public override bool Mute {
            get {
                return base.Mute;
            }
            set {
                // Sends only when the value differs, and before base.Mute changes. Byte 2 stays 0
                // for an output, and byte 4 is 1 for muted.
                if (base.Mute != value) {
                    if (this._updateDevice != null && !no_device_update) {
                        Byte[] data = new Byte[5];

                        data[0] = 2;
                        data[1] = 3;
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

        #region SubPresetSelected
        public override bool SubPresetSelected
        {
            get
            {
                return _subPresetSelected;
            }
            set
            {
                _subPresetSelected = value;
                if (onSubPresetSelectedChange != null)
                {
                    onSubPresetSelectedChange();
                }
            }
        }
        #endregion

        #region Transmitter
        public int transmitter {
            get { return this._transmitter; }
        }

        protected void setTransmitter(int value)
        {
            // Transmitter values above 4 are ignored and the old value is kept; a change raises
            // onMapChange.
            if (this._transmitter != value && value <= 4) {
                this._transmitter = value;
                if (onMapChange != null) {
                    onMapChange();
                }
            }
        }

        #endregion

        #region Subchannel
        public int subChannel {
            get { return this._subChannel; }
        }

        protected void setSubChannel(int value)
        {
            // Values of 8 or more are ignored and the old subchannel is kept; a change raises
            // onMapChange.
            if (this._subChannel != value && value <8) {
                this._subChannel = value;

                if (onMapChange != null) {
                    onMapChange();
                }
            }
        }
        #endregion

        #region mapChannel
        public void mapChannel(int transmitter, int subChannel)
        {
            // Sends one 0x1B map message when either value differs and updateDevice is set; this
            // path does not consult no_device_update. A rejected value such as transmitter 6 keeps
            // the old one, because the message is built from the stored fields.
            if (transmitter != _transmitter || subChannel != _subChannel) {
                setTransmitter(transmitter);
                setSubChannel(subChannel);
                if (this.updateDevice != null) {
                    this.updateDevice(getTxMapOption(), CalmeVan.Dalvitra_Devices.UpdatePriority.Normal);
                }
            }
        }
        #endregion

        #region Device Communications
         /// <summary>
        /// gets the subbundle list to device for channel
        /// </summary>
        internal Byte[] getTxMapOption()
        {
            // Map message: code 0x1B, length 3, channel number, transmitter, subchannel, with no
            // channel-type byte. Transmitter 0 sends subchannel 0 regardless of the stored value.
            Byte[] data = new Byte[5];

            data[0] = 0x1B; // SET_EXPANSION_OPT;
            data[1] = 3;
            data[2] = (byte)this.ChannelNumber;
            data[3] = (byte)this._transmitter;
            if (_transmitter == 0) {
                data[4] = 0x00;
            }
            else {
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
        /// Adds one meter request (code 0x88, type 0) for this channel when meters are wanted.
        /// </summary>
        public virtual void channelGetMeters(List<byte[]> options)
        {
            if(_getMeters)
            {
                Byte[] data = new Byte[5];

                data[0] = 0x88;
                data[1] = 3;
                data[3] = (byte)_chanNum;
                data[4] = 0;
                options.Add(data);
            }
        }

        public virtual void clearMeters()
        {
            // Resets to -90 with no clip through the InputLeveldBu setter, which also raises
            // onReceiveMeter.
            this.InputLeveldBu = -90.0f;
            this.Clip = false;
        }
       
        // Gets the Channel Update
        public void processOptionCNMap(Byte[] option)
        {
            // Accepts a 0x1B reply of at least 5 bytes for this channel. Subchannel is applied
            // before transmitter through the range-checked setters, so nothing is sent back.
            if (option[0] == 0x1B && option.Length >= 5 && option[2] == (byte)this.ChannelNumber)
            {
                setSubChannel(option[4]);
                setTransmitter(option[3]);
            }
        }

        /// <summary>
        /// processes the response of the device for this channel
        /// </summary>
        public void processOption(Byte[] option)
        {
            // check if message is for this channel and input
            if (option.Length >= 4 && option[2] == 0 && option[3] == (byte)_chanNum) {

                // Only replies with output type 0 and this channel number reach here. Each case
                // checks its own minimum length, and unknown codes are ignored.
                switch (option[0]) {
                    case 0x88: // GET_CONT_METERS;
                        if (option.Length >= 0x0a) {
                            this.Clip = (option[5] != 0);
                            if (option[4] == 0) {
                                float flv = GalraZo.floatExtended.fromByteArray(new byte[]{option[6], option[7], option[8], option[9]}, 0);

                                // Same conversion as the input: a zero reading shows -80 to avoid
                                // the logarithm of zero. Otherwise the level is 20·log10(value) +
                                // 20, so 0.5 gives about 14.
                                if (flv == 0) {
                                    this.InputLeveldBu = -80.0f;
                                }
                                else {
                                    this.InputLeveldBu = (float)(20 * Math.Log10(flv) + 20);
                                }
                            }
                        }
                        break;

                    case 0x02: // SET_MUTE;
                        if (option.Length >= 5) {
                            // base.Mute is written directly so the reply is not sent back. Unlike
                            // the input, the reply carries no PTT byte.
                            base.Mute = option[4] > 0;
                        }
                        break;

                    case 0x04: // SET_NAME;
                        if (option.Length >= 24) {
                            String outName = "";
                            // Same name decoding as the input: option[1] - 2 characters from byte
                            // 4, with whitespace and then NUL padding trimmed, stored through
                            // base.Name so nothing is sent back.
                            for (int i = 0; i < option[1] - 2; i++) {
                                outName += Char.ToString((char)option[4 + i]);
                            }
                            base.Name = outName.Trim().Trim((char)0);
                        }
                        break;

                    case 0xAA: // SET_COMMENT;
                        if (option.Length >= 4 + 64)
                        {
                            // Decodes every byte after the header as ASCII and trims spaces and
                            // NUL padding from both ends. The value goes through the public
                            // Comment setter, so if it differs and device updates are allowed, it
                            // is also sent back through updateDevice.
                            string comment = Encoding.ASCII.GetString(option, 4, option.Length - 4);
                            this.Comment = comment.Trim(new char[] { ' ', (char)0 });
                        }
                        break;

                }//switch
            }//if
        }
        #endregion

        #region DeviceGetAll
        public virtual void deviceGetALLSubPresetOptions(List<Byte[]> options)
        {
            if (this._subPresetSelected)
            {
                deviceGetALLOptions(options);
            }
        }
        /// <summary>
        /// Queues read requests for name, mute and comment, each with type 0 and the channel
        /// number, and for the map (0x1B with only the channel number).
        /// </summary>
        public virtual void deviceGetALLOptions(List<Byte[]> options)
        {
            options.Add(new Byte[] {
                0x04, 2, 0, (byte)_chanNum});
            options.Add(new Byte[] {
                0x02, 2, 0, (byte)_chanNum});
            options.Add(new Byte[] {
                    0x1B, 1,(byte) this.ChannelNumber});
            options.Add(new Byte[] {
                    0xAA, 2,0,(byte) this._chanNum});
        }
        #endregion
        #endregion
    }
}
