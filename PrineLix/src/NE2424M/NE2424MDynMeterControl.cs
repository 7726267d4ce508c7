/*
 * Shows live dynamics meters for a 20-input, 20-output NE2424M device: a gate LED, an auto leveler
 * gain bar and a reduction bar for each input, and a limiter reduction bar for each output.
 * Assigning Device hooks the device's option change event, and _device_onInstalledOptionsChange
 * then sizes the two panels and hides channel groups whose cards are absent. login raises meter
 * request counts on every channel of the ten DSPs and starts a 33 ms thread pool timer, logout
 * lowers the counts and stops the timer, and Dispose calls logout. Each timer tick hops to the UI
 * thread through BeginInvoke, and updateMeters reads DSPs 0-4 for inputs and 5-9 for outputs,
 * skipping absent optional groups. The caller sets Device and then calls login, and nothing is
 * drawn until a window handle exists.
 */
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices;
using static CalmeVan.CalmeVanConstants;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices.NE2424M;
using System.Threading;

namespace PrineLix.NE2424M
{
    /// <summary>
    /// Dynamic meter control
    /// </summary>
	public class NE2424MDynMeterControl : ThemedControl
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is true only for an explicit Dispose call and not for a finalizer
            // run, so the designer container is released only on that path, in line with the
            // standard dispose pattern.
            if (disposing)
            {
                // components starts as null, so this check stops Dispose being called on a null
                // reference.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Runs on every dispose path, not only when disposing is true, so the meter request
            // counts taken by login are given back and the update timer is stopped before the base
            // control is torn down.
            logout();
            
            // The base call comes last, so the control's own teardown happens after logout has
            // lowered the counts on the bound device.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Forms can create a handle more than once for the same control, for example when
        /// it is recreated, and the layout is rebuilt from the current option flags each time.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // The base call runs first, so the HandleCreated event is raised before the layout
            // work below.
            base.OnHandleCreated(e);
            // Layout depends on which option cards are installed. A Device assigned before the
            // handle existed could not apply it then, so it is applied here once the handle is
            // ready.
            _device_onInstalledOptionsChange();
        }

        #region Inner objects and references

        /// <summary>
        /// InitializeComponent creates and places every field below. The number in each name
        /// matches both the label text and the input or output channel that updateMeters writes to
        /// it.
        /// </summary>
        private Label lblOutCh4;
		/// <summary>
		/// label47 to label51 are the fixed scale marks beside the output compressor meters inside
		/// pnlOutput: 0, -10, -20, -30 and -40 from top to bottom.
		/// </summary>
		private Label label47;
		private Label label48;
		private Label label49;
		private Label label50;
		private Label label51;
		/// <summary>
		/// Active is an int, so updateMeters casts each TriColorLed.STATE value before it assigns
		/// it to this LED or to any other gate LED.
		/// </summary>
		private TriColorLed GateOpenIn1;
		private Label lblOutCh3;
		private Label lblOutCh2;
		private Label lblOutCh1;
		private Label lblInCh2;
		private Label lblInCh1;
		/// <summary>
		/// These are the limiter reduction bars for outputs 1-4, fed from channels 0-3 of the first
		/// output DSP. rIndCompOut4 shows channel 3.
		/// </summary>
		private ReverseIndicator rIndCompOut4;
		private ReverseIndicator rIndCompOut3;
		private ReverseIndicator rIndCompOut2;
		private ReverseIndicator rIndCompOut1;
		/// <summary>
		/// label3 is the caption on the output side. It sits at the left edge of pnlOutput, before
		/// the first meter column at x 80.
		/// </summary>
		private Label label3;
		private TriColorLed GateOpenIn2;
		/// <summary>
		/// lblDspOut and lblDspIn are the panel headings. The option handler never changes them, so
		/// they stay visible for any set of installed cards.
		/// </summary>
		private Label lblDspOut;
		private Label lblDspIn;
		/// <summary>
		/// label13 is the Gate row caption, placed at y 37 level with the gate LEDs.
		/// </summary>
		private Label label13;
		private Label lblOutCh8;
		private Label lblOutCh7;
		private Label lblOutCh6;
		private Label lblOutCh5;
		private ReverseIndicator rIndCompOut8;
		private ReverseIndicator rIndCompOut7;
		private ReverseIndicator rIndCompOut6;
		private ReverseIndicator rIndCompOut5;
		private TriColorLed GateOpenIn3;
		private Label lblInCh4;
		private Label lblInCh3;
		private TriColorLed GateOpenIn4;
		private TriColorLed GateOpenIn5;
		private Label lblInCh6;
		private Label lblInCh5;
		private TriColorLed GateOpenIn6;
		private TriColorLed GateOpenIn7;
		private Label lblInCh8;
		private Label lblInCh7;
		private TriColorLed GateOpenIn8;
		/// <summary>
		/// label2 (+27) is placed at y 53, the top of the gain bars. label1 (-30) is placed at y
		/// 173, near the bottom of the reduction bars, which run from y 115 to 185.
		/// </summary>
		private Label label2;
		private Label label1;
		/// <summary>
		/// Each rind field is a ReverseIndicator that shows auto leveler reduction, and each ind
		/// field is an Indicator that shows gain. Every input has one of each, stacked in the same
		/// x column as its gate LED.
		/// </summary>
		private ReverseIndicator rindAutoLevRedIn8;
		private ReverseIndicator rindAutoLevRedIn7;
		private Indicator indAutoLevGainIn7;
		private Indicator indAutoLevGainIn8;
		private ReverseIndicator rindAutoLevRedIn6;
		private ReverseIndicator rindAutoLevRedIn5;
		private Indicator indAutoLevGainIn5;
		private Indicator indAutoLevGainIn6;
		private ReverseIndicator rindAutoLevRedIn4;
		private ReverseIndicator rindAutoLevRedIn3;
		private Indicator indAutoLevGainIn3;
		private Indicator indAutoLevGainIn4;
		/// <summary>
		/// label65 to label71 are the leveler scale marks. 0, +10 and +20 belong to the gain bars,
		/// and -10 and -20 to the reduction bars below them.
		/// </summary>
		private Label label65;
		private Label label66;
		private Label label67;
		private Label label7;
		private Label label71;
		private ReverseIndicator rindAutoLevRedIn2;
		private ReverseIndicator rindAutoLevRedIn1;
		private Indicator indAutoLevGainIn1;
		private Label label73;
		private Indicator indAutoLevGainIn2;
		/// <summary>
		/// Every input-side control is a child of pnlInput. The designer gives it width 568, and
		/// the option handler later resizes it to fit the installed groups.
		/// </summary>
		private Panel pnlInput;
		/// <summary>
		/// pnlOutput holds every output-side control. The option handler sets its x position from
		/// pnlInput's width and its own width from the output flags.
		/// </summary>
		private Panel pnlOutput;
		/// <summary>
		/// Controls for inputs 9-20 are declared here in groups of four. The option handler shows
		/// or hides each group from one inputsN_Minstalled flag.
		/// </summary>
		private ReverseIndicator rindAutoLevRedIn20;
		private ReverseIndicator rindAutoLevRedIn19;
		private Indicator indAutoLevGainIn19;
		private Indicator indAutoLevGainIn20;
		private ReverseIndicator rindAutoLevRedIn18;
		private ReverseIndicator rindAutoLevRedIn17;
		private Indicator indAutoLevGainIn17;
		private Indicator indAutoLevGainIn18;
		private Label lblInCh20;
		private Label lblInCh19;
		private TriColorLed GateOpenIn19;
		private TriColorLed GateOpenIn20;
		private Label lblInCh18;
		private Label lblInCh17;
		private TriColorLed GateOpenIn17;
		private TriColorLed GateOpenIn18;
		private ReverseIndicator rindAutoLevRedIn16;
		private ReverseIndicator rindAutoLevRedIn15;
		private Indicator indAutoLevGainIn15;
		private Indicator indAutoLevGainIn16;
		private ReverseIndicator rindAutoLevRedIn14;
		private ReverseIndicator rindAutoLevRedIn13;
		private Indicator indAutoLevGainIn13;
		private Indicator indAutoLevGainIn14;
		private ReverseIndicator rindAutoLevRedIn12;
		private ReverseIndicator rindAutoLevRedIn11;
		private Indicator indAutoLevGainIn11;
		private Indicator indAutoLevGainIn12;
		private ReverseIndicator rindAutoLevRedIn10;
		private ReverseIndicator rindAutoLevRedIn9;
		private Indicator indAutoLevGainIn9;
		private Indicator indAutoLevGainIn10;
		private Label lblInCh16;
		private Label lblInCh15;
		private TriColorLed GateOpenIn15;
		private TriColorLed GateOpenIn16;
		private Label lblInCh14;
		private Label lblInCh13;
		private TriColorLed GateOpenIn13;
		private TriColorLed GateOpenIn14;
		private Label lblInCh12;
		private Label lblInCh11;
		private TriColorLed GateOpenIn11;
		private TriColorLed GateOpenIn12;
		private Label lblInCh10;
		private Label lblInCh9;
		private TriColorLed GateOpenIn9;
		private TriColorLed GateOpenIn10;
		/// <summary>
		/// Output controls for channels 9-20 also come in groups of four. Each group follows one
		/// outputsN_Minstalled flag in the layout and is read from one DSP in updateMeters.
		/// </summary>
		private Label lblOutCh20;
		private Label lblOutCh19;
		private Label lblOutCh18;
		private Label lblOutCh17;
		private ReverseIndicator rIndCompOut20;
		private ReverseIndicator rIndCompOut19;
		private ReverseIndicator rIndCompOut18;
		private ReverseIndicator rIndCompOut17;
		private Label lblOutCh16;
		private Label lblOutCh15;
		private Label lblOutCh14;
		private Label lblOutCh13;
		private ReverseIndicator rIndCompOut16;
		private ReverseIndicator rIndCompOut15;
		private ReverseIndicator rIndCompOut14;
		private ReverseIndicator rIndCompOut13;
		private Label lblOutCh12;
		private Label lblOutCh11;
		private Label lblOutCh10;
		private Label lblOutCh9;
		private ReverseIndicator rIndCompOut12;
		private ReverseIndicator rIndCompOut11;
		private ReverseIndicator rIndCompOut10;
		private ReverseIndicator rIndCompOut9;

        #endregion

        #region Initialization and Destruction

        /// <summary>
        /// Builds the fixed set of controls for all 20 inputs and outputs. Nothing is hidden or
        /// bound until a Device is assigned and the handle exists.
        /// </summary>
        public NE2424MDynMeterControl()
        {
            // This must run before any other member touches the control fields, because the Device
            // setter, the option handler and updateMeters all write to them without null checks.
            InitializeComponent();            
        }

        #endregion

		#region NE2424M controller binding

		/// <summary>
		/// The bound device. Assigning it logs out of the previous device, moves the option change
		/// subscription, and relayouts if a handle exists. It does not call login, which the caller
		/// must do to start the meters.
		/// </summary>
		private CalmeVan.Dalvitra_Devices.NE2424M.NE2424MDevice _device;
		/// <summary>
		/// Setting the same device again still runs logout and then subscribes again, so a running
		/// login ends and login has to be called once more to restart the meters.
		/// </summary>
		public CalmeVan.Dalvitra_Devices.NE2424M.NE2424MDevice Device
		{
			get { return _device; }
			set
			{
				// Logout has to run while _device still points at the old device, so the
				// forceRequestMeters counts go back down on the same DSP functions that login
				// raised.
				if (_device != null)
				{
					logout();

					// Unsubscribe before replacing the reference, or the old device keeps calling
					// into this control and keeps it alive.
					_device.onInstalledOptionsChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
				}

				// Null is accepted. It leaves the panels as last laid out and the meters at their
				// last values, because the option handler and updateMeters both return early when
				// no device is bound.
				_device = value;

				if (_device != null)
				{
					// The += with a fresh delegate pairs with the -= in the old-device branch,
					// because two delegates to the same method on the same instance compare equal,
					// so removal finds this one later.
					_device.onInstalledOptionsChange += new delegateUIEvent(_device_onInstalledOptionsChange);
					// Without a handle, the handler below returns at once. OnHandleCreated calls
					// it later instead.
					if (IsHandleCreated)
					{
						_device_onInstalledOptionsChange();
					}
				}
			}
		}

		/// <summary>
		/// True while the meter request counts raised by login are still held on the bound device.
		/// Only login sets it and only logout clears it.
		/// </summary>
		private bool _loggedIN = false;
        /// <summary>
        /// Only login assigns this timer. logout, and Dispose through logout, stop it with a
        /// null-conditional Dispose.
        /// </summary>
        private System.Threading.Timer _meterUpdateTimer;

