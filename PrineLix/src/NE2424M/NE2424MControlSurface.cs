/*
 * Holds the private state of a sealed Windows Forms control surface that derives from
 * BaseControlSurface. A few fields hold working data: a device object, a clipboard object, the
 * owning form, two channel indices and a flag tied to the matrix control. The rest are control
 * references for twenty input strips and twenty output strips. Each strip has a text box, a
 * button, a mute check box, a three-colour LED and a set of DSPpanel blocks. Twenty mixer panels
 * and one audioMatrix control complete the set. No code here creates, places or wires these
 * controls, so they only have a value once other members of the class assign them.
 */
using PrineLix.DSPControls;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan;
using PrineLix.DisplayControls;

namespace PrineLix.NE2424M
{
  public sealed partial class NE2424MControlSurface : BaseControlSurface
  {

    #region Locals

    /// <summary>
    /// Starts as null, so any member that reads it must deal with the case where nothing has been
    /// assigned yet. The lowercase type is kept exactly as declared.
    /// </summary>
    private clipboard _clipboard = null;
    /// <summary>
    /// The device object the surface works against. It is written with its full namespace even
    /// though that namespace is imported above. It is null until assigned, so code that talks to
    /// the device must run only after the assignment.
    /// </summary>
    private CalmeVan.Dalvitra_Devices.NE2424M.NE2424MDevice _device = null;
    /// <summary>
    /// A plain int field, so it starts at 0 rather than at a "no selection" value. Code that reads
    /// it cannot tell "channel 0 chosen" from "nothing chosen yet" by this field alone.
    /// </summary>
    private int selectedChannel;
    /// <summary>
    /// Kept next to selectedChannel and also defaults to 0. A zero here therefore looks the same as
    /// a real link to the first channel, and any use of it should keep that in mind.
    /// </summary>
    private int linkChannel;
    /// <summary>
    /// A separate reference to an owning form, held apart from the control's own Parent. Its value
    /// depends on whoever sets it and it is null by default.
    /// </summary>
    private Form _mdiParent;

