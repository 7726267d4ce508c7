/*
 * Provides a WinForms control that drives a RemoteFlashDownloader to reprogram a remote. The user
 * picks a .bin file, and the file's firmware revision and model are shown. Reprogram then starts
 * the download. The downloader reports back through three delegates, hooked in the constructor and
 * unhooked in Dispose. The error and status handlers hand their control updates to the UI thread
 * with BeginInvoke. The host fills in the device fields through write-only properties. Editing the
 * remote address passes the new number to the downloader as WR5Serial while no download is
 * running.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CalmeVan.Delegates;
using GalraZo;

namespace CalmeVan.Dalvitra_Devices.Remotes.RemoteFlashProgrammer
{
	public class RemoteflashProgrammerCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// A single downloader serves the control's whole lifetime. Being readonly keeps Dispose
		/// unhooking the same instance the constructor hooked.
		/// </summary>
		readonly private RemoteFlashDownloader flashupdate = new RemoteFlashDownloader();
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Button btnSelectFile;
		private System.Windows.Forms.TextBox txtMacAddress;
		private System.Windows.Forms.Label lblMacAddress;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ProgressBar pbComplete;
		private System.Windows.Forms.Label lblComplete;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnReprogram;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDeviceFirmware;
		private System.Windows.Forms.TextBox txtfileFirmware;

		#region UI Delegate Methods
		/// <summary>
		/// The delegate instances are kept so Dispose can remove exactly the ones that were added.
		/// </summary>
		readonly private RemoteFlashDownloader.flashDelegate onComplete;
		readonly private RemoteFlashDownloader.flashDelegate onError;
		readonly private RemoteFlashDownloader.flashDelegate onStatusChange;
		#endregion
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtDeviceModel;
		private System.Windows.Forms.TextBox txtFileModel;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblTxtStatus;
		private System.Windows.Forms.TextBox txtRemoteID;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components; // required designer variable

		/// <summary>
		/// Raised with null event args when a download completes, before the completion message is
		/// shown.
		/// </summary>
		public event System.EventHandler onClose;

		public RemoteflashProgrammerCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			onComplete = new RemoteFlashDownloader.flashDelegate(flashupdate_onComplete);
			onError = new RemoteFlashDownloader.flashDelegate(flashupdate_onError);
			onStatusChange = new RemoteFlashDownloader.flashDelegate(flashupdate_onStatusChange);
			flashupdate.onComplete += onComplete;
			flashupdate.onError += onError;
			flashupdate.onStatusChange += onStatusChange;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Skips unhooking and component disposal if the control is already disposed or
			// disposing. This keeps teardown from running twice.
			if( disposing && !IsDisposed && !Disposing )
			{
				if (flashupdate != null) {
					flashupdate.onComplete -= onComplete;
					flashupdate.onError -= onError;
					flashupdate.onStatusChange -= onStatusChange;
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.btnSelectFile = new System.Windows.Forms.Button();
			this.txtMacAddress = new System.Windows.Forms.TextBox();
			this.lblMacAddress = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pbComplete = new System.Windows.Forms.ProgressBar();
			this.lblComplete = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtRemoteID = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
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
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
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
			this.txtMacAddress.Enabled = false;
			this.txtMacAddress.Location = new System.Drawing.Point(89, 27);
			this.txtMacAddress.Name = "txtMacAddress";
			this.txtMacAddress.Size = new System.Drawing.Size(143, 20);
			this.txtMacAddress.TabIndex = 2;
			this.txtMacAddress.Text = "MAC Address";
			this.toolTip1.SetToolTip(this.txtMacAddress, "MAC Address of the Host device to which the WR5 is attached.");
			// 
			// lblMacAddress
			// 
			this.lblMacAddress.Location = new System.Drawing.Point(8, 16);
			this.lblMacAddress.Name = "lblMacAddress";
			this.lblMacAddress.Size = new System.Drawing.Size(78, 33);
			this.lblMacAddress.TabIndex = 5;
			this.lblMacAddress.Text = "Device Host MAC Address:";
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
			// pbComplete
			// 
			this.pbComplete.Location = new System.Drawing.Point(24, 302);
			this.pbComplete.Name = "pbComplete";
			this.pbComplete.Size = new System.Drawing.Size(336, 16);
			this.pbComplete.TabIndex = 8;
			// 
			// lblComplete
			// 
			this.lblComplete.Location = new System.Drawing.Point(368, 302);
			this.lblComplete.Name = "lblComplete";
			this.lblComplete.Size = new System.Drawing.Size(30, 16);
			this.lblComplete.TabIndex = 9;
			this.lblComplete.Text = "0 %";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtRemoteID);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.txtDeviceModel);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txtDeviceFirmware);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtMacAddress);
			this.groupBox2.Controls.Add(this.lblMacAddress);
			this.groupBox2.Location = new System.Drawing.Point(16, 136);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(376, 128);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Device Configuration";
			// 
			// txtRemoteID
			// 
			this.txtRemoteID.Location = new System.Drawing.Point(95, 53);
			this.txtRemoteID.Name = "txtRemoteID";
			this.txtRemoteID.Size = new System.Drawing.Size(80, 20);
			this.txtRemoteID.TabIndex = 17;
			this.txtRemoteID.TextChanged += new System.EventHandler(this.txtRemoteID_TextChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(29, 49);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 35);
			this.label7.TabIndex = 18;
			this.label7.Text = "Remote Address:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtDeviceModel
			// 
			this.txtDeviceModel.Enabled = false;
			this.txtDeviceModel.Location = new System.Drawing.Point(280, 96);
			this.txtDeviceModel.Name = "txtDeviceModel";
			this.txtDeviceModel.Size = new System.Drawing.Size(80, 20);
			this.txtDeviceModel.TabIndex = 16;
			this.txtDeviceModel.Text = "unknown";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(200, 98);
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
			this.toolTip1.SetToolTip(this.txtDeviceFirmware, "current firmware revision of the wr5");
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
			this.btnReprogram.Location = new System.Drawing.Point(88, 270);
			this.btnReprogram.Name = "btnReprogram";
			this.btnReprogram.Size = new System.Drawing.Size(88, 24);
			this.btnReprogram.TabIndex = 15;
			this.btnReprogram.Text = "Reprogram";
			this.toolTip1.SetToolTip(this.btnReprogram, "Click here to begin reprogramming process.");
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
			this.txtFileModel.Location = new System.Drawing.Point(280, 44);
			this.txtFileModel.Name = "txtFileModel";
			this.txtFileModel.Size = new System.Drawing.Size(80, 20);
			this.txtFileModel.TabIndex = 18;
			this.txtFileModel.Text = "unknown";
			this.toolTip1.SetToolTip(this.txtFileModel, "Model number for the firmware in the selected file.");
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(200, 46);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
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
			this.toolTip1.SetToolTip(this.txtfileFirmware, "Firmware Revision in the selected file");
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
			this.btnCancel.Location = new System.Drawing.Point(208, 270);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			this.toolTip1.SetToolTip(this.btnCancel, "Cancel Reprogramming, reset Wr5.");
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblTxtStatus
			// 
			this.lblTxtStatus.Location = new System.Drawing.Point(24, 326);
			this.lblTxtStatus.Name = "lblTxtStatus";
			this.lblTxtStatus.Size = new System.Drawing.Size(336, 16);
			this.lblTxtStatus.TabIndex = 18;
			this.lblTxtStatus.Text = "Press Reprogram to Begin";
			// 
			// RemoteflashProgrammerCtrl
			// 
			this.Controls.Add(this.lblTxtStatus);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btnReprogram);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lblComplete);
			this.Controls.Add(this.pbComplete);
			this.Name = "RemoteflashProgrammerCtrl";
			this.Size = new System.Drawing.Size(408, 351);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Maps a device type to its display name. Both TNETV processor types share one name, and
        /// any unlisted type shows "unknown".
        /// </summary>
        private string modelNameFromDeviceType(DalvitraConstants.DEVICE_TYPE deviceType)
        {
            switch (deviceType)
            {
                case DalvitraConstants.DEVICE_TYPE.AMP:
                    return "PE SERIES";
                case DalvitraConstants.DEVICE_TYPE.AMP_DSP:
                    return "PE DSP SERIES";
                case DalvitraConstants.DEVICE_TYPE.M64k:
                    return "M64k";
                case DalvitraConstants.DEVICE_TYPE.NE2424M:
                    return "ne24.24M";
                case DalvitraConstants.DEVICE_TYPE.AMP_COBRANET:
                    return "PE COBRANET";
                case DalvitraConstants.DEVICE_TYPE.NE_MULTI_AMP:
                    return "NE MULTI CHANNEL";
                case DalvitraConstants.DEVICE_TYPE.NE_ZONEMIXER:
                    return "PEMA";
                case DalvitraConstants.DEVICE_TYPE.NE_2CHAN_AMP:
                    return "NE 2 CHANNEL";
                case DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT:
                    return "NE RACKMOUNT";
                case DalvitraConstants.DEVICE_TYPE.WR5_REMOTE:
                    return "WR5 Remote";
                case DalvitraConstants.DEVICE_TYPE.TNETV_PROCESSOR:
                case DalvitraConstants.DEVICE_TYPE.TNETV_PROCESSOR_2:
                    return "nX{ep}";
                default:
                    return "unknown";
            }
        }
		#region UI Interface
		private void btnSelectFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog opdlg = new OpenFileDialog();
			opdlg.AddExtension = true;
			opdlg.CheckPathExists = true;
			opdlg.DefaultExt = "*.bin";
			opdlg.Filter = "DSP Project (*.bin)|*.bin";
			opdlg.Title = "Load Program File";
			opdlg.ShowDialog();


			txtFileName.Text = opdlg.FileName;
			flashupdate.loadFile(txtFileName.Text);
            // The revision is shown in tenths plus one. For example, FileFirmwareRev 5 gives (5 +
            // 10) / 10 = 1.5. devicefirmwareRev uses the same mapping, so the two fields can be
            // compared.
            txtfileFirmware.Text = ((flashupdate.FileFirmwareRev + 10.0) / 10.0).ToString();
            // The file's numeric device type is cast to DEVICE_TYPE. A number outside the listed
            // cases shows "unknown".
            txtFileModel.Text = modelNameFromDeviceType((DalvitraConstants.DEVICE_TYPE)flashupdate.FileDeviceType);
		}

		/// <summary>
		/// Reprogram stays disabled while a download runs, and Cancel stays enabled so the download
		/// can be stopped; Reprogram comes back here only if beginDownload refuses to start, and
		/// otherwise through the error handler (a cancelled download ends there too).
		/// </summary>
		private void btnReprogram_Click(object sender, System.EventArgs e)
		{
		//Error Checking
			if ((txtFileName.Text == "") || (txtFileName.Text == "Please Select File"))
			{
				MessageBox.Show("Please Enter a file and try again");
				return;
			}
			// Only empty text is rejected here.
			if (txtMacAddress.Text == "") {
				MessageBox.Show("Please Enter a MAC Address");
				return;
			}
			btnCancel.Enabled = true;
			btnReprogram.Enabled = false;
			if (!flashupdate.beginDownload()) {
				btnCancel.Enabled = true;
				btnReprogram.Enabled = true;
			}
		}

		private void flashupdate_onComplete()
		{
			// The host is notified first, because MessageBox.Show blocks until the box is
			// dismissed.
			onClose?.Invoke(this, null);
			MessageBox.Show("Program Download Complete", "Program Download Complete");
		}

		private void flashupdate_onError()
		{
			// An ERRORS value not listed here shows no message, but Reprogram is still re-enabled
			// below.
			switch (flashupdate.error)
			{
				case RemoteFlashDownloader.ERRORS.DEVICE_ERROR :
					MessageBox.Show("Error: This file is not for the selected device.");
					break;
				case RemoteFlashDownloader.ERRORS.CRC_ERROR :
					MessageBox.Show("Error: CRC failed, file has been corrupted.  Contact Dalvitra Technical Support.");
					break;
				case RemoteFlashDownloader.ERRORS.ERASE_ERROR :
					MessageBox.Show("Error: Unable to erase requested sectors.  Contact Dalvitra Technical Support");
					break;
				case RemoteFlashDownloader.ERRORS.FILE_ERROR :
					MessageBox.Show("Error: Please check the file is an Dalvitra program file (*.bin).");
					break;
				case RemoteFlashDownloader.ERRORS.FORMAT_ERROR:
					MessageBox.Show("Error: Please check the file is an Dalvitra program file (*.bin).");
					break;
				case RemoteFlashDownloader.ERRORS.INVALID_MAC :
					MessageBox.Show("Error: Invalid MAC selected.");
					break;
				case RemoteFlashDownloader.ERRORS.TIMEOUT :
					MessageBox.Show("Error: Download timed out.  Please try again.");
					break;
				case RemoteFlashDownloader.ERRORS.WRITE_ERROR :
					MessageBox.Show("Error: Write failed.  Contact Dalvitra Technical Support");
					break;
			}
			// BeginInvoke needs a created window handle, so the re-enable is queued onto the UI
			// thread only while the control is live.
			if (IsHandleCreated && !IsDisposed && !Disposing)
				BeginInvoke(new EventHandler(reenableProgram));
		}

		private void reenableProgram(object sender, EventArgs e) {
			btnCancel.Enabled = true;
			btnReprogram.Enabled = true;
		}

		private void flashupdate_onStatusChange()
		{
			// Queues the status update onto the UI thread, where the labels and progress bar can
			// be changed.
			BeginInvoke(new TorleRen.DalvitraFlashDownloader.flashDelegate(_onStatusChange));
		}
		private void _onStatusChange() {
			// The status text follows the phase: erasing until Erase_finished, then downloading
			// until PercentComplete passes 99. For example, 99 shows downloading and 100 shows
			// Complete.
			if (!flashupdate.Erase_finished) {
				lblTxtStatus.Text = "Erasing old program... please wait... may take several seconds";
			} else {
				if (flashupdate.PercentComplete <= 99) {
					lblTxtStatus.Text = "Downloading new program... please wait...";
				} else {
					lblTxtStatus.Text = "Complete";
				}
			}
			// ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, which
			// default to 0–100.
			pbComplete.Value = flashupdate.PercentComplete;
			lblComplete.Text = flashupdate.PercentComplete + " %";
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e) {
			flashupdate.cancelDownload();
		}

		/// <summary>
		/// Lets the host stop a download the same way the Cancel button does.
		/// </summary>
		public void Cancel() {
			flashupdate.cancelDownload();
		}

		/// <summary>
		/// Gets or Sets the Mac Address property.
		/// Viewable MAC Address
		/// </summary>
		public string macAddress {
			get {
				return txtMacAddress.Text;
			}
			set { 
				txtMacAddress.Text = value;
			}
		}
		public DalvitraDevice device {
			get {
				return flashupdate.device;
			}
			set {
				flashupdate.device = value;
				// Assigning null leaves the MAC text as it was.
				if (flashupdate.device != null) {
					macAddress = flashupdate.device.MacAddress_ToString;
				}
			}
		}
		/// <summary>
		/// Write-only; the value is passed straight to the downloader.
		/// </summary>
		public deviceUpdate sendUpdate {
			set {
				flashupdate.sendUpdate = value;
			}
		}

		/// <summary>
		/// Only switches whether the MAC text box can be edited.
		/// </summary>
		public bool deviceEnabled {
			set {
				txtMacAddress.Enabled = value;
			}
		}

		public int devicefirmwareRev {
			set {
                txtDeviceFirmware.Text = ((value / 10.0) + 1.0).ToString();
			}
		}

		/// <summary>
		/// Setting the text fires txtRemoteID_TextChanged, which also updates WR5Serial. The model
		/// is always forced to "WR5 Remote".
		/// </summary>
		public int wr5ID {
			set{
				txtRemoteID.Text = value.ToString();
				txtDeviceModel.Text = "WR5 Remote";
			}
		}
		public DalvitraConstants.DEVICE_TYPE deviceType {
			set {
                txtDeviceModel.Text = modelNameFromDeviceType(value);
			}
		}

		private void txtRemoteID_TextChanged(object sender, System.EventArgs e) {
			// Edits during a download are ignored. Text that is empty, non-numeric or outside
			// Int32 range, such as "12a", leaves the previous serial in place.
			if (!flashupdate.InProgress) {
				try {
					flashupdate.WR5Serial = Int32.Parse(txtRemoteID.Text);
				}catch(FormatException ) {
					return;
				}catch(OverflowException ) {
					return;
				}
			}
		}
	}
}
