/*
 * Reads and writes presets on an Ethernet device through the sub-preset message exchange, and
 * turns a preset's options into a readable report. A read sends one request and collects options,
 * starting at byte 30, from every reply packet. A write sends one or more set messages, either
 * produced by the device or built here from an option list, checks each acknowledgement and feeds
 * the reply's options back to the device. The report path reads preset presetNumber + 1, decodes
 * each option by its first byte into system or channel entries, and passes the finished report to
 * a callback.
 */
using GalraZo;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;
using System;
using System.Collections.Generic;
using System.Linq;
using static CalmeVan.CalmeVanConstants;

namespace CalmeVan
{
    public sealed class DalvitraSubPresetServer
    {
        /// <summary>
        /// All get and set traffic in this class goes through this service.
        /// </summary>
        private readonly ISocketService socketService;

        public DalvitraSubPresetServer(ISocketService socketService)
        {
            this.socketService = socketService;
        }

        /// <summary>
        /// The device builds the request, and multiple reply packets are accepted. The callback
        /// runs once per packet and appends that packet's options, so the returned list accumulates
        /// the options from every reply in arrival order.
        /// </summary>
        public List<byte[]> SendSubPresetGetMessage(DalvitraEthDevice device, int presetNumber, int messageNum)
        {
            var opts = new List<byte[]>();
            int received = 0;

            byte[] message = device.getSubPresetRequestMessages(presetNumber, messageNum);
            socketService.SendGetMessage(
                message,
                device,
                out received,
                singleResponse: false,
                processOptions: (reply, recvd)=> { opts.AddRange(DalvitraIPServer.ExtractOptions(reply, 30, recvd)); });

            return opts;
        }

        /// <summary>
        /// Sends the device-built save messages one at a time. A reply is a NAK unless its first 10
        /// bytes echo the message and byte 28 equals 1. Any received reply resets a FAILED status
        /// to CONNECTED and passes the reply's options from byte 30 to the device as non-meter
        /// data.
        /// </summary>
        internal void SendSubPresetSave(DalvitraEthDevice device, bool append, int presetNumber, int messageNum)
        {
            int received = 0;

            foreach(byte[] message in device.getSubPresetMessages(append, presetNumber, messageNum))
            {
                byte[] response = socketService.SendSetMessage(
                    message,
                    device,
                    out received,
                    singleResponse: true,
                    processAck: (byte[] reply)=> {
                        bool bNAK = false;
                        for (int i = 0; i < 10; ++i)
                            if (reply[i] != message[i])
                                bNAK = true;
                        if (reply[28] != 1)
                            bNAK = true;
                        return bNAK;
                    });
                if (received > 0)
                {
                    if (device.deviceAccess.status == STATUSTYPES.FAILED)
                        device.deviceAccess.status = STATUSTYPES.CONNECTED;
                    device.processOptions(DalvitraIPServer.ExtractOptions(response, 30, received), meter: false);
                }
            }
        }

        /// <summary>
        /// Follows the same send, acknowledgement and reply handling as SendSubPresetSave, but the
        /// messages are built here from the given options by _createMessages, with append fixed to
        /// false.
        /// </summary>
        internal void SendSubPresetSaveFromOpts(DalvitraEthDevice device, bool append, int presetNumber, int messageNum, List<byte[]> opts)
        {
            int received = 0;

            foreach(byte[] message in _createMessages(device, opts, messageNum, false, presetNumber))
            {
                byte[] response = socketService.SendSetMessage(message, device, out received, singleResponse: true, processAck: delegate (byte[] reply)
                {
                    bool bNAK = false;
                    for (int i = 0; i < 10; ++i)
                        if (reply[i] != message[i])
                            bNAK = true;
                    if (reply[28] != 1)
                        bNAK = true;
                    return bNAK;
                });
                if (received > 0)
                {
                    if (device.deviceAccess.status == STATUSTYPES.FAILED)
                        device.deviceAccess.status = STATUSTYPES.CONNECTED;
                    device.processOptions(DalvitraIPServer.ExtractOptions(response, 30, received), meter: false);
                }
            }
        }

