/*
 * Holds fixed user-interface text as compile-time string constants. It covers help-topic titles
 * grouped by screen, DSP function and hardware family, one help file name, and tooltip texts for
 * DSP blocks, mixers, dynamics, delay, EQ, the signal generator, CobraNet properties and nX-series
 * amplifier settings. There is no state, method or required call order: callers read a constant
 * through the type name. Because every member is const, the C# compiler copies each value into the
 * code that reads it, so an edited value reaches another assembly only after that assembly is
 * rebuilt.
 */
using CalmeVan;using System;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Text;using System.IO;using System.Windows.Forms;

namespace PrineLix
{
    /// <summary>
    /// Declared abstract with nothing but constants, so it is never instantiated and serves only as
    /// a container, as in help.HELPPAGE_DSP. C# is case-sensitive, so this lowercase name stays
    /// distinct from System.Windows.Forms.Help even though that namespace is imported above.
    /// </summary>
    public abstract class help
    {
        /// <summary>
        /// This is the only public member, so it is the only value here that other assemblies can
        /// see. Such assemblies embed the text when they are compiled and keep the old name until
        /// they are rebuilt. The value is a bare file name with the .chm compiled HTML Help
        /// extension and no directory part.
        /// </summary>
        public const string DALVITRA_HELP_NAMESPACE = "PSSNEHelp.chm";

        #region _HELPPAGE_DSP_FUNC_
        /// <summary>
        /// Titles for individual DSP function pages. Each value is a readable title rather than a
        /// path or number. Anything that looks pages up by these strings depends on the exact
        /// characters, including the 'DSP Func: ' prefix, its colon and its spacing.
        /// </summary>
        internal const string HELPPAGE_DSP_FUNC_STDGAIN = "DSP Func: Gain";
        internal const string HELPPAGE_DSP_FUNC_VCAGAIN = "DSP Func: VCA Gain";
        internal const string HELPPAGE_DSP_FUNC_MIXER2X4 = "PE DSP Screen";
        internal const string HELPPAGE_DSP_FUNC_COMP_LIM = "DSP Func: Compressor/Limiter";
        internal const string HELPPAGE_DSP_FUNC_BW_LIM = "DSP Func: Brick Wall Limiter";
        internal const string HELPPAGE_DSP_FUNC_DELAY = "DSP Func: Delay";
        internal const string HELPPAGE_DSP_FUNC_GATE = "DSP Func: Noise Gate";
        internal const string HELPPAGE_DSP_FUNC_GEQ = "DSP Func: Graphic EQ";
        internal const string HELPPAGE_DSP_FUNC_HPFLPF = "DSP Func: HPF/LPF";
        internal const string HELPPAGE_DSP_FUNC_PEQ = "DSP Func: Parametric EQ";
        internal const string HELPPAGE_DSP_FUNC_FBS = "DSP Func: Feedback Suppressor";
        internal const string HELPPAGE_DSP_FUNC_SIG_GEN = "DSP Func: Signal Generator";
        internal const string HELPPAGE_DSP_FUNC_WR5_GAIN = "DSP Func: WR5 Gain";
        #endregion _HELPPAGE_DSP_FUNC_

        #region _HELPPAGE_DSP_
        /// <summary>
        /// A single screen-level title, kept apart from the per-function titles above.
        /// </summary>
        internal const string HELPPAGE_DSP = "DSP Block Screen";
        #endregion _HELPPAGE_DSP_

        #region HELPPAGE_NE_MULTI
        /// <summary>
        /// Titles for the multi-channel screens. The control-screen constant is named with NE while
        /// the other two use PE, although all three values begin with 'PE Series Multi Channel: ',
        /// so search for both spellings when tracing usages.
        /// </summary>
        internal const string HELPPAGE_NE_MULTI_CONTROL_SURFACE = "PE Series Multi Channel: Control Screen";
        internal const string HELPPAGE_PE_MULTI_DSP = "PE Series Multi Channel: DSP Screen";
        internal const string HELPPAGE_PE_MULTI_SOURCE = "PE Series Multi Channel: Source Selection";
        #endregion HELPPAGE_NE_MULTI

