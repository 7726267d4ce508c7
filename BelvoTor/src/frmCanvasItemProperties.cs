using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices;

namespace BelvoTor
{
    /// <summary>
    /// Properties window of the fader, meter, mute, preset, source, logic out and standby items:
    /// a tree of the known devices to pick (or tick) what the item controls, and the button text.
    /// OK hands the choice to the item.
    /// </summary>
    public class frmCanvasItemProperties : Form
    {
        private TreeView treeView1;
        private TextBox txtButton;
        private Label lblButton;
        private Button btnOk, btnCancel;
        private Action _apply;

        private frmCanvasItemProperties(string title, bool checkBoxes, string buttonText)
        {
            InitializeComponent();
            Text = title;
            treeView1.CheckBoxes = checkBoxes;
            lblButton.Visible = txtButton.Visible = buttonText != null;
            txtButton.Text = buttonText ?? "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _apply?.Invoke();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private static List<DalvitraDevice> devicesOf(DalvitraDeviceManager devMan)
        {
            List<DalvitraDevice> ret = new List<DalvitraDevice>();
            if (devMan != null)
                foreach (DalvitraDevice d in devMan.devices.Values)
                    ret.Add(d);
            return ret;
        }

        private TreeNode deviceNode(DalvitraDevice dev)
        {
            TreeNode n = new TreeNode(dev.DeviceName) { Tag = dev };
            treeView1.Nodes.Add(n);
            return n;
        }

        private static TreeNode child(TreeNode parent, string text, object tag, bool check)
        {
            TreeNode n = new TreeNode(text) { Tag = tag, Checked = check };
            parent.Nodes.Add(n);
            if (check) parent.Expand();
            return n;
        }

        private IEnumerable<TreeNode> checkedChildren(TreeNode parent)
        {
            foreach (TreeNode n in parent.Nodes)
            {
                if (n.Checked && n.Tag != null) yield return n;
                foreach (TreeNode c in checkedChildren(n)) yield return c;
            }
        }

        /// <summary>
        /// One choice from the controls the devices offer (faders or meters); the node of the
        /// current choice is selected.
        /// </summary>
        private static frmCanvasItemProperties pickControl(string title, List<DalvitraDevice> devs, Func<DalvitraDevice, SortedList> available, Func<object, bool> isCurrent, Action<object> apply)
        {
            frmCanvasItemProperties f = new frmCanvasItemProperties(title, false, null);
            foreach (DalvitraDevice d in devs)
            {
                SortedList list = available(d);
                if (list == null || list.Count == 0) continue;
                TreeNode dn = f.deviceNode(d);
                foreach (object key in list.Keys)
                {
                    TreeNode n = (TreeNode)list[key];
                    n.Tag = key;
                    dn.Nodes.Add(n);
                    if (isCurrent(key)) f.treeView1.SelectedNode = n;
                }
            }
            f._apply = () =>
            {
                TreeNode n = f.treeView1.SelectedNode;
                if (n != null && !(n.Tag is DalvitraDevice) && n.Tag != null) apply(n.Tag);
            };
            return f;
        }

        /// <summary>
        /// The properties window of an item, or null for items that have none here.
        /// </summary>
        public static Form Create(CanvasItem item, DalvitraDeviceManager devMan)
        {
            List<DalvitraDevice> devs = devicesOf(devMan);
            frmCanvasItemProperties f = null;
            if (item is faderCanvasItem)
            {
                faderCanvasItem fi = (faderCanvasItem)item;
                f = pickControl("Fader Properties", devs, d => d.FadersAvailable(),
                    k => fi.FaderControlInfo != null && fi.FaderControlInfo.compare((canvasFaderControl)k),
                    k => fi.FaderControlInfo = (canvasFaderControl)k);
            }
            else if (item is meterCanvasItem)
            {
                meterCanvasItem mi = (meterCanvasItem)item;
                f = pickControl("Meter Properties", devs, d => d.MetersAvailable(),
                    k => mi.MeterControlInfo != null && mi.MeterControlInfo.compare((canvasLedControl)k),
                    k => mi.MeterControlInfo = (canvasLedControl)k);
            }
            else if (item is muteCanvasItem)
            {
                muteCanvasItem mi = (muteCanvasItem)item;
                f = new frmCanvasItemProperties("Mute Button Properties", true, mi.ButtonText);
                foreach (DalvitraDevice d in devs)
                {
                    muteCanvasItem.MuteDeviceStruct cur = mi.MuteDevices.Find(m => m.mac == d.MacAddress_ToString);
                    TreeNode dn = f.deviceNode(d);
                    for (int i = 0; i < d.numberInputChannels(); i++)
                        child(dn, d.Inputs(i).Name, new[] { 0, i }, cur.inputChans != null && cur.inputChans.Contains(i));
                    for (int i = 0; i < d.numberOutputChannels(); i++)
                        child(dn, d.Outputs(i).Name, new[] { 1, i }, cur.outputChans != null && cur.outputChans.Contains(i));
                }
                f._apply = () =>
                {
                    List<muteCanvasItem.MuteDeviceStruct> list = new List<muteCanvasItem.MuteDeviceStruct>();
                    foreach (TreeNode dn in f.treeView1.Nodes)
                    {
                        DalvitraDevice d = (DalvitraDevice)dn.Tag;
                        muteCanvasItem.MuteDeviceStruct m = new muteCanvasItem.MuteDeviceStruct { mac = d.MacAddress_ToString, _dev = d, inputChans = new List<int>(), outputChans = new List<int>() };
                        foreach (TreeNode n in f.checkedChildren(dn))
                        {
                            int[] t = (int[])n.Tag;
                            (t[0] == 0 ? m.inputChans : m.outputChans).Add(t[1]);
                        }
                        if (m.inputChans.Count + m.outputChans.Count > 0) list.Add(m);
                    }
                    mi.MuteDevices = list;
                    mi.ButtonText = f.txtButton.Text;
                };
            }
            else if (item is presetCanvasItem)
            {
                presetCanvasItem pi = (presetCanvasItem)item;
                f = new frmCanvasItemProperties("Preset Recall Button Properties", true, pi.ButtonText);
                foreach (DalvitraDevice d in devs)
                {
                    TreeNode dn = f.deviceNode(d);
                    for (int p = 0; p < d.numPresets; p++)
                        child(dn, (p + 1) + ": " + d.getPresetName(p), p, pi.PresetDevs.Exists(x => x.MAC == d.MacAddress_ToString && x.presetNum == p));
                }
                f._apply = () =>
                {
                    List<presetDev> list = new List<presetDev>();
                    foreach (TreeNode dn in f.treeView1.Nodes)
                        foreach (TreeNode n in f.checkedChildren(dn))
                            list.Add(new presetDev { MAC = ((DalvitraDevice)dn.Tag).MacAddress_ToString, presetNum = (int)n.Tag });
                    pi.PresetDevs = list;
                    pi.ButtonText = f.txtButton.Text;
                };
            }
            else if (item is shutdownCanvasItem)
            {
                shutdownCanvasItem si = (shutdownCanvasItem)item;
                f = new frmCanvasItemProperties("Standby Button Properties", true, si.ButtonText);
                foreach (DalvitraDevice d in devs)
                    if (d is AmpDevice)
                        f.treeView1.Nodes.Add(new TreeNode(d.DeviceName) { Tag = d, Checked = si.ShutdownDevs.Exists(x => x.MAC == d.MacAddress_ToString) });
                f._apply = () =>
                {
                    List<shutdownDev> list = new List<shutdownDev>();
                    foreach (TreeNode n in f.treeView1.Nodes)
                        if (n.Checked)
                            list.Add(new shutdownDev { MAC = ((DalvitraDevice)n.Tag).MacAddress_ToString, dev = (DalvitraDevice)n.Tag });
                    si.ShutdownDevs = list;
                    si.ButtonText = f.txtButton.Text;
                };
            }
            else if (item is sourceCanvasItem)
            {
                sourceCanvasItem si = (sourceCanvasItem)item;
                f = new frmCanvasItemProperties("Source Button Properties (one device)", true, si.ButtonText);
                foreach (DalvitraDevice d in devs)
                {
                    TreeNode dn = f.deviceNode(d);
                    bool isCur = si.MAC == d.MacAddress_ToString;
                    for (int o = 0; o < d.numberOutputChannels(); o++)
                    {
                        TreeNode on = child(dn, d.Outputs(o).Name, null, false);
                        for (int s = 0; s < d.numberInputChannels(); s++)
                        {
                            sourceCanvasItem.sourceSelStruct sel = new sourceCanvasItem.sourceSelStruct { outputChan = o, Source = s };
                            child(on, d.Inputs(s).Name, sel, isCur && si.sourceSelections.Contains(sel));
                        }
                    }
                }
                f._apply = () =>
                {
                    foreach (TreeNode dn in f.treeView1.Nodes)
                    {
                        List<sourceCanvasItem.sourceSelStruct> list = new List<sourceCanvasItem.sourceSelStruct>();
                        foreach (TreeNode n in f.checkedChildren(dn))
                            list.Add((sourceCanvasItem.sourceSelStruct)n.Tag);
                        if (list.Count == 0) continue;
                        si.Device = null;
                        si.sourceSelections = list;
                        si.MAC = ((DalvitraDevice)dn.Tag).MacAddress_ToString;
                        si.Device = (DalvitraDevice)dn.Tag;
                        break;
                    }
                    si.ButtonText = f.txtButton.Text;
                };
            }
            else if (item is logicOutCanvasItem)
            {
                logicOutCanvasItem li = (logicOutCanvasItem)item;
                f = new frmCanvasItemProperties("Logic Out Button Properties", false, li.ButtonText);
                foreach (DalvitraDevice d in devs)
                {
                    ILogicIO l = d as ILogicIO;
                    if (l == null) continue;
                    TreeNode dn = f.deviceNode(d);
                    for (int p = 0; p < l.LogicBlocksAvailable * l.LogicPinsPerBlockAvailable; p++)
                    {
                        TreeNode n = child(dn, "Logic Output " + (p + 1), p, false);
                        if (li.MAC == d.MacAddress_ToString && li.logicOutput == p) f.treeView1.SelectedNode = n;
                    }
                }
                f._apply = () =>
                {
                    TreeNode n = f.treeView1.SelectedNode;
                    if (n != null && n.Tag is int)
                    {
                        DalvitraDevice d = (DalvitraDevice)n.Parent.Tag;
                        li.Device = null;
                        li.logicOutput = (int)n.Tag;
                        li.MAC = d.MacAddress_ToString;
                        li.Device = d;
                    }
                    li.ButtonText = f.txtButton.Text;
                };
            }
            return f;
        }

        private void InitializeComponent()
        {
            treeView1 = new TreeView();
            lblButton = new Label();
            txtButton = new TextBox();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            treeView1.Location = new Point(12, 12);
            treeView1.Size = new Size(329, 240);
            treeView1.HideSelection = false;
            lblButton.Location = new Point(12, 262);
            lblButton.Size = new Size(80, 13);
            lblButton.Text = "Button Text";
            txtButton.Location = new Point(95, 259);
            txtButton.Size = new Size(246, 20);
            btnOk.Location = new Point(185, 290);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.Location = new Point(266, 290);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            CancelButton = btnCancel;
            ClientSize = new Size(353, 325);
            Controls.AddRange(new Control[] { treeView1, lblButton, txtButton, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