        /// <summary>
        /// Lays out each packet as follows: bytes 0-3 hold 0x7F, bytes 4-9 the MAC address, bytes
        /// 10-17 the user name, bytes 18-25 the password, bytes 26-27 the message number, byte 28
        /// the command, byte 29 the preset number, and the options from byte 30 on, terminated by
        /// OPT_END.
        /// </summary>
        private List<byte[]> _createMessages(DalvitraEthDevice device, List<byte[]> options, int _messageNum, bool append, int presetNumber)
        {

            // in the case where the size returned is greater than the max message size, lets 
            // break it up into smaller messages, and return a whole array of messages
            List<byte[]> messages = new List<byte[]>();

            // Options are appended while the write position is below 200, so a packet can pass 200
            // by the length of its last option. For example, 50-byte options fill positions 30,
            // 80, 130 and 180, ending at 230, and the packet is 231 bytes with OPT_END.
            byte[] msg = new byte[1050];            // More than enough..dont know for certain what the max size is
            int index;
            int optIDX = 0;


            // sending to ALL
            for (index = 0; index < 4; index++)
                msg[index] = (byte)0x7F;

            // Copy Our Mac Address
            for (index = 0; index < 6; index++)
                msg[index + 4] = (byte)device.MacAddress[index];


            // Put our Username in
            string temp = device.deviceAccess.loggedInUser.name;
            char[] tempArr = temp.ToCharArray();
            // Names are truncated to 8 characters and zero-padded. Each char is cast to a byte,
            // which keeps only its low 8 bits.
            for (index = 0; index < 8; index++)
            {
                if (index < temp.Length)
                    msg[index + 10] = (byte)tempArr[index];
                else
                    msg[index + 10] = (byte)0x00;
            }

            // Put our Password in
            temp = device.deviceAccess.loggedInUser.pw;
            tempArr = temp.ToCharArray();
            for (index = 0; index < 8; index++)
            {
                if (index < temp.Length)
                    msg[index + 18] = (byte)tempArr[index];
                else
                    msg[index + 18] = (byte)0x00;
            }

            // Message Number
            msg[26] = (byte)(_messageNum / 256);
            msg[27] = (byte)(_messageNum % 256);
            ++_messageNum;
            if (_messageNum >= 65000)
                _messageNum = 0;


            // Device Command (Set Preset)
            if (append)
                msg[28] = (byte)0x84;
            else
                msg[28] = (byte)0x83;

            // The byte cast keeps the low 8 bits, so preset numbers above 255 wrap.
            msg[29] = (byte)presetNumber;

            do
            {
                // Each packet reuses header bytes 0-29 of the shared buffer and overwrites the
                // option area from byte 30. Leftover bytes from an earlier, longer packet are not
                // sent, because only the first index bytes are copied.
                index = 30;

                // Populate our message with the options
                if (options != null)
                    if (options.Count > 0)
                        while (optIDX < options.Count && index < 200)
                        {
                            // A null entry is skipped but still advances optIDX, so it does not
                            // stall the loop.
                            byte[] opt = options[optIDX++];
                            if (opt != null)
                                foreach (byte o in opt)
                                    msg[index++] = o;
                        }
                // Termination
                msg[index++] = OPT_END;

                byte[] final_msg = new byte[index];
                for (int x = 0; x < index; ++x)
                    final_msg[x] = msg[x];
                messages.Add(final_msg);

                msg[28] = (byte)0x84;


                // With null options the result is a single header-only packet ending in OPT_END.
                // An empty list gives the same single packet, because the loop condition fails
                // after the first pass.
                if (options == null)
                    return messages;

            } while (optIDX < options.Count);

            return messages;
        }

        /// <summary>
        /// Maps each byte to the char of the same code and joins them; Trim then strips whitespace
        /// only from the two ends.
        /// </summary>
        private string bytesToTrimmedString(IEnumerable<byte> opt)
        {
            return opt.Aggregate("", (s, b) => s + ((char)b).ToString()).Trim();
        }

