/*
 * A canvas tile that wraps one vertical fader and binds it both ways to a single level on a
 * device: amplifier channel attenuation or offset attenuation, a VCA level, or a DSP gain
 * function. Assigning FaderControlInfo drops the old device subscription. Once the window handle
 * exists, initDisplay sets the fader's range and ticks for the type, finds the device object,
 * subscribes to its change event and pulls in the current value. Device events are moved onto the
 * UI thread and set the fader. ValueChanged writes back only when the converted value differs, so
 * a device-driven update does not echo back. The tile also saves and loads itself as XML and
 * offers Copy, Paste and Delete on a right-click menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

using CalmeVan;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace BelvoTor
{
    public class faderCanvasItem : CanvasItem
    {
        /// <summary>
        /// Sends the fader's events to this item's handlers. The starting 32x190 size is replaced
        /// when initDisplay picks a layout for the fader type.
        /// </summary>
        public faderCanvasItem()
        {
            InitializeComponent();
            BackColor = Color.White;
            avFader1.BackColor = Color.White;
            avFader1.DoubleClick += new EventHandler(avFader1_DoubleClick);
            avFader1.ValueChanged += new System.EventHandler(avFader1_ValueChanged);
            avFader1.KeyDown += new KeyEventHandler(avFader1_KeyDown);
            avFader1.MouseDown += new MouseEventHandler(avFader1_MouseDown);
            avFader1.MouseUp += new MouseEventHandler(avFader1_MouseUp);
            Size = new Size(32, 190);
            // Undocks the fader and insets it 3 pixels each side: the frame left around it is
            // where the tile is dragged, a drag on the fader only sets its value.
            avFader1.Dock = DockStyle.None;
            // The bounds are computed from the current 32x190 size, giving 26x184. The four-way
            // anchor keeps the 3-pixel margin when initDisplay later resizes the tile, for example
            // to 38x286.
            avFader1.Bounds = new Rectangle(3, 3, Width - 6, Height - 6);
            avFader1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            avFader1.ShowBorder = true;
            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "PSSNEHelp.chm";
            hp.SetHelpKeyword(this, "Canvas Fader");
            hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            hp.SetShowHelp(this, true);
            // This runs after InitializeComponent, so the loop reaches the fader. F1 then does the
            // same keyword-index lookup whether the frame or the fader has focus.
            for (int x = 0; x < Controls.Count; x++)
            {
                hp.SetHelpKeyword(Controls[x], "Canvas Fader");
                hp.SetHelpNavigator(Controls[x],
                    System.Windows.Forms.HelpNavigator.KeywordIndex);
                hp.SetShowHelp(Controls[x], true);
            }
        }
        /// <summary>
        /// Forwards fader clicks and keys so the canvas sees them as this item's own (selection,
        /// context menu); its moves are not forwarded, so dragging the knob never moves the tile.
        /// </summary>
        void avFader1_MouseUp(object sender, MouseEventArgs e)
        {
           OnMouseUp(e);
        }

        void avFader1_MouseDown(object sender, MouseEventArgs e)
        {
              OnMouseDown(e);
        }

        void avFader1_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// Converts the fader position into the device's units for the bound type and writes it
        /// only if it differs from what the device already holds. That comparison stops a feedback
        /// loop: when a device event moves the fader, the converted value matches and nothing is
        /// written back. Nothing happens until FaderControlInfo has been set.
        /// </summary>
        void avFader1_ValueChanged(object sender, EventArgs e)
        {
            if (_cfc == null) return;
            switch (_cfc.FaderType)
            {
                case canvasFaderControl.canvasFaderType.AMP_ATTEN:
                    if (_ampChan != null)
                    {
                        if (_ampChan.Atten != ((-avFader1.Value) + 41))
                        {
                            // Attenuation is 41 minus the fader value: fader 41 gives 0, fader 1
                            // gives 40, and fader 0 gives 41. That is past the 0–40 range, so 255
                            // is written instead. chan_onAttenChange maps anything over 40 back to
                            // fader 0.
                            int i = ((-avFader1.Value) + 41);
                            if (i <= 40)
                                _ampChan.Atten = ((-avFader1.Value) + 41);
                            else
                                _ampChan.Atten = 255;
                        }
                    }
                    break;
                case canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN:
                    if (_ampChan != null)
                    {
                        if (_ampChan.offsetAtten != ((-avFader1.Value) + 41))
                        {
                            // Same mapping as the AMP_ATTEN case, applied to offsetAtten. Its
                            // counterpart is chan_onOffsetAttenChange.
                            int i = ((-avFader1.Value) + 41);
                            if (i <= 40)
                                _ampChan.offsetAtten = ((-avFader1.Value) + 41);
                            else
                                _ampChan.offsetAtten = 255;
                        }
                    }
                    break;
                case canvasFaderControl.canvasFaderType.VCA_ATTEN:
                    if (_vcas != null)
                    {
                        // The level is (value − 101) / 2, so fader 101 gives 0, 125 gives 12 and 1
                        // gives −50. Worked case: a device level of −3.25 shows as (int)(−6.5) +
                        // 101 = 95. The check here then sees 95 equal to the fader, so the
                        // fractional device level is left alone rather than rounded to the fader's
                        // half-step.
                        if (((int)(_vcas.getLevel(_cfc.Channel) * 2.0f)) + 101 != avFader1.Value)
                        {
                            _vcas.setLevel(_cfc.Channel, ((avFader1.Value) - 101.0f) / 2.0f, false);
                        }
                    }
                    break;
                case canvasFaderControl.canvasFaderType.DSP_GAIN:
                    if (_gain != null)
                    {
                        // Same scale and echo check as the VCA case, applied to the gain
                        // function's gain property.
                        if ((int)(_gain.gain * 2.0f) + 101 != avFader1.Value)
                        {
                            _gain.gain = ((avFader1.Value) - 101.0f) / 2.0f;
                        }
                    }
                    break;
            }

        }

        void avFader1_DoubleClick(object sender, EventArgs e)
        {

            OnDoubleClick(e);
        }

        /// <summary>
        /// initDisplay needs a handle. A FaderControlInfo assigned before the control is created
        /// gets bound here instead.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }
        /// <summary>
        /// Describes what the fader controls. The three fields below hold the device object looked
        /// up for that type; initDisplay fills in the one that matches the type.
        /// </summary>
        CalmeVan.CanvasControls.canvasFaderControl _cfc = null;
        CalmeVan.Dalvitra_Devices.Amp.AmpChannel _ampChan = null;
        vcaLevels _vcas = null;
        gainFunc _gain = null;
        public CalmeVan.CanvasControls.canvasFaderControl FaderControlInfo
        {
            get
            {
                return _cfc;
            }
            set
            {
                // Unsubscribes according to the old FaderType, so this has to run before _cfc is
                // replaced. Otherwise the old device object would keep calling this item's
                // handlers.
                if (_cfc != null)
                {
                    switch (_cfc.FaderType)
                    {
                        case canvasFaderControl.canvasFaderType.AMP_ATTEN:
                        case canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN:
                            if (_ampChan != null)
                            {
                                switch (_cfc.FaderType)
                                {
                                    case canvasFaderControl.canvasFaderType.AMP_ATTEN:
                                        _ampChan.onAttenChange -= chan_onAttenChange;
                                        break;
                                    case canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN:
                                        _ampChan.onOffsetAttenChange -= chan_onOffsetAttenChange;
                                        break;
                                }
                            }
                            _ampChan = null;
                            break;
                        case CalmeVan.CanvasControls.canvasFaderControl.canvasFaderType.VCA_ATTEN:
                            if (_vcas != null)
                            {
                                _vcas.levelChange -= _vcas_levelChange;
                            }
                            break;
                        case canvasFaderControl.canvasFaderType.DSP_GAIN:
                        case canvasFaderControl.canvasFaderType.DSP_WR5_GAIN:
                            if (_gain != null)
                            {
                                _gain.gainChange -= _gain_gainChange;
                            }
                            break;
                    }
                }
                // Assigning null leaves the fader at its last position with no device binding.
                _cfc = value;
                if (_cfc != null)
                {
                    initDisplay();
                }
            }
        }

        /// <summary>
        /// Returns without doing anything when there is no handle, the control is being disposed,
        /// or there is no control info or device. OnHandleCreated calls it again later. When called
        /// from another thread, it reposts itself to the UI thread.
        /// </summary>
        private void initDisplay()
        {
            if (!IsHandleCreated ||
                IsDisposed ||
                Disposing ||
                _cfc == null) return;
            if (_cfc.Device == null) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(initDisplay));
                return;
            }
            switch (_cfc.FaderType)
            {
                case canvasFaderControl.canvasFaderType.AMP_ATTEN:
                case canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN:
                    // The range is 0–41, and ZeroValue is 41, the fader position for attenuation
                    // 0.
                    avFader1.Maximum = 41;
                    avFader1.Minimum = 0;
                    avFader1.ZeroValue = 41;
                    Size = new Size(32, 190);
                    avFader1.LargeTickMarks = new int[] { 31, 41, 1, 21, 11 };
                    avFader1.SmallTickMarks = new int[] { 3, 5, 7, 9, 13, 15, 17, 19, 23, 25, 27, 29, 33, 35, 37, 39 };
                    // For these types the device is cast to AmpDevice. If Channel returns null,
                    // the fader stays unbound.
                    _ampChan = ((CalmeVan.Dalvitra_Devices.AmpDevice)_cfc.Device).Channel(_cfc.Channel);
                    if (_ampChan != null)
                    {
                        switch (_cfc.FaderType)
                        {
                            case canvasFaderControl.canvasFaderType.AMP_ATTEN:
                                _ampChan.onAttenChange += new CalmeVan.Delegates.delegateUIEvent(chan_onAttenChange);
                                // Calling the handler directly, right after subscribing, loads the
                                // current attenuation onto the fader.
                                chan_onAttenChange();
                                break;
                            case canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN:
                                _ampChan.onOffsetAttenChange += new CalmeVan.Delegates.delegateUIEvent(chan_onOffsetAttenChange);
                                chan_onOffsetAttenChange();
                                break;
                        }
                    }
                    break;
                case canvasFaderControl.canvasFaderType.VCA_ATTEN:
                    avFader1.Minimum = 0;
                    avFader1.Maximum = 125;
                    avFader1.ZeroValue = 101;
                    avFader1.LargeTickMarks = new int[] { 125, 101, 1 };
                    avFader1.SmallTickMarks = new int[] { 11, 21, 31, 41, 51, 61, 71, 81, 91, 111 };
                    Size = new Size(32, 190);
                    // Picks the VCA source by device: a powered amp by type code, a multi-amp by
                    // class, and NE4 or NE8 by type code. Any other device leaves _vcas null and
                    // the fader unbound.
                    _vcas = null;
                    if ((CalmeVan.CalmeVanConstants.DEVICETYPES)_cfc.Device.DeviceType == CalmeVan.CalmeVanConstants.DEVICETYPES.POWERED_AMP)
                    {
                        _vcas = ((CalmeVan.Dalvitra_Devices.AmpDSPDevice)_cfc.Device).VCAS;
                    }
                    else
                        if (_cfc.Device is CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)
                    {
                        _vcas = ((CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice)_cfc.Device).VCAS;
                    }
                    else
                        if ((CalmeVan.CalmeVanConstants.DEVICETYPES)_cfc.Device.DeviceType == CalmeVan.CalmeVanConstants.DEVICETYPES.NE4 ||
                            (CalmeVan.CalmeVanConstants.DEVICETYPES)_cfc.Device.DeviceType == CalmeVan.CalmeVanConstants.DEVICETYPES.NE8)
                    {
                        _vcas = ((CalmeVan.Dalvitra_Devices.NERackmount.NERackmountDevice)_cfc.Device).VCAS;
                    }


                    if (_vcas != null)
                    {
                        _vcas.levelChange += new CalmeVan.Delegates.delegateChanUIEvent(_vcas_levelChange);
                        // The 0 argument plays no part in the lookup, because the handler reads
                        // _cfc.Channel. This call just pulls in the current level.
                        _vcas_levelChange(0);
                    }
                    break;
                case canvasFaderControl.canvasFaderType.DSP_GAIN:
                    avFader1.Maximum = 125;
                    avFader1.Minimum = 0;
                    avFader1.ZeroValue = 101;
                    Size = new Size(38, 286);
                    avFader1.LargeTickMarks = new int[] { 101, 125, 1 };
                    avFader1.SmallTickMarks = new int[] { 21, 41, 61, 81, 121, 11, 31, 51, 71, 91, 111 };
                    // Channels below outputChannelNumberOffset are inputs. Higher ones are passed
                    // to getDSPFromOutChan after the offset is subtracted; for example, with an
                    // offset of 8, channel 10 is looked up as output 2. Both branches then
                    // translate the original host channel number to find the GAIN function. A null
                    // result leaves the fader unbound.
                    if (_cfc.Channel < _cfc.Device.outputChannelNumberOffset())
                    {
                        CalmeVan.Dalvitra_Devices.DalvitraDSP ad = _cfc.Device.getDSPFromInChan(_cfc.Channel);
                        _gain = (CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)ad.getFunction(ad.translateHostChannelNumber(_cfc.Channel),
                            CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
                    }
                    else
                    {
                        CalmeVan.Dalvitra_Devices.DalvitraDSP ad = _cfc.Device.getDSPFromOutChan(_cfc.Channel - _cfc.Device.outputChannelNumberOffset());
                        _gain = (CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)ad.getFunction(ad.translateHostChannelNumber(_cfc.Channel),
                            CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);

                    }
                    if (_gain != null)
                    {
                        _gain.gainChange += new CalmeVan.Delegates.delegateUIEvent(_gain_gainChange);
                        _gain_gainChange();
                    }
                    break;
                // Uses the same layout, gain lookup and subscription as DSP_GAIN.
                case canvasFaderControl.canvasFaderType.DSP_WR5_GAIN:
                    avFader1.Maximum = 125;
                    avFader1.Minimum = 0;
                    avFader1.ZeroValue = 101;
                    Size = new Size(38, 286);
                    avFader1.LargeTickMarks = new int[] { 101, 125, 1 };
                    avFader1.SmallTickMarks = new int[] { 21, 41, 61, 81, 121, 11, 31, 51, 71, 91, 111 };
                    if (_cfc.Channel < _cfc.Device.outputChannelNumberOffset())
                    {
                        CalmeVan.Dalvitra_Devices.DalvitraDSP ad = _cfc.Device.getDSPFromInChan(_cfc.Channel);
                        _gain = (CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)ad.getFunction(ad.translateHostChannelNumber(_cfc.Channel),
                            CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
                    }
                    else
                    {
                        CalmeVan.Dalvitra_Devices.DalvitraDSP ad = _cfc.Device.getDSPFromOutChan(_cfc.Channel - _cfc.Device.outputChannelNumberOffset());
                        _gain = (CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)ad.getFunction(ad.translateHostChannelNumber(_cfc.Channel),
                            CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);

                    }
                    if (_gain != null)
                    {
                        _gain.gainChange += new CalmeVan.Delegates.delegateUIEvent(_gain_gainChange);
                        _gain_gainChange();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Responds to both DSP gain types. Gains below −50 pin the fader to its minimum because
        /// the formula would go below 0; for example, −60 gives −120 + 101 = −19.
        /// </summary>
        void _gain_gainChange()
        {
            if (_cfc == null ||
                !IsHandleCreated ||
                IsDisposed ||
                _gain == null) return;
            if (_cfc.FaderType == canvasFaderControl.canvasFaderType.DSP_GAIN ||
                _cfc.FaderType == canvasFaderControl.canvasFaderType.DSP_WR5_GAIN)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_gain_gainChange));
                    return;
                }
                if (_gain.gain >= -50.0)
                    avFader1.Value = ((int)(_gain.gain * 2.0f)) + 101;
                else
                    avFader1.Value = avFader1.Minimum;
            }
        }
        /// <summary>
        /// The chan argument is used only when reposting to the UI thread. A change on any channel
        /// makes this handler re-read the level of _cfc.Channel.
        /// </summary>
        void _vcas_levelChange(int chan)
        {
            if (_cfc == null ||
     !IsHandleCreated ||
     IsDisposed ||
     _vcas == null) return;
            if (_cfc.FaderType != canvasFaderControl.canvasFaderType.VCA_ATTEN) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateChanUIEvent(_vcas_levelChange), new object[] { chan });
                return;
            }
            // A level of −50 maps to fader 1. Anything lower drops to Minimum, which is 0 here.
            if (_vcas.getLevel(_cfc.Channel) >= -50.0)
                avFader1.Value = ((int)(_vcas.getLevel(_cfc.Channel) * 2.0f)) + 101;
            else
                avFader1.Value = avFader1.Minimum;
        }

        /// <summary>
        /// Inverse of the write in avFader1_ValueChanged. An offsetAtten of 0 shows as fader 41, 40
        /// shows as 1, and anything over 40, including the 255 written for fader 0, shows as fader
        /// 0.
        /// </summary>
        private void chan_onOffsetAttenChange()
        {
            if (_cfc == null ||
         !IsHandleCreated ||
         IsDisposed ||
         Disposing ||
         _ampChan == null) return;
            if (_cfc.FaderType != canvasFaderControl.canvasFaderType.AMP_OFFSET_ATTEN) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(chan_onOffsetAttenChange));
                return;
            }
            if (_ampChan.offsetAtten <= 40)
                avFader1.Value = (41 - _ampChan.offsetAtten);
            else
                avFader1.Value = 0;
        }
        /// <summary>
        /// Same inverse mapping as chan_onOffsetAttenChange, applied to Atten for the AMP_ATTEN
        /// type.
        /// </summary>
        private void chan_onAttenChange()
        {
            if (_cfc == null ||
     !IsHandleCreated ||
     IsDisposed ||
     Disposing ||
     _ampChan == null) return;
            if (_cfc.FaderType != canvasFaderControl.canvasFaderType.AMP_ATTEN) return;
            if (InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(chan_onAttenChange));
                return;
            }
            if (_ampChan.Atten <= 40)
                avFader1.Value = (41 - _ampChan.Atten);
            else
                avFader1.Value = 0;
        }

        /// <summary>
        /// The same text is stored as ClipboardString2 on copy and checked before Paste is offered.
        /// </summary>
        public override string CanvasItemName
        {
            get
            {
                return "Fader";
            }
        }

        /// <summary>
        /// Copies the selection state onto the fader's Selected property before the base handling
        /// runs.
        /// </summary>
        public override void select(bool m)
        {    
            avFader1.Selected = m;
            base.select(m);
        }

        internal Form propertiesWindow { get; set; }
        /// <summary>
        /// Writes one FaderCanvasItem element. X and Y are written only when not copying, so copied
        /// output carries no position. Also writes Channel, the FaderType enum name, and a Dev
        /// child holding the integer device type and MAC text when a device is bound.
        /// LoadConfigFromXml reads back exactly these names.
        /// </summary>
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {

            xmlOut.WriteStartElement("FaderCanvasItem");
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }
            if (_cfc != null)
            {
                xmlOut.WriteAttributeString("Channel", _cfc.Channel.ToString());
                xmlOut.WriteAttributeString("FaderType", _cfc.FaderType.ToString());
                if (_cfc.Device != null)
                {
                    xmlOut.WriteStartElement("Dev");
                    xmlOut.WriteAttributeString("DeviceType",((int) _cfc.Device.DeviceType).ToString());
                    xmlOut.WriteAttributeString("Mac", _cfc.Device.MacAddress_ToString);
                    xmlOut.WriteEndElement();
                }
            } 
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // Steps forward one node if the reader is not yet on the element, such as at the start
            // of a stream.
            if (xmlIn.Name != "FaderCanvasItem") xmlIn.Read();

            if (xmlIn.Name == "FaderCanvasItem")
            {
                // XNode.ReadFrom consumes the whole element, including its Dev child, and leaves
                // the reader after it.
                if (XNode.ReadFrom(xmlIn) is XElement el)
                {
                    this.SetLocationFromXElement(el);
                    int? chan = (int?)el.Attribute("Channel");
                    CalmeVan.CanvasControls.canvasFaderControl.canvasFaderType ch;
                    // A binding is made only when Channel is present, FaderType parses as an enum
                    // name, Dev exists, and it resolves to a device. Otherwise the existing
                    // control info is left unchanged.
                    if (chan != null && Enum.TryParse<CalmeVan.CanvasControls.canvasFaderControl.canvasFaderType>((string)el.Attribute("FaderType"), out ch))
                    {
                        XElement devel = el.Element("Dev");
                        if (devel != null)
                        {
                            DalvitraDevice d = GetDeviceFromXElement(devel);
                            if (d != null)
                            {
                                // Going through the property unsubscribes any earlier binding and
                                // rebinds at once if the handle already exists.
                                FaderControlInfo = new canvasFaderControl(d, ((int)chan), ch);
                                _findOnlineDev();
                            }
                        }
                    }              
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Designer-style setup. The fill docking, 98x150 size and empty tick arrays are all
        /// replaced by the constructor and initDisplay.
        /// </summary>
        private void InitializeComponent()
        {
            avFader1 = new AVFader();
            SuspendLayout();
            // avFader1
            avFader1.Dock = DockStyle.Fill;
            avFader1.faderLeftOffset = 0;
            avFader1.GrayOnDisable = false;
            avFader1.LargeTickMarks = new int[10];
            avFader1.Location = new Point(0, 0);
            avFader1.Name = "avFader1";
            avFader1.offsetColor = Color.Green;
            avFader1.offsetVisible = false;
            avFader1.offsetValue = 0;
            avFader1.ShowBorder = false;
            avFader1.Size = new Size(98, 150);
            avFader1.SmallTickMarks = new int[10];
            avFader1.TabIndex = 0;
            avFader1.TickColor = Color.Black;
            avFader1.Value = 0;
            Controls.Add(avFader1);
            Name = "faderCanvasItem";
            Size = new Size(98, 150);
            ResumeLayout(false);

        }
        AVFader avFader1;

        /// <summary>
        /// Paints the frame the tile is dragged by.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the 3-pixel margin shows this gray, because the fader covers the rest of the
            // tile.
            e.Graphics.Clear(Color.DarkGray);
            base.OnPaint(e);
        }
        /// <summary>
        /// A right click builds a new menu each time. Paste appears only when the shared clipboard
        /// carries both tags that _onCopyClick sets, so content copied from other item kinds is not
        /// offered here. base.OnMouseDown still runs for every button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip cs = new ContextMenuStrip();
                // Properties goes through the same OnDoubleClick path that a double-click on the
                // fader raises.
                cs.Items.Add(new ToolStripMenuItem("Properties", null, new EventHandler(_onControlSurfaceClick)));
                cs.Items.Add(new ToolStripSeparator());
                cs.Items.Add(new ToolStripMenuItem("Copy", null, new EventHandler(_onCopyClick)));
                if (PrineLix.clipboard.SoftwareClipboard.ClipboardString == "Canvas Item" &&
                    PrineLix.clipboard.SoftwareClipboard.ClipboardString2 == "Fader")
                {
                    cs.Items.Add(new ToolStripMenuItem("Paste", null, new EventHandler(_onPasteClick)));
                }
                cs.Items.Add(new ToolStripSeparator());
                cs.Items.Add(new ToolStripMenuItem("Delete", null, new EventHandler(_onDeleteClick)));
                cs.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }

        private void _onDeleteClick(object sender, EventArgs e)
        {
            if (Parent != null)
            {
                // The tile is removed from its parent before disposal. Disposing a Windows Forms
                // control also disposes its child fader.
                Parent.Controls.Remove(this);
            }
            Dispose();
        }
        /// <summary>
        /// Does nothing for an unbound tile. The stream is written and both tags are set inside the
        /// same lock, so a paste check under the lock sees them together.
        /// </summary>
        protected override void _onCopyClick(object sender, EventArgs e)
        {
            if (_cfc != null &&
                PrineLix.clipboard.SoftwareClipboard != null)
            {
                PrineLix.clipboard.SoftwareClipboard.acquireLock();
                CopyToStream(PrineLix.clipboard.SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
                PrineLix.clipboard.SoftwareClipboard.ClipboardString = "Canvas Item";
                PrineLix.clipboard.SoftwareClipboard.ClipboardString2 = "Fader";
                PrineLix.clipboard.SoftwareClipboard.releaseLock();
            }
        }
        /// <summary>
        /// Only a tile that is already bound accepts a paste. The finally block releases the
        /// clipboard lock even if loading throws.
        /// </summary>
        protected override void _onPasteClick(object sender, EventArgs e)
        {
            if (_cfc != null &&
                PrineLix.clipboard.SoftwareClipboard != null)
            {
                PrineLix.clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    LoadConfigFromStream(PrineLix.clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    PrineLix.clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        /// <summary>
        /// Keeps the fader's background matching the tile whenever the tile's color is set.
        /// </summary>
        public override Color BackColor {
            get
            {
               return base.BackColor;                   
            }
            set
            {
                base.BackColor = value;
                avFader1.BackColor = value;
            }
        }
    }
}
