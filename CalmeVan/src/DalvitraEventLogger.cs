/*
 * Writes the program's events to a Windows event log named by sLog, sorting them into five
 * categories that each get their own entry type, category number and registered event source. The
 * constructor must run first: it turns every category on, lets saved registry flags override four
 * of them, opens and sizes the log, and registers a source key for each category. Callers then
 * send text events through the string overload of writeEvent, or raw device option bytes through
 * the byte-array and list overloads, which turn each option's leading code into a label and an
 * event ID before calling the string overload. close saves the four flags back to the registry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ethHelper;
using Microsoft.Win32;

namespace CalmeVan
{
    /// <summary>
    /// Holds one open EventLog and one enabled flag per category; the flags live only in memory
    /// between LoadConfigFromRegistry in the constructor and SaveConfigToRegistry in close.
    /// </summary>
    public sealed class DalvitraEventLogger
    {
        /// <summary>
        /// Must equal the number of DalvitraEvents members, because eventsEnabled is indexed by the
        /// enum's integer value.
        /// </summary>
        public const int NUM_EVENTS = 5;

        /// <summary>
        /// Defaults to false. When true, writeEvent drops DeviceManEvents and DeviceEvents even if
        /// their enabled flags are set. It is never saved to the registry.
        /// </summary>
        public bool blockDevLogging;

        /// <summary>
        /// The integer values also serve as the event category number in writeEvent and as the
        /// fixed array indices in SaveConfigToRegistry and LoadConfigFromRegistry, so reordering or
        /// inserting members changes all three.
        /// </summary>
        public enum DalvitraEvents
        {
            SoftwareErrors = 0,     // Don't change these, the OrderIndex corresponds to the ev src
            SoftwareEvent,          //  "
            ServerEvents,           //  "
            DeviceManEvents,        //  "
            DeviceEvents,           //  "
        } ;

        private readonly EventLog winELog;

        /// <summary>
        /// Indexed by (int)DalvitraEvents. Any value outside 0 to 4 throws IndexOutOfRangeException
        /// in getEventEnabled, setEventEnabled and writeEvent.
        /// </summary>
        private readonly Boolean[] eventsEnabled = new Boolean[NUM_EVENTS];
        /// <summary>
        /// Used as the log's default source name. It holds the same text as sLog, so the default
        /// source is named after the log itself.
        /// </summary>
        private string sSource = "DSP Acoustics System";

        private string sLog = "DSP Acoustics System";

        /// <summary>
        /// Static, so failed writes from every instance add to one count. Nothing resets it.
        /// </summary>
        private static int errorCount = 0;

        public DalvitraEventLogger()
        {
            new EventLogPermission(EventLogPermissionAccess.Administer, ".");

            // Every category starts enabled. LoadConfigFromRegistry below can then turn off only
            // indices 1 to 4, so SoftwareErrors stays on unless setEventEnabled or the error
            // prompt in writeEvent turns it off.
            for (int i = 0; i < eventsEnabled.Length; i++)
                eventsEnabled[i] = true;

            LoadConfigFromRegistry();

            // Constructing the EventLog opens it by name but does not create the log's registry
            // key, which setEventRetention and addEventSource look for below.
            winELog = new EventLog(sLog);

            // Raises a log capped at 512 KB or less to 2048 KB, for example 512 becomes 2048. A
            // log already set to 1024 KB is left as it is.
            if (winELog.MaximumKilobytes <= 512)
                winELog.MaximumKilobytes = 2048;

            try
            {
                // Once the log is full, the oldest entries are overwritten. The 5-day figure is
                // applied only under OverwriteOlder, not under OverwriteAsNeeded.
                winELog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 5);
            }
            catch (NotSupportedException)
            {
                // Mono's own event log (MONO_EVENTLOG_TYPE) has no overflow policy to set.
            }

            // This default source is replaced with a category name on every call to the string
            // overload of writeEvent.
            winELog.Source = sSource;
            // Both calls return without change when the log has no key under the EventLog services
            // key. In that case no category sources are registered here.
            setEventRetention(sLog);
            // Registers the log's own name as a source, then one source per DalvitraEvents name,
            // because writeEvent sets Source to ev.ToString() before each write.
            addEventSource(sLog, sSource);

            // add the catagories
            addEventSource(sLog, DalvitraEvents.DeviceEvents.ToString());
            addEventSource(sLog, DalvitraEvents.DeviceManEvents.ToString());
            addEventSource(sLog, DalvitraEvents.ServerEvents.ToString());
            addEventSource(sLog, DalvitraEvents.SoftwareErrors.ToString());
            addEventSource(sLog, DalvitraEvents.SoftwareEvent.ToString());
        }

        /// <summary>
        /// Gives the log a Retention DWORD of 0 only when the value is absent, so an existing
        /// retention setting is never overwritten.
        /// </summary>
        private void setEventRetention(string log)
        {
            //    HKEY_LOCAL_MACHINE\System\CurrentControlSet\services\eventlog\*\Retention
            //        REG_DWORD

            string eventInfoPath = "SYSTEM\\CurrentControlSet\\Services\\EventLog\\" + log;
            // The key is opened read-only and used only to check. The write goes through
            // Registry.SetValue with the full HKEY_LOCAL_MACHINE path instead.
            RegistryKey eventLogKey = Registry.LocalMachine.OpenSubKey(eventInfoPath);

            if (eventLogKey == null)
                return;

            if (eventLogKey.GetValue("Retention") == null)
                Registry.SetValue("HKEY_LOCAL_MACHINE\\" + eventInfoPath,
                   "Retention", 0, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Closes the log before saving the flags. writeEvent must not be called after this,
        /// because it writes through winELog.
        /// </summary>
        public void close()
        {
            winELog.Close();
            SaveConfigToRegistry();
        }

        /// <summary>
        /// The getter reads the display name from the open log.
        /// </summary>
        public string LogName
        {
            // Mono's event log has no display name before the log's first entry: the log name stands for it.
            get { try { return winELog.LogDisplayName; } catch (InvalidOperationException) { return sLog; } }
            // Assignments are ignored.
            set {}
        }

        /// <summary>
        /// Reports the in-memory flag, which the error prompt in writeEvent may have cleared.
        /// </summary>
        public Boolean getEventEnabled(DalvitraEvents ev)
        {
            return eventsEnabled[(int)ev];
        }

        /// <summary>
        /// Changes only the in-memory flag. Indices 1 to 4 are saved when close runs;
        /// SoftwareErrors is never saved.
        /// </summary>
        public void setEventEnabled(DalvitraEvents ev, Boolean enabled)
        {
            eventsEnabled[(int) ev] = enabled;
        }

        /// <summary>
        /// Returns the log's minimum retention in days, not a count of entries. Under the
        /// OverwriteAsNeeded policy set in the constructor this reads 0. Assignments are ignored.
        /// </summary>
        public int maxEntries
        {
            get { return winELog.MinimumRetentionDays; }
            set {} // do nothing
        }

        public void clearLog()
        {
        }

        /// <summary>
        /// Makes sure a registry key exists for the source under the log's key and gives it an
        /// EventMessageFile value when it lacks one. Nothing here catches registry exceptions, so a
        /// failure to create or open a key propagates to the constructor.
        /// </summary>
        static void addEventSource(string log, string source)
        {
            //    HKEY_LOCAL_MACHINE\System\CurrentControlSet\services\eventlog\<log>\<source>

            string eventInfoPath = "SYSTEM\\CurrentControlSet\\Services\\EventLog\\" + log;
            RegistryKey eventLogKey = Registry.LocalMachine.OpenSubKey(eventInfoPath);

            // With no key for the log, the source is not registered at all.
            if(eventLogKey == null)
            {
                return;
            }

            eventLogKey.Close();

            eventLogKey = Registry.LocalMachine.OpenSubKey(eventInfoPath + "\\" + source);

            // A key that already exists is left untouched, so running this again for the same
            // source does not duplicate it.
            if(eventLogKey == null)
            {
                Registry.LocalMachine.CreateSubKey(eventInfoPath + "\\" + source);
            }

            // Reopened read-only to check for the message file value. A writable handle is opened
            // separately below only when a value will be written.
            eventLogKey = Registry.LocalMachine.OpenSubKey(eventInfoPath + "\\" + source);

            if(eventLogKey.GetValue("EventMessageFile") == null)
            {
                RegistryKey netRuntimeKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NetFramework\");

                // Reads InstallRoot from the .NET Framework key. The null-conditional guards
                // against that key being absent, leaving netDir null so no value is written.
                var netDir = (string)
                    netRuntimeKey?.GetValue("InstallRoot", null, RegistryValueOptions.None);

                if (netDir != null)
                {
                    // Builds the path from InstallRoot and the running runtime's version. For
                    // example, InstallRoot "R\" with Environment.Version 4.0.30319 gives
                    // "R\v4.0.30319\EventLogMessages.dll".
                    string netRuntimeDir = netDir +
                                           "v" + Environment.Version.Major +
                                           "." + Environment.Version.Minor +
                                           "." + Environment.Version.Build +
                                           @"\EventLogMessages.dll";

                    // EventMessageFile is written only when that DLL is actually on disk.
                    // Otherwise the source key stays without a message file.
                    if (File.Exists(netRuntimeDir))
                    {
                        eventLogKey = Registry.LocalMachine.OpenSubKey(eventInfoPath + "\\" + source, true);

                        eventLogKey.SetValue("EventMessageFile", netRuntimeDir, RegistryValueKind.String);
                    }
                }
                netRuntimeKey?.Close();
            }
            eventLogKey.Close();
        }

        /// <summary>
        /// Filters first, then writes one entry whose source is the category name, whose entry type
        /// depends on the category, and whose category number is the enum value. details is passed
        /// as the entry's binary data.
        /// </summary>
        public void writeEvent(DalvitraEvents ev, int eventId, string mesg, string details)
        {
            // Don't want to see DevMan event messages on our computer
            if(ev == DalvitraEvents.DeviceManEvents || ev == DalvitraEvents.DeviceEvents)
                if(blockDevLogging)
                    return;

            // An out-of-range ev throws here, before the try block, so that exception reaches the
            // caller and does not count toward errorCount.
            if (!eventsEnabled[(int)ev])
                return;

            string[] logEntry =
                                   {
                                       DateTime.Now.ToString(), ev.ToString(), eventId.ToString(), mesg, details
                                   };

            try
            {
                // Switching the source on each write makes the entry appear under that category's
                // source, which the constructor registered.
                winELog.Source = ev.ToString();

                // Maps categories to entry types: SoftwareEvent and DeviceEvents are Information,
                // ServerEvents and DeviceManEvents are Warning, and SoftwareErrors is Error. The
                // category number is (short)ev, so ServerEvents is written with category 2.
                switch (ev)
                {
                    case DalvitraEvents.SoftwareEvent:
                        // An eventId outside 0 to 65535 makes WriteEntry throw ArgumentException,
                        // which the catch below counts like any other failed write.
                        winELog.WriteEntry(mesg, EventLogEntryType.Information, eventId, (short)ev, EthHelper.GetBytes(details));
                        break;
                    case DalvitraEvents.SoftwareErrors:
                        winELog.WriteEntry(mesg, EventLogEntryType.Error, eventId, (short)ev, EthHelper.GetBytes(details));
                        break;
                    case DalvitraEvents.ServerEvents:
                        winELog.WriteEntry(mesg, EventLogEntryType.Warning, eventId, (short)ev, EthHelper.GetBytes(details));
                        break;
                    case DalvitraEvents.DeviceManEvents:
                        winELog.WriteEntry(mesg, EventLogEntryType.Warning, eventId, (short)ev, EthHelper.GetBytes(details));
                        break;
                    case DalvitraEvents.DeviceEvents:
                        winELog.WriteEntry(mesg, EventLogEntryType.Information, eventId, (short)ev, EthHelper.GetBytes(details));
                        break;
                }
            }
            catch (Exception exp)
            {
                // Failures one to twenty are silently ignored. From the 21st on, each failure
                // shows the Yes/No prompt.
                errorCount++;
                if (errorCount > 20 && MessageBox.Show("There where multiple errors writing to the event log! " +
                                                       exp.Message + ".  Disable Event Logger?", "Event log Error",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Answering Yes clears every flag, including SoftwareErrors, so later writes
                    // return before reaching the log. The cleared flags for indices 1 to 4 are
                    // saved to the registry by close. Answering No means the next failure prompts
                    // again, because errorCount keeps growing.
                    for (int i = 0; i < eventsEnabled.Length; i++)
                        eventsEnabled[i] = false;
                }
            }
        }

        /// <summary>
        /// Logs each option in the list through the byte-array overload, in list order, with the
        /// same category, base ID and sender text. An empty list logs nothing.
        /// </summary>
        public void writeEvent(DalvitraEvents ev, int eventSrc, string srcMac, List<byte[]> options)
        {
            foreach (byte[] option in options)
            {
                writeEvent(ev, eventSrc, srcMac, option);
            }
        }

        /// <summary>
        /// Turns one option into at most one event. The code in option[0] picks a label appended to
        /// srcMac and an offset added to eventSrc. The details text is EthHelper.ToString of the
        /// whole option, leading code byte included.
        /// </summary>
        public void writeEvent(DalvitraEvents ev, int eventSrc, string srcMac, byte[] option)
        {
            // An empty option is skipped. A null option throws here.
            if (option.Length <= 0)
                return;

            // Most offsets equal the code's own value. For example, 0x0C adds 12 and 0xAF adds
            // 175. Any code without a case logs nothing.
            switch (option[0])
            {
                case 0x01:
                    writeEvent(ev, eventSrc + 1, srcMac + "  User Change",
                              EthHelper.ToString(option, true));
                    break;

                case 0x02:
                    writeEvent(ev, eventSrc + 2, srcMac + "  Channel Mute Change",
                              EthHelper.ToString(option, true));
                    break;

                case 0x03:
                    writeEvent(ev, eventSrc + 3, srcMac + "  Channel Preamp Change",
                              EthHelper.ToString(option, true));
                    break;

                case 0x04:
                    writeEvent(ev, eventSrc + 4, srcMac + "  Channel Name Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x05:
                    writeEvent(ev, eventSrc + 5, srcMac + "  Amp Mode Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x06:
                    writeEvent(ev, eventSrc + 6, srcMac + "  Power Status Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x07:
                    writeEvent(ev, eventSrc + 7, srcMac + "  Front Panel Control Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x08:
                    writeEvent(ev, eventSrc + 8, srcMac + "  Link Group Modified",
                               EthHelper.ToString(option, true));
                    break;

                case 0x09:
                    writeEvent(ev, eventSrc + 9, srcMac + "  Amplifer Attenuation Changed",
                               EthHelper.ToString(option, true));
                    break;

                case 0x0C:
                    writeEvent(ev, eventSrc + 12, srcMac + "  Remote Attenuation Changed",
                               EthHelper.ToString(option, true));
                    break;

                case 0x0D:
                    writeEvent(ev, eventSrc + 13, srcMac + "  Amp Standby Mode Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x0E:
                    writeEvent(ev, eventSrc + 14, srcMac + "  Amp Startup Delay Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x0F:
                    writeEvent(ev, eventSrc + 15, srcMac + "  DSP Input Config Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x10:
                    writeEvent(ev, eventSrc + 16, srcMac + "  DVCA Level Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x11:
                    writeEvent(ev, eventSrc + 17, srcMac + " DVCA Link Group Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x12:
                    writeEvent(ev, eventSrc + 18, srcMac + " DVCA Name Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0xAF:
                    writeEvent(ev, eventSrc + 175, srcMac + "  Amp Idle Sleep Time Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x30:
                    writeEvent(ev, eventSrc + 48, srcMac + " Preset Info Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x31:
                    writeEvent(ev, eventSrc + 49, srcMac + " Preset Save",
                               EthHelper.ToString(option, true));
                    break;

                case 0x32:
                    writeEvent(ev, eventSrc + 50, srcMac + " Preset Recall",
                               EthHelper.ToString(option, true));
                    break;

                case 0x64:
                    writeEvent(ev, eventSrc + 100, srcMac + "  IP Address Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x65:
                    writeEvent(ev, eventSrc + 101, srcMac + "  IP Subnet Address Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x66:
                    writeEvent(ev, eventSrc + 102, srcMac + "  IP Gateway Address Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x67:
                    writeEvent(ev, eventSrc + 103, srcMac + "  IP Broadcast Address Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x68:
                    writeEvent(ev, eventSrc + 104, srcMac + "  IP MTU Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x6A:
                    writeEvent(ev, eventSrc + 106, srcMac + "  IP DHCP Enabled Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x6E:
                    writeEvent(ev, eventSrc + 110, srcMac + "  Device Name Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x6F:
                    writeEvent(ev, eventSrc + 111, srcMac + "  Device Group Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0x73:
                    writeEvent(ev, eventSrc + 115, srcMac + "  Default Security Level Change",
                               EthHelper.ToString(option, true));
                    break;

                case 0xAA:
                    writeEvent(ev, eventSrc + 170, srcMac + " Channel Comment",
                               EthHelper.ToString(option, true));
                    break;

                case 0x46:
                    writeEvent(ev, eventSrc + 70, srcMac + " Channel Protect Change",
                               EthHelper.ToString(option, true));
                    break;

                // Code 0x81 is decoded one level deeper: option[4] picks the label, and the offset
                // is 300 plus that sub-code. For example, option[4] = 0x0A adds 310 for "PEQ 10
                // Band Changed". This puts sub-code IDs at 301 to 400, above the largest top-level
                // offset of 254, so the two ranges never share an ID.
                case 0x81:
                    // Options of four bytes or fewer under code 0x81 log nothing, and so do
                    // unlisted sub-codes.
                    if (option.Length >= 5)
                    {
                        switch (option[4])
                        {
                            case 0x01:
                                writeEvent(ev, eventSrc + 300 + 1, srcMac + " GEQ 28 Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x02:
                                writeEvent(ev, eventSrc + 300 + 2, srcMac + " Signal Generator Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x03:
                                writeEvent(ev, eventSrc + 300 + 3, srcMac + " AutoLeveler Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x04:
                                writeEvent(ev, eventSrc + 300 + 4, srcMac + " Ducker Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x05:
                                writeEvent(ev, eventSrc + 300 + 5, srcMac + " Limiter Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x06:
                                writeEvent(ev, eventSrc + 300 + 6, srcMac + " Gate Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x07:
                                writeEvent(ev, eventSrc + 300 + 7, srcMac + " PEQ 2 Band Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x08:
                                writeEvent(ev, eventSrc + 300 + 8, srcMac + " PEQ 4 Band Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x09:
                                writeEvent(ev, eventSrc + 300 + 9, srcMac + " PEQ 6 Band Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x0A:
                                writeEvent(ev, eventSrc + 300 + 10, srcMac + " PEQ 10 Band Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x0B:
                                writeEvent(ev, eventSrc + 300 + 11, srcMac + " Mix EQ Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x0F:
                                writeEvent(ev, eventSrc + 300 + 15, srcMac + " HPF Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x10:
                                writeEvent(ev, eventSrc + 300 + 16, srcMac + " LPF Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x11:
                                writeEvent(ev, eventSrc + 300 + 17, srcMac + " Base Delay Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x12:
                                writeEvent(ev, eventSrc + 300 + 18, srcMac + " Extra Delay Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x13:
                                writeEvent(ev, eventSrc + 300 + 19, srcMac + " Mixer Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x17:
                                writeEvent(ev, eventSrc + 300 + 23, srcMac + " Gain Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x1A:
                                writeEvent(ev, eventSrc + 300 + 26, srcMac + " Meter Changed", 
                                          EthHelper.ToString(option, true));
                                break;

                            case 0x64:
                                writeEvent(ev, eventSrc + 300 + 100, srcMac + " VCA Changed", 
                                          EthHelper.ToString(option, true));
                                break;
                        }
                    }
                    break;

                case 0x83:
                    writeEvent(ev, eventSrc + 131, srcMac + " DSP Func Link Group Changed",
                              EthHelper.ToString(option, true));
                    break;

                case 0x84:
                    writeEvent(ev, eventSrc + 132, srcMac + " DSP Block Assignment Changed",
                              EthHelper.ToString(option, true));
                    break;

                case 0x86:
                    writeEvent(ev, eventSrc + 134, srcMac + " DSP Channel Disable Change",
                              EthHelper.ToString(option, true));
                    break;

                case 0x47:
                    writeEvent(ev, eventSrc + 71, srcMac + " AES Receiver Status Change",
                              EthHelper.ToString(option, true));
                    break;

                case 0xFE:
                    writeEvent(ev, eventSrc + 254, srcMac + " Device Reprogram Started",
                              EthHelper.ToString(option, true));
                    break;
            }
        }

        /// <summary>
        /// Saves four flags as the strings "True" or "False" under the program's HKEY_LOCAL_MACHINE
        /// key. It opens that key writable but does not create it, so when the key is absent
        /// nothing is saved.
        /// </summary>
        public void SaveConfigToRegistry()
        {
            try
            {
                RegistryKey HklmKey = Registry.LocalMachine.OpenSubKey(
                    @"SOFTWARE\Dalvitra Audio Inc.\Protea NE Software\EventLogger", true);

                if(HklmKey != null)
                {
                    // The fixed indices match the DalvitraEvents values: 3 DeviceManEvents, 4
                    // DeviceEvents, 2 ServerEvents, 1 SoftwareEvent.
                    HklmKey.SetValue("DevMan", eventsEnabled[3].ToString());
                    // Index 0, SoftwareErrors, is deliberately not among the values written, so it
                    // always starts enabled on the next run.
                    HklmKey.SetValue("Dev", eventsEnabled[4].ToString());
                    HklmKey.SetValue("Serv", eventsEnabled[2].ToString());
                    HklmKey.SetValue("Soft", eventsEnabled[1].ToString());

                    // Any exception, such as lacking write access, is swallowed, and the flags are
                    // then lost for the next run.
                    HklmKey.Close();
                }
            }
            catch (Exception)
            {       
            }
        }

        /// <summary>
        /// Reads the four saved flags back into eventsEnabled. A value that is missing leaves that
        /// flag at the true set by the constructor.
        /// </summary>
        public void LoadConfigFromRegistry()
        {
            try
            {
                RegistryKey HklmKey =
                   Registry.LocalMachine.OpenSubKey(
                       @"SOFTWARE\Dalvitra Audio Inc.\Protea NE Software\EventLogger");

                if(HklmKey != null)
                {
                    // The cast requires a string value. A value of another registry type throws
                    // InvalidCastException, which the catch below swallows.
                    var str = (string)HklmKey.GetValue("DevMan");

                    if(str != null)
                        eventsEnabled[3] = Boolean.Parse(str);

                    str = (string)HklmKey.GetValue("Dev");

                    if (str != null)
                        eventsEnabled[4] = Boolean.Parse(str);

                    str = (string)HklmKey.GetValue("Serv");

                    if (str != null)
                        eventsEnabled[2] = Boolean.Parse(str);

                    str = (string)HklmKey.GetValue("Soft");

                    if (str != null)
                        eventsEnabled[1] = Boolean.Parse(str);
                    
                    // The key is closed only on the success path. When an exception occurs, the
                    // catch is reached without passing this line.
                    HklmKey.Close();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
