/*
 * Serves as the IP front end for devices on the network. It owns a discovery (config) server, an
 * update server and a parameter server, takes a caller-supplied sub-preset server, and keeps one
 * heart-beat server per device. Events from the discovery and update servers are forwarded to this
 * class's own events. Most public calls do not talk to the network directly: they queue a named
 * work item on one of two FenneRen pools, so the request runs on a pool thread once startServer
 * has started the pools and listener threads. stopServer clears the running flag, ends and drains
 * the pools, then aborts any listener still alive. The adapter MAC, retry count, timeout and
 * heartbeat period are saved to and loaded from XML attributes.
 */
using GalraZo;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;
using ethHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Linq;
using fenneRen;
using System.Threading;
using TorleRen;

namespace CalmeVan
{
    /// <summary>
    /// This class provides an IP interface to communicate with any Ethernet Device
    /// on the network.
    /// 
    /// The public functions provided:
    /// 
    /// Server_ScanForDevices - This method finds all Dalvitra devices that are accessable
    /// on the network.
    /// 
    /// Server_SendGetMessage - This method will allow an application to request the
    /// current parameter information. The paramter sent to this function is the device
    /// structure created by the Server_ScanForDevices method.
    /// 
    /// Server_SendSetMessage - This method will send a set message to the device specified.
    /// The parameter is the device structure created by the Scanf for Devices function.
    /// </summary>
    public sealed class DalvitraIPServer : MarshalByRefObject
    {
        public event DelegateProcNewDev newDevice;
        public event DelegateProcOptions receivedData;
        public event delegateRenewUpdates renewUpdates;


        private enum CONFIG_MESG_TYPES
        {
            DISCOVER_SOFTARE_SERVERS = 0x10,
            DISCOVER_DALVITRA_DEVICES = 0x20,
            DISCOVER_RESPONSE_FROM_SOFTWARE_SERVER = 0x21,
            DISCOVER_RESPONSE_FROM_DEVICE = 0x11,
            REQUEST_UPDATES = 0x40,
            VERIFY_UPDATES = 0x41
        };

        private readonly DalvitraConfigServer _configServer;
        private readonly DalvitraUpdateServer _updateServer;
        private readonly DalvitraParameterServer _paramServer;
        private readonly DalvitraSubPresetServer _subPresetServer;

        /// <summary>
        /// Running flag, read through nshutdown: startServer sets it true and stopServer sets it
        /// false before ending any thread.
        /// </summary>
        private bool _nshutdown = true;

        /// <summary>
        /// Filled by Server_StartHBServer and started, ended and stopped together in
        /// startServer/stopServer. An entry added after startServer is not started here until the
        /// next startServer call.
        /// </summary>
        private readonly List<DalvitraHeartBeatServer> _hbServers = new List<DalvitraHeartBeatServer>();

        private Thread _configListenerThread, _updateListenerThread;

        /// <summary>
        /// Static, so every instance and UDPSocketService share these values. _timeout is passed to
        /// Socket.Poll, which takes microseconds, so 1500000 is a 1.5 s wait per poll; stopServer
        /// divides it by 1000 to get milliseconds.
        /// </summary>
        private static int _retries = 3, _timeout = 1500000, _heartbeatTime = 6000;

        // Callers test for "no adapter chosen" by reference against EthHelper.AnyMac, so the
        // default is that instance.
        private byte[] _macAddress = EthHelper.AnyMac;

        /// <summary>
        /// General pool for scans, get requests, sub-preset saves and update requests. Set messages
        /// use the separate _setThreadPool so they do not queue behind these items.
        /// </summary>
        private readonly FenneRen _threadPool = new FenneRen();
        private readonly FenneRen _setThreadPool = new FenneRen();

        /// <summary>
        /// Key prefixes for work items; each is joined with the device's MAC string so every device
        /// has its own item name.
        /// </summary>
        private static string getString = "SendGetMessage";
        private static string setString = "SendSetMessage";
        private static string subPresetString = "SendSubPreset";

        private static string bulkSaveString = "BulkSaveMessage", bulkLoadString = "BulkLoadMessage";

