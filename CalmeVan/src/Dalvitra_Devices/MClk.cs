/*
 * Keeps the master clock selection that several DSPs share, checks a requested change against
 * those DSPs, and syncs it with the device. The SelectedMasterClockSource setter rejects a change
 * that would push any registered DSP over its cycle budget, rejects 96k while a feedback
 * suppressor is placed, and asks before leaving a network clock. An accepted change updates local
 * state and sends a 0x90 message through SendUpdate, then resets samplingFrequencyChangedEvent.
 * processOption handles replies: 0x90 sets the selection, and 0x91 sets the actual source and
 * sampling frequency, then signals the event again. XML load and save round-trip the selection,
 * and a load can suppress sending.
 */
using CalmeVan.Delegates;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Threading;

namespace CalmeVan.Dalvitra_Devices
{
    public class MClk
    {
        /// <summary>
        /// Sizes _mclkSupported, which is indexed by (int)MCLK_SOURCES. That enum has five members,
        /// indexes 0 to 4.
        /// </summary>
        public const int MAX_MCLKS = 5;

        /// <summary>
        /// These numbers go on the wire, cast to a byte in the outgoing 0x90 message and cast back
        /// from option[3] of an incoming one. Renumbering them changes what the device sees.
        /// </summary>
        public enum MCLK_OPTIONS
        {
            WORDCLOCK48K = 1,
            WORDCLOCK96K = 3,
            NETWORK_48K = 5,
            NETWORK_96K = 6,
            AES48K = 9,
            AES96K = 11,
            INTERNAL48K = 13,
            INTERNAL96K = 14,
            AUTO_NETWORK_48K = 16,
            AUTO_NETWORK_96K = 17
        }

        /// <summary>
        /// Member order sets the _mclkSupported indexes and the values decoded from option[4] of a
        /// 0x91 reply.
        /// </summary>
        public enum MCLK_SOURCES
        {
            INTERNAL_MCLK, AES3_MCLK, NETWORK_MCLK, WORDCLOCK_MCLK, AUTO_MCLK
        }

        #region Events
        // Very important!  One MClk is shared between multiple DSPs, however all of these have their respective callbacks subscribed to this event.
        // Bad things will happen if these event callbacks change shared or static state!
        public event delegateUIEvent onMClkSourceChange;
        /// <summary>
        /// Raised only by setCurrentSamplingFreq, and only when the stored value actually changes.
        /// </summary>
        public event delegateUIEvent onSamplingFreqChange;
        /// <summary>
        /// Raised by setSelectedMasterClockSource and again at the end of the setter, so an
        /// accepted change fires it twice and a rejected one fires it once.
        /// </summary>
        public event delegateUIEvent onSelectedSourceChange;
        #endregion


        #region Application variables
        /// <summary>
        /// Requested option. It starts at INTERNAL48K and is also replaced without checks by a 0x90
        /// reply.
        /// </summary>
        private MCLK_OPTIONS _selectedMCLKSource = MCLK_OPTIONS.INTERNAL48K;
        /// <summary>
        /// Actual source as reported by the device; only a 0x91 reply changes it.
        /// </summary>
        private MCLK_SOURCES _currentMclkSource;
        private deviceAccess _access = null;
        /// <summary>
        /// Every entry is set true in the constructor. The AUTO_MCLK entry is never read because
        /// MasterClockSourceSupported answers true for it directly.
        /// </summary>
        private readonly bool[] _mclkSupported = new bool[MAX_MCLKS];
        private SAMPLING_FREQ _currentSamplingFreq = SAMPLING_FREQ.F48K;
        /// <summary>
        /// Set true only while LoadConfigFromXml runs with SaveToDevice false, so the setter
        /// changes local state without sending a 0x90 message.
        /// </summary>
        private bool noDeviceUpdates = false;
        /// <summary>
        /// Manual-reset handle. Signaled means no clock change is pending; it is reset after a 0x90
        /// message is sent and set when a 0x91 reply arrives.
        /// </summary>
        public EventWaitHandle samplingFrequencyChangedEvent;
        #endregion

        #region Application properties
        public deviceAccess Access
        {
            get
            {
                return _access;
            }
            set
            {
                _access = value;
            }
        }

