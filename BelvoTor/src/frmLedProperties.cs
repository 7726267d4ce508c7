/*
 * Dialog for choosing which meter signal an LED canvas item shows. Setting DeviceManager fills a
 * tree under its root node with device group nodes, device nodes below those, and each device's
 * meter nodes, and records every meter node against its control key in a table. Setting
 * CanvasItem, or applying a choice, looks up the item's current meter in that table and shows that
 * meter node's text. Apply writes the key of the selected meter node back to the item.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;

namespace BelvoTor
{
    public class frmLedProperties : Form
    {
        private ledCanvasItem _ci;
        private CalmeVan.DalvitraDeviceManager _devMan;
        /// <summary>
        /// Maps each meter control key to its tree node across all devices; it is how the dialog
        /// tells meter nodes apart from group and device nodes.
        /// </summary>
        private readonly System.Collections.Hashtable htAllMtrs = new System.Collections.Hashtable();
        public frmLedProperties()
        {
            InitializeComponent();
        }

        public CalmeVan.DalvitraDeviceManager DeviceManager
        {
            get { return _devMan; }
            set
            {
                _devMan = value;
                if (_devMan != null)
                {
                    // Node additions are batched between BeginUpdate and EndUpdate, and the table
                    // is cleared together with the tree so both hold the same meters; a null
                    // manager leaves the previous tree in place.
                    treeView1.BeginUpdate();
                    htAllMtrs.Clear();
                    treeView1.Nodes[0].Nodes.Clear();
                    foreach (CalmeVan.DalvitraDevice dev in _devMan.devices.Values)
                    {
                        addDevice(dev);
                    }
                    treeView1.EndUpdate();
                    updateCurrentStatus();
                }
            }
        }
        public ledCanvasItem CanvasItem
        {
            get { return _ci; }
            set
            {
                _ci = value;
                // Either property may be set first; the current meter shows only once both the
                // item and the device manager are set.
                updateCurrentStatus();
            }
        }
        public void addDevice(CalmeVan.DalvitraDevice dev)
        {
            bool found = false;
            // A device goes under the first group node whose text matches its DeviceGroup; the
            // flag stops a later match from adding it again, and a new group node is made when
            // none matches.
            foreach (TreeNode tn in treeView1.Nodes[0].Nodes)
            {
                if (tn.Text == dev.DeviceGroup)
                {
                    if (!found)
                    {
                        TreeNode newNode = new TreeNode(dev.DeviceName);

                        addMeters(dev, newNode);

                        tn.Nodes.Add(newNode);
                        found = true;
                    }
                }
            }
            if (!found)
            {
                TreeNode newNode = new TreeNode(dev.DeviceGroup);
                treeView1.Nodes[0].Nodes.Add(newNode);
                TreeNode newNodeChild = new TreeNode(dev.DeviceName);
                addMeters(dev, newNodeChild);
                newNode.Nodes.Add(newNodeChild);
            }
        }
        private void addMeters(CalmeVan.DalvitraDevice dev, TreeNode n)
        {
            System.Collections.SortedList list = dev.MetersAvailable();
            if (list != null)
            {
                foreach (CalmeVan.CanvasControls.canvasLedControl tc in list.Keys)
                {
                    n.Nodes.Add((TreeNode)list[tc]);
                    // Hashtable.Add throws if the same meter key is already recorded, such as when
                    // one device's meters are added twice without the table being cleared.
                    htAllMtrs.Add(tc, list[tc]);
                }
            }
        }
        private void updateCurrentStatus()
        {
            if (_ci != null)
                if (_devMan != null)
                    if (_ci.MeterControlInfo != null)
                        foreach (CalmeVan.CanvasControls.canvasLedControl lc in htAllMtrs.Keys)
                        {
                            // When several keys match, the last one in table order wins; with no
                            // match, the text box keeps its previous text.
                            if (_ci.MeterControlInfo.compare(lc))
                            {
                                textBox1.Text = ((TreeNode)htAllMtrs[lc]).Text;
                            }
                        }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Only meter nodes are values in the table, so selecting a group node, a device node
            // or nothing shows the prompt instead.
            if (htAllMtrs.ContainsValue(treeView1.SelectedNode))
            {
                if (_ci != null)
                {
                    CalmeVan.CanvasControls.canvasLedControl tc = null;
                    foreach (CalmeVan.CanvasControls.canvasLedControl lc in htAllMtrs.Keys)
                    {
                        // Values are compared by reference to find the key that owns the selected
                        // node.
                        if (htAllMtrs[lc] == treeView1.SelectedNode)
                        {
                            tc = lc;
                        }
                    }
                    if (tc != null)
                    {
                        _ci.MeterControlInfo = tc;
                    }
                }
            }
            else
            {
                MessageBox.Show("Please Select a Meter");
            }
            // The text box is refreshed whether or not anything changed.
            updateCurrentStatus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK applies first and then closes, even when Apply only showed the prompt.
            btnApply_Click(sender, e);
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("Ethernet Network");
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(12, 24);
            this.treeView1.Name = "treeView1";
            treeNode62.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            treeNode62.Name = "EthNet";
            treeNode62.Text = "Ethernet Network";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode62});
            this.treeView1.Size = new System.Drawing.Size(329, 209);
            this.treeView1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 273);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(329, 20);
            this.textBox1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(9, 299);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(58, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(137, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(12, 257);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Current Signal";
            // 
            // label2
            // 
            this.label2.AutoSize = false;
            this.label2.Location = new System.Drawing.Point(13, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Select Signal to Meter";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(73, 299);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(58, 23);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // frmLedMeterProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 331);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmLedMeterProperties";
            this.Text = "Led Meter Properties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TreeView treeView1;
        private TextBox textBox1;
        private Button btnOk;
        private Button btnCancel;
        private Label label1;
        private Label label2;
        private Button btnApply;
        private IContainer components;
    }
}
