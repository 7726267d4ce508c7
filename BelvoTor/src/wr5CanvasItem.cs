/*
 * Shows one wr5 remote on the canvas as a picture, with a "Modified" label above and the remote's
 * name below, and offers a right-click menu to copy, paste, identify, save or delete it. Two
 * references are held: the wr5 itself, whose pending-change, name-change and disposed events
 * update the labels or remove the item, and an owner DalvitraDevice, whose disposal also removes
 * it. Copy and paste go through an assigned clipboard object under its lock. The remote's settings
 * round-trip through SaveConfigToXml and LoadConfigFromXml inside a WR5Element. Label updates wait
 * for a window handle and are marshalled to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using CalmeVan.Dalvitra_Devices.Remotes;
using CalmeVan;
using PrineLix;
using ImageLibrary;

namespace BelvoTor
{
    /// <summary>
    /// Canvas item to represent a single wr5 remote.
    /// </summary>
    class wr5CanvasItem : CanvasItem
    {
        /// <summary>
        /// Covers most of the item, so its mouse events are forwarded to the item.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Shows the remote's name along the bottom edge.
        /// </summary>
        private Label lblName;
        /// <summary>
        /// Visible only while the remote reports changesPending.
        /// </summary>
        private Label lblMod;

        //device
        wr5 _wr5;

        //Owner device if available
        DalvitraDevice _dev;

        //system clipboard
        clipboard _clipboard;

        public wr5CanvasItem()
        {
            // The parameterless form gives the item a remote with serial 0 and a PEMultiAmpDevice
            // owner with both DSP flags set, so WR5 and device are non-null from the start.
            InitializeComponent();
            init();

            //Create empty wr5 for init purposes
            this.WR5 = new wr5(0);
            //And some stuff for the device to make sure we mask if correctly...
            CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice _dev = new CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice();
            _dev.dsp1Installed = true;
            _dev.dsp2Installed = true;
            this.device = _dev;
        }
        public wr5CanvasItem(DalvitraDevice dev, wr5 wr, int x, int y)
        {
            InitializeComponent();
            init();

            // The device is attached before the remote, and the location is set last.
            this.device = dev;
            this.WR5 = wr;
            this.Location = new Point(x, y);
        }
        private void init()
        {
            pictureBox1.MouseDown += new MouseEventHandler(pictureBox1_MouseDown);
            pictureBox1.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
            pictureBox1.MouseUp += new MouseEventHandler(pictureBox1_MouseUp);
            pictureBox1.DoubleClick += new EventHandler(pictureBox1_DoubleClick);

            // The picture box stretches the image to its 57x92 area.
            pictureBox1.Image = ImageLibrary.Images.ProductImage("wr5-front");
        }
        protected override void Dispose(bool disposing)
        {
            //Remove event handlers
            this.device = null;
            // Clearing both properties before base disposal detaches every handler from the device
            // and the remote.
            this.WR5 = null;

            base.Dispose(disposing);
        }

        public DalvitraDevice device
        {
            get
            {
                return _dev;
            }
            set
            {
                // Only disposal is tracked for the owner device; that event removes the item.
                if (_dev != null)
                    _dev.onDisposing -= new CalmeVan.Delegates.delegateUIEvent(_dev_onDisposing);

                _dev = value;
                if (_dev != null)
                    _dev.onDisposing += new CalmeVan.Delegates.delegateUIEvent(_dev_onDisposing);
            }
        }
        void _dev_onDisposing()
        {
            
            this.Parent?.Controls.Remove(this);
            base.Dispose();
        }

        /// <summary>
        /// WR5 attached to this canvas item
        /// </summary>
        public wr5 WR5
        {
            get
            {
                return _wr5;
            }
            set
            {
                //Remove event handlers
                if (_wr5 != null)
                {
                    _wr5.onPendingChange -= new CalmeVan.Delegates.delegateUIEvent(_wr5_onPendingChange);
                    _wr5.onNameChange -= _wr5_onNameChange;
                    // The remote's onDisposed is routed to the same handler as the device's
                    // disposal, so either one going away removes the item.
                    _wr5.onDisposed -= _dev_onDisposing;
                }

                //Set device and add events if not null
                _wr5 = value;
                if (_wr5 != null)
                {
                    // Syncs both labels with the new remote before subscribing; both return early
                    // until a handle exists.
                    _wr5_onPendingChange();
                    _wr5_onNameChange();

                    _wr5.onPendingChange += new CalmeVan.Delegates.delegateUIEvent(_wr5_onPendingChange);
                    _wr5.onNameChange += _wr5_onNameChange;
                    _wr5.onDisposed += _dev_onDisposing;
                }
            }
        }
        void _wr5_onNameChange()
        {
            // Returns when there is no remote, the item is disposed or it has no handle yet;
            // OnHandleCreated reruns both label handlers.
            if (_wr5 == null || this.IsDisposed || !this.IsHandleCreated) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_wr5_onNameChange));
                return;
            }

            lblName.Text = _wr5.name;
        }
        void _wr5_onPendingChange()
        {
            if (_wr5 == null || this.IsDisposed || !this.IsHandleCreated) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_wr5_onPendingChange));
                return;
            }

            lblMod.Visible = _wr5.changesPending;
        }

        /// <summary>
        /// Clipboard to assign to the WR5
        /// </summary>
        public clipboard Clipboard
        {
            get
            {
                return _clipboard;
            }
            set
            {
                // Must be set by the owner for Copy and Paste to work, and for the right-click
                // menu to open at all.
                _clipboard = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Exceptions from clearing are swallowed; base painting still runs.
                e.Graphics.Clear(Color.White);
            }
            catch (Exception)
            { }

            base.OnPaint(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Catches up on label updates that were skipped before the handle existed.
            this._wr5_onPendingChange();
            this._wr5_onNameChange();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            //right click is special
            if (e.Button == MouseButtons.Right)
            {
                // Without an owner device, a clipboard and a remote, no menu opens.
                if (_dev != null && _clipboard != null && _wr5 != null)
                {
                    ContextMenuStrip cms = new ContextMenuStrip();
                    cms.Items.Add(new ToolStripMenuItem("Control Surface", null, new EventHandler(_onControlSurfaceClick)));

                    cms.Items.Add(new ToolStripSeparator());

                    // Paste also needs the device not failed and a "WR5" tag on the clipboard.
                    cms.Items.Add(new ToolStripMenuItem("Copy", null, new EventHandler(_onCopyClick)));
                    //Only add paste if the DSP item is functional
                    //and the clipboard item has a wr5 in it
                    if (!_dev.deviceAccess.Failed && _clipboard.ClipboardString == "WR5")
                        cms.Items.Add(new ToolStripMenuItem("Paste", null, new EventHandler(_onPasteClick)));
                    cms.Items.Add(new ToolStripMenuItem("Delete", null, new EventHandler(_onDeleteClick)));

                    // Identify and Save To Remote need the device online and not failed, and Save
                    // To Remote shows only while changes are pending.
                    if (!_dev.deviceAccess.Offline && !_dev.deviceAccess.Failed)
                    {
                        cms.Items.Add(new ToolStripSeparator());
                        cms.Items.Add(new ToolStripMenuItem("Identify", null, new EventHandler(_onIdentClick)));
                        if (_wr5.changesPending)
                            cms.Items.Add(new ToolStripMenuItem("Save To Remote", null, new EventHandler(_onSaveClick)));
                    }

                    cms.Show(this, new Point(e.X, e.Y));
                }
            }

            //let our base have this as well
            base.OnMouseUp(e);
        }
        private void _onIdentClick(object sender, EventArgs e)
        {
            // The null-conditional call does nothing if the remote was cleared after the menu
            // opened.
            this._wr5?.IdentifyRemote();
        }
        private void _onSaveClick(object sender, EventArgs e)
        {
            this._wr5?.saveSettings();
        }
        private void _onDeleteClick(object sender, EventArgs e)
        {
            this._dev_onDisposing();
        }
        protected override void _onCopyClick(object sender, EventArgs e)
        {
            if (_clipboard != null && _wr5 != null)
            {
                _clipboard.acquireLock();
                // Copies the remote's settings, not the canvas item, tagged "WR5" so any wr5
                // item's menu offers Paste.
                this.WR5.CopyToStream(
                    _clipboard.newClipboardStream(),
                    new UTF8Encoding());
                _clipboard.ClipboardString = "WR5";
                _clipboard.ClipboardString2 = "CANVASITEM";
                _clipboard.releaseLock();
            }
        }
        protected override void _onPasteClick(object sender, EventArgs e)
        {
            // Rechecks the tag at click time; loading runs under the clipboard lock, which is
            // released even if loading throws.
            if (_clipboard != null && _wr5 != null && _clipboard.ClipboardString == "WR5")
            {
                _clipboard.acquireLock();
                try
                {
                    this.WR5.LoadConfigFromStream(
                        _clipboard.clipboardStream(),
                        true);
                }
                finally
                {
                    _clipboard.releaseLock();
                }
            }
        }
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        public override string CanvasItemName
        {
            get
            {
                return "wr5Dev";
            }
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            //use a nice encompassing <PresetFile> field here
            xmlOut.WriteStartElement("WR5CanvasItem");

            //Save location
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }

            //Save the remote's settings
            xmlOut.WriteStartElement("WR5Element");
            // The remote's own XML sits inside <WR5Element Serial>, which sits inside
            // <WR5CanvasItem X Y>; X and Y are omitted for copies.
            xmlOut.WriteAttributeString("Serial", _wr5.serialNumber.ToString());
            this.WR5?.SaveToXml(xmlOut, 0);
            xmlOut.WriteEndElement();

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            //make sure we're starting at the right spot
            if (xmlIn.Name != "WR5CanvasItem")
                xmlIn.Read();

            if (xmlIn.Name == "WR5CanvasItem")
            {
                // Any exception while loading is swallowed, so bad input can leave the location
                // changed but the remote unloaded.
                try
                {
                    //Read in the position
                    {
                        // Position comes from the reader's attributes; a missing X or Y keeps that
                        // coordinate of the current location, and int.Parse throws on non-numeric
                        // text.
                        string val = xmlIn.GetAttribute("X");
                        Point point = this.Location;
                        if (val != null)
                            point.X = int.Parse(val);
                        val = xmlIn.GetAttribute("Y");
                        if (val != null)
                            point.Y = int.Parse(val);

                        this.Location = point;
                    }

                    //get the next element
                    xmlIn.Read();

                    // Read moves to the next node; the remote is loaded only if that node is
                    // WR5Element.
                    if (xmlIn.Name == "WR5Element")
                    {
                        //See if we should create a new one or work with an existing
                        string val = xmlIn.GetAttribute("Serial");
                        // Serial defaults to 0 and only matters when no remote is attached yet;
                        // otherwise the attached remote receives the settings.
                        int serial = 0;
                        if (val != null)
                            serial = int.Parse(val);

                        //create if necessary
                        if (this.WR5 == null)
                            this.WR5 = new wr5(serial);

                        //Send to the wr5
                        this.WR5.LoadConfigFromXml(xmlIn);

                        //Find the best matching online item
                        this._findOnlineDev();
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        #region Windows Form Designer

        /// <summary>
        /// Sets the item size to 60x116 first, because the child sizes and positions are computed
        /// from Width and Height: the picture is 57x92 at y 12, and the labels are 57x11 at y 1 and
        /// y 104.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMod = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // wr5Device
            // 
            this.Size = new System.Drawing.Size(60, 116);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(1, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(this.Width-3, 92);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblMod
            // 
            this.lblMod.Location = new System.Drawing.Point(1,1);
            this.lblMod.Size = new System.Drawing.Size(this.Width - 3, 11);
            this.lblMod.BackColor = System.Drawing.Color.White;
            this.lblMod.Visible = false;
            this.lblMod.Text = "Modified";
            this.lblMod.ForeColor = System.Drawing.Color.Firebrick;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(1, this.Height - 12);
            this.lblName.Size = new System.Drawing.Size(this.Width - 3, 11);
            this.lblName.Text = "Name";
            this.lblName.Visible = true;
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.BackColor = System.Drawing.Color.White;
            // 
            // Controls
            // 
            this.Controls.Add(this.lblMod);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.pictureBox1);
            this.Name = "wr5CanvasItem";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
