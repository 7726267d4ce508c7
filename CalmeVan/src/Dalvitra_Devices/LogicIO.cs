/*
 * Holds the function, parameter and live state of each pin of one logic I/O block and keeps them
 * in step with a device through byte options. Public setters store a value, raise the matching UI
 * event and push the whole block as one option through the SendUpdate delegate, unless an XML load
 * has turned sending off. processOption applies options received from the device through private
 * setters, which raise events but do not send. deviceGetALLOptions and getMeters queue request
 * options. SaveToXml and LoadConfigFromXml carry the type and pin settings to and from a Logic
 * element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;


namespace CalmeVan.Dalvitra_Devices
{
    public class LogicIO
    {
        /// <summary>
        /// The numeric values are what logicBlockOption writes into byte 3 and what processOption
        /// casts back, so LOGIC_IO_OUTPUT is 0 and LOGIC_IO_INPUT is 1.
        /// </summary>
        public enum LOGIC_IO_TYPE
        {
            LOGIC_IO_OUTPUT,
            LOGIC_IO_INPUT
        };

        /// <summary>
        /// Pin function codes are stored as plain ints in _pinFunc. Print reads them against this
        /// enum or LOGIC_IN_FUNCS, depending on IOType.
        /// </summary>
        public enum LOGIC_OUTPUT_FUNCS
        {
            LOGIC_OUT_NONE = 0,
            LOGIC_OUT_GPO = 1,
        } ;

        public enum LOGIC_IN_FUNCS
        {
            LOGIC_IN_NONE = 0,
            LOGIC_IN_PRESETRECALL = 1,
            LOGIC_IN_PUSH_TO_TALK = 2,
        } ;

        public event Delegates.delegateUIEvent onSubPresetSelectedChange;
        public event Delegates.delegateUIEvent onTypeChange;
        public event Delegates.delegateUIEvent onFuncChange;
        public event Delegates.delegateUIEvent onConfigChange;
        public event Delegates.delegateUIEvent onStateChange;

        /// <summary>
        /// A new block counts as an input until a device option or an XML load sets another type.
        /// </summary>
        private LOGIC_IO_TYPE _type = LOGIC_IO_TYPE.LOGIC_IO_INPUT;

        /// <summary>
        /// These are parallel arrays indexed by pin number and sized to the pin count given to the
        /// constructor. _pinParam1 holds the value exposed as the pin's Config.
        /// </summary>
        private readonly int[] _pinFunc;
        private readonly int[] _pinParam1;
        private readonly bool[] _pinState;
        private readonly int _numPins;
        private readonly int _blockNum;
        private bool noSaveToDevice = false; // don't send device updates while loading from xml

        protected bool _subPresetSelected;
        protected bool _subPresetSupported;

        private Delegates.deviceUpdate _sendUpdate;

        public LogicIO(int blockNum, int pins)
        {
            _blockNum = blockNum;
            _numPins = pins;
            _pinFunc = new int[pins];
            _pinParam1 = new int[pins];
            _pinState = new bool[pins];
        }

        ///<summary>
        ///Gets/sets special state for sub presets, true is the woofer sub preset selected
        ///</summary>
        public bool SubPresetSelected
        {
            get
            {
                return _subPresetSelected;
            }
            set
            {
                _subPresetSelected = value;
                onSubPresetSelectedChange?.Invoke();
            }
        }

        ///<summary>
        ///Gets/sets special state for sub presets, true is the woofer sub preset supported
        ///</summary>
        public bool SubPresetSupported
        {
            get
            {
                return _subPresetSupported;
            }
            set
            {
                _subPresetSupported = value;
            }
        }

        /// <summary>
        /// The setter does nothing when the type is unchanged, so setting the current type again
        /// neither raises onTypeChange nor sends an update.
        /// </summary>
        public LOGIC_IO_TYPE IOType
        {
            set
            {
                if (_type != value)
                {
                    setIOType(value);
                    if (noSaveToDevice == false)
                    {
                        _sendUpdate?.Invoke(logicBlockOption, UpdatePriority.Normal);
                    }
                }
            }
            get
            {
                return _type;
            }
        }

        private void setIOType(LOGIC_IO_TYPE value)
        {
            _type = value;
            onTypeChange?.Invoke();
        }

        /// <summary>
        /// Pin numbers at or past the pin count read as 0 instead of throwing.
        /// </summary>
        public int getPinFunc(int pinNumber)
        {
            if (pinNumber < _numPins)
            {
                return _pinFunc[pinNumber];
            }
            return 0;
        }

        /// <summary>
        /// Unlike IOType, this sends the whole block and raises onFuncChange even when the new Func
        /// equals the stored one.
        /// </summary>
        public void setPinFunc(int pinNumber, int Func)
        {
            if (pinNumber < _numPins)
            {
                _setPinFunc(pinNumber, Func);
                if (noSaveToDevice == false)
                {
                    _sendUpdate?.Invoke(logicBlockOption, UpdatePriority.Normal);
                }
            }
        }

        private void _setPinFunc(int pinNumber, int Func)
        {
            if (pinNumber < _numPins)
            {
                this._pinFunc[pinNumber] = Func;
                onFuncChange?.Invoke();
            }
        }

        public int getPinConfig(int pinNumber)
        {
            if (pinNumber < _numPins)
            {
                return this._pinParam1[pinNumber];
            }
            return 0;
        }

        public void setPinConfig(int pinNumber, int Config)
        {
            if (pinNumber < _numPins)
            {
                _setPinConfig(pinNumber, Config);
                if (noSaveToDevice == false)
                {
                    _sendUpdate?.Invoke(logicBlockOption, UpdatePriority.Normal);
                }
            }
        }

        private void _setPinConfig(int pinNumber, int Config)
        {
            if (pinNumber < _numPins)
            {
                this._pinParam1[pinNumber] = Config;
                onConfigChange?.Invoke();
            }
        }

        /// <summary>
        /// Pin numbers at or past the pin count read as false.
        /// </summary>
        public bool getPinState(int pinNumber)
        {
            if (pinNumber < _numPins)
            {
                return _pinState[pinNumber];
            }
            return false;
        }

        /// <summary>
        /// Pin state only comes from 0x48 options in processOption. onStateChange fires only when a
        /// pin's state actually flips.
        /// </summary>
        private void setPinState(int pinNumber, bool pinState)
        {
            if ((pinNumber < _numPins) && (_pinState[pinNumber] != pinState))
            {
                _pinState[pinNumber] = pinState;
                onStateChange?.Invoke();
            }
        }
        
        /// <summary>
        /// This delegate receives every outgoing option. While it is null, changes stay local.
        /// </summary>
        internal Delegates.deviceUpdate SendUpdate
        {
            set{ this._sendUpdate = value;}
            get{ return this._sendUpdate;}
        }

        public int numberPins{
            get{return this._numPins;}
        }

        /// <summary>
        /// Byte 0 is the opcode, byte 1 the count of bytes after the first two, byte 2 the block
        /// number and byte 3 the type, followed by one Func, Config pair per pin. For example, a
        /// four-pin block 2 set as output, with pin 0 at Func 1 and Config 3, starts {0x19, 10, 2,
        /// 0, 1, 3, ...}, since 4*2+2 = 10.
        /// </summary>
        internal byte[] logicBlockOption
        {
            get{
                byte[] option = new byte[12];
                option[0] = 0x19;
                option[1] = (byte)(this.numberPins*2+2);
				option[2] = (byte)this._blockNum;
				option[3] = (byte)this._type;
                for (int i = 0; i < numberPins; i++)
                {
                    option[4 + 2 * i] = (byte)(_pinFunc[i]);
                    option[5 + 2 * i] = (byte)(_pinParam1[i]);
                }
                return option;
            }
        }

		/// <summary>
		/// Writes the block as a standalone LOGICIO document in UTF-8. FileMode.Create overwrites
		/// any existing file.
		/// </summary>
		public void SaveConfigToFile(string filename)
		{
			SaveConfigToFile(filename, new System.Text.UTF8Encoding());
		}
		
		public void SaveConfigToFile(string filename, System.Text.Encoding encoding)
		{
			FileStream theFile = new FileStream(filename, FileMode.Create);
			SaveConfigToStream(theFile, encoding);
			theFile.Close();
		}

		/// <summary>
		/// Writes only the Logic element into a writer the caller owns. Level 0 means the
		/// sub-preset filter in SaveToXml never applies.
		/// </summary>
		public void SaveConfigToXml(XmlTextWriter xmlOut)
		{
			this.SaveToXml(xmlOut, 0);
		}
		

	
        /// <summary>
        /// A missing file is ignored and leaves the current settings in place; other exceptions
        /// reach the caller. With SaveToDevice true, the loaded values are also sent to the device.
        /// </summary>
        public void LoadConfigFromFile(string filename, bool SaveToDevice)
		{
			try
			{
				FileStream theFile = new FileStream(filename, FileMode.Open);
				
				LoadConfigFromStream(theFile, SaveToDevice);
				theFile.Close();

			}
			catch (FileNotFoundException)
			{
			}
		}
		
		/// <summary>
		/// Flushes the writer but leaves the stream open for the caller to close.
		/// </summary>
		public void SaveConfigToStream(Stream stream, System.Text.Encoding encoding)
		{
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			xmlOut.Formatting  = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteStartElement("LOGICIO");
			this.SaveToXml(xmlOut, 0);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

        public void CopyToStream(Stream stream, System.Text.Encoding encoding)
		{

		}

		public void CopyToStream(Stream stream, System.Text.Encoding encoding, int copyLevel)
		{
			CopyToStream(stream, encoding);
		}

        /// <summary>
        /// At level 4 the block is written only while the sub preset is selected; at any other
        /// level it is always written. Each pin becomes a Pin child holding its index, Func and
        /// Config as decimal text.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
			if ((level != 4) ||
				(this._subPresetSelected == true))
			{
				xmlOut.WriteStartElement("Logic");
				xmlOut.WriteAttributeString("IOType", this._type.ToString());
				for (int i=0; i<numberPins; i++)
				{
					xmlOut.WriteStartElement("Pin");
                    xmlOut.WriteAttributeString("num", i.ToString());
                    xmlOut.WriteAttributeString("Func", this._pinFunc[i].ToString());
                    xmlOut.WriteAttributeString("Config", this._pinParam1[i].ToString());
					xmlOut.WriteEndElement();
				}
				xmlOut.WriteEndElement();
			}
        }


		/// <summary>
		/// Only a document whose root element is LOGICIO is loaded. Setting XmlResolver to null
		/// stops the reader from resolving external resources.
		/// </summary>
		public void LoadConfigFromStream(Stream stream, bool SaveToDevice)
		{
			XmlTextReader xmlIn = new XmlTextReader(stream);
			xmlIn.XmlResolver = null;
			xmlIn.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			xmlIn.MoveToContent();
			if (xmlIn.Name == "LOGICIO")
			{
				LoadConfigFromXml(xmlIn, SaveToDevice);
			}
		}
        /// <summary>
        /// Expects the reader on the Logic element or one node before it. Each pass reads one node,
        /// so the loop stops on the first node that isn't a Pin, such as the closing Logic tag, and
        /// leaves the reader there.
        /// </summary>
        public bool LoadConfigFromXml( XmlTextReader xmlIn, bool SaveToDevice )
		{
            // The earlier flag is kept and restored on exit, so a load started inside another load
            // keeps the outer setting.
            bool savedRestoringPreset = noSaveToDevice;
            noSaveToDevice = !SaveToDevice;

			if (xmlIn.Name != "Logic") xmlIn.Read();
            if (xmlIn.Name == "Logic")
            {
                string attr = xmlIn.GetAttribute("IOType");
                if (attr != null)
                {
                    // Only the exact enum names change the type; any other text keeps the current
                    // one.
                    switch (attr)
                    {
                        case "LOGIC_IO_INPUT":
                            {
                                this.IOType = LOGIC_IO_TYPE.LOGIC_IO_INPUT;
                            } break;
                        case "LOGIC_IO_OUTPUT":
                            {
                                this.IOType = LOGIC_IO_TYPE.LOGIC_IO_OUTPUT;
                            } break;
                    }
                }
                // With SaveToDevice true, every pin setter sends the full block. A four-pin load
                // can therefore send up to nine options: one for a type change, plus a Func and a
                // Config for each pin.
                do
                {
                    xmlIn.Read();
                    if (xmlIn.Name == "Pin") 
                    {
                        // If num is absent, pin number 0xff stays, and the pin setters ignore it
                        // for blocks with fewer than 256 pins, so that Pin's Func and Config are
                        // dropped. int.Parse throws on non-numeric text.
                        int pinNumber = 0xff;
                        attr = xmlIn.GetAttribute("num");
                        if (attr != null)
                        {
                            pinNumber = int.Parse(attr);
                        }

                        attr = xmlIn.GetAttribute("Func");
                        if (attr != null)
                        {
                            this.setPinFunc(pinNumber, int.Parse(attr));
                        }
                        attr = xmlIn.GetAttribute("Config");
                        if (attr != null)
                        {
                            this.setPinConfig(pinNumber, int.Parse(attr));
                        }
                    }
                } while ((xmlIn.EOF == false) && (xmlIn.Name == "Pin"));
            }
            
            noSaveToDevice = savedRestoringPreset;
            return (false);
        }
	
        /// <summary>
        /// Handles 0x19 for the full block configuration and 0x48 for pin states. Options for
        /// another block, or options that are too short, are ignored. Private setters are used so
        /// values from the device are not sent back.
        /// </summary>
        public void processOption(byte[] option)
        {
            byte opcode = option[0];
			switch (opcode)
			{
				case 0x19:
				{
					// The option needs 4 header bytes plus two per pin, which is 12 bytes for four
					// pins.
					if ((option.Length >= this.numberPins*2+4) && (option[2] == _blockNum))
					{
						// onFuncChange and onConfigChange fire for every pin, even when the
						// incoming values match the stored ones.
						this.setIOType((LOGIC_IO_TYPE)option[3]);
                        for (int pinNumber = 0;pinNumber < this._numPins;pinNumber++)
                        {
                            this._setPinFunc(pinNumber, option[4+2*pinNumber]);
                            this._setPinConfig(pinNumber, option[5+2*pinNumber]);
                        }
					}
				}break;

                case 0x48:
                {
					// The option needs 3 header bytes plus one per pin. Any nonzero byte reads as
					// an active pin.
					if ((option.Length >= numberPins+3) && (option[2] == _blockNum))
					{
                        for (int pinNumber = 0;pinNumber < _numPins;pinNumber++)
                        {
                            setPinState(pinNumber, (option[3+pinNumber] != 0));
                        }
					}
                }break;
			}
        }
	
		// called when needed to make sure the state of the device is active on this app
		public void deviceGetALLOptions(List<byte[]> options)
		{
            // Requests both the block configuration and the pin states. Byte 1 is 1 because each
            // request carries one byte after the first two.
            options.Add(new byte[] {0x19, 1, (byte)_blockNum});
            options.Add(new byte[] {0x48, 1, (byte)_blockNum});
		}

        /// <summary>
        /// Pin states are polled only while something is subscribed to onStateChange.
        /// </summary>
        public bool hasMetersToGet()
              {
                  return (this.onStateChange != null);
              }

        internal void getMeters(List<byte[]> options)
        {
            if (this.onStateChange != null)
            {
                options.Add(new byte[] {0x48, 1, (byte)_blockNum});
            }
        }

        /// <summary>
        /// Resets every state to false without raising onStateChange, so listeners keep showing the
        /// old state until the next 0x48 option arrives.
        /// </summary>
        internal void clearMeters()
        {
            for (int pinNumber = 0;pinNumber < _pinState.Length;pinNumber++)
            {
                _pinState[pinNumber] = false;
            }
        }

		/// <summary>
		/// The two requests are queued only when the sub preset is both selected and supported.
		/// </summary>
		internal void getSubPresetOptions(List<byte[]> options)
		{
			if ((this._subPresetSelected == true) && (this._subPresetSupported == true))
			{
				deviceGetALLOptions(options);
			}
		}

		#region Printing
		/// <summary>
		/// Draws labels at hOffset+10 and values at hOffset+120, in rows 20 units apart starting at
		/// vOffset+40. Block numbers and preset configs print one-based, so block 0 reads "Logic
		/// Block 1" and Config 2 reads "Recall Preset 3". A Func value with no matching case leaves
		/// its row's value blank.
		/// </summary>
		internal void Print(PrintPageEventArgs ev, int hOffset, int vOffset)
		{
			Graphics g = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
			Font font = new Font("Times New Roman", 10);
			
			g.DrawString("Logic Block " + (_blockNum+1), font, brush, hOffset, vOffset);

			g.DrawString("Type:",    font, brush, hOffset + 10, vOffset + 20);
			g.DrawString("Pin 1:", font, brush, hOffset + 10, vOffset + 40);
			g.DrawString("Pin 2:", font, brush, hOffset + 10, vOffset + 60);
			g.DrawString("Pin 3:", font, brush, hOffset + 10, vOffset + 80);
			g.DrawString("Pin 4:", font, brush, hOffset + 10, vOffset + 100);

			if (this._type == LOGIC_IO_TYPE.LOGIC_IO_INPUT)
			{
				g.DrawString("Input", font, brush, hOffset + 120, vOffset + 20);
				for (int i=0; i<numberPins; i++)
				{
					switch (this.getPinFunc(i))
					{
						case (int)LogicIO.LOGIC_IN_FUNCS.LOGIC_IN_NONE:
							g.DrawString("No Function", font, brush, hOffset + 120, vOffset + 40 + 20 * i);
							break;
						case (int)LogicIO.LOGIC_IN_FUNCS.LOGIC_IN_PRESETRECALL:
							g.DrawString("Recall Preset " + (this.getPinConfig(i) + 1), font, brush, hOffset + 120, vOffset + 40 + 20 * i);
							break;
						case (int)LogicIO.LOGIC_IN_FUNCS.LOGIC_IN_PUSH_TO_TALK:
							g.DrawString("Push to Talk ", font, brush, hOffset + 120, vOffset + 40 + 20 * i);
							break;
					}					
				}
			}
			else
			{
				g.DrawString("Output", font, brush, hOffset + 120, vOffset + 20);
				for (int i=0; i<numberPins; i++)
				{
					switch (this.getPinFunc(i))
					{
						case (int)LogicIO.LOGIC_OUTPUT_FUNCS.LOGIC_OUT_NONE:
							g.DrawString("No Function", font, brush, hOffset + 120, vOffset + 40 + 20 * i);
							break;
						case (int)LogicIO.LOGIC_OUTPUT_FUNCS.LOGIC_OUT_GPO:
							g.DrawString("General Purpose IO ", font, brush, hOffset + 120, vOffset + 40 + 20 * i);
							break;
					}					
				}
			}
            // The brush and font are created on each call and disposed here.
            brush.Dispose();
			font.Dispose();
		}

		#endregion

	}
}
