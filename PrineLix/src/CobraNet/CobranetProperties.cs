/*
 * Shows one CobraNet device's identity, configuration, jack status and error flags in a panel, and
 * writes the user's edits back to it. Assigning the cobranet property subscribes to the device's
 * change events. Each handler re-reads the device and fills its controls, re-posting itself to the
 * UI thread when needed. Assigning the access property enables or disables the editable fields.
 * Edits are sent from Leave, Return or SelectedIndexChanged handlers. Two flags, blockModeUpdate
 * and disable_Device_Updates, stop the display's own changes to the combo boxes from being written
 * back to the device.
 */
using System;
using System.Net;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Cobranet;
using PrineLix.DisplayControls;

namespace PrineLix.CobraNet
{
	/// <summary>
	/// Summary description for CobranetProperties.
	/// </summary>
	public class CobranetProperties : ThemedControl
	{
		/// <summary>
		/// Read by every device handler. Setting it directly instead of through the cobranet
		/// property skips the event unsubscribe and subscribe step, so events from the old device
		/// would keep arriving.
		/// </summary>
		protected Cobranet _cobranet;
		/// <summary>
		/// Read by _access_AccessChange. Like _cobranet, it should be replaced through its property
		/// so that the AccessChange subscription moves with it.
		/// </summary>
		protected deviceAccess _access;
		private System.Windows.Forms.Label lblModel;
		private System.Windows.Forms.Label lblModelValue;
		private System.Windows.Forms.Label lblFirmware;
		private System.Windows.Forms.Label lblFrimwareRev;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblMac;
		private System.Windows.Forms.Label lblMacLabel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtStaticIP;
		private System.Windows.Forms.TextBox txtInt1Stat;
		private System.Windows.Forms.TextBox txtInt2Stat;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtCNModeStatus;
		private System.Windows.Forms.TextBox txtCNDesc;
		private System.Windows.Forms.TextBox txtCNLoc;
		private System.Windows.Forms.TextBox txtCNContact;
		private System.Windows.Forms.ComboBox cmbCNMode;
		private System.Windows.Forms.GroupBox gbGeneralConfig;
		private System.Windows.Forms.GroupBox gbDeviceNetworkConfig;
		private System.Windows.Forms.GroupBox gbHardwareConfig;
		private System.Windows.Forms.Label lblLoc;
		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.Label lblSubnetMask;
		private System.Windows.Forms.TextBox txtIPAddr;
		/// <summary>
		/// Assigned once in the constructor, after InitializeComponent has created the controls the
		/// tips attach to.
		/// </summary>
		private readonly System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox txtConductorStatus;
		private System.Windows.Forms.Label lblprotoclVersion;
		private System.Windows.Forms.Label lblprotocolVersionValue;
		private TriColorLed ledErrorDisplay;
		private TriColorLed ledErrorClock;
		private TriColorLed ledErrorMute;
		private TriColorLed ledErrorTx;
		private TriColorLed ledErrorFault;
		private TriColorLed ledErrorRx;
		private System.Windows.Forms.TextBox txtErrorCode;
		private System.Windows.Forms.ComboBox cmbCondPriority;
		private System.Windows.Forms.TextBox txtCurInterface;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Set to true only for the duration of _cobranet_onConductorChange's SelectedIndex update,
		/// and checked by cmbCondPriority_SelectedIndexChanged. Because it is protected, a derived
		/// panel can also suppress priority writes with it.
		/// </summary>
		protected bool disable_Device_Updates = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because the help provider and the tooltips below use
		/// the controls it creates.
		/// </summary>
		public CobranetProperties()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The panel itself and each top-level child open the help file at the keyword-index
			// entry for this panel.
			HelpProvider hp = new HelpProvider();
			hp.HelpNamespace = "PSSNEHelp.chm";
			hp.SetHelpKeyword(this, "CobraNet Properties");
			hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			hp.SetShowHelp(this, true);

			// Only direct children get the help keyword; controls nested inside the group boxes
			// are not visited.
			for (int i = 0; i < Controls.Count; i++)
			{
				hp.SetHelpKeyword(Controls[i], "CobraNet Properties");
				hp.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
				hp.SetShowHelp(Controls[i], true);
			}

			// Create the ToolTip.
			toolTip1 = new ToolTip();