        #region _HELPPAGE_NE_RM_
        /// <summary>
        /// This region mixes device settings, more DSP functions, hardware screens, canvas elements
        /// and remotes. The DSP entries here follow the same 'DSP Func: ' pattern as the first
        /// region.
        /// </summary>
        internal const string HELPPAGE_SECURITY = "Security";
        internal const string HELPPAGE_PROPERTIES = "Network Properties";
        internal const string HELPPAGE_DSP_FUNC_AUTO_LEV = "DSP Func: Auto Leveler";
        internal const string HELPPAGE_DSP_FUNC_ANC = "DSP Func: Ambient Noise Compensation";
        internal const string HELPPAGE_DSP_FUNC_REMOTE_GAIN = "DSP Func: Remote Gain";
        internal const string HELPPAGE_DSP_FUNC_MIXER = "DSP Func: Matrix Mixer";
        internal const string HELPPAGE_DSP_FUNC_AUTOMIXER = "DSP Func: Auto Mixer";
        internal const string HELPPAGE_DSP_FUNC_DUCKER = "DSP Func: Ducker";
        /// <summary>
        /// Three of these names end in a repeated _HELPPAGE suffix; it has no effect on the value,
        /// which keeps the usual 'DSP Func: ' form.
        /// </summary>
        internal const string HELPPAGE_DSP_FUNC_METER_HELPPAGE = "DSP Func: Meter";
        internal const string HELPPAGE_DSP_FUNC_PREAMP_HELPPAGE = "DSP Func: Preamp";
        internal const string HELPPAGE_DSP_FUNC_FIR_HELPPAGE = "DSP Func: FIR";

        /// <summary>
        /// Hardware and feature titles follow. Some, such as the ones for 4.8SP and neWR5, are just
        /// a model name with no descriptive words, so they are as sensitive to exact spelling as
        /// the rest.
        /// </summary>
        internal const string HELPPAGE_NE2424M_CONTROL_SURFACE = "ne24.24M Control Surface";
        internal const string HELPPAGE_SP = "4.8SP";
        internal const string HELPPAGE_NERACK_CONTROL_SURFACE = "NE Rackmount: Control Surface";
        internal const string HELPPAGE_NERACK_LOGICIO = "NE Rackmount: Logic IO";
        internal const string HELPPAGE_NERACK_MATRIX_AUDIO = "Network Audio Matrix Mode";
        internal const string HELPPAGE_RTC = "Real Time Events";
        internal const string HELPPAGE_MCLK = "Master Clock";
        /// <summary>
        /// The four canvas titles share a 'Canvas ' prefix followed by the kind of element.
        /// </summary>
        internal const string HELPPAGE_CANVAS_FADER = "Canvas Fader";
        internal const string HELPPAGE_CANVAS_METER = "Canvas Meter";
        internal const string HELPPAGE_CANVAS_LED = "Canvas Led";
        internal const string HELPPAGE_CANVAS_PRESET = "Canvas Preset Recall";
        internal const string HELPPAGE_WR5 = "Remote: WR5";
        internal const string HELPPAGE_RD8C = "Remote: RD8C";
        internal const string HELPPAGE_ETHERSOUND = "Ethersound";
        internal const string HELPPAGE_NEWR5 = "neWR5";
        #endregion _HELPPAGE_NE_RM_

        #region _HELPPAGE_NX_
        /// <summary>
        /// Titles for nX-series amplifier pages. Every one except the load-analysis title begins
        /// with 'nX Series '.
        /// </summary>
        internal const string HELPPAGE_LOAD_ANALYSIS = "Load Analysis";
        internal const string HELPPAGE_NX_IDLE_TIME = "nX Series Idle Time Before Sleep";
        internal const string HELPPAGE_NX_CONTROL_SURFACE = "nX Series Control Surface";
        internal const string HELPPAGE_NX_DSP_CONTROL = "nX Series DSP Control";
        internal const string HELPPAGE_NX_POWER_ON_DELAY = "nX Series Power On Delay";
        internal const string HELPPAGE_NX_OVERVIEW = "nX Series Amplifier Overview";
        internal const string HELPPAGE_NX_FAULT_PINS = "nX Series Fault Pin Configuration";
        #endregion _HELPPAGE_NX_

