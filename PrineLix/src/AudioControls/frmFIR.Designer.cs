namespace PrineLix.AudioControls {
    partial class frmFIR {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.selectFileButton = new System.Windows.Forms.Button();
            this.filenameLabel = new System.Windows.Forms.Label();
            this.sampleRateLabel = new System.Windows.Forms.Label();
            this.numberOfTapsLabel = new System.Windows.Forms.Label();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.btnBypass = new PrineLix.DisplayControls.ledselectBtn();
            this.SuspendLayout();
            // 
            // label2
            // 
			this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(41, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Sample Rate:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
			this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(26, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Number of Taps:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // selectFileButton
            // 
            this.selectFileButton.BackColor = System.Drawing.Color.Transparent;
            this.selectFileButton.Location = new System.Drawing.Point(12, 16);
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.Size = new System.Drawing.Size(100, 23);
            this.selectFileButton.TabIndex = 26;
            this.selectFileButton.Text = "Select FIR File:";
            this.selectFileButton.UseVisualStyleBackColor = false;
            this.selectFileButton.Click += new System.EventHandler(this.selectFileButton_Click);
            // 
            // filenameLabel
            // 
			this.filenameLabel.BackColor = System.Drawing.Color.Transparent;
            this.filenameLabel.Location = new System.Drawing.Point(124, 21);
            this.filenameLabel.Name = "filenameLabel";
            this.filenameLabel.Size = new System.Drawing.Size(395, 13);
            this.filenameLabel.TabIndex = 28;
            this.filenameLabel.Text = "n/a";
            // 
            // sampleRateLabel
            // 
			this.sampleRateLabel.BackColor = System.Drawing.Color.Transparent;
            this.sampleRateLabel.Location = new System.Drawing.Point(124, 49);
            this.sampleRateLabel.Name = "sampleRateLabel";
            this.sampleRateLabel.Size = new System.Drawing.Size(395, 13);
            this.sampleRateLabel.TabIndex = 30;
            this.sampleRateLabel.Text = "n/a";
            // 
            // numberOfTapsLabel
            // 
			this.numberOfTapsLabel.BackColor = System.Drawing.Color.Transparent;
            this.numberOfTapsLabel.Location = new System.Drawing.Point(124, 77);
            this.numberOfTapsLabel.Name = "numberOfTapsLabel";
            this.numberOfTapsLabel.Size = new System.Drawing.Size(395, 13);
            this.numberOfTapsLabel.TabIndex = 31;
            this.numberOfTapsLabel.Text = "n/a";
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(409, 69);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 24);
            this.dalvitraLogo1.TabIndex = 56;
            this.dalvitraLogo1.TabStop = false;
            // 
            // btnBypass
            // 
            this.btnBypass.Appearance = System.Windows.Forms.Appearance.Button;
            this.btnBypass.BackColor = System.Drawing.SystemColors.Control;
            this.btnBypass.checkedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(150)))));
            this.btnBypass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnBypass.IsBypassButton = true;
            this.btnBypass.Location = new System.Drawing.Point(327, 69);
            this.btnBypass.Name = "btnBypass";
            this.btnBypass.Size = new System.Drawing.Size(62, 24);
            this.btnBypass.TabIndex = 55;
            this.btnBypass.TabStop = false;
            this.btnBypass.Text = "Bypass";
            this.btnBypass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBypass.uncheckedColor = System.Drawing.Color.White;
            this.btnBypass.UseVisualStyleBackColor = false;
            this.btnBypass.CheckedChanged += new System.EventHandler(this.btnBypass_CheckedChanged);
            // 
            // frmFIR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 106);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.btnBypass);
            this.Controls.Add(this.numberOfTapsLabel);
            this.Controls.Add(this.sampleRateLabel);
            this.Controls.Add(this.filenameLabel);
            this.Controls.Add(this.selectFileButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFIR";
            this.Text = "Finite Impulse Response (FIR) Filter";
            this.ResumeLayout(false);

        }
		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button selectFileButton;
		private System.Windows.Forms.Label filenameLabel;
        private System.Windows.Forms.Label sampleRateLabel;
		private System.Windows.Forms.Label numberOfTapsLabel;
        private DisplayControls.ledselectBtn btnBypass;
        private DisplayControls.DalvitraLogo dalvitraLogo1;
    }
}