    /// <summary>
    /// Each of the twenty input strips has a text box, a button, a mute check box and a TriColorLed
    /// with the same 1-based suffix. For example, txtInput20, btnIn20, ckMuteIn20 and ledInSig20
    /// all exist, while none of these carries a 0 suffix. The output strips follow the same 1-to-20
    /// pattern with the Output, Out, MuteOut and OutSig names.
    /// </summary>
    private TextBox txtInput1;
    private TextBox txtInput2;
    private TextBox txtOutput1;
    private TextBox txtOutput2;
    private TextBox txtOutput3;
    private TextBox txtOutput4;
    /// <summary>
    /// Input DSPpanel fields are named pnlInCh{channel}Blk{block}, with zero-based channel numbers
    /// 0 to 19 and blocks 0 to 8. That gives nine blocks per input channel and 180 input panels in
    /// all. For example, the strip numbered 1 elsewhere uses Ch0 here, and the one numbered 20 uses
    /// Ch19.
    /// </summary>
    private DSPpanel pnlInCh0Blk0;
    private DSPpanel pnlInCh0Blk1;
    private DSPpanel pnlInCh0Blk2;
    private DSPpanel pnlInCh0Blk3;
    private DSPpanel pnlInCh0Blk4;
    private DSPpanel pnlInCh0Blk5;
    /// <summary>
    /// Output DSPpanel fields use the same naming, with channels 0 to 19 but only blocks 0 to 6, so
    /// each output channel has seven panels. Because they are declared in mixed order, it is safer
    /// to find a panel by its name than by its position in this list.
    /// </summary>
    private DSPpanel pnlOutCh0Blk5;
    private DSPpanel pnlOutCh0Blk4;
    private DSPpanel pnlInCh1Blk5;
    private DSPpanel pnlInCh1Blk4;
    private DSPpanel pnlInCh1Blk3;
    private DSPpanel pnlInCh1Blk2;
    private DSPpanel pnlInCh1Blk1;
    private DSPpanel pnlInCh1Blk0;
    private DSPpanel pnlOutCh1Blk5;
    private DSPpanel pnlOutCh1Blk4;
    private DSPpanel pnlOutCh2Blk5;
    private DSPpanel pnlOutCh2Blk4;
    private DSPpanel pnlOutCh3Blk5;
    private DSPpanel pnlOutCh3Blk4;
    /// <summary>
    /// Mute state is held by CheckBox controls, one per input and one per output. Whether a mute is
    /// on can therefore be read from the box's own checked state, and this class keeps no separate
    /// bool for it.
    /// </summary>
    private CheckBox ckMuteIn1;
    private CheckBox ckMuteOut1;
    private CheckBox ckMuteIn2;
    private CheckBox ckMuteOut2;
    private CheckBox ckMuteOut3;
    private CheckBox ckMuteOut4;
    private DSPpanel pnlInCh1Blk6;
    /// <summary>
    /// TriColorLed is a display control from PrineLix.DisplayControls. There is one LED per input
    /// and per output, numbered 1 to 20 in the same way as the text boxes.
    /// </summary>
    private TriColorLed ledInSig1;
    private TriColorLed ledInSig2;
    private TriColorLed ledOutSig1;
    private TriColorLed ledOutSig2;
    private TriColorLed ledOutSig3;
    private TriColorLed ledOutSig4;
    /// <summary>
    /// A plain Button for each strip, numbered 1 to 20 for inputs and for outputs. Any action a
    /// button triggers has to be attached to it by another member of the class.
    /// </summary>
    private Button btnIn1;
    private Button btnIn2;
    private Button btnOut2;
    private Button btnOut1;
    private Button btnOut4;
    private Button btnOut3;
    private Button btnIn3;
    private TriColorLed ledInSig3;
    private DSPpanel pnlInCh2Blk6;
    private CheckBox ckMuteIn3;
    private DSPpanel pnlInCh2Blk5;
    private DSPpanel pnlInCh2Blk4;
    private DSPpanel pnlInCh2Blk3;
    private DSPpanel pnlInCh2Blk2;
    private DSPpanel pnlInCh2Blk1;
    private DSPpanel pnlInCh2Blk0;
    private TextBox txtInput3;
    private Button btnIn4;
    private TriColorLed ledInSig4;
    private DSPpanel pnlInCh3Blk6;
    private CheckBox ckMuteIn4;
    private DSPpanel pnlInCh3Blk5;
    private DSPpanel pnlInCh3Blk4;
    private DSPpanel pnlInCh3Blk3;
    private DSPpanel pnlInCh3Blk2;
    private DSPpanel pnlInCh3Blk1;
    private DSPpanel pnlInCh3Blk0;
    private TextBox txtInput4;
    private Button btnIn5;
    private TriColorLed ledInSig5;
    private DSPpanel pnlInCh4Blk6;
    private CheckBox ckMuteIn5;
    private DSPpanel pnlInCh4Blk5;
    private DSPpanel pnlInCh4Blk4;
    private DSPpanel pnlInCh4Blk3;
    private DSPpanel pnlInCh4Blk2;
    private DSPpanel pnlInCh4Blk1;
    private DSPpanel pnlInCh4Blk0;
    private TextBox txtInput5;
    private Button btnIn6;
    private TriColorLed ledInSig6;
    private DSPpanel pnlInCh5Blk6;
    private CheckBox ckMuteIn6;
    private DSPpanel pnlInCh5Blk5;
    private DSPpanel pnlInCh5Blk4;
    private DSPpanel pnlInCh5Blk3;
    private DSPpanel pnlInCh5Blk2;
    private DSPpanel pnlInCh5Blk1;
    private DSPpanel pnlInCh5Blk0;
    private TextBox txtInput6;
    private Button btnIn7;
    private TriColorLed ledInSig7;
    private DSPpanel pnlInCh6Blk6;
    private CheckBox ckMuteIn7;
    private DSPpanel pnlInCh6Blk5;
    private DSPpanel pnlInCh6Blk4;
    private DSPpanel pnlInCh6Blk3;
    private DSPpanel pnlInCh6Blk2;
    private DSPpanel pnlInCh6Blk1;
    private DSPpanel pnlInCh6Blk0;
    private TextBox txtInput7;
    private Button btnIn8;
    private TriColorLed ledInSig8;
    private DSPpanel pnlInCh7Blk6;
    private CheckBox ckMuteIn8;
    private DSPpanel pnlInCh7Blk5;
    private DSPpanel pnlInCh7Blk4;
    private DSPpanel pnlInCh7Blk3;
    private DSPpanel pnlInCh7Blk2;
    private DSPpanel pnlInCh7Blk1;
    private DSPpanel pnlInCh7Blk0;
    private TextBox txtInput8;
    private DSPpanel pnlOutCh1Blk3;
    private DSPpanel pnlOutCh1Blk2;
    private DSPpanel pnlOutCh1Blk1;
    private DSPpanel pnlOutCh1Blk0;
    private DSPpanel pnlOutCh0Blk0;
    private DSPpanel pnlOutCh0Blk1;
    private DSPpanel pnlOutCh0Blk2;
    private DSPpanel pnlOutCh0Blk3;
    private DSPpanel pnlOutCh2Blk0;
    private DSPpanel pnlOutCh2Blk1;
    private DSPpanel pnlOutCh2Blk2;
    private DSPpanel pnlOutCh2Blk3;
    private DSPpanel pnlOutCh3Blk0;
    private DSPpanel pnlOutCh3Blk1;
    private DSPpanel pnlOutCh3Blk2;
    private DSPpanel pnlOutCh3Blk3;
    private DSPpanel pnlOutCh4Blk0;
    private DSPpanel pnlOutCh4Blk1;
    private DSPpanel pnlOutCh4Blk2;
    private DSPpanel pnlOutCh4Blk3;
    private Button btnOut5;
    private TriColorLed ledOutSig5;
    private CheckBox ckMuteOut5;
    private DSPpanel pnlOutCh4Blk5;
    private DSPpanel pnlOutCh4Blk4;
    private TextBox txtOutput5;
    private DSPpanel pnlOutCh5Blk0;
    private DSPpanel pnlOutCh5Blk1;
    private DSPpanel pnlOutCh5Blk2;
    private DSPpanel pnlOutCh5Blk3;
    private Button btnOut6;
    private TriColorLed ledOutSig6;
    private CheckBox ckMuteOut6;
    private DSPpanel pnlOutCh5Blk5;
    private DSPpanel pnlOutCh5Blk4;
    private TextBox txtOutput6;
    private DSPpanel pnlOutCh6Blk0;
    private DSPpanel pnlOutCh6Blk1;
    private DSPpanel pnlOutCh6Blk2;
    private DSPpanel pnlOutCh6Blk3;
    private Button btnOut7;
    private TriColorLed ledOutSig7;
    private CheckBox ckMuteOut7;
    private DSPpanel pnlOutCh6Blk5;
    private DSPpanel pnlOutCh6Blk4;
    private TextBox txtOutput7;
    private DSPpanel pnlOutCh7Blk0;
    private DSPpanel pnlOutCh7Blk1;
    private DSPpanel pnlOutCh7Blk2;
    private DSPpanel pnlOutCh7Blk3;
    private Button btnOut8;
    private TriColorLed ledOutSig8;
    private CheckBox ckMuteOut8;
    private DSPpanel pnlOutCh7Blk5;
    private DSPpanel pnlOutCh7Blk4;
    private TextBox txtOutput8;
    /// <summary>
    /// The only audioMatrix on the surface. The _updateingMatrix flag at the end of this region
    /// refers to it by name.
    /// </summary>
    private audioMatrix audioMatrix1;
    private DSPpanel pnlInCh0Blk6;
    private Button btnIn9;
    private TriColorLed ledInSig9;
    private DSPpanel pnlInCh8Blk6;
    private CheckBox ckMuteIn9;
    private DSPpanel pnlInCh8Blk5;
    private DSPpanel pnlInCh8Blk4;
    private DSPpanel pnlInCh8Blk3;
    private DSPpanel pnlInCh8Blk2;
    private DSPpanel pnlInCh8Blk1;
    private DSPpanel pnlInCh8Blk0;
    private TextBox txtInput9;
    private Button btnIn10;
    private TriColorLed ledInSig10;
    private DSPpanel pnlInCh9Blk6;
    private CheckBox ckMuteIn10;
    private DSPpanel pnlInCh9Blk5;
    private DSPpanel pnlInCh9Blk4;
    private DSPpanel pnlInCh9Blk3;
    private DSPpanel pnlInCh9Blk2;
    private DSPpanel pnlInCh9Blk1;
    private DSPpanel pnlInCh9Blk0;
    private TextBox txtInput10;
    private Button btnIn11;
    private TriColorLed ledInSig11;
    private DSPpanel pnlInCh10Blk6;
    private CheckBox ckMuteIn11;
    private DSPpanel pnlInCh10Blk5;
    private DSPpanel pnlInCh10Blk4;
    private DSPpanel pnlInCh10Blk3;
    private DSPpanel pnlInCh10Blk2;
    private DSPpanel pnlInCh10Blk1;
    private DSPpanel pnlInCh10Blk0;
    private TextBox txtInput11;
    private Button btnIn12;
    private TriColorLed ledInSig12;
    private DSPpanel pnlInCh11Blk6;
    private CheckBox ckMuteIn12;
    private DSPpanel pnlInCh11Blk5;
    private DSPpanel pnlInCh11Blk4;
    private DSPpanel pnlInCh11Blk3;
    private DSPpanel pnlInCh11Blk2;
    private DSPpanel pnlInCh11Blk1;
    private DSPpanel pnlInCh11Blk0;
    private TextBox txtInput12;
    private Button btnIn13;
    /// <summary>
    /// In this stretch the numbers do not match up in a simple way. ledInSig14 is declared beside
    /// the Ch13 panels, and ledInSig13 beside the Ch12 panels. Before assuming which LED belongs to
    /// which channel, check where each one is assigned.
    /// </summary>
    private TriColorLed ledInSig14;
    private DSPpanel pnlInCh13Blk6;
    private CheckBox ckMuteIn13;
    private DSPpanel pnlInCh13Blk5;
    private DSPpanel pnlInCh13Blk4;
    private DSPpanel pnlInCh13Blk3;
    private DSPpanel pnlInCh13Blk2;
    private DSPpanel pnlInCh13Blk1;
    private DSPpanel pnlInCh13Blk0;
    private TextBox txtInput13;
    private TriColorLed ledInSig15;
    private DSPpanel pnlInCh14Blk6;
    private CheckBox ckMuteIn15;
    private DSPpanel pnlInCh14Blk5;
    private DSPpanel pnlInCh14Blk4;
    private DSPpanel pnlInCh14Blk3;
    private DSPpanel pnlInCh14Blk2;
    private DSPpanel pnlInCh14Blk1;
    private DSPpanel pnlInCh14Blk0;
    private TextBox txtInput15;
    private TextBox txtInput14;
    private DSPpanel pnlInCh12Blk0;
    private DSPpanel pnlInCh12Blk1;
    private DSPpanel pnlInCh12Blk2;
    private DSPpanel pnlInCh12Blk3;
    private DSPpanel pnlInCh12Blk4;
    private DSPpanel pnlInCh12Blk5;
    private CheckBox ckMuteIn14;
    private DSPpanel pnlInCh12Blk6;
    private TriColorLed ledInSig13;
    private Button btnIn14;
    private Button btnIn15;
    private TriColorLed ledInSig16;
    private DSPpanel pnlInCh15Blk6;
    private CheckBox ckMuteIn16;
    private DSPpanel pnlInCh15Blk5;
    private DSPpanel pnlInCh15Blk4;
    private DSPpanel pnlInCh15Blk3;
    private DSPpanel pnlInCh15Blk2;
    private DSPpanel pnlInCh15Blk1;
    private DSPpanel pnlInCh15Blk0;
    private TextBox txtInput16;
    private Button btnIn16;
    private Button btnIn17;
    /// <summary>
    /// The declarations for channels 16 to 19 are mixed together, for example Ch17 and Ch19 panels
    /// alternate here. Read each name rather than relying on the order of the lines.
    /// </summary>
    private TriColorLed ledInSig18;
    private TriColorLed ledInSig19;
    private DSPpanel pnlInCh17Blk6;
    private DSPpanel pnlInCh19Blk6;
    private CheckBox ckMuteIn17;
    private CheckBox ckMuteIn18;
    private DSPpanel pnlInCh17Blk5;
    private DSPpanel pnlInCh19Blk5;
    private DSPpanel pnlInCh17Blk4;
    private DSPpanel pnlInCh19Blk4;
    private DSPpanel pnlInCh17Blk3;
    private DSPpanel pnlInCh19Blk3;
    private DSPpanel pnlInCh17Blk2;
    private DSPpanel pnlInCh19Blk2;
    private DSPpanel pnlInCh17Blk1;
    private DSPpanel pnlInCh19Blk1;
    private TextBox txtInput17;
    private DSPpanel pnlInCh17Blk0;
    private TextBox txtInput18;
    private Button btnIn18;
    private TriColorLed ledInSig17;
    private DSPpanel pnlInCh16Blk6;
    private CheckBox ckMuteIn19;
    private DSPpanel pnlInCh16Blk5;
    private DSPpanel pnlInCh16Blk4;
    private DSPpanel pnlInCh16Blk3;
    private DSPpanel pnlInCh16Blk2;
    private DSPpanel pnlInCh16Blk1;
    private DSPpanel pnlInCh16Blk0;
    private TextBox txtInput19;
    private Button btnIn19;
    private TriColorLed ledInSig20;
    private DSPpanel pnlInCh18Blk6;
    private CheckBox ckMuteIn20;
    private DSPpanel pnlInCh18Blk5;
    private DSPpanel pnlInCh18Blk4;
    private DSPpanel pnlInCh18Blk3;
    private DSPpanel pnlInCh18Blk2;
    private DSPpanel pnlInCh18Blk1;
    private DSPpanel pnlInCh18Blk0;
    private TextBox txtInput20;
    private Button btnIn20;
    private DSPpanel pnlInCh19Blk0;
    /// <summary>
    /// The output panels for channels 8 to 19, blocks 0 to 5, are declared in the order 15, 14, 13,
    /// 12, then 11 down to 8 in mixed order, then 19 down to 16. Every one of these channels still
    /// has all six of those blocks.
    /// </summary>
    private DSPpanel pnlOutCh15Blk0;
    private DSPpanel pnlOutCh15Blk1;
    private DSPpanel pnlOutCh15Blk2;
    private DSPpanel pnlOutCh15Blk3;
    private DSPpanel pnlOutCh15Blk5;
    private DSPpanel pnlOutCh15Blk4;
    private DSPpanel pnlOutCh14Blk0;
    private DSPpanel pnlOutCh14Blk1;
    private DSPpanel pnlOutCh14Blk2;
    private DSPpanel pnlOutCh14Blk3;
    private DSPpanel pnlOutCh14Blk5;
    private DSPpanel pnlOutCh14Blk4;
    private DSPpanel pnlOutCh13Blk0;
    private DSPpanel pnlOutCh13Blk1;
    private DSPpanel pnlOutCh13Blk2;
    private DSPpanel pnlOutCh13Blk3;
    private DSPpanel pnlOutCh13Blk5;
    private DSPpanel pnlOutCh13Blk4;
    private DSPpanel pnlOutCh12Blk0;
    private DSPpanel pnlOutCh12Blk1;
    private DSPpanel pnlOutCh12Blk2;
    private DSPpanel pnlOutCh12Blk3;
    private DSPpanel pnlOutCh12Blk5;
    private DSPpanel pnlOutCh12Blk4;
    private DSPpanel pnlOutCh11Blk0;
    private DSPpanel pnlOutCh11Blk1;
    private DSPpanel pnlOutCh11Blk2;
    private DSPpanel pnlOutCh11Blk3;
    private DSPpanel pnlOutCh10Blk0;
    private DSPpanel pnlOutCh10Blk1;
    private DSPpanel pnlOutCh10Blk2;
    private DSPpanel pnlOutCh10Blk3;
    private DSPpanel pnlOutCh8Blk0;
    private DSPpanel pnlOutCh8Blk1;
    private DSPpanel pnlOutCh8Blk2;
    private DSPpanel pnlOutCh8Blk3;
    private DSPpanel pnlOutCh9Blk0;
    private DSPpanel pnlOutCh9Blk1;
    private DSPpanel pnlOutCh9Blk2;
    private DSPpanel pnlOutCh9Blk3;
    private DSPpanel pnlOutCh11Blk5;
    private DSPpanel pnlOutCh11Blk4;
    private DSPpanel pnlOutCh10Blk5;
    private DSPpanel pnlOutCh10Blk4;
    private DSPpanel pnlOutCh9Blk5;
    private DSPpanel pnlOutCh9Blk4;
    private DSPpanel pnlOutCh8Blk4;
    private DSPpanel pnlOutCh8Blk5;
    private DSPpanel pnlOutCh19Blk0;
    private DSPpanel pnlOutCh19Blk1;
    private DSPpanel pnlOutCh19Blk2;
    private DSPpanel pnlOutCh19Blk3;
    private DSPpanel pnlOutCh18Blk0;
    private DSPpanel pnlOutCh18Blk1;
    private DSPpanel pnlOutCh18Blk2;
    private DSPpanel pnlOutCh18Blk3;
    private DSPpanel pnlOutCh16Blk0;
    private DSPpanel pnlOutCh16Blk1;
    private DSPpanel pnlOutCh16Blk2;
    private DSPpanel pnlOutCh16Blk3;
    private DSPpanel pnlOutCh17Blk0;
    private DSPpanel pnlOutCh17Blk1;
    private DSPpanel pnlOutCh17Blk2;
    private DSPpanel pnlOutCh17Blk3;
    private DSPpanel pnlOutCh19Blk5;
    private DSPpanel pnlOutCh19Blk4;
    private DSPpanel pnlOutCh18Blk5;
    private DSPpanel pnlOutCh18Blk4;
    private DSPpanel pnlOutCh17Blk5;
    private DSPpanel pnlOutCh17Blk4;
    private DSPpanel pnlOutCh16Blk4;
    private DSPpanel pnlOutCh16Blk5;
    /// <summary>
    /// The LEDs, buttons, mute boxes and text boxes for outputs 9 to 20 are declared here, with
    /// outputs 14 to 20 grouped one strip at a time.
    /// </summary>
    private TriColorLed ledOutSig9;
    private TriColorLed ledOutSig10;
    private TriColorLed ledOutSig11;
    private TriColorLed ledOutSig12;
    private TriColorLed ledOutSig13;
    private Button btnOut9;
    private CheckBox ckMuteOut9;
    private TextBox txtOutput9;
    private Button btnOut10;
    private CheckBox ckMuteOut10;
    private TextBox txtOutput10;
    private Button btnOut11;
    private CheckBox ckMuteOut11;
    private TextBox txtOutput11;
    private Button btnOut12;
    private CheckBox ckMuteOut12;
    private TextBox txtOutput12;
    private Button btnOut13;
    private CheckBox ckMuteOut13;
    private TextBox txtOutput13;
    private Button btnOut14;
    private CheckBox ckMuteOut14;
    private TextBox txtOutput14;
    private TriColorLed ledOutSig14;
    private Button btnOut15;
    private CheckBox ckMuteOut15;
    private TextBox txtOutput15;
    private TriColorLed ledOutSig15;
    private Button btnOut16;
    private CheckBox ckMuteOut16;
    private TextBox txtOutput16;
    private TriColorLed ledOutSig16;
    private Button btnOut17;
    private CheckBox ckMuteOut17;
    private TextBox txtOutput17;
    private TriColorLed ledOutSig17;
    private Button btnOut18;
    private CheckBox ckMuteOut18;
    private TextBox txtOutput18;
    private TriColorLed ledOutSig18;
    private Button btnOut19;
    private CheckBox ckMuteOut19;
    private TextBox txtOutput19;
    private TriColorLed ledOutSig19;
    private Button btnOut20;
    private CheckBox ckMuteOut20;
    private TextBox txtOutput20;
    private TriColorLed ledOutSig20;
    /// <summary>
    /// Block 6 for every output channel, Ch0 to Ch19, declared in order. This is the last block
    /// index on the output side.
    /// </summary>
    private DSPpanel pnlOutCh0Blk6;
    private DSPpanel pnlOutCh1Blk6;
    private DSPpanel pnlOutCh2Blk6;
    private DSPpanel pnlOutCh3Blk6;
    private DSPpanel pnlOutCh4Blk6;
    private DSPpanel pnlOutCh5Blk6;
    private DSPpanel pnlOutCh6Blk6;
    private DSPpanel pnlOutCh7Blk6;
    private DSPpanel pnlOutCh8Blk6;
    private DSPpanel pnlOutCh9Blk6;
    private DSPpanel pnlOutCh10Blk6;
    private DSPpanel pnlOutCh11Blk6;
    private DSPpanel pnlOutCh12Blk6;
    private DSPpanel pnlOutCh13Blk6;
    private DSPpanel pnlOutCh14Blk6;
    private DSPpanel pnlOutCh15Blk6;
    private DSPpanel pnlOutCh16Blk6;
    private DSPpanel pnlOutCh17Blk6;
    private DSPpanel pnlOutCh18Blk6;
    private DSPpanel pnlOutCh19Blk6;
    /// <summary>
    /// Block 7 for every input channel. Together with block 8 below, it takes the input side past
    /// the seven blocks the outputs have.
    /// </summary>
    private DSPpanel pnlInCh16Blk7;
    private DSPpanel pnlInCh15Blk7;
    private DSPpanel pnlInCh14Blk7;
    private DSPpanel pnlInCh12Blk7;
    private DSPpanel pnlInCh13Blk7;
    private DSPpanel pnlInCh11Blk7;
    private DSPpanel pnlInCh10Blk7;
    private DSPpanel pnlInCh9Blk7;
    private DSPpanel pnlInCh8Blk7;
    private DSPpanel pnlInCh7Blk7;
    private DSPpanel pnlInCh6Blk7;
    private DSPpanel pnlInCh5Blk7;
    private DSPpanel pnlInCh4Blk7;
    private DSPpanel pnlInCh3Blk7;
    private DSPpanel pnlInCh2Blk7;
    private DSPpanel pnlInCh1Blk7;
    private DSPpanel pnlInCh0Blk7;
    private DSPpanel pnlInCh18Blk7;
    private DSPpanel pnlInCh17Blk7;
    private DSPpanel pnlInCh19Blk7;
    /// <summary>
    /// Twenty mixer panels numbered 1 to 20 and declared in groups of four. Unlike the channel
    /// panels, they carry a single 1-based index and no block number.
    /// </summary>
    private DSPpanel pnlMixer4;
    private DSPpanel pnlMixer3;
    private DSPpanel pnlMixer1;
    private DSPpanel pnlMixer2;
    private DSPpanel pnlMixer8;
    private DSPpanel pnlMixer7;
    private DSPpanel pnlMixer5;
    private DSPpanel pnlMixer6;
    private DSPpanel pnlMixer12;
    private DSPpanel pnlMixer11;
    private DSPpanel pnlMixer9;
    private DSPpanel pnlMixer10;
    private DSPpanel pnlMixer16;
    private DSPpanel pnlMixer15;
    private DSPpanel pnlMixer13;
    private DSPpanel pnlMixer14;
    private DSPpanel pnlMixer20;
    private DSPpanel pnlMixer19;
    private DSPpanel pnlMixer17;
    private DSPpanel pnlMixer18;
    /// <summary>
    /// Block 8, the highest input block index, with one field for each of input channels 0 to 19.
    /// </summary>
    private DSPpanel pnlInCh0Blk8;
    private DSPpanel pnlInCh1Blk8;
    private DSPpanel pnlInCh2Blk8;
    private DSPpanel pnlInCh3Blk8;
    private DSPpanel pnlInCh4Blk8;
    private DSPpanel pnlInCh5Blk8;
    private DSPpanel pnlInCh6Blk8;
    private DSPpanel pnlInCh7Blk8;
    private DSPpanel pnlInCh8Blk8;
    private DSPpanel pnlInCh9Blk8;
    private DSPpanel pnlInCh10Blk8;
    private DSPpanel pnlInCh11Blk8;
    private DSPpanel pnlInCh18Blk8;
    private DSPpanel pnlInCh17Blk8;
    private DSPpanel pnlInCh19Blk8;
    private DSPpanel pnlInCh16Blk8;
    private DSPpanel pnlInCh15Blk8;
    private DSPpanel pnlInCh14Blk8;
    private DSPpanel pnlInCh12Blk8;
    private DSPpanel pnlInCh13Blk8;
    /// <summary>
    /// A readonly container that starts as null, so only a constructor can give it another value.
    /// If it stays null, nothing is held in it to release when the surface is disposed.
    /// </summary>
    private readonly System.ComponentModel.Container components = null;
    /// <summary>
    /// A bool flag that starts false and whose name refers to updating the matrix. Code that
    /// changes audioMatrix1 can set it to mark that an update is in progress, and any code that
    /// checks it depends on it being cleared again afterwards.
    /// </summary>
    private bool _updateingMatrix;

    #endregion Locals

  }
}
