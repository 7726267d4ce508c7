using System.Drawing;
using System.Windows.Forms;
using PrineLix.DSPControls;
using PrineLix.DisplayControls;

namespace PrineLix.NE2424M
{
    public sealed partial class NE2424MControlSurface
    {
        /// <summary>
        /// Plain code layout of the declared controls: 20 input rows on the left (select button, name,
        /// mute, signal light, nine block panels), the mixer matrix in the middle, and 20 output rows on
        /// the right (mixer panel, seven block panels, signal light, mute, name, select button). Rows
        /// line up with the matrix end points: 35 pixels apart, 8 more between groups of four; the
        /// matrix sits where the signal-generator layout code expects it (right edge at 553).
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            audioMatrix1 = new audioMatrix();
            btnIn1 = new Button(); btnIn2 = new Button(); btnIn3 = new Button(); btnIn4 = new Button(); btnIn5 = new Button(); btnIn6 = new Button(); btnIn7 = new Button(); btnIn8 = new Button(); btnIn9 = new Button(); btnIn10 = new Button();
            btnIn11 = new Button(); btnIn12 = new Button(); btnIn13 = new Button(); btnIn14 = new Button(); btnIn15 = new Button(); btnIn16 = new Button(); btnIn17 = new Button(); btnIn18 = new Button(); btnIn19 = new Button(); btnIn20 = new Button();
            btnOut1 = new Button(); btnOut2 = new Button(); btnOut3 = new Button(); btnOut4 = new Button(); btnOut5 = new Button(); btnOut6 = new Button(); btnOut7 = new Button(); btnOut8 = new Button(); btnOut9 = new Button(); btnOut10 = new Button();
            btnOut11 = new Button(); btnOut12 = new Button(); btnOut13 = new Button(); btnOut14 = new Button(); btnOut15 = new Button(); btnOut16 = new Button(); btnOut17 = new Button(); btnOut18 = new Button(); btnOut19 = new Button(); btnOut20 = new Button();
            txtInput1 = new TextBox(); txtInput2 = new TextBox(); txtInput3 = new TextBox(); txtInput4 = new TextBox(); txtInput5 = new TextBox(); txtInput6 = new TextBox(); txtInput7 = new TextBox(); txtInput8 = new TextBox(); txtInput9 = new TextBox(); txtInput10 = new TextBox();
            txtInput11 = new TextBox(); txtInput12 = new TextBox(); txtInput13 = new TextBox(); txtInput14 = new TextBox(); txtInput15 = new TextBox(); txtInput16 = new TextBox(); txtInput17 = new TextBox(); txtInput18 = new TextBox(); txtInput19 = new TextBox(); txtInput20 = new TextBox();
            txtOutput1 = new TextBox(); txtOutput2 = new TextBox(); txtOutput3 = new TextBox(); txtOutput4 = new TextBox(); txtOutput5 = new TextBox(); txtOutput6 = new TextBox(); txtOutput7 = new TextBox(); txtOutput8 = new TextBox(); txtOutput9 = new TextBox(); txtOutput10 = new TextBox();
            txtOutput11 = new TextBox(); txtOutput12 = new TextBox(); txtOutput13 = new TextBox(); txtOutput14 = new TextBox(); txtOutput15 = new TextBox(); txtOutput16 = new TextBox(); txtOutput17 = new TextBox(); txtOutput18 = new TextBox(); txtOutput19 = new TextBox(); txtOutput20 = new TextBox();
            ckMuteIn1 = new CheckBox(); ckMuteIn2 = new CheckBox(); ckMuteIn3 = new CheckBox(); ckMuteIn4 = new CheckBox(); ckMuteIn5 = new CheckBox(); ckMuteIn6 = new CheckBox(); ckMuteIn7 = new CheckBox(); ckMuteIn8 = new CheckBox(); ckMuteIn9 = new CheckBox(); ckMuteIn10 = new CheckBox();
            ckMuteIn11 = new CheckBox(); ckMuteIn12 = new CheckBox(); ckMuteIn13 = new CheckBox(); ckMuteIn14 = new CheckBox(); ckMuteIn15 = new CheckBox(); ckMuteIn16 = new CheckBox(); ckMuteIn17 = new CheckBox(); ckMuteIn18 = new CheckBox(); ckMuteIn19 = new CheckBox(); ckMuteIn20 = new CheckBox();
            ckMuteOut1 = new CheckBox(); ckMuteOut2 = new CheckBox(); ckMuteOut3 = new CheckBox(); ckMuteOut4 = new CheckBox(); ckMuteOut5 = new CheckBox(); ckMuteOut6 = new CheckBox(); ckMuteOut7 = new CheckBox(); ckMuteOut8 = new CheckBox(); ckMuteOut9 = new CheckBox(); ckMuteOut10 = new CheckBox();
            ckMuteOut11 = new CheckBox(); ckMuteOut12 = new CheckBox(); ckMuteOut13 = new CheckBox(); ckMuteOut14 = new CheckBox(); ckMuteOut15 = new CheckBox(); ckMuteOut16 = new CheckBox(); ckMuteOut17 = new CheckBox(); ckMuteOut18 = new CheckBox(); ckMuteOut19 = new CheckBox(); ckMuteOut20 = new CheckBox();
            ledInSig1 = new TriColorLed(); ledInSig2 = new TriColorLed(); ledInSig3 = new TriColorLed(); ledInSig4 = new TriColorLed(); ledInSig5 = new TriColorLed(); ledInSig6 = new TriColorLed(); ledInSig7 = new TriColorLed(); ledInSig8 = new TriColorLed(); ledInSig9 = new TriColorLed(); ledInSig10 = new TriColorLed();
            ledInSig11 = new TriColorLed(); ledInSig12 = new TriColorLed(); ledInSig13 = new TriColorLed(); ledInSig14 = new TriColorLed(); ledInSig15 = new TriColorLed(); ledInSig16 = new TriColorLed(); ledInSig17 = new TriColorLed(); ledInSig18 = new TriColorLed(); ledInSig19 = new TriColorLed(); ledInSig20 = new TriColorLed();
            ledOutSig1 = new TriColorLed(); ledOutSig2 = new TriColorLed(); ledOutSig3 = new TriColorLed(); ledOutSig4 = new TriColorLed(); ledOutSig5 = new TriColorLed(); ledOutSig6 = new TriColorLed(); ledOutSig7 = new TriColorLed(); ledOutSig8 = new TriColorLed(); ledOutSig9 = new TriColorLed(); ledOutSig10 = new TriColorLed();
            ledOutSig11 = new TriColorLed(); ledOutSig12 = new TriColorLed(); ledOutSig13 = new TriColorLed(); ledOutSig14 = new TriColorLed(); ledOutSig15 = new TriColorLed(); ledOutSig16 = new TriColorLed(); ledOutSig17 = new TriColorLed(); ledOutSig18 = new TriColorLed(); ledOutSig19 = new TriColorLed(); ledOutSig20 = new TriColorLed();
            pnlMixer1 = new DSPpanel(); pnlMixer2 = new DSPpanel(); pnlMixer3 = new DSPpanel(); pnlMixer4 = new DSPpanel(); pnlMixer5 = new DSPpanel(); pnlMixer6 = new DSPpanel(); pnlMixer7 = new DSPpanel(); pnlMixer8 = new DSPpanel(); pnlMixer9 = new DSPpanel(); pnlMixer10 = new DSPpanel();
            pnlMixer11 = new DSPpanel(); pnlMixer12 = new DSPpanel(); pnlMixer13 = new DSPpanel(); pnlMixer14 = new DSPpanel(); pnlMixer15 = new DSPpanel(); pnlMixer16 = new DSPpanel(); pnlMixer17 = new DSPpanel(); pnlMixer18 = new DSPpanel(); pnlMixer19 = new DSPpanel(); pnlMixer20 = new DSPpanel();
            pnlInCh0Blk0 = new DSPpanel(); pnlInCh0Blk1 = new DSPpanel(); pnlInCh0Blk2 = new DSPpanel(); pnlInCh0Blk3 = new DSPpanel(); pnlInCh0Blk4 = new DSPpanel(); pnlInCh0Blk5 = new DSPpanel(); pnlInCh0Blk6 = new DSPpanel(); pnlInCh0Blk7 = new DSPpanel(); pnlInCh0Blk8 = new DSPpanel();
            pnlInCh1Blk0 = new DSPpanel(); pnlInCh1Blk1 = new DSPpanel(); pnlInCh1Blk2 = new DSPpanel(); pnlInCh1Blk3 = new DSPpanel(); pnlInCh1Blk4 = new DSPpanel(); pnlInCh1Blk5 = new DSPpanel(); pnlInCh1Blk6 = new DSPpanel(); pnlInCh1Blk7 = new DSPpanel(); pnlInCh1Blk8 = new DSPpanel();
            pnlInCh2Blk0 = new DSPpanel(); pnlInCh2Blk1 = new DSPpanel(); pnlInCh2Blk2 = new DSPpanel(); pnlInCh2Blk3 = new DSPpanel(); pnlInCh2Blk4 = new DSPpanel(); pnlInCh2Blk5 = new DSPpanel(); pnlInCh2Blk6 = new DSPpanel(); pnlInCh2Blk7 = new DSPpanel(); pnlInCh2Blk8 = new DSPpanel();
            pnlInCh3Blk0 = new DSPpanel(); pnlInCh3Blk1 = new DSPpanel(); pnlInCh3Blk2 = new DSPpanel(); pnlInCh3Blk3 = new DSPpanel(); pnlInCh3Blk4 = new DSPpanel(); pnlInCh3Blk5 = new DSPpanel(); pnlInCh3Blk6 = new DSPpanel(); pnlInCh3Blk7 = new DSPpanel(); pnlInCh3Blk8 = new DSPpanel();
            pnlInCh4Blk0 = new DSPpanel(); pnlInCh4Blk1 = new DSPpanel(); pnlInCh4Blk2 = new DSPpanel(); pnlInCh4Blk3 = new DSPpanel(); pnlInCh4Blk4 = new DSPpanel(); pnlInCh4Blk5 = new DSPpanel(); pnlInCh4Blk6 = new DSPpanel(); pnlInCh4Blk7 = new DSPpanel(); pnlInCh4Blk8 = new DSPpanel();
            pnlInCh5Blk0 = new DSPpanel(); pnlInCh5Blk1 = new DSPpanel(); pnlInCh5Blk2 = new DSPpanel(); pnlInCh5Blk3 = new DSPpanel(); pnlInCh5Blk4 = new DSPpanel(); pnlInCh5Blk5 = new DSPpanel(); pnlInCh5Blk6 = new DSPpanel(); pnlInCh5Blk7 = new DSPpanel(); pnlInCh5Blk8 = new DSPpanel();
            pnlInCh6Blk0 = new DSPpanel(); pnlInCh6Blk1 = new DSPpanel(); pnlInCh6Blk2 = new DSPpanel(); pnlInCh6Blk3 = new DSPpanel(); pnlInCh6Blk4 = new DSPpanel(); pnlInCh6Blk5 = new DSPpanel(); pnlInCh6Blk6 = new DSPpanel(); pnlInCh6Blk7 = new DSPpanel(); pnlInCh6Blk8 = new DSPpanel();
            pnlInCh7Blk0 = new DSPpanel(); pnlInCh7Blk1 = new DSPpanel(); pnlInCh7Blk2 = new DSPpanel(); pnlInCh7Blk3 = new DSPpanel(); pnlInCh7Blk4 = new DSPpanel(); pnlInCh7Blk5 = new DSPpanel(); pnlInCh7Blk6 = new DSPpanel(); pnlInCh7Blk7 = new DSPpanel(); pnlInCh7Blk8 = new DSPpanel();
            pnlInCh8Blk0 = new DSPpanel(); pnlInCh8Blk1 = new DSPpanel(); pnlInCh8Blk2 = new DSPpanel(); pnlInCh8Blk3 = new DSPpanel(); pnlInCh8Blk4 = new DSPpanel(); pnlInCh8Blk5 = new DSPpanel(); pnlInCh8Blk6 = new DSPpanel(); pnlInCh8Blk7 = new DSPpanel(); pnlInCh8Blk8 = new DSPpanel();
            pnlInCh9Blk0 = new DSPpanel(); pnlInCh9Blk1 = new DSPpanel(); pnlInCh9Blk2 = new DSPpanel(); pnlInCh9Blk3 = new DSPpanel(); pnlInCh9Blk4 = new DSPpanel(); pnlInCh9Blk5 = new DSPpanel(); pnlInCh9Blk6 = new DSPpanel(); pnlInCh9Blk7 = new DSPpanel(); pnlInCh9Blk8 = new DSPpanel();
            pnlInCh10Blk0 = new DSPpanel(); pnlInCh10Blk1 = new DSPpanel(); pnlInCh10Blk2 = new DSPpanel(); pnlInCh10Blk3 = new DSPpanel(); pnlInCh10Blk4 = new DSPpanel(); pnlInCh10Blk5 = new DSPpanel(); pnlInCh10Blk6 = new DSPpanel(); pnlInCh10Blk7 = new DSPpanel(); pnlInCh10Blk8 = new DSPpanel();
            pnlInCh11Blk0 = new DSPpanel(); pnlInCh11Blk1 = new DSPpanel(); pnlInCh11Blk2 = new DSPpanel(); pnlInCh11Blk3 = new DSPpanel(); pnlInCh11Blk4 = new DSPpanel(); pnlInCh11Blk5 = new DSPpanel(); pnlInCh11Blk6 = new DSPpanel(); pnlInCh11Blk7 = new DSPpanel(); pnlInCh11Blk8 = new DSPpanel();
            pnlInCh12Blk0 = new DSPpanel(); pnlInCh12Blk1 = new DSPpanel(); pnlInCh12Blk2 = new DSPpanel(); pnlInCh12Blk3 = new DSPpanel(); pnlInCh12Blk4 = new DSPpanel(); pnlInCh12Blk5 = new DSPpanel(); pnlInCh12Blk6 = new DSPpanel(); pnlInCh12Blk7 = new DSPpanel(); pnlInCh12Blk8 = new DSPpanel();
            pnlInCh13Blk0 = new DSPpanel(); pnlInCh13Blk1 = new DSPpanel(); pnlInCh13Blk2 = new DSPpanel(); pnlInCh13Blk3 = new DSPpanel(); pnlInCh13Blk4 = new DSPpanel(); pnlInCh13Blk5 = new DSPpanel(); pnlInCh13Blk6 = new DSPpanel(); pnlInCh13Blk7 = new DSPpanel(); pnlInCh13Blk8 = new DSPpanel();
            pnlInCh14Blk0 = new DSPpanel(); pnlInCh14Blk1 = new DSPpanel(); pnlInCh14Blk2 = new DSPpanel(); pnlInCh14Blk3 = new DSPpanel(); pnlInCh14Blk4 = new DSPpanel(); pnlInCh14Blk5 = new DSPpanel(); pnlInCh14Blk6 = new DSPpanel(); pnlInCh14Blk7 = new DSPpanel(); pnlInCh14Blk8 = new DSPpanel();
            pnlInCh15Blk0 = new DSPpanel(); pnlInCh15Blk1 = new DSPpanel(); pnlInCh15Blk2 = new DSPpanel(); pnlInCh15Blk3 = new DSPpanel(); pnlInCh15Blk4 = new DSPpanel(); pnlInCh15Blk5 = new DSPpanel(); pnlInCh15Blk6 = new DSPpanel(); pnlInCh15Blk7 = new DSPpanel(); pnlInCh15Blk8 = new DSPpanel();
            pnlInCh16Blk0 = new DSPpanel(); pnlInCh16Blk1 = new DSPpanel(); pnlInCh16Blk2 = new DSPpanel(); pnlInCh16Blk3 = new DSPpanel(); pnlInCh16Blk4 = new DSPpanel(); pnlInCh16Blk5 = new DSPpanel(); pnlInCh16Blk6 = new DSPpanel(); pnlInCh16Blk7 = new DSPpanel(); pnlInCh16Blk8 = new DSPpanel();
            pnlInCh17Blk0 = new DSPpanel(); pnlInCh17Blk1 = new DSPpanel(); pnlInCh17Blk2 = new DSPpanel(); pnlInCh17Blk3 = new DSPpanel(); pnlInCh17Blk4 = new DSPpanel(); pnlInCh17Blk5 = new DSPpanel(); pnlInCh17Blk6 = new DSPpanel(); pnlInCh17Blk7 = new DSPpanel(); pnlInCh17Blk8 = new DSPpanel();
            pnlInCh18Blk0 = new DSPpanel(); pnlInCh18Blk1 = new DSPpanel(); pnlInCh18Blk2 = new DSPpanel(); pnlInCh18Blk3 = new DSPpanel(); pnlInCh18Blk4 = new DSPpanel(); pnlInCh18Blk5 = new DSPpanel(); pnlInCh18Blk6 = new DSPpanel(); pnlInCh18Blk7 = new DSPpanel(); pnlInCh18Blk8 = new DSPpanel();
            pnlInCh19Blk0 = new DSPpanel(); pnlInCh19Blk1 = new DSPpanel(); pnlInCh19Blk2 = new DSPpanel(); pnlInCh19Blk3 = new DSPpanel(); pnlInCh19Blk4 = new DSPpanel(); pnlInCh19Blk5 = new DSPpanel(); pnlInCh19Blk6 = new DSPpanel(); pnlInCh19Blk7 = new DSPpanel(); pnlInCh19Blk8 = new DSPpanel();
            pnlOutCh0Blk0 = new DSPpanel(); pnlOutCh0Blk1 = new DSPpanel(); pnlOutCh0Blk2 = new DSPpanel(); pnlOutCh0Blk3 = new DSPpanel(); pnlOutCh0Blk4 = new DSPpanel(); pnlOutCh0Blk5 = new DSPpanel(); pnlOutCh0Blk6 = new DSPpanel();
            pnlOutCh1Blk0 = new DSPpanel(); pnlOutCh1Blk1 = new DSPpanel(); pnlOutCh1Blk2 = new DSPpanel(); pnlOutCh1Blk3 = new DSPpanel(); pnlOutCh1Blk4 = new DSPpanel(); pnlOutCh1Blk5 = new DSPpanel(); pnlOutCh1Blk6 = new DSPpanel();
            pnlOutCh2Blk0 = new DSPpanel(); pnlOutCh2Blk1 = new DSPpanel(); pnlOutCh2Blk2 = new DSPpanel(); pnlOutCh2Blk3 = new DSPpanel(); pnlOutCh2Blk4 = new DSPpanel(); pnlOutCh2Blk5 = new DSPpanel(); pnlOutCh2Blk6 = new DSPpanel();
            pnlOutCh3Blk0 = new DSPpanel(); pnlOutCh3Blk1 = new DSPpanel(); pnlOutCh3Blk2 = new DSPpanel(); pnlOutCh3Blk3 = new DSPpanel(); pnlOutCh3Blk4 = new DSPpanel(); pnlOutCh3Blk5 = new DSPpanel(); pnlOutCh3Blk6 = new DSPpanel();
            pnlOutCh4Blk0 = new DSPpanel(); pnlOutCh4Blk1 = new DSPpanel(); pnlOutCh4Blk2 = new DSPpanel(); pnlOutCh4Blk3 = new DSPpanel(); pnlOutCh4Blk4 = new DSPpanel(); pnlOutCh4Blk5 = new DSPpanel(); pnlOutCh4Blk6 = new DSPpanel();
            pnlOutCh5Blk0 = new DSPpanel(); pnlOutCh5Blk1 = new DSPpanel(); pnlOutCh5Blk2 = new DSPpanel(); pnlOutCh5Blk3 = new DSPpanel(); pnlOutCh5Blk4 = new DSPpanel(); pnlOutCh5Blk5 = new DSPpanel(); pnlOutCh5Blk6 = new DSPpanel();
            pnlOutCh6Blk0 = new DSPpanel(); pnlOutCh6Blk1 = new DSPpanel(); pnlOutCh6Blk2 = new DSPpanel(); pnlOutCh6Blk3 = new DSPpanel(); pnlOutCh6Blk4 = new DSPpanel(); pnlOutCh6Blk5 = new DSPpanel(); pnlOutCh6Blk6 = new DSPpanel();
            pnlOutCh7Blk0 = new DSPpanel(); pnlOutCh7Blk1 = new DSPpanel(); pnlOutCh7Blk2 = new DSPpanel(); pnlOutCh7Blk3 = new DSPpanel(); pnlOutCh7Blk4 = new DSPpanel(); pnlOutCh7Blk5 = new DSPpanel(); pnlOutCh7Blk6 = new DSPpanel();
            pnlOutCh8Blk0 = new DSPpanel(); pnlOutCh8Blk1 = new DSPpanel(); pnlOutCh8Blk2 = new DSPpanel(); pnlOutCh8Blk3 = new DSPpanel(); pnlOutCh8Blk4 = new DSPpanel(); pnlOutCh8Blk5 = new DSPpanel(); pnlOutCh8Blk6 = new DSPpanel();
            pnlOutCh9Blk0 = new DSPpanel(); pnlOutCh9Blk1 = new DSPpanel(); pnlOutCh9Blk2 = new DSPpanel(); pnlOutCh9Blk3 = new DSPpanel(); pnlOutCh9Blk4 = new DSPpanel(); pnlOutCh9Blk5 = new DSPpanel(); pnlOutCh9Blk6 = new DSPpanel();
            pnlOutCh10Blk0 = new DSPpanel(); pnlOutCh10Blk1 = new DSPpanel(); pnlOutCh10Blk2 = new DSPpanel(); pnlOutCh10Blk3 = new DSPpanel(); pnlOutCh10Blk4 = new DSPpanel(); pnlOutCh10Blk5 = new DSPpanel(); pnlOutCh10Blk6 = new DSPpanel();
            pnlOutCh11Blk0 = new DSPpanel(); pnlOutCh11Blk1 = new DSPpanel(); pnlOutCh11Blk2 = new DSPpanel(); pnlOutCh11Blk3 = new DSPpanel(); pnlOutCh11Blk4 = new DSPpanel(); pnlOutCh11Blk5 = new DSPpanel(); pnlOutCh11Blk6 = new DSPpanel();
            pnlOutCh12Blk0 = new DSPpanel(); pnlOutCh12Blk1 = new DSPpanel(); pnlOutCh12Blk2 = new DSPpanel(); pnlOutCh12Blk3 = new DSPpanel(); pnlOutCh12Blk4 = new DSPpanel(); pnlOutCh12Blk5 = new DSPpanel(); pnlOutCh12Blk6 = new DSPpanel();
            pnlOutCh13Blk0 = new DSPpanel(); pnlOutCh13Blk1 = new DSPpanel(); pnlOutCh13Blk2 = new DSPpanel(); pnlOutCh13Blk3 = new DSPpanel(); pnlOutCh13Blk4 = new DSPpanel(); pnlOutCh13Blk5 = new DSPpanel(); pnlOutCh13Blk6 = new DSPpanel();
            pnlOutCh14Blk0 = new DSPpanel(); pnlOutCh14Blk1 = new DSPpanel(); pnlOutCh14Blk2 = new DSPpanel(); pnlOutCh14Blk3 = new DSPpanel(); pnlOutCh14Blk4 = new DSPpanel(); pnlOutCh14Blk5 = new DSPpanel(); pnlOutCh14Blk6 = new DSPpanel();
            pnlOutCh15Blk0 = new DSPpanel(); pnlOutCh15Blk1 = new DSPpanel(); pnlOutCh15Blk2 = new DSPpanel(); pnlOutCh15Blk3 = new DSPpanel(); pnlOutCh15Blk4 = new DSPpanel(); pnlOutCh15Blk5 = new DSPpanel(); pnlOutCh15Blk6 = new DSPpanel();
            pnlOutCh16Blk0 = new DSPpanel(); pnlOutCh16Blk1 = new DSPpanel(); pnlOutCh16Blk2 = new DSPpanel(); pnlOutCh16Blk3 = new DSPpanel(); pnlOutCh16Blk4 = new DSPpanel(); pnlOutCh16Blk5 = new DSPpanel(); pnlOutCh16Blk6 = new DSPpanel();
            pnlOutCh17Blk0 = new DSPpanel(); pnlOutCh17Blk1 = new DSPpanel(); pnlOutCh17Blk2 = new DSPpanel(); pnlOutCh17Blk3 = new DSPpanel(); pnlOutCh17Blk4 = new DSPpanel(); pnlOutCh17Blk5 = new DSPpanel(); pnlOutCh17Blk6 = new DSPpanel();
            pnlOutCh18Blk0 = new DSPpanel(); pnlOutCh18Blk1 = new DSPpanel(); pnlOutCh18Blk2 = new DSPpanel(); pnlOutCh18Blk3 = new DSPpanel(); pnlOutCh18Blk4 = new DSPpanel(); pnlOutCh18Blk5 = new DSPpanel(); pnlOutCh18Blk6 = new DSPpanel();
            pnlOutCh19Blk0 = new DSPpanel(); pnlOutCh19Blk1 = new DSPpanel(); pnlOutCh19Blk2 = new DSPpanel(); pnlOutCh19Blk3 = new DSPpanel(); pnlOutCh19Blk4 = new DSPpanel(); pnlOutCh19Blk5 = new DSPpanel(); pnlOutCh19Blk6 = new DSPpanel();
            var bIn = new Button[] { btnIn1, btnIn2, btnIn3, btnIn4, btnIn5, btnIn6, btnIn7, btnIn8, btnIn9, btnIn10, btnIn11, btnIn12, btnIn13, btnIn14, btnIn15, btnIn16, btnIn17, btnIn18, btnIn19, btnIn20 };
            var bOut = new Button[] { btnOut1, btnOut2, btnOut3, btnOut4, btnOut5, btnOut6, btnOut7, btnOut8, btnOut9, btnOut10, btnOut11, btnOut12, btnOut13, btnOut14, btnOut15, btnOut16, btnOut17, btnOut18, btnOut19, btnOut20 };
            var tIn = new TextBox[] { txtInput1, txtInput2, txtInput3, txtInput4, txtInput5, txtInput6, txtInput7, txtInput8, txtInput9, txtInput10, txtInput11, txtInput12, txtInput13, txtInput14, txtInput15, txtInput16, txtInput17, txtInput18, txtInput19, txtInput20 };
            var tOut = new TextBox[] { txtOutput1, txtOutput2, txtOutput3, txtOutput4, txtOutput5, txtOutput6, txtOutput7, txtOutput8, txtOutput9, txtOutput10, txtOutput11, txtOutput12, txtOutput13, txtOutput14, txtOutput15, txtOutput16, txtOutput17, txtOutput18, txtOutput19, txtOutput20 };
            var mIn = new CheckBox[] { ckMuteIn1, ckMuteIn2, ckMuteIn3, ckMuteIn4, ckMuteIn5, ckMuteIn6, ckMuteIn7, ckMuteIn8, ckMuteIn9, ckMuteIn10, ckMuteIn11, ckMuteIn12, ckMuteIn13, ckMuteIn14, ckMuteIn15, ckMuteIn16, ckMuteIn17, ckMuteIn18, ckMuteIn19, ckMuteIn20 };
            var mOut = new CheckBox[] { ckMuteOut1, ckMuteOut2, ckMuteOut3, ckMuteOut4, ckMuteOut5, ckMuteOut6, ckMuteOut7, ckMuteOut8, ckMuteOut9, ckMuteOut10, ckMuteOut11, ckMuteOut12, ckMuteOut13, ckMuteOut14, ckMuteOut15, ckMuteOut16, ckMuteOut17, ckMuteOut18, ckMuteOut19, ckMuteOut20 };
            var lIn = new TriColorLed[] { ledInSig1, ledInSig2, ledInSig3, ledInSig4, ledInSig5, ledInSig6, ledInSig7, ledInSig8, ledInSig9, ledInSig10, ledInSig11, ledInSig12, ledInSig13, ledInSig14, ledInSig15, ledInSig16, ledInSig17, ledInSig18, ledInSig19, ledInSig20 };
            var lOut = new TriColorLed[] { ledOutSig1, ledOutSig2, ledOutSig3, ledOutSig4, ledOutSig5, ledOutSig6, ledOutSig7, ledOutSig8, ledOutSig9, ledOutSig10, ledOutSig11, ledOutSig12, ledOutSig13, ledOutSig14, ledOutSig15, ledOutSig16, ledOutSig17, ledOutSig18, ledOutSig19, ledOutSig20 };
            var pMix = new DSPpanel[] { pnlMixer1, pnlMixer2, pnlMixer3, pnlMixer4, pnlMixer5, pnlMixer6, pnlMixer7, pnlMixer8, pnlMixer9, pnlMixer10, pnlMixer11, pnlMixer12, pnlMixer13, pnlMixer14, pnlMixer15, pnlMixer16, pnlMixer17, pnlMixer18, pnlMixer19, pnlMixer20 };
            var pIn = new DSPpanel[][] {
                new DSPpanel[] { pnlInCh0Blk0, pnlInCh0Blk1, pnlInCh0Blk2, pnlInCh0Blk3, pnlInCh0Blk4, pnlInCh0Blk5, pnlInCh0Blk6, pnlInCh0Blk7, pnlInCh0Blk8 },
                new DSPpanel[] { pnlInCh1Blk0, pnlInCh1Blk1, pnlInCh1Blk2, pnlInCh1Blk3, pnlInCh1Blk4, pnlInCh1Blk5, pnlInCh1Blk6, pnlInCh1Blk7, pnlInCh1Blk8 },
                new DSPpanel[] { pnlInCh2Blk0, pnlInCh2Blk1, pnlInCh2Blk2, pnlInCh2Blk3, pnlInCh2Blk4, pnlInCh2Blk5, pnlInCh2Blk6, pnlInCh2Blk7, pnlInCh2Blk8 },
                new DSPpanel[] { pnlInCh3Blk0, pnlInCh3Blk1, pnlInCh3Blk2, pnlInCh3Blk3, pnlInCh3Blk4, pnlInCh3Blk5, pnlInCh3Blk6, pnlInCh3Blk7, pnlInCh3Blk8 },
                new DSPpanel[] { pnlInCh4Blk0, pnlInCh4Blk1, pnlInCh4Blk2, pnlInCh4Blk3, pnlInCh4Blk4, pnlInCh4Blk5, pnlInCh4Blk6, pnlInCh4Blk7, pnlInCh4Blk8 },
                new DSPpanel[] { pnlInCh5Blk0, pnlInCh5Blk1, pnlInCh5Blk2, pnlInCh5Blk3, pnlInCh5Blk4, pnlInCh5Blk5, pnlInCh5Blk6, pnlInCh5Blk7, pnlInCh5Blk8 },
                new DSPpanel[] { pnlInCh6Blk0, pnlInCh6Blk1, pnlInCh6Blk2, pnlInCh6Blk3, pnlInCh6Blk4, pnlInCh6Blk5, pnlInCh6Blk6, pnlInCh6Blk7, pnlInCh6Blk8 },
                new DSPpanel[] { pnlInCh7Blk0, pnlInCh7Blk1, pnlInCh7Blk2, pnlInCh7Blk3, pnlInCh7Blk4, pnlInCh7Blk5, pnlInCh7Blk6, pnlInCh7Blk7, pnlInCh7Blk8 },
                new DSPpanel[] { pnlInCh8Blk0, pnlInCh8Blk1, pnlInCh8Blk2, pnlInCh8Blk3, pnlInCh8Blk4, pnlInCh8Blk5, pnlInCh8Blk6, pnlInCh8Blk7, pnlInCh8Blk8 },
                new DSPpanel[] { pnlInCh9Blk0, pnlInCh9Blk1, pnlInCh9Blk2, pnlInCh9Blk3, pnlInCh9Blk4, pnlInCh9Blk5, pnlInCh9Blk6, pnlInCh9Blk7, pnlInCh9Blk8 },
                new DSPpanel[] { pnlInCh10Blk0, pnlInCh10Blk1, pnlInCh10Blk2, pnlInCh10Blk3, pnlInCh10Blk4, pnlInCh10Blk5, pnlInCh10Blk6, pnlInCh10Blk7, pnlInCh10Blk8 },
                new DSPpanel[] { pnlInCh11Blk0, pnlInCh11Blk1, pnlInCh11Blk2, pnlInCh11Blk3, pnlInCh11Blk4, pnlInCh11Blk5, pnlInCh11Blk6, pnlInCh11Blk7, pnlInCh11Blk8 },
                new DSPpanel[] { pnlInCh12Blk0, pnlInCh12Blk1, pnlInCh12Blk2, pnlInCh12Blk3, pnlInCh12Blk4, pnlInCh12Blk5, pnlInCh12Blk6, pnlInCh12Blk7, pnlInCh12Blk8 },
                new DSPpanel[] { pnlInCh13Blk0, pnlInCh13Blk1, pnlInCh13Blk2, pnlInCh13Blk3, pnlInCh13Blk4, pnlInCh13Blk5, pnlInCh13Blk6, pnlInCh13Blk7, pnlInCh13Blk8 },
                new DSPpanel[] { pnlInCh14Blk0, pnlInCh14Blk1, pnlInCh14Blk2, pnlInCh14Blk3, pnlInCh14Blk4, pnlInCh14Blk5, pnlInCh14Blk6, pnlInCh14Blk7, pnlInCh14Blk8 },
                new DSPpanel[] { pnlInCh15Blk0, pnlInCh15Blk1, pnlInCh15Blk2, pnlInCh15Blk3, pnlInCh15Blk4, pnlInCh15Blk5, pnlInCh15Blk6, pnlInCh15Blk7, pnlInCh15Blk8 },
                new DSPpanel[] { pnlInCh16Blk0, pnlInCh16Blk1, pnlInCh16Blk2, pnlInCh16Blk3, pnlInCh16Blk4, pnlInCh16Blk5, pnlInCh16Blk6, pnlInCh16Blk7, pnlInCh16Blk8 },
                new DSPpanel[] { pnlInCh17Blk0, pnlInCh17Blk1, pnlInCh17Blk2, pnlInCh17Blk3, pnlInCh17Blk4, pnlInCh17Blk5, pnlInCh17Blk6, pnlInCh17Blk7, pnlInCh17Blk8 },
                new DSPpanel[] { pnlInCh18Blk0, pnlInCh18Blk1, pnlInCh18Blk2, pnlInCh18Blk3, pnlInCh18Blk4, pnlInCh18Blk5, pnlInCh18Blk6, pnlInCh18Blk7, pnlInCh18Blk8 },
                new DSPpanel[] { pnlInCh19Blk0, pnlInCh19Blk1, pnlInCh19Blk2, pnlInCh19Blk3, pnlInCh19Blk4, pnlInCh19Blk5, pnlInCh19Blk6, pnlInCh19Blk7, pnlInCh19Blk8 },
            };
            var pOut = new DSPpanel[][] {
                new DSPpanel[] { pnlOutCh0Blk0, pnlOutCh0Blk1, pnlOutCh0Blk2, pnlOutCh0Blk3, pnlOutCh0Blk4, pnlOutCh0Blk5, pnlOutCh0Blk6 },
                new DSPpanel[] { pnlOutCh1Blk0, pnlOutCh1Blk1, pnlOutCh1Blk2, pnlOutCh1Blk3, pnlOutCh1Blk4, pnlOutCh1Blk5, pnlOutCh1Blk6 },
                new DSPpanel[] { pnlOutCh2Blk0, pnlOutCh2Blk1, pnlOutCh2Blk2, pnlOutCh2Blk3, pnlOutCh2Blk4, pnlOutCh2Blk5, pnlOutCh2Blk6 },
                new DSPpanel[] { pnlOutCh3Blk0, pnlOutCh3Blk1, pnlOutCh3Blk2, pnlOutCh3Blk3, pnlOutCh3Blk4, pnlOutCh3Blk5, pnlOutCh3Blk6 },
                new DSPpanel[] { pnlOutCh4Blk0, pnlOutCh4Blk1, pnlOutCh4Blk2, pnlOutCh4Blk3, pnlOutCh4Blk4, pnlOutCh4Blk5, pnlOutCh4Blk6 },
                new DSPpanel[] { pnlOutCh5Blk0, pnlOutCh5Blk1, pnlOutCh5Blk2, pnlOutCh5Blk3, pnlOutCh5Blk4, pnlOutCh5Blk5, pnlOutCh5Blk6 },
                new DSPpanel[] { pnlOutCh6Blk0, pnlOutCh6Blk1, pnlOutCh6Blk2, pnlOutCh6Blk3, pnlOutCh6Blk4, pnlOutCh6Blk5, pnlOutCh6Blk6 },
                new DSPpanel[] { pnlOutCh7Blk0, pnlOutCh7Blk1, pnlOutCh7Blk2, pnlOutCh7Blk3, pnlOutCh7Blk4, pnlOutCh7Blk5, pnlOutCh7Blk6 },
                new DSPpanel[] { pnlOutCh8Blk0, pnlOutCh8Blk1, pnlOutCh8Blk2, pnlOutCh8Blk3, pnlOutCh8Blk4, pnlOutCh8Blk5, pnlOutCh8Blk6 },
                new DSPpanel[] { pnlOutCh9Blk0, pnlOutCh9Blk1, pnlOutCh9Blk2, pnlOutCh9Blk3, pnlOutCh9Blk4, pnlOutCh9Blk5, pnlOutCh9Blk6 },
                new DSPpanel[] { pnlOutCh10Blk0, pnlOutCh10Blk1, pnlOutCh10Blk2, pnlOutCh10Blk3, pnlOutCh10Blk4, pnlOutCh10Blk5, pnlOutCh10Blk6 },
                new DSPpanel[] { pnlOutCh11Blk0, pnlOutCh11Blk1, pnlOutCh11Blk2, pnlOutCh11Blk3, pnlOutCh11Blk4, pnlOutCh11Blk5, pnlOutCh11Blk6 },
                new DSPpanel[] { pnlOutCh12Blk0, pnlOutCh12Blk1, pnlOutCh12Blk2, pnlOutCh12Blk3, pnlOutCh12Blk4, pnlOutCh12Blk5, pnlOutCh12Blk6 },
                new DSPpanel[] { pnlOutCh13Blk0, pnlOutCh13Blk1, pnlOutCh13Blk2, pnlOutCh13Blk3, pnlOutCh13Blk4, pnlOutCh13Blk5, pnlOutCh13Blk6 },
                new DSPpanel[] { pnlOutCh14Blk0, pnlOutCh14Blk1, pnlOutCh14Blk2, pnlOutCh14Blk3, pnlOutCh14Blk4, pnlOutCh14Blk5, pnlOutCh14Blk6 },
                new DSPpanel[] { pnlOutCh15Blk0, pnlOutCh15Blk1, pnlOutCh15Blk2, pnlOutCh15Blk3, pnlOutCh15Blk4, pnlOutCh15Blk5, pnlOutCh15Blk6 },
                new DSPpanel[] { pnlOutCh16Blk0, pnlOutCh16Blk1, pnlOutCh16Blk2, pnlOutCh16Blk3, pnlOutCh16Blk4, pnlOutCh16Blk5, pnlOutCh16Blk6 },
                new DSPpanel[] { pnlOutCh17Blk0, pnlOutCh17Blk1, pnlOutCh17Blk2, pnlOutCh17Blk3, pnlOutCh17Blk4, pnlOutCh17Blk5, pnlOutCh17Blk6 },
                new DSPpanel[] { pnlOutCh18Blk0, pnlOutCh18Blk1, pnlOutCh18Blk2, pnlOutCh18Blk3, pnlOutCh18Blk4, pnlOutCh18Blk5, pnlOutCh18Blk6 },
                new DSPpanel[] { pnlOutCh19Blk0, pnlOutCh19Blk1, pnlOutCh19Blk2, pnlOutCh19Blk3, pnlOutCh19Blk4, pnlOutCh19Blk5, pnlOutCh19Blk6 },
            };
            var leaveIn = new System.EventHandler[] { txtIn0_Leave, txtIn1_Leave, txtInput2_Leave, txtInput3_Leave, txtInput4_Leave, txtInput5_Leave, txtInput6_Leave, txtInput7_Leave, txtInput9_Leave, txtInput10_Leave, txtInput11_Leave, txtInput12_Leave, txtInput13_Leave, txtInput14_Leave, txtInput15_Leave, txtInput16_Leave, txtInput17_Leave, txtInput18_Leave, txtInput19_Leave, txtInput20_Leave };
            var leaveOut = new System.EventHandler[] { txtOutput0_Leave, txtOutput1_Leave, txtOutput2_Leave, txtOutput3_Leave, txtOutput4_Leave, txtOutput5_Leave, txtOutput6_Leave, txtOutput7_Leave, txtOutput9_Leave, txtOutput10_Leave, txtOutput11_Leave, txtOutput12_Leave, txtOutput13_Leave, txtOutput14_Leave, txtOutput15_Leave, txtOutput16_Leave, txtOutput17_Leave, txtOutput18_Leave, txtOutput19_Leave, txtOutput20_Leave };
            var keyIn = new KeyEventHandler[] { txtIn0_keyDown, txtIn1_keyDown, txtInput2_KeyDown, txtInput3_KeyDown, txtInput4_KeyDown, txtInput5_KeyDown, txtInput6_KeyDown, txtInput7_KeyDown, txtInput9_KeyDown, txtInput10_KeyDown, txtInput11_KeyDown, txtInput12_KeyDown, txtInput13_KeyDown, txtInput14_KeyDown, txtInput15_KeyDown, txtInput16_KeyDown, txtInput17_KeyDown, txtInput18_KeyDown, txtInput19_KeyDown, txtInput20_KeyDown };
            var keyOut = new KeyEventHandler[] { txtOutput0_KeyDown, txtOutput1_KeyDown, txtOutput2_KeyDown, txtOutput3_KeyDown, txtOutput4_KeyDown, txtOutput5_KeyDown, txtOutput6_KeyDown, txtOutput7_KeyDown, txtOutput9_KeyDown, txtOutput10_KeyDown, txtOutput11_KeyDown, txtOutput12_KeyDown, txtOutput13_KeyDown, txtOutput14_KeyDown, txtOutput15_KeyDown, txtOutput16_KeyDown, txtOutput17_KeyDown, txtOutput18_KeyDown, txtOutput19_KeyDown, txtOutput20_KeyDown };
            var upIn = new MouseEventHandler[] { btnIn1_MouseUp, btnIn2_MouseUp, btnIn3_MouseUp, btnIn4_MouseUp, btnIn5_MouseUp, btnIn6_MouseUp, btnIn7_MouseUp, btnIn8_MouseUp, btnIn9_MouseUp, btnIn10_MouseUp, btnIn11_MouseUp, btnIn12_MouseUp, btnIn13_MouseUp, btnIn14_MouseUp, btnIn15_MouseUp, btnIn16_MouseUp, btnIn17_MouseUp, btnIn18_MouseUp, btnIn19_MouseUp, btnIn20_MouseUp };
            var upOut = new MouseEventHandler[] { btnOut1_MouseUp, btnOut2_MouseUp, btnOut3_MouseUp, btnOut4_MouseUp, btnOut5_MouseUp, btnOut6_MouseUp, btnOut7_MouseUp, btnOut8_MouseUp, btnOut9_MouseUp, btnOut10_MouseUp, btnOut11_MouseUp, btnOut12_MouseUp, btnOut13_MouseUp, btnOut14_MouseUp, btnOut15_MouseUp, btnOut16_MouseUp, btnOut17_MouseUp, btnOut18_MouseUp, btnOut19_MouseUp, btnOut20_MouseUp };
            for (int i = 0; i < 20; i++)
            {
                int ch = i;
                int y = i * 35 + (i / 4) * 8;
                place(bIn[i], 4, y, 26, 26, (i + 1).ToString());
                place(tIn[i], 32, y + 2, 78, 22, "");
                place(mIn[i], 112, y + 3, 18, 20, "");
                place(lIn[i], 132, y + 4, 17, 17, "");
                for (int b = 0; b < 9; b++)
                    place(pIn[i][b], 152 + b * 34, y, 32, 26, "");
                place(pMix[i], 557, y, 32, 26, "");
                pMix[i].MixerPanel = true;
                for (int b = 0; b < 7; b++)
                    place(pOut[i][b], 591 + b * 34, y, 32, 26, "");
                place(lOut[i], 831, y + 4, 17, 17, "");
                place(mOut[i], 851, y + 3, 18, 20, "");
                place(tOut[i], 871, y + 2, 78, 22, "");
                place(bOut[i], 951, y, 26, 26, (i + 1).ToString());
                tIn[i].Leave += leaveIn[i];
                tIn[i].KeyDown += keyIn[i];
                tOut[i].Leave += leaveOut[i];
                tOut[i].KeyDown += keyOut[i];
                bIn[i].MouseUp += upIn[i];
                bOut[i].MouseUp += upOut[i];
                mIn[i].CheckedChanged += (s, e) => onMuteCheckedChanged(s, e, true, ch);
                mOut[i].CheckedChanged += (s, e) => onMuteCheckedChanged(s, e, false, ch);
            }
            place(audioMatrix1, 431, 0, 122, 724, "");
            audioMatrix1.Name = "audioMatrix1";
            audioMatrix1.connectionChanged += audioMatrix1_connectionChanged;
            AutoScrollMinSize = new Size(985, 735);
            Name = "NE2424MControlSurface";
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
