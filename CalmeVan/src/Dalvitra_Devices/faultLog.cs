/*
 * Keeps a device's fault log as a table of events keyed by event number, filled from 0x2f options.
 * processOption decodes each option into a FAULT_LOG_EVENT and stores it through _saveEvent, which
 * replaces any entry with the same number and raises onEventLogChange with that number.
 * deviceGetALLOptions queues a request for each event number from 0 to 699. clearLog tells the
 * device to clear and blanks the local entries. SaveToXml writes only the entries whose type is
 * not FAULT_TYPE_NONE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;


namespace CalmeVan.Dalvitra_Devices
{
	public class faultLog 
	{
		public enum FAULT_TYPES
		{
			FAULT_TYPE_NONE      , 
			FAULT_TYPE_THERMAL   ,
			FAULT_TYPE_CHANNEL   ,
			FAULT_TYPE_SUPPLY    ,
			FAULT_TYPE_FUSE      ,
			FAULT_TYPE_RAIL      ,
			FAULT_TYPE_POWER     ,
			FAULT_TYPE_DSP       ,
			FAULT_TYPE_MEMORY    ,
			FAULT_TYPE_NETWORK   ,
			FAULT_TYPE_NETAUDIO  ,
			FAULT_TYPE_CF        ,
			FAULT_TYPE_SEC_CHANGE,
			FAULT_TYPE_TIME_CHANGE,
			FAULT_TYPE_RTC_EVENT,
			FAULT_TYPE_MICROCONTROLLER,
            FAULT_TYPE_UNKNOWN
		};


		/// <summary>
		/// Holds one decoded event; a type of FAULT_TYPE_NONE marks an empty slot.
		/// </summary>
		public struct FAULT_LOG_EVENT
		{
			public int         eventNumber;
			public faultLog.FAULT_TYPES type  ;
			public System.DateTime time;
			public int         chan;
			public string      desc;
			public byte[]		data;

			private string cachedPrintableData;
			/// <summary>
			/// Formats data as two-digit uppercase hex, each followed by a space, so {0x0A, 0xFF}
			/// gives "0A FF ". Null data gives an empty string. The result is cached after the
			/// first call.
			/// </summary>
			public string PrintableData()
			{
				if ( cachedPrintableData == null )
				{
					if (data != null)
					{
						int len = data.Length;
						StringBuilder temp = new StringBuilder(len*3);
						for (int i = 0; i < len; i++)
						{
							temp.AppendFormat("{0:X2} ", data[i]);
						}
						cachedPrintableData = temp.ToString();
					}
					else
					{
						cachedPrintableData = "";
					}
				}
				return cachedPrintableData;
			}

			/// <summary>
			/// A channel of 0xFF means no channel. Other values print one-based, so 0 prints "1".
			/// </summary>
			public string PrintableChannel()
			{
				if (chan == 0xFF)
				{
					return "n/a";
				}
				else
				{
					return (chan + 1).ToString();
				}
			}

			public override string ToString()
			{
				return string.Format("#{0} desc={1} time={2} type={3} channel={4} data={5}",
					eventNumber, desc, time.ToString("g"), type, PrintableChannel(), PrintableData());
			}
		}


        public event Delegates.delegateChanUIEvent onEventLogChange;

		private Delegates.deviceUpdate _sendUpdate=null;

		/// <summary>
		/// Keys are event numbers as int; values are boxed FAULT_LOG_EVENT structs.
		/// </summary>
		private readonly System.Collections.Hashtable _events = new System.Collections.Hashtable();

		internal Delegates.deviceUpdate SendUpdate 
		{
			set{_sendUpdate = value;}
			get{return _sendUpdate;}
		}

		/// <summary>
		/// Returns a shallow copy, so callers can enumerate or change it without touching the
		/// stored table.
		/// </summary>
		public System.Collections.Hashtable eventsList
		{
			get{
				return (System.Collections.Hashtable)_events.Clone();
			}
		}

		/// <summary>
		/// Options longer than 42 bytes carry a full event. Shorter ones either confirm a clear,
		/// when bytes 2 and 3 are 0xFF and 0xAA, or mark that event number as empty.
		/// </summary>
		public void processOption(byte[] option)
		{
			byte opcode = option[0];
			switch (opcode)
			{

				case 0x2f:
				{
					if (option.Length > 42)
					{
						FAULT_LOG_EVENT event_loc = new FAULT_LOG_EVENT();
						// The event number is big-endian in bytes 2 and 3, so bytes 0x01, 0x2C
						// give 300.
						event_loc.eventNumber = (option[2]*256)+option[3];
						event_loc.type = (FAULT_TYPES) option[4];
                        // The year byte counts from 2000, and the month, day, hour, minute and
                        // second bytes follow it.
                        byte year =  option[5];
                        byte month = option[6];
                        byte day =   option[7];
                        byte hour =  option[8];
                        byte minute =option[9];
                        byte second= option[10];
                        // Out-of-range date fields, including a day past the end of its month,
                        // leave time at DateTime default.
                        if ((year > 0)&&(month > 0)&&(month <=12)&&(day > 0)&&(day <= System.DateTime.DaysInMonth(2000+year, month))&&
                            (hour <= 23)&&(minute <= 59)&&(second <= 59))
                        {
                            event_loc.time = new System.DateTime(2000+year,month,day,hour,minute,second);
                        }
						event_loc.chan = option[11];
						// The description is the 30 ASCII bytes at 12 to 41, with trailing NULs
						// and spaces trimmed.
						event_loc.desc = System.Text.Encoding.ASCII.GetString(option, 12, 30).TrimEnd(new char[]{'\0',' '});
						byte datalength = option[42];
						event_loc.data = new byte[datalength];
						// Byte 42 gives the data length, and the data is copied from byte 43.
						// ConstrainedCopy throws if the option is shorter than 43 plus that
						// length, and the event is then not saved.
						System.Array.ConstrainedCopy(option, 43, event_loc.data, 0, datalength);
						_saveEvent(event_loc);
					}
					else
					{
						if ((option[2] == 0xff)&&(option[3]==0xaa))
						{
							_clearLog();
						}
						else
						{
							int number = (option[2]*256)+option[3];
							FAULT_LOG_EVENT event_loc = new FAULT_LOG_EVENT();
							event_loc.eventNumber = number;
							event_loc.type = FAULT_TYPES.FAULT_TYPE_NONE;
							_saveEvent(event_loc);
						}
					}
				}break;
			}
		}

		public void deviceGetALLOptions(List<byte[]> options)
		{
			// Byte 2 holds the high part of the event number and byte 3 the low part, so 300
			// becomes 1, 44. Byte 1, 0x12 (18), is the count of bytes after the first two of the
			// 20-byte request.
			for(int backNumber = 0; backNumber < 700;backNumber++)
			{
				byte[] eventSearch = new byte[20];
				eventSearch[0] = 0x2f;
				eventSearch[1] = 0x12;
				eventSearch[2]=(byte) (backNumber / 256);
				eventSearch[3]=(byte) (backNumber % 256);
                options.Add(eventSearch);
			}
		}

		protected void _saveEvent(FAULT_LOG_EVENT evnt)
		{
			// Hashtable.Add throws on an existing key, so the old entry is removed first.
			if (_events.ContainsKey(evnt.eventNumber))
			{
				_events.Remove(evnt.eventNumber);
			}
			_events.Add(evnt.eventNumber, evnt);
			onEventLogChange?.Invoke(evnt.eventNumber);
		}

		/// <summary>
		/// Sends the same 0xFF, 0xAA marker that processOption recognises as a clear, then blanks
		/// the local entries without waiting for a reply.
		/// </summary>
		public void clearLog()
		{
			byte[] option = new byte[5];
			option[0] = 0x2f;
			option[1]=0x3;
			option[2]=0xFF;
			option[3]=0xAA;
			option[4]=0xFF;

			_sendUpdate?.Invoke(option, UpdatePriority.Normal);

			_clearLog();
		}

		/// <summary>
		/// Blanks entries by storing FAULT_TYPE_NONE events numbered from 0 upward, rather than
		/// removing keys. The entry count is re-read on each pass. SaveToXml then skips these
		/// entries, and each store raises onEventLogChange.
		/// </summary>
		private void _clearLog()
		{
			for (int backNumber = 0; backNumber < eventsList.Count;backNumber++)
			{
				FAULT_LOG_EVENT event_loc = new FAULT_LOG_EVENT();
				event_loc.eventNumber = backNumber;
				event_loc.type = FAULT_TYPES.FAULT_TYPE_NONE;
				_saveEvent(event_loc);
			}
		}

		public void SaveToStream(Stream stream, System.Text.Encoding encoding)
		{
			XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
			xmlOut.Formatting  = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteStartElement("DSPFaultLog");
			this.SaveToXml(xmlOut);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}

		public void SaveToXml(XmlTextWriter xmlOut)
		{
			// Hashtable enumeration order is not sorted by event number, so entries come out in no
			// set order. Time is written with the "G" format of the current culture.
			foreach (FAULT_LOG_EVENT evnt in _events.Values)
			{
				if (evnt.type != FAULT_TYPES.FAULT_TYPE_NONE)
				{
					xmlOut.WriteStartElement("FAULT_EVENT");
					xmlOut.WriteAttributeString("Number", evnt.eventNumber.ToString());
					xmlOut.WriteAttributeString("Description", evnt.desc);
					xmlOut.WriteAttributeString("Time", evnt.time.ToString("G"));
					xmlOut.WriteAttributeString("Type", evnt.type.ToString());
					xmlOut.WriteAttributeString("Channel", evnt.PrintableChannel());
					xmlOut.WriteAttributeString("Data", evnt.PrintableData());
					xmlOut.WriteEndElement();
				}
			}
		}
	}
}