        internal delegate void DelegateWorkProc();
        internal delegate void DelegateWorkProc1(bool ignoreWarnings);
        internal delegate void DelegateWorkProc2(IPAddress destIp, int serverPort, bool IgnoreWarnings);
        internal delegate void DelegateWorkProcReturn(Delegate returnRoutine);
        internal delegate void DelegateSendGetMesg(DalvitraEthDevice device, bool inhibitRetry);
        internal delegate void DelegateSendMesg(DalvitraEthDevice device, int messageNum);
        internal delegate void delegateSendSubPresetMesg(DalvitraEthDevice device, bool append, int presetNumber, int messageNum);
        internal delegate void DelegateSendUpdateRequest(DalvitraEthDevice device);
        /// <summary>
        /// Bound to _paramServer in the constructor and reused for every queued get request.
        /// </summary>
        private readonly DelegateSendGetMesg sendGetMsgDel;
        private DelegateSendMesg sendSetMsgDel;
        private readonly IBulkParameterService bulkParameterService;

        internal bool nshutdown
        {
            get { return _nshutdown; }
        }

        internal FenneRen threadPool
        {
            get { return _threadPool; }
        }

        /// <summary>
        /// This returns the adapter address stored by the setter or loaded from the config file.
        /// </summary>
        public byte[] MacAddress { get { lock (this) return _macAddress; } }
        /// <summary>
        /// "ANY MAC" maps back to the shared EthHelper.AnyMac instance, so reference comparisons
        /// against it still work. Any other text is converted, and only a 6-byte result is stored;
        /// other lengths are ignored without error.
        /// </summary>
        public string MacAddress_ToString { get { return EthHelper.MacAddress_Convert(MacAddress); } set { byte[] mac = (value == "ANY MAC") ? EthHelper.AnyMac : EthHelper.MacAddress_Convert(value); if (mac.Length == 6) lock (this) _macAddress = mac; } }

        /// <summary>
        /// Setting any of these static properties changes the value for all servers and for every
        /// later UDP send.
        /// </summary>
        public static int Server_Retries { get { return _retries; } set { _retries = value; } }
        public static int Server_Timeout { get { return _timeout; } set { _timeout = value; } }
        public static int HeartBeat_Time { get { return _heartbeatTime; } set { _heartbeatTime = value; } }

        /// <summary>
        /// Recomputed from the current adapter MAC on each read, so it follows later changes to
        /// MacAddress_ToString or loaded config.
        /// </summary>
        public string AdatptorDesc
        {
            get
            {
                return EthHelper.getAdatptorDesc(MacAddress);
            }
        }

        public string IPAddress
        {
            get
            {
                return EthHelper.getIPAddress(MacAddress);
            }
        }

        public string Subnet
        {
            get
            {
                return EthHelper.getSubnet(MacAddress);
            }
        }

        public string Gateway
        {
            get
            {
                return EthHelper.getGateway(MacAddress);
            }
        }

        public string DHCP
        {
            get
            {
                return EthHelper.getDHCP(MacAddress);
            }
        }

        /// <summary>
        /// Subscribes to the sub-servers' events before any listener thread exists, so no discovery
        /// or update event can arrive unhandled. The sub-preset server is shared with the caller
        /// rather than created here.
        /// </summary>
        public DalvitraIPServer( IBulkParameterService bulkParameterService, DalvitraSubPresetServer subPresetServer)
        {
            _configServer = new DalvitraConfigServer(this);
            _configServer.newDevice += _configServer_newDevice;
            _updateServer = new DalvitraUpdateServer(this);
            _updateServer.receivedData += _updateServer_receivedData;
            _updateServer.renewUpdates += _updateServer_renewUpdates;
            _paramServer = new DalvitraParameterServer(this);
            sendGetMsgDel = _paramServer.SendGetMessage;
            sendSetMsgDel = _paramServer.SendSetMessage;
            _subPresetServer = subPresetServer;
        }

        public void startServer()
        {
            // The flag is set before any pool or listener thread starts.
            _nshutdown = true;

            _threadPool.StartThreadPool();
            // The set pool is started with explicit arguments (1, 1); the general pool uses
            // FenneRen's defaults.
            _setThreadPool.StartThreadPool(1, 1);

            _configListenerThread = new Thread(_configServer.Server_ListenerConfig);
            _configListenerThread.Start();

            _updateListenerThread = new Thread(_updateServer.Server_ListenerUpdate);
            _updateListenerThread.Start();

            foreach (DalvitraHeartBeatServer hb in _hbServers)
                hb.startServer();
        }

