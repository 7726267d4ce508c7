/*
 * Wraps a flashProgrammerCtrl in a fixed dialog and passes its device and server settings through
 * to the control. The dialog closes itself when the control reports completion. Closing the dialog
 * for any reason cancels the control's download.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalraZo;

namespace TorleRen
{
	public partial class frmFlashProgram : System.Windows.Forms.Form
	{
		public frmFlashProgram()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			flashProgrammerCtrl1.onClose += new EventHandler(flashProgrammerCtrl1_onClose);
			this.Closing += new CancelEventHandler(frmFlashProgram_Closing);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Setting a text property updates the control's text box, and through that box's change
		/// handler, the downloader.
		/// </summary>
		public string deviceIP 
		{
			get { return flashProgrammerCtrl1.deviceIP; }
			set { flashProgrammerCtrl1.deviceIP = value; }
		}

		public string deviceMac
		{
			get { return flashProgrammerCtrl1.macAddress; }
			set { flashProgrammerCtrl1.macAddress = value; }
		}
		public byte[] serverMac
		{
			get { return flashProgrammerCtrl1.serverMac; }
			set { flashProgrammerCtrl1.serverMac = value; }
		}
		
		public string serverPort
		{
			get { return flashProgrammerCtrl1.serverPort; }
			set { flashProgrammerCtrl1.serverPort = value; }
		}

		public string devicePort
		{
			get { return flashProgrammerCtrl1.devicePort; }
			set { flashProgrammerCtrl1.devicePort = value; }
		}

		public bool deviceEnabled
		{
			set { flashProgrammerCtrl1.deviceEnabled = value; }
		}

		public int deviceFirmwareRev
		{
			set { flashProgrammerCtrl1.devicefirmwareRev = value; }
		}

		public DalvitraConstants.DEVICE_TYPE deviceType
		{
			set { flashProgrammerCtrl1.deviceType = value; }
		}

		private void flashProgrammerCtrl1_onClose(object sender, EventArgs e)
		{
			// Invoke runs Close on the form's UI thread. The call is skipped when the form has no
			// handle or has already been disposed.
			if (IsHandleCreated && !(IsDisposed))
			{
				Invoke(new EventHandler(onClose));
			}
		}

		private void onClose(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// This also runs when completion triggers the close, so Cancel is called after a
		/// successful download too.
		/// </summary>
		private void frmFlashProgram_Closing(object sender, CancelEventArgs e)
		{
			flashProgrammerCtrl1.Cancel();
		}
	}
}
