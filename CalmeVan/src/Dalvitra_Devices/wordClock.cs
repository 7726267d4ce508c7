/*
 * Tracks a word-clock input's PLL lock state and detected sample rate from device status options.
 * It raises onLockChange or onDetectedRateChange only when the corresponding value actually
 * changes.
 */
using System;
using System.Collections.Generic;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices
{
    public class wordClock
    {
        private SAMPLING_FREQ _DetectedSampleRate;
        public event delegateUIEvent onLockChange;
        public event delegateUIEvent onDetectedRateChange;

        /// <summary>
        /// Changed only through setPLL_Locked, which raises onLockChange only on a real transition.
        /// </summary>
        public Boolean PLL_Locked { get; private set; }
        private void setPLL_Locked(bool value)
        {
            if (PLL_Locked != value)
            {
                PLL_Locked = value;
                if (onLockChange != null) { onLockChange(); }
            }
        }

        public SAMPLING_FREQ Detected_Sample_Rate
        {
            get { return _DetectedSampleRate; }
        }

        private void setDetectedSampleRate(SAMPLING_FREQ value)
        {
            if (value != _DetectedSampleRate)
            {
                _DetectedSampleRate = value;
                if (onDetectedRateChange != null) { onDetectedRateChange(); }
            }
        }

        /// <summary>
        /// Records shorter than 4 bytes are ignored before the id is examined. A nonzero byte 2
        /// means locked. Byte 3 maps 0x00 to F44K1, 0x02 to F48K, 0x08 to F88K2 and 0x0A to F96K,
        /// and any other code to UNKNOWN.
        /// </summary>
        public void processOption(byte[] option)
        {
            if (option.Length >= 4)
            {
            switch (option[0])
            {
                case CalmeVanConstants.OPT_WORDCLOCK_STATUS:
                {
                    setPLL_Locked(option[2] != 0);
                    switch (option[3])
                    {
                        case 0x00:
                            setDetectedSampleRate(SAMPLING_FREQ.F44K1);
                            break;

                        case 0x02:
                            setDetectedSampleRate(SAMPLING_FREQ.F48K);
                            break;

                        case 0x08:
                            setDetectedSampleRate(SAMPLING_FREQ.F88K2);
                            break;

                        case 0x0A:
                            setDetectedSampleRate(SAMPLING_FREQ.F96K);
                            break;

                        default:
                            setDetectedSampleRate(SAMPLING_FREQ.UNKNOWN);
                            break;
                    }

                    break;
                }
                }
            }
        }

        /// <summary>
        /// Appends a single two-byte status record with a zero length byte. Derived classes may
        /// override it.
        /// </summary>
        public virtual void deviceGetALLOptions(List<byte[]> options)
        {
            options.Add(new[] { (byte)CalmeVanConstants.OPT_WORDCLOCK_STATUS, (byte)0 });
        }
    }
}
