/*
 * Represents one amplifier DSP input or output and mirrors its name, mute and meter readings with
 * the device. Property setters send option byte arrays through the updateDevice delegate, and
 * processOption applies replies addressed to this channel's type and number. The no_device_update
 * flag suppresses those sends while settings load from XML, so a file can update only the local
 * copy. deviceGetALLOptions and channelGetMeters add queries to a caller's list; in every message
 * built here byte 1 equals the array length minus two.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalraZo;
using CalmeVan.Delegates;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace CalmeVan.Dalvitra_Devices.Amp
{
    public class AmpDSPInOut : DalvitraChannel
    {
        protected CalmeVan.Delegates.deviceUpdate _updateDevice;
        /// <summary>
        /// True only during LoadConfigFromXml, and only when the caller asked not to write the
        /// loaded values to the device.
        /// </summary>
        protected bool no_device_update = false;

        public event delegateUIEvent onReceiveMeter;

        public AmpDSPInOut(int channelNumber, ChannelType type, int dspChanNum)
        {
            _dspChanNum = dspChanNum;
            _chanNum = channelNumber;
            _inOut = type;

            // Default names are one-based: channel 0 becomes "Input 1" or "Output 1".
            if (_inOut == ChannelType.Input)
                _name = "Input " + (channelNumber + 1);
            else
                _name = "Output " + (channelNumber + 1);
        }

        public deviceUpdate updateDevice
        {
            get { return _updateDevice; }
            set { _updateDevice = value; }
        }

        #region Setup Saving Methods
        public void SaveConfigToStream(Stream stream)
        {

            XmlTextWriter xmlOut = new XmlTextWriter(stream, new UTF8Encoding());
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            // Wraps the single AmpInOut element in an Amp_In_Out root, which LoadConfigFromStream
            // checks for.
            xmlOut.WriteStartElement("Amp_In_Out");

            SaveConfigToXml(xmlOut, 0);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public bool LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            bool opResult = false;
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            // MoveToContent skips the declaration so Name is the root element; any other root
            // leaves the channel untouched and returns false.
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Amp_In_Out")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice);
                opResult = true;
            }
            return opResult;
        }

        public void SaveConfigToXml(XmlTextWriter xmlOut, int level)
        {
            // Writes the element only for levels below 3; deeper levels produce nothing.
            if (level < 3)
            {
                xmlOut.WriteStartElement("AmpInOut");
                xmlOut.WriteAttributeString("Name", Name);
                xmlOut.WriteAttributeString("Mute", Mute.ToString());
                xmlOut.WriteEndElement();
            }
        }

        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool opAccepted = false;
            // Advances one node, from the Amp_In_Out root onto the AmpInOut child written by
            // SaveConfigToXml.
            xmlIn.Read();

            no_device_update = !SaveToDevice;

            // Check for file type
            if (xmlIn.Name == "AmpInOut")
            {
                string attribute;
                opAccepted = true;
                attribute = xmlIn.GetAttribute("Name");
                if (attribute != null)
                    Name = attribute;

                attribute = xmlIn.GetAttribute("Mute");
                if (attribute != null)
                    Mute = bool.Parse(attribute);
            }

            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "AmpInOut")
                xmlIn.ReadEndElement();

            // Cleared before returning so later property changes reach the device again.
            no_device_update = false;
            return opAccepted;

        }

        #endregion

        public deviceAccess DeviceAccess
        {
            get { return _access; }
            set { _access = value; }
        }

        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    setName(value);
                    // The local name changes first; the message goes out only with a delegate
                    // attached and outside an XML load.
                    if (_updateDevice != null && !no_device_update)
                    {
                        char[] valarr = _name.ToCharArray();
                        byte[] option = new byte[4 + 20];
                        option[0] = 0x04;
                        option[1] = 22;
                        option[2] = (byte)_inOut;
                        option[3] = (byte)_chanNum;
                        // Packs the name into a fixed 20-byte field: longer names are cut to 20
                        // characters, shorter ones padded with zeros, and each char keeps only its
                        // low 8 bits; e.g. "Main" fills bytes 4 to 7 and zeros 8 to 23.
                        for (int i = 0; i < 20; i++)
                        {
                            if (i < valarr.Length)
                                option[4 + i] = (byte)valarr[i];
                            else
                                option[4 + i] = 0;
                        }

                        _updateDevice(option, UpdatePriority.Normal);
                    }
                }
            }
        }

        protected virtual void setName(string value)
        {
            base.Name = value;
        }

        public virtual float InputLeveldBu
        {
            set
            {                
                // Subscribers are notified before base.Level receives the new value.
                if (onReceiveMeter != null)
                    onReceiveMeter();
                base.Level = value;
            }
            get { return _lev; }
        }

        public override bool Mute
        {
            get
            {
                return base.Mute;
            }
            set
            {
                // Nothing is sent or stored when the value is unchanged; otherwise the device
                // message goes out before local state changes.
                if (base.Mute != value)
                {
                    if (_updateDevice != null && !no_device_update)
                    {
                        byte[] option = new byte[5];
                        option[0] = 0x02;
                        option[1] = 0x03;
                        option[2] = (byte)_inOut;
                        option[3] = (byte)_chanNum;
                        if (value)
                            option[4] = 0x01;
                        else
                            option[4] = 0x00;

                        _updateDevice(option, UpdatePriority.Normal);
                    }
                    base.Mute = value;
                }
            }
        }

        public bool hasMetersToGet()
        {
            return _getMeters;
        }

        public virtual void channelGetMeters(List<byte[]> options)
        {
            if (_getMeters)
            {
                byte[] option = new byte[5];
                option[0] = 0x88;
                option[1] = 0x03;
                option[2] = (byte)_inOut;
                option[3] = (byte)_chanNum;
                option[4] = 0x00; //ANALOG
                options.Add(option);
            }
        }

        public virtual void clearMeters()
        {
            // Puts the meter at -90 and clears clip; the setter still raises onReceiveMeter.
            InputLeveldBu = -90;
            Clip = false;
        }

        public void processOption(byte[] option)
        {
            // Every handled reply must carry this channel's type at index 2 and number at index 3.
            if (option.Length >= 4 &&
                option[2] == (byte)_inOut &&
                option[3] == (byte)_chanNum)
            {
                switch (option[0])
                {
                    case 0x02:
                        if (option.Length >= 5)
                            Mute = (option[4] > 0);
                        break;
                    case 0x04:
                        if (option.Length >= 24)
                        {
                            string tmp_Name = "";
                            // Reads byte 1 minus 2 characters from index 4, e.g. 22 gives 20;
                            // whitespace is trimmed first and then the NUL padding.
                            for (int i = 0; i < option[1] - 2; i++)
                                tmp_Name += Char.ToString((Char)option[4 + i]);
                            // setName stores the name without sending the 0x04 message back.
                            setName(tmp_Name.Trim().Trim(new Char[] { '\0' }));
                        }
                        break;
                    case 0x88:
                        {
                            if (option.Length >= 10)
                            {
                                // Clip comes from byte 5 for any meter type; only type 0 at byte 4
                                // has its level in bytes 6 to 9 read here.
                                Clip = option[5] > 0;
                                if (option[4] == 0)
                                {	// Analog 
                                    float f = floatExtended.fromByteArray(new byte[] { option[6], option[7], option[8], option[9] }, 0);
                                    // Converts the linear value to dB and adds 20: a reading of 1
                                    // gives 20 dBu and 0.1 gives 0 dBu, while an exact zero, which
                                    // has no logarithm, is shown as -80.
                                    if (f == 0)
                                        InputLeveldBu = -80;
                                    else
                                        InputLeveldBu = (float)(20 * Math.Log10(f) + 20);
                                }
                            }
                        } break;
                }
            }
        }

        public virtual void deviceGetALLOptions(List<byte[]> options)
        {
            // Queries for the current name and mute state; the replies come back through
            // processOption.
            options.Add(new byte[4]{0x04,
							0x02,
							(byte)_inOut,
							(byte)_chanNum});
            options.Add(new byte[4]{0x02,
							0x02,
							(byte)_inOut,
							(byte)_chanNum});
        }
    }
}
