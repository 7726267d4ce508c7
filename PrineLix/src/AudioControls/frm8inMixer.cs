/*
 * Edits one eight-input mixer function of a device. Each input has a column with a level fader, a
 * dB text box, a mute button and a route-enable box, and the window also carries link group,
 * sub-preset, remote-assignment and ducking controls. The caller sets the device and mixer
 * properties, and each setter detaches its handlers from the old object before attaching them to
 * the new one. initDisplay fills the controls once a window handle, a device and a mixer all
 * exist. Device and mixer events may arrive on other threads, so every handler checks the handle
 * and re-posts itself with BeginInvoke before it touches a control. User edits flow the other way,
 * from control events into the mixer's setters with input index 0–7, while installed options
 * decide which columns show and how wide the panel and form become.
 */
#region Using directives

using System;
using System.Text;
using System.Drawing;
using CalmeVan;
using ImageLibrary;
using System.ComponentModel;
using System.Windows.Forms;
using PrineLix.DisplayControls;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Remotes;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Delegates;

#endregion

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Eight-input mixer window.
	/// </summary>
	public class frm8inMixer : System.Windows.Forms.Form
	{
		/// <summary>
		/// The device whose events this form listens to. Change it through the device property,
		/// because that setter moves the event handlers between devices; a direct field write would
		/// skip that step.
		/// </summary>
		private CalmeVan.DalvitraDevice _device = null;
		/// <summary>
		/// The mixer function being edited. Every handler checks it for null first, so the controls
		/// can be used before a mixer is set without throwing.
		/// </summary>
		private mixer8inFunc _mixer = null;
        /// <summary>
        /// Remote object read from the device in the device setter when the device implements
        /// IRemotes. It stays null for devices without remotes. It is only reassigned when an
        /// IRemotes device is set, so setting a non-remote device or null leaves the previous value
        /// in place.
        /// </summary>
        private rd8c _rd8c = null;
        private DalvitraLogo dalvitraLogo1;
        /// <summary>
        /// Container that owns toolTip1. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One fader per input, where fader n edits input index n - 1. The designer gives them a
        /// Maximum of 125 and a ZeroValue of 101, which the dB conversions rely on.
        /// </summary>
        private AVFader fdrGain1;
        private AVFader fdrGain2;
        private AVFader fdrGain3;
        private AVFader fdrGain4;
        private AVFader fdrGain5;
        private AVFader fdrGain6;
        private AVFader fdrGain7;
        private AVFader fdrGain8;
        /// <summary>
        /// Text boxes show each input's gain as a number followed by "dB", or as "OFF". They also
        /// accept a typed value on Enter or when focus leaves.
        /// </summary>
        private TextBox txtFdrGain1;
        private TextBox txtFdrGain2;
        private TextBox txtFdrGain4;
        private TextBox txtFdrGain3;
        private TextBox txtFdrGain6;
        private TextBox txtFdrGain5;
        private TextBox txtFdrGain8;
        private TextBox txtFdrGain7;
        /// <summary>
        /// Mute buttons drawn as toggle buttons. Their handlers turn them red while checked and
        /// light gray otherwise.
        /// </summary>
        private CheckBox ckMute1;
        private CheckBox ckMute2;
        private CheckBox ckMute3;
        private CheckBox ckMute4;
        private CheckBox ckMute6;
        private CheckBox ckMute5;
        private CheckBox ckMute8;
        private Label label2;
        private Label lblCh1;
        private Label lblCh3;
        private Label lblCh2;
        private Label lblCh4;
        private Label lblCh5;
        private Label lblCh6;
        private Label lblCh7;
        private Label lblCh8;
        /// <summary>
        /// Route-enable boxes, one per input, sent to the mixer as the input's enable flag.
        /// </summary>
        private CheckBox cbRouteEnable8;
        private CheckBox cbRouteEnable7;
        private CheckBox cbRouteEnable6;
        private CheckBox cbRouteEnable5;
        private CheckBox cbRouteEnable4;
        private CheckBox cbRouteEnable3;
        private CheckBox cbRouteEnable2;
        private CheckBox cbRouteEnable1;
        private Label lblRt1;
        private Label lblRt2;
        private Label lblRt3;
        private Label lblRt4;
        private Label lblRt5;
        private Label lblRt6;
        private Label lblRt7;
        private Label lblRt8;
        /// <summary>
        /// Holds every per-input control. Its Enabled state follows the input-channel right, and
        /// its width is set to 281 or 560 by the installed-options handler.
        /// </summary>
        private Panel panel1;
        private CheckBox ckMute7;
        /// <summary>
        /// Shown only when the mixer supports sub-presets (see mixerInit).
        /// </summary>
        private CheckBox chkSubPreset;
        /// <summary>
        /// Item 0 is "None" and item i + 1 is link group i. The list is rebuilt from the device's
        /// link manager whenever group names change.
        /// </summary>
        private ComboBox cmbLinkGroup;
        private ToolTip toolTip1;
        /// <summary>
        /// Visible only while the device reports its remote as present. Enabled only with
        /// Audio_Only_Access.
        /// </summary>
        private CheckBox ckAssignRD8C;
        private Label label1;
        /// <summary>
        /// Assigned in the constructor after InitializeComponent, which is why it can be readonly.
        /// </summary>
        private readonly HelpProvider helpProvider1;
        /// <summary>
        /// Shown only when the mixer reports SupportsDucking (see initDisplay).
        /// </summary>
        private CheckBox ckEnableDucking;

        /// <summary>
        /// Builds the designer controls, attaches Escape-to-close to every top-level control and
        /// registers help on the form and each top-level control. Device and mixer data are not
        /// shown until a handle exists and both device and mixer are set.
        /// </summary>
        public frm8inMixer()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();

            // Sets the form's background image from the image library.
            init();

            // Only direct children of the form get this handler. Controls inside panel1 do not
            // close the window on Escape.
            foreach (Control a in Controls)
            {
                // The same handler instance is attached to each direct child, so Escape in any of
                // them reaches _KeyDown.
                a.KeyDown += new KeyEventHandler(_KeyDown);
            }

            // The window icon comes from the shared image library rather than from the designer.
            this.Icon = Images.getDalvitraIcon();

			//Add a helpprovider sothat this window is help enabled.
			this.helpProvider1 = new HelpProvider();
			// Every control registered below opens this one help file. Only the keyword differs
			// per control, and here it is the same for all.
			this.helpProvider1.HelpNamespace = "PSSNEHelp.chm";
			this.helpProvider1.SetHelpKeyword(this, "DSP Func: Matrix Mixer");
			// KeywordIndex opens the help file's index at the given keyword instead of a fixed
			// topic.
			this.helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
			this.helpProvider1.SetShowHelp(this, true);
        
			// Help is set on the form's direct children only, so each control opens the same help
			// keyword when F1 is pressed over it.
			for(int i = 0; i < Controls.Count; i++)
			{
				// Indexing Controls by position covers exactly the direct children: the panel, the
				// logo, the labels and the checkboxes below the panel.
				this.helpProvider1.SetHelpKeyword(this.Controls[i], "DSP Func: Matrix Mixer");
				this.helpProvider1.SetHelpNavigator(this.Controls[i], HelpNavigator.KeywordIndex);
				this.helpProvider1.SetShowHelp(this.Controls[i], true);
			}

			// Layout adjustment waits for Load, because the panel width may already have been
			// narrowed by the installed-options check.
			Load+=new EventHandler(OnLoadHandler);
		}

		/// <summary>
		/// Right-aligns the logo with the panel's right edge, but never moves it left of its
		/// designer position. For example, with the full panel (x 6, width 560), t = 6 + 560 - 111
		/// = 455, so the logo moves to 455. With the narrow panel (width 281), t = 176, which is
		/// below 286, so the logo stays at 286.
		/// </summary>
		private void OnLoadHandler(Object sender, EventArgs e)
		{
			// GrowAndShrink lets the form follow the panel width chosen for one or two banks of
			// inputs.
			AutoSize = true;
			// The form size chosen in _device_onInstalledOptionsChange is adjusted to fit its
			// children. GrowAndShrink also stops the user from resizing the window by hand.
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			// Right edge of the panel minus the logo width, which is the X at which the logo's
			// right edge lines up with the panel's.
			int t = panel1.Location.X + panel1.Width - dalvitraLogo1.Width;

            // The designer X of 286 is the floor, so the logo never drifts left over the link
            // group and ducking controls beside it.
            if (t < dalvitraLogo1.Location.X)
            {
                t = dalvitraLogo1.Location.X;
            }

            // Only X changes. Y stays on the designer row below the panel.
            dalvitraLogo1.Location = new Point(t, dalvitraLogo1.Location.Y);
		}

        /// <summary>
        /// Closes the window on Escape for any control that has this handler attached.
        /// </summary>
        void _KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored here and reach the control as usual.
            if (e.KeyCode == Keys.Escape)
            {
                // Close raises the form's closing events. Whether the form is then disposed
                // depends on how it was shown.
                Close();
            }
        }
		
		/// <summary>
		/// Called once from the constructor, after the designer controls exist.
		/// </summary>
		private void init()
		{
            BackgroundImage = Images.getGrayBackground();
        }

		/// <summary>
		/// Setting device through the property, rather than the field, detaches that device's event
		/// handlers before the form goes away.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup happens here. On the finalizer path, when disposing is false,
			// nothing is released except by the base class.
			if( disposing )
			{
				device = null;
				// The field is cleared directly. Any mixer handlers still attached check
				// IsDisposed and _mixer and return at once, so later mixer events do not touch
				// disposed controls.
				_mixer = null;
                if (components != null)
                {
                    components.Dispose();
                }
			}
			// The base call disposes the child controls and frees the window handle.
			base.Dispose( disposing );
		}

		/// <summary>
		/// The handle may be created after device and mixer were assigned. Refreshing here fills
		/// the controls in whichever order the caller set things up.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// The base call runs first so that IsHandleCreated is already true when initDisplay
			// checks it.
			base.OnHandleCreated(e); 
			// Covers the case where device and mixer were set before the form was shown. At that
			// time initDisplay and mixerInit returned early for lack of a handle.
			initDisplay();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Input n's fader, text box, mute button, route box and labels sit 70
		/// pixels to the right of input n - 1. For example, the faders sit at X 19, 89, 159 and so
		/// on up to 509. Each control is wired to the handler with its matching number.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.fdrGain1 = new PrineLix.DisplayControls.AVFader();
            this.fdrGain2 = new PrineLix.DisplayControls.AVFader();
            this.txtFdrGain1 = new System.Windows.Forms.TextBox();
            this.txtFdrGain2 = new System.Windows.Forms.TextBox();
            this.ckMute1 = new System.Windows.Forms.CheckBox();
            this.ckMute2 = new System.Windows.Forms.CheckBox();
            this.ckMute3 = new System.Windows.Forms.CheckBox();
            this.ckMute4 = new System.Windows.Forms.CheckBox();
            this.fdrGain3 = new PrineLix.DisplayControls.AVFader();
            this.fdrGain4 = new PrineLix.DisplayControls.AVFader();
            this.txtFdrGain4 = new System.Windows.Forms.TextBox();
            this.txtFdrGain3 = new System.Windows.Forms.TextBox();
            this.fdrGain5 = new PrineLix.DisplayControls.AVFader();
            this.fdrGain6 = new PrineLix.DisplayControls.AVFader();
            this.txtFdrGain6 = new System.Windows.Forms.TextBox();
            this.txtFdrGain5 = new System.Windows.Forms.TextBox();
            this.ckMute6 = new System.Windows.Forms.CheckBox();
            this.ckMute5 = new System.Windows.Forms.CheckBox();
            this.fdrGain7 = new PrineLix.DisplayControls.AVFader();
            this.fdrGain8 = new PrineLix.DisplayControls.AVFader();
            this.txtFdrGain8 = new System.Windows.Forms.TextBox();
            this.txtFdrGain7 = new System.Windows.Forms.TextBox();
            this.ckMute8 = new System.Windows.Forms.CheckBox();
            this.ckMute7 = new System.Windows.Forms.CheckBox();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCh1 = new System.Windows.Forms.Label();
            this.lblCh3 = new System.Windows.Forms.Label();
            this.lblCh2 = new System.Windows.Forms.Label();
            this.lblCh4 = new System.Windows.Forms.Label();
            this.lblCh5 = new System.Windows.Forms.Label();
            this.lblCh6 = new System.Windows.Forms.Label();
            this.lblCh7 = new System.Windows.Forms.Label();
            this.lblCh8 = new System.Windows.Forms.Label();
            this.cbRouteEnable8 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable7 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable6 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable5 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable4 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable3 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable2 = new System.Windows.Forms.CheckBox();
            this.cbRouteEnable1 = new System.Windows.Forms.CheckBox();
            this.lblRt1 = new System.Windows.Forms.Label();
            this.lblRt2 = new System.Windows.Forms.Label();
            this.lblRt3 = new System.Windows.Forms.Label();
            this.lblRt4 = new System.Windows.Forms.Label();
            this.lblRt5 = new System.Windows.Forms.Label();
            this.lblRt6 = new System.Windows.Forms.Label();
            this.lblRt7 = new System.Windows.Forms.Label();
            this.lblRt8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkSubPreset = new System.Windows.Forms.CheckBox();
            this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckAssignRD8C = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ckEnableDucking = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fdrGain1
            // 
            this.fdrGain1.BackColor = System.Drawing.Color.Silver;
            this.fdrGain1.faderLeftOffset = 0;
            this.fdrGain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain1.GrayOnDisable = false;
            this.fdrGain1.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain1.Location = new System.Drawing.Point(19, 48);
            this.fdrGain1.Maximum = 125;
            this.fdrGain1.Name = "fdrGain1";
            this.fdrGain1.offset = 5;
            this.fdrGain1.offsetColor = System.Drawing.Color.Green;
            this.fdrGain1.offsetEnabled = true;
            this.fdrGain1.Selected = false;
            this.fdrGain1.ShowBorder = false;
            this.fdrGain1.Size = new System.Drawing.Size(32, 216);
            this.fdrGain1.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        61,
        51,
        71,
        81,
        91,
        111};
            this.fdrGain1.TabIndex = 8;
            this.fdrGain1.TabStop = false;
            this.fdrGain1.TickColor = System.Drawing.Color.Black;
            this.toolTip1.SetToolTip(this.fdrGain1, "Adjust Input 1\'s Level Feeding this output");
            this.fdrGain1.Value = 101;
            this.fdrGain1.ZeroValue = 101;
            this.fdrGain1.ValueChanged += new System.EventHandler(this.fdrGain1_ValueChanged);
            // 
            // fdrGain2
            // 
            this.fdrGain2.BackColor = System.Drawing.Color.Silver;
            this.fdrGain2.faderLeftOffset = 0;
            this.fdrGain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain2.GrayOnDisable = false;
            this.fdrGain2.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain2.Location = new System.Drawing.Point(89, 48);
            this.fdrGain2.Maximum = 125;
            this.fdrGain2.Name = "fdrGain2";
            this.fdrGain2.offset = 5;
            this.fdrGain2.offsetColor = System.Drawing.Color.Green;
            this.fdrGain2.offsetEnabled = true;
            this.fdrGain2.Selected = false;
            this.fdrGain2.ShowBorder = false;
            this.fdrGain2.Size = new System.Drawing.Size(32, 216);
            this.fdrGain2.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        51,
        61,
        71,
        81,
        91,
        111};
            this.fdrGain2.TabIndex = 9;
            this.fdrGain2.TabStop = false;
            this.fdrGain2.TickColor = System.Drawing.Color.Black;
            this.fdrGain2.Value = 101;
            this.fdrGain2.ZeroValue = 101;
            this.fdrGain2.ValueChanged += new System.EventHandler(this.fdrGain2_ValueChanged);
            // 
            // txtFdrGain1
            // 
            this.txtFdrGain1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain1.Location = new System.Drawing.Point(15, 264);
            this.txtFdrGain1.Name = "txtFdrGain1";
            this.txtFdrGain1.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain1.TabIndex = 5;
            this.txtFdrGain1.TabStop = false;
            this.txtFdrGain1.Text = " 0 dB";
            this.txtFdrGain1.WordWrap = false;
            this.txtFdrGain1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain1_KeyDown);
            this.txtFdrGain1.Leave += new System.EventHandler(this.txtFdrGain1_Leave);
            // 
            // txtFdrGain2
            // 
            this.txtFdrGain2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain2.Location = new System.Drawing.Point(85, 264);
            this.txtFdrGain2.Name = "txtFdrGain2";
            this.txtFdrGain2.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain2.TabIndex = 6;
            this.txtFdrGain2.TabStop = false;
            this.txtFdrGain2.Text = "0 dB";
            this.txtFdrGain2.WordWrap = false;
            this.txtFdrGain2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain2_KeyDown);
            this.txtFdrGain2.Leave += new System.EventHandler(this.txtFdrGain2_Leave);
            // 
            // ckMute1
            // 
            this.ckMute1.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute1.BackColor = System.Drawing.Color.LightGray;
            this.ckMute1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute1.Location = new System.Drawing.Point(11, 286);
            this.ckMute1.Name = "ckMute1";
            this.ckMute1.Size = new System.Drawing.Size(44, 24);
            this.ckMute1.TabIndex = 13;
            this.ckMute1.TabStop = false;
            this.ckMute1.Text = "Mute";
            this.toolTip1.SetToolTip(this.ckMute1, "Mute Input 1 Feeding this Output.");
            this.ckMute1.UseVisualStyleBackColor = false;
            this.ckMute1.CheckedChanged += new System.EventHandler(this.ckMute1_CheckedChanged);
            // 
            // ckMute2
            // 
            this.ckMute2.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute2.BackColor = System.Drawing.Color.LightGray;
            this.ckMute2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute2.Location = new System.Drawing.Point(81, 286);
            this.ckMute2.Name = "ckMute2";
            this.ckMute2.Size = new System.Drawing.Size(44, 24);
            this.ckMute2.TabIndex = 14;
            this.ckMute2.TabStop = false;
            this.ckMute2.Text = "Mute";
            this.ckMute2.UseVisualStyleBackColor = false;
            this.ckMute2.CheckedChanged += new System.EventHandler(this.ckMute2_CheckedChanged);
            // 
            // ckMute3
            // 
            this.ckMute3.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute3.BackColor = System.Drawing.Color.LightGray;
            this.ckMute3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute3.Location = new System.Drawing.Point(151, 286);
            this.ckMute3.Name = "ckMute3";
            this.ckMute3.Size = new System.Drawing.Size(44, 24);
            this.ckMute3.TabIndex = 15;
            this.ckMute3.TabStop = false;
            this.ckMute3.Text = "Mute";
            this.ckMute3.UseVisualStyleBackColor = false;
            this.ckMute3.CheckedChanged += new System.EventHandler(this.ckMute3_CheckedChanged);
            // 
            // ckMute4
            // 
            this.ckMute4.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute4.BackColor = System.Drawing.Color.LightGray;
            this.ckMute4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute4.Location = new System.Drawing.Point(221, 286);
            this.ckMute4.Name = "ckMute4";
            this.ckMute4.Size = new System.Drawing.Size(44, 24);
            this.ckMute4.TabIndex = 16;
            this.ckMute4.TabStop = false;
            this.ckMute4.Text = "Mute";
            this.ckMute4.UseVisualStyleBackColor = false;
            this.ckMute4.CheckedChanged += new System.EventHandler(this.ckMute4_CheckedChanged);
            // 
            // fdrGain3
            // 
            this.fdrGain3.BackColor = System.Drawing.Color.Silver;
            this.fdrGain3.faderLeftOffset = 0;
            this.fdrGain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain3.GrayOnDisable = false;
            this.fdrGain3.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain3.Location = new System.Drawing.Point(159, 48);
            this.fdrGain3.Maximum = 125;
            this.fdrGain3.Name = "fdrGain3";
            this.fdrGain3.offset = 5;
            this.fdrGain3.offsetColor = System.Drawing.Color.Green;
            this.fdrGain3.offsetEnabled = true;
            this.fdrGain3.Selected = false;
            this.fdrGain3.ShowBorder = false;
            this.fdrGain3.Size = new System.Drawing.Size(32, 216);
            this.fdrGain3.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        51,
        61,
        71,
        81,
        91,
        111};
            this.fdrGain3.TabIndex = 8;
            this.fdrGain3.TabStop = false;
            this.fdrGain3.TickColor = System.Drawing.Color.Black;
            this.fdrGain3.Value = 101;
            this.fdrGain3.ZeroValue = 101;
            this.fdrGain3.ValueChanged += new System.EventHandler(this.fdrGain3_ValueChanged);
            // 
            // fdrGain4
            // 
            this.fdrGain4.BackColor = System.Drawing.Color.Silver;
            this.fdrGain4.faderLeftOffset = 0;
            this.fdrGain4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain4.GrayOnDisable = false;
            this.fdrGain4.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain4.Location = new System.Drawing.Point(229, 48);
            this.fdrGain4.Maximum = 125;
            this.fdrGain4.Name = "fdrGain4";
            this.fdrGain4.offset = 5;
            this.fdrGain4.offsetColor = System.Drawing.Color.Green;
            this.fdrGain4.offsetEnabled = true;
            this.fdrGain4.Selected = false;
            this.fdrGain4.ShowBorder = false;
            this.fdrGain4.Size = new System.Drawing.Size(32, 216);
            this.fdrGain4.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        51,
        61,
        71,
        81,
        91,
        111};
            this.fdrGain4.TabIndex = 9;
            this.fdrGain4.TabStop = false;
            this.fdrGain4.TickColor = System.Drawing.Color.Black;
            this.fdrGain4.Value = 101;
            this.fdrGain4.ZeroValue = 101;
            this.fdrGain4.ValueChanged += new System.EventHandler(this.fdrGain4_ValueChanged);
            // 
            // txtFdrGain4
            // 
            this.txtFdrGain4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain4.Location = new System.Drawing.Point(225, 264);
            this.txtFdrGain4.Name = "txtFdrGain4";
            this.txtFdrGain4.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain4.TabIndex = 8;
            this.txtFdrGain4.TabStop = false;
            this.txtFdrGain4.Text = "-20 dB";
            this.txtFdrGain4.WordWrap = false;
            this.txtFdrGain4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain4_KeyDown);
            this.txtFdrGain4.Leave += new System.EventHandler(this.txtFdrGain4_Leave);
            // 
            // txtFdrGain3
            // 
            this.txtFdrGain3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain3.Location = new System.Drawing.Point(155, 264);
            this.txtFdrGain3.Name = "txtFdrGain3";
            this.txtFdrGain3.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain3.TabIndex = 7;
            this.txtFdrGain3.TabStop = false;
            this.txtFdrGain3.Text = "-20 dB";
            this.txtFdrGain3.WordWrap = false;
            this.txtFdrGain3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain3_KeyDown);
            this.txtFdrGain3.Leave += new System.EventHandler(this.txtFdrGain3_Leave);
            // 
            // fdrGain5
            // 
            this.fdrGain5.BackColor = System.Drawing.Color.Silver;
            this.fdrGain5.faderLeftOffset = 0;
            this.fdrGain5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain5.GrayOnDisable = false;
            this.fdrGain5.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain5.Location = new System.Drawing.Point(299, 48);
            this.fdrGain5.Maximum = 125;
            this.fdrGain5.Name = "fdrGain5";
            this.fdrGain5.offset = 5;
            this.fdrGain5.offsetColor = System.Drawing.Color.Green;
            this.fdrGain5.offsetEnabled = true;
            this.fdrGain5.Selected = false;
            this.fdrGain5.ShowBorder = false;
            this.fdrGain5.Size = new System.Drawing.Size(32, 216);
            this.fdrGain5.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        51,
        61,
        71,
        81,
        91,
        111};
            this.fdrGain5.TabIndex = 8;
            this.fdrGain5.TabStop = false;
            this.fdrGain5.TickColor = System.Drawing.Color.Black;
            this.fdrGain5.Value = 101;
            this.fdrGain5.ZeroValue = 101;
            this.fdrGain5.ValueChanged += new System.EventHandler(this.fdrGain5_ValueChanged);
            // 
            // fdrGain6
            // 
            this.fdrGain6.BackColor = System.Drawing.Color.Silver;
            this.fdrGain6.faderLeftOffset = 0;
            this.fdrGain6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain6.GrayOnDisable = false;
            this.fdrGain6.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain6.Location = new System.Drawing.Point(369, 48);
            this.fdrGain6.Maximum = 125;
            this.fdrGain6.Name = "fdrGain6";
            this.fdrGain6.offset = 5;
            this.fdrGain6.offsetColor = System.Drawing.Color.Green;
            this.fdrGain6.offsetEnabled = true;
            this.fdrGain6.Selected = false;
            this.fdrGain6.ShowBorder = false;
            this.fdrGain6.Size = new System.Drawing.Size(32, 216);
            this.fdrGain6.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        61,
        51,
        71,
        81,
        91,
        111};
            this.fdrGain6.TabIndex = 9;
            this.fdrGain6.TabStop = false;
            this.fdrGain6.TickColor = System.Drawing.Color.Black;
            this.fdrGain6.Value = 101;
            this.fdrGain6.ZeroValue = 101;
            this.fdrGain6.ValueChanged += new System.EventHandler(this.fdrGain6_ValueChanged);
            // 
            // txtFdrGain6
            // 
            this.txtFdrGain6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain6.Location = new System.Drawing.Point(365, 264);
            this.txtFdrGain6.Name = "txtFdrGain6";
            this.txtFdrGain6.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain6.TabIndex = 10;
            this.txtFdrGain6.TabStop = false;
            this.txtFdrGain6.Text = "-40 dB";
            this.txtFdrGain6.WordWrap = false;
            this.txtFdrGain6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain6_KeyDown);
            this.txtFdrGain6.Leave += new System.EventHandler(this.txtFdrGain6_Leave);
            // 
            // txtFdrGain5
            // 
            this.txtFdrGain5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain5.Location = new System.Drawing.Point(295, 264);
            this.txtFdrGain5.Name = "txtFdrGain5";
            this.txtFdrGain5.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain5.TabIndex = 9;
            this.txtFdrGain5.TabStop = false;
            this.txtFdrGain5.Text = "-40 dB";
            this.txtFdrGain5.WordWrap = false;
            this.txtFdrGain5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain5_KeyDown);
            this.txtFdrGain5.Leave += new System.EventHandler(this.txtFdrGain5_Leave);
            // 
            // ckMute6
            // 
            this.ckMute6.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute6.BackColor = System.Drawing.Color.LightGray;
            this.ckMute6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute6.Location = new System.Drawing.Point(361, 286);
            this.ckMute6.Name = "ckMute6";
            this.ckMute6.Size = new System.Drawing.Size(44, 24);
            this.ckMute6.TabIndex = 18;
            this.ckMute6.TabStop = false;
            this.ckMute6.Text = "Mute";
            this.ckMute6.UseVisualStyleBackColor = false;
            this.ckMute6.CheckedChanged += new System.EventHandler(this.ckMute6_CheckedChanged);
            // 
            // ckMute5
            // 
            this.ckMute5.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute5.BackColor = System.Drawing.Color.LightGray;
            this.ckMute5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute5.Location = new System.Drawing.Point(291, 286);
            this.ckMute5.Name = "ckMute5";
            this.ckMute5.Size = new System.Drawing.Size(44, 24);
            this.ckMute5.TabIndex = 17;
            this.ckMute5.TabStop = false;
            this.ckMute5.Text = "Mute";
            this.ckMute5.UseVisualStyleBackColor = false;
            this.ckMute5.CheckedChanged += new System.EventHandler(this.ckMute5_CheckedChanged);
            // 
            // fdrGain7
            // 
            this.fdrGain7.BackColor = System.Drawing.Color.Silver;
            this.fdrGain7.faderLeftOffset = 0;
            this.fdrGain7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain7.GrayOnDisable = false;
            this.fdrGain7.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain7.Location = new System.Drawing.Point(439, 48);
            this.fdrGain7.Maximum = 125;
            this.fdrGain7.Name = "fdrGain7";
            this.fdrGain7.offset = 5;
            this.fdrGain7.offsetColor = System.Drawing.Color.Green;
            this.fdrGain7.offsetEnabled = true;
            this.fdrGain7.Selected = false;
            this.fdrGain7.ShowBorder = false;
            this.fdrGain7.Size = new System.Drawing.Size(32, 216);
            this.fdrGain7.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        61,
        71,
        81,
        91,
        51,
        111};
            this.fdrGain7.TabIndex = 8;
            this.fdrGain7.TabStop = false;
            this.fdrGain7.TickColor = System.Drawing.Color.Black;
            this.fdrGain7.Value = 101;
            this.fdrGain7.ZeroValue = 101;
            this.fdrGain7.ValueChanged += new System.EventHandler(this.fdrGain7_ValueChanged);
            // 
            // fdrGain8
            // 
            this.fdrGain8.BackColor = System.Drawing.Color.Silver;
            this.fdrGain8.faderLeftOffset = 0;
            this.fdrGain8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fdrGain8.GrayOnDisable = false;
            this.fdrGain8.LargeTickMarks = new int[] {
        101,
        125,
        1};
            this.fdrGain8.Location = new System.Drawing.Point(509, 48);
            this.fdrGain8.Maximum = 125;
            this.fdrGain8.Name = "fdrGain8";
            this.fdrGain8.offset = 5;
            this.fdrGain8.offsetColor = System.Drawing.Color.Green;
            this.fdrGain8.offsetEnabled = true;
            this.fdrGain8.Selected = false;
            this.fdrGain8.ShowBorder = false;
            this.fdrGain8.Size = new System.Drawing.Size(32, 216);
            this.fdrGain8.SmallTickMarks = new int[] {
        11,
        21,
        31,
        41,
        61,
        51,
        71,
        81,
        91,
        111};
            this.fdrGain8.TabIndex = 9;
            this.fdrGain8.TabStop = false;
            this.fdrGain8.TickColor = System.Drawing.Color.Black;
            this.fdrGain8.Value = 101;
            this.fdrGain8.ZeroValue = 101;
            this.fdrGain8.ValueChanged += new System.EventHandler(this.fdrGain8_ValueChanged);
            // 
            // txtFdrGain8
            // 
            this.txtFdrGain8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain8.Location = new System.Drawing.Point(505, 264);
            this.txtFdrGain8.Name = "txtFdrGain8";
            this.txtFdrGain8.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain8.TabIndex = 12;
            this.txtFdrGain8.TabStop = false;
            this.txtFdrGain8.Text = " 0 dB";
            this.txtFdrGain8.WordWrap = false;
            this.txtFdrGain8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain8_KeyDown);
            this.txtFdrGain8.Leave += new System.EventHandler(this.txtFdrGain8_Leave);
            // 
            // txtFdrGain7
            // 
            this.txtFdrGain7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFdrGain7.Location = new System.Drawing.Point(435, 264);
            this.txtFdrGain7.Name = "txtFdrGain7";
            this.txtFdrGain7.Size = new System.Drawing.Size(38, 20);
            this.txtFdrGain7.TabIndex = 11;
            this.txtFdrGain7.TabStop = false;
            this.txtFdrGain7.Text = " 0 dB";
            this.txtFdrGain7.WordWrap = false;
            this.txtFdrGain7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFdrGain7_KeyDown);
            this.txtFdrGain7.Leave += new System.EventHandler(this.txtFdrGain7_Leave);
            // 
            // ckMute8
            // 
            this.ckMute8.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute8.BackColor = System.Drawing.Color.LightGray;
            this.ckMute8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute8.Location = new System.Drawing.Point(501, 286);
            this.ckMute8.Name = "ckMute8";
            this.ckMute8.Size = new System.Drawing.Size(44, 24);
            this.ckMute8.TabIndex = 20;
            this.ckMute8.TabStop = false;
            this.ckMute8.Text = "Mute";
            this.ckMute8.UseVisualStyleBackColor = false;
            this.ckMute8.CheckedChanged += new System.EventHandler(this.ckMute8_CheckedChanged);
            // 
            // ckMute7
            // 
            this.ckMute7.Appearance = System.Windows.Forms.Appearance.Button;
            this.ckMute7.BackColor = System.Drawing.Color.LightGray;
            this.ckMute7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckMute7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckMute7.Location = new System.Drawing.Point(431, 286);
            this.ckMute7.Name = "ckMute7";
            this.ckMute7.Size = new System.Drawing.Size(44, 24);
            this.ckMute7.TabIndex = 19;
            this.ckMute7.TabStop = false;
            this.ckMute7.Text = "Mute";
            this.ckMute7.UseVisualStyleBackColor = false;
            this.ckMute7.CheckedChanged += new System.EventHandler(this.ckMute7_CheckedChanged);
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dalvitraLogo1.Location = new System.Drawing.Point(286, 351);
            this.dalvitraLogo1.Name = "DSPLogo1";
            this.dalvitraLogo1.Size = new System.Drawing.Size(111, 21);
            this.dalvitraLogo1.TabIndex = 185;
            this.dalvitraLogo1.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(28, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 218;
            this.label2.Text = "Input Levels";
            // 
            // lblCh1
            // 
            this.lblCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh1.Location = new System.Drawing.Point(25, 0);
            this.lblCh1.Name = "lblCh1";
            this.lblCh1.Size = new System.Drawing.Size(16, 16);
            this.lblCh1.TabIndex = 219;
            this.lblCh1.Text = "1";
            // 
            // lblCh3
            // 
            this.lblCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh3.Location = new System.Drawing.Point(165, 0);
            this.lblCh3.Name = "lblCh3";
            this.lblCh3.Size = new System.Drawing.Size(16, 16);
            this.lblCh3.TabIndex = 220;
            this.lblCh3.Text = "3";
            // 
            // lblCh2
            // 
            this.lblCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh2.Location = new System.Drawing.Point(95, 0);
            this.lblCh2.Name = "lblCh2";
            this.lblCh2.Size = new System.Drawing.Size(16, 16);
            this.lblCh2.TabIndex = 221;
            this.lblCh2.Text = "2";
            // 
            // lblCh4
            // 
            this.lblCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh4.Location = new System.Drawing.Point(235, 0);
            this.lblCh4.Name = "lblCh4";
            this.lblCh4.Size = new System.Drawing.Size(16, 16);
            this.lblCh4.TabIndex = 222;
            this.lblCh4.Text = "4";
            // 
            // lblCh5
            // 
            this.lblCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh5.Location = new System.Drawing.Point(304, 0);
            this.lblCh5.Name = "lblCh5";
            this.lblCh5.Size = new System.Drawing.Size(16, 16);
            this.lblCh5.TabIndex = 223;
            this.lblCh5.Text = "5";
            // 
            // lblCh6
            // 
            this.lblCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh6.Location = new System.Drawing.Point(375, 0);
            this.lblCh6.Name = "lblCh6";
            this.lblCh6.Size = new System.Drawing.Size(16, 16);
            this.lblCh6.TabIndex = 224;
            this.lblCh6.Text = "6";
            // 
            // lblCh7
            // 
            this.lblCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh7.Location = new System.Drawing.Point(445, 0);
            this.lblCh7.Name = "lblCh7";
            this.lblCh7.Size = new System.Drawing.Size(16, 16);
            this.lblCh7.TabIndex = 225;
            this.lblCh7.Text = "7";
            // 
            // lblCh8
            // 
            this.lblCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblCh8.Location = new System.Drawing.Point(515, 0);
            this.lblCh8.Name = "lblCh8";
            this.lblCh8.Size = new System.Drawing.Size(16, 16);
            this.lblCh8.TabIndex = 226;
            this.lblCh8.Text = "8";
            // 
            // cbRouteEnable8
            // 
            this.cbRouteEnable8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable8.Location = new System.Drawing.Point(499, 33);
            this.cbRouteEnable8.Name = "cbRouteEnable8";
            this.cbRouteEnable8.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable8.TabIndex = 242;
            this.cbRouteEnable8.Text = "Enable";
            this.cbRouteEnable8.CheckedChanged += new System.EventHandler(this.cbRouteEnable8_CheckedChanged);
            // 
            // cbRouteEnable7
            // 
            this.cbRouteEnable7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable7.Location = new System.Drawing.Point(429, 33);
            this.cbRouteEnable7.Name = "cbRouteEnable7";
            this.cbRouteEnable7.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable7.TabIndex = 241;
            this.cbRouteEnable7.Text = "Enable";
            this.cbRouteEnable7.CheckedChanged += new System.EventHandler(this.cbRouteEnable7_CheckedChanged);
            // 
            // cbRouteEnable6
            // 
            this.cbRouteEnable6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable6.Location = new System.Drawing.Point(359, 33);
            this.cbRouteEnable6.Name = "cbRouteEnable6";
            this.cbRouteEnable6.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable6.TabIndex = 240;
            this.cbRouteEnable6.Text = "Enable";
            this.cbRouteEnable6.CheckedChanged += new System.EventHandler(this.cbRouteEnable6_CheckedChanged);
            // 
            // cbRouteEnable5
            // 
            this.cbRouteEnable5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable5.Location = new System.Drawing.Point(289, 33);
            this.cbRouteEnable5.Name = "cbRouteEnable5";
            this.cbRouteEnable5.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable5.TabIndex = 239;
            this.cbRouteEnable5.Text = "Enable";
            this.cbRouteEnable5.CheckedChanged += new System.EventHandler(this.cbRouteEnable5_CheckedChanged);
            // 
            // cbRouteEnable4
            // 
            this.cbRouteEnable4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable4.Location = new System.Drawing.Point(219, 33);
            this.cbRouteEnable4.Name = "cbRouteEnable4";
            this.cbRouteEnable4.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable4.TabIndex = 238;
            this.cbRouteEnable4.Text = "Enable";
            this.cbRouteEnable4.CheckedChanged += new System.EventHandler(this.cbRouteEnable4_CheckedChanged);
            // 
            // cbRouteEnable3
            // 
            this.cbRouteEnable3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable3.Location = new System.Drawing.Point(149, 33);
            this.cbRouteEnable3.Name = "cbRouteEnable3";
            this.cbRouteEnable3.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable3.TabIndex = 237;
            this.cbRouteEnable3.Text = "Enable";
            this.cbRouteEnable3.CheckedChanged += new System.EventHandler(this.cbRouteEnable3_CheckedChanged);
            // 
            // cbRouteEnable2
            // 
            this.cbRouteEnable2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable2.Location = new System.Drawing.Point(79, 33);
            this.cbRouteEnable2.Name = "cbRouteEnable2";
            this.cbRouteEnable2.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable2.TabIndex = 236;
            this.cbRouteEnable2.Text = "Enable";
            this.cbRouteEnable2.CheckedChanged += new System.EventHandler(this.cbRouteEnable2_CheckedChanged);
            // 
            // cbRouteEnable1
            // 
            this.cbRouteEnable1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbRouteEnable1.Location = new System.Drawing.Point(9, 33);
            this.cbRouteEnable1.Name = "cbRouteEnable1";
            this.cbRouteEnable1.Size = new System.Drawing.Size(59, 17);
            this.cbRouteEnable1.TabIndex = 235;
            this.cbRouteEnable1.Text = "Enable";
            this.toolTip1.SetToolTip(this.cbRouteEnable1, "Enable Input 1\'s Route to this Output");
            this.cbRouteEnable1.CheckedChanged += new System.EventHandler(this.cbRouteEnable1_CheckedChanged);
            // 
            // lblRt1
            // 
            this.lblRt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt1.Location = new System.Drawing.Point(25, 18);
            this.lblRt1.Name = "lblRt1";
            this.lblRt1.Size = new System.Drawing.Size(36, 13);
            this.lblRt1.TabIndex = 243;
            this.lblRt1.Text = "Route";
            // 
            // lblRt2
            // 
            this.lblRt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt2.Location = new System.Drawing.Point(95, 18);
            this.lblRt2.Name = "lblRt2";
            this.lblRt2.Size = new System.Drawing.Size(36, 13);
            this.lblRt2.TabIndex = 244;
            this.lblRt2.Text = "Route";
            // 
            // lblRt3
            // 
            this.lblRt3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt3.Location = new System.Drawing.Point(165, 18);
            this.lblRt3.Name = "lblRt3";
            this.lblRt3.Size = new System.Drawing.Size(36, 13);
            this.lblRt3.TabIndex = 245;
            this.lblRt3.Text = "Route";
            // 
            // lblRt4
            // 
            this.lblRt4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt4.Location = new System.Drawing.Point(235, 18);
            this.lblRt4.Name = "lblRt4";
            this.lblRt4.Size = new System.Drawing.Size(36, 13);
            this.lblRt4.TabIndex = 246;
            this.lblRt4.Text = "Route";
            // 
            // lblRt5
            // 
            this.lblRt5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt5.Location = new System.Drawing.Point(304, 18);
            this.lblRt5.Name = "lblRt5";
            this.lblRt5.Size = new System.Drawing.Size(36, 13);
            this.lblRt5.TabIndex = 247;
            this.lblRt5.Text = "Route";
            // 
            // lblRt6
            // 
            this.lblRt6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt6.Location = new System.Drawing.Point(375, 18);
            this.lblRt6.Name = "lblRt6";
            this.lblRt6.Size = new System.Drawing.Size(36, 13);
            this.lblRt6.TabIndex = 248;
            this.lblRt6.Text = "Route";
            // 
            // lblRt7
            // 
            this.lblRt7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt7.Location = new System.Drawing.Point(445, 18);
            this.lblRt7.Name = "lblRt7";
            this.lblRt7.Size = new System.Drawing.Size(36, 13);
            this.lblRt7.TabIndex = 249;
            this.lblRt7.Text = "Route";
            // 
            // lblRt8
            // 
            this.lblRt8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRt8.Location = new System.Drawing.Point(515, 18);
            this.lblRt8.Name = "lblRt8";
            this.lblRt8.Size = new System.Drawing.Size(36, 13);
            this.lblRt8.TabIndex = 250;
            this.lblRt8.Text = "Route";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cbRouteEnable8);
            this.panel1.Controls.Add(this.lblRt8);
            this.panel1.Controls.Add(this.lblRt7);
            this.panel1.Controls.Add(this.lblRt6);
            this.panel1.Controls.Add(this.lblRt5);
            this.panel1.Controls.Add(this.lblRt4);
            this.panel1.Controls.Add(this.lblRt3);
            this.panel1.Controls.Add(this.lblRt2);
            this.panel1.Controls.Add(this.lblRt1);
            this.panel1.Controls.Add(this.cbRouteEnable7);
            this.panel1.Controls.Add(this.cbRouteEnable6);
            this.panel1.Controls.Add(this.cbRouteEnable5);
            this.panel1.Controls.Add(this.cbRouteEnable4);
            this.panel1.Controls.Add(this.cbRouteEnable3);
            this.panel1.Controls.Add(this.cbRouteEnable2);
            this.panel1.Controls.Add(this.cbRouteEnable1);
            this.panel1.Controls.Add(this.lblCh8);
            this.panel1.Controls.Add(this.lblCh7);
            this.panel1.Controls.Add(this.lblCh6);
            this.panel1.Controls.Add(this.lblCh5);
            this.panel1.Controls.Add(this.lblCh4);
            this.panel1.Controls.Add(this.lblCh2);
            this.panel1.Controls.Add(this.lblCh3);
            this.panel1.Controls.Add(this.lblCh1);
            this.panel1.Controls.Add(this.txtFdrGain5);
            this.panel1.Controls.Add(this.txtFdrGain6);
            this.panel1.Controls.Add(this.txtFdrGain2);
            this.panel1.Controls.Add(this.txtFdrGain1);
            this.panel1.Controls.Add(this.txtFdrGain4);
            this.panel1.Controls.Add(this.ckMute1);
            this.panel1.Controls.Add(this.fdrGain1);
            this.panel1.Controls.Add(this.ckMute2);
            this.panel1.Controls.Add(this.txtFdrGain3);
            this.panel1.Controls.Add(this.ckMute4);
            this.panel1.Controls.Add(this.fdrGain3);
            this.panel1.Controls.Add(this.ckMute3);
            this.panel1.Controls.Add(this.fdrGain2);
            this.panel1.Controls.Add(this.txtFdrGain7);
            this.panel1.Controls.Add(this.fdrGain4);
            this.panel1.Controls.Add(this.txtFdrGain8);
            this.panel1.Controls.Add(this.fdrGain5);
            this.panel1.Controls.Add(this.fdrGain7);
            this.panel1.Controls.Add(this.ckMute5);
            this.panel1.Controls.Add(this.ckMute6);
            this.panel1.Controls.Add(this.ckMute7);
            this.panel1.Controls.Add(this.ckMute8);
            this.panel1.Controls.Add(this.fdrGain6);
            this.panel1.Controls.Add(this.fdrGain8);
            this.panel1.Location = new System.Drawing.Point(6, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 319);
            this.panel1.TabIndex = 251;
            // 
            // chkSubPreset
            // 
            this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chkSubPreset.Location = new System.Drawing.Point(155, 8);
            this.chkSubPreset.Name = "chkSubPreset";
            this.chkSubPreset.Size = new System.Drawing.Size(154, 17);
            this.chkSubPreset.TabIndex = 275;
            this.chkSubPreset.Text = "Selected for sub-presets";
            this.chkSubPreset.UseVisualStyleBackColor = false;
            this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
            // 
            // cmbLinkGroup
            // 
            this.cmbLinkGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLinkGroup.Items.AddRange(new object[] {
            "None",
            "Group 1",
            "Group 2",
            "Group 3",
            "Group 4",
            "Group 5",
            "Group 6",
            "Group 7",
            "Group 8"});
            this.cmbLinkGroup.Location = new System.Drawing.Point(59, 351);
            this.cmbLinkGroup.MaxLength = 10;
            this.cmbLinkGroup.Name = "cmbLinkGroup";
            this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLinkGroup.Size = new System.Drawing.Size(113, 21);
            this.cmbLinkGroup.TabIndex = 299;
            this.cmbLinkGroup.TabStop = false;
            this.cmbLinkGroup.Text = "Link Group";
            this.toolTip1.SetToolTip(this.cmbLinkGroup, "Select a link group (if Any) this mixer should belong to.  All Levels will be kep" +
        "t the same for all mixers on the same link Group.");
            this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(3, 354);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 300;
            this.label1.Text = "Link Group";
            // 
            // ckAssignRD8C
            // 
            this.ckAssignRD8C.BackColor = System.Drawing.Color.Transparent;
            this.ckAssignRD8C.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckAssignRD8C.Location = new System.Drawing.Point(12, 378);
            this.ckAssignRD8C.Name = "ckAssignRD8C";
            this.ckAssignRD8C.Size = new System.Drawing.Size(177, 17);
            this.ckAssignRD8C.TabIndex = 301;
            this.ckAssignRD8C.Text = "Assign RD8C Remote Mixer";
            this.toolTip1.SetToolTip(this.ckAssignRD8C, "Will Assign the RD8C to Offset the Mixer Levels of this Output Mixer.");
            this.ckAssignRD8C.UseVisualStyleBackColor = false;
            this.ckAssignRD8C.CheckedChanged += new System.EventHandler(this.ckAssignRD8C_CheckedChanged);
            // 
            // ckEnableDucking
            // 
            this.ckEnableDucking.BackColor = System.Drawing.Color.Transparent;
            this.ckEnableDucking.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckEnableDucking.Location = new System.Drawing.Point(178, 351);
            this.ckEnableDucking.Name = "ckEnableDucking";
            this.ckEnableDucking.Size = new System.Drawing.Size(108, 34);
            this.ckEnableDucking.TabIndex = 302;
            this.ckEnableDucking.Text = "Enable Ducking At Mixer";
            this.ckEnableDucking.UseVisualStyleBackColor = false;
            this.ckEnableDucking.CheckedChanged += new System.EventHandler(this.ckEnableDucking_CheckedChanged);
            // 
            // frm8inMixer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(572, 397);
            this.Controls.Add(this.ckEnableDucking);
            this.Controls.Add(this.ckAssignRD8C);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbLinkGroup);
            this.Controls.Add(this.chkSubPreset);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frm8inMixer";
            this.Text = "Input Mixer";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Events & EventHandlers
		/// <summary>
		/// A right-click opens a context menu, but only when a device, its access object, a mixer
		/// and the shared clipboard are all present, and the user holds at least one of the listed
		/// rights.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// _device is dereferenced before the other checks, so this relies on device having
			// been set before the user can click.
			if((e.Button == MouseButtons.Right) && (_device.deviceAccess != null) && (_mixer != null) && (clipboard.SoftwareClipboard != null))
			{
				// Any one of these four rights is enough. Chan_Control is asked about this mixer's
				// own channel type, so a user limited to that channel type still gets the menu.
				if((_device.deviceAccess.Audio_Only_Access == true) || 
					(_device.deviceAccess.Full_Access == true) ||
					(_device.deviceAccess.Audio_Parameter_Access == true) ||
					(_device.deviceAccess.Chan_Control(_mixer.ChannelType) == true))
				{
		
					// The menu is built fresh on each click so that check marks and the Paste
					// entry reflect the current state.
					ContextMenuStrip contMenu = new ContextMenuStrip();

					// The Bypass item shows the mixer's bypass state at the time of the click.
					// Clicking it toggles that state through onBypassClick.
					if(_mixer.SupportsBypass)
					{
						ToolStripMenuItem menuBypass = new ToolStripMenuItem("Bypass", null, new EventHandler(onBypassClick));
						menuBypass.Checked = _mixer.Bypass;
						contMenu.Items.Add(menuBypass);
					}

					// The sub-preset item and its separator are added together. Without sub-preset
					// support, Copy is the first item.
					if(_mixer.SubPresetSupported)
					{
						ToolStripMenuItem menuSubPre = new ToolStripMenuItem("Selected for sub-preset", null, new EventHandler(onSubPreAddClick));
						menuSubPre.Checked = _mixer.SubPresetSelected;
						// The separator divides the state toggles above it from Copy and Paste
						// below it.
						ToolStripSeparator sep = new ToolStripSeparator();
						contMenu.Items.Add(menuSubPre);
						contMenu.Items.Add(sep);
					}

					// Both items are built on every click, but the Paste item stays unused unless
					// the clipboard tags match below.
					ToolStripMenuItem menuCopy = new ToolStripMenuItem("Copy Function", null, new EventHandler(onCopyClick));
					ToolStripMenuItem menuPaste = new ToolStripMenuItem("Paste Function", null, new EventHandler(onPasteClick));
					contMenu.Items.Add(menuCopy);

					// Paste is offered only when the clipboard holds a DSP function whose type
					// string matches this mixer's type. This keeps a different function's settings
					// from being loaded into this mixer.
					if(clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
					{
						// The mixer type is compared as its ToString text, which is the same form
						// onCopyClick stores in ClipboardString2.
						if(clipboard.SoftwareClipboard.ClipboardString2 == _mixer.type.ToString())
						{
								contMenu.Items.Add(menuPaste);
						}
					}
				
					// e.X and e.Y are client coordinates, so they are converted to screen
					// coordinates for the menu position.
					contMenu.Show(PointToScreen(new Point(e.X, e.Y)));
				}

			}
		}
		/// <summary>
		/// Flips the mixer's current value rather than using the menu item's check mark. A bypass
		/// change made after the menu opened is therefore still toggled correctly.
		/// </summary>
		private void onBypassClick(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				_mixer.Bypass = !_mixer.Bypass;
			}
		}
		/// <summary>
		/// Also a toggle of the mixer's current value. The checkbox on the form is updated by
		/// _mixer_onSubPresetSelectedChange when the mixer raises that event.
		/// </summary>
		private void onSubPreAddClick(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				_mixer.SubPresetSelected = !_mixer.SubPresetSelected;
			}
		}
		/// <summary>
		/// The clipboard lock is held while the stream is written and both tag strings are set. A
		/// paste therefore never sees a new stream with old tags, or the reverse.
		/// </summary>
		private void onCopyClick(object sender, System.EventArgs e)
		{
			// Copy needs both the mixer and the shared clipboard. With either one missing, the
			// click does nothing.
			if((_mixer != null) && (clipboard.SoftwareClipboard != null))
			{
				// Taken before a new stream is created, so no other user of the shared clipboard
				// can read it halfway written.
				clipboard.SoftwareClipboard.acquireLock();
				// The mixer writes its settings into a fresh clipboard stream as UTF-8.
				_mixer.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new UTF8Encoding());
				// The first tag marks the kind of content and the second the mixer type. OnMouseUp
				// checks both before it offers Paste.
				clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
				clipboard.SoftwareClipboard.ClipboardString2 = _mixer.type.ToString();
				// Released only after both tags are set, which keeps the stream and tags
				// consistent for the next reader.
				clipboard.SoftwareClipboard.releaseLock();
			}
		}
		/// <summary>
		/// Loads the clipboard stream into this mixer under the clipboard lock. The menu only shows
		/// Paste after the type check in OnMouseUp.
		/// </summary>
		private void onPasteClick(object sender, System.EventArgs e)
		{
			// Same preconditions as copy. Without a mixer or clipboard, nothing is read.
			if((_mixer != null) && (clipboard.SoftwareClipboard != null))
			{
				clipboard.SoftwareClipboard.acquireLock();
				// The finally block releases the lock even if loading throws. The exception itself
				// still propagates to the menu click.
				try
				{
					// The controls are not refreshed here. They change only through the change
					// events the mixer raises while it loads.
					_mixer.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
				}
				finally
				{
					clipboard.SoftwareClipboard.releaseLock();
				}
			}
		}

		/// <summary>
		/// Swapping devices first detaches every handler from the old device and then attaches them
		/// to the new one, so events from the old device no longer reach this form.
		/// </summary>
		public CalmeVan.DalvitraDevice device
		{
			// Returns the field as is, which may be null before a device is set or after Dispose.
			get
			{
				return _device;
			}
			// Assigning the same device again still detaches and reattaches every handler and
			// refreshes the display, so it is harmless but not free.
			set
			{
				// Removal mirrors the subscription branches below. Device type 14 is handled as an
				// NERackmountDevice; every other non-PEMultiAmp type has no options handler.
				if(_device != null)
				{
                    // PEMultiAmpDevice is tested first, so the type-14 cast is reached only for
                    // devices that are not PEMultiAmpDevice.
                    if (_device is PEMultiAmpDevice)
                    {
                        ((PEMultiAmpDevice)_device).onInstalledOptionsChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                    }
                    else if (_device.DeviceType == 14)
                    {
                        ((NERackmountDevice)_device).onInstalledOptionsChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
                    }

                    // Mirrors the subscription to the remote's presence event made in the lower
                    // half of this setter.
                    if (_device is IRemotes)
                    {
						// _rd8c is reread from the old device so that the handler is removed from
						// the same object it was added to.
						_rd8c = ((IRemotes)_device).RD8C;
						_rd8c.onRd8cPresentChange -= new delegateUIEvent(RD8C_onRd8cPresentChange);
					}

					// The old device's deviceAccess is dereferenced without a null check, matching
					// the subscription made when that device was set.
					_device.deviceAccess.AccessChange -= new delegateUIEvent(onAccessChange);

					// Link-name events rebuild the combo list. Removing the handler stops the old
					// device's group names from overwriting the new ones.
					if(_device is ILinking)
					{
						((ILinking)_device).linkManager.onLinkNameChange -= new delegateLinkNameEvent(linkManager_onLinkNameChange);
					}
				}

				// From here on, null means no device. Nothing is subscribed and the controls keep
				// their last state.
				_device = value;

                // Subscriptions follow the same type tests as the removals above. Each handler
                // added here is removed the next time a device is set.
                if (_device != null)
                {
					// Refreshes the controls before subscribing. initDisplay does nothing until a
					// handle exists and a mixer is set.
					initDisplay();

                    // Only devices implementing IRemotes have a remote whose presence can show or
                    // hide the assign checkbox.
                    if (_device is IRemotes)
                    {
						_rd8c = ((IRemotes)_device).RD8C;
						// _rd8c keeps the remote of the current device. _mixer_onRD8CAssignChange
						// returns early while it is null.
						_rd8c.onRd8cPresentChange += new delegateUIEvent(RD8C_onRd8cPresentChange);
					}

                    // Only these two device kinds raise installed-options changes. For other
                    // devices the columns keep their designer visibility and the panel keeps its
                    // designer width.
                    if (_device is PEMultiAmpDevice)
                    {
                        ((PEMultiAmpDevice)_device).onInstalledOptionsChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                    }
                    else if (_device.DeviceType == 14)
                    {
                        ((NERackmountDevice)_device).onInstalledOptionsChange += new delegateUIEvent(_device_onInstalledOptionsChange);
                    }

                    // Access changes enable or disable the panel, the link group box and the
                    // assign checkbox through onAccessChange.
                    _device.deviceAccess.AccessChange += new delegateUIEvent(onAccessChange);

					// Devices without linking get no name events, and their combo holds only
					// "None".
					if(_device is ILinking)
					{
						((ILinking)_device).linkManager.onLinkNameChange += new delegateLinkNameEvent(linkManager_onLinkNameChange);
					}
				}
			}
		}
		/// <summary>
		/// Full refresh in a fixed order. First installed options (visibility, layout and form
		/// width), then ducking visibility, link group names, access rights, remote presence, and
		/// finally the mixer values. Requires a device, a mixer and a created handle.
		/// </summary>
		void initDisplay()
		{
			// All three are needed because the steps below read the device, the mixer and the
			// controls. Whichever of the device setter, the mixer's arrival or OnHandleCreated
			// comes last does the real fill.
			if((_device != null) && (IsHandleCreated == true) && (_mixer != null))
			{
				// Runs first because it can hide columns and resize the panel and form before the
				// values are drawn.
				_device_onInstalledOptionsChange();

				// Ducking visibility is set only here, so it follows the mixer that is set when
				// the display is refreshed.
				ckEnableDucking.Visible = _mixer.SupportsDucking;

				// Passing null and false rebuilds the link group list and then reselects the
				// mixer's group.
				linkManager_onLinkNameChange(null, false);
            
				// Access is applied after the list is rebuilt, so the freshly filled combo gets
				// the right Enabled state.
				onAccessChange();

				// Remote presence is shown before mixerInit, which may then lock the level
				// controls if the remote is assigned.
				RD8C_onRd8cPresentChange();

				// Mixer values go last, once layout, lists and enabled states are in place.
				mixerInit();
			}
		}

		/// <summary>
		/// Events may arrive on a non-UI thread. The handle and disposed checks come first because
		/// BeginInvoke needs a live handle. The call is then re-posted to the UI thread.
		/// </summary>
		void RD8C_onRd8cPresentChange()
		{
			// A form that is closed, not yet shown, or has no device ignores the event.
			// BeginInvoke would fail without a live handle.
			if (IsHandleCreated == false || IsDisposed == true || (_device == null))
			{
				return;
			}
			
			// On a worker thread the method re-posts itself and returns. The posted call passes
			// these checks again on the UI thread, so a form disposed in between still returns
			// early.
			if (this.InvokeRequired == true)
			{
				// BeginInvoke returns without waiting, so the event source is not blocked by the
				// UI thread.
				BeginInvoke(new delegateUIEvent(RD8C_onRd8cPresentChange), new object[] {});
			}
			else
			{
				// For devices without remotes, the assign checkbox keeps its current visibility.
				if(_device is IRemotes)
				{
					// The assign checkbox is shown only while the remote reports itself present.
					ckAssignRD8C.Visible = ((IRemotes)_device).RD8C.RD8CPresent;
				}
			}
		}

		/// <summary>
		/// Rebuilds the link group list from the device's link manager. Item 0 is always "None",
		/// and group i becomes item i + 1. Devices without linking get only "None".
		/// </summary>
		void linkManager_onLinkNameChange(linkGroup linkGroup, bool networkUpdate)
		{
			// Same guard as the other device handlers. No device means no link manager to read.
			if (IsHandleCreated == false || IsDisposed == true || (_device == null))
			{
				return;
			}
			
			if (this.InvokeRequired == true)
			{
				// The original arguments are passed on so the posted call has the same signature,
				// even though the UI branch does not use them.
				BeginInvoke(new delegateLinkNameEvent(linkManager_onLinkNameChange), new object[] {linkGroup, networkUpdate});
			}
			else
			{
				// The designer's fixed "Group 1" to "Group 8" entries are replaced on the first
				// rebuild by the names the device supplies.
				cmbLinkGroup.Items.Clear();
				cmbLinkGroup.Items.Add("None");

				if((_device is ILinking) && (((ILinking)_device).linkManager != null))
				{
					// The count comes from the device's link manager, so a device with three
					// groups gives a list of four items including "None".
					for(int i=0; i<((ILinking)_device).linkManager.NumberLinkGroups; ++i)
					{
						// The group name is used as is. Group i lands at item i + 1, the index
						// _mixer_linkGroupChange selects for group i.
						cmbLinkGroup.Items.Add(((ILinking)_device).linkManager.getLinkGroup(i).Name);
					}
				}

				// Reselects the mixer's group, because clearing the items also clears the
				// selection.
				_mixer_linkGroupChange();
            }
		}

        /// <summary>
        /// Shows input columns according to the installed options. On a PEMultiAmp, inputs 1–4 need
        /// dsp1 and inputs 5–8 need dsp2. Inputs 3 and 4 also need more than 2 or 3 input channels.
        /// On device type 14, inputs 5–8 appear when the unit has that many inputs or has
        /// netAudioMatrix.
        /// </summary>
        void _device_onInstalledOptionsChange()
        {
            // Uses the same handle, disposed and device guard as the other device event handlers.
            if (IsHandleCreated == false || IsDisposed == true || (_device == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                // Posted to the UI thread because control visibility and sizes must be changed
                // there.
                BeginInvoke(new delegateUIEvent(_device_onInstalledOptionsChange), new object[] { });
            }
            else
            {
                // PEMultiAmp units split inputs into two DSP banks. Columns 1–4 depend on dsp1 and
                // columns 5–8 on dsp2.
                if (_device is PEMultiAmpDevice)
                {
                    PEMultiAmpDevice dev = (PEMultiAmpDevice)_device;

                    // Inputs 1 and 2 need only dsp1. For example, a unit with dsp1 and two input
                    // channels shows columns 1 and 2 and hides 3 and 4.
                    ckMute1.Visible = (dev.dsp1Installed == true);
                    ckMute2.Visible = (dev.dsp1Installed == true);
                    // numberInputChannels is called again for every control. A count of 3 shows
                    // column 3 but not column 4.
                    ckMute3.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 2);
                    ckMute4.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 3);
                    // Inputs 5–8 follow dsp2 alone, with no channel-count test.
                    ckMute5.Visible = (dev.dsp2Installed == true);
                    ckMute6.Visible = (dev.dsp2Installed == true);
                    ckMute7.Visible = (dev.dsp2Installed == true);
                    ckMute8.Visible = (dev.dsp2Installed == true);

                    // Faders use the same rules as the mute buttons above, so each column is shown
                    // or hidden as a whole.
                    fdrGain1.Visible = (dev.dsp1Installed == true);
                    fdrGain2.Visible = (dev.dsp1Installed == true);
                    fdrGain3.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 2);
                    fdrGain4.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 3);
                    fdrGain5.Visible = (dev.dsp2Installed == true);
                    fdrGain6.Visible = (dev.dsp2Installed == true);
                    fdrGain7.Visible = (dev.dsp2Installed == true);
                    fdrGain8.Visible = (dev.dsp2Installed == true);

                    // Route boxes follow the same rule per column.
                    cbRouteEnable1.Visible = (dev.dsp1Installed == true);
                    cbRouteEnable2.Visible = (dev.dsp1Installed == true);
                    cbRouteEnable3.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 2);
                    cbRouteEnable4.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 3);
                    cbRouteEnable5.Visible = (dev.dsp2Installed == true);
                    cbRouteEnable6.Visible = (dev.dsp2Installed == true);
                    cbRouteEnable7.Visible = (dev.dsp2Installed == true);
                    cbRouteEnable8.Visible = (dev.dsp2Installed == true);

                    // Text boxes follow the same rule per column.
                    txtFdrGain1.Visible = (dev.dsp1Installed == true);
                    txtFdrGain2.Visible = (dev.dsp1Installed == true);
                    txtFdrGain3.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 2);
                    txtFdrGain4.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 3);
                    txtFdrGain5.Visible = (dev.dsp2Installed == true);
                    txtFdrGain6.Visible = (dev.dsp2Installed == true);
                    txtFdrGain7.Visible = (dev.dsp2Installed == true);
                    txtFdrGain8.Visible = (dev.dsp2Installed == true);

                    // Input number labels follow the same rule per column.
                    lblCh1.Visible = (dev.dsp1Installed == true);
                    lblCh2.Visible = (dev.dsp1Installed == true);
                    lblCh3.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 2);
                    lblCh4.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 3);
                    lblCh5.Visible = (dev.dsp2Installed == true);
                    lblCh6.Visible = (dev.dsp2Installed == true);
                    lblCh7.Visible = (dev.dsp2Installed == true);
                    lblCh8.Visible = (dev.dsp2Installed == true);

                    // "Route" labels follow the same rule per column, so no caption is left above
                    // a hidden control.
                    lblRt1.Visible = (dev.dsp1Installed == true);
                    lblRt2.Visible = (dev.dsp1Installed == true);
                    lblRt3.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 2);
                    lblRt4.Visible = (dev.dsp1Installed == true) && (dev.numberInputChannels() > 3);
                    lblRt5.Visible = (dev.dsp2Installed == true);
                    lblRt6.Visible = (dev.dsp2Installed == true);
                    lblRt7.Visible = (dev.dsp2Installed == true);
                    lblRt8.Visible = (dev.dsp2Installed == true);

                    // When only dsp2 is installed, inputs 5–8 are moved into the columns of inputs
                    // 1–4 so that the narrow panel shows them.
                    if ((dev.dsp2Installed == true) && (dev.dsp1Installed == false))
                    {
                        // For example, mute 5 moves from X 291 to mute 1's X of 11. Columns 1–4
                        // are hidden in this case, so nothing overlaps.
                        ckMute5.Location = ckMute1.Location;
                        ckMute6.Location = ckMute2.Location;
                        ckMute7.Location = ckMute3.Location;
                        ckMute8.Location = ckMute4.Location;
                        fdrGain5.Location = fdrGain1.Location;
                        fdrGain6.Location = fdrGain2.Location;
                        fdrGain7.Location = fdrGain3.Location;
                        fdrGain8.Location = fdrGain4.Location;
                        cbRouteEnable5.Location = cbRouteEnable1.Location;
                        cbRouteEnable6.Location = cbRouteEnable2.Location;
                        cbRouteEnable7.Location = cbRouteEnable3.Location;
                        cbRouteEnable8.Location = cbRouteEnable4.Location;
                        txtFdrGain5.Location = txtFdrGain1.Location;
                        txtFdrGain6.Location = txtFdrGain2.Location;
                        txtFdrGain7.Location = txtFdrGain3.Location;
                        txtFdrGain8.Location = txtFdrGain4.Location;
                        lblCh5.Location = lblCh1.Location;
                        lblCh6.Location = lblCh2.Location;
                        lblCh7.Location = lblCh3.Location;
                        lblCh8.Location = lblCh4.Location;
                        lblRt5.Location = lblRt1.Location;
                        lblRt6.Location = lblRt2.Location;
                        lblRt7.Location = lblRt3.Location;
                        lblRt8.Location = lblRt4.Location;
                    }
                    else
                    {
                        // Otherwise they go back to their designer columns, which are 70 pixels
                        // apart and start at the fifth column. This undoes any earlier shift if
                        // options change while the window is open.
                        ckMute5.Location = new Point(291, ckMute1.Location.Y);
                        // The Y is taken from the matching control in the first bank, which shares
                        // the same row.
                        ckMute6.Location = new Point(361, ckMute2.Location.Y);
                        ckMute7.Location = new Point(431, ckMute3.Location.Y);
                        ckMute8.Location = new Point(501, ckMute4.Location.Y);
                        // Fader 5 returns to X 299, which is fader 1's X of 19 plus 4 × 70.
                        fdrGain5.Location = new Point(299, fdrGain1.Location.Y);
                        fdrGain6.Location = new Point(369, fdrGain2.Location.Y);
                        fdrGain7.Location = new Point(439, fdrGain3.Location.Y);
                        fdrGain8.Location = new Point(509, fdrGain4.Location.Y);
                        // Route box 5 returns to X 289, which is route box 1's X of 9 plus 280.
                        cbRouteEnable5.Location = new Point(289, cbRouteEnable1.Location.Y);
                        cbRouteEnable6.Location = new Point(359, cbRouteEnable2.Location.Y);
                        cbRouteEnable7.Location = new Point(429, cbRouteEnable3.Location.Y);
                        cbRouteEnable8.Location = new Point(499, cbRouteEnable4.Location.Y);
                        // Text box 5 returns to X 295, which is text box 1's X of 15 plus 280.
                        txtFdrGain5.Location = new Point(295, txtFdrGain1.Location.Y);
                        txtFdrGain6.Location = new Point(365, txtFdrGain2.Location.Y);
                        txtFdrGain7.Location = new Point(435, txtFdrGain3.Location.Y);
                        txtFdrGain8.Location = new Point(505, txtFdrGain4.Location.Y);
                        // Label 5 returns to X 304, nine pixels short of 25 + 280. That is the
                        // designer position of lblCh5 and lblRt5.
                        lblCh5.Location = new Point(304, lblCh1.Location.Y);
                        lblCh6.Location = new Point(375, lblCh2.Location.Y);
                        lblCh7.Location = new Point(445, lblCh3.Location.Y);
                        lblCh8.Location = new Point(515, lblCh4.Location.Y);
                        lblRt5.Location = new Point(304, lblRt1.Location.Y);
                        lblRt6.Location = new Point(375, lblRt2.Location.Y);
                        lblRt7.Location = new Point(445, lblRt3.Location.Y);
                        lblRt8.Location = new Point(515, lblRt4.Location.Y);
                    }

                    // Exactly one DSP bank means four columns, so the panel is narrowed to 281 and
                    // the form to 303. Both or neither uses the full 560/578 width.
                    if (((((PEMultiAmpDevice)_device).dsp2Installed == true) && (((PEMultiAmpDevice)_device).dsp1Installed == false)) ||
                        ((((PEMultiAmpDevice)_device).dsp2Installed == false) && (((PEMultiAmpDevice)_device).dsp1Installed == true)))
                    {
                        // With only dsp1, columns 5–8 are hidden and columns 1–4 fit in 281. With
                        // only dsp2, those columns were moved into the same space above.
                        panel1.Size = new Size(281, panel1.Size.Height);
                        // Size sets the outer form size. AutoSize, enabled on Load, may then
                        // adjust it to fit the panel.
                        Size = new Size(303, Size.Height);
                    }
                    else
                    {
                        // With neither bank installed, the full width is used even though every
                        // column is hidden.
                        panel1.Size = new Size(560, panel1.Size.Height);
                        Size = new Size(578, Size.Height);
                    }
                }
                else if (_device.DeviceType == 14)
                {
                    // This branch only shows or hides columns 5–8. Columns 1–4 keep their current
                    // visibility, and columns 5–8 keep their current locations.
                    NERackmountDevice dev = (NERackmountDevice)_device;

                    // Column n appears when the unit has at least n inputs, or always when
                    // netAudioMatrix is set. For example, six inputs without it show columns 5 and
                    // 6 and hide 7 and 8.
                    ckMute5.Visible = (dev.numberInputChannels() >= 5) || (dev.netAudioMatrix == true);
                    ckMute6.Visible = (dev.numberInputChannels() >= 6) || (dev.netAudioMatrix == true);
                    ckMute7.Visible = (dev.numberInputChannels() >= 7) || (dev.netAudioMatrix == true);
                    ckMute8.Visible = (dev.numberInputChannels() >= 8) || (dev.netAudioMatrix == true);

                    // Faders use the same per-column test as the mute buttons above.
                    fdrGain5.Visible = (dev.numberInputChannels() >= 5) || (dev.netAudioMatrix == true);
                    fdrGain6.Visible = (dev.numberInputChannels() >= 6) || (dev.netAudioMatrix == true);
                    fdrGain7.Visible = (dev.numberInputChannels() >= 7) || (dev.netAudioMatrix == true);
                    fdrGain8.Visible = (dev.numberInputChannels() >= 8) || (dev.netAudioMatrix == true);

                    // Route boxes use the same per-column test.
                    cbRouteEnable5.Visible = (dev.numberInputChannels() >= 5) || (dev.netAudioMatrix == true);
                    cbRouteEnable6.Visible = (dev.numberInputChannels() >= 6) || (dev.netAudioMatrix == true);
                    cbRouteEnable7.Visible = (dev.numberInputChannels() >= 7) || (dev.netAudioMatrix == true);
                    cbRouteEnable8.Visible = (dev.numberInputChannels() >= 8) || (dev.netAudioMatrix == true);

                    // Text boxes use the same per-column test.
                    txtFdrGain5.Visible = (dev.numberInputChannels() >= 5) || (dev.netAudioMatrix == true);
                    txtFdrGain6.Visible = (dev.numberInputChannels() >= 6) || (dev.netAudioMatrix == true);
                    txtFdrGain7.Visible = (dev.numberInputChannels() >= 7) || (dev.netAudioMatrix == true);
                    txtFdrGain8.Visible = (dev.numberInputChannels() >= 8) || (dev.netAudioMatrix == true);

                    // Input number labels use the same per-column test.
                    lblCh5.Visible = (dev.numberInputChannels() >= 5) || (dev.netAudioMatrix == true);
                    lblCh6.Visible = (dev.numberInputChannels() >= 6) || (dev.netAudioMatrix == true);
                    lblCh7.Visible = (dev.numberInputChannels() >= 7) || (dev.netAudioMatrix == true);
                    lblCh8.Visible = (dev.numberInputChannels() >= 8) || (dev.netAudioMatrix == true);

                    // "Route" labels use the same per-column test.
                    lblRt5.Visible = (dev.numberInputChannels() >= 5) || (dev.netAudioMatrix == true);
                    lblRt6.Visible = (dev.numberInputChannels() >= 6) || (dev.netAudioMatrix == true);
                    lblRt7.Visible = (dev.numberInputChannels() >= 7) || (dev.netAudioMatrix == true);
                    lblRt8.Visible = (dev.numberInputChannels() >= 8) || (dev.netAudioMatrix == true);

                    // Four inputs or fewer and no network matrix means only four columns are
                    // needed. The same narrow width is used as for a single bank.
                    if ((dev.numberInputChannels() <= 4) && (dev.netAudioMatrix == false))
                    {
                        // For example, a four-input unit without netAudioMatrix gets the 281-pixel
                        // panel, matching its four visible columns.
                        panel1.Size = new Size(281, panel1.Size.Height);
                        Size = new Size(303, Size.Height);
                    }
                    else
                    {
                        // Five or more inputs, or a network matrix, need all eight column
                        // positions.
                        panel1.Size = new Size(560, panel1.Size.Height);
                        Size = new Size(578, Size.Height);
                    }
                }
			}
		}

		/// <summary>
		/// Swapping mixers detaches all six handlers from the old mixer before attaching them to
		/// the new one. mixerInit runs first, so the controls show the new values before any change
		/// events arrive.
		/// </summary>
		public CalmeVan.Dalvitra_Devices.DSP_Functions.mixer8inFunc mixer
		{
			// Returns the field, which is null before a mixer is set and after Dispose.
			get
			{
				return _mixer;
			}
			set
			{
				// All six handlers are removed from the old mixer, so its events stop updating
				// this form.
				if(_mixer != null)
				{
					_mixer.onInputEnabledChange -= new delegateUIEvent(_mixer_onInputEnabledChange);
					_mixer.channelChange -= new delegateUIEvent(_mixer_channelChange);
					_mixer.linkGroupChange -= new delegateUIEvent(_mixer_linkGroupChange);
					_mixer.onSubPresetSelectedChange -= new delegateUIEvent(_mixer_onSubPresetSelectedChange);
					_mixer.onRD8CAssignChange -= new delegateUIEvent(_mixer_onRD8CAssignChange);
					_mixer.onDuckingEnableChange -= new delegateUIEvent(_mixer_onDuckingEnableChange);
				}

				// Null is accepted. The controls then keep their last values, and the user
				// handlers stop writing.
				_mixer = value;

				if(_mixer != null)
				{
					// mixerInit needs a handle. Before one exists this does nothing, and
					// OnHandleCreated fills the values later through initDisplay, but only once a
					// device is set too.
					mixerInit();

					// Subscriptions come after mixerInit, so the first fill is not repeated by
					// events fired during it.
					_mixer.onInputEnabledChange += new delegateUIEvent(_mixer_onInputEnabledChange);
					_mixer.channelChange += new delegateUIEvent(_mixer_channelChange);
					_mixer.linkGroupChange += new delegateUIEvent(_mixer_linkGroupChange);
					_mixer.onSubPresetSelectedChange += new delegateUIEvent(_mixer_onSubPresetSelectedChange);
					_mixer.onRD8CAssignChange += new delegateUIEvent(_mixer_onRD8CAssignChange);
					_mixer.onDuckingEnableChange += new delegateUIEvent(_mixer_onDuckingEnableChange);
				}
			}
		}

		/// <summary>
		/// Ticks the ducking box to match the mixer. Marshalled to the UI thread like the other
		/// event handlers.
		/// </summary>
		void _mixer_onDuckingEnableChange()
		{
            // Guard shared by every mixer event handler: no handle, a disposed form or no mixer
            // means nothing to draw.
            if (IsHandleCreated == false || IsDisposed == true || (_mixer == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                // Re-posted to the UI thread, where the guard above runs again before the checkbox
                // changes.
                BeginInvoke(new delegateUIEvent(_mixer_onDuckingEnableChange), new object[] {});
            }
            else
            {
				// If the value differs, CheckedChanged fires and ckEnableDucking_CheckedChanged
				// writes the same value back to the mixer.
				ckEnableDucking.Checked = _mixer.DuckingEnabled;
			}
		}

		/// <summary>
		/// Mirrors the mixer's remote assignment and locks the level controls while the remote is
		/// assigned. Mute and route switches stay usable. Does nothing while no remote object is
		/// held.
		/// </summary>
		void _mixer_onRD8CAssignChange()
		{
            // Without a remote object the method returns, so for devices without remotes the level
            // controls are never locked by it.
            if (IsHandleCreated == false || IsDisposed == true || (_mixer == null) || (_rd8c == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                // Posted without arguments because the method reads everything from _mixer.
                BeginInvoke(new delegateUIEvent(_mixer_onRD8CAssignChange), new object[] {});
            }
            else
            {
				// A change here raises ckAssignRD8C_CheckedChanged, which writes the same value
				// back to the mixer.
				ckAssignRD8C.Checked = _mixer.AssignRD8C;

				// While the remote is assigned, all sixteen level controls are disabled together,
				// including those in hidden columns.
				if(_mixer.AssignRD8C)
				{
					fdrGain1.Enabled = false;
					fdrGain2.Enabled = false;
					fdrGain3.Enabled = false;
					fdrGain4.Enabled = false;
					fdrGain5.Enabled = false;
					fdrGain6.Enabled = false;
					fdrGain7.Enabled = false;
					fdrGain8.Enabled = false;
					txtFdrGain1.Enabled = false;
					txtFdrGain2.Enabled = false;
					txtFdrGain3.Enabled = false;
					txtFdrGain4.Enabled = false;
					txtFdrGain5.Enabled = false;
					txtFdrGain6.Enabled = false;
					txtFdrGain7.Enabled = false;
					txtFdrGain8.Enabled = false;
				}
				else
				{
					// Unassigning re-enables all of them. The panel's own Enabled state from
					// onAccessChange still applies on top.
					fdrGain1.Enabled = true;
					fdrGain2.Enabled = true;
					fdrGain3.Enabled = true;
					fdrGain4.Enabled = true;
					fdrGain5.Enabled = true;
					fdrGain6.Enabled = true;
					fdrGain7.Enabled = true;
					fdrGain8.Enabled = true;
					txtFdrGain1.Enabled = true;
					txtFdrGain2.Enabled = true;
					txtFdrGain3.Enabled = true;
					txtFdrGain4.Enabled = true;
					txtFdrGain5.Enabled = true;
					txtFdrGain6.Enabled = true;
					txtFdrGain7.Enabled = true;
					txtFdrGain8.Enabled = true;
				}
			}
		}

        /// <summary>
        /// Pulls every mixer value into the controls. Does nothing before the handle exists,
        /// because the event handlers it calls would return early anyway.
        /// </summary>
        void mixerInit()
        {
			// Every step below has its own handle check as well. This outer check just skips the
			// whole set at once.
			if(IsHandleCreated == true)
			{
				// Gains and mutes come first. Each step reads the mixer on its own, so the order
				// only affects which controls are redrawn first.
				_mixer_channelChange();
				_mixer_onInputEnabledChange();
				// Selects the mixer's group in the current list. If the list has not been rebuilt
				// yet, a high group may find no matching item.
				_mixer_linkGroupChange();
				_mixer_onDuckingEnableChange();
				// Runs after the faders are set, so locking them for an assigned remote does not
				// block the values just drawn.
				_mixer_onRD8CAssignChange();

				// Sub-preset visibility depends only on the mixer, so it is set here rather than
				// in a device handler.
				chkSubPreset.Visible = _mixer.SubPresetSupported;
				chkSubPreset.Checked = _mixer.SubPresetSelected;
			}
        }


		/// <summary>
		/// The combo index is the mixer's group + 1, so group -1 selects "None". A group beyond the
		/// current list is left unselected rather than throwing.
		/// </summary>
		void _mixer_linkGroupChange()
		{
            if (IsHandleCreated == false || IsDisposed == true || (_mixer == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                BeginInvoke(new delegateUIEvent(_mixer_linkGroupChange), new object[] {});
            }
            else
            {
				// For example, linkGroup 2 selects index 3, the third group name. With only "None"
				// in the list, any group of 0 or more is skipped.
				if(_mixer.linkGroup + 1 < cmbLinkGroup.Items.Count)
				{
					// Setting SelectedIndex raises cmbLinkGroup_SelectedIndexChanged when the
					// index changes, which writes the same group back to the mixer.
					cmbLinkGroup.SelectedIndex = _mixer.linkGroup + 1;
				}
			}
		}

        /// <summary>
        /// Keeps the sub-preset checkbox in step with the mixer, using the same guard and
        /// re-posting as the other mixer handlers.
        /// </summary>
        void _mixer_onSubPresetSelectedChange()
        {
            if (IsHandleCreated == false || IsDisposed == true || (_mixer == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                BeginInvoke(new delegateUIEvent(_mixer_onSubPresetSelectedChange), new object[] {});
            }
            else
            {
                // A changed value raises chkSubPreset_CheckedChanged, which writes the same value
                // back to the mixer.
                chkSubPreset.Checked = _mixer.SubPresetSelected;
            }
		}

		/// <summary>
		/// Converts each input's dB gain into a fader position: position = (dB + 51) * 2 - 1. For
		/// example, 0 dB gives 101 (the fader's ZeroValue), +12 dB gives 125 (its Maximum), and
		/// -50.5 dB gives 0. The result is clamped to the fader range. At -51 dB or below, the text
		/// reads "OFF".
		/// </summary>
		void _mixer_channelChange()
		{
            if (IsHandleCreated == false || IsDisposed == true || (_mixer == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                BeginInvoke(new delegateUIEvent(_mixer_channelChange), new object[] {});
            }
            else
            {
                // Assigning Checked raises ckMute1_CheckedChanged when the state changes. That
                // writes the mute back to the mixer and colors the button, which is how muted
                // inputs turn red on first display.
                ckMute1.Checked = _mixer.getInputMute(0);
				ckMute2.Checked = _mixer.getInputMute(1);
				ckMute3.Checked = _mixer.getInputMute(2);
				ckMute4.Checked = _mixer.getInputMute(3);
				ckMute5.Checked = _mixer.getInputMute(4);
				ckMute6.Checked = _mixer.getInputMute(5);
				ckMute7.Checked = _mixer.getInputMute(6);
				ckMute8.Checked = _mixer.getInputMute(7);

				// The clamp keeps out-of-range gains from throwing when assigned to the fader
				// Value.
				float t = ((_mixer.getInputdBGain(0) - -51.0f) * 2.0f) - 1.0f;

                // For example, +20 dB gives t = 141, which the next test clamps to 125. A very low
                // gain is raised to the fader's Minimum.
                if (t < fdrGain1.Minimum)
                {
                    t = fdrGain1.Minimum;
                }

                if (t > fdrGain1.Maximum)
                {
                    t = fdrGain1.Maximum;
                }

                // Assigning Value raises fdrGain1_ValueChanged. That handler recomputes the
                // position from the stored gain and writes nothing when they agree. For example,
                // -0.3 dB gives t = 100.4, rounded to 100, on both sides.
                fdrGain1.Value = (int)Math.Round(t);
                
                // The OFF test uses the gain itself, not the clamped position, so any gain at or
                // below -51 dB reads "OFF".
                if (_mixer.getInputdBGain(0) <= -51.0f)
                {
                    txtFdrGain1.Text = "OFF";
                }
                else
                {
                    // Float-to-string concatenation follows the current culture and adds no space,
                    // so -12.5 dB shows as "-12.5dB".
                    txtFdrGain1.Text = _mixer.getInputdBGain(0) + "dB";
                }

				// Input 2 uses the same conversion. For example, -6 dB gives t = (45 × 2) - 1 =
				// 89.
				t = ((_mixer.getInputdBGain(1) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain2.Minimum)
                {
                    t = fdrGain2.Minimum;
                }

                if (t > fdrGain2.Maximum)
                {
                    t = fdrGain2.Maximum;
                }

                fdrGain2.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(1) <= -51.0f)
                {
                    txtFdrGain2.Text = "OFF";
                }
                else
                {
                    txtFdrGain2.Text = _mixer.getInputdBGain(1) + "dB";
                }

				// Input 3: -20 dB gives t = 61.
				t = ((_mixer.getInputdBGain(2) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain3.Minimum)
                {
                    t = fdrGain3.Minimum;
                }

                if (t > fdrGain3.Maximum)
                {
                    t = fdrGain3.Maximum;
                }

                fdrGain3.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(2) <= -51.0f)
                {
                    txtFdrGain3.Text = "OFF";
                }
                else
                {
                    txtFdrGain3.Text = _mixer.getInputdBGain(2) + "dB";
                }

				// Input 4: -40 dB gives t = 21.
				t = ((_mixer.getInputdBGain(3) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain4.Minimum)
                {
                    t = fdrGain4.Minimum;
                }

                if (t > fdrGain4.Maximum)
                {
                    t = fdrGain4.Maximum;
                }

                fdrGain4.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(3) <= -51.0f)
                {
                    txtFdrGain4.Text = "OFF";
                }
                else
                {
                    txtFdrGain4.Text = _mixer.getInputdBGain(3) + "dB";
                }

				// Input 5: +6 dB gives t = 113.
				t = ((_mixer.getInputdBGain(4) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain5.Minimum)
                {
                    t = fdrGain5.Minimum;
                }

                if (t > fdrGain5.Maximum)
                {
                    t = fdrGain5.Maximum;
                }

                fdrGain5.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(4) <= -51.0f)
                {
                    txtFdrGain5.Text = "OFF";
                }
                else
                {
                    txtFdrGain5.Text = _mixer.getInputdBGain(4) + "dB";
                }

				// Input 6: -10.5 dB gives t = 80.
				t = ((_mixer.getInputdBGain(5) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain6.Minimum)
                {
                    t = fdrGain6.Minimum;
                }

                if (t > fdrGain6.Maximum)
                {
                    t = fdrGain6.Maximum;
                }

                fdrGain6.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(5) <= -51.0f)
                {
                    txtFdrGain6.Text = "OFF";
                }
                else
                {
                    txtFdrGain6.Text = _mixer.getInputdBGain(5) + "dB";
                }

				// Input 7: -25.25 dB gives t = 50.5. Math.Round rounds halves to even, so the
				// fader is set to 50.
				t = ((_mixer.getInputdBGain(6) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain7.Minimum)
                {
                    t = fdrGain7.Minimum;
                }

                if (t > fdrGain7.Maximum)
                {
                    t = fdrGain7.Maximum;
                }

                fdrGain7.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(6) <= -51.0f)
                {
                    txtFdrGain7.Text = "OFF";
                }
                else
                {
                    txtFdrGain7.Text = _mixer.getInputdBGain(6) + "dB";
                }

				// Input 8: -50 dB gives t = 1, one step above the bottom position.
				t = ((_mixer.getInputdBGain(7) - -51.0f) * 2.0f) - 1.0f;

                if (t < fdrGain8.Minimum)
                {
                    t = fdrGain8.Minimum;
                }

                if (t > fdrGain8.Maximum)
                {
                    t = fdrGain8.Maximum;
                }

                fdrGain8.Value = (int)Math.Round(t);
                
                if (_mixer.getInputdBGain(7) <= -51.0f)
                {
                    txtFdrGain8.Text = "OFF";
                }
                else
                {
                    txtFdrGain8.Text = _mixer.getInputdBGain(7) + "dB";
                }
			}
		}

        /// <summary>
        /// Mirrors the mixer's per-input route enables into the route boxes, using the same guard
        /// and re-posting as the other mixer handlers.
        /// </summary>
        void _mixer_onInputEnabledChange()
        {
            if (IsHandleCreated == false || IsDisposed == true || (_mixer == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                BeginInvoke(new delegateUIEvent(_mixer_onInputEnabledChange), new object[] {});
            }
            else
            {
                // A changed value raises cbRouteEnable1_CheckedChanged, which writes the same
                // enable back to the mixer.
                cbRouteEnable1.Checked = _mixer.getInputEnable(0);
                cbRouteEnable2.Checked = _mixer.getInputEnable(1);
                cbRouteEnable3.Checked = _mixer.getInputEnable(2);
                cbRouteEnable4.Checked = _mixer.getInputEnable(3);
                cbRouteEnable5.Checked = _mixer.getInputEnable(4);
                cbRouteEnable6.Checked = _mixer.getInputEnable(5);
                cbRouteEnable7.Checked = _mixer.getInputEnable(6);
                cbRouteEnable8.Checked = _mixer.getInputEnable(7);
            }
        }

		/// <summary>
		/// Box n writes input index n - 1. The same pattern repeats for all eight boxes.
		/// </summary>
		private void cbRouteEnable1_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(0, cbRouteEnable1.Checked, false);
		}

		/// <summary>
		/// Input index 1.
		/// </summary>
		private void cbRouteEnable2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(1, cbRouteEnable2.Checked, false);
		}

		/// <summary>
		/// Input index 2.
		/// </summary>
		private void cbRouteEnable3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(2, cbRouteEnable3.Checked, false);
		}

		/// <summary>
		/// Input index 3.
		/// </summary>
		private void cbRouteEnable4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(3, cbRouteEnable4.Checked, false);
		}

		/// <summary>
		/// Input index 4.
		/// </summary>
		private void cbRouteEnable5_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(4, cbRouteEnable5.Checked, false);
		}

		/// <summary>
		/// Input index 5.
		/// </summary>
		private void cbRouteEnable6_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(5, cbRouteEnable6.Checked, false);
		}

		/// <summary>
		/// Input index 6.
		/// </summary>
		private void cbRouteEnable7_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(6, cbRouteEnable7.Checked, false);
		}

		/// <summary>
		/// Input index 7.
		/// </summary>
		private void cbRouteEnable8_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputEnable(7, cbRouteEnable8.Checked, false);
		}

		/// <summary>
		/// Converts a fader position back to dB: dB = (position + 1) / 2 - 51. For example, 101
		/// gives 0 dB and 125 gives +12 dB, in steps of 0.5 dB. The mixer is written only when the
		/// position differs from the figure derived from the stored gain, with -51 dB counted as
		/// position 0.
		/// </summary>
		private void fdrGain1_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				// An exact -51 dB counts as position 0 rather than the formula's -1. A fader
				// resting at 0 for an OFF input therefore does not write -50.5 dB back.
				if(_mixer.getInputdBGain(0) == -51.0f)
				{
					val = 0;
				}
				else
				{
					// This is the same formula used in _mixer_channelChange, but without the
					// clamp. It is used only for comparison.
					val = (int)Math.Round(((_mixer.getInputdBGain(0) - -51.0f) * 2.0f) - 1.0f);
				}

                // When the fader already matches the stored gain, as after _mixer_channelChange
                // moves it, nothing is written. This keeps mixer events from echoing back as
                // writes.
                if (val != fdrGain1.Value)
                {
                    // The last argument, false, is passed on every write from this form. The same
                    // flag is used for mute and route writes.
                    _mixer.setInputdBGain(0, ((float)(fdrGain1.Value + 1) / 2.0f) + -51, false);

                    // The gain is read back after the write, so the text shows what the mixer
                    // stored. Position 100 gives (101 / 2) - 51 = -0.5, shown as "-0.5dB".
                    // Position 0 gives -50.5, which is above -51 and so is shown as a number, not
                    // "OFF".
                    if (_mixer.getInputdBGain(0) <= -51.0f)
                    {
                        txtFdrGain1.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain1.Text = _mixer.getInputdBGain(0) + "dB";
                    }
                }
			}
		}

		/// <summary>
		/// Same as input 1, for input index 1. For example, position 89 writes -6 dB.
		/// </summary>
		private void fdrGain2_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(1) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(1) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain2.Value)
				{
                    _mixer.setInputdBGain(1, ((float)(fdrGain2.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(1) <= -51.0f)
                    {
                        txtFdrGain2.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain2.Text = _mixer.getInputdBGain(1) + "dB";
                    }
				}
			}
		}

		/// <summary>
		/// Input index 2. Position 1 writes (2 / 2) - 51 = -50 dB.
		/// </summary>
		private void fdrGain3_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(2) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(2) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain3.Value)
				{
                    _mixer.setInputdBGain(2, ((float)(fdrGain3.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(2) <= -51.0f)
                    {
                        txtFdrGain3.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain3.Text = _mixer.getInputdBGain(2) + "dB";
                    }
				}
			}
		}

		/// <summary>
		/// Input index 3. Position 125 writes +12 dB.
		/// </summary>
		private void fdrGain4_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(3) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(3) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain4.Value)
				{
                    _mixer.setInputdBGain(3, ((float)(fdrGain4.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(3) <= -51.0f)
                    {
                        txtFdrGain4.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain4.Text = _mixer.getInputdBGain(3) + "dB";
                    }
                }
			}
		}

		/// <summary>
		/// Input index 4. Position 113 writes +6 dB.
		/// </summary>
		private void fdrGain5_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(4) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(4) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain5.Value)
				{
                    _mixer.setInputdBGain(4, ((float)(fdrGain5.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(4) <= -51.0f)
                    {
                        txtFdrGain5.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain5.Text = _mixer.getInputdBGain(4) + "dB";
                    }
                }
			}
		}

		/// <summary>
		/// Input index 5. Position 80 writes -10.5 dB.
		/// </summary>
		private void fdrGain6_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(5) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(5) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain6.Value)
				{
                    _mixer.setInputdBGain(5, ((float)(fdrGain6.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(5) <= -51.0f)
                    {
                        txtFdrGain6.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain6.Text = _mixer.getInputdBGain(5) + "dB";
                    }
				}
			}
		}

		/// <summary>
		/// Input index 6. Position 61 writes -20 dB.
		/// </summary>
		private void fdrGain7_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(6) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(6) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain7.Value)
				{
                    _mixer.setInputdBGain(6, ((float)(fdrGain7.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(6) <= -51.0f)
                    {
                        txtFdrGain7.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain7.Text = _mixer.getInputdBGain(6) + "dB";
                    }
				}
			}
		}

		/// <summary>
		/// Input index 7. Position 21 writes -40 dB.
		/// </summary>
		private void fdrGain8_ValueChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				int val;

				if(_mixer.getInputdBGain(7) == -51.0f)
				{
					val = 0;
				}
				else
				{
					val = (int)Math.Round(((_mixer.getInputdBGain(7) - -51.0f) * 2.0f) - 1.0f);
				}

				if(val != fdrGain8.Value)
				{
                    _mixer.setInputdBGain(7, ((float)(fdrGain8.Value + 1) / 2.0f) + -51, false);

                    if (_mixer.getInputdBGain(7) <= -51.0f)
                    {
                        txtFdrGain8.Text = "OFF";
                    }
                    else
                    {
                        txtFdrGain8.Text = _mixer.getInputdBGain(7) + "dB";
                    }
                }
			}
		}

		/// <summary>
		/// Enter applies the typed value immediately, the same as leaving the box.
		/// </summary>
		private void txtFdrGain1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter is handled. Tab and mouse clicks reach the Leave handler the usual way,
			// so a value may be applied twice: once on Enter and again on leaving.
			if(e.KeyCode == Keys.Enter)
			{
				// The sender and event arguments are passed on unchanged. The Leave handler reads
				// only the text box.
				txtFdrGain1_Leave(sender, e);
			}
		}

		/// <summary>
		/// Accepts "off" in any case, which sets -51 dB. Otherwise every character except digits,
		/// '.', ',' and '-' is removed before parsing, so "-12.5 dB" becomes -12.5. If parsing fails,
		/// for example on empty or letters-only text, the box shows the mixer's current gain again.
		/// Nothing is done without a mixer.
		/// </summary>
		private void txtFdrGain1_Leave(object sender, System.EventArgs e)
		{
			// Starts empty, so text with no digits leaves an empty string and float.Parse throws.
			// That is caught below and the box is restored.
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					// Trimmed and upper-cased, so " off " and "Off" both count.
					if(txtFdrGain1.Text.ToUpper().Trim() == "OFF")
					{
						// -51 is the level the display and faders treat as OFF.
						_mixer.setInputdBGain(0, -51, false);
					}
					else
					{
						// Filtering strips the "dB" suffix and spaces that the display adds, so a
						// displayed value can be re-entered unchanged.
						foreach(char i in txtFdrGain1.Text)
						{
							// A '-' is kept wherever it appears, so "1-2" stays "1-2", fails to
							// parse and reverts the box.
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}

						// float.Parse follows the current culture, so whether ',' or '.' acts as
						// the decimal separator depends on the system settings.
						float val = float.Parse(inpStr);
						// No range check is made here. For example, "+30" is passed to the mixer
						// as 30. On success the box keeps the typed text until a mixer event
						// redraws it.
						_mixer.setInputdBGain(0, val, false);
					}
				}
				catch(System.Exception)
				{
					// The restored text has a space before "dB", unlike the form
					// _mixer_channelChange writes. Both forms parse back the same way.
					txtFdrGain1.Text = _mixer.getInputdBGain(0) + " dB";
				}
			}
		}

		/// <summary>
		/// Enter in box 2 applies the value the same way.
		/// </summary>
		private void txtFdrGain2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain2_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 1.
		/// </summary>
		private void txtFdrGain2_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					// "OFF" in any case sets input 2 to -51 dB.
					if(txtFdrGain2.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(1, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain2.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}

                        // Parsing follows the current culture, as for box 1.
                        float val = float.Parse(inpStr);
                        _mixer.setInputdBGain(1, val, false);
					}
				}
				catch(System.Exception)
				{
					// On failure the box shows the mixer's current gain for input 2.
					txtFdrGain2.Text = _mixer.getInputdBGain(1) + " dB";
				}
			}
		}

		private void txtFdrGain3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain3_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 2.
		/// </summary>
		private void txtFdrGain3_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					if(txtFdrGain3.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(2, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain3.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}

						// The filtered digits are parsed and sent to input 3 as they are.
						float val = float.Parse(inpStr);
						_mixer.setInputdBGain(2, val, false);
					}
				}
				catch(System.Exception)
				{
					// Restores input 3's stored gain on failure.
					txtFdrGain3.Text = _mixer.getInputdBGain(2) + " dB";
				}
			}
		}

		private void txtFdrGain4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain4_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 3.
		/// </summary>
		private void txtFdrGain4_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					if(txtFdrGain4.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(3, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain4.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}
						float val = float.Parse(inpStr);
						_mixer.setInputdBGain(3, val, false);
					}
				}
				catch(System.Exception)
				{
					// Restores input 4's stored gain on failure.
					txtFdrGain4.Text = _mixer.getInputdBGain(3) + " dB";
				}
			}
		}

		private void txtFdrGain5_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain5_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 4.
		/// </summary>
		private void txtFdrGain5_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					if(txtFdrGain5.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(4, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain5.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}
						float val = float.Parse(inpStr);
						_mixer.setInputdBGain(4, val, false);
					}
				}
				catch(System.Exception)
				{
					// Restores input 5's stored gain on failure.
					txtFdrGain5.Text = _mixer.getInputdBGain(4) + " dB";
				}
			}
		}

		private void txtFdrGain6_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain6_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 5.
		/// </summary>
		private void txtFdrGain6_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					if(txtFdrGain6.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(5, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain6.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}
						float val = float.Parse(inpStr);
						_mixer.setInputdBGain(5, val, false);
					}
				}
				catch(System.Exception)
				{
					// Restores input 6's stored gain on failure.
					txtFdrGain6.Text = _mixer.getInputdBGain(5) + " dB";
				}
			}
		}

		private void txtFdrGain7_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain7_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 6.
		/// </summary>
		private void txtFdrGain7_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					if(txtFdrGain7.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(6, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain7.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}
						float val = float.Parse(inpStr);
						_mixer.setInputdBGain(6, val, false);
					}
				}
				catch(System.Exception)
				{
					// Restores input 7's stored gain on failure.
					txtFdrGain7.Text = _mixer.getInputdBGain(6) + " dB";
				}
			}
		}

		private void txtFdrGain8_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				txtFdrGain8_Leave(sender, e);
			}
		}

		/// <summary>
		/// Same parsing as box 1, writing input index 7.
		/// </summary>
		private void txtFdrGain8_Leave(object sender, System.EventArgs e)
		{
			string inpStr = "";

			if(_mixer != null)
			{
				try
				{
					if(txtFdrGain8.Text.ToUpper().Trim() == "OFF")
					{
						_mixer.setInputdBGain(7, -51, false);
					}
					else
					{
						foreach(char i in txtFdrGain8.Text)
						{
							if(((i >= '0') && (i <= '9')) || (i == '.') || (i == ',') || (i == '-'))
							{
								inpStr += i;
							}
						}
						float val = float.Parse(inpStr);
						_mixer.setInputdBGain(7, val, false);
					}
				}
				catch(System.Exception)
				{
					// Restores input 8's stored gain on failure.
					txtFdrGain8.Text = _mixer.getInputdBGain(7) + " dB";
				}
			}
		}

		/// <summary>
		/// Sends the mute to the mixer and turns the button red while it is muted. The color is
		/// updated even when no mixer is set, so the button look always matches its checked state.
		/// </summary>
		private void ckMute1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Button n writes the mute for input index n - 1. It runs for user clicks and also
			// when _mixer_channelChange changes Checked.
			if(_mixer != null)
				_mixer.setInputMute(0, ckMute1.Checked, false);

            // The color is set after the write, so a mixer that throws on the write leaves the old
            // color.
            ckMute1.BackColor = ckMute1.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 1, with the same coloring.
		/// </summary>
		private void ckMute2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(1, ckMute2.Checked, false);

            ckMute2.BackColor = ckMute2.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 2.
		/// </summary>
		private void ckMute3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(2, ckMute3.Checked, false);

            ckMute3.BackColor = ckMute3.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 3.
		/// </summary>
		private void ckMute4_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(3, ckMute4.Checked, false);

            ckMute4.BackColor = ckMute4.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 4.
		/// </summary>
		private void ckMute5_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(4, ckMute5.Checked, false);

            ckMute5.BackColor = ckMute5.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 5.
		/// </summary>
		private void ckMute6_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(5, ckMute6.Checked, false);

            ckMute6.BackColor = ckMute6.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 6.
		/// </summary>
		private void ckMute7_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(6, ckMute7.Checked, false);

            ckMute7.BackColor = ckMute7.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input index 7.
		/// </summary>
		private void ckMute8_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
				_mixer.setInputMute(7, ckMute8.Checked, false);

            ckMute8.BackColor = ckMute8.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Input levels, mutes and routes follow the right to control input channels. The remote
		/// assignment and the link group require Audio_Only_Access.
		/// </summary>
		void onAccessChange()
		{
            if (IsHandleCreated == false || IsDisposed == true || (_device == null))
            {
                return;
            }

            if (this.InvokeRequired == true)
            {
                // Posted without an argument array because the method takes no parameters.
                BeginInvoke(new delegateUIEvent(onAccessChange));
            }
            else
            {
				// Disabling the panel disables every per-input control inside it. This sits on top
				// of the level lock from _mixer_onRD8CAssignChange.
				panel1.Enabled = _device.deviceAccess.Chan_Control(CHANNEL_TYPE.INPUT);

				// Both settings that affect other mixers or a remote need Audio_Only_Access.
				// Unlike the context menu, Full_Access alone does not enable them.
				ckAssignRD8C.Enabled = _device.deviceAccess.Audio_Only_Access;
				cmbLinkGroup.Enabled = _device.deviceAccess.Audio_Only_Access;
			}
		}

		/// <summary>
		/// Runs for user clicks and for updates from _mixer_onSubPresetSelectedChange or mixerInit,
		/// which then write back the value the mixer already holds.
		/// </summary>
		private void chkSubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				_mixer.SubPresetSelected = chkSubPreset.Checked;
			}
		}

		/// <summary>
		/// Index 0, "None", maps to group -1. Group n sits at index n + 1.
		/// </summary>
		private void cmbLinkGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also runs while the list is rebuilt or reselected in code, so the mixer receives
			// whatever index is selected at that moment.
			if(_mixer != null)
			{
				// SelectedIndex is -1 when nothing is selected, so group -2 is written in that
				// case.
				_mixer.linkGroup = cmbLinkGroup.SelectedIndex - 1;
			}
		}

		/// <summary>
		/// Runs for user clicks and for the echo from _mixer_onRD8CAssignChange. Level controls are
		/// locked only when the mixer raises its assignment event.
		/// </summary>
		private void ckAssignRD8C_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				_mixer.AssignRD8C = ckAssignRD8C.Checked;
			}
		}

		/// <summary>
		/// Runs for user clicks and for the echo from _mixer_onDuckingEnableChange, which writes
		/// back the value the mixer already holds.
		/// </summary>
		private void ckEnableDucking_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_mixer != null)
			{
				_mixer.DuckingEnabled = ckEnableDucking.Checked;
			}
		}
		#endregion
	}
}