        /// <summary>
        /// Asks every gate, limiter and clip limiter on all ten DSPs to send meters, then starts
        /// the update timer. The requests are only raised when a device is set and no login is
        /// active.
        /// </summary>
        public void login()
        {
            // Without a device the counts are skipped, but the timer below still starts. Its ticks
            // then stop at the null device check in updateMeters until a device is set.
            if (_device != null && !_loggedIN)
            {
                // The flag is set before the counters are raised and cleared before they are
                // lowered. A second login or logout in a row then leaves the counts unchanged, so
                // each login is balanced by exactly one logout.
                _loggedIN = true;

                // DSP indices 0 to 9 are walked here. updateMeters reads 0 to 4 as the input
                // groups (channels 1-4, 5-8, 9-12, 13-16, 17-20) and 5 to 9 as the matching output
                // groups.
                for (int i = 0; i < 10; ++i)
                {
                    // forceRequestMeters is a shared count rather than a flag. Other viewers of
                    // the same function may hold it too, so it is only ever incremented here and
                    // decremented in logout, never set.
                    for (int x = 0; x < _device.getDSP(i).Channels; ++x)
                    {
                        // Support flags are read per DSP, so a DSP without gates gets no gate
                        // request while its limiters and clip limiters still do.
                        if (_device.getDSP(i).gateSupported)
                            _device.getDSP(i).getFunction(x, DSPFUNCTIONTYPES.GATE).forceRequestMeters++;

                        // logout repeats these three supported checks in the same order. The flags
                        // have to read the same at logout as at login, or the decrements would not
                        // match the increments.
                        if (_device.getDSP(i).limiterSupported)
                            _device.getDSP(i).getFunction(x, DSPFUNCTIONTYPES.LIMITER).forceRequestMeters++;

                        if (_device.getDSP(i).clipLimiterSupported)
                            _device.getDSP(i).getFunction(x, DSPFUNCTIONTYPES.CLIPLIM).forceRequestMeters++;
                    }
                }
            }

            // A due time of 0 fires the first update at once. The 33 ms period gives about 30
            // updates a second. The callback runs on a thread pool thread, not the UI thread.
            _meterUpdateTimer?.Dispose();
            _meterUpdateTimer = new System.Threading.Timer(updateMeters, null, 0, 33);
        }

		/// <summary>
		/// Releases the meter requests taken by login and stops the update timer. It can be called
		/// before any login, and more than once, without lowering the counts twice.
		/// </summary>
		public void logout()
		{
			// This guard mirrors the one in login with the flag test reversed. A logout with no
			// device or no active login leaves the counts alone but still stops the timer.
			if (_device != null && _loggedIN)
			{
				_loggedIN = false;

                // This walks the same ten DSPs and the same channel counts as login, so each
                // increment made there meets one decrement here.
                for (int i = 0; i < 10; ++i)
                {
					for (int x = 0; x < _device.getDSP(i).Channels; ++x)
					{
                        if (_device.getDSP(i).gateSupported)
                            _device.getDSP(i).getFunction(x, DSPFUNCTIONTYPES.GATE).forceRequestMeters--;

                        if (_device.getDSP(i).limiterSupported)
                            _device.getDSP(i).getFunction(x, DSPFUNCTIONTYPES.LIMITER).forceRequestMeters--;

                        if (_device.getDSP(i).clipLimiterSupported)
                            _device.getDSP(i).getFunction(x, DSPFUNCTIONTYPES.CLIPLIM).forceRequestMeters--;
					}
				}
			}

            // The timer is null until login has run once, hence the null-conditional dispose.
            _meterUpdateTimer?.Dispose();
        }

        #endregion

        /// <summary>
        /// Sizes the input and output panels and shows only the channel controls whose option cards
        /// are installed. It is called on handle creation, on device assignment, and whenever the
        /// device reports an option change.
        /// </summary>
        private void _device_onInstalledOptionsChange()
        {
            // BeginInvoke needs a live window handle. Before creation or after disposal, the
            // change is ignored, and the layout is rebuilt the next time the handle is created.
            if (!IsHandleCreated || IsDisposed)
                return;

            // This check runs both before and after the thread hop, because BeginInvoke re-enters
            // the whole method. A device cleared in between is caught again on the UI thread.
            if (_device == null)
                return;

            if (InvokeRequired)
            {
                // Option change events may arrive on a non-UI thread. The call is queued to the UI
                // thread and this invocation returns without waiting.
                BeginInvoke(new delegateUIEvent(_device_onInstalledOptionsChange));
                return;
            }
            
            // The checks run from the highest group down, so the widest installed input group
            // decides the panel width. Each group of four adds about 100 px: 172, 272, 372, 473
            // and 572. The output panel starts 5 to 6 px to the right of the input panel's edge,
            // for example width 572 with the output panel at x 578.
            if (_device.inputs17_20installed)
            {
                // Only the highest installed flag decides the width. With 17-20 installed but 5-8
                // absent, the panel is still 572 wide, and the 5-8 columns are only hidden in
                // place, leaving an empty gap.
                pnlInput.Size = new Size(572, 205);
                pnlOutput.Location = new Point(578, 0);
            }
            else
                if (_device.inputs13_16installed)
                {
                    pnlInput.Size = new Size(473, 205);
                    pnlOutput.Location = new Point(478, 0);
                }
                else
                    if (_device.inputs9_12installed)
                    {
                        pnlInput.Size = new Size(372, 205);
                        pnlOutput.Location = new Point(378, 0);
                    }
                    else
                        if (_device.inputs5_8installed)
                        {
                            // With only the 5-8 card, width 272 just reaches the end of the
                            // channel 8 meters, which start at x 260 and are 12 wide.
                            pnlInput.Size = new Size(272, 205);
                            pnlOutput.Location = new Point(278, 0);
                        }
                        else
                        {
                            // This is the fallback when no optional input flag is set, and only
                            // the channel 1-4 columns fit.
                            pnlInput.Size = new Size(172, 205);
                            pnlOutput.Location = new Point(178, 0);
                        }

            // Output panel widths follow the same pattern, from 165 for channels 1-4 up to 553 for
            // all 20. Its x position was already set from the input width above, so the order of
            // these two blocks matters.
            if (_device.outputs17_20installed)
            {
                // Width 553 ends exactly at the right edge of the channel 20 output label, which
                // is at x 531 and is 22 wide.
                pnlOutput.Size = new Size(553, 155);
            }
            else
                if (_device.outputs13_16installed)
                {
                    pnlOutput.Size = new Size(457, 155);
                }
                else
                    if (_device.outputs9_12installed)
                    {
                        pnlOutput.Size = new Size(363, 155);
                    }
                    else
                        if (_device.outputs5_8installed)
                        {
                            pnlOutput.Size = new Size(265, 155);
                        }
                        else
                        {
                            // 165 is enough for the channel 4 output meter, which starts at x 152
                            // and is 12 wide.
                            pnlOutput.Size = new Size(165, 155);
                        }

            // Channels 1-4 on inputs and outputs are never hidden here. Only the four optional
            // groups on each side are toggled, and all four controls of a channel (label, gain,
            // reduction, gate LED) follow the same flag.
            bool isInstalled = false;

            // isInstalled is reassigned for each group, so each block of sixteen assignments reads
            // its device flag only once.
            isInstalled = _device.inputs5_8installed;
            lblInCh5.Visible = isInstalled;
            lblInCh6.Visible = isInstalled;
            lblInCh7.Visible = isInstalled;
            lblInCh8.Visible = isInstalled;

            indAutoLevGainIn5.Visible = isInstalled;
            indAutoLevGainIn6.Visible = isInstalled;
            indAutoLevGainIn7.Visible = isInstalled;
            indAutoLevGainIn8.Visible = isInstalled;

            rindAutoLevRedIn5.Visible = isInstalled;
            rindAutoLevRedIn6.Visible = isInstalled;
            rindAutoLevRedIn7.Visible = isInstalled;
            rindAutoLevRedIn8.Visible = isInstalled;

            GateOpenIn5.Visible = isInstalled;
            GateOpenIn6.Visible = isInstalled;
            GateOpenIn7.Visible = isInstalled;
            GateOpenIn8.Visible = isInstalled;

            // The 9-12 group is toggled from its own flag, with no dependence on the 5-8 flag
            // above.
            isInstalled = _device.inputs9_12installed;
            lblInCh9.Visible = isInstalled;
            lblInCh10.Visible = isInstalled;
            lblInCh11.Visible = isInstalled;
            lblInCh12.Visible = isInstalled;

            indAutoLevGainIn9.Visible = isInstalled;
            indAutoLevGainIn10.Visible = isInstalled;
            indAutoLevGainIn11.Visible = isInstalled;
            indAutoLevGainIn12.Visible = isInstalled;

            rindAutoLevRedIn9.Visible = isInstalled;
            rindAutoLevRedIn10.Visible = isInstalled;
            rindAutoLevRedIn11.Visible = isInstalled;
            rindAutoLevRedIn12.Visible = isInstalled;

            GateOpenIn9.Visible = isInstalled;
            GateOpenIn10.Visible = isInstalled;
            GateOpenIn11.Visible = isInstalled;
            GateOpenIn12.Visible = isInstalled;

            isInstalled = _device.inputs13_16installed;
            lblInCh13.Visible = isInstalled;
            lblInCh14.Visible = isInstalled;
            lblInCh15.Visible = isInstalled;
            lblInCh16.Visible = isInstalled;

            indAutoLevGainIn13.Visible = isInstalled;
            indAutoLevGainIn14.Visible = isInstalled;
            indAutoLevGainIn15.Visible = isInstalled;
            indAutoLevGainIn16.Visible = isInstalled;

            rindAutoLevRedIn13.Visible = isInstalled;
            rindAutoLevRedIn14.Visible = isInstalled;
            rindAutoLevRedIn15.Visible = isInstalled;
            rindAutoLevRedIn16.Visible = isInstalled;

            GateOpenIn13.Visible = isInstalled;
            GateOpenIn14.Visible = isInstalled;
            GateOpenIn15.Visible = isInstalled;
            GateOpenIn16.Visible = isInstalled;

            // This is the last input group. Its controls start at x 470 and extend to the 568
            // designer width of pnlInput.
            isInstalled = _device.inputs17_20installed;
            lblInCh17.Visible = isInstalled;
            lblInCh18.Visible = isInstalled;
            lblInCh19.Visible = isInstalled;
            lblInCh20.Visible = isInstalled;

            indAutoLevGainIn17.Visible = isInstalled;
            indAutoLevGainIn18.Visible = isInstalled;
            indAutoLevGainIn19.Visible = isInstalled;
            indAutoLevGainIn20.Visible = isInstalled;

            rindAutoLevRedIn17.Visible = isInstalled;
            rindAutoLevRedIn18.Visible = isInstalled;
            rindAutoLevRedIn19.Visible = isInstalled;
            rindAutoLevRedIn20.Visible = isInstalled;

            GateOpenIn17.Visible = isInstalled;
            GateOpenIn18.Visible = isInstalled;
            GateOpenIn19.Visible = isInstalled;
            GateOpenIn20.Visible = isInstalled;

            // Output channels have only a label and a compressor meter. They carry no gate or
            // leveler controls.
            isInstalled = _device.outputs5_8installed;
            // Output groups are toggled from their own flags, independent of the input flags and
            // of the panel width chosen above.
            lblOutCh5.Visible = isInstalled;
            lblOutCh6.Visible = isInstalled;
            lblOutCh7.Visible = isInstalled;
            lblOutCh8.Visible = isInstalled;

            rIndCompOut5.Visible = isInstalled;
            rIndCompOut6.Visible = isInstalled;
            rIndCompOut7.Visible = isInstalled;
            rIndCompOut8.Visible = isInstalled;

            isInstalled = _device.outputs9_12installed;
            lblOutCh9.Visible = isInstalled;
            lblOutCh10.Visible = isInstalled;
            lblOutCh11.Visible = isInstalled;
            lblOutCh12.Visible = isInstalled;

            rIndCompOut9.Visible = isInstalled;
            rIndCompOut10.Visible = isInstalled;
            rIndCompOut11.Visible = isInstalled;
            rIndCompOut12.Visible = isInstalled;

            isInstalled = _device.outputs13_16installed;
            lblOutCh13.Visible = isInstalled;
            lblOutCh14.Visible = isInstalled;
            lblOutCh15.Visible = isInstalled;
            lblOutCh16.Visible = isInstalled;

            rIndCompOut13.Visible = isInstalled;
            rIndCompOut14.Visible = isInstalled;
            rIndCompOut15.Visible = isInstalled;
            rIndCompOut16.Visible = isInstalled;

            // This is the last output group. Its label and meter pairs fill out to x 553, the
            // widest output panel size above.
            isInstalled = _device.outputs17_20installed;
            lblOutCh17.Visible = isInstalled;
            lblOutCh18.Visible = isInstalled;
            lblOutCh19.Visible = isInstalled;
            lblOutCh20.Visible = isInstalled;

            rIndCompOut17.Visible = isInstalled;
            rIndCompOut18.Visible = isInstalled;
            rIndCompOut19.Visible = isInstalled;
            rIndCompOut20.Visible = isInstalled;
        }

