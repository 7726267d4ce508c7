/*
 * Shows one amplifier's DSP as a Windows Forms control with six channels of eight block panels,
 * name boxes, mute buttons, a mixer control in the middle, and LEDs for signal, DSP usage, input
 * source, sample rate and AES. The constructor builds the child controls and maps the named block
 * panels into the pnls grid. Once a handle exists, generateBG paints a themed background into
 * _panelBuffer, which OnPaint draws, and cuts small bitmaps from it to use as backgrounds for the
 * LEDs, link controls and panel message areas. Assigning amp points every panel at the device,
 * refreshes the display once and subscribes to device events; each handler moves onto the UI
 * thread and calls the matching underscore-prefixed refresh method. The channel buttons and
 * right-click strips set the shared selectedChannel field (0 and 1 inputs, 2 to 5 outputs) and
 * open a context menu whose clear, copy, paste and link actions act on that channel through the
 * device DSP and the shared clipboard.
 */
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using PrineLix.AudioControls;
using PrineLix.DSPControls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using PrineLix.DisplayControls;
using CalmeVan.Delegates;
using ImageLibrary;
using VellaLio;


namespace PrineLix.Amp.DSP
{
    /// <summary>
    /// Control surface for one amp's DSP. It lays out the channel block panels and mirrors device
    /// names, mutes, levels, load, input source, sample rate and AES state.
    /// </summary>
    public sealed class AmpDSPControlSurface : ThemedControl
    {
        /// <summary>
        /// Six channels: two inputs, two amp outputs and two aux outputs. Eight blocks each.
        /// </summary>
        private static int CHANNELS = 6;
        /// <summary>
        /// CHANNELS and BLOCKS size pnls and bPanels and bound every nested loop, while
        /// createPanelArray fills slots 0 to 7 of rows 0 to 5 by hand, so both values must match
        /// the named panels declared below.
        /// </summary>
        private static int BLOCKS = 8;
        /// <summary>
        /// Black one-pixel pen. generateBG outlines the rounded boxes with it and uses its Brush
        /// for the black headings, channel letters and Sig labels. Dispose releases it, so
        /// generateBG cannot draw after disposal.
        /// </summary>
        private Pen myPen = new Pen(Color.Black, 1.0f);
        /// <summary>
        /// Its Brush draws the white captions beside the usage, input-source, AES and sample-rate
        /// LEDs.
        /// </summary>
        private Pen myWhitePen = new Pen(Color.White, 1.0f);
        /// <summary>
        /// _color2 and _color3 are the two greys of the box fills. The upper left box shades from
        /// _color3 to _color2 left to right, both right boxes shade from _color2 to _color3, and
        /// the lower left box is solid _color3.
        /// </summary>
        private readonly Color _color2 = Color.FromArgb(220, 220, 220);
        private readonly Color _color3 = Color.FromArgb(160, 160, 160);
        /// <summary>
        /// Sizes are given in pixels (GraphicsUnit.Pixel). _font.Height also sets how far the
        /// headings sit above the name boxes and how far the Mixer label sits above the mixer.
        /// </summary>
        private Font _font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// _panelFont draws the DSP Usage, Analog Input and Digital Input captions, _panelFont1 the
        /// AES and sample-rate captions, and _fontSmall the Sig labels. Dispose releases all four.
        /// </summary>
        private Font _panelFont = new Font("Microsoft Sans Serif", 11, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font _panelFont1 = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Pixel);
        private Font _fontSmall = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Pixel);
        /// <summary>
        /// The 900 by 250 painted background. While it is null, OnPaint draws nothing.
        /// OnHandleCreated builds it the first time, and OnResize disposes it and builds it again.
        /// </summary>
        private Bitmap _panelBuffer = null;
        /// <summary>
        /// Cuts taken from _panelBuffer in generateBG. bIn backs the input Sig LEDs, bOut the
        /// output Sig LEDs, bControl both link controls, and bStatus every usage, rate,
        /// input-source and AES LED. Each bitmap is shared by several controls, so disposeStatics
        /// only detaches them.
        /// </summary>
        private Bitmap bIn, bOut, bControl, bStatus;
        /// <summary>
        /// The block bitmaps are static, so every instance shares the most recently generated set.
        /// </summary>
        private static Bitmap[][] bPanels;
        /// <summary>
        /// createPanelArray allocates the rows and fills them from the named panel fields, indexed
        /// [channel][block]. Dispose sets the array to null, and MDI_Parent and
        /// _onDSPChanBypassChange index it without checking the array itself for null.
        /// </summary>
        private DSPpanel[][] pnls = new DSPpanel[CHANNELS][];
        /// <summary>
        /// generateBG sets this once every block panel of channels 0 to 5 has a message-area
        /// bitmap. While it is false, each generateBG call hands out the LED, link and panel
        /// backgrounds again.
        /// </summary>
        private bool complete = false;
        /// <summary>
        /// Clipboard shared with every block panel through the Clipboard property.
        /// showChannelPopup, onCopyClick and onPasteClick dereference it, so it must be set before
        /// a channel menu opens.
        /// </summary>
        private clipboard _clipboard;
        /// <summary>
        /// Backing field of amp. Most handlers check it for null first. showChannelPopup and the
        /// menu actions do not, so they rely on a device being assigned.
        /// </summary>
        private AmpDSPDevice _amp;
        /// <summary>
        /// Channel the menu acts on: 0 and 1 are the inputs, 2 and 3 the amplifier outputs, 4 and 5
        /// Aux A and Aux B. The channel buttons and OnMouseUp set it just before calling
        /// showChannelPopup, and ld_onLinkClick moves it to the link target.
        /// </summary>
        private int selectedChannel;
        /// <summary>
        /// Target channel picked in the Link submenu, in the same 0 to 5 numbering. onLinkTo stores
        /// it, and ld_onLinkClick reads it after the dialog reports a link group.
        /// </summary>
        private int linkChannel;
        /// <summary>
        /// Form passed on to every block panel and to the mixer through MDI_Parent.
        /// </summary>
        private Form _mdiParent;

        /// <summary>
        /// Channel name boxes, each limited to 20 characters. Their Leave handlers write the text
        /// to the device, and _onNameChange fills them from it.
        /// </summary>
        private TextBox txtInput0;
        private TextBox txtInput1;
        private TextBox txtAmpOutput0;
        private TextBox txtAmpOutput1;
        private TextBox txtXLROutput0;
        private TextBox txtXLROutput1;
        /// <summary>
        /// Named block panels pnlChXBlkY, where X is the channel row and Y the block column. All of
        /// them start with channel and block 0. createPanelArray places each one in pnls[X][Y] and
        /// sets its real indices.
        /// </summary>
        private DSPpanel pnlCh0Blk0;
        private DSPpanel pnlCh0Blk1;
        private DSPpanel pnlCh0Blk2;
        private DSPpanel pnlCh0Blk3;
        private DSPpanel pnlCh0Blk4;
        private DSPpanel pnlCh0Blk5;
        private DSPpanel pnlCh2Blk5;
        private DSPpanel pnlCh2Blk4;
        private DSPpanel pnlCh2Blk3;
        private DSPpanel pnlCh2Blk2;
        private DSPpanel pnlCh2Blk1;
        private DSPpanel pnlCh2Blk0;
        private DSPpanel pnlCh1Blk5;
        private DSPpanel pnlCh1Blk4;
        private DSPpanel pnlCh1Blk3;
        private DSPpanel pnlCh1Blk2;
        private DSPpanel pnlCh1Blk1;
        private DSPpanel pnlCh1Blk0;
        private DSPpanel pnlCh3Blk5;
        private DSPpanel pnlCh3Blk4;
        private DSPpanel pnlCh3Blk3;
        private DSPpanel pnlCh3Blk2;
        private DSPpanel pnlCh3Blk1;
        private DSPpanel pnlCh3Blk0;
        private DSPpanel pnlCh4Blk5;
        private DSPpanel pnlCh4Blk4;
        private DSPpanel pnlCh4Blk3;
        private DSPpanel pnlCh4Blk2;
        private DSPpanel pnlCh4Blk1;
        private DSPpanel pnlCh4Blk0;
        private DSPpanel pnlCh5Blk5;
        private DSPpanel pnlCh5Blk4;
        private DSPpanel pnlCh5Blk3;
        private DSPpanel pnlCh5Blk2;
        private DSPpanel pnlCh5Blk1;
        private DSPpanel pnlCh5Blk0;
        /// <summary>
        /// Mute check boxes drawn as flat buttons. Each CheckedChanged lambda passes a direction
        /// and a device index to onMuteCheckedChanged: inputs 0 and 1, amp outputs 0 and 1, and aux
        /// outputs 2 and 3.
        /// </summary>
        private CheckBox ckMuteIn0;
        private CheckBox ckMuteAmpOut0;
        private CheckBox ckMuteIn1;
        private CheckBox ckMuteAmpOut1;
        private CheckBox ckMuteXLROut0;
        private CheckBox ckMuteXLROut1;
        private DSPpanel pnlCh5Blk6;
        private DSPpanel pnlCh4Blk6;
        private DSPpanel pnlCh3Blk6;
        private DSPpanel pnlCh2Blk6;
        private DSPpanel pnlCh1Blk6;
        private DSPpanel pnlCh0Blk6;
        /// <summary>
        /// Mixer control in the middle column. generateBG measures the left and right boxes from
        /// its bounds and treats its BackgroundImage as the sign that the background has been
        /// built.
        /// </summary>
        private AmpMixerControl ampMixerControl1;
        /// <summary>
        /// Read-only box holding the usage text written by _onCyclesUsedChange. init replaces its
        /// designer colours with the LCD colours.
        /// </summary>
        private TextBox txtUsagePercent;
        private DSPpanel pnlCh2Blk7;
        private DSPpanel pnlCh3Blk7;
        private DSPpanel pnlCh4Blk7;
        private DSPpanel pnlCh5Blk7;
        private DSPpanel pnlCh1Blk7;
        private DSPpanel pnlCh0Blk7;
        /// <summary>
        /// Two link controls beside the amp output rows. Both clicks raise onControlSurfaceSwitch,
        /// and both controls show bControl as their background.
        /// </summary>
        private ControlSurfaceLink controlSurfaceLink1;
        private ControlSurfaceLink controlSurfaceLink2;
        /// <summary>
        /// Three-state AES LED that _onAESChange sets to OFF, ON1 or ON2.
        /// </summary>
        private TriColorLed ledAESLock;
        /// <summary>
        /// Sample-rate LEDs. _onSamplingFreqChange lights the one whose rate equals the device
        /// frequency.
        /// </summary>
        private Led led96k;
        private Led led882k;
        private Led led48k;
        private Led led441k;
        /// <summary>
        /// Input-source LEDs. _onInputSourceChange lights exactly one LED of the pair.
        /// </summary>
        private Led ledDigitalInput;
        private Led ledAnalogInput;
        /// <summary>
        /// ledStatus1 to ledStatus12 and the three-state ledStatus13 form a 13-step usage bar, laid
        /// out left to right 10 pixels apart starting at x = 60.
        /// </summary>
        private Led ledStatus1;
        private Led ledStatus2;
        private Led ledStatus3;
        private Led ledStatus4;
        private Led ledStatus5;
        private Led ledStatus10;
        private Led ledStatus9;
        private Led ledStatus8;
        private Led ledStatus7;
        private Led ledStatus6;
        private Led ledStatus12;
        private Led ledStatus11;
        private TriColorLed ledStatus13;
        /// <summary>
        /// Signal LEDs in the order inputs 0 and 1, then outputs 0 to 3. _onLevelChange sets each
        /// one from its device channel.
        /// </summary>
        private TriColorLed ledSig1;
        private TriColorLed ledSig2;
        private TriColorLed ledSig3;
        private TriColorLed ledSig4;
        private TriColorLed ledSig5;
        private TriColorLed ledSig6;
        /// <summary>
        /// Small channel buttons next to the name boxes. Each MouseUp handler sets selectedChannel
        /// and opens the channel menu at the click point.
        /// </summary>
        private Button btnIn1;
        private Button btnIn2;
        private Button btnOut2;
        private Button btnOut1;
        private Button btnOut4;
        private Button btnOut3;
        /// <summary>
        /// Created in init and added to components, so it is disposed together with them.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Created in init rather than in InitializeComponent. Dispose disposes it, and with it the
        /// ToolTip added to it.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary> ControlSurfaceSwitched Event </summary>
        [Category("Dalvitra")]
        public event delegateUIEvent onControlSurfaceSwitch;

        /// <summary> Constructor </summary>
        public AmpDSPControlSurface()
        {
            // InitializeComponent must run first. init sets colours on txtUsagePercent, and
            // createPanelArray reads the named panel fields, which are null until
            // InitializeComponent creates them.
            InitializeComponent();
            init();
        }

        /********************************************************************* UI *********************************************************************/
        #region --- UI Functions ---
        private void disposeStatics()
        {
            // Only the references are cleared here. The bitmaps are shared by several controls and
            // are not disposed by this method.
            ledSig1.BackgroundImage = null;
            ledSig2.BackgroundImage = null;
            ledSig3.BackgroundImage = null;
            ledSig4.BackgroundImage = null;
            ledSig5.BackgroundImage = null;
            ledSig6.BackgroundImage = null;
            controlSurfaceLink1.BackgroundImage = null;
            controlSurfaceLink2.BackgroundImage = null;
            led441k.BackgroundImage = null;
            led48k.BackgroundImage = null;
            led882k.BackgroundImage = null;
            led96k.BackgroundImage = null;
            ledAESLock.BackgroundImage = null;
            ledAnalogInput.BackgroundImage = null;
            ledDigitalInput.BackgroundImage = null;
            ledStatus1.BackgroundImage = null;
            ledStatus2.BackgroundImage = null;
            ledStatus3.BackgroundImage = null;
            ledStatus4.BackgroundImage = null;
            ledStatus5.BackgroundImage = null;
            ledStatus6.BackgroundImage = null;
            ledStatus7.BackgroundImage = null;
            ledStatus8.BackgroundImage = null;
            ledStatus9.BackgroundImage = null;
            ledStatus10.BackgroundImage = null;
            ledStatus11.BackgroundImage = null;
            ledStatus12.BackgroundImage = null;
            ledStatus13.BackgroundImage = null;

            // Only even channels are visited, so odd channels keep their MsgAreaBitmap reference
            // here.
            for (int i = 0; i < CHANNELS; i += 2)
            {
                for (int j = 0; j < BLOCKS; j++)
                {
                    // Every slot is checked for null, so this also runs when a row was never
                    // filled.
                    if (pnls[i] != null && pnls[i][j] != null)
                        pnls[i][j].MsgAreaBitmap = null;
                }
            }
        }

        /// <summary>
        /// Resources are released only in the disposing branch. The finalizer path goes straight to
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The shared LED and panel bitmaps are detached from the child controls before
                // disposal.
                if (this.BackgroundImage != null)
                    this.BackgroundImage = null;

                // Assigning through the property rather than the field runs the setter, which
                // unsubscribes every device handler and clears the device references in all
                // panels. This must happen before pnls is set to null, because the setter reads
                // pnls.
                amp = null;

                // The pens and fonts are disposed and set to null. generateBG uses them, so it can
                // no longer draw after this point.
                if (myPen != null)
                {
                    myPen.Dispose();
                    myPen = null;
                }

                if (myWhitePen != null)
                {
                    myWhitePen.Dispose();
                    myWhitePen = null;
                }

                if (_font != null)
                {
                    _font.Dispose();
                    _font = null;
                }

                if (_panelFont != null)
                {
                    _panelFont.Dispose();
                    _panelFont = null;
                }

                if (_panelFont1 != null)
                {
                    _panelFont1.Dispose();
                    _panelFont1 = null;
                }

                if (_fontSmall != null)
                {
                    _fontSmall.Dispose();
                    _fontSmall = null;
                }

                // The mixer background is only detached here. OnResize is where it gets disposed.
                ampMixerControl1.BackgroundImage = null;
                // disposeStatics indexes pnls, so it must run before pnls is cleared below.
                disposeStatics();
                // pnls becomes null here, so createPanelArray and the properties that index it
                // cannot be used after disposal.
                pnls = null;

