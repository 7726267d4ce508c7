/*
 * Canvas item made of one button that asks the host to recall presets on a left click. It saves
 * and loads its caption and a list of device MAC and preset number pairs as XML. Mouse and key
 * events from the button are forwarded to the item's own handlers, so the item responds to input
 * on its face. The item's position at press time is recorded so that a click which moves the item
 * does not trigger a recall. A right-click menu offers properties, copy, paste and delete through
 * a shared software clipboard.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using CalmeVan.CanvasControls;

namespace BelvoTor
{
    public class presetCanvasItem : CanvasItem
    {
        private Button button1;
        /// <summary>
        /// Raised with this item when a left click ends without the item having moved.
        /// </summary>
        public event delegateCanvasItemEvent onRecallRequest;
        /// <summary>
        /// Device entries written as PresetDevice children; loading clears and refills this same
        /// list.
        /// </summary>
        List<presetDev> _presetDevs = new List<presetDev>();

        public presetCanvasItem(int x, int y)
        {
            InitializeComponent();
            Location = new Point(x, y);
            // Overrides the 98 by 74 size set by InitializeComponent; the button is docked to
            // fill, so it resizes with the item.
            Size = new Size(80, 30);

            // Forwarding the button's input keeps the item's own handlers working even though the
            // button covers its whole surface.
            button1.MouseDown += new MouseEventHandler(button1_MouseDown);
            button1.MouseMove += new MouseEventHandler(button1_MouseMove);
            button1.MouseUp += new MouseEventHandler(button1_MouseUp);
            button1.KeyDown += new KeyEventHandler(button1_KeyDown);
            button1.Text = "Recall Button";
            // Setup Help Provider
            HelpProvider _helpProvider = new HelpProvider
            {
                HelpNamespace = "PSSNEHelp.chm"
            };

            _helpProvider.SetHelpKeyword(this, "Canvas Preset Recall");
            _helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            _helpProvider.SetShowHelp(this, true);
            // Help is attached to the item and to each child control, here the button, so F1 works
            // wherever the item has focus.
            for (int i = 0; i < Controls.Count; i++)
            {
                _helpProvider.SetHelpKeyword(Controls[i], "Canvas Preset Recall");
                _helpProvider.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
                _helpProvider.SetShowHelp(Controls[i], true);
            }
        }

        public List<presetDev> PresetDevs
        {
            get { return _presetDevs; }
            // Replaces the list reference; saving and loading then use the new list.
            set { _presetDevs = value; }
        }

        private void button1_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            // Recall depends on the item's Location at press and at release, not on the cursor:
            // with a press at X=100, a release at X=101 still recalls, while X=102 does not; the
            // vertical limit is 4.
            if ((Math.Abs(mDownX - Location.X) < 2) && (Math.Abs(mDownY - Location.Y) < 4))
            {   // Only recall preset when left click and not moved. 
                if (e.Button == MouseButtons.Left)
                {
                    if (onRecallRequest != null)
                        onRecallRequest(this);
                }
            }
            // Forwarded after the recall check, so the item's own mouse-up handling sees the same
            // release.
            OnMouseUp(e);
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        int mDownX;
        int mDownY;

        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
            // Position is captured before forwarding, so handling that moves the item afterwards
            // is still compared against the starting point.
            mDownX = Location.X;
            mDownY = Location.Y;
            OnMouseDown(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        private void initDisplay()
        {
            // BeginInvoke needs a live handle, so the guard stops the method on a control that has
            // none or is being disposed; a call from another thread is then posted back to the
            // control's thread.
            if (!IsHandleCreated || IsDisposed || Disposing)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(initDisplay));
            }
        }

        public override string CanvasItemName => "Preset";

        public Form propertiesWindow { get; set; }

      /// <summary>
      /// Hides the inherited member of the same name and reads and writes the button's caption
      /// directly.
      /// </summary>
      new  public string ButtonText
        {
            get { return button1.Text; }
            set { button1.Text = value; }
        }
        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, String presetFileName)
        {
            xmlOut.WriteStartElement("PresetCanvasItem");
            // A copy omits position, so pasting carries the caption and device list but no
            // location.
            if (!copy)
            {
                xmlOut.WriteAttributeString("X", Location.X.ToString());
                xmlOut.WriteAttributeString("Y", Location.Y.ToString());
            }
            xmlOut.WriteAttributeString("Text", ButtonText);
            foreach (presetDev pDev in _presetDevs)
            {
                xmlOut.WriteStartElement("PresetDevice");
                xmlOut.WriteAttributeString("MAC", pDev.MAC);
                xmlOut.WriteAttributeString("PresetNum", pDev.presetNum.ToString());
                xmlOut.WriteEndElement();
            }
            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name != "PresetCanvasItem")
            {
                xmlIn.Read();
            }
            if (xmlIn.Name == "PresetCanvasItem")
            {
                if (System.Xml.Linq.XNode.ReadFrom(xmlIn) is System.Xml.Linq.XElement element)
                {
                    SetLocationFromXElement(element);
                    string buttonText = (string)element.Attribute("Text");
                    if (buttonText != null)
                    {
                        ButtonText = buttonText;
                    }

                    // Existing entries are cleared first, so loading or pasting replaces the list
                    // rather than adding to it.
                    _presetDevs.Clear();
                    IEnumerable<System.Xml.Linq.XElement> listDevElem = element.Elements("PresetDevice");
                    foreach (System.Xml.Linq.XElement elem in listDevElem)
                    {
                        // Entries missing MAC or PresetNum are skipped; a PresetNum that is not an
                        // integer makes the conversion throw.
                        string deviceMAC = (string)elem.Attribute("MAC");
                        System.Nullable<int> presetNumber = (System.Nullable<int>)elem.Attribute("PresetNum");
                        if (deviceMAC != null && presetNumber.HasValue)
                        {
                            _presetDevs.Add(new presetDev() { MAC = deviceMAC, presetNum = presetNumber.Value });
                        }
                    }
                }
                Invalidate();
            }
        }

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

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A new menu is built on every right-click; Paste appears only when the clipboard
            // holds the two tags that _onCopyClick writes.
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip cm = new ContextMenuStrip();
                cm.Items.Add(new ToolStripMenuItem("Properties", null, _onControlSurfaceClick));
                cm.Items.Add(new ToolStripSeparator());
                cm.Items.Add(new ToolStripMenuItem("Copy", null, _onCopyClick));

                if (PrineLix.clipboard.SoftwareClipboard.ClipboardString == "Canvas Item" && PrineLix.clipboard.SoftwareClipboard.ClipboardString2 == "Preset")
                {
                    cm.Items.Add(new ToolStripMenuItem("Paste", null, _onPasteClick));
                }
                cm.Items.Add(new ToolStripSeparator());
                cm.Items.Add(new ToolStripMenuItem("Delete", null, _onDeleteClick));
                cm.Show(this, new Point(e.X, e.Y));
            }
            // Clicks on the button reach here through button1_MouseDown with coordinates relative
            // to the button; because the button fills the item from (0,0), those coordinates match
            // the item's own.
            base.OnMouseDown(e);
        }
        private void _onDeleteClick(object sender, EventArgs e)
        {
            // The item is removed from its parent before disposal, so the parent no longer lists a
            // disposed control.
            Parent?.Controls.Remove(this);
            this.Dispose();
        }
        override protected void _onCopyClick(object sender, EventArgs e)
        {
            if ((PrineLix.clipboard.SoftwareClipboard != null))
            {
                // The stream and both tags are written while the lock is held; OnMouseDown checks
                // those tags before it offers Paste.
                PrineLix.clipboard.SoftwareClipboard.acquireLock();
                CopyToStream(PrineLix.clipboard.SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
                PrineLix.clipboard.SoftwareClipboard.ClipboardString = "Canvas Item";
                PrineLix.clipboard.SoftwareClipboard.ClipboardString2 = "Preset";
                PrineLix.clipboard.SoftwareClipboard.releaseLock();
            }
        }
        override protected void _onPasteClick(object sender, EventArgs e)
        {
            if ((PrineLix.clipboard.SoftwareClipboard != null))
            {
                PrineLix.clipboard.SoftwareClipboard.acquireLock();
                // The lock is released in finally, so a failing load does not leave the clipboard
                // locked.
                try
                {
                    LoadConfigFromStream(PrineLix.clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    PrineLix.clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            // Properties reuses the double-click path, so the handlers that react to a
            // double-click on this item run.
            OnDoubleClick(e);
        }

    }

    /// <summary>
    /// One device's entry in a recall, holding its MAC text and preset number and saved as a
    /// PresetDevice element.
    /// </summary>
    public class presetDev
    {
        public string MAC;
        public int presetNum;
    }
}
