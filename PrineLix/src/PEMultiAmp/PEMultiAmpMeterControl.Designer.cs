#region Using Directives




using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrineLix.DisplayControls;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
#endregion

namespace PrineLix.PEMultiAmp
	{
	public class PEMultiAmpMeterControl : ThemedControl 
	{
        private PEMultiAmpDevice _device;
        private Timer _meterUpdateTimer;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if(components != null)
					{
					components.Dispose();
					}
				}
					logout();
					base.Dispose( disposing );
			}

	
        protected override void OnHandleCreated(System.EventArgs e)
            {
            base.OnHandleCreated(e);
            _device_onInstalledOptionsChange();
            }


        #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.lblOutCh4 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.lblOut20 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.ledClipOut4 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut3 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut2 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipOut1 = new PrineLix.DisplayControls.TriColorLed();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.lblin20 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.lblInClip = new System.Windows.Forms.Label();
			this.ledClipIn1 = new PrineLix.DisplayControls.TriColorLed();
			this.ledClipIn2 = new PrineLix.DisplayControls.TriColorLed();
			this.DSPOutput1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.DSPInput1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.label4 = new System.Windows.Forms.Label();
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
			this.label10 = new System.Windows.Forms.Label();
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
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Transparent;
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label22.ForeColor = System.Drawing.Color.Black;
			this.label22.Location = new System.Drawing.Point(321, 310);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(18, 12);
			this.label22.TabIndex = 251;
			this.label22.Text = "-20";
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label29
			// 
			this.label29.BackColor = System.Drawing.Color.Transparent;
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label29.ForeColor = System.Drawing.Color.Black;
			this.label29.Location = new System.Drawing.Point(321, 290);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(18, 12);
			this.label29.TabIndex = 252;
			this.label29.Text = "-10";
			this.label29.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.Color.Transparent;
			this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label36.ForeColor = System.Drawing.Color.Black;
			this.label36.Location = new System.Drawing.Point(327, 269);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(14, 12);
			this.label36.TabIndex = 253;
			this.label36.Text = "0";
			this.label36.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label37
			// 
			this.label37.BackColor = System.Drawing.Color.Transparent;
			this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label37.ForeColor = System.Drawing.Color.Black;
			this.label37.Location = new System.Drawing.Point(319, 252);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(20, 12);
			this.label37.TabIndex = 254;
			this.label37.Text = "+10";
			this.label37.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label38
			// 
			this.label38.BackColor = System.Drawing.Color.Transparent;
			this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label38.ForeColor = System.Drawing.Color.Black;
			this.label38.Location = new System.Drawing.Point(319, 234);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(20, 10);
			this.label38.TabIndex = 255;
			this.label38.Text = "+20";
			this.label38.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label39
			// 
			this.label39.BackColor = System.Drawing.Color.Transparent;
			this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label39.ForeColor = System.Drawing.Color.Black;
			this.label39.Location = new System.Drawing.Point(321, 346);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(18, 12);
			this.label39.TabIndex = 256;
			this.label39.Text = "-40";
			this.label39.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label40
			// 
			this.label40.BackColor = System.Drawing.Color.Transparent;
			this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label40.ForeColor = System.Drawing.Color.Black;
			this.label40.Location = new System.Drawing.Point(321, 100);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(18, 12);
			this.label40.TabIndex = 257;
			this.label40.Text = "-10";
			this.label40.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.Color.Transparent;
			this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label41.ForeColor = System.Drawing.Color.Black;
			this.label41.Location = new System.Drawing.Point(319, 62);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(20, 12);
			this.label41.TabIndex = 258;
			this.label41.Text = "+10";
			this.label41.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			this.lblOut20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label43
			// 
			this.label43.BackColor = System.Drawing.Color.Transparent;
			this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label43.ForeColor = System.Drawing.Color.Black;
			this.label43.Location = new System.Drawing.Point(327, 80);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(14, 12);
			this.label43.TabIndex = 260;
			this.label43.Text = "0";
			this.label43.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label44
			// 
			this.label44.BackColor = System.Drawing.Color.Transparent;
			this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label44.ForeColor = System.Drawing.Color.Black;
			this.label44.Location = new System.Drawing.Point(321, 121);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(18, 10);
			this.label44.TabIndex = 261;
			this.label44.Text = "-20";
			this.label44.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label45
			// 
			this.label45.BackColor = System.Drawing.Color.Transparent;
			this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label45.ForeColor = System.Drawing.Color.Black;
			this.label45.Location = new System.Drawing.Point(321, 160);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(18, 12);
			this.label45.TabIndex = 262;
			this.label45.Text = "-40";
			this.label45.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label46
			// 
			this.label46.BackColor = System.Drawing.Color.Transparent;
			this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label46.ForeColor = System.Drawing.Color.Black;
			this.label46.Location = new System.Drawing.Point(321, 198);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(18, 12);
			this.label46.TabIndex = 263;
			this.label46.Text = "-60";
			this.label46.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			this.ledClipOut1.Size = new System.Drawing.Size(10, 10);
			this.ledClipOut1.TabIndex = 272;
			// 
			// label35
			// 
			this.label35.BackColor = System.Drawing.Color.Transparent;
			this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label35.ForeColor = System.Drawing.Color.Black;
			this.label35.Location = new System.Drawing.Point(66, 310);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(18, 12);
			this.label35.TabIndex = 273;
			this.label35.Text = "-20";
			this.label35.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label34
			// 
			this.label34.BackColor = System.Drawing.Color.Transparent;
			this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label34.ForeColor = System.Drawing.Color.Black;
			this.label34.Location = new System.Drawing.Point(66, 290);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(18, 12);
			this.label34.TabIndex = 274;
			this.label34.Text = "-10";
			this.label34.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label33
			// 
			this.label33.BackColor = System.Drawing.Color.Transparent;
			this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label33.ForeColor = System.Drawing.Color.Black;
			this.label33.Location = new System.Drawing.Point(72, 269);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(14, 12);
			this.label33.TabIndex = 275;
			this.label33.Text = "0";
			this.label33.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label32
			// 
			this.label32.BackColor = System.Drawing.Color.Transparent;
			this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label32.ForeColor = System.Drawing.Color.Black;
			this.label32.Location = new System.Drawing.Point(64, 252);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(20, 12);
			this.label32.TabIndex = 276;
			this.label32.Text = "+10";
			this.label32.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label19.ForeColor = System.Drawing.Color.Black;
			this.label19.Location = new System.Drawing.Point(64, 234);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(20, 10);
			this.label19.TabIndex = 277;
			this.label19.Text = "+20";
			this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label17.ForeColor = System.Drawing.Color.Black;
			this.label17.Location = new System.Drawing.Point(66, 346);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(18, 12);
			this.label17.TabIndex = 278;
			this.label17.Text = "-40";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label31
			// 
			this.label31.BackColor = System.Drawing.Color.Transparent;
			this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label31.ForeColor = System.Drawing.Color.Black;
			this.label31.Location = new System.Drawing.Point(66, 100);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(18, 12);
			this.label31.TabIndex = 279;
			this.label31.Text = "-10";
			this.label31.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.Color.Transparent;
			this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label30.ForeColor = System.Drawing.Color.Black;
			this.label30.Location = new System.Drawing.Point(64, 62);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(20, 12);
			this.label30.TabIndex = 280;
			this.label30.Text = "+10";
			this.label30.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			this.lblin20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label27
			// 
			this.label27.BackColor = System.Drawing.Color.Transparent;
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label27.ForeColor = System.Drawing.Color.Black;
			this.label27.Location = new System.Drawing.Point(68, 80);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(18, 12);
			this.label27.TabIndex = 282;
			this.label27.Text = "0";
			this.label27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.Transparent;
			this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label26.ForeColor = System.Drawing.Color.Black;
			this.label26.Location = new System.Drawing.Point(66, 121);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(18, 12);
			this.label26.TabIndex = 283;
			this.label26.Text = "-20";
			this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label25
			// 
			this.label25.BackColor = System.Drawing.Color.Transparent;
			this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label25.ForeColor = System.Drawing.Color.Black;
			this.label25.Location = new System.Drawing.Point(66, 160);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(18, 12);
			this.label25.TabIndex = 284;
			this.label25.Text = "-40";
			this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label28.ForeColor = System.Drawing.Color.Black;
			this.label28.Location = new System.Drawing.Point(66, 198);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(18, 12);
			this.label28.TabIndex = 285;
			this.label28.Text = "-60";
			this.label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblInClip
			// 
			this.lblInClip.BackColor = System.Drawing.Color.Transparent;
			this.lblInClip.Font = this.lblOutCh4.Font;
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
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = this.lblOutCh4.Font;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(14, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 40);
			this.label4.TabIndex = 295;
			this.label4.Text = "I/O levels (dBu)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblOutCh3
			// 
			this.lblOutCh3.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh3.Font = this.lblOutCh4.Font;
			this.lblOutCh3.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh3.Location = new System.Drawing.Point(389, 18);
			this.lblOutCh3.Name = "lblOutCh3";
			this.lblOutCh3.Size = this.lblOutCh4.Size;
			this.lblOutCh3.TabIndex = 297;
			this.lblOutCh3.Text = "3";
			// 
			// lblOutCh2
			// 
			this.lblOutCh2.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh2.Font = this.lblOutCh4.Font;
			this.lblOutCh2.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh2.Location = new System.Drawing.Point(365, 18);
			this.lblOutCh2.Name = "lblOutCh2";
			this.lblOutCh2.Size = this.lblOutCh4.Size;
			this.lblOutCh2.TabIndex = 298;
			this.lblOutCh2.Text = "2";
			// 
			// lblOutCh1
			// 
			this.lblOutCh1.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh1.Font = this.lblOutCh4.Font;
			this.lblOutCh1.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh1.Location = new System.Drawing.Point(341, 18);
			this.lblOutCh1.Name = "lblOutCh1";
			this.lblOutCh1.Size = this.lblOutCh4.Size;
			this.lblOutCh1.TabIndex = 299;
			this.lblOutCh1.Text = "1";
			// 
			// lblInCh2
			// 
			this.lblInCh2.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh2.Font = this.lblOutCh4.Font;
			this.lblInCh2.ForeColor = System.Drawing.Color.Black;
			this.lblInCh2.Location = new System.Drawing.Point(110, 18);
			this.lblInCh2.Name = "lblInCh2";
			this.lblInCh2.Size = this.lblOutCh4.Size;
			this.lblInCh2.TabIndex = 300;
			this.lblInCh2.Text = "2";
			// 
			// lblInCh1
			// 
			this.lblInCh1.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh1.Font = this.lblOutCh4.Font;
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
			this.lblDspIn.Font = this.lblDspOut.Font;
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
			this.DSPInput2.Size = this.DSPInput1.Size;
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
			this.DSPOutput2.Size = this.DSPInput1.Size;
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
			this.DSPOutput3.Size = this.DSPInput1.Size;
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
			this.DSPOutput4.Size = this.DSPInput1.Size;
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
			this.DSPInMeter1.Size = this.DSPOutMeter3.Size;
			this.DSPInMeter1.TabIndex = 319;
			this.DSPInMeter1.Threshold = 40;
			this.DSPInMeter1.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter1.Value = 0;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = this.lblOutCh4.Font;
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(6, 266);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(56, 40);
			this.label10.TabIndex = 322;
			this.label10.Text = "Meter Blocks (dBu)";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DSPOutMeter1
			// 
			this.DSPOutMeter1.ClipColor = System.Drawing.Color.Red;
			this.DSPOutMeter1.LedColor = System.Drawing.Color.GreenYellow;
			this.DSPOutMeter1.Location = new System.Drawing.Point(341, 234);
			this.DSPOutMeter1.Maximum = 60;
			this.DSPOutMeter1.Name = "DSPOutMeter1";
			this.DSPOutMeter1.Size = this.DSPOutMeter3.Size;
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
			this.DSPOutMeter4.Size = this.DSPOutMeter3.Size;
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
			this.DSPOutMeter2.Size = this.DSPOutMeter3.Size;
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
			this.DSPInMeter2.Size = this.DSPOutMeter3.Size;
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
			this.DSPOutput5.Size = this.DSPInput1.Size;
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
			this.lblOutCh7.Font = this.lblOutCh8.Font;
			this.lblOutCh7.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh7.Location = new System.Drawing.Point(488, 18);
			this.lblOutCh7.Name = "lblOutCh7";
			this.lblOutCh7.Size = this.lblOutCh8.Size;
			this.lblOutCh7.TabIndex = 340;
			this.lblOutCh7.Text = "7";
			// 
			// lblOutCh6
			// 
			this.lblOutCh6.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh6.Font = this.lblOutCh8.Font;
			this.lblOutCh6.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh6.Location = new System.Drawing.Point(464, 18);
			this.lblOutCh6.Name = "lblOutCh6";
			this.lblOutCh6.Size = this.lblOutCh8.Size;
			this.lblOutCh6.TabIndex = 341;
			this.lblOutCh6.Text = "6";
			// 
			// lblOutCh5
			// 
			this.lblOutCh5.BackColor = System.Drawing.Color.Transparent;
			this.lblOutCh5.Font = this.lblOutCh8.Font;
			this.lblOutCh5.ForeColor = System.Drawing.Color.Black;
			this.lblOutCh5.Location = new System.Drawing.Point(440, 18);
			this.lblOutCh5.Name = "lblOutCh5";
			this.lblOutCh5.Size = this.lblOutCh8.Size;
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
			this.DSPOutput6.Size = this.DSPInput1.Size;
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
			this.DSPOutput7.Size = this.DSPInput1.Size;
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
			this.DSPOutput8.Size = this.DSPInput1.Size;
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
			this.DSPOutMeter5.Size = this.DSPOutMeter7.Size;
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
			this.DSPOutMeter8.Size = this.DSPOutMeter7.Size;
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
			this.DSPOutMeter6.Size = this.DSPOutMeter7.Size;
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
			this.ledClipIn4.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn4.TabIndex = 361;
			// 
			// lblInCh4
			// 
			this.lblInCh4.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh4.Font = this.lblOutCh4.Font;
			this.lblInCh4.ForeColor = System.Drawing.Color.Black;
			this.lblInCh4.Location = new System.Drawing.Point(161, 18);
			this.lblInCh4.Name = "lblInCh4";
			this.lblInCh4.Size = this.lblOutCh4.Size;
			this.lblInCh4.TabIndex = 362;
			this.lblInCh4.Text = "4";
			// 
			// lblInCh3
			// 
			this.lblInCh3.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh3.Font = this.lblOutCh4.Font;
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
			this.DSPInput4.Size = this.DSPInput3.Size;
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
			this.DSPInMeter3.Size = this.DSPOutMeter3.Size;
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
			this.DSPInMeter4.Size = this.DSPOutMeter3.Size;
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
			this.ledClipIn6.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn6.TabIndex = 375;
			// 
			// lblInCh6
			// 
			this.lblInCh6.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh6.Font = this.lblOutCh4.Font;
			this.lblInCh6.ForeColor = System.Drawing.Color.Black;
			this.lblInCh6.Location = new System.Drawing.Point(212, 18);
			this.lblInCh6.Name = "lblInCh6";
			this.lblInCh6.Size = this.lblOutCh4.Size;
			this.lblInCh6.TabIndex = 376;
			this.lblInCh6.Text = "6";
			// 
			// lblInCh5
			// 
			this.lblInCh5.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh5.Font = this.lblOutCh4.Font;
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
			this.DSPInput6.Size = this.DSPInput5.Size;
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
			this.DSPInMeter5.Size = this.DSPOutMeter3.Size;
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
			this.DSPInMeter6.Size = this.DSPOutMeter3.Size;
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
			this.ledClipIn8.Size = new System.Drawing.Size(10, 10);
			this.ledClipIn8.TabIndex = 389;
			// 
			// lblInCh8
			// 
			this.lblInCh8.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh8.Font = this.lblOutCh4.Font;
			this.lblInCh8.ForeColor = System.Drawing.Color.Black;
			this.lblInCh8.Location = new System.Drawing.Point(263, 18);
			this.lblInCh8.Name = "lblInCh8";
			this.lblInCh8.Size = this.lblOutCh4.Size;
			this.lblInCh8.TabIndex = 390;
			this.lblInCh8.Text = "8";
			// 
			// lblInCh7
			// 
			this.lblInCh7.BackColor = System.Drawing.Color.Transparent;
			this.lblInCh7.Font = this.lblOutCh4.Font;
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
			this.DSPInput8.Size = this.DSPInput7.Size;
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
			this.DSPInMeter7.Size = this.DSPOutMeter3.Size;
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
			this.DSPInMeter8.Size = this.DSPOutMeter3.Size;
			this.DSPInMeter8.TabIndex = 399;
			this.DSPInMeter8.Threshold = 40;
			this.DSPInMeter8.ThresholdColor = System.Drawing.Color.Yellow;
			this.DSPInMeter8.Value = 0;
			// 
			// PEMultiAmpMeterControl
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
			this.Controls.Add(this.label22);
			this.Controls.Add(this.label29);
			this.Controls.Add(this.label36);
			this.Controls.Add(this.label37);
			this.Controls.Add(this.label38);
			this.Controls.Add(this.label39);
			this.Controls.Add(this.label40);
			this.Controls.Add(this.label41);
			this.Controls.Add(this.lblOut20);
			this.Controls.Add(this.label43);
			this.Controls.Add(this.label44);
			this.Controls.Add(this.label45);
			this.Controls.Add(this.label46);
			this.Controls.Add(this.ledClipOut4);
			this.Controls.Add(this.ledClipOut3);
			this.Controls.Add(this.ledClipOut2);
			this.Controls.Add(this.ledClipOut1);
			this.Controls.Add(this.label35);
			this.Controls.Add(this.label34);
			this.Controls.Add(this.label33);
			this.Controls.Add(this.label32);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label31);
			this.Controls.Add(this.label30);
			this.Controls.Add(this.lblin20);
			this.Controls.Add(this.label27);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.label25);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.lblInClip);
			this.Controls.Add(this.ledClipIn1);
			this.Controls.Add(this.ledClipIn2);
			this.Controls.Add(this.DSPOutput1);
			this.Controls.Add(this.label4);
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
			this.Controls.Add(this.label10);
			this.Controls.Add(this.DSPOutMeter1);
			this.Controls.Add(this.DSPOutMeter4);
			this.Controls.Add(this.DSPOutMeter2);
			this.Controls.Add(this.DSPInMeter2);
			this.Name = "PEMultiAmpMeterControl";
			this.Size = new System.Drawing.Size(570, 911);
			this.ResumeLayout(false);

			}
         #endregion

		private System.Windows.Forms.Label lblOutCh4;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label lblOut20;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private PrineLix.DisplayControls.TriColorLed ledClipOut4;
		private PrineLix.DisplayControls.TriColorLed ledClipOut3;
		private PrineLix.DisplayControls.TriColorLed ledClipOut2;
		private PrineLix.DisplayControls.TriColorLed ledClipOut1;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label lblin20;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label lblInClip;
		private PrineLix.DisplayControls.TriColorLed ledClipIn1;
		private PrineLix.DisplayControls.TriColorLed ledClipIn2;
		private PrineLix.DisplayControls.Indicator DSPOutput1;
		private PrineLix.DisplayControls.Indicator DSPInput1;
		private System.Windows.Forms.Label label4;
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
		private System.Windows.Forms.Label label10;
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
		private System.ComponentModel.IContainer components = null;

        protected bool meterInProgress;

        public PEMultiAmpDevice Device
        {
            get => _device;
            set
            {
                if (_device != null)
                {
                    logout();
                    for (int j = 0; j < 2; j++)
                    {
                        _device.getDSP(j).blockChange -= _dsp_blockChange;
                    }
                    _device.onInstalledOptionsChange -= _device_onInstalledOptionsChange;
                }
                _device = value;
                if (_device != null)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        _device.getDSP(i).blockChange += _dsp_blockChange;
                    }
                    _device.onInstalledOptionsChange += _device_onInstalledOptionsChange;
                    if (IsHandleCreated)
                    {
                        _device_onInstalledOptionsChange();
                    }
                }
            }
        }
        public PEMultiAmpMeterControl()
        {
            InitializeComponent();
        }

        bool _loggedIN;
        public void login()
        {
            if (_device != null && !_loggedIN)
            {
                _loggedIN = true;
                for (int i = 0; i < _device.ampChannels; i++)
                {
                    ((NERackmountInput)_device.Inputs(i)).forceMetersRequest++;
                }
                if (_device.dsp1Installed)
                {
                    for (int i = 0; i < _device.getDSP(0).Channels; i++)
                    {
                        if (_device.getDSP(0).meterSupported)
                        {
                            _device.getDSP(0).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.METER).forceRequestMeters++;

                        }
                    }
                }

                if (_device.dsp2Installed)
                {
                    for (int i = 0; i < _device.getDSP(1).Channels; i++)
                    {
                        if (_device.getDSP(1).meterSupported)
                        {
                            _device.getDSP(1).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.METER).forceRequestMeters++;

                        }
                    }
                }

            }
            if (_meterUpdateTimer == null)
            {
                _meterUpdateTimer = new Timer();
                _meterUpdateTimer.Interval = 38;
                _meterUpdateTimer.Tick += updateMeters;
            }
            _meterUpdateTimer.Start();
        }

        public void logout()
        {
            if (_device != null && _loggedIN)
            {
                _loggedIN = false;
                for (int i = 0; i < _device.ampChannels; i++)
                {
                    ((NERackmountInput)_device.Inputs(i)).forceMetersRequest--;
                }
                if (_device.dsp1Installed)
                {
                    for (int i = 0; i < _device.getDSP(0).Channels; i++)
                    {
                        if (_device.getDSP(0).meterSupported)
                        {
                            _device.getDSP(0).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.METER).forceRequestMeters--;

                        }
                    }
                }

                if (_device.dsp2Installed)
                {
                    for (int i = 0; i < _device.getDSP(1).Channels; i++)
                    {
                        if (_device.getDSP(1).meterSupported)
                        {
                            _device.getDSP(1).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.METER).forceRequestMeters--;

                        }
                    }
                }
            }
            _meterUpdateTimer?.Stop();
        }

        private void _device_onInstalledOptionsChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_device_onInstalledOptionsChange));
                return;
            }

            if (_device.dsp1Installed)
            {
                lblInCh5.Location = new Point(188, lblInCh1.Location.Y);
                lblInCh6.Location = new Point(212, lblInCh1.Location.Y);
                lblInCh7.Location = new Point(239, lblInCh1.Location.Y);
                lblInCh8.Location = new Point(263, lblInCh1.Location.Y);
                DSPInput5.Location = new Point(188, DSPInput1.Location.Y);
                DSPInput6.Location = new Point(212, DSPInput1.Location.Y);
                DSPInput7.Location = new Point(239, DSPInput1.Location.Y);
                DSPInput8.Location = new Point(263, DSPInput1.Location.Y);
                DSPInMeter5.Location = new Point(188, DSPInMeter1.Location.Y);
                DSPInMeter6.Location = new Point(212, DSPInMeter1.Location.Y);
                DSPInMeter7.Location = new Point(239, DSPInMeter1.Location.Y);
                DSPInMeter8.Location = new Point(263, DSPInMeter1.Location.Y);
                ledClipIn5.Location = new Point(188, ledClipIn5.Location.Y);
                ledClipIn6.Location = new Point(212, ledClipIn5.Location.Y);
                ledClipIn7.Location = new Point(239, ledClipIn5.Location.Y);
                ledClipIn8.Location = new Point(263, ledClipIn5.Location.Y);
                DSPOutput5.Location = new Point(440, DSPOutput5.Location.Y);
                DSPOutput6.Location = new Point(464, DSPOutput5.Location.Y);
                DSPOutput7.Location = new Point(488, DSPOutput5.Location.Y);
                DSPOutput8.Location = new Point(512, DSPOutput5.Location.Y);
                DSPOutMeter5.Location = new Point(440, DSPOutMeter5.Location.Y);
                DSPOutMeter6.Location = new Point(464, DSPOutMeter5.Location.Y);
                DSPOutMeter7.Location = new Point(488, DSPOutMeter5.Location.Y);
                DSPOutMeter8.Location = new Point(512, DSPOutMeter5.Location.Y);
                ledClipOut5.Location = new Point(440, ledClipOut5.Location.Y);
                ledClipOut6.Location = new Point(464, ledClipOut5.Location.Y);
                ledClipOut7.Location = new Point(488, ledClipOut5.Location.Y);
                ledClipOut8.Location = new Point(512, ledClipOut5.Location.Y);
                lblOutCh5.Location = new Point(440, lblOutCh5.Location.Y);
                lblOutCh6.Location = new Point(464, lblOutCh5.Location.Y);
                lblOutCh7.Location = new Point(488, lblOutCh5.Location.Y);
                lblOutCh8.Location = new Point(512, lblOutCh5.Location.Y);

            }
            else
            {
                lblInCh5.Location = new Point(86, lblInCh1.Location.Y);
                lblInCh6.Location = new Point(110, lblInCh1.Location.Y);
                lblInCh7.Location = new Point(137, lblInCh1.Location.Y);
                lblInCh8.Location = new Point(161, lblInCh1.Location.Y);
                DSPInput5.Location = new Point(86, DSPInput1.Location.Y);
                DSPInput6.Location = new Point(110, DSPInput1.Location.Y);
                DSPInput7.Location = new Point(137, DSPInput1.Location.Y);
                DSPInput8.Location = new Point(161, DSPInput1.Location.Y);
                DSPInMeter5.Location = new Point(86, DSPInMeter1.Location.Y);
                DSPInMeter6.Location = new Point(110, DSPInMeter1.Location.Y);
                DSPInMeter7.Location = new Point(137, DSPInMeter1.Location.Y);
                DSPInMeter8.Location = new Point(161, DSPInMeter1.Location.Y);
                ledClipIn5.Location = new Point(86, ledClipIn5.Location.Y);
                ledClipIn6.Location = new Point(110, ledClipIn5.Location.Y);
                ledClipIn7.Location = new Point(137, ledClipIn5.Location.Y);
                ledClipIn8.Location = new Point(161, ledClipIn5.Location.Y);
                DSPOutput5.Location = new Point(341, DSPOutput5.Location.Y);
                DSPOutput6.Location = new Point(365, DSPOutput5.Location.Y);
                DSPOutput7.Location = new Point(389, DSPOutput5.Location.Y);
                DSPOutput8.Location = new Point(413, DSPOutput5.Location.Y);
                DSPOutMeter5.Location = new Point(341, DSPOutMeter5.Location.Y);
                DSPOutMeter6.Location = new Point(365, DSPOutMeter5.Location.Y);
                DSPOutMeter7.Location = new Point(389, DSPOutMeter5.Location.Y);
                DSPOutMeter8.Location = new Point(413, DSPOutMeter5.Location.Y);
                ledClipOut5.Location = new Point(341, ledClipOut5.Location.Y);
                ledClipOut6.Location = new Point(365, ledClipOut5.Location.Y);
                ledClipOut7.Location = new Point(389, ledClipOut5.Location.Y);
                ledClipOut8.Location = new Point(413, ledClipOut5.Location.Y);
                lblOutCh5.Location = new Point(341, lblOutCh5.Location.Y);
                lblOutCh6.Location = new Point(365, lblOutCh5.Location.Y);
                lblOutCh7.Location = new Point(389, lblOutCh5.Location.Y);
                lblOutCh8.Location = new Point(413, lblOutCh5.Location.Y);

            }

            if (_device.dsp2Installed)
            {
                lblInCh5.Visible = true;
                lblInCh6.Visible = true;
                lblInCh7.Visible = true;
                lblInCh8.Visible = true;
                lblOutCh5.Visible = true;
                lblOutCh6.Visible = true;
                lblOutCh7.Visible = true;
                lblOutCh8.Visible = true;
            }
            else
            {
                lblInCh5.Visible = false;
                lblInCh6.Visible = false;
                lblInCh7.Visible = false;
                lblInCh8.Visible = false;
                lblOutCh5.Visible = false;
                lblOutCh6.Visible = false;
                lblOutCh7.Visible = false;
                lblOutCh8.Visible = false;
            }

            if (_device.DeviceType == 21)
            {
                lblInCh3.Visible = false;
                lblInCh4.Visible = false;
            }
            else
            {
                lblInCh3.Visible = true;
                lblInCh4.Visible = true;
            }

            _dsp_blockChange();
        }

        private void _dsp_blockChange()
        {
            if (!IsHandleCreated || IsDisposed || _device == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_dsp_blockChange));
                return;
            }

            if (_device.dsp1Installed)
            {
                DSPInput1.Visible = true;
                DSPInput2.Visible = true;
                if (_device.numberInputChannels() > 2)
                {
                    DSPInput3.Visible = true;
                    DSPInput4.Visible = true;
                }
                else
                {
                    DSPInput3.Visible = false;
                    DSPInput4.Visible = false;
                }
                ledClipIn1.Visible = true;
                ledClipIn2.Visible = true;
                if (_device.numberInputChannels() > 2)
                {
                    ledClipIn3.Visible = true;
                    ledClipIn4.Visible = true;
                }
                else
                {
                    ledClipIn3.Visible = false;
                    ledClipIn4.Visible = false;
                }
            }
            else
            {
                DSPInput1.Visible = false;
                DSPInput2.Visible = false;
                DSPInput3.Visible = false;
                DSPInput4.Visible = false;
                ledClipIn1.Visible = false;
                ledClipIn2.Visible = false;
                ledClipIn3.Visible = false;
                ledClipIn4.Visible = false;
            }

            if (_device.dsp2Installed)
            {
                DSPInput5.Visible = true;
                DSPInput6.Visible = true;
                DSPInput7.Visible = true;
                DSPInput8.Visible = true;
                ledClipIn5.Visible = true;
                ledClipIn6.Visible = true;
                ledClipIn7.Visible = true;
                ledClipIn8.Visible = true;
            }
            else
            {
                DSPInput5.Visible = false;
                DSPInput6.Visible = false;
                DSPInput7.Visible = false;
                DSPInput8.Visible = false;
                ledClipIn5.Visible = false;
                ledClipIn6.Visible = false;
                ledClipIn7.Visible = false;
                ledClipIn8.Visible = false;
            }

            if (_device.dsp1Installed)
            {
                DSPOutput1.Visible = true;
                DSPOutput2.Visible = true;
                DSPOutput3.Visible = true;
                DSPOutput4.Visible = true;

                ledClipOut1.Visible = true;
                ledClipOut2.Visible = true;
                ledClipOut3.Visible = true;
                ledClipOut4.Visible = true;

            }
            else
            {
                DSPOutput1.Visible = false;
                DSPOutput2.Visible = false;
                DSPOutput3.Visible = false;
                DSPOutput4.Visible = false;

                ledClipOut1.Visible = false;
                ledClipOut2.Visible = false;
                ledClipOut3.Visible = false;
                ledClipOut4.Visible = false;
            }

            if (_device.dsp2Installed)
            {
                DSPOutput5.Visible = true;
                DSPOutput6.Visible = true;
                DSPOutput7.Visible = true;
                DSPOutput8.Visible = true;
                ledClipOut5.Visible = true;
                ledClipOut6.Visible = true;
                ledClipOut7.Visible = true;
                ledClipOut8.Visible = true;

            }
            else
            {
                DSPOutput5.Visible = false;
                DSPOutput6.Visible = false;
                DSPOutput7.Visible = false;
                DSPOutput8.Visible = false;

                ledClipOut5.Visible = false;
                ledClipOut6.Visible = false;
                ledClipOut7.Visible = false;
                ledClipOut8.Visible = false;
            }

            if (_device.dsp1Installed)
            {
                var dsp = _device.getDSP(0);
                DSPInMeter1.Visible = true;
                DSPInMeter1.BackColor = dsp.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPInMeter2.Visible = true;
                DSPInMeter2.BackColor = dsp.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPInMeter3.Visible = _device.numberInputChannels() > 2;
                DSPInMeter3.BackColor = dsp.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPInMeter4.Visible = _device.numberInputChannels() > 3;
                DSPInMeter4.BackColor = dsp.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
            }
            else
            {
                DSPInMeter1.Visible = false;
                DSPInMeter2.Visible = false;
                DSPInMeter3.Visible = false;
                DSPInMeter4.Visible = false;
            }

            if (_device.dsp2Installed)
            {
                var dsp = _device.getDSP(1);
                DSPInMeter5.Visible = true;
                DSPInMeter5.BackColor = dsp.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPInMeter6.Visible = true;
                DSPInMeter6.BackColor = dsp.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPInMeter7.Visible = true;
                DSPInMeter7.BackColor = dsp.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPInMeter8.Visible = true;
                DSPInMeter8.BackColor = dsp.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
            }
            else
            {
                DSPInMeter5.Visible = false;
                DSPInMeter6.Visible = false;
                DSPInMeter7.Visible = false;
                DSPInMeter8.Visible = false;
            }

            if (_device.dsp1Installed)
            {
                var dsp = _device.getDSP(0);

                DSPOutMeter1.Visible = true;
                DSPOutMeter1.BackColor = dsp.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPOutMeter2.Visible = true;
                DSPOutMeter2.BackColor = dsp.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPOutMeter3.Visible = true;
                DSPOutMeter3.BackColor = dsp.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPOutMeter4.Visible = true;
                DSPOutMeter4.BackColor = dsp.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
            }
            else
            {
                DSPOutMeter1.Visible = false;
                DSPOutMeter2.Visible = false;
                DSPOutMeter3.Visible = false;
                DSPOutMeter4.Visible = false;
            }

            if (_device.dsp2Installed)
            {
                var dsp = _device.getDSP(1);

                DSPOutMeter5.Visible = true;
                DSPOutMeter5.BackColor = dsp.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPOutMeter6.Visible = true;
                DSPOutMeter6.BackColor = dsp.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPOutMeter7.Visible = true;
                DSPOutMeter7.BackColor = dsp.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
                DSPOutMeter8.Visible = true;
                DSPOutMeter8.BackColor = dsp.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
            }
            else
            {
                DSPOutMeter5.Visible = false;
                DSPOutMeter6.Visible = false;
                DSPOutMeter7.Visible = false;
                DSPOutMeter8.Visible = false;
            }
        }
        void updateMeters(object sender, System.EventArgs e)
        {
            if (_device != null)
            {

                if (meterInProgress)
                {
                    return;
                }
                meterInProgress = true;
                try
                {

                    DalvitraDSP dsp;
                    if (_device.dsp1Installed)
                    {

                        dsp = _device.getDSP(0);
                        DSPInput1.Value = (int)(60.0f + _device.Inputs(0).Level);
                        DSPInput2.Value = (int)(60.0f + _device.Inputs(1).Level);
                        DSPInput3.Value = (int)(60.0f + _device.Inputs(2).Level);
                        DSPInput4.Value = (int)(60.0f + _device.Inputs(3).Level);


                        DSPOutput1.Value = (int)(60.0f + _device.Outputs(0).Level);
                        DSPOutput2.Value = (int)(60.0f + _device.Outputs(1).Level);
                        DSPOutput3.Value = (int)(60.0f + _device.Outputs(2).Level);
                        DSPOutput4.Value = (int)(60.0f + _device.Outputs(3).Level);

                        ledClipIn1.Active = _device.Inputs(0).Clip ? (byte)1 : (byte)0;
                        ledClipIn2.Active = _device.Inputs(1).Clip ? (byte)1 : (byte)0;
                        ledClipIn3.Active = _device.Inputs(2).Clip ? (byte)1 : (byte)0;
                        ledClipIn4.Active = _device.Inputs(3).Clip ? (byte)1 : (byte)0;
                        ledClipOut1.Active = _device.Outputs(0).Clip ? (byte)1 : (byte)0;
                        ledClipOut2.Active = _device.Outputs(1).Clip ? (byte)1 : (byte)0;
                        ledClipOut3.Active = _device.Outputs(2).Clip ? (byte)1 : (byte)0;
                        ledClipOut4.Active = _device.Outputs(3).Clip ? (byte)1 : (byte)0;

                        if (_device.getDSP(0).meterSupported)
                        {
                            DSPInMeter1.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPInMeter2.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPInMeter3.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPInMeter4.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter1.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter2.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter3.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter4.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                        }
                    }
                    if (_device.dsp2Installed)
                    {
                        dsp = _device.getDSP(1);

                        ledClipIn5.Active = _device.Inputs(4).Clip ? (byte)1 : (byte)0;
                        ledClipIn6.Active = _device.Inputs(5).Clip ? (byte)1 : (byte)0;
                        ledClipIn7.Active = _device.Inputs(6).Clip ? (byte)1 : (byte)0;
                        ledClipIn8.Active = _device.Inputs(7).Clip ? (byte)1 : (byte)0;
                        ledClipOut5.Active = _device.Outputs(4).Clip ? (byte)1 : (byte)0;
                        ledClipOut6.Active = _device.Outputs(5).Clip ? (byte)1 : (byte)0;
                        ledClipOut7.Active = _device.Outputs(6).Clip ? (byte)1 : (byte)0;
                        ledClipOut8.Active = _device.Outputs(7).Clip ? (byte)1 : (byte)0;

                        DSPInput5.Value = (int)(60.0f + _device.Inputs(4).Level);
                        DSPInput6.Value = (int)(60.0f + _device.Inputs(5).Level);
                        DSPInput7.Value = (int)(60.0f + _device.Inputs(6).Level);
                        DSPInput8.Value = (int)(60.0f + _device.Inputs(7).Level);


                        DSPOutput5.Value = (int)(60.0f + _device.Outputs(4).Level);
                        DSPOutput6.Value = (int)(60.0f + _device.Outputs(5).Level);
                        DSPOutput7.Value = (int)(60.0f + _device.Outputs(6).Level);
                        DSPOutput8.Value = (int)(60.0f + _device.Outputs(7).Level);
                        if (_device.getDSP(1).meterSupported)
                        {
                            DSPInMeter5.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPInMeter6.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPInMeter7.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPInMeter8.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter5.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter6.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter7.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                            DSPOutMeter8.Value = (int)(40.0f + ((meterFunc)dsp.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
                        }

                    }
                }


                finally
                {
                    meterInProgress = false;
                }
            }
        }
	}
}