        #region _CN_STRINGS_
        /// <summary>
        /// This is the only help title in this region; the CobraNet tooltip texts are kept
        /// separately further down.
        /// </summary>
        internal const string HELPPAGE_CN_PROP = "CobraNet Properties";
        #endregion _CN_STRINGS_

        #region _TOOLTIP_STRINGS_
        #region DSP Block
        /// <summary>
        /// Tooltip texts start here. Unlike the help titles, these are labels and sentences shown
        /// to the user, and several contain \n escapes that split the text onto separate lines when
        /// it is displayed.
        /// </summary>
        internal const string DSP_BLOCK_TOOLTIP = "Right-click here to select DSP Function Block";
        internal const string DSP_BLOCK_MIXER_TOOLTIP = "Click here to adjust Mixer Settings";
        #endregion DSP Block

        #region Gain Tooltips
        /// <summary>
        /// The fader and text-box variants hold identical text but are separate constants, so a
        /// wording change must be made to both to keep the two controls consistent. The range in
        /// parentheses is display text only; nothing in this class limits a value to -50 dB through
        /// +12 dB.
        /// </summary>
        internal const string GAIN_LEVEL_FDR_TOOLTIP = "Level:\n Amount of Gain/Attenuation in this block\n(Off,-50dB to +12dB)";
        internal const string GAIN_LEVEL_TXT_TOOLTIP = "Level:\n Amount of Gain/Attenuation in this block\n(Off,-50dB to +12dB)";
        internal const string GAIN_LINKGROUP_TOOLTIP = "Assigned Link Group";
        /// <summary>
        /// Four VCA slots, numbered 1 to 4, each have a name, a level-knob and an assign-button
        /// text. Adding a fifth slot means adding all three strings.
        /// </summary>
        internal const string GAIN_VCA1_TXT_TOOLTIP = "VCA 1 Name";
        internal const string GAIN_VCA1_KNOB_TOOLTIP = "VCA 1 Level";
        internal const string GAIN_VCA1_BTN_TOOLTIP = "VCA 1 Assign Button";
        internal const string GAIN_VCA2_TXT_TOOLTIP = "VCA 2 Name";
        internal const string GAIN_VCA2_KNOB_TOOLTIP = "VCA 2 Level";
        internal const string GAIN_VCA2_BTN_TOOLTIP = "VCA 2 Assign Button";
        internal const string GAIN_VCA3_TXT_TOOLTIP = "VCA 3 Name";
        internal const string GAIN_VCA3_KNOB_TOOLTIP = "VCA 3 Level";
        internal const string GAIN_VCA3_BTN_TOOLTIP = "VCA 3 Assign Button";
        internal const string GAIN_VCA4_TXT_TOOLTIP = "VCA 4 Name";
        internal const string GAIN_VCA4_KNOB_TOOLTIP = "VCA 4 Level";
        internal const string GAIN_VCA4_BTN_TOOLTIP = "VCA 4 Assign Button";
        /// <summary>
        /// The normal and inverted polarity texts form a pair, one for each state of the polarity
        /// control.
        /// </summary>
        internal const string GAIN_POL_NORMAL_TOOLTIP = "Normal Signal Polarity though Gain Block";
        internal const string GAIN_POL_INV_TOOLTIP = "Invert Signal Polarity though Gain Block";
        /// <summary>
        /// Describes the total as the assigned VCA levels plus the block's own level. The
        /// arithmetic is not done in this class; this is only the label.
        /// </summary>
        internal const string GAIN_TOTAL_TXT_TOOLTIP = "Total Attenuation Applied (Assigned VCAs + Level)";
        internal const string GAIN_VCA_BTN_TOOLTIP = "Display VCA Controls";
        #endregion Gain Tooltips

