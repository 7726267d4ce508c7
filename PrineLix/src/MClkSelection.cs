/*
 * Shows a dialog where the user picks the device's master clock source and sample rate, next to
 * live status for the word clock and AES inputs. Device objects come in through properties. Device
 * events reach the controls through handlers that hop to the UI thread and do nothing until the
 * window handle exists, so OnHandleCreated runs them all once. Device state is copied into the
 * radio buttons by _mclk_onSelectedSourceChange. User clicks go back through the CheckedChanged
 * handlers into updateMasterClock, which writes a single combined source-and-rate option. The
 * shared _blockUpdateMclk flag keeps the two directions apart, so copying device state into the
 * buttons does not write it back.
 */
using System;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using CalmeVan;
using CalmeVan.Delegates;

namespace PrineLix
{
	/// <summary>
	/// The device objects may be null at any time. The handlers and helpers that touch one test it
	/// first, so the form can be shown before every property has been set.
	/// </summary>
	public class MClkSelection : Form
	{
		#region Fields
		private System.Windows.Forms.RadioButton rbWordClock;
		private System.Windows.Forms.RadioButton rbNetworkAudio;
		private System.Windows.Forms.RadioButton rbAESInput;
		private System.Windows.Forms.RadioButton rbInternal;
		private System.Windows.Forms.RadioButton rbSR44_1;
		private System.Windows.Forms.RadioButton rbSR48;
		private System.Windows.Forms.RadioButton rbSR88_2;
		private System.Windows.Forms.RadioButton rbSR96;
		private System.Windows.Forms.RadioButton rbSRAuto;
		private System.Windows.Forms.RadioButton rbAutoMasterClk;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblWC;
		private DisplayControls.TriColorLed ledWCPll;
		private System.Windows.Forms.TextBox txtWordClockSR;
		private System.Windows.Forms.TextBox txtCurrentSR;
		private System.Windows.Forms.TextBox txtAESSR;
		private DisplayControls.TriColorLed ledAesPll;
		private System.Windows.Forms.TextBox txtNetAudioStat;
		private System.Windows.Forms.Label lblNetAudioStatus;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblWCPll;
		private System.Windows.Forms.Label lblWCSR;
		private System.Windows.Forms.Label lblAESSR;
		private System.Windows.Forms.Label lblAESPll;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtMCLKSource;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label lblAES;
		/// <summary>
		/// The device's master clock. It supplies the selected option, the source and rate in use,
		/// and the support queries that decide which buttons are enabled.
		/// </summary>
		private MClk _mclk;
		/// <summary>
		/// Its Audio_Only_Access value gates the Enabled state of every source and rate button.
		/// Support from the device alone never enables one.
		/// </summary>
		private deviceAccess _access;
		/// <summary>
		/// Feeds only the AES rate text and the AES lock LED.
		/// </summary>
		private AESInput _AESMasterClk;
		/// <summary>
		/// Feeds only the word clock rate text and the word clock lock LED.
		/// </summary>
		private wordClock _wordClock;
		/// <summary>
		/// While true, updateMasterClock writes nothing to the device. Code that checks buttons
		/// itself saves the flag, sets it, and restores the saved value afterwards instead of
		/// clearing it.
		/// </summary>
		private bool _blockUpdateMclk;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlCtrls;
		private System.Windows.Forms.CheckBox chkShowAdvanced;
		private System.Windows.Forms.Panel pnlDisplay;
		private readonly System.ComponentModel.IContainer components = null;
		#endregion Fields

		#region Construction
		/// <summary>
		/// No device is attached yet, so nothing here can reach the device. The handlers wired by
		/// InitializeComponent find _mclk null until MasterClock is set.
		/// </summary>
		public MClkSelection()
		{
			InitializeComponent();
			// Applies the collapsed layout once, since the check box starts unchecked and no
			// CheckedChanged fires for the initial state.
			chkShowAdvanced_CheckedChanged(null, null);
			// These rate options are hidden; the shown layout offers only 48 and 96 kHz.
			rbSRAuto.Visible = false;
			rbSR88_2.Visible = false;
			rbSR44_1.Visible = false;
			Icon = ImageLibrary.Images.getDalvitraIcon();

			// With KeywordIndex as the navigator, F1 opens the help file's index at the Master
			// Clock keyword.
			HelpProvider helpProvider = new HelpProvider();
			helpProvider.HelpNamespace = "PSSNEHelp.chm";
			helpProvider.SetHelpKeyword(this, "Master Clock");
			helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			helpProvider.SetShowHelp(this, true);
			// Covers only the form's direct children: the two panels and the check box. Their own
			// child controls get no settings here.
			for (int i = 0; i < Controls.Count; i++)
			{
				helpProvider.SetHelpKeyword(Controls[i], "Master Clock");
				helpProvider.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
				helpProvider.SetShowHelp(Controls[i], true);
			}
		}

