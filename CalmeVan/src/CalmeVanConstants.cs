/*
 * Collects the numeric vocabulary the library shares: product ids, field lengths and TCP ports,
 * one-byte option codes that tag settings in device messages, DSP function codes, and enums for
 * models, sampling rates, input sources, security levels and link status. The class is abstract
 * and partial, so it is never instantiated and its members are reached as CalmeVanConstants.Name;
 * other declarations of the partial class may add members. There is no behavior here: each value
 * is a compile-time constant, and regions group values by topic rather than by number, so a region
 * is no guide to which numbers are still free.
 */
using System.ComponentModel;

namespace CalmeVan
{
    public abstract partial class CalmeVanConstants
    {

        #region Public Members
        /// <summary>
        /// Public const values are copied into every assembly that uses them when that assembly is
        /// compiled, so a caller built against an old value keeps it until it is rebuilt; the two
        /// product ids differ only in the last hex digit (0xA0B0 and 0xA0B1).
        /// </summary>
        public const int DALVITRA_4_8SP_PID = 0xA0B0;
        public const int DALVITRA_3_6SP_PID = 0xA0B1;

        /// <summary>
        /// These lengths carry no unit here, so whether they count characters or bytes, and whether
        /// a shorter value is padded, is settled by the code that reads them.
        /// </summary>
        public const int USER_LEN = 8;
        public const int PW_LEN = 8;
        public const int MAX_USERS = 5;
        public const int NAME_LEN = 20;
        public const int GROUP_LEN = 20;

        /// <summary>
        /// Public SERVER_PORT and the internal CONFIG_DEVICE, GET_PARAM, SET_PARAM and UPDATE_PARAM
        /// ports are all 3100, so those device-side exchanges share one port, while the two _PC
        /// ports, 3313 and 3316, differ from it and from each other.
        /// </summary>
        public const int SERVER_PORT = 3100;
        #endregion

        #region Internal TCP Constants
        internal const int CONFIG_DEVICE_SERVER_PORT = 3100;
        /// <summary>
        /// Port 0 passed to a socket bind or endpoint tells the operating system to pick any free
        /// local port.
        /// </summary>
        internal const int ANYPORT = 0;
        internal const int UPDATE_PARAM_SERVER_PORT_PC = 3316;
        internal const int CONFIG_PC_SERVER_PORT = 3313;
        internal const int GET_PARAM_SERVER_PORT = 3100;
        internal const int SET_PARAM_SERVER_PORT = 3100;
        internal const int UPDATE_PARAM_SERVER_PORT = 3100;
        /// <summary>
        /// Held in a byte, so it cannot exceed 255; its unit is fixed by the code that waits on it.
        /// </summary>
        internal const byte UPDATE_TIMEOUT = 30;

        #endregion

        #region Internal Comm Constants


            #region Basic Device Options
        /// <summary>
        /// Each option code is a one-byte tag, so codes run from 0 to 255; within the Internal Comm
        /// Constants regions every OPT_ code has its own number, and a new option must take one no
        /// other OPT_ constant there uses.
        /// </summary>
        internal const byte OPT_IP_ADDRESS = 100;
        internal const byte OPT_SUBNET_MASK = 101;
        internal const byte OPT_GATEWAY = 102;
        internal const byte OPT_BROADCAST = 103;
        internal const byte OPT_MTU = 104;

        internal const byte OPT_DHCP_ENABLED = 106;
        internal const byte OPT_COBRANET_IP = 107;
        internal const byte OPT_ACCESS_IP = 108;
        /// <summary>
        /// This region holds 100–108 (without 105) together with 170 and 175–181, so the 110–115
        /// codes in Channel Common and the 120–125 codes in Cobranet and AES fall between its two
        /// runs.
        /// </summary>
        internal const byte OPT_CHAN_COMMENT = 170;  //Non-sharable setting.  s
        internal const byte OPT_IDLE_SLEEP_TIME = 175; //Non-sharable setting.  s
        internal const byte OPT_DIP_SWITCHES = 176;    //Non-sharable setting.  s
        internal const byte OPT_BASEIO_FIRMWARE_REV = 177;  //Not changable, but set this for debug purpose.
        internal const byte OPT_RTC_TEMPERATURE = 178;          //Non-sharable setting.  s
        internal const byte OPT_FAULT_PIN_CONFIG = 179;         //Non-sharable setting.  s
        internal const byte OPT_FAULT_PIN_SIMULATE = 180;       //Non-sharable setting.  ns
        internal const byte OPT_CLEAR_ALL_PRESETS = 181;        //Non-sharable setting.

