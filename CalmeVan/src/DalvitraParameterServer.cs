using System;
using System.Collections.Generic;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan
{
    /// <summary>
    /// Reads (GET) and writes (SET) a device's parameters over UDP. A GET reply echoes bytes 0-9
    /// with 01 in byte 10 and carries options from byte 14; a SET reply echoes bytes 0-27 and
    /// holds the status in byte 28 (1 OK, 0 NAK, 2 security, 3 DSP full, 4 DSP error, 5 bulk).
    /// </summary>
    public sealed class DalvitraParameterServer
    {
        private const int GET_OPTIONS_OFFSET = 14;
        private const int SET_STATUS_BYTE = 28;

        private readonly DalvitraIPServer _ipServer;
        private readonly ISocketService _socketService = new UDPSocketService();

        public DalvitraParameterServer(DalvitraIPServer ipServer)
        {
            _ipServer = ipServer;
        }

        /// <summary>
        /// Sends the device's full GET (or only its meter GET) and applies the options of each reply.
        /// A full read that gets no valid reply stays required, so it is tried again later.
        /// </summary>
        public void SendGetMessage(DalvitraEthDevice device, bool meter)
        {
            if (!meter)
            {
                device.deviceGetRequired = false;
                device.deviceGetInProgress = true;
            }
            bool complete = true;
            try
            {
                List<byte[]> messages = meter ? device.getMeterMessages() : device.getGetAllMessages();
                foreach (byte[] msg in messages)
                {
                    if (!_ipServer.nshutdown)
                    {
                        complete = false;
                        break;
                    }
                    int received;
                    byte[] reply = _socketService.SendGetMessage(msg, device, out received, singleResponse: true,
                        processAck: r => !echoes(r, msg, 10) || r[10] != 1);
                    if (received <= GET_OPTIONS_OFFSET || !echoes(reply, msg, 10))
                    {
                        complete = false;
                        break;
                    }
                    List<byte[]> options = DalvitraIPServer.ExtractOptions(reply, GET_OPTIONS_OFFSET, received);
                    device.deviceLock.WaitOne();
                    try
                    {
                        device.processOptions(options, meter);
                    }
                    finally
                    {
                        device.deviceLock.ReleaseMutex();
                    }
                }
            }
            finally
            {
                if (!meter)
                {
                    device.deviceGetInProgress = false;
                    if (!complete)
                        device.deviceGetRequired = true;
                }
            }
        }

        /// <summary>
        /// Sends the device's queued updates. A NAK is resent by the socket service; a device that
        /// keeps refusing or does not answer is read again once it is back; a security refusal is
        /// reported to the device and a full DSP is shown as a warning.
        /// </summary>
        public void SendSetMessage(DalvitraEthDevice device, int messageNum)
        {
            List<byte[]> messages = device.getSetMessages();
            foreach (byte[] msg in messages)
            {
                int received;
                try
                {
                    byte[] reply = _socketService.SendSetMessage(msg, device, out received, singleResponse: true,
                        processAck: r => !echoes(r, msg, SET_STATUS_BYTE) || r[SET_STATUS_BYTE] == 0);
                    if (received <= SET_STATUS_BYTE || reply[SET_STATUS_BYTE] == 0)
                    {
                        device.deviceGetRequired = true;
                        return;
                    }
                }
                catch (ESecurityError)
                {
                    device.deviceGetRequired = true;
                    device.securityFailure();
                    return;
                }
                catch (EDSPCycleCount)
                {
                    device.deviceGetRequired = true;
                    DalvitraWarnings.DSPFullMessage(device.DeviceName);
                    return;
                }
                catch (Exception)
                {
                    // DSP or bulk mode refusal: the next read brings the device's own DSP error option.
                    device.deviceGetRequired = true;
                    return;
                }
            }
        }

        private static bool echoes(byte[] reply, byte[] msg, int count)
        {
            if (reply.Length < count || msg.Length < count)
                return false;
            for (int i = 0; i < count; i++)
                if (reply[i] != msg[i])
                    return false;
            return true;
        }
    }
}
