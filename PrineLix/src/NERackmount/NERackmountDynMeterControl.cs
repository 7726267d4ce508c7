/*
 * Shows live gate states and gain-reduction meters for eight DSP inputs and eight DSP outputs of
 * an NERackmountDevice. Setting Device subscribes to the device's option-change event and to the
 * block-change events of its four DSPs. Those handlers, and OnHandleCreated, lay out channels 5–8
 * and set visibility and background colors on the UI thread. login raises meter request counters
 * on the device and starts a 33 ms timer. The timer callback, updateMeters, moves to the UI thread
 * and copies gate and limiter readings into the controls, and logout lowers the counters and stops
 * the timer. DSPs 0 and 1 feed inputs 1–4 and 5–8, and DSPs 2 and 3 feed outputs 1–4 and 5–8, each
 * through DSP channels 0–3.
 */
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Delegates;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.NERackmount
{
    public partial class NERackmountDynMeterControl : ThemedControl
    {
        /// <summary>
        /// Source of every reading shown; it is replaced only through the Device setter, which
        /// moves the event subscriptions and meter requests with it.
        /// </summary>
        private NERackmountDevice _device;
        /// <summary>
        /// Created by login and disposed by logout; after logout the field still holds the disposed
        /// instance.
        /// </summary>
        private System.Threading.Timer _meterUpdateTimer;
        /// <summary>
        /// True only between a login that changed the request counters on _device and the logout
        /// that reverses them.
        /// </summary>
        private bool _loggedIN;
        /// <summary>
        /// Re-entry guard for updateMeters, cleared in that method's finally block.
        /// </summary>
        protected bool meterInProgress = false;

        public NERackmountDynMeterControl()
        {
            // Builds the child controls with every gate LED at Active 0 and every meter at Value
            // 0; nothing is bound until Device is set.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true, but logout runs in both
            // cases, so the device's counters are lowered and the timer is stopped either way.
            if (disposing) components?.Dispose();
            logout();
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs the layout pass now that a handle exists. If Device was set before the handle,
            // the setter skipped its own refresh, and it happens here instead.
            _device_onInstalledOptionsChange();
        }

        /// <summary>
        /// Assigning the device that is already set still logs out, unsubscribes and resubscribes,
        /// so the control ends up logged out with no timer until login is called again.
        /// </summary>
        public CalmeVan.Dalvitra_Devices.NERackmount.NERackmountDevice Device
        {
            get { return _device; }
            set
            {
                // The old device is detached first. logout must still see the old _device to lower
                // its counters, so it runs before the field is replaced.
                if (_device != null)
                {
                    logout();
                    // Four DSPs are unsubscribed, matching the four subscribed below.
                    for (int id = 0; id < 4; id++)
                        _device.getDSP(id).blockChange -= _dsp_blockChange;
                    _device.onInstalledOptionsChange -= _device_onInstalledOptionsChange;
                }
                
                _device = value;
                
                if (_device != null)
                {
                    for (int id = 0; id < 4; id++)
                        _device.getDSP(id).blockChange += _dsp_blockChange;
                    _device.onInstalledOptionsChange += _device_onInstalledOptionsChange;
                    // Without a handle the handler would return at once, so the refresh is left to
                    // OnHandleCreated.
                    if (IsHandleCreated) _device_onInstalledOptionsChange();
                }
            }
        }

        /// <summary>
        /// Asks the device to keep meter data coming by raising counters: each input's
        /// forceMetersRequest, and forceRequestMeters on each supported gate or limiter function of
        /// every DSP channel. logout lowers the same set, so the two loops must stay in step when
        /// either is changed.
        /// </summary>
        public void login()
        {
            // With no device, or when already logged in, no counter changes, so a second login
            // cannot raise a counter that only one logout would lower.
            if (_device != null && !_loggedIN)
            {
                _loggedIN = true;
                // All eight inputs are raised, independent of how many channels the DSPs report.
                for (int inCh = 0; inCh < 8; inCh++)
                    ((NERackmountInput)_device.Inputs(inCh)).forceMetersRequest++;
                for (int dsp = 0; dsp < 4; dsp++)
                {
                    // The channel count comes from each DSP, so this loop can cover more or fewer
                    // than the four channels per DSP that the meters display.
                    for (int ch = 0; ch < _device.getDSP(dsp).Channels; ch++)
                    {
                        if (_device.getDSP(dsp).gateSupported)
                            _device.getDSP(dsp).getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.GATE).forceRequestMeters++;
                        if (_device.getDSP(dsp).limiterSupported)
                            _device.getDSP(dsp).getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).forceRequestMeters++;
                        // A DSP with both limiterSupported and clipLimiterSupported raises the
                        // same LIMITER function's counter twice per channel, for example from 0 to
                        // 2; logout has the matching pair of decrements that brings it back to 0.
                        if (_device.getDSP(dsp).clipLimiterSupported)
                            _device.getDSP(dsp).getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).forceRequestMeters++;
                    }
                }
            }
            // The timer is created even when the guard above skipped, for example on a repeat
            // login or when no device is set. The previous timer is disposed first.
            _meterUpdateTimer?.Dispose();
            // A due time of 0 fires the first tick at once, then every 33 ms.
            _meterUpdateTimer = new System.Threading.Timer(updateMeters, null, 0, 33);
        }

        /// <summary>
        /// Reverses login's counter changes and stops the timer. When not logged in, or with no
        /// device, it only disposes the timer.
        /// </summary>
        public void logout()
        {
            if (_device != null && _loggedIN)
            {
                _loggedIN = false;
                for (int inCh = 0; inCh < 8; inCh++)
                    ((NERackmountInput)_device.Inputs(inCh)).forceMetersRequest--;
                for (int dsp = 0; dsp < 4; dsp++)
                {
                    for (int ch = 0; ch < _device.getDSP(dsp).Channels; ch++)
                    {
                        if (_device.getDSP(dsp).gateSupported)
                            _device.getDSP(dsp).getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.GATE).forceRequestMeters--;
                        if (_device.getDSP(dsp).limiterSupported)
                            _device.getDSP(dsp).getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).forceRequestMeters--;
                        // Mirrors login's second LIMITER increment for DSPs that also support the
                        // clip limiter.
                        if (_device.getDSP(dsp).clipLimiterSupported)
                            _device.getDSP(dsp).getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).forceRequestMeters--;
                    }
                }
            }
            // The timer is not set to null, so the next login disposes this same instance again
            // before creating a new one.
            _meterUpdateTimer?.Dispose();
        }

        /// <summary>
        /// Lays out channels 5–8 and then refreshes visibility and colors. It is raised by the
        /// device and also called from OnHandleCreated and the Device setter.
        /// </summary>
        private void _device_onInstalledOptionsChange()
        {
            // The call is dropped without a handle or a device; OnHandleCreated or the next
            // assignment of Device runs it again.
            if (!IsHandleCreated || this.IsDisposed || _device == null) return;
            if (this.InvokeRequired)
            {
                // Re-posts itself to the UI thread and returns; the posted call passes the same
                // guards before it touches any control.
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_device_onInstalledOptionsChange));
                return;
            }

            // Input labels and gate LEDs for channels 5–8 take their row from channel 1's control,
            // at X 188, 212, 239 and 263, the same columns the designer uses.
            lblInCh5.Location = new System.Drawing.Point(188, lblInCh1.Location.Y);
            lblInCh6.Location = new System.Drawing.Point(212, lblInCh1.Location.Y);
            lblInCh7.Location = new System.Drawing.Point(239, lblInCh1.Location.Y);
            lblInCh8.Location = new System.Drawing.Point(263, lblInCh1.Location.Y);

            GateOpenIn5.Location = new System.Drawing.Point(188, GateOpenIn1.Location.Y);
            GateOpenIn6.Location = new System.Drawing.Point(212, GateOpenIn1.Location.Y);
            GateOpenIn7.Location = new System.Drawing.Point(239, GateOpenIn1.Location.Y);
            GateOpenIn8.Location = new System.Drawing.Point(263, GateOpenIn1.Location.Y);

            // Meter rows keep the Y of channel 5's own control. rIndCompIn5 moves only sideways,
            // so reading its Y after the move gives the same value. These X values are two pixels
            // right of the designer's meter columns (186 to 261).
            rIndCompIn5.Location = new System.Drawing.Point(188, rIndCompIn5.Location.Y);
            rIndCompIn6.Location = new System.Drawing.Point(212, rIndCompIn5.Location.Y);
            rIndCompIn7.Location = new System.Drawing.Point(239, rIndCompIn5.Location.Y);
            rIndCompIn8.Location = new System.Drawing.Point(263, rIndCompIn5.Location.Y);

            rIndLimIn5.Location = new System.Drawing.Point(188, rIndLimIn5.Location.Y);
            rIndLimIn6.Location = new System.Drawing.Point(212, rIndLimIn5.Location.Y);
            rIndLimIn7.Location = new System.Drawing.Point(239, rIndLimIn5.Location.Y);
            rIndLimIn8.Location = new System.Drawing.Point(263, rIndLimIn5.Location.Y);

            // Output columns 5–8 sit 24 pixels apart, from 440 to 512. The gates and labels
            // already sit there, while the meters move from the designer's 438–510.
            GateOpenOut5.Location = new System.Drawing.Point(440, GateOpenOut5.Location.Y);
            GateOpenOut6.Location = new System.Drawing.Point(464, GateOpenOut5.Location.Y);
            GateOpenOut7.Location = new System.Drawing.Point(488, GateOpenOut5.Location.Y);
            GateOpenOut8.Location = new System.Drawing.Point(512, GateOpenOut5.Location.Y);

            rIndCompOut5.Location = new System.Drawing.Point(440, rIndCompOut5.Location.Y);
            rIndCompOut6.Location = new System.Drawing.Point(464, rIndCompOut5.Location.Y);
            rIndCompOut7.Location = new System.Drawing.Point(488, rIndCompOut5.Location.Y);
            rIndCompOut8.Location = new System.Drawing.Point(512, rIndCompOut5.Location.Y);

            rIndLimOut5.Location = new System.Drawing.Point(440, rIndLimOut5.Location.Y);
            rIndLimOut6.Location = new System.Drawing.Point(464, rIndLimOut5.Location.Y);
            rIndLimOut7.Location = new System.Drawing.Point(488, rIndLimOut5.Location.Y);
            rIndLimOut8.Location = new System.Drawing.Point(512, rIndLimOut5.Location.Y);

            lblOutCh5.Location = new System.Drawing.Point(440, lblOutCh5.Location.Y);
            lblOutCh6.Location = new System.Drawing.Point(464, lblOutCh5.Location.Y);
            lblOutCh7.Location = new System.Drawing.Point(488, lblOutCh5.Location.Y);
            lblOutCh8.Location = new System.Drawing.Point(512, lblOutCh5.Location.Y);

            // The labels for channels 5–8 are shown on every pass; nothing in this control hides
            // them.
            lblInCh5.Visible = true;
            lblInCh6.Visible = true;
            lblInCh7.Visible = true;
            lblInCh8.Visible = true;

            lblOutCh5.Visible = true;
            lblOutCh6.Visible = true;
            lblOutCh7.Visible = true;
            lblOutCh8.Visible = true;

            // Ends with the same visibility and color pass that DSP block changes trigger.
            _dsp_blockChange();
        }

        /// <summary>
        /// Runs when any of the four DSPs reports a block change. It recolors every meter, not only
        /// those of the DSP that changed.
        /// </summary>
        private void _dsp_blockChange()
        {
            if (!IsHandleCreated || this.IsDisposed || _device == null) return;
            if (this.InvokeRequired)
            {
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_dsp_blockChange));
                return;
            }

            // All sixteen gate LEDs are shown here; whether a gate has a block appears through the
            // LED's Active value set in updateMeters.
            GateOpenIn1.Visible = true;
            GateOpenIn2.Visible = true;
            GateOpenIn3.Visible = true;
            GateOpenIn4.Visible = true;
            GateOpenIn5.Visible = true;
            GateOpenIn6.Visible = true;
            GateOpenIn7.Visible = true;
            GateOpenIn8.Visible = true;

            GateOpenOut1.Visible = true;
            GateOpenOut2.Visible = true;
            GateOpenOut3.Visible = true;
            GateOpenOut4.Visible = true;
            GateOpenOut5.Visible = true;
            GateOpenOut6.Visible = true;
            GateOpenOut7.Visible = true;
            GateOpenOut8.Visible = true;

            DalvitraDSP dsp_a = _device.getDSP(0);
            DalvitraDSP dsp_c = _device.getDSP(2);
            rIndCompIn1.Visible = true;
            // A block of -1 turns the meter background gray, and any other block turns it black.
            // Both the Comp and the Lim meters are keyed to the LIMITER function.
            rIndCompIn1.BackColor = (dsp_a.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompIn2.Visible = true;
            rIndCompIn2.BackColor = (dsp_a.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompIn3.Visible = true;
            rIndCompIn3.BackColor = (dsp_a.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompIn4.Visible = true;
            rIndCompIn4.BackColor = (dsp_a.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            rIndCompOut1.Visible = true;
            rIndCompOut1.BackColor = (dsp_c.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompOut2.Visible = true;
            rIndCompOut2.BackColor = (dsp_c.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompOut3.Visible = true;
            rIndCompOut3.BackColor = (dsp_c.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompOut4.Visible = true;
            rIndCompOut4.BackColor = (dsp_c.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            // DSP 1 feeds inputs 5–8 and DSP 3 feeds outputs 5–8, so DSP channel 0 maps to channel
            // 5.
            DalvitraDSP dsp_b = _device.getDSP(1);
            DalvitraDSP dsp_d = _device.getDSP(3);
            rIndCompIn5.Visible = true;
            rIndCompIn5.BackColor = (dsp_b.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompIn6.Visible = true;
            rIndCompIn6.BackColor = (dsp_b.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompIn7.Visible = true;
            rIndCompIn7.BackColor = (dsp_b.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompIn8.Visible = true;
            rIndCompIn8.BackColor = (dsp_b.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            rIndCompOut5.Visible = true;
            rIndCompOut5.BackColor = (dsp_d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompOut6.Visible = true;
            rIndCompOut6.BackColor = (dsp_d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompOut7.Visible = true;
            rIndCompOut7.BackColor = (dsp_d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndCompOut8.Visible = true;
            rIndCompOut8.BackColor = (dsp_d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            // The Lim meters fetch the same DSP indices and the same LIMITER function again, so
            // each Lim meter gets the same background color as the Comp meter above it.
            DalvitraDSP dspl_a = _device.getDSP(0);
            DalvitraDSP dspl_c = _device.getDSP(2);
            rIndLimIn1.Visible = true;
            rIndLimIn1.BackColor = (dspl_a.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimIn2.Visible = true;
            rIndLimIn2.BackColor = (dspl_a.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimIn3.Visible = true;
            rIndLimIn3.BackColor = (dspl_a.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimIn4.Visible = true;
            rIndLimIn4.BackColor = (dspl_a.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            rIndLimOut1.Visible = true;
            rIndLimOut1.BackColor = (dspl_c.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimOut2.Visible = true;
            rIndLimOut2.BackColor = (dspl_c.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimOut3.Visible = true;
            rIndLimOut3.BackColor = (dspl_c.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimOut4.Visible = true;
            rIndLimOut4.BackColor = (dspl_c.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            DalvitraDSP dspl_b = _device.getDSP(1);
            DalvitraDSP dspl_d = _device.getDSP(3);
            rIndLimIn5.Visible = true;
            rIndLimIn5.BackColor = (dspl_b.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimIn6.Visible = true;
            rIndLimIn6.BackColor = (dspl_b.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimIn7.Visible = true;
            rIndLimIn7.BackColor = (dspl_b.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimIn8.Visible = true;
            rIndLimIn8.BackColor = (dspl_b.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);

            rIndLimOut5.Visible = true;
            rIndLimOut5.BackColor = (dspl_d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimOut6.Visible = true;
            rIndLimOut6.BackColor = (dspl_d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimOut7.Visible = true;
            rIndLimOut7.BackColor = (dspl_d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
            rIndLimOut8.Visible = true;
            rIndLimOut8.BackColor = (dspl_d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).block != -1 ? Color.Black : Color.Gray);
        }

        /// <summary>
        /// Runs on a thread-pool thread about every 33 ms, which is roughly thirty ticks a second.
        /// Each tick re-posts itself to the UI thread with BeginInvoke, so the meter and LED values
        /// are written into the controls on the UI thread.
        /// </summary>
        private void updateMeters(object state)
        {
            // Ticks that arrive before a handle exists or after disposal are dropped; the timer
            // keeps firing until logout disposes it.
            if (!IsHandleCreated || this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                try
                {
                    BeginInvoke(new TimerCallback(updateMeters), state);
                }
                catch (System.InvalidOperationException)
                {
                    // The handle was destroyed after the check above.
                }
                // The thread-pool call ends here, and the posted call does the work.
                return;
            }
            // With no device, a tick changes nothing and the controls keep their last values.
            if (_device != null)
            {
                // Ticks queue on the UI thread and run one after another. A pass entered again
                // while one is still running returns at once. The flag is a plain field with no
                // lock, which is enough because it is only used on the UI thread.
                if (meterInProgress) return;
                meterInProgress = true;
                try
                {
                    DalvitraDSP dspa = _device.getDSP(0);
                    // Gate LEDs are updated only when the DSP supports gates; otherwise they keep
                    // their last Active value, which is 0 from the designer.
                    if (_device.getDSP(0).gateSupported)
                    {
                        gateFunc gf_a = (gateFunc)dspa.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        // Active becomes 0 when the gate function has no block (block -1), 1 when
                        // GateOpen is true and 2 when it is false.
                        if (gf_a.block != -1) GateOpenIn1.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn1.Active = 0;
                        gf_a = (gateFunc)dspa.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn2.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn2.Active = 0;
                        gf_a = (gateFunc)dspa.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn3.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn3.Active = 0;
                        gf_a = (gateFunc)dspa.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn4.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn4.Active = 0;
                    }
                    // Meter_gainRed_dB is negated before it reaches the meter, so a reading of -12
                    // becomes Value 12. The designer gives the input meters a Maximum of 40 and
                    // the output meters 80.
                    rIndCompIn1.Value = -1 * ((limiterFunc)dspa.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompIn2.Value = -1 * ((limiterFunc)dspa.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompIn3.Value = -1 * ((limiterFunc)dspa.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompIn4.Value = -1 * ((limiterFunc)dspa.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    // The Lim meters read the same LIMITER function as the Comp meters, so both
                    // rows show the same number for a channel.
                    rIndLimIn1.Value = -1 * ((limiterFunc)dspa.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimIn2.Value = -1 * ((limiterFunc)dspa.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimIn3.Value = -1 * ((limiterFunc)dspa.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimIn4.Value = -1 * ((limiterFunc)dspa.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    DalvitraDSP dspb = _device.getDSP(1);
                    if (dspb.gateSupported)
                    {
                        gateFunc gf_a = (gateFunc)dspb.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn5.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn5.Active = 0;
                        gf_a = (gateFunc)dspb.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn6.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn6.Active = 0;
                        gf_a = (gateFunc)dspb.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn7.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn7.Active = 0;
                        gf_a = (gateFunc)dspb.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenIn8.Active = gf_a.GateOpen ? 1 : 2; else GateOpenIn8.Active = 0;
                    }
                    rIndCompIn5.Value = -1 * ((limiterFunc)dspb.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompIn6.Value = -1 * ((limiterFunc)dspb.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompIn7.Value = -1 * ((limiterFunc)dspb.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompIn8.Value = -1 * ((limiterFunc)dspb.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    rIndLimIn5.Value = -1 * ((limiterFunc)dspb.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimIn6.Value = -1 * ((limiterFunc)dspb.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimIn7.Value = -1 * ((limiterFunc)dspb.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimIn8.Value = -1 * ((limiterFunc)dspb.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    // DSP 2 feeds outputs 1–4 with the same gate and meter steps used for the
                    // inputs.
                    DalvitraDSP dspc = _device.getDSP(2);
                    if (dspc.gateSupported)
                    {
                        gateFunc gf_a = (gateFunc)dspc.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut1.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut1.Active = 0;
                        gf_a = (gateFunc)dspc.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut2.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut2.Active = 0;
                        gf_a = (gateFunc)dspc.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut3.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut3.Active = 0;
                        gf_a = (gateFunc)dspc.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut4.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut4.Active = 0;
                    }
                    rIndCompOut1.Value = -1 * ((limiterFunc)dspc.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut2.Value = -1 * ((limiterFunc)dspc.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut3.Value = -1 * ((limiterFunc)dspc.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut4.Value = -1 * ((limiterFunc)dspc.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    rIndLimOut1.Value = -1 * ((limiterFunc)dspc.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut2.Value = -1 * ((limiterFunc)dspc.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut3.Value = -1 * ((limiterFunc)dspc.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut4.Value = -1 * ((limiterFunc)dspc.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    // DSP 3 feeds outputs 5–8; its channels 0–3 map to outputs 5–8.
                    DalvitraDSP dspd = _device.getDSP(3);
                    if (dspd.gateSupported)
                    {
                        gateFunc gf_a = (gateFunc)dspd.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut5.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut5.Active = 0;
                        gf_a = (gateFunc)dspd.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut6.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut6.Active = 0;
                        gf_a = (gateFunc)dspd.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut7.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut7.Active = 0;
                        gf_a = (gateFunc)dspd.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                        if (gf_a.block != -1) GateOpenOut8.Active = gf_a.GateOpen ? 1 : 2; else GateOpenOut8.Active = 0;
                    }
                    rIndCompOut5.Value = -1 * ((limiterFunc)dspd.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut6.Value = -1 * ((limiterFunc)dspd.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut7.Value = -1 * ((limiterFunc)dspd.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut8.Value = -1 * ((limiterFunc)dspd.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                    rIndLimOut5.Value = -1 * ((limiterFunc)dspd.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut6.Value = -1 * ((limiterFunc)dspd.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut7.Value = -1 * ((limiterFunc)dspd.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndLimOut8.Value = -1 * ((limiterFunc)dspd.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                }
                finally
                {
                    // The flag is cleared in finally, so an exception from a cast or a read cannot
                    // leave it set; a stuck flag would make every later tick return early and
                    // freeze the meters.
                    meterInProgress = false;
                }
            }
        }
    }
}
