/*
 * Shows one logic output pin of a device on a canvas button and toggles it on a left click. The
 * flat output index is split into a block and a pin by dividing by the device's pins per block.
 * The Device setter subscribes to that block's onStateChange, so a reported change is read into
 * logicFlag and then shown as the button colour by updateLogicState. A click writes the inverse of
 * logicFlag to the pin. Settings are saved and loaded as a LogicCanvasItem XML element, and copy
 * and paste go through a locked software clipboard tagged "Canvas Item" and "LogicOut".
 */
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CalmeVan.Delegates;
using System.Xml;
using System.Xml.Linq;

namespace BelvoTor
{
    public class logicOutCanvasItem : CanvasItem
    {
        private string _mac;
        private DalvitraDevice _dev;
        /// <summary>
        /// Flat index across all logic blocks of the device; with 8 pins per block, 11 means block
        /// 1, pin 3.
        /// </summary>
        private int _logicOutput;
        private Button button1;

        //find the differences in X, Y to handle mouse clicks
        private int mDownX;
        private int mDownY;

        /// <summary>
        /// Last pin state read from the device; only logicOutCanvasItem_onStateChange assigns it,
        /// and a click inverts it to get the value to write.
        /// </summary>
        private bool logicFlag;

        //variable colors for high and low of button
        //default is SystemColors.ButtonHighlight and SystemColors.ButtonFace
        private Color _highColor = SystemColors.ButtonHighlight;
        private Color _lowColor = SystemColors.ButtonFace;

        public logicOutCanvasItem(int x, int y)
            : base()
        {
            InitializeComponent();
            this.Location = new System.Drawing.Point(x, y);
            this.Size = new Size(80, 30);

            // The button fills the whole control, so its mouse and key events are passed on as the
            // item's own events, where the base item can handle them.
            button1.MouseDown += new MouseEventHandler(button1_MouseDown);
            button1.MouseMove += new MouseEventHandler(button1_MouseMove);
            button1.MouseUp += new MouseEventHandler(button1_MouseUp);
            button1.KeyDown += new KeyEventHandler(button1_KeyDown);
            this.button1.Text = "Logic Button";
            return;
        }

        private void button1_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        void button1_MouseUp(object sender, MouseEventArgs e)
        {
            // A release counts as a click only if Location moved less than 2 pixels across and 4
            // down or up since the press; pressed at (100,50) and released at (101,53) toggles,
            // released at (102,50) does not.
            if (System.Math.Abs(mDownX - Location.X) < 2)
            {
                if (System.Math.Abs(mDownY - Location.Y) < 4)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (_dev != null)
                        {
                            // logicFlag is not changed here, so updateLogicState repaints the old
                            // colour and the button shows the new state only after the block
                            // raises onStateChange.
                            bool newState = !logicFlag;
                            ILogicIO ldev = (ILogicIO)_dev;
                            int block = _logicOutput / ldev.LogicPinsPerBlockAvailable;
                            int pin = _logicOutput % ldev.LogicPinsPerBlockAvailable;
                            ldev.getLogicIOBlock(block).setPinConfig(pin, newState ? 1 : 0);
                            updateLogicState();
                        }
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
            // Records the item's position, not the cursor's, so the release handler can tell a
            // click from a move.
            mDownX = Location.X;
            mDownY = Location.Y;

            this.OnMouseDown(e);
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }
        private void initDisplay()
        {
            // BeginInvoke needs a live handle, so nothing is done before the handle exists or
            // while the control is going away; OnHandleCreated calls this again once the handle
            // exists.
            if ((!this.IsHandleCreated) || (this.IsDisposed) || (this.Disposing))
                return;

            if (this.InvokeRequired)
            {
                // Re-posts the call to the control's own thread and returns, so the work below
                // only ever runs on the UI thread.
                this.BeginInvoke(new delegateUIEvent(initDisplay));
                return;
            }

            button1.Text = this.ButtonText;
            logicOutCanvasItem_onStateChange();
        }

        /// <summary>
        /// name of the class
        /// </summary>
        public override string CanvasItemName
        {
            get
            {
                return "LogicOut";
            }
        }

        /// <summary>
        /// Stores the properties window so it can be found anywhere.
        /// </summary>
        public Form propertiesWindow { get; set; }

        /// <summary>
        /// Allows access to the button text
        /// </summary>
        public string ButtonText
        {
            get
            {
                return button1.Text;
            }
            set
            {
                button1.Text = value;
                initDisplay();
            }
        }

        /// <summary>
        /// MAC that is associated with this button
        /// </summary>
        public string MAC
        {
            get { return _mac; }
            set { _mac = value; }
        }

        /// <summary>
        /// Device pointer that is associated with this button,
        /// automatically registers for state changes of the logic block
        /// that holds the selected logic output on the desired device.
        /// </summary>
        public DalvitraDevice Device
        {
            get
            {
                return this._dev;
            }
            set
            {
                // Detaches from the block computed from the current _logicOutput, before the field
                // changes, so the item does not stay subscribed to an old device.
                if (_dev is ILogicIO)
                {
                    var Ldev = (ILogicIO)_dev;
                    int block = _logicOutput / Ldev.LogicPinsPerBlockAvailable;
                    Ldev.getLogicIOBlock(block).onStateChange -= logicOutCanvasItem_onStateChange;
                }
                this._dev = value;
                if (_dev is ILogicIO)
                {
                    var Ldev = (ILogicIO)_dev;
                    int block = _logicOutput / Ldev.LogicPinsPerBlockAvailable;
                    // Reads the pin once before subscribing so the button shows the current state
                    // without waiting for a change event.
                    logicOutCanvasItem_onStateChange();
                    Ldev.getLogicIOBlock(block).onStateChange += logicOutCanvasItem_onStateChange;
                }
            }
        }

        /// <summary>
        /// Triggers from a state change of the logic block on the device,
        /// reads the state of the selected logic output pin and updates the button.
        /// </summary>
        private void logicOutCanvasItem_onStateChange()
        {
            // Also guards the cast below.
            if (!(_dev is ILogicIO))
                return;
            // Returns quietly for a disposed item or one with no handle yet; OnHandleCreated
            // refreshes through initDisplay later.
            if ((this.IsDisposed) || (!this.IsHandleCreated))
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(logicOutCanvasItem_onStateChange));
                return;
            }

