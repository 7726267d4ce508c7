/*
 * Defines the numeric model codes for device types as a single enum nested in a static constants
 * class. The comment after each member gives the integer it carries. Casting a DEVICE_TYPE to int
 * yields that code, and casting the code back yields the member.
 */
namespace GalraZo
{
    /// <summary>
    /// Being static, the class only groups declarations and cannot be instantiated, so the enum is
    /// reached as DalvitraConstants.DEVICE_TYPE.
    /// </summary>
    public static class DalvitraConstants
    {
        #region Device Enums
        /// <summary>
        /// Values are the numeric model codes, so existing members must keep their numbers.
        /// Reordering or inserting members before an implicit value shifts every following code.
        /// </summary>
        public enum DEVICE_TYPE
        {
            /// <summary>
            /// As the first member with no initializer, PC takes 0. Each later member without an
            /// initializer is one more than the member before it, which gives 0 through 17 up to
            /// NE_RACKMOUNT_GUI.
            /// </summary>
            PC,                       //0
            RESERVED_PROTEA_424G,     //1
            RESERVED_PROTEA_424PS,    //2
            RESERVED_PROTEA_424C,     //3
            RESERVED_PROTEA_424D,     //4
            RESERVED_PROTEA_VCM88E,   //5
            NE2424M,                  //6
            M64k,                     //7
            AMP,                      //8
            AMP_DSP,                  //9
            RESERVED_REMOTE_WR4,      //10
            AMP_COBRANET,             //11
            WR5_REMOTE,               //12
            RESERVED_REMOTE_DISCOVERY,//13
            NE_RACKMOUNT,             //14
            RESERVED_REMOVE_RD8C,     //15
            NE_MULTI_AMP,             //16
            NE_RACKMOUNT_GUI,         //17
            /// <summary>
            /// Codes 18 to 20 are skipped. Members after this one continue implicitly from 21, so
            /// the next member is 22.
            /// </summary>
            NE_2CHAN_AMP = 21,        
            RESERVED_REMOTE_RW8M,     //22
            PROTEA_CROSSOVER_4X8,     //23
            PROTEA_CROSSOVER_3X6,     //24
            FADER_REMOTE_ETH,         //25
            WR5_ETH   ,               //26
            NE_ZONEMIXER,             //27
            NX_PLATFORM_BC,           //28
            EAD_PROTEA_CROSSOVER_4X8, //29
            EAD_PROTEA_CROSSOVER_3X6, //30
            NX_PLATFORM_A,            //31
            AMPZONEMIXER6,            //32
            AMPZONEMIXER7,            //33
            AX36DSP,                  //34
            XR48DSP,                  //35
            EXP30M,                   //36
            EXP80M,                   //37
            EXP130M,                  //38
            EXP280M,                  //39
            NE260,                    //40
            NE800,                    //41
            NE1400,                   //42
            /// <summary>
            /// Setting 45 leaves 43 and 44 without a name. Casting either of them to DEVICE_TYPE
            /// still compiles, but Enum.IsDefined returns false for it. From here the implicit run
            /// gives 46 through 66, ending at VT_D.
            /// </summary>
            NX = 45,                  //45
            NX_EP,                    //46
            TNETV_PROCESSOR,          //47
            TNETV_PROCESSOR_2,        //48
            PE_AMP_DSP,               //49
            PE2_150_AMP_DSP,          //50
            PE4_150_AMP_DSP,          //51
            PE4_250_AMP_DSP,          //52
            PE3206,                   //53
            PE4050CD,                 //54
            PE6004,                   //55
            PE7206,                   //56
            PROTEA_XOVER,             //57
            PROTEA_XOVER_AMP,         //58
            PROTEA_XOVER_MATRIX,      //59
            PROTEA_XOVER_AMP_MATRIX,  //60
            TS1024DSP,                //61
            TS2424DSP,                //62
            TS4124DSP,                //63
            TS8124DSP,                //64
            VT,                       //65
            VT_D,                     //66
            
            /// <summary>
            /// Explicit values are used here because these codes lie far beyond the contiguous
            /// range.
            /// </summary>
            RESERVED_ONE_SYS_MODEL=108,//108
            /// <summary>
            /// As the last member, this leaves 109 and 110 unnamed. A member appended below it
            /// without an initializer would take 112.
            /// </summary>
            RESERVED_ALTEC_4048=111    //111
        }
        #endregion Device Enums
    }
}
