/*
 * Builds and tears down the DSP screen of a multi-channel device. The constructor creates the
 * controls and collects the eight mixer blocks into one array. It then numbers every panel through
 * init and attaches tooltips and F1 help. The jagged panel grid pnls is the shared state:
 * createPanelArray fills it, init stamps each panel with a channel, block and physical channel,
 * and Dispose clears the panels' message-area bitmaps before dropping the grid. The pen and fonts
 * held in fields live from construction until Dispose, which disposes each one once and leaves it
 * null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using PrineLix.DSPControls;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;

namespace PrineLix.PEMultiAmp
{
    public sealed partial class PEMultiAmpDSPControlSurface : BaseDSPControlSurface
    {
        private System.Drawing.Bitmap _panelBuffer; //bitmap for drawing each block
        /// <summary>
        /// Being static, this jagged array is shared by every instance of the surface rather than
        /// owned by one, and the Dispose method here leaves it untouched.
        /// </summary>
        private static Bitmap[][] bPanels; // array of bitmaps for highlighting the panels
        private bool complete; //indicates whether or not both devices have been updated?

        /// <summary>
        /// Set once in the constructor from mixerBlock1 to mixerBlock8 in that order, so index k
        /// holds mixerBlock(k+1), for example index 0 is mixerBlock1 and index 7 is mixerBlock8.
        /// </summary>
        private PrineLix.DSPControls.DSPBlocks.mixerBlock[] mixerBlocks; //array of all the mixer blocks

        //! For copy/paste functionality
        private clipboard _clipboard;
        private PEMultiAmpDevice _device;
        private int selectedChannel;
        private int linkChannel;

        //layout controls
        private readonly System.Windows.Forms.ToolTip toolTip1;
        private Form _mdiParent;

        /// <summary>
        /// Input and output names are numbered from 0 for text boxes, mute boxes and panels, but
        /// from 1 for buttons and signal LEDs: the eight name boxes run txtInput0 to txtInput7
        /// while the eight buttons run btnIn1 to btnIn8.
        /// </summary>
        private System.Windows.Forms.TextBox txtInput0;
        private System.Windows.Forms.TextBox txtInput1;
        private System.Windows.Forms.TextBox txtOutput0;
        private System.Windows.Forms.TextBox txtOutput1;
        private System.Windows.Forms.TextBox txtOutput2;
        private System.Windows.Forms.TextBox txtOutput3;
        /// <summary>
        /// Each panel field follows the pattern pnlInCh&lt;channel&gt;Blk&lt;block&gt; or
        /// pnlOutCh&lt;channel&gt;Blk&lt;block&gt;, with blocks 0 to 5 for every channel.
        /// </summary>
        private DSPpanel pnlInCh0Blk0;
        private DSPpanel pnlInCh0Blk1;
        private DSPpanel pnlInCh0Blk2;
        private DSPpanel pnlInCh0Blk3;
        private DSPpanel pnlInCh0Blk4;
        private DSPpanel pnlInCh0Blk5;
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

        private System.Windows.Forms.CheckBox ckMuteIn0;
        private System.Windows.Forms.CheckBox ckMuteOut0;
        private System.Windows.Forms.CheckBox ckMuteIn1;
        private System.Windows.Forms.CheckBox ckMuteOut1;
        private System.Windows.Forms.CheckBox ckMuteOut2;
        private System.Windows.Forms.CheckBox ckMuteOut3;

        private System.Windows.Forms.TextBox txtUsagePercent1;
        private PrineLix.DisplayControls.TriColorLed ledInSig1;
        private PrineLix.DisplayControls.TriColorLed ledInSig2;
        private PrineLix.DisplayControls.TriColorLed ledOutSig1;
        private PrineLix.DisplayControls.TriColorLed ledOutSig2;
        private PrineLix.DisplayControls.TriColorLed ledOutSig3;
        private PrineLix.DisplayControls.TriColorLed ledOutSig4;

        private System.Windows.Forms.Button btnIn1;
        private System.Windows.Forms.Button btnIn2;
        private System.Windows.Forms.Button btnOut2;
        private System.Windows.Forms.Button btnOut1;
        private System.Windows.Forms.Button btnOut4;
        private System.Windows.Forms.Button btnOut3;
        private System.Windows.Forms.Button btnIn3;
        private PrineLix.DisplayControls.TriColorLed ledInSig3;
        private System.Windows.Forms.CheckBox ckMuteIn2;
        private DSPpanel pnlInCh2Blk5;
        private DSPpanel pnlInCh2Blk4;
        private DSPpanel pnlInCh2Blk3;
        private DSPpanel pnlInCh2Blk2;
        private DSPpanel pnlInCh2Blk1;
        private DSPpanel pnlInCh2Blk0;
        private System.Windows.Forms.TextBox txtInput2;

        private System.Windows.Forms.Button btnIn4;
        private PrineLix.DisplayControls.TriColorLed ledInSig4;

        private System.Windows.Forms.CheckBox ckMuteIn3;
        private DSPpanel pnlInCh3Blk5;
        private DSPpanel pnlInCh3Blk4;
        private DSPpanel pnlInCh3Blk3;
        private DSPpanel pnlInCh3Blk2;
        private DSPpanel pnlInCh3Blk1;
        private DSPpanel pnlInCh3Blk0;
        private System.Windows.Forms.TextBox txtInput3;

        private System.Windows.Forms.Button btnIn5;
        private PrineLix.DisplayControls.TriColorLed ledInSig5;

        private System.Windows.Forms.CheckBox ckMuteIn4;
        private DSPpanel pnlInCh4Blk5;
        private DSPpanel pnlInCh4Blk4;
        private DSPpanel pnlInCh4Blk3;
        private DSPpanel pnlInCh4Blk2;
        private DSPpanel pnlInCh4Blk1;
        private DSPpanel pnlInCh4Blk0;
        private System.Windows.Forms.TextBox txtInput4;

        private System.Windows.Forms.Button btnIn6;
        private PrineLix.DisplayControls.TriColorLed ledInSig6;

        private System.Windows.Forms.CheckBox ckMuteIn5;
        private DSPpanel pnlInCh5Blk5;
        private DSPpanel pnlInCh5Blk4;
        private DSPpanel pnlInCh5Blk3;
        private DSPpanel pnlInCh5Blk2;
        private DSPpanel pnlInCh5Blk1;
        private DSPpanel pnlInCh5Blk0;
        private System.Windows.Forms.TextBox txtInput5;

        private System.Windows.Forms.Button btnIn7;
        private PrineLix.DisplayControls.TriColorLed ledInSig7;

        private System.Windows.Forms.CheckBox ckMuteIn6;
        private DSPpanel pnlInCh6Blk5;
        private DSPpanel pnlInCh6Blk4;
        private DSPpanel pnlInCh6Blk3;
        private DSPpanel pnlInCh6Blk2;
        private DSPpanel pnlInCh6Blk1;
        private DSPpanel pnlInCh6Blk0;
        private System.Windows.Forms.TextBox txtInput6;

        private System.Windows.Forms.Button btnIn8;
        private PrineLix.DisplayControls.TriColorLed ledInSig8;

        private System.Windows.Forms.CheckBox ckMuteIn7;
        private DSPpanel pnlInCh7Blk5;
        private DSPpanel pnlInCh7Blk4;
        private DSPpanel pnlInCh7Blk3;
        private DSPpanel pnlInCh7Blk2;
        private DSPpanel pnlInCh7Blk1;
        private DSPpanel pnlInCh7Blk0;
        private System.Windows.Forms.TextBox txtInput7;
        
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
        private System.Windows.Forms.Button btnOut5;
        private PrineLix.DisplayControls.TriColorLed ledOutSig5;
        private System.Windows.Forms.CheckBox ckMuteOut4;
        private DSPpanel pnlOutCh4Blk5;
        private DSPpanel pnlOutCh4Blk4;
        private System.Windows.Forms.TextBox txtOutput4;
        private DSPpanel pnlOutCh5Blk0;
        private DSPpanel pnlOutCh5Blk1;
        private DSPpanel pnlOutCh5Blk2;
        private DSPpanel pnlOutCh5Blk3;
        private System.Windows.Forms.Button btnOut6;
        private PrineLix.DisplayControls.TriColorLed ledOutSig6;
        private System.Windows.Forms.CheckBox ckMuteOut5;
        private DSPpanel pnlOutCh5Blk5;
        private DSPpanel pnlOutCh5Blk4;
        private System.Windows.Forms.TextBox txtOutput5;
        private DSPpanel pnlOutCh6Blk0;
        private DSPpanel pnlOutCh6Blk1;
        private DSPpanel pnlOutCh6Blk2;
        private DSPpanel pnlOutCh6Blk3;
        private System.Windows.Forms.Button btnOut7;
        private PrineLix.DisplayControls.TriColorLed ledOutSig7;
        private System.Windows.Forms.CheckBox ckMuteOut6;
        private DSPpanel pnlOutCh6Blk5;
        private DSPpanel pnlOutCh6Blk4;
        private System.Windows.Forms.TextBox txtOutput6;
        private DSPpanel pnlOutCh7Blk0;
        private DSPpanel pnlOutCh7Blk1;
        private DSPpanel pnlOutCh7Blk2;
        private DSPpanel pnlOutCh7Blk3;
        private System.Windows.Forms.Button btnOut8;
        private PrineLix.DisplayControls.TriColorLed ledOutSig8;
        private System.Windows.Forms.CheckBox ckMuteOut7;
        private DSPpanel pnlOutCh7Blk5;
        private DSPpanel pnlOutCh7Blk4;
        private System.Windows.Forms.TextBox txtOutput7;

        private PrineLix.DisplayControls.audioMatrix audioMatrix1;

        private System.Windows.Forms.TextBox txtUsagePercent2;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock1;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock2;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock3;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock4;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock5;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock6;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock7;
        private PrineLix.DSPControls.DSPBlocks.mixerBlock mixerBlock8;
        /// <summary>
        /// These five LEDs carry the constructor's sample-rate and clock tooltips: led48 and led96
        /// show the rate, and ledAES3, ledNet and ledInt show which source is the master clock.
        /// </summary>
        private DisplayControls.TriColorLed ledAES3;
        private DisplayControls.TriColorLed ledNet;
        private DisplayControls.TriColorLed ledInt;
        private DisplayControls.TriColorLed led48;
        private DisplayControls.TriColorLed led96;
        private System.Windows.Forms.RichTextBox commentTextBox8;
        private System.Windows.Forms.RichTextBox commentTextBox7;
        private System.Windows.Forms.RichTextBox commentTextBox6;
        private System.Windows.Forms.RichTextBox commentTextBox5;
        private System.Windows.Forms.RichTextBox commentTextBox4;
        private System.Windows.Forms.RichTextBox commentTextBox3;
        private System.Windows.Forms.RichTextBox commentTextBox2;
        private System.Windows.Forms.RichTextBox commentTextBox1;
        private System.Windows.Forms.TextBox txtUsageCount1;
        private System.Windows.Forms.TextBox txtUsageCount2;

        //! For Manual edit area 
        private readonly System.ComponentModel.Container components;
        private bool _blockInputEnable;

        //! For level change 
        private bool _levChanInProgress;

        //required layout parameters
        private Pen myPen = new Pen(Color.Black, 1);
        /// <summary>
        /// Two fixed greys, the first lighter than the second because each of its RGB components is
        /// 220 against 160; readonly keeps every paint using the same shades.
        /// </summary>
        private readonly Color _color2 = Color.FromArgb(220, 220, 220);
        private readonly Color _color3 = Color.FromArgb(160, 160, 160);
        /// <summary>
        /// GraphicsUnit.Pixel makes the 11 and 10 sizes pixel heights rather than points, so the
        /// text does not scale with the display DPI; both fonts are disposed and set to null in
        /// Dispose.
        /// </summary>
        private Font _panelFont = new Font("Microsoft Sans Serif", 11, FontStyle.Regular, GraphicsUnit.Pixel);
        private Font _panelFont2 = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Pixel);

        //initial panels array
        private DSPpanel[][] pnls = new DSPpanel[CHANNELS][];

        /// <summary>
        /// Order matters here: the container comes first so the ToolTip can register with it. The
        /// mixer array copies whatever references mixerBlock1 to mixerBlock8 hold at that moment,
        /// so it must follow InitializeComponent, and reassigning one of those fields later would
        /// not reach the array. init then numbers the panel grid before tooltips and help are
        /// attached.
        /// </summary>
        public PEMultiAmpDSPControlSurface()
        {
            // Created before anything that needs a container, because the ToolTip built below is
            // constructed against it.
            components = new System.ComponentModel.Container();
            InitializeComponent();

            // The array holds references, not copies, so a change made through mixerBlocks[2] is a
            // change to mixerBlock3.
            mixerBlocks = new PrineLix.DSPControls.DSPBlocks.mixerBlock[]
            {
                mixerBlock1,
                mixerBlock2,
                mixerBlock3,
                mixerBlock4,
                mixerBlock5,
                mixerBlock6,
                mixerBlock7,
                mixerBlock8
            };

            //initialize display elements
            init();

            // Passing the container registers the ToolTip with it, so the components.Dispose call
            // in Dispose also disposes this ToolTip.
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            // With HelpNamespace pointing at the compiled help file and the navigator set to
            // KeywordIndex, pressing F1 on this surface opens that file's index at the given
            // keyword; SetShowHelp turns that behaviour on for this control.
            HelpProvider provider = new HelpProvider();
            provider.HelpNamespace = "PSSNEHelp.chm";
            provider.SetHelpKeyword(this, "PE Series Multi Channel: DSP Screen");
            provider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            provider.SetShowHelp(this, true);

            // All eight input buttons get identical text, as do the eight output buttons below, so
            // a wording change has to be made on every line of each set.
            toolTip1.SetToolTip(this.btnIn1, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn2, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn3, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn4, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn5, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn6, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn7, "Click here to modify or copy/paste the entire Input Channel settings");
            toolTip1.SetToolTip(this.btnIn8, "Click here to modify or copy/paste the entire Input Channel settings");

            toolTip1.SetToolTip(this.btnOut1, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut2, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut3, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut4, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut5, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut6, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut7, "Click here to modify or copy/paste the entire Output Channel settings");
            toolTip1.SetToolTip(this.btnOut8, "Click here to modify or copy/paste the entire Output Channel settings");

            // The sixteen channel name boxes, eight inputs and eight outputs, share one tooltip,
            // independent of which channel each box belongs to.
            toolTip1.SetToolTip(this.txtInput0, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput1, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput2, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput3, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput4, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput5, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput6, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtInput7, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput0, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput1, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput2, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput3, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput4, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput5, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput6, "Specify Name for Channel");
            toolTip1.SetToolTip(this.txtOutput7, "Specify Name for Channel");
            // Both usage boxes carry the same percentage tooltip; the usage count boxes receive no
            // tooltip here.
            toolTip1.SetToolTip(this.txtUsagePercent1, "Total amount of available DSP that is currently used in percent");
            toolTip1.SetToolTip(this.txtUsagePercent2, "Total amount of available DSP that is currently used in percent");

            toolTip1.SetToolTip(this.ckMuteIn0, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn1, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn2, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn3, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn4, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn5, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn6, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteIn7, "Mute Channel");

            toolTip1.SetToolTip(this.ckMuteOut0, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut1, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut2, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut3, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut4, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut5, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut6, "Mute Channel");
            toolTip1.SetToolTip(this.ckMuteOut7, "Mute Channel");

            // The embedded \n splits each LED tooltip over two lines, the second naming the menu
            // path where the rate or clock source is changed.
            toolTip1.SetToolTip(led48,
                "Indicates if the Sampling Rate is at 48kHz, \n" +
                "Go to 'Device Options->Sampling Rate and Master Clock Selection' to change.");
            toolTip1.SetToolTip(led96,
                "Indicates if the Sampling Rate is at 96kHz, \n" +
                "Go to 'Device Options->Sampling Rate and Master Clock Selection' to change.");
            toolTip1.SetToolTip(ledAES3,
                "Indicates if the AES/EBU Inputs 1 & 2 are the Master Clock Source, \n" +
                "Go to 'Device Options->Sampling Rate and Master Clock Selection' to change.");
            toolTip1.SetToolTip(ledNet,
                "Indicates if the The Network Audio Card is the Master Clock Source, \n" +
                "Go to 'Device Options->Sampling Rate and Master Clock Selection' to change.");
            toolTip1.SetToolTip(ledInt,
                "Indicates if the The Internal Clock is the Master Clock Source, \n" +
                "Go to 'Device Options->Sampling Rate and Master Clock Selection' to change.");

            // The matrix tooltip also spans two lines, pointing the user to the mixer settings
            // when a route is enabled but level is low.
            toolTip1.SetToolTip(audioMatrix1,
                "Drag a route from an Input square to an Output square to enable the route.\n" +
                "Also check the Mixer settings to ensure there is sufficient level.");
        }

        /// <summary>
        /// Sets MsgAreaBitmap to null on panels in rows 0, 2, 4 and so on below CHANNELS, across
        /// every block of each visited row. The row and cell null checks let it cope with gaps left
        /// by createPanelArray, but pnls itself is indexed unguarded, so it must run while pnls is
        /// still set.
        /// </summary>
        private void disposeStatics()
        {
            for (var i = 0; i < CHANNELS; i += 2)
            {
                for (var j = 0; j < BLOCKS; j++)
                {
                    if (pnls[i] != null && pnls[i][j] != null)
                    {
                        pnls[i][j].MsgAreaBitmap = null;
                    }
                }
            }
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true; on a finalizer call with false the
        /// method goes straight to the base. Each pen and font is disposed and then set to null, so
        /// a repeated Dispose finds null and skips it instead of disposing the same object twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting the property to null only drops the reference; the image object itself
                // is not disposed by this assignment.
                if (this.BackgroundImage != null)
                {
                    this.BackgroundImage = null;
                }

                device = null;

                if (myPen != null)
                {
                    myPen.Dispose();
                    myPen = null;
                }
                if (_panelFont != null)
                {
                    _panelFont.Dispose();
                    _panelFont = null;
                }
                if (_panelFont2 != null)
                {
                    _panelFont2.Dispose();
                    _panelFont2 = null;
                } 

                // Must come before pnls is cleared on the next line, since disposeStatics indexes
                // pnls directly and would throw a NullReferenceException on a null grid.
                disposeStatics();
                pnls = null;

                // Disposing the container also disposes toolTip1, which was registered with it in
                // the constructor.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base runs last on both paths, so it can release its own resources after this
            // class has finished its cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Numbers every panel in the grid after createPanelArray has built it. The row index maps
        /// to a channel by three ranges: rows 0 to 3 keep their index, rows 4 to 11 subtract 4, and
        /// rows 12 and up subtract 8. For example, row 5 gives channel 1 and row 13 gives channel
        /// 5. The column index becomes the block, and the row index modulo 8 becomes the physical
        /// channel.
        /// </summary>
        private void init()
        {
            //Declare a 2-D array of panels
            createPanelArray();

            //Initialize array of panels
            //the "channel" and "block" designate the actual block identifier while "i" and "j" are simply for itterating over the array
            for (int i = 0; i < CHANNELS; i++)
            {
                //Assign all the block numbers here;
                for (int j = 0; j < BLOCKS; j++)
                {
                    // Only the cell is null-checked, not the row, so createPanelArray must
                    // allocate every one of the CHANNELS rows with at least BLOCKS entries; an
                    // empty cell is skipped, but a null row throws NullReferenceException and a
                    // short row throws IndexOutOfRangeException.
                    if (pnls[i][j] != null)
                    {
                        // Channel numbers repeat across rows: rows 4 to 11 map to 0 to 7, and rows
                        // from 12 map to 4 upward, so rows 8 and 12 both get channel 4 and rows 0
                        // and 4 both get channel 0.
                        if (i < 4) { pnls[i][j].channel = i; }
                        else if (i < 12) { pnls[i][j].channel = i - 4; }
                        else { pnls[i][j].channel = i - 8; }
                        // The block is just the column index, so pnls[i][j].block equals j for
                        // every panel that exists.
                        pnls[i][j].block = j;
                        // This wraps every eight rows, unlike channel: row 3 gives 3, row 11 gives
                        // 3 and row 12 gives 4. Channel and PhysicalChannel therefore agree for
                        // rows 0 to 3 but differ for row 11, whose channel is 7 and physical
                        // channel is 3.
                        pnls[i][j].PhysicalChannel = i % 8;
                    }
                }
            }

            //set control styles
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Applies the flags set just above to the existing window: UserPaint with
            // AllPaintingInWmPaint makes the control draw everything in its paint handler and skip
            // a separate background erase, DoubleBuffer draws off-screen to stop flicker, and
            // ResizeRedraw repaints the whole surface whenever its size changes.
            this.UpdateStyles();
        }
    }
}
