/*
 * Hosts a firmware download on top of a DalvitraFlashDownloader and keeps its text boxes, combo
 * box and progress display in step with it. Edits in the boxes pass to the downloader through
 * change handlers, but only while no download is in progress. Reprogram starts the download and
 * disables both buttons. The downloader then calls back: status changes are marshalled to the UI
 * thread, an error shows a message and re-enables the buttons, and completion raises onClose for
 * the host form.
 */
using System;
using System.Windows.Forms;
using GalraZo;


namespace TorleRen
{
	public partial class flashProgrammerCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The downloader is the only store of connection settings; the text boxes mirror it.
		/// </summary>
		private readonly DalvitraFlashDownloader flashupdate = new DalvitraFlashDownloader();

		//flash delegate events
		private readonly DalvitraFlashDownloader.flashDelegate onComplete;
		/// <summary>
		/// The three delegates are kept in fields so that Dispose can unsubscribe the same
		/// instances it subscribed.
		/// </summary>
		private readonly DalvitraFlashDownloader.flashDelegate onError;
		private readonly DalvitraFlashDownloader.flashDelegate onStatusChange;


		public flashProgrammerCtrl()
		{
			//
			// Required for Windows Form
			//
			InitializeComponent();
			onComplete = new DalvitraFlashDownloader.flashDelegate(this.flashupdate_onComplete);
			onError = new DalvitraFlashDownloader.flashDelegate(this.flashupdate_onError);
			onStatusChange = new DalvitraFlashDownloader.flashDelegate(this.flashupdate_onStatusChange);
			flashupdate.onComplete += onComplete;
			flashupdate.onError += onError;
			flashupdate.onStatusChange += onStatusChange;
			// InitializeComponent has already wired the TextChanged and SelectedIndexChanged
			// handlers, so each assignment below also fires its handler, which writes the same
			// value back to the downloader.
			this.txtMacAddress.Text = this.flashupdate.MAC;
			this.txtIPAddress.Text = flashupdate.ip;
			this.txtDevPort.Text = flashupdate.DevicePort.ToString();
			this.txtServerPort.Text = flashupdate.ServerPort.ToString();
			// The cast relies on the SERVER_TYPE order matching the combo items RS232, Ethernet
			// and Remote, as cmbInterface_SelectedIndexChanged maps them.
			this.cmbInterface.SelectedIndex = (int)flashupdate.ServerType;
			this.txtServerMac.Text = ethHelper.EthHelper.ToString(flashupdate.ServerMac, true);

		}


		protected override void Dispose( bool disposing )
		{
			// The IsDisposed and Disposing checks stop a second Dispose call from repeating the
			// unsubscription.
			if (disposing && !this.IsDisposed && !this.Disposing)
			{
				if (flashupdate != null)
				{
					flashupdate.onComplete -= onComplete;
					flashupdate.onError -= onError;
					flashupdate.onStatusChange -= onStatusChange;
				}
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Maps a device type to the label shown in the model boxes. NX and NX_EP share one label,
		/// and any type not listed gets "unknown", the same text the designer puts in those boxes.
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
				case DalvitraConstants.DEVICE_TYPE.WR5_ETH:
					return "NE WR5";
				case DalvitraConstants.DEVICE_TYPE.FADER_REMOTE_ETH:
					return "FADER REMOTE";
				case DalvitraConstants.DEVICE_TYPE.NX:
				case DalvitraConstants.DEVICE_TYPE.NX_EP:
					return "nX{ep}";
				default:
					return "unknown";
			}
		}

		/// <summary>
		/// Loads the chosen file into the downloader, then shows the revision and device type that
		/// the downloader reports for that file.
		/// </summary>
		private void btnSelectFile_Click(object sender, System.EventArgs e)
		{
			// Create an instance of the open file dialog box
			OpenFileDialog openFile1 = new OpenFileDialog()
			{
				AddExtension = true,
				CheckPathExists = true,
				DefaultExt = "*.bin",
				Filter = "DSP Project (*.bin)|*.bin",
				Title = "Load Program File"
			};
			openFile1.ShowDialog();
			// Open the selected file to read.
			this.txtFileName.Text = openFile1.FileName;
			flashupdate.loadFile(this.txtFileName.Text);
			// firmware revision
			txtfileFirmware.Text = ((flashupdate.FileFirmwareRev + 10.0) / 10.0).ToString();

			// model name
			txtFileModel.Text =
				modelNameFromDeviceType((DalvitraConstants.DEVICE_TYPE)flashupdate.FileDeviceType);
		}

