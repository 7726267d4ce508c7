/*
 * Edits one signal generator DSP function in a fixed dialog: the mode (pink noise, white noise or
 * sine wave), the sine frequency, the output level, bypass and sub-preset selection. The SigGen
 * property binds the form to a sigGenFunc. It unhooks any previous one, subscribes to the new
 * one's change events and pushes its current state into the controls; Access in the same way ties
 * which controls are enabled to a deviceAccess. Edits in the controls are written straight to the
 * sigGenFunc, and its change events come back through small handlers that bring each update onto
 * the UI thread and call the matching GUI method. The _localUpdate flag is set around writes made
 * by this form so those handlers refresh at once instead of posting with BeginInvoke. A
 * right-click menu offers bypass, sub-preset selection, and copy and paste through the shared
 * software clipboard.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using ImageLibrary;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Closing the form saves its position into the bound function, and pressing Escape in any
	/// top-level control closes it.
	/// </summary>
	public class frmSignalGen : Form
	{
		//<< local vars:
		private bool _localUpdate;
		/// <summary>
		/// Access rights that decide which editing controls are enabled; held so the AccessChange
		/// handler can be removed when it is replaced or on Dispose.
		/// </summary>
		private deviceAccess _access;
		/// <summary>
		/// Fixed en-US number format, so the gain text always uses '.' as the decimal separator,
		/// both when shown and when parsed back, whatever the user's culture.
		/// </summary>
		private readonly NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

		//>> local vars.
		//<< controls:
		private DisplayControls.ledselectBtn ledselectBtn1;
		private RadioButton rbWhiteNoise;
		private RadioButton rbPinkNoise;
		private RadioButton rbSinWave;
		private DisplayControls.AVFader avFader1;
		private TextBox textFreq;
		private TextBox txtGain;
		private DisplayControls.DalvitraLogo dalvitraLogo1;
		/// <summary>
		/// Holds the sine frequency negated (Minimum -12000, Maximum -20, so 20 to 12000 Hz);
		/// because a vertical bar's minimum is at the top, moving up raises the frequency.
		/// </summary>
		private VScrollBar vScrollBar2;
		private CheckBox chkSubPreset;
		/// <summary>
		/// Function being edited; null until SigGen is set, and most handlers check for that before
		/// touching it.
		/// </summary>
		private sigGenFunc _sigGen;
		private readonly ToolTip toolTip1;
		private Label lblGate;
		private Label label1;
		private readonly System.ComponentModel.Container components;
		//>> controls:

		public frmSignalGen()
		{
			InitializeComponent();
			init();

			// Created after InitializeComponent so that the tooltip below is owned by it and
			// released in Dispose.
			components = new System.ComponentModel.Container();

			// Create the ToolTip class, and set its default parameters:
			toolTip1 = new ToolTip(components);

			// Help Provider and Help File:
			HelpProvider hp = new HelpProvider();
			hp.HelpNamespace = "PSSNEHelp.chm"; //BE SURE TO DEPLOY THIS FILE!
			hp.SetHelpKeyword(this, "DSP Func: Signal Generator");
			hp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			hp.SetShowHelp(this, true);
			// Help settings go on each top-level control as well as on the form, so F1 opens the
			// same keyword wherever focus is.
			for (int i = 0; i < this.Controls.Count; i++)
			{
				hp.SetHelpKeyword(this.Controls[i], "DSP Func: Signal Generator");
				hp.SetHelpNavigator(this.Controls[i], System.Windows.Forms.HelpNavigator.KeywordIndex);
				hp.SetShowHelp(this.Controls[i], true);
			}

			toolTip1.SetToolTip(this.rbPinkNoise, "Signal Generator Mode (Pink Noise, White Noise or Sine Wave");
			toolTip1.SetToolTip(this.rbSinWave, "Signal Generator Mode (Pink Noise, White Noise or Sine Wave");
			toolTip1.SetToolTip(this.rbWhiteNoise, "Signal Generator Mode (Pink Noise, White Noise or Sine Wave");
			toolTip1.SetToolTip(this.txtGain, "Signal Generator Level");
			toolTip1.SetToolTip(this.avFader1, "Signal Generator Level");
			toolTip1.SetToolTip(this.vScrollBar2, "Signal Generator Frequency (Sine Wave Only)");
			toolTip1.SetToolTip(this.textFreq, "Signal Generator Frequency (Sine Wave Only)");

			// Escape is hooked on every top-level control because a key pressed in a child control
			// does not reach the form's own KeyDown.
			foreach (object o in Controls)
			{
				((Control) o).KeyDown += _KeyDown;
            }

            Icon = ImageLibrary.Images.getDalvitraIcon();
		}

		private void _KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		

		private void init()
		{
			this.BackgroundImage = ImageLibrary.Images.getGrayBackground();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Setting both properties to null detaches this form's handlers from the device
			// objects, so their later events no longer call into a disposed form.
			Access = null;
			SigGen = null;
			base.Dispose (disposing);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The menu appears only on a right-click with access rights, a bound function and a
			// software clipboard all present.
			if (e.Button == MouseButtons.Right && _access != null && _sigGen != null && clipboard.SoftwareClipboard != null)
			{
				if (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_sigGen.ChannelType))
				{
						ContextMenuStrip CMS = new ContextMenuStrip();
						ToolStripMenuItem ToolStripItem3, ToolStripItem2;
						if (_sigGen.SupportsBypass)
						{
							ToolStripMenuItem TSI = new ToolStripMenuItem("Bypass", null, onBypassClick);
							TSI.Checked = _sigGen.Bypass;
							CMS.Items.Add(TSI);
						}
						if (_sigGen.SubPresetSupported)
						{
							ToolStripMenuItem TSI = new ToolStripMenuItem("Selected for sub-preset", null, onSubPreAddClick);
							TSI.Checked = _sigGen.SubPresetSelected;
							ToolStripSeparator TSS = new ToolStripSeparator();
							CMS.Items.Add(TSI);
							CMS.Items.Add(TSS);
						}
						ToolStripItem3 = new ToolStripMenuItem("Copy Function", null, onCopyClick);
						ToolStripItem2 = new ToolStripMenuItem("Paste Function", null, onPasteClick);
						CMS.Items.Add(ToolStripItem3);
						// Paste is offered only when the clipboard holds a DSP function whose type
						// string equals this function's type, so a different function's settings
						// can't be loaded here.
						if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
						{
							if (clipboard.SoftwareClipboard.ClipboardString2 == this._sigGen.type.ToString())
							{
								CMS.Items.Add(ToolStripItem2);
							}
						}
						CMS.Show(PointToScreen(new Point(e.X, e.Y)));
                }
			}
		}
		private void onBypassClick(object sender, EventArgs e)
		{
			// Bypass is toggled through the button rather than the function, so
			// ledselectBtn1_CheckedChanged applies it, including the confirmation asked for
			// fixed-level generators.
			ledselectBtn1.Checked = !ledselectBtn1.Checked;
		}
		private void onSubPreAddClick(object sender, EventArgs e)
		{
            if (_sigGen != null)
            {
				_sigGen.SubPresetSelected = !_sigGen.SubPresetSelected;
            }
		}
		private void onCopyClick(object sender, EventArgs e)
		{
            if (_sigGen != null && clipboard.SoftwareClipboard != null)
            {
                // The clipboard stays locked while the function is serialized and both type
                // strings are set, so a paste can't read a half-written entry.
                clipboard.SoftwareClipboard.acquireLock();
                _sigGen.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
                clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
                clipboard.SoftwareClipboard.ClipboardString2 = _sigGen.type.ToString();
                clipboard.SoftwareClipboard.releaseLock();
            }
        }
		private void onPasteClick(object sender, EventArgs e)
		{
            if (_sigGen != null && clipboard.SoftwareClipboard != null)
            {
                clipboard.SoftwareClipboard.acquireLock();
                try
                {
                    _sigGen.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
                }
                finally
                {
                    clipboard.SoftwareClipboard.releaseLock();
                }
            }
        }

		#region Component Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSignalGen));
			this.rbWhiteNoise = new System.Windows.Forms.RadioButton();
			this.rbPinkNoise = new System.Windows.Forms.RadioButton();
			this.rbSinWave = new System.Windows.Forms.RadioButton();
			this.textFreq = new System.Windows.Forms.TextBox();
			this.txtGain = new System.Windows.Forms.TextBox();
			this.vScrollBar2 = new System.Windows.Forms.VScrollBar();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.lblGate = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ledselectBtn1 = new PrineLix.DisplayControls.ledselectBtn();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.avFader1 = new PrineLix.DisplayControls.AVFader();
			this.SuspendLayout();
			// 
			// rbWhiteNoise
			// 
			this.rbWhiteNoise.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rbWhiteNoise, "rbWhiteNoise");
			this.rbWhiteNoise.ForeColor = System.Drawing.Color.MidnightBlue;
			this.rbWhiteNoise.Name = "rbWhiteNoise";
			this.rbWhiteNoise.UseVisualStyleBackColor = false;
			this.rbWhiteNoise.CheckedChanged += new System.EventHandler(this.rbWhiteNoise_CheckedChanged);
			// 
			// rbPinkNoise
			// 
			this.rbPinkNoise.BackColor = System.Drawing.Color.Transparent;
			this.rbPinkNoise.Checked = true;
            resources.ApplyResources(this.rbPinkNoise, "rbPinkNoise");
			this.rbPinkNoise.ForeColor = System.Drawing.Color.MidnightBlue;
			this.rbPinkNoise.Name = "rbPinkNoise";
			this.rbPinkNoise.TabStop = true;
			this.rbPinkNoise.UseVisualStyleBackColor = false;
			this.rbPinkNoise.CheckedChanged += new System.EventHandler(this.rbWhiteNoise_CheckedChanged);
			// 
			// rbSinWave
			// 
			this.rbSinWave.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rbSinWave, "rbSinWave");
			this.rbSinWave.ForeColor = System.Drawing.Color.MidnightBlue;
			this.rbSinWave.Name = "rbSinWave";
			this.rbSinWave.UseVisualStyleBackColor = false;
			this.rbSinWave.CheckedChanged += new System.EventHandler(this.rbWhiteNoise_CheckedChanged);
			// 
			// textFreq
			// 
			resources.ApplyResources(this.textFreq, "textFreq");
			this.textFreq.Name = "textFreq";
			this.textFreq.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textFreq_KeyDown);
			this.textFreq.Leave += new System.EventHandler(this.textFreq_Leave);
			// 
			// txtGain
			// 
            resources.ApplyResources(this.txtGain, "txtGain");
			this.txtGain.Name = "txtGain";
			this.txtGain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGain_KeyDown);
			this.txtGain.Leave += new System.EventHandler(this.txtGain_Leave);
			// 
			// vScrollBar2
			// 
            resources.ApplyResources(this.vScrollBar2, "vScrollBar2");
			this.vScrollBar2.LargeChange = 1;
			this.vScrollBar2.Maximum = -20;
			this.vScrollBar2.Minimum = -12000;
			this.vScrollBar2.Name = "vScrollBar2";
			this.vScrollBar2.Value = -1000;
			this.vScrollBar2.ValueChanged += new System.EventHandler(this.vScrollBar2_ValueChanged);
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkSubPreset, "chkSubPreset");
			this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// lblGate
			// 
            this.lblGate.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblGate, "lblGate");
			this.lblGate.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblGate.Name = "lblGate";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label1.Name = "label1";
			// 
			// ledselectBtn1
			// 
            resources.ApplyResources(this.ledselectBtn1, "ledselectBtn1");
            this.ledselectBtn1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ledselectBtn1.checkedColor = System.Drawing.Color.Green;
            this.ledselectBtn1.IsBypassButton = true;
            this.ledselectBtn1.Name = "ledselectBtn1";
            this.ledselectBtn1.uncheckedColor = System.Drawing.Color.White;
            this.ledselectBtn1.UseVisualStyleBackColor = false;
            this.ledselectBtn1.CheckedChanged += new System.EventHandler(this.ledselectBtn1_CheckedChanged);
			// 
			// DSPLogo1
			// 
			resources.ApplyResources(this.dalvitraLogo1, "DSPLogo1");
			this.dalvitraLogo1.Name = "DSPLogo1";
			this.dalvitraLogo1.TabStop = false;
			// 
			// avFader1
			// 
			this.avFader1.BackColor = System.Drawing.Color.DarkGray;
			this.avFader1.faderLeftOffset = 0;
			this.avFader1.GrayOnDisable = false;
			this.avFader1.LargeTickMarks = new int[] {
												   141,
												   101,
												   1};
            resources.ApplyResources(this.avFader1, "avFader1");
			this.avFader1.Maximum = 141;
			this.avFader1.Name = "avFader1";
			this.avFader1.offsetColor = System.Drawing.Color.Green;
			this.avFader1.offsetEnabled = true;
			this.avFader1.Selected = false;
			this.avFader1.SmallTickMarks = new int[] {
													 11,
													 21,
													 31,
													 41,
													 51,
													 61,
													 71,
													 81,
													 91,
													 111,
													 121,
													 131};
			this.avFader1.TickColor = System.Drawing.Color.Black;
			this.avFader1.Value = 0;
			this.avFader1.ZeroValue = 101;
			this.avFader1.ValueChanged += new System.EventHandler(this.avFader1_ValueChanged);
			// 
			// frmSignalGen
            // 
            resources.ApplyResources(this, "$this");
            // The layout lived only in the lost .resx; the SDK's resgen builds only its strings
            // (the texts) for net48, so the positions are set here.
            this.chkSubPreset.SetBounds(12, 12, 170, 20);
            this.ledselectBtn1.SetBounds(206, 10, 72, 24);
            this.ledselectBtn1.Appearance = System.Windows.Forms.Appearance.Button;
            this.label1.SetBounds(72, 50, 150, 16);
            this.rbPinkNoise.SetBounds(72, 70, 200, 18);
            this.rbWhiteNoise.SetBounds(72, 88, 200, 18);
            this.rbSinWave.SetBounds(72, 106, 200, 18);
            this.lblGate.SetBounds(12, 128, 200, 16);
            this.textFreq.SetBounds(100, 162, 70, 20);
            this.vScrollBar2.SetBounds(172, 162, 16, 20);
            this.avFader1.SetBounds(34, 50, 32, 220);
            this.txtGain.SetBounds(20, 276, 60, 20);
            this.dalvitraLogo1.SetBounds(150, 272, 127, 24);
            this.ClientSize = new System.Drawing.Size(290, 306);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblGate);
			this.Controls.Add(this.ledselectBtn1);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.vScrollBar2);
			this.Controls.Add(this.dalvitraLogo1);
			this.Controls.Add(this.txtGain);
			this.Controls.Add(this.textFreq);
			this.Controls.Add(this.rbPinkNoise);
			this.Controls.Add(this.avFader1);
			this.Controls.Add(this.rbSinWave);
			this.Controls.Add(this.rbWhiteNoise);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;			
			this.Name = "frmSignalGen";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public deviceAccess Access
		{
			get {return this._access;}
			set
			{
				if (this._access != null)
				{
					this._access.AccessChange -= new delegateUIEvent(onAccessChange);																	
				}	
				this._access = value;
				if (this._access != null)
				{
					// Applies the new rights right away on the calling thread, then subscribes so
					// later changes arrive through onAccessChange.
					_onAccessChange(null, null);
					this._access.AccessChange += new delegateUIEvent(onAccessChange);																	
				}	
			}
		}
		private void onAccessChange()
		{
			// Invoke needs a window handle, so changes raised before the handle exists or during
			// disposal are dropped; _onAccessChange runs synchronously on the UI thread.
			if (this.IsHandleCreated == true && IsDisposed == false && Disposing == false)
			{
				Invoke (new EventHandler(_onAccessChange));
			}
		}
		private void _onAccessChange(object sender, EventArgs e)
		{
			if (this._access != null && this._sigGen != null)
			{
				// One rights check, control of this function's channel type, enables or disables
				// every editing control together.
				bool b = _access.Chan_Control(_sigGen.ChannelType);
                vScrollBar2.Enabled = b;
                avFader1.Enabled = b;
                txtGain.Enabled = b;
                rbPinkNoise.Enabled = b;
                rbSinWave.Enabled = b;
                rbWhiteNoise.Enabled = b;
                textFreq.Enabled = b;
                ledselectBtn1.Enabled = b;
            }
		}
        
        
        public sigGenFunc SigGen
		{
			get {return this._sigGen;}
			set
			{
				if (this._sigGen != null)
				{
					// Handlers are removed from the old function before the field is replaced, so
					// a function that was swapped out no longer updates this form.
					this._sigGen.onModeChange -= new delegateUIEvent(onModeChange);						
					this._sigGen.onFrequencyChange -= new delegateUIEvent(onFrequencyChange);						
					this._sigGen.onBypassChange -= new delegateUIEvent(onBypassChange);						
					this._sigGen.onGainChange -= new delegateUIEvent(onGainChange);						
					// A meter type change is routed to onGainChange because onGainChangeGUI
					// chooses the fixed-level captions from the meter type.
					this._sigGen.onMeterTypeChange -= new delegateUIEvent(onGainChange);
					this._sigGen.onSubPresetSelectedChange -= new delegateUIEvent(_sigGen_onSubPresetSelectedChange);		
				}
				this._sigGen = value;
				if (this._sigGen != null)
				{
					if (!_sigGen.ctrlLocation.IsEmpty)
                    {
						// The saved position is reused only if it lies inside the screen's working
						// area; otherwise the form keeps its default start position.
						if(Screen.GetWorkingArea(this).Contains(_sigGen.ctrlLocation))
						{
							StartPosition = FormStartPosition.Manual;
							Location = _sigGen.ctrlLocation;
						}
					}
				    // This goes through the Invoke wrapper, so before the form has a handle
				    // nothing is enabled or disabled here; setting Access after SigGen applies the
				    // rights directly.
				    onAccessChange();
					this._sigGen.onModeChange += new delegateUIEvent(onModeChange);						
					this._sigGen.onFrequencyChange += new delegateUIEvent(onFrequencyChange);						
					this._sigGen.onBypassChange += new delegateUIEvent(onBypassChange);						
					this._sigGen.onGainChange += new delegateUIEvent(onGainChange);						
					this._sigGen.onMeterTypeChange += new delegateUIEvent(onGainChange);		
					// These calls copy the new function's state into the controls, and setting a
					// control can raise its change handler, which writes that value back to the
					// function.
					this.onModeChangeGUI();
					this.onFrequencyChangeGUI();
					this.onBypassChangeGUI();
					this.onGainChangeGUI();
					this._sigGen.onSubPresetSelectedChange += new delegateUIEvent(_sigGen_onSubPresetSelectedChange);
					chkSubPreset.Checked = _sigGen.SubPresetSelected;
					chkSubPreset.Visible = _sigGen.SubPresetSupported;
				}
			}
		}
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (this._sigGen != null)
			{
				// Stores the current position in the function, where the SigGen setter reads it
				// the next time a form is bound to it.
				this._sigGen.ctrlLocation = Location;
			}
			base.OnClosing (e);
		}

		private void _sigGen_onSubPresetSelectedChange()
		{
			if (this.IsHandleCreated == true && IsDisposed == false)
			{
				// Sub-preset changes can come from other threads, so the checkbox is updated
				// through Invoke on the UI thread.
				Invoke (new EventHandler(_onSubPresetSelectedChange));
			}
		}

		private void _onSubPresetSelectedChange(object sender, EventArgs e)
		{
			if (this._sigGen != null)
			{
				this.chkSubPreset.Checked = _sigGen.SubPresetSelected;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
            // Captions are drawn on the form above the fader and the frequency box, and only while
            // each is visible.
            using (Brush brush = new SolidBrush(Images.LABEL_COLOR))
            {
                if (avFader1.Visible)
                    e.Graphics.DrawString("Level", Images.BOLD_LABEL_FONT, brush, avFader1.Left-2, avFader1.Top -Images.BOLD_LABEL_FONT.Height- 4);
                if (textFreq.Visible)
                    e.Graphics.DrawString("Frequency", Images.REGULAR_LABEL_FONT, brush, this.textFreq.Left - 8, this.textFreq.Top - Images.REGULAR_LABEL_FONT.Height - 4);
            }
			if (avFader1.Visible == true)
            {
                using (Brush brush = new SolidBrush(Images.AXIS_LABEL_COLOR))
                {
                    // Scale labels are placed by pixel offsets from the fader's top: 12 to the
                    // first label, 52 between steps, and "OFF" 194 down.
                    int topOffset = 12;
                    int deltaY = 52;
                    e.Graphics.DrawString("+20", Images.REGULAR_LABEL_FONT, brush, avFader1.Left - 28, avFader1.Top + topOffset);
                    e.Graphics.DrawString("+0", Images.REGULAR_LABEL_FONT, brush, avFader1.Left - 28, avFader1.Top + topOffset + deltaY);
                    e.Graphics.DrawString("dBu", Images.REGULAR_LABEL_FONT, brush, avFader1.Left - 28, avFader1.Top + topOffset + deltaY + Images.REGULAR_LABEL_FONT.Height);
                    e.Graphics.DrawString("-20", Images.REGULAR_LABEL_FONT, brush, avFader1.Left - 28, avFader1.Top + topOffset + 2 * deltaY);
                    e.Graphics.DrawString("-40", Images.REGULAR_LABEL_FONT, brush, avFader1.Left - 28, avFader1.Top + topOffset + 3 * deltaY);
                    e.Graphics.DrawString("OFF", Images.REGULAR_LABEL_FONT, brush, avFader1.Left - 28, avFader1.Top + topOffset + 194);
                }
            }
		}
		private void onFrequencyChange()
		{
			if (this.IsHandleCreated == true && this.IsDisposed == false && Disposing == false)
			{
				// When this form made the change, the event is already on the UI thread, so the
				// display is refreshed at once; otherwise BeginInvoke posts it without blocking
				// the caller.
				if (this._localUpdate == true)
				{
					this.onFrequencyChangeGUI();
					return;
				}
				BeginInvoke (new delegateUIEvent(onFrequencyChangeGUI));
				return;
			}
		}
		private void onModeChange()
		{
			if (this.IsHandleCreated == true && this.IsDisposed == false && Disposing == false)
			{
				if (this._localUpdate == true)
				{
					this.onModeChangeGUI();
					return;
				}
				BeginInvoke (new delegateUIEvent(onModeChangeGUI));
				return;
			}
		}
		private void onFrequencyChangeGUI()
		{
			if (this._sigGen != null)
			{
				// The frequency applies only to sine mode; in other modes the box shows "N/A" and
				// is disabled, and the scroll bar keeps its last value.
				if (this._sigGen.Mode == SIGNAL_GENERATOR_MODE.SINEWAVE)
				{
					this.textFreq.Text = this._sigGen.Frequency + " Hz";
					// Negated to match the scroll bar's range; for example 1000 Hz becomes -1000.
					this.vScrollBar2.Value = (-1 * this._sigGen.Frequency);
					this.textFreq.Enabled = true;
				}
				else
				{
					this.textFreq.Text = "N/A";
					this.textFreq.Enabled = false;
				}
			}
		}
		private void onModeChangeGUI()
		{
			if (this._sigGen != null)
			{
				// A function without sine support relabels the third radio button "Off" and hides
				// both frequency controls.
				if (this._sigGen.SupportsSineWaves == false)
				{
					this.rbSinWave.Text = "Off";
					vScrollBar2.Visible = false;
					textFreq.Visible = false;
				}
				else
				{
					this.rbSinWave.Text = "Sine Wave";
					vScrollBar2.Visible = true;
					textFreq.Visible = true;
				}
                // Each branch also refreshes the frequency display, because whether it shows a
                // value depends on the mode.
                switch (this._sigGen.Mode)
                {
                    case SIGNAL_GENERATOR_MODE.WHITE_NOISE:
                        this.rbWhiteNoise.Checked = true;
                        this.rbPinkNoise.Checked = false;
                        this.rbSinWave.Checked = false;
                        this.onFrequencyChangeGUI();
                        break;
                    case SIGNAL_GENERATOR_MODE.PINK_NOISE:
                        this.rbWhiteNoise.Checked = false;
                        this.rbPinkNoise.Checked = true;
                        this.rbSinWave.Checked = false;
                        this.onFrequencyChangeGUI();
                        break;
                    case SIGNAL_GENERATOR_MODE.SINEWAVE:
                        this.rbWhiteNoise.Checked = false;
                        this.rbPinkNoise.Checked = false;
                        this.rbSinWave.Checked = true;
                        this.onFrequencyChangeGUI();
                        break;
                }
			}
		}
		private void onBypassChange()
		{
			if (this.IsHandleCreated == true && this.IsDisposed == false && Disposing == false)
			{
				// Bypass updates are always posted, even when this form made the change, unlike
				// the other change handlers.
				BeginInvoke (new delegateUIEvent(onBypassChangeGUI));
				return;
			}
		}
		private void onGainChange()
		{
			if (this.IsHandleCreated == true && this.IsDisposed == false && Disposing == false)
			{
				if (this._localUpdate == true)
				{
					this.onGainChangeGUI();
					return;
				}
				BeginInvoke (new delegateUIEvent(onGainChangeGUI));
				return;
			}
		}
		private void rbWhiteNoise_CheckedChanged(object sender, EventArgs e)
		{
			// All three radio buttons share this handler; the one being unchecked also raises it,
			// so only the one that became checked sets the mode.
			RadioButton rb = (RadioButton) sender;
			SIGNAL_GENERATOR_MODE mode = this.getModeFromRb(rb);
            if (rb.Checked)
            {
				_sigGen.Mode = mode;
            }
        }
		private SIGNAL_GENERATOR_MODE getModeFromRb(RadioButton rb)
		{
			// A name that matches no case falls back to pink noise.
			SIGNAL_GENERATOR_MODE mode = SIGNAL_GENERATOR_MODE.PINK_NOISE;
			switch(rb.Name)
			{
				case "rbSinWave":
					mode = SIGNAL_GENERATOR_MODE.SINEWAVE;
					break;
				case "rbWhiteNoise":
					mode = SIGNAL_GENERATOR_MODE.WHITE_NOISE;
					break;
				case "rbPinkNoise":
					mode = SIGNAL_GENERATOR_MODE.PINK_NOISE;
					break;
			}
			return mode;
		}
		private void onBypassChangeGUI()
		{
			if (this._sigGen != null)
			{
				// Assigning only when different avoids raising CheckedChanged again, which would
				// write Bypass back or ask for confirmation a second time.
				if (this.ledselectBtn1.Checked != _sigGen.Bypass)
					this.ledselectBtn1.Checked = _sigGen.Bypass;
				if (this._sigGen?.SupportsGain == false)
				{
					this.lblGate.Visible = !this._sigGen.Bypass;
				}
			}
		}
		private void onGainChangeGUI()
		{
			if (this._sigGen != null)
			{
				// A function without level control hides the fader and gain box, moves the radio
				// buttons left to x = 12 into the space they free, and puts the fixed level from
				// the meter type in their captions.
				if (_sigGen.SupportsGain == false)
				{
					avFader1.Visible = false;
					txtGain.Visible = false;
					rbPinkNoise.Location = new Point(12, 70);
					rbWhiteNoise.Location = new Point(12, 88);
					rbSinWave.Location = new Point(12, 106);
					lblGate.Visible = !this._sigGen.Bypass;
					if (_sigGen.MeterType == CalmeVanConstants.METER_TYPES.METER_TYPE_DBU)
					{
						rbPinkNoise.Text = "Pink Noise (0 dBu)";
						rbWhiteNoise.Text = "White Noise (0dBu)";
					}
					else if (SigGen.MeterType == CalmeVanConstants.METER_TYPES.METER_TYPE_FS)
					{
						rbPinkNoise.Text = "Pink Noise (-20 dBFS)";
						rbWhiteNoise.Text = "White Noise (-20dBFS)";
					}
					else
					{
						rbPinkNoise.Text = "Pink Noise (-4 VU)";
						rbWhiteNoise.Text = "White Noise (-4 VU)";
					}
				}
				else
				{
					// The layout is restored only when the fader is hidden, so repeated gain
					// updates don't move or relabel the buttons again.
					if (avFader1.Visible == false)
					{
						lblGate.Visible = false;
						avFader1.Visible = true;
						rbPinkNoise.Location = new Point(72, 70);
						rbWhiteNoise.Location = new Point(72, 88);
						rbSinWave.Location = new Point(72, 106);

						rbPinkNoise.Text = "Pink Noise";
						rbWhiteNoise.Text = "White Noise";

					}
					txtGain.Visible = true;
				}
				if (_sigGen.GainOFF)
				{
					txtGain.Text = "OFF";
					avFader1.Value = avFader1.Minimum;
				}
				else
				{
					// Maps dB to fader steps of 0.5 dB, with 0 dB at ZeroValue 101: -6 dB gives
					// -12 + 101 = 89, and +30 dB gives 161, which is clamped to the maximum of
					// 141.
					int val = (int)Math.Round(_sigGen.GainDBU * 2 + this.avFader1.ZeroValue);
					if (val < avFader1.Minimum)
						val = avFader1.Minimum;
					else if (val > avFader1.Maximum)
						val = avFader1.Maximum;
					this.avFader1.Value = val;
					txtGain.Text = _sigGen.GainDBU.ToString("N", nfi) + " dB";
				}
			}
		}

		private void avFader1_ValueChanged(object sender, EventArgs e)
		{
			if (this._sigGen != null)
			{
				this._localUpdate = true;
				// Inverse of the mapping in onGainChangeGUI: value 89 gives (90 / 2) - 51 = -6 dB,
				// and 141 gives +20 dB.
				_sigGen.GainDBU = (float)((((float)avFader1.Value + 1) / 2) - 51);
				_localUpdate = false;
			}

		}

		private void textFreq_Leave(object sender, EventArgs e)
		{
			string target = "";
			bool multiply = false;
			try
			{
				string val = textFreq.Text;
				// Keeps only digits, '.' and '-', and notes any 'k' or 'K' as a thousands
				// multiplier: "440 Hz" gives 440, and "2k" gives 2 * 1000 = 2000.
				for (int i = 0; i < val.Length; i++)
				{
					char c =val[i];
					if (c == 'K' || c == 'k')
						multiply = true;
					if ((c >= '0' && c <= '9') ||
						c == '.' ||
						c == '-')
						target += c.ToString();
				}
				// The parsed number is cut to an integer before the multiplier is applied.
				int mult = (int)float.Parse(target);
				if (multiply)
					mult *= 1000;
				this._localUpdate = true;
				_sigGen.Frequency = mult;
				this._localUpdate = false;
			}
			catch(Exception)
			{
				// If the text can't be parsed (for example, no digits gives an empty string), the
				// box is reset to the function's current frequency.
				this.onFrequencyChangeGUI();				
			}
		}

		private void textFreq_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				this.textFreq_Leave(sender, new EventArgs());
		}

		private void txtGain_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				this.txtGain_Leave(sender, new EventArgs());
		}

		private void txtGain_Leave(object sender, EventArgs e)
		{
			string target = "";
			try
			{
				_localUpdate = true;
				// "OFF", in any letter case and with spaces around it, switches the level off
				// instead of being parsed as a number.
				if (txtGain.Text.ToUpper().Trim() != "OFF")
				{
					string val = txtGain.Text.Trim();
					for (int i = 0; i < val.Length; i++)
					{
						char c =val[i];
						if ((c >= '0' && c <= '9') ||
							c == '.' ||
							c == '-')
							target += c.ToString();
					}
					// Parsed with the en-US format, so "-6.5 dB" gives -6.5 after the unit letters
					// are removed.
					float gain = (float)float.Parse(target, nfi);
					_sigGen.GainDBU = gain;
				}
				else
				{
					_sigGen.GainOFF = true;
				}
				this._localUpdate = false;
			}
			catch(Exception)
			{
				// The flag is cleared before the redraw so that the box and the fader show the
				// function's unchanged level in place of the rejected text.
				this._localUpdate = false;
				this.onGainChangeGUI();				
			}
		}

		private void vScrollBar2_ValueChanged(object sender, EventArgs e)
		{
			// The scroll bar changes the frequency only in sine mode, so moving it in a noise mode
			// does nothing.
			if (_sigGen.Mode == SIGNAL_GENERATOR_MODE.SINEWAVE)
			{
				_localUpdate = true;
				_sigGen.Frequency = -1 * vScrollBar2.Value;
				_localUpdate = false;
			}
		}

		private void ledselectBtn1_CheckedChanged(object sender, EventArgs e)
		{
			if (this._sigGen != null)
			{
                // For generators without a level control, unchecking the button turns the noise
                // on, so the user is asked first; "No" is the default button.
                if (!_sigGen.SupportsGain)
                {
					if (_sigGen.Bypass != ledselectBtn1.Checked)
						if (!ledselectBtn1.Checked)
						{
							DialogResult dr = MessageBox.Show("Are You Sure You Want a 0dBu Noise Signal on input Ch " + SigGen.channel + "?", "Are You Sure", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							if (dr == DialogResult.Yes)
								_sigGen.Bypass = ledselectBtn1.Checked;
							else
                                this.onBypassChangeGUI();
						}
						else
						{
							_sigGen.Bypass = ledselectBtn1.Checked;				
						}
				}
				else
				{
					_sigGen.Bypass = ledselectBtn1.Checked;
				}
			}
		}

        private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
        {
            if (_sigGen != null)
            {
				// Writes the selection to the function; changes coming back from the function
				// reach the checkbox through _onSubPresetSelectedChange.
				_sigGen.SubPresetSelected = chkSubPreset.Checked;
            }
        }
	}
}
