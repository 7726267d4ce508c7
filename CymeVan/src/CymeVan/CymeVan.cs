using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelvoTor;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using CalmeVan.Dalvitra_Devices.Remotes;
using PrineLix;
using PrineLix.Remotes;

namespace CymeVan
{
    /// <summary>
    /// The main MDI window: creates the networking services and the device manager, joins their
    /// events, and hosts the network tree, the canvas and every device window.
    /// </summary>
    public class CymeVan : Form
    {
        public static readonly string applicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static readonly DateTime applicationBuildDateTime = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location);

        private readonly UDPSocketService socketService;
        private readonly DalvitraSubPresetServer subPresetServer;
        private readonly BulkParameterService bulkParameterService;
        private readonly DalvitraIPServer ipServer;
        private readonly DalvitraDeviceManager deviceManager;
        private readonly clipboard clip = new clipboard();
        private readonly DalvitraNetworkTreeView networkTree;
        private readonly DalvitraCanvasManager canvasManager;
        private readonly Form canvasWindow;

        public DalvitraDeviceManager DeviceManager => deviceManager;
        public DalvitraIPServer IPServer => ipServer;
        public DalvitraNetworkTreeView NetworkTree => networkTree;

        public CymeVan()
        {
            Text = "DSP Network";
            IsMdiContainer = true;
            Width = 1200;
            Height = 800;

            socketService = new UDPSocketService();
            subPresetServer = new DalvitraSubPresetServer(socketService);
            bulkParameterService = new BulkParameterService(socketService);
            ipServer = new DalvitraIPServer(bulkParameterService, subPresetServer);
            deviceManager = new DalvitraDeviceManager(bulkParameterService);
            try
            {
                DalvitraDeviceManager.eventLogger = new DalvitraEventLogger();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Event log unavailable: " + ex.Message);
            }

            ipServer.newDevice += deviceManager.processNewEthDevice;
            ipServer.receivedData += deviceManager.processDeviceMesg;
            ipServer.renewUpdates += deviceManager.renewUpdates;
            deviceManager.EthernetNetworkUpdate += ipServer.Server_SendSetMessage;
            deviceManager.EthernetNetworkGet += ipServer.Server_SendGetMessage;
            deviceManager.EthernetNetworkRequestUpdates += ipServer.Server_SendUpdateRequestMessage;
            deviceManager.EthernetHBRequest += ipServer.Server_StartHBServer;
            deviceManager.EthernetNetworkFlashReprogram += ipServer.Server_FlashReprogram;
            deviceManager.SubPresetGenerateReport += ipServer.Server_GenerateSubPresetReport;
            deviceManager.SubPresetSave += (device, append, preset) =>
                ipServer.Server_SendSubPresetSaveMessage(device, 2340 + (1000 * preset), append, preset);
            deviceManager.PresetRecallDisplay += showMessage;
            deviceManager.DSPErrorDisplay += showMessage;

            networkTree = new DalvitraNetworkTreeView(deviceManager) { IPServer = ipServer, clipboard = clip, Dock = DockStyle.Left, Width = 260 };
            networkTree.Nodes.Add(new DalvitraNetworkTreeNode("Network", DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NETWORK));
            networkTree.OnDeviceSelected += networkTree_OnDeviceSelected;

            canvasManager = new DalvitraCanvasManager(subPresetServer, bulkParameterService) { DeviceManager = deviceManager, Clipboard = clip, Dock = DockStyle.Fill };
            canvasManager.onDeviceDisplay += openDeviceWindow;
            canvasWindow = new Form { Text = "Canvas", MdiParent = this, Width = 800, Height = 600 };
            canvasWindow.Controls.Add(canvasManager);
            canvasWindow.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; canvasWindow.Hide(); } };

            MainMenuStrip = buildMenu();
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(networkTree);
            Controls.Add(MainMenuStrip);

            ipServer.startServer();
            ipServer.Server_ScanForDevices();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            canvasWindow.Show();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ipServer.stopServer();
            deviceManager.dispose();
            if (DalvitraDeviceManager.eventLogger != null)
                DalvitraDeviceManager.eventLogger.close();
            base.OnFormClosed(e);
        }

        private MenuStrip buildMenu()
        {
            MenuStrip menu = new MenuStrip { MdiWindowListItem = new ToolStripMenuItem("&Window") };
            menu.Items.Add(new ToolStripMenuItem("&File", null,
                new ToolStripMenuItem("New canvas project", null, (s, e) => canvasManager.NewCanvasProject()),
                new ToolStripMenuItem("Open network...", null, (s, e) => withFile(new OpenFileDialog(), f => { ipServer.LoadConfigFromFile(f + ".ip"); deviceManager.LoadConfigFromFile(f + ".devices", false); networkTree.LoadConfigFromFile(f); })),
                new ToolStripMenuItem("Save network...", null, (s, e) => withFile(new SaveFileDialog(), f => { ipServer.SaveConfigToFile(f + ".ip"); deviceManager.SaveConfigToFile(f + ".devices"); networkTree.SaveConfigToFile(f); })),
                new ToolStripMenuItem("Open canvas...", null, (s, e) => withFile(new OpenFileDialog(), f => canvasManager.LoadConfigFromFile(f, false))),
                new ToolStripMenuItem("Save canvas...", null, (s, e) => withFile(new SaveFileDialog(), f => canvasManager.SaveConfigToFile(f))),
                new ToolStripMenuItem("E&xit", null, (s, e) => Close())));
            menu.Items.Add(new ToolStripMenuItem("&Canvas", null,
                new ToolStripMenuItem("Add page", null, (s, e) => canvasManager.addPage()),
                new ToolStripMenuItem("Remove page", null, (s, e) => canvasManager.removePage()),
                new ToolStripMenuItem("Rename page", null, (s, e) => canvasManager.renamePage()),
                new ToolStripMenuItem("Clear page", null, (s, e) => canvasManager.clearPage()),
                new ToolStripMenuItem("Select", null, (s, e) => canvasManager.setCanvasMode(Canvas.DrawingMode.Selection)),
                new ToolStripMenuItem("Line", null, (s, e) => canvasManager.setCanvasMode(Canvas.DrawingMode.Line)),
                new ToolStripMenuItem("Polygon", null, (s, e) => canvasManager.setCanvasMode(Canvas.DrawingMode.Polygon)),
                new ToolStripMenuItem("Rectangle", null, (s, e) => canvasManager.setCanvasMode(Canvas.DrawingMode.Rectangle)),
                new ToolStripMenuItem("Text", null, canvasManager.newtextClick),
                new ToolStripMenuItem("Image", null, canvasManager.newImageClick),
                new ToolStripMenuItem("Bring to front", null, canvasManager.selectedBrintToFront),
                new ToolStripMenuItem("Send to back", null, canvasManager.selectedSendToBack),
                new ToolStripMenuItem("Grid", null, (s, e) => ((ToolStripMenuItem)s).Checked = canvasManager.DisplayGrid = !canvasManager.DisplayGrid) { Checked = true },
                lineWeightMenu(),
                new ToolStripMenuItem("Add online devices", null, (s, e) => ((ToolStripMenuItem)s).Checked = canvasManager.AutoAddOnlineDevices = !canvasManager.AutoAddOnlineDevices) { Checked = true },
                new ToolStripMenuItem("Show canvas", null, (s, e) => { canvasWindow.Show(); canvasWindow.Activate(); })));
            menu.Items.Add(new ToolStripMenuItem("&Tools", null,
                new ToolStripMenuItem("Scan for devices", null, (s, e) => ipServer.Server_ScanForDevices()),
                new ToolStripMenuItem("Project preset save...", null, (s, e) => new PrineLix.Preset.frmProjectPresetSave { DeviceManager = deviceManager }.Show(this)),
                new ToolStripMenuItem("Project preset recall...", null, (s, e) => new PrineLix.Preset.frmProjectPresetRecall { DeviceManager = deviceManager }.Show(this)),
                new ToolStripMenuItem("Log settings...", null, (s, e) => new frmLogControl().ShowDialog(this)),
                new ToolStripMenuItem("WR5 flash...", null, (s, e) => new frmWR5FlashDevSelect { DeviceManager = deviceManager }.Show(this)),
                new ToolStripMenuItem("Flash programmer...", null, (s, e) => ipServer.Server_FlashReprogram(null)),
                new ToolStripMenuItem("USB scan", null, (s, e) => new DalvitraUSBDriver { DeviceManager = deviceManager }.scanForDevices()),
                new ToolStripMenuItem("Amplifier load test...", null, (s, e) => new BriroDex.SystemTest { DeviceManager = deviceManager }.startLoadTests())));
            menu.Items.Add(menu.MdiWindowListItem);
            return menu;
        }

        private ToolStripMenuItem lineWeightMenu()
        {
            ToolStripMenuItem m = new ToolStripMenuItem("Line weight");
            foreach (CanvasLineWeight w in Enum.GetValues(typeof(CanvasLineWeight)))
            {
                CanvasLineWeight weight = w;
                m.DropDownItems.Add(w.ToString(), null, (s, e) => canvasManager.setCurrentCanvasLineWeight(weight));
            }
            return m;
        }

        private void withFile(FileDialog dialog, Action<string> action)
        {
            using (dialog)
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    action(dialog.FileName);
        }

        private void showMessage(string msg, DalvitraDevice dev)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<string, DalvitraDevice>(showMessage), msg, dev);
            else
                MessageBox.Show(this, msg, dev != null ? dev.DeviceName : Text);
        }

        private void networkTree_OnDeviceSelected(DalvitraNetworkTreeNode node)
        {
            if (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
                openDeviceWindow(node.device);
            else if (node is DalvitraNetworkTreeNodeRemote remoteNode && remoteNode.Remote is wr5 w)
                new frmWR5Remote { MdiParent = this, Device = node.device, WR5 = w }.Show();
            else if (node.subDeviceType == DalvitraNetworkTreeNode.SUBDEVICETYPE.RD8C && node.device is IRemotes rem)
                new frmRD8CRemote { MdiParent = this, RD8C = rem.RD8C }.Show();
        }

        /// <summary>
        /// Opens (or brings forward) the control window of a device: one window class per model.
        /// </summary>
        public void openDeviceWindow(DalvitraDevice device)
        {
            if (device == null)
                return;
            if (device.ControlForm != null && !device.ControlForm.IsDisposed)
            {
                device.ControlForm.Show();
                device.ControlForm.Activate();
                return;
            }
            DalvitraDevControl window;
            switch (device)
            {
                case AmpCobranetDevice d: window = new PrineLix.Amp.CobraNet.AmpCobranetDeviceControl(subPresetServer, bulkParameterService, d); break;
                case PEMultiAmpDevice d: window = new PrineLix.PEMultiAmp.PEMultiAmpDeviceControl(subPresetServer, bulkParameterService, d); break;
                case AmpDSPDevice d: window = new PrineLix.Amp.AmpDSPDeviceControl(subPresetServer, bulkParameterService, d); break;
                case AmpDevice d: window = new PrineLix.Amp.AmpDeviceControl(subPresetServer, bulkParameterService, d); break;
                case NERackmountDevice d: window = new PrineLix.NERackmount.NERackmountDeviceControl(subPresetServer, bulkParameterService, d); break;
                case NE2424MDevice d: window = new PrineLix.NE2424M.NE2424MDeviceControl(subPresetServer, bulkParameterService, d); break;
                case proteaCrossover d: window = new PrineLix.proteaCrossover.proteaCrossoverDeviceControl(subPresetServer, bulkParameterService, d); break;
                default: return;
            }
            window.setMdiParent(this);
            window.Clipboard = clip;
            device.ControlForm = window;
            window.Show();
        }
    }
}