        /// <summary>
        /// Send delegate for device messages. While it is null, the setter updates local state
        /// only.
        /// </summary>
        public deviceUpdate SendUpdate { get; set; }

        #endregion

        public MClk()
        {
            // Mark every master clock source as supported
            for (int i = 0; i < _mclkSupported.Length; i++)
            {
                _mclkSupported[i] = true;
            }
            // Created signaled and set again, so anyone waiting before the first clock change is
            // not blocked.
            samplingFrequencyChangedEvent = new EventWaitHandle(true, EventResetMode.ManualReset);
            samplingFrequencyChangedEvent.Set();
        }

        // Convert a MClkOption setting to sampling frequency
        public static SAMPLING_FREQ samplingFreqFromMclkOptionForCalc(MCLK_OPTIONS mclkOption)
        {
            // Maps each option by its rate. Only the setter's cycle check uses this version,
            // dividing CyclesPerSecond by the int value of the result. An option outside the enum
            // falls back to F48K.
            SAMPLING_FREQ retVal = SAMPLING_FREQ.F48K;
            switch (mclkOption)
            {
                case MCLK_OPTIONS.WORDCLOCK48K:
                case MCLK_OPTIONS.NETWORK_48K:
                case MCLK_OPTIONS.AES48K:
                case MCLK_OPTIONS.INTERNAL48K:
                case MCLK_OPTIONS.AUTO_NETWORK_48K:
                    retVal = SAMPLING_FREQ.F48K;
                    break;

                case MCLK_OPTIONS.WORDCLOCK96K:
                case MCLK_OPTIONS.NETWORK_96K:
                case MCLK_OPTIONS.AES96K:
                case MCLK_OPTIONS.INTERNAL96K:
                case MCLK_OPTIONS.AUTO_NETWORK_96K:
                    retVal = SAMPLING_FREQ.F96K;
                    break;
            }
            return retVal;
        }
        // Convert a MClkOption setting to sampling frequency
        public static SAMPLING_FREQ samplingFreqFromMclkOption(MCLK_OPTIONS mclkOption)
        {
            // Same mapping as the version above. Its result is stored as the current sampling
            // frequency.
            SAMPLING_FREQ retVal = SAMPLING_FREQ.F48K;
            switch (mclkOption)
            {
                case MCLK_OPTIONS.WORDCLOCK48K:
                case MCLK_OPTIONS.NETWORK_48K:
                case MCLK_OPTIONS.AES48K:
                case MCLK_OPTIONS.INTERNAL48K:
                case MCLK_OPTIONS.AUTO_NETWORK_48K:
                    retVal = SAMPLING_FREQ.F48K;
                    break;

                case MCLK_OPTIONS.WORDCLOCK96K:
                case MCLK_OPTIONS.NETWORK_96K:
                case MCLK_OPTIONS.AES96K:
                case MCLK_OPTIONS.INTERNAL96K:
                case MCLK_OPTIONS.AUTO_NETWORK_96K:
                    retVal = SAMPLING_FREQ.F96K;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Each of the five sources accepts only FREQ_48K and FREQ_96K. Any other frequency, or a
        /// source value outside the enum, gives false.
        /// </summary>
        public bool SampleRateSupported(MCLK_SOURCES source, CalmeVanConstants.ECOM_SAMPLING_FREQ freq)
        {
            bool retVal = false; 
            
            switch (source)
            {
                case MCLK_SOURCES.INTERNAL_MCLK:
                    if ((freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) || (freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K))
                    {
                        retVal = true;
                    }
                    break;
                case MCLK_SOURCES.NETWORK_MCLK:
                    if ((freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) || (freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K))
                    {
                        retVal = true;
                    }
                    break;
                case MCLK_SOURCES.AES3_MCLK:
                    if ((freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) || (freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K))
                    {
                        retVal = true;
                    }
                    break;
                case MCLK_SOURCES.WORDCLOCK_MCLK:
                    if ((freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) || (freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K))
                    {
                        retVal = true;
                    }
                    break;
                case MCLK_SOURCES.AUTO_MCLK:
                    if ((freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) || (freq == CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K))
                    {
                        retVal = true;
                    }
                    break;
            }
            return retVal;
        }

        #region Application properties
        public SAMPLING_FREQ currentSampleFreq
        {
            get
            {
                return _currentSamplingFreq;
            }
        }

        /// <summary>
        /// Storing the same value again raises no event.
        /// </summary>
        private void setCurrentSamplingFreq(SAMPLING_FREQ value)
        {
            if (value != _currentSamplingFreq)
            {
                _currentSamplingFreq = value;
                onSamplingFreqChange?.Invoke();
            }
        }

        /// <summary>
        /// This is the selected source, and is what gets set...
        /// </summary>
        public MCLK_OPTIONS SelectedMasterClockSource
        {
            get
            {
                return _selectedMCLKSource;
            }
            set
            {
                // Setting the current value does nothing: no check, no send and no event.
                if (value != _selectedMCLKSource)
                {
                    // overCycledDSP stays -1 unless a DSP fails the cycle check. Only in that case
                    // is EDSPCycleCount thrown below.
                    bool MclkChangeRejected = false;
                    int overCycledDSP = -1;
                    // Check for changes that require cancelation...
                    for (int i = 0; i < _dsps.Count && MclkChangeRejected == false; i++)
                    {
                        DalvitraDSP tdsp = _dsps[i];
                        // The budget is cycles per sample at the target rate, CyclesPerSecond
                        // divided by the new sampling frequency. Choosing 96k halves the budget
                        // compared with 48k, so a DSP that fits at 48k can fail here.
                        if (tdsp.cyclesUsed > tdsp.CyclesPerSecond / (int)samplingFreqFromMclkOptionForCalc(value))
                        {
                            MclkChangeRejected = true;
                            overCycledDSP = i;
                        }
                        // Runs even when the DSP above failed the cycle check, but the inner
                        // loop's condition then stops it at once.
                        if (tdsp.fbsSupported)
                        {
                            for (int j = 0; j < tdsp.Channels && MclkChangeRejected == false; j++)
                            {
                                // Check to see if there's a fbs in use
                                if (tdsp.getFunction(j, CalmeVanConstants.DSPFUNCTIONTYPES.FBS).block >= 0)
                                {
                                    // A block is in use
                                    switch (value)
                                    {
                                        // Any 96k option is refused while a channel has a feedback
                                        // suppressor with block 0 or higher. The 48k options match
                                        // no case and pass. This path shows a message box but
                                        // leaves overCycledDSP at -1, so it throws no exception.
                                        case MCLK_OPTIONS.AES96K:
                                        case MCLK_OPTIONS.AUTO_NETWORK_96K:
                                        case MCLK_OPTIONS.INTERNAL96K:
                                        case MCLK_OPTIONS.NETWORK_96K:
                                        case MCLK_OPTIONS.WORDCLOCK96K:
                                            // All 96k variants.  Reject if using FBS
                                            MessageBox.Show("The Feedback Suppressor is not supported at 96k.\r\nPlease remove all Feedback Suppressor blocks from the DSP and try again.");
                                            MclkChangeRejected = true;
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // Asks only when leaving one of the four network options for another kind, and
                    // only if network clocking is marked supported. Any answer other than OK
                    // cancels the change.
                    if (_mclkSupported[(int)MCLK_SOURCES.NETWORK_MCLK] && (_selectedMCLKSource == MCLK_OPTIONS.NETWORK_96K || _selectedMCLKSource == MCLK_OPTIONS.NETWORK_48K
                        || _selectedMCLKSource == MCLK_OPTIONS.AUTO_NETWORK_48K || _selectedMCLKSource == MCLK_OPTIONS.AUTO_NETWORK_96K))
                    {
                        if (!(value == MCLK_OPTIONS.NETWORK_96K || value == MCLK_OPTIONS.NETWORK_48K
                            || value == MCLK_OPTIONS.AUTO_NETWORK_48K || value == MCLK_OPTIONS.AUTO_NETWORK_96K)
                            && MessageBox.Show("Network is only available when Auto or Network Audio are selected as the Master Clock Source. This will cause Network to be disabled.\r\nAre you sure?",
                                "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
                        {
                            MclkChangeRejected = true;
                        }
                    }

                    // Stores the option and its sampling frequency before sending, so local state
                    // already shows the new clock while the device reply is pending.
                    if (MclkChangeRejected == false)
                    {
                        setSelectedMasterClockSource(value);
                        setCurrentSamplingFreq(samplingFreqFromMclkOption(value));
                        if ((SendUpdate != null) && (!noDeviceUpdates))
                        {
                            // Byte 0: 0x90
                            // Byte 1: 0x02
                            // Byte 2: 0x00
                            // Byte 3: Mclk Option
                            byte[] data = new byte[4];
                            // Message layout: 0x90, 0x02, 0x00, then the option value as a byte.
                            data[0] = 0x90;
                            data[1] = 2;
                            data[2] = 0;
                            data[3] = (byte)_selectedMCLKSource;

                            // Sent at the highest priority. The event reset that follows holds
                            // waiters until processOption gets the 0x91 reply.
                            SendUpdate(data, UpdatePriority.Highest);
                            // Wait for Sampling frequency to respond before allowing further updates to go through
                            samplingFrequencyChangedEvent.Reset();
                        }
                    }

                    // Fires whether or not the change was accepted, so listeners can refresh and
                    // show the selection that was actually kept.
                    onSelectedSourceChange?.Invoke();

                    // Thrown after the event, with _selectedMCLKSource unchanged. The DSP number
                    // is 1-based, so index 0 is reported as "DSP 1".
                    if (MclkChangeRejected == true && overCycledDSP > -1)
                    {
                        throw new DSP_Functions.EDSPCycleCount("This will cause DSP " + (overCycledDSP + 1)
                            + " to go over 100% usage.\r\nPlease reduce usage on this DSP and try again.");
                    }
                }
            }
        }

        /// <summary>
        /// This is the current source, updated according to feedback from QSE
        /// </summary>
        public MCLK_SOURCES currentMclkSource
        {
            get
            {
                return _currentMclkSource;
            }
        }

        /// <summary>
        /// Raises onMClkSourceChange only when the reported source differs from the stored one.
        /// </summary>
        private void setCurrentMclkSource(MCLK_SOURCES value)
        {
            if (value != _currentMclkSource)
            {
                _currentMclkSource = value;
                onMClkSourceChange?.Invoke();
            }
        }

        /// <summary>
        /// AUTO_MCLK is always reported as supported, whatever the table holds.
        /// </summary>
        public bool MasterClockSourceSupported(MCLK_SOURCES source)
        {
            return source == MCLK_SOURCES.AUTO_MCLK ? true : _mclkSupported[(int)source];
        }
        public void setMasterClockSourceSupported(MCLK_SOURCES source, bool supported)
        {
            _mclkSupported[(int)source] = supported;
        }

        /// <summary>
        /// Sets the selection without validation or sending. When the access is offline, the
        /// sampling frequency is derived here from the option. Otherwise this method leaves it to
        /// the caller or a 0x91 reply.
        /// </summary>
        private void setSelectedMasterClockSource(MCLK_OPTIONS value)
        {
            _selectedMCLKSource = value;
            if (_access != null && _access.Offline)
            {
                setCurrentSamplingFreq(samplingFreqFromMclkOption(value));
            }
            onSelectedSourceChange?.Invoke();
        }

        #endregion


        #region Data Members
        /// <summary>
        /// DSPs sharing this clock, registered through addDSP. The setter checks each of them
        /// against cycle limits and feedback suppressor use.
        /// </summary>
        private readonly List<DalvitraDSP> _dsps = new List<DalvitraDSP>();
        #endregion

        public void addDSP(DalvitraDSP dsp)
        {
            _dsps.Add(dsp);
        }

        /// <summary>
        /// A 0x90 reply needs at least 4 bytes and a 0x91 reply at least 8; anything else is
        /// ignored. The 0x90 path bypasses the setter, so no checks run and no message is sent
        /// back.
        /// </summary>
        public void processOption(byte[] option)
        {
            if (option.Length >= 4 && option[0] == 0x90)
            {
                // MasterClock
                setSelectedMasterClockSource((MCLK_OPTIONS)option[3]);
            }
            else if (option.Length >= 8 && option[0] == 0x91)
            {
                // MClkSource byte 4, sampling frequency code byte 5
                setCurrentMclkSource((MCLK_SOURCES)option[4]);
                // 0x00 is 44.1k, 0x02 is 48k, 0x08 is 88.2k and 0x0A is 96k. Any other code is
                // stored as UNKNOWN.
                switch (option[5])
                {
                    case 0x00:
                        setCurrentSamplingFreq(SAMPLING_FREQ.F44K1);
                        break;

                    case 0x02:
                        setCurrentSamplingFreq(SAMPLING_FREQ.F48K);
                        break;

                    case 0x08:
                        setCurrentSamplingFreq(SAMPLING_FREQ.F88K2);
                        break;

                    case 0x0A:
                        setCurrentSamplingFreq(SAMPLING_FREQ.F96K);
                        break;

                    default:
                        setCurrentSamplingFreq(SAMPLING_FREQ.UNKNOWN);
                        break;
                }
                // Releases waiters after every 0x91 reply, including one with an unknown frequency
                // code.
                samplingFrequencyChangedEvent.Set();
            }
        }

        /// <summary>
        /// Queries both the selected option (0x90) and the actual source and frequency (0x91) with
        /// two-byte requests.
        /// </summary>
        public virtual void deviceGetALLOptions(List<byte[]> options)
        {
            // Add any options from this layer
            options.Add(new byte[] { 0x90, 0 });
            options.Add(new byte[] { 0x91, 0 });
        }

        /// <summary>
        /// Only the selected option is saved, as its enum name. LoadConfigFromXml matches those
        /// names.
        /// </summary>
        public void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("MasterClock");
            xmlOut.WriteAttributeString("SelectedClock", _selectedMCLKSource.ToString());
            xmlOut.WriteEndElement();
        }

        public bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // The previous flag is saved so the finally block restores it even when the setter
            // throws.
            bool saveNoDevice = noDeviceUpdates;
            noDeviceUpdates = !SaveToDevice;
            try
            {
            // If we dont see the element at all, read...
            if (xmlIn.Name != "MasterClock")
                xmlIn.Read();
            // Moves forward one node only if the reader is not already on the MasterClock element.
            if (xmlIn.Name == "MasterClock")
            {
                // A missing attribute or an unknown name leaves the selection unchanged. A match
                // goes through the setter, so its checks, dialogs and a possible EDSPCycleCount
                // still apply.
                string setting = xmlIn.GetAttribute("SelectedClock");
                if (setting != null)
                    switch (setting)
                    {
                        case "AES48K":
                            SelectedMasterClockSource = MCLK_OPTIONS.AES48K;
                            break;
                        case "AES96K":
                            SelectedMasterClockSource = MCLK_OPTIONS.AES96K;
                            break;
                        case "AUTO_NETWORK_48K":
                            SelectedMasterClockSource = MCLK_OPTIONS.AUTO_NETWORK_48K;
                            break;
                        case "AUTO_NETWORK_96K":
                            SelectedMasterClockSource = MCLK_OPTIONS.AUTO_NETWORK_96K;
                            break;
                        case "INTERNAL48K":
                            SelectedMasterClockSource = MCLK_OPTIONS.INTERNAL48K;
                            break;
                        case "INTERNAL96K":
                            SelectedMasterClockSource = MCLK_OPTIONS.INTERNAL96K;
                            break;
                        case "NETWORK_48K":
                            SelectedMasterClockSource = MCLK_OPTIONS.NETWORK_48K;
                            break;
                        case "NETWORK_96K":
                            SelectedMasterClockSource = MCLK_OPTIONS.NETWORK_96K;
                            break;
                        case "WORDCLOCK48K":
                            SelectedMasterClockSource = MCLK_OPTIONS.WORDCLOCK48K;
                            break;
                        case "WORDCLOCK96K":
                            SelectedMasterClockSource = MCLK_OPTIONS.WORDCLOCK96K;
                            break;
                    }
            }
            }
            finally
            {
                noDeviceUpdates = saveNoDevice;
            }
            // Returns true whenever no exception escapes, even if nothing was loaded.
            return true;
        }
    }
}