                // Releases the ToolTip that init created in this container.
                if (components != null)
                    components.Dispose();
            }

            // base.Dispose is called in both the disposing and finalizer paths, after the local
            // cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Second stage of construction, run after InitializeComponent. It sets up the component
        /// container, the panel grid, the paint styles, help and the tooltips. It needs no device;
        /// everything device-related waits for amp.
        /// </summary>
        private void init()
        {
            // Must exist before the ToolTip below is created with it.
            components = new System.ComponentModel.Container();

            // These replace the YellowGreen background and Black text set in InitializeComponent.
            txtUsagePercent.BackColor = ImageLibrary.Images.LCD_BACK_COLOR;
            txtUsagePercent.ForeColor = ImageLibrary.Images.LCD_TEXT_COLOR;

            // The grid is filled now, before any handle exists, so the first generateBG call finds
            // every panel it cuts and assigns backgrounds for.
            createPanelArray();

            // Double buffering with all painting in WM_PAINT lets OnPaint draw the whole buffer
            // without a separate background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Applies the styles set above to the control.
            UpdateStyles();


            // The ToolTip is added to components, so disposing the container releases it.
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            // Pressing F1 on this control opens the help file. The provider is held only in this
            // local and not kept in a field.
            HelpProvider hp = new HelpProvider();
            // Help for this control opens the keyword index of the named help file at "DSP Block
            // Screen".
            hp.HelpNamespace = "PSSNEHelp.chm";
            hp.SetHelpKeyword(this, "DSP Block Screen");
            hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            hp.SetShowHelp(this, true);

            // The six channel buttons share two texts, one for inputs and one for outputs,
            // matching the two menus showChannelPopup builds.
            toolTip1.SetToolTip(this.btnIn1, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn2, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnOut1, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut2, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut3, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut4, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.txtAmpOutput0, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtAmpOutput1, "Specify Name for Channel");
            toolTip1.SetToolTip(txtInput0, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput1, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtXLROutput0, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtXLROutput1, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtUsagePercent, "Total amount of available DSP that is currently used in percent");
            toolTip1.SetToolTip(this.ckMuteAmpOut0, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteAmpOut1, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn1, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn0, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteXLROut0, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteXLROut1, "Mute Channel");
            toolTip1.SetToolTip(this.ampMixerControl1, "Click here to access Mixer Parameters");
            
        }

        #region --- UI Layout ---
        /// <summary>
        /// Creates every child control and places it at a fixed pixel position. generateBG cuts
        /// backgrounds at these Locations and OnMouseUp tests right-clicks against the name boxes'
        /// bounds, so moving a control also moves its background cut and its hit area.
        /// </summary>
        private void InitializeComponent()
        {
            txtInput0 = new TextBox();
            txtInput1 = new TextBox();
            txtAmpOutput0 = new TextBox();
            txtAmpOutput1 = new TextBox();
            txtXLROutput0 = new TextBox();
            txtXLROutput1 = new TextBox();
            pnlCh0Blk0 = new DSPpanel();
            pnlCh0Blk1 = new DSPpanel();
            pnlCh0Blk2 = new DSPpanel();
            pnlCh0Blk3 = new DSPpanel();
            pnlCh0Blk4 = new DSPpanel();
            pnlCh0Blk5 = new DSPpanel();
            pnlCh2Blk5 = new DSPpanel();
            pnlCh2Blk4 = new DSPpanel();
            pnlCh2Blk3 = new DSPpanel();
            pnlCh2Blk2 = new DSPpanel();
            pnlCh2Blk1 = new DSPpanel();
            pnlCh2Blk0 = new DSPpanel();
            pnlCh1Blk5 = new DSPpanel();
            pnlCh1Blk4 = new DSPpanel();
            pnlCh1Blk3 = new DSPpanel();
            pnlCh1Blk2 = new DSPpanel();
            pnlCh1Blk1 = new DSPpanel();
            pnlCh1Blk0 = new DSPpanel();
            pnlCh3Blk5 = new DSPpanel();
            pnlCh3Blk4 = new DSPpanel();
            pnlCh3Blk3 = new DSPpanel();
            pnlCh3Blk2 = new DSPpanel();
            pnlCh3Blk1 = new DSPpanel();
            pnlCh3Blk0 = new DSPpanel();
            pnlCh4Blk5 = new DSPpanel();
            pnlCh4Blk4 = new DSPpanel();
            pnlCh4Blk3 = new DSPpanel();
            pnlCh4Blk2 = new DSPpanel();
            pnlCh4Blk1 = new DSPpanel();
            pnlCh4Blk0 = new DSPpanel();
            pnlCh5Blk5 = new DSPpanel();
            pnlCh5Blk4 = new DSPpanel();
            pnlCh5Blk3 = new DSPpanel();
            pnlCh5Blk2 = new DSPpanel();
            pnlCh5Blk1 = new DSPpanel();
            pnlCh5Blk0 = new DSPpanel();
            ckMuteIn0 = new CheckBox();
            ckMuteAmpOut0 = new CheckBox();
            ckMuteIn1 = new CheckBox();
            ckMuteAmpOut1 = new CheckBox();
            ckMuteXLROut0 = new CheckBox();
            ckMuteXLROut1 = new CheckBox();
            pnlCh5Blk6 = new DSPpanel();
            pnlCh4Blk6 = new DSPpanel();
            pnlCh3Blk6 = new DSPpanel();
            pnlCh2Blk6 = new DSPpanel();
            pnlCh1Blk6 = new DSPpanel();
            pnlCh0Blk6 = new DSPpanel();
            ampMixerControl1 = new AmpMixerControl();
            txtUsagePercent = new TextBox();
            pnlCh2Blk7 = new DSPpanel();
            pnlCh3Blk7 = new DSPpanel();
            pnlCh4Blk7 = new DSPpanel();
            pnlCh5Blk7 = new DSPpanel();
            pnlCh1Blk7 = new DSPpanel();
            pnlCh0Blk7 = new DSPpanel();
            controlSurfaceLink1 = new ControlSurfaceLink();
            controlSurfaceLink2 = new ControlSurfaceLink();
            ledAESLock = new TriColorLed();
            led96k = new Led();
            led882k = new Led();
            led48k = new Led();
            led441k = new Led();
            ledDigitalInput = new Led();
            ledAnalogInput = new Led();
            ledStatus1 = new Led();
            ledStatus2 = new Led();
            ledStatus3 = new Led();
            ledStatus4 = new Led();
            ledStatus5 = new Led();
            ledStatus10 = new Led();
            ledStatus9 = new Led();
            ledStatus8 = new Led();
            ledStatus7 = new Led();
            ledStatus6 = new Led();
            ledStatus12 = new Led();
            ledStatus11 = new Led();
            ledStatus13 = new TriColorLed();
            ledSig1 = new TriColorLed();
            ledSig2 = new TriColorLed();
            ledSig3 = new TriColorLed();
            ledSig4 = new TriColorLed();
            ledSig5 = new TriColorLed();
            ledSig6 = new TriColorLed();
            btnIn1 = new Button();
            btnIn2 = new Button();
            btnOut2 = new Button();
            btnOut1 = new Button();
            btnOut4 = new Button();
            btnOut3 = new Button();
            this.SuspendLayout();
            // 
            // txtInput0
            // 
            txtInput0.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtInput0.Location = new Point(22, 48);
            txtInput0.MaxLength = 20;
            txtInput0.Name = "txtInput0";
            txtInput0.Size = new Size(70, 20);
            txtInput0.TabIndex = 0;
            txtInput0.KeyDown += new KeyEventHandler(txtIn0_keyDown);
            txtInput0.Leave += new EventHandler(txtIn0_Leave);
            // 
            // txtInput1
            // 
            txtInput1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtInput1.Location = new Point(22, 80);
            txtInput1.MaxLength = 20;
            txtInput1.Name = "txtInput1";
            txtInput1.Size = new Size(70, 20);
            txtInput1.TabIndex = 2;
            txtInput1.KeyDown += new KeyEventHandler(txtIn1_keyDown);
            txtInput1.Leave += new EventHandler(txtIn1_Leave);
            // 
            // txtAmpOutput0
            // 
            txtAmpOutput0.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtAmpOutput0.Location = new Point(798, 42);
            txtAmpOutput0.MaxLength = 20;
            txtAmpOutput0.Name = "txtAmpOutput0";
            txtAmpOutput0.Size = new Size(70, 20);
            txtAmpOutput0.TabIndex = 3;
            txtAmpOutput0.KeyDown += new KeyEventHandler(txtAmp0_keyDown);
            txtAmpOutput0.Leave += new EventHandler(txtAmp0_Leave);
            // 
            // txtAmpOutput1
            // 
            txtAmpOutput1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtAmpOutput1.Location = new Point(798, 80);
            txtAmpOutput1.MaxLength = 20;
            txtAmpOutput1.Name = "txtAmpOutput1";
            txtAmpOutput1.Size = new Size(70, 20);
            txtAmpOutput1.TabIndex = 4;
            txtAmpOutput1.KeyDown += new KeyEventHandler(txtAmp1_keyDown);
            txtAmpOutput1.Leave += new EventHandler(txtAmp1_Leave);
            // 
            // txtXLROutput0
            // 
            txtXLROutput0.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtXLROutput0.Location = new Point(798, 146);
            txtXLROutput0.MaxLength = 20;
            txtXLROutput0.Name = "txtXLROutput0";
            txtXLROutput0.Size = new Size(70, 20);
            txtXLROutput0.TabIndex = 5;
            txtXLROutput0.KeyDown += new KeyEventHandler(txtXLR0_keyDown);
            txtXLROutput0.Leave += new EventHandler(txtXLR0_Leave);
            // 
            // txtXLROutput1
            // 
            txtXLROutput1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            txtXLROutput1.Location = new Point(798, 184);
            txtXLROutput1.MaxLength = 20;
            txtXLROutput1.Name = "txtXLROutput1";
            txtXLROutput1.Size = new Size(70, 20);
            txtXLROutput1.TabIndex = 6;
            txtXLROutput1.KeyDown += new KeyEventHandler(txtXLR1_keyDown);
            txtXLROutput1.Leave += new EventHandler(txtXLR1_Leave);
            // 
            // pnlCh0Blk0
            // 
            pnlCh0Blk0.access = null;
            pnlCh0Blk0.BackColor = Color.WhiteSmoke;
            pnlCh0Blk0.block = 0;
            pnlCh0Blk0.channel = 0;
            pnlCh0Blk0.Clipboard = null;
            pnlCh0Blk0.Disabled = false;
            pnlCh0Blk0.dsp = null;
            pnlCh0Blk0.dsps = null;
            pnlCh0Blk0.ForeColor = SystemColors.ControlText;
            pnlCh0Blk0.linkManager = null;
            pnlCh0Blk0.Location = new Point(160, 40);
            pnlCh0Blk0.MDI_Parent = null;
            pnlCh0Blk0.MessageBoxColor = Color.Empty;
            pnlCh0Blk0.MsgAreaBitmap = null;
            pnlCh0Blk0.Name = "pnlCh0Blk0";
            pnlCh0Blk0.PhysicalChannel = 0;
            pnlCh0Blk0.RD8C = null;
            pnlCh0Blk0.RemoteLevel = null;
            pnlCh0Blk0.Selected = false;
            pnlCh0Blk0.Size = new Size(30, 34);
            pnlCh0Blk0.TabIndex = 100;
            pnlCh0Blk0.VCAS = null;
            // 
            // pnlCh0Blk1
            // 
            pnlCh0Blk1.access = null;
            pnlCh0Blk1.BackColor = Color.WhiteSmoke;
            pnlCh0Blk1.block = 0;
            pnlCh0Blk1.channel = 0;
            pnlCh0Blk1.Clipboard = null;
            pnlCh0Blk1.Disabled = false;
            pnlCh0Blk1.dsp = null;
            pnlCh0Blk1.dsps = null;
            pnlCh0Blk1.linkManager = null;
            pnlCh0Blk1.Location = new Point(192, 40);
            pnlCh0Blk1.MDI_Parent = null;
            pnlCh0Blk1.MessageBoxColor = Color.Empty;
            pnlCh0Blk1.MsgAreaBitmap = null;
            pnlCh0Blk1.Name = "pnlCh0Blk1";
            pnlCh0Blk1.PhysicalChannel = 0;
            pnlCh0Blk1.RD8C = null;
            pnlCh0Blk1.RemoteLevel = null;
            pnlCh0Blk1.Selected = false;
            pnlCh0Blk1.Size = new Size(30, 34);
            pnlCh0Blk1.TabIndex = 101;
            pnlCh0Blk1.VCAS = null;
            // 
            // pnlCh0Blk2
            // 
            pnlCh0Blk2.access = null;
            pnlCh0Blk2.BackColor = Color.WhiteSmoke;
            pnlCh0Blk2.block = 0;
            pnlCh0Blk2.channel = 0;
            pnlCh0Blk2.Clipboard = null;
            pnlCh0Blk2.Disabled = false;
            pnlCh0Blk2.dsp = null;
            pnlCh0Blk2.dsps = null;
            pnlCh0Blk2.linkManager = null;
            pnlCh0Blk2.Location = new Point(224, 40);
            pnlCh0Blk2.MDI_Parent = null;
            pnlCh0Blk2.MessageBoxColor = Color.Empty;
            pnlCh0Blk2.MsgAreaBitmap = null;
            pnlCh0Blk2.Name = "pnlCh0Blk2";
            pnlCh0Blk2.PhysicalChannel = 0;
            pnlCh0Blk2.RD8C = null;
            pnlCh0Blk2.RemoteLevel = null;
            pnlCh0Blk2.Selected = false;
            pnlCh0Blk2.Size = new Size(30, 34);
            pnlCh0Blk2.TabIndex = 102;
            pnlCh0Blk2.VCAS = null;
            // 
            // pnlCh0Blk3
            // 
            pnlCh0Blk3.access = null;
            pnlCh0Blk3.BackColor = Color.WhiteSmoke;
            pnlCh0Blk3.block = 0;
            pnlCh0Blk3.channel = 0;
            pnlCh0Blk3.Clipboard = null;
            pnlCh0Blk3.Disabled = false;
            pnlCh0Blk3.dsp = null;
            pnlCh0Blk3.dsps = null;
            pnlCh0Blk3.linkManager = null;
            pnlCh0Blk3.Location = new Point(256, 40);
            pnlCh0Blk3.MDI_Parent = null;
            pnlCh0Blk3.MessageBoxColor = Color.Empty;
            pnlCh0Blk3.MsgAreaBitmap = null;
            pnlCh0Blk3.Name = "pnlCh0Blk3";
            pnlCh0Blk3.PhysicalChannel = 0;
            pnlCh0Blk3.RD8C = null;
            pnlCh0Blk3.RemoteLevel = null;
            pnlCh0Blk3.Selected = false;
            pnlCh0Blk3.Size = new Size(30, 34);
            pnlCh0Blk3.TabIndex = 103;
            pnlCh0Blk3.VCAS = null;
            // 
            // pnlCh0Blk4
            // 
            pnlCh0Blk4.access = null;
            pnlCh0Blk4.BackColor = Color.WhiteSmoke;
            pnlCh0Blk4.block = 0;
            pnlCh0Blk4.channel = 0;
            pnlCh0Blk4.Clipboard = null;
            pnlCh0Blk4.Disabled = false;
            pnlCh0Blk4.dsp = null;
            pnlCh0Blk4.dsps = null;
            pnlCh0Blk4.linkManager = null;
            pnlCh0Blk4.Location = new Point(288, 40);
            pnlCh0Blk4.MDI_Parent = null;
            pnlCh0Blk4.MessageBoxColor = Color.Empty;
            pnlCh0Blk4.MsgAreaBitmap = null;
            pnlCh0Blk4.Name = "pnlCh0Blk4";
            pnlCh0Blk4.PhysicalChannel = 0;
            pnlCh0Blk4.RD8C = null;
            pnlCh0Blk4.RemoteLevel = null;
            pnlCh0Blk4.Selected = false;
            pnlCh0Blk4.Size = new Size(30, 34);
            pnlCh0Blk4.TabIndex = 104;
            pnlCh0Blk4.VCAS = null;
            // 
            // pnlCh0Blk5
            // 
            pnlCh0Blk5.access = null;
            pnlCh0Blk5.BackColor = Color.WhiteSmoke;
            pnlCh0Blk5.block = 0;
            pnlCh0Blk5.channel = 0;
            pnlCh0Blk5.Clipboard = null;
            pnlCh0Blk5.Disabled = false;
            pnlCh0Blk5.dsp = null;
            pnlCh0Blk5.dsps = null;
            pnlCh0Blk5.linkManager = null;
            pnlCh0Blk5.Location = new Point(320, 40);
            pnlCh0Blk5.MDI_Parent = null;
            pnlCh0Blk5.MessageBoxColor = Color.Empty;
            pnlCh0Blk5.MsgAreaBitmap = null;
            pnlCh0Blk5.Name = "pnlCh0Blk5";
            pnlCh0Blk5.PhysicalChannel = 0;
            pnlCh0Blk5.RD8C = null;
            pnlCh0Blk5.RemoteLevel = null;
            pnlCh0Blk5.Selected = false;
            pnlCh0Blk5.Size = new Size(30, 34);
            pnlCh0Blk5.TabIndex = 105;
            pnlCh0Blk5.VCAS = null;
            // 
            // pnlCh2Blk5
            // 
            pnlCh2Blk5.access = null;
            pnlCh2Blk5.BackColor = Color.WhiteSmoke;
            pnlCh2Blk5.block = 0;
            pnlCh2Blk5.channel = 0;
            pnlCh2Blk5.Clipboard = null;
            pnlCh2Blk5.Disabled = false;
            pnlCh2Blk5.dsp = null;
            pnlCh2Blk5.dsps = null;
            pnlCh2Blk5.linkManager = null;
            pnlCh2Blk5.Location = new Point(622, 40);
            pnlCh2Blk5.MDI_Parent = null;
            pnlCh2Blk5.MessageBoxColor = Color.Empty;
            pnlCh2Blk5.MsgAreaBitmap = null;
            pnlCh2Blk5.Name = "pnlCh2Blk5";
            pnlCh2Blk5.PhysicalChannel = 0;
            pnlCh2Blk5.RD8C = null;
            pnlCh2Blk5.RemoteLevel = null;
            pnlCh2Blk5.Selected = false;
            pnlCh2Blk5.Size = new Size(30, 34);
            pnlCh2Blk5.TabIndex = 106;
            pnlCh2Blk5.VCAS = null;
            // 
            // pnlCh2Blk4
            // 
            pnlCh2Blk4.access = null;
            pnlCh2Blk4.BackColor = Color.WhiteSmoke;
            pnlCh2Blk4.block = 0;
            pnlCh2Blk4.channel = 0;
            pnlCh2Blk4.Clipboard = null;
            pnlCh2Blk4.Disabled = false;
            pnlCh2Blk4.dsp = null;
            pnlCh2Blk4.dsps = null;
            pnlCh2Blk4.linkManager = null;
            pnlCh2Blk4.Location = new Point(590, 40);
            pnlCh2Blk4.MDI_Parent = null;
            pnlCh2Blk4.MessageBoxColor = Color.Empty;
            pnlCh2Blk4.MsgAreaBitmap = null;
            pnlCh2Blk4.Name = "pnlCh2Blk4";
            pnlCh2Blk4.PhysicalChannel = 0;
            pnlCh2Blk4.RD8C = null;
            pnlCh2Blk4.RemoteLevel = null;
            pnlCh2Blk4.Selected = false;
            pnlCh2Blk4.Size = new Size(30, 34);
            pnlCh2Blk4.TabIndex = 107;
            pnlCh2Blk4.VCAS = null;
            // 
            // pnlCh2Blk3
            // 
            pnlCh2Blk3.access = null;
            pnlCh2Blk3.BackColor = Color.WhiteSmoke;
            pnlCh2Blk3.block = 0;
            pnlCh2Blk3.channel = 0;
            pnlCh2Blk3.Clipboard = null;
            pnlCh2Blk3.Disabled = false;
            pnlCh2Blk3.dsp = null;
            pnlCh2Blk3.dsps = null;
            pnlCh2Blk3.linkManager = null;
            pnlCh2Blk3.Location = new Point(558, 40);
            pnlCh2Blk3.MDI_Parent = null;
            pnlCh2Blk3.MessageBoxColor = Color.Empty;
            pnlCh2Blk3.MsgAreaBitmap = null;
            pnlCh2Blk3.Name = "pnlCh2Blk3";
            pnlCh2Blk3.PhysicalChannel = 0;
            pnlCh2Blk3.RD8C = null;
            pnlCh2Blk3.RemoteLevel = null;
            pnlCh2Blk3.Selected = false;
            pnlCh2Blk3.Size = new Size(30, 34);
            pnlCh2Blk3.TabIndex = 108;
            pnlCh2Blk3.VCAS = null;
            // 
            // pnlCh2Blk2
            // 
            pnlCh2Blk2.access = null;
            pnlCh2Blk2.BackColor = Color.WhiteSmoke;
            pnlCh2Blk2.block = 0;
            pnlCh2Blk2.channel = 0;
            pnlCh2Blk2.Clipboard = null;
            pnlCh2Blk2.Disabled = false;
            pnlCh2Blk2.dsp = null;
            pnlCh2Blk2.dsps = null;
            pnlCh2Blk2.linkManager = null;
            pnlCh2Blk2.Location = new Point(526, 40);
            pnlCh2Blk2.MDI_Parent = null;
            pnlCh2Blk2.MessageBoxColor = Color.Empty;
            pnlCh2Blk2.MsgAreaBitmap = null;
            pnlCh2Blk2.Name = "pnlCh2Blk2";
            pnlCh2Blk2.PhysicalChannel = 0;
            pnlCh2Blk2.RD8C = null;
            pnlCh2Blk2.RemoteLevel = null;
            pnlCh2Blk2.Selected = false;
            pnlCh2Blk2.Size = new Size(30, 34);
            pnlCh2Blk2.TabIndex = 109;
            pnlCh2Blk2.VCAS = null;
            // 
            // pnlCh2Blk1
            // 
            pnlCh2Blk1.access = null;
            pnlCh2Blk1.BackColor = Color.WhiteSmoke;
            pnlCh2Blk1.block = 0;
            pnlCh2Blk1.channel = 0;
            pnlCh2Blk1.Clipboard = null;
            pnlCh2Blk1.Disabled = false;
            pnlCh2Blk1.dsp = null;
            pnlCh2Blk1.dsps = null;
            pnlCh2Blk1.linkManager = null;
            pnlCh2Blk1.Location = new Point(494, 40);
            pnlCh2Blk1.MDI_Parent = null;
            pnlCh2Blk1.MessageBoxColor = Color.Empty;
            pnlCh2Blk1.MsgAreaBitmap = null;
            pnlCh2Blk1.Name = "pnlCh2Blk1";
            pnlCh2Blk1.PhysicalChannel = 0;
            pnlCh2Blk1.RD8C = null;
            pnlCh2Blk1.RemoteLevel = null;
            pnlCh2Blk1.Selected = false;
            pnlCh2Blk1.Size = new Size(30, 34);
            pnlCh2Blk1.TabIndex = 110;
            pnlCh2Blk1.VCAS = null;
            // 
            // pnlCh2Blk0
            // 
            pnlCh2Blk0.access = null;
            pnlCh2Blk0.BackColor = Color.WhiteSmoke;
            pnlCh2Blk0.block = 0;
            pnlCh2Blk0.channel = 0;
            pnlCh2Blk0.Clipboard = null;
            pnlCh2Blk0.Disabled = false;
            pnlCh2Blk0.dsp = null;
            pnlCh2Blk0.dsps = null;
            pnlCh2Blk0.linkManager = null;
            pnlCh2Blk0.Location = new Point(462, 40);
            pnlCh2Blk0.MDI_Parent = null;
            pnlCh2Blk0.MessageBoxColor = Color.Empty;
            pnlCh2Blk0.MsgAreaBitmap = null;
            pnlCh2Blk0.Name = "pnlCh2Blk0";
            pnlCh2Blk0.PhysicalChannel = 0;
            pnlCh2Blk0.RD8C = null;
            pnlCh2Blk0.RemoteLevel = null;
            pnlCh2Blk0.Selected = false;
            pnlCh2Blk0.Size = new Size(30, 34);
            pnlCh2Blk0.TabIndex = 111;
            pnlCh2Blk0.VCAS = null;
            // 
            // pnlCh1Blk5
            // 
            pnlCh1Blk5.access = null;
            pnlCh1Blk5.BackColor = Color.WhiteSmoke;
            pnlCh1Blk5.block = 0;
            pnlCh1Blk5.channel = 0;
            pnlCh1Blk5.Clipboard = null;
            pnlCh1Blk5.Disabled = false;
            pnlCh1Blk5.dsp = null;
            pnlCh1Blk5.dsps = null;
            pnlCh1Blk5.linkManager = null;
            pnlCh1Blk5.Location = new Point(320, 80);
            pnlCh1Blk5.MDI_Parent = null;
            pnlCh1Blk5.MessageBoxColor = Color.Empty;
            pnlCh1Blk5.MsgAreaBitmap = null;
            pnlCh1Blk5.Name = "pnlCh1Blk5";
            pnlCh1Blk5.PhysicalChannel = 0;
            pnlCh1Blk5.RD8C = null;
            pnlCh1Blk5.RemoteLevel = null;
            pnlCh1Blk5.Selected = false;
            pnlCh1Blk5.Size = new Size(30, 34);
            pnlCh1Blk5.TabIndex = 118;
            pnlCh1Blk5.VCAS = null;
            // 
            // pnlCh1Blk4
            // 
            pnlCh1Blk4.access = null;
            pnlCh1Blk4.BackColor = Color.WhiteSmoke;
            pnlCh1Blk4.block = 0;
            pnlCh1Blk4.channel = 0;
            pnlCh1Blk4.Clipboard = null;
            pnlCh1Blk4.Disabled = false;
            pnlCh1Blk4.dsp = null;
            pnlCh1Blk4.dsps = null;
            pnlCh1Blk4.linkManager = null;
            pnlCh1Blk4.Location = new Point(288, 80);
            pnlCh1Blk4.MDI_Parent = null;
            pnlCh1Blk4.MessageBoxColor = Color.Empty;
            pnlCh1Blk4.MsgAreaBitmap = null;
            pnlCh1Blk4.Name = "pnlCh1Blk4";
            pnlCh1Blk4.PhysicalChannel = 0;
            pnlCh1Blk4.RD8C = null;
            pnlCh1Blk4.RemoteLevel = null;
            pnlCh1Blk4.Selected = false;
            pnlCh1Blk4.Size = new Size(30, 34);
            pnlCh1Blk4.TabIndex = 117;
            pnlCh1Blk4.VCAS = null;
            // 
            // pnlCh1Blk3
            // 
            pnlCh1Blk3.access = null;
            pnlCh1Blk3.BackColor = Color.WhiteSmoke;
            pnlCh1Blk3.block = 0;
            pnlCh1Blk3.channel = 0;
            pnlCh1Blk3.Clipboard = null;
            pnlCh1Blk3.Disabled = false;
            pnlCh1Blk3.dsp = null;
            pnlCh1Blk3.dsps = null;
            pnlCh1Blk3.linkManager = null;
            pnlCh1Blk3.Location = new Point(256, 80);
            pnlCh1Blk3.MDI_Parent = null;
            pnlCh1Blk3.MessageBoxColor = Color.Empty;
            pnlCh1Blk3.MsgAreaBitmap = null;
            pnlCh1Blk3.Name = "pnlCh1Blk3";
            pnlCh1Blk3.PhysicalChannel = 0;
            pnlCh1Blk3.RD8C = null;
            pnlCh1Blk3.RemoteLevel = null;
            pnlCh1Blk3.Selected = false;
            pnlCh1Blk3.Size = new Size(30, 34);
            pnlCh1Blk3.TabIndex = 116;
            pnlCh1Blk3.VCAS = null;
            // 
            // pnlCh1Blk2
            // 
            pnlCh1Blk2.access = null;
            pnlCh1Blk2.BackColor = Color.WhiteSmoke;
            pnlCh1Blk2.block = 0;
            pnlCh1Blk2.channel = 0;
            pnlCh1Blk2.Clipboard = null;
            pnlCh1Blk2.Disabled = false;
            pnlCh1Blk2.dsp = null;
            pnlCh1Blk2.dsps = null;
            pnlCh1Blk2.linkManager = null;
            pnlCh1Blk2.Location = new Point(224, 80);
            pnlCh1Blk2.MDI_Parent = null;
            pnlCh1Blk2.MessageBoxColor = Color.Empty;
            pnlCh1Blk2.MsgAreaBitmap = null;
            pnlCh1Blk2.Name = "pnlCh1Blk2";
            pnlCh1Blk2.PhysicalChannel = 0;
            pnlCh1Blk2.RD8C = null;
            pnlCh1Blk2.RemoteLevel = null;
            pnlCh1Blk2.Selected = false;
            pnlCh1Blk2.Size = new Size(30, 34);
            pnlCh1Blk2.TabIndex = 115;
            pnlCh1Blk2.VCAS = null;
            // 
            // pnlCh1Blk1
            // 
            pnlCh1Blk1.access = null;
            pnlCh1Blk1.BackColor = Color.WhiteSmoke;
            pnlCh1Blk1.block = 0;
            pnlCh1Blk1.channel = 0;
            pnlCh1Blk1.Clipboard = null;
            pnlCh1Blk1.Disabled = false;
            pnlCh1Blk1.dsp = null;
            pnlCh1Blk1.dsps = null;
            pnlCh1Blk1.linkManager = null;
            pnlCh1Blk1.Location = new Point(192, 80);
            pnlCh1Blk1.MDI_Parent = null;
            pnlCh1Blk1.MessageBoxColor = Color.Empty;
            pnlCh1Blk1.MsgAreaBitmap = null;
            pnlCh1Blk1.Name = "pnlCh1Blk1";
            pnlCh1Blk1.PhysicalChannel = 0;
            pnlCh1Blk1.RD8C = null;
            pnlCh1Blk1.RemoteLevel = null;
            pnlCh1Blk1.Selected = false;
            pnlCh1Blk1.Size = new Size(30, 34);
            pnlCh1Blk1.TabIndex = 114;
            pnlCh1Blk1.VCAS = null;
            // 
            // pnlCh1Blk0
            // 
            pnlCh1Blk0.access = null;
            pnlCh1Blk0.BackColor = Color.WhiteSmoke;
            pnlCh1Blk0.block = 0;
            pnlCh1Blk0.channel = 0;
            pnlCh1Blk0.Clipboard = null;
            pnlCh1Blk0.Disabled = false;
            pnlCh1Blk0.dsp = null;
            pnlCh1Blk0.dsps = null;
            pnlCh1Blk0.linkManager = null;
            pnlCh1Blk0.Location = new Point(160, 80);
            pnlCh1Blk0.MDI_Parent = null;
            pnlCh1Blk0.MessageBoxColor = Color.Empty;
            pnlCh1Blk0.MsgAreaBitmap = null;
            pnlCh1Blk0.Name = "pnlCh1Blk0";
            pnlCh1Blk0.PhysicalChannel = 0;
            pnlCh1Blk0.RD8C = null;
            pnlCh1Blk0.RemoteLevel = null;
            pnlCh1Blk0.Selected = false;
            pnlCh1Blk0.Size = new Size(30, 34);
            pnlCh1Blk0.TabIndex = 113;
            pnlCh1Blk0.VCAS = null;
            // 
            // pnlCh3Blk5
            // 
            pnlCh3Blk5.access = null;
            pnlCh3Blk5.BackColor = Color.WhiteSmoke;
            pnlCh3Blk5.block = 0;
            pnlCh3Blk5.channel = 0;
            pnlCh3Blk5.Clipboard = null;
            pnlCh3Blk5.Disabled = false;
            pnlCh3Blk5.dsp = null;
            pnlCh3Blk5.dsps = null;
            pnlCh3Blk5.linkManager = null;
            pnlCh3Blk5.Location = new Point(622, 78);
            pnlCh3Blk5.MDI_Parent = null;
            pnlCh3Blk5.MessageBoxColor = Color.Empty;
            pnlCh3Blk5.MsgAreaBitmap = null;
            pnlCh3Blk5.Name = "pnlCh3Blk5";
            pnlCh3Blk5.PhysicalChannel = 0;
            pnlCh3Blk5.RD8C = null;
            pnlCh3Blk5.RemoteLevel = null;
            pnlCh3Blk5.Selected = false;
            pnlCh3Blk5.Size = new Size(30, 34);
            pnlCh3Blk5.TabIndex = 124;
            pnlCh3Blk5.VCAS = null;
            // 
            // pnlCh3Blk4
            // 
            pnlCh3Blk4.access = null;
            pnlCh3Blk4.BackColor = Color.WhiteSmoke;
            pnlCh3Blk4.block = 0;
            pnlCh3Blk4.channel = 0;
            pnlCh3Blk4.Clipboard = null;
            pnlCh3Blk4.Disabled = false;
            pnlCh3Blk4.dsp = null;
            pnlCh3Blk4.dsps = null;
            pnlCh3Blk4.linkManager = null;
            pnlCh3Blk4.Location = new Point(590, 78);
            pnlCh3Blk4.MDI_Parent = null;
            pnlCh3Blk4.MessageBoxColor = Color.Empty;
            pnlCh3Blk4.MsgAreaBitmap = null;
            pnlCh3Blk4.Name = "pnlCh3Blk4";
            pnlCh3Blk4.PhysicalChannel = 0;
            pnlCh3Blk4.RD8C = null;
            pnlCh3Blk4.RemoteLevel = null;
            pnlCh3Blk4.Selected = false;
            pnlCh3Blk4.Size = new Size(30, 34);
            pnlCh3Blk4.TabIndex = 123;
            pnlCh3Blk4.VCAS = null;
            // 
            // pnlCh3Blk3
            // 
            pnlCh3Blk3.access = null;
            pnlCh3Blk3.BackColor = Color.WhiteSmoke;
            pnlCh3Blk3.block = 0;
            pnlCh3Blk3.channel = 0;
            pnlCh3Blk3.Clipboard = null;
            pnlCh3Blk3.Disabled = false;
            pnlCh3Blk3.dsp = null;
            pnlCh3Blk3.dsps = null;
            pnlCh3Blk3.linkManager = null;
            pnlCh3Blk3.Location = new Point(558, 78);
            pnlCh3Blk3.MDI_Parent = null;
            pnlCh3Blk3.MessageBoxColor = Color.Empty;
            pnlCh3Blk3.MsgAreaBitmap = null;
            pnlCh3Blk3.Name = "pnlCh3Blk3";
            pnlCh3Blk3.PhysicalChannel = 0;
            pnlCh3Blk3.RD8C = null;
            pnlCh3Blk3.RemoteLevel = null;
            pnlCh3Blk3.Selected = false;
            pnlCh3Blk3.Size = new Size(30, 34);
            pnlCh3Blk3.TabIndex = 122;
            pnlCh3Blk3.VCAS = null;
            // 
            // pnlCh3Blk2
            // 
            pnlCh3Blk2.access = null;
            pnlCh3Blk2.BackColor = Color.WhiteSmoke;
            pnlCh3Blk2.block = 0;
            pnlCh3Blk2.channel = 0;
            pnlCh3Blk2.Clipboard = null;
            pnlCh3Blk2.Disabled = false;
            pnlCh3Blk2.dsp = null;
            pnlCh3Blk2.dsps = null;
            pnlCh3Blk2.linkManager = null;
            pnlCh3Blk2.Location = new Point(526, 78);
            pnlCh3Blk2.MDI_Parent = null;
            pnlCh3Blk2.MessageBoxColor = Color.Empty;
            pnlCh3Blk2.MsgAreaBitmap = null;
            pnlCh3Blk2.Name = "pnlCh3Blk2";
            pnlCh3Blk2.PhysicalChannel = 0;
            pnlCh3Blk2.RD8C = null;
            pnlCh3Blk2.RemoteLevel = null;
            pnlCh3Blk2.Selected = false;
            pnlCh3Blk2.Size = new Size(30, 34);
            pnlCh3Blk2.TabIndex = 121;
            pnlCh3Blk2.VCAS = null;
            // 
            // pnlCh3Blk1
            // 
            pnlCh3Blk1.access = null;
            pnlCh3Blk1.BackColor = Color.WhiteSmoke;
            pnlCh3Blk1.block = 0;
            pnlCh3Blk1.channel = 0;
            pnlCh3Blk1.Clipboard = null;
            pnlCh3Blk1.Disabled = false;
            pnlCh3Blk1.dsp = null;
            pnlCh3Blk1.dsps = null;
            pnlCh3Blk1.linkManager = null;
            pnlCh3Blk1.Location = new Point(494, 78);
            pnlCh3Blk1.MDI_Parent = null;
            pnlCh3Blk1.MessageBoxColor = Color.Empty;
            pnlCh3Blk1.MsgAreaBitmap = null;
            pnlCh3Blk1.Name = "pnlCh3Blk1";
            pnlCh3Blk1.PhysicalChannel = 0;
            pnlCh3Blk1.RD8C = null;
            pnlCh3Blk1.RemoteLevel = null;
            pnlCh3Blk1.Selected = false;
            pnlCh3Blk1.Size = new Size(30, 34);
            pnlCh3Blk1.TabIndex = 120;
            pnlCh3Blk1.VCAS = null;
            // 
            // pnlCh3Blk0
            // 
            pnlCh3Blk0.access = null;
            pnlCh3Blk0.BackColor = Color.WhiteSmoke;
            pnlCh3Blk0.block = 0;
            pnlCh3Blk0.channel = 0;
            pnlCh3Blk0.Clipboard = null;
            pnlCh3Blk0.Disabled = false;
            pnlCh3Blk0.dsp = null;
            pnlCh3Blk0.dsps = null;
            pnlCh3Blk0.linkManager = null;
            pnlCh3Blk0.Location = new Point(462, 78);
            pnlCh3Blk0.MDI_Parent = null;
            pnlCh3Blk0.MessageBoxColor = Color.Empty;
            pnlCh3Blk0.MsgAreaBitmap = null;
            pnlCh3Blk0.Name = "pnlCh3Blk0";
            pnlCh3Blk0.PhysicalChannel = 0;
            pnlCh3Blk0.RD8C = null;
            pnlCh3Blk0.RemoteLevel = null;
            pnlCh3Blk0.Selected = false;
            pnlCh3Blk0.Size = new Size(30, 34);
            pnlCh3Blk0.TabIndex = 119;
            pnlCh3Blk0.VCAS = null;
            // 
            // pnlCh4Blk5
            // 
            pnlCh4Blk5.access = null;
            pnlCh4Blk5.BackColor = Color.WhiteSmoke;
            pnlCh4Blk5.block = 0;
            pnlCh4Blk5.channel = 0;
            pnlCh4Blk5.Clipboard = null;
            pnlCh4Blk5.Disabled = false;
            pnlCh4Blk5.dsp = null;
            pnlCh4Blk5.dsps = null;
            pnlCh4Blk5.linkManager = null;
            pnlCh4Blk5.Location = new Point(622, 144);
            pnlCh4Blk5.MDI_Parent = null;
            pnlCh4Blk5.MessageBoxColor = Color.Empty;
            pnlCh4Blk5.MsgAreaBitmap = null;
            pnlCh4Blk5.Name = "pnlCh4Blk5";
            pnlCh4Blk5.PhysicalChannel = 0;
            pnlCh4Blk5.RD8C = null;
            pnlCh4Blk5.RemoteLevel = null;
            pnlCh4Blk5.Selected = false;
            pnlCh4Blk5.Size = new Size(30, 34);
            pnlCh4Blk5.TabIndex = 130;
            pnlCh4Blk5.VCAS = null;
            // 
            // pnlCh4Blk4
            // 
            pnlCh4Blk4.access = null;
            pnlCh4Blk4.BackColor = Color.WhiteSmoke;
            pnlCh4Blk4.block = 0;
            pnlCh4Blk4.channel = 0;
            pnlCh4Blk4.Clipboard = null;
            pnlCh4Blk4.Disabled = false;
            pnlCh4Blk4.dsp = null;
            pnlCh4Blk4.dsps = null;
            pnlCh4Blk4.linkManager = null;
            pnlCh4Blk4.Location = new Point(590, 144);
            pnlCh4Blk4.MDI_Parent = null;
            pnlCh4Blk4.MessageBoxColor = Color.Empty;
            pnlCh4Blk4.MsgAreaBitmap = null;
            pnlCh4Blk4.Name = "pnlCh4Blk4";
            pnlCh4Blk4.PhysicalChannel = 0;
            pnlCh4Blk4.RD8C = null;
            pnlCh4Blk4.RemoteLevel = null;
            pnlCh4Blk4.Selected = false;
            pnlCh4Blk4.Size = new Size(30, 34);
            pnlCh4Blk4.TabIndex = 129;
            pnlCh4Blk4.VCAS = null;
            // 
            // pnlCh4Blk3
            // 
            pnlCh4Blk3.access = null;
            pnlCh4Blk3.BackColor = Color.WhiteSmoke;
            pnlCh4Blk3.block = 0;
            pnlCh4Blk3.channel = 0;
            pnlCh4Blk3.Clipboard = null;
            pnlCh4Blk3.Disabled = false;
            pnlCh4Blk3.dsp = null;
            pnlCh4Blk3.dsps = null;
            pnlCh4Blk3.linkManager = null;
            pnlCh4Blk3.Location = new Point(558, 144);
            pnlCh4Blk3.MDI_Parent = null;
            pnlCh4Blk3.MessageBoxColor = Color.Empty;
            pnlCh4Blk3.MsgAreaBitmap = null;
            pnlCh4Blk3.Name = "pnlCh4Blk3";
            pnlCh4Blk3.PhysicalChannel = 0;
            pnlCh4Blk3.RD8C = null;
            pnlCh4Blk3.RemoteLevel = null;
            pnlCh4Blk3.Selected = false;
            pnlCh4Blk3.Size = new Size(30, 34);
            pnlCh4Blk3.TabIndex = 128;
            pnlCh4Blk3.VCAS = null;
            // 
            // pnlCh4Blk2
            // 
            pnlCh4Blk2.access = null;
            pnlCh4Blk2.BackColor = Color.WhiteSmoke;
            pnlCh4Blk2.block = 0;
            pnlCh4Blk2.channel = 0;
            pnlCh4Blk2.Clipboard = null;
            pnlCh4Blk2.Disabled = false;
            pnlCh4Blk2.dsp = null;
            pnlCh4Blk2.dsps = null;
            pnlCh4Blk2.linkManager = null;
            pnlCh4Blk2.Location = new Point(526, 144);
            pnlCh4Blk2.MDI_Parent = null;
            pnlCh4Blk2.MessageBoxColor = Color.Empty;
            pnlCh4Blk2.MsgAreaBitmap = null;
            pnlCh4Blk2.Name = "pnlCh4Blk2";
            pnlCh4Blk2.PhysicalChannel = 0;
            pnlCh4Blk2.RD8C = null;
            pnlCh4Blk2.RemoteLevel = null;
            pnlCh4Blk2.Selected = false;
            pnlCh4Blk2.Size = new Size(30, 34);
            pnlCh4Blk2.TabIndex = 127;
            pnlCh4Blk2.VCAS = null;
            // 
            // pnlCh4Blk1
            // 
            pnlCh4Blk1.access = null;
            pnlCh4Blk1.BackColor = Color.WhiteSmoke;
            pnlCh4Blk1.block = 0;
            pnlCh4Blk1.channel = 0;
            pnlCh4Blk1.Clipboard = null;
            pnlCh4Blk1.Disabled = false;
            pnlCh4Blk1.dsp = null;
            pnlCh4Blk1.dsps = null;
            pnlCh4Blk1.linkManager = null;
            pnlCh4Blk1.Location = new Point(494, 144);
            pnlCh4Blk1.MDI_Parent = null;
            pnlCh4Blk1.MessageBoxColor = Color.Empty;
            pnlCh4Blk1.MsgAreaBitmap = null;
            pnlCh4Blk1.Name = "pnlCh4Blk1";
            pnlCh4Blk1.PhysicalChannel = 0;
            pnlCh4Blk1.RD8C = null;
            pnlCh4Blk1.RemoteLevel = null;
            pnlCh4Blk1.Selected = false;
            pnlCh4Blk1.Size = new Size(30, 34);
            pnlCh4Blk1.TabIndex = 126;
            pnlCh4Blk1.VCAS = null;
            // 
            // pnlCh4Blk0
            // 
            pnlCh4Blk0.access = null;
            pnlCh4Blk0.BackColor = Color.WhiteSmoke;
            pnlCh4Blk0.block = 0;
            pnlCh4Blk0.channel = 0;
            pnlCh4Blk0.Clipboard = null;
            pnlCh4Blk0.Disabled = false;
            pnlCh4Blk0.dsp = null;
            pnlCh4Blk0.dsps = null;
            pnlCh4Blk0.linkManager = null;
            pnlCh4Blk0.Location = new Point(462, 144);
            pnlCh4Blk0.MDI_Parent = null;
            pnlCh4Blk0.MessageBoxColor = Color.Empty;
            pnlCh4Blk0.MsgAreaBitmap = null;
            pnlCh4Blk0.Name = "pnlCh4Blk0";
            pnlCh4Blk0.PhysicalChannel = 0;
            pnlCh4Blk0.RD8C = null;
            pnlCh4Blk0.RemoteLevel = null;
            pnlCh4Blk0.Selected = false;
            pnlCh4Blk0.Size = new Size(30, 34);
            pnlCh4Blk0.TabIndex = 125;
            pnlCh4Blk0.VCAS = null;
            // 
            // pnlCh5Blk5
            // 
            pnlCh5Blk5.access = null;
            pnlCh5Blk5.BackColor = Color.WhiteSmoke;
            pnlCh5Blk5.block = 0;
            pnlCh5Blk5.channel = 0;
            pnlCh5Blk5.Clipboard = null;
            pnlCh5Blk5.Disabled = false;
            pnlCh5Blk5.dsp = null;
            pnlCh5Blk5.dsps = null;
            pnlCh5Blk5.linkManager = null;
            pnlCh5Blk5.Location = new Point(622, 182);
            pnlCh5Blk5.MDI_Parent = null;
            pnlCh5Blk5.MessageBoxColor = Color.Empty;
            pnlCh5Blk5.MsgAreaBitmap = null;
            pnlCh5Blk5.Name = "pnlCh5Blk5";
            pnlCh5Blk5.PhysicalChannel = 0;
            pnlCh5Blk5.RD8C = null;
            pnlCh5Blk5.RemoteLevel = null;
            pnlCh5Blk5.Selected = false;
            pnlCh5Blk5.Size = new Size(30, 34);
            pnlCh5Blk5.TabIndex = 136;
            pnlCh5Blk5.VCAS = null;
            // 
            // pnlCh5Blk4
            // 
            pnlCh5Blk4.access = null;
            pnlCh5Blk4.BackColor = Color.WhiteSmoke;
            pnlCh5Blk4.block = 0;
            pnlCh5Blk4.channel = 0;
            pnlCh5Blk4.Clipboard = null;
            pnlCh5Blk4.Disabled = false;
            pnlCh5Blk4.dsp = null;
            pnlCh5Blk4.dsps = null;
            pnlCh5Blk4.linkManager = null;
            pnlCh5Blk4.Location = new Point(590, 182);
            pnlCh5Blk4.MDI_Parent = null;
            pnlCh5Blk4.MessageBoxColor = Color.Empty;
            pnlCh5Blk4.MsgAreaBitmap = null;
            pnlCh5Blk4.Name = "pnlCh5Blk4";
            pnlCh5Blk4.PhysicalChannel = 0;
            pnlCh5Blk4.RD8C = null;
            pnlCh5Blk4.RemoteLevel = null;
            pnlCh5Blk4.Selected = false;
            pnlCh5Blk4.Size = new Size(30, 34);
            pnlCh5Blk4.TabIndex = 135;
            pnlCh5Blk4.VCAS = null;
            // 
            // pnlCh5Blk3
            // 
            pnlCh5Blk3.access = null;
            pnlCh5Blk3.BackColor = Color.WhiteSmoke;
            pnlCh5Blk3.block = 0;
            pnlCh5Blk3.channel = 0;
            pnlCh5Blk3.Clipboard = null;
            pnlCh5Blk3.Disabled = false;
            pnlCh5Blk3.dsp = null;
            pnlCh5Blk3.dsps = null;
            pnlCh5Blk3.linkManager = null;
            pnlCh5Blk3.Location = new Point(558, 182);
            pnlCh5Blk3.MDI_Parent = null;
            pnlCh5Blk3.MessageBoxColor = Color.Empty;
            pnlCh5Blk3.MsgAreaBitmap = null;
            pnlCh5Blk3.Name = "pnlCh5Blk3";
            pnlCh5Blk3.PhysicalChannel = 0;
            pnlCh5Blk3.RD8C = null;
            pnlCh5Blk3.RemoteLevel = null;
            pnlCh5Blk3.Selected = false;
            pnlCh5Blk3.Size = new Size(30, 34);
            pnlCh5Blk3.TabIndex = 134;
            pnlCh5Blk3.VCAS = null;
            // 
            // pnlCh5Blk2
            // 
            pnlCh5Blk2.access = null;
            pnlCh5Blk2.BackColor = Color.WhiteSmoke;
            pnlCh5Blk2.block = 0;
            pnlCh5Blk2.channel = 0;
            pnlCh5Blk2.Clipboard = null;
            pnlCh5Blk2.Disabled = false;
            pnlCh5Blk2.dsp = null;
            pnlCh5Blk2.dsps = null;
            pnlCh5Blk2.linkManager = null;
            pnlCh5Blk2.Location = new Point(526, 182);
            pnlCh5Blk2.MDI_Parent = null;
            pnlCh5Blk2.MessageBoxColor = Color.Empty;
            pnlCh5Blk2.MsgAreaBitmap = null;
            pnlCh5Blk2.Name = "pnlCh5Blk2";
            pnlCh5Blk2.PhysicalChannel = 0;
            pnlCh5Blk2.RD8C = null;
            pnlCh5Blk2.RemoteLevel = null;
            pnlCh5Blk2.Selected = false;
            pnlCh5Blk2.Size = new Size(30, 34);
            pnlCh5Blk2.TabIndex = 133;
            pnlCh5Blk2.VCAS = null;
            // 
            // pnlCh5Blk1
            // 
            pnlCh5Blk1.access = null;
            pnlCh5Blk1.BackColor = Color.WhiteSmoke;
            pnlCh5Blk1.block = 0;
            pnlCh5Blk1.channel = 0;
            pnlCh5Blk1.Clipboard = null;
            pnlCh5Blk1.Disabled = false;
            pnlCh5Blk1.dsp = null;
            pnlCh5Blk1.dsps = null;
            pnlCh5Blk1.linkManager = null;
            pnlCh5Blk1.Location = new Point(494, 182);
            pnlCh5Blk1.MDI_Parent = null;
            pnlCh5Blk1.MessageBoxColor = Color.Empty;
            pnlCh5Blk1.MsgAreaBitmap = null;
            pnlCh5Blk1.Name = "pnlCh5Blk1";
            pnlCh5Blk1.PhysicalChannel = 0;
            pnlCh5Blk1.RD8C = null;
            pnlCh5Blk1.RemoteLevel = null;
            pnlCh5Blk1.Selected = false;
            pnlCh5Blk1.Size = new Size(30, 34);
            pnlCh5Blk1.TabIndex = 132;
            pnlCh5Blk1.VCAS = null;
            // 
            // pnlCh5Blk0
            // 
            pnlCh5Blk0.access = null;
            pnlCh5Blk0.BackColor = Color.WhiteSmoke;
            pnlCh5Blk0.block = 0;
            pnlCh5Blk0.channel = 0;
            pnlCh5Blk0.Clipboard = null;
            pnlCh5Blk0.Disabled = false;
            pnlCh5Blk0.dsp = null;
            pnlCh5Blk0.dsps = null;
            pnlCh5Blk0.linkManager = null;
            pnlCh5Blk0.Location = new Point(462, 182);
            pnlCh5Blk0.MDI_Parent = null;
            pnlCh5Blk0.MessageBoxColor = Color.Empty;
            pnlCh5Blk0.MsgAreaBitmap = null;
            pnlCh5Blk0.Name = "pnlCh5Blk0";
            pnlCh5Blk0.PhysicalChannel = 0;
            pnlCh5Blk0.RD8C = null;
            pnlCh5Blk0.RemoteLevel = null;
            pnlCh5Blk0.Selected = false;
            pnlCh5Blk0.Size = new Size(30, 34);
            pnlCh5Blk0.TabIndex = 131;
            pnlCh5Blk0.VCAS = null;
            // 
            // ckMuteIn0
            // 
            ckMuteIn0.Appearance = Appearance.Button;
            ckMuteIn0.BackColor = Color.White;
            ckMuteIn0.Cursor = Cursors.Arrow;
            ckMuteIn0.FlatStyle = FlatStyle.Flat;
            ckMuteIn0.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMuteIn0.Location = new Point(92, 48);
            ckMuteIn0.Name = "ckMuteIn0";
            ckMuteIn0.Size = new Size(40, 18);
            ckMuteIn0.TabIndex = 7;
            ckMuteIn0.Text = "Mute";
            ckMuteIn0.UseVisualStyleBackColor = false;
            ckMuteIn0.CheckedChanged += new EventHandler((sender, args) => onMuteCheckedChanged(sender, args, true, 0));
            // 
            // ckMuteAmpOut0
            // 
            ckMuteAmpOut0.Appearance = Appearance.Button;
            ckMuteAmpOut0.BackColor = Color.White;
            ckMuteAmpOut0.Cursor = Cursors.Arrow;
            ckMuteAmpOut0.FlatStyle = FlatStyle.Flat;
            ckMuteAmpOut0.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMuteAmpOut0.Location = new Point(758, 42);
            ckMuteAmpOut0.Name = "ckMuteAmpOut0";
            ckMuteAmpOut0.Size = new Size(40, 18);
            ckMuteAmpOut0.TabIndex = 9;
            ckMuteAmpOut0.Text = "Mute";
            ckMuteAmpOut0.UseVisualStyleBackColor = false;
            ckMuteAmpOut0.CheckedChanged += new EventHandler((sender, args) => onMuteCheckedChanged(sender, args, false, 0));
            // 
            // ckMuteIn1
            // 
            ckMuteIn1.Appearance = Appearance.Button;
            ckMuteIn1.BackColor = Color.White;
            ckMuteIn1.Cursor = Cursors.Arrow;
            ckMuteIn1.FlatStyle = FlatStyle.Flat;
            ckMuteIn1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMuteIn1.Location = new Point(92, 80);
            ckMuteIn1.Name = "ckMuteIn1";
            ckMuteIn1.Size = new Size(40, 18);
            ckMuteIn1.TabIndex = 8;
            ckMuteIn1.Text = "Mute";
            ckMuteIn1.UseVisualStyleBackColor = false;
            ckMuteIn1.CheckedChanged += new EventHandler((sender, args) => onMuteCheckedChanged(sender, args, true, 1));
            // 
            // ckMuteAmpOut1
            // 
            ckMuteAmpOut1.Appearance = Appearance.Button;
            ckMuteAmpOut1.BackColor = Color.White;
            ckMuteAmpOut1.Cursor = Cursors.Arrow;
            ckMuteAmpOut1.FlatStyle = FlatStyle.Flat;
            ckMuteAmpOut1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMuteAmpOut1.Location = new Point(758, 80);
            ckMuteAmpOut1.Name = "ckMuteAmpOut1";
            ckMuteAmpOut1.Size = new Size(40, 18);
            ckMuteAmpOut1.TabIndex = 10;
            ckMuteAmpOut1.Text = "Mute";
            ckMuteAmpOut1.UseVisualStyleBackColor = false;
            ckMuteAmpOut1.CheckedChanged += new EventHandler((sender, args) => onMuteCheckedChanged(sender, args, false, 1));
            // 
            // ckMuteXLROut0
            // 
            ckMuteXLROut0.Appearance = Appearance.Button;
            ckMuteXLROut0.BackColor = Color.White;
            ckMuteXLROut0.Cursor = Cursors.Arrow;
            ckMuteXLROut0.FlatStyle = FlatStyle.Flat;
            ckMuteXLROut0.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMuteXLROut0.Location = new Point(758, 146);
            ckMuteXLROut0.Name = "ckMuteXLROut0";
            ckMuteXLROut0.Size = new Size(40, 18);
            ckMuteXLROut0.TabIndex = 11;
            ckMuteXLROut0.Text = "Mute";
            ckMuteXLROut0.UseVisualStyleBackColor = false;
            ckMuteXLROut0.CheckedChanged += new EventHandler((sender, args) => onMuteCheckedChanged(sender, args, false, 2));
            // 
            // ckMuteXLROut1
            // 
            ckMuteXLROut1.Appearance = Appearance.Button;
            ckMuteXLROut1.BackColor = Color.White;
            ckMuteXLROut1.Cursor = Cursors.Arrow;
            ckMuteXLROut1.FlatStyle = FlatStyle.Flat;
            ckMuteXLROut1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            ckMuteXLROut1.Location = new Point(758, 184);
            ckMuteXLROut1.Name = "ckMuteXLROut1";
            ckMuteXLROut1.Size = new Size(40, 18);
            ckMuteXLROut1.TabIndex = 12;
            ckMuteXLROut1.Text = "Mute";
            ckMuteXLROut1.UseVisualStyleBackColor = false;
            ckMuteXLROut1.CheckedChanged += new EventHandler((sender, args) => onMuteCheckedChanged(sender, args, false, 3));
            // 
            // pnlCh5Blk6
            // 
            pnlCh5Blk6.access = null;
            pnlCh5Blk6.BackColor = Color.WhiteSmoke;
            pnlCh5Blk6.block = 0;
            pnlCh5Blk6.channel = 0;
            pnlCh5Blk6.Clipboard = null;
            pnlCh5Blk6.Disabled = false;
            pnlCh5Blk6.dsp = null;
            pnlCh5Blk6.dsps = null;
            pnlCh5Blk6.linkManager = null;
            pnlCh5Blk6.Location = new Point(654, 182);
            pnlCh5Blk6.MDI_Parent = null;
            pnlCh5Blk6.MessageBoxColor = Color.Empty;
            pnlCh5Blk6.MsgAreaBitmap = null;
            pnlCh5Blk6.Name = "pnlCh5Blk6";
            pnlCh5Blk6.PhysicalChannel = 0;
            pnlCh5Blk6.RD8C = null;
            pnlCh5Blk6.RemoteLevel = null;
            pnlCh5Blk6.Selected = false;
            pnlCh5Blk6.Size = new Size(30, 34);
            pnlCh5Blk6.TabIndex = 140;
            pnlCh5Blk6.VCAS = null;
            // 
            // pnlCh4Blk6
            // 
            pnlCh4Blk6.access = null;
            pnlCh4Blk6.BackColor = Color.WhiteSmoke;
            pnlCh4Blk6.block = 0;
            pnlCh4Blk6.channel = 0;
            pnlCh4Blk6.Clipboard = null;
            pnlCh4Blk6.Disabled = false;
            pnlCh4Blk6.dsp = null;
            pnlCh4Blk6.dsps = null;
            pnlCh4Blk6.linkManager = null;
            pnlCh4Blk6.Location = new Point(654, 144);
            pnlCh4Blk6.MDI_Parent = null;
            pnlCh4Blk6.MessageBoxColor = Color.Empty;
            pnlCh4Blk6.MsgAreaBitmap = null;
            pnlCh4Blk6.Name = "pnlCh4Blk6";
            pnlCh4Blk6.PhysicalChannel = 0;
            pnlCh4Blk6.RD8C = null;
            pnlCh4Blk6.RemoteLevel = null;
            pnlCh4Blk6.Selected = false;
            pnlCh4Blk6.Size = new Size(30, 34);
            pnlCh4Blk6.TabIndex = 139;
            pnlCh4Blk6.VCAS = null;
            // 
            // pnlCh3Blk6
            // 
            pnlCh3Blk6.access = null;
            pnlCh3Blk6.BackColor = Color.WhiteSmoke;
            pnlCh3Blk6.block = 0;
            pnlCh3Blk6.channel = 0;
            pnlCh3Blk6.Clipboard = null;
            pnlCh3Blk6.Disabled = false;
            pnlCh3Blk6.dsp = null;
            pnlCh3Blk6.dsps = null;
            pnlCh3Blk6.linkManager = null;
            pnlCh3Blk6.Location = new Point(654, 78);
            pnlCh3Blk6.MDI_Parent = null;
            pnlCh3Blk6.MessageBoxColor = Color.Empty;
            pnlCh3Blk6.MsgAreaBitmap = null;
            pnlCh3Blk6.Name = "pnlCh3Blk6";
            pnlCh3Blk6.PhysicalChannel = 0;
            pnlCh3Blk6.RD8C = null;
            pnlCh3Blk6.RemoteLevel = null;
            pnlCh3Blk6.Selected = false;
            pnlCh3Blk6.Size = new Size(30, 34);
            pnlCh3Blk6.TabIndex = 138;
            pnlCh3Blk6.VCAS = null;
            // 
            // pnlCh2Blk6
            // 
            pnlCh2Blk6.access = null;
            pnlCh2Blk6.BackColor = Color.WhiteSmoke;
            pnlCh2Blk6.block = 0;
            pnlCh2Blk6.channel = 0;
            pnlCh2Blk6.Clipboard = null;
            pnlCh2Blk6.Disabled = false;
            pnlCh2Blk6.dsp = null;
            pnlCh2Blk6.dsps = null;
            pnlCh2Blk6.linkManager = null;
            pnlCh2Blk6.Location = new Point(654, 40);
            pnlCh2Blk6.MDI_Parent = null;
            pnlCh2Blk6.MessageBoxColor = Color.Empty;
            pnlCh2Blk6.MsgAreaBitmap = null;
            pnlCh2Blk6.Name = "pnlCh2Blk6";
            pnlCh2Blk6.PhysicalChannel = 0;
            pnlCh2Blk6.RD8C = null;
            pnlCh2Blk6.RemoteLevel = null;
            pnlCh2Blk6.Selected = false;
            pnlCh2Blk6.Size = new Size(30, 34);
            pnlCh2Blk6.TabIndex = 137;
            pnlCh2Blk6.VCAS = null;
            // 
            // pnlCh1Blk6
            // 
            pnlCh1Blk6.access = null;
            pnlCh1Blk6.BackColor = Color.WhiteSmoke;
            pnlCh1Blk6.block = 0;
            pnlCh1Blk6.channel = 0;
            pnlCh1Blk6.Clipboard = null;
            pnlCh1Blk6.Disabled = false;
            pnlCh1Blk6.dsp = null;
            pnlCh1Blk6.dsps = null;
            pnlCh1Blk6.linkManager = null;
            pnlCh1Blk6.Location = new Point(352, 80);
            pnlCh1Blk6.MDI_Parent = null;
            pnlCh1Blk6.MessageBoxColor = Color.Empty;
            pnlCh1Blk6.MsgAreaBitmap = null;
            pnlCh1Blk6.Name = "pnlCh1Blk6";
            pnlCh1Blk6.PhysicalChannel = 0;
            pnlCh1Blk6.RD8C = null;
            pnlCh1Blk6.RemoteLevel = null;
            pnlCh1Blk6.Selected = false;
            pnlCh1Blk6.Size = new Size(30, 34);
            pnlCh1Blk6.TabIndex = 146;
            pnlCh1Blk6.VCAS = null;
            // 
            // pnlCh0Blk6
            // 
            pnlCh0Blk6.access = null;
            pnlCh0Blk6.BackColor = Color.WhiteSmoke;
            pnlCh0Blk6.block = 0;
            pnlCh0Blk6.channel = 0;
            pnlCh0Blk6.Clipboard = null;
            pnlCh0Blk6.Disabled = false;
            pnlCh0Blk6.dsp = null;
            pnlCh0Blk6.dsps = null;
            pnlCh0Blk6.linkManager = null;
            pnlCh0Blk6.Location = new Point(352, 40);
            pnlCh0Blk6.MDI_Parent = null;
            pnlCh0Blk6.MessageBoxColor = Color.Empty;
            pnlCh0Blk6.MsgAreaBitmap = null;
            pnlCh0Blk6.Name = "pnlCh0Blk6";
            pnlCh0Blk6.PhysicalChannel = 0;
            pnlCh0Blk6.RD8C = null;
            pnlCh0Blk6.RemoteLevel = null;
            pnlCh0Blk6.Selected = false;
            pnlCh0Blk6.Size = new Size(30, 34);
            pnlCh0Blk6.TabIndex = 145;
            pnlCh0Blk6.VCAS = null;
            // 
            // ampMixerControl1
            // 
            ampMixerControl1.BackColor = Color.WhiteSmoke;
            ampMixerControl1.dsp = null;
            ampMixerControl1.Location = new Point(424, 18);
            ampMixerControl1.Name = "ampMixerControl1";
            ampMixerControl1.Size = new Size(30, 212);
            ampMixerControl1.TabIndex = 181;
            ampMixerControl1.TabStop = false;
            // 
            // txtUsagePercent
            // 
            txtUsagePercent.BackColor = Color.YellowGreen;
            txtUsagePercent.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            txtUsagePercent.ForeColor = Color.Black;
            txtUsagePercent.Location = new Point(138, 152);
            txtUsagePercent.Name = "txtUsagePercent";
            txtUsagePercent.ReadOnly = true;
            txtUsagePercent.RightToLeft = RightToLeft.Yes;
            txtUsagePercent.Size = new Size(52, 20);
            txtUsagePercent.TabIndex = 185;
            txtUsagePercent.Text = "0 %";
            // 
            // pnlCh2Blk7
            // 
            pnlCh2Blk7.access = null;
            pnlCh2Blk7.BackColor = Color.WhiteSmoke;
            pnlCh2Blk7.block = 0;
            pnlCh2Blk7.channel = 0;
            pnlCh2Blk7.Clipboard = null;
            pnlCh2Blk7.Disabled = false;
            pnlCh2Blk7.dsp = null;
            pnlCh2Blk7.dsps = null;
            pnlCh2Blk7.linkManager = null;
            pnlCh2Blk7.Location = new Point(686, 40);
            pnlCh2Blk7.MDI_Parent = null;
            pnlCh2Blk7.MessageBoxColor = Color.Empty;
            pnlCh2Blk7.MsgAreaBitmap = null;
            pnlCh2Blk7.Name = "pnlCh2Blk7";
            pnlCh2Blk7.PhysicalChannel = 0;
            pnlCh2Blk7.RD8C = null;
            pnlCh2Blk7.RemoteLevel = null;
            pnlCh2Blk7.Selected = false;
            pnlCh2Blk7.Size = new Size(30, 34);
            pnlCh2Blk7.TabIndex = 187;
            pnlCh2Blk7.VCAS = null;
            // 
            // pnlCh3Blk7
            // 
            pnlCh3Blk7.access = null;
            pnlCh3Blk7.BackColor = Color.WhiteSmoke;
            pnlCh3Blk7.block = 0;
            pnlCh3Blk7.channel = 0;
            pnlCh3Blk7.Clipboard = null;
            pnlCh3Blk7.Disabled = false;
            pnlCh3Blk7.dsp = null;
            pnlCh3Blk7.dsps = null;
            pnlCh3Blk7.linkManager = null;
            pnlCh3Blk7.Location = new Point(686, 78);
            pnlCh3Blk7.MDI_Parent = null;
            pnlCh3Blk7.MessageBoxColor = Color.Empty;
            pnlCh3Blk7.MsgAreaBitmap = null;
            pnlCh3Blk7.Name = "pnlCh3Blk7";
            pnlCh3Blk7.PhysicalChannel = 0;
            pnlCh3Blk7.RD8C = null;
            pnlCh3Blk7.RemoteLevel = null;
            pnlCh3Blk7.Selected = false;
            pnlCh3Blk7.Size = new Size(30, 34);
            pnlCh3Blk7.TabIndex = 188;
            pnlCh3Blk7.VCAS = null;
            // 
            // pnlCh4Blk7
            // 
            pnlCh4Blk7.access = null;
            pnlCh4Blk7.BackColor = Color.WhiteSmoke;
            pnlCh4Blk7.block = 0;
            pnlCh4Blk7.channel = 0;
            pnlCh4Blk7.Clipboard = null;
            pnlCh4Blk7.Disabled = false;
            pnlCh4Blk7.dsp = null;
            pnlCh4Blk7.dsps = null;
            pnlCh4Blk7.linkManager = null;
            pnlCh4Blk7.Location = new Point(686, 144);
            pnlCh4Blk7.MDI_Parent = null;
            pnlCh4Blk7.MessageBoxColor = Color.Empty;
            pnlCh4Blk7.MsgAreaBitmap = null;
            pnlCh4Blk7.Name = "pnlCh4Blk7";
            pnlCh4Blk7.PhysicalChannel = 0;
            pnlCh4Blk7.RD8C = null;
            pnlCh4Blk7.RemoteLevel = null;
            pnlCh4Blk7.Selected = false;
            pnlCh4Blk7.Size = new Size(30, 34);
            pnlCh4Blk7.TabIndex = 189;
            pnlCh4Blk7.VCAS = null;
            // 
            // pnlCh5Blk7
            // 
            pnlCh5Blk7.access = null;
            pnlCh5Blk7.BackColor = Color.WhiteSmoke;
            pnlCh5Blk7.block = 0;
            pnlCh5Blk7.channel = 0;
            pnlCh5Blk7.Clipboard = null;
            pnlCh5Blk7.Disabled = false;
            pnlCh5Blk7.dsp = null;
            pnlCh5Blk7.dsps = null;
            pnlCh5Blk7.linkManager = null;
            pnlCh5Blk7.Location = new Point(686, 182);
            pnlCh5Blk7.MDI_Parent = null;
            pnlCh5Blk7.MessageBoxColor = Color.Empty;
            pnlCh5Blk7.MsgAreaBitmap = null;
            pnlCh5Blk7.Name = "pnlCh5Blk7";
            pnlCh5Blk7.PhysicalChannel = 0;
            pnlCh5Blk7.RD8C = null;
            pnlCh5Blk7.RemoteLevel = null;
            pnlCh5Blk7.Selected = false;
            pnlCh5Blk7.Size = new Size(30, 34);
            pnlCh5Blk7.TabIndex = 190;
            pnlCh5Blk7.VCAS = null;
            // 
            // pnlCh1Blk7
            // 
            pnlCh1Blk7.access = null;
            pnlCh1Blk7.BackColor = Color.WhiteSmoke;
            pnlCh1Blk7.block = 0;
            pnlCh1Blk7.channel = 0;
            pnlCh1Blk7.Clipboard = null;
            pnlCh1Blk7.Disabled = false;
            pnlCh1Blk7.dsp = null;
            pnlCh1Blk7.dsps = null;
            pnlCh1Blk7.linkManager = null;
            pnlCh1Blk7.Location = new Point(384, 80);
            pnlCh1Blk7.MDI_Parent = null;
            pnlCh1Blk7.MessageBoxColor = Color.Empty;
            pnlCh1Blk7.MsgAreaBitmap = null;
            pnlCh1Blk7.Name = "pnlCh1Blk7";
            pnlCh1Blk7.PhysicalChannel = 0;
            pnlCh1Blk7.RD8C = null;
            pnlCh1Blk7.RemoteLevel = null;
            pnlCh1Blk7.Selected = false;
            pnlCh1Blk7.Size = new Size(30, 34);
            pnlCh1Blk7.TabIndex = 192;
            pnlCh1Blk7.VCAS = null;
            // 
            // pnlCh0Blk7
            // 
            pnlCh0Blk7.access = null;
            pnlCh0Blk7.BackColor = Color.WhiteSmoke;
            pnlCh0Blk7.block = 0;
            pnlCh0Blk7.channel = 0;
            pnlCh0Blk7.Clipboard = null;
            pnlCh0Blk7.Disabled = false;
            pnlCh0Blk7.dsp = null;
            pnlCh0Blk7.dsps = null;
            pnlCh0Blk7.linkManager = null;
            pnlCh0Blk7.Location = new Point(384, 40);
            pnlCh0Blk7.MDI_Parent = null;
            pnlCh0Blk7.MessageBoxColor = Color.Empty;
            pnlCh0Blk7.MsgAreaBitmap = null;
            pnlCh0Blk7.Name = "pnlCh0Blk7";
            pnlCh0Blk7.PhysicalChannel = 0;
            pnlCh0Blk7.RD8C = null;
            pnlCh0Blk7.RemoteLevel = null;
            pnlCh0Blk7.Selected = false;
            pnlCh0Blk7.Size = new Size(30, 34);
            pnlCh0Blk7.TabIndex = 191;
            pnlCh0Blk7.VCAS = null;
            // 
            // controlSurfaceLink1
            // 
            controlSurfaceLink1.FillColor = Color.WhiteSmoke;
            controlSurfaceLink1.Location = new Point(742, 44);
            controlSurfaceLink1.Name = "controlSurfaceLink1";
            controlSurfaceLink1.ShadeColor = Color.Gainsboro;
            controlSurfaceLink1.Size = new Size(15, 15);
            controlSurfaceLink1.TabIndex = 193;
            controlSurfaceLink1.Click += new EventHandler(controlSurfaceLink1_Click);
            // 
            // controlSurfaceLink2
            // 
            controlSurfaceLink2.FillColor = Color.WhiteSmoke;
            controlSurfaceLink2.Location = new Point(742, 82);
            controlSurfaceLink2.Name = "controlSurfaceLink2";
            controlSurfaceLink2.ShadeColor = Color.Gainsboro;
            controlSurfaceLink2.Size = new Size(15, 15);
            controlSurfaceLink2.TabIndex = 194;
            controlSurfaceLink2.Click += new EventHandler(controlSurfaceLink1_Click);
            // 
            // ledAESLock
            // 
            ledAESLock.Active = (int)TriColorLed.STATE.OFF;
            ledAESLock.BackColor = Color.DimGray;
            ledAESLock.ColorOff = Color.Lavender;
            ledAESLock.ColorOn = Color.Lime;
            ledAESLock.ColorOn1 = Color.Red;
            ledAESLock.Location = new Point(208, 184);
            ledAESLock.Name = "ledAESLock";
            ledAESLock.selected = false;
            ledAESLock.Size = new Size(10, 10);
            ledAESLock.TabIndex = 174;
            // 
            // led96k
            // 
            led96k.Active = false;
            led96k.BackColor = Color.DimGray;
            led96k.ColorOff = Color.Lavender;
            led96k.ColorOn = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            led96k.Location = new Point(304, 200);
            led96k.Name = "led96k";
            led96k.Size = new Size(10, 10);
            led96k.TabIndex = 166;
            led96k.TabStop = false;
            // 
            // led882k
            // 
            led882k.Active = false;
            led882k.BackColor = Color.DimGray;
            led882k.ColorOff = Color.Lavender;
            led882k.ColorOn = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            led882k.Location = new Point(304, 184);
            led882k.Name = "led882k";
            led882k.Size = new Size(10, 10);
            led882k.TabIndex = 165;
            led882k.TabStop = false;
            // 
            // led48k
            // 
            led48k.Active = false;
            led48k.BackColor = Color.DimGray;
            led48k.ColorOff = Color.Lavender;
            led48k.ColorOn = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            led48k.Location = new Point(304, 168);
            led48k.Name = "led48k";
            led48k.Size = new Size(10, 10);
            led48k.TabIndex = 164;
            led48k.TabStop = false;
            // 
            // led441k
            // 
            led441k.Active = false;
            led441k.BackColor = Color.DimGray;
            led441k.ColorOff = Color.Lavender;
            led441k.ColorOn = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            led441k.Location = new Point(304, 152);
            led441k.Name = "led441k";
            led441k.Size = new Size(10, 10);
            led441k.TabIndex = 163;
            led441k.TabStop = false;
            // 
            // ledDigitalInput
            // 
            ledDigitalInput.Active = false;
            ledDigitalInput.BackColor = Color.DimGray;
            ledDigitalInput.ColorOff = Color.Lavender;
            ledDigitalInput.ColorOn = Color.Lime;
            ledDigitalInput.Location = new Point(208, 168);
            ledDigitalInput.Name = "ledDigitalInput";
            ledDigitalInput.Size = new Size(10, 10);
            ledDigitalInput.TabIndex = 161;
            ledDigitalInput.TabStop = false;
            // 
            // ledAnalogInput
            // 
            ledAnalogInput.Active = false;
            ledAnalogInput.BackColor = Color.DimGray;
            ledAnalogInput.ColorOff = Color.Lavender;
            ledAnalogInput.ColorOn = Color.Lime;
            ledAnalogInput.Location = new Point(208, 152);
            ledAnalogInput.Name = "ledAnalogInput";
            ledAnalogInput.Size = new Size(10, 10);
            ledAnalogInput.TabIndex = 160;
            ledAnalogInput.TabStop = false;
            // 
            // ledStatus1
            // 
            ledStatus1.Active = false;
            ledStatus1.BackColor = Color.DimGray;
            ledStatus1.ColorOff = Color.Lavender;
            ledStatus1.ColorOn = Color.Lime;
            ledStatus1.Location = new Point(60, 178);
            ledStatus1.Name = "ledStatus1";
            ledStatus1.Size = new Size(10, 10);
            ledStatus1.TabIndex = 195;
            ledStatus1.TabStop = false;
            // 
            // ledStatus2
            // 
            ledStatus2.Active = false;
            ledStatus2.BackColor = Color.DimGray;
            ledStatus2.ColorOff = Color.Lavender;
            ledStatus2.ColorOn = Color.Lime;
            ledStatus2.Location = new Point(70, 178);
            ledStatus2.Name = "ledStatus2";
            ledStatus2.Size = new Size(10, 10);
            ledStatus2.TabIndex = 196;
            ledStatus2.TabStop = false;
            // 
            // ledStatus3
            // 
            ledStatus3.Active = false;
            ledStatus3.BackColor = Color.DimGray;
            ledStatus3.ColorOff = Color.Lavender;
            ledStatus3.ColorOn = Color.Lime;
            ledStatus3.Location = new Point(80, 178);
            ledStatus3.Name = "ledStatus3";
            ledStatus3.Size = new Size(10, 10);
            ledStatus3.TabIndex = 197;
            ledStatus3.TabStop = false;
            // 
            // ledStatus4
            // 
            ledStatus4.Active = false;
            ledStatus4.BackColor = Color.DimGray;
            ledStatus4.ColorOff = Color.Lavender;
            ledStatus4.ColorOn = Color.Lime;
            ledStatus4.Location = new Point(90, 178);
            ledStatus4.Name = "ledStatus4";
            ledStatus4.Size = new Size(10, 10);
            ledStatus4.TabIndex = 198;
            ledStatus4.TabStop = false;
            // 
            // ledStatus5
            // 
            ledStatus5.Active = false;
            ledStatus5.BackColor = Color.DimGray;
            ledStatus5.ColorOff = Color.Lavender;
            ledStatus5.ColorOn = Color.Lime;
            ledStatus5.Location = new Point(100, 178);
            ledStatus5.Name = "ledStatus5";
            ledStatus5.Size = new Size(10, 10);
            ledStatus5.TabIndex = 199;
            ledStatus5.TabStop = false;
            // 
            // ledStatus10
            // 
            ledStatus10.Active = false;
            ledStatus10.BackColor = Color.DimGray;
            ledStatus10.ColorOff = Color.Lavender;
            ledStatus10.ColorOn = Color.Lime;
            ledStatus10.Location = new Point(150, 178);
            ledStatus10.Name = "ledStatus10";
            ledStatus10.Size = new Size(10, 10);
            ledStatus10.TabIndex = 204;
            ledStatus10.TabStop = false;
            // 
            // ledStatus9
            // 
            ledStatus9.Active = false;
            ledStatus9.BackColor = Color.DimGray;
            ledStatus9.ColorOff = Color.Lavender;
            ledStatus9.ColorOn = Color.Lime;
            ledStatus9.Location = new Point(140, 178);
            ledStatus9.Name = "ledStatus9";
            ledStatus9.Size = new Size(10, 10);
            ledStatus9.TabIndex = 203;
            ledStatus9.TabStop = false;
            // 
            // ledStatus8
            // 
            ledStatus8.Active = false;
            ledStatus8.BackColor = Color.DimGray;
            ledStatus8.ColorOff = Color.Lavender;
            ledStatus8.ColorOn = Color.Lime;
            ledStatus8.Location = new Point(130, 178);
            ledStatus8.Name = "ledStatus8";
            ledStatus8.Size = new Size(10, 10);
            ledStatus8.TabIndex = 202;
            ledStatus8.TabStop = false;
            // 
            // ledStatus7
            // 
            ledStatus7.Active = false;
            ledStatus7.BackColor = Color.DimGray;
            ledStatus7.ColorOff = Color.Lavender;
            ledStatus7.ColorOn = Color.Lime;
            ledStatus7.Location = new Point(120, 178);
            ledStatus7.Name = "ledStatus7";
            ledStatus7.Size = new Size(10, 10);
            ledStatus7.TabIndex = 201;
            ledStatus7.TabStop = false;
            // 
            // ledStatus6
            // 
            ledStatus6.Active = false;
            ledStatus6.BackColor = Color.DimGray;
            ledStatus6.ColorOff = Color.Lavender;
            ledStatus6.ColorOn = Color.Lime;
            ledStatus6.Location = new Point(110, 178);
            ledStatus6.Name = "ledStatus6";
            ledStatus6.Size = new Size(10, 10);
            ledStatus6.TabIndex = 200;
            ledStatus6.TabStop = false;
            // 
            // ledStatus12
            // 
            ledStatus12.Active = false;
            ledStatus12.BackColor = Color.DimGray;
            ledStatus12.ColorOff = Color.Lavender;
            ledStatus12.ColorOn = Color.Lime;
            ledStatus12.Location = new Point(170, 178);
            ledStatus12.Name = "ledStatus12";
            ledStatus12.Size = new Size(10, 10);
            ledStatus12.TabIndex = 206;
            ledStatus12.TabStop = false;
            // 
            // ledStatus11
            // 
            ledStatus11.Active = false;
            ledStatus11.BackColor = Color.DimGray;
            ledStatus11.ColorOff = Color.Lavender;
            ledStatus11.ColorOn = Color.Lime;
            ledStatus11.Location = new Point(160, 178);
            ledStatus11.Name = "ledStatus11";
            ledStatus11.Size = new Size(10, 10);
            ledStatus11.TabIndex = 205;
            ledStatus11.TabStop = false;
            // 
            // ledStatus13
            // 
            ledStatus13.Active = (int)TriColorLed.STATE.OFF;
            ledStatus13.BackColor = Color.DimGray;
            ledStatus13.ColorOff = Color.Lavender;
            ledStatus13.ColorOn = Color.Lime;
            ledStatus13.ColorOn1 = Color.Red;
            ledStatus13.Location = new Point(180, 178);
            ledStatus13.Name = "ledStatus13";
            ledStatus13.selected = false;
            ledStatus13.Size = new Size(10, 10);
            ledStatus13.TabIndex = 209;
            // 
            // ledSig1
            // 
            ledSig1.Active = (int)TriColorLed.STATE.OFF;
            ledSig1.BackColor = Color.DimGray;
            ledSig1.ColorOff = Color.Lavender;
            ledSig1.ColorOn = Color.Lime;
            ledSig1.ColorOn1 = Color.Red;
            ledSig1.Location = new Point(138, 56);
            ledSig1.Name = "ledSig1";
            ledSig1.selected = false;
            ledSig1.Size = new Size(10, 10);
            ledSig1.TabIndex = 210;
            // 
            // ledSig2
            // 
            ledSig2.Active = (int)TriColorLed.STATE.OFF;
            ledSig2.BackColor = Color.DimGray;
            ledSig2.ColorOff = Color.Lavender;
            ledSig2.ColorOn = Color.Lime;
            ledSig2.ColorOn1 = Color.Red;
            ledSig2.Location = new Point(138, 96);
            ledSig2.Name = "ledSig2";
            ledSig2.selected = false;
            ledSig2.Size = new Size(10, 10);
            ledSig2.TabIndex = 211;
            // 
            // ledSig3
            // 
            ledSig3.Active = (int)TriColorLed.STATE.OFF;
            ledSig3.BackColor = Color.DimGray;
            ledSig3.ColorOff = Color.Lavender;
            ledSig3.ColorOn = Color.Lime;
            ledSig3.ColorOn1 = Color.Red;
            ledSig3.Location = new Point(726, 54);
            ledSig3.Name = "ledSig3";
            ledSig3.selected = false;
            ledSig3.Size = new Size(10, 10);
            ledSig3.TabIndex = 212;
            // 
            // ledSig4
            // 
            ledSig4.Active = (int)TriColorLed.STATE.OFF;
            ledSig4.BackColor = Color.DimGray;
            ledSig4.ColorOff = Color.Lavender;
            ledSig4.ColorOn = Color.Lime;
            ledSig4.ColorOn1 = Color.Red;
            ledSig4.Location = new Point(726, 92);
            ledSig4.Name = "ledSig4";
            ledSig4.selected = false;
            ledSig4.Size = new Size(10, 10);
            ledSig4.TabIndex = 213;
            // 
            // ledSig5
            // 
            ledSig5.Active = (int)TriColorLed.STATE.OFF;
            ledSig5.BackColor = Color.DimGray;
            ledSig5.ColorOff = Color.Lavender;
            ledSig5.ColorOn = Color.Lime;
            ledSig5.ColorOn1 = Color.Red;
            ledSig5.Location = new Point(726, 158);
            ledSig5.Name = "ledSig5";
            ledSig5.selected = false;
            ledSig5.Size = new Size(10, 10);
            ledSig5.TabIndex = 214;
            // 
            // ledSig6
            // 
            ledSig6.Active = (int)TriColorLed.STATE.OFF;
            ledSig6.BackColor = Color.DimGray;
            ledSig6.ColorOff = Color.Lavender;
            ledSig6.ColorOn = Color.Lime;
            ledSig6.ColorOn1 = Color.Red;
            ledSig6.Location = new Point(726, 196);
            ledSig6.Name = "ledSig6";
            ledSig6.selected = false;
            ledSig6.Size = new Size(10, 10);
            ledSig6.TabIndex = 215;
            // 
            // btnIn1
            // 
            btnIn1.BackColor = Color.WhiteSmoke;
            btnIn1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnIn1.Location = new Point(8, 48);
            btnIn1.Name = "btnIn1";
            btnIn1.Size = new Size(14, 19);
            btnIn1.TabIndex = 216;
            btnIn1.Text = "1";
            btnIn1.UseVisualStyleBackColor = false;
            btnIn1.MouseUp += new MouseEventHandler(btnIn1_MouseUp);
            // 
            // btnIn2
            // 
            btnIn2.BackColor = Color.WhiteSmoke;
            btnIn2.Location = new Point(8, 80);
            btnIn2.Name = "btnIn2";
            btnIn2.RightToLeft = RightToLeft.Yes;
            btnIn2.Size = new Size(14, 19);
            btnIn2.TabIndex = 217;
            btnIn2.Text = "2";
            btnIn2.UseVisualStyleBackColor = false;
            btnIn2.MouseUp += new MouseEventHandler(btnIn2_MouseUp);
            // 
            // btnOut2
            // 
            btnOut2.BackColor = Color.WhiteSmoke;
            btnOut2.Location = new Point(868, 80);
            btnOut2.Name = "btnOut2";
            btnOut2.RightToLeft = RightToLeft.Yes;
            btnOut2.Size = new Size(14, 19);
            btnOut2.TabIndex = 219;
            btnOut2.Text = "2";
            btnOut2.UseVisualStyleBackColor = false;
            btnOut2.MouseUp += new MouseEventHandler(btnOut2_MouseUp);
            // 
            // btnOut1
            // 
            btnOut1.BackColor = Color.WhiteSmoke;
            btnOut1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnOut1.Location = new Point(868, 42);
            btnOut1.Name = "btnOut1";
            btnOut1.Size = new Size(14, 19);
            btnOut1.TabIndex = 218;
            btnOut1.Text = "1";
            btnOut1.UseVisualStyleBackColor = false;
            btnOut1.MouseUp += new MouseEventHandler(btnOut1_MouseUp);
            // 
            // btnOut4
            // 
            btnOut4.BackColor = Color.WhiteSmoke;
            btnOut4.Location = new Point(868, 184);
            btnOut4.Name = "btnOut4";
            btnOut4.RightToLeft = RightToLeft.Yes;
            btnOut4.Size = new Size(14, 19);
            btnOut4.TabIndex = 221;
            btnOut4.Text = "B";
            btnOut4.UseVisualStyleBackColor = false;
            btnOut4.MouseUp += new MouseEventHandler(btnOut4_MouseUp);
            // 
            // btnOut3
            // 
            btnOut3.BackColor = Color.WhiteSmoke;
            btnOut3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnOut3.Location = new Point(868, 146);
            btnOut3.Name = "btnOut3";
            btnOut3.Size = new Size(14, 19);
            btnOut3.TabIndex = 220;
            btnOut3.Text = "A";
            btnOut3.UseVisualStyleBackColor = false;
            btnOut3.MouseUp += new MouseEventHandler(btnOut3_MouseUp);
            // 
            // AmpDSPControlSurface
            // 
            AutoScroll = true;
            AutoScrollMinSize = new Size(1000, 300);
            BackColor = SystemColors.Control;
            Controls.Add(btnOut4);
            Controls.Add(btnOut3);
            Controls.Add(btnOut2);
            Controls.Add(btnOut1);
            Controls.Add(btnIn2);
            Controls.Add(btnIn1);
            Controls.Add(ledSig6);
            Controls.Add(ledSig5);
            Controls.Add(ledSig4);
            Controls.Add(ledSig3);
            Controls.Add(ledSig2);
            Controls.Add(ledSig1);
            Controls.Add(ledStatus13);
            Controls.Add(ledStatus12);
            Controls.Add(ledStatus11);
            Controls.Add(ledStatus10);
            Controls.Add(ledStatus9);
            Controls.Add(ledStatus8);
            Controls.Add(ledStatus7);
            Controls.Add(ledStatus6);
            Controls.Add(ledStatus5);
            Controls.Add(ledStatus4);
            Controls.Add(ledStatus3);
            Controls.Add(ledStatus2);
            Controls.Add(ledStatus1);
            Controls.Add(controlSurfaceLink2);
            Controls.Add(controlSurfaceLink1);
            Controls.Add(pnlCh1Blk7);
            Controls.Add(pnlCh0Blk7);
            Controls.Add(pnlCh2Blk7);
            Controls.Add(pnlCh3Blk7);
            Controls.Add(pnlCh4Blk7);
            Controls.Add(pnlCh5Blk7);
            Controls.Add(ampMixerControl1);
            Controls.Add(pnlCh1Blk6);
            Controls.Add(pnlCh0Blk6);
            Controls.Add(ckMuteXLROut1);
            Controls.Add(ckMuteXLROut0);
            Controls.Add(ckMuteAmpOut1);
            Controls.Add(ckMuteIn1);
            Controls.Add(ckMuteAmpOut0);
            Controls.Add(ckMuteIn0);
            Controls.Add(pnlCh5Blk5);
            Controls.Add(pnlCh5Blk4);
            Controls.Add(pnlCh5Blk3);
            Controls.Add(pnlCh5Blk2);
            Controls.Add(pnlCh5Blk1);
            Controls.Add(pnlCh5Blk0);
            Controls.Add(pnlCh4Blk5);
            Controls.Add(pnlCh4Blk4);
            Controls.Add(pnlCh4Blk3);
            Controls.Add(pnlCh4Blk2);
            Controls.Add(pnlCh4Blk1);
            Controls.Add(pnlCh4Blk0);
            Controls.Add(pnlCh3Blk5);
            Controls.Add(pnlCh3Blk4);
            Controls.Add(pnlCh3Blk3);
            Controls.Add(pnlCh3Blk2);
            Controls.Add(pnlCh3Blk1);
            Controls.Add(pnlCh3Blk0);
            Controls.Add(pnlCh1Blk5);
            Controls.Add(pnlCh1Blk4);
            Controls.Add(pnlCh1Blk3);
            Controls.Add(pnlCh1Blk2);
            Controls.Add(pnlCh1Blk1);
            Controls.Add(pnlCh1Blk0);
            Controls.Add(pnlCh2Blk0);
            Controls.Add(pnlCh2Blk1);
            Controls.Add(pnlCh2Blk2);
            Controls.Add(pnlCh2Blk3);
            Controls.Add(pnlCh2Blk4);
            Controls.Add(pnlCh2Blk5);
            Controls.Add(pnlCh0Blk5);
            Controls.Add(pnlCh0Blk4);
            Controls.Add(pnlCh0Blk3);
            Controls.Add(pnlCh0Blk2);
            Controls.Add(pnlCh0Blk1);
            Controls.Add(pnlCh0Blk0);
            Controls.Add(txtXLROutput1);
            Controls.Add(txtXLROutput0);
            Controls.Add(txtAmpOutput1);
            Controls.Add(txtAmpOutput0);
            Controls.Add(txtInput1);
            Controls.Add(txtInput0);
            Controls.Add(pnlCh2Blk6);
            Controls.Add(pnlCh3Blk6);
            Controls.Add(pnlCh4Blk6);
            Controls.Add(pnlCh5Blk6);
            Controls.Add(led96k);
            Controls.Add(ledDigitalInput);
            Controls.Add(ledAESLock);
            Controls.Add(led882k);
            Controls.Add(ledAnalogInput);
            Controls.Add(led48k);
            Controls.Add(led441k);
            Controls.Add(txtUsagePercent);
            Name = "AmpDSPControlSurface";
            Size = new Size(882, 221);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region --- UI Paint ---
        /// <summary>
        /// Only the prebuilt buffer is drawn. Until OnHandleCreated has built _panelBuffer, this
        /// draws nothing.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The buffer holds the unscrolled drawing, and AutoScrollPosition is zero or negative.
            // Drawing at that offset scrolls the painted background along with the child controls.
            if (_panelBuffer != null)
                e.Graphics.DrawImage(_panelBuffer, AutoScrollPosition.X, AutoScrollPosition.Y);
        }

        /// <summary>
        /// This is the first point where generateBG and initDisplay both act, since each needs a
        /// handle. The amp setter defers to this method when no handle exists yet.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The background is generated only once a handle exists and only if there is no buffer
            // yet. A resize before that point skips generation.
            if (IsHandleCreated && _panelBuffer == null)
                this.generateBG();
            // initDisplay itself returns unless a device is set, so at this point it only acts
            // when amp was assigned before the handle existed.
            initDisplay();
        }

        /// <summary>
        /// Once a handle exists, every resize rebuilds the canvas, mixer background and panel
        /// buffer at the new size. The LED, link and panel bitmaps are cut again too, but
        /// generateBG hands them out only while complete is false. After the first full pass, the
        /// children therefore keep the bitmaps they already hold.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (IsHandleCreated)
            {
                // The mixer background and panel buffer must both be cleared here. generateBG
                // skips the whole cut step while the mixer still has a background.
                if (ampMixerControl1.BackgroundImage != null)
                {
                    // Disposing before nulling releases the old bitmap at once, instead of leaving
                    // it to the garbage collector.
                    ampMixerControl1.BackgroundImage.Dispose();
                    ampMixerControl1.BackgroundImage = null;
                }

                if (_panelBuffer != null)
                {
                    _panelBuffer.Dispose();
                    _panelBuffer = null;
                }
                // With both cleared, generateBG rebuilds from scratch at the current Width and
                // Height.
                this.generateBG();
            }
        }

        /// <summary>
        /// Maps the named panel fields into pnls[channel][block] and gives each panel its indices.
        /// It does nothing once the control is disposing or disposed, and nothing on later calls
        /// once row 0 is filled.
        /// </summary>
        private void createPanelArray()
        {
            if (!IsDisposed && !Disposing)
            {
                // Running this only while pnls[0] is null maps the named panels into the array
                // once, even if the method is called again.
                if (pnls[0] == null)
                {
                    for (int i = 0; i < CHANNELS; i++)
                    {
                        pnls[i] = new DSPpanel[BLOCKS];
                    }

                    // The digits in each field name give its slot: pnlChXBlkY goes to pnls[X][Y].
                    // A missing or mismatched line would leave a null slot, which the loop below
                    // dereferences.
                    pnls[0][0] = this.pnlCh0Blk0;
                    pnls[0][1] = this.pnlCh0Blk1;
                    pnls[0][2] = this.pnlCh0Blk2;
                    pnls[0][3] = this.pnlCh0Blk3;
                    pnls[0][4] = this.pnlCh0Blk4;
                    pnls[0][5] = this.pnlCh0Blk5;
                    pnls[0][6] = this.pnlCh0Blk6;
                    pnls[0][7] = this.pnlCh0Blk7;


                    pnls[1][0] = this.pnlCh1Blk0;
                    pnls[1][1] = this.pnlCh1Blk1;
                    pnls[1][2] = this.pnlCh1Blk2;
                    pnls[1][3] = this.pnlCh1Blk3;
                    pnls[1][4] = this.pnlCh1Blk4;
                    pnls[1][5] = this.pnlCh1Blk5;
                    pnls[1][6] = this.pnlCh1Blk6;
                    pnls[1][7] = this.pnlCh1Blk7;


                    pnls[2][0] = this.pnlCh2Blk0;
                    pnls[2][1] = this.pnlCh2Blk1;
                    pnls[2][2] = this.pnlCh2Blk2;
                    pnls[2][3] = this.pnlCh2Blk3;
                    pnls[2][4] = this.pnlCh2Blk4;
                    pnls[2][5] = this.pnlCh2Blk5;
                    pnls[2][6] = this.pnlCh2Blk6;
                    pnls[2][7] = this.pnlCh2Blk7;

                    pnls[3][0] = this.pnlCh3Blk0;
                    pnls[3][1] = this.pnlCh3Blk1;
                    pnls[3][2] = this.pnlCh3Blk2;
                    pnls[3][3] = this.pnlCh3Blk3;
                    pnls[3][4] = this.pnlCh3Blk4;
                    pnls[3][5] = this.pnlCh3Blk5;
                    pnls[3][6] = this.pnlCh3Blk6;
                    pnls[3][7] = this.pnlCh3Blk7;


                    pnls[4][0] = this.pnlCh4Blk0;
                    pnls[4][1] = this.pnlCh4Blk1;
                    pnls[4][2] = this.pnlCh4Blk2;
                    pnls[4][3] = this.pnlCh4Blk3;
                    pnls[4][4] = this.pnlCh4Blk4;
                    pnls[4][5] = this.pnlCh4Blk5;
                    pnls[4][6] = this.pnlCh4Blk6;
                    pnls[4][7] = this.pnlCh4Blk7;


                    pnls[5][0] = this.pnlCh5Blk0;
                    pnls[5][1] = this.pnlCh5Blk1;
                    pnls[5][2] = this.pnlCh5Blk2;
                    pnls[5][3] = this.pnlCh5Blk3;
                    pnls[5][4] = this.pnlCh5Blk4;
                    pnls[5][5] = this.pnlCh5Blk5;
                    pnls[5][6] = this.pnlCh5Blk6;
                    pnls[5][7] = this.pnlCh5Blk7;

                    // Each panel learns its own channel and block index from its slot in the
                    // array, so the designer values of 0 are replaced here.
                    for (int i = 0; i < CHANNELS; i++)
                    {
                        for (int j = 0; j < BLOCKS; j++)
                        {
                            // The array must be complete before this loop runs, because every slot
                            // is dereferenced without a null check.
                            pnls[i][j].channel = i;
                            pnls[i][j].block = j;
                            // Channels 0 and 1 are the inputs and keep their number. Channels 2 to
                            // 5 are outputs and map to 0 to 3, so channel 4 (Aux A) gets physical
                            // channel 2.
                            pnls[i][j].PhysicalChannel = ((i < 2) ? (i) : (i - 2));
                        }
                    }
                }

            }
        }

        /// <summary>
        /// A right-click outside any child control arrives here in client coordinates. Each branch
        /// tests a narrow strip beside one name box. For input 0, whose box starts at x = 22, the
        /// strip is 4 &lt; x &lt; 22 between the box's top and bottom. For amp output 0, whose box
        /// spans 798 to 868, the strip is 868 &lt; x &lt; 878. The first match sets selectedChannel
        /// and opens the menu.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click counts for an input only in the strip between x = 4 and the left
                // edge of its name box, at the box's height.
                if ((((e.X < txtInput0.Location.X) && (e.X > 4)) && ((e.Y > txtInput0.Location.Y) && (e.Y < (txtInput0.Location.Y + txtInput0.Height)))))
                {
                    selectedChannel = 0;
                    showChannelPopup(e.X, e.Y);
                }
                else if ((((e.X < txtInput1.Location.X) && (e.X > 4)) && ((e.Y > txtInput1.Location.Y) && (e.Y < (txtInput1.Location.Y + txtInput1.Height)))))
                {
                    selectedChannel = 1;
                    showChannelPopup(e.X, e.Y);
                }
                else if ((((e.X > (txtAmpOutput0.Location.X + txtAmpOutput0.Width)) && (e.X < ((txtAmpOutput0.Location.X + txtAmpOutput0.Width) + 10))) && ((e.Y > txtAmpOutput0.Location.Y) && (e.Y < (txtAmpOutput0.Location.Y + txtAmpOutput0.Height)))))
                {
                    selectedChannel = 2;
                    showChannelPopup(e.X, e.Y);
                }
                else if ((((e.X > (txtAmpOutput1.Location.X + txtAmpOutput1.Width)) && (e.X < ((txtAmpOutput1.Location.X + txtAmpOutput1.Width) + 10))) && ((e.Y > txtAmpOutput1.Location.Y) && (e.Y < (txtAmpOutput1.Location.Y + txtAmpOutput1.Height)))))
                {
                    selectedChannel = 3;
                    showChannelPopup(e.X, e.Y);
                }
                else if ((((e.X > (txtXLROutput0.Location.X + txtXLROutput0.Width)) && (e.X < ((txtXLROutput0.Location.X + txtXLROutput0.Width) + 10))) && ((e.Y > txtXLROutput0.Location.Y) && (e.Y < (txtXLROutput0.Location.Y + txtXLROutput0.Height)))))
                {
                    selectedChannel = 4;
                    showChannelPopup(e.X, e.Y);
                }
                else if ((((e.X > (txtXLROutput1.Location.X + txtXLROutput1.Width)) && (e.X < ((txtXLROutput1.Location.X + txtXLROutput1.Width) + 10))) && ((e.Y > txtXLROutput1.Location.Y) && (e.Y < (txtXLROutput1.Location.Y + txtXLROutput1.Height)))))
                {
                    selectedChannel = 5;
                    showChannelPopup(e.X, e.Y);
                }
            }

            // base.OnMouseUp runs for every button, after any popup has been opened.
            base.OnMouseUp(e);
        }
        #endregion
        #region --- UI Properties ---
        /// <summary>
        /// The setter dereferences every pnls slot. It relies on createPanelArray having filled the
        /// grid, and pnls is null after disposal.
        /// </summary>
        public Form MDI_Parent
        {
            get { return _mdiParent; }
            set
            {
                _mdiParent = value;
                // Every block panel takes the same parent form, and so does the mixer control.
                for (int i = 0; i < CHANNELS; i++)
                {
                    for (int j = 0; j < BLOCKS; j++)
                    {
                        pnls[i][j].MDI_Parent = MDI_Parent;
                    }
                }
                // The mixer takes the same form through its own mdiParent property.
                ampMixerControl1.mdiParent = _mdiParent;
            }
        }
        /// <summary>
        /// Setting it passes the same clipboard object to every block panel, so the surface and all
        /// 48 panels share one clipboard and its lock.
        /// </summary>
        public clipboard Clipboard
        {
            get { return _clipboard; }
            set
            {
                _clipboard = value;
                setpanelDSPClipboard();
            }
        }
        /// <summary>
        /// Replacing the device first detaches every handler from the old device, then rewires the
        /// panels, then refreshes and subscribes again. Assigning null detaches and clears the
        /// panels without subscribing to anything.
        /// </summary>
        public AmpDSPDevice amp
        {
            get { return _amp; }
            set
            {
                // Every handler added in initDisplay is removed from the old device before it is
                // replaced, so a previous device can no longer update this surface.
                if (_amp != null)
                {
                    // The old device is cast to DalvitraDevice, AmpDevice and DalvitraDSP to reach
                    // its channels and DSP, the same casts initDisplay uses, so a device must
                    // support all of them.
                    _amp.AES_Input.onAESChange -= AES_Input_onAESChange;
                    ((DalvitraDSP)_amp.DSP).onChannelDSPBypassChange -= _DSP_onDSPChanBypassChange;
                    ((DalvitraDSP)_amp.DSP).onCyclesUsedChange -= DSP_onCyclesUsedChange;
                    ((DalvitraDevice)_amp).Inputs(0).onLevChange -= onLevelChange;
                    ((DalvitraDevice)_amp).Inputs(1).onLevChange -= onLevelChange;
                    ((DalvitraDevice)_amp).Outputs(0).onLevChange -= onLevelChange;
                    ((DalvitraDevice)_amp).Outputs(1).onLevChange -= onLevelChange;
                    ((DalvitraDevice)_amp).Outputs(2).onLevChange -= onLevelChange;
                    ((DalvitraDevice)_amp).Outputs(3).onLevChange -= onLevelChange;

                    ((DalvitraDevice)_amp).Inputs(0).onNameChange -= AmpDSPControlSurface_onNameChange;
                    ((DalvitraDevice)_amp).Inputs(1).onNameChange -= AmpDSPControlSurface_onNameChange;
                    ((DalvitraDevice)_amp).Outputs(2).onNameChange -= AmpDSPControlSurface_onNameChange;
                    ((DalvitraDevice)_amp).Outputs(3).onNameChange -= AmpDSPControlSurface_onNameChange;
                    ((AmpDevice)_amp).Channel(0).onNameChange -= AmpDSPControlSurface_onNameChange;
                    ((AmpDevice)_amp).Channel(1).onNameChange -= AmpDSPControlSurface_onNameChange;

                    ((DalvitraDevice)_amp).Inputs(0).onMuteChange -= AmpDSPControlSurface_onMuteChange;
                    ((DalvitraDevice)_amp).Inputs(1).onMuteChange -= AmpDSPControlSurface_onMuteChange;
                    ((DalvitraDevice)_amp).Outputs(2).onMuteChange -= AmpDSPControlSurface_onMuteChange;
                    ((DalvitraDevice)_amp).Outputs(3).onMuteChange -= AmpDSPControlSurface_onMuteChange;
                    ((AmpDevice)_amp).Channel(0).onMuteChange -= AmpDSPControlSurface_onMuteChange;
                    ((AmpDevice)_amp).Channel(1).onMuteChange -= AmpDSPControlSurface_onMuteChange;

                    ((DalvitraDSP)_amp.DSP).onInputSourceChange -= DSP_onInputSourceChange;
                    ((DalvitraDSP)_amp.DSP).onSamplingFreqChange -= DSP_onSamplingFrequencyChange;
                    ((DalvitraDevice)_amp).deviceAccess.AccessChange -= onAccessChange;
                }

                _amp = value;

                // The panels are pointed at the new device, or cleared when it is null, before the
                // display is refreshed from it.
                setpanelDSPAmp();

                // Without a handle, the refresh and subscriptions wait for OnHandleCreated.
                if (_amp != null && IsHandleCreated)
                {
                    // If a handle already exists, the refresh runs at once. Otherwise
                    // OnHandleCreated calls initDisplay later, and either path performs the
                    // refresh and the subscriptions.
                    initDisplay();
                }
            }
        }
        #endregion
        #region --- UI Updates ---
        /// <summary>
        /// Pushes the whole device state into the controls, then subscribes to every device event.
        /// The amp setter and OnHandleCreated call it, and it returns at once when there is no
        /// device or no handle.
        /// </summary>
        public override void initDisplay()
        {
            if (_amp != null && IsHandleCreated)
            {
                // Each refresh runs once directly with null arguments, so the display shows the
                // current device state before any change event arrives.
                _onNameChange(null, null);
                _onMuteChange(null, null);
                _onSamplingFreqChange(null, null);
                _onInputSourceChange(null, null);

                // Bypass is refreshed for each DSP channel. Each index selects a row of pnls, so
                // the DSP channel count must not exceed CHANNELS.
                for (int i = 0; i < _amp.DSP.Channels; i++)
                {
                    _onDSPChanBypassChange(i);
                }

                _onCyclesUsedChange(null, null);
                _onAccessChange(null, null);
                _onAESChange(null, null);

                // Events are subscribed only after the first refresh, so the initial state is set
                // before any event handler runs.
                _amp.AES_Input.onAESChange += AES_Input_onAESChange;
                ((DalvitraDSP)_amp.DSP).onChannelDSPBypassChange += _DSP_onDSPChanBypassChange;
                ((DalvitraDSP)_amp.DSP).onCyclesUsedChange += DSP_onCyclesUsedChange;
                ((DalvitraDevice)_amp).Inputs(0).onLevChange += onLevelChange;
                ((DalvitraDevice)_amp).Inputs(1).onLevChange += onLevelChange;
                ((DalvitraDevice)_amp).Outputs(0).onLevChange += onLevelChange;
                ((DalvitraDevice)_amp).Outputs(1).onLevChange += onLevelChange;
                ((DalvitraDevice)_amp).Outputs(2).onLevChange += onLevelChange;
                ((DalvitraDevice)_amp).Outputs(3).onLevChange += onLevelChange;

                ((DalvitraDevice)_amp).Inputs(0).onNameChange += AmpDSPControlSurface_onNameChange;
                ((DalvitraDevice)_amp).Inputs(1).onNameChange += AmpDSPControlSurface_onNameChange;
                ((DalvitraDevice)_amp).Outputs(2).onNameChange += AmpDSPControlSurface_onNameChange;
                ((DalvitraDevice)_amp).Outputs(3).onNameChange += AmpDSPControlSurface_onNameChange;
                ((AmpDevice)_amp).Channel(0).onNameChange += AmpDSPControlSurface_onNameChange;
                ((AmpDevice)_amp).Channel(1).onNameChange += AmpDSPControlSurface_onNameChange;

                ((DalvitraDevice)_amp).Inputs(0).onMuteChange += AmpDSPControlSurface_onMuteChange;
                ((DalvitraDevice)_amp).Inputs(1).onMuteChange += AmpDSPControlSurface_onMuteChange;
                ((DalvitraDevice)_amp).Outputs(2).onMuteChange += AmpDSPControlSurface_onMuteChange;
                ((DalvitraDevice)_amp).Outputs(3).onMuteChange += AmpDSPControlSurface_onMuteChange;
                ((AmpDevice)_amp).Channel(0).onMuteChange += AmpDSPControlSurface_onMuteChange;
                ((AmpDevice)_amp).Channel(1).onMuteChange += AmpDSPControlSurface_onMuteChange;

                ((DalvitraDSP)_amp.DSP).onInputSourceChange += DSP_onInputSourceChange;
                ((DalvitraDSP)_amp.DSP).onSamplingFreqChange += DSP_onSamplingFrequencyChange;
                ((DalvitraDevice)_amp).deviceAccess.AccessChange += onAccessChange;

                // The mixer receives the DSP last, after all channel state is shown.
                this.ampMixerControl1.dsp = _amp.DSP;
            }
        }
        #endregion

        #region --- UI Events ---
        /// <summary>
        /// Builds the context menu for selectedChannel and opens it at client point (x, y). It
        /// reads _amp.deviceAccess and _clipboard without null checks, so both must be set. The
        /// item handlers read selectedChannel when they are clicked, not when the menu is built.
        /// </summary>
        private void showChannelPopup(int x, int y)
        {
            ToolStripMenuItem clearChan = null;
            ToolStripMenuItem pasteChan = null;
            ToolStripMenuItem clrChan = null;
            ToolStripMenuItem linkTo = null;

            // Without full access no items are built, so the context menu is shown with nothing in
            // it.
            if (((_amp.deviceAccess.Full_Access)))
            {
                // it is reused for each item added to the Link submenu.
                ToolStripMenuItem it = null;

                // Indices below NUMBER_OF_INPUT_CHANNELS are inputs. The input and output menus
                // differ only in their labels, their clipboard tag and their link targets.
                if (selectedChannel < ((DalvitraDSP)_amp.DSP).NUMBER_OF_INPUT_CHANNELS)
                {
                    // clrChan holds the Clear and Mute item and clearChan the Copy item. Both call
                    // handlers that act on selectedChannel.
                    clrChan = new ToolStripMenuItem("Clear and Mute Input Channel", null, new EventHandler(onClearClick));
                    clearChan = new ToolStripMenuItem("Copy Input Channel", null, new EventHandler(onCopyClick));
                    // The lock is held only while the tag is read.
                    _clipboard.acquireLock();
                    // The clipboard string tags what was copied. An input copy can be pasted only
                    // onto an input and an output copy only onto an output, because the Paste item
                    // appears only when the tag matches.
                    if (_clipboard.ClipboardString == "Input DSP Chan Copy")
                        pasteChan = new ToolStripMenuItem("Paste Input Channel", null, new EventHandler(onPasteClick));
                    _clipboard.releaseLock();
                    // The Link submenu holds one item per possible target. Each item's Tag, read
                    // in onLinkTo, is the target's channel index.
                    linkTo = new ToolStripMenuItem("Link");
                    // There are two inputs, so the only link target is the other input: Tag 1 from
                    // input 0, Tag 0 from input 1.
                    if (selectedChannel == 0)
                    {
                        it = new ToolStripMenuItem("Copy To And Link To Input 2", null, new EventHandler(onLinkTo));
                        it.Tag = 1;
                        linkTo.DropDownItems.Add(it);
                    }
                    else
                    {
                        it = new ToolStripMenuItem("Copy To And Link To Input 1", null, new EventHandler(onLinkTo));
                        it.Tag = 0;
                        linkTo.DropDownItems.Add(it);
                    }
                }
                else
                {
                    clrChan = new ToolStripMenuItem("Clear and Mute Output Channel", null, new EventHandler(onClearClick));
                    clearChan = new ToolStripMenuItem("Copy Output Channel", null, new EventHandler(onCopyClick));
                    if (_clipboard.ClipboardString == "Output DSP Chan Copy")
                        pasteChan = new ToolStripMenuItem("Paste Output Channel", null, new EventHandler(onPasteClick));
                    linkTo = new ToolStripMenuItem("Link");
                    // Each output offers every other output as a link target and leaves out
                    // itself. Tags 2 to 5 are Output 1, Output 2, Aux A and Aux B.
                    if (selectedChannel != 2)
                    {
                        // For example, from Aux A (4) the submenu lists Output 1, Output 2 and Aux
                        // B, with Tags 2, 3 and 5.
                        it = new ToolStripMenuItem("Copy To And Link To Output 1", null, new EventHandler(onLinkTo));
                        it.Tag = 2;
                        linkTo.DropDownItems.Add(it);
                    }
                    if (selectedChannel != 3)
                    {
                        it = new ToolStripMenuItem("Copy To And Link to Output 2", null, new EventHandler(onLinkTo));
                        it.Tag = 3;
                        linkTo.DropDownItems.Add(it);
                    }
                    if (selectedChannel != 4)
                    {
                        it = new ToolStripMenuItem("Copy To And Link to Aux A", null, new EventHandler(onLinkTo));
                        it.Tag = 4;
                        linkTo.DropDownItems.Add(it);
                    }
                    if (selectedChannel != 5)
                    {
                        it = new ToolStripMenuItem("Copy To And Link to Aux B", null, new EventHandler(onLinkTo));
                        it.Tag = 5;
                        linkTo.DropDownItems.Add(it);
                    }
                }
            }

            // A new menu is built on every call. Items are added in the order Clear, Copy, Paste,
            // Link, and any that were not created are skipped.
            ContextMenuStrip cin = new ContextMenuStrip();
            if (clrChan != null)
                cin.Items.Add(clrChan);

            if (clearChan != null)
                cin.Items.Add(clearChan);

            if (pasteChan != null)
                cin.Items.Add(pasteChan);

            if (linkTo != null)
                cin.Items.Add(linkTo);

            // x and y are in this control's client coordinates. The button handlers add the
            // button's Location to the mouse offset before calling.
            cin.Show(PointToScreen(new Point(x, y)));
        }

        /// <summary>
        /// Builds the themed background in three steps, with layout suspended throughout. First it
        /// draws the full canvas and cuts the mixer background from it. Second, only when
        /// _panelBuffer is null, it draws the boxes and labels into the buffer and cuts the LED,
        /// link and block-panel backgrounds. Third, while complete is false, it assigns those cuts
        /// to the child controls.
        /// </summary>
        private void generateBG()
        {
            SuspendLayout();
            // The scroll position is reset so that child Locations equal their unscrolled
            // positions while the background is cut from the buffer.
            this.AutoScrollPosition = new Point(0, 0);
            // The canvas is at least AutoScrollMinSize plus margin (1000 by 300 with no margin),
            // and grows to the control's size when the control is larger.
            int canvasWidth = AutoScrollMinSize.Width + AutoScrollMargin.Width;
            // For example, with an AutoScrollMinSize of 1000 by 300, no margin and the designer
            // size of 882 by 221, the canvas is 1000 by 300.
            int canvasHeight = AutoScrollMinSize.Height + AutoScrollMargin.Height;

            // For example, a control widened to 1200 pixels gets a canvas 1200 pixels wide plus
            // the margin, while a narrower control keeps the minimum.
            if (this.Width > 0 && this.Width > canvasWidth)
                canvasWidth = this.Width + AutoScrollMargin.Width;

            if (this.Height > 0 && this.Height > canvasHeight)
                canvasHeight = this.Height + AutoScrollMargin.Height;

            // The mixer background doubles as the "already built" flag. OnResize clears it along
            // with the panel buffer so that everything is rebuilt.
            if (ampMixerControl1.BackgroundImage == null)
            {
                // The canvas is temporary and is disposed at the end of this branch, once nothing
                // more is cut from it.
                Bitmap _component = new Bitmap(canvasWidth, canvasHeight);

                using (Graphics _componentgfx = Graphics.FromImage(_component))
                {
                    // ThemedPaintBackground, from the base class, fills the whole canvas starting
                    // at (0, 0).
                    ThemedPaintBackground(_componentgfx, canvasWidth, canvasHeight, 0, 0);
                }

                // Mixer-sized bitmap. It becomes the mixer's BackgroundImage, and so also the flag
                // tested above.
                Bitmap background = new Bitmap(ampMixerControl1.Width, ampMixerControl1.Height);

                using (Graphics bkg = Graphics.FromImage(background))
                {
                    // The mixer gets just the part of the themed background that lies under it, so
                    // it blends with the surface.
                    bkg.DrawImage(_component, new Rectangle(0, 0, ampMixerControl1.Width, ampMixerControl1.Height), ampMixerControl1.Location.X, ampMixerControl1.Location.Y, ampMixerControl1.Width, ampMixerControl1.Height, GraphicsUnit.Pixel);
                }

                ampMixerControl1.BackgroundImage = background;

                if (_panelBuffer == null)
                {
                    // The buffer has a fixed size regardless of canvas size, and only its area is
                    // painted and cut into child backgrounds.
                    _panelBuffer = new Bitmap(900, 250);
                    using (Graphics gfx = Graphics.FromImage(_panelBuffer))
                    {
                        // Copies the canvas at its own size from (0, 0). The 900 by 250 buffer
                        // keeps only the top-left part.
                        gfx.DrawImageUnscaled(_component, new Rectangle(0, 0, _panelBuffer.Width, _panelBuffer.Height));
                        // ExtendedGraphics supplies the rounded-rectangle fill and outline used
                        // for the four boxes.
                        ExtendedGraphics eg = new ExtendedGraphics(gfx);

                        int offset = 5;
                        int xOffset = 2;
                        // With the mixer at (424, 18) and 30 by 212, the left boxes are 424 − 5 −
                        // 2 = 417 wide, and each is (230 − 18) / 2 − 5 = 101 high.
                        int width = ampMixerControl1.Left - offset - xOffset;
                        // height is the top edge shared by both upper boxes, which is the mixer's
                        // Top of 18.
                        int height = ampMixerControl1.Top;
                        int ybot = (ampMixerControl1.Bottom - height) / 2 - offset;
                        int round = 5;

                        // An angle of 0 makes the gradient run horizontally across the upper left
                        // box, from _color3 at its left edge to _color2 at its right.
                        using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(xOffset, height, width, ybot), _color3, _color2, 0.0f))
                        {
                            eg.FillRoundRectangle(brush, xOffset, height, width, ybot, round);
                            eg.DrawRoundRectangle(myPen, xOffset, height, width, ybot, round);
                        }

                        using (SolidBrush b = new SolidBrush(_color3))
                        {
                            // The second left box starts below the first with a 10-pixel gap: 18 +
                            // 101 + 10 = 129.
                            eg.FillRoundRectangle(b, xOffset, height + ybot + 2 * offset, width, ybot, round);
                            eg.DrawRoundRectangle(myPen, xOffset, height + ybot + 2 * offset, width, ybot, round);
                        }
                        // The right column starts 5 pixels past the mixer's right edge: 424 + 30 +
                        // 5 = 459.
                        xOffset = ampMixerControl1.Right + offset;
                        height = ampMixerControl1.Top;
                        // For now this is the full mixer height, 230 − 18 = 212. It is halved
                        // inside the brush block.
                        ybot = ampMixerControl1.Bottom - height;
                        // The right boxes start 5 pixels past the mixer (459) and reach 15 past
                        // the amp output name boxes (883), so they are 424 wide.
                        width = (txtAmpOutput0.Right + 15) - xOffset;


                        using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(xOffset, height, width, ybot), _color2, _color3, 0.0f))
                        {
                            // The gradient brush is built over the full 212-pixel height before
                            // ybot is halved, so both right boxes share one continuous gradient.
                            ybot = ybot / 2 - offset;
                            // Each right box is 212 / 2 − 5 = 101 high, the same as the left
                            // boxes.
                            eg.FillRoundRectangle(brush, xOffset, height, width, ybot, round);
                            eg.DrawRoundRectangle(myPen, xOffset, height, width, ybot, round);
                            // The lower right box starts at 18 + 101 + 10 = 129, level with the
                            // lower left box.
                            height = height + ybot + 2 * offset;
                            eg.FillRoundRectangle(brush, xOffset, height, width, ybot, round);
                            eg.DrawRoundRectangle(myPen, xOffset, height, width, ybot, round);
                        }


                        // These rectangles place the channel labels beside the name boxes,
                        // matching the areas OnMouseUp treats as channel buttons.
                        Rectangle chanbtn1 = new Rectangle(txtInput0.Left - 16, txtInput0.Top, 8, 16);
                        Rectangle chanbtn2 = new Rectangle(txtInput1.Left - 16, txtInput1.Top, 8, 16);
                        Rectangle chanbtn3 = new Rectangle(txtAmpOutput0.Right, txtAmpOutput0.Top, 15, 16);
                        Rectangle chanbtn4 = new Rectangle(txtAmpOutput1.Right, txtAmpOutput1.Top, 15, 16);
                        Rectangle chanbtn5 = new Rectangle(txtXLROutput0.Right, txtXLROutput0.Top, 15, 16);
                        Rectangle chanbtn6 = new Rectangle(txtXLROutput1.Right, txtXLROutput1.Top, 15, 16);

                        // AutoScrollPosition is (0, 0) after the reset at the top, so the Y term
                        // adds nothing. The heading sits _font.Height + 2 pixels above the first
                        // input box.
                        gfx.DrawString("Amplifier Inputs", _font, myPen.Brush, new Rectangle(txtInput0.Left, AutoScrollPosition.Y + txtInput0.Top - _font.Height - 2, 104, 16), StringFormat.GenericDefault);
                        gfx.DrawString("Amplifier Outputs", _font, myPen.Brush, new Rectangle(ckMuteXLROut1.Left, AutoScrollPosition.Y + txtAmpOutput0.Top - _font.Height - 2, 104, 16), StringFormat.GenericDefault);
                        // The Aux Outputs heading goes below the last aux name box, 2 pixels under
                        // its bottom edge, rather than above the first.
                        gfx.DrawString("Aux Outputs", _font, myPen.Brush, new Rectangle(ckMuteXLROut1.Left, this.txtXLROutput1.Bottom + 2, 88, 16), StringFormat.GenericDefault);
                        // The channel letters are drawn in the rectangles left of the input boxes
                        // and right of the output boxes, where the channel buttons are also
                        // placed.
                        gfx.DrawString("1", _font, myPen.Brush, chanbtn1, StringFormat.GenericDefault);
                        gfx.DrawString("2", _font, myPen.Brush, chanbtn2, StringFormat.GenericDefault);
                        gfx.DrawString("1", _font, myPen.Brush, chanbtn3, StringFormat.GenericDefault);
                        gfx.DrawString("2", _font, myPen.Brush, chanbtn4, StringFormat.GenericDefault);
                        gfx.DrawString("A", _font, myPen.Brush, chanbtn5, StringFormat.GenericDefault);
                        gfx.DrawString("B", _font, myPen.Brush, chanbtn6, StringFormat.GenericDefault);

                        // The Mixer label sits one _font height above the mixer's top and 2 pixels
                        // left of it.
                        gfx.DrawString("Mixer", _font, myPen.Brush, new Point(ampMixerControl1.Left - 2, ampMixerControl1.Top - _font.Height), StringFormat.GenericDefault);


                        // Each Sig label is placed one small-font height above its LED and 2
                        // pixels left of it.
                        gfx.DrawString("Sig", _fontSmall, myPen.Brush, new Point(this.ledSig1.Left - 2, ledSig1.Top - _fontSmall.Height), StringFormat.GenericDefault);
                        gfx.DrawString("Sig", _fontSmall, myPen.Brush, new Point(this.ledSig2.Left - 2, ledSig2.Top - _fontSmall.Height), StringFormat.GenericDefault);
                        gfx.DrawString("Sig", _fontSmall, myPen.Brush, new Point(this.ledSig3.Left - 2, ledSig3.Top - _fontSmall.Height), StringFormat.GenericDefault);
                        gfx.DrawString("Sig", _fontSmall, myPen.Brush, new Point(this.ledSig4.Left - 2, ledSig4.Top - _fontSmall.Height), StringFormat.GenericDefault);
                        gfx.DrawString("Sig", _fontSmall, myPen.Brush, new Point(this.ledSig5.Left - 2, ledSig5.Top - _fontSmall.Height), StringFormat.GenericDefault);
                        gfx.DrawString("Sig", _fontSmall, myPen.Brush, new Point(this.ledSig6.Left - 2, ledSig6.Top - _fontSmall.Height), StringFormat.GenericDefault);

                        // DSP Usage is drawn in white, _panelFont.Height + 10 pixels above the
                        // first usage LED.
                        gfx.DrawString("DSP Usage", _panelFont, myWhitePen.Brush, ledStatus1.Left, ledStatus1.Top - _panelFont.Height - 10);
                        // The rate, input-source and AES captions start at their LED's right edge,
                        // 1 pixel above its top, so each reads as that LED's caption.
                        gfx.DrawString("Analog Input", _panelFont, myWhitePen.Brush, ledAnalogInput.Right, ledAnalogInput.Top - 1);
                        gfx.DrawString("Digital Input", _panelFont, myWhitePen.Brush, ledDigitalInput.Right, ledDigitalInput.Top - 1);
                        gfx.DrawString("AES/EBU Status", _panelFont1, myWhitePen.Brush, ledAESLock.Right, ledAESLock.Top - 1);
                        gfx.DrawString("44.1 kHz", _panelFont1, myWhitePen.Brush, led441k.Right, led441k.Top - 1);
                        gfx.DrawString("48 kHz", _panelFont1, myWhitePen.Brush, led48k.Right, led48k.Top - 1);
                        gfx.DrawString("88.2 kHz", _panelFont1, myWhitePen.Brush, led882k.Right, led882k.Top - 1);
                        gfx.DrawString("96 kHz", _panelFont1, myWhitePen.Brush, led96k.Right, led96k.Top - 1);

                    }

                    // The LED backgrounds are cut from the finished buffer, labels included, so
                    // the transparent look matches what is painted beneath them. One cut per
                    // column is reused by every LED in that column.
                    bIn = new Bitmap(ledSig1.Size.Width, ledSig1.Size.Height);

                    using (Graphics inputBMP = Graphics.FromImage((Image)bIn))
                    {
                        inputBMP.DrawImage(_panelBuffer, new Rectangle(0, 0, ledSig1.Size.Width, ledSig1.Size.Height), ledSig1.Location.X, ledSig1.Location.Y, ledSig1.Size.Width, ledSig1.Size.Height, GraphicsUnit.Pixel);
                    }

                    bOut = new Bitmap(ledSig3.Size.Width, ledSig3.Size.Height);

                    using (Graphics outputBMP = Graphics.FromImage((Image)bOut))
                    {
                        outputBMP.DrawImage(_panelBuffer, new Rectangle(0, 0, ledSig3.Size.Width, ledSig3.Size.Height), ledSig3.Location.X, ledSig3.Location.Y, ledSig3.Size.Width, ledSig3.Size.Height, GraphicsUnit.Pixel);
                    }

                    // Both link controls share this one bitmap, cut at the position of the first
                    // link control.
                    bControl = new Bitmap(controlSurfaceLink1.Size.Width, controlSurfaceLink2.Size.Height);

                    using (Graphics controlBMP = Graphics.FromImage((Image)bControl))
                    {
                        controlBMP.DrawImage(_panelBuffer, new Rectangle(0, 0, controlSurfaceLink1.Width, controlSurfaceLink1.Height), controlSurfaceLink1.Location.X, controlSurfaceLink1.Location.Y, controlSurfaceLink1.Width, controlSurfaceLink1.Height, GraphicsUnit.Pixel);
                    }

                    // Every usage, rate, input-source and AES LED shows this one cut, taken at
                    // led48k's position, so they all share the look of that spot.
                    bStatus = new Bitmap(led48k.Width, led48k.Height);

                    using (Graphics statusBMP = Graphics.FromImage((Image)bStatus))
                    {
                        statusBMP.DrawImage(_panelBuffer, new Rectangle(0, 0, led48k.Width, led48k.Height), led48k.Location.X, led48k.Location.Y, led48k.Width, led48k.Height, GraphicsUnit.Pixel);
                    }

                    /*-- Block Displays --*/

                    bPanels = new Bitmap[CHANNELS][];

                    for (int i = 0; i < CHANNELS; i++)
                        bPanels[i] = new Bitmap[BLOCKS];

                    bool brk = false;

                    // This outer loop stops only when the inner loops reach the last block of
                    // channel 2. That happens only while every panel in channel 2 exists, which
                    // createPanelArray ensures before any handle is created.
                    while (!brk)
                    {
                        // The source rectangle covers the whole small bitmap. Only the strip
                        // copied from the panel buffer changes per block.
                        Rectangle srcrec = new Rectangle(0, 0, DSPpanel.MSSGWIDTH, DSPpanel.MSSGHEIGHT);

                        // The block backgrounds are cut only for even channels and shared with the
                        // odd channel below, because each pair sits on matching panel rows. When i
                        // is 2, the same bitmap also serves channels 4 and 5, which line up with
                        // channels 2 and 3 in the same columns. Reaching the last block of channel
                        // 2 therefore fills every slot, and the loop exits from there.
                        for (int i = 0; i < CHANNELS; i += 2)
                        {
                            for (int j = 0; j < BLOCKS; j++)
                            {
                                // Slots without a panel are skipped, and their bPanels entries
                                // stay null.
                                if (pnls[i] != null && pnls[i][j] != null)
                                {
                                    // A new bitmap is made for each even-row block, and its
                                    // reference is stored in two or four bPanels slots below.
                                    Bitmap bpan = new Bitmap(DSPpanel.MSSGWIDTH, DSPpanel.MSSGHEIGHT);

                                    // For example, pnlCh0Blk0 at (160, 40), 30 by 34, has Bottom
                                    // 74, so its strip is cut from x = 160, y = 74 − MSSGHEIGHT,
                                    // MSSGWIDTH by MSSGHEIGHT pixels.
                                    var x = pnls[i][j].Left;
                                    // The message area is the bottom strip of a block panel,
                                    // MSSGHEIGHT high, so the copy starts that far above the
                                    // panel's bottom edge.
                                    var y = pnls[i][j].Bottom - DSPpanel.MSSGHEIGHT;

                                    using (Graphics panelBMP = Graphics.FromImage((Image)bpan))
                                    {
                                        // In this call srcrec is the destination rectangle: the
                                        // strip at (x, y) in the buffer fills the whole small
                                        // bitmap.
                                        panelBMP.DrawImage(_panelBuffer, srcrec, x, y, bpan.Width, bpan.Height, GraphicsUnit.Pixel);
                                    }

                                    // Channels 0 and 1 share one Bitmap object per block rather
                                    // than a copy, so disposing it would clear the background for
                                    // both channels.
                                    bPanels[i][j] = bpan;
                                    bPanels[i + 1][j] = bpan;

                                    if (i == 2)
                                    {
                                        bPanels[i + 2][j] = bpan;
                                        bPanels[i + 3][j] = bpan;

                                        if (j == BLOCKS - 1)
                                        {
                                            // Setting i to CHANNELS and breaking leaves the inner
                                            // loop, and the outer for then ends because i <
                                            // CHANNELS fails. brk ends the while.
                                            i = CHANNELS;
                                            brk = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The full canvas is needed only for cutting, so it is disposed once the mixer
                // background and buffer have been drawn from it.
                _component.Dispose();
            }

            // Backgrounds are handed to the child controls only once. Later calls reuse the
            // bitmaps they already hold.
            if (!complete)
            {
                // Both input Sig LEDs show bIn, and all four output Sig LEDs show bOut, the cuts
                // taken at ledSig1 and ledSig3.
                ledSig1.BackgroundImage = bIn;
                ledSig2.BackgroundImage = bIn;
                ledSig3.BackgroundImage = bOut;
                ledSig4.BackgroundImage = bOut;
                ledSig5.BackgroundImage = bOut;
                ledSig6.BackgroundImage = bOut;

                controlSurfaceLink1.BackgroundImage = bControl;
                controlSurfaceLink2.BackgroundImage = bControl;

                led441k.BackgroundImage = bStatus;
                led48k.BackgroundImage = bStatus;
                led882k.BackgroundImage = bStatus;
                led96k.BackgroundImage = bStatus;
                ledAESLock.BackgroundImage = bStatus;
                ledAnalogInput.BackgroundImage = bStatus;
                ledDigitalInput.BackgroundImage = bStatus;
                ledStatus1.BackgroundImage = bStatus;
                ledStatus2.BackgroundImage = bStatus;
                ledStatus3.BackgroundImage = bStatus;
                ledStatus4.BackgroundImage = bStatus;
                ledStatus5.BackgroundImage = bStatus;
                ledStatus6.BackgroundImage = bStatus;
                ledStatus7.BackgroundImage = bStatus;
                ledStatus8.BackgroundImage = bStatus;
                ledStatus9.BackgroundImage = bStatus;
                ledStatus10.BackgroundImage = bStatus;
                ledStatus11.BackgroundImage = bStatus;
                ledStatus12.BackgroundImage = bStatus;
                ledStatus13.BackgroundImage = bStatus;

                // These assignments mirror the sharing used when the bitmaps were cut: even
                // channel i passes its bitmaps to i+1, and channel 2 also passes them to 4 and 5.
                // The complete flag is set only after the last block of channel 2, so the
                // assignments are tried again on later calls until every panel has its bitmap.
                for (int i = 0; i < CHANNELS; i += 2)
                {
                    for (int j = 0; j < BLOCKS; j++)
                    {
                        // A panel that already holds a bitmap is left alone, so a call after a
                        // resize does not replace bitmaps already handed out.
                        if (pnls[i] != null && pnls[i][j] != null && pnls[i][j].MsgAreaBitmap == null)
                        {
                            // The odd row below receives bPanels[i + 1][j], which is the same
                            // object as bPanels[i][j].
                            pnls[i][j].MsgAreaBitmap = bPanels[i][j];
                            if (pnls[i + 1] != null && pnls[i + 1][j] != null)
                                pnls[i + 1][j].MsgAreaBitmap = bPanels[i + 1][j];

                            if (i == 2)
                            {
                                // Rows 4 and 5 are assigned together and only when both panels
                                // exist, so complete cannot become true while either one is
                                // missing.
                                if (pnls[i + 2] != null && pnls[i + 2][j] != null && pnls[i + 3] != null && pnls[i + 3][j] != null)
                                {
                                    pnls[i + 2][j].MsgAreaBitmap = bPanels[i + 2][j];
                                    pnls[i + 3][j].MsgAreaBitmap = bPanels[i + 3][j];

                                    if (j == BLOCKS - 1)
                                    {
                                        i = CHANNELS;
                                        complete = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Passing false resumes layout without forcing a layout pass right away.
            ResumeLayout(false);
        }

        /// <summary>
        /// Points every block panel at the current device's link manager, access rights, VCAs and
        /// DSP, or clears them when amp is null. Through the ?. guard it does nothing when pnls is
        /// null or row 0 was never filled.
        /// </summary>
        private void setpanelDSPAmp()
        {
            if (pnls?[0] != null)
            {
                for (int i = 0; i < CHANNELS; i++)
                {
                    foreach (DSPpanel p in pnls[i])
                    {
                        if (_amp != null)
                        {
                            // Each panel gets the link manager, access rights, VCAs, DSP and
                            // device of the current amp. Clearing leaves Device as it was.
                            p.linkManager = ((AmpDevice)_amp).linkManager;
                            p.access = ((AmpDevice)_amp).deviceAccess;
                            p.VCAS = _amp.VCAS;
                            p.dsp = _amp.DSP;
                            p.Device = _amp;
                        }
                        else
                        {
                            p.linkManager = null;
                            p.access = null;
                            p.VCAS = null;
                            p.dsp = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives every block panel the surface's clipboard. Like setpanelDSPAmp, it does nothing
        /// when pnls or its first row is null.
        /// </summary>
        private void setpanelDSPClipboard()
        {
            if (pnls?[0] != null)
            {
                for (int i = 0; i < CHANNELS; i++)
                {
                    foreach (DSPpanel p in pnls[i])
                    {
                        p.Clipboard = _clipboard;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the link dialog for the device's link manager. The copy, link and paste happen
        /// later in ld_onLinkClick, when the dialog raises onLinkClick with a group.
        /// </summary>
        private void onLinkTo(object sender, EventArgs e)
        {
            // Tag holds the target channel index in the same 0 to 5 numbering as selectedChannel,
            // set in showChannelPopup.
            linkChannel = (int)((ToolStripMenuItem)sender).Tag;
            frmLinkChanDialog ld = new frmLinkChanDialog();
            ld.LinkManager = ((AmpDevice)_amp).linkManager;
            ld.onLinkClick += ld_onLinkClick;
            ld.ShowDialog();
        }

        /// <summary>
        /// Writes selectedChannel's DSP settings as UTF-8 into a fresh clipboard stream and tags
        /// the clipboard as an input or output copy, holding the clipboard lock for both the write
        /// and the tag. For example, with two input channels, selectedChannel 3 is tagged as an
        /// output copy.
        /// </summary>
        private void onCopyClick(object sender, EventArgs e)
        {
            _clipboard.acquireLock();
            _amp.DSP.CopyChannelToStream(_clipboard.newClipboardStream(), new UTF8Encoding(), selectedChannel);
            // The tag written here is what showChannelPopup compares against to decide whether to
            // offer Paste for inputs or for outputs.
            _clipboard.ClipboardString = (selectedChannel < _amp.DSP.NUMBER_OF_INPUT_CHANNELS) ? "Input DSP Chan Copy" : "Output DSP Chan Copy";
            _clipboard.releaseLock();
        }

        /// <summary>
        /// Loads the clipboard stream into selectedChannel's DSP channel. The finally block
        /// releases the lock even if loading throws, so a failed load does not leave the clipboard
        /// locked.
        /// </summary>
        private void onPasteClick(object sender, EventArgs e)
        {
            _clipboard.acquireLock();
            try
            {
                _amp.DSP.LoadChannelFromStream(_clipboard.clipboardStream(), true, selectedChannel);
            }
            finally
            {
                _clipboard.releaseLock();
            }
        }

        /// <summary>
        /// Mutes the device channel behind selectedChannel and clears its DSP settings. For
        /// example, with two inputs, selectedChannel 1 uses Inputs(1) and selectedChannel 3 uses
        /// Outputs(1).
        /// </summary>
        private void onClearClick(object sender, EventArgs e)
        {
            DalvitraChannel achan = null;

            if (selectedChannel < _amp.DSP.NUMBER_OF_INPUT_CHANNELS)
            {
                achan = ((DalvitraDevice)_amp).Inputs(selectedChannel);
            }
            else
            {
                // Output channels are numbered after the inputs in selectedChannel, so the device
                // output index is the difference. With two inputs, channel 4 becomes Outputs(2).
                achan = ((DalvitraDevice)_amp).Outputs(selectedChannel - _amp.DSP.NUMBER_OF_INPUT_CHANNELS);
            }

            // If there is no device channel, the method stops here, so nothing is muted or
            // cleared.
            if (achan == null)
                return;

            // The channel is muted and its event raised before the DSP channel is cleared, so the
            // mute buttons update first.
            achan.Mute = true;
            achan.fireMuteEvent();
            _amp.DSP.clearChannel(selectedChannel, false);
        }

        /// <summary>
        /// Handles all six mute buttons. isInputChannel and channel come from the lambda each
        /// button registers, so the sender is needed only to read Checked and to set the colour.
        /// </summary>
        private void onMuteCheckedChanged(object sender, EventArgs e, bool isInputChannel, int channel)
        {
            // The sender is always one of the six check boxes wired in InitializeComponent.
            CheckBox mute = sender as CheckBox;

            // Changes are ignored until a device is assigned. Without a device, the button colour
            // is also left unchanged.
            if (_amp != null)
            {
                // For example, ckMuteXLROut1 passes false and 3, so it sets Outputs(3).Mute.
                if (isInputChannel)
                {
                    ((DalvitraDevice)_amp).Inputs(channel).Mute = mute.Checked;
                }
                else
                {
                    ((DalvitraDevice)_amp).Outputs(channel).Mute = mute.Checked;
                }
                // Red marks a muted channel. The same colour change happens when _onMuteChange
                // sets Checked from the device, because that also raises CheckedChanged.
                mute.BackColor = (mute.Checked ? Color.Red : Color.White);
            }
        }



        /// <summary>
        /// Device name events arrive here, and the refresh itself runs in _onNameChange.
        /// </summary>
        private void AmpDSPControlSurface_onNameChange()
        {
            // Device events may arrive off the UI thread. Invoke runs the update on the UI thread
            // and waits for it to finish.
            if (IsHandleCreated && !IsDisposed)
                this.Invoke(new EventHandler(_onNameChange));
        }

        /// <summary>
        /// Reads all six names from the device in one pass. Setting Text does not raise Leave, so
        /// these assignments do not write the names back.
        /// </summary>
        private void _onNameChange(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                txtInput0.Text = ((DalvitraDevice)_amp).Inputs(0).Name;
                txtInput1.Text = ((DalvitraDevice)_amp).Inputs(1).Name;
                // The amp output names are read through Outputs here, but written through Channel
                // in txtAmp0_Leave and txtAmp1_Leave.
                txtAmpOutput0.Text = ((DalvitraDevice)_amp).Outputs(0).Name;
                txtAmpOutput1.Text = ((DalvitraDevice)_amp).Outputs(1).Name;
                txtXLROutput0.Text = ((DalvitraDevice)_amp).Outputs(2).Name;
                txtXLROutput1.Text = ((DalvitraDevice)_amp).Outputs(3).Name;
            }
        }

        /// <summary>
        /// Same pattern as the name handler, for mute events.
        /// </summary>
        private void AmpDSPControlSurface_onMuteChange()
        {
            if (IsHandleCreated && !IsDisposed)
                this.Invoke(new EventHandler(_onMuteChange));
        }

        /// <summary>
        /// Runs for device mute events and once from initDisplay. Each check box then matches its
        /// device channel, and onMuteCheckedChanged sets its colour.
        /// </summary>
        private void _onMuteChange(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                // Setting Checked fires onMuteCheckedChanged, which writes the same value back to
                // the device channel.
                ckMuteIn0.Checked = ((DalvitraDevice)_amp).Inputs(0).Mute;
                ckMuteIn1.Checked = ((DalvitraDevice)_amp).Inputs(1).Mute;
                ckMuteAmpOut0.Checked = ((DalvitraDevice)_amp).Outputs(0).Mute;
                ckMuteAmpOut1.Checked = ((DalvitraDevice)_amp).Outputs(1).Mute;
                ckMuteXLROut0.Checked = ((DalvitraDevice)_amp).Outputs(2).Mute;
                ckMuteXLROut1.Checked = ((DalvitraDevice)_amp).Outputs(3).Mute;
            }
        }

        /// <summary>
        /// Return is the only key handled. Other keys simply type into the box.
        /// </summary>
        private void txtIn0_keyDown(object sender, KeyEventArgs e)
        {
            // Return commits the name at once, just as leaving the box does.
            if (e.KeyCode == Keys.Return)
                this.txtIn0_Leave(sender, null);
        }

        /// <summary>
        /// Commits input 0's name when the box loses focus or Return is pressed. Unchanged text
        /// writes nothing.
        /// </summary>
        private void txtIn0_Leave(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                // The name is written only when it differs, so leaving the box without editing
                // sends no change.
                if (txtInput0.Text != ((DalvitraDevice)_amp).Inputs(0).Name)
                    ((DalvitraDevice)_amp).Inputs(0).Name = txtInput0.Text;
            }
        }

        /// <summary>
        /// Same as txtIn0_Leave, for input 1.
        /// </summary>
        private void txtIn1_Leave(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (txtInput1.Text != ((DalvitraDevice)_amp).Inputs(1).Name)
                    ((DalvitraDevice)_amp).Inputs(1).Name = txtInput1.Text;
            }
        }

        private void txtIn1_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.txtIn1_Leave(sender, null);
        }

        private void txtAmp0_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.txtAmp0_Leave(sender, null);
        }

        private void txtAmp1_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.txtAmp1_Leave(sender, null);
        }

        /// <summary>
        /// Commits amp output 0's name through Channel(0). Unchanged text writes nothing.
        /// </summary>
        private void txtAmp0_Leave(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (txtAmpOutput0.Text != ((AmpDevice)_amp).Channel(0).Name)
                    ((AmpDevice)_amp).Channel(0).Name = txtAmpOutput0.Text;
            }
        }

        private void txtAmp1_Leave(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (txtAmpOutput1.Text != ((AmpDevice)_amp).Channel(1).Name)
                    ((AmpDevice)_amp).Channel(1).Name = txtAmpOutput1.Text;
            }
        }

        /// <summary>
        /// Aux A's box maps to device output 2, and Aux B's box to output 3.
        /// </summary>
        private void txtXLR0_Leave(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (txtXLROutput0.Text != ((DalvitraDevice)_amp).Outputs(2).Name)
                    ((DalvitraDevice)_amp).Outputs(2).Name = txtXLROutput0.Text;
            }
        }

        private void txtXLR0_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.txtXLR0_Leave(sender, null);
        }

        private void txtXLR1_Leave(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (txtXLROutput1.Text != ((DalvitraDevice)_amp).Outputs(3).Name)
                    ((DalvitraDevice)_amp).Outputs(3).Name = txtXLROutput1.Text;
            }
        }

        private void txtXLR1_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.txtXLR1_Leave(sender, null);
        }

        /// <summary>
        /// Bypass events carry a channel index, which Invoke passes as the single argument of
        /// delegateChanUIEvent.
        /// </summary>
        void _DSP_onDSPChanBypassChange(int chan)
        {
            if (IsHandleCreated && !IsDisposed)
                this.Invoke(new delegateChanUIEvent(_onDSPChanBypassChange), chan);
        }

        /// <summary>
        /// initDisplay calls this once per DSP channel, and each bypass event calls it too. It
        /// reads the bypass flag from the device rather than taking it from the event, and sets
        /// Disabled on all eight blocks of that row.
        /// </summary>
        void _onDSPChanBypassChange(int chan)
        {
            // pnls[chan] is indexed by the DSP channel number, so chan must be 0 to 5.
            if (amp != null && pnls[0] != null && amp.DSP != null)
            {
                // A bypassed channel disables all its blocks, and clearing bypass enables them all
                // again.
                if (_amp.DSP.getChannelDSPBypass(chan))
                {
                    for (int i = 0; i < BLOCKS; i++)
                    {
                        pnls[chan][i].Disabled = true;
                    }
                }
                else
                {
                    for (int i = 0; i < BLOCKS; i++)
                    {
                        pnls[chan][i].Disabled = false;
                    }
                }
            }
        }

        private void DSP_onCyclesUsedChange()
        {
            if (IsHandleCreated && !IsDisposed)
                this.Invoke(new EventHandler(_onCyclesUsedChange));
        }

        /// <summary>
        /// Reads the percentage and its formatted text from the DSP, then drives the usage box and
        /// the 13-LED bar.
        /// </summary>
        private void _onCyclesUsedChange(object sender, EventArgs e)
        {
            // With no device or no DSP the bar drops to 0 and the text becomes empty rather than
            // throwing.
            float amt = _amp?.DSP?.PercentageUsed() ?? 0.0f;
            string used = _amp?.DSP?.FormattedPercentageUsed() ?? "";

            this.txtUsagePercent.Text = used;
            // The first LED lights for any usage above zero, not at a thirteenth. A device
            // reporting 0 percent therefore shows an empty bar.
            this.ledStatus1.Active = (amt > 0.0f);
            // The 13 bar LEDs split 0 to 100 percent into thirteenths. Each threshold is k × 100 /
            // 13; for example, 7.6923075 is 100/13 and 46.153847 is 600/13.
            this.ledStatus2.Active = (amt >= 7.6923075f);
            this.ledStatus3.Active = (amt >= 15.384615f);
            this.ledStatus4.Active = (amt >= 23.076923f);
            this.ledStatus5.Active = (amt >= 30.76923f);
            this.ledStatus6.Active = (amt >= 38.46154f);
            this.ledStatus7.Active = (amt >= 46.153847f);
            this.ledStatus8.Active = (amt >= 53.846153f);
            this.ledStatus9.Active = (amt >= 61.53846f);
            this.ledStatus10.Active = (amt >= 69.23077f);
            this.ledStatus11.Active = (amt >= 76.92308f);
            // For example, amt = 50 lights ledStatus1 to ledStatus7 and leaves ledStatus13 OFF,
            // while amt = 95 lights ledStatus1 to ledStatus12 and sets ledStatus13 to ON1.
            this.ledStatus12.Active = (amt >= 84.61539f);
            // The top LED has three states: off below 12/13 (about 92.3 percent), GOOD from there
            // up to 99.5 percent, and ERROR at 99.5 percent and above.
            this.ledStatus13.State = (amt < 92.30769f) ? TriColorLed.STATE.OFF : ((amt < 99.5f) ? TriColorLed.STATE.ON1 : TriColorLed.STATE.ON2);
        }

        private void DSP_onInputSourceChange()
        {
            if (IsHandleCreated && !IsDisposed)
                this.Invoke(new EventHandler(_onInputSourceChange));
        }

        /// <summary>
        /// Runs for input-source events and once from initDisplay.
        /// </summary>
        private void _onInputSourceChange(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                // Any input type other than analog lights the digital LED.
                bool isAnalog = (_amp.DSP.inputType == DSP_INPUT_TYPES.ANALOG);
                this.ledAnalogInput.Active = isAnalog;
                this.ledDigitalInput.Active = !isAnalog;
            }
        }

        private void DSP_onSamplingFrequencyChange()
        {
            if (IsHandleCreated && !IsDisposed)
                this.Invoke(new EventHandler(_onSamplingFreqChange));
        }

        /// <summary>
        /// Without a DSP nothing changes. With one, each LED compares the amp's sampling frequency
        /// as an integer, so 48000 lights only led48k.
        /// </summary>
        private void _onSamplingFreqChange(object sender, EventArgs e)
        {
            if (_amp?.DSP != null)
            {
                // The frequency is cast to int before comparing. If it matches none of the four
                // rates, every rate LED turns off.
                this.led441k.Active = ((int)_amp.SamplingFreq == 44100);
                this.led48k.Active = ((int)_amp.SamplingFreq == 48000);
                this.led882k.Active = ((int)_amp.SamplingFreq == 88200);
                this.led96k.Active = ((int)_amp.SamplingFreq == 96000);
            }
        }

        /// <summary>
        /// Both link controls raise the same switch event.
        /// </summary>
        private void controlSurfaceLink1_Click(object sender, EventArgs e)
        {
            // ?.Invoke does nothing when no handler is attached.
            onControlSurfaceSwitch?.Invoke();
        }



        // Alert value changes for one or more channels
        void onLevelChange()
        {
            // BeginInvoke queues the update without blocking the caller, unlike the Invoke used
            // for names and mutes.
            if (IsHandleCreated && !IsDisposed)
                this.BeginInvoke(new EventHandler(_onLevelChange));
        }

        /// <summary>
        /// Refreshes all six Sig LEDs on any level event, whichever channel raised it.
        /// </summary>
        void _onLevelChange(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                // The Sig LEDs follow a fixed order: inputs 0 and 1, then outputs 0 to 3.
                ledSig1.SetLedFromChannel(_amp.Inputs(0));
                ledSig2.SetLedFromChannel(_amp.Inputs(1));
                ledSig3.SetLedFromChannel(_amp.Outputs(0));
                ledSig4.SetLedFromChannel(_amp.Outputs(1));
                ledSig5.SetLedFromChannel(_amp.Outputs(2));
                ledSig6.SetLedFromChannel(_amp.Outputs(3));
            }
        }

        void onAccessChange()
        {
            // This handler checks only for disposal, not for a handle.
            if (!Disposing && !IsDisposed)
                this.BeginInvoke(new EventHandler(_onAccessChange));
        }

        /// <summary>
        /// Enables or disables the name boxes and mute buttons from the device's access flags. It
        /// does not touch the block panels, which get deviceAccess through setpanelDSPAmp.
        /// </summary>
        void _onAccessChange(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                // Name boxes are enabled by audio-parameter or full access, or by the
                // per-direction channel right.
                bool ok = (_amp.deviceAccess.Audio_Parameter_Access || _amp.deviceAccess.Full_Access || _amp.deviceAccess.Audio_Parameter_Access);
                // Mute buttons also accept level control on top of the name-box rights.
                bool chok = (_amp.deviceAccess.Level_Control || ok);

                // For example, with only Input_Chan_Control set, the two input boxes and their
                // mute buttons are enabled and every output control is disabled.
                txtAmpOutput0.Enabled = ok || _amp.deviceAccess.Output_Chan_Control;
                txtAmpOutput1.Enabled = ok || _amp.deviceAccess.Output_Chan_Control;
                txtInput0.Enabled = ok || _amp.deviceAccess.Input_Chan_Control;
                txtInput1.Enabled = ok || _amp.deviceAccess.Input_Chan_Control;
                txtXLROutput0.Enabled = ok || _amp.deviceAccess.Output_Chan_Control;
                txtXLROutput1.Enabled = ok || _amp.deviceAccess.Output_Chan_Control;

                ckMuteAmpOut0.Enabled = chok || _amp.deviceAccess.Output_Chan_Control;
                ckMuteAmpOut1.Enabled = chok || _amp.deviceAccess.Output_Chan_Control;
                ckMuteIn0.Enabled = chok || _amp.deviceAccess.Input_Chan_Control;
                ckMuteIn1.Enabled = chok || _amp.deviceAccess.Input_Chan_Control;
                ckMuteXLROut0.Enabled = chok || _amp.deviceAccess.Output_Chan_Control;
                ckMuteXLROut1.Enabled = chok || _amp.deviceAccess.Output_Chan_Control;

            }
        }

        private void AES_Input_onAESChange()
        {
            if (IsHandleCreated && !IsDisposed)
                this.BeginInvoke(new EventHandler(_onAESChange));
        }

        /// <summary>
        /// Reads AES_Enabled, the connection flags and Error fresh from the device on every event.
        /// </summary>
        private void _onAESChange(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                // AES status shows only when AES is enabled and the device is connected or
                // misconfigured; otherwise the LED is off. An input error shows red, and no error
                // shows green.
                if (_amp.AES_Input.AES_Enabled && (_amp.deviceAccess.Connected || _amp.deviceAccess.Misconfigured))
                {
                    ledAESLock.State = (_amp.AES_Input.Error) ? TriColorLed.STATE.ON2 : TriColorLed.STATE.ON1;
                }
                else
                {
                    ledAESLock.State = TriColorLed.STATE.OFF;
                }
            }
        }

        /// <summary>
        /// The order matters. First the selected channel is copied to the clipboard and linked.
        /// Then selectedChannel is switched to the target chosen in the menu, and the clipboard is
        /// pasted there so the target takes the source's settings before it joins the same link
        /// group. Afterward, selectedChannel stays at the target.
        /// </summary>
        void ld_onLinkClick(int linkGroup)
        {
            // The source channel is copied under the clipboard lock and then added to the chosen
            // group.
            onCopyClick(null, null);
            _amp.DSP.linkChannel(selectedChannel, linkGroup);
            // linkChannel was stored from the menu item's Tag in onLinkTo before the dialog was
            // shown.
            selectedChannel = linkChannel;
            // The source's settings are pasted into the target, which is then linked into the same
            // group.
            onPasteClick(null, null);
            _amp.DSP.linkChannel(selectedChannel, linkGroup);
        } 

        /// <summary>
        /// For example, a click at (5, 7) inside btnIn1, which sits at (8, 48), opens the menu at
        /// client point (13, 55).
        /// </summary>
        private void btnIn1_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 0;
            // The button-relative mouse position is turned into this control's coordinates for the
            // popup.
            showChannelPopup(btnIn1.Location.X + e.X, btnIn1.Location.Y + e.Y);
        }

        private void btnIn2_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 1;
            showChannelPopup(btnIn2.Location.X + e.X, btnIn2.Location.Y + e.Y);
        }

        private void btnOut1_MouseUp(object sender, MouseEventArgs e)
        {
            // Output buttons 1, 2, A and B select channels 2 to 5, following the inputs.
            selectedChannel = 2;
            showChannelPopup(btnOut1.Location.X + e.X, btnOut1.Location.Y + e.Y);
        }

        private void btnOut2_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 3;
            showChannelPopup(btnOut2.Location.X + e.X, btnOut2.Location.Y + e.Y);
        }

        /// <summary>
        /// Aux A's button selects channel 4, and Aux B's button selects channel 5.
        /// </summary>
        private void btnOut3_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 4;
            showChannelPopup(btnOut3.Location.X + e.X, btnOut3.Location.Y + e.Y);
        }

        private void btnOut4_MouseUp(object sender, MouseEventArgs e)
        {
            selectedChannel = 5;
            showChannelPopup(btnOut4.Location.X + e.X, btnOut4.Location.Y + e.Y);
        }
        #endregion

        #endregion
    }
}
