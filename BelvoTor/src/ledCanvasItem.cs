/*
 * Shows one channel's signal level on a small three-state LED placed on the canvas. Assigning
 * MeterControlInfo unhooks the events of any previous channel. Once the window handle exists,
 * initDisplay resolves the device channel for the meter type and subscribes to its level events;
 * OnHandleCreated repeats that step, so binding works whether the handle or the binding comes
 * first. Each level handler moves onto the UI thread and sets the LED's Active state to 0, 1 or 2.
 * The binding is written to and read from a LedCanvasItem XML element, which also carries copy and
 * paste through the shared software clipboard.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using PrineLix;
using PrineLix.DisplayControls;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Amp;
using CalmeVan.CanvasControls;
using CalmeVan.Delegates;

namespace BelvoTor
{


    /// <summary>
    /// Canvas item wrapping a TriColorLed that fills its 15 by 15 client area; input that lands on
    /// the LED is raised again as this item's own events.
    /// </summary>
    public class ledCanvasItem : CanvasItem
    {

        /// <summary>
        /// Current binding of device, channel and meter type; while it is null no channel is
        /// resolved and the LED keeps its state.
        /// </summary>
        private canvasLedControl _clc;

        public Form propertiesWindow { get; set; }

        private readonly TriColorLed _led = new TriColorLed();

        /// <summary>
        /// Set only for the two AMP meter types, and cleared by the MeterControlInfo setter before
        /// it rebinds.
        /// </summary>
        private AmpChannel _ampChan;//Meter Control is connected to an Amp Output
        /// <summary>
        /// Set only for INPUT_METER and OUTPUT_METER, from the device's Inputs or Outputs list.
        /// </summary>
        private DalvitraChannel _chan;//Meter Control is connected to an Input or an Output

        /// <summary>
        /// Places the item at (x, y) in its parent's client coordinates and wires the LED's mouse,
        /// key and double-click events to the forwarding handlers below.
        /// </summary>
        public ledCanvasItem(int x, int y)
        {
            Location = new System.Drawing.Point(x, y);

            Size = new System.Drawing.Size(15, 15);

            _led.Location = new System.Drawing.Point(0, 0);

            _led.Dock = DockStyle.Fill;

            _led.BackColor = System.Drawing.Color.Transparent;

            _led.MouseUp += _led_MouseUp;
            _led.MouseDown += _led_MouseDown;
            _led.MouseMove += _led_MouseMove;
            _led.DoubleClick += _led_DoubleClick;
            _led.KeyDown += _led_KeyDown;

            _led.ColorOff = System.Drawing.Color.Gray;
            _led.ColorOn = System.Drawing.Color.LimeGreen;
            _led.ColorOn1 = System.Drawing.Color.Red;


            Controls.Add(_led);

            HelpProvider _canvasHelpProvider = new HelpProvider
            {
                HelpNamespace = "PSSNEHelp.chm"
            };

            _canvasHelpProvider.SetHelpKeyword(this, "Canvas Led");
            _canvasHelpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            _canvasHelpProvider.SetShowHelp(this, true);

            // Runs after Controls.Add, so the LED also opens the "Canvas Led" help topic on F1
            // when it has focus.
            for (var c = 0; c < Controls.Count; c++)
            {
                _canvasHelpProvider.SetHelpKeyword(Controls[c], "Canvas Led");
                _canvasHelpProvider.SetHelpNavigator(Controls[c], HelpNavigator.KeywordIndex);
                _canvasHelpProvider.SetShowHelp(Controls[c], true);
            }
        }

        /// <summary>
        /// Each of these handlers raises the LED's event again through this control's On... method.
        /// Handlers attached to the canvas item, and overrides such as OnMouseDown, then see input
        /// that lands on the LED.
        /// </summary>
        private void _led_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void _led_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void _led_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void _led_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void _led_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        #region Event Handling
        /// <summary>
        /// The binding may have been set before the handle existed, when initDisplay returned
        /// early; calling it here completes the subscription.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        public canvasLedControl MeterControlInfo
        {
            get { return this._clc; }
            // Unsubscribes from the channel that the old binding hooked before replacing it, so a
            // rebound LED is not driven by two channels.
            set
            {// need to unregister from current salc if exist
                if (_clc != null)
                {
                    switch (_clc.MeterType)
                    {
                        case canvasLedControl.canvasLedType.AMP_INPUT_METER:
                        case canvasLedControl.canvasLedType.AMP_OUTPUT_METER:
                            // _ampChan is null if initDisplay never ran for this binding or the
                            // amp returned no channel at that index; the unhook is skipped then.
                            if (_ampChan != null)
                            {
                                switch (_clc.MeterType)
                                {
                                    case canvasLedControl.canvasLedType.AMP_INPUT_METER:
                                        _ampChan.onInputLevChange -= this._ampChan_onInputLevChange;
                                        break;
                                    case canvasLedControl.canvasLedType.AMP_OUTPUT_METER:
                                        _ampChan.onOutputLevChange -= this._ampChan_onOutputLevChange;
                                        break;
                                }
                            }
                            _ampChan = null;
                            break;
                    }

                    if (_chan != null)
                    {
                        _chan.onLevChange -= this._chan_onLevChange;
                    }
                }// done unregistring

                this._clc = value;

                // Assigning null leaves the LED unbound. Otherwise initDisplay subscribes now, or
                // later from OnHandleCreated if no handle exists yet.
                if (_clc != null)
                {// MeterControlSelect is not null and hook into events now
                    initDisplay();
                }


            }
        }//end MeterControlInfo Property


        /// <summary>
        /// Maps amp output dB to three states: 0 dB or more gives 2, above -40 gives 1, and
        /// anything else gives 0. For example, -12 dB gives 1, and exactly -40 dB gives 0.
        /// </summary>
        private void _ampChan_onOutputLevChange()
        {
            // Events can arrive after unbinding or disposal, and BeginInvoke needs a handle, so
            // these cases are dropped.
            if ((_clc == null) || (_ampChan == null) || (!IsHandleCreated) || IsDisposed)
                return;
            if (_clc.MeterType != canvasLedControl.canvasLedType.AMP_OUTPUT_METER) return;

            // Level events can come from a non-UI thread. The handler queues itself again on the
            // UI thread and runs the guards again there.
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_ampChan_onOutputLevChange));
                return;
            }
            if (_ampChan.OuputLeveldB >= 0)
            {
                _led.Active = 2;
            }
            else if (_ampChan.OuputLeveldB > -40)
            {
                _led.Active = 1;
            }
            else
            {
                _led.Active = 0;
            }

        }

        /// <summary>
        /// Amp input uses a different scale: the clip flag gives 2, a level above -20 dBu gives 1,
        /// and anything else gives 0. For example, -8 dBu without clip gives 1.
        /// </summary>
        private void _ampChan_onInputLevChange()
        {
            if ((_clc == null) || (_ampChan == null) || (!IsHandleCreated) || IsDisposed)
                return;
            if (_clc.MeterType != canvasLedControl.canvasLedType.AMP_INPUT_METER) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_ampChan_onInputLevChange));
                return;
            }

            // Clip is read through the DalvitraChannel type of the amp channel.
            if (((DalvitraChannel)_ampChan).Clip)
            {// CLip
                _led.Active = 2;
            }
            else if (_ampChan.InputLeveldBu > -20)
            {//Threshold
                _led.Active = 1;
            }
            else
            {// ok
                _led.Active = 0;
            }//End if high, medium, low
        }


        /// <summary>
        /// Shared by INPUT_METER and OUTPUT_METER: clip gives 2, a Level above -20 gives 1, and
        /// anything else gives 0. For example, a Level of -25 gives 0.
        /// </summary>
        private void _chan_onLevChange()
        {
            if ((_clc == null) || (_chan == null) || (!IsHandleCreated) || IsDisposed)
                return;
            if ((_clc.MeterType != canvasLedControl.canvasLedType.INPUT_METER) && (_clc.MeterType != canvasLedControl.canvasLedType.OUTPUT_METER)) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_chan_onLevChange));
                return;
            }

            if (_chan.Clip)
            {// CLip
                _led.Active = 2;
            }
            else if (_chan.Level > -20)
            {//Threshold
                _led.Active = 1;
            }
            else
            {// ok
                _led.Active = 0;
            }//End if high, medium, low

        }
        #endregion

        /// <summary>
        /// Resolves the bound channel and subscribes to its level event. It does nothing until the
        /// handle exists, a binding is set and that binding names a device.
        /// </summary>
        private void initDisplay()
        {
            if (!IsHandleCreated || IsDisposed || Disposing || _clc == null)
                return;
            if (_clc.Device == null) return;

            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(initDisplay));
                return;
            }

            // Amp meters cast the device to AmpDevice and take one amp channel. Input and output
            // meters use the device's Inputs or Outputs list at the same channel index.
            switch (_clc.MeterType)
            {
                case canvasLedControl.canvasLedType.AMP_INPUT_METER:
                case canvasLedControl.canvasLedType.AMP_OUTPUT_METER:
                    _ampChan = ((AmpDevice)_clc.Device).Channel(_clc.Channel);
                    if (_ampChan != null)
                    {
                        switch (_clc.MeterType)
                        {
                            case canvasLedControl.canvasLedType.AMP_INPUT_METER:
                                _ampChan.onInputLevChange += this._ampChan_onInputLevChange;
                                // Calling the handler right away shows the current amp level
                                // without waiting for the next change event.
                                _ampChan_onInputLevChange();
                                break;
                            case canvasLedControl.canvasLedType.AMP_OUTPUT_METER:
                                _ampChan.onOutputLevChange += this._ampChan_onOutputLevChange;
                                _ampChan_onOutputLevChange();
                                break;
                        }
                    }//Amp is hooked up

                    break;

                case canvasLedControl.canvasLedType.INPUT_METER:
                    // The LED keeps its current state until this channel raises onLevChange for
                    // the first time.
                    _chan = _clc.Device.Inputs(_clc.Channel);
                    _chan.onLevChange += this._chan_onLevChange;
                    break;

                case canvasLedControl.canvasLedType.OUTPUT_METER:
                    _chan = _clc.Device.Outputs(_clc.Channel);
                    _chan.onLevChange += this._chan_onLevChange;
                    break;
            } //End Meter Status switch


        }


        #region CanvasItem Methods
        public override string CanvasItemName => "Led";

        /// <summary>
        /// Mirrors the canvas selection state onto the LED before passing it on to the base class.
        /// </summary>
        public override void select(bool m)
        {
            _led.selected = m;
            base.select(m);
        }


        /// <summary>
        /// Writes a LedCanvasItem element with X and Y, Channel, MeterType as its enum name, and a
        /// Dev child carrying the device type and MAC string. An unbound item writes only its
        /// position.
        /// </summary>
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            xmlOut.WriteStartElement("LedCanvasItem");
            // Copies leave out the position, so the copied XML carries no X or Y.
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }
            if (_clc != null)
            {
                xmlOut.WriteAttributeString("Channel", _clc.Channel.ToString());
                xmlOut.WriteAttributeString("MeterType", _clc.MeterType.ToString());
                if (_clc.Device != null)
                {
                    xmlOut.WriteStartElement("Dev");
                    xmlOut.WriteAttributeString("DeviceType", _clc.Device.DeviceType.ToString());
                    xmlOut.WriteAttributeString("Mac", _clc.Device.MacAddress_ToString);
                    xmlOut.WriteEndElement(); //Dev
                }
            }
            xmlOut.WriteEndElement(); //LedCanvasItem
        }

        /// <summary>
        /// Reads one LedCanvasItem element and sets the location from it first. The binding is
        /// rebuilt only when Channel parses as an int, MeterType names a canvasLedType, a Dev child
        /// exists and that child resolves to a DalvitraDevice.
        /// </summary>
        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // When the reader is not on the element yet, one Read is tried before the name is
            // checked again; if it still does not match, nothing is loaded.
            if (xmlIn.Name != "LedCanvasItem")
                xmlIn.Read();
            if (xmlIn.Name == "LedCanvasItem")
            {//Yes, a LedCanvas Element
                // ReadFrom consumes the whole element, which leaves the reader after its end tag.
                if (XNode.ReadFrom(xmlIn) is XElement element)
                {
                    SetLocationFromXElement(element);
                    if ((int?)element.Attribute("Channel") is int chan)
                        if (Enum.TryParse((string)element.Attribute("MeterType"), out canvasLedControl.canvasLedType meterType))
                            if (element.Element("Dev") is XElement elementDev)
                                if (GetDeviceFromXElement(elementDev) is DalvitraDevice dalvitraDevice)
                                {
                                    // Assigning through the property unhooks any previous channel
                                    // before binding the loaded one.
                                    MeterControlInfo = new canvasLedControl(dalvitraDevice, chan, meterType);
                                    _findOnlineDev();
                                }
                }
                // Repaints whenever the element was found, even when no binding could be restored.
                Invalidate();
            }

        }

        #endregion

        #region Right Mouse Clicked MenuStrip creation

        /// <summary>
        /// A right click pops up Properties, Copy, an optional Paste and Delete at the click point;
        /// base.OnMouseDown runs afterwards for every button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {//Display Context menu for control off
                ContextMenuStrip controlSurface = new ContextMenuStrip();
                controlSurface.Items.Add(new ToolStripMenuItem(@"Properties", null, this._onControlSurfaceClick));
                controlSurface.Items.Add(new ToolStripSeparator());
                controlSurface.Items.Add(new ToolStripMenuItem("Copy", null, this._onCopyClick));
                // Paste is offered only when the clipboard was last filled by a Led item's Copy,
                // which sets these two strings.
                if (clipboard.SoftwareClipboard.ClipboardString == "Canvas Item" && clipboard.SoftwareClipboard.ClipboardString2 == "Led")
                {//display Paste
                    controlSurface.Items.Add(new ToolStripMenuItem("Paste", null, this._onPasteClick));
                }
                controlSurface.Items.Add(new ToolStripSeparator());
                controlSurface.Items.Add(new ToolStripMenuItem("Delete", null, this._onDeleteClick));
                controlSurface.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }


        //Copy the item
        protected override void _onCopyClick(object sender, EventArgs e)
        {
            if (clipboard.SoftwareClipboard != null)
            {
                // The lock is held while the XML stream and both type strings are written, so a
                // paste sees data and tags that match.
                clipboard.SoftwareClipboard.acquireLock();
                CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "Canvas Item";
                clipboard.SoftwareClipboard.ClipboardString2 = "Led";
                clipboard.SoftwareClipboard.releaseLock();
            }
        }
        //paste the item read back the item
        protected override void _onPasteClick(object sender, EventArgs e)
        {
            // Paste loads the copied XML into this item and replaces its binding; the finally
            // block releases the lock even if loading throws.
            if (clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }
        /// <summary>
        /// Detaches the item from the canvas first, then disposes it; Parent is null if the item
        /// was never added.
        /// </summary>
        private void _onDeleteClick(object sender, EventArgs e)
        {
            Parent?.Controls.Remove(this);
            Dispose();
        }
        /// <summary>
        /// Properties raises DoubleClick, so it opens whatever the double-click handler shows.
        /// </summary>
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        #endregion
        /// <summary>
        /// Pushes the color down to the LED as well, since the LED fills the item and would
        /// otherwise keep its Transparent setting.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get 
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                _led.BackColor = value;
            }
        }

    }
}