		/// <summary>
		/// Only empty strings are rejected here. Any other check of the file or MAC is left to the
		/// downloader, which reports failures through onError.
		/// </summary>
		private void btnReprogram_Click(object sender, System.EventArgs e)
		{
			if (this.txtFileName.Text == "")
			{
				MessageBox.Show("Please Enter a file and try again");
				return;
			}
			if (txtMacAddress.Text == "")
			{
				MessageBox.Show("Please Enter a MAC Address");
				return;
			}
			// Both buttons stay disabled until flashupdate_onError re-enables them. After a
			// successful download, onClose is expected to close the host.
			btnCancel.Enabled = false;
			btnReprogram.Enabled = false;
			flashupdate.beginDownload();
		}

		private void flashupdate_onComplete()
		{
			// onClose is raised with null event args. frmFlashProgram handles it by closing
			// itself.
			onClose?.Invoke(this, null);
			MessageBox.Show("Program Download Complete", "Program Download Complete");
		}

		/// <summary>
		/// Shows a message for each known error code. Codes not listed show nothing, but the
		/// buttons are still re-enabled.
		/// </summary>
		private void flashupdate_onError()
		{
			switch(flashupdate.error)
			{
				case DalvitraFlashDownloader.ERRORS.DEVICE_ERROR:
					MessageBox.Show("Error: This file is not for the selected device.");
					break;
				case DalvitraFlashDownloader.ERRORS.CRC_ERROR:
					MessageBox.Show("Error: CRC Failed, file has been corrupted.  Contact Dalvitra Technical Support.");
					break;
				case DalvitraFlashDownloader.ERRORS.ERASE_ERROR:
					MessageBox.Show("Error: Unable to erase requested sectors.  Contact Dalvitra Technical Support.");
					break;
				case DalvitraFlashDownloader.ERRORS.FILE_ERROR:
				case DalvitraFlashDownloader.ERRORS.FORMAT_ERROR:
					MessageBox.Show("Error: Please check the file is an Dalvitra program file (*.bin).");
					break;

				case DalvitraFlashDownloader.ERRORS.INVALID_MAC: 
					MessageBox.Show("Error: Invalid MAC selected.");
					break;
				case DalvitraFlashDownloader.ERRORS.TIMEOUT:
					MessageBox.Show("Error: Download timed out.");
					break;
				case DalvitraFlashDownloader.ERRORS.WRITE_ERROR:
					MessageBox.Show("Error: Write failed.  Contact Dalvitra Technical Support.");
					break;
			}
			// BeginInvoke throws if the control has no window handle, so re-enabling is skipped
			// once the control is gone.
			if (IsHandleCreated && !IsDisposed && !Disposing) 
			{
				BeginInvoke(new EventHandler(reenableProgram));
			}
		}

		private void reenableProgram(object sender, EventArgs e)
		{
			btnCancel.Enabled = true;
			btnReprogram.Enabled = true;
		}

		/// <summary>
		/// The status update is queued to the UI thread rather than run here, because it touches
		/// controls.
		/// </summary>
		private void flashupdate_onStatusChange()
		{
			this.BeginInvoke(new DalvitraFlashDownloader.flashDelegate(this._onStatusChange));
		}