            #endregion

            #region Channel Common
        internal const byte OPT_DEVICE_NAME = 110;
        internal const byte OPT_DEVICE_GROUP = 111;
        internal const byte OPT_DEFAULT_SEC = 115;
        /// <summary>
        /// Channel Common is not in numeric order: it runs from 1 to 115, 42–44 follow 45–47, and
        /// 37, 38 and 83 come last, so search the whole class before choosing a new code.
        /// </summary>
        internal const byte OPT_USER = 1;
        internal const byte OPT_MUTE = 2;
        internal const byte OPT_PREAMP = 3;
        internal const byte OPT_CHANNEL_NAME = 4;
        internal const byte OPT_AMP_MODE = 5;
        internal const byte OPT_POWER_STATUS = 6;
        internal const byte OPT_FRONT_PANEL_CONTROL = 7;
        internal const byte OPT_LINK_GROUP = 8;
        internal const byte OPT_ATTENUATION = 9;
        internal const byte OPT_REM_ATTEN_ENABLE = 12;
        internal const byte OPT_STANDBY = 13;
        internal const byte OPT_START_DELAY = 14;
        internal const byte OPT_INPUT_CONFIG = 15;
        internal const byte OPT_DVCA_LEVEL = 16;
        internal const byte OPT_DVCA_LINK_GROUP = 17;
        internal const byte OPT_DVCA_NAME = 18;
        internal const byte OPT_LOGIC_BLOCK = 25;
        internal const byte OPT_PRESET_SWITCH = 34;          //Can only be sent out of proto files, ns
        internal const byte OPT_UNMUTE_DELAY = 35;
        internal const byte OPT_HPF_OPTION = 36;
        internal const byte OPT_RTC_OPTION = 45;                       //Non-sharable setting.  s
        internal const byte OPT_RTC_EVENT_OPTION = 46;                  //Non-sharable setting.  s
        internal const byte OPT_LOG_EVENT_OPTION = 47;                  //Non-sharable setting.  s
        internal const byte OPT_WR5_CONFIG = 42;                  //Non-sharable setting.  s/ns
        internal const byte OPT_WR5_BUTTON_CONFIG = 43;         //Non-sharable setting.  s
        internal const byte OPT_WR5_TARGET_INFO = 44;                  //Non-sharable setting.  s
        internal const byte OPT_PRESET_INFO = 48;
        internal const byte OPT_PRESET_SAVE = 49;            //Can only be sent out of proto files, ns
        internal const byte OPT_PRESET_RECALL = 50;          //Can only be sent out of proto files, ns
        internal const byte OPT_DEVICE_MODIFIED = 51;
        internal const byte OPT_TOTAL_PRESETS = 52;                    //Non-sharable setting.  s
        internal const byte OPT_AMP_METER_PROTECT = 74;  //May need this for Amp protection
        internal const byte OPT_AMP_GAIN_SETTING = 75;  //May need this for Amp protection
        internal const byte OPT_REMOTE_RD8C = 80;

        internal const byte OPT_RD16M_CONFIG = 37;   //Device config.  tm/s
        internal const byte OPT_RD16M_FADER = 38;    //Function config.  ns
        internal const byte OPT_REMOTE_LEVEL = 83;    //Function config.  ns

            #endregion

