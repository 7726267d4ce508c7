/*
 * Mutes or unmutes a set of mixer inputs from a canvas button; each selection names an output
 * channel and a source input on that output's mixer. Each mixer is found by asking the device for
 * the DSP that owns the output and looking up its MIXER function at the translated number of
 * output plus that DSP's input-channel count. The Device setter subscribes to channelChange on the
 * mixers of the selected outputs, and each change counts the mutes into Muted, Unmuted or
 * Indeterminate, shown as a red, green or yellow button. Selections are saved as SourceSel
 * children of a SourceCanvasItem element, and copy and paste go through the software clipboard
 * tagged "Source".
 */
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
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
    public class sourceCanvasItem : CanvasItem
    {
        private Button button1;

        //find the differences in X, Y to handle mouse clicks
        private int mDownX;
        private int mDownY;

        //keep track of button state
        private SourceState sourceState;
        /// <summary>
        /// Indeterminate is the zero value, so a new item starts there until the first count.
        /// </summary>
        private enum SourceState
        {
            Indeterminate,
            Unmuted,
            Muted
        }

        /// <summary>
        /// One input on one output's mixer; outputChan is a device output number and Source is the
        /// input index passed to the mixer's mute calls.
        /// </summary>
        public struct sourceSelStruct
        {
            public int outputChan;
            public int Source;
        }
        /// <summary>
        /// May hold the same output and source more than once; nothing here removes duplicates.
        /// </summary>
        private List<sourceSelStruct> _SourceSelections = new List<sourceSelStruct>();
        private string _mac;
        private DalvitraDevice _dev;

        public sourceCanvasItem(int x, int y)
            : base()
        {
            InitializeComponent();
            this.Location = new System.Drawing.Point(x, y);
            this.Size = new System.Drawing.Size(80, 30);

            button1.MouseDown += new MouseEventHandler(button1_MouseDown);
            button1.MouseMove += new MouseEventHandler(button1_MouseMove);
            button1.MouseUp += new MouseEventHandler(button1_MouseUp);
            button1.KeyDown += new KeyEventHandler(button1_KeyDown);
            this.button1.Text = "Source Button";
            return;
        }

        private void button1_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }
        void button1_MouseUp(object sender, MouseEventArgs e)
        {
            // Same click test as a move test: Location must have moved less than 2 pixels across
            // and 4 down or up between press and release.
            if (System.Math.Abs(mDownX - Location.X) < 2)
            {
                if (System.Math.Abs(mDownY - Location.Y) < 4)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (_dev != null)
                        {
                            //Not toggling like the Counts, instead we either mute all.
                            //or we unmute all.  If we are indeterminate we always mute.
                            bool state = (sourceState == SourceState.Unmuted) ||
                                (sourceState == SourceState.Indeterminate);
                            foreach (var @struct in this._SourceSelections)
                            {
                                var dsp = _dev.getDSPFromOutChan(@struct.outputChan);
                                // The mixer sits after the DSP's input channels; with 8 inputs,
                                // output 2 is looked up as translateHostChannelNumber(10) and cast
                                // to mixerFunc.
                                var mix = (mixerFunc)dsp.getFunction(dsp.translateHostChannelNumber(@struct.outputChan + dsp.NUMBER_OF_INPUT_CHANNELS), CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);

                                mix.setInputMute(@struct.Source, state, false);
                            }
                            // Recounts at once so the colour changes without waiting for
                            // channelChange events.
                            sourceCanvasItem_channelChange();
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
            if ((!this.IsHandleCreated) || (this.IsDisposed) || (this.Disposing))
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(initDisplay));
                return;
            }

            button1.Text = this.ButtonText;
            sourceCanvasItem_channelChange();
        }

        /// <summary>
        /// name of the class
        /// </summary>
        public override string CanvasItemName
        {
            get
            {
                return "Source";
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

        public List<sourceSelStruct> sourceSelections
        {
            get { return this._SourceSelections; }
            set { this._SourceSelections = value; }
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
        /// automatically registers for channel changes on the mixers
        /// of the selected outputs on the desired device.
        /// </summary>
        public DalvitraDevice Device
        {
            get
            {
                return this._dev;
            }
            set
            {
                if (_dev != null)
                {
                    // Detaches from the mixer of every output channel, not just the selected ones,
                    // so handlers attached for selections that have since changed are also
                    // removed.
                    for (int i = 0; i < _dev.numberOutputChannels(); ++i)
                    {
                        var dsp = _dev.getDSPFromOutChan(i);
                        var mix = (mixerFunc)dsp.getFunction(dsp.translateHostChannelNumber(i + dsp.NUMBER_OF_INPUT_CHANNELS), CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                        mix.channelChange -= sourceCanvasItem_channelChange;
                    }
                }

                this._dev = value;

                if (_dev != null)
                {
                    //Get ALL the outputs, mixer 1 in the super mixer will not suffice for the
                    //Source Button
                    var allOuts = (from ssstruct in _SourceSelections select ssstruct.outputChan).Distinct();
                    foreach (var sel in allOuts)
                    {
                        var dsp = _dev.getDSPFromOutChan(sel);
                        var mix = (mixerFunc)dsp.getFunction(dsp.translateHostChannelNumber(sel + dsp.NUMBER_OF_INPUT_CHANNELS), CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                        mix.channelChange += sourceCanvasItem_channelChange;
                    }
                }
            }
        }

        /// <summary>
        /// Triggers from a channel change on the mixers of the selected outputs
        /// and recalculates the OVERALL mute state of all selections.  See updateSourceState for details.
        /// </summary>
        private void sourceCanvasItem_channelChange()
        {
            //This logic doesn't check for duplicates, the same input/outputChan combo could be listed
            //twice.
            int stateCounter = 0;
            // Counts unmuted selections in stateCounter and muted ones in altStateCounter.
            int altStateCounter = 0;
            // Also stops before a device is set, since every selection needs a mixer from _dev.
            if ((this.IsDisposed) || (!this.IsHandleCreated) || _dev == null)
                return;
            if (this.InvokeRequired)
            {
                // Re-posts to the UI thread; the counters are not used on this branch.
                this.BeginInvoke(new delegateUIEvent(sourceCanvasItem_channelChange));
            }
            else
            {
                foreach (var sel in _SourceSelections)
                {
                    var dsp = _dev.getDSPFromOutChan(sel.outputChan);
                    var mix = (mixerFunc)dsp.getFunction(dsp.translateHostChannelNumber(sel.outputChan + dsp.NUMBER_OF_INPUT_CHANNELS), CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    if (mix.getInputMute(sel.Source))
                    {
                        ++altStateCounter;
                    }
                    else
                    {
                        ++stateCounter;
                    }
                }

                //take all the states and determine what the flag should be
                if (altStateCounter == _SourceSelections.Count)
                {
                    sourceState = SourceState.Muted;
                }
                else if (stateCounter == _SourceSelections.Count)
                {
                    sourceState = SourceState.Unmuted;
                }
                else
                {
                    sourceState = SourceState.Indeterminate;
                }
                updateSourceState();
            }
        }

        /// <summary>
        /// Updates the color of the button given the current mute state.
        /// </summary>
        private void updateSourceState()
        {
            if ((!this.IsHandleCreated) || (this.IsDisposed) || (this.Disposing))
                return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(updateSourceState));
                return;
            }

            switch (this.sourceState)
            {
                case SourceState.Unmuted:
                    {
                        // ControlPaint.Light gives a lighter shade of each colour: green for
                        // unmuted, red for muted, yellow for mixed.
                        this.button1.BackColor = System.Windows.Forms.ControlPaint.Light(System.Drawing.Color.Green);
                    }
                    break;
                case SourceState.Muted:
                    {
                        this.button1.BackColor = System.Windows.Forms.ControlPaint.Light(System.Drawing.Color.Red);
                    }
                    break;
                case SourceState.Indeterminate:
                    {
                        this.button1.BackColor = System.Windows.Forms.ControlPaint.Light(System.Drawing.Color.Yellow);
                    }
                    break;
                default:
                    {
                        return;
                    }
            }
        }

        public override void SaveConfigToXml(XmlTextWriter xmlOut, bool copy, canvasDeviceSaveType saveDeviceSettings, string presetFileName)
        {
            xmlOut.WriteStartElement("SourceCanvasItem");

            if (!copy)
            {
                xmlOut.WriteAttributeString("X", this.Location.X.ToString());
                xmlOut.WriteAttributeString("Y", this.Location.Y.ToString());
            }

            //save button text
            xmlOut.WriteAttributeString("Text", this.button1.Text);

            //save MAC
            xmlOut.WriteAttributeString("MAC", this._mac);

            // Writes one SourceSel child per selection in list order, duplicates included.
            for (int i = 0; i < _SourceSelections.Count; ++i)
            {
                xmlOut.WriteStartElement("SourceSel");
                xmlOut.WriteAttributeString("Output", _SourceSelections[i].outputChan.ToString());
                xmlOut.WriteAttributeString("Source", _SourceSelections[i].Source.ToString());
                xmlOut.WriteEndElement();
            }

            xmlOut.WriteEndElement();
        }

        public override void LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            if (xmlIn.Name != "SourceCanvasItem") xmlIn.Read();
            if (xmlIn.Name == "SourceCanvasItem")
            {
                XElement e = XElement.ReadFrom(xmlIn) as XElement;
                if (e != null)
                {
                    SetLocationFromXElement(e);
                    string ButtonText = (string)e.Attribute("Text");
                    if (ButtonText != null) this.button1.Text = ButtonText;
                    string MAC = (string)e.Attribute("MAC");
                    if (MAC != null) this.MAC = MAC;
                    // Clears first, so a load replaces the selections instead of adding to them.
                    _SourceSelections.Clear();
                    foreach (var selection in e.Elements("SourceSel"))
                    {
                        int? outputSel = (int?)selection.Attribute("Output");
                        int? source = (int?)selection.Attribute("Source");
                        // A SourceSel missing either attribute is skipped; a value that is not an
                        // integer makes the int? cast throw.
                        if (outputSel != null && source != null)
                        {
                            var sel = new sourceSelStruct() { outputChan = outputSel.Value, Source = source.Value };
                            _SourceSelections.Add(sel);
                        }
                    }
                    // Asks for a repaint; the button colour changes only when the mute state is
                    // counted again.
                    this.Invalidate();
                    _findOnlineDev();
                }
            }
        }

        #region Custom Code

        /// <summary>
        /// No button text is set here; the constructor gives it "Source Button".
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
            this.button1.Size = new System.Drawing.Size(98, 74);
            this.button1.UseVisualStyleBackColor = true;
            // 
            // sourceCanvasItem
            // 
            this.Controls.Add(this.button1);
            this.Size = new System.Drawing.Size(98, 74);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Paste is offered only when the clipboard holds a canvas item tagged Source, so other
        /// item types cannot be pasted onto this one.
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
                    PrineLix.clipboard.SoftwareClipboard.ClipboardString2 == "Source")
                    m.Items.Add(new ToolStripMenuItem("Paste", null, _onPasteClick));
                m.Items.Add(new ToolStripSeparator());
                m.Items.Add(new ToolStripMenuItem("Delete", null, _onDeleteClick));
                m.Show(this, new Point(e.X, e.Y));
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Writes this item's settings to a new clipboard stream and tags it, all while the
        /// clipboard lock is held.
        /// </summary>
        protected override void _onCopyClick(object sender, EventArgs e)
        {
            var cb = PrineLix.clipboard.SoftwareClipboard;
            if (cb != null)
            {
                cb.acquireLock();
                CopyToStream(cb.newClipboardStream(), new System.Text.UTF8Encoding());
                cb.ClipboardString = "Canvas Item";
                cb.ClipboardString2 = "Source";
                cb.releaseLock();
            }
        }

        /// <summary>
        /// Loads the clipboard contents with SaveToDevice true; the finally block releases the lock
        /// even if loading throws.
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
        /// Removes the item from its parent before disposing it.
        /// </summary>
        private void _onDeleteClick(object sender, EventArgs e)
        {
            this.Parent?.Controls.Remove(this);
            base.Dispose();
        }
        /// <summary>
        /// Raises DoubleClick, so the Properties entry does whatever a double click does.
        /// </summary>
        private void _onControlSurfaceClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        #endregion
    }
}
