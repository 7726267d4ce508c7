using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using PrineLix;
using PrineLix.Preset;
using Xunit;
using DT = GalraZo.DalvitraConstants.DEVICE_TYPE;
using Timer = System.Windows.Forms.Timer;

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
        static Timer AnswerDialogs(string file)
        {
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
    }
}
