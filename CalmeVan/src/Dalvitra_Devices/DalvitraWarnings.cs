/*
 * Holds the on/off state of three user warnings and their display strings, and saves and loads two
 * of them as attributes of a Warnings XML element. The arrays are static but created by the
 * constructor, so all instances share them, each new instance resets every flag to false, and the
 * static members read false until an instance exists.
 */
using System.Xml;
using CalmeVan.Delegates;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices
{
	public sealed class DalvitraWarnings
	{
		private static bool[] _warningFlags;
        private static string[] _warningStrings;
		public event delegateUIEvent onWarningEnabledChange;

        public DalvitraWarnings()
		{
            _warningFlags = new bool[3];
            // Strings follow the same order as the flags, index 0 to 2.
            _warningStrings = new string[3] { "DSP Channel Disable", "Sampling Frequency Change", "DSP Full" };
        }

        /// <summary>
        /// Holds the control window representing this program warning option (for "linking" warning options controls)
        /// </summary>
        public Form WarningsForm { get; set; }

        public string[] WarningStrings
        {
            get { return _warningStrings; }
        }

        public bool[] WarningsEnabled
        {
            get { return _warningFlags; }
        }

        public bool WarningEnabled(int index)
        {
            // Checks only the upper bound: an index past the end gives false, a negative one
            // throws.
            return (index < _warningFlags.Length && _warningFlags[index]);
        }

        public static bool WarningEnabled(WARNING_TYPES warning)
        {
            return (_warningFlags != null && _warningFlags[(int)warning]);
        }

        public static void DSPFullMessage(string caption)
        {
            // Shows the box only when the DSP_FULL flag is set; before any instance exists it does
            // nothing.
            if (_warningFlags != null && _warningFlags[(int)WARNING_TYPES.DSP_FULL])
            {
                MessageBox.Show("DSP Full: DSP usage must be reduced", caption);
            }
        }

        public void setWarningEnabled(WARNING_TYPES warning, bool enabled)
        {
            if (_warningFlags != null && (int) warning < _warningFlags.Length)
            {
                _warningFlags[(int) warning] = enabled;
                if (onWarningEnabledChange != null)
                    onWarningEnabledChange();
            }
        }

        /// <summary>
        /// Unlike the enum overload, an out-of-range index still raises onWarningEnabledChange
        /// without changing a flag.
        /// </summary>
        public void setWarningEnabled(int index, bool enabled)
        {
            if (index < _warningFlags.Length)
                _warningFlags[index] = enabled;

            if (onWarningEnabledChange != null)
                onWarningEnabledChange();
        }

        #region SaveToXml methods

        public void SaveToXml(XmlTextWriter xmlOut)
        {
            xmlOut.WriteStartElement("Warnings");

            // Only the sampling-frequency and DSP-disable flags are written; the DSP-full flag is
            // not saved.
            xmlOut.WriteAttributeString("DisableSamplingFreq", WarningEnabled(WARNING_TYPES.SAMPLING_FREQUENCY).ToString());
            xmlOut.WriteAttributeString("DisableBypass", WarningEnabled(WARNING_TYPES.DSP_DISABLE).ToString());

            xmlOut.WriteEndElement();
        }

        public bool LoadConfigFromXml(XmlTextReader xmlIn)
        {
            bool opResult = false;
            // Lets the reader start either on the element or one node before it.
            if (xmlIn.Name != "Warnings")
               xmlIn.Read();

            if (xmlIn.Name == "Warnings")
            {
                
                string attribute;
                opResult = true;

                attribute = xmlIn.GetAttribute("DisableSamplingFreq");
                if (attribute != null)
                    setWarningEnabled(WARNING_TYPES.SAMPLING_FREQUENCY, bool.Parse(attribute));

                attribute = xmlIn.GetAttribute("DisableBypass");
                if (attribute != null)
                    setWarningEnabled(WARNING_TYPES.DSP_DISABLE, bool.Parse(attribute));

                if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "Warnings")
                    xmlIn.ReadEndElement();
            }

            return opResult;

        }

        #endregion
	}
}