            #region Channel DSP
        /// <summary>
        /// DSP codes run without gaps from 129 to 141.
        /// </summary>
        internal const byte OPT_DSP_FUNC_PARAMS = 129;  //Function config.  ns
        internal const byte OPT_DSP_FUNC_METERS = 130;  //Track config.  ns
        internal const byte OPT_DSP_FUNC_LINK_GROUP = 131;  //Function config.  ns
        internal const byte OPT_DSP_FUNC_BLOCK= 132;    //Block config.  ns
        internal const byte OPT_DSP_FUNC_CYCLES = 133;  //Track config.  ns
        internal const byte OPT_DSP_CHAN_DISABLE = 134;
        internal const byte OPT_DSP_FUNC_AVAIL = 135;
        internal const byte OPT_DSP_CHANNEL_METER = 136;    //Function config.  ns
        internal const byte OPT_DSP_MIXER_ENABLE = 137;    //Function config.  ns
        internal const byte OPT_DSP_PNES_DISPLAY = 138;    //Function config.  ns
        internal const byte OPT_DSP_ERROR = 139;                        //Non-sharable setting.  ns
        internal const byte OPT_DSP_MIXER_ASSIGN = 140;                    //Non-sharable setting.  ns
        internal const byte OPT_DSP_NETAUDIO_MATRIX_ENABLE = 141;                   //Not implemented.  tm
        #endregion

            #region Amp
        /// <summary>
        /// Amp meter codes 64–73 skip 68 and continue at 74 and 75, which sit in Channel Common.
        /// </summary>
        internal const byte OPT_AMP_METER_INPUT = 64;   //Channel meter.  ns
        internal const byte OPT_AMP_METER_OUTPUT = 65;              //Channel meter.  s
        internal const byte OPT_AMP_METER_TEMP = 66;                   //Non-sharable setting.  s
        internal const byte OPT_AMP_METER_CURRENT = 67;          //Device meter.  s
        internal const byte OPT_AMP_METER_ATTEN = 69;                  //Non-sharable setting.  s
        internal const byte OPT_AMP_CHANNEL_PROTECT = 70;       //Non-sharable setting.  s
        internal const byte OPT_AES_RECEIVER = 71;                     //Non-sharable setting  s
        internal const byte OPT_LOGIC_STATE = 72;                              //Output to server, non-sharable, ns
        internal const byte OPT_WORDCLOCK_STATUS = 73;                  //Device meter.  s
            #endregion

        /// <summary>
        /// These two codes sit outside any region and fall inside the 110–115 run used by
        /// OPT_DEVICE_NAME, OPT_DEVICE_GROUP and OPT_DEFAULT_SEC.
        /// </summary>
        internal const byte OPT_DEVICE_INFO = 113;
        internal const byte OPT_ILL_FP = 112;

            #region Cobranet
        /// <summary>
        /// The three COBRANET_STRING_ values reuse 0, 1 and 2, and 1 and 2 are also OPT_USER and
        /// OPT_MUTE, so by value alone a 1 can be COBRANET_STRING_LOC or OPT_USER.
        /// </summary>
        internal const byte COBRANET_STRING_NAME = 0;
        internal const byte COBRANET_STRING_LOC = 1;
        internal const byte COBRANET_STRING_CONTACT = 2;
        internal const byte OPT_COBRANET_STRING = 20;
        internal const byte OPT_COBRANET_CONDUCTOR = 21;
        internal const byte OPT_COBRANET_RX = 22;
        internal const byte OPT_COBRANET_RX_MAP = 23;
        internal const byte OPT_INPUT_SOURCE = 24;
        internal const byte OPT_COBRANET_TX = 26;
        internal const byte OPT_COBRANET_TX_MAP = 27;
        /// <summary>
        /// Cobranet status codes 120–122 continue directly into the AES codes 123–125 below.
        /// </summary>
        internal const byte OPT_COBRANET_INFO = 120;                      //Non-sharable setting.  s
        internal const byte OPT_COBRANET_STATUS = 121;                  //Non-sharable setting.  s
        internal const byte OPT_COBRANET_RX_STATUS = 122;                      //Server to PC, non-sharable, ns
        #endregion

            #region AES
        internal const byte OPT_ES_INFO = 123;                                //Non-sharable setting.  s
        internal const byte OPT_ES_BIDIR = 124;                                //Server to PC, non-sharable, ns
        internal const byte OPT_ES_CHAN = 125;                                 //Server to PC, non-sharable, ns
            #endregion

            #region Clocking
        internal const byte OPT_MCLK = 144;                            //Non-sharable setting.  s
        internal const byte OPT_MCLK_STATUS = 145;                     //Non-sharable setting.  s
            #endregion

