/*
 * Mirrors a device's real-time clock and its table of 100 scheduled events, converts both to and
 * from the device's byte options, saves them as XML and prints them. A one-second timer advances a
 * local copy of the device time. The public setters and saveEvent change state, raise onTimeChange
 * or onEventChange, and push the re-encoded option through the SendUpdate callback. processOption
 * applies records received from the device through private paths that never call SendUpdate.
 * LoadConfigFromXml reuses the public setters but sets noSaveToDevice for its duration, so a load
 * can be kept from sending anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Xml;
using System.IO;

using System.Timers;

using Timer = System.Timers.Timer;

using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices
{
    public class rtcEvents
    {
        /// <summary>
        /// Daylight-saving flag, true from construction. It is sent as byte 2 of the clock option
        /// and written as the DST attribute.
        /// </summary>
        private bool _adjustDST;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread when no SynchronizingObject
        /// is set, so onTimeChange handlers may run off the UI thread.
        /// </summary>
        private readonly Timer t = new Timer(1000);
        /// <summary>
        /// Starts at the PC's local time. After that it moves only through timer ticks, the
        /// deviceTime setter or a clock option from the device.
        /// </summary>
        private DateTime _devTime;
        /// <summary>
        /// Callback that receives an encoded option record; while it is null nothing is sent.
        /// </summary>
        private deviceUpdate _sendUpdate;
        /// <summary>
        /// Maps an int event number to a boxed RTC_EVENT. Because RTC_EVENT is a struct, reading an
        /// entry yields a copy, so edits only take effect through saveEvent or _saveEvent.
        /// </summary>
        private readonly Hashtable _events = new Hashtable();
        /// <summary>
        /// True only while LoadConfigFromXml runs with SaveToDevice false. The setters and
        /// saveEvent check it before calling _sendUpdate.
        /// </summary>
        private bool noSaveToDevice;

        /// <summary>
        /// Fills slots 0–99 with events of type NONE. At this point _sendUpdate and both event
        /// handlers are still null, so saveEvent only stores them.
        /// </summary>
        public rtcEvents()
        {
            _adjustDST = true;
            _devTime = DateTime.Now;
            t.Elapsed += new ElapsedEventHandler(t_Elapsed);
            t.Start();

            for (int i = 0; i < 100; i++)
            {
                RTC_EVENT evnt = new RTC_EVENT { eventNumber = i, type = RTC_EVENT_TYPES.RTC_EVENT_NONE, time = new DateTime(2000, 1, 1, 1, 0, 0) };
                saveEvent(evnt);
            }
        }

        /// <summary>
        /// Adds one second per tick and raises onTimeChange, without sending anything to the
        /// device.
        /// </summary>
        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            _devTime = _devTime.AddSeconds(1);
            if (onTimeChange != null) { onTimeChange(); }
        }

        /// <summary>
        /// Setting an equal value does nothing. A different value is stored, raises onTimeChange,
        /// and sends the full clock option, which also carries the current DST flag.
        /// </summary>
        public DateTime deviceTime
        {
            get { return _devTime; }
            set
            {
                if (_devTime != value)
                {
                    setDateTime(value);
                    if (!noSaveToDevice&&_sendUpdate != null)
                    {
                        _sendUpdate(rtcOption, UpdatePriority.Normal);
                    }
                }
            }
        }

        public bool AdjustDST
        {
            get { return _adjustDST; }
            set
            {
                if (_adjustDST != value)
                {
                    setAdjustDST(value);
                    if (!noSaveToDevice&&_sendUpdate != null)
                    {
                        _sendUpdate(rtcOption, UpdatePriority.Normal);
                    }
                }
            }
        }

        private void setAdjustDST(bool value)
        {
            _adjustDST = value;
            if(onTimeChange != null) {
                onTimeChange();
            }
        }

        /// <summary>
        /// Builds the 10-byte clock option: option id, length 8 for the bytes that follow, DST
        /// flag, year modulo 100, month, day, hour, minute, second and weekday. processOption adds
        /// 2000 back to the year byte.
        /// </summary>
        protected byte[] rtcOption
        {
            get
            {
                var optData = new byte[10];
                optData[0] = (byte)CalmeVanConstants.OPT_RTC_OPTION;
                optData[1] = 8;			// Length

                optData[2] = (byte)(_adjustDST ? 1 : 0);
                optData[3] = (byte)(_devTime.Year % 100);
                optData[4] = (byte)_devTime.Month;
                optData[5] = (byte)_devTime.Day;
                optData[6] = (byte)_devTime.Hour;
                optData[7] = (byte)_devTime.Minute;
                optData[8] = (byte)_devTime.Second;

                // Weekdays are numbered 1 for Monday through 7 for Sunday, unlike DayOfWeek, where
                // Sunday is 0.
                switch (_devTime.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        optData[9] = 1;
                        break;
                    case DayOfWeek.Tuesday:
                        optData[9] = 2;
                        break;
                    case DayOfWeek.Wednesday:
                        optData[9] = 3;
                        break;
                    case DayOfWeek.Thursday:
                        optData[9] = 4;
                        break;
                    case DayOfWeek.Friday:
                        optData[9] = 5;
                        break;
                    case DayOfWeek.Saturday:
                        optData[9] = 6;
                        break;
                    case DayOfWeek.Sunday:
                        optData[9] = 7;
                        break;
                }

                return optData;
            }
        }

        /// <summary>
        /// Encodes one stored event as a 37-byte option, or returns null when the number has no
        /// entry. The layout is: id, length 35, event number, 20 name bytes, type, hour, minute,
        /// day mask, channel type and channel, then param1 and param2 as four bytes each, most
        /// significant first.
        /// </summary>
        protected byte[] rtcEventOptionGet(int evNum)
        {
            if (_events.ContainsKey(evNum))
            {
                var ret = new byte[37];
                RTC_EVENT ev = (RTC_EVENT)_events[evNum];

                ret[0] = (byte)CalmeVanConstants.OPT_RTC_EVENT_OPTION;      //Option #
                ret[1] = 35;											//Length

                // The event number, channel type and channel are cast to one byte each, so only
                // their low 8 bits are sent.
                ret[2] = (byte)evNum;

                // Names are cut to 20 characters and zero-padded. Each character keeps only its
                // low 8 bits, and a null name sends 20 zeros.
                char[] c = (ev.name ?? string.Empty).ToCharArray();
                for (int i = 0; i < 20; i++)
                {
                    if (i < c.Length)
                    {
                        ret[3 + i] = (byte)c[i];
                    }
                    else
                    {
                        ret[3 + i] = 0;
                    }
                }

                ret[23] = (byte)ev.type;
                // Only hour and minute are sent; the date and seconds of ev.time are dropped.
                ret[24] = (byte)ev.time.Hour;
                ret[25] = (byte)ev.time.Minute;
                ret[26] = 0;

                // Bit 0 is Monday, up to bit 6 for Sunday. An event on Monday and Friday gives 1 +
                // 16 = 17.
                if (ev.runOnMonday) { ret[26] |= 1; }
                if (ev.runOnTuesday) { ret[26] |= 2; }
                if (ev.runOnWednesday) { ret[26] |= 4; }
                if (ev.runOnThursday) { ret[26] |= 8; }
                if (ev.runOnFriday) { ret[26] |= 16; }
                if (ev.runOnSaturday) { ret[26] |= 32; }
                if (ev.runOnSunday) { ret[26] |= 64; }

                ret[27] = (byte)ev.chanType;
                ret[28] = (byte)ev.chan;
                // Example: param1 = 258 encodes as 0, 0, 1, 2. A negative value shifts with sign
                // extension, but the masking keeps each byte correct, so processOption rebuilds
                // the same int.
                ret[29] = (byte)((ev.param1 >> 24) & 0xFF);
                ret[30] = (byte)((ev.param1 >> 16) & 0xFF);
                ret[31] = (byte)((ev.param1 >> 8) & 0xFF);
                ret[32] = (byte)((ev.param1 >> 0) & 0xFF);

                ret[33] = (byte)((ev.param2 >> 24) & 0xFF);
                ret[34] = (byte)((ev.param2 >> 16) & 0xFF);
                ret[35] = (byte)((ev.param2 >> 8) & 0xFF);
                ret[36] = (byte)((ev.param2 >> 0) & 0xFF);

                return ret;
            }
            return null;
        }

        private void setDateTime(DateTime newValue)
        {
            _devTime = newValue;
            if(onTimeChange!=null)
            { onTimeChange();}
        }

        /// <summary>
        /// Assigning the callback does not push the current state; only later changes are sent.
        /// </summary>
        internal deviceUpdate SendUpdate
        {
            get { return _sendUpdate; }
            set { _sendUpdate = value; }
        }

        /// <summary>
        /// Returns a shallow copy of the table, so adding or removing keys in it leaves the stored
        /// events untouched.
        /// </summary>
        public Hashtable eventsList
        {
            get { return (Hashtable) _events.Clone(); }
        }

        /// <summary>
        /// Dispatches on option[0]. Ids other than the two handled are ignored, as are records
        /// shorter than the lengths checked below. Values applied here go through setDateTime,
        /// setAdjustDST and _saveEvent, which raise change events but never call _sendUpdate.
        /// </summary>
        public void processOption(byte[] option)
        {
            switch (option[0])
            {
                case CalmeVanConstants.OPT_RTC_OPTION:
                    // Needs bytes 0–8. The weekday in byte 9 is not read, because DateTime derives
                    // it.
                    if (option.Length >= 9)
                    {
                        // The month is checked against 1–12 before DaysInMonth is called, so
                        // short-circuit evaluation keeps that call from throwing on month 0 or 13.
                        // Day 29 of month 2 passes only when the year byte plus 2000 is a leap
                        // year.
                        byte year = option[3];
                        byte month = option[4];
                        byte day = option[5];
                        byte hour = option[6];
                        byte minute = option[7];
                        byte second = option[8];

                        byte dST = option[2];


                        // Any out-of-range field, including a day past the end of its month,
                        // resets the clock to 2000-01-01 00:00:00 and leaves the DST flag as it was.
                        if ((year == 0) || (month == 0) || (month > 12) || (day == 0) || (day > DateTime.DaysInMonth(year + 2000, month)) || (hour > 23) || (minute > 59) ||
                             (second > 59))
                        {
                            setDateTime(new DateTime(2000, 1, 1, 0, 0, 0));
                        }
                        else
                        {
                            // The DST flag is applied before the time, and each of the two calls
                            // raises onTimeChange.
                            setAdjustDST(dST != 0? true : false);
                            setDateTime(new DateTime(year + 2000, month, day, hour, minute, second));
                        }
                    }
                    break;


                case CalmeVanConstants.OPT_RTC_EVENT_OPTION:
                    // Event records need the full 37 bytes that rtcEventOptionGet produces.
                    if (option.Length >= 37)
                    {
                        RTC_EVENT evnt = new RTC_EVENT();

                        // Any event number from 0 to 255 is accepted here, including numbers above
                        // 99 that the constructor never created.
                        evnt.eventNumber = option[2];
                        // ASCII decoding turns bytes above 127 into '?', and trailing zero and
                        // space padding is removed.
                        evnt.name = Encoding.ASCII.GetString(option, 3, 20).TrimEnd(new[] { '\0', ' ' });
                        evnt.type = (RTC_EVENT_TYPES)option[23];

                        byte hour = option[24];
                        byte minute = option[25];

                        // An out-of-range hour or minute leaves time at DateTime.MinValue.
                        // Otherwise the time is placed on today's date.
                        if ((hour <= 23) && (minute <= 59))
                        {
                            DateTime now = DateTime.Today;
                            evnt.time = new DateTime(now.Year, now.Month, now.Day, hour, minute, 0);
                        }

                        evnt.runOnMonday = (option[26] & 1) != 0;
                        evnt.runOnTuesday = (option[26] & 2) != 0;
                        evnt.runOnWednesday = (option[26] & 4) != 0;
                        evnt.runOnThursday = (option[26] & 8) != 0;
                        evnt.runOnFriday = (option[26] & 16) != 0;
                        evnt.runOnSaturday = (option[26] & 32) != 0;
                        evnt.runOnSunday = (option[26] & 64) != 0;

                        evnt.chanType = option[27];
                        evnt.chan = option[28];
                        // Rebuilds the big-endian ints. A first byte of 128 or more gives a
                        // negative value, which matches how negative params are encoded.
                        evnt.param1 = ((option[29] << 24) + (option[30] << 16) + (option[31] << 8) + option[32]);
                        evnt.param2 = ((option[33] << 24) + (option[34] << 16) + (option[35] << 8) + option[36]);

                        // Stores without sending, so a received event is not echoed back to the
                        // device.
                        _saveEvent(evnt);
                    }
                    break;

            }
        }

        /// <summary>
        /// Appends one clock record with a zero length byte, then 100 event records. Each event
        /// record is the option id, length 9, event number 0–99 and eight zero bytes.
        /// </summary>
        public void deviceGetALLOptions(List<byte[]> options)
        {
            options.Add(new byte[] { (byte)CalmeVanConstants.OPT_RTC_OPTION, 0 });

            for (byte i = 0; i < 100; i++)
            {
                options.Add(new byte[] { (byte)CalmeVanConstants.OPT_RTC_EVENT_OPTION, 9, i, 0, 0, 0, 0, 0, 0, 0, 0 });
            }
        }

        /// <summary>
        /// Stores the event, raises onEventChange, then sends its encoding when a callback is set
        /// and noSaveToDevice is false. The lookup cannot return null here, because the event was
        /// just stored.
        /// </summary>
        public void saveEvent(RTC_EVENT evnt)
        {
            _saveEvent(evnt);
            if ((_sendUpdate != null) && (!noSaveToDevice))
            {
                _sendUpdate(rtcEventOptionGet(evnt.eventNumber), UpdatePriority.Normal);
            }
        }

        /// <summary>
        /// Replaces any existing entry with the same number, so a duplicate key does not throw.
        /// </summary>
        protected void _saveEvent(RTC_EVENT evnt)
        {
            if (_events.ContainsKey(evnt.eventNumber)) { _events.Remove(evnt.eventNumber); }

            _events.Add(evnt.eventNumber, evnt);
            if (onEventChange != null) { onEventChange(evnt.eventNumber); }
        }

        /// <summary>
        /// Returns the lowest number from 0 to 99 whose stored event has type NONE, skipping
        /// missing keys. For example, with events 0–4 in use and 5 empty it returns 5. When no
        /// empty slot is found it returns 1.
        /// </summary>
        public int LowestFreeIndex()
        {
            bool found = false;
            int i = 0;

            for (; i < 100; i++)
            {
                if (_events.ContainsKey(i))
                {
                    found = ((RTC_EVENT)_events[i]).type == RTC_EVENT_TYPES.RTC_EVENT_NONE;
                    if (found)
                    { break; }
                }
            }

            if (!found)
            { return 1; }
            return i;
        }

        /// <summary>
        /// rtcPage 0 prints events 0–49 and page 1 prints events 50–99; any other page prints only
        /// the heading. Each row's y is vOffset + (number % 50) × 13 + 20, so event 57 lands at
        /// vOffset + 111 whatever order the table yields. Labels show the number plus one.
        /// </summary>
        internal void Print(PrintPageEventArgs ev, int hOffset, int vOffset, int rtcPage)
        {
            Graphics g = ev.Graphics;
            Brush blackBrush = new SolidBrush(Color.Black);
            Font textFont = new Font("Times New Roman", 9);

            g.DrawString("Real Time Events ", textFont, blackBrush, hOffset, vOffset);

            foreach (RTC_EVENT e in _events.Values)
            {
                if (((rtcPage == 0) && (e.eventNumber < 50)) || ((rtcPage == 1) && (e.eventNumber >= 50)))
                {
                    g.DrawString("Event " + (e.eventNumber + 1), textFont, blackBrush, hOffset + 10, vOffset + ((e.eventNumber % 50) * 13) + 20);
                    g.DrawString(e.name, textFont, blackBrush, hOffset + 60, vOffset + ((e.eventNumber % 50) * 13) + 20);

                    switch (e.type)
                    {
                        case RTC_EVENT_TYPES.RTC_EVENT_NONE:
                            g.DrawString("No Event", textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            break;
                        case RTC_EVENT_TYPES.RTC_EVENT_PRESET_RECALL:
                            // param1 is shown plus one, so preset 0 prints as Recall Preset 1.
                            g.DrawString("Recall Preset " + (e.param1 + 1), textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            g.DrawString(e.time.ToShortTimeString(), textFont, blackBrush, hOffset + 450, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            break;
                        case RTC_EVENT_TYPES.RTC_EVENT_POWER_CHANGE:
                            // A nonzero param1 prints Standby, and zero prints Power On.
                            g.DrawString(e.param1 != 0 ? "Standby" : "Power On", textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            g.DrawString(e.time.ToShortTimeString(), textFont, blackBrush, hOffset + 450, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            break;
                        case RTC_EVENT_TYPES.RTC_EVENT_LEVEL_CHANGE:
                            g.DrawString("Adjust Level for " + (e.chanType == 0 ? "Output " : "Input ") + (e.chan + 1), textFont, blackBrush,
                                         hOffset + 300, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            g.DrawString(e.time.ToShortTimeString(), textFont, blackBrush, hOffset + 450, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            break;

                        case RTC_EVENT_TYPES.RTC_EVENT_MUTE_CHANGE:
                            if (e.param1 != 0)
                            { g.DrawString("Mute Channel " + (e.chanType == 0 ? "Output " : "Input ") + (e.chan + 1), textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20); }
                            else { g.DrawString("Unmute Channel " + (e.chanType == 0 ? "Output " : "Input ") + (e.chan + 1), textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20); }
                            g.DrawString(e.time.ToShortTimeString(), textFont, blackBrush, hOffset + 450, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            break;

                        case RTC_EVENT_TYPES.RTC_EVENT_SOURCE_CHANGE:

                            if (e.param1 != 0)
                                g.DrawString("Disable Source " + (e.param1 + 1) + "For Output " + (e.chan + 1), textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            else g.DrawString("Enable Source " + (e.param1 + 1) + "For Output " + (e.chan + 1), textFont, blackBrush, hOffset + 200, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            g.DrawString(e.time.ToShortTimeString(), textFont, blackBrush, hOffset + 450, vOffset + ((e.eventNumber % 50) * 13) + 20);
                            break;

                        default:
                            break;
                    }
                }
            }

            blackBrush.Dispose();
            textFont.Dispose();
        }

        /// <summary>
        /// Value type: copies taken from the table or passed to saveEvent are independent of the
        /// stored entry.
        /// </summary>
        public struct RTC_EVENT
        {
            /// <summary>
            /// chanType 0 is printed as Output and any other value as Input.
            /// </summary>
            public enum chanTypes { chanTypeOutput = 0, chanTypeInput = 1 }

            public int eventNumber;
            public string name;
            public RTC_EVENT_TYPES type;
            public DateTime time;
            public bool runOnMonday;
            public bool runOnTuesday;
            public bool runOnWednesday;
            public bool runOnThursday;
            public bool runOnFriday;
            public bool runOnSaturday;
            public bool runOnSunday;

            /// <summary>
            /// chan and chanType are ints but travel to the device as single bytes.
            /// </summary>
            public int chan;
            public int chanType;
            public int param1;
            public int param2;

            /// <summary>
            /// True only when all seven day flags are set. runsAnyDay needs at least one, and
            /// runsNoDay needs none.
            /// </summary>
            public bool runsEveryDay
            {
                get { return (runOnSunday && runOnMonday && runOnTuesday && runOnWednesday && runOnThursday && runOnFriday && runOnSaturday); }
            }

            public bool runsAnyDay
            {
                get { return (runOnSunday || runOnMonday || runOnTuesday || runOnWednesday || runOnThursday || runOnFriday || runOnSaturday); }
            }

            public bool runsNoDay
            {
                get { return !runsAnyDay; }
            }
        }

        /// <summary>
        /// The numeric value is sent as byte 23 of an event record. The member name is written to
        /// the XML Type attribute and matched by string in LoadConfigFromXml, so renaming a member
        /// changes the saved files.
        /// </summary>
        public enum RTC_EVENT_TYPES
        {
            RTC_EVENT_NONE = 0,
            RTC_EVENT_PRESET_RECALL = 1,
            RTC_EVENT_POWER_CHANGE = 2,
            RTC_EVENT_MUTE_CHANGE = 3,
            RTC_EVENT_SOURCE_CHANGE = 4,
            RTC_EVENT_LEVEL_CHANGE = 5
        }

        /// <summary>
        /// Raised after the clock or the DST flag changes, including on every timer tick.
        /// </summary>
        public event delegateUIEvent onTimeChange;
        /// <summary>
        /// Raised with the event number after any event is stored.
        /// </summary>
        public event delegateChanUIEvent onEventChange;


#region Load and Save
	/// <summary>
	/// Uses a UTF8Encoding built with its parameterless constructor, which writes no byte-order
	/// mark.
	/// </summary>
	public void SaveConfigToFile(string filename)
	{
		SaveConfigToFile(filename, new UTF8Encoding());
	}

	public void SaveConfigToFile(string filename, Encoding encoding)
	{
		// FileMode.Create replaces an existing file's contents.
		FileStream fs = new FileStream(filename, FileMode.Create);
		SaveConfigToStream(fs, encoding);
		fs.Close();
	}

    /// <summary>
    /// Writes the RTC_Event_list element without the RTC root, for embedding in a larger document.
    /// LoadConfigFromXml can read it when the reader is positioned on that element.
    /// </summary>
    public void SaveConfigToXml(XmlTextWriter xmlOut)
    {
        SaveToXml(xmlOut, 0);
    }

	public void LoadConfigFromFile(string filename, Boolean SaveToDevice)
	{
		// Only FileNotFoundException is caught. A missing file leaves the current clock and events
		// unchanged, and other errors propagate.
		try
		{
		FileStream fs = new FileStream(filename, FileMode.Open);
        LoadConfigFromStream(fs, SaveToDevice);
		fs.Close();
		} catch(FileNotFoundException){
			//File not there so load defaults
		}
	}

	/// <summary>
	/// Wraps the list in an RTC root, which LoadConfigFromStream requires, and flushes without
	/// closing the caller's stream.
	/// </summary>
	public void SaveConfigToStream(Stream stream, Encoding encoding)
	{
		XmlTextWriter xmlOut = new XmlTextWriter(stream, encoding);
		xmlOut.Formatting = Formatting.Indented;

		xmlOut.WriteStartDocument();
		xmlOut.WriteStartElement("RTC");
		SaveToXml(xmlOut, 0);
		xmlOut.WriteEndElement();
		xmlOut.WriteEndDocument();
		xmlOut.Flush();
	}

    public void CopyToStream(Stream stream, Encoding encoding) { }
    public void CopyToStream(Stream stream, Encoding encoding, int copyLevel) { CopyToStream(stream, encoding); }

    /// <summary>
    /// Writes nothing when level is 3 or more. Events of type NONE are left out, so loading a file
    /// only overwrites the numbers it lists and other slots keep their current contents.
    /// </summary>
    public void SaveToXml(XmlTextWriter xmlOut, int level)
    {
        if (level < 3)
        {
            xmlOut.WriteStartElement("RTC_Event_list");
            xmlOut.WriteAttributeString("DST", _adjustDST.ToString());

            foreach (RTC_EVENT e in _events.Values)
            {
                if (e.type != RTC_EVENT_TYPES.RTC_EVENT_NONE)
                {
                    xmlOut.WriteStartElement("RTC_EVENT");

                    xmlOut.WriteAttributeString("Number", e.eventNumber.ToString());
                    xmlOut.WriteAttributeString("Name", e.name);
                    // The time is written in the current culture's short-time format and read back
                    // with DateTime.Parse, which places it on today's date; seconds are not kept.
                    xmlOut.WriteAttributeString("Time", e.time.ToShortTimeString());
                    xmlOut.WriteAttributeString("Type", e.type.ToString());
                    xmlOut.WriteAttributeString("ChanType", e.chanType.ToString());
                    xmlOut.WriteAttributeString("Chan", e.chan.ToString());
                    xmlOut.WriteAttributeString("Param1", e.param1.ToString());
                    xmlOut.WriteAttributeString("Param2", e.param2.ToString());

                    xmlOut.WriteAttributeString("Monday", e.runOnMonday.ToString());
                    xmlOut.WriteAttributeString("Tuesday", e.runOnTuesday.ToString());
                    xmlOut.WriteAttributeString("Wednesday", e.runOnWednesday.ToString());
                    xmlOut.WriteAttributeString("Thursday", e.runOnThursday.ToString());
                    xmlOut.WriteAttributeString("Friday", e.runOnFriday.ToString());
                    xmlOut.WriteAttributeString("Saturday", e.runOnSaturday.ToString());
                    xmlOut.WriteAttributeString("Sunday", e.runOnSunday.ToString());

                    xmlOut.WriteEndElement(); //RTC_EVENT
                }
            }

            xmlOut.WriteEndElement(); //RTC_Event_list		
        }
    }

    /// <summary>
    /// Clearing XmlResolver keeps the reader from fetching external resources, and skipping
    /// whitespace lets LoadConfigFromXml move between elements with single Read calls. Nothing is
    /// loaded unless the root element is RTC.
    /// </summary>
    public void LoadConfigFromStream(Stream stream, Boolean SaveToDevice)
	{
		XmlTextReader xmlIn = new XmlTextReader(stream);
		xmlIn.XmlResolver = null;
		xmlIn.WhitespaceHandling = WhitespaceHandling.None;
		xmlIn.MoveToContent();

		if (xmlIn.Name == "RTC")
		{
			LoadConfigFromXml(xmlIn, SaveToDevice);
		}
	}

	/// <summary>
	/// Accepts a reader on the RTC element or directly on RTC_Event_list. noSaveToDevice is set to
	/// the inverse of SaveToDevice for the load and restored in finally. With SaveToDevice false,
	/// the AdjustDST setter and saveEvent update state and raise events but send nothing. Always
	/// returns false.
	/// </summary>
	public Boolean LoadConfigFromXml(XmlTextReader xmlIn, Boolean SaveToDevice)
	{
		Boolean defaultConfig = noSaveToDevice;
        noSaveToDevice = !SaveToDevice;
        try
        {

		//just in case item is an empty tag
		if (xmlIn.Name != "RTC_Event_list")
		{ xmlIn.Read(); }

        // Attributes missing from an RTC_EVENT element keep the RTC_EVENT defaults: number 0, a
        // null name and type NONE. A malformed number or boolean throws, and the restore at the
        // end still runs.
        if (xmlIn.Name == "RTC_Event_list")
        {			
	    	String sVal = xmlIn.GetAttribute("DST");
            if (sVal != null)
            { AdjustDST = Boolean.Parse(sVal); }

			// Each pass reads one node and stores it when it is an RTC_EVENT. The loop ends at the
			// first other node, normally the list's end tag, or at end of file.
			do
			{
				xmlIn.Read();
				if (xmlIn.Name == "RTC_EVENT")
				{
					RTC_EVENT evnt = new RTC_EVENT();

			    	sVal = xmlIn.GetAttribute("Number");
    				if (sVal != null) { evnt.eventNumber = Int32.Parse(sVal); }

			    	sVal = xmlIn.GetAttribute("Name");
    				if (sVal != null) { evnt.name = sVal; }

			    	sVal = xmlIn.GetAttribute("Time");
    				if (sVal != null) { evnt.time = DateTime.Parse(sVal); }

			    	sVal = xmlIn.GetAttribute("Type");
    				if (sVal != null)
    				{
    				    // An unrecognised Type string leaves the event as NONE.
    				    switch (sVal)
    				    {
    				        case "RTC_EVENT_NONE":
    				            evnt.type = RTC_EVENT_TYPES.RTC_EVENT_NONE;
    				            break;
    				        case "RTC_EVENT_PRESET_RECALL":
    				            evnt.type = RTC_EVENT_TYPES.RTC_EVENT_PRESET_RECALL;
    				            break;
    				        case "RTC_EVENT_SOURCE_CHANGE":
    				            evnt.type = RTC_EVENT_TYPES.RTC_EVENT_SOURCE_CHANGE;
    				            break;
    				        case "RTC_EVENT_POWER_CHANGE":
    				            evnt.type = RTC_EVENT_TYPES.RTC_EVENT_POWER_CHANGE;
    				            break;
    				        case "RTC_EVENT_LEVEL_CHANGE":
    				            evnt.type = RTC_EVENT_TYPES.RTC_EVENT_LEVEL_CHANGE;
    				            break;
    				        case "RTC_EVENT_MUTE_CHANGE":
    				            evnt.type = RTC_EVENT_TYPES.RTC_EVENT_MUTE_CHANGE;
    				            break;
    				    }
    				}

    				sVal = xmlIn.GetAttribute("ChanType");
    				if (sVal != null) { evnt.chanType = Int32.Parse(sVal); }

    				sVal = xmlIn.GetAttribute("Chan");
    				if (sVal != null) { evnt.chan = Int32.Parse(sVal); }

    				sVal = xmlIn.GetAttribute("Param1");
    				if (sVal != null) { evnt.param1 = Int32.Parse(sVal); }

    				sVal = xmlIn.GetAttribute("Param2");
    				if (sVal != null) { evnt.param2 = Int32.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Monday");
                    if (sVal != null) { evnt.runOnMonday = Boolean.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Tuesday");
                    if (sVal != null) { evnt.runOnTuesday = Boolean.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Wednesday");
                    if (sVal != null) { evnt.runOnWednesday = Boolean.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Thursday");
                    if (sVal != null) { evnt.runOnThursday = Boolean.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Friday");
                    if (sVal != null) { evnt.runOnFriday = Boolean.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Saturday");
                    if (sVal != null) { evnt.runOnSaturday = Boolean.Parse(sVal); }

                    sVal = xmlIn.GetAttribute("Sunday");
                    if (sVal != null) { evnt.runOnSunday = Boolean.Parse(sVal); }

					// Goes through saveEvent, so each loaded event is sent unless noSaveToDevice
					// is set.
					saveEvent(evnt);
				}
			} while (xmlIn.Name == "RTC_EVENT" & !xmlIn.EOF);
		}
        }
        finally
        {
        noSaveToDevice = defaultConfig;
        }
		return false;
	}

#endregion



    }
}
