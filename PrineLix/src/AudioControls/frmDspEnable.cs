using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;

namespace PrineLix.AudioControls
{
    public partial class frmDspEnable : Form
    {
        /// <summary>
        /// device used to link back the checkboxs
        /// </summary>
        private IDalvitraDSPDevice _dev;


        #region constrctors/deconstructors
        /// <summary>
        /// creates a new instance of the frmDspEnable
        /// </summary>
        public frmDspEnable()
        {
            // Required for designer support.
            InitializeComponent();

            //wire up key enter to keydown fun
            foreach (object c in this.Controls)
            {
                // Only direct children of the form are hooked, so Escape closes the form from
                // whichever button has focus.
                if ((c as Control) != null)
                {
                    (c as Control).KeyDown += new KeyEventHandler(_KeyDown);
                }
            }
            toolTip1.SetToolTip(chkMixer, $"Pressing this button will Enable/Disable the Matrix Mixer.  When the Matrix mixer is disabled it will consume fewer DSP resources however Inputs will be routed straight across to outputs.  Ie. Input one will be routed only to Output 1.  This may be useful for simple setups.");
            toolTip1.SetToolTip(label1, "Channel Enables:  Disabling a channel by clicking on the Channel Enabled Button will disable all processing on the channel and pass Audio from input to output of the  channel.  This will reduce the DSP horsepower consumed by the channel freeing it for use elsewhere.");
            toolTip1.SetToolTip(label2, "Mixer Enable:  Disabling the mixer by clicking on the Mixer Enabled Button will disable all processing on the channel and pass Audio from input X to output X.  This will reduce the DSP horsepower consumed by the Mixer freeing it for use elsewhere.  This should be used when matrix mixing is not required and input one will always feed channel 1 etc.");
            this.Icon = ImageLibrary.Images.getDalvitraIcon();
        }

        /// <summary>
        /// handles the key down when esc is tapped
        /// </summary>
        private void _KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is the only key handled; all other keys go on to the control as normal.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion

        #region window handlers
        /// <summary>
        /// sets up the window
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs after the base call, so IsHandleCreated is already true and the guard in
            // initDisplay lets the refresh through.
            initDisplay();
        }
        #endregion

        #region properties
        /// <summary>
        /// gets/sets the device to communicate with
        /// </summary>
        public IDalvitraDSPDevice Device
        {
            get
            {
                return _dev;
            }
            set
            {
                //clean up previous device
                if (_dev != null)
                {
                    //-- display change inputs
                    //
                    _dev.onMixerEnableChange -= initDisplay;
                    // Removes the handlers from the old device before switching, so it stops
                    // calling into this form. The loops use the old device's installed counts, the
                    // same ones used when the handlers were added.
                    for(int a= 0; a < _dev.installedDSPInputs; a++)
                    {
                        _dev.getDSPFromInChan(a).onChannelDSPBypassChange -= initChan;
                    }

                    //--display change ouput
                    for (int a = 0; a < _dev.installedDSPOutputs; a++)
                    {
                        _dev.getDSPFromOutChan(a).onChannelDSPBypassChange -= initChan;
                    }

                    //display change settup
                    _dev.onInstalledDSPChange -= initDisplay;

                    //access level change
                    ((DalvitraDevice)_dev).deviceAccess.AccessChange -= deviceAccess_AccessChange;
                }

                //asign device and register
                _dev = value;
                if (_dev != null)
                {
                    // Draws before subscribing, so the form shows the new device's state even if
                    // no event ever fires.
                    initDisplay();

                    //-- display change inputs
                    //
                    _dev.onMixerEnableChange += initDisplay;
                    // Adds one bypass-change handler for each installed channel. Channels above
                    // the installed count get no handler, and onInstalledDSPChange only redraws
                    // the form.
                    for (int a = 0; a < _dev.installedDSPInputs; a++)
                    {
                        _dev.getDSPFromInChan(a).onChannelDSPBypassChange += initChan;
                    }

                    //--display change ouput
                    for (int a = 0; a < _dev.installedDSPOutputs; a++)
                    {
                        _dev.getDSPFromOutChan(a).onChannelDSPBypassChange += initChan;
                    }

                    //display change settup
                    _dev.onInstalledDSPChange += initDisplay;

                    //access level change
                    ((DalvitraDevice)_dev).deviceAccess.AccessChange += deviceAccess_AccessChange;
                }
            }
        }
        #endregion

        #region delegate handlers
        /// <summary>
        /// fires when the device comes on/off the network or its access is changed
        /// </summary>
        private void deviceAccess_AccessChange()
        {
            // The device must be a DalvitraDevice, because access changes are read through that
            // cast here, in initDisplay and in the Device setter.
            if (_dev == null || !IsHandleCreated || IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                // The access event can be raised off the UI thread, so it is posted the same way
                // as initDisplay.
                this.BeginInvoke(new delegateUIEvent(deviceAccess_AccessChange));
                return;
            }

            initDisplay();
        }

