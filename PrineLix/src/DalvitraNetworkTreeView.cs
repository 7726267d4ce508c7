using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using ImageLibrary;
using GalraZo;
using CalmeVan.Dalvitra_Devices;
using System.Xml;
using System.IO;
using System.Drawing.Printing;
using PrineLix;
using System.Text;

namespace PrineLix
{
  
  /// <summary>
  /// treeview with popup menu to interact with the network
  /// </summary>
  public partial class DalvitraNetworkTreeView : TreeView
  {
    #region fields

    private DalvitraNetworkTreeNode _rightNode;
    private DalvitraDeviceManager _deviceManager;

    #endregion fields

    #region construction/destruction

    /// <summary>
    /// empty base constructor
    /// </summary>
    public DalvitraNetworkTreeView()
    {
        // empty
    }

    /// <summary>
    /// constructor with an initial DalvitraDeviceManager
    /// </summary>
    /// <param name="dManager">DalvitraDeviceManager for treeview</param>
    public DalvitraNetworkTreeView(DalvitraDeviceManager dManager)
    {
      DeviceManager = dManager;
      this.Sorted = true;
    }

    /// <summary>
    /// The setter ignores null. Each non-null assignment adds the event handlers again, so
    /// assigning a manager twice makes each event fire its handler twice.
    /// </summary>
    public DalvitraDeviceManager DeviceManager
    {
      get
      {
        return _deviceManager;
      }
      set
      {
        if (value != null)
        {
            _deviceManager = value;
          // Subscribed here and removed in disposeCtrl. Handlers for each device's group changes
          // are attached later in updateDeviceCount.
          _deviceManager.OnDeviceChange += updateDeviceCount;
          //add node handler
          this.LabelEdit = true;
          //enable event handlers
          this.AfterLabelEdit += new NodeLabelEditEventHandler(DalvitraTreeView_AfterLabelEdit);
          this.BeforeLabelEdit += new NodeLabelEditEventHandler(DalvitraNetworkTreeView_BeforeLabelEdit);
          this.ImageList = Images.TreeImages;
          this.ImageIndex =  30;
          this.SelectedImageIndex = 30;
          this.AllowDrop = true;
          this.DragDrop += new DragEventHandler(DalvitraTreeView_DragDrop);
          this.ItemDrag += new ItemDragEventHandler(DalvitraTreeView_ItemDrag);
          this.DragEnter += new DragEventHandler(DalvitraTreeView_DragEnter);
        }
      }
    }

    /// <summary>
    /// Event handlers are removed before the base dispose, so the device manager and its devices no
    /// longer call into a disposed control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        disposeCtrl();
        IPServer = null;
        base.Dispose(disposing);
    }

    /// <summary>
    /// remove all event handlers
    /// </summary>
    public void disposeCtrl()
    {
        if (_deviceManager != null)
        {
            foreach (DictionaryEntry de in _deviceManager.devices)
            {
                DalvitraDevice dev = (DalvitraDevice)de.Value;
                dev.onDeviceGroupChange -= device_onDeviceGroupChange;
            }
           
            _deviceManager.OnDeviceChange -= updateDeviceCount;
        }
    }

    #endregion construction/destruction

    #region members

    public DalvitraIPServer IPServer { get; set; }

    #region windows events