        /// <summary>
        /// Timer callback that copies the current gate state, auto leveler gain and limiter gain
        /// reduction from each DSP into the meters. Groups whose option card is absent are skipped,
        /// so their controls keep their last values.
        /// </summary>
        private void updateMeters(object state)
        {
            // A tick that is already running on the thread pool when the control is disposed ends
            // here, instead of reaching BeginInvoke on a control that has been torn down.
            if (!IsHandleCreated || IsDisposed)
                return;

            // Each tick is posted to the UI thread, where the meters are written.
            if (InvokeRequired)
            {
                try
                {
                    // state is passed through unchanged. The posted call re-enters this method on
                    // the UI thread, where InvokeRequired is false, so the body below runs there.
                    BeginInvoke(new TimerCallback(updateMeters), state);
                }
                catch (InvalidOperationException)
                {
                    // The handle was destroyed after the check above.
                }
                // The thread pool call returns right after posting and never touches a control
                // itself.
                return;
            }

            // The device can be cleared between ticks, because the timer is only stopped by
            // logout.
            if (_device == null)
                return;

            // Ticks run one after another on the UI thread. A tick that finds an update still
            // running is dropped rather than queued.
            if (meterInProgress)
                return;

            // The flag is set only on the UI thread and only after every early return, so none of
            // those returns can leave it stuck at true.
            meterInProgress = true;

            // The flag is cleared in finally, so an exception in one pass does not stop every
            // later tick from updating.
            try
            {

                #region DSP 1

                // DSP 0 holds input channels 1-4. This group is always present, so it is read
                // without an installed check.
                DalvitraDSP dspDev = _device.getDSP(0);

                // Gate LEDs are updated only on DSPs that report gate support. Otherwise the LEDs
                // keep their designer default of ColorOff.
                if (_device.getDSP(0).gateSupported)
                {
                    // Function indices 0-3 on each input DSP are the four inputs of its group, so
                    // on DSP 0 they are inputs 1-4.
                    gateFunc gate = (gateFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.GATE);
                    // A block of -1 marks the gate as not placed in the DSP. Open shows ColorOn
                    // (green-yellow) and closed shows ColorOn1 (red).
                    if (gate.block != -1)
                        GateOpenIn1.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;

                    // The gate variable is reused for each channel and holds only the function
                    // object just fetched.
                    gate = (gateFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.GATE);
                    // With no gate block, the LED is set to ColorOff (lavender), so a gate that is
                    // removed does not keep its last colour.
                    if (gate.block != -1)
                        GateOpenIn2.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                    else
                        GateOpenIn2.Active = (int)TriColorLed.STATE.OFF;

                    gate = (gateFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.GATE);
                    if (gate.block != -1)
                        GateOpenIn3.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                    else
                        GateOpenIn3.Active = (int)TriColorLed.STATE.OFF;

                    gate = (gateFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.GATE);
                    if (gate.block != -1)
                        GateOpenIn4.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                    else
                        GateOpenIn4.Active = (int)TriColorLed.STATE.OFF;
                }

                // Meter_gain_dB is signed. Negative values go to the reduction meter as a positive
                // magnitude and positive values go to the gain meter, and the other meter is set
                // to 0 so only one bar is lit. The int cast truncates toward zero: -7.6 shows 7 dB
                // of reduction, and +3.9 shows 3 dB of gain.
                float reduction = ((autoLevelerFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                // Worked case: a reading of -0.5 takes this branch but truncates to 0, so both
                // bars show 0. A reading of exactly 0 takes the else branch and gives the same
                // result.
                if (reduction < 0)
                {
                    // Negation comes before the cast, so the reduction meter always receives a
                    // value of 0 or more.
                    rindAutoLevRedIn1.Value = (int)-reduction;
                    indAutoLevGainIn1.Value = 0;
                }
                else
                {
                    rindAutoLevRedIn1.Value = 0;
                    indAutoLevGainIn1.Value = (int)reduction;
                }

                // The variable named reduction holds the signed gain until the branch splits it
                // into the two bars.
                reduction = ((autoLevelerFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                if (reduction < 0)
                {
                    rindAutoLevRedIn2.Value = (int)-reduction;
                    indAutoLevGainIn2.Value = 0;
                }
                else
                {
                    rindAutoLevRedIn2.Value = 0;
                    indAutoLevGainIn2.Value = (int)reduction;
                }

                reduction = ((autoLevelerFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                if (reduction < 0)
                {
                    rindAutoLevRedIn3.Value = (int)-reduction;
                    indAutoLevGainIn3.Value = 0;
                }
                else
                {
                    rindAutoLevRedIn3.Value = 0;
                    indAutoLevGainIn3.Value = (int)reduction;
                }

                reduction = ((autoLevelerFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                if (reduction < 0)
                {
                    rindAutoLevRedIn4.Value = (int)-reduction;
                    indAutoLevGainIn4.Value = 0;
                }
                else
                {
                    rindAutoLevRedIn4.Value = 0;
                    indAutoLevGainIn4.Value = (int)reduction;
                }

                #endregion

                // Input cards map to DSPs in order: 5-8 to DSP 1, 9-12 to DSP 2, 13-16 to DSP 3
                // and 17-20 to DSP 4. These are the same flags the layout uses to show or hide the
                // controls.
                if (_device.inputs5_8installed)
                {
                    #region DSP 2

                    // dspDev is reused for each block, so every read below comes from DSP 1 until
                    // the next assignment.
                    dspDev = _device.getDSP(1);

                    // Each input DSP reports gate support on its own, so a card without gates
                    // leaves its LEDs unchanged.
                    if (dspDev.gateSupported)
                    {
                        // gate is declared again here because the earlier declaration only lived
                        // inside the DSP 0 gate block.
                        gateFunc gate = (gateFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn5.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn5.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn6.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn6.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn7.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn7.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn8.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn8.Active = (int)TriColorLed.STATE.OFF;
                    }

                    // The auto leveler is read with no supported check, unlike the gate above, so
                    // it updates even on a DSP that reports no gates.
                    reduction = ((autoLevelerFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn5.Value = (int)-reduction;
                        indAutoLevGainIn5.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn5.Value = 0;
                        indAutoLevGainIn5.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn6.Value = (int)-reduction;
                        indAutoLevGainIn6.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn6.Value = 0;
                        indAutoLevGainIn6.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn7.Value = (int)-reduction;
                        indAutoLevGainIn7.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn7.Value = 0;
                        indAutoLevGainIn7.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn8.Value = (int)-reduction;
                        indAutoLevGainIn8.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn8.Value = 0;
                        indAutoLevGainIn8.Value = (int)reduction;
                    }

                    #endregion
                }

                // Each optional input block stands alone. A device with 9-12 installed but not 5-8
                // still updates inputs 9-12 from DSP 2.
                if (_device.inputs9_12installed)
                {
                    #region DSP 3

                    // Functions 0-3 on DSP 2 are inputs 9-12.
                    dspDev = _device.getDSP(2);

                    if (dspDev.gateSupported)
                    {
                        gateFunc gate = (gateFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn9.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn9.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn10.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn10.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn11.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn11.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn12.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn12.Active = (int)TriColorLed.STATE.OFF;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn9.Value = (int)-reduction;
                        indAutoLevGainIn9.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn9.Value = 0;
                        indAutoLevGainIn9.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn10.Value = (int)-reduction;
                        indAutoLevGainIn10.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn10.Value = 0;
                        indAutoLevGainIn10.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn11.Value = (int)-reduction;
                        indAutoLevGainIn11.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn11.Value = 0;
                        indAutoLevGainIn11.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn12.Value = (int)-reduction;
                        indAutoLevGainIn12.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn12.Value = 0;
                        indAutoLevGainIn12.Value = (int)reduction;
                    }

                    #endregion
                }

                if (_device.inputs13_16installed)
                {
                    #region DSP 4

                    // Functions 0-3 on DSP 3 are inputs 13-16.
                    dspDev = _device.getDSP(3);

                    if (dspDev.gateSupported)
                    {
                        gateFunc gate = (gateFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn13.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn13.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn14.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn14.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn15.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn15.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn16.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn16.Active = (int)TriColorLed.STATE.OFF;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn13.Value = (int)-reduction;
                        indAutoLevGainIn13.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn13.Value = 0;
                        indAutoLevGainIn13.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn14.Value = (int)-reduction;
                        indAutoLevGainIn14.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn14.Value = 0;
                        indAutoLevGainIn14.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn15.Value = (int)-reduction;
                        indAutoLevGainIn15.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn15.Value = 0;
                        indAutoLevGainIn15.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn16.Value = (int)-reduction;
                        indAutoLevGainIn16.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn16.Value = 0;
                        indAutoLevGainIn16.Value = (int)reduction;
                    }

                    #endregion
                }

                if (_device.inputs17_20installed)
                {
                    #region DSP 5

                    // Functions 0-3 on DSP 4 are inputs 17-20, the last input group.
                    dspDev = _device.getDSP(4);

                    if (dspDev.gateSupported)
                    {
                        gateFunc gate = (gateFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.GATE);
                        // Same mapping as the other gate LEDs, written as nested if/else. A
                        // missing block gives ColorOff, an open gate ColorOn and a closed gate
                        // ColorOn1.
                        if (gate.block != -1)
                            if (gate.GateOpen)
                                GateOpenIn17.Active = (int)TriColorLed.STATE.ON1;
                            else
                                GateOpenIn17.Active = (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn17.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn18.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn18.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn19.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn19.Active = (int)TriColorLed.STATE.OFF;

                        gate = (gateFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.GATE);
                        if (gate.block != -1)
                            GateOpenIn20.Active = gate.GateOpen ? (int)TriColorLed.STATE.ON1 : (int)TriColorLed.STATE.ON2;
                        else
                            GateOpenIn20.Active = (int)TriColorLed.STATE.OFF;
                    }

                    // Input 17 is channel 0 on DSP 4, and input 20 is channel 3.
                    reduction = ((autoLevelerFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn17.Value = (int)-reduction;
                        indAutoLevGainIn17.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn17.Value = 0;
                        indAutoLevGainIn17.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn18.Value = (int)-reduction;
                        indAutoLevGainIn18.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn18.Value = 0;
                        indAutoLevGainIn18.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn19.Value = (int)-reduction;
                        indAutoLevGainIn19.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn19.Value = 0;
                        indAutoLevGainIn19.Value = (int)reduction;
                    }

                    reduction = ((autoLevelerFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
                    if (reduction < 0)
                    {
                        rindAutoLevRedIn20.Value = (int)-reduction;
                        indAutoLevGainIn20.Value = 0;
                    }
                    else
                    {
                        rindAutoLevRedIn20.Value = 0;
                        indAutoLevGainIn20.Value = (int)reduction;
                    }

                    #endregion
                }

                #region DSP 6

                // DSP 5 holds output channels 1-4 and is always read. Outputs 5-8, 9-12, 13-16 and
                // 17-20 come from DSPs 6 to 9, each behind its installed flag.
                dspDev = _device.getDSP(5);

                // Limiter gain reduction is negated before it is shown. For example, a reading of
                // -12 dB is drawn as 12 on a meter whose Maximum is 80.
                rIndCompOut1.Value = (-1) * ((limiterFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                // Output DSPs are read for limiter values only. No gate or auto leveler function
                // is fetched for outputs.
                rIndCompOut2.Value = (-1) * ((limiterFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                // Worked case: a limiter reading of 0 gives Value 0, an empty bar, and a reading
                // of -60 gives 60, the same as the designer Threshold value on these meters.
                rIndCompOut3.Value = (-1) * ((limiterFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                rIndCompOut4.Value = (-1) * ((limiterFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;

                #endregion

                // Compressor meters for a missing output card are not written, so they stay at
                // their last value while hidden.
                if (_device.outputs5_8installed)
                {
                    #region DSP 7

                    // Functions 0-3 on DSP 6 are outputs 5-8.
                    dspDev = _device.getDSP(6);

                    rIndCompOut5.Value = (-1) * ((limiterFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut6.Value = (-1) * ((limiterFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut7.Value = (-1) * ((limiterFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut8.Value = (-1) * ((limiterFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    #endregion
                }

                // Output blocks use only the output flags, which can differ from the input flags
                // of the same device.
                if (_device.outputs9_12installed)
                {
                    #region DSP 8

                    // Functions 0-3 on DSP 7 are outputs 9-12.
                    dspDev = _device.getDSP(7);

                    rIndCompOut9.Value = (-1) * ((limiterFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut10.Value = (-1) * ((limiterFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut11.Value = (-1) * ((limiterFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut12.Value = (-1) * ((limiterFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    #endregion
                }

                if (_device.outputs13_16installed)
                {
                    #region DSP 9

                    // Functions 0-3 on DSP 8 are outputs 13-16.
                    dspDev = _device.getDSP(8);

                    rIndCompOut13.Value = (-1) * ((limiterFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut14.Value = (-1) * ((limiterFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut15.Value = (-1) * ((limiterFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut16.Value = (-1) * ((limiterFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    #endregion
                }

                if (_device.outputs17_20installed)
                {
                    #region DSP 10

                    // Functions 0-3 on DSP 9 are outputs 17-20. The loops in login and logout stop
                    // at index 9, which is this last DSP.
                    dspDev = _device.getDSP(9);

                    // This block is the last read of the pass. The finally clause then clears
                    // meterInProgress for the next posted tick.
                    rIndCompOut17.Value = (-1) * ((limiterFunc)dspDev.getFunction(0, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut18.Value = (-1) * ((limiterFunc)dspDev.getFunction(1, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut19.Value = (-1) * ((limiterFunc)dspDev.getFunction(2, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    rIndCompOut20.Value = (-1) * ((limiterFunc)dspDev.getFunction(3, DSPFUNCTIONTYPES.LIMITER)).Meter_gainRed_dB;
                    #endregion
                }
            }
            finally
            {
                // Must run on every exit from the try block. Otherwise one failed pass would make
                // the guard above skip every later tick.
                meterInProgress = false;
            }
		}

        #region meter logic

        /// <summary>
        /// Set only around the body of updateMeters. It prevents overlapping timer ticks from
        /// updating the meters at the same time.
        /// </summary>
        protected bool meterInProgress = false;
        #endregion

        #region Windows Forms designer generated controls

        /// <summary>
        /// Designer layout. Gain meters use a Maximum of 27, matching the +27 scale label.
        /// Compressor meters use 80 with a scale from 0 to -40. The panels start at full 20-channel
        /// size and are shrunk by the option change handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOutCh4 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.GateOpenIn1 = new PrineLix.DisplayControls.TriColorLed();
            this.lblOutCh3 = new System.Windows.Forms.Label();
            this.lblOutCh2 = new System.Windows.Forms.Label();
            this.lblOutCh1 = new System.Windows.Forms.Label();
            this.lblInCh2 = new System.Windows.Forms.Label();
            this.lblInCh1 = new System.Windows.Forms.Label();
            this.rIndCompOut4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.label3 = new System.Windows.Forms.Label();
            this.GateOpenIn2 = new PrineLix.DisplayControls.TriColorLed();
            this.lblDspOut = new System.Windows.Forms.Label();
            this.lblDspIn = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblOutCh8 = new System.Windows.Forms.Label();
            this.lblOutCh7 = new System.Windows.Forms.Label();
            this.lblOutCh6 = new System.Windows.Forms.Label();
            this.lblOutCh5 = new System.Windows.Forms.Label();
            this.rIndCompOut8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.GateOpenIn3 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh4 = new System.Windows.Forms.Label();
            this.lblInCh3 = new System.Windows.Forms.Label();
            this.GateOpenIn4 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn5 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh6 = new System.Windows.Forms.Label();
            this.lblInCh5 = new System.Windows.Forms.Label();
            this.GateOpenIn6 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn7 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh8 = new System.Windows.Forms.Label();
            this.lblInCh7 = new System.Windows.Forms.Label();
            this.GateOpenIn8 = new PrineLix.DisplayControls.TriColorLed();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rindAutoLevRedIn8 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn7 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn7 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn8 = new PrineLix.DisplayControls.Indicator(true, false);
            this.rindAutoLevRedIn6 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn5 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn5 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn6 = new PrineLix.DisplayControls.Indicator(true, false);
            this.rindAutoLevRedIn4 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn3 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn3 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn4 = new PrineLix.DisplayControls.Indicator(true, false);
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.rindAutoLevRedIn2 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn1 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn1 = new PrineLix.DisplayControls.Indicator(true, false);
            this.label73 = new System.Windows.Forms.Label();
            this.indAutoLevGainIn2 = new PrineLix.DisplayControls.Indicator(true, false);
            this.pnlInput = new System.Windows.Forms.Panel();
            this.rindAutoLevRedIn20 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn19 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn19 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn20 = new PrineLix.DisplayControls.Indicator(true, false);
            this.rindAutoLevRedIn18 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn17 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn17 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn18 = new PrineLix.DisplayControls.Indicator(true, false);
            this.lblInCh20 = new System.Windows.Forms.Label();
            this.lblInCh19 = new System.Windows.Forms.Label();
            this.GateOpenIn19 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn20 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh18 = new System.Windows.Forms.Label();
            this.lblInCh17 = new System.Windows.Forms.Label();
            this.GateOpenIn17 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn18 = new PrineLix.DisplayControls.TriColorLed();
            this.rindAutoLevRedIn16 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn15 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn15 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn16 = new PrineLix.DisplayControls.Indicator(true, false);
            this.rindAutoLevRedIn14 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn13 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn13 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn14 = new PrineLix.DisplayControls.Indicator(true, false);
            this.rindAutoLevRedIn12 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn11 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn11 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn12 = new PrineLix.DisplayControls.Indicator(true, false);
            this.rindAutoLevRedIn10 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rindAutoLevRedIn9 = new PrineLix.DisplayControls.ReverseIndicator();
            this.indAutoLevGainIn9 = new PrineLix.DisplayControls.Indicator(true, false);
            this.indAutoLevGainIn10 = new PrineLix.DisplayControls.Indicator(true, false);
            this.lblInCh16 = new System.Windows.Forms.Label();
            this.lblInCh15 = new System.Windows.Forms.Label();
            this.GateOpenIn15 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn16 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh14 = new System.Windows.Forms.Label();
            this.lblInCh13 = new System.Windows.Forms.Label();
            this.GateOpenIn13 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn14 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh12 = new System.Windows.Forms.Label();
            this.lblInCh11 = new System.Windows.Forms.Label();
            this.GateOpenIn11 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn12 = new PrineLix.DisplayControls.TriColorLed();
            this.lblInCh10 = new System.Windows.Forms.Label();
            this.lblInCh9 = new System.Windows.Forms.Label();
            this.GateOpenIn9 = new PrineLix.DisplayControls.TriColorLed();
            this.GateOpenIn10 = new PrineLix.DisplayControls.TriColorLed();
            this.pnlOutput = new System.Windows.Forms.Panel();
            this.lblOutCh20 = new System.Windows.Forms.Label();
            this.lblOutCh19 = new System.Windows.Forms.Label();
            this.lblOutCh18 = new System.Windows.Forms.Label();
            this.lblOutCh17 = new System.Windows.Forms.Label();
            this.rIndCompOut20 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut19 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut18 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut17 = new PrineLix.DisplayControls.ReverseIndicator();
            this.lblOutCh16 = new System.Windows.Forms.Label();
            this.lblOutCh15 = new System.Windows.Forms.Label();
            this.lblOutCh14 = new System.Windows.Forms.Label();
            this.lblOutCh13 = new System.Windows.Forms.Label();
            this.rIndCompOut16 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut15 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut14 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut13 = new PrineLix.DisplayControls.ReverseIndicator();
            this.lblOutCh12 = new System.Windows.Forms.Label();
            this.lblOutCh11 = new System.Windows.Forms.Label();
            this.lblOutCh10 = new System.Windows.Forms.Label();
            this.lblOutCh9 = new System.Windows.Forms.Label();
            this.rIndCompOut12 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut11 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut10 = new PrineLix.DisplayControls.ReverseIndicator();
            this.rIndCompOut9 = new PrineLix.DisplayControls.ReverseIndicator();
            this.pnlInput.SuspendLayout();
            this.pnlOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOutCh4
            // 
            this.lblOutCh4.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh4.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh4.Location = new System.Drawing.Point(151, 18);
            this.lblOutCh4.Name = "lblOutCh4";
            this.lblOutCh4.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh4.TabIndex = 296;
            this.lblOutCh4.Text = "4";
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.Transparent;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(61, 109);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(18, 12);
            this.label47.TabIndex = 264;
            this.label47.Text = "-30";
            this.label47.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(61, 93);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(18, 12);
            this.label48.TabIndex = 265;
            this.label48.Text = "-20";
            this.label48.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(61, 127);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(18, 12);
            this.label49.TabIndex = 266;
            this.label49.Text = "-40";
            this.label49.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Location = new System.Drawing.Point(61, 71);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(18, 12);
            this.label50.TabIndex = 267;
            this.label50.Text = "-10";
            this.label50.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(67, 53);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(14, 12);
            this.label51.TabIndex = 268;
            this.label51.Text = "0";
            this.label51.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GateOpenIn1
            // 
            this.GateOpenIn1.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn1.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn1.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn1.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn1.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn1.Location = new System.Drawing.Point(86, 37);
            this.GateOpenIn1.Name = "GateOpenIn1";
            this.GateOpenIn1.selected = false;
            this.GateOpenIn1.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn1.TabIndex = 309;
            // 
            // lblOutCh3
            // 
            this.lblOutCh3.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh3.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh3.Location = new System.Drawing.Point(127, 18);
            this.lblOutCh3.Name = "lblOutCh3";
            this.lblOutCh3.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh3.TabIndex = 297;
            this.lblOutCh3.Text = "3";
            // 
            // lblOutCh2
            // 
            this.lblOutCh2.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh2.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh2.Location = new System.Drawing.Point(103, 18);
            this.lblOutCh2.Name = "lblOutCh2";
            this.lblOutCh2.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh2.TabIndex = 298;
            this.lblOutCh2.Text = "2";
            // 
            // lblOutCh1
            // 
            this.lblOutCh1.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh1.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh1.Location = new System.Drawing.Point(79, 18);
            this.lblOutCh1.Name = "lblOutCh1";
            this.lblOutCh1.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh1.TabIndex = 299;
            this.lblOutCh1.Text = "1";
            // 
            // lblInCh2
            // 
            this.lblInCh2.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh2.ForeColor = System.Drawing.Color.Black;
            this.lblInCh2.Location = new System.Drawing.Point(110, 18);
            this.lblInCh2.Name = "lblInCh2";
            this.lblInCh2.Size = new System.Drawing.Size(16, 16);
            this.lblInCh2.TabIndex = 300;
            this.lblInCh2.Text = "2";
            // 
            // lblInCh1
            // 
            this.lblInCh1.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh1.ForeColor = System.Drawing.Color.Black;
            this.lblInCh1.Location = new System.Drawing.Point(86, 18);
            this.lblInCh1.Name = "lblInCh1";
            this.lblInCh1.Size = new System.Drawing.Size(16, 16);
            this.lblInCh1.TabIndex = 301;
            this.lblInCh1.Text = "1";
            // 
            // rIndCompOut4
            // 
            this.rIndCompOut4.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut4.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut4.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut4.Location = new System.Drawing.Point(152, 53);
            this.rIndCompOut4.Maximum = 80;
            this.rIndCompOut4.Name = "rIndCompOut4";
            this.rIndCompOut4.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut4.TabIndex = 302;
            this.rIndCompOut4.Threshold = 60;
            this.rIndCompOut4.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut4.Value = 0;
            // 
            // rIndCompOut3
            // 
            this.rIndCompOut3.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut3.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut3.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut3.Location = new System.Drawing.Point(128, 53);
            this.rIndCompOut3.Maximum = 80;
            this.rIndCompOut3.Name = "rIndCompOut3";
            this.rIndCompOut3.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut3.TabIndex = 303;
            this.rIndCompOut3.Threshold = 60;
            this.rIndCompOut3.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut3.Value = 0;
            // 
            // rIndCompOut2
            // 
            this.rIndCompOut2.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut2.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut2.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut2.Location = new System.Drawing.Point(104, 53);
            this.rIndCompOut2.Maximum = 80;
            this.rIndCompOut2.Name = "rIndCompOut2";
            this.rIndCompOut2.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut2.TabIndex = 304;
            this.rIndCompOut2.Threshold = 60;
            this.rIndCompOut2.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut2.Value = 0;
            // 
            // rIndCompOut1
            // 
            this.rIndCompOut1.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut1.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut1.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut1.Location = new System.Drawing.Point(80, 53);
            this.rIndCompOut1.Maximum = 80;
            this.rIndCompOut1.Name = "rIndCompOut1";
            this.rIndCompOut1.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut1.TabIndex = 305;
            this.rIndCompOut1.Threshold = 60;
            this.rIndCompOut1.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut1.Value = 0;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(3, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 52);
            this.label3.TabIndex = 308;
            this.label3.Text = "Comp Gain- Reduction (dB)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GateOpenIn2
            // 
            this.GateOpenIn2.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn2.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn2.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn2.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn2.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn2.Location = new System.Drawing.Point(110, 37);
            this.GateOpenIn2.Name = "GateOpenIn2";
            this.GateOpenIn2.selected = false;
            this.GateOpenIn2.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn2.TabIndex = 310;
            // 
            // lblDspOut
            // 
            this.lblDspOut.BackColor = System.Drawing.Color.Transparent;
            this.lblDspOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDspOut.ForeColor = System.Drawing.Color.Black;
            this.lblDspOut.Location = new System.Drawing.Point(90, 0);
            this.lblDspOut.Name = "lblDspOut";
            this.lblDspOut.Size = new System.Drawing.Size(72, 16);
            this.lblDspOut.TabIndex = 311;
            this.lblDspOut.Text = "DSP Outputs";
            // 
            // lblDspIn
            // 
            this.lblDspIn.BackColor = System.Drawing.Color.Transparent;
            this.lblDspIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDspIn.ForeColor = System.Drawing.Color.Black;
            this.lblDspIn.Location = new System.Drawing.Point(107, 0);
            this.lblDspIn.Name = "lblDspIn";
            this.lblDspIn.Size = new System.Drawing.Size(64, 16);
            this.lblDspIn.TabIndex = 312;
            this.lblDspIn.Text = "DSP Inputs";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(22, 37);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 16);
            this.label13.TabIndex = 321;
            this.label13.Text = "Gate";
            this.label13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblOutCh8
            // 
            this.lblOutCh8.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh8.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh8.Location = new System.Drawing.Point(247, 18);
            this.lblOutCh8.Name = "lblOutCh8";
            this.lblOutCh8.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh8.TabIndex = 339;
            this.lblOutCh8.Text = "8";
            // 
            // lblOutCh7
            // 
            this.lblOutCh7.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh7.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh7.Location = new System.Drawing.Point(223, 18);
            this.lblOutCh7.Name = "lblOutCh7";
            this.lblOutCh7.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh7.TabIndex = 340;
            this.lblOutCh7.Text = "7";
            // 
            // lblOutCh6
            // 
            this.lblOutCh6.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh6.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh6.Location = new System.Drawing.Point(199, 18);
            this.lblOutCh6.Name = "lblOutCh6";
            this.lblOutCh6.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh6.TabIndex = 341;
            this.lblOutCh6.Text = "6";
            // 
            // lblOutCh5
            // 
            this.lblOutCh5.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh5.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh5.Location = new System.Drawing.Point(175, 18);
            this.lblOutCh5.Name = "lblOutCh5";
            this.lblOutCh5.Size = new System.Drawing.Size(16, 16);
            this.lblOutCh5.TabIndex = 342;
            this.lblOutCh5.Text = "5";
            // 
            // rIndCompOut8
            // 
            this.rIndCompOut8.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut8.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut8.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut8.Location = new System.Drawing.Point(248, 53);
            this.rIndCompOut8.Maximum = 80;
            this.rIndCompOut8.Name = "rIndCompOut8";
            this.rIndCompOut8.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut8.TabIndex = 343;
            this.rIndCompOut8.Threshold = 60;
            this.rIndCompOut8.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut8.Value = 0;
            // 
            // rIndCompOut7
            // 
            this.rIndCompOut7.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut7.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut7.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut7.Location = new System.Drawing.Point(224, 53);
            this.rIndCompOut7.Maximum = 80;
            this.rIndCompOut7.Name = "rIndCompOut7";
            this.rIndCompOut7.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut7.TabIndex = 344;
            this.rIndCompOut7.Threshold = 60;
            this.rIndCompOut7.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut7.Value = 0;
            // 
            // rIndCompOut6
            // 
            this.rIndCompOut6.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut6.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut6.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut6.Location = new System.Drawing.Point(200, 53);
            this.rIndCompOut6.Maximum = 80;
            this.rIndCompOut6.Name = "rIndCompOut6";
            this.rIndCompOut6.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut6.TabIndex = 345;
            this.rIndCompOut6.Threshold = 60;
            this.rIndCompOut6.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut6.Value = 0;
            // 
            // rIndCompOut5
            // 
            this.rIndCompOut5.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut5.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut5.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut5.Location = new System.Drawing.Point(176, 53);
            this.rIndCompOut5.Maximum = 80;
            this.rIndCompOut5.Name = "rIndCompOut5";
            this.rIndCompOut5.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut5.TabIndex = 346;
            this.rIndCompOut5.Threshold = 60;
            this.rIndCompOut5.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut5.Value = 0;
            // 
            // GateOpenIn3
            // 
            this.GateOpenIn3.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn3.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn3.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn3.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn3.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn3.Location = new System.Drawing.Point(137, 37);
            this.GateOpenIn3.Name = "GateOpenIn3";
            this.GateOpenIn3.selected = false;
            this.GateOpenIn3.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn3.TabIndex = 366;
            // 
            // lblInCh4
            // 
            this.lblInCh4.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh4.ForeColor = System.Drawing.Color.Black;
            this.lblInCh4.Location = new System.Drawing.Point(161, 18);
            this.lblInCh4.Name = "lblInCh4";
            this.lblInCh4.Size = new System.Drawing.Size(16, 16);
            this.lblInCh4.TabIndex = 362;
            this.lblInCh4.Text = "4";
            // 
            // lblInCh3
            // 
            this.lblInCh3.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh3.ForeColor = System.Drawing.Color.Black;
            this.lblInCh3.Location = new System.Drawing.Point(137, 18);
            this.lblInCh3.Name = "lblInCh3";
            this.lblInCh3.Size = new System.Drawing.Size(16, 16);
            this.lblInCh3.TabIndex = 363;
            this.lblInCh3.Text = "3";
            // 
            // GateOpenIn4
            // 
            this.GateOpenIn4.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn4.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn4.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn4.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn4.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn4.Location = new System.Drawing.Point(161, 37);
            this.GateOpenIn4.Name = "GateOpenIn4";
            this.GateOpenIn4.selected = false;
            this.GateOpenIn4.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn4.TabIndex = 367;
            // 
            // GateOpenIn5
            // 
            this.GateOpenIn5.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn5.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn5.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn5.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn5.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn5.Location = new System.Drawing.Point(188, 37);
            this.GateOpenIn5.Name = "GateOpenIn5";
            this.GateOpenIn5.selected = false;
            this.GateOpenIn5.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn5.TabIndex = 380;
            // 
            // lblInCh6
            // 
            this.lblInCh6.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh6.ForeColor = System.Drawing.Color.Black;
            this.lblInCh6.Location = new System.Drawing.Point(212, 18);
            this.lblInCh6.Name = "lblInCh6";
            this.lblInCh6.Size = new System.Drawing.Size(16, 16);
            this.lblInCh6.TabIndex = 376;
            this.lblInCh6.Text = "6";
            // 
            // lblInCh5
            // 
            this.lblInCh5.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh5.ForeColor = System.Drawing.Color.Black;
            this.lblInCh5.Location = new System.Drawing.Point(188, 18);
            this.lblInCh5.Name = "lblInCh5";
            this.lblInCh5.Size = new System.Drawing.Size(16, 16);
            this.lblInCh5.TabIndex = 377;
            this.lblInCh5.Text = "5";
            // 
            // GateOpenIn6
            // 
            this.GateOpenIn6.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn6.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn6.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn6.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn6.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn6.Location = new System.Drawing.Point(212, 37);
            this.GateOpenIn6.Name = "GateOpenIn6";
            this.GateOpenIn6.selected = false;
            this.GateOpenIn6.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn6.TabIndex = 381;
            // 
            // GateOpenIn7
            // 
            this.GateOpenIn7.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn7.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn7.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn7.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn7.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn7.Location = new System.Drawing.Point(236, 37);
            this.GateOpenIn7.Name = "GateOpenIn7";
            this.GateOpenIn7.selected = false;
            this.GateOpenIn7.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn7.TabIndex = 394;
            // 
            // lblInCh8
            // 
            this.lblInCh8.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh8.ForeColor = System.Drawing.Color.Black;
            this.lblInCh8.Location = new System.Drawing.Point(260, 18);
            this.lblInCh8.Name = "lblInCh8";
            this.lblInCh8.Size = new System.Drawing.Size(16, 16);
            this.lblInCh8.TabIndex = 390;
            this.lblInCh8.Text = "8";
            // 
            // lblInCh7
            // 
            this.lblInCh7.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh7.ForeColor = System.Drawing.Color.Black;
            this.lblInCh7.Location = new System.Drawing.Point(236, 18);
            this.lblInCh7.Name = "lblInCh7";
            this.lblInCh7.Size = new System.Drawing.Size(16, 16);
            this.lblInCh7.TabIndex = 391;
            this.lblInCh7.Text = "7";
            // 
            // GateOpenIn8
            // 
            this.GateOpenIn8.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn8.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn8.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn8.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn8.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn8.Location = new System.Drawing.Point(260, 37);
            this.GateOpenIn8.Name = "GateOpenIn8";
            this.GateOpenIn8.selected = false;
            this.GateOpenIn8.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn8.TabIndex = 395;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(64, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 10);
            this.label2.TabIndex = 481;
            this.label2.Text = "+27";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(66, 173);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 12);
            this.label1.TabIndex = 480;
            this.label1.Text = "-30";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rindAutoLevRedIn8
            // 
            this.rindAutoLevRedIn8.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn8.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn8.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn8.Location = new System.Drawing.Point(260, 115);
            this.rindAutoLevRedIn8.Name = "rindAutoLevRedIn8";
            this.rindAutoLevRedIn8.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn8.TabIndex = 476;
            this.rindAutoLevRedIn8.Threshold = 60;
            this.rindAutoLevRedIn8.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn8.Value = 0;
            // 
            // rindAutoLevRedIn7
            // 
            this.rindAutoLevRedIn7.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn7.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn7.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn7.Location = new System.Drawing.Point(236, 115);
            this.rindAutoLevRedIn7.Name = "rindAutoLevRedIn7";
            this.rindAutoLevRedIn7.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn7.TabIndex = 477;
            this.rindAutoLevRedIn7.Threshold = 60;
            this.rindAutoLevRedIn7.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn7.Value = 0;
            // 
            // indAutoLevGainIn7
            // 
            this.indAutoLevGainIn7.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn7.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn7.Location = new System.Drawing.Point(236, 53);
            this.indAutoLevGainIn7.Maximum = 27;
            this.indAutoLevGainIn7.Name = "indAutoLevGainIn7";
            this.indAutoLevGainIn7.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn7.TabIndex = 478;
            this.indAutoLevGainIn7.Threshold = 40;
            this.indAutoLevGainIn7.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn7.Value = 0;
            // 
            // indAutoLevGainIn8
            // 
            this.indAutoLevGainIn8.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn8.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn8.Location = new System.Drawing.Point(260, 53);
            this.indAutoLevGainIn8.Maximum = 27;
            this.indAutoLevGainIn8.Name = "indAutoLevGainIn8";
            this.indAutoLevGainIn8.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn8.TabIndex = 479;
            this.indAutoLevGainIn8.Threshold = 40;
            this.indAutoLevGainIn8.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn8.Value = 0;
            // 
            // rindAutoLevRedIn6
            // 
            this.rindAutoLevRedIn6.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn6.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn6.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn6.Location = new System.Drawing.Point(212, 115);
            this.rindAutoLevRedIn6.Name = "rindAutoLevRedIn6";
            this.rindAutoLevRedIn6.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn6.TabIndex = 472;
            this.rindAutoLevRedIn6.Threshold = 60;
            this.rindAutoLevRedIn6.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn6.Value = 0;
            // 
            // rindAutoLevRedIn5
            // 
            this.rindAutoLevRedIn5.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn5.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn5.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn5.Location = new System.Drawing.Point(188, 115);
            this.rindAutoLevRedIn5.Name = "rindAutoLevRedIn5";
            this.rindAutoLevRedIn5.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn5.TabIndex = 473;
            this.rindAutoLevRedIn5.Threshold = 60;
            this.rindAutoLevRedIn5.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn5.Value = 0;
            // 
            // indAutoLevGainIn5
            // 
            this.indAutoLevGainIn5.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn5.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn5.Location = new System.Drawing.Point(188, 53);
            this.indAutoLevGainIn5.Maximum = 27;
            this.indAutoLevGainIn5.Name = "indAutoLevGainIn5";
            this.indAutoLevGainIn5.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn5.TabIndex = 474;
            this.indAutoLevGainIn5.Threshold = 40;
            this.indAutoLevGainIn5.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn5.Value = 0;
            // 
            // indAutoLevGainIn6
            // 
            this.indAutoLevGainIn6.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn6.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn6.Location = new System.Drawing.Point(212, 53);
            this.indAutoLevGainIn6.Maximum = 27;
            this.indAutoLevGainIn6.Name = "indAutoLevGainIn6";
            this.indAutoLevGainIn6.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn6.TabIndex = 475;
            this.indAutoLevGainIn6.Threshold = 40;
            this.indAutoLevGainIn6.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn6.Value = 0;
            // 
            // rindAutoLevRedIn4
            // 
            this.rindAutoLevRedIn4.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn4.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn4.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn4.Location = new System.Drawing.Point(161, 115);
            this.rindAutoLevRedIn4.Name = "rindAutoLevRedIn4";
            this.rindAutoLevRedIn4.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn4.TabIndex = 468;
            this.rindAutoLevRedIn4.Threshold = 60;
            this.rindAutoLevRedIn4.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn4.Value = 0;
            // 
            // rindAutoLevRedIn3
            // 
            this.rindAutoLevRedIn3.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn3.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn3.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn3.Location = new System.Drawing.Point(137, 115);
            this.rindAutoLevRedIn3.Name = "rindAutoLevRedIn3";
            this.rindAutoLevRedIn3.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn3.TabIndex = 469;
            this.rindAutoLevRedIn3.Threshold = 60;
            this.rindAutoLevRedIn3.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn3.Value = 0;
            // 
            // indAutoLevGainIn3
            // 
            this.indAutoLevGainIn3.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn3.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn3.Location = new System.Drawing.Point(137, 53);
            this.indAutoLevGainIn3.Maximum = 27;
            this.indAutoLevGainIn3.Name = "indAutoLevGainIn3";
            this.indAutoLevGainIn3.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn3.TabIndex = 470;
            this.indAutoLevGainIn3.Threshold = 40;
            this.indAutoLevGainIn3.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn3.Value = 0;
            // 
            // indAutoLevGainIn4
            // 
            this.indAutoLevGainIn4.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn4.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn4.Location = new System.Drawing.Point(161, 53);
            this.indAutoLevGainIn4.Maximum = 27;
            this.indAutoLevGainIn4.Name = "indAutoLevGainIn4";
            this.indAutoLevGainIn4.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn4.TabIndex = 471;
            this.indAutoLevGainIn4.Threshold = 40;
            this.indAutoLevGainIn4.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn4.Value = 0;
            // 
            // label65
            // 
            this.label65.BackColor = System.Drawing.Color.Transparent;
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.Location = new System.Drawing.Point(72, 104);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(14, 12);
            this.label65.TabIndex = 458;
            this.label65.Text = "0";
            this.label65.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label66
            // 
            this.label66.BackColor = System.Drawing.Color.Transparent;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label66.ForeColor = System.Drawing.Color.Black;
            this.label66.Location = new System.Drawing.Point(64, 87);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(20, 12);
            this.label66.TabIndex = 459;
            this.label66.Text = "+10";
            this.label66.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label67
            // 
            this.label67.BackColor = System.Drawing.Color.Transparent;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label67.ForeColor = System.Drawing.Color.Black;
            this.label67.Location = new System.Drawing.Point(64, 69);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(20, 10);
            this.label67.TabIndex = 460;
            this.label67.Text = "+20";
            this.label67.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(66, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 12);
            this.label7.TabIndex = 461;
            this.label7.Text = "-20";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label71
            // 
            this.label71.BackColor = System.Drawing.Color.Transparent;
            this.label71.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label71.ForeColor = System.Drawing.Color.Black;
            this.label71.Location = new System.Drawing.Point(66, 137);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(18, 12);
            this.label71.TabIndex = 462;
            this.label71.Text = "-10";
            this.label71.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rindAutoLevRedIn2
            // 
            this.rindAutoLevRedIn2.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn2.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn2.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn2.Location = new System.Drawing.Point(110, 115);
            this.rindAutoLevRedIn2.Name = "rindAutoLevRedIn2";
            this.rindAutoLevRedIn2.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn2.TabIndex = 463;
            this.rindAutoLevRedIn2.Threshold = 60;
            this.rindAutoLevRedIn2.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn2.Value = 0;
            // 
            // rindAutoLevRedIn1
            // 
            this.rindAutoLevRedIn1.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn1.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn1.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn1.Location = new System.Drawing.Point(86, 115);
            this.rindAutoLevRedIn1.Name = "rindAutoLevRedIn1";
            this.rindAutoLevRedIn1.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn1.TabIndex = 464;
            this.rindAutoLevRedIn1.Threshold = 60;
            this.rindAutoLevRedIn1.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn1.Value = 0;
            // 
            // indAutoLevGainIn1
            // 
            this.indAutoLevGainIn1.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn1.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn1.Location = new System.Drawing.Point(86, 53);
            this.indAutoLevGainIn1.Maximum = 27;
            this.indAutoLevGainIn1.Name = "indAutoLevGainIn1";
            this.indAutoLevGainIn1.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn1.TabIndex = 465;
            this.indAutoLevGainIn1.Threshold = 40;
            this.indAutoLevGainIn1.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn1.Value = 0;
            // 
            // label73
            // 
            this.label73.BackColor = System.Drawing.Color.Transparent;
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label73.ForeColor = System.Drawing.Color.Black;
            this.label73.Location = new System.Drawing.Point(6, 101);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(56, 56);
            this.label73.TabIndex = 466;
            this.label73.Text = "Auto Leveler Blocks (dB)";
            this.label73.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // indAutoLevGainIn2
            // 
            this.indAutoLevGainIn2.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn2.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn2.Location = new System.Drawing.Point(110, 53);
            this.indAutoLevGainIn2.Maximum = 27;
            this.indAutoLevGainIn2.Name = "indAutoLevGainIn2";
            this.indAutoLevGainIn2.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn2.TabIndex = 467;
            this.indAutoLevGainIn2.Threshold = 40;
            this.indAutoLevGainIn2.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn2.Value = 0;
            // 
            // pnlInput
            // 
            this.pnlInput.BackColor = System.Drawing.Color.Transparent;
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn20);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn19);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn19);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn20);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn18);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn17);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn17);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn18);
            this.pnlInput.Controls.Add(this.lblInCh20);
            this.pnlInput.Controls.Add(this.lblInCh19);
            this.pnlInput.Controls.Add(this.GateOpenIn19);
            this.pnlInput.Controls.Add(this.GateOpenIn20);
            this.pnlInput.Controls.Add(this.lblInCh18);
            this.pnlInput.Controls.Add(this.lblInCh17);
            this.pnlInput.Controls.Add(this.GateOpenIn17);
            this.pnlInput.Controls.Add(this.GateOpenIn18);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn16);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn15);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn15);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn16);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn14);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn13);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn13);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn14);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn12);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn11);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn11);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn12);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn10);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn9);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn9);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn10);
            this.pnlInput.Controls.Add(this.lblInCh16);
            this.pnlInput.Controls.Add(this.lblInCh15);
            this.pnlInput.Controls.Add(this.GateOpenIn15);
            this.pnlInput.Controls.Add(this.GateOpenIn16);
            this.pnlInput.Controls.Add(this.lblInCh14);
            this.pnlInput.Controls.Add(this.lblInCh13);
            this.pnlInput.Controls.Add(this.GateOpenIn13);
            this.pnlInput.Controls.Add(this.GateOpenIn14);
            this.pnlInput.Controls.Add(this.lblInCh12);
            this.pnlInput.Controls.Add(this.lblInCh11);
            this.pnlInput.Controls.Add(this.GateOpenIn11);
            this.pnlInput.Controls.Add(this.GateOpenIn12);
            this.pnlInput.Controls.Add(this.lblInCh10);
            this.pnlInput.Controls.Add(this.lblInCh9);
            this.pnlInput.Controls.Add(this.GateOpenIn9);
            this.pnlInput.Controls.Add(this.GateOpenIn10);
            this.pnlInput.Controls.Add(this.label2);
            this.pnlInput.Controls.Add(this.label1);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn8);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn7);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn7);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn8);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn6);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn5);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn5);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn6);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn4);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn3);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn3);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn4);
            this.pnlInput.Controls.Add(this.label65);
            this.pnlInput.Controls.Add(this.label66);
            this.pnlInput.Controls.Add(this.label67);
            this.pnlInput.Controls.Add(this.label7);
            this.pnlInput.Controls.Add(this.label71);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn2);
            this.pnlInput.Controls.Add(this.rindAutoLevRedIn1);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn1);
            this.pnlInput.Controls.Add(this.label73);
            this.pnlInput.Controls.Add(this.indAutoLevGainIn2);
            this.pnlInput.Controls.Add(this.lblInCh8);
            this.pnlInput.Controls.Add(this.lblInCh7);
            this.pnlInput.Controls.Add(this.GateOpenIn7);
            this.pnlInput.Controls.Add(this.GateOpenIn8);
            this.pnlInput.Controls.Add(this.lblInCh6);
            this.pnlInput.Controls.Add(this.lblInCh5);
            this.pnlInput.Controls.Add(this.GateOpenIn5);
            this.pnlInput.Controls.Add(this.GateOpenIn6);
            this.pnlInput.Controls.Add(this.lblInCh4);
            this.pnlInput.Controls.Add(this.lblInCh3);
            this.pnlInput.Controls.Add(this.GateOpenIn3);
            this.pnlInput.Controls.Add(this.GateOpenIn4);
            this.pnlInput.Controls.Add(this.lblInCh2);
            this.pnlInput.Controls.Add(this.lblInCh1);
            this.pnlInput.Controls.Add(this.GateOpenIn1);
            this.pnlInput.Controls.Add(this.GateOpenIn2);
            this.pnlInput.Controls.Add(this.lblDspIn);
            this.pnlInput.Controls.Add(this.label13);
            this.pnlInput.Location = new System.Drawing.Point(0, 0);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(568, 205);
            this.pnlInput.TabIndex = 482;
            // 
            // rindAutoLevRedIn20
            // 
            this.rindAutoLevRedIn20.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn20.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn20.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn20.Location = new System.Drawing.Point(548, 115);
            this.rindAutoLevRedIn20.Name = "rindAutoLevRedIn20";
            this.rindAutoLevRedIn20.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn20.TabIndex = 534;
            this.rindAutoLevRedIn20.Threshold = 60;
            this.rindAutoLevRedIn20.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn20.Value = 0;
            // 
            // rindAutoLevRedIn19
            // 
            this.rindAutoLevRedIn19.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn19.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn19.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn19.Location = new System.Drawing.Point(524, 115);
            this.rindAutoLevRedIn19.Name = "rindAutoLevRedIn19";
            this.rindAutoLevRedIn19.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn19.TabIndex = 535;
            this.rindAutoLevRedIn19.Threshold = 60;
            this.rindAutoLevRedIn19.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn19.Value = 0;
            // 
            // indAutoLevGainIn19
            // 
            this.indAutoLevGainIn19.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn19.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn19.Location = new System.Drawing.Point(524, 53);
            this.indAutoLevGainIn19.Maximum = 27;
            this.indAutoLevGainIn19.Name = "indAutoLevGainIn19";
            this.indAutoLevGainIn19.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn19.TabIndex = 536;
            this.indAutoLevGainIn19.Threshold = 40;
            this.indAutoLevGainIn19.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn19.Value = 0;
            // 
            // indAutoLevGainIn20
            // 
            this.indAutoLevGainIn20.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn20.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn20.Location = new System.Drawing.Point(548, 53);
            this.indAutoLevGainIn20.Maximum = 27;
            this.indAutoLevGainIn20.Name = "indAutoLevGainIn20";
            this.indAutoLevGainIn20.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn20.TabIndex = 537;
            this.indAutoLevGainIn20.Threshold = 40;
            this.indAutoLevGainIn20.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn20.Value = 0;
            // 
            // rindAutoLevRedIn18
            // 
            this.rindAutoLevRedIn18.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn18.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn18.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn18.Location = new System.Drawing.Point(500, 115);
            this.rindAutoLevRedIn18.Name = "rindAutoLevRedIn18";
            this.rindAutoLevRedIn18.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn18.TabIndex = 530;
            this.rindAutoLevRedIn18.Threshold = 60;
            this.rindAutoLevRedIn18.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn18.Value = 0;
            // 
            // rindAutoLevRedIn17
            // 
            this.rindAutoLevRedIn17.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn17.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn17.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn17.Location = new System.Drawing.Point(476, 115);
            this.rindAutoLevRedIn17.Name = "rindAutoLevRedIn17";
            this.rindAutoLevRedIn17.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn17.TabIndex = 531;
            this.rindAutoLevRedIn17.Threshold = 60;
            this.rindAutoLevRedIn17.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn17.Value = 0;
            // 
            // indAutoLevGainIn17
            // 
            this.indAutoLevGainIn17.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn17.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn17.Location = new System.Drawing.Point(476, 53);
            this.indAutoLevGainIn17.Maximum = 27;
            this.indAutoLevGainIn17.Name = "indAutoLevGainIn17";
            this.indAutoLevGainIn17.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn17.TabIndex = 532;
            this.indAutoLevGainIn17.Threshold = 40;
            this.indAutoLevGainIn17.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn17.Value = 0;
            // 
            // indAutoLevGainIn18
            // 
            this.indAutoLevGainIn18.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn18.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn18.Location = new System.Drawing.Point(500, 53);
            this.indAutoLevGainIn18.Maximum = 27;
            this.indAutoLevGainIn18.Name = "indAutoLevGainIn18";
            this.indAutoLevGainIn18.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn18.TabIndex = 533;
            this.indAutoLevGainIn18.Threshold = 40;
            this.indAutoLevGainIn18.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn18.Value = 0;
            // 
            // lblInCh20
            // 
            this.lblInCh20.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh20.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh20.ForeColor = System.Drawing.Color.Black;
            this.lblInCh20.Location = new System.Drawing.Point(542, 18);
            this.lblInCh20.Name = "lblInCh20";
            this.lblInCh20.Size = new System.Drawing.Size(16, 16);
            this.lblInCh20.TabIndex = 518;
            this.lblInCh20.Text = "20";
            // 
            // lblInCh19
            // 
            this.lblInCh19.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh19.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh19.ForeColor = System.Drawing.Color.Black;
            this.lblInCh19.Location = new System.Drawing.Point(518, 18);
            this.lblInCh19.Name = "lblInCh19";
            this.lblInCh19.Size = new System.Drawing.Size(32, 16);
            this.lblInCh19.TabIndex = 519;
            this.lblInCh19.Text = "19";
            // 
            // GateOpenIn19
            // 
            this.GateOpenIn19.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn19.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn19.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn19.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn19.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn19.Location = new System.Drawing.Point(524, 37);
            this.GateOpenIn19.Name = "GateOpenIn19";
            this.GateOpenIn19.selected = false;
            this.GateOpenIn19.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn19.TabIndex = 520;
            // 
            // GateOpenIn20
            // 
            this.GateOpenIn20.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn20.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn20.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn20.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn20.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn20.Location = new System.Drawing.Point(548, 37);
            this.GateOpenIn20.Name = "GateOpenIn20";
            this.GateOpenIn20.selected = false;
            this.GateOpenIn20.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn20.TabIndex = 521;
            // 
            // lblInCh18
            // 
            this.lblInCh18.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh18.ForeColor = System.Drawing.Color.Black;
            this.lblInCh18.Location = new System.Drawing.Point(494, 18);
            this.lblInCh18.Name = "lblInCh18";
            this.lblInCh18.Size = new System.Drawing.Size(16, 16);
            this.lblInCh18.TabIndex = 514;
            this.lblInCh18.Text = "18";
            // 
            // lblInCh17
            // 
            this.lblInCh17.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh17.ForeColor = System.Drawing.Color.Black;
            this.lblInCh17.Location = new System.Drawing.Point(470, 18);
            this.lblInCh17.Name = "lblInCh17";
            this.lblInCh17.Size = new System.Drawing.Size(30, 16);
            this.lblInCh17.TabIndex = 515;
            this.lblInCh17.Text = "17";
            // 
            // GateOpenIn17
            // 
            this.GateOpenIn17.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn17.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn17.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn17.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn17.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn17.Location = new System.Drawing.Point(476, 37);
            this.GateOpenIn17.Name = "GateOpenIn17";
            this.GateOpenIn17.selected = false;
            this.GateOpenIn17.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn17.TabIndex = 516;
            // 
            // GateOpenIn18
            // 
            this.GateOpenIn18.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn18.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn18.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn18.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn18.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn18.Location = new System.Drawing.Point(500, 37);
            this.GateOpenIn18.Name = "GateOpenIn18";
            this.GateOpenIn18.selected = false;
            this.GateOpenIn18.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn18.TabIndex = 517;
            // 
            // rindAutoLevRedIn16
            // 
            this.rindAutoLevRedIn16.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn16.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn16.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn16.Location = new System.Drawing.Point(452, 115);
            this.rindAutoLevRedIn16.Name = "rindAutoLevRedIn16";
            this.rindAutoLevRedIn16.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn16.TabIndex = 510;
            this.rindAutoLevRedIn16.Threshold = 60;
            this.rindAutoLevRedIn16.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn16.Value = 0;
            // 
            // rindAutoLevRedIn15
            // 
            this.rindAutoLevRedIn15.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn15.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn15.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn15.Location = new System.Drawing.Point(428, 115);
            this.rindAutoLevRedIn15.Name = "rindAutoLevRedIn15";
            this.rindAutoLevRedIn15.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn15.TabIndex = 511;
            this.rindAutoLevRedIn15.Threshold = 60;
            this.rindAutoLevRedIn15.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn15.Value = 0;
            // 
            // indAutoLevGainIn15
            // 
            this.indAutoLevGainIn15.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn15.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn15.Location = new System.Drawing.Point(428, 53);
            this.indAutoLevGainIn15.Maximum = 27;
            this.indAutoLevGainIn15.Name = "indAutoLevGainIn15";
            this.indAutoLevGainIn15.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn15.TabIndex = 512;
            this.indAutoLevGainIn15.Threshold = 40;
            this.indAutoLevGainIn15.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn15.Value = 0;
            // 
            // indAutoLevGainIn16
            // 
            this.indAutoLevGainIn16.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn16.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn16.Location = new System.Drawing.Point(452, 53);
            this.indAutoLevGainIn16.Maximum = 27;
            this.indAutoLevGainIn16.Name = "indAutoLevGainIn16";
            this.indAutoLevGainIn16.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn16.TabIndex = 513;
            this.indAutoLevGainIn16.Threshold = 40;
            this.indAutoLevGainIn16.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn16.Value = 0;
            // 
            // rindAutoLevRedIn14
            // 
            this.rindAutoLevRedIn14.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn14.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn14.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn14.Location = new System.Drawing.Point(404, 115);
            this.rindAutoLevRedIn14.Name = "rindAutoLevRedIn14";
            this.rindAutoLevRedIn14.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn14.TabIndex = 506;
            this.rindAutoLevRedIn14.Threshold = 60;
            this.rindAutoLevRedIn14.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn14.Value = 0;
            // 
            // rindAutoLevRedIn13
            // 
            this.rindAutoLevRedIn13.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn13.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn13.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn13.Location = new System.Drawing.Point(380, 115);
            this.rindAutoLevRedIn13.Name = "rindAutoLevRedIn13";
            this.rindAutoLevRedIn13.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn13.TabIndex = 507;
            this.rindAutoLevRedIn13.Threshold = 60;
            this.rindAutoLevRedIn13.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn13.Value = 0;
            // 
            // indAutoLevGainIn13
            // 
            this.indAutoLevGainIn13.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn13.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn13.Location = new System.Drawing.Point(380, 53);
            this.indAutoLevGainIn13.Maximum = 27;
            this.indAutoLevGainIn13.Name = "indAutoLevGainIn13";
            this.indAutoLevGainIn13.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn13.TabIndex = 508;
            this.indAutoLevGainIn13.Threshold = 40;
            this.indAutoLevGainIn13.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn13.Value = 0;
            // 
            // indAutoLevGainIn14
            // 
            this.indAutoLevGainIn14.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn14.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn14.Location = new System.Drawing.Point(404, 53);
            this.indAutoLevGainIn14.Maximum = 27;
            this.indAutoLevGainIn14.Name = "indAutoLevGainIn14";
            this.indAutoLevGainIn14.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn14.TabIndex = 509;
            this.indAutoLevGainIn14.Threshold = 40;
            this.indAutoLevGainIn14.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn14.Value = 0;
            // 
            // rindAutoLevRedIn12
            // 
            this.rindAutoLevRedIn12.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn12.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn12.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn12.Location = new System.Drawing.Point(356, 115);
            this.rindAutoLevRedIn12.Name = "rindAutoLevRedIn12";
            this.rindAutoLevRedIn12.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn12.TabIndex = 502;
            this.rindAutoLevRedIn12.Threshold = 60;
            this.rindAutoLevRedIn12.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn12.Value = 0;
            // 
            // rindAutoLevRedIn11
            // 
            this.rindAutoLevRedIn11.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn11.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn11.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn11.Location = new System.Drawing.Point(332, 115);
            this.rindAutoLevRedIn11.Name = "rindAutoLevRedIn11";
            this.rindAutoLevRedIn11.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn11.TabIndex = 503;
            this.rindAutoLevRedIn11.Threshold = 60;
            this.rindAutoLevRedIn11.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn11.Value = 0;
            // 
            // indAutoLevGainIn11
            // 
            this.indAutoLevGainIn11.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn11.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn11.Location = new System.Drawing.Point(332, 53);
            this.indAutoLevGainIn11.Maximum = 27;
            this.indAutoLevGainIn11.Name = "indAutoLevGainIn11";
            this.indAutoLevGainIn11.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn11.TabIndex = 504;
            this.indAutoLevGainIn11.Threshold = 40;
            this.indAutoLevGainIn11.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn11.Value = 0;
            // 
            // indAutoLevGainIn12
            // 
            this.indAutoLevGainIn12.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn12.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn12.Location = new System.Drawing.Point(356, 53);
            this.indAutoLevGainIn12.Maximum = 27;
            this.indAutoLevGainIn12.Name = "indAutoLevGainIn12";
            this.indAutoLevGainIn12.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn12.TabIndex = 505;
            this.indAutoLevGainIn12.Threshold = 40;
            this.indAutoLevGainIn12.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn12.Value = 0;
            // 
            // rindAutoLevRedIn10
            // 
            this.rindAutoLevRedIn10.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn10.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn10.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn10.Location = new System.Drawing.Point(308, 115);
            this.rindAutoLevRedIn10.Name = "rindAutoLevRedIn10";
            this.rindAutoLevRedIn10.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn10.TabIndex = 498;
            this.rindAutoLevRedIn10.Threshold = 60;
            this.rindAutoLevRedIn10.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn10.Value = 0;
            // 
            // rindAutoLevRedIn9
            // 
            this.rindAutoLevRedIn9.BackColor = System.Drawing.Color.Black;
            this.rindAutoLevRedIn9.ClipColor = System.Drawing.Color.Yellow;
            this.rindAutoLevRedIn9.LedColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn9.Location = new System.Drawing.Point(284, 115);
            this.rindAutoLevRedIn9.Name = "rindAutoLevRedIn9";
            this.rindAutoLevRedIn9.Size = new System.Drawing.Size(12, 70);
            this.rindAutoLevRedIn9.TabIndex = 499;
            this.rindAutoLevRedIn9.Threshold = 60;
            this.rindAutoLevRedIn9.ThresholdColor = System.Drawing.Color.Red;
            this.rindAutoLevRedIn9.Value = 0;
            // 
            // indAutoLevGainIn9
            // 
            this.indAutoLevGainIn9.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn9.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn9.Location = new System.Drawing.Point(284, 53);
            this.indAutoLevGainIn9.Maximum = 27;
            this.indAutoLevGainIn9.Name = "indAutoLevGainIn9";
            this.indAutoLevGainIn9.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn9.TabIndex = 500;
            this.indAutoLevGainIn9.Threshold = 40;
            this.indAutoLevGainIn9.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn9.Value = 0;
            // 
            // indAutoLevGainIn10
            // 
            this.indAutoLevGainIn10.ClipColor = System.Drawing.Color.Red;
            this.indAutoLevGainIn10.LedColor = System.Drawing.Color.GreenYellow;
            this.indAutoLevGainIn10.Location = new System.Drawing.Point(308, 53);
            this.indAutoLevGainIn10.Maximum = 27;
            this.indAutoLevGainIn10.Name = "indAutoLevGainIn10";
            this.indAutoLevGainIn10.Size = new System.Drawing.Size(12, 70);
            this.indAutoLevGainIn10.TabIndex = 501;
            this.indAutoLevGainIn10.Threshold = 40;
            this.indAutoLevGainIn10.ThresholdColor = System.Drawing.Color.Yellow;
            this.indAutoLevGainIn10.Value = 0;
            // 
            // lblInCh16
            // 
            this.lblInCh16.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh16.ForeColor = System.Drawing.Color.Black;
            this.lblInCh16.Location = new System.Drawing.Point(446, 18);
            this.lblInCh16.Name = "lblInCh16";
            this.lblInCh16.Size = new System.Drawing.Size(16, 16);
            this.lblInCh16.TabIndex = 494;
            this.lblInCh16.Text = "16";
            // 
            // lblInCh15
            // 
            this.lblInCh15.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh15.ForeColor = System.Drawing.Color.Black;
            this.lblInCh15.Location = new System.Drawing.Point(422, 18);
            this.lblInCh15.Name = "lblInCh15";
            this.lblInCh15.Size = new System.Drawing.Size(30, 16);
            this.lblInCh15.TabIndex = 495;
            this.lblInCh15.Text = "15";
            // 
            // GateOpenIn15
            // 
            this.GateOpenIn15.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn15.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn15.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn15.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn15.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn15.Location = new System.Drawing.Point(428, 37);
            this.GateOpenIn15.Name = "GateOpenIn15";
            this.GateOpenIn15.selected = false;
            this.GateOpenIn15.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn15.TabIndex = 496;
            // 
            // GateOpenIn16
            // 
            this.GateOpenIn16.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn16.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn16.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn16.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn16.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn16.Location = new System.Drawing.Point(452, 37);
            this.GateOpenIn16.Name = "GateOpenIn16";
            this.GateOpenIn16.selected = false;
            this.GateOpenIn16.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn16.TabIndex = 497;
            // 
            // lblInCh14
            // 
            this.lblInCh14.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh14.ForeColor = System.Drawing.Color.Black;
            this.lblInCh14.Location = new System.Drawing.Point(398, 18);
            this.lblInCh14.Name = "lblInCh14";
            this.lblInCh14.Size = new System.Drawing.Size(16, 16);
            this.lblInCh14.TabIndex = 490;
            this.lblInCh14.Text = "14";
            // 
            // lblInCh13
            // 
            this.lblInCh13.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh13.ForeColor = System.Drawing.Color.Black;
            this.lblInCh13.Location = new System.Drawing.Point(374, 18);
            this.lblInCh13.Name = "lblInCh13";
            this.lblInCh13.Size = new System.Drawing.Size(30, 16);
            this.lblInCh13.TabIndex = 491;
            this.lblInCh13.Text = "13";
            // 
            // GateOpenIn13
            // 
            this.GateOpenIn13.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn13.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn13.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn13.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn13.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn13.Location = new System.Drawing.Point(380, 37);
            this.GateOpenIn13.Name = "GateOpenIn13";
            this.GateOpenIn13.selected = false;
            this.GateOpenIn13.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn13.TabIndex = 492;
            // 
            // GateOpenIn14
            // 
            this.GateOpenIn14.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn14.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn14.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn14.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn14.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn14.Location = new System.Drawing.Point(404, 37);
            this.GateOpenIn14.Name = "GateOpenIn14";
            this.GateOpenIn14.selected = false;
            this.GateOpenIn14.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn14.TabIndex = 493;
            // 
            // lblInCh12
            // 
            this.lblInCh12.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh12.ForeColor = System.Drawing.Color.Black;
            this.lblInCh12.Location = new System.Drawing.Point(350, 18);
            this.lblInCh12.Name = "lblInCh12";
            this.lblInCh12.Size = new System.Drawing.Size(16, 16);
            this.lblInCh12.TabIndex = 486;
            this.lblInCh12.Text = "12";
            // 
            // lblInCh11
            // 
            this.lblInCh11.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh11.ForeColor = System.Drawing.Color.Black;
            this.lblInCh11.Location = new System.Drawing.Point(326, 18);
            this.lblInCh11.Name = "lblInCh11";
            this.lblInCh11.Size = new System.Drawing.Size(24, 16);
            this.lblInCh11.TabIndex = 487;
            this.lblInCh11.Text = "11";
            // 
            // GateOpenIn11
            // 
            this.GateOpenIn11.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn11.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn11.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn11.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn11.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn11.Location = new System.Drawing.Point(332, 37);
            this.GateOpenIn11.Name = "GateOpenIn11";
            this.GateOpenIn11.selected = false;
            this.GateOpenIn11.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn11.TabIndex = 488;
            // 
            // GateOpenIn12
            // 
            this.GateOpenIn12.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn12.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn12.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn12.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn12.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn12.Location = new System.Drawing.Point(356, 37);
            this.GateOpenIn12.Name = "GateOpenIn12";
            this.GateOpenIn12.selected = false;
            this.GateOpenIn12.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn12.TabIndex = 489;
            // 
            // lblInCh10
            // 
            this.lblInCh10.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh10.ForeColor = System.Drawing.Color.Black;
            this.lblInCh10.Location = new System.Drawing.Point(302, 18);
            this.lblInCh10.Name = "lblInCh10";
            this.lblInCh10.Size = new System.Drawing.Size(16, 16);
            this.lblInCh10.TabIndex = 482;
            this.lblInCh10.Text = "10";
            // 
            // lblInCh9
            // 
            this.lblInCh9.BackColor = System.Drawing.Color.Transparent;
            this.lblInCh9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInCh9.ForeColor = System.Drawing.Color.Black;
            this.lblInCh9.Location = new System.Drawing.Point(284, 18);
            this.lblInCh9.Name = "lblInCh9";
            this.lblInCh9.Size = new System.Drawing.Size(16, 16);
            this.lblInCh9.TabIndex = 483;
            this.lblInCh9.Text = "9";
            // 
            // GateOpenIn9
            // 
            this.GateOpenIn9.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn9.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn9.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn9.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn9.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn9.Location = new System.Drawing.Point(284, 37);
            this.GateOpenIn9.Name = "GateOpenIn9";
            this.GateOpenIn9.selected = false;
            this.GateOpenIn9.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn9.TabIndex = 484;
            // 
            // GateOpenIn10
            // 
            this.GateOpenIn10.Active = (int)PrineLix.DisplayControls.TriColorLed.STATE.OFF;
            this.GateOpenIn10.BackColor = System.Drawing.Color.Transparent;
            this.GateOpenIn10.ColorOff = System.Drawing.Color.Lavender;
            this.GateOpenIn10.ColorOn = System.Drawing.Color.GreenYellow;
            this.GateOpenIn10.ColorOn1 = System.Drawing.Color.Red;
            this.GateOpenIn10.Location = new System.Drawing.Point(308, 37);
            this.GateOpenIn10.Name = "GateOpenIn10";
            this.GateOpenIn10.selected = false;
            this.GateOpenIn10.Size = new System.Drawing.Size(10, 10);
            this.GateOpenIn10.TabIndex = 485;
            // 
            // pnlOutput
            // 
            this.pnlOutput.BackColor = System.Drawing.Color.Transparent;
            this.pnlOutput.Controls.Add(this.lblOutCh20);
            this.pnlOutput.Controls.Add(this.lblOutCh19);
            this.pnlOutput.Controls.Add(this.lblOutCh18);
            this.pnlOutput.Controls.Add(this.lblOutCh17);
            this.pnlOutput.Controls.Add(this.rIndCompOut20);
            this.pnlOutput.Controls.Add(this.rIndCompOut19);
            this.pnlOutput.Controls.Add(this.rIndCompOut18);
            this.pnlOutput.Controls.Add(this.rIndCompOut17);
            this.pnlOutput.Controls.Add(this.lblOutCh16);
            this.pnlOutput.Controls.Add(this.lblOutCh15);
            this.pnlOutput.Controls.Add(this.lblOutCh14);
            this.pnlOutput.Controls.Add(this.lblOutCh13);
            this.pnlOutput.Controls.Add(this.rIndCompOut16);
            this.pnlOutput.Controls.Add(this.rIndCompOut15);
            this.pnlOutput.Controls.Add(this.rIndCompOut14);
            this.pnlOutput.Controls.Add(this.rIndCompOut13);
            this.pnlOutput.Controls.Add(this.lblOutCh12);
            this.pnlOutput.Controls.Add(this.lblOutCh11);
            this.pnlOutput.Controls.Add(this.lblOutCh10);
            this.pnlOutput.Controls.Add(this.lblOutCh9);
            this.pnlOutput.Controls.Add(this.rIndCompOut12);
            this.pnlOutput.Controls.Add(this.rIndCompOut11);
            this.pnlOutput.Controls.Add(this.rIndCompOut10);
            this.pnlOutput.Controls.Add(this.rIndCompOut9);
            this.pnlOutput.Controls.Add(this.lblOutCh8);
            this.pnlOutput.Controls.Add(this.lblOutCh7);
            this.pnlOutput.Controls.Add(this.lblOutCh6);
            this.pnlOutput.Controls.Add(this.lblOutCh5);
            this.pnlOutput.Controls.Add(this.rIndCompOut8);
            this.pnlOutput.Controls.Add(this.rIndCompOut7);
            this.pnlOutput.Controls.Add(this.rIndCompOut6);
            this.pnlOutput.Controls.Add(this.rIndCompOut5);
            this.pnlOutput.Controls.Add(this.label47);
            this.pnlOutput.Controls.Add(this.label48);
            this.pnlOutput.Controls.Add(this.label49);
            this.pnlOutput.Controls.Add(this.label50);
            this.pnlOutput.Controls.Add(this.label51);
            this.pnlOutput.Controls.Add(this.lblOutCh4);
            this.pnlOutput.Controls.Add(this.lblOutCh3);
            this.pnlOutput.Controls.Add(this.lblOutCh2);
            this.pnlOutput.Controls.Add(this.lblOutCh1);
            this.pnlOutput.Controls.Add(this.rIndCompOut4);
            this.pnlOutput.Controls.Add(this.rIndCompOut3);
            this.pnlOutput.Controls.Add(this.rIndCompOut2);
            this.pnlOutput.Controls.Add(this.rIndCompOut1);
            this.pnlOutput.Controls.Add(this.lblDspOut);
            this.pnlOutput.Controls.Add(this.label3);
            this.pnlOutput.Location = new System.Drawing.Point(187, 0);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Size = new System.Drawing.Size(568, 155);
            this.pnlOutput.TabIndex = 483;
            // 
            // lblOutCh20
            // 
            this.lblOutCh20.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh20.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh20.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh20.Location = new System.Drawing.Point(531, 18);
            this.lblOutCh20.Name = "lblOutCh20";
            this.lblOutCh20.Size = new System.Drawing.Size(22, 16);
            this.lblOutCh20.TabIndex = 363;
            this.lblOutCh20.Text = "20";
            // 
            // lblOutCh19
            // 
            this.lblOutCh19.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh19.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh19.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh19.Location = new System.Drawing.Point(507, 18);
            this.lblOutCh19.Name = "lblOutCh19";
            this.lblOutCh19.Size = new System.Drawing.Size(22, 16);
            this.lblOutCh19.TabIndex = 364;
            this.lblOutCh19.Text = "19";
            // 
            // lblOutCh18
            // 
            this.lblOutCh18.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh18.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh18.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh18.Location = new System.Drawing.Point(483, 18);
            this.lblOutCh18.Name = "lblOutCh18";
            this.lblOutCh18.Size = new System.Drawing.Size(22, 16);
            this.lblOutCh18.TabIndex = 365;
            this.lblOutCh18.Text = "18";
            // 
            // lblOutCh17
            // 
            this.lblOutCh17.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh17.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh17.Location = new System.Drawing.Point(459, 18);
            this.lblOutCh17.Name = "lblOutCh17";
            this.lblOutCh17.Size = new System.Drawing.Size(22, 16);
            this.lblOutCh17.TabIndex = 366;
            this.lblOutCh17.Text = "17";
            // 
            // rIndCompOut20
            // 
            this.rIndCompOut20.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut20.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut20.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut20.Location = new System.Drawing.Point(536, 53);
            this.rIndCompOut20.Maximum = 80;
            this.rIndCompOut20.Name = "rIndCompOut20";
            this.rIndCompOut20.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut20.TabIndex = 367;
            this.rIndCompOut20.Threshold = 60;
            this.rIndCompOut20.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut20.Value = 0;
            // 
            // rIndCompOut19
            // 
            this.rIndCompOut19.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut19.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut19.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut19.Location = new System.Drawing.Point(512, 53);
            this.rIndCompOut19.Maximum = 80;
            this.rIndCompOut19.Name = "rIndCompOut19";
            this.rIndCompOut19.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut19.TabIndex = 368;
            this.rIndCompOut19.Threshold = 60;
            this.rIndCompOut19.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut19.Value = 0;
            // 
            // rIndCompOut18
            // 
            this.rIndCompOut18.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut18.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut18.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut18.Location = new System.Drawing.Point(488, 53);
            this.rIndCompOut18.Maximum = 80;
            this.rIndCompOut18.Name = "rIndCompOut18";
            this.rIndCompOut18.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut18.TabIndex = 369;
            this.rIndCompOut18.Threshold = 60;
            this.rIndCompOut18.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut18.Value = 0;
            // 
            // rIndCompOut17
            // 
            this.rIndCompOut17.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut17.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut17.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut17.Location = new System.Drawing.Point(464, 53);
            this.rIndCompOut17.Maximum = 80;
            this.rIndCompOut17.Name = "rIndCompOut17";
            this.rIndCompOut17.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut17.TabIndex = 370;
            this.rIndCompOut17.Threshold = 60;
            this.rIndCompOut17.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut17.Value = 0;
            // 
            // lblOutCh16
            // 
            this.lblOutCh16.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh16.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh16.Location = new System.Drawing.Point(435, 18);
            this.lblOutCh16.Name = "lblOutCh16";
            this.lblOutCh16.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh16.TabIndex = 355;
            this.lblOutCh16.Text = "16";
            // 
            // lblOutCh15
            // 
            this.lblOutCh15.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh15.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh15.Location = new System.Drawing.Point(411, 18);
            this.lblOutCh15.Name = "lblOutCh15";
            this.lblOutCh15.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh15.TabIndex = 356;
            this.lblOutCh15.Text = "15";
            // 
            // lblOutCh14
            // 
            this.lblOutCh14.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh14.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh14.Location = new System.Drawing.Point(387, 18);
            this.lblOutCh14.Name = "lblOutCh14";
            this.lblOutCh14.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh14.TabIndex = 357;
            this.lblOutCh14.Text = "14";
            // 
            // lblOutCh13
            // 
            this.lblOutCh13.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh13.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh13.Location = new System.Drawing.Point(363, 18);
            this.lblOutCh13.Name = "lblOutCh13";
            this.lblOutCh13.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh13.TabIndex = 358;
            this.lblOutCh13.Text = "13";
            // 
            // rIndCompOut16
            // 
            this.rIndCompOut16.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut16.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut16.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut16.Location = new System.Drawing.Point(440, 53);
            this.rIndCompOut16.Maximum = 80;
            this.rIndCompOut16.Name = "rIndCompOut16";
            this.rIndCompOut16.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut16.TabIndex = 359;
            this.rIndCompOut16.Threshold = 60;
            this.rIndCompOut16.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut16.Value = 0;
            // 
            // rIndCompOut15
            // 
            this.rIndCompOut15.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut15.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut15.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut15.Location = new System.Drawing.Point(416, 53);
            this.rIndCompOut15.Maximum = 80;
            this.rIndCompOut15.Name = "rIndCompOut15";
            this.rIndCompOut15.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut15.TabIndex = 360;
            this.rIndCompOut15.Threshold = 60;
            this.rIndCompOut15.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut15.Value = 0;
            // 
            // rIndCompOut14
            // 
            this.rIndCompOut14.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut14.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut14.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut14.Location = new System.Drawing.Point(392, 53);
            this.rIndCompOut14.Maximum = 80;
            this.rIndCompOut14.Name = "rIndCompOut14";
            this.rIndCompOut14.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut14.TabIndex = 361;
            this.rIndCompOut14.Threshold = 60;
            this.rIndCompOut14.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut14.Value = 0;
            // 
            // rIndCompOut13
            // 
            this.rIndCompOut13.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut13.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut13.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut13.Location = new System.Drawing.Point(368, 53);
            this.rIndCompOut13.Maximum = 80;
            this.rIndCompOut13.Name = "rIndCompOut13";
            this.rIndCompOut13.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut13.TabIndex = 362;
            this.rIndCompOut13.Threshold = 60;
            this.rIndCompOut13.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut13.Value = 0;
            // 
            // lblOutCh12
            // 
            this.lblOutCh12.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh12.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh12.Location = new System.Drawing.Point(339, 18);
            this.lblOutCh12.Name = "lblOutCh12";
            this.lblOutCh12.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh12.TabIndex = 347;
            this.lblOutCh12.Text = "12";
            // 
            // lblOutCh11
            // 
            this.lblOutCh11.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh11.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh11.Location = new System.Drawing.Point(315, 18);
            this.lblOutCh11.Name = "lblOutCh11";
            this.lblOutCh11.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh11.TabIndex = 348;
            this.lblOutCh11.Text = "11";
            // 
            // lblOutCh10
            // 
            this.lblOutCh10.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh10.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh10.Location = new System.Drawing.Point(291, 18);
            this.lblOutCh10.Name = "lblOutCh10";
            this.lblOutCh10.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh10.TabIndex = 349;
            this.lblOutCh10.Text = "10";
            // 
            // lblOutCh9
            // 
            this.lblOutCh9.BackColor = System.Drawing.Color.Transparent;
            this.lblOutCh9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblOutCh9.ForeColor = System.Drawing.Color.Black;
            this.lblOutCh9.Location = new System.Drawing.Point(271, 18);
            this.lblOutCh9.Name = "lblOutCh9";
            this.lblOutCh9.Size = new System.Drawing.Size(29, 16);
            this.lblOutCh9.TabIndex = 350;
            this.lblOutCh9.Text = "9";
            // 
            // rIndCompOut12
            // 
            this.rIndCompOut12.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut12.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut12.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut12.Location = new System.Drawing.Point(344, 53);
            this.rIndCompOut12.Maximum = 80;
            this.rIndCompOut12.Name = "rIndCompOut12";
            this.rIndCompOut12.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut12.TabIndex = 351;
            this.rIndCompOut12.Threshold = 60;
            this.rIndCompOut12.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut12.Value = 0;
            // 
            // rIndCompOut11
            // 
            this.rIndCompOut11.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut11.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut11.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut11.Location = new System.Drawing.Point(320, 53);
            this.rIndCompOut11.Maximum = 80;
            this.rIndCompOut11.Name = "rIndCompOut11";
            this.rIndCompOut11.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut11.TabIndex = 352;
            this.rIndCompOut11.Threshold = 60;
            this.rIndCompOut11.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut11.Value = 0;
            // 
            // rIndCompOut10
            // 
            this.rIndCompOut10.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut10.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut10.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut10.Location = new System.Drawing.Point(296, 53);
            this.rIndCompOut10.Maximum = 80;
            this.rIndCompOut10.Name = "rIndCompOut10";
            this.rIndCompOut10.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut10.TabIndex = 353;
            this.rIndCompOut10.Threshold = 60;
            this.rIndCompOut10.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut10.Value = 0;
            // 
            // rIndCompOut9
            // 
            this.rIndCompOut9.BackColor = System.Drawing.Color.Black;
            this.rIndCompOut9.ClipColor = System.Drawing.Color.Yellow;
            this.rIndCompOut9.LedColor = System.Drawing.Color.Red;
            this.rIndCompOut9.Location = new System.Drawing.Point(272, 53);
            this.rIndCompOut9.Maximum = 80;
            this.rIndCompOut9.Name = "rIndCompOut9";
            this.rIndCompOut9.Size = new System.Drawing.Size(12, 86);
            this.rIndCompOut9.TabIndex = 354;
            this.rIndCompOut9.Threshold = 60;
            this.rIndCompOut9.ThresholdColor = System.Drawing.Color.Red;
            this.rIndCompOut9.Value = 0;
            // 
            // NE2424MDynMeterControl
            // 
            this.Controls.Add(this.pnlOutput);
            this.Controls.Add(this.pnlInput);
            this.Name = "NE2424MDynMeterControl";
            this.Size = new System.Drawing.Size(881, 259);
            this.pnlInput.ResumeLayout(false);
            this.pnlOutput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
	}
}