        #region 2x4 Mixer Tooltips
        /// <summary>
        /// Strings for a mixer with two inputs and four outputs: outputs 1 and 2 are amplifier
        /// channels 1 and 2, and outputs 3 and 4 are auxiliary channels A and B. Each output has
        /// one name string plus, for each input, fader, text and mute strings, giving 4 × (1 + 2 ×
        /// 3) = 28 constants.
        /// </summary>
        internal const string MIXER2X4_OUT1_NAME_TOOLTIP = "Amplifier Output Channel 1's Name";
        /// <summary>
        /// For output 1 the range stays on the same line as the description, while the output 2 to
        /// 4 strings put it on a new line with \n, so these tooltips are laid out differently.
        /// </summary>
        internal const string MIXER2X4_OUT1_IN1_FDR_TOOLTIP = "Input 1's Level Feeding Amplifier Channel 1 (Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT1_IN1_TXT_TOOLTIP = "Input 1's Level Feeding Amplifier Channel 1 (Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT1_IN1_MUTE_TOOLTIP = "Input 1 Mute Feeding Amplifier Channel 1";
        internal const string MIXER2X4_OUT1_IN2_FDR_TOOLTIP = "Input 2's Level Feeding Amplifier Channel 1 (Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT1_IN2_TXT_TOOLTIP = "Input 2's Level Feeding Amplifier Channel 1 (Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT1_IN2_MUTE_TOOLTIP = "Input 2 Mute Feeding Amplifier Channel 1";

        internal const string MIXER2X4_OUT2_NAME_TOOLTIP = "Amplifier Output Channel 2's Name";
        internal const string MIXER2X4_OUT2_IN1_FDR_TOOLTIP = "Input 1's Level Feeding Amplifier Channel 2\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT2_IN1_TXT_TOOLTIP = "Input 1's Level Feeding Amplifier Channel 2\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT2_IN1_MUTE_TOOLTIP = "Input 1 Mute Feeding Amplifier Channel 2";
        internal const string MIXER2X4_OUT2_IN2_FDR_TOOLTIP = "Input 2's Level Feeding Amplifier Channel 2\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT2_IN2_TXT_TOOLTIP = "Input 2's Level Feeding Amplifier Channel 2\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT2_IN2_MUTE_TOOLTIP = "Input 2 Mute Feeding Amplifier Channel 2";

        /// <summary>
        /// Output 3 corresponds to auxiliary channel A, not to a third amplifier channel; output 4
        /// likewise corresponds to channel B.
        /// </summary>
        internal const string MIXER2X4_OUT3_NAME_TOOLTIP = "Auxilary Channel A's Name";
        internal const string MIXER2X4_OUT3_IN1_FDR_TOOLTIP = "Input 1's Level Feeding Auxiliary Channel A\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT3_IN1_TXT_TOOLTIP = "Input 1's Level Feeding Auxiliary Channel A\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT3_IN1_MUTE_TOOLTIP = "Input 1 Mute for Auxiliary Channel A";
        internal const string MIXER2X4_OUT3_IN2_FDR_TOOLTIP = "Input 2's Level Feeding Auxiliary Channel A\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT3_IN2_TXT_TOOLTIP = "Input 2's Level Feeding Auxiliary Channel A\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT3_IN2_MUTE_TOOLTIP = "Input 2 Mute for Auxiliary Channel A";

        internal const string MIXER2X4_OUT4_NAME_TOOLTIP = "Auxilary Channel B's Name";
        internal const string MIXER2X4_OUT4_IN1_FDR_TOOLTIP = "Input 1's Level Feeding Auxiliary Channel B\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT4_IN1_TXT_TOOLTIP = "Input 1's Level Feeding Auxiliary Channel B\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT4_IN1_MUTE_TOOLTIP = "Input 1 Mute Feeding Auxiliary Channel B";
        internal const string MIXER2X4_OUT4_IN2_FDR_TOOLTIP = "Input 2's Level Feeding Auxiliary Channel B\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT4_IN2_TXT_TOOLTIP = "Input 2's Level Feeding Auxiliary Channel B\n(Off,-50dB to +12dB)";
        internal const string MIXER2X4_OUT4_IN2_MUTE_TOOLTIP = "Input 2 Mute Feeding Auxiliary Channel B";
        #endregion 2x4 Mixer Tooltips

