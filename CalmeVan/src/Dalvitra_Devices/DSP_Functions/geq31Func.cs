/*
 * A 31-band graphic EQ block that reuses all of the 28-band block's filter, gain, Q index, bypass
 * and response logic. It overrides only the band table, type tag, cycle lookup, XML names,
 * comparison, packet header and print heading. The base constructor calls the overridden initGEQ,
 * so every later per-band loop runs over 31 filters. Device packets leave through
 * getFuncParamOption, and incoming ones go through the inherited processOption, which needs at
 * least 70 bytes. Saves wrap the block in a GEQ31_Function element, and LoadConfigFromStream
 * accepts only that wrapper before stepping one node inward.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
	/// <summary>
	/// 31-band variant: same parameters and packet layout as the 28-band block, with wider
	/// frequency coverage and its own XML names and packet header.
	/// </summary>
	public class geq31Func : geq28Func
	{
		public const int GEQ31EQBANDS = 31;

		/// <summary>
		/// The base constructor calls the overridden initGEQ, so 31 filters are built.
		/// </summary>
		public geq31Func(DalvitraDSP dsp)
			: base(dsp)
		{
		}

		public override string ShortName()
		{
			return "GEQ31";
		}

		public override void initGEQ()
		{
			// Read by the base constructor before the filter array is sized, so the band count
			// here sets how many filters exist.
			this.EQBANDS = 31;
			this.titleString = "Graphic EQ 31";
			// The base constructor reads one entry per band, so this table needs exactly EQBANDS
			// entries. Index i also names attribute BANDdB{i} and packet bytes 8+2i and 9+2i, so
			// reordering entries moves saved gains to other frequencies.
			this._eqCenterFreqs = new int[]
			{
				20,
				25,
				31,
				40,
				50,
				63,
				80,
				100,
				125,
				160,
				200,
				250,
				310,
				400,
				500,
				630,
				800,
				1000,
				1250,
				1600,
				2000,
				2500,
				3100,
				4000,
				5000,
				6300,
				8000,
				10000,
				12500,
				16000,
				20000
			};
		}

		public override CalmeVanConstants.DSPFUNCTIONTYPES type
		{
			get
			{
				// This tag separates the block from the 28-band one, and the empty setter ignores
				// any assignment.
				return CalmeVanConstants.DSPFUNCTIONTYPES.GEQ31;
			}
			internal set
			{
			}
		}

		public override void initCycles()
		{
			if (!base.CyclesUpdatedFromDevice)
			{
				// Same as the 28-band block but looks up the 31-band cycle count.
				this._cyclesToComplete[0] = (this._cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily, "CYCLES_GEQ31"));
			}
		}

		public override void SaveConfigToStream(Stream stream, Encoding encoding)
		{
			// The writer is flushed but not closed, so the stream stays open for the caller.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, encoding);
			xmlTextWriter.Formatting = Formatting.Indented;
			xmlTextWriter.WriteStartDocument();
			xmlTextWriter.WriteComment(" Dalvitra System Software Configuration File ");
			xmlTextWriter.WriteComment(" Modifying this generated file will render it invalid ");
			xmlTextWriter.WriteStartElement("GEQ31_Function");
			this.SaveConfigToXml(xmlTextWriter);
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteEndDocument();
			xmlTextWriter.Flush();
		}

		public override void CopyToStream(Stream stream, Encoding encoding)
		{
			XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, encoding);
			xmlTextWriter.Formatting = Formatting.Indented;
			xmlTextWriter.WriteStartDocument();
			xmlTextWriter.WriteStartElement("GEQ31_Function");
			// Level 1 leaves out Block, window position and LinkGroup. Loading such a copy keeps
			// the target's block and location, since those attributes are applied only when
			// present.
			this.SaveToXml(xmlTextWriter, 1);
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteEndDocument();
			xmlTextWriter.Flush();
		}

		public override void SaveToXml(XmlTextWriter xmlOut, int level)
		{
			// Element name differs from the 28-band block, so files from one type do not load into
			// the other.
			xmlOut.WriteStartElement("GEQ31");
			if (level == 0)
			{
				xmlOut.WriteAttributeString("Block", this._block.ToString());
				xmlOut.WriteAttributeString("WindowLocX", this.ctrlLocation.X.ToString());
				xmlOut.WriteAttributeString("WindowLocY", this.ctrlLocation.Y.ToString());
			}
			if (this.block >= 0)
			{
				if (level <= 0)
				{
					xmlOut.WriteAttributeString("LinkGroup", base.linkGroup.ToString());
				}
				xmlOut.WriteAttributeString("Bypass", this._bypass.ToString());
				// Gain is written with the current culture and is not read back by
				// LoadConfigFromXml, unlike the band gains below.
				xmlOut.WriteAttributeString("Gain", this._gain.ToString());
				xmlOut.WriteAttributeString("GEQType", this.GEQFilterType.ToString());
				xmlOut.WriteAttributeString("Q", this.Qidx.ToString());
				for (int i = 0; i < this.EQBANDS; i++)
				{
					// Invariant culture keeps '.' as the decimal point, giving for example
					// BANDdB0="-3.5".
					xmlOut.WriteAttributeString("BANDdB" + i, this.getEQGain(i).ToString(CultureInfo.InvariantCulture));
				}
			}
			xmlOut.WriteEndElement();
		}

		public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
		{
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
			xmlTextReader.MoveToContent();
			if (xmlTextReader.Name == "GEQ31_Function")
			{
				this.LoadConfigFromXml(xmlTextReader, SaveToDevice);
			}
		}

		public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			bool result = false;
			// Moves from the GEQ31_Function wrapper onto its child, so a reader already on GEQ31
			// would miss it.
			xmlIn.Read();
			if (xmlIn.Name == "GEQ31")
			{
				result = true;
				// While the position attributes are read, sends follow SaveToDevice.
				this.no_device_update = !SaveToDevice;
				string attribute = xmlIn.GetAttribute("Block");
				if (attribute != null)
				{
					this.block = int.Parse(attribute);
				}
				attribute = xmlIn.GetAttribute("WindowLocX");
				if (attribute != null)
				{
					this.ctrlLocation.X = int.Parse(attribute);
				}
				attribute = xmlIn.GetAttribute("WindowLocY");
				if (attribute != null)
				{
					this.ctrlLocation.Y = int.Parse(attribute);
				}
				if (this.block >= 0)
				{
					// Link group is applied here before the band values and again below; this
					// first assignment runs with device updates still governed by SaveToDevice.
					attribute = xmlIn.GetAttribute("LinkGroup");
					if (attribute != null)
					{
						base.linkGroup = int.Parse(attribute);
					}
					// Per-property sends are suppressed until every value is loaded.
					this.no_device_update = true;
					attribute = xmlIn.GetAttribute("Bypass");
					if (attribute != null)
					{
						this.Bypass = bool.Parse(attribute);
					}
					attribute = xmlIn.GetAttribute("GEQType");
					if (attribute != null)
					{
						if (attribute == GEQFILTERTYPE.CONSTANT.ToString())
						{
							this.GEQFilterType = GEQFILTERTYPE.CONSTANT;
						}
						else if (attribute == GEQFILTERTYPE.PROPORTIONAL.ToString())
						{
							this.GEQFilterType = GEQFILTERTYPE.PROPORTIONAL;
						}
					}
					attribute = xmlIn.GetAttribute("Q");
					if (attribute != null)
					{
						// Goes through the Qidx property, so a value outside 59..71 is clamped,
						// and a value equal to the current index changes nothing.
						this.Qidx = int.Parse(attribute);
					}
					for (int i = 0; i < this.EQBANDS; i++)
					{
						attribute = xmlIn.GetAttribute("BANDdB" + i);
						if (attribute != null)
						{
							// A comma is turned into a point so values saved with a comma decimal
							// separator still parse, for example "-3,5" becomes -3.5. setEQGain
							// also keeps the active band list in step with the loaded gains.
							this.setEQGain(i, double.Parse(attribute.Replace(',', '.'), CultureInfo.InvariantCulture), false);
						}
					}
					// Sends follow SaveToDevice again for the second link group assignment.
					this.no_device_update = !SaveToDevice;
					attribute = xmlIn.GetAttribute("LinkGroup");
					if (attribute != null)
					{
						base.linkGroup = int.Parse(attribute);
					}
					this.no_device_update = false;
					if (SaveToDevice)
					{
						// One packet then carries every loaded value to the device.
						this.sendFuncParamUpdate();
					}
				}
			}
			// Cleared on every path, including a name mismatch, so a failed load does not leave
			// device sends suppressed.
			this.no_device_update = false;
			return result;
		}

		public override bool compare(dspFunc func)
		{
			bool result = true;
			// Throws if func is not a geq31Func.
			geq31Func geq31Func = (geq31Func)func;
			// BW is derived only from the Q index, so equal indices compare equal. Filter type and
			// the Gain field are not compared.
			if (this.BW != geq31Func.BW)
			{
				result = false;
			}
			if (this.Bypass != geq31Func.Bypass)
			{
				result = false;
			}
			for (int i = 0; i < this.EQBANDS; i++)
			{
				if (this._filters[i].dBLevel != geq31Func.getFilter(i).dBLevel)
				{
					result = false;
				}
			}
			return result;
		}

		internal override byte[] getFuncParamOption()
		{
			// 31 bands give a 70-byte packet: 8 header bytes plus two per band.
			byte[] array = new byte[this.EQBANDS * 2 + 8];
			// Bytes 1 and 4 differ from the 28-band packet, which uses 62 and 1.
			array[0] = 129;
			array[1] = 68;
			array[2] = (byte)this.ChannelType;
			array[3] = (byte)this.IO_channel;
			array[4] = 32;
			if (this.Bypass)
			{
				array[5] = 1;
			}
			else
			{
				array[5] = 0;
			}
			// processOption reads any nonzero type byte as PROPORTIONAL, so a type round-trips
			// through the device as 0 or 1 only.
			array[6] = (byte)this.GEQFilterType;
			// The Q index is clamped to 59..71, so it always fits in one byte.
			array[7] = (byte)this.Qidx;
			for (int i = 0; i < this.EQBANDS; i++)
			{
				// Same gain encoding as the 28-band block: tenths of a dB offset by 8192, high
				// byte first.
				array[8 + i * 2] = (byte)((int)(this.getFilter(i).dBLevel * 10.0 + 8192.0) / 256);
				array[9 + i * 2] = (byte)((int)(this.getFilter(i).dBLevel * 10.0 + 8192.0) & 255);
			}
			return array;
		}

		public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
		{
			Graphics graphics = ev.Graphics;
			Brush brush = new SolidBrush(Color.Black);
			Font font = new Font("Times New Roman", 10f);
			graphics.DrawString("Block Type:", font, brush, (float)(16 + hOffset), (float)vOffset);
			graphics.DrawString("EQ Type:", font, brush, (float)(16 + hOffset), (float)(15 + vOffset));
			graphics.DrawString("Q/BW:", font, brush, (float)(16 + hOffset), (float)(30 + vOffset));
			graphics.DrawString("Link Group", font, brush, (float)(16 + hOffset), (float)(45 + vOffset));
			graphics.DrawString("Bypass", font, brush, (float)(16 + hOffset), (float)(60 + vOffset));
			// Only this heading differs from the 28-band printout.
			graphics.DrawString("Graphic EQ Block 31", font, brush, (float)(140 + hOffset), (float)vOffset);
			graphics.DrawString((this.GEQFilterType != GEQFILTERTYPE.CONSTANT) ? "Proportional Q" : "Constant Q", font, brush, (float)(140 + hOffset), (float)(15 + vOffset));
			graphics.DrawString(string.Concat(new object[]
			{
				Math.Round(this.Q, 1),
				"/ ",
				Math.Round(this.BW, 1),
				"oct."
			}), font, brush, (float)(140 + hOffset), (float)(30 + vOffset));
			graphics.DrawString((this._linkGroup < 0) ? "None" : this._linkGroup.ToString(), font, brush, (float)(140 + hOffset), (float)(45 + vOffset));
			graphics.DrawString(this.Bypass ? "Bypassed" : "Not Bypassed", font, brush, (float)(140 + hOffset), (float)(60 + vOffset));
			graphics.DrawString((this._linkGroup < 0) ? "None" : this._linkGroup.ToString(), font, brush, (float)(140 + hOffset), (float)(45 + vOffset));
			for (int i = 0; i < this._filters.Length; i++)
			{
				string text = "";
				bool flag = false;
				// Frequencies from 1000 Hz are printed in kHz and padded to four characters before
				// the colon. For example, 1000 becomes "1k  :", 310 becomes "310 :", and 12500
				// becomes "12.5k:" with no padding.
				if (this._eqCenterFreqs[i] >= 1000)
				{
					text = ((float)this._eqCenterFreqs[i] / 1000f).ToString();
					flag = true;
				}
				else
				{
					text = this._eqCenterFreqs[i].ToString();
					flag = false;
				}
				string text2 = text;
				if (flag)
				{
					text2 += "k";
				}
				else
				{
					text2 += " ";
				}
				while (text2.Length < 4)
				{
					text2 += " ";
				}
				text2 += ":";
				// With 31 bands the last column holds a single entry.
				graphics.DrawString(text2 + Math.Round(this._filters[i].dBLevel, 1) + "dB", font, brush, (float)(10 + hOffset + i / 5 * 65), (float)(75 + vOffset + i % 5 * 15));
			}
			brush.Dispose();
			font.Dispose();
		}
	}
}
