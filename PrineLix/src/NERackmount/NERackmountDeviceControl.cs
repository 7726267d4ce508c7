/*
 * Hosts the tabbed editor for one rack-mount device: a set of child surfaces, meter views and
 * network property pages, plus the menu commands for that device. The device property setter hands
 * the device to the child controls and subscribes to its access, installed-option, meter-type and
 * front-panel events. myDevice_onInstalledOptionsChange then decides which optional tabs exist,
 * based on the installed options and the net matrix mode. getMenuCommands rebuilds the menu items
 * on every read and then replays the handlers so the new items show the device's state. Each event
 * handler bails out until a window handle exists, and re-posts itself to the UI thread with
 * BeginInvoke. Each meter control is logged in only while its own tab is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Xml.XPath;
using System.Xml.Xsl;


using CalmeVan;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices;


using PrineLix.PEMultiAmp;
using PrineLix.NERackmount;
using PrineLix.AudioControls;
using PrineLix.CobraNet;

namespace PrineLix.NERackmount
{
	/// <summary>
	/// Contains a virtual depiction of the NE Rackmount front panel.
	/// </summary>
	public class NERackmountDeviceControl : PrineLix.DalvitraDeviceControl
	{
		/// <summary>
		/// Backing field for the device property, kept equal to base.device; null when no device is
		/// attached.
		/// </summary>
		protected NERackmountDevice myDevice;
		/// <summary>
		/// Guards only the device setter, so detaching, assigning and reattaching events happen as
		/// one step.
		/// </summary>
		readonly Object lockObject = new object();

        /// <summary>
        /// DSP bypass menu items indexed by device channel: 0-7 map to input channels and 8-15 to
        /// output channels, as decoded in onDSPBypassClick; deviceAccess_AccessChange skips null
        /// entries.
        /// </summary>
        readonly ToolStripMenuItem[] mc2 = new ToolStripMenuItem[16];
        /// <summary>
        /// Four AES/EBU receiver status items, rebuilt by getMenuCommands; index n opens receiver
        /// n.
        /// </summary>
        readonly ToolStripMenuItem[] mc3 = new ToolStripMenuItem[4];
        /// <summary>
        /// Factory option items, created only while the device is offline. Order is AES inputs, AES
        /// outputs, CobraNet, preamp 1-4, preamp 5-8, Dante; myDevice_onInstalledOptionsChange
        /// relies on this order and skips null entries.
        /// </summary>
        readonly ToolStripMenuItem[] mc4 = new ToolStripMenuItem[6];
        /// <summary>
        /// Clock selection window kept between clicks and recreated once it has been disposed.
        /// </summary>
        private MClkSelection frmMCLK;


		/// <summary>
		/// Owns the tooltip component; disposed in Dispose.
		/// </summary>
		private IContainer components;
		private TabPage tabCobranet;
		private TabPage tabCobranetRx;
		private TabPage tabCobranetTx;
		private TabPage tabMeters;
		private TabPage tabRemotes;
		private PrineLix.CobraNet.CobranetProperties cobranetProperties1;
		private NERackmountControlSurface neRackmountControlSurface1;
		private NERackmountRemoteControlSurface neRackmountRemoteControlSurface1;
		private TabPage tabMeterDyn;
		private TabPage tabMeterAutoLev;
		private NERackmountMeterControl neRackmountMeterControl1;
		private NERackmountDynMeterControl neRackmountDynMeterControl1;
		private NERackmountAutoLevMeterControl neRackmountAutoLevMeterControl1;
		private PrineLix.PEMultiAmp.NERackmountSourceControlSurface neRackmountSourceControlSurface1;
		private NERackmountCobranetTxControlSurface neRackmountCobranetTxControlSurface1;
		private TabPage tabNetMatrixInput;
		private NERackmountNetMatrixInputControlSurface neRackmountNetMatrixInputControlSurface1;
		private TabPage tabNetMatrixOutput;
        private NERackmountNetMatrixOutputControlSurface neRackmountNetMatrixOutputControlSurface1;
		private TabPage tabES;
		private PrineLix.CobraNet.EthersoundProperties ethersoundProperties1;
		private ToolTip toolTip1;
        /// <summary>
        /// Menu items created by getMenuCommands; they stay null until the menu is first built,
        /// which is why several handlers null-check them.
        /// </summary>
        private ToolStripMenuItem mc1;
        private ToolStripMenuItem mnuAES;
        private ToolStripMenuItem mnuSampleRate;
        private ToolStripMenuItem mnuDVCA;
        private ToolStripMenuItem mnuDSPEnable;
        private ToolStripMenuItem mnuNetMatrix;
        private ToolStripMenuItem mnuMeterTypes;
        private ToolStripMenuItem mnuMeterDBU;
        private ToolStripMenuItem mnuMeterVU;
        private ToolStripMenuItem mnuMeterFS;
        private ToolStripMenuItem mnuFrontPanel;


		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="subPresetServer">A preset server.</param>
		/// <param name="bulkParameterService">A service to assist in loading/saving parameters.</param>
		public NERackmountDeviceControl(CalmeVan.DalvitraSubPresetServer subPresetServer, CalmeVan.IBulkParameterService bulkParameterService)
			: base(subPresetServer, bulkParameterService)
		{
			// The control starts with no device; assign the device property later to wire
			// everything up.
			this.InitializeComponent();
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="subPresetServer">A preset server.</param>
		/// <param name="bulkParameterService">A service to assist in loading/saving parameters.</param>
		/// <param name="RMDevice">An instance of NERackmountDevice to use.</param>
		public NERackmountDeviceControl(CalmeVan.DalvitraSubPresetServer subPresetServer, CalmeVan.IBulkParameterService bulkParameterService, NERackmountDevice RMDevice)
			: base(subPresetServer, bulkParameterService)
		{
			this.InitializeComponent();
			// Assigns through the property so the child controls and event subscriptions are set
			// up. No handle exists yet, so the refresh calls in the setter return early;
			// OnHandleCreated repeats them.
			this.device = RMDevice;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// Base handling runs first so the handle is usable before the handlers below test
			// IsHandleCreated.
			base.OnHandleCreated(e);
			// Replays the refreshes that returned early while there was no handle: tab layout,
			// meter login state for the selected tab (the handler ignores its null arguments) and
			// meter-type checks.
			myDevice_onInstalledOptionsChange();
			tabDeviceControl_SelectedIndexChanged(null, null);
			myDevice_onMeterTypeChange();
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Setting the property to null unsubscribes from the device's events and clears
				// the child controls' device references.
				device = null;
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.neRackmountControlSurface1 = new PrineLix.NERackmount.NERackmountControlSurface();
			this.tabCobranet = new System.Windows.Forms.TabPage();
			this.cobranetProperties1 = new PrineLix.CobraNet.CobranetProperties();
			this.tabCobranetRx = new System.Windows.Forms.TabPage();
			this.neRackmountSourceControlSurface1 = new PrineLix.PEMultiAmp.NERackmountSourceControlSurface();
			this.tabCobranetTx = new System.Windows.Forms.TabPage();
			this.neRackmountCobranetTxControlSurface1 = new PrineLix.NERackmount.NERackmountCobranetTxControlSurface();
			this.tabMeters = new System.Windows.Forms.TabPage();
			this.neRackmountMeterControl1 = new PrineLix.NERackmount.NERackmountMeterControl();
			this.tabRemotes = new System.Windows.Forms.TabPage();
			this.neRackmountRemoteControlSurface1 = new PrineLix.NERackmount.NERackmountRemoteControlSurface();
			this.tabMeterDyn = new System.Windows.Forms.TabPage();
			this.neRackmountDynMeterControl1 = new PrineLix.NERackmount.NERackmountDynMeterControl();
			this.tabMeterAutoLev = new System.Windows.Forms.TabPage();
			this.neRackmountAutoLevMeterControl1 = new PrineLix.NERackmount.NERackmountAutoLevMeterControl();
			this.tabNetMatrixInput = new System.Windows.Forms.TabPage();
			this.neRackmountNetMatrixInputControlSurface1 = new PrineLix.NERackmount.NERackmountNetMatrixInputControlSurface();
			this.tabNetMatrixOutput = new System.Windows.Forms.TabPage();
			this.neRackmountNetMatrixOutputControlSurface1 = new PrineLix.NERackmount.NERackmountNetMatrixOutputControlSurface();
			this.tabES = new System.Windows.Forms.TabPage();
			this.ethersoundProperties1 = new PrineLix.CobraNet.EthersoundProperties();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabProperties.SuspendLayout();
			this.tabSecurity.SuspendLayout();
			this.tabDeviceControl.SuspendLayout();
			this.tabControlSurface.SuspendLayout();
			this.tabCobranet.SuspendLayout();
			this.tabCobranetRx.SuspendLayout();
			this.tabCobranetTx.SuspendLayout();
			this.tabMeters.SuspendLayout();
			this.tabRemotes.SuspendLayout();
			this.tabMeterDyn.SuspendLayout();
			this.tabMeterAutoLev.SuspendLayout();
			this.tabNetMatrixInput.SuspendLayout();
			this.tabNetMatrixOutput.SuspendLayout();
			this.tabES.SuspendLayout();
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
			this.tabSecurity.Size = new System.Drawing.Size(976, 691);
			this.tabSecurity.UseVisualStyleBackColor = true;
			// 
			// deviceProperties
			// 
			this.deviceProperties.Size = new System.Drawing.Size(672, 497);
			// 
			// deviceSecurity
			// 
			this.deviceSecurity.Size = new System.Drawing.Size(976, 691);
			// 
			// tabDeviceControl
			// 
			this.tabDeviceControl.Controls.Add(this.tabNetMatrixInput);
			this.tabDeviceControl.Controls.Add(this.tabNetMatrixOutput);
			this.tabDeviceControl.Controls.Add(this.tabES);
			this.tabDeviceControl.Controls.Add(this.tabCobranet);
			this.tabDeviceControl.Controls.Add(this.tabCobranetRx);
			this.tabDeviceControl.Controls.Add(this.tabCobranetTx);
			this.tabDeviceControl.Controls.Add(this.tabMeters);
			this.tabDeviceControl.Controls.Add(this.tabRemotes);
			this.tabDeviceControl.Controls.Add(this.tabMeterDyn);
			this.tabDeviceControl.Controls.Add(this.tabMeterAutoLev);
			this.tabDeviceControl.Size = new System.Drawing.Size(984, 720);
			this.tabDeviceControl.SelectedIndexChanged += new System.EventHandler(this.tabDeviceControl_SelectedIndexChanged);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabMeterAutoLev, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabMeterDyn, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabRemotes, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabMeters, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabCobranetTx, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabCobranetRx, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabCobranet, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabES, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabProperties, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabSecurity, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabNetMatrixOutput, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabNetMatrixInput, 0);
			this.tabDeviceControl.Controls.SetChildIndex(this.tabControlSurface, 0);
			// 
			// tabControlSurface
			// 
			this.tabControlSurface.AutoScroll = true;
			this.tabControlSurface.AutoScrollMargin = new System.Drawing.Size(50, 50);
			this.tabControlSurface.AutoScrollMinSize = new System.Drawing.Size(392, 520);
			this.tabControlSurface.Controls.Add(this.neRackmountControlSurface1);
			this.tabControlSurface.Location = new System.Drawing.Point(4, 25);
			this.tabControlSurface.Size = new System.Drawing.Size(976, 691);
			this.tabControlSurface.Text = "DSP Controls";
			this.tabControlSurface.UseVisualStyleBackColor = true;
			// 
			// neRackmountControlSurface1
			// 
			this.neRackmountControlSurface1.BackColor = System.Drawing.SystemColors.Control;
			this.neRackmountControlSurface1.Clipboard = null;
			this.neRackmountControlSurface1.device = null;
			this.neRackmountControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountControlSurface1.Location = new System.Drawing.Point(0, 0);
			this.neRackmountControlSurface1.MDI_Parent = null;
			this.neRackmountControlSurface1.Name = "neRackmountControlSurface1";
			this.neRackmountControlSurface1.Size = new System.Drawing.Size(976, 691);
			this.neRackmountControlSurface1.TabIndex = 0;
			// 
			// tabCobranet
			// 
			this.tabCobranet.AutoScroll = true;
			this.tabCobranet.AutoScrollMinSize = new System.Drawing.Size(550, 390);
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
			this.cobranetProperties1.Size = new System.Drawing.Size(672, 497);
			this.cobranetProperties1.TabIndex = 0;
			// 
			// tabCobranetRx
			// 
			this.tabCobranetRx.AutoScroll = true;
			this.tabCobranetRx.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabCobranetRx.Controls.Add(this.neRackmountSourceControlSurface1);
			this.tabCobranetRx.Location = new System.Drawing.Point(4, 25);
			this.tabCobranetRx.Name = "tabCobranetRx";
			this.tabCobranetRx.Size = new System.Drawing.Size(672, 497);
			this.tabCobranetRx.TabIndex = 5;
			this.tabCobranetRx.Text = "Input Source";
			this.tabCobranetRx.UseVisualStyleBackColor = true;
			// 
			// neRackmountSourceControlSurface1
			// 
			this.neRackmountSourceControlSurface1.AutoScroll = true;
			this.neRackmountSourceControlSurface1.Clipboard = null;
			this.neRackmountSourceControlSurface1.device = null;
			this.neRackmountSourceControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountSourceControlSurface1.Location = new System.Drawing.Point(0, 0);
			this.neRackmountSourceControlSurface1.Name = "neRackmountSourceControlSurface1";
			this.neRackmountSourceControlSurface1.Size = new System.Drawing.Size(672, 497);
			this.neRackmountSourceControlSurface1.TabIndex = 0;
			// 
			// tabCobranetTx
			// 
			this.tabCobranetTx.AutoScroll = true;
			this.tabCobranetTx.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabCobranetTx.Controls.Add(this.neRackmountCobranetTxControlSurface1);
			this.tabCobranetTx.Location = new System.Drawing.Point(4, 25);
			this.tabCobranetTx.Name = "tabCobranetTx";
			this.tabCobranetTx.Size = new System.Drawing.Size(672, 497);
			this.tabCobranetTx.TabIndex = 6;
			this.tabCobranetTx.Text = "Cobranet Tx";
			this.tabCobranetTx.UseVisualStyleBackColor = true;
			// 
			// neRackmountCobranetTxControlSurface1
			// 
			this.neRackmountCobranetTxControlSurface1.Clipboard = null;
			this.neRackmountCobranetTxControlSurface1.device = null;
			this.neRackmountCobranetTxControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountCobranetTxControlSurface1.Location = new System.Drawing.Point(0, 0);
			this.neRackmountCobranetTxControlSurface1.Name = "neRackmountCobranetTxControlSurface1";
			this.neRackmountCobranetTxControlSurface1.Size = new System.Drawing.Size(672, 497);
			this.neRackmountCobranetTxControlSurface1.TabIndex = 0;
			// 
			// tabMeters
			// 
			this.tabMeters.AutoScroll = true;
			this.tabMeters.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabMeters.Controls.Add(this.neRackmountMeterControl1);
			this.tabMeters.Location = new System.Drawing.Point(4, 25);
			this.tabMeters.Name = "tabMeters";
			this.tabMeters.Size = new System.Drawing.Size(672, 497);
			this.tabMeters.TabIndex = 8;
			this.tabMeters.Text = "Meters";
			this.tabMeters.UseVisualStyleBackColor = true;
			// 
			// neRackmountMeterControl1
			// 
			this.neRackmountMeterControl1.Device = null;
			this.neRackmountMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountMeterControl1.Location = new System.Drawing.Point(0, 0);
			this.neRackmountMeterControl1.Name = "neRackmountMeterControl1";
			this.neRackmountMeterControl1.Size = new System.Drawing.Size(672, 497);
			this.neRackmountMeterControl1.TabIndex = 0;
			// 
			// tabRemotes
			// 
			this.tabRemotes.AutoScroll = true;
			this.tabRemotes.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabRemotes.Controls.Add(this.neRackmountRemoteControlSurface1);
			this.tabRemotes.Location = new System.Drawing.Point(4, 25);
			this.tabRemotes.Name = "tabRemotes";
			this.tabRemotes.Size = new System.Drawing.Size(672, 497);
			this.tabRemotes.TabIndex = 9;
			this.tabRemotes.Text = "Logic I/O";
			this.tabRemotes.UseVisualStyleBackColor = true;
			// 
			// neRackmountRemoteControlSurface1
			// 
			this.neRackmountRemoteControlSurface1.device = null;
			this.neRackmountRemoteControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountRemoteControlSurface1.Location = new System.Drawing.Point(0, 0);
			this.neRackmountRemoteControlSurface1.Name = "neRackmountRemoteControlSurface1";
			this.neRackmountRemoteControlSurface1.Size = new System.Drawing.Size(672, 497);
			this.neRackmountRemoteControlSurface1.TabIndex = 0;
			// 
			// tabMeterDyn
			// 
			this.tabMeterDyn.AutoScroll = true;
			this.tabMeterDyn.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabMeterDyn.Controls.Add(this.neRackmountDynMeterControl1);
			this.tabMeterDyn.Location = new System.Drawing.Point(4, 25);
			this.tabMeterDyn.Name = "tabMeterDyn";
			this.tabMeterDyn.Padding = new System.Windows.Forms.Padding(3);
			this.tabMeterDyn.Size = new System.Drawing.Size(672, 497);
			this.tabMeterDyn.TabIndex = 10;
			this.tabMeterDyn.Text = "Meter Dynamics";
			this.tabMeterDyn.UseVisualStyleBackColor = true;
			// 
			// neRackmountDynMeterControl1
			// 
			this.neRackmountDynMeterControl1.Device = null;
			this.neRackmountDynMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountDynMeterControl1.Location = new System.Drawing.Point(3, 3);
			this.neRackmountDynMeterControl1.Name = "neRackmountDynMeterControl1";
			this.neRackmountDynMeterControl1.Size = new System.Drawing.Size(666, 491);
			this.neRackmountDynMeterControl1.TabIndex = 0;
			// 
			// tabMeterAutoLev
			// 
			this.tabMeterAutoLev.AutoScroll = true;
			this.tabMeterAutoLev.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabMeterAutoLev.Controls.Add(this.neRackmountAutoLevMeterControl1);
			this.tabMeterAutoLev.Location = new System.Drawing.Point(4, 25);
			this.tabMeterAutoLev.Name = "tabMeterAutoLev";
			this.tabMeterAutoLev.Padding = new System.Windows.Forms.Padding(3);
			this.tabMeterAutoLev.Size = new System.Drawing.Size(672, 497);
			this.tabMeterAutoLev.TabIndex = 11;
			this.tabMeterAutoLev.Text = "Meter AutoLeveler";
			this.tabMeterAutoLev.UseVisualStyleBackColor = true;
			// 
			// neRackmountAutoLevMeterControl1
			// 
			this.neRackmountAutoLevMeterControl1.Device = null;
			this.neRackmountAutoLevMeterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountAutoLevMeterControl1.Location = new System.Drawing.Point(3, 3);
			this.neRackmountAutoLevMeterControl1.Name = "neRackmountAutoLevMeterControl1";
			this.neRackmountAutoLevMeterControl1.Size = new System.Drawing.Size(666, 491);
			this.neRackmountAutoLevMeterControl1.TabIndex = 0;
			// 
			// tabNetMatrixInput
			// 
			this.tabNetMatrixInput.AutoScroll = true;
			this.tabNetMatrixInput.AutoScrollMinSize = new System.Drawing.Size(835, 653);
			this.tabNetMatrixInput.Controls.Add(this.neRackmountNetMatrixInputControlSurface1);
			this.tabNetMatrixInput.Location = new System.Drawing.Point(4, 25);
			this.tabNetMatrixInput.Name = "tabNetMatrixInput";
			this.tabNetMatrixInput.Padding = new System.Windows.Forms.Padding(3);
			this.tabNetMatrixInput.Size = new System.Drawing.Size(672, 497);
			this.tabNetMatrixInput.TabIndex = 12;
			this.tabNetMatrixInput.Text = "Net Matrix Inputs";
			this.tabNetMatrixInput.UseVisualStyleBackColor = true;
			// 
			// neRackmountNetMatrixInputControlSurface1
			// 
			this.neRackmountNetMatrixInputControlSurface1.BackColor = System.Drawing.SystemColors.Control;
			this.neRackmountNetMatrixInputControlSurface1.Clipboard = null;
			this.neRackmountNetMatrixInputControlSurface1.device = null;
			this.neRackmountNetMatrixInputControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountNetMatrixInputControlSurface1.Location = new System.Drawing.Point(3, 3);
			this.neRackmountNetMatrixInputControlSurface1.MDI_Parent = null;
			this.neRackmountNetMatrixInputControlSurface1.Name = "neRackmountNetMatrixInputControlSurface1";
			this.neRackmountNetMatrixInputControlSurface1.Size = new System.Drawing.Size(835, 653);
			this.neRackmountNetMatrixInputControlSurface1.TabIndex = 0;
			// 
			// tabNetMatrixOutput
			// 
			this.tabNetMatrixOutput.AutoScroll = true;
			this.tabNetMatrixOutput.AutoScrollMinSize = new System.Drawing.Size(976, 910);
			this.tabNetMatrixOutput.Controls.Add(this.neRackmountNetMatrixOutputControlSurface1);
			this.tabNetMatrixOutput.Location = new System.Drawing.Point(4, 25);
			this.tabNetMatrixOutput.Name = "tabNetMatrixOutput";
			this.tabNetMatrixOutput.Padding = new System.Windows.Forms.Padding(3);
			this.tabNetMatrixOutput.Size = new System.Drawing.Size(672, 497);
			this.tabNetMatrixOutput.TabIndex = 13;
			this.tabNetMatrixOutput.Text = "Net Matrix Outputs";
			this.tabNetMatrixOutput.UseVisualStyleBackColor = true;
			// 
			// neRackmountNetMatrixOutputControlSurface1
			// 
			this.neRackmountNetMatrixOutputControlSurface1.BackColor = System.Drawing.SystemColors.Control;
			this.neRackmountNetMatrixOutputControlSurface1.Clipboard = null;
			this.neRackmountNetMatrixOutputControlSurface1.device = null;
			this.neRackmountNetMatrixOutputControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.neRackmountNetMatrixOutputControlSurface1.Location = new System.Drawing.Point(3, 3);
			this.neRackmountNetMatrixOutputControlSurface1.MDI_Parent = null;
			this.neRackmountNetMatrixOutputControlSurface1.Name = "neRackmountNetMatrixOutputControlSurface1";
			this.neRackmountNetMatrixOutputControlSurface1.Size = new System.Drawing.Size(976, 910);
			this.neRackmountNetMatrixOutputControlSurface1.TabIndex = 0;
			// 
			// tabES
			// 
			this.tabES.AutoScroll = true;
			this.tabES.AutoScrollMinSize = new System.Drawing.Size(550, 390);
			this.tabES.Controls.Add(this.ethersoundProperties1);
			this.tabES.Location = new System.Drawing.Point(4, 25);
			this.tabES.Name = "tabES";
			this.tabES.Padding = new System.Windows.Forms.Padding(3);
			this.tabES.Size = new System.Drawing.Size(672, 497);
			this.tabES.TabIndex = 14;
			this.tabES.Text = "EtherSound";
			this.tabES.UseVisualStyleBackColor = true;
			// 
			// ethersoundProperties1
			// 
			this.ethersoundProperties1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ethersoundProperties1.ethersoundDev = null;
			this.ethersoundProperties1.Location = new System.Drawing.Point(3, 3);
			this.ethersoundProperties1.Name = "ethersoundProperties1";
			this.ethersoundProperties1.Size = new System.Drawing.Size(666, 491);
			this.ethersoundProperties1.TabIndex = 0;
			// 
			// NERackmountDeviceControl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(984, 744);
			this.Name = "NERackmountDeviceControl";
			this.tabProperties.ResumeLayout(false);
			this.tabSecurity.ResumeLayout(false);
			this.tabDeviceControl.ResumeLayout(false);
			this.tabControlSurface.ResumeLayout(false);
			this.tabCobranet.ResumeLayout(false);
			this.tabCobranetRx.ResumeLayout(false);
			this.tabCobranetTx.ResumeLayout(false);
			this.tabMeters.ResumeLayout(false);
			this.tabRemotes.ResumeLayout(false);
			this.tabMeterDyn.ResumeLayout(false);
			this.tabMeterAutoLev.ResumeLayout(false);
			this.tabNetMatrixInput.ResumeLayout(false);
			this.tabNetMatrixOutput.ResumeLayout(false);
			this.tabES.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Sets or gets the device represented by this control.
		/// May be null.
		/// </summary>
		public NERackmountDevice device
		{
			// Returns the field directly; may be null.
			get
			{
				return this.myDevice;
			}
			// Switching devices detaches from the old device, pushes the new one (or null) into
			// the children, refreshes, and only then subscribes.
			set
			{
				lock (lockObject)
				{
					// Detaching first stops events from the previous device reaching this control
					// after the switch.
					if (myDevice != null)
					{
						this.myDevice.deviceAccess.AccessChange -= deviceAccess_AccessChange;
						this.myDevice.onInstalledOptionsChange -= myDevice_onInstalledOptionsChange;
						this.myDevice.onMeterTypeChange -= myDevice_onMeterTypeChange;
						this.cobranetProperties1.cobranet = null;
                        this.myDevice.onFrontPanelEnabledChange -= myDevice_onFrontPanelEnabledChange;
                    }

					myDevice = (NERackmountDevice)value;
					// base.device is kept in step so the base class works on the same device.
					base.device = myDevice;
					// These children get the device at once. The Tx and net matrix surfaces and
					// the CobraNet page get it only in myDevice_onInstalledOptionsChange, when the
					// matching option is present, and are cleared here only when the value is
					// null.
					this.neRackmountControlSurface1.device = (NERackmountDevice)value;
					this.neRackmountAutoLevMeterControl1.Device = (NERackmountDevice)value;
					this.neRackmountDynMeterControl1.Device = (NERackmountDevice)value;
					this.neRackmountMeterControl1.Device = (NERackmountDevice)value;
					this.neRackmountRemoteControlSurface1.device = (NERackmountDevice)value;
					this.neRackmountSourceControlSurface1.device = (NERackmountDevice)value;
					this.ethersoundProperties1.ethersoundDev = (NERackmountDevice)value;
					if (value == null)
					{
						this.neRackmountCobranetTxControlSurface1.device = null;
						this.neRackmountNetMatrixInputControlSurface1.device = null;
						this.neRackmountNetMatrixOutputControlSurface1.device = null;
						this.cobranetProperties1.cobranet = null;
					}

					// Refreshes run before subscribing. Without a handle they return early, and
					// OnHandleCreated catches up later.
					if (this.myDevice != null)
					{
						deviceAccess_AccessChange();
						myDevice_onInstalledOptionsChange();
						tabDeviceControl_SelectedIndexChanged(null, null);

						// Subscribed last, so handlers for this device run only once the children
						// hold it.
						this.myDevice.deviceAccess.AccessChange += deviceAccess_AccessChange;
						this.myDevice.onInstalledOptionsChange += myDevice_onInstalledOptionsChange;
						this.myDevice.onMeterTypeChange += myDevice_onMeterTypeChange;
                        this.myDevice.onFrontPanelEnabledChange += myDevice_onFrontPanelEnabledChange;
                    }
				}
			}
		}

        /// <summary>
        /// Updates the front panel menu item; it is checked when the front panel is disabled, to
        /// match the item text "Disable Front Panel Mutes".
        /// </summary>
        void myDevice_onFrontPanelEnabledChange()
        {
            // BeginInvoke needs a created handle, so without one, with no device, or after
            // disposal the update is skipped.
            if (!this.IsHandleCreated || myDevice == null || this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                // Posts the call to the UI thread and returns; the guard runs again there.
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onFrontPanelEnabledChange));
                return;
            }

            this.mnuFrontPanel.Checked = !myDevice.FrontPanelEnabled;
        }

        /// <summary>
        /// Checks exactly the one meter-type item matching MeterType, or none if it matches none of
        /// the three; items not yet built are skipped.
        /// </summary>
        void myDevice_onMeterTypeChange()
        {
            if (!this.IsHandleCreated || myDevice == null || this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onMeterTypeChange));
                return;
            }

            if (mnuMeterDBU != null)
                mnuMeterDBU.Checked = myDevice.MeterType == CalmeVanConstants.METER_TYPES.METER_TYPE_DBU;

            if (mnuMeterVU != null)
                mnuMeterVU.Checked = myDevice.MeterType == CalmeVanConstants.METER_TYPES.METER_TYPE_VU;

            if (mnuMeterFS != null)
                mnuMeterFS.Checked = myDevice.MeterType == CalmeVanConstants.METER_TYPES.METER_TYPE_FS;
        }

		/// <summary>
		/// Syncs the option check marks with the device, then works out which optional tabs to show
		/// and adds or removes tab pages to match.
		/// </summary>
		private void myDevice_onInstalledOptionsChange()
		{
			if (!this.IsHandleCreated || myDevice == null || this.IsDisposed) return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onInstalledOptionsChange));
				return;
			}

			if (this.mc4[0] != null)
				this.mc4[0].Checked = myDevice.aes3InputsInstalled;

			if (this.mc4[1] != null)
				this.mc4[1].Checked = myDevice.aes3OutputsInstalled;

			if (this.mc4[2] != null)
				this.mc4[2].Checked = myDevice.cobranetInstalled;

			if (this.mnuNetMatrix != null)
			{
				this.mnuNetMatrix.Visible = myDevice.NetworkAudioInstalled;
				this.mnuNetMatrix.Checked = myDevice.netAudioMatrix;
			}

			if (this.mc4[3] != null)
				this.mc4[3].Checked = myDevice.preamp1_4Installed;

			if (this.mc4[4] != null)
				this.mc4[4].Checked = myDevice.preamp5_8Installed;

			if (this.mc4[5] != null)
				this.mc4[5].Checked = myDevice.DanteInstalled;

			// Refreshes the EtherSound page whenever the options change.
			this.ethersoundProperties1.initDisplayES();

			// The input source tab is needed if AES inputs, either preamp bank, or network audio
			// without matrix mode is present. Example: only preamp 5-8 installed gives true.
			bool addCobranetSource = false;
			if (myDevice.aes3InputsInstalled ||
				(myDevice.NetworkAudioInstalled && !myDevice.netAudioMatrix) ||
				myDevice.preamp1_4Installed ||
				myDevice.preamp5_8Installed)
			{
				addCobranetSource = true;
				if (!this.tabDeviceControl.TabPages.Contains(tabCobranetRx))
					this.tabDeviceControl.TabPages.Add(tabCobranetRx);
			}

			bool addNetMatrix = false;
			bool addControlSurface = false;
			// Matrix mode replaces the DSP Controls tab with the two matrix tabs and hands the
			// device to their surfaces; otherwise the matrix tabs go and DSP Controls returns.
			if (myDevice.netAudioMatrix)
			{
				addNetMatrix = true;
                this.neRackmountNetMatrixInputControlSurface1.device = myDevice;
                this.neRackmountNetMatrixOutputControlSurface1.device = myDevice;
			}
			else
			{
				addNetMatrix = false;
				addControlSurface = true;
			}

			// Tx tab is shown only outside matrix mode. If both CobraNet and Dante are installed,
			// the Dante check runs second, so the tab reads "Dante Tx".
			bool addCobranetTx = false;
			if (myDevice.cobranetInstalled && !myDevice.netAudioMatrix)
			{
				tabCobranetTx.Text = "CobraNet Tx";
				this.neRackmountCobranetTxControlSurface1.device = myDevice;
				addCobranetTx = true;
			}

			if (myDevice.DanteInstalled && !myDevice.netAudioMatrix)
			{
				tabCobranetTx.Text = "Dante Tx";
				this.neRackmountCobranetTxControlSurface1.device = myDevice;
				addCobranetTx = true;
			}

			bool addCobranetTab = false;
			// The CobraNet property page follows the CobraNet option alone, whatever the matrix
			// mode.
			if (myDevice.cobranetInstalled)
			{
				addCobranetTab = true;
				this.cobranetProperties1.cobranet = myDevice.cobranet;
			}

			bool addES = false;
			if (myDevice.EthersoundInstalled)
				addES = true;

			if (addCobranetSource && !tabDeviceControl.TabPages.Contains(tabCobranetRx))
				tabDeviceControl.TabPages.Add(tabCobranetRx);

			// Removing a page that is not present leaves the collection unchanged, so removals
			// need no Contains check.
			if (!addCobranetSource)
				tabDeviceControl.TabPages.Remove(tabCobranetRx);

			// The two matrix tabs are added as a pair, only when neither is present.
			if (addNetMatrix && !tabDeviceControl.TabPages.Contains(tabNetMatrixInput) && !tabDeviceControl.TabPages.Contains(tabNetMatrixOutput))
			{
				tabDeviceControl.TabPages.Add(tabNetMatrixInput);
				tabDeviceControl.TabPages.Add(tabNetMatrixOutput);
			}

			if (!addNetMatrix)
			{
				tabDeviceControl.TabPages.Remove(tabNetMatrixInput);
				tabDeviceControl.TabPages.Remove(tabNetMatrixOutput);
			}

			if (addControlSurface && !tabDeviceControl.TabPages.Contains(tabControlSurface))
				tabDeviceControl.TabPages.Add(tabControlSurface);

			if (!addControlSurface)
				tabDeviceControl.TabPages.Remove(tabControlSurface);

			if (addCobranetTx && !tabDeviceControl.TabPages.Contains(tabCobranetTx))
				tabDeviceControl.TabPages.Add(tabCobranetTx);

			if (!addCobranetTx)
				tabDeviceControl.TabPages.Remove(tabCobranetTx);

			if (addCobranetTab && !tabDeviceControl.TabPages.Contains(tabCobranet))
			{
				tabDeviceControl.TabPages.Add(tabCobranet);
			}

			if (!addCobranetTab)
				tabDeviceControl.TabPages.Remove(tabCobranet);

			if (addES && !tabDeviceControl.TabPages.Contains(tabES))
			{
				tabDeviceControl.TabPages.Add(tabES);
			}

			if (!addES)
				tabDeviceControl.TabPages.Remove(tabES);

			// The fixed tabs are re-added if missing. Add appends, so any tab restored here lands
			// after the pages already present.
			if (!tabDeviceControl.TabPages.Contains(tabMeterAutoLev))
				tabDeviceControl.TabPages.Add(tabMeterAutoLev);

			if (!tabDeviceControl.TabPages.Contains(tabMeterDyn))
				tabDeviceControl.TabPages.Add(tabMeterDyn);

			if (!tabDeviceControl.TabPages.Contains(tabMeters))
				tabDeviceControl.TabPages.Add(tabMeters);

			if (!tabDeviceControl.TabPages.Contains(tabRemotes))
				tabDeviceControl.TabPages.Add(tabRemotes);

			if (!tabDeviceControl.TabPages.Contains(tabSecurity))
				tabDeviceControl.TabPages.Add(tabSecurity);

			if (!tabDeviceControl.TabPages.Contains(tabProperties))
				tabDeviceControl.TabPages.Add(tabProperties);

			// AES receiver status commands appear only when AES inputs are installed.
			if (mnuAES != null)
				mnuAES.Visible = myDevice.aes3InputsInstalled;
		}


        /// <summary>
		/// A list of command menus offered by this device.
        /// </summary>
		public override List<ToolStripItem> getMenuCommands
        {
            // Each read creates new menu items and overwrites the menu fields, so handlers and
            // refreshes act on the latest set. myDevice is dereferenced, so a device must be
            // attached.
            get
            {
                // Starts from the base class commands, or from an empty list if the base returns
                // null.
                List<ToolStripItem> outMenus = base.getMenuCommands ?? new List<ToolStripItem>();

                // Factory option toggles are offered only while the device is offline.
                if (this.myDevice.deviceAccess.Offline)
                {
                    mc1 = new System.Windows.Forms.ToolStripMenuItem("Factory Installed Options");
                    // Each click inverts one installed-option flag on the device; its check mark
                    // is refreshed by myDevice_onInstalledOptionsChange when the device raises
                    // onInstalledOptionsChange.
                    this.mc4[0] = new System.Windows.Forms.ToolStripMenuItem("8 AES/EBU Inputs", null, delegate(object sender, EventArgs args) { this.myDevice.aes3InputsInstalled = !this.myDevice.aes3InputsInstalled; });
                    this.mc4[0].Checked = this.myDevice.aes3InputsInstalled;
                    this.mc4[1] = new System.Windows.Forms.ToolStripMenuItem("8 AES/EBU Outputs", null, delegate(object sender, EventArgs args) { this.myDevice.aes3OutputsInstalled = !this.myDevice.aes3OutputsInstalled; });
                    this.mc4[1].Checked = this.myDevice.aes3OutputsInstalled;
                    this.mc4[2] = new System.Windows.Forms.ToolStripMenuItem("Cobranet I/O", null, delegate(object sender, EventArgs args) { this.myDevice.cobranetInstalled = !this.myDevice.cobranetInstalled; });
                    this.mc4[2].Checked = this.myDevice.cobranetInstalled;
                    this.mc4[3] = new System.Windows.Forms.ToolStripMenuItem("Analog Preamp 1-4", null, delegate(object sender, EventArgs args) { this.myDevice.preamp1_4Installed = !this.myDevice.preamp1_4Installed; });
                    this.mc4[3].Checked = this.myDevice.preamp1_4Installed;
                    this.mc4[4] = new System.Windows.Forms.ToolStripMenuItem("Analog Preamp 5-8", null, delegate(object sender, EventArgs args) { this.myDevice.preamp5_8Installed = !this.myDevice.preamp5_8Installed; });
                    this.mc4[4].Checked = this.myDevice.preamp5_8Installed;
                    this.mc4[5] = new System.Windows.Forms.ToolStripMenuItem("Dante I/O", null, delegate(object sender, EventArgs args) { this.myDevice.DanteInstalled = !this.myDevice.DanteInstalled; });
                    this.mc4[5].Checked = this.myDevice.DanteInstalled;
                    // Adds all six option items under the one parent.
                    mc1.DropDownItems.AddRange(this.mc4);
                    outMenus.Add(mc1);
                }

                // Clicks set MeterType; check marks come from myDevice_onMeterTypeChange, not from
                // the click.
                this.mnuMeterTypes = new System.Windows.Forms.ToolStripMenuItem("Meter Display");
                this.mnuMeterDBU = new System.Windows.Forms.ToolStripMenuItem("dBu", null, delegate(object sender, EventArgs args) { myDevice.MeterType = CalmeVanConstants.METER_TYPES.METER_TYPE_DBU; });

                this.mnuMeterVU = new System.Windows.Forms.ToolStripMenuItem("VU", null, delegate(object sender, EventArgs args) { myDevice.MeterType = CalmeVanConstants.METER_TYPES.METER_TYPE_VU; });

                this.mnuMeterFS = new System.Windows.Forms.ToolStripMenuItem("FS", null, delegate(object sender, EventArgs args) { myDevice.MeterType = CalmeVanConstants.METER_TYPES.METER_TYPE_FS; });

                this.mnuMeterTypes.DropDownItems.Add(this.mnuMeterDBU);
                this.mnuMeterTypes.DropDownItems.Add(this.mnuMeterVU);
                this.mnuMeterTypes.DropDownItems.Add(this.mnuMeterFS);
                outMenus.Add(this.mnuMeterTypes);

                // Visibility of this submenu is set by myDevice_onInstalledOptionsChange from the
                // AES inputs option.
                this.mnuAES = new System.Windows.Forms.ToolStripMenuItem("AES/EBU Receiver Status");

                this.mc3[0] = new System.Windows.Forms.ToolStripMenuItem("AES/EBU Receiver 1 Status", null, onAESRx1Click);
                this.mnuAES.DropDownItems.Add(this.mc3[0]);

                this.mc3[1] = new System.Windows.Forms.ToolStripMenuItem("AES/EBU Receiver 2 Status", null, onAESRx2Click);
                this.mnuAES.DropDownItems.Add(this.mc3[1]);

                this.mc3[2] = new System.Windows.Forms.ToolStripMenuItem("AES/EBU Receiver 3 Status", null, onAESRx3Click);
                this.mnuAES.DropDownItems.Add(this.mc3[2]);

                this.mc3[3] = new System.Windows.Forms.ToolStripMenuItem("AES/EBU Receiver 4 Status", null, onAESRx4Click);
                this.mnuAES.DropDownItems.Add(this.mc3[3]);

                outMenus.Add(this.mnuAES);

				this.mnuSampleRate = new System.Windows.Forms.ToolStripMenuItem("Sample Rate and Master Clock Selection", null, onSamplingFreqClick);

                outMenus.Add(this.mnuSampleRate);

				this.mnuDVCA = new ToolStripMenuItem("DVCA Control", null, this.onDVCAClick);
				this.mnuDSPEnable = new ToolStripMenuItem("DSP Enable/Disable Control", null, onDSPEnableClick);
                this.mnuNetMatrix = new ToolStripMenuItem("Net Matrix", null, this.onNetAudioMatrixClick);
                this.mnuFrontPanel = new ToolStripMenuItem("Disable Front Panel Mutes", null, onDisableClick);
                // Checked is the inverse of FrontPanelEnabled, the same rule
                // myDevice_onFrontPanelEnabledChange applies.
                mnuFrontPanel.Checked = !device.FrontPanelEnabled;
				outMenus.Add(this.mnuFrontPanel);
				outMenus.Add(this.mnuDVCA);
                outMenus.Add(this.mnuDSPEnable);
                outMenus.Add(this.mnuNetMatrix);

                // Runs the refresh handlers so the new items get their Enabled, Checked and
                // Visible state; they do nothing until a handle exists.
                this.deviceAccess_AccessChange();
                this.myDevice_onInstalledOptionsChange();
                myDevice_onMeterTypeChange();

                return outMenus;
            }
        }


        /// <summary>
        /// Describes the behavior when switching sample rates.
        /// </summary>
        protected virtual void onSamplingFreqClick(object sender, EventArgs e)
        {
            // Reuses the open window unless it was never made or has been disposed.
            if (this.frmMCLK == null)
                this.frmMCLK = new MClkSelection();
            else if (this.frmMCLK.IsDisposed || this.frmMCLK.Disposing)
                this.frmMCLK = new MClkSelection();

            // Copies the device's current clock settings into the window on every open, including
            // the first AES input as the AES master clock source.
            this.frmMCLK.DanteInstalled = this.device.DanteInstalled;
            this.frmMCLK.Access = this.device.deviceAccess;
            this.frmMCLK.MasterClock = this.device.MasterClock;
			this.frmMCLK.AESMasterClk = this.device.getAES_Input(0);
			this.frmMCLK.WordClock = this.device.WordClock;
            this.frmMCLK.Show();
            this.frmMCLK.BringToFront();
        }

		/// <summary>
		/// Opens the DVCA control window.
		/// </summary>
		protected virtual void onDVCAClick(object sender, EventArgs e)
		{
			// The window is stored on the device's VCA set, not on this control, so it is reused
			// across clicks and recreated after disposal.
			if (this.device != null)
			{
				if (this.device.VCAS.ControlWindow == null)
					this.device.VCAS.ControlWindow = new PrineLix.AudioControls.frmVCAControls();

				if (this.device.VCAS.ControlWindow.IsDisposed || this.device.VCAS.ControlWindow.Disposing)
					this.device.VCAS.ControlWindow = new PrineLix.AudioControls.frmVCAControls();

				((PrineLix.AudioControls.frmVCAControls)this.device.VCAS.ControlWindow).VCALevels = this.device.VCAS;
				((PrineLix.AudioControls.frmVCAControls)this.device.VCAS.ControlWindow).LinkManager = this.device.linkManager;
				((PrineLix.AudioControls.frmVCAControls)this.device.VCAS.ControlWindow).Access = this.device.deviceAccess;

				this.device.VCAS.ControlWindow.Show();
				this.device.VCAS.ControlWindow.BringToFront();
			}
		}

		/// <summary>
		/// Same reuse pattern as the DVCA window, keeping the window on the device.
		/// </summary>
		private void onDSPEnableClick(object sender, EventArgs e)
		{
			if (this.device != null)
			{
				if (this.device.dspEnableControlWindow == null)
					this.device.dspEnableControlWindow = new PrineLix.AudioControls.frmDspEnable();

				if (this.device.dspEnableControlWindow.IsDisposed || this.device.dspEnableControlWindow.Disposing)
					this.device.dspEnableControlWindow = new PrineLix.AudioControls.frmDspEnable();

				((PrineLix.AudioControls.frmDspEnable)this.device.dspEnableControlWindow).Device = this.myDevice;

				this.device.dspEnableControlWindow.Show();
				this.device.dspEnableControlWindow.BringToFront();
			}
		}

		/// <summary>
		/// Only a Yes answer changes the mode; No and Cancel leave both the check mark and the
		/// device untouched.
		/// </summary>
		void onNetAudioMatrixClick(object sender, EventArgs e)
		{
			if ((device != null) &&
				(System.Windows.Forms.MessageBox.Show("Modifying the network audio matrix setup will cause the DSPs to\nreset and the audio to be temporarily muted.  Do you wish to continue?", "Modify Network Matrix Mode", System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes))
			{
				// The check mark is flipped first, and the device is set from its new state.
				mnuNetMatrix.Checked = !mnuNetMatrix.Checked;
				device.netAudioMatrix = mnuNetMatrix.Checked;
			}
		}

        /// <summary>
        /// Flips the check mark, then sets FrontPanelEnabled to its inverse, because a checked item
        /// means disabled.
        /// </summary>
        void onDisableClick(object sender, EventArgs e)
        {
			if (myDevice != null)
			{
				mnuFrontPanel.Checked = !mnuFrontPanel.Checked;
				device.FrontPanelEnabled = !mnuFrontPanel.Checked;
			}
		}

        /// <summary>
        /// Opens the status window for AES receiver index 0. The window lives on the AESInput, is
        /// reused until disposed, and shares this control's MDI parent.
        /// </summary>
        private void onAESRx1Click(object sender, EventArgs e)
        {
            if (myDevice != null)
            {
                AESInput input = myDevice.getAES_Input(0);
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

        /// <summary>
        /// Same as receiver 1, for AES input index 1.
        /// </summary>
        private void onAESRx2Click(object sender, EventArgs e)
        {
            if (this.myDevice != null)
            {
                AESInput input = this.myDevice.getAES_Input(1);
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

        /// <summary>
        /// Same pattern, for AES input index 2.
        /// </summary>
        private void onAESRx3Click(object sender, EventArgs e)
        {
            if (this.myDevice != null)
            {
                AESInput input = this.myDevice.getAES_Input(2);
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

        /// <summary>
        /// Same pattern, for AES input index 3.
        /// </summary>
        private void onAESRx4Click(object sender, EventArgs e)
        {
            if (this.myDevice != null)
            {
                AESInput input = this.myDevice.getAES_Input(3);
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

        /// <summary>
        /// Toggles bypass for one device channel. Channels 0-7 look up the DSP by input channel and
        /// 8-15 by output channel chan-8, and the DSP-local index is chan minus
        /// StartingDeviceChanNum. Example: chan 10 uses output channel 2, and with
        /// StartingDeviceChanNum 8 the local index is 2.
        /// </summary>
        protected virtual void onDSPBypassClick(int chan)
        {
			DalvitraDSP thisDsp = (chan < 8 ? this.device.getDSPFromInChan(chan) : this.device.getDSPFromOutChan(chan - 8));
			thisDsp.setChannelDSPBypass(chan - thisDsp.StartingDeviceChanNum, !thisDsp.getChannelDSPBypass(chan - thisDsp.StartingDeviceChanNum));
		}

		/// <summary>
		/// Toggles the device first, then flips the matching mc2 check mark instead of reading the
		/// state back; the remaining bypass handlers follow the same pattern for their channel.
		/// </summary>
		private void onDSPBypass0Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(0);
			this.mc2[0].Checked = !this.mc2[0].Checked;
		}

		private void onDSPBypass1Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(1);
			this.mc2[1].Checked = !this.mc2[1].Checked;
		}

		private void onDSPBypass2Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(2);
			this.mc2[2].Checked = !this.mc2[2].Checked;
		}

		private void onDSPBypass3Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(3);
			this.mc2[3].Checked = !this.mc2[3].Checked;
		}

		private void onDSPBypass4Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(4);
			this.mc2[4].Checked = !this.mc2[4].Checked;
		}

		private void onDSPBypass5Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(5);
			this.mc2[5].Checked = !this.mc2[5].Checked;
		}

		private void onDSPBypass6Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(6);
			this.mc2[6].Checked = !this.mc2[6].Checked;
		}

		private void onDSPBypass7Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(7);
			this.mc2[7].Checked = !this.mc2[7].Checked;
		}

		private void onDSPBypass8Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(8);
			this.mc2[8].Checked = !this.mc2[8].Checked;
		}

		private void onDSPBypass9Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(9);
			this.mc2[9].Checked = !this.mc2[9].Checked;
		}

		private void onDSPBypass10Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(10);
			this.mc2[10].Checked = !this.mc2[10].Checked;
		}

		private void onDSPBypass11Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(11);
			this.mc2[11].Checked = !this.mc2[11].Checked;
		}

		private void onDSPBypass12Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(12);
			this.mc2[12].Checked = !this.mc2[12].Checked;
		}

		private void onDSPBypass13Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(13);
			this.mc2[13].Checked = !this.mc2[13].Checked;
		}

		private void onDSPBypass14Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(14);
			this.mc2[14].Checked = !this.mc2[14].Checked;
		}

		private void onDSPBypass15Click(object sender, EventArgs e)
		{
			this.onDSPBypassClick(15);
			this.mc2[15].Checked = !this.mc2[15].Checked;
		}

		/// <summary>
		/// Audio-only or full access enables the front panel, net matrix and bypass items; any
		/// other access level disables them. Items not yet built in mc2 are skipped.
		/// </summary>
		protected virtual void deviceAccess_AccessChange()
		{
			if (myDevice == null || !this.IsHandleCreated || this.IsDisposed) return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange));
				return;
			}

			if (myDevice.deviceAccess.Audio_Only_Access || myDevice.deviceAccess.Full_Access)
			{
				this.mnuFrontPanel.Enabled = true;
				this.mnuNetMatrix.Enabled = true;
				for (int i = 0; i < (int)mc2.Length; i++)
					if (this.mc2[i] != null)
						this.mc2[i].Enabled = true;
			}
			else
			{
				this.mnuFrontPanel.Enabled = false;
				this.mnuNetMatrix.Enabled = false;
				for (int i = 0; i < (int)mc2.Length; i++)
					if (this.mc2[i] != null)
						this.mc2[i].Enabled = false;
			}
		}

		/// <summary>
		/// Returns the field the base setter stores into; the setter passes that field on so the
		/// three surfaces share one clipboard.
		/// </summary>
		public override PrineLix.clipboard Clipboard
		{
			get
			{
				return _clipboard;
			}
			set
			{
				base.Clipboard = value;
				this.neRackmountControlSurface1.Clipboard = this._clipboard;
				this.neRackmountNetMatrixInputControlSurface1.Clipboard = this._clipboard;
				this.neRackmountNetMatrixOutputControlSurface1.Clipboard = this._clipboard;
			}
		}

		/// <summary>
		/// Only the main DSP surface is given the MDI parent.
		/// </summary>
		public override void setMdiParent(Form _mdiParent)
		{
			base.setMdiParent(_mdiParent);
			this.neRackmountControlSurface1.MDI_Parent = _mdiParent;
		}

		/// <summary>
		/// Logs in the meter control of the selected tab and logs out the other two, so at most one
		/// meter view is logged in at a time; callers pass nulls.
		/// </summary>
		private void tabDeviceControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.tabMeters == this.tabDeviceControl.SelectedTab)
				this.neRackmountMeterControl1.login();
			else
				this.neRackmountMeterControl1.logout();

			if (this.tabMeterDyn == this.tabDeviceControl.SelectedTab)
				this.neRackmountDynMeterControl1.login();
			else
				this.neRackmountDynMeterControl1.logout();

			if (this.tabMeterAutoLev == this.tabDeviceControl.SelectedTab)
				this.neRackmountAutoLevMeterControl1.login();
			else
				this.neRackmountAutoLevMeterControl1.logout();
		}

		/// <summary>
		/// Clearing a preset blanks the comments of outputs 0-7; each output must be an
		/// NERackmountOutput or the cast throws.
		/// </summary>
		protected override void AdditionalDeviceSpecificClearPresetBehavior(DalvitraDevice dev)
		{
			for (int i = 0; i < 8; i++)
				((NERackmountOutput)(dev.Outputs(i))).Comment = "";
		}
	}
}
