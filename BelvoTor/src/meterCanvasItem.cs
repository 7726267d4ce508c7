/*
 * Shows one channel's signal level as a bar meter on the canvas, using an Indicator set one pixel
 * inside a black-painted item. Binding follows the same path as the LED item: MeterControlInfo
 * unhooks the old channel, initDisplay resolves the new one and subscribes once a handle exists,
 * and OnHandleCreated tries again. Each level handler moves onto the UI thread, sets the clip flag
 * and shifts the level into an integer for an indicator whose Maximum is 40. Configuration is
 * saved and loaded as a MeterCanvasItem XML element, which also carries copy and paste.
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
    /// Canvas item holding one Indicator; events on the indicator are forwarded as this item's own.
    /// </summary>
    public class meterCanvasItem : CanvasItem
    {

        private canvasLedControl _clc;

        public Form propertiesWindow { get; set; }

        private AmpChannel _ampChan;//Meter Control is connected to an Amp Output
        private DalvitraChannel _chan;//Meter Control is connected to an Input or an Output


        /// <summary>
        /// Created in InitializeComponent, which must run before the constructor touches this
        /// field.
        /// </summary>
        private Indicator indicator1;

        /// <summary>
        /// InitializeComponent first creates the indicator and sets the 20 by 89 size. The
        /// constructor then drops the Fill docking and sets the indicator one pixel inside each
        /// edge, which gives 18 by 87 at the default size.
        /// </summary>
        public meterCanvasItem(int x, int y)
        {
            InitializeComponent();

            Location = new System.Drawing.Point(x, y);

            indicator1.Dock = DockStyle.None;
            indicator1.Location = new System.Drawing.Point(1, 1);
            indicator1.Size = new System.Drawing.Size(Width - 2, Height - 2);
            indicator1.KeyDown += this.indicator1_KeyDown;
            indicator1.DoubleClick += this.indicator1_DoubleClick;
            indicator1.MouseDown += this.indicator1_MouseDown;
            indicator1.MouseUp += this.indicator1_MouseUp;
            indicator1.MouseMove += this.indicator1_MouseMove;

            HelpProvider _canvasHelpProvider = new HelpProvider
            {
                HelpNamespace = "PSSNEHelp.chm"
            };

            _canvasHelpProvider.SetHelpKeyword(this, "Canvas Meter");
            _canvasHelpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            _canvasHelpProvider.SetShowHelp(this, true);

            // By now Controls holds the indicator added in InitializeComponent, so it also gets
            // the "Canvas Meter" help on F1.
            for (var c = 0; c < Controls.Count; c++)
            {
                _canvasHelpProvider.SetHelpKeyword(Controls[c], "Canvas Meter");
                _canvasHelpProvider.SetHelpNavigator(Controls[c], HelpNavigator.KeywordIndex);
                _canvasHelpProvider.SetShowHelp(Controls[c], true);
            }
        }



        /// <summary>
        /// Keeps the one-pixel border on every resize, since the indicator is no longer docked. For
        /// example, a 30 by 120 item gives a 28 by 118 indicator.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            indicator1.Size = new System.Drawing.Size(Width - 2, Height - 2);

        }

        /// <summary>
        /// These handlers raise the indicator's events again as this item's events, so canvas-level
        /// handlers and OnMouseDown below see clicks on the bar.
        /// </summary>
        private void indicator1_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }
        private void indicator1_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
        }
        private void indicator1_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }
        private void indicator1_DoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }
        private void indicator1_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
        #region Event Handling
        /// <summary>
        /// Finishes a binding that was set before the handle existed, when initDisplay returned
        /// early.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        public canvasLedControl MeterControlInfo
        {
            get { return this._clc; }
            // Unhooks the old channel's level event first, so a rebound meter is not driven by two
            // channels.
            set
            {// need to unregister from current salc if exist
                if (_clc != null)
                {
                    switch (_clc.MeterType)
                    {
                        case canvasLedControl.canvasLedType.AMP_INPUT_METER:
                        case canvasLedControl.canvasLedType.AMP_OUTPUT_METER:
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

                // A null binding leaves the meter at its last value; a new one subscribes now, or
                // later from OnHandleCreated.
                if (_clc != null)
                {// MeterControlSelect is not null and hook into events now
                    initDisplay();
                }


            }
        }//end MeterControlInfo Property

        /// <summary>
        /// Clears to black before the base paint, so the one-pixel border around the indicator
        /// shows black. A failure while clearing is ignored, and base painting still runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                e.Graphics.Clear(System.Drawing.Color.Black);
            }
            catch (Exception)
            {
                // ignored
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Output dB is shifted by 40 onto the indicator scale: 0 dB gives 40, the Maximum, and
        /// -12.5 dB gives 27 after the int cast truncates 27.5. The clip flag is lit from 0 dB up.
        /// </summary>
        private void _ampChan_onOutputLevChange()
        {
            // Late events after unbinding or disposal are dropped, and BeginInvoke needs a handle.
            if ((_clc == null) || (_ampChan == null) || (!IsHandleCreated) || IsDisposed)
                return;
            if (_clc.MeterType != canvasLedControl.canvasLedType.AMP_OUTPUT_METER) return;

            // Queues itself again on the UI thread when called from another thread; the guards run
            // again there.
            if (InvokeRequired)
            {
                BeginInvoke(new delegateUIEvent(_ampChan_onOutputLevChange));
                return;
            }
            indicator1.clip = _ampChan.OuputLeveldB >= 0;
            indicator1.Value = (int)(_ampChan.OuputLeveldB + 40);
        }

        /// <summary>
        /// Input dBu is shifted by 20 instead, so -20 dBu reads 0 and 0 dBu reads 20. Clip follows
        /// the channel's Clip flag, not the level.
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
            indicator1.clip = ((DalvitraChannel)_ampChan).Clip;
            indicator1.Value = (int)(_ampChan.InputLeveldBu + 20);
        }


        /// <summary>
        /// Input and output channels use the same +20 shift as amp inputs. For example, a Level of
        /// -6 gives 14.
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
            indicator1.clip = _chan.Clip;
            indicator1.Value = (int)(_chan.Level + 20);
        }
        #endregion

        /// <summary>
        /// Resolves the bound channel and subscribes to it, but only once a handle exists and the
        /// binding names a device.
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

            // Amp types read a channel from the device cast to AmpDevice; input and output types
            // index the device's Inputs or Outputs list.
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
                                // Calling the handler at once shows the current amp level before
                                // any change event arrives.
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
                    // The bar keeps its current value until this channel first raises onLevChange.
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
        public override string CanvasItemName => "Meter";

        /// <summary>
        /// Same layout as the LED item under a MeterCanvasItem element: position, Channel, the
        /// MeterType name and a Dev child with the device type and MAC string.
        /// </summary>
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            xmlOut.WriteStartElement("MeterCanvasItem");
            // Copies leave out X and Y, so the copied XML carries no position.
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
            xmlOut.WriteEndElement(); //MeterCanvasItem
        }

        /// <summary>
        /// Sets the location first, then rebuilds the binding only if Channel, MeterType, the Dev
        /// child and the device lookup all succeed.
        /// </summary>
        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // Tries one Read if the reader is not yet on the element; if the name still differs,
            // nothing is loaded.
            if (xmlIn.Name != "MeterCanvasItem")
                xmlIn.Read();
            if (xmlIn.Name == "MeterCanvasItem")
            {//Yes, a MeterCanvas Element
                if (XNode.ReadFrom(xmlIn) is XElement element)
                {
                    SetLocationFromXElement(element);
                    if ((int?)element.Attribute("Channel") is int chan)
                        if (Enum.TryParse((string)element.Attribute("MeterType"), out canvasLedControl.canvasLedType meterType))
                            if (element.Element("Dev") is XElement elementDev)
                                if (GetDeviceFromXElement(elementDev) is DalvitraDevice dalvitraDevice)
                                {
                                    // Assigning through the property unhooks the previous channel
                                    // before binding the loaded one.
                                    MeterControlInfo = new canvasLedControl(dalvitraDevice, chan, meterType);
                                    _findOnlineDev();
                                }
                }
                // Repaints whenever the element was read, even when the binding was not restored.
                Invalidate();
            }

        }

        #endregion


        #region Right Mouse Clicked MenuStrip creation

        /// <summary>
        /// Creates the indicator with Maximum 40 and a starting Value of 39, docks it to fill the
        /// item and sets the default 20 by 89 size. The constructor changes the docking afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.indicator1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.SuspendLayout();
            // 
            // indicator1
            // 
            this.indicator1.ClipColor = System.Drawing.Color.Red;
            this.indicator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indicator1.LedColor = System.Drawing.Color.GreenYellow;
            this.indicator1.Location = new System.Drawing.Point(0, 0);
            this.indicator1.Maximum = 40;
            this.indicator1.Name = "indicator1";
            this.indicator1.Size = new System.Drawing.Size(20, 89);
            this.indicator1.TabIndex = 0;
            this.indicator1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indicator1.Value = 39;
            // 
            // MeterCanvasItem
            // 
            this.Controls.Add(this.indicator1);
            this.Name = "meterCanvasItem";
            this.Size = new System.Drawing.Size(20, 89);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A right click shows the context menu at the click point; base.OnMouseDown still runs for
        /// every button.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {


            if (e.Button == MouseButtons.Right)
            {//Display Context menu for control off
                ContextMenuStrip controlSurface = new ContextMenuStrip();
                controlSurface.Items.Add(new ToolStripMenuItem(@"Properties", null, this._onControlSurfaceClick));
                controlSurface.Items.Add(new ToolStripSeparator());
                controlSurface.Items.Add(new ToolStripMenuItem("Copy", null, this._onCopyClick));
                // Paste appears only after a Meter item's Copy has tagged the clipboard with these
                // strings.
                if (clipboard.SoftwareClipboard.ClipboardString == "Canvas Item" && clipboard.SoftwareClipboard.ClipboardString2 == "Meter")
                {//display Paste
                    controlSurface.Items.Add(new ToolStripMenuItem("Paste", null, this._onPasteClick));
                }
                controlSurface.Items.Add(new ToolStripSeparator());
                controlSurface.Items.Add(new ToolStripMenuItem("Delete", null, this._onDeleteClick));
                controlSurface.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Removes the item from its parent, if it has one, before disposing it.
        /// </summary>
        private void _onDeleteClick(object sender, EventArgs e)
        {
            Parent?.Controls.Remove(this);
            Dispose();
        }
        //Copy the item
        protected override void _onCopyClick(object sender, EventArgs e)
        {
            if (clipboard.SoftwareClipboard != null)
            {
                // Writes the stream and both tags under the lock, so a reader never sees one
                // without the other.
                clipboard.SoftwareClipboard.acquireLock();
                CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "Canvas Item";
                clipboard.SoftwareClipboard.ClipboardString2 = "Meter";
                clipboard.SoftwareClipboard.releaseLock();
            }
        }
        //paste the item read back the item
        protected override void _onPasteClick(object sender, EventArgs e)
        {
            // Loads the copied XML into this item and releases the lock in the finally block even
            // if loading throws.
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
        /// Properties raises DoubleClick, so it opens whatever the double-click handler shows.
        /// </summary>
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        #endregion


    }
}