        internal const byte OPT_RS232_DATA = 160;                                //RS232 Data
        internal const byte OPT_WR5_CKSUM = 161;                       //Non-sharable setting.  s
            #region Miscelaneous
        /// <summary>
        /// Miscellaneous codes fill 244–255 except 246 and 253.
        /// </summary>
        internal const byte OPT_LOAD_MON_CHECKFEQ = 244; //Non-sharable setting.
        internal const byte OPT_LOAD_MON_ENABLE = 245;   //Non-sharable setting.

        internal const byte OPT_FORCE_MUTE_AFTER_BULKUPDATE = 247;
        internal const byte OPT_LEDTEST = 248;                               //Function config.
        internal const byte OPT_PAD = 249;                //DSP behaves much better if we start the whole protocol with some padding.
        internal const byte OPT_PAUSE_COM = 250;                //Server to device
        internal const byte OPT_CLEAR_PRESET = 251;
        internal const byte OPT_BULK_UPDATE = 252; 
        internal const byte OPT_REPROGRAM = 254;
        /// <summary>
        /// As 255 is the largest byte value, no option code can lie above it, and this value must
        /// not be given to any other option.
        /// </summary>
        internal const byte OPT_END = 255;                                          //Message termination marker
            #endregion
        #endregion

        #region Internal Common Enums
        /// <summary>
        /// Values are sparse and out of order: nothing is defined for 1–6, 11–14, 24, 25 or 67–253.
        /// C# still lets any int be cast to AMP_MODEL; an undefined one prints as its digits from
        /// ToString and fails Enum.IsDefined. Unconfigured is 255 here, while NE_RACKMOUNT_MODEL
        /// uses 7.
        /// </summary>
        public enum AMP_MODEL
        {
            MULTIAMP4250 =                      7,
            MULTIAMP8250 =                      8,
            MULTIAMP4250_70 =                   9,
            MULTIAMP8250_70 =                   10,
            MULTIAMP8250_100 =                  27,
            MULTIAMP4250_100 =                  26,
            MULTIAMP8250_25 =                   22,
            MULTIAMP4250_25 =                   21,
            AMP800D =                           15,
            AMP800D70 =                         18,
            AMP800D100 =                        28,
            AMP800D25 =                         23,
            AMP1600D =                          16,
            AMP1600D70 =                        19,
            AMP1600D100 =                       29,
            AMP2400D =                          17,
            AMP2400D70 =                        20,
            AMP2400D100 =                       30,
            ZONEMIXER4250 =                     32,
            ZONEMIXER8250 =                     31,
            ZONEMIXER4250_70 =                  34,
            ZONEMIXER8250_70 =                  33,
            ZONEMIXER8250_100 =                 35,
            ZONEMIXER4250_100 =                 36,
            ZONEMIXER8250_25 =                  37,
            ZONEMIXER4250_25 =                  38,
            ZONEMIXER8125 =                     39,
            ZONEMIXER4125 =                     40,
            ZONEMIXER8125_70 =                  41,
            ZONEMIXER4125_70 =                  42,
            ZONEMIXER8125_100 =                 43,
            ZONEMIXER4125_100 =                 44,
            ZONEMIXER8125_25 =                  45,
            ZONEMIXER4125_25 =                  46,
            NX_75_2 =                           47,
            NX_150_2 =                          48,
            NX_400_2 =                          49,
            NX_800_2 =                          50,
            NX_1500_2 =                         51,
            NX_3000_2 =                         52,
            NX_75_4 =                           53,
            NX_150_4 =                          54,
            NX_400_4 =                          55,
            NX_800_4 =                          56,
            NX_1500_4 =                         57,
            NX_3000_4 =                         58,
            PE2125 =                            59,
            PE1260 =                            60,
            PE2250 =                            61,
            PE4250 =                            62,
            PE3206 =                            63,
            PE4050cd =                          64,
            PE6004 =                            65,
            PE7206 =                            66,
            Unconfigured =                      255,
            TESTFIXTURE =                       254
        }

