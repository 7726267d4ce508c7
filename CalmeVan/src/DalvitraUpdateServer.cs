using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;

namespace CalmeVan
{
    /// <summary>
    /// Asks devices to push their parameter changes to this PC (opcode 0x40, valid for
    /// UPDATE_TIMEOUT seconds) and listens for the pushed messages on UPDATE_PARAM_SERVER_PORT_PC.
    /// Messages use the discovery header: F8 x4, destination MAC, source MAC, opcode (16),
    /// product (17), two spare bytes, options from byte 20. Opcode 0x41 carries updates
    /// (receivedData); a device sending 0x40 asks to be requested again (renewUpdates), as does
    /// every request about to run out.
    /// </summary>
    public sealed class DalvitraUpdateServer
    {
        private const byte REQUEST_UPDATES = 0x40;
        private const byte UPDATE_DATA = 0x41;
        private const int HEADER_LEN = 20;
        private const int RENEW_MARGIN_SECONDS = 5;

        public event DelegateProcOptions receivedData;
        public event delegateRenewUpdates renewUpdates;

        private readonly DalvitraIPServer _ipServer;
        private readonly Dictionary<string, DateTime> _requested = new Dictionary<string, DateTime>();

        public DalvitraUpdateServer(DalvitraIPServer ipServer)
        {
            _ipServer = ipServer;
        }

        /// <summary>
        /// Listener loop; runs until the IP server shuts down.
        /// </summary>
        public void Server_ListenerUpdate()
        {
            Socket s = null;
            try
            {
                s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                s.Bind(new IPEndPoint(IPAddress.Any, CalmeVanConstants.UPDATE_PARAM_SERVER_PORT_PC));
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] buffer = new byte[1500];
                while (_ipServer.nshutdown)
                {
                    if (s.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
                    {
                        int received = s.ReceiveFrom(buffer, buffer.Length, SocketFlags.None, ref from);
                        processUpdateMesg(buffer, received);
                    }
                    renewExpiring();
                }
            }
            catch (SocketException)
            {
            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                if (s != null)
                    s.Close();
            }
        }

        private void processUpdateMesg(byte[] msg, int received)
        {
            if (received < HEADER_LEN)
                return;
            for (int i = 0; i < 4; i++)
                if (msg[i] != 0xF8)
                    return;
            string mac = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", msg[10], msg[11], msg[12], msg[13], msg[14], msg[15]);
            switch (msg[16])
            {
                case UPDATE_DATA:
                    List<byte[]> options = DalvitraIPServer.ExtractOptions(msg, HEADER_LEN, received);
                    receivedData?.Invoke(mac, msg[17], options);
                    break;
                case REQUEST_UPDATES:
                    renew(mac);
                    break;
            }
        }

        private void renewExpiring()
        {
            List<string> expiring = new List<string>();
            lock (_requested)
            {
                foreach (KeyValuePair<string, DateTime> r in _requested)
                    if ((DateTime.Now - r.Value).TotalSeconds >= CalmeVanConstants.UPDATE_TIMEOUT - RENEW_MARGIN_SECONDS)
                        expiring.Add(r.Key);
            }
            foreach (string mac in expiring)
                renew(mac);
        }

        private void renew(string mac)
        {
            lock (_requested)
                _requested.Remove(mac);
            renewUpdates?.Invoke(mac);
        }

        /// <summary>
        /// Asks the device to send its changes to this PC for the next UPDATE_TIMEOUT seconds.
        /// </summary>
        public void SendUpdateRequestMessage(DalvitraEthDevice device)
        {
            if (device.IpAddress == null || device.deviceAccess.status == CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
                return;
            byte[] msg = new byte[HEADER_LEN + 1];
            for (int i = 0; i < 4; i++)
                msg[i] = 0xF8;
            Array.Copy(device.MacAddress, 0, msg, 4, 6);
            Array.Copy(_ipServer.MacAddress, 0, msg, 10, 6);
            msg[16] = REQUEST_UPDATES;
            msg[17] = device.DeviceType;
            msg[HEADER_LEN] = CalmeVanConstants.OPT_END;

            IPEndPoint dest = (device.AccessIP.ToString() != "0.0.0.0" && device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.MISCONFIGURED)
                ? new IPEndPoint(device.AccessIP, device.ServerPort)
                : new IPEndPoint(DeviceBroadcast.Address, CalmeVanConstants.UPDATE_PARAM_SERVER_PORT);
            try
            {
                using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    s.SendTo(msg, dest);
                }
                lock (_requested)
                    _requested[device.MacAddress_ToString] = DateTime.Now;
            }
            catch (SocketException)
            {
            }
        }
    }
}
