/*
 * Models one channel's gain block, holding a level in dB, a polarity and a set of VCA assignments,
 * and keeps that state in step with the device and the user interface. Incoming device messages
 * reach processOption, which applies them through the setX methods; those methods raise the UI
 * events and, for gain and phase, pass the change on to linked blocks. Going the other way, the
 * public properties call sendFuncParamUpdate or SendUpdate, which take their bytes from
 * getFuncParamOption and getVcaAssignOption. The no_device_update flag is shared by these paths
 * and is toggled during XML loading to control what is sent back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Drawing.Printing;
using GalraZo;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class gainFunc : dspFunc
    {
		/// <summary>
		/// Default dB limits, copied into _maxGaindB, _minGaindB and _offGaindB until setLimits
		/// replaces them.
		/// </summary>
		public const int MAXDB_OFFSET = 12;
		public const int MINDB_OFFSET = -50;
        public const int OFF_OFFSET = -51;
        public const int MINTOTALGAINDB = -100;
        public const int ZERO_DB = 0;
        /// <summary>
        /// Raw value that stands for 0 dB in the outgoing gain option, which uses steps of a tenth
        /// of a dB.
        /// </summary>
        private const int COM_0DB_OFFSET = 8192;


		protected CalmeVanConstants.PHASE _phase = CalmeVanConstants.PHASE.NORMAL;
		protected float _gain = GAIN_DEFAULT;
		/// <summary>
		/// Stays 0 when the single-argument constructor is used, so _vcas is never created; every
		/// loop over VCAs uses this count and not the array.
		/// </summary>
		protected int _numberVcas;
        protected float _AttenOffset;

		protected bool[] _vcas;
		protected bool _vcasEnabled = VCA_DEFAULT;

		public event CalmeVan.Delegates.delegateUIEvent gainChange;
		public event CalmeVan.Delegates.delegateUIEvent vcasEnabledChange;
		public event CalmeVan.Delegates.delegateUIEvent phaseChange;
		public event CalmeVan.Delegates.delegateUIEvent vcaAssignmentChange;
        public event CalmeVan.Delegates.delegateUIEvent onRD8CAssignChange;

        public const int GAIN_DEFAULT = 0;
		public const CalmeVanConstants.PHASE PHASE_DEFAULT = CalmeVanConstants.PHASE.NORMAL;
		public const bool VCA_DEFAULT = false;

		public gainFunc(DalvitraDSP dsp)
			: base(dsp, "CYCLES_GAIN", null)
		{
			init();
		}

		public gainFunc(int chan, int numVcas, DalvitraDSP dsp)
			: base(chan, dsp, "CYCLES_GAIN", null)
		{
			this._numberVcas = numVcas;
			init();
		}

		public override String ShortName()
		{
			return "GAIN";
		}

		/// <summary>
		/// Creates the VCA array only for a positive count; called by both constructors after any
		/// count is stored.
		/// </summary>
		public void init()
		{
			_supportsBypass = false;
			titleString = "Gain";
			if (_numberVcas > 0)
			{
				_vcas = new bool[_numberVcas];
				for (int i = 0; i < _numberVcas; i++)
				{
					_vcas[i] = false;
				}
			}
		}

        private bool _supportsPolarity = true;
        public bool SupportsPolarity
        {
            get          {  return _supportsPolarity; }
            internal set { _supportsPolarity = value; }
        }

        public override void resetValues()
		{
		    _gain = GAIN_DEFAULT;
			_phase = CalmeVanConstants.PHASE.NORMAL;
			_linkGroup = -1;
			// Bounded by _numberVcas, so this is harmless when _vcas was never allocated.
			for(int i = 0; i < _numberVcas; i++)
			{
				_vcas[i] = false;
			}
		}

		/// <summary>
		/// Out-of-range numbers read as unassigned rather than throwing.
		/// </summary>
		public bool getVcasAssigned(int vcaNum)
		{
			if ((vcaNum >= 0) && (vcaNum < _numberVcas))
				return _vcas[vcaNum];
			return false;
		}
		/// <summary>
		/// Sets bit i for each assigned VCA, e.g. VCAs 0 and 2 assigned gives 0b101 = 5.
		/// </summary>
		private Byte GetVcaAssignedAsBitmap()
		{
			Byte vcaBitMap = 0;
			for (int i = 0; i < _numberVcas; i++)
			{
				if (getVcasAssigned(i))
					vcaBitMap |= (Byte)(1<<i);
			}
			return vcaBitMap;
		}


		/// <summary>
		/// Acts only on a real change. fromNetwork is true when the change came from the device, so
		/// the new state is not echoed back to it.
		/// </summary>
		public void setVcasAssigned(int vcaNum, bool assigned, bool fromNetwork)
		{
			if ((vcaNum >= 0) && (vcaNum < _numberVcas))
			{
				if (_vcas[vcaNum] != assigned)
				{
					_vcas[vcaNum] = assigned;
					if (vcaAssignmentChange != null)
						vcaAssignmentChange();
					if (!no_device_update && (SendUpdate != null) && !fromNetwork)
						SendUpdate(getVcaAssignOption(), UpdatePriority.Normal);
				}
			}
		}

        public float MAXGAINDB { get { return _maxGaindB; } }
        public float MINGAINDB { get { return _minGaindB; } }
        public float OFFDB { get { return _offGaindB; } }

        protected float _maxGaindB = MAXDB_OFFSET;
		protected float _minGaindB = MINDB_OFFSET;
        protected float _offGaindB = OFF_OFFSET;

        /// <summary>
        /// Replaces the limits that setGain clamps against and that getFuncParamOption checks
        /// before encoding.
        /// </summary>
        internal void setLimits(float max, float min, float off)
        {
            _maxGaindB = max;
            _minGaindB = min;
            _offGaindB = off;
        }

        /// <summary>
        /// The change test runs before setGain clamps, so any value that differs from the stored
        /// one leads to an update being sent.
        /// </summary>
        public float gain
		{
			get { return _gain; }
			set
			{
				if (_gain != value)
				{
					setGain(value);
					if (gainChange != null)
						gainChange();
					sendFuncParamUpdate();
				}
			}
		}
		/// <summary>
		/// Clamps without sending anything to the device. With the default limits, 15 becomes 12,
		/// and -60 becomes the off level of -51. A value exactly at the minimum is kept. Linked
		/// blocks follow only while VCAs are disabled.
		/// </summary>
		public void setGain(float value)
		{
			if (value >= (MAXGAINDB))
                value = MAXGAINDB;
			if (value < MINGAINDB)
                value = OFFDB;
			_gain = value;
			if (gainChange != null)
				gainChange();
            if(!vcasEnabled)
                onLinkedValueChange(this);
		}

        #region RD

        protected bool _rd16mPresent;
        public bool RD16MOffsetPresent
        {
            get { return _rd16mPresent; }
        }

        /// <summary>
        /// Raises onRD8CAssignChange only when the flag actually changes.
        /// </summary>
        protected void setRD16MPresent(bool present)
        {
            if (_rd16mPresent != present)
            {
                _rd16mPresent = present;
                if (onRD8CAssignChange != null)
                    onRD8CAssignChange();
            }
        }

        public float RDAttenOffset
        {
            get { return _AttenOffset; }
        }

        /// <summary>
        /// The change test uses the unclamped value. After it, values above 50 become 51 and
        /// negatives become 0; from processOption a raw byte of 101 gives 50.5, which is stored as
        /// 51.
        /// </summary>
        protected void setRDAttenOffset(float dB)
        {
            if (_AttenOffset != dB)
            {
                if (dB > 50)
                    dB = 51;
                if (dB < 0)
                    dB = 0;

                _AttenOffset = dB;

                if (gainChange != null)
                    gainChange();
            }
        }

        #endregion

        /// <summary>
        /// Unlike gain and phase, this setter sends the VCA option every time, even if the value is
        /// unchanged, unless no_device_update is set.
        /// </summary>
        public bool vcasEnabled
		{
			get { return _vcasEnabled; }
			set
			{
				setVCAsEnabled(value);
                _vcasEnabled = value;
                if (!no_device_update && SendUpdate != null)
				    SendUpdate(getVcaAssignOption(), UpdatePriority.Normal);
            }
		}
		/// <summary>
		/// Updates state and the UI only; nothing is sent to the device from here.
		/// </summary>
		public void setVCAsEnabled(bool value)
		{
            _vcasEnabled = value;
            if (vcasEnabledChange != null)
			    vcasEnabledChange();
        }

		public CalmeVanConstants.PHASE phase
		{
			get { return _phase; }
			set
			{
				if (_phase != value)
				{
					setPhase(value);
					sendFuncParamUpdate();
				}
			}
		}
		/// <summary>
		/// Like setGain, this informs linked blocks only while VCAs are disabled.
		/// </summary>
		public void setPhase(CalmeVanConstants.PHASE value)
		{
            _phase = value;
            if (phaseChange != null)
			    phaseChange();
            if(!vcasEnabled)
                onLinkedValueChange(this);
		}
		/// <summary>
		/// Integers that match neither enum value are ignored, leaving the phase unchanged.
		/// </summary>
		protected void setPhase(int value)
		{
			switch(value)
			{
				case (int)CalmeVanConstants.PHASE.NORMAL:
					setPhase(CalmeVanConstants.PHASE.NORMAL);
				break;
				case (int)CalmeVanConstants.PHASE.INVERTED:
					setPhase(CalmeVanConstants.PHASE.INVERTED);
				break;
			}
		}

		public int phase_Int
		{
			get { return (int)_phase; }
			// Sends an update even when the value is unchanged or was ignored by setPhase(int).
			set
			{
				setPhase(value);
				sendFuncParamUpdate();
			}
		}

		#region setup methods

        public override CalmeVanConstants.DSPFUNCTIONTYPES type
        {
            get { return CalmeVanConstants.DSPFUNCTIONTYPES.GAIN; }
        }

		/// <summary>
		/// Option layout: [2] channel type, [3] channel number, [4] command code, then payload.
		/// Options addressed to another channel or type are ignored, and so are options too short
		/// for their payload.
		/// </summary>
		internal override void processOption(byte[] option)
		{
			if (option.Length >= 5)
			{
				switch (option[4])
				{
					case 0x17://IOChVolGain0
						if ((option.Length >= 8) && (option[3] == _io_channel)
							&& (option[2] == (byte)ChannelType))
						{
                            // Gains under the minimum are stored as the off level instead of being
                            // clamped up to the minimum.
                            float temp = DalvitraMath.dBFromBytes(option[5], option[6]);
                            setGain(temp >= MINGAINDB ? temp : OFFDB);
							setPhase(option[7]);
						}
					break;

					case 0x64://IOChAssignVca0
						if ((option.Length >= 7) && (option[3] == _io_channel)
							&& (option[2] == (byte)ChannelType))
						{
							// Passing fromNetwork true keeps each assignment from being sent back
							// to the device.
							setVCAsEnabled((option[5] != 0));
							for (int i = 0; i < _numberVcas; i++)
							{
								setVcasAssigned(i, ((option[6] & (1<<i)) != 0), true);
							}
						}
					break;

                    case 0x73://IOChVolAttenOffset0
                        if ((option.Length >= 7) && (option[3] == _io_channel)
                            && (option[2] == (byte)ChannelType))
                        {
                            setRD16MPresent((option[5] != 0));
                            // The byte carries half-dB steps, e.g. 37 becomes 18.5 dB.
                            setRDAttenOffset((float)option[6] / 2);
                        }
                    break;
				}
			}
		}
	    #endregion
        #region config methods
        /// <summary>
        /// Writes the file header and root element, then hands the body to SaveConfigToXml in the
        /// base class.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteComment(" Dalvitra System Software Configuration File ");
            xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
            xmlOut.WriteStartElement("Gain_Function");
            SaveConfigToXml(xmlOut);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        /// <summary>
        /// Level 1 leaves out Block and window location, so loading this copy later skips
        /// VCAsEnabled and block, which are applied only when a Block attribute of 0 or more is
        /// present.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
            xmlOut.Formatting = Formatting.Indented;
            xmlOut.WriteStartDocument();
            xmlOut.WriteStartElement("Gain_Function");
            SaveToXml(xmlOut, 1);
            xmlOut.WriteEndElement();
            xmlOut.WriteEndDocument();
            xmlOut.Flush();
        }

        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("Gain");
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", _block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", ctrlLocation.Y.ToString());
            }
            // At block -2 or lower, the Gain element is written with no values.
            if (block >= -1)
            {
                if (level >= 0)
                {
                    xmlOut.WriteAttributeString("LinkGroup", _linkGroup.ToString());
                }
                // Invariant culture keeps the decimal point the same on every locale, which
                // matches how LoadConfigFromXml parses it.
                xmlOut.WriteAttributeString("Gain", _gain.ToString(CultureInfo.InvariantCulture));
                xmlOut.WriteAttributeString("Phase", _phase.ToString());
                xmlOut.WriteAttributeString("VCAsEnabled", _vcasEnabled.ToString());
                for (int i = 0; i < _numberVcas; i++)
                {
                    xmlOut.WriteAttributeString("VCAAssigned" + i, _vcas[i].ToString());
                }
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Streams whose root is not Gain_Function are ignored without an error.
        /// </summary>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlIn = new XmlTextReader(stream);
            xmlIn.XmlResolver = null;
            xmlIn.WhitespaceHandling = WhitespaceHandling.None;
            xmlIn.MoveToContent();
            if (xmlIn.Name == "Gain_Function")
            {
                LoadConfigFromXml(xmlIn, SaveToDevice);
            }
        }

        /// <summary>
        /// Expects the reader to be on Gain_Function; Read moves it to the child Gain element, and
        /// only that element counts as valid.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool valid = false;
            xmlIn.Read();
            if (xmlIn.Name == "Gain")
            {
                valid = true;
                String tempString;
                int? tempBlock = null;
                no_device_update = !SaveToDevice;
                tempString = xmlIn.GetAttribute("Block");
                if (tempString != null)
                {
                    try
                    {
                        tempBlock = int.Parse(tempString);
                    }
                    catch (FormatException) { }
                }
                tempString = xmlIn.GetAttribute("WindowLocX");
                if (tempString != null)
                {
                    ctrlLocation.X = int.Parse(tempString);
                }
                tempString = xmlIn.GetAttribute("WindowLocY");
                if (tempString != null)
                {
                    ctrlLocation.Y = int.Parse(tempString);
                }
                // Set so that the vcasEnabled setter below, which checks this flag, sends nothing
                // while values are applied one at a time.
                no_device_update = true;
                if (tempBlock.HasValue && (tempBlock >= 0))
                {
                    tempString = xmlIn.GetAttribute("VCAsEnabled");
                    if (tempString != null)
                    {
                        try
                        {
                            vcasEnabled = bool.Parse(tempString);
                        }
                        catch (FormatException) { }
                    }
                    block = tempBlock.Value;
                }
                tempString = xmlIn.GetAttribute("Gain");
                if (tempString != null)
                {
                    try
                    {
                        // Commas become points first, so "1,5" is read as 1.5.
                        gain = float.Parse(tempString.Replace(',', '.'), CultureInfo.InvariantCulture);
                    }
                    catch (FormatException) { }
                }
                tempString = xmlIn.GetAttribute("Phase");
                if (tempString != null)
                {
                    // Any text other than "INVERTED" is read as NORMAL, matching the enum names
                    // written by SaveToXml.
                    phase = (tempString == "INVERTED") ? CalmeVanConstants.PHASE.INVERTED
                        : CalmeVanConstants.PHASE.NORMAL;
                }
                for (int i = 0; i < _numberVcas; i++)
                {
                    tempString = xmlIn.GetAttribute("VCAAssigned" + i);
                    if (tempString != null)
                    {
                        try
                        {
                            // Written straight into the array, so vcaAssignmentChange is not
                            // raised for loaded assignments.
                            _vcas[i] = bool.Parse(tempString);
                        }
                        catch (FormatException) { }
                    }
                }
                no_device_update = !SaveToDevice;
                tempString = xmlIn.GetAttribute("LinkGroup");
                if (tempString != null)
                    linkGroup = int.Parse(tempString);
                // When saving to the device, one full update is sent at the end instead of one per
                // attribute.
                no_device_update = false;
                if (SaveToDevice)
                    sendFuncParamUpdate();
            }			
			return valid;
        }
		#endregion

		/// <summary>
		/// Only gain and phase are compared; VCA settings are not. The argument must be a gainFunc
		/// or the cast throws.
		/// </summary>
		public override bool compare(dspFunc func)
		{
			return ((_gain == ((gainFunc)func).gain) && (_phase == ((gainFunc)func).phase));
		}

		/// <summary>
		/// Builds the gain option followed by the VCA option, 15 bytes in all. Gain -3.5 dB encodes
		/// as -35 + 8192 = 8157, sent as 0x1F, 0xDD; gains below the minimum send 0. In both
		/// options the second byte equals the number of bytes that follow it.
		/// </summary>
		internal override byte[] getFuncParamOption()
		{
			int gainValue = (_gain >= MINGAINDB) ?
                        (int)(gain * 10 + gainFunc.COM_0DB_OFFSET)
                         : gainFunc.ZERO_DB;
			List<byte> bytes = new List<byte>(16) { 
				0x81,
				6,
				(byte)ChannelType,
				(byte)IO_channel,
				0x17,
				(byte)(gainValue >> 8),
				(byte)(gainValue & 0xFF),
				(byte)phase_Int
			};
			bytes.AddRange(getVcaAssignOption());
			return bytes.ToArray();
		}

		/// <summary>
		/// Uses command 100 (0x64), the same code processOption reads back, so the enable flag and
		/// bitmap make the round trip in the same positions.
		/// </summary>
		public byte[] getVcaAssignOption()
		{
            byte[] bytes = new byte[] { 129, 5, 0, 0, 100, 0, 0 };
            bytes[2] = (byte)ChannelType;
            bytes[3] = (byte)IO_channel;
            bytes[5] = (byte)(vcasEnabled ? 1 : 0);
            bytes[6] = GetVcaAssignedAsBitmap();
            return bytes;
		}

        #region Print 

        /// <summary>
        /// Rows sit 15 units apart from vOffset. VCA rows start at 45, so VCA 2 is drawn at 75.
        /// Labels go at 16 and values at 140 from hOffset.
        /// </summary>
        public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            System.Drawing.Graphics context = ev.Graphics;
            System.Drawing.Brush tBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font printFont = new System.Drawing.Font("Times New Roman", 10);
            context.DrawString("Block Type:", printFont, tBrush, 0 + 16 + hOffset, 0 + vOffset);
            context.DrawString("Level:", printFont, tBrush, 0 + 16 + hOffset, 15 + vOffset);
            context.DrawString("Polarity:", printFont, tBrush, 0 + 16 + hOffset, 30 + vOffset);
            context.DrawString((gain + "dB"), printFont, tBrush, 0 + 140 + hOffset, 15 + vOffset);
            context.DrawString(_phase == CalmeVanConstants.PHASE.INVERTED ? "Inverted" : "Normal",
                               printFont, tBrush, 0 + 140 + hOffset, 30 + vOffset);
            if (vcasEnabled)
            {
                context.DrawString("DVCA Gain Block", printFont, tBrush, 0 + 140 + hOffset, 0 + vOffset);
                // Like the rest of the class, this loop uses _numberVcas, so it runs zero times
                // when no array was created.
                for (int i = 0; i < _numberVcas; i++)
                {
                    context.DrawString("VCA " + i + ":", printFont, tBrush, 0 + 16 + hOffset, 45 + 15 * i + vOffset);
                    context.DrawString(_vcas[i] ? "Assigned" : "Not Assigned",
                        printFont, tBrush, 0 + 140 + hOffset, 45 + 15 * i + vOffset);
                }
            }
            else
            {
                context.DrawString("Gain Block", printFont, tBrush, 0 + 140 + hOffset, 0 + vOffset);
                context.DrawString("Link Group:", printFont, tBrush, 0 + 16 + hOffset, 45 + vOffset);
                context.DrawString((_linkGroup >= 0 ? _linkGroup.ToString() : "None"),
                                   printFont, tBrush, 0 + 140 + hOffset, 45 + vOffset);
            }
            // The brush and font are created for each call, so both are disposed here.
            tBrush.Dispose();
            printFont.Dispose();
        }

        #endregion
    }
}
