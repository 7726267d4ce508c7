namespace PrineLix.AudioControls
{
    partial class frmRemoteGainControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.txtRearLevel1 = new System.Windows.Forms.TextBox();
            this.txtRearLevel2 = new System.Windows.Forms.TextBox();
            this.txtRearLevel3 = new System.Windows.Forms.TextBox();
            this.txtRearLevel4 = new System.Windows.Forms.TextBox();
            this.txtRearLevel5 = new System.Windows.Forms.TextBox();
            this.txtRearLevel6 = new System.Windows.Forms.TextBox();
            this.txtRearLevel7 = new System.Windows.Forms.TextBox();
            this.txtRD8C1 = new System.Windows.Forms.TextBox();
            this.txtRearLevel8 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRD8C2 = new System.Windows.Forms.TextBox();
            this.txtRD8C3 = new System.Windows.Forms.TextBox();
            this.txtRD8C4 = new System.Windows.Forms.TextBox();
            this.txtRD8C5 = new System.Windows.Forms.TextBox();
            this.txtRD8C6 = new System.Windows.Forms.TextBox();
            this.txtRD8C7 = new System.Windows.Forms.TextBox();
            this.txtRD8C8 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.knobRD8C1 = new PrineLix.DisplayControls.KnobControl();
            this.label26 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.ledRD8CActive1 = new PrineLix.DisplayControls.TriColorLed();
            this.selRD8C8 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C8 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C7 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C7 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C6 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C6 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C5 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C5 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C4 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C4 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C3 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C3 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C2 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRD8C2 = new PrineLix.DisplayControls.KnobControl();
            this.selRD8C1 = new PrineLix.DisplayControls.ledselectBtn();
            this.label25 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.knobRearPanel8 = new PrineLix.DisplayControls.KnobControl();
            this.btnRemoteLevel8 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnRemoteLevel7 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRearPanel7 = new PrineLix.DisplayControls.KnobControl();
            this.knobRearPanel2 = new PrineLix.DisplayControls.KnobControl();
            this.btnRemoteLevel2 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnRemoteLevel1 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRearPanel1 = new PrineLix.DisplayControls.KnobControl();
            this.knobRearPanel6 = new PrineLix.DisplayControls.KnobControl();
            this.btnRemoteLevel6 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnRemoteLevel5 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRearPanel5 = new PrineLix.DisplayControls.KnobControl();
            this.knobRearPanel4 = new PrineLix.DisplayControls.KnobControl();
            this.btnRemoteLevel4 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnRemoteLevel3 = new PrineLix.DisplayControls.ledselectBtn();
            this.knobRearPanel3 = new PrineLix.DisplayControls.KnobControl();
            this.label19 = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.lblLinkGroup = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.dalvitraLogo2 = new PrineLix.DisplayControls.DalvitraLogo();
            this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTotal
            // 
            this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtTotal.Location = new System.Drawing.Point(115, 339);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(54, 20);
            this.txtTotal.TabIndex = 131;
            this.txtTotal.Text = "OFF";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtTotal, "Total Amount of Attenuation applied in this Block.  This is the sum of the WR5 & Assigned Attenuations in this Block.");
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.Location = new System.Drawing.Point(14, 22);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(155, 17);
            this.chkSubPreset.TabIndex = 164;
            this.chkSubPreset.Text = "Assign to sub-preset";
            this.toolTip1.SetToolTip(this.chkSubPreset, "Check this box to assign this block to the sub-preset.\nWhen a sub-preset save is performed only those blocks\nwhich are currently assigned to the sub-preset will be saved.");
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // txtRearLevel1
            // 
            this.txtRearLevel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel1.Location = new System.Drawing.Point(115, 63);
            this.txtRearLevel1.Name = "txtRearLevel1";
            this.txtRearLevel1.ReadOnly = true;
            this.txtRearLevel1.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel1.TabIndex = 181;
            this.txtRearLevel1.Text = "OFF";
            this.txtRearLevel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel2
            // 
            this.txtRearLevel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel2.Location = new System.Drawing.Point(115, 89);
            this.txtRearLevel2.Name = "txtRearLevel2";
            this.txtRearLevel2.ReadOnly = true;
            this.txtRearLevel2.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel2.TabIndex = 182;
            this.txtRearLevel2.Text = "OFF";
            this.txtRearLevel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel3
            // 
            this.txtRearLevel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel3.Location = new System.Drawing.Point(115, 115);
            this.txtRearLevel3.Name = "txtRearLevel3";
            this.txtRearLevel3.ReadOnly = true;
            this.txtRearLevel3.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel3.TabIndex = 183;
            this.txtRearLevel3.Text = "OFF";
            this.txtRearLevel3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel4
            // 
            this.txtRearLevel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel4.Location = new System.Drawing.Point(115, 141);
            this.txtRearLevel4.Name = "txtRearLevel4";
            this.txtRearLevel4.ReadOnly = true;
            this.txtRearLevel4.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel4.TabIndex = 184;
            this.txtRearLevel4.Text = "OFF";
            this.txtRearLevel4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel5
            // 
            this.txtRearLevel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel5.Location = new System.Drawing.Point(115, 168);
            this.txtRearLevel5.Name = "txtRearLevel5";
            this.txtRearLevel5.ReadOnly = true;
            this.txtRearLevel5.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel5.TabIndex = 185;
            this.txtRearLevel5.Text = "OFF";
            this.txtRearLevel5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel6
            // 
            this.txtRearLevel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel6.Location = new System.Drawing.Point(115, 194);
            this.txtRearLevel6.Name = "txtRearLevel6";
            this.txtRearLevel6.ReadOnly = true;
            this.txtRearLevel6.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel6.TabIndex = 186;
            this.txtRearLevel6.Text = "OFF";
            this.txtRearLevel6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel7
            // 
            this.txtRearLevel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel7.Location = new System.Drawing.Point(115, 219);
            this.txtRearLevel7.Name = "txtRearLevel7";
            this.txtRearLevel7.ReadOnly = true;
            this.txtRearLevel7.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel7.TabIndex = 187;
            this.txtRearLevel7.Text = "OFF";
            this.txtRearLevel7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C1
            // 
            this.txtRD8C1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C1.Location = new System.Drawing.Point(112, 65);
            this.txtRD8C1.Name = "txtRD8C1";
            this.txtRD8C1.ReadOnly = true;
            this.txtRD8C1.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C1.TabIndex = 190;
            this.txtRD8C1.Text = "OFF";
            this.txtRD8C1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRearLevel8
            // 
            this.txtRearLevel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRearLevel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRearLevel8.Location = new System.Drawing.Point(115, 245);
            this.txtRearLevel8.Name = "txtRearLevel8";
            this.txtRearLevel8.ReadOnly = true;
            this.txtRearLevel8.Size = new System.Drawing.Size(54, 20);
            this.txtRearLevel8.TabIndex = 192;
            this.txtRearLevel8.Text = "OFF";
            this.txtRearLevel8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(7, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 15);
            this.label3.TabIndex = 195;
            this.label3.Text = "1";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label4.Location = new System.Drawing.Point(7, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 15);
            this.label4.TabIndex = 196;
            this.label4.Text = "2";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label5.Location = new System.Drawing.Point(7, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 197;
            this.label5.Text = "3";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label6.Location = new System.Drawing.Point(7, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 15);
            this.label6.TabIndex = 198;
            this.label6.Text = "4";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label7.Location = new System.Drawing.Point(7, 169);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 15);
            this.label7.TabIndex = 199;
            this.label7.Text = "5";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label8.Location = new System.Drawing.Point(7, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 15);
            this.label8.TabIndex = 200;
            this.label8.Text = "6";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label9.Location = new System.Drawing.Point(7, 220);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 15);
            this.label9.TabIndex = 201;
            this.label9.Text = "7";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label10.Location = new System.Drawing.Point(7, 246);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 15);
            this.label10.TabIndex = 202;
            this.label10.Text = "8";
            // 
            // txtRD8C2
            // 
            this.txtRD8C2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C2.Location = new System.Drawing.Point(111, 91);
            this.txtRD8C2.Name = "txtRD8C2";
            this.txtRD8C2.ReadOnly = true;
            this.txtRD8C2.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C2.TabIndex = 204;
            this.txtRD8C2.Text = "OFF";
            this.txtRD8C2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C3
            // 
            this.txtRD8C3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C3.Location = new System.Drawing.Point(111, 117);
            this.txtRD8C3.Name = "txtRD8C3";
            this.txtRD8C3.ReadOnly = true;
            this.txtRD8C3.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C3.TabIndex = 208;
            this.txtRD8C3.Text = "OFF";
            this.txtRD8C3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C4
            // 
            this.txtRD8C4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C4.Location = new System.Drawing.Point(112, 143);
            this.txtRD8C4.Name = "txtRD8C4";
            this.txtRD8C4.ReadOnly = true;
            this.txtRD8C4.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C4.TabIndex = 212;
            this.txtRD8C4.Text = "OFF";
            this.txtRD8C4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C5
            // 
            this.txtRD8C5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C5.Location = new System.Drawing.Point(111, 170);
            this.txtRD8C5.Name = "txtRD8C5";
            this.txtRD8C5.ReadOnly = true;
            this.txtRD8C5.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C5.TabIndex = 216;
            this.txtRD8C5.Text = "OFF";
            this.txtRD8C5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C6
            // 
            this.txtRD8C6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C6.Location = new System.Drawing.Point(111, 196);
            this.txtRD8C6.Name = "txtRD8C6";
            this.txtRD8C6.ReadOnly = true;
            this.txtRD8C6.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C6.TabIndex = 220;
            this.txtRD8C6.Text = "OFF";
            this.txtRD8C6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C7
            // 
            this.txtRD8C7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C7.Location = new System.Drawing.Point(111, 221);
            this.txtRD8C7.Name = "txtRD8C7";
            this.txtRD8C7.ReadOnly = true;
            this.txtRD8C7.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C7.TabIndex = 224;
            this.txtRD8C7.Text = "OFF";
            this.txtRD8C7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRD8C8
            // 
            this.txtRD8C8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRD8C8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtRD8C8.Location = new System.Drawing.Point(111, 247);
            this.txtRD8C8.Name = "txtRD8C8";
            this.txtRD8C8.ReadOnly = true;
            this.txtRD8C8.Size = new System.Drawing.Size(54, 20);
            this.txtRD8C8.TabIndex = 228;
            this.txtRD8C8.Text = "OFF";
            this.txtRD8C8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label18.Location = new System.Drawing.Point(63, 27);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(74, 15);
            this.label18.TabIndex = 233;
            this.label18.Text = "RD8C Active";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(3, 246);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 15);
            this.label2.TabIndex = 249;
            this.label2.Text = "8";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label11.Location = new System.Drawing.Point(3, 220);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(15, 15);
            this.label11.TabIndex = 248;
            this.label11.Text = "7";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label12.Location = new System.Drawing.Point(3, 195);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 15);
            this.label12.TabIndex = 247;
            this.label12.Text = "6";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label13.Location = new System.Drawing.Point(3, 169);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 15);
            this.label13.TabIndex = 246;
            this.label13.Text = "5";
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label14.Location = new System.Drawing.Point(3, 142);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 15);
            this.label14.TabIndex = 245;
            this.label14.Text = "4";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label15.Location = new System.Drawing.Point(3, 116);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 15);
            this.label15.TabIndex = 244;
            this.label15.Text = "3";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label16.Location = new System.Drawing.Point(3, 90);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 15);
            this.label16.TabIndex = 243;
            this.label16.Text = "2";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label17.Location = new System.Drawing.Point(3, 64);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 15);
            this.label17.TabIndex = 242;
            this.label17.Text = "1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.knobRD8C1);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.ledRD8CActive1);
            this.panel2.Controls.Add(this.selRD8C8);
            this.panel2.Controls.Add(this.knobRD8C8);
            this.panel2.Controls.Add(this.txtRD8C8);
            this.panel2.Controls.Add(this.selRD8C7);
            this.panel2.Controls.Add(this.knobRD8C7);
            this.panel2.Controls.Add(this.txtRD8C7);
            this.panel2.Controls.Add(this.selRD8C6);
            this.panel2.Controls.Add(this.knobRD8C6);
            this.panel2.Controls.Add(this.txtRD8C6);
            this.panel2.Controls.Add(this.selRD8C5);
            this.panel2.Controls.Add(this.knobRD8C5);
            this.panel2.Controls.Add(this.txtRD8C5);
            this.panel2.Controls.Add(this.selRD8C4);
            this.panel2.Controls.Add(this.knobRD8C4);
            this.panel2.Controls.Add(this.txtRD8C4);
            this.panel2.Controls.Add(this.selRD8C3);
            this.panel2.Controls.Add(this.knobRD8C3);
            this.panel2.Controls.Add(this.txtRD8C3);
            this.panel2.Controls.Add(this.selRD8C2);
            this.panel2.Controls.Add(this.knobRD8C2);
            this.panel2.Controls.Add(this.txtRD8C2);
            this.panel2.Controls.Add(this.selRD8C1);
            this.panel2.Controls.Add(this.txtRD8C1);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Location = new System.Drawing.Point(200, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(181, 271);
            this.panel2.TabIndex = 258;
            // 
            // knobRD8C1
            // 
            this.knobRD8C1.borderWidth = 3;
            this.knobRD8C1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C1.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C1.LargeChange = 20;
            this.knobRD8C1.Location = new System.Drawing.Point(84, 61);
            this.knobRD8C1.Maximum = 127;
            this.knobRD8C1.Minimum = 0;
            this.knobRD8C1.Name = "knobRD8C1";
            this.knobRD8C1.readOnly = true;
            this.knobRD8C1.ShowLargeScale = true;
            this.knobRD8C1.ShowSmallScale = false;
            this.knobRD8C1.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C1.SmallChange = 1;
            this.knobRD8C1.TabIndex = 191;
            this.knobRD8C1.Value = 0;
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label26.Location = new System.Drawing.Point(20, 46);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 15);
            this.label26.TabIndex = 260;
            this.label26.Text = "Enabled";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label20.Location = new System.Drawing.Point(42, 1);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(114, 17);
            this.label20.TabIndex = 258;
            this.label20.Text = "RD8C Controls";
            // 
            // ledRD8CActive1
            // 
            this.ledRD8CActive1.Active = 0;
            this.ledRD8CActive1.BackColor = System.Drawing.Color.DarkGray;
            this.ledRD8CActive1.ColorOff = System.Drawing.Color.Lavender;
            this.ledRD8CActive1.ColorOn = System.Drawing.Color.Lime;
            this.ledRD8CActive1.ColorOn1 = System.Drawing.Color.Red;
            this.ledRD8CActive1.ForeColor = System.Drawing.Color.LightGray;
            this.ledRD8CActive1.Location = new System.Drawing.Point(146, 32);
            this.ledRD8CActive1.Name = "ledRD8CActive1";
            this.ledRD8CActive1.selected = false;
            this.ledRD8CActive1.Size = new System.Drawing.Size(10, 10);
            this.ledRD8CActive1.TabIndex = 232;
            // 
            // selRD8C8
            // 
            this.selRD8C8.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C8.checkedColor = System.Drawing.Color.Green;
            this.selRD8C8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C8.Location = new System.Drawing.Point(29, 245);
            this.selRD8C8.Name = "selRD8C8";
            this.selRD8C8.Size = new System.Drawing.Size(29, 19);
            this.selRD8C8.TabIndex = 231;
            this.toolTip1.SetToolTip(this.selRD8C8, "RD8C Fader 8 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C8.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C8.UseVisualStyleBackColor = false;
            this.selRD8C8.CheckedChanged += new System.EventHandler(this.selRD8C8_CheckedChanged);
            // 
            // knobRD8C8
            // 
            this.knobRD8C8.borderWidth = 3;
            this.knobRD8C8.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C8.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C8.LargeChange = 20;
            this.knobRD8C8.Location = new System.Drawing.Point(84, 244);
            this.knobRD8C8.Maximum = 127;
            this.knobRD8C8.Minimum = 0;
            this.knobRD8C8.Name = "knobRD8C8";
            this.knobRD8C8.readOnly = true;
            this.knobRD8C8.ShowLargeScale = true;
            this.knobRD8C8.ShowSmallScale = false;
            this.knobRD8C8.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C8.SmallChange = 1;
            this.knobRD8C8.TabIndex = 229;
            this.knobRD8C8.Value = 63;
            // 
            // selRD8C7
            // 
            this.selRD8C7.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C7.checkedColor = System.Drawing.Color.Green;
            this.selRD8C7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C7.Location = new System.Drawing.Point(29, 220);
            this.selRD8C7.Name = "selRD8C7";
            this.selRD8C7.Size = new System.Drawing.Size(29, 19);
            this.selRD8C7.TabIndex = 227;
            this.toolTip1.SetToolTip(this.selRD8C7, "RD8C Fader 7 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C7.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C7.UseVisualStyleBackColor = false;
            this.selRD8C7.CheckedChanged += new System.EventHandler(this.selRD8C7_CheckedChanged);
            // 
            // knobRD8C7
            // 
            this.knobRD8C7.borderWidth = 3;
            this.knobRD8C7.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C7.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C7.LargeChange = 20;
            this.knobRD8C7.Location = new System.Drawing.Point(84, 218);
            this.knobRD8C7.Maximum = 127;
            this.knobRD8C7.Minimum = 0;
            this.knobRD8C7.Name = "knobRD8C7";
            this.knobRD8C7.readOnly = true;
            this.knobRD8C7.ShowLargeScale = true;
            this.knobRD8C7.ShowSmallScale = false;
            this.knobRD8C7.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C7.SmallChange = 1;
            this.knobRD8C7.TabIndex = 225;
            this.knobRD8C7.Value = 63;
            // 
            // selRD8C6
            // 
            this.selRD8C6.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C6.checkedColor = System.Drawing.Color.Green;
            this.selRD8C6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C6.Location = new System.Drawing.Point(29, 195);
            this.selRD8C6.Name = "selRD8C6";
            this.selRD8C6.Size = new System.Drawing.Size(29, 19);
            this.selRD8C6.TabIndex = 223;
            this.toolTip1.SetToolTip(this.selRD8C6, "RD8C Fader 6 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C6.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C6.UseVisualStyleBackColor = false;
            this.selRD8C6.CheckedChanged += new System.EventHandler(this.selRD8C6_CheckedChanged);
            // 
            // knobRD8C6
            // 
            this.knobRD8C6.borderWidth = 3;
            this.knobRD8C6.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C6.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C6.LargeChange = 20;
            this.knobRD8C6.Location = new System.Drawing.Point(84, 193);
            this.knobRD8C6.Maximum = 127;
            this.knobRD8C6.Minimum = 0;
            this.knobRD8C6.Name = "knobRD8C6";
            this.knobRD8C6.readOnly = true;
            this.knobRD8C6.ShowLargeScale = true;
            this.knobRD8C6.ShowSmallScale = false;
            this.knobRD8C6.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C6.SmallChange = 1;
            this.knobRD8C6.TabIndex = 221;
            this.knobRD8C6.Value = 63;
            // 
            // selRD8C5
            // 
            this.selRD8C5.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C5.checkedColor = System.Drawing.Color.Green;
            this.selRD8C5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C5.Location = new System.Drawing.Point(29, 168);
            this.selRD8C5.Name = "selRD8C5";
            this.selRD8C5.Size = new System.Drawing.Size(29, 19);
            this.selRD8C5.TabIndex = 219;
            this.toolTip1.SetToolTip(this.selRD8C5, "RD8C Fader 5 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C5.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C5.UseVisualStyleBackColor = false;
            this.selRD8C5.CheckedChanged += new System.EventHandler(this.selRD8C5_CheckedChanged);
            // 
            // knobRD8C5
            // 
            this.knobRD8C5.borderWidth = 3;
            this.knobRD8C5.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C5.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C5.LargeChange = 20;
            this.knobRD8C5.Location = new System.Drawing.Point(84, 167);
            this.knobRD8C5.Maximum = 127;
            this.knobRD8C5.Minimum = 0;
            this.knobRD8C5.Name = "knobRD8C5";
            this.knobRD8C5.readOnly = true;
            this.knobRD8C5.ShowLargeScale = true;
            this.knobRD8C5.ShowSmallScale = false;
            this.knobRD8C5.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C5.SmallChange = 1;
            this.knobRD8C5.TabIndex = 217;
            this.knobRD8C5.Value = 63;
            // 
            // selRD8C4
            // 
            this.selRD8C4.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C4.checkedColor = System.Drawing.Color.Green;
            this.selRD8C4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C4.Location = new System.Drawing.Point(29, 142);
            this.selRD8C4.Name = "selRD8C4";
            this.selRD8C4.Size = new System.Drawing.Size(29, 19);
            this.selRD8C4.TabIndex = 215;
            this.toolTip1.SetToolTip(this.selRD8C4, "RD8C Fader 4 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C4.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C4.UseVisualStyleBackColor = false;
            this.selRD8C4.CheckedChanged += new System.EventHandler(this.selRD8C4_CheckedChanged);
            // 
            // knobRD8C4
            // 
            this.knobRD8C4.borderWidth = 3;
            this.knobRD8C4.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C4.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C4.LargeChange = 20;
            this.knobRD8C4.Location = new System.Drawing.Point(84, 140);
            this.knobRD8C4.Maximum = 127;
            this.knobRD8C4.Minimum = 0;
            this.knobRD8C4.Name = "knobRD8C4";
            this.knobRD8C4.readOnly = true;
            this.knobRD8C4.ShowLargeScale = true;
            this.knobRD8C4.ShowSmallScale = false;
            this.knobRD8C4.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C4.SmallChange = 1;
            this.knobRD8C4.TabIndex = 213;
            this.knobRD8C4.Value = 63;
            // 
            // selRD8C3
            // 
            this.selRD8C3.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C3.checkedColor = System.Drawing.Color.Green;
            this.selRD8C3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C3.Location = new System.Drawing.Point(29, 116);
            this.selRD8C3.Name = "selRD8C3";
            this.selRD8C3.Size = new System.Drawing.Size(29, 19);
            this.selRD8C3.TabIndex = 211;
            this.toolTip1.SetToolTip(this.selRD8C3, "RD8C Fader 3 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C3.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C3.UseVisualStyleBackColor = false;
            this.selRD8C3.CheckedChanged += new System.EventHandler(this.selRD8C3_CheckedChanged);
            // 
            // knobRD8C3
            // 
            this.knobRD8C3.borderWidth = 3;
            this.knobRD8C3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C3.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C3.LargeChange = 20;
            this.knobRD8C3.Location = new System.Drawing.Point(84, 114);
            this.knobRD8C3.Maximum = 127;
            this.knobRD8C3.Minimum = 0;
            this.knobRD8C3.Name = "knobRD8C3";
            this.knobRD8C3.readOnly = true;
            this.knobRD8C3.ShowLargeScale = true;
            this.knobRD8C3.ShowSmallScale = false;
            this.knobRD8C3.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C3.SmallChange = 1;
            this.knobRD8C3.TabIndex = 209;
            this.knobRD8C3.Value = 63;
            // 
            // selRD8C2
            // 
            this.selRD8C2.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C2.checkedColor = System.Drawing.Color.Green;
            this.selRD8C2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C2.Location = new System.Drawing.Point(29, 90);
            this.selRD8C2.Name = "selRD8C2";
            this.selRD8C2.Size = new System.Drawing.Size(29, 19);
            this.selRD8C2.TabIndex = 207;
            this.toolTip1.SetToolTip(this.selRD8C2, "RD8C Fader 2 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C2.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C2.UseVisualStyleBackColor = false;
            this.selRD8C2.CheckedChanged += new System.EventHandler(this.selRD8C2_CheckedChanged);
            // 
            // knobRD8C2
            // 
            this.knobRD8C2.borderWidth = 3;
            this.knobRD8C2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRD8C2.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRD8C2.LargeChange = 20;
            this.knobRD8C2.Location = new System.Drawing.Point(84, 88);
            this.knobRD8C2.Maximum = 127;
            this.knobRD8C2.Minimum = 0;
            this.knobRD8C2.Name = "knobRD8C2";
            this.knobRD8C2.readOnly = true;
            this.knobRD8C2.ShowLargeScale = true;
            this.knobRD8C2.ShowSmallScale = false;
            this.knobRD8C2.Size = new System.Drawing.Size(24, 23);
            this.knobRD8C2.SmallChange = 1;
            this.knobRD8C2.TabIndex = 205;
            this.knobRD8C2.Value = 63;
            // 
            // selRD8C1
            // 
            this.selRD8C1.Appearance = System.Windows.Forms.Appearance.Button;
            this.selRD8C1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selRD8C1.checkedColor = System.Drawing.Color.Green;
            this.selRD8C1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.selRD8C1.Location = new System.Drawing.Point(29, 64);
            this.selRD8C1.Name = "selRD8C1";
            this.selRD8C1.Size = new System.Drawing.Size(29, 19);
            this.selRD8C1.TabIndex = 203;
            this.toolTip1.SetToolTip(this.selRD8C1, "RD8C Fader 1 Enabled/Disabled for this Remote Level Block.  \r\nWhen Enabled the attenuation applied by the RD8C Fader will be\r\napplied to this Channel.");
            this.selRD8C1.uncheckedColor = System.Drawing.Color.White;
            this.selRD8C1.UseVisualStyleBackColor = false;
            this.selRD8C1.CheckedChanged += new System.EventHandler(this.selRD8C1_CheckedChanged);
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label25.Location = new System.Drawing.Point(88, 45);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(68, 15);
            this.label25.TabIndex = 261;
            this.label25.Text = "Attenuation";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtRearLevel8);
            this.panel1.Controls.Add(this.txtRearLevel7);
            this.panel1.Controls.Add(this.txtRearLevel6);
            this.panel1.Controls.Add(this.txtRearLevel5);
            this.panel1.Controls.Add(this.txtRearLevel4);
            this.panel1.Controls.Add(this.txtRearLevel3);
            this.panel1.Controls.Add(this.txtRearLevel2);
            this.panel1.Controls.Add(this.txtRearLevel1);
            this.panel1.Controls.Add(this.knobRearPanel8);
            this.panel1.Controls.Add(this.btnRemoteLevel8);
            this.panel1.Controls.Add(this.btnRemoteLevel7);
            this.panel1.Controls.Add(this.knobRearPanel7);
            this.panel1.Controls.Add(this.knobRearPanel2);
            this.panel1.Controls.Add(this.btnRemoteLevel2);
            this.panel1.Controls.Add(this.btnRemoteLevel1);
            this.panel1.Controls.Add(this.knobRearPanel1);
            this.panel1.Controls.Add(this.knobRearPanel6);
            this.panel1.Controls.Add(this.btnRemoteLevel6);
            this.panel1.Controls.Add(this.btnRemoteLevel5);
            this.panel1.Controls.Add(this.knobRearPanel5);
            this.panel1.Controls.Add(this.knobRearPanel4);
            this.panel1.Controls.Add(this.btnRemoteLevel4);
            this.panel1.Controls.Add(this.btnRemoteLevel3);
            this.panel1.Controls.Add(this.knobRearPanel3);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Location = new System.Drawing.Point(14, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 271);
            this.panel1.TabIndex = 259;
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label24.Location = new System.Drawing.Point(92, 42);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(68, 15);
            this.label24.TabIndex = 245;
            this.label24.Text = "Attenuation";
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label23.Location = new System.Drawing.Point(24, 43);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 15);
            this.label23.TabIndex = 244;
            this.label23.Text = "Enabled";
            // 
            // knobRearPanel8
            // 
            this.knobRearPanel8.borderWidth = 3;
            this.knobRearPanel8.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel8.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel8.LargeChange = 20;
            this.knobRearPanel8.Location = new System.Drawing.Point(85, 242);
            this.knobRearPanel8.Maximum = 103;
            this.knobRearPanel8.Minimum = 0;
            this.knobRearPanel8.Name = "knobRearPanel8";
            this.knobRearPanel8.readOnly = true;
            this.knobRearPanel8.ShowLargeScale = true;
            this.knobRearPanel8.ShowSmallScale = false;
            this.knobRearPanel8.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel8.SmallChange = 1;
            this.knobRearPanel8.TabIndex = 180;
            this.knobRearPanel8.Value = 63;
            // 
            // btnRemoteLevel8
            // 
            this.btnRemoteLevel8.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel8.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel8.Location = new System.Drawing.Point(35, 247);
            this.btnRemoteLevel8.Name = "btnRemoteLevel8";
            this.btnRemoteLevel8.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel8.TabIndex = 178;
            this.btnRemoteLevel8.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel8.UseVisualStyleBackColor = false;
            this.btnRemoteLevel8.CheckedChanged += new System.EventHandler(this.btnRemoteLevel8_CheckedChanged);
            // 
            // btnRemoteLevel7
            // 
            this.btnRemoteLevel7.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel7.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel7.Location = new System.Drawing.Point(35, 221);
            this.btnRemoteLevel7.Name = "btnRemoteLevel7";
            this.btnRemoteLevel7.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel7.TabIndex = 177;
            this.btnRemoteLevel7.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel7.UseVisualStyleBackColor = false;
            this.btnRemoteLevel7.CheckedChanged += new System.EventHandler(this.btnRemoteLevel7_CheckedChanged);
            // 
            // knobRearPanel7
            // 
            this.knobRearPanel7.borderWidth = 3;
            this.knobRearPanel7.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel7.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel7.LargeChange = 20;
            this.knobRearPanel7.Location = new System.Drawing.Point(85, 216);
            this.knobRearPanel7.Maximum = 103;
            this.knobRearPanel7.Minimum = 0;
            this.knobRearPanel7.Name = "knobRearPanel7";
            this.knobRearPanel7.readOnly = true;
            this.knobRearPanel7.ShowLargeScale = true;
            this.knobRearPanel7.ShowSmallScale = false;
            this.knobRearPanel7.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel7.SmallChange = 1;
            this.knobRearPanel7.TabIndex = 179;
            this.knobRearPanel7.Value = 63;
            // 
            // knobRearPanel2
            // 
            this.knobRearPanel2.borderWidth = 3;
            this.knobRearPanel2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel2.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel2.LargeChange = 20;
            this.knobRearPanel2.Location = new System.Drawing.Point(85, 88);
            this.knobRearPanel2.Maximum = 103;
            this.knobRearPanel2.Minimum = 0;
            this.knobRearPanel2.Name = "knobRearPanel2";
            this.knobRearPanel2.readOnly = true;
            this.knobRearPanel2.ShowLargeScale = true;
            this.knobRearPanel2.ShowSmallScale = false;
            this.knobRearPanel2.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel2.SmallChange = 1;
            this.knobRearPanel2.TabIndex = 176;
            this.knobRearPanel2.Value = 63;
            // 
            // btnRemoteLevel2
            // 
            this.btnRemoteLevel2.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel2.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel2.Location = new System.Drawing.Point(35, 91);
            this.btnRemoteLevel2.Name = "btnRemoteLevel2";
            this.btnRemoteLevel2.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel2.TabIndex = 174;
            this.btnRemoteLevel2.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel2.UseVisualStyleBackColor = false;
            this.btnRemoteLevel2.CheckedChanged += new System.EventHandler(this.btnRemoteLevel2_CheckedChanged);
            // 
            // btnRemoteLevel1
            // 
            this.btnRemoteLevel1.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel1.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel1.Location = new System.Drawing.Point(35, 64);
            this.btnRemoteLevel1.Name = "btnRemoteLevel1";
            this.btnRemoteLevel1.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel1.TabIndex = 173;
            this.btnRemoteLevel1.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel1.UseVisualStyleBackColor = false;
            this.btnRemoteLevel1.CheckedChanged += new System.EventHandler(this.btnRemoteLevel1_CheckedChanged);
            // 
            // knobRearPanel1
            // 
            this.knobRearPanel1.borderWidth = 3;
            this.knobRearPanel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel1.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel1.LargeChange = 20;
            this.knobRearPanel1.Location = new System.Drawing.Point(85, 60);
            this.knobRearPanel1.Maximum = 103;
            this.knobRearPanel1.Minimum = 0;
            this.knobRearPanel1.Name = "knobRearPanel1";
            this.knobRearPanel1.readOnly = true;
            this.knobRearPanel1.ShowLargeScale = true;
            this.knobRearPanel1.ShowSmallScale = false;
            this.knobRearPanel1.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel1.SmallChange = 1;
            this.knobRearPanel1.TabIndex = 175;
            this.knobRearPanel1.Value = 63;
            // 
            // knobRearPanel6
            // 
            this.knobRearPanel6.borderWidth = 3;
            this.knobRearPanel6.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel6.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel6.LargeChange = 20;
            this.knobRearPanel6.Location = new System.Drawing.Point(85, 191);
            this.knobRearPanel6.Maximum = 103;
            this.knobRearPanel6.Minimum = 0;
            this.knobRearPanel6.Name = "knobRearPanel6";
            this.knobRearPanel6.readOnly = true;
            this.knobRearPanel6.ShowLargeScale = true;
            this.knobRearPanel6.ShowSmallScale = false;
            this.knobRearPanel6.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel6.SmallChange = 1;
            this.knobRearPanel6.TabIndex = 172;
            this.knobRearPanel6.Value = 63;
            // 
            // btnRemoteLevel6
            // 
            this.btnRemoteLevel6.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel6.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel6.Location = new System.Drawing.Point(35, 196);
            this.btnRemoteLevel6.Name = "btnRemoteLevel6";
            this.btnRemoteLevel6.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel6.TabIndex = 170;
            this.btnRemoteLevel6.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel6.UseVisualStyleBackColor = false;
            this.btnRemoteLevel6.CheckedChanged += new System.EventHandler(this.btnRemoteLevel6_CheckedChanged);
            // 
            // btnRemoteLevel5
            // 
            this.btnRemoteLevel5.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel5.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel5.Location = new System.Drawing.Point(35, 170);
            this.btnRemoteLevel5.Name = "btnRemoteLevel5";
            this.btnRemoteLevel5.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel5.TabIndex = 169;
            this.btnRemoteLevel5.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel5.UseVisualStyleBackColor = false;
            this.btnRemoteLevel5.CheckedChanged += new System.EventHandler(this.btnRemoteLevel5_CheckedChanged);
            // 
            // knobRearPanel5
            // 
            this.knobRearPanel5.borderWidth = 3;
            this.knobRearPanel5.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel5.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel5.LargeChange = 20;
            this.knobRearPanel5.Location = new System.Drawing.Point(85, 164);
            this.knobRearPanel5.Maximum = 103;
            this.knobRearPanel5.Minimum = 0;
            this.knobRearPanel5.Name = "knobRearPanel5";
            this.knobRearPanel5.readOnly = true;
            this.knobRearPanel5.ShowLargeScale = true;
            this.knobRearPanel5.ShowSmallScale = false;
            this.knobRearPanel5.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel5.SmallChange = 1;
            this.knobRearPanel5.TabIndex = 171;
            this.knobRearPanel5.Value = 63;
            // 
            // knobRearPanel4
            // 
            this.knobRearPanel4.borderWidth = 3;
            this.knobRearPanel4.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel4.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel4.LargeChange = 20;
            this.knobRearPanel4.Location = new System.Drawing.Point(85, 138);
            this.knobRearPanel4.Maximum = 103;
            this.knobRearPanel4.Minimum = 0;
            this.knobRearPanel4.Name = "knobRearPanel4";
            this.knobRearPanel4.readOnly = true;
            this.knobRearPanel4.ShowLargeScale = true;
            this.knobRearPanel4.ShowSmallScale = false;
            this.knobRearPanel4.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel4.SmallChange = 1;
            this.knobRearPanel4.TabIndex = 168;
            this.knobRearPanel4.Value = 63;
            // 
            // btnRemoteLevel4
            // 
            this.btnRemoteLevel4.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel4.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel4.Location = new System.Drawing.Point(35, 143);
            this.btnRemoteLevel4.Name = "btnRemoteLevel4";
            this.btnRemoteLevel4.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel4.TabIndex = 166;
            this.btnRemoteLevel4.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel4.UseVisualStyleBackColor = false;
            this.btnRemoteLevel4.CheckedChanged += new System.EventHandler(this.btnRemoteLevel4_CheckedChanged);
            // 
            // btnRemoteLevel3
            // 
            this.btnRemoteLevel3.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnRemoteLevel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRemoteLevel3.checkedColor = System.Drawing.Color.Green;
            this.btnRemoteLevel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnRemoteLevel3.Location = new System.Drawing.Point(35, 117);
            this.btnRemoteLevel3.Name = "btnRemoteLevel3";
            this.btnRemoteLevel3.Size = new System.Drawing.Size(29, 19);
            this.btnRemoteLevel3.TabIndex = 165;
            this.btnRemoteLevel3.uncheckedColor = System.Drawing.Color.White;
            this.btnRemoteLevel3.UseVisualStyleBackColor = false;
            this.btnRemoteLevel3.CheckedChanged += new System.EventHandler(this.btnRemoteLevel3_CheckedChanged);
            // 
            // knobRearPanel3
            // 
            this.knobRearPanel3.borderWidth = 3;
            this.knobRearPanel3.ImeMode = System.Windows.Forms.ImeMode.On;
            this.knobRearPanel3.knobBackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.knobRearPanel3.LargeChange = 20;
            this.knobRearPanel3.Location = new System.Drawing.Point(85, 114);
            this.knobRearPanel3.Maximum = 103;
            this.knobRearPanel3.Minimum = 0;
            this.knobRearPanel3.Name = "knobRearPanel3";
            this.knobRearPanel3.readOnly = true;
            this.knobRearPanel3.ShowLargeScale = true;
            this.knobRearPanel3.ShowSmallScale = false;
            this.knobRearPanel3.Size = new System.Drawing.Size(24, 23);
            this.knobRearPanel3.SmallChange = 1;
            this.knobRearPanel3.TabIndex = 167;
            this.knobRearPanel3.Value = 63;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label19.Location = new System.Drawing.Point(1, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(178, 40);
            this.label19.TabIndex = 242;
            this.label19.Text = "Rear Panel Remote Level Controls";
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTotal.Location = new System.Drawing.Point(11, 340);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(113, 15);
            this.lblTotal.TabIndex = 260;
            this.lblTotal.Text = "Total Attenuation";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label28.Location = new System.Drawing.Point(11, 3);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(218, 17);
            this.label28.TabIndex = 261;
            this.label28.Text = "Remote Level Controls";
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbLinkGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLinkGroup.Location = new System.Drawing.Point(98, 312);
            this.cmbLinkGroup.MaxLength = 10;
            this.cmbLinkGroup.Name = "cmbLinkGroup";
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(96, 21);
            this.cmbLinkGroup.TabIndex = 264;
            this.cmbLinkGroup.TabStop = false;
            this.cmbLinkGroup.Text = "None";
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            // 
            // lblLinkGroup
            // 
            this.lblLinkGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLinkGroup.Location = new System.Drawing.Point(11, 314);
            this.lblLinkGroup.Name = "lblLinkGroup";
            this.lblLinkGroup.Size = new System.Drawing.Size(81, 15);
            this.lblLinkGroup.TabIndex = 266;
            this.lblLinkGroup.Text = "Link Group";
            // 
            // dalvitraLogo2
            // 
            this.dalvitraLogo2.Location = new System.Drawing.Point(267, 340);
            this.dalvitraLogo2.Name = "DSPLogo2";
            this.dalvitraLogo2.Size = new System.Drawing.Size(110, 19);
            this.dalvitraLogo2.TabIndex = 163;
            // 
            // linkGroupIcon1
            // 
            this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
            this.linkGroupIcon1.Location = new System.Drawing.Point(122, 315);
            this.linkGroupIcon1.Name = "linkGroupIcon1";
            this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
            this.linkGroupIcon1.TabIndex = 265;
            // 
            // frmRemoteGainControl
            // 
            this.ClientSize = new System.Drawing.Size(392, 369);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.dalvitraLogo2);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.lblLinkGroup);
            this.Controls.Add(this.cmbLinkGroup);
            this.Controls.Add(this.linkGroupIcon1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRemoteGainControl";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Remote Level Controls";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtTotal;
        private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo2;
        private System.Windows.Forms.CheckBox chkSubPreset;
        private PrineLix.DisplayControls.KnobControl knobRearPanel4;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel4;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel3;
        private PrineLix.DisplayControls.KnobControl knobRearPanel3;
        private PrineLix.DisplayControls.KnobControl knobRearPanel6;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel6;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel5;
        private PrineLix.DisplayControls.KnobControl knobRearPanel5;
        private PrineLix.DisplayControls.KnobControl knobRearPanel2;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel2;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel1;
        private PrineLix.DisplayControls.KnobControl knobRearPanel1;
        private PrineLix.DisplayControls.KnobControl knobRearPanel8;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel8;
        private PrineLix.DisplayControls.ledselectBtn btnRemoteLevel7;
        private PrineLix.DisplayControls.KnobControl knobRearPanel7;
        private System.Windows.Forms.TextBox txtRearLevel1;
        private System.Windows.Forms.TextBox txtRearLevel2;
        private System.Windows.Forms.TextBox txtRearLevel3;
        private System.Windows.Forms.TextBox txtRearLevel4;
        private System.Windows.Forms.TextBox txtRearLevel5;
        private System.Windows.Forms.TextBox txtRearLevel6;
        private System.Windows.Forms.TextBox txtRearLevel7;
        private PrineLix.DisplayControls.KnobControl knobRD8C1;
        private System.Windows.Forms.TextBox txtRD8C1;
        private System.Windows.Forms.TextBox txtRearLevel8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private PrineLix.DisplayControls.ledselectBtn selRD8C1;
        private PrineLix.DisplayControls.ledselectBtn selRD8C2;
        private PrineLix.DisplayControls.KnobControl knobRD8C2;
        private System.Windows.Forms.TextBox txtRD8C2;
        private PrineLix.DisplayControls.ledselectBtn selRD8C3;
        private PrineLix.DisplayControls.KnobControl knobRD8C3;
        private System.Windows.Forms.TextBox txtRD8C3;
        private PrineLix.DisplayControls.ledselectBtn selRD8C4;
        private PrineLix.DisplayControls.KnobControl knobRD8C4;
        private System.Windows.Forms.TextBox txtRD8C4;
        private PrineLix.DisplayControls.ledselectBtn selRD8C5;
        private PrineLix.DisplayControls.KnobControl knobRD8C5;
        private System.Windows.Forms.TextBox txtRD8C5;
        private PrineLix.DisplayControls.ledselectBtn selRD8C6;
        private PrineLix.DisplayControls.KnobControl knobRD8C6;
        private System.Windows.Forms.TextBox txtRD8C6;
        private PrineLix.DisplayControls.ledselectBtn selRD8C7;
        private PrineLix.DisplayControls.KnobControl knobRD8C7;
        private System.Windows.Forms.TextBox txtRD8C7;
        private PrineLix.DisplayControls.ledselectBtn selRD8C8;
        private PrineLix.DisplayControls.KnobControl knobRD8C8;
        private System.Windows.Forms.TextBox txtRD8C8;
        private PrineLix.DisplayControls.TriColorLed ledRD8CActive1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label28;
        private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
        private System.Windows.Forms.ComboBox cmbLinkGroup;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblLinkGroup;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
