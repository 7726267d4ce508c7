using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;

using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Amp;

namespace CalmeVan.Dalvitra_Devices
	{
	/// <summary>
	/// Manages all of the different linking for this device, DSP's, VCA's (volume control levels)
	/// and amplifier channels.  Also keeps track of the linking of a device so that it can be input
	/// into a presets file.
	/// </summary>
	public sealed class DalvitraLinkManager
		{
		internal event delegateDSPFuncLinkEvent onGlobalDSPValueChange;
		internal event delegateAmpChanLinkEvent onGlobalAmpChanChange;
		internal event delegateVCALinkEvent onGlobalVCAChange;
		internal event delegateAmpChanLinkEvent findChanSnapValue;
		internal event delegateDSPFuncLinkEvent findDSPSnapValue;
		internal event delegateVCALinkEvent findVCASnapValue;
		public event delegateLinkNameEvent onLinkNameChange;
		internal event deviceUpdate updateDevice;
		public event delegateUIEvent onColorChange;

		private linkGroup[] _linkGroup;
		private readonly deviceAccess _access;
		private bool _blockChanges;
		private bool _blockGlobalChanges;
		private System.Collections.Generic.List<DalvitraDSP> _dsps;
		private System.Collections.Generic.List<AmpChannel> _ampChannels;
		private System.Collections.Generic.List<vcaLevels> _vcas;
		// So we don't screw up when were moving data around
		private readonly System.IO.MemoryStream _mem = new System.IO.MemoryStream(1000);
		// Number of linkgroups
		private int _linkGroups = 8;
		// Determined if we are a controlling device
		private bool _controlSurface;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="access"></param>
		public DalvitraLinkManager (deviceAccess access)
			{
			_access = access;
			init();
			}

		/// <summary>
		/// Initializer, sets up the linkage group names and the dsp's amp channels and vca levels
		/// vectors.  Receives the linkmanager event to set the color of the UIItem.
		/// </summary>
		private void init ()
			{
			// Setup our linkgroups
			_linkGroup = new linkGroup[_linkGroups];
			// Rebuilding the groups discards the old group objects and their settings; the lists
			// below are kept.
			for (int i = 0; i < _linkGroups; i++)
				{
				_linkGroup[i] = new linkGroup(i);
				_linkGroup[i].onDevLinkChange_Chan += new delegateChanUIEvent(DalvitraLinkManager_onDevLinkChange_Chan);
				_linkGroup[i].onNameChange_Chan += new delegateChanLinkEvent(DalvitraLinkManager_onNameChange_Chan);
				_linkGroup[i].updateDevice += new deviceUpdate(DalvitraLinkManager_updateDevice);
				_linkGroup[i].onColorChange += new delegateUIEvent(DalvitraLinkManager_onColorChange);
				}

			// Initialize lists
			if (_dsps == null)
				{
				_dsps = new List<DalvitraDSP>();
				}
			if (_ampChannels == null)
				{
				_ampChannels = new List<AmpChannel>();
				}
			if (_vcas == null)
				{
				_vcas = new List<vcaLevels>();
				}
			}

		private void DalvitraLinkManager_onColorChange () 
			{
			if (onColorChange != null)
				{
				onColorChange();
				}
			}

		/// <summary>
		/// Controlling device if true, bool read-write property.
		/// </summary>
		public bool ControlScreen
			{
			get { return _controlSurface; }
			set { _controlSurface = value; }
			}

		/// <summary>
		/// Returns a linkgroup object.
		/// </summary>
		/// <param name="group">Group to get, integer in the range of 0 to NumberLinkGroups</param>
		/// <returns>linkGroup object if it exists or null if it doesn't</returns>
		public linkGroup getLinkGroup (int group)
			{
			if (group >= 0 && group < _linkGroups) 
				{
				return _linkGroup[group]; 
				}
			return null;
			}

		/// <summary>
		/// Gets the number of link groups for the device.
		/// </summary>
		public int NumberLinkGroups
			{
			get { return _linkGroups; }
			set
				{
				if (value != _linkGroups)
					{
					_linkGroups = value;
					// Changing the count rebuilds every link group.
					init();
					}
				}
			}

		/// <summary>
		/// Is set to true if the device supports subpresets.
		/// </summary>
		public bool subPresetsSupported { get; set; }

		/// <summary>
		/// Is set to true if the device supports subpresets and they are selected.
		/// </summary>
		public bool subPresetsSelected { get; set; }

		/// <summary>
		/// Add a DSP to the linking manager.
		/// </summary>
		/// <param name="dsp">DSP to add.</param>
		internal void addDSP (DalvitraDSP dsp)
			{
			_dsps.Add(dsp);
			dsp.onLinkValueChange += new delegateDSPFuncLinkEvent(dsp_onLinkValueChange);
			dsp.onLinkGroupChange += new delegateDSPFuncEvent(onDSPLinkGroupValueChange);
			}

		/// <summary>
		/// Event handler used to link value changes between DSPs if they are linked
		/// 
		/// Whenever values changes this event is fired.  For each instance of the DSP we check see
		/// if its linked to the linkgroup of the dsp function that was changed and call this instance
		/// to change the value, we want all of these instances of the DSP (dsp.cs) to have the same
		/// value 
		/// </summary>
		/// <param name="func">Function that was changed</param>
		/// <param name="networkUpdate">True is update actually came over network false if updated locally</param>
		private void dsp_onLinkValueChange (dspFunc func, bool networkUpdate)
			{
			// _blockChanges stops the setLinkedValues calls below from firing this handler again
			// and looping forever.
			if (!_blockChanges)
				{
				if (func.linkGroup >= 0 && func.linkGroup < _linkGroup.Length)
					{
					// Step through dsp's in our list
					foreach (DalvitraDSP dsp in _dsps)
						{
						_blockChanges = true;
						bool no_device_update = dsp.no_device_update;
						// Device updates are suppressed while copying so only the changed function
						// sends to the device.
						dsp.no_device_update = true;
						dsp.setLinkedValues(func, false);
						dsp.no_device_update = no_device_update;
						_blockChanges = false;
						}
					// Only device-linked groups spread the change to other devices, and never
					// while a global change is being applied here.
					if (_linkGroup[func.linkGroup].DeviceLink && onGlobalDSPValueChange != null && !_blockGlobalChanges)
						{
						// Tell Everyone to change..for scenario without linker
						onGlobalDSPValueChange(func, networkUpdate);
						}
					}
				}
			}

		internal void blockGlobalLinking (bool block)
			{
			_blockGlobalChanges = block;
			}

		/// <summary>
		/// This event comes from the linker to signal a change at the linker level.
		/// </summary>
		/// <param name="func"></param>
		internal void dsp_globalValueChange (dspFunc func)
			{
			// The name is inverted: "offline" is true when the device is online, and then only the
			// first DSP that reports an update is set.
			bool offline = true;
			bool updated = false;

			// if we are offline, get the value from any linked dsp and sync everyone
			if (_access.Offline)
				{
				offline = false;
				}

			foreach (DalvitraDSP dsp in _dsps)
				{
				// if we are an off line device only need to query once to update all of them
				if (offline && updated)
					break;
				updated = dsp.setLinkedValues(func, offline);
				}
			}

		/// <summary>
		/// Called when the linkgroup in the dsp function is set.  If the new group is not 
		/// going to the undefined group we should go through all of the dsp's and check
		/// to see if there is one in this linkgroup.  If so update this new function to that value.
		/// If not then if we are linked to the linker, go through and do a soft snap.
		/// </summary>
		/// <param name="func"></param>
		private void onDSPLinkGroupValueChange (dspFunc func)
			{
			if (func.linkGroup >= 0 && func.linkGroup < _linkGroup.Length)
				{
				bool findMatch = false;
				foreach (DalvitraDSP dsp in _dsps)
					{
					for (int j = 0; j < dsp.Channels; j++)
						{
						dspFunc f = dsp.getFunction(j, func.type);
						if (f != null
							&& (f != func)
							&& func.linkGroup == f.linkGroup
							&& f.block != -1)
							{
							// Offline there is no device to report the value, so it is copied from
							// the matching function through the shared stream.
							if (_access.Offline) 
								{
								_mem.Position = 0;
								f.CopyToStream(_mem, new UTF8Encoding(), 2);
								_mem.Position = 0;
								func.LoadConfigFromStream(_mem, false);
								}
							findMatch = true;
							}
						}
					}
				// With no other member of the group on this device, the value is snapped from
				// other linked devices.
				if (_linkGroup[func.linkGroup].DeviceLink && !findMatch) 
					{
					// Snap
					if (findDSPSnapValue != null)
						{
						findDSPSnapValue(func, false);
						}
					}
				}
			}

		/// <summary>
		/// Add an amplifier channel to the list of linkable channels
		/// for this device.
		/// </summary>
		/// <param name="channel">New channel</param>
		internal void addAmpChannel (AmpChannel channel)
			{
			_ampChannels.Add(channel);
			channel.onLinkOffsetValueChange += new delegateAmpChanLinkEvent(channel_onLinkOffsetValueChange);
			channel.onLinkGroupValueChange += new delegateAmpChanEvent(onLinkGroupValueChange);
			}

		/// <summary>
		/// This event comes from any amp channel when its offset attenuation is change and needs
		/// to close the links for all of the devices.  First closes the links on this device and
		/// then notifies the linker to signal all of the devices that there has been a change at the linker
		/// level.
		/// </summary>
		/// <param name="chan"></param>
		/// <param name="networkUpdate"></param>
		private void channel_onLinkOffsetValueChange (AmpChannel chan, bool networkUpdate)
			{
			// Make sure we haven't blocked linking
			if (!_blockChanges)
				{
				foreach (AmpChannel channel in _ampChannels)
					{
					if (chan.LinkGroup >= 0 && channel.LinkGroup == chan.LinkGroup)
						{
						_blockChanges = true;
						bool noDeviceUpdate = channel.noDeviceUpdate;
						channel.noDeviceUpdate = true;
						// This also sets chan itself to its own value; the block flag keeps that
						// from firing again.
						channel.offsetAtten = chan.offsetAtten;
						channel.noDeviceUpdate = noDeviceUpdate;
						_blockChanges = false;
						}
					}

				// Does device have a link
				if (chan.LinkGroup >= 0 && chan.LinkGroup < _linkGroup.Length) 
					{
					if (_linkGroup[chan.LinkGroup].DeviceLink)
						{
						if (onGlobalAmpChanChange != null)
							{
							onGlobalAmpChanChange(chan, networkUpdate);
							}
						}
					}
				}
			}

		/// <summary>
		/// Called when the link group of a channel is set, we need to update the new channel in the list
		/// with the value of the other channel (whatever it is) in the new linkgroup.  Then we need to 
		/// perform a soft linking between all of the devices so they all get the right value.
		/// </summary>
		/// <param name="chan">Channel that was changed</param>
		private void onLinkGroupValueChange (AmpChannel chan)
			{
			if (chan.LinkGroup >= 0 && chan.LinkGroup < _linkGroup.Length)
				{
				bool findMatch = false;
				foreach (AmpChannel channel in _ampChannels)
					{
					// Find a matching pair
					if ((chan != channel) &&
						(chan.LinkGroup == channel.LinkGroup))
						{
						if (_access.Offline) // No network so copy the value directly
							{
							_blockChanges = true;
							chan.offsetAtten = channel.offsetAtten;
							_blockChanges = false;
							}
						findMatch = true;
						}
					}
				if (_linkGroup[chan.LinkGroup].DeviceLink && !findMatch) 
					{
					// Snap
					if (findChanSnapValue != null)
						{
						findChanSnapValue(chan, false);
						}
					}
				}
			}

		/// <summary>
		/// Pick a random channel in the group..this should only happen at startup
		/// </summary>
		/// <param name="group"></param>
		/// <returns></returns>
		internal AmpChannel channel_inGroup (int group)
			{
			AmpChannel chan = null;
			foreach (AmpChannel channel in _ampChannels)
				{
				// The last matching channel is returned, not a random one; returns null if the
				// group is not device linked.
				if (channel.LinkGroup == group && _linkGroup[group].DeviceLink)
					chan = channel;
				}
			return chan;
			}

		/// <summary>
		/// Called from dsp when setting an offline value and there is a valid link group
		/// </summary>
		/// <param name="func"></param>
		/// <returns></returns>
		internal bool dsp_GlobalValueChange (dspFunc func, bool networkUpdate)
			{
			bool updated = false;

			// Network updates are applied here only on a control surface.
			if (!_controlSurface && networkUpdate)
				return false;

			foreach (DalvitraDSP dsp in _dsps)
				{
				// A group of -1 would fail in the array index; only the upper bound is checked.
				if (func.linkGroup < _linkGroup.Length && !_access.Failed && _linkGroup[func.linkGroup].DeviceLink)
					{
					_blockGlobalChanges = true;
					updated = dsp.setLinkedValues(func, true);
					_blockGlobalChanges = false;
					}
				}

			return updated;
			}

		/// <summary>
		/// Called from a specific channel when setting an offline value and there is a valid link group
		/// </summary>
		/// <param name="chan"></param>
		/// <returns></returns>
		internal bool ampChannel_GlobalValueChange (AmpChannel chan, bool networkUpdate)
			{
			bool updated = false;
			bool globalUpdated = false;

			if (!_controlSurface && networkUpdate)
				return false;

			foreach (AmpChannel channel in _ampChannels)
				{
				// Only the first matching channel gets the value; the others follow through this
				// device's own linking.
				if (channel.LinkGroup >= 0 &&
					channel.LinkGroup == chan.LinkGroup &&
					!globalUpdated &&
					_linkGroup[channel.LinkGroup].DeviceLink)
					{
					if (!_access.Failed)
						{
						channel.offsetAtten = chan.offsetAtten;
						globalUpdated = true;
						}
					// Reports true even when the device has failed and nothing was set.
					updated = true;
					}
				}

			return updated;
			}

		/// <summary>
		/// Adds a new vca level to our link list.  Sets up the event handlers for linking.
		/// </summary>
		/// <param name="vca"></param>
		internal void addVCA (vcaLevels vca)
			{
			_vcas.Add(vca);
			vca.linkedGroupChanged += new delegateVCAEvent(onVCALinkGroupValueChange);
			vca.linkedValueChanged += new delegateVCALinkEvent(vca_onLinkValueChange);
			}

		/// <summary>
		/// Event handler for when we local change happens
		/// </summary>
		/// <param name="vca"></param>
		/// <param name="vcaNum"></param>
		/// <param name="networkUpdate"></param>
		private void vca_onLinkValueChange (vcaLevels vca, int vcaNum, bool networkUpdate)
			{
			// Make sure we haven't blocked linking
			if (!_blockChanges && vca.getLinkGroup(vcaNum) < NumberLinkGroups && vca.getLinkGroup(vcaNum) >= 0)
				{
				// Step through vca's in our list
				foreach (vcaLevels v in _vcas)
					{
					_blockChanges = true;
					bool no_device_update = v.no_device_update;
					v.no_device_update = true;
					for (int i = 0; i < v.numberVCAs; i++)
						{
						// The source entry itself is skipped so it is not loaded from itself.
						if ((v != vca) || (vcaNum != i))
							{
							if (vca.getLinkGroup(vcaNum) == v.getLinkGroup(i))
								{
								// Step through here..instead of direct set
								_mem.Position = 0;
								vca.CopyToStream(vcaNum, _mem, new UTF8Encoding(), 2);
								_mem.Position = 0;
								v.LoadConfigFromStream(_mem, true, i);
								}
							}
						}
					v.no_device_update = no_device_update;
					_blockChanges = false;
					}

				if (_linkGroup[vca.getLinkGroup(vcaNum)].DeviceLink) // Do we link with controller
					{
					if (onGlobalVCAChange != null)
						{
						// Tell Everyone to change..for scenario without linker
						onGlobalVCAChange(vca, vcaNum, networkUpdate);
						}
					}
				}
			}

		/// <summary>
		/// Used when we actually want to set the the global VCA value.  Signal all devices that
		/// there has been a change at the linker level and then set this vca to a value.
		/// </summary>
		/// <param name="vca"></param>
		/// <param name="vcaNum"></param>
		internal bool vca_globalValueChange (vcaLevels vca, int vcaNum)
			{
			bool offline = true;
			bool updated = false;

			// if we are offline, get the value from any linked dsp and sync everyone
			if (_access.Offline)
				offline = false;

			foreach (vcaLevels v in _vcas)
				{
				// Online, only the first other VCA in the group is set; that load then spreads to
				// the rest through local linking.
				if ((offline && updated) == false)
					{
					for (int i = 0; i < v.numberVCAs; i++)
						{
						if ((v != vca) || (vcaNum != i))
							{
							if (vca.getLinkGroup(vcaNum) == v.getLinkGroup(i) && !updated)
								{
								// Step through here..instead of direct set
								_mem.Position = 0;
								vca.CopyToStream(vcaNum, _mem, new UTF8Encoding(), 2);
								_mem.Position = 0;
								v.LoadConfigFromStream(_mem, false, i);
								// If we don't break out it will set everyone..that may not be the indended solution
								updated = true; // so break
								}
							}
						}
					}
				}
			return updated;
			}

		/// <summary>
		/// Called when the link group is changed for a VCA group.  If the new linkgroup is a real
		/// linkgroup we need to look for a matching value on some other device in the list.  If there is 
		/// then set this new entry to that value.  If there is not a value for another device, do a soft 
		/// "snap" up/down to get done
		/// </summary>
		/// <param name="vca"></param>
		/// <param name="vcaNum"></param>
		private void onVCALinkGroupValueChange (vcaLevels vca, int vcaNum)
			{
			if (vca.getLinkGroup(vcaNum) >= 0 && vca.getLinkGroup(vcaNum) < _linkGroup.Length)
				{
				bool findMatch = false;
				// For each Device...
				foreach (vcaLevels v in _vcas)
					{
					// For Each VCA on that device
					for (int i = 0; i < v.numberVCAs; i++)
						{
						if (((v != vca) || (vcaNum != i)) 
							&& vca.getLinkGroup(vcaNum) == v.getLinkGroup(i))
							{
							// If we are offline do the value synch thing
							if (_access.Offline)
								{
								_mem.Position = 0;
								v.CopyToStream(i, _mem, new UTF8Encoding(), 2);
								_mem.Position = 0;
								vca.LoadConfigFromStream(_mem, false, vcaNum);
								}
							findMatch = true;
							}
						}
					}
				if (_linkGroup[vca.getLinkGroup(vcaNum)].DeviceLink &&	!findMatch) 
					{
					// Snap
					if (findVCASnapValue != null)
						{
						findVCASnapValue(vca, vcaNum, false);
						}
					}
				}
			}
		
		/// <summary>
		/// Save to Xml data of this class and all of its links.
		/// </summary>
		/// <param name="xmlOut">Xml Writer</param>
		public void SaveConfigToXml (XmlTextWriter xmlOut)
			{
			xmlOut.WriteStartElement("LinkManager");
			for (int i = 0; i < _linkGroups; i++)
				{
				xmlOut.WriteStartElement("LinkGroup");
				xmlOut.WriteAttributeString("Chan", i.ToString());
				_linkGroup[i].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
				}
			xmlOut.WriteEndElement();
			}

		/// <summary>
		/// Load data from Xml..for presets, offline editing, etc..
		/// symmetrical with SaveConfigToXml
		/// </summary>
		/// <param name="xmlIn"></param>
		/// <returns></returns>
		public bool LoadConfigFromXml (XmlTextReader xmlIn)
			{
			// Move to first node
			bool ret = false;
			// Expects the reader positioned just before the LinkManager element written by
			// SaveConfigToXml.
			xmlIn.Read();
			if (xmlIn.Name == "LinkManager")
				{
				ret = true;
				do
					{
					xmlIn.Read();
					if (xmlIn.Name == "LinkGroup")
						{
						string cstr = xmlIn.GetAttribute("Chan");
						if (cstr != null)
							{
							// A non-number Chan attribute throws here; out of range indexes are
							// skipped.
							int c = int.Parse(cstr);
							if (c < NumberLinkGroups && c >= 0)
								{
								_linkGroup[c].LoadConfigFromXml(xmlIn);
								}
							}
						}
					} while (!xmlIn.EOF && (xmlIn.Name != "LinkManager" || xmlIn.NodeType != XmlNodeType.EndElement));
				}
			// Consumes the closing tag so the caller continues after this element.
			if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "LinkManager")
				{
				xmlIn.ReadEndElement();
				}
			return ret;
			}

		/// <summary>
		/// Event handler to respond to a new device link..on offline because we are somewhat asynchronous, just go in
		/// and change value
		/// </summary>
		/// <param name="linkGroup"></param>
		private void DalvitraLinkManager_onDevLinkChange_Chan (int linkGroup)
			{
			// When a group turns device linked, each amp channel in it is resynced as if its group
			// had just been set.
			if (_linkGroup[linkGroup].DeviceLink)
				{
				foreach (AmpChannel channel in _ampChannels)
					{
					if (channel.LinkGroup == linkGroup)
						{
						onLinkGroupValueChange(channel);
						}
					}
				}
			}

		internal dspFunc dspfunc_inGroup (int Linkgroup, CalmeVanConstants.DSPFUNCTIONTYPES type)
			{
			dspFunc ret = null;
			// Returns the last match across DSPs, or null.
			if (Linkgroup < _linkGroups)
				{
				foreach (DalvitraDSP dsp in _dsps)
					{
					dspFunc f = dsp.func_inGroup(Linkgroup, type, null);
					if (f != null)
						{
						ret = f;
						}
					}
				}
			return ret;
			}

		internal vcaLevels vca_inGroup (int Linkgroup, ref int retLinkGroup)
			{
			vcaLevels ret = null;
			retLinkGroup = -1;
			foreach (vcaLevels vca in _vcas)
				{
				// Stops at the first VCA found in the group; retLinkGroup gets its index, or -1 if
				// none.
				for (int i = 0; i < vca.numberVCAs && ret == null; i++)
					{
					if (vca.getLinkGroup(i) == Linkgroup)
						{
						ret = vca;
						retLinkGroup = i;
						}
					}
				}
			return ret;
			}

		/// <summary>
		/// name of linkgroup changed event handler, like with the delegate in DalvitraDevice used for linking presets..
		/// </summary>
		/// <param name="chan"></param>
		/// <param name="networkUpdate"></param>
		private void DalvitraLinkManager_onNameChange_Chan (int chan, bool networkUpdate)
			{
			if (_linkGroup[chan].DeviceLink)
				{
				if (onLinkNameChange != null)
					{
					onLinkNameChange(_linkGroup[chan], networkUpdate);
					}
				}
			}

		/// <summary>
		/// Event handler for when an update comes from the linker on the value of the link group or the name.
		/// This is needed because the linker keeps track of all of the linkgroups on all of the devices.
		/// </summary>
		/// <param name="update"></param>
		/// <param name="priority"></param>
		private void DalvitraLinkManager_updateDevice (byte[] update, UpdatePriority priority = UpdatePriority.Normal)
			{
			if (updateDevice != null)
				{
				updateDevice(update, priority);
				}
			}

		/// <summary>
		/// Process any linking related option messages
		/// </summary>
		/// <param name="option"></param>
		internal void processOption (byte[] option)
			{
			try
				{
				// The allowed messages here changed a while back..don't sweat it.
				if (option[0] == 0x08 &&
					option.Length >= 3 &&
					option[2] <= NumberLinkGroups &&
					option[2] > 0)
					{
					_linkGroup[option[2] - 1].processOption(option);
					}
				}
			catch (Exception)
				{ }
			}

		/// <summary>
		/// Get link word(s) for the entire device
		/// </summary>
		/// <param name="options"></param>
		public void deviceGetALLOptions (List<byte[]> options)
			{
			for (int i = 0; i < NumberLinkGroups; i++)
				{
				_linkGroup[i].deviceGetALLOptions(options);
				}
			}
		} // End of DalvitraLinkManager.cs
}
