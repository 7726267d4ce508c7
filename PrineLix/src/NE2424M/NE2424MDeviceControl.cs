/*
 * Implements the NE2424M device window: a tabbed control that shows the meters, meter dynamics,
 * control surface and logic-output pages, plus device-specific menu commands. Assigning the device
 * property detaches the old device's events, passes the new device to the base class and every
 * child control, refreshes the UI at once and subscribes to the new device's access-change and
 * installed-options events. Both event handlers return early until a window handle exists and post
 * themselves back onto the UI thread when raised elsewhere. getMenuCommands creates fresh menu
 * items on every call and then runs both handlers so the new items start out showing the device's
 * current state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.NE2424M;

namespace PrineLix.NE2424M
{

    public class NE2424MDeviceControl : DalvitraDeviceControl
    {

        /// <summary>
        /// Serialises device assignments so an unsubscribe, swap and resubscribe from one caller
        /// cannot interleave with another's.
        /// </summary>
        private readonly object lockObject = new object();

        protected NE2424MDevice myDevice;

        /// <summary>
        /// Slots 0-3 are the input cards 5-8, 9-12, 13-16 and 17-20. They stay null until
        /// getMenuCommands first runs, which is why every reader checks for null.
        /// </summary>
        private readonly ToolStripMenuItem[] mcInputsInstalled = new ToolStripMenuItem[4];
        /// <summary>
        /// Slots 0-3 are the output cards 5-8 through 17-20, and slot 4 is the logic-output card.
        /// </summary>
        private readonly ToolStripMenuItem[] mcOutputsInstalled = new ToolStripMenuItem[5];

        /// <summary>
        /// These dialogs are kept for reuse and recreated once closed, which disposes them.
        /// </summary>
        private frmPresetSwitch presetForm;
        private frmUnmuteDelay unmuteForm;

        private readonly System.ComponentModel.Container components;

        /// <summary>
        /// Leaves the device null so it can be assigned later through the device property, and adds
        /// a plain text entry to the base menu mnuDev.
        /// </summary>
        public NE2424MDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService) : base(subPresetServer, bulkParameterService)
        {
            InitializeComponent();
            this.mnuDev.Items.Add("Preset Switch Settings");
        }
        public NE2424MDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, NE2424MDevice RMDevice) : base(subPresetServer, bulkParameterService)
        {
            InitializeComponent();
            // Goes through the property rather than the field so the child controls receive the
            // device and the event handlers get attached.
            device = RMDevice;
        }
        /// <summary>
        /// Fires when the control's handle is created.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Refreshes done by the device setter before the handle existed were skipped by their
            // IsHandleCreated guard. The handle exists inside OnHandleCreated, so these calls now
            // take effect.
            myDevice_onInstalledOptionsChange();

            base.OnHandleCreated(e);
            deviceAccess_AccessChange();
        }
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs the device setter with null, which unhooks both handlers from the device
                // and clears the device on the base class and every child control.
                device = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private TabPage tabMeters;
        private NE2424MMeterControl nE2424MMeterControl1;
        private TabPage tabMeterDyn;
        private NE2424MDynMeterControl nE2424MDynMeterControl1;
        private NE2424MControlSurface nE2424MControlSurface1;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabMeters = new TabPage();
            this.nE2424MMeterControl1 = new NE2424MMeterControl();
            this.tabMeterDyn = new TabPage();
            this.nE2424MDynMeterControl1 = new NE2424MDynMeterControl();
            this.nE2424MControlSurface1 = new NE2424MControlSurface();
            this.tabLogicOut = new TabPage();
            this.nE2424MOutputControlSurface1 = new NE2424MOutputControlSurface();
            this.tabProperties.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.tabDeviceControl.SuspendLayout();
            this.tabControlSurface.SuspendLayout();
            this.tabMeters.SuspendLayout();
            this.tabMeterDyn.SuspendLayout();
            this.tabLogicOut.SuspendLayout();
            this.SuspendLayout();
            //
            // tabProperties
            //
            tabProperties.Location = new System.Drawing.Point(4, 25);
            tabProperties.Size = new System.Drawing.Size(986, 691);
            tabProperties.UseVisualStyleBackColor = true;
            //
            // tabSecurity
            //
            tabSecurity.Location = new System.Drawing.Point(4, 25);
            tabSecurity.Size = new System.Drawing.Size(986, 691);
            tabSecurity.UseVisualStyleBackColor = true;
            //
            // deviceProperties
            //
            deviceProperties.Size = new System.Drawing.Size(986, 691);
            //
            // deviceSecurity
            //
            deviceSecurity.Size = new System.Drawing.Size(986, 691);
            // 
            // tabDeviceControl
            // 
            this.tabDeviceControl.Controls.Add(this.tabMeters);
            this.tabDeviceControl.Controls.Add(this.tabMeterDyn);
            this.tabDeviceControl.Controls.Add(this.tabLogicOut);
            this.tabDeviceControl.Size = new System.Drawing.Size(994, 720);
            this.tabDeviceControl.SelectedIndexChanged += new System.EventHandler(this.tabDeviceControl_SelectedIndexChanged);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabLogicOut, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabMeterDyn, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabMeters, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabProperties, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabSecurity, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabControlSurface, 0);

            //
            // tabControlSurface
            //
            tabControlSurface.Controls.Add(nE2424MControlSurface1);
            tabControlSurface.Location = new System.Drawing.Point(4, 25);
            tabControlSurface.Size = new System.Drawing.Size(986, 691);
            tabControlSurface.UseVisualStyleBackColor = true;

            // 
            // tabMeters
            // 
            this.tabMeters.Controls.Add(this.nE2424MMeterControl1);
            this.tabMeters.Location = new System.Drawing.Point(4, 25);
            this.tabMeters.Name = "tabMeters";
            this.tabMeters.Size = new System.Drawing.Size(986, 691);
            this.tabMeters.TabIndex = 8;
            this.tabMeters.Text = "Meters";
            this.tabMeters.UseVisualStyleBackColor = true;
            // 
            // nE2424MMeterControl1
            // 
            this.nE2424MMeterControl1.Device = null;
            this.nE2424MMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nE2424MMeterControl1.Location = new System.Drawing.Point(0, 0);
            this.nE2424MMeterControl1.Name = "nE2424MMeterControl1";
            this.nE2424MMeterControl1.Size = new System.Drawing.Size(986, 691);
            this.nE2424MMeterControl1.TabIndex = 0;
            // 
            // tabMeterDyn
            // 
            this.tabMeterDyn.Controls.Add(this.nE2424MDynMeterControl1);
            this.tabMeterDyn.Location = new System.Drawing.Point(4, 25);
            this.tabMeterDyn.Name = "tabMeterDyn";
            this.tabMeterDyn.Padding = new System.Windows.Forms.Padding(3);
            this.tabMeterDyn.Size = new System.Drawing.Size(986, 691);
            this.tabMeterDyn.TabIndex = 10;
            this.tabMeterDyn.Text = "Meter Dynamics";
            this.tabMeterDyn.UseVisualStyleBackColor = true;
            // 
            // nE2424MDynMeterControl1
            // 
            this.nE2424MDynMeterControl1.Device = null;
            this.nE2424MDynMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nE2424MDynMeterControl1.Location = new System.Drawing.Point(3, 3);
            this.nE2424MDynMeterControl1.Name = "nE2424MDynMeterControl1";
            this.nE2424MDynMeterControl1.Size = new System.Drawing.Size(980, 685);
            this.nE2424MDynMeterControl1.TabIndex = 0;
            // 
            // nE2424MControlSurface1
            // 
            this.nE2424MControlSurface1.AutoScroll = true;
            this.nE2424MControlSurface1.AutoScrollMinSize = new System.Drawing.Size(929, 743);
            this.nE2424MControlSurface1.BackColor = System.Drawing.SystemColors.Control;
            this.nE2424MControlSurface1.Clipboard = null;
            this.nE2424MControlSurface1.device = null;
            this.nE2424MControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nE2424MControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.nE2424MControlSurface1.MDI_Parent = null;
            this.nE2424MControlSurface1.Name = "nE2424MControlSurface1";
            this.nE2424MControlSurface1.Size = new System.Drawing.Size(986, 691);
            this.nE2424MControlSurface1.TabIndex = 0;
            // 
            // tabLogicOut
            // 
            this.tabLogicOut.Controls.Add(this.nE2424MOutputControlSurface1);
            this.tabLogicOut.Location = new System.Drawing.Point(4, 25);
            this.tabLogicOut.Name = "tabLogicOut";
            this.tabLogicOut.Size = new System.Drawing.Size(986, 691);
            this.tabLogicOut.TabIndex = 11;
            this.tabLogicOut.Text = "Logic Output";
            this.tabLogicOut.UseVisualStyleBackColor = true;
            // 
            // nE2424MOutputControlSurface1
            // 
            this.nE2424MOutputControlSurface1.device = null;
            this.nE2424MOutputControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nE2424MOutputControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.nE2424MOutputControlSurface1.Name = "nE2424MOutputControlSurface1";
            this.nE2424MOutputControlSurface1.Size = new System.Drawing.Size(986, 691);
            this.nE2424MOutputControlSurface1.TabIndex = 0;
            // 
            // NE2424MDeviceControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(994, 744);
            this.Name = "NE2424MDeviceControl";

            tabProperties.ResumeLayout(false);
            tabSecurity.ResumeLayout(false);
            tabDeviceControl.ResumeLayout(false);
            tabControlSurface.ResumeLayout(false);
            tabMeters.ResumeLayout(false);
            tabMeterDyn.ResumeLayout(false);
            tabLogicOut.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        #region Delegates
        /// <summary>
        /// Exposes the NE2424M device; reading it returns the same object the child controls were
        /// given.
        /// </summary>
        public NE2424MDevice device
        {
            get => myDevice;
            set
            {
                lock (lockObject)
                {
                    if (myDevice != null)
                    {
                        // The old device is unhooked first, so its later events no longer reach
                        // this control or touch controls bound to the new device.
                        myDevice.deviceAccess.AccessChange -= deviceAccess_AccessChange;
                        myDevice.onInstalledOptionsChange -= myDevice_onInstalledOptionsChange;

                    }
                    myDevice = value;
                    base.device = myDevice;
                    nE2424MControlSurface1.device = myDevice;
                    nE2424MDynMeterControl1.Device = myDevice;
                    nE2424MMeterControl1.Device = myDevice;
                    nE2424MOutputControlSurface1.device = myDevice;
                    if (myDevice != null)
                    {
                        // Brings the UI up to date before subscribing; both calls return early if
                        // the handle does not exist yet.
                        deviceAccess_AccessChange();
                        myDevice_onInstalledOptionsChange();
                        myDevice.deviceAccess.AccessChange += deviceAccess_AccessChange;
                        myDevice.onInstalledOptionsChange += myDevice_onInstalledOptionsChange;
                    }
                }

            }

        }
        /// <summary>
        /// Syncs the expansion-slot check marks and the Logic Output tab with the device's
        /// installed-option flags. For example, when LogicOutInstalled turns false, slot 4 is
        /// unchecked and tabLogicOut is removed from the tab control.
        /// </summary>
        void myDevice_onInstalledOptionsChange()
        {
            if (!IsHandleCreated || myDevice == null || IsDisposed)
            {
                Debug.WriteLine("myDevice_onInstalledOptionsChange " + String.Format("{0:0000}", Environment.TickCount) + " skipped " + (myDevice == null));
                return;
            }
            Debug.WriteLine("myDevice_onInstalledOptionsChange " + String.Format("{0:0000}", Environment.TickCount) + " ");
            // BeginInvoke queues the same method on the UI thread and returns without waiting, and
            // the queued call repeats the guards above.
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onInstalledOptionsChange));
                return;
            }
            if (mcInputsInstalled[0] != null)
                mcInputsInstalled[0].Checked = myDevice.inputs5_8installed;
            if (mcInputsInstalled[1] != null)
                mcInputsInstalled[1].Checked = myDevice.inputs9_12installed;
            if (mcInputsInstalled[2] != null)
                mcInputsInstalled[2].Checked = myDevice.inputs13_16installed;
            if (mcInputsInstalled[3] != null)
                mcInputsInstalled[3].Checked = myDevice.inputs17_20installed;
            if (mcOutputsInstalled[0] != null)
                mcOutputsInstalled[0].Checked = myDevice.outputs5_8installed;
            if (mcOutputsInstalled[1] != null)
                mcOutputsInstalled[1].Checked = myDevice.outputs9_12installed;
            if (mcOutputsInstalled[2] != null)
                mcOutputsInstalled[2].Checked = myDevice.outputs13_16installed;
            if (mcOutputsInstalled[3] != null)
                mcOutputsInstalled[3].Checked = myDevice.outputs17_20installed;
            if (mcOutputsInstalled[4] != null)
                mcOutputsInstalled[4].Checked = myDevice.LogicOutInstalled;
            // The Contains checks keep the page from being added twice or removed when absent, so
            // repeated calls are harmless.
            if (myDevice.LogicOutInstalled)
            {
                if (!tabDeviceControl.TabPages.Contains(tabLogicOut))
                {
                    tabDeviceControl.TabPages.Add(tabLogicOut);
                }
            }
            else if (tabDeviceControl.TabPages.Contains(tabLogicOut))
                tabDeviceControl.TabPages.Remove(tabLogicOut);

        }
        private ToolStripMenuItem mcInstalledOptions;
        /// <summary>
        /// Each call creates new item objects and overwrites the arrays and fields, so later
        /// handler and click code always works on the most recently returned items.
        /// </summary>
        public override List<ToolStripItem> getMenuCommands
        {
            get
            {
                // A null list from the base class is replaced with an empty one, so the device
                // items are still returned.
                List<ToolStripItem> items = base.getMenuCommands ?? new List<ToolStripItem>();

                mcInstalledOptions = new ToolStripMenuItem("Expansion Slots");
                mcInputsInstalled[0] = new ToolStripMenuItem("Inputs 5-8", null, onIn5_8Click);
                mcInputsInstalled[1] = new ToolStripMenuItem("Inputs 9-12", null, onIn9_12Click);
                mcInputsInstalled[2] = new ToolStripMenuItem("Inputs 13-16", null, onIn13_16Click);
                mcInputsInstalled[3] = new ToolStripMenuItem("Inputs 17-20", null, onIn17_20Click);
                mcOutputsInstalled[0] = new ToolStripMenuItem("Outputs 5-8", null, onOut5_8Click);
                mcOutputsInstalled[1] = new ToolStripMenuItem("Outputs 9-12", null, onOut9_12Click);
                mcOutputsInstalled[2] = new ToolStripMenuItem("Outputs 13-16", null, onOut13_16Click);
                mcOutputsInstalled[3] = new ToolStripMenuItem("Outputs 17-20", null, onOut17_20Click);
                mcOutputsInstalled[4] = new ToolStripMenuItem("Logic Outputs 1-8", null, onLogicOut_click);

                mcInstalledOptions.DropDownItems.AddRange(mcInputsInstalled);
                mcInstalledOptions.DropDownItems.Add(new ToolStripSeparator());
                mcInstalledOptions.DropDownItems.AddRange(mcOutputsInstalled);
                items.Add(mcInstalledOptions);

                mcPresetSwitch = new ToolStripMenuItem("Preset Switch Settings", null, onPresetSwitchClick);
                mcMuteDelay = new ToolStripMenuItem("Turn On Unmute Delay", null, onunmuteClick);
                items.Add(mcPresetSwitch);
                items.Add(mcMuteDelay);

                mnuWR5Opt = new ToolStripMenuItem("WR5 Options");
                mnuWR5Cksum = new ToolStripMenuItem("WR5 Messages Require Checksum", null, onWR5CksumClick);
                // Starts unchecked when no device is assigned.
                mnuWR5Cksum.Checked = device != null && device.WR5RequireChecksum;
                mnuWR5Opt.DropDownItems.Add(mnuWR5Cksum);
                items.Add(mnuWR5Opt);

                // Sets the visibility and check marks of the items just built; if the handle does
                // not exist yet, both calls return early.
                deviceAccess_AccessChange();
                myDevice_onInstalledOptionsChange();
                return items;

            }


        }

        private ToolStripMenuItem mnuWR5Opt;
        private ToolStripMenuItem mnuWR5Cksum;
        /// <summary>
        /// Writes the opposite of the current check to the device, then reads the device value
        /// back, so the check mark shows what the device actually holds after the write.
        /// </summary>
        private void onWR5CksumClick(object sender, EventArgs e)
        {
            if (device != null)
            {
                device.WR5RequireChecksum = !mnuWR5Cksum.Checked;
                mnuWR5Cksum.Checked = device.WR5RequireChecksum;
            }
        }
        /// <summary>
        /// Asks the device to flip the flag without touching the check mark here; the mark changes
        /// only when myDevice_onInstalledOptionsChange runs. The same applies to the other slot
        /// handlers below.
        /// </summary>
        private void onIn5_8Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.inputs5_8installed = !mcInputsInstalled[0].Checked;
        }
        private void onIn9_12Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.inputs9_12installed = !mcInputsInstalled[1].Checked;
        }
        private void onIn13_16Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.inputs13_16installed = !mcInputsInstalled[2].Checked;
        }
        private void onIn17_20Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.inputs17_20installed = !mcInputsInstalled[3].Checked;
        }
        private void onOut5_8Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.outputs5_8installed = !mcOutputsInstalled[0].Checked;
        }
        private void onOut9_12Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.outputs9_12installed = !mcOutputsInstalled[1].Checked;
        }
        private void onOut13_16Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.outputs13_16installed = !mcOutputsInstalled[2].Checked;
        }
        private void onOut17_20Click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.outputs17_20installed = !mcOutputsInstalled[3].Checked;
        }
        private void onLogicOut_click(object sender, EventArgs e)
        {
            if (myDevice != null)
                myDevice.LogicOutInstalled = !mcOutputsInstalled[4].Checked;
        }
        private void onPresetSwitchClick(object sender, EventArgs e)
        {
            // A null form and a closed (disposed) form both lead to a new instance; otherwise the
            // open form is given the current device and shown again.
            if (presetForm == null)
            {
                presetForm = new frmPresetSwitch();
            }
            if (presetForm.IsDisposed)
            {
                presetForm = new frmPresetSwitch();
            }
            presetForm.Device = myDevice;
            presetForm.Show();
        }
        private void onunmuteClick(object sender, EventArgs e)
        {
            // Same reuse rule as the preset form: a null or disposed instance is replaced before
            // Show.
            if (unmuteForm == null)
            {
                unmuteForm = new frmUnmuteDelay();
            }
            if (unmuteForm.IsDisposed)
            {
                unmuteForm = new frmUnmuteDelay();
            }
            unmuteForm.Device = myDevice;
            unmuteForm.Show();
        }
        private ToolStripMenuItem mcPresetSwitch;
        private ToolStripMenuItem mcMuteDelay;
        //---------------------------------------------------------------
        protected virtual void deviceAccess_AccessChange()
        {
            // Guards the handler raised by the device's access object; it returns early while
            // there is no device or handle, or after disposal.
            if (myDevice == null || !IsHandleCreated || IsDisposed)
            {
                Debug.WriteLine("deviceAccess_AccessChange " + String.Format("{0:0000}", Environment.TickCount) + " skipped " + (myDevice == null));
                return;
            }
            Debug.WriteLine("deviceAccess_AccessChange " + String.Format("{0:0000}", Environment.TickCount) + " ");

            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange));
                return;
            }
            // The expansion-slot menu is shown only while the device access reports Offline, and
            // stays hidden otherwise.
            if (mcInstalledOptions != null)
                mcInstalledOptions.Visible = myDevice.deviceAccess.Offline;
        }
        #endregion
        /// <summary>
        /// The getter returns the stored _clipboard field. The setter stores the value through the
        /// base class first, then gives _clipboard to the control surface.
        /// </summary>
        public override clipboard Clipboard
        {
            get => _clipboard;
            set
            {
                base.Clipboard = value;
                nE2424MControlSurface1.Clipboard = _clipboard;
            }
        }
        public override void setMdiParent(Form _mdiParent)
        {
            base.setMdiParent(_mdiParent);
            nE2424MControlSurface1.MDI_Parent = _mdiParent;
        }
        /// <summary>
        /// Logs in the meter control on the selected tab and logs out the other one, so at most one
        /// of the two meter controls is logged in at any time, and neither is while another tab is
        /// shown.
        /// </summary>
        private void tabDeviceControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabMeters == tabDeviceControl.SelectedTab)
            {
                nE2424MMeterControl1.login();
            }
            else
            {
                nE2424MMeterControl1.logout();
            }
            if (tabMeterDyn == tabDeviceControl.SelectedTab)
            {
                (nE2424MDynMeterControl1).login();
            }
            else
            {
                (nE2424MDynMeterControl1).logout();
            }
        }
        /// <summary>
        /// Built and added in InitializeComponent, but myDevice_onInstalledOptionsChange removes it
        /// from the tab control whenever the device reports no logic-output card.
        /// </summary>
        private TabPage tabLogicOut;
        private NE2424MOutputControlSurface nE2424MOutputControlSurface1;
    }
}
