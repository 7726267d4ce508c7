/*
 * Shows a single button on the canvas that mutes or unmutes a chosen set of input and output
 * channels across one or more devices, and turns red when every listed channel is muted. The
 * MuteDevices setter hooks each listed channel's onMuteChange event to
 * muteCanvasItem_onMuteChange, which recomputes the shared muteFlag and hands off to
 * updateMuteState for the colour. A left click on the button sets every channel to the opposite of
 * muteFlag. Mouse and key events from the inner button are re-raised on the item so the canvas
 * sees them, and the device list round-trips through SaveConfigToXml and LoadConfigFromXml. UI
 * work waits for a window handle and is marshalled with BeginInvoke when called off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using CalmeVan;
using PrineLix;

namespace BelvoTor
{
    /// <summary>
    /// A canvas item that toggles mutes on associated devices
    /// </summary>
    public class muteCanvasItem : CanvasItem
    {
        /// <summary>
        /// Docked to fill the whole item, so it receives all mouse and key input; the handlers
        /// below re-raise that input on the item itself.
        /// </summary>
        Button button1;

        /// <summary>
        /// Item location captured at mouse down; compared with the location at mouse up to tell a
        /// click from a move of the item.
        /// </summary>
        int mDownX, mDownY;

        /// <summary>
        /// True only when every channel of every entry with a non-null _dev is muted, which
        /// includes the case of no channels at all; it drives both the button colour and the
        /// direction of the next toggle.
        /// </summary>
        bool muteFlag;

        /// <summary>
        /// Starts empty; the setter may replace it with null, which the loops check for. Entries
        /// loaded from XML carry only the MAC and channel numbers, with _dev left null.
        /// </summary>
        List<MuteDeviceStruct> _MuteDevices = new List<MuteDeviceStruct>();

        /// <summary>
        /// Setup initial
        /// </summary>
        public muteCanvasItem(int x, int y)
        {
            InitializeComponent();
            this.Location = new Point(x, y);
            // Overrides the 98x74 size set in InitializeComponent.
            this.Size = new Size(80, 30);

            //Setup mouse event handles
            this.button1.MouseDown += new MouseEventHandler(button1_MouseDown);
            this.button1.MouseMove += new MouseEventHandler(button1_MouseMove);
            this.button1.MouseUp += new MouseEventHandler(button1_MouseUp);
            this.button1.KeyDown += new KeyEventHandler(button1_KeyDown);

            button1.Text = "Mute Button";
        }

        void button1_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        void button1_MouseUp(object sender, MouseEventArgs e)
        {
            // The click only toggles when the item sits where it did at mouse down, within under 2
            // px horizontally and under 4 px vertically; e.g. down at (100,50) and up at (101,53)
            // toggles, while up at (102,50) does not.
            if (Math.Abs(mDownX-this.Location.X) < 2)
            {
                if (Math.Abs(mDownY - this.Location.Y) < 4)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        //Flip all mutes
                        bool bypass = !this.muteFlag;

                        // Mutes everything unless everything is already muted: if even one channel
                        // is live, muteFlag is false and all channels are set muted; if all are
                        // muted, all are unmuted. Entries whose _dev is null are skipped.
                        if (this._MuteDevices != null)
                        {
                            for (int i = 0; i < this._MuteDevices.Count; i++)
                            {
                                // MuteDeviceStruct is a struct, so this is a copy, but its lists
                                // and device are references, so the writes reach the real
                                // channels.
                                MuteDeviceStruct mds = this._MuteDevices[i];

                                if (mds._dev != null)
                                {
                                    for (int j = 0; j < mds.inputChans.Count; j++)
                                        mds._dev.Inputs(mds.inputChans[j]).Mute = bypass;

                                    for (int j = 0; j < mds.outputChans.Count; j++)
                                        mds._dev.Outputs(mds.outputChans[j]).Mute = bypass;
                                }
                            }
                        }

                        // Recomputes the state right away, in addition to any onMuteChange events
                        // the devices raise.
                        this.muteCanvasItem_onMuteChange();
                    }
                }
            }

            // Forwarded for every button and every outcome, so the canvas still sees the release
            // of a move or a right click.
            this.OnMouseUp(e);
        }

        void button1_MouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        void button1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the item's position, not the cursor's; the mouse-up test compares against
            // this.
            mDownX = this.Location.X;
            mDownY = this.Location.Y;
            this.OnMouseDown(e);
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Refreshes text and colour once the handle exists, since earlier calls returned early
            // before it did.
            this.initDisplay();
        }
        private void initDisplay()
        {
            // Does nothing until a handle exists; OnHandleCreated calls back in to catch up.
            if (!IsHandleCreated || IsDisposed || Disposing)
                return;

            // BeginInvoke queues the same method on the UI thread and returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this.initDisplay));
                return;
            }

            button1.Text = ButtonText;
            this.muteCanvasItem_onMuteChange();
        }

        public override string CanvasItemName
        {
            get 
            {
                return "Mute";
            }
        }
        public Form propertiesWindow { get; set; }

        #region Device References
        /// <summary>
        /// Label Text For the ButtonMute
        /// </summary>
        public string ButtonText
        {
            get
            {
                return this.button1.Text;
            }
            set
            {
                // Setting the text also runs initDisplay, which refreshes the mute colour.
                this.button1.Text = value;
                this.initDisplay();
            }
        }

        /// <summary>
        /// Devices muted by this mute item
        /// </summary>
        public List<MuteDeviceStruct> MuteDevices
        {
            get
            {
                return _MuteDevices;
            }
            set
            {
                //Remove event handlers
                if (_MuteDevices != null)
                {
                    // Detaches from the old list first so channels no longer listed stop updating
                    // this item; removal with a new delegate works because delegates with the same
                    // target and method compare equal.
                    for (int j = 0; j < _MuteDevices.Count; j++)
                    {
                        MuteDeviceStruct mds2 = _MuteDevices[j];

                        if (mds2._dev != null)
                        {
                            for (int i = 0; i < mds2.inputChans.Count; i++)
                                mds2._dev.Inputs(mds2.inputChans[i]).onMuteChange -= new CalmeVan.Delegates.delegateUIEvent(this.muteCanvasItem_onMuteChange);

                            for (int i = 0; i < mds2.outputChans.Count; i++)
                                mds2._dev.Outputs(mds2.outputChans[i]).onMuteChange -= new CalmeVan.Delegates.delegateUIEvent(this.muteCanvasItem_onMuteChange);
                        }
                    }
                }

                //set and add events
                this._MuteDevices = value;
                if (_MuteDevices != null)
                {
                    // Computes the initial state before subscribing; the subscriptions then keep
                    // it current.
                    this.muteCanvasItem_onMuteChange();
                    for (int j = 0; j < _MuteDevices.Count; j++)
                    {
                        MuteDeviceStruct mds2 = _MuteDevices[j];

                        if (mds2._dev != null)
                        {
                            for (int i = 0; i < mds2.inputChans.Count; i++)
                                mds2._dev.Inputs(mds2.inputChans[i]).onMuteChange += new CalmeVan.Delegates.delegateUIEvent(this.muteCanvasItem_onMuteChange);

                            for (int i = 0; i < mds2.outputChans.Count; i++)
                                mds2._dev.Outputs(mds2.outputChans[i]).onMuteChange += new CalmeVan.Delegates.delegateUIEvent(this.muteCanvasItem_onMuteChange);
                        }
                    }
                }
            }
        }
        void muteCanvasItem_onMuteChange()
        {
            // Returns early without a handle or with a null list, leaving muteFlag as it was.
            if (!IsHandleCreated || IsDisposed || Disposing || this._MuteDevices == null)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this.muteCanvasItem_onMuteChange));
                return;
            }

            //Set mute state if all channels on attached devices are muted
            bool mute = true;
            // Starts from muted and clears on the first live channel found, so an empty list, or
            // entries whose _dev is null, yield muted. Example: inputs 1 and 2 muted with output 3
            // live gives false.
            for (int j = 0; j < _MuteDevices.Count; j++)
            {
                MuteDeviceStruct mds = _MuteDevices[j];
                if (mds._dev != null)
                {
                    for (int i = 0; i < mds.inputChans.Count; i++)
                        if (!mds._dev.Inputs(mds.inputChans[i]).Mute)
                            mute = false;

                    for (int i = 0; i < mds.outputChans.Count; i++)
                        if (!mds._dev.Outputs(mds.outputChans[i]).Mute)
                            mute = false;
                }
            }

            //Assign the local and update the button appearance
            muteFlag = mute;
            updateMuteState();
        }
        private void updateMuteState()
        {
            if (!IsHandleCreated || IsDisposed || Disposing)
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(updateMuteState));
                return;
            }

            // Red marks the all-muted state; otherwise the default button colour is restored.
            button1.BackColor = (muteFlag ? Color.Red : SystemColors.ButtonFace);
        }
        #endregion

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            // Writes <MuteCanvasItem X Y Text> with one <MuteDev MAC> child per device, each
            // holding one <InputChan> or <OutputChan> element per channel number.
            xmlOut.WriteStartElement("MuteCanvasItem");

            //Save location
            if (!copy)
            {
                // Position is omitted for copies, so a pasted item stays where it is.
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }

            //Save the label text
            xmlOut.WriteAttributeString("Text", this.button1.Text);

            //Save item's mute devices
            if (_MuteDevices != null)
            {
                foreach (MuteDeviceStruct mds in _MuteDevices)
                {
                    xmlOut.WriteStartElement("MuteDev");
                    xmlOut.WriteAttributeString("MAC", mds.mac);
                    foreach (int i in mds.inputChans)
                        xmlOut.WriteElementString("InputChan", i.ToString());
                    foreach (int i in mds.outputChans)
                        xmlOut.WriteElementString("OutputChan", i.ToString());
                    xmlOut.WriteEndElement();
                }
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            //make sure we're starting at the right spot
            if (xmlIn.Name != "MuteCanvasItem")
                xmlIn.Read();

            // Only one Read is tried to reach the element; if the reader is still elsewhere
            // nothing is loaded, but the item is still invalidated and _findOnlineDev still runs.
            if (xmlIn.Name == "MuteCanvasItem")
            {
                // ReadFrom consumes the whole element and leaves the reader after it.
                var xe = System.Xml.Linq.XNode.ReadFrom(xmlIn) as System.Xml.Linq.XElement;
                if (xe != null)
                {
                    //Read the location
                    this.SetLocationFromXElement(xe);

                    //Read the label
                    string val = (string)xe.Attribute("Text");
                    if(val != null)
                        this.button1.Text = val;

                    //Read mute devices
                    foreach(var de in xe.Elements("MuteDev"))
                    {
                        // Each loaded entry starts with empty channel lists and no device;
                        // int.Parse throws on a non-numeric channel value.
                        MuteDeviceStruct mds = new MuteDeviceStruct();
                        mds.inputChans = new List<int>();
                        mds.outputChans = new List<int>();
                        mds.mac = (string)de.Attribute("MAC");
                        foreach (int i in (from element in de.Elements("InputChan") select int.Parse(element.Value)))
                            mds.inputChans.Add(i);
                        foreach (int i in (from element in de.Elements("OutputChan") select int.Parse(element.Value)))
                            mds.outputChans.Add(i);
                        // Appends to the current list rather than replacing it, and bypasses the
                        // MuteDevices setter, so no onMuteChange handlers are attached here.
                        this._MuteDevices.Add(mds);
                    }
                }
            }

            this.Invalidate();
            this._findOnlineDev();
        }

        /// <summary>
        /// Designer-style setup of the docked button; the constructor resizes the item afterwards.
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
            // 
            // presetCanvasItem
            // 
            this.Controls.Add(this.button1);
            this.Name = "presetCanvasItem";
            this.Size = new System.Drawing.Size(98, 74);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds a new context menu on each right-button press; other buttons go straight to the
        /// base handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //right click is special
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip cms = new ContextMenuStrip();
                cms.Items.Add(new ToolStripMenuItem("Properties", null, new EventHandler(_onControlSurfaceClick)));

                cms.Items.Add(new ToolStripSeparator());
                cms.Items.Add(new ToolStripMenuItem("Copy", null, new EventHandler(_onCopyClick)));
                // Paste is offered only when the shared clipboard holds the two tags that
                // _onCopyClick writes.
                if (clipboard.SoftwareClipboard.ClipboardString == "Canvas Item"
                    && clipboard.SoftwareClipboard.ClipboardString2 == "Mute")
                    cms.Items.Add(new ToolStripMenuItem("Paste", null, new EventHandler(_onPasteClick)));

                cms.Items.Add(new ToolStripSeparator());
                cms.Items.Add(new ToolStripMenuItem("Delete", null, new EventHandler(_onDeleteClick)));

                cms.Show(this, new Point(e.X, e.Y));
            }

            //let our base have this as well
            base.OnMouseDown(e);
        }

        protected override void _onCopyClick(object sender, EventArgs e)
        {
            if (clipboard.SoftwareClipboard != null)
            {
                // Holds the clipboard lock while the stream is written and the tags are set, so
                // the data and its tags change together.
                clipboard.SoftwareClipboard.acquireLock();
                this.CopyToStream(
                    clipboard.SoftwareClipboard.newClipboardStream(),
                    new UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "Canvas Item";
                clipboard.SoftwareClipboard.ClipboardString2 = "Mute";
                clipboard.SoftwareClipboard.releaseLock();
            }
        }
        protected override void _onPasteClick(object sender, EventArgs e)
        {
            if (clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                // try/finally releases the lock even if loading the pasted XML throws.
                try
                {
                    this.LoadConfigFromStream(
                        clipboard.SoftwareClipboard.clipboardStream(),
                        true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }
        private void _onDeleteClick(object sender, EventArgs e)
        {
            // Removes the item from its parent before disposing it.
            this.Parent?.Controls.Remove(this);
            base.Dispose();
        }
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            // Properties reuses whatever double-click handling the item has.
            OnDoubleClick(e);
        }

        /// <summary>
        /// One device's share of the mute: mac identifies it in saved XML, _dev is the live device
        /// used to read and set mutes, and the lists hold the channel indexes passed to Inputs and
        /// Outputs.
        /// </summary>
        public struct MuteDeviceStruct
        {
            public string mac;
            public DalvitraDevice _dev;
            public List<int> inputChans;
            public List<int> outputChans;
        }

    }
}
