/*
 * A canvas item that shows one button for putting a list of amplifier devices, identified by MAC,
 * into or out of standby together. The button's mouse and key events are passed on to the item's
 * own handlers, and a left click that did not move the item toggles standby on every linked
 * device. The item subscribes to each device's standby change event and, on the UI thread, colours
 * the button red when all linked devices are in standby. It saves its position and device MACs as
 * XML and supports copy and paste of that XML through the shared software clipboard.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using PrineLix;
using static PrineLix.clipboard;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using System.ComponentModel;

namespace BelvoTor
{

    public class shutdownCanvasItem : CanvasItem
    {
        /// <summary>
        /// Linked devices. Assigning through ShutdownDevs also manages event subscriptions, while
        /// loading from XML clears and refills this list directly.
        /// </summary>
        List<shutdownDev> _shutdownDevs = new List<shutdownDev>();

        public shutdownCanvasItem(int x, int y)
        {
            InitializeComponent();
            Location = new Point(x, y);
            // This fixed size replaces the size from InitializeComponent, and the docked button
            // fills it.
            this.Size = new Size(80, 30);

            // The button covers the whole item, so its events are forwarded to make the item react
            // to presses, drags and keys as if they hit the item itself.
            button1.MouseDown += new MouseEventHandler(button1_MouseDown);
            button1.MouseMove += new MouseEventHandler(button1_MouseMove);
            button1.MouseUp += new MouseEventHandler(button1_MouseUp);
            button1.KeyDown += new KeyEventHandler(button1_KeyDown);

            button1.Text = "Standby Button";
        }

        public List<shutdownDev> ShutdownDevs
        {
            // Unsubscribes from every device in the old list before replacing it, then subscribes
            // to each device in the new one, so a device in both lists ends with one subscription.
            // The button colour is then refreshed.
            set
            {
                foreach (shutdownDev i in ShutdownDevs)
                {
                    if (i.dev != null)
                    {
                        ((AmpDevice)i.dev).onStandByOnChange -= new delegateUIEvent(shutdownCanvasItem_onStandByOnChange);
                    }
                }
                _shutdownDevs = value;
                foreach (shutdownDev i in ShutdownDevs)
                {
                    if (i.dev != null)
                    {
                        ((AmpDevice)i.dev).onStandByOnChange += new delegateUIEvent(shutdownCanvasItem_onStandByOnChange);
                    }
                }
                _updateShutdownStatus();
            }
            get
            {
                return _shutdownDevs;
            }
        }

        /// <summary>
        /// Device events can arrive off the UI thread. In that case this method posts itself
        /// through BeginInvoke, and it does nothing when there is no window handle or the item is
        /// disposed.
        /// </summary>
        void shutdownCanvasItem_onStandByOnChange()
        {
            if (this.IsHandleCreated == false || this.IsDisposed == true)
            {
                return;
            }
            if (this.InvokeRequired == false)
            {
                _updateShutdownStatus();
            }
            else
            {
                this.BeginInvoke(new delegateUIEvent(shutdownCanvasItem_onStandByOnChange));
            }
        }

        void button1_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        /// <summary>
        /// Item location captured at mouse down and compared at mouse up to tell a click from a
        /// drag.
        /// </summary>
        int mDownX;
        int mDownY;
        /// <summary>
        /// True when every linked device that has a dev reports standby; set by
        /// _updateShutdownStatus.
        /// </summary>
        bool shutdownFlag;
        void button1_MouseUp(object sender, MouseEventArgs e)
        {
            // Counts as a click only for the left button and only when the item moved less than 2
            // pixels horizontally and 4 vertically since the press. Example: pressed with the item
            // at (100, 50) and released with it at (101, 52) toggles standby, while at (110, 50)
            // it does not.
            if (Math.Abs(mDownX - this.Location.X) < 2 && Math.Abs(mDownY - this.Location.Y) < 4 && e.Button == MouseButtons.Left)
            {
                // Every device gets the same value: if all were in standby they are all woken,
                // otherwise they are all put into standby. The button colour is not set here; it
                // follows the devices' change events.
                bool targetVal = !shutdownFlag;
                foreach (shutdownDev i in ShutdownDevs)
                {
                    if (i.dev != null)
                    {
                        ((AmpDevice)i.dev).Standby = targetVal;
                    }
                }
            }
            this.OnMouseUp(e);
        }

        void button1_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        void button1_MouseDown(object sender, MouseEventArgs e)
        {
            mDownX = this.Location.X;
            mDownY = this.Location.Y;
            this.OnMouseDown(e);
        }

        /// <summary>
        /// The status can only be shown once the handle exists, so it is refreshed here.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        void initDisplay()
        {
            if (this.IsHandleCreated == false || this.IsDisposed == true || this.Disposing == true)
            {
                return;
            }
            if (this.InvokeRequired == false)
            {
                _updateShutdownStatus();
            }
            else
            {
                this.BeginInvoke(new delegateUIEvent(initDisplay));
            }
        }

        public override string CanvasItemName
        {
            get { return "Shutdown"; }
        }
        public Form propertiesWindow
        {
            get;
            set;
        }

        public string ButtonText
        {
            get { return button1.Text; }
            set { button1.Text = value; }
        }

        /// <summary>
        /// Only MACs are saved, one ShutdownDevice child each, and position is left out for copies.
        /// </summary>
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            xmlOut.WriteStartElement("ShutdownCanvasItem");
            if (copy == false)
            {
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }
            foreach (shutdownDev i in _shutdownDevs)
            {
                xmlOut.WriteStartElement("ShutdownDevice");
                xmlOut.WriteAttributeString("MAC", i.MAC);
                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name != "ShutdownCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "ShutdownCanvasItem")
            {

                XNode node = XNode.ReadFrom(xmlIn);
                XElement element = node as XElement;
                if (element != null)
                {
                    this.SetLocationFromXElement(element);
                    // The list is rebuilt from the saved MACs, and each entry is created with only
                    // MAC set and dev unset.
                    _shutdownDevs.Clear();
                    foreach (XElement i in element.Elements("ShutdownDevice"))
                    {
                        String sMAC = (string)i.Attribute("MAC");

                        if (sMAC != null)
                        {
                            _shutdownDevs.Add(new shutdownDev { MAC = sMAC });
                        }
                    }
                }
                this.Invalidate();
                _findOnlineDev();
            }
        }
        /// <summary>
        /// The single child control, created by InitializeComponent and docked to fill the item.
        /// </summary>
        System.Windows.Forms.Button button1;
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(98, 74);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.Controls.Add(this.button1);
            // 
            // presetCanvasItem
            // 
            this.Name = "presetCanvasItem";
            this.Size = new System.Drawing.Size(98, 74);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip menuStrip = new ContextMenuStrip();
                menuStrip.Items.Add(new ToolStripMenuItem("Properties", null, new EventHandler(_onControlSurfaceClick)));

                menuStrip.Items.Add(new ToolStripSeparator());
                menuStrip.Items.Add(new ToolStripMenuItem("Copy", null, new EventHandler(_onCopyClick)));
                // Paste is offered only when the clipboard holds content tagged by this class's
                // copy handler.
                if (PrineLix.clipboard.SoftwareClipboard.ClipboardString == "Canvas Item" && PrineLix.clipboard.SoftwareClipboard.ClipboardString2 == "Shutdown")
                {
                    menuStrip.Items.Add(new ToolStripMenuItem("Paste", null, new EventHandler(_onPasteClick)));
                }

                menuStrip.Items.Add(new ToolStripSeparator());
                menuStrip.Items.Add(new ToolStripMenuItem("Delete", null, new EventHandler(_onDeleteClick)));

                menuStrip.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }

        protected override void _onCopyClick(object sender, EventArgs e)
        {
            if (SoftwareClipboard != null)
            {
                SoftwareClipboard.acquireLock();

                // The item's XML is written into a fresh clipboard stream, then tagged so that
                // shutdown items can recognise it for Paste.
                CopyToStream(SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
                SoftwareClipboard.ClipboardString = "Canvas Item";
                SoftwareClipboard.ClipboardString2 = "Shutdown";

                SoftwareClipboard.releaseLock();
            }

        }

        protected override void _onPasteClick(object sender, EventArgs e)
        {
            if (SoftwareClipboard != null)
            {
                SoftwareClipboard.acquireLock();
                try
                {
                    // The lock is released even if loading throws.
                    LoadConfigFromStream(SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    SoftwareClipboard.releaseLock();
                }
            }
        }


        /// <summary>
        /// Removes the item from its parent first, then disposes it.
        /// </summary>
        void _onDeleteClick(object sender, EventArgs e)
        {
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }
            this.Dispose();
        }

        void _onControlSurfaceClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// Starts true and turns false when any linked device that has a dev is out of standby, so
        /// an empty list, or one with no devs, counts as all in standby. Example: two devices, one
        /// with Standby false, gives false and the default button colour.
        /// </summary>
        private void _updateShutdownStatus()
        {
            bool eval = true;
            foreach (shutdownDev i in ShutdownDevs)
            {
                if (i.dev != null && ((AmpDevice)i.dev).Standby == false)
                {
                    eval = false;
                }
            }

            shutdownFlag = eval;
            this.button1.BackColor = shutdownFlag == true ? Color.Red : SystemColors.ButtonFace;
        }
    }
    /// <summary>
    /// Pairs a saved MAC address with a device object. dev can be null, and every loop here that
    /// uses dev skips such entries.
    /// </summary>
    public class shutdownDev
    {
        public String MAC;
        public DalvitraDevice dev;
    }
}