        /// <summary>
        /// initilizes the display based on the device state
        /// </summary>
        private void initChan(int chan)
        {
            // The channel number is ignored, and any bypass change on any channel redraws the
            // whole form.
            initDisplay();
        }

        /// <summary>
        /// makes sure the checkboxes are red when unchecked
        /// </summary>
        private void consistentCheckBoxVisuals(CheckBox checkbox, string name)
        {
            // Rebuilds the caption from the current name, so a name change on the device shows up
            // on the next refresh.
            if(checkbox.Checked)
            {
                checkbox.Text = name + ": Enabled";
                checkbox.BackColor = SystemColors.Control;
                // After the red state, the themed look has to be turned back on, or the button
                // stays flat after it is enabled again.
                checkbox.UseVisualStyleBackColor = true;
            }
            else
            {
                checkbox.Text = name + ": Disabled";
                // Red marks a disabled item; the enabled branch restores the system colour.
                checkbox.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// updates a single checkbox based on its state
        /// </summary>
        private void updateCheckBox(CheckBox checkbox, CHANNEL_TYPE chanType, int channel)
        {
            //get the dsp from the device based on the channey 
            DalvitraDSP dsp = (chanType == CHANNEL_TYPE.INPUT) ? _dev.getDSPFromInChan(channel) : _dev.getDSPFromOutChan(channel);

            //get our device channel number
            int local_index = dsp.translateProtocolChannelNumber((int)chanType, channel);

            //set check box on state
            checkbox.Checked = !dsp.getChannelDSPBypass(local_index);

            //show/hide
            int installed = (chanType == CHANNEL_TYPE.INPUT) ? _dev.installedDSPInputs : _dev.installedDSPOutputs;
            // Hides buttons past the installed count. For example, with 6 inputs installed, Input
            // 7 (channel 6) and Input 8 (channel 7) are hidden, but they are still read and
            // updated.
            checkbox.Visible = (installed >= channel + 1);

            // The caption uses the device's channel name at the translated index, not the text set
            // in the designer.
            consistentCheckBoxVisuals(checkbox, dsp.getChannelName(local_index));
        }

        /// <summary>
        /// initilizes the display based on the device state
        /// </summary>
        private void initDisplay()
        {
            // This runs from device events, from the Device setter and from every checkbox
            // handler. It returns quietly until a device is set and the window handle exists, and
            // OnHandleCreated calls it again, so a device assigned before the form is shown still
            // gets drawn.
            if (_dev == null || !IsHandleCreated || IsDisposed || Disposing)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                // Device events can arrive on other threads, so the refresh is posted to the UI
                // thread and the method runs again from the top. BeginInvoke does not wait, so the
                // guard above is checked again when the posted call runs, by which time the form
                // may be closing.
                this.BeginInvoke(new delegateUIEvent(initDisplay));
                return;
            }

            // Without full access every button is locked, but the buttons are still refreshed
            // below, so the user can see the device state but cannot change it.
            bool fullAccess = ((DalvitraDevice)_dev).deviceAccess.Full_Access;

            //disable everythign if we dont have any access
            chkInput1.Enabled = fullAccess;
            chkInput2.Enabled = fullAccess;
            chkInput3.Enabled = fullAccess;
            chkInput4.Enabled = fullAccess;
            chkInput5.Enabled = fullAccess;
            chkInput6.Enabled = fullAccess;
            chkInput7.Enabled = fullAccess;
            chkInput8.Enabled = fullAccess;

            chkMixer.Enabled = fullAccess;

            chkOutput1.Enabled = fullAccess;
            chkOutput2.Enabled = fullAccess;
            chkOutput3.Enabled = fullAccess;
            chkOutput4.Enabled = fullAccess;
            chkOutput5.Enabled = fullAccess;
            chkOutput6.Enabled = fullAccess;
            chkOutput7.Enabled = fullAccess;
            chkOutput8.Enabled = fullAccess;


            //inputs
            updateCheckBox(chkInput1, CHANNEL_TYPE.INPUT, 0);
            // Setting Checked here raises CheckedChanged only when the value really changes. That
            // handler writes the same state back to the device and calls this method again. On the
            // second pass nothing differs, so the chain stops after one extra refresh.
            updateCheckBox(chkInput2, CHANNEL_TYPE.INPUT, 1);
            updateCheckBox(chkInput3, CHANNEL_TYPE.INPUT, 2);
            updateCheckBox(chkInput4, CHANNEL_TYPE.INPUT, 3);
            updateCheckBox(chkInput5, CHANNEL_TYPE.INPUT, 4);
            updateCheckBox(chkInput6, CHANNEL_TYPE.INPUT, 5);
            updateCheckBox(chkInput7, CHANNEL_TYPE.INPUT, 6);
            updateCheckBox(chkInput8, CHANNEL_TYPE.INPUT, 7);

            //outputs
            updateCheckBox(chkOutput1, CHANNEL_TYPE.OUTPUT, 0);
            updateCheckBox(chkOutput2, CHANNEL_TYPE.OUTPUT, 1);
            updateCheckBox(chkOutput3, CHANNEL_TYPE.OUTPUT, 2);
            updateCheckBox(chkOutput4, CHANNEL_TYPE.OUTPUT, 3);
            updateCheckBox(chkOutput5, CHANNEL_TYPE.OUTPUT, 4);
            updateCheckBox(chkOutput6, CHANNEL_TYPE.OUTPUT, 5);
            updateCheckBox(chkOutput7, CHANNEL_TYPE.OUTPUT, 6);
            updateCheckBox(chkOutput8, CHANNEL_TYPE.OUTPUT, 7);

            //mixer
            chkMixer.Checked = _dev.mixerEnable;
            // The mixer caption is always the fixed word "Mixer", since the device gives the mixer
            // no name.
            consistentCheckBoxVisuals(chkMixer, "Mixer");
        }
        #endregion

        #region checkbox handlers
        //-- inputs
        private void chkInput1_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                 DalvitraDSP dsp = _dev.getDSPFromInChan(0);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 0);

