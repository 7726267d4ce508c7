/*
 * Shows live level meters and clip LEDs for eight inputs and eight outputs of a rackmount device,
 * plus a row of meter-block indicators fed by four DSPs (DSP 0 and 1 for inputs 1–8, DSP 2 and 3
 * for outputs 1–8). Setting Device moves event subscriptions from the old device to the new one.
 * Device events and handle creation then refresh the channel layout, the meter-block shading and
 * the dB scale labels, each handler marshalling itself onto the UI thread. login raises the
 * device's meter request counts and starts a polling timer whose ticks copy the current levels
 * into the indicators. logout undoes both steps, and Dispose calls it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices.NERackmount;

namespace PrineLix.NERackmount
{
	public partial class NERackmountMeterControl : ThemedControl
	{
		#region Defaults 
		public NERackmountMeterControl()
		{
			InitializeComponent();
		}
		#endregion Defaults

		#region Class Variables
		/// <summary>
		/// Device whose levels are shown; null means nothing is subscribed and every handler
		/// returns early.
		/// </summary>
		private NERackmountDevice _device = null;
		/// <summary>
		/// Polling timer; login creates it once and it is reused on every later login/logout pair.
		/// </summary>
		private Timer _meterUpdateTimer = null;
		#endregion Class Variables

		#region Properties
		public NERackmountDevice Device
		{
			get { return _device; }
			// The old device is logged out and unsubscribed before the field changes, so its
			// request counters are decremented on that same device. The new device is not logged
			// in here; the caller must call login again, because logout has also stopped the
			// timer.
			set
			{
				if (_device != null)
				{
					logout();
					// Subscribes blockChange on all four DSPs; the setter indexes DSPs 0–3 and
					// assumes each exists.
					for (int f = 0; f < 4; f++)
					{
						_device.getDSP(f).blockChange -= _dsp_blockChange;
					}
					_device.onInstalledOptionsChange -= _device_onInstalledOptionsChange;
					_device.onMeterTypeChange -= _device_onMeterTypeChange;
				}
				_device = value;
				if (_device != null)
				{
					for (int f = 0; f < 4; f++)
					{
						_device.getDSP(f).blockChange += _dsp_blockChange;
					}
					_device.onInstalledOptionsChange += _device_onInstalledOptionsChange;
					_device.onMeterTypeChange += _device_onMeterTypeChange;
					// Without a window handle the refresh is skipped here, and OnHandleCreated
					// applies it once the handle exists.
					if (IsHandleCreated)
					{
						_device_onInstalledOptionsChange();
						_device_onMeterTypeChange();
					}
				}
			}
		}
		#endregion Properties

		#region Event handlers for Device
		private void _device_onMeterTypeChange()
		{
			// Device events can arrive before the handle exists or after disposal; BeginInvoke
			// would fail in those states, so the handler simply returns.
			if (!IsHandleCreated || _device == null || IsDisposed)
				return;
			// Re-posts itself to the UI thread and returns, so the body below always runs on the
			// thread that owns the labels.
			if (InvokeRequired)
			{ BeginInvoke(new delegateUIEvent(_device_onMeterTypeChange)); return; }

			// Only the input I/O scale labels are set per type; every other column copies them
			// below. A type not listed leaves the labels as they were, but the copies still run.
			switch (_device.MeterType)
			{
				case CalmeVanConstants.METER_TYPES.METER_TYPE_DBU:
					lblin20.Text = "+20";
					lblIn10.Text = "+10";
					lblIn0.Text = "0";
					lblInN10.Text = "-10";
					lblInN20.Text = "-20";
					lblInN40.Text = "-40";
					lblInN60.Text = "-60";
					lblInput.Text = "I/O Levels (dBu)";
					lblInputMeter.Text = "Meter Blocks (dBu)";
					break;
				// dBFS labels are the dBu labels shifted down by 20 at the top, and by 20 again
				// toward the bottom (-60 becomes -80).
				case CalmeVanConstants.METER_TYPES.METER_TYPE_FS:
					lblin20.Text = "0";
					lblIn10.Text = "-10";
					lblIn0.Text = "-20";
					lblInN10.Text = "-30";
					lblInN20.Text = "-40";
					lblInN40.Text = "-60";
					lblInN60.Text = "-80";
					lblInput.Text = "I/O Levels (dBFS)";
					lblInputMeter.Text = "Meter Blocks (dBFS)";
					break;
				// VU labels are the dBu labels shifted down by 4, so +20 dBu reads 16 and -60
				// reads -64.
				case CalmeVanConstants.METER_TYPES.METER_TYPE_VU:
					lblin20.Text = "16";
					lblIn10.Text = "6";
					lblIn0.Text = "-4";
					lblInN10.Text = "-14";
					lblInN20.Text = "-24";
					lblInN40.Text = "-44";
					lblInN60.Text = "-64";
					lblInput.Text = "I/O Levels (VU)";
					lblInputMeter.Text = "Meter Blocks (VU)";
					break;
			}

			// The meter-block scale stops at -40, so it has no -60 label and lblInN60 is not
			// copied here.
			lblInMeterN10.Text = lblInN10.Text;
			lblInMeterN20.Text = lblInN20.Text;
			lblInMeterN40.Text = lblInN40.Text;
			lblMeterIn0.Text = lblIn0.Text;
			lblMeterIn20.Text = lblin20.Text;
			lblMeterIn10.Text = lblIn10.Text;

			// The output I/O scale mirrors the input I/O scale, including the -60 mark.
			lblOut20.Text = lblin20.Text;
			lblOut10.Text = lblIn10.Text;
			lblOut0.Text = lblIn0.Text;
			lblOutN10.Text = lblInN10.Text;
			lblOutN20.Text = lblInN20.Text;
			lblOutN40.Text = lblInN40.Text;
			lblOutN60.Text = lblInN60.Text;

			lblOutMeter20.Text = lblin20.Text;
			lblOutMeter10.Text = lblIn10.Text;
			lblOutMeter0.Text = lblIn0.Text;
			lblOutMeterN10.Text = lblInN10.Text;
			lblOutMeterN20.Text = lblInN20.Text;
			lblOutMeterN40.Text = lblInN40.Text;
		}
		#endregion Event Handlers for device

		#region Public Functions
		/// <summary>
		/// The _loggedIN flag keeps each control from counting its request more than once, so
		/// repeated login calls leave the counters unchanged.
		/// </summary>
		public void login() //Requests DSP to send meter data
		{
			if (_device != null && !_loggedIN)
			{
				_loggedIN = true;
				// Bumps a request count on each of the eight inputs and on the METER function of
				// every channel of each DSP that reports meter support. The counts are increments,
				// so other users of the same device keep their own requests.
				for (UInt16 f = 0; f < 8; f++)
				{
					((NERackmountInput)_device.Inputs(f)).forceMetersRequest += 1;
				}
				for (UInt16 f = 0; f < 4; f++)
				{
					for (UInt16 d = 0; d < _device.getDSP(f).Channels; d++)
					{
						if (_device.getDSP(f).meterSupported)
							_device.getDSP(f).getFunction(d, CalmeVanConstants.DSPFUNCTIONTYPES.METER).forceRequestMeters += 1;
					}
				}
			}
			// Interval 38 ms is roughly 26 ticks a second. This is a Windows Forms timer, so its
			// ticks run on the UI thread.
			if (_meterUpdateTimer == null)
			{
				_meterUpdateTimer = new Timer();
				_meterUpdateTimer.Interval = 38;
				_meterUpdateTimer.Tick += updateMeters;
			}
			// The timer starts even when no device is set; in that case updateMeters does nothing.
			_meterUpdateTimer.Start();
		}

		/// <summary>
		/// Decrements exactly what login incremented, and only when this control is logged in, so
		/// counters never go below what other users hold.
		/// </summary>
		public void logout() //stops DSP from sending meter data
		{
			if (_device != null && _loggedIN)
			{
				_loggedIN = false;
				for (UInt16 f = 0; f < 8; f++)
				{
					((NERackmountInput)_device.Inputs(f)).forceMetersRequest -= 1;
				}
				for (UInt16 f = 0; f < 4; f++)
				{
					for (UInt16 d = 0; d < _device.getDSP(f).Channels; d++)
					{
						if (_device.getDSP(f).meterSupported)
							_device.getDSP(f).getFunction(d, CalmeVanConstants.DSPFUNCTIONTYPES.METER).forceRequestMeters -= 1;
					}
				}
			}
			// Stopping leaves the indicators frozen at their last values; they are not reset to
			// zero.
			if (_meterUpdateTimer != null)
				_meterUpdateTimer.Stop();
		}
		#endregion Public Functions

		#region Class Functions

		/// <summary>
		/// Moves the channel 5–8 controls to fixed x positions 24–27 px apart, the same positions
		/// the designer sets. Inputs line up with the channel 1 row and outputs with the channel 5
		/// row. Afterwards it refreshes visibility and shading through _dsp_blockChange.
		/// </summary>
		private void _device_onInstalledOptionsChange()
		{
			if (!IsHandleCreated || IsDisposed || _device == null)
				return;
			if (InvokeRequired)
			{ BeginInvoke(new delegateUIEvent(_device_onInstalledOptionsChange)); return; }
			lblInCh5.Location = new Point(188, lblInCh1.Location.Y);
			lblInCh6.Location = new Point(212, lblInCh1.Location.Y);
			lblInCh7.Location = new Point(239, lblInCh1.Location.Y);
			lblInCh8.Location = new Point(263, lblInCh1.Location.Y);
			DSPInput5.Location = new Point(188, DSPInput1.Location.Y);
			DSPInput6.Location = new Point(212, DSPInput1.Location.Y);
			DSPInput7.Location = new Point(239, DSPInput1.Location.Y);
			DSPInput8.Location = new Point(263, DSPInput1.Location.Y);
			DSPInMeter5.Location = new Point(188, DSPInMeter1.Location.Y);
			DSPInMeter6.Location = new Point(212, DSPInMeter1.Location.Y);
			DSPInMeter7.Location = new Point(239, DSPInMeter1.Location.Y);
			DSPInMeter8.Location = new Point(263, DSPInMeter1.Location.Y);
			// The clip LED row takes its y from ledClipIn5, not ledClipIn1. Both are 34 in the
			// designer layout.
			ledClipIn5.Location = new Point(188, ledClipIn5.Location.Y);
			ledClipIn6.Location = new Point(212, ledClipIn5.Location.Y);
			ledClipIn7.Location = new Point(239, ledClipIn5.Location.Y);
			ledClipIn8.Location = new Point(263, ledClipIn5.Location.Y);
			DSPOutput5.Location = new Point(440, DSPOutput5.Location.Y);
			DSPOutput6.Location = new Point(464, DSPOutput5.Location.Y);
			DSPOutput7.Location = new Point(488, DSPOutput5.Location.Y);
			DSPOutput8.Location = new Point(512, DSPOutput5.Location.Y);
			DSPOutMeter5.Location = new Point(440, DSPOutMeter5.Location.Y);
			DSPOutMeter6.Location = new Point(464, DSPOutMeter5.Location.Y);
			DSPOutMeter7.Location = new Point(488, DSPOutMeter5.Location.Y);
			DSPOutMeter8.Location = new Point(512, DSPOutMeter5.Location.Y);
			ledClipOut5.Location = new Point(440, ledClipOut5.Location.Y);
			ledClipOut6.Location = new Point(464, ledClipOut5.Location.Y);
			ledClipOut7.Location = new Point(488, ledClipOut5.Location.Y);
			ledClipOut8.Location = new Point(512, ledClipOut5.Location.Y);
			lblOutCh5.Location = new Point(440, lblOutCh5.Location.Y);
			lblOutCh6.Location = new Point(464, lblOutCh5.Location.Y);
			lblOutCh7.Location = new Point(488, lblOutCh5.Location.Y);
			lblOutCh8.Location = new Point(512, lblOutCh5.Location.Y);

			// All eight channel numbers on each side are shown unconditionally, whatever the
			// installed options.
			lblInCh5.Visible = true;
			lblInCh6.Visible = true;
			lblInCh7.Visible = true;
			lblInCh8.Visible = true;
			lblOutCh5.Visible = true;
			lblOutCh6.Visible = true;
			lblOutCh7.Visible = true;
			lblOutCh8.Visible = true;
			_dsp_blockChange();
		}
		/// <summary>
		/// Shows every indicator and LED. It then shades each meter-block column by whether its
		/// DSP's METER function has a block assigned.
		/// </summary>
		private void _dsp_blockChange()
		{
			if (!IsHandleCreated || IsDisposed || _device == null)
				return;
			if (InvokeRequired)
			{ BeginInvoke(new delegateUIEvent(_dsp_blockChange)); return; }

			DSPInput1.Visible = true;
			DSPInput2.Visible = true;
			DSPInput3.Visible = true;
			DSPInput4.Visible = true;
			ledClipIn1.Visible = true;
			ledClipIn2.Visible = true;
			ledClipIn3.Visible = true;
			ledClipIn4.Visible = true;
			DSPInput5.Visible = true;
			DSPInput6.Visible = true;
			DSPInput7.Visible = true;
			DSPInput8.Visible = true;
			ledClipIn5.Visible = true;
			ledClipIn6.Visible = true;
			ledClipIn7.Visible = true;
			ledClipIn8.Visible = true;
			DSPOutput1.Visible = true;
			DSPOutput2.Visible = true;
			DSPOutput3.Visible = true;
			DSPOutput4.Visible = true;
			ledClipOut1.Visible = true;
			ledClipOut2.Visible = true;
			ledClipOut3.Visible = true;
			ledClipOut4.Visible = true;
			DSPOutput5.Visible = true;
			DSPOutput6.Visible = true;
			DSPOutput7.Visible = true;
			DSPOutput8.Visible = true;
			ledClipOut5.Visible = true;
			ledClipOut6.Visible = true;
			ledClipOut7.Visible = true;
			ledClipOut8.Visible = true;
			// DSP 0 channels 0–3 feed input meter blocks 1–4. DSP 1 feeds inputs 5–8, DSP 2 feeds
			// outputs 1–4, and DSP 3 feeds outputs 5–8.
			DalvitraDSP d = _device.getDSP(0);
			DSPInMeter1.Visible = true;
			// A block of -1 marks the METER function as unassigned, so the column is drawn gray;
			// any other block gives a black background.
			DSPInMeter1.BackColor = d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPInMeter2.Visible = true;
			DSPInMeter2.BackColor = d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPInMeter3.Visible = true;
			DSPInMeter3.BackColor = d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPInMeter4.Visible = true;
			DSPInMeter4.BackColor = d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;

			d = _device.getDSP(1);
			DSPInMeter5.Visible = true;
			DSPInMeter5.BackColor = d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPInMeter6.Visible = true;
			DSPInMeter6.BackColor = d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPInMeter7.Visible = true;
			DSPInMeter7.BackColor = d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPInMeter8.Visible = true;
			DSPInMeter8.BackColor = d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;

			d = _device.getDSP(2);
			DSPOutMeter1.Visible = true;
			DSPOutMeter1.BackColor = d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPOutMeter2.Visible = true;
			DSPOutMeter2.BackColor = d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPOutMeter3.Visible = true;
			DSPOutMeter3.BackColor = d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPOutMeter4.Visible = true;
			DSPOutMeter4.BackColor = d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;

			d = _device.getDSP(3);
			DSPOutMeter5.Visible = true;
			DSPOutMeter5.BackColor = d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPOutMeter6.Visible = true;
			DSPOutMeter6.BackColor = d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPOutMeter7.Visible = true;
			DSPOutMeter7.BackColor = d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
			DSPOutMeter8.Visible = true;
			DSPOutMeter8.BackColor = d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER).block != -1 ? Color.Black : Color.Gray;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			// logout runs whether or not disposing is true, so the device counters are released
			// and the timer stopped in both cases.
			logout();
			base.Dispose(disposing);
		}
		#endregion Class Functions

		#region Handlers

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// The first point where the guarded handlers can act. It applies the layout and labels
			// for a device that was assigned before the handle existed.
			_device_onInstalledOptionsChange();
			_device_onMeterTypeChange();
		}

		private bool _loggedIN = false;
		/// <summary>
		/// Re-entrancy guard for updateMeters. If a tick arrives while a previous update is still
		/// running, that tick is skipped.
		/// </summary>
		protected bool meterInProgress = false;
		/// <summary>
		/// Reads every level straight from the device objects on each tick. Meter-block values are
		/// written only when the DSP reports meter support; otherwise those indicators keep their
		/// last value. The same dBu fields and offsets are used for every MeterType, and only the
		/// scale labels change with it.
		/// </summary>
		private void updateMeters(object sender, EventArgs e)
		{
			//This timer updates the meters on a schedule
			if (_device != null)
			{
				// The finally below clears the flag even when a read throws, so one failed tick
				// does not stop all later updates.
				if (meterInProgress) return;
				meterInProgress = true;
				try
				{

					// I/O indicators have Maximum 80 and Threshold 60, so adding 60 maps +20 dBu
					// to 80, 0 dBu to 60 and -60 dBu to 0. The Int32 cast truncates toward zero:
					// -12.7 dBu gives 47.3, which becomes 47.
					DSPInput1.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(0)).InputLeveldBu);
					DSPInput2.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(1)).InputLeveldBu);
					DSPInput3.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(2)).InputLeveldBu);
					DSPInput4.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(3)).InputLeveldBu);
					// The clip LED shows 1 while the device reports clip and 0 otherwise.
					ledClipIn1.Active = _device.Inputs(0).Clip ? 1 : 0;
					ledClipIn2.Active = _device.Inputs(1).Clip ? 1 : 0;
					ledClipIn3.Active = _device.Inputs(2).Clip ? 1 : 0;
					ledClipIn4.Active = _device.Inputs(3).Clip ? 1 : 0;
					DalvitraDSP d = _device.getDSP(0);
					if (d.meterSupported)
					{
						// Meter-block indicators have Maximum 60 and Threshold 40, so adding 40
						// maps +20 dBu to 60, 0 dBu to 40 and -40 dBu to 0, which matches their
						// +20 to -40 scale.
						DSPInMeter1.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPInMeter2.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPInMeter3.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPInMeter4.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
					}

					DSPInput5.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(4)).InputLeveldBu);
					DSPInput6.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(5)).InputLeveldBu);
					DSPInput7.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(6)).InputLeveldBu);
					DSPInput8.Value = (Int32)(60.0f + ((NERackmountInput)_device.Inputs(7)).InputLeveldBu);
					ledClipIn5.Active = _device.Inputs(4).Clip ? 1 : 0;
					ledClipIn6.Active = _device.Inputs(5).Clip ? 1 : 0;
					ledClipIn7.Active = _device.Inputs(6).Clip ? 1 : 0;
					ledClipIn8.Active = _device.Inputs(7).Clip ? 1 : 0;
					d = _device.getDSP(1);
					if (d.meterSupported)
					{
						DSPInMeter5.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPInMeter6.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPInMeter7.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPInMeter8.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
					}

					ledClipOut1.Active = _device.Outputs(0).Clip ? 1 : 0;
					ledClipOut2.Active = _device.Outputs(1).Clip ? 1 : 0;
					ledClipOut3.Active = _device.Outputs(2).Clip ? 1 : 0;
					ledClipOut4.Active = _device.Outputs(3).Clip ? 1 : 0;
					// Outputs read a property named InputLeveldBu on NERackmountOutput and use the
					// same +60 offset as the inputs.
					DSPOutput1.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(0)).InputLeveldBu);
					DSPOutput2.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(1)).InputLeveldBu);
					DSPOutput3.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(2)).InputLeveldBu);
					DSPOutput4.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(3)).InputLeveldBu);
					d = _device.getDSP(2);
					if (d.meterSupported)
					{
						DSPOutMeter1.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPOutMeter2.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPOutMeter3.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPOutMeter4.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
					}

					ledClipOut5.Active = _device.Outputs(4).Clip ? 1 : 0;
					ledClipOut6.Active = _device.Outputs(5).Clip ? 1 : 0;
					ledClipOut7.Active = _device.Outputs(6).Clip ? 1 : 0;
					ledClipOut8.Active = _device.Outputs(7).Clip ? 1 : 0;
					DSPOutput5.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(4)).InputLeveldBu);
					DSPOutput6.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(5)).InputLeveldBu);
					DSPOutput7.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(6)).InputLeveldBu);
					DSPOutput8.Value = (Int32)(60.0f + ((NERackmountOutput)_device.Outputs(7)).InputLeveldBu);
					d = _device.getDSP(3);
					if (d.meterSupported)
					{
						DSPOutMeter5.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPOutMeter6.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPOutMeter7.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
						DSPOutMeter8.Value = (Int32)(40.0f + ((meterFunc)d.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.METER)).level_dBu);
					}
				}
				finally
				{
					// Clears the flag on every path so the next tick can run.
					meterInProgress = false;
				}
			}
		}

		#endregion Handlers
	}
}
