/*
 * Saves a device's working settings and numbered presets to an XML file and loads such a file back
 * into the device, talking to it over UDP one datagram at a time. Saving asks the device which
 * options make up a preset, turns them into get requests, sends each with retries and writes the
 * options found in the replies as text under one element per preset. Loading walks the file node
 * by node, turns each Option element back into bytes and sends them as set messages, clearing the
 * target preset first. Both paths report progress through frmStat and set
 * device.deviceAccess.status to FAILED when exchanges run out of retries or hit listed socket
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using System.Linq;
using ethHelper;
using CalmeVan;

namespace CalmeVan
{
    static class bulkParaeterServer
    {
        /// <summary>
        /// The file holds the working preset as Number 0 followed by presets 1 to
        /// device.numPresets, which is the layout BulkPresetLoad expects. There is no catch here,
        /// so exceptions reach the caller after the finally block has closed the XML and the status
        /// window.
        /// </summary>
        public static void BulkPresetSave(String filename, DalvitraEthDevice device, DalvitraIPServer ipServer, DalvitraSubPresetServer subPreServer, frmPresetStatus frmStat)
        {
            List<byte[]> options = new List<byte[]>();

            //open file stream
            List<byte[]> deviceOptions = new List<byte[]>();
            XmlTextWriter xmlOut = new XmlTextWriter(filename, new UTF8Encoding());
            xmlOut.Formatting = Formatting.Indented;

            try
            {
                xmlOut.WriteStartDocument();
                xmlOut.WriteStartElement("Protea_NE_Bulk_Dump");
                xmlOut.WriteAttributeString("Device_Type", device.DeviceType.ToString());

                // Filled once and reused for the working preset and for every numbered preset that
                // goes through bulkGetParameterMsg.
                device.deviceGetPresetOptions(deviceOptions);

                xmlOut.WriteStartElement("Working_Preset");
                xmlOut.WriteAttributeString("Number", "0");
                xmlOut.WriteAttributeString("Name", device.workingPresetName);
                // Number 0 marks the working settings, and BulkPresetLoad treats Number 0 the same
                // way.
                options = bulkGetParameterMsg(deviceOptions, device, ipServer, 0);
                bulkSaveOptionsToXml(options, xmlOut);
                xmlOut.WriteEndElement();

                // File numbers start at 1, but getPresetName takes a zero-based index, so preset 1
                // is named from getPresetName(0).
                for (int i = 1; i <= device.numPresets; i++)
                {
                    frmStat.LabelText = "Preset " + i + " Saving";
                    xmlOut.WriteStartElement("Preset");
                    xmlOut.WriteAttributeString("Number", i.ToString());
                    xmlOut.WriteAttributeString("Name", device.getPresetName(i - 1));
                    if (device.subPresetSupported == true)
                    {
                        // Devices with sub-presets are read through the sub-preset server instead
                        // of get messages; for preset 3 the value passed is 3 * 1000 + 236 = 3236.
                        options = subPreServer.SendSubPresetGetMessage(device, i, (i * 1000) + 236);
                        bulkSaveOptionsToXml(options, xmlOut);
                    }
                    else
                    {
                        options = bulkGetParameterMsg(deviceOptions, device, ipServer, i);
                        bulkSaveOptionsToXml(options, xmlOut);
                    }
                    xmlOut.WriteEndElement();
                }
            }
            finally
            {
                // Closes the root Protea_NE_Bulk_Dump element opened at the start of the try
                // block.
                xmlOut.WriteEndElement();
                xmlOut.WriteEndDocument();
                xmlOut.Flush();
                xmlOut.Close();
                frmStat.closeWindow();
            }
        }

        /// <summary>
        /// Writes one Option element per byte array in list order, as text from EthHelper.ToString,
        /// which parseXML turns back into bytes with EthHelper.GetBytes; an empty list writes
        /// nothing, leaving the preset element empty.
        /// </summary>
        private static void bulkSaveOptionsToXml(List<byte[]> options, XmlTextWriter xmlOut)
        {
            foreach (byte[] op in options)
            {
                xmlOut.WriteStartElement("Option");
                xmlOut.WriteString(EthHelper.ToString(op, true));
                xmlOut.WriteEndElement();
            }
        }

        /// <summary>
        /// Returns an empty list for an unconfigured device, so that preset is saved without
        /// options. Otherwise makeGetMessages builds the requests, each request is sent in turn,
        /// and the options from every answered reply are appended in order.
        /// </summary>
        private static List<byte[]> bulkGetParameterMsg(List<byte[]> options, DalvitraEthDevice device, DalvitraIPServer ipServer, int presetNum)
        {
            if (device.deviceAccess.status == CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
                return new List<byte[]>();

            List<byte[]> retVal = new List<byte[]>();
            List<byte[]> optionsToSend = device.makeGetMessages(options);

            int replyCnt;
            foreach (byte[] message in optionsToSend)
            {
                byte[] data = bulkSendGetMsg(message, device, ipServer, out replyCnt);
                // replyCnt is the length of the last datagram received for this request, even one
                // that failed the echo check, and stays 0 when nothing arrived.
                if (replyCnt > 0)
                {
                    // ExtractOptions is given the reply buffer, offset 14 and the received length;
                    // a null result adds nothing.
                    List<byte[]> tempData = DalvitraIPServer.ExtractOptions(data, 14, replyCnt);
                    if (tempData != null)
                        retVal.AddRange(tempData);
                }
            }

            return retVal;

        }

        /// <summary>
        /// Sends one get request and waits for a matching reply, returning the whole receive buffer
        /// whatever the outcome; the caller reads only replyCnt bytes of it. With no IP address or
        /// an unconfigured device, nothing is sent and a zeroed buffer comes back with replyCnt 0.
        /// </summary>
        private static byte[] bulkSendGetMsg(byte[] message, DalvitraEthDevice device, DalvitraIPServer _ipServer, out int replyCnt)
        {
            //Socket conversation
            Socket socket = null;
            bool repeat = true;
            int repeatCounter = 0;
            // A larger datagram cannot fit, and ReceiveFrom then raises socket error 10040, which
            // the handler below treats as a failure.
            int MAX_DATA_SIZE = 1500;
            byte[] receiveData = new byte[MAX_DATA_SIZE];

            replyCnt = 0;

            if (device.IpAddress != null && device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
            {
                try
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // Binds to every local address when the IP server's MAC equals
                    // EthHelper.AnyMac, otherwise to the server's own address; port 0 lets the
                    // system choose a free local port.
                    IPAddress bindIP = (_ipServer.MacAddress == EthHelper.AnyMac) ? IPAddress.Any : IPAddress.Parse(_ipServer.IPAddress);
                    int wildcardPort = 0;
                    IPEndPoint bindTo = new IPEndPoint(bindIP, wildcardPort);
                    socket.Bind(bindTo);
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    IPEndPoint serverInfo;
                    if (device.AccessIP.ToString() != "0.0.0.0" && device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.MISCONFIGURED)
                       serverInfo = new IPEndPoint(device.AccessIP, device.ServerPort);
                    else
                    {
                        socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
                        serverInfo = new IPEndPoint(IPAddress.Broadcast, CalmeVanConstants.GET_PARAM_SERVER_PORT);
                    }
                    EndPoint Remote = serverInfo;
                    // ReceiveFrom overwrites tempRemote with the sender, so Remote stays fixed and
                    // every retry goes to the same endpoint.
                    EndPoint tempRemote = serverInfo;

                    // Each pass resends the request and polls for up to Server_Timeout
                    // microseconds. A timeout or a rejected reply uses up one of the
                    // Server_Retries attempts.
                    while (repeat & repeatCounter < DalvitraIPServer.Server_Retries)
                    {
                        socket.SendTo(message, Remote);
                        if (socket.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
                        {
                            int recv = socket.ReceiveFrom(receiveData, MAX_DATA_SIZE, SocketFlags.None, ref tempRemote);
                            //is an ack
                            replyCnt = recv;
                            repeat = false;

                            // A reply counts only if its first 10 bytes echo the request and byte
                            // 10 is 0x01. For example, a reply with byte 10 equal to 0x00 raises
                            // repeatCounter to 1 and the request is sent again.
                            for (int i = 0; i < 10; ++i)
                                if (receiveData[i] != message[i])
                                    repeat = true;

                            if (receiveData[10] != 0x01)
                                repeat = true;
                        }
                        if (repeat)
                            repeatCounter++;

                    }
                    // Status becomes FAILED only after every retry is used; the buffer is still
                    // returned to the caller.
                    if (repeat)
                        device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;

                    //socket clean:
                    try
                    {
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                    catch (NullReferenceException)
                    { }
                }
                //error handling
                catch (SocketException sckErr)
                {
                    // The listed Winsock codes mark the device FAILED and close the socket; 10048
                    // only closes it, and other codes match no case.
                    switch (sckErr.ErrorCode)
                    {
                        case 10040: // message too long
                        case 10024: // too many open sockets
                        case 10051: // unreachable network
                        case 10052: // lost connection while resetting
                        case 10053: // connection aborted 
                        case 10054: // forcibly closed connection
                        case 10055: // buffer space 
                        case 10064: // host down
                        case 10067: // max processes
                            device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
                            if (socket != null)
                            {
                                socket.Shutdown(SocketShutdown.Both);
                                socket.Close();
                            }
                            break;
                        case 10048: //socket still in use
                            if (socket != null)
                            {
                                socket.Shutdown(SocketShutdown.Both);
                                socket.Close();
                            }
                            break;
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // The runtime rethrows ThreadAbortException when this block ends, so the
                    // socket is closed before the thread stops.
                    if (socket != null)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                }
            }
            return receiveData;
        }

        /// <summary>
        /// Any exception inside the try block sets loadFailed, and the finally block then marks the
        /// device for a fresh read and reports the result. The early returns for a wrong root or a
        /// declined type mismatch also pass through that finally block, but they skip the
        /// closeWindow call at the end.
        /// </summary>
        public static void BulkPresetLoad(String filename, DalvitraEthDevice device, DalvitraIPServer ipServer, DalvitraSubPresetServer subPreServer, frmPresetStatus frmStat)
        {
            bool loadFailed = false;
            try
            {
                XmlTextReader xmlIn = new XmlTextReader(filename);
                // With no resolver, external references in the file are not fetched.
                xmlIn.XmlResolver = null;

                //ignore whitespaces
                xmlIn.WhitespaceHandling = WhitespaceHandling.None;
                // Skips the declaration so that Name is the root element's name.
                xmlIn.MoveToContent();

                if (xmlIn.Name != "Protea_NE_Bulk_Dump")
                {
                    MessageBox.Show("Invalid File");
                    xmlIn.Close();
                    return;
                }

                // A file without Device_Type skips the device type check.
                String deviceType = xmlIn.GetAttribute("Device_Type");
                if (deviceType != null)
                {
                    if ((deviceType != device.DeviceType.ToString()) && (MessageBox.Show("File's device type does not match device type of actual device.\nDo you wish to continue with load?",
                        "Device Type Mismatch", MessageBoxButtons.YesNo) == DialogResult.No))
                    {
                        xmlIn.Close();
                        return;
                    }
                }

                do
                {
                    xmlIn.Read();

                    // The switch tests only Name, so end tags and other nodes with unmatched names
                    // fall through; parseXML consumes each preset's content up to the next node
                    // with the same name.
                    switch (xmlIn.Name)
                    {
                        // Top-level parameters are sent with preset number 0. BulkPresetSave in
                        // this class never writes this element.
                        case "User_Param":
                            {
                                List<byte[]> options = parseXML(xmlIn);
                                bulkSendSetMsg(device, options, ipServer, 0);
                                continue;
                            }
                        case "Working_Preset":
                        case "Preset":
                            {
                                String presetName = "";
                                int presetNum = 0;
                                // A missing Number attribute leaves presetNum 0, so the element is
                                // loaded as working settings; non-numeric text makes Int32.Parse
                                // throw, which ends the load as failed.
                                deviceType = xmlIn.GetAttribute("Number");
                                if (deviceType != null)
                                    presetNum = Int32.Parse(deviceType);
                                deviceType = xmlIn.GetAttribute("Name");
                                if (deviceType != null)
                                    presetName = deviceType;

                                List<byte[]> nameAndOptions = parseXML(xmlIn);

                                // A numbered preset first sends a clear option built with 255,
                                // sent with preset number 255. It is then written either through
                                // the sub-preset server (preset 2 passes 2 * 1000 + 2340 = 4340)
                                // or by sending its options and then a save message for index
                                // presetNum - 1.
                                if (presetNum != 0)
                                {

                                    List<byte[]> delOpts = new List<byte[]>();
                                    delOpts.Add(DalvitraDevice.getClearPresetOpt((ushort)255));
                                    bulkSendSetMsg(device, delOpts, ipServer, 255);
                                    if (device.subPresetSupported == true)
                                    {
                                        subPreServer.SendSubPresetSaveFromOpts(device, false, presetNum, (presetNum * 1000) + 2340, nameAndOptions);
                                    }
                                    else
                                    {
                                        bulkSendSetMsg(device, nameAndOptions, ipServer, presetNum);
                                        delOpts.Clear();
                                        delOpts.Add(DalvitraDevice.getSavePresetProteaMsg(presetNum - 1, true));
                                        bulkSendSetMsg(device, delOpts, ipServer, 255);
                                    }
                                    // The zero-based index matches the getPresetName(i - 1) call
                                    // used when saving.
                                    device.updatePresetName(presetNum - 1, presetName);
                                    frmStat.LabelText = "Preset " + presetNum + " Loaded";


                                }
                                else
                                {
                                    // Working settings are cleared with getClearPresetOpt(0) and
                                    // rewritten between dsp_beginBulkUpdate and dsp_endBulkUpdate.
                                    device.dsp_beginBulkUpdate(null, null);
                                    List<byte[]> clrOpt = new List<byte[]>();
                                    clrOpt.Add(DalvitraDevice.getClearPresetOpt((ushort)0));
                                    bulkSendSetMsg(device, clrOpt, ipServer, 0);
                                    // The name option goes last, so it is sent after the file's
                                    // options.
                                    nameAndOptions.Add(DalvitraEthDevice.getPresetNameOpt(presetName, 0));
                                    bulkSendSetMsg(device, nameAndOptions, ipServer, 0);
                                    device.dsp_endBulkUpdate();
                                    frmStat.LabelText = "Working Settings Loaded";
                                }
                                break;
                            }
                            
                    }
                } while (!xmlIn.EOF);
                xmlIn.Close();
            }
            catch (Exception)
            {
                // Exceptions of every type are absorbed here and reported only through the final
                // message box.
                loadFailed = true;
                frmStat.closeWindow();
            }
            finally
            {
                // This runs whether or not the load succeeded. It forces the device state to be
                // read again and shows whether the load completed or failed.
                device.deviceGetRequired = true;
                MessageBox.Show(loadFailed ? "Bulk update failed. Presets may be partly written." : "Bulk Update Complete!");
            }
            // Reached after both success and a caught failure, so on failure closeWindow runs
            // twice.
            frmStat.closeWindow();
        }

        /// <summary>
        /// Reads from the current element until a node with the same name or the end of the file,
        /// collecting each Option element's text as bytes in file order.
        /// </summary>
        private static List<byte[]> parseXML(XmlTextReader xmlIn)
        {
            String endName = xmlIn.Name;
            List<byte[]> result = new List<byte[]>();

            do
            {
                xmlIn.Read();

                if ((xmlIn.Name == "Option") && (xmlIn.NodeType == XmlNodeType.Element))
                {
                    // Moves from the Option start tag to its text, which ReadString then returns.
                    xmlIn.Read();
                    string optString = xmlIn.ReadString();
                    byte[] option = EthHelper.GetBytes(optString);
                    result.Add(option);
                } 
            } while (xmlIn.Name != endName && !xmlIn.EOF);

            return result;
        }

        /// <summary>
        /// Sends one set message and waits for a matching reply, using the same binding, unicast or
        /// broadcast choice and retry loop as bulkSendGetMsg. Broadcasts go to the set-parameter
        /// port instead.
        /// </summary>
        private static void bulkSendSetMsg(byte[] message, DalvitraEthDevice device, DalvitraIPServer _ipServer)
        {
            //Socket conversation
            Socket socket = null;
            bool repeat = true;
            int repeatCounter = 0;
            int MAX_DATA_SIZE = 300;
            byte[] receiveData = new byte[MAX_DATA_SIZE];

            if (device.IpAddress != null && device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
            {
                try
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    IPAddress bindIP = (_ipServer.MacAddress == EthHelper.AnyMac) ? IPAddress.Any : IPAddress.Parse(_ipServer.IPAddress);
                    int wildcardPort = 0;
                    IPEndPoint bindTo = new IPEndPoint(bindIP, wildcardPort);
                    socket.Bind(bindTo);
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    // Asks for the datagram to be sent without IP fragmentation.
                    socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DontFragment, 1);
                    IPEndPoint serverInfo;
                    if (device.AccessIP.ToString() != "0.0.0.0" && device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.MISCONFIGURED)
                        serverInfo = new IPEndPoint(device.AccessIP, device.ServerPort);
                    else
                        serverInfo = new IPEndPoint(IPAddress.Broadcast, CalmeVanConstants.SET_PARAM_SERVER_PORT);
                    EndPoint Remote = serverInfo;
                    EndPoint tempRemote = serverInfo;

                    while (repeat & repeatCounter < DalvitraIPServer.Server_Retries)
                    {
                        socket.SendTo(message, Remote);
                        if (socket.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
                        {
                            socket.ReceiveFrom(receiveData, MAX_DATA_SIZE, SocketFlags.None, ref tempRemote);

                            repeat = false;
                            //byte 29 will be an error if not 0x01
                            for (int i = 0; i < 28 && !repeat; ++i)
                                if (receiveData[i] != message[i])
                                    repeat = true;

                            // A zero status byte counts as no answer and triggers a resend.
                            if (receiveData[28] == 0x00)
                                repeat = true;
                        }
                        if (repeat)
                            repeatCounter++;
                    }


                    if (repeat)
                        device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
                    else
                    {
                        // The status byte of the accepted reply picks the outcome: 0x01 turns a
                        // FAILED device back to CONNECTED, 0x02 to 0x05 show a message box, and
                        // any other non-zero value does nothing.
                        switch (receiveData[28])
                        {
                            case 0x01:
                                if (device.deviceAccess.status == CalmeVanConstants.STATUSTYPES.FAILED)
                                    device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                                break;
                            case 0x02:
                                MessageBox.Show("Security error during preset download.");
                                break; // security error
                            case 0x03:
                                MessageBox.Show("DSP is full error during preset download.");
                                break; //memory full
                            case 0x04:
                                MessageBox.Show("DSP error during preset download.");
                                break; //unknown (bus error)
                            case 0x05:
                                MessageBox.Show("Bulk mode error during preset download.");
                                break; //bulk mode is possibly off
                        }
                    }


                    //socket clean:
                    try
                    {
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                    catch (NullReferenceException)
                    { }
                }
                //error handling
                catch (SocketException sckErr)
                {
                    // Same handling as in bulkSendGetMsg: the listed codes mark the device FAILED.
                    switch (sckErr.ErrorCode)
                    {
                        case 10040: // message too long
                        case 10024: // too many open sockets
                        case 10051: // unreachable network
                        case 10052: // lost connection while resetting
                        case 10053: // connection aborted 
                        case 10054: // forcibly closed connection
                        case 10055: // buffer space 
                        case 10064: // host down
                        case 10067: // max processes
                            device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
                            if (socket != null)
                            {
                                socket.Shutdown(SocketShutdown.Both);
                                socket.Close();
                            }
                            break;
                        case 10048: //socket still in use
                            if (socket != null)
                            {
                                socket.Shutdown(SocketShutdown.Both);
                                socket.Close();
                            }
                            break;
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    if (socket != null)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                }
            }
            return;
        }

        /// <summary>
        /// For a configured device, makeSetMessages splits the changes into messages for presetNum,
        /// and each one is sent and acknowledged before the next.
        /// </summary>
        private static void bulkSendSetMsg(DalvitraEthDevice device, List<byte[]> changes, DalvitraIPServer _ipServer, int presetNum)
        {
            //send set messages
            if (device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
            {
                foreach (byte[] setMsg in device.makeSetMessages(changes, presetNum))
                    bulkSendSetMsg(setMsg.ToArray(), device, _ipServer);
            }
        }

    }
}
