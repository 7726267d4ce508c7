namespace PrineLix.AudioControls
{
    partial class frmDspEnable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            //accidental access to the dev can cute bad things on this form.  This funciton
            // is used to point the global dev to null if it will be used elsewhere
            Device = null;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkOutput1 = new System.Windows.Forms.CheckBox();
            this.chkOutput2 = new System.Windows.Forms.CheckBox();
            this.chkOutput3 = new System.Windows.Forms.CheckBox();
            this.chkOutput4 = new System.Windows.Forms.CheckBox();
            this.chkOutput5 = new System.Windows.Forms.CheckBox();
            this.chkOutput6 = new System.Windows.Forms.CheckBox();
            this.chkOutput7 = new System.Windows.Forms.CheckBox();
            this.chkOutput8 = new System.Windows.Forms.CheckBox();
            this.chkInput8 = new System.Windows.Forms.CheckBox();
            this.chkInput7 = new System.Windows.Forms.CheckBox();
            this.chkInput6 = new System.Windows.Forms.CheckBox();
            this.chkInput5 = new System.Windows.Forms.CheckBox();
            this.chkInput4 = new System.Windows.Forms.CheckBox();
            this.chkInput3 = new System.Windows.Forms.CheckBox();
            this.chkInput2 = new System.Windows.Forms.CheckBox();
            this.chkInput1 = new System.Windows.Forms.CheckBox();
            this.chkMixer = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // chkOutput1
            // 
            this.chkOutput1.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput1.AccessibleName = "Outpu1Enable";
            this.chkOutput1.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput1.Location = new System.Drawing.Point(458, 22);
            this.chkOutput1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput1.Name = "chkOutput1";
            this.chkOutput1.Size = new System.Drawing.Size(219, 37);
            this.chkOutput1.TabIndex = 0;
            this.chkOutput1.Text = "Channel 1: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput1, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput1.UseVisualStyleBackColor = true;
            this.chkOutput1.CheckedChanged += new System.EventHandler(this.chkOutput1_CheckedChanged);
            // 
            // chkOutput2
            // 
            this.chkOutput2.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput2.AccessibleName = "Output2Enable";
            this.chkOutput2.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput2.Location = new System.Drawing.Point(458, 66);
            this.chkOutput2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput2.Name = "chkOutput2";
            this.chkOutput2.Size = new System.Drawing.Size(219, 35);
            this.chkOutput2.TabIndex = 1;
            this.chkOutput2.Text = "Channel 2: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput2, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput2.UseVisualStyleBackColor = true;
            this.chkOutput2.CheckedChanged += new System.EventHandler(this.chkOutput2_CheckedChanged);
            // 
            // chkOutput3
            // 
            this.chkOutput3.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput3.AccessibleName = "Output3Enable";
            this.chkOutput3.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput3.Location = new System.Drawing.Point(458, 111);
            this.chkOutput3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput3.Name = "chkOutput3";
            this.chkOutput3.Size = new System.Drawing.Size(219, 35);
            this.chkOutput3.TabIndex = 2;
            this.chkOutput3.Text = "Channel 3: Eabled";
            this.toolTip1.SetToolTip(this.chkOutput3, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput3.UseVisualStyleBackColor = true;
            this.chkOutput3.CheckedChanged += new System.EventHandler(this.chkOutput3_CheckedChanged);
            // 
            // chkOutput4
            // 
            this.chkOutput4.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput4.AccessibleName = "Output4Enable";
            this.chkOutput4.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput4.Location = new System.Drawing.Point(458, 155);
            this.chkOutput4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput4.Name = "chkOutput4";
            this.chkOutput4.Size = new System.Drawing.Size(219, 35);
            this.chkOutput4.TabIndex = 3;
            this.chkOutput4.Text = "Channel 4: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput4, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput4.UseVisualStyleBackColor = true;
            this.chkOutput4.CheckedChanged += new System.EventHandler(this.chkOutput4_CheckedChanged);
            // 
            // chkOutput5
            // 
            this.chkOutput5.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput5.AccessibleName = "Output5Enable";
            this.chkOutput5.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput5.Location = new System.Drawing.Point(458, 200);
            this.chkOutput5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput5.Name = "chkOutput5";
            this.chkOutput5.Size = new System.Drawing.Size(219, 35);
            this.chkOutput5.TabIndex = 4;
            this.chkOutput5.Text = "Channel 5: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput5, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput5.UseVisualStyleBackColor = true;
            this.chkOutput5.CheckedChanged += new System.EventHandler(this.chkOutput5_CheckedChanged);
            // 
            // chkOutput6
            // 
            this.chkOutput6.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput6.AccessibleName = "Output6Enable";
            this.chkOutput6.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput6.Location = new System.Drawing.Point(458, 245);
            this.chkOutput6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput6.Name = "chkOutput6";
            this.chkOutput6.Size = new System.Drawing.Size(219, 35);
            this.chkOutput6.TabIndex = 5;
            this.chkOutput6.Text = "Channel 6: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput6, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput6.UseVisualStyleBackColor = true;
            this.chkOutput6.CheckedChanged += new System.EventHandler(this.chkOutput6_CheckedChanged);
            // 
            // chkOutput7
            // 
            this.chkOutput7.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput7.AccessibleName = "Output7Enable";
            this.chkOutput7.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput7.Location = new System.Drawing.Point(458, 289);
            this.chkOutput7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput7.Name = "chkOutput7";
            this.chkOutput7.Size = new System.Drawing.Size(219, 35);
            this.chkOutput7.TabIndex = 6;
            this.chkOutput7.Text = "Channel 7: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput7, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput7.UseVisualStyleBackColor = true;
            this.chkOutput7.CheckedChanged += new System.EventHandler(this.chkOutput7_CheckedChanged);
            // 
            // chkOutput8
            // 
            this.chkOutput8.AccessibleDescription = "Enable or Disable Output DSP Channels";
            this.chkOutput8.AccessibleName = "Output8Enable";
            this.chkOutput8.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkOutput8.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOutput8.Location = new System.Drawing.Point(458, 334);
            this.chkOutput8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkOutput8.Name = "chkOutput8";
            this.chkOutput8.Size = new System.Drawing.Size(219, 35);
            this.chkOutput8.TabIndex = 7;
            this.chkOutput8.Text = "Channel 8: Enabled";
            this.toolTip1.SetToolTip(this.chkOutput8, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkOutput8.UseVisualStyleBackColor = true;
            this.chkOutput8.CheckedChanged += new System.EventHandler(this.chkOutput8_CheckedChanged);
            // 
            // chkInput8
            // 
            this.chkInput8.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput8.AccessibleName = "Input8Enable";
            this.chkInput8.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput8.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput8.Location = new System.Drawing.Point(18, 334);
            this.chkInput8.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput8.Name = "chkInput8";
            this.chkInput8.Size = new System.Drawing.Size(219, 35);
            this.chkInput8.TabIndex = 15;
            this.chkInput8.Text = "Input 8: Enabled";
            this.toolTip1.SetToolTip(this.chkInput8, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkInput8.UseVisualStyleBackColor = true;
            this.chkInput8.CheckedChanged += new System.EventHandler(this.chkInput8_CheckedChanged);
            // 
            // chkInput7
            // 
            this.chkInput7.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput7.AccessibleName = "Input7Enable";
            this.chkInput7.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput7.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput7.Location = new System.Drawing.Point(18, 289);
            this.chkInput7.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput7.Name = "chkInput7";
            this.chkInput7.Size = new System.Drawing.Size(219, 35);
            this.chkInput7.TabIndex = 14;
            this.chkInput7.Text = "Input 7: Enabled";
            this.toolTip1.SetToolTip(this.chkInput7, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkInput7.UseVisualStyleBackColor = true;
            this.chkInput7.CheckedChanged += new System.EventHandler(this.chkInput7_CheckedChanged);
            // 
            // chkInput6
            // 
            this.chkInput6.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput6.AccessibleName = "Input6Enable";
            this.chkInput6.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput6.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput6.Location = new System.Drawing.Point(18, 245);
            this.chkInput6.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput6.Name = "chkInput6";
            this.chkInput6.Size = new System.Drawing.Size(219, 35);
            this.chkInput6.TabIndex = 13;
            this.chkInput6.Text = "Input 6: Enabled";
            this.toolTip1.SetToolTip(this.chkInput6, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkInput6.UseVisualStyleBackColor = true;
            this.chkInput6.CheckedChanged += new System.EventHandler(this.chkInput6_CheckedChanged);
            // 
            // chkInput5
            // 
            this.chkInput5.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput5.AccessibleName = "Input5Enable";
            this.chkInput5.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput5.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput5.Location = new System.Drawing.Point(18, 200);
            this.chkInput5.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput5.Name = "chkInput5";
            this.chkInput5.Size = new System.Drawing.Size(219, 35);
            this.chkInput5.TabIndex = 12;
            this.chkInput5.Text = "Input 5: Enabled";
            this.toolTip1.SetToolTip(this.chkInput5, "pressing this button will Enable/Disable the DSP Processing \r\non this channel.  T" +
        "his will cause audio to pass straight though\r\nthe channel.  This will reduce the" +
        " dsp usage by this channel.");
            this.chkInput5.UseVisualStyleBackColor = true;
            this.chkInput5.CheckedChanged += new System.EventHandler(this.chkInput5_CheckedChanged);
            // 
            // chkInput4
            // 
            this.chkInput4.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput4.AccessibleName = "Input4Enable";
            this.chkInput4.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput4.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput4.Location = new System.Drawing.Point(18, 155);
            this.chkInput4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput4.Name = "chkInput4";
            this.chkInput4.Size = new System.Drawing.Size(219, 35);
            this.chkInput4.TabIndex = 11;
            this.chkInput4.Text = "Input 4: Enabled";
            this.toolTip1.SetToolTip(this.chkInput4, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkInput4.UseVisualStyleBackColor = true;
            this.chkInput4.CheckedChanged += new System.EventHandler(this.chkInput4_CheckedChanged);
            // 
            // chkInput3
            // 
            this.chkInput3.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput3.AccessibleName = "Input3Enable";
            this.chkInput3.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput3.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput3.Location = new System.Drawing.Point(18, 111);
            this.chkInput3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput3.Name = "chkInput3";
            this.chkInput3.Size = new System.Drawing.Size(219, 35);
            this.chkInput3.TabIndex = 10;
            this.chkInput3.Text = "Input 3: Enabled";
            this.toolTip1.SetToolTip(this.chkInput3, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkInput3.UseVisualStyleBackColor = true;
            this.chkInput3.CheckedChanged += new System.EventHandler(this.chkInput3_CheckedChanged);
            // 
            // chkInput2
            // 
            this.chkInput2.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput2.AccessibleName = "Input2Enable";
            this.chkInput2.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput2.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput2.Location = new System.Drawing.Point(18, 66);
            this.chkInput2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput2.Name = "chkInput2";
            this.chkInput2.Size = new System.Drawing.Size(219, 35);
            this.chkInput2.TabIndex = 9;
            this.chkInput2.Text = "Input 2: Enabled";
            this.toolTip1.SetToolTip(this.chkInput2, "pressing this button will Enable/Disable the DSP Processing ");
            this.chkInput2.UseVisualStyleBackColor = true;
            this.chkInput2.CheckedChanged += new System.EventHandler(this.chkInput2_CheckedChanged);
            // 
            // chkInput1
            // 
            this.chkInput1.AccessibleDescription = "Enable or Disable DSP Input Channels";
            this.chkInput1.AccessibleName = "Input1Enable";
            this.chkInput1.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkInput1.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkInput1.BackColor = System.Drawing.SystemColors.Control;
            this.chkInput1.Location = new System.Drawing.Point(18, 22);
            this.chkInput1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkInput1.Name = "chkInput1";
            this.chkInput1.Size = new System.Drawing.Size(219, 37);
            this.chkInput1.TabIndex = 8;
            this.chkInput1.Text = "Input 1: Enabled";
            this.toolTip1.SetToolTip(this.chkInput1, "pressing this button will Enable/Disable the DSP Processing \r\non this channel.  T" +
        "his will cause audio to pass straight though\r\nthe channel.  This will reduce the" +
        " dsp usage by this channel.");
            this.chkInput1.UseVisualStyleBackColor = true;
            this.chkInput1.CheckedChanged += new System.EventHandler(this.chkInput1_CheckedChanged);
            // 
            // chkMixer
            // 
            this.chkMixer.AccessibleDescription = "Enable or Disable the Mixer";
            this.chkMixer.AccessibleName = "MixerEnable";
            this.chkMixer.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkMixer.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkMixer.BackColor = System.Drawing.SystemColors.Control;
            this.chkMixer.Location = new System.Drawing.Point(268, 22);
            this.chkMixer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkMixer.Name = "chkMixer";
            this.chkMixer.Size = new System.Drawing.Size(141, 346);
            this.chkMixer.TabIndex = 16;
            this.chkMixer.Text = "Mixer: Enabled";
            this.chkMixer.UseVisualStyleBackColor = true;
            this.chkMixer.CheckedChanged += new System.EventHandler(this.chkMixer_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 400);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(658, 114);
            this.label1.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 532);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(658, 123);
            this.label2.TabIndex = 18;
            // 
            // frmDspEnable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 669);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkMixer);
            this.Controls.Add(this.chkInput8);
            this.Controls.Add(this.chkInput7);
            this.Controls.Add(this.chkInput6);
            this.Controls.Add(this.chkInput5);
            this.Controls.Add(this.chkInput4);
            this.Controls.Add(this.chkInput3);
            this.Controls.Add(this.chkInput2);
            this.Controls.Add(this.chkInput1);
            this.Controls.Add(this.chkOutput8);
            this.Controls.Add(this.chkOutput7);
            this.Controls.Add(this.chkOutput6);
            this.Controls.Add(this.chkOutput5);
            this.Controls.Add(this.chkOutput4);
            this.Controls.Add(this.chkOutput3);
            this.Controls.Add(this.chkOutput2);
            this.Controls.Add(this.chkOutput1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmDspEnable";
            this.Text = "DSP Enable/ Disable";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkOutput1;
        private System.Windows.Forms.CheckBox chkOutput2;
        private System.Windows.Forms.CheckBox chkOutput3;
        private System.Windows.Forms.CheckBox chkOutput4;
        private System.Windows.Forms.CheckBox chkOutput5;
        private System.Windows.Forms.CheckBox chkOutput6;
        private System.Windows.Forms.CheckBox chkOutput7;
        private System.Windows.Forms.CheckBox chkOutput8;
        private System.Windows.Forms.CheckBox chkInput8;
        private System.Windows.Forms.CheckBox chkInput7;
        private System.Windows.Forms.CheckBox chkInput6;
        private System.Windows.Forms.CheckBox chkInput5;
        private System.Windows.Forms.CheckBox chkInput4;
        private System.Windows.Forms.CheckBox chkInput3;
        private System.Windows.Forms.CheckBox chkInput2;
        private System.Windows.Forms.CheckBox chkInput1;
        private System.Windows.Forms.CheckBox chkMixer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