		/// <summary>
		/// Detaches from the device's events so a device that outlives this dialog does not call
		/// into a disposed form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (_mclk != null)
				{
					// Removing with a new delegate works because delegates for the same method on
					// the same instance compare equal, so the handler added earlier is the one
					// removed.
					_mclk.onSelectedSourceChange -= new delegateUIEvent(_mclk_onSelectedSourceChange);
					_mclk.onSamplingFreqChange -= new delegateUIEvent(_mclk_onSamplingFreqChange);
					_mclk.onMClkSourceChange -= new delegateUIEvent(_mclk_onMClkSourceChange);
				}
				// The MasterClock setter only stores null and subscribes nothing, so this clears
				// the field without calling any handler.
				MasterClock = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Source buttons sit directly in pnlCtrls and rate buttons in panel1 inside it. Because
		/// WinForms groups radio buttons by parent container, one source and one rate stay checked
		/// independently. All status text boxes are read-only, and the form starts at the full
		/// advanced size before the constructor collapses it.
		/// </summary>
		private void InitializeComponent()
		{
			this.rbWordClock = new System.Windows.Forms.RadioButton();
			this.rbNetworkAudio = new System.Windows.Forms.RadioButton();
			this.rbAESInput = new System.Windows.Forms.RadioButton();
			this.rbInternal = new System.Windows.Forms.RadioButton();
			this.rbSR44_1 = new System.Windows.Forms.RadioButton();
			this.rbSR48 = new System.Windows.Forms.RadioButton();
			this.rbSR88_2 = new System.Windows.Forms.RadioButton();
			this.rbSR96 = new System.Windows.Forms.RadioButton();
			this.rbSRAuto = new System.Windows.Forms.RadioButton();
			this.rbAutoMasterClk = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblWC = new System.Windows.Forms.Label();
			this.txtWordClockSR = new System.Windows.Forms.TextBox();
			this.txtCurrentSR = new System.Windows.Forms.TextBox();
			this.txtAESSR = new System.Windows.Forms.TextBox();
			this.lblAES = new System.Windows.Forms.Label();
			this.txtNetAudioStat = new System.Windows.Forms.TextBox();
			this.lblNetAudioStatus = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblWCPll = new System.Windows.Forms.Label();
			this.lblWCSR = new System.Windows.Forms.Label();
			this.lblAESSR = new System.Windows.Forms.Label();
			this.lblAESPll = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txtMCLKSource = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlCtrls = new System.Windows.Forms.Panel();
			this.chkShowAdvanced = new System.Windows.Forms.CheckBox();
			this.pnlDisplay = new System.Windows.Forms.Panel();
			this.ledAesPll = new DisplayControls.TriColorLed();
			this.ledWCPll = new DisplayControls.TriColorLed();
			this.panel1.SuspendLayout();
			this.pnlCtrls.SuspendLayout();
			this.pnlDisplay.SuspendLayout();
			this.SuspendLayout();
			// 
			// rbWordClock
			// 
			this.rbWordClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbWordClock.Location = new System.Drawing.Point(21, 22);
			this.rbWordClock.Name = "rbWordClock";
			this.rbWordClock.Size = new System.Drawing.Size(204, 17);
			this.rbWordClock.TabIndex = 0;
			this.rbWordClock.TabStop = true;
			this.rbWordClock.Text = "Word Clock Input";
			this.rbWordClock.CheckedChanged += new System.EventHandler(this.rbWordClock_CheckedChanged);
			// 
			// rbNetworkAudio
			// 
			this.rbNetworkAudio.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbNetworkAudio.Location = new System.Drawing.Point(21, 45);
			this.rbNetworkAudio.Name = "rbNetworkAudio";
			this.rbNetworkAudio.Size = new System.Drawing.Size(204, 17);
			this.rbNetworkAudio.TabIndex = 1;
			this.rbNetworkAudio.TabStop = true;
			this.rbNetworkAudio.Text = "Network Audio";
			this.rbNetworkAudio.CheckedChanged += new System.EventHandler(this.rbNetworkAudio_CheckedChanged);
			// 
			// rbAESInput
			// 
			this.rbAESInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbAESInput.Location = new System.Drawing.Point(21, 68);
			this.rbAESInput.Name = "rbAESInput";
			this.rbAESInput.Size = new System.Drawing.Size(204, 17);
			this.rbAESInput.TabIndex = 2;
			this.rbAESInput.TabStop = true;
			this.rbAESInput.Text = "AES/EBU Inputs 1/2";
			this.rbAESInput.CheckedChanged += new System.EventHandler(this.rbAESInput_CheckedChanged);
			// 
			// rbInternal
			// 
			this.rbInternal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbInternal.Location = new System.Drawing.Point(21, 91);
			this.rbInternal.Name = "rbInternal";
			this.rbInternal.Size = new System.Drawing.Size(204, 17);
			this.rbInternal.TabIndex = 3;
			this.rbInternal.TabStop = true;
			this.rbInternal.Text = "Internal DSP";
			this.rbInternal.CheckedChanged += new System.EventHandler(this.rbInternal_CheckedChanged);
			// 
			// rbSR44_1
			// 
			this.rbSR44_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbSR44_1.Location = new System.Drawing.Point(16, 91);
			this.rbSR44_1.Name = "rbSR44_1";
			this.rbSR44_1.Size = new System.Drawing.Size(93, 17);
			this.rbSR44_1.TabIndex = 4;
			this.rbSR44_1.TabStop = true;
			this.rbSR44_1.Text = "44.1 kHz";
			this.rbSR44_1.CheckedChanged += new System.EventHandler(this.rbSR44_1_CheckedChanged);
			// 
			// rbSR48
			// 
			this.rbSR48.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbSR48.Location = new System.Drawing.Point(16, 22);
			this.rbSR48.Name = "rbSR48";
			this.rbSR48.Size = new System.Drawing.Size(93, 17);
			this.rbSR48.TabIndex = 5;
			this.rbSR48.TabStop = true;
			this.rbSR48.Text = "48 kHz";
			this.rbSR48.CheckedChanged += new System.EventHandler(this.rbSR48_CheckedChanged);
			// 
			// rbSR88_2
			// 
			this.rbSR88_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbSR88_2.Location = new System.Drawing.Point(16, 68);
			this.rbSR88_2.Name = "rbSR88_2";
			this.rbSR88_2.Size = new System.Drawing.Size(93, 17);
			this.rbSR88_2.TabIndex = 6;
			this.rbSR88_2.TabStop = true;
			this.rbSR88_2.Text = "88.2 kHz";
			this.rbSR88_2.CheckedChanged += new System.EventHandler(this.rbSR88_2_CheckedChanged);
			// 
			// rbSR96
			// 
			this.rbSR96.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbSR96.Location = new System.Drawing.Point(16, 45);
			this.rbSR96.Name = "rbSR96";
			this.rbSR96.Size = new System.Drawing.Size(93, 17);
			this.rbSR96.TabIndex = 7;
			this.rbSR96.TabStop = true;
			this.rbSR96.Text = "96 kHz";
			this.rbSR96.CheckedChanged += new System.EventHandler(this.rbSR96_CheckedChanged);
			// 
			// rbSRAuto
			// 
			this.rbSRAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbSRAuto.Location = new System.Drawing.Point(16, 114);
			this.rbSRAuto.Name = "rbSRAuto";
			this.rbSRAuto.Size = new System.Drawing.Size(93, 17);
			this.rbSRAuto.TabIndex = 8;
			this.rbSRAuto.TabStop = true;
			this.rbSRAuto.Text = "Auto Selection";
			this.rbSRAuto.CheckedChanged += new System.EventHandler(this.rbSRAuto_CheckedChanged);
			// 
			// rbAutoMasterClk
			// 
			this.rbAutoMasterClk.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbAutoMasterClk.Location = new System.Drawing.Point(21, 114);
			this.rbAutoMasterClk.Name = "rbAutoMasterClk";
			this.rbAutoMasterClk.Size = new System.Drawing.Size(204, 17);
			this.rbAutoMasterClk.TabIndex = 9;
			this.rbAutoMasterClk.TabStop = true;
			this.rbAutoMasterClk.Text = "Auto Selection";
			this.rbAutoMasterClk.CheckedChanged += new System.EventHandler(this.rbAutoMasterClk_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label4.Location = new System.Drawing.Point(8, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(125, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "Master Clock Source";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label5.Location = new System.Drawing.Point(3, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(79, 13);
			this.label5.TabIndex = 15;
			this.label5.Text = "Sample Rate";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbSRAuto);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.rbSR44_1);
			this.panel1.Controls.Add(this.rbSR48);
			this.panel1.Controls.Add(this.rbSR88_2);
			this.panel1.Controls.Add(this.rbSR96);
			this.panel1.Location = new System.Drawing.Point(253, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(116, 145);
			this.panel1.TabIndex = 16;
			// 
			// lblWC
			// 
			this.lblWC.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblWC.Location = new System.Drawing.Point(5, 67);
			this.lblWC.Name = "lblWC";
			this.lblWC.Size = new System.Drawing.Size(113, 13);
			this.lblWC.TabIndex = 17;
			this.lblWC.Text = "Word Clock Status";
			// 
			// txtWordClockSR
			// 
			this.txtWordClockSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtWordClockSR.Location = new System.Drawing.Point(109, 110);
			this.txtWordClockSR.Name = "txtWordClockSR";
			this.txtWordClockSR.ReadOnly = true;
			this.txtWordClockSR.Size = new System.Drawing.Size(66, 20);
			this.txtWordClockSR.TabIndex = 256;
			// 
			// txtCurrentSR
			// 
			this.txtCurrentSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtCurrentSR.Location = new System.Drawing.Point(187, 31);
			this.txtCurrentSR.Name = "txtCurrentSR";
			this.txtCurrentSR.ReadOnly = true;
			this.txtCurrentSR.Size = new System.Drawing.Size(118, 20);
			this.txtCurrentSR.TabIndex = 257;
			// 
			// txtAESSR
			// 
			this.txtAESSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtAESSR.Location = new System.Drawing.Point(290, 110);
			this.txtAESSR.Name = "txtAESSR";
			this.txtAESSR.ReadOnly = true;
			this.txtAESSR.Size = new System.Drawing.Size(66, 20);
			this.txtAESSR.TabIndex = 260;
			// 
			// lblAES
			// 
			this.lblAES.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblAES.Location = new System.Drawing.Point(184, 67);
			this.lblAES.Name = "lblAES";
			this.lblAES.Size = new System.Drawing.Size(165, 13);
			this.lblAES.TabIndex = 258;
			this.lblAES.Text = "AES/EBU Inputs 1/2 Status";
			// 
			// txtNetAudioStat
			// 
			this.txtNetAudioStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtNetAudioStat.Location = new System.Drawing.Point(8, 168);
			this.txtNetAudioStat.Name = "txtNetAudioStat";
			this.txtNetAudioStat.ReadOnly = true;
			this.txtNetAudioStat.Size = new System.Drawing.Size(95, 20);
			this.txtNetAudioStat.TabIndex = 263;
			// 
			// lblNetAudioStatus
			// 
			this.lblNetAudioStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Pixel);
			this.lblNetAudioStatus.Location = new System.Drawing.Point(8, 150);
			this.lblNetAudioStatus.Name = "lblNetAudioStatus";
			this.lblNetAudioStatus.Size = new System.Drawing.Size(130, 13);
			this.lblNetAudioStatus.TabIndex = 261;
			this.lblNetAudioStatus.Text = "Network Audio Status";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label9.Location = new System.Drawing.Point(184, 15);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(124, 13);
			this.label9.TabIndex = 264;
			this.label9.Text = "Current Sample Rate";
			// 
			// lblWCPll
			// 
			this.lblWCPll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblWCPll.Location = new System.Drawing.Point(18, 91);
			this.lblWCPll.Name = "lblWCPll";
			this.lblWCPll.Size = new System.Drawing.Size(85, 13);
			this.lblWCPll.TabIndex = 265;
			this.lblWCPll.Text = "PLL Locked";
			// 
			// lblWCSR
			// 
			this.lblWCSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblWCSR.Location = new System.Drawing.Point(18, 113);
			this.lblWCSR.Name = "lblWCSR";
			this.lblWCSR.Size = new System.Drawing.Size(85, 13);
			this.lblWCSR.TabIndex = 266;
			this.lblWCSR.Text = "Sample Rate";
			// 
			// lblAESSR
			// 
			this.lblAESSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblAESSR.Location = new System.Drawing.Point(197, 113);
			this.lblAESSR.Name = "lblAESSR";
			this.lblAESSR.Size = new System.Drawing.Size(87, 13);
			this.lblAESSR.TabIndex = 268;
			this.lblAESSR.Text = "Sample Rate";
			// 
			// lblAESPll
			// 
			this.lblAESPll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblAESPll.Location = new System.Drawing.Point(197, 91);
			this.lblAESPll.Name = "lblAESPll";
			this.lblAESPll.Size = new System.Drawing.Size(87, 13);
			this.lblAESPll.TabIndex = 267;
			this.lblAESPll.Text = "PLL Locked";
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label17.Location = new System.Drawing.Point(5, 15);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(129, 13);
			this.label17.TabIndex = 273;
			this.label17.Text = "Current MCLK Source";
			// 
			// txtMCLKSource
			// 
			this.txtMCLKSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtMCLKSource.Location = new System.Drawing.Point(8, 31);
			this.txtMCLKSource.Name = "txtMCLKSource";
			this.txtMCLKSource.ReadOnly = true;
			this.txtMCLKSource.Size = new System.Drawing.Size(118, 20);
			this.txtMCLKSource.TabIndex = 272;
			// 
			// label20
			// 
			this.label20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label20.Location = new System.Drawing.Point(187, 155);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(170, 39);
			this.label20.TabIndex = 274;
			this.label20.Text = "Note: Auto Sample Rate selection \r\nwill switch to the detected sample\r\nrate.";
			this.label20.Visible = false;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label3.Location = new System.Drawing.Point(47, 134);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 103);
			this.label3.TabIndex = 279;
			this.label3.Text = "1. Network Audio **\r\n2. Word Clock Input\r\n3. AES/EBU Inputs 1/2 *\r\n4. Internal DSP\r\n\r\n** Will be master clock if installed\r\n* If installed";
			// 
			// pnlCtrls
			// 
			this.pnlCtrls.Controls.Add(this.label3);
			this.pnlCtrls.Controls.Add(this.panel1);
			this.pnlCtrls.Controls.Add(this.label4);
			this.pnlCtrls.Controls.Add(this.rbAutoMasterClk);
			this.pnlCtrls.Controls.Add(this.rbInternal);
			this.pnlCtrls.Controls.Add(this.rbAESInput);
			this.pnlCtrls.Controls.Add(this.rbNetworkAudio);
			this.pnlCtrls.Controls.Add(this.rbWordClock);
			this.pnlCtrls.Location = new System.Drawing.Point(12, 27);
			this.pnlCtrls.Name = "pnlCtrls";
			this.pnlCtrls.Size = new System.Drawing.Size(367, 248);
			this.pnlCtrls.TabIndex = 280;
			// 
			// chkShowAdvanced
			// 
			this.chkShowAdvanced.Location = new System.Drawing.Point(6, 4);
			this.chkShowAdvanced.Name = "chkShowAdvanced";
			this.chkShowAdvanced.Size = new System.Drawing.Size(146, 17);
			this.chkShowAdvanced.TabIndex = 0;
			this.chkShowAdvanced.Text = "Show Advanced Controls";
			this.chkShowAdvanced.CheckedChanged += new System.EventHandler(this.chkShowAdvanced_CheckedChanged);
			// 
			// pnlDisplay
			// 
			this.pnlDisplay.Controls.Add(this.lblWCPll);
			this.pnlDisplay.Controls.Add(this.lblWCSR);
			this.pnlDisplay.Controls.Add(this.label17);
			this.pnlDisplay.Controls.Add(this.label20);
			this.pnlDisplay.Controls.Add(this.lblWC);
			this.pnlDisplay.Controls.Add(this.txtMCLKSource);
			this.pnlDisplay.Controls.Add(this.lblAESSR);
			this.pnlDisplay.Controls.Add(this.lblAESPll);
			this.pnlDisplay.Controls.Add(this.label9);
			this.pnlDisplay.Controls.Add(this.txtNetAudioStat);
			this.pnlDisplay.Controls.Add(this.lblNetAudioStatus);
			this.pnlDisplay.Controls.Add(this.txtAESSR);
			this.pnlDisplay.Controls.Add(this.ledAesPll);
			this.pnlDisplay.Controls.Add(this.lblAES);
			this.pnlDisplay.Controls.Add(this.txtCurrentSR);
			this.pnlDisplay.Controls.Add(this.txtWordClockSR);
			this.pnlDisplay.Controls.Add(this.ledWCPll);
			this.pnlDisplay.Location = new System.Drawing.Point(12, 281);
			this.pnlDisplay.Name = "pnlDisplay";
			this.pnlDisplay.Size = new System.Drawing.Size(367, 202);
			this.pnlDisplay.TabIndex = 281;
			// 
			// ledAesPll
			// 
			this.ledAesPll.Active = 0;
			this.ledAesPll.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledAesPll.ColorOff = System.Drawing.Color.Lavender;
			this.ledAesPll.ColorOn = System.Drawing.Color.Lime;
			this.ledAesPll.ColorOn1 = System.Drawing.Color.Red;
			this.ledAesPll.Location = new System.Drawing.Point(310, 94);
			this.ledAesPll.Name = "ledAesPll";
			this.ledAesPll.selected = false;
			this.ledAesPll.Size = new System.Drawing.Size(10, 10);
			this.ledAesPll.TabIndex = 259;
			// 
			// ledWCPll
			// 
			this.ledWCPll.Active = 0;
			this.ledWCPll.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledWCPll.ColorOff = System.Drawing.Color.Lavender;
			this.ledWCPll.ColorOn = System.Drawing.Color.Lime;
			this.ledWCPll.ColorOn1 = System.Drawing.Color.Red;
			this.ledWCPll.Location = new System.Drawing.Point(128, 94);
			this.ledWCPll.Name = "ledWCPll";
			this.ledWCPll.selected = false;
			this.ledWCPll.Size = new System.Drawing.Size(10, 10);
			this.ledWCPll.TabIndex = 255;
			// 
			// MClkSelection
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(388, 495);
			this.Controls.Add(this.pnlDisplay);
			this.Controls.Add(this.chkShowAdvanced);
			this.Controls.Add(this.pnlCtrls);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "MClkSelection";
			this.Text = "Master Clock and Sample Rate Selection";
			this.panel1.ResumeLayout(false);
			this.pnlCtrls.ResumeLayout(false);
			this.pnlDisplay.ResumeLayout(false);
			this.pnlDisplay.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Every handler returns early while no window handle exists, so the display is filled here
		/// once the handle is ready. The flag is raised first so that checking radio buttons from
		/// device state does not write back to the device through updateMasterClock; it is cleared
		/// only after all refreshes.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// The base call runs first, so the handle exists and IsHandleCreated is true when the
			// handlers below test it.
			base.OnHandleCreated(e);
			_blockUpdateMclk = true;
			_wordClock_onLockChange();
			_wordClock_onDetectedRateChange();
			_mclk_onSelectedSourceChange();
			_mclk_onSamplingFreqChange();
			// This runs after the selected-source refresh and overwrites the source text that
			// refresh set. The box therefore ends showing the source the device reports as in use.
			_mclk_onMClkSourceChange();
			_AESMasterClk_onAESChange();
			// This posts the supported-sources refresh with BeginInvoke, so that part runs after
			// the flag is cleared below. It only changes Enabled, Visible and Top, so it writes
			// nothing to the device.
			_access_AccessChange();
			_blockUpdateMclk = false;
		}
		#endregion Construction

		#region Properties
        /// <summary>
        /// Detaches from the old word clock before attaching to the new one, so one object never
        /// drives this form twice.
        /// </summary>
        public wordClock WordClock
        {
            get 
            {
                return _wordClock;
            }
            set
            {
                if (_wordClock != null)
                {
                    // Unsubscribing before the field changes keeps the old word clock from still
                    // calling this form after it is replaced.
                    _wordClock.onDetectedRateChange -= new delegateUIEvent(_wordClock_onDetectedRateChange);
                    _wordClock.onLockChange -= new delegateUIEvent(_wordClock_onLockChange);
                }
                _wordClock = value;
                // Unlike the other setters, this one does no refresh. The word clock display
                // updates only on the next device event or in OnHandleCreated.
                if (_wordClock != null)
                {
                    _wordClock.onDetectedRateChange += new delegateUIEvent(_wordClock_onDetectedRateChange);
                    _wordClock.onLockChange += new delegateUIEvent(_wordClock_onLockChange);
                }

            }
        }
        /// <summary>
        /// Refreshes controls for the new rights before subscribing to later changes.
        /// </summary>
        public deviceAccess Access
		{
			get{return _access;}
			set
			{
                if (_access != null)
                {
                    _access.AccessChange -= new delegateUIEvent(_access_AccessChange);
                }
				_access = value;
                if (_access != null)
                {
                    _access_AccessChange();
                    _access.AccessChange += new delegateUIEvent(_access_AccessChange);
                }
			}
		}
		/// <summary>
		/// An auto property starts false, so the Dante restrictions apply only after a caller sets
		/// it true.
		/// </summary>
		public bool DanteInstalled
		{
			// Set from outside; read only by UpdateTemporaryDanteRestrictions.
			private get;
			// Setting it refreshes nothing. The new value takes effect at the next
			// supported-sources, rate or option update.
			set;
		}
		/// <summary>
		/// Refreshes the display from the new device before subscribing, so the first events arrive
		/// after the controls hold its current state.
		/// </summary>
		public MClk MasterClock
		{
			get{return _mclk;}
			set
			{
				_mclk = value;
				if(_mclk != null)
				{
					// This is called directly, not posted, and has no handle check, so buttons get
					// enabled and unsupported displays get hidden even before the form is shown.
					// It changes nothing unless Access is already set. Otherwise the work waits
					// for the Access setter or for OnHandleCreated.
					_onSupportedSourcesChange(null, null);
					_mclk_onSelectedSourceChange();
					_mclk.onSelectedSourceChange += new delegateUIEvent(_mclk_onSelectedSourceChange);
					_mclk_onSamplingFreqChange();
					_mclk.onSamplingFreqChange += new delegateUIEvent(_mclk_onSamplingFreqChange);
					// As in OnHandleCreated, this runs after the selected-source refresh, so the
					// device's reported source wins in the text box.
					_mclk_onMClkSourceChange();
					_mclk.onMClkSourceChange += new delegateUIEvent(_mclk_onMClkSourceChange);
				}
			}
		}
	    public AESInput AESMasterClk
	    {
	        get { return _AESMasterClk; }
	        set
	        {
	            if (_AESMasterClk != null)
	            {
	                // Method-group removal matches the method-group subscription below on the same
	                // instance.
	                _AESMasterClk.onAESChange -= _AESMasterClk_onAESChange;
	            }
	            _AESMasterClk = value;
	            if (_AESMasterClk != null)
	            {
	                _AESMasterClk_onAESChange();
	                _AESMasterClk.onAESChange += _AESMasterClk_onAESChange;
	            }
	        }
	    }
		#endregion Properties 

		#region Functions
		/// <summary>
		/// Like the other device handlers, this may be raised on a device thread; it posts itself
		/// to the UI thread and ignores calls before the handle exists or after disposal.
		/// </summary>
		private void _wordClock_onLockChange()
		{
			// Returning before a handle exists also keeps BeginInvoke from being called, since it
			// needs a window handle.
			if (_wordClock == null || !IsHandleCreated || IsDisposed) { return; }
			// The posted call re-runs this same method on the UI thread, where all the checks are
			// made again.
			if (InvokeRequired) { BeginInvoke(new delegateUIEvent(_wordClock_onLockChange)); return; }
			// delegateUIEvent carries no data, so each handler reads the device when it actually
			// runs. A posted call that runs late still shows the newest state.
			ledWCPll.Active = _wordClock.PLL_Locked ? 1 : 0;
		}
		private void _wordClock_onDetectedRateChange()
		{
			if (_wordClock == null || !IsHandleCreated || IsDisposed) { return; }
			if (InvokeRequired) { BeginInvoke(new delegateUIEvent(_wordClock_onDetectedRateChange)); return; }
			// Only the four listed rates get a label. Any other SAMPLING_FREQ value shows Unknown.
			switch (_wordClock.Detected_Sample_Rate)
			{
				case SAMPLING_FREQ.F44K1:
					txtWordClockSR.Text = "44.1 kHz";
					break;
				case SAMPLING_FREQ.F48K:
					txtWordClockSR.Text = "48 kHz";
					break;
				case SAMPLING_FREQ.F88K2:
					txtWordClockSR.Text = "88.2 kHz";
					break;
				case SAMPLING_FREQ.F96K:
					txtWordClockSR.Text = "96 kHz";
					break;
				default:
					txtWordClockSR.Text = "Unknown";
					break;
			}
		}
		/// <summary>
		/// The source update is posted to the UI thread through BeginInvoke; the selected-source
		/// refresh marshals itself.
		/// </summary>
		private void _access_AccessChange()
		{
		    // No InvokeRequired test is needed here. BeginInvoke may be called from any thread,
		    // and the selected-source handler marshals itself. Both methods called here check
		    // _mclk and _access on their own.
		    if (!IsDisposed && IsHandleCreated)
		    {
		        BeginInvoke(new EventHandler(_onSupportedSourcesChange));
		        _mclk_onSelectedSourceChange();
		    }
		}
		private void _AESMasterClk_onAESChange()
		{
	        if (!IsHandleCreated || IsDisposed || _AESMasterClk == null) { return; }
	        if (InvokeRequired) { BeginInvoke(new delegateUIEvent(_AESMasterClk_onAESChange)); return; }
	        // The AES input reports a wider range of rates than the four used for the master
	        // clock. This text is status only and is never written to the device.
	        switch (_AESMasterClk.AES_Freq)
	        {
	            case AESInput.AES_FREQ.AES_FREQ_44K1:
	                txtAESSR.Text = "44.1 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_48K:
	                txtAESSR.Text = "48 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_32K:
	                txtAESSR.Text = "32 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_22K:
	                txtAESSR.Text = "22 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_11K:
	                txtAESSR.Text = "11 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_24K:
	                txtAESSR.Text = "24 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_16K:
	                txtAESSR.Text = "16 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_88K2:
	                txtAESSR.Text = "88.2 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_8K:
	                txtAESSR.Text = "8 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_96K:
	                txtAESSR.Text = "96 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_64K:
	                txtAESSR.Text = "64 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_176K4:
	                txtAESSR.Text = "176.4 kHz";
	                break;
	            // No rate info leaves the last shown rate in place rather than clearing it.
	            case AESInput.AES_FREQ.AES_FREQ_192K:
	                txtAESSR.Text = "192 kHz";
	                break;
	            case AESInput.AES_FREQ.AES_FREQ_INVALID:
	                txtAESSR.Text = "Unknown";
	                break;
	        }
	        // The AES LED uses state 2 when unlocked, where the word clock LED uses 0.
	        ledAesPll.Active = _AESMasterClk.Lock ? 1 : 2;
		}
	    private void _mclk_onMClkSourceChange()
		{
		    if (!IsHandleCreated || IsDisposed || _mclk == null) { return; }
            if (InvokeRequired) { BeginInvoke(new delegateUIEvent(_mclk_onMClkSourceChange)); return; }
			// The same text box is also set by _mclk_onSelectedSourceChange from the selected
			// option, so whichever of the two runs last decides what is shown.
			txtMCLKSource.Text = MClkSourceToString(_mclk.currentMclkSource);
		}
		private void _mclk_onSamplingFreqChange()
		{
		    if (!IsHandleCreated || IsDisposed || _mclk == null) { return; }
            if (InvokeRequired) { BeginInvoke(new delegateUIEvent(_mclk_onSamplingFreqChange)); return; }
            // This is read from the device's current rate, not from the checked rate button, so
            // the two can differ.
            switch (_mclk.currentSampleFreq)
			{
				case SAMPLING_FREQ.F44K1:
					txtCurrentSR.Text = "44.1 kHz";
					break;
				case SAMPLING_FREQ.F48K:
					txtCurrentSR.Text = "48 kHz";
					break;
				case SAMPLING_FREQ.F88K2:
					txtCurrentSR.Text = "88.2 kHz";
					break;
				case SAMPLING_FREQ.F96K:
					txtCurrentSR.Text = "96 kHz";
					break;
				default:
					txtCurrentSR.Text = "Unknown";
					break;
			}
		}
        /// <summary>
        /// Mirrors the device's selected option into the source and rate radio buttons. Each option
        /// sets one source and one rate, 48 or 96 kHz; any other option leaves the buttons
        /// unchanged.
        /// </summary>
        private void _mclk_onSelectedSourceChange()
        {
            if (!IsHandleCreated || IsDisposed || _mclk == null) { return; }
            if (InvokeRequired) { BeginInvoke(new delegateUIEvent(_mclk_onSelectedSourceChange)); return; }
            // Checking buttons below fires their CheckedChanged handlers, which would call
            // updateMasterClock. The flag blocks that write-back, and saving the old value lets
            // this run inside OnHandleCreated or updateSupportedFreqs without clearing their block
            // early.
            bool initUpdateMClk = _blockUpdateMclk;
            _blockUpdateMclk = true;
            // Check Audio Master Clock		
            switch (_mclk.SelectedMasterClockSource)
            {
                // Example: for AES96K, checking rbAESInput fires rbAESInput_CheckedChanged, which
                // narrows the rates and reaches updateMasterClock with its write blocked. Checking
                // rbSR96 then fires the rate handler. The explicit updateSupportedFreqs call after
                // that repeats the narrowing with the final rate checked.
                case MClk.MCLK_OPTIONS.AES48K:
                    rbAESInput.Checked = true;
                    rbSR48.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.AES3_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.AES3_MCLK);
                    break;
                case MClk.MCLK_OPTIONS.AES96K:
                    rbAESInput.Checked = true;
                    rbSR96.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.AES3_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.AES3_MCLK);
					break;
                case MClk.MCLK_OPTIONS.INTERNAL48K:
                    rbInternal.Checked = true;
                    rbSR48.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.INTERNAL_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.INTERNAL_MCLK);
					break;
                case MClk.MCLK_OPTIONS.INTERNAL96K:
                    rbInternal.Checked = true;
                    rbSR96.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.INTERNAL_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.INTERNAL_MCLK);
					break;
                case MClk.MCLK_OPTIONS.NETWORK_48K:
                    rbNetworkAudio.Checked = true;
                    rbSR48.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.NETWORK_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.NETWORK_MCLK);
					break;
                case MClk.MCLK_OPTIONS.NETWORK_96K:
                    rbNetworkAudio.Checked = true;
                    rbSR96.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.NETWORK_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.NETWORK_MCLK);
					break;
                case MClk.MCLK_OPTIONS.WORDCLOCK48K:
                    rbWordClock.Checked = true;
                    rbSR48.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.WORDCLOCK_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.WORDCLOCK_MCLK);
					break;
                case MClk.MCLK_OPTIONS.WORDCLOCK96K:
                    rbWordClock.Checked = true;
                    rbSR96.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.WORDCLOCK_MCLK);
					updateSupportedFreqs(MClk.MCLK_SOURCES.WORDCLOCK_MCLK);
					break;
                // Both Auto options show the AUTO_MCLK text, which MClkSourceToString turns into
                // Unknown (Auto). The source actually in use comes later from
                // _mclk_onMClkSourceChange.
                case MClk.MCLK_OPTIONS.AUTO_NETWORK_48K:
                    rbAutoMasterClk.Checked = true;
                    rbSR48.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.AUTO_MCLK);
                    updateSupportedFreqs(MClk.MCLK_SOURCES.AUTO_MCLK);
                    break;
                case MClk.MCLK_OPTIONS.AUTO_NETWORK_96K:
                    rbAutoMasterClk.Checked = true;
                    rbSR96.Checked = true;
                    txtMCLKSource.Text = MClkSourceToString(MClk.MCLK_SOURCES.AUTO_MCLK);
                    updateSupportedFreqs(MClk.MCLK_SOURCES.AUTO_MCLK);
                    break;
            }
            _blockUpdateMclk = initUpdateMClk;
        }
        /// <summary>
        /// It has the EventHandler signature so that _access_AccessChange can post it with
        /// BeginInvoke. The sender and event arguments are ignored.
        /// </summary>
        private void _onSupportedSourcesChange(object sender, EventArgs e)
		{
			UpdateSupportedSources();
			UpdateTemporaryDanteRestrictions();
		}
		/// <summary>
		/// Enables each source button from device support and audio access, and hides the status
		/// display of any unsupported input. Needs both a device and access rights; with either
		/// null nothing changes.
		/// </summary>
		private void UpdateSupportedSources()
		{
			if (_mclk != null && _access != null)
            {
                // Top of the Network Audio status label. Without word clock support its rows are
                // hidden and 83 is taken off, so 150 becomes 67 and the network status moves up
                // into the freed space; the text box sits 18 below the label.
                int offset = 150;
				// WordClock Supported?
				if (_mclk.MasterClockSourceSupported(MClk.MCLK_SOURCES.WORDCLOCK_MCLK))
				{
					// With Audio_Only_Access false, each of the five source buttons ends disabled
					// here, supported or not. The status displays follow device support alone.
					rbWordClock.Enabled = _access.Audio_Only_Access;
					lblWC.Visible = true;
					lblWCPll.Visible = true;
					lblWCSR.Visible = true;
					txtWordClockSR.Visible = true;
					ledWCPll.Visible = true;
				}
				else
				{
					rbWordClock.Enabled = false;
					lblWC.Visible = false;
					lblWCPll.Visible = false;
					lblWCSR.Visible = false;
					txtWordClockSR.Visible = false;
					ledWCPll.Visible = false;
                    offset -= 83;
				}

				// Network Audio Supported?
				if (_mclk.MasterClockSourceSupported(MClk.MCLK_SOURCES.NETWORK_MCLK))
				{
					rbNetworkAudio.Enabled = _access.Audio_Only_Access;
					// The form height depends on whether txtNetAudioStat is visible, but only
					// chkShowAdvanced_CheckedChanged recomputes it. Changing this visibility does
					// not resize the form.
					lblNetAudioStatus.Visible = true;
					txtNetAudioStat.Visible = true;
                    lblNetAudioStatus.Top = offset;
					txtNetAudioStat.Top = offset + 18;

				}
				else
				{
					rbNetworkAudio.Enabled = false;
					lblNetAudioStatus.Visible = false;
					txtNetAudioStat.Visible = false;
				}

				// AES Input Supported?
				if (_mclk.MasterClockSourceSupported(MClk.MCLK_SOURCES.AES3_MCLK))
				{
					rbAESInput.Enabled = _access.Audio_Only_Access;
					lblAES.Visible = true;
					lblAESPll.Visible = true;
					lblAESSR.Visible = true;
					txtAESSR.Visible = true;
					ledAesPll.Visible = true;

				}
				else
				{
					rbAESInput.Enabled = false;
					lblAES.Visible = false;
					lblAESPll.Visible = false;
					lblAESSR.Visible = false;
					txtAESSR.Visible = false;
					ledAesPll.Visible = false;
				}
				// Internal Supported?
				rbInternal.Enabled = _mclk.MasterClockSourceSupported(MClk.MCLK_SOURCES.INTERNAL_MCLK) && _access.Audio_Only_Access;

				// Auto-Master Clock Selection Supported?
				rbAutoMasterClk.Enabled = _mclk.MasterClockSourceSupported(MClk.MCLK_SOURCES.AUTO_MCLK) && _access.Audio_Only_Access;
			}
		}
		// Support Functions
        private string MClkSourceToString(MClk.MCLK_SOURCES source)
        {
            // Any source without a case here, including AUTO_MCLK's neighbours added to the enum
            // later, shows Unknown.
            switch (source)
            {
                case MClk.MCLK_SOURCES.AES3_MCLK:
                    return "AES/EBU Inputs 1 & 2";
                case MClk.MCLK_SOURCES.AUTO_MCLK:
                    return "Unknown (Auto)";
                case MClk.MCLK_SOURCES.INTERNAL_MCLK:
                    return "Internal Master Clock";
                case MClk.MCLK_SOURCES.NETWORK_MCLK:
                    return "Network Audio Clock";
                case MClk.MCLK_SOURCES.WORDCLOCK_MCLK:
                    return "Word Clock";
                default:
                    return "Unknown";
            }
        }
		/// <summary>
		/// Enables each rate button only if the device supports that rate for the given source and
		/// the user has audio access. A checked rate that becomes unsupported moves to 48 kHz, and
		/// 48 kHz itself moves to Auto. The flag is raised so these moves do not write to the
		/// device; the caller writes afterwards.
		/// </summary>
		private void updateSupportedFreqs(MClk.MCLK_SOURCES _source)
		{
			if (_mclk != null && _access != null)
			{
				bool initUpdateMClk = _blockUpdateMclk;
				_blockUpdateMclk = true;

				rbSR44_1.Enabled = _mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_44K1) && _access.Audio_Only_Access;
				// Example: if 44.1 kHz is checked and the new source lacks it, 48 kHz gets
				// checked. The 48 kHz test comes next, so that fallback is checked again.
				if (!_mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_44K1) && rbSR44_1.Checked)
				{
					// Checking a button here fires its CheckedChanged handler. Its device write is
					// blocked by the flag, but its source and Dante refreshes still run.
					rbSR48.Checked = true;
				}

				rbSR48.Enabled = _mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) && _access.Audio_Only_Access;
				// Example: if 48 kHz is checked and unsupported, Auto is checked instead. If Auto
				// is also unsupported, the Auto test below moves the choice back to 48 kHz, which
				// stays disabled.
				if (!_mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_48K) && rbSR48.Checked)
				{
					rbSRAuto.Checked = true;
				}

				rbSR88_2.Enabled = _mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_88K2) && _access.Audio_Only_Access;
				// This fallback runs after the 48 kHz test, so 48 kHz is not tested again here and
				// can end up checked while disabled.
				if (!_mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_88K2) && rbSR88_2.Checked)
				{
					rbSR48.Checked = true;
				}

				rbSR96.Enabled = _mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K) && _access.Audio_Only_Access;
				// Applied after 96 kHz is enabled from device support, so the Dante rule can still
				// disable it.
				UpdateTemporaryDanteRestrictions(); 
				if (!_mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_96K) && rbSR96.Checked)
				{
					rbSR48.Checked = true;
				}

				rbSRAuto.Enabled = _mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_AUTO) && _access.Audio_Only_Access;
				if (!_mclk.SampleRateSupported(_source, CalmeVanConstants.ECOM_SAMPLING_FREQ.FREQ_AUTO) && rbSRAuto.Checked)
				{
					rbSR48.Checked = true;
				}

				_blockUpdateMclk = initUpdateMClk;
			}
		}
        /// <summary>
        /// Turns the checked source and rate buttons into one device option. It does nothing while
        /// _blockUpdateMclk is set. Only 48 and 96 kHz map to an option, so with 44.1, 88.2 or Auto
        /// rate checked no option is written.
        /// </summary>
        private void updateMasterClock()
        {
            try
            {
                if (_mclk != null && !_blockUpdateMclk)
                {
                    // Auto is tested first and skips the confirmation below, so moving into an
                    // Auto option never asks the user.
                    if (rbAutoMasterClk.Checked)
                    {
                        if (rbSR48.Checked)
                            _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.AUTO_NETWORK_48K;
                        else if (rbSR96.Checked)
                            _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.AUTO_NETWORK_96K;
                    }
                    else
                    {
                        // Leaving an Auto option needs user confirmation. On Cancel the buttons
                        // are re-read from the device, so the user's click is undone on screen and
                        // nothing is written.
                        if (_mclk.SelectedMasterClockSource == MClk.MCLK_OPTIONS.AUTO_NETWORK_48K)
                        {
                            // The device's current option is compared, not the buttons, because
                            // the buttons already show the user's new choice.
                            if((MessageBox.Show("Warning: Changing the selected Master Clock Source can cause problems among digital audio sources.  When using network audio sources, Network Audio MUST be the Master Clock Source.", "WARNING",MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel))
							{
                                // Re-reading also restores the rate button. The flag it raises
                                // keeps the re-checked buttons' handlers from writing, and the
                                // return skips the panel and Dante steps.
                                _mclk_onSelectedSourceChange();
                                return;
							}
                        }
                        else if (_mclk.SelectedMasterClockSource == MClk.MCLK_OPTIONS.AUTO_NETWORK_96K)
                        {
                            if ((MessageBox.Show("Warning: Changing the selected Master Clock Source can cause problems among digital audio sources.  When using network audio sources, Network Audio MUST be the Master Clock Source.", "WARNING", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel))
                            {
                                _mclk_onSelectedSourceChange();
                                return;
                            }
                        }


                        // The checked source picks the option family and the checked rate picks
                        // the member. Example: AES with 96 kHz checked gives AES96K.
                        if (rbAESInput.Checked)
                        {
                            if (rbSR48.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.AES48K;
                            else if (rbSR96.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.AES96K;
                        }
                        else if (rbNetworkAudio.Checked)
                        {
                            if (rbSR48.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.NETWORK_48K;
                            else if (rbSR96.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.NETWORK_96K;
                        }
                        else if (rbWordClock.Checked)
                        {
                            if (rbSR48.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.WORDCLOCK48K;
                            else if (rbSR96.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.WORDCLOCK96K;
                        }
                        else if (rbInternal.Checked)
                        {
                            if (rbSR48.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.INTERNAL48K;
                            else if (rbSR96.Checked)
                                _mclk.SelectedMasterClockSource = MClk.MCLK_OPTIONS.INTERNAL96K;
                        }
                    }
                }
                // Any option other than AUTO_48 opens the advanced panel, so a non-default clock
                // choice stays visible.
                if (_mclk != null && _mclk.SelectedMasterClockSource != MClk.MCLK_OPTIONS.AUTO_NETWORK_48K)
                {
                    chkShowAdvanced.Checked = true;
                }
                // This runs even when nothing was written, because the checked source or rate may
                // have changed the Dante exclusions.
                UpdateTemporaryDanteRestrictions();
            }
            catch (CalmeVan.Dalvitra_Devices.DSP_Functions.EDSPCycleCount execp)
            {
                // Only this exception type is caught here. Its message is shown, and the buttons
                // are not re-read from the device afterwards.
                MessageBox.Show(execp.Message);
            }
        }
		#endregion Functions

		#region Events
		/// <summary>
		/// Rates are narrowed for the new source before writing, so an unsupported rate is replaced
		/// first and the written option uses a valid rate.
		/// </summary>
		private void rbWordClock_CheckedChanged(object sender, EventArgs e)
		{
            // Only the button that becomes checked acts. The button unchecked in the same group
            // also fires but is ignored here.
            if (rbWordClock.Checked)
            {
                updateSupportedFreqs(MClk.MCLK_SOURCES.WORDCLOCK_MCLK);
                updateMasterClock();
            }
		}
		private void rbNetworkAudio_CheckedChanged(object sender, EventArgs e)
		{
            if (rbNetworkAudio.Checked)
            {
                updateSupportedFreqs(MClk.MCLK_SOURCES.NETWORK_MCLK);
                updateMasterClock();
            }
		}
		private void rbAESInput_CheckedChanged(object sender, EventArgs e)
		{
            if (rbAESInput.Checked)
            {
                updateSupportedFreqs(MClk.MCLK_SOURCES.AES3_MCLK);
                updateMasterClock();
            }
		}
		private void rbInternal_CheckedChanged(object sender, EventArgs e)
		{
            if (rbInternal.Checked)
            {
                updateSupportedFreqs(MClk.MCLK_SOURCES.INTERNAL_MCLK);
                updateMasterClock();
            }
		}
		private void rbAutoMasterClk_CheckedChanged(object sender, EventArgs e)
		{
            if (rbAutoMasterClk.Checked)
            {
                updateSupportedFreqs(MClk.MCLK_SOURCES.AUTO_MCLK);
                updateMasterClock();
            }
		}
		/// <summary>
		/// Source enabling is refreshed on every rate change, checked or unchecked, followed by the
		/// Dante rule that depends on the checked rate.
		/// </summary>
		private void rbSR44_1_CheckedChanged(object sender, EventArgs e)
		{
            // Each rate click fires for both the old and the new rate button, so the two refreshes
            // below run twice per click.
            if (rbSR44_1.Checked)
            {
                updateMasterClock();
            }
            // This can re-enable rbNetworkAudio and rbAutoMasterClk, and the Dante call after it
            // lowers them again.
            UpdateSupportedSources();
            UpdateTemporaryDanteRestrictions();
		}
		private void rbSR48_CheckedChanged(object sender, EventArgs e)
		{
            if (rbSR48.Checked)
            {
                updateMasterClock();
            }
            UpdateSupportedSources();
            UpdateTemporaryDanteRestrictions();
		}
		private void rbSR88_2_CheckedChanged(object sender, EventArgs e)
		{
            if (rbSR88_2.Checked)
            {
                updateMasterClock();
            }
            UpdateSupportedSources();
            UpdateTemporaryDanteRestrictions();
		}
		private void rbSR96_CheckedChanged(object sender, EventArgs e)
		{
            if (rbSR96.Checked)
            {
                updateMasterClock();
            }
            UpdateSupportedSources();
            UpdateTemporaryDanteRestrictions();
		}
		private void rbSRAuto_CheckedChanged(object sender, EventArgs e)
		{
            if (rbSRAuto.Checked)
            {
                updateMasterClock();
            }
            UpdateSupportedSources();
            UpdateTemporaryDanteRestrictions();
		}
		/// <summary>
		/// Lays out the form for the advanced panel shown or hidden. Shown, the height is 248 + 202
		/// + 27 + 4 = 481 with the designer's panel sizes, plus 18 when the network status box is
		/// visible. Hidden, the display panel moves up to 27 and the height is 202 + 27, plus 18.
		/// </summary>
		private void chkShowAdvanced_CheckedChanged(object sender, EventArgs e)
		{
            if (chkShowAdvanced.Checked)
            {
                pnlCtrls.Visible = true;
                // Example: with pnlCtrls at y 27 and 248 high, the display panel goes to y 279,
                // four pixels under it.
                pnlDisplay.Location = new System.Drawing.Point(6, (pnlCtrls.Height + 27 + 4));
                if(txtNetAudioStat.Visible)
                    Size = new System.Drawing.Size(394, pnlCtrls.Height + pnlDisplay.Height + 27 + 4 + 18);
				else
					Size = new System.Drawing.Size(394, pnlCtrls.Height + pnlDisplay.Height + 27 + 4);
            }
            else
            {
                pnlCtrls.Visible = false;
				if (txtNetAudioStat.Visible)
					Size = new System.Drawing.Size(394, pnlDisplay.Height + 27 + 18);
				else
					Size = new System.Drawing.Size(394, pnlDisplay.Height + 27);
                // The display panel moves up to y 27, the top the hidden controls panel would
                // have.
                pnlDisplay.Location = new System.Drawing.Point(6, 27);
            }
		}
		#endregion Events

        #region Helper UI Functions
        /// <summary>
        /// With Dante installed, 96 kHz and Network Audio exclude each other: each is disabled
        /// while the other is checked, and Auto source selection is always disabled. These only
        /// reduce Enabled and never enable a control, so they must run after the support checks set
        /// Enabled.
        /// </summary>
        private void UpdateTemporaryDanteRestrictions()
        {
            // With DanteInstalled false, every Enabled value is left as the support checks set it.
            if (DanteInstalled)
            {
                // Example: if Network Audio is checked and 96 kHz is supported, rbSR96 turns off.
                // Unchecking Network Audio does not turn it back on here; only a later support
                // check can. With device option NETWORK_96K, both buttons end disabled.
                rbSR96.Enabled = rbSR96.Enabled && !rbNetworkAudio.Checked;
                rbNetworkAudio.Enabled = rbNetworkAudio.Enabled && !rbSR96.Checked;
                rbAutoMasterClk.Enabled = false;
            }
        }
        #endregion Helper UI Functions 
	}
}