            ILogicIO Ldev = (ILogicIO)_dev;
            int block = _logicOutput / Ldev.LogicPinsPerBlockAvailable;
            int pin = _logicOutput % Ldev.LogicPinsPerBlockAvailable;

            // Only this method sets logicFlag, so the button colour always follows what the device
            // reports.
            logicFlag = Ldev.getLogicIOBlock(block).getPinState(pin);
            updateLogicState();
        }

        /// <summary>
        /// Controls which logic output the button switches and displays.
        /// </summary>
        public int logicOutput
        {
            get
            {
                return this._logicOutput;
            }
            set
            {
                _logicOutput = value;
                // Reassigning the same device runs the setter again, so it subscribes to the block
                // that holds the new output and reads its state.
                Device = _dev;
            }
        }

        /// <summary>
        /// Controls the color of the button when logicFlag is true(logic high)
        /// </summary>
        public Color logicHighColor
        {
            get
            {
                return this._highColor;
            }
            set
            {
                this._highColor = value;
                updateLogicState();
            }
        }

        /// <summary>
        /// Controls the color of the button when logicFlag is false(logic low)
        /// </summary>
        public Color logicLowColor
        {
            get
            {
                return this._lowColor;
            }
            set
            {
                this._lowColor = value;
                updateLogicState();
            }
        }

