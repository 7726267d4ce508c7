using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Exceptions;
using CalmeVan.Dalvitra_Devices.Remotes;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    public class DeviceStandInTests
    {
        [Fact]
        public void ValueSetByBulkLoadIsReadBackByBulkSave()
        {
            using (var standIn = new StandInDevice(21, "Amp1", "Stage", port: 3117))
            {
                standIn.Start();
                var device = new AmpDevice { MacAddress = standIn.Mac, AccessIP = IPAddress.Loopback, ServerPort = 3117 };
                device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                var socket = new UDPSocketService();
                var bulk = new BulkParameterService(socket);
                var sub = new DalvitraSubPresetServer(socket);
                string load = Path.GetTempFileName(), save = Path.GetTempFileName();
                File.WriteAllText(load, "<DSP_NE_Bulk_Dump><User_Param><Option>6F-05-4C-6F-62-62-79</Option></User_Param></DSP_NE_Bulk_Dump>");

                bulk.BulkPresetLoad(load, device, sub, null);
                bulk.BulkPresetSave(save, device, sub, null);

                string saved = File.ReadAllText(save);
                Assert.Contains("6F-05-4C-6F-62-62-79", saved, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("6E-04-41-6D-70-31", saved, StringComparison.OrdinalIgnoreCase);
                Assert.Equal(CalmeVanConstants.STATUSTYPES.CONNECTED, device.deviceAccess.status);
            }
        }

        [Fact]
        public void BulkFileWithAnotherRootIsRefusedBeforeTheDspBlocksAreCleared()
        {
            var device = new NE2424MDevice { AccessIP = IPAddress.Loopback };
            device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<DSP_Network Device_Type=\"6\"><Working_Preset Number=\"0\" /></DSP_Network>");

            var error = Assert.Throws<EInvalidConfigFile>(() => new BulkParameterService(new UDPSocketService()).BulkPresetLoad(file, device, null, null));

            Assert.Equal("Invalid File", error.Message);
            // Nothing, no block clear either, is queued for the device.
            Assert.False(device.updatesAvail());
        }

        [Fact]
        public void RemoteFoundByScanForRemotesIsListedAndKeepsWhatItsWindowSaves()
        {
            byte[] mac = { 0x02, 0x00, 0x00, 0x7E, 0x57, 0x06 };
            using (var standIn = CymeVanNetworkTests.StartStandIn((byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE2424M, mac))
            using (var main = new CymeVan.CymeVan())
            {
                standIn.AddWR5(300, "Lobby");
                main.Show();
                Assert.True(CymeVanNetworkTests.WaitFor(() => main.DeviceManager.devices.ContainsKey("02-00-00-7E-57-06")
                    && ((DalvitraDevice)main.DeviceManager.devices["02-00-00-7E-57-06"]).deviceAccess.Connected));
                var device = (DalvitraEthDevice)main.DeviceManager.devices["02-00-00-7E-57-06"];

                device.scanForRemotes();

                // Listed under its device in the tree once its settings are read.
                Assert.True(CymeVanNetworkTests.WaitFor(() => device.Remotes.Count == 1 && !device.Remotes[0].changesPending
                    && main.NetworkTree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.OfType<PrineLix.DalvitraNetworkTreeNodeRemote>()).Any(n => n.Remote == device.Remotes[0])));
                var remote = (wr5)device.Remotes[0];
                Assert.Equal("Lobby", remote.name.Trim());
                var form = new PrineLix.Remotes.frmWR5Remote { MdiParent = main, Device = device, WR5 = remote };
                form.Show();
                form.Controls.Find("txtName", true).Single().Text = "Hall";
                ((Button)form.Controls.Find("btnSaveChanges", true).Single()).PerformClick();
                Assert.True(CymeVanNetworkTests.WaitFor(() => !remote.changesPending));
                remote.name = "Other";
                remote.requestSettings();
                Assert.True(CymeVanNetworkTests.WaitFor(() => remote.name.TrimEnd('\0') == "Hall"));
                main.Close();
            }
        }

        static AmpDSPDevice ConnectedAmp(CymeVan.CymeVan main, string mac)
        {
            main.Show();
            Assert.True(CymeVanNetworkTests.WaitFor(() => main.DeviceManager.devices.ContainsKey(mac) && ((DalvitraDevice)main.DeviceManager.devices[mac]).deviceAccess.Connected));
            return (AmpDSPDevice)main.DeviceManager.devices[mac];
        }

        [Fact]
        public void DspBlockDeletedOnTheDeviceIsNotReadBack()
        {
            byte[] mac = { 0x02, 0x00, 0x00, 0x7E, 0x57, 0x08 };
            using (CymeVanNetworkTests.StartStandIn(mac: mac))
            using (var main = new CymeVan.CymeVan())
            {
                var gain = ConnectedAmp(main, "02-00-00-7E-57-08").DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
                var copy = new AmpDSPDevice { MacAddress = mac, AccessIP = IPAddress.Loopback, ServerPort = 3100 };
                copy.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                var get = new DalvitraParameterServer(main.IPServer);
                Func<int> readBack = () => { get.SendGetMessage(copy, false); return copy.DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN).block; };

                gain.block = 0;
                Assert.True(CymeVanNetworkTests.WaitFor(() => readBack() == 0));
                gain.block = -1;

                Assert.True(CymeVanNetworkTests.WaitFor(() => readBack() == -1));
                main.Close();
            }
        }

        [Fact]
        public void PresetRecalledOnTheDeviceBringsBackWhatItsSaveHeld()
        {
            using (CymeVanNetworkTests.StartStandIn(mac: new byte[] { 0x02, 0x00, 0x00, 0x7E, 0x57, 0x09 }))
            using (var main = new CymeVan.CymeVan())
            using (NetworkTreeTests.AnswerDialogs(null))
            {
                AmpDSPDevice device = ConnectedAmp(main, "02-00-00-7E-57-09");
                DalvitraChannel input = device.Inputs(0);
                input.Mute = true;
                Assert.True(CymeVanNetworkTests.WaitFor(() => !device.updatesAvail()));
                device.savePresetProtea(2, false);
                Assert.True(CymeVanNetworkTests.WaitFor(() => !device.updatesAvail()));
                input.Mute = false;
                Assert.True(CymeVanNetworkTests.WaitFor(() => !device.updatesAvail()));

                device.recallPresetProtea(2, false);

                // the device reports the recall (option 51) and the program reads it again
                Assert.True(CymeVanNetworkTests.WaitFor(() => input.Mute));
                main.Close();
            }
        }
    }
}
