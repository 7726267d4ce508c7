/*
 * A TreeView that shows one fixed root node with a child for each online device of type 21, 31 or
 * 28 that has DSP1 installed. Assigning DevManager rebuilds those children, and disposing the
 * control disposes its top-level nodes.
 */
using PrineLix;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using System.ComponentModel;
using System.Windows.Forms;

namespace BriroDex
{
    public class AmplifierTreeView:TreeView
    {
       
        /// <summary>
        /// Created once and reused by every DevManager assignment; only its children are replaced.
        /// </summary>
        private readonly DalvitraNetworkTreeNode root = new DalvitraNetworkTreeNode("网络", true);
        private IContainer components;

        public AmplifierTreeView()
        {
            InitializeComponent();
        }

        private DalvitraDeviceManager _devMan; 
        public DalvitraDeviceManager DevManager
        {
            set
            {
                _devMan = value;
                // Assigning null stores null but leaves the current tree untouched.
                if (_devMan != null)
                {
                    // Removing the root before re-adding it keeps it from appearing twice.
                    Nodes.Clear();
                    // The old device nodes are disposed first, which detaches them from their
                    // devices.
                    foreach (DalvitraNetworkTreeNode n in root.Nodes)
                        n.Dispose(true);
                    root.Nodes.Clear();
                    Nodes.Add(root);
                    foreach (DalvitraDevice device in _devMan.devices.Values)
                    {
                        // Offline devices are dropped before the type check, and dsp1Installed is
                        // read only for the three listed types.
                        if ((!device.deviceAccess.Offline) &&
                            ((device.DeviceType == 21) || (device.DeviceType == 31) || (device.DeviceType == 28)))
                            if (((PEMultiAmpDevice)(object)device).dsp1Installed)
                                root.Nodes.Add(new DalvitraNetworkTreeNode(device, false));
                    }
                }


            }
            get { return _devMan; }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The cast holds because this class adds only DalvitraNetworkTreeNode objects at the
            // top level.
            foreach (var n in Nodes)
            {
                ((DalvitraNetworkTreeNode)n).Dispose(disposing);
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
