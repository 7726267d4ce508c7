/*
 * Serves as the abstract base for controls placed on a canvas: it tracks selection and line
 * weight, moves and hit-tests the control, and wraps XML save and load around abstract per-item
 * methods. Saving to a file or stream writes a DSPCanvasItem root and hands the open writer to
 * SaveConfigToXml. Loading skips to that root, steps onto its first child and hands the reader to
 * LoadConfigFromXml. Derived classes read attributes with the protected XElement helpers and build
 * devices through the virtual CreateDeviceForControlItem, which GetDeviceFromXElement calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ethHelper;
using GalraZo;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.NE2424M;
using PrineLix;

namespace BelvoTor
{
    /// <summary>
    /// Summary description for CanvasItem.
    /// This is the base class for all items we place on the canvas.
    /// </summary>
    public abstract class CanvasItem : Control
    {
        public delegate void CanvasItemDelegate(CanvasItem ci);
        /// <summary>
        /// Raised by _findOnlineDev with this item as the argument; with no subscriber nothing
        /// happens.
        /// </summary>
        public event CanvasItemDelegate findOnlineDevice;

        protected Boolean is_selected;

        protected CanvasLineWeight _lineWeight = CanvasLineWeight.Small;
        /// <summary>
        /// Repaints only when the value actually changes, so assigning the same weight again costs
        /// no redraw.
        /// </summary>
        public CanvasLineWeight LineWeight
        {
            get { return _lineWeight; }
            set
            {
                if (_lineWeight != value)
                {
                    _lineWeight = value;
                    Invalidate();
                }
            }
        }

        public abstract String CanvasItemName
        {
            get;
        }

        protected CanvasItem() : base()
        {
            // Double buffering lets each paint be composed off-screen before it is shown, so
            // moving an item does not flicker.
            DoubleBuffered = true;
        }

        public abstract void SaveConfigToXml(XmlTextWriter xmlOut, Boolean copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName);
        public abstract void LoadConfigFromXml(XmlTextReader xmlIn, Boolean SaveToDevice);

        public virtual Rectangle boundingBox()
        {
            return Bounds;
        }

        public Boolean isSelected()
        {
            return this.is_selected;
        }

        public virtual void select(Boolean selected)
        {
            this.is_selected = selected;
            this.Invalidate();
        }

        /// <summary>
        /// Inflates the bounds by dist on every side before testing. With the default 2, bounds at
        /// (10,10) sized 20x20 become (8,8) sized 24x24, so a point at (9,9) counts as close.
        /// </summary>
        public virtual Boolean isCloseToPoint(PointF pnt, Single dist = 2)
        {
            return RectangleF.Inflate(Bounds, dist, dist).Contains(pnt);
        }

        public Boolean isContainedInRec(Rectangle rect)
        {
            // Both corners must lie inside rect. Rectangle.Contains excludes the right and bottom
            // edges, and p2 is the point just past the control, so rect needs at least one extra
            // pixel. A 90x90 item at (10,10) is not contained in (0,0,100,100), because p2 is
            // (100,100).
            Point p1 = new Point(this.Location.X, this.Location.Y);
            Point p2 = new Point(this.Location.X + this.Width, this.Location.Y + this.Height);
            return (rect.Contains(p1) && rect.Contains(p2));
        }

        public Single X
        {
            get { return this.Location.X; }
        }
        public Single Y
        {
            get { return this.Location.Y; }
        }

        public void move(PointF p)
        {
            // Negative coordinates are clamped to zero so an item cannot be dragged off the top or
            // left. The cast then truncates, so (-3.7, 5.9) becomes (0, 5).
            if (p.X < 0) p.X = 0;
            if (p.Y < 0) p.Y = 0;

            this.Location = new Point((int)p.X, (int)p.Y);
            // Passing true also repaints any child controls at the new position.
            this.Invalidate(true);
        }
        public void MoveBy(Single xs, Single ys)
        {
            // A relative move; it goes through move so the same clamping and truncation apply.
            this.move(new PointF(this.Location.X + xs, this.Location.Y + ys));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.isSelected())
            {
                // Only the clip rectangle gets the selection marking, which is the region being
                // repainted, not necessarily the whole control.
                ExtendedGraphics.DrawObjectSelection(e.Graphics, e.ClipRectangle);
            }
        }

        protected void _findOnlineDev()
        {
            if (findOnlineDevice != null)
                findOnlineDevice(this);
        }

        public virtual void copyToClipboard()
        {
            // Reuses the context-menu handler with a null EventArgs, so overrides must not rely on
            // e.
            _onCopyClick(this, null);
        }
        protected virtual void _onCopyClick(object sender, EventArgs e)
        {
        }

        public virtual void pasteFrontClipboard()
        {
            _onPasteClick(this, null);
        }
        protected virtual void _onPasteClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This saved off the current device canvas item.
        /// </summary>
        /// <param name="filename"></param>
        public virtual void SaveConfigToFile(String filename)
        {
            // With no encoding given, the file is written as UTF-8.
            SaveConfigToFile(filename, new UTF8Encoding());
        }

        /// <summary>
        /// This saved off the current device canvas item.
        /// </summary>
        /// <param name="filename"></param>
        public virtual void SaveConfigToFile(String filename, Encoding encoding)
        {
            if (encoding == null)
                encoding = new UTF8Encoding();

            // FileMode.Create truncates an existing file, so each save replaces the previous
            // contents.
            FileStream outputFile = new FileStream(filename, FileMode.Create);

            this.SaveConfigToStream(outputFile, encoding, filename);

            outputFile.Close();
        }
        public virtual void SaveConfigToStream(Stream stream, Encoding encoding, String filename)
        {
            // create XML output stream
            XmlTextWriter xmlout = new XmlTextWriter(stream, encoding);
            xmlout.Formatting = System.Xml.Formatting.Indented;
            xmlout.WriteStartDocument();
            xmlout.WriteComment(" Dalvitra System Software Configuration File ");
            xmlout.WriteComment(" Modifying this generated file will render it invalid ");

            xmlout.WriteStartElement("DSPCanvasItem");

            // The derived item writes its own element inside this root, with copy false so its
            // position is kept.
            xmlout.WriteAttributeString("Version", "1.0");
            //save settings
            this.SaveConfigToXml(xmlout, false, canvasDeviceSaveType.SAVE_DEVICE, filename);

            xmlout.WriteEndElement();
            xmlout.WriteEndDocument();

            // close XML stream	
            xmlout.Close();
        }

        /// <summary>
        /// Builds the same document as SaveConfigToStream without the header comments and with copy
        /// true, so derived items leave out their position.
        /// </summary>
        public void CopyToStream(Stream stream, Encoding encoding)
        {
            // create XML output stream
            XmlTextWriter xmlout = new XmlTextWriter(stream, encoding);
            xmlout.Formatting = System.Xml.Formatting.Indented;
            xmlout.WriteStartDocument();
            xmlout.WriteStartElement("DSPCanvasItem");

            //save settings
            SaveConfigToXml(xmlout, true, canvasDeviceSaveType.SAVE_DEVICE, "");

            xmlout.WriteEndElement();
            xmlout.WriteEndDocument();

            // close XML stream	
            xmlout.Flush();
        }

        /// <summary>
        /// Load the configuration file to populate this canvas item and the devices it may contain.
        /// </summary>
        /// <param name="filename"></param>
        public virtual void LoadConfigFromFile(String filename, Boolean SaveToDevice)
        {
            // Only a missing file is swallowed and leaves the item unchanged; any other I/O or XML
            // error propagates to the caller.
            try
            {
                FileStream inputFile = new FileStream(filename, FileMode.Open);

                this.LoadConfigFromStream(inputFile, SaveToDevice);

                inputFile.Close();
            }
            catch (FileNotFoundException)
            {
            }
        }

        public virtual void LoadConfigFromStream(Stream stream, Boolean SaveToDevice)
        {
            // create a XMLtextReader its easier to use than xmldocument object
            XmlTextReader xmlin = new XmlTextReader(stream);
            // Clearing the resolver stops the reader from fetching external entities or DTDs named
            // in the file.
            xmlin.XmlResolver = null;
            xmlin.WhitespaceHandling = WhitespaceHandling.None;
            // MoveToContent skips the declaration and comments written by SaveConfigToStream and
            // stops on the root element. A file whose root has any other name loads nothing and
            // raises no error.
            xmlin.MoveToContent();
            if (xmlin.Name == "DSPCanvasItem")
            {
                // Steps onto the first child, which is where derived LoadConfigFromXml
                // implementations expect to start.
                xmlin.Read();
                this.LoadConfigFromXml(xmlin, SaveToDevice);
            }
        }

        protected void SetLocationFromXElement(XElement xe)
        {
            // A missing attribute casts to null; a non-numeric value makes the cast throw. Both
            // attributes must be present or the location stays as it was, which is how a copy
            // written without X and Y keeps the current position.
            Int32? X = (Int32?)xe.Attribute("X");
            Int32? Y = (Int32?)xe.Attribute("Y");

            if (X != null && Y != null)
            {
                Location = new Point(X.Value, Y.Value);
            }
        }
        protected void SetWidthAndHeightFromXElement(XElement xe)
        {
            Int32? W = (Int32?)xe.Attribute("Width");
            Int32? H = (Int32?)xe.Attribute("Height");

            if (W != null && H != null)
            {
                this.Width = W.Value;
                this.Height = H.Value;
            }
        }
        protected void SetLineWeightFromXElement(XElement xe)
        {
            CanvasLineWeight _lineWeight;

            // A missing attribute yields a null string, so TryParse fails and the current weight
            // is kept; on success the property setter triggers a repaint.
            if (Enum.TryParse((String)xe.Attribute("LineWeight"), out _lineWeight))
            {
                LineWeight = _lineWeight;
            }
        }

        /// <summary>
        /// The prefix is joined to R, G and B; a prefix of "Fill" reads FillR, FillG and FillB. Any
        /// missing channel gives null, and the result is always fully opaque.
        /// </summary>
        protected Color? GetColorRGBFromXElement(XElement xe, String attributePrefix)
        {
            Int32? R = (Int32?)xe.Attribute(attributePrefix + "R");
            Int32? G = (Int32?)xe.Attribute(attributePrefix + "G");
            Int32? B = (Int32?)xe.Attribute(attributePrefix + "B");

            if (R != null && G != null && B != null)
            {
                return Color.FromArgb(255, R.Value, G.Value, B.Value);
            }
            return null;
        }

        protected DalvitraDevice GetDeviceFromXElement(XElement xe)
        {
            String mac = (String)xe.Attribute("Mac");

            DalvitraConstants.DEVICE_TYPE devType;

            // Both a Mac attribute and a DeviceType that parses as the enum are needed; otherwise
            // no device is created.
            if (mac != null && Enum.TryParse((String)xe.Attribute("DeviceType"), out devType))
            {
                return CreateDeviceForControlItem(devType, mac);
            }
            return null;
        }
        /// <summary>
        /// Maps a device type to a new device built from the MAC text; unlisted types return null.
        /// Derived classes override this to map more types or choose other models.
        /// </summary>
        protected virtual DalvitraDevice CreateDeviceForControlItem(DalvitraConstants.DEVICE_TYPE devType, string mac)
        {
            var macBytes = EthHelper.MacAddress_Convert(mac);

            switch (devType)
            {
                case DalvitraConstants.DEVICE_TYPE.AMP: return new PEMultiAmpDevice(macBytes, CalmeVanConstants.AMP_MODEL.MULTIAMP8250);
                case DalvitraConstants.DEVICE_TYPE.PE7206: return new PEMultiAmpDevice(macBytes, CalmeVanConstants.AMP_MODEL.PE7206);
                case DalvitraConstants.DEVICE_TYPE.PE6004: return new PEMultiAmpDevice(macBytes, CalmeVanConstants.AMP_MODEL.PE6004);
                case DalvitraConstants.DEVICE_TYPE.PE3206: return new PEMultiAmpDevice(EthHelper.MacAddress_Convert(mac), CalmeVanConstants.AMP_MODEL.PE3206);
                case DalvitraConstants.DEVICE_TYPE.PE4050CD: return new PEMultiAmpDevice(macBytes, CalmeVanConstants.AMP_MODEL.PE4050cd);
                case DalvitraConstants.DEVICE_TYPE.NE_RACKMOUNT: return new NERackmountDevice(macBytes, CalmeVanConstants.NE_RACKMOUNT_MODEL.NEVIEW2);
                case DalvitraConstants.DEVICE_TYPE.NE2424M: return new NE2424MDevice(macBytes);
            }
            return null;
        }
    }
}
