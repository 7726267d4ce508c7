using CalmeVan.Dalvitra_Devices;
using static CalmeVan.CalmeVanConstants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CalmeVan
{
    /// <summary>
    /// Provides generic UDP socket handling for all externally sent requests.
    /// </summary>
    public class UDPSocketService : ISocketService
    {
        public UDPSocketService()
        {
        }

        /// <summary>
        /// replyCount is the total number of bytes received across all replies, not the number of
        /// replies. processAck returning true asks for a resend. With singleResponse, reading stops
        /// after the first reply to each send; otherwise it continues until a poll times out.
        /// processOptions receives the full 1500-byte buffer and the count of valid bytes.
        /// </summary>
        public byte[] SendGetMessage(byte[] message, DalvitraEthDevice device, out int replyCount, bool singleResponse = true, Func<byte[], bool> processAck = null, Action<byte[], int> processOptions = null)
        {
            Socket s = null;
            bool retry = true;
            int MessageRetries = 0;
            List<byte> aggregatedResult = new List<byte>();
            replyCount = 0;
            if (device.IpAddress != null && device.deviceAccess.status != STATUSTYPES.UNCONFIGURED)
            {
                try
                {
                    s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    ushort port = 0;
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, port);
                    s.Bind(sender);
                    EndPoint destEP = null;
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    if (device.AccessIP.ToString() != "0.0.0.0" && device.deviceAccess.status != STATUSTYPES.MISCONFIGURED)
                        destEP = new IPEndPoint(device.AccessIP, device.ServerPort);
                    else
                    {
                        // For the broadcast fallback, DontRoute sends directly on the attached
                        // network without using routing tables.
                        s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
                        destEP = new IPEndPoint(DeviceBroadcast.Address, GET_PARAM_SERVER_PORT);
                    }
                    // ReceiveFrom overwrites this with each sender's address, so replies from any
                    // source are accepted.
                    EndPoint RecvEP = destEP;
                    while (retry && MessageRetries < DalvitraIPServer.Server_Retries)
                    {
                        s.SendTo(message, destEP);
                        // Each wait lasts Server_Timeout microseconds; the default 1500000 is 1.5
                        // s. With the default three retries, the request is sent at most three
                        // times.
                        while (s.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
                        {
                            byte[] rcvMsg = new byte[1500];
                            int numRecv = s.ReceiveFrom(rcvMsg, 1500, SocketFlags.None, ref RecvEP);
                            replyCount += numRecv;

                            // retry is reset for each reply, so the last reply's ack decides
                            // whether to resend. A reply's bytes are added to the result whatever
                            // the ack says.
                            retry = false;
                            if (processAck != null)
                                retry = processAck(rcvMsg);

                            aggregatedResult.AddRange(rcvMsg.Take(numRecv));

                            if (processOptions != null)
                                processOptions(rcvMsg, numRecv);

                            if (singleResponse)
                                break;
                        }
                        if (retry)
                            MessageRetries++;
                    }

                    // No acceptable reply after all sends marks the device FAILED, and whatever
                    // was collected is still returned.
                    if (retry)
                        device.deviceAccess.status = STATUSTYPES.FAILED;

                    try
                    {
                        s.Shutdown(SocketShutdown.Both);
                        s.Close();
                    }
                    catch (NullReferenceException /*e*/) { }
                }
                catch (SocketException se)
                {
                    // The listed network errors mark the device FAILED. AddressAlreadyInUse only
                    // closes the socket without changing the device status.
                    int i = se.ErrorCode;
                    switch (i)
                    {
                        case (int)SocketError.TooManyOpenSockets:
                        case (int)SocketError.MessageSize:
                        case (int)SocketError.NetworkUnreachable:
                        case (int)SocketError.NetworkReset:
                        case (int)SocketError.ConnectionAborted:
                        case (int)SocketError.ConnectionReset:
                        case (int)SocketError.NoBufferSpaceAvailable:
                        case (int)SocketError.HostDown:
                        case (int)SocketError.ProcessLimit:
                            device.deviceAccess.status = STATUSTYPES.FAILED;
                            if (s != null)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                            break;
                        case (int)SocketError.AddressAlreadyInUse:
                            if (s != null)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                            break;
                    }
                }
                catch (ThreadAbortException /*e*/)
                {
                    // Closes the socket when a listener is aborted, for example by stopServer. The
                    // runtime rethrows ThreadAbortException at the end of this catch block.
                    if (s != null)
                    {
                        s.Shutdown(SocketShutdown.Both);
                        s.Close();
                    }
                }
            }
            return aggregatedResult.ToArray();
        }

        /// <summary>
        /// Same retry scheme as SendGetMessage, but each send reads at most one reply into a fixed
        /// 300-byte buffer. replyCount is the byte count of the last reply.
        /// </summary>
        public byte[] SendSetMessage(byte[] message, DalvitraEthDevice device, out int replyCount, bool singleResponse = true, Func<byte[], bool> processAck = null)
        {
            Socket s = null;
            bool retry = true;
            int MessageRetries = 0;
            int bytesReceived = 0;
            byte[] rcvMsg = new byte[300];
            replyCount = 0;
            if (device.IpAddress != null && device.deviceAccess.status != STATUSTYPES.UNCONFIGURED)
            {
                try
                {
                    s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    ushort port = 0;
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, port);
                    s.Bind(sender);
                    EndPoint destEP = null;
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    // DontFragment makes the set message go out as a single IP packet, never split
                    // into fragments.
                    s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DontFragment, 1);
                    if (device.AccessIP.ToString() != "0.0.0.0" && device.deviceAccess.status != STATUSTYPES.MISCONFIGURED)
                        destEP = new IPEndPoint(device.AccessIP, device.ServerPort);
                    else
                        destEP = new IPEndPoint(DeviceBroadcast.Address, SET_PARAM_SERVER_PORT);
                    EndPoint RecvEP = destEP;
                    while (retry && MessageRetries < DalvitraIPServer.Server_Retries)
                    {
                        s.SendTo(message, destEP);
                        if (s.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
                        {
                            bytesReceived = s.ReceiveFrom(rcvMsg, 0, 300, SocketFlags.None, ref RecvEP);
                            replyCount = bytesReceived;
                            retry = false;
                            if (processAck != null)
                                retry = processAck(rcvMsg);
                        }
                        if (retry)
                            MessageRetries++;
                    }

                    if (retry)
                        device.deviceAccess.status = STATUSTYPES.FAILED;
                    else
                    {
                        // The status byte at offset 28 of the reply: 1 moves a FAILED device back
                        // to CONNECTED, 2 to 5 throw the matching exception to the caller, and any
                        // other value changes nothing.
                        switch (rcvMsg[28])
                        {
                            case 1:
                                if (device.deviceAccess.status == STATUSTYPES.FAILED)
                                    device.deviceAccess.status = STATUSTYPES.CONNECTED;
                                break;
                            case 2:
                                throw new ESecurityError("Security error! Access forbidden.");
                            case 3:
                                throw new Dalvitra_Devices.DSP_Functions.EDSPCycleCount("DSP Full Error");
                            case 4:
                                throw new Exception("General DSP Error");
                            case 5:
                                throw new Exception("Bulk Mode Error");
                        }
                    }
                    try
                    {
                        s.Shutdown(SocketShutdown.Both);
                        s.Close();
                    }
                    catch (NullReferenceException /*e*/) { }
                }
                catch (SocketException se)
                {
                    int i = se.ErrorCode;
                    switch (i)
                    {
                        case (int)SocketError.TooManyOpenSockets:
                        case (int)SocketError.MessageSize:
                        case (int)SocketError.NetworkUnreachable:
                        case (int)SocketError.NetworkReset:
                        case (int)SocketError.ConnectionAborted:
                        case (int)SocketError.ConnectionReset:
                        case (int)SocketError.NoBufferSpaceAvailable:
                        case (int)SocketError.HostDown:
                        case (int)SocketError.ProcessLimit:
                            device.deviceAccess.status = STATUSTYPES.FAILED;
                            if (s != null)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                            break;
                        case (int)SocketError.AddressAlreadyInUse:
                            if (s != null)
                            {
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                            break;
                    }
                }
                catch (ThreadAbortException /*e*/)
                {
                    if (s != null)
                    {
                        s.Shutdown(SocketShutdown.Both);
                        s.Close();
                    }
                }
            }

            // The receive buffer itself is returned, including when nothing arrived, in which case
            // it is all zeros.
            return rcvMsg;
        }
    }
}
