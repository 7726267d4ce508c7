/*
 * Models a four-input matrix block whose only stored setting is each input's enable flag.
 * Configuration goes out in two ways: SaveConfigToStream wraps SaveConfigToXml output in a
 * Matrix_4in_Function root, and CopyToStream wraps SaveToXml output at level 1 in the same root.
 * It comes back through LoadConfigFromStream, which passes a matching root to LoadConfigFromXml.
 * Device option messages are ignored, and the driver buffer carries no settings. Print shows the
 * gain and mute that are kept in the base class arrays.
 */
using System;
using CalmeVan;
using System.Drawing;
using System.Xml;
using System.Drawing.Printing;
using System.IO;
using GalraZo;


using System.Text;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
	public class matrix4inFunc : mixerFunc
	{
			/// <summary>
			/// Passed to the base constructor as the input count, which the loops below read back
			/// as numChannels and _numChan.
			/// </summary>
			public const int MIXER_INPUTS = 4;	//PR03266


			public matrix4inFunc(DalvitraDSP dsp) : base(MIXER_INPUTS, dsp)
			{
				_supportsBypass = false;
				titleString = "Matrix 4 Input";
			}

		public override string ShortName()
		{
			return "MATRIX4";
		}

		internal override void processOption(byte[] option)
		{
		}
		

		//===============================================================================
		// build byte stream for driver
		//===============================================================================
		internal override Byte[] getFuncParamOption()
		{
			// Every byte stays zero. Unlike the 20-input mixer, no header, channel number or
			// per-input enable state is written here.
			byte[] retVal = new byte[17];	//PR03266
			return retVal;
		}


		
		//============================================================
		//Printer handleing
		//============================================================
		public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
		{
			Graphics pg = ev.Graphics;
			Brush pb = new SolidBrush(Color.Black);
			Font pf = new Font("Times New Roman", 10, FontStyle.Regular);
			pg.DrawString("Mixer:", pf, pb, (float)hOffset + 16, (float)vOffset);

			pg.DrawString("Input Channel       Muted        Level:", pf, pb, (float)hOffset + 10, (float)(vOffset + 15));

			// Rows are 12 units apart, starting 30 below vOffset, so input 3 prints at vOffset +
			// 66. Inputs are numbered from 0.
			for (int i = 0; i < this.numChannels; i++)
			{
				pg.DrawString(i.ToString(), pf, pb, (float)hOffset + 18, (float)(vOffset + 30 + 12 * i));
				if (_inputMute[i])
					pg.DrawString("Muted", pf, pb, (float)hOffset + 100, (float)(vOffset + 30 + 12 * i));
				else
					pg.DrawString("Not Muted", pf, pb, (float)hOffset + 100, (float)(vOffset + 30 + 12 * i));
				pg.DrawString(this._inputGain[i].ToString() + "dB", pf, pb, (float)hOffset + 180, (float)(vOffset + 30 + 12 * i));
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
			xmlOut.WriteStartElement("Matrix_4in_Function");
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
			xmlOut.WriteStartElement("Matrix_4in_Function");
			SaveToXml(xmlOut, 1);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

		public override void SaveToXml(XmlTextWriter xmlOut, int level)
		{
			// Only the channel count and one inputEnable attribute per input are written, so gains
			// and mutes do not survive a save and load.
			xmlOut.WriteStartElement("Matrix4in");
			xmlOut.WriteAttributeString("Channels", _numChan.ToString());
			for (int i = 0; i < _numChan; i++)
			{
				xmlOut.WriteAttributeString("inputEnable" + i, _inputEnable[i].ToString());
			}
			xmlOut.WriteEndElement();
		}

		public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
		{
			XmlTextReader xmlIn = new XmlTextReader(stream);
			xmlIn.WhitespaceHandling = WhitespaceHandling.None;
			xmlIn.MoveToContent();
			if (xmlIn.Name == "Matrix_4in_Function")
				LoadConfigFromXml(xmlIn, SaveToDevice);
		}

		public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			bool retval = false;

			// Read moves from the Matrix_4in_Function root to its first child. Unless that child
			// is Matrix4in, nothing is applied and false is returned.
			xmlIn.Read();
			if (xmlIn.Name == "Matrix4in")
			{
				retval = true;
				no_device_update = !SaveToDevice;
                no_device_update = true;
                // A missing attribute leaves that input unchanged. A value other than True or
                // False makes Boolean.Parse throw partway through the loop.
                for (int i = 0; i < this._numChan; i++)
				{
					string strParam = xmlIn.GetAttribute("inputEnable" + i);
					if (strParam != null)
						setInputEnable (i,Boolean.Parse (strParam),!SaveToDevice);
				}
				// Device updates are held off while the inputs are applied. When SaveToDevice is
				// set, a single parameter update follows.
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
			//PR04121 - no more global copy support for this function
			return false;
		}
	}
}
