using System;
using System.Windows.Forms;
using PrineLix.DisplayControls;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using NX_Family;

namespace PrineLix.PEMultiAmp
{
    public class PEMultiAmpControlSurface : BaseControlSurface
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.protectPanel = new System.Windows.Forms.TableLayoutPanel();
			this.labelSupplyFault = new System.Windows.Forms.Label();
			this.labelFuseProtect = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.ledSupplyFault = new PrineLix.DisplayControls.TriColorLed();
			this.ledFuseProt = new PrineLix.DisplayControls.TriColorLed();
			this.ledRailFault = new PrineLix.DisplayControls.TriColorLed();
			this.ledChannelProt = new PrineLix.DisplayControls.TriColorLed();
			this.ledThermal = new PrineLix.DisplayControls.TriColorLed();
			this.protectPanelHeadingLabel = new System.Windows.Forms.Label();
			this.lblSens = new System.Windows.Forms.Label();
			this.lblAmbientValue = new System.Windows.Forms.Label();
			this.lblSensValue = new System.Windows.Forms.Label();
			this.pnlCh4 = new System.Windows.Forms.Panel();
			this.ampChannel4 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.label7 = new System.Windows.Forms.Label();
			this.lblAmbient = new System.Windows.Forms.Label();
			this.pnlCh6 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.ampChannel6 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.pnlCh8 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.ampChannel8 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.pnlCh2 = new System.Windows.Forms.Panel();
			this.ampChannel2 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbBridged1_2 = new System.Windows.Forms.ComboBox();
			this.lblHPFValue = new System.Windows.Forms.Label();
			this.lblHPF = new System.Windows.Forms.Label();
			this.powerSwitchPanel = new System.Windows.Forms.Panel();
			this.powerSwitchLabel = new System.Windows.Forms.Label();
			this.rbPwrSwtchDisable = new System.Windows.Forms.RadioButton();
			this.rbPwrSwtchEnable = new System.Windows.Forms.RadioButton();
			this.pnlCh7 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.ampChannel7 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.pnlCh5 = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.ampChannel5 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.pnlCh3 = new System.Windows.Forms.Panel();
			this.ampChannel3 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.label1 = new System.Windows.Forms.Label();
			this.remoteAttenuatorsPanel = new System.Windows.Forms.Panel();
			this.remoteAttenuatorLabel = new System.Windows.Forms.Label();
			this.rbRPDisable = new System.Windows.Forms.RadioButton();
			this.rbRPEnable = new System.Windows.Forms.RadioButton();
			this.pnlCh1 = new System.Windows.Forms.Panel();
			this.ampChannel1 = new PrineLix.PEMultiAmp.SmlAmpChannel();
			this.label5 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.rbPowerStby = new System.Windows.Forms.RadioButton();
			this.rbPowerOn = new System.Windows.Forms.RadioButton();
			this.frontAttenuatorsPanel = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.rbFPDisable = new System.Windows.Forms.RadioButton();
			this.rbFPEnable = new System.Windows.Forms.RadioButton();
			this.lblDeviceName = new System.Windows.Forms.Label();
			this.txtDeviceName = new System.Windows.Forms.TextBox();
			this.lblLabelModel = new System.Windows.Forms.Label();
			this.lblModel = new System.Windows.Forms.Label();
			this.LblLabelStatus = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lbl7_8 = new System.Windows.Forms.Label();
			this.lbl5_6 = new System.Windows.Forms.Label();
			this.lbl3_4 = new System.Windows.Forms.Label();
			this.lbl12Bridged = new System.Windows.Forms.Label();
			this.lbl1_2 = new System.Windows.Forms.Label();
			this.cmbBridged3_4 = new System.Windows.Forms.ComboBox();
			this.lbl34Bridged = new System.Windows.Forms.Label();
			this.cmbBridged5_6 = new System.Windows.Forms.ComboBox();
			this.lbl56Bridged = new System.Windows.Forms.Label();
			this.cmbBridged7_8 = new System.Windows.Forms.ComboBox();
			this.lbl78Bridged = new System.Windows.Forms.Label();
			this.hpfOptionCtrl8 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl7 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl6 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl5 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl4 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl3 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl2 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.hpfOptionCtrl1 = new PrineLix.PEMultiAmp.hpfOptionCtrl();
			this.nxDipSwitches1 = new NX_Family.NxDipSwitches();
			this.protectPanel.SuspendLayout();
			this.pnlCh4.SuspendLayout();
			this.pnlCh6.SuspendLayout();
			this.pnlCh8.SuspendLayout();
			this.pnlCh2.SuspendLayout();
			this.powerSwitchPanel.SuspendLayout();
			this.pnlCh7.SuspendLayout();
			this.pnlCh5.SuspendLayout();
			this.pnlCh3.SuspendLayout();
			this.remoteAttenuatorsPanel.SuspendLayout();
			this.pnlCh1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.frontAttenuatorsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// protectPanel
			// 
			this.protectPanel.AutoSize = true;
			this.protectPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.protectPanel.BackColor = System.Drawing.SystemColors.Control;
			this.protectPanel.ColumnCount = 2;
			this.protectPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.protectPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.protectPanel.Controls.Add(this.labelSupplyFault, 1, 5);
			this.protectPanel.Controls.Add(this.labelFuseProtect, 1, 4);
			this.protectPanel.Controls.Add(this.label17, 1, 3);
			this.protectPanel.Controls.Add(this.label19, 1, 2);
			this.protectPanel.Controls.Add(this.label15, 1, 1);
			this.protectPanel.Controls.Add(this.ledSupplyFault, 0, 5);
			this.protectPanel.Controls.Add(this.ledFuseProt, 0, 4);
			this.protectPanel.Controls.Add(this.ledRailFault, 0, 3);
			this.protectPanel.Controls.Add(this.ledChannelProt, 0, 2);
			this.protectPanel.Controls.Add(this.ledThermal, 0, 1);
			this.protectPanel.Controls.Add(this.protectPanelHeadingLabel, 1, 0);
			this.protectPanel.Location = new System.Drawing.Point(470, 4);
			this.protectPanel.Name = "protectPanel";
			this.protectPanel.RowCount = 6;
			this.protectPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.protectPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.protectPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.protectPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.protectPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.protectPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.protectPanel.Size = new System.Drawing.Size(109, 93);
			this.protectPanel.TabIndex = 88;
			// 
			// labelSupplyFault
			// 
			this.labelSupplyFault.AutoSize = true;
			this.labelSupplyFault.BackColor = System.Drawing.Color.Transparent;
			this.labelSupplyFault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSupplyFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelSupplyFault.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelSupplyFault.Location = new System.Drawing.Point(19, 77);
			this.labelSupplyFault.Name = "labelSupplyFault";
			this.labelSupplyFault.Size = new System.Drawing.Size(87, 16);
			this.labelSupplyFault.TabIndex = 70;
			this.labelSupplyFault.Text = "Supply Fault";
			this.labelSupplyFault.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFuseProtect
			// 
			this.labelFuseProtect.AutoSize = true;
			this.labelFuseProtect.BackColor = System.Drawing.Color.Transparent;
			this.labelFuseProtect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelFuseProtect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelFuseProtect.ForeColor = System.Drawing.Color.DarkBlue;
			this.labelFuseProtect.Location = new System.Drawing.Point(19, 61);
			this.labelFuseProtect.Name = "labelFuseProtect";
			this.labelFuseProtect.Size = new System.Drawing.Size(87, 16);
			this.labelFuseProtect.TabIndex = 68;
			this.labelFuseProtect.Text = "Fuse Protect";
			this.labelFuseProtect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label17.ForeColor = System.Drawing.Color.DarkBlue;
			this.label17.Location = new System.Drawing.Point(19, 45);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(87, 16);
			this.label17.TabIndex = 69;
			this.label17.Text = "Rail Fault";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label19.ForeColor = System.Drawing.Color.DarkBlue;
			this.label19.Location = new System.Drawing.Point(19, 29);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(87, 16);
			this.label19.TabIndex = 71;
			this.label19.Text = "Channel Protect";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label15.ForeColor = System.Drawing.Color.DarkBlue;
			this.label15.Location = new System.Drawing.Point(19, 13);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(87, 16);
			this.label15.TabIndex = 67;
			this.label15.Text = "Channel Thermal";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ledSupplyFault
			// 
			this.ledSupplyFault.Active = 0;
			this.ledSupplyFault.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ledSupplyFault.BackColor = System.Drawing.Color.Transparent;
			this.ledSupplyFault.ColorOff = System.Drawing.Color.Gainsboro;
			this.ledSupplyFault.ColorOn = System.Drawing.Color.Red;
			this.ledSupplyFault.ColorOn1 = System.Drawing.Color.Red;
			this.ledSupplyFault.Location = new System.Drawing.Point(3, 80);
			this.ledSupplyFault.Name = "ledSupplyFault";
			this.ledSupplyFault.selected = false;
			this.ledSupplyFault.Size = new System.Drawing.Size(10, 10);
			this.ledSupplyFault.TabIndex = 72;
			// 
			// ledFuseProt
			// 
			this.ledFuseProt.Active = 0;
			this.ledFuseProt.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ledFuseProt.BackColor = System.Drawing.Color.Transparent;
			this.ledFuseProt.ColorOff = System.Drawing.Color.Gainsboro;
			this.ledFuseProt.ColorOn = System.Drawing.Color.Red;
			this.ledFuseProt.ColorOn1 = System.Drawing.Color.Red;
			this.ledFuseProt.Location = new System.Drawing.Point(3, 64);
			this.ledFuseProt.Name = "ledFuseProt";
			this.ledFuseProt.selected = false;
			this.ledFuseProt.Size = new System.Drawing.Size(10, 10);
			this.ledFuseProt.TabIndex = 73;
			// 
			// ledRailFault
			// 
			this.ledRailFault.Active = 0;
			this.ledRailFault.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ledRailFault.BackColor = System.Drawing.Color.Transparent;
			this.ledRailFault.ColorOff = System.Drawing.Color.Gainsboro;
			this.ledRailFault.ColorOn = System.Drawing.Color.Red;
			this.ledRailFault.ColorOn1 = System.Drawing.Color.Red;
			this.ledRailFault.Location = new System.Drawing.Point(3, 48);
			this.ledRailFault.Name = "ledRailFault";
			this.ledRailFault.selected = false;
			this.ledRailFault.Size = new System.Drawing.Size(10, 10);
			this.ledRailFault.TabIndex = 74;
			// 
			// ledChannelProt
			// 
			this.ledChannelProt.Active = 0;
			this.ledChannelProt.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ledChannelProt.BackColor = System.Drawing.Color.Transparent;
			this.ledChannelProt.ColorOff = System.Drawing.Color.Gainsboro;
			this.ledChannelProt.ColorOn = System.Drawing.Color.Red;
			this.ledChannelProt.ColorOn1 = System.Drawing.Color.Red;
			this.ledChannelProt.Location = new System.Drawing.Point(3, 32);
			this.ledChannelProt.Name = "ledChannelProt";
			this.ledChannelProt.selected = false;
			this.ledChannelProt.Size = new System.Drawing.Size(10, 10);
			this.ledChannelProt.TabIndex = 76;
			// 
			// ledThermal
			// 
			this.ledThermal.Active = 0;
			this.ledThermal.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ledThermal.BackColor = System.Drawing.Color.Transparent;
			this.ledThermal.ColorOff = System.Drawing.Color.Gainsboro;
			this.ledThermal.ColorOn = System.Drawing.Color.Red;
			this.ledThermal.ColorOn1 = System.Drawing.Color.Red;
			this.ledThermal.Location = new System.Drawing.Point(3, 16);
			this.ledThermal.Name = "ledThermal";
			this.ledThermal.selected = false;
			this.ledThermal.Size = new System.Drawing.Size(10, 10);
			this.ledThermal.TabIndex = 75;
			// 
			// protectPanelHeadingLabel
			// 
			this.protectPanelHeadingLabel.AutoSize = true;
			this.protectPanelHeadingLabel.BackColor = System.Drawing.Color.Transparent;
			this.protectPanelHeadingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.protectPanelHeadingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.protectPanelHeadingLabel.ForeColor = System.Drawing.Color.DarkBlue;
			this.protectPanelHeadingLabel.Location = new System.Drawing.Point(19, 0);
			this.protectPanelHeadingLabel.Name = "protectPanelHeadingLabel";
			this.protectPanelHeadingLabel.Size = new System.Drawing.Size(87, 13);
			this.protectPanelHeadingLabel.TabIndex = 77;
			this.protectPanelHeadingLabel.Text = "Protect";
			this.protectPanelHeadingLabel.Visible = false;
			// 
			// lblSens
			// 
			this.lblSens.BackColor = System.Drawing.Color.Transparent;
			this.lblSens.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblSens.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblSens.Location = new System.Drawing.Point(140, 48);
			this.lblSens.Name = "lblSens";
			this.lblSens.Size = new System.Drawing.Size(67, 16);
			this.lblSens.TabIndex = 77;
			this.lblSens.Text = "Sensitivity:";
			this.lblSens.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSens.Visible = false;
			// 
			// lblAmbientValue
			// 
			this.lblAmbientValue.AutoSize = true;
			this.lblAmbientValue.BackColor = System.Drawing.Color.Transparent;
			this.lblAmbientValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblAmbientValue.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblAmbientValue.Location = new System.Drawing.Point(601, 115);
			this.lblAmbientValue.Name = "lblAmbientValue";
			this.lblAmbientValue.Size = new System.Drawing.Size(25, 13);
			this.lblAmbientValue.TabIndex = 87;
			this.lblAmbientValue.Text = "???";
			this.lblAmbientValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAmbientValue.Visible = false;
			// 
			// lblSensValue
			// 
			this.lblSensValue.BackColor = System.Drawing.Color.Transparent;
			this.lblSensValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblSensValue.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblSensValue.Location = new System.Drawing.Point(219, 50);
			this.lblSensValue.Name = "lblSensValue";
			this.lblSensValue.Size = new System.Drawing.Size(38, 15);
			this.lblSensValue.TabIndex = 78;
			this.lblSensValue.Text = "26dB";
			this.lblSensValue.Visible = false;
			// 
			// pnlCh4
			// 
			this.pnlCh4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh4.Controls.Add(this.ampChannel4);
			this.pnlCh4.Controls.Add(this.label7);
			this.pnlCh4.Location = new System.Drawing.Point(333, 174);
			this.pnlCh4.Name = "pnlCh4";
			this.pnlCh4.Size = new System.Drawing.Size(110, 450);
			this.pnlCh4.TabIndex = 42;
			this.pnlCh4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh4_MouseDown);
			// 
			// ampChannel4
			// 
			this.ampChannel4.Channel = null;
			this.ampChannel4.Clipboard = null;
			this.ampChannel4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel4.LinkManager = null;
			this.ampChannel4.Location = new System.Drawing.Point(0, 22);
			this.ampChannel4.Name = "ampChannel4";
			this.ampChannel4.Size = new System.Drawing.Size(110, 433);
			this.ampChannel4.TabIndex = 42;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label7.Location = new System.Drawing.Point(11, 2);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(86, 16);
			this.label7.TabIndex = 39;
			this.label7.Text = "Channel 4";
			// 
			// lblAmbient
			// 
			this.lblAmbient.AutoSize = true;
			this.lblAmbient.BackColor = System.Drawing.Color.Transparent;
			this.lblAmbient.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblAmbient.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblAmbient.Location = new System.Drawing.Point(467, 115);
			this.lblAmbient.Name = "lblAmbient";
			this.lblAmbient.Size = new System.Drawing.Size(128, 13);
			this.lblAmbient.TabIndex = 86;
			this.lblAmbient.Text = "Internal Amplifier Ambient:";
			this.lblAmbient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblAmbient.Visible = false;
			// 
			// pnlCh6
			// 
			this.pnlCh6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh6.Controls.Add(this.label9);
			this.pnlCh6.Controls.Add(this.ampChannel6);
			this.pnlCh6.Location = new System.Drawing.Point(555, 174);
			this.pnlCh6.Name = "pnlCh6";
			this.pnlCh6.Size = new System.Drawing.Size(110, 450);
			this.pnlCh6.TabIndex = 44;
			this.pnlCh6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh6_MouseDown);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label9.Location = new System.Drawing.Point(11, 2);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(86, 16);
			this.label9.TabIndex = 39;
			this.label9.Text = "Channel 6";
			// 
			// ampChannel6
			// 
			this.ampChannel6.Channel = null;
			this.ampChannel6.Clipboard = null;
			this.ampChannel6.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel6.LinkManager = null;
			this.ampChannel6.Location = new System.Drawing.Point(0, 22);
			this.ampChannel6.Name = "ampChannel6";
			this.ampChannel6.Size = new System.Drawing.Size(110, 433);
			this.ampChannel6.TabIndex = 42;
			// 
			// pnlCh8
			// 
			this.pnlCh8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh8.Controls.Add(this.label11);
			this.pnlCh8.Controls.Add(this.ampChannel8);
			this.pnlCh8.Location = new System.Drawing.Point(777, 174);
			this.pnlCh8.Name = "pnlCh8";
			this.pnlCh8.Size = new System.Drawing.Size(110, 450);
			this.pnlCh8.TabIndex = 46;
			this.pnlCh8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh8_MouseDown);
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.Transparent;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label11.Location = new System.Drawing.Point(11, 2);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(86, 16);
			this.label11.TabIndex = 39;
			this.label11.Text = "Channel 8";
			// 
			// ampChannel8
			// 
			this.ampChannel8.Channel = null;
			this.ampChannel8.Clipboard = null;
			this.ampChannel8.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel8.LinkManager = null;
			this.ampChannel8.Location = new System.Drawing.Point(0, 22);
			this.ampChannel8.Name = "ampChannel8";
			this.ampChannel8.Size = new System.Drawing.Size(110, 433);
			this.ampChannel8.TabIndex = 41;
			// 
			// pnlCh2
			// 
			this.pnlCh2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh2.Controls.Add(this.ampChannel2);
			this.pnlCh2.Controls.Add(this.label4);
			this.pnlCh2.Location = new System.Drawing.Point(111, 174);
			this.pnlCh2.Name = "pnlCh2";
			this.pnlCh2.Size = new System.Drawing.Size(110, 450);
			this.pnlCh2.TabIndex = 38;
			this.pnlCh2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh2_mouseDown);
			// 
			// ampChannel2
			// 
			this.ampChannel2.Channel = null;
			this.ampChannel2.Clipboard = null;
			this.ampChannel2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel2.LinkManager = null;
			this.ampChannel2.Location = new System.Drawing.Point(0, 22);
			this.ampChannel2.Name = "ampChannel2";
			this.ampChannel2.Size = new System.Drawing.Size(110, 433);
			this.ampChannel2.TabIndex = 41;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label4.Location = new System.Drawing.Point(11, 2);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 16);
			this.label4.TabIndex = 39;
			this.label4.Text = "Channel 2";
			// 
			// cmbBridged1_2
			// 
			this.cmbBridged1_2.BackColor = System.Drawing.Color.White;
			this.cmbBridged1_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBridged1_2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmbBridged1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmbBridged1_2.ForeColor = System.Drawing.Color.White;
			this.cmbBridged1_2.FormattingEnabled = true;
			this.cmbBridged1_2.Items.AddRange(new object[] {
			"Stereo",
			"Bridged"});
			this.cmbBridged1_2.Location = new System.Drawing.Point(111, 153);
			this.cmbBridged1_2.Name = "cmbBridged1_2";
			this.cmbBridged1_2.Size = new System.Drawing.Size(64, 21);
			this.cmbBridged1_2.TabIndex = 81;
			this.cmbBridged1_2.Visible = false;
			this.cmbBridged1_2.SelectedIndexChanged += new System.EventHandler(this.cmbBridged1_2_SelectedIndexChanged);
			// 
			// lblHPFValue
			// 
			this.lblHPFValue.BackColor = System.Drawing.Color.Transparent;
			this.lblHPFValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblHPFValue.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblHPFValue.Location = new System.Drawing.Point(219, 67);
			this.lblHPFValue.Name = "lblHPFValue";
			this.lblHPFValue.Size = new System.Drawing.Size(38, 15);
			this.lblHPFValue.TabIndex = 80;
			this.lblHPFValue.Text = "80Hz";
			this.lblHPFValue.Visible = false;
			// 
			// lblHPF
			// 
			this.lblHPF.BackColor = System.Drawing.Color.Transparent;
			this.lblHPF.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblHPF.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblHPF.Location = new System.Drawing.Point(140, 65);
			this.lblHPF.Name = "lblHPF";
			this.lblHPF.Size = new System.Drawing.Size(67, 16);
			this.lblHPF.TabIndex = 79;
			this.lblHPF.Text = "HPF:";
			this.lblHPF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblHPF.Visible = false;
			// 
			// powerSwitchPanel
			// 
			this.powerSwitchPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.powerSwitchPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.powerSwitchPanel.Controls.Add(this.powerSwitchLabel);
			this.powerSwitchPanel.Controls.Add(this.rbPwrSwtchDisable);
			this.powerSwitchPanel.Controls.Add(this.rbPwrSwtchEnable);
			this.powerSwitchPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.powerSwitchPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.powerSwitchPanel.Location = new System.Drawing.Point(143, 91);
			this.powerSwitchPanel.Name = "powerSwitchPanel";
			this.powerSwitchPanel.Size = new System.Drawing.Size(125, 42);
			this.powerSwitchPanel.TabIndex = 58;
			// 
			// powerSwitchLabel
			// 
			this.powerSwitchLabel.BackColor = System.Drawing.Color.Transparent;
			this.powerSwitchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.powerSwitchLabel.Location = new System.Drawing.Point(2, 3);
			this.powerSwitchLabel.Name = "powerSwitchLabel";
			this.powerSwitchLabel.Size = new System.Drawing.Size(50, 33);
			this.powerSwitchLabel.TabIndex = 4;
			this.powerSwitchLabel.Text = "Power Switch";
			this.powerSwitchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbPwrSwtchDisable
			// 
			this.rbPwrSwtchDisable.BackColor = System.Drawing.Color.Transparent;
			this.rbPwrSwtchDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbPwrSwtchDisable.Location = new System.Drawing.Point(57, 20);
			this.rbPwrSwtchDisable.Name = "rbPwrSwtchDisable";
			this.rbPwrSwtchDisable.Size = new System.Drawing.Size(80, 16);
			this.rbPwrSwtchDisable.TabIndex = 3;
			this.rbPwrSwtchDisable.Text = "Disabled";
			this.rbPwrSwtchDisable.UseVisualStyleBackColor = false;
			// 
			// rbPwrSwtchEnable
			// 
			this.rbPwrSwtchEnable.BackColor = System.Drawing.Color.Transparent;
			this.rbPwrSwtchEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbPwrSwtchEnable.Location = new System.Drawing.Point(57, 2);
			this.rbPwrSwtchEnable.Name = "rbPwrSwtchEnable";
			this.rbPwrSwtchEnable.Size = new System.Drawing.Size(80, 16);
			this.rbPwrSwtchEnable.TabIndex = 2;
			this.rbPwrSwtchEnable.Text = "Enabled";
			this.rbPwrSwtchEnable.UseVisualStyleBackColor = false;
			this.rbPwrSwtchEnable.CheckedChanged += new System.EventHandler(this.rbPwrSwtchEnable_CheckedChanged);
			// 
			// pnlCh7
			// 
			this.pnlCh7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh7.Controls.Add(this.label10);
			this.pnlCh7.Controls.Add(this.ampChannel7);
			this.pnlCh7.Location = new System.Drawing.Point(666, 174);
			this.pnlCh7.Name = "pnlCh7";
			this.pnlCh7.Size = new System.Drawing.Size(110, 450);
			this.pnlCh7.TabIndex = 45;
			this.pnlCh7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh7_MouseDown);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label10.Location = new System.Drawing.Point(11, 2);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(86, 16);
			this.label10.TabIndex = 39;
			this.label10.Text = "Channel 7";
			// 
			// ampChannel7
			// 
			this.ampChannel7.Channel = null;
			this.ampChannel7.Clipboard = null;
			this.ampChannel7.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel7.LinkManager = null;
			this.ampChannel7.Location = new System.Drawing.Point(0, 22);
			this.ampChannel7.Name = "ampChannel7";
			this.ampChannel7.Size = new System.Drawing.Size(110, 433);
			this.ampChannel7.TabIndex = 41;
			// 
			// pnlCh5
			// 
			this.pnlCh5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh5.Controls.Add(this.label8);
			this.pnlCh5.Controls.Add(this.ampChannel5);
			this.pnlCh5.Location = new System.Drawing.Point(444, 174);
			this.pnlCh5.Name = "pnlCh5";
			this.pnlCh5.Size = new System.Drawing.Size(110, 450);
			this.pnlCh5.TabIndex = 43;
			this.pnlCh5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh5_MouseDown);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label8.Location = new System.Drawing.Point(11, 2);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(86, 16);
			this.label8.TabIndex = 39;
			this.label8.Text = "Channel 5";
			// 
			// ampChannel5
			// 
			this.ampChannel5.Channel = null;
			this.ampChannel5.Clipboard = null;
			this.ampChannel5.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel5.LinkManager = null;
			this.ampChannel5.Location = new System.Drawing.Point(0, 22);
			this.ampChannel5.Name = "ampChannel5";
			this.ampChannel5.Size = new System.Drawing.Size(110, 433);
			this.ampChannel5.TabIndex = 41;
			// 
			// pnlCh3
			// 
			this.pnlCh3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh3.Controls.Add(this.ampChannel3);
			this.pnlCh3.Controls.Add(this.label1);
			this.pnlCh3.Location = new System.Drawing.Point(222, 174);
			this.pnlCh3.Name = "pnlCh3";
			this.pnlCh3.Size = new System.Drawing.Size(110, 450);
			this.pnlCh3.TabIndex = 41;
			this.pnlCh3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh3_MouseDown);
			// 
			// ampChannel3
			// 
			this.ampChannel3.Channel = null;
			this.ampChannel3.Clipboard = null;
			this.ampChannel3.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel3.LinkManager = null;
			this.ampChannel3.Location = new System.Drawing.Point(0, 22);
			this.ampChannel3.Name = "ampChannel3";
			this.ampChannel3.Size = new System.Drawing.Size(110, 433);
			this.ampChannel3.TabIndex = 41;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label1.Location = new System.Drawing.Point(11, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 16);
			this.label1.TabIndex = 39;
			this.label1.Text = "Channel 3";
			// 
			// remoteAttenuatorsPanel
			// 
			this.remoteAttenuatorsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.remoteAttenuatorsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.remoteAttenuatorsPanel.Controls.Add(this.remoteAttenuatorLabel);
			this.remoteAttenuatorsPanel.Controls.Add(this.rbRPDisable);
			this.remoteAttenuatorsPanel.Controls.Add(this.rbRPEnable);
			this.remoteAttenuatorsPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.remoteAttenuatorsPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.remoteAttenuatorsPanel.Location = new System.Drawing.Point(284, 3);
			this.remoteAttenuatorsPanel.Name = "remoteAttenuatorsPanel";
			this.remoteAttenuatorsPanel.Size = new System.Drawing.Size(160, 42);
			this.remoteAttenuatorsPanel.TabIndex = 40;
			// 
			// remoteAttenuatorLabel
			// 
			this.remoteAttenuatorLabel.BackColor = System.Drawing.Color.Transparent;
			this.remoteAttenuatorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.remoteAttenuatorLabel.Location = new System.Drawing.Point(0, 3);
			this.remoteAttenuatorLabel.Name = "remoteAttenuatorLabel";
			this.remoteAttenuatorLabel.Size = new System.Drawing.Size(88, 32);
			this.remoteAttenuatorLabel.TabIndex = 4;
			this.remoteAttenuatorLabel.Text = "Remote Attenuators";
			this.remoteAttenuatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbRPDisable
			// 
			this.rbRPDisable.BackColor = System.Drawing.Color.Transparent;
			this.rbRPDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbRPDisable.Location = new System.Drawing.Point(91, 20);
			this.rbRPDisable.Name = "rbRPDisable";
			this.rbRPDisable.Size = new System.Drawing.Size(80, 16);
			this.rbRPDisable.TabIndex = 3;
			this.rbRPDisable.Text = "Disabled";
			this.rbRPDisable.UseVisualStyleBackColor = false;
			this.rbRPDisable.CheckedChanged += new System.EventHandler(this.rpRPDisable_onCheckChanged);
			// 
			// rbRPEnable
			// 
			this.rbRPEnable.BackColor = System.Drawing.Color.Transparent;
			this.rbRPEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbRPEnable.Location = new System.Drawing.Point(91, 2);
			this.rbRPEnable.Name = "rbRPEnable";
			this.rbRPEnable.Size = new System.Drawing.Size(80, 16);
			this.rbRPEnable.TabIndex = 2;
			this.rbRPEnable.Text = "Enabled";
			this.rbRPEnable.UseVisualStyleBackColor = false;
			// 
			// pnlCh1
			// 
			this.pnlCh1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.pnlCh1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCh1.Controls.Add(this.ampChannel1);
			this.pnlCh1.Controls.Add(this.label5);
			this.pnlCh1.Location = new System.Drawing.Point(0, 174);
			this.pnlCh1.Name = "pnlCh1";
			this.pnlCh1.Size = new System.Drawing.Size(110, 450);
			this.pnlCh1.TabIndex = 39;
			this.pnlCh1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlCh1_onMouseDown);
			// 
			// ampChannel1
			// 
			this.ampChannel1.Channel = null;
			this.ampChannel1.Clipboard = null;
			this.ampChannel1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.ampChannel1.LinkManager = null;
			this.ampChannel1.Location = new System.Drawing.Point(0, 22);
			this.ampChannel1.Name = "ampChannel1";
			this.ampChannel1.Size = new System.Drawing.Size(110, 432);
			this.ampChannel1.TabIndex = 40;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.label5.Location = new System.Drawing.Point(11, 2);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(86, 16);
			this.label5.TabIndex = 39;
			this.label5.Text = "Channel 1";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.rbPowerStby);
			this.panel3.Controls.Add(this.rbPowerOn);
			this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panel3.ForeColor = System.Drawing.Color.DarkBlue;
			this.panel3.Location = new System.Drawing.Point(3, 91);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(125, 42);
			this.panel3.TabIndex = 37;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label3.Location = new System.Drawing.Point(3, 11);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Power";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbPowerStby
			// 
			this.rbPowerStby.BackColor = System.Drawing.Color.Transparent;
			this.rbPowerStby.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbPowerStby.Location = new System.Drawing.Point(57, 20);
			this.rbPowerStby.Name = "rbPowerStby";
			this.rbPowerStby.Size = new System.Drawing.Size(80, 16);
			this.rbPowerStby.TabIndex = 3;
			this.rbPowerStby.Text = "Standby";
			this.rbPowerStby.UseVisualStyleBackColor = false;
			this.rbPowerStby.Click += new System.EventHandler(this.rbPowerOn_onClick);
			// 
			// rbPowerOn
			// 
			this.rbPowerOn.BackColor = System.Drawing.Color.Transparent;
			this.rbPowerOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbPowerOn.Location = new System.Drawing.Point(57, 2);
			this.rbPowerOn.Name = "rbPowerOn";
			this.rbPowerOn.Size = new System.Drawing.Size(80, 16);
			this.rbPowerOn.TabIndex = 2;
			this.rbPowerOn.Text = "On";
			this.rbPowerOn.UseVisualStyleBackColor = false;
			this.rbPowerOn.Click += new System.EventHandler(this.rbPowerOn_onClick);
			// 
			// frontAttenuatorsPanel
			// 
			this.frontAttenuatorsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.frontAttenuatorsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.frontAttenuatorsPanel.Controls.Add(this.label2);
			this.frontAttenuatorsPanel.Controls.Add(this.rbFPDisable);
			this.frontAttenuatorsPanel.Controls.Add(this.rbFPEnable);
			this.frontAttenuatorsPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.frontAttenuatorsPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.frontAttenuatorsPanel.Location = new System.Drawing.Point(283, 91);
			this.frontAttenuatorsPanel.Name = "frontAttenuatorsPanel";
			this.frontAttenuatorsPanel.Size = new System.Drawing.Size(160, 42);
			this.frontAttenuatorsPanel.TabIndex = 36;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label2.Location = new System.Drawing.Point(0, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 32);
			this.label2.TabIndex = 4;
			this.label2.Text = "Front Panel Attenuators";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbFPDisable
			// 
			this.rbFPDisable.BackColor = System.Drawing.Color.Transparent;
			this.rbFPDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbFPDisable.Location = new System.Drawing.Point(91, 20);
			this.rbFPDisable.Name = "rbFPDisable";
			this.rbFPDisable.Size = new System.Drawing.Size(80, 16);
			this.rbFPDisable.TabIndex = 3;
			this.rbFPDisable.Text = "Disabled";
			this.rbFPDisable.UseVisualStyleBackColor = false;
			// 
			// rbFPEnable
			// 
			this.rbFPEnable.BackColor = System.Drawing.Color.Transparent;
			this.rbFPEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbFPEnable.Location = new System.Drawing.Point(91, 2);
			this.rbFPEnable.Name = "rbFPEnable";
			this.rbFPEnable.Size = new System.Drawing.Size(80, 16);
			this.rbFPEnable.TabIndex = 2;
			this.rbFPEnable.Text = "Enabled";
			this.rbFPEnable.UseVisualStyleBackColor = false;
			this.rbFPEnable.CheckedChanged += new System.EventHandler(this.rbFPEnable_oncheckChanged);
			// 
			// lblDeviceName
			// 
			this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
			this.lblDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblDeviceName.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblDeviceName.Location = new System.Drawing.Point(-10, 6);
			this.lblDeviceName.Name = "lblDeviceName";
			this.lblDeviceName.Size = new System.Drawing.Size(48, 16);
			this.lblDeviceName.TabIndex = 24;
			this.lblDeviceName.Text = "Name:";
			this.lblDeviceName.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtDeviceName
			// 
			this.txtDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtDeviceName.Location = new System.Drawing.Point(44, 3);
			this.txtDeviceName.MaxLength = 20;
			this.txtDeviceName.Name = "txtDeviceName";
			this.txtDeviceName.Size = new System.Drawing.Size(227, 20);
			this.txtDeviceName.TabIndex = 23;
			this.txtDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_onKeyDown);
			this.txtDeviceName.Leave += new System.EventHandler(this.txtName_onLoseFocus);
			// 
			// lblLabelModel
			// 
			this.lblLabelModel.BackColor = System.Drawing.Color.Transparent;
			this.lblLabelModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblLabelModel.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblLabelModel.Location = new System.Drawing.Point(-10, 27);
			this.lblLabelModel.Name = "lblLabelModel";
			this.lblLabelModel.Size = new System.Drawing.Size(48, 16);
			this.lblLabelModel.TabIndex = 25;
			this.lblLabelModel.Text = "Model:";
			this.lblLabelModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblModel
			// 
			this.lblModel.BackColor = System.Drawing.Color.Transparent;
			this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblModel.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblModel.Location = new System.Drawing.Point(44, 27);
			this.lblModel.Name = "lblModel";
			this.lblModel.Size = new System.Drawing.Size(227, 20);
			this.lblModel.TabIndex = 26;
			this.lblModel.Text = "ne1600 w/ DSP, Dante, AES/EBU";
			// 
			// LblLabelStatus
			// 
			this.LblLabelStatus.BackColor = System.Drawing.Color.Transparent;
			this.LblLabelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.LblLabelStatus.ForeColor = System.Drawing.Color.DarkBlue;
			this.LblLabelStatus.Location = new System.Drawing.Point(-10, 67);
			this.LblLabelStatus.Name = "LblLabelStatus";
			this.LblLabelStatus.Size = new System.Drawing.Size(48, 16);
			this.LblLabelStatus.TabIndex = 20;
			this.LblLabelStatus.Text = "Power:";
			this.LblLabelStatus.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblStatus
			// 
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblStatus.Location = new System.Drawing.Point(44, 67);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(68, 16);
			this.lblStatus.TabIndex = 21;
			this.lblStatus.Text = "Unknown";
			// 
			// lbl7_8
			// 
			this.lbl7_8.BackColor = System.Drawing.Color.Transparent;
			this.lbl7_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbl7_8.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl7_8.Location = new System.Drawing.Point(714, 156);
			this.lbl7_8.Name = "lbl7_8";
			this.lbl7_8.Size = new System.Drawing.Size(63, 16);
			this.lbl7_8.TabIndex = 56;
			this.lbl7_8.Text = "Ch 7 and 8:";
			this.lbl7_8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl5_6
			// 
			this.lbl5_6.BackColor = System.Drawing.Color.Transparent;
			this.lbl5_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbl5_6.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl5_6.Location = new System.Drawing.Point(492, 156);
			this.lbl5_6.Name = "lbl5_6";
			this.lbl5_6.Size = new System.Drawing.Size(63, 16);
			this.lbl5_6.TabIndex = 54;
			this.lbl5_6.Text = "Ch 5 and 6:";
			this.lbl5_6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl3_4
			// 
			this.lbl3_4.BackColor = System.Drawing.Color.Transparent;
			this.lbl3_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbl3_4.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl3_4.Location = new System.Drawing.Point(270, 156);
			this.lbl3_4.Name = "lbl3_4";
			this.lbl3_4.Size = new System.Drawing.Size(63, 16);
			this.lbl3_4.TabIndex = 52;
			this.lbl3_4.Text = "Ch 3 and 4:";
			this.lbl3_4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lbl12Bridged
			// 
			this.lbl12Bridged.BackColor = System.Drawing.Color.Transparent;
			this.lbl12Bridged.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl12Bridged.Location = new System.Drawing.Point(109, 156);
			this.lbl12Bridged.Name = "lbl12Bridged";
			this.lbl12Bridged.Size = new System.Drawing.Size(96, 16);
			this.lbl12Bridged.TabIndex = 51;
			this.lbl12Bridged.Text = "Normal";
			// 
			// lbl1_2
			// 
			this.lbl1_2.BackColor = System.Drawing.Color.Transparent;
			this.lbl1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbl1_2.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl1_2.Location = new System.Drawing.Point(49, 156);
			this.lbl1_2.Name = "lbl1_2";
			this.lbl1_2.Size = new System.Drawing.Size(63, 16);
			this.lbl1_2.TabIndex = 47;
			this.lbl1_2.Text = "Ch 1 and 2:";
			this.lbl1_2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cmbBridged3_4
			// 
			this.cmbBridged3_4.BackColor = System.Drawing.Color.White;
			this.cmbBridged3_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBridged3_4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmbBridged3_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmbBridged3_4.ForeColor = System.Drawing.Color.DarkBlue;
			this.cmbBridged3_4.FormattingEnabled = true;
			this.cmbBridged3_4.Items.AddRange(new object[] {
			"Stereo",
			"Bridged"});
			this.cmbBridged3_4.Location = new System.Drawing.Point(333, 153);
			this.cmbBridged3_4.Name = "cmbBridged3_4";
			this.cmbBridged3_4.Size = new System.Drawing.Size(64, 21);
			this.cmbBridged3_4.TabIndex = 82;
			this.cmbBridged3_4.Visible = false;
			this.cmbBridged3_4.SelectedIndexChanged += new System.EventHandler(this.cmbBridged3_4_SelectedIndexChanged);
			// 
			// lbl34Bridged
			// 
			this.lbl34Bridged.BackColor = System.Drawing.Color.Transparent;
			this.lbl34Bridged.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl34Bridged.Location = new System.Drawing.Point(330, 156);
			this.lbl34Bridged.Name = "lbl34Bridged";
			this.lbl34Bridged.Size = new System.Drawing.Size(96, 16);
			this.lbl34Bridged.TabIndex = 53;
			this.lbl34Bridged.Text = "Normal";
			// 
			// cmbBridged5_6
			// 
			this.cmbBridged5_6.BackColor = System.Drawing.Color.White;
			this.cmbBridged5_6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBridged5_6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmbBridged5_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmbBridged5_6.ForeColor = System.Drawing.Color.DarkBlue;
			this.cmbBridged5_6.FormattingEnabled = true;
			this.cmbBridged5_6.Items.AddRange(new object[] {
			"Stereo",
			"Bridged"});
			this.cmbBridged5_6.Location = new System.Drawing.Point(557, 151);
			this.cmbBridged5_6.Name = "cmbBridged5_6";
			this.cmbBridged5_6.Size = new System.Drawing.Size(64, 21);
			this.cmbBridged5_6.TabIndex = 83;
			this.cmbBridged5_6.Visible = false;
			this.cmbBridged5_6.SelectedIndexChanged += new System.EventHandler(this.cmbBridged5_6_SelectedIndexChanged);
			// 
			// lbl56Bridged
			// 
			this.lbl56Bridged.BackColor = System.Drawing.Color.Transparent;
			this.lbl56Bridged.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl56Bridged.Location = new System.Drawing.Point(554, 156);
			this.lbl56Bridged.Name = "lbl56Bridged";
			this.lbl56Bridged.Size = new System.Drawing.Size(96, 16);
			this.lbl56Bridged.TabIndex = 55;
			this.lbl56Bridged.Text = "Normal";
			// 
			// cmbBridged7_8
			// 
			this.cmbBridged7_8.BackColor = System.Drawing.Color.White;
			this.cmbBridged7_8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBridged7_8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.cmbBridged7_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmbBridged7_8.ForeColor = System.Drawing.Color.DarkBlue;
			this.cmbBridged7_8.FormattingEnabled = true;
			this.cmbBridged7_8.Items.AddRange(new object[] {
			"Stereo",
			"Bridged"});
			this.cmbBridged7_8.Location = new System.Drawing.Point(778, 151);
			this.cmbBridged7_8.Name = "cmbBridged7_8";
			this.cmbBridged7_8.Size = new System.Drawing.Size(64, 21);
			this.cmbBridged7_8.TabIndex = 84;
			this.cmbBridged7_8.Visible = false;
			this.cmbBridged7_8.SelectedIndexChanged += new System.EventHandler(this.cmbBridged7_8_SelectedIndexChanged);
			// 
			// lbl78Bridged
			// 
			this.lbl78Bridged.BackColor = System.Drawing.Color.Transparent;
			this.lbl78Bridged.ForeColor = System.Drawing.Color.DarkBlue;
			this.lbl78Bridged.Location = new System.Drawing.Point(775, 156);
			this.lbl78Bridged.Name = "lbl78Bridged";
			this.lbl78Bridged.Size = new System.Drawing.Size(96, 16);
			this.lbl78Bridged.TabIndex = 57;
			this.lbl78Bridged.Text = "Normal";
			// 
			// hpfOptionCtrl8
			// 
			this.hpfOptionCtrl8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl8.DeviceAccess = null;
			this.hpfOptionCtrl8.HPFOption = null;
			this.hpfOptionCtrl8.Location = new System.Drawing.Point(777, 625);
			this.hpfOptionCtrl8.Name = "hpfOptionCtrl8";
			this.hpfOptionCtrl8.ReadOnly = false;
			this.hpfOptionCtrl8.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl8.TabIndex = 66;
			// 
			// hpfOptionCtrl7
			// 
			this.hpfOptionCtrl7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl7.DeviceAccess = null;
			this.hpfOptionCtrl7.HPFOption = null;
			this.hpfOptionCtrl7.Location = new System.Drawing.Point(666, 625);
			this.hpfOptionCtrl7.Name = "hpfOptionCtrl7";
			this.hpfOptionCtrl7.ReadOnly = false;
			this.hpfOptionCtrl7.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl7.TabIndex = 65;
			// 
			// hpfOptionCtrl6
			// 
			this.hpfOptionCtrl6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl6.DeviceAccess = null;
			this.hpfOptionCtrl6.HPFOption = null;
			this.hpfOptionCtrl6.Location = new System.Drawing.Point(555, 625);
			this.hpfOptionCtrl6.Name = "hpfOptionCtrl6";
			this.hpfOptionCtrl6.ReadOnly = false;
			this.hpfOptionCtrl6.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl6.TabIndex = 64;
			// 
			// hpfOptionCtrl5
			// 
			this.hpfOptionCtrl5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl5.DeviceAccess = null;
			this.hpfOptionCtrl5.HPFOption = null;
			this.hpfOptionCtrl5.Location = new System.Drawing.Point(444, 625);
			this.hpfOptionCtrl5.Name = "hpfOptionCtrl5";
			this.hpfOptionCtrl5.ReadOnly = false;
			this.hpfOptionCtrl5.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl5.TabIndex = 63;
			// 
			// hpfOptionCtrl4
			// 
			this.hpfOptionCtrl4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl4.DeviceAccess = null;
			this.hpfOptionCtrl4.HPFOption = null;
			this.hpfOptionCtrl4.Location = new System.Drawing.Point(333, 625);
			this.hpfOptionCtrl4.Name = "hpfOptionCtrl4";
			this.hpfOptionCtrl4.ReadOnly = false;
			this.hpfOptionCtrl4.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl4.TabIndex = 62;
			// 
			// hpfOptionCtrl3
			// 
			this.hpfOptionCtrl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl3.DeviceAccess = null;
			this.hpfOptionCtrl3.HPFOption = null;
			this.hpfOptionCtrl3.Location = new System.Drawing.Point(222, 625);
			this.hpfOptionCtrl3.Name = "hpfOptionCtrl3";
			this.hpfOptionCtrl3.ReadOnly = false;
			this.hpfOptionCtrl3.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl3.TabIndex = 61;
			// 
			// hpfOptionCtrl2
			// 
			this.hpfOptionCtrl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl2.DeviceAccess = null;
			this.hpfOptionCtrl2.HPFOption = null;
			this.hpfOptionCtrl2.Location = new System.Drawing.Point(111, 625);
			this.hpfOptionCtrl2.Name = "hpfOptionCtrl2";
			this.hpfOptionCtrl2.ReadOnly = false;
			this.hpfOptionCtrl2.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl2.TabIndex = 60;
			// 
			// hpfOptionCtrl1
			// 
			this.hpfOptionCtrl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.hpfOptionCtrl1.DeviceAccess = null;
			this.hpfOptionCtrl1.HPFOption = null;
			this.hpfOptionCtrl1.Location = new System.Drawing.Point(0, 625);
			this.hpfOptionCtrl1.Name = "hpfOptionCtrl1";
			this.hpfOptionCtrl1.ReadOnly = false;
			this.hpfOptionCtrl1.Size = new System.Drawing.Size(110, 92);
			this.hpfOptionCtrl1.TabIndex = 59;
			// 
			// nxDipSwitches1
			// 
			this.nxDipSwitches1.Amp = null;
			this.nxDipSwitches1.AutoSize = true;
			this.nxDipSwitches1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.nxDipSwitches1.BackColor = System.Drawing.SystemColors.Control;
			this.nxDipSwitches1.Location = new System.Drawing.Point(906, 174);
			this.nxDipSwitches1.MinimumSize = new System.Drawing.Size(300, 40);
			this.nxDipSwitches1.Name = "nxDipSwitches1";
			this.nxDipSwitches1.Size = new System.Drawing.Size(372, 205);
			this.nxDipSwitches1.TabIndex = 85;
			this.nxDipSwitches1.Visible = false;
			// 
			// PEMultiAmpControlSurface
			// 
			this.Controls.Add(this.cmbBridged7_8);
			this.Controls.Add(this.cmbBridged5_6);
			this.Controls.Add(this.cmbBridged3_4);
			this.Controls.Add(this.cmbBridged1_2);
			this.Controls.Add(this.protectPanel);
			this.Controls.Add(this.lblSens);
			this.Controls.Add(this.lblAmbientValue);
			this.Controls.Add(this.lblSensValue);
			this.Controls.Add(this.pnlCh4);
			this.Controls.Add(this.lblAmbient);
			this.Controls.Add(this.pnlCh6);
			this.Controls.Add(this.pnlCh8);
			this.Controls.Add(this.pnlCh2);
			this.Controls.Add(this.lblHPFValue);
			this.Controls.Add(this.lblHPF);
			this.Controls.Add(this.hpfOptionCtrl8);
			this.Controls.Add(this.hpfOptionCtrl7);
			this.Controls.Add(this.hpfOptionCtrl6);
			this.Controls.Add(this.hpfOptionCtrl5);
			this.Controls.Add(this.hpfOptionCtrl4);
			this.Controls.Add(this.hpfOptionCtrl3);
			this.Controls.Add(this.hpfOptionCtrl2);
			this.Controls.Add(this.hpfOptionCtrl1);
			this.Controls.Add(this.powerSwitchPanel);
			this.Controls.Add(this.pnlCh7);
			this.Controls.Add(this.pnlCh5);
			this.Controls.Add(this.pnlCh3);
			this.Controls.Add(this.remoteAttenuatorsPanel);
			this.Controls.Add(this.pnlCh1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.frontAttenuatorsPanel);
			this.Controls.Add(this.lblDeviceName);
			this.Controls.Add(this.txtDeviceName);
			this.Controls.Add(this.lblLabelModel);
			this.Controls.Add(this.lblModel);
			this.Controls.Add(this.LblLabelStatus);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.lbl7_8);
			this.Controls.Add(this.lbl5_6);
			this.Controls.Add(this.lbl3_4);
			this.Controls.Add(this.lbl12Bridged);
			this.Controls.Add(this.lbl1_2);
			this.Controls.Add(this.lbl34Bridged);
			this.Controls.Add(this.lbl56Bridged);
			this.Controls.Add(this.lbl78Bridged);
			this.Controls.Add(this.nxDipSwitches1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Name = "PEMultiAmpControlSurface";
			this.Size = new System.Drawing.Size(961, 740);
			this.protectPanel.ResumeLayout(false);
			this.protectPanel.PerformLayout();
			this.pnlCh4.ResumeLayout(false);
			this.pnlCh6.ResumeLayout(false);
			this.pnlCh8.ResumeLayout(false);
			this.pnlCh2.ResumeLayout(false);
			this.powerSwitchPanel.ResumeLayout(false);
			this.pnlCh7.ResumeLayout(false);
			this.pnlCh5.ResumeLayout(false);
			this.pnlCh3.ResumeLayout(false);
			this.remoteAttenuatorsPanel.ResumeLayout(false);
			this.pnlCh1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.frontAttenuatorsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        #endregion

        #region Declarations
        protected clipboard _clipboard;
        PEMultiAmpDevice _amp = null;
		private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label LblLabelStatus;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblLabelModel;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Panel frontAttenuatorsPanel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbPowerStby;
        private System.Windows.Forms.RadioButton rbPowerOn;
        private System.Windows.Forms.RadioButton rbFPDisable;
        private System.Windows.Forms.RadioButton rbFPEnable;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlCh2;
        private System.Windows.Forms.Panel pnlCh1;
        private System.Windows.Forms.Panel remoteAttenuatorsPanel;
		private System.Windows.Forms.Label remoteAttenuatorLabel;
        private System.Windows.Forms.RadioButton rbRPDisable;
        private System.Windows.Forms.RadioButton rbRPEnable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlCh3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlCh4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel pnlCh5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlCh6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnlCh7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel pnlCh8;
        private PEMultiAmp.SmlAmpChannel ampChannel1;
        private PEMultiAmp.SmlAmpChannel ampChannel2;
        private PEMultiAmp.SmlAmpChannel ampChannel3;
        private PEMultiAmp.SmlAmpChannel ampChannel4;
        private PEMultiAmp.SmlAmpChannel ampChannel5;
        private PEMultiAmp.SmlAmpChannel ampChannel6;
        private PEMultiAmp.SmlAmpChannel ampChannel7;
        private PEMultiAmp.SmlAmpChannel ampChannel8;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lbl1_2;
        private System.Windows.Forms.Label lbl12Bridged;
        private System.Windows.Forms.Label lbl34Bridged;
        private System.Windows.Forms.Label lbl3_4;
        private System.Windows.Forms.Label lbl56Bridged;
        private System.Windows.Forms.Label lbl5_6;
        private System.Windows.Forms.Label lbl78Bridged;
        private System.Windows.Forms.Label lbl7_8;
        private System.Windows.Forms.Panel powerSwitchPanel;
        private System.Windows.Forms.Label powerSwitchLabel;
        private System.Windows.Forms.RadioButton rbPwrSwtchDisable;
        private System.Windows.Forms.RadioButton rbPwrSwtchEnable;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl1;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl2;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl3;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl4;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl5;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl6;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl7;
        private PrineLix.PEMultiAmp.hpfOptionCtrl hpfOptionCtrl8;
        private Label label15;
        private Label labelFuseProtect;
        private Label label17;
        private Label labelSupplyFault;
        private Label label19;
        private TriColorLed ledSupplyFault;
        private TriColorLed ledFuseProt;
        private TriColorLed ledRailFault;
        private TriColorLed ledThermal;
        private TriColorLed ledChannelProt;
        private Label lblSens;
        private Label lblSensValue;
        private Label lblHPF;
        private Label lblHPFValue;
        private ComboBox cmbBridged1_2;
        private ComboBox cmbBridged3_4;
        private ComboBox cmbBridged5_6;
        private NxDipSwitches nxDipSwitches1;
        private Label lblAmbientValue;
        private Label lblAmbient;
        private TableLayoutPanel protectPanel;
        private Label protectPanelHeadingLabel;
        private ComboBox cmbBridged7_8;

        #endregion        

        #region constructor
        public PEMultiAmpControlSurface()
            : base()
        {
            InitializeComponent();
            init();
        }
        public PEMultiAmpControlSurface(PEMultiAmpDevice amp) : base()
        {
            InitializeComponent();
            init();
            Amp = amp;
        }        
        private void init()
        {
            AutoScrollMinSize = new System.Drawing.Size(10, 10);
            AutoScroll = false;
            components = new System.ComponentModel.Container();
            toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            HelpProvider data = new HelpProvider()
            {
                HelpNamespace = "PSSNEHelp.chm"
            };
            data.SetHelpKeyword(this, "PE Series Multi Channel: Control Screen");
            data.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            data.SetShowHelp(this, true);

            this.toolTip1.SetToolTip(this.rbPowerOn, "Allow amplifier to turn on.  When not selected the amplifier will be held in standby consuming less power.");
            this.toolTip1.SetToolTip(this.rbPowerStby, "Hold amplifier in standby.");
            this.toolTip1.SetToolTip(this.rbFPEnable, "Enable front panel level controls (attenuator knobs).");
            this.toolTip1.SetToolTip(this.rbFPDisable, "Disable front panel level controls; they will not affect the audio.");
            this.toolTip1.SetToolTip(this.rbRPDisable, "Disable remote level control port; it will not affect the audio.");
            this.toolTip1.SetToolTip(this.rbRPEnable, "Enable remote level control port (on rear of amplifier).");
            this.toolTip1.SetToolTip(this.rbPwrSwtchDisable, "Disable front panel power switch; the user can not turn off the amplifier without unpluging it.");
            this.toolTip1.SetToolTip(this.rbPwrSwtchEnable, "Enable front panel power switch; this allows the user to turn off the amplifier from the front panel.");
            this.toolTip1.SetToolTip(this.txtDeviceName, "User-assigned amplifier name (up to 20 characters).  Use this to uniquely identify each amplifier.");
            this.toolTip1.SetToolTip(this.lbl12Bridged, "Indicates the amplifier channel pair is operating as two independent channels or as a bridged pair.");
            this.toolTip1.SetToolTip(this.lbl34Bridged, "Indicates the amplifier channel pair is operating as two independent channels or as a bridged pair.");
            this.toolTip1.SetToolTip(this.lbl56Bridged, "Indicates the amplifier channel pair is operating as two independent channels or as a bridged pair.");
            this.toolTip1.SetToolTip(this.lbl78Bridged, "Indicates the amplifier channel pair is operating as two independent channels or as a bridged pair.");
            this.toolTip1.SetToolTip(this.lblModel, "Model of the amplifier.");
            this.toolTip1.SetToolTip(this.lblStatus, "Amplifier power status indicator.");
            
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                Amp = null;
                Clipboard = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.initDisplay();
        }
        #endregion
        #region properties
        public PEMultiAmpDevice Amp
        {
            get { return _amp; }
            set
            {
                if (_amp != null)
                {
                    _amp.onRPEnableChange -= new delegateUIEvent(_amp_onRPEnableChange);
                    _amp.onDeviceNameChange -= new delegateUIEvent(_amp_onDeviceNameChange);
                    _amp.onDisposing -= new delegateUIEvent(_amp_onDisposing);
                    _amp.onFPEnableChange -= new delegateUIEvent(_amp_onFPEnableChange);
                    _amp.onModeChange -= new delegateUIEvent(_amp_onModeChange);
                    _amp.onStandByOnChange -= new delegateUIEvent(_amp_onPowerOnChange);
                    _amp.onPowerStatusChange -= new delegateUIEvent(_amp_onPowerStatusChange);
                    _amp.deviceAccess.AccessChange -= new delegateUIEvent(_amp_onAccessChange);
                    _amp.onGainSettingsChange -= new delegateUIEvent(_amp_onGainSettingsChange);
                    _amp.onInstalledOptionsChange -= PEMultiAmpControlSurface_onInstalledOptionsChange;
                    _amp.onProtectChange -= PEMultiAmpControlSurface_onProtectChange;
                    _amp.HighPassFilterOptionGet(0).onFilterSettingChange -= new delegateUIEvent(PEMultiAmpControlSurface_onFilterSettingChange);
                    _amp.onAmbientTemperatureChange -= new delegateUIEvent(_amp_onAmbientTemperatureChange);
                }
                _amp = value;

                nxDipSwitches1.Amp = _amp;
                if (_amp != null)
                {
					ampChannel1.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel2.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel3.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel4.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel5.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel6.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel7.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");
					ampChannel8.FrontPanelAttenuatorLabelText(Amp.isNx_PlatformA?"Rear":"Front");

                    initDisplay();

                    _amp.onRPEnableChange += new delegateUIEvent(_amp_onRPEnableChange);
                    _amp.onDeviceNameChange += new delegateUIEvent(_amp_onDeviceNameChange);
                    _amp.onDisposing += new delegateUIEvent(_amp_onDisposing);
                    _amp.onFPEnableChange += new delegateUIEvent(_amp_onFPEnableChange);
                    _amp.onModeChange += new delegateUIEvent(_amp_onModeChange);
                    _amp.onStandByOnChange += new delegateUIEvent(_amp_onPowerOnChange);
                    _amp.onPowerStatusChange += new delegateUIEvent(_amp_onPowerStatusChange);
                    _amp.deviceAccess.AccessChange += new delegateUIEvent(_amp_onAccessChange);
                    _amp.onGainSettingsChange += new delegateUIEvent(_amp_onGainSettingsChange);
                    _amp.onInstalledOptionsChange += new delegateUIEvent(PEMultiAmpControlSurface_onInstalledOptionsChange);
                    _amp.onProtectChange += new delegateUIEvent(PEMultiAmpControlSurface_onProtectChange);
                    _amp.onAmbientTemperatureChange += new delegateUIEvent(_amp_onAmbientTemperatureChange);

                    ampChannel1.Channel = _amp.Channel(0);
                    ampChannel2.Channel = _amp.Channel(1);
					ampChannel1.LinkManager = _amp.linkManager;
					ampChannel2.LinkManager = _amp.linkManager;

                    hpfOptionCtrl1.HPFOption = _amp.HighPassFilterOptionGet(0);
                    hpfOptionCtrl2.HPFOption = _amp.HighPassFilterOptionGet(1);
                    hpfOptionCtrl1.DeviceAccess = _amp.deviceAccess;
                    hpfOptionCtrl2.DeviceAccess = _amp.deviceAccess;
                    
                    if (_amp.MAXCHANNELS > 2)
                    {
                        pnlCh3.Visible = true;
                        pnlCh4.Visible = true;
                        lbl34Bridged.Visible = true;
                        lbl3_4.Visible = true;

                        ampChannel3.Channel = _amp.Channel(2);
						ampChannel3.LinkManager = _amp.linkManager;

                        ampChannel4.Channel = _amp.Channel(3);
						ampChannel4.LinkManager = _amp.linkManager;

                        hpfOptionCtrl3.HPFOption = _amp.HighPassFilterOptionGet(2);
                        hpfOptionCtrl4.HPFOption = _amp.HighPassFilterOptionGet(3);
                        hpfOptionCtrl3.DeviceAccess = _amp.deviceAccess;
                        hpfOptionCtrl4.DeviceAccess = _amp.deviceAccess;

                        lblSens.Visible = false;
                        lblSensValue.Visible = false;
                        lblHPF.Visible = false;
                        lblHPFValue.Visible = false;
                    }
                    else
                    {
                        lblSens.Visible = !_amp.isNx;
                        lblSensValue.Visible = !_amp.isNx;
                        lblHPF.Visible = !_amp.isNx;
                        lblHPFValue.Visible = !_amp.isNx;
                        _amp.HighPassFilterOptionGet(0).onFilterSettingChange += new delegateUIEvent(PEMultiAmpControlSurface_onFilterSettingChange);
                        pnlCh1.Location = new System.Drawing.Point(100, pnlCh1.Location.Y);
                        pnlCh2.Location = new System.Drawing.Point(250, pnlCh1.Location.Y);
                        pnlCh3.Visible = false;
                        pnlCh4.Visible = false;
                        lbl34Bridged.Visible = false;
                        lbl3_4.Visible = false;
                    }
                    CenterBridgeIndicatorOverPanels(pnlCh1, pnlCh2, lbl1_2, lbl12Bridged, cmbBridged1_2);
                    CenterBridgeIndicatorOverPanels(pnlCh3, pnlCh4, lbl3_4, lbl34Bridged, cmbBridged3_4);
                    CenterBridgeIndicatorOverPanels(pnlCh5, pnlCh6, lbl5_6, lbl56Bridged, cmbBridged5_6);
                    CenterBridgeIndicatorOverPanels(pnlCh7, pnlCh8, lbl7_8, lbl78Bridged, cmbBridged7_8);
                    
                    labelFuseProtect.Visible = !_amp.isNx;
                    ledFuseProt.Visible = !_amp.isNx;
                    protectPanel.Resize +=OnProtectPanelOnResize;
                    if (_amp.isNx)
                    {
                        nxDipSwitches1.Location = new System.Drawing.Point(protectPanel.Location.X, pnlCh1.Location.Y);
                        protectPanel.Visible = false;
                    }
                    else
                    {
                        OnProtectPanelOnResize(protectPanel, null);
                    }
                    if (_amp.ampChannels > 4)
                    {
                        ampChannel5.Channel = _amp.Channel(4);
                        ampChannel6.Channel = _amp.Channel(5);
                        ampChannel7.Channel = _amp.Channel(6);
                        ampChannel8.Channel = _amp.Channel(7);
                        ampChannel5.LinkManager = _amp.linkManager;
                        ampChannel6.LinkManager = _amp.linkManager;
                        ampChannel7.LinkManager = _amp.linkManager;
                        ampChannel8.LinkManager = _amp.linkManager;

                        hpfOptionCtrl5.HPFOption = _amp.HighPassFilterOptionGet(4);
                        hpfOptionCtrl6.HPFOption = _amp.HighPassFilterOptionGet(5);
                        hpfOptionCtrl5.DeviceAccess = _amp.deviceAccess;
                        hpfOptionCtrl6.DeviceAccess = _amp.deviceAccess;
                        hpfOptionCtrl7.HPFOption = _amp.HighPassFilterOptionGet(6);
                        hpfOptionCtrl8.HPFOption = _amp.HighPassFilterOptionGet(7);
                        hpfOptionCtrl7.DeviceAccess = _amp.deviceAccess;
                        hpfOptionCtrl8.DeviceAccess = _amp.deviceAccess;
                    }
                    else
                    {
                        pnlCh5.Visible = false;
                        pnlCh6.Visible = false;
                        pnlCh7.Visible = false;
                        pnlCh8.Visible = false;
                        lbl5_6.Visible = false;
                        lbl7_8.Visible = false;
                        lbl56Bridged.Visible = false;
                        lbl78Bridged.Visible = false;
                    }
                }
                else
                {
                    ampChannel1.Channel = null;
                    ampChannel2.Channel = null;
                    ampChannel3.Channel = null;
                    ampChannel4.Channel = null;
                    ampChannel1.LinkManager = null;
                    ampChannel2.LinkManager = null;
                    ampChannel3.LinkManager = null;
                    ampChannel4.LinkManager = null;

                    ampChannel5.Channel = null;
                    ampChannel6.Channel = null;
                    ampChannel7.Channel = null;
                    ampChannel8.Channel = null;
                    ampChannel5.LinkManager = null;
                    ampChannel6.LinkManager = null;
                    ampChannel7.LinkManager = null;
                    ampChannel8.LinkManager = null;
                }
            }
        }

	    private void OnProtectPanelOnResize(object sender, EventArgs args)
	    {
		    int height = 0;
		    foreach (var rowHeight in protectPanel.GetRowHeights())
		    {
			    height += rowHeight;
		    }
		    protectPanel.Location = new System.Drawing.Point(470, 105-height);
	    }

        private void PEMultiAmpControlSurface_onFilterSettingChange()
        {
            if (_amp == null || this.IsDisposed || !this.IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(PEMultiAmpControlSurface_onFilterSettingChange));
                return;
            }
            lblHPFValue.Text = _amp.HighPassFilterOptionGet(0).FilterSettings == hpfOption.HPF_FILTER_SETTINGS.HPF_80HZ ? "80Hz" : "OFF";
        }
        private void _amp_onGainSettingsChange()
        {
            if (_amp == null || this.IsDisposed || !this.IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_amp_onGainSettingsChange));
                return;
            }
            switch (_amp.AmplifierGain)
            {
                case PEMultiAmpDevice.AMPGAINSETTINGS.AMP_GAIN_26DB: //26dB
                    lblSensValue.Text = "26dB";
                    break;
                case PEMultiAmpDevice.AMPGAINSETTINGS.AMP_GAIN_32DB: //32dB
                    lblSensValue.Text = "32dB";
                    break;
                case PEMultiAmpDevice.AMPGAINSETTINGS.AMP_GAIN_1_4V: //1.4V
                    lblSensValue.Text = "1.4V";
                    break;
            }
        }
        private void PEMultiAmpControlSurface_onProtectChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(PEMultiAmpControlSurface_onProtectChange));
                return;
            }
            ledChannelProt.Active = _amp.ProtectChan ? 1 : 0;
            ledThermal.Active = _amp.ProtectChanTherm ? 1 : 0;
            ledFuseProt.Active = _amp.ProtectFuse ? 1 : 0;
            ledRailFault.Active = _amp.ProtectRail ? 1 : 0;
            ledSupplyFault.Active = _amp.ProtectSupply ? 1 : 0;
        }
        private void PEMultiAmpControlSurface_onInstalledOptionsChange()
        {
            if (_amp == null || !this.IsHandleCreated || this.IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(PEMultiAmpControlSurface_onInstalledOptionsChange));
                return;
            }
            bool dsp = _amp.hpfInstalled;
            hpfOptionCtrl1.Visible = dsp && _amp.MAXCHANNELS > 2;
            hpfOptionCtrl2.Visible = dsp && _amp.MAXCHANNELS > 2;
            hpfOptionCtrl3.Visible = dsp && _amp.MAXCHANNELS > 2;
            hpfOptionCtrl4.Visible = dsp && _amp.MAXCHANNELS > 3;
            hpfOptionCtrl5.Visible = dsp && _amp.MAXCHANNELS > 4;
            hpfOptionCtrl6.Visible = dsp && _amp.MAXCHANNELS > 5;
            hpfOptionCtrl7.Visible = dsp && _amp.MAXCHANNELS > 6;
            hpfOptionCtrl8.Visible = dsp && _amp.MAXCHANNELS > 7;

            setModel();
        }

        public clipboard Clipboard
        {
            get { return _clipboard; }
            set {
                _clipboard = value;
                ampChannel1.Clipboard = value;
                ampChannel2.Clipboard = value;
                ampChannel3.Clipboard = value;
                ampChannel4.Clipboard = value;
                ampChannel5.Clipboard = value;
                ampChannel6.Clipboard = value;
                ampChannel7.Clipboard = value;
                ampChannel8.Clipboard = value;
                }
        }

        #endregion
        #region Display methods

        public override void initDisplay()
        {
            if (!this.IsHandleCreated || _amp == null)
                return;
            _amp_onAccessChange();
            _amp_onDeviceNameChange();
            _amp_onFPEnableChange();
            _amp_onModeChange();
            _amp_onPowerOnChange();
            _amp_onPowerStatusChange();
            _amp_onRPEnableChange();
            _amp_onGainSettingsChange();
            PEMultiAmpControlSurface_onFilterSettingChange();
            _amp_onAmbientTemperatureChange();
            PEMultiAmpControlSurface_onInstalledOptionsChange();
        }
        private void setModel()
        {
            if (_amp != null)
                lblModel.Text = _amp.ModelName;
        }
        #endregion

        #region Amp Events

        private void _amp_onAccessChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onAccessChange));
                return;
            }
            bool enable = _amp.deviceAccess.Recall_Access;
            if (_amp.deviceAccess.Offline)
            {
                lblStatus.ForeColor = System.Drawing.Color.Silver;
            }
            if (_amp.deviceAccess.Unconfigured)
            {
                txtDeviceName.Enabled = true;
                lblStatus.Text = "Unknown";
            }
            else
            {
                txtDeviceName.Enabled = enable;
            }
            if (_amp.deviceAccess.Failed)
            {
                lblStatus.Text = "OFF";
            }
            else
            {
                _amp_onPowerStatusChange();
            }

            rbPowerOn.Enabled = enable;
            rbPowerStby.Enabled = enable;
            rbFPEnable.Enabled = enable;
            rbFPDisable.Enabled = enable;
            rbRPEnable.Enabled = enable;
            rbRPDisable.Enabled = enable;
            rbPwrSwtchEnable.Enabled = enable;
            rbPwrSwtchDisable.Enabled = enable;

            cmbBridged1_2.Enabled = enable;
            cmbBridged3_4.Enabled = enable;
            cmbBridged5_6.Enabled = enable;
            cmbBridged7_8.Enabled = enable;
        }
        private void _amp_onDeviceNameChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onDeviceNameChange));
                return;
            }
            txtDeviceName.Text = _amp.DeviceName.Trim(new char[] { ' ', '\0' });
        }
        private void _amp_onDisposing()
        {
            if (!this.IsHandleCreated || this.IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_amp_onDisposing));
                return;
            }
            this.Visible = false;
            Dispose(true);
        }
        private void _amp_onRPEnableChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onRPEnableChange));
                return;
            }
            rbRPEnable.Checked = _amp.RearPanlCtrl;
            rbRPDisable.Checked = !_amp.RearPanlCtrl;
        }
        private void _amp_onFPEnableChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onFPEnableChange));
                return;
            }
            rbFPEnable.Checked = _amp.FrontPanlCtrl;
            rbFPDisable.Checked = !_amp.FrontPanlCtrl;
        }
        private void setBridgedDisplay(bool bridged, Label label, SmlAmpChannel channelStrip, ComboBox comboBox)
        {
            label.Text = bridged ? "Bridged" : "Stereo";

            channelStrip.Enabled = !bridged;
            comboBox.SelectedIndex = bridged ? 1 : 0;
            comboBox.BackColor = bridged ? System.Drawing.Color.DarkBlue : System.Drawing.Color.White;
            comboBox.ForeColor = bridged ? System.Drawing.Color.White : System.Drawing.Color.DarkBlue;
        }
        private void _amp_onModeChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onModeChange));
                return;
            }
            cmbBridged1_2.Visible = _amp.isZoneMixer;
            cmbBridged3_4.Visible = _amp.isZoneMixer && _amp.ampChannels > 2;
            cmbBridged5_6.Visible = _amp.isZoneMixer && _amp.ampChannels > 4;
            cmbBridged7_8.Visible = _amp.isZoneMixer && _amp.ampChannels > 6;

            lbl12Bridged.Visible = !_amp.isZoneMixer;
            lbl34Bridged.Visible = !_amp.isZoneMixer && _amp.ampChannels > 2;
            lbl56Bridged.Visible = !_amp.isZoneMixer && _amp.ampChannels > 4;
            lbl78Bridged.Visible = !_amp.isZoneMixer && _amp.ampChannels > 6;

            setBridgedDisplay((_amp.Mode & 0x01) != 0, lbl12Bridged, ampChannel2, cmbBridged1_2);
            setBridgedDisplay((_amp.Mode & 0x02) != 0, lbl34Bridged, ampChannel4, cmbBridged3_4);
            setBridgedDisplay((_amp.Mode & 0x04) != 0, lbl56Bridged, ampChannel6, cmbBridged5_6);
            setBridgedDisplay((_amp.Mode & 0x08) != 0, lbl78Bridged, ampChannel8, cmbBridged7_8);

            if (_amp.isNx)
            {
                //remove control surface labels
                frontAttenuatorsPanel.Visible = false;
                remoteAttenuatorsPanel.Location = frontAttenuatorsPanel.Location;
                powerSwitchLabel.Text = "Pwr / Lvl Controls";
                labelSupplyFault.Visible = false;
                ledSupplyFault.Visible = false;
            }
        }
        private void CenterBridgeIndicatorOverPanels(Control panelLeft, Control panelRight, Control labelLeft, Control labelRight, Control comboRight)
        {
            int centerX = (int)(panelLeft.Location.X + (panelRight.Location.X + panelRight.Width - panelLeft.Location.X) / 2.0f);
            labelLeft.Location = new System.Drawing.Point(centerX - labelLeft.Width - 1, panelLeft.Location.Y - labelLeft.Height - 1 - 1);
            labelRight.Location = new System.Drawing.Point(centerX + 1, panelLeft.Location.Y - labelRight.Height - 1 - 1);
            comboRight.Location = new System.Drawing.Point(centerX + 1, panelLeft.Location.Y - comboRight.Height - 1);
        }
        private void _amp_onPowerOnChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onPowerOnChange));
                return;
            }
            rbPowerStby.Checked = _amp.Standby;
            rbPowerOn.Checked = !_amp.Standby;

            rbPwrSwtchEnable.Checked = !_amp.PowerSwitchDisabled;
            rbPwrSwtchDisable.Checked = _amp.PowerSwitchDisabled;
        }
        private void _amp_onPowerStatusChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onPowerStatusChange));
                return;
            }
            if (!_amp.deviceAccess.Failed && !_amp.deviceAccess.Unconfigured)
            {
                switch (_amp.PowerStatus)
                {
                    case 0:  //noprotect
                        lblStatus.Text = "ON";
                        rbPowerOn.Checked = true;
                        break;
                    case 1:  //standby
                        lblStatus.Text = "Standby";
                        rbPowerStby.Checked = true;
                        break;
                    case 2:  //protected
                        lblStatus.Text = "Protect";
                        rbPowerOn.Checked = true;
                        break;
                }
            }
        }
        private void _amp_onAmbientTemperatureChange()
        {
            if (!this.IsHandleCreated || this.IsDisposed || _amp == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_amp_onAmbientTemperatureChange));
                return;
            }
            var temp = _amp.ambientTemperature;
            if (temp != null)
            {
                lblAmbientValue.Text = $"{temp:N0}°C";
                lblAmbient.Visible = true;
                lblAmbientValue.Visible = true;
            }
        }
        #endregion

        #region event handlers
        private void txtName_onLoseFocus(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (txtDeviceName.Text != _amp.DeviceName)
                {
                    _amp.DeviceName = txtDeviceName.Text;
                }
            }
        }

        private void txtName_onKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtName_onLoseFocus(sender, new EventArgs());
        }

        private void rbFPEnable_oncheckChanged(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                _amp.FrontPanlCtrl = rbFPEnable.Checked;
            }
        }

        private void rbPowerOn_onClick(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                _amp.Standby = !rbPowerOn.Checked;
            }
        }

        private void rpRPDisable_onCheckChanged(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                _amp.RearPanlCtrl = rbRPEnable.Checked;
            }
        }

        private void pnlCh1_onMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel1.amp_Channel_onMouseDown(sender, e);
            }

        }

        private void pnlCh2_mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel2.amp_Channel_onMouseDown(sender, e);
            }

        }

        private void rbPwrSwtchEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (_amp != null)
            {
                if (rbPwrSwtchDisable.Checked)
                {
                    _amp.PowerSwitchDisabled = true;
                }
                else if (rbPwrSwtchEnable.Checked)
                {
                    _amp.PowerSwitchDisabled = false;
                }
            }
        }

        private void pnlCh3_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel3.amp_Channel_onMouseDown(sender, e);
            }
        }

        private void pnlCh4_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel4.amp_Channel_onMouseDown(sender, e);
            }
        }

        private void pnlCh5_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel5.amp_Channel_onMouseDown(sender, e);
            }
        }

        private void pnlCh6_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel6.amp_Channel_onMouseDown(sender, e);
            }
        }

        private void pnlCh7_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel7.amp_Channel_onMouseDown(sender, e);
            }
        }

        private void pnlCh8_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ampChannel8.amp_Channel_onMouseDown(sender, e);
            }
        }

        private void cmbBridged1_2_SelectedIndexChanged(object sender, EventArgs e)
        {
            _amp?.BridgedSet(1, cmbBridged1_2.SelectedIndex == 1);
        }

        private void cmbBridged3_4_SelectedIndexChanged(object sender, EventArgs e)
        {
            _amp?.BridgedSet(3, cmbBridged3_4.SelectedIndex == 1);
        }

        private void cmbBridged5_6_SelectedIndexChanged(object sender, EventArgs e)
        {
            _amp?.BridgedSet(5, cmbBridged5_6.SelectedIndex == 1);
        }

        private void cmbBridged7_8_SelectedIndexChanged(object sender, EventArgs e)
        {
            _amp?.BridgedSet(7, cmbBridged7_8.SelectedIndex == 1);
        }
        #endregion
    }
}