        #region Compressor/Limiter Tooltips
        /// <summary>
        /// The compressor/limiter texts state the ranges the user sees: threshold +20 to -20 dBu,
        /// attack 0.2 to 50 ms per dB, and ratio from 1.2:1 up to infinite:1. The release text
        /// gives units but no range.
        /// </summary>
        internal const string COMPLIM_THRESHOLD_TOOLTIP = "Compressor/Limiter Threshold:\nsignal level at which the limiter begins to attenuate the signal.  (+20 to -20 dBu)";
        internal const string COMPLIM_ATACK_TOOLTIP = "Compressor/Limiter Attack Time:\nrate at which the limiter attenuates the input signal in mS / dB.\n(0.2ms/dB to 50ms/dB)";
        internal const string COMPLIM_RATIO_TOOLTIP = "Compressor/Limiter Ratio:\ndegree of attenuation to the signal above the limiter threshold point.\n(1.2:1 to Infinite:1)";
        internal const string COMPLIM_RELEASE_TOOLTIP = "Compressor/Limiter Release Time:\nRate at which the limiter attenuation will return to normal in ms/dB.";
        /// <summary>
        /// Explains the two detector choices: peak adjusts on the signal's peak level and average
        /// on its average level.
        /// </summary>
        internal const string COMPLIM_DETECTOR_TOOLTIP = "Compressor/Limiter Detector:\n  Peak Detector - signal adjusted based on Peak Level\nAverage Detector - signal adjusted based on Average Signal Level";
        internal const string COMPLIM_LINKGROUP_TOOLTIP = "Compressor/Limiter Link Group:\nLink group to which all parameters are tied.";
        /// <summary>
        /// An attenuation bus is described as making every compressor/limiter on it apply the same
        /// attenuation. This is different from a link group, whose text says that the parameters
        /// are tied together.
        /// </summary>
        internal const string COMPLIM_ATTEN_TOOLTIP = "Compressor/Limiter Attenuation Bus:\nAll Compressor/Limiters on an attenuation bus will have the same attenuation";
        #endregion Compressor/Limiter Tooltips

        #region Delay Tooltips
        /// <summary>
        /// Delay is shown in three units: meters, feet and milliseconds. The temperature text
        /// explains that the distance figures depend on local temperature, because the speed of
        /// sound changes with temperature.
        /// </summary>
        internal const string DELAY_FDR_TOOLTIP = "Delay - Slide to adjust amount of Delay";
        internal const string DELAY_LINKGROUP_TOOLTIP = "Delay Link Group:\nLink group to which all parameters are tied.";
        internal const string DELAY_METERS_TOOLTIP = "Delay (Meters):\n Amount of Delay applied to the signal measured in Meters";
        internal const string DELAY_FEET_TOOLTIP = "Delay (Feet):\n Amount of Delay applied to the signal measured in Feet";
        internal const string DELAY_MS_TOOLTIP = "Delay (ms):\n Amount of Delay applied to the signal measured in milliseconds";
        internal const string DELAY_TEMP_TOOLTIP = "Temperature:\n Local Temperature used to calculated delay in feet and meters";
        /// <summary>
        /// Each total is described as base plus extra delay, with one string for each of the three
        /// units.
        /// </summary>
        internal const string DELAY_TOTOAL_FEET_TOOLTIP = "Total Delay (Base + Extra) in Feet";
        internal const string DELAY_TOTOAL_METERS_TOOLTIP = "Total Delay (Base + Extra) in Meters";
        internal const string DELAY_TOTOAL_MS_TOOLTIP = "Total Delay (Base + Extra) in Milliseconds";
        #endregion Delay Tooltips

