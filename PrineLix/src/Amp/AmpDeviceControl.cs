/*
 * Forms the amplifier device window, which shows an amp control surface tab and adds a Power On
 * Delay item to the base menu commands. The device setter moves the access-change subscription
 * from the old device to the new one and hands the device to the base class and the surface.
 * deviceAccess_AccessChange sets the delay item's enabled state from the device's access flags. It
 * switches to the UI thread when needed and reruns from OnHandleCreated to apply changes skipped
 * before the window had a handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;

namespace PrineLix.Amp
{
    public class AmpDeviceControl : PrineLix.DalvitraDeviceControl
    {

        /// <summary>
        /// Holds the current device, which is read and written through the device property.
        /// </summary>
        protected CalmeVan.Dalvitra_Devices.AmpDevice ky = null;
        protected AmpControlSurface ampControlSurface1;
        private frmAmpDelay frmDelay = null;
        private System.Windows.Forms.ToolStripMenuItem delay;
        public AmpDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService) : base(subPresetServer, bulkParameterService) { InitializeComponent(); }

        public AmpDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, AmpDevice ampDevice) : base(subPresetServer, bulkParameterService) { InitializeComponent(); device = ampDevice; }
        protected override void init()
        {
            base.init();
            // delay stays null until init has run, yet deviceAccess_AccessChange and
            // getMenuCommands both use it.
            delay = new System.Windows.Forms.ToolStripMenuItem("Power On Delay", null, this.onPowerOnDelayClick);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.ampControlSurface1 = new AmpControlSurface();
            
            this.tabProperties.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.tabDeviceControl.SuspendLayout();
            this.tabControlSurface.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabProperties
            //             
            this.tabProperties.Location = new System.Drawing.Point(4, 25);
            this.tabProperties.Size = new System.Drawing.Size(672, 497);
            // 
            // tabSecurity
            // 
            this.tabSecurity.Location = new System.Drawing.Point(4, 25);
            this.tabSecurity.Size = new System.Drawing.Size(672, 497);
            // 
            // DeviceProperties
            // 
            this.deviceProperties.Size = new System.Drawing.Size(672, 497);
            // 
            // AmpDeviceSecurity
            // 
            this.deviceSecurity.Size = new System.Drawing.Size(672, 497);
            // 
            // tabDeviceControl
            // 
            this.tabDeviceControl.Size = new System.Drawing.Size(384, 574);
            this.tabDeviceControl.SelectedIndexChanged += new System.EventHandler(this.tabDeviceControl_SelectedIndexChanged);
            // 
            // tabControlSurface
            // 
            this.tabControlSurface.AutoScroll = true;
            this.tabControlSurface.AutoScrollMargin = new System.Drawing.Size(50, 50);
            this.tabControlSurface.AutoScrollMinSize = new System.Drawing.Size(392, 520);
            this.tabControlSurface.Controls.Add(this.ampControlSurface1);
            this.tabControlSurface.Location = new System.Drawing.Point(4, 25);
            this.tabControlSurface.Size = new System.Drawing.Size(376, 545);
            // 
            // ampControlSurface1
            // 
            this.ampControlSurface1.Amp = null;
            this.ampControlSurface1.AutoScroll = true;
            this.ampControlSurface1.AutoScrollMinSize = new System.Drawing.Size(375, 570);
            this.ampControlSurface1.BackColor = System.Drawing.Color.White;
            this.ampControlSurface1.Clipboard = null;
            this.ampControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ampControlSurface1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ampControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.ampControlSurface1.Name = "ampControlSurface1";
            this.ampControlSurface1.Size = new System.Drawing.Size(442, 570);
            this.ampControlSurface1.TabIndex = 0;
            // 
            // AmpDeviceControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 598);
            this.Name = "AmpDeviceControl";
            this.tabProperties.ResumeLayout(false);
            this.tabSecurity.ResumeLayout(false);
            this.tabDeviceControl.ResumeLayout(false);
            this.tabControlSurface.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public new AmpDevice device
        {
            get { return ky; }
            set
            {
                // The lock serializes device swaps, so one unsubscribe and subscribe pair is not
                // interleaved with another assignment that also locks this instance.
                lock (this)
                {
                    //is there a device already?
                    if (ky != null)
                    {
                        //unsubscribe from Access events from the old device
                        this.ky.deviceAccess.AccessChange -= new delegateUIEvent(deviceAccess_AccessChange);
                    }

                    //save the new device reference
                    ky = value;
                    base.device = ky;
                    ampControlSurface1.Amp = ky;

                    // Access state is applied once before subscribing, and because the call is
                    // virtual, a derived override runs as well.
                    if (ky != null)
                    {
                        //initialize the control access
                        deviceAccess_AccessChange();
                        //subscribe to new device Access events 
                        this.ky.deviceAccess.AccessChange += new delegateUIEvent(deviceAccess_AccessChange);
                    }
                }
            }
        }
        public override List<System.Windows.Forms.ToolStripItem> getMenuCommands
        {
            get
            {
                List<System.Windows.Forms.ToolStripItem> items = base.getMenuCommands;
                if (items == null) items = new List<ToolStripItem>();
                // The same delay item instance is appended on every read.
                items.Add(delay);

                return items;
            }
        }
        private void onPowerOnDelayClick(object sender, System.EventArgs e)
        {
            // The window is built with the device current at creation and kept until disposed, so
            // a later device change reaches it only after it has been disposed.
            if (frmDelay == null) { frmDelay = new frmAmpDelay(ky); }
            if (frmDelay.IsDisposed || frmDelay.Disposing) { frmDelay = new frmAmpDelay(ky); }
            frmDelay.Show();
        }



        protected virtual void deviceAccess_AccessChange()
        {
            if (ky == null) return; 
            // Without a handle BeginInvoke would throw, so changes before the window exists are
            // skipped here and applied once the handle is created.
            if (!IsHandleCreated || IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(deviceAccess_AccessChange));
            }
            else
            {
                
                // For example, Connected with Audio_Parameter_Access enables the item and returns.
                // Connected without that access falls through and disables the item unless Offline
                // is set. Offline alone always enables it.
                if (ky.deviceAccess.Misconfigured || ky.deviceAccess.Connected)
                {
                    if (ky.deviceAccess.Audio_Parameter_Access) { delay.Enabled = true; return; }
                }
                if (ky.deviceAccess.Offline) delay.Enabled = true; else delay.Enabled = false;
               
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Applies any access state that was skipped while no handle existed.
            deviceAccess_AccessChange();
        }

        private void tabDeviceControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public override clipboard Clipboard
        {
            get
            {
                return _clipboard;
            }
            set
            {
                base.Clipboard = value;
                this.ampControlSurface1.Clipboard = _clipboard;
            }
        }

    }
}
