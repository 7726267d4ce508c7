/*
 * A dialog that edits the high-pass and low-pass filter functions of DSP channels, showing up to
 * four channels side by side as columns of controls over a shared response graph. The owner adds
 * DSPs with addDSP and sets Hpf and/or Lpf, Access and linkManager. Once the window handle exists,
 * showChannelUpdate builds the visible-channel checklist, and updateDisplayControls fills the four
 * column slots in _hpFuncs/_lpFuncs and hands the same arrays to the graph. Edits in a column's
 * controls write straight to that slot's function under a per-column _localUpdate flag. Change
 * events from functions, DSPs, link groups and access rights are marshalled to the UI thread, and
 * only the columns whose controls no longer match the function are refreshed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CalmeVan.Dalvitra_Devices;
using System.Windows.Forms;
using CalmeVan;
using System.Collections.Generic;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;

namespace PrineLix.AudioControls
{
	/// <summary>
	/// Summary description for frmHPFLPFControl.
	/// </summary>
	public class frmHPFLPF : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// DSPs whose channels can be listed, in the order they were added. showChannelUpdate and
		/// the slot search in updateDisplayControls both walk them in this order. clearDSPs
		/// detaches handlers but leaves the list as it is.
		/// </summary>
		private List<DalvitraDSP> _dsps = new List<DalvitraDSP>();

		// data for each channel should be stored with the CDSP object, not this object
		private CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc[] _hpFuncs = new CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc[4];
		/// <summary>
		/// Index i of this array and of the HPF array above is display column i+1, and the graph
		/// gets both arrays. A null entry marks an empty column, whose controls are blanked and
		/// disabled.
		/// </summary>
		private CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc[] _lpFuncs = new CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc[4];
		/// <summary>
		/// There is one flag per display column. Each is true only while that column's own control
		/// is writing to its function, so the change callbacks run synchronously and the type
		/// refresh skips that column.
		/// </summary>
		private bool _localUpdate1, _localUpdate2, _localUpdate3, _localUpdate4;
		/// <summary>
		/// This is true only around the form's own linkGroup writes, so frmHPFLPF_linkGroupChange
		/// can ignore the echo of those writes.
		/// </summary>
		private bool _localLinkGroupUpdate;

		/// <summary>
		/// The HPF function the dialog was opened for. When set, it decides which row is fixed in
		/// the checklist, which channels are shown and the restored window position. It takes
		/// priority over _lpf in most choices below.
		/// </summary>
		private CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc _hpf;
		/// <summary>
		/// The LPF function the dialog was opened for. It decides the listed channel type ahead of
		/// _hpf in showChannelUpdate and updateDisplayControls.
		/// </summary>
		private CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc _lpf;
		/// <summary>
		/// Source of per-channel-type edit rights. When null, every populated control stays
		/// enabled.
		/// </summary>
		private CalmeVan.Dalvitra_Devices.deviceAccess _access;
		private CalmeVan.Dalvitra_Devices.DalvitraLinkManager _linkManager;
		/// <summary>
		/// Running sum of the Channels count of each DSP accepted by addDSP.
		/// </summary>
		private int _totalChannels;
		private int[] _filterIndex;
		/// <summary>
		/// Translated channel numbers of the checklist rows. It is filled in row order during a
		/// rebuild and then sorted, so updateDisplayControls fills columns in ascending channel
		/// number.
		/// </summary>
		private List<int> _showChannelsIndexs = new List<int>();
		/// <summary>
		/// The same numbers as _showChannelsIndexs, but in checklist row order, so ItemCheck's
		/// e.Index can be mapped to a channel.
		/// </summary>
		private List<int> _rowChannelIndexs = new List<int>();
		private System.Windows.Forms.CheckedListBox checkedListBox1;
		private System.Windows.Forms.Label lblName1;
		private System.Windows.Forms.Label lblName2;
		private System.Windows.Forms.Label lblName3;
		private System.Windows.Forms.Label lblName4;
		private System.Windows.Forms.ComboBox cmbHpfType1;
		private System.Windows.Forms.ComboBox cmbLpfType1;
		private System.Windows.Forms.ComboBox cmbHpfType2;
		private System.Windows.Forms.ComboBox cmbLpfType2;
		private System.Windows.Forms.ComboBox cmbHpfType3;
		private System.Windows.Forms.ComboBox cmbLpfType3;
		private System.Windows.Forms.ComboBox cmbHpfType4;
		private System.Windows.Forms.ComboBox cmbLpfType4;
		private System.Windows.Forms.TextBox txtHpfFreq1;
		private System.Windows.Forms.TextBox txtLpfFreq1;
		private System.Windows.Forms.TextBox txtHpfFreq2;
		private System.Windows.Forms.TextBox txtLpfFreq2;
		private System.Windows.Forms.TextBox txtHpfFreq3;
		private System.Windows.Forms.TextBox txtLpfFreq3;
		private System.Windows.Forms.TextBox txtHpfFreq4;
		private System.Windows.Forms.TextBox txtLpfFreq4;
		/// <summary>
		/// The response graph. It shares Access and the slot arrays with this form, and its
		/// selectedFilter is set to the column the user last touched.
		/// </summary>
		private hpflpfWindow hpflpfWindow1;
		private System.Windows.Forms.VScrollBar vsbHpfFreq1;
		private System.Windows.Forms.VScrollBar vsbLpfFreq1;
		private System.Windows.Forms.VScrollBar vsbHpfFreq2;
		private System.Windows.Forms.VScrollBar vsbLpfFreq2;
		private System.Windows.Forms.VScrollBar vsbHpfFreq3;
		private System.Windows.Forms.VScrollBar vsbLpfFreq3;
		private System.Windows.Forms.VScrollBar vsbHpfFreq4;
		private System.Windows.Forms.VScrollBar vsbLpfFreq4;
		private System.Windows.Forms.ComboBox cmbLpfLinkGroup1;
		private System.Windows.Forms.ComboBox cmbLpfLinkGroup2;
		private System.Windows.Forms.ComboBox cmbLpfLinkGroup3;
		private System.Windows.Forms.ComboBox cmbLpfLinkGroup4;
		private System.Windows.Forms.ComboBox cmbHpfLinkGroup4;
		private System.Windows.Forms.ComboBox cmbHpfLinkGroup3;
		private System.Windows.Forms.ComboBox cmbHpfLinkGroup2;
		private System.Windows.Forms.ComboBox cmbHpfLinkGroup1;
		private PrineLix.DisplayControls.DalvitraLogo dalvitraLogo1;

		/// <summary>
		/// These fonts are created in the constructor and released in Dispose. OnPaint draws only
		/// with the ones that are still non-null.
		/// </summary>
		private Font lblFont, axisFont, lblBigFont, axisBigFont;
		private Brush axisBrush, lblBrush;
		private Color axisColor = Color.White;
		private Color lblColor = Color.MidnightBlue;

		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconh1;

		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconh2;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconh3;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconh4;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconl1;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconl2;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconl3;
		private PrineLix.DisplayControls.linkGroupIcon linkGroupIconl4;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// This flag guards showChannelUpdate against re-entry and makes ItemCheck ignore check
		/// changes made while the list is rebuilt.
		/// </summary>
		private bool updateingShowChannels;
		private System.Windows.Forms.CheckBox chkHPF1SubPreset;
		private System.Windows.Forms.CheckBox chkLPF1SubPreset;
		private System.Windows.Forms.CheckBox chkHPF2SubPreset;
		private System.Windows.Forms.CheckBox chkLPF2SubPreset;
		private System.Windows.Forms.CheckBox chkHPF3SubPreset;
		private System.Windows.Forms.CheckBox chkLPF3SubPreset;
		private System.Windows.Forms.CheckBox chkHPF4SubPreset;
		private System.Windows.Forms.CheckBox chkLPF4SubPreset;

		/// <summary>
		/// function or buttons were not good.  This function contains all of the controls needed
		/// by a hpf or lpf
		/// </summary>
		public frmHPFLPF()
		{
			//
			// Required for Windows Form Designer support
			//
			axisFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Pixel);
			axisBigFont = new Font("Microsoft Sans Serif", 14, FontStyle.Bold, GraphicsUnit.Pixel);
			lblFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Pixel);
			lblBigFont = new Font("Microsoft Sans Serif", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            // The fonts must exist before this call, because InitializeComponent assigns
            // axisBigFont to the four channel name labels.
            InitializeComponent();

			// Init runs after InitializeComponent. It sets the form's background image, resets
			// _filterIndex and creates the brushes that OnPaint needs.
			this.Init();


			// Double buffering and owner painting keep the hand-drawn labels and axes from
			// flickering.
			SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
			// UpdateStyles applies the style bits set just above to the existing control.
			UpdateStyles();
			
			// Escape closes the dialog from any top-level control.
			foreach (Control c in (this as Control).Controls)
			{
				// Only controls added by InitializeComponent get the Escape handler. Controls
				// added later would not close the dialog.
				c.KeyDown+=new KeyEventHandler(_KeyDown);
			}
			HelpProvider hp;
			this.Icon = ImageLibrary.Images.getDalvitraIcon();
			// With the help namespace and keyword-index navigator set, F1 opens the help file at
			// the given keyword index entry.
			hp = new HelpProvider();
			hp.HelpNamespace = "PSSNEHelp.chm";		
			
			hp.SetHelpKeyword(this as Control, "DSP Func: HPF/LPF");
			hp.SetHelpNavigator(this as Control, HelpNavigator.KeywordIndex);
			hp.SetShowHelp(this as Control, true);
			
			// The same keyword is repeated on every direct child, so F1 works whichever control
			// has focus.
			for (int i = 0; i < Controls.Count; i++)
			{
				hp.SetHelpKeyword(Controls[i],"DSP Func: HPF/LPF");
				hp.SetHelpNavigator(Controls[i],HelpNavigator.KeywordIndex);
				hp.SetShowHelp(Controls[i],true);
			}
		}

		private void _KeyDown(object sender, KeyEventArgs e)
		{
			// Escape closes the form, which runs OnClosing and saves the window position on both
			// filters.
			if (e.KeyCode == Keys.Escape)
				Close();
		}

        private void Init()
        {
			this.BackgroundImage = ImageLibrary.Images.getGrayBackground();
			// -1 marks a filter index as unassigned.
			_filterIndex = new int[] {-1,-1,-1,-1};
			// The brushes are built from the colour fields, so changing axisColor or lblColor
			// after Init has no effect on painting.
			axisBrush = new SolidBrush(axisColor);
			lblBrush = new SolidBrush(lblColor);
        }


        /// <summary>
        ///  Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// DSP handlers are detached first, so no DSP event can post work to the form while
				// the rest is torn down.
				clearDSPs();
				_hpFuncs = null;
                _lpFuncs = null;
                // Going through the properties rather than the fields runs their detach logic. Hpf
                // and Lpf remove their onShowChannelChange handlers, and linkManager removes the
                // name-change handlers from every group.
                Hpf = null;
                Lpf = null;
                linkManager = null;
                Access = null;

				// Each brush and font is disposed and then nulled. OnPaint tests these fields for
				// null before drawing.
				if (axisBrush != null)
				{
					axisBrush.Dispose();
					axisBrush = null;
				}
				if (lblBrush != null)
				{
					lblBrush.Dispose();
					lblBrush = null;
				}


				if (axisFont != null)
				{
					axisFont.Dispose();
					axisFont = null;
				}
				if (axisBigFont != null)
				{
					axisBigFont.Dispose();
					axisBigFont = null;
				}
				if (lblFont != null)
				{
					lblFont.Dispose();
					lblFont = null;
				}
				if (lblBigFont != null)
				{
					lblBigFont.Dispose();
					lblBigFont = null;
				}
                Hpf = null;
                Lpf = null;
                linkManager = null;
                Access = null;
                // components is null unless the designer created it, so the null-conditional call
                // is needed.
                components?.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblName1 = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.lblName2 = new System.Windows.Forms.Label();
            this.lblName3 = new System.Windows.Forms.Label();
            this.cmbLpfLinkGroup1 = new System.Windows.Forms.ComboBox();
            this.cmbLpfLinkGroup2 = new System.Windows.Forms.ComboBox();
            this.cmbLpfLinkGroup3 = new System.Windows.Forms.ComboBox();
            this.cmbLpfLinkGroup4 = new System.Windows.Forms.ComboBox();
            this.lblName4 = new System.Windows.Forms.Label();
            this.cmbHpfType1 = new System.Windows.Forms.ComboBox();
            this.cmbLpfType1 = new System.Windows.Forms.ComboBox();
            this.cmbHpfType2 = new System.Windows.Forms.ComboBox();
            this.cmbLpfType2 = new System.Windows.Forms.ComboBox();
            this.cmbHpfType3 = new System.Windows.Forms.ComboBox();
            this.cmbLpfType3 = new System.Windows.Forms.ComboBox();
            this.cmbHpfType4 = new System.Windows.Forms.ComboBox();
            this.cmbLpfType4 = new System.Windows.Forms.ComboBox();
            this.txtHpfFreq1 = new System.Windows.Forms.TextBox();
            this.txtHpfFreq2 = new System.Windows.Forms.TextBox();
            this.txtHpfFreq3 = new System.Windows.Forms.TextBox();
            this.txtHpfFreq4 = new System.Windows.Forms.TextBox();
            this.txtLpfFreq1 = new System.Windows.Forms.TextBox();
            this.txtLpfFreq2 = new System.Windows.Forms.TextBox();
            this.txtLpfFreq3 = new System.Windows.Forms.TextBox();
            this.txtLpfFreq4 = new System.Windows.Forms.TextBox();
            this.vsbHpfFreq1 = new System.Windows.Forms.VScrollBar();
            this.vsbLpfFreq1 = new System.Windows.Forms.VScrollBar();
            this.vsbHpfFreq2 = new System.Windows.Forms.VScrollBar();
            this.vsbLpfFreq2 = new System.Windows.Forms.VScrollBar();
            this.vsbHpfFreq3 = new System.Windows.Forms.VScrollBar();
            this.vsbLpfFreq3 = new System.Windows.Forms.VScrollBar();
            this.vsbHpfFreq4 = new System.Windows.Forms.VScrollBar();
            this.vsbLpfFreq4 = new System.Windows.Forms.VScrollBar();
            this.cmbHpfLinkGroup4 = new System.Windows.Forms.ComboBox();
            this.cmbHpfLinkGroup3 = new System.Windows.Forms.ComboBox();
            this.cmbHpfLinkGroup2 = new System.Windows.Forms.ComboBox();
            this.cmbHpfLinkGroup1 = new System.Windows.Forms.ComboBox();
            this.linkGroupIconl4 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconl3 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconl2 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconl1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconh4 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconh3 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconh2 = new PrineLix.DisplayControls.linkGroupIcon();
            this.linkGroupIconh1 = new PrineLix.DisplayControls.linkGroupIcon();
            this.dalvitraLogo1 = new PrineLix.DisplayControls.DalvitraLogo();
            this.label1 = new System.Windows.Forms.Label();
            this.hpflpfWindow1 = new hpflpfWindow();
            this.chkHPF1SubPreset = new System.Windows.Forms.CheckBox();
            this.chkLPF1SubPreset = new System.Windows.Forms.CheckBox();
            this.chkHPF2SubPreset = new System.Windows.Forms.CheckBox();
            this.chkLPF2SubPreset = new System.Windows.Forms.CheckBox();
            this.chkHPF3SubPreset = new System.Windows.Forms.CheckBox();
            this.chkLPF3SubPreset = new System.Windows.Forms.CheckBox();
            this.chkHPF4SubPreset = new System.Windows.Forms.CheckBox();
            this.chkLPF4SubPreset = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblName1
            // 
            this.lblName1.BackColor = System.Drawing.Color.Transparent;
            this.lblName1.Font = this.axisBigFont;
            this.lblName1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblName1.Location = new System.Drawing.Point(187, 263);
            this.lblName1.Size = new System.Drawing.Size(102, 16);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Location = new System.Drawing.Point(10, 282);
            this.checkedListBox1.Size = new System.Drawing.Size(113, 259);
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // lblName2
            // 
            this.lblName2.BackColor = System.Drawing.Color.Transparent;
            this.lblName2.Font = this.axisBigFont;
            this.lblName2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblName2.Location = new System.Drawing.Point(314, 263);
            this.lblName2.Size = new System.Drawing.Size(102, 16);
            // 
            // lblName3
            // 
            this.lblName3.BackColor = System.Drawing.Color.Transparent;
            this.lblName3.Font = this.axisBigFont;
            this.lblName3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblName3.Location = new System.Drawing.Point(434, 263);
            this.lblName3.Size = new System.Drawing.Size(104, 16);
            // 
            // cmbLpfLinkGroup1
            // 
            this.cmbLpfLinkGroup1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbLpfLinkGroup1.Location = new System.Drawing.Point(187, 476);
            this.cmbLpfLinkGroup1.MaxLength = 10;
            this.cmbLpfLinkGroup1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfLinkGroup1.Size = new System.Drawing.Size(104, 21);
            this.cmbLpfLinkGroup1.SelectedIndexChanged += new System.EventHandler(this.cmbLpfLinkGroup1_SelectedIndexChanged);
            // 
            // cmbLpfLinkGroup2
            // 
            this.cmbLpfLinkGroup2.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfLinkGroup2.Location = new System.Drawing.Point(309, 476);
            this.cmbLpfLinkGroup2.MaxLength = 10;
            this.cmbLpfLinkGroup2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfLinkGroup2.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfLinkGroup2.SelectedIndexChanged += new System.EventHandler(this.cmbLpfLinkGroup2_SelectedIndexChanged);
            // 
            // cmbLpfLinkGroup3
            // 
            this.cmbLpfLinkGroup3.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfLinkGroup3.Location = new System.Drawing.Point(431, 476);
            this.cmbLpfLinkGroup3.MaxLength = 10;
            this.cmbLpfLinkGroup3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfLinkGroup3.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfLinkGroup3.SelectedIndexChanged += new System.EventHandler(this.cmbLpfLinkGroup3_SelectedIndexChanged);
            // 
            // cmbLpfLinkGroup4
            // 
            this.cmbLpfLinkGroup4.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfLinkGroup4.Location = new System.Drawing.Point(549, 476);
            this.cmbLpfLinkGroup4.MaxLength = 10;
            this.cmbLpfLinkGroup4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfLinkGroup4.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfLinkGroup4.SelectedIndexChanged += new System.EventHandler(this.cmbLpfLinkGroup4_SelectedIndexChanged);
            // 
            // lblName4
            // 
            this.lblName4.BackColor = System.Drawing.Color.Transparent;
            this.lblName4.Font = this.axisBigFont;
            this.lblName4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblName4.Location = new System.Drawing.Point(554, 263);
            this.lblName4.Size = new System.Drawing.Size(102, 16);
            // 
            // cmbHpfType1
            // 
            this.cmbHpfType1.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfType1.Location = new System.Drawing.Point(190, 282);
            this.cmbHpfType1.MaxLength = 20;
            this.cmbHpfType1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfType1.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfType1.SelectedIndexChanged += new System.EventHandler(this.cmbHpfType1_SelectedIndexChanged);
            // 
            // cmbLpfType1
            // 
            this.cmbLpfType1.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfType1.Location = new System.Drawing.Point(187, 423);
            this.cmbLpfType1.MaxLength = 20;
            this.cmbLpfType1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfType1.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfType1.SelectedIndexChanged += new System.EventHandler(this.cmbLpfType1_SelectedIndexChanged);
            // 
            // cmbHpfType2
            // 
            this.cmbHpfType2.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfType2.Location = new System.Drawing.Point(312, 282);
            this.cmbHpfType2.MaxLength = 20;
            this.cmbHpfType2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfType2.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfType2.SelectedIndexChanged += new System.EventHandler(this.cmbHpfType2_SelectedIndexChanged);
            // 
            // cmbLpfType2
            // 
            this.cmbLpfType2.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfType2.Location = new System.Drawing.Point(309, 423);
            this.cmbLpfType2.MaxLength = 20;
            this.cmbLpfType2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfType2.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfType2.SelectedIndexChanged += new System.EventHandler(this.cmbLpfType2_SelectedIndexChanged);
            // 
            // cmbHpfType3
            // 
            this.cmbHpfType3.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfType3.Location = new System.Drawing.Point(434, 282);
            this.cmbHpfType3.MaxLength = 20;
            this.cmbHpfType3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfType3.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfType3.SelectedIndexChanged += new System.EventHandler(this.cmbHpfType3_SelectedIndexChanged);
            // 
            // cmbLpfType3
            // 
            this.cmbLpfType3.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfType3.Location = new System.Drawing.Point(431, 423);
            this.cmbLpfType3.MaxLength = 20;
            this.cmbLpfType3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfType3.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfType3.SelectedIndexChanged += new System.EventHandler(this.cmbLpfType3_SelectedIndexChanged);
            // 
            // cmbHpfType4
            // 
            this.cmbHpfType4.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfType4.Location = new System.Drawing.Point(552, 282);
            this.cmbHpfType4.MaxLength = 20;
            this.cmbHpfType4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfType4.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfType4.SelectedIndexChanged += new System.EventHandler(this.cmbHpfType4_SelectedIndexChanged);
            // 
            // cmbLpfType4
            // 
            this.cmbLpfType4.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbLpfType4.Location = new System.Drawing.Point(549, 423);
            this.cmbLpfType4.MaxLength = 20;
            this.cmbLpfType4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbLpfType4.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbLpfType4.SelectedIndexChanged += new System.EventHandler(this.cmbLpfType4_SelectedIndexChanged);
            // 
            // txtHpfFreq1
            // 
            this.txtHpfFreq1.Location = new System.Drawing.Point(190, 309);
            this.txtHpfFreq1.MaxLength = 20;
            this.txtHpfFreq1.Size = this.cmbLpfLinkGroup1.Size;
            this.txtHpfFreq1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHpfFreq1.Leave += new System.EventHandler(this.txtHpfFreq1_Leave);
            this.txtHpfFreq1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHpfFreq1_KeyDown);
            // 
            // txtHpfFreq2
            // 
            this.txtHpfFreq2.Location = new System.Drawing.Point(312, 309);
            this.txtHpfFreq2.MaxLength = 20;
            this.txtHpfFreq2.Size = this.cmbLpfLinkGroup1.Size;
            this.txtHpfFreq2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHpfFreq2.Leave += new System.EventHandler(this.txtHpfFreq2_Leave);
            this.txtHpfFreq2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHpfFreq2_KeyDown);
            // 
            // txtHpfFreq3
            // 
            this.txtHpfFreq3.Location = new System.Drawing.Point(436, 309);
            this.txtHpfFreq3.MaxLength = 20;
            this.txtHpfFreq3.Size = this.cmbLpfLinkGroup1.Size;
            this.txtHpfFreq3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHpfFreq3.Leave += new System.EventHandler(this.txtHpfFreq3_Leave);
            this.txtHpfFreq3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHpfFreq3_KeyDown);
            // 
            // txtHpfFreq4
            // 
            this.txtHpfFreq4.Location = new System.Drawing.Point(552, 309);
            this.txtHpfFreq4.MaxLength = 20;
            this.txtHpfFreq4.Size = this.cmbLpfLinkGroup1.Size;
            this.txtHpfFreq4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHpfFreq4.Leave += new System.EventHandler(this.txtHpfFreq4_Leave);
            this.txtHpfFreq4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHpfFreq4_KeyDown);
            // 
            // txtLpfFreq1
            // 
            this.txtLpfFreq1.Location = new System.Drawing.Point(187, 450);
            this.txtLpfFreq1.MaxLength = 20;
            this.txtLpfFreq1.Size = this.cmbLpfLinkGroup1.Size;
            this.txtLpfFreq1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLpfFreq1.Leave += new System.EventHandler(this.txtLpfFreq1_Leave);
            this.txtLpfFreq1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLpfFreq1_KeyDown);
            // 
            // txtLpfFreq2
            // 
            this.txtLpfFreq2.Location = new System.Drawing.Point(309, 450);
            this.txtLpfFreq2.MaxLength = 20;
            this.txtLpfFreq2.Size = this.cmbLpfLinkGroup1.Size;
            this.txtLpfFreq2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLpfFreq2.Leave += new System.EventHandler(this.txtLpfFreq2_Leave);
            this.txtLpfFreq2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLpfFreq2_KeyDown);
            // 
            // txtLpfFreq3
            // 
            this.txtLpfFreq3.Location = new System.Drawing.Point(431, 450);
            this.txtLpfFreq3.MaxLength = 20;
            this.txtLpfFreq3.Size = this.cmbLpfLinkGroup1.Size;
            this.txtLpfFreq3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLpfFreq3.Leave += new System.EventHandler(this.txtLpfFreq3_Leave);
            this.txtLpfFreq3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLpfFreq3_KeyDown);
            // 
            // txtLpfFreq4
            // 
            this.txtLpfFreq4.Location = new System.Drawing.Point(549, 450);
            this.txtLpfFreq4.MaxLength = 20;
            this.txtLpfFreq4.Size = this.cmbLpfLinkGroup1.Size;
            this.txtLpfFreq4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLpfFreq4.Leave += new System.EventHandler(this.txtLpfFreq4_Leave);
            this.txtLpfFreq4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLpfFreq4_KeyDown);
            // 
            // vsbHpfFreq1
            // 
            this.vsbHpfFreq1.LargeChange = 1;
            this.vsbHpfFreq1.Location = new System.Drawing.Point(192, 311);
            this.vsbHpfFreq1.Maximum = -19;
            this.vsbHpfFreq1.Minimum = -20000;
            this.vsbHpfFreq1.Size = new System.Drawing.Size(17, 16);
            this.vsbHpfFreq1.ValueChanged += new System.EventHandler(this.vsbHpfFreq1_ValueChanged);
            // 
            // vsbLpfFreq1
            // 
            this.vsbLpfFreq1.LargeChange = 1;
            this.vsbLpfFreq1.Location = new System.Drawing.Point(189, 454);
            this.vsbLpfFreq1.Maximum = -20;
            this.vsbLpfFreq1.Minimum = -20001;
            this.vsbLpfFreq1.Size = this.vsbHpfFreq1.Size;
            this.vsbLpfFreq1.ValueChanged += new System.EventHandler(this.vsbLpfFreq1_ValueChanged);
            // 
            // vsbHpfFreq2
            // 
            this.vsbHpfFreq2.LargeChange = 1;
            this.vsbHpfFreq2.Location = new System.Drawing.Point(314, 311);
            this.vsbHpfFreq2.Maximum = -19;
            this.vsbHpfFreq2.Minimum = -20000;
            this.vsbHpfFreq2.Size = this.vsbHpfFreq1.Size;
            this.vsbHpfFreq2.ValueChanged += new System.EventHandler(this.vsbHpfFreq2_ValueChanged);
            // 
            // vsbLpfFreq2
            // 
            this.vsbLpfFreq2.LargeChange = 1;
            this.vsbLpfFreq2.Location = new System.Drawing.Point(311, 454);
            this.vsbLpfFreq2.Maximum = -20;
            this.vsbLpfFreq2.Minimum = -20001;
            this.vsbLpfFreq2.Size = this.vsbHpfFreq1.Size;
            this.vsbLpfFreq2.ValueChanged += new System.EventHandler(this.vsbLpfFreq2_ValueChanged);
            // 
            // vsbHpfFreq3
            // 
            this.vsbHpfFreq3.LargeChange = 1;
            this.vsbHpfFreq3.Location = new System.Drawing.Point(437, 311);
            this.vsbHpfFreq3.Maximum = -19;
            this.vsbHpfFreq3.Minimum = -20000;
            this.vsbHpfFreq3.Size = this.vsbHpfFreq1.Size;
            this.vsbHpfFreq3.ValueChanged += new System.EventHandler(this.vsbHpfFreq3_ValueChanged);
            // 
            // vsbLpfFreq3
            // 
            this.vsbLpfFreq3.LargeChange = 1;
            this.vsbLpfFreq3.Location = new System.Drawing.Point(433, 452);
            this.vsbLpfFreq3.Maximum = -20;
            this.vsbLpfFreq3.Minimum = -20001;
            this.vsbLpfFreq3.Size = this.vsbHpfFreq1.Size;
            this.vsbLpfFreq3.ValueChanged += new System.EventHandler(this.vsbLpfFreq3_ValueChanged);
            // 
            // vsbHpfFreq4
            // 
            this.vsbHpfFreq4.LargeChange = 1;
            this.vsbHpfFreq4.Location = new System.Drawing.Point(554, 311);
            this.vsbHpfFreq4.Maximum = -19;
            this.vsbHpfFreq4.Minimum = -20000;
            this.vsbHpfFreq4.Size = this.vsbHpfFreq1.Size;
            this.vsbHpfFreq4.ValueChanged += new System.EventHandler(this.vsbHpfFreq4_ValueChanged);
            // 
            // vsbLpfFreq4
            // 
            this.vsbLpfFreq4.LargeChange = 1;
            this.vsbLpfFreq4.Location = new System.Drawing.Point(551, 452);
            this.vsbLpfFreq4.Maximum = -20;
            this.vsbLpfFreq4.Minimum = -20001;
            this.vsbLpfFreq4.Size = this.vsbHpfFreq1.Size;
            this.vsbLpfFreq4.ValueChanged += new System.EventHandler(this.vsbLpfFreq4_ValueChanged);
            // 
            // cmbHpfLinkGroup4
            // 
            this.cmbHpfLinkGroup4.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfLinkGroup4.Location = new System.Drawing.Point(552, 334);
            this.cmbHpfLinkGroup4.MaxLength = 10;
            this.cmbHpfLinkGroup4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfLinkGroup4.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfLinkGroup4.SelectedIndexChanged += new System.EventHandler(this.cmbHpfLinkGroup4_SelectedIndexChanged);
            // 
            // cmbHpfLinkGroup3
            // 
            this.cmbHpfLinkGroup3.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfLinkGroup3.Location = new System.Drawing.Point(434, 334);
            this.cmbHpfLinkGroup3.MaxLength = 10;
            this.cmbHpfLinkGroup3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfLinkGroup3.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfLinkGroup3.SelectedIndexChanged += new System.EventHandler(this.cmbHpfLinkGroup3_SelectedIndexChanged);
            // 
            // cmbHpfLinkGroup2
            // 
            this.cmbHpfLinkGroup2.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfLinkGroup2.Location = new System.Drawing.Point(312, 334);
            this.cmbHpfLinkGroup2.MaxLength = 10;
            this.cmbHpfLinkGroup2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfLinkGroup2.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfLinkGroup2.SelectedIndexChanged += new System.EventHandler(this.cmbHpfLinkGroup2_SelectedIndexChanged);
            // 
            // cmbHpfLinkGroup1
            // 
            this.cmbHpfLinkGroup1.Font = this.cmbLpfLinkGroup1.Font;
            this.cmbHpfLinkGroup1.Location = new System.Drawing.Point(190, 334);
            this.cmbHpfLinkGroup1.MaxLength = 10;
            this.cmbHpfLinkGroup1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cmbHpfLinkGroup1.Size = this.cmbLpfLinkGroup1.Size;
            this.cmbHpfLinkGroup1.SelectedIndexChanged += new System.EventHandler(this.cmbHpfLinkGroup1_SelectedIndexChanged);
            // 
            // linkGroupIconl4
            // 
            this.linkGroupIconl4.BackColor = System.Drawing.Color.White;
            this.linkGroupIconl4.Location = new System.Drawing.Point(571, 480);
            this.linkGroupIconl4.Size = new System.Drawing.Size(16, 14);
            // 
            // linkGroupIconl3
            // 
            this.linkGroupIconl3.BackColor = System.Drawing.Color.White;
            this.linkGroupIconl3.Location = new System.Drawing.Point(457, 480);
            this.linkGroupIconl3.Size = this.linkGroupIconl4.Size;
            // 
            // linkGroupIconl2
            // 
            this.linkGroupIconl2.BackColor = System.Drawing.Color.White;
            this.linkGroupIconl2.Location = new System.Drawing.Point(331, 480);
            this.linkGroupIconl2.Size = this.linkGroupIconl4.Size;
            // 
            // linkGroupIconl1
            // 
            this.linkGroupIconl1.BackColor = System.Drawing.Color.White;
            this.linkGroupIconl1.Location = new System.Drawing.Point(211, 480);
            this.linkGroupIconl1.Size = this.linkGroupIconl4.Size;
            // 
            // linkGroupIconh4
            // 
            this.linkGroupIconh4.BackColor = System.Drawing.Color.White;
            this.linkGroupIconh4.Location = new System.Drawing.Point(574, 335);
            this.linkGroupIconh4.Size = this.linkGroupIconl4.Size;
            // 
            // linkGroupIconh3
            // 
            this.linkGroupIconh3.BackColor = System.Drawing.Color.White;
            this.linkGroupIconh3.Location = new System.Drawing.Point(456, 336);
            this.linkGroupIconh3.Size = this.linkGroupIconl4.Size;
            // 
            // linkGroupIconh2
            // 
            this.linkGroupIconh2.BackColor = System.Drawing.Color.White;
            this.linkGroupIconh2.Location = new System.Drawing.Point(334, 338);
            this.linkGroupIconh2.Size = this.linkGroupIconl4.Size;
            // 
            // linkGroupIconh1
            // 
            this.linkGroupIconh1.BackColor = System.Drawing.Color.White;
            this.linkGroupIconh1.Location = new System.Drawing.Point(214, 338);
            this.linkGroupIconh1.Size = this.linkGroupIconl4.Size;
            // 
            // dalvitraLogo1
            // 
            this.dalvitraLogo1.Location = new System.Drawing.Point(540, 12);
            this.dalvitraLogo1.Size = new System.Drawing.Size(110, 21);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(7, 261);
            this.label1.Size = new System.Drawing.Size(126, 21);
            this.label1.Text = "Visible Channels";
            // 
            // hpflpfWindow1
            // 
            this.hpflpfWindow1.BackColor = System.Drawing.Color.Black;
            this.hpflpfWindow1.Location = new System.Drawing.Point(52, 40);
            this.hpflpfWindow1.Size = new System.Drawing.Size(598, 184);
            // 
            // chkHPF1SubPreset
            // 
            this.chkHPF1SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkHPF1SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkHPF1SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkHPF1SubPreset.Location = new System.Drawing.Point(190, 374);
            this.chkHPF1SubPreset.Size = new System.Drawing.Size(103, 39);
            this.chkHPF1SubPreset.Text = "Selected for sub-presets";
            this.chkHPF1SubPreset.Visible = false;
            // 
            // chkLPF1SubPreset
            // 
            this.chkLPF1SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkLPF1SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkLPF1SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkLPF1SubPreset.Location = new System.Drawing.Point(190, 523);
            this.chkLPF1SubPreset.Size = new System.Drawing.Size(99, 32);
            this.chkLPF1SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkLPF1SubPreset.Visible = false;
            // 
            // chkHPF2SubPreset
            // 
            this.chkHPF2SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkHPF2SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkHPF2SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkHPF2SubPreset.Location = new System.Drawing.Point(312, 378);
            this.chkHPF2SubPreset.Size = new System.Drawing.Size(104, 31);
            this.chkHPF2SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkHPF2SubPreset.Visible = false;
            // 
            // chkLPF2SubPreset
            // 
            this.chkLPF2SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkLPF2SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkLPF2SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkLPF2SubPreset.Location = new System.Drawing.Point(309, 523);
            this.chkLPF2SubPreset.Size = new System.Drawing.Size(91, 31);
            this.chkLPF2SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkLPF2SubPreset.Visible = false;
            // 
            // chkHPF3SubPreset
            // 
            this.chkHPF3SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkHPF3SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkHPF3SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkHPF3SubPreset.Location = new System.Drawing.Point(436, 378);
            this.chkHPF3SubPreset.Size = new System.Drawing.Size(102, 31);
            this.chkHPF3SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkHPF3SubPreset.Visible = false;
            // 
            // chkLPF3SubPreset
            // 
            this.chkLPF3SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkLPF3SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkLPF3SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkLPF3SubPreset.Location = new System.Drawing.Point(431, 521);
            this.chkLPF3SubPreset.Size = new System.Drawing.Size(90, 33);
            this.chkLPF3SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkLPF3SubPreset.Visible = false;
            // 
            // chkHPF4SubPreset
            // 
            this.chkHPF4SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkHPF4SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkHPF4SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkHPF4SubPreset.Location = new System.Drawing.Point(554, 378);
            this.chkHPF4SubPreset.Size = new System.Drawing.Size(99, 31);
            this.chkHPF4SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkHPF4SubPreset.Visible = false;
            // 
            // chkLPF4SubPreset
            // 
            this.chkLPF4SubPreset.BackColor = System.Drawing.Color.Transparent;
            this.chkLPF4SubPreset.Font = this.cmbLpfLinkGroup1.Font;
            this.chkLPF4SubPreset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkLPF4SubPreset.Location = new System.Drawing.Point(552, 522);
            this.chkLPF4SubPreset.Size = new System.Drawing.Size(99, 30);
            this.chkLPF4SubPreset.Text = this.chkHPF1SubPreset.Text;
            this.chkLPF4SubPreset.Visible = false;
            // 
            // frmHPFLPF
            // 
            this.ClientSize = new System.Drawing.Size(662, 570);
            this.Controls.Add(this.chkHPF3SubPreset);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkGroupIconl4);
            this.Controls.Add(this.linkGroupIconl3);
            this.Controls.Add(this.linkGroupIconl2);
            this.Controls.Add(this.linkGroupIconl1);
            this.Controls.Add(this.linkGroupIconh4);
            this.Controls.Add(this.linkGroupIconh3);
            this.Controls.Add(this.linkGroupIconh2);
            this.Controls.Add(this.linkGroupIconh1);
            this.Controls.Add(this.dalvitraLogo1);
            this.Controls.Add(this.hpflpfWindow1);
            this.Controls.Add(this.cmbHpfLinkGroup4);
            this.Controls.Add(this.cmbHpfLinkGroup3);
            this.Controls.Add(this.cmbHpfLinkGroup2);
            this.Controls.Add(this.cmbHpfLinkGroup1);
            this.Controls.Add(this.vsbLpfFreq4);
            this.Controls.Add(this.vsbHpfFreq4);
            this.Controls.Add(this.vsbLpfFreq3);
            this.Controls.Add(this.vsbHpfFreq3);
            this.Controls.Add(this.vsbLpfFreq2);
            this.Controls.Add(this.vsbHpfFreq2);
            this.Controls.Add(this.vsbLpfFreq1);
            this.Controls.Add(this.vsbHpfFreq1);
            this.Controls.Add(this.txtLpfFreq4);
            this.Controls.Add(this.txtHpfFreq4);
            this.Controls.Add(this.txtLpfFreq3);
            this.Controls.Add(this.txtHpfFreq3);
            this.Controls.Add(this.txtLpfFreq2);
            this.Controls.Add(this.txtHpfFreq2);
            this.Controls.Add(this.txtLpfFreq1);
            this.Controls.Add(this.txtHpfFreq1);
            this.Controls.Add(this.cmbLpfType4);
            this.Controls.Add(this.cmbHpfType4);
            this.Controls.Add(this.cmbLpfType3);
            this.Controls.Add(this.cmbHpfType3);
            this.Controls.Add(this.cmbLpfType2);
            this.Controls.Add(this.cmbHpfType2);
            this.Controls.Add(this.cmbLpfType1);
            this.Controls.Add(this.cmbHpfType1);
            this.Controls.Add(this.lblName4);
            this.Controls.Add(this.cmbLpfLinkGroup4);
            this.Controls.Add(this.cmbLpfLinkGroup3);
            this.Controls.Add(this.cmbLpfLinkGroup2);
            this.Controls.Add(this.cmbLpfLinkGroup1);
            this.Controls.Add(this.lblName3);
            this.Controls.Add(this.lblName2);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.lblName1);
            this.Controls.Add(this.chkHPF1SubPreset);
            this.Controls.Add(this.chkLPF1SubPreset);
            this.Controls.Add(this.chkHPF2SubPreset);
            this.Controls.Add(this.chkLPF2SubPreset);
            this.Controls.Add(this.chkLPF3SubPreset);
            this.Controls.Add(this.chkLPF4SubPreset);
            this.Controls.Add(this.chkHPF4SubPreset);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Setting access also passes it to the graph and refreshes enabled states at once. The
		/// handler is added on every non-null set and is never removed.
		/// </summary>
		public deviceAccess Access
		{
			get
			{
				return _access;
			}
			set
			{
				// The value goes to both this form and the graph, so enabled states and drawing
				// follow the same rights.
				_access = value;
				hpflpfWindow1.Access = value;
				if (_access != null)
				{
					// Current rights are applied right away, before the change handler is added.
					// Later changes arrive through _access_AccessChange.
					onAccessChange();
					_access.AccessChange += new delegateUIEvent (_access_AccessChange);
				}
			}
		}

        public DalvitraLinkManager linkManager
        {
            get
            {
                return _linkManager;
            }
            set
            {
                // Name-change handlers are detached from the old manager's groups before switching
                // managers. Otherwise, closed forms would keep receiving callbacks.
                if (_linkManager != null)
                {
                    // The group count is read from the old manager, so each group that had a
                    // handler added is visited.
                    for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                        _linkManager.getLinkGroup(i).onNameChange -= new delegateUIEvent(frmHPFLPF_onLinkNameChange);
                }
                this._linkManager = value;
                if (_linkManager != null)
                {
                    // The combo boxes are refilled with the new manager's group names before any
                    // name-change event can arrive.
                    _onLinkNameChange();
                    for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                        _linkManager.getLinkGroup(i).onNameChange += new delegateUIEvent(frmHPFLPF_onLinkNameChange);
                }

            }
        }

		/// <summary>
		/// The channel list is built once the handle exists. showChannelUpdate returns early before
		/// that point.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// This runs before the base call, so the checklist and column slots are filled before
			// any HandleCreated subscriber runs.
			showChannelUpdate();
			base.OnHandleCreated (e);
		}
		/// <summary>
		/// Duplicates and null are ignored. The total channel count grows by the DSP's channel
		/// count.
		/// </summary>
		public void addDSP (DalvitraDSP dsp)
		{
			// Contains is checked first, so the same DSP added twice subscribes once and is
			// counted once.
			if (!_dsps.Contains(dsp) && dsp!=null)
			{
				_dsps.Add(dsp);
				// Both DSP events end in showChannelUpdate, so renaming a channel or changing its
				// function blocks rebuilds the list and columns.
				dsp.onNameChange += new delegateUIEvent (dsp_onNameChange);
				dsp.blockChange+= new delegateUIEvent (blockChange);
				// For example, adding DSPs of 8 and 4 channels gives a total of 12.
				_totalChannels+=dsp.Channels;
				// Each accepted DSP rebuilds the list at once. Before the handle exists, the call
				// returns without doing anything.
				showChannelUpdate();
			}
		}
		/// <summary>
		/// This method detaches this form from every DSP so that disposed forms receive no further
		/// events.
		/// </summary>
		private void clearDSPs()
		{
			// A detach must name the same handler method as the attach in addDSP, or the event
			// keeps its subscription.
			foreach (DalvitraDSP dsp in _dsps)
			{
				dsp.onNameChange-= new delegateUIEvent (dsp_onNameChange);
				dsp.blockChange-= new delegateUIEvent (blockChange);
			}
		}

		private void dsp_onNameChange()
		{
			// Events from a closed or not-yet-shown form are dropped, because BeginInvoke needs a
			// live handle.
			if (IsHandleCreated == true && IsDisposed == false)
			{
				if (InvokeRequired == true)
				{
					BeginInvoke(new delegateUIEvent (nameChange));
					return;
				}
				nameChange();
			}
		}
		/// <summary>
		/// Highlights the graph slot that holds the edited filter. HPF takes priority over LPF.
		/// </summary>
		public void initSelectedChannel()
		{
			// The whole array is searched, so if the same function sat in two slots, the later
			// slot would be selected. HPF is checked first, and if _hpf is set but not found, the
			// LPF array is not searched.
			if (_hpFuncs != null && _hpf != null)
			{
				for (int i = 0; i < _hpFuncs.Length; i++)
				{
					if (_hpFuncs[i] == _hpf)
						hpflpfWindow1.selectedFilter = i;
				}
			}
			else if (_lpFuncs != null && _lpf != null)
			{
				// This runs only when no HPF is being edited, so a dialog opened for an LPF
				// highlights the column holding that LPF.
				for (int i = 0; i < _lpFuncs.Length; i++)
				{
					if (_lpFuncs[i] == _lpf)
						hpflpfWindow1.selectedFilter = i;
				}
			}
		}

		public CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc Lpf
		{
			get
			{
				return _lpf;
			}
			set
			{
				// The old function's show-channel handler is removed before the field changes, so
				// it no longer rebuilds this form.
				if (_lpf != null)
					_lpf.onShowChannelChange-=new delegateUIEvent(showChannelUpdate);
				_lpf = value;
				if (_lpf != null)
				{
					// The saved position is restored only when this is the first filter assigned,
					// and only if it lies on the current screen's working area. This prevents the
					// window from opening off-screen.
					if (_hpf == null && _lpf.ctrlLocation.IsEmpty == false)
					{
						if (Screen.GetWorkingArea(this).Contains(_lpf.ctrlLocation))
						{
							StartPosition = FormStartPosition.Manual;
							Location = _lpf.ctrlLocation;
						}
					}
					// After this, toggling show flags on the LPF, including from this form's
					// ItemCheck, rebuilds the list.
					_lpf.onShowChannelChange+=new delegateUIEvent(showChannelUpdate);
				}
			}
		}

		public CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc Hpf
		{
			get
			{
				return _hpf;
			}
			set
			{
				// This mirrors Lpf. The old HPF's show-channel handler is removed before the new
				// one is stored.
				if (_hpf != null)
					_hpf.onShowChannelChange-=new delegateUIEvent(showChannelUpdate);
				_hpf = value;
				if (_hpf != null)
				{
					if (_lpf == null && _hpf.ctrlLocation.IsEmpty == false)
					{
						if (Screen.GetWorkingArea(this).Contains(_hpf.ctrlLocation))
						{
							StartPosition = FormStartPosition.Manual;
							Location = _hpf.ctrlLocation;
						}
					}
					// After this, show flag changes on the HPF rebuild the list.
					_hpf.onShowChannelChange+=new delegateUIEvent(showChannelUpdate);
				}
			}
		}


		protected override void OnClosing(CancelEventArgs e)
		{
			// The window position is stored on both filters so the next open restores it.
			if (_hpf != null)
				_hpf.ctrlLocation = this.Location;
			if (_lpf != null)
				_lpf.ctrlLocation = this.Location;
			base.OnClosing (e);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			// The base paints the background image first, and the captions are drawn on top of it.
			base.OnPaint (e);

			// Row captions are drawn to the left of the first column of controls. Line spacing
			// comes from the distance between the type and frequency rows.
			int xTag = checkedListBox1.Left + 8+110;
			int tagY = cmbHpfType1.Top;
			// With the designer layout, xTag is 10+8+110 = 128 and yValues is 309-282 = 27. So the
			// HPF captions sit at y 282, 309 and 336, and the LPF ones at 423, 450 and 477.
			int yValues = (txtHpfFreq1.Top - cmbHpfType1.Top);
			if (lblFont != null && lblBrush != null)
			{
				e.Graphics.DrawString("HPF Type", lblFont, lblBrush, xTag, tagY);
				e.Graphics.DrawString("HPF Freq", lblFont, lblBrush, xTag, tagY+yValues);
				// The Link Group caption appears only when the edited HPF supports link groups,
				// matching when its combo box is shown.
				if (_hpf != null && _hpf.SupportsLinkGroups == true)
					e.Graphics.DrawString("Link Group", lblFont, lblBrush, xTag, tagY+2*yValues);
			
				tagY = cmbLpfType1.Top;
				e.Graphics.DrawString("LPF Type", lblFont, lblBrush, xTag, tagY);
				e.Graphics.DrawString("LPF Freq", lblFont, lblBrush, xTag, tagY+yValues);

				if (_lpf != null && _lpf.SupportsLinkGroups == true)
					e.Graphics.DrawString("Link Group", lblFont, lblBrush, xTag, tagY+2*yValues);
			}
			if (axisFont != null && axisBrush != null)
			{
				// With the graph at (52, 40), the dB labels start at x = 4, in the margin to the
				// left of the graph.
				int xAxis = hpflpfWindow1.Left-48;
				int yAxis = hpflpfWindow1.Top;
				// The vertical axis spans +20 to -40 dB in three equal parts. A graph 184 pixels
				// high puts 0 dB about 61 pixels down.
				int yTemp = hpflpfWindow1.Height/3;
				// Half the font height is subtracted so that each label is centred on its grid
				// line, not hanging below it.
				int yPlus = axisFont.Height/2;
				e.Graphics.DrawString("+20 dB", axisFont, axisBrush, xAxis, yAxis);
				e.Graphics.DrawString(" 0  dB", axisFont, axisBrush, xAxis, yAxis+yTemp-yPlus);
				e.Graphics.DrawString("-20 dB", axisFont, axisBrush, xAxis, yAxis+2*yTemp-yPlus);
				// The bottom label is positioned with the big font's height so it stays inside the
				// graph edge.
				e.Graphics.DrawString("-40 dB", axisFont, axisBrush, xAxis, hpflpfWindow1.Bottom-axisBigFont.Height);

				// The frequency labels sit 3 pixels below the graph: 40+184+3 = 227.
				yAxis = hpflpfWindow1.Bottom+3;
				xAxis = hpflpfWindow1.Left+8;
				// The frequency labels sit at thirds of the width, matching a log scale of one
				// decade per third.
				yTemp = hpflpfWindow1.Width/3;
				e.Graphics.DrawString("20 Hz", axisFont, axisBrush, xAxis, yAxis);
				// With width 598, a third is 199. The labels start at x = 60, 229 and 428, and
				// "20000 Hz" starts at 650-55 = 595.
				e.Graphics.DrawString("200 Hz", axisFont, axisBrush, xAxis+yTemp-30, yAxis);
				e.Graphics.DrawString("2000 Hz", axisFont, axisBrush, xAxis+2*yTemp-30, yAxis);
				e.Graphics.DrawString("20000 Hz", axisFont, axisBrush, hpflpfWindow1.Right-55, yAxis);
			}
			// The title is drawn at a fixed position rather than relative to any control.
			if (lblBigFont != null & lblBrush != null)
				e.Graphics.DrawString("High Pass / Low Pass Filter", lblBigFont, lblBrush, 250, 8);
		}

		private void showChannelUpdate()
		{
			// The re-entrancy flag stops the list rebuild from recursing. Clearing and adding
			// items can raise ItemCheck, and some notifications route back here.
			if (IsDisposed || Disposing || IsHandleCreated == false || updateingShowChannels == true) return;
			// DSP and filter events can arrive on other threads, so the rebuild is posted to the
			// UI thread and this call returns.
			if (InvokeRequired == true)
			{
				BeginInvoke(new delegateUIEvent(showChannelUpdate));
				return;
			}
			updateingShowChannels = true;
			// The list and its index table are cleared together, so row i always corresponds to
			// entry i of _showChannelsIndexs.
			checkedListBox1.Items.Clear();
			_showChannelsIndexs.Clear();
			// The input channel type is the default when neither filter is set. Only channels of
			// the same type as the edited filter are listed.
			CHANNEL_TYPE chanType = CHANNEL_TYPE.INPUT;
			// LPF wins here, while the required and checked tests below give HPF priority.
			if (_lpf != null)
				chanType = _lpf.ChannelType;
			else if (_hpf != null)
				chanType = _hpf.ChannelType;
			foreach (DalvitraDSP dsp in _dsps)
			{
				// i is the DSP-local channel number. translateDSPChannelNumber turns it into the
				// number the filters use in IO_channel and in their show flags.
				for (int i = 0; i < dsp.Channels; i++)
				{
					// A block value of -1 means the channel has no such function. Channels with
					// neither HPF nor LPF are left out of the list.
					if (dsp.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.HPF).block!=-1 || dsp.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LPF).block!=-1)
					{
						if (dsp.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.HPF).ChannelType == chanType)
						{
							bool required = false;
							bool tocheck = false;
							if (_hpf != null)
							{
								// A row is fixed only when both the translated channel number and
								// the function object match. A number match alone can only check
								// the row through the show flag.
								if (_hpf.IO_channel ==  dsp.translateDSPChannelNumber(chanType, i)
									&& _hpf == dsp.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.HPF))
								{
									required =true;
								}
								else if (_hpf.getShowChannel(dsp.translateDSPChannelNumber(chanType, i)) == true)
								{
									tocheck = true;
								}
							}
							else if (_lpf != null)
							{
								if (_lpf.IO_channel ==  dsp.translateDSPChannelNumber(chanType, i)
									&& _lpf == dsp.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LPF))
								{
									required = true;
								}
								else if (_lpf.getShowChannel(dsp.translateDSPChannelNumber(chanType, i)) == true)
								{
									tocheck = true;
								}
							}
							// The edited filter's own channel is shown as Indeterminate to mark it
							// as fixed. ItemCheck keeps it from being toggled.
							if (required == true)
								checkedListBox1.Items.Add(dsp.getChannelName(i), CheckState.Indeterminate);
							else if (tocheck == true)
								checkedListBox1.Items.Add(dsp.getChannelName(i), true);
							else
								checkedListBox1.Items.Add(dsp.getChannelName(i), false);
							// Each list entry records its translated channel number at the same
							// position. ItemCheck relies on this to map a row index to a channel.
							_showChannelsIndexs.Add(dsp.translateDSPChannelNumber(chanType, i));
						}
					}
				}
			}
			// Choosing visible channels is allowed only for individual crossover types.
			if (_hpf != null)
				checkedListBox1.Enabled = _hpf.xType == HPFLPF_CROSSOVER_TYPES.NONE;
			else if (_lpf != null)
				checkedListBox1.Enabled = _lpf.xType == HPFLPF_CROSSOVER_TYPES.NONE;

			updateingShowChannels = false;
			// A copy in row order is kept for ItemCheck before sorting. updateDisplayControls does
			// rely on the sorted order.
			_rowChannelIndexs = new List<int>(_showChannelsIndexs);
			_showChannelsIndexs.Sort();
			// The column slots are rebuilt from the new sorted list, so the display always follows
			// the latest list.
			updateDisplayControls();
		}

		private void updateDisplayControls()
		{
			// hpfLpfIndex is the next free column. dspIndex is the position in the sorted
			// shown-channel list.
			int hpfLpfIndex = 0;
			int dspIndex = 0;
			// The channel type is chosen the same way as in showChannelUpdate, so the search below
			// matches the listed channels.
			CHANNEL_TYPE chanType = CHANNEL_TYPE.INPUT;
			if (_lpf != null)
				chanType = _lpf.ChannelType;
			else if (_hpf != null)
				chanType = _hpf.ChannelType;
			// Handlers on the previous functions are detached before the slots are cleared.
			// Otherwise, functions that are no longer displayed would keep calling into this form.
			for (int i = 0; i < 4; i++)
			{
				if (_hpFuncs[i] != null)
				{
					_hpFuncs[i].hpfTypeChange-=new delegateUIEvent (frmHPFLPF_hpfTypeChange);
					_hpFuncs[i].hpfFreqChange-=new delegateUIEvent (frmHPFLPF_hpfFreqChange);
					_hpFuncs[i].linkGroupChange-=new delegateUIEvent (frmHPFLPF_linkGroupChange);
				}
				if (_lpFuncs[i] != null)
				{
					_lpFuncs[i].lpfTypeChange-=new delegateUIEvent (frmHPFLPF_lpfTypeChange);
					_lpFuncs[i].lpfFreqChange-=new delegateUIEvent (frmHPFLPF_lpfFreqChange);
					_lpFuncs[i].linkGroupChange-=new delegateUIEvent (frmHPFLPF_linkGroupChange);
				}
				// The slots are cleared even when their functions were null, so stale entries
				// never survive a rebuild.
				_hpFuncs[i] = null;
				_lpFuncs[i] = null;
			}
			// This loop fills up to four display slots from the sorted shown-channel list.
			// Channels that match no DSP, or whose functions are not shown, use up a list entry
			// without using up a slot. So the slots stay packed from the left.
			while (dspIndex < _showChannelsIndexs.Count && hpfLpfIndex < 4)
			{
				//find the channel in one of the dsps
				DalvitraDSP thisDsp = null;
				// This search looks through every channel of every DSP for one whose type and
				// translated number match the list entry. The first match wins.
				int dspChannel = 0;
				for (int i = 0; i < _dsps.Count && thisDsp==null; i++)
				{
					for (int chan = 0; chan < _dsps[i].Channels && thisDsp==null; chan++)
					{
						// Channels of another type are skipped before translation, since a number
						// is compared only within one channel type.
						CHANNEL_TYPE thisType = _dsps[i].dspChanType (chan);
						if (chanType == thisType)
						{
							if (_dsps[i].translateDSPChannelNumber(thisType, chan) ==  _showChannelsIndexs[dspIndex])
							{
								dspChannel = chan;
								thisDsp = _dsps[i];
							}
						}
					}
				}
				if (thisDsp != null && hpfLpfIndex < 4)
				{
					// A block of -1 means the channel has no HPF, so its HPF row stays null in
					// this column.
					if (thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.HPF).block != -1)
					{
						if (_hpf != null)
						{
							// The function being edited always gets a slot, even when its own show
							// flag is off.
							if (_hpf.getShowChannel(_showChannelsIndexs[dspIndex]) == true || _hpf == thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.HPF))
							{
								_hpFuncs[hpfLpfIndex] = thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.HPF) as hpfFunc;
							}
						}
						else if (_lpf != null && _lpf.getShowChannel(_showChannelsIndexs[dspIndex])==true)
						{
							// When only an LPF is being edited, a channel's HPF is shown only if
							// the LPF's show flag for that channel is set.
							_hpFuncs[hpfLpfIndex] = thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.HPF) as hpfFunc;
						}
						// Handlers are added only to functions placed in a slot. The loop above
						// removed the earlier ones, so none is attached twice.
						if (_hpFuncs[hpfLpfIndex] != null)
						{
							_hpFuncs[hpfLpfIndex].hpfTypeChange+=new delegateUIEvent (frmHPFLPF_hpfTypeChange);
							_hpFuncs[hpfLpfIndex].hpfFreqChange+=new delegateUIEvent (frmHPFLPF_hpfFreqChange);
							_hpFuncs[hpfLpfIndex].linkGroupChange+=new delegateUIEvent (frmHPFLPF_linkGroupChange);
						}
					}
					// A block of -1 means the channel has no LPF, so its LPF row stays null in
					// this column.
					if (thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF).block != -1)
					{
						if (_hpf != null)
						{
							if (_hpf.getShowChannel(_showChannelsIndexs[dspIndex]) == true || _lpf == thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF))
							{
								_lpFuncs[hpfLpfIndex] = thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF) as lpfFunc;
							}
						}
						else if (_lpf != null && _lpf.getShowChannel(_showChannelsIndexs[dspIndex])==true)
						{
							_lpFuncs[hpfLpfIndex] = thisDsp.getFunction(dspChannel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF) as lpfFunc;
						}
						if (_lpFuncs[hpfLpfIndex] != null)
						{
							_lpFuncs[hpfLpfIndex].lpfTypeChange+=new delegateUIEvent (frmHPFLPF_lpfTypeChange);
							_lpFuncs[hpfLpfIndex].lpfFreqChange+=new delegateUIEvent (frmHPFLPF_lpfFreqChange);
							_lpFuncs[hpfLpfIndex].linkGroupChange+=new delegateUIEvent (frmHPFLPF_linkGroupChange);
						}
					}
					// The column advances only if at least one function landed in it. For example,
					// for a sorted list 3, 5, 8 where channel 5 gets no function, columns 1 and 2
					// show channels 3 and 8.
					if (_hpFuncs[hpfLpfIndex]!=null || _lpFuncs[hpfLpfIndex]!=null)
					{
						_onNameChange(hpfLpfIndex);
						_onFreqChange(hpfLpfIndex);
						_onLinkGroupChange(hpfLpfIndex);
						_onTypeChange(hpfLpfIndex);
						hpfLpfIndex++;
					}
				}
				// The list position always advances, even when nothing was placed, so the loop
				// ends after every entry or after four columns.
				dspIndex++;
			}
			// Leftover slots are refreshed with null functions so that their controls are blanked
			// and disabled.
			for (int i = hpfLpfIndex; i < 4; i++)
			{
				_onNameChange(i);
				_onFreqChange(i);
				_onLinkGroupChange(i);
				_onTypeChange(i);
			}
			// The graph receives the same arrays, so its slot order matches the column order of
			// the controls.
			hpflpfWindow1.setFunctions(_hpFuncs, _lpFuncs);
		}


		private void blockChange()
		{
			// Once the form is closed or its handle is gone, block changes are ignored.
			if (IsDisposed==false && Disposing==false && IsHandleCreated==true)
			{
				if (InvokeRequired == true)
				{
					BeginInvoke(new delegateUIEvent(_blockChange));
					return;
				}
				_blockChange();
			}
		}

		private void _blockChange()
		{
			// A block change can add or remove HPF/LPF functions, so the whole list and all
			// columns are rebuilt.
			showChannelUpdate();
		}


		private void frmHPFLPF_linkGroupChange()
		{
			// Link group changes made from this form set _localLinkGroupUpdate first, so their own
			// notification is dropped here and not posted back to the UI.
			if (IsHandleCreated == true && IsDisposed == false && _localLinkGroupUpdate == false)
			{
				// The refresh is always posted, even on the UI thread, so it runs after the
				// handler that changed the group has returned.
				BeginInvoke(new EventHandler(_linkGroupChange));
			}
		}

		private void _linkGroupChange(object sender, EventArgs e)
		{
			// The combo box index is offset by one because item 0 is "None". A selected index of 0
			// maps to link group -1, and index 3 maps to group 2.
			if (_hpFuncs[0] != null && _hpFuncs[0].linkGroup != cmbHpfLinkGroup1.SelectedIndex-1)
				_onLinkGroupChange(0);

			// Each row is compared separately, and only a column whose shown group differs is
			// refreshed. A column can be refreshed twice when both of its filters differ.
			if (_hpFuncs[1] != null && _hpFuncs[1].linkGroup != cmbHpfLinkGroup2.SelectedIndex-1)
				_onLinkGroupChange(1);
			if (_hpFuncs[2] != null && _hpFuncs[2].linkGroup != cmbHpfLinkGroup3.SelectedIndex-1)
				_onLinkGroupChange(2);
			if (_hpFuncs[3] != null && _hpFuncs[3].linkGroup != cmbHpfLinkGroup4.SelectedIndex-1)
				_onLinkGroupChange(3);
			if (_lpFuncs[0] != null && _lpFuncs[0].linkGroup != cmbLpfLinkGroup1.SelectedIndex-1)
				_onLinkGroupChange(0);
			if (_lpFuncs[1] != null && _lpFuncs[1].linkGroup != cmbLpfLinkGroup2.SelectedIndex-1)
				_onLinkGroupChange(1);
			if (_lpFuncs[2] != null && _lpFuncs[2].linkGroup != cmbLpfLinkGroup3.SelectedIndex-1)
				_onLinkGroupChange(2);
			if (_lpFuncs[3] != null && _lpFuncs[3].linkGroup != cmbLpfLinkGroup4.SelectedIndex-1)
				_onLinkGroupChange(3);
		}

		private void _onLinkGroupChange(int displayIndex)
		{

			// cmb and gc belong to the HPF row, and cmb2 and gc2 to the LPF row of the chosen
			// column.
			ComboBox cmb = null;
			ComboBox cmb2 = null;
			PrineLix.DisplayControls.linkGroupIcon gc = null;
			PrineLix.DisplayControls.linkGroupIcon gc2 = null;
			bool hpfEnable = true;
			bool lpfEnable = true;
			// Indices of 4 or more leave every control untouched.
			if (displayIndex < 4)
			{
				switch (displayIndex)
				{
					case 0:
						cmb = (this.cmbHpfLinkGroup1 as ComboBox);
						cmb2 = (this.cmbLpfLinkGroup1 as ComboBox);
						gc = linkGroupIconh1;
						gc2 = linkGroupIconl1;
						break;
					case 1:
						cmb = (this.cmbHpfLinkGroup2 as ComboBox);
						cmb2 = (this.cmbLpfLinkGroup2 as ComboBox);
						gc = linkGroupIconh2;
						gc2 = linkGroupIconl2;
						break;
					case 2:
						cmb = (this.cmbHpfLinkGroup3 as ComboBox);
						cmb2 = (this.cmbLpfLinkGroup3 as ComboBox);
						gc = linkGroupIconh3;
						gc2 = linkGroupIconl3;
						break;
					case 3:
						cmb = (this.cmbHpfLinkGroup4 as ComboBox);
						cmb2 = (this.cmbLpfLinkGroup4 as ComboBox);
						gc = linkGroupIconh4;
						gc2 = linkGroupIconl4;
						break;
				}
				// An empty combo box means the link group names were never loaded. It is filled
				// first so the SelectedIndex assignment below has items to point at.
				if (cmb.Items.Count == 0)
				{
					_onLinkNameChange();
				}
				// For a filled HPF slot, the box is shown only if the function supports link
				// groups, and the icon only if a group is set.
				if (_hpFuncs[displayIndex] != null)
				{
					if (_access != null)
					{
						// The result becomes the combo box's Enabled state at the end of the
						// method.
						hpfEnable = _access.Chan_Control(_hpFuncs[displayIndex].ChannelType);
					}
					if (_hpFuncs[displayIndex].SupportsLinkGroups == true)
					{
						cmb.Visible = true;
						// When no items exist, -1 clears the selection rather than pointing past
						// the end of an empty list.
						cmb.SelectedIndex = cmb.Items.Count > 0 ? _hpFuncs[displayIndex].linkGroup+1 : -1;
						// A link group of -1 is "None", so the icon is hidden. Otherwise the icon
						// shows the group with that number from the link manager.
						if (_hpFuncs[displayIndex].linkGroup != -1)
						{
							gc.showLinkGroup(_linkManager.getLinkGroup(_hpFuncs[displayIndex].linkGroup));
							gc.Visible = true;
						}
						else
							gc.Visible = false;
					}
					else
					{
						cmb.Visible = false;
						gc.Visible = false;
					}
				}
				else
				{
					if (cmb.Items.Count > 0)
						cmb.SelectedIndex = 0;  //assign a legit value to the control so that it does not crash
					hpfEnable = false;
					gc.Visible = false;
					// Empty display slots copy the visibility of slot 1, so unused columns show or
					// hide together with the first column.
					cmb.Visible = cmbHpfLinkGroup1.Visible;
					gc.Visible = linkGroupIconh1.Visible;
				}
				// The LPF row follows the same rules as the HPF row above.
				if (_lpFuncs[displayIndex] != null)
				{
					if (_access != null)
					{
						lpfEnable = _access.Chan_Control(_lpFuncs[displayIndex].ChannelType);
					}
					if (_lpFuncs[displayIndex].SupportsLinkGroups == true)
					{
						cmb2.Visible = true;
						// As with the HPF box, this assignment raises SelectedIndexChanged, whose
						// handler writes the same link group back to the function.
						cmb2.SelectedIndex = cmb2.Items.Count > 0 ? _lpFuncs[displayIndex].linkGroup+1 : -1;
						if (_lpFuncs[displayIndex].linkGroup != -1)
						{
							gc2.showLinkGroup(_linkManager.getLinkGroup(_lpFuncs[displayIndex].linkGroup));
							gc2.Visible = true;
						}
						else
							gc2.Visible = false;
					}
					else
					{
						cmb2.Visible = false;
						gc2.Visible = false;
					}
				}
				else
				{
					if (cmb2.Items.Count > 0)
						cmb2.SelectedIndex = 0;  //assign a legit value to the control so that it does not crash
					lpfEnable = false;
					gc2.Visible = false;
					cmb2.Visible = cmbLpfLinkGroup1.Visible;
					gc2.Visible = linkGroupIconl1.Visible;
				}
				// Enabled is set last, after visibility and selection, so an empty or read-only
				// column ends up disabled.
				cmb.Enabled = hpfEnable;
				cmb2.Enabled = lpfEnable;
			}

		}

		private void frmHPFLPF_onLinkNameChange()
		{
			// Name changes after close are dropped. On the UI thread the lists are refilled at
			// once, and otherwise the refill is posted.
			if (IsHandleCreated == true && IsDisposed == false)
			{
				if (InvokeRequired == false)
				{
					_onLinkNameChange();
				}
				else
				{
					BeginInvoke(new delegateUIEvent(_onLinkNameChange));
				}
			}
		}

		private void _onLinkNameChange()
		{
			// Without a link manager, the combo boxes keep whatever items they already have.
			if (_linkManager != null)
			{
				// The list gets one extra slot for the "None" entry at index 0. This keeps every
				// combo box index equal to the link group number plus one.
				string[] strs = new string[_linkManager.NumberLinkGroups + 1];
				strs[0] = "None";
				for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
				{
					strs[i + 1] = _linkManager.getLinkGroup(i).Name;
				}
				// Clearing a box's items also clears its selection. The next _onLinkGroupChange
				// for that column sets the selection again from the function.
				cmbHpfLinkGroup1.Items.Clear();
				cmbHpfLinkGroup1.Items.AddRange(strs);
				cmbHpfLinkGroup2.Items.Clear();
				cmbHpfLinkGroup2.Items.AddRange(strs);
				cmbHpfLinkGroup3.Items.Clear();
				cmbHpfLinkGroup3.Items.AddRange(strs);
				cmbHpfLinkGroup4.Items.Clear();
				cmbHpfLinkGroup4.Items.AddRange(strs);
				cmbLpfLinkGroup1.Items.Clear();
				cmbLpfLinkGroup1.Items.AddRange(strs);
				cmbLpfLinkGroup2.Items.Clear();
				cmbLpfLinkGroup2.Items.AddRange(strs);
				cmbLpfLinkGroup3.Items.Clear();
				cmbLpfLinkGroup3.Items.AddRange(strs);
				cmbLpfLinkGroup4.Items.Clear();
				cmbLpfLinkGroup4.Items.AddRange(strs);
			}
		}

		private void frmHPFLPF_hpfFreqChange()
		{
			// Frequency callbacks after close are ignored, because the controls they would update
			// are gone.
			if (IsHandleCreated == true && IsDisposed == false)
			{
				// While a local edit is in progress, the callback arrives on the UI thread inside
				// the handler that set the flag. Running it synchronously keeps it inside that
				// edit. Posting it with BeginInvoke would run it after the flag is cleared.
				if (_localUpdate1 == true || _localUpdate2 == true || _localUpdate3 == true || _localUpdate4 == true)
					_hpfFreqChange(null, null);
				else
					BeginInvoke (new EventHandler (_hpfFreqChange));
			}
		}

		private void _hpfFreqChange(object sender, EventArgs e)
		{
			// A remote change is applied only where the shown bar position differs from the device
			// index. This avoids rewriting controls that already match, which would raise
			// ValueChanged and echo the value back.
			if (_hpFuncs[0] != null && _hpFuncs[0].hpfFreqIndex != -vsbHpfFreq1.Value)
				_onFreqChange(0);
			// A column is refreshed only when its bar no longer shows the device's index. For
			// example, a bar at -1000 matches index 1000.
			if (_hpFuncs[1] != null && _hpFuncs[1].hpfFreqIndex != -vsbHpfFreq2.Value)
				_onFreqChange(1);
			if (_hpFuncs[2] != null && _hpFuncs[2].hpfFreqIndex != -vsbHpfFreq3.Value)
				_onFreqChange(2);
			if (_hpFuncs[3] != null && _hpFuncs[3].hpfFreqIndex != -vsbHpfFreq4.Value)
				_onFreqChange(3);
		}

		private void frmHPFLPF_lpfFreqChange()
		{
			if (IsHandleCreated == true && IsDisposed == false)
			{
				// This follows the same synchronous or posted rule as the HPF frequency callback.
				if (_localUpdate1 == true || _localUpdate2 == true || _localUpdate3 == true || _localUpdate4 == true)
					_lpfFreqChange(null, null);
				else
					BeginInvoke (new EventHandler (_lpfFreqChange));
			}
		}

		private void _lpfFreqChange(object sender, EventArgs e)
		{
			// LPF bars are compared the same way, through the negated bar value.
			if (_lpFuncs[0] != null && _lpFuncs[0].lpfFreqIndex != -vsbLpfFreq1.Value)
				_onFreqChange(0);
			if (_lpFuncs[1] != null && _lpFuncs[1].lpfFreqIndex != -vsbLpfFreq2.Value)
				_onFreqChange(1);
			if (_lpFuncs[2] != null && _lpFuncs[2].lpfFreqIndex != -vsbLpfFreq3.Value)
				_onFreqChange(2);
			if (_lpFuncs[3] != null && _lpFuncs[3].lpfFreqIndex != -vsbLpfFreq4.Value)
				_onFreqChange(3);
		}

		private void _onFreqChange(int displayIndex)
		{
			// These fields refer to the chosen column's HPF and LPF frequency controls.
			VScrollBar vsbhpf = null;
			VScrollBar vsblpf = null;
			TextBox txthpf = null;
			TextBox txtlpf = null;
			bool hpfEnable = true;
			bool lpfEnable = true;
			// Indices of 4 or more leave every control untouched.
			if (displayIndex < 4)
			{
				switch (displayIndex)
				{
					case 0:
						vsbhpf=vsbHpfFreq1;
						vsblpf = vsbLpfFreq1;
						txthpf = txtHpfFreq1;
						txtlpf = txtLpfFreq1;
						break;
					case 1:
						vsbhpf=vsbHpfFreq2;
						vsblpf = vsbLpfFreq2;
						txthpf = txtHpfFreq2;
						txtlpf = txtLpfFreq2;
						break;
					case 2:
						vsbhpf=vsbHpfFreq3;
						vsblpf = vsbLpfFreq3;
						txthpf = txtHpfFreq3;
						txtlpf = txtLpfFreq3;
						break;
					case 3:
						vsbhpf=vsbHpfFreq4;
						vsblpf = vsbLpfFreq4;
						txthpf = txtHpfFreq4;
						txtlpf = txtLpfFreq4;
						break;
				}
				if (_hpFuncs[displayIndex] != null)
				{
					if (_access != null)
					{
						hpfEnable = _access.Chan_Control(_hpFuncs[displayIndex].ChannelType);
					}
					// Scroll bars are driven with negated frequency indices so that pushing the
					// bar up raises the frequency. Maximum takes the negated minimum index and
					// Minimum the negated maximum index. For example, an index range of 20..20000
					// becomes a bar range of -20000..-20.
					vsbhpf.Maximum = -_hpFuncs[displayIndex].hpfFreqIndexMin;
					vsbhpf.Minimum = -_hpFuncs[displayIndex].hpfFreqIndexMax;
					// The range is set before Value, because ScrollBar.Value throws
					// ArgumentOutOfRangeException outside Minimum..Maximum. Assigning Value raises
					// ValueChanged, whose handler writes the same index back to the function.
					int x = _hpFuncs[displayIndex].hpfFreqIndex;
					vsbhpf.Value = -x;
					// When the filter is off, the text shows "Off" instead of a frequency, while
					// the bar still shows the stored index.
					if (_hpFuncs[displayIndex].HpfOff == false)
						txthpf.Text = _hpFuncs[displayIndex].hpfFreq.ToString()+" Hz";
					else
						txthpf.Text = "Off";
				}
				else
				{
					// An empty slot blanks the text and disables both controls. The bar keeps its
					// last range and value.
					txthpf.Text = "";
					hpfEnable = false;
				}
				if (_lpFuncs[displayIndex] != null)
				{
					if (_access != null)
					{
						lpfEnable = _access.Chan_Control(_lpFuncs[displayIndex].ChannelType);
					}
					vsblpf.Maximum = -_lpFuncs[displayIndex].lpfFreqIndexMin;
					vsblpf.Minimum = -_lpFuncs[displayIndex].lpfFreqIndexMax;
					int x = _lpFuncs[displayIndex].lpfFreqIndex;
					vsblpf.Value = -x;
					if (_lpFuncs[displayIndex].LpfOff == false)
						txtlpf.Text = _lpFuncs[displayIndex].lpfFreq.ToString()+" Hz";
					else
						txtlpf.Text = "Off";
				}
				else
				{
					txtlpf.Text = "";
					lpfEnable = false;
				}
				// The enable states are applied after both rows are set, so a column with no
				// function ends up disabled.
				vsblpf.Enabled = lpfEnable;
				txtlpf.Enabled = lpfEnable;
				vsbhpf.Enabled = hpfEnable;
				txthpf.Enabled = hpfEnable;
			}
		}

		private void frmHPFLPF_lpfTypeChange()
		{
			if (IsHandleCreated == true && IsDisposed == false)
			{
				// This follows the same synchronous or posted rule as the frequency callbacks.
				if (_localUpdate1 == true || _localUpdate2 == true || _localUpdate3 == true || _localUpdate4 == true)
					_lpfTypeChange(null, null);
				else
					BeginInvoke (new EventHandler(_lpfTypeChange));
			}
		}

		private void _lpfTypeChange(object sender, EventArgs e)
		{
			// A row whose local-update flag is set is skipped. The combo box is what caused the
			// change, so rebuilding its items now would reset the selection mid-edit.
			if (_lpFuncs[0] != null && _localUpdate1 == false && _lpFuncs[0].lpfType != hpflpfFunc.getType((string)cmbLpfType1.SelectedItem))
				_onTypeChange(0);
			// The function's type is compared with the type parsed from the combo box's selected
			// text. A column is rebuilt only when they differ.
			if (_lpFuncs[1] != null && _localUpdate2 == false && _lpFuncs[1].lpfType != hpflpfFunc.getType((string)cmbLpfType2.SelectedItem))
				_onTypeChange(1);
			if (_lpFuncs[2] != null && _localUpdate3 == false && _lpFuncs[2].lpfType != hpflpfFunc.getType((string)cmbLpfType3.SelectedItem))
				_onTypeChange(2);
			if (_lpFuncs[3] != null && _localUpdate4 == false && _lpFuncs[3].lpfType != hpflpfFunc.getType((string)cmbLpfType4.SelectedItem))
				_onTypeChange(3);
		}

		private void frmHPFLPF_hpfTypeChange()
		{
			if (IsHandleCreated == true && IsDisposed == false)
			{
				if (_localUpdate1 == true || _localUpdate2 == true || _localUpdate3 == true || _localUpdate4 == true)
					_hpfTypeChange(null, null);
				else
					BeginInvoke (new EventHandler(_hpfTypeChange));
			}
		}

		private void _hpfTypeChange(object sender, EventArgs e)
		{
			// These HPF rows follow the same skip and compare rules as the LPF rows above.
			if (_hpFuncs[0] != null && _localUpdate1 == false && _hpFuncs[0].hpfType != hpflpfFunc.getType((string)cmbHpfType1.SelectedItem))
				_onTypeChange(0);
			if (_hpFuncs[1] != null && _localUpdate2 == false && _hpFuncs[1].hpfType != hpflpfFunc.getType((string)cmbHpfType2.SelectedItem))
				_onTypeChange(1);
			if (_hpFuncs[2] != null && _localUpdate3 == false && _hpFuncs[2].hpfType != hpflpfFunc.getType((string)cmbHpfType3.SelectedItem))
				_onTypeChange(2);
			if (_hpFuncs[3] != null && _localUpdate4 == false && _hpFuncs[3].hpfType != hpflpfFunc.getType((string)cmbHpfType4.SelectedItem))
				_onTypeChange(3);
		}
		private void _onTypeChange(int displayIndex)
		{
			// cmbHpf and cmbLpf are the type combo boxes of the chosen column.
			ComboBox cmbHpf = null;
			ComboBox cmbLpf = null;
			bool hpfEnable = true;
			bool lpfEnable = true;
			if (displayIndex < 4)
			{
				switch (displayIndex)
				{
					case 0:
						cmbHpf=cmbHpfType1;
						cmbLpf=cmbLpfType1;
						break;
					case 1:
						cmbHpf=cmbHpfType2;
						cmbLpf=cmbLpfType2;
						break;
					case 2:
						cmbHpf=cmbHpfType3;
						cmbLpf=cmbLpfType3;
						break;
					case 3:
						cmbHpf=cmbHpfType4;
						cmbLpf=cmbLpfType4;
						break;
				}
				if (_hpFuncs[displayIndex] != null)
				{
					if (_access != null)
					{
						hpfEnable = _access.Chan_Control(_hpFuncs[displayIndex].ChannelType);
					}
					// If the text matches an item, the combo box selects it. The
					// SelectedIndexChanged handler then writes that type back to the function
					// under the column's local-update flag.
					cmbHpf.Items.Clear();
					cmbHpf.Items.AddRange(_hpFuncs[displayIndex].validTypes());
					// Items are rebuilt from the function's valid types before the current type is
					// shown. Different slots may support different type sets.
					cmbHpf.Text = hpflpfFunc.hpfLpfToString(_hpFuncs[displayIndex].hpfType);
				}
				else
				{
					// An empty HPF slot blanks the box and disables it, but the old items stay in
					// its list.
					cmbHpf.Text = "";
					hpfEnable = false;
				}
				// The LPF row is filled the same way, from its own set of valid types.
				if (_lpFuncs[displayIndex] != null)
				{
					if (_access != null)
					{
						lpfEnable = _access.Chan_Control(_lpFuncs[displayIndex].ChannelType);
					}
					cmbLpf.Items.Clear();
					cmbLpf.Items.AddRange(_lpFuncs[displayIndex].validTypes());
					cmbLpf.Text = hpflpfFunc.hpfLpfToString(_lpFuncs[displayIndex].lpfType);
				}
				else
				{
					cmbLpf.Text = "";
					lpfEnable = false;
				}
				// Enabled is set after the text, and access rights can make a filled column
				// read-only.
				cmbHpf.Enabled = hpfEnable;
				cmbLpf.Enabled = lpfEnable;
			}
		}


		private void nameChange()
		{
			// This repeats the liveness and thread checks, because nameChange is also reached
			// through BeginInvoke from dsp_onNameChange.
			if (IsDisposed==false && Disposing==false && IsHandleCreated==true)
			{
				if (InvokeRequired == true)
				{
					BeginInvoke(new delegateUIEvent(_nameChange));
					return;
				}
				_nameChange();
			}
		}

		private void _nameChange()
		{
			// Channel names appear in both the checklist and the column labels, so the full
			// rebuild refreshes both.
			showChannelUpdate();
		}

		private void _onNameChange(int displayIndex)
		{
			// Only the column label is updated here. The checklist text is refreshed by
			// showChannelUpdate.
			Label lbl = null;
			if (displayIndex < 4)
			{
				switch (displayIndex)
				{
					case 0:
						lbl=lblName1;
						break;
					case 1:
						lbl=lblName2;
						break;
					case 2:
						lbl=lblName3;
						break;
					case 3:
						lbl=lblName4;
						break;
				}
				// HPF's name source wins over LPF's. With only an LPF in the slot, the name comes
				// from the LPF.
				if (_hpFuncs[displayIndex] != null)
				{
					// The name comes from the function's own callback when one exists. Otherwise
					// the label keeps its previous text.
					if (_hpFuncs[displayIndex].getChanNameFunc != null)
						lbl.Text = (this._hpFuncs[displayIndex].getChanNameFunc(this._hpFuncs[displayIndex].channel));
				}
				else if (_lpFuncs[displayIndex] != null)
				{
					if (_lpFuncs[displayIndex].getChanNameFunc != null)
						lbl.Text = (this._lpFuncs[displayIndex].getChanNameFunc(this._lpFuncs[displayIndex].channel));
				}
				else
				{
					// A label with no function in its slot shows "None".
					lbl.Text = "None";
				}
			
			}
		}
		private void _access_AccessChange()
		{
			// Access changes after close are dropped. On the UI thread they apply at once, and
			// otherwise they are posted.
			if (IsHandleCreated == true && IsDisposed == false)
			{
				if (InvokeRequired == false)
				{
					onAccessChange();
				}
				else
				{
					BeginInvoke(new delegateUIEvent(onAccessChange));
				}
			}
		}
		/// <summary>
		/// A change in access rights re-evaluates the Enabled state of every row through the three
		/// refresh routines.
		/// </summary>
		private void onAccessChange()
		{
			if (_access != null)
			{
				// All four columns are refreshed, including empty ones, which are then disabled.
				// Name labels do not depend on access and are not refreshed here.
				for (int i = 0; i < 4; i++)
				{
					_onTypeChange(i);
					_onFreqChange(i);
					_onLinkGroupChange(i);
				}
			}
		}

		private void vsbQ_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkHPF1SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkLPF1SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkHPF2SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkLPF2SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkHPF3SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkLPF3SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkHPF4SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void chkLPF4SubPreset_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void checkedListBox1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// This is ignored during a list rebuild. Rows added with a check state would otherwise
			// write show flags back to the filter.
			if (e.Index < _rowChannelIndexs.Count 
				&& updateingShowChannels==false)
			{
				// The limit is four visible channels to match the four display columns. A fifth
				// check is turned back to Unchecked. Unchecking is always allowed.
				if (checkedListBox1.CheckedItems.Count < 4 || e.NewValue != CheckState.Checked)
				{
					// ItemCheck fires before the state changes, so CurrentValue == Unchecked means
					// the row is being checked and the show flag is set to true. CheckedItems also
					// counts the Indeterminate own-channel row toward the limit of four.
					if (_hpf != null)
					{
						// The channel the filter belongs to cannot be hidden. Its row is forced
						// back to Indeterminate.
						if (_rowChannelIndexs[e.Index] != _hpf.IO_channel)
							_hpf.setShowChannel(_rowChannelIndexs[e.Index],e.CurrentValue == CheckState.Unchecked, false);
						else
							e.NewValue = CheckState.Indeterminate;
					}
					// When both filters are set, both get the same show flag change, so the two
					// filters list the same channels.
					if (_lpf != null)
					{
						if (_rowChannelIndexs[e.Index] != _lpf.IO_channel)
							_lpf.setShowChannel(_rowChannelIndexs[e.Index],e.CurrentValue == CheckState.Unchecked, false);
						else
							e.NewValue = CheckState.Indeterminate;
					}
				}
				else
					e.NewValue = CheckState.Unchecked;
			}
		}

		private void checkedListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void cmbHpfType1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The null-conditional access also covers the arrays being nulled in Dispose.
			if (_hpFuncs?[0] != null)
			{
				// Touching a column's control highlights that column's curve in the graph.
				hpflpfWindow1.selectedFilter = 0;
				// The local-update flag marks this write as coming from this form. The change
				// notification it causes then runs synchronously and skips rebuilding this row's
				// combo box.
				_localUpdate1 = true;
				// A null SelectedItem casts to a null string, which is passed as is to getType.
				_hpFuncs[0].hpfType=hpflpfFunc.getType((string)cmbHpfType1.SelectedItem);
				_localUpdate1 = false;
			}

		}

		private void cmbHpfType2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This is the column 2 HPF type handler. It uses the same flag pattern with
			// _localUpdate2.
			if (_hpFuncs?[1] != null)
			{
				hpflpfWindow1.selectedFilter = 1;
				_localUpdate2 = true;
				_hpFuncs[1].hpfType=hpflpfFunc.getType((string)cmbHpfType2.SelectedItem);
				_localUpdate2 = false;
			}
		}

		private void cmbHpfType3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_hpFuncs?[2] != null)
			{
				// This is the column 3 HPF type handler. It uses the same flag pattern with
				// _localUpdate3.
				hpflpfWindow1.selectedFilter = 2;
				_localUpdate3 = true;
				_hpFuncs[2].hpfType=hpflpfFunc.getType((string)cmbHpfType3.SelectedItem);
				_localUpdate3 = false;
			}
		}

		private void cmbHpfType4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_hpFuncs?[3] != null)
			{
				// This is the column 4 HPF type handler. It uses the same flag pattern with
				// _localUpdate4.
				hpflpfWindow1.selectedFilter = 3;
				_localUpdate4 = true;
				_hpFuncs[3].hpfType=hpflpfFunc.getType((string)cmbHpfType4.SelectedItem);
				_localUpdate4 = false;
			}
		}

		private void cmbLpfType1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_lpFuncs?[0] != null)
			{
				hpflpfWindow1.selectedFilter = 0;
				// This is the column 1 LPF type handler. It shares _localUpdate1 with the HPF
				// controls of the same column.
				_localUpdate1 = true;
				_lpFuncs[0].lpfType=hpflpfFunc.getType((string)cmbLpfType1.SelectedItem);
				_localUpdate1 = false;
			}
		}

		private void cmbLpfType2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_lpFuncs?[1] != null)
			{
				hpflpfWindow1.selectedFilter = 1;
				_localUpdate2 = true;
				_lpFuncs[1].lpfType=hpflpfFunc.getType((string)cmbLpfType2.SelectedItem);
				_localUpdate2 = false;
			}
		}

		private void cmbLpfType3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_lpFuncs?[2] != null)
			{
				hpflpfWindow1.selectedFilter = 2;
				_localUpdate3 = true;
				_lpFuncs[2].lpfType=hpflpfFunc.getType((string)cmbLpfType3.SelectedItem);
				_localUpdate3 = false;
			}
		}

		private void cmbLpfType4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_lpFuncs?[3] != null)
			{
				hpflpfWindow1.selectedFilter = 3;
				_localUpdate4 = true;
				_lpFuncs[3].lpfType=hpflpfFunc.getType((string)cmbLpfType4.SelectedItem);
				_localUpdate4 = false;
			}

		}

		private void vsbHpfFreq1_ValueChanged(object sender, EventArgs e)
		{
			if (_hpFuncs?[0] != null)
			{
				hpflpfWindow1.selectedFilter = 0;
				_localUpdate1 = true;
				// The scroll value is negated back to a positive frequency index. A bar value of
				// -1000 writes index 1000.
				_hpFuncs[0].hpfFreqIndex = -vsbHpfFreq1.Value;
				// The text is set here because the synchronous frequency callback finds the bar
				// already matching and does not refresh this column.
				if (_hpFuncs[0].HpfOff==false)
					txtHpfFreq1.Text = _hpFuncs[0].hpfFreq.ToString()+" Hz";
				else
					txtHpfFreq1.Text = "Off";
				// The flag is cleared only after the text update, so callbacks raised by the write
				// still see it set.
				_localUpdate1 = false;
			}
		}

		private void vsbHpfFreq2_ValueChanged(object sender, EventArgs e)
		{
			// This is the column 2 HPF bar handler, which writes the negated bar value under
			// _localUpdate2.
			if (_hpFuncs?[1] != null)
			{
				hpflpfWindow1.selectedFilter = 1;
				_localUpdate2 = true;
				_hpFuncs[1].hpfFreqIndex = -vsbHpfFreq2.Value;
				if (_hpFuncs[1].HpfOff==false)
					txtHpfFreq2.Text = _hpFuncs[1].hpfFreq.ToString()+" Hz";
				else
					txtHpfFreq2.Text = "Off";
				_localUpdate2 = false;
			}
		}

		private void vsbHpfFreq3_ValueChanged(object sender, EventArgs e)
		{
			if (_hpFuncs?[2] != null)
			{
				hpflpfWindow1.selectedFilter = 2;
				_localUpdate3 = true;
				_hpFuncs[2].hpfFreqIndex = -vsbHpfFreq3.Value;
				if (_hpFuncs[2].HpfOff==false)
					txtHpfFreq3.Text = _hpFuncs[2].hpfFreq.ToString()+" Hz";
				else
					txtHpfFreq3.Text = "Off";
				_localUpdate3 = false;
			}
		}

		private void vsbHpfFreq4_ValueChanged(object sender, EventArgs e)
		{
			if (_hpFuncs?[3] != null)
			{
				hpflpfWindow1.selectedFilter = 3;
				_localUpdate4 = true;
				_hpFuncs[3].hpfFreqIndex = -vsbHpfFreq4.Value;
				if (_hpFuncs[3].HpfOff==false)
					txtHpfFreq4.Text = _hpFuncs[3].hpfFreq.ToString()+" Hz";
				else
					txtHpfFreq4.Text = "Off";
				_localUpdate4 = false;
			}
		}

		/// <summary>
		/// This is the column 1 LPF bar handler. It negates the bar value the same way for the LPF
		/// index.
		/// </summary>
		private void vsbLpfFreq1_ValueChanged(object sender, EventArgs e)
		{
			if (_lpFuncs?[0] != null)
			{
				hpflpfWindow1.selectedFilter = 0;
				_localUpdate1 = true;
				_lpFuncs[0].lpfFreqIndex = -vsbLpfFreq1.Value;
				if (_lpFuncs[0].LpfOff==false)
					txtLpfFreq1.Text = _lpFuncs[0].lpfFreq.ToString()+" Hz";
				else
					txtLpfFreq1.Text = "Off";
				_localUpdate1 = false;
			}
		}

		private void vsbLpfFreq2_ValueChanged(object sender, EventArgs e)
		{
			if (_lpFuncs?[1] != null)
			{
				hpflpfWindow1.selectedFilter = 1;
				_localUpdate2 = true;
				_lpFuncs[1].lpfFreqIndex = -vsbLpfFreq2.Value;
				if (_lpFuncs[1].LpfOff==false)
					txtLpfFreq2.Text = _lpFuncs[1].lpfFreq.ToString()+" Hz";
				else
					txtLpfFreq2.Text = "Off";
				_localUpdate2 = false;
			}
		}

		/// <summary>
		/// This is the column 4 LPF handler. It writes the negated value of vsbLpfFreq4 to the slot
		/// 3 LPF.
		/// </summary>
		private void vsbLpfFreq4_ValueChanged(object sender, EventArgs e)
		{
			if (_lpFuncs?[3] != null)
			{
				hpflpfWindow1.selectedFilter = 3;
				_localUpdate4 = true;
				_lpFuncs[3].lpfFreqIndex = -vsbLpfFreq4.Value;
				if (_lpFuncs[3].LpfOff==false)
					txtLpfFreq4.Text = _lpFuncs[3].lpfFreq.ToString()+" Hz";
				else
					txtLpfFreq4.Text = "Off";
				_localUpdate4 = false;
			}
		}

		private void vsbLpfFreq3_ValueChanged(object sender, EventArgs e)
		{
			if (_lpFuncs?[2] != null)
			{
				hpflpfWindow1.selectedFilter = 2;
				_localUpdate3 = true;
				_lpFuncs[2].lpfFreqIndex = -vsbLpfFreq3.Value;
				if (_lpFuncs[2].LpfOff==false)
					txtLpfFreq3.Text = _lpFuncs[2].lpfFreq.ToString()+" Hz";
				else
					txtLpfFreq3.Text = "Off";
				_localUpdate3 = false;
			}
		}

		private void cmbHpfLinkGroup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only this handler checks _linkManager. The other link group handlers read it only
			// when a group other than "None" is chosen.
			if ((_hpFuncs?[0] != null && _linkManager!= null))
			{
				hpflpfWindow1.selectedFilter = 0;
				// This flag suppresses the linkGroupChange notification caused by the form's own
				// write.
				_localLinkGroupUpdate = true;
				// The combo box index minus one is the group number. For example, index 2 stores
				// group 1 and index 0 ("None") stores -1.
				_hpFuncs[0].linkGroup = cmbHpfLinkGroup1.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				// The icon is updated here, because the notification for this write is suppressed
				// by _localLinkGroupUpdate.
				if (_hpFuncs[0].linkGroup != -1)
				{
					this.linkGroupIconh1.showLinkGroup(_linkManager.getLinkGroup(_hpFuncs[0].linkGroup));
					linkGroupIconh1.Visible = true;
				}
				else
					linkGroupIconh1.Visible = false;
			}
		}

		private void cmbHpfLinkGroup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			// This is the column 2 HPF link group handler, which follows the same write and icon
			// steps as column 1.
			if (_hpFuncs[1] != null)
			{
				hpflpfWindow1.selectedFilter = 1;
				_localLinkGroupUpdate = true;
				_hpFuncs[1].linkGroup = cmbHpfLinkGroup2.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_hpFuncs[1].linkGroup != -1)
				{
					this.linkGroupIconh2.showLinkGroup(_linkManager.getLinkGroup(_hpFuncs[1].linkGroup));
					linkGroupIconh2.Visible = true;
				}
				else
					linkGroupIconh2.Visible = false;
			}
		}

		private void cmbHpfLinkGroup3_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			if (_hpFuncs[2] != null)
			{
				hpflpfWindow1.selectedFilter = 2;
				_localLinkGroupUpdate = true;
				_hpFuncs[2].linkGroup = cmbHpfLinkGroup3.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_hpFuncs[2].linkGroup != -1)
				{
					this.linkGroupIconh3.showLinkGroup(_linkManager.getLinkGroup(_hpFuncs[2].linkGroup));
					linkGroupIconh3.Visible = true;
				}
				else
					linkGroupIconh3.Visible = false;
			}
		}

		private void cmbHpfLinkGroup4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_hpFuncs[3] != null)
			{
				hpflpfWindow1.selectedFilter = 3;
				_localLinkGroupUpdate = true;
				_hpFuncs[3].linkGroup = cmbHpfLinkGroup4.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_hpFuncs[3].linkGroup != -1)
				{
					this.linkGroupIconh4.showLinkGroup(_linkManager.getLinkGroup(_hpFuncs[3].linkGroup));
					linkGroupIconh4.Visible = true;
				}
				else
					linkGroupIconh4.Visible = false;
			}
		}

		private void cmbLpfLinkGroup4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This is the column 4 LPF link group handler, which follows the same steps for
			// linkGroupIconl4.
			if (_lpFuncs?[3] != null)
			{
				hpflpfWindow1.selectedFilter = 3;
				_localLinkGroupUpdate = true;
				_lpFuncs[3].linkGroup = cmbLpfLinkGroup4.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_lpFuncs[3].linkGroup != -1)
				{
					this.linkGroupIconl4.showLinkGroup(_linkManager.getLinkGroup(_lpFuncs[3].linkGroup));
					linkGroupIconl4.Visible = true;
				}
				else
					linkGroupIconl4.Visible = false;
			}
		}

		private void cmbLpfLinkGroup3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This is the column 3 LPF link group handler, which follows the same steps for
			// linkGroupIconl3.
			if (_lpFuncs[2] != null)
			{
				hpflpfWindow1.selectedFilter = 2;
				_localLinkGroupUpdate = true;
				_lpFuncs[2].linkGroup = cmbLpfLinkGroup3.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_lpFuncs[2].linkGroup != -1)
				{
					this.linkGroupIconl3.showLinkGroup(_linkManager.getLinkGroup(_lpFuncs[2].linkGroup));
					linkGroupIconl3.Visible = true;
				}
				else
					linkGroupIconl3.Visible = false;
			}
		}

		private void cmbLpfLinkGroup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This is the column 2 LPF link group handler, which follows the same steps for
			// linkGroupIconl2.
			if (_lpFuncs[1] != null)
			{
				hpflpfWindow1.selectedFilter = 1;
				_localLinkGroupUpdate = true;
				_lpFuncs[1].linkGroup = cmbLpfLinkGroup2.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_lpFuncs[1].linkGroup != -1)
				{
					this.linkGroupIconl2.showLinkGroup(_linkManager.getLinkGroup(_lpFuncs[1].linkGroup));
					linkGroupIconl2.Visible = true;
				}
				else
					linkGroupIconl2.Visible = false;
			}
		}

		private void cmbLpfLinkGroup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This is the column 1 LPF link group handler, which follows the same steps for
			// linkGroupIconl1.
			if (_lpFuncs[0] != null)
			{
				hpflpfWindow1.selectedFilter = 0;
				_localLinkGroupUpdate = true;
				_lpFuncs[0].linkGroup = cmbLpfLinkGroup1.SelectedIndex-1;
				_localLinkGroupUpdate = false;
				if (_lpFuncs[0].linkGroup != -1)
				{
					this.linkGroupIconl1.showLinkGroup(_linkManager.getLinkGroup(_lpFuncs[0].linkGroup));
					linkGroupIconl1.Visible = true;
				}
				else
					linkGroupIconl1.Visible = false;
			}
		}

		/// <summary>
		/// This method keeps only digits and dots, then multiplies by 1000 once if the text holds a
		/// K anywhere. "1.5 kHz" gives 1500 and "250 Hz" gives 250. Text with no digits, or with
		/// more than one dot, fails to parse, and the method returns 0.
		/// </summary>
		private float parseFreqString (string strn)
		{
			float x = 0;
			bool scale=false;
			// ToCharArray runs before the try block, so a null string throws here instead of
			// returning 0.
			char []chars = strn.ToCharArray();
			string newStrn = "";
			for (int i = 0; i < chars.Length; i++)
			{
				// Every other character is dropped, including a minus sign. So "-50 Hz" parses as
				// 50 and "1,000" as 1000.
				if((chars[i] >= '0' && chars[i] <= '9') || chars[i]=='.')
				{
					newStrn += chars[i].ToString();
				}
			}
			try
			{
				// An empty result throws FormatException, which the empty catch turns into a
				// return value of 0.
				x = float.Parse(newStrn.Trim());
				char[]ch = strn.ToUpper().ToCharArray();
				if(ch !=null)
				{
					// The K test scans the original text, so the K may come before or after the
					// digits.
					for(int i =0; i < ch.Length && scale==false; i++)
					{
						if(ch[i] == 'K')
						{
							x*=1000;
							scale=true;
						}
					}
				}
			}
			catch
			{}
			return x;
		}

		private void txtHpfFreq1_Leave(object sender, EventArgs e)
		{
			// Leave and Enter both run this handler, so the edit is committed either way.
			if (_hpFuncs?[0] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 0;
				_localUpdate1 = true;
				// Typing "Off" in any letter case switches the filter off instead of setting a
				// frequency.
				if (txtHpfFreq1.Text.ToUpper().Trim() != "OFF")
				{
					// Text that fails to parse yields 0, which is then written if the current
					// frequency is not 0.
					float x = parseFreqString (txtHpfFreq1.Text);
					// The frequency is written only when it differs, which avoids a device write
					// on a plain focus change.
					if (x != _hpFuncs[0].hpfFreq)
					{
						// Because _localUpdate1 is set, the resulting frequency callback runs
						// synchronously and moves the bar to the new index before the flag is
						// cleared.
						_hpFuncs[0].hpfFreq=x;
					}
				}
				else
				{
					_hpFuncs[0].HpfOff=true;
				}
				// The flag is cleared only after the write and its synchronous callbacks have
				// finished.
				_localUpdate1 = false;
			}
		}

		private void txtHpfFreq1_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyDown passes its KeyEventArgs as the EventArgs that the Leave handler expects.
			if (e.KeyCode == Keys.Return)
			{
				// Pressing Enter commits the value the same way as leaving the box.
				this.txtHpfFreq1_Leave(sender, e);
			}
		}

		private void txtHpfFreq2_Leave(object sender, EventArgs e)
		{
			// This is the column 2 HPF text commit, which follows the same Off, parse and compare
			// steps under _localUpdate2.
			if (_hpFuncs?[1] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 1;
				_localUpdate2 = true;
				if (txtHpfFreq2.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtHpfFreq2.Text);
					if (x != _hpFuncs[1].hpfFreq)
					{
						_hpFuncs[1].hpfFreq=x;
					}
				}
				else
				{
					_hpFuncs[1].HpfOff=true;
				}
				_localUpdate2 = false;
			}
		}

		private void txtHpfFreq2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtHpfFreq2_Leave(sender, e);
			}
		}

		private void txtHpfFreq3_Leave(object sender, EventArgs e)
		{
			if (_hpFuncs?[2] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 2;
				_localUpdate3 = true;
				if (txtHpfFreq3.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtHpfFreq3.Text);
					if (x != _hpFuncs[2].hpfFreq)
					{
						_hpFuncs[2].hpfFreq=x;
					}
				}
				else
				{
					_hpFuncs[2].HpfOff=true;
				}
				_localUpdate3 = false;
			}
		}

		private void txtHpfFreq3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtHpfFreq3_Leave(sender, e);
			}
		}

		private void txtHpfFreq4_Leave(object sender, EventArgs e)
		{
			// This is the column 4 HPF text commit, which follows the same steps under
			// _localUpdate4.
			if (_hpFuncs?[3] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 3;
				_localUpdate4 = true;
				if (txtHpfFreq4.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtHpfFreq4.Text);
					if (x != _hpFuncs[3].hpfFreq)
					{
						_hpFuncs[3].hpfFreq=x;
					}
				}
				else
				{
					_hpFuncs[3].HpfOff=true;
				}
				_localUpdate4 = false;
			}
		}

		private void txtHpfFreq4_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtHpfFreq4_Leave(sender, e);
			}
		}

		private void txtLpfFreq1_Leave(object sender, EventArgs e)
		{
			// This is the column 1 LPF text commit. Typing Off sets LpfOff, and any other text is
			// parsed as a frequency.
			if (_lpFuncs?[0] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 0;
				_localUpdate1 = true;
				if (txtLpfFreq1.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtLpfFreq1.Text);
					if (x != _lpFuncs[0].lpfFreq)
					{
						// The write triggers the LPF frequency callback synchronously, which moves
						// vsbLpfFreq1 to the new index.
						_lpFuncs[0].lpfFreq = x;
					}
				}
				else
				{
					_lpFuncs[0].LpfOff=true;
				}
				_localUpdate1 = false;
			}
		}

		private void txtLpfFreq1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtLpfFreq1_Leave(sender, e);
			}		
		}

		private void txtLpfFreq2_Leave(object sender, EventArgs e)
		{
			// This is the column 2 LPF text commit, which follows the same steps under
			// _localUpdate2.
			if (_lpFuncs?[1] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 1;
				_localUpdate2 = true;
				if (txtLpfFreq2.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtLpfFreq2.Text);
					if (x != _lpFuncs[1].lpfFreq)
					{
						_lpFuncs[1].lpfFreq = x;
					}
				}
				else
				{
					_lpFuncs[1].LpfOff=true;
				}
				_localUpdate2 = false;
			}
		
		}

		private void txtLpfFreq2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtLpfFreq2_Leave(sender, e);
			}		
		}

		private void txtLpfFreq3_Leave(object sender, EventArgs e)
		{
			// This is the column 3 LPF text commit, which follows the same steps under
			// _localUpdate3.
			if (_lpFuncs?[2] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 2;
				_localUpdate3 = true;
				if (txtLpfFreq3.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtLpfFreq3.Text);
					if (x != _lpFuncs[2].lpfFreq)
					{
						_lpFuncs[2].lpfFreq = x;
					}
				}
				else
				{
					_lpFuncs[2].LpfOff=true;
				}
				_localUpdate3 = false;
			}

		}

		private void txtLpfFreq3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtLpfFreq3_Leave(sender, e);
			}
		}

		private void txtLpfFreq4_Leave(object sender, EventArgs e)
		{
			// This is the column 4 LPF text commit, which follows the same steps under
			// _localUpdate4.
			if (_lpFuncs?[3] != null)
			{
				//change frequency
				hpflpfWindow1.selectedFilter = 3;
				_localUpdate4 = true;
				if (txtLpfFreq4.Text.ToUpper().Trim() != "OFF")
				{
					float x = parseFreqString (txtLpfFreq4.Text);
					if (x != _lpFuncs[3].lpfFreq)
					{
						_lpFuncs[3].lpfFreq = x;
					}
				}
				else
				{
					_lpFuncs[3].LpfOff=true;
				}
				_localUpdate4 = false;
			}
		}

		/// <summary>
		/// Enter in the last LPF box commits it through the Leave handler, like every other
		/// frequency box.
		/// </summary>
		private void txtLpfFreq4_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.txtLpfFreq4_Leave(sender, e);
			}
		}


    }
}
