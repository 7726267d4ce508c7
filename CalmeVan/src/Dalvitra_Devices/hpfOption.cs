/*
 * Holds the high-pass filter setting for one channel and keeps it in step with the device through
 * 0x24 options. The public FilterSettings setter stores a changed value, raises
 * onFilterSettingChange and sends a four-byte option, unless an XML load has turned sending off.
 * processOption applies the device's value through the private setter, without sending. SaveToXml
 * and LoadConfigFromXml carry the setting as an enum name on an HPFOption element.
 */
using System.Collections.Generic;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices
{
	public class hpfOption 
	{
		/// <summary>
		/// HPF_DEFAULT shares the value 0 with HPF_80HZ, so either name can stand for that value.
		/// </summary>
		public enum HPF_FILTER_SETTINGS{
            HPF_80HZ,
			HPF_BYPASS,
			HPF_400HZ,
            HPF_DEFAULT = 0
		};

		public event Delegates.delegateUIEvent onFilterSettingChange;

        private bool noDeviceUpdates = false;
        private readonly int _chan;
        private HPF_FILTER_SETTINGS _filterSetting;
        internal Delegates.deviceUpdate sendUpdate = null;

        public hpfOption(int channelNumber)
        {
            _chan = channelNumber;
        }

        public HPF_FILTER_SETTINGS FilterSettings
        {
            get
            {
                return _filterSetting;
            }
            set
            {
                // Setting the current value again neither raises the event nor sends.
                if (_filterSetting != value)
                {
                    setFilterSettings(value);
                    if ((noDeviceUpdates == false) && (sendUpdate != null))
                    {
                        // For example, channel 3 set to HPF_400HZ sends {0x24, 2, 3, 2}.
                        sendUpdate(new byte[] {0x24, 2, (byte)this._chan, (byte)this._filterSetting}, UpdatePriority.Normal);                        
                    }
                }
            }
        }

		private void setFilterSettings(HPF_FILTER_SETTINGS value){
			this._filterSetting = value;
            onFilterSettingChange?.Invoke();
		}

        public void processOption(byte[] option)
        {
            // Options for another channel are ignored. Byte 3 is cast straight to the enum.
            if ((option.Length >= 4) && (option[0] == 0x24) &&
                (option[2] == this._chan))
            {
				setFilterSettings((HPF_FILTER_SETTINGS)option[3]);
			}
        }
		
		// called when needed to make sure the state of the device is active on this app
		public virtual void deviceGetALLOptions(List<byte[]> options)
		{
            options.Add(new byte[] {0x24, 1, (byte)_chan});
		}

        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("HPFOption");
            xmlOut.WriteAttributeString("FilterSetting", this._filterSetting.ToString());
            xmlOut.WriteEndElement();
        }

		public bool LoadConfigFromXml( XmlTextReader xmlIn, bool SaveToDevice )
		{
            // The earlier flag is restored on exit, so a load started inside another load keeps
            // the outer setting.
            bool savedRestoringPreset = noDeviceUpdates;
            noDeviceUpdates = !SaveToDevice;

			// Expects the reader on the HPFOption element or one node before it.
			if (xmlIn.Name != "HPFOption") xmlIn.Read();
			if (xmlIn.Name == "HPFOption")
			{
				string text = xmlIn.GetAttribute("FilterSetting");
				if (text != null)
				{
					switch(text)
					{
                        // Both names map to HPF_80HZ because they share the value 0. Unknown text
                        // leaves the setting unchanged.
                        case "HPF_DEFAULT" :
                        case "HPF_80HZ" :
						{
                            this.FilterSettings = HPF_FILTER_SETTINGS.HPF_80HZ;
							break;
						}
						case "HPF_BYPASS" :
						{
							this.FilterSettings = HPF_FILTER_SETTINGS.HPF_BYPASS;
							break;
						}
						case "HPF_400HZ" :
						{
							this.FilterSettings = HPF_FILTER_SETTINGS.HPF_400HZ;
							break;
						}
					}
				}
			}
            noDeviceUpdates = savedRestoringPreset;
			return true;
		}
	}
}
