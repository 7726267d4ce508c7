using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Remotes.RemoteFlashProgrammer;
using CalmeVan.Users;
using Xunit;
using S = CalmeVan.CalmeVanConstants.SECURITYSTATUS;

namespace Tests
{
    /// <summary>
    /// A device on 127.0.0.1 that answers each datagram with what the test's function returns (null: no answer).
    /// </summary>
    sealed class LoopbackDevice : IDisposable
    {
        public readonly List<byte[]> Received = new List<byte[]>();
        private readonly UdpClient _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly Thread _thread;

        public LoopbackDevice(Func<byte[], byte[]> answer)
        {
            _thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        byte[] msg = _udp.Receive(ref from);
                        lock (Received) Received.Add(msg);
                        byte[] reply = answer(msg);
                        if (reply != null) _udp.Send(reply, reply.Length, from);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            _thread.Start();
        }

        public int Port { get { return ((IPEndPoint)_udp.Client.LocalEndPoint).Port; } }

        public static byte[] Echo(byte[] msg, int count, params byte[] rest)
        {
            return msg.Take(count).Concat(rest).ToArray();
        }

        public void Dispose() { _udp.Close(); }
    }

    public class CalmeVanNetTests
    {
        static readonly byte[] Mac = { 0x00, 0x11, 0x22, 0xAA, 0xBB, 0xCC };

        public CalmeVanNetTests()
        {
            DalvitraIPServer.Server_Timeout = 300000;
        }

        static DalvitraIPServer NewIpServer()
        {
            var sock = new UDPSocketService();
            return new DalvitraIPServer(new BulkParameterService(sock), new DalvitraSubPresetServer(sock));
        }

        static AmpDevice DeviceAt(int port)
        {
            var dev = new AmpDevice((byte[])Mac.Clone(), CalmeVanConstants.AMP_MODEL.MULTIAMP4250);
            dev.IpAddress = IPAddress.Loopback;
            dev.AccessIPEnabled = true;
            dev.AccessIP = IPAddress.Loopback;
            dev.ServerPort = port;
            dev.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
            return dev;
        }

