/*
 * Discovers and listens for devices over UDP using one binary frame layout: bytes 0–3 are 0xF8,
 * bytes 4–9 hold a destination MAC, bytes 10–15 a source MAC, byte 16 an opcode, byte 17 a
 * product, and options start at byte 20. Server_ListenerConfig runs a blocking receive loop on the
 * PC config port until the shared server's nshutdown flag turns false. Server_ScanForDevices sends
 * one request from each chosen local address and reads replies until a poll times out. Both paths
 * queue each datagram on the shared server's thread pool, which runs _processConfigMesg; that
 * method filters the frame under a lock and raises newDevice for accepted replies.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using ethHelper;
using CalmeVan.Delegates;
using System.Threading;
using System.Windows.Forms;

namespace CalmeVan
{
    sealed class DalvitraConfigServer
    {
        /// <summary>
        /// Shared server state used by every method: its MAC and IP choose the bind address and
        /// fill the request frame, its nshutdown flag keeps the listener running, and its thread
        /// pool runs _processConfigMesg.
        /// </summary>
        private readonly DalvitraIPServer _ipServer;
        /// <summary>
        /// Raised from a thread-pool work item, not from the caller's thread, with the source MAC
        /// as a 12-character hex string, the product byte, the parsed options, the replier's IP and
        /// a port.
        /// </summary>
        public event DelegateProcNewDev newDevice;
        public DalvitraConfigServer(DalvitraIPServer ipServer) { _ipServer = ipServer; }

        /// <summary>
        /// Blocks the calling thread until nshutdown becomes false or a SocketException occurs; the
        /// exception ends the method, so the listener is not restarted here.
        /// </summary>
        public void Server_ListenerConfig()
        {
            Socket serviceSocket = null;
            try
            {
                //new service socket
                serviceSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP);
                //bind the service socket

                IPAddress localIpToListen = _ipServer.MacAddress == EthHelper.AnyMac ? IPAddress.Any : IPAddress.Parse(_ipServer.IPAddress);
                
                //bind to the address first
                serviceSocket.Bind(new IPEndPoint(localIpToListen, CalmeVanConstants.CONFIG_PC_SERVER_PORT));

                // ReceiveFrom needs this by reference and overwrites it on each receive, so after
                // a read it holds that datagram's sender.
                EndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);

                // nshutdown is true while the server should run; it is checked inside the poll
                // loop and again after it, so a stop request is seen within about one poll timeout
                // plus 250 ms.
                while (_ipServer.nshutdown)
                {
                    //select until there is data to read from the service socket or timeout
                    while (!serviceSocket.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead) && _ipServer.nshutdown)
                    {
                        Thread.Sleep(250);
                    }
                    if (!_ipServer.nshutdown) { break; }//quit the server
                    

                    //receive the data.
                    byte[] dalvitraMesg = new byte[200];
                    // Reads at most 200 bytes; a larger datagram raises a SocketException, and
                    // 10040 is among the codes handled below, which ends the listener.
                    int bytesReceived = serviceSocket.ReceiveFrom(dalvitraMesg, 200, SocketFlags.None,ref endPoint);
                    IPAddress returnConnectionIP = ((IPEndPoint)endPoint).Address;
                    // Source MAC bytes 10–15 as uppercase hex, e.g. bytes 00 1A 2B 3C 4D 5E give
                    // "001A2B3C4D5E"; the string only labels the work item.
                    string endPointMac = "";
                    if (dalvitraMesg.Length > 20)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            endPointMac += dalvitraMesg[i + 10].ToString("X2");
                        }
                    }
                    // A fresh buffer is allocated on every pass, so handing it to the pool is not
                    // disturbed by the next receive; the port passed is SERVER_PORT, not the
                    // sender's port.
                    _ipServer.threadPool.InsertWorkItem("new config mesg" + endPointMac, new DelegateProcMesg(_processConfigMesg),
                                                    new Object[] {bytesReceived, dalvitraMesg, returnConnectionIP, CalmeVanConstants.SERVER_PORT});

                } //while there is data to read
                serviceSocket.Shutdown(SocketShutdown.Both);
                serviceSocket.Close();//close the service socket;

            }
            catch (SocketException _sExepc)
            {
                // Whatever the code, the method returns after this switch, so the listener stops
                // after any socket error.
                switch (_sExepc.ErrorCode)
                {
                    case 10048:
                        if (serviceSocket != null)
                        {
                            serviceSocket.Shutdown(SocketShutdown.Both);
                            serviceSocket.Close();
                        }
                        break;
                    case 10024:	//(WSAEMFILE)	Too many open files
                    case 10040:	//(WSAEMSGSIZE) Message too long (tried to send too large packet)
                    case 10050:	//(WSAENETDOWN)				  A socket operation encountered a dead network.
                    case 10051: //(WSAENETUNREACH)			  A socket operation was attempted to an unreachable network.
                    case 10052:	//(WSAENETRESET)			  The connection has been broken due to keep-alive 
                    case 10053:
                    case 10054:
                    case 10055:
                    case 10064:
                    case 10067:
                        if (serviceSocket != null)
                        {
                            serviceSocket.Shutdown(SocketShutdown.Both);
                            serviceSocket.Close();
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Checks one queued datagram and raises newDevice when it is a reply addressed to this
        /// host; it runs on a pool thread with arguments unpacked from the object array that the
        /// receive loops queue.
        /// </summary>
        private void _processConfigMesg(Int32 received, Byte[] dalvitra_msg, IPAddress destIP, Int32 serverPort)
        {
            List<byte[]> mesgOptions = new List<byte[]>();

            // Locking on this instance serialises work items, so only one message at a time is
            // filtered and turned into a device.
            lock (this)
            {
                // Datagrams shorter than the 20-byte header are dropped silently.
                if (received >= 20)
                {
                    //check the mdns broadcast domain
                    for (int i = 0; i < 4; i++)
                    {
                        // All four leading bytes must be 0xF8, the same marker the scan request
                        // writes.
                        if (dalvitra_msg[i] != 0xf8)
                            return;
                    }

                    //check the destination mac
                    for (int i = 0; i < _ipServer.MacAddress.Length; i++)
                    {
                        // Each destination MAC byte must equal this server's MAC or be 0xFF, so
                        // both unicast and broadcast replies pass; a single mismatched byte drops
                        // the message.
                        if (dalvitra_msg[4 + i] != _ipServer.MacAddress[i] && dalvitra_msg[4 + i] != 0xff)
                        {
                            return;
                        }
                    }

                    string macAddress = "";
                    for (int i = 0; i < 6; i++)
                    {
                        macAddress += dalvitra_msg[i + 10].ToString("X2");
                    }

                    // Only opcodes 16 and 17 pass, so the 0x20 request this host broadcasts is
                    // ignored if it is received back.
                    int opCode = dalvitra_msg[16];
                    if (opCode != 16 && opCode != 17) //Only process reply
                        return;

                    int product = dalvitra_msg[17];

                    //get the options
                    int pos = 20;
                    // received is passed as the limit, so parsing is bounded by the bytes actually
                    // read rather than the 200-byte buffer.
                    mesgOptions = DalvitraIPServer.ExtractOptions(dalvitra_msg, pos, received);

                    //create a new device
                    if (newDevice != null)
                    {
                        try
                        {
                            // A handler exception is caught here and reported in a message box
                            // shown from the pool thread.
                            newDevice((String)macAddress, product, mesgOptions, destIP, serverPort);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Error Creating New Device");
                        }
                    }
                } // if received >= 20
            }//end lock
        }

        /// <summary>
        /// Scans using the default broadcast address and the device config port.
        /// </summary>
        public void Server_ScanForDevices(bool ignoreWarnings)
        {
            Server_ScanForDevices(DeviceBroadcast.Address, CalmeVanConstants.CONFIG_DEVICE_SERVER_PORT, ignoreWarnings);
        }

        /// <summary>
        /// Sends one discovery request from each chosen local address and collects replies until a
        /// poll times out; socket errors are caught per address, so the remaining addresses are
        /// still tried.
        /// </summary>
        public void Server_ScanForDevices(IPAddress destIP, Int32 serverPort, bool ignoreWarnings)
        {
            // Frame layout: 0–3 marker, 4–9 broadcast destination MAC, 10–15 own MAC, 16 command,
            // 17–19 zero, then option 0x64 (length 4, zeros at 22–25) and option 0x65 (length 4,
            // bytes 28–31); bytes 33–49 stay zero.
            byte[] dalvitra_msg = new byte[50]; //create a testmesg
            Socket serviceSocket = null;

            //form a generic IPv4 point
            //form a search request
            //mdns domain
            for (int i = 0; i < 4; i++)
            {
                dalvitra_msg[i] = 0xF8;
            }
            //broadcast destination mac and own source mac
            for (int i = 0; i < _ipServer.MacAddress.Length; i++)
            {
                dalvitra_msg[i + 4] = 0xFF;
                // The offset i + 6 + 4 puts the source MAC at bytes 10–15, right after the six
                // destination bytes.
                dalvitra_msg[i + 6 + 4] = _ipServer.MacAddress[i];
            }
            dalvitra_msg[16] = 0x20; //command
            dalvitra_msg[17] = 0; //product (ignored)
            dalvitra_msg[18] = 0; //device Number F0 (ignored)
            dalvitra_msg[19] = 0; //device Number F1 (ignored)
            dalvitra_msg[20] = 0x64; //ip info 64 request, 65 config
            dalvitra_msg[21] = 0x4; //4 length
            for (int i = 22; i < 26; i++) { dalvitra_msg[i] = 0x00; }//dummy 0
            dalvitra_msg[26] = 0x65; //ip info 64 request, 65 config
            dalvitra_msg[27] = 0x4; //4 length

            int dummyByte = 28;
            List<IPAddress> ipAddresses = EthHelper.GetSubnetMask();
            if (ipAddresses.Count > 0)
            {
                ((IPAddress)ipAddresses[0]).GetAddressBytes().CopyTo(dalvitra_msg, dummyByte);
                dummyByte += 4;//32
            }
            else
            {
                for (int i = 0; i < 4; i++)
                { dalvitra_msg[dummyByte] = 0; dummyByte++; }
            }

            // Byte 32 follows the four mask bytes and is set whichever branch ran.
            dalvitra_msg[32] = 255;

            List<IPAddress> localIPs;
            //try to grab the IPs
            if (_ipServer.MacAddress == EthHelper.AnyMac)
            {
                // With the AnyMac setting the request is sent from every address GetIPAddress
                // returns, and IPAddress.Any is the fallback when it finds none.
                localIPs = EthHelper.GetIPAddress();
                if (localIPs.Count == 0)
                {
                    localIPs.Add(IPAddress.Any);
                }
            }
            else
            {
                localIPs = new List<IPAddress>();
                localIPs.Add(IPAddress.Parse(_ipServer.IPAddress));
            }

            for (int i = 0; i < localIPs.Count; i++)
            {
                try
                {
                    serviceSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // Broadcast must be enabled on the socket, or sending to a broadcast address
                    // fails.
                    serviceSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

                    IPAddress address = i < localIPs.Count ? localIPs[i] : IPAddress.Any;
                    // Port 0 lets the OS choose an ephemeral port; replies come back to that port
                    // on this same socket.
                    serviceSocket.Bind(new IPEndPoint(address, 0));
                    EndPoint receiveMesgFrom = new IPEndPoint(destIP, serverPort);
                    serviceSocket.SendTo(dalvitra_msg, receiveMesgFrom);
                    // The 500 ms pause gives devices time to answer before polling begins.
                    Thread.Sleep(500);

                    // Keeps reading while data arrives within Server_Timeout; the first quiet
                    // interval ends the collection for this address.
                    while (serviceSocket.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
                    {

                        // On a thread abort the socket is closed and the read loop is left.
                        if (Thread.CurrentThread.ThreadState == ThreadState.AbortRequested ||
                            Thread.CurrentThread.ThreadState == ThreadState.Aborted)
                        {
                            serviceSocket.Shutdown(SocketShutdown.Both);
                            serviceSocket.Close();
                            break;
                        }
                        if (serviceSocket.Available != 0)
                        {
                            byte[] buffer = new byte[200];
                            int received = 0;
                            // ReceiveFrom overwrites receiveMesgFrom with the replier's address.
                            // The work item receives that address as the reply's source.
                            received = serviceSocket.ReceiveFrom(buffer, 200, SocketFlags.None, ref receiveMesgFrom);
                            string endPointMac = "";
                            if (buffer.Length > 20)
                            {
                                for (int j = 0; j < 6; j++)
                                {
                                    endPointMac += buffer[j + 10].ToString("X2");
                                }
                            }
                            // Unlike the listener, this passes serverPort, the port the request
                            // was sent to, rather than SERVER_PORT.
                            _ipServer.threadPool.InsertWorkItem("new config mesg" + endPointMac, new DelegateProcMesg(_processConfigMesg),
                                new Object[] { received, buffer, ((IPEndPoint)receiveMesgFrom).Address, serverPort });
                            Thread.Sleep(100);
                        }
                    }
                    serviceSocket.Shutdown(SocketShutdown.Both);
                    serviceSocket.Close();
                }
                catch (SocketException _sExepc)
                {
                    // Errors here end only the current address; the for loop then moves on to the
                    // next local IP.
                    switch (_sExepc.ErrorCode)
                    {
                        case 10048:
                        case 10049:
                            //not sure when this happens
                            if (serviceSocket != null)
                            {
                                serviceSocket.Shutdown(SocketShutdown.Both);
                                serviceSocket.Close();
                            }
                            break;
                        case 10024:	//(WSAEMFILE)	Too many open files
                        case 10040:	//(WSAEMSGSIZE) Message too long (tried to send too large packet)
                        case 10051: //(WSAENETUNREACH)			  A socket operation was attempted to an unreachable network.
                        case 10052:	//(WSAENETRESET)			  The connection has been broken due to keep-alive 
                        case 10053:
                        case 10054:
                        case 10055:
                        case 10064:
                        case 10067:
                            if (serviceSocket != null)
                            {
                                serviceSocket.Shutdown(SocketShutdown.Both);
                                serviceSocket.Close();
                            }
                            break;
                        // This is the only code that shows UI, and ignoreWarnings suppresses it.
                        case 10065://network is unavialable
                            if (!ignoreWarnings)
                            {
                                MessageBox.Show("Network Unavailable, Please wait for windows to configure the network",
                                    "Network Unavailable");
                            }
                            break;
                        case 10038://not sure when this happens. point is returned when receiving. wsaenotsock
                        case 10039:
                        case 10041:
                        case 10042:
                        case 10043:
                        case 10044:
                        case 10045:
                        case 10046:
                        case 10047:
                        case 10050:	//(WSAENETDOWN)	
                        case 10066:


                            break;
                    }
                }

            }

        }
    }
}
