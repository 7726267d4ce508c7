/*
 * Represents one crossover channel. The constructor names the channel from its number, and Mute
 * raises a mute event only when the value really changes. SaveConfigToXml and LoadConfigFromXml
 * write and read that mute state as a single element. LoadConfigFromXml expects the reader to sit
 * just before that element.
 */
using System;
using System.Xml;
using System.Xml.Xsl;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
	/// <summary>
	/// This class will hold all the informaiton for one crossover channel.
	/// </summary>
	public class proteaCrossoverChannel:DalvitraChannel
	{
		#region constructor

		/// <summary>
		/// Constructor for a channel with a channel number
		/// </summary>
        /// <param name="channelNumber">channel number for the channel</param>
		public proteaCrossoverChannel(int channelNumber)
		{
			_chanNum = channelNumber;
            // Numbers 0–3 are inputs A–D. Any other number becomes an output counted from 1 at
            // number 4. For example, 4 gives "Output 1" and 11 gives "Output 8". A negative number
            // also lands here: -1 gives "Output -4".
            switch (_chanNum) {
                case 0:
                    _name = "Input A";
                    break;
                case 1:
                    _name = "Input B";
                    break;
                case 2:
                    _name = "Input C";
                    break;
                case 3:
                    _name = "Input D";
                    break;
                default:
                    _name = "Output " + (channelNumber - 3);
                    break;
            }

		}

		#endregion

		#region properties

		public override bool Mute {
			get {
				return base.Mute;
			}
			set {
				bool origmute = base.Mute;
				base.Mute = value;
				// The comparison reads base.Mute after the set, so assigning the current value
				// fires no event.
				if (origmute != base.Mute)
					fireMuteEvent();
			}
		}
		#endregion

		#region functions to save and load from xml
		public void SaveConfigToXml(XmlTextWriter xmlOut, int level)
		{
			// Levels 3 and above write nothing for this channel.
			if (level < 3) {
				xmlOut.WriteStartElement("InOut");
				xmlOut.WriteAttributeString("Mute", Mute.ToString());
				xmlOut.WriteEndElement();
			}
		}

		public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			bool retVal = false;
			// Reads one node forward and then checks its name, so the reader must be positioned
			// just before the element.
			xmlIn.Read();
			if (xmlIn.Name == "InOut" || xmlIn.Name == "AmpInOut") {
				retVal = true;
				string tmpVar = xmlIn.GetAttribute("Mute");
				// A missing Mute attribute leaves mute unchanged. A value that is not "True" or
				// "False" makes Boolean.Parse throw FormatException.
				if (tmpVar != null)
					Mute = Boolean.Parse(tmpVar);
			}
			// now remove the End node from being next 
			if ((xmlIn.NodeType == XmlNodeType.EndElement) && (xmlIn.Name == "InOut" || xmlIn.Name == "AmpInOut"))
				xmlIn.ReadEndElement();
			// Returns true whenever the node read was InOut or AmpInOut, even if it had no Mute
			// attribute.
			return retVal;
		}

		#endregion
	}
}
