/*
 * Models a networked amplifier as a set of channel objects plus device-wide state: front and rear
 * panel control, standby, the power-switch lock, power-on delay, mode, power status and model.
 * Public property setters change local state, raise a UI event and, unless no_device_update is
 * set, send an option byte array through _sendUpdate. Option messages coming back from the device
 * pass through processOptions, which uses the internal or protected set* methods so that local
 * state changes without a new send. initDevice must run before the channel array is used: it
 * creates and wires the channels, calls the base, then pushes the panel flags into every channel
 * and registers each one with the link manager. The class also saves and loads its settings as
 * XML, lists meter and fader controls for the canvas, prints a settings page and picks a
 * network-tree icon from the connection status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;

using System.Windows.Forms;

using GalraZo;
using CalmeVan.Dalvitra_Devices.Amp;

namespace CalmeVan.Dalvitra_Devices
{
    /// <summary>
    /// Each device-wide setting has two paths. The public property sends the change to the
    /// hardware. The matching set* method only updates the field and fires the event, and it is the
    /// path used when applying values reported by the device.
    /// </summary>
    public class AmpDevice : DalvitraEthDevice, ILinking, ISubPresets
    {
        /// <summary>
        /// These flags mirror the device and start out in initDevice as both panels enabled, not in
        /// standby, power status 0 and mode 0.
        /// </summary>
        protected bool _frontPanlCtrl;
        protected bool _rearPanlCtrl;
        protected bool _standby;
        /// <summary>
        /// Raw value taken from the third byte of an OPT_POWER_STATUS option.
        /// StatusNetworkTreeNodeIconIndex compares it with 2.
        /// </summary>
        protected int _powerStatus;
        /// <summary>
        /// 0, 1 or 2 as read from OPT_AMP_MODE. PrintPage shows 1 as bridged and 2 as parallel, and
        /// any other value as stereo. Bridged tests for 1.
        /// </summary>
        protected int _mode;

        /// <summary>
        /// Carried on the wire as two bytes, high byte first, so only values from 0 to 65535
        /// survive a send and a read back.
        /// </summary>
        protected int _powerOnDelay;
        protected bool _pwrSwtchDisabled;

        /// <summary>
        /// The array is sized by initArrays to CHANNELS, not to MAXCHANNELS.
        /// </summary>
        protected AmpChannel[] _channels;             // if amplifier is a single channel unit, then this will have zero elements in it.
        /// <summary>
        /// Sets the loop bound for meters, faders, option requests and the icon check, while
        /// CHANNELS bounds the array, Dispose, XML save and load, and Channel(). The two counts
        /// must agree with the array length or those loops index past it.
        /// </summary>
        public int MAXCHANNELS
        {
            get { return _maxChannels; }
            protected set
            {
                _maxChannels = value;
            }
        }
        public const int LEFT = 0;
        public const int RIGHT = 1;

        /// <summary>
        /// Parameterless notifications, raised after the backing field has already changed.
        /// onStandByOnChange fires for both standby and power-switch-lock changes.
        /// </summary>
        public event Delegates.delegateUIEvent onModeChange;
        public event Delegates.delegateUIEvent onFPEnableChange;
        public event Delegates.delegateUIEvent onRPEnableChange;
        public event Delegates.delegateUIEvent onStandByOnChange;
        public event Delegates.delegateUIEvent onPowerStatusChange;
        public event Delegates.delegateUIEvent onDelayChange;

        int _maxChannels = 2;  // This property was introduced to accomodate the new NX series of amps.
        protected int CHANNELS = 2;  // backwards compatibility, meaning this will NOT have been set in derived classes.
        /// <summary>
        /// Model used when a constructor does not supply one. It is replaced by XML loads and by
        /// OPT_AMP_MODE replies.
        /// </summary>
        protected CalmeVanConstants.AMP_MODEL _model = CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70;
        /// <summary>
        /// Keeps the default model. Like every constructor here, it sets the device type to AMP,
        /// which IconIndexByProduct and deviceGetAllOptions check later.
        /// </summary>
        public AmpDevice()
            : base()
        {
            this._deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP;
        }

        public AmpDevice(CalmeVanConstants.AMP_MODEL model)
            : base()
        {
            this._deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP;
            this.Model = model;
        }
        /// <summary>
        /// Picks a display name for four specific models, with a generic name for every other
        /// model, before the model itself is stored.
        /// </summary>
        public AmpDevice(string deviceGroup, CalmeVanConstants.AMP_MODEL model)
            : base(deviceGroup)
        {
            switch (model)
            {
                case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70: DeviceName = "PE Series 4070"; break;
                case CalmeVanConstants.AMP_MODEL.MULTIAMP4250: DeviceName = "PE Series 4250"; break;
                case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70: DeviceName = "PE Series 8070"; break;
                case CalmeVanConstants.AMP_MODEL.MULTIAMP8250: DeviceName = "PE Series 8250"; break;
                default: DeviceName = "PE Series"; break;
            }
            this._deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP;
            this.Model = model;
        }

        /// <summary>
        /// Used when a device is identified by its hardware address.
        /// </summary>
        public AmpDevice(byte[] macAddress, CalmeVanConstants.AMP_MODEL model)
            : base(macAddress)
        {
            this._deviceType = (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP;
            this.Model = model;
        }

        /// <summary>
        /// Disposes channels 0 to CHANNELS-1, so initDevice must already have filled the array.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            for (int x = 0; x < CHANNELS; x++)
            {
                _channels[x].Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Allocates empty slots only; initDevice creates an AmpChannel for each null slot. Derived
        /// classes can override this to size the array differently.
        /// </summary>
        protected virtual void initArrays()
        {
            _channels = new AmpChannel[CHANNELS];
        }


        /// <summary>
        /// Order matters: the channels must exist and be wired before base.initDevice runs, and the
        /// panel flags are copied into the channels only after the base has finished.
        /// </summary>
        protected override void initDevice()
        {
            // Allocates only when no array exists yet, so an array a derived class built earlier
            // is kept.
            if (_channels == null)
            {
                initArrays();
            }

            _standby = false;
            _powerStatus = 0;
            _frontPanlCtrl = true;
            _rearPanlCtrl = true;
            _mode = 0;


            for (var a = 0; a < CHANNELS; a++)
            {
                // Existing channel objects are reused; only missing ones are created, numbered by
                // their slot index.
                if (_channels[a] == null)
                {
                    _channels[a] = new AmpChannel(a);
                }
                // Channel-level changes go out through this device's send routine, so they share
                // its no_device_update handling and its transport.
                _channels[a].updateDevice += _sendUpdate;
                _channels[a].DeviceAccess = this.deviceAccess;
            }

            // The base initialisation runs after the channels are wired and before the panel flags
            // are pushed to them.
            base.initDevice();

            for (var a = 0; a < CHANNELS; a++)
            {
                // The panel flags were just reset to true, so every channel starts with both
                // panels enabled.
                _channels[a].fpEnable = _frontPanlCtrl;
                _channels[a].rpEnable = _rearPanlCtrl;
                // Every call to initDevice registers each channel with the link manager again.
                _linkManager.addAmpChannel(_channels[a]);

            }
        }
        /// <summary>
        /// Amplifiers here have no DSP cycle accounting and no DSP blocks to clear.
        /// </summary>
        public override void CalculateDSPCycles() { }
        public override void ClearAllDSPBlocks() { }

        /// <summary>
        /// Both images come from the shared image library by key, whatever the model.
        /// </summary>
        public override System.Drawing.Bitmap deviceFrontImage
        {
            get { return ImageLibrary.Images.ProductImage("pe-front"); }
        }

        public override System.Drawing.Bitmap deviceRearImage
        {
            get { return ImageLibrary.Images.ProductImage("pe-rear"); }
        }

        /// <summary>
        /// Maps _model to a short model string. For example, MULTIAMP8250_70 gives "ne8250.70". The
        /// two-channel and four-channel NX variants share one size label and are told apart only by
        /// the input-count suffix that ModelNameNX adds. Any model not listed gives "???".
        /// </summary>
        public override string ModelName
        {
            get
            {
                switch (_model)
                {
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP4250:
                        return "ne4250";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_25:
                        return "ne4250.25";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_70:
                        return "ne4250.70";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP4250_100:
                        return "ne4250.10";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP8250:
                        return "ne8250";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_25:
                        return "ne8250.25";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_70:
                        return "ne8250.70";
                    case CalmeVanConstants.AMP_MODEL.MULTIAMP8250_100:
                        return "ne8250.10";
                    case CalmeVanConstants.AMP_MODEL.TESTFIXTURE:
                        return "Test Fixture";

                    case CalmeVanConstants.AMP_MODEL.AMP800D: return "ne800";
                    case CalmeVanConstants.AMP_MODEL.AMP800D100: return "ne800.10";
                    case CalmeVanConstants.AMP_MODEL.AMP800D25: return "ne800.25";
                    case CalmeVanConstants.AMP_MODEL.AMP800D70: return "ne800.70";
                    case CalmeVanConstants.AMP_MODEL.AMP1600D: return "ne1600";
                    case CalmeVanConstants.AMP_MODEL.AMP1600D100: return "ne1600.10";
                    case CalmeVanConstants.AMP_MODEL.AMP1600D70: return "ne1600.70";
                    case CalmeVanConstants.AMP_MODEL.AMP2400D: return "ne2400";
                    case CalmeVanConstants.AMP_MODEL.AMP2400D100: return "ne2400.10";
                    case CalmeVanConstants.AMP_MODEL.AMP2400D70: return "ne2400.70";

                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250: return "pema4250";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_25: return "pema4250.25";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_70: return "pema4250.70";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4250_100: return "pema4250.10";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250: return "pema8250";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_25: return "pema8250.25";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_70: return "pema8250.70";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8250_100: return "pema8250.10";

                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125: return "pema4125";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_25: return "pema4125.25";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70: return "pema4125.70";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_100: return "pema4125.10";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125: return "pema8125";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_25: return "pema8125.25";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_70: return "pema8125.70";
                    case CalmeVanConstants.AMP_MODEL.ZONEMIXER8125_100: return "pema8125.10";

                    // The _2 and _4 members fall through to the same call, so each size string is
                    // built the same way for both.
                    case CalmeVanConstants.AMP_MODEL.NX_75_2:
                    case CalmeVanConstants.AMP_MODEL.NX_75_4:
                        return ModelNameNX("75");
                    case CalmeVanConstants.AMP_MODEL.NX_150_2:
                    case CalmeVanConstants.AMP_MODEL.NX_150_4:
                        return ModelNameNX("150");
                    case CalmeVanConstants.AMP_MODEL.NX_400_2:
                    case CalmeVanConstants.AMP_MODEL.NX_400_4:
                        return ModelNameNX("400");
                    case CalmeVanConstants.AMP_MODEL.NX_800_2:
                    case CalmeVanConstants.AMP_MODEL.NX_800_4:
                        return ModelNameNX("800");
                    case CalmeVanConstants.AMP_MODEL.NX_1500_2:
                    case CalmeVanConstants.AMP_MODEL.NX_1500_4:
                        return ModelNameNX("1.5");
                    case CalmeVanConstants.AMP_MODEL.NX_3000_2:
                    case CalmeVanConstants.AMP_MODEL.NX_3000_4:
                        return ModelNameNX("3.0");
                    default:
                        return "???";
                }
            }
        }

        /// <summary>
        /// Joins a prefix chosen by dsp1Installed, the size label and the input-channel count. For
        /// example, with DSP installed, "400" and an input count of 4, it returns "nXp4004". The
        /// cast throws InvalidCastException if the instance is not a PEMultiAmpDevice.
        /// </summary>
        private string ModelNameNX(string watts)
        {
            return (((PEMultiAmp.PEMultiAmpDevice)this).dsp1Installed ? "nXp" : "nXe") + 
                watts + this.numberInputChannels();
        }


        /// <summary>
        /// This was introduced to accomodate the new NX series amplifiers.
        /// This property should be overloaded in the NX derived classes,
        /// If NOT overloaded, it returns MAXCHANNELS.
        /// </summary>
        public virtual int ampChannels
        {
            get { return this.MAXCHANNELS; }
        }

        /// <summary>
        /// Reports no inputs at this level. Derived classes override it, and ModelNameNX appends
        /// whatever it returns.
        /// </summary>
        public override int numberInputChannels()
        { 
            return 0;
        }

        /// <summary>
        /// Output count follows ampChannels, which derived classes can override separately from
        /// MAXCHANNELS.
        /// </summary>
        public override int numberOutputChannels()
        { 
            return ampChannels; 
        }

        public override int outputChannelNumberOffset()
        {
            return 0; 
        }

        /// <summary>
        /// Always null here, so MetersAvailable falls back to the channel name for input-meter
        /// labels.
        /// </summary>
        public override DalvitraChannel Inputs(int channel)
        {
            return (null); // amplifiers have no input channels              
        }

        /// <summary>
        /// No range check: an index outside the array throws IndexOutOfRangeException.
        /// </summary>
        public override DalvitraChannel Outputs(int channel)
        {
            return _channels[channel];
        }

        /// <summary>
        /// Builds two entries per channel, an input meter and an output meter, from 0 to
        /// MAXCHANNELS-1. Each canvas control is the key and each TreeNode holds its label. If
        /// adding a channel's entries throws, the message is shown and the loop moves on to the
        /// next channel, so the list may be missing entries.
        /// </summary>
        public override SortedList MetersAvailable()
        {
            SortedList meters = new SortedList();

            for (byte a = 0; a < MAXCHANNELS; a++)
            {
                try
                {
                    string inputName = Inputs(a) != null ? Inputs(a).Name : _channels[a].Name;
                    string outputName = Outputs(a) != null ? Outputs(a).Name : _channels[a].Name;
                    meters.Add(new CanvasControls.canvasLedControl(this, a,
                        CanvasControls.canvasLedControl.canvasLedType.AMP_INPUT_METER),
                    new TreeNode(inputName + ": Amp Input Meter"));

                    meters.Add(new CanvasControls.canvasLedControl(this, a,
                        CanvasControls.canvasLedControl.canvasLedType.AMP_OUTPUT_METER),
                    new TreeNode(outputName + ": Amp Output Meter"));
                }
                catch (Exception excp)
                {
                    MessageBox.Show(excp.Message);
                }
            }
            return meters;
        }

        /// <summary>
        /// Adds an attenuation fader and an offset-attenuation fader for each channel up to
        /// MAXCHANNELS. Unlike MetersAvailable there is no try/catch, so any exception reaches the
        /// caller.
        /// </summary>
        public override SortedList FadersAvailable()
        {
            SortedList faders = new SortedList();

            for (byte a = 0; a < MAXCHANNELS; a++)
            {
                faders.Add(
                    new CanvasControls.canvasFaderControl(this, a,
                        CanvasControls.canvasFaderControl.canvasFaderType.AMP_ATTEN),
                        new TreeNode(_channels[a].Name + ": Channel Attenuation"));

                faders.Add(
                    new CanvasControls.canvasFaderControl(this, a,
                        CanvasControls.canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN),
                        new TreeNode(_channels[a].Name + ": Channel Offset Attenuation"));
            }
            return faders;
        }

        #region saveconfig

        /// <summary>
        /// When level is below 3, writes an AmpDevice element containing Base, one Amp element of
        /// attributes, and one Channel element for each slot up to CHANNELS. At level 3 only the
        /// base content is written, because the enclosing file already implies the device. Mode and
        /// Model are written only at level 0.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            if (level < 3)
            {     /* return level 3 saves are saves within a larger file so Device is implied */
                xmlOut.WriteStartElement("AmpDevice");
                xmlOut.WriteStartElement("Base");
            }

            base.SaveToXml(xmlOut, level);

            if (level < 3)
            {
                // Closes Base, so the Amp element and the Channel elements become siblings of Base
                // inside AmpDevice.
                xmlOut.WriteEndElement();

                xmlOut.WriteStartElement("Amp");
                if (level == 0)
                {
                    xmlOut.WriteAttributeString("Mode", _mode.ToString());
                }
                xmlOut.WriteAttributeString("FPEnable", _frontPanlCtrl.ToString());
                xmlOut.WriteAttributeString("RPEnable", _rearPanlCtrl.ToString());
                xmlOut.WriteAttributeString("Standby", _standby.ToString());
                xmlOut.WriteAttributeString("PwrSwitchDisable", _pwrSwtchDisabled.ToString());
                if (level == 0)
                {
                    xmlOut.WriteAttributeString("Model", _model.ToString());
                }

                xmlOut.WriteAttributeString("Delay", _powerOnDelay.ToString());

                xmlOut.WriteEndElement();

                for (int n = 0; n < CHANNELS; n++)
                {
                    xmlOut.WriteStartElement("Channel");
                    xmlOut.WriteAttributeString("number", n.ToString());
                    // The channel writes its own content inside the Channel element, and the
                    // number attribute lets loading route it back to the same slot.
                    _channels[n].SaveConfigToXml(xmlOut);
                    xmlOut.WriteEndElement();
                }
                xmlOut.WriteEndElement();
            }
        }


        /// <summary>
        /// A normal load reads the opening node itself.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            return LoadConfigFromXml(xmlIn, SaveToDevice, false);
        }

        /// <summary>
        /// no_device_update is set so that property setters used during the load send nothing
        /// unless SaveToDevice is true. With skipRead the reader is already on the node to process:
        /// no Read is made and the do-while body runs exactly once. Otherwise nodes are read until
        /// EOF or the closing AmpDevice tag. Returns true only when an AmpDevice element, or the
        /// skipRead path, was found.
        /// </summary>
        public virtual bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice, bool skipRead)
        {
            bool foundConfig = false;
            no_device_update = !SaveToDevice;

            if (!skipRead)
            {
                xmlIn.Read(); //should be <Device

                // A Device element at this point is handed to the base loader before the AmpDevice
                // check below.
                if (xmlIn.Name == "Device") //The old way?
                {
                    base.LoadConfigFromXml(xmlIn, SaveToDevice);
                }

            }
            if (xmlIn.Name == "AmpDevice" || skipRead)
            {
                foundConfig = true;
                bool inputWasNotRead = true;  // a channel's LoadConfig may already have read the next node
                do
                {
                    // When a channel's loader has already moved the reader to the next node, this
                    // iteration processes that node instead of reading past it.
                    if (inputWasNotRead && !skipRead)   // ignore inputWasNotRead when load from level 3 save!
                        xmlIn.Read();
                    else
                        inputWasNotRead = true;


                    if (xmlIn.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlIn.Name)
                        {
                            case "Base":
                                base.LoadConfigFromXml(xmlIn, SaveToDevice);
                                no_device_update = !SaveToDevice;  // base impl might try reset
                                break;
                            case "Amp":
                                // Mode is written straight to the field, so loading it raises no
                                // onModeChange and sends nothing.
                                string attr = xmlIn.GetAttribute("Mode");
                                if (attr != null)
                                {
                                    _mode = int.Parse(attr);
                                }
                                attr = xmlIn.GetAttribute("FPEnable");
                                if (attr != null)
                                {
                                    // These attributes go through the public properties, so with
                                    // SaveToDevice true each changed value is also sent to the
                                    // hardware. int.Parse and Boolean.Parse throw FormatException
                                    // on malformed text.
                                    this.FrontPanlCtrl = Boolean.Parse(attr);
                                }
                                attr = xmlIn.GetAttribute("RPEnable");
                                if (attr != null)
                                {
                                    this.RearPanlCtrl = Boolean.Parse(attr);
                                }
                                attr = xmlIn.GetAttribute("Standby");
                                if (attr != null)
                                {
                                    this.Standby = Boolean.Parse(attr);
                                }
                                attr = xmlIn.GetAttribute("PwrSwitchDisable");
                                if (attr != null)
                                {
                                    PowerSwitchDisabled = Boolean.Parse(attr);
                                }
                                attr = xmlIn.GetAttribute("Delay");
                                if (attr != null)
                                {
                                    this.powerOnDelay = int.Parse(attr);
                                }
                                attr = xmlIn.GetAttribute("Model");
                                if (attr != null)
                                {
                                    CalmeVanConstants.AMP_MODEL model;
                                    // A model name that is not an enum member becomes Unconfigured
                                    // instead of aborting the load.
                                    if (!Enum.TryParse(attr, out model))
                                    {
                                        model = CalmeVanConstants.AMP_MODEL.Unconfigured;
                                    }
                                    this.Model = model;
                                }
                                break;
                            case "Channel":
                                attr = xmlIn.GetAttribute("number");
                                if (attr != null)
                                {
                                    int channelnum = int.Parse(attr);
                                    // Channel numbers outside 0 to CHANNELS-1 are ignored.
                                    if (channelnum >= 0 && channelnum < CHANNELS)
                                    {
                                        // The channel's return value decides whether the next
                                        // iteration calls Read.
                                        inputWasNotRead = _channels[channelnum].LoadConfigFromXml(xmlIn, SaveToDevice);
                                    }
                                }
                                break;
                        }
                    }

                    // The loop stops at end of input or at the closing AmpDevice tag.
                    if (xmlIn.EOF || (xmlIn.Name == "AmpDevice" && xmlIn.NodeType == XmlNodeType.EndElement))
                    {
                        break;
                    }
                } while (!skipRead);
            }
            // Consumes the closing tag so the caller continues after this device's element.
            if (xmlIn.NodeType == XmlNodeType.EndElement && xmlIn.Name == "AmpDevice")
            {
                xmlIn.ReadEndElement();
            }
            // Cleared unconditionally, so later property changes are sent again even if
            // SaveToDevice was false.
            no_device_update = false;
            return foundConfig;
        }

        #endregion

        /// <summary>
        /// If true, standby can only be cleared through hardware?
        /// </summary>
        public bool PowerSwitchDisabled
        {
            // Shares the OPT_STANDBY option with Standby but sends a count of 2, carrying both the
            // standby flag and this lock flag. Nothing is sent when the value is unchanged.
            get { return _pwrSwtchDisabled; }
            set
            {
                if (_pwrSwtchDisabled != value)
                {
                    setPowerSwitchDisabled(value);
                    if (!no_device_update)
                    {
                        // Byte layout: option code, count 2, standby as 0 or 1, then the lock flag
                        // as 0 or 1.
                        byte[] outData = new byte[4];

                        outData[0] = (byte)CalmeVanConstants.OPT_STANDBY;
                        outData[1] = (byte)0x02;

                        if (_standby)
                            outData[2] = 0x01;
                        else
                            outData[2] = 0x00;

                        if (_pwrSwtchDisabled)
                            outData[3] = 0x01;
                        else
                            outData[3] = 0x00;


                        _sendUpdate(outData, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the flag without sending anything; processOptions uses it for the optional
        /// fourth byte of OPT_STANDBY. It raises the standby event because both flags appear in the
        /// same status.
        /// </summary>
        internal void setPowerSwitchDisabled(bool value)
        {
            _pwrSwtchDisabled = value;
            if (onStandByOnChange != null) onStandByOnChange();
        }

        /// <summary>
        /// Writes are serialised with lock(this); reads are not locked.
        /// </summary>
        public virtual CalmeVanConstants.AMP_MODEL Model
        {
            get { return _model; }
            internal set
            {
                lock (this)
                {
                    _model = value;
                }
            }
        }

        /// <summary>
        /// The cast accepts any int, including values that are not enum members, and ModelName
        /// shows those as "???".
        /// </summary>
        internal void setModel(int model)
        {
            Model = (CalmeVanConstants.AMP_MODEL)model;
        }

        /// <summary>
        /// Bounds-checked against CHANNELS: out-of-range numbers give null instead of throwing.
        /// </summary>
        public AmpChannel Channel(int channelNumber)
        {
            if (channelNumber >= 0 && channelNumber < CHANNELS)
            {
                return _channels[channelNumber];
            }
            return null;
        }

        /// <summary>
        /// Sends a three-byte message: OPT_FRONT_PANEL_CONTROL, count 1, then 0 or 1.
        /// </summary>
        public bool FrontPanlCtrl
        {
            get { return _frontPanlCtrl; }
            set
            {
                if (_frontPanlCtrl != value)
                {
                    setFPCtrl(value);
                    if (!no_device_update)
                    {
                        byte[] outData = new byte[3];

                        outData[0] = (byte)CalmeVanConstants.OPT_FRONT_PANEL_CONTROL;
                        outData[1] = (byte)0x01;

                        if (_frontPanlCtrl)
                            outData[2] = 0x01;
                        else
                            outData[2] = 0x00;

                        _sendUpdate(outData, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the flag into every channel in the array before raising the event, so channel UI
        /// reads the new value. It is virtual, so derived classes can add more work.
        /// </summary>
        protected virtual void setFPCtrl(bool value)
        {
            _frontPanlCtrl = value;

            for (int ch = 0; ch < _channels.Length; ch++)
            {
                _channels[ch].fpEnable = _frontPanlCtrl;
            }
            if (onFPEnableChange != null) onFPEnableChange();
        }

        /// <summary>
        /// Sent as OPT_REM_ATTEN_ENABLE with the same three-byte layout as the front-panel flag.
        /// </summary>
        public bool RearPanlCtrl
        {
            get { return _rearPanlCtrl; }
            set
            {
                if (_rearPanlCtrl != value)
                {
                    setRPCtrl(value);
                    if (!no_device_update)
                    {
                        byte[] outData = new byte[3];

                        outData[0] = (byte)CalmeVanConstants.OPT_REM_ATTEN_ENABLE;
                        outData[1] = (byte)0x01;

                        if (_rearPanlCtrl)
                            outData[2] = 0x01;
                        else
                            outData[2] = 0x00;

                        _sendUpdate(outData, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as setFPCtrl, but for the channels' rpEnable flag.
        /// </summary>
        protected void setRPCtrl(bool value)
        {
            _rearPanlCtrl = value;

            for (int ch = 0; ch < _channels.Length; ch++)
            {
                _channels[ch].rpEnable = _rearPanlCtrl;
            }
            if (onRPEnableChange != null) onRPEnableChange();
        }

        /// <summary>
        /// Sends OPT_STANDBY with count 1, carrying only the standby flag and not the power-switch
        /// lock.
        /// </summary>
        public bool Standby
        {
            get { return _standby; }
            set
            {
                if (_standby != value)
                {
                    setStandby(value);
                    if (!no_device_update)
                    {
                        byte[] outData = new byte[3];

                        outData[0] = (byte)CalmeVanConstants.OPT_STANDBY;
                        outData[1] = (byte)0x01;

                        if (_standby)
                            outData[2] = 0x01;
                        else
                            outData[2] = 0x00;


                        _sendUpdate(outData, UpdatePriority.Normal);
                    }
                }
            }
        }

        protected void setStandby(bool value)
        {
            _standby = value;
            if (onStandByOnChange != null) onStandByOnChange();
        }

        /// <summary>
        /// Power status is only ever reported by the device, so its setter raises the event and
        /// sends nothing.
        /// </summary>
        public int PowerStatus
        {
            get { return _powerStatus; }
            set
            {
                if (_powerStatus != value)
                {
                    _powerStatus = value;
                    if (onPowerStatusChange != null) onPowerStatusChange();
                }
            }
        }
        /// <summary>
        /// The setter is protected, so outside code can only read the mode. It changes through
        /// OPT_AMP_MODE replies, while XML loading writes the field directly.
        /// </summary>
        public int Mode
        {
            get { return _mode; }
            protected set
            {
                if (_mode != value)
                {
                    _mode = value;
                    if (onModeChange != null) onModeChange();
                }
            }
        }

        /// <summary>
        /// Mode = 1 is Mono Bridge (Mono Single Left)
        /// Mode = 2, Mono Parallel (Mono Dual Channels)
        /// </summary>
        /// <param name="chan">0 = LeftChannel, 1 = RightChannel</param>
        /// <returns></returns>
        public virtual bool Bridged(int chan)
        {
            // The channel argument is ignored: the result depends only on whether the mode equals
            // 1.
            return _mode == 1; //Mode is bridged.
        }



        #region PowerOn Delay Property
        /// <summary>
        /// Splits the value into two bytes, high first. For example, 300 is sent as 1 and 44 (300 /
        /// 256 = 1, 300 mod 256 = 44).
        /// </summary>
        public int powerOnDelay
        {
            get { return _powerOnDelay; }
            set
            {
                if (_powerOnDelay != value)
                {
                    setPowerOnDelay(value);
                    if (!no_device_update)
                    {
                        byte[] outData = new byte[4];

                        outData[0] = (byte)CalmeVanConstants.OPT_START_DELAY;
                        outData[1] = (byte)0x02;
                        outData[2] = (byte)(_powerOnDelay / 256);
                        outData[3] = (byte)(_powerOnDelay);

                        _sendUpdate(outData, UpdatePriority.Normal);
                    }
                }
            }
        }

        /// <summary>
        /// processOptions rebuilds the value from the same byte pair: 1 * 256 + 44 = 300.
        /// </summary>
        protected void setPowerOnDelay(int value)
        {
            _powerOnDelay = value;
            if (onDelayChange != null) onDelayChange();
        }
        #endregion

        /// <summary>
        /// Applies each option under networkLock with global linking blocked, and both are released
        /// in finally even on error. Channel options carry the channel index in byte 3; indices
        /// beyond the array are ignored. Device-wide values go through the set* methods, so nothing
        /// is sent back. Any exception is swallowed and ends processing of the rest of the list.
        /// The full list is then passed to the base after the lock is released.
        /// </summary>
        public override void processOptions(List<byte[]> options, bool meter)
        {
            try
            {
                networkLock.WaitOne();
                linkManager.blockGlobalLinking(true);

                foreach (byte[] option in options)
                {
                    switch (option[0])
                    {
                        case (byte)CalmeVanConstants.OPT_ATTENUATION:
                        case (byte)CalmeVanConstants.OPT_AMP_METER_ATTEN:
                        case (byte)CalmeVanConstants.OPT_MUTE:
                        case (byte)CalmeVanConstants.OPT_AMP_CHANNEL_PROTECT:
                            {
                                if (option.Length >= 4)
                                {
                                    // Hold off clearing the meters after a user change.
                                    _cntToClearMeters = 20;

                                    // The index comes from a byte, so it cannot be negative and
                                    // only the upper bound needs checking.
                                    if ((int)option[3] < _channels.Length)
                                        _channels[(int)option[3]].processOption(option);
                                }
                                break;
                            }

                        // Name and meter options are routed to the channel with no meter hold-off.
                        case (byte)CalmeVanConstants.OPT_CHANNEL_NAME:
                            {
                                if (option.Length >= 4 && (int)option[3] < _channels.Length)
                                    _channels[(int)option[3]].processOption(option);
                                break;
                            }
                        case (byte)CalmeVanConstants.OPT_AMP_METER_INPUT:
                        case (byte)CalmeVanConstants.OPT_AMP_METER_TEMP:
                        case (byte)CalmeVanConstants.OPT_AMP_METER_OUTPUT:
                        case (byte)CalmeVanConstants.OPT_AMP_METER_CURRENT:
                            {
                                if (option.Length >= 4 && (int)option[3] < _channels.Length)
                                    _channels[(int)option[3]].processOption(option);
                                break;
                            }

                        case (byte)CalmeVanConstants.OPT_AMP_MODE:
                            {
                                if (option.Length >= 4)
                                {
                                    // Byte 2 carries the model and byte 3 the mode. The Mode
                                    // setter raises onModeChange only when the value actually
                                    // changes.
                                    setModel(option[2]);
                                    Mode = option[3];
                                }
                                break;
                            }

                        case (byte)CalmeVanConstants.OPT_POWER_STATUS:
                            {
                                if (option.Length >= 3)
                                {
                                    // PowerStatus raises its event only on change.
                                    PowerStatus = (int)option[2];
                                }
                                break;
                            }
                        case (byte)CalmeVanConstants.OPT_FRONT_PANEL_CONTROL:
                            {
                                if (option.Length >= 3)
                                {
                                    byte value = option[2];
                                    // Any nonzero byte counts as enabled.
                                    setFPCtrl((int)value > 0);
                                }
                                break;
                            }
                        case (byte)CalmeVanConstants.OPT_REM_ATTEN_ENABLE:
                            {
                                if (option.Length >= 3)
                                {
                                    byte value = option[2];
                                    setRPCtrl((int)value > 0);
                                }
                                break;
                            }
                        case (byte)CalmeVanConstants.OPT_STANDBY: //PowerOn/Standby
                            {
                                if (option.Length >= 3)
                                {
                                    setStandby(option[2] > 0); //true is standby, false is on
                                    // The power-switch lock byte is optional; a three-byte message
                                    // leaves the lock unchanged.
                                    if (option.Length >= 4)
                                    {
                                        this.setPowerSwitchDisabled((option[3] > 0));
                                    }
                                }
                                break;
                            }
                        case (byte)CalmeVanConstants.OPT_START_DELAY:
                            {
                                if (option.Length >= 4)
                                {
                                    // Rebuilds the delay from the high byte and the low byte.
                                    setPowerOnDelay(option[2] * 256 + option[3]);
                                }
                                break;
                            }

                        //Bad messages begin here
                        case (byte)CalmeVanConstants.OPT_GAIN_LEVEL_BACKLIGHT:
                        // These codes are consumed with no effect here, like any code not listed,
                        // but the base still receives them afterwards.
                        case (byte)CalmeVanConstants.OPT_LED_BACKLIGHT_BRIGHTNESS:
                        case (byte)CalmeVanConstants.OPT_LED_GAIN_BRIGHTNESS:
                        case (byte)CalmeVanConstants.OPT_UNKNOWN_68:
                            {
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                linkManager.blockGlobalLinking(false);
                networkLock.ReleaseMutex();
            }
            base.processOptions(options, meter);
        }

        #region network and device functions

        /// <summary>
        /// Queues requests in order: mode first, then the base requests, then power status, then
        /// per-channel requests. Each request is the option code followed by 0x00. Per-channel
        /// requests are skipped when the device type is AMP_DSP.
        /// </summary>
        internal override void deviceGetAllOptions(List<byte[]> options)
        {
            options.Add(new byte[] {
                (byte)CalmeVanConstants.OPT_AMP_MODE, 0x00
			});

            base.deviceGetAllOptions(options);

            options.Add(new byte[] {
                (byte)CalmeVanConstants.OPT_POWER_STATUS, 0x00
			});

            // Loops to MAXCHANNELS, so the array must hold at least that many channels.
            for (int a = 0; a < MAXCHANNELS; a++)
            {
                if (_deviceType != (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP)
                {
                    _channels[a].deviceGetALLOptions(options);
                }
            }
        }

        /// <summary>
        /// Requests the device-wide user settings that processOptions knows how to apply, then adds
        /// the base's requests.
        /// </summary>
        internal override void deviceGetUserParamOptions(List<byte[]> options)
        {
            options.Add(new byte[] {
				(byte)CalmeVanConstants.OPT_FRONT_PANEL_CONTROL, 0x00
			});            
            options.Add(new byte[] {
				(byte)CalmeVanConstants.OPT_REM_ATTEN_ENABLE, 0x00
			});
            options.Add(new byte[] {
				(byte)CalmeVanConstants.OPT_STANDBY, 0x00
			});
            options.Add(new byte[] {
				(byte)CalmeVanConstants.OPT_START_DELAY, 0x00
			});

            base.deviceGetUserParamOptions(options);
        }

        /// <summary>
        /// Queries channels 0 and 1 directly, regardless of CHANNELS or MAXCHANNELS.
        /// </summary>
        internal override void deviceGetMeters(List<byte[]> options)
        {
            _channels[0].channelGetMeters(options);
            _channels[1].channelGetMeters(options);
        }

        /// <summary>
        /// The check short-circuits: channel 1 is not asked once channel 0 reports pending meters.
        /// </summary>
        internal override bool deviceHasMetersToGet()
        {
            return (_channels[0].hasMetersToGet() ||
                _channels[1].hasMetersToGet());
        }

        /// <summary>
        /// Clears the same two channels that deviceGetMeters polls.
        /// </summary>
        internal override void deviceClearMeters()
        {
            _channels[0].clearMeters();
            _channels[1].clearMeters();
        }
        #endregion


        /// <summary>
        /// Draws a fixed layout below the shared header: labels at x=16 with values at x=70 on the
        /// left, and labels at x=410 with values at x=570 on the right. Channel output settings
        /// start at y=270, and security and network details at y=430.
        /// </summary>
        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            PrintHeader(sender, ev, 0);
            Graphics g = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);

            g.DrawString("AMP SETTINGS", font, brush, 6, 170);
            g.DrawString("Name:", font, brush, 16, 190);
            g.DrawString("Model:", font, brush, 16, 210);
            g.DrawString("Mode:", font, brush, 16, 230);
            g.DrawString("Remote Atten Enabled:", font, brush, 410, 190);
            g.DrawString("Front Panel Atten Enabled", font, brush, 410, 210);
            g.DrawString("Power/ Standby", font, brush, 410, 230);

            g.DrawString(DeviceName, font, brush, 70f, 190);
            g.DrawString(Model.ToString(), font, brush, 70f, 210);
            // Mode 1 prints as bridged and 2 as parallel; every other value, including 0, prints
            // as stereo.
            switch (Mode)
            {
                case 1:
                    g.DrawString("Bridged Mono", font, brush, 70f, 230);//1
                    break;
                case 2:
                    g.DrawString("Parallel Mono", font, brush, 70f, 230);//2
                    break;
                default:
                    g.DrawString("Stereo", font, brush, 70f, 230);//0
                    break;
            }

            // Reads the fields directly, so the page shows local state, which may not yet have
            // been confirmed by the device.
            g.DrawString((this._rearPanlCtrl) ? "Yes" : "No", font, brush, 570f, 190);
            g.DrawString((this._frontPanlCtrl) ? "Yes" : "No", font, brush, 570f, 210);
            g.DrawString((this._standby) ? "Standby" : "Power On", font, brush, 570f, 230);

            //Print Output Settings
            _channels[0].Print(ev, 270, 6, linkManager, Bridged(0));

            //Print Second Channel
            if (!Bridged(1))
                _channels[1].Print(ev, 270, 400, linkManager, false);

            //Print Device Options, Security, Network
            //Begin with security
            PrintSecurity(ev, 6, 430);
            PrintNetwork(ev, 400, 430);

            // The brush and font created here are disposed; the Graphics belongs to the print
            // event and is left alone.
            brush.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Returns a fixed string, not the device or model name.
        /// </summary>
        public override string ToString()
        {
            return ("AmpDevice");
        }

        /// <summary>
        /// Chooses one of three icon indices by device type; any other type uses the plain
        /// amplifier index.
        /// </summary>
        private int IconIndexByProduct(int amp, int ampDSP, int ampCobraNet)
        {
            switch (DeviceType)
            {
                case (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP: return amp;
                case (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_DSP: return ampDSP;
                case (int)GalraZo.DalvitraConstants.DEVICE_TYPE.AMP_COBRANET: return ampCobraNet;
                default: return amp;
            }
        }

        /// <summary>
        /// Picks an icon from the connection status. When connected, a channel in protect overrides
        /// the normal icon; the loop uses Channel(), which returns null for indices at or beyond
        /// CHANNELS. For the misconfigured and unconfigured states, a PowerStatus of 2 switches to
        /// the protect icon. Offline and any unlisted status use the offline icon.
        /// </summary>
        public override int StatusNetworkTreeNodeIconIndex()
        {
            switch (deviceAccess.status)
            {
                //Online and communicating properly
                case (CalmeVanConstants.STATUSTYPES.CONNECTED):
                case (CalmeVanConstants.STATUSTYPES.CONNECTED_COBRANET):
                    for (int x = 0; x < MAXCHANNELS; x++)
                    {
                        if (Channel(x).Protect)
                            return IconIndexByProduct(9, 9, 9); //AMP_PROTECT_ICON
                    }
                    return IconIndexByProduct(1, 12, 12); //AMP_ICON
                //Ping failed
                case (CalmeVanConstants.STATUSTYPES.FAILED):
                    return IconIndexByProduct(8, 16, 16); //WARNING_ICON
                case (CalmeVanConstants.STATUSTYPES.MISCONFIGURED):
                    if (PowerStatus != 2)
                        return IconIndexByProduct(5, 13, 13); //AMP_MISCONFIG_ICON
                    return IconIndexByProduct(9, 9, 9); //AMP_PROTECT_ICON                    
                case (CalmeVanConstants.STATUSTYPES.UNCONFIGURED):
                    if (PowerStatus != 2)
                        return IconIndexByProduct(6, 14, 14); //AMP_UNCONFIG_ICON
                    return IconIndexByProduct(9, 9, 9); //AMP_PROTECT_ICON                    
                case (CalmeVanConstants.STATUSTYPES.OFFLINE):
                default:
                    return IconIndexByProduct(7, 15, 15); //AMP_OFFLINE_ICON

            }
        }
    }
}
