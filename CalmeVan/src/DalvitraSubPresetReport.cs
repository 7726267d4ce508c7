using System;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;

namespace CalmeVan
{
    /// <summary>
    /// What a sub-preset of a device holds, as a tree: a "System" branch and one branch per input
    /// and output channel; each path given is added once, level by level.
    /// </summary>
    public class DalvitraSubPresetReport
    {
        private readonly TreeNode _tree;
        private readonly TreeNode _system;
        private readonly TreeNode _inputs;
        private readonly TreeNode _outputs;

        public DalvitraSubPresetReport(DalvitraEthDevice device, int preset)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            _tree = new TreeNode(device.DeviceName + " - Preset " + (preset + 1));
            _system = _tree.Nodes.Add("System");
            _inputs = _tree.Nodes.Add("Inputs");
            _outputs = _tree.Nodes.Add("Outputs");
        }

        public TreeNode tree
        {
            get { return _tree; }
        }

        public void AddSystemPath(params string[] path)
        {
            addPath(_system, path);
        }

        /// <summary>
        /// chanType is 1 for an input and 0 for an output; channel is zero-based.
        /// </summary>
        public void AddChannelPath(int chanType, int channel, params string[] path)
        {
            addPath(channelNode(chanType, channel), path);
        }

        public void NameTheChannel(int chanType, int channel, string name)
        {
            channelNode(chanType, channel).Text = channelText(chanType, channel) + ": " + name;
        }

        private static string channelText(int chanType, int channel)
        {
            return (chanType == CalmeVanConstants.CHANNEL_INPUT ? "Input " : "Output ") + (channel + 1);
        }

        private TreeNode channelNode(int chanType, int channel)
        {
            TreeNode parent = chanType == CalmeVanConstants.CHANNEL_INPUT ? _inputs : _outputs;
            string key = channelText(chanType, channel);
            TreeNode[] found = parent.Nodes.Find(key, false);
            return found.Length > 0 ? found[0] : parent.Nodes.Add(key, key);
        }

        private static void addPath(TreeNode node, string[] path)
        {
            foreach (string step in path)
            {
                TreeNode[] found = node.Nodes.Find(step, false);
                node = found.Length > 0 ? found[0] : node.Nodes.Add(step, step);
            }
        }
    }
}
