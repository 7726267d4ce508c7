/*
 * Models a 20-input mixer block with a gain, mute and enable setting per input. getFuncParamOption
 * packs these settings into a 65-byte command for the device. processOption decodes the same
 * layout when the device reports it, and also handles a presence flag with per-input attenuation
 * offsets. Saving and loading share one XML element layout. After a load, one parameter update is
 * sent when SaveToDevice is true. compare checks another block input by input.
 */
using System;
using CalmeVan;
using System.Drawing;
using System.Xml;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using GalraZo;


using System.Text;


namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
	public class mixer20inFunc : mixerFunc
	{
			public const int MIXER_INPUTS = 20;	//PR03266


			public mixer20inFunc(DalvitraDSP dsp) : base(MIXER_INPUTS, dsp)
			{
				_supportsBypass = false;
			}

		public override string ShortName()
		{
			return "MIX20";
		}

		internal override void processOption(byte[] option)
		{
			// The five-byte header holds the channel type at index 2, the channel at index 3 and
			// the command at index 4. Shorter options are ignored, and so are options for another
			// channel or channel type.
			if (option.Length < 5)
				return;
			//if this is not for me return
			if (option[3] != _io_channel || (byte)option[2] != (byte)ChannelType)
				return;

			switch (option[4])
			{
				//new  function block multi parameter from endpoint
				case 0x13:
					// Command 0x13 carries three bytes per input after the header, so 5 + 3*20 =
					// 65 bytes are required. For example, input 2 reads its gain from bytes 11 and
					// 12 and its flags from byte 13, where bit 0 means muted and bit 1 means
					// disabled.
					if (option.Length < (5 + 3*MIXER_INPUTS))
						return;
					for (int i = 0; i < MIXER_INPUTS; i++)
					{
						setInputdBGain(i,GalraZo.DalvitraMath.dBFromBytes(option[5 + 3 * i], option[6 + 3 * i]), true);
						setInputMute(i, ((option[7 + 3 * i] & 0x01) > 0), true);
						setInputEnable(i, ((option[7 + 3 * i] & 0x02) == 0), true);

					}
					break;
				
					case 0x72:	//NG0269
						// Command 0x72 needs at least 24 bytes. A nonzero byte 5 sets the presence
						// flag, and bytes 6 onward are halved into offsets, so a byte of 7 gives
						// 3.5. The loop also stops at the end of the option: a 24-byte option sets
						// only inputs 0 to 17, and all 20 inputs need 26 bytes.
						if (option.Length >= (5 + 18 + 1)) {
							setRD16MPresent (option [5] != 0);

							for (int fnPost = 0; fnPost < MIXER_INPUTS && (6 + fnPost) < option.Length; fnPost++) {
								setInputAttenOffset (fnPost, (float)(option [6 + fnPost])/2);
							}
						}
						break;
					
					default:
					break;
			}
			
		}
		

		//===============================================================================
		// build byte stream for driver
		//===============================================================================
		internal override Byte[] getFuncParamOption()
		{
			byte[] returnString;

			returnString = new byte[65];
			returnString[0] = 0x81;
			// 63 is the buffer length minus the two leading bytes.
			returnString[1] = 63;
			returnString[2] = (byte)this.ChannelType;
			returnString[3] = (byte)IO_channel;
			returnString[4] = 0x13;//Set input Gain
			

			// PR1830 need to set at least one byte, as the gain is 200dB
			//        which was impossible to set.
			for (int i = 0; i < MIXER_INPUTS; i++)
			{
				//-50.0 to -200dB
				if (_inputGain[i] < -50F)
				{
					// Gains below -50 dB are sent as 0x00 0x00 rather than encoded.
					returnString[5 + 3 * i] = (byte)0x00;
					returnString[6 + 3 * i] = (byte)0x00;
				}
				else
				{
					// Other gains are sent in tenths of a dB offset by COM0DB, high byte first.
					// For example, -6.5 dB becomes COM0DB - 65, split as value / 256 and value %
					// 256, while 0 dB sends COM0DB itself.
					returnString[5 + 3 * i] = (byte)(((int)(_inputGain[i] * 10F) + COM0DB) / 256);
					returnString[6 + 3 * i] = (byte)(((int)(_inputGain[i] * 10F) + COM0DB) % 256);
				}
				if (_inputMute[i])
					returnString[7 + 3 * i] = 0x01;
				else
					returnString[7 + 3 * i] = 0x00;
				// The 0x02 bit marks a disabled input, the same bit processOption reads back as
				// bit 1.
				if (!_inputEnable[i])
					returnString[7 + 3 * i] += 0x02;
			}

			return returnString;
		}


		
		//============================================================
		//Printer handleing
		//============================================================
		public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
		{
			Graphics pg = ev.Graphics;
			Brush pb = new SolidBrush(Color.Black);
			// A 5-point font with a 6-unit row step fits the header and 20 rows in about 126
			// units. Input i prints at vOffset + 6*(2+i) and is numbered from 1.
			Font pf = new Font("Times New Roman", 5, FontStyle.Regular);

			int vAct;

			pg.DrawString("Mixer:", pf, pb, (float)hOffset + 16, (float)vOffset);

			vAct = 6;

			pg.DrawString("Input Channel     Enabled           Muted                       Level:", pf, pb, (float)hOffset + 10, (float)(vOffset + vAct));

			for (int i = 0; i < this.numChannels; i++)
			{
				pg.DrawString((i + 1).ToString(), pf, pb, (float)hOffset + 18, (float)(vOffset + vAct * (2 + i)));
				if (_inputEnable[i])
					pg.DrawString("Enabled", pf, pb, (float)hOffset + 60, (float)(vOffset + vAct * (2 + i)));
				else
					pg.DrawString("Disabled", pf, pb, (float)hOffset + 60, (float)(vOffset + vAct * (2 + i)));
				if (_inputMute[i])
					pg.DrawString("Muted", pf, pb, (float)hOffset + 100, (float)(vOffset + vAct * (2 + i)));
				else
					pg.DrawString("Not Muted", pf, pb, (float)hOffset + 100, (float)(vOffset + vAct * (2 + i)));
				pg.DrawString(this._inputGain[i].ToString() + "dB", pf, pb, (float)hOffset + 180, (float)(vOffset + vAct * (2 + i)));
			}
			pb.Dispose();
			pf.Dispose();
		}

		public override void SaveConfigToStream(Stream stream, Encoding encoding)
		{
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			xmlOut.Formatting = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
			xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
			// The root here and the child in SaveToXml use the Mixer_8in and Mixer8in names that
			// the two load methods check for, so saved files load back.
			xmlOut.WriteStartElement("Mixer_8in_Function");
			SaveConfigToXml(xmlOut);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

		//============================================================
		//used to copy the gains from the _baseMixerInstance to all
		//of the _gainMixerInstances
		//============================================================
		public override void CopyToStream(Stream stream, System.Text.Encoding encoding)
		{
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			xmlOut.Formatting = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteStartElement("Mixer_8in_Function");
			SaveToXml(xmlOut, 1);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

		public override void SaveToXml(XmlTextWriter xmlOut, int level)
		{
			xmlOut.WriteStartElement("Mixer8in");
			// Only level 0 writes the block number and window position. CopyToStream passes level
			// 1, so copies leave out these and the link group and keep only per-input settings and
			// AssignRD8C.
			if (level == 0)
			{
				xmlOut.WriteAttributeString("Block", _block.ToString());
				xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
				xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
			}
			xmlOut.WriteAttributeString("Channels", _numChan.ToString());
			for (int i = 0; i < _numChan; i++)
			{
				// The invariant culture fixes the decimal point as '.' whatever the machine's
				// locale.
				xmlOut.WriteAttributeString("inputGain" + i, _inputGain[i].ToString(CultureInfo.InvariantCulture));
				xmlOut.WriteAttributeString("inputMute" + i, _inputMute[i].ToString());
				xmlOut.WriteAttributeString("inputEnable" + i, _inputEnable[i].ToString());
			}
			xmlOut.WriteAttributeString("AssignRD8C", _assignRD8C.ToString());
			if (level < 1)
				xmlOut.WriteAttributeString("LinkGroup", _linkGroup.ToString());
			xmlOut.WriteEndElement();
		}

		public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
		{
			XmlTextReader xmlIn = new XmlTextReader(stream);
			xmlIn.WhitespaceHandling = WhitespaceHandling.None;
			xmlIn.MoveToContent();
			if (xmlIn.Name == "Mixer_8in_Function")
				LoadConfigFromXml(xmlIn, SaveToDevice);
		}

		public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			bool retval = false;

			xmlIn.Read();
			// Read moves from the root to its first child. Unless that child is Mixer8in, nothing
			// is applied and false is returned.
			if (xmlIn.Name == "Mixer8in")
			{
				retval = true;
				// While block, position, link group and AssignRD8C are applied, no_device_update
				// follows !SaveToDevice.
				no_device_update = !SaveToDevice;
				string strParam = xmlIn.GetAttribute("Block");
                if (strParam != null)
					block = Int32.Parse(strParam);
				strParam = xmlIn.GetAttribute("WindowLocX");
                if (strParam != null)
					ctrlLocation.X = Int32.Parse(strParam);
				strParam = xmlIn.GetAttribute("WindowLocY");
                if (strParam != null)
					ctrlLocation.Y = Int32.Parse(strParam);
				strParam = xmlIn.GetAttribute("LinkGroup");
					if (strParam != null)
						this.linkGroup = Int32.Parse(strParam);
				strParam = xmlIn.GetAttribute("AssignRD8C");
					if (strParam != null)
						this.AssignRD8C = bool.Parse (strParam);
                        // The per-input setters then run with updates forced off. One
                        // sendFuncParamUpdate call follows the loop when SaveToDevice is set, in
                        // place of one call per setter.
                        no_device_update = true;
                for (int i = 0; i < this._numChan; i++)
				{
					// A missing attribute leaves that setting unchanged. A malformed value makes
					// Parse throw, and inputs after it are not applied.
					strParam = xmlIn.GetAttribute("inputMute" + i);
                    if (strParam != null)
						setInputMute(i,bool.Parse(strParam), !SaveToDevice);

					strParam = xmlIn.GetAttribute("inputGain" + i);
                    // Commas become points before invariant parsing, so a gain stored as -3,5
                    // still loads as -3.5.
                    if (strParam != null)
						setInputdBGain(i,float.Parse(strParam.Replace(',', '.'), CultureInfo.InvariantCulture), !SaveToDevice);

					strParam = xmlIn.GetAttribute("inputEnable" + i);
					if (strParam != null)
						setInputEnable (i,bool.Parse (strParam),!SaveToDevice);


				}
					no_device_update = false;
					if (SaveToDevice) {
						sendFuncParamUpdate();
					}
			}
			return retval;
		}


		//========================================================
		//compare prototype function
		//========================================================
		public override bool compare(dspFunc func)
		{
			// func must be a mixer20inFunc or the casts throw. The result is true only when the
			// channel counts match and every input's mute, exact dB gain and enable flag match.
			// The loop stops at the first difference.
			bool retval = ((mixerFunc)func).numChannels == numChannels;
			for (int i = 0; i < (int)numChannels && retval; i++)
			{
				if ((getInputMute(i) != ((mixerFunc)func).getInputMute(i)) ||
						(getInputdBGain(i) != ((mixerFunc)func).getInputdBGain(i)) ||
						(getInputEnable(i) != ((mixer20inFunc)func).getInputEnable(i)))
					retval = false;
			}
			return retval;
		}
	}
}
