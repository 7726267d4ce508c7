using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using PrineLix;
using PrineLix.Preset;
using Xunit;
using DT = GalraZo.DalvitraConstants.DEVICE_TYPE;
using Timer = System.Windows.Forms.Timer;

// WinForms under Mono (libgdiplus/pango) crashes when forms are built on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the main form's File menu, the network tree's context-menu handlers and the device window's
    /// preset menu, answering their file dialogs and message boxes as a user would.
    /// </summary>
    public class NetworkTreeTests
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static void Click(object target, string handler, Type type = null) =>
            (type ?? target.GetType()).GetMethod(handler, Any).Invoke(target, new object[] { null, EventArgs.Empty });

        static void RightClick(DalvitraNetworkTreeView tree, TreeNode node) =>
            typeof(DalvitraNetworkTreeView).GetField("_rightNode", Any).SetValue(tree, node);

        static void Pump(Func<bool> done)
        {
            for (int t = 0; t < 15000 && !done(); t += 20) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>Answers every file dialog with the file given and every message box with OK.</summary>
        internal static Timer AnswerDialogs(string file)
        {
            // Mono's file dialog refuses every answer while the folder it starts in (the desktop) is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "System.Windows.Forms" && f.GetType() != typeof(Form)).ToArray())
                {
                    var combo = f.Controls.OfType<ComboBox>().LastOrDefault(c => c.GetType() == typeof(ComboBox));
                    var button = f.Controls.OfType<Button>().FirstOrDefault(b => new[] { "Save", "Open", "OK" }.Contains(b.Text.Replace("&", "")));
                    if (combo != null && button.Text != "OK") combo.Text = file;
                    button?.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        static string Layout(DalvitraNetworkTreeView tree) =>
            string.Join(";", tree.Nodes[0].Nodes.Cast<DalvitraNetworkTreeNode>().Select(g =>
                g.Text + ":" + string.Join(",", g.Nodes.Cast<DalvitraNetworkTreeNode>().Select(d => d.device.MacAddress_ToString + "=" + d.device.DeviceName))));

        static void FileMenu(CymeVan.CymeVan main, string item) =>
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(m => m.Text == "&File").DropDownItems.OfType<ToolStripMenuItem>().First(m => m.Text == item).PerformClick();

        [Fact]
        public void SavedNetworkOpensBackWithItsGroupsAndDevices()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (var main = new CymeVan.CymeVan())
            using (AnswerDialogs(file))
            {
                main.Show();
                var tree = main.NetworkTree;
                main.DeviceManager.addUnconfiguredEthDevice((int)DT.NE2424M);
                main.DeviceManager.addUnconfiguredEthDevice((int)DT.NE_RACKMOUNT);
                RightClick(tree, tree.Nodes[0]);
                Click(tree, "newGroupClick");
                ((DalvitraDevice)main.DeviceManager.devices["FE-FE-FE-FE-FE-FD"]).DeviceGroup = "Stage";
                string saved = Layout(tree);
                Assert.Equal("DSP:FE-FE-FE-FE-FE-FE=Demo ne24.24M;new Group:;Stage:FE-FE-FE-FE-FE-FD=Demo ne8800", saved);

                FileMenu(main, "Save network...");
                RightClick(tree, tree.Nodes[0]);
                Click(tree, "clearAllGroups");
                Assert.Equal(0, main.DeviceManager.devices.Count);
                Assert.Equal(0, tree.Nodes[0].Nodes.Count);

                FileMenu(main, "Open network...");
                Assert.Equal(saved, Layout(tree));
                main.Close();
            }
        }

        [Fact]
        public void DeviceFoundBeforeTheTreeHasItsRootIsListedOnceTheRootIsThere()
        {
            var devMan = new DalvitraDeviceManager(new BulkParameterService(new UDPSocketService()));
            using (var tree = new DalvitraNetworkTreeView(devMan))
            {
                devMan.addUnconfiguredEthDevice((int)DT.NE2424M);
                tree.Nodes.Add(new DalvitraNetworkTreeNode("Network", DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NETWORK));
                tree.updateDeviceList();
                Assert.Contains("FE-FE-FE-FE-FE-FE=", Layout(tree));
            }
            devMan.dispose();
        }

        [Fact]
        public void RenamedGroupHoldsItsDevicesUnderTheNewName()
        {
            using (var standIn = new DeviceStandIn.StandInDevice((byte)DT.AMP_DSP, "Amp1", "Stage", port: 3131))
            using (var second = new DeviceStandIn.StandInDevice((byte)DT.AMP_DSP, "Amp2", "Stage", new byte[] { 2, 0, 0, 0, 9, 2 }, "127.0.0.2", 3131))
            using (var main = new CymeVan.CymeVan())
            {
                standIn.Start();
                second.Start();
                main.Show();
                main.IPServer.Server_ScanForDevices(IPAddress.Loopback, 3131);
                main.IPServer.Server_ScanForDevices(IPAddress.Parse("127.0.0.2"), 3131);
                var tree = main.NetworkTree;
                string mac = ethHelper.EthHelper.ToString(standIn.Mac, true), mac2 = "02-00-00-00-09-02";
                Pump(() => tree.Nodes[0].Nodes.Count == 1 && tree.Nodes[0].Nodes[0].Nodes.Count == 2 && new[] { mac, mac2 }.All(m => ((DalvitraDevice)main.DeviceManager.devices[m]).deviceAccess.Full_Access));
                TreeNode group = tree.Nodes[0].Nodes[0];
                group.BeginEdit();
                tree.Controls.OfType<TextBox>().Single().Text = "Front";
                group.EndEdit(false);
                string one = mac + "=Amp1", two = mac2 + "=Amp2";
                Assert.Contains(Layout(tree), new[] { "Front:" + one + "," + two, "Front:" + two + "," + one });
                main.Close();
            }
        }

        [Fact]
        public void DeviceSavedToDiskLoadsBackIntoTheDevice()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (var main = new CymeVan.CymeVan())
            using (AnswerDialogs(file))
            {
                main.Show();
                main.DeviceManager.addUnconfiguredEthDevice((int)DT.NE2424M);
                var dev = (DalvitraDevice)main.DeviceManager.devices["FE-FE-FE-FE-FE-FE"];
                dev.Inputs(0).Name = "Kick";
                RightClick(main.NetworkTree, (TreeNode)dev.TreeNode);
                Click(main.NetworkTree, "saveClick");
                dev.Inputs(0).Name = "Snare";
                Click(main.NetworkTree, "loadClick");
                Assert.Equal("Kick", dev.Inputs(0).Name);
                main.Close();
            }
        }

        [Fact]
        public void BulkPresetsSavedFromOneOfflineDeviceLoadIntoAnother()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pre");
            using (var main = new CymeVan.CymeVan())
            using (AnswerDialogs(file))
            {
                main.Show();
                main.DeviceManager.addUnconfiguredEthDevice((int)DT.NE2424M);
                main.DeviceManager.addUnconfiguredEthDevice((int)DT.NE2424M);
                var from = (DalvitraDevice)main.DeviceManager.devices["FE-FE-FE-FE-FE-FE"];
                var to = (DalvitraDevice)main.DeviceManager.devices["FE-FE-FE-FE-FE-FD"];
                main.openDeviceWindow(from);
                main.openDeviceWindow(to);

                Click(from.ControlForm, "onPresetSaveProtea", typeof(DalvitraDeviceControl));
                var save = Application.OpenForms.OfType<frmPresetSave>().Single();
                save.Controls.OfType<ListBox>().First().SelectedIndex = 2;
                ((TextBox)typeof(frmPresetSave).GetField("txtPresetName", Any).GetValue(save)).Text = "Evening";
                save.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                Assert.Equal("Evening", from.getPresetName(2));

                Click(from.ControlForm, "onSaveAllToDisk", typeof(DalvitraDeviceControl));
                Pump(() => !Application.OpenForms.OfType<frmPresetStatus>().Any());
                Click(to.ControlForm, "onLoadAllFromDisk", typeof(DalvitraDeviceControl));
                Pump(() => !Application.OpenForms.OfType<frmPresetStatus>().Any());
                Assert.Equal("Evening", to.getPresetName(2));
                main.Close();
            }
        }

        [Fact]
        public void SubPresetLoadedFromABulkFileIsReportedByTheDevice()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pre");
            File.WriteAllText(file, "<DSP_NE_Bulk_Dump Device_Type=\"6\"><Preset Number=\"3\" Name=\"Band\"><Option>02-03-01-00-01</Option></Preset></DSP_NE_Bulk_Dump>");
            using (var standIn = new DeviceStandIn.StandInDevice((byte)DT.NE2424M, "Stage", "Live", port: 3129))
            using (var main = new CymeVan.CymeVan())
            using (AnswerDialogs(file))
            {
                standIn.Start();
                main.Show();
                main.IPServer.Server_ScanForDevices(IPAddress.Loopback, 3129);
                string mac = ethHelper.EthHelper.ToString(standIn.Mac, true);
                Pump(() => main.DeviceManager.devices.ContainsKey(mac) && ((DalvitraDevice)main.DeviceManager.devices[mac]).subPresetSupported);
                var dev = (DalvitraDevice)main.DeviceManager.devices[mac];
                main.openDeviceWindow(dev);

                Click(dev.ControlForm, "onLoadAllFromDisk", typeof(DalvitraDeviceControl));
                Pump(() => !Application.OpenForms.OfType<frmPresetStatus>().Any());

                Click(dev.ControlForm, "onSubPresetReportClick", typeof(DalvitraDeviceControl));
                var recall = Application.OpenForms.OfType<frmPresetRecall>().Single();
                recall.Controls.OfType<ListBox>().First().SelectedIndex = 2;
                recall.Controls.OfType<Button>().First(b => b.Text == "Report").PerformClick();
                var report = (TreeView)typeof(frmPresetReport).GetField("treeView", Any).GetValue(Application.OpenForms.OfType<frmPresetReport>().Single());
                Assert.Equal("Inputs/Input 1/Muted", report.Nodes[0].FirstNode.FirstNode.FullPath.Replace("\\", "/"));
                main.Close();
            }
        }
    }
}
