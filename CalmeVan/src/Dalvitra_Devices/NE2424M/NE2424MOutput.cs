using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using deviceAccess = CalmeVan.Dalvitra_Devices.deviceAccess;

namespace CalmeVan.Dalvitra_Devices.NE2424M
{
    /// <summary>
    /// Defines an Output (Amp) for the NE2424M
    /// </summary>
    public class NE2424MOutput : DalvitraChannel
    {
        /// <summary>
        /// Holds if this output is the current selected output of preset.
        /// </summary>
        protected bool _subPresetSelected;

        /// <summary>
        /// When greater than zero, meters are requested regardless of other requests.
        /// </summary>
        protected int _forceRequestMeters;

        /// <summary>
        /// AKA do not send anything to device because of a config restore from file!
        /// </summary>
        protected bool no_device_update;

        /// <summary>
        /// When a preset is selected, it fires this event checking various things for the preset list form.
        /// </summary>
        public event delegateUIEvent onSubPresetSelectedChange;

        /// <summary>
        /// deviceUpdate sends a string array of data to update devices on various changes.  Used mostly for actually changing things on the device and not for receiving data from the device.
        /// </summary>
        protected deviceUpdate _updateDevice;

        /// <summary>
        /// Provides a reference to interpret information for the device
        /// </summary>
        /// <param name="channelNumber">0-23 (24 analog outputs)</param>
        /// <param name="dspChanNum">0-31 Technically this is 0-23 but 0-31 in firmware - Undocumented</param>
        public NE2424MOutput(int channelNumber, int dspChanNum)
        {
            this._dspChanNum = dspChanNum;
            this._chanNum = channelNumber;
            _name = "Output " + (channelNumber + 1);
        }

        /// <summary>
        /// Event delegate for a whole device to update.  This method is used to send data and update a device as needed.
        /// </summary>
        public deviceUpdate updateDevice { get { return _updateDevice; } set { _updateDevice = value; } }

        /// <summary>
        /// SaveConfigToStream - Saves config of this channel to a stream
        /// </summary>
        /// <param name="stream">An open memory stream</param>
        public void SaveConfigToStream(Stream stream)
        {
            // The writer is flushed but not closed, so the caller's stream stays open and
            // positioned after the document.
            XmlTextWriter xw = new XmlTextWriter(stream, new System.Text.UTF8Encoding());
            xw.Formatting = Formatting.Indented;
            xw.WriteStartDocument();
            xw.WriteStartElement("Amp_In_Out");
            this.SaveConfigToXml(xw, 0);
            xw.WriteEndElement();
            xw.WriteEndDocument();
            xw.Flush();
        }

        /// <summary>
        /// LoadConfigFromStream - Used to load configuration from a stream
        /// </summary>
        /// <param name="stream">An open memory stream</param>
        /// <param name="SaveToDevice">When True the changes will be send to the device for updates, set to false if you do NOT want to send anything to the device.</param>
        /// <returns>True if there was no error</returns>
        public bool LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            bool result = false;
            XmlTextReader xr = new XmlTextReader(stream);
            xr.WhitespaceHandling = WhitespaceHandling.None;
            xr.MoveToContent();
            //This assumes the xml stream is positioned at exactly the node type/name.
            if (xr.Name == "Amp_In_Out")
            {
                LoadConfigFromXml(xr, SaveToDevice);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Saves the configuration of this channel to XML
        /// </summary>
        /// <param name="xmlOut">XMLTextWriter - An open/valid XMLTextWriter</param>
        /// <param name="level">Level: 0 = All, 1 = Device, 2 = Group, 3 = Preset, 4 = Preset Sub</param>
        public void SaveConfigToXml(XmlTextWriter xmlOut, int level)
        {
            // Levels 0-2 always write this output; level 3 never does; level 4 writes it only when
            // it is the selected sub-preset output.
            if (level < 3 || (level == 4 && SubPresetSelected))
            {
                xmlOut.WriteStartElement("AmpInOut");
                xmlOut.WriteAttributeString("Name", Name);
                xmlOut.WriteAttributeString("Mute", Mute.ToString());
                xmlOut.WriteAttributeString("SubPresetSelected", SubPresetSelected.ToString());
                xmlOut.WriteEndElement();
            }
        }

        /// <summary>
        /// Loads configuration from XML
        /// </summary>
        /// <param name="xmlIn">XMLTextReader - An open/valid XMLTextReader</param>
        /// <param name="SaveToDevice">When True the changes will be send to the device for updates, set to false if you do NOT want to send anything to the device.</param>
        /// <returns></returns>
        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool result = false;
            // The reader is advanced one node first, so the caller must leave it on the enclosing
            // element, as LoadConfigFromStream does with Amp_In_Out.
            xmlIn.Read();
            // Holding no_device_update while attributes are applied keeps the Name and Mute
            // setters from sending commands during a restore; it is always reset to false before
            // returning.
            no_device_update = !SaveToDevice;
            if (xmlIn.Name == "AmpInOut")
            {
                result = true;
                //Attributes include: Name, Mute, SubPresetSelected.
                string attr = xmlIn.GetAttribute("Name");
                if (attr != null)
                {
                    this.Name = attr;
                }
                attr = xmlIn.GetAttribute("Mute");
                if (attr != null)
                {
                    // bool.Parse throws on any text other than True or False, so a bad Mute
                    // attribute stops the load here and the flags after it are skipped.
                    this.Mute = bool.Parse(attr);
                }
                attr = xmlIn.GetAttribute("SubPresetSelected");
                if (attr != null)
                {
                    this.SubPresetSelected = bool.Parse(attr);
                }
            }
            // Only consumes an explicit end tag; the attribute-only element written by
            // SaveConfigToXml is self-closing and leaves nothing to read here.
            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "AmpInOut") xmlIn.ReadEndElement(); //<AmpInOut></AmpInOut>
            no_device_update = false;
            return result;
        }

