using System;
using System.IO;
using System.Net;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Exceptions;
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
    }
}