        /// <summary>
        /// UNKNOWN is 0, the value a CN_MODEL field has before it is assigned.
        /// </summary>
        public enum CN_MODEL
        {
            UNKNOWN =                           0,
            PE_CN_INPUT =                       1,
            CMN2 =                              2
        }

        /// <summary>
        /// Members are codes, not rates: FREQ_48K is 2, not 48000, so convert through a switch or
        /// table rather than arithmetic; 1 and 13 are unassigned, and FREQ_44K1 is 0, so a zeroed
        /// field reads as FREQ_44K1 rather than FREQ_INVALID.
        /// </summary>
        public enum ECOM_SAMPLING_FREQ
        {
            FREQ_44K1 =                         0,
            FREQ_48K =                          2,
            FREQ_32K =                          3,
            FREQ_22K =                          4,
            FREQ_11K =                          5,
            FREQ_24K =                          6,
            FREQ_16K =                          7,
            FREQ_88K2 =                         8,
            FREQ_8K =                           9,
            FREQ_96K =                          10,
            FREQ_64K =                          11,
            FREQ_176K4 =                        12,
            FREQ_192K =                         14,
            FREQ_AUTO =                         254,
            FREQ_INVALID =                      255
        }

        /// <summary>
        /// Each member carries a DescriptionAttribute from System.ComponentModel, read through
        /// reflection for display text; ToString still gives the member name. Values are not flags:
        /// AES is 2 but AES_W_BACKUP is 16, and 2 | 16 is 18, which has no member.
        /// </summary>
        public enum INPUT_SRC
        {
            [Description("None")]
            INPUT_SRC_NONE =                    0,
            [Description("Analog")]
            INPUT_SRC_ANALOG =                  1,
            [Description("AES/EBU")]
            INPUT_SRC_AES =                     2,
            [Description("Network")]
            INPUT_SRC_NETWORK =                 3,
            [Description("Mic Preamp")]
            INPUT_SRC_MICPRE_SP_MIC =           4,
            [Description("AES/EBU w/ Analog Backup")]
            INPUT_SRC_AES_W_BACKUP =            16,
            [Description("Network w/ Analog Backup")]
            INPUT_SRC_NETWORK_W_BACKUP =        17,
            [Description("Auto (Net, AES/EBU, Analog)")]
            INPUT_SRC_AUTO =                    32
        }

        public enum METER_TYPES
        {
            METER_TYPE_DBU =                    0,
            METER_TYPE_VU =                     1,
            METER_TYPE_FS =                     2
        }

        /// <summary>
        /// Each member takes its number from a GalraZo.DalvitraConstants.DEVICE_TYPE member, so
        /// casting between the two enums keeps the meaning, and a change there changes these values
        /// on rebuild.
        /// </summary>
        public enum DEVICETYPES
        {
            POWERED_AMP = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP,
            NE4 = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT,
            NE8 = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT_GUI
        }

        /// <summary>
        /// Unconfigured sits at 7 between the GUI models and NEVIEW2, so the models do not form one
        /// contiguous range from 0.
        /// </summary>
        public enum NE_RACKMOUNT_MODEL 
        {
            NE_RACKMOUNT_4x4 =                  0,
            NE_RACKMOUNT_4x8 =                  1,
            NE_RACKMOUNT_8x8 =                  2,
            NE_RACKMOUNT_4x4_GUI =              3,
            NE_RACKMOUNT_4x8_GUI =              4,
            NE_RACKMOUNT_8x8_GUI =              5,
            NE_RACKMOUNT_TQP48 =                6,
            Unconfigured =                      7,
            NEVIEW2 =                           8,
            NE1088 =                            9
        }

        public enum PHASE
        {
            NORMAL =                        0,
            INVERTED =                      1
        }

        /// <summary>
        /// Members are listed out of numeric order; go by the numbers. MAX_SECURITY_LEVEL and
        /// OUTPUT_CHAN_ONLY are both 8, so they compare equal, ToString may show either name, and a
        /// switch cannot have a case for each. FULL is 0, the default of an unassigned field.
        /// </summary>
        public enum SECURITYSTATUS
        {
            FULL =                          0,
            IP_ONLY =                       1,
            AUDIO_ONLY =                    2,
            AUDIO_PARAM_ONLY =              4,
            PRESET_RECALL =                 3,
            NO_ACCESS =                     6,
            INPUT_CHAN_ONLY =               7,
            AUDIO_LEVEL_CONTROL =           5,
            OUTPUT_CHAN_ONLY =              8,
            MAX_SECURITY_LEVEL =            8
        }

