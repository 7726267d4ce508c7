using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BriroDex;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using CymeVan;
using DeviceStandIn;
using PrineLix;
using TorleRen;
using Xunit;

namespace Tests
{
    public class ToolsMenuTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static Form pumpUntil(Func<Form> found)
        {
            var watch = Stopwatch.StartNew();
            Form f;
            while ((f = found()) == null && watch.ElapsedMilliseconds < 15000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return f;
        }

        private static Form openForm(string typeName)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        [Fact]
        public void LogSettings_UncheckedCategoryIsNotRecorded()
        {
            string folder = Path.Combine(Path.GetTempPath(), "evlog-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            DalvitraEventLogger previous = DalvitraDeviceManager.eventLogger;
            var logger = DalvitraDeviceManager.eventLogger = new DalvitraEventLogger();
            try
            {
                using (var form = new frmLogControl())
                {
                    Find<CheckBox>(form, "ckbxDevEvt").Checked = false;
                    Find<CheckBox>(form, "ckbxServEvt").Checked = true;
                }
                logger.writeEvent(DalvitraEventLogger.DalvitraEvents.DeviceEvents, 1, "dev-" + folder, "");
                logger.writeEvent(DalvitraEventLogger.DalvitraEvents.ServerEvents, 2, "serv-" + folder, "");

                string[] messages = new System.Diagnostics.EventLog(logger.LogName).Entries.Cast<EventLogEntry>().Select(e => e.Message).ToArray();
                Assert.Contains(messages, m => m.Contains("serv-" + folder));
                Assert.DoesNotContain(messages, m => m.Contains("dev-" + folder));
            }
            finally
            {
                DalvitraDeviceManager.eventLogger = previous;
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            }
        }

        [Fact]
        public void FlashProgrammer_SendsTheChosenFileToTheDeviceInItsFields()
        {
            var program = Enumerable.Range(0, 700).Select(i => (byte)(i * 3)).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in program)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            crc = ~crc;
            var file = new List<byte> { 21, 0, 57, 0, 0, (byte)(program.Length >> 8), (byte)program.Length, (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
            file.AddRange(program);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file.ToArray());

            using (var device = new StandInDevice(21, "Amp1", port: 3151))
            {
                device.Start();
                var form = new frmFlashProgram { deviceIP = "127.0.0.1", deviceMac = BitConverter.ToString(device.Mac), devicePort = "3151", serverPort = "0" };
                form.Show();
                var ctrl = form.Controls.OfType<flashProgrammerCtrl>().Single();
                // What the file dialog of "Select File" does.
                Find<TextBox>(ctrl, "txtFileName").Text = path;
                ((DalvitraFlashDownloader)typeof(flashProgrammerCtrl).GetField("flashupdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ctrl)).loadFile(path);

                Find<Button>(ctrl, "btnReprogram").PerformClick();
                Form done = pumpUntil(() => form.IsDisposed ? openForm("MessageBoxForm") : null);
                Assert.NotNull(done);
                Assert.Equal("Program Download Complete", done.Text);
                done.Close();

                byte[] get = { 0x8F, 0x8F, 0x8F, 0x8F };
                byte[] reply = device.Handle(get.Concat(device.Mac).Concat(new byte[] { 0, 0, 0, 0, 113, 0, 0xFF }).ToArray()).Single();
                Assert.Equal(new byte[] { 113, 2, 0, 57 }, reply.Skip(14).Take(4).ToArray());
            }
            File.Delete(path);
        }

        [Fact]
        public void WR5Flash_SendsTheFileToTheRemoteThroughItsDevice()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.WR5_REMOTE, 23 }.Concat(Enumerable.Range(0, 300).Select(i => (byte)(i * 7))).ToArray());
            using (var standIn = CymeVanNetworkTests.StartStandIn((byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE2424M, new byte[] { 0x02, 0x00, 0x00, 0x7E, 0x57, 0x07 }))
            using (var main = new CymeVan.CymeVan())
            {
                standIn.AddWR5(301, "Lobby");
                main.Show();
                Assert.True(CymeVanNetworkTests.WaitFor(() => main.DeviceManager.devices.ContainsKey("02-00-00-7E-57-07")
                    && ((DalvitraDevice)main.DeviceManager.devices["02-00-00-7E-57-07"]).deviceAccess.Connected));
                var device = (CalmeVan.Dalvitra_Devices.DalvitraEthDevice)main.DeviceManager.devices["02-00-00-7E-57-07"];
                device.scanForRemotes();
                Assert.True(CymeVanNetworkTests.WaitFor(() => device.Remotes.Count == 1));

                var select = new frmWR5FlashDevSelect { DeviceManager = main.DeviceManager };
                select.Show();
                Find<ComboBox>(select, "cmbDev").SelectedIndex = 0;
                Find<Button>(select, "btnGo").PerformClick();
                Form flash = pumpUntil(() => openForm("frmFlashProgram"));
                var ctrl = flash.Controls.OfType<CalmeVan.Dalvitra_Devices.Remotes.RemoteFlashProgrammer.RemoteflashProgrammerCtrl>().Single();
                // What the file dialog of "Select File" does.
                Find<TextBox>(ctrl, "txtFileName").Text = path;
                ((CalmeVan.Dalvitra_Devices.Remotes.RemoteFlashProgrammer.RemoteFlashDownloader)ctrl.GetType().GetField("flashupdate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(ctrl)).loadFile(path);

                Find<Button>(ctrl, "btnReprogram").PerformClick();
                Form done = pumpUntil(() => openForm("MessageBoxForm"));
                Assert.Equal("Program Download Complete", done?.Text);
                done.Close();
                var remote = (CalmeVan.Dalvitra_Devices.Remotes.wr5)device.Remotes[0];
                remote.requestFirmwareVersion();
                Assert.True(CymeVanNetworkTests.WaitFor(() => remote.FirmwareVersion == 23));
                main.Close();
            }
            File.Delete(path);
        }

        [Fact]
        public void LoadTest_ListsOnlineDspAmplifiersAndReportsEachChannel()
        {
            var devMan = new DalvitraDeviceManager(new BulkParameterService(new UDPSocketService()));
            var ip = System.Net.IPAddress.Loopback;
            devMan.processNewEthDevice("02-00-00-00-41-15", 21, new List<byte[]> { new byte[] { 0x6E, 4, 0x41, 0x6D, 0x70, 0x31 }, new byte[] { 0x71, 3, 0, 1, 0x02 } }, ip, 3152);
            devMan.processNewEthDevice("02-00-00-00-41-16", 21, new List<byte[]> { new byte[] { 0x6E, 4, 0x41, 0x6D, 0x70, 0x32 } }, ip, 3152);
            devMan.processNewEthDevice("02-00-00-00-41-08", 8, new List<byte[]> { new byte[] { 0x6E, 4, 0x41, 0x6D, 0x70, 0x33 } }, ip, 3152);

            new SystemTest { DeviceManager = devMan }.startLoadTests();
            Form results = pumpUntil(() => openForm("frmLoadResults"));
            Form analysis = openForm("frmLoadAnalysis");
            try
            {
                TreeNode root = analysis.Controls.OfType<AmplifierTreeView>().Single().Nodes[0];
                Assert.Equal(new[] { "Amp1" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.NotNull(results);
                // No reference sweep was stored on the amplifier: both channels report a mismatch.
                Assert.Contains("Amp1 Channel 2:  MISMATCH", results.Controls.OfType<TextBox>().Single().Text);
            }
            finally
            {
                analysis.Close();
                devMan.dispose();
            }
        }

        [Fact]
        public void LoadTest_MeasuresEachChannelOfTheDeviceAgainstItsReference()
        {
            using (var standIn = new StandInDevice(21, "Amp1", "Stage"))
            {
                // DSP1 installed; 8 ohms on channel 1, 4 ohms on channel 2.
                standIn.Store(StandInDevice.Option(113, new byte[] { 0, 1, 0x02 }));
                standIn.Loads.AddRange(new[] { 8f, 4f });
                standIn.Start();
                using (var main = new CymeVan.CymeVan())
                {
                    var reference = new loadPlot();
                    reference.addLoadDataPoint(100, 8f);
                    reference.addLoadDataPoint(1000, 8f);
                    var before = StartLoadTest(standIn, main, reference);
                    Form results = pumpUntil(() => Application.OpenForms.OfType<frmLoadResults>().FirstOrDefault(f => !before.Contains(f)));
                    string text = results.Controls.OfType<TextBox>().Single().Text;
                    Form analysis = results.Owner;
                    results.Close();
                    analysis.Close();
                    main.Close();
                    Assert.Contains("Amp1 Channel 1:  PASS", text);
                    Assert.Contains("Amp1 Channel 2:  FAILED", text);
                }
            }
        }

        [Fact]
        public void LoadTest_WindowClosedDuringTheSweepTakesTheAmplifierOutOfLoadAnalysisMode()
        {
            using (var standIn = new StandInDevice(21, "Amp1", "Stage"))
            {
                standIn.Store(StandInDevice.Option(113, new byte[] { 0, 1, 0x02 }));
                standIn.Loads.Add(8f);
                standIn.Start();
                using (var main = new CymeVan.CymeVan())
                {
                    var reference = new loadPlot();
                    // Enough frequencies for the sweep to outlast the close by far (about 5 ms each here).
                    for (int f = 100; f < 16000; f += 50)
                        reference.addLoadDataPoint(f, 8f);
                    var before = StartLoadTest(standIn, main, reference);
                    Form analysis = pumpUntil(() => openForm("frmLoadAnalysis"));
                    // Closed once the first measurement is drawn, with the rest of the sweep to come.
                    pumpUntil(() => analysis.Controls.OfType<loadPlotWindow>().Single().loadPlotData?.numberOfDataPoints() > 0 ? analysis : null);
                    analysis.Close();

                    byte[] get = { 0x8F, 0x8F, 0x8F, 0x8F };
                    Func<byte[]> mode = () => standIn.Handle(get.Concat(standIn.Mac).Concat(new byte[] { 0, 0, 0, 0, 245, 0, 0xFF }).ToArray()).Single().Skip(14).Take(3).ToArray();
                    pumpUntil(() => mode().SequenceEqual(new byte[] { 245, 1, 0 }) ? main : null);
                    Assert.Equal(new byte[] { 245, 1, 0 }, mode());
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmLoadResults && !before.Contains(f));
                    main.Close();
                }
            }
        }

        // Shows the main form, waits for the stand-in amp, gives both its channels the reference and starts the
        // load test; returns the forms open before the test.
        private static List<Form> StartLoadTest(StandInDevice standIn, CymeVan.CymeVan main, loadPlot reference)
        {
            main.Show();
            string mac = BitConverter.ToString(standIn.Mac);
            Assert.NotNull(pumpUntil(() => main.DeviceManager.devices.ContainsKey(mac) && ((PEMultiAmpDevice)main.DeviceManager.devices[mac]).dsp1Installed ? main : null));
            var amp = (PEMultiAmpDevice)main.DeviceManager.devices[mac];
            amp.ChannelRefSweepData(0).ReferencePlot = amp.ChannelRefSweepData(1).ReferencePlot = reference;
            // The measurements come as updates: give the program's update request time to reach the device.
            Thread.Sleep(1000);

            var before = Application.OpenForms.Cast<Form>().ToList();
            new SystemTest { DeviceManager = main.DeviceManager }.startLoadTests();
            return before;
        }

        private static ToolStripItem UsbScan(CymeVan.CymeVan main)
        {
            return main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Text == "USB scan");
        }

        /// <summary>The crossovers' nodes in the main form's network tree.</summary>
        private static DalvitraNetworkTreeNode[] Crossovers(CymeVan.CymeVan main)
        {
            return main.NetworkTree.Nodes[0].Nodes.Cast<TreeNode>()
                .SelectMany(g => g.Nodes.OfType<DalvitraNetworkTreeNode>()).Where(n => n.device is proteaCrossover).ToArray();
        }

        [Fact]
        public void UsbScan_ListsTheCrossoverOnceUnderItsGroupAndReadsBackAChange()
        {
            Environment.SetEnvironmentVariable("FTDI_STANDIN", "XO000001;DSP 4.8SP;Crossover 1;Stage");
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                ToolStripItem usbScan = UsbScan(main);
                Func<DalvitraNetworkTreeNode[]> listed = () => Crossovers(main);
                Func<DalvitraDevice, CheckBox> muteOfOutput2 = dev =>
                {
                    main.openDeviceWindow(dev);
                    return dev.ControlForm.Controls.Find("DSPControlSurface1", true).Single().Controls.OfType<CheckBox>().ElementAt(5);
                };

                // A crossover has answered once its queue of messages to it is empty.
                Func<DalvitraDevice, bool> answered = dev => ((System.Collections.Queue)typeof(proteaCrossover)
                    .GetField("txMsgs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dev)).Count == 0;

                usbScan.PerformClick();
                pumpUntil(() => listed().Any(n => n.Parent.Text == "Stage" && n.Text == "Crossover 1" && answered(n.device)) ? main : null);
                var first = listed().Single().device;
                muteOfOutput2(first).Checked = true;
                first.ControlForm.Close();
                usbScan.PerformClick();
                Application.DoEvents();
                Assert.Single(listed());

                // Dropped and found afresh, the crossover is read from the stand-in's memory.
                pumpUntil(() => answered(first) ? main : null);
                main.DeviceManager.removeDevice("XO000001");
                usbScan.PerformClick();
                pumpUntil(() => listed().Any(n => n.device != first && answered(n.device) && n.device.Outputs(1).Mute) ? main : null);
                var again = listed().Single().device;
                Assert.NotSame(first, again);
                Assert.True(muteOfOutput2(again).Checked);
                Assert.False(again.Outputs(0).Mute);
                main.Close();
            }
            Environment.SetEnvironmentVariable("FTDI_STANDIN", null);
        }

        [Fact]
        public void UsbScan_CrossoverMeterPanelLoggedInReadsTheLevelAtItsInputs()
        {
            Environment.SetEnvironmentVariable("FTDI_STANDIN", "XO000001;DSP 4.8SP;Crossover 1;Stage;-10");
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                UsbScan(main).PerformClick();
                pumpUntil(() => Crossovers(main).Any() ? main : null);
                var dev = Crossovers(main)[0].device;
                main.openDeviceWindow(dev);
                ((PrineLix.proteaCrossover.proteaCrossoverMeterControl)dev.ControlForm.Controls.Find("DSPMeterControl1", true).Single()).login();
                pumpUntil(() => dev.Inputs(0).Level == -10 && dev.Outputs(0).Level == -10 ? main : null);
                Assert.Equal(-10, dev.Inputs(3).Level);
                Assert.Equal(-10, dev.Outputs(0).Level);
                main.Close();
            }
            Environment.SetEnvironmentVariable("FTDI_STANDIN", null);
        }
    }
}
