/*
 * Holds one attenuation setting between 0 and 99 for a DSP block and moves it between the UI, XML
 * files and the device. Every local change goes through setWR5Atten, which clamps the value,
 * raises onWR5gainChange and notifies linked functions. The public setter then also pushes a
 * parameter packet built by getFuncParamOption, while processOption applies packets coming from
 * the device without sending one back. XML loading sets no_device_update around the value writes
 * so that at most one update is sent at the end.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions {
    public class wr5AttenFunc : dspFunc {
        public event Delegates.delegateUIEvent onWR5gainChange;

        /// <summary>
        /// Always kept within WR5_ATTEN_MAX (0) and WR5_ATTEN_ZERO (99) by setWR5Atten, so it fits
        /// in one byte of the device packet.
        /// </summary>
        protected int _wr5Atten = WR5_ATTEN_DEFAULT;

        /// <summary>
        /// The upper clamp bound, despite the name; WR5_ATTEN_MAX below is the lower bound.
        /// </summary>
        public const int WR5_ATTEN_ZERO = 99;
        public const int WR5_ATTEN_MAX = 0;
        public const int WR5_ATTEN_DEFAULT = 99;

        /// <summary>
        /// Constructrs a remote Attenuation output Function for the specified dsp
        /// </summary>
        public wr5AttenFunc(DalvitraDSP dsp)
            : base(dsp, "CYCLES_GAIN_WR_REMOTE",null ) {
            init();
        }

        public override string ShortName() {
            return "WRGAIN";
        }

        /// <summary>
        /// Initizes the function
        /// </summary>
        public void init() {
            _supportsBypass = false;
            titleString = "WR5Atten";
            resetValues();
        }

        public override void resetValues() {
            _wr5Atten = WR5_ATTEN_DEFAULT;
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override Boolean Bypass {
            // Always false, so byte 5 of the packet built by getFuncParamOption is always 0x00.
            get { return false; }
            set { /* Does nothing */ }
        }

        /// <summary>
        /// Sets/gets the WR5 Level
        /// </summary>
        public int WR5_Atten {
            get { return _wr5Atten; }
            set {
                // The check uses the unclamped value, so assigning 150 while the field is already
                // 99 still clamps to 99, raises the events and sends an update.
                if( value != _wr5Atten ) {
                    setWR5Atten(value);
                    sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Clamps, stores, then notifies; for example 120 becomes 99 and -3 becomes 0. Sends
        /// nothing to the device itself.
        /// </summary>
        private void setWR5Atten(int atten) {
            if( atten > WR5_ATTEN_ZERO )
                atten = WR5_ATTEN_ZERO;

            if( atten < WR5_ATTEN_MAX )
                atten = WR5_ATTEN_MAX;

            _wr5Atten = atten;

            if( onWR5gainChange != null )
                onWR5gainChange();

            onLinkedValueChange(this);
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type {
            get { return CalmeVanConstants.DSPFUNCTIONTYPES.WR5ATTEN; }
            internal set { }
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SaveConfigToStream(Stream stream,System.Text.Encoding encoding) {
            // Writes a full standalone document with header comments, delegating the body to the
            // base class SaveConfigToXml.
            XmlTextWriter xmlOut = new XmlTextWriter(stream,encoding);
            xmlOut.Formatting = System.Xml.Formatting.Indented;

            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");

            xmlOut.WriteStartElement("WR5_Atten_Function");
            SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();

            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void CopyToStream(Stream stream,System.Text.Encoding encoding) {
            XmlTextWriter xmlOut = new XmlTextWriter(stream,encoding);
            xmlOut.Formatting = System.Xml.Formatting.Indented;

            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("WR5_Atten_Function");
            // Level 1 marks a copy, so SaveToXml leaves out Block, window position and LinkGroup
            // and a paste does not take over the source's block or link group.
            SaveToXml(xmlOut,1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut,int level) {
            xmlOut.WriteStartElement("WR5_Atten");
            if( level == 0 ) {
                xmlOut.WriteAttributeString("Block",_block.ToString());
                xmlOut.WriteAttributeString("WindowLocX",ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY",ctrlLocation.Y.ToString());
            }

            // A function with no block (negative) writes an empty WR5_Atten element with no value.
            if( block >= 0 ) {
                //Save the link group only if we're not copying
                if( level <= 0 ) {
                    xmlOut.WriteAttributeString("LinkGroup",linkGroup.ToString());
                }

                xmlOut.WriteAttributeString("WR5Atten",_wr5Atten.ToString());
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void LoadConfigFromStream(Stream stream,bool SaveToDevice) {
            XmlTextReader xmlReader = new XmlTextReader(stream);

            xmlReader.WhitespaceHandling = WhitespaceHandling.None;
            xmlReader.MoveToContent();

            if( xmlReader.Name == "WR5_Atten_Function" ) {
                LoadConfigFromXml(xmlReader,SaveToDevice);
            }
        }

        /// <summary>
        /// See base classs
        /// </summary>
        public override Boolean LoadConfigFromXml(XmlTextReader xmlIn,bool SaveToDevice) {
            Boolean retValue = false;
            // Steps from the wrapper element onto the WR5_Atten child; without it the name check
            // below fails and nothing loads.
            xmlIn.Read(); //This is very importent line moves the reader to the next node

            if( xmlIn.Name == "WR5_Atten" ) {
                retValue = true;
                no_device_update = !SaveToDevice;

                String blockString = xmlIn.GetAttribute("Block");
                if( blockString != null ) {
                    try {
                        // A malformed Block is ignored and the previous block kept, but malformed
                        // window coordinates or attenuation throw FormatException out of this
                        // method.
                        block = Int32.Parse(blockString);
                    } catch( FormatException ) { }
                }

                blockString = xmlIn.GetAttribute("WindowLocX");
                if( blockString != null ) {
                    ctrlLocation.X = Int32.Parse(blockString);
                }

                blockString = xmlIn.GetAttribute("WindowLocY");
                if( blockString != null ) {
                    ctrlLocation.Y = Int32.Parse(blockString);
                }

                if( block >= 0 ) {
                    // Held true while the attenuation is applied so that no device update is sent
                    // for each value.
                    no_device_update = true;
                    blockString = xmlIn.GetAttribute("WR5Atten");
                    if( blockString != null ) {
                        setWR5Atten(Int32.Parse(blockString));
                    }

                    //Save the group last so we dont update the things we just did
                    no_device_update = !SaveToDevice;
                    blockString = xmlIn.GetAttribute("LinkGroup");
                    if( blockString != null ) {
                        linkGroup = Int32.Parse(blockString);
                    }
                    no_device_update = false;
                    //then update all of hte ones we just did
                    if( SaveToDevice )
                        sendFuncParamUpdate();
                }
            }


            // Reset on every path, including when the element name does not match, in which case
            // false is returned.
            no_device_update = false;
            return retValue;
        }

        /// <summary>
        /// comparess two wr5AttenFuncs. WR5_Atten will be the only factor that will affect the
        /// the equality test
        /// </summary>
        /// <param name="func">the function to compare with</param>
        /// <returns>true for the same function. false for not the same function</returns>
        public override bool compare(dspFunc func) {
            // The cast throws InvalidCastException if func is a different function type; only the
            // attenuation is compared.
            return ((wr5AttenFunc)func).WR5_Atten == WR5_Atten;
        }

        internal override byte[] getFuncParamOption() {
            // Layout: two fixed header bytes, channel type, IO channel, function type, bypass
            // flag, then the attenuation in byte 6.
            byte[] wr5Config = new byte[7];

            wr5Config[0] = 0x81;
            wr5Config[1] = 0x05;
            wr5Config[2] = (byte)ChannelType;
            wr5Config[3] = (byte)IO_channel;
            wr5Config[4] = (byte)type;

            if( Bypass ) {
                wr5Config[5] = 0x01;
            } else {
                wr5Config[5] = 0x00;
            }

            wr5Config[6] = (byte)_wr5Atten;

            return wr5Config;
        }

        internal override void processOption(byte[] option) {
            // Applied only when the command byte, IO channel and channel type all match this
            // function; shorter or foreign packets are ignored.
            if( option.Length >= 7 && option[4] == (byte)CalmeVanConstants.COMMANDS.UPLOAD_DSP_CONFIG_WR5_ATTEN &&
                option[3] == _io_channel && option[2] == (byte)this.ChannelType ) {

                setBypass(option[5] != 0x00);

                // A byte from 0 to 255 arrives here; for example 200 is clamped to 99. No update
                // is sent back to the device.
                setWR5Atten(option[6]);
            }
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void Print(PrintPageEventArgs ev,Int32 vOffset,Int32 hOffset) {
            Graphics g = ev.Graphics;
            Brush pntbrush = new SolidBrush(Color.Black);
            Font titleFont = new Font("Times New Roman",10);

            g.DrawString("Block Type:",titleFont,pntbrush,16 + hOffset,0 + vOffset);
            g.DrawString("Level:",titleFont,pntbrush,16 + hOffset,15 + vOffset);
            g.DrawString(_wr5Atten.ToString(),titleFont,pntbrush,140 + hOffset,15 + vOffset);
            g.DrawString("WR5 Atten Block",titleFont,pntbrush,140 + hOffset,0 + vOffset);

            g.DrawString("Link Group:",titleFont,pntbrush,16 + hOffset,45 + vOffset);
            // A negative link group prints as "None".
            g.DrawString(_linkGroup >= 0 ? _linkGroup.ToString() : "None",titleFont,pntbrush,140 + hOffset,45 + vOffset);

            pntbrush.Dispose();
            titleFont.Dispose();
        }

    }
}
