/*
 * Builds and tears down a Windows Forms control surface for a rackmount device, made of many
 * panels, signal LEDs, mute boxes, buttons and text boxes per channel. The constructor runs
 * InitializeComponent, then init, which collects the panels into the pnls grid, tags each one with
 * its channel, physical channel and block, turns on double-buffered user painting and registers
 * eight paired left and right endpoints on the audio matrix. After that it attaches F1 help to the
 * surface and to its direct child controls. Dispose releases the pen, brush and fonts the class
 * created and clears image references through disposeStatics. The pnls grid is shared state: it
 * must be built before init tags it, and disposal reads it before setting it to null.
 */
using CalmeVan.Dalvitra_Devices.NERackmount;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.NERackmount {
	////////////////////////////////////////////////////////////////////////////////////////
	///
	/// <summary>	Surface for the network engine rackmount control. </summary>
	///
	////////////////////////////////////////////////////////////////////////////////////////
	public sealed partial class NERackmountControlSurface : BaseControlSurface {
		#region Fields -----------------------------------------------------------------------

		/// <summary>
		/// Not readonly because Dispose disposes this pen and then sets the field to null, so a
		/// second Dispose call skips it.
		/// </summary>
		private Pen myPen = new Pen ( Color.Black, 1.0f );

		/// <summary>
		/// Color is a value type holding no GDI handle, so these two colours need no disposal and
		/// Dispose leaves them alone.
		/// </summary>
		private readonly Color _color2 = Color.FromArgb ( 220, 220, 220 );
		private readonly Color _color3 = Color.FromArgb ( 160, 160, 160 );

		/// <summary>
		/// GraphicsUnit.Pixel fixes the size at 11 pixels instead of points, so the text size does
		/// not scale with the screen DPI.
		/// </summary>
		private Font _panelFont = new Font ( "Microsoft Sans Serif", 11.0f, FontStyle.Bold, GraphicsUnit.Pixel );

		private Bitmap _panelBuffer = null;
		private bool complete = false;

		private clipboard _clipboard = null;

		/// <summary>
		/// Only the outer array of CHANNELS rows is allocated here, and each row starts as null.
		/// init indexes every row from 0 to BLOCKS - 1 without a null check on the row, so
		/// createPanelArray must give each row at least BLOCKS slots. Individual slots may stay
		/// null, and both init and disposeStatics skip them.
		/// </summary>
		private DSPControls.DSPpanel[][] pnls = new DSPControls.DSPpanel[CHANNELS][];

		private NERackmountDevice _device = null;

		private int selectedChannel;
		private int linkChannel;

		private static Bitmap[][] bPanels;

		/// <summary>
		/// f and f2 share the same family and pixel size and differ only in weight; Dispose
		/// disposes both and sets them to null.
		/// </summary>
		private Font f = new Font ( "Microsoft Sans Serif", 11.0f, GraphicsUnit.Pixel );
		private Font f2 = new Font ( "Microsoft Sans Serif", 11.0f, FontStyle.Bold, GraphicsUnit.Pixel );
		/// <summary>
		/// Readonly, so Dispose can dispose this brush but cannot set the field to null afterwards.
		/// </summary>
		private readonly Brush br = new SolidBrush ( Color.Black );
		private Form _mdiParent;

		private bool _blockInputEnable;

		/// <summary>
		/// Dispose disposes this container only when it is not null.
		/// </summary>
		private readonly Container components;
		/// <summary>
		/// Readonly and assigned in the constructor after init has run, so init and
		/// InitializeComponent cannot use it.
		/// </summary>
		private readonly HelpProvider helpProvider1;

		private TextBox txtInput0;
		private TextBox txtInput1;
		private TextBox txtOutput0;
		private TextBox txtOutput1;
		private TextBox txtOutput2;
		private TextBox txtOutput3;
		private DSPControls.DSPpanel pnlInCh0Blk0;
		private DSPControls.DSPpanel pnlInCh0Blk1;
		private DSPControls.DSPpanel pnlInCh0Blk2;
		private DSPControls.DSPpanel pnlInCh0Blk3;
		private DSPControls.DSPpanel pnlInCh0Blk4;
		private DSPControls.DSPpanel pnlInCh0Blk5;
		private DSPControls.DSPpanel pnlOutCh0Blk9;
		private DSPControls.DSPpanel pnlOutCh0Blk8;
		private DSPControls.DSPpanel pnlOutCh0Blk7;
		private DSPControls.DSPpanel pnlOutCh0Blk6;
		private DSPControls.DSPpanel pnlOutCh0Blk5;
		private DSPControls.DSPpanel pnlOutCh0Blk4;
		private DSPControls.DSPpanel pnlInCh1Blk5;
		private DSPControls.DSPpanel pnlInCh1Blk4;
		private DSPControls.DSPpanel pnlInCh1Blk3;
		private DSPControls.DSPpanel pnlInCh1Blk2;
		private DSPControls.DSPpanel pnlInCh1Blk1;
		private DSPControls.DSPpanel pnlInCh1Blk0;
		private DSPControls.DSPpanel pnlOutCh1Blk9;
		private DSPControls.DSPpanel pnlOutCh1Blk8;
		private DSPControls.DSPpanel pnlOutCh1Blk7;
		private DSPControls.DSPpanel pnlOutCh1Blk6;
		private DSPControls.DSPpanel pnlOutCh1Blk5;
		private DSPControls.DSPpanel pnlOutCh1Blk4;
		private DSPControls.DSPpanel pnlOutCh2Blk9;
		private DSPControls.DSPpanel pnlOutCh2Blk8;
		private DSPControls.DSPpanel pnlOutCh2Blk7;
		private DSPControls.DSPpanel pnlOutCh2Blk6;
		private DSPControls.DSPpanel pnlOutCh2Blk5;
		private DSPControls.DSPpanel pnlOutCh2Blk4;
		private DSPControls.DSPpanel pnlOutCh3Blk9;
		private DSPControls.DSPpanel pnlOutCh3Blk8;
		private DSPControls.DSPpanel pnlOutCh3Blk7;
		private DSPControls.DSPpanel pnlOutCh3Blk6;
		private DSPControls.DSPpanel pnlOutCh3Blk5;
		private DSPControls.DSPpanel pnlOutCh3Blk4;
		private CheckBox ckMuteIn0;
		private CheckBox ckMuteOut0;
		private CheckBox ckMuteIn1;
		private CheckBox ckMuteOut1;
		private CheckBox ckMuteOut2;
		private CheckBox ckMuteOut3;
		private DSPControls.DSPpanel pnlOutCh3Blk10;
		private DSPControls.DSPpanel pnlOutCh2Blk10;
		private DSPControls.DSPpanel pnlOutCh1Blk10;
		private DSPControls.DSPpanel pnlOutCh0Blk10;
		private DSPControls.DSPpanel pnlInCh1Blk6;
		private DSPControls.DSPpanel pnlInCh0Blk6;
		private TextBox txtUsagePercent1;
		private DSPControls.DSPpanel pnlInCh1Blk7;
		private DSPControls.DSPpanel pnlInCh0Blk7;
		private DisplayControls.TriColorLed ledInSig1;
		private DisplayControls.TriColorLed ledInSig2;
		private DisplayControls.TriColorLed ledOutSig1;
		private DisplayControls.TriColorLed ledOutSig2;
		private DisplayControls.TriColorLed ledOutSig3;
		private DisplayControls.TriColorLed ledOutSig4;
		private Button btnIn1;
		private Button btnIn2;
		private Button btnOut2;
		private Button btnOut1;
		private Button btnOut4;
		private Button btnOut3;
		private DSPControls.DSPpanel pnlInCh0Blk8;
		private DSPControls.DSPpanel pnlInCh0Blk9;
		private DSPControls.DSPpanel pnlInCh0Blk10;
		private DSPControls.DSPpanel pnlInCh0Blk11;
		private DSPControls.DSPpanel pnlInCh1Blk10;
		private DSPControls.DSPpanel pnlInCh1Blk9;
		private DSPControls.DSPpanel pnlInCh1Blk8;
		private DSPControls.DSPpanel pnlInCh1Blk11;
		private DSPControls.DSPpanel pnlInCh2Blk11;
		private DSPControls.DSPpanel pnlInCh2Blk10;
		private DSPControls.DSPpanel pnlInCh2Blk9;
		private DSPControls.DSPpanel pnlInCh2Blk8;
		private Button btnIn3;
		private DisplayControls.TriColorLed ledInSig3;
		private DSPControls.DSPpanel pnlInCh2Blk7;
		private DSPControls.DSPpanel pnlInCh2Blk6;
		private CheckBox ckMuteIn2;
		private DSPControls.DSPpanel pnlInCh2Blk5;
		private DSPControls.DSPpanel pnlInCh2Blk4;
		private DSPControls.DSPpanel pnlInCh2Blk3;
		private DSPControls.DSPpanel pnlInCh2Blk2;
		private DSPControls.DSPpanel pnlInCh2Blk1;
		private DSPControls.DSPpanel pnlInCh2Blk0;
		private TextBox txtInput2;
		private DSPControls.DSPpanel pnlInCh3Blk11;
		private DSPControls.DSPpanel pnlInCh3Blk10;
		private DSPControls.DSPpanel pnlInCh3Blk9;
		private DSPControls.DSPpanel pnlInCh3Blk8;
		private Button btnIn4;
		private DisplayControls.TriColorLed ledInSig4;
		private DSPControls.DSPpanel pnlInCh3Blk7;
		private DSPControls.DSPpanel pnlInCh3Blk6;
		private CheckBox ckMuteIn3;
		private DSPControls.DSPpanel pnlInCh3Blk5;
		private DSPControls.DSPpanel pnlInCh3Blk4;
		private DSPControls.DSPpanel pnlInCh3Blk3;
		private DSPControls.DSPpanel pnlInCh3Blk2;
		private DSPControls.DSPpanel pnlInCh3Blk1;
		private DSPControls.DSPpanel pnlInCh3Blk0;
		private TextBox txtInput3;
		private DSPControls.DSPpanel pnlInCh4Blk11;
		private DSPControls.DSPpanel pnlInCh4Blk10;
		private DSPControls.DSPpanel pnlInCh4Blk9;
		private DSPControls.DSPpanel pnlInCh4Blk8;
		private Button btnIn5;
		private DisplayControls.TriColorLed ledInSig5;
		private DSPControls.DSPpanel pnlInCh4Blk7;
		private DSPControls.DSPpanel pnlInCh4Blk6;
		private CheckBox ckMuteIn4;
		private DSPControls.DSPpanel pnlInCh4Blk5;
		private DSPControls.DSPpanel pnlInCh4Blk4;
		private DSPControls.DSPpanel pnlInCh4Blk3;
		private DSPControls.DSPpanel pnlInCh4Blk2;
		private DSPControls.DSPpanel pnlInCh4Blk1;
		private DSPControls.DSPpanel pnlInCh4Blk0;
		private TextBox txtInput4;
		private DSPControls.DSPpanel pnlInCh5Blk11;
		private DSPControls.DSPpanel pnlInCh5Blk10;
		private DSPControls.DSPpanel pnlInCh5Blk9;
		private DSPControls.DSPpanel pnlInCh5Blk8;
		private Button btnIn6;
		private DisplayControls.TriColorLed ledInSig6;
		private DSPControls.DSPpanel pnlInCh5Blk7;
		private DSPControls.DSPpanel pnlInCh5Blk6;
		private CheckBox ckMuteIn5;
		private DSPControls.DSPpanel pnlInCh5Blk5;
		private DSPControls.DSPpanel pnlInCh5Blk4;
		private DSPControls.DSPpanel pnlInCh5Blk3;
		private DSPControls.DSPpanel pnlInCh5Blk2;
		private DSPControls.DSPpanel pnlInCh5Blk1;
		private DSPControls.DSPpanel pnlInCh5Blk0;
		private TextBox txtInput5;
		private DSPControls.DSPpanel pnlInCh6Blk11;
		private DSPControls.DSPpanel pnlInCh6Blk10;
		private DSPControls.DSPpanel pnlInCh6Blk9;
		private DSPControls.DSPpanel pnlInCh6Blk8;
		private Button btnIn7;
		private DisplayControls.TriColorLed ledInSig7;
		private DSPControls.DSPpanel pnlInCh6Blk7;
		private DSPControls.DSPpanel pnlInCh6Blk6;
		private CheckBox ckMuteIn6;
		private DSPControls.DSPpanel pnlInCh6Blk5;
		private DSPControls.DSPpanel pnlInCh6Blk4;
		private DSPControls.DSPpanel pnlInCh6Blk3;
		private DSPControls.DSPpanel pnlInCh6Blk2;
		private DSPControls.DSPpanel pnlInCh6Blk1;
		private DSPControls.DSPpanel pnlInCh6Blk0;
		private TextBox txtInput6;
		private DSPControls.DSPpanel pnlInCh7Blk11;
		private DSPControls.DSPpanel pnlInCh7Blk10;
		private DSPControls.DSPpanel pnlInCh7Blk9;
		private DSPControls.DSPpanel pnlInCh7Blk8;
		private Button btnIn8;
		private DisplayControls.TriColorLed ledInSig8;
		private DSPControls.DSPpanel pnlInCh7Blk7;
		private DSPControls.DSPpanel pnlInCh7Blk6;
		private CheckBox ckMuteIn7;
		private DSPControls.DSPpanel pnlInCh7Blk5;
		private DSPControls.DSPpanel pnlInCh7Blk4;
		private DSPControls.DSPpanel pnlInCh7Blk3;
		private DSPControls.DSPpanel pnlInCh7Blk2;
		private DSPControls.DSPpanel pnlInCh7Blk1;
		private DSPControls.DSPpanel pnlInCh7Blk0;
		private TextBox txtInput7;
		private DSPControls.DSPpanel pnlOutCh1Blk3;
		private DSPControls.DSPpanel pnlOutCh1Blk2;
		private DSPControls.DSPpanel pnlOutCh1Blk1;
		private DSPControls.DSPpanel pnlOutCh1Blk0;
		private DSPControls.DSPpanel pnlOutCh0Blk0;
		private DSPControls.DSPpanel pnlOutCh0Blk1;
		private DSPControls.DSPpanel pnlOutCh0Blk2;
		private DSPControls.DSPpanel pnlOutCh0Blk3;
		private DSPControls.DSPpanel pnlOutCh2Blk0;
		private DSPControls.DSPpanel pnlOutCh2Blk1;
		private DSPControls.DSPpanel pnlOutCh2Blk2;
		private DSPControls.DSPpanel pnlOutCh2Blk3;
		private DSPControls.DSPpanel pnlOutCh3Blk0;
		private DSPControls.DSPpanel pnlOutCh3Blk1;
		private DSPControls.DSPpanel pnlOutCh3Blk2;
		private DSPControls.DSPpanel pnlOutCh3Blk3;
		private DSPControls.DSPpanel pnlOutCh4Blk0;
		private DSPControls.DSPpanel pnlOutCh4Blk1;
		private DSPControls.DSPpanel pnlOutCh4Blk2;
		private DSPControls.DSPpanel pnlOutCh4Blk3;
		private Button btnOut5;
		private DisplayControls.TriColorLed ledOutSig5;
		private CheckBox ckMuteOut4;
		private DSPControls.DSPpanel pnlOutCh4Blk9;
		private DSPControls.DSPpanel pnlOutCh4Blk8;
		private DSPControls.DSPpanel pnlOutCh4Blk7;
		private DSPControls.DSPpanel pnlOutCh4Blk6;
		private DSPControls.DSPpanel pnlOutCh4Blk5;
		private DSPControls.DSPpanel pnlOutCh4Blk4;
		private TextBox txtOutput4;
		private DSPControls.DSPpanel pnlOutCh4Blk10;
		private DSPControls.DSPpanel pnlOutCh5Blk0;
		private DSPControls.DSPpanel pnlOutCh5Blk1;
		private DSPControls.DSPpanel pnlOutCh5Blk2;
		private DSPControls.DSPpanel pnlOutCh5Blk3;
		private Button btnOut6;
		private DisplayControls.TriColorLed ledOutSig6;
		private CheckBox ckMuteOut5;
		private DSPControls.DSPpanel pnlOutCh5Blk9;
		private DSPControls.DSPpanel pnlOutCh5Blk8;
		private DSPControls.DSPpanel pnlOutCh5Blk7;
		private DSPControls.DSPpanel pnlOutCh5Blk6;
		private DSPControls.DSPpanel pnlOutCh5Blk5;
		private DSPControls.DSPpanel pnlOutCh5Blk4;
		private TextBox txtOutput5;
		private DSPControls.DSPpanel pnlOutCh5Blk10;
		private DSPControls.DSPpanel pnlOutCh6Blk0;
		private DSPControls.DSPpanel pnlOutCh6Blk1;
		private DSPControls.DSPpanel pnlOutCh6Blk2;
		private DSPControls.DSPpanel pnlOutCh6Blk3;
		private Button btnOut7;
		private DisplayControls.TriColorLed ledOutSig7;
		private CheckBox ckMuteOut6;
		private DSPControls.DSPpanel pnlOutCh6Blk9;
		private DSPControls.DSPpanel pnlOutCh6Blk8;
		private DSPControls.DSPpanel pnlOutCh6Blk7;
		private DSPControls.DSPpanel pnlOutCh6Blk6;
		private DSPControls.DSPpanel pnlOutCh6Blk5;
		private DSPControls.DSPpanel pnlOutCh6Blk4;
		private TextBox txtOutput6;
		private DSPControls.DSPpanel pnlOutCh6Blk10;
		private DSPControls.DSPpanel pnlOutCh7Blk0;
		private DSPControls.DSPpanel pnlOutCh7Blk1;
		private DSPControls.DSPpanel pnlOutCh7Blk2;
		private DSPControls.DSPpanel pnlOutCh7Blk3;
		private Button btnOut8;
		private DisplayControls.TriColorLed ledOutSig8;
		private CheckBox ckMuteOut7;
		private DSPControls.DSPpanel pnlOutCh7Blk9;
		private DSPControls.DSPpanel pnlOutCh7Blk8;
		private DSPControls.DSPpanel pnlOutCh7Blk7;
		private DSPControls.DSPpanel pnlOutCh7Blk6;
		private DSPControls.DSPpanel pnlOutCh7Blk5;
		private DSPControls.DSPpanel pnlOutCh7Blk4;
		private TextBox txtOutput7;
		private DSPControls.DSPpanel pnlOutCh7Blk10;
		/// <summary>
		/// init gives this matrix eight left endpoints and eight right endpoints, numbered 1 to 8.
		/// </summary>
		private DisplayControls.audioMatrix audioMatrix1;
		private TextBox txtUsagePercent2;
		private TextBox txtUsagePercent3;
		private TextBox txtUsagePercent4;
		private DisplayControls.TriColorLed led96;
		private DisplayControls.TriColorLed led48;
		private DisplayControls.TriColorLed ledInt;
		private DisplayControls.TriColorLed ledNet;
		private DisplayControls.TriColorLed ledAES3;
		private DisplayControls.TriColorLed ledWC;
		private DSPControls.DSPpanel pnlMixer1;
		private DSPControls.DSPpanel pnlMixer2;
		private DSPControls.DSPpanel pnlMixer3;
		private DSPControls.DSPpanel pnlMixer4;
		private DSPControls.DSPpanel pnlMixer5;
		private DSPControls.DSPpanel pnlMixer6;
		private DSPControls.DSPpanel pnlMixer7;
		private DSPControls.DSPpanel pnlMixer8;
		private Label lblPTTCh1;
		private Label lblPTTCh4;
		private Label lblPTTCh6;
		private Label lblPTTCh3;
		private Label lblPTTCh2;
		private Label lblPTTCh5;
		private Label lblPTTCh7;
		private Label lblPTTCh8;
		private RichTextBox commentTextBox1;
		private RichTextBox commentTextBox2;
		private RichTextBox commentTextBox3;
		private RichTextBox commentTextBox4;
		private RichTextBox commentTextBox8;
		private RichTextBox commentTextBox7;
		private RichTextBox commentTextBox6;
		private RichTextBox commentTextBox5;
		private TextBox txtUsageCount1;
		private TextBox txtUsageCount2;
		private TextBox txtUsageCount3;
		private TextBox txtUsageCount4;

		#endregion ---- End Fields ------------------------------------------------------------ 

		/// <summary>
		/// init works on designer controls such as audioMatrix1 and the panels gathered into pnls,
		/// so it must run after InitializeComponent has created them.
		/// </summary>
		public NERackmountControlSurface ( ) {
			this.InitializeComponent ( );

			this.init ( );

			// Creates an instance of the HelpProvider class.
			helpProvider1 = new System.Windows.Forms.HelpProvider ( );

			// Sets the help file that is opened if the F1 key is chosen
			// while a control is selected.
			helpProvider1.HelpNamespace = "PSSNEHelp.chm";

			// Sets Help properties on the control surface.
			helpProvider1.SetHelpKeyword ( this, "NE Rackmount: Control Surface" );
			// With KeywordIndex, pressing F1 opens the help file's index at the keyword set just
			// above rather than at a topic page.
			helpProvider1.SetHelpNavigator ( this, System.Windows.Forms.HelpNavigator.KeywordIndex );
			helpProvider1.SetShowHelp ( this, true );

			// Only the surface's direct children get help here. Controls nested inside a child and
			// controls added after the constructor finishes get no keyword and will not open help
			// on F1.
			for ( int i=0; i < this.Controls.Count; i++ ) {
				helpProvider1.SetHelpKeyword ( this.Controls [ i ], "NE Rackmount: Control Surface" );
				helpProvider1.SetHelpNavigator ( this.Controls [ i ], System.Windows.Forms.HelpNavigator.KeywordIndex );
				helpProvider1.SetShowHelp ( this.Controls [ i ], true );
			}

		}

		/// <summary>
		/// Clears image references on six signal LEDs, on the panels held in pnls and on the eight
		/// mixer panels. It assigns null and never calls Dispose on the images, so the bitmaps
		/// themselves are not released here.
		/// </summary>
		private void disposeStatics ( ) {
			ledInSig1.BackgroundImage = null;
			ledInSig2.BackgroundImage = null;
			ledOutSig1.BackgroundImage = null;
			ledOutSig2.BackgroundImage = null;
			ledOutSig3.BackgroundImage = null;
			ledOutSig4.BackgroundImage = null;

			for ( int i=0; i < CHANNELS; i += 2 ) {
				for ( int j=0; j < BLOCKS; j++ ) {
					// Both the row and the panel are checked for null, so rows or slots that were
					// never filled do not throw.
					if ( pnls [ i ] != null ) {
						if ( pnls [ i ] [ j ] != null ) {
							pnls [ i ] [ j ].MsgAreaBitmap = null;
						}
					}
				}
			}
			// The mixer panels are not part of pnls, so they are cleared one by one after the grid
			// loop.
			pnlMixer1.MsgAreaBitmap = null;
			pnlMixer2.MsgAreaBitmap = null;
			pnlMixer3.MsgAreaBitmap = null;
			pnlMixer4.MsgAreaBitmap = null;
			pnlMixer5.MsgAreaBitmap = null;
			pnlMixer6.MsgAreaBitmap = null;
			pnlMixer7.MsgAreaBitmap = null;
			pnlMixer8.MsgAreaBitmap = null;
		}

		/// <summary>
		/// Disposes the object to deallocate memory.
		/// </summary>
		/// <param name="disposing">Indicates whether the object is being disposed.</param>
		protected override void Dispose ( bool disposing ) {
			// Managed resources are released only when disposing is true. On the finalizer path
			// control goes straight to base.Dispose, because other managed objects may already be
			// gone.
			if ( disposing ) {
				if ( br != null ) {
					br.Dispose ( );
				}

				// Setting the property to null drops the surface's reference without disposing the
				// image.
				if ( this.BackgroundImage != null ) {
					this.BackgroundImage = null;
				}

				this.device = null;
				// Each GDI object is disposed and then set to null, so that a repeated Dispose
				// call finds null and does not dispose the same object twice.
				if ( this.myPen != null ) {
					this.myPen.Dispose ( );
					this.myPen = null;
				}

				if ( this._panelFont != null ) {
					this._panelFont.Dispose ( );
					this._panelFont = null;
				}

				if ( f != null ) {
					f.Dispose ( );
					f = null;
				}
				if ( f2 != null ) {
					f2.Dispose ( );
					f2 = null;
				}

				// disposeStatics walks pnls, so it must run before pnls is set to null below. In
				// the reverse order, indexing the null array would throw a NullReferenceException.
				disposeStatics ( );

				// destroy memory.
				pnls = null;
				if ( components != null ) {
					components.Dispose ( );
				}
			}

			// Runs whether disposing is true or false, so the base control always releases its own
			// window resources.
			base.Dispose ( disposing );
		}

		/// <summary>
		/// Builds the panel grid, labels every panel with its position, sets the painting styles
		/// and wires up the audio matrix endpoints. The constructor calls it once, after
		/// InitializeComponent.
		/// </summary>
		private void init ( ) {

			// Must run first, because the loop below reads every row of pnls and would throw on a
			// row that is still null.
			createPanelArray ( );

			generateBG ( );

			// Each non-null panel learns its grid position from its row i and column j, which
			// avoids setting these values one by one on each panel.
			for ( int i=0; i < CHANNELS; i++ ) {
				for ( int j=0; j < BLOCKS; j++ ) {
					if ( pnls [ i ] [ j ] != null ) {
						// channel repeats every four rows and PhysicalChannel every eight. For
						// example, row 5 gives channel 5 % 4 = 1 and PhysicalChannel 5 % 8 = 5,
						// while row 3 gives 3 and 3. Panels in different rows can therefore share
						// a channel value but keep distinct physical channels up to row 7.
						pnls [ i ] [ j ].channel = i % 4;
						pnls [ i ] [ j ].PhysicalChannel = i % 8;
						pnls [ i ] [ j ].block = j;
					}
				}
			}

			// AllPaintingInWmPaint skips the separate background erase, DoubleBuffer draws into an
			// offscreen buffer first, and ResizeRedraw repaints the whole surface on every resize.
			// Together they reduce flicker while the surface is painted by user code.
			this.SetStyle ( ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );    // double buffered
			// SetStyle alone only records the flags; UpdateStyles applies them to the existing
			// window.
			this.UpdateStyles ( );

			// The first four endpoints sit 62 pixels apart at y = 36, 98, 160 and 222. The fifth
			// drops to 322, a gap of 100 that separates the two groups of four, and the spacing
			// then returns to 62 (384, 446, 508). Endpoint numbers are one-based, so endpoint 1
			// matches pnls row 0.
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 36), 1));
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 98), 2));
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 160), 3));
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 222), 4));

			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 322), 5));
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 384), 6));
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 446), 7));
			audioMatrix1.addLeftEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 508), 8));

			// The right side repeats the left side's points, colour and numbers, so right endpoint
			// n is at the same height as left endpoint n. Any change to a y value on one side must
			// be made on the other side too to keep the pairs level.
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 36), 1));
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 98), 2));
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 160), 3));
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 222), 4));

			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 322), 5));
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 384), 6));
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 446), 7));
			audioMatrix1.addRightEndPoint(new DisplayControls.matrixEndPoint(Color.Gainsboro, new System.Drawing.Point(1, 508), 8));
		}

	}
}
