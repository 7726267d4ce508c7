/*
 * Draws an RD8C product image with a name caption on the canvas and ties the item's life to one
 * DalvitraDevice. The device setter subscribes to the device's name-change and disposing events. A
 * name change rebuilds the caption and repaints, while disposal, or the Delete menu item, removes
 * the item from its parent and disposes it. Location, device type and MAC round-trip through
 * SaveConfigToXml and LoadConfigFromXml.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using PrineLix;
using ImageLibrary;

namespace BelvoTor
{
    /// <summary>
    /// RD8C Canvas Item
    /// </summary>
    class rd8cCanvasItem : CanvasItem
    {
        /// <summary>
        /// Set only through the device property, so event subscriptions stay paired with the
        /// reference.
        /// </summary>
        protected DalvitraDevice _dev;
        /// <summary>
        /// Caption drawn under the image; null until the first name change runs with a handle.
        /// </summary>
        string name;
        Image rd8CImage;

        public rd8cCanvasItem()
        {
            init();
            // Gives the item a fresh PEMultiAmpDevice, so the name and disposing handlers are
            // attached from the start.
            device = new PEMultiAmpDevice() as DalvitraDevice;
        }
        public rd8cCanvasItem(DalvitraDevice dev, int x, int y)
        {
            init();
            
            //Set size and location
            this.Location = new Point(x, y);

            //Setup the device
            device = dev;
        }
        private void init()
        {
            //Set size
            this.Size = new Size(131, 77);

            // Loaded once here and reused on every paint.
            rd8CImage = Images.ProductImage("rd8c-front");
        }
        protected override void Dispose(bool disposing)
        {

            // Clearing device afterwards unsubscribes both handlers from the device.
            base.Dispose(disposing);
            this.device = null;
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            // Any drawing exception is swallowed, so a failed paint leaves the item blank rather
            // than raising.
            try
            {
                e.Graphics.Clear(Color.White);
                //Draw the picture
                Rectangle r = new Rectangle(1, 1, this.Width-1, this.Height-12);
                // The image fills all but a 12 px strip at the bottom; at 131x77 that is a 130x65
                // rectangle, with the caption drawn from y 65 and the selection outline drawn
                // around the image only.
                e.Graphics.DrawImage(rd8CImage, r);
                //Draw the name label
                e.Graphics.DrawString(name, Images.REGULAR_LABEL_FONT, Brushes.Black, 0, Height - 12);

                //if selected draw that too
                if (this.isSelected())
                    PrineLix.ExtendedGraphics.DrawObjectSelection(e.Graphics, r);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Called after the window handle has been created
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Name changes that arrived before the handle existed were dropped by the guard in
            // _dev_onDeviceNameChange, so it is rerun now.
            base.OnHandleCreated(e);
            //Perform any events we've missed
            _dev_onDeviceNameChange();
        }

        /// <summary>
        /// Triggered when the mouse button is released on the RD8C
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            //right click is special
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens on right-button release; the base handler runs for every button
                // afterwards.
                ContextMenuStrip cms = new ContextMenuStrip()
                {
                    Items = 
                    {
                        new ToolStripMenuItem("Control Surface", null, new EventHandler(_onControlSurfaceClick)),
                        new ToolStripSeparator(),
                        new ToolStripMenuItem("Delete", null, new EventHandler(_onDeleteClick))
                    }
                };

                cms.Show(this, new Point(e.X, e.Y));
            }

            //let our base have this as well
            base.OnMouseUp(e);
        }
    
        private void _onDeleteClick(object sender, EventArgs e)
        {
            // Deleting takes the same path as the device being disposed.
            this._dev_onDisposing();
        }
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            // Writes <RD8CCanvasItem X Y> with a <Dev DeviceType Mac/> child when a device is set;
            // X and Y are left out for copies.
            xmlOut.WriteStartElement("RD8CCanvasItem");

            //Save location
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }

            //Save the device
            if (this._dev != null)
            {
                xmlOut.WriteStartElement("Dev");
                xmlOut.WriteAttributeString("DeviceType", _dev.DeviceType.ToString());
                xmlOut.WriteAttributeString("Mac", _dev.MacAddress_ToString);
                xmlOut.WriteEndElement();
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            //make sure we're starting at the right spot
            if (xmlIn.Name != "RD8CCanvasItem")
                xmlIn.Read();

            // One Read is tried to reach the element; if the reader is still elsewhere, nothing
            // loads and no repaint is requested.
            if (xmlIn.Name == "RD8CCanvasItem")
            {
                var xe = XElement.ReadFrom(xmlIn) as XElement;
                if (xe != null)
                {
                    //Read the location
                    SetLocationFromXElement(xe);

                    {
                        //Read the device
                        XElement dev = xe.Element("Dev");
                        if (dev != null)
                        {
                            // The device is replaced only when GetDeviceFromXElement returns one;
                            // otherwise the current device stays.
                            DalvitraDevice d = GetDeviceFromXElement(dev);
                            if (d != null)
                            {
                                device = d;
                                _findOnlineDev();
                            }
                        }
                    }
                }

                this.Invalidate();
            }
        }
        //Setup device to do above callbacks
        public DalvitraDevice device
        {
            get
            {
                return _dev;
            }
            set
            {
                // Old handlers come off first, so a replaced device no longer renames or deletes
                // this item.
                if (_dev != null)
                {
                    _dev.onDeviceNameChange -= new CalmeVan.Delegates.delegateUIEvent(_dev_onDeviceNameChange);
                    _dev.onDisposing -= new CalmeVan.Delegates.delegateUIEvent(_dev_onDisposing);
                }

                _dev = value;
                if (_dev != null)
                {
                    // Refreshes the caption for the new device before subscribing; this does
                    // nothing until a handle exists.
                    _dev_onDeviceNameChange();
                    _dev.onDeviceNameChange += new CalmeVan.Delegates.delegateUIEvent(_dev_onDeviceNameChange);
                    _dev.onDisposing += new CalmeVan.Delegates.delegateUIEvent(_dev_onDisposing);
                }
            }
        }
        void _dev_onDisposing()
        {
            
            this.Parent?.Controls.Remove(this);
            // Calls the base Dispose, which runs the Dispose(bool) override above and so clears
            // device.
            base.Dispose();
        }
        void _dev_onDeviceNameChange()
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;
            // Marshals to the UI thread, then builds the caption: a device named "Stage Left"
            // gives "RD8C: Stage Left", and a null device gives "RD8C".
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this._dev_onDeviceNameChange));
                return;
            }

            //set the title bar
            name = (_dev == null ? "RD8C" : "RD8C: " + _dev.DeviceName);
            this.Invalidate();
        }
        public override string CanvasItemName
        {
            get
            {
                return "RD8C";
            }
        }


    }
}