        /// <summary>
        /// All outputs will return Output
        /// </summary>
        public override ChannelType channelType => ChannelType.Output;

        /// <summary>
        /// Defines the device access level for this channel
        /// </summary>
        public deviceAccess DeviceAccess { get { return this._access; } set { this._access = value; } }

        /// <summary>
        /// Holds the Input/Output name of the channel.<br/>
        /// Maximum of 20 characters<br/>
        /// Does not send to device<br/>
        /// Undocumented
        /// </summary>
        public override string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                // Only a real change is sent, so setting the same name again sends nothing.
                if (this._name != value)
                {
                    base.Name = value;
                    if (this._updateDevice != null && !no_device_update)
                    {
                        // The name goes out as a fixed 20-byte field after the 4-byte header;
                        // longer names are cut at 20 chars and shorter ones are padded with zeros,
                        // e.g. "Output 3" fills bytes 4-11 and zeros fill 12-23.
                        char[] name = _name.ToCharArray();
                        byte[] data = new byte[20 + 4];
                        data[0] = 4;
                        data[1] = 22;
                        data[2] = 0;

                        data[3] = (byte)_chanNum;
                        for (int x = 0; x < 20; x++)
                        {
                            if (x < name.Length)
                            {
                                // Each char is cast straight to a byte, so only the low 8 bits of
                                // non-Latin characters reach the device.
                                data[x + 4] = (byte)name[x];
                            }
                            else
                            {
                                data[x + 4] = 0;
                            }
                        }
                        this._updateDevice(data, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Input LeveldBu - Selected Output/Input level (set to the leftmost) on the meters.<br/>
        /// Unsolicited or by request.<br/>
        /// Undocumented.
        /// </summary>
        public virtual float InputLeveldBu
        {
            get
            {
                return this._lev;
            }
            set
            {
                // The meter event fires before the new level is stored, so handlers reading
                // InputLeveldBu at that moment see the previous value.
                onReceiveMeter?.Invoke();
                base.Level = value;
            }
        }

        /// <summary>
        /// Per Documentation - Mute command<br/>
        /// For Output Information Only.
        /// </summary>
        public override bool Mute
        {
            get
            {
                return base.Mute;
            }
            set
            {
                // The command is built before base.Mute changes, and base.Mute is still updated
                // when no device delegate is set or a restore is running.
                if (this.Mute != value)
                {
                    if (this._updateDevice != null && !no_device_update)
                    {
                        byte[] data = new byte[1 + 4];
                        data[0] = 0x02;
                        data[1] = 0x03;
                        // Byte 2 is left at zero, the same value processOption requires in replies
                        // for this channel.
                        data[3] = (byte)this._chanNum;
                        if (value)
                        {
                            data[4] = 1;
                        }
                        else
                        {
                            data[4] = 0;
                        }
                        this._updateDevice(data, UpdatePriority.Normal);
                    }
                    base.Mute = value;
                }
            }
        }

        /// <summary>
        /// Holds if this output (amp) is the current selected output
        /// </summary>
        public override bool SubPresetSelected
        {
            get { return this._subPresetSelected; }
            set
            {
                this._subPresetSelected = value;
                this.onSubPresetSelectedChange?.Invoke();
            }
        }

        public int forceMetersRequest { get { return _forceRequestMeters; } set { _forceRequestMeters = value; } }

        /// <summary>
        /// Meters are also requested while forceMetersRequest is above zero, even when the base
        /// class has no request pending.
        /// </summary>
        protected override bool _getMeters { get { return base._getMeters || _forceRequestMeters > 0; } }

        public bool hasMetersToGet()
        {
            return _getMeters;
        }

        /// <summary>
        /// Gets the meters for the output channel
        /// </summary>
        /// <param name="options">An array that will be filled with the options.</param>
        public virtual void channelGetMeters(List<byte[]> options)
        {
            if (_getMeters)
            {
                byte[] data = new byte[1 + 4];
                data[0] = 0x88;
                data[1] = 0x03;
                data[3] = (byte)this._chanNum;
                data[4] = 0;
                options.Add(data);
            }
        }

        /// <summary>
        /// On Selected Output<br/>
        /// This is an vertical meter on the left
        /// </summary>
        public virtual void clearMeters()
        {
            // Clearing uses -90, below the -80 floor a zero reading produces.
            this.InputLeveldBu = -90;
            this.Clip = false;
        }

        /// <summary>
        /// UNSOLICITED or by request<br/>
        /// Processes options that do not fit into another category<br/>
        /// OR if the device sent a command for a different channel.
        /// </summary>
        /// <param name="option"></param>
        public void processOption(byte[] option)
        {
            // Replies must have at least a 4-byte header, a zero in byte 2 and this channel's
            // number in byte 3; anything else is ignored, so one reply may be offered to every
            // output.
            if (option.Length >= 4 && option[2] == 0 && option[3] == (byte)this._chanNum)
            {
                switch (option[0])
                {
                    case 0x02:  //Is mute?
                        if (option.Length >= 5)
                        {
                            // Writing base.Mute directly stores the device state without echoing a
                            // mute command back.
                            base.Mute = option[4] > 0;
                        }
                        break;
                    case 0x04: //Name?
                        if (option.Length >= 24)
                        {
                            string name = "";
                            // Byte 1 counts two bytes beyond the name, so the name length is
                            // option[1] - 2, capped to the bytes present; e.g. option[1] = 22
                            // gives 20 chars.
                            int nameLength = Math.Min(option[1] - 2, option.Length - 4);
                            for (int x = 0; x < nameLength; x++)
                            {
                                name += Char.ToString((Char)option[4 + x]);
                            }
                            // Zero padding from the fixed-width field is stripped so the stored
                            // name matches what was typed.
                            base.Name = name.Trim().Trim('\0');
                        }
                        break;
                    case 0x88: //Meters
                        if (option.Length >= 10)
                        {
                            // Clip is updated for every meter reply, but a level is read only when
                            // byte 4 is zero, matching the zero sent in channelGetMeters.
                            this.Clip = option[5] != 0;
                            if (option[4] == 0) //This is an output/input meter.
                            {
                                float tempTest = GalraZo.floatExtended.fromByteArray(new byte[] { option[6], option[7], option[8], option[9] }, 0);
                                // A raw value of exactly zero would make Log10 return negative
                                // infinity, so it is pinned to -80 instead.
                                if (tempTest == 0f)
                                {
                                    this.InputLeveldBu = -80;
                                }
                                else
                                {
                                    //NE2424M Formula
                                    this.InputLeveldBu = (float)(20 * Math.Log10(tempTest) + 20);
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Gets all info for the sub preset output.<br/>
        /// Appends the list if query is needed.
        /// </summary>
        /// <param name="options">An array that will be filled with the options.</param>
        public virtual void deviceGetALLSubPresetOptions(List<byte[]> options)
        {
            if (this._subPresetSelected)
            {
                // Name and mute queries are sent only for the selected sub-preset output, each as
                // a 4-byte header with no payload.
                options.Add(new byte[] { 0x04, 0x02, 0, (byte)this._chanNum });
                options.Add(new byte[] { 0x02, 0x02, 0, (byte)this._chanNum });
            }
        }

        /// <summary>
        /// Gets all info for the output.<br/>
        /// Appends the list if query is needed.
        /// </summary>
        /// <param name="options">An array that will be filled with the options.</param>
        public virtual void deviceGetALLOptions(List<byte[]> options)
        {
            options.Add(new byte[] { 0x04, 0x02, 0, (byte)this._chanNum });
            options.Add(new byte[] { 0x02, 0x02, 0, (byte)this._chanNum });
        }

        public event delegateUIEvent onReceiveMeter;
    }
}
