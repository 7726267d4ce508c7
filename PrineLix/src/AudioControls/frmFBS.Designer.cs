namespace PrineLix.AudioControls
{
    partial class frmFBS
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.cmbSensitivity = new System.Windows.Forms.ComboBox();
            this.btnResetAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.rbFilter12 = new System.Windows.Forms.RadioButton();
            this.ckBypass12 = new System.Windows.Forms.CheckBox();
            this.rbFilter11 = new System.Windows.Forms.RadioButton();
            this.ckBypass11 = new System.Windows.Forms.CheckBox();
            this.txtQ = new System.Windows.Forms.TextBox();
            this.txtLevel = new System.Windows.Forms.TextBox();
            this.rbFilter10 = new System.Windows.Forms.RadioButton();
            this.rbFilter9 = new System.Windows.Forms.RadioButton();
            this.rbFilter8 = new System.Windows.Forms.RadioButton();
            this.rbFilter7 = new System.Windows.Forms.RadioButton();
            this.rbFilter6 = new System.Windows.Forms.RadioButton();
            this.rbFilter5 = new System.Windows.Forms.RadioButton();
            this.rbFilter4 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbBW = new System.Windows.Forms.RadioButton();
            this.rbQ = new System.Windows.Forms.RadioButton();
            this.rbFilter3 = new System.Windows.Forms.RadioButton();
            this.rbFilter2 = new System.Windows.Forms.RadioButton();
            this.rbFilter1 = new System.Windows.Forms.RadioButton();
            this.vsbQ = new System.Windows.Forms.VScrollBar();
            this.ckBypass10 = new System.Windows.Forms.CheckBox();
            this.ckBypass9 = new System.Windows.Forms.CheckBox();
            this.ckBypass8 = new System.Windows.Forms.CheckBox();
            this.ckBypass5 = new System.Windows.Forms.CheckBox();
            this.vsbLevel = new System.Windows.Forms.VScrollBar();
            this.vsbFreq = new System.Windows.Forms.VScrollBar();
            this.ckBypass7 = new System.Windows.Forms.CheckBox();
            this.ckBypass6 = new System.Windows.Forms.CheckBox();
            this.ckBypass4 = new System.Windows.Forms.CheckBox();
            this.ckBypass3 = new System.Windows.Forms.CheckBox();
            this.ckBypass2 = new System.Windows.Forms.CheckBox();
            this.ckBypass1 = new System.Windows.Forms.CheckBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.txtFreq = new System.Windows.Forms.TextBox();
            this.ckLock12 = new System.Windows.Forms.CheckBox();
            this.ckLock11 = new System.Windows.Forms.CheckBox();
            this.ckLock10 = new System.Windows.Forms.CheckBox();
            this.ckLock9 = new System.Windows.Forms.CheckBox();
            this.ckLock8 = new System.Windows.Forms.CheckBox();
            this.ckLock5 = new System.Windows.Forms.CheckBox();
            this.ckLock7 = new System.Windows.Forms.CheckBox();
            this.ckLock6 = new System.Windows.Forms.CheckBox();
            this.ckLock4 = new System.Windows.Forms.CheckBox();
            this.ckLock3 = new System.Windows.Forms.CheckBox();
            this.ckLock2 = new System.Windows.Forms.CheckBox();
            this.ckLock1 = new System.Windows.Forms.CheckBox();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.cmbFloatTime = new System.Windows.Forms.ComboBox();
            this.btnResetFloating = new System.Windows.Forms.Button();
            this.btnLockAll = new System.Windows.Forms.Button();
            this.btnUnlockAll = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.btnFloating = new System.Windows.Forms.Button();
            this.btnRestricted = new System.Windows.Forms.Button();
            this.btnManual = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBQW = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.peqWindow1 = new PEQWindow();
            this.ledselectBtn2 = new PrineLix.DisplayControls.ledselectBtn();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkSubPreset.Location = new System.Drawing.Point(573, 6);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(140, 17);
            this.chkSubPreset.TabIndex = 191;
            this.chkSubPreset.Text = "Selected for sub-presets";
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // cmbSensitivity
            // 
            this.cmbSensitivity.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbSensitivity.Items.AddRange(new object[] {
            "Very Sensitive",
            "More Sensitive",
            "Average Sensitivity",
            "Less Sensitive",
            "Very Insensitive"});
            this.cmbSensitivity.Location = new System.Drawing.Point(27, 32);
            this.cmbSensitivity.MaxLength = 10;
            this.cmbSensitivity.Name = "cmbSensitivity";
            this.cmbSensitivity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbSensitivity.Size = new System.Drawing.Size(122, 21);
            this.cmbSensitivity.TabIndex = 229;
            this.cmbSensitivity.TabStop = false;
            this.cmbSensitivity.SelectedIndexChanged += new System.EventHandler(this.cmbSensitivity_SelectedIndexChanged);
            // 
            // btnResetAll
            // 
            this.btnResetAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnResetAll.Location = new System.Drawing.Point(520, 23);
            this.btnResetAll.Name = "btnResetAll";
            this.btnResetAll.Size = new System.Drawing.Size(124, 24);
            this.btnResetAll.TabIndex = 230;
            this.btnResetAll.Text = "Flatten All Filters";
            this.btnResetAll.UseVisualStyleBackColor = true;
            this.btnResetAll.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(64, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 232;
            this.label1.Text = "Sensitivity";
            // 
            // rbFilter12
            // 
            this.rbFilter12.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter12.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter12.Location = new System.Drawing.Point(457, 321);
            this.rbFilter12.Name = "rbFilter12";
            this.rbFilter12.Size = new System.Drawing.Size(32, 24);
            this.rbFilter12.TabIndex = 263;
            this.rbFilter12.Text = "12";
            this.rbFilter12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter12.UseVisualStyleBackColor = false;
            this.rbFilter12.CheckedChanged += new System.EventHandler(this.rbFilter12_CheckedChanged_1);
            // 
            // ckBypass12
            // 
            this.ckBypass12.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass12.BackColor = System.Drawing.Color.Red;
            this.ckBypass12.Location = new System.Drawing.Point(465, 354);
            this.ckBypass12.Name = "ckBypass12";
            this.ckBypass12.Size = new System.Drawing.Size(16, 16);
            this.ckBypass12.TabIndex = 283;
            this.ckBypass12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass12.UseVisualStyleBackColor = false;
            this.ckBypass12.CheckedChanged += new System.EventHandler(this.ckBypass12_CheckedChanged);
            // 
            // rbFilter11
            // 
            this.rbFilter11.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter11.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter11.Location = new System.Drawing.Point(419, 321);
            this.rbFilter11.Name = "rbFilter11";
            this.rbFilter11.Size = new System.Drawing.Size(32, 24);
            this.rbFilter11.TabIndex = 284;
            this.rbFilter11.Text = "11";
            this.rbFilter11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter11.UseVisualStyleBackColor = false;
            this.rbFilter11.CheckedChanged += new System.EventHandler(this.rbFilter11_CheckedChanged_1);
            // 
            // ckBypass11
            // 
            this.ckBypass11.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass11.BackColor = System.Drawing.Color.Red;
            this.ckBypass11.Location = new System.Drawing.Point(427, 354);
            this.ckBypass11.Name = "ckBypass11";
            this.ckBypass11.Size = new System.Drawing.Size(16, 16);
            this.ckBypass11.TabIndex = 285;
            this.ckBypass11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass11.UseVisualStyleBackColor = false;
            this.ckBypass11.CheckedChanged += new System.EventHandler(this.ckBypass11_CheckedChanged);
            // 
            // txtQ
            // 
            this.txtQ.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtQ.Location = new System.Drawing.Point(442, 433);
            this.txtQ.Name = "txtQ";
            this.txtQ.Size = new System.Drawing.Size(64, 20);
            this.txtQ.TabIndex = 247;
            this.txtQ.TabStop = false;
            this.txtQ.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQ_KeyDown);
            this.txtQ.Leave += new System.EventHandler(this.txtQ_Leave);
            // 
            // txtLevel
            // 
            this.txtLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLevel.Location = new System.Drawing.Point(342, 433);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(64, 20);
            this.txtLevel.TabIndex = 245;
            this.txtLevel.TabStop = false;
            this.txtLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLevel_KeyDown);
            this.txtLevel.Leave += new System.EventHandler(this.txtLevel_Leave);
            // 
            // rbFilter10
            // 
            this.rbFilter10.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter10.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter10.Location = new System.Drawing.Point(381, 321);
            this.rbFilter10.Name = "rbFilter10";
            this.rbFilter10.Size = new System.Drawing.Size(32, 24);
            this.rbFilter10.TabIndex = 286;
            this.rbFilter10.Text = "10";
            this.rbFilter10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter10.UseVisualStyleBackColor = false;
            this.rbFilter10.CheckedChanged += new System.EventHandler(this.rbFilter10_CheckedChanged);
            // 
            // rbFilter9
            // 
            this.rbFilter9.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter9.Location = new System.Drawing.Point(345, 321);
            this.rbFilter9.Name = "rbFilter9";
            this.rbFilter9.Size = new System.Drawing.Size(32, 24);
            this.rbFilter9.TabIndex = 287;
            this.rbFilter9.Text = "9";
            this.rbFilter9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter9.UseVisualStyleBackColor = false;
            this.rbFilter9.CheckedChanged += new System.EventHandler(this.rbFilter9_CheckedChanged);
            // 
            // rbFilter8
            // 
            this.rbFilter8.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter8.Location = new System.Drawing.Point(309, 321);
            this.rbFilter8.Name = "rbFilter8";
            this.rbFilter8.Size = new System.Drawing.Size(32, 24);
            this.rbFilter8.TabIndex = 288;
            this.rbFilter8.Text = "8";
            this.rbFilter8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter8.UseVisualStyleBackColor = false;
            this.rbFilter8.CheckedChanged += new System.EventHandler(this.rbFilter8_CheckedChanged);
            // 
            // rbFilter7
            // 
            this.rbFilter7.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter7.Location = new System.Drawing.Point(273, 321);
            this.rbFilter7.Name = "rbFilter7";
            this.rbFilter7.Size = new System.Drawing.Size(32, 24);
            this.rbFilter7.TabIndex = 289;
            this.rbFilter7.Text = "7";
            this.rbFilter7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter7.UseVisualStyleBackColor = false;
            this.rbFilter7.CheckedChanged += new System.EventHandler(this.rbFilter7_CheckedChanged);
            // 
            // rbFilter6
            // 
            this.rbFilter6.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter6.Location = new System.Drawing.Point(237, 321);
            this.rbFilter6.Name = "rbFilter6";
            this.rbFilter6.Size = new System.Drawing.Size(32, 24);
            this.rbFilter6.TabIndex = 290;
            this.rbFilter6.Text = "6";
            this.rbFilter6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter6.UseVisualStyleBackColor = false;
            this.rbFilter6.CheckedChanged += new System.EventHandler(this.rbFilter6_CheckedChanged);
            // 
            // rbFilter5
            // 
            this.rbFilter5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter5.Location = new System.Drawing.Point(201, 321);
            this.rbFilter5.Name = "rbFilter5";
            this.rbFilter5.Size = new System.Drawing.Size(32, 24);
            this.rbFilter5.TabIndex = 291;
            this.rbFilter5.Text = "5";
            this.rbFilter5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter5.UseVisualStyleBackColor = false;
            this.rbFilter5.CheckedChanged += new System.EventHandler(this.rbFilter5_CheckedChanged);
            // 
            // rbFilter4
            // 
            this.rbFilter4.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter4.Location = new System.Drawing.Point(165, 321);
            this.rbFilter4.Name = "rbFilter4";
            this.rbFilter4.Size = new System.Drawing.Size(32, 24);
            this.rbFilter4.TabIndex = 292;
            this.rbFilter4.Text = "4";
            this.rbFilter4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter4.UseVisualStyleBackColor = false;
            this.rbFilter4.CheckedChanged += new System.EventHandler(this.rbFilter4_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.rbBW);
            this.panel1.Controls.Add(this.rbQ);
            this.panel1.Location = new System.Drawing.Point(508, 422);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(87, 48);
            this.panel1.TabIndex = 252;
            // 
            // rbBW
            // 
            this.rbBW.BackColor = System.Drawing.Color.Transparent;
            this.rbBW.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbBW.ForeColor = System.Drawing.Color.Black;
            this.rbBW.Location = new System.Drawing.Point(2, 9);
            this.rbBW.Name = "rbBW";
            this.rbBW.Size = new System.Drawing.Size(85, 16);
            this.rbBW.TabIndex = 151;
            this.rbBW.Text = "Show BW";
            this.rbBW.UseVisualStyleBackColor = false;
            this.rbBW.CheckedChanged += new System.EventHandler(this.rbBW_onCheckChanged);
            // 
            // rbQ
            // 
            this.rbQ.BackColor = System.Drawing.Color.Transparent;
            this.rbQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbQ.ForeColor = System.Drawing.Color.Black;
            this.rbQ.Location = new System.Drawing.Point(2, 24);
            this.rbQ.Name = "rbQ";
            this.rbQ.Size = new System.Drawing.Size(85, 16);
            this.rbQ.TabIndex = 152;
            this.rbQ.Text = "Show Q";
            this.rbQ.UseVisualStyleBackColor = false;
            // 
            // rbFilter3
            // 
            this.rbFilter3.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter3.Location = new System.Drawing.Point(129, 321);
            this.rbFilter3.Name = "rbFilter3";
            this.rbFilter3.Size = new System.Drawing.Size(32, 24);
            this.rbFilter3.TabIndex = 293;
            this.rbFilter3.Text = "3";
            this.rbFilter3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter3.UseVisualStyleBackColor = false;
            this.rbFilter3.CheckedChanged += new System.EventHandler(this.rbFilter3_CheckedChanged);
            // 
            // rbFilter2
            // 
            this.rbFilter2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter2.Location = new System.Drawing.Point(93, 321);
            this.rbFilter2.Name = "rbFilter2";
            this.rbFilter2.Size = new System.Drawing.Size(32, 24);
            this.rbFilter2.TabIndex = 294;
            this.rbFilter2.Text = "2";
            this.rbFilter2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter2.UseVisualStyleBackColor = false;
            this.rbFilter2.CheckedChanged += new System.EventHandler(this.rbFilter2_CheckedChanged);
            // 
            // rbFilter1
            // 
            this.rbFilter1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbFilter1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rbFilter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbFilter1.Location = new System.Drawing.Point(57, 321);
            this.rbFilter1.Name = "rbFilter1";
            this.rbFilter1.Size = new System.Drawing.Size(32, 24);
            this.rbFilter1.TabIndex = 295;
            this.rbFilter1.Text = "1";
            this.rbFilter1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbFilter1.UseVisualStyleBackColor = false;
            this.rbFilter1.CheckedChanged += new System.EventHandler(this.rbFilter1_CheckedChanged);
            // 
            // vsbQ
            // 
            this.vsbQ.LargeChange = 1;
            this.vsbQ.Location = new System.Drawing.Point(428, 432);
            this.vsbQ.Maximum = -11;
            this.vsbQ.Minimum = -107;
            this.vsbQ.Name = "vsbQ";
            this.vsbQ.Size = new System.Drawing.Size(14, 20);
            this.vsbQ.TabIndex = 248;
            this.vsbQ.Value = -93;
            this.vsbQ.ValueChanged += new System.EventHandler(this.vsbQ_ValueChanged);
            // 
            // ckBypass10
            // 
            this.ckBypass10.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass10.BackColor = System.Drawing.Color.Red;
            this.ckBypass10.Location = new System.Drawing.Point(389, 354);
            this.ckBypass10.Name = "ckBypass10";
            this.ckBypass10.Size = new System.Drawing.Size(16, 16);
            this.ckBypass10.TabIndex = 296;
            this.ckBypass10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass10.UseVisualStyleBackColor = false;
            this.ckBypass10.CheckedChanged += new System.EventHandler(this.ckBypass10_CheckedChanged);
            // 
            // ckBypass9
            // 
            this.ckBypass9.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass9.BackColor = System.Drawing.Color.Red;
            this.ckBypass9.Location = new System.Drawing.Point(353, 354);
            this.ckBypass9.Name = "ckBypass9";
            this.ckBypass9.Size = new System.Drawing.Size(16, 16);
            this.ckBypass9.TabIndex = 297;
            this.ckBypass9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass9.UseVisualStyleBackColor = false;
            this.ckBypass9.CheckedChanged += new System.EventHandler(this.ckBypass9_CheckedChanged);
            // 
            // ckBypass8
            // 
            this.ckBypass8.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass8.BackColor = System.Drawing.Color.Red;
            this.ckBypass8.Location = new System.Drawing.Point(317, 354);
            this.ckBypass8.Name = "ckBypass8";
            this.ckBypass8.Size = new System.Drawing.Size(16, 16);
            this.ckBypass8.TabIndex = 298;
            this.ckBypass8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass8.UseVisualStyleBackColor = false;
            this.ckBypass8.CheckedChanged += new System.EventHandler(this.ckBypass8_CheckedChanged);
            // 
            // ckBypass5
            // 
            this.ckBypass5.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass5.BackColor = System.Drawing.Color.Red;
            this.ckBypass5.Location = new System.Drawing.Point(209, 354);
            this.ckBypass5.Name = "ckBypass5";
            this.ckBypass5.Size = new System.Drawing.Size(16, 16);
            this.ckBypass5.TabIndex = 299;
            this.ckBypass5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass5.UseVisualStyleBackColor = false;
            this.ckBypass5.CheckedChanged += new System.EventHandler(this.ckBypass5_CheckedChanged);
            // 
            // vsbLevel
            // 
            this.vsbLevel.LargeChange = 1;
            this.vsbLevel.Location = new System.Drawing.Point(328, 432);
            this.vsbLevel.Name = "vsbLevel";
            this.vsbLevel.Size = new System.Drawing.Size(14, 20);
            this.vsbLevel.TabIndex = 300;
            // 
            // vsbFreq
            // 
            this.vsbFreq.LargeChange = 1;
            this.vsbFreq.Location = new System.Drawing.Point(231, 432);
            this.vsbFreq.Name = "vsbFreq";
            this.vsbFreq.Size = new System.Drawing.Size(14, 20);
            this.vsbFreq.TabIndex = 301;
            this.vsbFreq.ValueChanged += new System.EventHandler(this.vsbFreq_ValueChanged);
            // 
            // ckBypass7
            // 
            this.ckBypass7.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass7.BackColor = System.Drawing.Color.Red;
            this.ckBypass7.Location = new System.Drawing.Point(281, 354);
            this.ckBypass7.Name = "ckBypass7";
            this.ckBypass7.Size = new System.Drawing.Size(16, 16);
            this.ckBypass7.TabIndex = 302;
            this.ckBypass7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass7.UseVisualStyleBackColor = false;
            this.ckBypass7.CheckedChanged += new System.EventHandler(this.ckBypass7_CheckedChanged);
            // 
            // ckBypass6
            // 
            this.ckBypass6.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass6.BackColor = System.Drawing.Color.Red;
            this.ckBypass6.Location = new System.Drawing.Point(245, 354);
            this.ckBypass6.Name = "ckBypass6";
            this.ckBypass6.Size = new System.Drawing.Size(16, 16);
            this.ckBypass6.TabIndex = 303;
            this.ckBypass6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass6.UseVisualStyleBackColor = false;
            this.ckBypass6.CheckedChanged += new System.EventHandler(this.ckBypass6_CheckedChanged);
            // 
            // ckBypass4
            // 
            this.ckBypass4.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass4.BackColor = System.Drawing.Color.Red;
            this.ckBypass4.Location = new System.Drawing.Point(173, 354);
            this.ckBypass4.Name = "ckBypass4";
            this.ckBypass4.Size = new System.Drawing.Size(16, 16);
            this.ckBypass4.TabIndex = 304;
            this.ckBypass4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass4.UseVisualStyleBackColor = false;
            this.ckBypass4.CheckedChanged += new System.EventHandler(this.ckBypass4_CheckedChanged);
            // 
            // ckBypass3
            // 
            this.ckBypass3.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass3.BackColor = System.Drawing.Color.Red;
            this.ckBypass3.Location = new System.Drawing.Point(137, 354);
            this.ckBypass3.Name = "ckBypass3";
            this.ckBypass3.Size = new System.Drawing.Size(16, 16);
            this.ckBypass3.TabIndex = 305;
            this.ckBypass3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass3.UseVisualStyleBackColor = false;
            this.ckBypass3.CheckedChanged += new System.EventHandler(this.ckBypass3_CheckedChanged);
            // 
            // ckBypass2
            // 
            this.ckBypass2.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass2.BackColor = System.Drawing.Color.Red;
            this.ckBypass2.Location = new System.Drawing.Point(101, 354);
            this.ckBypass2.Name = "ckBypass2";
            this.ckBypass2.Size = new System.Drawing.Size(16, 16);
            this.ckBypass2.TabIndex = 306;
            this.ckBypass2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass2.UseVisualStyleBackColor = false;
            this.ckBypass2.CheckedChanged += new System.EventHandler(this.ckBypass2_CheckedChanged);
            // 
            // ckBypass1
            // 
            this.ckBypass1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckBypass1.BackColor = System.Drawing.Color.Red;
            this.ckBypass1.Location = new System.Drawing.Point(65, 354);
            this.ckBypass1.Name = "ckBypass1";
            this.ckBypass1.Size = new System.Drawing.Size(16, 16);
            this.ckBypass1.TabIndex = 307;
            this.ckBypass1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckBypass1.UseVisualStyleBackColor = false;
            this.ckBypass1.CheckedChanged += new System.EventHandler(this.ckBypass1_CheckedChanged);
            // 
            // cmbType
            // 
            this.cmbType.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbType.Items.AddRange(new object[] {
            "Notch",
            "Parametric"});
            this.cmbType.Location = new System.Drawing.Point(125, 433);
            this.cmbType.Name = "cmbType";
            this.cmbType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbType.Size = new System.Drawing.Size(90, 21);
            this.cmbType.TabIndex = 233;
            this.cmbType.TabStop = false;
            this.cmbType.Text = "Parametric";
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // txtFreq
            // 
            this.txtFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFreq.Location = new System.Drawing.Point(246, 433);
            this.txtFreq.Name = "txtFreq";
            this.txtFreq.Size = new System.Drawing.Size(64, 20);
            this.txtFreq.TabIndex = 264;
            this.txtFreq.TabStop = false;
            this.txtFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFreq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFreq_KeyDown);
            this.txtFreq.Leave += new System.EventHandler(this.txtFreq_Leave);
            // 
            // ckLock12
            // 
            this.ckLock12.BackColor = System.Drawing.Color.Transparent;
            this.ckLock12.Location = new System.Drawing.Point(467, 381);
            this.ckLock12.Name = "ckLock12";
            this.ckLock12.Size = new System.Drawing.Size(16, 16);
            this.ckLock12.TabIndex = 276;
            this.ckLock12.TabStop = false;
            this.ckLock12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock12.UseVisualStyleBackColor = false;
            this.ckLock12.CheckedChanged += new System.EventHandler(this.ckLock12_CheckedChanged);
            // 
            // ckLock11
            // 
            this.ckLock11.BackColor = System.Drawing.Color.Transparent;
            this.ckLock11.Location = new System.Drawing.Point(429, 381);
            this.ckLock11.Name = "ckLock11";
            this.ckLock11.Size = new System.Drawing.Size(16, 16);
            this.ckLock11.TabIndex = 275;
            this.ckLock11.TabStop = false;
            this.ckLock11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock11.UseVisualStyleBackColor = false;
            this.ckLock11.CheckedChanged += new System.EventHandler(this.ckLock11_CheckedChanged);
            // 
            // ckLock10
            // 
            this.ckLock10.BackColor = System.Drawing.Color.Transparent;
            this.ckLock10.Location = new System.Drawing.Point(391, 381);
            this.ckLock10.Name = "ckLock10";
            this.ckLock10.Size = new System.Drawing.Size(16, 16);
            this.ckLock10.TabIndex = 274;
            this.ckLock10.TabStop = false;
            this.ckLock10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock10.UseVisualStyleBackColor = false;
            this.ckLock10.CheckedChanged += new System.EventHandler(this.ckLock10_CheckedChanged);
            // 
            // ckLock9
            // 
            this.ckLock9.BackColor = System.Drawing.Color.Transparent;
            this.ckLock9.Location = new System.Drawing.Point(355, 381);
            this.ckLock9.Name = "ckLock9";
            this.ckLock9.Size = new System.Drawing.Size(16, 16);
            this.ckLock9.TabIndex = 273;
            this.ckLock9.TabStop = false;
            this.ckLock9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock9.UseVisualStyleBackColor = false;
            this.ckLock9.CheckedChanged += new System.EventHandler(this.ckLock9_CheckedChanged);
            // 
            // ckLock8
            // 
            this.ckLock8.BackColor = System.Drawing.Color.Transparent;
            this.ckLock8.Location = new System.Drawing.Point(319, 381);
            this.ckLock8.Name = "ckLock8";
            this.ckLock8.Size = new System.Drawing.Size(16, 16);
            this.ckLock8.TabIndex = 272;
            this.ckLock8.TabStop = false;
            this.ckLock8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock8.UseVisualStyleBackColor = false;
            this.ckLock8.CheckedChanged += new System.EventHandler(this.ckLock8_CheckedChanged);
            // 
            // ckLock5
            // 
            this.ckLock5.BackColor = System.Drawing.Color.Transparent;
            this.ckLock5.Location = new System.Drawing.Point(211, 381);
            this.ckLock5.Name = "ckLock5";
            this.ckLock5.Size = new System.Drawing.Size(16, 16);
            this.ckLock5.TabIndex = 269;
            this.ckLock5.TabStop = false;
            this.ckLock5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock5.UseVisualStyleBackColor = false;
            this.ckLock5.CheckedChanged += new System.EventHandler(this.ckLock5_CheckedChanged);
            // 
            // ckLock7
            // 
            this.ckLock7.BackColor = System.Drawing.Color.Transparent;
            this.ckLock7.Location = new System.Drawing.Point(283, 381);
            this.ckLock7.Name = "ckLock7";
            this.ckLock7.Size = new System.Drawing.Size(16, 16);
            this.ckLock7.TabIndex = 271;
            this.ckLock7.TabStop = false;
            this.ckLock7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock7.UseVisualStyleBackColor = false;
            this.ckLock7.CheckedChanged += new System.EventHandler(this.ckLock7_CheckedChanged);
            // 
            // ckLock6
            // 
            this.ckLock6.BackColor = System.Drawing.Color.Transparent;
            this.ckLock6.Location = new System.Drawing.Point(247, 381);
            this.ckLock6.Name = "ckLock6";
            this.ckLock6.Size = new System.Drawing.Size(16, 16);
            this.ckLock6.TabIndex = 270;
            this.ckLock6.TabStop = false;
            this.ckLock6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock6.UseVisualStyleBackColor = false;
            this.ckLock6.CheckedChanged += new System.EventHandler(this.ckLock6_CheckedChanged);
            // 
            // ckLock4
            // 
            this.ckLock4.BackColor = System.Drawing.Color.Transparent;
            this.ckLock4.Location = new System.Drawing.Point(175, 381);
            this.ckLock4.Name = "ckLock4";
            this.ckLock4.Size = new System.Drawing.Size(16, 16);
            this.ckLock4.TabIndex = 268;
            this.ckLock4.TabStop = false;
            this.ckLock4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock4.UseVisualStyleBackColor = false;
            this.ckLock4.CheckedChanged += new System.EventHandler(this.ckLock4_CheckedChanged);
            // 
            // ckLock3
            // 
            this.ckLock3.BackColor = System.Drawing.Color.Transparent;
            this.ckLock3.Location = new System.Drawing.Point(139, 381);
            this.ckLock3.Name = "ckLock3";
            this.ckLock3.Size = new System.Drawing.Size(16, 16);
            this.ckLock3.TabIndex = 267;
            this.ckLock3.TabStop = false;
            this.ckLock3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock3.UseVisualStyleBackColor = false;
            this.ckLock3.CheckedChanged += new System.EventHandler(this.ckLock3_CheckedChanged);
            // 
            // ckLock2
            // 
            this.ckLock2.BackColor = System.Drawing.Color.Transparent;
            this.ckLock2.Location = new System.Drawing.Point(103, 381);
            this.ckLock2.Name = "ckLock2";
            this.ckLock2.Size = new System.Drawing.Size(16, 16);
            this.ckLock2.TabIndex = 266;
            this.ckLock2.TabStop = false;
            this.ckLock2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock2.UseVisualStyleBackColor = false;
            this.ckLock2.CheckedChanged += new System.EventHandler(this.ckLock2_CheckedChanged);
            // 
            // ckLock1
            // 
            this.ckLock1.BackColor = System.Drawing.Color.Transparent;
            this.ckLock1.Location = new System.Drawing.Point(67, 381);
            this.ckLock1.Name = "ckLock1";
            this.ckLock1.Size = new System.Drawing.Size(16, 16);
            this.ckLock1.TabIndex = 265;
            this.ckLock1.TabStop = false;
            this.ckLock1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ckLock1.UseVisualStyleBackColor = false;
            this.ckLock1.CheckedChanged += new System.EventHandler(this.ckLock1_CheckedChanged);
            // 
            // cmbMode
            // 
            this.cmbMode.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbMode.Items.AddRange(new object[] {
            "Floating",
            "Restricted",
            "Manual"});
            this.cmbMode.Location = new System.Drawing.Point(12, 433);
            this.cmbMode.Name = "cmbMode";
            this.cmbMode.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbMode.Size = new System.Drawing.Size(90, 21);
            this.cmbMode.TabIndex = 277;
            this.cmbMode.TabStop = false;
            this.cmbMode.Text = "Filter Mode";
            this.toolTip2.SetToolTip(this.cmbMode, "Filter Modes - \r\n    Floating - ");
            this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
            // 
            // cmbFloatTime
            // 
            this.cmbFloatTime.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmbFloatTime.Items.AddRange(new object[] {
            "5 Seconds",
            "15 Seconds",
            "1 Minute",
            "5 Minutes",
            "15 Minutes",
            "1 Hour",
            "4 Hours",
            "24 Hours"});
            this.cmbFloatTime.Location = new System.Drawing.Point(27, 80);
            this.cmbFloatTime.Name = "cmbFloatTime";
            this.cmbFloatTime.Size = new System.Drawing.Size(121, 21);
            this.cmbFloatTime.TabIndex = 278;
            this.cmbFloatTime.TabStop = false;
            this.cmbFloatTime.Text = "Float Time";
            this.cmbFloatTime.SelectedIndexChanged += new System.EventHandler(this.cmbFloatTime_SelectedIndexChanged);
            // 
            // btnResetFloating
            // 
            this.btnResetFloating.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnResetFloating.Location = new System.Drawing.Point(616, 475);
            this.btnResetFloating.Name = "btnResetFloating";
            this.btnResetFloating.Size = new System.Drawing.Size(100, 41);
            this.btnResetFloating.TabIndex = 279;
            this.btnResetFloating.Text = "Flatten Floating Filters";
            this.btnResetFloating.UseVisualStyleBackColor = true;
            this.btnResetFloating.Click += new System.EventHandler(this.btnResetFloating_Click);
            // 
            // btnLockAll
            // 
            this.btnLockAll.Location = new System.Drawing.Point(347, 475);
            this.btnLockAll.Name = "btnLockAll";
            this.btnLockAll.Size = new System.Drawing.Size(89, 41);
            this.btnLockAll.TabIndex = 280;
            this.btnLockAll.Text = "Lock All Filters";
            this.btnLockAll.UseVisualStyleBackColor = true;
            this.btnLockAll.Click += new System.EventHandler(this.btnLockAll_Click);
            // 
            // btnUnlockAll
            // 
            this.btnUnlockAll.Location = new System.Drawing.Point(442, 475);
            this.btnUnlockAll.Name = "btnUnlockAll";
            this.btnUnlockAll.Size = new System.Drawing.Size(89, 41);
            this.btnUnlockAll.TabIndex = 281;
            this.btnUnlockAll.Text = "Unlock All Filters";
            this.btnUnlockAll.UseVisualStyleBackColor = true;
            this.btnUnlockAll.Click += new System.EventHandler(this.btnUnlockAll_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(64, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 282;
            this.label2.Text = "Float Time";
            // 
            // btnFloating
            // 
            this.btnFloating.Location = new System.Drawing.Point(12, 475);
            this.btnFloating.Name = "btnFloating";
            this.btnFloating.Size = new System.Drawing.Size(89, 41);
            this.btnFloating.TabIndex = 308;
            this.btnFloating.Text = "Set All Filters Floating";
            this.btnFloating.UseVisualStyleBackColor = true;
            this.btnFloating.Click += new System.EventHandler(this.btnFloating_Click);
            // 
            // btnRestricted
            // 
            this.btnRestricted.Location = new System.Drawing.Point(107, 475);
            this.btnRestricted.Name = "btnRestricted";
            this.btnRestricted.Size = new System.Drawing.Size(89, 41);
            this.btnRestricted.TabIndex = 309;
            this.btnRestricted.Text = "Set All Filters Restricted";
            this.btnRestricted.UseVisualStyleBackColor = true;
            this.btnRestricted.Click += new System.EventHandler(this.btnRestricted_Click);
            // 
            // btnManual
            // 
            this.btnManual.Location = new System.Drawing.Point(202, 475);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(89, 41);
            this.btnManual.TabIndex = 310;
            this.btnManual.Text = "Set All Filters Manual";
            this.btnManual.UseVisualStyleBackColor = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbFloatTime);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbSensitivity);
            this.groupBox1.Location = new System.Drawing.Point(536, 309);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(174, 109);
            this.groupBox1.TabIndex = 311;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Detector Parameters";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 417);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 312;
            this.label3.Text = "Filter Mode";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(129, 417);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 313;
            this.label4.Text = "Filter Type";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(246, 417);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 314;
            this.label5.Text = "Frequency";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(342, 417);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 315;
            this.label6.Text = "Level";
            // 
            // lblBQW
            // 
            this.lblBQW.AutoSize = true;
            this.lblBQW.BackColor = System.Drawing.Color.Transparent;
            this.lblBQW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBQW.Location = new System.Drawing.Point(442, 417);
            this.lblBQW.Name = "lblBQW";
            this.lblBQW.Size = new System.Drawing.Size(66, 13);
            this.lblBQW.TabIndex = 316;
            this.lblBQW.Text = "Bandwidth";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 323);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 16);
            this.label8.TabIndex = 317;
            this.label8.Text = "Filter";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(1, 354);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 16);
            this.label9.TabIndex = 318;
            this.label9.Text = "In/Out";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(6, 380);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 16);
            this.label10.TabIndex = 319;
            this.label10.Text = "Lock";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(243, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(216, 24);
            this.label11.TabIndex = 320;
            this.label11.Text = "Feedback Suppressor";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(-1, 53);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 321;
            this.label12.Text = "+20 dB";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(13, 124);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 322;
            this.label13.Text = "0 dB";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(2, 203);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 13);
            this.label14.TabIndex = 323;
            this.label14.Text = "-20 dB";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(2, 275);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 13);
            this.label15.TabIndex = 324;
            this.label15.Text = "-40 dB";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(46, 292);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 325;
            this.label16.Text = "20 Hz";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Location = new System.Drawing.Point(252, 292);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(47, 13);
            this.label17.TabIndex = 326;
            this.label17.Text = "200 Hz";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(472, 292);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 13);
            this.label18.TabIndex = 327;
            this.label18.Text = "2 kHz";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(667, 292);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(47, 13);
            this.label19.TabIndex = 328;
            this.label19.Text = "20 kHz";
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(606, 432);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
            this.dalvitraLogo1.TabIndex = 186;
            this.dalvitraLogo1.TabStop = false;
            // 
            // peqWindow1
            // 
            this.peqWindow1.BackColor = System.Drawing.Color.Black;
            this.peqWindow1.Location = new System.Drawing.Point(49, 53);
            this.peqWindow1.Name = "peqWindow1";
            this.peqWindow1.peq = null;
            this.peqWindow1.SelectedFilter = 0;
            this.peqWindow1.Size = new System.Drawing.Size(661, 236);
            this.peqWindow1.skip = 2;
            this.peqWindow1.TabIndex = 185;
            this.peqWindow1.TabStop = false;
            // 
            // ledselectBtn2
            // 
            this.ledselectBtn2.Appearance = System.Windows.Forms.Appearance.Button;
            this.ledselectBtn2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ledselectBtn2.checkedColor = System.Drawing.Color.Green;
            this.ledselectBtn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ledselectBtn2.IsBypassButton = true;
            this.ledselectBtn2.Location = new System.Drawing.Point(650, 23);
            this.ledselectBtn2.Name = "ledselectBtn2";
            this.ledselectBtn2.Size = new System.Drawing.Size(64, 24);
            this.ledselectBtn2.TabIndex = 165;
            this.ledselectBtn2.TabStop = false;
            this.ledselectBtn2.Text = "Bypass";
            this.ledselectBtn2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ledselectBtn2.uncheckedColor = System.Drawing.Color.White;
            this.ledselectBtn2.UseVisualStyleBackColor = false;
            this.ledselectBtn2.CheckedChanged += new System.EventHandler(this.ledselectBtn2_CheckedChanged);
            // 
            // frmFBS
            // 
            this.ClientSize = new System.Drawing.Size(722, 519);
            this.Controls.Add(this.cmbMode);
            this.Controls.Add(this.txtFreq);
            this.Controls.Add(this.txtQ);
            this.Controls.Add(this.txtLevel);
            this.Controls.Add(this.vsbQ);
            this.Controls.Add(this.vsbLevel);
            this.Controls.Add(this.vsbFreq);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblBQW);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.btnRestricted);
            this.Controls.Add(this.btnFloating);
            this.Controls.Add(this.btnUnlockAll);
            this.Controls.Add(this.btnLockAll);
            this.Controls.Add(this.btnResetFloating);
            this.Controls.Add(this.ckLock12);
            this.Controls.Add(this.ckLock11);
            this.Controls.Add(this.ckLock10);
            this.Controls.Add(this.ckLock9);
            this.Controls.Add(this.ckLock8);
            this.Controls.Add(this.ckLock5);
            this.Controls.Add(this.ckLock7);
            this.Controls.Add(this.ckLock6);
            this.Controls.Add(this.ckLock4);
            this.Controls.Add(this.ckLock3);
            this.Controls.Add(this.ckLock2);
            this.Controls.Add(this.ckLock1);
            this.Controls.Add(this.rbFilter12);
            this.Controls.Add(this.ckBypass12);
            this.Controls.Add(this.rbFilter11);
            this.Controls.Add(this.ckBypass11);
            this.Controls.Add(this.rbFilter10);
            this.Controls.Add(this.rbFilter9);
            this.Controls.Add(this.rbFilter8);
            this.Controls.Add(this.rbFilter7);
            this.Controls.Add(this.rbFilter6);
            this.Controls.Add(this.rbFilter5);
            this.Controls.Add(this.rbFilter4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rbFilter3);
            this.Controls.Add(this.rbFilter2);
            this.Controls.Add(this.rbFilter1);
            this.Controls.Add(this.ckBypass10);
            this.Controls.Add(this.ckBypass9);
            this.Controls.Add(this.ckBypass8);
            this.Controls.Add(this.ckBypass5);
            this.Controls.Add(this.ckBypass7);
            this.Controls.Add(this.ckBypass6);
            this.Controls.Add(this.ckBypass4);
            this.Controls.Add(this.ckBypass3);
            this.Controls.Add(this.ckBypass2);
            this.Controls.Add(this.ckBypass1);
            this.Controls.Add(this.btnResetAll);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.peqWindow1);
            this.Controls.Add(this.ledselectBtn2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmFBS";
            this.Text = "frmPEQ";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PrineLix.DisplayControls.ledselectBtn ledselectBtn2;
        private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;
        private System.Windows.Forms.CheckBox chkSubPreset;
        private PEQWindow peqWindow1;
        private System.Windows.Forms.ComboBox cmbSensitivity;
        private System.Windows.Forms.Button btnResetAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbFilter12;
        private System.Windows.Forms.CheckBox ckBypass12;
        private System.Windows.Forms.RadioButton rbFilter11;
        private System.Windows.Forms.CheckBox ckBypass11;
        private System.Windows.Forms.TextBox txtQ;
        private System.Windows.Forms.TextBox txtLevel;
        private System.Windows.Forms.RadioButton rbFilter10;
        private System.Windows.Forms.RadioButton rbFilter9;
        private System.Windows.Forms.RadioButton rbFilter8;
        private System.Windows.Forms.RadioButton rbFilter7;
        private System.Windows.Forms.RadioButton rbFilter6;
        private System.Windows.Forms.RadioButton rbFilter5;
        private System.Windows.Forms.RadioButton rbFilter4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbBW;
        private System.Windows.Forms.RadioButton rbQ;
        private System.Windows.Forms.RadioButton rbFilter3;
        private System.Windows.Forms.RadioButton rbFilter2;
        private System.Windows.Forms.RadioButton rbFilter1;
        private System.Windows.Forms.VScrollBar vsbQ;
        private System.Windows.Forms.CheckBox ckBypass10;
        private System.Windows.Forms.CheckBox ckBypass9;
        private System.Windows.Forms.CheckBox ckBypass8;
        private System.Windows.Forms.CheckBox ckBypass5;
        private System.Windows.Forms.VScrollBar vsbLevel;
        private System.Windows.Forms.VScrollBar vsbFreq;
        private System.Windows.Forms.CheckBox ckBypass7;
        private System.Windows.Forms.CheckBox ckBypass6;
        private System.Windows.Forms.CheckBox ckBypass4;
        private System.Windows.Forms.CheckBox ckBypass3;
        private System.Windows.Forms.CheckBox ckBypass2;
        private System.Windows.Forms.CheckBox ckBypass1;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.TextBox txtFreq;
        private System.Windows.Forms.CheckBox ckLock12;
        private System.Windows.Forms.CheckBox ckLock11;
        private System.Windows.Forms.CheckBox ckLock10;
        private System.Windows.Forms.CheckBox ckLock9;
        private System.Windows.Forms.CheckBox ckLock8;
        private System.Windows.Forms.CheckBox ckLock5;
        private System.Windows.Forms.CheckBox ckLock7;
        private System.Windows.Forms.CheckBox ckLock6;
        private System.Windows.Forms.CheckBox ckLock4;
        private System.Windows.Forms.CheckBox ckLock3;
        private System.Windows.Forms.CheckBox ckLock2;
        private System.Windows.Forms.CheckBox ckLock1;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.ComboBox cmbFloatTime;
        private System.Windows.Forms.Button btnResetFloating;
        private System.Windows.Forms.Button btnLockAll;
        private System.Windows.Forms.Button btnUnlockAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Button btnFloating;
        private System.Windows.Forms.Button btnRestricted;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblBQW;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