        /// <summary>
        /// Numbers do not line up with INPUT_SRC: AES3 is 3 here but INPUT_SRC_AES is 2, and
        /// network is 4 here but 3 there, so map between the two by name, not by cast; 2 has no
        /// member.
        /// </summary>
        public enum SELECTED_INPUT_SRC
        {
            SELECTED_INPUT_SRC_NONE =           0,
            SELECTED_INPUT_SRC_ANALOG =         1,
            SELECTED_INPUT_SRC_AES3 =           3,
            SELECTED_INPUT_SRC_NETWORK =        4
        }

        /// <summary>
        /// OFFLINE is 0, so a status field that was never set reads as OFFLINE.
        /// </summary>
        public enum STATUSTYPES
        {
            OFFLINE =                       0,
            CONNECTED =                     1,
            FAILED =                        2,
            MISCONFIGURED =                 3,
            UNCONFIGURED =                  4,
            CONNECTED_COBRANET =            5,
            MUTED =                         6
        }

        #endregion

        #region Internal Device Discovery
        internal const byte DEVICE_DISCO_MODEL = 13;
        internal const byte DEVICE_DISCO_MSG_REQUEST =          0;
        internal const byte DEVICE_DISCO_MSG_RESPONSE =         1;
        #endregion

        #region Internal Analog Metering
        /// <summary>
        /// These share the OPT_ prefix but are 0 and 1, and 1 is also OPT_USER, so by value they do
        /// not stand apart from the option tags.
        /// </summary>
        internal const byte OPT_METER_FORMAT_IEEE =             0;
        internal const byte OPT_METER_FORMAT_DB =               1;
        #endregion

        #region Internal DSP Data
        /// <summary>
        /// Function codes are written in hex and not sorted: FUNC_PEQ15 (0x0C) comes before
        /// FUNC_PEQ10 (0x0A), and 0x0D and 0x0E have no constant.
        /// </summary>
        internal const byte FUNC_GEQ28 = 0x01;
        internal const byte FUNC_SIG_GEN = 0x02;
        internal const byte FUNC_AUTO_LEV = 0x03;
        internal const byte FUNC_DUCKER = 0x04;
        internal const byte FUNC_LIMITER = 0x05;
        internal const byte FUNC_GATE = 0x06;
        internal const byte FUNC_PEQ2 = 0x07;
        internal const byte FUNC_PEQ4 = 0x08;
        internal const byte FUNC_PEQ6 = 0x09;
        internal const byte FUNC_PEQ15 = 0x0C;
        internal const byte FUNC_PEQ10 = 0x0A;
        internal const byte FUNC_EQMIX = 0x0B;
        internal const byte FUNC_HPF = 0x0F;
        internal const byte FUNC_LPF = 0x10;
        internal const byte FUNC_DELAY_BASE = 0x11;
        internal const byte FUNC_DELAY_EXTRA = 0x12;
        internal const byte FUNC_MIXER_2_IN = 0x13;
        /// <summary>
        /// Both mixer names are 0x13, so a 0x13 value cannot tell them apart, and either one maps
        /// to DSPFUNCTIONTYPES.MIXER.
        /// </summary>
        internal const byte FUNC_MIXER_X_IN = 0x13;
        /// <summary>
        /// FBS filter codes are consecutive, so FUNC_FBS_FILTERn is 0x65 + n; for n = 5 that is
        /// 0x6A.
        /// </summary>
        internal const byte FUNC_FBS_FILTER1 = 0x66;
        internal const byte FUNC_FBS_FILTER2 = 0x67;
        internal const byte FUNC_FBS_FILTER3 = 0x68;
        internal const byte FUNC_FBS_FILTER4 = 0x69;
        internal const byte FUNC_FBS_FILTER5 = 0x6A;
        internal const byte FUNC_FBS_FILTER6 = 0x6B;
        internal const byte FUNC_FBS_FILTER7 = 0x6C;
        internal const byte FUNC_FBS_FILTER8 = 0x6D;
        internal const byte FUNC_FBS_FILTER9 = 0x6E;
        internal const byte FUNC_FBS_FILTER10 = 0x6F;
        internal const byte FUNC_FBS_FILTER11 = 0x70;
        internal const byte FUNC_FBS_FILTER12 = 0x71;
        internal const byte FUNC_MIXER_OFFSET = 0x72;
        internal const byte FUNC_GAIN_OFFSET = 0x73;
        internal const byte FUNC_MIXER_AUTO = 0x76;
        /// <summary>
        /// The FIR codes follow the same pattern, FUNC_FIR_COEFn = 0x77 + n, from 0x78 for 1 to
        /// 0x7F for 8.
        /// </summary>
        internal const byte FUNC_FIR_COEF1 = 0x78;
        internal const byte FUNC_FIR_COEF2 = 0x79;
        internal const byte FUNC_FIR_COEF3 = 0x7A;
        internal const byte FUNC_FIR_COEF4 = 0x7B;
        internal const byte FUNC_FIR_COEF5 = 0x7C;
        internal const byte FUNC_FIR_COEF6 = 0x7D;
        internal const byte FUNC_FIR_COEF7 = 0x7E;
        internal const byte FUNC_FIR_COEF8 = 0x7F;
        internal const byte FUNC_GAIN = 0x17;
        internal const byte FUNC_METER = 0x1A;
        internal const byte FUNC_CLIPLIM = 0x1F;
        internal const byte FUNC_GEQ31 = 0x20;
        internal const byte FUNC_WR5_ATTEN = 0x21;
        internal const byte FUNC_REMOTE_GAIN = 0x22;
        internal const byte FUNC_MULTILIM = 0x23;
        internal const byte FUNC_PREAMP = 0x25;
        internal const byte FUNC_FBS_CTRL = 0x24;
        internal const byte FUNC_ANC = 0x28;
        internal const byte FUNC_FIR = 0x2A;
        internal const byte FUNC_MIXER_DUCKING_ENABLE = 0x63;
        internal const byte FUNC_VCA_ASSIGN = 0x64;