        #region Gate Tooltips
        /// <summary>
        /// Gate texts cover threshold, range, attack, release and link group. Range is described as
        /// the attenuation applied while the input is below the threshold.
        /// </summary>
        internal const string GATE_THRESHOLD_TOOLTIP = "Noise Gate Threshold:\nThe level at which the gate allows signal to pass unaffected";
        internal const string GATE_RANGE_TOOLTIP = "Noise Gate Range:\nThe amount of attenuation applied to the siganl when the input is below the Threshold";
        internal const string GATE_ATTACK_TOOLTIP = "Noise Gate Attack Time:\nThe amount of time used to return to unity gain after the input signal has\nreached the Threshold";
        internal const string GATE_RELEASE_TOOLTIP = "Noise Gate Release Time:\nThe amount of time to attenuate the signal after the input level has dropped below the Threshold";
        internal const string GATE_LINKGROUP_TOOLTIP = "Noise Gate Link Group:\nLink Group to which all parameters are tied.";
        #endregion Gate Tooltips

        #region Graphic EQ Tooltips
        /// <summary>
        /// Filter type offers proportional Q or constant Q. The bandwidth text notes that the value
        /// applies before the proportional adjustment.
        /// </summary>
        internal const string GEQ_FILTERTYPE_TOOLTIP = "Graphic EQ Filter Type:\n Proportional Q or Constant Q";
        internal const string GEQ_BANDWIDTH_TOOLTIP = "Graphic EQ Filter Bandwidth:\nBandwidth of the filter (before Proportional Adjustment).";
        internal const string GEQ_LINKGROUP_TOOLTIP = "Graphic EQ Filter Link Group:\nLink Group to which all parameters are tied.";
        /// <summary>
        /// One label for each band, 31 in all, from 20Hz to 20kHz. They are display names only,
        /// such as 310Hz and 3.1kHz, and nothing in this class reads a frequency from them.
        /// </summary>
        internal const string GEQ_FDR_20_TOOLTIP = "20Hz";
        internal const string GEQ_FDR_25_TOOLTIP = "25Hz";
        internal const string GEQ_FDR_31_TOOLTIP = "31Hz";
        internal const string GEQ_FDR_40_TOOLTIP = "40Hz";
        internal const string GEQ_FDR_50_TOOLTIP = "50Hz";
        internal const string GEQ_FDR_63_TOOLTIP = "63Hz";
        internal const string GEQ_FDR_80_TOOLTIP = "80Hz";
        internal const string GEQ_FDR_100_TOOLTIP = "100Hz";
        internal const string GEQ_FDR_125_TOOLTIP = "125Hz";
        internal const string GEQ_FDR_160_TOOLTIP = "160Hz";
        internal const string GEQ_FDR_200_TOOLTIP = "200Hz";
        internal const string GEQ_FDR_250_TOOLTIP = "250Hz";
        internal const string GEQ_FDR_310_TOOLTIP = "310Hz";
        internal const string GEQ_FDR_400_TOOLTIP = "400Hz";
        internal const string GEQ_FDR_500_TOOLTIP = "500Hz";
        internal const string GEQ_FDR_630_TOOLTIP = "630Hz";
        internal const string GEQ_FDR_800_TOOLTIP = "800Hz";
        internal const string GEQ_FDR_1K_TOOLTIP = "1kHz";
        internal const string GEQ_FDR_1K2_TOOLTIP = "1.2kHz";
        internal const string GEQ_FDR_1K6_TOOLTIP = "1.6kHz";
        internal const string GEQ_FDR_2K_TOOLTIP = "2kHz";
        internal const string GEQ_FDR_2K5_TOOLTIP = "2.5kHz";
        internal const string GEQ_FDR_3K1_TOOLTIP = "3.1kHz";
        internal const string GEQ_FDR_4K_TOOLTIP = "4kHz";
        internal const string GEQ_FDR_5K_TOOLTIP = "5kHz";
        internal const string GEQ_FDR_6K3_TOOLTIP = "6.3kHz";
        internal const string GEQ_FDR_8K_TOOLTIP = "8kHz";
        internal const string GEQ_FDR_10K_TOOLTIP = "10kHz";
        internal const string GEQ_FDR_12K5_TOOLTIP = "12.5kHz";
        internal const string GEQ_FDR_16K_TOOLTIP = "16kHz";
        internal const string GEQ_FDR_20K_TOOLTIP = "20kHz";
        #endregion Graphic EQ Tooltips

