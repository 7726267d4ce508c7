/*
 * Hosts a set of drawing canvases, one per tab page, and keeps every canvas in step with the
 * settings held here: clipboard, device manager, line weight, colours, grid and drawing mode. The
 * canvas list is indexed the same way as the tab pages, and most page operations pick their canvas
 * with the tab control's selected index. When the device manager reports a change, device items on
 * all pages are matched to live devices by MAC text, and unmatched devices may be placed on the
 * selected page. A canvas can also ask for one item to be bound to its live device. The page set
 * is saved to and loaded from XML, with each canvas writing and reading its own page element.
 */
using System;
using System.Collections.Generic;
using CalmeVan.CanvasControls;
using CalmeVan.Dalvitra_Devices.Remotes;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;

namespace BelvoTor
{
    public partial class DalvitraCanvasManager : UserControl
    {
        /// <summary>
        /// Entry i is the canvas shown on tab page i; addPage, removePage and NewCanvasProject
        /// change both collections together so that the selected tab index can be used directly as
        /// a list index.
        /// </summary>
        private readonly List<Canvas> _canvasPages = new List<Canvas>();
        private CalmeVan.DalvitraDeviceManager _devMan;
        /// <summary>
        /// Raised through _OnDeviceSelected whenever any canvas reports a selected device.
        /// </summary>
        public event CalmeVan.Delegates.delegateDeviceEvent onDeviceDisplay;
        /// <summary>
        /// Raised with no arguments when the selected tab changes, and raised directly by
        /// NewCanvasProject after the pages are rebuilt.
        /// </summary>
        public event CalmeVan.Delegates.delegateUIEvent onSelectedCanvasChange;
        private PrineLix.clipboard _clipboard;
        private CalmeVan.IBulkParameterService bulkParameterService;
        private CalmeVan.DalvitraSubPresetServer subPresetServer;
        /// <summary>
        /// Read by the device-change handler; when false, devices that are online but on no canvas
        /// are left off the pages.
        /// </summary>
        private bool _autoAddNetDevices = true;
        private bool _displayGrid = true;
        /// <summary>
        /// Held here so that pages created later by addPage start with the weight last set through
        /// setCurrentCanvasLineWeight.
        /// </summary>
        private CanvasLineWeight _currentLineWeight = CanvasLineWeight.Small;

        /// <summary>
        /// The two services are stored before NewCanvasProject runs, because it creates the first
        /// Canvas with them. The colours are set while the page list is still empty, so the
        /// overridden setters update no canvas; addPage then copies these colours onto the first
        /// page. The tab-change handler is attached only after that page exists.
        /// </summary>
        public DalvitraCanvasManager(CalmeVan.DalvitraSubPresetServer subPresetServer, CalmeVan.IBulkParameterService bulkParameterService)
        {
            this.InitializeComponent();
            this.bulkParameterService = bulkParameterService;
            this.subPresetServer = subPresetServer;
            this.BackColor = System.Drawing.Color.White;
            this.ForeColor = System.Drawing.Color.Black;
            this.NewCanvasProject();
            this.tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (onSelectedCanvasChange != null)
                onSelectedCanvasChange();
        }

        /// <summary>
        /// Setting the clipboard pushes the same instance onto every existing canvas; addPage gives
        /// it to pages created later, so all pages share one clipboard.
        /// </summary>
        public PrineLix.clipboard Clipboard
        {
            get { return _clipboard; }
            set
            {
                _clipboard = value;
                foreach (Canvas c in _canvasPages)
                    c.Clipboard = _clipboard;
            }
        }

