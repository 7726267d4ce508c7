/*
 * Shows a sub-preset report as a tree in a resizable window and copies it to the clipboard as text
 * art. The caller sets device and presetNumber and then calls generateReport. That passes
 * updateReport as a callback to a device supporting sub-presets; the callback fills the tree, then
 * shows and raises the form. A right-click menu and a clickable label both run onCopy, which
 * renders the tree with branch markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.Preset
{
    public class frmPresetReport : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView treeView;
        private System.ComponentModel.IContainer components = null;
        private DalvitraDevice _dev;
        private int _presetNumber;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((object)components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Margin = new System.Windows.Forms.Padding(10);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(484, 562);
            this.treeView.TabIndex = 3;
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(329, 508);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 26);
            this.label1.TabIndex = 4;
            this.label1.Text = "Click here to copy report\r\nto Windows clipboard.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // frmPresetReport
            // 
            this.ClientSize = new System.Drawing.Size(484, 562);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView);
            this.MinimumSize = new System.Drawing.Size(360, 273);
            this.Name = "frmPresetReport";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Sub-Preset Report";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public frmPresetReport()
        {
            InitializeComponent();
        }

        #region Public Properties
        public DalvitraDevice device
        {
            get { return _dev; }

            set { _dev = value; }
        }

        public int presetNumber
        {
            get { return _presetNumber; }
            set { _presetNumber = value; }
        }
        #endregion

        #region Public Functions
        public void generateReport()
        {
            // For a device without ISubPresets nothing happens, and this method never shows the
            // form.
            if (_dev is ISubPresets)
            {
                (_dev as ISubPresets).getSubPresetReport(_presetNumber, new CalmeVan.Delegates.delegateSubPresetCallback(updateReport));
            }
        }
        #endregion

        #region Private Functions
        private void updateReport(DalvitraSubPresetReport report)
        {
            // Top-level nodes without children are left out of the view.
            foreach (TreeNode node in report.tree.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    treeView.Nodes.Add(node);
                }
            }

            Show(); treeView.ExpandAll();

            // Scrolls the fully expanded tree back to its first node.
            if(treeView.Nodes.Count > 0)
            {
                treeView.Nodes[0].EnsureVisible();
            }

            BringToFront();
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip cm = new ContextMenuStrip();

                 ToolStripMenuItem copy = new ToolStripMenuItem("Copy to Clipboard", null, onCopy);

                cm.Items.Add(copy); cm.Show(treeView.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Returns s repeated times times; zero or a negative count gives an empty string.
        /// </summary>
        private string StringDup(string s, int times)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = times; i > 0; i--)
            {
                sb.Append(s);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Renders the nodes recursively. drawLine[level] records whether that level still has
        /// siblings below, so deeper lines draw "|" in its column. width[level] is the length of
        /// the parent's marker plus text, so, for example, children of "+---Mix" are indented by
        /// "|" plus six spaces.
        /// </summary>
        private string RenderTreeNodeCollectionAsText(TreeNodeCollection tnc, List<bool> drawLine, List<int> width)
        {
            List<string> lines = new List<string>();

            foreach (TreeNode child in tnc)
            {
                bool lastChild = (child.NextNode == null); 
                bool hasChildren = child.Nodes.Count > 0; // node has children

                // "`---" marks a last sibling, "+---" a node with children, and "|---" any other
                // node.
                string childform = lastChild ? "`---" : (hasChildren ? "+---" : "|---");

                // The level indexes the shared lists, which onCopy sizes to 32 entries.
                int node = child.Level; drawLine[node] = !lastChild;

                string line = "";

                for (int i = 0; i < node; i++)
                {
                    string multistrg = (drawLine[i] ? "|" : " ") + StringDup(" ", width[i] - 1);
                    line += multistrg;
                }

                lines.Add(line + childform + child.Text);

                if (hasChildren)
                {
                    // The width is set before recursing so that children line up under the
                    // parent's text, and their block is added as one already-joined entry.
                    width[node] = (childform + child.Text).Length; lines.Add(RenderTreeNodeCollectionAsText(child.Nodes, drawLine, width));
                }
            }
            
            return String.Join("\r\n", lines);
        }

        private void onCopy(object sender, EventArgs e)
        {
            List<bool> drawLine = new List<bool>();
            List<int> width = new List<int>();

            // Each of the 32 levels starts with no vertical line and zero width.
            for (int i = 0; i < 32; i++)
            {
                drawLine.Add(false);
                width.Add(0);
            }

            string output = RenderTreeNodeCollectionAsText(treeView.Nodes, drawLine, width);

            // An empty tree leaves the clipboard unchanged.
            if (!String.IsNullOrEmpty(output))
            {
                Clipboard.SetText(output);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // The label hides itself after one copy, while the right-click menu stays available.
            onCopy(null, null); label1.Visible = false;
        }
        #endregion
    }
}