        public void stopServer()
        {
            // Cleared first, so code that reads nshutdown sees the stop before its threads are
            // ended.
            _nshutdown = false;

            _threadPool.EndThreads();
            _setThreadPool.EndThreads();

            foreach (DalvitraHeartBeatServer hb in _hbServers)
                hb.endThreads();

            // Waits one socket timeout in milliseconds plus 20 ms before stopping the pools. With
            // the default 1500000 that is 1500000 / 1000 + 20 = 1520 ms, long enough for a Poll
            // using the same timeout to return.
            Thread.Sleep(_timeout / 1000 + 20);
            _threadPool.StopThreadPool();
            _setThreadPool.StopThreadPool();

            // Listener threads are aborted rather than joined. UDPSocketService catches
            // ThreadAbortException to close its socket.
            if (_configListenerThread != null && _configListenerThread.IsAlive)
                _configListenerThread.Abort();

            if (_updateListenerThread != null && _updateListenerThread.IsAlive)
                _updateListenerThread.Abort();

            foreach (DalvitraHeartBeatServer hb in _hbServers)
                hb.stopServer();
        }

        /// <summary>
        /// Call this function to find a device on the network.
        /// The module will add the device information to the device information list.
        /// If a device already exists in the list, this function will not affect current values
        /// </summary>
        public void Server_ScanForDevices(IPAddress destIP, int serverPort)
        {
            // Queued scan of one address; the item key includes the destination IP. This overload
            // passes false for IgnoreWarnings.
            _threadPool.InsertWorkItem("scan for Device" + destIP, new DelegateWorkProc2(_configServer.Server_ScanForDevices), new object[] { destIP, serverPort, false });
        }

        public void Server_ScanForDevices(IPAddress destIP, int serverPort, bool IgnoreWarnings)
        {
            _threadPool.InsertWorkItem("scan for Device" + destIP, new DelegateWorkProc2(_configServer.Server_ScanForDevices), new object[] { destIP, serverPort, IgnoreWarnings });
        }

        public void Server_ScanForDevices(bool IgnoreWarnings)
        {
            _threadPool.InsertWorkItem("scan for devices", new DelegateWorkProc1(_configServer.Server_ScanForDevices), new object[] { IgnoreWarnings });
        }

        public void Server_ScanForDevices()
        {
            // Broadcast-style scan through the one-argument overload, with IgnoreWarnings
            // defaulting to false.
            _threadPool.InsertWorkItem("scan for devices", new DelegateWorkProc1(_configServer.Server_ScanForDevices), new object[] { false });
        }

        public void Server_SendSetMessage(DalvitraEthDevice device, int messageNum, bool sendNow)
        {
            // With sendNow the set runs on the caller's thread, and any exception reaches the
            // caller. Otherwise it is queued on the set pool under "SendSetMessage" plus the
            // device MAC.
            if (!sendNow)
                _setThreadPool.InsertWorkItem(setString + device.MacAddress_ToString, new DelegateSendMesg(_paramServer.SendSetMessage), new object[] { device, messageNum });
            else
                _paramServer.SendSetMessage(device, messageNum);
        }

        /// <summary>
        /// Call this function to request an update from a specified device.
        /// The module requests the entire datastore from the device.
        /// </summary>
        /// <param name="device">Device can get an update from.</param>
        public void Server_SendGetMessage(DalvitraEthDevice device, bool meter, long timeout)
        {
            // Requests for a device carrying the broadcast MAC are dropped.
            if (device.MacAddress_ToString == "FF-FF-FF-FF-FF-FF")
                return;

            // Meter requests get a key ending in "Meter", so a meter poll and a full get for the
            // same device are separate work items. Only meter requests keep the caller's timeout;
            // full gets are queued with 0.
            string workItemKey = getString + device.MacAddress_ToString;
            if (meter)
                workItemKey += "Meter";
            else
                timeout = 0;

            // The meter flag is passed as the delegate's inhibitRetry argument.
            _threadPool.InsertWorkItem(new ThreadPoolWorkItem(workItemKey, sendGetMsgDel, new object[] { device, meter }, timeout));
        }

        public void Server_SendSubPresetSaveMessage(DalvitraEthDevice device, int messageNum, bool Append, int presetNum)
        {

            // The argument array is ordered to match delegateSendSubPresetMesg (device, append,
            // presetNumber, messageNum), which differs from this method's own parameter order.
            _threadPool.InsertWorkItem(new ThreadPoolWorkItem(subPresetString + device.MacAddress_ToString, new delegateSendSubPresetMesg(_subPresetServer.SendSubPresetSave), new object[] { device, Append, presetNum, messageNum }, 0));
        }