		/// <summary>
		/// The phases are tested in order: programmer download, then erase, then program download.
		/// The first phase that has not finished picks the message.
		/// </summary>
		private void _onStatusChange()
		{
			if (!flashupdate.FlashP_finished)
			{
				lblTxtStatus.Text = "Downloading programmer...  please wait";
			}
			else if (!flashupdate.Erase_finished)
			{
				lblTxtStatus.Text = "Erasing old program... please wait... may take several seconds";
			}
			else if (flashupdate.PercentComplete <= 99)
			{
				lblTxtStatus.Text = "Downloading new program... please wait...";
			}
			else
			{
				lblTxtStatus.Text = "Complete";
			}
			// PercentComplete must stay within 0 to 100, the progress bar's default range, or
			// setting Value throws.
			pbComplete.Value = flashupdate.PercentComplete ;
			lblComplete.Text = flashupdate.PercentComplete.ToString() + " %";
		}

		private void onMacChanged(object sender, System.EventArgs e)
		{
			if (!flashupdate.InProgress)
				flashupdate.MAC = txtMacAddress.Text;
		}

		private void onIPChanged(object sender, System.EventArgs e)
		{
			if (!flashupdate.InProgress)
				flashupdate.ip = txtIPAddress.Text;
		}

		/// <summary>
		/// The handler runs on every keystroke. Text that is not a number shows a message and
		/// leaves the downloader's previous port unchanged. The designer's placeholder text is set
		/// before this handler is wired, so it never reaches the parse.
		/// </summary>
		private void onSrcPortChange(object sender, System.EventArgs e)
		{
			if (!flashupdate.InProgress)
			{
				try
				{
					flashupdate.ServerPort = Int32.Parse(txtServerPort.Text);
				}
				catch (FormatException)
				{
					MessageBox.Show("Please enter only a valid number");
				}
			}
		}

		private void onDestPortChange(object sender, System.EventArgs e)
		{
			if (!flashupdate.InProgress)
			{
				try
				{
					flashupdate.DevicePort = Int32.Parse(txtDevPort.Text);
				}
				catch (FormatException)
				{
					MessageBox.Show("Please enter only a valid number");
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			flashupdate.cancelDownload();
		}

		public void Cancel()
		{
			flashupdate.cancelDownload();
		}

		public string deviceIP 
		{
			get { return txtIPAddress.Text; }
			set { txtIPAddress.Text = value; }
		}

		public string macAddress
		{
			get { return txtMacAddress.Text; }
			set { txtMacAddress.Text = value; }
		}

		/// <summary>
		/// Returns a fixed string whatever the combo box shows.
		/// </summary>
		public string DownloadInterface
		{
			get { return "Ethernet"; }
		}

		public string devicePort
		{
			get { return txtDevPort.Text; }
			set { txtDevPort.Text = value; }
		}

		public string serverPort
		{
			get { return txtServerPort.Text; }
			set { txtServerPort.Text = value; }
		}
		/// <summary>
		/// Goes straight to the downloader; txtServerMac is filled only once, in the constructor,
		/// and is not refreshed here.
		/// </summary>
		public byte[] serverMac
		{
			get { return flashupdate.ServerMac; }
			set { flashupdate.ServerMac = value; }
		}
		public bool deviceEnabled
		{
			set
			{
				txtDevPort.Enabled = value;
				txtIPAddress.Enabled = value;
				txtMacAddress.Enabled = value;
			}
		}

		public int devicefirmwareRev
		{
			set
			{
				// For example, a value of 25 shows as 25 / 10.0 + 1 = 3.5.
				txtDeviceFirmware.Text = ((value / 10.0) + 1).ToString();
			}
		}

		public DalvitraConstants.DEVICE_TYPE deviceType
		{
			set
			{
				this.txtDeviceModel.Text = modelNameFromDeviceType(value);
			}
		}

		public event EventHandler onClose = null;

		private void cmbInterface_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!flashupdate.InProgress)
			{
				switch (cmbInterface.SelectedIndex)
				{
					case 0:
						flashupdate.ServerType = DalvitraFlashDownloader.SERVER_TYPE._RS232;
						break;
					case 1:
						flashupdate.ServerType = DalvitraFlashDownloader.SERVER_TYPE._ETH;
						break;
					case 2:
						flashupdate.ServerType = DalvitraFlashDownloader.SERVER_TYPE._REMOTE;
						break;
				}
			}
		}
	}
}
