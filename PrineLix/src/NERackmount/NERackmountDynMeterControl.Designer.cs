namespace PrineLix.NERackmount
{
    public partial class NERackmountDynMeterControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.rIndLimOut4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimIn2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimIn1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.label55 = new System.Windows.Forms.Label();
            this.lblOutCh4 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.GateOpenIn1 = new PrineLix.DisplayControls.TriColorLed();
            this.label24 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblOutCh3 = new System.Windows.Forms.Label();
            this.lblOutCh2 = new System.Windows.Forms.Label();
            this.lblOutCh1 = new System.Windows.Forms.Label();
            this.lblInCh2 = new System.Windows.Forms.Label();
            this.lblInCh1 = new System.Windows.Forms.Label();
            this.rIndCompOut4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompIn2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompIn1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.label3 = new System.Windows.Forms.Label();
            this.GateOpenIn2 = new PrineLix.DisplayControls.TriColorLed();
            this.lblDspOut = new System.Windows.Forms.Label();
            this.lblDspIn = new System.Windows.Forms.Label();
            this.GateOpenOut1 = new PrineLix.DisplayControls.TriColorLed();
            this.label13 = new System.Windows.Forms.Label();
            this.GateOpenOut2 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenOut3 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenOut4 = new PrineLix.DisplayControls.TriColorLed();
            this.rIndLimOut8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimOut5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.lblOutCh8 = new System.Windows.Forms.Label();
            this.lblOutCh7 = new System.Windows.Forms.Label();
            this.lblOutCh6 = new System.Windows.Forms.Label();
            this.lblOutCh5 = new System.Windows.Forms.Label();
            this.rIndCompOut8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenOut5 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenOut6 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenOut7 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenOut8 = new PrineLix.DisplayControls.TriColorLed();
            this.rIndLimIn4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimIn3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn3 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh4 = new System.Windows.Forms.Label();
            this.lblInCh3 = new System.Windows.Forms.Label();
            this.rIndCompIn4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompIn3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn4 = new PrineLix.DisplayControls.TriColorLed();
            this.rIndLimIn6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimIn5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn5 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh6 = new System.Windows.Forms.Label();
            this.lblInCh5 = new System.Windows.Forms.Label();
            this.rIndCompIn6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompIn5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn6 = new PrineLix.DisplayControls.TriColorLed();
            this.rIndLimIn8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndLimIn7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn7 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh8 = new System.Windows.Forms.Label();
            this.lblInCh7 = new System.Windows.Forms.Label();
            this.rIndCompIn8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompIn7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn8 = new PrineLix.DisplayControls.TriColorLed();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = this.label18.Font;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(319, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 12);
            this.label1.TabIndex = 234;
            this.label1.Text = "-30";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(70, 53);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(14, 12);
            this.label18.TabIndex = 293;
            this.label18.Text = "0";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Font = this.label18.Font;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(64, 91);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(18, 12);
            this.label23.TabIndex = 287;
            this.label23.Text = "-20";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = this.label18.Font;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(319, 189);
            this.label2.Name = "label2";
            this.label2.Size = this.label23.Size;
            this.label2.TabIndex = 235;
            this.label2.Text = "-20";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = this.label18.Font;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(319, 223);
            this.label8.Name = "label8";
            this.label8.Size = this.label23.Size;
            this.label8.TabIndex = 236;
            this.label8.Text = "-40";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = this.label18.Font;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(319, 167);
            this.label14.Name = "label14";
            this.label14.Size = this.label23.Size;
            this.label14.TabIndex = 237;
            this.label14.Text = "-10";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = this.label18.Font;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(323, 149);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(14, 12);
            this.label15.TabIndex = 238;
            this.label15.Text = "0";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = this.label18.Font;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(64, 205);
            this.label16.Name = "label16";
            this.label16.Size = this.label23.Size;
            this.label16.TabIndex = 239;
            this.label16.Text = "-30";
            this.label16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.Font = this.label18.Font;
            this.label42.ForeColor = System.Drawing.Color.Black;
            this.label42.Location = new System.Drawing.Point(64, 189);
            this.label42.Name = "label42";
            this.label42.Size = this.label23.Size;
            this.label42.TabIndex = 240;
            this.label42.Text = "-20";
            this.label42.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.Font = this.label18.Font;
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(64, 223);
            this.label52.Name = "label52";
            this.label52.Size = this.label23.Size;
            this.label52.TabIndex = 241;
            this.label52.Text = "-40";
            this.label52.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.Color.Transparent;
            this.label53.Font = this.label18.Font;
            this.label53.ForeColor = System.Drawing.Color.Black;
            this.label53.Location = new System.Drawing.Point(64, 167);
            this.label53.Name = "label53";
            this.label53.Size = this.label23.Size;
            this.label53.TabIndex = 242;
            this.label53.Text = "-10";
            this.label53.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.Font = this.label18.Font;
            this.label54.ForeColor = System.Drawing.Color.Black;
            this.label54.Location = new System.Drawing.Point(68, 149);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(14, 12);
            this.label54.TabIndex = 243;
            this.label54.Text = "0";
            this.label54.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rIndLimOut4
            // 
            this.rIndLimOut4.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut4.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut4.Location = new System.Drawing.Point(411, 149);
            this.rIndLimOut4.Maximum = 80;
            this.rIndLimOut4.Name = "rIndLimOut4";
            this.rIndLimOut4.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut4.TabIndex = 244;
            this.rIndLimOut4.Threshold = 60;
            this.rIndLimOut4.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut4.Value = 0;
            // 
            // rIndLimOut3
            // 
            this.rIndLimOut3.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut3.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut3.Location = new System.Drawing.Point(387, 149);
            this.rIndLimOut3.Maximum = 80;
            this.rIndLimOut3.Name = "rIndLimOut3";
            this.rIndLimOut3.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut3.TabIndex = 245;
            this.rIndLimOut3.Threshold = 60;
            this.rIndLimOut3.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut3.Value = 0;
            // 
            // rIndLimOut2
            // 
            this.rIndLimOut2.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut2.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut2.Location = new System.Drawing.Point(363, 149);
            this.rIndLimOut2.Maximum = 80;
            this.rIndLimOut2.Name = "rIndLimOut2";
            this.rIndLimOut2.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut2.TabIndex = 246;
            this.rIndLimOut2.Threshold = 60;
            this.rIndLimOut2.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut2.Value = 0;
            // 
            // rIndLimOut1
            // 
            this.rIndLimOut1.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut1.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut1.Location = new System.Drawing.Point(339, 149);
            this.rIndLimOut1.Maximum = 80;
            this.rIndLimOut1.Name = "rIndLimOut1";
            this.rIndLimOut1.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut1.TabIndex = 247;
            this.rIndLimOut1.Threshold = 60;
            this.rIndLimOut1.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut1.Value = 0;
            // 
            // rIndLimIn2
            // 
            this.rIndLimIn2.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn2.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn2.Location = new System.Drawing.Point(108, 149);
            this.rIndLimIn2.Maximum = 40;
            this.rIndLimIn2.Name = "rIndLimIn2";
            this.rIndLimIn2.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn2.TabIndex = 248;
            this.rIndLimIn2.Threshold = 60;
            this.rIndLimIn2.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn2.Value = 0;
            // 
            // rIndLimIn1
            // 
            this.rIndLimIn1.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn1.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn1.Location = new System.Drawing.Point(84, 149);
            this.rIndLimIn1.Maximum = 40;
            this.rIndLimIn1.Name = "rIndLimIn1";
            this.rIndLimIn1.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn1.TabIndex = 249;
            this.rIndLimIn1.Threshold = 60;
            this.rIndLimIn1.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn1.Value = 0;
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label55.ForeColor = System.Drawing.Color.Black;
            this.label55.Location = new System.Drawing.Point(2, 157);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(64, 56);
            this.label55.TabIndex = 250;
            this.label55.Text = "Limiter Gain- Reduction (dB)";
            this.label55.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = this.label18.Font;
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(319, 109);
            this.label47.Name = "label47";
            this.label47.Size = this.label23.Size;
            this.label47.TabIndex = 264;
            this.label47.Text = "-30";
            this.label47.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = this.label18.Font;
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(319, 93);
            this.label48.Name = "label48";
            this.label48.Size = this.label23.Size;
            this.label48.TabIndex = 265;
            this.label48.Text = "-20";
            this.label48.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Font = this.label18.Font;
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(319, 127);
            this.label49.Name = "label49";
            this.label49.Size = this.label23.Size;
            this.label49.TabIndex = 266;
            this.label49.Text = "-40";
            this.label49.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Font = this.label18.Font;
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Location = new System.Drawing.Point(319, 71);
            this.label50.Name = "label50";
            this.label50.Size = this.label23.Size;
            this.label50.TabIndex = 267;
            this.label50.Text = "-10";
            this.label50.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Font = this.label18.Font;
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(325, 53);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(14, 12);
            this.label51.TabIndex = 268;
            this.label51.Text = "0";
            this.label51.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GateOpenIn1
            // 
            this.GateOpenIn1.Active = 0;
            this.GateOpenIn1.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn1.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn1.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn1.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn1.Location = new System.Drawing.Point(86, 37);
            this.GateOpenIn1.Name = "GateOpenIn1";
            this.GateOpenIn1.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn1.TabIndex = 309;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Font = this.label18.Font;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(64, 109);
            this.label24.Name = "label24";
            this.label24.Size = this.label23.Size;
            this.label24.TabIndex = 286;
            this.label24.Text = "-30";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = this.label18.Font;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(64, 127);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(18, 12);
            this.label21.TabIndex = 291;
            this.label21.Text = "-40";
            this.label21.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = this.label18.Font;
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(64, 71);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(18, 12);
            this.label20.TabIndex = 292;
            this.label20.Text = "-10";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            // rIndCompOut4
            // 
            this.rIndCompOut4.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut4.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut4.Location = new System.Drawing.Point(411, 53);
            this.rIndCompOut4.Maximum = 80;
            this.rIndCompOut4.Name = "rIndCompOut4";
            this.rIndCompOut4.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut4.TabIndex = 302;
            this.rIndCompOut4.Threshold = 60;
            this.rIndCompOut4.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut4.Value = 0;
            // 
            // rIndCompOut3
            // 
            this.rIndCompOut3.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut3.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut3.Location = new System.Drawing.Point(387, 53);
            this.rIndCompOut3.Maximum = 80;
            this.rIndCompOut3.Name = "rIndCompOut3";
            this.rIndCompOut3.Size = this.rIndCompOut4.Size;
            this.rIndCompOut3.TabIndex = 303;
            this.rIndCompOut3.Threshold = 60;
            this.rIndCompOut3.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut3.Value = 0;
            // 
            // rIndCompOut2
            // 
            this.rIndCompOut2.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut2.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut2.Location = new System.Drawing.Point(363, 53);
            this.rIndCompOut2.Maximum = 80;
            this.rIndCompOut2.Name = "rIndCompOut2";
            this.rIndCompOut2.Size = this.rIndCompOut4.Size;
            this.rIndCompOut2.TabIndex = 304;
            this.rIndCompOut2.Threshold = 60;
            this.rIndCompOut2.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut2.Value = 0;
            // 
            // rIndCompOut1
            // 
            this.rIndCompOut1.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut1.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut1.Location = new System.Drawing.Point(339, 53);
            this.rIndCompOut1.Maximum = 80;
            this.rIndCompOut1.Name = "rIndCompOut1";
            this.rIndCompOut1.Size = this.rIndCompOut4.Size;
            this.rIndCompOut1.TabIndex = 305;
            this.rIndCompOut1.Threshold = 60;
            this.rIndCompOut1.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut1.Value = 0;
            // 
            // rIndCompIn2
            // 
            this.rIndCompIn2.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn2.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn2.Location = new System.Drawing.Point(108, 53);
            this.rIndCompIn2.Maximum = 40;
            this.rIndCompIn2.Name = "rIndCompIn2";
            this.rIndCompIn2.Size = this.rIndCompOut4.Size;
            this.rIndCompIn2.TabIndex = 306;
            this.rIndCompIn2.Threshold = 60;
            this.rIndCompIn2.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn2.Value = 0;
            // 
            // rIndCompIn1
            // 
            this.rIndCompIn1.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn1.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn1.Location = new System.Drawing.Point(84, 53);
            this.rIndCompIn1.Maximum = 40;
            this.rIndCompIn1.Name = "rIndCompIn1";
            this.rIndCompIn1.Size = this.rIndCompOut4.Size;
            this.rIndCompIn1.TabIndex = 307;
            this.rIndCompIn1.Threshold = 60;
            this.rIndCompIn1.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn1.Value = 0;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = this.lblOutCh4.Font;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(4, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 52);
            this.label3.TabIndex = 308;
            this.label3.Text = "Comp Gain- Reduction (dB)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GateOpenIn2
            // 
            this.GateOpenIn2.Active = 0;
            this.GateOpenIn2.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn2.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn2.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn2.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn2.Location = new System.Drawing.Point(110, 37);
            this.GateOpenIn2.Name = "GateOpenIn2";
            this.GateOpenIn2.Size = this.GateOpenIn1.Size;
            this.GateOpenIn2.TabIndex = 310;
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
            // GateOpenOut1
            // 
            this.GateOpenOut1.Active = 0;
            this.GateOpenOut1.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut1.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut1.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut1.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut1.Location = new System.Drawing.Point(341, 37);
            this.GateOpenOut1.Name = "GateOpenOut1";
            this.GateOpenOut1.Size = this.GateOpenIn1.Size;
            this.GateOpenOut1.TabIndex = 320;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = this.lblOutCh4.Font;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(22, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 16);
            this.label13.TabIndex = 321;
            this.label13.Text = "Gate";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GateOpenOut2
            // 
            this.GateOpenOut2.Active = 0;
            this.GateOpenOut2.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut2.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut2.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut2.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut2.Location = new System.Drawing.Point(365, 37);
            this.GateOpenOut2.Name = "GateOpenOut2";
            this.GateOpenOut2.Size = this.GateOpenIn1.Size;
            this.GateOpenOut2.TabIndex = 324;
            // 
            // GateOpenOut3
            // 
            this.GateOpenOut3.Active = 0;
            this.GateOpenOut3.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut3.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut3.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut3.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut3.Location = new System.Drawing.Point(389, 37);
            this.GateOpenOut3.Name = "GateOpenOut3";
            this.GateOpenOut3.Size = this.GateOpenIn1.Size;
            this.GateOpenOut3.TabIndex = 326;
            // 
            // GateOpenOut4
            // 
            this.GateOpenOut4.Active = 0;
            this.GateOpenOut4.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut4.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut4.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut4.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut4.Location = new System.Drawing.Point(413, 37);
            this.GateOpenOut4.Name = "GateOpenOut4";
            this.GateOpenOut4.Size = this.GateOpenIn1.Size;
            this.GateOpenOut4.TabIndex = 329;
            // 
            // rIndLimOut8
            // 
            this.rIndLimOut8.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut8.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut8.Location = new System.Drawing.Point(510, 149);
            this.rIndLimOut8.Maximum = 80;
            this.rIndLimOut8.Name = "rIndLimOut8";
            this.rIndLimOut8.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut8.TabIndex = 330;
            this.rIndLimOut8.Threshold = 60;
            this.rIndLimOut8.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut8.Value = 0;
            // 
            // rIndLimOut7
            // 
            this.rIndLimOut7.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut7.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut7.Location = new System.Drawing.Point(486, 149);
            this.rIndLimOut7.Maximum = 80;
            this.rIndLimOut7.Name = "rIndLimOut7";
            this.rIndLimOut7.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut7.TabIndex = 331;
            this.rIndLimOut7.Threshold = 60;
            this.rIndLimOut7.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut7.Value = 0;
            // 
            // rIndLimOut6
            // 
            this.rIndLimOut6.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut6.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut6.Location = new System.Drawing.Point(462, 149);
            this.rIndLimOut6.Maximum = 80;
            this.rIndLimOut6.Name = "rIndLimOut6";
            this.rIndLimOut6.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut6.TabIndex = 332;
            this.rIndLimOut6.Threshold = 60;
            this.rIndLimOut6.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut6.Value = 0;
            // 
            // rIndLimOut5
            // 
            this.rIndLimOut5.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimOut5.LedColor = System.Drawing.Color.Red;
            this.rIndLimOut5.Location = new System.Drawing.Point(438, 149);
            this.rIndLimOut5.Maximum = 80;
            this.rIndLimOut5.Name = "rIndLimOut5";
            this.rIndLimOut5.Size = new System.Drawing.Size(12, 86);
            this.rIndLimOut5.TabIndex = 333;
            this.rIndLimOut5.Threshold = 60;
            this.rIndLimOut5.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimOut5.Value = 0;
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
            // rIndCompOut8
            // 
            this.rIndCompOut8.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut8.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut8.Location = new System.Drawing.Point(510, 53);
            this.rIndCompOut8.Maximum = 80;
            this.rIndCompOut8.Name = "rIndCompOut8";
            this.rIndCompOut8.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut8.TabIndex = 343;
            this.rIndCompOut8.Threshold = 60;
            this.rIndCompOut8.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut8.Value = 0;
            // 
            // rIndCompOut7
            // 
            this.rIndCompOut7.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut7.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut7.Location = new System.Drawing.Point(486, 53);
            this.rIndCompOut7.Maximum = 80;
            this.rIndCompOut7.Name = "rIndCompOut7";
            this.rIndCompOut7.Size = this.rIndCompOut8.Size;
            this.rIndCompOut7.TabIndex = 344;
            this.rIndCompOut7.Threshold = 60;
            this.rIndCompOut7.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut7.Value = 0;
            // 
            // rIndCompOut6
            // 
            this.rIndCompOut6.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut6.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut6.Location = new System.Drawing.Point(462, 53);
            this.rIndCompOut6.Maximum = 80;
            this.rIndCompOut6.Name = "rIndCompOut6";
            this.rIndCompOut6.Size = this.rIndCompOut8.Size;
            this.rIndCompOut6.TabIndex = 345;
            this.rIndCompOut6.Threshold = 60;
            this.rIndCompOut6.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut6.Value = 0;
            // 
            // rIndCompOut5
            // 
            this.rIndCompOut5.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut5.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut5.Location = new System.Drawing.Point(438, 53);
            this.rIndCompOut5.Maximum = 80;
            this.rIndCompOut5.Name = "rIndCompOut5";
            this.rIndCompOut5.Size = this.rIndCompOut8.Size;
            this.rIndCompOut5.TabIndex = 346;
            this.rIndCompOut5.Threshold = 60;
            this.rIndCompOut5.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut5.Value = 0;
            // 
            // GateOpenOut5
            // 
            this.GateOpenOut5.Active = 0;
            this.GateOpenOut5.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut5.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut5.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut5.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut5.Location = new System.Drawing.Point(440, 37);
            this.GateOpenOut5.Name = "GateOpenOut5";
            this.GateOpenOut5.Size = this.GateOpenIn1.Size;
            this.GateOpenOut5.TabIndex = 351;
            // 
            // GateOpenOut6
            // 
            this.GateOpenOut6.Active = 0;
            this.GateOpenOut6.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut6.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut6.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut6.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut6.Location = new System.Drawing.Point(464, 37);
            this.GateOpenOut6.Name = "GateOpenOut6";
            this.GateOpenOut6.Size = this.GateOpenIn1.Size;
            this.GateOpenOut6.TabIndex = 353;
            // 
            // GateOpenOut7
            // 
            this.GateOpenOut7.Active = 0;
            this.GateOpenOut7.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut7.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut7.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut7.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut7.Location = new System.Drawing.Point(488, 37);
            this.GateOpenOut7.Name = "GateOpenOut7";
            this.GateOpenOut7.Size = this.GateOpenIn1.Size;
            this.GateOpenOut7.TabIndex = 355;
            // 
            // GateOpenOut8
            // 
            this.GateOpenOut8.Active = 0;
            this.GateOpenOut8.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenOut8.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenOut8.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenOut8.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenOut8.Location = new System.Drawing.Point(512, 37);
            this.GateOpenOut8.Name = "GateOpenOut8";
            this.GateOpenOut8.Size = this.GateOpenIn1.Size;
            this.GateOpenOut8.TabIndex = 357;
            // 
            // rIndLimIn4
            // 
            this.rIndLimIn4.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn4.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn4.Location = new System.Drawing.Point(159, 149);
            this.rIndLimIn4.Maximum = 40;
            this.rIndLimIn4.Name = "rIndLimIn4";
            this.rIndLimIn4.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn4.TabIndex = 358;
            this.rIndLimIn4.Threshold = 60;
            this.rIndLimIn4.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn4.Value = 0;
            // 
            // rIndLimIn3
            // 
            this.rIndLimIn3.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn3.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn3.Location = new System.Drawing.Point(135, 149);
            this.rIndLimIn3.Maximum = 40;
            this.rIndLimIn3.Name = "rIndLimIn3";
            this.rIndLimIn3.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn3.TabIndex = 359;
            this.rIndLimIn3.Threshold = 60;
            this.rIndLimIn3.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn3.Value = 0;
            // 
            // GateOpenIn3
            // 
            this.GateOpenIn3.Active = 0;
            this.GateOpenIn3.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn3.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn3.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn3.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn3.Location = new System.Drawing.Point(137, 37);
            this.GateOpenIn3.Name = "GateOpenIn3";
            this.GateOpenIn3.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn3.TabIndex = 366;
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
            // rIndCompIn4
            // 
            this.rIndCompIn4.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn4.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn4.Location = new System.Drawing.Point(159, 53);
            this.rIndCompIn4.Maximum = 40;
            this.rIndCompIn4.Name = "rIndCompIn4";
            this.rIndCompIn4.Size = this.rIndCompOut4.Size;
            this.rIndCompIn4.TabIndex = 364;
            this.rIndCompIn4.Threshold = 60;
            this.rIndCompIn4.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn4.Value = 0;
            // 
            // rIndCompIn3
            // 
            this.rIndCompIn3.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn3.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn3.Location = new System.Drawing.Point(135, 53);
            this.rIndCompIn3.Maximum = 40;
            this.rIndCompIn3.Name = "rIndCompIn3";
            this.rIndCompIn3.Size = this.rIndCompOut4.Size;
            this.rIndCompIn3.TabIndex = 365;
            this.rIndCompIn3.Threshold = 60;
            this.rIndCompIn3.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn3.Value = 0;
            // 
            // GateOpenIn4
            // 
            this.GateOpenIn4.Active = 0;
            this.GateOpenIn4.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn4.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn4.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn4.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn4.Location = new System.Drawing.Point(161, 37);
            this.GateOpenIn4.Name = "GateOpenIn4";
            this.GateOpenIn4.Size = this.GateOpenIn3.Size;
            this.GateOpenIn4.TabIndex = 367;
            // 
            // rIndLimIn6
            // 
            this.rIndLimIn6.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn6.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn6.Location = new System.Drawing.Point(210, 149);
            this.rIndLimIn6.Maximum = 40;
            this.rIndLimIn6.Name = "rIndLimIn6";
            this.rIndLimIn6.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn6.TabIndex = 372;
            this.rIndLimIn6.Threshold = 60;
            this.rIndLimIn6.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn6.Value = 0;
            // 
            // rIndLimIn5
            // 
            this.rIndLimIn5.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn5.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn5.Location = new System.Drawing.Point(186, 149);
            this.rIndLimIn5.Maximum = 40;
            this.rIndLimIn5.Name = "rIndLimIn5";
            this.rIndLimIn5.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn5.TabIndex = 373;
            this.rIndLimIn5.Threshold = 60;
            this.rIndLimIn5.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn5.Value = 0;
            // 
            // GateOpenIn5
            // 
            this.GateOpenIn5.Active = 0;
            this.GateOpenIn5.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn5.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn5.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn5.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn5.Location = new System.Drawing.Point(188, 37);
            this.GateOpenIn5.Name = "GateOpenIn5";
            this.GateOpenIn5.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn5.TabIndex = 380;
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
            // rIndCompIn6
            // 
            this.rIndCompIn6.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn6.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn6.Location = new System.Drawing.Point(210, 53);
            this.rIndCompIn6.Maximum = 40;
            this.rIndCompIn6.Name = "rIndCompIn6";
            this.rIndCompIn6.Size = this.rIndCompOut4.Size;
            this.rIndCompIn6.TabIndex = 378;
            this.rIndCompIn6.Threshold = 60;
            this.rIndCompIn6.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn6.Value = 0;
            // 
            // rIndCompIn5
            // 
            this.rIndCompIn5.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn5.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn5.Location = new System.Drawing.Point(186, 53);
            this.rIndCompIn5.Maximum = 40;
            this.rIndCompIn5.Name = "rIndCompIn5";
            this.rIndCompIn5.Size = this.rIndCompOut4.Size;
            this.rIndCompIn5.TabIndex = 379;
            this.rIndCompIn5.Threshold = 60;
            this.rIndCompIn5.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn5.Value = 0;
            // 
            // GateOpenIn6
            // 
            this.GateOpenIn6.Active = 0;
            this.GateOpenIn6.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn6.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn6.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn6.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn6.Location = new System.Drawing.Point(212, 37);
            this.GateOpenIn6.Name = "GateOpenIn6";
            this.GateOpenIn6.Size = this.GateOpenIn5.Size;
            this.GateOpenIn6.TabIndex = 381;
            // 
            // rIndLimIn8
            // 
            this.rIndLimIn8.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn8.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn8.Location = new System.Drawing.Point(261, 149);
            this.rIndLimIn8.Maximum = 40;
            this.rIndLimIn8.Name = "rIndLimIn8";
            this.rIndLimIn8.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn8.TabIndex = 386;
            this.rIndLimIn8.Threshold = 60;
            this.rIndLimIn8.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn8.Value = 0;
            // 
            // rIndLimIn7
            // 
            this.rIndLimIn7.ClipColor = System.Drawing.Color.Yellow;
            this.rIndLimIn7.LedColor = System.Drawing.Color.Red;
            this.rIndLimIn7.Location = new System.Drawing.Point(237, 149);
            this.rIndLimIn7.Maximum = 40;
            this.rIndLimIn7.Name = "rIndLimIn7";
            this.rIndLimIn7.Size = new System.Drawing.Size(12, 86);
            this.rIndLimIn7.TabIndex = 387;
            this.rIndLimIn7.Threshold = 60;
            this.rIndLimIn7.ThresholdColor = System.Drawing.Color.Red;
            this.rIndLimIn7.Value = 0;
            // 
            // GateOpenIn7
            // 
            this.GateOpenIn7.Active = 0;
            this.GateOpenIn7.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn7.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn7.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn7.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn7.Location = new System.Drawing.Point(239, 37);
            this.GateOpenIn7.Name = "GateOpenIn7";
            this.GateOpenIn7.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn7.TabIndex = 394;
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
            // rIndCompIn8
            // 
            this.rIndCompIn8.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn8.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn8.Location = new System.Drawing.Point(261, 53);
            this.rIndCompIn8.Maximum = 40;
            this.rIndCompIn8.Name = "rIndCompIn8";
            this.rIndCompIn8.Size = this.rIndCompOut4.Size;
            this.rIndCompIn8.TabIndex = 392;
            this.rIndCompIn8.Threshold = 60;
            this.rIndCompIn8.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn8.Value = 0;
            // 
            // rIndCompIn7
            // 
            this.rIndCompIn7.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompIn7.LedColor = System.Drawing.Color.Red;
            this.rIndCompIn7.Location = new System.Drawing.Point(237, 53);
            this.rIndCompIn7.Maximum = 40;
            this.rIndCompIn7.Name = "rIndCompIn7";
            this.rIndCompIn7.Size = this.rIndCompOut4.Size;
            this.rIndCompIn7.TabIndex = 393;
            this.rIndCompIn7.Threshold = 60;
            this.rIndCompIn7.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompIn7.Value = 0;
            // 
            // GateOpenIn8
            // 
            this.GateOpenIn8.Active = 0;
            this.GateOpenIn8.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn8.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn8.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn8.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn8.Location = new System.Drawing.Point(263, 37);
            this.GateOpenIn8.Name = "GateOpenIn8";
            this.GateOpenIn8.Size = this.GateOpenIn7.Size;
            this.GateOpenIn8.TabIndex = 395;
            // 
            // NERackmountDynMeterControl
            // 
            this.Controls.Add(this.rIndLimIn8);
            this.Controls.Add(this.rIndLimIn7);
            this.Controls.Add(this.lblInCh8);
            this.Controls.Add(this.lblInCh7);
            this.Controls.Add(this.rIndCompIn8);
            this.Controls.Add(this.rIndCompIn7);
            this.Controls.Add(this.GateOpenIn7);
            this.Controls.Add(this.GateOpenIn8);
            this.Controls.Add(this.rIndLimIn6);
            this.Controls.Add(this.rIndLimIn5);
            this.Controls.Add(this.lblInCh6);
            this.Controls.Add(this.lblInCh5);
            this.Controls.Add(this.rIndCompIn6);
            this.Controls.Add(this.rIndCompIn5);
            this.Controls.Add(this.GateOpenIn5);
            this.Controls.Add(this.GateOpenIn6);
            this.Controls.Add(this.rIndLimIn4);
            this.Controls.Add(this.rIndLimIn3);
            this.Controls.Add(this.lblInCh4);
            this.Controls.Add(this.lblInCh3);
            this.Controls.Add(this.rIndCompIn4);
            this.Controls.Add(this.rIndCompIn3);
            this.Controls.Add(this.GateOpenIn3);
            this.Controls.Add(this.GateOpenIn4);
            this.Controls.Add(this.rIndLimOut8);
            this.Controls.Add(this.rIndLimOut7);
            this.Controls.Add(this.rIndLimOut6);
            this.Controls.Add(this.rIndLimOut5);
            this.Controls.Add(this.lblOutCh8);
            this.Controls.Add(this.lblOutCh7);
            this.Controls.Add(this.lblOutCh6);
            this.Controls.Add(this.lblOutCh5);
            this.Controls.Add(this.rIndCompOut8);
            this.Controls.Add(this.rIndCompOut7);
            this.Controls.Add(this.rIndCompOut6);
            this.Controls.Add(this.rIndCompOut5);
            this.Controls.Add(this.GateOpenOut5);
            this.Controls.Add(this.GateOpenOut6);
            this.Controls.Add(this.GateOpenOut7);
            this.Controls.Add(this.GateOpenOut8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.rIndLimOut4);
            this.Controls.Add(this.rIndLimOut3);
            this.Controls.Add(this.rIndLimOut2);
            this.Controls.Add(this.rIndLimOut1);
            this.Controls.Add(this.rIndLimIn2);
            this.Controls.Add(this.rIndLimIn1);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblOutCh4);
            this.Controls.Add(this.lblOutCh3);
            this.Controls.Add(this.lblOutCh2);
            this.Controls.Add(this.lblOutCh1);
            this.Controls.Add(this.lblInCh2);
            this.Controls.Add(this.lblInCh1);
            this.Controls.Add(this.rIndCompOut4);
            this.Controls.Add(this.rIndCompOut3);
            this.Controls.Add(this.rIndCompOut2);
            this.Controls.Add(this.rIndCompOut1);
            this.Controls.Add(this.rIndCompIn2);
            this.Controls.Add(this.rIndCompIn1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.GateOpenIn1);
            this.Controls.Add(this.GateOpenIn2);
            this.Controls.Add(this.lblDspOut);
            this.Controls.Add(this.lblDspIn);
            this.Controls.Add(this.GateOpenOut1);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.GateOpenOut2);
            this.Controls.Add(this.GateOpenOut3);
            this.Controls.Add(this.GateOpenOut4);
            this.Name = "PEMultiAmpMeterControl";
            this.Size = new System.Drawing.Size(570, 259);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut4;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut3;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut2;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut1;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn2;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn1;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label lblOutCh4;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblOutCh3;
        private System.Windows.Forms.Label lblOutCh2;
        private System.Windows.Forms.Label lblOutCh1;
        private System.Windows.Forms.Label lblInCh2;
        private System.Windows.Forms.Label lblInCh1;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut4;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut3;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut2;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut1;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn2;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn1;
        private System.Windows.Forms.Label label3;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn2;
        private System.Windows.Forms.Label lblDspOut;
        private System.Windows.Forms.Label lblDspIn;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut1;
        private System.Windows.Forms.Label label13;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut2;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut3;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut4;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut8;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut7;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut6;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimOut5;
        private System.Windows.Forms.Label lblOutCh8;
        private System.Windows.Forms.Label lblOutCh7;
        private System.Windows.Forms.Label lblOutCh6;
        private System.Windows.Forms.Label lblOutCh5;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut8;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut7;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut6;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompOut5;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut5;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut6;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut7;
        private PrineLix.DisplayControls.TriColorLed GateOpenOut8;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn4;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn3;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn3;
        private System.Windows.Forms.Label lblInCh4;
        private System.Windows.Forms.Label lblInCh3;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn4;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn3;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn4;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn6;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn5;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn5;
        private System.Windows.Forms.Label lblInCh6;
        private System.Windows.Forms.Label lblInCh5;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn6;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn5;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn6;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn8;
        private PrineLix.DisplayControls.ReverseIndicator rIndLimIn7;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn7;
        private System.Windows.Forms.Label lblInCh8;
        private System.Windows.Forms.Label lblInCh7;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn8;
        private PrineLix.DisplayControls.ReverseIndicator rIndCompIn7;
        private PrineLix.DisplayControls.TriColorLed GateOpenIn8;
    }
}
