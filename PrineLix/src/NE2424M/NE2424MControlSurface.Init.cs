/*
 * Lays out the DSP panel grid and the audio routing matrix for this control surface, wires up
 * keyword help, and releases panel bitmaps on dispose. The constructor runs the designer setup,
 * then init, then the help provider. init fills pnls through createPanelArray, stamps each panel's
 * channel, block and physical-channel numbers, turns on double-buffered painting, and registers
 * the matrix endpoints. Dispose reads pnls through disposeStatics before dropping the arrays.
 */
using System.Drawing;
using System.Windows.Forms;

using GalraZo;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NE2424M;

using PrineLix.DSPControls;
using PrineLix.DisplayControls;

namespace PrineLix.NE2424M
{
    public sealed partial class NE2424MControlSurface : PrineLix.BaseControlSurface
    {

        #region private members
        
        /// <summary>
        /// Shared shade given to every panel as its MessageBoxColor in init, so the channel panels
        /// and mixer panels match.
        /// </summary>
        private readonly System.Drawing.Color shadeColor = System.Drawing.Color.DarkGray;

        /// <summary>
        /// Jagged array indexed [channel][block]. Only the outer array of CHANNELS rows is
        /// allocated here, so each row must be filled in before init indexes into it.
        /// </summary>
        private PrineLix.DSPControls.DSPpanel[][] pnls = new PrineLix.DSPControls.DSPpanel[CHANNELS][];
        /// <summary>
        /// One mixer panel slot per channel. init only reads the first OUTPUTCHANNELS slots, so
        /// OUTPUTCHANNELS must not exceed CHANNELS.
        /// </summary>
        private PrineLix.DSPControls.DSPpanel[] pnlsMixer = new PrineLix.DSPControls.DSPpanel[CHANNELS];

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="NE2424MControlSurface"/> class.
        /// </summary>
        public NE2424MControlSurface()
        {
			// Must run first, because init and the help loop use audioMatrix1 and the Controls
			// collection that the designer code creates.
			InitializeComponent();

            init();
            
            // Setup the Help source.
            System.Windows.Forms.HelpProvider hp = new System.Windows.Forms.HelpProvider();
            // Help opens the compiled help file at its keyword index, on the single keyword set
            // below.
            hp.HelpNamespace = "PSSNEHelp.chm";
            hp.SetHelpKeyword(this, "ne24.24M Control Surface");
            hp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            hp.SetShowHelp(this, true);

            // Controls holds only direct children, so controls nested inside containers do not get
            // this keyword.
            for (int i = 0; i < Controls.Count; i++)
            {
                hp.SetHelpKeyword(Controls[i], "ne24.24M Control Surface");
                hp.SetHelpNavigator(Controls[i], System.Windows.Forms.HelpNavigator.KeywordIndex);
                hp.SetShowHelp(Controls[i], true);
            }
        }


        /// <summary>
        /// Clears the message-area bitmap on each existing panel. It guards both the row and the
        /// cell against null, so it is harmless after a partial init.
        /// </summary>
        private void disposeStatics()
        {
            // Steps by two, so only the even channel rows (0, 2, 4, …) are visited.
            for (int chan = 0; chan < CHANNELS; chan += 2)
            {
                for (int block = 0; block < BLOCKS; block++)
                {
                    if (pnls[chan] != null && pnls[chan][block] != null)
                    {
                        pnls[chan][block].MsgAreaBitmap = null;
                    }
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when called through Dispose(), not from a finalizer.
            // base.Dispose runs in both cases.
            if (disposing)
            {
                if (BackgroundImage != null)
                {
                    BackgroundImage = null;
                }
                device = null;
                // Has to come before pnls is set to null, because disposeStatics walks that array.
                disposeStatics();
                pnls = null;
                pnlsMixer = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        //END DISPOSE ///////////////////////////////////////////////////////////////////////////////

        //BEGIN INIT ///////////////////////////////////////////////////////////////////////////////
        private void init()
        {
            // Has to fill each pnls row before the loop below, which dereferences pnls[chan]
            // without a null check.
            createPanelArray();

            for (int chan = 0; chan < CHANNELS; chan++)
            {
                for (int block = 0; block < BLOCKS; block++)
                {
                    if (pnls[chan][block] != null)
                    {
                        // Channel number within a group of four, for example chan 6 gives 2 and
                        // chan 9 gives 1.
                        pnls[chan][block].channel = chan % 4;
                        pnls[chan][block].block = block;
                        // Wraps at INPUTCHANNELS, so rows at and past INPUTCHANNELS map back onto
                        // the input range. For example, chan INPUTCHANNELS + 1 gives physical
                        // channel 1.
                        pnls[chan][block].PhysicalChannel = chan % INPUTCHANNELS;
                        pnls[chan][block].MessageBoxColor = shadeColor;
                    }
                }
            }

            for (int chan = 0; chan < OUTPUTCHANNELS; chan++)
            {
                if (pnlsMixer[chan] != null)
                {
                    // Mixer panels use the same group-of-four numbering, but their physical
                    // channel is the raw index with no wrap.
                    pnlsMixer[chan].channel = chan % 4;
                    pnlsMixer[chan].MessageBoxColor = shadeColor;
                    pnlsMixer[chan].PhysicalChannel = chan;
                }
            }

            // Paints the control only in WM_PAINT through a back buffer and repaints the whole
            // surface on resize, which keeps the many child panels from flickering. UpdateStyles
            // applies the new flags.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // Twenty left endpoints with ids 1 to 20, all at x = 1. Inside each group of four the
            // y value steps by 35 (10, 45, 80, 115). Between groups the step is 43 (115 to 158),
            // which gives five blocks starting at 10, 158, 306, 454 and 602.
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 10), 1));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 45), 2));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 80), 3));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 115), 4));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 158), 5));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 193), 6));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 228), 7));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 263), 8));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 306), 9));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 341), 10));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 376), 11));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 411), 12));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 454), 13));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 489), 14));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 524), 15));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 559), 16));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 602), 17));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 637), 18));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 672), 19));
            audioMatrix1.addLeftEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 707), 20));

            // The right side repeats the same twenty ids and coordinates, so endpoint n sits at
            // the same height on both sides of audioMatrix1.
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 10), 1));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 45), 2));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 80), 3));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 115), 4));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 158), 5));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 193), 6));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 228), 7));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 263), 8));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 306), 9));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 341), 10));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 376), 11));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 411), 12));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 454), 13));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 489), 14));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 524), 15));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 559), 16));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 602), 17));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 637), 18));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 672), 19));
            audioMatrix1.addRightEndPoint(new matrixEndPoint(System.Drawing.Color.DarkGray, new System.Drawing.Point(1, 707), 20));
        }
        //END INIT ///////////////////////////////////////////////////////////////////////////////

    }

}