        internal void GenerateSubPresetReport(DalvitraEthDevice device, int presetNumber, delegateSubPresetCallback callback, int messageNum)
        {
            DalvitraSubPresetReport report;

            try
            {
                // If the report cannot be constructed, the method returns quietly and the callback
                // is never invoked.
                report = new DalvitraSubPresetReport(device, presetNumber);
            }
            catch
            {
                return;
            }

            List<byte[]> reply;
            // The device is asked for presetNumber + 1, so a report for preset 0 reads device
            // preset 1. The message number is passed through unchanged.
            reply = SendSubPresetGetMessage(device, presetNumber + 1, messageNum);

            // Options of one byte or less carry no data and are dropped before decoding.
            var subpresetOpts = reply.Where(opt => opt.Length > 1);
            
            foreach (byte[] opt in subpresetOpts)
            {
                byte opcode = opt[0];
                // Channel and group default to 0 for options too short to hold them.
                byte Channel_Num = (opt.Length > 2) ? opt[2] : (byte)0;
                byte Group_Num = (opt.Length > 3) ? opt[3] : (byte)0;
                switch (opcode)
                {
                    case 0x01:  // Users
                        // Each continue skips an option too short for the bytes its case reads,
                        // and decoding moves on to the next option.
                        if (opt.Length <= 3) continue;
                        report.AddSystemPath("User Name/Password", "User #" + opt[2]);
                        break;

                    case 0x02:  // Channel Mute
                        if (opt.Length <= 4) continue;
                        report.AddChannelPath(Channel_Num, Group_Num, (opt[4] > 0) ? "Muted" : "UnMuted");
                        break;

                    case 0x04: // Channel names
                        // A channel name needs at least 22 bytes; the name text starts at byte 4
                        // and also labels the channel in the report.
                        if (opt.Length < 22) continue;
                        {
                            string s = bytesToTrimmedString(opt.Skip(4));
                            report.AddChannelPath(Channel_Num, Group_Num, "Channel Name = " + s);
                            report.NameTheChannel(Channel_Num, Group_Num, s);
                        }
                        break;

                    case 0x06: // Amplifier Power
                        if (opt.Length <= 3) continue;
                        // Option 0x06 reads byte 2 == 0 as Standby, while option 0x0D further down
                        // reads byte 2 == 0 as Normal.
                        report.AddSystemPath("Amplifier", "Power = " + ((opt[2] == 0x00) ? "Standby" : "Normal"));
                        break;

                    case 0x07: // Front Panel Controls
                        if (opt.Length < 3) continue;
                        report.AddSystemPath("Front Panel Controls = " + ((opt[2] == 0) ? "Disabled" : "Enabled"));
                        break;

                    case 0x08: // Link Groups
                        if (opt.Length <= 3) continue;
                        report.AddSystemPath("Link Group", "Group", opt[2].ToString());
                        break;

                    case 0x09: // Amp Attenuation & Polarity
                        if (opt.Length <= 4) continue;
                        report.AddChannelPath(Channel_Num, Group_Num, "Amplifier Attenuation and Polarity");
                        break;

                    case 0x0c:   // Remote Controls
                        if (opt.Length < 3) continue;
                        report.AddSystemPath("Rear Panel Controls = " + ((opt[2] == 0) ? "Disabled" : ("Enabled")));
                        break;

                    case 0x0d: // Standby Power
                        if (opt.Length <= 3) continue;
                        report.AddSystemPath("Amplifer", "Power = " + (((opt[2] == 0)) ? "Normal" : "Standby"));
                        break;

                    case 0x0E: // Power Up Delay
                        report.AddSystemPath("Amplifier", "Power Up Delay");
                        break;

                    case 0x0F: // Amp Input CONFIGURATION
                        report.AddSystemPath("Amplifier", "Input Configuration");
                        break;

                    case 0x10: // VCA Levels
                        report.AddSystemPath("Digital VCA", "Levels");
                        break;

                    case 0x11: // VCA Link Groups
                        report.AddSystemPath("Digital VCA", "Link Groups");
                        break;

                    case 0x12: // VCA Names
                        report.AddSystemPath("Digital VCA", "Names");
                        break;

                    case 0x14:
                        if (opt.Length <= 3) continue;
                        // Byte 2 selects the field: 0 is Name, 1 is Location and 2 is Contact. Any
                        // other value adds no entry.
                        switch (opt[2])
                        {
                            case 0x02:
                                report.AddSystemPath("CobraNet", "Contact");
                                break;
                            case 0x01:
                                report.AddSystemPath("CobraNet", "Location");
                                break;
                            case 0x00:
                                report.AddSystemPath("CobraNet", "Name");
                                break;
                        }
                        break;

                    case 0x15:  // Cobranet Conductor
                        report.AddSystemPath("CobraNet", "Conductor Settings");
                        break;

                    case 0x16:  // Cobranet RX Bundle
                        if (opt.Length <= 3) continue;
                        // Bundle numbers are shown one-based, so byte 2 = 0 is reported as bundle
                        // "1".
                        report.AddSystemPath("CobraNet", "Receiver", "Bundle Settings", (opt[2] + 1).ToString());
                        break;

                    case 0x17:  // Cobranet RX Map
                        if (opt.Length <= 3) continue;
                        // Receiver maps are reported on channel 1 and transmitter maps on channel
                        // 0, with the group taken from byte 2.
                        report.AddChannelPath(1, opt[2], "CobraNet", "Receiver", "Map Settings");
                        break;

                    case 0x1A:  // Cobranet TX Bundle
                        if (opt.Length <= 3) continue;
                        report.AddSystemPath("CobraNet", "Transmitter", "Bundle Settings", (opt[2] + 1).ToString());
                        break;

                    case 0x1B:  // Cobranet TX Map
                        if (opt.Length <= 3) continue;
                        report.AddChannelPath(0, opt[2], "CobraNet", "Transmitter", "Map Settings");
                        break;



                    case 0x18: //input source select
                        // Only options longer than 4 bytes with byte 2 == 1 are reported. Byte 4
                        // picks the text, for example 0x10 gives "AES/EBU w/ Analog Backup", and
                        // the entry goes to channel 1 with the group from byte 3.
                        if (opt.Length > 4 && opt[2] == 1)
                        {
                            string s;
                            switch (opt[4])
                            {
                                case 0x00:
                                    s = "Input Source = None";
                                    break;
                                case 0x01:
                                    s = "Input Source = Analog";
                                    break;
                                case 0x02:
                                    s = "Input Source = AES/EBU";
                                    break;
                                case 0x10:
                                    s = "Input Source = AES/EBU w/ Analog Backup";
                                    break;
                                case 0x03:
                                    s = "Input Source = Network Audio";
                                    break;
                                case 0x11:
                                    s = "Input Source = Network Audio w/ Analog Backup";
                                    break;
                                case 0x20:
                                    s = "Input Source = Auto";
                                    break;
                                default:
                                    s = "Input Source = Other";
                                    break;
                            }
                            report.AddChannelPath(1, opt[3], s);
                        }
                        break;

                    case 0x64:
                        report.AddSystemPath("Network", "IP Address");
						break;
					
                    case 0x65:
                        report.AddSystemPath("Network", "Subnet Mask");
						break;
					
                    case 0x66:
                        report.AddSystemPath("Network", "Gateway Address");
						break;
						
                    case 0x67:
                        report.AddSystemPath("Network", "Broadcast Address");
						break;
						
                    case 0x6a:
                        if (opt.Length < 3) continue;
                        report.AddSystemPath("Network", "DHCP " + ((opt[2]==0) ? "Disabled" : "Enabled"));
                        break;

                    case 0x6b:
                        report.AddSystemPath("CobraNet", "IP Address");
                        break;

                    case 0x6E: // Device Name
                        // Device name and device group need at least 23 bytes; their text starts
                        // at byte 2.
                        if (opt.Length < 23) continue;
                        report.AddSystemPath("Device Name = " + bytesToTrimmedString(opt.Skip(2)));
                        break;

                    case 0x6F: // Device Group
                        if (opt.Length < 23) continue;
                        report.AddSystemPath("Device Group = " + bytesToTrimmedString(opt.Skip(2)));
                        break;

                    case 0x73:
                        report.AddSystemPath("Default Security Settings");
                        break;

                    case 0x81:  // Get DSP Param
                    case 0x83:  // Set DSP Param
                    case 0x84:  // Set DSP Param with No Copy to Backup
                        {
                            if (opt.Length < 6) continue;

                            // The DSP type is read from byte 5 for 0x84 options and from byte 4
                            // otherwise.
                            byte DSP_Type = opt[(opcode == 0x84) ? 5 : 4];
                            string DSP_Name = null;

                            switch (DSP_Type)
                            {
                                case 0x03: DSP_Name = "Auto Leveler"; break;
                                case 0x1F: DSP_Name = "Brick Wall Limiter"; break;
                                case 0x11: DSP_Name = "Base (Short) Delay"; break;
                                case 0x12: DSP_Name = "Extra (Long) Delay"; break;
                                case 0x04: DSP_Name = "Ducker"; break;
                                case 0x0b: DSP_Name = "Mixer EQ"; break;
                                case 0x17: DSP_Name = "Gain"; break;
                                case 0x06: DSP_Name = "Gate"; break;
                                case 0x01: DSP_Name = "28 Band Graphic EQ"; break;
                                case 0x20: DSP_Name = "31 Band Graphic EQ"; break;
                                case 0x0f: DSP_Name = "High Pass Filter"; break;
                                case 0x05: DSP_Name = "Compressor/Limiter"; break;
                                case 0x10: DSP_Name = "Low Pass Filter"; break;
                                case 0x1a: DSP_Name = "Meter"; break;
                                case 0x13: DSP_Name = "Input Mixer"; break;
                                case 0x21: DSP_Name = "WR5 Atten"; break;
                                case 0x23: DSP_Name = "MultiBand Limiter"; break;
                                case 0x0A: DSP_Name = "10 Band Parametric EQ"; break;
                                case 0x07: DSP_Name = "2 Band Parametric EQ"; break;
                                case 0x08: DSP_Name = "4 Band Parametric EQ"; break;
                                case 0x09: DSP_Name = "6 Band Parametric EQ"; break;
                                case 0x0C: DSP_Name = "15 Band Parametric EQ"; break;
                                case 0x22: DSP_Name = "Remote Controlled Gain"; break;
                                case 0x02: DSP_Name = "Signal Generator"; break;
                                case 0x25: DSP_Name = "Preamp"; break;
                                case 0x2A: DSP_Name = "FIR filter"; break;

                                case 0x78: case 0x79: case 0x7a: case 0x7b:
                                case 0x7c: case 0x7d: case 0x7e: case 0x7f:
                                    DSP_Name = ""; // this block does not require setting any block parameters
                                    break;

                                case 0x24: DSP_Name = "Feedback Suppressor"; break;

                                case 0x66: case 0x67: case 0x68: case 0x69: case 0x6a: case 0x6b:
                                case 0x6c: case 0x6d: case 0x6e: case 0x6f: case 0x70: case 0x71:
                                    DSP_Name = "";  // this block cannot be configured
                                    break;

                                case 0x64:
                                    DSP_Name = "";  // this parameter does not configure a block
                                    break;

                                case 0x63:
                                    DSP_Name = "";  // this parameter does not configure a block
                                    break;

                                case 0x76:
                                    DSP_Name = "";  // deprecated block
                                    break;

                                case 0x00:
                                    DSP_Name = "None";
                                    break;
                            }

                            // A null name means the type is not in the table, and the raw bytes
                            // are listed as decimals under "Internal DSP". An empty name adds no
                            // entry. For a known name, only 0x81 and 0x84 options add an entry,
                            // for example a 0x84 option with byte 4 = 2 and byte 5 = 0x05 gives
                            // "Block", "3 = Compressor/Limiter".
                            if (DSP_Name == null)
                            {
                                string desc = String.Join(" ", opt);
                                report.AddChannelPath(Channel_Num, Group_Num, "Internal DSP", desc);
                            }
                            else if (DSP_Name != "")
                            {
                                switch (opt[0])
                                {
                                    case 0x81:// Get DSP Param
                                        report.AddChannelPath(Channel_Num, Group_Num, DSP_Name + " Parameters");
                                        break;
                                    case 0x84:// Set DSP Param
                                        report.AddChannelPath(Channel_Num, Group_Num, "Block", (opt[4] + 1) + " = " + DSP_Name);
                                        break;
                                }
                            }
                        }
                        break;

                    case 0x86:   // Enable parameters that change automatically when stereo link state changes
                        if (opt.Length < 5) continue;
                        // Byte 4 == 0 means processing is enabled.
                        report.AddChannelPath(Channel_Num, Group_Num, opt[4] == 0 ? "DSP Processing Enabled" : "DSP Processing Disabled");
                        break;

                    case 0x8c:  // Set the RD8c 
                        // The entry is always placed on channel 0, with the group taken from byte
                        // 3.
                        report.AddChannelPath(0, (byte)Group_Num, opt[4] == 00 ? "RD8C Not Assigned to Mixer" : "RD8C Assigned to Mixer");
                        break;

                    case 0x03: // end of message
                    case 0x30: // Logic Contact State
                    case 0x89:
                    case 0x8a: // the flash processors
                    case 0xaa: // Convert to Factory Protea i4i8 if size not zero
                    case 0xf9: // Analog Input Test
                    case 0xFC: // Flag Down
                        // These opcodes are recognised but add nothing to the report.
                        break;

                    default:
                        // Unknown opcodes are listed with their bytes joined as decimals, so the
                        // option {0x40, 0x01} reads "64 1".
                        report.AddSystemPath("Internal Item", String.Join(" ", opt));
                        break;
                }
            }
            // The callback runs once, after every option has been decoded, and only when the
            // report was constructed.
            callback(report);
        }
    }
}
