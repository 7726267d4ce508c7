/*
 * Models one input channel of the device. Property setters update local state, raise UI events
 * and, unless no_device_update is set, send option messages through the updateDevice delegate,
 * while processOption and processOptionCNMap apply the device's replies without sending anything
 * back. Most messages carry an option id, a byte counting the bytes that follow, a routing byte of
 * 1 and the channel number. XML load and save cover name, mute and sub-preset selection. Meter
 * polling is driven by _getMeters and channelGetMeters, whose replies set Level and Clip.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalraZo;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices.NE2424M {
	public class NE2424MInput: DalvitraChannel {
		public event Delegates.delegateUIEvent onReceiveMeter;
		public event Delegates.delegateUIEvent onSourceChange;
		public event Delegates.delegateUIEvent onSubPresetSelectedChange;
		public event Delegates.delegateUIEvent onMapChange;
		/// <summary>
		/// A counter rather than a flag: meters are requested whenever it is above zero, regardless
		/// of base._getMeters.
		/// </summary>
		protected int _forceRequestMeters = 0;

		/// <summary>
		/// When true, the Name and Mute setters change local state only; LoadConfigFromXml raises
		/// it for the duration of a load when SaveToDevice is false.
		/// </summary>
		protected bool no_device_update = false;

		//Background Properties
		protected Delegates.deviceUpdate _updateDevice;
		protected System.Windows.Forms.Form _cntrlWindow;		//stores a reference to the main window

		protected bool _subPresetSelected = false;
		protected CalmeVanConstants.INPUT_SRC _source = CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG;
		protected CalmeVanConstants.SELECTED_INPUT_SRC _currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_ANALOG;

		/// <summary>
		/// setReceiver refuses values above 4 and setSubChannel refuses values of 8 or more, so
		/// these keep their previous value on such input.
		/// </summary>
		protected int _receiver;
		protected int _subChannel;
		protected bool _pttMute;

		public NE2424MInput(int channelNumber, int dspChanNum) {
			this._dspChanNum = dspChanNum;
			this._chanNum = channelNumber;
			// The display name is one-based: channel 0 becomes "Input 1".
			this._name = "Input " + (channelNumber + 1);
		}			

		public Delegates.deviceUpdate updateDevice {
			get { return _updateDevice; }
			set { _updateDevice = value; }
		}

		/// <summary>
		/// Writes a complete document with an Amp_In_Out root wrapping a level-0 channel entry, the
		/// layout LoadConfigFromStream checks for.
		/// </summary>
		public void SaveConfigToStream(System.IO.Stream stream) {
            System.Xml.XmlTextWriter xmlOut = new System.Xml.XmlTextWriter(stream, new System.Text.UTF8Encoding());

            xmlOut.Formatting = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteStartElement("Amp_In_Out");
            SaveConfigToXml(xmlOut, 0);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

		/// <summary>
		/// MoveToContent skips the XML declaration; when the root is not Amp_In_Out the method
		/// returns false without reading the channel entry.
		/// </summary>
		public bool LoadConfigFromStream(System.IO.Stream stream, bool SaveToDevice) {
			bool found = false;
			System.Xml.XmlTextReader xmlIn = new System.Xml.XmlTextReader(stream);

            xmlIn.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Amp_In_Out") {
				LoadConfigFromXml(xmlIn, SaveToDevice);
				found = true;
			}
			return found;
		}

		public void SaveConfigToXml(System.Xml.XmlTextWriter xmlOut, int level) {
			// Levels 0 to 2 always write the entry, level 4 writes it only for a
			// sub-preset-selected channel, and level 3 or anything above 4 writes nothing.
			if ((level < 3) || ((level == 4) && SubPresetSelected)) {
				xmlOut.WriteStartElement("AmpInOut");
				xmlOut.WriteAttributeString("Name", Name);
                xmlOut.WriteAttributeString("Mute", Mute.ToString());
				xmlOut.WriteAttributeString("SubPresetSelected", SubPresetSelected.ToString());
				xmlOut.WriteEndElement();
			}
		}

		public bool LoadConfigFromXml(System.Xml.XmlTextReader xmlIn, bool SaveToDevice) {
            bool found = false;
            xmlIn.Read();
            no_device_update = !SaveToDevice;                   //Determines if updateDevice does anything
            if ((xmlIn.Name == "AmpInOut") || (xmlIn.Name == "InOut")) {        //AmpInOut for old assets, InOut for compat w/ Hound
                found = true;
                string value;
                value = xmlIn.GetAttribute("Name");
                if (value != null) {
                    this.Name = value;
                }
                value = xmlIn.GetAttribute("Mute");
                if (value != null) {
                    this.Mute = bool.Parse(value);
                }
				value = xmlIn.GetAttribute("SubPresetSelected");
				if (value != null) {
					this.SubPresetSelected = bool.Parse(value);
				}
            }
			// Consumes the closing tag when the reader stands on one named AmpInOut or InOut,
			// leaving the reader after this element for the caller.
			if (xmlIn.NodeType == System.Xml.XmlNodeType.EndElement) {			//AmpInOut for old assets, InOut for compat w/ Hound
				if ( (xmlIn.Name == "AmpInOut") || (xmlIn.Name == "InOut")) {
					xmlIn.ReadEndElement();
				}
			}
            // Reset to false at the end rather than restored to its earlier value.
            no_device_update = false;
            return found;
		}

		public override DalvitraChannel.ChannelType channelType {
			get { return DalvitraChannel.ChannelType.Input; }
			
		}

		public int forceMetersRequest {
			get { return _forceRequestMeters;}
			set { _forceRequestMeters = value;}
		}

		public System.Windows.Forms.Form ControlWindow {
			get { return _cntrlWindow; }
			set { _cntrlWindow = value; } //by (has to be by) reference
		}		

		public CalmeVan.Dalvitra_Devices.deviceAccess DeviceAccess {
			get { return _access; }
			set { _access = value; }
		}

		//VISIBLE PROPERTIES
		#region Plugin_UI_BASE
		public override String Name {
			get { return this._name; }
			// base.Name is assigned first so _name already holds the new text when the message is
			// built. The message is 24 bytes: id 0x04, 0x16 (22 bytes follow), routing 0x01,
			// channel, then 20 name bytes; longer names are cut to 20 characters, shorter ones
			// zero-padded, and each char keeps only its low byte. "Mic" gives three bytes followed
			// by 17 zeros.
			set {
				if (this._name != value) {
					base.Name = value;
					if (_updateDevice != null && !no_device_update) {
						char[] charArray = _name.ToCharArray();
						byte[] name_request = new byte[24];
						//set up the options command
						name_request[0] = 0x04;
						name_request[1] = 0x16;
						name_request[2] = 0x01;
						name_request[3] = (byte)this._chanNum;
						//copy the bytes to the buffer..
						for (int i = 0; i < 20; i++) {
							if (i < charArray.Length)
								name_request[i + 4] = (byte)charArray[i];
							else
								name_request[i + 4] = 0;
						}
						this._updateDevice(name_request, UpdatePriority.Normal);
					}
				}
			}
		}

		public override float Level {
			get {
				return base.Level;
			}
			// onReceiveMeter fires before base.Level stores the value, so a handler that reads
			// Level sees the previous reading.
			internal set {
				if (onReceiveMeter != null) onReceiveMeter();
				base.Level = value;
			}
		}

		public override bool Mute {
			get { return base.Mute; }
			// Sends {2, 3, 1, channel, 1 or 0} before storing the value; device replies go
			// straight to base.Mute in processOption, so they do not produce a send.
			set {
				if (base.Mute != value) {
					if (_updateDevice != null && !no_device_update) {
						byte[] muted_request = new byte[5];
						//set up the muted option
						muted_request[0] = 0x02;
						muted_request[1] = 0x03;
						muted_request[2] = 0x01;
						muted_request[3] = (byte)this._chanNum;
						if (value)
							muted_request[4] = 0x01;
						else
							muted_request[4] = 0x00;
						this._updateDevice(muted_request, UpdatePriority.Normal);
					}
					base.Mute = value;
				}
			}
		}

		public bool PTTMute {
			get { return _pttMute; }
			// Set only from device replies; every assignment raises the mute event, even when the
			// value is unchanged.
			protected set {
				_pttMute = value;
				fireMuteEvent();
			}
		}

		public virtual CalmeVanConstants.INPUT_SRC Source {
			get { return _source; }
			// When offline, CurrentSource is derived here: each backup variant maps to the same
			// selected source as its primary (AES and AES with backup to AES3, both network
			// variants to network). Online, CurrentSource changes only through setCurrentSource
			// from replies. The new source is then sent as {24, 3, 1, channel, source}.
			set {
				if (_source != value) {
					if (_access.Offline) {
						switch (value) {
							case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NONE:
								_currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_NONE;
								break;
							case CalmeVanConstants.INPUT_SRC.INPUT_SRC_ANALOG:
								_currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_ANALOG;
								break;
							case CalmeVanConstants.INPUT_SRC.INPUT_SRC_AES:
							case CalmeVanConstants.INPUT_SRC.INPUT_SRC_AES_W_BACKUP:
								_currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_AES3;
								break;

							case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK:
							case CalmeVanConstants.INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP:
								_currentSource = CalmeVanConstants.SELECTED_INPUT_SRC.SELECTED_INPUT_SRC_NETWORK;
								break;
						}
					}
					setSource(value);
					if (_updateDevice!=null)
						_updateDevice(getInputSourceOption());
				}
			}
		}

		protected virtual void setSource(CalmeVanConstants.INPUT_SRC source) {
			_source = source;
			if (onSourceChange != null) onSourceChange();
		}

		public virtual CalmeVanConstants.SELECTED_INPUT_SRC CurrentSource {
			get { return _currentSource; }
		}

		protected virtual void setCurrentSource(CalmeVanConstants.SELECTED_INPUT_SRC selSrc) {
			_currentSource = selSrc;
			if (onSourceChange != null) onSourceChange();
		}

		public override bool SubPresetSelected {
			get { return _subPresetSelected; }
			set {
				_subPresetSelected = value;
				if (onSubPresetSelectedChange != null) onSubPresetSelectedChange();
			}
		}

		public int receiver {
			get { return _receiver; }
		}

		/// <summary>
		/// Accepts any value up to 4, negatives included; an unchanged or refused value raises no
		/// onMapChange.
		/// </summary>
		protected void setReceiver(int value) {
			if (_receiver != value) {
				if (value <= 4) {
					_receiver = value;
					if (onMapChange != null) onMapChange();
				}
			}
		}

		public int subChannel {
			get { return _subChannel; }
		}

		/// <summary>
		/// Accepts any value below 8; an unchanged or refused value raises no onMapChange.
		/// </summary>
		protected void setSubChannel(int value) {
			if (_subChannel != value) {
				if (value < 8) {
					_subChannel = value;
					if (onMapChange != null) onMapChange();
				}
			}
		}

		/// <summary>
		/// Sends only when either value differs. The message is built from the stored fields after
		/// both setters run, so a refused receiver or subchannel goes out as its previous value.
		/// </summary>
		public void mapChannel(int receiver, int subChannel) {
			if (receiver != _receiver ||  subChannel != _subChannel) {
				setReceiver(receiver);
				setSubChannel(subChannel);
				if (updateDevice != null)
					updateDevice(getRxMapOption());
			}
		}

		protected override bool _getMeters { 
			get { return (base._getMeters || _forceRequestMeters>0); } 
		}

		/// <summary>
		/// Five bytes {23, 3, channel, receiver, subchannel} with no routing byte; the subchannel
		/// byte is forced to 0 when the receiver is 0, so receiver 0 with subchannel 5 sends 0.
		/// </summary>
		private byte[] getRxMapOption() {
			byte[] mapChannel = new byte[5];
			mapChannel[0] = 23;
			mapChannel[1] = 3;
			mapChannel[2] = (byte)ChannelNumber;
			mapChannel[3] = (byte)_receiver;
			if (_receiver == 0) {
				mapChannel[4] = 0;
			}
			else {
				mapChannel[4] = (byte)_subChannel;
			}
			return mapChannel;
		}

		public bool hasMetersToGet() {
			return _getMeters;
		}

		/// <summary>
		/// Adds one request {136, 3, 1, channel, 0} per poll while meters are wanted; the reply is
		/// handled in processOption under id 136.
		/// </summary>
		public virtual void channelGetMeters(List<byte[]> options) {
			if (_getMeters) {
				byte[] levelRequest = new byte[5];
				levelRequest[0] = 136;
				levelRequest[1] = 3;
				levelRequest[2] = 1;
				levelRequest[3] = (byte)_chanNum;
				levelRequest[4] = 0;							// fetch options
				options.Add(levelRequest);
			}
		}

		private byte[] getInputSourceOption() {
			byte[] inputSource = new byte[] {24, 3, 1, (byte)_chanNum, (byte)_source};
			return inputSource;
		}

		/// <summary>
		/// Goes through the Level setter, so clearing also raises onReceiveMeter.
		/// </summary>
		public virtual void clearMeters() {
			Level = -90;
			Clip = false;
		}

		/// <summary>
		/// The channel is matched on byte 2 and no routing byte is checked; the subchannel is
		/// applied before the receiver, each through its own range check.
		/// </summary>
		public void processOptionCNMap(byte[] option) {
			if(option[0] == 23 && option.Length >= 5) {
				if(option[2] == (byte)ChannelNumber) {
					setSubChannel(option[4]);
					setReceiver(option[3]);
				}
			}
		}

		public void processOption(byte[] option) {
			// Id 64 skips the routing and channel test, and Level takes the raw byte value with no
			// conversion.
			if (option[0] == 64 && option.Length >= 6) {		// From multicast store
				Clip = option[4]!=0;
				Level = option[5];
            }
			else if (option.Length >= 4 && option[2] == 1 && option[3] == (byte)this._chanNum) {
				switch (option[0]) {
					case 24:
						if (option.Length >= 5) {
							// The device byte is cast straight to the enum; an optional sixth byte
							// updates the currently selected source.
							setSource((CalmeVanConstants.INPUT_SRC)option[4]);
							if (option.Length >= 6) {
								setCurrentSource((CalmeVanConstants.SELECTED_INPUT_SRC)option[5]);
							}
						}
						break;
					case 136:
						if (option.Length >= 10) {
							Clip = (option[5] != 0);
							// Byte 4 picks the format. With 0, bytes 6 to 9 hold a linear float
							// converted to 20·log10(v) + 20, so v = 1.0 gives 20, v = 0.1 gives 0,
							// and v = 0 is mapped to -80 instead of taking the log. With 1, byte 9
							// is used directly as the level.
							switch (option[4]) {
								case 0:							//Float
									float value = floatExtended.fromByteArray(new byte[] { option[6], option[7], option[8], option[9] }, 0);
									this.Level = value == 0 ? -80 : (float)(20 * Math.Log10(value) + 20);
									break;
								case 1:							//dB			//Non-motorized Faders only give a dB request.
									this.Level = option[9];
									break;
							}
						}
						break;
					case 2:
						if (option.Length >= 5) {
							// Writes base.Mute so no mute message is sent back; a reply without a
							// sixth byte clears PTTMute.
							base.Mute = option[4] > 0;
						}
						if (option.Length >= 6) {
							PTTMute = option[5] > 0;
						}
						else
						{
							PTTMute = false;
						}
						break;
					case 4:
						// Reads option[1] − 2 characters from byte 4 (a length byte of 22 gives 20
						// characters), then trims whitespace and NUL padding.
						if (option.Length >= 24) {
							String value = "";
							for (int i = 0; i < (option[1] - 2); i++) {
								value += Char.ToString((char)option[4 + i]);
							}
							base.Name = value.Trim().Trim(new char[1]);
						}
						break;
				}
			}
		}

		public virtual void deviceGetALLSubPresetOptions(List<byte[]> options) {
			if (_subPresetSelected) {
				deviceGetALLOptions(options);
			}
		}

		/// <summary>
		/// Each request is {id, 2, 1, channel} except the map request, which has no routing byte:
		/// {23, 1, channel}.
		/// </summary>
		public virtual void deviceGetALLOptions(List<byte[]> options) {
			options.Add(new byte[] { 04, 2, 1, (byte)_chanNum });		//Channel name

			options.Add(new byte[] { 02, 2, 1, (byte)_chanNum });		//Channel mute
			options.Add(new byte[] { 23, 1, (byte)this._chanNum });		//Map Channel
			options.Add(new byte[] { 24, 2, 1, (byte)this._chanNum });	//Input Source
		}
		#endregion
	}
}