    /// <summary>
    /// The Delete key acts on the selected node exactly as the context menu's Delete does on the
    /// right-clicked node.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        _rightNode = (DalvitraNetworkTreeNode)this.SelectedNode;
        deleteClick(this, e);        
      }
      base.OnKeyDown(e);
    }

    //handle double click to allow device editing
    public delegate void DeviceSelectedDelegate(DalvitraNetworkTreeNode selectedNode);
    public event DeviceSelectedDelegate OnDeviceSelected;
    Point lastClick = new Point(0, 0);

    /// <summary>
    /// lastClick is recorded in OnMouseUp; a double click therefore finds its node by the position
    /// of the preceding mouse-up.
    /// </summary>
    protected override void OnDoubleClick(EventArgs e)
    {
            DalvitraNetworkTreeNode node = (DalvitraNetworkTreeNode)this.GetNodeAt(lastClick);
            if (node != null)
            {
                switch (node.nodeType)
                {
                    case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE:
                    case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE:
                        if (OnDeviceSelected != null)
                        {
                            OnDeviceSelected(node);
                        }
                        break;
                }
            }
        base.OnDoubleClick(e);
    }

    /// <summary>
    /// handles right click which makes special commands available to the user
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      try
      {
        if (e.Button == MouseButtons.Right)
        {
          System.Drawing.Point p = new Point(e.X, e.Y);

          //get the node that was rightclicked - ignore clicks off of nodes
                _rightNode = (DalvitraNetworkTreeNode)GetNodeAt(p);
          if (_rightNode != null)
          {
            // One separator instance is added several times; a ToolStripItem can belong to only
            // one position, so each Add moves it rather than adding a copy.
            ContextMenuStrip m = new ContextMenuStrip();
            ToolStripSeparator s = new ToolStripSeparator();

                    
                    if (_rightNode.nodeType != DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE)
                    {
                        m.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("Add Device", null, connectToDeviceClick), 
                                                                   new ToolStripMenuItem("New Group", null, newGroupClick), s});
            }

            switch (_rightNode.nodeType)
            {
              case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP:
                m.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("Delete", null, deleteClick), s,
                                                         new ToolStripMenuItem("Shutdown all Amplifiers", null, shutdownClick),
                                                         new ToolStripMenuItem("Start all Amplifiers", null, startClick)});
                break;
              case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE:
              case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE:
                            if (_rightNode.device != null)
                            {
                                // Rename is offered only when the device reports
                                // Audio_Only_Access.
                                if (_rightNode.device.deviceAccess.Audio_Only_Access)
                                {
                                    m.Items.Add(new ToolStripMenuItem("Rename", null, renameClick));
                                }

                m.Items.Add(new ToolStripMenuItem("Delete", null, deleteClick));

                if ((_rightNode.device.deviceAccess.Connected) || (_rightNode.device.deviceAccess.Misconfigured))
                {
                  m.Items.Add(new ToolStripMenuItem("Identify", null, identifyClick));
                                        if ((_rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE) && (_rightNode.device != null) && (_rightNode.device is IRemotes) && ((IRemotes)_rightNode.device).RemotesSupported)
                  {
                    m.Items.Add(new ToolStripMenuItem("Scan for Remotes", null, scanRemotesClick));
                  }
                }

                if (_rightNode.nodeType != DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE)
                {
                  m.Items.Add(s);
                  if (clipboard != null)
                  {
                    m.Items.Add(new ToolStripMenuItem("Copy", null, copyClick));                        
                  }
                  if ((_rightNode.device != null) && (clipboard != null) && (_rightNode.device.deviceAccess.Full_Access))
                  {
                    // Paste is only offered when the copied configuration came from the same
                    // device type, which copyClick records in ClipboardString2.
                    if (clipboard.ClipboardString2 == _rightNode.device.DeviceType.ToString())
                    {
                      m.Items.Add(new ToolStripMenuItem("Paste", null, pasteClick));                            
                    }
                  }
                  m.Items.Add(new ToolStripMenuItem("Print", null, printClick));
                  m.Items.Add(s);
                  m.Items.Add(new ToolStripMenuItem("Save To Disk", null, saveClick));
                  if ((_rightNode.device != null) && (_rightNode.device.deviceAccess.Full_Access))
                  {
                    m.Items.Add(new ToolStripMenuItem("Load From Disk", null, loadClick));
                  }
                } 
                      
                      
                        }
                        break;
                        
                    }
                    if (_rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NETWORK)
                {
                        m.Items.AddRange(new ToolStripItem[] { s,
                                                        new ToolStripMenuItem("Clear Inactive Devices", null, clearInactiveDevices), 
                                                        new ToolStripMenuItem("Clear All Groups", null, clearAllGroups)});
                }


                    m.Show(this.PointToScreen(new Point(e.X, e.Y)));
          }
        }

                // Stored for every button so that OnDoubleClick can locate the node under the
                // pointer.
                lastClick = e.Location;
        base.OnMouseUp(e);
      }
      catch (Exception)
      {
        // ignore in release version
      }
    }
    #endregion

    #region members for popmenu
    /// <summary>
    /// get the clipboard for preset editing
    /// </summary>
    public clipboard clipboard { get; set; }
    
    private void renameClick(object sender, EventArgs e)
    {
      if (_rightNode != null)
      {
                _rightNode.BeginEdit();
      }
    }

    private void copyClick(object sender, EventArgs e)
    {
      if ((_rightNode != null) && (clipboard != null))
      {
        // The clipboard lock is held across writing the stream and both strings, so a paste never
        // sees a half-written copy.
        clipboard.acquireLock();
        _rightNode.device.CopyToStream(clipboard.newClipboardStream(), new System.Text.UTF8Encoding());
        clipboard.ClipboardString = _rightNode.device.ToString();
        clipboard.ClipboardString2 = _rightNode.device.DeviceType.ToString();
        clipboard.releaseLock();
      }
    }

    private void pasteClick(object sender, EventArgs e)
    {
      if ((_rightNode != null) && (clipboard != null))
      {
        clipboard.acquireLock();
        try
        {
          _rightNode.device.LoadConfigFromStream(clipboard.clipboardStream(), true);
        }
        finally
        {
          clipboard.releaseLock();
        }
      }
    }

    private void connectToDeviceClick(object sender, EventArgs e)
    {
      frmConnectToDevice frmConnect = new frmConnectToDevice();
      frmConnect.DeviceManager = _deviceManager;
      frmConnect.IPServer = IPServer;
      frmConnect.ShowDialog();
    }

    private void newGroupClick(object sender, EventArgs e)
    {
      DalvitraNetworkTreeNode node = new DalvitraNetworkTreeNode("new Group", DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP);
      node.updateIcon();
      // New groups always go under the first root node, whichever node was right-clicked.
      Nodes[0].Nodes.Add(node);
      Invalidate();
    }

    /// <summary>
    /// finds the network node for a node
    /// </summary>
    /// <param name="node">node to start search from</param>
    /// <returns>network node</returns>
    private DalvitraNetworkTreeNode findNetworkNode(DalvitraNetworkTreeNode node)
    {
      while ((node != null) && (node.nodeType != DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NETWORK))
      {
        node = (DalvitraNetworkTreeNode)node.Parent;
      }
      return node;
    }

    /// <summary>
    /// deletes all groups listed in the tree View
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void clearAllGroups(object sender, EventArgs e)
    {
      //show confirm dialog
      if (MessageBox.Show("Really delete all groups (and all devices in those groups)?", "Delete All Groups?", MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        //find networknode in tree
        DalvitraNetworkTreeNode node = findNetworkNode(_rightNode);
        //delete all groups
        for (int i = 0; i < node.Nodes.Count; i++)
        {
          removeDevicesInGroup((DalvitraNetworkTreeNode)node.Nodes[i],null);
        }
                //delete all nodes at the top level
                node.Nodes.Clear();
      }      
    }

    /// <summary>
    /// deletes all inactive devices in all groups of the tree View
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void clearInactiveDevices(object sender, EventArgs e)
    {
      //show confirm dialog
      if (MessageBox.Show("Really delete all inactive devices in all groups?", "Delete All Inactive Devices?", MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        //find networknode in tree
        DalvitraNetworkTreeNode node = findNetworkNode(_rightNode);
        //check all groups
        for (int i = 0; i < node.Nodes.Count; i++)
        {
          DalvitraNetworkTreeNode groupNode = (DalvitraNetworkTreeNode)node.Nodes[i];
          if (groupNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
          {
                        // Only offline device nodes are removed; online ones and their groups
                        // stay.
                        removeDevicesInGroup(groupNode, delegate (DalvitraNetworkTreeNode n)
                        {
                            return ((n.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
                                    && (n.device.Status == CalmeVanConstants.STATUSTYPES.OFFLINE));
                        });
          }
        }
      }      
    }

    /// <summary>
    /// remove all devices in a group node
    /// </summary>
    /// <param name="group">the groups node</param>
        private void removeDevicesInGroup(DalvitraNetworkTreeNode group, removalPredicate remove)
    {
      //check if the node is actually a group
      if (group.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
      {
                // A null predicate means every device node in the group is removed.
                if (remove == null)
                {
                    remove = delegate (DalvitraNetworkTreeNode n)
                    {
                        return (n.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE);
                    };
                }

                //loop all device nodes in the group that we will allow to delete
                for (int i = group.Nodes.Count - 1; i >= 0; i--)
                {
                    DalvitraNetworkTreeNode node = (DalvitraNetworkTreeNode)group.Nodes[i];
                    if (remove(node) && (node.device != null))
          {
            //remove the device from the devicemanager
            _deviceManager.removeDevice(node.device.MacAddress_ToString);
          }
        }
      }
    }

    /// <summary>
    /// delete a populated group or one device
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void deleteClick(object sender, EventArgs e)
    {
                // The network root node can never be deleted.
                if (_rightNode != null && _rightNode.nodeType != DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NETWORK)
        {
                    switch (_rightNode.nodeType)
          {
            case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP:
              //show confirm dialog
              if (MessageBox.Show("Really delete the group (and all devices in the group)?", "Delete Group?", MessageBoxButtons.OKCancel) == DialogResult.OK)
              {
                //remove all devices from the group
                removeDevicesInGroup(_rightNode,null);
                //remove group node
                _rightNode.Remove();
                _rightNode.Dispose(true);
                _rightNode = null;
              }
              // Returns without the shared removal below, because the group node was already
              // removed and disposed here.
              return;
            case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE:
              //remove the device from the devicemanager
              if ((_rightNode.device != null) && (_deviceManager != null) && (_deviceManager.devices.ContainsKey(_rightNode.device.MacAddress_ToString)))
              {
                // The ContainsKey check means a device no longer known to the manager only loses
                // its tree node.
                _deviceManager.removeDevice(_rightNode.device.MacAddress_ToString);
              }
              break;
            case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE:
              switch (_rightNode.subDeviceType)
              {
                case DalvitraNetworkTreeNode.SUBDEVICETYPE.REMOTE:
                  //dispose remote
                  ((DalvitraNetworkTreeNodeRemote)_rightNode).Remote.dispose();
                  //remove entry in parent device
                  if (_rightNode.device is IRemotes)
                  {
                    ((IRemotes)_rightNode.device).Remotes.Remove(((DalvitraNetworkTreeNodeRemote)_rightNode).Remote);
                  }
                  break;
              }
              break;
                    }
                    if (_rightNode != null)
                    {
                        _rightNode.Remove();
                        _rightNode.Dispose(true);
                        _rightNode = null;
                    }
                    Invalidate();
                }
      
    }

    /// <summary>
    /// handler for start/stop device click
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void shutdownClick(object sender, EventArgs e)
    {
      if (_rightNode != null && _rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
      {
        lock (this)
        {
          //iterate nodes and toggle power
          foreach (DalvitraNetworkTreeNode node in _rightNode.Nodes)
          {
            // Devices marked as failed are skipped; only AmpDevice instances get their Standby
            // state set.
            if (node.device is AmpDevice && !node.device.deviceAccess.Failed)
            {
              ((AmpDevice)node.device).Standby = true;
            }
          }
        }
      }
    }

    private void startClick(object sender, EventArgs e)
    {
      if (_rightNode != null && _rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
      {
        lock (this)
        {
          //iterate nodes and toggle power
          foreach (DalvitraNetworkTreeNode node in _rightNode.Nodes)
          {
            if (node.device is AmpDevice && !node.device.deviceAccess.Failed)
            {
              ((AmpDevice)node.device).Standby = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// send idenfity request to hardware
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    private void identifyClick(object Sender, EventArgs e)
    {
      if (_rightNode != null)
      {
        if (_rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
        {
          _rightNode.device.IdendifyDevice();
        }
        else if (_rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE)
        {
          if (_rightNode.subDeviceType == DalvitraNetworkTreeNode.SUBDEVICETYPE.REMOTE)
          {
            ((DalvitraNetworkTreeNodeRemote)_rightNode).Remote.IdentifyRemote();
          }
        }
      }
    }

    /// <summary>
    /// handle scan for remotes event
    /// </summary>
    /// <param name="Sender">sender</param>
    /// <param name="e">e</param>
    private void scanRemotesClick(object Sender, EventArgs e)
    {
      if (_rightNode != null && _rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
      {
        if ((_rightNode.device != null) && (_rightNode.device is IRemotes))
        {
          ((IRemotes)_rightNode.device).scanForRemotes();
        }
      }
    }

    /// <summary>
    /// Prints the right-clicked device's settings pages through the print dialog, using the
    /// tree's PrinterSettings when set. Each run starts again from the device's first page.
    /// With no printer (InvalidPrinterException) it says so in a message and goes on.
    /// </summary>
    private void printClick(object Sender, EventArgs e)
    {
      if (_rightNode == null || _rightNode.device == null)
        return;
      DalvitraDevice dev = _rightNode.device;
      using (PrintDocument doc = new PrintDocument())
      using (PrintDialog dlg = new PrintDialog())
      {
        if (PrinterSettings != null)
          doc.PrinterSettings = PrinterSettings;
        doc.DocumentName = dev.DeviceName;
        doc.BeginPrint += (s, a) => dev.resetPrintPage();
        doc.PrintPage += dev.PrintPage;
        dlg.Document = doc;
        dlg.UseEXDialog = true;
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          PrinterSettings = doc.PrinterSettings;
          try
          {
            doc.Print();
          }
          catch (InvalidPrinterException ex)
          {
            MessageBox.Show(ex.Message, "Print");
          }
        }
      }
    }

    /// <summary>
    /// the saveclick saves the device configuration to a file
    /// </summary>
    /// <param name="Sender">Sender</param>
    /// <param name="e">e</param>
    private void saveClick(object Sender, EventArgs e)
    {
      if (_rightNode != null && _rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
      {
        SaveFileDialog saveDialog = new SaveFileDialog();
        saveDialog.AddExtension = true;
        saveDialog.CheckPathExists = true;
        saveDialog.DefaultExt = "*.pne";
        saveDialog.Filter = "DSP Device (*.pne)|*.pne";
        saveDialog.Title = "Save DSP File";
        saveDialog.OverwritePrompt = true;
        saveDialog.ShowDialog();
        // An empty FileName after the dialog means it was cancelled, and nothing is written.
        if (saveDialog.FileName != "")
        {
          Stream fs = saveDialog.OpenFile();
          _rightNode.device.CopyToStream(fs, new System.Text.UTF8Encoding());
          fs.Close();
        }
      }
    }

    /// <summary>
    /// the loadclick loads the device configuration from a file
    /// </summary>
    /// <param name="Sender">Sender</param>
    /// <param name="e">e</param>
    private void loadClick(object Sender, EventArgs e)
    {
      if (_rightNode != null && _rightNode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
      {
        OpenFileDialog loadDialog = new OpenFileDialog();
        loadDialog.DefaultExt = "*.pne";
        loadDialog.Filter = "DSP Device (*.pne)|*.pne";
        loadDialog.Title = "Load DSP File";
        loadDialog.ShowDialog();
        // An empty FileName after the dialog means it was cancelled, and nothing is loaded.
        if (loadDialog.FileName != "")
        {
          Stream fs = loadDialog.OpenFile();
          _rightNode.device.LoadConfigFromStream(fs, true);
          fs.Close();
        }
      }
    }

    #endregion

    #region members for updating
    /// <summary>
    /// check for new devices and update list
    /// </summary>
    public void updateDeviceList()
    {
      // Calls from other threads are posted to the UI thread with BeginInvoke and return at once;
      // the rebuild runs later.
      if(this.InvokeRequired)
      {
        this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this.updateDeviceList));
      }
      else
      {
      _updateList();
      this.Sort();
      }
    }

    /// <summary>
    /// create event handlers for every new devices found
    /// </summary>
    public void updateDeviceCount()
    {
      // Removing a handler before adding it keeps exactly one subscription per device, however
      // often this runs.
      foreach (DictionaryEntry de in _deviceManager.devices)
      {
        DalvitraDevice dev = (DalvitraDevice)de.Value;
        dev.onDeviceGroupChange -= device_onDeviceGroupChange;
        dev.onDeviceGroupChange += device_onDeviceGroupChange;
      }
      this.updateDeviceList();
    }

    /// <summary>
    /// event handler triggered whenever a node label has been edited
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void DalvitraTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      if ((e.Node != null) && (e.Label != null))
      {
        DalvitraNetworkTreeNode node = (DalvitraNetworkTreeNode)e.Node;
                switch (node.nodeType)
        {
          case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE:
            node.device.DeviceName = e.Label;
            break;
          case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP:
            // The node takes the new name first, so the rebuild finds the renamed devices' group.
            node.Text = e.Label;
                                // The children are copied into an array first.
                                TreeNode[] nodeList = new TreeNode[node.Nodes.Count];
            node.Nodes.CopyTo(nodeList, 0);
                                foreach (DalvitraNetworkTreeNode n in nodeList)
                                {
                                    if (n?.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
                                    {
                                        // Only devices that are online, fully accessible and not
                                        // failed take the new group name; the others keep their
                                        // old group.
                                        if (n?.device != null && !n.device.deviceAccess.Offline && n.device.deviceAccess.Full_Access && !n.device.deviceAccess.Failed)
                {
                  // No rebuild while the group's devices are renamed one by one: one not yet
                  // renamed would be moved out of the renamed node into a new group of the old name.
                  n.device.onDeviceGroupChange -= device_onDeviceGroupChange;
                  n.device.DeviceGroup = e.Label;
                  n.device.onDeviceGroupChange += device_onDeviceGroupChange;
                }
              }
            }
            break;
          case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE:
            if (node.subDeviceType == DalvitraNetworkTreeNode.SUBDEVICETYPE.REMOTE)
            {
              ((DalvitraNetworkTreeNodeRemote)node).Remote.name = e.Label;
            }
            break;
        }
        // Set by the before-edit check for mixed groups. Clearing the root's children and calling
        // updateDeviceCount rebuilds the groups from each device's DeviceGroup, so devices that
        // could not be renamed show up again under the old group name.
        if (this.ShowAfterEditMessage)
        {
          ShowCannotRenameMessage();
          Nodes[0].Nodes.Clear();
          updateDeviceCount();
          Nodes[0].ExpandAll();
        }
      }
    }

    private bool ShowAfterEditMessage
    {
      get;
      set;
    }

    /// <summary>
    /// Before a group is renamed, each of its devices is classed as accessible (online, full
    /// access, not failed) or not. If none is accessible and at least one is not, the edit is
    /// cancelled. If some are accessible and some not, the rename goes ahead, but a warning and a
    /// tree rebuild are queued for after the edit.
    /// </summary>
    private void DalvitraNetworkTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
       DalvitraNetworkTreeNode node = (DalvitraNetworkTreeNode)e.Node;
       if (node != null && node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP) {
           //Loop through devices in group... Preventing rename only if all are untouchable.
           bool oneAccessible = false;
           // This flag starts true and turns false as soon as any device is not accessible, so
           // despite its name it means "every device is accessible".
           bool oneUntouchable = true;
           foreach (TreeNode tn in node.Nodes) {
               DalvitraNetworkTreeNode tn2 = (DalvitraNetworkTreeNode)tn;
               if (tn2?.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE) {
                   if (!tn2.device.deviceAccess.Offline && tn2.device.deviceAccess.Full_Access && !tn2.device.deviceAccess.Failed) {
                       oneAccessible = true;
                   } else {
                       oneUntouchable = false;
                   }
               }
           }
           if (!oneAccessible && !oneUntouchable) {
               e.CancelEdit = true;
               ShowCannotRenameMessage();
           } else if (oneAccessible && !oneUntouchable) {
               this.ShowAfterEditMessage = true;
           }
       }
    }

    /// <summary>
    /// Clears the pending flag, so the warning after an edit is shown at most once per rename.
    /// </summary>
    private void ShowCannotRenameMessage() {
        MessageBox.Show("Not all devices in this group could be renamed due to security restrictions or being offline.");
        ShowAfterEditMessage = false;
    }

    /// <summary>
    /// event handler which handles dragging a device to another group (creates a new one if not found)
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void DalvitraTreeView_DragDrop(object sender, DragEventArgs e)
    {
      // Only data stored under this exact format name is accepted; other drops do nothing.
      if (e.Data.GetDataPresent("PrineLix.DalvitraNetworkTreeNode", false) == true)
      {
        //get data from event
        DalvitraNetworkTreeNode node = (DalvitraNetworkTreeNode)e.Data.GetData("PrineLix.DalvitraNetworkTreeNode");
        //pass point
        System.Drawing.Point pt = this.PointToClient(new Point(e.X, e.Y));
        DalvitraNetworkTreeNode targetNode = (DalvitraNetworkTreeNode)this.GetNodeAt(pt);
        if ((targetNode != null) && (targetNode != node))
        {
          switch (targetNode.nodeType)
          {
            case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP:
                            switch (node.nodeType)
              {
                case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP:
                  //remove the treenode and reinsert on new position
                  node.Remove();
                  // Dropping a group onto a group places it directly after the target at the same
                  // level, which reorders the groups.
                  targetNode.Parent.Nodes.Insert(targetNode.Index + 1, node);
                  targetNode.Parent.Expand();
                  break;
                case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE:
                  //remove the treenode and reinsert on new position
                  node.Remove();
                  //set new device name
                  node.device.DeviceGroup = targetNode.Text;
                  targetNode.Expand();
                  break;
              }
              break;
            case DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE:
              if (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
              {
                //remove the treenode and reinsert on new position
                node.Remove();
                targetNode.Parent.Nodes.Insert(targetNode.Index + 1, node);
                // Dropping onto a device adopts that device's parent group name, so the moved
                // device joins the target's group.
                node.device.DeviceGroup = targetNode.Parent.Text;
                targetNode.Expand();
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// event handler which starts dragging a node
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void DalvitraTreeView_ItemDrag(object sender, ItemDragEventArgs e)
    {
      DoDragDrop(e.Item, DragDropEffects.Move);
    }

    /// <summary>
    /// event handler which sets wich drag action is permitted
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void DalvitraTreeView_DragEnter(object sender, DragEventArgs e)
    {
      e.Effect = DragDropEffects.Move;
    }

    /// <summary>
    /// called whenever a device gets added/removed from a group - rebuild the list
    /// to keep ordering and displaying right
    /// </summary>
    void device_onDeviceGroupChange()
    {
      // Group-change events can come from non-UI threads, so the rebuild is marshalled to the
      // control's thread.
      if (InvokeRequired)
      {
        BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_updateList));
      }
      else
      {
        _updateList();
      }
    }
    #endregion

    #region getter/setter

    public PrinterSettings PrinterSettings { get; set; }

    #endregion getter/setter

    #region functions
    /// <summary>
    /// saves the whole configuration as a xml file
    /// </summary>
    /// <param name="filename">name of the target file</param>
    public void SaveConfigToFile(string filename)
    {
      SaveConfigToFile(filename, new System.Text.UTF8Encoding());      
    }

    /// <summary>
    /// saves the whole configuration as a xml file
    /// </summary>
    /// <param name="filename">name of the target file</param>
    public void SaveConfigToFile(string filename, Encoding encoding)
    {
      // FileMode.Create truncates an existing file. An exception while writing leaves the stream
      // open.
      FileStream fileOut = new FileStream(filename, FileMode.Create);
      SaveConfigToStream(fileOut, encoding);
      fileOut.Close();
    }

    /// <summary>
    /// saves the whole configuration as xml to a stream
    /// </summary>
    /// <param name="stream">target stream</param>
    public void SaveConfigToStream(Stream stream, Encoding encoding)
    {
      XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
      xmlOut.Formatting = Formatting.Indented;
      xmlOut.WriteStartDocument();
      xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
      xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
      xmlOut.WriteStartElement("DSPNetwork");
      //save the whole treeview config starting with how the different device times are ordered
      SaveConfigToXml(xmlOut);
      xmlOut.WriteEndElement();
      xmlOut.WriteEndDocument();
      xmlOut.Close();
    }

    /// <summary>
    /// save a the whole configuration of the networktreeview to a xmlTextWriter
    /// </summary>
    /// <param name="xmlOut">open xmlTextWriter</param>
    public void SaveConfigToXml(XmlTextWriter xmlOut)
    {
      // Only the children of the root node are written; the root itself is assumed to exist, so
      // Nodes[0] must be present before saving.
      xmlOut.WriteStartElement("DSPNetworkTree");
      foreach (DalvitraNetworkTreeNode node in Nodes[0].Nodes)
      {
        xmlOut.WriteStartElement("NetworkDalvitraNode");
        _saveToXml(xmlOut, node);
        xmlOut.WriteEndElement();
      }
      xmlOut.WriteEndElement();
    }

    /// <summary>
    /// Writes a node as DSPNode with Name, Type (the enum name), Count of children and MAC, which
    /// is "NONE" when the node has no device. Children are written recursively, each in a
    /// DSPNetworkNodeDalvitraNode wrapper, which is the layout _loadFromXml expects.
    /// </summary>
    private void _saveToXml(XmlTextWriter xmlOut, DalvitraNetworkTreeNode node)
    {
      xmlOut.WriteStartElement("DSPNode");
      xmlOut.WriteAttributeString("Name", node.Text);
      xmlOut.WriteAttributeString("Type", node.nodeType.ToString());
      xmlOut.WriteAttributeString("Count", node.Nodes.Count.ToString());
      if (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
      {
        // Only groups record an Expanded flag; the loader reads it for groups only.
        xmlOut.WriteAttributeString("Expanded", node.IsExpanded.ToString());
      }
      xmlOut.WriteAttributeString("MAC", node.device != null ? node.device.MacAddress_ToString : "NONE");
      //recursive list of following nodes
      if (node.Nodes.Count > 0)
      {
        foreach (DalvitraNetworkTreeNode subNode in node.Nodes)
        {
          xmlOut.WriteStartElement("DSPNetworkNodeDalvitraNode");
          _saveToXml(xmlOut, subNode);
          xmlOut.WriteEndElement();
        }
      }
      xmlOut.WriteEndElement();
    }

    /// <summary>
    /// loads the whole network config (nodes, groups, types, names, networkadd)
    /// </summary>
    /// <param name="filename">file to load from</param>
    public void LoadConfigFromFile(string filename)
    {
      // Only a missing file is tolerated, which leaves the current tree unchanged; other IO or XML
      // errors propagate, and the stream is then left open.
      try
      {
        FileStream fileIn = new FileStream(filename, FileMode.Open);

        LoadConfigFromStream(fileIn);

        fileIn.Close();
      }
      catch (FileNotFoundException)
      {
        // ignore - file not found
      }
    }

    /// <summary>
    /// loads the whole network config (nodes, groups, types, names, networkadd)
    /// </summary>
    /// <param name="stream">stream to load from</param>
    public void LoadConfigFromStream(Stream stream)
    {
      XmlTextReader xmlIn = new XmlTextReader(stream);
      // A null resolver stops external entities and DTDs named in the file from being fetched
      // while it is read.
      xmlIn.XmlResolver = null;
      xmlIn.WhitespaceHandling = WhitespaceHandling.None;
      xmlIn.MoveToContent();
      // Only a document whose root element is DSPNetwork is loaded; any other root is silently
      // ignored.
      if (xmlIn.Name == "DSPNetwork")
      {
        LoadConfigFromXml(xmlIn);
      }
      xmlIn.Close();
    }

    /// <summary>
    /// Clears all groups under the root before reading, so a file that is empty or does not match
    /// leaves an empty tree rather than the old layout. Reads until end of file or until the
    /// closing DSPNetworkTree element.
    /// </summary>
    public void LoadConfigFromXml(XmlTextReader xmlIn)
    {
      Nodes[0].Nodes.Clear();
      if (xmlIn.Name == "DSPNetwork")
      {
        xmlIn.Read();
      }
      if (!xmlIn.IsEmptyElement)
      {
        do 
        {
          if (!xmlIn.Read())
          {
            break;
          }
          if ((xmlIn.NodeType == XmlNodeType.Element) && (xmlIn.Name == "NetworkDalvitraNode"))
          {
            _loadFromXml(xmlIn, (DalvitraNetworkTreeNode)Nodes[0]);
          }
        } while ((!xmlIn.EOF) && (xmlIn.Name != "DSPNetworkTree" ));
      }
    }

    /// <summary>
    /// Reads one saved node. The reader may sit on a wrapper element (DSPNetworkNodeDalvitraNode or
    /// NetworkDalvitraNode) or directly on DSPNode, so each wrapper name is stepped over before the
    /// attributes are read. Missing attributes keep their defaults: empty name, type NONE, MAC
    /// "NONE", count 0.
    /// </summary>
    private void _loadFromXml(XmlTextReader xmlIn, DalvitraNetworkTreeNode node)
    {
      string name = "";
            DalvitraNetworkTreeNode.ASHLYTREENODETYPE type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NONE;
      string mac = "NONE";
      int count = 0;

      if (xmlIn.Name == "DSPNetworkNodeDalvitraNode")
      {
        xmlIn.Read();
      }
      //seek networkadd start tag
      if (xmlIn.Name == "DSPNetworkNodeDalvitraNode")
      {
        xmlIn.Read();
      }
      if (xmlIn.Name == "NetworkDalvitraNode")
      {
        xmlIn.Read();
      }
      if (xmlIn.Name == "DSPNode")
      {
        // read name
        string attribute = xmlIn.GetAttribute("Name");
        if (attribute != null)
        {
          name = attribute;
        }
        // read type
        attribute = xmlIn.GetAttribute("Type");
        if (attribute != null)
        {
          // Type names must match the enum names written by _saveToXml; an unknown value leaves
          // the type as NONE, and such a node is then skipped entirely.
          switch (attribute)
          {
            case "DEVICE":
                            type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE;
              break;
            case "GROUP":
                            type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP;
              break;
            case "NETWORK":
                            type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NETWORK;
              break;
            case "NONE":
                            type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.NONE;
              break;
            case "RS232":
                            type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.RS232;
              break;
            case "SUBDEVICE":
                            type = DalvitraNetworkTreeNode.ASHLYTREENODETYPE.SUBDEVICE;
              break;
          } 
        }
        // read mac
        attribute = xmlIn.GetAttribute("MAC");
        if (attribute != null)
        {
          mac = attribute;
        }
        // read childcount
        attribute = xmlIn.GetAttribute("Count");
        if (attribute != null)
        {
          // int.Parse throws on a non-numeric Count, and that exception is not caught here or by
          // LoadConfigFromFile.
          count = int.Parse(attribute);
        }
                if (type == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE)
        {
          // A saved device is only restored if the device manager currently knows its MAC;
          // otherwise the entry is dropped and the device reappears later through _updateList in
          // its own group.
          if (_deviceManager.devices.Contains(mac))
          {
            addDevice((DalvitraDevice)_deviceManager.devices[mac]);
          }
          // skip remaining nodes - devices have no childnodes
          xmlIn.Read();
        }
        else if (type == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
        {
          bool expanded = false;
          bool.TryParse(xmlIn.GetAttribute("Expanded"), out expanded);

          // recursive loading of childnodes
          DalvitraNetworkTreeNode temp = new DalvitraNetworkTreeNode(name, type);
          node.Nodes.Add(temp);
          // Reads exactly Count further nodes and recurses on each child wrapper found, so the
          // number of reads depends on Count matching the children actually written. For example,
          // Count="3" gives three Read calls, and only those landing on a
          // DSPNetworkNodeDalvitraNode load a child.
          if (count != 0)
          {
            // skip all devicenodes - count between nodes after each other look like children (both end with DeviceNetworkAdd
            for (int i = 0; i < count; i++)
            {
              xmlIn.Read();
              if (xmlIn.Name == "DSPNetworkNodeDalvitraNode")
              {
                _loadFromXml(xmlIn, temp);
              }
            }
          }
          // Expansion is applied after the children are added, so the group opens with its content
          // already in place.
          if (expanded)
          {
            temp.Expand();
          }
        }
      }
    }

    /// <summary>
    /// Rebuilds the tree from the device manager: drops device nodes whose MAC is no longer
    /// registered, adds unseen devices, moves devices whose group changed, then refreshes group
    /// icons. Locks on the device manager so the device table and the tree are walked as one
    /// consistent snapshot.
    /// </summary>
    private void _updateList()
    {
      lock (_deviceManager)
      {
        if ((_deviceManager != null) && (Nodes.Count > 0))
        {
          BeginUpdate();
          // Removing or re-adding nodes while enumerating the same collections can throw
          // InvalidOperationException; the catch then reruns the whole pass from the start, so
          // each step must stay repeatable without side effects piling up.
          try
          {
                        //find and delete missing devices (referenced by mac
                        //same tests for broken device group referneces
                        foreach (DalvitraNetworkTreeNode node in Nodes[0].Nodes)
                        {
                            // Only direct children of the root and one level of group children are
                            // checked; device nodes nested deeper are not visited by this pass.
                            if ((node != null) && (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE))
              {
                if (!_deviceManager.devices.Contains(node.device.MacAddress_ToString))
                {
                  Nodes.Remove(node);
                }
              }
              else if (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
              {
                            foreach (DalvitraNetworkTreeNode subnode in node.Nodes)
                {
                                    if ((subnode != null) && (subnode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE) && (subnode.device != null) && (!_deviceManager.devices.Contains(subnode.device.MacAddress_ToString)))
                  {
                    Nodes.Remove(subnode);
                  }
                }
              }
            }

                        //find new devices (checking for every device in the network)
                        //toplevel devices
                        foreach (DalvitraDevice dev in _deviceManager.devices.Values)
                        {
                            bool found = false;
                            foreach (DalvitraNetworkTreeNode node in Nodes[0].Nodes)
              {
                if ((node != null) && (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE))
                {
                  // check if its already in list
                  if (node.device.MacAddress_ToString == dev.MacAddress_ToString)
                  {
                    found = true;
                    // check if group was changed, so it needs to be moved to  another group
                    if (node.Parent.Text != dev.DeviceGroup)
                    {
                      Nodes.Remove(node);
                      addDevice(dev);
                    }
                  }
                }
                else if (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
                {
                                    //leave subdevice out, because they have no groups
                  foreach (DalvitraNetworkTreeNode subnode in node.Nodes)
                  {
                    if ((subnode != null) && (subnode.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.DEVICE) && (subnode.device != null) && (subnode.device.MacAddress_ToString == dev.MacAddress_ToString))
                    {

                      found = true;
                      // check if group was changed, so it needs to be moved to  another group
                      if (node.Text != dev.DeviceGroup)
                      {
                        node.Nodes.Remove(subnode);
                        addDevice(dev);
                      }
                    }
                  }
                }
              }
              // A device matched nowhere in the tree gets a node here; addDevice reuses
              // dev.TreeNode when one already exists, so a device keeps a single node object
              // across rebuilds.
              if (!found)
              {
                // add devices as found
                addDevice(dev);
              }
            }

            //update icons
            foreach (DalvitraNetworkTreeNode node in Nodes[0].Nodes)
            {
              if (node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP)
              {
                node.updateIcon();
              }
            }
          }
          catch (InvalidOperationException)
          {
            // retry instead of just skipping, queued on the UI thread rather than called directly
            if (IsHandleCreated)
              BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_updateList));
            else
              _updateList();
          }
                // EndUpdate and the root expand run only here, where BeginUpdate ran: the device
                // manager is set and the tree has its root node.
                EndUpdate();
                Nodes[0].Expand();
          }
                }
            }

    /// <summary>
    /// Places a device under the first group node whose text equals its DeviceGroup; the found flag
    /// stops a second group with the same name from also getting the node. With no match, a new
    /// group named after DeviceGroup is created under the root.
    /// </summary>
    public void addDevice(DalvitraDevice dev)
    {
      bool found = false;
      foreach (DalvitraNetworkTreeNode node in Nodes[0].Nodes)
      {
        if ((node.nodeType == DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP) && (node.Text == dev.DeviceGroup) && !found)
        {
          found = true;
          if (dev.TreeNode == null)
          {
            //create if node not already exists
            dev.TreeNode = new DalvitraNetworkTreeNode(dev);
          }
          // Adding a node that already belongs to a tree throws; that exception is swallowed so a
          // device already listed elsewhere does not abort the rebuild.
          try
          {
            //add device node as a leaf to the group
            node.Nodes.Add(dev.TreeNode);
          }
          catch (Exception)
          {
            // ignore
          }
          ((DalvitraNetworkTreeNode)dev.TreeNode).updateIcon();
        }
      }
      if (!found)
      {
        //create new group, if groupname was not found
        DalvitraNetworkTreeNode node = new DalvitraNetworkTreeNode(dev.DeviceGroup, DalvitraNetworkTreeNode.ASHLYTREENODETYPE.GROUP);
        node.updateIcon();
        // Image index 0 overrides whatever updateIcon chose for a group created here.
        node.ImageIndex = 0;
        Nodes[0].Nodes.Add(node);
        if (dev.TreeNode == null)
        {
          //create if node not already exists
          dev.TreeNode = new DalvitraNetworkTreeNode(dev);
        }
        //add device node as a leaf to the group
        node.Nodes.Add(dev.TreeNode);          
        ((DalvitraNetworkTreeNode)dev.TreeNode).updateIcon();
      }
    }
    #endregion functions
    #endregion members
        private delegate bool removalPredicate(DalvitraNetworkTreeNode node);
    }
}