                // A checked button means processing is on, so the bypass flag sent to the device
                // is the inverse.
                dsp.setChannelDSPBypass(local_index, !chkInput1.Checked);

                initDisplay();
            }
        }

        private void chkInput2_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(1);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 1);

                dsp.setChannelDSPBypass(local_index, !chkInput2.Checked);

                initDisplay();
            }
        }

        private void chkInput3_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(2);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 2);

                dsp.setChannelDSPBypass(local_index, !chkInput3.Checked);

                initDisplay();
            }
        }

        private void chkInput4_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(3);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 3);

                dsp.setChannelDSPBypass(local_index, !chkInput4.Checked);

                initDisplay();
            }
        }

        private void chkInput5_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(4);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 4);

                dsp.setChannelDSPBypass(local_index, !chkInput5.Checked);

                initDisplay();
            }
        }

        private void chkInput6_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(5);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 5);

                dsp.setChannelDSPBypass(local_index, !chkInput6.Checked);

                initDisplay();
            }
        }

        private void chkInput7_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(6);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 6);

                dsp.setChannelDSPBypass(local_index, !chkInput7.Checked);

                initDisplay();
            }
        }

        private void chkInput8_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromInChan(7);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 7);

                dsp.setChannelDSPBypass(local_index, !chkInput8.Checked);

                initDisplay();
            }
        }

        //-- outputs
        private void chkOutput1_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(0);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 0);

                dsp.setChannelDSPBypass(local_index, !chkOutput1.Checked);

                initDisplay();
            }
        }

        private void chkOutput2_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(1);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 1);

                dsp.setChannelDSPBypass(local_index, !chkOutput2.Checked);

                initDisplay();
            }
        }

        private void chkOutput3_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(2);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 2);

                dsp.setChannelDSPBypass(local_index, !chkOutput3.Checked);

                initDisplay();
            }
        }

        private void chkOutput4_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(3);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 3);

                dsp.setChannelDSPBypass(local_index, !chkOutput4.Checked);

                initDisplay();
            }
        }

        private void chkOutput5_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(4);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 4);

                dsp.setChannelDSPBypass(local_index, !chkOutput5.Checked);

                initDisplay();
            }
        }

        private void chkOutput6_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(5);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 5);

                dsp.setChannelDSPBypass(local_index, !chkOutput6.Checked);

                initDisplay();
            }
        }

        private void chkOutput7_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(6);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 6);

                dsp.setChannelDSPBypass(local_index, !chkOutput7.Checked);

                initDisplay();
            }
        }

        private void chkOutput8_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                //get the dsp from the device based on the channey 
                DalvitraDSP dsp = _dev.getDSPFromOutChan(7);

                //get our device channel number
                int local_index = dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.OUTPUT, 7);

                dsp.setChannelDSPBypass(local_index, !chkOutput8.Checked);

                initDisplay();
            }
        }

        //-- mixer
        private void chkMixer_CheckedChanged(object sender, EventArgs e)
        {
            if (_dev != null)
            {
                // The mixer uses an enable flag, not a bypass flag, so Checked is passed through
                // without inverting.
                _dev.mixerEnable = chkMixer.Checked;

                initDisplay();
            }
        }
        #endregion
    }
}