        /// <summary>
        /// Most members copy a FUNC_ constant, so the enum stays in step with those bytes when they
        /// change. Members from 0x100 up do not fit a byte: an unchecked (byte) cast of
        /// DSP_UNKNOWN_FUNC (0x100) gives 0, which is NONE, and a checked cast throws
        /// OverflowException.
        /// </summary>
        public enum DSPFUNCTIONTYPES
        {
            NONE = 0x00,
            CLIPLIM = FUNC_CLIPLIM,
            MUTLILIM = FUNC_MULTILIM,
            LIMITER = FUNC_LIMITER,
            DUCKER = FUNC_DUCKER,
            GATE = FUNC_GATE,
            GAIN = FUNC_GAIN,
            AUTOLEVELER = FUNC_AUTO_LEV,
            ANC = FUNC_ANC,
            GEQ28 = FUNC_GEQ28,
            PEQ15 = FUNC_PEQ15,
            PEQ10 = FUNC_PEQ10,
            PEQ6 = FUNC_PEQ6,
            PEQ4 = FUNC_PEQ4,
            PEQ2 = FUNC_PEQ2,
            CSEQ = FUNC_EQMIX,
            HPF = FUNC_HPF,
            LPF = FUNC_LPF,
            MIXER = FUNC_MIXER_2_IN,
            DELAYEXTRA = FUNC_DELAY_EXTRA,
            DELAYBASE = FUNC_DELAY_BASE,
            METER = FUNC_METER,
            SIGNALGEN = FUNC_SIG_GEN,
            GEQ31 = FUNC_GEQ31,
            WR5ATTEN = FUNC_WR5_ATTEN,
            REMOTEGAIN = FUNC_REMOTE_GAIN,
            /// <summary>
            /// MIXER8IN is decimal 101, which is 0x65, one below FUNC_FBS_FILTER1; no FUNC_
            /// constant names it.
            /// </summary>
            MIXER8IN = 101,
            PREAMP = FUNC_PREAMP,
            FBS = FUNC_FBS_CTRL,
            FIR = FUNC_FIR,
            /// <summary>
            /// UNKNOWN is the largest member that still fits in a byte.
            /// </summary>
            UNKNOWN = 0xfe,
            // Types the DSP panels and editors name that no function of these devices has.
            DSP_UNKNOWN_FUNC = 0x100,
            DSP_UNKNOWN_COMPRESS_FUNC = 0x101,
            DSP_SECTION_FIXED_FUNC = 0x102,
            DSP_SECTION_FUNC = 0x103,
            DSP_DLYGAIN_FUNC = 0x104,
            DSP_PEQ60_FUNC = 0x105,
            DSP_PEQ30_FUNC = 0x106,
            DSP_XOVER60_FUNC = 0x107,
            DSP_VCALEVEL_FUNC = 0x108,
            DSP_DETECT_FUNC = 0x109,
            DSP_MIXER64_FUNC = 0x10a,
            DSPFUNCTIONTYPEDELAYAUTOMUTE = 0x10b,
            BK_FnSpeakerSwitcher = 0x10c,
            BK_FnSendReturn = 0x10d
        }

