using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using CalmeVan;
using GalraZo;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using CalmeVan.Dalvitra_Devices.Remotes;
using ImageLibrary;
using ethHelper;

namespace PrineLix
{
	/// <summary>
	/// Dalvitra Network Tree Node
	/// Contains data and methods for custom displaying Dalvitra devices
	/// </summary>
	public class DalvitraNetworkTreeNode : System.Windows.Forms.TreeNode
	{
		/// <summary>
		/// NodeType is saved as the enum name and read back by matching strings in
		/// LoadConfigFromXml, so renaming a member changes the file format.
		/// </summary>
		public enum ASHLYTREENODETYPE 
		{
			// enumerations for the tree node types
			// GROUP - tree node used to group other tree nodes
			// DEVICE - tree node used to hold a single device
			// SUBDEVICE - tree node used to hold a sub device (remote, rd8c, mic, etc.)
			// NETWORK - tree node used to hold other device nodes
			GROUP = 0, //Network group
			DEVICE = 1, // Amp or DSP
			SUBDEVICE = 2, // remote, rd8c, mic, etc
			NETWORK = 3, // Network
			NONE = 4, // none
			RS232 = 5,
		};
		public enum SUBDEVICETYPE
		{
			NONE = 0,
			RD8C = 1,
			REMOTE = 2
		};
		// protected variable holding the amp object or null if the node is of a group type
		protected DalvitraDevice _device = null;
		// protected variable holding the node type
		protected ASHLYTREENODETYPE _nodeType = ASHLYTREENODETYPE.NONE;
		// protected variable holding the sub device type
		protected SUBDEVICETYPE _subDeviceType;
		// protected variable holding the sub device identifier
		protected int _subDeviceIdentifier;
		/// <summary>
		/// When false, no RD8C or remote child nodes are added for this device.
		/// </summary>
		protected bool _allowSubNodes = true;
		/// <summary>
		/// DalvitraNetworkTreeNode class constructur for a device node type
		/// </summary>
		/// <param name="device">Device object</param>
		public DalvitraNetworkTreeNode(DalvitraDevice device)
			: base()
		{
			// The device setter attaches events only when nodeType is DEVICE, so the type must be
			// set before the device is assigned.
			_nodeType = ASHLYTREENODETYPE.DEVICE;
			this.device = device;
			updateIcon();
		}
		/// <summary>
		/// DalvitraNetworkTreeNode class constructur for a device node type
		/// </summary>
		/// <param name="device">Device object</param>
		public DalvitraNetworkTreeNode(DalvitraDevice device, bool allowSubNodes)
			: base()
		{
			_allowSubNodes = allowSubNodes;
			_nodeType = ASHLYTREENODETYPE.DEVICE;
			this.device = device;
			updateIcon();
		}
		/// <summary>
		/// DalvitraNetworkTreeNode class constructur for a group node type
		/// </summary>
		/// <param name="text">Name of the group node to be diplayed in the network tree</param>
		public DalvitraNetworkTreeNode(string text, bool expandInitial = true)
			: base()
		{
			_nodeType = ASHLYTREENODETYPE.GROUP;
			Text = text;
			_device = null;
			ImageIndex = 0;
			SelectedImageIndex = 0;
			updateIcon();
			if(expandInitial)
			{
				Expand();
			}
		}
		/// <summary>
		/// DalvitraNetworkTreeNode class constructur for a network or other node type
		/// </summary>
		/// <param name="text">Name of the group node to be displayed in the network tree</param>
		/// <param name="type">node type to create (network)</param>
		public DalvitraNetworkTreeNode(string text, ASHLYTREENODETYPE type)
			: base()
		{
			_nodeType = type;
			Text = text;
			_device = null;
			updateIcon();
		}
		/// <summary>
		/// DalvitraNetworkTreeNode class constructur for a sub device node type
		/// </summary>
		/// <param name="text">Name of the sub device node to be displayed in the network tree</param>
		/// <param name="type">sub device node type</param>
		public DalvitraNetworkTreeNode(string text, ASHLYTREENODETYPE type, SUBDEVICETYPE subType, int subId)
			: base()
		{
            _nodeType = type;
			Text = text;
			_device = null;
			_subDeviceType = subType;
			_subDeviceIdentifier = subId;
			updateIcon();
		}
		/// <summary>
		/// DalvitraNetworkTreeNode class constructur for loading from xml
		/// </summary>
		/// <param name="xmlIn">XmlTextReader to load from</param>
		public DalvitraNetworkTreeNode(XmlTextReader xmlIn)
			: base()
		{
			LoadConfigFromXml(xmlIn, false);
			if (_nodeType == ASHLYTREENODETYPE.GROUP)
			{
				ImageIndex = 0;
				SelectedImageIndex = 0;
			}
			updateIcon();
		}
		/// <summary>
		/// recursively disposes of the tree nodes
		/// </summary>
		/// <param name="disposing"></param>
		public virtual void Dispose(bool disposing)
		{
			// Assigning null runs the device setter, which detaches this node's handlers from the
			// old device. The loop then recurses into the children. Every child must be a
			// DalvitraNetworkTreeNode, or the foreach cast throws.
			device = null;
			if (Nodes != null)
			{
				foreach (DalvitraNetworkTreeNode A in Nodes)
				{
					A.Dispose(true);
				}
			}
		}
		/// <summary>
		/// sets the Dalvitra device to be displayed in the network tree
		/// </summary>
		public DalvitraDevice device
		{
			get
			{
				return _device;
			}
			set
			{
                // remove existing events
                if (_device != null && nodeType == ASHLYTREENODETYPE.DEVICE)
                {
                    // Removal works with a new delegate because delegates compare equal by target
                    // and method. Every handler attached in the lower block must be detached here,
                    // or the old device keeps calling this node.
                    _device.onDeviceNameChange -= new CalmeVan.Delegates.delegateUIEvent(_device_onDeviceNameChange);
                    _device.onDeviceGroupChange -= new CalmeVan.Delegates.delegateUIEvent(_device_onDeviceGroupChange);
                    if (_device is AmpDevice)
                    {
                        ((AmpDevice)_device).onPowerStatusChange -= new CalmeVan.Delegates.delegateUIEvent(DalvitraNetworkTreeNode_onPowerStatusChange);
                        // Amp devices send access changes through the power-status handler, and
                        // other devices through _device_onStatusChange. Both paths end in
                        // updateIcon.
                        _device.deviceAccess.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(DalvitraNetworkTreeNode_onPowerStatusChange);
                        for (int i = 0; i < ((AmpDevice)_device).MAXCHANNELS; i++)
                        {
                            ((AmpDevice)_device).Channel(i).onProtChange -= new CalmeVan.Delegates.delegateUIEvent(DalvitraNetworkTreeNode_onPowerStatusChange);
                        }
                    }
                    else
                    {
                        _device.deviceAccess.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(_device_onStatusChange);
                    }
                    if (_device is IRemotes)
                    {
                        if (((IRemotes)_device).RD8CRemotesSupported)
                        {
                            ((IRemotes)_device).RD8C.onRd8cPresentChange -= new CalmeVan.Delegates.delegateUIEvent(RD8C_onRd8cPresentChange);
                        }
                        if (((IRemotes)_device).RemotesSupported) // amped only
                        {
                            ((IRemotes)_device).onWR5CountChange -= new CalmeVan.Delegates.delegateUIEvent(_device_onWR5CountChange);
                        }
                    }
                }

                // set a lock so threaded sub-node updates are locked out
                lock (this)
                {
                    _device = value;
                }

                // setup the new events if the device is not null
                if (_device != null && nodeType == ASHLYTREENODETYPE.DEVICE)
                {
                    // setup device specific events
                    Text = _device.DeviceName;
                    this._device.onDeviceNameChange += new CalmeVan.Delegates.delegateUIEvent(_device_onDeviceNameChange);
                    this._device.onDeviceGroupChange += new CalmeVan.Delegates.delegateUIEvent(_device_onDeviceGroupChange);
                    if (_device is AmpDevice)
                    {
                        // This runs once immediately so the colours reflect the current power and
                        // protection state before any event arrives.
                        DalvitraNetworkTreeNode_onPowerStatusChange();
                        ((AmpDevice)_device).onPowerStatusChange += new CalmeVan.Delegates.delegateUIEvent(DalvitraNetworkTreeNode_onPowerStatusChange);
                        _device.deviceAccess.AccessChange += new CalmeVan.Delegates.delegateUIEvent(DalvitraNetworkTreeNode_onPowerStatusChange);
                        for (int i = 0; i < ((AmpDevice)_device).MAXCHANNELS; i++)
                        {
                            ((AmpDevice)_device).Channel(i).onProtChange += new CalmeVan.Delegates.delegateUIEvent(DalvitraNetworkTreeNode_onPowerStatusChange);
                        }
                    }
                    else
                    {
                        this._device.deviceAccess.AccessChange += new CalmeVan.Delegates.delegateUIEvent(_device_onStatusChange);
                    }
					updateIcon();
					// add subNodes if they exist
					if (_device is IRemotes)
					{
						if (((IRemotes)_device).RD8CRemotesSupported && _allowSubNodes)
						{
							// This call adds any RD8C or remotes already present; the subscription
							// after it catches later changes.
							_onRd8cPresentChange(null, null);
							((IRemotes)_device).RD8C.onRd8cPresentChange += new CalmeVan.Delegates.delegateUIEvent(RD8C_onRd8cPresentChange);
						}
						if (((IRemotes)_device).RemotesSupported && _allowSubNodes) // amped only
						{
							_onWR5CountChange(null, null);
							((IRemotes)_device).onWR5CountChange += new CalmeVan.Delegates.delegateUIEvent(_device_onWR5CountChange);
						}
					}
				}
			}
		}
		/// <summary>
		/// sets the node type for this node
		/// </summary>
		public ASHLYTREENODETYPE nodeType
		{
			get
			{
				return _nodeType;
			}
			set
			{
				_nodeType = value;
				updateIcon();
			}
		}
		/// <summary>
		/// gets the sub device type for this node
		/// </summary>
		public SUBDEVICETYPE subDeviceType
		{
			get
			{
				return _subDeviceType;
			}

		}
		/// <summary>
		/// gets the sub device identification for this sub device node (index in list of remotes)
		/// </summary>
		public int subDeviceID
		{
			get
			{
				return _subDeviceIdentifier;
			}
		}
		/// <summary>
		/// updates the node icon and background color
		/// </summary>
		public virtual void updateIcon()
		{
			// set the icon
			switch (nodeType)
			{
				case ASHLYTREENODETYPE.DEVICE:
					if (device != null)
					{
						// A positive severity fills the background with the status colour and
						// picks a readable text colour. Zero gives a white background with
						// status-coloured text.
						if(device.StatusSeverity() > 0)
						{
							BackColor = device.StatusColor();
							ForeColor = Images.ReadableTextColorFromBackgroundColor(BackColor);
						}
						else
						{
							BackColor = Color.White;
							ForeColor = device.StatusColor();
						}
						SelectedImageIndex = ImageIndex = device.StatusNetworkTreeNodeIconIndex();
						// The parent group recomputes its colour from its children, so a device
						// change is reflected in its group.
						DalvitraNetworkTreeNode ParentNode = Parent as DalvitraNetworkTreeNode;
						if (ParentNode != null)
						{
							ParentNode.updateIcon();
						}
						if (TreeView != null)
						{
							TreeView.Invalidate();
						}
					}
					break;
                case ASHLYTREENODETYPE.NETWORK:
                        ImageIndex = 2;
						SelectedImageIndex = 2;
                    break;
				case ASHLYTREENODETYPE.GROUP:
					// A group takes the colour of its highest-severity child. On a tie the first
					// child wins; children without a device are ignored; if all are zero the group
					// stays white. For example, severities 1, 3, 3 give the colour of the first 3.
					int severity = 0;
					Color groupColor = Color.White;
					foreach(DalvitraNetworkTreeNode child in Nodes)
					{
						DalvitraDevice dev = child.device;
						if(dev != null)
						{
							int sev = dev.StatusSeverity();
							if(sev > severity)
							{
								severity = sev;
								groupColor = dev.StatusColor();
							}
						}
					}
					BackColor = groupColor;
					ForeColor = Images.ReadableTextColorFromBackgroundColor(BackColor);
					ImageIndex = 0;
					SelectedImageIndex = 0;
					break;
				case ASHLYTREENODETYPE.SUBDEVICE:
                    if (_subDeviceType == SUBDEVICETYPE.RD8C)
                    {
                        ImageIndex = 33;
						SelectedImageIndex = 33;
                    }
					break;
			}
		}
		private void _device_onDeviceNameChange()
		{
			try
			{
				if (TreeView != null)
				{
					if (device != null)
					{
						// Device events may arrive off the UI thread, so the update is posted to
						// the tree's thread. Any exception, for example from a tree whose handle
						// is gone, is discarded.
						if (TreeView.InvokeRequired)
						{
							TreeView.BeginInvoke(new EventHandler(_onDeviceNameChange));									
						}
						else
						{
							Text = device.DeviceName;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		private void _onDeviceNameChange(object sender, EventArgs e)
		{
			if(_device != null)
			{
				Text = _device.DeviceName;
			}
		}
        private void RD8C_onRd8cPresentChange()
        {
            // With no TreeView yet, the node is updated directly on the calling thread.
            if (TreeView != null)
            {
                if (TreeView.InvokeRequired)
                {
                    TreeView.BeginInvoke(new EventHandler(_onRd8cPresentChange));
                    return;
                }
                else
                {
                    _onRd8cPresentChange(null, null);
                    return;
                }
            }
            else
            {
                _onRd8cPresentChange(null, null);
            }
        }
		private void _onRd8cPresentChange(object sender, EventArgs e)
        {
            IRemotes remote;
            if (_device is IRemotes)
            {
                remote = (IRemotes)_device;
            }
            else
            {
                return;
            }
            if (remote.RD8CRemotesSupported && _allowSubNodes)
            {
                if (remote.RD8C.RD8CPresent)
                {
                    // At most one RD8C child is added. Nodes are only ever added here, so an RD8C
                    // node stays after the RD8C goes away.
                    bool AddRD8C = false;
					// check to see if an RD8C node exists...
					foreach(object subNode in Nodes)
					{
						if(((DalvitraNetworkTreeNode)subNode).subDeviceType == SUBDEVICETYPE.RD8C)
						{
							AddRD8C = true;
						}
					}
					// add it
                    if (!AddRD8C)
                    {
                        // The child shares the parent's device, but its type is SUBDEVICE, so the
                        // device setter attaches no events for it.
                        DalvitraNetworkTreeNode treeNode = new DalvitraNetworkTreeNode("RD8C", ASHLYTREENODETYPE.SUBDEVICE, SUBDEVICETYPE.RD8C, 0);
                        treeNode.device = device;
                        Nodes.Add(treeNode);
                    }
                }
            }
        }
        private void _device_onWR5CountChange()
        {
            if (TreeView != null && _allowSubNodes)
            {
                if (TreeView.InvokeRequired)
                {
                    TreeView.BeginInvoke(new EventHandler(_onWR5CountChange));
                    return;
                }
                else
                {
                    _onWR5CountChange(null, null);
                    return;
                }
            }
            else
            {
                _onWR5CountChange(null, null);
            }
        }
		private void _onWR5CountChange(object sender, EventArgs e)
		{
            IRemotes remote;
            if (_device is IRemotes)
            {
                remote = (IRemotes)_device;
            }
            else
            {
                return;
            }
			if(remote.RemotesSupported && remote.Remotes != null)
			{
				try
				{
					foreach(Iremote XS3 in remote.Remotes)
					{
						bool AddRemote = false;
						foreach(DalvitraNetworkTreeNode subNode in Nodes)
						{
							// A remote is matched by serial number and remote type. Every REMOTE
							// child is cast to DalvitraNetworkTreeNodeRemote.
							if(subNode.subDeviceType == SUBDEVICETYPE.REMOTE && subNode.subDeviceID == XS3.serialNumber && ((DalvitraNetworkTreeNodeRemote)subNode).Remote.remoteType == XS3.remoteType)
							{
								AddRemote = true;
							}
						}
						if(!AddRemote)
						{
							DalvitraNetworkTreeNodeRemote treeNode = new DalvitraNetworkTreeNodeRemote(XS3);
							treeNode.device = device;
							Nodes.Add(treeNode);
						}
					}
				}
				catch(System.InvalidOperationException)
				{
					System.Threading.Thread.Sleep(20);
					// Queued on the tree's thread rather than called directly
					if(TreeView != null && TreeView.IsHandleCreated)
						TreeView.BeginInvoke(new EventHandler(_onWR5CountChange), sender, e);
					else
						_onWR5CountChange(sender, e);
				}
			}
		}
		private void _device_onStatusChange()
		{
			if(TreeView != null)
			{
				try
				{
                    if (TreeView.InvokeRequired)
                    {
                        // updateIcon takes no arguments, so it matches delegateUIEvent and can be
                        // posted directly.
                        TreeView.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(updateIcon));
                    }
                    else
                    {
                        updateIcon();
                    }
				}
				catch(Exception)
				{
				}
			}
		}
        private void _device_onDeviceGroupChange()
        {
			if (TreeView != null)
			{
                // BeginInvoke needs a created window handle, so the event is dropped while the
                // tree has no handle or is disposed.
                if (TreeView.IsHandleCreated && !TreeView.IsDisposed)
                {
                    TreeView.BeginInvoke(new EventHandler(_onDeviceGroupChange));
                }
            }
            else
            {
                _onDeviceGroupChange(null, null);
            }
        }
        private void _onDeviceGroupChange(object sender, EventArgs e)
        {
        }
		private void DalvitraNetworkTreeNode_onPowerStatusChange()
		{
			if(_device != null)
			{
				_device_onStatusChange();
			}
		}
		/// <summary>
		/// saves a configuration file from this node
		/// </summary>
		/// <param name="filename">filename to save the file to</param>
		public void SaveConfigToFile(string filename)
		{
			// new UTF8Encoding() writes no byte-order mark.
			SaveConfigToFile(filename, new UTF8Encoding());
		}
		public void SaveConfigToFile(string filename, Encoding encoding)
		{
			FileStream outStream = new FileStream(filename, FileMode.Create);
			SaveConfigToStream(outStream, encoding);
			outStream.Close();
		}
		public void SaveConfigToStream(Stream stream, Encoding encoding)
		{
			XmlTextWriter writer = new XmlTextWriter(stream, encoding);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteComment(" Dalvitra System Software Configuration File ");
			writer.WriteComment(" Modifying this generated file will render it invalid ");
			writer.WriteStartElement("DSPSystemSoftware");
			writer.WriteAttributeString("Version", "1.0");
			SaveConfigToXml(writer);
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Close();
		}
		public virtual void SaveConfigToXml(XmlTextWriter xmlOut)
		{
			// Layout written: networkTreeNode with Text and NodeType, an optional DSP_Device, then
			// one DSPNode per child. A sub-device child writes only its SubDeviceType; any other
			// child nests its full networkTreeNode.
			xmlOut.WriteStartElement("networkTreeNode");
			xmlOut.WriteAttributeString("Text", Text);
			xmlOut.WriteAttributeString("NodeType", nodeType.ToString());
			if(_device != null)
			{
				xmlOut.WriteStartElement("DSP_Device");
				xmlOut.WriteAttributeString("Type", _device.DeviceType.ToString());
				xmlOut.WriteAttributeString("MAC", _device.MacAddress_ToString);
				xmlOut.WriteAttributeString("Name", _device.DeviceName);
				_device.SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
            foreach (DalvitraNetworkTreeNode subNode in Nodes)
            {
                xmlOut.WriteStartElement("DSPNode");
                if (subNode.nodeType == ASHLYTREENODETYPE.SUBDEVICE)
                {
                    xmlOut.WriteAttributeString("SubDeviceType", subNode.subDeviceType.ToString());
                }
                else
                {
                    subNode.SaveConfigToXml(xmlOut);
                }
                xmlOut.WriteEndElement();
            }
			xmlOut.WriteEndElement();
		}
		public void LoadConfigFromFile(string filename, bool SaveToDevice)
		{
			try
			{
				FileStream inStream = new FileStream(filename, FileMode.Open);
				LoadConfigFromStream(inStream, SaveToDevice);
				inStream.Close();
			}
			catch(System.IO.FileNotFoundException) { }

		}

		public virtual void LoadConfigFromStream(Stream stream, bool SaveToDevice)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver, external DTDs and entities are never fetched while reading.
			reader.XmlResolver = null;
			// Whitespace nodes are dropped so each Read() lands on an element or end tag.
			reader.WhitespaceHandling = WhitespaceHandling.None;
			//Read the next node. Since the first node is a comment, it will skip that and read the next real node (the root element)
			reader.MoveToContent();
			//This check makes sure that the root element is the Dalvitra configuration
			if (reader.Name == "DSPSystemSoftware")
			{
				LoadConfigFromXml(reader, SaveToDevice);
			}
			reader.Close();
		}
		public virtual void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			string sAttr;
			// This first Read() means the caller must leave the reader on the node just before
			// networkTreeNode: the root element, or a child's DSPNode element.
			xmlIn.Read();
			if (xmlIn.Name == "networkTreeNode" && xmlIn.NodeType == XmlNodeType.Element)
			{
                sAttr = xmlIn.GetAttribute("Text");
                if (sAttr != null)
                {
                    Text = sAttr;
                }
                sAttr = xmlIn.GetAttribute("NodeType");
                if (sAttr != null)
                {
                    switch (sAttr)
                    {
                        case "NETWORK":
                            // Setting the nodeType property also runs updateIcon.
                            nodeType = ASHLYTREENODETYPE.NETWORK;
                            break;
                        case "NONE":
                            nodeType = ASHLYTREENODETYPE.NONE;
                            break;
                        case "GROUP":
                            nodeType = ASHLYTREENODETYPE.GROUP;
                            break;
                        case "DEVICE":
                            nodeType = ASHLYTREENODETYPE.DEVICE;
                            break;
                        // Only "SUB_RD8C" maps to SUBDEVICE. Any other unlisted name, including
                        // "SUBDEVICE" and "RS232", becomes NONE.
                        case "SUB_RD8C":
                            nodeType = ASHLYTREENODETYPE.SUBDEVICE;
                            break;
                        default:
                            nodeType = ASHLYTREENODETYPE.NONE;
                            break;
                    }
                }
                else
                {
                    nodeType = ASHLYTREENODETYPE.NONE;
                }
				xmlIn.Read();
				if (xmlIn.Name == "DSP_Device" && xmlIn.NodeType == XmlNodeType.Element)
				{
					sAttr = xmlIn.GetAttribute("Type");
					DalvitraConstants.DEVICE_TYPE deviceType;
                    // Enum.TryParse is case-sensitive here. An unknown type, or one with no case
                    // below, leaves _device null, and the element is then skipped.
                    if (sAttr != null && Enum.TryParse(sAttr, out deviceType))
                    {
                        switch (deviceType)
                        {
                            case DalvitraConstants.DEVICE_TYPE.AMP:
                                _device = new AmpDevice();
                                break;
                            case DalvitraConstants.DEVICE_TYPE.AMP_DSP:
                                _device = new AmpDSPDevice();
                                break;
                            case DalvitraConstants.DEVICE_TYPE.AMP_COBRANET:
                                _device = new AmpCobranetDevice();
                                break;
							case DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT:
								_device = new CalmeVan.Dalvitra_Devices.NERackmount.NERackmountDevice();
								break;
							case DalvitraConstants.DEVICE_TYPE.TS4124DSP:
							case DalvitraConstants.DEVICE_TYPE.TS1024DSP:
							case DalvitraConstants.DEVICE_TYPE.TS8124DSP:
							case DalvitraConstants.DEVICE_TYPE.TS2424DSP:
								// All four TS models share proteaCrossover and are told apart by
								// deviceType.
								_device = new CalmeVan.Dalvitra_Devices.ProteaCrossover.proteaCrossover("0", deviceType);
                                break;
							case DalvitraConstants.DEVICE_TYPE.PE_AMP_DSP:
								_device = new CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.PE2125);
								break;
							case DalvitraConstants.DEVICE_TYPE.PE2_150_AMP_DSP:
								_device = new CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.PE1260);
								break;
							case DalvitraConstants.DEVICE_TYPE.PE4_150_AMP_DSP:
								_device = new CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.PE2250);
								break;
							case DalvitraConstants.DEVICE_TYPE.PE4_250_AMP_DSP:
								_device = new CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.PE4250);
								break;
						}
					}
					if (_device != null)
					{
						sAttr = xmlIn.GetAttribute("MAC");
						if (sAttr != null)
						{
							// For Ethernet devices the MAC attribute is parsed as MAC bytes; for
							// USB devices the same attribute holds the serial number.
							if (_device is DalvitraEthDevice)
							{
								((DalvitraEthDevice)_device).MacAddress = ethHelper.EthHelper.GetBytes(sAttr);
							}
							else if(_device is DalvitraUSBDevice)
							{
								((DalvitraUSBDevice)_device).SerialNumber = sAttr;
							}
						}
						sAttr = xmlIn.GetAttribute("Name");
						if (sAttr != null)
						{
                        	_device.DeviceName = sAttr;
						}
						// _device is set directly rather than through the device setter. Only name
						// and group events are attached, no status events or sub-nodes are set up,
						// and Text keeps the saved value.
						_device.onDeviceNameChange += new CalmeVan.Delegates.delegateUIEvent(_device_onDeviceNameChange);
						_device.onDeviceGroupChange += new CalmeVan.Delegates.delegateUIEvent(_device_onDeviceGroupChange);
						_device.LoadConfigFromXml(xmlIn, SaveToDevice);
					}
					else
					{
						xmlIn.Skip();
					}
					// The device's own loader may stop on the DSP_Device end tag; it is consumed
					// here.
					if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "DSP_Device")
					{
						xmlIn.ReadEndElement();
					}
				}
				// WR5 entries are paired with the device's Remotes list in order. Entries beyond
				// the list's count are dropped.
				int remotes = 0;
				while (!xmlIn.EOF && xmlIn.Name == "DSPNode" && xmlIn.NodeType != XmlNodeType.EndElement)
				{
					if (xmlIn.NodeType == XmlNodeType.Element)
					{
						sAttr = xmlIn.GetAttribute("SubDeviceType");
						// A DSPNode with SubDeviceType is only a placeholder. Without that
						// attribute, it holds a nested node that is loaded recursively.
						if (sAttr != null && _device != null)
						{
							if (_device is IRemotes && (sAttr == "WR5" || sAttr == SUBDEVICETYPE.REMOTE.ToString())) // amped only
							{
								if (((IRemotes)_device).Remotes.Count > remotes)
								{
									DalvitraNetworkTreeNodeRemote treeNode = new DalvitraNetworkTreeNodeRemote(((IRemotes)_device).Remotes[remotes]);
									treeNode.device = _device;
									Nodes.Add(treeNode);
									remotes++;
								}
							}
							xmlIn.Read();
						}
						else
						{
							// The XML constructor's first Read() steps from this DSPNode into its
							// networkTreeNode.
							Nodes.Add(new DalvitraNetworkTreeNode(xmlIn));
							((DalvitraNetworkTreeNode)Nodes[Nodes.Count - 1]).updateIcon();
						}
						if (xmlIn.NodeType == XmlNodeType.EndElement)
						{
							xmlIn.ReadEndElement();
						}
					}
					else
					{
						xmlIn.Read();
					}
				}
				// The closing tag is consumed so the parent loop resumes at the next sibling.
				if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "networkTreeNode")
				{
					xmlIn.ReadEndElement();
				}
			}
		}
	}
}
