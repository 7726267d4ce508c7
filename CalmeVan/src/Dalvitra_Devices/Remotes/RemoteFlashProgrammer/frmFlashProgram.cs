/*
 * A fixed dialog that hosts one flash programmer control filling its client area. The form's
 * properties pass the device, MAC address, firmware revision, ID, type and update delegate
 * straight through to that control, keeping no copies of their own. The control's onClose event
 * closes the form, and closing the form by any route calls the control's Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices.Remotes.RemoteFlashProgrammer
{
    public class frmFlashProgram : System.Windows.Forms.Form
    {
		private RemoteflashProgrammerCtrl flashProgrammerCtrl1;
		private readonly System.ComponentModel.Container components;

        public frmFlashProgram()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            flashProgrammerCtrl1.onClose +=new EventHandler(flashProgrammerCtrl1_onClose);

            Closing += new System.ComponentModel.CancelEventHandler(frmFlashProgram_Closing);
        }
      
        /// <summary>
        /// Brings the dialog to the front when it first loads, so it shows above other windows.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BringToFront();
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                components?.Dispose();
            }
            base.Dispose( disposing );
        }

        public string deviceMac{
            get{
                return this.flashProgrammerCtrl1.macAddress;
            }
            set{
                this.flashProgrammerCtrl1.macAddress = value;
            }
        }

        public bool deviceEnabled{
          set{
              this.flashProgrammerCtrl1.deviceEnabled = value;
          } 
        }

        public int deviceFirmwareRev{
            set{
                this.flashProgrammerCtrl1.devicefirmwareRev = value;
            }
        }

        public int wr5ID{
            set{
                this.flashProgrammerCtrl1.wr5ID = value;
            }
        }
        public GalraZo.DalvitraConstants.DEVICE_TYPE deviceType{
            set{
                this.flashProgrammerCtrl1.deviceType = value;
            }
        }

    #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.flashProgrammerCtrl1 = new RemoteflashProgrammerCtrl();
            this.SuspendLayout();
            // 
            // flashProgrammerCtrl1
            // 
            this.flashProgrammerCtrl1.device = null;
            this.flashProgrammerCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashProgrammerCtrl1.Location = new System.Drawing.Point(0, 0);
            this.flashProgrammerCtrl1.macAddress = "00-14-AA-00-00-10";
            this.flashProgrammerCtrl1.Name = "flashProgrammerCtrl1";
            this.flashProgrammerCtrl1.Size = new System.Drawing.Size(400, 350);
            this.flashProgrammerCtrl1.TabIndex = 0;
            // 
            // frmFlashProgram
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(400, 350);
            this.Controls.Add(this.flashProgrammerCtrl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmFlashProgram";
            this.Text = "Flash Programmer";
            this.ResumeLayout(false);

        }
    #endregion

        /// <summary>
        /// Invoke runs the close on the thread that owns the form's handle, whichever thread raised
        /// the event. The handle and disposal checks keep Invoke from being called on a form
        /// without a live handle.
        /// </summary>
        private void flashProgrammerCtrl1_onClose(object sender, EventArgs e)
        {
            if ((this.IsHandleCreated == true) && (this.IsDisposed == false))
            {
                this.Invoke(new EventHandler(onClose));
            }
        }
        private void onClose(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every close, including one started by the control's own onClose, so Cancel is
        /// called in that case too.
        /// </summary>
        private void frmFlashProgram_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            flashProgrammerCtrl1.Cancel();
        }

        /// <summary>
        /// The device reference lives only on the control, so reading it returns whatever the
        /// control currently holds.
        /// </summary>
        public DalvitraDevice dev {
            set {
                this.flashProgrammerCtrl1.device = value;
            }
            get {
                return this.flashProgrammerCtrl1.device;
            }
        }
        public Delegates.deviceUpdate sendUpdate {
            set {
                this.flashProgrammerCtrl1.sendUpdate = value;
            }
        }
		
    }
}
