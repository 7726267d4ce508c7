/*
 * Extends the amplifier device window for a DSP-equipped amplifier, adding a DSP tab, a Meters tab
 * and a DSP Options menu. Assigning device hands the same object to the base class, the DSP
 * control surface and the meter control, then subscribes to the DSP's bypass and name events.
 * Those events can arrive off the UI thread, so they are queued with BeginInvoke and applied to
 * the six per-channel menu items in mc2. The menu is rebuilt on every read of getMenuCommands, and
 * deviceAccess_AccessChange then enables or disables the channel items from the device's access
 * rights. Selecting the Meters tab logs the meter control in, and selecting any other tab logs it
 * out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using PrineLix;
using PrineLix.Amp.DSP;

namespace PrineLix.Amp
{
    public class AmpDSPDeviceControl : AmpDeviceControl
    {
        /// <summary>
        /// After the device setter runs, this is the same object as the base class's ky, typed as
        /// AmpDSPDevice so DSP-specific members can be reached.
        /// </summary>
        protected AmpDSPDevice myDevice = null;
        /// <summary>
        /// Both windows are created on first use and reused until disposed, and they receive their
        /// device data only at creation.
        /// </summary>
        private PrineLix.AudioControls.frmSamplingFreq frmSamplingFreq = null;
        private AESControl frmAES = null;
        private readonly System.ComponentModel.Container components = null;
        /// <summary>
        /// mc1 and mc2 are replaced on every read of getMenuCommands. mc2 holds one item per DSP
        /// channel 0 to 5, and its slots stay null until the menu is first built, which is why
        /// every reader checks for null.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mc1 = null;
        private System.Windows.Forms.ToolStripMenuItem[] mc2 = new System.Windows.Forms.ToolStripMenuItem[6];

        public AmpDSPDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService) : base(subPresetServer, bulkParameterService) { InitializeComponent(); }

        public AmpDSPDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, AmpDSPDevice ampDevice) : base(subPresetServer, bulkParameterService) { 
            InitializeComponent();
            this.device = ampDevice;
            // Syncs the meter control's login state with the tab selected at construction, since
            // no SelectedIndexChanged event has fired yet.
            tabDeviceControl_SelectedIndexChanged(this, null);
        }

        public override void setMdiParent(Form _mdiParent)
        {
            this.MdiParent = _mdiParent;
            // Passes the same parent on to the DSP control surface.
            ampDSPControlSurface1.MDI_Parent = MdiParent;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                BackgroundImage = null;
                this.Clipboard = null; //allow clipboard subscribers a chance to disconnect
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private System.Windows.Forms.TabPage tabMeters;
        private AmpDSPMeterControl ampDSPMeterControl1;
        private System.Windows.Forms.TabPage tabDSP;
        private PrineLix.Amp.DSP.AmpDSPControlSurface ampDSPControlSurface1;

        #endregion

        /// <summary>
        /// This runs after the base constructor's own InitializeComponent, so the inherited tabs
        /// and ampControlSurface1 already exist. Here they are only resized before the DSP and
        /// Meters tabs are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMeters = new System.Windows.Forms.TabPage();
            this.ampDSPMeterControl1 = new AmpDSPMeterControl();
            this.tabDSP = new System.Windows.Forms.TabPage();
            this.ampDSPControlSurface1 = new PrineLix.Amp.DSP.AmpDSPControlSurface();
            this.tabProperties.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.tabDeviceControl.SuspendLayout();
            this.tabControlSurface.SuspendLayout();
            
            this.tabMeters.SuspendLayout();
            this.tabDSP.SuspendLayout();
            this.SuspendLayout();
            // 
            // ampControlSurface1
            // 
            this.ampControlSurface1.Size = new System.Drawing.Size(703, 570);
            // 
            // tabProperties
            // 
            this.tabProperties.Size = new System.Drawing.Size(376, 545);
            // 
            // tabSecurity
            // 
            this.tabSecurity.Size = new System.Drawing.Size(376, 545);
            // 
            // deviceProperties
            // 
            this.deviceProperties.Size = new System.Drawing.Size(550, 528);
            // 
            // deviceSecurity
            // 
            this.deviceSecurity.Size = new System.Drawing.Size(536, 528);
            // 
            // tabDeviceControl
            // 
            this.tabDeviceControl.Controls.Add(this.tabDSP);
            this.tabDeviceControl.Controls.Add(this.tabMeters);
            this.tabDeviceControl.Size = new System.Drawing.Size(728, 420);
            this.tabDeviceControl.SelectedIndexChanged += new System.EventHandler(this.tabDeviceControl_SelectedIndexChanged);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabMeters, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabDSP, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabSecurity, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabProperties, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabControlSurface, 0);
            // 
            // tabControlSurface
            // 
            this.tabControlSurface.Size = new System.Drawing.Size(720, 391);
            
            // 
            // tabMeters
            // 
            this.tabMeters.Controls.Add(this.ampDSPMeterControl1);
            this.tabMeters.Location = new System.Drawing.Point(4, 25);
            this.tabMeters.Name = "tabMeters";
            this.tabMeters.Size = new System.Drawing.Size(376, 545);
            this.tabMeters.TabIndex = 4;
            this.tabMeters.Text = "Meters";
            // 
            // ampDSPMeterControl1
            // 
            this.ampDSPMeterControl1.AutoScroll = true;
            this.ampDSPMeterControl1.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.ampDSPMeterControl1.device = null;
            this.ampDSPMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ampDSPMeterControl1.Location = new System.Drawing.Point(0, 0);
            this.ampDSPMeterControl1.Name = "ampDSPMeterControl1";
            this.ampDSPMeterControl1.Size = new System.Drawing.Size(376, 545);
            this.ampDSPMeterControl1.TabIndex = 0;
            // 
            // tabDSP
            // 
            this.tabDSP.Controls.Add(this.ampDSPControlSurface1);
            this.tabDSP.Location = new System.Drawing.Point(4, 25);
            this.tabDSP.Name = "tabDSP";
            this.tabDSP.Size = new System.Drawing.Size(376, 545);
            this.tabDSP.TabIndex = 5;
            this.tabDSP.Text = "DSP";
            // 
            // ampDSPControlSurface1
            // 
            this.ampDSPControlSurface1.amp = null;
            this.ampDSPControlSurface1.AutoScroll = true;
            this.ampDSPControlSurface1.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.ampDSPControlSurface1.AutoScrollMinSize = new System.Drawing.Size(880, 250);
            this.ampDSPControlSurface1.BackColor = System.Drawing.SystemColors.Control;
            this.ampDSPControlSurface1.Clipboard = null;
            this.ampDSPControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ampDSPControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.ampDSPControlSurface1.MDI_Parent = null;
            this.ampDSPControlSurface1.Name = "ampDSPControlSurface1";
            this.ampDSPControlSurface1.Size = new System.Drawing.Size(376, 545);
            this.ampDSPControlSurface1.TabIndex = 0;
            this.ampDSPControlSurface1.onControlSurfaceSwitch += new CalmeVan.Delegates.delegateUIEvent(this.ampDSPControlSurface1_onControlSurfaceSwitch);
            // 
            // AmpDSPDeviceControl
            // 
            this.ClientSize = new System.Drawing.Size(728, 444);
            this.MaximizeBox = true;
            this.Name = "AmpDSPDeviceControl";
            this.tabProperties.ResumeLayout(false);
            this.tabSecurity.ResumeLayout(false);
            this.tabDeviceControl.ResumeLayout(false);
            this.tabControlSurface.ResumeLayout(false);
            
            this.tabMeters.ResumeLayout(false);
            this.tabDSP.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public new AmpDSPDevice device
        {
            get { return myDevice; }
            set
            {
                // myDevice is stored before base.device is assigned because the base setter calls
                // the virtual deviceAccess_AccessChange, and the override here reads myDevice.
                myDevice = value;
                base.device = myDevice;
                ampDSPControlSurface1.amp = myDevice;
                ampDSPMeterControl1.device = myDevice;
                // Only the new device's DSP events are subscribed, and the casts require its DSP
                // to be a DalvitraDSP.
                if (myDevice != null)
                {
                    ((DalvitraDSP)this.device.DSP).onChannelDSPBypassChange += new delegateChanUIEvent(DSP_onChannelDSPBypassChange);
                    ((DalvitraDSP)this.device.DSP).onNameChange += new delegateUIEvent(DSP_onNameChange);
                }
                
            }
        }
        public override List<ToolStripItem> getMenuCommands
        {
            get
            {
                List<ToolStripItem> items = base.getMenuCommands;
                if (items == null) items = new List<ToolStripItem>();

                System.Windows.Forms.ToolStripMenuItem dsp = new System.Windows.Forms.ToolStripMenuItem("DSP Options");
                dsp.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem("DVCA Control", null, this.onDVCAClick));
                dsp.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem("Sample Rate and Source Selection", null, this.onSamplingFreqClick));
                dsp.DropDownItems.Add(new System.Windows.Forms.ToolStripMenuItem("AES/EBU Input Status", null, this.onAESClick));

                // Builds six channel items, one per mc2 slot, each labelled with the DSP channel
                // name and checked when that channel is not bypassed. device must be set before
                // this getter runs because device.DSP is dereferenced.
                mc1 = new System.Windows.Forms.ToolStripMenuItem("Enable/Disable DSP Processing Channel");
                mc2[0] = new System.Windows.Forms.ToolStripMenuItem(device.DSP.getChannelName(0), null, this.onDSPBypass0Click); mc2[0].Checked = !device.DSP.getChannelDSPBypass(0);
                mc1.DropDownItems.Add(mc2[0]);
                mc2[1] = new System.Windows.Forms.ToolStripMenuItem(device.DSP.getChannelName(1), null, this.onDSPBypass1Click); mc2[1].Checked = !device.DSP.getChannelDSPBypass(1);
                mc1.DropDownItems.Add(mc2[1]);
                mc2[2] = new System.Windows.Forms.ToolStripMenuItem(device.DSP.getChannelName(2), null, this.onDSPBypass2Click); mc2[2].Checked = !device.DSP.getChannelDSPBypass(2);
                mc1.DropDownItems.Add(mc2[2]);
                mc2[3] = new System.Windows.Forms.ToolStripMenuItem(device.DSP.getChannelName(3), null, this.onDSPBypass3Click); mc2[3].Checked = !device.DSP.getChannelDSPBypass(3);
                mc1.DropDownItems.Add(mc2[3]);
                mc2[4] = new System.Windows.Forms.ToolStripMenuItem(device.DSP.getChannelName(4), null, this.onDSPBypass4Click); mc2[4].Checked = !device.DSP.getChannelDSPBypass(4);
                mc1.DropDownItems.Add(mc2[4]);
                mc2[5] = new System.Windows.Forms.ToolStripMenuItem(device.DSP.getChannelName(5), null, this.onDSPBypass5Click); mc2[5].Checked = !device.DSP.getChannelDSPBypass(5);
                mc1.DropDownItems.Add(mc2[5]);
                dsp.DropDownItems.Add(mc1);

                items.Add(dsp);
                // Applies the current access rights to the newly created channel items, which
                // start out enabled.
                deviceAccess_AccessChange();
                return items;
            }
        }



        protected virtual void onSamplingFreqClick(object sender, EventArgs e)
        {
            // A new window is made only when none exists or the old one has been disposed;
            // otherwise the existing window is shown and brought forward.
            if (frmSamplingFreq == null || frmSamplingFreq.IsDisposed || frmSamplingFreq.Disposing)
            {
                frmSamplingFreq = new PrineLix.AudioControls.frmSamplingFreq();
                frmSamplingFreq.device = this.device;
            }
            frmSamplingFreq.Show(); frmSamplingFreq.BringToFront();
        }
        protected virtual void onDVCAClick(object sender, EventArgs e)
        {
            if (device != null)
            {
                // The window is stored on device.VCAS rather than on this control, so each device
                // has a single shared VCA window, and the two checks replace it when it is absent
                // or disposed.
                if (device.VCAS.ControlWindow == null)
                {
                    device.VCAS.ControlWindow = new PrineLix.AudioControls.frmVCAControls();
                }
                if (device.VCAS.ControlWindow.IsDisposed || device.VCAS.ControlWindow.Disposing)
                {
                    device.VCAS.ControlWindow = new PrineLix.AudioControls.frmVCAControls();
                }
                ((PrineLix.AudioControls.frmVCAControls)device.VCAS.ControlWindow).VCALevels = device.VCAS;
                ((PrineLix.AudioControls.frmVCAControls)device.VCAS.ControlWindow).LinkManager = device.linkManager;
                ((PrineLix.AudioControls.frmVCAControls)device.VCAS.ControlWindow).Access = device.deviceAccess;
                // The three assignments above run on every click, so a reused window points at the
                // device's current VCA levels, link manager and access before it is shown.
                device.VCAS.ControlWindow.Show(); device.VCAS.ControlWindow.BringToFront();
            }
        }
        protected virtual void onAESClick(object sender, System.EventArgs e)
        {
            if (frmAES == null || frmAES.IsDisposed || frmAES.Disposing)
            {
                frmAES = new AESControl();
                frmAES.AESInput = this.device.AES_Input;
            }
            frmAES.Show(); frmAES.BringToFront();

        }

        protected virtual void onDSPBypassClick(int chan)
        {
            // Toggles the channel by reading its bypass flag and writing the inverse. The menu
            // check mark is not changed here; DSP_onChannelDSPBypassChangeGUI updates it.
            device.DSP.setChannelDSPBypass(chan, !device.DSP.getChannelDSPBypass(chan));
        }
        private void onDSPBypass0Click(object sender, EventArgs e)
        {
            onDSPBypassClick(0);
        }
        private void onDSPBypass1Click(object sender, EventArgs e)
        {
            onDSPBypassClick(1);
        }
        private void onDSPBypass2Click(object sender, EventArgs e)
        {
            onDSPBypassClick(2);
        }
        private void onDSPBypass3Click(object sender, EventArgs e)
        {
            onDSPBypassClick(3);
        }
        private void onDSPBypass4Click(object sender, EventArgs e)
        {
            onDSPBypassClick(4);
        }
        private void onDSPBypass5Click(object sender, EventArgs e)
        {
            onDSPBypassClick(5);
        }
 
        protected override void deviceAccess_AccessChange()
        {            
            // The base call updates the Power On Delay item first, and the channel items are
            // handled after it.
            base.deviceAccess_AccessChange();
            if (myDevice == null) return;

            // Either audio-only or full access enables every channel item that has been built, and
            // any other access disables them.
            if (myDevice.deviceAccess.Audio_Only_Access || myDevice.deviceAccess.Full_Access)
            {
                for (int i = 0; i < mc2.Length; i++)
                {
                    if (mc2[i] != null)
                    {
                        mc2[i].Enabled = true;
                    }
                }
            }
            else
            {
                for (int i = 0; i < mc2.Length; i++)
                {
                    if (mc2[i] != null)
                    {
                        mc2[i].Enabled = false;
                    }
                }
            }

        }
       public override clipboard Clipboard
        {
            get
            {
                return _clipboard;
            }
            set
            {
                // The inherited amp surface, through the base setter, and the DSP surface both
                // receive the same clipboard.
                base.Clipboard = value;
                ampDSPControlSurface1.Clipboard = value;
            }
        }
        private void DSP_onChannelDSPBypassChange(int chan)
        {
            // This handler may be called off the UI thread, and BeginInvoke needs a window handle,
            // so events raised before the handle exists or during disposal are dropped.
            if (this.IsHandleCreated == true && this.IsDisposed == false && this.Disposing == false)
            {
                this.BeginInvoke(new delegateChanUIEvent(DSP_onChannelDSPBypassChangeGUI), new object[] { chan });
            }
        }
        private void DSP_onChannelDSPBypassChangeGUI(int chan)
        {           
            // Checked shows the enabled state, which is the inverse of bypass, so a bypassed
            // channel gets an unchecked item.
            if (device?.DSP != null && mc2[chan] != null)
            {
                mc2[chan].Checked = !device.DSP.getChannelDSPBypass(chan);
            }
        }

        private void DSP_onNameChangeGUI()
        {
            if (device?.DSP != null)
            {
                // Renames each built menu item to its channel's current name, counting up to
                // device.DSP.Channels.
                for (int x = 0; x < device.DSP.Channels; x++)
                {
                    if (mc2[x] != null) mc2[x].Text = device.DSP.getChannelName(x);
                }
            }
        }
        private void DSP_onNameChange()
        {
            if (this.IsHandleCreated == true && this.IsDisposed == false && this.Disposing == false)
            {
                this.BeginInvoke(new delegateUIEvent(DSP_onNameChangeGUI));
            }
        }

        private void ampDSPControlSurface1_onControlSurfaceSwitch()
        {
            // Lets the DSP surface switch the view back to the inherited amp control surface tab.
            this.tabDeviceControl.SelectedTab = this.tabControlSurface;
        }
        private void tabDeviceControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each SetChildIndex call in InitializeComponent moves a tab to the front, leaving the
            // order control surface 0, properties 1, security 2, DSP 3, meters 4. Index 4 is
            // therefore the Meters tab, and any other selection logs the meter control out.
            if (tabDeviceControl.SelectedIndex == 4)
            {
                ampDSPMeterControl1.login();
            }
            else
            {
                ampDSPMeterControl1.logout();
            }
        }      


    }
}
