/*
 * A Windows Forms dialog that shows and edits a single attenuation function. A fader sets the
 * function's attenuation, and a read-only box shows it in dB or as Mute. A check box and a
 * right-click menu toggle sub-preset selection and bypass, and a combo box assigns the function to
 * a link group. The caller wires the form through three properties: function, link manager and
 * access. Each setter unhooks the old object's events and hooks the new one's. The display is
 * filled only once the window handle exists and both the function and the link manager are set.
 * Handlers for events raised elsewhere re-post themselves to the UI thread.
 */
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Summary description for WR5 Volume Control.
	/// </summary>
	public class frmWR5AttenControl : System.Windows.Forms.Form
	{
        #region Member Variables
        wr5AttenFunc _wr5;
		deviceAccess _access;
        DalvitraLinkManager _linkManager;
        private System.ComponentModel.IContainer components;
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo2;
		private System.Windows.Forms.CheckBox chkSubPreset;
		private System.Windows.Forms.TextBox txtWR5Atten;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label32;
		private PrineLix.DisplayControls.AVFader fdrWR5;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label1;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIcon1;
		private System.Windows.Forms.ComboBox cmbLinkGroup;
		private System.Windows.Forms.ToolTip toolTip1;
        private Label label21;
        private HelpProvider helpProvider1;

        private SolidBrush blueBrush = null;
        private SolidBrush whiteBrush = null;
        /// <summary>
        /// The culture is built with user overrides off, so the "N" format in fdrWR5_ValueChanged
        /// always uses a period decimal separator, whatever the machine's settings.
        /// </summary>
        private readonly System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US",false).NumberFormat;
        #endregion

        #region Constructor/init
        public frmWR5AttenControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            init();
			
			// "N" with no precision takes its digit count from NumberDecimalDigits, so the dB text
			// gets one decimal, e.g. "-24.5".
			nfi.NumberDecimalDigits = 1;
			// Only direct children of the form are hooked. The fader and the text box sit inside
			// panel3, so Escape does not close the form while they have focus.
			foreach(Control c in this.Controls)
            {
                c.KeyDown += new KeyEventHandler(_KeyDown);
            }
            this.toolTip1.SetToolTip(this.cmbLinkGroup, "Link group which this Remote Level Control is assinged to.When this is assigned to a link group the WR5 levels among all Remote Level Controls on in the link group will match.(This is useful for room combining).  Also the assignments will also be forced to match.");
            this.Icon = Images.getDalvitraIcon();
        }

        private void _KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void init()
		{
            this.BackgroundImage = Images.getGrayBackground();

            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "DSP Func: WR5 Gain");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (blueBrush != null)
				{
					blueBrush.Dispose();
					blueBrush = null;
				}
				if(whiteBrush != null)
				{
					whiteBrush.Dispose();
					whiteBrush = null;
				}
				
				// Assigning null runs the property setters, which unhook this form's handlers from
				// the function and access objects so they stop calling into a disposed form.
				WR5AttenFunc = null;
				access = null;
 				
				if( components != null )
					components.Dispose();
			}
            base.Dispose( disposing );
		}

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);
            // Properties are often set before the form is shown, when initDisplay still returns
            // early for lack of a handle. This call fills the display once the handle exists.
            initDisplay();
        }
        #endregion

        #region Properties
        /// <summary>
        /// the device access type defines which actions the user is allowed to make,
        /// this is used to set up the visual elements of the sofware/UI to indicate
        /// which components the user is allowed to access to prevent user confusion
        /// </summary>
        public deviceAccess access
		{
			get
			{
				return _access;
			}
			set
			{
				// The old object is unhooked before it is replaced, so switching objects does not
				// leave a handler on the old one.
				if(_access != null)
				{
					_access.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(onAccessChange);
				}
				
				_access = value;
				
				if(_access != null)
				{
					// This refreshes the enabled state at once. It returns early if the handle or
					// the function is not there yet.
					onAccessChange();
					_access.AccessChange += new CalmeVan.Delegates.delegateUIEvent(onAccessChange);
				}
			}
		}

		public CalmeVan.Dalvitra_Devices.DSP_Functions.wr5AttenFunc WR5AttenFunc
		{
			get
			{
				return _wr5;
			}
			
			set
			{				
				if(_wr5 != null)
				{		
					_wr5.onSubPresetSelectedChange -= new CalmeVan.Delegates.delegateUIEvent(_gain_onSubPresetSelectedChange);
					_wr5.onWR5gainChange -= new CalmeVan.Delegates.delegateUIEvent(_rgain_onWR5gainChange);
					_wr5.linkGroupChange -= new CalmeVan.Delegates.delegateUIEvent(_rgain_linkGroupChange);
                }
				
				_wr5 = value;
				
				if(_wr5 != null)
				{
					// _wr5 is already assigned, so setting Checked fires
					// chkSubPreset_CheckedChanged, which writes the same value back into the
					// function.
					chkSubPreset.Visible = _wr5.SubPresetSupported;
					chkSubPreset.Checked = _wr5.SubPresetSelected;
					_wr5.onSubPresetSelectedChange += new CalmeVan.Delegates.delegateUIEvent(_gain_onSubPresetSelectedChange);
                    _wr5.onWR5gainChange += new CalmeVan.Delegates.delegateUIEvent(_rgain_onWR5gainChange);
					_wr5.linkGroupChange += new CalmeVan.Delegates.delegateUIEvent(_rgain_linkGroupChange);

					initDisplay();
				}
			}
		}

        public CalmeVan.Dalvitra_Devices.DalvitraLinkManager linkManager
		{
			get
			{
				return _linkManager;
			}
			set
			{
				if(_linkManager != null)
				{
					// The old manager's groups are unhooked by index, using its group count at the
					// moment it is replaced.
					for(int a = 0; a < _linkManager.NumberLinkGroups; a++)
					{
						_linkManager.getLinkGroup(a).onNameChange -= new CalmeVan.Delegates.delegateUIEvent(_linkManager_onLinkNameChange);
					}
				}
				
				_linkManager = value;
				
				if(_linkManager != null)
				{
					initDisplay();
				
					for(int a = 0; a < _linkManager.NumberLinkGroups; a++)
					{
						_linkManager.getLinkGroup(a).onNameChange += new CalmeVan.Delegates.delegateUIEvent(_linkManager_onLinkNameChange);
					}
				}
			}
        }

		/// <summary>
		/// The order matters: the fader first, then the combo items are rebuilt from the group
		/// names, then the function's group is selected and its icon shown, and finally the
		/// controls are enabled or disabled by access.
		/// </summary>
		private void initDisplay()
		{
			if(this.IsHandleCreated && _wr5 != null && _linkManager != null)
			{
				_rgain_onWR5gainChange();
				_linkManager_onLinkNameChange();
				_rgain_linkGroupChange();
				onAccessChange();
			}
        }
        #endregion


        #region InitializeComponents
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.dalvitraLogo2 = new PrineLix.DisplayControls.DalvitraLogo();
			this.chkSubPreset = new System.Windows.Forms.CheckBox();
			this.txtWR5Atten = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label29 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.fdrWR5 = new PrineLix.DisplayControls.AVFader();
			this.label32 = new System.Windows.Forms.Label();
			this.linkGroupIcon1 = new PrineLix.DisplayControls.linkGroupIcon();
			this.cmbLinkGroup = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// DSPLogo2
			// 
			this.dalvitraLogo2.Location = new System.Drawing.Point(38, 369);
			this.dalvitraLogo2.Name = "DSPLogo2";
			this.dalvitraLogo2.Size = new System.Drawing.Size(110, 19);
			this.dalvitraLogo2.TabIndex = 163;
			// 
			// chkSubPreset
			// 
			this.chkSubPreset.BackColor = System.Drawing.Color.Transparent;
			this.chkSubPreset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.chkSubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
			this.chkSubPreset.Location = new System.Drawing.Point(38, 22);
			this.chkSubPreset.Name = "chkSubPreset";
			this.chkSubPreset.Size = new System.Drawing.Size(164, 17);
			this.chkSubPreset.TabIndex = 164;
			this.chkSubPreset.Text = "Assign to sub-preset";
			this.toolTip1.SetToolTip(this.chkSubPreset, "Check this box to assign this block to the sub-preset.\nWhen a sub-preset ave is pe" +
        "rformed only those blocks\nwhich are currently assigned to the sub-preset will be" +
        " saved.");
			this.chkSubPreset.UseVisualStyleBackColor = false;
			this.chkSubPreset.CheckedChanged += new System.EventHandler(this.chkSubPreset_CheckedChanged);
			// 
			// txtWR5Atten
			// 
			this.txtWR5Atten.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtWR5Atten.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtWR5Atten.Location = new System.Drawing.Point(41, 243);
			this.txtWR5Atten.Name = "txtWR5Atten";
			this.txtWR5Atten.ReadOnly = true;
			this.txtWR5Atten.Size = new System.Drawing.Size(54, 20);
			this.txtWR5Atten.TabIndex = 188;
			this.txtWR5Atten.Text = "OFF";
			this.txtWR5Atten.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.Transparent;
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label28.Location = new System.Drawing.Point(0, 3);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(240, 16);
			this.label28.TabIndex = 261;
			this.label28.Text = "(ne)WR5 Attenuation Control";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.DarkGray;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.label29);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.fdrWR5);
			this.panel3.Controls.Add(this.label32);
			this.panel3.Controls.Add(this.txtWR5Atten);
			this.panel3.Location = new System.Drawing.Point(26, 42);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(146, 271);
			this.panel3.TabIndex = 263;
			// 
			// label29
			// 
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label29.Location = new System.Drawing.Point(26, 211);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(28, 15);
			this.label29.TabIndex = 261;
			this.label29.Text = "-50";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label1.Location = new System.Drawing.Point(18, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 15);
			this.label1.TabIndex = 246;
			this.label1.Text = "0 dB";
			// 
			// fdrWR5
			// 
			this.fdrWR5.faderLeftOffset = 0;
			this.fdrWR5.GrayOnDisable = false;
			this.fdrWR5.LargeTickMarks = new int[] {
        72};
			this.fdrWR5.Location = new System.Drawing.Point(56, 32);
			this.fdrWR5.Maximum = 99;
			this.fdrWR5.Name = "fdrWR5";
			this.fdrWR5.offsetColor = System.Drawing.Color.Green;
			this.fdrWR5.offsetEnabled = true;
			this.fdrWR5.Selected = false;
			this.fdrWR5.Size = new System.Drawing.Size(24, 201);
			this.fdrWR5.SmallTickMarks = new int[] {
        10,
        20,
        30,
        40,
        50,
        60,
        70,
        80,
        90,
        100};
			this.fdrWR5.TabIndex = 259;
			this.fdrWR5.TickColor = System.Drawing.Color.Black;
			this.toolTip1.SetToolTip(this.fdrWR5, "Attenuation Applied by the WR5 Wall Remotes.");
			this.fdrWR5.Value = 0;
			this.fdrWR5.ZeroValue = 99;
			this.fdrWR5.ValueChanged += new System.EventHandler(this.fdrWR5_ValueChanged);
			// 
			// label32
			// 
			this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.label32.Location = new System.Drawing.Point(3, 1);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(142, 17);
			this.label32.TabIndex = 258;
			this.label32.Text = "(ne)WR5 Remote";
			// 
			// linkGroupIcon1
			// 
			this.linkGroupIcon1.BackColor = System.Drawing.Color.White;
			this.linkGroupIcon1.Location = new System.Drawing.Point(50, 338);
			this.linkGroupIcon1.Name = "linkGroupIcon1";
			this.linkGroupIcon1.Size = new System.Drawing.Size(16, 14);
			this.linkGroupIcon1.TabIndex = 265;
			// 
			// cmbLinkGroup
			// 
			this.cmbLinkGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.cmbLinkGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmbLinkGroup.Location = new System.Drawing.Point(34, 334);
			this.cmbLinkGroup.MaxLength = 10;
			this.cmbLinkGroup.Name = "cmbLinkGroup";
			this.cmbLinkGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cmbLinkGroup.Size = new System.Drawing.Size(120, 21);
			this.cmbLinkGroup.TabIndex = 264;
			this.cmbLinkGroup.TabStop = false;
			this.cmbLinkGroup.Text = "None";
			this.cmbLinkGroup.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup_SelectedIndexChanged);
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.Transparent;
			this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.label21.Location = new System.Drawing.Point(49, 316);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(99, 15);
			this.label21.TabIndex = 266;
			this.label21.Text = "Link Group";
			// 
			// frmWR5AttenControl
			// 
			this.ClientSize = new System.Drawing.Size(209, 400);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.linkGroupIcon1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.chkSubPreset);
			this.Controls.Add(this.dalvitraLogo2);
			this.Controls.Add(this.cmbLinkGroup);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmWR5AttenControl";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "WR5 Attenuation Control";
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion
		
		#region Mouse Events
		/// <summary>
		/// The menu needs access, the function and the software clipboard all present, plus at
		/// least one of the listed access rights. A right-click with any of these missing does
		/// nothing.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				if((_access != null && _wr5 != null && clipboard.SoftwareClipboard != null)
					&& (_access.Audio_Only_Access || _access.Full_Access || _access.Audio_Parameter_Access || _access.Chan_Control(_wr5.ChannelType)))
				{
					ContextMenuStrip ctxt = new ContextMenuStrip();
					ToolStripMenuItem mnuCopy;
					ToolStripMenuItem mnuPaste;
					
					if(_wr5.SupportsBypass)
					{
						ToolStripMenuItem mnuBypass = new ToolStripMenuItem("Bypass",null,new EventHandler(onBypassClick));
						mnuBypass.Checked = _wr5.Bypass;
						ctxt.Items.Add(mnuBypass);
					}
					
					if(_wr5.SubPresetSupported)
					{
						ToolStripMenuItem mnuSubPreSel = new ToolStripMenuItem("Selected for sub-preset",null,new EventHandler(onSubPreAddClick));
						mnuSubPreSel.Checked = _wr5.SubPresetSelected;
						ToolStripSeparator mnu1 = new ToolStripSeparator();
						
						ctxt.Items.Add(mnuSubPreSel);
						ctxt.Items.Add(mnu1);
					}
					
					
					mnuCopy = new ToolStripMenuItem("Copy Function",null,new EventHandler(onCopyClick));
					mnuPaste = new ToolStripMenuItem("Paste Function",null,new EventHandler(onPasteClick));
					
					ctxt.Items.Add(mnuCopy);
					// Paste is offered only when the clipboard holds a function of the same type.
					// These are the two tags that onCopyClick writes.
					if (clipboard.SoftwareClipboard.ClipboardString == "DSP Function" && 
						clipboard.SoftwareClipboard.ClipboardString2 == _wr5.type.ToString())
					{
						ctxt.Items.Add(mnuPaste);
					}
					// The mouse position is in client coordinates, so it is converted to screen
					// coordinates before the menu is shown.
					ctxt.Show(this.PointToScreen(new Point(e.X,e.Y)));
				}
			}
		}
		
		private void onBypassClick(object sender, EventArgs e)
		{
			if(_wr5 != null)
			{
				_wr5.Bypass = !_wr5.Bypass;
			}
		}

		
		private void onSubPreAddClick(object sender, EventArgs e)
		{
			if(_wr5 != null)
			{
				_wr5.SubPresetSelected = !_wr5.SubPresetSelected;
			}
		}
		
		private void onCopyClick(object sender, EventArgs e)
		{
			if(_wr5 != null && clipboard.SoftwareClipboard != null)
			{
				// The lock covers writing the stream and both tags, so a paste never sees a stream
				// without matching tags.
				clipboard.SoftwareClipboard.acquireLock();
				_wr5.CopyToStream(clipboard.SoftwareClipboard.newClipboardStream(),new System.Text.UTF8Encoding());
				clipboard.SoftwareClipboard.ClipboardString = "DSP Function";
				clipboard.SoftwareClipboard.ClipboardString2 = _wr5.type.ToString();
				clipboard.SoftwareClipboard.releaseLock();
			}
		}
		
		private void onPasteClick(object sender, EventArgs e)
		{
			if(_wr5 != null && clipboard.SoftwareClipboard != null)
			{
				clipboard.SoftwareClipboard.acquireLock();
				// The finally block releases the lock even if loading the stream throws.
				try
				{
					_wr5.LoadConfigFromStream(clipboard.SoftwareClipboard.clipboardStream(),true);
				}
				finally
				{
					clipboard.SoftwareClipboard.releaseLock();
				}
			}
		}
		#endregion

        #region Linkmanager and AVFunc Assignement functions
        /// <summary>
        /// Combo index 0 is "None", so the function's group number g maps to index g+1. For
        /// example, group 2 selects index 3. The selection changes only when that index exists
        /// among the items.
        /// </summary>
        private void _rgain_linkGroupChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || _wr5 == null || _linkManager == null)
				return;

			// BeginInvoke queues this same method on the UI thread and returns at once. The guards
			// are checked again when it runs there.
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rgain_linkGroupChange));
				return;
			}

			if(cmbLinkGroup.Items.Count > 0 && _wr5.linkGroup+1 < cmbLinkGroup.Items.Count)
			{
				cmbLinkGroup.SelectedIndex = _wr5.linkGroup+1;
				linkGroupIcon1.showLinkGroup(_linkManager.getLinkGroup(_wr5.linkGroup));
			}
		}

		private void _linkManager_onLinkNameChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _wr5 == null || _linkManager == null)
				return;

			if(this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_linkManager_onLinkNameChange));
				return;
			}

			// Rebuilding the items and setting SelectedIndex fires
			// cmbLinkGroup_SelectedIndexChanged, which writes the group back into the function.
			cmbLinkGroup.Items.Clear();
			cmbLinkGroup.Items.Add("None");
			if(_linkManager != null)
			{
				for(int a = 0; a < _linkManager.NumberLinkGroups; a++)
				{
					cmbLinkGroup.Items.Add(_linkManager.getLinkGroup(a).Name);
				}
			}
			if(_wr5.linkGroup+1 < cmbLinkGroup.Items.Count)
			{
				cmbLinkGroup.SelectedIndex = _wr5.linkGroup+1;
			}
			else 
			{
				// If the stored group has no matching item, "None" is selected, and through the
				// change handler the function's group becomes -1.
				cmbLinkGroup.SelectedIndex = 0;
            }
        }

		private void _rgain_onWR5gainChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || _wr5 == null)
				return;

			if(this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_rgain_onWR5gainChange));
				return;
			}

			// If the fader already shows the stored value, the handler is called directly so the
			// text box is still refreshed. Either way, the handler writes the value back into the
			// function.
			if(fdrWR5.Value != _wr5.WR5_Atten)
			{
				fdrWR5.Value = _wr5.WR5_Atten;
			}
			else 
			{
				fdrWR5_ValueChanged(null,null);
			}
        }

		private void _gain_onSubPresetSelectedChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || _wr5 == null)
				return;

			if(this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_gain_onSubPresetSelectedChange));
				return;
			}
			chkSubPreset.Checked = _wr5.SubPresetSelected;
        }

        private void onAccessChange()
		{
			if(!this.IsHandleCreated || this.IsDisposed || this.Disposing || _access == null || _wr5 == null)
				return;

			if(this.InvokeRequired)
			{
				this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(onAccessChange));
				return;
			}
			// Only Chan_Control for the function's channel type decides this. The sub-preset check
			// box is not affected.
			bool enabled = _access.Chan_Control(_wr5.ChannelType);
			fdrWR5.Enabled = enabled;
            cmbLinkGroup.Enabled = enabled;
        }

        #endregion
        #region User Interface Changes
        /// <summary>
        /// This runs for clicks and for programmatic changes from the property setter and from
        /// _gain_onSubPresetSelectedChange.
        /// </summary>
        private void chkSubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_wr5 != null)
			{
				_wr5.SubPresetSelected = chkSubPreset.Checked;
			}
		}

		private void fdrWR5_ValueChanged(object sender, System.EventArgs e)
		{
			if(_wr5 != null)
			{
				// The value is stored first and then read back, so the text shows what the
				// function holds after the assignment.
				_wr5.WR5_Atten = fdrWR5.Value;
				if(_wr5.WR5_Atten <= 0)
				{
					txtWR5Atten.Text = "Mute";
				}
				else 
				{
					// The fader runs from 0 to 99. Here 99 means 0 dB and each step is 0.5 dB. For
					// example, 51 gives -(99-51)/2 = -24.0 dB, and 1 gives -49.0 dB. A value of 0
					// or less shows Mute.
					txtWR5Atten.Text = (-1.0f*(99.0f - _wr5.WR5_Atten)/2.0f).ToString("N",nfi) + " dB";
				}
			}
		}

		private void cmbLinkGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(_wr5 != null)
			{
				// Index 0 ("None") stores -1, and index k stores group k-1, matching the +1 used
				// in _rgain_linkGroupChange.
				_wr5.linkGroup = cmbLinkGroup.SelectedIndex-1;
			}
        }
		#endregion
	}
}
