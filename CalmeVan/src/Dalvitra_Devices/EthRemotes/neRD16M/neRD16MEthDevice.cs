/*
 * Mirrors the settings of a networked fader remote and exchanges them with the unit as byte-array
 * options; it has sixteen configurable fader slots plus a seventeenth level/mute channel. The
 * brightness, credential and per-fader setters change a value only when it differs. They pass it
 * to a matching private ...SetNetwork method, which stores it and raises a change event, and then
 * send a 0x25 global message or a 0x26 per-fader message. Replies handled in processOptions call
 * the same ...SetNetwork methods directly, so values reported by the device update the model
 * without being sent back. deviceGetAllOptions queries every setting, deviceGetMeters polls the
 * 0x50 level/mute block only while onFaderValueChange has a listener, and settings round-trip
 * through XML, with loading replayed through the public setters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

using CalmeVan.Users;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.EthRemotes;
using static CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices.EthRemotes.neRD16M
{
    /// <summary>
    /// Per-fader configuration arrays hold RD16M_TOTAL_FADERS - 1 = 16 slots (indices 0-15), while
    /// the level and mute arrays hold all 17; index 16 has only a level and a mute flag, and the
    /// configuration getters report fixed values for it.
    /// </summary>
    public class neRD16MEthDevice : DalvitraEthDevice
    {
        /// <summary>
        /// The numeric values 0-3 are sent as-is in byte 3 of the 0x25 message and cast back from
        /// o[3] of a reply, so reordering the members changes both what is sent and how replies are
        /// read.
        /// </summary>
        public enum BrightnessLevel
        {
            Lowest = 0,
            Low,
            High,
            Highest
        }
        /// <summary>
        /// Cast to a byte at offset 3 of the 0x26 fader message and cast back from o[3] of a reply;
        /// Disabled is what setFaderModelDefaults and a missing Mode attribute on load select.
        /// </summary>
        public enum FaderMode
        {
            Disabled = 0,
            Mixer,
            IO_Level,
            Source_Select
        }
        /// <summary>
        /// Seventeen level/mute channels; configurable faders are one fewer, so every per-fader
        /// bound below is RD16M_TOTAL_FADERS - 1 = 16.
        /// </summary>
        public const int RD16M_TOTAL_FADERS = 17;
        /// <summary>
        /// Decided only by the reported count: fewer than 10 faders (for example a reply giving 8)
        /// counts as the smaller model, and the initial value of 17 counts as the larger. The
        /// result picks the front image and ModelName.
        /// </summary>
        public bool DeviceIsFR8()
        {
            return _fadersPresent < 10;
        }
        public bool DeviceIsFR16()
        {
            return !DeviceIsFR8();
        }
        /// <summary>
        /// Raised after each 0x50 level/mute block is decoded; subscribing also turns on meter
        /// polling, because deviceGetMeters and deviceHasMetersToGet test this event for null.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent onFaderValueChange;
        /// <summary>
        /// Raised by the ...SetNetwork methods for brightness, fader count and the two target
        /// credentials, whether the change came from a local setter or from a device reply.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent onGlobalSettingsChange;
        /// <summary>
        /// Raised with the fader index by every per-fader ...SetNetwork, so one 0x26 reply fires it
        /// once per field, up to eleven times for the same fader.
        /// </summary>
        public event CalmeVan.Delegates.delegateChanUIEvent onFaderSettingsChange;
        /// <summary>
        /// Shared by all four constructors; firmwareRevision starts at 1 and is later replaced by a
        /// 0x71 reply or forced to 0 when a 22-byte fader reply arrives.
        /// </summary>
        private void CommonConstructor()
        {
            _deviceName = "FaderRemote";
            _deviceType = 25;
            firmwareRevision = 1;
        }
        /// <summary>
        /// Indexed 0-16 and filled only from the 0x50 meter option, one halved byte per channel.
        /// </summary>
        private readonly float[] _faderLeveldB = new float[RD16M_TOTAL_FADERS];
        private readonly bool[] _faderMute = new bool[RD16M_TOTAL_FADERS];
        /// <summary>
        /// Starts at 17 until a 0x25 reply supplies the device's count; it limits how many faders
        /// SaveToXml writes and LoadConfigFromXml applies.
        /// </summary>
        private int _fadersPresent = RD16M_TOTAL_FADERS;
        private BrightnessLevel _ledBrightness = BrightnessLevel.Highest;
        /// <summary>
        /// Both credentials travel as 8-byte ASCII fields: sendConfigUpdate cuts longer values to 8
        /// bytes, and replies have trailing spaces and NULs trimmed.
        /// </summary>
        private string _targetUsername = "default";
        private string _targetPassword = "";
        /// <summary>
        /// These eleven arrays hold configuration for faders 0-15 only and are filled by
        /// setFaderModelDefaults when initDevice runs.
        /// </summary>
        private readonly FaderMode[] _mode = new FaderMode[RD16M_TOTAL_FADERS - 1];
        /// <summary>
        /// Kept as text; sendFaderUpdate converts it to six bytes and sends six zeros if the
        /// conversion does not yield exactly six.
        /// </summary>
        private readonly string[] _assignedMac = new string[RD16M_TOTAL_FADERS - 1];
        private readonly int[] _assignedChanType = new int[RD16M_TOTAL_FADERS - 1];
        private readonly int[] _assignedChan = new int[RD16M_TOTAL_FADERS - 1];
        private readonly int[] _assignedSubChanA = new int[RD16M_TOTAL_FADERS - 1];
        private readonly int[] _assignedSubChanB = new int[RD16M_TOTAL_FADERS - 1];
        private readonly float[] _faderScalingLow = new float[RD16M_TOTAL_FADERS - 1];
        private readonly float[] _faderScalingHigh = new float[RD16M_TOTAL_FADERS - 1];
        private readonly float[] _meterBreakpointLow = new float[RD16M_TOTAL_FADERS - 1];
        private readonly float[] _meterBreakpointHigh = new float[RD16M_TOTAL_FADERS - 1];
        private readonly bool[] _masterEnable = new bool[RD16M_TOTAL_FADERS - 1];
        public neRD16MEthDevice() : base()
        {
            CommonConstructor();
        }
        public neRD16MEthDevice(string deviceGroup) : base(deviceGroup)
        {
            CommonConstructor();

        }
        public neRD16MEthDevice(byte[] macAddress) : base(macAddress)
        {
            CommonConstructor();
        }
        /// <summary>
        /// Uses the parameterless base constructor and sets the fader count directly, without
        /// sending anything or raising onGlobalSettingsChange; a count below 10 makes DeviceIsFR8
        /// true.
        /// </summary>
        public neRD16MEthDevice(int faders)
        {
            CommonConstructor();

            _fadersPresent = faders;
        }
        /// <summary>
        /// Has no bounds check, so fader must be 0-15. The scaling and meter defaults here (-50/+12
        /// and -22/+14) are the same fallbacks LoadConfigFromXml uses for missing attributes.
        /// Fields are written directly, so no event fires and nothing is sent.
        /// </summary>
        public void setFaderModelDefaults(int fader)
        {
            _mode[fader] = FaderMode.Disabled;
            _assignedMac[fader] = "00-00-00-00-00-00";
            _assignedChanType[fader] = 0;
            _assignedChan[fader] = 0;
            _assignedSubChanA[fader] = 0;
            _assignedSubChanB[fader] = 0;
            _faderScalingLow[fader] = -50f;
            _faderScalingHigh[fader] = 12f;
            _meterBreakpointLow[fader] = -22f;
            _meterBreakpointHigh[fader] = 14f;
            _masterEnable[fader] = true;
        }
        /// <summary>
        /// Resets all 16 configurable faders before the base initialisation runs; fader 16 has no
        /// configuration to reset.
        /// </summary>
        protected override void initDevice()
        {
            for (int i = 0; i < RD16M_TOTAL_FADERS - 1; i++)
            {
                setFaderModelDefaults(i);
            }

            base.initDevice();
        }
        public override Bitmap deviceFrontImage
        {
            // Chooses the image from the current fader count, so the result can change after a
            // 0x25 reply updates that count.
            get
            {
                if (DeviceIsFR8())
                {
                    return ImageLibrary.Images.ProductImage("fr8-front");
                }
                else
                {
                    return ImageLibrary.Images.ProductImage("fr16-front");
                }
            }
        }
        public override Bitmap deviceRearImage
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// The setter is protected. A count up to 17 is stored and announced, and any larger count
        /// is ignored. The config message is sent in either case, even when the value is unchanged.
        /// </summary>
        public int FadersPresent
        {
            get
            {
                return _fadersPresent;
            }
            protected set
            {
                if (value <= RD16M_TOTAL_FADERS)
                {
                    FadersPresentSetNetwork(value);
                }

                sendConfigUpdate();
            }
        }
        /// <summary>
        /// Stores the count without a range check; processOptions passes only the low seven bits of
        /// the reply byte, so counts arriving from the device are 0-127.
        /// </summary>
        private void FadersPresentSetNetwork(int count)
        {
            _fadersPresent = count;
            if (onGlobalSettingsChange != null)
            {
                onGlobalSettingsChange();
            }
        }
        public BrightnessLevel Brightness
        {
            get
            {
                return _ledBrightness;
            }
            set
            {
                // Only a real change is stored and sent, so assigning the current level produces
                // no traffic.
                if (_ledBrightness != value)
                {
                    BrightnessSetNetwork(value);
                    sendConfigUpdate();
                }
            }
        }
        /// <summary>
        /// Called both by the setter and by processOptions; it never sends, which keeps
        /// device-reported values from being echoed back.
        /// </summary>
        private void BrightnessSetNetwork(BrightnessLevel level)
        {
            _ledBrightness = level;
            if (onGlobalSettingsChange != null)
            {
                onGlobalSettingsChange();
            }
        }
        /// <summary>
        /// Compared as a string, so only a different value raises the event and sends a 0x25
        /// message; the device receives at most the first 8 bytes.
        /// </summary>
        public string TargetUsername
        {
            get
            {
                return _targetUsername;
            }
            set
            {
                if (_targetUsername != value)
                {
                    TargetUsernameSetNetwork(value);
                    sendConfigUpdate();
                }
            }
        }
        private void TargetUsernameSetNetwork(string username)
        {
            _targetUsername = username;
            if (onGlobalSettingsChange != null)
            {
                onGlobalSettingsChange();
            }
        }
        /// <summary>
        /// Follows the same compare, store and send path as TargetUsername and fills bytes 13-20 of
        /// the config message.
        /// </summary>
        public string TargetPassword
        {
            get
            {
                return _targetPassword;
            }
            set
            {
                if (_targetPassword != value)
                {
                    TargetPasswordSetNetwork(value);
                    sendConfigUpdate();
                }
            }
        }
        private void TargetPasswordSetNetwork(string password)
        {
            _targetPassword = password;
            if (onGlobalSettingsChange != null)
            {
                onGlobalSettingsChange();
            }
        }
        /// <summary>
        /// Set only from the top bit of the fader-count byte in a 0x25 reply; this class never
        /// sends it.
        /// </summary>
        public bool FrontPanelLockout
        {
            get;
            private set;
        }
        /// <summary>
        /// Pads with NUL characters and then cuts to width, so the result is always exactly width
        /// bytes: "abc" with width 8 gives the three letters followed by five zero bytes, and a
        /// 10-character string keeps only its first 8. Each char is cast to byte, which keeps only
        /// its low 8 bits.
        /// </summary>
        private byte[] zeroPadString(string text, int width)
        {
            text = text.PadRight(width, '\0').Substring(0, width);
            byte[] asciiBytes = new byte[width];
            for (int i = 0; i < width; i++)
            {
                asciiBytes[i] = (byte)text[i];
            }

            return asciiBytes;
        }
        /// <summary>
        /// Builds a 23-byte message. Bytes 0-4 are 0x25, 0x15, 0x00, the brightness value and the
        /// fader count; bytes 5-12 carry the username and 13-20 the password, each NUL-padded;
        /// bytes 21-22 stay zero. processOptions reads a 0x25 reply at these same offsets, so keep
        /// the two in step.
        /// </summary>
        public void sendConfigUpdate()
        {
            byte[] data = new byte[] { 0x25, 0x15, 0x00, (byte)_ledBrightness, (byte)_fadersPresent };
            byte[] message = new byte[5 + 8 + 8 + 2];
            data.CopyTo(message, 0);
            zeroPadString(_targetUsername, 8).CopyTo(message, 5);
            zeroPadString(_targetPassword, 8).CopyTo(message, 5 + 8);

            _sendUpdate(message, UpdatePriority.Normal);
        }
        /// <summary>
        /// Indices 16 and above report IO_Level instead of reading the array; only the upper bound
        /// is tested, so callers must pass a non-negative index.
        /// </summary>
        public FaderMode FaderModeGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return FaderMode.IO_Level;
            }
            else
            {
                return _mode[fader];
            }
        }
        /// <summary>
        /// Acts only for an in-range fader whose mode actually changes, and then sends that fader's
        /// whole 0x26 record, not just the mode byte.
        /// </summary>
        public void FaderModeSet(int fader, FaderMode mode)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_mode[fader] != mode)
                {
                    FaderModeSetNetwork(fader, mode);
                    sendFaderUpdate(fader);
                }
            }
        }
        /// <summary>
        /// Checks the bound again because processOptions calls it directly with a fader byte taken
        /// from the device.
        /// </summary>
        private void FaderModeSetNetwork(int fader, FaderMode mode)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _mode[fader] = mode;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        /// <summary>
        /// Out-of-range faders report an empty string, unlike the all-zero text stored as the
        /// default for real faders.
        /// </summary>
        public string AssignedMacGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return "";
            }
            else
            {
                return _assignedMac[fader];
            }
        }
        public void AssignedMacSet(int fader, string mac)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_assignedMac[fader] != mac)
                {
                    AssignedMacSetNetwork(fader, mac);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void AssignedMacSetNetwork(int fader, string mac)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _assignedMac[fader] = mac;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        public int AssignedChanTypeGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0;
            }
            else
            {
                return _assignedChanType[fader];
            }
        }
        /// <summary>
        /// Sent as a single byte at offset 10, so only the low 8 bits of chanType reach the device;
        /// replies supply values 0-255.
        /// </summary>
        public void AssignedChanTypeSet(int fader, int chanType)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_assignedChanType[fader] != chanType)
                {
                    AssignedChanTypeSetNetwork(fader, chanType);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void AssignedChanTypeSetNetwork(int fader, int chanType)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _assignedChanType[fader] = chanType;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        public int AssignedChanGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0;
            }
            else
            {
                return _assignedChan[fader];
            }
        }
        /// <summary>
        /// Sent as one byte at offset 11 of the fader record, with the same 8-bit limit.
        /// </summary>
        public void AssignedChanSet(int fader, int assignedChan)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_assignedChan[fader] != assignedChan)
                {
                    AssignedChanSetNetwork(fader, assignedChan);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void AssignedChanSetNetwork(int fader, int assignedChan)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _assignedChan[fader] = assignedChan;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        public int AssignedSubChanAGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0;
            }
            else
            {
                return _assignedSubChanA[fader];
            }
        }
        /// <summary>
        /// Sent as one byte at offset 12; LoadConfigFromXml may feed it from either of two
        /// attribute names.
        /// </summary>
        public void AssignedSubChanASet(int fader, int assignedSubChan)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_assignedSubChanA[fader] != assignedSubChan)
                {
                    AssignedSubChanASetNetwork(fader, assignedSubChan);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void AssignedSubChanASetNetwork(int fader, int assignedSubChan)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _assignedSubChanA[fader] = assignedSubChan;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        public int AssignedSubChanBGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0;
            }
            else
            {
                return _assignedSubChanB[fader];
            }
        }
        /// <summary>
        /// Sent as the last byte, offset 22; a 22-byte reply has no such byte and leaves the stored
        /// value untouched.
        /// </summary>
        public void AssignedSubChanBSet(int fader, int assignedSubChan)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_assignedSubChanB[fader] != assignedSubChan)
                {
                    AssignedSubChanBSetNetwork(fader, assignedSubChan);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void AssignedSubChanBSetNetwork(int fader, int assignedSubChan)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _assignedSubChanB[fader] = assignedSubChan;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        /// <summary>
        /// Out-of-range faders report 0 dB rather than the -50 default.
        /// </summary>
        public float FaderScalingLowGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0.0f;
            }
            else
            {
                return _faderScalingLow[fader];
            }
        }
        public float FaderScalingHighGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0.0f;
            }
            else
            {
                return _faderScalingHigh[fader];
            }
        }
        /// <summary>
        /// Stored as a float but sent in tenths through toBias8k, so anything finer than 0.1 is
        /// dropped: -50.07 is sent as -500 tenths and reads back as -50.0.
        /// </summary>
        public void FaderScalingLowSet(int fader, float dB)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_faderScalingLow[fader] != dB)
                {
                    FaderScalingLowSetNetwork(fader, dB);
                    sendFaderUpdate(fader);
                }
            }
        }
        public void FaderScalingHighSet(int fader, float dB)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_faderScalingHigh[fader] != dB)
                {
                    FaderScalingHighSetNetwork(fader, dB);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void FaderScalingLowSetNetwork(int fader, float dB)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _faderScalingLow[fader] = dB;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        private void FaderScalingHighSetNetwork(int fader, float dB)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _faderScalingHigh[fader] = dB;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        public float MeterBreakpointLowGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0.0f;
            }
            else
            {
                return _meterBreakpointLow[fader];
            }
        }
        public float MeterBreakpointHighGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return 0.0f;
            }
            else
            {
                return _meterBreakpointHigh[fader];
            }
        }
        /// <summary>
        /// Uses the same tenths encoding as the fader scaling, at offsets 18-21 of the fader
        /// record.
        /// </summary>
        public void MeterBreakpointLowSet(int fader, float dBu)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_meterBreakpointLow[fader] != dBu)
                {
                    MeterBreakpointLowSetNetwork(fader, dBu);
                    sendFaderUpdate(fader);
                }
            }
        }
        public void MeterBreakpointHighSet(int fader, float dBu)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_meterBreakpointHigh[fader] != dBu)
                {
                    MeterBreakpointHighSetNetwork(fader, dBu);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void MeterBreakpointLowSetNetwork(int fader, float dBu)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _meterBreakpointLow[fader] = dBu;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        private void MeterBreakpointHighSetNetwork(int fader, float dBu)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _meterBreakpointHigh[fader] = dBu;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        /// <summary>
        /// Out-of-range faders report true, which matches the default for real faders.
        /// </summary>
        public bool MasterEnableGet(int fader)
        {
            if (fader >= (RD16M_TOTAL_FADERS - 1))
            {
                return true;
            }
            else
            {
                return _masterEnable[fader];
            }
        }
        /// <summary>
        /// Sent as 1 or 0 at offset 13; a reply sets the flag for any nonzero byte there.
        /// </summary>
        public void MasterEnableSet(int fader, bool flag)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                if (_masterEnable[fader] != flag)
                {
                    MasterEnableSetNetwork(fader, flag);
                    sendFaderUpdate(fader);
                }
            }
        }
        private void MasterEnableSetNetwork(int fader, bool flag)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                _masterEnable[fader] = flag;

                if (onFaderSettingsChange != null)
                {
                    onFaderSettingsChange(fader);
                }
            }
        }
        /// <summary>
        /// Sends one fader's full record as 23 bytes: 0x26, 0x15, the fader, the mode, six MAC
        /// bytes (4-9), channel type (10), channel (11), sub-channel A (12), master enable (13),
        /// the four biased values as high/low pairs (14-21) and sub-channel B (22). processOptions
        /// reads a 0x26 reply at the same offsets.
        /// </summary>
        public void sendFaderUpdate(int fader)
        {
            if (fader < (RD16M_TOTAL_FADERS - 1))
            {
                byte[] mac = ethHelper.EthHelper.GetBytes(_assignedMac[fader]);
                // Any MAC text that does not convert to exactly six bytes is sent as six zeros, so
                // the record length never changes.
                if (mac.Length != 6)
                {
                    mac = new byte[6];
                }

                byte[] faderScaleLo = toBias8k(_faderScalingLow[fader]);
                byte[] faderScaleHi = toBias8k(_faderScalingHigh[fader]);
                byte[] meterLo = toBias8k(_meterBreakpointLow[fader]);
                byte[] meterHi = toBias8k(_meterBreakpointHigh[fader]);

                byte[] data = new byte[]
                {
                    0x26, 0x15, (byte) fader, (byte) _mode[fader],
                    mac[0], mac[1], mac[2], mac[3], mac[4], mac[5],
                    (byte) _assignedChanType[fader], (byte) _assignedChan[fader], (byte) _assignedSubChanA[fader],
                    (byte)((_masterEnable[fader]) ? 1 : 0),
                    faderScaleLo[0], faderScaleLo[1], faderScaleHi[0], faderScaleHi[1], meterLo[0], meterLo[1], meterHi[0], meterHi[1], (byte) _assignedSubChanB[fader]
                };

                _sendUpdate(data, UpdatePriority.Normal);
            }
        }
        /// <summary>
        /// Adds 8192 to the value in tenths and returns the 16-bit result high byte first: -50
        /// becomes 7692 = 0x1E0C, giving bytes 0x1E 0x0C, and +12 becomes 8312 = 0x2078. Truncation
        /// moves toward zero, and the values that fit run from -819.2 to +5734.3.
        /// </summary>
        private byte[] toBias8k(float value)
        {
            // Values represented in 1/10th dB
            int intermediate = 8192 + (int)Math.Truncate(value * 10.0);
            // The unchecked cast keeps the low 16 bits, so a result outside 0-65535 wraps.
            ushort whole = (ushort)intermediate;

            byte[] bytes = new byte[]
            {
                (byte)(whole >> 8), (byte)(whole & 0xFF)
            };
            return bytes;
        }
        /// <summary>
        /// Inverse of toBias8k for a value already built from two bytes as high*256 + low: 7692
        /// gives (7692 - 8192) / 10 = -50.0.
        /// </summary>
        private float fromBias8k(int value)
        {
            return (float)((value - 8192) / 10.0);
        }
        /// <summary>
        /// Accepts 0-16, the full 17 channels including the one without configuration; higher
        /// indices read as 0 dB.
        /// </summary>
        public float getFaderLeveldB(int fader)
        {
            if (fader >= RD16M_TOTAL_FADERS)
            {
                return 0.0f;
            }
            else
            {
                return _faderLeveldB[fader];
            }
        }
        /// <summary>
        /// Indices of 17 or more are ignored. No event fires here; processOptions raises
        /// onFaderValueChange once, after all the levels are stored.
        /// </summary>
        protected void setFaderLevel(int fader, float dB)
        {
            if (fader < RD16M_TOTAL_FADERS)
            {
                _faderLeveldB[fader] = dB;
            }
        }
        /// <summary>
        /// Filled from the 0x50 bit masks; indices of 17 or more read as not muted.
        /// </summary>
        public bool getFaderMute(int fader)
        {
            if (fader >= RD16M_TOTAL_FADERS)
            {
                return false;
            }
            else
            {
                return _faderMute[fader];
            }
        }
        //------------------------ PRINTING --------------------------
        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Page 0 holds the header and the device settings at a vertical offset of 170. Later
            // pages print one channel's DSP each, inputs first, with (page - 1) % 4 passed as its
            // slot. This class reports zero input and output channels, so printing from page 0
            // produces a single page and HasMorePages stays false.
            PrintHeader(sender, ev, 0);
            if (PrintPageNum == 0)
                PrintDevSettings(sender, ev, 170);

            if (PrintPageNum > 0)
            {
                if (PrintPageNum <= numberInputChannels())
                    getDSPFromInChan(PrintPageNum - 1).PrintPage(sender, ev, ((PrintPageNum - 1) % 4));
                else
                    getDSPFromOutChan(PrintPageNum - numberInputChannels() - 1).PrintPage(sender, ev, ((PrintPageNum - 1) % 4));
            }

            // decide if we need to print more pages or not
            if (PrintPageNum < (numberInputChannels() + numberOutputChannels()))
            {
                // Advances the counter so the next PrintPage call prints the following channel.
                ev.HasMorePages = true;
                PrintPageNum += 1;
            }
        }
        /// <summary>
        /// Draws the labels at x 6 and 16 and the device name at x 70, then places the security
        /// block on the left and the network block at x 400, both 120 units below verticalOffset.
        /// The brush and font are disposed at the end.
        /// </summary>
        private void PrintDevSettings(object sender, PrintPageEventArgs ev, int verticalOffset)
        {
            Graphics graph = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);

            graph.DrawString("SETTINGS", font, brush, 6, verticalOffset);
            graph.DrawString("Name:", font, brush, 16, verticalOffset + 20);
            graph.DrawString("Options", font, brush, 16, verticalOffset + 40);
            graph.DrawString("Installed:", font, brush, 16, verticalOffset + 54);

            graph.DrawString(DeviceName, font, brush, 70, verticalOffset + 20);

            PrintSecurity(ev, 6, verticalOffset + 120);
            PrintNetwork(ev, 400, verticalOffset + 120);

            brush.Dispose();
            font.Dispose();
        }
        //------------------------------------------------------------

        //----------------------- LOAD/SAVE ------------------------
        public override void SaveToXml(System.Xml.XmlTextWriter xmlOut, int level)
        {
            // The element name is ToString() with spaces replaced, and LoadConfigFromXml builds it
            // the same way to find both its start and its end; changing ToString changes which
            // saved files load. The fader count is not written, because it comes from the device.
            xmlOut.WriteStartElement(ToString().Replace(" ", "_") + "Device");
            xmlOut.WriteAttributeString("Brightness", _ledBrightness.ToString());
            xmlOut.WriteAttributeString("TargetUsername", TargetUsername);
            xmlOut.WriteAttributeString("TargetPassword", TargetPassword);

            xmlOut.WriteStartElement("Base");
            base.SaveToXml(xmlOut, level);
            xmlOut.WriteEndElement();

            // Loops over the device-reported count but writes only faders 0-15, since the inner
            // test limits i to RD16M_TOTAL_FADERS - 2. With 17 present, fader 16 is skipped; with
            // 8 present, only faders 0-7 are saved.
            for (int i = 0; i < _fadersPresent; i++)
            {
                if (i <= (RD16M_TOTAL_FADERS - 1) - 1)
                {
                    xmlOut.WriteStartElement("Fader");
                    xmlOut.WriteAttributeString("Number", i.ToString());
                    xmlOut.WriteAttributeString("Mode", _mode[i].ToString());
                    xmlOut.WriteAttributeString("MAC", _assignedMac[i]);
                    xmlOut.WriteAttributeString("ChanType", _assignedChanType[i].ToString());
                    xmlOut.WriteAttributeString("Chan", _assignedChan[i].ToString());
                    xmlOut.WriteAttributeString("SubChanA", _assignedSubChanA[i].ToString());
                    xmlOut.WriteAttributeString("SubChanB", _assignedSubChanB[i].ToString());
                    // Floats are written with ToString() and read back through float.Parse in
                    // AttributeValue, and both use the current culture.
                    xmlOut.WriteAttributeString("ScalingLow", _faderScalingLow[i].ToString());
                    xmlOut.WriteAttributeString("ScalingHigh", _faderScalingHigh[i].ToString());
                    xmlOut.WriteAttributeString("MeterBreakpointLow", _meterBreakpointLow[i].ToString());
                    xmlOut.WriteAttributeString("MeterBreakpointHigh", _meterBreakpointHigh[i].ToString());
                    xmlOut.WriteAttributeString("MasterEnable", _masterEnable[i].ToString());
                    xmlOut.WriteEndElement();
                }
            }
            xmlOut.WriteEndElement();
        }
        /// <summary>
        /// Returns defaultValue when the attribute is absent. Strings come back unchanged. Enums go
        /// through Enum.Parse, which throws for an unknown name and is not caught here. Any other
        /// type is parsed through its static Parse(string) method found by reflection, and a
        /// failure leaves the default: "12.5" with default 12.0f gives 12.5f, while "abc" gives
        /// 12.0f.
        /// </summary>
        private T AttributeValue<T>(System.Xml.XmlTextReader xmlIn, string attributeName, T defaultValue)
        {
            T result = defaultValue;
            string attribute;

            attribute = xmlIn.GetAttribute(attributeName);
            if (attribute == null)
            {
                return defaultValue;
            }

            if (typeof(T) == typeof(string))
            {
                return (T)(object)attribute;
            }
            else if (result is Enum)
            {
                return (T)Enum.Parse(typeof(T), attribute);
            }
            else
            {
                try
                {
                    // The default value serves only to find T's type; a static Parse ignores the
                    // instance passed to Invoke, and a type without Parse(string) also throws
                    // inside this try.
                    result = (T)result.GetType().GetMethod("Parse", new Type[] { typeof(string) }).Invoke(result, new object[] { attribute });
                }
                catch
                {
                    // ignore
                }
            }

            return result;
        }
        /// <summary>
        /// Expects the reader just before this device's element. It reads one node; if that node is
        /// the device element, it applies the attributes and then walks the child nodes until the
        /// matching end element or the end of the file. no_device_update holds the inverse of
        /// SaveToDevice while loading and is cleared at the end. Returns true only when the device
        /// element was found.
        /// </summary>
        public override bool LoadConfigFromXml(System.Xml.XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool found = false;

            xmlIn.Read();

            no_device_update = !SaveToDevice;
            if (xmlIn.Name == ToString().Replace(" ", "_") + "Device")
            {
                found = true;
                // These go through the public setters, so each value that actually changes raises
                // onGlobalSettingsChange and calls sendConfigUpdate.
                Brightness = AttributeValue(xmlIn, "Brightness", BrightnessLevel.Highest);
                TargetUsername = AttributeValue(xmlIn, "TargetUsername", string.Empty);
                TargetPassword = AttributeValue(xmlIn, "TargetPassword", string.Empty);

                // Starts at -1, so a Fader element without a Number attribute gets 0, and each
                // later one gets one more than the previous number read.
                int faderCounter = -1;
                do
                {
                    xmlIn.Read();
                    if (xmlIn.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        switch (xmlIn.Name)
                        {
                            case "Base":
                                base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                // Restored after the base loader returns, so the fader setters
                                // that follow see the same setting as before it.
                                no_device_update = !SaveToDevice;
                                break;
                            case "Fader":
                                int i;

                                i = AttributeValue(xmlIn, "Number", faderCounter + 1);
                                faderCounter = i;

                                // Faders beyond the device-reported count are skipped; numbers 16
                                // and up within that count still reach the setters, which ignore
                                // them.
                                if (i >= _fadersPresent)
                                    break;

                                string attributeName;
                                // Each setter sends a 0x26 record only when its value differs, so
                                // one Fader element can send up to eleven records for the same
                                // fader.
                                FaderModeSet(i, AttributeValue(xmlIn, "Mode", FaderMode.Disabled));
                                // A missing MAC attribute stores an empty string, not the all-zero
                                // text that setFaderModelDefaults uses.
                                AssignedMacSet(i, AttributeValue(xmlIn, "MAC", string.Empty));
                                AssignedChanTypeSet(i, AttributeValue(xmlIn, "ChanType", 0));
                                AssignedChanSet(i, AttributeValue(xmlIn, "Chan", 0));
                                // An attribute named SubChan, when present, is read in place of
                                // SubChanA.
                                if(xmlIn.GetAttribute("SubChan") != null)
                                {
                                    attributeName = "SubChan";
                                }
                                else
                                {
                                    attributeName = "SubChanA";
                                }
                                AssignedSubChanASet(i, AttributeValue(xmlIn, attributeName, 0));
                                AssignedSubChanBSet(i, AttributeValue(xmlIn, "SubChanB", 0));
                                FaderScalingLowSet(i, AttributeValue(xmlIn, "ScalingLow", -50.0f));
                                FaderScalingHighSet(i, AttributeValue(xmlIn, "ScalingHigh", 12.0f));
                                MeterBreakpointLowSet(i, AttributeValue(xmlIn, "MeterBreakpointLow", -22.0f));
                                MeterBreakpointHighSet(i, AttributeValue(xmlIn, "MeterBreakpointHigh", 14.0f));
                                MasterEnableSet(i, AttributeValue(xmlIn, "MasterEnable", true));
                                break;
                        }
                    }
                } while (!xmlIn.EOF && (xmlIn.Name != ToString().Replace(" ", "_") + "Device" || xmlIn.NodeType != System.Xml.XmlNodeType.EndElement));
            }

            // make sure we are working with the right end element for an unknown device
            if (xmlIn.NodeType == System.Xml.XmlNodeType.EndElement && xmlIn.Name == ToString().Replace(" ", "_") + "Device")
            {
                // Consumes the device's end element so the caller's reader continues after it.
                xmlIn.ReadEndElement();
            }
            // Cleared on every path, whether or not the element was found, so this load does not
            // affect later setter calls.
            no_device_update = false;
            return found;
        }
        //---------------------- DEVICE INFO ------------------------
        public override string ModelName
        {
            // Uses the same fewer-than-10-faders test as DeviceIsFR8.
            get 
            {
                if (DeviceIsFR8())
                    return "FR-8";
                else
                    return "FR-16";
            }
        }
        /// <summary>
        /// Meter polls wait at most 2 ms for networkLock and drop the batch if the lock is held,
        /// while other batches wait indefinitely. The early return comes before the try, so
        /// ReleaseMutex runs only when the lock was taken. Any exception during decoding is
        /// swallowed and skips the rest of the batch, including base.processOptions.
        /// </summary>
        public override void processOptions(List<byte[]> options, bool meter)
        {
            if (meter)
            {
                if (!networkLock.WaitOne(2, false))
                {
                    return;
                }
            }
            else
            {
                networkLock.WaitOne();
            }

            try
            {
                foreach (byte[] o in options)
                {
                    switch (o[0])
                    {
                        case 1:
                            // This device only allows basic user logins and will accept username/password information
                            //   itself, so once we send it the login after the name, it should continue discarding
                            //   the UDP Refresh mechanism
                            userInfoSent = true;
                            break;
                        case 0x50:
                            {
                                // Needs 23 bytes: o[3]-o[19] are the 17 levels, o[20] is the mute
                                // flag for channel 16, and o[21] and o[22] are bit masks for
                                // channels 0-7 and 8-15.
                                if (o.Length >= 3 + RD16M_TOTAL_FADERS + 3)
                                {
                                    for (int i = 0; i < RD16M_TOTAL_FADERS; i++)
                                    {
                                        // Each level byte is halved, which gives 0.5 steps: a byte
                                        // of 25 stores 12.5.
                                        setFaderLevel(i, (float)(o[3 + i] / 2.0));
                                    }
                                    for (int j = 0; j < 8; j++)
                                    {
                                        // Bit j of o[21] mutes fader j, so o[21] = 0x05 mutes
                                        // faders 0 and 2 and unmutes the other six.
                                        _faderMute[j] = ((o[4 + RD16M_TOTAL_FADERS]) & ((byte)Math.Pow(2, j))) != 0;
                                    }
                                    for (int j = 8; j < 16; j++)
                                    {
                                        _faderMute[j] = ((o[5 + RD16M_TOTAL_FADERS]) & ((byte)Math.Pow(2, j - 8))) != 0;
                                    }
                                    // The 17th channel uses a whole byte as its flag, and any
                                    // nonzero value means muted.
                                    _faderMute[16] = ((o[3 + RD16M_TOTAL_FADERS]) != 0);
                                    if (onFaderValueChange != null)
                                        onFaderValueChange();

                                }
                                break;
                            }
                        case 0x71:
                            // Byte 3 of the reply replaces the revision set in CommonConstructor.
                            firmwareRevision = o[3];
                            break;
                        case 0x25:
                            // Requires 21 bytes, which matches the offsets sendConfigUpdate
                            // writes.
                            if (o.Length >= 3 + 2 + 8 + 8)
                            {
                                BrightnessSetNetwork((BrightnessLevel)o[3]);
                                // The low seven bits give the fader count and the top bit the
                                // lockout flag: 0x88 means 8 faders with lockout on.
                                FadersPresentSetNetwork(o[4] & 0x7F);
                                FrontPanelLockout = ((o[4] & 0x80) != 0);
                                // Trailing spaces and NULs are trimmed, which undoes the padding
                                // added by zeroPadString.
                                TargetUsernameSetNetwork(Encoding.ASCII.GetString(o, 5, 8).TrimEnd(new char[] { ' ', '\0' }));
                                TargetPasswordSetNetwork(Encoding.ASCII.GetString(o, 13, 8).TrimEnd(new char[] { ' ', '\0' }));
                            }
                            break;
                        case 0x26:
                            // A 22-byte record, one byte short of the 23 that sendFaderUpdate
                            // builds, sets firmwareRevision to 0 and is still decoded below,
                            // without sub-channel B.
                            if(o.Length == 22)
                            {
                                firmwareRevision = 0;
                            }
                            if (o.Length >= 22)
                            {
                                int fader;

                                fader = o[2];
                                // Only configurable faders 0-15 are applied; any other index in a
                                // reply is dropped.
                                if (fader < (RD16M_TOTAL_FADERS - 1))
                                {
                                    FaderModeSetNetwork(fader, (FaderMode)o[3]);

                                    byte[] macBytes = new byte[6];
                                    Array.Copy(o, 4, macBytes, 0, 6);

                                    AssignedMacSetNetwork(fader, ethHelper.EthHelper.MacAddress_Convert(macBytes));
                                    AssignedChanTypeSetNetwork(fader, o[10]);
                                    AssignedChanSetNetwork(fader, o[11]);
                                    AssignedSubChanASetNetwork(fader, o[12]);
                                    if (o.Length >= 23)
                                    {
                                        AssignedSubChanBSetNetwork(fader, o[22]);
                                    }
                                    MasterEnableSetNetwork(fader, o[13] != 0);

                                    // Each pair is read high byte first, the reverse of toBias8k:
                                    // bytes 0x1E 0x0C give 7692 and then -50.0.
                                    FaderScalingLowSetNetwork(fader, fromBias8k((o[14] * 256) + o[15]));
                                    FaderScalingHighSetNetwork(fader, fromBias8k((o[16] * 256) + o[17]));
                                    MeterBreakpointLowSetNetwork(fader, fromBias8k((o[18] * 256) + o[19]));
                                    MeterBreakpointHighSetNetwork(fader, fromBias8k((o[20] * 256) + o[21]));

                                }
                            }
                            break;
                    }
                }

                base.processOptions(options, meter);
            }
            catch
            {
                // ignore
            }
            finally
            {
                networkLock.ReleaseMutex();
            }
        }
        /// <summary>
        /// Outbound messages are capped at 500 bytes, and inbound messages at 400 by the next
        /// override.
        /// </summary>
        protected internal override int outboundMessageMaximumSize()
        {
            return 500;
        }
        protected internal override int inboundMessageMaximumSize()
        {
            return 400;
        }
        /// <summary>
        /// Set when a reply carries option 1, and tested by loggedInUser, which sends the login
        /// only while it is still false.
        /// </summary>
        private bool userInfoSent = false;
        /// <summary>
        /// Appends to the base requests one 0x50 level/mute query, one 0x25 config query and a 0x26
        /// query for each fader 0-15, 18 extra options in all.
        /// </summary>
        internal override void deviceGetAllOptions(List<byte[]> options)
        {
            base.deviceGetAllOptions(options);
            options.Add(new byte[] { 0x50, 0x00 });
            options.Add(new byte[] { 0x25, 0x00 });

            for(byte i = 0; i < RD16M_TOTAL_FADERS - 1; i++)
            {
                options.Add(new byte[] { 0x26, 0x01, i });
            }
        }
        /// <summary>
        /// Adds the 0x50 query only while onFaderValueChange has a subscriber, in step with
        /// deviceHasMetersToGet.
        /// </summary>
        internal override void deviceGetMeters(List<byte[]> options)
        {
            if (onFaderValueChange != null)
            {
                options.Add(new byte[] { 0x50, 0x00 });
            }
        }
        internal override bool deviceHasMetersToGet()
        {
            return (onFaderValueChange != null);
        }
        internal override void deviceClearMeters()
        {
        }
        /// <summary>
        /// Also forms the XML element name "neRD16MDevice", so SaveToXml and LoadConfigFromXml
        /// depend on it.
        /// </summary>
        public override string ToString()
        {
            return "neRD16M";
        }
        public override int StatusNetworkTreeNodeIconIndex()
        {
            return 33;
        }
        /// <summary>
        /// Makes loggedInUser attempt the login send at most once; _deviceAccess_AccessChange
        /// clears it so the next read can send again.
        /// </summary>
        private bool overrideDeviceAccess = false;
        protected override void _deviceAccess_AccessChange()
        {
            overrideDeviceAccess = false;
            base._deviceAccess_AccessChange();
        }
        public override DalvitraUser loggedInUser
        {
            // Returns the base user unchanged when access is offline or failed, or when the
            // attempt was already made. Otherwise, while option 1 has not been seen and updates
            // are allowed, it sends a set message carrying the device name option and the user's
            // credentials through a new UDPSocketService, and an ESecurityError marks the user as
            // having no access. The override flag is set afterwards even when nothing was sent.
            get
            {
                DalvitraUser su = base.loggedInUser;
                bool orig = no_device_update;

                if ((deviceAccess.Offline) || (deviceAccess.Failed))
                {
                    return su;
                }

                if (overrideDeviceAccess)
                {
                    return su;
                }

                if (!userInfoSent)
                {
                    if (!no_device_update)
                    {
                        List<byte[]> options = new List<byte[]>();
                        options.Add(getDeviceNameOption(_deviceName));
                        List<byte[]> messages = makeSetMessages(options, 0, su.name, su.pw);
                        int errorCode = 0;
                        try
                        {
                            UDPSocketService udp = new UDPSocketService();
                            udp.SendSetMessage(messages[0], this, out errorCode, true, null);
                        }
                        catch (ESecurityError)
                        {
                            // no_device_update is raised around the security-level change and then
                            // restored to its value on entry.
                            no_device_update = true;
                            su.securityLevel = SECURITYSTATUS.NO_ACCESS;
                            no_device_update = orig;
                        }
                    }
                }
                overrideDeviceAccess = true;

                return su;
            }
            set
            {
                base.loggedInUser = value;
            }
        }
        /// <summary>
        /// The remote has no audio channels, so printing stops after the settings page, and Inputs
        /// and Outputs return null.
        /// </summary>
        public override int numberInputChannels()
        {
            return 0;
        }
        public override int numberOutputChannels()
        {
            return 0;
        }
        public override int outputChannelNumberOffset()
        {
            return 0;
        }
        public override DalvitraChannel Inputs(int channel)
        {
            return null;
        }
        public override DalvitraChannel Outputs(int channel)
        {
            return null;
        }
    }
}
