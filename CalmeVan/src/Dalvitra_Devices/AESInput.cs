/*
 * Tracks the status of one AES3 digital input receiver from device replies. processOption picks
 * out code 0x47 messages addressed to this receiver and passes their frequency and error bytes to
 * setAES_Status, which stores the live error bits, ORs them into a latch, validates the frequency
 * and raises onAESChange. deviceGetALLOptions supplies the matching query. Error and Lock read the
 * live bits, while the per-error properties read the latch, which keeps a bit set after the fault
 * clears until Clear_Errors is called.
 */
using System.Collections.Generic;
using CalmeVan.Delegates;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices
{
    public sealed class AESInput
    {

        /// <summary>
        /// Bit masks within the error byte of a status reply; several can be set at once, and zero
        /// means no error.
        /// </summary>
        const byte
            AES3_ERROR_PARITY = 0x01,
            AES3_ERROR_NON_AUD = 0x02,
            AES3_ERROR_FREQ_CHNG = 0x04,
            AES3_ERROR_INVALID = 0x08,
            AES3_ERROR_UNLOCK = 0x10,
            AES3_ERROR_FREQ_MISMATCH = 0x20,
            AES3_ERROR_NON_PCM = 0x40,
            AES3_ERROR_MCLK_FAIL = 0x80,
            AES3_ERROR_NONE = 0x00;
        
        /// <summary>
        /// Holds the bits from the latest reply; the latch below accumulates every bit seen since
        /// the last Clear_Errors.
        /// </summary>
        byte _AES_Errors = 0;
        byte _AES_Errors_latch = 0;
        bool _AES_enabled = false;
        private readonly byte _receiverNum;


        public event delegateUIEvent onAESChange;
        public event delegateUIEvent onDisposing;

        /// <summary>
        /// Members are compared with the raw frequency byte of a reply; codes 1, 13 and 15 to 254
        /// have no member, and setAES_Status maps them to AES_FREQ_INVALID.
        /// </summary>
        public enum AES_FREQ {
            AES_FREQ_44K1,
            AES_FREQ_48K = 2,
            AES_FREQ_32K,
            AES_FREQ_22K,
            AES_FREQ_11K,
            AES_FREQ_24K,
            AES_FREQ_16K,
            AES_FREQ_88K2,
            AES_FREQ_8K,
            AES_FREQ_96K,
            AES_FREQ_64K,
            AES_FREQ_176K4,
            AES_FREQ_192K = 14,
            AES_FREQ_INVALID = 255
        }

        AES_FREQ _freq = AES_FREQ.AES_FREQ_INVALID;
        /// <summary>
        /// Leaves the receiver number at 0, so processOption matches replies for receiver 0.
        /// </summary>
        public AESInput()
        {
        }

        public AESInput(byte receiverNum)
        {
            _receiverNum = receiverNum;
        }

        public void Dispose()
        {
            if (onDisposing != null)
                onDisposing();
        }

        public bool Error
        {
            // Uses the live bits, so it turns false as soon as a reply reports no errors, unlike
            // the latched properties below.
            get { return _AES_Errors != AES3_ERROR_NONE; }
        }

        public bool Lock
        {
            // Locked needs both a clear unlock bit and a recognised frequency; e.g. error byte
            // 0x00 with frequency code 13 still reads as unlocked.
            get { return ((_AES_Errors & AES3_ERROR_UNLOCK) == 0 && 
                _freq != AES_FREQ.AES_FREQ_INVALID); }
        }

        public bool Parity_Error
        {
            // Latched: stays true after the parity bit drops until Clear_Errors resets the latch;
            // the other error properties work the same way with their own masks.
            get { return ((_AES_Errors_latch & AES3_ERROR_PARITY) != 0); }
        }

        public bool Non_Audio_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_NON_AUD) != 0); }
        }

        public bool Freq_Change_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_FREQ_CHNG) != 0); }
        }

        public bool Invalid_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_INVALID) != 0); }
        }

        public bool Unlock_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_UNLOCK) != 0); }
        }

        public bool Freq_Mismatch_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_FREQ_MISMATCH) != 0); }
        }

        public bool Non_PCM_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_NON_PCM) != 0); }
        }

        public bool Mclk_Fail_Error
        {
            get { return ((_AES_Errors_latch & AES3_ERROR_MCLK_FAIL) != 0); }
        }

        public bool AES_Enabled
        {
            get { return _AES_enabled; }
            set
            {
                // Setting the current value again raises no event.
                if (_AES_enabled != value)
                {
                    _AES_enabled = value;
                    if (onAESChange != null)
                        onAESChange();
                }
            }
        }

        public int ReceiverNumber
        {
            get { return _receiverNum; }
        }

        public AES_FREQ AES_Freq
        {
            // Reports AES_FREQ_INVALID whenever Lock is false, even if a valid frequency is stored
            // while the unlock bit is set.
            get { return (Lock) ? _freq : AES_FREQ.AES_FREQ_INVALID; }
        }

        public void Clear_Errors()
        {
            // Resets the latch to the currently active bits rather than to zero, so a fault still
            // present stays reported; e.g. latch 0x11 with live bits 0x10 becomes 0x10.
            _AES_Errors_latch = _AES_Errors;
            if (onAESChange != null)
                onAESChange();
        }

        private void setAES_Status(byte errorCode, byte aesFreq)
        {
            // Repeated identical replies change nothing and fire no event; otherwise the latch is
            // updated before the frequency is checked, and the event fires after both.
            if (_AES_Errors != errorCode || aesFreq != (byte) _freq)
            {
                _AES_Errors = errorCode;
                _AES_Errors_latch |= _AES_Errors;
                switch (aesFreq)
                {
                    case (byte)AES_FREQ.AES_FREQ_44K1:
                    case (byte)AES_FREQ.AES_FREQ_48K:
                    case (byte)AES_FREQ.AES_FREQ_32K: 
                    case (byte)AES_FREQ.AES_FREQ_22K: 
                    case (byte)AES_FREQ.AES_FREQ_11K: 
                    case (byte)AES_FREQ.AES_FREQ_24K: 
                    case (byte)AES_FREQ.AES_FREQ_16K: 
                    case (byte)AES_FREQ.AES_FREQ_88K2:
                    case (byte)AES_FREQ.AES_FREQ_8K:  
                    case (byte)AES_FREQ.AES_FREQ_96K: 
                    case (byte)AES_FREQ.AES_FREQ_64K: 
                    case (byte)AES_FREQ.AES_FREQ_176K4:
                    case (byte)AES_FREQ.AES_FREQ_192K:
                        _freq = (AES_FREQ)aesFreq;
                        break;
                    default:
                        _freq = AES_FREQ.AES_FREQ_INVALID;
                        break;
                }

                if (onAESChange != null)
                    onAESChange();
            }
        }

        public void processOption(byte[] option)
        {
            // Needs at least five bytes: code 0x47 at index 0, receiver at 2, frequency code at 3
            // and error bits at 4; anything else is ignored.
            if (option.Length >= 5 &&
                option[0] == 0x47 &&
                option[2] == _receiverNum)
                setAES_Status(option[4], option[3]);
        }

        public void deviceGetALLOptions(List<byte[]> options)
        {
            // Status query for this receiver; the reply comes back through processOption.
            options.Add(new byte[3] {0x47, 1, _receiverNum});
        }

        /// <summary>
        /// Holds the control window representing this input (for "linking" input controls)
        /// </summary>
        public Form ControlWindow { get; set; }
    
    }
}
