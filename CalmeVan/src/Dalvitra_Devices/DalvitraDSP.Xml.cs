/*
 * Tracks which DSP functions sit in which processing slot of each channel, builds the six-byte
 * messages that place or clear a function in a slot, and saves or loads per-channel function
 * settings as XML. Slot changes look at the `_blocks` grid (channel by slot), queue placement
 * messages, then call `updateBlocks` and hand the batch to the update delegates. Saving writes one
 * `DSPDSP` element whose attributes hold the per-channel bypass state, followed by one child
 * element per supported function per channel. Loading reads that element back, applies bypass, and
 * dispatches each child by element name to the matching per-channel function object. While a load
 * runs, `no_device_update` is set from `SaveToDevice`, which silences the message senders in this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Text;

using CalmeVan.Dalvitra_Devices.DSP_Functions;

using ImageLibrary;

namespace CalmeVan.Dalvitra_Devices
{
	public abstract partial class DalvitraDSP{
		/// <summary>
		/// Read-only capability flags. The save and load routines below test the backing fields
		/// directly, not these properties.
		/// </summary>
		public bool matrix4Supported{
			get {return _matrix4Supported;}
		}
		
		public bool vcaLevelSupported{
			get {return _vcaLevelSupported;}
		}
		
		public bool remoteGainSupported{
			get {return _remoteGainSupported;}
		}
		
		public bool wr5AttenSupported {
			get {return _wr5AttenSupported;}
		}
		
		/// <summary>
		/// True when neither the HPF nor the LPF function of the channel has a slot assigned (block
		/// -1). The crossover checks use it to require that the extra channels a crossover takes
		/// over have no pass filters placed yet.
		/// </summary>
		private bool NoExistingXPassFilterOnChannel(int channel) {
			return getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.HPF).block == -1 
				&& getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF).block == -1;
		}
		
		/// <summary>
		/// A two-way crossover on a channel also uses the next channel. The bound check comes first
		/// so that `_2WayCrossSupported` and channel + 1 are only touched when channel + 1 exists:
		/// with MAXCHANNEL 8, channel 6 passes (6 &lt; 7) and checks channel 7, while channel 7
		/// fails at once.
		/// </summary>
		public bool isCrossover2WaySupported(int channel) {
			return channel < MAXCHANNEL -1 && _hpfSupported && _lpfSupported && _2WayCrossSupported[channel] && NoExistingXPassFilterOnChannel(channel + 1);
		}
		/// <summary>
		/// Same rule as the two-way check, stretched over channels + 1 and + 2; with MAXCHANNEL 8
		/// the highest accepted channel is 5.
		/// </summary>
		public bool isCrossover3WaySupported(int channel) {
			return channel < MAXCHANNEL -2 && _hpfSupported && _lpfSupported && _3WayCrossSupported[channel] && NoExistingXPassFilterOnChannel(channel + 1)  
				&& NoExistingXPassFilterOnChannel(channel + 2);
		}
		/// <summary>
		/// Four-way version, covering channels + 1 to + 3; with MAXCHANNEL 8 the highest accepted
		/// channel is 4.
		/// </summary>
		public bool isCrossover4WaySupported(int channel) {
			return channel < MAXCHANNEL -3 && _hpfSupported && _lpfSupported && _4WayCrossSupported[channel] && NoExistingXPassFilterOnChannel(channel + 1) 
				&& NoExistingXPassFilterOnChannel(channel + 2)	&& NoExistingXPassFilterOnChannel(channel + 3);
		}
		/// <summary>
		/// Both ranges are inclusive and must lie inside the grid with start &lt;= end; any bad
		/// bound gives false instead of throwing. For example, channels 2..2 with blocks 0..3 test
		/// four cells, and the result is true only if all four are null.
		/// </summary>
		public bool areSlotsClear(int startChannel, int endChannel, int startBlock, int endBlock) {
			if (startChannel < 0 || startChannel > endChannel || startChannel > MAXCHANNEL - 1 
				|| endChannel < 0 || endChannel > MAXCHANNEL - 1 
				|| startBlock < 0 || startBlock > endBlock || startBlock > MAXSLOT - 1 
				|| endBlock < 0 || endBlock > MAXSLOT - 1)
				return false;
			for (int chan = startChannel; chan <= endChannel; ++chan) {
				for (int block = startBlock; block <= endBlock; ++block) {
					if (_blocks[chan, block] != null)
						return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Moves the function of the given type to a slot, or removes it when block is -1.
		/// Placement messages are collected and sent as one batch; a removal is sent at once by
		/// itself.
		/// </summary>
		private void DalvitraDSP_blockChange(int channel, CalmeVanConstants.DSPFUNCTIONTYPES funcType, int block) {
			List<byte[]> updates = new List<byte[]>();
			
			// A function of a different type that already sits in the target slot is evicted: its
			// block becomes -1, so it no longer claims a slot.
			if(block != -1) {
				DSP_Functions.dspFunc moveFunc = _blocks[channel, block];
				if(moveFunc != null && moveFunc.type != funcType) {
					moveFunc.block = -1;
				}
				// This runs before `updateBlocks`, so `_blocks` still shows the old layout. The
				// first slot holding this function type gets a message with function code 0 for
				// that slot. That message is queued ahead of the new placement, so the device sees
				// the old position cleared before the new one is set.
				for(int i = 0; i < MAXSLOT; ++i) {
					moveFunc = _blocks[channel, i];
					if(moveFunc != null && moveFunc.type == funcType) {
						updates.Add(getBlockOption(0, i, channel));
						break;
					}
				}
				// Places the function at its new slot; the function type's numeric value is the
				// code in the message's last byte.
				updates.Add(getBlockOption((byte)funcType, block, channel));
			}
			else {
				// Removal sends a single message with block -1, which `getBlockOption` turns into
				// slot 0xFF.
				sendClearBlockMessage(channel, funcType, UpdatePriority.Highest);
			}
			updateBlocks();
			// Nothing is sent while a load suppresses device updates; the queued list goes through
			// the list-sending delegate, which may itself be null.
			if(!no_device_update && _sendUpdate != null) {
				_sendUpdates?.Invoke(updates);
			}
			// With no device connected, the function's values are reset locally, since no device
			// reply will set them.
			if(_deviceAccess.Offline) {
				getFunction(channel, funcType).resetValues();
			}
		}
		/// <summary>
		/// Sends one clear message at highest priority for each occupied cell of the grid.
		/// `_blocks` itself is left as is; this method only sends messages.
		/// </summary>
		public void clearAllBlocks() {
			for(int chan = 0; chan < MAXCHANNEL; ++chan) {
				for(int block = 0; block < MAXSLOT; ++block) {
					DSP_Functions.dspFunc func = _blocks[chan, block];
					if(func != null) {
						sendClearBlockMessage(chan, func.type, UpdatePriority.Highest);
					}
				}
			}
		}

		/// <summary>
		/// Sends nothing when device updates are suppressed or no single-message sender is set.
		/// </summary>
		public void sendClearBlockMessage(int channel, CalmeVanConstants.DSPFUNCTIONTYPES funcType, UpdatePriority priority=UpdatePriority.Highest) {
			if (!no_device_update && _sendUpdate != null)
				_sendUpdate(getBlockOption((byte)funcType, -1, channel), priority);
		}
	
	
		/// <summary>
		/// Builds a six-byte block message: two fixed leading bytes, the channel type from
		/// `dspChanType`, the device-side channel number, the slot, and the function code.
		/// </summary>
		protected virtual byte[] getBlockOption(byte func, int block, int channel) {
			byte[] message = new byte[6];
			message[0] = 0x84;
			message[1] = 0x04;
			message[2] = (byte)dspChanType(channel);
			// Channel type 0 numbers its channels after the input channels. For example, if
			// NUM_INPUT_CHANNELS is 4 and `_startChanNum` is 1, channel 5 becomes 5 - 4 + 1 = 2,
			// while any other type would make it 6. The byte cast keeps only the low eight bits.
			if(message[2] == 0) {
				message[3] = (byte)(channel - NUM_INPUT_CHANNELS + _startChanNum);
			}
			else {
				message[3] = (byte)(channel + _startChanNum);
			}
	
			// A negative block, as used for removal, is sent as slot 0xFF; other values are cast
			// to a byte.
			if(block >= 0) {
				message[4] = (byte)block;
			}
			else {
				message[4] = 0xFF;
			}
			message[5] = func;
			
			return message;
		}


        /// <summary>
        /// Passes a fixed label string to `calcCycles` when the cycle count changes.
        /// </summary>
        private void DalvitraDSP_onCycleCountChange() {
			calcCycles("DSPDSP_onCycleCountChange");        	
        }
        /// <summary>
        /// Method to save the current configuration of the DSP to an XML file
        /// </summary>
        /// <param name="stream">Stream to store the configuration data in</param>
        /// <param name="encoding">The encoding used to write to the stream</param>
        public void SaveConfigToStream(Stream stream, Encoding encoding) {
			// The writer is flushed at the end but never closed, so the caller's stream stays open
			// after the call.
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			
			// Use automatic indenting for readability
			xmlOut.Formatting = Formatting.Indented;
			
			xmlOut.WriteStartDocument();
			xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
			
			// Wraps the whole configuration in a `DSP_DSP` root. Level 0 is below 3, so every
			// channel, every supported function and the input type are written.
			xmlOut.WriteStartElement("DSP_DSP");
			this.SaveConfigToXml(xmlOut, 0);
			xmlOut.WriteEndElement();
			
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

		
		/// <summary>
		/// Writes the same root element as a full save, but with no header comments and with only
		/// one channel's settings inside it.
		/// </summary>
		public virtual void CopyChannelToStream(Stream stream, Encoding encoding, int channel) {
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			
			// Use automatic indenting for readability
			xmlOut.Formatting = Formatting.Indented;
			
			xmlOut.WriteStartDocument();
			xmlOut.WriteStartElement("DSP_DSP");
			this.SaveChannelToXml(xmlOut, channel);
			xmlOut.WriteEndElement();
			
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}
		
		public virtual void SaveChannelToXml(XmlTextWriter xmlOut, int channel) {
			// A channel at or past MAXCHANNEL writes nothing at all, not even an empty element.
			if (channel >= MAXCHANNEL)
				return;
			
			xmlOut.WriteStartElement("DSPDSP");
			// The attribute name carries the source channel number. `LoadChannelFromXml` scans
			// every channel number for it, which lets the data be pasted onto a different channel.
			// Unlike `SaveConfigToXml`, this method writes no mixer element and no
			// SubPresetSelected attribute.
			xmlOut.WriteAttributeString("DSPBypassChan" + channel, _channelDSPBypassed[channel].ToString());
			if(_ancSupported) {
				xmlOut.WriteStartElement("DSP_ANC");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_anc[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_clipLimSupported) {
				xmlOut.WriteStartElement("DSP_Clip_Limiter");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_clipLim[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_limiterSupported) {
				xmlOut.WriteStartElement("DSP_Limiter");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_limiter[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_gateSupported) {
				xmlOut.WriteStartElement("DSP_Gate");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_gate[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_geq28Supported) {
				xmlOut.WriteStartElement("DSP_GEQ28");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_geq28[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_geq31Supported) {
				xmlOut.WriteStartElement("DSP_GEQ31");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_geq31[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_gainSupported) {
				xmlOut.WriteStartElement("DSP_Gain");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_gain[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_hpfSupported) {
				xmlOut.WriteStartElement("DSP_HPF");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_hpfFunc[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_lpfSupported) {
				xmlOut.WriteStartElement("DSP_LPF");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_lpfFunc[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_sigGenSupported) {
				xmlOut.WriteStartElement("DSP_SIG_GEN");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_sigGen[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_peq15Supported) {
				xmlOut.WriteStartElement("DSP_PEQ15");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_peq15[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_peq10Supported) {
				xmlOut.WriteStartElement("DSP_PEQ10");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_peq10[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_peq6Supported) {
				xmlOut.WriteStartElement("DSP_PEQ6");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_peq6[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_peq4Supported) {
				xmlOut.WriteStartElement("DSP_PEQ4");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_peq4[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_peq2Supported) {
				xmlOut.WriteStartElement("DSP_PEQ2");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_peq2[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_delayShortSupported) {
				xmlOut.WriteStartElement("DSP_DELAY_SHORT");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_delayBase[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_delayLongSupported) {
				xmlOut.WriteStartElement("DSP_DELAY_LONG");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_delayExtra[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_meterSupported) {
				xmlOut.WriteStartElement("DSP_METER");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_meter[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_remoteGainSupported) {
				xmlOut.WriteStartElement("DSP_REMOTE_GAIN");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_remoteGain[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_autoLevSupported) {
				xmlOut.WriteStartElement("DSP_AUTOLEVELER");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_autoLev[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_wr5AttenSupported) {
				xmlOut.WriteStartElement("DSP_WR5_ATTEN");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_wr5Atten[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_duckerSupported) {
				xmlOut.WriteStartElement("DSP_DUCKER");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_ducker[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_preampSupported) {
				xmlOut.WriteStartElement("DSP_PREAMP");
					xmlOut.WriteAttributeString("Chan", channel.ToString());						
					_preamp[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_fbsSupported) {
				xmlOut.WriteStartElement("DSP_FBS");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_fbs[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			if(_firSupported) {
				xmlOut.WriteStartElement("DSP_FIR");
				xmlOut.WriteAttributeString("Chan", channel.ToString());					
					_fir[channel].SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			
			// Closes the `DSPDSP` element opened at the start of the method.
			xmlOut.WriteEndElement();
		}

		/// <summary>
		/// Writes one function's element with its channel and sub-preset flag.
		/// </summary>
		private void SaveDSPFuncToXml(XmlTextWriter xmlOut, int level, DSP_Functions.dspFunc dsp, string name, int channel) {
			// `&&` binds tighter than `||`, so the element is written for any level below 3, or at
			// level 4 only when this function is marked for the sub-preset. Level 3 writes no
			// function elements.
			if (level < 3 || level == 4 && dsp.SubPresetSelected) {
				xmlOut.WriteStartElement(name);
				xmlOut.WriteAttributeString("Chan", channel.ToString());
				xmlOut.WriteAttributeString("SubPresetSelected", dsp.SubPresetSelected.ToString());
				dsp.SaveConfigToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
		}

        /// <summary>
        /// Method to save the current configuration of the DSP to an XML file
        /// </summary>
        /// <param name="xmlOut">(in/out) XML stream to save the config into</param>
		public virtual void SaveConfigToXml(XmlTextWriter xmlOut, int level) {
			// don't save out subpreset data if the device doesn't support subpresets
			if (level == 4 && !SubPresetsSupported)
				return;
			
            // When the level-4 early return fires, not even this element is written.
            xmlOut.WriteStartElement("DSPDSP");
			// The input type is stored only in full saves (level below 3).
			if (level < 3) {
				xmlOut.WriteAttributeString("inputType", ((int)_inputType).ToString());
			}
			
			// All channel attributes are written in this first loop, before any child element.
			// XmlTextWriter only accepts attributes before the element's content starts, so the
			// loops cannot be merged. For example, at level 4 with only channel 2 selected, only
			// DSPBypassChan2 and SubPresetSelectedChan2 are written.
			for (int i = 0; i < MAXCHANNEL; i++) {
				bool subPresetSelected = this._subPresetSupported && this._getSubPresetChanSelectedFunc != null && this._getSubPresetChanSelectedFunc(i);
				
				// Channel selection here comes from the delegate, while `SaveDSPFuncToXml` filters
				// each function on its own SubPresetSelected flag.
				if (level < 3 || ((level == 4) && subPresetSelected)) {
					xmlOut.WriteAttributeString("DSPBypassChan" + i, _channelDSPBypassed[i].ToString());
					xmlOut.WriteAttributeString("SubPresetSelectedChan" + i, subPresetSelected.ToString());
				}
			}
			
			// Function elements are grouped by channel: every supported function of channel 0,
			// then channel 1, and so on.
			for (int chan = 0; chan < MAXCHANNEL; chan++) {
				if(_ancSupported) {
					SaveDSPFuncToXml(xmlOut, level, _anc[chan], "DSP_ANC", chan);
				} 
				
				if(_limiterSupported) {
					SaveDSPFuncToXml(xmlOut, level, _limiter[chan], "DSP_Limiter", chan);
				} 
				
				if(_clipLimSupported) {
					SaveDSPFuncToXml(xmlOut, level, _clipLim[chan], "DSP_Clip_Limiter", chan);
				}
				
				if(_gateSupported) {
					SaveDSPFuncToXml(xmlOut, level, _gate[chan], "DSP_Gate", chan);
				}
				
				if(_geq28Supported) {
					SaveDSPFuncToXml(xmlOut, level, _geq28[chan], "DSP_GEQ28", chan);
				} 
				
				if(_geq31Supported) {
					SaveDSPFuncToXml(xmlOut, level, _geq31[chan], "DSP_GEQ31", chan);
				} 
				
				if(_gainSupported) {
					SaveDSPFuncToXml(xmlOut, level, _gain[chan], "DSP_Gain", chan);
				} 
				
				if(_hpfSupported) {
					SaveDSPFuncToXml(xmlOut, level, _hpfFunc[chan], "DSP_HPF", chan);
				} 
				
				if(_lpfSupported) {
					SaveDSPFuncToXml(xmlOut, level, _lpfFunc[chan], "DSP_LPF", chan);
				} 
				
				if(_sigGenSupported) {
					SaveDSPFuncToXml(xmlOut, level, _sigGen[chan], "DSP_SIG_GEN", chan);
				} 
				
				if(_peq15Supported) {
					SaveDSPFuncToXml(xmlOut, level, _peq15[chan], "DSP_PEQ15", chan);
				} 
				
				if(_peq10Supported) {
					SaveDSPFuncToXml(xmlOut, level, _peq10[chan], "DSP_PEQ10", chan);
				} 
				
				if(_peq6Supported) {
					SaveDSPFuncToXml(xmlOut, level, _peq6[chan], "DSP_PEQ6", chan);
				} 
				
				if(_peq4Supported) {
					SaveDSPFuncToXml(xmlOut, level, _peq4[chan], "DSP_PEQ4", chan);
				} 
				
				if(_peq2Supported) {
					SaveDSPFuncToXml(xmlOut, level, _peq2[chan], "DSP_PEQ2", chan);
				} 
				
				if(_delayShortSupported) {
					SaveDSPFuncToXml(xmlOut, level, _delayBase[chan], "DSP_DELAY_SHORT", chan);
				} 
				
				if(_delayLongSupported) {
					SaveDSPFuncToXml(xmlOut, level, _delayExtra[chan], "DSP_DELAY_LONG", chan);
				} 
				
				if(_meterSupported) {
					SaveDSPFuncToXml(xmlOut, level, _meter[chan], "DSP_METER", chan);
				} 
				
				// Both mixer tags take their data from the same `_mixer` entry; which tag appears
				// depends on the flags, and with both flag groups set the entry is written under
				// each name.
				if(_mixer2inSupported || _matrix4Supported || _mixer20Supported) {
					SaveDSPFuncToXml(xmlOut, level, _mixer[chan], "DSP_MIXER", chan);
				} 
				
				if(_mixer8Supported) {
					SaveDSPFuncToXml(xmlOut, level, _mixer[chan], "DSP_MIXER8", chan);
				} 
				
				if(_remoteGainSupported) {
					SaveDSPFuncToXml(xmlOut, level, _remoteGain[chan], "DSP_REMOTE_GAIN", chan);
				} 
				
				if(_autoLevSupported) {
					SaveDSPFuncToXml(xmlOut, level, _autoLev[chan], "DSP_AUTOLEVELER", chan);
				} 
				
				if(_wr5AttenSupported) {
					SaveDSPFuncToXml(xmlOut, level, _wr5Atten[chan], "DSP_WR5_ATTEN", chan);
				} 
				
				if(_duckerSupported) {
					SaveDSPFuncToXml(xmlOut, level, _ducker[chan], "DSP_DUCKER", chan);
				} 
				
				if(_preampSupported) {
					SaveDSPFuncToXml(xmlOut, level, _preamp[chan], "DSP_PREAMP", chan);
				} 
				
				if(_fbsSupported) {
					SaveDSPFuncToXml(xmlOut, level, _fbs[chan], "DSP_FBS", chan);
				} 
				
				if(_firSupported) {
					SaveDSPFuncToXml(xmlOut, level, _fir[chan], "DSP_FIR", chan);
				}
			}
			xmlOut.WriteEndElement();
		
		}
		/// <summary>
		/// loads the next DSP configuration in an XML file
		/// </summary>
		/// <param name="xmlIn">(in/out) the XML file reader</param>
		/// <param name="SaveToDevice">Save changes to the remote device.</param>
		/// <returns>True if the load succeeded.</returns>
		public bool LoadNextDSPConfigFromXML(XmlTextReader xmlIn, int channel, bool SaveToDevice) {
			// Dispatches on the name of the reader's current node. A name for an unsupported
			// function, or any unknown name, returns true without reading anything.
			bool retVal = true;
			// The result is used by `LoadChannelFromXml` as its read flag. A false result makes
			// that loop skip its next Read and dispatch again on whatever node the function loader
			// left the reader on.
			switch(xmlIn.Name) {
				case "DSP_Clip_Limiter":
					if(_clipLimSupported)
						retVal = _clipLim[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_ANC":
					if(_ancSupported)
						retVal = _anc[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_Limiter":
					if(_limiterSupported)
						retVal = _limiter[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_MIXER":
					if(_mixer2inSupported || _matrix4Supported || _mixer20Supported)
						retVal = _mixer[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_MIXER8":
					if(_mixer8Supported)
						retVal = _mixer[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_Gate":
					if(_gateSupported)
						retVal = _gate[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_GEQ28":
					if(_geq28Supported)
						retVal = _geq28[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_GEQ31":
					if(_geq31Supported)
						retVal = _geq31[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_Gain":
					if(_gainSupported)
						retVal = _gain[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_LPF":
					if(_lpfSupported)
						retVal = _lpfFunc[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_HPF":
					if(_hpfSupported)
						retVal = _hpfFunc[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_PEQ15":
					if(_peq15Supported)
						retVal = _peq15[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_PEQ10":
					if(_peq10Supported)
						retVal = _peq10[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_PEQ6":
					if(_peq6Supported)
						retVal = _peq6[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_PEQ4":
					if(_peq4Supported)
						retVal = _peq4[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_PEQ2":
					if(_peq2Supported)
						retVal = _peq2[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_DELAY_SHORT":
					if(_delayShortSupported)
						retVal = _delayBase[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_DELAY_LONG":
					if(_delayLongSupported)
						retVal = _delayExtra[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_METER":
					if(_meterSupported)
						retVal = _meter[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_SIG_GEN":
					if(_sigGenSupported)
						retVal = _sigGen[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_REMOTE_GAIN":
					if(_remoteGainSupported)
						retVal = _remoteGain[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_AUTOLEVELER":
					if(_autoLevSupported)
						retVal = _autoLev[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_WR5_ATTEN":
					if(_wr5AttenSupported)
						retVal = _wr5Atten[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_DUCKER":
					if(_duckerSupported)
						retVal = _ducker[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_PREAMP":
					if(_preampSupported)
						retVal = _preamp[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_FBS":
					if(_fbsSupported)
						retVal = _fbs[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				case "DSP_FIR":
					if(_firSupported)
						retVal = _fir[channel].LoadConfigFromXml(xmlIn, SaveToDevice);
					break;
				// Any node name without a case here is skipped and reported as success.
				default:
					retVal = true;
					break;
			}
			return retVal;
		}
		
		/// <summary>
		/// Method to load a channel's DSP configuration from an XML file
		/// </summary>
		/// <param name="xmlIn">XML file reader object</param>
		/// <param name="SaveToDevice">Save the configuration to the remote device (true/false)</param>
		public bool LoadChannelFromXml(XmlTextReader xmlIn, bool SaveToDevice, int channel) {
			// The result stays false unless the first node read is a `DSPDSP` element.
			bool retVal = false;
			bool read = true;
			// Advances exactly one node, so the caller must leave the reader just before the
			// `DSPDSP` element.
			xmlIn.Read();
			// Setting this silences the block-message senders for the whole load when
			// `SaveToDevice` is false. Both flags are set back to false before returning.
			no_device_update = !SaveToDevice;
			_noWarnings = true;
			
			if (xmlIn.Name == "DSPDSP") {
				retVal = true;
				
				// Every possible bypass attribute name is tried, but the value is always applied
				// to the target channel. For example, data copied from channel 3 carries
				// DSPBypassChan3, and loading it for channel 5 sets the bypass of channel 5.
				// Boolean.Parse accepts True or False in any letter case and throws
				// FormatException on anything else.
				for (int i = 0; i < MAXCHANNEL; ++i) {
					string tmp = xmlIn.GetAttribute("DSPBypassChan" + i);
					if(tmp != null) {
						setChannelDSPBypass(channel, Boolean.Parse(tmp));
					}
				}
				
				// Reads and dispatches nodes until the closing `DSPDSP` tag or the end of the
				// input. The do-while form makes at least one child node get dispatched.
				do {
					if(read) xmlIn.Read();
					read = LoadNextDSPConfigFromXML(xmlIn, channel, SaveToDevice);
				} while (!xmlIn.EOF && (xmlIn.Name != "DSPDSP" || xmlIn.NodeType != XmlNodeType.EndElement));
			}
			// Consumes a closing `inputDSP` tag if the reader stopped on one, so the caller
			// continues after it.
			if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "inputDSP") {
				xmlIn.ReadEndElement();
			}
			// Called after the load whether or not a `DSPDSP` element was found.
			samplingFreqChange();
			no_device_update = false;
			_noWarnings = false;
			return retVal;
		}

        /// <summary>
        /// Loads the DSP configuration from the XML data
        /// </summary>
        /// <param name="xmlIn">XML data to load configuration from</param>
		public virtual bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice) {
			// Delegates to the four-argument overload with both extra flags false.
			return LoadConfigFromXml(xmlIn, SaveToDevice, false, false);
		}
	}
}
