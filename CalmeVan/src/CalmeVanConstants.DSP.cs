namespace CalmeVan
{
    // Byte layout of the DSP function options ([code, len, channel type, channel, function, data...]).
    public abstract partial class CalmeVanConstants
    {
        internal const byte DEVICE = OPT_DSP_FUNC_PARAMS;
        internal const byte DSPMETERS = OPT_DSP_FUNC_METERS;
        internal const byte OPTION_SET_FUNC_PARAMETER_HDRBYTE = OPT_DSP_FUNC_PARAMS;
        internal const byte CMD_UPDATE_PARAMETER = OPT_DSP_FUNC_PARAMS;
        internal const byte OPTION_METER_REPORT_HDRBYTE = OPT_DSP_FUNC_METERS;
        internal const byte OPTION_POST_FUNC_METERS_HDRBYTE = OPT_DSP_FUNC_METERS;
        internal const byte POST_FUNC_METERS_OPTION_LEN = 4;

        internal const int SOM = 0;
        internal const int SIZE = 1;
        internal const int OPTION_LEN_OFFSET = 1;
        internal const int SUB_ADDR1 = 2;
        internal const int OPTION_HEADER_CHANNELTYPE_OFFSET = 2;
        internal const int SUB_ADDR2 = 3;
        internal const int OPTION_HEADER_CHANNELNUMBER_OFFSET = 3;
        internal const int CMD_INDEX = 4;
        internal const int OPTION_HEADER_FUNCTIONTYPE_OFFSET = 4;
        /// <summary>Index of the last header byte: the data starts one after it.</summary>
        internal const int OPTION_HEADER_SET_FUNC_PARM_LEN = 4;
        internal const int OPTION_DATA1 = 5;

        internal const byte DSPFUNCTIONTYPESBYTE_GATE = FUNC_GATE;
        internal const byte DSPFUNCTIONTYPESBYTE_PREAMP = FUNC_PREAMP;

        internal enum COMMANDS : byte
        {
            UPLOAD_DSP_CONFIG_WR5_ATTEN = FUNC_WR5_ATTEN,
            UPLOAD_DSP_CONFIG_REMOTE_LVL = FUNC_REMOTE_GAIN
        }
    }
}