        /// <summary>
        /// Call this function to request a sub preset report from a specified device.
        /// </summary>
        /// <param name="device">Device to get a report from.</param>
        /// <param name="presetNumber">Preset number to target.</param>
        /// <param name="callback">Call back routine to handle iostream.</param>
        public void Server_GenerateSubPresetReport(DalvitraEthDevice device, int presetNumber, delegateSubPresetCallback callback)
        {
            // Runs on the caller's thread rather than through the pool, with a final argument of
            // 0.
            _subPresetServer.GenerateSubPresetReport(device, presetNumber, callback, 0);
        }

        public void Server_SendUpdateRequestMessage( DalvitraEthDevice device )
        {
             _threadPool.InsertWorkItem("SendUpdateRequest" + device.MacAddress_ToString, new DelegateSendUpdateRequest(_updateServer.SendUpdateRequestMessage), new object[] { device });
        }
    
        public void Server_StartHBServer(DalvitraEthDevice device)
        {
            // The device's HB field guards against duplicates, so repeated calls for the same
            // device add only one heart-beat server.
            if (device.HB == null)
            {
                device.HB = new DalvitraHeartBeatServer(device, this);
                _hbServers.Add(device.HB);
            }
        }

        public void Server_FlashReprogram(DalvitraEthDevice device)
        {
            frmFlashProgram fwdl = new frmFlashProgram();
            // With no device, the dialog targets the broadcast address with programming enabled.
            if (device == null)
            {
                fwdl.deviceEnabled = true;
                fwdl.deviceIP = DeviceBroadcast.Address.ToString();
                fwdl.serverMac = MacAddress;
            }
            else
            {
                // A failed or misconfigured device is also reached through the broadcast address.
                // Otherwise its own IP is used, and programming is enabled only when
                // AdvancedFlashProgrammer is set.
                if(device.deviceAccess.Failed || device.deviceAccess.Misconfigured)
                {
                    fwdl.deviceEnabled = true;
                    fwdl.deviceIP = DeviceBroadcast.Address.ToString();
                }
                else
                {
                    fwdl.deviceEnabled = TorleRen.DalvitraFlashDownloader.AdvancedFlashProgrammer;
                    fwdl.deviceIP = device.IpAddress.ToString();
                }
                fwdl.deviceFirmwareRev = device.firmwareRevision;
                fwdl.deviceMac = device.MacAddress_ToString;
                fwdl.serverMac = MacAddress;
                fwdl.deviceType = (DalvitraConstants.DEVICE_TYPE)device.DeviceType;
            }

            try
            {
                // Modal, so the calling thread blocks until the dialog closes; a disposed dialog
                // is ignored.
                fwdl.ShowDialog();
            }
            catch(ObjectDisposedException /*e*/)
            {
            }
        }

        /// <summary>
        /// Each forwarder checks for subscribers first, because raising an event with none attached
        /// would throw.
        /// </summary>
        private void _configServer_newDevice(string mac, int Devicetype, List<byte[]> options, IPAddress destIP, int serverPort)
        {
            if (newDevice != null)
                newDevice(mac, Devicetype, options, destIP, serverPort);
        }

        private void _updateServer_receivedData(string mac, int Devicetype, List<byte[]> options)
        {
            if (receivedData != null)
                receivedData(mac, Devicetype, options);
        }

        private void _updateServer_renewUpdates(string mac)
        {
            if (renewUpdates != null)
                renewUpdates(mac);
        }

        /// <summary>
        /// Splits a type-length-value byte stream into separate options. Each option starts with a
        /// type byte, followed by a length byte giving the number of value bytes, and is copied as
        /// length + 2 bytes including both header bytes. For example, type T, length 2, values A
        /// and B gives one 4-byte option {T, 2, A, B}, and the index moves on by 4. max limits only
        /// where an option may start, so an option that starts before max can run past it.
        /// </summary>
        public static List<byte[]> ExtractOptions(byte[] message, int offset, int max)
        {
            List<byte[]> toServer = new List<byte[]>();
            int index = offset;

            while (index < max && index < message.Length)
            {
                // An OPT_END byte ends the list and is not itself returned.
                if (message[index] == CalmeVanConstants.OPT_END) break;
                // Stops when there is no length byte left, or (next line) when the stated length
                // would run past the array. A truncated last option is dropped rather than partly
                // copied.
                if (index + 1 >= message.Length) break;
                int length = message[index + 1] + 2;
                if (length > message.Length - index) break;
                byte[] option = new byte[length];
                Array.Copy(message, index, option, 0, length);
                toServer.Add(option);
                index += length;
            }

            return toServer;
        }

