/*
 * Edits one 20-input mixer function of a device: every input column has a route-enable box, a
 * fader, a dB text box and a mute button, and each user change goes straight to a setter on the
 * mixer. Mixer, device, remote and link-manager events come back through handlers that skip work
 * until a window handle exists, hop to the UI thread with BeginInvoke, and then re-read the mixer
 * into the controls. The device and mixer properties detach handlers from the old object and
 * attach them to the new one, and initDisplay does the full refresh only once the device, the
 * mixer and the handle all exist, whichever comes last. On device type 6, the installed input
 * cards decide the form width and which columns show, and RD8C wall-remote attenuation is drawn as
 * offset markers on faders 1-8. A right-click menu offers bypass, sub-preset selection and
 * copy/paste of the whole function through a shared clipboard guarded by a lock.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PrineLix.DisplayControls;
using ImageLibrary;
using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Remotes;
using CalmeVan.Dalvitra_Devices.NE2424M;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Summary description for frm20inMixer.
	/// </summary>
	public class frm20inMixer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Assigned only through the device property, which keeps event subscriptions in step with
		/// the value. Many handlers test it for null because events can arrive before a device is
		/// attached or after Dispose clears it.
		/// </summary>
		private DalvitraDevice _device;
		/// <summary>
		/// Assigned through the mixer property, which subscribes the refresh handlers. Every
		/// control handler checks it for null, so the form can be built and shown before a mixer is
		/// attached without writing anything.
		/// </summary>
		private mixer20inFunc _mixer;
		/// <summary>
		/// Non-null only while a type-6 device is attached, because the device setter is the only
		/// place that fills or clears it. Handlers that touch the remote return early when it is
		/// null.
		/// </summary>
		private rd8c _rd8c;

		private DalvitraLogo dalvitraLogo1;
		/// <summary>
		/// Holds toolTip1, which the designer creates with this container, so Dispose releases it
		/// through components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private AVFader fdrGain1;
		private AVFader fdrGain2;
		private AVFader fdrGain3;
		private AVFader fdrGain4;
		private AVFader fdrGain5;
		private AVFader fdrGain6;
		private AVFader fdrGain7;
		private AVFader fdrGain8;
		private System.Windows.Forms.TextBox txtFdrGain1;
		private System.Windows.Forms.TextBox txtFdrGain2;
		private System.Windows.Forms.TextBox txtFdrGain4;
		private System.Windows.Forms.TextBox txtFdrGain3;
		private System.Windows.Forms.TextBox txtFdrGain6;
		private System.Windows.Forms.TextBox txtFdrGain5;
		private System.Windows.Forms.TextBox txtFdrGain8;
		private System.Windows.Forms.TextBox txtFdrGain7;
		private System.Windows.Forms.CheckBox ckMute1;
		private System.Windows.Forms.CheckBox ckMute2;
		private System.Windows.Forms.CheckBox ckMute3;
		private System.Windows.Forms.CheckBox ckMute4;
		private System.Windows.Forms.CheckBox ckMute6;
		private System.Windows.Forms.CheckBox ckMute5;
		private System.Windows.Forms.CheckBox ckMute8;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCh1;
		private System.Windows.Forms.Label lblCh3;
		private System.Windows.Forms.Label lblCh2;
		private System.Windows.Forms.Label lblCh4;
		private System.Windows.Forms.Label lblCh5;
		private System.Windows.Forms.Label lblCh6;
		private System.Windows.Forms.Label lblCh7;
		private System.Windows.Forms.Label lblCh8;
		private System.Windows.Forms.CheckBox cbRouteEnable8;
		private System.Windows.Forms.CheckBox cbRouteEnable7;
		private System.Windows.Forms.CheckBox cbRouteEnable6;
		private System.Windows.Forms.CheckBox cbRouteEnable5;
		private System.Windows.Forms.CheckBox cbRouteEnable4;
		private System.Windows.Forms.CheckBox cbRouteEnable3;
		private System.Windows.Forms.CheckBox cbRouteEnable2;
		private System.Windows.Forms.CheckBox cbRouteEnable1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox ckMute7;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox ckAssignRD8C;
		private System.Windows.Forms.Label label1;
		private AVFader fdrGain17;
		private AVFader fdrGain19;
		private AVFader fdrGain18;
		private AVFader fdrGain20;
		private AVFader fdrGain9;
		private AVFader fdrGain11;
		private AVFader fdrGain10;
		private AVFader fdrGain12;
		private AVFader fdrGain13;
		private AVFader fdrGain15;
		private AVFader fdrGain14;
		private AVFader fdrGain16;
		private System.Windows.Forms.TextBox txtFdrGain17;
		private System.Windows.Forms.TextBox txtFdrGain18;
		private System.Windows.Forms.TextBox txtFdrGain19;
		private System.Windows.Forms.TextBox txtFdrGain20;
		private System.Windows.Forms.CheckBox ckMute17;
		private System.Windows.Forms.CheckBox ckMute18;
		private System.Windows.Forms.CheckBox ckMute19;
		private System.Windows.Forms.CheckBox ckMute20;
		private System.Windows.Forms.TextBox txtFdrGain13;
		private System.Windows.Forms.TextBox txtFdrGain14;
		private System.Windows.Forms.TextBox txtFdrGain10;
		private System.Windows.Forms.TextBox txtFdrGain9;
		private System.Windows.Forms.TextBox txtFdrGain12;
		private System.Windows.Forms.CheckBox ckMute15;
		private System.Windows.Forms.CheckBox ckMute9;
		private System.Windows.Forms.TextBox txtFdrGain11;
		private System.Windows.Forms.CheckBox ckMute11;
		private System.Windows.Forms.CheckBox ckMute10;
		private System.Windows.Forms.TextBox txtFdrGain15;
		private System.Windows.Forms.TextBox txtFdrGain16;
		private System.Windows.Forms.CheckBox ckMute12;
		private System.Windows.Forms.CheckBox ckMute13;
		private System.Windows.Forms.CheckBox ckMute14;
		private System.Windows.Forms.CheckBox ckMute16;
		private System.Windows.Forms.Label lblCh20;
		private System.Windows.Forms.Label lblCh19;
		private System.Windows.Forms.Label lblCh18;
		private System.Windows.Forms.Label lblCh17;
		private System.Windows.Forms.Label lblCh16;
		private System.Windows.Forms.Label lblCh15;
		private System.Windows.Forms.Label lblCh14;
		private System.Windows.Forms.Label lblCh13;
		private System.Windows.Forms.Label lblCh12;
		private System.Windows.Forms.Label lblCh10;
		private System.Windows.Forms.Label lblCh11;
		private System.Windows.Forms.Label lblCh9;
		private System.Windows.Forms.CheckBox cbRouteEnable20;
		private System.Windows.Forms.CheckBox cbRouteEnable19;
		private System.Windows.Forms.CheckBox cbRouteEnable18;
		private System.Windows.Forms.CheckBox cbRouteEnable17;
		private System.Windows.Forms.CheckBox cbRouteEnable16;
		private System.Windows.Forms.CheckBox cbRouteEnable15;
		private System.Windows.Forms.CheckBox cbRouteEnable14;
		private System.Windows.Forms.CheckBox cbRouteEnable13;
		private System.Windows.Forms.CheckBox cbRouteEnable12;
		private System.Windows.Forms.CheckBox cbRouteEnable11;
		private System.Windows.Forms.CheckBox cbRouteEnable10;
		private System.Windows.Forms.CheckBox cbRouteEnable9;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// Shows the link group the mixer belongs to next to the combo box; _mixer_linkGroupChange
		/// updates it.
		/// </summary>
		private linkGroupIcon linkGroupIcon1;
		/// <summary>
		/// Hidden by initDisplay when the mixer does not support ducking; its Checked state mirrors
		/// the mixer's DuckingEnabled.
		/// </summary>
		private CheckBox ckEnableDucking;


		/// <summary>
		/// KeyDown for Escape is attached only to direct children of the form, so controls inside
		/// panel1 do not get it.
		/// </summary>
		public frm20inMixer()
		{
			// Runs first so every control field exists before init and the loops below walk the
			// Controls collection.
			InitializeComponent();
			// Sets the background image once the designer has laid out the controls.
			init();
			// Also catches Escape while focus is in a top-level control such as the link-group
			// combo.
			foreach (object o in Controls)
				((Control)o).KeyDown += new KeyEventHandler(_KeyDown);
			// The form icon comes from the shared image library rather than from the designer.
			Icon = Images.getDalvitraIcon();
			// Mouse-up on the panel is forwarded so that a right-click there opens the same menu
			// as on the form.
			panel1.MouseUp += new MouseEventHandler(panel1_MouseUp);
			//Help Stuff
			HelpProvider hp = new HelpProvider();
			// F1 opens this help file at its keyword index, using the keyword set on the form and
			// on each top-level control.
			hp.HelpNamespace = "PSSNEHelp.chm";
						// The same keyword is also set on every direct child in the loop below,
						// because controls inside panel1 are not reached by that loop and only the
						// form-level setting covers them.
						hp.SetHelpKeyword(this, "DSP Func: Matrix Mixer");
					hp.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
					hp.SetShowHelp(this, true);

						// Every top-level control gets the same help keyword, so F1 over any of
						// them opens the same topic.
						for (int i = 0; i < Controls.Count; i++)
										{
													hp.SetHelpKeyword(Controls[i], "DSP Func: Matrix Mixer");
													hp.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
													hp.SetShowHelp(Controls[i], true);
										}
			//Help Stuff End
			Load += new EventHandler(OnLoadHandler);
		}

		/// <summary>
		/// The logo is aligned to the right edge of the panel, but never moved left of its designer
		/// position.
		/// </summary>
		private void OnLoadHandler(object sender, EventArgs e)
		{
			// From load onward the form grows or shrinks to fit its child controls, including the
			// panel after its width changes.
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			// Logo X is the panel's right edge minus the logo width. With the designer values
			// (panel at X 6, width 238, logo 111 wide) this gives 133, which is less than 210, so
			// the logo stays at 210. With a 753-wide panel it gives 648, and the logo moves right
			// to line up with the panel edge.
			int updatedLogoPositionX = panel1.Location.X + panel1.Width - dalvitraLogo1.Width;
			if (updatedLogoPositionX < dalvitraLogo1.Location.X)
				updatedLogoPositionX = dalvitraLogo1.Location.X;
			dalvitraLogo1.Location = new Point(updatedLogoPositionX, dalvitraLogo1.Location.Y);
		}

		/// <summary>
		/// Panel mouse-ups are passed to the form's OnMouseUp so that a right-click on the matrix
		/// opens the context menu.
		/// </summary>
		private void panel1_MouseUp(object sender, MouseEventArgs e)
		{
			// The event arguments are passed unchanged, so e.X and e.Y are relative to the panel,
			// not to the form.
			OnMouseUp(e);
		}

		/// <summary>
		/// Attached in the constructor to the form's direct children so Escape closes the window
		/// from any of them.
		/// </summary>
		private void _KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		/// <summary>
		/// Called once from the constructor, after InitializeComponent.
		/// </summary>
		private void init()
		{
			// Replaces the designer's plain BackColor with the shared gray background image.
			BackgroundImage = Images.getGrayBackground();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Setting device through the property detaches its event handlers. _mixer is cleared
			// directly, so its handlers are not removed here.
			if (disposing)
			{
				// Because the device setter runs here, it removes this form from the device,
				// remote, access and link-manager events before the controls go away.
				device = null;
				_mixer = null;
				if(components != null)
				{
					// Releases the tooltip and any other component the designer placed in the
					// container.
					components.Dispose();
				}
			}
			// Base disposal runs last so the controls still exist while the handlers are detached.
			base.Dispose(disposing);
		}

		/// <summary>
		/// The handle now exists, so the refresh handlers can run. initDisplay still waits until
		/// both the device and the mixer are set.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// Base runs first so IsHandleCreated is already true when initDisplay checks it.
			base.OnHandleCreated (e);
			initDisplay();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Faders run up to Maximum 125 with ZeroValue 101 marking 0 dB, and each
		/// fader's Channel holds its zero-based input index (fdrGain1 is 0, fdrGain20 is 19). Text
		/// boxes and faders are wired with lambdas that pass the partner control, so one handler
		/// serves all 20 columns. The panel starts 238 wide, which fits inputs 1-4 until
		/// _device_onInstalledOptionsChange widens it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtFdrGain1 = new System.Windows.Forms.TextBox();
			this.txtFdrGain2 = new System.Windows.Forms.TextBox();
			this.ckMute1 = new System.Windows.Forms.CheckBox();
			this.ckMute2 = new System.Windows.Forms.CheckBox();
			this.ckMute3 = new System.Windows.Forms.CheckBox();
			this.ckMute4 = new System.Windows.Forms.CheckBox();
			this.txtFdrGain4 = new System.Windows.Forms.TextBox();
			this.txtFdrGain3 = new System.Windows.Forms.TextBox();
			this.txtFdrGain6 = new System.Windows.Forms.TextBox();
			this.txtFdrGain5 = new System.Windows.Forms.TextBox();
			this.ckMute6 = new System.Windows.Forms.CheckBox();
			this.ckMute5 = new System.Windows.Forms.CheckBox();
			this.txtFdrGain8 = new System.Windows.Forms.TextBox();
			this.txtFdrGain7 = new System.Windows.Forms.TextBox();
			this.ckMute8 = new System.Windows.Forms.CheckBox();
			this.ckMute7 = new System.Windows.Forms.CheckBox();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblCh20 = new System.Windows.Forms.Label();
			this.lblCh19 = new System.Windows.Forms.Label();
			this.lblCh18 = new System.Windows.Forms.Label();
			this.lblCh17 = new System.Windows.Forms.Label();
			this.lblCh16 = new System.Windows.Forms.Label();
			this.lblCh15 = new System.Windows.Forms.Label();
			this.lblCh14 = new System.Windows.Forms.Label();
			this.lblCh13 = new System.Windows.Forms.Label();
			this.lblCh12 = new System.Windows.Forms.Label();
			this.lblCh10 = new System.Windows.Forms.Label();
			this.lblCh11 = new System.Windows.Forms.Label();
			this.lblCh9 = new System.Windows.Forms.Label();
			this.cbRouteEnable20 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable19 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable18 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable17 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable16 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable15 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable14 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable13 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable12 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable11 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable10 = new System.Windows.Forms.CheckBox();
			this.cbRouteEnable9 = new System.Windows.Forms.CheckBox();
			this.txtFdrGain17 = new System.Windows.Forms.TextBox();
			this.txtFdrGain18 = new System.Windows.Forms.TextBox();
			this.txtFdrGain19 = new System.Windows.Forms.TextBox();
			this.txtFdrGain20 = new System.Windows.Forms.TextBox();
			this.ckMute17 = new System.Windows.Forms.CheckBox();
			this.ckMute18 = new System.Windows.Forms.CheckBox();
			this.ckMute19 = new System.Windows.Forms.CheckBox();
			this.ckMute20 = new System.Windows.Forms.CheckBox();
			this.txtFdrGain13 = new System.Windows.Forms.TextBox();
			this.txtFdrGain14 = new System.Windows.Forms.TextBox();
			this.txtFdrGain10 = new System.Windows.Forms.TextBox();
			this.txtFdrGain9 = new System.Windows.Forms.TextBox();
			this.txtFdrGain12 = new System.Windows.Forms.TextBox();
			this.ckMute15 = new System.Windows.Forms.CheckBox();
			this.ckMute9 = new System.Windows.Forms.CheckBox();
			this.txtFdrGain11 = new System.Windows.Forms.TextBox();
			this.ckMute11 = new System.Windows.Forms.CheckBox();
			this.ckMute10 = new System.Windows.Forms.CheckBox();
			this.txtFdrGain15 = new System.Windows.Forms.TextBox();
			this.txtFdrGain16 = new System.Windows.Forms.TextBox();
			this.ckMute12 = new System.Windows.Forms.CheckBox();
			this.ckMute13 = new System.Windows.Forms.CheckBox();
			this.ckMute14 = new System.Windows.Forms.CheckBox();
			this.ckMute16 = new System.Windows.Forms.CheckBox();
			this.fdrGain17 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain19 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain18 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain20 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain9 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain11 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain10 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain12 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain13 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain15 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain14 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain16 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain1 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain3 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain2 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain4 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain5 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain7 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain6 = new PrineLix.DisplayControls.AVFader();
			this.fdrGain8 = new PrineLix.DisplayControls.AVFader();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ckAssignRD8C = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ckEnableDucking = new System.Windows.Forms.CheckBox();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtFdrGain1
			// 
			this.txtFdrGain1.Location = new System.Drawing.Point(45, 254);
			this.txtFdrGain1.Name = "txtFdrGain1";
			this.txtFdrGain1.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain1.TabIndex = 5;
			this.txtFdrGain1.TabStop = false;
			this.txtFdrGain1.Text = " 0";
			this.txtFdrGain1.WordWrap = false;
			this.txtFdrGain1.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain1));
			this.txtFdrGain1.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain1));
			// 
			// txtFdrGain2
			// 
			this.txtFdrGain2.Location = new System.Drawing.Point(80, 254);
			this.txtFdrGain2.Name = "txtFdrGain2";
			this.txtFdrGain2.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain2.TabIndex = 6;
			this.txtFdrGain2.TabStop = false;
			this.txtFdrGain2.Text = "0";
			this.txtFdrGain2.WordWrap = false;
			this.txtFdrGain2.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain2));
			this.txtFdrGain2.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain2));
			// 
			// ckMute1
			// 
			this.ckMute1.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute1.BackColor = System.Drawing.Color.LightGray;
			this.ckMute1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute1.Location = new System.Drawing.Point(48, 277);
			this.ckMute1.Name = "ckMute1";
			this.ckMute1.Size = new System.Drawing.Size(24, 24);
			this.ckMute1.TabIndex = 13;
			this.ckMute1.TabStop = false;
			this.ckMute1.Text = "M";
			this.toolTip1.SetToolTip(this.ckMute1, "Mute Input 1 Feeding this Output.");
			this.ckMute1.UseVisualStyleBackColor = false;
			this.ckMute1.CheckedChanged += new System.EventHandler(this.ckMute1_CheckedChanged);
			// 
			// ckMute2
			// 
			this.ckMute2.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute2.BackColor = System.Drawing.Color.LightGray;
			this.ckMute2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute2.Location = new System.Drawing.Point(83, 277);
			this.ckMute2.Name = "ckMute2";
			this.ckMute2.Size = new System.Drawing.Size(24, 24);
			this.ckMute2.TabIndex = 14;
			this.ckMute2.TabStop = false;
			this.ckMute2.Text = "M";
			this.ckMute2.UseVisualStyleBackColor = false;
			this.ckMute2.CheckedChanged += new System.EventHandler(this.ckMute2_CheckedChanged);
			// 
			// ckMute3
			// 
			this.ckMute3.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute3.BackColor = System.Drawing.Color.LightGray;
			this.ckMute3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute3.Location = new System.Drawing.Point(118, 277);
			this.ckMute3.Name = "ckMute3";
			this.ckMute3.Size = new System.Drawing.Size(24, 24);
			this.ckMute3.TabIndex = 15;
			this.ckMute3.TabStop = false;
			this.ckMute3.Text = "M";
			this.ckMute3.UseVisualStyleBackColor = false;
			this.ckMute3.CheckedChanged += new System.EventHandler(this.ckMute3_CheckedChanged);
			// 
			// ckMute4
			// 
			this.ckMute4.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute4.BackColor = System.Drawing.Color.LightGray;
			this.ckMute4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute4.Location = new System.Drawing.Point(153, 277);
			this.ckMute4.Name = "ckMute4";
			this.ckMute4.Size = new System.Drawing.Size(24, 24);
			this.ckMute4.TabIndex = 16;
			this.ckMute4.TabStop = false;
			this.ckMute4.Text = "M";
			this.ckMute4.UseVisualStyleBackColor = false;
			this.ckMute4.CheckedChanged += new System.EventHandler(this.ckMute4_CheckedChanged);
			// 
			// txtFdrGain4
			// 
			this.txtFdrGain4.Location = new System.Drawing.Point(150, 254);
			this.txtFdrGain4.Name = "txtFdrGain4";
			this.txtFdrGain4.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain4.TabIndex = 8;
			this.txtFdrGain4.TabStop = false;
			this.txtFdrGain4.Text = "0";
			this.txtFdrGain4.WordWrap = false;
			this.txtFdrGain4.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain4));
			this.txtFdrGain4.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain4));
			// 
			// txtFdrGain3
			// 
			this.txtFdrGain3.Location = new System.Drawing.Point(115, 254);
			this.txtFdrGain3.Name = "txtFdrGain3";
			this.txtFdrGain3.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain3.TabIndex = 7;
			this.txtFdrGain3.TabStop = false;
			this.txtFdrGain3.Text = "0";
			this.txtFdrGain3.WordWrap = false;
			this.txtFdrGain3.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain3));
			this.txtFdrGain3.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain3));
			// 
			// txtFdrGain6
			// 
			this.txtFdrGain6.Location = new System.Drawing.Point(220, 254);
			this.txtFdrGain6.Name = "txtFdrGain6";
			this.txtFdrGain6.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain6.TabIndex = 10;
			this.txtFdrGain6.TabStop = false;
			this.txtFdrGain6.Text = "0";
			this.txtFdrGain6.WordWrap = false;
			this.txtFdrGain6.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain6));
			this.txtFdrGain6.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain6));
			// 
			// txtFdrGain5
			// 
			this.txtFdrGain5.Location = new System.Drawing.Point(185, 254);
			this.txtFdrGain5.Name = "txtFdrGain5";
			this.txtFdrGain5.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain5.TabIndex = 9;
			this.txtFdrGain5.TabStop = false;
			this.txtFdrGain5.Text = "0";
			this.txtFdrGain5.WordWrap = false;
			this.txtFdrGain5.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain5));
			this.txtFdrGain5.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain5));
			// 
			// ckMute6
			// 
			this.ckMute6.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute6.BackColor = System.Drawing.Color.LightGray;
			this.ckMute6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute6.Location = new System.Drawing.Point(223, 277);
			this.ckMute6.Name = "ckMute6";
			this.ckMute6.Size = new System.Drawing.Size(24, 24);
			this.ckMute6.TabIndex = 18;
			this.ckMute6.TabStop = false;
			this.ckMute6.Text = "M";
			this.ckMute6.UseVisualStyleBackColor = false;
			this.ckMute6.CheckedChanged += new System.EventHandler(this.ckMute6_CheckedChanged);
			// 
			// ckMute5
			// 
			this.ckMute5.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute5.BackColor = System.Drawing.Color.LightGray;
			this.ckMute5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute5.Location = new System.Drawing.Point(188, 277);
			this.ckMute5.Name = "ckMute5";
			this.ckMute5.Size = new System.Drawing.Size(24, 24);
			this.ckMute5.TabIndex = 17;
			this.ckMute5.TabStop = false;
			this.ckMute5.Text = "M";
			this.ckMute5.UseVisualStyleBackColor = false;
			this.ckMute5.CheckedChanged += new System.EventHandler(this.ckMute5_CheckedChanged);
			// 
			// txtFdrGain8
			// 
			this.txtFdrGain8.Location = new System.Drawing.Point(290, 254);
			this.txtFdrGain8.Name = "txtFdrGain8";
			this.txtFdrGain8.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain8.TabIndex = 12;
			this.txtFdrGain8.TabStop = false;
			this.txtFdrGain8.Text = "0";
			this.txtFdrGain8.WordWrap = false;
			this.txtFdrGain8.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain8));
			this.txtFdrGain8.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain8));
			// 
			// txtFdrGain7
			// 
			this.txtFdrGain7.Location = new System.Drawing.Point(255, 254);
			this.txtFdrGain7.Name = "txtFdrGain7";
			this.txtFdrGain7.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain7.TabIndex = 11;
			this.txtFdrGain7.TabStop = false;
			this.txtFdrGain7.Text = "0";
			this.txtFdrGain7.WordWrap = false;
			this.txtFdrGain7.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain7));
			this.txtFdrGain7.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain7));
			// 
			// ckMute8
			// 
			this.ckMute8.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute8.BackColor = System.Drawing.Color.LightGray;
			this.ckMute8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute8.Location = new System.Drawing.Point(297, 277);
			this.ckMute8.Name = "ckMute8";
			this.ckMute8.Size = new System.Drawing.Size(24, 24);
			this.ckMute8.TabIndex = 20;
			this.ckMute8.TabStop = false;
			this.ckMute8.Text = "M";
			this.ckMute8.UseVisualStyleBackColor = false;
			this.ckMute8.CheckedChanged += new System.EventHandler(this.ckMute8_CheckedChanged);
			// 
			// ckMute7
			// 
			this.ckMute7.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute7.BackColor = System.Drawing.Color.LightGray;
			this.ckMute7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute7.Location = new System.Drawing.Point(258, 277);
			this.ckMute7.Name = "ckMute7";
			this.ckMute7.Size = new System.Drawing.Size(24, 24);
			this.ckMute7.TabIndex = 19;
			this.ckMute7.TabStop = false;
			this.ckMute7.Text = "M";
			this.ckMute7.UseVisualStyleBackColor = false;
			this.ckMute7.CheckedChanged += new System.EventHandler(this.ckMute7_CheckedChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(15, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 16);
			this.label2.TabIndex = 218;
			this.label2.Text = "Input Levels";
			// 
			// lblCh1
			// 
			this.lblCh1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh1.Location = new System.Drawing.Point(52, 0);
			this.lblCh1.Name = "lblCh1";
			this.lblCh1.Size = new System.Drawing.Size(16, 16);
			this.lblCh1.TabIndex = 219;
			this.lblCh1.Text = "1";
			// 
			// lblCh3
			// 
			this.lblCh3.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh3.Location = new System.Drawing.Point(122, 0);
			this.lblCh3.Name = "lblCh3";
			this.lblCh3.Size = new System.Drawing.Size(16, 16);
			this.lblCh3.TabIndex = 220;
			this.lblCh3.Text = "3";
			// 
			// lblCh2
			// 
			this.lblCh2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh2.Location = new System.Drawing.Point(87, 0);
			this.lblCh2.Name = "lblCh2";
			this.lblCh2.Size = new System.Drawing.Size(16, 16);
			this.lblCh2.TabIndex = 221;
			this.lblCh2.Text = "2";
			// 
			// lblCh4
			// 
			this.lblCh4.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh4.Location = new System.Drawing.Point(157, 0);
			this.lblCh4.Name = "lblCh4";
			this.lblCh4.Size = new System.Drawing.Size(16, 16);
			this.lblCh4.TabIndex = 222;
			this.lblCh4.Text = "4";
			// 
			// lblCh5
			// 
			this.lblCh5.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh5.Location = new System.Drawing.Point(192, 0);
			this.lblCh5.Name = "lblCh5";
			this.lblCh5.Size = new System.Drawing.Size(16, 16);
			this.lblCh5.TabIndex = 223;
			this.lblCh5.Text = "5";
			// 
			// lblCh6
			// 
			this.lblCh6.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh6.Location = new System.Drawing.Point(227, 0);
			this.lblCh6.Name = "lblCh6";
			this.lblCh6.Size = new System.Drawing.Size(16, 16);
			this.lblCh6.TabIndex = 224;
			this.lblCh6.Text = "6";
			// 
			// lblCh7
			// 
			this.lblCh7.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh7.Location = new System.Drawing.Point(262, 0);
			this.lblCh7.Name = "lblCh7";
			this.lblCh7.Size = new System.Drawing.Size(16, 16);
			this.lblCh7.TabIndex = 225;
			this.lblCh7.Text = "7";
			// 
			// lblCh8
			// 
			this.lblCh8.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh8.Location = new System.Drawing.Point(297, 0);
			this.lblCh8.Name = "lblCh8";
			this.lblCh8.Size = new System.Drawing.Size(16, 16);
			this.lblCh8.TabIndex = 226;
			this.lblCh8.Text = "8";
			// 
			// cbRouteEnable8
			// 
			this.cbRouteEnable8.Location = new System.Drawing.Point(300, 19);
			this.cbRouteEnable8.Name = "cbRouteEnable8";
			this.cbRouteEnable8.Size = new System.Drawing.Size(19, 17);
			this.cbRouteEnable8.TabIndex = 242;
			this.cbRouteEnable8.CheckedChanged += new System.EventHandler(this.cbRouteEnable8_CheckedChanged);
			// 
			// cbRouteEnable7
			// 
			this.cbRouteEnable7.Location = new System.Drawing.Point(265, 19);
			this.cbRouteEnable7.Name = "cbRouteEnable7";
			this.cbRouteEnable7.Size = new System.Drawing.Size(14, 17);
			this.cbRouteEnable7.TabIndex = 241;
			this.cbRouteEnable7.CheckedChanged += new System.EventHandler(this.cbRouteEnable7_CheckedChanged);
			// 
			// cbRouteEnable6
			// 
			this.cbRouteEnable6.Location = new System.Drawing.Point(230, 19);
			this.cbRouteEnable6.Name = "cbRouteEnable6";
			this.cbRouteEnable6.Size = new System.Drawing.Size(18, 17);
			this.cbRouteEnable6.TabIndex = 240;
			this.cbRouteEnable6.CheckedChanged += new System.EventHandler(this.cbRouteEnable6_CheckedChanged);
			// 
			// cbRouteEnable5
			// 
			this.cbRouteEnable5.Location = new System.Drawing.Point(195, 19);
			this.cbRouteEnable5.Name = "cbRouteEnable5";
			this.cbRouteEnable5.Size = new System.Drawing.Size(15, 17);
			this.cbRouteEnable5.TabIndex = 239;
			this.cbRouteEnable5.CheckedChanged += new System.EventHandler(this.cbRouteEnable5_CheckedChanged);
			// 
			// cbRouteEnable4
			// 
			this.cbRouteEnable4.Location = new System.Drawing.Point(160, 19);
			this.cbRouteEnable4.Name = "cbRouteEnable4";
			this.cbRouteEnable4.Size = new System.Drawing.Size(22, 17);
			this.cbRouteEnable4.TabIndex = 238;
			this.cbRouteEnable4.CheckedChanged += new System.EventHandler(this.cbRouteEnable4_CheckedChanged);
			// 
			// cbRouteEnable3
			// 
			this.cbRouteEnable3.Location = new System.Drawing.Point(125, 19);
			this.cbRouteEnable3.Name = "cbRouteEnable3";
			this.cbRouteEnable3.Size = new System.Drawing.Size(14, 17);
			this.cbRouteEnable3.TabIndex = 237;
			this.cbRouteEnable3.CheckedChanged += new System.EventHandler(this.cbRouteEnable3_CheckedChanged);
			// 
			// cbRouteEnable2
			// 
			this.cbRouteEnable2.Location = new System.Drawing.Point(90, 19);
			this.cbRouteEnable2.Name = "cbRouteEnable2";
			this.cbRouteEnable2.Size = new System.Drawing.Size(19, 17);
			this.cbRouteEnable2.TabIndex = 236;
			this.cbRouteEnable2.CheckedChanged += new System.EventHandler(this.cbRouteEnable2_CheckedChanged);
			// 
			// cbRouteEnable1
			// 
			this.cbRouteEnable1.Location = new System.Drawing.Point(55, 19);
			this.cbRouteEnable1.Name = "cbRouteEnable1";
			this.cbRouteEnable1.Size = new System.Drawing.Size(24, 17);
			this.cbRouteEnable1.TabIndex = 235;
			this.toolTip1.SetToolTip(this.cbRouteEnable1, "Enable Input 1\'s Route to this Output");
			this.cbRouteEnable1.CheckedChanged += new System.EventHandler(this.cbRouteEnable1_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Silver;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label19);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.label16);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.lblCh20);
			this.panel1.Controls.Add(this.lblCh19);
			this.panel1.Controls.Add(this.lblCh18);
			this.panel1.Controls.Add(this.lblCh17);
			this.panel1.Controls.Add(this.lblCh16);
			this.panel1.Controls.Add(this.lblCh15);
			this.panel1.Controls.Add(this.lblCh14);
			this.panel1.Controls.Add(this.lblCh13);
			this.panel1.Controls.Add(this.lblCh12);
			this.panel1.Controls.Add(this.lblCh10);
			this.panel1.Controls.Add(this.lblCh11);
			this.panel1.Controls.Add(this.lblCh9);
			this.panel1.Controls.Add(this.cbRouteEnable20);
			this.panel1.Controls.Add(this.cbRouteEnable19);
			this.panel1.Controls.Add(this.cbRouteEnable18);
			this.panel1.Controls.Add(this.cbRouteEnable17);
			this.panel1.Controls.Add(this.cbRouteEnable16);
			this.panel1.Controls.Add(this.cbRouteEnable15);
			this.panel1.Controls.Add(this.cbRouteEnable14);
			this.panel1.Controls.Add(this.cbRouteEnable13);
			this.panel1.Controls.Add(this.cbRouteEnable12);
			this.panel1.Controls.Add(this.cbRouteEnable11);
			this.panel1.Controls.Add(this.cbRouteEnable10);
			this.panel1.Controls.Add(this.cbRouteEnable9);
			this.panel1.Controls.Add(this.txtFdrGain17);
			this.panel1.Controls.Add(this.txtFdrGain18);
			this.panel1.Controls.Add(this.txtFdrGain19);
			this.panel1.Controls.Add(this.txtFdrGain20);
			this.panel1.Controls.Add(this.ckMute17);
			this.panel1.Controls.Add(this.ckMute18);
			this.panel1.Controls.Add(this.ckMute19);
			this.panel1.Controls.Add(this.ckMute20);
			this.panel1.Controls.Add(this.txtFdrGain13);
			this.panel1.Controls.Add(this.txtFdrGain14);
			this.panel1.Controls.Add(this.txtFdrGain10);
			this.panel1.Controls.Add(this.txtFdrGain9);
			this.panel1.Controls.Add(this.txtFdrGain12);
			this.panel1.Controls.Add(this.ckMute15);
			this.panel1.Controls.Add(this.ckMute9);
			this.panel1.Controls.Add(this.txtFdrGain11);
			this.panel1.Controls.Add(this.ckMute11);
			this.panel1.Controls.Add(this.ckMute10);
			this.panel1.Controls.Add(this.txtFdrGain15);
			this.panel1.Controls.Add(this.txtFdrGain16);
			this.panel1.Controls.Add(this.ckMute12);
			this.panel1.Controls.Add(this.ckMute13);
			this.panel1.Controls.Add(this.ckMute14);
			this.panel1.Controls.Add(this.ckMute16);
			this.panel1.Controls.Add(this.fdrGain17);
			this.panel1.Controls.Add(this.fdrGain19);
			this.panel1.Controls.Add(this.fdrGain18);
			this.panel1.Controls.Add(this.fdrGain20);
			this.panel1.Controls.Add(this.fdrGain9);
			this.panel1.Controls.Add(this.fdrGain11);
			this.panel1.Controls.Add(this.fdrGain10);
			this.panel1.Controls.Add(this.fdrGain12);
			this.panel1.Controls.Add(this.fdrGain13);
			this.panel1.Controls.Add(this.fdrGain15);
			this.panel1.Controls.Add(this.fdrGain14);
			this.panel1.Controls.Add(this.fdrGain16);
			this.panel1.Controls.Add(this.cbRouteEnable8);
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
			this.panel1.Size = new System.Drawing.Size(238, 319);
			this.panel1.TabIndex = 251;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(11, 283);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(31, 13);
			this.label19.TabIndex = 315;
			this.label19.Text = "Mute";
			// 
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			this.label18.Location = new System.Drawing.Point(7, 222);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(35, 13);
			this.label18.TabIndex = 314;
			this.label18.Text = "-50dB";
			// 
			// label17
			// 
			this.label17.BackColor = System.Drawing.Color.Transparent;
			this.label17.Location = new System.Drawing.Point(4, 49);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(38, 13);
			this.label17.TabIndex = 313;
			this.label17.Text = "+12dB";
			// 
			// label16
			// 
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Location = new System.Drawing.Point(16, 81);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(26, 13);
			this.label16.TabIndex = 312;
			this.label16.Text = "0dB";
			// 
			// label15
			// 
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Location = new System.Drawing.Point(4, 20);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 13);
			this.label15.TabIndex = 311;
			this.label15.Text = "Enable";
			// 
			// lblCh20
			// 
			this.lblCh20.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh20.Location = new System.Drawing.Point(713, 0);
			this.lblCh20.Name = "lblCh20";
			this.lblCh20.Size = new System.Drawing.Size(30, 16);
			this.lblCh20.TabIndex = 310;
			this.lblCh20.Text = "20";
			// 
			// lblCh19
			// 
			this.lblCh19.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh19.Location = new System.Drawing.Point(678, 0);
			this.lblCh19.Name = "lblCh19";
			this.lblCh19.Size = new System.Drawing.Size(30, 16);
			this.lblCh19.TabIndex = 309;
			this.lblCh19.Text = "19";
			// 
			// lblCh18
			// 
			this.lblCh18.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh18.Location = new System.Drawing.Point(643, 0);
			this.lblCh18.Name = "lblCh18";
			this.lblCh18.Size = new System.Drawing.Size(30, 16);
			this.lblCh18.TabIndex = 308;
			this.lblCh18.Text = "18";
			// 
			// lblCh17
			// 
			this.lblCh17.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh17.Location = new System.Drawing.Point(608, 0);
			this.lblCh17.Name = "lblCh17";
			this.lblCh17.Size = new System.Drawing.Size(30, 16);
			this.lblCh17.TabIndex = 307;
			this.lblCh17.Text = "17";
			// 
			// lblCh16
			// 
			this.lblCh16.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh16.Location = new System.Drawing.Point(573, 0);
			this.lblCh16.Name = "lblCh16";
			this.lblCh16.Size = new System.Drawing.Size(30, 16);
			this.lblCh16.TabIndex = 306;
			this.lblCh16.Text = "16";
			// 
			// lblCh15
			// 
			this.lblCh15.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh15.Location = new System.Drawing.Point(538, 0);
			this.lblCh15.Name = "lblCh15";
			this.lblCh15.Size = new System.Drawing.Size(30, 16);
			this.lblCh15.TabIndex = 305;
			this.lblCh15.Text = "15";
			// 
			// lblCh14
			// 
			this.lblCh14.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh14.Location = new System.Drawing.Point(503, 0);
			this.lblCh14.Name = "lblCh14";
			this.lblCh14.Size = new System.Drawing.Size(30, 16);
			this.lblCh14.TabIndex = 304;
			this.lblCh14.Text = "14";
			// 
			// lblCh13
			// 
			this.lblCh13.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh13.Location = new System.Drawing.Point(468, 0);
			this.lblCh13.Name = "lblCh13";
			this.lblCh13.Size = new System.Drawing.Size(30, 16);
			this.lblCh13.TabIndex = 303;
			this.lblCh13.Text = "13";
			// 
			// lblCh12
			// 
			this.lblCh12.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh12.Location = new System.Drawing.Point(433, 0);
			this.lblCh12.Name = "lblCh12";
			this.lblCh12.Size = new System.Drawing.Size(30, 16);
			this.lblCh12.TabIndex = 302;
			this.lblCh12.Text = "12";
			// 
			// lblCh10
			// 
			this.lblCh10.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh10.Location = new System.Drawing.Point(363, 0);
			this.lblCh10.Name = "lblCh10";
			this.lblCh10.Size = new System.Drawing.Size(30, 16);
			this.lblCh10.TabIndex = 301;
			this.lblCh10.Text = "10";
			// 
			// lblCh11
			// 
			this.lblCh11.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh11.Location = new System.Drawing.Point(398, 0);
			this.lblCh11.Name = "lblCh11";
			this.lblCh11.Size = new System.Drawing.Size(30, 16);
			this.lblCh11.TabIndex = 300;
			this.lblCh11.Text = "11";
			// 
			// lblCh9
			// 
			this.lblCh9.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCh9.Location = new System.Drawing.Point(332, 0);
			this.lblCh9.Name = "lblCh9";
			this.lblCh9.Size = new System.Drawing.Size(16, 16);
			this.lblCh9.TabIndex = 299;
			this.lblCh9.Text = "9";
			// 
			// cbRouteEnable20
			// 
			this.cbRouteEnable20.Location = new System.Drawing.Point(720, 19);
			this.cbRouteEnable20.Name = "cbRouteEnable20";
			this.cbRouteEnable20.Size = new System.Drawing.Size(19, 17);
			this.cbRouteEnable20.TabIndex = 298;
			this.cbRouteEnable20.CheckedChanged += new System.EventHandler(this.cbRouteEnable20_CheckedChanged);
			// 
			// cbRouteEnable19
			// 
			this.cbRouteEnable19.Location = new System.Drawing.Point(685, 19);
			this.cbRouteEnable19.Name = "cbRouteEnable19";
			this.cbRouteEnable19.Size = new System.Drawing.Size(14, 17);
			this.cbRouteEnable19.TabIndex = 297;
			this.cbRouteEnable19.CheckedChanged += new System.EventHandler(this.cbRouteEnable19_CheckedChanged);
			// 
			// cbRouteEnable18
			// 
			this.cbRouteEnable18.Location = new System.Drawing.Point(650, 19);
			this.cbRouteEnable18.Name = "cbRouteEnable18";
			this.cbRouteEnable18.Size = new System.Drawing.Size(18, 17);
			this.cbRouteEnable18.TabIndex = 296;
			this.cbRouteEnable18.CheckedChanged += new System.EventHandler(this.cbRouteEnable18_CheckedChanged);
			// 
			// cbRouteEnable17
			// 
			this.cbRouteEnable17.Location = new System.Drawing.Point(615, 19);
			this.cbRouteEnable17.Name = "cbRouteEnable17";
			this.cbRouteEnable17.Size = new System.Drawing.Size(15, 17);
			this.cbRouteEnable17.TabIndex = 295;
			this.cbRouteEnable17.CheckedChanged += new System.EventHandler(this.cbRouteEnable17_CheckedChanged);
			// 
			// cbRouteEnable16
			// 
			this.cbRouteEnable16.Location = new System.Drawing.Point(580, 19);
			this.cbRouteEnable16.Name = "cbRouteEnable16";
			this.cbRouteEnable16.Size = new System.Drawing.Size(19, 17);
			this.cbRouteEnable16.TabIndex = 294;
			this.cbRouteEnable16.CheckedChanged += new System.EventHandler(this.cbRouteEnable16_CheckedChanged);
			// 
			// cbRouteEnable15
			// 
			this.cbRouteEnable15.Location = new System.Drawing.Point(545, 19);
			this.cbRouteEnable15.Name = "cbRouteEnable15";
			this.cbRouteEnable15.Size = new System.Drawing.Size(14, 17);
			this.cbRouteEnable15.TabIndex = 293;
			this.cbRouteEnable15.CheckedChanged += new System.EventHandler(this.cbRouteEnable15_CheckedChanged);
			// 
			// cbRouteEnable14
			// 
			this.cbRouteEnable14.Location = new System.Drawing.Point(510, 19);
			this.cbRouteEnable14.Name = "cbRouteEnable14";
			this.cbRouteEnable14.Size = new System.Drawing.Size(18, 17);
			this.cbRouteEnable14.TabIndex = 292;
			this.cbRouteEnable14.CheckedChanged += new System.EventHandler(this.cbRouteEnable14_CheckedChanged);
			// 
			// cbRouteEnable13
			// 
			this.cbRouteEnable13.Location = new System.Drawing.Point(475, 19);
			this.cbRouteEnable13.Name = "cbRouteEnable13";
			this.cbRouteEnable13.Size = new System.Drawing.Size(15, 17);
			this.cbRouteEnable13.TabIndex = 291;
			this.cbRouteEnable13.CheckedChanged += new System.EventHandler(this.cbRouteEnable13_CheckedChanged);
			// 
			// cbRouteEnable12
			// 
			this.cbRouteEnable12.Location = new System.Drawing.Point(440, 19);
			this.cbRouteEnable12.Name = "cbRouteEnable12";
			this.cbRouteEnable12.Size = new System.Drawing.Size(22, 17);
			this.cbRouteEnable12.TabIndex = 290;
			this.cbRouteEnable12.CheckedChanged += new System.EventHandler(this.cbRouteEnable12_CheckedChanged);
			// 
			// cbRouteEnable11
			// 
			this.cbRouteEnable11.Location = new System.Drawing.Point(405, 19);
			this.cbRouteEnable11.Name = "cbRouteEnable11";
			this.cbRouteEnable11.Size = new System.Drawing.Size(14, 17);
			this.cbRouteEnable11.TabIndex = 289;
			this.cbRouteEnable11.CheckedChanged += new System.EventHandler(this.cbRouteEnable11_CheckedChanged);
			// 
			// cbRouteEnable10
			// 
			this.cbRouteEnable10.Location = new System.Drawing.Point(370, 19);
			this.cbRouteEnable10.Name = "cbRouteEnable10";
			this.cbRouteEnable10.Size = new System.Drawing.Size(19, 17);
			this.cbRouteEnable10.TabIndex = 288;
			this.cbRouteEnable10.CheckedChanged += new System.EventHandler(this.cbRouteEnable10_CheckedChanged);
			// 
			// cbRouteEnable9
			// 
			this.cbRouteEnable9.Location = new System.Drawing.Point(335, 19);
			this.cbRouteEnable9.Name = "cbRouteEnable9";
			this.cbRouteEnable9.Size = new System.Drawing.Size(24, 17);
			this.cbRouteEnable9.TabIndex = 287;
			this.toolTip1.SetToolTip(this.cbRouteEnable9, "Enable Input 1\'s Route to this Output");
			this.cbRouteEnable9.CheckedChanged += new System.EventHandler(this.cbRouteEnable9_CheckedChanged);
			// 
			// txtFdrGain17
			// 
			this.txtFdrGain17.Location = new System.Drawing.Point(605, 254);
			this.txtFdrGain17.Name = "txtFdrGain17";
			this.txtFdrGain17.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain17.TabIndex = 279;
			this.txtFdrGain17.TabStop = false;
			this.txtFdrGain17.Text = "0";
			this.txtFdrGain17.WordWrap = false;
			this.txtFdrGain17.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain17));
			this.txtFdrGain17.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain17));
			// 
			// txtFdrGain18
			// 
			this.txtFdrGain18.Location = new System.Drawing.Point(640, 254);
			this.txtFdrGain18.Name = "txtFdrGain18";
			this.txtFdrGain18.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain18.TabIndex = 280;
			this.txtFdrGain18.TabStop = false;
			this.txtFdrGain18.Text = "0";
			this.txtFdrGain18.WordWrap = false;
			this.txtFdrGain18.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain18));
			this.txtFdrGain18.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain18));
			// 
			// txtFdrGain19
			// 
			this.txtFdrGain19.Location = new System.Drawing.Point(675, 254);
			this.txtFdrGain19.Name = "txtFdrGain19";
			this.txtFdrGain19.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain19.TabIndex = 281;
			this.txtFdrGain19.TabStop = false;
			this.txtFdrGain19.Text = "0";
			this.txtFdrGain19.WordWrap = false;
			this.txtFdrGain19.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain19));
			this.txtFdrGain19.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain19));
			// 
			// txtFdrGain20
			// 
			this.txtFdrGain20.Location = new System.Drawing.Point(710, 254);
			this.txtFdrGain20.Name = "txtFdrGain20";
			this.txtFdrGain20.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain20.TabIndex = 282;
			this.txtFdrGain20.TabStop = false;
			this.txtFdrGain20.Text = "0";
			this.txtFdrGain20.WordWrap = false;
			this.txtFdrGain20.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain20));
			this.txtFdrGain20.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain20));
			// 
			// ckMute17
			// 
			this.ckMute17.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute17.BackColor = System.Drawing.Color.LightGray;
			this.ckMute17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute17.Location = new System.Drawing.Point(608, 277);
			this.ckMute17.Name = "ckMute17";
			this.ckMute17.Size = new System.Drawing.Size(24, 24);
			this.ckMute17.TabIndex = 283;
			this.ckMute17.TabStop = false;
			this.ckMute17.Text = "M";
			this.ckMute17.UseVisualStyleBackColor = false;
			this.ckMute17.CheckedChanged += new System.EventHandler(this.ckMute17_CheckedChanged);
			// 
			// ckMute18
			// 
			this.ckMute18.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute18.BackColor = System.Drawing.Color.LightGray;
			this.ckMute18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute18.Location = new System.Drawing.Point(643, 277);
			this.ckMute18.Name = "ckMute18";
			this.ckMute18.Size = new System.Drawing.Size(24, 24);
			this.ckMute18.TabIndex = 284;
			this.ckMute18.TabStop = false;
			this.ckMute18.Text = "M";
			this.ckMute18.UseVisualStyleBackColor = false;
			this.ckMute18.CheckedChanged += new System.EventHandler(this.ckMute18_CheckedChanged);
			// 
			// ckMute19
			// 
			this.ckMute19.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute19.BackColor = System.Drawing.Color.LightGray;
			this.ckMute19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute19.Location = new System.Drawing.Point(678, 277);
			this.ckMute19.Name = "ckMute19";
			this.ckMute19.Size = new System.Drawing.Size(24, 24);
			this.ckMute19.TabIndex = 285;
			this.ckMute19.TabStop = false;
			this.ckMute19.Text = "M";
			this.ckMute19.UseVisualStyleBackColor = false;
			this.ckMute19.CheckedChanged += new System.EventHandler(this.ckMute19_CheckedChanged);
			// 
			// ckMute20
			// 
			this.ckMute20.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute20.BackColor = System.Drawing.Color.LightGray;
			this.ckMute20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute20.Location = new System.Drawing.Point(713, 277);
			this.ckMute20.Name = "ckMute20";
			this.ckMute20.Size = new System.Drawing.Size(24, 24);
			this.ckMute20.TabIndex = 286;
			this.ckMute20.TabStop = false;
			this.ckMute20.Text = "M";
			this.ckMute20.UseVisualStyleBackColor = false;
			this.ckMute20.CheckedChanged += new System.EventHandler(this.ckMute20_CheckedChanged);
			// 
			// txtFdrGain13
			// 
			this.txtFdrGain13.Location = new System.Drawing.Point(465, 254);
			this.txtFdrGain13.Name = "txtFdrGain13";
			this.txtFdrGain13.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain13.TabIndex = 267;
			this.txtFdrGain13.TabStop = false;
			this.txtFdrGain13.Text = "0";
			this.txtFdrGain13.WordWrap = false;
			this.txtFdrGain13.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain13));
			this.txtFdrGain13.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain13));
			// 
			// txtFdrGain14
			// 
			this.txtFdrGain14.Location = new System.Drawing.Point(500, 254);
			this.txtFdrGain14.Name = "txtFdrGain14";
			this.txtFdrGain14.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain14.TabIndex = 268;
			this.txtFdrGain14.TabStop = false;
			this.txtFdrGain14.Text = "0";
			this.txtFdrGain14.WordWrap = false;
			this.txtFdrGain14.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain14));
			this.txtFdrGain14.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain14));
			// 
			// txtFdrGain10
			// 
			this.txtFdrGain10.Location = new System.Drawing.Point(360, 254);
			this.txtFdrGain10.Name = "txtFdrGain10";
			this.txtFdrGain10.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain10.TabIndex = 264;
			this.txtFdrGain10.TabStop = false;
			this.txtFdrGain10.Text = "0";
			this.txtFdrGain10.WordWrap = false;
			this.txtFdrGain10.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain10));
			this.txtFdrGain10.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain10));
			// 
			// txtFdrGain9
			// 
			this.txtFdrGain9.Location = new System.Drawing.Point(325, 254);
			this.txtFdrGain9.Name = "txtFdrGain9";
			this.txtFdrGain9.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain9.TabIndex = 263;
			this.txtFdrGain9.TabStop = false;
			this.txtFdrGain9.Text = " 0";
			this.txtFdrGain9.WordWrap = false;
			this.txtFdrGain9.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain9));
			this.txtFdrGain9.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain9));
			// 
			// txtFdrGain12
			// 
			this.txtFdrGain12.Location = new System.Drawing.Point(430, 254);
			this.txtFdrGain12.Name = "txtFdrGain12";
			this.txtFdrGain12.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain12.TabIndex = 266;
			this.txtFdrGain12.TabStop = false;
			this.txtFdrGain12.Text = "0";
			this.txtFdrGain12.WordWrap = false;
			this.txtFdrGain12.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain12));
			this.txtFdrGain12.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain12));
			// 
			// ckMute15
			// 
			this.ckMute15.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute15.BackColor = System.Drawing.Color.LightGray;
			this.ckMute15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute15.Location = new System.Drawing.Point(538, 277);
			this.ckMute15.Name = "ckMute15";
			this.ckMute15.Size = new System.Drawing.Size(24, 24);
			this.ckMute15.TabIndex = 271;
			this.ckMute15.TabStop = false;
			this.ckMute15.Text = "M";
			this.toolTip1.SetToolTip(this.ckMute15, "Mute Input 1 Feeding this Output.");
			this.ckMute15.UseVisualStyleBackColor = false;
			this.ckMute15.CheckedChanged += new System.EventHandler(this.ckMute15_CheckedChanged);
			// 
			// ckMute9
			// 
			this.ckMute9.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute9.BackColor = System.Drawing.Color.LightGray;
			this.ckMute9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute9.Location = new System.Drawing.Point(328, 277);
			this.ckMute9.Name = "ckMute9";
			this.ckMute9.Size = new System.Drawing.Size(24, 24);
			this.ckMute9.TabIndex = 272;
			this.ckMute9.TabStop = false;
			this.ckMute9.Text = "M";
			this.ckMute9.UseVisualStyleBackColor = false;
			this.ckMute9.CheckedChanged += new System.EventHandler(this.ckMute9_CheckedChanged);
			// 
			// txtFdrGain11
			// 
			this.txtFdrGain11.Location = new System.Drawing.Point(394, 254);
			this.txtFdrGain11.Name = "txtFdrGain11";
			this.txtFdrGain11.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain11.TabIndex = 265;
			this.txtFdrGain11.TabStop = false;
			this.txtFdrGain11.Text = "0";
			this.txtFdrGain11.WordWrap = false;
			this.txtFdrGain11.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain11));
			this.txtFdrGain11.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain11));
			// 
			// ckMute11
			// 
			this.ckMute11.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute11.BackColor = System.Drawing.Color.LightGray;
			this.ckMute11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute11.Location = new System.Drawing.Point(398, 277);
			this.ckMute11.Name = "ckMute11";
			this.ckMute11.Size = new System.Drawing.Size(24, 24);
			this.ckMute11.TabIndex = 274;
			this.ckMute11.TabStop = false;
			this.ckMute11.Text = "M";
			this.ckMute11.UseVisualStyleBackColor = false;
			this.ckMute11.CheckedChanged += new System.EventHandler(this.ckMute11_CheckedChanged);
			// 
			// ckMute10
			// 
			this.ckMute10.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute10.BackColor = System.Drawing.Color.LightGray;
			this.ckMute10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute10.Location = new System.Drawing.Point(363, 277);
			this.ckMute10.Name = "ckMute10";
			this.ckMute10.Size = new System.Drawing.Size(24, 24);
			this.ckMute10.TabIndex = 273;
			this.ckMute10.TabStop = false;
			this.ckMute10.Text = "M";
			this.ckMute10.UseVisualStyleBackColor = false;
			this.ckMute10.CheckedChanged += new System.EventHandler(this.ckMute10_CheckedChanged);
			// 
			// txtFdrGain15
			// 
			this.txtFdrGain15.Location = new System.Drawing.Point(535, 254);
			this.txtFdrGain15.Name = "txtFdrGain15";
			this.txtFdrGain15.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain15.TabIndex = 269;
			this.txtFdrGain15.TabStop = false;
			this.txtFdrGain15.Text = "0";
			this.txtFdrGain15.WordWrap = false;
			this.txtFdrGain15.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain15));
			this.txtFdrGain15.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain15));
			// 
			// txtFdrGain16
			// 
			this.txtFdrGain16.Location = new System.Drawing.Point(570, 254);
			this.txtFdrGain16.Name = "txtFdrGain16";
			this.txtFdrGain16.Size = new System.Drawing.Size(32, 20);
			this.txtFdrGain16.TabIndex = 270;
			this.txtFdrGain16.TabStop = false;
			this.txtFdrGain16.Text = "0";
			this.txtFdrGain16.WordWrap = false;
			this.txtFdrGain16.KeyDown += (KeyEventHandler)((sender, keyargs) => txtFdrGain_KeyDown(sender, keyargs, fdrGain16));
			this.txtFdrGain16.Leave += (EventHandler)((sender, args) => txtFdrGain_Leave(sender, args, fdrGain16));
			// 
			// ckMute12
			// 
			this.ckMute12.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute12.BackColor = System.Drawing.Color.LightGray;
			this.ckMute12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute12.Location = new System.Drawing.Point(433, 277);
			this.ckMute12.Name = "ckMute12";
			this.ckMute12.Size = new System.Drawing.Size(24, 24);
			this.ckMute12.TabIndex = 275;
			this.ckMute12.TabStop = false;
			this.ckMute12.Text = "M";
			this.ckMute12.UseVisualStyleBackColor = false;
			this.ckMute12.CheckedChanged += new System.EventHandler(this.ckMute12_CheckedChanged);
			// 
			// ckMute13
			// 
			this.ckMute13.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute13.BackColor = System.Drawing.Color.LightGray;
			this.ckMute13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute13.Location = new System.Drawing.Point(468, 277);
			this.ckMute13.Name = "ckMute13";
			this.ckMute13.Size = new System.Drawing.Size(24, 24);
			this.ckMute13.TabIndex = 276;
			this.ckMute13.TabStop = false;
			this.ckMute13.Text = "M";
			this.ckMute13.UseVisualStyleBackColor = false;
			this.ckMute13.CheckedChanged += new System.EventHandler(this.ckMute13_CheckedChanged);
			// 
			// ckMute14
			// 
			this.ckMute14.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute14.BackColor = System.Drawing.Color.LightGray;
			this.ckMute14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute14.Location = new System.Drawing.Point(503, 277);
			this.ckMute14.Name = "ckMute14";
			this.ckMute14.Size = new System.Drawing.Size(24, 24);
			this.ckMute14.TabIndex = 277;
			this.ckMute14.TabStop = false;
			this.ckMute14.Text = "M";
			this.ckMute14.UseVisualStyleBackColor = false;
			this.ckMute14.CheckedChanged += new System.EventHandler(this.ckMute14_CheckedChanged);
			// 
			// ckMute16
			// 
			this.ckMute16.Appearance = System.Windows.Forms.Appearance.Button;
			this.ckMute16.BackColor = System.Drawing.Color.LightGray;
			this.ckMute16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ckMute16.Location = new System.Drawing.Point(573, 277);
			this.ckMute16.Name = "ckMute16";
			this.ckMute16.Size = new System.Drawing.Size(24, 24);
			this.ckMute16.TabIndex = 278;
			this.ckMute16.TabStop = false;
			this.ckMute16.Text = "M";
			this.ckMute16.UseVisualStyleBackColor = false;
			this.ckMute16.CheckedChanged += new System.EventHandler(this.ckMute16_CheckedChanged);
			// 
			// fdrGain17
			// 
			this.fdrGain17.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain17.faderLeftOffset = 0;
			this.fdrGain17.GrayOnDisable = false;
			this.fdrGain17.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain17.Location = new System.Drawing.Point(605, 37);
			this.fdrGain17.Maximum = 125;
			this.fdrGain17.Name = "fdrGain17";
			this.fdrGain17.offset = 5;
			this.fdrGain17.offsetColor = System.Drawing.Color.Green;
			this.fdrGain17.offsetEnabled = true;
			this.fdrGain17.Selected = false;
			this.fdrGain17.Size = new System.Drawing.Size(32, 216);
			this.fdrGain17.SmallTickMarks = new int[] {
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
			this.fdrGain17.TabIndex = 259;
			this.fdrGain17.TabStop = false;
			this.fdrGain17.TickColor = System.Drawing.Color.Black;
			this.fdrGain17.Value = 101;
			this.fdrGain17.ZeroValue = 101;
			this.fdrGain17.Channel = 16;
			this.fdrGain17.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain17));
			// 
			// fdrGain19
			// 
			this.fdrGain19.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain19.faderLeftOffset = 0;
			this.fdrGain19.GrayOnDisable = false;
			this.fdrGain19.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain19.Location = new System.Drawing.Point(675, 37);
			this.fdrGain19.Maximum = 125;
			this.fdrGain19.Name = "fdrGain19";
			this.fdrGain19.offset = 5;
			this.fdrGain19.offsetColor = System.Drawing.Color.Green;
			this.fdrGain19.offsetEnabled = true;
			this.fdrGain19.Selected = false;
			this.fdrGain19.Size = new System.Drawing.Size(32, 216);
			this.fdrGain19.SmallTickMarks = new int[] {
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
			this.fdrGain19.TabIndex = 260;
			this.fdrGain19.TabStop = false;
			this.fdrGain19.TickColor = System.Drawing.Color.Black;
			this.fdrGain19.Value = 101;
			this.fdrGain19.ZeroValue = 101;
			this.fdrGain19.Channel = 18;
			this.fdrGain19.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain19));
			// 
			// fdrGain18
			// 
			this.fdrGain18.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain18.faderLeftOffset = 0;
			this.fdrGain18.GrayOnDisable = false;
			this.fdrGain18.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain18.Location = new System.Drawing.Point(640, 37);
			this.fdrGain18.Maximum = 125;
			this.fdrGain18.Name = "fdrGain18";
			this.fdrGain18.offset = 5;
			this.fdrGain18.offsetColor = System.Drawing.Color.Green;
			this.fdrGain18.offsetEnabled = true;
			this.fdrGain18.Selected = false;
			this.fdrGain18.Size = new System.Drawing.Size(32, 216);
			this.fdrGain18.SmallTickMarks = new int[] {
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
			this.fdrGain18.TabIndex = 262;
			this.fdrGain18.TabStop = false;
			this.fdrGain18.TickColor = System.Drawing.Color.Black;
			this.fdrGain18.Value = 101;
			this.fdrGain18.ZeroValue = 101;
			this.fdrGain18.Channel = 17;
			this.fdrGain18.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain18));
			// 
			// fdrGain20
			// 
			this.fdrGain20.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain20.faderLeftOffset = 0;
			this.fdrGain20.GrayOnDisable = false;
			this.fdrGain20.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain20.Location = new System.Drawing.Point(710, 37);
			this.fdrGain20.Maximum = 125;
			this.fdrGain20.Name = "fdrGain20";
			this.fdrGain20.offset = 5;
			this.fdrGain20.offsetColor = System.Drawing.Color.Green;
			this.fdrGain20.offsetEnabled = true;
			this.fdrGain20.Selected = false;
			this.fdrGain20.Size = new System.Drawing.Size(32, 216);
			this.fdrGain20.SmallTickMarks = new int[] {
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
			this.fdrGain20.TabIndex = 261;
			this.fdrGain20.TabStop = false;
			this.fdrGain20.TickColor = System.Drawing.Color.Black;
			this.fdrGain20.Value = 101;
			this.fdrGain20.ZeroValue = 101;
			this.fdrGain20.Channel = 19;
			this.fdrGain20.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain20));
			// 
			// fdrGain9
			// 
			this.fdrGain9.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain9.faderLeftOffset = 0;
			this.fdrGain9.GrayOnDisable = false;
			this.fdrGain9.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain9.Location = new System.Drawing.Point(325, 37);
			this.fdrGain9.Maximum = 125;
			this.fdrGain9.Name = "fdrGain9";
			this.fdrGain9.offset = 5;
			this.fdrGain9.offsetColor = System.Drawing.Color.Green;
			this.fdrGain9.offsetEnabled = true;
			this.fdrGain9.Selected = false;
			this.fdrGain9.Size = new System.Drawing.Size(32, 216);
			this.fdrGain9.SmallTickMarks = new int[] {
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
			this.fdrGain9.TabIndex = 254;
			this.fdrGain9.TabStop = false;
			this.fdrGain9.TickColor = System.Drawing.Color.Black;
			this.toolTip1.SetToolTip(this.fdrGain9, "Adjust Input 1\'s Level Feeding this output");
			this.fdrGain9.Value = 101;
			this.fdrGain9.ZeroValue = 101;
			this.fdrGain9.Channel = 8;
			this.fdrGain9.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain9));
			// 
			// fdrGain11
			// 
			this.fdrGain11.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain11.faderLeftOffset = 0;
			this.fdrGain11.GrayOnDisable = false;
			this.fdrGain11.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain11.Location = new System.Drawing.Point(395, 37);
			this.fdrGain11.Maximum = 125;
			this.fdrGain11.Name = "fdrGain11";
			this.fdrGain11.offset = 5;
			this.fdrGain11.offsetColor = System.Drawing.Color.Green;
			this.fdrGain11.offsetEnabled = true;
			this.fdrGain11.Selected = false;
			this.fdrGain11.Size = new System.Drawing.Size(32, 216);
			this.fdrGain11.SmallTickMarks = new int[] {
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
			this.fdrGain11.TabIndex = 253;
			this.fdrGain11.TabStop = false;
			this.fdrGain11.TickColor = System.Drawing.Color.Black;
			this.fdrGain11.Value = 101;
			this.fdrGain11.ZeroValue = 101;
			this.fdrGain11.Channel = 10;
			this.fdrGain11.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain11));
			// 
			// fdrGain10
			// 
			this.fdrGain10.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain10.faderLeftOffset = 0;
			this.fdrGain10.GrayOnDisable = false;
			this.fdrGain10.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain10.Location = new System.Drawing.Point(360, 37);
			this.fdrGain10.Maximum = 125;
			this.fdrGain10.Name = "fdrGain10";
			this.fdrGain10.offset = 5;
			this.fdrGain10.offsetColor = System.Drawing.Color.Green;
			this.fdrGain10.offsetEnabled = true;
			this.fdrGain10.Selected = false;
			this.fdrGain10.Size = new System.Drawing.Size(32, 216);
			this.fdrGain10.SmallTickMarks = new int[] {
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
			this.fdrGain10.TabIndex = 257;
			this.fdrGain10.TabStop = false;
			this.fdrGain10.TickColor = System.Drawing.Color.Black;
			this.fdrGain10.Value = 101;
			this.fdrGain10.ZeroValue = 101;
			this.fdrGain10.Channel = 9;
			this.fdrGain10.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain10));
			// 
			// fdrGain12
			// 
			this.fdrGain12.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain12.faderLeftOffset = 0;
			this.fdrGain12.GrayOnDisable = false;
			this.fdrGain12.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain12.Location = new System.Drawing.Point(430, 37);
			this.fdrGain12.Maximum = 125;
			this.fdrGain12.Name = "fdrGain12";
			this.fdrGain12.offset = 5;
			this.fdrGain12.offsetColor = System.Drawing.Color.Green;
			this.fdrGain12.offsetEnabled = true;
			this.fdrGain12.Selected = false;
			this.fdrGain12.Size = new System.Drawing.Size(32, 216);
			this.fdrGain12.SmallTickMarks = new int[] {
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
			this.fdrGain12.TabIndex = 258;
			this.fdrGain12.TabStop = false;
			this.fdrGain12.TickColor = System.Drawing.Color.Black;
			this.fdrGain12.Value = 101;
			this.fdrGain12.ZeroValue = 101;
			this.fdrGain12.Channel = 11;
			this.fdrGain12.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain12));
			// 
			// fdrGain13
			// 
			this.fdrGain13.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain13.faderLeftOffset = 0;
			this.fdrGain13.GrayOnDisable = false;
			this.fdrGain13.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain13.Location = new System.Drawing.Point(465, 37);
			this.fdrGain13.Maximum = 125;
			this.fdrGain13.Name = "fdrGain13";
			this.fdrGain13.offset = 5;
			this.fdrGain13.offsetColor = System.Drawing.Color.Green;
			this.fdrGain13.offsetEnabled = true;
			this.fdrGain13.Selected = false;
			this.fdrGain13.Size = new System.Drawing.Size(32, 216);
			this.fdrGain13.SmallTickMarks = new int[] {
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
			this.fdrGain13.TabIndex = 251;
			this.fdrGain13.TabStop = false;
			this.fdrGain13.TickColor = System.Drawing.Color.Black;
			this.fdrGain13.Value = 101;
			this.fdrGain13.ZeroValue = 101;
			this.fdrGain13.Channel = 12;
			this.fdrGain13.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain13));
			// 
			// fdrGain15
			// 
			this.fdrGain15.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain15.faderLeftOffset = 0;
			this.fdrGain15.GrayOnDisable = false;
			this.fdrGain15.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain15.Location = new System.Drawing.Point(535, 37);
			this.fdrGain15.Maximum = 125;
			this.fdrGain15.Name = "fdrGain15";
			this.fdrGain15.offset = 5;
			this.fdrGain15.offsetColor = System.Drawing.Color.Green;
			this.fdrGain15.offsetEnabled = true;
			this.fdrGain15.Selected = false;
			this.fdrGain15.Size = new System.Drawing.Size(32, 216);
			this.fdrGain15.SmallTickMarks = new int[] {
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
			this.fdrGain15.TabIndex = 252;
			this.fdrGain15.TabStop = false;
			this.fdrGain15.TickColor = System.Drawing.Color.Black;
			this.fdrGain15.Value = 101;
			this.fdrGain15.ZeroValue = 101;
			this.fdrGain15.Channel = 14;
			this.fdrGain15.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain15));
			// 
			// fdrGain14
			// 
			this.fdrGain14.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain14.faderLeftOffset = 0;
			this.fdrGain14.GrayOnDisable = false;
			this.fdrGain14.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain14.Location = new System.Drawing.Point(500, 37);
			this.fdrGain14.Maximum = 125;
			this.fdrGain14.Name = "fdrGain14";
			this.fdrGain14.offset = 5;
			this.fdrGain14.offsetColor = System.Drawing.Color.Green;
			this.fdrGain14.offsetEnabled = true;
			this.fdrGain14.Selected = false;
			this.fdrGain14.Size = new System.Drawing.Size(32, 216);
			this.fdrGain14.SmallTickMarks = new int[] {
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
			this.fdrGain14.TabIndex = 256;
			this.fdrGain14.TabStop = false;
			this.fdrGain14.TickColor = System.Drawing.Color.Black;
			this.fdrGain14.Value = 101;
			this.fdrGain14.ZeroValue = 101;
			this.fdrGain14.Channel = 13;
			this.fdrGain14.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain14));
			// 
			// fdrGain16
			// 
			this.fdrGain16.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain16.faderLeftOffset = 0;
			this.fdrGain16.GrayOnDisable = false;
			this.fdrGain16.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain16.Location = new System.Drawing.Point(570, 37);
			this.fdrGain16.Maximum = 125;
			this.fdrGain16.Name = "fdrGain16";
			this.fdrGain16.offset = 5;
			this.fdrGain16.offsetColor = System.Drawing.Color.Green;
			this.fdrGain16.offsetEnabled = true;
			this.fdrGain16.Selected = false;
			this.fdrGain16.Size = new System.Drawing.Size(32, 216);
			this.fdrGain16.SmallTickMarks = new int[] {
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
			this.fdrGain16.TabIndex = 255;
			this.fdrGain16.TabStop = false;
			this.fdrGain16.TickColor = System.Drawing.Color.Black;
			this.fdrGain16.Value = 101;
			this.fdrGain16.ZeroValue = 101;
			this.fdrGain16.Channel = 15;
			this.fdrGain16.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain16));
			// 
			// fdrGain1
			// 
			this.fdrGain1.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain1.faderLeftOffset = 0;
			this.fdrGain1.GrayOnDisable = false;
			this.fdrGain1.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain1.Location = new System.Drawing.Point(45, 37);
			this.fdrGain1.Maximum = 125;
			this.fdrGain1.Name = "fdrGain1";
			this.fdrGain1.offset = 5;
			this.fdrGain1.offsetColor = System.Drawing.Color.Green;
			this.fdrGain1.offsetEnabled = true;
			this.fdrGain1.Selected = false;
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
			this.fdrGain1.Channel = 0;
			this.fdrGain1.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain1));
			// 
			// fdrGain3
			// 
			this.fdrGain3.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain3.faderLeftOffset = 0;
			this.fdrGain3.GrayOnDisable = false;
			this.fdrGain3.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain3.Location = new System.Drawing.Point(115, 37);
			this.fdrGain3.Maximum = 125;
			this.fdrGain3.Name = "fdrGain3";
			this.fdrGain3.offset = 5;
			this.fdrGain3.offsetColor = System.Drawing.Color.Green;
			this.fdrGain3.offsetEnabled = true;
			this.fdrGain3.Selected = false;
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
			this.fdrGain3.Channel = 2;
			this.fdrGain3.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain3));
			// 
			// fdrGain2
			// 
			this.fdrGain2.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain2.faderLeftOffset = 0;
			this.fdrGain2.GrayOnDisable = false;
			this.fdrGain2.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain2.Location = new System.Drawing.Point(80, 37);
			this.fdrGain2.Maximum = 125;
			this.fdrGain2.Name = "fdrGain2";
			this.fdrGain2.offset = 5;
			this.fdrGain2.offsetColor = System.Drawing.Color.Green;
			this.fdrGain2.offsetEnabled = true;
			this.fdrGain2.Selected = false;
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
			this.fdrGain2.Channel = 1;
			this.fdrGain2.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain2));
			// 
			// fdrGain4
			// 
			this.fdrGain4.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain4.faderLeftOffset = 0;
			this.fdrGain4.GrayOnDisable = false;
			this.fdrGain4.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain4.Location = new System.Drawing.Point(150, 37);
			this.fdrGain4.Maximum = 125;
			this.fdrGain4.Name = "fdrGain4";
			this.fdrGain4.offset = 5;
			this.fdrGain4.offsetColor = System.Drawing.Color.Green;
			this.fdrGain4.offsetEnabled = true;
			this.fdrGain4.Selected = false;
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
			this.fdrGain4.Channel = 3;
			this.fdrGain4.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain4));
			// 
			// fdrGain5
			// 
			this.fdrGain5.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain5.faderLeftOffset = 0;
			this.fdrGain5.GrayOnDisable = false;
			this.fdrGain5.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain5.Location = new System.Drawing.Point(185, 37);
			this.fdrGain5.Maximum = 125;
			this.fdrGain5.Name = "fdrGain5";
			this.fdrGain5.offset = 5;
			this.fdrGain5.offsetColor = System.Drawing.Color.Green;
			this.fdrGain5.offsetEnabled = true;
			this.fdrGain5.Selected = false;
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
			this.fdrGain5.Channel = 4;
			this.fdrGain5.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain5));
			// 
			// fdrGain7
			// 
			this.fdrGain7.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain7.faderLeftOffset = 0;
			this.fdrGain7.GrayOnDisable = false;
			this.fdrGain7.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain7.Location = new System.Drawing.Point(255, 37);
			this.fdrGain7.Maximum = 125;
			this.fdrGain7.Name = "fdrGain7";
			this.fdrGain7.offset = 5;
			this.fdrGain7.offsetColor = System.Drawing.Color.Green;
			this.fdrGain7.offsetEnabled = true;
			this.fdrGain7.Selected = false;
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
			this.fdrGain7.Channel = 6;
			this.fdrGain7.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain7));
			// 
			// fdrGain6
			// 
			this.fdrGain6.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain6.faderLeftOffset = 0;
			this.fdrGain6.GrayOnDisable = false;
			this.fdrGain6.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain6.Location = new System.Drawing.Point(220, 37);
			this.fdrGain6.Maximum = 125;
			this.fdrGain6.Name = "fdrGain6";
			this.fdrGain6.offset = 5;
			this.fdrGain6.offsetColor = System.Drawing.Color.Green;
			this.fdrGain6.offsetEnabled = true;
			this.fdrGain6.Selected = false;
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
			this.fdrGain6.Channel = 5;
			this.fdrGain6.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain6));
			// 
			// fdrGain8
			// 
			this.fdrGain8.BackColor = System.Drawing.Color.DarkGray;
			this.fdrGain8.faderLeftOffset = 0;
			this.fdrGain8.GrayOnDisable = false;
			this.fdrGain8.LargeTickMarks = new int[] {
        101,
        125,
        1};
			this.fdrGain8.Location = new System.Drawing.Point(290, 37);
			this.fdrGain8.Maximum = 125;
			this.fdrGain8.Name = "fdrGain8";
			this.fdrGain8.offset = 5;
			this.fdrGain8.offsetColor = System.Drawing.Color.Green;
			this.fdrGain8.offsetEnabled = true;
			this.fdrGain8.Selected = false;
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
			this.fdrGain8.Channel = 7;
			this.fdrGain8.ValueChanged += new System.EventHandler((sender, args) => fdrGain_ValueChanged(sender, args, txtFdrGain8));
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.chkSubPreset.Location = new System.Drawing.Point(112, 6);
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.Size = new System.Drawing.Size(144, 17);
			this.chkSubPreset.TabIndex = 275;
			this.chkSubPreset.Text = "Selected for sub-presets";
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// cmbLinkGroup
			// 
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
			this.cmbLinkGroup.Location = new System.Drawing.Point(76, 351);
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
			this.ckAssignRD8C.Size = new System.Drawing.Size(108, 34);
			this.ckAssignRD8C.TabIndex = 301;
			this.ckAssignRD8C.Text = "Assign RD8C Remote Mixer";
			this.toolTip1.SetToolTip(this.ckAssignRD8C, "Will Assign the RD8C to Offset the Mixer Levels of this Output Mixer.");
			this.ckAssignRD8C.UseVisualStyleBackColor = false;
			this.ckAssignRD8C.CheckedChanged += new System.EventHandler(this.ckAssignRD8C_CheckedChanged);
			// 
			// ckEnableDucking
			// 
			this.ckEnableDucking.BackColor = System.Drawing.Color.Transparent;
			this.ckEnableDucking.Location = new System.Drawing.Point(112, 378);
			this.ckEnableDucking.Name = "ckEnableDucking";
			this.ckEnableDucking.Size = new System.Drawing.Size(113, 34);
			this.ckEnableDucking.TabIndex = 307;
			this.ckEnableDucking.Text = "Enable Ducking At Mixer";
			this.ckEnableDucking.UseVisualStyleBackColor = false;
			this.ckEnableDucking.CheckedChanged += new System.EventHandler(this.ckEnableDucking_CheckedChanged);
			// 
			// linkGroupIcon1
			// 
			this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
			this.linkGroupIcon1.Location = new System.Drawing.Point(95, 354);
			this.linkGroupIcon1.Name = "linkGroupIcon1";
			this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			this.linkGroupIcon1.TabIndex = 306;
			// 
			// dalvitraLogo1
			// 
			this.dalvitraLogo1.Location = new System.Drawing.Point(210, 351);
			this.dalvitraLogo1.Name = "DSPLogo1";
			this.dalvitraLogo1.Size = new System.Drawing.Size(111, 21);
			this.dalvitraLogo1.TabIndex = 185;
			this.dalvitraLogo1.TabStop = false;
			// 
			// frm20inMixer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(248, 416);
			this.Controls.Add(this.ckEnableDucking);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.ckAssignRD8C);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbLinkGroup);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dalvitraLogo1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frm20inMixer";
			this.Text = "Input Mixer";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only the form's own mouse-ups and those forwarded from panel1 reach here; other child
		/// controls do not forward theirs.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Left and middle clicks do nothing.
			if (e.Button == MouseButtons.Right)
			{
				// The menu is built only when device access, a mixer and the shared clipboard all
				// exist. It also needs audio, full, parameter or channel access for this mixer's
				// type.
				if (_device.deviceAccess != null && _mixer != null && clipboard.SoftwareClipboard != null)
				if (_device.deviceAccess.Audio_Only_Access || _device.deviceAccess.Full_Access || _device.deviceAccess.Audio_Parameter_Access || _device.deviceAccess.Chan_Control(_mixer.ChannelType))
				{
					// A new menu is built on every right-click, so item checks always reflect the
					// mixer's current Bypass and SubPresetSelected values.
					ContextMenuStrip menuStrip = new ContextMenuStrip();
					// Bypass is listed only when the function supports it, and its check mark
					// shows the current state.
					if (_mixer.SupportsBypass)
					{
						ToolStripMenuItem item = new ToolStripMenuItem("Bypass", null, onBypassClick);
						// The check mark is only a display; clicking calls onBypassClick, which
						// toggles the mixer's flag.
						item.Checked = _mixer.Bypass;
						menuStrip.Items.Add(item);
					}
					// The separator is added only in this branch, so without sub-preset support
					// Copy follows Bypass directly.
					if (_mixer.SubPresetSupported)
					{
						ToolStripMenuItem subPreAdd = new ToolStripMenuItem("Selected for sub-preset", null, onSubPreAddClick);
						subPreAdd.Checked = _mixer.SubPresetSelected;
						ToolStripSeparator seperator = new ToolStripSeparator();
						menuStrip.Items.Add(subPreAdd);
						menuStrip.Items.Add(seperator);
					}
					// Copy is always offered once the access checks above pass.
					ToolStripMenuItem copy = new ToolStripMenuItem("Copy Function", null, onCopyClick);
					// Created in every case but added only when the clipboard tags match below.
					ToolStripMenuItem paste = new ToolStripMenuItem("Paste Function", null, onPasteClick);
					menuStrip.Items.Add(copy);
					// Paste is offered only when the clipboard holds a DSP function of this same
					// mixer type, so a configuration from another function type is never loaded
					// here.
					if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function")
						if (clipboard.SoftwareClipboard.ClipboardString2 == _mixer.type.ToString())
							menuStrip.Items.Add(paste);

					// The click point is converted to screen coordinates through this form.
					menuStrip.Show(this.PointToScreen(new Point(e.X, e.Y)));
				}
			}
		}

		/// <summary>
		/// Toggles the mixer's bypass; any visual change comes from the mixer's own events rather
		/// than from this form.
		/// </summary>
		private void onBypassClick(object sender, EventArgs e)
		{
			if (_mixer != null)
			{
				// Reading and writing are two steps on the mixer, so the new value is the inverse
				// of whatever the mixer reports at this moment.
				_mixer.Bypass = !_mixer.Bypass;
			}
		}

		/// <summary>
		/// Toggles sub-preset membership; the mixer's onSubPresetSelectedChange event then updates
		/// chkSubPreset.
		/// </summary>
		private void onSubPreAddClick(object sender, EventArgs e)
		{
			if (_mixer != null)
				_mixer.SubPresetSelected = !_mixer.SubPresetSelected;
		}

		/// <summary>
		/// Serialises the whole mixer function into the shared clipboard and tags it, so OnMouseUp
		/// can offer Paste on a mixer of the same type.
		/// </summary>
		private void onCopyClick(object sender, EventArgs e)
		{
			if (_mixer != null && clipboard.SoftwareClipboard != null)
			{
				// The lock is held across the stream write and the tag update, so a paste never
				// sees a stream whose tags do not match it.
				clipboard.SoftwareClipboard.acquireLock();
				// Each copy gets a fresh stream from the clipboard, and the configuration is
				// written with UTF-8 encoding.
				_mixer.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(), new System.Text.UTF8Encoding());
				// These tags are what OnMouseUp checks before offering Paste.
				clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
				// The mixer's type name is the second tag; Paste is offered only where the target
				// mixer's type prints the same name.
				clipboard.SoftwareClipboard.ClipboardString2 = _mixer.type.ToString();
				// Lets other clipboard users in again once both the stream and the tags are in
				// place.
				clipboard.SoftwareClipboard.releaseLock();
			}
		}

		/// <summary>
		/// Loads the configuration held in the shared clipboard into this mixer, passing true as
		/// the second argument.
		/// </summary>
		private void onPasteClick(object sender, EventArgs e)
		{
			if (_mixer != null && clipboard.SoftwareClipboard != null)
			{
				// Taken before the stream is read so a copy elsewhere cannot replace it midway.
				clipboard.SoftwareClipboard.acquireLock();
				// The finally block releases the lock even if loading throws, so a failed paste
				// does not block later copies.
				try
				{
					// The stream is read under the same lock that copy uses.
					_mixer.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(), true);
				}
				finally
				{
					// Paired with acquireLock above on both the normal and the exception path.
					clipboard.SoftwareClipboard.releaseLock();
				}
			}
		}

		/// <summary>
		/// Attaching a device refreshes the display and subscribes to its events; assigning null
		/// (as Dispose does) only detaches.
		/// </summary>
		public DalvitraDevice device
		{
			get
			{
				return _device;
			}
			// Order is detach, store, refresh, attach. Assigning the same device again repeats the
			// whole cycle, so no handler ends up subscribed twice.
			set
			{
				// Handlers are detached from the old device before the swap, so a replaced device
				// cannot keep calling into this form.
				if (_device != null)
				{
					// Device type 6 is cast to NE2424MDevice, so only that type gets input-card
					// and RD8C handling. _rd8c is set only here.
					if (_device.DeviceType == 6)
					{
						((NE2424MDevice)_device).onInstalledOptionsChange -= new delegateUIEvent(_device_onInstalledOptionsChange);
						// Unsubscribing goes through _rd8c, the remote cached at attach time, not
						// a fresh read from the device.
						_rd8c.onRd8cPresentChange -= new delegateUIEvent(RD8C_onRd8cPresentChange);
						_rd8c.onRd8cAttenuationChange -= new delegateUIEvent(_rd8c_onRd8cAttenuationChange);
						// Clearing it makes the RD8C handlers return early until a new type-6
						// device is attached.
						_rd8c = null;
					}
					// The access handler is removed for every device type, matching the
					// unconditional subscribe below.
					_device.deviceAccess.AccessChange -= new delegateUIEvent(onAccessChange);
					// Only devices that implement ILinking carry a link manager, so link-name
					// events exist only for them.
					if (_device is ILinking)
					{
						((ILinking)_device).linkManager.onLinkNameChange -= new delegateLinkNameEvent(linkManager_onLinkNameChange);
					}
				}
				// Stored before initDisplay, which reads _device and returns early while the mixer
				// or handle is missing.
				_device = value;
				if (_device != null)
				{
					// This runs before the handlers are attached, so the first paint reflects the
					// current device state.
					initDisplay();
					// The type check repeats after the store so the new device is tested, not the
					// old one.
					if (_device.DeviceType == 6)
					{
						((NE2424MDevice)_device).onInstalledOptionsChange += new delegateUIEvent(_device_onInstalledOptionsChange);
						// The remote is cached so the detach above can unsubscribe from the same
						// object later.
						_rd8c = ((NE2424MDevice)_device).RD8C;
						_rd8c.onRd8cPresentChange += new delegateUIEvent(RD8C_onRd8cPresentChange);
						_rd8c.onRd8cAttenuationChange += new delegateUIEvent(_rd8c_onRd8cAttenuationChange);
						// Markers are pulled once at attach time, because the attenuation event
						// fires only on later changes.
						_rd8c_onRd8cAttenuationChange();
					}
					// Access rights change at runtime; onAccessChange then enables or disables the
					// matrix and the remote and link controls.
					_device.deviceAccess.AccessChange += new delegateUIEvent(onAccessChange);
					if (_device is ILinking)
					{
						((ILinking)_device).linkManager.onLinkNameChange += new delegateLinkNameEvent(linkManager_onLinkNameChange);
					}
				}
			}
		}

		/// <summary>
		/// Converts each RD8C channel's attenuation into the offset marker of the matching fader.
		/// Remote index n drives fader n+1, for indices 0 to 7.
		/// </summary>
		private void _rd8c_onRd8cAttenuationChange()
		{
			// The remote raises this event from outside the UI thread, so it is re-posted through
			// BeginInvoke. It is dropped until the handle exists, because BeginInvoke needs a
			// handle.
			if (_rd8c == null || IsDisposed || !IsHandleCreated)
				return;
			if (InvokeRequired)
			{
				// Re-queued on the UI thread with the same method, which then passes the checks
				// again and falls through to the updates.
				BeginInvoke(new delegateUIEvent(_rd8c_onRd8cAttenuationChange));
				return;
			}
			
			// Wall-remote attenuation becomes a marker position of 101 - 2 * attenuation, clamped
			// at 0. For example, an attenuation of 10 gives 81, and 51 or more gives 0. Only
			// inputs 1-8 are driven from the RD8C.
			if ((101 - _rd8c.RD8CAttenuationGet(0) * 2) < 0)
			{
				fdrGain1.offsetValue = 0;
				
			}
			else
			{
				// Unclamped branch: an attenuation of 0 gives 101, which puts the marker on the 0
				// dB tick.
				fdrGain1.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(0) * 2);
				
			}
			
			// Same formula for the remaining channels; index 1 feeds fdrGain2 and so on up to
			// index 7 for fdrGain8.
			if ((101 - _rd8c.RD8CAttenuationGet(1) * 2) < 0)
			{
				fdrGain2.offsetValue = 0;
			}
			else
			{
				fdrGain2.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(1) * 2);
			}
			
			if ((101 - _rd8c.RD8CAttenuationGet(2) * 2) < 0)
			{
				fdrGain3.offsetValue = 0;
			}
			else
			{
				fdrGain3.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(2) * 2);
			}
			
			if ((101 - _rd8c.RD8CAttenuationGet(3) * 2) < 0)
			{
				fdrGain4.offsetValue = 0;
			}
			else
			{
				fdrGain4.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(3) * 2);
			}
			
			if ((101 - _rd8c.RD8CAttenuationGet(4) * 2) < 0)
			{
				fdrGain5.offsetValue = 0;
			}
			else
			{
				fdrGain5.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(4) * 2);
			}
			
			if ((101 - _rd8c.RD8CAttenuationGet(5) * 2) < 0)
			{
				
				fdrGain6.offsetValue = 0;
			}
			else
			{
				fdrGain6.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(5) * 2);
			}
			
			if ((101 - _rd8c.RD8CAttenuationGet(6) * 2) < 0)
			{
				fdrGain7.offsetValue = 0;
			}
			else
			{
				fdrGain7.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(6) * 2);
			}
			
			if ((101 - _rd8c.RD8CAttenuationGet(7) * 2) < 0)
			{
				// 101 - 2 * 51 is -1, so an attenuation of 51 or more pins the marker at the
				// bottom of the scale.
				fdrGain8.offsetValue = 0;
			}
			else
			{
				fdrGain8.offsetValue = (int)(101 - _rd8c.RD8CAttenuationGet(7) * 2);
			}

			
		}

		/// <summary>
		/// Single entry point for a full refresh, called from the device setter, the
		/// mixer-independent OnHandleCreated path and indirectly by the mixer setter through
		/// mixerInit.
		/// </summary>
		private void initDisplay()
		{
			// All three are required: the device, the mixer and a window handle. Both property
			// setters and OnHandleCreated call this, so whichever of them arrives last performs
			// the real initialisation.
			if (_device != null && IsHandleCreated && _mixer != null)
			{
				// Runs first so the form width and column visibility are settled before the
				// controls are filled.
				_device_onInstalledOptionsChange();
				// The ducking option is hidden when the mixer function does not support it.
				ckEnableDucking.Visible = _mixer.SupportsDucking;
				// Arguments are unused. The call only refreshes the group names and the selection.
				linkManager_onLinkNameChange(null, false);
				// Order matters for ckAssignRD8C.Enabled: onAccessChange sets it from access
				// rights, RD8C_onRd8cPresentChange may then override it from remote support and
				// presence, and _mixer_onRD8CAssignChange inside mixerInit re-enables it if the
				// remote is assigned.
				onAccessChange();
				// Runs even for devices other than type 6; it uses the DSP's support flags and the
				// IRemotes check rather than _rd8c.
				RD8C_onRd8cPresentChange();
				// Returns at once when _rd8c is null, so only type-6 devices get markers here.
				_rd8c_onRd8cAttenuationChange();
				// Fills routes, gains, mutes, link group, ducking and RD8C assignment from the
				// mixer.
				mixerInit();
			}
		}

		/// <summary>
		/// Mirrors the mixer's ducking flag into the checkbox, marshalling to the UI thread when
		/// raised elsewhere.
		/// </summary>
		private void _mixer_onDuckingEnableChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onDuckingEnableChange));return;
			}
			// Setting Checked fires ckEnableDucking_CheckedChanged, which writes the same value
			// back to the mixer.
			ckEnableDucking.Checked = _mixer.DuckingEnabled;
		}

		/// <summary>
		/// Recomputes whether the RD8C assignment box can be used when the remote appears or
		/// disappears.
		/// </summary>
		private void RD8C_onRd8cPresentChange()
		{
			if (!IsHandleCreated || IsDisposed || _device == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(RD8C_onRd8cPresentChange));
				return;
			}
			// Once assigned, the box is never disabled here, so the user can always remove the
			// assignment.
			if (ckAssignRD8C.Checked)
			{
				ckAssignRD8C.Enabled = true;
			}
			else
			{
				// Assignment is only offered while it is unchecked and output 0's DSP reports RD8C
				// support at the mixer. It is then enabled only if the remote is present. A
				// checked box stays enabled so it can still be cleared.
				if (_device.getDSPFromOutChan(0).RD8CAtMixerSupported || _device.getDSPFromOutChan(0).RD8COffsetAtMixerSupported)
				{
					// If the device has no IRemotes, the Enabled state is left as it was.
					if (_device is IRemotes)
					{
						// Checks presence on the device's own remote, through IRemotes, not on the
						// cached _rd8c.
						ckAssignRD8C.Enabled = ((IRemotes)_device).RD8C.RD8CPresent;
					}
				}
				else
				{
					// The DSP serving output 0 supports neither RD8C mode, so assignment is not
					// offered at all.
					ckAssignRD8C.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Arguments are ignored; every call rebuilds the whole list from the current link manager.
		/// </summary>
		private void linkManager_onLinkNameChange(linkGroup linkGroup, bool networkUpdate)
		{
			if (!IsHandleCreated || IsDisposed || _device == null)
				return;
			if (InvokeRequired)
			{
				// Both arguments are forwarded so the re-queued call matches the delegate
				// signature.
				BeginInvoke(new delegateLinkNameEvent(linkManager_onLinkNameChange), linkGroup, networkUpdate);
				return;
			}
			// The list is rebuilt from the link manager so group names follow renames. Index 0 is
			// always "None".
			cmbLinkGroup.Items.Clear();
			// Index 0 is always "None", keeping combo index equal to link group plus 1.
			cmbLinkGroup.Items.Add("None");
			if (_device is ILinking && ((ILinking)_device).linkManager != null)
			{
				// Group x goes to combo index x + 1, after "None".
				for (int x = 0; x < ((ILinking)_device).linkManager.NumberLinkGroups; x++)
					cmbLinkGroup.Items.Add(((ILinking)_device).linkManager.getLinkGroup(x).Name);
			}
			// The selection is reapplied after the rebuild, because Items.Clear drops it.
			_mixer_linkGroupChange();
		}

		/// <summary>
		/// Resizes the form and shows or hides the input columns to match the device's installed
		/// input cards.
		/// </summary>
		private void _device_onInstalledOptionsChange()
		{
			if (!IsHandleCreated || IsDisposed || _device == null)
			{
				// Returns before touching any control while there is no handle or device.
				return;
			}
			if (InvokeRequired)
			{
				// Re-posted to the UI thread because installed-option events can come from other
				// threads.
				BeginInvoke(new delegateUIEvent(_device_onInstalledOptionsChange));
				return;
			}
			// Width grows in steps of roughly 35 px per input column. The highest installed card
			// decides the width, and each bank's visibility is set from its own flag below. With
			// only inputs 1-4 the logo is hidden.
			if (_device.DeviceType == 6)
			{
				// The checks run from the highest bank down, so the widest installed bank sets the
				// size even if a lower bank is missing.
				if (((NE2424MDevice)_device).inputs17_20installed)
				{
					// Panel 753 and form 770 fit 20 columns. The form width stays slightly larger
					// than the panel for the border.
					panel1.Size = new Size(753, panel1.Size.Height);
					// The form width exceeds the panel width by 17 here, 13 for 13-16 and 12 for
					// 9-12.
					this.Size = new Size(770, this.Size.Height);
					dalvitraLogo1.Visible = true;
				}
				else if (((NE2424MDevice)_device).inputs13_16installed)
				{
					// 607 fits 16 columns; 139 less than the 20-column width for the 4 columns
					// dropped.
					panel1.Size = new Size(607, panel1.Size.Height);
					this.Size = new Size(620, this.Size.Height);
					dalvitraLogo1.Visible = true;
				}
				else if (((NE2424MDevice)_device).inputs9_12installed)
				{
					// 468 fits inputs 1-12.
					panel1.Size = new Size(468, panel1.Size.Height);
					this.Size = new Size(480, this.Size.Height);
					dalvitraLogo1.Visible = true;
				}
				else if (((NE2424MDevice)_device).inputs5_8installed)
				{
					// 327 fits inputs 1-8.
					panel1.Size = new Size(327, panel1.Size.Height);
					this.Size = new Size(342, this.Size.Height);
					dalvitraLogo1.Visible = true;
				}
				else
				{
					// Back to the designer width of 238 with only inputs 1-4, and the logo is
					// hidden because it would not fit.
					panel1.Size = new Size(238, panel1.Size.Height);
					this.Size = new Size(257, this.Size.Height);
					dalvitraLogo1.Visible = false;
				}

				// The flags are read again here because each bank's visibility follows its own
				// card, independent of the width chosen above.
				bool inputs5_8 = ((NE2424MDevice)_device).inputs5_8installed;
				bool inputs9_12 = ((NE2424MDevice)_device).inputs9_12installed;
				bool inputs13_16 = ((NE2424MDevice)_device).inputs13_16installed;
				bool inputs17_20 = ((NE2424MDevice)_device).inputs17_20installed;

				// Inputs 1-4 are never hidden; only the four optional banks are switched below.
				cbRouteEnable5.Visible = inputs5_8;
				cbRouteEnable6.Visible = inputs5_8;
				cbRouteEnable7.Visible = inputs5_8;
				cbRouteEnable8.Visible = inputs5_8;
				ckMute5.Visible = inputs5_8;
				ckMute6.Visible = inputs5_8;
				ckMute7.Visible = inputs5_8;
				ckMute8.Visible = inputs5_8;
				fdrGain5.Visible = inputs5_8;
				fdrGain6.Visible = inputs5_8;
				fdrGain7.Visible = inputs5_8;
				fdrGain8.Visible = inputs5_8;
				txtFdrGain5.Visible = inputs5_8;
				txtFdrGain6.Visible = inputs5_8;
				txtFdrGain7.Visible = inputs5_8;
				txtFdrGain8.Visible = inputs5_8;
				lblCh5.Visible = inputs5_8;
				lblCh6.Visible = inputs5_8;
				lblCh7.Visible = inputs5_8;
				lblCh8.Visible = inputs5_8;



				// Same pattern for the 9-12 bank: route box, mute, fader, text box and label for
				// each of the four inputs.
				cbRouteEnable9.Visible = inputs9_12;
				cbRouteEnable10.Visible = inputs9_12;
				cbRouteEnable11.Visible = inputs9_12;
				cbRouteEnable12.Visible = inputs9_12;
				ckMute9.Visible = inputs9_12;
				ckMute10.Visible = inputs9_12;
				ckMute11.Visible = inputs9_12;
				ckMute12.Visible = inputs9_12;
				fdrGain9.Visible = inputs9_12;
				fdrGain10.Visible = inputs9_12;
				fdrGain11.Visible = inputs9_12;
				fdrGain12.Visible = inputs9_12;
				txtFdrGain9.Visible = inputs9_12;
				txtFdrGain10.Visible = inputs9_12;
				txtFdrGain11.Visible = inputs9_12;
				txtFdrGain12.Visible = inputs9_12;
				lblCh9.Visible = inputs9_12;
				lblCh10.Visible = inputs9_12;
				lblCh11.Visible = inputs9_12;
				lblCh12.Visible = inputs9_12;



				// Same pattern for inputs 13-16.
				cbRouteEnable13.Visible = inputs13_16;
				cbRouteEnable14.Visible = inputs13_16;
				cbRouteEnable15.Visible = inputs13_16;
				cbRouteEnable16.Visible = inputs13_16;
				ckMute13.Visible = inputs13_16;
				ckMute14.Visible = inputs13_16;
				ckMute15.Visible = inputs13_16;
				ckMute16.Visible = inputs13_16;
				fdrGain13.Visible = inputs13_16;
				fdrGain14.Visible = inputs13_16;
				fdrGain15.Visible = inputs13_16;
				fdrGain16.Visible = inputs13_16;
				txtFdrGain13.Visible = inputs13_16;
				txtFdrGain14.Visible = inputs13_16;
				txtFdrGain15.Visible = inputs13_16;
				txtFdrGain16.Visible = inputs13_16;
				lblCh13.Visible = inputs13_16;
				lblCh14.Visible = inputs13_16;
				lblCh15.Visible = inputs13_16;
				lblCh16.Visible = inputs13_16;



				// Same pattern for inputs 17-20. For devices other than type 6 none of this runs
				// and the panel keeps its designer width.
				cbRouteEnable17.Visible = inputs17_20;
				cbRouteEnable18.Visible = inputs17_20;
				cbRouteEnable19.Visible = inputs17_20;
				cbRouteEnable20.Visible = inputs17_20;
				ckMute17.Visible = inputs17_20;
				ckMute18.Visible = inputs17_20;
				ckMute19.Visible = inputs17_20;
				ckMute20.Visible = inputs17_20;
				fdrGain17.Visible = inputs17_20;
				fdrGain18.Visible = inputs17_20;
				fdrGain19.Visible = inputs17_20;
				fdrGain20.Visible = inputs17_20;
				txtFdrGain17.Visible = inputs17_20;
				txtFdrGain18.Visible = inputs17_20;
				txtFdrGain19.Visible = inputs17_20;
				txtFdrGain20.Visible = inputs17_20;
				lblCh17.Visible = inputs17_20;
				lblCh18.Visible = inputs17_20;
				lblCh19.Visible = inputs17_20;
				lblCh20.Visible = inputs17_20;
			}
		}

		/// <summary>
		/// Like device, assigning a new mixer moves all subscriptions to it, and assigning null
		/// only detaches.
		/// </summary>
		public mixer20inFunc mixer
		{
			get
			{
				return _mixer;
			}
			// Assigning the same mixer again unsubscribes and resubscribes, so each handler stays
			// attached once.
			set
			{
				// Unsubscribing from the previous mixer stops its events from updating this form
				// after a swap.
				if (_mixer != null)
				{
					// Each -= removes one subscription made by the matching += below.
					_mixer.onInputEnabledChange -= new delegateUIEvent(_mixer_onInputEnabledChange);
					_mixer.channelChange -= new delegateUIEvent(_mixer_channelChange);
					_mixer.linkGroupChange -= new delegateUIEvent(_mixer_linkGroupChange);
					_mixer.onSubPresetSelectedChange -= new delegateUIEvent(_mixer_onSubPresetSelectedChange);
					_mixer.onRD8CAssignChange -= new delegateUIEvent(_mixer_onRD8CAssignChange);
					_mixer.onDuckingEnableChange -= new delegateUIEvent(_mixer_onDuckingEnableChange);
				}
				// Stored before mixerInit, which reads the new mixer through _mixer.
				_mixer = value;
				if (_mixer != null)
				{
					// The controls are filled before subscribing, but each handler re-reads the
					// mixer, so a change arriving in between is still shown.
					mixerInit();
					// Six events are tracked in total; each maps to one refresh handler on this
					// form.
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
		/// Mirrors the mixer's RD8C assignment into the checkbox and then recomputes fader enabling
		/// and marker drawing.
		/// </summary>
		private void _mixer_onRD8CAssignChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null || _rd8c == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onRD8CAssignChange));
				return;
			}
			// Setting Checked fires ckAssignRD8C_CheckedChanged, which writes the same value back
			// to the mixer.
			ckAssignRD8C.Checked = _mixer.AssignRD8C;
			// An assigned remote keeps the box enabled so it can be cleared, even when access or
			// presence would disable it.
			if (ckAssignRD8C.Checked)
				ckAssignRD8C.Enabled = true;
			// Fader enabling depends on the assignment, so it is recomputed here.
			_updateMixerOffsetPresent();
		}

		/// <summary>
		/// Called only from _mixer_onRD8CAssignChange, which has already checked that _mixer and
		/// _rd8c are non-null, so _device is set when getDSPFromOutChan(0) runs.
		/// </summary>
		private void _updateMixerOffsetPresent()
		{
			// The RD8C offset covers inputs 1-8 only, while the RD16M offset covers inputs 1-16.
			// Offset markers are shown red, are read-only (offsetEnabled false), and shift the
			// fader by 4 px to make room.
			if (_mixer.AssignRD8C || _mixer.RD16MOffsetPresent)
			{
				// When the RD8C is assigned but the DSP cannot offset at the mixer, faders 1-8 are
				// disabled.
				if (_device.getDSPFromOutChan(0).RD8COffsetAtMixerSupported || _mixer.RD16MOffsetPresent)
				{
						// Faders stay usable because the DSP applies the remote as an offset on
						// top of the mixer level.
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
						fdrGain1.offsetVisible = true;
						fdrGain1.offsetVisible = true;
						fdrGain2.offsetVisible = true;
						fdrGain3.offsetVisible = true;
						fdrGain4.offsetVisible = true;
						fdrGain5.offsetVisible = true;
						fdrGain6.offsetVisible = true;
						fdrGain7.offsetVisible = true;
						fdrGain8.offsetVisible = true;
						fdrGain1.offsetEnabled = false;
						fdrGain2.offsetEnabled = false;
						fdrGain3.offsetEnabled = false;
						fdrGain4.offsetEnabled = false;
						fdrGain5.offsetEnabled = false;
						fdrGain6.offsetEnabled = false;
						fdrGain7.offsetEnabled = false;
						fdrGain8.offsetEnabled = false;
						fdrGain1.offsetColor = Color.Red;
						fdrGain2.offsetColor = Color.Red;
						fdrGain3.offsetColor = Color.Red;
						fdrGain4.offsetColor = Color.Red;
						fdrGain5.offsetColor = Color.Red;
						fdrGain6.offsetColor = Color.Red;
						fdrGain7.offsetColor = Color.Red;
						fdrGain8.offsetColor = Color.Red;
						fdrGain1.faderLeftOffset = 4;
						fdrGain2.faderLeftOffset = 4;
						fdrGain3.faderLeftOffset = 4;
						fdrGain4.faderLeftOffset = 4;
						fdrGain5.faderLeftOffset = 4;
						fdrGain6.faderLeftOffset = 4;
						fdrGain7.faderLeftOffset = 4;
						fdrGain8.faderLeftOffset = 4;

				}
				else
				{
						// Faders 1-8 and their text boxes are locked and no marker is drawn; the
						// rest of the matrix is unaffected.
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
						fdrGain1.offsetVisible = false;
						fdrGain1.offsetVisible = false;
						fdrGain2.offsetVisible = false;
						fdrGain3.offsetVisible = false;
						fdrGain4.offsetVisible = false;
						fdrGain5.offsetVisible = false;
						fdrGain6.offsetVisible = false;
						fdrGain7.offsetVisible = false;
						fdrGain8.offsetVisible = false;
						fdrGain1.faderLeftOffset = 0;
						fdrGain2.faderLeftOffset = 0;
						fdrGain3.faderLeftOffset = 0;
						fdrGain4.faderLeftOffset = 0;
						fdrGain5.faderLeftOffset = 0;
						fdrGain6.faderLeftOffset = 0;
						fdrGain7.faderLeftOffset = 0;
						fdrGain8.faderLeftOffset = 0;

				}

				// Inputs 9-16 are changed only when the RD16M offset is present; with RD8C alone
				// they keep whatever state they had before.
				if (_mixer.RD16MOffsetPresent)
				{
					fdrGain9.Enabled = true;
					fdrGain10.Enabled = true;
					fdrGain11.Enabled = true;
					fdrGain12.Enabled = true;
					fdrGain13.Enabled = true;
					fdrGain14.Enabled = true;
					fdrGain15.Enabled = true;
					fdrGain16.Enabled = true;
					txtFdrGain9.Enabled = true;
					txtFdrGain10.Enabled = true;
					txtFdrGain11.Enabled = true;
					txtFdrGain12.Enabled = true;
					txtFdrGain13.Enabled = true;
					txtFdrGain14.Enabled = true;
					txtFdrGain15.Enabled = true;
					txtFdrGain16.Enabled = true;
					fdrGain9.offsetVisible = true;
					fdrGain10.offsetVisible = true;
					fdrGain11.offsetVisible = true;
					fdrGain12.offsetVisible = true;
					fdrGain13.offsetVisible = true;
					fdrGain14.offsetVisible = true;
					fdrGain15.offsetVisible = true;
					fdrGain16.offsetVisible = true;
					fdrGain9.offsetEnabled = false;
					fdrGain10.offsetEnabled = false;
					fdrGain11.offsetEnabled = false;
					fdrGain12.offsetEnabled = false;
					fdrGain13.offsetEnabled = false;
					fdrGain14.offsetEnabled = false;
					fdrGain15.offsetEnabled = false;
					fdrGain16.offsetEnabled = false;
					fdrGain9.offsetColor = Color.Red;
					fdrGain10.offsetColor = Color.Red;
					fdrGain11.offsetColor = Color.Red;
					fdrGain12.offsetColor = Color.Red;
					fdrGain13.offsetColor = Color.Red;
					fdrGain14.offsetColor = Color.Red;
					fdrGain15.offsetColor = Color.Red;
					fdrGain16.offsetColor = Color.Red;
					fdrGain9.faderLeftOffset = 4;
					fdrGain10.faderLeftOffset = 4;
					fdrGain11.faderLeftOffset = 4;
					fdrGain12.faderLeftOffset = 4;
					fdrGain13.faderLeftOffset = 4;
					fdrGain14.faderLeftOffset = 4;
					fdrGain15.faderLeftOffset = 4;
					fdrGain16.faderLeftOffset = 4;
				}
			}
			else
			{
				// With no remote assigned, every fader is editable and no marker is drawn.
				fdrGain1.Enabled = true;
				// The no-remote branch resets inputs 1-16; inputs 17-20 are never touched by this
				// method.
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
				fdrGain1.offsetVisible = false;
				fdrGain2.offsetVisible = false;
				fdrGain3.offsetVisible = false;
				fdrGain4.offsetVisible = false;
				fdrGain5.offsetVisible = false;
				fdrGain6.offsetVisible = false;
				fdrGain7.offsetVisible = false;
				fdrGain8.offsetVisible = false;
				fdrGain1.faderLeftOffset = 0;
				fdrGain2.faderLeftOffset = 0;
				fdrGain3.faderLeftOffset = 0;
				fdrGain4.faderLeftOffset = 0;
				fdrGain5.faderLeftOffset = 0;
				fdrGain6.faderLeftOffset = 0;
				fdrGain7.faderLeftOffset = 0;
				fdrGain8.faderLeftOffset = 0;

				// Restores the 9-16 block too, undoing a previous RD16M marker state.
				fdrGain9.Enabled = true;
				fdrGain10.Enabled = true;
				fdrGain11.Enabled = true;
				fdrGain12.Enabled = true;
				fdrGain13.Enabled = true;
				fdrGain14.Enabled = true;
				fdrGain15.Enabled = true;
				fdrGain16.Enabled = true;
				txtFdrGain9.Enabled = true;
				txtFdrGain10.Enabled = true;
				txtFdrGain11.Enabled = true;
				txtFdrGain12.Enabled = true;
				txtFdrGain13.Enabled = true;
				txtFdrGain14.Enabled = true;
				txtFdrGain15.Enabled = true;
				txtFdrGain16.Enabled = true;
				fdrGain9.offsetVisible = false;
				fdrGain10.offsetVisible = false;
				fdrGain11.offsetVisible = false;
				fdrGain12.offsetVisible = false;
				fdrGain13.offsetVisible = false;
				fdrGain14.offsetVisible = false;
				fdrGain15.offsetVisible = false;
				fdrGain16.offsetVisible = false;
				fdrGain9.faderLeftOffset = 0;
				fdrGain10.faderLeftOffset = 0;
				fdrGain11.faderLeftOffset = 0;
				fdrGain12.faderLeftOffset = 0;
				fdrGain13.faderLeftOffset = 0;
				fdrGain14.faderLeftOffset = 0;
				fdrGain15.faderLeftOffset = 0;
				fdrGain16.faderLeftOffset = 0;

			}
			// Forces a repaint so that fader offset changes show at once.
			this.Invalidate();
		}

        /// <summary>
        /// Pulls every mixer value into the controls in one pass; called from the mixer setter and
        /// from initDisplay.
        /// </summary>
        private void mixerInit()
		{
			// Without a handle every refresh handler returns early, so this is repeated from
			// initDisplay once the handle is created.
			if (IsHandleCreated)
			{
				// Each handler below repeats the handle, disposal and null checks, so calling them
				// here is safe on any thread state.
				_mixer_channelChange();
				_mixer_onInputEnabledChange();
				_mixer_linkGroupChange();
				_mixer_onDuckingEnableChange();
				// Runs after the route and gain refresh so fader enabling is computed last.
				_mixer_onRD8CAssignChange();
				// The sub-preset box is hidden when the mixer does not support sub-presets.
				chkSubPreset.Visible = _mixer.SubPresetSupported;
				// Setting Checked fires chkSubPreset_CheckedChanged, which writes the same value
				// back to the mixer.
				chkSubPreset.Checked = _mixer.SubPresetSelected;
			}
		}

		/// <summary>
		/// Selects the mixer's link group in the combo and shows it in the group icon.
		/// </summary>
		private void _mixer_linkGroupChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
				return;
			if (this.InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_linkGroupChange));
				return;
			}
			// The combo index is the mixer link group plus 1, so group -1 maps to "None". An
			// out-of-range group leaves the selection unchanged.
			if (_mixer.linkGroup + 1 < cmbLinkGroup.Items.Count)
				cmbLinkGroup.SelectedIndex = _mixer.linkGroup + 1;
			// The icon update uses the mixer's raw link group, without the plus-one combo mapping.
			if (_device is ILinking)
				linkGroupIcon1.showLinkGroup(((ILinking)_device).linkManager.getLinkGroup(_mixer.linkGroup));
		}

		/// <summary>
		/// Mirrors the mixer's sub-preset selection into chkSubPreset, marshalling when needed.
		/// </summary>
		private void _mixer_onSubPresetSelectedChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onSubPresetSelectedChange));
				return;
			}
			chkSubPreset.Checked = _mixer.SubPresetSelected;
		}

		/// <summary>
		/// Copies mutes, gains and remote offsets for all 20 inputs from the mixer into the
		/// controls.
		/// </summary>
		private void _mixer_channelChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_channelChange));
				return;
			}
			// Setting Checked fires the mute handlers, which echo each value back to the mixer and
			// recolour the buttons.
			ckMute1.Checked = _mixer.getInputMute(0);
			ckMute2.Checked = _mixer.getInputMute(1);
			ckMute3.Checked = _mixer.getInputMute(2);
			ckMute4.Checked = _mixer.getInputMute(3);
			ckMute5.Checked = _mixer.getInputMute(4);
			ckMute6.Checked = _mixer.getInputMute(5);
			ckMute7.Checked = _mixer.getInputMute(6);
			ckMute8.Checked = _mixer.getInputMute(7);
			ckMute9.Checked = _mixer.getInputMute(8);
			ckMute10.Checked = _mixer.getInputMute(9);
			ckMute11.Checked = _mixer.getInputMute(10);
			ckMute12.Checked = _mixer.getInputMute(11);
			ckMute13.Checked = _mixer.getInputMute(12);
			ckMute14.Checked = _mixer.getInputMute(13);
			ckMute15.Checked = _mixer.getInputMute(14);
			ckMute16.Checked = _mixer.getInputMute(15);
			ckMute17.Checked = _mixer.getInputMute(16);
			ckMute18.Checked = _mixer.getInputMute(17);
			ckMute19.Checked = _mixer.getInputMute(18);
			ckMute20.Checked = _mixer.getInputMute(19);

			// Fader scale is two steps per dB, offset so that -51 dB is step -1: value = (dB + 51)
			// * 2 - 1. For example, 0 dB gives 101 (the ZeroValue), +12 dB gives 125 (Maximum) and
			// -50 dB gives 1. The result is clamped to the fader range before rounding.
			float div = ((_mixer.getInputdBGain(0) - -51f) * 2) - 1;
			// Gains below -51 dB produce values under the fader minimum, so they are clamped. For
			// example, -60 dB gives (-9) * 2 - 1 = -19, which becomes Minimum.
			if (div < fdrGain1.Minimum)
				div = fdrGain1.Minimum;
			if (div > fdrGain1.Maximum)
				div = fdrGain1.Maximum;
			// Setting Value raises ValueChanged. fdrGain_ValueChanged then writes to the mixer
			// only when the value differs from its iGain.
			fdrGain1.Value = (int)Math.Round(div);
			// The text shows OFF for any gain at or below -51 dB, even though the fader is clamped
			// to its minimum.
			if (_mixer.getInputdBGain(0) <= -51)
				txtFdrGain1.Text = "OFF";
			else
				txtFdrGain1.Text = _mixer.getInputdBGain(0) + "dB";
			// Same mapping and clamp for input index 1 into fader 2; each block below repeats it
			// for the next input.
			div = ((_mixer.getInputdBGain(1) - -51) * 2) - 1;
			if (div < fdrGain2.Minimum)
				div = fdrGain2.Minimum;
			if (div > fdrGain2.Maximum)
				div = fdrGain2.Maximum;
			fdrGain2.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(1) <= -51)
				txtFdrGain2.Text = "OFF";
			else
				txtFdrGain2.Text = _mixer.getInputdBGain(1) + "dB";
			div = ((_mixer.getInputdBGain(2) - -51) * 2) - 1;
			if (div < fdrGain3.Minimum)
				div = fdrGain3.Minimum;
			if (div > fdrGain3.Maximum)
				div = fdrGain3.Maximum;
			fdrGain3.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(2) <= -51)
				txtFdrGain3.Text = "OFF";
			else
				txtFdrGain3.Text = _mixer.getInputdBGain(2) + "dB";

			div = ((_mixer.getInputdBGain(3) - -51) * 2) - 1;
			if (div < fdrGain4.Minimum)
				div = fdrGain4.Minimum;
			if (div > fdrGain4.Maximum)
				div = fdrGain4.Maximum;
			fdrGain4.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(3) <= -51)
				txtFdrGain4.Text = "OFF";
			else
				txtFdrGain4.Text = _mixer.getInputdBGain(3) + "dB";

			div = ((_mixer.getInputdBGain(4) - -51) * 2) - 1;
			if (div < fdrGain5.Minimum)
				div = fdrGain5.Minimum;
			if (div > fdrGain5.Maximum)
				div = fdrGain5.Maximum;
			fdrGain5.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(4) <= -51)
				txtFdrGain5.Text = "OFF";
			else
				txtFdrGain5.Text = _mixer.getInputdBGain(4) + "dB";

			div = ((_mixer.getInputdBGain(5) - -51) * 2) - 1;
			if (div < fdrGain6.Minimum)
				div = fdrGain6.Minimum;
			if (div > fdrGain6.Maximum)
				div = fdrGain6.Maximum;
			fdrGain6.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(5) <= -51)
				txtFdrGain6.Text = "OFF";
			else
				txtFdrGain6.Text = _mixer.getInputdBGain(5) + "dB";

			div = ((_mixer.getInputdBGain(6) - -51) * 2) - 1;
			if (div < fdrGain7.Minimum)
				div = fdrGain7.Minimum;
			if (div > fdrGain7.Maximum)
				div = fdrGain7.Maximum;
			fdrGain7.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(6) <= -51)
				txtFdrGain7.Text = "OFF";
			else
				txtFdrGain7.Text = _mixer.getInputdBGain(6) + "dB";

			div = ((_mixer.getInputdBGain(7) - -51) * 2) - 1;
			if (div < fdrGain8.Minimum)
				div = fdrGain8.Minimum;
			if (div > fdrGain8.Maximum)
				div = fdrGain8.Maximum;
			fdrGain8.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(7) <= -51)
				txtFdrGain8.Text = "OFF";
			else
				txtFdrGain8.Text = _mixer.getInputdBGain(7) + "dB";

			// Inputs 9-20 use the same formula; only the fader and text box change.
			div = ((_mixer.getInputdBGain(8) - -51) * 2) - 1;
			if (div < fdrGain9.Minimum)
				div = fdrGain9.Minimum;
			if (div > fdrGain9.Maximum)
				div = fdrGain9.Maximum;
			fdrGain9.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(8) <= -51)
				txtFdrGain9.Text = "OFF";
			else
				txtFdrGain9.Text = _mixer.getInputdBGain(8) + "dB";


			div = ((_mixer.getInputdBGain(9) - -51) * 2) - 1;
			if (div < fdrGain10.Minimum)
				div = fdrGain10.Minimum;
			if (div > fdrGain10.Maximum)
				div = fdrGain10.Maximum;
			fdrGain10.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(9) <= -51)
				txtFdrGain10.Text = "OFF";
			else
				txtFdrGain10.Text = _mixer.getInputdBGain(9) + "dB";

			div = ((_mixer.getInputdBGain(10) - -51) * 2) - 1;
			if (div < fdrGain11.Minimum)
				div = fdrGain11.Minimum;
			if (div > fdrGain11.Maximum)
				div = fdrGain11.Maximum;
			fdrGain11.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(10) <= -51)
				txtFdrGain11.Text = "OFF";
			else
				txtFdrGain11.Text = _mixer.getInputdBGain(10) + "dB";

			div = ((_mixer.getInputdBGain(11) - -51) * 2) - 1;
			if (div < fdrGain12.Minimum)
				div = fdrGain12.Minimum;
			if (div > fdrGain12.Maximum)
				div = fdrGain12.Maximum;
			fdrGain12.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(11) <= -51)
				txtFdrGain12.Text = "OFF";
			else
				txtFdrGain12.Text = _mixer.getInputdBGain(11) + "dB";

			div = ((_mixer.getInputdBGain(12) - -51) * 2) - 1;
			if (div < fdrGain13.Minimum)
				div = fdrGain13.Minimum;
			if (div > fdrGain13.Maximum)
				div = fdrGain13.Maximum;
			fdrGain13.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(12) <= -51)
				txtFdrGain13.Text = "OFF";
			else
				txtFdrGain13.Text = _mixer.getInputdBGain(12) + "dB";

			div = ((_mixer.getInputdBGain(13) - -51) * 2) - 1;
			if (div < fdrGain14.Minimum)
				div = fdrGain14.Minimum;
			if (div > fdrGain14.Maximum)
				div = fdrGain14.Maximum;
			fdrGain14.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(13) <= -51)
				txtFdrGain14.Text = "OFF";
			else
				txtFdrGain14.Text = _mixer.getInputdBGain(13) + "dB";

			div = ((_mixer.getInputdBGain(14) - -51) * 2) - 1;
			if (div < fdrGain15.Minimum)
				div = fdrGain15.Minimum;
			if (div > fdrGain15.Maximum)
				div = fdrGain15.Maximum;
			fdrGain15.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(14) <= -51)
				txtFdrGain15.Text = "OFF";
			else
				txtFdrGain15.Text = _mixer.getInputdBGain(14) + "dB";

			div = ((_mixer.getInputdBGain(15) - -51) * 2) - 1;
			if (div < fdrGain16.Minimum)
				div = fdrGain16.Minimum;
			if (div > fdrGain16.Maximum)
				div = fdrGain16.Maximum;
			fdrGain16.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(15) <= -51)
				txtFdrGain16.Text = "OFF";
			else
				txtFdrGain16.Text = _mixer.getInputdBGain(15) + "dB";

			div = ((_mixer.getInputdBGain(16) - -51) * 2) - 1;
			if (div < fdrGain17.Minimum)
				div = fdrGain17.Minimum;
			if (div > fdrGain17.Maximum)
				div = fdrGain17.Maximum;
			fdrGain17.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(16) <= -51)
				txtFdrGain17.Text = "OFF";
			else
				txtFdrGain17.Text = _mixer.getInputdBGain(16) + "dB";

			div = ((_mixer.getInputdBGain(17) - -51) * 2) - 1;
			if (div < fdrGain18.Minimum)
				div = fdrGain18.Minimum;
			if (div > fdrGain18.Maximum)
				div = fdrGain18.Maximum;
			fdrGain18.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(17) <= -51)
				txtFdrGain18.Text = "OFF";
			else
				txtFdrGain18.Text = _mixer.getInputdBGain(17) + "dB";

			div = ((_mixer.getInputdBGain(18) - -51) * 2) - 1;
			if (div < fdrGain19.Minimum)
				div = fdrGain19.Minimum;
			if (div > fdrGain19.Maximum)
				div = fdrGain19.Maximum;
			fdrGain19.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(18) <= -51)
				txtFdrGain19.Text = "OFF";
			else
				txtFdrGain19.Text = _mixer.getInputdBGain(18) + "dB";

			// Input index 19 maps to fdrGain20, the last column.
			div = ((_mixer.getInputdBGain(19) - -51) * 2) - 1;
			if (div < fdrGain20.Minimum)
				div = fdrGain20.Minimum;
			if (div > fdrGain20.Maximum)
				div = fdrGain20.Maximum;
			fdrGain20.Value = (int)Math.Round(div);
			if (_mixer.getInputdBGain(19) <= -51)
				txtFdrGain20.Text = "OFF";
			else
				txtFdrGain20.Text = _mixer.getInputdBGain(19) + "dB";

			// When only the RD8C is assigned, markers for 1-8 come from
			// _rd8c_onRd8cAttenuationChange instead of here.
			if (_mixer.RD16MOffsetPresent)
			{
				// Remote offset marker position is (offset - 51) * -2. For example, an offset of 0
				// gives 102 and an offset of 10 gives 82. Only inputs 1-16 receive a marker.
				fdrGain1.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(0)) * -2);
				fdrGain2.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(1)) * -2);
				fdrGain3.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(2)) * -2);
				fdrGain4.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(3)) * -2);
				fdrGain5.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(4)) * -2);
				fdrGain6.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(5)) * -2);
				fdrGain7.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(6)) * -2);
				fdrGain8.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(7)) * -2);

				// Inputs 9-16 get markers only from the RD16M offset; inputs 17-20 get none.
				fdrGain9.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(8)) * -2);
				fdrGain10.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(9)) * -2);
				fdrGain11.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(10)) * -2);
				fdrGain12.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(11)) * -2);
				fdrGain13.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(12)) * -2);
				fdrGain14.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(13)) * -2);
				fdrGain15.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(14)) * -2);
				fdrGain16.offsetValue = (int)((-51 + _mixer.getInputAttenOffset(15)) * -2);
			}
		}

		/// <summary>
		/// Copies the route-enable state of all 20 inputs into the checkboxes.
		/// </summary>
		private void _mixer_onInputEnabledChange()
		{
			if (!IsHandleCreated || IsDisposed || _mixer == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(_mixer_onInputEnabledChange));
				return;
			}
			// Setting Checked fires the CheckedChanged handlers, which write the same value back
			// to the mixer.
			cbRouteEnable1.Checked = _mixer.getInputEnable(0);
			cbRouteEnable2.Checked = _mixer.getInputEnable(1);
			cbRouteEnable3.Checked = _mixer.getInputEnable(2);
			cbRouteEnable4.Checked = _mixer.getInputEnable(3);
			cbRouteEnable5.Checked = _mixer.getInputEnable(4);
			cbRouteEnable6.Checked = _mixer.getInputEnable(5);
			cbRouteEnable7.Checked = _mixer.getInputEnable(6);
			cbRouteEnable8.Checked = _mixer.getInputEnable(7);
			cbRouteEnable9.Checked = _mixer.getInputEnable(8);
			cbRouteEnable10.Checked = _mixer.getInputEnable(9);
			cbRouteEnable11.Checked = _mixer.getInputEnable(10);
			cbRouteEnable12.Checked = _mixer.getInputEnable(11);
			cbRouteEnable13.Checked = _mixer.getInputEnable(12);
			cbRouteEnable14.Checked = _mixer.getInputEnable(13);
			cbRouteEnable15.Checked = _mixer.getInputEnable(14);
			cbRouteEnable16.Checked = _mixer.getInputEnable(15);
			cbRouteEnable17.Checked = _mixer.getInputEnable(16);
			cbRouteEnable18.Checked = _mixer.getInputEnable(17);
			cbRouteEnable19.Checked = _mixer.getInputEnable(18);
			cbRouteEnable20.Checked = _mixer.getInputEnable(19);
		}

		private void cbRouteEnable1_CheckedChanged(object sender, System.EventArgs e)
		{
			// The third argument is passed as false in every call this form makes to the mixer.
			_mixer?.setInputEnable(0, cbRouteEnable1.Checked, false);
		}

		private void cbRouteEnable2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checkbox n writes input index n - 1; the pattern holds for all twenty handlers
			// below.
			_mixer?.setInputEnable(1, cbRouteEnable2.Checked, false);
		}

		private void cbRouteEnable3_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(2, cbRouteEnable3.Checked, false);
		}

		private void cbRouteEnable4_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(3, cbRouteEnable4.Checked, false);
		}

		private void cbRouteEnable5_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(4, cbRouteEnable5.Checked, false);
		}

		private void cbRouteEnable6_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(5, cbRouteEnable6.Checked, false);
		}

		private void cbRouteEnable7_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(6, cbRouteEnable7.Checked, false);
		}

		private void cbRouteEnable8_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(7, cbRouteEnable8.Checked, false);
		}

		private void cbRouteEnable9_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(8, cbRouteEnable9.Checked, false);
		}

		private void cbRouteEnable10_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(9, cbRouteEnable10.Checked, false);
		}

		private void cbRouteEnable11_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(10, cbRouteEnable11.Checked, false);
		}

		private void cbRouteEnable12_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(11, cbRouteEnable12.Checked, false);
		}

		private void cbRouteEnable13_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(12, cbRouteEnable13.Checked, false);
		}

		private void cbRouteEnable14_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(13, cbRouteEnable14.Checked, false);
		}

		private void cbRouteEnable15_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(14, cbRouteEnable15.Checked, false);
		}

		private void cbRouteEnable16_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(15, cbRouteEnable16.Checked, false);
		}

		private void cbRouteEnable17_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(16, cbRouteEnable17.Checked, false);
		}

		private void cbRouteEnable18_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(17, cbRouteEnable18.Checked, false);
		}

		private void cbRouteEnable19_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputEnable(18, cbRouteEnable19.Checked, false);
		}

		private void cbRouteEnable20_CheckedChanged(object sender, System.EventArgs e)
		{
			// The last input, index 19.
			_mixer?.setInputEnable(19, cbRouteEnable20.Checked, false);
		}

		/// <summary>
		/// The fader's Channel property is the zero-based mixer input, and txtFdrGain is that
		/// column's readout.
		/// </summary>
		private void fdrGain_ValueChanged(object sender, System.EventArgs e, System.Windows.Forms.TextBox txtFdrGain)
		{
			// The fader that raised the event supplies the input index through its Channel
			// property.
			AVFader fader = sender as AVFader;
			if (_mixer != null)
			{
				// iGain is the fader position the mixer's current gain would produce, used to tell
				// a user move from a refresh.
				int iGain;
				// A gain of exactly -51 dB (the OFF level) is treated as fader step 0.
				if (_mixer.getInputdBGain(fader.Channel) == -51)
					iGain = 0;
				else
					iGain = (int)Math.Round(((_mixer.getInputdBGain(fader.Channel) - -51) * 2) - 1);
				// The gain is written to the mixer only when the fader value differs from iGain, a
				// value derived from the mixer's current gain; otherwise nothing is sent.
				if (iGain != fader.Value)
				{
					// Inverse of the display mapping: dB = (value + 1) / 2 - 51. For example, 101
					// gives 0 dB, 125 gives +12 dB and 1 gives -50 dB, in half-dB steps.
					_mixer.setInputdBGain(fader.Channel, ((fader.Value + 1) / 2f) + -51, false);
					// The text box is refreshed only after a write, from the gain the mixer
					// reports back.
					if (_mixer.getInputdBGain(fader.Channel) <= -51)
						txtFdrGain.Text = "OFF";
					else
						txtFdrGain.Text = _mixer.getInputdBGain(fader.Channel) + "dB";
				}
			}
		}

		/// <summary>
		/// Other keys are ignored here and left to the text box.
		/// </summary>
		private void txtFdrGain_KeyDown(object sender, KeyEventArgs e, AVFader fader)
		{
			// Pressing Return commits the same way as leaving the box.
			if (e.KeyCode == Keys.Return)
			{
				// Passes the KeyEventArgs on as plain EventArgs; the fader argument is the same
				// one bound in the designer lambda.
				txtFdrGain_Leave(sender, e, fader);
			}
		}

		/// <summary>
		/// Parses the typed gain and sends it to the mixer; the text box and fader are then
		/// refreshed by the mixer's own change events, not here.
		/// </summary>
		private void txtFdrGain_Leave(object sender, System.EventArgs e, AVFader fader)
		{
			TextBox txt = sender as TextBox;
			string str = "";
			if (_mixer != null && txt != null)
			{
				try
				{
					// "OFF" (any case, surrounding spaces ignored) maps to -51 dB, the same floor
					// the display shows as OFF.
					if (txt.Text.ToUpper().Trim() == "OFF")
						_mixer.setInputdBGain(fader.Channel, -51, false);
					else
					{
						// Only digits, '.', ',' and '-' are kept, so input such as "-6dB" or " 3.5 dB"
						// parses as a number. If no usable number remains, float.Parse throws and
						// the text is reset from the mixer.
						foreach (char c in txt.Text)
							if ((c >= '0' && c <= '9') || c == '.' || c == ',' || c == '-')
								str += c;
						// The number is passed on as parsed, with no clamping here. float.Parse
						// follows the current culture, so whether ',' reads as a decimal point
						// depends on the system settings.
						_mixer.setInputdBGain(fader.Channel, float.Parse(str), false);
					}
				}
				catch (Exception)
				{
					// On a parse failure the box reverts to the mixer's current gain instead of
					// keeping the bad text.
					txt.Text = _mixer.getInputdBGain(fader.Channel) + " dB";
				}
			}
		}

		private void ckMute1_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(0, ckMute1.Checked, false);
			// Red marks a muted input. The colour is set even when no mixer is attached.
			ckMute1.BackColor = ckMute1.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mute button n writes input index n - 1, and the same colouring rule applies to every
			// button.
			_mixer?.setInputMute(1, ckMute2.Checked, false);
			ckMute2.BackColor = ckMute2.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute3_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(2, ckMute3.Checked, false);
			ckMute3.BackColor = ckMute3.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute4_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(3, ckMute4.Checked, false);
			ckMute4.BackColor = ckMute4.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute5_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(4, ckMute5.Checked, false);
			ckMute5.BackColor = ckMute5.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute6_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(5, ckMute6.Checked, false);
			ckMute6.BackColor = ckMute6.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute7_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(6, ckMute7.Checked, false);
			ckMute7.BackColor = ckMute7.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute8_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(7, ckMute8.Checked, false);
			ckMute8.BackColor = ckMute8.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute9_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(8, ckMute9.Checked, false);
			ckMute9.BackColor = ckMute9.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute10_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(9, ckMute10.Checked, false);
			ckMute10.BackColor = ckMute10.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute11_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(10, ckMute11.Checked, false);
			ckMute11.BackColor = ckMute11.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute12_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(11, ckMute12.Checked, false);
			ckMute12.BackColor = ckMute12.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute13_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(12, ckMute13.Checked, false);
			ckMute13.BackColor = ckMute13.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute14_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(13, ckMute14.Checked, false);
			ckMute14.BackColor = ckMute14.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute15_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(14, ckMute15.Checked, false);
			ckMute15.BackColor = ckMute15.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute16_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(15, ckMute16.Checked, false);
			ckMute16.BackColor = ckMute16.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute17_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(16, ckMute17.Checked, false);
			ckMute17.BackColor = ckMute17.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute18_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(17, ckMute18.Checked, false);
			ckMute18.BackColor = ckMute18.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute19_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(18, ckMute19.Checked, false);
			ckMute19.BackColor = ckMute19.Checked ? Color.Red : Color.LightGray;
		}

		private void ckMute20_CheckedChanged(object sender, System.EventArgs e)
		{
			_mixer?.setInputMute(19, ckMute20.Checked, false);
			// The last mute, index 19.
			ckMute20.BackColor = ckMute20.Checked ? Color.Red : Color.LightGray;
		}

		/// <summary>
		/// Applies the current device access rights to the matrix and the remote and link controls.
		/// </summary>
		private void onAccessChange()
		{
			if (!IsHandleCreated || IsDisposed || _device == null)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new delegateUIEvent(onAccessChange));
				return;
			}
			// The whole matrix follows input-channel control rights. The remote assignment and the
			// link group need audio-only access.
			panel1.Enabled = _device.deviceAccess.Chan_Control(CHANNEL_TYPE.INPUT);
			// Runs before RD8C_onRd8cPresentChange in initDisplay, which can change this Enabled
			// value again.
			ckAssignRD8C.Enabled = _device.deviceAccess.Audio_Only_Access;
			cmbLinkGroup.Enabled = _device.deviceAccess.Audio_Only_Access;
		}

		/// <summary>
		/// Writes the checkbox state to the mixer; the same path runs when
		/// _mixer_onSubPresetSelectedChange sets Checked.
		/// </summary>
		private void chkSubPreset_CheckedChanged(object sender, EventArgs e)
		{
			if (_mixer != null)
				_mixer.SubPresetSelected = chkSubPreset.Checked;
		}

		/// <summary>
		/// Programmatic selections made in _mixer_linkGroupChange also arrive here and write the
		/// same group back.
		/// </summary>
		private void cmbLinkGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Inverse of the mapping above: "None" at index 0 stores -1.
			if (_mixer != null)
				_mixer.linkGroup = cmbLinkGroup.SelectedIndex - 1;
		}

		/// <summary>
		/// Fires for both user clicks and the Checked update in _mixer_onRD8CAssignChange.
		/// </summary>
		private void ckAssignRD8C_CheckedChanged(object sender, EventArgs e)
		{
			if (_mixer != null)
				_mixer.AssignRD8C = ckAssignRD8C.Checked;
		}

		/// <summary>
		/// Fires for both user clicks and the update in _mixer_onDuckingEnableChange; the mixer
		/// receives whatever the box shows.
		/// </summary>
		private void ckEnableDucking_CheckedChanged(object sender, EventArgs e)
		{
			if (_mixer != null)
				_mixer.DuckingEnabled = ckEnableDucking.Checked;
		}
	}
}