        #region Parametric Eq Tooltips
        /// <summary>
        /// The type, frequency and bandwidth texts all refer to the currently selected filter, so
        /// they describe one shared set of controls rather than one set per filter.
        /// </summary>
        internal const string PEQ_FILTER_TYPE_TOOLTIP = "Parametric EQ Filter Type:\nCurrently selected Filter Type";
        internal const string PEQ_FILTER_FREQUENCY_TOOLTIP = "Parametric EQ Filter Freq:\nCenter/Corner Freq of the currently Selected Filter";
        internal const string PEQ_FILTER_LEVEL_TOOLTIP = "Parametric EQ Filter Level:\nGain/Attenuation applied by the filter";
        internal const string PEQ_FILTER_BANDWIDTH_TOOLTIP = "Parametric EQ Filter Bandwidth:\nBandwidth of the currently Selected Filter";
        internal const string PEQ_FILTER_LINKGROUP_TOOLTIP = "Parametric EQ Link Group:\nLink Group to which all Peq parameters are tied.";
        #endregion Parametric Eq Tooltips

        #region Signal Generator Tooltips
        /// <summary>
        /// Three modes are named: pink noise, white noise and sine wave. The frequency text says it
        /// applies to the sine wave only.
        /// </summary>
        internal const string SIG_GEN_MODE_TOOLTIP = "Signal Generator Mode (Pink Noise, White Noise or Sine Wave";
        internal const string SIG_GEN_FREQ_TOOLTIP = "Signal Generator Frequency (Sine Wave Only)";
        internal const string SIG_GEN_LEVEL_TOOLTIP = "Signal Generator Level";
        #endregion Signal Generator Tooltips

        #region Cobranet Properties Tooltips
        /// <summary>
        /// CobraNet property texts. Name, location and static IP are marked as user assignable,
        /// while the others describe hardware values or status.
        /// </summary>
        internal const string COBRANET_PROP_NAME = "Name assigned to this CobraNet Module (user assignable)";
        internal const string COBRANET_PROP_DESC = "Description of the CobraNet Hardware";
        internal const string COBRANET_PROP_LOC = "The physical location of this node (user assignable)";
        internal const string COBRANET_PROP_CONTACT = "The identification of the contact person for this Cobranet node.";
        /// <summary>
        /// The highest-priority device becomes the Conductor, or master clock, and a priority of 0
        /// means the device can never take that role.
        /// </summary>
        internal const string COBRANET_PROP_PRIORITY = "The CobraNet Device with the highest priority will be come the Conductor (Master Clock).\n  0 = Can not become Conductor";
        internal const string COBRANET_PROP_AUDIO_MODE = "Sampling Rate and Latency this node should operate at.";
        internal const string COBRANET_PROP_AUDIO_STAT = "Sampling Rate and Latency this node is currently operating at.";
        internal const string COBRANET_PROP_MAC = "Factory assigned unique identifier for this node.";
        internal const string COBRANET_PROP_IP = "Current IP Address of the CobraNet node.";
        internal const string COBRANET_PROP_STATIC_IP = "User assignable IP Address.  \nIf 0.0.0.0 then BOOTP (DHCP) is used to obtain a valid IP Address.  \nIf this is set to another address then that is the IP this node will use.";
        /// <summary>
        /// Interfaces 1 and 2 are described as a redundant pair, so this text reports which of the
        /// two is currently active.
        /// </summary>
        internal const string COBRANET_PROP_CUR_INTERFACE = "Currently active Ethernet Interface (1 & 2 operate as a redundant pair).";
        internal const string COBRANET_PROP_INTERFACE = "Current Status for the Ethernet interface.";
        internal const string COBRANET_PROP_COND_STAT = "Conductor = This node is the network Conductor (Master Clock).\nPerformer = This node is a slave to the Conductor.";
        internal const string COBRANET_PROP_ERROR_CODE = "Error Code reported from CobraNet node.";
        #endregion Cobranet Properties Tooltips

