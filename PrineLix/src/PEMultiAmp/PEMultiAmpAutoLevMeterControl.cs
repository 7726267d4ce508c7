/*
 * Displays live gain and gain reduction for up to sixteen auto leveler functions as pairs of bar
 * meters on a WinForms panel, with eight functions per DSP card. Assigning Device subscribes to
 * the block-change events of both DSPs and to the installed-options event. Those handlers move the
 * columns for channels 5-8, show or hide labels and meters, and grey any meter whose leveler has
 * no block. login raises force-meter counters on the amplifier inputs and the leveler functions,
 * then starts a 33 ms thread-pool timer whose ticks updateMeters posts to the UI thread; logout
 * reverses both. Device events and timer ticks can arrive on other threads, so each handler checks
 * the handle and re-posts itself with BeginInvoke before touching any control.
 */
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using PrineLix.DisplayControls;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace PrineLix.PEMultiAmp
{
	public class PEMultiAmpAutoLevMeterControl : ThemedControl
	{
		/// <summary>
		/// The device whose events and counters this panel holds. Change it only through Device, so
		/// that subscriptions and login counters stay paired with the right device.
		/// </summary>
		private PEMultiAmpDevice _device;

		/// <summary>
		/// Each login creates a new timer, and logout or the next login disposes it. Its ticks call
		/// updateMeters on a thread-pool thread.
		/// </summary>
		private System.Threading.Timer _meterUpdateTimer;

		/// <summary>
		/// Column headings 1-8 for the DSP inputs and outputs. _device_onInstalledOptionsChange
		/// moves and hides the headings for channels 5-8, and hides input headings 3 and 4 on
		/// two-input devices.
		/// </summary>
		private Label lblOutCh4;

		private Label lblOutCh3;

		private Label lblOutCh2;

		private Label lblOutCh1;

		private Label lblInCh2;

		private Label lblInCh1;

		private Label lblDspOut;

		private Label lblDspIn;

		private Label lblOutCh8;

		private Label lblOutCh7;

		private Label lblOutCh6;

		private Label lblOutCh5;

		private Label lblInCh4;

		private Label lblInCh3;

		private Label lblInCh6;

		private Label lblInCh5;

		private Label lblInCh8;

		private Label lblInCh7;

		/// <summary>
		/// Each channel has one reduction meter (rind) and one gain meter (ind) at the same X. The
		/// gain meter sits at Y 37 and the reduction meter at Y 99.
		/// </summary>
		private ReverseIndicator rindAutoLevRedIn8;

		private ReverseIndicator rindAutoLevRedOut4;

		private ReverseIndicator rindAutoLevRedIn7;

		private Indicator indAutoLevGainIn7;

		private Indicator indAutoLevGainOut3;

		private Indicator indAutoLevGainIn8;

		private ReverseIndicator rindAutoLevRedIn6;

		private ReverseIndicator rindAutoLevRedIn5;

		private Indicator indAutoLevGainIn5;

		private Indicator indAutoLevGainIn6;

		private ReverseIndicator rindAutoLevRedIn4;

		private ReverseIndicator rindAutoLevRedIn3;

		private Indicator indAutoLevGainIn4;

		private ReverseIndicator rindAutoLevRedOut8;

		private ReverseIndicator rindAutoLevRedOut7;

		private ReverseIndicator rindAutoLevRedOut6;

		private ReverseIndicator rindAutoLevRedOut5;

		private Indicator indAutoLevGainOut7;

		private Indicator indAutoLevGainOut5;

		private Indicator indAutoLevGainOut8;

		private Indicator indAutoLevGainOut6;

		/// <summary>
		/// The numbered labels are fixed dB scale marks and captions beside the meters. No code
		/// after InitializeComponent reads or changes them.
		/// </summary>
		private Label label7;

		private Label label9;

		private Label label11;

		private Label label12;

		private Label label56;

		private Label label59;

		private Label label61;

		private Label label65;

		private Label label66;

		private Label label67;

		private Label label71;

		private ReverseIndicator rindAutoLevRedOut3;

		private ReverseIndicator rindAutoLevRedOut2;

		private ReverseIndicator rindAutoLevRedOut1;

		private ReverseIndicator rindAutoLevRedIn2;

		private ReverseIndicator rindAutoLevRedIn1;

		private Indicator indAutoLevGainIn1;

		private Label label73;

		private Indicator indAutoLevGainOut1;

		private Indicator indAutoLevGainOut4;

		private Indicator indAutoLevGainOut2;

		private Indicator indAutoLevGainIn2;

		private Indicator indAutoLevGainIn3;

		private Label label1;

		private Label label2;

		/// <summary>
		/// Nothing in this class assigns it, so it stays null and the disposing branch of Dispose
		/// has nothing to release.
		/// </summary>
		private readonly IContainer components;

		/// <summary>
		/// True from a login that found a device until the matching logout. It keeps each
		/// force-meter counter from being raised or lowered more than once per session. Reassigning
		/// Device clears it through logout, so a new device is not counted until login runs again.
		/// </summary>
		private bool _loggedIN;

		/// <summary>
		/// Set only for the duration of one updateMeters pass. It is protected, so derived classes
		/// can see it.
		/// </summary>
		protected bool meterInProgress;

		/// <summary>
		/// Setting the device first logs out of the previous one and detaches its handlers, then
		/// attaches to the new one. This order keeps the counters and event subscriptions of the
		/// old device from leaking. The new device is not logged in here; login has to be called
		/// separately.
		/// </summary>
		public PEMultiAmpDevice Device
		{
			get
			{
				return this._device;
			}
			set
			{
				// When no device was set before, there are no subscriptions or counters to undo.
				if (this._device != null)
				{
					// logout has to run while _device still refers to the old device, because it
					// lowers that device's counters through the field; after the assignment below
					// it would touch the new device instead.
					this.logout();
					// Exactly two DSPs are subscribed, whether or not their cards are fitted.
					// getDSP(0) and getDSP(1) must therefore return an object even for an absent
					// card.
					for (int i = 0; i < 2; i++)
					{
						this._device.getDSP(i).blockChange -= this._dsp_blockChange;
					}
					this._device.onInstalledOptionsChange -= this._device_onInstalledOptionsChange;
				}
				this._device = value;
				// Assigning null leaves the panel detached. The timer is already disposed by
				// logout, no events are subscribed, and every handler returns early on a null
				// device.
				if (this._device != null)
				{
					for (int j = 0; j < 2; j++)
					{
						this._device.getDSP(j).blockChange += this._dsp_blockChange;
					}
					this._device.onInstalledOptionsChange += this._device_onInstalledOptionsChange;
					// Before the window handle exists, layout is deferred to OnHandleCreated,
					// because the option handler does nothing without a handle.
					if (base.IsHandleCreated)
					{
						// Runs on the calling thread. The handler marshals itself if needed and
						// ends by calling _dsp_blockChange, so both layout and meter colours are
						// brought up to date.
						this._device_onInstalledOptionsChange();
					}
				}
			}
		}

		/// <summary>
		/// Only builds the child controls. Device-dependent layout waits until both Device and the
		/// window handle exist.
		/// </summary>
		public PEMultiAmpAutoLevMeterControl()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components?.Dispose();
				}
			}
			// logout runs on both the disposing and finalizer paths, so it can touch the device
			// and the timer from the finalizer thread.
			this.logout();
			// logout runs before the base disposal, so the timer stops first. Any tick already
			// queued afterwards sees IsDisposed and returns.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Applies the channel layout as soon as a handle exists, covering the case where Device
		/// was set before the control was shown.
		/// </summary>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			// The base call creates the handle first. Without it, the IsHandleCreated check in the
			// handler below would still fail and the layout would be skipped.
			base.OnHandleCreated(e);
			// This runs on the UI thread, so the handler applies the layout directly instead of
			// posting it.
			this._device_onInstalledOptionsChange();
		}

		/// <summary>
		/// Places every label and meter at fixed pixel positions. Input columns run from X 86 to
		/// 263 and output columns from X 341 to 512, 24 or 27 px apart. Gain meters have Maximum
		/// 27, and each meter is 12 by 70 px. The layout handler rebuilds the X values of channels
		/// 5-8 from these same numbers.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblOutCh4 = new Label();
			this.lblOutCh3 = new Label();
			this.lblOutCh2 = new Label();
			this.lblOutCh1 = new Label();
			this.lblInCh2 = new Label();
			this.lblInCh1 = new Label();
			this.lblDspOut = new Label();
			this.lblDspIn = new Label();
			this.lblOutCh8 = new Label();
			this.lblOutCh7 = new Label();
			this.lblOutCh6 = new Label();
			this.lblOutCh5 = new Label();
			this.lblInCh4 = new Label();
			this.lblInCh3 = new Label();
			this.lblInCh6 = new Label();
			this.lblInCh5 = new Label();
			this.lblInCh8 = new Label();
			this.lblInCh7 = new Label();
			this.rindAutoLevRedIn8 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedOut4 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedIn7 = new PrineLix.DisplayControls.ReverseIndicator();
			this.indAutoLevGainIn7 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainOut3 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainIn8 = new PrineLix.DisplayControls.Indicator(true, false);
			this.rindAutoLevRedIn6 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedIn5 = new PrineLix.DisplayControls.ReverseIndicator();
			this.indAutoLevGainIn5 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainIn6 = new PrineLix.DisplayControls.Indicator(true, false);
			this.rindAutoLevRedIn4 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedIn3 = new PrineLix.DisplayControls.ReverseIndicator();
			this.indAutoLevGainIn3 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainIn4 = new PrineLix.DisplayControls.Indicator(true, false);
			this.rindAutoLevRedOut8 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedOut7 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedOut6 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedOut5 = new PrineLix.DisplayControls.ReverseIndicator();
			this.indAutoLevGainOut7 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainOut5 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainOut8 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainOut6 = new PrineLix.DisplayControls.Indicator(true, false);
			this.label7 = new Label();
			this.label9 = new Label();
			this.label11 = new Label();
			this.label12 = new Label();
			this.label56 = new Label();
			this.label59 = new Label();
			this.label61 = new Label();
			this.label65 = new Label();
			this.label66 = new Label();
			this.label67 = new Label();
			this.label71 = new Label();
			this.rindAutoLevRedOut3 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedOut2 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedOut1 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedIn2 = new PrineLix.DisplayControls.ReverseIndicator();
			this.rindAutoLevRedIn1 = new PrineLix.DisplayControls.ReverseIndicator();
			this.indAutoLevGainIn1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.label73 = new Label();
			this.indAutoLevGainOut1 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainOut4 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainOut2 = new PrineLix.DisplayControls.Indicator(true, false);
			this.indAutoLevGainIn2 = new PrineLix.DisplayControls.Indicator(true, false);
			this.label1 = new Label();
			this.label2 = new Label();
			base.SuspendLayout();
			this.lblOutCh4.BackColor = Color.Transparent;
			this.lblOutCh4.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblOutCh4.ForeColor = Color.Black;
			this.lblOutCh4.Location = new System.Drawing.Point(413, 18);
			this.lblOutCh4.Name = "lblOutCh4";
			this.lblOutCh4.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh4.TabIndex = 296;
			this.lblOutCh4.Text = "4";
			this.lblOutCh3.BackColor = Color.Transparent;
			this.lblOutCh3.Font = this.lblOutCh4.Font;
			this.lblOutCh3.ForeColor = Color.Black;
			this.lblOutCh3.Location = new System.Drawing.Point(389, 18);
			this.lblOutCh3.Name = "lblOutCh3";
			this.lblOutCh3.Size = this.lblOutCh4.Size;
			this.lblOutCh3.TabIndex = 297;
			this.lblOutCh3.Text = "3";
			this.lblOutCh2.BackColor = Color.Transparent;
			this.lblOutCh2.Font = this.lblOutCh4.Font;
			this.lblOutCh2.ForeColor = Color.Black;
			this.lblOutCh2.Location = new System.Drawing.Point(365, 18);
			this.lblOutCh2.Name = "lblOutCh2";
			this.lblOutCh2.Size = this.lblOutCh4.Size;
			this.lblOutCh2.TabIndex = 298;
			this.lblOutCh2.Text = "2";
			this.lblOutCh1.BackColor = Color.Transparent;
			this.lblOutCh1.Font = this.lblOutCh4.Font;
			this.lblOutCh1.ForeColor = Color.Black;
			this.lblOutCh1.Location = new System.Drawing.Point(341, 18);
			this.lblOutCh1.Name = "lblOutCh1";
			this.lblOutCh1.Size = this.lblOutCh4.Size;
			this.lblOutCh1.TabIndex = 299;
			this.lblOutCh1.Text = "1";
			this.lblInCh2.BackColor = Color.Transparent;
			this.lblInCh2.Font = this.lblOutCh4.Font;
			this.lblInCh2.ForeColor = Color.Black;
			this.lblInCh2.Location = new System.Drawing.Point(110, 18);
			this.lblInCh2.Name = "lblInCh2";
			this.lblInCh2.Size = this.lblOutCh4.Size;
			this.lblInCh2.TabIndex = 300;
			this.lblInCh2.Text = "2";
			this.lblInCh1.BackColor = Color.Transparent;
			this.lblInCh1.Font = this.lblOutCh4.Font;
			this.lblInCh1.ForeColor = Color.Black;
			this.lblInCh1.Location = new System.Drawing.Point(86, 18);
			this.lblInCh1.Name = "lblInCh1";
			this.lblInCh1.Size = new System.Drawing.Size(16, 16);
			this.lblInCh1.TabIndex = 301;
			this.lblInCh1.Text = "1";
			this.lblDspOut.BackColor = Color.Transparent;
			this.lblDspOut.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblDspOut.ForeColor = Color.Black;
			this.lblDspOut.Location = new System.Drawing.Point(389, 0);
			this.lblDspOut.Name = "lblDspOut";
			this.lblDspOut.Size = new System.Drawing.Size(72, 16);
			this.lblDspOut.TabIndex = 311;
			this.lblDspOut.Text = "DSP Outputs";
			this.lblDspIn.BackColor = Color.Transparent;
			this.lblDspIn.Font = this.lblDspOut.Font;
			this.lblDspIn.ForeColor = Color.Black;
			this.lblDspIn.Location = new System.Drawing.Point(140, 0);
			this.lblDspIn.Name = "lblDspIn";
			this.lblDspIn.Size = new System.Drawing.Size(64, 16);
			this.lblDspIn.TabIndex = 312;
			this.lblDspIn.Text = "DSP Inputs";
			this.lblOutCh8.BackColor = Color.Transparent;
			this.lblOutCh8.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblOutCh8.ForeColor = Color.Black;
			this.lblOutCh8.Location = new System.Drawing.Point(512, 18);
			this.lblOutCh8.Name = "lblOutCh8";
			this.lblOutCh8.Size = new System.Drawing.Size(16, 16);
			this.lblOutCh8.TabIndex = 339;
			this.lblOutCh8.Text = "8";
			this.lblOutCh7.BackColor = Color.Transparent;
			this.lblOutCh7.Font = this.lblOutCh8.Font;
			this.lblOutCh7.ForeColor = Color.Black;
			this.lblOutCh7.Location = new System.Drawing.Point(488, 18);
			this.lblOutCh7.Name = "lblOutCh7";
			this.lblOutCh7.Size = this.lblOutCh8.Size;
			this.lblOutCh7.TabIndex = 340;
			this.lblOutCh7.Text = "7";
			this.lblOutCh6.BackColor = Color.Transparent;
			this.lblOutCh6.Font = this.lblOutCh8.Font;
			this.lblOutCh6.ForeColor = Color.Black;
			this.lblOutCh6.Location = new System.Drawing.Point(464, 18);
			this.lblOutCh6.Name = "lblOutCh6";
			this.lblOutCh6.Size = this.lblOutCh8.Size;
			this.lblOutCh6.TabIndex = 341;
			this.lblOutCh6.Text = "6";
			this.lblOutCh5.BackColor = Color.Transparent;
			this.lblOutCh5.Font = this.lblOutCh8.Font;
			this.lblOutCh5.ForeColor = Color.Black;
			this.lblOutCh5.Location = new System.Drawing.Point(440, 18);
			this.lblOutCh5.Name = "lblOutCh5";
			this.lblOutCh5.Size = this.lblOutCh8.Size;
			this.lblOutCh5.TabIndex = 342;
			this.lblOutCh5.Text = "5";
			this.lblInCh4.BackColor = Color.Transparent;
			this.lblInCh4.Font = this.lblOutCh4.Font;
			this.lblInCh4.ForeColor = Color.Black;
			this.lblInCh4.Location = new System.Drawing.Point(161, 18);
			this.lblInCh4.Name = "lblInCh4";
			this.lblInCh4.Size = this.lblOutCh4.Size;
			this.lblInCh4.TabIndex = 362;
			this.lblInCh4.Text = "4";
			this.lblInCh3.BackColor = Color.Transparent;
			this.lblInCh3.Font = this.lblOutCh4.Font;
			this.lblInCh3.ForeColor = Color.Black;
			this.lblInCh3.Location = new System.Drawing.Point(137, 18);
			this.lblInCh3.Name = "lblInCh3";
			this.lblInCh3.Size = new System.Drawing.Size(16, 16);
			this.lblInCh3.TabIndex = 363;
			this.lblInCh3.Text = "3";
			this.lblInCh6.BackColor = Color.Transparent;
			this.lblInCh6.Font = this.lblOutCh4.Font;
			this.lblInCh6.ForeColor = Color.Black;
			this.lblInCh6.Location = new System.Drawing.Point(212, 18);
			this.lblInCh6.Name = "lblInCh6";
			this.lblInCh6.Size = this.lblOutCh4.Size;
			this.lblInCh6.TabIndex = 376;
			this.lblInCh6.Text = "6";
			this.lblInCh5.BackColor = Color.Transparent;
			this.lblInCh5.Font = this.lblOutCh4.Font;
			this.lblInCh5.ForeColor = Color.Black;
			this.lblInCh5.Location = new System.Drawing.Point(188, 18);
			this.lblInCh5.Name = "lblInCh5";
			this.lblInCh5.Size = new System.Drawing.Size(16, 16);
			this.lblInCh5.TabIndex = 377;
			this.lblInCh5.Text = "5";
			this.lblInCh8.BackColor = Color.Transparent;
			this.lblInCh8.Font = this.lblOutCh4.Font;
			this.lblInCh8.ForeColor = Color.Black;
			this.lblInCh8.Location = new System.Drawing.Point(263, 18);
			this.lblInCh8.Name = "lblInCh8";
			this.lblInCh8.Size = this.lblOutCh4.Size;
			this.lblInCh8.TabIndex = 390;
			this.lblInCh8.Text = "8";
			this.lblInCh7.BackColor = Color.Transparent;
			this.lblInCh7.Font = this.lblOutCh4.Font;
			this.lblInCh7.ForeColor = Color.Black;
			this.lblInCh7.Location = new System.Drawing.Point(239, 18);
			this.lblInCh7.Name = "lblInCh7";
			this.lblInCh7.Size = new System.Drawing.Size(16, 16);
			this.lblInCh7.TabIndex = 391;
			this.lblInCh7.Text = "7";
			this.rindAutoLevRedIn8.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn8.LedColor = Color.Red;
			this.rindAutoLevRedIn8.Location = new System.Drawing.Point(263, 99);
			this.rindAutoLevRedIn8.Name = "rindAutoLevRedIn8";
			this.rindAutoLevRedIn8.Size = new System.Drawing.Size(12, 70);
			this.rindAutoLevRedIn8.TabIndex = 452;
			this.rindAutoLevRedIn8.Threshold = 60;
			this.rindAutoLevRedIn8.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn8.Value = 0;
			this.rindAutoLevRedOut4.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut4.LedColor = Color.Red;
			this.rindAutoLevRedOut4.Location = new System.Drawing.Point(413, 99);
			this.rindAutoLevRedOut4.Name = "rindAutoLevRedOut4";
			this.rindAutoLevRedOut4.Size = new System.Drawing.Size(12, 70);
			this.rindAutoLevRedOut4.TabIndex = 422;
			this.rindAutoLevRedOut4.Threshold = 60;
			this.rindAutoLevRedOut4.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut4.Value = 0;
			this.rindAutoLevRedIn7.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn7.LedColor = Color.Red;
			this.rindAutoLevRedIn7.Location = new System.Drawing.Point(239, 99);
			this.rindAutoLevRedIn7.Name = "rindAutoLevRedIn7";
			this.rindAutoLevRedIn7.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn7.TabIndex = 453;
			this.rindAutoLevRedIn7.Threshold = 60;
			this.rindAutoLevRedIn7.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn7.Value = 0;
			this.indAutoLevGainIn7.ClipColor = Color.Red;
			this.indAutoLevGainIn7.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn7.Location = new System.Drawing.Point(239, 37);
			this.indAutoLevGainIn7.Maximum = 27;
			this.indAutoLevGainIn7.Name = "indAutoLevGainIn7";
			this.indAutoLevGainIn7.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn7.TabIndex = 454;
			this.indAutoLevGainIn7.Threshold = 40;
			this.indAutoLevGainIn7.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn7.Value = 0;
			this.indAutoLevGainOut3.ClipColor = Color.Red;
			this.indAutoLevGainOut3.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut3.Location = new System.Drawing.Point(389, 37);
			this.indAutoLevGainOut3.Maximum = 27;
			this.indAutoLevGainOut3.Name = "indAutoLevGainOut3";
			this.indAutoLevGainOut3.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut3.TabIndex = 429;
			this.indAutoLevGainOut3.Threshold = 40;
			this.indAutoLevGainOut3.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut3.Value = 0;
			this.indAutoLevGainIn8.ClipColor = Color.Red;
			this.indAutoLevGainIn8.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn8.Location = new System.Drawing.Point(263, 37);
			this.indAutoLevGainIn8.Maximum = 27;
			this.indAutoLevGainIn8.Name = "indAutoLevGainIn8";
			this.indAutoLevGainIn8.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn8.TabIndex = 455;
			this.indAutoLevGainIn8.Threshold = 40;
			this.indAutoLevGainIn8.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn8.Value = 0;
			this.rindAutoLevRedIn6.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn6.LedColor = Color.Red;
			this.rindAutoLevRedIn6.Location = new System.Drawing.Point(212, 99);
			this.rindAutoLevRedIn6.Name = "rindAutoLevRedIn6";
			this.rindAutoLevRedIn6.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn6.TabIndex = 448;
			this.rindAutoLevRedIn6.Threshold = 60;
			this.rindAutoLevRedIn6.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn6.Value = 0;
			this.rindAutoLevRedIn5.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn5.LedColor = Color.Red;
			this.rindAutoLevRedIn5.Location = new System.Drawing.Point(188, 99);
			this.rindAutoLevRedIn5.Name = "rindAutoLevRedIn5";
			this.rindAutoLevRedIn5.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn5.TabIndex = 449;
			this.rindAutoLevRedIn5.Threshold = 60;
			this.rindAutoLevRedIn5.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn5.Value = 0;
			this.indAutoLevGainIn5.ClipColor = Color.Red;
			this.indAutoLevGainIn5.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn5.Location = new System.Drawing.Point(188, 37);
			this.indAutoLevGainIn5.Maximum = 27;
			this.indAutoLevGainIn5.Name = "indAutoLevGainIn5";
			this.indAutoLevGainIn5.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn5.TabIndex = 450;
			this.indAutoLevGainIn5.Threshold = 40;
			this.indAutoLevGainIn5.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn5.Value = 0;
			this.indAutoLevGainIn6.ClipColor = Color.Red;
			this.indAutoLevGainIn6.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn6.Location = new System.Drawing.Point(212, 37);
			this.indAutoLevGainIn6.Maximum = 27;
			this.indAutoLevGainIn6.Name = "indAutoLevGainIn6";
			this.indAutoLevGainIn6.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn6.TabIndex = 451;
			this.indAutoLevGainIn6.Threshold = 40;
			this.indAutoLevGainIn6.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn6.Value = 0;
			this.rindAutoLevRedIn4.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn4.LedColor = Color.Red;
			this.rindAutoLevRedIn4.Location = new System.Drawing.Point(161, 99);
			this.rindAutoLevRedIn4.Name = "rindAutoLevRedIn4";
			this.rindAutoLevRedIn4.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn4.TabIndex = 444;
			this.rindAutoLevRedIn4.Threshold = 60;
			this.rindAutoLevRedIn4.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn4.Value = 0;
			this.rindAutoLevRedIn3.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn3.LedColor = Color.Red;
			this.rindAutoLevRedIn3.Location = new System.Drawing.Point(137, 99);
			this.rindAutoLevRedIn3.Name = "rindAutoLevRedIn3";
			this.rindAutoLevRedIn3.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn3.TabIndex = 445;
			this.rindAutoLevRedIn3.Threshold = 60;
			this.rindAutoLevRedIn3.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn3.Value = 0;
			this.indAutoLevGainIn3.ClipColor = Color.Red;
			this.indAutoLevGainIn3.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn3.Location = new System.Drawing.Point(137, 37);
			this.indAutoLevGainIn3.Maximum = 27;
			this.indAutoLevGainIn3.Name = "indAutoLevGainIn3";
			this.indAutoLevGainIn3.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn3.TabIndex = 446;
			this.indAutoLevGainIn3.Threshold = 40;
			this.indAutoLevGainIn3.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn3.Value = 0;
			this.indAutoLevGainIn4.ClipColor = Color.Red;
			this.indAutoLevGainIn4.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn4.Location = new System.Drawing.Point(161, 37);
			this.indAutoLevGainIn4.Maximum = 27;
			this.indAutoLevGainIn4.Name = "indAutoLevGainIn4";
			this.indAutoLevGainIn4.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn4.TabIndex = 447;
			this.indAutoLevGainIn4.Threshold = 40;
			this.indAutoLevGainIn4.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn4.Value = 0;
			this.rindAutoLevRedOut8.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut8.LedColor = Color.Red;
			this.rindAutoLevRedOut8.Location = new System.Drawing.Point(512, 99);
			this.rindAutoLevRedOut8.Name = "rindAutoLevRedOut8";
			this.rindAutoLevRedOut8.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut8.TabIndex = 436;
			this.rindAutoLevRedOut8.Threshold = 60;
			this.rindAutoLevRedOut8.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut8.Value = 0;
			this.rindAutoLevRedOut7.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut7.LedColor = Color.Red;
			this.rindAutoLevRedOut7.Location = new System.Drawing.Point(488, 99);
			this.rindAutoLevRedOut7.Name = "rindAutoLevRedOut7";
			this.rindAutoLevRedOut7.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut7.TabIndex = 437;
			this.rindAutoLevRedOut7.Threshold = 60;
			this.rindAutoLevRedOut7.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut7.Value = 0;
			this.rindAutoLevRedOut6.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut6.LedColor = Color.Red;
			this.rindAutoLevRedOut6.Location = new System.Drawing.Point(464, 99);
			this.rindAutoLevRedOut6.Name = "rindAutoLevRedOut6";
			this.rindAutoLevRedOut6.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut6.TabIndex = 438;
			this.rindAutoLevRedOut6.Threshold = 60;
			this.rindAutoLevRedOut6.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut6.Value = 0;
			this.rindAutoLevRedOut5.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut5.LedColor = Color.Red;
			this.rindAutoLevRedOut5.Location = new System.Drawing.Point(440, 99);
			this.rindAutoLevRedOut5.Name = "rindAutoLevRedOut5";
			this.rindAutoLevRedOut5.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut5.TabIndex = 439;
			this.rindAutoLevRedOut5.Threshold = 60;
			this.rindAutoLevRedOut5.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut5.Value = 0;
			this.indAutoLevGainOut7.ClipColor = Color.Red;
			this.indAutoLevGainOut7.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut7.Location = new System.Drawing.Point(488, 37);
			this.indAutoLevGainOut7.Maximum = 27;
			this.indAutoLevGainOut7.Name = "indAutoLevGainOut7";
			this.indAutoLevGainOut7.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut7.TabIndex = 440;
			this.indAutoLevGainOut7.Threshold = 40;
			this.indAutoLevGainOut7.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut7.Value = 0;
			this.indAutoLevGainOut5.ClipColor = Color.Red;
			this.indAutoLevGainOut5.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut5.Location = new System.Drawing.Point(440, 37);
			this.indAutoLevGainOut5.Maximum = 27;
			this.indAutoLevGainOut5.Name = "indAutoLevGainOut5";
			this.indAutoLevGainOut5.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut5.TabIndex = 441;
			this.indAutoLevGainOut5.Threshold = 40;
			this.indAutoLevGainOut5.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut5.Value = 0;
			this.indAutoLevGainOut8.ClipColor = Color.Red;
			this.indAutoLevGainOut8.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut8.Location = new System.Drawing.Point(512, 37);
			this.indAutoLevGainOut8.Maximum = 27;
			this.indAutoLevGainOut8.Name = "indAutoLevGainOut8";
			this.indAutoLevGainOut8.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut8.TabIndex = 442;
			this.indAutoLevGainOut8.Threshold = 40;
			this.indAutoLevGainOut8.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut8.Value = 0;
			this.indAutoLevGainOut6.ClipColor = Color.Red;
			this.indAutoLevGainOut6.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut6.Location = new System.Drawing.Point(464, 37);
			this.indAutoLevGainOut6.Maximum = 27;
			this.indAutoLevGainOut6.Name = "indAutoLevGainOut6";
			this.indAutoLevGainOut6.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut6.TabIndex = 443;
			this.indAutoLevGainOut6.Threshold = 40;
			this.indAutoLevGainOut6.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut6.Value = 0;
			this.label7.BackColor = Color.Transparent;
			this.label7.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label7.ForeColor = Color.Black;
			this.label7.Location = new System.Drawing.Point(66, 141);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(18, 12);
			this.label7.TabIndex = 418;
			this.label7.Text = "-20";
			this.label7.TextAlign = ContentAlignment.TopCenter;
			this.label9.BackColor = Color.Transparent;
			this.label9.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label9.ForeColor = Color.Black;
			this.label9.Location = new System.Drawing.Point(321, 116);
			this.label9.Name = "label9";
			this.label9.Size = this.label7.Size;
			this.label9.TabIndex = 401;
			this.label9.Text = "-10";
			this.label9.TextAlign = ContentAlignment.TopCenter;
			this.label11.BackColor = Color.Transparent;
			this.label11.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label11.ForeColor = Color.Black;
			this.label11.Location = new System.Drawing.Point(327, 95);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(14, 12);
			this.label11.TabIndex = 402;
			this.label11.Text = "0";
			this.label11.TextAlign = ContentAlignment.TopCenter;
			this.label12.BackColor = Color.Transparent;
			this.label12.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label12.ForeColor = Color.Black;
			this.label12.Location = new System.Drawing.Point(319, 78);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(20, 12);
			this.label12.TabIndex = 403;
			this.label12.Text = "+10";
			this.label12.TextAlign = ContentAlignment.TopCenter;
			this.label56.BackColor = Color.Transparent;
			this.label56.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label56.ForeColor = Color.Black;
			this.label56.Location = new System.Drawing.Point(319, 53);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(20, 10);
			this.label56.TabIndex = 404;
			this.label56.Text = "+20";
			this.label56.TextAlign = ContentAlignment.TopCenter;
			this.label59.BackColor = Color.Transparent;
			this.label59.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label59.ForeColor = Color.Black;
			this.label59.Location = new System.Drawing.Point(321, 143);
			this.label59.Name = "label59";
			this.label59.Size = this.label7.Size;
			this.label59.TabIndex = 407;
			this.label59.Text = "-20";
			this.label59.TextAlign = ContentAlignment.TopCenter;
			this.label61.BackColor = Color.Transparent;
			this.label61.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label61.ForeColor = Color.Black;
			this.label61.Location = new System.Drawing.Point(321, 121);
			this.label61.Name = "label61";
			this.label61.Size = this.label7.Size;
			this.label61.TabIndex = 409;
			this.label61.Text = "-10";
			this.label61.TextAlign = ContentAlignment.TopCenter;
			this.label65.BackColor = Color.Transparent;
			this.label65.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label65.ForeColor = Color.Black;
			this.label65.Location = new System.Drawing.Point(72, 88);
			this.label65.Name = "label65";
			this.label65.Size = new System.Drawing.Size(14, 12);
			this.label65.TabIndex = 413;
			this.label65.Text = "0";
			this.label65.TextAlign = ContentAlignment.TopCenter;
			this.label66.BackColor = Color.Transparent;
			this.label66.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label66.ForeColor = Color.Black;
			this.label66.Location = new System.Drawing.Point(64, 71);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(20, 12);
			this.label66.TabIndex = 414;
			this.label66.Text = "+10";
			this.label66.TextAlign = ContentAlignment.TopCenter;
			this.label67.BackColor = Color.Transparent;
			this.label67.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label67.ForeColor = Color.Black;
			this.label67.Location = new System.Drawing.Point(64, 53);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(20, 10);
			this.label67.TabIndex = 415;
			this.label67.Text = "+20";
			this.label67.TextAlign = ContentAlignment.TopCenter;
			this.label71.BackColor = Color.Transparent;
			this.label71.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label71.ForeColor = Color.Black;
			this.label71.Location = new System.Drawing.Point(66, 121);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(18, 12);
			this.label71.TabIndex = 420;
			this.label71.Text = "-10";
			this.label71.TextAlign = ContentAlignment.TopCenter;
			this.rindAutoLevRedOut3.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut3.LedColor = Color.Red;
			this.rindAutoLevRedOut3.Location = new System.Drawing.Point(389, 99);
			this.rindAutoLevRedOut3.Name = "rindAutoLevRedOut3";
			this.rindAutoLevRedOut3.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut3.TabIndex = 423;
			this.rindAutoLevRedOut3.Threshold = 60;
			this.rindAutoLevRedOut3.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut3.Value = 0;
			this.rindAutoLevRedOut2.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut2.LedColor = Color.Red;
			this.rindAutoLevRedOut2.Location = new System.Drawing.Point(365, 99);
			this.rindAutoLevRedOut2.Name = "rindAutoLevRedOut2";
			this.rindAutoLevRedOut2.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut2.TabIndex = 424;
			this.rindAutoLevRedOut2.Threshold = 60;
			this.rindAutoLevRedOut2.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut2.Value = 0;
			this.rindAutoLevRedOut1.ClipColor = Color.Yellow;
			this.rindAutoLevRedOut1.LedColor = Color.Red;
			this.rindAutoLevRedOut1.Location = new System.Drawing.Point(341, 99);
			this.rindAutoLevRedOut1.Name = "rindAutoLevRedOut1";
			this.rindAutoLevRedOut1.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedOut1.TabIndex = 425;
			this.rindAutoLevRedOut1.Threshold = 60;
			this.rindAutoLevRedOut1.ThresholdColor = Color.Red;
			this.rindAutoLevRedOut1.Value = 0;
			this.rindAutoLevRedIn2.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn2.LedColor = Color.Red;
			this.rindAutoLevRedIn2.Location = new System.Drawing.Point(110, 99);
			this.rindAutoLevRedIn2.Name = "rindAutoLevRedIn2";
			this.rindAutoLevRedIn2.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn2.TabIndex = 426;
			this.rindAutoLevRedIn2.Threshold = 60;
			this.rindAutoLevRedIn2.ThresholdColor = Color.Red;
			this.rindAutoLevRedIn2.Value = 0;
			this.rindAutoLevRedIn1.ClipColor = Color.Yellow;
			this.rindAutoLevRedIn1.LedColor = Color.Red;
			this.rindAutoLevRedIn1.Location = new System.Drawing.Point(86, 99);
			this.rindAutoLevRedIn1.Name = "rindAutoLevRedIn1";
			this.rindAutoLevRedIn1.Size = this.rindAutoLevRedOut4.Size;
			this.rindAutoLevRedIn1.TabIndex = 427;
			this.rindAutoLevRedIn1.Threshold = 60;
			this.rindAutoLevRedIn1.ThresholdColor = Color.Red;
			this.indAutoLevGainIn1.ClipColor = Color.Red;
			this.indAutoLevGainIn1.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn1.Location = new System.Drawing.Point(86, 37);
			this.indAutoLevGainIn1.Maximum = 27;
			this.indAutoLevGainIn1.Name = "indAutoLevGainIn1";
			this.indAutoLevGainIn1.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn1.TabIndex = 430;
			this.indAutoLevGainIn1.Threshold = 40;
			this.indAutoLevGainIn1.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn1.Value = 27;
			this.label73.BackColor = Color.Transparent;
			this.label73.Font = this.lblOutCh4.Font;
			this.label73.ForeColor = Color.Black;
			this.label73.Location = new System.Drawing.Point(6, 85);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(56, 56);
			this.label73.TabIndex = 431;
			this.label73.Text = "Auto Leveler Blocks (dB)";
			this.label73.TextAlign = ContentAlignment.TopCenter;
			this.indAutoLevGainOut1.ClipColor = Color.Red;
			this.indAutoLevGainOut1.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut1.Location = new System.Drawing.Point(341, 37);
			this.indAutoLevGainOut1.Maximum = 27;
			this.indAutoLevGainOut1.Name = "indAutoLevGainOut1";
			this.indAutoLevGainOut1.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut1.TabIndex = 432;
			this.indAutoLevGainOut1.Threshold = 40;
			this.indAutoLevGainOut1.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut1.Value = 0;
			this.indAutoLevGainOut4.ClipColor = Color.Red;
			this.indAutoLevGainOut4.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut4.Location = new System.Drawing.Point(413, 37);
			this.indAutoLevGainOut4.Maximum = 27;
			this.indAutoLevGainOut4.Name = "indAutoLevGainOut4";
			this.indAutoLevGainOut4.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut4.TabIndex = 433;
			this.indAutoLevGainOut4.Threshold = 40;
			this.indAutoLevGainOut4.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut4.Value = 0;
			this.indAutoLevGainOut2.ClipColor = Color.Red;
			this.indAutoLevGainOut2.LedColor = Color.GreenYellow;
			this.indAutoLevGainOut2.Location = new System.Drawing.Point(365, 37);
			this.indAutoLevGainOut2.Maximum = 27;
			this.indAutoLevGainOut2.Name = "indAutoLevGainOut2";
			this.indAutoLevGainOut2.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainOut2.TabIndex = 434;
			this.indAutoLevGainOut2.Threshold = 40;
			this.indAutoLevGainOut2.ThresholdColor = Color.Yellow;
			this.indAutoLevGainOut2.Value = 0;
			this.indAutoLevGainIn2.ClipColor = Color.Red;
			this.indAutoLevGainIn2.LedColor = Color.GreenYellow;
			this.indAutoLevGainIn2.Location = new System.Drawing.Point(110, 37);
			this.indAutoLevGainIn2.Maximum = 27;
			this.indAutoLevGainIn2.Name = "indAutoLevGainIn2";
			this.indAutoLevGainIn2.Size = this.rindAutoLevRedOut4.Size;
			this.indAutoLevGainIn2.TabIndex = 435;
			this.indAutoLevGainIn2.Threshold = 40;
			this.indAutoLevGainIn2.ThresholdColor = Color.Yellow;
			this.indAutoLevGainIn2.Value = 0;
			this.label1.BackColor = Color.Transparent;
			this.label1.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new System.Drawing.Point(66, 157);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(18, 12);
			this.label1.TabIndex = 456;
			this.label1.Text = "-30";
			this.label1.TextAlign = ContentAlignment.TopCenter;
			this.label2.BackColor = Color.Transparent;
			this.label2.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label2.ForeColor = Color.Black;
			this.label2.Location = new System.Drawing.Point(64, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(20, 10);
			this.label2.TabIndex = 457;
			this.label2.Text = "+27";
			this.label2.TextAlign = ContentAlignment.TopCenter;
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.rindAutoLevRedIn8);
			base.Controls.Add(this.rindAutoLevRedIn7);
			base.Controls.Add(this.indAutoLevGainIn7);
			base.Controls.Add(this.indAutoLevGainIn8);
			base.Controls.Add(this.rindAutoLevRedIn6);
			base.Controls.Add(this.rindAutoLevRedIn5);
			base.Controls.Add(this.indAutoLevGainIn5);
			base.Controls.Add(this.indAutoLevGainIn6);
			base.Controls.Add(this.rindAutoLevRedIn4);
			base.Controls.Add(this.rindAutoLevRedIn3);
			base.Controls.Add(this.indAutoLevGainIn3);
			base.Controls.Add(this.indAutoLevGainIn4);
			base.Controls.Add(this.rindAutoLevRedOut8);
			base.Controls.Add(this.rindAutoLevRedOut7);
			base.Controls.Add(this.rindAutoLevRedOut6);
			base.Controls.Add(this.rindAutoLevRedOut5);
			base.Controls.Add(this.indAutoLevGainOut7);
			base.Controls.Add(this.indAutoLevGainOut5);
			base.Controls.Add(this.indAutoLevGainOut8);
			base.Controls.Add(this.indAutoLevGainOut6);
			base.Controls.Add(this.label9);
			base.Controls.Add(this.label11);
			base.Controls.Add(this.label12);
			base.Controls.Add(this.label56);
			base.Controls.Add(this.label59);
			base.Controls.Add(this.label61);
			base.Controls.Add(this.label65);
			base.Controls.Add(this.label66);
			base.Controls.Add(this.label67);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label71);
			base.Controls.Add(this.rindAutoLevRedOut4);
			base.Controls.Add(this.rindAutoLevRedOut3);
			base.Controls.Add(this.rindAutoLevRedOut2);
			base.Controls.Add(this.rindAutoLevRedOut1);
			base.Controls.Add(this.rindAutoLevRedIn2);
			base.Controls.Add(this.rindAutoLevRedIn1);
			base.Controls.Add(this.indAutoLevGainOut3);
			base.Controls.Add(this.indAutoLevGainIn1);
			base.Controls.Add(this.label73);
			base.Controls.Add(this.indAutoLevGainOut1);
			base.Controls.Add(this.indAutoLevGainOut4);
			base.Controls.Add(this.indAutoLevGainOut2);
			base.Controls.Add(this.indAutoLevGainIn2);
			base.Controls.Add(this.lblInCh8);
			base.Controls.Add(this.lblInCh7);
			base.Controls.Add(this.lblInCh6);
			base.Controls.Add(this.lblInCh5);
			base.Controls.Add(this.lblInCh4);
			base.Controls.Add(this.lblInCh3);
			base.Controls.Add(this.lblOutCh8);
			base.Controls.Add(this.lblOutCh7);
			base.Controls.Add(this.lblOutCh6);
			base.Controls.Add(this.lblOutCh5);
			base.Controls.Add(this.lblOutCh4);
			base.Controls.Add(this.lblOutCh3);
			base.Controls.Add(this.lblOutCh2);
			base.Controls.Add(this.lblOutCh1);
			base.Controls.Add(this.lblInCh2);
			base.Controls.Add(this.lblInCh1);
			base.Controls.Add(this.lblDspOut);
			base.Controls.Add(this.lblDspIn);
			base.Name = "PEMultiAmpAutoLevMeterControl";
			base.Size = new System.Drawing.Size(570, 931);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Registers this panel as a meter consumer by incrementing the force-meter count on every
		/// leveler function of each fitted DSP card, then starts the refresh timer. _loggedIN keeps
		/// the counters from being incremented twice when login is called again. logout must mirror
		/// these increments exactly.
		/// </summary>
		public void login()
		{
			// With no device, no counter changes, but execution still falls through to the timer
			// start below.
			if (this._device != null)
			{
				if (!this._loggedIN)
				{
					this._loggedIN = true;
					// ampChannels bounds this loop. Inputs(m) is cast to NERackmountInput, so it
					// has to return that type for every index below ampChannels, or the cast
					// throws.
					for (int m = 0; m < this._device.ampChannels; m++)
					{
						((CalmeVan.Dalvitra_Devices.NERackmount.NERackmountInput)this._device.Inputs(m)).forceMetersRequest++;
					}
					// autoLevSupported does not depend on the loop index, so a card raises either
					// all or none of its Channels counters. For example, a fitted card with
					// Channels 8 and leveler support raises eight counters by one each.
					if (this._device.dsp1Installed)
					{
						for (int i = 0; i < this._device.getDSP(0).Channels; i++)
						{
							if (this._device.getDSP(0).autoLevSupported)
							{
								this._device.getDSP(0).getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).forceRequestMeters++;
							}
						}
					}
					// The second card is handled the same way through getDSP(1). Each card's
					// counters follow only its own installed flag.
					if (this._device.dsp2Installed)
					{
						for (int j = 0; j < this._device.getDSP(1).Channels; j++)
						{
							if (this._device.getDSP(1).autoLevSupported)
							{
								this._device.getDSP(1).getFunction(j, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).forceRequestMeters++;
							}
						}
					}
				}
			}
			// Starts a thread-pool timer that first fires at once and then every 33 ms, about
			// thirty updates a second. It is created even when there is no device or the control
			// is already logged in. A second login disposes the earlier timer before replacing
			// the field.
			this._meterUpdateTimer?.Dispose();
			this._meterUpdateTimer = new System.Threading.Timer(new TimerCallback(this.updateMeters), null, 0, 33);
		}

		/// <summary>
		/// Undoes login by decrementing the same force-meter counters and disposing the refresh
		/// timer. It is called from Dispose and whenever Device is reassigned, so it must tolerate
		/// being called when the control never logged in. The _loggedIN check is what guards the
		/// counters in that case.
		/// </summary>
		public void logout()
		{
			// With no device, only the timer disposal at the end takes effect.
			if (this._device != null)
			{
				if (this._loggedIN)
				{
					// The flag is cleared before the loops. A second logout, such as the one
					// Dispose runs after an explicit logout, then leaves the counters alone.
					this._loggedIN = false;
					// Decrements the force-meter request on each amplifier input, matching the
					// increment in login.
					for (int i = 0; i < this._device.ampChannels; i++)
					{
						((CalmeVan.Dalvitra_Devices.NERackmount.NERackmountInput)this._device.Inputs(i)).forceMetersRequest--;
					}
					// Card presence is re-read here rather than remembered from login. If a card
					// was fitted or removed in between, the decrements will not match the
					// increments.
					if (this._device.dsp1Installed)
					{
						// Channels and autoLevSupported are read again here as well. They must
						// equal their values at login for every counter to return to its starting
						// level.
						for (int j = 0; j < this._device.getDSP(0).Channels; j++)
						{
							if (this._device.getDSP(0).autoLevSupported)
							{
								this._device.getDSP(0).getFunction(j, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).forceRequestMeters--;
							}
						}
					}
					if (this._device.dsp2Installed)
					{
						for (int k = 0; k < this._device.getDSP(1).Channels; k++)
						{
							if (this._device.getDSP(1).autoLevSupported)
							{
								this._device.getDSP(1).getFunction(k, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).forceRequestMeters--;
							}
						}
					}
				}
			}
			// Copying to a local means the null check and Dispose both act on the same reference.
			System.Threading.Timer meterUpdateTimer = this._meterUpdateTimer;
			// The timer field keeps its reference after disposal. A tick that was already queued
			// can still run once after logout.
			meterUpdateTimer?.Dispose();
		}

		/// <summary>
		/// Fires from device threads. It is re-posted to the UI thread with BeginInvoke, and it
		/// does nothing before the handle exists or after disposal. BeginInvoke is asynchronous, so
		/// the layout is applied some time after the event fires.
		/// </summary>
		private void _device_onInstalledOptionsChange()
		{
			// Before the handle exists, BeginInvoke cannot post, so the call is dropped.
			// OnHandleCreated replays it later. After disposal, calls are ignored.
			if (base.IsHandleCreated && !base.IsDisposed)
			{
				if (this._device != null)
				{
					// The posted call reruns the whole method on the UI thread, including the
					// handle and disposal checks, because the control can be disposed between
					// posting and running.
					if (base.InvokeRequired)
					{
						base.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this._device_onInstalledOptionsChange));
						return;
					}
					// Inputs 3 and 4 are only ever hidden here, never shown again. A device that
					// goes from 2 inputs to more will keep those labels hidden.
					if (this._device.numberInputChannels() == 2)
					{
						this.lblInCh3.Visible = false;
						this.lblInCh4.Visible = false;
					}
					// With the first card fitted, channels 5-8 sit in their own columns to the
					// right of 1-4. Without it, they move into the columns of 1-4, so a second
					// card on its own fills the left-hand positions. The X positions must match
					// those set in InitializeComponent.
					if (this._device.dsp1Installed)
					{
						// Puts channels 5-8 back in their own columns, undoing an earlier move to
						// the left after the first card reappears.
						this.lblInCh5.Location = new System.Drawing.Point(188, this.lblInCh1.Location.Y);
						this.lblInCh6.Location = new System.Drawing.Point(212, this.lblInCh1.Location.Y);
						this.lblInCh7.Location = new System.Drawing.Point(239, this.lblInCh1.Location.Y);
						this.lblInCh8.Location = new System.Drawing.Point(263, this.lblInCh1.Location.Y);
						this.rindAutoLevRedIn5.Location = new System.Drawing.Point(188, this.rindAutoLevRedIn5.Location.Y);
						// Channels 6-8 take their Y from channel 5, so channel 5 alone sets the
						// row height for that group.
						this.rindAutoLevRedIn6.Location = new System.Drawing.Point(212, this.rindAutoLevRedIn5.Location.Y);
						this.rindAutoLevRedIn7.Location = new System.Drawing.Point(239, this.rindAutoLevRedIn5.Location.Y);
						this.rindAutoLevRedIn8.Location = new System.Drawing.Point(263, this.rindAutoLevRedIn5.Location.Y);
						this.indAutoLevGainIn5.Location = new System.Drawing.Point(188, this.indAutoLevGainIn5.Location.Y);
						this.indAutoLevGainIn6.Location = new System.Drawing.Point(212, this.indAutoLevGainIn5.Location.Y);
						this.indAutoLevGainIn7.Location = new System.Drawing.Point(239, this.indAutoLevGainIn5.Location.Y);
						this.indAutoLevGainIn8.Location = new System.Drawing.Point(263, this.indAutoLevGainIn5.Location.Y);
						this.rindAutoLevRedOut5.Location = new System.Drawing.Point(440, this.rindAutoLevRedOut5.Location.Y);
						this.rindAutoLevRedOut6.Location = new System.Drawing.Point(464, this.rindAutoLevRedOut5.Location.Y);
						this.rindAutoLevRedOut7.Location = new System.Drawing.Point(488, this.rindAutoLevRedOut5.Location.Y);
						this.rindAutoLevRedOut8.Location = new System.Drawing.Point(512, this.rindAutoLevRedOut5.Location.Y);
						this.indAutoLevGainOut5.Location = new System.Drawing.Point(440, this.indAutoLevGainOut5.Location.Y);
						this.indAutoLevGainOut6.Location = new System.Drawing.Point(464, this.indAutoLevGainOut5.Location.Y);
						this.indAutoLevGainOut7.Location = new System.Drawing.Point(488, this.indAutoLevGainOut5.Location.Y);
						this.indAutoLevGainOut8.Location = new System.Drawing.Point(512, this.indAutoLevGainOut5.Location.Y);
						this.lblOutCh5.Location = new System.Drawing.Point(440, this.lblOutCh5.Location.Y);
						this.lblOutCh6.Location = new System.Drawing.Point(464, this.lblOutCh5.Location.Y);
						this.lblOutCh7.Location = new System.Drawing.Point(488, this.lblOutCh5.Location.Y);
						this.lblOutCh8.Location = new System.Drawing.Point(512, this.lblOutCh5.Location.Y);
					}
					else
					{
						// Example: with no first card, input 5 moves from X 188 to 86, taking
						// input 1's column, and output 5 moves from X 440 to 341. Headings take
						// their Y from lblInCh1 or lblOutCh5, so they stay in the same row.
						this.lblInCh5.Location = new System.Drawing.Point(86, this.lblInCh1.Location.Y);
						this.lblInCh6.Location = new System.Drawing.Point(110, this.lblInCh1.Location.Y);
						this.lblInCh7.Location = new System.Drawing.Point(137, this.lblInCh1.Location.Y);
						this.lblInCh8.Location = new System.Drawing.Point(161, this.lblInCh1.Location.Y);
						this.rindAutoLevRedIn5.Location = new System.Drawing.Point(86, this.rindAutoLevRedIn5.Location.Y);
						this.rindAutoLevRedIn6.Location = new System.Drawing.Point(110, this.rindAutoLevRedIn5.Location.Y);
						this.rindAutoLevRedIn7.Location = new System.Drawing.Point(137, this.rindAutoLevRedIn5.Location.Y);
						this.rindAutoLevRedIn8.Location = new System.Drawing.Point(161, this.rindAutoLevRedIn5.Location.Y);
						this.indAutoLevGainIn5.Location = new System.Drawing.Point(86, this.indAutoLevGainIn5.Location.Y);
						this.indAutoLevGainIn6.Location = new System.Drawing.Point(110, this.indAutoLevGainIn5.Location.Y);
						this.indAutoLevGainIn7.Location = new System.Drawing.Point(137, this.indAutoLevGainIn5.Location.Y);
						this.indAutoLevGainIn8.Location = new System.Drawing.Point(161, this.indAutoLevGainIn5.Location.Y);
						this.rindAutoLevRedOut5.Location = new System.Drawing.Point(341, this.rindAutoLevRedOut5.Location.Y);
						this.rindAutoLevRedOut6.Location = new System.Drawing.Point(365, this.rindAutoLevRedOut5.Location.Y);
						this.rindAutoLevRedOut7.Location = new System.Drawing.Point(389, this.rindAutoLevRedOut5.Location.Y);
						this.rindAutoLevRedOut8.Location = new System.Drawing.Point(413, this.rindAutoLevRedOut5.Location.Y);
						this.indAutoLevGainOut5.Location = new System.Drawing.Point(341, this.indAutoLevGainOut5.Location.Y);
						this.indAutoLevGainOut6.Location = new System.Drawing.Point(365, this.indAutoLevGainOut5.Location.Y);
						this.indAutoLevGainOut7.Location = new System.Drawing.Point(389, this.indAutoLevGainOut5.Location.Y);
						this.indAutoLevGainOut8.Location = new System.Drawing.Point(413, this.indAutoLevGainOut5.Location.Y);
						this.lblOutCh5.Location = new System.Drawing.Point(341, this.lblOutCh5.Location.Y);
						this.lblOutCh6.Location = new System.Drawing.Point(365, this.lblOutCh5.Location.Y);
						this.lblOutCh7.Location = new System.Drawing.Point(389, this.lblOutCh5.Location.Y);
						this.lblOutCh8.Location = new System.Drawing.Point(413, this.lblOutCh5.Location.Y);
					}
					// Labels 5-8 follow only the second card. Labels 1-4 are never hidden by card
					// presence.
					if (this._device.dsp2Installed)
					{
						// Headings 5-8 become visible again whenever the second card is present,
						// even after an earlier pass hid them.
						this.lblInCh5.Visible = true;
						this.lblInCh6.Visible = true;
						this.lblInCh7.Visible = true;
						this.lblInCh8.Visible = true;
						this.lblOutCh5.Visible = true;
						this.lblOutCh6.Visible = true;
						this.lblOutCh7.Visible = true;
						this.lblOutCh8.Visible = true;
					}
					else
					{
						// Without the second card, all eight headings for channels 5-8 are hidden.
						// Their meters are hidden separately in _dsp_blockChange.
						this.lblInCh5.Visible = false;
						this.lblInCh6.Visible = false;
						this.lblInCh7.Visible = false;
						this.lblInCh8.Visible = false;
						this.lblOutCh5.Visible = false;
						this.lblOutCh6.Visible = false;
						this.lblOutCh7.Visible = false;
						this.lblOutCh8.Visible = false;
					}
					// Visibility and colour of the meters depend on the same card state, so they
					// are refreshed after every layout change.
					this._dsp_blockChange();
				}
			}
		}

		/// <summary>
		/// A block value of -1 means no leveler block is assigned to that function. The meter is
		/// greyed in that case and black otherwise. Meters of an absent card are hidden. This
		/// handler also marshals itself onto the UI thread.
		/// </summary>
		private void _dsp_blockChange()
		{
			// Same guard and marshalling as the options handler. A block change on either DSP
			// recolours all sixteen meter pairs, not just those of the DSP that raised it.
			if (base.IsHandleCreated && !base.IsDisposed)
			{
				if (this._device != null)
				{
					if (base.InvokeRequired)
					{
						base.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(this._dsp_blockChange));
						return;
					}
					// Example: if getFunction(5) on the first DSP reports block 12, output 2 turns
					// black; if it reports -1, output 2 turns grey.
					if (this._device.dsp1Installed)
					{
						this.indAutoLevGainIn1.Visible = true;
						this.rindAutoLevRedIn1.Visible = true;
						// Each function is looked up anew on every call, so a block reassigned on
						// the device shows up at the next block-change event.
						if (this._device.getDSP(0).getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn1.BackColor = Color.Black;
							this.rindAutoLevRedIn1.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn1.BackColor = Color.Gray;
							this.rindAutoLevRedIn1.BackColor = Color.Gray;
						}
						this.indAutoLevGainIn2.Visible = true;
						this.rindAutoLevRedIn2.Visible = true;
						if (this._device.getDSP(0).getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn2.BackColor = Color.Black;
							this.rindAutoLevRedIn2.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn2.BackColor = Color.Gray;
							this.rindAutoLevRedIn2.BackColor = Color.Gray;
						}
						// Input meters 3 and 4 depend on the input channel count, while outputs
						// 1-4 always show when the first card is fitted.
						this.indAutoLevGainIn3.Visible = (this._device.numberInputChannels() > 2);
						this.rindAutoLevRedIn3.Visible = (this._device.numberInputChannels() > 2);
						if (this._device.getDSP(0).getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn3.BackColor = Color.Black;
							this.rindAutoLevRedIn3.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn3.BackColor = Color.Gray;
							this.rindAutoLevRedIn3.BackColor = Color.Gray;
						}
						// Example: numberInputChannels of 3 shows input meter 3 and hides input
						// meter 4. Colours are still set for hidden meters, so they are correct if
						// the meters are shown later.
						this.indAutoLevGainIn4.Visible = (this._device.numberInputChannels() > 3);
						this.rindAutoLevRedIn4.Visible = (this._device.numberInputChannels() > 3);
						if (this._device.getDSP(0).getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn4.BackColor = Color.Black;
							this.rindAutoLevRedIn4.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn4.BackColor = Color.Gray;
							this.rindAutoLevRedIn4.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut1.Visible = true;
						this.rindAutoLevRedOut1.Visible = true;
						if (this._device.getDSP(0).getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut1.BackColor = Color.Black;
							this.rindAutoLevRedOut1.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut1.BackColor = Color.Gray;
							this.rindAutoLevRedOut1.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut2.Visible = true;
						this.rindAutoLevRedOut2.Visible = true;
						if (this._device.getDSP(0).getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut2.BackColor = Color.Black;
							this.rindAutoLevRedOut2.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut2.BackColor = Color.Gray;
							this.rindAutoLevRedOut2.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut3.Visible = true;
						this.rindAutoLevRedOut3.Visible = true;
						if (this._device.getDSP(0).getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut3.BackColor = Color.Black;
							this.rindAutoLevRedOut3.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut3.BackColor = Color.Gray;
							this.rindAutoLevRedOut3.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut4.Visible = true;
						this.rindAutoLevRedOut4.Visible = true;
						if (this._device.getDSP(0).getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut4.BackColor = Color.Black;
							this.rindAutoLevRedOut4.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut4.BackColor = Color.Gray;
							this.rindAutoLevRedOut4.BackColor = Color.Gray;
						}
					}
					else
					{
						// Hiding does not reset the meters' colours or values. updateMeters stops
						// writing them while the card is absent, so they keep their last readings.
						this.indAutoLevGainIn1.Visible = false;
						this.rindAutoLevRedIn1.Visible = false;
						this.indAutoLevGainIn2.Visible = false;
						this.rindAutoLevRedIn2.Visible = false;
						this.indAutoLevGainIn3.Visible = false;
						this.rindAutoLevRedIn3.Visible = false;
						this.indAutoLevGainIn4.Visible = false;
						this.rindAutoLevRedIn4.Visible = false;
						this.indAutoLevGainOut1.Visible = false;
						this.rindAutoLevRedOut1.Visible = false;
						this.indAutoLevGainOut2.Visible = false;
						this.rindAutoLevRedOut2.Visible = false;
						this.indAutoLevGainOut3.Visible = false;
						this.rindAutoLevRedOut3.Visible = false;
						this.indAutoLevGainOut4.Visible = false;
						this.rindAutoLevRedOut4.Visible = false;
					}
					// Function indexes 0-7 of the second DSP feed meter pairs 5-8 in the same
					// order as the first card.
					if (this._device.dsp2Installed)
					{
						this.indAutoLevGainIn5.Visible = true;
						this.rindAutoLevRedIn5.Visible = true;
						if (this._device.getDSP(1).getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn5.BackColor = Color.Black;
							this.rindAutoLevRedIn5.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn5.BackColor = Color.Gray;
							this.rindAutoLevRedIn5.BackColor = Color.Gray;
						}
						this.indAutoLevGainIn6.Visible = true;
						this.rindAutoLevRedIn6.Visible = true;
						if (this._device.getDSP(1).getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn6.BackColor = Color.Black;
							this.rindAutoLevRedIn6.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn6.BackColor = Color.Gray;
							this.rindAutoLevRedIn6.BackColor = Color.Gray;
						}
						this.indAutoLevGainIn7.Visible = true;
						this.rindAutoLevRedIn7.Visible = true;
						if (this._device.getDSP(1).getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn7.BackColor = Color.Black;
							this.rindAutoLevRedIn7.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn7.BackColor = Color.Gray;
							this.rindAutoLevRedIn7.BackColor = Color.Gray;
						}
						this.indAutoLevGainIn8.Visible = true;
						this.rindAutoLevRedIn8.Visible = true;
						if (this._device.getDSP(1).getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainIn8.BackColor = Color.Black;
							this.rindAutoLevRedIn8.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainIn8.BackColor = Color.Gray;
							this.rindAutoLevRedIn8.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut5.Visible = true;
						this.rindAutoLevRedOut5.Visible = true;
						if (this._device.getDSP(1).getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut5.BackColor = Color.Black;
							this.rindAutoLevRedOut5.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut5.BackColor = Color.Gray;
							this.rindAutoLevRedOut5.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut6.Visible = true;
						this.rindAutoLevRedOut6.Visible = true;
						if (this._device.getDSP(1).getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut6.BackColor = Color.Black;
							this.rindAutoLevRedOut6.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut6.BackColor = Color.Gray;
							this.rindAutoLevRedOut6.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut7.Visible = true;
						this.rindAutoLevRedOut7.Visible = true;
						if (this._device.getDSP(1).getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut7.BackColor = Color.Black;
							this.rindAutoLevRedOut7.BackColor = Color.Black;
						}
						else
						{
							this.indAutoLevGainOut7.BackColor = Color.Gray;
							this.rindAutoLevRedOut7.BackColor = Color.Gray;
						}
						this.indAutoLevGainOut8.Visible = true;
						this.rindAutoLevRedOut8.Visible = true;
						if (this._device.getDSP(1).getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER).block != -1)
						{
							this.indAutoLevGainOut8.BackColor = Color.Black;
							this.rindAutoLevRedOut8.BackColor = Color.Black;
							// This early return ends the handler once the last channel is
							// coloured, so the hide block below runs only when the second card is
							// absent.
							return;
						}
						this.indAutoLevGainOut8.BackColor = Color.Gray;
						this.rindAutoLevRedOut8.BackColor = Color.Gray;
						return;
					}
					// Reached only when the second card is absent. Its eight meter pairs are
					// hidden the same way as the first card's.
					this.indAutoLevGainIn5.Visible = false;
					this.rindAutoLevRedIn5.Visible = false;
					this.indAutoLevGainIn6.Visible = false;
					this.rindAutoLevRedIn6.Visible = false;
					this.indAutoLevGainIn7.Visible = false;
					this.rindAutoLevRedIn7.Visible = false;
					this.indAutoLevGainIn8.Visible = false;
					this.rindAutoLevRedIn8.Visible = false;
					this.indAutoLevGainOut5.Visible = false;
					this.rindAutoLevRedOut5.Visible = false;
					this.indAutoLevGainOut6.Visible = false;
					this.rindAutoLevRedOut6.Visible = false;
					this.indAutoLevGainOut7.Visible = false;
					this.rindAutoLevRedOut7.Visible = false;
					this.indAutoLevGainOut8.Visible = false;
					this.rindAutoLevRedOut8.Visible = false;
				}
			}
		}

		/// <summary>
		/// Timer callback. The first call runs on a thread-pool thread and re-posts itself to the
		/// UI thread, where the same checks run again before any meter is written.
		/// </summary>
		private void updateMeters(object state)
		{
			// Ticks are dropped before the handle exists or after disposal. This also covers a
			// tick already queued when logout ran.
			if (!base.IsHandleCreated || base.IsDisposed)
			{
				return;
			}
			if (base.InvokeRequired)
			{
				try
				{
					// The posted delegate wraps this same method. On the UI thread InvokeRequired
					// is false, so it does not post again and goes on to write the meters.
					base.BeginInvoke(new TimerCallback(this.updateMeters), state);
				}
				catch (System.InvalidOperationException)
				{
					// The handle was destroyed after the check above.
				}
				return;
			}
			// With no device, the tick does nothing. The timer keeps firing until logout or
			// Dispose disposes it.
			if (this._device != null)
			{
				if (!this.meterInProgress)
				{
					// The timer callback is re-posted to the UI thread, where the meters are
					// written one pass after another. This flag makes a pass entered again while
					// one is running return without doing anything instead of writing the meters
					// twice. The flag is a plain bool, not a lock, which suffices because every
					// tick runs on the UI thread.
					this.meterInProgress = true;
					try
					{
						// An absent card's meters keep their last values, and _dsp_blockChange has
						// already hidden them.
						if (this._device.dsp1Installed)
						{
							// Function indexes 0-3 are the DSP inputs and 4-7 are the DSP outputs.
							// The first DSP feeds channels 1-4 and the second DSP feeds channels
							// 5-8. The same mapping is used by the block-change handler and the
							// login counters.
							DalvitraDSP dSP = this._device.getDSP(0);
							// Each leveler function reports one signed gain. A negative value
							// drives the red reduction meter and zeroes the green gain meter. Zero
							// or a positive value does the reverse. Example: -7.6 dB shows 7 on
							// the reduction meter and 0 on the gain meter; +12.9 dB shows 12 on
							// the gain meter. The int cast truncates toward zero.
							float meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							// Exactly 0 dB counts as non-negative and sets both meters to 0.
							// Example: -0.9 dB truncates to 0 on the reduction meter, so small
							// reductions leave both meters at zero.
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedIn1.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainIn1.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn1.Value = 0;
								this.indAutoLevGainIn1.Value = (int)meter_gain_dB;
							}
							// Each further function repeats the same split; only the function
							// index and the target meter pair change.
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedIn2.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainIn2.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn2.Value = 0;
								this.indAutoLevGainIn2.Value = (int)meter_gain_dB;
							}
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedIn3.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainIn3.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn3.Value = 0;
								this.indAutoLevGainIn3.Value = (int)meter_gain_dB;
							}
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedIn4.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainIn4.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn4.Value = 0;
								this.indAutoLevGainIn4.Value = (int)meter_gain_dB;
							}
							// Index 4 begins the output half, so the first DSP's output leveler 1
							// drives the output meters in column 1.
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedOut1.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainOut1.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut1.Value = 0;
								this.indAutoLevGainOut1.Value = (int)meter_gain_dB;
							}
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedOut2.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainOut2.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut2.Value = 0;
								this.indAutoLevGainOut2.Value = (int)meter_gain_dB;
							}
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedOut3.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainOut3.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut3.Value = 0;
								this.indAutoLevGainOut3.Value = (int)meter_gain_dB;
							}
							meter_gain_dB = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB < 0f)
							{
								this.rindAutoLevRedOut4.Value = (int)(-meter_gain_dB);
								this.indAutoLevGainOut4.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut4.Value = 0;
								this.indAutoLevGainOut4.Value = (int)meter_gain_dB;
							}
						}
						if (this._device.dsp2Installed)
						{
							// The same split for the second card writes meters 5-8, wherever the
							// layout handler placed those columns. If getFunction with AUTOLEVELER
							// returns something other than autoLevelerFunc, the cast throws and
							// the remaining meters of this pass are not written.
							DalvitraDSP dSP2 = this._device.getDSP(1);
							float meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedIn5.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainIn5.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn5.Value = 0;
								this.indAutoLevGainIn5.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedIn6.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainIn6.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn6.Value = 0;
								this.indAutoLevGainIn6.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedIn7.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainIn7.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn7.Value = 0;
								this.indAutoLevGainIn7.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedIn8.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainIn8.Value = 0;
							}
							else
							{
								this.rindAutoLevRedIn8.Value = 0;
								this.indAutoLevGainIn8.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedOut5.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainOut5.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut5.Value = 0;
								this.indAutoLevGainOut5.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedOut6.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainOut6.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut6.Value = 0;
								this.indAutoLevGainOut6.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedOut7.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainOut7.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut7.Value = 0;
								this.indAutoLevGainOut7.Value = (int)meter_gain_dB2;
							}
							meter_gain_dB2 = ((CalmeVan.Dalvitra_Devices.DSP_Functions.autoLevelerFunc)dSP2.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER)).Meter_gain_dB;
							if (meter_gain_dB2 < 0f)
							{
								this.rindAutoLevRedOut8.Value = (int)(-meter_gain_dB2);
								this.indAutoLevGainOut8.Value = 0;
							}
							else
							{
								this.rindAutoLevRedOut8.Value = 0;
								this.indAutoLevGainOut8.Value = (int)meter_gain_dB2;
							}
						}
					}
					finally
					{
						// Cleared in finally so that an exception while reading one channel does
						// not leave the flag set and freeze every later tick.
						this.meterInProgress = false;
					}
				}
			}
		}
	}
}
