/*
 * Shows one networked device on the canvas as a fixed-size control: a model label, a scaled front
 * image framed in the device's status colour, and the device name. The device property subscribes
 * to the device's name, access and disposing events, so the control repaints on changes and
 * removes itself when the device goes away. Saving writes the item position and a Dev element with
 * type, MAC and device settings, and for online devices it can start a background bulk preset
 * save. Loading rebuilds the device from that element, passes its config on, and may offer a bulk
 * preset load. A right-click menu drives control surface, identify, copy, paste and delete through
 * a shared clipboard.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Threading.Tasks;

using ethHelper;
using CalmeVan;
using System.Text;
using CalmeVan.Delegates;
using ImageLibrary;
using GalraZo;
using System.IO;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using CalmeVan.Dalvitra_Devices.EthRemotes.WR5Eth;
using CalmeVan.Dalvitra_Devices.EthRemotes.neRD16M;
using static CalmeVan.CalmeVanConstants;

namespace BelvoTor
{
    /// <summary>
    /// Summary description for DeviceCanvasItem.
    /// </summary>
    public class DeviceCanvasItem : CanvasItem
    {
        /// <summary>
        /// Layout constants: a 16-pixel model label band at the top, a 30-pixel image band and a
        /// 16-pixel name band, all 150 pixels wide, giving a 150x62 control.
        /// </summary>
        const int IMAGE_HEIGHT = 30;
        const int IMAGE_WIDTH = 150;
        const int MODEL_HEIGHT = 16;
        const int NAME_HEIGHT = 16;

        private PrineLix.clipboard _clipboard;

        /// <summary>
        /// Both services are only passed through to the bulk preset save and load calls.
        /// </summary>
        private readonly IBulkParameterService bulkParameterService;
        private readonly DalvitraSubPresetServer subPresetServer;

        DalvitraDevice _dev;
        public DeviceCanvasItem(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, DalvitraDevice dev, int x = 0, int y = 0)
        {
            this.device = dev;
            this.bulkParameterService = bulkParameterService;
            this.subPresetServer = subPresetServer;

            // The null-conditional lets the item be built without a device; OnPaint then draws
            // nothing.
            this.Name = dev?.DeviceName;
            this.AccessibleName = dev?.DeviceName;
            this.Location = new Point(x, y);
            this.Size = new Size(IMAGE_WIDTH, IMAGE_HEIGHT + MODEL_HEIGHT + NAME_HEIGHT);
        }

        public PrineLix.clipboard Clipboard
        {
            get { return _clipboard; }
            set { _clipboard = value; }
        }

        protected override void Dispose(Boolean disposing)
        {
            // Going through the property unsubscribes from the device's events, so the device no
            // longer holds this control through its handlers.
            device = null;
            base.Dispose(disposing);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (device == null)
                return;

            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            // A zero-width clip leaves nothing to repaint, so the method returns before any
            // drawing.
            if (e.ClipRectangle.Width == 0)
            {
                if (e.ClipRectangle.Width == 0)
                    return;
            }

            try
            {
                // Painting is skipped while the control is being torn down or before its window
                // handle exists.
                if (IsDisposed || Disposing || !IsHandleCreated)
                    return;

                e.Graphics.Clear(BackColor);

                Bitmap frontImage = device.deviceFrontImage;

                // Trailing spaces and NUL characters are trimmed from both labels before they are
                // measured and centred.
                String deviceName = device.DeviceName.Trim(' ', '\0');
                String modelName = device.ModelName.Trim(' ', '\0');

                Boolean tallerThanWide = frontImage.Height > frontImage.Width;

                const int megaOffset = 0;

                // A portrait image may use 46 pixels, which is IMAGE_HEIGHT plus NAME_HEIGHT, so
                // it fills the image and name bands and the name moves to the top band.
                int renderHeight = tallerThanWide ? 46 : IMAGE_HEIGHT;

                Single xRatio = (Single)IMAGE_WIDTH / frontImage.Width;
                Single yRatio = (Single)renderHeight / frontImage.Height;

                // The smaller ratio keeps the aspect ratio while fitting both limits. A 300x60
                // image gets 0.5 from both and draws at 150x30; a 200x400 image is portrait, its
                // ratios are 0.75 and 0.115, and it draws at about 23x46.
                Single resizeRatio = Math.Min(xRatio, yRatio);

                Int32 newImageHeight = (Int32)(frontImage.Height * resizeRatio);
                Int32 newImageWidth = (Int32)(frontImage.Width * resizeRatio);

                // The image starts just below the model band and is centred horizontally within
                // the 150-pixel width.
                Rectangle rect = new Rectangle(CenterOnWidth(IMAGE_WIDTH, newImageWidth), MODEL_HEIGHT, newImageWidth, newImageHeight);

                e.Graphics.DrawImage(frontImage, rect);

                if (isSelected())
                {
                    PrineLix.ExtendedGraphics.DrawObjectSelection(e.Graphics, rect);
                }


                using (Pen ledPen = new Pen(device.StatusColor(), 4))
                {
                    // The frame around the image, 4 pixels wide, takes the device's status colour.
                    e.Graphics.DrawRectangle(ledPen, rect);
                }

                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                {
                    Single textName = e.Graphics.MeasureString(deviceName, Images.REGULAR_LABEL_FONT).Width;

                    if (tallerThanWide)
                    {
                        // For a portrait image only the device name is drawn, at the top; the
                        // model name is not shown.
                        e.Graphics.DrawString(deviceName, Images.REGULAR_LABEL_FONT, textBrush, CenterOnWidth(IMAGE_WIDTH, (Int32)textName), 2);
                    }
                    else
                    {
                        // For a landscape image the name sits 2 pixels below the drawn image and
                        // the model name goes in the top band.
                        e.Graphics.DrawString(deviceName, Images.REGULAR_LABEL_FONT, textBrush, CenterOnWidth(IMAGE_WIDTH, (Int32)textName), MODEL_HEIGHT + newImageHeight + 2 + megaOffset);

                        Single textModel = e.Graphics.MeasureString(modelName, Images.REGULAR_LABEL_FONT).Width;
                        e.Graphics.DrawString(modelName, Images.REGULAR_LABEL_FONT, textBrush, CenterOnWidth(IMAGE_WIDTH, (Int32)textModel), 2);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private int CenterOnWidth(int maxWidth, int itemWidth)
        {
            // Integer division then a floor of zero. Centring 100 in 150 gives 75 - 50 = 25; an
            // item wider than the space, such as 200, gives 0 and is left-aligned.
            return Math.Max(0, (maxWidth / 2) - (itemWidth / 2));
        }

        public override String CanvasItemName
        {
            get
            {
                if (Offline)
                {
                    return "OfflineDev";
                }
                else
                {
                    return "OnlineDev";
                }
            }
        }

        public Boolean Offline
        {
            get
            {
                // A missing device counts as offline, so CanvasItemName reports OfflineDev for an
                // empty item.
                return (_dev == null || device.deviceAccess.Offline == true);
            }
        }
        public Boolean Online
        {
            get
            {
                return !Offline;
            }
        }
        public DalvitraDevice device
        {
            get
            {
                return _dev;
            }
            set
            {
                // Handlers are removed from the old device before the new one is stored, so
                // replacing the device never leaves this control subscribed to both.
                if (_dev != null)
                {
                    _dev.onDeviceNameChange -= new delegateUIEvent(Invalidate);
                    _dev.deviceAccess.AccessChange -= new delegateUIEvent(Invalidate);
                    _dev.onDisposing -= new delegateUIEvent(_dev_onDisposing);
                }

                _dev = value;

                if (_dev != null)
                {
                    _dev.onDeviceNameChange += new delegateUIEvent(Invalidate);
                    _dev.deviceAccess.AccessChange += new delegateUIEvent(Invalidate);
                    _dev.onDisposing += new delegateUIEvent(_dev_onDisposing);
                }
            }
        }

        private void _dev_onDisposing()
        {
            // Detaches from the parent before disposing so the canvas stops listing it. The Delete
            // menu item reuses this path.
            this.Parent?.Controls.Remove(this);
            this.Dispose();
        }

        private String GetPresetSaveFilename(string presetFileName, String macAddress)
        {
            // Drops the last four characters, taken as the extension, and appends the MAC text.
            // Given "show.cfg" and MAC text M, the prefix is "showM". With no existing files
            // starting with it the name is "showM.pre"; with two matches it is "showM-2.pre". The
            // preset file name must be at least four characters long.
            String preFilename = presetFileName.Substring(0, presetFileName.Length - 4) + macAddress;
            String[] matches = Directory.GetFiles(Path.GetDirectoryName(presetFileName), Path.GetFileName(preFilename) + "*");
            String sfx = (matches.Length == 0) ? "" : "-" + matches.Length;

            return preFilename + sfx + ".pre";
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, Boolean copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("DeviceCanvasItem");

            // Copies leave out the position, so pasting onto another item keeps that item's
            // location.
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }

            if (device != null)
            {
                xmlOut.WriteStartElement("Dev");
                xmlOut.WriteAttributeString("DeviceType", device.DeviceType.ToString());
                xmlOut.WriteAttributeString("Mac", device.MacAddress_ToString);

                // Bulk presets are saved only when that save type is requested and the device is
                // online. The file name goes into the Dev element as PresetFile so a later load
                // can find it.
                if (saveDeviceSettings == canvasDeviceSaveType.SAVE_DEVICE_AND_PRESETS && device.deviceAccess.Offline == false)
                {
                    string sfname = GetPresetSaveFilename(presetFileName, device.MacAddress_ToString);
                    FileUtils.Touch(sfname);
                    // save the bulk presets
                    xmlOut.WriteAttributeString("PresetFile", sfname);

                    // The bulk save runs on a background task that is not awaited, so the XML is
                    // written while the presets are still being saved.
                    Task.Run(() => bulkParameterService.BulkPresetSave(sfname, device, subPresetServer, null));
                }

                // Device settings are written for any save type other than the enum's zero value,
                // and for an offline device whatever the type.
                if ((saveDeviceSettings != 0 || device.deviceAccess.Offline == true))
                    device.SaveConfigToXml(xmlOut);

                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// async void: the caller gets control back at the first await, and the caller cannot
        /// observe the bulk preset load finishing.
        /// </summary>
        public override async void LoadConfigFromXml(XmlTextReader xmlIn, Boolean SaveToDevice)
        {
            // Steps forward once when the reader is not yet on this item's element, such as when
            // it still sits on the enclosing element.
            if (xmlIn.Name != "DeviceCanvasItem")
            {
                xmlIn.Read();
            }

            if (xmlIn.Name == "DeviceCanvasItem")
            {
                // ReadFrom consumes the whole element and moves the reader past it, so the rest is
                // read from the XElement tree.
                if (XNode.ReadFrom(xmlIn) is XElement devCanvasItem)
                {
                    SetLocationFromXElement(devCanvasItem);

                    if (devCanvasItem.Element("Dev") is XElement dev)
                    {

                        // Assigned to the field, not through the device property, so the event
                        // subscriptions made in the property setter are not made here.
                        _dev = GetDeviceFromXElement(dev);

                        if (device != null)
                        {
                            // The Dev element's first child holds the device's own settings;
                            // without one the device is created but nothing is loaded into it.
                            if (dev.FirstNode is XElement node)
                            {

                                // The child is handed to the device through a separate reader
                                // built from its text, independent of the outer reader.
                                device.LoadConfigFromXml(XmlTextReaderFromXElement(node), SaveToDevice);

                                _findOnlineDev();

                                String bulkFileName = (String)dev.Attribute("PresetFile");

                                // The user is asked only for an online, non-failed device whose
                                // element named a preset file.
                                if (!device.deviceAccess.Offline
                                    && !device.deviceAccess.Failed
                                    && !String.IsNullOrEmpty(bulkFileName)
                                    && MessageBox.Show("Do you wish to load All presets for " + device.DeviceName, "Load All Presets?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    CalmeVan.frmPresetStatus status = new CalmeVan.frmPresetStatus();
                                    status.Show();

                                    // Progress created on the UI thread posts each report back to
                                    // it, so the status label can be updated safely from the
                                    // background load.
                                    Progress<String> progress = new Progress<String>(s => { status.LabelText = "Loading Preset " + s; });

                                    await Task.Run(() => bulkParameterService.BulkPresetLoad(bulkFileName, device, subPresetServer, progress));

                                    status.LabelText = "Bulk Presets Loaded";
                                    // Blocks for half a second so the finished message is visible
                                    // before the window closes.
                                    Task.Delay(500).Wait();
                                    status.Close();
                                }
                            }
                        }
                    }

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Serialises the node without formatting and wraps it in a fragment reader with an empty
        /// namespace context, giving the device a reader over just that element.
        /// </summary>
        private static XmlTextReader XmlTextReaderFromXElement(XNode xe)
        {
            XmlNamespaceManager xmlns = new XmlNamespaceManager(new NameTable());
            XmlParserContext context = new XmlParserContext(null, xmlns, null, XmlSpace.None);

            return new XmlTextReader(xe.ToString(SaveOptions.DisableFormatting), XmlNodeType.Element, context);
        }
        /// <summary>
        /// Unlike the base mapping, this one builds the rackmount type as the NE1088 model and also
        /// covers the four crossover types, which take the MAC as text, plus the two Ethernet
        /// remote types.
        /// </summary>
        protected override DalvitraDevice CreateDeviceForControlItem(DalvitraConstants.DEVICE_TYPE devType, string mac)
        {
            var macBytes = EthHelper.MacAddress_Convert(mac);

            switch (devType)
            {
                case DalvitraConstants.DEVICE_TYPE.AMP: return new PEMultiAmpDevice(macBytes, AMP_MODEL.MULTIAMP8250);
                case DalvitraConstants.DEVICE_TYPE.PE7206: return new PEMultiAmpDevice(macBytes, AMP_MODEL.PE7206);
                case DalvitraConstants.DEVICE_TYPE.PE6004: return new PEMultiAmpDevice(macBytes, AMP_MODEL.PE6004);
                case DalvitraConstants.DEVICE_TYPE.PE3206: return new PEMultiAmpDevice(EthHelper.MacAddress_Convert(mac), AMP_MODEL.PE3206);
                case DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT: return new NERackmountDevice(macBytes, NE_RACKMOUNT_MODEL.NE1088);
                case DalvitraConstants.DEVICE_TYPE.NE2424M: return new NE2424MDevice(macBytes);
                case DalvitraConstants.DEVICE_TYPE.PE4050CD: return new PEMultiAmpDevice(macBytes, AMP_MODEL.PE4050cd);
                case DalvitraConstants.DEVICE_TYPE.PROTEA_XOVER_AMP_MATRIX:
                case DalvitraConstants.DEVICE_TYPE.PROTEA_XOVER:
                case DalvitraConstants.DEVICE_TYPE.PROTEA_XOVER_MATRIX:
                case DalvitraConstants.DEVICE_TYPE.PROTEA_XOVER_AMP:
                    return new proteaCrossover(mac, devType);
                case DalvitraConstants.DEVICE_TYPE.WR5_ETH: return new WR5EthDevice(macBytes);
                case DalvitraConstants.DEVICE_TYPE.FADER_REMOTE_ETH: return new neRD16MEthDevice(macBytes);
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The menu is rebuilt on every right-click, so each entry reflects the device state at
            // that moment.
            if (e.Button == MouseButtons.Right && device != null)
            {
                ContextMenuStrip cms = new ContextMenuStrip();

                cms.Items.Add(new ToolStripMenuItem("Control Surface", null, _onControlSurfaceClick));

                // Identify is offered only for a device that is online and has not failed.
                if (device.deviceAccess.Offline == false && device.deviceAccess.Failed == false)
                    cms.Items.Add(new ToolStripMenuItem("Identify", null, _onIdentifyClick));

                cms.Items.Add(new ToolStripSeparator());

                if (_clipboard != null)
                {
                    cms.Items.Add(new ToolStripMenuItem("Copy", null, _onCopyClick));

                    if (device.deviceAccess.Failed == false)
                    {
                        // Paste appears only when the clipboard was last filled from a device of
                        // the same type, since copy stores the type name in ClipboardString2.
                        if (_clipboard.ClipboardString2 == device.DeviceType.ToString())
                        {
                            cms.Items.Add(new ToolStripMenuItem("Paste", null, _onPasteClick));
                        }
                    }
                }

                cms.Items.Add(new ToolStripMenuItem("Delete", null, _onDeleteClick));

                // The menu opens at the click point, given in this control's coordinates.
                cms.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }
        private void _onDeleteClick(object sender, EventArgs e)
        {
            _dev_onDisposing();
        }

        protected override void _onCopyClick(object sender, EventArgs e)
        {

            if (_clipboard != null && device != null)
            {
                // The lock is held while the stream is written and both descriptive strings are
                // set, so they stay consistent with each other.
                _clipboard.acquireLock();
                device.CopyToStream(_clipboard.newClipboardStream(), new UTF8Encoding());
                _clipboard.ClipboardString = device.ToString();
                _clipboard.ClipboardString2 = device.DeviceType.ToString();
                _clipboard.releaseLock();
            }
        }

        protected override void _onPasteClick(object sender, EventArgs e)
        {
            if (_clipboard != null && device != null)
            {
                _clipboard.acquireLock();
                try
                {
                    // Loads the copied settings into this device with the flag set to true; the
                    // finally block releases the lock even if loading throws.
                    device.LoadConfigFromStream(_clipboard.clipboardStream(), true);
                }
                finally
                {
                    _clipboard.releaseLock();
                }
            }
        }

        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            // Raises the double-click event, so whatever the canvas does on a double-click also
            // runs for this menu item.
            OnDoubleClick(e);
        }

        private void _onIdentifyClick(object sender, EventArgs e)
        {
            // Only reachable from the menu, which offers it for online, non-failed devices.
            device.IdendifyDevice();
        }
    }
}
