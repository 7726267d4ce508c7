/*
 * Extends an amplifier channel with a free-text comment, a temperature conversion and handling of
 * the amplifier's per-channel option messages. processOption first applies meter readings as
 * 16-bit big-endian values, then applies configuration replies with no_device_update raised so the
 * setters do not send them back. deviceGetALLOptions builds the matching requests. XML save and
 * load cover name, mute, attenuation, polarity, link group, offset and comment. The Temp setter
 * turns each raw reading into degrees Celsius and a scaled value, exposed through TempDegC and
 * TempScaled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using CalmeVan.Dalvitra_Devices.Amp;

namespace CalmeVan.Dalvitra_Devices.PEMultiAmp {
	public class PEMultiAmpChannel : AmpChannel {
		private float _tempDegC;
		private int _tempScaled;
		/// <summary>
		/// Chooses how the Temp setter reads values: as degrees Celsius when true, otherwise as a
		/// raw thermistor-divider reading.
		/// </summary>
		public bool amplifierReportCelsius;
		protected String _comment;
		public PEMultiAmpChannel(int channelNumber) : base(channelNumber) {
			// Starts empty so Comment does not return null before a value is set.
			this._comment = string.Empty;
		}

		public event Delegates.delegateUIEvent onCommentChange;
	    /// <summary>
	    /// Writes the same attribute set that LoadConfigFromXml reads back.
	    /// </summary>
	    public override void SaveConfigToXml(XmlTextWriter xmlOut)
	    {
	        xmlOut.WriteStartElement("AmpChannel");
	        xmlOut.WriteAttributeString("Name", _name);
	        xmlOut.WriteAttributeString("Mute", this.Mute.ToString());
	        xmlOut.WriteAttributeString("Atten", _atten.ToString());
	        xmlOut.WriteAttributeString("Polarity", this._phase.ToString());
	        xmlOut.WriteAttributeString("LinkGroup", this._linkGroup.ToString());
	        xmlOut.WriteAttributeString("Offset", _offsetAtten.ToString());
	        xmlOut.WriteAttributeString("Comment", Comment);
	        xmlOut.WriteEndElement();
	    }

	    public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
	    {
	        bool found = false;
	        xmlIn.Read();
	        // The setters below send to the device only when SaveToDevice is true; the flag is
	        // cleared at the end, whatever it was before.
	        no_device_update = !SaveToDevice;
	        if (xmlIn.Name == "AmpChannel")
	        {
	            found = true;
	            string tmp;
	            tmp = xmlIn.GetAttribute("Name");
	            if (tmp != null)
	            {
	                Name = tmp;
	            }
	            tmp = xmlIn.GetAttribute("Mute");
	            if (tmp != null)
	            {
	                this.Mute = bool.Parse(tmp);
	            }
	            tmp = xmlIn.GetAttribute("Atten");
	            if (tmp != null)
	            {
	                // int.Parse and bool.Parse throw on malformed attribute text, here and for
	                // Polarity, LinkGroup and Offset.
	                Atten = int.Parse(tmp);
	            }
	            tmp = xmlIn.GetAttribute("Polarity");
	            if (tmp != null)
	            {
	                Phase = bool.Parse(tmp);
	            }
	            tmp = xmlIn.GetAttribute("LinkGroup");
	            if (tmp != null)
	            {
	                LinkGroup = int.Parse(tmp);
	            }
	            tmp = xmlIn.GetAttribute("Offset");
	            if (tmp != null)
	            {
	                this.offsetAtten = int.Parse(tmp);
	            }
	            tmp = xmlIn.GetAttribute("Comment");
	            if (tmp != null)
	            {
	                Comment = tmp;
	            }
	        }
	        if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "AmpChannel")
	        {
	            xmlIn.ReadEndElement();
	        }
	        no_device_update = false;
	        return found;
	    }

	    internal virtual void processOption(byte[] option)
		{
			// Replies for this class use routing byte 0 where the input channel uses 1, and byte 3
			// must equal this channel's number.
			if (option.Length >= 4 && option[2] == 0 && option[3] == this.ChannelNumber)
			{
				switch (option[0])
				{
					case 0x43:					//CURRENT
						{
							if (option.Length >= 6)
							{
								// Bytes 4 and 5 form a big-endian value: 0x01, 0x2C gives 256 + 44
								// = 300.
								this.CurrentLev = option[4] * 256 + option[5];
							}
							break;
						}
					case 0x41:					//Output Level
						{
							if (option.Length >= 7)
							{
								Clip = option[4] > 0;
								OutputLev = option[5] * 256 + option[6];
							}
							break;
						}
					case 0x40:					//Input Level
						{
							if (option.Length >= 7)
							{
								// Input level reads bytes 5 and 6 and ignores byte 4, while output
								// level uses byte 4 as the clip flag.
								InputLevel = option[5] * 256 + option[6];
							}
							break;
						}
					case 0x42:						//Temperature
						{
							if (option.Length >= 6)
							{
								Temp = option[4] * 256 + option[5];
							}
							break;
						}
				}
				// Saved and restored rather than reset, so a reply processed during an XML load
				// keeps that load's setting.
				bool save = this.no_device_update;
				this.no_device_update = true;
				switch (option[0])
				{
					case 2:						//Mute
						{
							if (option.Length >= 5)
							{
								this.Mute = option[4] > 0;
							}
							break;
						}
					case 9:						//Gain, phase, link
						{
							if (option.Length >= 6)
							{
								setAtten(option[4]);
							}
							if (option.Length >= 8)
							{
								setPhase(option[5] > 0);
								// The amplifier counts groups from 1, so its group 1 is stored as
								// 0 and its 0 as -1.
								setLinkGroup(option[6] - 1);						//Link group is 1 based in the amp
								setOffsetAtten(option[7]);
							}
							break;
						}
					case 4:						//Channel name
						{
							if (option.Length >= 24)
							{
								string name = "";
								// Reads option[1] − 2 characters starting at byte 4, then trims
								// surrounding whitespace.
								for (int i = 0; i < option[1] - 2; i++)
								{
									name += Char.ToString((char)option[i + 4]);
								}
								setName(name.Trim());
							}
							break;
						}
					case 69:					//Attenuation
						{
							if (option.Length >= 6)
							{
								FrontPanelAttenSet(option[4]);
								RearPanelAttenSet(option[5]);
							}
							break;
						}
					case 70:					//Extended faults
						{
							if (option.Length >= 5)
							{
								ExtendedFaultBits = option[4];
							}
							break;
						}
					case 170:					//Comments
						{
							if (option.Length >= 68)
							{
								// Decodes every byte after the four-byte header as ASCII, then
								// strips NUL padding and spaces from both ends.
								var value = Encoding.ASCII.GetString(option, 4, option.Length - 4);
								this.Comment = value.Trim('\0', ' ');
							}
							break;
						}

				}
				this.no_device_update = save;
			}
		}
		internal virtual void deviceGetALLOptions(List<byte[]> options) {
            // Each request is {id, 2, 0, channel}; the answers come back through processOption.
            options.Add(new byte[] { 4, 2, 0, (byte)this._chanNum });		//Channel name
            options.Add(new byte[] { 9, 2, 0, (byte)this._chanNum });		//Gain, phase, link
            options.Add(new byte[] { 2, 2, 0, (byte)this._chanNum });		//Mute
            options.Add(new byte[] { 69, 2, 0, (byte)this._chanNum });		//Attenuation
            options.Add(new byte[] { 70, 2, 0, (byte)this._chanNum });		//Extended faults
            options.Add(new byte[] { 170, 2, 0, (byte)this._chanNum });	//Comments
		}

		public string Comment
		{
			get { return this._comment; }
			set
			{
				// The message is 68 bytes: id 170, 66 bytes following, routing 0, channel, then up
				// to 64 characters as low bytes with the rest zero. A longer comment is kept whole
				// locally but sent cut to 64 characters.
				if (this._comment != value)
				{
					this._comment = value ?? string.Empty;
					onCommentChange?.Invoke();
					if (!no_device_update)
					{
						int charToCopy = Math.Min(this._comment.Length, 64);
						byte[] option = new byte[4 + 64];
						option[0] = 170;
						option[1] = 66;
						option[2] = 0;
						option[3] = (byte)this._chanNum;
						for (int i = 0; i < charToCopy; i++)
						{
							option[i + 4] = (byte)_comment[i];
						}
						OnUpdateDevice(option);
					}
				}
			}
		}

		public override int Temp {
			get { return _temp; }
			set {
				// The change test uses _temp, so a repeated raw reading skips the conversion and
				// leaves the derived values as they were.
				if (_temp != value) {
					if (amplifierReportCelsius)
					{
						_tempDegC = (float)value;
					}
					else {
						const double r0 = 10000;              //base resistance of the thermistor
						const double t0 = 298.15;			// base temp in Kelvin, 25C
						const double R2 = 1594.95;				// R2 in the voltage divider for the therm
						const double beta = 3380;			// Beta value

						// The divider reading is turned into the thermistor resistance rt, then
						// Kelvin comes from the beta equation 1/T = ln(rt/r0)/beta + 1/t0. When rt
						// equals r0 the log is 0, giving 298.15 K, which is 25 °C.
						double v_adc = ((double)value * this.Pullup) / R2;
						double rt = (v_adc) / (1 - ((double)value / R2));
						double value_k = 1 / ((Math.Log(rt / r0) / beta) + (1 / t0));
						double value_c = value_k - 273.15;
						_tempDegC = (float)value_c;
					}
					// Scaled to 40 per 100 °C and truncated toward zero: 25 °C gives 10, 50 °C
					// gives 20, and 63 °C gives 25 (from 25.2).
					_tempScaled = (int)((_tempDegC / 100f) * 40);
					// The raw reading is handed to the base setter only after both derived values
					// are updated.
					base.Temp = value;
				}
			}
		}

		public override int TempScaled {
			get { return _tempScaled; }
		}

		public override float TempDegC {
			get { return _tempDegC; }
		}
	}
}