        #region DSP Functions
        /// <summary>
        /// Texts for the DSP screen: channel input and output areas, mute, name, DSP usage
        /// percentage and mixer access.
        /// </summary>
        internal const string DSP_INPUT = "Click here to modify or copy/paste the entire Input Channel settings";
        internal const string DSP_OUTPUT = "Click here to modify or copy/paste the entire Output Channel settings";
        internal const string DSP_MUTE = "Mute Channel";
        internal const string DSP_NAME = "Specify Name for Channel";
        internal const string DSP_USAGE = "Total amount of available DSP that is currently used in percent";
        internal const string DSP_MIXER = "Click here to access Mixer Parameters";
        /// <summary>
        /// Four sampling-rate indicators (44.1, 48, 88.2 and 96 kHz) and three clock-source
        /// indicators follow. All seven end with the same pointer to the menu where the setting is
        /// changed, so a renamed menu path has to be edited in all seven strings.
        /// </summary>
        internal const string DSP_441 = "Indicates if the Sampling Rate is at 44.1 kHz, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        internal const string DSP_48 = "Indicates if the Sampling Rate is at 48kHz, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        internal const string DSP_882 = "Indicates if the Sampling Rate is at 88.2kHz, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        internal const string DSP_96 = "Indicates if the Sampling Rate is at 96kHz, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        internal const string DSP_AESMSTR = "Indicates if the AES/EBU Inputs 1 & 2 are the Master Clock Source, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        internal const string DSP_INTMSTR = "Indicates if the The Internal Clock is the Master Clock Source, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        internal const string DSP_NETMSTR = "Indicates if the The Network Audio Card is the Master Clock Source, \nGo to 'Device Options->Sampling Rate and Master Clock Selection' to change.";
        /// <summary>
        /// Describes routing as dragging from an input square to an output square, and reminds the
        /// user to check mixer levels, since a route alone may carry too little signal.
        /// </summary>
        internal const string DSP_ROUTE = "Drag a route from an Input square to an Output square to enable the route.\nAlso check the Mixer settings to ensure there is sufficient level.";
        #endregion DSP Functions

        #region nX Series
        /// <summary>
        /// nX-series texts mostly come in enable/disable pairs: power on or standby, front-panel
        /// level controls, the rear remote level port and the front-panel power switch.
        /// </summary>
        internal const string AMP_POWER_ON = "Allow amplifier to turn on.  When not selected the amplifier will be held in standby consuming less power.";
        internal const string AMP_POWER_STDBY = "Hold amplifier in standby.";
        internal const string AMP_FP_ENABLE = "Enable front panel level controls (attenuator knobs).";
        internal const string AMP_FP_DISABLE = "Disable front panel level controls; they will not affect the audio.";
        internal const string AMP_RP_ENABLE = "Enable remote level control port (on rear of amplifier).";
        internal const string AMP_RP_DISABLE = "Disable remote level control port; it will not affect the audio.";
        internal const string AMP_PWR_STCH_ENABLE = "Enable front panel power switch; this allows the user to turn off the amplifier from the front panel.";
        internal const string AMP_PWR_STCH_DISABLE = "Disable front panel power switch; the user can not turn off the amplifier without unpluging it.";
        /// <summary>
        /// The 20-character limit is stated only in this text; no length check is made here.
        /// </summary>
        internal const string AMP_DEV_NAME = "User-assigned amplifier name (up to 20 characters).  Use this to uniquely identify each amplifier.";
        /// <summary>
        /// One text covers both operating modes, two independent channels or a bridged pair, rather
        /// than having a separate string for each.
        /// </summary>
        internal const string AMP_BRIDGED = "Indicates the amplifier channel pair is operating as two independent channels or as a bridged pair.";
        internal const string AMP_MODEL = "Model of the amplifier.";
        internal const string AMP_PWR_STATUS = "Amplifier power status indicator.";
        #endregion nX Series

        #endregion _TOOLTIP_STRINGS_
    }
}
