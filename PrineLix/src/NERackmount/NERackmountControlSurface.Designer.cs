using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.NERackmount
{
	public sealed partial class NERackmountControlSurface
	{
		/// <summary>
		/// Plain code layout of the declared controls: eight input rows (select button, name, mute,
		/// signal light, PTT mark, twelve block panels), the mixer matrix, eight output rows (mixer
		/// panel, eleven block panels, signal light, mute, name, select button, comment), then the DSP
		/// usage boxes and the clock and rate lamps.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			audioMatrix1 = new DisplayControls.audioMatrix();
			btnIn1 = new Button(); btnIn2 = new Button(); btnIn3 = new Button(); btnIn4 = new Button(); btnIn5 = new Button(); btnIn6 = new Button(); btnIn7 = new Button(); btnIn8 = new Button();
			btnOut1 = new Button(); btnOut2 = new Button(); btnOut3 = new Button(); btnOut4 = new Button(); btnOut5 = new Button(); btnOut6 = new Button(); btnOut7 = new Button(); btnOut8 = new Button();
			txtInput0 = new TextBox(); txtInput1 = new TextBox(); txtInput2 = new TextBox(); txtInput3 = new TextBox(); txtInput4 = new TextBox(); txtInput5 = new TextBox(); txtInput6 = new TextBox(); txtInput7 = new TextBox();
			txtOutput0 = new TextBox(); txtOutput1 = new TextBox(); txtOutput2 = new TextBox(); txtOutput3 = new TextBox(); txtOutput4 = new TextBox(); txtOutput5 = new TextBox(); txtOutput6 = new TextBox(); txtOutput7 = new TextBox();
			ckMuteIn0 = new CheckBox(); ckMuteIn1 = new CheckBox(); ckMuteIn2 = new CheckBox(); ckMuteIn3 = new CheckBox(); ckMuteIn4 = new CheckBox(); ckMuteIn5 = new CheckBox(); ckMuteIn6 = new CheckBox(); ckMuteIn7 = new CheckBox();
			ckMuteOut0 = new CheckBox(); ckMuteOut1 = new CheckBox(); ckMuteOut2 = new CheckBox(); ckMuteOut3 = new CheckBox(); ckMuteOut4 = new CheckBox(); ckMuteOut5 = new CheckBox(); ckMuteOut6 = new CheckBox(); ckMuteOut7 = new CheckBox();
			ledInSig1 = new DisplayControls.TriColorLed(); ledInSig2 = new DisplayControls.TriColorLed(); ledInSig3 = new DisplayControls.TriColorLed(); ledInSig4 = new DisplayControls.TriColorLed(); ledInSig5 = new DisplayControls.TriColorLed(); ledInSig6 = new DisplayControls.TriColorLed(); ledInSig7 = new DisplayControls.TriColorLed(); ledInSig8 = new DisplayControls.TriColorLed();
			ledOutSig1 = new DisplayControls.TriColorLed(); ledOutSig2 = new DisplayControls.TriColorLed(); ledOutSig3 = new DisplayControls.TriColorLed(); ledOutSig4 = new DisplayControls.TriColorLed(); ledOutSig5 = new DisplayControls.TriColorLed(); ledOutSig6 = new DisplayControls.TriColorLed(); ledOutSig7 = new DisplayControls.TriColorLed(); ledOutSig8 = new DisplayControls.TriColorLed();
			lblPTTCh1 = new Label(); lblPTTCh2 = new Label(); lblPTTCh3 = new Label(); lblPTTCh4 = new Label(); lblPTTCh5 = new Label(); lblPTTCh6 = new Label(); lblPTTCh7 = new Label(); lblPTTCh8 = new Label();
			commentTextBox1 = new RichTextBox(); commentTextBox2 = new RichTextBox(); commentTextBox3 = new RichTextBox(); commentTextBox4 = new RichTextBox(); commentTextBox5 = new RichTextBox(); commentTextBox6 = new RichTextBox(); commentTextBox7 = new RichTextBox(); commentTextBox8 = new RichTextBox();
			pnlMixer1 = new DSPControls.DSPpanel(); pnlMixer2 = new DSPControls.DSPpanel(); pnlMixer3 = new DSPControls.DSPpanel(); pnlMixer4 = new DSPControls.DSPpanel(); pnlMixer5 = new DSPControls.DSPpanel(); pnlMixer6 = new DSPControls.DSPpanel(); pnlMixer7 = new DSPControls.DSPpanel(); pnlMixer8 = new DSPControls.DSPpanel();
			txtUsagePercent1 = new TextBox(); txtUsagePercent2 = new TextBox(); txtUsagePercent3 = new TextBox(); txtUsagePercent4 = new TextBox();
			txtUsageCount1 = new TextBox(); txtUsageCount2 = new TextBox(); txtUsageCount3 = new TextBox(); txtUsageCount4 = new TextBox();
			ledAES3 = new DisplayControls.TriColorLed(); ledWC = new DisplayControls.TriColorLed(); ledNet = new DisplayControls.TriColorLed(); ledInt = new DisplayControls.TriColorLed(); led48 = new DisplayControls.TriColorLed(); led96 = new DisplayControls.TriColorLed();
			pnlInCh0Blk0 = new DSPControls.DSPpanel(); pnlInCh0Blk1 = new DSPControls.DSPpanel(); pnlInCh0Blk2 = new DSPControls.DSPpanel(); pnlInCh0Blk3 = new DSPControls.DSPpanel(); pnlInCh0Blk4 = new DSPControls.DSPpanel(); pnlInCh0Blk5 = new DSPControls.DSPpanel(); pnlInCh0Blk6 = new DSPControls.DSPpanel(); pnlInCh0Blk7 = new DSPControls.DSPpanel(); pnlInCh0Blk8 = new DSPControls.DSPpanel(); pnlInCh0Blk9 = new DSPControls.DSPpanel(); pnlInCh0Blk10 = new DSPControls.DSPpanel(); pnlInCh0Blk11 = new DSPControls.DSPpanel();
			pnlInCh1Blk0 = new DSPControls.DSPpanel(); pnlInCh1Blk1 = new DSPControls.DSPpanel(); pnlInCh1Blk2 = new DSPControls.DSPpanel(); pnlInCh1Blk3 = new DSPControls.DSPpanel(); pnlInCh1Blk4 = new DSPControls.DSPpanel(); pnlInCh1Blk5 = new DSPControls.DSPpanel(); pnlInCh1Blk6 = new DSPControls.DSPpanel(); pnlInCh1Blk7 = new DSPControls.DSPpanel(); pnlInCh1Blk8 = new DSPControls.DSPpanel(); pnlInCh1Blk9 = new DSPControls.DSPpanel(); pnlInCh1Blk10 = new DSPControls.DSPpanel(); pnlInCh1Blk11 = new DSPControls.DSPpanel();
			pnlInCh2Blk0 = new DSPControls.DSPpanel(); pnlInCh2Blk1 = new DSPControls.DSPpanel(); pnlInCh2Blk2 = new DSPControls.DSPpanel(); pnlInCh2Blk3 = new DSPControls.DSPpanel(); pnlInCh2Blk4 = new DSPControls.DSPpanel(); pnlInCh2Blk5 = new DSPControls.DSPpanel(); pnlInCh2Blk6 = new DSPControls.DSPpanel(); pnlInCh2Blk7 = new DSPControls.DSPpanel(); pnlInCh2Blk8 = new DSPControls.DSPpanel(); pnlInCh2Blk9 = new DSPControls.DSPpanel(); pnlInCh2Blk10 = new DSPControls.DSPpanel(); pnlInCh2Blk11 = new DSPControls.DSPpanel();
			pnlInCh3Blk0 = new DSPControls.DSPpanel(); pnlInCh3Blk1 = new DSPControls.DSPpanel(); pnlInCh3Blk2 = new DSPControls.DSPpanel(); pnlInCh3Blk3 = new DSPControls.DSPpanel(); pnlInCh3Blk4 = new DSPControls.DSPpanel(); pnlInCh3Blk5 = new DSPControls.DSPpanel(); pnlInCh3Blk6 = new DSPControls.DSPpanel(); pnlInCh3Blk7 = new DSPControls.DSPpanel(); pnlInCh3Blk8 = new DSPControls.DSPpanel(); pnlInCh3Blk9 = new DSPControls.DSPpanel(); pnlInCh3Blk10 = new DSPControls.DSPpanel(); pnlInCh3Blk11 = new DSPControls.DSPpanel();
			pnlInCh4Blk0 = new DSPControls.DSPpanel(); pnlInCh4Blk1 = new DSPControls.DSPpanel(); pnlInCh4Blk2 = new DSPControls.DSPpanel(); pnlInCh4Blk3 = new DSPControls.DSPpanel(); pnlInCh4Blk4 = new DSPControls.DSPpanel(); pnlInCh4Blk5 = new DSPControls.DSPpanel(); pnlInCh4Blk6 = new DSPControls.DSPpanel(); pnlInCh4Blk7 = new DSPControls.DSPpanel(); pnlInCh4Blk8 = new DSPControls.DSPpanel(); pnlInCh4Blk9 = new DSPControls.DSPpanel(); pnlInCh4Blk10 = new DSPControls.DSPpanel(); pnlInCh4Blk11 = new DSPControls.DSPpanel();
			pnlInCh5Blk0 = new DSPControls.DSPpanel(); pnlInCh5Blk1 = new DSPControls.DSPpanel(); pnlInCh5Blk2 = new DSPControls.DSPpanel(); pnlInCh5Blk3 = new DSPControls.DSPpanel(); pnlInCh5Blk4 = new DSPControls.DSPpanel(); pnlInCh5Blk5 = new DSPControls.DSPpanel(); pnlInCh5Blk6 = new DSPControls.DSPpanel(); pnlInCh5Blk7 = new DSPControls.DSPpanel(); pnlInCh5Blk8 = new DSPControls.DSPpanel(); pnlInCh5Blk9 = new DSPControls.DSPpanel(); pnlInCh5Blk10 = new DSPControls.DSPpanel(); pnlInCh5Blk11 = new DSPControls.DSPpanel();
			pnlInCh6Blk0 = new DSPControls.DSPpanel(); pnlInCh6Blk1 = new DSPControls.DSPpanel(); pnlInCh6Blk2 = new DSPControls.DSPpanel(); pnlInCh6Blk3 = new DSPControls.DSPpanel(); pnlInCh6Blk4 = new DSPControls.DSPpanel(); pnlInCh6Blk5 = new DSPControls.DSPpanel(); pnlInCh6Blk6 = new DSPControls.DSPpanel(); pnlInCh6Blk7 = new DSPControls.DSPpanel(); pnlInCh6Blk8 = new DSPControls.DSPpanel(); pnlInCh6Blk9 = new DSPControls.DSPpanel(); pnlInCh6Blk10 = new DSPControls.DSPpanel(); pnlInCh6Blk11 = new DSPControls.DSPpanel();
			pnlInCh7Blk0 = new DSPControls.DSPpanel(); pnlInCh7Blk1 = new DSPControls.DSPpanel(); pnlInCh7Blk2 = new DSPControls.DSPpanel(); pnlInCh7Blk3 = new DSPControls.DSPpanel(); pnlInCh7Blk4 = new DSPControls.DSPpanel(); pnlInCh7Blk5 = new DSPControls.DSPpanel(); pnlInCh7Blk6 = new DSPControls.DSPpanel(); pnlInCh7Blk7 = new DSPControls.DSPpanel(); pnlInCh7Blk8 = new DSPControls.DSPpanel(); pnlInCh7Blk9 = new DSPControls.DSPpanel(); pnlInCh7Blk10 = new DSPControls.DSPpanel(); pnlInCh7Blk11 = new DSPControls.DSPpanel();
			pnlOutCh0Blk0 = new DSPControls.DSPpanel(); pnlOutCh0Blk1 = new DSPControls.DSPpanel(); pnlOutCh0Blk2 = new DSPControls.DSPpanel(); pnlOutCh0Blk3 = new DSPControls.DSPpanel(); pnlOutCh0Blk4 = new DSPControls.DSPpanel(); pnlOutCh0Blk5 = new DSPControls.DSPpanel(); pnlOutCh0Blk6 = new DSPControls.DSPpanel(); pnlOutCh0Blk7 = new DSPControls.DSPpanel(); pnlOutCh0Blk8 = new DSPControls.DSPpanel(); pnlOutCh0Blk9 = new DSPControls.DSPpanel(); pnlOutCh0Blk10 = new DSPControls.DSPpanel();
			pnlOutCh1Blk0 = new DSPControls.DSPpanel(); pnlOutCh1Blk1 = new DSPControls.DSPpanel(); pnlOutCh1Blk2 = new DSPControls.DSPpanel(); pnlOutCh1Blk3 = new DSPControls.DSPpanel(); pnlOutCh1Blk4 = new DSPControls.DSPpanel(); pnlOutCh1Blk5 = new DSPControls.DSPpanel(); pnlOutCh1Blk6 = new DSPControls.DSPpanel(); pnlOutCh1Blk7 = new DSPControls.DSPpanel(); pnlOutCh1Blk8 = new DSPControls.DSPpanel(); pnlOutCh1Blk9 = new DSPControls.DSPpanel(); pnlOutCh1Blk10 = new DSPControls.DSPpanel();
			pnlOutCh2Blk0 = new DSPControls.DSPpanel(); pnlOutCh2Blk1 = new DSPControls.DSPpanel(); pnlOutCh2Blk2 = new DSPControls.DSPpanel(); pnlOutCh2Blk3 = new DSPControls.DSPpanel(); pnlOutCh2Blk4 = new DSPControls.DSPpanel(); pnlOutCh2Blk5 = new DSPControls.DSPpanel(); pnlOutCh2Blk6 = new DSPControls.DSPpanel(); pnlOutCh2Blk7 = new DSPControls.DSPpanel(); pnlOutCh2Blk8 = new DSPControls.DSPpanel(); pnlOutCh2Blk9 = new DSPControls.DSPpanel(); pnlOutCh2Blk10 = new DSPControls.DSPpanel();
			pnlOutCh3Blk0 = new DSPControls.DSPpanel(); pnlOutCh3Blk1 = new DSPControls.DSPpanel(); pnlOutCh3Blk2 = new DSPControls.DSPpanel(); pnlOutCh3Blk3 = new DSPControls.DSPpanel(); pnlOutCh3Blk4 = new DSPControls.DSPpanel(); pnlOutCh3Blk5 = new DSPControls.DSPpanel(); pnlOutCh3Blk6 = new DSPControls.DSPpanel(); pnlOutCh3Blk7 = new DSPControls.DSPpanel(); pnlOutCh3Blk8 = new DSPControls.DSPpanel(); pnlOutCh3Blk9 = new DSPControls.DSPpanel(); pnlOutCh3Blk10 = new DSPControls.DSPpanel();
			pnlOutCh4Blk0 = new DSPControls.DSPpanel(); pnlOutCh4Blk1 = new DSPControls.DSPpanel(); pnlOutCh4Blk2 = new DSPControls.DSPpanel(); pnlOutCh4Blk3 = new DSPControls.DSPpanel(); pnlOutCh4Blk4 = new DSPControls.DSPpanel(); pnlOutCh4Blk5 = new DSPControls.DSPpanel(); pnlOutCh4Blk6 = new DSPControls.DSPpanel(); pnlOutCh4Blk7 = new DSPControls.DSPpanel(); pnlOutCh4Blk8 = new DSPControls.DSPpanel(); pnlOutCh4Blk9 = new DSPControls.DSPpanel(); pnlOutCh4Blk10 = new DSPControls.DSPpanel();
			pnlOutCh5Blk0 = new DSPControls.DSPpanel(); pnlOutCh5Blk1 = new DSPControls.DSPpanel(); pnlOutCh5Blk2 = new DSPControls.DSPpanel(); pnlOutCh5Blk3 = new DSPControls.DSPpanel(); pnlOutCh5Blk4 = new DSPControls.DSPpanel(); pnlOutCh5Blk5 = new DSPControls.DSPpanel(); pnlOutCh5Blk6 = new DSPControls.DSPpanel(); pnlOutCh5Blk7 = new DSPControls.DSPpanel(); pnlOutCh5Blk8 = new DSPControls.DSPpanel(); pnlOutCh5Blk9 = new DSPControls.DSPpanel(); pnlOutCh5Blk10 = new DSPControls.DSPpanel();
			pnlOutCh6Blk0 = new DSPControls.DSPpanel(); pnlOutCh6Blk1 = new DSPControls.DSPpanel(); pnlOutCh6Blk2 = new DSPControls.DSPpanel(); pnlOutCh6Blk3 = new DSPControls.DSPpanel(); pnlOutCh6Blk4 = new DSPControls.DSPpanel(); pnlOutCh6Blk5 = new DSPControls.DSPpanel(); pnlOutCh6Blk6 = new DSPControls.DSPpanel(); pnlOutCh6Blk7 = new DSPControls.DSPpanel(); pnlOutCh6Blk8 = new DSPControls.DSPpanel(); pnlOutCh6Blk9 = new DSPControls.DSPpanel(); pnlOutCh6Blk10 = new DSPControls.DSPpanel();
			pnlOutCh7Blk0 = new DSPControls.DSPpanel(); pnlOutCh7Blk1 = new DSPControls.DSPpanel(); pnlOutCh7Blk2 = new DSPControls.DSPpanel(); pnlOutCh7Blk3 = new DSPControls.DSPpanel(); pnlOutCh7Blk4 = new DSPControls.DSPpanel(); pnlOutCh7Blk5 = new DSPControls.DSPpanel(); pnlOutCh7Blk6 = new DSPControls.DSPpanel(); pnlOutCh7Blk7 = new DSPControls.DSPpanel(); pnlOutCh7Blk8 = new DSPControls.DSPpanel(); pnlOutCh7Blk9 = new DSPControls.DSPpanel(); pnlOutCh7Blk10 = new DSPControls.DSPpanel();
			var bIn = new Button[] { btnIn1, btnIn2, btnIn3, btnIn4, btnIn5, btnIn6, btnIn7, btnIn8 };
			var bOut = new Button[] { btnOut1, btnOut2, btnOut3, btnOut4, btnOut5, btnOut6, btnOut7, btnOut8 };
			var tIn = new TextBox[] { txtInput0, txtInput1, txtInput2, txtInput3, txtInput4, txtInput5, txtInput6, txtInput7 };
			var tOut = new TextBox[] { txtOutput0, txtOutput1, txtOutput2, txtOutput3, txtOutput4, txtOutput5, txtOutput6, txtOutput7 };
			var mIn = new CheckBox[] { ckMuteIn0, ckMuteIn1, ckMuteIn2, ckMuteIn3, ckMuteIn4, ckMuteIn5, ckMuteIn6, ckMuteIn7 };
			var mOut = new CheckBox[] { ckMuteOut0, ckMuteOut1, ckMuteOut2, ckMuteOut3, ckMuteOut4, ckMuteOut5, ckMuteOut6, ckMuteOut7 };
			var lIn = new DisplayControls.TriColorLed[] { ledInSig1, ledInSig2, ledInSig3, ledInSig4, ledInSig5, ledInSig6, ledInSig7, ledInSig8 };
			var lOut = new DisplayControls.TriColorLed[] { ledOutSig1, ledOutSig2, ledOutSig3, ledOutSig4, ledOutSig5, ledOutSig6, ledOutSig7, ledOutSig8 };
			var ptt = new Label[] { lblPTTCh1, lblPTTCh2, lblPTTCh3, lblPTTCh4, lblPTTCh5, lblPTTCh6, lblPTTCh7, lblPTTCh8 };
			var cmt = new RichTextBox[] { commentTextBox1, commentTextBox2, commentTextBox3, commentTextBox4, commentTextBox5, commentTextBox6, commentTextBox7, commentTextBox8 };
			var pMix = new DSPControls.DSPpanel[] { pnlMixer1, pnlMixer2, pnlMixer3, pnlMixer4, pnlMixer5, pnlMixer6, pnlMixer7, pnlMixer8 };
			var pIn = new DSPControls.DSPpanel[][] {
				new DSPControls.DSPpanel[] { pnlInCh0Blk0, pnlInCh0Blk1, pnlInCh0Blk2, pnlInCh0Blk3, pnlInCh0Blk4, pnlInCh0Blk5, pnlInCh0Blk6, pnlInCh0Blk7, pnlInCh0Blk8, pnlInCh0Blk9, pnlInCh0Blk10, pnlInCh0Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh1Blk0, pnlInCh1Blk1, pnlInCh1Blk2, pnlInCh1Blk3, pnlInCh1Blk4, pnlInCh1Blk5, pnlInCh1Blk6, pnlInCh1Blk7, pnlInCh1Blk8, pnlInCh1Blk9, pnlInCh1Blk10, pnlInCh1Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh2Blk0, pnlInCh2Blk1, pnlInCh2Blk2, pnlInCh2Blk3, pnlInCh2Blk4, pnlInCh2Blk5, pnlInCh2Blk6, pnlInCh2Blk7, pnlInCh2Blk8, pnlInCh2Blk9, pnlInCh2Blk10, pnlInCh2Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh3Blk0, pnlInCh3Blk1, pnlInCh3Blk2, pnlInCh3Blk3, pnlInCh3Blk4, pnlInCh3Blk5, pnlInCh3Blk6, pnlInCh3Blk7, pnlInCh3Blk8, pnlInCh3Blk9, pnlInCh3Blk10, pnlInCh3Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh4Blk0, pnlInCh4Blk1, pnlInCh4Blk2, pnlInCh4Blk3, pnlInCh4Blk4, pnlInCh4Blk5, pnlInCh4Blk6, pnlInCh4Blk7, pnlInCh4Blk8, pnlInCh4Blk9, pnlInCh4Blk10, pnlInCh4Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh5Blk0, pnlInCh5Blk1, pnlInCh5Blk2, pnlInCh5Blk3, pnlInCh5Blk4, pnlInCh5Blk5, pnlInCh5Blk6, pnlInCh5Blk7, pnlInCh5Blk8, pnlInCh5Blk9, pnlInCh5Blk10, pnlInCh5Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh6Blk0, pnlInCh6Blk1, pnlInCh6Blk2, pnlInCh6Blk3, pnlInCh6Blk4, pnlInCh6Blk5, pnlInCh6Blk6, pnlInCh6Blk7, pnlInCh6Blk8, pnlInCh6Blk9, pnlInCh6Blk10, pnlInCh6Blk11 },
				new DSPControls.DSPpanel[] { pnlInCh7Blk0, pnlInCh7Blk1, pnlInCh7Blk2, pnlInCh7Blk3, pnlInCh7Blk4, pnlInCh7Blk5, pnlInCh7Blk6, pnlInCh7Blk7, pnlInCh7Blk8, pnlInCh7Blk9, pnlInCh7Blk10, pnlInCh7Blk11 },
			};
			var pOut = new DSPControls.DSPpanel[][] {
				new DSPControls.DSPpanel[] { pnlOutCh0Blk0, pnlOutCh0Blk1, pnlOutCh0Blk2, pnlOutCh0Blk3, pnlOutCh0Blk4, pnlOutCh0Blk5, pnlOutCh0Blk6, pnlOutCh0Blk7, pnlOutCh0Blk8, pnlOutCh0Blk9, pnlOutCh0Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh1Blk0, pnlOutCh1Blk1, pnlOutCh1Blk2, pnlOutCh1Blk3, pnlOutCh1Blk4, pnlOutCh1Blk5, pnlOutCh1Blk6, pnlOutCh1Blk7, pnlOutCh1Blk8, pnlOutCh1Blk9, pnlOutCh1Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh2Blk0, pnlOutCh2Blk1, pnlOutCh2Blk2, pnlOutCh2Blk3, pnlOutCh2Blk4, pnlOutCh2Blk5, pnlOutCh2Blk6, pnlOutCh2Blk7, pnlOutCh2Blk8, pnlOutCh2Blk9, pnlOutCh2Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh3Blk0, pnlOutCh3Blk1, pnlOutCh3Blk2, pnlOutCh3Blk3, pnlOutCh3Blk4, pnlOutCh3Blk5, pnlOutCh3Blk6, pnlOutCh3Blk7, pnlOutCh3Blk8, pnlOutCh3Blk9, pnlOutCh3Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh4Blk0, pnlOutCh4Blk1, pnlOutCh4Blk2, pnlOutCh4Blk3, pnlOutCh4Blk4, pnlOutCh4Blk5, pnlOutCh4Blk6, pnlOutCh4Blk7, pnlOutCh4Blk8, pnlOutCh4Blk9, pnlOutCh4Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh5Blk0, pnlOutCh5Blk1, pnlOutCh5Blk2, pnlOutCh5Blk3, pnlOutCh5Blk4, pnlOutCh5Blk5, pnlOutCh5Blk6, pnlOutCh5Blk7, pnlOutCh5Blk8, pnlOutCh5Blk9, pnlOutCh5Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh6Blk0, pnlOutCh6Blk1, pnlOutCh6Blk2, pnlOutCh6Blk3, pnlOutCh6Blk4, pnlOutCh6Blk5, pnlOutCh6Blk6, pnlOutCh6Blk7, pnlOutCh6Blk8, pnlOutCh6Blk9, pnlOutCh6Blk10 },
				new DSPControls.DSPpanel[] { pnlOutCh7Blk0, pnlOutCh7Blk1, pnlOutCh7Blk2, pnlOutCh7Blk3, pnlOutCh7Blk4, pnlOutCh7Blk5, pnlOutCh7Blk6, pnlOutCh7Blk7, pnlOutCh7Blk8, pnlOutCh7Blk9, pnlOutCh7Blk10 },
			};
			var leaveIn = new System.EventHandler[] { txtIn0_Leave, txtIn1_Leave, txtInput2_Leave, txtInput3_Leave, txtInput4_Leave, txtInput5_Leave, txtInput6_Leave, txtInput7_Leave };
			var leaveOut = new System.EventHandler[] { txtOutput0_Leave, txtOutput1_Leave, txtOutput2_Leave, txtOutput3_Leave, txtOutput4_Leave, txtOutput5_Leave, txtOutput6_Leave, txtOutput7_Leave };
			var keyIn = new KeyEventHandler[] { txtIn0_keyDown, txtIn1_keyDown, txtInput2_KeyDown, txtInput3_KeyDown, txtInput4_KeyDown, txtInput5_KeyDown, txtInput6_KeyDown, txtInput7_KeyDown };
			var keyOut = new KeyEventHandler[] { txtOutput0_KeyDown, txtOutput1_KeyDown, txtOutput2_KeyDown, txtOutput3_KeyDown, txtOutput4_KeyDown, txtOutput5_KeyDown, txtOutput6_KeyDown, txtOutput7_KeyDown };
			var upIn = new MouseEventHandler[] { btnIn1_MouseUp, btnIn2_MouseUp, btnIn3_MouseUp, btnIn4_MouseUp, btnIn5_MouseUp, btnIn6_MouseUp, btnIn7_MouseUp, btnIn8_MouseUp };
			var upOut = new MouseEventHandler[] { btnOut1_MouseUp, btnOut2_MouseUp, btnOut3_MouseUp, btnOut4_MouseUp, btnOut5_MouseUp, btnOut6_MouseUp, btnOut7_MouseUp, btnOut8_MouseUp };
			for (int i = 0; i < 8; i++)
			{
				int ch = i;
				int y = 30 + i * 32 + (i / 4) * 10;
				place(bIn[i], 10, y, 28, 26, (i + 1).ToString());
				place(tIn[i], 40, y + 2, 90, 22, "");
				place(mIn[i], 134, y + 3, 20, 20, "");
				place(lIn[i], 156, y + 4, 17, 17, "");
				place(ptt[i], 176, y + 6, 30, 16, "PTT");
				ptt[i].Visible = false;
				for (int b = 0; b < 12; b++)
					place(pIn[i][b], 210 + b * 34, y, 32, 26, "");
				place(pMix[i], 728, y, 32, 26, "");
				pMix[i].MixerPanel = true;
				for (int b = 0; b < 11; b++)
					place(pOut[i][b], 762 + b * 34, y, 32, 26, "");
				place(lOut[i], 1140, y + 4, 17, 17, "");
				place(mOut[i], 1160, y + 3, 20, 20, "");
				place(tOut[i], 1182, y + 2, 90, 22, "");
				place(bOut[i], 1276, y, 28, 26, (i + 1).ToString());
				place(cmt[i], 1308, y, 150, 26, "");
				cmt[i].Tag = i.ToString();
				cmt[i].LostFocus += onChannelComment_LostFocus;
				tIn[i].Leave += leaveIn[i];
				tIn[i].KeyDown += keyIn[i];
				tOut[i].Leave += leaveOut[i];
				tOut[i].KeyDown += keyOut[i];
				bIn[i].MouseUp += upIn[i];
				bOut[i].MouseUp += upOut[i];
				mIn[i].CheckedChanged += (s, e) => onMuteCheckedChanged(s, e, true, ch);
				mOut[i].CheckedChanged += (s, e) => onMuteCheckedChanged(s, e, false, ch);
			}
			place(audioMatrix1, 624, 20, 100, 300, "");
			audioMatrix1.Name = "audioMatrix1";
			audioMatrix1.connectionChanged += audioMatrix1_connectionChanged;
			var usage = new[] { txtUsagePercent1, txtUsagePercent2, txtUsagePercent3, txtUsagePercent4 };
			var count = new[] { txtUsageCount1, txtUsageCount2, txtUsageCount3, txtUsageCount4 };
			for (int k = 0; k < 4; k++)
			{
				place(usage[k], 90 + k * 200, 330, 50, 22, "");
				place(count[k], 145 + k * 200, 330, 50, 22, "");
				usage[k].ReadOnly = count[k].ReadOnly = true;
			}
			place(ledAES3, 14, 390, 17, 17, "");
			place(ledWC, 14, 410, 17, 17, "");
			place(ledNet, 14, 430, 17, 17, "");
			place(ledInt, 14, 450, 17, 17, "");
			place(led48, 160, 390, 17, 17, "");
			place(led96, 160, 410, 17, 17, "");
			AutoScrollMinSize = new Size(1470, 480);
			Name = "NERackmountControlSurface";
			ResumeLayout(false);
		}

		private void place(Control c, int x, int y, int w, int h, string text)
		{
			c.SetBounds(x, y, w, h);
			if (text.Length > 0) c.Text = text;
			Controls.Add(c);
		}
	}
}
