using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions {
    /// <summary>
    /// Holds eight RD8C fader flags and eight remote level pot flags for one channel. Bypass is not
    /// supported, so Bypass always reads false and ignores writes.
    /// </summary>
    public class remoteGainFunc:dspFunc {
        public event Delegates.delegateUIEvent onRD8CAssignmentChange;
        public event Delegates.delegateUIEvent onRemoteLevelAssignmentChange;

        /// <summary>
        /// Each array has eight entries, and each entry maps to one bit of a message byte in
        /// getFuncParamOption. More than eight entries would need bits past the top of that byte.
        /// </summary>
        protected bool[] _rd8cAssigned = new bool[8];
        protected bool[] _remoteLevelAssigned = new bool[8];

        protected bool _AssignablePots = true;
        protected bool _AssignableRD8C = true;

        public const int REMOTE_GAIN_ATTEN_MAX = 80;

        /// <summary>
        /// Constructrs a Remote Gain Function for the specified dsp, redirecting all error
        /// messages to that same dsp
        /// </summary>
        /// <param name="dsp">The dsp that this function will belong to</param>
        public remoteGainFunc(DalvitraDSP dsp):base(dsp,"CYCLES_GAIN_REMOTE",null) {
            init();
        }

        public override string ShortName() {
            return "REMGAIN";
        }

        /// <summary>
        /// Initizes the function
        /// </summary>
        public void init() {
            _supportsBypass = false;
            titleString = "RemoteGain";
            resetValues();
        }

        public override void resetValues() {
            for( int i = 0; i < _rd8cAssigned.Length; i++ ) {
                _rd8cAssigned[i] = false;
            }

            for( int i = 0; i < _remoteLevelAssigned.Length; i++ ) {
                _remoteLevelAssigned[i] = false;
            }
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override Boolean Bypass {
            get { return false; }
            set { /* Does Nothing */ }
        }

        /// <summary>
        /// Sets/returns wheter the potensiometers are assignable remotely.
        /// </summary>
        public bool AssignablePots {
            get { return _AssignablePots; }
            set { _AssignablePots = value; }
        }

        /// <summary>
        /// Sets/returns wheter the RD8C volume faders can be assigned.
        /// </summary>
        public bool AssignableRD8C {
            get { return _AssignableRD8C; }
            set { _AssignableRD8C = value; }
        }

        /// <summary>
        /// Returns the current assignment status of the specified RD8C fader
        /// </summary>
        /// <param name="rd8cFader">the RD8C fader to return</param>
        /// <returns>True for assigned false for not assigned</returns>
        public Boolean getRD8CAssignment(Int32 rd8cFader) {
            // An index at or past the array length returns false instead of throwing.
            if( rd8cFader < _rd8cAssigned.Length ) {
                return _rd8cAssigned[rd8cFader];
            }
            return false;
        }

        /// <summary>
        /// Sets the status for the RD8C fader
        /// </summary>
        /// <param name="rd8cFader">the RD8C fader to set</param>
        /// <param name="Assigned">whether to assign or not</param>
        public void setRD8CAssignment(Int32 rd8cFader,Boolean Assigned) {
            if( rd8cFader < _rd8cAssigned.Length ) {
                // The device update and the change event fire only when the flag actually changes.
                // The linked value notification below fires on every valid call, even when nothing
                // changed.
                if( Assigned != _rd8cAssigned[rd8cFader] ) {
                    _rd8cAssigned[rd8cFader] = Assigned;
                    sendFuncParamUpdate();

                    if( onRD8CAssignmentChange != null )
                        onRD8CAssignmentChange();
                }

                onLinkedValueChange(this);
            }
        }

        /// <summary>
        /// Sets the status for all RD8C faders
        /// </summary>
        /// <param name="Assigned">All values are assigned or not</param>
        private void setRD8CAssignments(Boolean[] Assigned) {
            // Applies values that came from the device, so it does not call sendFuncParamUpdate.
            // Entries past eight are ignored, and a shorter array leaves the remaining flags
            // untouched.
            for( int i = 0; i < Assigned.Length; i++ ) {
                if( i < _rd8cAssigned.Length ) {
                    _rd8cAssigned[i] = Assigned[i];
                }
            }

            if( onRD8CAssignmentChange != null )
                onRD8CAssignmentChange();

            onLinkedValueChange(this);
        }

        /// <summary>
        /// Returns the current assignment status of the specified remote level pot
        /// </summary>
        /// <param name="remoteLevel">the remote pot level to return</param>
        /// <returns>True for assigned false for not assigned</returns>
        public Boolean getRemoteLevelAssignment(Int32 remoteLevel) {
            if( remoteLevel < _remoteLevelAssigned.Length ) {
                return _remoteLevelAssigned[remoteLevel];
            }
            return false;
        }

        /// <summary>
        /// Sets the status for the specified remote level pot
        /// </summary>
        /// <param name="remoteLevel">the pot level to set</param>
        /// <param name="Assigned">whether to assign or not</param>
        public void setRemoteLevelAssignment(Int32 remoteLevel,Boolean Assigned) {
            // Unlike setRD8CAssignment, this single pot setter does not raise onLinkedValueChange.
            if( remoteLevel < _remoteLevelAssigned.Length ) {
                if( Assigned != _remoteLevelAssigned[remoteLevel] ) {
                    _remoteLevelAssigned[remoteLevel] = Assigned;
                    sendFuncParamUpdate();

                    if( onRemoteLevelAssignmentChange != null )
                        onRemoteLevelAssignmentChange();
                }
            }
        }

        /// <summary>
        /// Sets the status for all remote pots
        /// </summary>
        /// <param name="Assigned">All values are assigned or not</param>
        private void setRemoteLevelAssignments(Boolean[] Assigned) {
            // Extra entries are ignored and missing ones leave the current flags as they are. No
            // device update is sent from here.
            for( int i = 0; i < Assigned.Length; i++ ) {
                if( i < _remoteLevelAssigned.Length ) {
                    _remoteLevelAssigned[i] = Assigned[i];
                }
            }

            if( onRemoteLevelAssignmentChange != null )
                onRemoteLevelAssignmentChange();

            onLinkedValueChange(this);
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override CalmeVanConstants.DSPFUNCTIONTYPES type {
            get { return CalmeVanConstants.DSPFUNCTIONTYPES.REMOTEGAIN; }
            internal set { }
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SaveConfigToStream(Stream stream,System.Text.Encoding encoding) {
            XmlTextWriter xmlOut = new XmlTextWriter(stream,encoding);
            xmlOut.Formatting = System.Xml.Formatting.Indented;

            xmlOut.WriteStartDocument();
                xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
                xmlOut.WriteComment(" Modifying this generated file will render it invalid ");

                xmlOut.WriteStartElement("Remote_Gain_Function");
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
            xmlOut.WriteStartElement("Remote_Gain_Function");
            SaveToXml(xmlOut,1);           
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut,int level) {
            xmlOut.WriteStartElement("RemoteGain");
            // Level 0 is a full save that records the block and the window position. Copies (level
            // 1) leave them out so a paste keeps the target's own position.
            if( level == 0 ) {
                xmlOut.WriteAttributeString("Block",_block.ToString());
                xmlOut.WriteAttributeString("WindowLocX",ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY",ctrlLocation.Y.ToString());
            }

            // Settings are written only for a block with a non-negative number.
            if( block >= 0 ) {
                //Save the link group only if we're not copying
                if( level <= 0 ) {
                    xmlOut.WriteAttributeString("LinkGroup",linkGroup.ToString());
                }

                for( int i = 0; i < _rd8cAssigned.Length; i++ ) {
                    // The attribute names RD8C0..RD8C7 and RearLevel0..RearLevel7 must match the
                    // names LoadConfigFromXml reads back.
                    xmlOut.WriteAttributeString("RD8C" + i.ToString() ,_rd8cAssigned[i].ToString());
                }

                for( int i = 0; i < _remoteLevelAssigned.Length; i++ ) {
                    xmlOut.WriteAttributeString("RearLevel" + i.ToString(),_remoteLevelAssigned[i].ToString());
                }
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

            if( xmlReader.Name == "Remote_Gain_Function" ) {
                LoadConfigFromXml(xmlReader,SaveToDevice);
            }            
        }

        /// <summary>
        /// See base class
        /// </summary>
        public override Boolean LoadConfigFromXml(XmlTextReader xmlIn,bool SaveToDevice) {
            Boolean retValue = false;
            // The caller leaves the reader on the wrapper element. This Read steps onto the
            // RemoteGain element whose attributes are read below.
            xmlIn.Read(); //This is very importent line moves the reader to the next node

            if( xmlIn.Name == "RemoteGain" ) {
                retValue = true;
                // While this is true, parameter changes made during the load are not sent to the
                // device when SaveToDevice is false.
                no_device_update = !SaveToDevice;

                String blockString = xmlIn.GetAttribute("Block");
                if( blockString != null ) {
                    try {
                        // Block text that is not a number is ignored and the current block stays.
                        // The window coordinates below have no such guard and throw on bad text.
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
                    // Forced on so that each of the sixteen setters below does not send its own
                    // device message. A single combined update is sent afterwards.
                    no_device_update = true;
                    for( int i = 0; i < _rd8cAssigned.Length; i++ ) {
                        blockString = xmlIn.GetAttribute("RD8C" + i.ToString());
                        if( blockString != null )
                            setRD8CAssignment(i,Boolean.Parse(blockString));
                    }

                    for( int i = 0; i < _remoteLevelAssigned.Length; i++ ) {
                        blockString = xmlIn.GetAttribute("RearLevel" + i.ToString());
                        if( blockString != null )
                            setRemoteLevelAssignment(i,Boolean.Parse(blockString));
                    }

                    //Save the group last so we dont update the things we just did
                    no_device_update = !SaveToDevice;
                    blockString = xmlIn.GetAttribute("LinkGroup");
                    if( blockString != null ) {
                        linkGroup = Int32.Parse(blockString);
                    }
                    // Cleared before the final send, otherwise sendFuncParamUpdate would be
                    // suppressed.
                    no_device_update = false;
                    //then update all of hte ones we just did
                    if( SaveToDevice )
                        sendFuncParamUpdate();
                }
            }

            // Also cleared when the element name did not match, so the flag never stays set after
            // a load.
            no_device_update = false;
            return retValue;
        }

        /// <summary>
        /// comapres two remoteGainFunc. RD8CAssignments will be the only factor affecting the equality test as we consider
        /// all the other functions to be unique and not compareable
        /// </summary>
        /// <param name="func">the function to compare with</param>
        /// <returns>true for the same function. false for not the same function</returns>
        public override bool compare(dspFunc func) {
            bool retValue = true;

            // Only the fader flags are compared. The cast throws InvalidCastException if func is
            // not a remoteGainFunc.
            for( int i = 0; i < 8; i++ ) {
                if( ((remoteGainFunc)func).getRD8CAssignment(i) != getRD8CAssignment(i) )
                    retValue = false;
            }

            return retValue;
        }

        internal override byte[] getFuncParamOption() {
            byte[] remoteGainConfig = new byte[8];

            int i;

            // Bytes 0 to 4 form the message header: two fixed bytes, then the channel type, the
            // channel and the function type.
            remoteGainConfig[0] = 0x81;
            remoteGainConfig[1] = 0x06;
            remoteGainConfig[2] = (byte)ChannelType;
            remoteGainConfig[3] = (byte)IO_channel;
            remoteGainConfig[4] = (byte)type;
            // Bypass always returns false here, so byte 5 is always 0.
            if( Bypass ) {
                remoteGainConfig[5] = 0x01;
            } else {
                remoteGainConfig[5] = 0x00;
            }

            remoteGainConfig[6] = 0x00;
            remoteGainConfig[7] = 0x00;

            // Byte 7 is a bitmask of assigned faders, with bit i for fader i. For example, faders
            // 0 and 2 assigned give 1 + 4 = 5.
            for( i = 0; i < _rd8cAssigned.Length; i++ ) {
                if( _rd8cAssigned[i] )
                    remoteGainConfig[7] += (byte)Math.Pow(2,(double)i);
            }

            // When pots are not assignable, byte 6 stays 0 whatever the stored pot flags are.
            if( _AssignablePots ) {
                for( i = 0; i < _remoteLevelAssigned.Length; i++ ) {
                    if( _remoteLevelAssigned[i] )
                        remoteGainConfig[6] += (byte)Math.Pow(2,(double)i);
                }
            }

            return remoteGainConfig;
        }

        internal override void processOption(byte[] option) {
            int i;

            // Only messages for this function's command, channel and channel type are applied. Any
            // others are ignored.
            if( option.Length >= 7 && option[4] == (byte)CalmeVanConstants.COMMANDS.UPLOAD_DSP_CONFIG_REMOTE_LVL &&
                option[3] == _io_channel && option[2] == (byte)this.ChannelType ) {

                setBypass(option[5] != 0x00);

                bool[] RD8CAssignments = new Boolean[_rd8cAssigned.Length];

                for( i = 0; i < _rd8cAssigned.Length; i++ ) {
                    // Bit i of byte 7 becomes fader i. For example, 0x05 assigns faders 0 and 2.
                    RD8CAssignments[i] = (option[7] & (Byte)Math.Pow(2,(Double)i)) != 0;
                }

                setRD8CAssignments(RD8CAssignments);

                // When pots are not assignable, byte 6 is ignored and the stored pot flags stay
                // unchanged.
                if( _AssignablePots ) {
                    Boolean[] RemoteAssignments = new Boolean[_remoteLevelAssigned.Length];
                    for( i = 0; i < _remoteLevelAssigned.Length; i++ ) {
                        RemoteAssignments[i] = (option[6] & (Byte)Math.Pow(2,(Double)i)) != 0;
                    }

                    setRemoteLevelAssignments(RemoteAssignments);
                }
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

            // Eight fader rows, 11 units apart, sit below the title row. Labels go at x 16 and
            // values at x 140.
            if( _AssignableRD8C ) {
                g.DrawString("RD8C Level 1:",titleFont,pntbrush,16 + hOffset,15 + vOffset);
                g.DrawString("RD8C Level 2:",titleFont,pntbrush,16 + hOffset,26 + vOffset);
                g.DrawString("RD8C Level 3:",titleFont,pntbrush,16 + hOffset,37 + vOffset);
                g.DrawString("RD8C Level 4:",titleFont,pntbrush,16 + hOffset,48 + vOffset);
                g.DrawString("RD8C Level 5:",titleFont,pntbrush,16 + hOffset,59 + vOffset);
                g.DrawString("RD8C Level 6:",titleFont,pntbrush,16 + hOffset,70 + vOffset);
                g.DrawString("RD8C Level 7:",titleFont,pntbrush,16 + hOffset,81 + vOffset);
                g.DrawString("RD8C Level 8:",titleFont,pntbrush,16 + hOffset,92 + vOffset);

                g.DrawString(_rd8cAssigned[0] ? "Assigned": "Not Assigned",titleFont,pntbrush,140 + hOffset,15 + vOffset);
                g.DrawString(_rd8cAssigned[1] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,26 + vOffset);
                g.DrawString(_rd8cAssigned[2] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,37 + vOffset);
                g.DrawString(_rd8cAssigned[3] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,48 + vOffset);
                g.DrawString(_rd8cAssigned[4] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,59 + vOffset);
                g.DrawString(_rd8cAssigned[5] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,70 + vOffset);
                g.DrawString(_rd8cAssigned[6] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,81 + vOffset);
                g.DrawString(_rd8cAssigned[7] ? "Assigned" : "Not Assigned",titleFont,pntbrush,140 + hOffset,92 + vOffset);
            }

            g.DrawString("Remote Gain Block",titleFont,pntbrush,140 + hOffset,0 + vOffset);

            // Both are created on every call, so they are disposed here to release the GDI
            // handles.
            pntbrush.Dispose();
            titleFont.Dispose();
        }
    }
}
