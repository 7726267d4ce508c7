using static CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices
{
    // Names DalvitraDSP uses for the DSP option and function codes of CalmeVanConstants.

    /// <summary>Byte 0 of a DSP option.</summary>
    internal static class FUNCTIONCODES
    {
        internal const byte SET_STATE1 = OPT_DSP_FUNC_PARAMS;
        internal const byte SET_STATE2 = OPT_DSP_FUNC_METERS;
        internal const byte SET_STATE_LINKGROUP_GET_REQ = OPT_DSP_FUNC_LINK_GROUP;
        internal const byte SET_DSPBLOCK_POS = OPT_DSP_FUNC_BLOCK;
        internal const byte SET_CYCLECOUNT = OPT_DSP_FUNC_CYCLES;
        internal const byte SET_DSP_BYPASS = OPT_DSP_CHAN_DISABLE;
        internal const byte SET_AVAILFUNC = OPT_DSP_FUNC_AVAIL;
        internal const byte SET_MIXER_ASSIGN = OPT_DSP_MIXER_ASSIGN;
    }

    /// <summary>Byte 4 of a function option: the function code.</summary>
    internal static class DSP_FUNCCODES
    {
        internal const byte GEQ28 = FUNC_GEQ28;
        internal const byte SIG_GEN = FUNC_SIG_GEN;
        internal const byte AUTOLEVELER = FUNC_AUTO_LEV;
        internal const byte DUCKER = FUNC_DUCKER;
        internal const byte LIMITER = FUNC_LIMITER;
        internal const byte GATE = FUNC_GATE;
        internal const byte PEQ2 = FUNC_PEQ2;
        internal const byte PEQ4 = FUNC_PEQ4;
        internal const byte PEQ6 = FUNC_PEQ6;
        internal const byte PEQ10 = FUNC_PEQ10;
        internal const byte PEQ15 = FUNC_PEQ15;
        internal const byte HPF = FUNC_HPF;
        internal const byte LPF = FUNC_LPF;
        internal const byte DELAY1 = FUNC_DELAY_BASE;
        internal const byte DELAY2 = FUNC_DELAY_EXTRA;
        internal const byte MIXER2IN = FUNC_MIXER_2_IN;
        internal const byte _TRI_WAY_MXR = FUNC_MIXER_OFFSET;
        internal const byte MIXER20 = FUNC_MIXER_AUTO;
        internal const byte DUCKING_SET_MODE = FUNC_MIXER_DUCKING_ENABLE;
        internal const byte GAIN_CTRL = FUNC_GAIN;
        internal const byte PHASE = FUNC_VCA_ASSIGN;
        internal const byte PHASE_SWITCH = FUNC_GAIN_OFFSET;
        internal const byte METER = FUNC_METER;
        internal const byte CLIPLIM = FUNC_CLIPLIM;
        internal const byte GEQ31 = FUNC_GEQ31;
        internal const byte WR5_ATTEN = FUNC_WR5_ATTEN;
        internal const byte REMOTE_GAIN_STATE = FUNC_REMOTE_GAIN;
        internal const byte FBS = FUNC_FBS_CTRL;
        internal const byte PREAMP = FUNC_PREAMP;
        internal const byte ANC = FUNC_ANC;
        internal const byte FIR_BLOCK = FUNC_FIR;
        internal const byte FBS_V1 = FUNC_FBS_FILTER1;
        internal const byte FBS_V2 = FUNC_FBS_FILTER2;
        internal const byte FBS_V3 = FUNC_FBS_FILTER3;
        internal const byte FBS_V4 = FUNC_FBS_FILTER4;
        internal const byte FBS_V5 = FUNC_FBS_FILTER5;
        internal const byte FBS_V6 = FUNC_FBS_FILTER6;
        internal const byte FBS_V7 = FUNC_FBS_FILTER7;
        internal const byte FBS_V8 = FUNC_FBS_FILTER8;
        internal const byte FBS_V9 = FUNC_FBS_FILTER9;
        internal const byte FBS_V10 = FUNC_FBS_FILTER10;
        internal const byte FBS_V11 = FUNC_FBS_FILTER11;
        internal const byte FBS_V12 = FUNC_FBS_FILTER12;
        internal const byte SET_PRESET_SEL = FUNC_FIR_COEF1;
        internal const byte SET_PRESET_SEL_V1 = FUNC_FIR_COEF2;
        internal const byte SET_PRESET_SEL_V2 = FUNC_FIR_COEF3;
        internal const byte SET_PRESET_SEL_V3 = FUNC_FIR_COEF4;
        internal const byte SET_PRESET_SEL_V4 = FUNC_FIR_COEF5;
        internal const byte SET_PRESET_SEL_V5 = FUNC_FIR_COEF6;
        internal const byte SET_PRESET_SEL_V6 = FUNC_FIR_COEF7;
        internal const byte SET_PRESET_SEL_V7 = FUNC_FIR_COEF8;
    }

    /// <summary>Byte 3 of a cycle report or sub-preset request: the block type.</summary>
    internal enum DSPControlAndLevelType : byte
    {
        GEQ_28_Band = FUNC_GEQ28,
        SIGNALGEN = FUNC_SIG_GEN,
        AUTOLEVEL = FUNC_AUTO_LEV,
        DUCKER = FUNC_DUCKER,
        LIMITER = FUNC_LIMITER,
        GATE = FUNC_GATE,
        PEQ_2Band_STANDARD = FUNC_PEQ2,
        PEQ_4Band = FUNC_PEQ4,
        PEQ_6Band = FUNC_PEQ6,
        PEQ_10Band = FUNC_PEQ10,
        PEQ_INTER = FUNC_PEQ15,
        HPF = FUNC_HPF,
        LPF = FUNC_LPF,
        SHORT_DELAY = FUNC_DELAY_BASE,
        EXTENDED_DELAY = FUNC_DELAY_EXTRA,
        CrossfadeMixer_2in = FUNC_MIXER_2_IN,
        OLD_GAIN = FUNC_GAIN,
        ADJUSTABLE_LEVELER = FUNC_VCA_ASSIGN,
        SimpleLevel = FUNC_GAIN_OFFSET,
        CLIPLIMIT = FUNC_CLIPLIM,
        GEQ_31_Band = FUNC_GEQ31,
        ATTEN = FUNC_WR5_ATTEN,
        REMOTE_GAIN = FUNC_REMOTE_GAIN,
        FBS = FUNC_FBS_CTRL,
        REMOTE = FUNC_PREAMP,
        ANC = FUNC_ANC,
        FIR = FUNC_FIR,
        Router20x20 = FUNC_MIXER_OFFSET,
        AUTOMATION = FUNC_MIXER_AUTO
    }

    /// <summary>Byte 2 of a cycle report.</summary>
    internal static class DSPChannelType
    {
        internal const byte NULL_BLOCK = DSP_FUNC;
        internal const byte INPUT = SYSTEM_INPUT_FUNC;
        internal const byte OUTPUT = SYSTEM_OUTPUT_FUNC;
    }

    /// <summary>Byte 3 of a channel cycle report.</summary>
    internal static class DSPCommandType
    {
        internal const byte CLOCKSPEED = FUNC_TOTAL_PER_SECOND;
        internal const byte OVERHEAD = FUNC_CHAN_ENGAGED;
        internal const byte BYPASSED = FUNC_CHAN_BYPASSED;
        internal const byte PRESET = FUNC_SYSTEM;
    }
}

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    internal enum eLiveMixerOptions : byte
    {
        DUCKING_MIXER_ENABLE = CalmeVanConstants.FUNC_MIXER_DUCKING_ENABLE,
        AUTOMIXER_OPTION = CalmeVanConstants.FUNC_MIXER_AUTO
    }

    internal enum PARAMETER_UPDATE_COMMANDS : byte
    {
        MIXERVOLUMEUPDATE = CalmeVanConstants.FUNC_MIXER_2_IN
    }

    /// <summary>Offsets in a function option.</summary>
    internal static class ONTO
    {
        internal const int som = CalmeVanConstants.SOM;
        internal const int size = CalmeVanConstants.SIZE;
        internal const int chtype = CalmeVanConstants.SUB_ADDR1;
        internal const int iochannel = CalmeVanConstants.SUB_ADDR2;
        internal const int cmdCode = CalmeVanConstants.CMD_INDEX;
        internal const int data1 = CalmeVanConstants.OPTION_DATA1;
    }
}