        /// <summary>
        /// Updates the color of the button given the current logic state.
        /// </summary>
        private void updateLogicState()
        {
            if ((!this.IsHandleCreated) || (this.IsDisposed) || (this.Disposing))
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(updateLogicState));
                return;
            }

            // Colour is the only visual sign of the pin state; the text stays as set.
            button1.BackColor = logicFlag ? _highColor : _lowColor;
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            xmlOut.WriteStartElement("LogicCanvasItem");

            // A copy leaves out X and Y, so pasting carries over the settings but not the
            // position.
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }

            //save button text
            xmlOut.WriteAttributeString("Text", this.button1.Text);

            //save MAC
            xmlOut.WriteAttributeString("MAC", this._mac);

            //save logic output
            xmlOut.WriteAttributeString("LogicOutput", this._logicOutput.ToString());

            // Saved as a name; only Red, Green, Yellow and Blue survive a round trip, and any
            // other colour comes back as the default, ButtonHighlight for high and ButtonFace for
            // low.
            xmlOut.WriteAttributeString("HighColor", ColorValueToColorName(_highColor));

            // Color == compares more than the ARGB value, so a colour built from the same value as
            // Color.Red is not equal to it and is saved as "Default".
            xmlOut.WriteAttributeString("LowColor", ColorValueToColorName(_lowColor));

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            // Moves the reader forward one node only when it is not already on the item's element.
            if (xmlIn.Name != "LogicCanvasItem") xmlIn.Read();
            if (xmlIn.Name == "LogicCanvasItem")
            {
                // ReadFrom consumes the whole element, leaving the reader after it.
                XElement e = XElement.ReadFrom(xmlIn) as XElement;
                if (e != null)
                {
                    SetLocationFromXElement(e);
                    string ButtonText = (string)e.Attribute("Text");
                    string MAC = (string)e.Attribute("MAC");
                    int? logicOutput = (int?)e.Attribute("LogicOutput");
                    string HighColor = (string)e.Attribute("HighColor");
                    string LowColor = (string)e.Attribute("LowColor");

                    if (ButtonText != null) this.button1.Text = ButtonText;
                    if (MAC != null) this.MAC = MAC;
                    // Goes through the property so the Device setter subscribes again for the
                    // block that holds the loaded output.
                    if (logicOutput != null) this.logicOutput = logicOutput.Value;
                    if (HighColor != null) this.logicHighColor = ColorNameToColorValue(HighColor);
                    // The name converter falls back to ButtonHighlight, which is the high default,
                    // so "Default" is mapped here to ButtonFace for the low colour.
                    if (LowColor != null) this.logicLowColor = LowColor == "Default" ? SystemColors.ButtonFace : ColorNameToColorValue(LowColor);
                }
                _findOnlineDev();
            }
        }

        /// <summary>
        /// Any unknown name, "Default" included, becomes ButtonHighlight.
        /// </summary>
        private Color ColorNameToColorValue(string colorName)
        {
            switch (colorName)
            {
                case "Red":
                    return Color.Red;

                case "Green":
                    return Color.Green;

                case "Yellow":
                    return Color.Yellow;

                case "Blue":
                    return Color.Blue;

                default:
                    return SystemColors.ButtonHighlight;
            }
        }

        private string ColorValueToColorName(Color color)
        {
            if (color == Color.Red) return "Red";
            if (color == Color.Green) return "Green";
            if (color == Color.Yellow) return "Yellow";
            if (color == Color.Blue) return "Blue";
            return "Default";
        }

        #region Custom Code

        /// <summary>
        /// The button is docked to fill the control; the constructor then sets the size to 80 by
        /// 30.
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
            // logicOutCanvasItem
            // 
            this.Controls.Add(this.button1);
            this.Name = "logicOutCanvasItem";
            this.Size = new System.Drawing.Size(98, 74);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The menu is built anew on every right click; Paste is offered only when the clipboard
        /// holds a canvas item tagged LogicOut.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var m = new ContextMenuStrip();
                m.Items.Add(new ToolStripMenuItem("Properties", null, _onControlSurfaceClick));
                m.Items.Add(new ToolStripSeparator());

                m.Items.Add(new ToolStripMenuItem("Copy", null, _onCopyClick));
                if (PrineLix.clipboard.SoftwareClipboard.ClipboardString == "Canvas Item" &&
                    PrineLix.clipboard.SoftwareClipboard.ClipboardString2 == "LogicOut")
                    m.Items.Add(new ToolStripMenuItem("Paste", null, _onPasteClick));
                m.Items.Add(new ToolStripSeparator());
                m.Items.Add(new ToolStripMenuItem("Delete", null, _onDeleteClick));
                m.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The stream is written and then tagged while the lock is held, so the Paste check sees
        /// matching tags and content.
        /// </summary>
        protected override void _onCopyClick(object sender, EventArgs e)
        {
            var cb = PrineLix.clipboard.SoftwareClipboard;
            if (cb != null)
            {
                cb.acquireLock();
                CopyToStream(cb.newClipboardStream(), new System.Text.UTF8Encoding());
                cb.ClipboardString = "Canvas Item";
                cb.ClipboardString2 = "LogicOut";
                cb.releaseLock();
            }
        }

        /// <summary>
        /// SaveToDevice is passed as true; the finally block releases the lock even if loading
        /// throws.
        /// </summary>
        protected override void _onPasteClick(object sender, EventArgs e)
        {
            var cb = PrineLix.clipboard.SoftwareClipboard;
            if (cb != null)
            {
                cb.acquireLock();
                try
                {
                    LoadConfigFromStream(cb.clipboardStream(), true);
                }
                finally
                {
                    cb.releaseLock();
                }
            }
        }

        /// <summary>
        /// Removes the item from its parent before disposing it so the parent no longer holds a
        /// disposed control.
        /// </summary>
        private void _onDeleteClick(object sender, EventArgs e)
        {
            this.Parent?.Controls.Remove(this);
            base.Dispose();
        }
        /// <summary>
        /// Properties raises DoubleClick, so whatever handles a double click handles this menu
        /// entry too.
        /// </summary>
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        #endregion
    }
}
