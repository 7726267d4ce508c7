/*
 * Displays and edits the identity, network addresses, connection status and installed hardware
 * options of one networked device. A device is assigned through the device property, either from
 * the constructor or later. Once the control has a window handle, initDisplay runs refreshDisplay
 * to fill every field and then subscribes to the device's change events. Those event handlers
 * re-post themselves to the UI thread and copy device values into the controls. User edits are
 * committed when a box loses focus or Return is pressed: text is parsed and written to the device,
 * and unparsable text is replaced with the device's current value. The disable_Device_Updates flag
 * is true while refreshDisplay fills the controls, so that pass does not write the DHCP choice
 * back to the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Net;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.EthRemotes.neRD16M;

namespace PrineLix
{
    /// <summary>
    /// The control overrides initDisplay from ThemedControl. All device access goes through the
    /// myDevice field, which only the device property setter assigns.
    /// </summary>
    public class DeviceProperties : ThemedControl
    {
        /// <summary>
        /// Assigning null through the property finds no previous device to detach and starts no
        /// display, so the panel keeps its designer defaults until a device is set.
        /// </summary>
        public DeviceProperties()
            : base()
        {   
            InitializeComponent();
            init();
            device=null;
        }
        /// <summary>
        /// Only a DalvitraEthDevice is taken. Any other DalvitraDevice leaves the panel without a
        /// device, so it shows only the designer's placeholder text.
        /// </summary>
        public DeviceProperties(DalvitraDevice device):base()
        {   
            // InitializeComponent must come first because init uses helpProvider1 and walks the
            // Controls collection, and both are filled by it.
            InitializeComponent();
            init();
            if(device is DalvitraEthDevice)
                this.device=(DalvitraEthDevice)device;
        }
        /// <summary>
        /// Assigning null goes through the property setter, which removes this control's handlers
        /// from the device. After that the device's events no longer call into the disposed panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                device = null;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);

        }
        /// <summary>
        /// Sets up F1 help so that pressing it over the panel or one of its direct children opens
        /// the keyword index at the same entry.
        /// </summary>
        protected void init()
        {
            
            // Help is looked up in this file, by keyword index, under the entry set on the next
            // line.
            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "Network Properties");	//Help Filename
            helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);	//Help Navigate Type
            helpProvider1.SetShowHelp(this, true);

            // Only direct children get help keywords. Controls inside the group boxes are not
            // visited.
            foreach (Control c in Controls)
            {
                helpProvider1.SetHelpKeyword(c, "Network Properties");	//Help Filename
                helpProvider1.SetHelpNavigator(c, System.Windows.Forms.HelpNavigator.KeywordIndex);	//Help Navigate Type
                helpProvider1.SetShowHelp(c, true);
            }

            
        }
 

        /// <summary>
        /// Both pictures are hidden first so a device without an image never shows the previous
        /// device's picture.
        /// </summary>
        private void UpdateModelAndImages(string  model)
        {
            
            // Both images are read from the device before anything changes, and either may be
            // null.
            Bitmap front = myDevice.deviceFrontImage;
            Bitmap rear = myDevice.deviceRearImage;

            // The model text comes from the caller, not from the device, so each device type case
            // decides what is shown.
            lblModelValue.Text = model;

            picFrontPnl.Visible = false;
            picRearPnl.Visible = false;

            if (front != null)
            {
                picFrontPnl.Image = front;
                picFrontPnl.Visible = true;
            }

            if (rear != null)
            {
                picRearPnl.Image = rear;
                picRearPnl.Visible = true;
            }
            

        }

        private static string FormatDalvitraRevision(int rev)
        {
            // Maps a raw revision count to a one-decimal version: 23 gives 2.3 + 1 = "3.3", 0
            // gives "1.0". "N1" follows the current culture, so the separator may be a comma.
            return ((double)rev / 10 + 1).ToString("N1");
        }

        /// <summary>
        /// Fills the hardware, network and device information sections from myDevice, in that
        /// order. It calls the same handlers the device events use, so a manual refresh and an
        /// event-driven update produce the same text. Callers must have a device and a window
        /// handle. initDisplay checks both before calling it.
        /// </summary>
        private void refreshDisplay()
        {
  
            //put in design mode to avoid excessive updates
            disable_Device_Updates = true;


            /*
             * Hardware/Firmware Configuration
             */
            
            if (!myDevice.deviceAccess.Offline)
            {
                // The main firmware revision always comes first. Nx amplifier IO revisions are
                // appended after it.
                string rev = FormatDalvitraRevision(myDevice.firmwareRevision);

                // The as cast gives null for every device that is not a PEMultiAmpDevice, so the
                // IO part is skipped for them.
                PEMultiAmpDevice NxDevice = myDevice as PEMultiAmpDevice;
                // Only Nx amplifiers carry separate IO board revisions, appended after the main
                // one.
                if (NxDevice != null && NxDevice.isNx)
                {
                    rev += ", io=";
                    if (NxDevice.baseIOFirmware == null)
                    {
                        rev += "???";
                    }
                    else
                    {
                        // show all io revisions together, but identical revisions simply
                        bool all = true;
                        List<string> ioVersions = new List<string>();
                        // Worked example: IO revisions {12, 12} set all to true and append "2.2",
                        // giving "x.x, io=2.2". Revisions {12, 13} set all to false and append
                        // "2.2,2.3". Each entry is compared with the first one.
                        for (int i = 0; i < NxDevice.baseIOFirmware.Length; i++)
                        {
                            ioVersions.Add(FormatDalvitraRevision(NxDevice.baseIOFirmware[i]));

                            all &= (NxDevice.baseIOFirmware[0] == NxDevice.baseIOFirmware[i]);
                        }

                        if (all)
                            rev += ioVersions[0];
                        else
                            rev += string.Join(",", ioVersions.ToArray());
                    }
                }


                // The label is named lblFrimwareRev, not lblFirmwareRev. Keep that spelling when
                // referring to it.
                lblFrimwareRev.Text = rev;
                lblFrimwareRev.Visible =  true;
                lblFirmware.Visible = true;
            }
            else
            {
                // An offline device hides both the label and its value instead of showing a stale
                // revision.
                lblFrimwareRev.Visible = false;
                lblFirmware.Visible = false;
            }

            /*
             * Network Configuration
             */
            myDevice_onBroadcastAddressChange();
            myDevice_onGatewayAddressChange();
            myDevice_onIPAddressChange();
            myDevice_onSubnetAddressChange();
            // This handler does not write the advanced fields directly. It queues
            // _onAccessParamChange with BeginInvoke, so those fields are filled after
            // refreshDisplay returns.
            myDevice_onAccessParamChange();

            myDevice_onDeviceNameChange();
            myDevice_onDeviceGroupChange();
            

            // Must run before myDevice_onAccessChange, which enables the static IP boxes from
            // rbManualIP.Checked.
            myDevice_onDHCPChange();
            

            //MAC Address
            lblMac.Text = myDevice.MacAddress_ToString;

            myDevice_onAccessChange();

            /*
             * Device Information
             * 
             * - Type
             * - Options Installed
             */

            List<string> optionList = new List<string>();

            // Prefix for the options label. The label becomes "Options :".
            string optList = "Options";

            // A device type byte that matches no case also leaves the model, images and type label
            // untouched. Each case casts myDevice to a concrete device class, so the object must
            // be of the class that matches its type byte, or the cast throws InvalidCastException.
            switch (myDevice.DeviceType)
            {
                // These types fall through with no model, image or type text set, so the labels
                // keep whatever they showed before.
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.EXP30M:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.EXP80M:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.EXP130M:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.EXP280M:
                    break;

                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE2424M:
                    lblDeviceType.Text = "ne24.24M";

                    // The flags read below exist only on NE2424MDevice, which is why the cast is
                    // needed.
                    NE2424MDevice ne = (NE2424MDevice)myDevice;

                    // The base unit has 4 channels and each installed card adds 4. With inputs 5-8
                    // and 9-12 fitted, this gives 12; the range is 4 to 20.
                    int inputcount = 4;
                    if (ne.inputs5_8installed)
                        inputcount += 4;
                    if (ne.inputs9_12installed)
                        inputcount += 4;
                    if (ne.inputs13_16installed)
                        inputcount += 4;
                    if (ne.inputs17_20installed)
                        inputcount += 4;

                    int outputcount = 4;
                    if (ne.outputs5_8installed)
                        outputcount += 4;
                    if (ne.outputs9_12installed)
                        outputcount += 4;
                    if (ne.outputs13_16installed)
                        outputcount += 4;
                    if (ne.outputs17_20installed)
                        outputcount += 4;

                    // The model text is "inputs x outputs", for example "12 x 8" with two input
                    // cards and one output card fitted.
                    UpdateModelAndImages(string.Format("{0} x {1}", inputcount, outputcount));

                    // Logic Output is the only option this device type can report.
                    if(ne.LogicOutInstalled)
                        optionList.Add("Logic Output");

                    
                    break;
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT_GUI:
                {

                    lblDeviceType.Text = "NE Rackmount";

                    // Any model value outside the four listed below keeps "unknown", and the
                    // images for the device are still shown.
                    string model = "unknown";

                    NERackmountDevice ner = (NERackmountDevice)myDevice;


                    switch (ner.Model)
                    {
                        // Each rackmount model enum maps to its own display name. The model shapes
                        // the text only. The device supplies the images.
                        case CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4: model = "ne4400"; break;
                        case CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x8: model = "ne4800"; break;
                        case CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8: model = "ne8800"; break;
                        case CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_TQP48: model = "TQP-48"; break;
                    }

                    UpdateModelAndImages(model);

                    //Options Installed
                    if (ner.cobranetInstalled)
                        optionList.Add("CM2");
                    if (ner.EthersoundInstalled)
                        optionList.Add("ESX");

                    if (ner.DanteInstalled)
                        optionList.Add("Dante");

                    // AES/EBU is listed once whether the inputs, the outputs or both are
                    // installed. Mic follows the same rule for the two preamp banks.
                    if (ner.aes3InputsInstalled || ner.aes3OutputsInstalled)
                        optionList.Add("AES/EBU");

                    if (ner.preamp1_4Installed || ner.preamp5_8Installed)
                        optionList.Add("Mic");

                    break;
                }
               
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.FADER_REMOTE_ETH:
                {
                    // this is always 8 or 16
                    int size = ((neRD16MEthDevice)myDevice).FadersPresent <= 9 ? 8 : 16;
                    
                    // The type label text doubles as the model string passed to
                    // UpdateModelAndImages.
                    lblDeviceType.Text = "FR-" + size;
                    UpdateModelAndImages(lblDeviceType.Text);

                    //option not used here
                    lblOption1.Visible = false;
                    lblOption1Value.Visible = false;
                    break;
                }

                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.WR5_ETH:
                {
                    lblDeviceType.Text = "neWR5";

                    // The wall remote has a fixed model name, and the options row is hidden
                    // because it has no options to list.
                    UpdateModelAndImages("neWR5");

                    //option not used here
                    lblOption1.Visible = false;
                    lblOption1Value.Visible = false;
                    break;
                }

                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_MULTI_AMP:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE260:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE800:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE1400:
                case (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE_ZONEMIXER:
                {
                    // All five amplifier and zone-mixer types share this label. The device's own
                    // ModelName tells them apart.
                    lblDeviceType.Text = "NE Series Amplifier";

                    // Only the first word of ModelName is shown as the model; "X Y" shows "X".
                    string[] words = myDevice.ModelName.Split(' ');

                    // With no space in ModelName, Split returns the whole string, so words[0] is
                    // the full name, and an empty name gives "".
                    string modelname = words[0];
                    UpdateModelAndImages(modelname);

                    // The multi-amp flags used below exist only on PEMultiAmpDevice, so this cast
                    // applies to every type in this case group.
                    PEMultiAmpDevice NE = (PEMultiAmpDevice)myDevice;

                    //Options Installed
                    if ((NE.dsp1Installed || NE.dsp2Installed) && !NE.isZoneMixer && !NE.isNx)
                    {
                        optionList.Add("DSP");
                    }
                    // HPF is not listed for zone mixers, Nx, neMulti or NE260 units, even when the
                    // flag is set.
                    if (NE.hpfInstalled && !NE.isZoneMixer && !NE.isNx && !NE.isNEMulti && myDevice.DeviceType != (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.NE260)
                    {
                        optionList.Add("HPF");
                    }
                    // CM2, ESX and Dante are listed for every amplifier type, with no model
                    // exclusions.
                    if (NE.cobranetInstalled)
                    {
                        optionList.Add("CM2");
                    }
                    if (NE.EthersoundInstalled)
                    {
                        optionList.Add("ESX");
                    }


                    if (NE.DanteInstalled)
                    {
                        optionList.Add("Dante");
                    }

                    // Zone mixers never list AES/EBU or Mic inputs, even when the device reports
                    // them installed.
                    if (NE.aes3InputsInstalled && !NE.isZoneMixer)
                    {
                        optionList.Add("AES/EBU");
                    }
                    
                    if (NE.micPreInstalled && !NE.isZoneMixer)
                    {
                        optionList.Add("Mic");
                    }

                }
                    break;
            }

           

            // Options are written with ", " between them, for example "CM2, Dante".
            lblOption1.Text = optList + " :";
            // An empty option list shows "None" rather than a blank.
            lblOption1Value.Text = optionList.Count > 0 ? string.Join(", ",optionList.ToArray()) : "None";


            //operating in normal mode
            disable_Device_Updates = false;

            // Invalidate requests a repaint of the whole panel after the labels and images have
            // changed.
            Invalidate();
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private DalvitraEthDevice myDevice;
        private System.Windows.Forms.GroupBox gbDeviceInfo;
        private System.Windows.Forms.GroupBox gbGeneralConfig;
        private System.Windows.Forms.GroupBox gbDeviceNetworkConfig;
        private System.Windows.Forms.GroupBox gbHardwareConfig;
        private System.Windows.Forms.Label lblDeviceTypeLabel;
        private System.Windows.Forms.Label lblMacLabel;
        private System.Windows.Forms.Label lblStatusLabel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblLoc;
        private System.Windows.Forms.Label lblDeviceType;
        private System.Windows.Forms.Label lblMac;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.TextBox txtDeviceGroup;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Label lblSubnetMask;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.Label lblBroadcast;
        private System.Windows.Forms.RadioButton rbAutomatic;
        private System.Windows.Forms.RadioButton rbManualIP;
        private System.Windows.Forms.TextBox txtIPAddr;
        private System.Windows.Forms.TextBox txtSubnet;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.TextBox txtBroadcast;
        /// <summary>
        /// True only while refreshDisplay is running. rbAutomatic_CheckedChanged reads it to tell a
        /// programmatic change from a user change.
        /// </summary>
        bool disable_Device_Updates = false;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblOption1;
        private System.Windows.Forms.Label lblModelValue;
        private System.Windows.Forms.Label lblOption1Value;
        private System.Windows.Forms.Button btnIdentify;
        private System.Windows.Forms.CheckBox chkAdvanced;
        private System.Windows.Forms.GroupBox grpAdvanced;
        private System.Windows.Forms.TextBox txtGetParamPort;
        private System.Windows.Forms.Label lblParamPort;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.TextBox txtAccessIP;
        private System.Windows.Forms.CheckBox chkAccessEnabled;
        private System.Windows.Forms.Label lblAccessIP;
        private System.Windows.Forms.PictureBox picRearPnl;
        private System.Windows.Forms.PictureBox picFrontPnl;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.Label lblFrimwareRev;
        private ToolTip toolTip1;
        /// <summary>
        /// Its namespace and keywords are set in init, not in InitializeComponent, which leaves the
        /// namespace empty.
        /// </summary>
        private HelpProvider helpProvider1;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbHardwareConfig = new System.Windows.Forms.GroupBox();
            this.lblFrimwareRev = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.lblOption1 = new System.Windows.Forms.Label();
            this.lblModelValue = new System.Windows.Forms.Label();
            this.lblOption1Value = new System.Windows.Forms.Label();
            this.gbDeviceNetworkConfig = new System.Windows.Forms.GroupBox();
            this.txtBroadcast = new System.Windows.Forms.TextBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.txtSubnet = new System.Windows.Forms.TextBox();
            this.txtIPAddr = new System.Windows.Forms.TextBox();
            this.rbManualIP = new System.Windows.Forms.RadioButton();
            this.rbAutomatic = new System.Windows.Forms.RadioButton();
            this.lblBroadcast = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblSubnetMask = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.gbGeneralConfig = new System.Windows.Forms.GroupBox();
            this.txtDeviceGroup = new System.Windows.Forms.TextBox();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.lblLoc = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.gbDeviceInfo = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblMac = new System.Windows.Forms.Label();
            this.lblDeviceType = new System.Windows.Forms.Label();
            this.lblStatusLabel = new System.Windows.Forms.Label();
            this.lblMacLabel = new System.Windows.Forms.Label();
            this.lblDeviceTypeLabel = new System.Windows.Forms.Label();
            this.btnIdentify = new System.Windows.Forms.Button();
            this.grpAdvanced = new System.Windows.Forms.GroupBox();
            this.txtAccessIP = new System.Windows.Forms.TextBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.txtGetParamPort = new System.Windows.Forms.TextBox();
            this.lblParamPort = new System.Windows.Forms.Label();
            this.chkAdvanced = new System.Windows.Forms.CheckBox();
            this.chkAccessEnabled = new System.Windows.Forms.CheckBox();
            this.lblAccessIP = new System.Windows.Forms.Label();
            this.picRearPnl = new System.Windows.Forms.PictureBox();
            this.picFrontPnl = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbHardwareConfig.SuspendLayout();
            this.gbDeviceNetworkConfig.SuspendLayout();
            this.gbGeneralConfig.SuspendLayout();
            this.grpAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRearPnl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFrontPnl)).BeginInit();
            this.SuspendLayout();
            // 
            // gbHardwareConfig
            // 
            this.gbHardwareConfig.BackColor = System.Drawing.Color.Transparent;
            this.gbHardwareConfig.Controls.Add(this.lblFrimwareRev);
            this.gbHardwareConfig.Controls.Add(this.lblModel);
            this.gbHardwareConfig.Controls.Add(this.lblFirmware);
            this.gbHardwareConfig.Controls.Add(this.lblOption1);
            this.gbHardwareConfig.Controls.Add(this.lblModelValue);
            this.gbHardwareConfig.Controls.Add(this.lblOption1Value);
            this.gbHardwareConfig.Location = new System.Drawing.Point(304, 152);
            this.gbHardwareConfig.Name = "gbHardwareConfig";
            this.gbHardwareConfig.Size = new System.Drawing.Size(248, 119);
            this.gbHardwareConfig.TabIndex = 3;
            this.gbHardwareConfig.TabStop = false;
            this.gbHardwareConfig.Text = "Hardware Configuration";
            // 
            // lblFrimwareRev
            // 
            this.lblFrimwareRev.BackColor = System.Drawing.Color.Transparent;
            this.lblFrimwareRev.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblFrimwareRev.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFrimwareRev.Location = new System.Drawing.Point(83, 88);
            this.lblFrimwareRev.Name = "lblFrimwareRev";
            this.lblFrimwareRev.Size = new System.Drawing.Size(159, 20);
            this.lblFrimwareRev.TabIndex = 21;
            this.lblFrimwareRev.Text = "Firmware Rev";
            // 
            // lblModel
            // 
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblModel.Location = new System.Drawing.Point(8, 32);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(69, 16);
            this.lblModel.TabIndex = 7;
            this.lblModel.Text = "Model :";
            this.lblModel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFirmware
            // 
            this.lblFirmware.BackColor = System.Drawing.Color.Transparent;
            this.lblFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblFirmware.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirmware.Location = new System.Drawing.Point(8, 88);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(69, 16);
            this.lblFirmware.TabIndex = 9;
            this.lblFirmware.Text = "Firmware :";
            this.lblFirmware.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOption1
            // 
            this.lblOption1.BackColor = System.Drawing.Color.Transparent;
            this.lblOption1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOption1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOption1.Location = new System.Drawing.Point(8, 60);
            this.lblOption1.Name = "lblOption1";
            this.lblOption1.Size = new System.Drawing.Size(69, 16);
            this.lblOption1.TabIndex = 8;
            this.lblOption1.Text = "Option 1 :";
            this.lblOption1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblModelValue
            // 
            this.lblModelValue.BackColor = System.Drawing.Color.Transparent;
            this.lblModelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblModelValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblModelValue.Location = new System.Drawing.Point(83, 32);
            this.lblModelValue.Name = "lblModelValue";
            this.lblModelValue.Size = new System.Drawing.Size(159, 20);
            this.lblModelValue.TabIndex = 10;
            this.lblModelValue.Text = "Model Value";
            // 
            // lblOption1Value
            // 
            this.lblOption1Value.BackColor = System.Drawing.Color.Transparent;
            this.lblOption1Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOption1Value.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOption1Value.Location = new System.Drawing.Point(83, 60);
            this.lblOption1Value.Name = "lblOption1Value";
            this.lblOption1Value.Size = new System.Drawing.Size(159, 20);
            this.lblOption1Value.TabIndex = 11;
            this.lblOption1Value.Text = "Option 1 Value";
            // 
            // gbDeviceNetworkConfig
            // 
            this.gbDeviceNetworkConfig.BackColor = System.Drawing.Color.Transparent;
            this.gbDeviceNetworkConfig.Controls.Add(this.txtBroadcast);
            this.gbDeviceNetworkConfig.Controls.Add(this.txtGateway);
            this.gbDeviceNetworkConfig.Controls.Add(this.txtSubnet);
            this.gbDeviceNetworkConfig.Controls.Add(this.txtIPAddr);
            this.gbDeviceNetworkConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.gbDeviceNetworkConfig.Location = new System.Drawing.Point(24, 152);
            this.gbDeviceNetworkConfig.Name = "gbDeviceNetworkConfig";
            this.gbDeviceNetworkConfig.Size = new System.Drawing.Size(248, 200);
            this.gbDeviceNetworkConfig.TabIndex = 2;
            this.gbDeviceNetworkConfig.TabStop = false;
            this.gbDeviceNetworkConfig.Text = "Device Network Configuration";
            // 
            // txtBroadcast
            // 
            this.txtBroadcast.Enabled = false;
            this.txtBroadcast.Location = new System.Drawing.Point(136, 120);
            this.txtBroadcast.Name = "txtBroadcast";
            this.txtBroadcast.ReadOnly = true;
            this.txtBroadcast.Size = new System.Drawing.Size(104, 22);
            this.txtBroadcast.TabIndex = 9;
            this.txtBroadcast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBroadcast_KeyDown);
            this.txtBroadcast.Leave += new EventHandler(txtBroadcast_OnLeave);
            // 
            // txtGateway
            // 
            this.txtGateway.Enabled = false;
            this.txtGateway.Location = new System.Drawing.Point(136, 88);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(104, 22);
            this.txtGateway.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtGateway, "Gateway Address for this device (not necessary for local network use only)");
            this.txtGateway.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGateway_KeyDown);
            this.txtGateway.Leave += new EventHandler(txtGateway_OnLeave);
            // 
            // txtSubnet
            // 
            this.txtSubnet.Enabled = false;
            this.txtSubnet.Location = new System.Drawing.Point(136, 56);
            this.txtSubnet.Name = "txtSubnet";
            this.txtSubnet.Size = new System.Drawing.Size(104, 22);
            this.txtSubnet.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtSubnet, "Subnet Mask for this device (typically 255.255.255.0)");
            this.txtSubnet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSubnet_KeyDown);
            this.txtSubnet.Leave += new EventHandler(txtSubnet_OnLeave);
            // 
            // txtIPAddr
            // 
            this.txtIPAddr.Enabled = false;
            this.txtIPAddr.Location = new System.Drawing.Point(136, 24);
            this.txtIPAddr.Name = "txtIPAddr";
            this.txtIPAddr.Size = new System.Drawing.Size(104, 22);
            this.txtIPAddr.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtIPAddr, "IP Address for this device (Control Port)");
            this.txtIPAddr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIPAddr_KeyDown);
            this.txtIPAddr.Leave += new EventHandler(txtIPAddr_OnLeave);
            // 
            // rbManualIP
            // 
            this.rbManualIP.BackColor = System.Drawing.Color.Transparent;
            this.rbManualIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbManualIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbManualIP.Location = new System.Drawing.Point(40, 328);
            this.rbManualIP.Name = "rbManualIP";
            this.rbManualIP.Size = new System.Drawing.Size(216, 18);
            this.rbManualIP.TabIndex = 5;
            this.rbManualIP.Text = "Manual Configuration (Static IP)";
            this.rbManualIP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip1.SetToolTip(this.rbManualIP, "Allow Manual Configuration of network.");
            this.rbManualIP.UseVisualStyleBackColor = false;
            // 
            // rbAutomatic
            // 
            this.rbAutomatic.BackColor = System.Drawing.Color.Transparent;
            this.rbAutomatic.Checked = true;
            this.rbAutomatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbAutomatic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbAutomatic.Location = new System.Drawing.Point(40, 304);
            this.rbAutomatic.Name = "rbAutomatic";
            this.rbAutomatic.Size = new System.Drawing.Size(216, 18);
            this.rbAutomatic.TabIndex = 4;
            this.rbAutomatic.TabStop = true;
            this.rbAutomatic.Text = "Automatic Configuration (DHCP)";
            this.rbAutomatic.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip1.SetToolTip(this.rbAutomatic, "Automatically configure the IP Information (Recomended)");
            this.rbAutomatic.UseVisualStyleBackColor = false;
            this.rbAutomatic.CheckedChanged += new System.EventHandler(this.rbAutomatic_CheckedChanged);
            // 
            // lblBroadcast
            // 
            this.lblBroadcast.BackColor = System.Drawing.Color.Transparent;
            this.lblBroadcast.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBroadcast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBroadcast.Location = new System.Drawing.Point(32, 274);
            this.lblBroadcast.Name = "lblBroadcast";
            this.lblBroadcast.Size = new System.Drawing.Size(128, 16);
            this.lblBroadcast.TabIndex = 3;
            this.lblBroadcast.Text = "Broadcast Address:";
            this.lblBroadcast.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGateway
            // 
            this.lblGateway.BackColor = System.Drawing.Color.Transparent;
            this.lblGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblGateway.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGateway.Location = new System.Drawing.Point(32, 241);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(128, 16);
            this.lblGateway.TabIndex = 2;
            this.lblGateway.Text = "Gateway Address:";
            this.lblGateway.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSubnetMask
            // 
            this.lblSubnetMask.BackColor = System.Drawing.Color.Transparent;
            this.lblSubnetMask.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSubnetMask.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSubnetMask.Location = new System.Drawing.Point(32, 209);
            this.lblSubnetMask.Name = "lblSubnetMask";
            this.lblSubnetMask.Size = new System.Drawing.Size(128, 16);
            this.lblSubnetMask.TabIndex = 1;
            this.lblSubnetMask.Text = "Subnet Mask:";
            this.lblSubnetMask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblIPAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIPAddress.Location = new System.Drawing.Point(32, 178);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(128, 16);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "IP Address:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbGeneralConfig
            // 
            this.gbGeneralConfig.BackColor = System.Drawing.Color.Transparent;
            this.gbGeneralConfig.Controls.Add(this.txtDeviceGroup);
            this.gbGeneralConfig.Controls.Add(this.txtDeviceName);
            this.gbGeneralConfig.Location = new System.Drawing.Point(304, 24);
            this.gbGeneralConfig.Name = "gbGeneralConfig";
            this.gbGeneralConfig.Size = new System.Drawing.Size(248, 112);
            this.gbGeneralConfig.TabIndex = 1;
            this.gbGeneralConfig.TabStop = false;
            this.gbGeneralConfig.Text = "General Configuration";
            // 
            // txtDeviceGroup
            // 
            this.txtDeviceGroup.Enabled = false;
            this.txtDeviceGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDeviceGroup.Location = new System.Drawing.Point(112, 54);
            this.txtDeviceGroup.MaxLength = 20;
            this.txtDeviceGroup.Name = "txtDeviceGroup";
            this.txtDeviceGroup.Size = new System.Drawing.Size(120, 21);
            this.txtDeviceGroup.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtDeviceGroup, "User Assigned Group for this device (20 Char. Max)");
            this.txtDeviceGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeviceGroup_KeyDown);
            this.txtDeviceGroup.Leave += new EventHandler(txtDeviceGroup_OnLeave);
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDeviceName.Location = new System.Drawing.Point(112, 21);
            this.txtDeviceName.MaxLength = 20;
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(120, 21);
            this.txtDeviceName.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtDeviceName, "User Defined Name for this device.  (20 Char max)");
            this.txtDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeviceName_KeyDown);
            this.txtDeviceName.Leave += new EventHandler(txtDeviceName_OnLeave);
            // 
            // lblLoc
            // 
            this.lblLoc.BackColor = System.Drawing.Color.Transparent;
            this.lblLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblLoc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLoc.Location = new System.Drawing.Point(312, 80);
            this.lblLoc.Name = "lblLoc";
            this.lblLoc.Size = new System.Drawing.Size(96, 16);
            this.lblLoc.TabIndex = 1;
            this.lblLoc.Text = "Device Group:";
            this.lblLoc.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(312, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(96, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Device Name:";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gbDeviceInfo
            // 
            this.gbDeviceInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbDeviceInfo.Location = new System.Drawing.Point(24, 24);
            this.gbDeviceInfo.Name = "gbDeviceInfo";
            this.gbDeviceInfo.Size = new System.Drawing.Size(248, 112);
            this.gbDeviceInfo.TabIndex = 0;
            this.gbDeviceInfo.TabStop = false;
            this.gbDeviceInfo.Text = "Device Information";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Location = new System.Drawing.Point(136, 112);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(120, 16);
            this.lblStatus.TabIndex = 5;
            this.lblStatus.Text = "Design Mode";
            // 
            // lblMac
            // 
            this.lblMac.BackColor = System.Drawing.Color.Transparent;
            this.lblMac.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMac.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMac.Location = new System.Drawing.Point(136, 80);
            this.lblMac.Name = "lblMac";
            this.lblMac.Size = new System.Drawing.Size(128, 16);
            this.lblMac.TabIndex = 4;
            this.lblMac.Text = "No MAC Assigned";
            // 
            // lblDeviceType
            // 
            this.lblDeviceType.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDeviceType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDeviceType.Location = new System.Drawing.Point(136, 48);
            this.lblDeviceType.Name = "lblDeviceType";
            this.lblDeviceType.Size = new System.Drawing.Size(120, 16);
            this.lblDeviceType.TabIndex = 3;
            this.lblDeviceType.Text = "No Type Assigned";
            // 
            // lblStatusLabel
            // 
            this.lblStatusLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblStatusLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatusLabel.Location = new System.Drawing.Point(32, 112);
            this.lblStatusLabel.Name = "lblStatusLabel";
            this.lblStatusLabel.Size = new System.Drawing.Size(96, 16);
            this.lblStatusLabel.TabIndex = 2;
            this.lblStatusLabel.Text = "Status:";
            this.lblStatusLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMacLabel
            // 
            this.lblMacLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblMacLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblMacLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMacLabel.Location = new System.Drawing.Point(32, 80);
            this.lblMacLabel.Name = "lblMacLabel";
            this.lblMacLabel.Size = new System.Drawing.Size(96, 16);
            this.lblMacLabel.TabIndex = 1;
            this.lblMacLabel.Text = "MAC Address:";
            this.lblMacLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblDeviceTypeLabel
            // 
            this.lblDeviceTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDeviceTypeLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDeviceTypeLabel.Location = new System.Drawing.Point(32, 48);
            this.lblDeviceTypeLabel.Name = "lblDeviceTypeLabel";
            this.lblDeviceTypeLabel.Size = new System.Drawing.Size(96, 16);
            this.lblDeviceTypeLabel.TabIndex = 0;
            this.lblDeviceTypeLabel.Text = "Device Type:";
            this.lblDeviceTypeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnIdentify
            // 
            this.btnIdentify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnIdentify.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnIdentify.Location = new System.Drawing.Point(416, 104);
            this.btnIdentify.Name = "btnIdentify";
            this.btnIdentify.Size = new System.Drawing.Size(120, 24);
            this.btnIdentify.TabIndex = 5;
            this.btnIdentify.Text = "Identify Device";
            this.btnIdentify.Click += new System.EventHandler(this.btnIdentify_Click);
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.grpAdvanced.Controls.Add(this.txtAccessIP);
            this.grpAdvanced.Controls.Add(this.btnReset);
            this.grpAdvanced.Controls.Add(this.txtGetParamPort);
            this.grpAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.grpAdvanced.Location = new System.Drawing.Point(24, 400);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(248, 152);
            this.grpAdvanced.TabIndex = 12;
            this.grpAdvanced.TabStop = false;
            this.grpAdvanced.Text = "Advanced Network Configuration";
            this.grpAdvanced.Visible = false;
            // 
            // txtAccessIP
            // 
            this.txtAccessIP.Enabled = false;
            this.txtAccessIP.Location = new System.Drawing.Point(136, 32);
            this.txtAccessIP.Name = "txtAccessIP";
            this.txtAccessIP.Size = new System.Drawing.Size(104, 22);
            this.txtAccessIP.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtAccessIP, "IP Address that will be used to access this device (necessary if behind a firewal" +
            "l or accessing over CobraNet). \r\n This is typically automatically configured.  M" +
            "anual Configuration is not recomended.");
            this.txtAccessIP.Visible = false;
            this.txtAccessIP.KeyDown += new KeyEventHandler(this.txtAccessIP_onKeyDown);
            this.txtAccessIP.Leave += new EventHandler(this.txtAccessIP_onLoseFocus);
            // 
            // btnReset
            // 
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Location = new System.Drawing.Point(112, 120);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(120, 24);
            this.btnReset.TabIndex = 10;
            this.btnReset.Text = "Reset to Default";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // txtGetParamPort
            // 
            this.txtGetParamPort.Location = new System.Drawing.Point(136, 84);
            this.txtGetParamPort.Name = "txtGetParamPort";
            this.txtGetParamPort.Size = new System.Drawing.Size(104, 22);
            this.txtGetParamPort.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtGetParamPort, "UDP Port to access device on.  (Leave set for 3100 Unless device is behind a fire" +
            "wall.)");
            this.txtGetParamPort.KeyDown += new KeyEventHandler(this.txtGetParamPort_onKeyDown);
            this.txtGetParamPort.Leave += new EventHandler(this.txtGetParamPort_onLoseFocus);
            // 
            // lblParamPort
            // 
            this.lblParamPort.BackColor = System.Drawing.Color.Transparent;
            this.lblParamPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblParamPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblParamPort.Location = new System.Drawing.Point(32, 486);
            this.lblParamPort.Name = "lblParamPort";
            this.lblParamPort.Size = new System.Drawing.Size(128, 16);
            this.lblParamPort.TabIndex = 13;
            this.lblParamPort.Text = "Device Server Port:";
            this.lblParamPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblParamPort.Visible = false;
            // 
            // chkAdvanced
            // 
            this.chkAdvanced.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAdvanced.Location = new System.Drawing.Point(200, 360);
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.Size = new System.Drawing.Size(72, 24);
            this.chkAdvanced.TabIndex = 17;
            this.chkAdvanced.Text = "Advanced";
            this.chkAdvanced.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.chkAdvanced, "Display Advanced Controls.  It is recomended that these be left alone.");
            this.chkAdvanced.CheckedChanged += new System.EventHandler(this.chkAdvanced_CheckedChanged);
            // 
            // chkAccessEnabled
            // 
            this.chkAccessEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chkAccessEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkAccessEnabled.Location = new System.Drawing.Point(35, 460);
            this.chkAccessEnabled.Name = "chkAccessEnabled";
            this.chkAccessEnabled.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkAccessEnabled.Size = new System.Drawing.Size(139, 16);
            this.chkAccessEnabled.TabIndex = 12;
            this.chkAccessEnabled.Text = "Access IP Enabled:";
            this.chkAccessEnabled.UseVisualStyleBackColor = false;
            this.chkAccessEnabled.Visible = false;
            this.chkAccessEnabled.CheckedChanged += new System.EventHandler(this.chkAccessEnabled_CheckedChanged);
            // 
            // lblAccessIP
            // 
            this.lblAccessIP.BackColor = System.Drawing.Color.Transparent;
            this.lblAccessIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblAccessIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAccessIP.Location = new System.Drawing.Point(28, 432);
            this.lblAccessIP.Name = "lblAccessIP";
            this.lblAccessIP.Size = new System.Drawing.Size(128, 16);
            this.lblAccessIP.TabIndex = 18;
            this.lblAccessIP.Text = "Access IP Address:";
            this.lblAccessIP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAccessIP.Visible = false;
            // 
            // picRearPnl
            // 
            this.picRearPnl.BackColor = System.Drawing.Color.Transparent;
            this.picRearPnl.Location = new System.Drawing.Point(304, 400);
            this.picRearPnl.Name = "picRearPnl";
            this.picRearPnl.Size = new System.Drawing.Size(300, 70);
            this.picRearPnl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picRearPnl.TabIndex = 20;
            this.picRearPnl.TabStop = false;
            // 
            // picFrontPnl
            // 
            this.picFrontPnl.BackColor = System.Drawing.Color.Transparent;
            this.picFrontPnl.Location = new System.Drawing.Point(304, 314);
            this.picFrontPnl.Name = "picFrontPnl";
            this.picFrontPnl.Size = new System.Drawing.Size(300, 70);
            this.picFrontPnl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFrontPnl.TabIndex = 19;
            this.picFrontPnl.TabStop = false;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "";
            // 
            // DeviceProperties
            // 
            this.Controls.Add(this.picRearPnl);
            this.Controls.Add(this.picFrontPnl);
            this.Controls.Add(this.lblAccessIP);
            this.Controls.Add(this.chkAccessEnabled);
            this.Controls.Add(this.chkAdvanced);
            this.Controls.Add(this.lblParamPort);
            this.Controls.Add(this.grpAdvanced);
            this.Controls.Add(this.btnIdentify);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblLoc);
            this.Controls.Add(this.lblMacLabel);
            this.Controls.Add(this.lblDeviceTypeLabel);
            this.Controls.Add(this.lblDeviceType);
            this.Controls.Add(this.lblMac);
            this.Controls.Add(this.lblStatusLabel);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.rbManualIP);
            this.Controls.Add(this.rbAutomatic);
            this.Controls.Add(this.lblBroadcast);
            this.Controls.Add(this.lblGateway);
            this.Controls.Add(this.lblSubnetMask);
            this.Controls.Add(this.gbHardwareConfig);
            this.Controls.Add(this.gbGeneralConfig);
            this.Controls.Add(this.gbDeviceInfo);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.gbDeviceNetworkConfig);
            this.Name = "DeviceProperties";
            this.Size = new System.Drawing.Size(618, 704);
            this.gbHardwareConfig.ResumeLayout(false);
            this.gbDeviceNetworkConfig.ResumeLayout(false);
            this.gbDeviceNetworkConfig.PerformLayout();
            this.gbGeneralConfig.ResumeLayout(false);
            this.gbGeneralConfig.PerformLayout();
            this.grpAdvanced.ResumeLayout(false);
            this.grpAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRearPnl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFrontPnl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Changing the device detaches the handlers from the old one. New handlers are attached in
        /// initDisplay, and only once a window handle exists.
        /// </summary>
        public virtual DalvitraEthDevice device
        {
            // Returns the device currently shown, or null when none is assigned.
            get
            {
                return myDevice;
            }
            set
            {
                // A new delegate removes the old subscription because delegate removal matches on
                // target and method. Each handler added in initDisplay needs a matching removal
                // here, or the old device would keep calling into this panel.
                if (myDevice != null)
                {
                    myDevice.onDeviceGroupChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onDeviceGroupChange);
                    myDevice.onBroadcastAddressChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onBroadcastAddressChange);
                    myDevice.onDeviceNameChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onDeviceNameChange);
                    myDevice.onDHCPChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onDHCPChange);
                    myDevice.onGatewayAddressChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onGatewayAddressChange);
                    myDevice.onIPAddressChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onIPAddressChange);
                    myDevice.onSubnetAddressChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onSubnetAddressChange);
                    // The access change event belongs to the device's deviceAccess object, not to
                    // the device itself, so it is detached there.
                    myDevice.deviceAccess.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onAccessChange);
                    myDevice.onAccessParamChange -= new CalmeVan.Delegates.delegateUIEvent(myDevice_onAccessParamChange);
                  
                }
                // The new device is stored before initDisplay runs, so every handler reads the new
                // device's values.
                myDevice = value;
                // Without a handle, display and subscriptions wait for OnHandleCreated.
                if (myDevice != null && IsHandleCreated)
                {
                    initDisplay();
                }

            }
        }
        /// <summary>
        /// Fills every field from the device, then subscribes to its change events so later updates
        /// refresh the panel.
        /// </summary>
        public override  void initDisplay()
        {

            // The same check as in the setter, repeated because OnHandleCreated and outside
            // callers also reach this method.
            if (myDevice != null && IsHandleCreated)
            {
                
 
               // Fields are filled before subscribing, so any event that arrives afterwards
               // overwrites current values rather than blanks.
               refreshDisplay();
                
               /*
                * Network Configuration
                */
               _onAccessParamChange(null,null); //change these in case the values have yet to update, try it just to be sure

               // Each subscription here must stay paired with a removal in the device setter.
               myDevice.onBroadcastAddressChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onBroadcastAddressChange);

               myDevice.onDeviceGroupChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onDeviceGroupChange);
                myDevice.onDeviceNameChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onDeviceNameChange);

                myDevice.onDHCPChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onDHCPChange);
                myDevice.onGatewayAddressChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onGatewayAddressChange);

                myDevice.onIPAddressChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onIPAddressChange);
                myDevice.onSubnetAddressChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onSubnetAddressChange);
                myDevice.deviceAccess.AccessChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onAccessChange);
                
                
                myDevice.onAccessParamChange += new CalmeVan.Delegates.delegateUIEvent(myDevice_onAccessParamChange);
            }

            
            
        }
        /// <summary>
        /// Covers a device assigned before the control had a window handle.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The base call runs first so that IsHandleCreated is true when initDisplay checks it.
            base.OnHandleCreated(e);
            if (myDevice != null)
                initDisplay();
        }

        #region Network Config Controls
        /// <summary>
        /// Re-evaluates which address boxes are editable first. The new DHCP choice is written to
        /// the device only when the user made it, not during refreshDisplay.
        /// </summary>
        private void rbAutomatic_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radio buttons are direct children of this control, so checking either one
            // unchecks the other, and this handler runs for changes from either button. The
            // address boxes are re-enabled or disabled from rbManualIP.Checked.
            myDevice_onAccessChange();

            if (myDevice != null && !disable_Device_Updates)
            {
                // A user click writes the DHCP choice to the device. During refreshDisplay the
                // flag blocks this, so the device's own value is not echoed back.
                this.myDevice.DhcpEnabled = rbAutomatic.Checked;
            }
        }
        /// <summary>
        /// Text matching the current value is not written again. Text IPAddress.Parse rejects is
        /// replaced by the device's current mask.
        /// </summary>
        private void txtSubnet_OnLeave(object sender, System.EventArgs e)
        {

            // If Invalid Address Reset Text

            if (myDevice != null)
            {
                // IPAddress.Parse throws FormatException for text such as "abc" or an empty box.
                // It also accepts short forms, so "10.1" is stored as 10.0.0.1.
                try
                {
                    // Comparing as strings means only an actual edit reaches the device.
                    if (txtSubnet.Text != myDevice.SubnetMask.ToString())
                        myDevice.SubnetMask = IPAddress.Parse(txtSubnet.Text);
                }
                catch (System.FormatException )
                {
                    // The reverted text comes from the device, so the box always ends up showing a
                    // value the device holds.
                    txtSubnet.Text = myDevice.SubnetMask.ToString();
                }


            }
        }
        /// <summary>
        /// Same rule as the subnet box: unchanged text is skipped and unparsable text reverts.
        /// </summary>
        private void txtIPAddr_OnLeave(object sender, System.EventArgs e)
        {

            // If Invalid Address Reset Text

            if (myDevice != null)
            {
                try
                {
                    // Only the control-port address is written here. Mask, gateway and broadcast
                    // are separate device properties with their own boxes.
                    if (txtIPAddr.Text != myDevice.IpAddress.ToString())
                        myDevice.IpAddress = IPAddress.Parse(txtIPAddr.Text);
                }
                catch (System.FormatException )
                {
                    txtIPAddr.Text = myDevice.IpAddress.ToString();
                }


            }
        }
        /// <summary>
        /// Same rule as the subnet box, for the broadcast address.
        /// </summary>
        private void txtBroadcast_OnLeave(object sender, System.EventArgs e)
        {

            // If Invalid Address Reset Text

            if (myDevice != null)
            {
                try
                {
                    if (txtBroadcast.Text != myDevice.Broadcast.ToString())
                        myDevice.Broadcast = IPAddress.Parse(txtBroadcast.Text);
                }
                catch (System.FormatException )
                {
                    txtBroadcast.Text = myDevice.Broadcast.ToString();
                }


            }
        }
        /// <summary>
        /// Same rule as the subnet box, for the gateway.
        /// </summary>
        private void txtGateway_OnLeave(object sender, System.EventArgs e)
        {

            // If Invalid Address Reset Text

            if (myDevice != null)
            {
                try
                {

                    if (txtGateway.Text != myDevice.Gateway.ToString())
                        myDevice.Gateway = IPAddress.Parse(txtGateway.Text);
                }
                catch (System.FormatException )
                {
                    txtGateway.Text = myDevice.Gateway.ToString();
                }


            }
        }
        /// <summary>
        /// Any text, including empty, is accepted. Length is capped only by the text box's
        /// MaxLength of 20.
        /// </summary>
        private void txtDeviceGroup_OnLeave(object sender, System.EventArgs e)
        {
            if (myDevice != null)
            {
                // A plain string comparison is enough because the group is shown untrimmed. Any
                // difference, including clearing the box, is written.
                if (txtDeviceGroup.Text != myDevice.DeviceGroup)
                    myDevice.DeviceGroup = txtDeviceGroup.Text;
            }
        }
        /// <summary>
        /// Any non-matching text, including an empty name, is written to the device without
        /// validation.
        /// </summary>
        private void txtDeviceName_OnLeave(object sender, System.EventArgs e)
        {
            if (myDevice != null)
            {
                if (txtDeviceName.Text != myDevice.DeviceName)
                    myDevice.DeviceName = txtDeviceName.Text;
            }
        }
        /// <summary>
        /// Return commits the entry the same way leaving the box does.
        /// </summary>
        private void txtIPAddr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            
            // The handler is called directly, so focus stays in the box after Return commits the
            // value.
            if (e.KeyCode == Keys.Return)
                txtIPAddr_OnLeave(this,new EventArgs());
        
        }
        private void txtBroadcast_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtBroadcast_OnLeave(this,new EventArgs());

        }
                private void txtSubnet_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtSubnet_OnLeave(this,new EventArgs());

        }
        private void txtGateway_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtGateway_OnLeave(this,new EventArgs());

        }
        private void txtDeviceName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtDeviceName_OnLeave(this,new EventArgs());

        }
        private void txtDeviceGroup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtDeviceGroup_OnLeave(this,new EventArgs());

        }
        /// <summary>
        /// Device events may arrive off the UI thread. Each handler bails out once the control is
        /// gone or has no handle, and otherwise re-posts itself to the UI thread with BeginInvoke.
        /// </summary>
        private void myDevice_onDHCPChange()
        {

            // These checks stop a queued call from touching a control that was disposed, lost its
            // handle or lost its device after the event was raised.
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;
            if (InvokeRequired)
            {
                
                // When the queued call runs, InvokeRequired is false and the guard above is
                // checked again.
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onDHCPChange));
                return;
            }

            // Setting these fires rbAutomatic_CheckedChanged. That write-back is blocked only
            // while disable_Device_Updates is true.
            rbManualIP.Checked = !myDevice.DhcpEnabled;
            // Either assignment flips both grouped buttons. Setting both keeps them consistent
            // whatever the starting state.
            rbAutomatic.Checked = myDevice.DhcpEnabled;
        
        }
        private void myDevice_onDeviceNameChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onDeviceNameChange));
                return;
            }
            // The name is trimmed for display, so leaving the box with untrimmed device text
            // counts as a change.
            txtDeviceName.Text = myDevice.DeviceName.Trim();
        }
        private void myDevice_onIPAddressChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onIPAddressChange));
                return;
            }
            // The address text uses IPAddress.ToString, which gives dotted decimal for IPv4. The
            // leave handler compares against the same form.
            txtIPAddr.Text = myDevice.IpAddress.ToString();
        }
        private void myDevice_onSubnetAddressChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onSubnetAddressChange));
                return;
            }
            txtSubnet.Text = myDevice.SubnetMask.ToString();
        }
        private void myDevice_onGatewayAddressChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onGatewayAddressChange));
                return;
            }
            txtGateway.Text = myDevice.Gateway.ToString();
        }
        private void myDevice_onBroadcastAddressChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onBroadcastAddressChange));
                return;
            }
            txtBroadcast.Text = myDevice.Broadcast.ToString();
        }
        private void myDevice_onDeviceGroupChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onDeviceGroupChange));
                return;
            }
            // Unlike the name, the group is not trimmed, which keeps the leave handler's
            // comparison exact.
            txtDeviceGroup.Text = myDevice.DeviceGroup;

        }

        #endregion

        #region Device Information/Identification
        /// <summary>
        /// Maps connection status to text and decides which fields are editable. Unknown statuses
        /// leave the status text unchanged.
        /// </summary>
        private void myDevice_onAccessChange()
        {
            if (this.IsDisposed || Disposing || !IsHandleCreated || myDevice == null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(myDevice_onAccessChange));
                return;
            }

            // Reached from refreshDisplay, the access change event and the DHCP radio buttons, so
            // it also re-evaluates which fields are editable.
            switch (myDevice.deviceAccess.status)
            {
                case CalmeVanConstants.STATUSTYPES.OFFLINE:
                        lblStatus.Text = "Offline";
                    break;
                case CalmeVanConstants.STATUSTYPES.CONNECTED:
                        lblStatus.Text = "Connected";
                    break;
                case CalmeVanConstants.STATUSTYPES.FAILED:
                        lblStatus.Text = "Failed";
                    break;
                case CalmeVanConstants.STATUSTYPES.MISCONFIGURED:
                        lblStatus.Text = "Misconfigured";
                    break;

                case CalmeVanConstants.STATUSTYPES.UNCONFIGURED:
                        lblStatus.Text = "Unconfigured";
                    break;
                case CalmeVanConstants.STATUSTYPES.CONNECTED_COBRANET:
                        lblStatus.Text = "Connected (CobraNet)";
                        break;

            }

            // Identify is offered when the unit is connected or misconfigured.
            btnIdentify.Enabled = (myDevice.deviceAccess.Connected || myDevice.deviceAccess.Misconfigured);

            // Static address boxes are editable only with IP access and manual configuration
            // selected.
            txtBroadcast.Enabled = (myDevice.deviceAccess.IP_Access && rbManualIP.Checked);
            // All four static address boxes share one condition and are always enabled or disabled
            // together.
            txtGateway.Enabled = (myDevice.deviceAccess.IP_Access && rbManualIP.Checked);
            txtIPAddr.Enabled = (myDevice.deviceAccess.IP_Access && rbManualIP.Checked);
            txtSubnet.Enabled = (myDevice.deviceAccess.IP_Access && rbManualIP.Checked);
            // The DHCP choice itself can be changed only with IP access.
            rbAutomatic.Enabled = myDevice.deviceAccess.IP_Access;
            rbManualIP.Enabled = myDevice.deviceAccess.IP_Access;

            // An unconfigured unit can always be named and grouped. Otherwise full access is
            // required.
            if (myDevice.deviceAccess.Unconfigured)
            {
                txtDeviceGroup.Enabled=true;
                txtDeviceName.Enabled = true;
            }
            else
            {
               
                // Name and group always share one enabled state.
                txtDeviceName.Enabled = (myDevice.deviceAccess.Full_Access);
                txtDeviceGroup.Enabled = (myDevice.deviceAccess.Full_Access);
            }
 
        }

        #endregion
        private void btnIdentify_Click(object sender, EventArgs e)
        {

            // There is no device check here. The button's enabled state comes only from
            // myDevice_onAccessChange, which needs a device.
            myDevice.IdendifyDevice();
            
        }
        private void btnReset_Click(object sender, EventArgs e)
        {

            // Resets the server port to 3100.
            myDevice.ServerPort=CalmeVanConstants.SERVER_PORT;
        }

        /// <summary>
        /// A non-numeric entry reverts to the device's current port. Any parsable integer is passed
        /// on.
        /// </summary>
        private void txtGetParamPort_onLoseFocus(object sender,EventArgs e )
        {
            // Text equal to the current port does nothing. Text such as "abc" reverts, while any
            // parsable integer, for example 70000 or -1, is passed to the device unchanged.
            if (txtGetParamPort.Text != myDevice.ServerPort.ToString())
            {
                int port;
                if (Int32.TryParse(txtGetParamPort.Text, out port))
                    myDevice.ServerPort = port;
                else
                    txtGetParamPort.Text = myDevice.ServerPort.ToString();
            }
        }

        private void txtGetParamPort_onKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // The key event args are passed through as plain EventArgs. The leave handler does not
            // use them.
            if (e.KeyCode == Keys.Return)
                txtGetParamPort_onLoseFocus(sender, e);

        }

        private void chkAdvanced_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only some advanced controls live inside grpAdvanced. lblParamPort, lblAccessIP and
            // chkAccessEnabled are direct children of the panel, so each one is shown or hidden
            // separately.
            grpAdvanced.Visible = chkAdvanced.Checked;
            lblParamPort.Visible = chkAdvanced.Checked;
            // The label is a sibling placed over the advanced group box area, so it is raised to
            // stay drawn above it.
            lblParamPort.BringToFront();


            btnReset.Visible = chkAdvanced.Checked;
            

            // txtAccessIP sits inside grpAdvanced but starts with its own Visible set to false, so
            // showing the group alone would not show it.
            txtAccessIP.Visible = chkAdvanced.Checked;
            lblAccessIP.Visible = chkAdvanced.Checked;
            chkAccessEnabled.Visible = chkAdvanced.Checked;
        }

        /// <summary>
        /// Also fires when _onAccessParamChange sets Checked from the device, which writes the same
        /// value back.
        /// </summary>
        private void chkAccessEnabled_CheckedChanged(object sender, System.EventArgs e)
        {

                        
            // The access address box is editable only while the access IP is enabled.
            txtAccessIP.Enabled = chkAccessEnabled.Checked;

            if (myDevice != null)
                myDevice.AccessIPEnabled = chkAccessEnabled.Checked;

        }

        private void txtAccessIP_onKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
                txtAccessIP_onLoseFocus(sender,e);

        }

        /// <summary>
        /// Unparsable text reverts to the device's access address.
        /// </summary>
        private void txtAccessIP_onLoseFocus(object sender, System.EventArgs e)
        {
            // The text is compared with the device's address first, so leaving an unchanged box
            // writes nothing.
            if(txtAccessIP.Text != myDevice.AccessIP.ToString() )
            {
                try
                {
                   myDevice.AccessIP= IPAddress.Parse(txtAccessIP.Text);
                }
                catch(System.FormatException )
                {
                    //revert to previous value
                    txtAccessIP.Text = myDevice.AccessIP.ToString();
                }
                
            }
        }


        /// <summary>
        /// No InvokeRequired check here, so the update is always queued for the UI thread, even
        /// from it.
        /// </summary>
        private void myDevice_onAccessParamChange()
        {
            // The call is queued only while the control has a handle and is not disposed.
            // Otherwise the update is dropped.
            if (IsHandleCreated && !this.IsDisposed)
                BeginInvoke(new EventHandler(_onAccessParamChange));
            
            
        }

        
        /// <summary>
        /// Copies port, access flag and access address from the device. Setting the checkbox also
        /// toggles txtAccessIP.Enabled through its handler.
        /// </summary>
        private void _onAccessParamChange(Object sender, EventArgs e)
        {

            // initDisplay also calls this directly with null arguments, so it must not use sender
            // or e.
            txtGetParamPort.Text = myDevice.ServerPort.ToString();
            chkAccessEnabled.Checked = myDevice.AccessIPEnabled;
            txtAccessIP.Text = myDevice.AccessIP.ToString();
 
        }



    }
}
