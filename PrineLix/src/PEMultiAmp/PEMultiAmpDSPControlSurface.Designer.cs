namespace PrineLix.PEMultiAmp
{
    public sealed partial class PEMultiAmpDSPControlSurface : PrineLix.BaseDSPControlSurface {
        private void InitializeComponent() {
            txtInput0 = new System.Windows.Forms.TextBox();
            txtInput1 = new System.Windows.Forms.TextBox();
            txtOutput0 = new System.Windows.Forms.TextBox();
            txtOutput1 = new System.Windows.Forms.TextBox();
            txtOutput2 = new System.Windows.Forms.TextBox();
            txtOutput3 = new System.Windows.Forms.TextBox();
            pnlInCh0Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh0Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh0Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh0Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh0Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh0Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh0Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh0Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh1Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh1Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh1Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh1Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh1Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh1Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh1Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh1Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh2Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh2Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh3Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh3Blk4 = new PrineLix.DSPControls.DSPpanel();
            ckMuteIn0 = new System.Windows.Forms.CheckBox();
            ckMuteOut0 = new System.Windows.Forms.CheckBox();
            ckMuteIn1 = new System.Windows.Forms.CheckBox();
            ckMuteOut1 = new System.Windows.Forms.CheckBox();
            ckMuteOut2 = new System.Windows.Forms.CheckBox();
            ckMuteOut3 = new System.Windows.Forms.CheckBox();
            txtUsagePercent1 = new System.Windows.Forms.TextBox();
            ledInSig1 = new PrineLix.DisplayControls.TriColorLed();
            ledInSig2 = new PrineLix.DisplayControls.TriColorLed();
            ledOutSig1 = new PrineLix.DisplayControls.TriColorLed();
            ledOutSig2 = new PrineLix.DisplayControls.TriColorLed();
            ledOutSig3 = new PrineLix.DisplayControls.TriColorLed();
            ledOutSig4 = new PrineLix.DisplayControls.TriColorLed();
            btnIn1 = new System.Windows.Forms.Button();
            btnIn2 = new System.Windows.Forms.Button();
            btnOut2 = new System.Windows.Forms.Button();
            btnOut1 = new System.Windows.Forms.Button();
            btnOut4 = new System.Windows.Forms.Button();
            btnOut3 = new System.Windows.Forms.Button();
            btnIn3 = new System.Windows.Forms.Button();
            ledInSig3 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteIn2 = new System.Windows.Forms.CheckBox();
            pnlInCh2Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh2Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh2Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh2Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh2Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh2Blk0 = new PrineLix.DSPControls.DSPpanel();
            txtInput2 = new System.Windows.Forms.TextBox();
            btnIn4 = new System.Windows.Forms.Button();
            ledInSig4 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteIn3 = new System.Windows.Forms.CheckBox();
            pnlInCh3Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh3Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh3Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh3Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh3Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh3Blk0 = new PrineLix.DSPControls.DSPpanel();
            txtInput3 = new System.Windows.Forms.TextBox();
            btnIn5 = new System.Windows.Forms.Button();
            ledInSig5 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteIn4 = new System.Windows.Forms.CheckBox();
            pnlInCh4Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh4Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh4Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh4Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh4Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh4Blk0 = new PrineLix.DSPControls.DSPpanel();
            txtInput4 = new System.Windows.Forms.TextBox();
            btnIn6 = new System.Windows.Forms.Button();
            ledInSig6 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteIn5 = new System.Windows.Forms.CheckBox();
            pnlInCh5Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh5Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh5Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh5Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh5Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh5Blk0 = new PrineLix.DSPControls.DSPpanel();
            txtInput5 = new System.Windows.Forms.TextBox();
            btnIn7 = new System.Windows.Forms.Button();
            ledInSig7 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteIn6 = new System.Windows.Forms.CheckBox();
            pnlInCh6Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh6Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh6Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh6Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh6Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh6Blk0 = new PrineLix.DSPControls.DSPpanel();
            txtInput6 = new System.Windows.Forms.TextBox();
            btnIn8 = new System.Windows.Forms.Button();
            ledInSig8 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteIn7 = new System.Windows.Forms.CheckBox();
            pnlInCh7Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh7Blk4 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh7Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh7Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh7Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlInCh7Blk0 = new PrineLix.DSPControls.DSPpanel();
            txtInput7 = new System.Windows.Forms.TextBox();
            pnlOutCh1Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh1Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh1Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh1Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh0Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh0Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh0Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh0Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh2Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh2Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh2Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh2Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh3Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh3Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh3Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh3Blk3 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh4Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh4Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh4Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh4Blk3 = new PrineLix.DSPControls.DSPpanel();
            btnOut5 = new System.Windows.Forms.Button();
            ledOutSig5 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteOut4 = new System.Windows.Forms.CheckBox();
            pnlOutCh4Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh4Blk4 = new PrineLix.DSPControls.DSPpanel();
            txtOutput4 = new System.Windows.Forms.TextBox();
            pnlOutCh5Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh5Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh5Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh5Blk3 = new PrineLix.DSPControls.DSPpanel();
            btnOut6 = new System.Windows.Forms.Button();
            ledOutSig6 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteOut5 = new System.Windows.Forms.CheckBox();
            pnlOutCh5Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh5Blk4 = new PrineLix.DSPControls.DSPpanel();
            txtOutput5 = new System.Windows.Forms.TextBox();
            pnlOutCh6Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh6Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh6Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh6Blk3 = new PrineLix.DSPControls.DSPpanel();
            btnOut7 = new System.Windows.Forms.Button();
            ledOutSig7 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteOut6 = new System.Windows.Forms.CheckBox();
            pnlOutCh6Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh6Blk4 = new PrineLix.DSPControls.DSPpanel();
            txtOutput6 = new System.Windows.Forms.TextBox();
            pnlOutCh7Blk0 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh7Blk1 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh7Blk2 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh7Blk3 = new PrineLix.DSPControls.DSPpanel();
            btnOut8 = new System.Windows.Forms.Button();
            ledOutSig8 = new PrineLix.DisplayControls.TriColorLed();
            ckMuteOut7 = new System.Windows.Forms.CheckBox();
            pnlOutCh7Blk5 = new PrineLix.DSPControls.DSPpanel();
            pnlOutCh7Blk4 = new PrineLix.DSPControls.DSPpanel();
            txtOutput7 = new System.Windows.Forms.TextBox();
            audioMatrix1 = new PrineLix.DisplayControls.audioMatrix();
            txtUsagePercent2 = new System.Windows.Forms.TextBox();
            mixerBlock1 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock2 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock3 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock4 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock5 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock6 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock7 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            mixerBlock8 = new PrineLix.DSPControls.DSPBlocks.mixerBlock();
            ledAES3 = new PrineLix.DisplayControls.TriColorLed();
            ledNet = new PrineLix.DisplayControls.TriColorLed();
            ledInt = new PrineLix.DisplayControls.TriColorLed();
            led48 = new PrineLix.DisplayControls.TriColorLed();
            led96 = new PrineLix.DisplayControls.TriColorLed();
            commentTextBox8 = new System.Windows.Forms.RichTextBox();
            commentTextBox7 = new System.Windows.Forms.RichTextBox();
            commentTextBox6 = new System.Windows.Forms.RichTextBox();
            commentTextBox5 = new System.Windows.Forms.RichTextBox();
            commentTextBox4 = new System.Windows.Forms.RichTextBox();
            commentTextBox3 = new System.Windows.Forms.RichTextBox();
            commentTextBox2 = new System.Windows.Forms.RichTextBox();
            commentTextBox1 = new System.Windows.Forms.RichTextBox();
            txtUsageCount1 = new System.Windows.Forms.TextBox();
            txtUsageCount2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtInput0
            // 
            txtInput0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput0.Location = new System.Drawing.Point(22, 38);
            txtInput0.MaxLength = 20;
            txtInput0.Name = "txtInput0";
            txtInput0.Size = new System.Drawing.Size(108, 20);
            txtInput0.TabIndex = 0;
            txtInput0.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIn0_keyDown);
            txtInput0.Leave += new System.EventHandler(txtIn0_Leave);
            // 
            // txtInput1
            // 
            txtInput1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput1.Location = new System.Drawing.Point(22, 100);
            txtInput1.MaxLength = 20;
            txtInput1.Name = "txtInput1";
            txtInput1.Size = new System.Drawing.Size(108, 20);
            txtInput1.TabIndex = 2;
            txtInput1.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIn1_keyDown);
            txtInput1.Leave += new System.EventHandler(txtIn1_Leave);
            // 
            // txtOutput0
            // 
            txtOutput0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput0.Location = new System.Drawing.Point(616, 38);
            txtOutput0.MaxLength = 20;
            txtOutput0.Name = "txtOutput0";
            txtOutput0.Size = new System.Drawing.Size(99, 20);
            txtOutput0.TabIndex = 3;
            txtOutput0.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput0_KeyDown);
            txtOutput0.Leave += new System.EventHandler(txtOutput0_Leave);
            // 
            // txtOutput1
            // 
            txtOutput1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput1.Location = new System.Drawing.Point(616, 100);
            txtOutput1.MaxLength = 20;
            txtOutput1.Name = "txtOutput1";
            txtOutput1.Size = new System.Drawing.Size(99, 20);
            txtOutput1.TabIndex = 4;
            txtOutput1.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput1_KeyDown);
            txtOutput1.Leave += new System.EventHandler(txtOutput1_Leave);
            // 
            // txtOutput2
            // 
            txtOutput2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput2.Location = new System.Drawing.Point(616, 162);
            txtOutput2.MaxLength = 20;
            txtOutput2.Name = "txtOutput2";
            txtOutput2.Size = new System.Drawing.Size(99, 20);
            txtOutput2.TabIndex = 5;
            txtOutput2.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput2_KeyDown);
            txtOutput2.Leave += new System.EventHandler(txtOutput2_Leave);
            // 
            // txtOutput3
            // 
            txtOutput3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput3.Location = new System.Drawing.Point(616, 224);
            txtOutput3.MaxLength = 20;
            txtOutput3.Name = "txtOutput3";
            txtOutput3.Size = new System.Drawing.Size(99, 20);
            txtOutput3.TabIndex = 6;
            txtOutput3.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput3_KeyDown);
            txtOutput3.Leave += new System.EventHandler(txtOutput3_Leave);
            // 
            // pnlInCh0Blk0
            // 
            pnlInCh0Blk0.access = null;
            pnlInCh0Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh0Blk0.block = 0;
            pnlInCh0Blk0.channel = 0;
            pnlInCh0Blk0.Clipboard = null;
            pnlInCh0Blk0.Disabled = false;
            pnlInCh0Blk0.dsp = null;
            pnlInCh0Blk0.dsps = null;
            pnlInCh0Blk0.ForeColor = System.Drawing.SystemColors.ControlText;
            pnlInCh0Blk0.linkManager = null;
            pnlInCh0Blk0.Location = new System.Drawing.Point(94, 60);
            pnlInCh0Blk0.MDI_Parent = null;
            pnlInCh0Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh0Blk0.MsgAreaBitmap = null;
            pnlInCh0Blk0.Name = "pnlInCh0Blk0";
            pnlInCh0Blk0.PhysicalChannel = 0;
            pnlInCh0Blk0.RD8C = null;
            pnlInCh0Blk0.RemoteLevel = null;
            pnlInCh0Blk0.Selected = false;
            pnlInCh0Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh0Blk0.TabIndex = 100;
            pnlInCh0Blk0.VCAS = null;
            // 
            // pnlInCh0Blk1
            // 
            pnlInCh0Blk1.access = null;
            pnlInCh0Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh0Blk1.block = 0;
            pnlInCh0Blk1.channel = 0;
            pnlInCh0Blk1.Clipboard = null;
            pnlInCh0Blk1.Disabled = false;
            pnlInCh0Blk1.dsp = null;
            pnlInCh0Blk1.dsps = null;
            pnlInCh0Blk1.linkManager = null;
            pnlInCh0Blk1.Location = new System.Drawing.Point(126, 60);
            pnlInCh0Blk1.MDI_Parent = null;
            pnlInCh0Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh0Blk1.MsgAreaBitmap = null;
            pnlInCh0Blk1.Name = "pnlInCh0Blk1";
            pnlInCh0Blk1.PhysicalChannel = 0;
            pnlInCh0Blk1.RD8C = null;
            pnlInCh0Blk1.RemoteLevel = null;
            pnlInCh0Blk1.Selected = false;
            pnlInCh0Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh0Blk1.TabIndex = 101;
            pnlInCh0Blk1.VCAS = null;
            // 
            // pnlInCh0Blk2
            // 
            pnlInCh0Blk2.access = null;
            pnlInCh0Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh0Blk2.block = 0;
            pnlInCh0Blk2.channel = 0;
            pnlInCh0Blk2.Clipboard = null;
            pnlInCh0Blk2.Disabled = false;
            pnlInCh0Blk2.dsp = null;
            pnlInCh0Blk2.dsps = null;
            pnlInCh0Blk2.linkManager = null;
            pnlInCh0Blk2.Location = new System.Drawing.Point(158, 60);
            pnlInCh0Blk2.MDI_Parent = null;
            pnlInCh0Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh0Blk2.MsgAreaBitmap = null;
            pnlInCh0Blk2.Name = "pnlInCh0Blk2";
            pnlInCh0Blk2.PhysicalChannel = 0;
            pnlInCh0Blk2.RD8C = null;
            pnlInCh0Blk2.RemoteLevel = null;
            pnlInCh0Blk2.Selected = false;
            pnlInCh0Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh0Blk2.TabIndex = 102;
            pnlInCh0Blk2.VCAS = null;
            // 
            // pnlInCh0Blk3
            // 
            pnlInCh0Blk3.access = null;
            pnlInCh0Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh0Blk3.block = 0;
            pnlInCh0Blk3.channel = 0;
            pnlInCh0Blk3.Clipboard = null;
            pnlInCh0Blk3.Disabled = false;
            pnlInCh0Blk3.dsp = null;
            pnlInCh0Blk3.dsps = null;
            pnlInCh0Blk3.linkManager = null;
            pnlInCh0Blk3.Location = new System.Drawing.Point(190, 60);
            pnlInCh0Blk3.MDI_Parent = null;
            pnlInCh0Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh0Blk3.MsgAreaBitmap = null;
            pnlInCh0Blk3.Name = "pnlInCh0Blk3";
            pnlInCh0Blk3.PhysicalChannel = 0;
            pnlInCh0Blk3.RD8C = null;
            pnlInCh0Blk3.RemoteLevel = null;
            pnlInCh0Blk3.Selected = false;
            pnlInCh0Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh0Blk3.TabIndex = 103;
            pnlInCh0Blk3.VCAS = null;
            // 
            // pnlInCh0Blk4
            // 
            pnlInCh0Blk4.access = null;
            pnlInCh0Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh0Blk4.block = 0;
            pnlInCh0Blk4.channel = 0;
            pnlInCh0Blk4.Clipboard = null;
            pnlInCh0Blk4.Disabled = false;
            pnlInCh0Blk4.dsp = null;
            pnlInCh0Blk4.dsps = null;
            pnlInCh0Blk4.linkManager = null;
            pnlInCh0Blk4.Location = new System.Drawing.Point(222, 60);
            pnlInCh0Blk4.MDI_Parent = null;
            pnlInCh0Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh0Blk4.MsgAreaBitmap = null;
            pnlInCh0Blk4.Name = "pnlInCh0Blk4";
            pnlInCh0Blk4.PhysicalChannel = 0;
            pnlInCh0Blk4.RD8C = null;
            pnlInCh0Blk4.RemoteLevel = null;
            pnlInCh0Blk4.Selected = false;
            pnlInCh0Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh0Blk4.TabIndex = 104;
            pnlInCh0Blk4.VCAS = null;
            // 
            // pnlInCh0Blk5
            // 
            pnlInCh0Blk5.access = null;
            pnlInCh0Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh0Blk5.block = 0;
            pnlInCh0Blk5.channel = 0;
            pnlInCh0Blk5.Clipboard = null;
            pnlInCh0Blk5.Disabled = false;
            pnlInCh0Blk5.dsp = null;
            pnlInCh0Blk5.dsps = null;
            pnlInCh0Blk5.linkManager = null;
            pnlInCh0Blk5.Location = new System.Drawing.Point(254, 60);
            pnlInCh0Blk5.MDI_Parent = null;
            pnlInCh0Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh0Blk5.MsgAreaBitmap = null;
            pnlInCh0Blk5.Name = "pnlInCh0Blk5";
            pnlInCh0Blk5.PhysicalChannel = 0;
            pnlInCh0Blk5.RD8C = null;
            pnlInCh0Blk5.RemoteLevel = null;
            pnlInCh0Blk5.Selected = false;
            pnlInCh0Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh0Blk5.TabIndex = 105;
            pnlInCh0Blk5.VCAS = null;
            // 
            // pnlOutCh0Blk5
            // 
            pnlOutCh0Blk5.access = null;
            pnlOutCh0Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh0Blk5.block = 0;
            pnlOutCh0Blk5.channel = 0;
            pnlOutCh0Blk5.Clipboard = null;
            pnlOutCh0Blk5.Disabled = false;
            pnlOutCh0Blk5.dsp = null;
            pnlOutCh0Blk5.dsps = null;
            pnlOutCh0Blk5.linkManager = null;
            pnlOutCh0Blk5.Location = new System.Drawing.Point(614, 60);
            pnlOutCh0Blk5.MDI_Parent = null;
            pnlOutCh0Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh0Blk5.MsgAreaBitmap = null;
            pnlOutCh0Blk5.Name = "pnlOutCh0Blk5";
            pnlOutCh0Blk5.PhysicalChannel = 0;
            pnlOutCh0Blk5.RD8C = null;
            pnlOutCh0Blk5.RemoteLevel = null;
            pnlOutCh0Blk5.Selected = false;
            pnlOutCh0Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh0Blk5.TabIndex = 110;
            pnlOutCh0Blk5.VCAS = null;
            // 
            // pnlOutCh0Blk4
            // 
            pnlOutCh0Blk4.access = null;
            pnlOutCh0Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh0Blk4.block = 0;
            pnlOutCh0Blk4.channel = 0;
            pnlOutCh0Blk4.Clipboard = null;
            pnlOutCh0Blk4.Disabled = false;
            pnlOutCh0Blk4.dsp = null;
            pnlOutCh0Blk4.dsps = null;
            pnlOutCh0Blk4.linkManager = null;
            pnlOutCh0Blk4.Location = new System.Drawing.Point(582, 60);
            pnlOutCh0Blk4.MDI_Parent = null;
            pnlOutCh0Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh0Blk4.MsgAreaBitmap = null;
            pnlOutCh0Blk4.Name = "pnlOutCh0Blk4";
            pnlOutCh0Blk4.PhysicalChannel = 0;
            pnlOutCh0Blk4.RD8C = null;
            pnlOutCh0Blk4.RemoteLevel = null;
            pnlOutCh0Blk4.Selected = false;
            pnlOutCh0Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh0Blk4.TabIndex = 111;
            pnlOutCh0Blk4.VCAS = null;
            // 
            // pnlInCh1Blk5
            // 
            pnlInCh1Blk5.access = null;
            pnlInCh1Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh1Blk5.block = 0;
            pnlInCh1Blk5.channel = 0;
            pnlInCh1Blk5.Clipboard = null;
            pnlInCh1Blk5.Disabled = false;
            pnlInCh1Blk5.dsp = null;
            pnlInCh1Blk5.dsps = null;
            pnlInCh1Blk5.linkManager = null;
            pnlInCh1Blk5.Location = new System.Drawing.Point(254, 122);
            pnlInCh1Blk5.MDI_Parent = null;
            pnlInCh1Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh1Blk5.MsgAreaBitmap = null;
            pnlInCh1Blk5.Name = "pnlInCh1Blk5";
            pnlInCh1Blk5.PhysicalChannel = 0;
            pnlInCh1Blk5.RD8C = null;
            pnlInCh1Blk5.RemoteLevel = null;
            pnlInCh1Blk5.Selected = false;
            pnlInCh1Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh1Blk5.TabIndex = 118;
            pnlInCh1Blk5.VCAS = null;
            // 
            // pnlInCh1Blk4
            // 
            pnlInCh1Blk4.access = null;
            pnlInCh1Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh1Blk4.block = 0;
            pnlInCh1Blk4.channel = 0;
            pnlInCh1Blk4.Clipboard = null;
            pnlInCh1Blk4.Disabled = false;
            pnlInCh1Blk4.dsp = null;
            pnlInCh1Blk4.dsps = null;
            pnlInCh1Blk4.linkManager = null;
            pnlInCh1Blk4.Location = new System.Drawing.Point(222, 122);
            pnlInCh1Blk4.MDI_Parent = null;
            pnlInCh1Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh1Blk4.MsgAreaBitmap = null;
            pnlInCh1Blk4.Name = "pnlInCh1Blk4";
            pnlInCh1Blk4.PhysicalChannel = 0;
            pnlInCh1Blk4.RD8C = null;
            pnlInCh1Blk4.RemoteLevel = null;
            pnlInCh1Blk4.Selected = false;
            pnlInCh1Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh1Blk4.TabIndex = 117;
            pnlInCh1Blk4.VCAS = null;
            // 
            // pnlInCh1Blk3
            // 
            pnlInCh1Blk3.access = null;
            pnlInCh1Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh1Blk3.block = 0;
            pnlInCh1Blk3.channel = 0;
            pnlInCh1Blk3.Clipboard = null;
            pnlInCh1Blk3.Disabled = false;
            pnlInCh1Blk3.dsp = null;
            pnlInCh1Blk3.dsps = null;
            pnlInCh1Blk3.linkManager = null;
            pnlInCh1Blk3.Location = new System.Drawing.Point(190, 122);
            pnlInCh1Blk3.MDI_Parent = null;
            pnlInCh1Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh1Blk3.MsgAreaBitmap = null;
            pnlInCh1Blk3.Name = "pnlInCh1Blk3";
            pnlInCh1Blk3.PhysicalChannel = 0;
            pnlInCh1Blk3.RD8C = null;
            pnlInCh1Blk3.RemoteLevel = null;
            pnlInCh1Blk3.Selected = false;
            pnlInCh1Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh1Blk3.TabIndex = 116;
            pnlInCh1Blk3.VCAS = null;
            // 
            // pnlInCh1Blk2
            // 
            pnlInCh1Blk2.access = null;
            pnlInCh1Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh1Blk2.block = 0;
            pnlInCh1Blk2.channel = 0;
            pnlInCh1Blk2.Clipboard = null;
            pnlInCh1Blk2.Disabled = false;
            pnlInCh1Blk2.dsp = null;
            pnlInCh1Blk2.dsps = null;
            pnlInCh1Blk2.linkManager = null;
            pnlInCh1Blk2.Location = new System.Drawing.Point(158, 122);
            pnlInCh1Blk2.MDI_Parent = null;
            pnlInCh1Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh1Blk2.MsgAreaBitmap = null;
            pnlInCh1Blk2.Name = "pnlInCh1Blk2";
            pnlInCh1Blk2.PhysicalChannel = 0;
            pnlInCh1Blk2.RD8C = null;
            pnlInCh1Blk2.RemoteLevel = null;
            pnlInCh1Blk2.Selected = false;
            pnlInCh1Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh1Blk2.TabIndex = 115;
            pnlInCh1Blk2.VCAS = null;
            // 
            // pnlInCh1Blk1
            // 
            pnlInCh1Blk1.access = null;
            pnlInCh1Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh1Blk1.block = 0;
            pnlInCh1Blk1.channel = 0;
            pnlInCh1Blk1.Clipboard = null;
            pnlInCh1Blk1.Disabled = false;
            pnlInCh1Blk1.dsp = null;
            pnlInCh1Blk1.dsps = null;
            pnlInCh1Blk1.linkManager = null;
            pnlInCh1Blk1.Location = new System.Drawing.Point(126, 122);
            pnlInCh1Blk1.MDI_Parent = null;
            pnlInCh1Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh1Blk1.MsgAreaBitmap = null;
            pnlInCh1Blk1.Name = "pnlInCh1Blk1";
            pnlInCh1Blk1.PhysicalChannel = 0;
            pnlInCh1Blk1.RD8C = null;
            pnlInCh1Blk1.RemoteLevel = null;
            pnlInCh1Blk1.Selected = false;
            pnlInCh1Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh1Blk1.TabIndex = 114;
            pnlInCh1Blk1.VCAS = null;
            // 
            // pnlInCh1Blk0
            // 
            pnlInCh1Blk0.access = null;
            pnlInCh1Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh1Blk0.block = 0;
            pnlInCh1Blk0.channel = 0;
            pnlInCh1Blk0.Clipboard = null;
            pnlInCh1Blk0.Disabled = false;
            pnlInCh1Blk0.dsp = null;
            pnlInCh1Blk0.dsps = null;
            pnlInCh1Blk0.linkManager = null;
            pnlInCh1Blk0.Location = new System.Drawing.Point(94, 122);
            pnlInCh1Blk0.MDI_Parent = null;
            pnlInCh1Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh1Blk0.MsgAreaBitmap = null;
            pnlInCh1Blk0.Name = "pnlInCh1Blk0";
            pnlInCh1Blk0.PhysicalChannel = 0;
            pnlInCh1Blk0.RD8C = null;
            pnlInCh1Blk0.RemoteLevel = null;
            pnlInCh1Blk0.Selected = false;
            pnlInCh1Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh1Blk0.TabIndex = 113;
            pnlInCh1Blk0.VCAS = null;
            // 
            // pnlOutCh1Blk5
            // 
            pnlOutCh1Blk5.access = null;
            pnlOutCh1Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh1Blk5.block = 0;
            pnlOutCh1Blk5.channel = 0;
            pnlOutCh1Blk5.Clipboard = null;
            pnlOutCh1Blk5.Disabled = false;
            pnlOutCh1Blk5.dsp = null;
            pnlOutCh1Blk5.dsps = null;
            pnlOutCh1Blk5.linkManager = null;
            pnlOutCh1Blk5.Location = new System.Drawing.Point(614, 122);
            pnlOutCh1Blk5.MDI_Parent = null;
            pnlOutCh1Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh1Blk5.MsgAreaBitmap = null;
            pnlOutCh1Blk5.Name = "pnlOutCh1Blk5";
            pnlOutCh1Blk5.PhysicalChannel = 0;
            pnlOutCh1Blk5.RD8C = null;
            pnlOutCh1Blk5.RemoteLevel = null;
            pnlOutCh1Blk5.Selected = false;
            pnlOutCh1Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh1Blk5.TabIndex = 120;
            pnlOutCh1Blk5.VCAS = null;
            // 
            // pnlOutCh1Blk4
            // 
            pnlOutCh1Blk4.access = null;
            pnlOutCh1Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh1Blk4.block = 0;
            pnlOutCh1Blk4.channel = 0;
            pnlOutCh1Blk4.Clipboard = null;
            pnlOutCh1Blk4.Disabled = false;
            pnlOutCh1Blk4.dsp = null;
            pnlOutCh1Blk4.dsps = null;
            pnlOutCh1Blk4.linkManager = null;
            pnlOutCh1Blk4.Location = new System.Drawing.Point(582, 122);
            pnlOutCh1Blk4.MDI_Parent = null;
            pnlOutCh1Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh1Blk4.MsgAreaBitmap = null;
            pnlOutCh1Blk4.Name = "pnlOutCh1Blk4";
            pnlOutCh1Blk4.PhysicalChannel = 0;
            pnlOutCh1Blk4.RD8C = null;
            pnlOutCh1Blk4.RemoteLevel = null;
            pnlOutCh1Blk4.Selected = false;
            pnlOutCh1Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh1Blk4.TabIndex = 119;
            pnlOutCh1Blk4.VCAS = null;
            // 
            // pnlOutCh2Blk5
            // 
            pnlOutCh2Blk5.access = null;
            pnlOutCh2Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh2Blk5.block = 0;
            pnlOutCh2Blk5.channel = 0;
            pnlOutCh2Blk5.Clipboard = null;
            pnlOutCh2Blk5.Disabled = false;
            pnlOutCh2Blk5.dsp = null;
            pnlOutCh2Blk5.dsps = null;
            pnlOutCh2Blk5.linkManager = null;
            pnlOutCh2Blk5.Location = new System.Drawing.Point(614, 184);
            pnlOutCh2Blk5.MDI_Parent = null;
            pnlOutCh2Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh2Blk5.MsgAreaBitmap = null;
            pnlOutCh2Blk5.Name = "pnlOutCh2Blk5";
            pnlOutCh2Blk5.PhysicalChannel = 0;
            pnlOutCh2Blk5.RD8C = null;
            pnlOutCh2Blk5.RemoteLevel = null;
            pnlOutCh2Blk5.Selected = false;
            pnlOutCh2Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh2Blk5.TabIndex = 126;
            pnlOutCh2Blk5.VCAS = null;
            // 
            // pnlOutCh2Blk4
            // 
            pnlOutCh2Blk4.access = null;
            pnlOutCh2Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh2Blk4.block = 0;
            pnlOutCh2Blk4.channel = 0;
            pnlOutCh2Blk4.Clipboard = null;
            pnlOutCh2Blk4.Disabled = false;
            pnlOutCh2Blk4.dsp = null;
            pnlOutCh2Blk4.dsps = null;
            pnlOutCh2Blk4.linkManager = null;
            pnlOutCh2Blk4.Location = new System.Drawing.Point(582, 184);
            pnlOutCh2Blk4.MDI_Parent = null;
            pnlOutCh2Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh2Blk4.MsgAreaBitmap = null;
            pnlOutCh2Blk4.Name = "pnlOutCh2Blk4";
            pnlOutCh2Blk4.PhysicalChannel = 0;
            pnlOutCh2Blk4.RD8C = null;
            pnlOutCh2Blk4.RemoteLevel = null;
            pnlOutCh2Blk4.Selected = false;
            pnlOutCh2Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh2Blk4.TabIndex = 125;
            pnlOutCh2Blk4.VCAS = null;
            // 
            // pnlOutCh3Blk5
            // 
            pnlOutCh3Blk5.access = null;
            pnlOutCh3Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh3Blk5.block = 0;
            pnlOutCh3Blk5.channel = 0;
            pnlOutCh3Blk5.Clipboard = null;
            pnlOutCh3Blk5.Disabled = false;
            pnlOutCh3Blk5.dsp = null;
            pnlOutCh3Blk5.dsps = null;
            pnlOutCh3Blk5.linkManager = null;
            pnlOutCh3Blk5.Location = new System.Drawing.Point(614, 246);
            pnlOutCh3Blk5.MDI_Parent = null;
            pnlOutCh3Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh3Blk5.MsgAreaBitmap = null;
            pnlOutCh3Blk5.Name = "pnlOutCh3Blk5";
            pnlOutCh3Blk5.PhysicalChannel = 0;
            pnlOutCh3Blk5.RD8C = null;
            pnlOutCh3Blk5.RemoteLevel = null;
            pnlOutCh3Blk5.Selected = false;
            pnlOutCh3Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh3Blk5.TabIndex = 132;
            pnlOutCh3Blk5.VCAS = null;
            // 
            // pnlOutCh3Blk4
            // 
            pnlOutCh3Blk4.access = null;
            pnlOutCh3Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh3Blk4.block = 0;
            pnlOutCh3Blk4.channel = 0;
            pnlOutCh3Blk4.Clipboard = null;
            pnlOutCh3Blk4.Disabled = false;
            pnlOutCh3Blk4.dsp = null;
            pnlOutCh3Blk4.dsps = null;
            pnlOutCh3Blk4.linkManager = null;
            pnlOutCh3Blk4.Location = new System.Drawing.Point(582, 246);
            pnlOutCh3Blk4.MDI_Parent = null;
            pnlOutCh3Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh3Blk4.MsgAreaBitmap = null;
            pnlOutCh3Blk4.Name = "pnlOutCh3Blk4";
            pnlOutCh3Blk4.PhysicalChannel = 0;
            pnlOutCh3Blk4.RD8C = null;
            pnlOutCh3Blk4.RemoteLevel = null;
            pnlOutCh3Blk4.Selected = false;
            pnlOutCh3Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh3Blk4.TabIndex = 131;
            pnlOutCh3Blk4.VCAS = null;
            // 
            // ckMuteIn0
            // 
            ckMuteIn0.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn0.BackColor = System.Drawing.Color.White;
            ckMuteIn0.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn0.Location = new System.Drawing.Point(32, 64);
            ckMuteIn0.Name = "ckMuteIn0";
            ckMuteIn0.Size = new System.Drawing.Size(40, 18);
            ckMuteIn0.TabIndex = 7;
            ckMuteIn0.Text = "Mute";
            ckMuteIn0.UseVisualStyleBackColor = false;
            ckMuteIn0.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 0); };
            // 
            // ckMuteOut0
            // 
            ckMuteOut0.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut0.BackColor = System.Drawing.Color.White;
            ckMuteOut0.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut0.Location = new System.Drawing.Point(664, 64);
            ckMuteOut0.Name = "ckMuteOut0";
            ckMuteOut0.Size = new System.Drawing.Size(40, 18);
            ckMuteOut0.TabIndex = 9;
            ckMuteOut0.Text = "Mute";
            ckMuteOut0.UseVisualStyleBackColor = false;
            ckMuteOut0.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 0); };
            // 
            // ckMuteIn1
            // 
            ckMuteIn1.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn1.BackColor = System.Drawing.Color.White;
            ckMuteIn1.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn1.Location = new System.Drawing.Point(32, 126);
            ckMuteIn1.Name = "ckMuteIn1";
            ckMuteIn1.Size = new System.Drawing.Size(40, 18);
            ckMuteIn1.TabIndex = 8;
            ckMuteIn1.Text = "Mute";
            ckMuteIn1.UseVisualStyleBackColor = false;
            ckMuteIn1.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 1); };
            // 
            // ckMuteOut1
            // 
            ckMuteOut1.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut1.BackColor = System.Drawing.Color.White;
            ckMuteOut1.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut1.Location = new System.Drawing.Point(664, 126);
            ckMuteOut1.Name = "ckMuteOut1";
            ckMuteOut1.Size = new System.Drawing.Size(40, 18);
            ckMuteOut1.TabIndex = 10;
            ckMuteOut1.Text = "Mute";
            ckMuteOut1.UseVisualStyleBackColor = false;
            ckMuteOut1.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 1); };
            // 
            // ckMuteOut2
            // 
            ckMuteOut2.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut2.BackColor = System.Drawing.Color.White;
            ckMuteOut2.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut2.Location = new System.Drawing.Point(664, 188);
            ckMuteOut2.Name = "ckMuteOut2";
            ckMuteOut2.Size = new System.Drawing.Size(40, 18);
            ckMuteOut2.TabIndex = 11;
            ckMuteOut2.Text = "Mute";
            ckMuteOut2.UseVisualStyleBackColor = false;
            ckMuteOut2.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 2); };
            // 
            // ckMuteOut3
            // 
            ckMuteOut3.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut3.BackColor = System.Drawing.Color.White;
            ckMuteOut3.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut3.Location = new System.Drawing.Point(664, 250);
            ckMuteOut3.Name = "ckMuteOut3";
            ckMuteOut3.Size = new System.Drawing.Size(40, 18);
            ckMuteOut3.TabIndex = 12;
            ckMuteOut3.Text = "Mute";
            ckMuteOut3.UseVisualStyleBackColor = false;
            ckMuteOut3.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 3); };
            // 
            // txtUsagePercent1
            // 
            txtUsagePercent1.BackColor = System.Drawing.Color.AliceBlue;
            txtUsagePercent1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            txtUsagePercent1.ForeColor = System.Drawing.Color.Black;
            txtUsagePercent1.Location = new System.Drawing.Point(174, 286);
            txtUsagePercent1.Name = "txtUsagePercent1";
            txtUsagePercent1.ReadOnly = true;
            txtUsagePercent1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            txtUsagePercent1.Size = new System.Drawing.Size(52, 20);
            txtUsagePercent1.TabIndex = 185;
            txtUsagePercent1.Text = "0 %";
            // 
            // ledInSig1
            // 
            ledInSig1.Active = 0;
            ledInSig1.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig1.ColorOff = System.Drawing.Color.Lavender;
            ledInSig1.ColorOn = System.Drawing.Color.Lime;
            ledInSig1.ColorOn1 = System.Drawing.Color.Red;
            ledInSig1.Location = new System.Drawing.Point(78, 68);
            ledInSig1.Name = "ledInSig1";
            ledInSig1.selected = false;
            ledInSig1.Size = new System.Drawing.Size(10, 10);
            ledInSig1.TabIndex = 210;
            // 
            // ledInSig2
            // 
            ledInSig2.Active = 0;
            ledInSig2.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig2.ColorOff = System.Drawing.Color.Lavender;
            ledInSig2.ColorOn = System.Drawing.Color.Lime;
            ledInSig2.ColorOn1 = System.Drawing.Color.Red;
            ledInSig2.Location = new System.Drawing.Point(78, 130);
            ledInSig2.Name = "ledInSig2";
            ledInSig2.selected = false;
            ledInSig2.Size = new System.Drawing.Size(10, 10);
            ledInSig2.TabIndex = 211;
            // 
            // ledOutSig1
            // 
            ledOutSig1.Active = 0;
            ledOutSig1.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig1.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig1.ColorOn = System.Drawing.Color.Lime;
            ledOutSig1.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig1.Location = new System.Drawing.Point(650, 68);
            ledOutSig1.Name = "ledOutSig1";
            ledOutSig1.selected = false;
            ledOutSig1.Size = new System.Drawing.Size(10, 10);
            ledOutSig1.TabIndex = 212;
            // 
            // ledOutSig2
            // 
            ledOutSig2.Active = 0;
            ledOutSig2.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig2.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig2.ColorOn = System.Drawing.Color.Lime;
            ledOutSig2.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig2.Location = new System.Drawing.Point(650, 130);
            ledOutSig2.Name = "ledOutSig2";
            ledOutSig2.selected = false;
            ledOutSig2.Size = new System.Drawing.Size(10, 10);
            ledOutSig2.TabIndex = 213;
            // 
            // ledOutSig3
            // 
            ledOutSig3.Active = 0;
            ledOutSig3.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig3.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig3.ColorOn = System.Drawing.Color.Lime;
            ledOutSig3.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig3.Location = new System.Drawing.Point(650, 192);
            ledOutSig3.Name = "ledOutSig3";
            ledOutSig3.selected = false;
            ledOutSig3.Size = new System.Drawing.Size(10, 10);
            ledOutSig3.TabIndex = 214;
            // 
            // ledOutSig4
            // 
            ledOutSig4.Active = 0;
            ledOutSig4.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig4.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig4.ColorOn = System.Drawing.Color.Lime;
            ledOutSig4.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig4.Location = new System.Drawing.Point(650, 254);
            ledOutSig4.Name = "ledOutSig4";
            ledOutSig4.selected = false;
            ledOutSig4.Size = new System.Drawing.Size(10, 10);
            ledOutSig4.TabIndex = 215;
            // 
            // btnIn1
            // 
            btnIn1.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn1.Location = new System.Drawing.Point(12, 64);
            btnIn1.Name = "btnIn1";
            btnIn1.Size = new System.Drawing.Size(14, 19);
            btnIn1.TabIndex = 216;
            btnIn1.Text = "1";
            btnIn1.UseVisualStyleBackColor = false;
            btnIn1.MouseUp += btnIn1_MouseUp;
            // 
            // btnIn2
            // 
            btnIn2.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn2.Location = new System.Drawing.Point(12, 126);
            btnIn2.Name = "btnIn2";
            btnIn2.Size = new System.Drawing.Size(14, 19);
            btnIn2.TabIndex = 217;
            btnIn2.Text = "2";
            btnIn2.UseVisualStyleBackColor = false;
            btnIn2.MouseUp += btnIn2_MouseUp;
            // 
            // btnOut2
            // 
            btnOut2.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut2.Location = new System.Drawing.Point(710, 126);
            btnOut2.Name = "btnOut2";
            btnOut2.Size = new System.Drawing.Size(14, 19);
            btnOut2.TabIndex = 219;
            btnOut2.Text = "2";
            btnOut2.UseVisualStyleBackColor = false;
            btnOut2.MouseUp += btnOut2_MouseUp;
            // 
            // btnOut1
            // 
            btnOut1.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut1.Location = new System.Drawing.Point(710, 64);
            btnOut1.Name = "btnOut1";
            btnOut1.Size = new System.Drawing.Size(14, 19);
            btnOut1.TabIndex = 218;
            btnOut1.Text = "1";
            btnOut1.UseVisualStyleBackColor = false;
            btnOut1.MouseUp += btnOut1_MouseUp;
            // 
            // btnOut4
            // 
            btnOut4.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut4.Location = new System.Drawing.Point(710, 250);
            btnOut4.Name = "btnOut4";
            btnOut4.Size = new System.Drawing.Size(14, 19);
            btnOut4.TabIndex = 221;
            btnOut4.Text = "4";
            btnOut4.UseVisualStyleBackColor = false;
            btnOut4.MouseUp += btnOut4_MouseUp;
            // 
            // btnOut3
            // 
            btnOut3.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut3.Location = new System.Drawing.Point(710, 188);
            btnOut3.Name = "btnOut3";
            btnOut3.Size = new System.Drawing.Size(14, 19);
            btnOut3.TabIndex = 220;
            btnOut3.Text = "3";
            btnOut3.UseVisualStyleBackColor = false;
            btnOut3.MouseUp += btnOut3_MouseUp;
            // 
            // btnIn3
            // 
            btnIn3.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn3.Location = new System.Drawing.Point(12, 188);
            btnIn3.Name = "btnIn3";
            btnIn3.Size = new System.Drawing.Size(14, 19);
            btnIn3.TabIndex = 239;
            btnIn3.Text = "3";
            btnIn3.UseVisualStyleBackColor = false;
            btnIn3.MouseUp += btnIn3_MouseUp;
            // 
            // ledInSig3
            // 
            ledInSig3.Active = 0;
            ledInSig3.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig3.ColorOff = System.Drawing.Color.Lavender;
            ledInSig3.ColorOn = System.Drawing.Color.Lime;
            ledInSig3.ColorOn1 = System.Drawing.Color.Red;
            ledInSig3.Location = new System.Drawing.Point(78, 192);
            ledInSig3.Name = "ledInSig3";
            ledInSig3.selected = false;
            ledInSig3.Size = new System.Drawing.Size(10, 10);
            ledInSig3.TabIndex = 238;
            // 
            // ckMuteIn2
            // 
            ckMuteIn2.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn2.BackColor = System.Drawing.Color.White;
            ckMuteIn2.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn2.Location = new System.Drawing.Point(32, 188);
            ckMuteIn2.Name = "ckMuteIn2";
            ckMuteIn2.Size = new System.Drawing.Size(40, 18);
            ckMuteIn2.TabIndex = 229;
            ckMuteIn2.Text = "Mute";
            ckMuteIn2.UseVisualStyleBackColor = false;
            ckMuteIn2.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 2); };
            // 
            // pnlInCh2Blk5
            // 
            pnlInCh2Blk5.access = null;
            pnlInCh2Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh2Blk5.block = 0;
            pnlInCh2Blk5.channel = 0;
            pnlInCh2Blk5.Clipboard = null;
            pnlInCh2Blk5.Disabled = false;
            pnlInCh2Blk5.dsp = null;
            pnlInCh2Blk5.dsps = null;
            pnlInCh2Blk5.linkManager = null;
            pnlInCh2Blk5.Location = new System.Drawing.Point(254, 184);
            pnlInCh2Blk5.MDI_Parent = null;
            pnlInCh2Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh2Blk5.MsgAreaBitmap = null;
            pnlInCh2Blk5.Name = "pnlInCh2Blk5";
            pnlInCh2Blk5.PhysicalChannel = 0;
            pnlInCh2Blk5.RD8C = null;
            pnlInCh2Blk5.RemoteLevel = null;
            pnlInCh2Blk5.Selected = false;
            pnlInCh2Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh2Blk5.TabIndex = 235;
            pnlInCh2Blk5.VCAS = null;
            // 
            // pnlInCh2Blk4
            // 
            pnlInCh2Blk4.access = null;
            pnlInCh2Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh2Blk4.block = 0;
            pnlInCh2Blk4.channel = 0;
            pnlInCh2Blk4.Clipboard = null;
            pnlInCh2Blk4.Disabled = false;
            pnlInCh2Blk4.dsp = null;
            pnlInCh2Blk4.dsps = null;
            pnlInCh2Blk4.linkManager = null;
            pnlInCh2Blk4.Location = new System.Drawing.Point(222, 184);
            pnlInCh2Blk4.MDI_Parent = null;
            pnlInCh2Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh2Blk4.MsgAreaBitmap = null;
            pnlInCh2Blk4.Name = "pnlInCh2Blk4";
            pnlInCh2Blk4.PhysicalChannel = 0;
            pnlInCh2Blk4.RD8C = null;
            pnlInCh2Blk4.RemoteLevel = null;
            pnlInCh2Blk4.Selected = false;
            pnlInCh2Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh2Blk4.TabIndex = 234;
            pnlInCh2Blk4.VCAS = null;
            // 
            // pnlInCh2Blk3
            // 
            pnlInCh2Blk3.access = null;
            pnlInCh2Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh2Blk3.block = 0;
            pnlInCh2Blk3.channel = 0;
            pnlInCh2Blk3.Clipboard = null;
            pnlInCh2Blk3.Disabled = false;
            pnlInCh2Blk3.dsp = null;
            pnlInCh2Blk3.dsps = null;
            pnlInCh2Blk3.linkManager = null;
            pnlInCh2Blk3.Location = new System.Drawing.Point(190, 184);
            pnlInCh2Blk3.MDI_Parent = null;
            pnlInCh2Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh2Blk3.MsgAreaBitmap = null;
            pnlInCh2Blk3.Name = "pnlInCh2Blk3";
            pnlInCh2Blk3.PhysicalChannel = 0;
            pnlInCh2Blk3.RD8C = null;
            pnlInCh2Blk3.RemoteLevel = null;
            pnlInCh2Blk3.Selected = false;
            pnlInCh2Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh2Blk3.TabIndex = 233;
            pnlInCh2Blk3.VCAS = null;
            // 
            // pnlInCh2Blk2
            // 
            pnlInCh2Blk2.access = null;
            pnlInCh2Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh2Blk2.block = 0;
            pnlInCh2Blk2.channel = 0;
            pnlInCh2Blk2.Clipboard = null;
            pnlInCh2Blk2.Disabled = false;
            pnlInCh2Blk2.dsp = null;
            pnlInCh2Blk2.dsps = null;
            pnlInCh2Blk2.linkManager = null;
            pnlInCh2Blk2.Location = new System.Drawing.Point(158, 184);
            pnlInCh2Blk2.MDI_Parent = null;
            pnlInCh2Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh2Blk2.MsgAreaBitmap = null;
            pnlInCh2Blk2.Name = "pnlInCh2Blk2";
            pnlInCh2Blk2.PhysicalChannel = 0;
            pnlInCh2Blk2.RD8C = null;
            pnlInCh2Blk2.RemoteLevel = null;
            pnlInCh2Blk2.Selected = false;
            pnlInCh2Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh2Blk2.TabIndex = 232;
            pnlInCh2Blk2.VCAS = null;
            // 
            // pnlInCh2Blk1
            // 
            pnlInCh2Blk1.access = null;
            pnlInCh2Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh2Blk1.block = 0;
            pnlInCh2Blk1.channel = 0;
            pnlInCh2Blk1.Clipboard = null;
            pnlInCh2Blk1.Disabled = false;
            pnlInCh2Blk1.dsp = null;
            pnlInCh2Blk1.dsps = null;
            pnlInCh2Blk1.linkManager = null;
            pnlInCh2Blk1.Location = new System.Drawing.Point(126, 184);
            pnlInCh2Blk1.MDI_Parent = null;
            pnlInCh2Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh2Blk1.MsgAreaBitmap = null;
            pnlInCh2Blk1.Name = "pnlInCh2Blk1";
            pnlInCh2Blk1.PhysicalChannel = 0;
            pnlInCh2Blk1.RD8C = null;
            pnlInCh2Blk1.RemoteLevel = null;
            pnlInCh2Blk1.Selected = false;
            pnlInCh2Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh2Blk1.TabIndex = 231;
            pnlInCh2Blk1.VCAS = null;
            // 
            // pnlInCh2Blk0
            // 
            pnlInCh2Blk0.access = null;
            pnlInCh2Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh2Blk0.block = 0;
            pnlInCh2Blk0.channel = 0;
            pnlInCh2Blk0.Clipboard = null;
            pnlInCh2Blk0.Disabled = false;
            pnlInCh2Blk0.dsp = null;
            pnlInCh2Blk0.dsps = null;
            pnlInCh2Blk0.linkManager = null;
            pnlInCh2Blk0.Location = new System.Drawing.Point(94, 184);
            pnlInCh2Blk0.MDI_Parent = null;
            pnlInCh2Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh2Blk0.MsgAreaBitmap = null;
            pnlInCh2Blk0.Name = "pnlInCh2Blk0";
            pnlInCh2Blk0.PhysicalChannel = 0;
            pnlInCh2Blk0.RD8C = null;
            pnlInCh2Blk0.RemoteLevel = null;
            pnlInCh2Blk0.Selected = false;
            pnlInCh2Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh2Blk0.TabIndex = 230;
            pnlInCh2Blk0.VCAS = null;
            // 
            // txtInput2
            // 
            txtInput2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput2.Location = new System.Drawing.Point(22, 162);
            txtInput2.MaxLength = 20;
            txtInput2.Name = "txtInput2";
            txtInput2.Size = new System.Drawing.Size(108, 20);
            txtInput2.TabIndex = 228;
            txtInput2.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput2_KeyDown);
            txtInput2.Leave += new System.EventHandler(txtInput2_Leave);
            // 
            // btnIn4
            // 
            btnIn4.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn4.Location = new System.Drawing.Point(12, 250);
            btnIn4.Name = "btnIn4";
            btnIn4.Size = new System.Drawing.Size(14, 19);
            btnIn4.TabIndex = 239;
            btnIn4.Text = "4";
            btnIn4.UseVisualStyleBackColor = false;
            btnIn4.MouseUp += btnIn4_MouseUp;
            // 
            // ledInSig4
            // 
            ledInSig4.Active = 0;
            ledInSig4.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig4.ColorOff = System.Drawing.Color.Lavender;
            ledInSig4.ColorOn = System.Drawing.Color.Lime;
            ledInSig4.ColorOn1 = System.Drawing.Color.Red;
            ledInSig4.Location = new System.Drawing.Point(78, 254);
            ledInSig4.Name = "ledInSig4";
            ledInSig4.selected = false;
            ledInSig4.Size = new System.Drawing.Size(10, 10);
            ledInSig4.TabIndex = 238;
            // 
            // ckMuteIn3
            // 
            ckMuteIn3.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn3.BackColor = System.Drawing.Color.White;
            ckMuteIn3.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn3.Location = new System.Drawing.Point(32, 250);
            ckMuteIn3.Name = "ckMuteIn3";
            ckMuteIn3.Size = new System.Drawing.Size(40, 18);
            ckMuteIn3.TabIndex = 229;
            ckMuteIn3.Text = "Mute";
            ckMuteIn3.UseVisualStyleBackColor = false;
            ckMuteIn3.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 3); };
            // 
            // pnlInCh3Blk5
            // 
            pnlInCh3Blk5.access = null;
            pnlInCh3Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh3Blk5.block = 0;
            pnlInCh3Blk5.channel = 0;
            pnlInCh3Blk5.Clipboard = null;
            pnlInCh3Blk5.Disabled = false;
            pnlInCh3Blk5.dsp = null;
            pnlInCh3Blk5.dsps = null;
            pnlInCh3Blk5.linkManager = null;
            pnlInCh3Blk5.Location = new System.Drawing.Point(254, 246);
            pnlInCh3Blk5.MDI_Parent = null;
            pnlInCh3Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh3Blk5.MsgAreaBitmap = null;
            pnlInCh3Blk5.Name = "pnlInCh3Blk5";
            pnlInCh3Blk5.PhysicalChannel = 0;
            pnlInCh3Blk5.RD8C = null;
            pnlInCh3Blk5.RemoteLevel = null;
            pnlInCh3Blk5.Selected = false;
            pnlInCh3Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh3Blk5.TabIndex = 235;
            pnlInCh3Blk5.VCAS = null;
            // 
            // pnlInCh3Blk4
            // 
            pnlInCh3Blk4.access = null;
            pnlInCh3Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh3Blk4.block = 0;
            pnlInCh3Blk4.channel = 0;
            pnlInCh3Blk4.Clipboard = null;
            pnlInCh3Blk4.Disabled = false;
            pnlInCh3Blk4.dsp = null;
            pnlInCh3Blk4.dsps = null;
            pnlInCh3Blk4.linkManager = null;
            pnlInCh3Blk4.Location = new System.Drawing.Point(222, 246);
            pnlInCh3Blk4.MDI_Parent = null;
            pnlInCh3Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh3Blk4.MsgAreaBitmap = null;
            pnlInCh3Blk4.Name = "pnlInCh3Blk4";
            pnlInCh3Blk4.PhysicalChannel = 0;
            pnlInCh3Blk4.RD8C = null;
            pnlInCh3Blk4.RemoteLevel = null;
            pnlInCh3Blk4.Selected = false;
            pnlInCh3Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh3Blk4.TabIndex = 234;
            pnlInCh3Blk4.VCAS = null;
            // 
            // pnlInCh3Blk3
            // 
            pnlInCh3Blk3.access = null;
            pnlInCh3Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh3Blk3.block = 0;
            pnlInCh3Blk3.channel = 0;
            pnlInCh3Blk3.Clipboard = null;
            pnlInCh3Blk3.Disabled = false;
            pnlInCh3Blk3.dsp = null;
            pnlInCh3Blk3.dsps = null;
            pnlInCh3Blk3.linkManager = null;
            pnlInCh3Blk3.Location = new System.Drawing.Point(190, 246);
            pnlInCh3Blk3.MDI_Parent = null;
            pnlInCh3Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh3Blk3.MsgAreaBitmap = null;
            pnlInCh3Blk3.Name = "pnlInCh3Blk3";
            pnlInCh3Blk3.PhysicalChannel = 0;
            pnlInCh3Blk3.RD8C = null;
            pnlInCh3Blk3.RemoteLevel = null;
            pnlInCh3Blk3.Selected = false;
            pnlInCh3Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh3Blk3.TabIndex = 233;
            pnlInCh3Blk3.VCAS = null;
            // 
            // pnlInCh3Blk2
            // 
            pnlInCh3Blk2.access = null;
            pnlInCh3Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh3Blk2.block = 0;
            pnlInCh3Blk2.channel = 0;
            pnlInCh3Blk2.Clipboard = null;
            pnlInCh3Blk2.Disabled = false;
            pnlInCh3Blk2.dsp = null;
            pnlInCh3Blk2.dsps = null;
            pnlInCh3Blk2.linkManager = null;
            pnlInCh3Blk2.Location = new System.Drawing.Point(158, 246);
            pnlInCh3Blk2.MDI_Parent = null;
            pnlInCh3Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh3Blk2.MsgAreaBitmap = null;
            pnlInCh3Blk2.Name = "pnlInCh3Blk2";
            pnlInCh3Blk2.PhysicalChannel = 0;
            pnlInCh3Blk2.RD8C = null;
            pnlInCh3Blk2.RemoteLevel = null;
            pnlInCh3Blk2.Selected = false;
            pnlInCh3Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh3Blk2.TabIndex = 232;
            pnlInCh3Blk2.VCAS = null;
            // 
            // pnlInCh3Blk1
            // 
            pnlInCh3Blk1.access = null;
            pnlInCh3Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh3Blk1.block = 0;
            pnlInCh3Blk1.channel = 0;
            pnlInCh3Blk1.Clipboard = null;
            pnlInCh3Blk1.Disabled = false;
            pnlInCh3Blk1.dsp = null;
            pnlInCh3Blk1.dsps = null;
            pnlInCh3Blk1.linkManager = null;
            pnlInCh3Blk1.Location = new System.Drawing.Point(126, 246);
            pnlInCh3Blk1.MDI_Parent = null;
            pnlInCh3Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh3Blk1.MsgAreaBitmap = null;
            pnlInCh3Blk1.Name = "pnlInCh3Blk1";
            pnlInCh3Blk1.PhysicalChannel = 0;
            pnlInCh3Blk1.RD8C = null;
            pnlInCh3Blk1.RemoteLevel = null;
            pnlInCh3Blk1.Selected = false;
            pnlInCh3Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh3Blk1.TabIndex = 231;
            pnlInCh3Blk1.VCAS = null;
            // 
            // pnlInCh3Blk0
            // 
            pnlInCh3Blk0.access = null;
            pnlInCh3Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh3Blk0.block = 0;
            pnlInCh3Blk0.channel = 0;
            pnlInCh3Blk0.Clipboard = null;
            pnlInCh3Blk0.Disabled = false;
            pnlInCh3Blk0.dsp = null;
            pnlInCh3Blk0.dsps = null;
            pnlInCh3Blk0.linkManager = null;
            pnlInCh3Blk0.Location = new System.Drawing.Point(94, 246);
            pnlInCh3Blk0.MDI_Parent = null;
            pnlInCh3Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh3Blk0.MsgAreaBitmap = null;
            pnlInCh3Blk0.Name = "pnlInCh3Blk0";
            pnlInCh3Blk0.PhysicalChannel = 0;
            pnlInCh3Blk0.RD8C = null;
            pnlInCh3Blk0.RemoteLevel = null;
            pnlInCh3Blk0.Selected = false;
            pnlInCh3Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh3Blk0.TabIndex = 230;
            pnlInCh3Blk0.VCAS = null;
            // 
            // txtInput3
            // 
            txtInput3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput3.Location = new System.Drawing.Point(22, 224);
            txtInput3.MaxLength = 20;
            txtInput3.Name = "txtInput3";
            txtInput3.Size = new System.Drawing.Size(108, 20);
            txtInput3.TabIndex = 228;
            txtInput3.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput3_KeyDown);
            txtInput3.Leave += new System.EventHandler(txtInput3_Leave);
            // 
            // btnIn5
            // 
            btnIn5.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn5.Location = new System.Drawing.Point(12, 350);
            btnIn5.Name = "btnIn5";
            btnIn5.Size = new System.Drawing.Size(14, 19);
            btnIn5.TabIndex = 255;
            btnIn5.Text = "5";
            btnIn5.UseVisualStyleBackColor = false;
            btnIn5.MouseUp += btnIn5_MouseUp;
            // 
            // ledInSig5
            // 
            ledInSig5.Active = 0;
            ledInSig5.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig5.ColorOff = System.Drawing.Color.Lavender;
            ledInSig5.ColorOn = System.Drawing.Color.Lime;
            ledInSig5.ColorOn1 = System.Drawing.Color.Red;
            ledInSig5.Location = new System.Drawing.Point(78, 354);
            ledInSig5.Name = "ledInSig5";
            ledInSig5.selected = false;
            ledInSig5.Size = new System.Drawing.Size(10, 10);
            ledInSig5.TabIndex = 254;
            // 
            // ckMuteIn4
            // 
            ckMuteIn4.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn4.BackColor = System.Drawing.Color.White;
            ckMuteIn4.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn4.Location = new System.Drawing.Point(32, 350);
            ckMuteIn4.Name = "ckMuteIn4";
            ckMuteIn4.Size = new System.Drawing.Size(40, 18);
            ckMuteIn4.TabIndex = 245;
            ckMuteIn4.Text = "Mute";
            ckMuteIn4.UseVisualStyleBackColor = false;
            ckMuteIn4.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 4); };
            // 
            // pnlInCh4Blk5
            // 
            pnlInCh4Blk5.access = null;
            pnlInCh4Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh4Blk5.block = 0;
            pnlInCh4Blk5.channel = 0;
            pnlInCh4Blk5.Clipboard = null;
            pnlInCh4Blk5.Disabled = false;
            pnlInCh4Blk5.dsp = null;
            pnlInCh4Blk5.dsps = null;
            pnlInCh4Blk5.linkManager = null;
            pnlInCh4Blk5.Location = new System.Drawing.Point(254, 346);
            pnlInCh4Blk5.MDI_Parent = null;
            pnlInCh4Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh4Blk5.MsgAreaBitmap = null;
            pnlInCh4Blk5.Name = "pnlInCh4Blk5";
            pnlInCh4Blk5.PhysicalChannel = 0;
            pnlInCh4Blk5.RD8C = null;
            pnlInCh4Blk5.RemoteLevel = null;
            pnlInCh4Blk5.Selected = false;
            pnlInCh4Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh4Blk5.TabIndex = 251;
            pnlInCh4Blk5.VCAS = null;
            // 
            // pnlInCh4Blk4
            // 
            pnlInCh4Blk4.access = null;
            pnlInCh4Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh4Blk4.block = 0;
            pnlInCh4Blk4.channel = 0;
            pnlInCh4Blk4.Clipboard = null;
            pnlInCh4Blk4.Disabled = false;
            pnlInCh4Blk4.dsp = null;
            pnlInCh4Blk4.dsps = null;
            pnlInCh4Blk4.linkManager = null;
            pnlInCh4Blk4.Location = new System.Drawing.Point(222, 346);
            pnlInCh4Blk4.MDI_Parent = null;
            pnlInCh4Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh4Blk4.MsgAreaBitmap = null;
            pnlInCh4Blk4.Name = "pnlInCh4Blk4";
            pnlInCh4Blk4.PhysicalChannel = 0;
            pnlInCh4Blk4.RD8C = null;
            pnlInCh4Blk4.RemoteLevel = null;
            pnlInCh4Blk4.Selected = false;
            pnlInCh4Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh4Blk4.TabIndex = 250;
            pnlInCh4Blk4.VCAS = null;
            // 
            // pnlInCh4Blk3
            // 
            pnlInCh4Blk3.access = null;
            pnlInCh4Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh4Blk3.block = 0;
            pnlInCh4Blk3.channel = 0;
            pnlInCh4Blk3.Clipboard = null;
            pnlInCh4Blk3.Disabled = false;
            pnlInCh4Blk3.dsp = null;
            pnlInCh4Blk3.dsps = null;
            pnlInCh4Blk3.linkManager = null;
            pnlInCh4Blk3.Location = new System.Drawing.Point(190, 346);
            pnlInCh4Blk3.MDI_Parent = null;
            pnlInCh4Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh4Blk3.MsgAreaBitmap = null;
            pnlInCh4Blk3.Name = "pnlInCh4Blk3";
            pnlInCh4Blk3.PhysicalChannel = 0;
            pnlInCh4Blk3.RD8C = null;
            pnlInCh4Blk3.RemoteLevel = null;
            pnlInCh4Blk3.Selected = false;
            pnlInCh4Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh4Blk3.TabIndex = 249;
            pnlInCh4Blk3.VCAS = null;
            // 
            // pnlInCh4Blk2
            // 
            pnlInCh4Blk2.access = null;
            pnlInCh4Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh4Blk2.block = 0;
            pnlInCh4Blk2.channel = 0;
            pnlInCh4Blk2.Clipboard = null;
            pnlInCh4Blk2.Disabled = false;
            pnlInCh4Blk2.dsp = null;
            pnlInCh4Blk2.dsps = null;
            pnlInCh4Blk2.linkManager = null;
            pnlInCh4Blk2.Location = new System.Drawing.Point(158, 346);
            pnlInCh4Blk2.MDI_Parent = null;
            pnlInCh4Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh4Blk2.MsgAreaBitmap = null;
            pnlInCh4Blk2.Name = "pnlInCh4Blk2";
            pnlInCh4Blk2.PhysicalChannel = 0;
            pnlInCh4Blk2.RD8C = null;
            pnlInCh4Blk2.RemoteLevel = null;
            pnlInCh4Blk2.Selected = false;
            pnlInCh4Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh4Blk2.TabIndex = 248;
            pnlInCh4Blk2.VCAS = null;
            // 
            // pnlInCh4Blk1
            // 
            pnlInCh4Blk1.access = null;
            pnlInCh4Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh4Blk1.block = 0;
            pnlInCh4Blk1.channel = 0;
            pnlInCh4Blk1.Clipboard = null;
            pnlInCh4Blk1.Disabled = false;
            pnlInCh4Blk1.dsp = null;
            pnlInCh4Blk1.dsps = null;
            pnlInCh4Blk1.linkManager = null;
            pnlInCh4Blk1.Location = new System.Drawing.Point(126, 346);
            pnlInCh4Blk1.MDI_Parent = null;
            pnlInCh4Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh4Blk1.MsgAreaBitmap = null;
            pnlInCh4Blk1.Name = "pnlInCh4Blk1";
            pnlInCh4Blk1.PhysicalChannel = 0;
            pnlInCh4Blk1.RD8C = null;
            pnlInCh4Blk1.RemoteLevel = null;
            pnlInCh4Blk1.Selected = false;
            pnlInCh4Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh4Blk1.TabIndex = 247;
            pnlInCh4Blk1.VCAS = null;
            // 
            // pnlInCh4Blk0
            // 
            pnlInCh4Blk0.access = null;
            pnlInCh4Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh4Blk0.block = 0;
            pnlInCh4Blk0.channel = 0;
            pnlInCh4Blk0.Clipboard = null;
            pnlInCh4Blk0.Disabled = false;
            pnlInCh4Blk0.dsp = null;
            pnlInCh4Blk0.dsps = null;
            pnlInCh4Blk0.linkManager = null;
            pnlInCh4Blk0.Location = new System.Drawing.Point(94, 346);
            pnlInCh4Blk0.MDI_Parent = null;
            pnlInCh4Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh4Blk0.MsgAreaBitmap = null;
            pnlInCh4Blk0.Name = "pnlInCh4Blk0";
            pnlInCh4Blk0.PhysicalChannel = 0;
            pnlInCh4Blk0.RD8C = null;
            pnlInCh4Blk0.RemoteLevel = null;
            pnlInCh4Blk0.Selected = false;
            pnlInCh4Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh4Blk0.TabIndex = 246;
            pnlInCh4Blk0.VCAS = null;
            // 
            // txtInput4
            // 
            txtInput4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput4.Location = new System.Drawing.Point(22, 324);
            txtInput4.MaxLength = 20;
            txtInput4.Name = "txtInput4";
            txtInput4.Size = new System.Drawing.Size(108, 20);
            txtInput4.TabIndex = 244;
            txtInput4.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput4_KeyDown);
            txtInput4.Leave += new System.EventHandler(txtInput4_Leave);
            // 
            // btnIn6
            // 
            btnIn6.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn6.Location = new System.Drawing.Point(12, 412);
            btnIn6.Name = "btnIn6";
            btnIn6.Size = new System.Drawing.Size(14, 19);
            btnIn6.TabIndex = 271;
            btnIn6.Text = "6";
            btnIn6.UseVisualStyleBackColor = false;
            btnIn6.MouseUp += btnIn6_MouseUp;
            // 
            // ledInSig6
            // 
            ledInSig6.Active = 0;
            ledInSig6.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig6.ColorOff = System.Drawing.Color.Lavender;
            ledInSig6.ColorOn = System.Drawing.Color.Lime;
            ledInSig6.ColorOn1 = System.Drawing.Color.Red;
            ledInSig6.Location = new System.Drawing.Point(78, 416);
            ledInSig6.Name = "ledInSig6";
            ledInSig6.selected = false;
            ledInSig6.Size = new System.Drawing.Size(10, 10);
            ledInSig6.TabIndex = 270;
            // 
            // ckMuteIn5
            // 
            ckMuteIn5.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn5.BackColor = System.Drawing.Color.White;
            ckMuteIn5.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn5.Location = new System.Drawing.Point(32, 412);
            ckMuteIn5.Name = "ckMuteIn5";
            ckMuteIn5.Size = new System.Drawing.Size(40, 18);
            ckMuteIn5.TabIndex = 261;
            ckMuteIn5.Text = "Mute";
            ckMuteIn5.UseVisualStyleBackColor = false;
            ckMuteIn5.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 5); };
            // 
            // pnlInCh5Blk5
            // 
            pnlInCh5Blk5.access = null;
            pnlInCh5Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh5Blk5.block = 0;
            pnlInCh5Blk5.channel = 0;
            pnlInCh5Blk5.Clipboard = null;
            pnlInCh5Blk5.Disabled = false;
            pnlInCh5Blk5.dsp = null;
            pnlInCh5Blk5.dsps = null;
            pnlInCh5Blk5.linkManager = null;
            pnlInCh5Blk5.Location = new System.Drawing.Point(254, 408);
            pnlInCh5Blk5.MDI_Parent = null;
            pnlInCh5Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh5Blk5.MsgAreaBitmap = null;
            pnlInCh5Blk5.Name = "pnlInCh5Blk5";
            pnlInCh5Blk5.PhysicalChannel = 0;
            pnlInCh5Blk5.RD8C = null;
            pnlInCh5Blk5.RemoteLevel = null;
            pnlInCh5Blk5.Selected = false;
            pnlInCh5Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh5Blk5.TabIndex = 267;
            pnlInCh5Blk5.VCAS = null;
            // 
            // pnlInCh5Blk4
            // 
            pnlInCh5Blk4.access = null;
            pnlInCh5Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh5Blk4.block = 0;
            pnlInCh5Blk4.channel = 0;
            pnlInCh5Blk4.Clipboard = null;
            pnlInCh5Blk4.Disabled = false;
            pnlInCh5Blk4.dsp = null;
            pnlInCh5Blk4.dsps = null;
            pnlInCh5Blk4.linkManager = null;
            pnlInCh5Blk4.Location = new System.Drawing.Point(222, 408);
            pnlInCh5Blk4.MDI_Parent = null;
            pnlInCh5Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh5Blk4.MsgAreaBitmap = null;
            pnlInCh5Blk4.Name = "pnlInCh5Blk4";
            pnlInCh5Blk4.PhysicalChannel = 0;
            pnlInCh5Blk4.RD8C = null;
            pnlInCh5Blk4.RemoteLevel = null;
            pnlInCh5Blk4.Selected = false;
            pnlInCh5Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh5Blk4.TabIndex = 266;
            pnlInCh5Blk4.VCAS = null;
            // 
            // pnlInCh5Blk3
            // 
            pnlInCh5Blk3.access = null;
            pnlInCh5Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh5Blk3.block = 0;
            pnlInCh5Blk3.channel = 0;
            pnlInCh5Blk3.Clipboard = null;
            pnlInCh5Blk3.Disabled = false;
            pnlInCh5Blk3.dsp = null;
            pnlInCh5Blk3.dsps = null;
            pnlInCh5Blk3.linkManager = null;
            pnlInCh5Blk3.Location = new System.Drawing.Point(190, 408);
            pnlInCh5Blk3.MDI_Parent = null;
            pnlInCh5Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh5Blk3.MsgAreaBitmap = null;
            pnlInCh5Blk3.Name = "pnlInCh5Blk3";
            pnlInCh5Blk3.PhysicalChannel = 0;
            pnlInCh5Blk3.RD8C = null;
            pnlInCh5Blk3.RemoteLevel = null;
            pnlInCh5Blk3.Selected = false;
            pnlInCh5Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh5Blk3.TabIndex = 265;
            pnlInCh5Blk3.VCAS = null;
            // 
            // pnlInCh5Blk2
            // 
            pnlInCh5Blk2.access = null;
            pnlInCh5Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh5Blk2.block = 0;
            pnlInCh5Blk2.channel = 0;
            pnlInCh5Blk2.Clipboard = null;
            pnlInCh5Blk2.Disabled = false;
            pnlInCh5Blk2.dsp = null;
            pnlInCh5Blk2.dsps = null;
            pnlInCh5Blk2.linkManager = null;
            pnlInCh5Blk2.Location = new System.Drawing.Point(158, 408);
            pnlInCh5Blk2.MDI_Parent = null;
            pnlInCh5Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh5Blk2.MsgAreaBitmap = null;
            pnlInCh5Blk2.Name = "pnlInCh5Blk2";
            pnlInCh5Blk2.PhysicalChannel = 0;
            pnlInCh5Blk2.RD8C = null;
            pnlInCh5Blk2.RemoteLevel = null;
            pnlInCh5Blk2.Selected = false;
            pnlInCh5Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh5Blk2.TabIndex = 264;
            pnlInCh5Blk2.VCAS = null;
            // 
            // pnlInCh5Blk1
            // 
            pnlInCh5Blk1.access = null;
            pnlInCh5Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh5Blk1.block = 0;
            pnlInCh5Blk1.channel = 0;
            pnlInCh5Blk1.Clipboard = null;
            pnlInCh5Blk1.Disabled = false;
            pnlInCh5Blk1.dsp = null;
            pnlInCh5Blk1.dsps = null;
            pnlInCh5Blk1.linkManager = null;
            pnlInCh5Blk1.Location = new System.Drawing.Point(126, 408);
            pnlInCh5Blk1.MDI_Parent = null;
            pnlInCh5Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh5Blk1.MsgAreaBitmap = null;
            pnlInCh5Blk1.Name = "pnlInCh5Blk1";
            pnlInCh5Blk1.PhysicalChannel = 0;
            pnlInCh5Blk1.RD8C = null;
            pnlInCh5Blk1.RemoteLevel = null;
            pnlInCh5Blk1.Selected = false;
            pnlInCh5Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh5Blk1.TabIndex = 263;
            pnlInCh5Blk1.VCAS = null;
            // 
            // pnlInCh5Blk0
            // 
            pnlInCh5Blk0.access = null;
            pnlInCh5Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh5Blk0.block = 0;
            pnlInCh5Blk0.channel = 0;
            pnlInCh5Blk0.Clipboard = null;
            pnlInCh5Blk0.Disabled = false;
            pnlInCh5Blk0.dsp = null;
            pnlInCh5Blk0.dsps = null;
            pnlInCh5Blk0.linkManager = null;
            pnlInCh5Blk0.Location = new System.Drawing.Point(94, 408);
            pnlInCh5Blk0.MDI_Parent = null;
            pnlInCh5Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh5Blk0.MsgAreaBitmap = null;
            pnlInCh5Blk0.Name = "pnlInCh5Blk0";
            pnlInCh5Blk0.PhysicalChannel = 0;
            pnlInCh5Blk0.RD8C = null;
            pnlInCh5Blk0.RemoteLevel = null;
            pnlInCh5Blk0.Selected = false;
            pnlInCh5Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh5Blk0.TabIndex = 262;
            pnlInCh5Blk0.VCAS = null;
            // 
            // txtInput5
            // 
            txtInput5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput5.Location = new System.Drawing.Point(22, 386);
            txtInput5.MaxLength = 20;
            txtInput5.Name = "txtInput5";
            txtInput5.Size = new System.Drawing.Size(108, 20);
            txtInput5.TabIndex = 260;
            txtInput5.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput5_KeyDown);
            txtInput5.Leave += new System.EventHandler(txtInput5_Leave);
            // 
            // btnIn7
            // 
            btnIn7.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn7.Location = new System.Drawing.Point(12, 474);
            btnIn7.Name = "btnIn7";
            btnIn7.Size = new System.Drawing.Size(14, 19);
            btnIn7.TabIndex = 287;
            btnIn7.Text = "7";
            btnIn7.UseVisualStyleBackColor = false;
            btnIn7.MouseUp += btnIn7_MouseUp;
            // 
            // ledInSig7
            // 
            ledInSig7.Active = 0;
            ledInSig7.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig7.ColorOff = System.Drawing.Color.Lavender;
            ledInSig7.ColorOn = System.Drawing.Color.Lime;
            ledInSig7.ColorOn1 = System.Drawing.Color.Red;
            ledInSig7.Location = new System.Drawing.Point(78, 478);
            ledInSig7.Name = "ledInSig7";
            ledInSig7.selected = false;
            ledInSig7.Size = new System.Drawing.Size(10, 10);
            ledInSig7.TabIndex = 286;
            // 
            // ckMuteIn6
            // 
            ckMuteIn6.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn6.BackColor = System.Drawing.Color.White;
            ckMuteIn6.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn6.Location = new System.Drawing.Point(32, 474);
            ckMuteIn6.Name = "ckMuteIn6";
            ckMuteIn6.Size = new System.Drawing.Size(40, 18);
            ckMuteIn6.TabIndex = 277;
            ckMuteIn6.Text = "Mute";
            ckMuteIn6.UseVisualStyleBackColor = false;
            ckMuteIn6.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 6); };
            // 
            // pnlInCh6Blk5
            // 
            pnlInCh6Blk5.access = null;
            pnlInCh6Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh6Blk5.block = 0;
            pnlInCh6Blk5.channel = 0;
            pnlInCh6Blk5.Clipboard = null;
            pnlInCh6Blk5.Disabled = false;
            pnlInCh6Blk5.dsp = null;
            pnlInCh6Blk5.dsps = null;
            pnlInCh6Blk5.linkManager = null;
            pnlInCh6Blk5.Location = new System.Drawing.Point(254, 470);
            pnlInCh6Blk5.MDI_Parent = null;
            pnlInCh6Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh6Blk5.MsgAreaBitmap = null;
            pnlInCh6Blk5.Name = "pnlInCh6Blk5";
            pnlInCh6Blk5.PhysicalChannel = 0;
            pnlInCh6Blk5.RD8C = null;
            pnlInCh6Blk5.RemoteLevel = null;
            pnlInCh6Blk5.Selected = false;
            pnlInCh6Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh6Blk5.TabIndex = 283;
            pnlInCh6Blk5.VCAS = null;
            // 
            // pnlInCh6Blk4
            // 
            pnlInCh6Blk4.access = null;
            pnlInCh6Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh6Blk4.block = 0;
            pnlInCh6Blk4.channel = 0;
            pnlInCh6Blk4.Clipboard = null;
            pnlInCh6Blk4.Disabled = false;
            pnlInCh6Blk4.dsp = null;
            pnlInCh6Blk4.dsps = null;
            pnlInCh6Blk4.linkManager = null;
            pnlInCh6Blk4.Location = new System.Drawing.Point(222, 470);
            pnlInCh6Blk4.MDI_Parent = null;
            pnlInCh6Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh6Blk4.MsgAreaBitmap = null;
            pnlInCh6Blk4.Name = "pnlInCh6Blk4";
            pnlInCh6Blk4.PhysicalChannel = 0;
            pnlInCh6Blk4.RD8C = null;
            pnlInCh6Blk4.RemoteLevel = null;
            pnlInCh6Blk4.Selected = false;
            pnlInCh6Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh6Blk4.TabIndex = 282;
            pnlInCh6Blk4.VCAS = null;
            // 
            // pnlInCh6Blk3
            // 
            pnlInCh6Blk3.access = null;
            pnlInCh6Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh6Blk3.block = 0;
            pnlInCh6Blk3.channel = 0;
            pnlInCh6Blk3.Clipboard = null;
            pnlInCh6Blk3.Disabled = false;
            pnlInCh6Blk3.dsp = null;
            pnlInCh6Blk3.dsps = null;
            pnlInCh6Blk3.linkManager = null;
            pnlInCh6Blk3.Location = new System.Drawing.Point(190, 470);
            pnlInCh6Blk3.MDI_Parent = null;
            pnlInCh6Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh6Blk3.MsgAreaBitmap = null;
            pnlInCh6Blk3.Name = "pnlInCh6Blk3";
            pnlInCh6Blk3.PhysicalChannel = 0;
            pnlInCh6Blk3.RD8C = null;
            pnlInCh6Blk3.RemoteLevel = null;
            pnlInCh6Blk3.Selected = false;
            pnlInCh6Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh6Blk3.TabIndex = 281;
            pnlInCh6Blk3.VCAS = null;
            // 
            // pnlInCh6Blk2
            // 
            pnlInCh6Blk2.access = null;
            pnlInCh6Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh6Blk2.block = 0;
            pnlInCh6Blk2.channel = 0;
            pnlInCh6Blk2.Clipboard = null;
            pnlInCh6Blk2.Disabled = false;
            pnlInCh6Blk2.dsp = null;
            pnlInCh6Blk2.dsps = null;
            pnlInCh6Blk2.linkManager = null;
            pnlInCh6Blk2.Location = new System.Drawing.Point(158, 470);
            pnlInCh6Blk2.MDI_Parent = null;
            pnlInCh6Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh6Blk2.MsgAreaBitmap = null;
            pnlInCh6Blk2.Name = "pnlInCh6Blk2";
            pnlInCh6Blk2.PhysicalChannel = 0;
            pnlInCh6Blk2.RD8C = null;
            pnlInCh6Blk2.RemoteLevel = null;
            pnlInCh6Blk2.Selected = false;
            pnlInCh6Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh6Blk2.TabIndex = 280;
            pnlInCh6Blk2.VCAS = null;
            // 
            // pnlInCh6Blk1
            // 
            pnlInCh6Blk1.access = null;
            pnlInCh6Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh6Blk1.block = 0;
            pnlInCh6Blk1.channel = 0;
            pnlInCh6Blk1.Clipboard = null;
            pnlInCh6Blk1.Disabled = false;
            pnlInCh6Blk1.dsp = null;
            pnlInCh6Blk1.dsps = null;
            pnlInCh6Blk1.linkManager = null;
            pnlInCh6Blk1.Location = new System.Drawing.Point(126, 470);
            pnlInCh6Blk1.MDI_Parent = null;
            pnlInCh6Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh6Blk1.MsgAreaBitmap = null;
            pnlInCh6Blk1.Name = "pnlInCh6Blk1";
            pnlInCh6Blk1.PhysicalChannel = 0;
            pnlInCh6Blk1.RD8C = null;
            pnlInCh6Blk1.RemoteLevel = null;
            pnlInCh6Blk1.Selected = false;
            pnlInCh6Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh6Blk1.TabIndex = 279;
            pnlInCh6Blk1.VCAS = null;
            // 
            // pnlInCh6Blk0
            // 
            pnlInCh6Blk0.access = null;
            pnlInCh6Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh6Blk0.block = 0;
            pnlInCh6Blk0.channel = 0;
            pnlInCh6Blk0.Clipboard = null;
            pnlInCh6Blk0.Disabled = false;
            pnlInCh6Blk0.dsp = null;
            pnlInCh6Blk0.dsps = null;
            pnlInCh6Blk0.linkManager = null;
            pnlInCh6Blk0.Location = new System.Drawing.Point(94, 470);
            pnlInCh6Blk0.MDI_Parent = null;
            pnlInCh6Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh6Blk0.MsgAreaBitmap = null;
            pnlInCh6Blk0.Name = "pnlInCh6Blk0";
            pnlInCh6Blk0.PhysicalChannel = 0;
            pnlInCh6Blk0.RD8C = null;
            pnlInCh6Blk0.RemoteLevel = null;
            pnlInCh6Blk0.Selected = false;
            pnlInCh6Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh6Blk0.TabIndex = 278;
            pnlInCh6Blk0.VCAS = null;
            // 
            // txtInput6
            // 
            txtInput6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput6.Location = new System.Drawing.Point(22, 448);
            txtInput6.MaxLength = 20;
            txtInput6.Name = "txtInput6";
            txtInput6.Size = new System.Drawing.Size(108, 20);
            txtInput6.TabIndex = 276;
            txtInput6.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput6_KeyDown);
            txtInput6.Leave += new System.EventHandler(txtInput6_Leave);
            // 
            // btnIn8
            // 
            btnIn8.BackColor = System.Drawing.Color.WhiteSmoke;
            btnIn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnIn8.Location = new System.Drawing.Point(12, 536);
            btnIn8.Name = "btnIn8";
            btnIn8.Size = new System.Drawing.Size(14, 19);
            btnIn8.TabIndex = 303;
            btnIn8.Text = "8";
            btnIn8.UseVisualStyleBackColor = false;
            btnIn8.MouseUp += btnIn8_MouseUp;
            // 
            // ledInSig8
            // 
            ledInSig8.Active = 0;
            ledInSig8.BackColor = System.Drawing.Color.FromArgb(173, 173, 173);
            ledInSig8.ColorOff = System.Drawing.Color.Lavender;
            ledInSig8.ColorOn = System.Drawing.Color.Lime;
            ledInSig8.ColorOn1 = System.Drawing.Color.Red;
            ledInSig8.Location = new System.Drawing.Point(78, 540);
            ledInSig8.Name = "ledInSig8";
            ledInSig8.selected = false;
            ledInSig8.Size = new System.Drawing.Size(10, 10);
            ledInSig8.TabIndex = 302;
            // 
            // ckMuteIn7
            // 
            ckMuteIn7.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteIn7.BackColor = System.Drawing.Color.White;
            ckMuteIn7.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteIn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteIn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteIn7.Location = new System.Drawing.Point(32, 536);
            ckMuteIn7.Name = "ckMuteIn7";
            ckMuteIn7.Size = new System.Drawing.Size(40, 18);
            ckMuteIn7.TabIndex = 293;
            ckMuteIn7.Text = "Mute";
            ckMuteIn7.UseVisualStyleBackColor = false;
            ckMuteIn7.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, true, 7); };
            // 
            // pnlInCh7Blk5
            // 
            pnlInCh7Blk5.access = null;
            pnlInCh7Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh7Blk5.block = 0;
            pnlInCh7Blk5.channel = 0;
            pnlInCh7Blk5.Clipboard = null;
            pnlInCh7Blk5.Disabled = false;
            pnlInCh7Blk5.dsp = null;
            pnlInCh7Blk5.dsps = null;
            pnlInCh7Blk5.linkManager = null;
            pnlInCh7Blk5.Location = new System.Drawing.Point(254, 532);
            pnlInCh7Blk5.MDI_Parent = null;
            pnlInCh7Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh7Blk5.MsgAreaBitmap = null;
            pnlInCh7Blk5.Name = "pnlInCh7Blk5";
            pnlInCh7Blk5.PhysicalChannel = 0;
            pnlInCh7Blk5.RD8C = null;
            pnlInCh7Blk5.RemoteLevel = null;
            pnlInCh7Blk5.Selected = false;
            pnlInCh7Blk5.Size = new System.Drawing.Size(30, 34);
            pnlInCh7Blk5.TabIndex = 299;
            pnlInCh7Blk5.VCAS = null;
            // 
            // pnlInCh7Blk4
            // 
            pnlInCh7Blk4.access = null;
            pnlInCh7Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh7Blk4.block = 0;
            pnlInCh7Blk4.channel = 0;
            pnlInCh7Blk4.Clipboard = null;
            pnlInCh7Blk4.Disabled = false;
            pnlInCh7Blk4.dsp = null;
            pnlInCh7Blk4.dsps = null;
            pnlInCh7Blk4.linkManager = null;
            pnlInCh7Blk4.Location = new System.Drawing.Point(222, 532);
            pnlInCh7Blk4.MDI_Parent = null;
            pnlInCh7Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh7Blk4.MsgAreaBitmap = null;
            pnlInCh7Blk4.Name = "pnlInCh7Blk4";
            pnlInCh7Blk4.PhysicalChannel = 0;
            pnlInCh7Blk4.RD8C = null;
            pnlInCh7Blk4.RemoteLevel = null;
            pnlInCh7Blk4.Selected = false;
            pnlInCh7Blk4.Size = new System.Drawing.Size(30, 34);
            pnlInCh7Blk4.TabIndex = 298;
            pnlInCh7Blk4.VCAS = null;
            // 
            // pnlInCh7Blk3
            // 
            pnlInCh7Blk3.access = null;
            pnlInCh7Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh7Blk3.block = 0;
            pnlInCh7Blk3.channel = 0;
            pnlInCh7Blk3.Clipboard = null;
            pnlInCh7Blk3.Disabled = false;
            pnlInCh7Blk3.dsp = null;
            pnlInCh7Blk3.dsps = null;
            pnlInCh7Blk3.linkManager = null;
            pnlInCh7Blk3.Location = new System.Drawing.Point(190, 532);
            pnlInCh7Blk3.MDI_Parent = null;
            pnlInCh7Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh7Blk3.MsgAreaBitmap = null;
            pnlInCh7Blk3.Name = "pnlInCh7Blk3";
            pnlInCh7Blk3.PhysicalChannel = 0;
            pnlInCh7Blk3.RD8C = null;
            pnlInCh7Blk3.RemoteLevel = null;
            pnlInCh7Blk3.Selected = false;
            pnlInCh7Blk3.Size = new System.Drawing.Size(30, 34);
            pnlInCh7Blk3.TabIndex = 297;
            pnlInCh7Blk3.VCAS = null;
            // 
            // pnlInCh7Blk2
            // 
            pnlInCh7Blk2.access = null;
            pnlInCh7Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh7Blk2.block = 0;
            pnlInCh7Blk2.channel = 0;
            pnlInCh7Blk2.Clipboard = null;
            pnlInCh7Blk2.Disabled = false;
            pnlInCh7Blk2.dsp = null;
            pnlInCh7Blk2.dsps = null;
            pnlInCh7Blk2.linkManager = null;
            pnlInCh7Blk2.Location = new System.Drawing.Point(158, 532);
            pnlInCh7Blk2.MDI_Parent = null;
            pnlInCh7Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh7Blk2.MsgAreaBitmap = null;
            pnlInCh7Blk2.Name = "pnlInCh7Blk2";
            pnlInCh7Blk2.PhysicalChannel = 0;
            pnlInCh7Blk2.RD8C = null;
            pnlInCh7Blk2.RemoteLevel = null;
            pnlInCh7Blk2.Selected = false;
            pnlInCh7Blk2.Size = new System.Drawing.Size(30, 34);
            pnlInCh7Blk2.TabIndex = 296;
            pnlInCh7Blk2.VCAS = null;
            // 
            // pnlInCh7Blk1
            // 
            pnlInCh7Blk1.access = null;
            pnlInCh7Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh7Blk1.block = 0;
            pnlInCh7Blk1.channel = 0;
            pnlInCh7Blk1.Clipboard = null;
            pnlInCh7Blk1.Disabled = false;
            pnlInCh7Blk1.dsp = null;
            pnlInCh7Blk1.dsps = null;
            pnlInCh7Blk1.linkManager = null;
            pnlInCh7Blk1.Location = new System.Drawing.Point(126, 532);
            pnlInCh7Blk1.MDI_Parent = null;
            pnlInCh7Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh7Blk1.MsgAreaBitmap = null;
            pnlInCh7Blk1.Name = "pnlInCh7Blk1";
            pnlInCh7Blk1.PhysicalChannel = 0;
            pnlInCh7Blk1.RD8C = null;
            pnlInCh7Blk1.RemoteLevel = null;
            pnlInCh7Blk1.Selected = false;
            pnlInCh7Blk1.Size = new System.Drawing.Size(30, 34);
            pnlInCh7Blk1.TabIndex = 295;
            pnlInCh7Blk1.VCAS = null;
            // 
            // pnlInCh7Blk0
            // 
            pnlInCh7Blk0.access = null;
            pnlInCh7Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlInCh7Blk0.block = 0;
            pnlInCh7Blk0.channel = 0;
            pnlInCh7Blk0.Clipboard = null;
            pnlInCh7Blk0.Disabled = false;
            pnlInCh7Blk0.dsp = null;
            pnlInCh7Blk0.dsps = null;
            pnlInCh7Blk0.linkManager = null;
            pnlInCh7Blk0.Location = new System.Drawing.Point(94, 532);
            pnlInCh7Blk0.MDI_Parent = null;
            pnlInCh7Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlInCh7Blk0.MsgAreaBitmap = null;
            pnlInCh7Blk0.Name = "pnlInCh7Blk0";
            pnlInCh7Blk0.PhysicalChannel = 0;
            pnlInCh7Blk0.RD8C = null;
            pnlInCh7Blk0.RemoteLevel = null;
            pnlInCh7Blk0.Selected = false;
            pnlInCh7Blk0.Size = new System.Drawing.Size(30, 34);
            pnlInCh7Blk0.TabIndex = 294;
            pnlInCh7Blk0.VCAS = null;
            // 
            // txtInput7
            // 
            txtInput7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtInput7.Location = new System.Drawing.Point(22, 510);
            txtInput7.MaxLength = 20;
            txtInput7.Name = "txtInput7";
            txtInput7.Size = new System.Drawing.Size(108, 20);
            txtInput7.TabIndex = 292;
            txtInput7.KeyDown += new System.Windows.Forms.KeyEventHandler(txtInput7_KeyDown);
            txtInput7.Leave += new System.EventHandler(txtInput7_Leave);
            // 
            // pnlOutCh1Blk3
            // 
            pnlOutCh1Blk3.access = null;
            pnlOutCh1Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh1Blk3.block = 0;
            pnlOutCh1Blk3.channel = 0;
            pnlOutCh1Blk3.Clipboard = null;
            pnlOutCh1Blk3.Disabled = false;
            pnlOutCh1Blk3.dsp = null;
            pnlOutCh1Blk3.dsps = null;
            pnlOutCh1Blk3.linkManager = null;
            pnlOutCh1Blk3.Location = new System.Drawing.Point(550, 122);
            pnlOutCh1Blk3.MDI_Parent = null;
            pnlOutCh1Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh1Blk3.MsgAreaBitmap = null;
            pnlOutCh1Blk3.Name = "pnlOutCh1Blk3";
            pnlOutCh1Blk3.PhysicalChannel = 0;
            pnlOutCh1Blk3.RD8C = null;
            pnlOutCh1Blk3.RemoteLevel = null;
            pnlOutCh1Blk3.Selected = false;
            pnlOutCh1Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh1Blk3.TabIndex = 308;
            pnlOutCh1Blk3.VCAS = null;
            // 
            // pnlOutCh1Blk2
            // 
            pnlOutCh1Blk2.access = null;
            pnlOutCh1Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh1Blk2.block = 0;
            pnlOutCh1Blk2.channel = 0;
            pnlOutCh1Blk2.Clipboard = null;
            pnlOutCh1Blk2.Disabled = false;
            pnlOutCh1Blk2.dsp = null;
            pnlOutCh1Blk2.dsps = null;
            pnlOutCh1Blk2.linkManager = null;
            pnlOutCh1Blk2.Location = new System.Drawing.Point(518, 122);
            pnlOutCh1Blk2.MDI_Parent = null;
            pnlOutCh1Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh1Blk2.MsgAreaBitmap = null;
            pnlOutCh1Blk2.Name = "pnlOutCh1Blk2";
            pnlOutCh1Blk2.PhysicalChannel = 0;
            pnlOutCh1Blk2.RD8C = null;
            pnlOutCh1Blk2.RemoteLevel = null;
            pnlOutCh1Blk2.Selected = false;
            pnlOutCh1Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh1Blk2.TabIndex = 309;
            pnlOutCh1Blk2.VCAS = null;
            // 
            // pnlOutCh1Blk1
            // 
            pnlOutCh1Blk1.access = null;
            pnlOutCh1Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh1Blk1.block = 0;
            pnlOutCh1Blk1.channel = 0;
            pnlOutCh1Blk1.Clipboard = null;
            pnlOutCh1Blk1.Disabled = false;
            pnlOutCh1Blk1.dsp = null;
            pnlOutCh1Blk1.dsps = null;
            pnlOutCh1Blk1.linkManager = null;
            pnlOutCh1Blk1.Location = new System.Drawing.Point(486, 122);
            pnlOutCh1Blk1.MDI_Parent = null;
            pnlOutCh1Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh1Blk1.MsgAreaBitmap = null;
            pnlOutCh1Blk1.Name = "pnlOutCh1Blk1";
            pnlOutCh1Blk1.PhysicalChannel = 0;
            pnlOutCh1Blk1.RD8C = null;
            pnlOutCh1Blk1.RemoteLevel = null;
            pnlOutCh1Blk1.Selected = false;
            pnlOutCh1Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh1Blk1.TabIndex = 120;
            pnlOutCh1Blk1.VCAS = null;
            // 
            // pnlOutCh1Blk0
            // 
            pnlOutCh1Blk0.access = null;
            pnlOutCh1Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh1Blk0.block = 0;
            pnlOutCh1Blk0.channel = 0;
            pnlOutCh1Blk0.Clipboard = null;
            pnlOutCh1Blk0.Disabled = false;
            pnlOutCh1Blk0.dsp = null;
            pnlOutCh1Blk0.dsps = null;
            pnlOutCh1Blk0.linkManager = null;
            pnlOutCh1Blk0.Location = new System.Drawing.Point(454, 122);
            pnlOutCh1Blk0.MDI_Parent = null;
            pnlOutCh1Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh1Blk0.MsgAreaBitmap = null;
            pnlOutCh1Blk0.Name = "pnlOutCh1Blk0";
            pnlOutCh1Blk0.PhysicalChannel = 0;
            pnlOutCh1Blk0.RD8C = null;
            pnlOutCh1Blk0.RemoteLevel = null;
            pnlOutCh1Blk0.Selected = false;
            pnlOutCh1Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh1Blk0.TabIndex = 310;
            pnlOutCh1Blk0.VCAS = null;
            // 
            // pnlOutCh0Blk0
            // 
            pnlOutCh0Blk0.access = null;
            pnlOutCh0Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh0Blk0.block = 0;
            pnlOutCh0Blk0.channel = 0;
            pnlOutCh0Blk0.Clipboard = null;
            pnlOutCh0Blk0.Disabled = false;
            pnlOutCh0Blk0.dsp = null;
            pnlOutCh0Blk0.dsps = null;
            pnlOutCh0Blk0.linkManager = null;
            pnlOutCh0Blk0.Location = new System.Drawing.Point(454, 60);
            pnlOutCh0Blk0.MDI_Parent = null;
            pnlOutCh0Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh0Blk0.MsgAreaBitmap = null;
            pnlOutCh0Blk0.Name = "pnlOutCh0Blk0";
            pnlOutCh0Blk0.PhysicalChannel = 0;
            pnlOutCh0Blk0.RD8C = null;
            pnlOutCh0Blk0.RemoteLevel = null;
            pnlOutCh0Blk0.Selected = false;
            pnlOutCh0Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh0Blk0.TabIndex = 314;
            pnlOutCh0Blk0.VCAS = null;
            // 
            // pnlOutCh0Blk1
            // 
            pnlOutCh0Blk1.access = null;
            pnlOutCh0Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh0Blk1.block = 0;
            pnlOutCh0Blk1.channel = 0;
            pnlOutCh0Blk1.Clipboard = null;
            pnlOutCh0Blk1.Disabled = false;
            pnlOutCh0Blk1.dsp = null;
            pnlOutCh0Blk1.dsps = null;
            pnlOutCh0Blk1.linkManager = null;
            pnlOutCh0Blk1.Location = new System.Drawing.Point(486, 60);
            pnlOutCh0Blk1.MDI_Parent = null;
            pnlOutCh0Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh0Blk1.MsgAreaBitmap = null;
            pnlOutCh0Blk1.Name = "pnlOutCh0Blk1";
            pnlOutCh0Blk1.PhysicalChannel = 0;
            pnlOutCh0Blk1.RD8C = null;
            pnlOutCh0Blk1.RemoteLevel = null;
            pnlOutCh0Blk1.Selected = false;
            pnlOutCh0Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh0Blk1.TabIndex = 311;
            pnlOutCh0Blk1.VCAS = null;
            // 
            // pnlOutCh0Blk2
            // 
            pnlOutCh0Blk2.access = null;
            pnlOutCh0Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh0Blk2.block = 0;
            pnlOutCh0Blk2.channel = 0;
            pnlOutCh0Blk2.Clipboard = null;
            pnlOutCh0Blk2.Disabled = false;
            pnlOutCh0Blk2.dsp = null;
            pnlOutCh0Blk2.dsps = null;
            pnlOutCh0Blk2.linkManager = null;
            pnlOutCh0Blk2.Location = new System.Drawing.Point(518, 60);
            pnlOutCh0Blk2.MDI_Parent = null;
            pnlOutCh0Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh0Blk2.MsgAreaBitmap = null;
            pnlOutCh0Blk2.Name = "pnlOutCh0Blk2";
            pnlOutCh0Blk2.PhysicalChannel = 0;
            pnlOutCh0Blk2.RD8C = null;
            pnlOutCh0Blk2.RemoteLevel = null;
            pnlOutCh0Blk2.Selected = false;
            pnlOutCh0Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh0Blk2.TabIndex = 313;
            pnlOutCh0Blk2.VCAS = null;
            // 
            // pnlOutCh0Blk3
            // 
            pnlOutCh0Blk3.access = null;
            pnlOutCh0Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh0Blk3.block = 0;
            pnlOutCh0Blk3.channel = 0;
            pnlOutCh0Blk3.Clipboard = null;
            pnlOutCh0Blk3.Disabled = false;
            pnlOutCh0Blk3.dsp = null;
            pnlOutCh0Blk3.dsps = null;
            pnlOutCh0Blk3.linkManager = null;
            pnlOutCh0Blk3.Location = new System.Drawing.Point(550, 60);
            pnlOutCh0Blk3.MDI_Parent = null;
            pnlOutCh0Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh0Blk3.MsgAreaBitmap = null;
            pnlOutCh0Blk3.Name = "pnlOutCh0Blk3";
            pnlOutCh0Blk3.PhysicalChannel = 0;
            pnlOutCh0Blk3.RD8C = null;
            pnlOutCh0Blk3.RemoteLevel = null;
            pnlOutCh0Blk3.Selected = false;
            pnlOutCh0Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh0Blk3.TabIndex = 312;
            pnlOutCh0Blk3.VCAS = null;
            // 
            // pnlOutCh2Blk0
            // 
            pnlOutCh2Blk0.access = null;
            pnlOutCh2Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh2Blk0.block = 0;
            pnlOutCh2Blk0.channel = 0;
            pnlOutCh2Blk0.Clipboard = null;
            pnlOutCh2Blk0.Disabled = false;
            pnlOutCh2Blk0.dsp = null;
            pnlOutCh2Blk0.dsps = null;
            pnlOutCh2Blk0.linkManager = null;
            pnlOutCh2Blk0.Location = new System.Drawing.Point(454, 184);
            pnlOutCh2Blk0.MDI_Parent = null;
            pnlOutCh2Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh2Blk0.MsgAreaBitmap = null;
            pnlOutCh2Blk0.Name = "pnlOutCh2Blk0";
            pnlOutCh2Blk0.PhysicalChannel = 0;
            pnlOutCh2Blk0.RD8C = null;
            pnlOutCh2Blk0.RemoteLevel = null;
            pnlOutCh2Blk0.Selected = false;
            pnlOutCh2Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh2Blk0.TabIndex = 318;
            pnlOutCh2Blk0.VCAS = null;
            // 
            // pnlOutCh2Blk1
            // 
            pnlOutCh2Blk1.access = null;
            pnlOutCh2Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh2Blk1.block = 0;
            pnlOutCh2Blk1.channel = 0;
            pnlOutCh2Blk1.Clipboard = null;
            pnlOutCh2Blk1.Disabled = false;
            pnlOutCh2Blk1.dsp = null;
            pnlOutCh2Blk1.dsps = null;
            pnlOutCh2Blk1.linkManager = null;
            pnlOutCh2Blk1.Location = new System.Drawing.Point(486, 184);
            pnlOutCh2Blk1.MDI_Parent = null;
            pnlOutCh2Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh2Blk1.MsgAreaBitmap = null;
            pnlOutCh2Blk1.Name = "pnlOutCh2Blk1";
            pnlOutCh2Blk1.PhysicalChannel = 0;
            pnlOutCh2Blk1.RD8C = null;
            pnlOutCh2Blk1.RemoteLevel = null;
            pnlOutCh2Blk1.Selected = false;
            pnlOutCh2Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh2Blk1.TabIndex = 315;
            pnlOutCh2Blk1.VCAS = null;
            // 
            // pnlOutCh2Blk2
            // 
            pnlOutCh2Blk2.access = null;
            pnlOutCh2Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh2Blk2.block = 0;
            pnlOutCh2Blk2.channel = 0;
            pnlOutCh2Blk2.Clipboard = null;
            pnlOutCh2Blk2.Disabled = false;
            pnlOutCh2Blk2.dsp = null;
            pnlOutCh2Blk2.dsps = null;
            pnlOutCh2Blk2.linkManager = null;
            pnlOutCh2Blk2.Location = new System.Drawing.Point(518, 184);
            pnlOutCh2Blk2.MDI_Parent = null;
            pnlOutCh2Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh2Blk2.MsgAreaBitmap = null;
            pnlOutCh2Blk2.Name = "pnlOutCh2Blk2";
            pnlOutCh2Blk2.PhysicalChannel = 0;
            pnlOutCh2Blk2.RD8C = null;
            pnlOutCh2Blk2.RemoteLevel = null;
            pnlOutCh2Blk2.Selected = false;
            pnlOutCh2Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh2Blk2.TabIndex = 317;
            pnlOutCh2Blk2.VCAS = null;
            // 
            // pnlOutCh2Blk3
            // 
            pnlOutCh2Blk3.access = null;
            pnlOutCh2Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh2Blk3.block = 0;
            pnlOutCh2Blk3.channel = 0;
            pnlOutCh2Blk3.Clipboard = null;
            pnlOutCh2Blk3.Disabled = false;
            pnlOutCh2Blk3.dsp = null;
            pnlOutCh2Blk3.dsps = null;
            pnlOutCh2Blk3.linkManager = null;
            pnlOutCh2Blk3.Location = new System.Drawing.Point(550, 184);
            pnlOutCh2Blk3.MDI_Parent = null;
            pnlOutCh2Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh2Blk3.MsgAreaBitmap = null;
            pnlOutCh2Blk3.Name = "pnlOutCh2Blk3";
            pnlOutCh2Blk3.PhysicalChannel = 0;
            pnlOutCh2Blk3.RD8C = null;
            pnlOutCh2Blk3.RemoteLevel = null;
            pnlOutCh2Blk3.Selected = false;
            pnlOutCh2Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh2Blk3.TabIndex = 316;
            pnlOutCh2Blk3.VCAS = null;
            // 
            // pnlOutCh3Blk0
            // 
            pnlOutCh3Blk0.access = null;
            pnlOutCh3Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh3Blk0.block = 0;
            pnlOutCh3Blk0.channel = 0;
            pnlOutCh3Blk0.Clipboard = null;
            pnlOutCh3Blk0.Disabled = false;
            pnlOutCh3Blk0.dsp = null;
            pnlOutCh3Blk0.dsps = null;
            pnlOutCh3Blk0.linkManager = null;
            pnlOutCh3Blk0.Location = new System.Drawing.Point(454, 246);
            pnlOutCh3Blk0.MDI_Parent = null;
            pnlOutCh3Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh3Blk0.MsgAreaBitmap = null;
            pnlOutCh3Blk0.Name = "pnlOutCh3Blk0";
            pnlOutCh3Blk0.PhysicalChannel = 0;
            pnlOutCh3Blk0.RD8C = null;
            pnlOutCh3Blk0.RemoteLevel = null;
            pnlOutCh3Blk0.Selected = false;
            pnlOutCh3Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh3Blk0.TabIndex = 322;
            pnlOutCh3Blk0.VCAS = null;
            // 
            // pnlOutCh3Blk1
            // 
            pnlOutCh3Blk1.access = null;
            pnlOutCh3Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh3Blk1.block = 0;
            pnlOutCh3Blk1.channel = 0;
            pnlOutCh3Blk1.Clipboard = null;
            pnlOutCh3Blk1.Disabled = false;
            pnlOutCh3Blk1.dsp = null;
            pnlOutCh3Blk1.dsps = null;
            pnlOutCh3Blk1.linkManager = null;
            pnlOutCh3Blk1.Location = new System.Drawing.Point(486, 246);
            pnlOutCh3Blk1.MDI_Parent = null;
            pnlOutCh3Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh3Blk1.MsgAreaBitmap = null;
            pnlOutCh3Blk1.Name = "pnlOutCh3Blk1";
            pnlOutCh3Blk1.PhysicalChannel = 0;
            pnlOutCh3Blk1.RD8C = null;
            pnlOutCh3Blk1.RemoteLevel = null;
            pnlOutCh3Blk1.Selected = false;
            pnlOutCh3Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh3Blk1.TabIndex = 319;
            pnlOutCh3Blk1.VCAS = null;
            // 
            // pnlOutCh3Blk2
            // 
            pnlOutCh3Blk2.access = null;
            pnlOutCh3Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh3Blk2.block = 0;
            pnlOutCh3Blk2.channel = 0;
            pnlOutCh3Blk2.Clipboard = null;
            pnlOutCh3Blk2.Disabled = false;
            pnlOutCh3Blk2.dsp = null;
            pnlOutCh3Blk2.dsps = null;
            pnlOutCh3Blk2.linkManager = null;
            pnlOutCh3Blk2.Location = new System.Drawing.Point(518, 246);
            pnlOutCh3Blk2.MDI_Parent = null;
            pnlOutCh3Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh3Blk2.MsgAreaBitmap = null;
            pnlOutCh3Blk2.Name = "pnlOutCh3Blk2";
            pnlOutCh3Blk2.PhysicalChannel = 0;
            pnlOutCh3Blk2.RD8C = null;
            pnlOutCh3Blk2.RemoteLevel = null;
            pnlOutCh3Blk2.Selected = false;
            pnlOutCh3Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh3Blk2.TabIndex = 321;
            pnlOutCh3Blk2.VCAS = null;
            // 
            // pnlOutCh3Blk3
            // 
            pnlOutCh3Blk3.access = null;
            pnlOutCh3Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh3Blk3.block = 0;
            pnlOutCh3Blk3.channel = 0;
            pnlOutCh3Blk3.Clipboard = null;
            pnlOutCh3Blk3.Disabled = false;
            pnlOutCh3Blk3.dsp = null;
            pnlOutCh3Blk3.dsps = null;
            pnlOutCh3Blk3.linkManager = null;
            pnlOutCh3Blk3.Location = new System.Drawing.Point(550, 246);
            pnlOutCh3Blk3.MDI_Parent = null;
            pnlOutCh3Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh3Blk3.MsgAreaBitmap = null;
            pnlOutCh3Blk3.Name = "pnlOutCh3Blk3";
            pnlOutCh3Blk3.PhysicalChannel = 0;
            pnlOutCh3Blk3.RD8C = null;
            pnlOutCh3Blk3.RemoteLevel = null;
            pnlOutCh3Blk3.Selected = false;
            pnlOutCh3Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh3Blk3.TabIndex = 320;
            pnlOutCh3Blk3.VCAS = null;
            // 
            // pnlOutCh4Blk0
            // 
            pnlOutCh4Blk0.access = null;
            pnlOutCh4Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh4Blk0.block = 0;
            pnlOutCh4Blk0.channel = 0;
            pnlOutCh4Blk0.Clipboard = null;
            pnlOutCh4Blk0.Disabled = false;
            pnlOutCh4Blk0.dsp = null;
            pnlOutCh4Blk0.dsps = null;
            pnlOutCh4Blk0.linkManager = null;
            pnlOutCh4Blk0.Location = new System.Drawing.Point(454, 346);
            pnlOutCh4Blk0.MDI_Parent = null;
            pnlOutCh4Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh4Blk0.MsgAreaBitmap = null;
            pnlOutCh4Blk0.Name = "pnlOutCh4Blk0";
            pnlOutCh4Blk0.PhysicalChannel = 0;
            pnlOutCh4Blk0.RD8C = null;
            pnlOutCh4Blk0.RemoteLevel = null;
            pnlOutCh4Blk0.Selected = false;
            pnlOutCh4Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh4Blk0.TabIndex = 338;
            pnlOutCh4Blk0.VCAS = null;
            // 
            // pnlOutCh4Blk1
            // 
            pnlOutCh4Blk1.access = null;
            pnlOutCh4Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh4Blk1.block = 0;
            pnlOutCh4Blk1.channel = 0;
            pnlOutCh4Blk1.Clipboard = null;
            pnlOutCh4Blk1.Disabled = false;
            pnlOutCh4Blk1.dsp = null;
            pnlOutCh4Blk1.dsps = null;
            pnlOutCh4Blk1.linkManager = null;
            pnlOutCh4Blk1.Location = new System.Drawing.Point(486, 346);
            pnlOutCh4Blk1.MDI_Parent = null;
            pnlOutCh4Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh4Blk1.MsgAreaBitmap = null;
            pnlOutCh4Blk1.Name = "pnlOutCh4Blk1";
            pnlOutCh4Blk1.PhysicalChannel = 0;
            pnlOutCh4Blk1.RD8C = null;
            pnlOutCh4Blk1.RemoteLevel = null;
            pnlOutCh4Blk1.Selected = false;
            pnlOutCh4Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh4Blk1.TabIndex = 335;
            pnlOutCh4Blk1.VCAS = null;
            // 
            // pnlOutCh4Blk2
            // 
            pnlOutCh4Blk2.access = null;
            pnlOutCh4Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh4Blk2.block = 0;
            pnlOutCh4Blk2.channel = 0;
            pnlOutCh4Blk2.Clipboard = null;
            pnlOutCh4Blk2.Disabled = false;
            pnlOutCh4Blk2.dsp = null;
            pnlOutCh4Blk2.dsps = null;
            pnlOutCh4Blk2.linkManager = null;
            pnlOutCh4Blk2.Location = new System.Drawing.Point(518, 346);
            pnlOutCh4Blk2.MDI_Parent = null;
            pnlOutCh4Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh4Blk2.MsgAreaBitmap = null;
            pnlOutCh4Blk2.Name = "pnlOutCh4Blk2";
            pnlOutCh4Blk2.PhysicalChannel = 0;
            pnlOutCh4Blk2.RD8C = null;
            pnlOutCh4Blk2.RemoteLevel = null;
            pnlOutCh4Blk2.Selected = false;
            pnlOutCh4Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh4Blk2.TabIndex = 337;
            pnlOutCh4Blk2.VCAS = null;
            // 
            // pnlOutCh4Blk3
            // 
            pnlOutCh4Blk3.access = null;
            pnlOutCh4Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh4Blk3.block = 0;
            pnlOutCh4Blk3.channel = 0;
            pnlOutCh4Blk3.Clipboard = null;
            pnlOutCh4Blk3.Disabled = false;
            pnlOutCh4Blk3.dsp = null;
            pnlOutCh4Blk3.dsps = null;
            pnlOutCh4Blk3.linkManager = null;
            pnlOutCh4Blk3.Location = new System.Drawing.Point(550, 346);
            pnlOutCh4Blk3.MDI_Parent = null;
            pnlOutCh4Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh4Blk3.MsgAreaBitmap = null;
            pnlOutCh4Blk3.Name = "pnlOutCh4Blk3";
            pnlOutCh4Blk3.PhysicalChannel = 0;
            pnlOutCh4Blk3.RD8C = null;
            pnlOutCh4Blk3.RemoteLevel = null;
            pnlOutCh4Blk3.Selected = false;
            pnlOutCh4Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh4Blk3.TabIndex = 336;
            pnlOutCh4Blk3.VCAS = null;
            // 
            // btnOut5
            // 
            btnOut5.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut5.Location = new System.Drawing.Point(710, 350);
            btnOut5.Name = "btnOut5";
            btnOut5.Size = new System.Drawing.Size(14, 19);
            btnOut5.TabIndex = 334;
            btnOut5.Text = "5";
            btnOut5.UseVisualStyleBackColor = false;
            btnOut5.MouseUp += btnOut5_MouseUp;
            // 
            // ledOutSig5
            // 
            ledOutSig5.Active = 0;
            ledOutSig5.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig5.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig5.ColorOn = System.Drawing.Color.Lime;
            ledOutSig5.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig5.Location = new System.Drawing.Point(650, 354);
            ledOutSig5.Name = "ledOutSig5";
            ledOutSig5.selected = false;
            ledOutSig5.Size = new System.Drawing.Size(10, 10);
            ledOutSig5.TabIndex = 333;
            // 
            // ckMuteOut4
            // 
            ckMuteOut4.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut4.BackColor = System.Drawing.Color.White;
            ckMuteOut4.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut4.Location = new System.Drawing.Point(664, 350);
            ckMuteOut4.Name = "ckMuteOut4";
            ckMuteOut4.Size = new System.Drawing.Size(40, 18);
            ckMuteOut4.TabIndex = 324;
            ckMuteOut4.Text = "Mute";
            ckMuteOut4.UseVisualStyleBackColor = false;
            ckMuteOut4.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 4); };
            // 
            // pnlOutCh4Blk5
            // 
            pnlOutCh4Blk5.access = null;
            pnlOutCh4Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh4Blk5.block = 0;
            pnlOutCh4Blk5.channel = 0;
            pnlOutCh4Blk5.Clipboard = null;
            pnlOutCh4Blk5.Disabled = false;
            pnlOutCh4Blk5.dsp = null;
            pnlOutCh4Blk5.dsps = null;
            pnlOutCh4Blk5.linkManager = null;
            pnlOutCh4Blk5.Location = new System.Drawing.Point(614, 346);
            pnlOutCh4Blk5.MDI_Parent = null;
            pnlOutCh4Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh4Blk5.MsgAreaBitmap = null;
            pnlOutCh4Blk5.Name = "pnlOutCh4Blk5";
            pnlOutCh4Blk5.PhysicalChannel = 0;
            pnlOutCh4Blk5.RD8C = null;
            pnlOutCh4Blk5.RemoteLevel = null;
            pnlOutCh4Blk5.Selected = false;
            pnlOutCh4Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh4Blk5.TabIndex = 326;
            pnlOutCh4Blk5.VCAS = null;
            // 
            // pnlOutCh4Blk4
            // 
            pnlOutCh4Blk4.access = null;
            pnlOutCh4Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh4Blk4.block = 0;
            pnlOutCh4Blk4.channel = 0;
            pnlOutCh4Blk4.Clipboard = null;
            pnlOutCh4Blk4.Disabled = false;
            pnlOutCh4Blk4.dsp = null;
            pnlOutCh4Blk4.dsps = null;
            pnlOutCh4Blk4.linkManager = null;
            pnlOutCh4Blk4.Location = new System.Drawing.Point(582, 346);
            pnlOutCh4Blk4.MDI_Parent = null;
            pnlOutCh4Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh4Blk4.MsgAreaBitmap = null;
            pnlOutCh4Blk4.Name = "pnlOutCh4Blk4";
            pnlOutCh4Blk4.PhysicalChannel = 0;
            pnlOutCh4Blk4.RD8C = null;
            pnlOutCh4Blk4.RemoteLevel = null;
            pnlOutCh4Blk4.Selected = false;
            pnlOutCh4Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh4Blk4.TabIndex = 325;
            pnlOutCh4Blk4.VCAS = null;
            // 
            // txtOutput4
            // 
            txtOutput4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput4.Location = new System.Drawing.Point(616, 324);
            txtOutput4.MaxLength = 20;
            txtOutput4.Name = "txtOutput4";
            txtOutput4.Size = new System.Drawing.Size(99, 20);
            txtOutput4.TabIndex = 323;
            txtOutput4.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput4_KeyDown);
            txtOutput4.Leave += new System.EventHandler(txtOutput4_Leave);
            // 
            // pnlOutCh5Blk0
            // 
            pnlOutCh5Blk0.access = null;
            pnlOutCh5Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh5Blk0.block = 0;
            pnlOutCh5Blk0.channel = 0;
            pnlOutCh5Blk0.Clipboard = null;
            pnlOutCh5Blk0.Disabled = false;
            pnlOutCh5Blk0.dsp = null;
            pnlOutCh5Blk0.dsps = null;
            pnlOutCh5Blk0.linkManager = null;
            pnlOutCh5Blk0.Location = new System.Drawing.Point(454, 408);
            pnlOutCh5Blk0.MDI_Parent = null;
            pnlOutCh5Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh5Blk0.MsgAreaBitmap = null;
            pnlOutCh5Blk0.Name = "pnlOutCh5Blk0";
            pnlOutCh5Blk0.PhysicalChannel = 0;
            pnlOutCh5Blk0.RD8C = null;
            pnlOutCh5Blk0.RemoteLevel = null;
            pnlOutCh5Blk0.Selected = false;
            pnlOutCh5Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh5Blk0.TabIndex = 354;
            pnlOutCh5Blk0.VCAS = null;
            // 
            // pnlOutCh5Blk1
            // 
            pnlOutCh5Blk1.access = null;
            pnlOutCh5Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh5Blk1.block = 0;
            pnlOutCh5Blk1.channel = 0;
            pnlOutCh5Blk1.Clipboard = null;
            pnlOutCh5Blk1.Disabled = false;
            pnlOutCh5Blk1.dsp = null;
            pnlOutCh5Blk1.dsps = null;
            pnlOutCh5Blk1.linkManager = null;
            pnlOutCh5Blk1.Location = new System.Drawing.Point(486, 408);
            pnlOutCh5Blk1.MDI_Parent = null;
            pnlOutCh5Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh5Blk1.MsgAreaBitmap = null;
            pnlOutCh5Blk1.Name = "pnlOutCh5Blk1";
            pnlOutCh5Blk1.PhysicalChannel = 0;
            pnlOutCh5Blk1.RD8C = null;
            pnlOutCh5Blk1.RemoteLevel = null;
            pnlOutCh5Blk1.Selected = false;
            pnlOutCh5Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh5Blk1.TabIndex = 351;
            pnlOutCh5Blk1.VCAS = null;
            // 
            // pnlOutCh5Blk2
            // 
            pnlOutCh5Blk2.access = null;
            pnlOutCh5Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh5Blk2.block = 0;
            pnlOutCh5Blk2.channel = 0;
            pnlOutCh5Blk2.Clipboard = null;
            pnlOutCh5Blk2.Disabled = false;
            pnlOutCh5Blk2.dsp = null;
            pnlOutCh5Blk2.dsps = null;
            pnlOutCh5Blk2.linkManager = null;
            pnlOutCh5Blk2.Location = new System.Drawing.Point(518, 408);
            pnlOutCh5Blk2.MDI_Parent = null;
            pnlOutCh5Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh5Blk2.MsgAreaBitmap = null;
            pnlOutCh5Blk2.Name = "pnlOutCh5Blk2";
            pnlOutCh5Blk2.PhysicalChannel = 0;
            pnlOutCh5Blk2.RD8C = null;
            pnlOutCh5Blk2.RemoteLevel = null;
            pnlOutCh5Blk2.Selected = false;
            pnlOutCh5Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh5Blk2.TabIndex = 353;
            pnlOutCh5Blk2.VCAS = null;
            // 
            // pnlOutCh5Blk3
            // 
            pnlOutCh5Blk3.access = null;
            pnlOutCh5Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh5Blk3.block = 0;
            pnlOutCh5Blk3.channel = 0;
            pnlOutCh5Blk3.Clipboard = null;
            pnlOutCh5Blk3.Disabled = false;
            pnlOutCh5Blk3.dsp = null;
            pnlOutCh5Blk3.dsps = null;
            pnlOutCh5Blk3.linkManager = null;
            pnlOutCh5Blk3.Location = new System.Drawing.Point(550, 408);
            pnlOutCh5Blk3.MDI_Parent = null;
            pnlOutCh5Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh5Blk3.MsgAreaBitmap = null;
            pnlOutCh5Blk3.Name = "pnlOutCh5Blk3";
            pnlOutCh5Blk3.PhysicalChannel = 0;
            pnlOutCh5Blk3.RD8C = null;
            pnlOutCh5Blk3.RemoteLevel = null;
            pnlOutCh5Blk3.Selected = false;
            pnlOutCh5Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh5Blk3.TabIndex = 352;
            pnlOutCh5Blk3.VCAS = null;
            // 
            // btnOut6
            // 
            btnOut6.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut6.Location = new System.Drawing.Point(710, 412);
            btnOut6.Name = "btnOut6";
            btnOut6.Size = new System.Drawing.Size(14, 19);
            btnOut6.TabIndex = 350;
            btnOut6.Text = "6";
            btnOut6.UseVisualStyleBackColor = false;
            btnOut6.MouseUp += btnOut6_MouseUp;
            // 
            // ledOutSig6
            // 
            ledOutSig6.Active = 0;
            ledOutSig6.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig6.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig6.ColorOn = System.Drawing.Color.Lime;
            ledOutSig6.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig6.Location = new System.Drawing.Point(650, 416);
            ledOutSig6.Name = "ledOutSig6";
            ledOutSig6.selected = false;
            ledOutSig6.Size = new System.Drawing.Size(10, 10);
            ledOutSig6.TabIndex = 349;
            // 
            // ckMuteOut5
            // 
            ckMuteOut5.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut5.BackColor = System.Drawing.Color.White;
            ckMuteOut5.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut5.Location = new System.Drawing.Point(664, 412);
            ckMuteOut5.Name = "ckMuteOut5";
            ckMuteOut5.Size = new System.Drawing.Size(40, 18);
            ckMuteOut5.TabIndex = 340;
            ckMuteOut5.Text = "Mute";
            ckMuteOut5.UseVisualStyleBackColor = false;
            ckMuteOut5.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 5); };
            // 
            // pnlOutCh5Blk5
            // 
            pnlOutCh5Blk5.access = null;
            pnlOutCh5Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh5Blk5.block = 0;
            pnlOutCh5Blk5.channel = 0;
            pnlOutCh5Blk5.Clipboard = null;
            pnlOutCh5Blk5.Disabled = false;
            pnlOutCh5Blk5.dsp = null;
            pnlOutCh5Blk5.dsps = null;
            pnlOutCh5Blk5.linkManager = null;
            pnlOutCh5Blk5.Location = new System.Drawing.Point(614, 408);
            pnlOutCh5Blk5.MDI_Parent = null;
            pnlOutCh5Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh5Blk5.MsgAreaBitmap = null;
            pnlOutCh5Blk5.Name = "pnlOutCh5Blk5";
            pnlOutCh5Blk5.PhysicalChannel = 0;
            pnlOutCh5Blk5.RD8C = null;
            pnlOutCh5Blk5.RemoteLevel = null;
            pnlOutCh5Blk5.Selected = false;
            pnlOutCh5Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh5Blk5.TabIndex = 342;
            pnlOutCh5Blk5.VCAS = null;
            // 
            // pnlOutCh5Blk4
            // 
            pnlOutCh5Blk4.access = null;
            pnlOutCh5Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh5Blk4.block = 0;
            pnlOutCh5Blk4.channel = 0;
            pnlOutCh5Blk4.Clipboard = null;
            pnlOutCh5Blk4.Disabled = false;
            pnlOutCh5Blk4.dsp = null;
            pnlOutCh5Blk4.dsps = null;
            pnlOutCh5Blk4.linkManager = null;
            pnlOutCh5Blk4.Location = new System.Drawing.Point(582, 408);
            pnlOutCh5Blk4.MDI_Parent = null;
            pnlOutCh5Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh5Blk4.MsgAreaBitmap = null;
            pnlOutCh5Blk4.Name = "pnlOutCh5Blk4";
            pnlOutCh5Blk4.PhysicalChannel = 0;
            pnlOutCh5Blk4.RD8C = null;
            pnlOutCh5Blk4.RemoteLevel = null;
            pnlOutCh5Blk4.Selected = false;
            pnlOutCh5Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh5Blk4.TabIndex = 341;
            pnlOutCh5Blk4.VCAS = null;
            // 
            // txtOutput5
            // 
            txtOutput5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput5.Location = new System.Drawing.Point(616, 386);
            txtOutput5.MaxLength = 20;
            txtOutput5.Name = "txtOutput5";
            txtOutput5.Size = new System.Drawing.Size(99, 20);
            txtOutput5.TabIndex = 339;
            txtOutput5.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput5_KeyDown);
            txtOutput5.Leave += new System.EventHandler(txtOutput5_Leave);
            // 
            // pnlOutCh6Blk0
            // 
            pnlOutCh6Blk0.access = null;
            pnlOutCh6Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh6Blk0.block = 0;
            pnlOutCh6Blk0.channel = 0;
            pnlOutCh6Blk0.Clipboard = null;
            pnlOutCh6Blk0.Disabled = false;
            pnlOutCh6Blk0.dsp = null;
            pnlOutCh6Blk0.dsps = null;
            pnlOutCh6Blk0.linkManager = null;
            pnlOutCh6Blk0.Location = new System.Drawing.Point(454, 470);
            pnlOutCh6Blk0.MDI_Parent = null;
            pnlOutCh6Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh6Blk0.MsgAreaBitmap = null;
            pnlOutCh6Blk0.Name = "pnlOutCh6Blk0";
            pnlOutCh6Blk0.PhysicalChannel = 0;
            pnlOutCh6Blk0.RD8C = null;
            pnlOutCh6Blk0.RemoteLevel = null;
            pnlOutCh6Blk0.Selected = false;
            pnlOutCh6Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh6Blk0.TabIndex = 370;
            pnlOutCh6Blk0.VCAS = null;
            // 
            // pnlOutCh6Blk1
            // 
            pnlOutCh6Blk1.access = null;
            pnlOutCh6Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh6Blk1.block = 0;
            pnlOutCh6Blk1.channel = 0;
            pnlOutCh6Blk1.Clipboard = null;
            pnlOutCh6Blk1.Disabled = false;
            pnlOutCh6Blk1.dsp = null;
            pnlOutCh6Blk1.dsps = null;
            pnlOutCh6Blk1.linkManager = null;
            pnlOutCh6Blk1.Location = new System.Drawing.Point(486, 470);
            pnlOutCh6Blk1.MDI_Parent = null;
            pnlOutCh6Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh6Blk1.MsgAreaBitmap = null;
            pnlOutCh6Blk1.Name = "pnlOutCh6Blk1";
            pnlOutCh6Blk1.PhysicalChannel = 0;
            pnlOutCh6Blk1.RD8C = null;
            pnlOutCh6Blk1.RemoteLevel = null;
            pnlOutCh6Blk1.Selected = false;
            pnlOutCh6Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh6Blk1.TabIndex = 367;
            pnlOutCh6Blk1.VCAS = null;
            // 
            // pnlOutCh6Blk2
            // 
            pnlOutCh6Blk2.access = null;
            pnlOutCh6Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh6Blk2.block = 0;
            pnlOutCh6Blk2.channel = 0;
            pnlOutCh6Blk2.Clipboard = null;
            pnlOutCh6Blk2.Disabled = false;
            pnlOutCh6Blk2.dsp = null;
            pnlOutCh6Blk2.dsps = null;
            pnlOutCh6Blk2.linkManager = null;
            pnlOutCh6Blk2.Location = new System.Drawing.Point(518, 470);
            pnlOutCh6Blk2.MDI_Parent = null;
            pnlOutCh6Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh6Blk2.MsgAreaBitmap = null;
            pnlOutCh6Blk2.Name = "pnlOutCh6Blk2";
            pnlOutCh6Blk2.PhysicalChannel = 0;
            pnlOutCh6Blk2.RD8C = null;
            pnlOutCh6Blk2.RemoteLevel = null;
            pnlOutCh6Blk2.Selected = false;
            pnlOutCh6Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh6Blk2.TabIndex = 369;
            pnlOutCh6Blk2.VCAS = null;
            // 
            // pnlOutCh6Blk3
            // 
            pnlOutCh6Blk3.access = null;
            pnlOutCh6Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh6Blk3.block = 0;
            pnlOutCh6Blk3.channel = 0;
            pnlOutCh6Blk3.Clipboard = null;
            pnlOutCh6Blk3.Disabled = false;
            pnlOutCh6Blk3.dsp = null;
            pnlOutCh6Blk3.dsps = null;
            pnlOutCh6Blk3.linkManager = null;
            pnlOutCh6Blk3.Location = new System.Drawing.Point(550, 470);
            pnlOutCh6Blk3.MDI_Parent = null;
            pnlOutCh6Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh6Blk3.MsgAreaBitmap = null;
            pnlOutCh6Blk3.Name = "pnlOutCh6Blk3";
            pnlOutCh6Blk3.PhysicalChannel = 0;
            pnlOutCh6Blk3.RD8C = null;
            pnlOutCh6Blk3.RemoteLevel = null;
            pnlOutCh6Blk3.Selected = false;
            pnlOutCh6Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh6Blk3.TabIndex = 368;
            pnlOutCh6Blk3.VCAS = null;
            // 
            // btnOut7
            // 
            btnOut7.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut7.Location = new System.Drawing.Point(710, 474);
            btnOut7.Name = "btnOut7";
            btnOut7.Size = new System.Drawing.Size(14, 19);
            btnOut7.TabIndex = 366;
            btnOut7.Text = "7";
            btnOut7.UseVisualStyleBackColor = false;
            btnOut7.MouseUp += btnOut7_MouseUp;
            // 
            // ledOutSig7
            // 
            ledOutSig7.Active = 0;
            ledOutSig7.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig7.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig7.ColorOn = System.Drawing.Color.Lime;
            ledOutSig7.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig7.Location = new System.Drawing.Point(650, 478);
            ledOutSig7.Name = "ledOutSig7";
            ledOutSig7.selected = false;
            ledOutSig7.Size = new System.Drawing.Size(10, 10);
            ledOutSig7.TabIndex = 365;
            // 
            // ckMuteOut6
            // 
            ckMuteOut6.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut6.BackColor = System.Drawing.Color.White;
            ckMuteOut6.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut6.Location = new System.Drawing.Point(664, 474);
            ckMuteOut6.Name = "ckMuteOut6";
            ckMuteOut6.Size = new System.Drawing.Size(40, 18);
            ckMuteOut6.TabIndex = 356;
            ckMuteOut6.Text = "Mute";
            ckMuteOut6.UseVisualStyleBackColor = false;
            ckMuteOut6.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 6); };
            // 
            // pnlOutCh6Blk5
            // 
            pnlOutCh6Blk5.access = null;
            pnlOutCh6Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh6Blk5.block = 0;
            pnlOutCh6Blk5.channel = 0;
            pnlOutCh6Blk5.Clipboard = null;
            pnlOutCh6Blk5.Disabled = false;
            pnlOutCh6Blk5.dsp = null;
            pnlOutCh6Blk5.dsps = null;
            pnlOutCh6Blk5.linkManager = null;
            pnlOutCh6Blk5.Location = new System.Drawing.Point(614, 470);
            pnlOutCh6Blk5.MDI_Parent = null;
            pnlOutCh6Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh6Blk5.MsgAreaBitmap = null;
            pnlOutCh6Blk5.Name = "pnlOutCh6Blk5";
            pnlOutCh6Blk5.PhysicalChannel = 0;
            pnlOutCh6Blk5.RD8C = null;
            pnlOutCh6Blk5.RemoteLevel = null;
            pnlOutCh6Blk5.Selected = false;
            pnlOutCh6Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh6Blk5.TabIndex = 358;
            pnlOutCh6Blk5.VCAS = null;
            // 
            // pnlOutCh6Blk4
            // 
            pnlOutCh6Blk4.access = null;
            pnlOutCh6Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh6Blk4.block = 0;
            pnlOutCh6Blk4.channel = 0;
            pnlOutCh6Blk4.Clipboard = null;
            pnlOutCh6Blk4.Disabled = false;
            pnlOutCh6Blk4.dsp = null;
            pnlOutCh6Blk4.dsps = null;
            pnlOutCh6Blk4.linkManager = null;
            pnlOutCh6Blk4.Location = new System.Drawing.Point(582, 470);
            pnlOutCh6Blk4.MDI_Parent = null;
            pnlOutCh6Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh6Blk4.MsgAreaBitmap = null;
            pnlOutCh6Blk4.Name = "pnlOutCh6Blk4";
            pnlOutCh6Blk4.PhysicalChannel = 0;
            pnlOutCh6Blk4.RD8C = null;
            pnlOutCh6Blk4.RemoteLevel = null;
            pnlOutCh6Blk4.Selected = false;
            pnlOutCh6Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh6Blk4.TabIndex = 357;
            pnlOutCh6Blk4.VCAS = null;
            // 
            // txtOutput6
            // 
            txtOutput6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput6.Location = new System.Drawing.Point(616, 448);
            txtOutput6.MaxLength = 20;
            txtOutput6.Name = "txtOutput6";
            txtOutput6.Size = new System.Drawing.Size(99, 20);
            txtOutput6.TabIndex = 355;
            txtOutput6.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput6_KeyDown);
            txtOutput6.Leave += new System.EventHandler(txtOutput6_Leave);
            // 
            // pnlOutCh7Blk0
            // 
            pnlOutCh7Blk0.access = null;
            pnlOutCh7Blk0.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh7Blk0.block = 0;
            pnlOutCh7Blk0.channel = 0;
            pnlOutCh7Blk0.Clipboard = null;
            pnlOutCh7Blk0.Disabled = false;
            pnlOutCh7Blk0.dsp = null;
            pnlOutCh7Blk0.dsps = null;
            pnlOutCh7Blk0.linkManager = null;
            pnlOutCh7Blk0.Location = new System.Drawing.Point(454, 532);
            pnlOutCh7Blk0.MDI_Parent = null;
            pnlOutCh7Blk0.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh7Blk0.MsgAreaBitmap = null;
            pnlOutCh7Blk0.Name = "pnlOutCh7Blk0";
            pnlOutCh7Blk0.PhysicalChannel = 0;
            pnlOutCh7Blk0.RD8C = null;
            pnlOutCh7Blk0.RemoteLevel = null;
            pnlOutCh7Blk0.Selected = false;
            pnlOutCh7Blk0.Size = new System.Drawing.Size(30, 34);
            pnlOutCh7Blk0.TabIndex = 386;
            pnlOutCh7Blk0.VCAS = null;
            // 
            // pnlOutCh7Blk1
            // 
            pnlOutCh7Blk1.access = null;
            pnlOutCh7Blk1.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh7Blk1.block = 0;
            pnlOutCh7Blk1.channel = 0;
            pnlOutCh7Blk1.Clipboard = null;
            pnlOutCh7Blk1.Disabled = false;
            pnlOutCh7Blk1.dsp = null;
            pnlOutCh7Blk1.dsps = null;
            pnlOutCh7Blk1.linkManager = null;
            pnlOutCh7Blk1.Location = new System.Drawing.Point(486, 532);
            pnlOutCh7Blk1.MDI_Parent = null;
            pnlOutCh7Blk1.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh7Blk1.MsgAreaBitmap = null;
            pnlOutCh7Blk1.Name = "pnlOutCh7Blk1";
            pnlOutCh7Blk1.PhysicalChannel = 0;
            pnlOutCh7Blk1.RD8C = null;
            pnlOutCh7Blk1.RemoteLevel = null;
            pnlOutCh7Blk1.Selected = false;
            pnlOutCh7Blk1.Size = new System.Drawing.Size(30, 34);
            pnlOutCh7Blk1.TabIndex = 383;
            pnlOutCh7Blk1.VCAS = null;
            // 
            // pnlOutCh7Blk2
            // 
            pnlOutCh7Blk2.access = null;
            pnlOutCh7Blk2.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh7Blk2.block = 0;
            pnlOutCh7Blk2.channel = 0;
            pnlOutCh7Blk2.Clipboard = null;
            pnlOutCh7Blk2.Disabled = false;
            pnlOutCh7Blk2.dsp = null;
            pnlOutCh7Blk2.dsps = null;
            pnlOutCh7Blk2.linkManager = null;
            pnlOutCh7Blk2.Location = new System.Drawing.Point(518, 532);
            pnlOutCh7Blk2.MDI_Parent = null;
            pnlOutCh7Blk2.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh7Blk2.MsgAreaBitmap = null;
            pnlOutCh7Blk2.Name = "pnlOutCh7Blk2";
            pnlOutCh7Blk2.PhysicalChannel = 0;
            pnlOutCh7Blk2.RD8C = null;
            pnlOutCh7Blk2.RemoteLevel = null;
            pnlOutCh7Blk2.Selected = false;
            pnlOutCh7Blk2.Size = new System.Drawing.Size(30, 34);
            pnlOutCh7Blk2.TabIndex = 385;
            pnlOutCh7Blk2.VCAS = null;
            // 
            // pnlOutCh7Blk3
            // 
            pnlOutCh7Blk3.access = null;
            pnlOutCh7Blk3.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh7Blk3.block = 0;
            pnlOutCh7Blk3.channel = 0;
            pnlOutCh7Blk3.Clipboard = null;
            pnlOutCh7Blk3.Disabled = false;
            pnlOutCh7Blk3.dsp = null;
            pnlOutCh7Blk3.dsps = null;
            pnlOutCh7Blk3.linkManager = null;
            pnlOutCh7Blk3.Location = new System.Drawing.Point(550, 532);
            pnlOutCh7Blk3.MDI_Parent = null;
            pnlOutCh7Blk3.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh7Blk3.MsgAreaBitmap = null;
            pnlOutCh7Blk3.Name = "pnlOutCh7Blk3";
            pnlOutCh7Blk3.PhysicalChannel = 0;
            pnlOutCh7Blk3.RD8C = null;
            pnlOutCh7Blk3.RemoteLevel = null;
            pnlOutCh7Blk3.Selected = false;
            pnlOutCh7Blk3.Size = new System.Drawing.Size(30, 34);
            pnlOutCh7Blk3.TabIndex = 384;
            pnlOutCh7Blk3.VCAS = null;
            // 
            // btnOut8
            // 
            btnOut8.BackColor = System.Drawing.Color.WhiteSmoke;
            btnOut8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnOut8.Location = new System.Drawing.Point(710, 536);
            btnOut8.Name = "btnOut8";
            btnOut8.Size = new System.Drawing.Size(14, 19);
            btnOut8.TabIndex = 382;
            btnOut8.Text = "8";
            btnOut8.UseVisualStyleBackColor = false;
            btnOut8.MouseUp += btnOut8_MouseUp;
            // 
            // ledOutSig8
            // 
            ledOutSig8.Active = 0;
            ledOutSig8.BackColor = System.Drawing.Color.FromArgb(172, 172, 172);
            ledOutSig8.ColorOff = System.Drawing.Color.Lavender;
            ledOutSig8.ColorOn = System.Drawing.Color.Lime;
            ledOutSig8.ColorOn1 = System.Drawing.Color.Red;
            ledOutSig8.Location = new System.Drawing.Point(650, 540);
            ledOutSig8.Name = "ledOutSig8";
            ledOutSig8.selected = false;
            ledOutSig8.Size = new System.Drawing.Size(10, 10);
            ledOutSig8.TabIndex = 381;
            // 
            // ckMuteOut7
            // 
            ckMuteOut7.Appearance = System.Windows.Forms.Appearance.Button;
            ckMuteOut7.BackColor = System.Drawing.Color.White;
            ckMuteOut7.Cursor = System.Windows.Forms.Cursors.Arrow;
            ckMuteOut7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ckMuteOut7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            ckMuteOut7.Location = new System.Drawing.Point(664, 536);
            ckMuteOut7.Name = "ckMuteOut7";
            ckMuteOut7.Size = new System.Drawing.Size(40, 18);
            ckMuteOut7.TabIndex = 372;
            ckMuteOut7.Text = "Mute";
            ckMuteOut7.UseVisualStyleBackColor = false;
            ckMuteOut7.CheckedChanged += (object sender, System.EventArgs args) => { onMuteCheckedChanged(sender, args, false, 7); };
            // 
            // pnlOutCh7Blk5
            // 
            pnlOutCh7Blk5.access = null;
            pnlOutCh7Blk5.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh7Blk5.block = 0;
            pnlOutCh7Blk5.channel = 0;
            pnlOutCh7Blk5.Clipboard = null;
            pnlOutCh7Blk5.Disabled = false;
            pnlOutCh7Blk5.dsp = null;
            pnlOutCh7Blk5.dsps = null;
            pnlOutCh7Blk5.linkManager = null;
            pnlOutCh7Blk5.Location = new System.Drawing.Point(614, 532);
            pnlOutCh7Blk5.MDI_Parent = null;
            pnlOutCh7Blk5.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh7Blk5.MsgAreaBitmap = null;
            pnlOutCh7Blk5.Name = "pnlOutCh7Blk5";
            pnlOutCh7Blk5.PhysicalChannel = 0;
            pnlOutCh7Blk5.RD8C = null;
            pnlOutCh7Blk5.RemoteLevel = null;
            pnlOutCh7Blk5.Selected = false;
            pnlOutCh7Blk5.Size = new System.Drawing.Size(30, 34);
            pnlOutCh7Blk5.TabIndex = 374;
            pnlOutCh7Blk5.VCAS = null;
            // 
            // pnlOutCh7Blk4
            // 
            pnlOutCh7Blk4.access = null;
            pnlOutCh7Blk4.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlOutCh7Blk4.block = 0;
            pnlOutCh7Blk4.channel = 0;
            pnlOutCh7Blk4.Clipboard = null;
            pnlOutCh7Blk4.Disabled = false;
            pnlOutCh7Blk4.dsp = null;
            pnlOutCh7Blk4.dsps = null;
            pnlOutCh7Blk4.linkManager = null;
            pnlOutCh7Blk4.Location = new System.Drawing.Point(582, 532);
            pnlOutCh7Blk4.MDI_Parent = null;
            pnlOutCh7Blk4.MessageBoxColor = System.Drawing.Color.Empty;
            pnlOutCh7Blk4.MsgAreaBitmap = null;
            pnlOutCh7Blk4.Name = "pnlOutCh7Blk4";
            pnlOutCh7Blk4.PhysicalChannel = 0;
            pnlOutCh7Blk4.RD8C = null;
            pnlOutCh7Blk4.RemoteLevel = null;
            pnlOutCh7Blk4.Selected = false;
            pnlOutCh7Blk4.Size = new System.Drawing.Size(30, 34);
            pnlOutCh7Blk4.TabIndex = 373;
            pnlOutCh7Blk4.VCAS = null;
            // 
            // txtOutput7
            // 
            txtOutput7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            txtOutput7.Location = new System.Drawing.Point(616, 510);
            txtOutput7.MaxLength = 20;
            txtOutput7.Name = "txtOutput7";
            txtOutput7.Size = new System.Drawing.Size(99, 20);
            txtOutput7.TabIndex = 371;
            txtOutput7.KeyDown += new System.Windows.Forms.KeyEventHandler(txtOutput7_KeyDown);
            txtOutput7.Leave += new System.EventHandler(txtOutput7_Leave);
            // 
            // audioMatrix1
            // 
            audioMatrix1.BackColor = System.Drawing.Color.Transparent;
            audioMatrix1.DrawOutsideLines = false;
            audioMatrix1.Location = new System.Drawing.Point(290, 30);
            audioMatrix1.Name = "audioMatrix1";
            audioMatrix1.Size = new System.Drawing.Size(128, 543);
            audioMatrix1.TabIndex = 387;
            audioMatrix1.Text = "audioMatrix1";
            audioMatrix1.connectionChanged += audioMatrix1_connectionChanged;
            // 
            // txtUsagePercent2
            // 
            txtUsagePercent2.BackColor = System.Drawing.Color.AliceBlue;
            txtUsagePercent2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            txtUsagePercent2.ForeColor = System.Drawing.Color.Black;
            txtUsagePercent2.Location = new System.Drawing.Point(174, 572);
            txtUsagePercent2.Name = "txtUsagePercent2";
            txtUsagePercent2.ReadOnly = true;
            txtUsagePercent2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            txtUsagePercent2.Size = new System.Drawing.Size(52, 20);
            txtUsagePercent2.TabIndex = 388;
            txtUsagePercent2.Text = "0 %";
            // 
            // mixerBlock1
            // 
            mixerBlock1.Access = null;
            mixerBlock1.BackColor = System.Drawing.SystemColors.Control;
            mixerBlock1.Clipboard = null;
            mixerBlock1.device = null;
            mixerBlock1.Disabled = false;
            mixerBlock1.DSP = null;
            mixerBlock1.linkManager = null;
            mixerBlock1.Location = new System.Drawing.Point(423, 61);
            mixerBlock1.MDI_Parent = null;
            mixerBlock1.mixerFunc = null;
            mixerBlock1.Name = "mixerBlock1";
            mixerBlock1.Size = new System.Drawing.Size(28, 22);
            mixerBlock1.TabIndex = 456;
            // 
            // mixerBlock2
            // 
            mixerBlock2.Access = null;
            mixerBlock2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock2.Clipboard = null;
            mixerBlock2.device = null;
            mixerBlock2.Disabled = false;
            mixerBlock2.DSP = null;
            mixerBlock2.linkManager = null;
            mixerBlock2.Location = new System.Drawing.Point(423, 123);
            mixerBlock2.MDI_Parent = null;
            mixerBlock2.mixerFunc = null;
            mixerBlock2.Name = "mixerBlock2";
            mixerBlock2.Size = new System.Drawing.Size(28, 22);
            mixerBlock2.TabIndex = 457;
            // 
            // mixerBlock3
            // 
            mixerBlock3.Access = null;
            mixerBlock3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock3.Clipboard = null;
            mixerBlock3.device = null;
            mixerBlock3.Disabled = false;
            mixerBlock3.DSP = null;
            mixerBlock3.linkManager = null;
            mixerBlock3.Location = new System.Drawing.Point(423, 185);
            mixerBlock3.MDI_Parent = null;
            mixerBlock3.mixerFunc = null;
            mixerBlock3.Name = "mixerBlock3";
            mixerBlock3.Size = new System.Drawing.Size(28, 22);
            mixerBlock3.TabIndex = 458;
            // 
            // mixerBlock4
            // 
            mixerBlock4.Access = null;
            mixerBlock4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock4.Clipboard = null;
            mixerBlock4.device = null;
            mixerBlock4.Disabled = false;
            mixerBlock4.DSP = null;
            mixerBlock4.linkManager = null;
            mixerBlock4.Location = new System.Drawing.Point(423, 247);
            mixerBlock4.MDI_Parent = null;
            mixerBlock4.mixerFunc = null;
            mixerBlock4.Name = "mixerBlock4";
            mixerBlock4.Size = new System.Drawing.Size(28, 22);
            mixerBlock4.TabIndex = 459;
            // 
            // mixerBlock5
            // 
            mixerBlock5.Access = null;
            mixerBlock5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock5.Clipboard = null;
            mixerBlock5.device = null;
            mixerBlock5.Disabled = false;
            mixerBlock5.DSP = null;
            mixerBlock5.linkManager = null;
            mixerBlock5.Location = new System.Drawing.Point(423, 347);
            mixerBlock5.MDI_Parent = null;
            mixerBlock5.mixerFunc = null;
            mixerBlock5.Name = "mixerBlock5";
            mixerBlock5.Size = new System.Drawing.Size(28, 22);
            mixerBlock5.TabIndex = 460;
            // 
            // mixerBlock6
            // 
            mixerBlock6.Access = null;
            mixerBlock6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock6.Clipboard = null;
            mixerBlock6.device = null;
            mixerBlock6.Disabled = false;
            mixerBlock6.DSP = null;
            mixerBlock6.linkManager = null;
            mixerBlock6.Location = new System.Drawing.Point(423, 409);
            mixerBlock6.MDI_Parent = null;
            mixerBlock6.mixerFunc = null;
            mixerBlock6.Name = "mixerBlock6";
            mixerBlock6.Size = new System.Drawing.Size(28, 22);
            mixerBlock6.TabIndex = 461;
            // 
            // mixerBlock7
            // 
            mixerBlock7.Access = null;
            mixerBlock7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock7.Clipboard = null;
            mixerBlock7.device = null;
            mixerBlock7.Disabled = false;
            mixerBlock7.DSP = null;
            mixerBlock7.linkManager = null;
            mixerBlock7.Location = new System.Drawing.Point(423, 471);
            mixerBlock7.MDI_Parent = null;
            mixerBlock7.mixerFunc = null;
            mixerBlock7.Name = "mixerBlock7";
            mixerBlock7.Size = new System.Drawing.Size(28, 22);
            mixerBlock7.TabIndex = 462;
            // 
            // mixerBlock8
            // 
            mixerBlock8.Access = null;
            mixerBlock8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            mixerBlock8.Clipboard = null;
            mixerBlock8.device = null;
            mixerBlock8.Disabled = false;
            mixerBlock8.DSP = null;
            mixerBlock8.linkManager = null;
            mixerBlock8.Location = new System.Drawing.Point(423, 533);
            mixerBlock8.MDI_Parent = null;
            mixerBlock8.mixerFunc = null;
            mixerBlock8.Name = "mixerBlock8";
            mixerBlock8.Size = new System.Drawing.Size(28, 22);
            mixerBlock8.TabIndex = 463;
            // 
            // ledAES3
            // 
            ledAES3.Active = 0;
            ledAES3.BackColor = System.Drawing.Color.White;
            ledAES3.ColorOff = System.Drawing.Color.Lavender;
            ledAES3.ColorOn = System.Drawing.Color.Lime;
            ledAES3.ColorOn1 = System.Drawing.Color.Red;
            ledAES3.Location = new System.Drawing.Point(40, 16);
            ledAES3.Name = "ledAES3";
            ledAES3.selected = false;
            ledAES3.Size = new System.Drawing.Size(10, 10);
            ledAES3.TabIndex = 464;
            // 
            // ledNet
            // 
            ledNet.Active = 0;
            ledNet.BackColor = System.Drawing.Color.White;
            ledNet.ColorOff = System.Drawing.Color.Lavender;
            ledNet.ColorOn = System.Drawing.Color.Lime;
            ledNet.ColorOn1 = System.Drawing.Color.Red;
            ledNet.Location = new System.Drawing.Point(140, 16);
            ledNet.Name = "ledNet";
            ledNet.selected = false;
            ledNet.Size = new System.Drawing.Size(10, 10);
            ledNet.TabIndex = 465;
            // 
            // ledInt
            // 
            ledInt.Active = 0;
            ledInt.BackColor = System.Drawing.Color.White;
            ledInt.ColorOff = System.Drawing.Color.Lavender;
            ledInt.ColorOn = System.Drawing.Color.Lime;
            ledInt.ColorOn1 = System.Drawing.Color.Red;
            ledInt.Location = new System.Drawing.Point(240, 16);
            ledInt.Name = "ledInt";
            ledInt.selected = false;
            ledInt.Size = new System.Drawing.Size(10, 10);
            ledInt.TabIndex = 466;
            // 
            // led48
            // 
            led48.Active = 0;
            led48.BackColor = System.Drawing.Color.White;
            led48.ColorOff = System.Drawing.Color.Lavender;
            led48.ColorOn = System.Drawing.Color.Lime;
            led48.ColorOn1 = System.Drawing.Color.Red;
            led48.Location = new System.Drawing.Point(454, 16);
            led48.Name = "led48";
            led48.selected = false;
            led48.Size = new System.Drawing.Size(10, 10);
            led48.TabIndex = 468;
            // 
            // led96
            // 
            led96.Active = 0;
            led96.BackColor = System.Drawing.Color.White;
            led96.ColorOff = System.Drawing.Color.Lavender;
            led96.ColorOn = System.Drawing.Color.Lime;
            led96.ColorOn1 = System.Drawing.Color.Red;
            led96.Location = new System.Drawing.Point(550, 16);
            led96.Name = "led96";
            led96.selected = false;
            led96.Size = new System.Drawing.Size(10, 10);
            led96.TabIndex = 470;
            // 
            // commentTextBox8
            // 
            commentTextBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox8.Location = new System.Drawing.Point(741, 534);
            commentTextBox8.MaxLength = 64;
            commentTextBox8.Name = "commentTextBox8";
            commentTextBox8.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox8.Size = new System.Drawing.Size(150, 56);
            commentTextBox8.TabIndex = 509;
            commentTextBox8.Tag = "7";
            commentTextBox8.Text = "";
            commentTextBox8.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox8.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox7
            // 
            commentTextBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox7.Location = new System.Drawing.Point(741, 472);
            commentTextBox7.MaxLength = 64;
            commentTextBox7.Name = "commentTextBox7";
            commentTextBox7.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox7.Size = new System.Drawing.Size(150, 56);
            commentTextBox7.TabIndex = 508;
            commentTextBox7.Tag = "6";
            commentTextBox7.Text = "";
            commentTextBox7.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox7.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox6
            // 
            commentTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox6.Location = new System.Drawing.Point(741, 410);
            commentTextBox6.MaxLength = 64;
            commentTextBox6.Name = "commentTextBox6";
            commentTextBox6.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox6.Size = new System.Drawing.Size(150, 56);
            commentTextBox6.TabIndex = 507;
            commentTextBox6.Tag = "5";
            commentTextBox6.Text = "";
            commentTextBox6.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox6.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox5
            // 
            commentTextBox5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox5.Location = new System.Drawing.Point(741, 347);
            commentTextBox5.MaxLength = 64;
            commentTextBox5.Name = "commentTextBox5";
            commentTextBox5.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox5.Size = new System.Drawing.Size(150, 56);
            commentTextBox5.TabIndex = 506;
            commentTextBox5.Tag = "4";
            commentTextBox5.Text = "";
            commentTextBox5.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox5.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox4
            // 
            commentTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox4.Location = new System.Drawing.Point(741, 247);
            commentTextBox4.MaxLength = 64;
            commentTextBox4.Name = "commentTextBox4";
            commentTextBox4.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox4.Size = new System.Drawing.Size(150, 56);
            commentTextBox4.TabIndex = 505;
            commentTextBox4.Tag = "3";
            commentTextBox4.Text = "";
            commentTextBox4.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox4.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox3
            // 
            commentTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox3.Location = new System.Drawing.Point(741, 185);
            commentTextBox3.MaxLength = 64;
            commentTextBox3.Name = "commentTextBox3";
            commentTextBox3.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox3.Size = new System.Drawing.Size(150, 56);
            commentTextBox3.TabIndex = 504;
            commentTextBox3.Tag = "2";
            commentTextBox3.Text = "";
            commentTextBox3.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox3.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox2
            // 
            commentTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox2.Location = new System.Drawing.Point(741, 123);
            commentTextBox2.MaxLength = 64;
            commentTextBox2.Name = "commentTextBox2";
            commentTextBox2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox2.Size = new System.Drawing.Size(150, 56);
            commentTextBox2.TabIndex = 503;
            commentTextBox2.Tag = "1";
            commentTextBox2.Text = "";
            commentTextBox2.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox2.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // commentTextBox1
            // 
            commentTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            commentTextBox1.Location = new System.Drawing.Point(741, 60);
            commentTextBox1.MaxLength = 64;
            commentTextBox1.Name = "commentTextBox1";
            commentTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            commentTextBox1.Size = new System.Drawing.Size(150, 56);
            commentTextBox1.TabIndex = 502;
            commentTextBox1.Tag = "0";
            commentTextBox1.Text = "";
            commentTextBox1.TextChanged += new System.EventHandler(onChannelComment_TextChanged);
            commentTextBox1.Leave += new System.EventHandler(onChannelComment_LostFocus);
            // 
            // txtUsageCount1
            // 
            txtUsageCount1.BackColor = System.Drawing.Color.AliceBlue;
            txtUsageCount1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            txtUsageCount1.ForeColor = System.Drawing.Color.Black;
            txtUsageCount1.Location = new System.Drawing.Point(232, 286);
            txtUsageCount1.Name = "txtUsageCount1";
            txtUsageCount1.ReadOnly = true;
            txtUsageCount1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            txtUsageCount1.Size = new System.Drawing.Size(52, 20);
            txtUsageCount1.TabIndex = 510;
            txtUsageCount1.Text = "0";
            // 
            // txtUsageCount2
            // 
            txtUsageCount2.BackColor = System.Drawing.Color.AliceBlue;
            txtUsageCount2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            txtUsageCount2.ForeColor = System.Drawing.Color.Black;
            txtUsageCount2.Location = new System.Drawing.Point(232, 572);
            txtUsageCount2.Name = "txtUsageCount2";
            txtUsageCount2.ReadOnly = true;
            txtUsageCount2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            txtUsageCount2.Size = new System.Drawing.Size(52, 20);
            txtUsageCount2.TabIndex = 511;
            txtUsageCount2.Text = "0";
            // 
            // PEMultiAmpDSPControlSurface
            // 
            AutoScroll = true;
            AutoScrollMinSize = new System.Drawing.Size(886, 606);
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(txtUsageCount2);
            Controls.Add(txtUsageCount1);
            Controls.Add(commentTextBox8);
            Controls.Add(commentTextBox7);
            Controls.Add(commentTextBox6);
            Controls.Add(commentTextBox5);
            Controls.Add(commentTextBox4);
            Controls.Add(commentTextBox3);
            Controls.Add(commentTextBox2);
            Controls.Add(commentTextBox1);
            Controls.Add(led96);
            Controls.Add(led48);
            Controls.Add(ledInt);
            Controls.Add(ledNet);
            Controls.Add(ledAES3);
            Controls.Add(mixerBlock8);
            Controls.Add(mixerBlock7);
            Controls.Add(mixerBlock6);
            Controls.Add(mixerBlock5);
            Controls.Add(mixerBlock4);
            Controls.Add(mixerBlock3);
            Controls.Add(mixerBlock2);
            Controls.Add(mixerBlock1);
            Controls.Add(ckMuteIn4);
            Controls.Add(txtInput4);
            Controls.Add(txtUsagePercent2);
            Controls.Add(audioMatrix1);
            Controls.Add(pnlOutCh7Blk0);
            Controls.Add(pnlOutCh7Blk1);
            Controls.Add(pnlOutCh7Blk2);
            Controls.Add(pnlOutCh7Blk3);
            Controls.Add(btnOut8);
            Controls.Add(ledOutSig8);
            Controls.Add(ckMuteOut7);
            Controls.Add(pnlOutCh7Blk5);
            Controls.Add(pnlOutCh7Blk4);
            Controls.Add(txtOutput7);
            Controls.Add(pnlOutCh6Blk0);
            Controls.Add(pnlOutCh6Blk1);
            Controls.Add(pnlOutCh6Blk2);
            Controls.Add(pnlOutCh6Blk3);
            Controls.Add(btnOut7);
            Controls.Add(ledOutSig7);
            Controls.Add(ckMuteOut6);
            Controls.Add(pnlOutCh6Blk5);
            Controls.Add(pnlOutCh6Blk4);
            Controls.Add(txtOutput6);
            Controls.Add(pnlOutCh5Blk0);
            Controls.Add(pnlOutCh5Blk1);
            Controls.Add(pnlOutCh5Blk2);
            Controls.Add(pnlOutCh5Blk3);
            Controls.Add(btnOut6);
            Controls.Add(ledOutSig6);
            Controls.Add(ckMuteOut5);
            Controls.Add(pnlOutCh5Blk5);
            Controls.Add(pnlOutCh5Blk4);
            Controls.Add(txtOutput5);
            Controls.Add(pnlOutCh4Blk0);
            Controls.Add(pnlOutCh4Blk1);
            Controls.Add(pnlOutCh4Blk2);
            Controls.Add(pnlOutCh4Blk3);
            Controls.Add(btnOut5);
            Controls.Add(ledOutSig5);
            Controls.Add(ckMuteOut4);
            Controls.Add(pnlOutCh4Blk5);
            Controls.Add(pnlOutCh4Blk4);
            Controls.Add(txtOutput4);
            Controls.Add(pnlOutCh3Blk0);
            Controls.Add(pnlOutCh3Blk1);
            Controls.Add(pnlOutCh3Blk2);
            Controls.Add(pnlOutCh3Blk3);
            Controls.Add(pnlOutCh2Blk0);
            Controls.Add(pnlOutCh2Blk1);
            Controls.Add(pnlOutCh2Blk2);
            Controls.Add(pnlOutCh2Blk3);
            Controls.Add(pnlOutCh0Blk0);
            Controls.Add(pnlOutCh0Blk1);
            Controls.Add(pnlOutCh0Blk2);
            Controls.Add(pnlOutCh0Blk3);
            Controls.Add(pnlOutCh1Blk0);
            Controls.Add(pnlOutCh1Blk1);
            Controls.Add(pnlOutCh1Blk2);
            Controls.Add(pnlOutCh1Blk3);
            Controls.Add(btnIn8);
            Controls.Add(ledInSig8);
            Controls.Add(ckMuteIn7);
            Controls.Add(pnlInCh7Blk5);
            Controls.Add(pnlInCh7Blk4);
            Controls.Add(pnlInCh7Blk3);
            Controls.Add(pnlInCh7Blk2);
            Controls.Add(pnlInCh7Blk1);
            Controls.Add(pnlInCh7Blk0);
            Controls.Add(txtInput7);
            Controls.Add(btnIn7);
            Controls.Add(ledInSig7);
            Controls.Add(ckMuteIn6);
            Controls.Add(pnlInCh6Blk5);
            Controls.Add(pnlInCh6Blk4);
            Controls.Add(pnlInCh6Blk3);
            Controls.Add(pnlInCh6Blk2);
            Controls.Add(pnlInCh6Blk1);
            Controls.Add(pnlInCh6Blk0);
            Controls.Add(txtInput6);
            Controls.Add(btnIn6);
            Controls.Add(ledInSig6);
            Controls.Add(ckMuteIn5);
            Controls.Add(pnlInCh5Blk5);
            Controls.Add(pnlInCh5Blk4);
            Controls.Add(pnlInCh5Blk3);
            Controls.Add(pnlInCh5Blk2);
            Controls.Add(pnlInCh5Blk1);
            Controls.Add(pnlInCh5Blk0);
            Controls.Add(txtInput5);
            Controls.Add(btnIn5);
            Controls.Add(ledInSig5);
            Controls.Add(pnlInCh4Blk5);
            Controls.Add(pnlInCh4Blk4);
            Controls.Add(pnlInCh4Blk3);
            Controls.Add(pnlInCh4Blk2);
            Controls.Add(pnlInCh4Blk1);
            Controls.Add(pnlInCh4Blk0);
            Controls.Add(btnIn4);
            Controls.Add(btnIn3);
            Controls.Add(ledInSig4);
            Controls.Add(ledInSig3);
            Controls.Add(ckMuteIn3);
            Controls.Add(ckMuteIn2);
            Controls.Add(pnlInCh3Blk5);
            Controls.Add(pnlInCh2Blk5);
            Controls.Add(pnlInCh3Blk4);
            Controls.Add(pnlInCh3Blk3);
            Controls.Add(pnlInCh2Blk4);
            Controls.Add(pnlInCh3Blk2);
            Controls.Add(pnlInCh2Blk3);
            Controls.Add(pnlInCh3Blk1);
            Controls.Add(pnlInCh2Blk2);
            Controls.Add(pnlInCh3Blk0);
            Controls.Add(pnlInCh2Blk1);
            Controls.Add(txtInput3);
            Controls.Add(pnlInCh2Blk0);
            Controls.Add(txtInput2);
            Controls.Add(btnOut4);
            Controls.Add(btnOut3);
            Controls.Add(btnOut2);
            Controls.Add(btnOut1);
            Controls.Add(btnIn2);
            Controls.Add(btnIn1);
            Controls.Add(ledOutSig4);
            Controls.Add(ledOutSig3);
            Controls.Add(ledOutSig2);
            Controls.Add(ledOutSig1);
            Controls.Add(ledInSig2);
            Controls.Add(ledInSig1);
            Controls.Add(ckMuteOut3);
            Controls.Add(ckMuteOut2);
            Controls.Add(ckMuteOut1);
            Controls.Add(ckMuteIn1);
            Controls.Add(ckMuteOut0);
            Controls.Add(ckMuteIn0);
            Controls.Add(pnlOutCh3Blk5);
            Controls.Add(pnlOutCh3Blk4);
            Controls.Add(pnlOutCh2Blk5);
            Controls.Add(pnlOutCh2Blk4);
            Controls.Add(pnlOutCh1Blk5);
            Controls.Add(pnlOutCh1Blk4);
            Controls.Add(pnlInCh1Blk5);
            Controls.Add(pnlInCh1Blk4);
            Controls.Add(pnlInCh1Blk3);
            Controls.Add(pnlInCh1Blk2);
            Controls.Add(pnlInCh1Blk1);
            Controls.Add(pnlInCh1Blk0);
            Controls.Add(pnlOutCh0Blk4);
            Controls.Add(pnlOutCh0Blk5);
            Controls.Add(pnlInCh0Blk5);
            Controls.Add(pnlInCh0Blk4);
            Controls.Add(pnlInCh0Blk3);
            Controls.Add(pnlInCh0Blk2);
            Controls.Add(pnlInCh0Blk1);
            Controls.Add(pnlInCh0Blk0);
            Controls.Add(txtOutput3);
            Controls.Add(txtOutput2);
            Controls.Add(txtOutput1);
            Controls.Add(txtOutput0);
            Controls.Add(txtInput1);
            Controls.Add(txtInput0);
            Controls.Add(txtUsagePercent1);
            Name = "PEMultiAmpDSPControlSurface";
            Size = new System.Drawing.Size(914, 612);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