			// Set up the ToolTip text for the controls.
			toolTip1.SetToolTip( txtCNDesc, "Description of the CobraNet Hardware");
			toolTip1.SetToolTip( txtCNLoc, "The physical location of this node (user assignable)");
			toolTip1.SetToolTip( txtCNContact, "The identification of the contact person for this Cobranet node.");
			// The "0 = Can not become Conductor" text matches the Never choice, which writes
			// priority 0 in cmbCondPriority_SelectedIndexChanged.
			toolTip1.SetToolTip( cmbCondPriority, "The CobraNet Device with the highest priority will be come the Conductor (Master Clock).\n  0 = Can not become Conductor");
			toolTip1.SetToolTip( cmbCNMode, "Sampling Rate and Latency this node should operate at.");
			toolTip1.SetToolTip( txtCNModeStatus, "Sampling Rate and Latency this node is currently operating at.");
			toolTip1.SetToolTip( lblMac, "Factory assigned unique identifier for this node.");
			toolTip1.SetToolTip( txtIPAddr, "Current IP Address of the CobraNet node.");
			toolTip1.SetToolTip( txtStaticIP, "User assignable IP Address.  \nIf 0.0.0.0 then BOOTP (DHCP) is used to obtain a valid IP Address.  \nIf this is set to another address then that is the IP this node will use.");
			toolTip1.SetToolTip( txtInt1Stat, "Current Status for the Ethernet interface.");
			toolTip1.SetToolTip( txtInt2Stat, "Current Status for the Ethernet interface.");
			toolTip1.SetToolTip( txtConductorStatus ,"Conductor = This node is the network Conductor (Master Clock).\nPerformer = This node is a slave to the Conductor.");
			toolTip1.SetToolTip( txtErrorCode, "Error Code reported from CobraNet node.");
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Setting the properties to null unhooks this control's handlers from the device and
			// access objects so they no longer refer to a disposed control.
			if( disposing )
			{
				cobranet = null;
				access = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbHardwareConfig = new System.Windows.Forms.GroupBox();
			this.lblFirmware = new System.Windows.Forms.Label();
			this.lblFrimwareRev = new System.Windows.Forms.Label();
			this.gbDeviceNetworkConfig = new System.Windows.Forms.GroupBox();
			this.txtCurInterface = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtInt2Stat = new System.Windows.Forms.TextBox();
			this.txtInt1Stat = new System.Windows.Forms.TextBox();
			this.txtStaticIP = new System.Windows.Forms.TextBox();
			this.txtIPAddr = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lblMacLabel = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblMac = new System.Windows.Forms.Label();
			this.lblSubnetMask = new System.Windows.Forms.Label();
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.txtConductorStatus = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.gbGeneralConfig = new System.Windows.Forms.GroupBox();
			this.cmbCondPriority = new System.Windows.Forms.ComboBox();
			this.txtCNModeStatus = new System.Windows.Forms.TextBox();
			this.txtCNDesc = new System.Windows.Forms.TextBox();
			this.txtCNLoc = new System.Windows.Forms.TextBox();
			this.txtCNContact = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbCNMode = new System.Windows.Forms.ComboBox();
			this.lblLoc = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblModel = new System.Windows.Forms.Label();
			this.lblprotoclVersion = new System.Windows.Forms.Label();
			this.lblModelValue = new System.Windows.Forms.Label();
			this.lblprotocolVersionValue = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.ledErrorDisplay = new PrineLix.DisplayControls.TriColorLed();
			this.ledErrorClock = new PrineLix.DisplayControls.TriColorLed();
			this.ledErrorMute = new PrineLix.DisplayControls.TriColorLed();
			this.ledErrorTx = new PrineLix.DisplayControls.TriColorLed();
			this.ledErrorFault = new PrineLix.DisplayControls.TriColorLed();
			this.ledErrorRx = new PrineLix.DisplayControls.TriColorLed();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.txtErrorCode = new System.Windows.Forms.TextBox();
			this.gbHardwareConfig.SuspendLayout();
			this.gbDeviceNetworkConfig.SuspendLayout();
			this.gbGeneralConfig.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbHardwareConfig
			// 
			this.gbHardwareConfig.BackColor = System.Drawing.Color.Transparent;
			this.gbHardwareConfig.Controls.Add(this.lblFirmware);
			this.gbHardwareConfig.Controls.Add(this.lblFrimwareRev);
			this.gbHardwareConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gbHardwareConfig.Location = new System.Drawing.Point(16, 282);
			this.gbHardwareConfig.Name = "gbHardwareConfig";
			this.gbHardwareConfig.Size = new System.Drawing.Size(248, 114);
			this.gbHardwareConfig.TabIndex = 3;
			this.gbHardwareConfig.TabStop = false;
			this.gbHardwareConfig.Text = "Hardware Configuration";
			// 
			// lblFirmware
			// 
			this.lblFirmware.BackColor = System.Drawing.Color.Transparent;
			this.lblFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblFirmware.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFirmware.Location = new System.Drawing.Point(24, 88);
			this.lblFirmware.Name = "lblFirmware";
			this.lblFirmware.Size = new System.Drawing.Size(96, 16);
			this.lblFirmware.TabIndex = 9;
			this.lblFirmware.Text = "Firmware :";
			this.lblFirmware.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblFrimwareRev
			// 
			this.lblFrimwareRev.BackColor = System.Drawing.Color.Transparent;
			this.lblFrimwareRev.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblFrimwareRev.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblFrimwareRev.Location = new System.Drawing.Point(120, 88);
			this.lblFrimwareRev.Name = "lblFrimwareRev";
			this.lblFrimwareRev.Size = new System.Drawing.Size(120, 16);
			this.lblFrimwareRev.TabIndex = 21;
			this.lblFrimwareRev.Text = "Firmware Rev";
			// 
			// gbDeviceNetworkConfig
			// 
			this.gbDeviceNetworkConfig.BackColor = System.Drawing.Color.Transparent;
			this.gbDeviceNetworkConfig.Controls.Add(this.txtCurInterface);
			this.gbDeviceNetworkConfig.Controls.Add(this.label9);
			this.gbDeviceNetworkConfig.Controls.Add(this.txtInt2Stat);
			this.gbDeviceNetworkConfig.Controls.Add(this.txtInt1Stat);
			this.gbDeviceNetworkConfig.Controls.Add(this.txtStaticIP);
			this.gbDeviceNetworkConfig.Controls.Add(this.txtIPAddr);
			this.gbDeviceNetworkConfig.Controls.Add(this.label12);
			this.gbDeviceNetworkConfig.Controls.Add(this.lblMacLabel);
			this.gbDeviceNetworkConfig.Controls.Add(this.label11);
			this.gbDeviceNetworkConfig.Controls.Add(this.lblMac);
			this.gbDeviceNetworkConfig.Controls.Add(this.lblSubnetMask);
			this.gbDeviceNetworkConfig.Controls.Add(this.lblIPAddress);
			this.gbDeviceNetworkConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gbDeviceNetworkConfig.Location = new System.Drawing.Point(280, 16);
			this.gbDeviceNetworkConfig.Name = "gbDeviceNetworkConfig";
			this.gbDeviceNetworkConfig.Size = new System.Drawing.Size(256, 260);
			this.gbDeviceNetworkConfig.TabIndex = 2;
			this.gbDeviceNetworkConfig.TabStop = false;
			this.gbDeviceNetworkConfig.Text = "Cobranet Network Configuration";
			// 
			// txtCurInterface
			// 
			this.txtCurInterface.Location = new System.Drawing.Point(141, 120);
			this.txtCurInterface.Name = "txtCurInterface";
			this.txtCurInterface.ReadOnly = true;
			this.txtCurInterface.Size = new System.Drawing.Size(104, 22);
			this.txtCurInterface.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label9.Location = new System.Drawing.Point(6, 123);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(129, 16);
			this.label9.TabIndex = 14;
			this.label9.Text = "Active CobraNet Jack:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtInt2Stat
			// 
			this.txtInt2Stat.Location = new System.Drawing.Point(141, 189);
			this.txtInt2Stat.Name = "txtInt2Stat";
			this.txtInt2Stat.ReadOnly = true;
			this.txtInt2Stat.Size = new System.Drawing.Size(104, 22);
			this.txtInt2Stat.TabIndex = 13;
			// 
			// txtInt1Stat
			// 
			this.txtInt1Stat.Location = new System.Drawing.Point(141, 155);
			this.txtInt1Stat.Name = "txtInt1Stat";
			this.txtInt1Stat.ReadOnly = true;
			this.txtInt1Stat.Size = new System.Drawing.Size(104, 22);
			this.txtInt1Stat.TabIndex = 12;
			// 
			// txtStaticIP
			// 
			this.txtStaticIP.Location = new System.Drawing.Point(141, 86);
			this.txtStaticIP.Name = "txtStaticIP";
			this.txtStaticIP.Size = new System.Drawing.Size(104, 22);
			this.txtStaticIP.TabIndex = 7;
			this.txtStaticIP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStaticIP_KeyDown);
			this.txtStaticIP.Leave += new System.EventHandler(this.txtStaticIP_Leave);
			// 
			// txtIPAddr
			// 
			this.txtIPAddr.Location = new System.Drawing.Point(141, 54);
			this.txtIPAddr.Name = "txtIPAddr";
			this.txtIPAddr.ReadOnly = true;
			this.txtIPAddr.Size = new System.Drawing.Size(104, 22);
			this.txtIPAddr.TabIndex = 6;
			// 
			// label12
			// 
			this.label12.BackColor = System.Drawing.Color.Transparent;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label12.Location = new System.Drawing.Point(-20, 194);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(155, 16);
			this.label12.TabIndex = 11;
			this.label12.Text = "Secondary CobraNet Jack:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMacLabel
			// 
			this.lblMacLabel.BackColor = System.Drawing.Color.Transparent;
			this.lblMacLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMacLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMacLabel.Location = new System.Drawing.Point(39, 24);
			this.lblMacLabel.Name = "lblMacLabel";
			this.lblMacLabel.Size = new System.Drawing.Size(96, 16);
			this.lblMacLabel.TabIndex = 1;
			this.lblMacLabel.Text = "MAC Address:";
			this.lblMacLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label11.Location = new System.Drawing.Point(-7, 160);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(142, 16);
			this.label11.TabIndex = 10;
			this.label11.Text = "Primary CobraNet Jack:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblMac
			// 
			this.lblMac.BackColor = System.Drawing.Color.Transparent;
			this.lblMac.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblMac.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMac.Location = new System.Drawing.Point(144, 24);
			this.lblMac.Name = "lblMac";
			this.lblMac.Size = new System.Drawing.Size(112, 16);
			this.lblMac.TabIndex = 4;
			this.lblMac.Text = "No MAC Assigned";
			// 
			// lblSubnetMask
			// 
			this.lblSubnetMask.BackColor = System.Drawing.Color.Transparent;
			this.lblSubnetMask.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblSubnetMask.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSubnetMask.Location = new System.Drawing.Point(7, 89);
			this.lblSubnetMask.Name = "lblSubnetMask";
			this.lblSubnetMask.Size = new System.Drawing.Size(128, 16);
			this.lblSubnetMask.TabIndex = 1;
			this.lblSubnetMask.Text = "Static IP Address:";
			this.lblSubnetMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblIPAddress.Location = new System.Drawing.Point(7, 57);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(128, 16);
			this.lblIPAddress.TabIndex = 0;
			this.lblIPAddress.Text = "IP Address:";
			this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtConductorStatus
			// 
			this.txtConductorStatus.Location = new System.Drawing.Point(131, 155);
			this.txtConductorStatus.Name = "txtConductorStatus";
			this.txtConductorStatus.ReadOnly = true;
			this.txtConductorStatus.Size = new System.Drawing.Size(120, 22);
			this.txtConductorStatus.TabIndex = 284;
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label17.Location = new System.Drawing.Point(-5, 158);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(127, 19);
			this.label17.TabIndex = 283;
			this.label17.Text = "Conductor/Performer:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gbGeneralConfig
			// 
			this.gbGeneralConfig.BackColor = System.Drawing.Color.Transparent;
			this.gbGeneralConfig.Controls.Add(this.txtConductorStatus);
			this.gbGeneralConfig.Controls.Add(this.cmbCondPriority);
			this.gbGeneralConfig.Controls.Add(this.txtCNModeStatus);
			this.gbGeneralConfig.Controls.Add(this.txtCNDesc);
			this.gbGeneralConfig.Controls.Add(this.txtCNLoc);
			this.gbGeneralConfig.Controls.Add(this.txtCNContact);
			this.gbGeneralConfig.Controls.Add(this.label2);
			this.gbGeneralConfig.Controls.Add(this.cmbCNMode);
			this.gbGeneralConfig.Controls.Add(this.lblLoc);
			this.gbGeneralConfig.Controls.Add(this.label17);
			this.gbGeneralConfig.Controls.Add(this.label1);
			this.gbGeneralConfig.Controls.Add(this.label5);
			this.gbGeneralConfig.Controls.Add(this.label3);
			this.gbGeneralConfig.Controls.Add(this.label4);
			this.gbGeneralConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gbGeneralConfig.Location = new System.Drawing.Point(8, 16);
			this.gbGeneralConfig.Name = "gbGeneralConfig";
			this.gbGeneralConfig.Size = new System.Drawing.Size(256, 260);
			this.gbGeneralConfig.TabIndex = 1;
			this.gbGeneralConfig.TabStop = false;
			this.gbGeneralConfig.Text = "General Configuration";
			// 
			// cmbCondPriority
			// 
			this.cmbCondPriority.Items.AddRange(new object[] {
            "Never",
            "Low",
            "Normal",
            "High"});
			this.cmbCondPriority.Location = new System.Drawing.Point(131, 120);
			this.cmbCondPriority.Name = "cmbCondPriority";
			this.cmbCondPriority.Size = new System.Drawing.Size(120, 24);
			this.cmbCondPriority.TabIndex = 31;
			this.cmbCondPriority.SelectedIndexChanged += new System.EventHandler(this.cmbCondPriority_SelectedIndexChanged);
			// 
			// txtCNModeStatus
			// 
			this.txtCNModeStatus.Location = new System.Drawing.Point(131, 224);
			this.txtCNModeStatus.Name = "txtCNModeStatus";
			this.txtCNModeStatus.ReadOnly = true;
			this.txtCNModeStatus.Size = new System.Drawing.Size(120, 22);
			this.txtCNModeStatus.TabIndex = 30;
			// 
			// txtCNDesc
			// 
			this.txtCNDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtCNDesc.Location = new System.Drawing.Point(131, 21);
			this.txtCNDesc.MaxLength = 20;
			this.txtCNDesc.Name = "txtCNDesc";
			this.txtCNDesc.ReadOnly = true;
			this.txtCNDesc.Size = new System.Drawing.Size(120, 21);
			this.txtCNDesc.TabIndex = 4;
			// 
			// txtCNLoc
			// 
			this.txtCNLoc.Location = new System.Drawing.Point(131, 54);
			this.txtCNLoc.Name = "txtCNLoc";
			this.txtCNLoc.Size = new System.Drawing.Size(120, 22);
			this.txtCNLoc.TabIndex = 15;
			this.txtCNLoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCNLoc_KeyDown);
			this.txtCNLoc.Leave += new System.EventHandler(this.txtCNLoc_Leave);
			// 
			// txtCNContact
			// 
			this.txtCNContact.Location = new System.Drawing.Point(131, 86);
			this.txtCNContact.Name = "txtCNContact";
			this.txtCNContact.Size = new System.Drawing.Size(120, 22);
			this.txtCNContact.TabIndex = 11;
			this.txtCNContact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCNContact_KeyDown);
			this.txtCNContact.Leave += new System.EventHandler(this.txtCNContact_Leave);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(18, 229);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 29;
			this.label2.Text = "Audio Mode Status:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmbCNMode
			// 
			this.cmbCNMode.Items.AddRange(new object[] {
            "96kHz, 5-1/3ms",
            "48kHz, 5-1/3ms",
            "96kHz, 2-2/3ms",
            "48kHz, 2-2/3ms",
            "96kHz, 1-1/3ms",
            "48kHz, 1-1/3ms"});
			this.cmbCNMode.Location = new System.Drawing.Point(131, 189);
			this.cmbCNMode.Name = "cmbCNMode";
			this.cmbCNMode.Size = new System.Drawing.Size(120, 24);
			this.cmbCNMode.TabIndex = 24;
			this.cmbCNMode.SelectedIndexChanged += new System.EventHandler(this.cmbCNMode_SelectedIndexChanged);
			// 
			// lblLoc
			// 
			this.lblLoc.BackColor = System.Drawing.Color.Transparent;
			this.lblLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblLoc.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblLoc.Location = new System.Drawing.Point(26, 24);
			this.lblLoc.Name = "lblLoc";
			this.lblLoc.Size = new System.Drawing.Size(96, 16);
			this.lblLoc.TabIndex = 1;
			this.lblLoc.Text = "Description:";
			this.lblLoc.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(28, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 28;
			this.label1.Text = "Audio Mode:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(28, 89);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.TabIndex = 17;
			this.label5.Text = "Contact:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(24, 123);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(98, 18);
			this.label3.TabIndex = 27;
			this.label3.Text = "Conductor Priority:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(26, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 16;
			this.label4.Text = "Location:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblModel
			// 
			this.lblModel.BackColor = System.Drawing.Color.Transparent;
			this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblModel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblModel.Location = new System.Drawing.Point(40, 309);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(96, 16);
			this.lblModel.TabIndex = 7;
			this.lblModel.Text = "Model :";
			this.lblModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblprotoclVersion
			// 
			this.lblprotoclVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblprotoclVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblprotoclVersion.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblprotoclVersion.Location = new System.Drawing.Point(24, 341);
			this.lblprotoclVersion.Name = "lblprotoclVersion";
			this.lblprotoclVersion.Size = new System.Drawing.Size(112, 16);
			this.lblprotoclVersion.TabIndex = 8;
			this.lblprotoclVersion.Text = "Protocol Version :";
			this.lblprotoclVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblModelValue
			// 
			this.lblModelValue.BackColor = System.Drawing.Color.Transparent;
			this.lblModelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblModelValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblModelValue.Location = new System.Drawing.Point(136, 309);
			this.lblModelValue.Name = "lblModelValue";
			this.lblModelValue.Size = new System.Drawing.Size(120, 16);
			this.lblModelValue.TabIndex = 10;
			this.lblModelValue.Text = "Model Value";
			// 
			// lblprotocolVersionValue
			// 
			this.lblprotocolVersionValue.BackColor = System.Drawing.Color.Transparent;
			this.lblprotocolVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblprotocolVersionValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblprotocolVersionValue.Location = new System.Drawing.Point(136, 341);
			this.lblprotocolVersionValue.Name = "lblprotocolVersionValue";
			this.lblprotocolVersionValue.Size = new System.Drawing.Size(120, 16);
			this.lblprotocolVersionValue.TabIndex = 11;
			this.lblprotocolVersionValue.Text = "Option 1 Value";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label7.Location = new System.Drawing.Point(138, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 20);
			this.label7.TabIndex = 279;
			this.label7.Text = "Error Code";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label6.Location = new System.Drawing.Point(320, 368);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 14);
			this.label6.TabIndex = 278;
			this.label6.Text = "Clock ";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(320, 352);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 14);
			this.label8.TabIndex = 277;
			this.label8.Text = "Mute";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label13.Location = new System.Drawing.Point(320, 336);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 14);
			this.label13.TabIndex = 276;
			this.label13.Text = "Transmit";
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label14.Location = new System.Drawing.Point(320, 320);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 14);
			this.label14.TabIndex = 275;
			this.label14.Text = "Receive";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label15.Location = new System.Drawing.Point(320, 304);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 14);
			this.label15.TabIndex = 274;
			this.label15.Text = "Fault";
			// 
			// ledErrorDisplay
			// 
			this.ledErrorDisplay.Active = ((byte)(0));
			this.ledErrorDisplay.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorDisplay.ColorOff = System.Drawing.Color.Lavender;
			this.ledErrorDisplay.ColorOn = System.Drawing.Color.Lime;
			this.ledErrorDisplay.ColorOn1 = System.Drawing.Color.Red;
			this.ledErrorDisplay.Location = new System.Drawing.Point(125, 44);
			this.ledErrorDisplay.Name = "ledErrorDisplay";
			this.ledErrorDisplay.selected = false;
			this.ledErrorDisplay.Size = new System.Drawing.Size(10, 10);
			this.ledErrorDisplay.TabIndex = 273;
			// 
			// ledErrorClock
			// 
			this.ledErrorClock.Active = ((byte)(0));
			this.ledErrorClock.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorClock.ColorOff = System.Drawing.Color.Lavender;
			this.ledErrorClock.ColorOn = System.Drawing.Color.Lime;
			this.ledErrorClock.ColorOn1 = System.Drawing.Color.Red;
			this.ledErrorClock.Location = new System.Drawing.Point(24, 88);
			this.ledErrorClock.Name = "ledErrorClock";
			this.ledErrorClock.selected = false;
			this.ledErrorClock.Size = new System.Drawing.Size(10, 10);
			this.ledErrorClock.TabIndex = 272;
			// 
			// ledErrorMute
			// 
			this.ledErrorMute.Active = ((byte)(0));
			this.ledErrorMute.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorMute.ColorOff = System.Drawing.Color.Lavender;
			this.ledErrorMute.ColorOn = System.Drawing.Color.Lime;
			this.ledErrorMute.ColorOn1 = System.Drawing.Color.Red;
			this.ledErrorMute.Location = new System.Drawing.Point(24, 72);
			this.ledErrorMute.Name = "ledErrorMute";
			this.ledErrorMute.selected = false;
			this.ledErrorMute.Size = new System.Drawing.Size(10, 10);
			this.ledErrorMute.TabIndex = 271;
			// 
			// ledErrorTx
			// 
			this.ledErrorTx.Active = ((byte)(0));
			this.ledErrorTx.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorTx.ColorOff = System.Drawing.Color.Lavender;
			this.ledErrorTx.ColorOn = System.Drawing.Color.Lime;
			this.ledErrorTx.ColorOn1 = System.Drawing.Color.Red;
			this.ledErrorTx.Location = new System.Drawing.Point(24, 56);
			this.ledErrorTx.Name = "ledErrorTx";
			this.ledErrorTx.selected = false;
			this.ledErrorTx.Size = new System.Drawing.Size(10, 10);
			this.ledErrorTx.TabIndex = 270;
			// 
			// ledErrorFault
			// 
			this.ledErrorFault.Active = ((byte)(0));
			this.ledErrorFault.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorFault.ColorOff = System.Drawing.Color.Lavender;
			this.ledErrorFault.ColorOn = System.Drawing.Color.Lime;
			this.ledErrorFault.ColorOn1 = System.Drawing.Color.Red;
			this.ledErrorFault.Location = new System.Drawing.Point(24, 24);
			this.ledErrorFault.Name = "ledErrorFault";
			this.ledErrorFault.selected = false;
			this.ledErrorFault.Size = new System.Drawing.Size(10, 10);
			this.ledErrorFault.TabIndex = 269;
			// 
			// ledErrorRx
			// 
			this.ledErrorRx.Active = ((byte)(0));
			this.ledErrorRx.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorRx.ColorOff = System.Drawing.Color.Lavender;
			this.ledErrorRx.ColorOn = System.Drawing.Color.Lime;
			this.ledErrorRx.ColorOn1 = System.Drawing.Color.Red;
			this.ledErrorRx.Location = new System.Drawing.Point(24, 40);
			this.ledErrorRx.Name = "ledErrorRx";
			this.ledErrorRx.selected = false;
			this.ledErrorRx.Size = new System.Drawing.Size(10, 10);
			this.ledErrorRx.TabIndex = 268;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.textBox2);
			this.groupBox1.Controls.Add(this.txtErrorCode);
			this.groupBox1.Controls.Add(this.ledErrorDisplay);
			this.groupBox1.Controls.Add(this.ledErrorClock);
			this.groupBox1.Controls.Add(this.ledErrorMute);
			this.groupBox1.Controls.Add(this.ledErrorTx);
			this.groupBox1.Controls.Add(this.ledErrorFault);
			this.groupBox1.Controls.Add(this.ledErrorRx);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.groupBox1.Location = new System.Drawing.Point(280, 282);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 114);
			this.groupBox1.TabIndex = 280;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Error Status";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label16.Location = new System.Drawing.Point(244, 190);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(72, 14);
			this.label16.TabIndex = 283;
			this.label16.Text = "Error Code";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(-60, -76);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(104, 22);
			this.textBox2.TabIndex = 282;
			// 
			// txtErrorCode
			// 
			this.txtErrorCode.Location = new System.Drawing.Point(125, 60);
			this.txtErrorCode.Name = "txtErrorCode";
			this.txtErrorCode.ReadOnly = true;
			this.txtErrorCode.Size = new System.Drawing.Size(104, 22);
			this.txtErrorCode.TabIndex = 274;
			// 
			// CobranetProperties
			// 
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblprotocolVersionValue);
			this.Controls.Add(this.lblModelValue);
			this.Controls.Add(this.lblprotoclVersion);
			this.Controls.Add(this.lblModel);
			this.Controls.Add(this.gbHardwareConfig);
			this.Controls.Add(this.gbGeneralConfig);
			this.Controls.Add(this.gbDeviceNetworkConfig);
			this.Name = "CobranetProperties";
			this.Size = new System.Drawing.Size(546, 441);
			this.gbHardwareConfig.ResumeLayout(false);
			this.gbDeviceNetworkConfig.ResumeLayout(false);
			this.gbDeviceNetworkConfig.PerformLayout();
			this.gbGeneralConfig.ResumeLayout(false);
			this.gbGeneralConfig.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		
		/// <summary>
		/// The handlers return early until the handle exists, so a device assigned before the
		/// control is shown is drawn here instead.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// Once the base call returns, IsHandleCreated is true, so the handlers called from
			// initDisplayCN no longer return early.
			base.OnHandleCreated (e);
			initDisplayCN();
		}

		/// <summary>
		/// Assigning the same device again unsubscribes, redraws and resubscribes it. Assigning
		/// null only unsubscribes, so the controls keep showing the last device's values.
		/// </summary>
		public virtual Cobranet cobranet
		{
			get
			{
				return _cobranet;
			}
			set
			{
				// Unsubscribing from the previous device stops its events from updating this panel
				// after a new device is assigned.
				if (_cobranet != null)
				{
					// Removing with a newly created delegate works because delegates compare equal
					// when they have the same target and method.
					_cobranet.onModeChange -= new delegateUIEvent(_cobranet_onModeChange);
					_cobranet.onLocationChange -= new delegateUIEvent(_cobranet_onLocationChange);
					_cobranet.onIPChange -= new delegateUIEvent(_cobranet_onIPChange);
					_cobranet.onIFChange -= new delegateUIEvent(_cobranet_onIFChange);
					_cobranet.onErrorChange -= new delegateUIEvent(_cobranet_onErrorChange);
					_cobranet.onContactChange -= new delegateUIEvent(_cobranet_onContactChange);
					_cobranet.onConductorChange -= new delegateUIEvent(_cobranet_onConductorChange);

				}
				_cobranet = value;

				if (_cobranet != null)
				{
					// Drawing before subscribing means the first fill runs on this thread with no
					// event racing it; it does nothing if the handle is not yet created.
					initDisplayCN();

					// No info event is subscribed, so the model, MAC, description, protocol
					// version and firmware are drawn only by initDisplayCN.
					_cobranet.onModeChange += new delegateUIEvent(_cobranet_onModeChange);
					_cobranet.onLocationChange += new delegateUIEvent(_cobranet_onLocationChange);
					_cobranet.onIPChange += new delegateUIEvent(_cobranet_onIPChange);
					_cobranet.onIFChange += new delegateUIEvent(_cobranet_onIFChange);
					_cobranet.onErrorChange += new delegateUIEvent(_cobranet_onErrorChange);
					_cobranet.onContactChange += new delegateUIEvent(_cobranet_onContactChange);
					_cobranet.onConductorChange += new delegateUIEvent(_cobranet_onConductorChange);
				}
			}
		}

		/// <summary>
		/// Setting null only removes the subscription. The editable fields keep whatever enabled
		/// state they had last, because _access_AccessChange returns early on a null access.
		/// </summary>
		public virtual deviceAccess access
		{
			get
			{
				return _access;
			}
			set
			{
				if (_access != null)
				{
					// Unhooking the old access object first means it can no longer change the
					// enabled state of this panel's fields.
					_access.AccessChange -= new delegateUIEvent(_access_AccessChange);
				}

				_access = value;

				if (_access != null)
				{
					// Called before subscribing so the enabled state of the editable fields
					// matches the new access object at once.
					_access_AccessChange();
					_access.AccessChange += new delegateUIEvent(_access_AccessChange);
				}
			}
		}

		/// <summary>
		/// Redraws every section from the current device; access rights are applied even when no
		/// device is set.
		/// </summary>
		private void initDisplayCN()
		{
			// Both conditions are checked here so that none of the handlers below is reached
			// before a device and a window handle both exist.
			if (_cobranet != null && IsHandleCreated)
			{
				_cobranet_onInfoChange();
				_cobranet_onContactChange();
				_cobranet_onLocationChange();
				_cobranet_onModeChange();
				_cobranet_onIPChange();
				_cobranet_onIFChange();
				_cobranet_onErrorChange();
				_cobranet_onConductorChange();
			}
			_access_AccessChange();
		}

		private void _cobranet_onInfoChange()
		{
			// Every device handler follows this pattern: skip when there is no handle, the control
			// is disposed, or no device is set, then re-post to the UI thread with BeginInvoke,
			// because device events can arrive on other threads.
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onInfoChange));
				return;
			}

			// The two named models get display names; any other model shows its enum name through
			// ToString.
			switch (_cobranet.model)
			{
				case CalmeVanConstants.CN_MODEL.PE_CN_INPUT:
					lblModelValue.Text = "PE Cobranet Input";
					break;
				case CalmeVanConstants.CN_MODEL.CMN2:
					lblModelValue.Text = "CNM-2";
					break;
				default:
					lblModelValue.Text = _cobranet.model.ToString();
					break;
			}
			
			lblMac.Text = _cobranet.MacAddress_ToString;
			txtCNDesc.Text = _cobranet.Description;
			
			// The protocol version is shown through its own ToString, and the firmware revision is
			// shown as the string the device gives.
			lblprotocolVersionValue.Text = _cobranet.ProtocolVer.ToString();
			lblFrimwareRev.Text = _cobranet.firmwareRev;
		}

		private void _cobranet_onModeChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onModeChange));
				return;
			}

			// An UNKNOWN fixed frequency keeps the designer's six items, whose order must match
			// the COBRANET_MODE values. Setting SelectedIndex here raises SelectedIndexChanged
			// with blockModeUpdate false, so the handler writes mode_control back as the cast of
			// that same index.
			if (_cobranet.fixedCobraNetSamplingFreq == SAMPLING_FREQ.UNKNOWN)
			{
				// mode_control is compared by its numeric value against the item count, so any
				// mode past the last designer item shows "Unknown" rather than throwing on
				// SelectedIndex.
				if ((int)_cobranet.mode_control < cmbCNMode.Items.Count)
					cmbCNMode.SelectedIndex = (int)_cobranet.mode_control;
				else
					cmbCNMode.Text = "Unknown";
			}
			else
			{
				// Clearing and refilling the items raises SelectedIndexChanged; blockModeUpdate
				// keeps that from writing a mode back to the device while the list is being
				// rebuilt.
				blockModeUpdate = true;
				// For example, with the device fixed at 48kHz the list becomes three items. Index
				// 1 shows "48kHz, 2-2/3ms", and _modeControlMap[1] holds _48k_8x8x32x8x8_2_66ms
				// for the selection handler.
				cmbCNMode.Items.Clear();
				switch (_cobranet.fixedCobraNetSamplingFreq)
				{
					case SAMPLING_FREQ.F48K:
						cmbCNMode.Items.Add("48kHz, 5-1/3ms");
						_modeControlMap[0] = Cobranet.COBRANET_MODE._48k_8x8x64x8x8_5ms;
						cmbCNMode.Items.Add("48kHz, 2-2/3ms");
						_modeControlMap[1] = Cobranet.COBRANET_MODE._48k_8x8x32x8x8_2_66ms;
						cmbCNMode.Items.Add("48kHz, 1-1/3ms");
						_modeControlMap[2] = Cobranet.COBRANET_MODE._48k_8x8x16x8x8_1_33ms;
						break;
					case SAMPLING_FREQ.F96K:
						cmbCNMode.Items.Add("96kHz, 5-1/3ms");
						_modeControlMap[0] = Cobranet.COBRANET_MODE._96k_8x8x32x8x8_5ms;
						cmbCNMode.Items.Add("96kHz, 2-2/3ms");
						_modeControlMap[1] = Cobranet.COBRANET_MODE._96k_8x8x16x8x8_2_66ms;
						cmbCNMode.Items.Add("96kHz, 1-1/3ms");
						_modeControlMap[2] = Cobranet.COBRANET_MODE._96k_8x8x8x8x8_1_33ms;
						break;
					// Any other fixed frequency rebuilds all six entries in the same interleaved
					// 96kHz/48kHz order as the designer list, with the map filled slot for slot.
					default:
						cmbCNMode.Items.Add("96kHz, 5-1/3ms");
						_modeControlMap[0] =Cobranet.COBRANET_MODE._96k_8x8x32x8x8_5ms;
						cmbCNMode.Items.Add("48kHz, 5-1/3ms");
						_modeControlMap[1] = Cobranet.COBRANET_MODE._48k_8x8x64x8x8_5ms;
						cmbCNMode.Items.Add("96kHz, 2-2/3ms");
						_modeControlMap[2] = Cobranet.COBRANET_MODE._96k_8x8x16x8x8_2_66ms;
						cmbCNMode.Items.Add("48kHz, 2-2/3ms");
						_modeControlMap[3] = Cobranet.COBRANET_MODE._48k_8x8x32x8x8_2_66ms;
						cmbCNMode.Items.Add("96kHz, 1-1/3ms");
						_modeControlMap[4] = Cobranet.COBRANET_MODE._96k_8x8x8x8x8_1_33ms;
						cmbCNMode.Items.Add("48kHz, 1-1/3ms");
						_modeControlMap[5] = Cobranet.COBRANET_MODE._48k_8x8x16x8x8_1_33ms;
						break;
				}
				// A mode that has no entry in the rebuilt list (for example a 96kHz mode when
				// fixed at 48kHz) still sets Text, and that text matches no item.
				switch (_cobranet.mode_control)
				{
					case Cobranet.COBRANET_MODE._48k_8x8x16x8x8_1_33ms:
						cmbCNMode.Text = "48kHz, 1-1/3ms";
						break;
					case Cobranet.COBRANET_MODE._96k_8x8x8x8x8_1_33ms:
						cmbCNMode.Text = "96kHz, 1-1/3ms";
						break;
					case Cobranet.COBRANET_MODE._48k_8x8x32x8x8_2_66ms:
						cmbCNMode.Text = "48kHz, 2-2/3ms";
						break;
					case Cobranet.COBRANET_MODE._96k_8x8x16x8x8_2_66ms:
						cmbCNMode.Text = "96kHz, 2-2/3ms";
						break;
					case Cobranet.COBRANET_MODE._48k_8x8x64x8x8_5ms:
						cmbCNMode.Text = "48kHz, 5-1/3ms";
						break;
					case Cobranet.COBRANET_MODE._96k_8x8x32x8x8_5ms:
						cmbCNMode.Text = "96kHz, 5-1/3ms";
						break;
					case Cobranet.COBRANET_MODE.unknown:
						cmbCNMode.Text = "Mode Unknown";
						break;
				}
				// Reset only after Text is set, so the mode shown from the device is not echoed
				// back as a user choice.
				blockModeUpdate = false;
			}

			// mode_status is the mode the device is actually running, shown read-only next to the
			// requested mode. It has no default case, so a value not listed leaves the previous
			// text in place.
			switch (_cobranet.mode_status)
			{
				case Cobranet.COBRANET_MODE._48k_8x8x16x8x8_1_33ms:
					txtCNModeStatus.Text = "48kHz, 1-1/3ms";
					break;
				case Cobranet.COBRANET_MODE._96k_8x8x8x8x8_1_33ms:
					txtCNModeStatus.Text = "96kHz, 1-1/3ms";
					break;
				case Cobranet.COBRANET_MODE._48k_8x8x32x8x8_2_66ms:
					txtCNModeStatus.Text = "48kHz, 2-2/3ms";
					break;
				case Cobranet.COBRANET_MODE._96k_8x8x16x8x8_2_66ms:
					txtCNModeStatus.Text = "96kHz, 2-2/3ms";
					break;
				case Cobranet.COBRANET_MODE._48k_8x8x64x8x8_5ms:
					txtCNModeStatus.Text = "48kHz, 5-1/3ms";
					break;
				case Cobranet.COBRANET_MODE._96k_8x8x32x8x8_5ms:
					txtCNModeStatus.Text = "96kHz, 5-1/3ms";
					break;
				case Cobranet.COBRANET_MODE.unknown:
					txtCNModeStatus.Text = "Mode Unknown";
					break;
			}
		}

		private void _cobranet_onLocationChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onLocationChange));
				return;
			}

			// This overwrites whatever is in the box, including text the user has typed but not
			// yet committed with Leave or Return.
			txtCNLoc.Text = _cobranet.Location;
		}

		private void _cobranet_onIPChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onIPChange));
				return;
			}


			// Both boxes are refreshed together on every IP event, so unsaved text in txtStaticIP
			// is replaced by the device's static address.
			txtIPAddr.Text = _cobranet.IpAddress.ToString() ;
			txtStaticIP.Text = _cobranet.StaticIpAddress.ToString();
		}

		private void _cobranet_onIFChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onIFChange));
				return;
			}


            // 0 means no active jack, 1 the primary and 2 the secondary; any other value shows
            // UNKNOWN.
            switch (_cobranet.currentInterface)
            {
                case 0:
                    txtCurInterface.Text = "NONE";
                    break;
                case 1:
                    txtCurInterface.Text = "Primary Jack";
                    break;
                case 2:
                    txtCurInterface.Text = "Secondary Jack";
                    break;
                default:
                    txtCurInterface.Text = "UNKNOWN";
                    break;
            }

            // Thresholds on the raw status value: 4 or more reads as receiving, 2 or 3 as full
            // duplex, 1 as link, 0 or below as not connected.
            if (_cobranet.getInterfaceStatus(0) >= 4)
				txtInt1Stat.Text = "Receiving OK";
			else if (_cobranet.getInterfaceStatus(0) >= 2)
				txtInt1Stat.Text = "Full Duplex";
			else if (_cobranet.getInterfaceStatus(0) > 0)
				txtInt1Stat.Text = "Link";
			else
				txtInt1Stat.Text = "Not Connected";

			// Index 1 feeds the secondary jack box. For example, a status of 3 fails the >= 4
			// test, passes >= 2 and shows "Full Duplex".
			if (_cobranet.getInterfaceStatus(1) >= 4)
				txtInt2Stat.Text = "Receiving OK";
			else if (_cobranet.getInterfaceStatus(1) >= 2)
				txtInt2Stat.Text = "Full Duplex";
			else if (_cobranet.getInterfaceStatus(1) > 0)
				txtInt2Stat.Text = "Link";
			else
				txtInt2Stat.Text = "Not Connected";
		}

		private void _cobranet_onErrorChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onErrorChange));
				return;
			}

			// The LEDs take 1 for on and 0 for off.
			ledErrorFault.Active = (byte)(_cobranet.Fault ? 1 : 0);
			ledErrorRx.Active = (byte)(_cobranet.RX ? 1 : 0);
			ledErrorTx.Active = (byte)(_cobranet.TX ? 1 : 0);
			ledErrorMute.Active = (byte)(_cobranet.Mute ? 1 : 0);
			ledErrorDisplay.Active = (byte)(_cobranet.Display ? 1 : 0);
			// The numeric error code is shown through ToString, next to the Display LED.
			txtErrorCode.Text = _cobranet.ErrorCode.ToString();
		}

		private void _cobranet_onContactChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onContactChange));
				return;
			}

			// Like location, the contact box is overwritten on every contact event.
			txtCNContact.Text = _cobranet.Contact;
		}

		private void _cobranet_onConductorChange()
		{
			if (!IsHandleCreated || IsDisposed || _cobranet == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_cobranet_onConductorChange));
				return;
			}
			// Setting SelectedIndex raises cmbCondPriority_SelectedIndexChanged; this flag stops
			// the display update from writing a rounded priority back to the device (for example a
			// device value of 5 would otherwise be rewritten as 10).
			disable_Device_Updates = true;
			// Priority bands: 0 is Never, 1 to 31 Low, exactly 32 Normal, above 32 High.
			if (_cobranet.ConductorPriority == 0)
				cmbCondPriority.SelectedIndex = 0;
			else if (_cobranet.ConductorPriority < 32)
				cmbCondPriority.SelectedIndex = 1;
			else if (_cobranet.ConductorPriority == 32)
				cmbCondPriority.SelectedIndex = 2;
			else
				cmbCondPriority.SelectedIndex = 3;
			// Cleared right after the selection, so that later choices made by the user are
			// written to the device again.
			disable_Device_Updates = false;

			// The conductorStatus flag picks between two labels: true shows Conductor, false shows
			// Performer.
			txtConductorStatus.Text = _cobranet.conductorStatus ? "Conductor" : "Performer";
		}

		private void _access_AccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _access == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_access_AccessChange));
				return;
			}

			// Static IP editing has its own right; location, contact, audio mode and conductor
			// priority are all gated by the audio right.
			bool Audio = _access.Audio_Only_Access;

			// The IP field is gated separately, so a user can have audio rights without IP rights,
			// or the other way round.
			txtStaticIP.Enabled		= _access.IP_Access;
			txtCNLoc.Enabled		= Audio;
			txtCNContact.Enabled	= Audio;
			cmbCNMode.Enabled		= Audio;
			cmbCondPriority.Enabled	= Audio;
		}

		/// <summary>
		/// Writes only when the text differs, so leaving the box without changes sends nothing to
		/// the device.
		/// </summary>
		private void txtCNLoc_Leave(object sender, EventArgs e)
		{
			// With no device set, or with text equal to the current location, nothing is written.
			if (_cobranet != null && _cobranet.Location != txtCNLoc.Text)
			{
				_cobranet.Location = txtCNLoc.Text;
			}
		}

		/// <summary>
		/// Return commits the same way as leaving the field, without moving focus.
		/// </summary>
		private void txtCNLoc_KeyDown(object sender, KeyEventArgs e)
		{
			// Other keys pass through untouched; only Return commits.
			if (e.KeyCode == Keys.Return)
			{
				txtCNLoc_Leave(sender, e);
			}
		}

		private void txtCNContact_Leave(object sender, EventArgs e)
		{
			// Works the same way as location: the contact is sent only when a device is set and
			// the text differs from the device's contact.
			if (_cobranet != null && _cobranet.Contact != txtCNContact.Text)
			{
				_cobranet.Contact = txtCNContact.Text;
			}
		}

		private void txtCNContact_KeyDown(object sender, KeyEventArgs e)
		{
			// Return commits the contact the same way as leaving the box.
			if (e.KeyCode == Keys.Return)
			{
				txtCNContact_Leave(sender, e);
			}
		}

		/// <summary>
		/// Sized for the largest list, the six-entry default case; the fixed 48kHz and 96kHz cases
		/// fill only the first three slots.
		/// </summary>
		private readonly Cobranet.COBRANET_MODE[] _modeControlMap = new Cobranet.COBRANET_MODE[6];
		/// <summary>
		/// Set true only by _cobranet_onModeChange while it clears, refills and selects in the
		/// fixed-frequency list, and set back false at the end of that block.
		/// </summary>
		private bool blockModeUpdate = false;
		/// <summary>
		/// Two index schemes: with no fixed sampling frequency the selected index is cast straight
		/// to COBRANET_MODE, so the designer item order must match the enum order; with a fixed
		/// frequency the list is rebuilt and _modeControlMap translates the index instead.
		/// </summary>
		private void cmbCNMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// While the list is being rebuilt, the flag stops the Clear and Text changes from
			// sending a mode to the device.
			if (_cobranet != null && !blockModeUpdate)
			{
				// For example, with no fixed frequency, index 3 ("48kHz, 2-2/3ms") is written as
				// (COBRANET_MODE)3. When fixed at 96kHz, index 2 is written as _modeControlMap[2],
				// which is _96k_8x8x8x8x8_1_33ms.
				if (_cobranet.fixedCobraNetSamplingFreq == SAMPLING_FREQ.UNKNOWN)
					_cobranet.mode_control = (Cobranet.COBRANET_MODE)cmbCNMode.SelectedIndex;
				else
					_cobranet.mode_control = _modeControlMap[cmbCNMode.SelectedIndex];
			}
		}

		/// <summary>
		/// An empty or unparsable entry raises FormatException and the box reverts to the device
		/// value; nothing is sent. The text compare skips a write when the address is unchanged.
		/// </summary>
		private void txtStaticIP_Leave(object sender, EventArgs e)
		{
			if (_cobranet != null)
			{
				try
				{
					// The comparison is on text, so an entry written differently from the device's
					// ToString form is parsed and written even if it names the same address.
					if (txtStaticIP.Text != _cobranet.StaticIpAddress.ToString())
					{
						// IPAddress.Parse throws FormatException for text that is not a valid
						// address, and that exception is caught just below.
						_cobranet.StaticIpAddress = IPAddress.Parse(txtStaticIP.Text);
					}
				}
				catch (System.FormatException)
				{
					txtStaticIP.Text = _cobranet.StaticIpAddress.ToString();
				}
			}
		}

		private void txtStaticIP_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Return commits the static IP through the Leave handler, without moving focus.
				txtStaticIP_Leave(sender, e);
			}
		}

		/// <summary>
		/// Each choice writes one fixed value from its band: Never 0, Low 10, Normal 32, High 128.
		/// A device priority such as 64 shows as High but is replaced by 128 only if the user picks
		/// High again.
		/// </summary>
		private void cmbCondPriority_SelectedIndexChanged(object sender, EventArgs e)
		{
			// During a display refresh the flag is set, so the device's own priority is not
			// replaced by a band value.
			if (_cobranet != null && !disable_Device_Updates)
			{
				// A SelectedIndex of -1 matches no case, so nothing is written. After Low writes
				// 10, the next conductor event reads 10, which lies in the 1 to 31 band, so Low
				// stays selected.
				switch (cmbCondPriority.SelectedIndex)
				{
					case 0:
						_cobranet.ConductorPriority = 0;
						break;
					case 1:
						_cobranet.ConductorPriority = 10;
						break;
					case 2:
						_cobranet.ConductorPriority = 32;
						break;
					case 3:
						_cobranet.ConductorPriority = 128;
						break;
				}

			}
		}
	}
}
