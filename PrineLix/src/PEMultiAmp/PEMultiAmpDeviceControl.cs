/*
 * Presents one multi-channel amplifier device in a tabbed window. It adds CobraNet, EtherSound,
 * DSP, Input Source, three meter, Events and Log pages to the tab control it inherits. Assigning
 * the device property passes the device to every embedded surface and subscribes to the device's
 * access and installed-options events. Those handlers move to the UI thread and then add or remove
 * pages, show or hide menu items and re-evaluate menu predicates. getMenuCommands builds the
 * device menu and keeps some items in fields so that later option changes can reach them. The
 * command handlers open dialogs that are reused until they are disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;

using PrineLix.AudioControls;
using System.Collections.Generic;

using PrineLix.CobraNet;
using PrineLix.Amp;

namespace PrineLix.PEMultiAmp
{
	/// <summary>
	/// tabProperties, tabSecurity, tabDeviceControl, tabControlSurface, deviceProperties,
	/// deviceSecurity, mnuDev and _clipboard are not declared here; they are inherited from the
	/// base device window and are configured or read by this class.
	/// </summary>
	public class PEMultiAmpDeviceControl : DalvitraDeviceControl
	{
		#region Member Variables
		/// <summary>
		/// Only the device setter takes this lock, so it orders device swaps against each other and
		/// against nothing else.
		/// </summary>
		private readonly Object							lockObject						= new Object();
		/// <summary>
		/// Backing field of the device property. Null means no device, and every handler that reads
		/// it checks for null first.
		/// </summary>
		protected PEMultiAmpDevice					myDevice;
		/// <summary>
		/// Together with the three fields after it, this is created lazily by a command handler and
		/// kept until the window is disposed, after which the next click creates a replacement.
		/// </summary>
		private PrineLix.Amp.frmAmpDelay			frmDelay;
		private SleepTimeDialog						sleepTimeDialog;
		private FaultPinDialog						faultPinDialog;
		private MClkSelection frmMCLK;

		private PrineLix.CobraNet.CobranetProperties cobranetProperties1;
		private TabPage tabCobranet;
		private TabPage tabDSP;
		private PEMultiAmpControlSurface peMultiAmpControlSurface1;
		private PEMultiAmpDSPControlSurface peMultiAmpDSPControlSurface1;
		private TabPage tabInSrc;
		private TabPage tabMeters;
		private PEMultiAmpMeterControl peMultiAmpMeterControl1;
		private PEMultiSourceControlSurface PEMultiSourceControlSurface1;
		private TabPage tabMeterDynam;
		private PEMultiAmpDynMeterControl peMultiAmpDynMeterControl1;
		private TabPage tabMetersAutoLev;
		private PEMultiAmpAutoLevMeterControl peMultiAmpAutoLevMeterControl1;
		private TabPage tabEthersound;
		private PrineLix.CobraNet.EthersoundProperties ethersoundProperties1;
		private TabPage tabEvents;
		private MultiAmpRTCControlSurface multiAmpRTCControlSurface1;
		private TabPage tabLog;
		private MultiAmpLogSurface multiAmpLogSurface1;
		/// <summary>
		/// The menu fields from here down are null until getMenuCommands is first read, and each
		/// read replaces them. For this reason the options handler null-checks every one of them.
		/// </summary>
		private ToolStripMenuItem mc1;
		private ToolStripMenuItem mnuAES;
		private ToolStripMenuItem mnuSampleRate;

		private ToolStripMenuItem mnuDVCA;
		private ToolStripMenuItem mnuDSPEnable;
		private readonly Container components;

		/// <summary>
		/// Progress UI for clear-all-presets. The flag is set when a clear is started and cleared
		/// when the callback sees the final position.
		/// </summary>
		private ProgressIndicator clearAllPresetsProgressIndicator;
		bool clearAllPresetsProgressIndicatorValid;

		#endregion
		#region Constructor

		/// <summary>
		/// deviceAccess_AccessChange enables or disables each non-null entry of this array
		/// according to the current access level.
		/// </summary>
		readonly private ToolStripMenuItem[]			mcChans							= new ToolStripMenuItem[16];
		/// <summary>
		/// Entries 0 to 3 are the AES receiver status items, and each index is the receiver number
		/// that its click passes to ShowAESStatus.
		/// </summary>
		private readonly ToolStripMenuItem[]			mc3 							= new ToolStripMenuItem[4];
		/// <summary>
		/// Entries are, in order: DSP, AES/EBU inputs, CobraNet, HPF, mic pre and Dante. They are
		/// filled only when the menu is built while the device is offline.
		/// </summary>
		private readonly ToolStripMenuItem[] mnuInstalledOpts = new ToolStripMenuItem[6];

		/// <summary>
		/// Leaves the control without a device; the device property must be assigned later to
		/// populate the surfaces and subscribe to events.
		/// </summary>
		public PEMultiAmpDeviceControl (DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService)
			: base(subPresetServer, bulkParameterService)
		{
			InitializeComponent();
		}
		/// <summary>
		/// Assigns through the property rather than the field, so that the surfaces are populated
		/// and the events are subscribed.
		/// </summary>
		public PEMultiAmpDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, PEMultiAmpDevice RMDevice) : base(subPresetServer, bulkParameterService)
        {
			InitializeComponent ();
			// The handle does not exist yet at this point, so the two refresh handlers the setter
			// calls return at once. OnHandleCreated repeats them later.
			device = RMDevice;
        }
        #endregion

        protected override void Dispose( bool disposing )
        {
	        if( disposing )
	        {
		        // The device is released through the property setter, which detaches the event
		        // handlers from the device so it cannot call back into a disposed window.
		        this.device = null;
		        if ( components != null )
				        components.Dispose();
	        }
	        // The base class runs its own disposal after the device has been detached and the
	        // components container has been disposed.
	        base.Dispose( disposing );
        }

        /// <summary>
        /// Every extra tab page is added here, so they all start visible until the options handler
        /// removes the ones the device lacks. Each SetChildIndex call moves a page to index 0, so
        /// the last call wins. The resulting order is Control Surface, Security, Properties,
        /// CobraNet, EtherSound, DSP, Input Source, the three meter pages, Events and Log.
        /// </summary>
        private void InitializeComponent()
		{
            this.tabCobranet = new System.Windows.Forms.TabPage();
            this.cobranetProperties1 = new PrineLix.CobraNet.CobranetProperties();
            this.tabDSP = new System.Windows.Forms.TabPage();
            this.peMultiAmpDSPControlSurface1 = new PrineLix.PEMultiAmp.PEMultiAmpDSPControlSurface();
            this.tabInSrc = new System.Windows.Forms.TabPage();
            this.PEMultiSourceControlSurface1 = new PrineLix.PEMultiAmp.PEMultiSourceControlSurface();
            this.tabMeters = new System.Windows.Forms.TabPage();
            this.peMultiAmpMeterControl1 = new PrineLix.PEMultiAmp.PEMultiAmpMeterControl();
            this.peMultiAmpControlSurface1 = new PEMultiAmpControlSurface();
            this.tabMeterDynam = new System.Windows.Forms.TabPage();
            this.peMultiAmpDynMeterControl1 = new PrineLix.PEMultiAmp.PEMultiAmpDynMeterControl();
            this.tabMetersAutoLev = new System.Windows.Forms.TabPage();
            this.peMultiAmpAutoLevMeterControl1 = new PrineLix.PEMultiAmp.PEMultiAmpAutoLevMeterControl();
            this.tabEthersound = new System.Windows.Forms.TabPage();
            this.ethersoundProperties1 = new PrineLix.CobraNet.EthersoundProperties();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.multiAmpRTCControlSurface1 = new PrineLix.PEMultiAmp.MultiAmpRTCControlSurface();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.multiAmpLogSurface1 = new PrineLix.PEMultiAmp.MultiAmpLogSurface();
            this.tabProperties.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.tabDeviceControl.SuspendLayout();
            this.tabControlSurface.SuspendLayout();
            this.tabCobranet.SuspendLayout();
            this.tabDSP.SuspendLayout();
            this.tabInSrc.SuspendLayout();
            this.tabMeters.SuspendLayout();
            this.tabMeterDynam.SuspendLayout();
            this.tabMetersAutoLev.SuspendLayout();
            this.tabEthersound.SuspendLayout();
            this.tabEvents.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabProperties
            // 
            this.tabProperties.Location = new System.Drawing.Point(4, 25);
            this.tabProperties.Size = new System.Drawing.Size(672, 497);
            this.tabProperties.UseVisualStyleBackColor = true;
            // 
            // tabSecurity
            // 
            this.tabSecurity.Location = new System.Drawing.Point(4, 25);
            this.tabSecurity.Size = new System.Drawing.Size(672, 497);
            this.tabSecurity.UseVisualStyleBackColor = true;
            // 
            // deviceProperties
            // 
            this.deviceProperties.Size = new System.Drawing.Size(920, 578);
            // 
            // deviceSecurity
            // 
            this.deviceSecurity.Size = new System.Drawing.Size(920, 578);
            // 
            // tabDeviceControl
            // 
            this.tabDeviceControl.Controls.Add(this.tabCobranet);
            this.tabDeviceControl.Controls.Add(this.tabEthersound);
            this.tabDeviceControl.Controls.Add(this.tabDSP);
            this.tabDeviceControl.Controls.Add(this.tabInSrc);
            this.tabDeviceControl.Controls.Add(this.tabMeters);
            this.tabDeviceControl.Controls.Add(this.tabMeterDynam);
            this.tabDeviceControl.Controls.Add(this.tabMetersAutoLev);
            this.tabDeviceControl.Controls.Add(this.tabEvents);
            this.tabDeviceControl.Controls.Add(this.tabLog);
            this.tabDeviceControl.Size = new System.Drawing.Size(928, 607);
            this.tabDeviceControl.SelectedIndexChanged += new System.EventHandler(this.tabDeviceControl_SelectedIndexChanged);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabLog, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabEvents, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabMetersAutoLev, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabMeterDynam, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabMeters, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabInSrc, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabDSP, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabEthersound, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabCobranet, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabProperties, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabSecurity, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabControlSurface, 0);
            // 
            // tabControlSurface
            // 
            this.tabControlSurface.AutoScroll = true;
            this.tabControlSurface.AutoScrollMargin = new System.Drawing.Size(50, 50);
            this.tabControlSurface.AutoScrollMinSize = new System.Drawing.Size(835, 650);
            this.tabControlSurface.Controls.Add(this.peMultiAmpControlSurface1);
            this.tabControlSurface.Location = new System.Drawing.Point(4, 25);
            this.tabControlSurface.Size = new System.Drawing.Size(920, 578);
            this.tabControlSurface.UseVisualStyleBackColor = true;
            // 
            // tabCobranet
            // 
            this.tabCobranet.Controls.Add(this.cobranetProperties1);
            this.tabCobranet.Location = new System.Drawing.Point(4, 25);
            this.tabCobranet.Name = "tabCobranet";
            this.tabCobranet.Size = new System.Drawing.Size(672, 497);
            this.tabCobranet.TabIndex = 4;
            this.tabCobranet.Text = "CobraNet";
            this.tabCobranet.UseVisualStyleBackColor = true;
            // 
            // cobranetProperties1
            // 
            this.cobranetProperties1.access = null;
            this.cobranetProperties1.cobranet = null;
            this.cobranetProperties1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cobranetProperties1.Location = new System.Drawing.Point(0, 0);
            this.cobranetProperties1.Name = "cobranetProperties1";
            this.cobranetProperties1.Size = new System.Drawing.Size(920, 578);
            this.cobranetProperties1.TabIndex = 0;
            // 
            // tabDSP
            // 
            this.tabDSP.Controls.Add(this.peMultiAmpDSPControlSurface1);
            this.tabDSP.Location = new System.Drawing.Point(4, 25);
            this.tabDSP.Name = "tabDSP";
            this.tabDSP.Size = new System.Drawing.Size(672, 497);
            this.tabDSP.TabIndex = 5;
            this.tabDSP.Text = "DSP";
            this.tabDSP.UseVisualStyleBackColor = true;
            // 
            // peMultiAmpDSPControlSurface1
            // 
            this.peMultiAmpDSPControlSurface1.AutoScroll = true;
            this.peMultiAmpDSPControlSurface1.AutoScrollMinSize = new System.Drawing.Size(887, 607);
            this.peMultiAmpDSPControlSurface1.BackColor = System.Drawing.SystemColors.Control;
            this.peMultiAmpDSPControlSurface1.Clipboard = null;
            this.peMultiAmpDSPControlSurface1.device = null;
            this.peMultiAmpDSPControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peMultiAmpDSPControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.peMultiAmpDSPControlSurface1.MDI_Parent = null;
            this.peMultiAmpDSPControlSurface1.Name = "peMultiAmpDSPControlSurface1";
            this.peMultiAmpDSPControlSurface1.Size = new System.Drawing.Size(920, 578);
            this.peMultiAmpDSPControlSurface1.TabIndex = 0;
            // 
            // tabInSrc
            // 
            this.tabInSrc.Controls.Add(this.PEMultiSourceControlSurface1);
            this.tabInSrc.Location = new System.Drawing.Point(4, 25);
            this.tabInSrc.Name = "tabInSrc";
            this.tabInSrc.Size = new System.Drawing.Size(672, 497);
            this.tabInSrc.TabIndex = 6;
            this.tabInSrc.Text = "Input Source";
            this.tabInSrc.UseVisualStyleBackColor = true;
            // 
            // PEMultiSourceControlSurface1
            // 
            this.PEMultiSourceControlSurface1.AutoScroll = true;
            this.PEMultiSourceControlSurface1.Clipboard = null;
            this.PEMultiSourceControlSurface1.device = null;
            this.PEMultiSourceControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PEMultiSourceControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.PEMultiSourceControlSurface1.Name = "PEMultiSourceControlSurface1";
            this.PEMultiSourceControlSurface1.Size = new System.Drawing.Size(920, 578);
            this.PEMultiSourceControlSurface1.TabIndex = 0;
            // 
            // tabMeters
            // 
            this.tabMeters.Controls.Add(this.peMultiAmpMeterControl1);
            this.tabMeters.Location = new System.Drawing.Point(4, 25);
            this.tabMeters.Name = "tabMeters";
            this.tabMeters.Size = new System.Drawing.Size(672, 497);
            this.tabMeters.TabIndex = 8;
            this.tabMeters.Text = "Meters";
            this.tabMeters.UseVisualStyleBackColor = true;
            // 
            // peMultiAmpMeterControl1
            // 
            this.peMultiAmpMeterControl1.Device = null;
            this.peMultiAmpMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peMultiAmpMeterControl1.Location = new System.Drawing.Point(0, 0);
            this.peMultiAmpMeterControl1.Name = "peMultiAmpMeterControl1";
            this.peMultiAmpMeterControl1.Size = new System.Drawing.Size(920, 578);
            this.peMultiAmpMeterControl1.TabIndex = 0;
            // 
            // peMultiAmpControlSurface1
            // 
            this.peMultiAmpControlSurface1.Amp = null;
            this.peMultiAmpControlSurface1.AutoScrollMinSize = new System.Drawing.Size(10, 10);
            this.peMultiAmpControlSurface1.BackColor = System.Drawing.SystemColors.Control;
            this.peMultiAmpControlSurface1.Clipboard = null;
            this.peMultiAmpControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peMultiAmpControlSurface1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.peMultiAmpControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.peMultiAmpControlSurface1.Name = "peMultiAmpControlSurface1";
            this.peMultiAmpControlSurface1.Size = new System.Drawing.Size(903, 700);
            this.peMultiAmpControlSurface1.TabIndex = 0;
            // 
            // tabMeterDynam
            // 
            this.tabMeterDynam.Controls.Add(this.peMultiAmpDynMeterControl1);
            this.tabMeterDynam.Location = new System.Drawing.Point(4, 25);
            this.tabMeterDynam.Name = "tabMeterDynam";
            this.tabMeterDynam.Size = new System.Drawing.Size(672, 497);
            this.tabMeterDynam.TabIndex = 9;
            this.tabMeterDynam.Text = "Meters Dynamics";
            this.tabMeterDynam.UseVisualStyleBackColor = true;
            // 
            // peMultiAmpDynMeterControl1
            // 
            this.peMultiAmpDynMeterControl1.Device = null;
            this.peMultiAmpDynMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peMultiAmpDynMeterControl1.Location = new System.Drawing.Point(0, 0);
            this.peMultiAmpDynMeterControl1.Name = "peMultiAmpDynMeterControl1";
            this.peMultiAmpDynMeterControl1.Size = new System.Drawing.Size(920, 578);
            this.peMultiAmpDynMeterControl1.TabIndex = 0;
            // 
            // tabMetersAutoLev
            // 
            this.tabMetersAutoLev.Controls.Add(this.peMultiAmpAutoLevMeterControl1);
            this.tabMetersAutoLev.Location = new System.Drawing.Point(4, 25);
            this.tabMetersAutoLev.Name = "tabMetersAutoLev";
            this.tabMetersAutoLev.Size = new System.Drawing.Size(672, 497);
            this.tabMetersAutoLev.TabIndex = 10;
            this.tabMetersAutoLev.Text = "Meters AutoLeveler";
            this.tabMetersAutoLev.UseVisualStyleBackColor = true;
            // 
            // peMultiAmpAutoLevMeterControl1
            // 
            this.peMultiAmpAutoLevMeterControl1.Device = null;
            this.peMultiAmpAutoLevMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.peMultiAmpAutoLevMeterControl1.Location = new System.Drawing.Point(0, 0);
            this.peMultiAmpAutoLevMeterControl1.Name = "peMultiAmpAutoLevMeterControl1";
            this.peMultiAmpAutoLevMeterControl1.Size = new System.Drawing.Size(920, 578);
            this.peMultiAmpAutoLevMeterControl1.TabIndex = 0;
            // 
            // tabEthersound
            // 
            this.tabEthersound.Controls.Add(this.ethersoundProperties1);
            this.tabEthersound.Location = new System.Drawing.Point(4, 25);
            this.tabEthersound.Name = "tabEthersound";
            this.tabEthersound.Size = new System.Drawing.Size(672, 497);
            this.tabEthersound.TabIndex = 11;
            this.tabEthersound.Text = "EtherSound";
            this.tabEthersound.UseVisualStyleBackColor = true;
            // 
            // ethersoundProperties1
            // 
            this.ethersoundProperties1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ethersoundProperties1.ethersoundDev = null;
            this.ethersoundProperties1.Location = new System.Drawing.Point(0, 0);
            this.ethersoundProperties1.Name = "ethersoundProperties1";
            this.ethersoundProperties1.Size = new System.Drawing.Size(920, 578);
            this.ethersoundProperties1.TabIndex = 0;
            // 
            // tabEvents
            // 
            this.tabEvents.Controls.Add(this.multiAmpRTCControlSurface1);
            this.tabEvents.Location = new System.Drawing.Point(4, 25);
            this.tabEvents.Name = "tabEvents";
            this.tabEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tabEvents.Size = new System.Drawing.Size(672, 497);
            this.tabEvents.TabIndex = 12;
            this.tabEvents.Text = "Events";
            this.tabEvents.UseVisualStyleBackColor = true;
            // 
            // multiAmpRTCControlSurface1
            // 
            this.multiAmpRTCControlSurface1.device = null;
            this.multiAmpRTCControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiAmpRTCControlSurface1.Location = new System.Drawing.Point(3, 3);
            this.multiAmpRTCControlSurface1.Name = "multiAmpRTCControlSurface1";
            this.multiAmpRTCControlSurface1.Size = new System.Drawing.Size(914, 572);
            this.multiAmpRTCControlSurface1.TabIndex = 0;
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.multiAmpLogSurface1);
            this.tabLog.Location = new System.Drawing.Point(4, 25);
            this.tabLog.Name = "tabLog";
            this.tabLog.Size = new System.Drawing.Size(672, 497);
            this.tabLog.TabIndex = 13;
            this.tabLog.Text = "Log";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // multiAmpLogSurface1
            // 
            this.multiAmpLogSurface1.device = null;
            this.multiAmpLogSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multiAmpLogSurface1.Location = new System.Drawing.Point(0, 0);
            this.multiAmpLogSurface1.Name = "multiAmpLogSurface1";
            this.multiAmpLogSurface1.Size = new System.Drawing.Size(920, 578);
            this.multiAmpLogSurface1.TabIndex = 0;
            // 
            // PEMultiAmpDeviceControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(928, 631);
            this.Name = "PEMultiAmpDeviceControl";
            this.tabProperties.ResumeLayout(false);
            this.tabSecurity.ResumeLayout(false);
            this.tabDeviceControl.ResumeLayout(false);
            this.tabControlSurface.ResumeLayout(false);
            this.tabCobranet.ResumeLayout(false);
            this.tabDSP.ResumeLayout(false);
            this.tabInSrc.ResumeLayout(false);
            this.tabMeters.ResumeLayout(false);
            this.tabMeterDynam.ResumeLayout(false);
            this.tabMetersAutoLev.ResumeLayout(false);
            this.tabEthersound.ResumeLayout(false);
            this.tabEvents.ResumeLayout(false);
            this.tabLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#region OnHandleCreated Event Handler
		/// <summary>
		/// The initial refresh has to wait for the handle, because both handlers skip their work
		/// until IsHandleCreated is true.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The page set and option menus are refreshed first, and then the access handler
			// re-checks the menu predicates against them.
			myDevice_onInstalledOptionsChange();
			deviceAccess_AccessChange();
		}
		#endregion

		#region device Property
		public PEMultiAmpDevice device {
			get { return myDevice; }
			set
			{
				// Swapping devices under a lock keeps the unsubscribe, reassignment and
				// resubscribe as one step, so handlers are never left attached to two devices at
				// once.
				lock (lockObject)
				{
					// Handlers are detached from the old device first. Otherwise its access and
					// option events would keep refreshing this window after it shows a different
					// device.
					if (myDevice != null)
					{
						// Removing a newly constructed delegate works because delegates compare
						// equal when their target and method match, so this detaches the one added
						// earlier.
						myDevice.deviceAccess.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange);
						myDevice.onInstalledOptionsChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onInstalledOptionsChange);

                    }
					myDevice = value;
					// The base window gets the same device, so its own pages follow the same
					// device as the surfaces here.
					base.device = myDevice;
					this.peMultiAmpControlSurface1.Amp = myDevice;
					this.peMultiAmpDSPControlSurface1.device = myDevice;
					this.PEMultiSourceControlSurface1.device = myDevice;

					if (myDevice != null) {
						// The CobraNet page needs both the CobraNet object and the access object,
						// and with no device both are set to null together.
						cobranetProperties1.cobranet = myDevice.cobranet;
						cobranetProperties1.access = myDevice.deviceAccess;
						ethersoundProperties1.ethersoundDev = myDevice;
                    }
					else {
						cobranetProperties1.cobranet = null;
						cobranetProperties1.access = null;
						ethersoundProperties1.ethersoundDev = null;
					}

					// This repeats the assignment made a few lines above.
					this.PEMultiSourceControlSurface1.device = myDevice;
					peMultiAmpMeterControl1.Device = myDevice;
					peMultiAmpAutoLevMeterControl1.Device = myDevice;
					peMultiAmpDynMeterControl1.Device = myDevice;
					multiAmpRTCControlSurface1.device = myDevice;
					multiAmpLogSurface1.device = myDevice;
					

					if (myDevice != null)
					{
						// The window is brought in line with the new device's access and options
						// immediately, before subscribing, so it does not wait for the first
						// change event. Both handlers return early until the window handle exists.
						deviceAccess_AccessChange();
						myDevice_onInstalledOptionsChange();
						myDevice.deviceAccess.AccessChange += new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange);
						myDevice.onInstalledOptionsChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onInstalledOptionsChange);
						// Re-runs the meter login/logout logic so that only the meter page
						// currently selected is logged in for the new device.
						tabDeviceControl_SelectedIndexChanged(null, null);
					}
				}
			}
		}
		#endregion

		#region myDevice_onInstalledOptionsChange Event Handler
		private void myDevice_onInstalledOptionsChange()
		{
			// Can be raised before the handle exists, after disposal, or with no device.
			// BeginInvoke needs a handle, so those cases are skipped; OnHandleCreated calls again
			// once the handle is ready.
			if (!IsHandleCreated || IsDisposed || myDevice == null)
				return;
			// Device events may arrive on other threads, so the update is re-posted to the UI
			// thread before touching menus or tabs.
			if (InvokeRequired)
			{
				BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onInstalledOptionsChange));
				return;
			}
			// The menu items exist only after getMenuCommands has built them, and the
			// installed-options ones only for an offline device, so each is null-checked.
			if (mnuInstalledOpts[0] != null) {
				// Index 0 is the DSP option. It and the AES entry are hidden on zone mixers, while
				// the CobraNet and Dante entries have no visibility rule here.
				mnuInstalledOpts[0].Checked = myDevice.dsp1Installed;
				mnuInstalledOpts[0].Visible = !myDevice.isZoneMixer;
			}
			if (mnuInstalledOpts[1] != null)
			{
				mnuInstalledOpts[1].Checked = myDevice.aes3InputsInstalled;
				mnuInstalledOpts[1].Visible = !myDevice.isZoneMixer;
			}
			if (mnuInstalledOpts[2] != null)
				mnuInstalledOpts[2].Checked = myDevice.cobranetInstalled;
			if (mnuInstalledOpts[3] != null) {
				mnuInstalledOpts[3].Checked = myDevice.hpfInstalled;
				// HPF is hidden on zone mixers and on nX models. Mic pre is also hidden on
				// two-channel and NEMulti models.
				mnuInstalledOpts[3].Visible = !myDevice.isZoneMixer && !myDevice.isNx;
			}
			if (mnuInstalledOpts[4] != null) {
				mnuInstalledOpts[4].Checked = myDevice.micPreInstalled;
				mnuInstalledOpts[4].Visible = !myDevice.isZoneMixer && !myDevice.isNx && !myDevice.is2Chan && !myDevice.isNEMulti;
            }
			if (mnuInstalledOpts[5] != null)
				mnuInstalledOpts[5].Checked = myDevice.DanteInstalled;
			// The EtherSound display is refreshed on every options change, whether or not
			// EtherSound is installed.
			ethersoundProperties1.initDisplayES();

            //CobraNet
            if (myDevice.cobranetInstalled)
            {
                // The Contains checks make adding and removing idempotent. A page that is removed
                // and later added again goes to the end of the tab strip, so its position can
                // differ from the designer order.
                if (!tabDeviceControl.TabPages.Contains(tabCobranet))
                {
                    tabDeviceControl.TabPages.Add(tabCobranet);
                }
            }
            else if (tabDeviceControl.TabPages.Contains(tabCobranet))
            {
                tabDeviceControl.TabPages.Remove(tabCobranet);
            }

            //EtherSound
            if (myDevice.EthersoundInstalled)
            {
                if (!tabDeviceControl.TabPages.Contains(tabEthersound))
                {
                    tabDeviceControl.TabPages.Add(tabEthersound);
                }
            }
            else if (tabDeviceControl.TabPages.Contains(tabEthersound))
            {
                tabDeviceControl.TabPages.Remove(tabEthersound);
            }

            //Input Source
            if (myDevice.NetworkAudioInstalled || myDevice.aes3InputsInstalled || myDevice.micPreInstalled || myDevice.dsp1Installed)
            {
                if (!tabDeviceControl.TabPages.Contains(tabInSrc))
                {
                    tabDeviceControl.TabPages.Add(tabInSrc);
                }
            }
            else if (tabDeviceControl.TabPages.Contains(tabInSrc))
            {
                tabDeviceControl.TabPages.Remove(tabInSrc);
            }

            //DSP
            if (myDevice.dsp1Installed || myDevice.dsp2Installed)
            {
                if (!tabDeviceControl.TabPages.Contains(tabDSP))
                {
                    tabDeviceControl.TabPages.Add(tabDSP);
                }
                if (!tabDeviceControl.TabPages.Contains(tabMeters))
                {
                    tabDeviceControl.TabPages.Add(tabMeters);
                }
                if (!tabDeviceControl.TabPages.Contains(tabMeterDynam))
                {
                    tabDeviceControl.TabPages.Add(tabMeterDynam);
                }
                if (!tabDeviceControl.TabPages.Contains(tabMetersAutoLev))
                {
                    tabDeviceControl.TabPages.Add(tabMetersAutoLev);
                }
            }
            else
            {
                if (tabDeviceControl.TabPages.Contains(tabDSP))
                {
                    tabDeviceControl.TabPages.Remove(tabDSP);
                }
                if (tabDeviceControl.TabPages.Contains(tabMeters))
                {
                    tabDeviceControl.TabPages.Remove(tabMeters);
                }
                if (tabDeviceControl.TabPages.Contains(tabMeterDynam))
                {
                    tabDeviceControl.TabPages.Remove(tabMeterDynam);
                }
                if (tabDeviceControl.TabPages.Contains(tabMetersAutoLev))
                {
                    tabDeviceControl.TabPages.Remove(tabMetersAutoLev);
                }
            }
            
            //Events Log
            if (myDevice.isZoneMixer || myDevice.isNx)
            {
                if (!tabDeviceControl.TabPages.Contains(tabEvents))
                {
                    tabDeviceControl.TabPages.Add(tabEvents);
                }
                if (!tabDeviceControl.TabPages.Contains(tabLog))
                {
                    tabDeviceControl.TabPages.Add(tabLog);
                }
            }
            else
            {
                if (tabDeviceControl.TabPages.Contains(tabEvents))
                {
                    tabDeviceControl.TabPages.Remove(tabEvents);
                }
                if (tabDeviceControl.TabPages.Contains(tabLog))
                {
                    tabDeviceControl.TabPages.Remove(tabLog);
                }
            }


            // The AES status menu is shown only when AES inputs are installed, and its receiver
            // entries are trimmed below.
            if (mnuAES != null) mnuAES.Visible = myDevice.aes3InputsInstalled;
			// Receivers 3 and 4 are shown only on amps with more than four channels.
			if (mc3 != null) {
				if(mc3[2] !=null)
					mc3[2].Visible = myDevice.ampChannels >4 ;
				if(mc3[3] != null)
					mc3[3].Visible = myDevice.ampChannels > 4;
			}
			// Sample rate selection is offered when any audio source that needs a clock is
			// present: AES, either DSP or network audio.
			if (mnuSampleRate != null)
				mnuSampleRate.Visible = (myDevice.aes3InputsInstalled || myDevice.dsp1Installed || myDevice.dsp2Installed || myDevice.NetworkAudioInstalled);

			if (mnuDVCA != null) {
				mnuDVCA.Visible = myDevice.dsp1Installed || myDevice.dsp2Installed;
			}
			if (mnuDSPEnable != null) {
				mnuDSPEnable.Visible = myDevice.dsp1Installed || myDevice.dsp2Installed;
			}
		}
        #endregion

        #region OnLineAndHasFullAccess Predicate
        /// <summary>
        /// Requires a device; myDevice must be non-null when this is called. Menu predicates use it
        /// to enable commands only when the device is online, has not failed, and has full access.
        /// </summary>
        bool onlineAndHasFullAccess()
		{
			return !myDevice.deviceAccess.Offline && !myDevice.deviceAccess.Failed && myDevice.deviceAccess.Full_Access;
		}
		#endregion

		#region showPDF Method
		void showPDF(string filename) {
				// CodeBase is a file URI, so the first six characters (the "file:/" prefix) are
				// stripped to get a local directory. The manual path is resolved next to the
				// executing assembly.
				string path = System.IO.Path.GetDirectoryName (System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).Substring (6) + @"\" + filename;
				try {
					// The file is opened by the program the shell associates with it. Any failure
					// is reported with the resolved path, and nothing else happens.
					Process.Start(path);
				}
				catch (Exception ex) {
					MessageBox.Show("Unable to launch PDF viewer.\n\nPath: " + path + "\n\nError: " + ex.Message, "Unable to launch PDF viewer");
					return;
				}
		}
		#endregion

		#region Device Commands
		/// <summary>
		/// Returns null for models that are not nX, meaning no manual menu entry.
		/// </summary>
		public override ToolStripMenuItem getManualCommand() {
			// The platform A flag is checked before the plain nX flag, so a device with both set
			// gets the first manual.
			if (myDevice.isNx_PlatformA)
				return new ToolStripMenuItem("nX Manual", null, (s, e) => { showPDF(@"Manuals\nXa manual.pdf"); });
			else if (myDevice.isNx)
				return new ToolStripMenuItem("nX Manual", null, (s, e) => { showPDF(@"Manuals\nX manual.pdf"); });
			else
				return null;
		}
		/// <summary>
		/// Each read rebuilds these menu items and replaces the fields that hold them, so later
		/// visibility updates affect only the most recently built menu.
		/// </summary>
		public override List<ToolStripItem> getMenuCommands
		{
			get
			{
				// This extends the base class's list and starts an empty one if the base returns
				// null.
				List<ToolStripItem> items = base.getMenuCommands;
				if (items == null)
					items = new List<ToolStripItem>();
				if (myDevice != null)
				{
						// The predicate is evaluated on the menu item later, through
						// CheckAllPredicates, not once here.
						items.Add(new PredicatedMenuItem("Power On Delay",
						new EventHandler(onDelayClick), onlineAndHasFullAccess));
					if (myDevice.isNx) {
						PredicatedMenuItemGroup nxGroup = new PredicatedMenuItemGroup ("nX");
						// Unlike the other nX command, the sleep time needs only full access and
						// is available offline too.
						nxGroup.Add (new PredicatedMenuItem ("Idle Time Before Sleep", new EventHandler (onIdleTimeBeforeSleepClick), () => { return myDevice.deviceAccess.Full_Access; }));
						nxGroup.Add(new PredicatedMenuItem ("Clear All Stored Presets", new EventHandler (onClearAllStoredPresets), onlineAndHasFullAccess));
						items.Add (new ToolStripSeparator ());
						items.AddRange (nxGroup.Items());
						items.Add (new ToolStripSeparator ());
					}
                    // The factory options can be toggled by hand only while the device is offline;
                    // online, they come from the device itself.
                    if (myDevice.deviceAccess.Offline)
					{
						// Rebuilt on every read; the previous items in mnuInstalledOpts are
						// replaced, not reused.
						mc1 = new ToolStripMenuItem("Factory Installed Options");
						// Each click only flips the device flag. The item never changes its own
						// Checked state, so the checkmark follows whatever the options handler
						// sets.
						mnuInstalledOpts[0] = new ToolStripMenuItem("DSP Option", null, (s, e) => { myDevice.dsp1Installed = !myDevice.dsp1Installed; }) { Checked = myDevice.dsp1Installed };
						mnuInstalledOpts[1] = new ToolStripMenuItem("AES/EBU Inputs", null, (s, e) => { myDevice.aes3InputsInstalled = !myDevice.aes3InputsInstalled; }) { Checked = myDevice.aes3InputsInstalled };
						mnuInstalledOpts[2] = new ToolStripMenuItem("Cobranet I/O", null, (s, e) => { myDevice.cobranetInstalled = !myDevice.cobranetInstalled; }) { Checked = myDevice.cobranetInstalled };
						mnuInstalledOpts[3] = new ToolStripMenuItem("HPF Option", null, (s, e) => { myDevice.hpfInstalled = !myDevice.hpfInstalled; }) { Checked = myDevice.hpfInstalled };
						mnuInstalledOpts[4] = new ToolStripMenuItem("Mic Pre Option", null, (s, e) => { myDevice.micPreInstalled = !myDevice.micPreInstalled; }) { Checked = myDevice.micPreInstalled };
						mnuInstalledOpts[5] = new ToolStripMenuItem("Dante I/O", null, (s, e) => { myDevice.DanteInstalled = !myDevice.DanteInstalled; }) { Checked = myDevice.DanteInstalled };

						// On two-input models the HPF and mic pre options are hidden. The
						// option-change handler can later set their visibility again from the
						// model flags.
						if (myDevice.numberInputChannels() == 2)
						{
							mnuInstalledOpts[3].Visible = false;
							mnuInstalledOpts[4].Visible = false;
						}
						mc1.DropDownItems.AddRange(mnuInstalledOpts);
						items.Add(mc1);
					}
					// The AES menu and all four receivers are always built. Whether they are
					// visible is decided afterwards by the options handler.
					mnuAES = new ToolStripMenuItem("AES/EBU Receiver Status");
					mc3[0] = new ToolStripMenuItem("AES/EBU Receiver 1 Status", null, (s, e) => { ShowAESStatus(0); });
					mnuAES.DropDownItems.Add(mc3[0]);
					mc3[1] = new ToolStripMenuItem("AES/EBU Receiver 2 Status", null, (s, e) => { ShowAESStatus(1); });
					mnuAES.DropDownItems.Add(mc3[1]);
					mc3[2] = new ToolStripMenuItem("AES/EBU Receiver 3 Status", null, (s, e) => { ShowAESStatus(2); });
					mnuAES.DropDownItems.Add(mc3[2]);
					mc3[3] = new ToolStripMenuItem("AES/EBU Receiver 4 Status", null, (s, e) => { ShowAESStatus(3); });
					mnuAES.DropDownItems.Add(mc3[3]);
					items.Add(mnuAES);

					// The handler is virtual, so a subclass can change what this menu entry opens.
					mnuSampleRate = new ToolStripMenuItem("Sample Rate and Master Clock Selection", null, onSamplingFreqClick);
					items.Add(mnuSampleRate);

					mnuDVCA = new ToolStripMenuItem("DVCA Control", null, onDVCAClick);
					mnuDSPEnable = new ToolStripMenuItem("DSP Enable/Disable Control", null, onDSPEnableClick);
					// Visibility is set here and set again by the options handler at the end of
					// this getter, using the same DSP rule.
					mnuDVCA.Visible = myDevice.dsp1Installed || myDevice.dsp2Installed;
					mnuDSPEnable.Visible = myDevice.dsp1Installed || myDevice.dsp2Installed;
					items.Add (mnuDVCA);
					items.Add (mnuDSPEnable);


					deviceAccess_AccessChange();	// so changes to visible options are acted on
				}
				// Runs even without a device; the handler returns at once in that case.
				myDevice_onInstalledOptionsChange();	// now that we have the menus...
				return items;
			}
		}
		#endregion
		#region Command Handlers
		/// <summary>
		/// Reuses one delay window and recreates it once it has been closed and disposed.
		/// </summary>
		void onDelayClick(object sender, EventArgs e)
		{
			if (frmDelay == null)
				frmDelay = new PrineLix.Amp.frmAmpDelay(myDevice);
			if (frmDelay.IsDisposed || frmDelay.Disposing)
				frmDelay = new PrineLix.Amp.frmAmpDelay (myDevice);
			// nX models get a step of 200 and a maximum of 25400, which is 127 steps.
			if (myDevice.isNx) {
				// These values are applied on every click, including to a window that is being
				// reused. Other models keep whatever the window already has.
				frmDelay.Increment = 200;
				frmDelay.Maximum = 25400;
			}
			frmDelay.Show();
		}
		void onIdleTimeBeforeSleepClick(object sender, EventArgs e)
		{
			// The sleep dialog is created and reused the same way as the delay window, and it is
			// shown without BringToFront.
			if (sleepTimeDialog == null) sleepTimeDialog = new SleepTimeDialog(myDevice);
			if (sleepTimeDialog.IsDisposed || sleepTimeDialog.Disposing)
				sleepTimeDialog = new SleepTimeDialog(myDevice);
			sleepTimeDialog.Show();
		}

		private void ProgressIndicatorCallback(int pos) {
            // Only acts while a clear-all run is in progress; updates arriving after completion or
            // from other preset activity are ignored.
            if (clearAllPresetsProgressIndicatorValid) {
                // Each update moves the indicator to the position reported by the device, so
                // positions run from the start up to 31.
                clearAllPresetsProgressIndicator.SetPosition(pos);
				// Position 31 is the final step, matching the step count of 31 given to the
				// indicator in onClearAllStoredPresets. On reaching it the handler unsubscribes
				// itself and closes the indicator, so a later clear starts from a fresh
				// subscription.
				if(pos==31) {
					((CalmeVan.Dalvitra_Devices.DalvitraEthDevice)device).PresetInfoUpdate -= ProgressIndicatorCallback;
					clearAllPresetsProgressIndicator.Done();
					clearAllPresetsProgressIndicatorValid = false;
				}
			}
        }

    void onClearAllStoredPresets(object sender, EventArgs e)
		{
			// A blank or whitespace-only device name falls back to the model name so the
			// confirmation always names something.
			string name = device.DeviceName.Trim();
			if (name.Length == 0)
				name = device.ModelName;
			if(MessageBox.Show("Clear all stored presets in device '" + name + "'?", "Clear All Presets?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
				if (MessageBox.Show("Are you sure?", "Confirm: Clear All Presets?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes) {
					// The indicator is created and subscribed before ClearAllPresets is sent so
					// that the first progress update from the device is not missed. Two Yes
					// answers are required; No or Cancel at either prompt does nothing.
					clearAllPresetsProgressIndicator=new ProgressIndicator("Clearing presets...", 31, 30000);
					((CalmeVan.Dalvitra_Devices.DalvitraEthDevice)device).PresetInfoUpdate += ProgressIndicatorCallback;
					clearAllPresetsProgressIndicatorValid = true;
					// Completion is detected only when the callback sees position 31. Until then
					// the flag stays true and the subscription stays in place.
					myDevice.ClearAllPresets();
				}
		}
		protected virtual void onSamplingFreqClick(object sender, EventArgs e)
		{
			// The clock window is reused until it is disposed, and it is created as a fresh
			// instance afterwards.
			if (frmMCLK == null)
				frmMCLK = new MClkSelection();
			else if (frmMCLK.IsDisposed || frmMCLK.Disposing) 
				frmMCLK = new MClkSelection();
			// The window's settings are refreshed from the device on every open, not only when it
			// is first created.
			frmMCLK.MdiParent = MdiParent;
			frmMCLK.DanteInstalled = device.DanteInstalled;
			frmMCLK.Access = device.deviceAccess;
			frmMCLK.MasterClock = device.MasterClock;
			// Receiver 0's AES input is always the one passed as the AES master clock source,
			// whichever receivers exist.
			frmMCLK.AESMasterClk = device.getAES_Input(0);
			frmMCLK.Show();
			frmMCLK.BringToFront();
		}
		protected virtual void onDVCAClick(object sender, EventArgs e) {
			// With no device the click does nothing. The window is recreated when it is missing or
			// disposed, and then rebound to the device's VCA levels, link manager and access on
			// every open.
			if (device != null) {
				// The VCA window is stored on the device, not on this control, so every view of
				// the same device shares one instance.
				if (device.VCAS.ControlWindow == null)
					device.VCAS.ControlWindow = new frmVCAControls ();
				if (device.VCAS.ControlWindow.IsDisposed || device.VCAS.ControlWindow.Disposing)
					device.VCAS.ControlWindow = new frmVCAControls ();
				((frmVCAControls)device.VCAS.ControlWindow).VCALevels = device.VCAS;
				((frmVCAControls)device.VCAS.ControlWindow).LinkManager = device.linkManager;
				((frmVCAControls)device.VCAS.ControlWindow).Access = device.deviceAccess;
				device.VCAS.ControlWindow.Show ();
				device.VCAS.ControlWindow.BringToFront ();
			}
		}

		void onDSPEnableClick(object sender, EventArgs e)
		{
			if (device != null)
			{
				// Like the VCA window, this one is stored on the device, and it is given the
				// device again on each open.
				if (device.dspEnableControlWindow == null)
					device.dspEnableControlWindow = new frmDspEnable();
				if (device.dspEnableControlWindow.IsDisposed || device.dspEnableControlWindow.Disposing)
					device.dspEnableControlWindow = new frmDspEnable();
				((frmDspEnable)device.dspEnableControlWindow).Device = device;
				device.dspEnableControlWindow.Show();
				device.dspEnableControlWindow.BringToFront();
			}
		}
		private void ShowAESStatus(int receiverNumber)
		{
			if (myDevice != null) {
				// The receiver number comes from the mc3 click lambdas and is always from 0 to 3.
				AESInput input = myDevice.getAES_Input(receiverNumber);
				// Each AES receiver keeps its own status window, reused until it is disposed.
				if (input.ControlWindow == null)
					input.ControlWindow = new AESControl();
				if (input.ControlWindow.IsDisposed || input.ControlWindow.Disposing)
					input.ControlWindow = new AESControl();
				((AESControl)input.ControlWindow).AESInput = input;
				input.ControlWindow.MdiParent = this.MdiParent;
				input.ControlWindow.Show();
				input.ControlWindow.BringToFront();
			}
		}
		#endregion
		#region DeviceAccess_AccessChange Event Handler

		/// <summary>
		/// The same guards and UI-thread re-posting are used here as in the options handler, so it
		/// is safe to call before the handle exists or from device threads.
		/// </summary>
		protected virtual void deviceAccess_AccessChange() {
			if (myDevice == null || IsDisposed || !IsHandleCreated) return;
			if (InvokeRequired) {
				BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange));
				return;
			}
			// Channel menu items are enabled for either audio-only or full access. Predicate-based
			// menu items are then re-evaluated against the new access state.
			bool val = (myDevice.deviceAccess.Audio_Only_Access || myDevice.deviceAccess.Full_Access);
			for (int i = 0; i < mcChans.Length; i++) {
				if (mcChans[i] != null) mcChans[i].Enabled = val;
			}
			// mnuDev is the base window's menu. Each predicated item in it is re-evaluated, which
			// enables or disables commands such as Power On Delay.
			PredicatedMenuItem.CheckAllPredicates (mnuDev.Items);
		}
		#endregion
		#region Base class overrides (Clipboard, SetMDIParent)
		/// <summary>
		/// Setting the clipboard passes it to both control surfaces. The getter returns the base
		/// class's stored value.
		/// </summary>
		public override clipboard Clipboard
		{
			get
			{
				return _clipboard;
			}
			set
			{
				// The base setter stores the value that the getter returns through _clipboard.
				base.Clipboard = value;
				peMultiAmpControlSurface1.Clipboard = value;
				peMultiAmpDSPControlSurface1.Clipboard = value;
			}
		}
		public override void setMdiParent(Form _mdiParent)
		{
			base.setMdiParent(_mdiParent);
			// Only the DSP surface receives the MDI parent; the other surfaces get none from this
			// class.
			peMultiAmpDSPControlSurface1.MDI_Parent = _mdiParent;
		}

		#endregion

		/// <summary>
		/// Only the meter control on the selected page stays logged in, which limits meter traffic
		/// to the page being viewed. The device setter calls this with null arguments.
		/// </summary>
		private void tabDeviceControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
			// Each of the three meter controls is checked independently, so selecting any other
			// page logs out all three.
			if (tabMeters == tabDeviceControl.SelectedTab)
			{
				peMultiAmpMeterControl1.login();
			}
			else{
				peMultiAmpMeterControl1.logout();
			}
			if (tabMeterDynam == tabDeviceControl.SelectedTab)
			{
				peMultiAmpDynMeterControl1.login();
			}
			else {
				peMultiAmpDynMeterControl1.logout ();
			}
			if (tabMetersAutoLev == tabDeviceControl.SelectedTab)
			{
				peMultiAmpAutoLevMeterControl1.login();
			}
			else {
				peMultiAmpAutoLevMeterControl1.logout();
			}
		}

        /// <summary>
        /// Clearing a preset also blanks the comment on each output channel. This assumes every
        /// output is an AmpDSPInOut_AmpChannel wrapping a PEMultiAmpChannel; any other type makes
        /// the "as" cast produce null and throw.
        /// </summary>
        protected override void AdditionalDeviceSpecificClearPresetBehavior(DalvitraDevice dev)
        {
			// This covers every output of the device passed in, which is not necessarily the
			// device currently shown by this window.
			int netChannels = dev.numberOutputChannels();
			for (int i = 0; i < netChannels; i++)
				((dev.Outputs(i) as CalmeVan.Dalvitra_Devices.Amp.AmpDSPInOut_AmpChannel).AmpChannel as CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpChannel).Comment = "";
        }
    }
}
