namespace TorleRen
{
    partial class flashProgrammerCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TextBox txtMacAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblMacAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDevPort;
        private System.Windows.Forms.ProgressBar pbComplete;
        private System.Windows.Forms.Label lblComplete;
        private System.Windows.Forms.ComboBox cmbInterface;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Label lblDevPort;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblServerPort;
        private System.Windows.Forms.Label lblInterface;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnReprogram;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDeviceFirmware;
        private System.Windows.Forms.TextBox txtfileFirmware;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDeviceModel;
        private System.Windows.Forms.TextBox txtFileModel;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtServerMac;
        private System.Windows.Forms.Label lblTxtStatus;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null; 

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.txtMacAddress = new System.Windows.Forms.TextBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblMacAddress = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDevPort = new System.Windows.Forms.TextBox();
            this.pbComplete = new System.Windows.Forms.ProgressBar();
            this.lblComplete = new System.Windows.Forms.Label();
            this.cmbInterface = new System.Windows.Forms.ComboBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.lblDevPort = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtServerMac = new System.Windows.Forms.TextBox();
            this.lblInterface = new System.Windows.Forms.Label();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDeviceModel = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDeviceFirmware = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReprogram = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtFileModel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtfileFirmware = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTxtStatus = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(72, 16);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(288, 20);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.Text = "Please Select File";
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(144, 72);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(88, 24);
            this.btnSelectFile.TabIndex = 1;
            this.btnSelectFile.Text = "Select File";
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // txtMacAddress
            // 
            this.txtMacAddress.Location = new System.Drawing.Point(89, 26);
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.Size = new System.Drawing.Size(143, 20);
            this.txtMacAddress.TabIndex = 2;
            this.txtMacAddress.Text = "MAC Address";
            this.txtMacAddress.TextChanged += new System.EventHandler(this.onMacChanged);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(89, 61);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(143, 20);
            this.txtIPAddress.TabIndex = 3;
            this.txtIPAddress.Text = "IP Address";
            this.txtIPAddress.TextChanged += new System.EventHandler(this.onIPChanged);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(11, 63);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(78, 16);
            this.lblIPAddress.TabIndex = 4;
            this.lblIPAddress.Text = "IP Address:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMacAddress
            // 
            this.lblMacAddress.Location = new System.Drawing.Point(11, 30);
            this.lblMacAddress.Name = "lblMacAddress";
            this.lblMacAddress.Size = new System.Drawing.Size(78, 16);
            this.lblMacAddress.TabIndex = 5;
            this.lblMacAddress.Text = "MAC Address:";
            this.lblMacAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "File Name:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtDevPort
            // 
            this.txtDevPort.Enabled = false;
            this.txtDevPort.Location = new System.Drawing.Point(294, 27);
            this.txtDevPort.Name = "txtDevPort";
            this.txtDevPort.Size = new System.Drawing.Size(66, 20);
            this.txtDevPort.TabIndex = 7;
            this.txtDevPort.Text = "Device Port";
            this.txtDevPort.TextChanged += new System.EventHandler(this.onDestPortChange);
            // 
            // pbComplete
            // 
            this.pbComplete.Location = new System.Drawing.Point(16, 408);
            this.pbComplete.Name = "pbComplete";
            this.pbComplete.Size = new System.Drawing.Size(336, 16);
            this.pbComplete.TabIndex = 8;
            // 
            // lblComplete
            // 
            this.lblComplete.Location = new System.Drawing.Point(360, 408);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new System.Drawing.Size(30, 16);
            this.lblComplete.TabIndex = 9;
            this.lblComplete.Text = "0 %";
            // 
            // cmbInterface
            // 
            this.cmbInterface.Enabled = false;
            this.cmbInterface.Items.AddRange(new object[] {
            "RS232",
            "Ethernet",
            "Remote (via Ethernet)"});
            this.cmbInterface.Location = new System.Drawing.Point(112, 54);
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.Size = new System.Drawing.Size(136, 21);
            this.cmbInterface.TabIndex = 10;
            this.cmbInterface.Text = "Interface";
            this.cmbInterface.SelectedIndexChanged += new System.EventHandler(this.cmbInterface_SelectedIndexChanged);
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(294, 24);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(66, 20);
            this.txtServerPort.TabIndex = 11;
            this.txtServerPort.Text = "Server Port";
            this.txtServerPort.TextChanged += new System.EventHandler(this.onSrcPortChange);
            // 
            // lblDevPort
            // 
            this.lblDevPort.Location = new System.Drawing.Point(249, 17);
            this.lblDevPort.Name = "lblDevPort";
            this.lblDevPort.Size = new System.Drawing.Size(45, 30);
            this.lblDevPort.TabIndex = 12;
            this.lblDevPort.Text = "Device Port:";
            this.lblDevPort.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtServerMac);
            this.groupBox1.Controls.Add(this.lblInterface);
            this.groupBox1.Controls.Add(this.lblServerPort);
            this.groupBox1.Controls.Add(this.txtServerPort);
            this.groupBox1.Controls.Add(this.cmbInterface);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(16, 280);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(376, 80);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server Configuration";
            // 
            // txtServerMac
            // 
            this.txtServerMac.Enabled = false;
            this.txtServerMac.Location = new System.Drawing.Point(89, 24);
            this.txtServerMac.Name = "txtServerMac";
            this.txtServerMac.Size = new System.Drawing.Size(143, 20);
            this.txtServerMac.TabIndex = 14;
            this.txtServerMac.Text = "MAC Address";
            // 
            // lblInterface
            // 
            this.lblInterface.Location = new System.Drawing.Point(4, 57);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new System.Drawing.Size(106, 16);
            this.lblInterface.TabIndex = 13;
            this.lblInterface.Text = "Download Interface:";
            this.lblInterface.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblServerPort
            // 
            this.lblServerPort.Location = new System.Drawing.Point(249, 13);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(45, 31);
            this.lblServerPort.TabIndex = 12;
            this.lblServerPort.Text = "Server\r\nPort:";
            this.lblServerPort.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(11, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 16);
            this.label4.TabIndex = 15;
            this.label4.Text = "MAC Address:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDeviceModel);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtDeviceFirmware);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtDevPort);
            this.groupBox2.Controls.Add(this.lblDevPort);
            this.groupBox2.Controls.Add(this.txtIPAddress);
            this.groupBox2.Controls.Add(this.txtMacAddress);
            this.groupBox2.Controls.Add(this.lblMacAddress);
            this.groupBox2.Controls.Add(this.lblIPAddress);
            this.groupBox2.Location = new System.Drawing.Point(16, 136);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 128);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Device Configuration";
            // 
            // txtDeviceModel
            // 
            this.txtDeviceModel.Enabled = false;
            this.txtDeviceModel.Location = new System.Drawing.Point(259, 96);
            this.txtDeviceModel.Name = "txtDeviceModel";
            this.txtDeviceModel.Size = new System.Drawing.Size(101, 20);
            this.txtDeviceModel.TabIndex = 16;
            this.txtDeviceModel.Text = "unknown";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(181, 98);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 15;
            this.label5.Text = "Model:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtDeviceFirmware
            // 
            this.txtDeviceFirmware.Enabled = false;
            this.txtDeviceFirmware.Location = new System.Drawing.Point(112, 96);
            this.txtDeviceFirmware.Name = "txtDeviceFirmware";
            this.txtDeviceFirmware.Size = new System.Drawing.Size(64, 20);
            this.txtDeviceFirmware.TabIndex = 14;
            this.txtDeviceFirmware.Text = "unknown";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Firmware Revision:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnReprogram
            // 
            this.btnReprogram.Location = new System.Drawing.Point(80, 376);
            this.btnReprogram.Name = "btnReprogram";
            this.btnReprogram.Size = new System.Drawing.Size(88, 24);
            this.btnReprogram.TabIndex = 15;
            this.btnReprogram.Text = "Reprogram";
            this.btnReprogram.Click += new System.EventHandler(this.btnReprogram_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtFileModel);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtfileFirmware);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.btnSelectFile);
            this.groupBox3.Controls.Add(this.txtFileName);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(16, 16);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(376, 104);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Program File";
            // 
            // txtFileModel
            // 
            this.txtFileModel.Enabled = false;
            this.txtFileModel.Location = new System.Drawing.Point(259, 44);
            this.txtFileModel.Name = "txtFileModel";
            this.txtFileModel.Size = new System.Drawing.Size(101, 20);
            this.txtFileModel.TabIndex = 18;
            this.txtFileModel.Text = "unknown";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(209, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 16);
            this.label6.TabIndex = 17;
            this.label6.Text = "Model:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtfileFirmware
            // 
            this.txtfileFirmware.Enabled = false;
            this.txtfileFirmware.Location = new System.Drawing.Point(112, 44);
            this.txtfileFirmware.Name = "txtfileFirmware";
            this.txtfileFirmware.Size = new System.Drawing.Size(64, 20);
            this.txtfileFirmware.TabIndex = 16;
            this.txtfileFirmware.Text = "1.0";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "Firmware Revision:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTxtStatus
            // 
            this.lblTxtStatus.Location = new System.Drawing.Point(16, 432);
            this.lblTxtStatus.Name = "lblTxtStatus";
            this.lblTxtStatus.Size = new System.Drawing.Size(336, 16);
            this.lblTxtStatus.TabIndex = 18;
            this.lblTxtStatus.Text = "Press Reprogram to Begin";
            // 
            // flashProgrammerCtrl
            // 
            this.Controls.Add(this.lblTxtStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnReprogram);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblComplete);
            this.Controls.Add(this.pbComplete);
            this.Name = "flashProgrammerCtrl";
            this.Size = new System.Drawing.Size(408, 456);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
