namespace PrineLix.NERackmount
{
	partial class NERackmountMeterControl
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.lblOutCh4 = new System.Windows.Forms.Label();
			this.lblOutMeterN20 = new System.Windows.Forms.Label();
			this.lblOutMeterN10 = new System.Windows.Forms.Label();
			this.lblOutMeter0 = new System.Windows.Forms.Label();
			this.lblOutMeter10 = new System.Windows.Forms.Label();
			this.lblOutMeter20 = new System.Windows.Forms.Label();
			this.lblOutMeterN40 = new System.Windows.Forms.Label();
			this.lblOutN10 = new System.Windows.Forms.Label();
			this.lblOut10 = new System.Windows.Forms.Label();
			this.lblOut20 = new System.Windows.Forms.Label();
			this.lblOut0 = new System.Windows.Forms.Label();
			this.lblOutN20 = new System.Windows.Forms.Label();
			this.lblOutN40 = new System.Windows.Forms.Label();
			this.lblOutN60 = new System.Windows.Forms.Label();
			this.ledClipOut4 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut3 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut2 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut1 = new PrineLix.DisplayControls.TriColorLed();
			this.lblInMeterN20 = new System.Windows.Forms.Label();
			this.lblInMeterN10 = new System.Windows.Forms.Label();
			this.lblMeterIn0 = new System.Windows.Forms.Label();
			this.lblMeterIn10 = new System.Windows.Forms.Label();
			this.lblMeterIn20 = new System.Windows.Forms.Label();
			this.lblInMeterN40 = new System.Windows.Forms.Label();
			this.lblInN10 = new System.Windows.Forms.Label();
			this.lblIn10 = new System.Windows.Forms.Label();
			this.lblin20 = new System.Windows.Forms.Label();
			this.lblIn0 = new System.Windows.Forms.Label();
			this.lblInN20 = new System.Windows.Forms.Label();
			this.lblInN40 = new System.Windows.Forms.Label();
			this.lblInN60 = new System.Windows.Forms.Label();
			this.lblInClip = new System.Windows.Forms.Label();
			this.ledClipIn1 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipIn2 = new PrineLix.DisplayControls.TriColorLed();
			this.DSPOutput1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInput1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.lblInput = new System.Windows.Forms.Label();
			this.lblOutCh3 = new System.Windows.Forms.Label();
			this.lblOutCh2 = new System.Windows.Forms.Label();
			this.lblOutCh1 = new System.Windows.Forms.Label();
			this.lblInCh2 = new System.Windows.Forms.Label();
			this.lblInCh1 = new System.Windows.Forms.Label();
			this.lblDspOut = new System.Windows.Forms.Label();
			this.lblDspIn = new System.Windows.Forms.Label();
			this.DSPInput2 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutput2 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutput3 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutput4 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter3 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.lblInputMeter = new System.Windows.Forms.Label();
			this.DSPOutMeter1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter4 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter2 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter2 = new PrineLix.DisplayControls.Indicator(true, false);
			this.ledClipOut8 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut7 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut6 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut5 = new PrineLix.DisplayControls.TriColorLed();
			this.DSPOutput5 = new PrineLix.DisplayControls.Indicator(true, false);
			this.lblOutCh8 = new System.Windows.Forms.Label();
			this.lblOutCh7 = new System.Windows.Forms.Label();
			this.lblOutCh6 = new System.Windows.Forms.Label();
			this.lblOutCh5 = new System.Windows.Forms.Label();
			this.DSPOutput6 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutput7 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutput8 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter7 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter5 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter8 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPOutMeter6 = new PrineLix.DisplayControls.Indicator(true, false);
			this.ledClipIn3 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipIn4 = new PrineLix.DisplayControls.TriColorLed();
			this.lblInCh4 = new System.Windows.Forms.Label();
			this.lblInCh3 = new System.Windows.Forms.Label();
			this.DSPInput3 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInput4 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter3 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter4 = new PrineLix.DisplayControls.Indicator(true, false);
			this.ledClipIn5 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipIn6 = new PrineLix.DisplayControls.TriColorLed();
			this.lblInCh6 = new System.Windows.Forms.Label();
			this.lblInCh5 = new System.Windows.Forms.Label();
			this.DSPInput5 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInput6 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter5 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter6 = new PrineLix.DisplayControls.Indicator(true, false);
			this.ledClipIn7 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipIn8 = new PrineLix.DisplayControls.TriColorLed();
			this.lblInCh8 = new System.Windows.Forms.Label();
			this.lblInCh7 = new System.Windows.Forms.Label();
			this.DSPInput7 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInput8 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter7 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInMeter8 = new PrineLix.DisplayControls.Indicator(true, false);
			this.SuspendLayout();
			// 
			// lblOutCh4
			// 
			this.lblOutCh4.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh4.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh4.Location = new System.Drawing.Point(413, 18);
			this.lblOutCh4.Name = "lblOutCh4";
			this.lblOutCh4.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh4.TabIndex = 296;
			this.lblOutCh4.Text = "4";
			// 
			// lblOutMeterN20
			// 
			this.lblOutMeterN20.BackColor = System.Drawing.Color.Transparent;
			this.lblOutMeterN20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutMeterN20.ForeColor = System.Drawing.Color.Black;
			this.lblOutMeterN20.Location = new System.Drawing.Point(319, 310);
			this.lblOutMeterN20.Name = "lblOutMeterN20";
			this.lblOutMeterN20.Size = new System.Drawing.Size(20, 10);
			this.lblOutMeterN20.TabIndex = 251;
			this.lblOutMeterN20.Text = "-20";
			this.lblOutMeterN20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutMeterN10
			// 
			this.lblOutMeterN10.BackColor = System.Drawing.Color.Transparent;
			this.lblOutMeterN10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutMeterN10.ForeColor = System.Drawing.Color.Black;
			this.lblOutMeterN10.Location = new System.Drawing.Point(319, 290);
			this.lblOutMeterN10.Name = "lblOutMeterN10";
			this.lblOutMeterN10.Size = new System.Drawing.Size(20, 10);
			this.lblOutMeterN10.TabIndex = 252;
			this.lblOutMeterN10.Text = "-10";
			this.lblOutMeterN10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutMeter0
			// 
			this.lblOutMeter0.BackColor = System.Drawing.Color.Transparent;
			this.lblOutMeter0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutMeter0.ForeColor = System.Drawing.Color.Black;
			this.lblOutMeter0.Location = new System.Drawing.Point(319, 269);
			this.lblOutMeter0.Name = "lblOutMeter0";
			this.lblOutMeter0.Size = new System.Drawing.Size(20, 10);
			this.lblOutMeter0.TabIndex = 253;
			this.lblOutMeter0.Text = "0";
			this.lblOutMeter0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutMeter10
			// 
			this.lblOutMeter10.BackColor = System.Drawing.Color.Transparent;
			this.lblOutMeter10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutMeter10.ForeColor = System.Drawing.Color.Black;
			this.lblOutMeter10.Location = new System.Drawing.Point(319, 252);
			this.lblOutMeter10.Name = "lblOutMeter10";
			this.lblOutMeter10.Size = new System.Drawing.Size(20, 10);
			this.lblOutMeter10.TabIndex = 254;
			this.lblOutMeter10.Text = "+10";
			this.lblOutMeter10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutMeter20
			// 
			this.lblOutMeter20.BackColor = System.Drawing.Color.Transparent;
			this.lblOutMeter20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutMeter20.ForeColor = System.Drawing.Color.Black;
			this.lblOutMeter20.Location = new System.Drawing.Point(319, 234);
			this.lblOutMeter20.Name = "lblOutMeter20";
			this.lblOutMeter20.Size = new System.Drawing.Size(20, 10);
			this.lblOutMeter20.TabIndex = 255;
			this.lblOutMeter20.Text = "+20";
			this.lblOutMeter20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutMeterN40
			// 
			this.lblOutMeterN40.BackColor = System.Drawing.Color.Transparent;
			this.lblOutMeterN40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutMeterN40.ForeColor = System.Drawing.Color.Black;
			this.lblOutMeterN40.Location = new System.Drawing.Point(319, 346);
			this.lblOutMeterN40.Name = "lblOutMeterN40";
			this.lblOutMeterN40.Size = new System.Drawing.Size(20, 10);
			this.lblOutMeterN40.TabIndex = 256;
			this.lblOutMeterN40.Text = "-40";
			this.lblOutMeterN40.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutN10
			// 
			this.lblOutN10.BackColor = System.Drawing.Color.Transparent;
			this.lblOutN10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutN10.ForeColor = System.Drawing.Color.Black;
			this.lblOutN10.Location = new System.Drawing.Point(319, 100);
			this.lblOutN10.Name = "lblOutN10";
			this.lblOutN10.Size = new System.Drawing.Size(20, 10);
			this.lblOutN10.TabIndex = 257;
			this.lblOutN10.Text = "-10";
			this.lblOutN10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOut10
			// 
			this.lblOut10.BackColor = System.Drawing.Color.Transparent;
			this.lblOut10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOut10.ForeColor = System.Drawing.Color.Black;
			this.lblOut10.Location = new System.Drawing.Point(319, 62);
			this.lblOut10.Name = "lblOut10";
			this.lblOut10.Size = new System.Drawing.Size(20, 10);
			this.lblOut10.TabIndex = 258;
			this.lblOut10.Text = "+10";
			this.lblOut10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOut20
			// 
			this.lblOut20.BackColor = System.Drawing.Color.Transparent;
			this.lblOut20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOut20.ForeColor = System.Drawing.Color.Black;
			this.lblOut20.Location = new System.Drawing.Point(319, 42);
			this.lblOut20.Name = "lblOut20";
			this.lblOut20.Size = new System.Drawing.Size(20, 10);
			this.lblOut20.TabIndex = 259;
			this.lblOut20.Text = "+20";
			this.lblOut20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOut0
			// 
			this.lblOut0.BackColor = System.Drawing.Color.Transparent;
			this.lblOut0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOut0.ForeColor = System.Drawing.Color.Black;
			this.lblOut0.Location = new System.Drawing.Point(319, 80);
			this.lblOut0.Name = "lblOut0";
			this.lblOut0.Size = new System.Drawing.Size(20, 10);
			this.lblOut0.TabIndex = 260;
			this.lblOut0.Text = "0";
			this.lblOut0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutN20
			// 
			this.lblOutN20.BackColor = System.Drawing.Color.Transparent;
			this.lblOutN20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutN20.ForeColor = System.Drawing.Color.Black;
			this.lblOutN20.Location = new System.Drawing.Point(319, 121);
			this.lblOutN20.Name = "lblOutN20";
			this.lblOutN20.Size = new System.Drawing.Size(20, 10);
			this.lblOutN20.TabIndex = 261;
			this.lblOutN20.Text = "-20";
			this.lblOutN20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutN40
			// 
			this.lblOutN40.BackColor = System.Drawing.Color.Transparent;
			this.lblOutN40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutN40.ForeColor = System.Drawing.Color.Black;
			this.lblOutN40.Location = new System.Drawing.Point(319, 160);
			this.lblOutN40.Name = "lblOutN40";
			this.lblOutN40.Size = new System.Drawing.Size(20, 10);
			this.lblOutN40.TabIndex = 262;
			this.lblOutN40.Text = "-40";
			this.lblOutN40.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblOutN60
			// 
			this.lblOutN60.BackColor = System.Drawing.Color.Transparent;
			this.lblOutN60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutN60.ForeColor = System.Drawing.Color.Black;
			this.lblOutN60.Location = new System.Drawing.Point(319, 198);
			this.lblOutN60.Name = "lblOutN60";
			this.lblOutN60.Size = new System.Drawing.Size(20, 10);
			this.lblOutN60.TabIndex = 263;
			this.lblOutN60.Text = "-60";
			this.lblOutN60.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ledClipOut4
			// 
			this.ledClipOut4.Active = 0;
			this.ledClipOut4.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut4.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut4.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut4.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut4.Location = new System.Drawing.Point(413, 34);
			this.ledClipOut4.Name = "ledClipOut4";
			this.ledClipOut4.selected = false;
			this.ledClipOut4.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut4.TabIndex = 269;
			// 
			// ledClipOut3
			// 
			this.ledClipOut3.Active = 0;
			this.ledClipOut3.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut3.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut3.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut3.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut3.Location = new System.Drawing.Point(389, 34);
			this.ledClipOut3.Name = "ledClipOut3";
			this.ledClipOut3.selected = false;
			this.ledClipOut3.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut3.TabIndex = 270;
			// 
			// ledClipOut2
			// 
			this.ledClipOut2.Active = 0;
			this.ledClipOut2.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut2.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut2.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut2.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut2.Location = new System.Drawing.Point(365, 34);
			this.ledClipOut2.Name = "ledClipOut2";
			this.ledClipOut2.selected = false;
			this.ledClipOut2.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut2.TabIndex = 271;
			// 
			// ledClipOut1
			// 
			this.ledClipOut1.Active = 0;
			this.ledClipOut1.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut1.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut1.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut1.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut1.Location = new System.Drawing.Point(341, 34);
			this.ledClipOut1.Name = "ledClipOut1";
			this.ledClipOut1.selected = false;
			this.ledClipOut1.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut1.TabIndex = 272;
			// 
			// lblInMeterN20
			// 
			this.lblInMeterN20.BackColor = System.Drawing.Color.Transparent;
			this.lblInMeterN20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInMeterN20.ForeColor = System.Drawing.Color.Black;
			this.lblInMeterN20.Location = new System.Drawing.Point(64, 310);
			this.lblInMeterN20.Name = "lblInMeterN20";
			this.lblInMeterN20.Size = new System.Drawing.Size(20, 10);
			this.lblInMeterN20.TabIndex = 273;
			this.lblInMeterN20.Text = "-20";
			this.lblInMeterN20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInMeterN10
			// 
			this.lblInMeterN10.BackColor = System.Drawing.Color.Transparent;
			this.lblInMeterN10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInMeterN10.ForeColor = System.Drawing.Color.Black;
			this.lblInMeterN10.Location = new System.Drawing.Point(64, 290);
			this.lblInMeterN10.Name = "lblInMeterN10";
			this.lblInMeterN10.Size = new System.Drawing.Size(20, 10);
			this.lblInMeterN10.TabIndex = 274;
			this.lblInMeterN10.Text = "-10";
			this.lblInMeterN10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMeterIn0
			// 
			this.lblMeterIn0.BackColor = System.Drawing.Color.Transparent;
			this.lblMeterIn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMeterIn0.ForeColor = System.Drawing.Color.Black;
			this.lblMeterIn0.Location = new System.Drawing.Point(64, 269);
			this.lblMeterIn0.Name = "lblMeterIn0";
			this.lblMeterIn0.Size = new System.Drawing.Size(20, 10);
			this.lblMeterIn0.TabIndex = 275;
			this.lblMeterIn0.Text = "0";
			this.lblMeterIn0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMeterIn10
			// 
			this.lblMeterIn10.BackColor = System.Drawing.Color.Transparent;
			this.lblMeterIn10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMeterIn10.ForeColor = System.Drawing.Color.Black;
			this.lblMeterIn10.Location = new System.Drawing.Point(64, 252);
			this.lblMeterIn10.Name = "lblMeterIn10";
			this.lblMeterIn10.Size = new System.Drawing.Size(20, 10);
			this.lblMeterIn10.TabIndex = 276;
			this.lblMeterIn10.Text = "+10";
			this.lblMeterIn10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMeterIn20
			// 
			this.lblMeterIn20.BackColor = System.Drawing.Color.Transparent;
			this.lblMeterIn20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMeterIn20.ForeColor = System.Drawing.Color.Black;
			this.lblMeterIn20.Location = new System.Drawing.Point(64, 234);
			this.lblMeterIn20.Name = "lblMeterIn20";
			this.lblMeterIn20.Size = new System.Drawing.Size(20, 10);
			this.lblMeterIn20.TabIndex = 277;
			this.lblMeterIn20.Text = "+20";
			this.lblMeterIn20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInMeterN40
			// 
			this.lblInMeterN40.BackColor = System.Drawing.Color.Transparent;
			this.lblInMeterN40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInMeterN40.ForeColor = System.Drawing.Color.Black;
			this.lblInMeterN40.Location = new System.Drawing.Point(64, 346);
			this.lblInMeterN40.Name = "lblInMeterN40";
			this.lblInMeterN40.Size = new System.Drawing.Size(20, 10);
			this.lblInMeterN40.TabIndex = 278;
			this.lblInMeterN40.Text = "-40";
			this.lblInMeterN40.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInN10
			// 
			this.lblInN10.BackColor = System.Drawing.Color.Transparent;
			this.lblInN10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInN10.ForeColor = System.Drawing.Color.Black;
			this.lblInN10.Location = new System.Drawing.Point(64, 100);
			this.lblInN10.Name = "lblInN10";
			this.lblInN10.Size = new System.Drawing.Size(20, 10);
			this.lblInN10.TabIndex = 279;
			this.lblInN10.Text = "-10";
			this.lblInN10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblIn10
			// 
			this.lblIn10.BackColor = System.Drawing.Color.Transparent;
			this.lblIn10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblIn10.ForeColor = System.Drawing.Color.Black;
			this.lblIn10.Location = new System.Drawing.Point(64, 62);
			this.lblIn10.Name = "lblIn10";
			this.lblIn10.Size = new System.Drawing.Size(20, 10);
			this.lblIn10.TabIndex = 280;
			this.lblIn10.Text = "+10";
			this.lblIn10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblin20
			// 
			this.lblin20.BackColor = System.Drawing.Color.Transparent;
			this.lblin20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblin20.ForeColor = System.Drawing.Color.Black;
			this.lblin20.Location = new System.Drawing.Point(64, 42);
			this.lblin20.Name = "lblin20";
			this.lblin20.Size = new System.Drawing.Size(20, 10);
			this.lblin20.TabIndex = 281;
			this.lblin20.Text = "+20";
			this.lblin20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblIn0
			// 
			this.lblIn0.BackColor = System.Drawing.Color.Transparent;
			this.lblIn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblIn0.ForeColor = System.Drawing.Color.Black;
			this.lblIn0.Location = new System.Drawing.Point(64, 80);
			this.lblIn0.Name = "lblIn0";
			this.lblIn0.Size = new System.Drawing.Size(20, 10);
			this.lblIn0.TabIndex = 282;
			this.lblIn0.Text = "0";
			this.lblIn0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInN20
			// 
			this.lblInN20.BackColor = System.Drawing.Color.Transparent;
			this.lblInN20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInN20.ForeColor = System.Drawing.Color.Black;
			this.lblInN20.Location = new System.Drawing.Point(64, 121);
			this.lblInN20.Name = "lblInN20";
			this.lblInN20.Size = new System.Drawing.Size(20, 10);
			this.lblInN20.TabIndex = 283;
			this.lblInN20.Text = "-20";
			this.lblInN20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInN40
			// 
			this.lblInN40.BackColor = System.Drawing.Color.Transparent;
			this.lblInN40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInN40.ForeColor = System.Drawing.Color.Black;
			this.lblInN40.Location = new System.Drawing.Point(64, 160);
			this.lblInN40.Name = "lblInN40";
			this.lblInN40.Size = new System.Drawing.Size(20, 10);
			this.lblInN40.TabIndex = 284;
			this.lblInN40.Text = "-40";
			this.lblInN40.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInN60
			// 
			this.lblInN60.BackColor = System.Drawing.Color.Transparent;
			this.lblInN60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblInN60.ForeColor = System.Drawing.Color.Black;
			this.lblInN60.Location = new System.Drawing.Point(64, 198);
			this.lblInN60.Name = "lblInN60";
			this.lblInN60.Size = new System.Drawing.Size(20, 10);
			this.lblInN60.TabIndex = 285;
			this.lblInN60.Text = "-60";
			this.lblInN60.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblInClip
			// 
			this.lblInClip.BackColor = System.Drawing.Color.Transparent;
			this.lblInClip.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInClip.ForeColor = System.Drawing.Color.Black;
			this.lblInClip.Location = new System.Drawing.Point(22, 32);
			this.lblInClip.Name = "lblInClip";
			this.lblInClip.Size = new System.Drawing.Size(32, 16);
			this.lblInClip.TabIndex = 288;
			this.lblInClip.Text = "Clip";
			this.lblInClip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ledClipIn1
			// 
			this.ledClipIn1.Active = 0;
			this.ledClipIn1.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn1.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn1.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn1.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn1.Location = new System.Drawing.Point(86, 34);
			this.ledClipIn1.Name = "ledClipIn1";
			this.ledClipIn1.selected = false;
			this.ledClipIn1.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn1.TabIndex = 289;
			// 
			// ledClipIn2
			// 
			this.ledClipIn2.Active = 0;
			this.ledClipIn2.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn2.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn2.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn2.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn2.Location = new System.Drawing.Point(110, 34);
			this.ledClipIn2.Name = "ledClipIn2";
			this.ledClipIn2.selected = false;
			this.ledClipIn2.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn2.TabIndex = 290;
			// 
			// DSPOutput1
			// 
			this.DSPOutput1.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput1.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput1.Location = new System.Drawing.Point(341, 42);
			this.DSPOutput1.Maximum = 80;
			this.DSPOutput1.Name = "DSPOutput1";
			this.DSPOutput1.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput1.TabIndex = 294;
			this.DSPOutput1.Threshold = 60;
			this.DSPOutput1.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput1.Value = 0;
			// 
			// DSPInput1
			// 
			this.DSPInput1.ClipColor = System.Drawing.Color.Red;
			this.DSPInput1.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput1.Location = new System.Drawing.Point(86, 42);
			this.DSPInput1.Maximum = 80;
			this.DSPInput1.Name = "DSPInput1";
			this.DSPInput1.Size = new System.Drawing.Size(12, 168);
			this.DSPInput1.TabIndex = 313;
			this.DSPInput1.Threshold = 60;
			this.DSPInput1.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput1.Value = 0;
			// 
			// lblInput
			// 
			this.lblInput.BackColor = System.Drawing.Color.Transparent;
			this.lblInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInput.ForeColor = System.Drawing.Color.Black;
			this.lblInput.Location = new System.Drawing.Point(14, 90);
			this.lblInput.Name = "lblInput";
			this.lblInput.Size = new System.Drawing.Size(48, 40);
			this.lblInput.TabIndex = 295;
			this.lblInput.Text = "I/O levels (dBu)";
			this.lblInput.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblOutCh3
			// 
			this.lblOutCh3.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh3.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh3.Location = new System.Drawing.Point(389, 18);
			this.lblOutCh3.Name = "lblOutCh3";
			this.lblOutCh3.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh3.TabIndex = 297;
			this.lblOutCh3.Text = "3";
			// 
			// lblOutCh2
			// 
			this.lblOutCh2.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh2.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh2.Location = new System.Drawing.Point(365, 18);
			this.lblOutCh2.Name = "lblOutCh2";
			this.lblOutCh2.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh2.TabIndex = 298;
			this.lblOutCh2.Text = "2";
			// 
			// lblOutCh1
			// 
			this.lblOutCh1.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh1.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh1.Location = new System.Drawing.Point(341, 18);
			this.lblOutCh1.Name = "lblOutCh1";
			this.lblOutCh1.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh1.TabIndex = 299;
			this.lblOutCh1.Text = "1";
			// 
			// lblInCh2
			// 
			this.lblInCh2.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh2.ForeColor = System.Drawing.Color.Black;
			this.lblInCh2.Location = new System.Drawing.Point(110, 18);
			this.lblInCh2.Name = "lblInCh2";
			this.lblInCh2.Size = new System.Drawing.Size(16, 16);
			this.lblInCh2.TabIndex = 300;
			this.lblInCh2.Text = "2";
			// 
			// lblInCh1
			// 
			this.lblInCh1.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh1.ForeColor = System.Drawing.Color.Black;
			this.lblInCh1.Location = new System.Drawing.Point(86, 18);
			this.lblInCh1.Name = "lblInCh1";
			this.lblInCh1.Size = new System.Drawing.Size(16, 16);
			this.lblInCh1.TabIndex = 301;
			this.lblInCh1.Text = "1";
			// 
			// lblDspOut
			// 
			this.lblDspOut.BackColor = System.Drawing.Color.Transparent;
			this.lblDspOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblDspOut.ForeColor = System.Drawing.Color.Black;
			this.lblDspOut.Location = new System.Drawing.Point(389, 0);
			this.lblDspOut.Name = "lblDspOut";
			this.lblDspOut.Size = new System.Drawing.Size(72, 16);
			this.lblDspOut.TabIndex = 311;
			this.lblDspOut.Text = "DSP Outputs";
			// 
			// lblDspIn
			// 
			this.lblDspIn.BackColor = System.Drawing.Color.Transparent;
			this.lblDspIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblDspIn.ForeColor = System.Drawing.Color.Black;
			this.lblDspIn.Location = new System.Drawing.Point(140, 0);
			this.lblDspIn.Name = "lblDspIn";
			this.lblDspIn.Size = new System.Drawing.Size(64, 16);
			this.lblDspIn.TabIndex = 312;
			this.lblDspIn.Text = "DSP Inputs";
			// 
			// DSPInput2
			// 
			this.DSPInput2.ClipColor = System.Drawing.Color.Red;
			this.DSPInput2.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput2.Location = new System.Drawing.Point(110, 42);
			this.DSPInput2.Maximum = 80;
			this.DSPInput2.Name = "DSPInput2";
			this.DSPInput2.Size = new System.Drawing.Size(12, 168);
			this.DSPInput2.TabIndex = 314;
			this.DSPInput2.Threshold = 60;
			this.DSPInput2.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput2.Value = 0;
			// 
			// DSPOutput2
			// 
			this.DSPOutput2.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput2.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput2.Location = new System.Drawing.Point(365, 42);
			this.DSPOutput2.Maximum = 80;
			this.DSPOutput2.Name = "DSPOutput2";
			this.DSPOutput2.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput2.TabIndex = 315;
			this.DSPOutput2.Threshold = 60;
			this.DSPOutput2.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput2.Value = 0;
			// 
			// DSPOutput3
			// 
			this.DSPOutput3.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput3.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput3.Location = new System.Drawing.Point(389, 42);
			this.DSPOutput3.Maximum = 80;
			this.DSPOutput3.Name = "DSPOutput3";
			this.DSPOutput3.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput3.TabIndex = 316;
			this.DSPOutput3.Threshold = 60;
			this.DSPOutput3.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput3.Value = 0;
			// 
			// DSPOutput4
			// 
			this.DSPOutput4.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput4.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput4.Location = new System.Drawing.Point(413, 42);
			this.DSPOutput4.Maximum = 80;
			this.DSPOutput4.Name = "DSPOutput4";
			this.DSPOutput4.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput4.TabIndex = 317;
			this.DSPOutput4.Threshold = 60;
			this.DSPOutput4.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput4.Value = 0;
			// 
			// DSPOutMeter3
			// 
			this.DSPOutMeter3.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter3.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter3.Location = new System.Drawing.Point(389, 234);
			this.DSPOutMeter3.Maximum = 60;
			this.DSPOutMeter3.Name = "DSPOutMeter3";
			this.DSPOutMeter3.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter3.TabIndex = 318;
			this.DSPOutMeter3.Threshold = 40;
			this.DSPOutMeter3.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter3.Value = 0;
			// 
			// DSPInMeter1
			// 
			this.DSPInMeter1.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter1.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter1.Location = new System.Drawing.Point(86, 234);
			this.DSPInMeter1.Maximum = 60;
			this.DSPInMeter1.Name = "DSPInMeter1";
			this.DSPInMeter1.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter1.TabIndex = 319;
			this.DSPInMeter1.Threshold = 40;
			this.DSPInMeter1.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter1.Value = 0;
			// 
			// lblInputMeter
			// 
			this.lblInputMeter.BackColor = System.Drawing.Color.Transparent;
			this.lblInputMeter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInputMeter.ForeColor = System.Drawing.Color.Black;
			this.lblInputMeter.Location = new System.Drawing.Point(6, 266);
			this.lblInputMeter.Name = "lblInputMeter";
			this.lblInputMeter.Size = new System.Drawing.Size(56, 40);
			this.lblInputMeter.TabIndex = 322;
			this.lblInputMeter.Text = "Meter Blocks (dBu)";
			this.lblInputMeter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DSPOutMeter1
			// 
			this.DSPOutMeter1.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter1.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter1.Location = new System.Drawing.Point(341, 234);
			this.DSPOutMeter1.Maximum = 60;
			this.DSPOutMeter1.Name = "DSPOutMeter1";
			this.DSPOutMeter1.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter1.TabIndex = 323;
			this.DSPOutMeter1.Threshold = 40;
			this.DSPOutMeter1.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter1.Value = 0;
			// 
			// DSPOutMeter4
			// 
			this.DSPOutMeter4.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter4.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter4.Location = new System.Drawing.Point(413, 234);
			this.DSPOutMeter4.Maximum = 60;
			this.DSPOutMeter4.Name = "DSPOutMeter4";
			this.DSPOutMeter4.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter4.TabIndex = 325;
			this.DSPOutMeter4.Threshold = 40;
			this.DSPOutMeter4.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter4.Value = 0;
			// 
			// DSPOutMeter2
			// 
			this.DSPOutMeter2.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter2.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter2.Location = new System.Drawing.Point(365, 234);
			this.DSPOutMeter2.Maximum = 60;
			this.DSPOutMeter2.Name = "DSPOutMeter2";
			this.DSPOutMeter2.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter2.TabIndex = 327;
			this.DSPOutMeter2.Threshold = 40;
			this.DSPOutMeter2.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter2.Value = 0;
			// 
			// DSPInMeter2
			// 
			this.DSPInMeter2.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter2.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter2.Location = new System.Drawing.Point(110, 234);
			this.DSPInMeter2.Maximum = 60;
			this.DSPInMeter2.Name = "DSPInMeter2";
			this.DSPInMeter2.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter2.TabIndex = 328;
			this.DSPInMeter2.Threshold = 40;
			this.DSPInMeter2.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter2.Value = 0;
			// 
			// ledClipOut8
			// 
			this.ledClipOut8.Active = 0;
			this.ledClipOut8.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut8.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut8.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut8.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut8.Location = new System.Drawing.Point(512, 34);
			this.ledClipOut8.Name = "ledClipOut8";
			this.ledClipOut8.selected = false;
			this.ledClipOut8.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut8.TabIndex = 334;
			// 
			// ledClipOut7
			// 
			this.ledClipOut7.Active = 0;
			this.ledClipOut7.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut7.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut7.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut7.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut7.Location = new System.Drawing.Point(488, 34);
			this.ledClipOut7.Name = "ledClipOut7";
			this.ledClipOut7.selected = false;
			this.ledClipOut7.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut7.TabIndex = 335;
			// 
			// ledClipOut6
			// 
			this.ledClipOut6.Active = 0;
			this.ledClipOut6.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut6.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut6.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut6.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut6.Location = new System.Drawing.Point(464, 34);
			this.ledClipOut6.Name = "ledClipOut6";
			this.ledClipOut6.selected = false;
			this.ledClipOut6.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut6.TabIndex = 336;
			// 
			// ledClipOut5
			// 
			this.ledClipOut5.Active = 0;
			this.ledClipOut5.BackColor = System.Drawing.Color.Transparent;
			this.ledClipOut5.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipOut5.ColorOn = System.Drawing.Color.Red;
			this.ledClipOut5.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipOut5.Location = new System.Drawing.Point(440, 34);
			this.ledClipOut5.Name = "ledClipOut5";
			this.ledClipOut5.selected = false;
			this.ledClipOut5.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut5.TabIndex = 337;
			// 
			// DSPOutput5
			// 
			this.DSPOutput5.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput5.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput5.Location = new System.Drawing.Point(440, 42);
			this.DSPOutput5.Maximum = 80;
			this.DSPOutput5.Name = "DSPOutput5";
			this.DSPOutput5.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput5.TabIndex = 338;
			this.DSPOutput5.Threshold = 60;
			this.DSPOutput5.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput5.Value = 0;
			// 
			// lblOutCh8
			// 
			this.lblOutCh8.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh8.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh8.Location = new System.Drawing.Point(512, 18);
			this.lblOutCh8.Name = "lblOutCh8";
			this.lblOutCh8.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh8.TabIndex = 339;
			this.lblOutCh8.Text = "8";
			// 
			// lblOutCh7
			// 
			this.lblOutCh7.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh7.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh7.Location = new System.Drawing.Point(488, 18);
			this.lblOutCh7.Name = "lblOutCh7";
			this.lblOutCh7.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh7.TabIndex = 340;
			this.lblOutCh7.Text = "7";
			// 
			// lblOutCh6
			// 
			this.lblOutCh6.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh6.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh6.Location = new System.Drawing.Point(464, 18);
			this.lblOutCh6.Name = "lblOutCh6";
			this.lblOutCh6.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh6.TabIndex = 341;
			this.lblOutCh6.Text = "6";
			// 
			// lblOutCh5
			// 
			this.lblOutCh5.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblOutCh5.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh5.Location = new System.Drawing.Point(440, 18);
			this.lblOutCh5.Name = "lblOutCh5";
			this.lblOutCh5.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh5.TabIndex = 342;
			this.lblOutCh5.Text = "5";
			// 
			// DSPOutput6
			// 
			this.DSPOutput6.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput6.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput6.Location = new System.Drawing.Point(464, 42);
			this.DSPOutput6.Maximum = 80;
			this.DSPOutput6.Name = "DSPOutput6";
			this.DSPOutput6.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput6.TabIndex = 347;
			this.DSPOutput6.Threshold = 60;
			this.DSPOutput6.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput6.Value = 0;
			// 
			// DSPOutput7
			// 
			this.DSPOutput7.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput7.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput7.Location = new System.Drawing.Point(488, 42);
			this.DSPOutput7.Maximum = 80;
			this.DSPOutput7.Name = "DSPOutput7";
			this.DSPOutput7.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput7.TabIndex = 348;
			this.DSPOutput7.Threshold = 60;
			this.DSPOutput7.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput7.Value = 0;
			// 
			// DSPOutput8
			// 
			this.DSPOutput8.ClipColor = System.Drawing.Color.Red;
			this.DSPOutput8.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutput8.Location = new System.Drawing.Point(512, 42);
			this.DSPOutput8.Maximum = 80;
			this.DSPOutput8.Name = "DSPOutput8";
			this.DSPOutput8.Size = new System.Drawing.Size(12, 168);
			this.DSPOutput8.TabIndex = 349;
			this.DSPOutput8.Threshold = 60;
			this.DSPOutput8.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutput8.Value = 0;
			// 
			// DSPOutMeter7
			// 
			this.DSPOutMeter7.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter7.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter7.Location = new System.Drawing.Point(488, 234);
			this.DSPOutMeter7.Maximum = 60;
			this.DSPOutMeter7.Name = "DSPOutMeter7";
			this.DSPOutMeter7.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter7.TabIndex = 350;
			this.DSPOutMeter7.Threshold = 40;
			this.DSPOutMeter7.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter7.Value = 0;
			// 
			// DSPOutMeter5
			// 
			this.DSPOutMeter5.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter5.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter5.Location = new System.Drawing.Point(440, 234);
			this.DSPOutMeter5.Maximum = 60;
			this.DSPOutMeter5.Name = "DSPOutMeter5";
			this.DSPOutMeter5.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter5.TabIndex = 352;
			this.DSPOutMeter5.Threshold = 40;
			this.DSPOutMeter5.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter5.Value = 0;
			// 
			// DSPOutMeter8
			// 
			this.DSPOutMeter8.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter8.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter8.Location = new System.Drawing.Point(512, 234);
			this.DSPOutMeter8.Maximum = 60;
			this.DSPOutMeter8.Name = "DSPOutMeter8";
			this.DSPOutMeter8.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter8.TabIndex = 354;
			this.DSPOutMeter8.Threshold = 40;
			this.DSPOutMeter8.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter8.Value = 0;
			// 
			// DSPOutMeter6
			// 
			this.DSPOutMeter6.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter6.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter6.Location = new System.Drawing.Point(464, 234);
			this.DSPOutMeter6.Maximum = 60;
			this.DSPOutMeter6.Name = "DSPOutMeter6";
			this.DSPOutMeter6.Size = new System.Drawing.Size(12, 126);
			this.DSPOutMeter6.TabIndex = 356;
			this.DSPOutMeter6.Threshold = 40;
			this.DSPOutMeter6.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPOutMeter6.Value = 0;
			// 
			// ledClipIn3
			// 
			this.ledClipIn3.Active = 0;
			this.ledClipIn3.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn3.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn3.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn3.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn3.Location = new System.Drawing.Point(137, 34);
			this.ledClipIn3.Name = "ledClipIn3";
			this.ledClipIn3.selected = false;
			this.ledClipIn3.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn3.TabIndex = 360;
			// 
			// ledClipIn4
			// 
			this.ledClipIn4.Active = 0;
			this.ledClipIn4.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn4.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn4.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn4.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn4.Location = new System.Drawing.Point(161, 34);
			this.ledClipIn4.Name = "ledClipIn4";
			this.ledClipIn4.selected = false;
			this.ledClipIn4.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn4.TabIndex = 361;
			// 
			// lblInCh4
			// 
			this.lblInCh4.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh4.ForeColor = System.Drawing.Color.Black;
			this.lblInCh4.Location = new System.Drawing.Point(161, 18);
			this.lblInCh4.Name = "lblInCh4";
			this.lblInCh4.Size = new System.Drawing.Size(16, 16);
			this.lblInCh4.TabIndex = 362;
			this.lblInCh4.Text = "4";
			// 
			// lblInCh3
			// 
			this.lblInCh3.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh3.ForeColor = System.Drawing.Color.Black;
			this.lblInCh3.Location = new System.Drawing.Point(137, 18);
			this.lblInCh3.Name = "lblInCh3";
			this.lblInCh3.Size = new System.Drawing.Size(16, 16);
			this.lblInCh3.TabIndex = 363;
			this.lblInCh3.Text = "3";
			// 
			// DSPInput3
			// 
			this.DSPInput3.ClipColor = System.Drawing.Color.Red;
			this.DSPInput3.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput3.Location = new System.Drawing.Point(137, 42);
			this.DSPInput3.Maximum = 80;
			this.DSPInput3.Name = "DSPInput3";
			this.DSPInput3.Size = new System.Drawing.Size(12, 168);
			this.DSPInput3.TabIndex = 368;
			this.DSPInput3.Threshold = 60;
			this.DSPInput3.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput3.Value = 0;
			// 
			// DSPInput4
			// 
			this.DSPInput4.ClipColor = System.Drawing.Color.Red;
			this.DSPInput4.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput4.Location = new System.Drawing.Point(161, 42);
			this.DSPInput4.Maximum = 80;
			this.DSPInput4.Name = "DSPInput4";
			this.DSPInput4.Size = new System.Drawing.Size(12, 168);
			this.DSPInput4.TabIndex = 369;
			this.DSPInput4.Threshold = 60;
			this.DSPInput4.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput4.Value = 0;
			// 
			// DSPInMeter3
			// 
			this.DSPInMeter3.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter3.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter3.Location = new System.Drawing.Point(137, 234);
			this.DSPInMeter3.Maximum = 60;
			this.DSPInMeter3.Name = "DSPInMeter3";
			this.DSPInMeter3.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter3.TabIndex = 370;
			this.DSPInMeter3.Threshold = 40;
			this.DSPInMeter3.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter3.Value = 0;
			// 
			// DSPInMeter4
			// 
			this.DSPInMeter4.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter4.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter4.Location = new System.Drawing.Point(161, 234);
			this.DSPInMeter4.Maximum = 60;
			this.DSPInMeter4.Name = "DSPInMeter4";
			this.DSPInMeter4.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter4.TabIndex = 371;
			this.DSPInMeter4.Threshold = 40;
			this.DSPInMeter4.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter4.Value = 0;
			// 
			// ledClipIn5
			// 
			this.ledClipIn5.Active = 0;
			this.ledClipIn5.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn5.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn5.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn5.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn5.Location = new System.Drawing.Point(188, 34);
			this.ledClipIn5.Name = "ledClipIn5";
			this.ledClipIn5.selected = false;
			this.ledClipIn5.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn5.TabIndex = 374;
			// 
			// ledClipIn6
			// 
			this.ledClipIn6.Active = 0;
			this.ledClipIn6.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn6.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn6.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn6.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn6.Location = new System.Drawing.Point(212, 34);
			this.ledClipIn6.Name = "ledClipIn6";
			this.ledClipIn6.selected = false;
			this.ledClipIn6.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn6.TabIndex = 375;
			// 
			// lblInCh6
			// 
			this.lblInCh6.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh6.ForeColor = System.Drawing.Color.Black;
			this.lblInCh6.Location = new System.Drawing.Point(212, 18);
			this.lblInCh6.Name = "lblInCh6";
			this.lblInCh6.Size = new System.Drawing.Size(16, 16);
			this.lblInCh6.TabIndex = 376;
			this.lblInCh6.Text = "6";
			// 
			// lblInCh5
			// 
			this.lblInCh5.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh5.ForeColor = System.Drawing.Color.Black;
			this.lblInCh5.Location = new System.Drawing.Point(188, 18);
			this.lblInCh5.Name = "lblInCh5";
			this.lblInCh5.Size = new System.Drawing.Size(16, 16);
			this.lblInCh5.TabIndex = 377;
			this.lblInCh5.Text = "5";
			// 
			// DSPInput5
			// 
			this.DSPInput5.ClipColor = System.Drawing.Color.Red;
			this.DSPInput5.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput5.Location = new System.Drawing.Point(188, 42);
			this.DSPInput5.Maximum = 80;
			this.DSPInput5.Name = "DSPInput5";
			this.DSPInput5.Size = new System.Drawing.Size(12, 168);
			this.DSPInput5.TabIndex = 382;
			this.DSPInput5.Threshold = 60;
			this.DSPInput5.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput5.Value = 0;
			// 
			// DSPInput6
			// 
			this.DSPInput6.ClipColor = System.Drawing.Color.Red;
			this.DSPInput6.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput6.Location = new System.Drawing.Point(212, 42);
			this.DSPInput6.Maximum = 80;
			this.DSPInput6.Name = "DSPInput6";
			this.DSPInput6.Size = new System.Drawing.Size(12, 168);
			this.DSPInput6.TabIndex = 383;
			this.DSPInput6.Threshold = 60;
			this.DSPInput6.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput6.Value = 0;
			// 
			// DSPInMeter5
			// 
			this.DSPInMeter5.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter5.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter5.Location = new System.Drawing.Point(188, 234);
			this.DSPInMeter5.Maximum = 60;
			this.DSPInMeter5.Name = "DSPInMeter5";
			this.DSPInMeter5.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter5.TabIndex = 384;
			this.DSPInMeter5.Threshold = 40;
			this.DSPInMeter5.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter5.Value = 0;
			// 
			// DSPInMeter6
			// 
			this.DSPInMeter6.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter6.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter6.Location = new System.Drawing.Point(212, 234);
			this.DSPInMeter6.Maximum = 60;
			this.DSPInMeter6.Name = "DSPInMeter6";
			this.DSPInMeter6.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter6.TabIndex = 385;
			this.DSPInMeter6.Threshold = 40;
			this.DSPInMeter6.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter6.Value = 0;
			// 
			// ledClipIn7
			// 
			this.ledClipIn7.Active = 0;
			this.ledClipIn7.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn7.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn7.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn7.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn7.Location = new System.Drawing.Point(239, 34);
			this.ledClipIn7.Name = "ledClipIn7";
			this.ledClipIn7.selected = false;
			this.ledClipIn7.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn7.TabIndex = 388;
			// 
			// ledClipIn8
			// 
			this.ledClipIn8.Active = 0;
			this.ledClipIn8.BackColor = System.Drawing.Color.Transparent;
			this.ledClipIn8.ColorOff = System.Drawing.Color.Lavender;
			this.ledClipIn8.ColorOn = System.Drawing.Color.Red;
			this.ledClipIn8.ColorOn1 = System.Drawing.Color.Red;
			this.ledClipIn8.Location = new System.Drawing.Point(263, 34);
			this.ledClipIn8.Name = "ledClipIn8";
			this.ledClipIn8.selected = false;
			this.ledClipIn8.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn8.TabIndex = 389;
			// 
			// lblInCh8
			// 
			this.lblInCh8.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh8.ForeColor = System.Drawing.Color.Black;
			this.lblInCh8.Location = new System.Drawing.Point(263, 18);
			this.lblInCh8.Name = "lblInCh8";
			this.lblInCh8.Size = new System.Drawing.Size(16, 16);
			this.lblInCh8.TabIndex = 390;
			this.lblInCh8.Text = "8";
			// 
			// lblInCh7
			// 
			this.lblInCh7.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblInCh7.ForeColor = System.Drawing.Color.Black;
			this.lblInCh7.Location = new System.Drawing.Point(239, 18);
			this.lblInCh7.Name = "lblInCh7";
			this.lblInCh7.Size = new System.Drawing.Size(16, 16);
			this.lblInCh7.TabIndex = 391;
			this.lblInCh7.Text = "7";
			// 
			// DSPInput7
			// 
			this.DSPInput7.ClipColor = System.Drawing.Color.Red;
			this.DSPInput7.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput7.Location = new System.Drawing.Point(239, 42);
			this.DSPInput7.Maximum = 80;
			this.DSPInput7.Name = "DSPInput7";
			this.DSPInput7.Size = new System.Drawing.Size(12, 168);
			this.DSPInput7.TabIndex = 396;
			this.DSPInput7.Threshold = 60;
			this.DSPInput7.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput7.Value = 0;
			// 
			// DSPInput8
			// 
			this.DSPInput8.ClipColor = System.Drawing.Color.Red;
			this.DSPInput8.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInput8.Location = new System.Drawing.Point(263, 42);
			this.DSPInput8.Maximum = 80;
			this.DSPInput8.Name = "DSPInput8";
			this.DSPInput8.Size = new System.Drawing.Size(12, 168);
			this.DSPInput8.TabIndex = 397;
			this.DSPInput8.Threshold = 60;
			this.DSPInput8.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInput8.Value = 0;
			// 
			// DSPInMeter7
			// 
			this.DSPInMeter7.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter7.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter7.Location = new System.Drawing.Point(239, 234);
			this.DSPInMeter7.Maximum = 60;
			this.DSPInMeter7.Name = "DSPInMeter7";
			this.DSPInMeter7.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter7.TabIndex = 398;
			this.DSPInMeter7.Threshold = 40;
			this.DSPInMeter7.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter7.Value = 0;
			// 
			// DSPInMeter8
			// 
			this.DSPInMeter8.ClipColor = System.Drawing.Color.Red;
			this.DSPInMeter8.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPInMeter8.Location = new System.Drawing.Point(263, 234);
			this.DSPInMeter8.Maximum = 60;
			this.DSPInMeter8.Name = "DSPInMeter8";
			this.DSPInMeter8.Size = new System.Drawing.Size(12, 126);
			this.DSPInMeter8.TabIndex = 399;
			this.DSPInMeter8.Threshold = 40;
			this.DSPInMeter8.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter8.Value = 0;
			// 
			// NERackmountMeterControl
			// 
			this.Controls.Add(this.ledClipIn7);
			this.Controls.Add(this.ledClipIn8);
			this.Controls.Add(this.lblInCh8);
			this.Controls.Add(this.lblInCh7);
			this.Controls.Add(this.DSPInput7);
			this.Controls.Add(this.DSPInput8);
			this.Controls.Add(this.DSPInMeter7);
			this.Controls.Add(this.DSPInMeter8);
			this.Controls.Add(this.ledClipIn5);
			this.Controls.Add(this.ledClipIn6);
			this.Controls.Add(this.lblInCh6);
			this.Controls.Add(this.lblInCh5);
			this.Controls.Add(this.DSPInput5);
			this.Controls.Add(this.DSPInput6);
			this.Controls.Add(this.DSPInMeter5);
			this.Controls.Add(this.DSPInMeter6);
			this.Controls.Add(this.ledClipIn3);
			this.Controls.Add(this.ledClipIn4);
			this.Controls.Add(this.lblInCh4);
			this.Controls.Add(this.lblInCh3);
			this.Controls.Add(this.DSPInput3);
			this.Controls.Add(this.DSPInput4);
			this.Controls.Add(this.DSPInMeter3);
			this.Controls.Add(this.DSPInMeter4);
			this.Controls.Add(this.ledClipOut8);
			this.Controls.Add(this.ledClipOut7);
			this.Controls.Add(this.ledClipOut6);
			this.Controls.Add(this.ledClipOut5);
			this.Controls.Add(this.DSPOutput5);
			this.Controls.Add(this.lblOutCh8);
			this.Controls.Add(this.lblOutCh7);
			this.Controls.Add(this.lblOutCh6);
			this.Controls.Add(this.lblOutCh5);
			this.Controls.Add(this.DSPOutput6);
			this.Controls.Add(this.DSPOutput7);
			this.Controls.Add(this.DSPOutput8);
			this.Controls.Add(this.DSPOutMeter7);
			this.Controls.Add(this.DSPOutMeter5);
			this.Controls.Add(this.DSPOutMeter8);
			this.Controls.Add(this.DSPOutMeter6);
			this.Controls.Add(this.lblOutMeterN20);
			this.Controls.Add(this.lblOutMeterN10);
			this.Controls.Add(this.lblOutMeter0);
			this.Controls.Add(this.lblOutMeter10);
			this.Controls.Add(this.lblOutMeter20);
			this.Controls.Add(this.lblOutMeterN40);
			this.Controls.Add(this.lblOutN10);
			this.Controls.Add(this.lblOut10);
			this.Controls.Add(this.lblOut20);
			this.Controls.Add(this.lblOut0);
			this.Controls.Add(this.lblOutN20);
			this.Controls.Add(this.lblOutN40);
			this.Controls.Add(this.lblOutN60);
			this.Controls.Add(this.ledClipOut4);
			this.Controls.Add(this.ledClipOut3);
			this.Controls.Add(this.ledClipOut2);
			this.Controls.Add(this.ledClipOut1);
			this.Controls.Add(this.lblInMeterN20);
			this.Controls.Add(this.lblInMeterN10);
			this.Controls.Add(this.lblMeterIn0);
			this.Controls.Add(this.lblMeterIn10);
			this.Controls.Add(this.lblMeterIn20);
			this.Controls.Add(this.lblInMeterN40);
			this.Controls.Add(this.lblInN10);
			this.Controls.Add(this.lblIn10);
			this.Controls.Add(this.lblin20);
			this.Controls.Add(this.lblIn0);
			this.Controls.Add(this.lblInN20);
			this.Controls.Add(this.lblInN40);
			this.Controls.Add(this.lblInN60);
			this.Controls.Add(this.lblInClip);
			this.Controls.Add(this.ledClipIn1);
			this.Controls.Add(this.ledClipIn2);
			this.Controls.Add(this.DSPOutput1);
			this.Controls.Add(this.lblInput);
			this.Controls.Add(this.lblOutCh4);
			this.Controls.Add(this.lblOutCh3);
			this.Controls.Add(this.lblOutCh2);
			this.Controls.Add(this.lblOutCh1);
			this.Controls.Add(this.lblInCh2);
			this.Controls.Add(this.lblInCh1);
			this.Controls.Add(this.lblDspOut);
			this.Controls.Add(this.lblDspIn);
			this.Controls.Add(this.DSPInput1);
			this.Controls.Add(this.DSPInput2);
			this.Controls.Add(this.DSPOutput2);
			this.Controls.Add(this.DSPOutput3);
			this.Controls.Add(this.DSPOutput4);
			this.Controls.Add(this.DSPOutMeter3);
			this.Controls.Add(this.DSPInMeter1);
			this.Controls.Add(this.lblInputMeter);
			this.Controls.Add(this.DSPOutMeter1);
			this.Controls.Add(this.DSPOutMeter4);
			this.Controls.Add(this.DSPOutMeter2);
			this.Controls.Add(this.DSPInMeter2);
			this.Name = "NERackmountMeterControl";
			this.Size = new System.Drawing.Size(547, 387);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Label lblOutCh4;
		private System.Windows.Forms.Label lblOutMeterN20;
		private System.Windows.Forms.Label lblOutMeterN10;
		private System.Windows.Forms.Label lblOutMeter0;
		private System.Windows.Forms.Label lblOutMeter10;
		private System.Windows.Forms.Label lblOutMeter20;
		private System.Windows.Forms.Label lblOutMeterN40;
		private System.Windows.Forms.Label lblOutN10;
		private System.Windows.Forms.Label lblOut10;
		private System.Windows.Forms.Label lblOut20;
		private System.Windows.Forms.Label lblOut0;
		private System.Windows.Forms.Label lblOutN20;
		private System.Windows.Forms.Label lblOutN40;
		private System.Windows.Forms.Label lblOutN60;
		private PrineLix.DisplayControls.TriColorLed ledClipOut4;
		private PrineLix.DisplayControls.TriColorLed ledClipOut3;
		private PrineLix.DisplayControls.TriColorLed ledClipOut2;
		private PrineLix.DisplayControls.TriColorLed ledClipOut1;
		private System.Windows.Forms.Label lblInMeterN20;
		private System.Windows.Forms.Label lblInMeterN10;
		private System.Windows.Forms.Label lblMeterIn0;
		private System.Windows.Forms.Label lblMeterIn10;
		private System.Windows.Forms.Label lblMeterIn20;
		private System.Windows.Forms.Label lblInMeterN40;
		private System.Windows.Forms.Label lblInN10;
		private System.Windows.Forms.Label lblIn10;
		private System.Windows.Forms.Label lblin20;
		private System.Windows.Forms.Label lblIn0;
		private System.Windows.Forms.Label lblInN20;
		private System.Windows.Forms.Label lblInN40;
		private System.Windows.Forms.Label lblInN60;
		private System.Windows.Forms.Label lblInClip;
		private PrineLix.DisplayControls.TriColorLed ledClipIn1;
		private PrineLix.DisplayControls.TriColorLed ledClipIn2;
		private PrineLix.DisplayControls.Indicator DSPOutput1;
		private PrineLix.DisplayControls.Indicator DSPInput1;
		private System.Windows.Forms.Label lblInput;
		private System.Windows.Forms.Label lblOutCh3;
		private System.Windows.Forms.Label lblOutCh2;
		private System.Windows.Forms.Label lblOutCh1;
		private System.Windows.Forms.Label lblInCh2;
		private System.Windows.Forms.Label lblInCh1;
		private System.Windows.Forms.Label lblDspOut;
		private System.Windows.Forms.Label lblDspIn;
		private PrineLix.DisplayControls.Indicator DSPInput2;
		private PrineLix.DisplayControls.Indicator DSPOutput2;
		private PrineLix.DisplayControls.Indicator DSPOutput3;
		private PrineLix.DisplayControls.Indicator DSPOutput4;
		private PrineLix.DisplayControls.Indicator DSPOutMeter3;
		private PrineLix.DisplayControls.Indicator DSPInMeter1;
		private System.Windows.Forms.Label lblInputMeter;
		private PrineLix.DisplayControls.Indicator DSPOutMeter1;
		private PrineLix.DisplayControls.Indicator DSPOutMeter4;
		private PrineLix.DisplayControls.Indicator DSPOutMeter2;
		private PrineLix.DisplayControls.Indicator DSPInMeter2;
		private PrineLix.DisplayControls.TriColorLed ledClipOut8;
		private PrineLix.DisplayControls.TriColorLed ledClipOut7;
		private PrineLix.DisplayControls.TriColorLed ledClipOut6;
		private PrineLix.DisplayControls.TriColorLed ledClipOut5;
		private PrineLix.DisplayControls.Indicator DSPOutput5;
		private System.Windows.Forms.Label lblOutCh8;
		private System.Windows.Forms.Label lblOutCh7;
		private System.Windows.Forms.Label lblOutCh6;
		private System.Windows.Forms.Label lblOutCh5;
		private PrineLix.DisplayControls.Indicator DSPOutput6;
		private PrineLix.DisplayControls.Indicator DSPOutput7;
		private PrineLix.DisplayControls.Indicator DSPOutput8;
		private PrineLix.DisplayControls.Indicator DSPOutMeter7;
		private PrineLix.DisplayControls.Indicator DSPOutMeter5;
		private PrineLix.DisplayControls.Indicator DSPOutMeter8;
		private PrineLix.DisplayControls.Indicator DSPOutMeter6;
		private PrineLix.DisplayControls.TriColorLed ledClipIn3;
		private PrineLix.DisplayControls.TriColorLed ledClipIn4;
		private System.Windows.Forms.Label lblInCh4;
		private System.Windows.Forms.Label lblInCh3;
		private PrineLix.DisplayControls.Indicator DSPInput3;
		private PrineLix.DisplayControls.Indicator DSPInput4;
		private PrineLix.DisplayControls.Indicator DSPInMeter3;
		private PrineLix.DisplayControls.Indicator DSPInMeter4;
		private PrineLix.DisplayControls.TriColorLed ledClipIn5;
		private PrineLix.DisplayControls.TriColorLed ledClipIn6;
		private System.Windows.Forms.Label lblInCh6;
		private System.Windows.Forms.Label lblInCh5;
		private PrineLix.DisplayControls.Indicator DSPInput5;
		private PrineLix.DisplayControls.Indicator DSPInput6;
		private PrineLix.DisplayControls.Indicator DSPInMeter5;
		private PrineLix.DisplayControls.Indicator DSPInMeter6;
		private PrineLix.DisplayControls.TriColorLed ledClipIn7;
		private PrineLix.DisplayControls.TriColorLed ledClipIn8;
		private System.Windows.Forms.Label lblInCh8;
		private System.Windows.Forms.Label lblInCh7;
		private PrineLix.DisplayControls.Indicator DSPInput7;
		private PrineLix.DisplayControls.Indicator DSPInput8;
		private PrineLix.DisplayControls.Indicator DSPInMeter7;
		private PrineLix.DisplayControls.Indicator DSPInMeter8;
	}
}
