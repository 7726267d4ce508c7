/*
 * Builds the crossover device screen on top of the shared device control and keeps its menus in
 * step with the device's security state. Setting `device` hands the device to the control surface
 * and meter tab, then subscribes to its access-change and security-settings events. Those events
 * drive two refresh handlers that enable and check menu items, and each handler re-posts itself to
 * the UI thread when raised from another thread. Password and lock menu clicks show a modal
 * password dialog that shares the `savePW` field with its OK handler. The lock clicks then change
 * the device's software or front-panel security level.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.ProteaConverters;

namespace PrineLix.proteaCrossover
{
    using CalmeVan.Dalvitra_Devices.ProteaCrossover;

    /// <summary>
    /// Adds security, mute, driver-repair and 4.24C preset menu commands and a meters tab to the
    /// base device control for a crossover device.
    /// </summary>
    public class proteaCrossoverDeviceControl
        : DalvitraDeviceControl
    {

        /// <summary>
        /// Backing field for `device`; the refresh handlers read this field and skip their work
        /// while it is null.
        /// </summary>
        protected proteaCrossover myDevice;

        /// <summary>
        /// Security menu items, built in `init`; the two refresh handlers set their Checked and
        /// Enabled states.
        /// </summary>
        private ToolStripMenuItem mnuSec;
        private ToolStripMenuItem mnuPW;
        private ToolStripMenuItem mnuEnterPW;
        private ToolStripMenuItem mnuChangePW;
        private ToolStripMenuItem mnuSoftLvl;
        private ToolStripMenuItem mnuFPLvl;
        private ToolStripMenuItem mnuSWPresetLock;
        private ToolStripMenuItem mnuSWParamLock;
        private ToolStripMenuItem mnuSWFullLock;
        private ToolStripMenuItem mnuFPPresetLock;
        private ToolStripMenuItem mnuFPParamLock;
        private ToolStripMenuItem mnuFPFullLock;
        private ToolStripMenuItem mnuSWNoLock;
        private ToolStripMenuItem mnuFPNoLock;

        private System.ComponentModel.Container components;
        private TabPage tabMeters;
        private proteaCrossoverControlSurface proteaControlSurface1;
        private proteaCrossoverMeterControl proteaMeterControl1;
        /// <summary>
        /// Created on the first call to `updatePresetCommands` and reused on later calls; its
        /// Enabled state follows the device's recall access.
        /// </summary>
        private ToolStripItem mnuloadCDisk= null;

        /// <summary>
        /// The password dialog currently shown; each prompt replaces it with a fresh instance.
        /// </summary>
        private frmEnterPW pwscreen;

        /// <summary>
        /// Holds the password from the last dialog. It is reset to null before each prompt, so a
        /// null after the dialog closes means OK was not pressed.
        /// </summary>
        private byte[] savePW;

        private ToolStripMenuItem mnuMute;
        private ToolStripMenuItem mnuUmnute;
        private ToolStripMenuItem mnuRepairPID;

        /// <summary>
        /// Serialises `device` setter calls so unhooking the old device and hooking the new one are
        /// not interleaved.
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>The password a device holds when none has been set.</summary>
        private static readonly byte[] blankPassword = new byte[] { 45, 45, 45, 45 };

        /// <summary>Creates a new control screen for a crossover device.</summary>
        public proteaCrossoverDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService)
            : base(subPresetServer, bulkParameterService)
        {
            InitializeComponent();
        }
        /// <summary>Creates a new control screen for the given crossover device.</summary>
        public proteaCrossoverDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, proteaCrossover RMDevice)
            : base(subPresetServer, bulkParameterService)
        {
            InitializeComponent();
            // Goes through the `device` setter so the base control, control surface and meter
            // control all receive the device and its events are hooked.
            device = RMDevice;
        }

        /// <summary>Initializes user interface elements.</summary>
        protected override void init()
        {
            //Initialize the DSP Device Menu
            // And the security options
            base.init();
            // Only builds the security menu the first time; a later `init` call finds `mnuSec`
            // already in `mnuDev` and adds nothing again.
            if (!mnuDev.Items.Contains(mnuSec))
            {
                mnuSec = new ToolStripMenuItem("Security");
                mnuDev.Items.Add(mnuSec);
                mnuPW = new ToolStripMenuItem("Password");
                mnuEnterPW = new ToolStripMenuItem("Enter/ Log-In", null, new EventHandler(onPasswordEnterClick));
                mnuChangePW = new ToolStripMenuItem("Change", null, new EventHandler(onPasswordChangeClick));
                mnuSoftLvl = new ToolStripMenuItem("Software Security Level");
                mnuFPLvl = new ToolStripMenuItem("Front Panel Security Level");

                mnuSWNoLock = new ToolStripMenuItem("Unlocked", null, new EventHandler(onSWUnlockClick));
                mnuSWPresetLock = new ToolStripMenuItem("Preset Lock", null, new EventHandler(onSWPresetLockClick));
                mnuSWParamLock = new ToolStripMenuItem("Parameter Lock", null, new EventHandler(onSWParamLockClick));
                mnuSWFullLock = new ToolStripMenuItem("Full Lock", null, new EventHandler(onSWFullLockClick));

                mnuFPNoLock = new ToolStripMenuItem("Unlocked", null, new EventHandler(onFPUnlockClick));
                mnuFPPresetLock = new ToolStripMenuItem("Preset Lock", null, new EventHandler(onFPPresetLockClick));
                mnuFPParamLock = new ToolStripMenuItem("Parameter Lock", null, new EventHandler(onFPParamLockClick));
                mnuFPFullLock = new ToolStripMenuItem("Full Lock", null, new EventHandler(onFPFullLockClick));

                // Add the Security Menu to the DSP Menu
                mnuSec.DropDown.Items.Add(mnuPW);
                mnuSec.DropDown.Items.Add(mnuSoftLvl);
                mnuSec.DropDown.Items.Add(mnuFPLvl);
                // Add all of the submenus for password and Security
                mnuPW.DropDown.Items.Add(mnuEnterPW);
                mnuPW.DropDown.Items.Add(mnuChangePW);

                mnuSoftLvl.DropDown.Items.Add(mnuSWNoLock);
                mnuSoftLvl.DropDown.Items.Add(mnuSWPresetLock);
                mnuSoftLvl.DropDown.Items.Add(mnuSWParamLock);
                mnuSoftLvl.DropDown.Items.Add(mnuSWFullLock);

                mnuFPLvl.DropDown.Items.Add(mnuFPNoLock);
                mnuFPLvl.DropDown.Items.Add(mnuFPPresetLock);
                mnuFPLvl.DropDown.Items.Add(mnuFPParamLock);
                mnuFPLvl.DropDown.Items.Add(mnuFPFullLock);
            }
        }

        /// <summary>
        /// The refresh handlers return early while no window handle exists, so they are run again
        /// here once the handle is ready.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Runs before the security refresh; both set `mnuChangePW.Enabled`, so the security
            // refresh's value is the one left in place.
            deviceAccess_AccessChange();

            myDevice_onSecSettingsChange();
        }

        /// <summary>Frees resources allocated by this instance.</summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing `device` goes through the setter, which removes this control's handlers
            // from the device's events.
            if (disposing)
            {
                device = null;
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the inherited tabs, adds the Meters tab holding the meter control, and places
        /// the control surface on the control-surface tab.
        /// </summary>
        private void InitializeComponent()
        {
            tabMeters = new TabPage();
            proteaMeterControl1 = new proteaCrossoverMeterControl();
            proteaControlSurface1 = new proteaCrossoverControlSurface();
            tabProperties.SuspendLayout();
            tabSecurity.SuspendLayout();
            tabDeviceControl.SuspendLayout();
            tabControlSurface.SuspendLayout();
            tabMeters.SuspendLayout();
            SuspendLayout();
            // 
            // tabProperties
            // 
            tabProperties.Location = new System.Drawing.Point(4, 25);
            tabProperties.Size = new System.Drawing.Size(920, 335);
            tabProperties.UseVisualStyleBackColor = true;
            // 
            // tabSecurity
            // 
            tabSecurity.Location = new System.Drawing.Point(4, 25);
            tabSecurity.Size = new System.Drawing.Size(920, 335);
            tabSecurity.UseVisualStyleBackColor = true;
            // 
            // deviceProperties
            // 
            deviceProperties.Size = new System.Drawing.Size(903, 390);
            // 
            // deviceSecurity
            // 
            deviceSecurity.Size = new System.Drawing.Size(903, 460);
            // 
            // tabDeviceControl
            // 
            tabDeviceControl.Controls.Add(tabMeters);
            tabDeviceControl.Size = new System.Drawing.Size(928, 364);
            tabDeviceControl.SelectedIndexChanged += this.tabDeviceControl_SelectedIndexChanged;
            tabDeviceControl.Controls.SetChildIndex(tabMeters, 0);
            tabDeviceControl.Controls.SetChildIndex(tabProperties, 0);
            tabDeviceControl.Controls.SetChildIndex(tabSecurity, 0);
            tabDeviceControl.Controls.SetChildIndex(tabControlSurface, 0);
            // 
            // tabControlSurface
            // 
            tabControlSurface.Controls.Add(proteaControlSurface1);
            tabControlSurface.Location = new System.Drawing.Point(4, 25);
            tabControlSurface.Size = new System.Drawing.Size(920, 335);
            tabControlSurface.UseVisualStyleBackColor = true;
            // 
            // tabMeters
            // 
            tabMeters.Controls.Add(proteaMeterControl1);
            tabMeters.Location = new System.Drawing.Point(4, 25);
            tabMeters.Name = "tabMeters";
            tabMeters.Size = new System.Drawing.Size(920, 335);
            tabMeters.TabIndex = 8;
            tabMeters.Text = "Meters";
            tabMeters.UseVisualStyleBackColor = true;
            // 
            // proteaMeterControl1
            // 
            proteaMeterControl1.Device = null;
            proteaMeterControl1.Dock = DockStyle.Fill;
            proteaMeterControl1.Location = new System.Drawing.Point(0, 0);
            proteaMeterControl1.Name = "DSPMeterControl1";
            proteaMeterControl1.Size = new System.Drawing.Size(920, 335);
            proteaMeterControl1.TabIndex = 0;
            // 
            // DSPControlSurface1
            // 
            proteaControlSurface1.AutoScroll = true;
            proteaControlSurface1.AutoScrollMinSize = new System.Drawing.Size(900, 320);
            proteaControlSurface1.BackColor = System.Drawing.SystemColors.Control;
            proteaControlSurface1.Clipboard = null;
            proteaControlSurface1.device = null;
            proteaControlSurface1.Dock = DockStyle.Fill;
            proteaControlSurface1.Location = new System.Drawing.Point(0, 0);
            proteaControlSurface1.MDI_Parent = null;
            proteaControlSurface1.Name = "DSPControlSurface1";
            proteaControlSurface1.Size = new System.Drawing.Size(920, 335);
            proteaControlSurface1.TabIndex = 0;
            // 
            // DSPCrossoverDeviceControl
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(928, 388);
            Name = "DSPCrossoverDeviceControl";
            tabProperties.ResumeLayout(false);
            tabSecurity.ResumeLayout(false);
            tabDeviceControl.ResumeLayout(false);
            tabControlSurface.ResumeLayout(false);
            tabMeters.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>The crossover device model and business logic layer.</summary>
        public proteaCrossover device
        {
            get
            {
                return myDevice;
            }
            set
            {
                // The old device is unhooked before the new one is stored, so events from a
                // replaced device no longer reach this control.
                lock (lockObject)
                {
                    if ((myDevice != null))
                    {
                        myDevice.deviceAccess.AccessChange -= deviceAccess_AccessChange;
                        myDevice.onSecSettingsChange -= myDevice_onSecSettingsChange;
                    }
                    myDevice = value;
                    base.device = myDevice;
                    proteaControlSurface1.device = myDevice;
                    proteaMeterControl1.Device = myDevice;
                    if ((myDevice != null))
                    {
                        // Menus are refreshed from the new device's current state first, then its
                        // later changes arrive through the subscribed events.
                        this.deviceAccess_AccessChange();
                        myDevice_onSecSettingsChange();
                        myDevice.deviceAccess.AccessChange += deviceAccess_AccessChange;
                        myDevice.onSecSettingsChange += myDevice_onSecSettingsChange;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the lock-level menu items that match the device's current software and
        /// front-panel security levels, and enables the password items to suit.
        /// </summary>
        private void myDevice_onSecSettingsChange()
        {
            // Nothing to update without a device or a live window handle; `OnHandleCreated`
            // repeats this call once the handle exists.
            if ((myDevice == null) || this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            // Device events may be raised off the UI thread; the call is posted back
            // asynchronously and the current call returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(myDevice_onSecSettingsChange));
                return;
            }


            // "Full Lock" matches NO_ACCESS and "Unlocked" matches FULL; the menu names the lock
            // while the status names the access that remains.
            mnuFPFullLock.Checked = myDevice.FrontPanelSecurityLevel == CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
            mnuFPNoLock.Checked = myDevice.FrontPanelSecurityLevel == CalmeVanConstants.SECURITYSTATUS.FULL;
            mnuFPParamLock.Checked = myDevice.FrontPanelSecurityLevel == CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY;
            mnuFPPresetLock.Checked = myDevice.FrontPanelSecurityLevel == CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL;

            mnuSWFullLock.Checked = myDevice.SoftwareSecurityLevel == CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
            mnuSWNoLock.Checked = myDevice.SoftwareSecurityLevel == CalmeVanConstants.SECURITYSTATUS.FULL;
            mnuSWParamLock.Checked = myDevice.SoftwareSecurityLevel == CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY;
            mnuSWPresetLock.Checked = myDevice.SoftwareSecurityLevel == CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL;
            // Changing is disabled while the device still holds the blank password; a first
            // password is set through the enter or lock commands instead.
            mnuChangePW.Enabled = !myDevice.comparePassword(blankPassword);
            // Entering stays possible when logged out, or while the password is blank so that the
            // first entry can set it.
            mnuEnterPW.Enabled = !myDevice.LoggedIn || myDevice.comparePassword(blankPassword);
        }

        /// <summary> Adds the command to load a 4.24C preset from disk to the
        ///     preset options. </summary>
        public override void updatePresetCommands()
        {
            // The base rebuilds the preset options, then the separator and the 4.24C load command
            // are appended after its items.
            base.updatePresetCommands();

            if (mnuPresetOptions != null)
            {
                mnuPresetOptions.DropDownItems.Add(new ToolStripSeparator());
                if (mnuloadCDisk == null)
                    mnuloadCDisk = new ToolStripMenuItem("Load 4.24C Preset From Disk", null, new EventHandler(onLoadCDisk));
                mnuPresetOptions.DropDownItems.Add(mnuloadCDisk);
            }
        }

        /// <summary>
        /// Lets the user choose a .pcc file and passes its path and the current device to the 4.24C
        /// converter.
        /// </summary>
        protected void onLoadCDisk(object sender, EventArgs e)
        {
            if (myDevice != null)
            {
                OpenFileDialog dlgOpen = new OpenFileDialog();
                dlgOpen.DefaultExt = "*.pcc";
                dlgOpen.Filter = "4.24C Preset (*.pcc)|*.pcc";
                dlgOpen.Title = "Load 4.24C File";

                dlgOpen.ShowDialog();


                // FileName stays empty when the dialog is cancelled, so no load is attempted then.
                if (dlgOpen.FileName != "")
                {
                    C424Convert.load424CPreset(dlgOpen.FileName, this.device);
                }
            }
        }


        /// <summary>
        /// Prompts for a password and logs the device in with it. If the device password is still
        /// blank, the entry first becomes the device password.
        /// </summary>
        private void onPasswordEnterClick(object sender, EventArgs e)
        {
            if (this.device != null)
            {
                pwscreen = new frmEnterPW();
                pwscreen.onOKClick += new delegateUIEvent(pwscreen_onOKClick);
                // Cleared so a cancelled dialog leaves null and no login is attempted.
                savePW = null;
                pwscreen.ShowDialog();

                if (savePW != null)
                {
                    // While the password is still blank, the first entry becomes the new password
                    // before logging in with it.
                    if (this.device.comparePassword(blankPassword))
                    {
                        this.device.Password = savePW;
                    }
                    this.device.Login(savePW);
                }

            }
        }
        /// <summary>
        /// Shared by every password dialog; it copies the typed password into `savePW`, which the
        /// caller reads after `ShowDialog` returns.
        /// </summary>
        private void pwscreen_onOKClick()
        {
            this.savePW = pwscreen.password;
        }

        /// <summary>
        /// Two-step change: the old password must match the device's before a second dialog asks
        /// for the new one. Cancelling either dialog changes nothing.
        /// </summary>
        private void onPasswordChangeClick(object sender, EventArgs e)
        {
            if (this.device != null)
            {
                pwscreen = new frmEnterPW();
                pwscreen.Text = "Enter Old Password";
                pwscreen.onOKClick += new delegateUIEvent(pwscreen_onOKClick);
                savePW = null;

                pwscreen.ShowDialog();

                if (savePW != null)
                {
                    // The old password is compared locally against the device; no login is
                    // performed here.
                    bool failure = !this.device.comparePassword(savePW);
                    if (!failure)
                    {
                        // A fresh dialog and a cleared `savePW` keep the old-password entry from
                        // being taken as the new password.
                        pwscreen = new frmEnterPW();
                        pwscreen.Text = "Enter New Password";
                        pwscreen.onOKClick += new delegateUIEvent(pwscreen_onOKClick);
                        savePW = null;

                        pwscreen.ShowDialog();

                        if (savePW != null)
                        {
                            this.device.Password = savePW;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Invalid Old Password!");
                    }
                }


            }


        }

        /// <summary>
        /// Makes sure the device is logged in before a lock change, prompting when needed, and
        /// returns the resulting login state. A blank device password is replaced by the entry and
        /// then used to log in. If already logged in, no dialog is shown.
        /// </summary>
        private bool checkPW()
        {
            if (this.device.comparePassword(blankPassword))
            {
                pwscreen = new frmEnterPW();
                pwscreen.onOKClick += new delegateUIEvent(pwscreen_onOKClick);
                savePW = null;
                pwscreen.ShowDialog();
                if (savePW != null)
                {
                    this.device.Password = savePW;
                    this.device.Login(savePW);
                }
            }
            else if (!this.device.LoggedIn)
            {
                pwscreen = new frmEnterPW();
                pwscreen.onOKClick += new delegateUIEvent(pwscreen_onOKClick);
                savePW = null;
                pwscreen.ShowDialog();
                if (savePW != null)
                {
                    this.device.Login(savePW);
                }
            }

            // Also false when a dialog was cancelled or the entered password was rejected at
            // login.
            return this.device.LoggedIn;
        }

        /// <summary>
        /// Sets the software level to preset recall once `checkPW` passes, then logs out.
        /// </summary>
        private void onSWPresetLockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL;
                // Software lock changes end the session with `clearLogin`; the front-panel
                // handlers below leave the login in place.
                this.device.clearLogin();
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }

        private void onSWParamLockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY;
                this.device.clearLogin();
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }


        private void onSWFullLockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
                this.device.clearLogin();
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }


        /// <summary>
        /// Front-panel level changes need the same password check, but the device stays logged in
        /// afterwards.
        /// </summary>
        private void onFPPresetLockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL;
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }

        }

        private void onFPParamLockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY;
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }

        private void onFPFullLockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.NO_ACCESS;
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }

        /// <summary>
        /// Restores full software access after a password check, then clears the login like the
        /// other software lock changes.
        /// </summary>
        private void onSWUnlockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.FULL;
                this.device.clearLogin();
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }

        private void onFPUnlockClick(object sender, EventArgs e)
        {
            if (this.checkPW())
            {
                this.device.FrontPanelSecurityLevel = CalmeVanConstants.SECURITYSTATUS.FULL;
            }
            else
            {
                MessageBox.Show("Invalid Password");
            }
        }

        /// <summary>
        /// Adds mute and unmute items to the base commands and, only when the device reports a
        /// custom USB product ID, a separator and a driver-repair item. The items are created once
        /// and reused on later reads.
        /// </summary>
        public override List<ToolStripItem> getMenuCommands
        {
            get
            {
                // A null base list is replaced with an empty one so the added items always have a
                // list to go in.
                List<ToolStripItem> toReturn = base.getMenuCommands ?? new List<ToolStripItem>();
                if (mnuMute == null)
                    mnuMute = new ToolStripMenuItem("Mute All Outputs", null, (sender, args) => SetAllMuteStatesTo(true));
                if (mnuUmnute == null)
                    mnuUmnute = new ToolStripMenuItem("Unmute All Outputs", null, (sender, args) => SetAllMuteStatesTo(false));

                toReturn.Add(mnuMute);
                toReturn.Add(mnuUmnute);

                // Reads `device` without a null check, so this getter expects a device to be
                // assigned.
                if (device.DetectedUsingCustomPID)
                {
                    if(mnuRepairPID == null)
                        mnuRepairPID = new ToolStripMenuItem("Use Standard USB Device Driver", null, (sender, args) => { device.SetDefaultPID(); });

                    toReturn.Add(new ToolStripSeparator());
                    toReturn.Add(mnuRepairPID);
                }
                // Sets the Enabled states of the items just created, which had no refresh before
                // they existed.
                deviceAccess_AccessChange();

                return toReturn;
            }
        }

        /// <summary>
        /// Sets Mute on every output channel from 0 to `numberOutputChannels() - 1`; nothing
        /// happens without a device or with zero channels.
        /// </summary>
        private void SetAllMuteStatesTo(bool state)
        {
            if (device != null)
            {
                for (int i = 0; i < device.numberOutputChannels(); i++)
                {
                    device.Outputs(i).Mute = state;
                }
            }
        }

        /// <summary>
        /// Enables each security, repair, mute and preset-load item from the device's access
        /// rights. Items that are not yet created are skipped by the null checks.
        /// </summary>
        protected virtual void deviceAccess_AccessChange()
        {
            // Same guard as the security refresh; `OnHandleCreated` runs this again once a handle
            // exists.
            if (myDevice == null || !IsHandleCreated || IsDisposed) return;

            
            if(InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(deviceAccess_AccessChange));
                return;
            }

            if (myDevice.deviceAccess != null)
            {
                // Full access alone gates every security and driver-repair item.
                bool full = myDevice.deviceAccess.Full_Access;
                if (mnuChangePW != null)
                {
                    mnuChangePW.Enabled = full;
                }
                if (mnuFPFullLock != null)
                {
                    mnuFPFullLock.Enabled = full;
                }
                if (mnuFPNoLock != null)
                {
                    mnuFPNoLock.Enabled = full;
                }
                if (mnuFPParamLock != null)
                {
                    mnuFPParamLock.Enabled = full;
                }
                if (mnuFPPresetLock != null)
                {
                    mnuFPPresetLock.Enabled = full;
                }
                if (mnuSWFullLock != null)
                {
                    mnuSWFullLock.Enabled = full;
                }
                if (mnuSWNoLock != null)
                {
                    mnuSWNoLock.Enabled = full;
                }
                if (mnuSWParamLock != null)
                {
                    mnuSWParamLock.Enabled = full;
                }
                if (mnuSWParamLock != null)
                {
                    mnuSWPresetLock.Enabled = full;
                }
                if (mnuRepairPID != null)
                {
                    mnuRepairPID.Enabled = full;
                }
                if(mnuMute != null)
                { 
                    // Only the mute item is gated here, on audio-parameter access; the unmute
                    // item's Enabled state is not set.
                    mnuMute.Enabled = myDevice.deviceAccess.Audio_Parameter_Access;
                }
                if(mnuloadCDisk != null)
                {
                    // Loading a 4.24C preset needs recall access.
                    mnuloadCDisk.Enabled = myDevice.deviceAccess.Recall_Access;
                }
               
            }
        }

        /// <summary>
        /// Reads return the base's `_clipboard` field. Writes go through the base setter first,
        /// then pass the resulting field to the control surface so both share one clipboard.
        /// </summary>
        public override clipboard Clipboard
        {
            get
            {
                return _clipboard;
            }
            set
            {
                base.Clipboard = value;
                proteaControlSurface1.Clipboard = _clipboard;
            }
        }

        /// <summary>
        /// The control surface gets the same MDI parent as this control.
        /// </summary>
        public override void setMdiParent(Form _mdiParent)
        {
            base.setMdiParent(_mdiParent);
            proteaControlSurface1.MDI_Parent = _mdiParent;
        }
        
        /// <summary>
        /// The meter control logs in only while the Meters tab is selected and logs out when any
        /// other tab is chosen.
        /// </summary>
        private void tabDeviceControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(tabMeters == tabDeviceControl.SelectedTab)
            {
                proteaMeterControl1.login();
            }
            else
            {
                proteaMeterControl1.logout();
            }
        }
    }
}