        static bool WaitFor(Func<bool> done, int ms = 10000)
        {
            for (int t = 0; t < ms && !done(); t += 50) Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void DiscoveryReplyAddsTheDeviceModel()
        {
            byte[] reply = new byte[] { 0xF8, 0xF8, 0xF8, 0xF8, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }
                .Concat(Mac).Concat(new byte[] { 0x11, (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP, 0, 0, 0x64, 4, 127, 0, 0, 1, 0xFF }).ToArray();
            using (var device = new LoopbackDevice(m => m[0] == 0xF8 && m[16] == 0x20 ? reply : null))
            {
                var ip = NewIpServer();
                var devMan = new DalvitraDeviceManager(new BulkParameterService(new UDPSocketService()));
                ip.newDevice += devMan.processNewEthDevice;
                ip.startServer();
                try
                {
                    ip.Server_ScanForDevices(IPAddress.Loopback, device.Port);
                    Assert.True(WaitFor(() => devMan.devices.ContainsKey("00-11-22-AA-BB-CC")));
                    Assert.IsType<AmpDSPDevice>(devMan.devices["00-11-22-AA-BB-CC"]);
                }
                finally
                {
                    ip.stopServer();
                    devMan.dispose();
                }
            }
        }

        [Fact]
        public void GetReplyUpdatesTheDevice()
        {
            byte[] name = Encoding.ASCII.GetBytes("Lobby");
            using (var device = new LoopbackDevice(m => m[0] == 0x8F
                ? LoopbackDevice.Echo(m, 10, new byte[] { 1, 0, 0, 0, 0x6E, (byte)name.Length }.Concat(name).Concat(new byte[] { 0xFF }).ToArray())
                : null))
            {
                var dev = DeviceAt(device.Port);
                new DalvitraParameterServer(NewIpServer()).SendGetMessage(dev, false);
                Assert.Equal("Lobby", dev.DeviceName);
            }
        }

        [Fact]
        public void SetAnsweredOkIsSentOnceAndNakMarksTheDeviceFailed()
        {
            byte status = 1;
            using (var device = new LoopbackDevice(m => m[0] == 0xAA ? LoopbackDevice.Echo(m, 28, status, 0xFF) : null))
            {
                var ip = NewIpServer();
                var dev = DeviceAt(device.Port);
                dev.getUser(0).name = "Stage";
                ip.Server_SendSetMessage(dev, 1, true);
                Assert.Single(device.Received);
                Assert.Contains("Stage", Encoding.ASCII.GetString(device.Received[0]));
                Assert.Equal(CalmeVanConstants.STATUSTYPES.CONNECTED, dev.deviceAccess.status);

                status = 0;
                dev.getUser(0).name = "Foyer";
                ip.Server_SendSetMessage(dev, 2, true);
                Assert.Equal(1 + DalvitraIPServer.Server_Retries, device.Received.Count);
                Assert.True(dev.deviceAccess.Failed);
            }
        }

        [Fact]
        public void SetAnsweredWithSecurityStatusIsRefused()
        {
            using (var device = new LoopbackDevice(m => LoopbackDevice.Echo(m, 28, 2, 0xFF)))
            {
                var dev = DeviceAt(device.Port);
                byte[] msg = new byte[31];
                msg[0] = msg[1] = msg[2] = msg[3] = 0xAA;
                int received;
                Assert.Throws<ESecurityError>(() => new UDPSocketService().SendSetMessage(msg, dev, out received));
            }
        }

        [Fact]
        public void SubPresetSaveAppliesTheOptionsAfterTheReplyHeader()
        {
            byte[] name = Encoding.ASCII.GetBytes("Lobby");
            using (var device = new LoopbackDevice(m => m[0] == 0x7F
                ? LoopbackDevice.Echo(m, 28, new byte[] { 1, m[29], 0x6E, (byte)name.Length }.Concat(name).Concat(new byte[] { 0xFF }).ToArray())
                : null))
            {
                var dev = DeviceAt(device.Port);
                var server = new DalvitraSubPresetServer(new UDPSocketService());
                server.SendSubPresetSave(dev, false, 0, 2340);
                Assert.Equal("Lobby", dev.DeviceName);

                name = Encoding.ASCII.GetBytes("Foyer");
                server.SendSubPresetSaveFromOpts(dev, false, 1, 3340, new List<byte[]>());
                Assert.Equal("Foyer", dev.DeviceName);
            }
        }

        [Fact]
        public void HeartbeatWithoutAnswerMarksTheDeviceFailed()
        {
            using (var silent = new LoopbackDevice(m => null))
            {
                var ip = NewIpServer();
                var dev = DeviceAt(silent.Port);
                ip.Server_StartHBServer(dev);
                ip.startServer();
                try
                {
                    Assert.True(WaitFor(() => dev.deviceAccess.Failed));
                }
                finally
                {
                    ip.stopServer();
                }
            }
        }

        [Fact]
        public void UserLevelGivesTheAccessRights()
        {
            var access = new deviceAccess();
            var user = new DalvitraUser(0, "op", "1234", S.AUDIO_PARAM_ONLY);
            access.loggedInUser = new LoggedInUser(user);
            Assert.True(access.Audio_Parameter_Access && access.Level_Control && access.Recall_Access);
            Assert.False(access.Full_Access || access.IP_Access || access.Audio_Only_Access);

            int changes = 0;
            access.AccessChange += () => changes++;
            user.securityLevel = S.INPUT_CHAN_ONLY;
            Assert.Equal(1, changes);
            Assert.True(access.Chan_Control(CHANNEL_TYPE.INPUT));
            Assert.False(access.Chan_Control(CHANNEL_TYPE.OUTPUT) || access.Level_Control);
        }

        [Fact]
        public void UserOptionFromTheDeviceIsNotSentBack()
        {
            var user = new DalvitraUser(2, "", "", S.FULL);
            var sent = new List<byte[]>();
            user.updateDevice += (u, p) => sent.Add(u);
            byte[] opt = new byte[20];
            opt[0] = 1; opt[1] = 18; opt[2] = 2;
            Encoding.ASCII.GetBytes("tech").CopyTo(opt, 3);
            Encoding.ASCII.GetBytes("42").CopyTo(opt, 11);
            opt[19] = (byte)S.PRESET_RECALL;
            user.processOption(opt);
            Assert.Equal(new object[] { "tech", "42", S.PRESET_RECALL }, new object[] { user.name, user.pw, user.securityLevel });
            Assert.Empty(sent);

            user.pw = "43";
            Assert.Equal(opt.Take(11).Concat(Encoding.ASCII.GetBytes("43")), sent.Single().Take(13));
        }

        [Fact]
        public void RemoteFlashStartedCanBeCancelledFromTheControl()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.WR5_REMOTE, 23, 1, 2, 3 });
            var ctrl = new RemoteflashProgrammerCtrl { device = DeviceAt(0), sendUpdate = (u, p) => { } };
            using (var form = new Form())
            {
                form.Controls.Add(ctrl);
                form.Show();
                // what "Select File" does with the chosen file; the remote never answers the erase
                ctrl.Controls.Find("txtFileName", true)[0].Text = path;
                ((RemoteFlashDownloader)ctrl.GetType().GetField("flashupdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ctrl)).loadFile(path);
                var reprogram = (Button)ctrl.Controls.Find("btnReprogram", true)[0];
                var cancel = (Button)ctrl.Controls.Find("btnCancel", true)[0];

                reprogram.PerformClick();
                Assert.True(cancel.Enabled);
                cancel.PerformClick();

                Assert.True(WaitFor(() => { Application.DoEvents(); return reprogram.Enabled; }));
            }
            File.Delete(path);
        }
    }
}