        /// <summary>
        /// The handler is removed from the old manager before the swap, so a replaced manager no
        /// longer calls in. Every canvas receives the new manager, or null, before the handler is
        /// attached to the new one.
        /// </summary>
        public CalmeVan.DalvitraDeviceManager DeviceManager
        {
            get { return _devMan; }
            set
            {
                if (_devMan != null) _devMan.OnDeviceChange -= this._devMan_OnDeviceCountChange;
                _devMan = value;
                foreach (Canvas c in _canvasPages)
                    c.DeviceManager = _devMan;
                if (_devMan != null) _devMan.OnDeviceChange += this._devMan_OnDeviceCountChange;
            }
        }

        /// <summary>
        /// Runs on the device manager's change event, which may arrive off the UI thread. Without a
        /// window handle BeginInvoke can't be used, so a change that arrives before the handle
        /// exists, or after disposal, is dropped.
        /// </summary>
        void _devMan_OnDeviceCountChange()
        {
            if (_devMan == null || !IsHandleCreated || this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this._devMan_OnDeviceCountChange));
                return;
            }

            // Update the Canvase Objects to match the devices online during this processing of discovered devices
            try
            {
                // For each known device, all pages are scanned for a device item whose device has
                // the same MAC text. A matching item that holds a different device object has that
                // object disposed and is pointed at the live one. Because a repeated pass finds
                // the items already bound to the live object, it disposes nothing twice and adds
                // no second item.
                foreach (CalmeVan.DalvitraDevice device in this._devMan.devices.Values)
                {
                    bool matched = false;
                    foreach (Canvas c in this._canvasPages)
                    {
                        for (int i = 0; i < c.Controls.Count; i++)
                        {
                            if (c.Controls[i] is DeviceCanvasItem)
                            {
                                CalmeVan.DalvitraDevice cDev = ((DeviceCanvasItem)c.Controls[i]).device;
                                if (cDev != null && cDev.MacAddress_ToString == device.MacAddress_ToString)
                                {
                                    matched = true;
                                    if (cDev != device)
                                    {
                                        cDev.Dispose(true);
                                        ((DeviceCanvasItem)c.Controls[i]).device = device;
                                    }
                                }
                            }
                        }
                    }

                    // Only a device found on no page at all is added, and only to the selected
                    // page. Its item is built at 0,0 and then moved to a free spot that the canvas
                    // finds for it.
                    if (!matched && this.AutoAddOnlineDevices)
                    {
                        // dev isn't in any canvas need to add it to current tabpage
                        DeviceCanvasItem dci = new DeviceCanvasItem(subPresetServer, bulkParameterService, device, 0, 0);
                        System.Drawing.Point nLoc = this._canvasPages[this.tabControl1.SelectedIndex].FindLocationForControl(dci);
                        dci.Location = nLoc;
                        this._canvasPages[this.tabControl1.SelectedIndex].AddShape(dci, true);
                        this.Invalidate();
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // Queue another pass on the UI thread rather than calling it directly
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this._devMan_OnDeviceCountChange));
            }
            catch (Exception)
            {
                // Can't do much about this
            }
        }

        // Get / Set if the display auto add newly found network devices
        public bool AutoAddOnlineDevices
        {
            // Only stores the flag; it takes effect on the next device-change pass and is written
            // to and read from the CanvasManager element's AutoAdd attribute.
            get { return _autoAddNetDevices; }
            set { _autoAddNetDevices = value; }
        }

        // Retreives a reference to the current selected canvas ContextMenuStrip
        public System.Windows.Forms.ContextMenuStrip getCurrentCanvasDeviceMenu()
        {
            // Returns null when no tab is selected (index -1) or when the index has no matching
            // canvas.
            if (this.tabControl1.SelectedIndex < this._canvasPages.Count
                && this.tabControl1.SelectedIndex >= 0)
                return _canvasPages[this.tabControl1.SelectedIndex].cMnuNewDev;
            return null;
        }

          // Adds a new page to the control adding a new canvas for drawing
        public void addPage()
        {
            // Names follow the tab count before the add: with no tabs the page is "DSP Project",
            // and with two tabs already present it is "DSP Project 3".
            int newIndice = this.tabControl1.TabPages.Count;
            TabPage newPage = newIndice == 0 ? new TabPage("DSP Project") : new TabPage("DSP Project " + (newIndice + 1));
            Canvas cNew = new Canvas(this.subPresetServer, this.bulkParameterService);
            addPage(newPage, cNew);
        }

        /// <summary>
        /// Applies the current clipboard, line weight, colours and device manager to the canvas,
        /// then subscribes to its device-selected and find-online-device events. The tab is added
        /// before the canvas is appended to the list, so both stay at the same index. The loader
        /// calls this for every page after the first.
        /// </summary>
        public void addPage(TabPage p, Canvas c)
        {
            this.tabControl1.SuspendLayout();
            this.tabControl1.TabPages.Add(p);
            c.Clipboard = _clipboard;
            c.CurrentLineWeight = _currentLineWeight;
            c.BackColor = this.BackColor;
            c.ForeColor = this.ForeColor;
            c.OnDeviceSelected += new Canvas.CanvasDeviceSelectedDelegate(this._OnDeviceSelected);
            c.onFindOnlineDev += new CanvasItem.CanvasItemDelegate(c_onFindOnlineDev);
            this._canvasPages.Add(c);
            c.Dock = DockStyle.Fill;
            c.Name = "Canvas";
            c.DeviceManager = _devMan;
            this.toolTip1.SetToolTip(c, "The Canvas Allows Custom Control Screens to be Drawn, Right Click to Add a new 'Offline' Device");
            p.Controls.Add(c);
            this.tabControl1.ResumeLayout(true);
        }

        /// <summary>
        /// Rebinds one canvas item to the device object the manager holds for the same MAC, or for
        /// a WR5 remote the same serial number. For device, fader, LED and meter items, nothing
        /// changes when the lookup returns null; otherwise the item's old device is disposed and
        /// replaced. Fader and LED or meter info is rebuilt around the live device, keeping the
        /// channel and fader or meter type.
        /// </summary>
        void c_onFindOnlineDev(CanvasItem ci)
        {
            if (this._devMan != null && ci != null)
            {
                if (ci is DeviceCanvasItem)
                {
                    DeviceCanvasItem dci = (DeviceCanvasItem)ci;
                    if (dci.device != null)
                    {
                        CalmeVan.DalvitraDevice secDev = this._devMan.getDevice(dci.device.MacAddress_ToString);
                        if (secDev != null)
                        {
                            dci.device.Dispose(true);
                            dci.device = secDev;
                        }
                    }
                }
                else if (ci is faderCanvasItem)
                {
                    faderCanvasItem fci = (faderCanvasItem)ci;
                    if (fci.FaderControlInfo != null && fci.FaderControlInfo.Device != null)
                    {
                        CalmeVan.DalvitraDevice secDev = this._devMan.getDevice(fci.FaderControlInfo.Device.MacAddress_ToString);
                        if (secDev != null)
                        {
                            fci.FaderControlInfo.Device.Dispose(true);
                            // The fader info is cast to canvasFaderControl to read Channel and
                            // FaderType, so this branch expects that concrete type.
                            fci.FaderControlInfo = new canvasFaderControl(secDev, ((canvasFaderControl)fci.FaderControlInfo).Channel, ((canvasFaderControl)fci.FaderControlInfo).FaderType);
                        }
                    }
                }
                else if (ci is ledCanvasItem)
                {
                    ledCanvasItem lci = (ledCanvasItem)ci;
                    if (lci.MeterControlInfo != null && lci.MeterControlInfo.Device != null)
                    {
                        CalmeVan.DalvitraDevice secDev = this._devMan.getDevice(lci.MeterControlInfo.Device.MacAddress_ToString);
                        if (secDev != null)
                        {
                            lci.MeterControlInfo.Device.Dispose(true);
                            lci.MeterControlInfo = new canvasLedControl(secDev, lci.MeterControlInfo.Channel, lci.MeterControlInfo.MeterType);
                        }
                    }
                }
                else if (ci is meterCanvasItem)
                {
                    meterCanvasItem mci = (meterCanvasItem)ci;
                    if (mci.MeterControlInfo != null && mci.MeterControlInfo.Device != null)
                    {
                        CalmeVan.DalvitraDevice secDev = this._devMan.getDevice(mci.MeterControlInfo.Device.MacAddress_ToString);
                        if (secDev != null)
                        {
                            mci.MeterControlInfo.Device.Dispose(true);
                            mci.MeterControlInfo = new canvasLedControl(secDev, mci.MeterControlInfo.Channel, mci.MeterControlInfo.MeterType);
                        }
                    }
                }
                else if (ci is wr5CanvasItem)
                {
                    wr5CanvasItem wci = (wr5CanvasItem)ci;
                    // Every device that supports remotes is scanned for a wr5 remote with the same
                    // serial number as the item's remote. On a match, the item's device and remote
                    // are both cleared before the old objects are disposed, and then the found
                    // remote and its owning device are attached.
                    if (wci.WR5 != null)
                    {
                        try
                        {
                            foreach (CalmeVan.DalvitraDevice secDev in this._devMan.devices.Values)
                            {
                                if (secDev is CalmeVan.Dalvitra_Devices.IRemotes
                                    && ((CalmeVan.Dalvitra_Devices.IRemotes)secDev).RemotesSupported)
                                {
                                    foreach (Iremote wr5dev in ((CalmeVan.Dalvitra_Devices.IRemotes)secDev).Remotes)
                                    {
                                        if (wr5dev is wr5)
                                        {
                                            wr5 dev = (wr5)wr5dev;
                                            if (dev.serialNumber == wci.WR5.serialNumber)
                                            {
                                                // Found Match Swap Device Controlling it
                                                CalmeVan.DalvitraDevice oldDev = wci.device;
                                                wci.device = (CalmeVan.DalvitraDevice)null;
                                                CalmeVan.Dalvitra_Devices.Remotes.wr5 oldRem = wci.WR5;
                                                wci.WR5 = null;
                                                if (oldDev != null)
                                                    oldDev.Dispose(true);
                                                if (oldRem != null)
                                                    oldRem.dispose();
                                                wci.WR5 = dev;
                                                wci.device = secDev;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            // Queue another pass on the UI thread rather than calling it directly
                            if (this.IsHandleCreated)
                                this.BeginInvoke(new CanvasItem.CanvasItemDelegate(this.c_onFindOnlineDev), ci);
                            else
                                c_onFindOnlineDev(ci);
                        }
                    }
                }
                else if (ci is rd8cCanvasItem)
                {
                    rd8cCanvasItem rci = ((rd8cCanvasItem)ci);
                    if (rci.device != null)
                    {
                        CalmeVan.DalvitraDevice secDev = this._devMan.getDevice(rci.device.MacAddress_ToString);
                        if (secDev != null)
                        {
                            // The item leaves the old device before it is disposed, as the WR5
                            // branch does; its disposing would dispose the item too.
                            CalmeVan.DalvitraDevice oldDev = rci.device;
                            rci.device = secDev;
                            oldDev.Dispose(true);
                        }
                    }
                }
                else if (ci is muteCanvasItem)
                {
                    // Each mute entry is copied, has its device looked up again by its MAC, and is
                    // put into a new list. That list is assigned back to the item as a whole. The
                    // lookup result is stored even when it is null, unlike in the branches above.
                    muteCanvasItem mci = (muteCanvasItem)ci;
                    muteCanvasItem.MuteDeviceStruct mds = new muteCanvasItem.MuteDeviceStruct();
                    List<muteCanvasItem.MuteDeviceStruct> updatedDevs = new List<muteCanvasItem.MuteDeviceStruct>();
                    if (mci.MuteDevices != null)
                    {
                        for (int i = 0; i < mci.MuteDevices.Count; i++)
                        {
                            mds = mci.MuteDevices[i];
                            mds._dev = this._devMan.getDevice(mds.mac);
                            updatedDevs.Add(mds);
                        }
                        mci.MuteDevices = updatedDevs;
                    }
                }
                else if (ci is logicOutCanvasItem)
                {
                    logicOutCanvasItem loci = (logicOutCanvasItem)ci;
                    // Logic-out and source items store the lookup result as is, so their MAC
                    // controls the binding and a null result clears the device.
                    loci.Device = this._devMan.getDevice(loci.MAC);
                }
                else if (ci is sourceCanvasItem)
                {
                    sourceCanvasItem sci = (sourceCanvasItem)ci;
                    sci.Device = this._devMan.getDevice(sci.MAC);
                }
                else if (ci is shutdownCanvasItem)
                {
                    // Each shutdown entry is rebuilt from its MAC alone, with the device looked up
                    // again, and the new list replaces the old one on the item.
                    shutdownCanvasItem sci = (shutdownCanvasItem)ci;
                    List<shutdownDev> nLst = new List<shutdownDev>();
                    foreach (shutdownDev dev in sci.ShutdownDevs)
                    {
                        shutdownDev nDev = new shutdownDev();
                        nDev.MAC = dev.MAC;
                        nDev.dev = this._devMan.getDevice(nDev.MAC);
                        nLst.Add(nDev);
                    }
                    sci.ShutdownDevs = nLst;
                }
            }
        }

        // Removes the currently visable canvas page
        public void removePage()
        {
            // At least one page must remain. The tab and the canvas are removed at the same index
            // so that later pages keep their alignment, and the removed canvas is disposed.
            if (this.tabControl1.TabPages.Count > 1)
            {
                int tPIndex = tabControl1.SelectedIndex;
                this.tabControl1.TabPages.RemoveAt(tPIndex);
                this._canvasPages[tPIndex].Dispose();
                this._canvasPages.RemoveAt(tPIndex);
            }
            else
            {
                MessageBox.Show("Can not remove the last Page");
            }
        }

        /// <summary>
        /// Forwards a canvas's device selection to onDeviceDisplay and does nothing when no one is
        /// subscribed.
        /// </summary>
        private void _OnDeviceSelected(CalmeVan.DalvitraDevice device)
        {
            if (onDeviceDisplay != null)
                onDeviceDisplay(device);
        }

        // Sets the type of drawing the CAVAS object is to display when the mouse is in drawing mode
        // Pass one of the Canvas.DrawingMode Types to this function
        public void setCanvasMode(Canvas.DrawingMode mode)
        {
            // The mode is applied to every canvas, not only the visible one, so switching tabs
            // keeps the same tool. None leaves each canvas as it is.
            foreach (Canvas c in _canvasPages)
            {
                switch (mode)
                {
                    case Canvas.DrawingMode.Line: c.CreateLine(); break;
                    case Canvas.DrawingMode.Polygon: c.CreatePolygon(); break;
                    case Canvas.DrawingMode.Rectangle: c.CreateRectangle(); break;
                    case Canvas.DrawingMode.Selection: c.StartSelection(); break;
                    case Canvas.DrawingMode.Text: c.CreateText(); break;
                    case Canvas.DrawingMode.Image: c.CreateImage(); break;
                    case Canvas.DrawingMode.None: break;
                }
            }
        }

        // Set or retreive the show / hide display grid option of the canvases
        public bool DisplayGrid
        {
            get { return _displayGrid; }
            set
            {
                // Canvases are only touched when the value actually changes.
                if (value != _displayGrid)
                {
                    _displayGrid = value;
                    foreach (Canvas c in _canvasPages)
                        c.DisplayGrid = _displayGrid;
                }
            }
        }

        /// <summary>
        /// Used by the text and image commands. The free location is found before the item is added
        /// to the selected canvas, and the item is moved there only after it has been added. If no
        /// tab is selected the index is -1 and the list lookup throws.
        /// </summary>
        private void AddShape(CanvasItem canvasItem)
        {
            int index = this.tabControl1.SelectedIndex;
            Canvas c = _canvasPages[index];
            System.Drawing.Point nLoc = c.FindLocationForControl(canvasItem);
            c.AddShape(canvasItem, true);
            canvasItem.move(nLoc);
        }

        // Creates a new configuration removes all canvases
        public void NewCanvasProject()
        {
            // The canvas list is emptied before the tabs, so the single page then created by
            // addPage ends up at index 0 in both collections and is named "DSP Project". The
            // selected-change event is raised directly so listeners pick up the new page.
            _canvasPages.Clear();
            this.tabControl1.SelectedIndex = -1;
            this.tabControl1.TabPages.Clear();
            this.addPage();
            this.tabControl1_SelectedIndexChanged(null, null);
        }

        // Newly created version of the newText option 
        public void newtextClick(object sender, System.EventArgs e)
        {
             textCanvasItem ti = new textCanvasItem();
            ti.showProperties();  // first display it's properties to get it's text etc, and with it its size,
            // If the properties dialog leaves the item disposed, nothing is placed on the page.
            if (!ti.IsDisposed)
                AddShape(ti);     // so a free spot where it is seen is found for it
            this.Invalidate();    // Force a Redraw of those controls.
        }

        // Prompts for an image file and adds it to the selected page
        public void newImageClick(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog o = new System.Windows.Forms.OpenFileDialog();
            o.CheckFileExists = true;
            o.CheckPathExists = true;
            o.DefaultExt = "Image File (*.jpg)|*.jpg";
            o.Multiselect = false;
            o.Title = "Open Image File";
            var dr = o.ShowDialog();
            // Both OK and Yes count as acceptance. The 5,5 position given to the image item is
            // replaced by the free spot that AddShape finds.
            if (dr == System.Windows.Forms.DialogResult.OK || dr == System.Windows.Forms.DialogResult.Yes)
            {
                ImageCanvasItem ici = new ImageCanvasItem(o.FileName, 5, 5);
                AddShape(ici);
                this.Invalidate();
            }
        }

        // Brings all selected Canvas items of the selected page to thge front
        public void selectedBrintToFront(object sender, System.EventArgs e)
        {
            // The foreach casts every child of the selected canvas to CanvasItem, so the page is
            // expected to hold only canvas items. The same applies to selectedSendToBack.
            foreach (CanvasItem c in _canvasPages[this.tabControl1.SelectedIndex].Controls)
            {
                if (c.isSelected())
                {
                    c.BringToFront();
                }
            }
        }
        // Sends all selected Canvas items of the selected page to the back
        public void selectedSendToBack(object sender, System.EventArgs e)
        {
            foreach (CanvasItem c in _canvasPages[this.tabControl1.SelectedIndex].Controls)
            {
                if (c.isSelected())
                {
                    c.SendToBack();
                }
            }
        }

        // Saves the configuration of the current request to the provided filename in a XML structure, does not include SubPresets
        public void SaveConfigToFile(string filename)
        {
           // Both short overloads write UTF-8 with the no-argument UTF8Encoding, which emits no
           // byte order mark. They differ only in whether presets are included.
           this.SaveConfigToFile(filename, new System.Text.UTF8Encoding(), false);
        }

        // Saves the configuration of the current request to the provided filename in a XML structure, optionally including SubPresets
        public void SaveConfigToFile(string filename, bool includePresets)
        {
            this.SaveConfigToFile(filename, new System.Text.UTF8Encoding(), includePresets);
        }
        // Saves the configuration of the current request with the provided encoding to the provided filename in a XML structure
        public void SaveConfigToFile(string filename, System.Text.Encoding encoding, bool includePresets)
        {
            // FileMode.Create replaces any existing file of that name. The file name is passed
            // down because preset saving receives it.
            FileStream stm = new FileStream(filename, FileMode.Create);
            SaveConfigToStream(stm, encoding, includePresets, filename);
            stm.Close();
        }

        // Saves the configuration of the current request with the provided encoding to the provided stream in a XML structure
        public void SaveConfigToStream(System.IO.Stream stream, System.Text.Encoding encoding, bool includePresets, string filename)
        {
            // Writes an indented document with root DSPCanvasManager, Version 1.0, around a single
            // CanvasManager element. Device settings are always requested here. Closing the
            // XmlTextWriter also closes the stream it was given.
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(stream, encoding);
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteComment(" Dalvitra System Software Configuration File ");
            writer.WriteComment(" Modifying this generated file will render it invalid ");
            writer.WriteStartElement("DSPCanvasManager");
            writer.WriteAttributeString("Version", "1.0");
            this.SaveConfigToXml(writer, true, includePresets, filename);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        // Saves the configuration of the current request with the provided encoding to the provided XML writer reference
        public void SaveConfigToXml(System.Xml.XmlTextWriter xmlOut, bool includeDevSettings, bool includePresets, string filename)
        {
            // Grid and auto-add flags are written as Boolean text (True or False), which
            // LoadConfigFromXml reads back with Boolean.Parse. Each page's title is taken from the
            // tab at the same index as its canvas.
            xmlOut.WriteStartElement("CanvasManager");
            xmlOut.WriteAttributeString("GridOn", DisplayGrid.ToString());
            xmlOut.WriteAttributeString("AutoAdd", this._autoAddNetDevices.ToString());
            for (int i = 0; i < _canvasPages.Count; i++)
            {
                var c = _canvasPages[i];
                xmlOut.WriteStartElement("CanvasPage");
                xmlOut.WriteAttributeString("Title", this.tabControl1.TabPages[i].Text);
                // Preset saving takes priority over device settings, and only that mode receives
                // the file name. The other two modes pass an empty string.
                if (includePresets)
                    c.SaveConfigToXml(xmlOut, canvasDeviceSaveType.SAVE_DEVICE_AND_PRESETS, filename);
                else if (includeDevSettings)
                    c.SaveConfigToXml(xmlOut, canvasDeviceSaveType.SAVE_DEVICE, "");
                else
                    c.SaveConfigToXml(xmlOut, canvasDeviceSaveType.DONOT_SAVEDEVICE, "");
                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();
        }

        // Loads the configuration of the passed file into the current working Canvas manager, if SaveToDevice is true the devices in .net
        public void LoadConfigFromFile(string filename, bool SaveToDevice)
        {
            // A missing file is ignored and the current pages are left unchanged. Other I/O or XML
            // errors reach the caller.
            try
            {
                FileStream stm = new FileStream(filename, FileMode.Open);
                LoadConfigFromStream(stm, SaveToDevice);
                stm.Close();
            }
            catch (System.IO.FileNotFoundException)
            {
            }
        }

        // Loads the configuration from the provided stream into the current working Canvas manager, if SaveToDevice is true the devices in .net are not used and are actually written to
        public void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            // DTDs and external resources are not fetched, and whitespace nodes are skipped, so
            // Read moves from element to element. A root element with any other name loads
            // nothing. Closing the reader also closes the stream.
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
            reader.MoveToContent();
            if (reader.Name == "DSPCanvasManager")
            {
                reader.Read();
                LoadConfigFromXml(reader, SaveToDevice);
            }
            reader.Close();
        }

        // Loads the configuration from the provided XML reader into the current working Canvas manager, if SaveToDevice is true the devices in .net are not used and are actually written to
        public void LoadConfigFromXml(System.Xml.XmlTextReader xmlIn, bool SaveToDevice)
        {
            // The reader may be positioned on the CanvasManager element or on the node just before
            // it; after one step, any other name leaves the project untouched.
            if (xmlIn.Name != "CanvasManager")
                xmlIn.Read();
            if (xmlIn.Name == "CanvasManager")
            {
                string tmp = null;
                tmp = xmlIn.GetAttribute("AutoAdd");
                // A missing AutoAdd or GridOn attribute keeps the current setting. Text other than
                // true or false, in any case, makes Boolean.Parse throw before any page is
                // cleared.
                if (tmp != null)
                    AutoAddOnlineDevices = Boolean.Parse(tmp);
                tmp = xmlIn.GetAttribute("GridOn");
                if (tmp != null)
                    this.DisplayGrid = Boolean.Parse(tmp);
                this.SuspendLayout();
                // The existing pages are replaced by the single default page, which is reused for
                // the first CanvasPage.
                this.NewCanvasProject();
                bool first = true;
                do
                {
                    if (!xmlIn.Read())
                        break;
                    // The first page element with content fills the existing tab and canvas, and
                    // later ones get a new tab and canvas through addPage. An empty element adds
                    // no page: for a later page its new tab is discarded, while on the first it
                    // only retitles tab 0 and leaves it free. For example, an empty page "A"
                    // followed by page "B" yields one tab titled "B" that holds B's items.
                    if (xmlIn.Name == "CanvasPage" && xmlIn.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        tmp = xmlIn.GetAttribute("Title");
                        TabPage p = first ? this.tabControl1.TabPages[0] : new TabPage("DSP Project"); if (tmp != null) p.Text = tmp;
                        if (!xmlIn.IsEmptyElement)
                        {
                            Canvas c = first ? _canvasPages[0] : new Canvas(this.subPresetServer, this.bulkParameterService);
                            if (!first)
                            {
                                this.addPage(p, c);
                            }
                            else
                                first = false;
                            // The canvas reads its own page content, and the loop continues
                            // reading from wherever the canvas leaves the reader.
                            c.LoadConfigFromXml(xmlIn, SaveToDevice);
                        }
                    }
                } while (!xmlIn.EOF && !(xmlIn.Name == "CanvasManager" && xmlIn.NodeType == System.Xml.XmlNodeType.EndElement));
                this.ResumeLayout();
            }
        }

        // Removes all canvas items from the visible canvas page
        public void clearPage()
        {
            // Clears every item from the selected canvas and repaints it. The tab and its canvas
            // stay in place.
            this._canvasPages[this.tabControl1.SelectedIndex].Controls.Clear();
            this._canvasPages[this.tabControl1.SelectedIndex].Invalidate();
        }

        // Displays a dialog to rename the visible canvas page
        public void renamePage()
        {
            // Opens a modal dialog on the selected tab page. Any title it sets is what
            // SaveConfigToXml writes as that page's Title.
            TabName newName = new TabName();
            newName.Page = this.tabControl1.SelectedTab;
            newName.ShowDialog();
        }

        // Sets the line weight of the newly created canvas items, does not effect visible narrow canvas items
        public void setCurrentCanvasLineWeight(CanvasLineWeight weight)
        {
            // Applies to all existing canvases and is kept for pages added later.
            _currentLineWeight = weight;
            foreach (var c in _canvasPages)
                c.CurrentLineWeight = weight;
        }
        // Retreives the current canvas line weight
        public CanvasLineWeight getCurrentCanvasLineWeight()
        {
            return _currentLineWeight;
        }

        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // The base colour is set first, so pages created later by addPage copy it. Each
                // existing canvas then gets the same colour; BackColor below works the same way.
                base.ForeColor = value;
                foreach (Canvas c in _canvasPages)
                    c.ForeColor = value;
            }
        }

        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                foreach (Canvas c in _canvasPages)
                    c.BackColor = value;
            }
        }
    }
}
