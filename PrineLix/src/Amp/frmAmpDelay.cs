/*
 * Edits an amplifier's power-on delay through one numeric box labelled in ms, where the box holds
 * the device value times ten. Setting Amp pushes the current delay and access level into the form
 * and then listens for later changes from the device. Edits flow back through UpdateIfChanged,
 * which runs on value change, on leaving the box and on closing the form, and divides by ten
 * before writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.Amp
{
    public partial class frmAmpDelay : Form
    {
        private AmpDevice _amp;
        private NumericUpDown numDelay;
        private Label label3;
        private Label label1;
        private readonly System.ComponentModel.Container components;

        /// <summary>
        /// Match the designer values, so the box steps by 10 ms and tops out at 65535 units of 10
        /// ms.
        /// </summary>
        private int increment = 10;
        private int maximum = 65535 * 10;

        public frmAmpDelay(AmpDevice amp)
        {
            InitializeComponent();

            //
            // Get references
            //
            Amp = amp;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _amp != null)
            {
                _amp.onDelayChange -= _amp_onDelayChange;
                _amp.deviceAccess.AccessChange -= deviceAccess_AccessChange;
            }
            base.Dispose(disposing);
        }

        private AmpDevice Amp
        {
            get { return _amp; }
            // Detaches from the old device first so that a replaced or disposed device stops
            // updating this form, then syncs before subscribing so the box starts with current
            // values.
            set
            {
                if (_amp != null)
                {
                    _amp.onDelayChange -= _amp_onDelayChange;
                    _amp.deviceAccess.AccessChange -= deviceAccess_AccessChange;
                }

                _amp = value;

                if (_amp != null)
                {
                    _amp_onDelayChange();
                    deviceAccess_AccessChange();

                    _amp.onDelayChange += _amp_onDelayChange;
                    _amp.deviceAccess.AccessChange += deviceAccess_AccessChange;
                }
            }
        }

        public int Increment
        {
            get { return increment; }
            set
            {
                increment = value;
                numDelay.Increment = increment;
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                numDelay.Maximum = maximum;
            }
        }

        //
        // Events
        //
        private void _amp_onDelayChange()
        {
            // Setting Value raises ValueChanged, which reaches UpdateIfChanged; there the value
            // compares equal, so nothing is written back.
            numDelay.Value = _amp.powerOnDelay * 10;
        }

        private void deviceAccess_AccessChange()
        {
            // From the constructor the handle is not yet created, so this first call does nothing
            // and OnHandleCreated applies the access level once the handle exists.
            if (IsHandleCreated && !IsDisposed)
            {
                // BeginInvoke queues the enable change onto the form's UI thread.
                BeginInvoke(new EventHandler(_AccessChange));
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            deviceAccess_AccessChange();
        }

        private void _AccessChange(object sender, EventArgs e)
        {
            numDelay.Enabled = _amp.deviceAccess.Audio_Parameter_Access;
        }

        private void onValueChanged(object sender, EventArgs e)
        {
            // Integer division drops the last digit: 1234 ms is stored as 123 and shown again as
            // 1230.
            _amp.powerOnDelay = ((int)numDelay.Value) / 10;
        }

        private void UpdateIfChanged(object sender, EventArgs e)
        {
            // Skips writes when access is off or the truncated value already matches; 1235 with a
            // stored 123 writes nothing.
            if (numDelay.Enabled && _amp.powerOnDelay != ((int)numDelay.Value / 10))
            {
                onValueChanged(sender, e);
            }
        }
    }
}