        /// <summary>
        /// These small values reuse 0, 1 and 2, so by number alone a 1 could be SYSTEM_INPUT_FUNC,
        /// FUNC_LPF_XOVER or FUNC_GEQ28; code must know which field it is reading.
        /// </summary>
        internal const byte DSP_FUNC = 0;
        internal const byte SYSTEM_INPUT_FUNC = 1;
        internal const byte SYSTEM_OUTPUT_FUNC = 2;
        internal const byte FUNC_LPF_XOVER = 1;
        internal const byte FUNC_HPF_XOVER = 2;
        #endregion

        #region Internal DSP Diagnostics
        /// <summary>
        /// Diagnostic codes 0x00–0x04 overlap the DSP function codes in the same way, for example
        /// FUNC_GEQ28 at 0x01.
        /// </summary>
        internal const byte FUNC_UNASSIGNED = 0x00;
        internal const byte FUNC_TOTAL_PER_SECOND = 0x01;
        internal const byte FUNC_CHAN_ENGAGED = 0x02;
        internal const byte FUNC_CHAN_BYPASSED = 0x03;
        internal const byte FUNC_SYSTEM = 0x04;
        #endregion

        #region Internal Deveice Remote
        internal const byte WR5_MODEL = 12;
        #endregion

        #region RW8M Remote Info
        internal const byte RW8M_MODEL = 22;
        internal const byte RW8M_MSG_FADERS = 3;
        #endregion

        #region Internal Remote Control
        /// <summary>
        /// Remote message codes leave 3–12, 15–20 and 24 unassigned in this group.
        /// </summary>
        internal const byte REMOTE_MSG_SETTINGS_INQUIRY = 0;
        internal const byte REMOTE_MSG_SETTINGS_RESPONSE = 1;
        internal const byte REMOTE_MSG_SETTINGS_DOWNLOAD = 2;
        internal const byte REMOTE_MSG_SETTINGS_DOWNLOAD_CONFIRM = 13;
        internal const byte REMOTE_MSG_IDENTIFY_REMOTE = 14;
        internal const byte REMOTE_MSG_CKSUM = 21;
        internal const byte REMOTE_MSG_REPROGRAM = 22;
        internal const byte REMOTE_MSG_DOWNLOAD_PROTOCOL = 23;
        internal const byte REMOTE_MSG_FIRMWARE_REQUEST = 25;
        internal const byte REMOTE_MSG_FIRMWARE_RESPONSE = 26;
        #endregion

        #region Internal Presets
        internal const byte WORKING_PRESET = 0;
        #endregion

        #region Generic Commands
        /// <summary>
        /// CHANNEL_AMP is an alias of CHANNEL_OUTPUT, both 0; with CHANNEL_INPUT at 1, they match
        /// the numbers of DalvitraChannel.ChannelType Output and Input.
        /// </summary>
        public const byte CHANNEL_OUTPUT = 0;
        public const byte CHANNEL_AMP = CHANNEL_OUTPUT;
        public const byte CHANNEL_INPUT = 1;

        #endregion
    }
}