        public void SaveConfigToFile(string filename)
        {
            SaveConfigToFile(filename, new UTF8Encoding());
        }

        public void SaveConfigToFile(string filename, Encoding encoding)
        {
            // FileMode.Create replaces any existing file.
            FileStream fs = new FileStream(filename, FileMode.Create);
            SaveConfigToStream(fs, encoding);
            fs.Close();
        }

        public void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            // Writes a DSPIPServer root element with a Version attribute around the IPServer
            // element. Closing the XmlTextWriter also closes the stream it was given.
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, encoding);
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteComment(" Dalvitra System Software Configuration File ");
            xmlWriter.WriteComment(" Modifying this generated file will render it invalid ");
            xmlWriter.WriteStartElement("DSPIPServer");
            xmlWriter.WriteAttributeString("Version", "1.0");
            SaveConfigToXml(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();
        }

        public void SaveConfigToXml(XmlTextWriter xmlOut)
        {
            xmlOut.WriteStartElement("IPServer");

            // Compared by reference with AnyMac, which is then written as "ANY MAC". Both the
            // setter and LoadConfigFromXml read that text back as AnyMac.
            xmlOut.WriteAttributeString("MAC", (_macAddress != EthHelper.AnyMac) ? EthHelper.ToString(_macAddress, true) : "ANY MAC");
            xmlOut.WriteAttributeString("Retries", _retries.ToString());
            xmlOut.WriteAttributeString("Timeout", _timeout.ToString());
            xmlOut.WriteAttributeString("Heartbeat", _heartbeatTime.ToString());

            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// A missing file leaves the current settings unchanged. Other I/O, XML or number-format
        /// errors propagate to the caller.
        /// </summary>
        public void LoadConfigFromFile(string filename)
        {
            try
            {
                FileStream fs = new FileStream(filename, FileMode.Open);
                LoadConfigFromStream(fs);
                fs.Close();
            }
            catch (FileNotFoundException /*e*/)
            {
            }
        }

        public void LoadConfigFromStream(Stream stream)
        {
            XmlTextReader xmlReader = new XmlTextReader(stream);
            // With no resolver, external entities and DTDs named in the file are not fetched.
            xmlReader.XmlResolver = null;
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;
            // MoveToContent skips the declaration and comments and stops on the root element. Read
            // then steps to its first child, which should be IPServer, since whitespace nodes are
            // suppressed.
            xmlReader.MoveToContent();
            if (xmlReader.Name == "DSPIPServer")
            {
                xmlReader.Read();
                LoadConfigFromXml(xmlReader);
            }
            xmlReader.Close();
        }

        public void LoadConfigFromXml(XmlTextReader xmlIn)
        {
            if (xmlIn.Name == "IPServer")
            {
                string str;
                str = xmlIn.GetAttribute("MAC");
                // A stored MAC is accepted only if it matches the first six bytes of one of the
                // local adapters from EthHelper.GetMacAddress. Otherwise the current adapter stays
                // selected.
                if (str != null && str != "ANY MAC")
                {
                    byte[] mac = EthHelper.GetBytes(str);
                    bool found = false;
                    foreach (byte[] device in EthHelper.GetMacAddress())
                    {
                        bool isEqual = true;
                        if (device.Length >= 6 && mac.Length >= 6)
                        {
                            for (int loop = 0; loop < 6; loop++)
                                if (device[loop] != mac[loop])
                                    isEqual = false;
                        }
                        if (isEqual) found = true;
                    }
                    if (found) _macAddress = mac;
                }
                str = xmlIn.GetAttribute("Retries");
                // Each attribute is optional. A non-numeric value makes int.Parse throw, after any
                // earlier attributes have already been applied.
                if (str != null) _retries = int.Parse(str);
                str = xmlIn.GetAttribute("Timeout");
                if (str != null) _timeout = int.Parse(str);
                str = xmlIn.GetAttribute("Heartbeat");
                if (str != null) _heartbeatTime = int.Parse(str);
            }
        }
    }
}
