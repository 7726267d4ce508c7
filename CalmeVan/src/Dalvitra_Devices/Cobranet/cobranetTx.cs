/*
 * Models one CobraNet transmitter channel: a bundle number kept within 0..0xFFFF, a sub-bundle
 * sample size, and a bundle size derived from the current cnMode and that sample size. Public
 * setters store a new value through the inner setters, which raise the UI events, and then raise
 * onCNTxDeviceUpdate with the transmitter number. Device replies (processOption) and loads with
 * SaveToDevice false call the inner setters directly, so they raise only the UI events.
 * getCobranetTxOption and deviceGetAllOptions build the byte options for the device, and the XML
 * methods save and restore the bundle and format.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.Cobranet
{
    public class CobranetTx
    {
        public enum SUB_BUNDLE_FORMAT
        {
            SUB_BUNDLE_FORMAT_16B_48K_513MS		= 0x00044000,
            SUB_BUNDLE_FORMAT_20B_48K_513MS		= 0x00054000,
            SUB_BUNDLE_FORMAT_24B_48K_513MS		= 0x00064000,

            SUB_BUNDLE_FORMAT_16B_96K_513MS		= 0x00144000,
            SUB_BUNDLE_FORMAT_20B_96K_513MS		= 0x00154000,
            SUB_BUNDLE_FORMAT_24B_96K_513MS		= 0x00164000,

            SUB_BUNDLE_FORMAT_16B_48K_223MS		= 0x00042000,
            SUB_BUNDLE_FORMAT_20B_48K_223MS		= 0x00052000,
            SUB_BUNDLE_FORMAT_24B_48K_223MS		= 0x00062000,

            SUB_BUNDLE_FORMAT_16B_96K_223MS		= 0x00142000,
            SUB_BUNDLE_FORMAT_20B_96K_223MS		= 0x00152000,
            SUB_BUNDLE_FORMAT_24B_96K_223MS		= 0x00162000,

            SUB_BUNDLE_FORMAT_16B_48K_113MS		= 0x00041000,
            SUB_BUNDLE_FORMAT_20B_48K_113MS		= 0x00051000,
            SUB_BUNDLE_FORMAT_24B_48K_113MS		= 0x00061000,

            SUB_BUNDLE_FORMAT_16B_96K_113MS		= 0x00141000,
            SUB_BUNDLE_FORMAT_20B_96K_113MS		= 0x00151000,
            SUB_BUNDLE_FORMAT_24B_96K_113MS		= 0x00161000,
        }

        /// <summary>
        /// Each value becomes the sample-format byte (byte 5) of the transmit option; DEFAULT has
        /// the same value as 24B.
        /// </summary>
        public enum SUB_BUNDLE_SIZE
        {
            SUB_BUNDLE_SIZE_16B = 4,
            SUB_BUNDLE_SIZE_20B = 5,
            SUB_BUNDLE_SIZE_24B = 6,
            SUB_BUNDLE_SIZE_DEFAULT = 6
        }

        /// <summary>
        /// Inclusive range enforced by the Bundle setter and by LoadConfigFromXml before a bundle
        /// is stored; 0xFFFF is the largest value that fits the two bundle bytes of the option.
        /// </summary>
        public const int MAX_BUNDLE = 0xFFFF;
        public const int MIN_BUNDLE = 0x0000;
        public const int SUB_BUNDLES = 8;

        /*---------------------------------CobraNet Tx Chanel Class---------------------------------------------*/


        protected int _bundle;
        protected int _transmitterNum;
        protected SUB_BUNDLE_SIZE _subBundleFormatSize = SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_24B;
        protected int _bundleSize = 7;  //initializing to the value for 513 at 48 bits
        /// <summary>
        /// Read by updateBundleSize; assigning this field does not recompute BundleSize, so
        /// updateBundleSize must be called after a mode change.
        /// </summary>
        public Cobranet.COBRANET_MODE cnMode = Cobranet.COBRANET_MODE.unknown;

        /// <summary>
        /// onBundleChange and onFormatChange fire whenever the inner setters run, whatever the
        /// source of the value; onCNTxDeviceUpdate fires only from the public Bundle and
        /// subBundleFormatSize setters.
        /// </summary>
        public event delegateUIEvent onBundleChange;
        public event delegateUIEvent onFormatChange;
        public event delegateChanUIEvent onCNTxDeviceUpdate;
        public event delegateUIEvent onBundleSizeChange;

        public CobranetTx(int transmitterNumber)
        {
            _transmitterNum = transmitterNumber;
        }

        /// <summary>
        /// Transmitter numbers 0 to 3 map to letters A to D; any other number gives the plain
        /// "Transmitter".
        /// </summary>
        public override string ToString()
        {
            string Name = "Transmitter";
            switch (_transmitterNum)
            {
                case 0: Name = "Transmitter A";
                    break;
                case 1: Name = "Transmitter B";
                    break;
                case 2: Name = "Transmitter C";
                    break;
                case 3: Name = "Transmitter D";
                    break;
                default: break;
            }
            return Name;
        }
        public int TransmitterNumber
        {
            get { return _transmitterNum; }
        }


        public int Bundle
        {
            get { return _bundle; }
            // Values are clamped before the change check, e.g. 70000 becomes 65535 and -5 becomes
            // 0, so setting the limit that is already stored raises no events.
            set
            {
                if (value > MAX_BUNDLE) value = MAX_BUNDLE;
                if (value < 0) value = 0;
                if (value != _bundle)
                {
                    setBundle(value);
                    if (onCNTxDeviceUpdate != null)
                        onCNTxDeviceUpdate(TransmitterNumber);
                }
            }
        }
        /// <summary>
        /// Stores without clamping or a change check and raises only onBundleChange, so callers
        /// must keep the value in range.
        /// </summary>
        protected void setBundle(int value)
        {
            _bundle = value;
            if (onBundleChange != null)
                onBundleChange();
        }

        public SUB_BUNDLE_SIZE subBundleFormatSize
        {
            get { return _subBundleFormatSize; }
            // Setting the current size does nothing; a real change recomputes BundleSize before
            // onFormatChange fires, and onCNTxDeviceUpdate fires last.
            set
            {
                if (value != _subBundleFormatSize)
                {
                    setBundleFormatSize(value);
                    if (onCNTxDeviceUpdate != null)
                        onCNTxDeviceUpdate(TransmitterNumber);
                }
            }
        }

        private void setBundleFormatSize(SUB_BUNDLE_SIZE value)
        {
            _subBundleFormatSize = value;
            updateBundleSize();
            if (onFormatChange != null)
                onFormatChange();
        }


        public int BundleSize { get { return _bundleSize; } }

        /// <summary>
        /// The first three modes give 8 for every sample size; the next two give 7 for 24-bit and 8
        /// otherwise; _96k_8x8x32x8x8_5ms gives 5, 4 or 3 for 16, 20 or 24 bits. Any other mode,
        /// including unknown, gives 0, so the initial 7 drops to 0 on the first call in that case.
        /// onBundleSizeChange fires only when the result differs, e.g. going from 20B to 24B in
        /// that last mode changes 4 to 3 and fires it.
        /// </summary>
        public void updateBundleSize()
        {
            int newBundleSize = 0;
            switch (cnMode)
            {
                case Cobranet.COBRANET_MODE._48k_8x8x32x8x8_2_66ms:
                case Cobranet.COBRANET_MODE._96k_8x8x8x8x8_1_33ms:
                case Cobranet.COBRANET_MODE._48k_8x8x16x8x8_1_33ms:
                    //sub_bundle is 8
                    newBundleSize = 8;
                    break;
                case Cobranet.COBRANET_MODE._48k_8x8x64x8x8_5ms:
                case Cobranet.COBRANET_MODE._96k_8x8x16x8x8_2_66ms:
                    //24 = 7x32 16 is 8x32 sub
                    newBundleSize = (subBundleFormatSize == SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_24B) ? 7 : 8;
                    break;
                case Cobranet.COBRANET_MODE._96k_8x8x32x8x8_5ms:
                    switch (subBundleFormatSize)
                    {
                        case SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_16B: newBundleSize = 5;
                            break;
                        case SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_20B: newBundleSize = 4;
                            break;
                        case SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_24B: newBundleSize = 3;
                            break;
                    }
                    break;
            }

            if (newBundleSize != _bundleSize)
            {
                _bundleSize = newBundleSize;
                if (onBundleSizeChange != null)
                    onBundleSizeChange();
            }
        }
        /// <summary>
        /// Layout: command, WRITE, transmitter number, bundle big-endian, then the sample-size
        /// value; e.g. bundle 300 with 24B puts 0x01, 0x2C and 6 in bytes 3 to 5.
        /// </summary>
        public virtual byte[] getCobranetTxOption()
        {
            byte[] opt = new byte[6];
            opt[0] = (byte)CalmeVanConstants.OPT_COBRANET_TX;			 //command
            opt[1] = (byte)OptionsCommands.WRITE;					//write request
            opt[2] = (byte)TransmitterNumber;								//TX Channel
            opt[3] = (byte)((Bundle >> 8) & 0xFF);	//bundle MSB
            opt[4] = (byte)(Bundle & 0xFF);				//bundle LSB
            opt[5] = (byte)_subBundleFormatSize;			//sample format
            return opt;
        }

        /// <summary>
        /// Accepts only options of at least six bytes whose command byte and transmitter byte match
        /// this object. Only bytes 3 and 4 are read, as a big-endian bundle (0x01, 0x2C gives 300),
        /// and they are stored through setBundle, so no device update is raised.
        /// </summary>
        public virtual void processOption(byte[] option)
        {
            if (option.Length < 6)
                return;
            if (option[2] != TransmitterNumber)
                return;
            if (option[0] != (byte)CalmeVanConstants.OPT_COBRANET_TX)
                return;
            if (option.Length >= 6)
            {
                setBundle((option[3] << 8) + option[4]);
            }
        }

        /// <summary>
        /// Adds a three-byte request for this transmitter: command byte, 0x01, transmitter number.
        /// </summary>
        public virtual void deviceGetAllOptions(List<byte[]> options)
        {
            byte[] opt;
            opt = new byte[3];
            opt[0] = (byte)CalmeVanConstants.OPT_COBRANET_TX;		// command
            opt[1] = (byte)0x01;
            opt[2] = (byte)_transmitterNum;							//TX Channel
            options.Add(opt);
        }




        public void SaveConfigToFile(string filename)
        {
            SaveConfigToFile(filename, new UTF8Encoding());
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one before writing.
        /// </summary>
        public void SaveConfigToFile(string filename, Encoding encoding)
        {
            FileStream file = new FileStream(filename, FileMode.Create);
            SaveConfigToStream(file, encoding);
            file.Close();
        }

        /// <summary>
        /// Writes a complete document with a CobraNetTransmitter root holding one CobraNetTx
        /// element; it flushes but leaves the stream open for the caller.
        /// </summary>
        public void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("CobraNetTransmitter");

            SaveConfigToXml(xmlOut);

            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }


        /// <summary>
        /// Same output as SaveConfigToStream without the two header comments, passing level 1; the
        /// stream stays open.
        /// </summary>
        public virtual void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("CobraNetTransmitter");
            SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public virtual void CopyToStream(Stream stream, Encoding encoding, int level)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("CobraNetTransmitter");
            SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public virtual void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            SaveToXml(xmlOut, 0);
        }

        /// <summary>
        /// The bundle is written as a decimal string and the size by its enum name, the form that
        /// LoadConfigFromXml matches. This implementation writes the same element at every level.
        /// </summary>
        public virtual void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("CobraNetTx");
            xmlOut.WriteAttributeString("Bundle", _bundle.ToString());
            xmlOut.WriteAttributeString("Format", _subBundleFormatSize.ToString());

            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// A missing file returns without changing anything; other open or parse errors propagate.
        /// </summary>
        public void LoadConfigFromFile(string filename, bool SaveToDevice)
        {
            try
            {
                FileStream file = new FileStream(filename, FileMode.Open);
                LoadConfigFromStream(file, SaveToDevice);
                file.Close();
            }
            catch (FileNotFoundException)
            {
                return;
            }
        }

        public virtual void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            // Whitespace is skipped so that, once LoadConfigFromXml is entered on the root, its
            // single Read lands on the CobraNetTx child rather than on the indentation that
            // SaveConfigToStream writes.
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "CobraNetTransmitter")
                LoadConfigFromXml(xmlIn, SaveToDevice);
            else
                return;
        }

        /// <summary>
        /// Reads one node ahead when the reader is not on "CobraNetTx". When SaveToDevice is true, the
        /// Bundle and Format setters can both raise device-update events. Format names that are not recognized are
        /// ignored, and a non-numeric Bundle throws.
        /// </summary>
        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool ret = false;

            if (xmlIn.Name != "CobraNetTx")
                xmlIn.Read();

            if (xmlIn.Name == "CobraNetTx")
            {
                ret = true;
                string value;
                value = xmlIn.GetAttribute("Bundle");
                if (value != null)
                {
                    // With SaveToDevice the public setter clamps and raises onCNTxDeviceUpdate;
                    // otherwise the value is clamped here and stored without it, and "70000"
                    // stores 65535 either way.
                    if (SaveToDevice)
                        Bundle = int.Parse(value);
                    else
                        setBundle(Math.Max(MIN_BUNDLE, Math.Min(MAX_BUNDLE, int.Parse(value))));
                }

                value = xmlIn.GetAttribute("Format");
                if (value != null)
                {
                    // Only the three names produced by SaveToXml are matched, with the same device
                    // or local-only split as the bundle; storing a format also recomputes
                    // BundleSize.
                    switch (value)
                    {
                        case "SUB_BUNDLE_SIZE_16B":
                            if (SaveToDevice) subBundleFormatSize = SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_16B;
                            else setBundleFormatSize(SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_16B);
                            break;
                        case "SUB_BUNDLE_SIZE_20B":
                            if (SaveToDevice) subBundleFormatSize = SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_20B;
                            else setBundleFormatSize(SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_20B);
                            break;
                        case "SUB_BUNDLE_SIZE_24B":
                            if (SaveToDevice) subBundleFormatSize = SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_24B;
                            else setBundleFormatSize(SUB_BUNDLE_SIZE.SUB_BUNDLE_SIZE_24B);
                            break;
                    }
                }
            }

            // If the reader is on a Cobranet end tag, it is consumed here, moving the reader past
            // it.
            if ((xmlIn.NodeType == XmlNodeType.EndElement) && (xmlIn.Name == "Cobranet"))
                xmlIn.ReadEndElement();

            return ret;
        }
    }
}
