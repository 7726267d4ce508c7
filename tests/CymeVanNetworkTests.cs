using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using DeviceStandIn;
using PrineLix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main form's own services against the device stand-in on 127.0.0.1:3100 (the port the
    /// scan uses); DeviceBroadcastAddress is 127.0.0.1 in the tests' App.config.
    /// </summary>
    public class CymeVanNetworkTests
    {
        static readonly byte[] Mac = { 0x02, 0x00, 0x00, 0x7E, 0x57, 0x01 };
        const string MacText = "02-00-00-7E-57-01";

        /// <summary>Other runs may hold port 3100 for a while: try for up to 30 s.</summary>
        internal static StandInDevice StartStandIn(byte product = (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP, byte[] mac = null)
        {
            for (int t = 0; ; t += 250)
            {
                var device = new StandInDevice(product, "Amp1", "Stage", (byte[])(mac ?? Mac).Clone());
                try
                {
                    device.Start();
                    return device;
                }
                catch (SocketException) when (t < 30000)
                {
                    device.Dispose();
                    Thread.Sleep(250);
                }
            }
        }

        internal static bool WaitFor(Func<bool> done, int ms = 15000)
        {
            for (int t = 0; t < ms && !done(); t += 50)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        static DalvitraNetworkTreeNode TreeNodeOf(CymeVan.CymeVan main)
        {
            return main.NetworkTree.Nodes[0].Nodes.Cast<DalvitraNetworkTreeNode>()
                .SelectMany(g => g.Nodes.Cast<DalvitraNetworkTreeNode>().Select(n => new { g, n }))
                .Where(x => x.g.Text == "Stage" && x.n.device != null && x.n.device.MacAddress_ToString == MacText)
                .Select(x => x.n).FirstOrDefault();
        }

        [Fact]
        public void DeviceFoundByTheStartScanIsListedConnectedUnderItsGroup()
        {
            using (StartStandIn())
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                Assert.True(WaitFor(() => TreeNodeOf(main) != null));
                DalvitraNetworkTreeNode node = TreeNodeOf(main);
                Assert.Equal(DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE, node.nodeType);
                Assert.IsType<AmpDSPDevice>(node.device);
                Assert.Equal(CalmeVanConstants.STATUSTYPES.CONNECTED, node.device.deviceAccess.status);
                main.Close();
            }
        }

        [Fact]
        public void NameSetOnTheDeviceIsReadBackByAGet()
        {
            using (StartStandIn())
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                Assert.True(WaitFor(() => main.DeviceManager.devices.ContainsKey(MacText)));
                var device = (DalvitraEthDevice)main.DeviceManager.devices[MacText];

                device.DeviceName = "Lobby";

                var copy = new AmpDSPDevice { MacAddress = (byte[])Mac.Clone(), AccessIP = IPAddress.Loopback, ServerPort = 3100 };
                copy.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                var get = new DalvitraParameterServer(main.IPServer);
                Assert.True(WaitFor(() => { get.SendGetMessage(copy, false); return copy.DeviceName.Trim('\0', ' ') == "Lobby"; }));
                main.Close();
            }
        }
    }
}
