/*
 * Edits one noise-gate DSP function (gateFunc) in a fixed-size dialog and keeps the dialog and the
 * gate in step in both directions. Assigning Gate does several things in order: it unhooks the old
 * gate, sizes the form through updateGateFunctions, pushes every stored value into the widgets
 * through the on...Change handlers, and then subscribes to the gate's events. Those handlers
 * return early until a window handle exists and marshal onto the UI thread with BeginInvoke or
 * Invoke, so OnHandleCreated runs the same refresh once more. User edits flow back through
 * ValueChanged, Scroll and Leave handlers, which undo the inverted scroll-bar mappings and the
 * VU/dBFS offsets before writing gate properties. The Access and linkManager setters enable the
 * controls and fill the link-group list, and Dispose clears all three properties so that no events
 * reach a dead form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using PrineLix.DisplayControls;
using CalmeVan.Delegates;
using METER_TYPES = CalmeVan.CalmeVanConstants.METER_TYPES;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// The form holds at most one gate, one access object and one link manager at a time, and each
	/// setter detaches from the previous one before attaching to the new one.
	/// </summary>
	public class frmGate : Form
	{
		/// <summary>
		/// The gate being edited. While it is null, almost every handler and event callback returns
		/// without doing anything.
		/// </summary>
		private gateFunc _gateFunc = null;
		private ledselectBtn ledselectBtn1;
		private VScrollBar vsbRelease;
		private VScrollBar vsbAttack;
		private VScrollBar vsbThreshold;
		private TextBox txtRelease;
		private TextBox txtAttack;
		private TextBox txtThreshold;
		private Container components;
		/// <summary>
		/// Set and read only in onThresholdChange: the stored threshold plus gateWindow1.threshPad,
		/// used to place marker1 on the meter.
		/// </summary>
		private int thresholdLevel;
		/// <summary>
		/// The rights object whose Chan_Control result enables or disables the editing controls in
		/// _onAccessChange.
		/// </summary>
		private deviceAccess _access = null;
		/// <summary>
		/// The source of the link-group names in cmbLinkGroup, and of the groups whose onNameChange
		/// events trigger a rebuild of that list.
		/// </summary>
		private DalvitraLinkManager _linkManager = null;
		/// <summary>
		/// The brushes and fonts are created in init and disposed in Dispose. OnPaint swaps
		/// labelFont for other fonts, so this field does not keep its first value.
		/// </summary>
		private Brush axisBrush;
		private Font axisFont;
		private Brush labelBrush;
		private Font labelFont;
		private readonly Color axisColor = Color.WhiteSmoke;
		private readonly Color labelColor = Color.MidnightBlue;
		private TextBox txtRange;
		private VScrollBar vsbRange;
		private ComboBox cmbLinkGroup;
		private gateWindow gateWindow1;
		private Indicator indInput;
		private Marker marker1;
		private TriColorLed triColorLed1;
		private DalvitraLogo dalvitraLogo1;
		private linkGroupIcon linkGroupIcon1;
		private CheckBox chkShowMeters;
		private CheckBox chkSubPreset;
		private ToolTip toolTip1;
		private TextBox txtKeyQ;
		private TextBox txtKeyFreq;
		private VScrollBar vsbKeyQ;
		private VScrollBar vsbKeyFreq;
		private ledselectBtn ledSelKeyEngaged;
		private TriColorLed ledLockout;
		private PEQFilterWindow peqFilterWindow1;
		private CheckBox chkLockout;
		private CheckBox ckAdvanced;

		/// <summary>
		/// The constructor order matters: components must exist before toolTip1 is added to it, and
		/// the controls must exist before init and the help loop walk this.Controls.
		/// </summary>
		public frmGate()
		{
			//
			// Required for Windows Form Designer support
			//
			components = new Container();
			InitializeComponent();
			
			// init walks this.Controls to attach the Escape handler, so it has to follow
			// InitializeComponent. Run earlier, it would find no children.
			init();

			// Creating the tooltip with components makes components.Dispose in Dispose release it
			// too.
			toolTip1 = new ToolTip(components);
			// F1 on the form opens the help file's keyword index at the gate entry. The loop below
			// covers only the form's direct children, not controls nested inside them.
			HelpProvider helpProvider = new HelpProvider();
			helpProvider.HelpNamespace = "PSSNEHelp.chm";
			helpProvider.SetHelpKeyword(this, "DSP Func: Noise Gate");
			helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			helpProvider.SetShowHelp(this, true);
			// attatch Context sensintive help to all Controls
			for (int i = 0; i < this.Controls.Count; ++i)
			{
				helpProvider.SetHelpKeyword(this.Controls[i], "DSP Func: Noise Gate");
				helpProvider.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
				helpProvider.SetShowHelp(this.Controls[i], true);
			}
			//
			// vsbAttack
			//
			this.toolTip1.SetToolTip(this.vsbAttack, "Noise Gate Attack Time:\nThe amount of time used to return to unity gain after the input signal has\nreached the Threshold");
			this.toolTip1.SetToolTip(this.txtAttack, "Noise Gate Attack Time:\nThe amount of time used to return to unity gain after the input signal has\nreached the Threshold");
			//
			// vsbRange
			//
			this.toolTip1.SetToolTip(this.vsbRange, "Noise Gate Range:\nThe amount of attenuation applied to the siganl when the input is below the Threshold");
			this.toolTip1.SetToolTip(this.txtRange, "Noise Gate Range:\nThe amount of attenuation applied to the siganl when the input is below the Threshold");
			//
			// vsbRelease
			//
			this.toolTip1.SetToolTip(this.vsbRelease, "Noise Gate Release Time:\nThe amount of time to attenuate the signal after the input level has dropped below the Threshold");
			this.toolTip1.SetToolTip(this.txtRelease, "Noise Gate Release Time:\nThe amount of time to attenuate the signal after the input level has dropped below the Threshold");
			//
			// vsbThreshold
			//
			this.toolTip1.SetToolTip(this.vsbThreshold, "Noise Gate Threshold:\nThe level at which the gate allows signal to pass unaffected");
			this.toolTip1.SetToolTip(this.txtThreshold, "Noise Gate Threshold:\nThe level at which the gate allows signal to pass unaffected");
			//
			// cmbLinkGroup
			//
			this.toolTip1.SetToolTip(this.cmbLinkGroup, "Noise Gate Link Group:\nLink Group to which all parameters are tied.");
			// This undoes the designer's IsBypassButton = true for the key-engaged button only.
			// ledselectBtn1 keeps the designer value.
			ledSelKeyEngaged.IsBypassButton = false;
			this.Icon = ImageLibrary.Images.getDalvitraIcon();
		}

		/// <summary>
		/// Suppressing scaling keeps the fixed pixel layout and hardcoded heights in
		/// updateGateFunctions consistent.
		/// </summary>
		protected override void ScaleCore(float x, float y)
		{
			// do nothing - avoid font size change with UI scale
		}

		/// <summary>
		/// Sets up the owner-drawn surface and the GDI objects that OnPaint uses. It must run after
		/// InitializeComponent.
		/// </summary>
		private void init()
		{
			this.BackgroundImage = ImageLibrary.Images.getGrayBackground();

			// Handle all painting in OnPaint, double buffered for smooth animation
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// UpdateStyles makes the style flags take effect now rather than at the next handle
			// creation.
			this.UpdateStyles();

			// Load brushes and fonts
			this.axisBrush = new SolidBrush(this.axisColor);
			// Pixel units keep the text size independent of the system DPI, matching the ScaleCore
			// override that blocks form scaling.
			this.axisFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Pixel);

			this.labelBrush = new SolidBrush(this.labelColor);
			this.labelFont = new Font("Microsoft Sans Serif", 11, GraphicsUnit.Pixel);

			// Escape closes the form from any child control, since focused children receive the
			// key before the form.
			foreach (Control c in this.Controls)
			{
				c.KeyDown += new KeyEventHandler(_KeyDown);
			}
		}

		/// <summary>
		/// Shared by every direct child. Only Escape is handled; every other key is left to the
		/// control that received it.
		/// </summary>
		private void _KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The form owns these four GDI objects. labelFont at this point is whichever font
				// OnPaint created last.
				this.axisBrush.Dispose();
				this.axisFont.Dispose();
				this.labelBrush.Dispose();
				this.labelFont.Dispose();

				// Clearing these properties runs their setters, which unsubscribe from gate, link
				// and access events, so a disposed form is not called back.
				this.Gate = null;
				this.linkManager = null;
				this.Access = null;

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Attack and release bars run 0..7 and the range bar runs 0..181,
		/// starting at 101. The threshold bar keeps the default 0..100 range, and the key bars'
		/// limits are replaced in the Gate setter. Release is wired to Scroll while the other bars
		/// use ValueChanged. The key bars get no handler here, because the Gate setter subscribes
		/// them. The client area is 400 high, but updateGateFunctions later sets Height to 629, 486
		/// or 462.
		/// </summary>
		private void InitializeComponent()
		{
			this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
			this.vsbRelease = new System.Windows.Forms.VScrollBar();
			this.vsbAttack = new System.Windows.Forms.VScrollBar();
			this.vsbRange = new System.Windows.Forms.VScrollBar();
			this.vsbThreshold = new System.Windows.Forms.VScrollBar();
			this.txtRelease = new System.Windows.Forms.TextBox();
			this.txtAttack = new System.Windows.Forms.TextBox();
			this.txtRange = new System.Windows.Forms.TextBox();
			this.txtThreshold = new System.Windows.Forms.TextBox();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.gateWindow1 = new PrineLix.AudioControls.gateWindow();
			this.indInput = new PrineLix.DisplayControls.Indicator(true, false);
			this.marker1 = new PrineLix.DisplayControls.Marker();
			this.triColorLed1 = new PrineLix.DisplayControls.TriColorLed();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.chkShowMeters = new System.Windows.Forms.CheckBox();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.txtKeyQ = new System.Windows.Forms.TextBox();
			this.txtKeyFreq = new System.Windows.Forms.TextBox();
			this.vsbKeyQ = new System.Windows.Forms.VScrollBar();
			this.vsbKeyFreq = new System.Windows.Forms.VScrollBar();
			this.ledSelKeyEngaged = new PrineLix.DisplayControls.ledselectBtn();
			this.ledLockout = new PrineLix.DisplayControls.TriColorLed();
			this.peqFilterWindow1 = new PrineLix.AudioControls.PEQFilterWindow();
			this.chkLockout = new System.Windows.Forms.CheckBox();
			this.ckAdvanced = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// ledselectBtn1
			// 
			this.ledselectBtn1.Appearance = System.Windows.Forms.Appearance.Button;
			this.ledselectBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledselectBtn1.checkedColor = System.Drawing.Color.Green;
			this.ledselectBtn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.ledselectBtn1.IsBypassButton = true;
			this.ledselectBtn1.Location = new System.Drawing.Point(324, 16);
			this.ledselectBtn1.Name = "ledselectBtn1";
			this.ledselectBtn1.Size = new System.Drawing.Size(72, 24);
			this.ledselectBtn1.TabIndex = 121;
			this.ledselectBtn1.TabStop = false;
			this.ledselectBtn1.Text = "Bypass";
			this.ledselectBtn1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ledselectBtn1.uncheckedColor = System.Drawing.Color.White;
			this.ledselectBtn1.UseVisualStyleBackColor = false;
			this.ledselectBtn1.CheckedChanged += new System.EventHandler(this.ledselectBtn1_CheckedChanged);
			// 
			// vsbRelease
			// 
			this.vsbRelease.LargeChange = 1;
			this.vsbRelease.Location = new System.Drawing.Point(142, 396);
			this.vsbRelease.Maximum = 7;
			this.vsbRelease.Name = "vsbRelease";
			this.vsbRelease.Size = new System.Drawing.Size(16, 20);
			this.vsbRelease.TabIndex = 114;
			this.vsbRelease.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbRelease_Scroll);
			// 
			// vsbAttack
			// 
			this.vsbAttack.LargeChange = 1;
			this.vsbAttack.Location = new System.Drawing.Point(22, 396);
			this.vsbAttack.Maximum = 7;
			this.vsbAttack.Name = "vsbAttack";
			this.vsbAttack.Size = new System.Drawing.Size(16, 20);
			this.vsbAttack.TabIndex = 113;
			this.vsbAttack.ValueChanged += new System.EventHandler(this.vsbAttack_ValueChanged);
			// 
			// vsbRange
			// 
			this.vsbRange.LargeChange = 1;
			this.vsbRange.Location = new System.Drawing.Point(142, 351);
			this.vsbRange.Maximum = 181;
			this.vsbRange.Name = "vsbRange";
			this.vsbRange.Size = new System.Drawing.Size(16, 20);
			this.vsbRange.TabIndex = 112;
			this.vsbRange.Value = 101;
			this.vsbRange.ValueChanged += new System.EventHandler(this.vsbRange_ValueChanged);
			// 
			// vsbThreshold
			// 
			this.vsbThreshold.LargeChange = 1;
			this.vsbThreshold.Location = new System.Drawing.Point(22, 351);
			this.vsbThreshold.Name = "vsbThreshold";
			this.vsbThreshold.Size = new System.Drawing.Size(16, 20);
			this.vsbThreshold.TabIndex = 111;
			this.vsbThreshold.ValueChanged += new System.EventHandler(this.vsbThreshold_ValueChanged);
			// 
			// txtRelease
			// 
			this.txtRelease.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.txtRelease.Location = new System.Drawing.Point(158, 396);
			this.txtRelease.MaxLength = 20;
			this.txtRelease.Name = "txtRelease";
			this.txtRelease.Size = new System.Drawing.Size(80, 20);
			this.txtRelease.TabIndex = 110;
			this.txtRelease.TabStop = false;
			this.txtRelease.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtAttack
			// 
			this.txtAttack.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.txtAttack.Location = new System.Drawing.Point(38, 396);
			this.txtAttack.MaxLength = 20;
			this.txtAttack.Name = "txtAttack";
			this.txtAttack.Size = new System.Drawing.Size(88, 20);
			this.txtAttack.TabIndex = 109;
			this.txtAttack.TabStop = false;
			this.txtAttack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtRange
			// 
			this.txtRange.Location = new System.Drawing.Point(158, 351);
			this.txtRange.MaxLength = 20;
			this.txtRange.Name = "txtRange";
			this.txtRange.Size = new System.Drawing.Size(80, 20);
			this.txtRange.TabIndex = 119;
			this.txtRange.TabStop = false;
			this.txtRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRange_KeyDown);
			this.txtRange.Leave += new System.EventHandler(this.txtRange_Leave);
			// 
			// txtThreshold
			// 
			this.txtThreshold.Location = new System.Drawing.Point(38, 351);
			this.txtThreshold.MaxLength = 20;
			this.txtThreshold.Name = "txtThreshold";
			this.txtThreshold.Size = new System.Drawing.Size(88, 20);
			this.txtThreshold.TabIndex = 120;
			this.txtThreshold.TabStop = false;
			this.txtThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtThreshold.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtThreshold_KeyDown);
			this.txtThreshold.Leave += new System.EventHandler(this.txtThreshold_Leave);
			// 
			// cmbLinkGroup
			// 
			this.cmbLinkGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmbLinkGroup.Location = new System.Drawing.Point(263, 351);
			this.cmbLinkGroup.MaxLength = 10;
			this.cmbLinkGroup.Name = "cmbLinkGroup";
			this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cmbLinkGroup.Size = new System.Drawing.Size(120, 21);
			this.cmbLinkGroup.TabIndex = 151;
			this.cmbLinkGroup.TabStop = false;
			this.cmbLinkGroup.Text = "None";
			this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
			this.cmbLinkGroup.Leave += new System.EventHandler(this.cmbLinkGroup_Leave);
			this.cmbLinkGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup_KeyDown);
			// 
			// gateWindow1
			// 
			this.gateWindow1.GateFunc = null;
			this.gateWindow1.Location = new System.Drawing.Point(48, 40);
			this.gateWindow1.Name = "gateWindow1";
			this.gateWindow1.Size = new System.Drawing.Size(262, 256);
			this.gateWindow1.TabIndex = 155;
			this.gateWindow1.TabStop = false;
			// 
			// indInput
			// 
			this.indInput.ClipColor = System.Drawing.Color.Red;
			this.indInput.LedColor = System.Drawing.Color.GreenYellow;
			this.indInput.Location = new System.Drawing.Point(348, 58);
			this.indInput.Maximum = 100;
			this.indInput.Name = "indInput";
			this.indInput.Size = new System.Drawing.Size(14, 212);
			this.indInput.TabIndex = 156;
			this.indInput.TabStop = false;
			this.indInput.Threshold = 80;
			this.indInput.ThresholdColor = System.Drawing.Color.Yellow;
			this.indInput.Value = 0;
			// 
			// marker1
			// 
			this.marker1.BackColor = System.Drawing.SystemColors.Control;
			this.marker1.Location = new System.Drawing.Point(320, 58);
			this.marker1.Name = "marker1";
			this.marker1.Pos = 0;
			this.marker1.Size = new System.Drawing.Size(24, 214);
			this.marker1.TabIndex = 157;
			this.marker1.TabStop = false;
			// 
			// triColorLed1
			// 
			this.triColorLed1.Active = 0;
			this.triColorLed1.BackColor = System.Drawing.Color.Transparent;
			this.triColorLed1.ColorOff = System.Drawing.Color.Red;
			this.triColorLed1.ColorOn = System.Drawing.Color.GreenYellow;
			this.triColorLed1.ColorOn1 = System.Drawing.Color.GreenYellow;
			this.triColorLed1.Location = new System.Drawing.Point(358, 274);
			this.triColorLed1.Name = "triColorLed1";
			this.triColorLed1.selected = false;
			this.triColorLed1.Size = new System.Drawing.Size(10, 10);
			this.triColorLed1.TabIndex = 158;
			this.triColorLed1.TabStop = false;
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(263, 424);
			this.dalvitraLogo1.Name = "DSPLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
			this.dalvitraLogo1.TabIndex = 159;
			this.dalvitraLogo1.TabStop = false;
			// 
			// linkGroupIcon1
			// 
			this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
			this.linkGroupIcon1.Location = new System.Drawing.Point(285, 355);
			this.linkGroupIcon1.Name = "linkGroupIcon1";
			this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			this.linkGroupIcon1.TabIndex = 160;
			// 
			// chkShowMeters
			// 
			this.chkShowMeters.BackColor = System.Drawing.Color.Transparent;
			this.chkShowMeters.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.chkShowMeters.ForeColor = System.Drawing.Color.MidnightBlue;
			this.chkShowMeters.Location = new System.Drawing.Point(246, 318);
			this.chkShowMeters.Name = "chkShowMeters";
			this.chkShowMeters.Size = new System.Drawing.Size(142, 22);
			this.chkShowMeters.TabIndex = 161;
			this.chkShowMeters.TabStop = false;
			this.chkShowMeters.Text = "Show Meters on Trace";
			this.chkShowMeters.UseVisualStyleBackColor = false;
			this.chkShowMeters.CheckedChanged += new System.EventHandler(this.chkShowMeters_CheckedChanged);
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
			this.chkSubPreset.Location = new System.Drawing.Point(246, 2);
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.Size = new System.Drawing.Size(155, 17);
			this.chkSubPreset.TabIndex = 277;
			this.chkSubPreset.Text = "Selected for sub-presets";
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// txtKeyQ
			// 
			this.txtKeyQ.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.txtKeyQ.Location = new System.Drawing.Point(172, 567);
			this.txtKeyQ.MaxLength = 20;
			this.txtKeyQ.Name = "txtKeyQ";
			this.txtKeyQ.ReadOnly = true;
			this.txtKeyQ.Size = new System.Drawing.Size(88, 20);
			this.txtKeyQ.TabIndex = 280;
			this.txtKeyQ.TabStop = false;
			this.txtKeyQ.Text = "3.0 Oct.";
			this.txtKeyQ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtKeyFreq
			// 
			this.txtKeyFreq.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.txtKeyFreq.Location = new System.Drawing.Point(48, 567);
			this.txtKeyFreq.MaxLength = 20;
			this.txtKeyFreq.Name = "txtKeyFreq";
			this.txtKeyFreq.Size = new System.Drawing.Size(89, 20);
			this.txtKeyFreq.TabIndex = 279;
			this.txtKeyFreq.TabStop = false;
			this.txtKeyFreq.Text = "200Hz";
			this.txtKeyFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtKeyFreq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyFreq_KeyDown);
			this.txtKeyFreq.Leave += new System.EventHandler(this.txtKeyFreq_Leave);
			// 
			// vsbKeyQ
			// 
			this.vsbKeyQ.LargeChange = 1;
			this.vsbKeyQ.Location = new System.Drawing.Point(156, 567);
			this.vsbKeyQ.Maximum = 7;
			this.vsbKeyQ.Name = "vsbKeyQ";
			this.vsbKeyQ.Size = new System.Drawing.Size(16, 20);
			this.vsbKeyQ.TabIndex = 282;
			// 
			// vsbKeyFreq
			// 
			this.vsbKeyFreq.LargeChange = 1;
			this.vsbKeyFreq.Location = new System.Drawing.Point(32, 567);
			this.vsbKeyFreq.Maximum = 7;
			this.vsbKeyFreq.Name = "vsbKeyFreq";
			this.vsbKeyFreq.Size = new System.Drawing.Size(17, 20);
			this.vsbKeyFreq.TabIndex = 281;
			// 
			// ledSelKeyEngaged
			// 
			this.ledSelKeyEngaged.Appearance = System.Windows.Forms.Appearance.Button;
			this.ledSelKeyEngaged.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledSelKeyEngaged.checkedColor = System.Drawing.Color.Green;
			this.ledSelKeyEngaged.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.ledSelKeyEngaged.IsBypassButton = true;
			this.ledSelKeyEngaged.Location = new System.Drawing.Point(25, 424);
			this.ledSelKeyEngaged.Name = "ledSelKeyEngaged";
			this.ledSelKeyEngaged.Size = new System.Drawing.Size(101, 24);
			this.ledSelKeyEngaged.TabIndex = 283;
			this.ledSelKeyEngaged.TabStop = false;
			this.ledSelKeyEngaged.Text = "Key Engaged";
			this.ledSelKeyEngaged.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ledSelKeyEngaged.uncheckedColor = System.Drawing.Color.White;
			this.ledSelKeyEngaged.UseVisualStyleBackColor = false;
			this.ledSelKeyEngaged.CheckedChanged += new System.EventHandler(this.ledSelKeyEngaged_CheckedChanged);
			// 
			// ledLockout
			// 
			this.ledLockout.Active = 0;
			this.ledLockout.BackColor = System.Drawing.Color.Transparent;
			this.ledLockout.ColorOff = System.Drawing.Color.Silver;
			this.ledLockout.ColorOn = System.Drawing.Color.GreenYellow;
			this.ledLockout.ColorOn1 = System.Drawing.Color.GreenYellow;
			this.ledLockout.Location = new System.Drawing.Point(358, 286);
			this.ledLockout.Name = "ledLockout";
			this.ledLockout.selected = false;
			this.ledLockout.Size = new System.Drawing.Size(10, 10);
			this.ledLockout.TabIndex = 285;
			this.ledLockout.TabStop = false;
			// 
			// peqFilterWindow1
			// 
			this.peqFilterWindow1.Location = new System.Drawing.Point(25, 469);
			this.peqFilterWindow1.Name = "peqFilterWindow1";
			this.peqFilterWindow1.peq = null;
			this.peqFilterWindow1.Size = new System.Drawing.Size(361, 79);
			this.peqFilterWindow1.skip = 2;
			this.peqFilterWindow1.TabIndex = 286;
			// 
			// chkLockout
			// 
			this.chkLockout.BackColor = System.Drawing.Color.Transparent;
			this.chkLockout.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.chkLockout.ForeColor = System.Drawing.Color.MidnightBlue;
			this.chkLockout.Location = new System.Drawing.Point(263, 381);
			this.chkLockout.Name = "chkLockout";
			this.chkLockout.Size = new System.Drawing.Size(130, 20);
			this.chkLockout.TabIndex = 288;
			this.chkLockout.TabStop = false;
			this.chkLockout.Text = "Lockout Enabled";
			this.chkLockout.UseVisualStyleBackColor = false;
			this.chkLockout.CheckedChanged += new System.EventHandler(this.chkLockout_CheckedChanged);
			// 
			// ckAdvanced
			// 
			this.ckAdvanced.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckAdvanced.Location = new System.Drawing.Point(142, 424);
			this.ckAdvanced.Name = "ckAdvanced";
			this.ckAdvanced.Size = new System.Drawing.Size(96, 23);
			this.ckAdvanced.TabIndex = 289;
			this.ckAdvanced.Text = "Advanced Mode";
			this.ckAdvanced.CheckedChanged += new System.EventHandler(this.ckAdvanced_CheckedChanged);
			// 
			// frmGate
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(397, 640);
			this.Controls.Add(this.ckAdvanced);
			this.Controls.Add(this.chkLockout);
			this.Controls.Add(this.peqFilterWindow1);
			this.Controls.Add(this.ledLockout);
			this.Controls.Add(this.ledSelKeyEngaged);
			this.Controls.Add(this.txtKeyQ);
			this.Controls.Add(this.txtKeyFreq);
			this.Controls.Add(this.vsbKeyQ);
			this.Controls.Add(this.vsbKeyFreq);
			this.Controls.Add(this.ledselectBtn1);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.chkShowMeters);
			this.Controls.Add(this.marker1);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.dalvitraLogo1);
			this.Controls.Add(this.triColorLed1);
			this.Controls.Add(this.indInput);
			this.Controls.Add(this.txtRelease);
			this.Controls.Add(this.txtAttack);
			this.Controls.Add(this.txtRange);
			this.Controls.Add(this.txtThreshold);
			this.Controls.Add(this.gateWindow1);
			this.Controls.Add(this.cmbLinkGroup);
			this.Controls.Add(this.vsbRelease);
			this.Controls.Add(this.vsbAttack);
			this.Controls.Add(this.vsbRange);
			this.Controls.Add(this.vsbThreshold);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmGate";
			this.Text = "Gate Control";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The update handlers return early until a handle exists. Setting Gate before the form is
		/// shown leaves the widgets stale, so they are refreshed once here.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// The base call comes first so that handle-created listeners run before the widgets
			// are refreshed. Each refresh below would have returned early if it had been called
			// before this point.
			base.OnHandleCreated(e);

			// The order is not significant for the values shown. onThresholdChange calls
			// onRangeChange again at its end, and onAccessChange blocks on a synchronous Invoke.
			this.onRangeChange();
			this.onAttackChange();
			this.onReleaseChange();
			this.onBypassChange();
			this.onThresholdChange();
			this.onAccessChange();
			this._gateFunc_onKeyChange();
			this._gateFunc_onLockoutChange();
			this.gateKey_onFreqChange();
			this.gateKey_onQChange();
		}
		/// <summary>
		/// This handles Escape only when the form itself has focus. Focused children go through
		/// _KeyDown, and the text boxes and combo box also close on Escape in their own KeyDown
		/// handlers.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Right-clicking the form's own surface, not a child control, builds a new context menu on
		/// every click. Nothing appears unless an access object, a gate and the shared software
		/// clipboard all exist.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (_access != null && _gateFunc != null)
				{
					if (clipboard.SoftwareClipboard != null)
					{
						// The menu appears for any of several access levels, whereas editing
						// controls are enabled by Chan_Control alone in _onAccessChange.
						if (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_gateFunc.ChannelType))
						{
							ContextMenuStrip cm = new ContextMenuStrip();
							// Bypass is listed only when the gate supports it, and its check mark
							// shows the gate's current state when the menu opens.
							if(this._gateFunc.SupportsBypass)
							{
								ToolStripMenuItem itmBypass = new ToolStripMenuItem("Bypass", null, new EventHandler(this.onBypassClick));
								itmBypass.Checked = this._gateFunc.Bypass;
								cm.Items.Add(itmBypass);
							}

							// The separator is added only together with the sub-preset item.
							// Without it, Copy follows Bypass directly.
							if(this._gateFunc.SubPresetSupported)
							{
								ToolStripMenuItem itmSubPreset = new ToolStripMenuItem("Selected for sub-preset", null, new EventHandler(this.onSubPreAddClick));
								itmSubPreset.Checked = this._gateFunc.SubPresetSelected;

								ToolStripSeparator separator = new ToolStripSeparator();

								cm.Items.Add(itmSubPreset);
								cm.Items.Add(separator);
							}

							// Copy is always offered once the menu is shown. Paste is created here
							// but added only when the tags below match.
							ToolStripMenuItem itmCopy = new ToolStripMenuItem("Copy Function", null, new EventHandler(this.onCopyClick));
							ToolStripMenuItem itmPaste = new ToolStripMenuItem("Paste Function", null, new EventHandler(this.onPasteClick));
							cm.Items.Add(itmCopy);
							// Paste is offered only when the clipboard holds a DSP function of
							// this same type, so a gate never loads another function's
							// configuration.
							if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
							{
								if (clipboard.SoftwareClipboard.ClipboardString2 == this._gateFunc.type.ToString())
								{
									cm.Items.Add(itmPaste);
								}
							}
							// The mouse position is in client coordinates, so it is converted to
							// screen coordinates for Show.
							cm.Show(this.PointToScreen(new Point(e.X, e.Y)));
						}
					}
				}
			}
		}

		/// <summary>
		/// This toggles the gate's current Bypass value, not the menu item's Checked state, so a
		/// menu that is out of date still flips the real setting.
		/// </summary>
		private void onBypassClick(Object sender, EventArgs e)
		{
			if(this._gateFunc != null)
			{
				this._gateFunc.Bypass = !this._gateFunc.Bypass;
			}
		}

		/// <summary>
		/// This toggles the gate's SubPresetSelected the same way. chkSubPreset follows through
		/// _gateFunc_onSubPresetSelectedChange.
		/// </summary>
		private void onSubPreAddClick(Object sender, EventArgs e)
		{
			if(this._gateFunc != null)
			{
				this._gateFunc.SubPresetSelected = !this._gateFunc.SubPresetSelected;
			}
		}

		/// <summary>
		/// The gate serializes itself with UTF-8 into a fresh clipboard stream. The two tag strings
		/// written next are what OnMouseUp compares against before offering Paste on any gate form.
		/// </summary>
		private void onCopyClick(object sender, EventArgs e)
		{
			if(this._gateFunc != null)
			{
				if (clipboard.SoftwareClipboard != null)
				{
					// Holding the clipboard lock while writing the stream and both tag strings
					// keeps readers from seeing a new stream under old tags.
					clipboard.SoftwareClipboard.acquireLock();
					_gateFunc.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
					clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
					clipboard.SoftwareClipboard.ClipboardString2 = this._gateFunc.type.ToString();
					clipboard.SoftwareClipboard.releaseLock();
				}
			}
		}

		/// <summary>
		/// The try/finally releases the clipboard lock even when LoadConfigFromStream throws. The
		/// exception itself still propagates out of the menu click.
		/// </summary>
		private void onPasteClick(object sender, EventArgs e)
		{
			if(this._gateFunc != null)
			{
				if (clipboard.SoftwareClipboard != null)
				{
					clipboard.SoftwareClipboard.acquireLock();
					try
					{
						_gateFunc.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
					}
					finally
					{
						clipboard.SoftwareClipboard.releaseLock();
					}
				}
			}
		}

		/// <summary>
		/// Assigning null detaches every event and clears peqFilterWindow1, but the widgets keep
		/// showing the last gate's values. Assign Gate before linkManager, because the link list
		/// rebuild reads the gate's linkGroup.
		/// </summary>
		public gateFunc Gate
		{
			get { return this._gateFunc; }
			set 
			{
				// Detach from the previous gate first, so that a replaced gate's events no longer
				// drive this form.
				if (_gateFunc != null)
				{
					// Removing a new delegate instance works because delegate equality compares
					// the target object and the method, not the instance.
					this._gateFunc.onAttackChange -= new delegateUIEvent(this.onAttackChange);
					this._gateFunc.onThresholdChange -= new delegateUIEvent(this.onThresholdChange);
					this._gateFunc.onReleaseChange -= new delegateUIEvent(this.onReleaseChange);
					this._gateFunc.onBypassChange -= new delegateUIEvent(this.onBypassChange);
					this._gateFunc.onMeterChange -= new delegateUIEvent(this.onMeterChange);
					this._gateFunc.onRangeChange -= new delegateUIEvent(this.onRangeChange);
					this._gateFunc.linkGroupChange -= new delegateUIEvent(this.onLinkGroupChange);
					this._gateFunc.onMeterTypeChange -= _gateFunc_onMeterTypeChange;
					// The unsubscribe conditions mirror the subscribe conditions below. Both read
					// LockoutSupported and KeySupported from the same gate object.
					if (_gateFunc.LockoutSupported)
					{
						this._gateFunc.onLockoutChange -= _gateFunc_onLockoutChange;
					}
					if(_gateFunc.KeySupported)
					{
						this._gateFunc.onKeyChange -= _gateFunc_onKeyChange;
						this._gateFunc.gateKey.onQChange -= gateKey_onQChange;
						this._gateFunc.gateKey.onFreqChange -= gateKey_onFreqChange;
					}
					// gateWindow.onShowMeterChange is attached through the type name rather than
					// the instance, so it is unhooked the same way.
					gateWindow.onShowMeterChange -= gateWindow_onShowMeterChange;
					this._gateFunc.onSubPresetSelectedChange -= _gateFunc_onSubPresetSelectedChange;
				}
				this._gateFunc = value;
				// gateWindow1 draws the transfer curve and receives the same gate, or null.
				gateWindow1.GateFunc = this._gateFunc;

				if (_gateFunc != null)
				{
					if (_gateFunc.KeySupported)
					{
						// The scroll bars are inverted: bounds are negated and swapped so that
						// dragging up raises the Q index. With a range of 0..7, the bar runs -7..0
						// and Value -3 means index 3.
						vsbKeyQ.Maximum = -1* _gateFunc.gateKey.filterQIndexMin;
						vsbKeyQ.Minimum = -1 * _gateFunc.gateKey.filterQIndexMax;
						// The frequency bar follows the same negated mapping. With a range of
						// 20..20000, the bar runs -20000..-20, and Value -1000 sends 1000 Hz.
						vsbKeyFreq.Maximum = -1 * _gateFunc.gateKey.freqMin;
						vsbKeyFreq.Minimum = -1 * _gateFunc.gateKey.freqMax;
						// The key filter drawing uses the gate's key object directly, so its curve
						// follows later filterFreq and filterQIndex changes made through the bars.
						this.peqFilterWindow1.peq = _gateFunc.gateKey;
						// These handlers are added here and never removed in the detach branch
						// above, so assigning another key-supporting gate stacks a second
						// subscription. Each one writes the same value, so repeats only cost extra
						// sets.
						vsbKeyQ.ValueChanged += new EventHandler(this.vsbKeyQ_ValueChanged);
						vsbKeyFreq.ValueChanged += new EventHandler(this.vsbKeyFreq_ValueChanged);
					}
				}
				else
				{
					this.peqFilterWindow1.peq = null;
				}

				if (_gateFunc != null)
				{
					// A saved position is only restored when it lies inside the current working
					// area, so that the form does not open off-screen after a display change.
					if(!this._gateFunc.ctrlLocation.IsEmpty && (System.Windows.Forms.Screen.GetWorkingArea(this).Contains((this._gateFunc.ctrlLocation))))
					{
						// Location is only honoured before the first show when StartPosition is
						// Manual, so both are set together.
						this.StartPosition = FormStartPosition.Manual;
						this.Location = this._gateFunc.ctrlLocation;
					}
					// Update gate-key functions, dimension, position of logo, etc
					this.updateGateFunctions();
					// These refreshes return at once when no handle exists yet, which is why
					// OnHandleCreated repeats them. They run before the subscriptions below, so no
					// gate event can interleave with the initial fill.
					this.onRangeChange();
					this.onAttackChange();
					this.onReleaseChange();
					this.onBypassChange();
					this.onThresholdChange();
					this.onAccessChange();
					this._gateFunc_onKeyChange();
					this._gateFunc_onLockoutChange();
					this.gateKey_onQChange();
					this.gateKey_onFreqChange();
					this._gateFunc.onAttackChange += new delegateUIEvent(this.onAttackChange);
					this._gateFunc.onThresholdChange += new delegateUIEvent(this.onThresholdChange);
					this._gateFunc.onReleaseChange += new delegateUIEvent(this.onReleaseChange);
					this._gateFunc.onBypassChange += new delegateUIEvent(this.onBypassChange);
					this._gateFunc.onMeterChange += new delegateUIEvent(this.onMeterChange);
					this._gateFunc.onRangeChange += new delegateUIEvent(this.onRangeChange);
					this._gateFunc.linkGroupChange += new delegateUIEvent(this.onLinkGroupChange);
					this._gateFunc.onMeterTypeChange += _gateFunc_onMeterTypeChange;
					if(this._gateFunc.LockoutSupported)
					{
						this._gateFunc.onLockoutChange += _gateFunc_onLockoutChange;
					}
					if (_gateFunc.KeySupported)
					{
						this._gateFunc.onKeyChange += _gateFunc_onKeyChange;
						this._gateFunc.gateKey.onFreqChange += gateKey_onFreqChange;
						this._gateFunc.gateKey.onQChange += gateKey_onQChange;
					}
					// chkShowMeters is synced before listening, so that it starts out matching
					// gateWindow1.showMeter.
					this._onShowMeterChange(null, null);
					gateWindow.onShowMeterChange += new delegateUIEvent(this.gateWindow_onShowMeterChange);
					// Setting Checked fires chkSubPreset_CheckedChanged, which writes the same
					// value back to the gate.
					this.chkSubPreset.Visible = this._gateFunc.SubPresetSupported;
					this.chkSubPreset.Checked = this._gateFunc.SubPresetSelected;
					this._gateFunc.onSubPresetSelectedChange += new delegateUIEvent(this._gateFunc_onSubPresetSelectedChange);
				}
			}
		}

        /// <summary>
        /// A meter-type switch changes the units of every scale. Invalidate makes OnPaint redraw
        /// the axis labels, and the threshold text is rewritten in the new units.
        /// </summary>
        private void _gateFunc_onMeterTypeChange()
        {
            if (_gateFunc == null || !this.IsHandleCreated || this.IsDisposed)
                return;

            if (this.InvokeRequired)
            {
                // The asynchronous call re-enters this method on the UI thread, where
                // InvokeRequired is false and the else branch runs.
                this.BeginInvoke(new delegateUIEvent(this._gateFunc_onMeterTypeChange));
            }
            else
            {
                this.Invalidate();
                // force Threshold display update on Meter Type change
                this.onThresholdChange();
            }
        }

		/// <summary>
		/// The position is saved on the gate rather than in the form, so the next form opened for
		/// this gate can restore it in the Gate setter.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (_gateFunc != null)
			{
				this._gateFunc.ctrlLocation = this.Location;
			}
			base.OnClosing (e);
		}

		private void _gateFunc_onSubPresetSelectedChange()
		{
			if(this.IsHandleCreated && !this.IsDisposed)
			{
				// Invoke is synchronous: the calling thread blocks until the UI thread has updated
				// the checkbox.
				this.Invoke(new EventHandler(this._onSubPresetSelectedChange));
			}
		}

		/// <summary>
		/// Setting Checked fires chkSubPreset_CheckedChanged, which writes the equal value back to
		/// the gate.
		/// </summary>
		private void _onSubPresetSelectedChange(Object sender, EventArgs e)
		{
			if(this._gateFunc != null)
			{
				this.chkSubPreset.Checked = this._gateFunc.SubPresetSelected;
			}
		}

		/// <summary>
		/// The event belongs to the gateWindow type rather than to gateWindow1, so the handler
		/// re-reads gateWindow1.showMeter instead of relying on what raised it.
		/// </summary>
		private void gateWindow_onShowMeterChange()
		{
			if(this.IsHandleCreated && !this.IsDisposed)
			{
				this.Invoke(new EventHandler(this._onShowMeterChange));
			}
		}

		/// <summary>
		/// Setting Checked fires chkShowMeters_CheckedChanged, which writes the same value back to
		/// gateWindow1.showMeter.
		/// </summary>
		private void _onShowMeterChange(Object sender, EventArgs e)
		{
			chkShowMeters.Checked = gateWindow1.showMeter;
		}

		/// <summary>
		/// The initial apply calls _onAccessChange on the caller's thread. Later changes arrive
		/// through onAccessChange, which marshals to the UI thread with Invoke.
		/// </summary>
		public deviceAccess Access
		{
			get { return this._access; }
			set 
			{
				if (this._access != null)
				{
					this._access.AccessChange -= new delegateUIEvent(this.onAccessChange);
				}
				this._access = value;
				if (this._access != null)
				{
					// Apply the current access rights immediately, before waiting for the first
					// AccessChange event.
					this._onAccessChange(null, null);
					this._access.AccessChange += new delegateUIEvent(this.onAccessChange);
				}
			}
		}

		/// <summary>
		/// Each link group's onNameChange is subscribed separately. Detaching iterates over the old
		/// manager's current NumberLinkGroups.
		/// </summary>
		public DalvitraLinkManager linkManager
		{
			get { return this._linkManager; }
			set 
			{
				if (this._linkManager != null)
				{
					for (int i = 0; i < this._linkManager.NumberLinkGroups; ++i)
					{
						this._linkManager.getLinkGroup(i).onNameChange -= new delegateUIEvent(this.frmGate_onLinkNameChange);
					}
				}
				this._linkManager = value;
				if (this._linkManager != null)
				{
					// The list is rebuilt before subscribing to name changes. _onLinkNameChange
					// reads _gateFunc.linkGroup, so Gate must already be set at this point.
					this._onLinkNameChange();
					for (int i = 0; i < this._linkManager.NumberLinkGroups; ++i)
					{
						this._linkManager.getLinkGroup(i).onNameChange += new delegateUIEvent(this.frmGate_onLinkNameChange);
					}
				}
			}
		}

		/// <summary>
		/// Sizes the form to the features the gate supports. The full height is 629 with key
		/// controls, 486 with lockout only, and 462 with neither. The logo moves to match each
		/// height.
		/// </summary>
		private void updateGateFunctions()
		{
			// This is called from the Gate setter and from ckAdvanced_CheckedChanged, and does
			// nothing while no gate is set.
			if(this._gateFunc != null)
			{
				// Gate KEY stuff - KEY window not visible if gate KEY not supported
				if(this._gateFunc.KeySupported)
				{
					this.ckAdvanced.Visible = true;
					// Setting Checked to true fires ckAdvanced_CheckedChanged, which calls this
					// method again. The inner call applies the expanded layout, and the outer call
					// then repeats the same steps.
					if(this._gateFunc.KeyEngaged)
					{
						// Always show KEY window if engaged, override user choice
						this.ckAdvanced.Checked = true;
					}
					if(this.ckAdvanced.Checked)
					{
						// Show stuff, expand dimensions,
						this.ledSelKeyEngaged.Visible = true;
						this.Height = 629;
						this.dalvitraLogo1.Location = new System.Drawing.Point(this.dalvitraLogo1.Location.X, 566);
					}
					else
					{
						// Hide stuff, reduce dimension
						this.ledSelKeyEngaged.Visible = false;
						this.Height = 486; // default size, no KEY functions visible
						this.dalvitraLogo1.Location = new System.Drawing.Point(this.dalvitraLogo1.Location.X, 424);
					}
				}
				else
				{
					this.ckAdvanced.Visible = false;
					this.ledSelKeyEngaged.Visible = false;
					this.Height = 486;
					this.dalvitraLogo1.Location = new System.Drawing.Point(this.dalvitraLogo1.Location.X, 424);
				}
				// Gate KEY Lockout
				if(this._gateFunc.LockoutSupported)
				{
					this.chkLockout.Visible = true;
					this.ledLockout.Visible = true;
				}
				else
				{
					this.ledLockout.Visible = false;
					this.chkLockout.Visible = false;
					// When key controls are supported, the Height chosen in the key branch stands.
					// Only a gate with neither feature shrinks to 462.
					if(!this._gateFunc.KeySupported)
					{
						this.Height = 462;
						this.dalvitraLogo1.Location = new System.Drawing.Point(this.dalvitraLogo1.Location.X, 401);
					}
				}

				// Meters are hidden here but never re-shown, so a form assigned a meterless gate
				// keeps them hidden.
				if(!this.Gate.GateMeterSupported)
				{
					this.indInput.Visible = false;
					this.marker1.Visible = false;
					this.chkShowMeters.Visible = false;
				}
			}
			return;
		}

		/// <summary>
		/// The Q index is checked against the bar's negated limits before it is assigned, because
		/// ScrollBar.Value throws outside Minimum..Maximum. The bandwidth text is updated either
		/// way.
		/// </summary>
		private void gateKey_onQChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.gateKey_onQChange));
			}
			else
			{
				if (_gateFunc.KeySupported)
				{
					int val = -1 * _gateFunc.gateKey.filterQIndex;
					if ((val >= this.vsbKeyQ.Minimum) && (val <= this.vsbKeyQ.Maximum))
					{
						// Assigning Value fires vsbKeyQ_ValueChanged when it is subscribed, which
						// writes the same index back to the key.
						this.vsbKeyQ.Value = -1 * this._gateFunc.gateKey.filterQIndex;
					}
					// The bandwidth is rounded to three decimals for display, so 1.33333 reads
					// "1.333 Oct.".
					txtKeyQ.Text = Math.Round(_gateFunc.gateKey.filterBW,3).ToString() + " Oct.";
				}
			}
		}

		private void gateKey_onFreqChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.gateKey_onFreqChange));
			}
			else
			{
				// This method checks gateKey for null directly, whereas the Q handler checks
				// KeySupported.
				if(this._gateFunc.gateKey != null)
				{
					int val = -1 * _gateFunc.gateKey.filterFreq;
					if((val <= vsbKeyFreq.Maximum) && (val >= vsbKeyFreq.Minimum))
					{
						this.vsbKeyFreq.Value = -1 * this._gateFunc.gateKey.filterFreq;
					}
					// The text carries a " Hz" suffix, which txtKeyFreq_Leave strips before
					// parsing.
					txtKeyFreq.Text = _gateFunc.gateKey.filterFreq.ToString() + " Hz";
				}
			}
		}

		private void _gateFunc_onKeyChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this._gateFunc_onKeyChange));
			}
			else
			{
				// Setting Checked fires ledSelKeyEngaged_CheckedChanged, which writes the same
				// KeyEngaged value back to the gate.
				this.ledSelKeyEngaged.Checked = this._gateFunc.KeyEngaged;
			}
		}

		private void _gateFunc_onLockoutChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this._gateFunc_onLockoutChange));
			}
			else
			{
				// Setting Checked fires chkLockout_CheckedChanged, which writes the equal value
				// back to LockoutEngaged.
				this.chkLockout.Checked = _gateFunc.LockoutEngaged;
			}
		}

		/// <summary>
		/// The attack index is turned into display text and an inverted bar position. An index
		/// outside 0..7 leaves the text empty.
		/// </summary>
		public void onAttackChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onAttackChange));
			}
			else
			{
				string text = "";
				// For example, Attack 3 shows "2 ms/dB", and the bar is set to 7 - 3 = 4.
				if (_gateFunc.Attack == 0)
				{
					text = ".2 ms/dB";
				}
				if (_gateFunc.Attack == 1)
				{
					text = ".5 ms/dB";
				}
				if (_gateFunc.Attack == 2)
				{
					text = "1 ms/dB";
				}
				if (_gateFunc.Attack == 3)
				{
					text = "2 ms/dB";
				}
				if (_gateFunc.Attack == 4)
				{
					text = "5 ms/dB";
				}
				if (_gateFunc.Attack == 5)
				{
					text = "10 ms/dB";
				}
				if (_gateFunc.Attack == 6)
				{
					text = "20 ms/dB";
				}
				if (_gateFunc.Attack == 7)
				{
					text = "50 ms/dB";
				}

				this.txtAttack.Text = text;
				// Attack indices 0..7 are drawn inverted on the bar, so that scrolling up gives a
				// shorter time. Index 0 (.2 ms/dB) is Value 7.
				this.vsbAttack.Value = 7 - this._gateFunc.Attack;
			}
		}

		/// <summary>
		/// This needs both a gate and a link manager. The icon is refreshed together with the
		/// selection.
		/// </summary>
		public void onLinkGroupChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null || this._linkManager == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onLinkGroupChange));
			}
			else
			{
				// Combo index 0 is "None", so link group -1 maps to index 0 and group n maps to n
				// + 1.
				this.cmbLinkGroup.SelectedIndex = this._gateFunc.linkGroup + 1;
				this.linkGroupIcon1.showLinkGroup(this._linkManager.getLinkGroup(this._gateFunc.linkGroup));
			}
		}

		public void onThresholdChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onThresholdChange));
			}
			else
			{
				// There is no default case, so a meter type outside these three leaves the
				// threshold text unchanged.
				switch (_gateFunc.MeterType)
				{
					case METER_TYPES.METER_TYPE_VU:
						// Threshold is stored in dBu. VU display subtracts 4 and dBFS display
						// subtracts 20, so 0 dBu reads -4 VU or -20 dBFS. txtThreshold_Leave adds
						// the same offsets back.
						this.txtThreshold.Text = (_gateFunc.Threshold - 4).ToString() + " VU";
						break;
					case METER_TYPES.METER_TYPE_DBU:
						this.txtThreshold.Text = (_gateFunc.Threshold).ToString() + " dBu";
						break;
					case METER_TYPES.METER_TYPE_FS:
						this.txtThreshold.Text = (_gateFunc.Threshold - 20).ToString() + " dBFS";
						break;
				}

				// Threshold maps onto the bar inverted, with an offset of 80. Threshold -80 gives
				// Value 100, and threshold 20 gives Value 0. vsbThreshold_ValueChanged applies the
				// reverse mapping, 100 - Value - 80.
				this.vsbThreshold.Value = 100 - (_gateFunc.Threshold + 80);

				// threshPad comes from gateWindow1, so the marker and the curve window share the
				// same padding.
				thresholdLevel = _gateFunc.Threshold + gateWindow1.threshPad;
				// 100 is the span of the meter scale in level units, matching indInput.Maximum.
				int height = 100;
				// The marker scales thresholdLevel (0..100 after padding) to the meter height,
				// less one font height so the marker stays inside the bar. For example, with
				// Height 212, font 8 and a level of 50, pos = 50 * 204 / 100 = 102, and Pos = 212
				// - 8 - 102 = 102.
				int pos = (int)(thresholdLevel * ((float)(indInput.Height - (int)this.Font.Size) / (float)height));
				this.marker1.Pos = indInput.Height - (int)this.Font.Size - pos;
				// refresh range too
				this.onRangeChange();
			}

		}

		/// <summary>
		/// The release index maps onto eight fixed time steps. An unknown index clears the text.
		/// </summary>
		public void onReleaseChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onReleaseChange));
			}
			else
			{
				// For example, Release 4 shows "100 ms/dB", and the bar is set to 7 - 4 = 3.
				switch(this._gateFunc.Release)
				{
					case 0:
						this.txtRelease.Text = "5 ms/dB";
						break;
					case 1:
						this.txtRelease.Text = "10 ms/dB";
						break;
					case 2:
						this.txtRelease.Text = "20 ms/dB";
						break;
					case 3:
						this.txtRelease.Text = "50 ms/dB";
						break;
					case 4:
						this.txtRelease.Text = "100 ms/dB";
						break;
					case 5:
						this.txtRelease.Text = "200 ms/dB";
						break;
					case 6:
						this.txtRelease.Text = "500 ms/dB";
						break;
					case 7:
						this.txtRelease.Text = "1000 ms/dB";
						break;
					default:
						this.txtRelease.Text = "";
						break;
				}
				// This uses the same inversion as attack. The bar's Maximum of 7 matches the eight
				// release steps, and any index outside 0..7 would throw here.
				this.vsbRelease.Value = 7 - this._gateFunc.Release;
			}
		}

		public void onBypassChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onBypassChange));
			}
			else
			{
				// This guard avoids rewriting Checked when it is already equal, which would
				// otherwise trigger CheckedChanged and write Bypass back to the gate.
				if (this.ledselectBtn1.Checked != this._gateFunc.Bypass)
				{
					this.ledselectBtn1.Checked = this._gateFunc.Bypass;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// This is called for each meter update from the gate, and marshals to the UI thread like
		/// the other handlers.
		/// </summary>
		public void onMeterChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onMeterChange));
			}
			else
			{
				// Level is offset by 80 to fit the 0..100 meter, so a level of -80 draws empty and
				// +20 draws full.
				this.indInput.Value = (int)_gateFunc.Level + 80;
				// The LED shows the gate-open state: Active 1 when open and 0 when closed.
				this.triColorLed1.Active = (_gateFunc.GateOpen) ? 1 : 0;
			}
		}

		/// <summary>
		/// Range is shown in dB, or as "Off" at the sentinel value. For example, Range 20 shows "20
		/// dB" and sets the bar to 81.
		/// </summary>
		public void onRangeChange()
		{
			if (!this.IsHandleCreated || this.IsDisposed || this.Disposing || _gateFunc == null)
				return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new delegateUIEvent(this.onRangeChange));
			}
			else
			{
				if (_gateFunc.Range >= 101)
				{
					this.txtRange.Text = "Off";
				}
				else
				{
					this.txtRange.Text = _gateFunc.Range.ToString() + " dB";
				}
				// Range 101 means "Off", which sits at the bottom of the bar (Value 0). Range 0
				// gives Value 101, and the designer maximum of 181 allows negative ranges down to
				// -80.
				this.vsbRange.Value = 101 - this._gateFunc.Range;
			}
		}

		/// <summary>
		/// The form paints nothing of its own while no gate is assigned. Otherwise it draws the
		/// title, the axis labels for the current units, the control captions and the key-meter
		/// frame with its ticks.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Vertical axis labels start at (20, 40) and step down 24 px; horizontal labels start
			// at (40, 298) and step right 26 px. Both have eleven labels.
			int vertXPos = 20;
			int vertYPos = 40;
			int horizXPos = 40;
			int horizYPos = 298;
			int spacing = 24;
			int spacing2 = 26;

			if (_gateFunc != null)
			{
				// The title font is in points and is created and disposed on every paint.
				Font titleFont2 = new Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
				// The longer "Gate DISABLED" title starts at x 115 instead of 152, so it stays
				// roughly centred.
				if (_gateFunc.Disabled)
				{
					e.Graphics.DrawString("Gate DISABLED", titleFont2, this.labelBrush,
						115, 13);
				}
				else
				{
					e.Graphics.DrawString("Gate", titleFont2, this.labelBrush,
						152, 13);
				}
				titleFont2.Dispose();

				// Output level indicator
				switch (_gateFunc.MeterType)
				{
					// The VU labels are the dBu labels minus 4, the same offset that
					// onThresholdChange uses, so +20 dBu reads +16 VU and -80 dBu reads -84 VU.
					case METER_TYPES.METER_TYPE_VU:
						// vertical, 1st column of labels
						e.Graphics.DrawString("+16", this.axisFont, this.axisBrush, vertXPos, vertYPos);
						e.Graphics.DrawString("+6 ", this.axisFont, this.axisBrush, vertXPos, vertYPos + spacing);
						e.Graphics.DrawString("-4 ", this.axisFont, this.axisBrush, vertXPos, vertYPos + (2 * spacing));
						e.Graphics.DrawString("-14", this.axisFont, this.axisBrush, vertXPos, vertYPos + (3 * spacing));
						e.Graphics.DrawString("-24", this.axisFont, this.axisBrush, vertXPos, vertYPos + (4 * spacing));
						e.Graphics.DrawString("-34", this.axisFont, this.axisBrush, vertXPos, vertYPos + (5 * spacing));
						e.Graphics.DrawString("-44", this.axisFont, this.axisBrush, vertXPos, vertYPos + (6 * spacing));
						e.Graphics.DrawString("-54", this.axisFont, this.axisBrush, vertXPos, vertYPos + (7 * spacing));
						e.Graphics.DrawString("-64", this.axisFont, this.axisBrush, vertXPos, vertYPos + (8 * spacing));
						e.Graphics.DrawString("-74", this.axisFont, this.axisBrush, vertXPos, vertYPos + (9 * spacing));
						e.Graphics.DrawString("-84", this.axisFont, this.axisBrush, vertXPos, vertYPos + (10 * spacing));

						// horizontal, 2nd row of labels
						e.Graphics.DrawString("-84", this.axisFont, this.axisBrush, horizXPos, horizYPos);
						e.Graphics.DrawString("-74", this.axisFont, this.axisBrush, horizXPos + (1 * spacing2), horizYPos);
						e.Graphics.DrawString("-64", this.axisFont, this.axisBrush, horizXPos + (2 * spacing2), horizYPos);
						e.Graphics.DrawString("-54", this.axisFont, this.axisBrush, horizXPos + (3 * spacing2), horizYPos);
						e.Graphics.DrawString("-44", this.axisFont, this.axisBrush, horizXPos + (4 * spacing2), horizYPos);
						e.Graphics.DrawString("-34", this.axisFont, this.axisBrush, horizXPos + (5 * spacing2), horizYPos);
						e.Graphics.DrawString("-24", this.axisFont, this.axisBrush, horizXPos + (6 * spacing2), horizYPos);
						e.Graphics.DrawString("-14", this.axisFont, this.axisBrush, horizXPos + (7 * spacing2), horizYPos);
						e.Graphics.DrawString("-4 ", this.axisFont, this.axisBrush, horizXPos + (8 * spacing2), horizYPos);
						// The last two horizontal labels are pulled 5 px left so that they stay
						// inside the curve area.
						e.Graphics.DrawString("+6 ", this.axisFont, this.axisBrush, horizXPos + (9 * spacing2) - 5, horizYPos);
						e.Graphics.DrawString("+16", this.axisFont, this.axisBrush, horizXPos + (10 * spacing2) - 5, horizYPos);

						// Label output units
						e.Graphics.DrawString("Key Signal (VU)", this.labelFont, this.labelBrush, 113, 320);
						e.Graphics.DrawString("Output", this.labelFont, this.labelBrush, 10, 15);
						e.Graphics.DrawString("(VU)", this.labelFont, this.labelBrush, 10, 25);
						break;

					case METER_TYPES.METER_TYPE_DBU:
						// vertical, 1st column of labels
						e.Graphics.DrawString("+20", this.axisFont, this.axisBrush, vertXPos, vertYPos);
						e.Graphics.DrawString("+10", this.axisFont, this.axisBrush, vertXPos, vertYPos + spacing);
						e.Graphics.DrawString(" 0 ", this.axisFont, this.axisBrush, vertXPos, vertYPos + (2 * spacing));
						e.Graphics.DrawString("-10", this.axisFont, this.axisBrush, vertXPos, vertYPos + (3 * spacing));
						e.Graphics.DrawString("-20", this.axisFont, this.axisBrush, vertXPos, vertYPos + (4 * spacing));
						e.Graphics.DrawString("-30", this.axisFont, this.axisBrush, vertXPos, vertYPos + (5 * spacing));
						e.Graphics.DrawString("-40", this.axisFont, this.axisBrush, vertXPos, vertYPos + (6 * spacing));
						e.Graphics.DrawString("-50", this.axisFont, this.axisBrush, vertXPos, vertYPos + (7 * spacing));
						e.Graphics.DrawString("-60", this.axisFont, this.axisBrush, vertXPos, vertYPos + (8 * spacing));
						e.Graphics.DrawString("-70", this.axisFont, this.axisBrush, vertXPos, vertYPos + (9 * spacing));
						e.Graphics.DrawString("-80", this.axisFont, this.axisBrush, vertXPos, vertYPos + (10 * spacing));

						// horizontal, 2nd row of labels
						e.Graphics.DrawString("-80", this.axisFont, this.axisBrush, horizXPos, horizYPos);
						e.Graphics.DrawString("-70", this.axisFont, this.axisBrush, horizXPos + spacing2, horizYPos);
						e.Graphics.DrawString("-60", this.axisFont, this.axisBrush, horizXPos + (2 * spacing2), horizYPos);
						e.Graphics.DrawString("-50", this.axisFont, this.axisBrush, horizXPos + (3 * spacing2), horizYPos);
						e.Graphics.DrawString("-40", this.axisFont, this.axisBrush, horizXPos + (4 * spacing2), horizYPos);
						e.Graphics.DrawString("-30", this.axisFont, this.axisBrush, horizXPos + (5 * spacing2), horizYPos);
						e.Graphics.DrawString("-20", this.axisFont, this.axisBrush, horizXPos + (6 * spacing2), horizYPos);
						e.Graphics.DrawString("-10", this.axisFont, this.axisBrush, horizXPos + (7 * spacing2), horizYPos);
						e.Graphics.DrawString(" 0 ", this.axisFont, this.axisBrush, horizXPos + (8 * spacing2), horizYPos);
						e.Graphics.DrawString("+10", this.axisFont, this.axisBrush, horizXPos + (9 * spacing2) - 5, horizYPos);
						e.Graphics.DrawString("+20", this.axisFont, this.axisBrush, horizXPos + (10 * spacing2) - 5, horizYPos);

						// Label output units
						e.Graphics.DrawString("Key Signal (dBu)", this.labelFont, this.labelBrush, 113, 320);
						e.Graphics.DrawString("Output", this.labelFont, this.labelBrush, 10, 15);
						e.Graphics.DrawString("(dBu)", this.labelFont, this.labelBrush, 10, 25);
						break;

					// The dBFS labels are the dBu labels minus 20, so +20 dBu reads 0 dBFS and -80
					// dBu reads -100 dBFS.
					case METER_TYPES.METER_TYPE_FS:
						// vertical, 1st column of labels
						e.Graphics.DrawString("  0", this.axisFont, this.axisBrush, vertXPos, vertYPos);
						e.Graphics.DrawString("-10", this.axisFont, this.axisBrush, vertXPos, vertYPos + spacing);
						e.Graphics.DrawString("-20", this.axisFont, this.axisBrush, vertXPos, vertYPos + (2 * spacing));
						e.Graphics.DrawString("-30", this.axisFont, this.axisBrush, vertXPos, vertYPos + (3 * spacing));
						e.Graphics.DrawString("-40", this.axisFont, this.axisBrush, vertXPos, vertYPos + (4 * spacing));
						e.Graphics.DrawString("-50", this.axisFont, this.axisBrush, vertXPos, vertYPos + (5 * spacing));
						e.Graphics.DrawString("-60", this.axisFont, this.axisBrush, vertXPos, vertYPos + (6 * spacing));
						e.Graphics.DrawString("-70", this.axisFont, this.axisBrush, vertXPos, vertYPos + (7 * spacing));
						e.Graphics.DrawString("-80", this.axisFont, this.axisBrush, vertXPos, vertYPos + (8 * spacing));
						e.Graphics.DrawString("-90", this.axisFont, this.axisBrush, vertXPos, vertYPos + (9 * spacing));
						e.Graphics.DrawString("-100", this.axisFont, this.axisBrush, vertXPos, vertYPos + (10 * spacing));

						// horizontal, 2nd row of labels
						e.Graphics.DrawString("-100", this.axisFont, this.axisBrush, horizXPos, horizYPos);
						e.Graphics.DrawString("-90", this.axisFont, this.axisBrush, horizXPos + spacing2, horizYPos);
						e.Graphics.DrawString("-80", this.axisFont, this.axisBrush, horizXPos + (2 * spacing2), horizYPos);
						e.Graphics.DrawString("-70", this.axisFont, this.axisBrush, horizXPos + (3 * spacing2), horizYPos);
						e.Graphics.DrawString("-60", this.axisFont, this.axisBrush, horizXPos + (4 * spacing2), horizYPos);
						e.Graphics.DrawString("-50", this.axisFont, this.axisBrush, horizXPos + (5 * spacing2), horizYPos);
						e.Graphics.DrawString("-40", this.axisFont, this.axisBrush, horizXPos + (6 * spacing2), horizYPos);
						e.Graphics.DrawString("-30", this.axisFont, this.axisBrush, horizXPos + (7 * spacing2), horizYPos);
						e.Graphics.DrawString("-20", this.axisFont, this.axisBrush, horizXPos + (8 * spacing2), horizYPos);
						e.Graphics.DrawString("-10", this.axisFont, this.axisBrush, horizXPos + (9 * spacing2) - 5, horizYPos);
						e.Graphics.DrawString("  0", this.axisFont, this.axisBrush, horizXPos + (10 * spacing2) - 5, horizYPos);

						// Label output units
						e.Graphics.DrawString("Key Signal (dBFS)", this.labelFont, this.labelBrush, 113, 320);
						e.Graphics.DrawString("Output", this.labelFont, this.labelBrush, 10, 15);
						e.Graphics.DrawString("(dBFS)", this.labelFont, this.labelBrush, 10, 25);
						break;
				}

				// labelFont is swapped for a bold 10px font only while drawing these labels, and
				// then replaced with a new 8pt font, which persists into later paints.
				this.labelFont.Dispose();
				this.labelFont = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Pixel);
				// The caption is drawn only when the meter exists, since updateGateFunctions hides
				// indInput for gates without meters.
				if (_gateFunc.GateMeterSupported)
				{
					e.Graphics.DrawString("Key Signal", this.labelFont, this.labelBrush, 314, indInput.Location.Y - 16);
				}
				e.Graphics.DrawString("Gate", this.labelFont, this.labelBrush, 314, this.triColorLed1.Location.Y - 2);
				if (_gateFunc.LockoutSupported)
				{
					e.Graphics.DrawString("Lockout", this.labelFont, this.labelBrush, 314, ledLockout.Location.Y - 2);
				}
				e.Graphics.DrawString("Threshold", this.labelFont, this.labelBrush, this.txtThreshold.Location.X, this.txtThreshold.Location.Y - 13);
				e.Graphics.DrawString("Range", this.labelFont, this.labelBrush, this.txtRange.Location.X, this.txtRange.Location.Y - 13);
				e.Graphics.DrawString("Attack", this.labelFont, this.labelBrush, this.txtAttack.Location.X, this.txtAttack.Location.Y - 13);
				e.Graphics.DrawString("Release", this.labelFont, this.labelBrush, this.txtRelease.Location.X, this.txtRelease.Location.Y - 13);
				e.Graphics.DrawString("Link Group", this.labelFont, this.labelBrush, this.cmbLinkGroup.Location.X + 8, this.cmbLinkGroup.Location.Y - 13);
				e.Graphics.DrawString("Gate Key Settings", this.labelFont, this.labelBrush, this.peqFilterWindow1.Location.X + 100, this.peqFilterWindow1.Location.Y - 14);
				e.Graphics.DrawString("Key Frequency", this.labelFont, this.labelBrush, this.txtKeyFreq.Location.X, this.txtKeyFreq.Location.Y - 13);
				e.Graphics.DrawString("Key Bandwidth", this.labelFont, this.labelBrush, this.txtKeyQ.Location.X, this.txtKeyQ.Location.Y - 13);
				this.labelFont.Dispose();
				this.labelFont = new Font("Microsoft Sans Serif", 8);

				// Gate level meter - can be gate input or gate key signal
				if (_gateFunc.GateMeterSupported)
				{
					// The frame starts 34 px left of the meter, so it also encloses marker1, which
					// sits 28 px to the left of indInput in the designer layout.
					int keyLbBorder = 34;
					int xStart = indInput.Left - keyLbBorder;
					ExtendedGraphics ext = new ExtendedGraphics(e.Graphics);
					Pen p = new Pen(Color.Black, 1.0f);
					// This is the divider between the gate section and the key-filter section, 15
					// px above the filter window.
					e.Graphics.DrawLine(p, 0, peqFilterWindow1.Location.Y - 15, this.Width, peqFilterWindow1.Location.Y - 15);
					// The rounded frame runs from xStart to 26 px past the meter's right edge, and
					// is as tall as the curve window plus 2.
					ext.DrawRoundRectangle(p, xStart, gateWindow1.Top, indInput.Right + 26 - xStart, gateWindow1.Height + 2, 5);
					e.Graphics.DrawLine(p, indInput.Right + 22, indInput.Top + 8,
						indInput.Right + 22, indInput.Bottom - 5);
					int i;
					for (i = 1; i < 6; ++i)
					{
						// Minor ticks fall between the major labels every fifth of the meter
						// height; the small per-step offsets line them up with the labels drawn
						// below.
						e.Graphics.DrawLine(p, indInput.Right + 5, indInput.Top + ((indInput.Height / 10) * i * 2) + (9 - (i * 2)) - (indInput.Height / 20) - 10, indInput.Right + 22, indInput.Top + ((indInput.Height / 10) * i * 2) + (9 - (i * 2)) - (indInput.Height / 20) - 10);
					}
					// With the designer height of 212, Height/10 is 21, so the major ticks fall 8,
					// 48, 88, 128, 168 and 208 px below the top, 40 px apart. The minor ticks
					// above fall at 29, 69, 109, 149 and 189.
					for (i = 0; i < 6; ++i)
					{
						e.Graphics.DrawLine(p, indInput.Right + 18, indInput.Top + ((indInput.Height / 10) * i * 2) + (8 - (i * 2)), indInput.Right + 22, indInput.Top + ((indInput.Height / 10) * i * 2) + (8 - (i * 2)));
					}
					// Six labels match the six major ticks, 20 units apart over the meter's
					// 100-unit span.
					Font f = new Font("Microsoft Sans Serif", 8, FontStyle.Regular, GraphicsUnit.Pixel);
					SolidBrush b = new SolidBrush(Color.Black);

					// Labels for the selected meter units
					switch (_gateFunc.MeterType)
					{
						// The label offsets +4, +2, 0, -2, -4 and -6 follow the same shrinking
						// offsets as the major ticks.
						case METER_TYPES.METER_TYPE_VU:
							e.Graphics.DrawString("+16", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 0 * 2) + 4);
							e.Graphics.DrawString(" -4", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 1 * 2) + 2);
							e.Graphics.DrawString("-24", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 2 * 2));
							e.Graphics.DrawString("-44", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 3 * 2) - 2);
							e.Graphics.DrawString("-64", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 4 * 2) - 4);
							e.Graphics.DrawString("-84", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 5 * 2) - 6);
							break;

						case METER_TYPES.METER_TYPE_DBU:
							e.Graphics.DrawString("+20", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 0 * 2) + 4);
							e.Graphics.DrawString("  0", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 1 * 2) + 2);
							e.Graphics.DrawString("-20", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 2 * 2));
							e.Graphics.DrawString("-40", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 3 * 2) - 2);
							e.Graphics.DrawString("-60", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 4 * 2) - 4);
							e.Graphics.DrawString("-80", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 5 * 2) - 6);
							break;

						case METER_TYPES.METER_TYPE_FS:
							e.Graphics.DrawString("  0", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 0 * 2) + 4);
							e.Graphics.DrawString("-20", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 1 * 2) + 2);
							e.Graphics.DrawString("-40", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 2 * 2));
							e.Graphics.DrawString("-60", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 3 * 2) - 2);
							e.Graphics.DrawString("-80", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 4 * 2) - 4);
							e.Graphics.DrawString("-100", f, b, indInput.Right + 2, indInput.Top + ((indInput.Height / 10) * 5 * 2) - 6);
							break;
					}
					b.Dispose();
					f.Dispose();
					p.Dispose();
				}
			}
		}

		/// <summary>
		/// This also fires when onBypassChange sets Checked. That method only does so when the
		/// values differ, so no write of an equal value comes from it.
		/// </summary>
		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e)
		{
			if (this._gateFunc != null)
			{
				this._gateFunc.Bypass = this.ledselectBtn1.Checked;
			}
		}

		/// <summary>
		/// This is the inverse of onRangeChange: Value 0 stores 101 ("Off"), Value 101 stores 0,
		/// and Value 181 stores -80.
		/// </summary>
		private void vsbRange_ValueChanged(object sender, EventArgs e)
		{
			if (_gateFunc != null)
			{
				this._gateFunc.Range = 101 - vsbRange.Value;
			}
		}

		/// <summary>
		/// Value 0 stores a threshold of 20, and Value 100 stores -80.
		/// </summary>
		private void vsbThreshold_ValueChanged(object sender, System.EventArgs e)
		{
			if (this._gateFunc != null)
			{
				this._gateFunc.Threshold = 100 - vsbThreshold.Value - 80;
			}
		}

		/// <summary>
		/// This is the inverse of the display mapping: Value 7 stores index 0, and Value 0 stores
		/// index 7.
		/// </summary>
		private void vsbAttack_ValueChanged(object sender, System.EventArgs e)
		{
			if (this._gateFunc != null)
			{
				this._gateFunc.Attack = 7 - this.vsbAttack.Value;
			}
		}

		private void vsbRelease_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (this._gateFunc != null)
			{
				// Release updates on Scroll rather than on ValueChanged, so setting Value
				// programmatically in onReleaseChange does not write back to the gate.
				this._gateFunc.Release = 7 - this.vsbRelease.Value;
			}
		}
		
		/// <summary>
		/// Typed text is read in the current meter units and converted back to dBu. For example,
		/// "-10 VU" stores -6, and "-10 dBFS" stores 10.
		/// </summary>
		private void txtThreshold_Leave(object sender, System.EventArgs e)
		{
			if (_gateFunc != null)
			{
				string s = "";
				try
				{
					String txt = txtThreshold.Text;
					for (int i = 0; i < txt.Length; ++i)
					{
						char c = txt[i];
						if (((c >= '0') && (c <= '9')) || (c == '.') || (c == '-'))
						{
							s += c;
						}
					}
					// Non-numeric characters are stripped before parsing, so "-20 dBu" parses to
					// -20. An empty or invalid result throws, and the catch redisplays the stored
					// threshold.
					int newThres = (int)float.Parse(s);
					switch (_gateFunc.MeterType)
					{
						case METER_TYPES.METER_TYPE_VU:
							this._gateFunc.Threshold = newThres + 4;
							break;
						case METER_TYPES.METER_TYPE_DBU:
							this._gateFunc.Threshold = newThres;
							break;
						case METER_TYPES.METER_TYPE_FS:
							this._gateFunc.Threshold = newThres + 20;
							break;
					}
				}
				catch (Exception)
				{
					// The catch also covers exceptions thrown by the Threshold setter, and in
					// either case the box is restored to the stored value.
					this.onThresholdChange();
				}
			}
		}

        private void txtThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            // Return applies the typed value without moving focus, because it calls the Leave
            // handler directly.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.txtThreshold_Leave(sender, new System.EventArgs());
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void txtRange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.txtRange_Leave(sender, new System.EventArgs());
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

		/// <summary>
		/// Apart from "off", the text is stripped to digits, dots and minus signs, so "-12 dB"
		/// stores -12. A parse failure restores the displayed stored range.
		/// </summary>
		private void txtRange_Leave(object sender, System.EventArgs e)
		{
			if (_gateFunc != null)
			{
				string s = "";
				try
				{
					// "off" in any letter case maps to the sentinel value 101, which onRangeChange
					// shows as "Off".
					if (!(txtRange.Text.ToUpper() == "OFF"))
					{
						String txt = txtRange.Text;
						for (int i = 0; i < txt.Length; ++i)
						{
							char c = txt[i];
							if (((c >= '0') && (c <= '9')) || (c == '.') || (c == '-'))
							{
								s += c;
							}
						}
						int newRange = (int)float.Parse(s);
						this._gateFunc.Range = newRange;
					}
					else
					{
						this._gateFunc.Range = 101;
					}
				}
				catch (Exception)
				{
					this.onRangeChange();
				}
			}
		}

		/// <summary>
		/// The rebuild is always queued with BeginInvoke, even when the call already comes from the
		/// UI thread, so it runs after the name change has returned.
		/// </summary>
		private void frmGate_onLinkNameChange()
		{
			if (!this.IsDisposed && this.IsHandleCreated)
			{
				this.BeginInvoke(new delegateUIEvent(this._onLinkNameChange));
			}
		}

		/// <summary>
		/// The list is "None" followed by every group name in manager order, so combo index n + 1
		/// is link group n.
		/// </summary>
		private void _onLinkNameChange()
		{
			this.cmbLinkGroup.Items.Clear();

			this.cmbLinkGroup.Items.Add("None");
			if (this._linkManager != null)
			{
				for (int i = 0; i < this._linkManager.NumberLinkGroups; ++i)
				{
					this.cmbLinkGroup.Items.Add(this._linkManager.getLinkGroup(i).Name);
				}
			}
			// If the stored group is beyond the current list, fall back to "None" instead of
			// throwing on SelectedIndex.
			if ((this._gateFunc.linkGroup + 1) < this.cmbLinkGroup.Items.Count)
			{
				// Setting SelectedIndex fires cmbLinkGroup_SelectedIndexChanged. When the fallback
				// to index 0 applies, that handler stores -1, which moves the gate to no link
				// group.
				this.cmbLinkGroup.SelectedIndex = this._gateFunc.linkGroup + 1;
			}
			else
			{
				this.cmbLinkGroup.SelectedIndex = 0;
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this._gateFunc != null)
			{
				// This is the reverse of the +1 offset: "None" at index 0 stores linkGroup -1.
				this._gateFunc.linkGroup = this.cmbLinkGroup.SelectedIndex - 1;
			}
		}

		/// <summary>
		/// Return applies the typed or selected name immediately, without moving focus, by calling
		/// the Leave handler.
		/// </summary>
		private void cmbLinkGroup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				this.cmbLinkGroup_Leave(sender, e);
			}
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Text typed that matches no existing entry renames the gate's current link group. When
		/// the gate has no group (-1), the selection resets to "None".
		/// </summary>
		private void cmbLinkGroup_Leave(object sender, System.EventArgs e)
		{
			// Matching is exact and case-sensitive. For example, with the gate in group 2, typing
			// a name that is not in the list renames group 2, while typing an existing name
			// selects it.
			ComboBox cb = (ComboBox)sender;
			bool newName = true;
			int index = -1;
			int linkIndex = -1;
			linkIndex = _gateFunc.linkGroup;
			foreach (Object o in cb.Items)
			{
				if (o.ToString() == cb.Text)
				{
					index = cb.Items.IndexOf(cb.Text);
					newName = false;
					break;
				}
			}
			if (newName)
			{
				// A rename happens only when the gate belongs to a group and that group index
				// exists in the manager.
				if ((linkIndex >= 0) & (this._linkManager != null))
				{
					if (this._linkManager.NumberLinkGroups > linkIndex)
					{
						this._linkManager.getLinkGroup(linkIndex).Name = cb.Text;
					}
				}
				else if (linkIndex == -1)
				{
					cb.SelectedIndex = 0; // None
				}
			}
			else
			{
				cb.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Invoke blocks the raising thread until the enabled states have been applied on the UI
		/// thread.
		/// </summary>
		private void onAccessChange()
		{
			if(this.IsHandleCreated && !this.IsDisposed)
			{
				this.Invoke(new EventHandler(this._onAccessChange));
			}
		}

		private void _onAccessChange(Object sender, EventArgs e)
		{
			if ((_access != null) && (_gateFunc != null))
			{
				// Only Chan_Control decides here. chkShowMeters, chkSubPreset, ckAdvanced and the
				// read-only txtKeyQ are not touched, so they keep their current enabled state.
				bool canAccess = _access.Chan_Control(_gateFunc.ChannelType);
				txtAttack.Enabled = canAccess;
				txtRange.Enabled = canAccess;
				txtRelease.Enabled = canAccess;
				txtThreshold.Enabled = canAccess;
				vsbAttack.Enabled = canAccess;
				vsbRange.Enabled = canAccess;
				vsbThreshold.Enabled = canAccess;
				vsbRelease.Enabled = canAccess;
				gateWindow1.Enabled = canAccess;
				cmbLinkGroup.Enabled = canAccess;
				ledselectBtn1.Enabled = canAccess;
				vsbKeyFreq.Enabled = canAccess;
				vsbKeyQ.Enabled = canAccess;
				txtKeyFreq.Enabled = canAccess;
				peqFilterWindow1.Enabled = canAccess;
				chkLockout.Enabled = canAccess;
				ledSelKeyEngaged.Enabled = canAccess;

				// The icon's background shows whether the link-group controls can be edited.
				linkGroupIcon1.BackColor = (canAccess) ? ImageLibrary.Images.ENABLED_COLOR : ImageLibrary.Images.DISABLED_COLOR;
			}
		}

		private void chkShowMeters_CheckedChanged(object sender, System.EventArgs e)
		{
			if (gateWindow1 != null)
			{
				// gateWindow1 reads showMeter to decide whether meters are drawn on the curve.
				gateWindow1.showMeter = this.chkShowMeters.Checked;
			}
		}

		private void chkSubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this._gateFunc != null)
			{
				this._gateFunc.SubPresetSelected = this.chkSubPreset.Checked;
			}
		}

		private void vsbKeyFreq_ValueChanged(object sender, System.EventArgs e)
		{
            if(this._gateFunc?.gateKey != null)
            {
				// This undoes the negated mapping. It also fires when gateKey_onFreqChange sets
				// Value, writing back the frequency the key already holds.
				this._gateFunc.gateKey.filterFreq = -1 * this.vsbKeyFreq.Value;
			}
		}

		private void vsbKeyQ_ValueChanged(object sender, System.EventArgs e)
		{
            if (this._gateFunc?.gateKey != null)
            {
				// Value -3 stores Q index 3. This also runs when gateKey_onQChange sets Value.
				this._gateFunc.gateKey.filterQIndex = -1 * this.vsbKeyQ.Value;
			}
		}

		private void chkLockout_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this._gateFunc != null)
			{
				// This fires for user clicks and for _gateFunc_onLockoutChange alike.
				this._gateFunc.LockoutEngaged = this.chkLockout.Checked;
			}
		}

		private void ledSelKeyEngaged_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this._gateFunc != null)
			{
				// This fires for user clicks and for _gateFunc_onKeyChange alike.
				this._gateFunc.KeyEngaged = this.ledSelKeyEngaged.Checked;
			}
		}

        private void txtKeyFreq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Passing null sender and args is fine, since txtKeyFreq_Leave uses neither.
                this.txtKeyFreq_Leave(null, null);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

		/// <summary>
		/// Typed text is reduced to digits, dots and minus signs before parsing, so "1,000 Hz"
		/// becomes "1000" and stores 1000. On success the text is left as typed until
		/// gateKey_onFreqChange rewrites it.
		/// </summary>
		private void txtKeyFreq_Leave(System.Object sender, System.EventArgs e)
		{
			if(this._gateFunc?.gateKey != null)
			{
				string outStr = "";
				// Handle de-focus entering non-standard values, converting to num,
				// set text back to last known value before blur
				try
				{
					String txt = txtKeyFreq.Text;
					for (int i = 0; i < txt.Length; ++i)
					{
						char c = txt[i];
						if (((c >= '0') && (c <= '9')) || (c == '.') || (c == '-'))
						{
							outStr += c;
						}
					}
					// Fractional input is truncated toward zero, so "199.9" sends 199 Hz. Parse
					// failures restore the displayed stored frequency.
					int val = (int)float.Parse(outStr);
					this._gateFunc.gateKey.filterFreq = val;
				}
				catch (Exception)
				{
					this.txtKeyFreq.Text = this._gateFunc.gateKey.filterFreq.ToString() + " Hz";
				}
			}
		}

        private void ckAdvanced_CheckedChanged(object sender, System.EventArgs e)
        {
			// This changes only the layout and never writes to the gate. updateGateFunctions
			// re-checks the box itself while the key is engaged.
			this.updateGateFunctions();
        }
    }
}
