/*
 * Shows a device's real-time clock and its table of scheduled events, and lets the user edit both.
 * Assigning the device property subscribes to the device's access, time and event-change
 * notifications; each handler re-posts itself to the UI thread with BeginInvoke before touching
 * controls. initDisplay then sets access-dependent enabling, fills the clock pickers, rebuilds the
 * event list and moves the editor to the lowest free event number. Choosing a list row or changing
 * numEvent loads that event into the editor, while Update and Delete build an RTC_EVENT and pass
 * it to saveEvent; list rows change only in rtcEvents_onEventChange or a full refresh.
 * EnteringNewDateTime keeps clock ticks from overwriting the date and time pickers while the user
 * edits them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using PrineLix;
using static CalmeVan.Dalvitra_Devices.rtcEvents;
using CalmeVan.Delegates;

namespace PrineLix.PEMultiAmp
{
	/// <summary>
	/// Summary description for MultiAmpRTCControlSurface.
	/// </summary>
	public partial class MultiAmpRTCControlSurface : PrineLix.ThemedControl
	{
		#region Class Member Declarations
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker datePicker;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button setPCTimeButton;
		private System.Windows.Forms.ListView lvEvents;
		private System.Windows.Forms.ColumnHeader eventNameColumn;
		private System.Windows.Forms.ColumnHeader eventTimeColumn;
		private System.Windows.Forms.TextBox txtEvntName;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox GroupBox_RunOnlyOn;
		private System.Windows.Forms.CheckBox ckThu;
		private System.Windows.Forms.CheckBox ckSat;
		private System.Windows.Forms.CheckBox ckSun;
		private System.Windows.Forms.CheckBox ckMon;
		private System.Windows.Forms.CheckBox ckWed;
		private System.Windows.Forms.CheckBox ckTue;
		private System.Windows.Forms.CheckBox ckFri;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button DeleteBtn;
		private System.Windows.Forms.Button UpdateBtn;
		private System.Windows.Forms.ColumnHeader eventTypeColumn;
		private System.Windows.Forms.ColumnHeader EventParamColumn;
		private System.Windows.Forms.ComboBox cmbEvntType;
		private System.Windows.Forms.ComboBox cmbParam;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ColumnHeader eventNumberColumn;
		private System.Windows.Forms.NumericUpDown numEvent;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox adjustForDSTButton;
        private System.Windows.Forms.DateTimePicker dtEvntStartTime;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmbChannel;
		private System.Windows.Forms.TextBox txtParam2;
		private System.Windows.Forms.VScrollBar vsbParam2;
		private System.Windows.Forms.ComboBox cmbParam2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ColumnHeader eventDaysColumn;
		private System.Windows.Forms.Button setTimeButton;
		private System.Windows.Forms.Button resetTimeButton;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.RadioButton buttonAmPm;
		private System.Windows.Forms.RadioButton button24Hr;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker timePicker;

		/// <summary>
		/// Holds only an rtcEventDevice or null, because the device setter rejects anything else;
		/// the many rtcEventDevice casts below depend on that.
		/// </summary>
		private DalvitraDevice	_device = null;

		/// <summary>
		/// Shared time format for the list's Time column and the PC time shown on setPCTimeButton;
		/// it is set by setTimeFormat.
		/// </summary>
		private string eventListTimeFormat;
		
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing store for EnteringNewDateTime; while true, clock notifications leave the date,
		/// time and DST controls alone.
		/// </summary>
		private bool _blockTimeUpdate = false;

		/// <summary>
		/// Location of the last right-click, in lvEvents coordinates; the Delete menu item uses it
		/// to find the row that was clicked.
		/// </summary>
		private System.Drawing.Point pM;
		#endregion

		public MultiAmpRTCControlSurface()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Called directly so eventListTimeFormat and both time pickers have a format before
			// any event is formatted into the list.
			buttonAmPm_CheckedChanged(null, null);

			//***** Context Sensitive help code *******
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();	
			
			this.helpProvider1.HelpNamespace = "PSSNEHelp.chm";
			
			this.helpProvider1.SetHelpKeyword(this , "Real Time Events");
			this.helpProvider1.SetHelpNavigator(this , System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.helpProvider1. SetShowHelp(this , true);
			// Only direct children get the help keyword; controls nested in the two group boxes
			// (day check boxes, format radio buttons) are not in this.Controls.
			int count = this.Controls.Count;
			for (int i=0; i< count; i ++)
			{
				this.helpProvider1.SetHelpKeyword(this.Controls[i] , "Real Time Events");
				this.helpProvider1.SetHelpNavigator(this.Controls[i], System.Windows.Forms.HelpNavigator.KeywordIndex);
				this.helpProvider1.SetShowHelp(this.Controls[i], true);
			}
			//******************************************
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			// The device setter may run before a window handle exists, and every refresh step
			// returns early without a handle, so the display is filled again here.
			initDisplay();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.setPCTimeButton = new System.Windows.Forms.Button();
            this.lvEvents = new System.Windows.Forms.ListView();
            this.eventNumberColumn = new System.Windows.Forms.ColumnHeader();
            this.eventNameColumn = new System.Windows.Forms.ColumnHeader();
            this.eventTypeColumn = new System.Windows.Forms.ColumnHeader();
            this.EventParamColumn = new System.Windows.Forms.ColumnHeader();
            this.eventTimeColumn = new System.Windows.Forms.ColumnHeader();
            this.eventDaysColumn = new System.Windows.Forms.ColumnHeader();
            this.txtEvntName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.GroupBox_RunOnlyOn = new System.Windows.Forms.GroupBox();
            this.ckThu = new System.Windows.Forms.CheckBox();
            this.ckSat = new System.Windows.Forms.CheckBox();
            this.ckSun = new System.Windows.Forms.CheckBox();
            this.ckMon = new System.Windows.Forms.CheckBox();
            this.ckWed = new System.Windows.Forms.CheckBox();
            this.ckTue = new System.Windows.Forms.CheckBox();
            this.ckFri = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.DeleteBtn = new System.Windows.Forms.Button();
            this.UpdateBtn = new System.Windows.Forms.Button();
            this.cmbEvntType = new System.Windows.Forms.ComboBox();
            this.cmbParam = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numEvent = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.adjustForDSTButton = new System.Windows.Forms.CheckBox();
            this.dtEvntStartTime = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbChannel = new System.Windows.Forms.ComboBox();
            this.txtParam2 = new System.Windows.Forms.TextBox();
            this.vsbParam2 = new System.Windows.Forms.VScrollBar();
            this.cmbParam2 = new System.Windows.Forms.ComboBox();
            this.contextMenuStripEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.setTimeButton = new System.Windows.Forms.Button();
            this.resetTimeButton = new System.Windows.Forms.Button();
            this.buttonAmPm = new System.Windows.Forms.RadioButton();
            this.button24Hr = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GroupBox_RunOnlyOn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEvent)).BeginInit();
            this.contextMenuStripEdit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Events";
            // 
            // datePicker
            // 
            this.datePicker.Location = new System.Drawing.Point(6, 28);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(225, 20);
            this.datePicker.TabIndex = 509;
            this.datePicker.Enter += new System.EventHandler(this.UserSelected_Enter);
            // 
            // timePicker
            // 
            this.timePicker.CustomFormat = "hh:mm:ss tt";
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePicker.Location = new System.Drawing.Point(237, 28);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(86, 20);
            this.timePicker.TabIndex = 510;
            this.timePicker.Enter += new System.EventHandler(this.UserSelected_Enter);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 16);
            this.label2.TabIndex = 511;
            this.label2.Text = "Current Amplifier Date/Time";
            // 
            // setPCTimeButton
            // 
            this.setPCTimeButton.Location = new System.Drawing.Point(475, 25);
            this.setPCTimeButton.Name = "setPCTimeButton";
            this.setPCTimeButton.Size = new System.Drawing.Size(173, 71);
            this.setPCTimeButton.TabIndex = 512;
            this.setPCTimeButton.Text = "Set to PC Date/Time";
            this.setPCTimeButton.UseVisualStyleBackColor = true;
            this.setPCTimeButton.Click += new System.EventHandler(this.setPCTimeButton_Click);
            // 
            // lvEvents
            // 
            this.lvEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.eventNumberColumn,
            this.eventNameColumn,
            this.eventTypeColumn,
            this.EventParamColumn,
            this.eventTimeColumn,
            this.eventDaysColumn});
            this.lvEvents.FullRowSelect = true;
            this.lvEvents.GridLines = true;
            this.lvEvents.Location = new System.Drawing.Point(3, 139);
            this.lvEvents.MultiSelect = false;
            this.lvEvents.Name = "lvEvents";
            this.lvEvents.Size = new System.Drawing.Size(645, 195);
            this.lvEvents.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvEvents.TabIndex = 0;
            this.lvEvents.UseCompatibleStateImageBehavior = false;
            this.lvEvents.View = System.Windows.Forms.View.Details;
            this.lvEvents.SelectedIndexChanged += new System.EventHandler(this.lvEvents_SelectedIndexChanged);
            this.lvEvents.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvEvents_MouseUp);
            // 
            // eventNumberColumn
            // 
            this.eventNumberColumn.Text = "Event Num";
            this.eventNumberColumn.Width = 70;
            // 
            // eventNameColumn
            // 
            this.eventNameColumn.Text = "Name";
            this.eventNameColumn.Width = 99;
            // 
            // eventTypeColumn
            // 
            this.eventTypeColumn.Text = "Event Type";
            this.eventTypeColumn.Width = 91;
            // 
            // EventParamColumn
            // 
            this.EventParamColumn.Text = "Event Parameter";
            this.EventParamColumn.Width = 110;
            // 
            // eventTimeColumn
            // 
            this.eventTimeColumn.Text = "Time";
            this.eventTimeColumn.Width = 92;
            // 
            // eventDaysColumn
            // 
            this.eventDaysColumn.Text = "Days";
            this.eventDaysColumn.Width = 179;
            // 
            // txtEvntName
            // 
            this.txtEvntName.Location = new System.Drawing.Point(113, 372);
            this.txtEvntName.Name = "txtEvntName";
            this.txtEvntName.Size = new System.Drawing.Size(159, 20);
            this.txtEvntName.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(66, 374);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 16);
            this.label5.TabIndex = 524;
            this.label5.Text = "Name:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GroupBox_RunOnlyOn
            // 
            this.GroupBox_RunOnlyOn.BackColor = System.Drawing.Color.Transparent;
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckThu);
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckSat);
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckSun);
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckMon);
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckWed);
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckTue);
            this.GroupBox_RunOnlyOn.Controls.Add(this.ckFri);
            this.GroupBox_RunOnlyOn.Location = new System.Drawing.Point(291, 419);
            this.GroupBox_RunOnlyOn.Name = "GroupBox_RunOnlyOn";
            this.GroupBox_RunOnlyOn.Size = new System.Drawing.Size(357, 45);
            this.GroupBox_RunOnlyOn.TabIndex = 9;
            this.GroupBox_RunOnlyOn.TabStop = false;
            this.GroupBox_RunOnlyOn.Text = "   Run only on";
            // 
            // ckThu
            // 
            this.ckThu.Checked = true;
            this.ckThu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckThu.Location = new System.Drawing.Point(210, 19);
            this.ckThu.Name = "ckThu";
            this.ckThu.Size = new System.Drawing.Size(48, 18);
            this.ckThu.TabIndex = 4;
            this.ckThu.Text = "Thu";
            // 
            // ckSat
            // 
            this.ckSat.Location = new System.Drawing.Point(312, 19);
            this.ckSat.Name = "ckSat";
            this.ckSat.Size = new System.Drawing.Size(48, 18);
            this.ckSat.TabIndex = 6;
            this.ckSat.Text = "Sat";
            // 
            // ckSun
            // 
            this.ckSun.Location = new System.Drawing.Point(6, 19);
            this.ckSun.Name = "ckSun";
            this.ckSun.Size = new System.Drawing.Size(48, 18);
            this.ckSun.TabIndex = 0;
            this.ckSun.Text = "Sun";
            // 
            // ckMon
            // 
            this.ckMon.Checked = true;
            this.ckMon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckMon.Location = new System.Drawing.Point(57, 19);
            this.ckMon.Name = "ckMon";
            this.ckMon.Size = new System.Drawing.Size(48, 18);
            this.ckMon.TabIndex = 1;
            this.ckMon.Text = "Mon";
            // 
            // ckWed
            // 
            this.ckWed.Checked = true;
            this.ckWed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckWed.Location = new System.Drawing.Point(159, 19);
            this.ckWed.Name = "ckWed";
            this.ckWed.Size = new System.Drawing.Size(48, 18);
            this.ckWed.TabIndex = 3;
            this.ckWed.Text = "Wed";
            // 
            // ckTue
            // 
            this.ckTue.Checked = true;
            this.ckTue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckTue.Location = new System.Drawing.Point(108, 19);
            this.ckTue.Name = "ckTue";
            this.ckTue.Size = new System.Drawing.Size(48, 18);
            this.ckTue.TabIndex = 2;
            this.ckTue.Text = "Tue";
            // 
            // ckFri
            // 
            this.ckFri.Checked = true;
            this.ckFri.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFri.Location = new System.Drawing.Point(261, 19);
            this.ckFri.Name = "ckFri";
            this.ckFri.Size = new System.Drawing.Size(48, 18);
            this.ckFri.TabIndex = 5;
            this.ckFri.Text = "Fri";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(12, 403);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 14);
            this.label4.TabIndex = 518;
            this.label4.Text = "Event Time:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(466, 337);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(182, 16);
            this.label6.TabIndex = 526;
            this.label6.Text = "Click on a scheduled event to edit.";
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Location = new System.Drawing.Point(475, 475);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(78, 52);
            this.DeleteBtn.TabIndex = 11;
            this.DeleteBtn.Text = "Delete\r\nEvent";
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.Location = new System.Drawing.Point(371, 475);
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(76, 52);
            this.UpdateBtn.TabIndex = 10;
            this.UpdateBtn.Text = "Update\r\nEvent";
            this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
            // 
            // cmbEvntType
            // 
            this.cmbEvntType.FormattingEnabled = true;
            this.cmbEvntType.Items.AddRange(new object[] {
            "None",
            "Preset Recall",
            "Power Change",
            "Channel Mute",
            "Output Source Select",
            "WR5 Level Change"});
            this.cmbEvntType.Location = new System.Drawing.Point(113, 428);
            this.cmbEvntType.Name = "cmbEvntType";
            this.cmbEvntType.Size = new System.Drawing.Size(160, 21);
            this.cmbEvntType.TabIndex = 4;
            this.cmbEvntType.SelectedIndexChanged += new System.EventHandler(this.cmbEvntType_SelectedIndexChanged);
            // 
            // cmbParam
            // 
            this.cmbParam.Enabled = false;
            this.cmbParam.FormattingEnabled = true;
            this.cmbParam.Location = new System.Drawing.Point(114, 486);
            this.cmbParam.Name = "cmbParam";
            this.cmbParam.Size = new System.Drawing.Size(159, 21);
            this.cmbParam.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(23, 431);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 14);
            this.label3.TabIndex = 532;
            this.label3.Text = "Event Type:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(6, 489);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 14);
            this.label7.TabIndex = 533;
            this.label7.Text = "Event Parameter:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numEvent
            // 
            this.numEvent.Location = new System.Drawing.Point(114, 344);
            this.numEvent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEvent.Name = "numEvent";
            this.numEvent.Size = new System.Drawing.Size(52, 20);
            this.numEvent.TabIndex = 1;
            this.numEvent.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numEvent.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEvent.ValueChanged += new System.EventHandler(this.numEvent_ValueChanged);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(26, 346);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 16);
            this.label8.TabIndex = 10;
            this.label8.Text = "Event Number:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(8, 519);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(99, 14);
            this.label9.TabIndex = 538;
            this.label9.Text = "Event Parameter:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // adjustForDSTButton
            // 
            this.adjustForDSTButton.BackColor = System.Drawing.Color.Transparent;
            this.adjustForDSTButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.adjustForDSTButton.Location = new System.Drawing.Point(39, 58);
            this.adjustForDSTButton.Name = "adjustForDSTButton";
            this.adjustForDSTButton.Size = new System.Drawing.Size(168, 53);
            this.adjustForDSTButton.TabIndex = 539;
            this.adjustForDSTButton.Text = "Automatically adjust for\r\nDaylight Savings Time\r\n(US and Canada Only)";
            this.adjustForDSTButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.adjustForDSTButton.UseVisualStyleBackColor = false;
            this.adjustForDSTButton.CheckedChanged += new System.EventHandler(this.adjustForDSTButton_CheckedChanged);
            this.adjustForDSTButton.Enter += new System.EventHandler(this.UserSelected_Enter);
            // 
            // dtEvntStartTime
            // 
            this.dtEvntStartTime.CustomFormat = "hh:mm tt";
            this.dtEvntStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEvntStartTime.Location = new System.Drawing.Point(114, 400);
            this.dtEvntStartTime.Name = "dtEvntStartTime";
            this.dtEvntStartTime.ShowUpDown = true;
            this.dtEvntStartTime.Size = new System.Drawing.Size(86, 20);
            this.dtEvntStartTime.TabIndex = 3;
            this.dtEvntStartTime.Value = new System.DateTime(2004, 9, 21, 0, 0, 0, 0);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(3, 460);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(99, 14);
            this.label10.TabIndex = 541;
            this.label10.Text = "Channel:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbChannel
            // 
            this.cmbChannel.Enabled = false;
            this.cmbChannel.FormattingEnabled = true;
            this.cmbChannel.Location = new System.Drawing.Point(114, 457);
            this.cmbChannel.Name = "cmbChannel";
            this.cmbChannel.Size = new System.Drawing.Size(159, 21);
            this.cmbChannel.TabIndex = 5;
            // 
            // txtParam2
            // 
            this.txtParam2.Location = new System.Drawing.Point(113, 516);
            this.txtParam2.Name = "txtParam2";
            this.txtParam2.Size = new System.Drawing.Size(140, 20);
            this.txtParam2.TabIndex = 7;
            this.txtParam2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtParam2_KeyDown);
            this.txtParam2.Leave += new System.EventHandler(this.txtParam2_Leave);
            // 
            // vsbParam2
            // 
            this.vsbParam2.LargeChange = 1;
            this.vsbParam2.Location = new System.Drawing.Point(255, 516);
            this.vsbParam2.Maximum = 99;
            this.vsbParam2.Name = "vsbParam2";
            this.vsbParam2.Size = new System.Drawing.Size(17, 21);
            this.vsbParam2.TabIndex = 8;
            this.vsbParam2.ValueChanged += new System.EventHandler(this.vsbParam2_ValueChanged);
            // 
            // cmbParam2
            // 
            this.cmbParam2.Enabled = false;
            this.cmbParam2.FormattingEnabled = true;
            this.cmbParam2.Location = new System.Drawing.Point(113, 515);
            this.cmbParam2.Name = "cmbParam2";
            this.cmbParam2.Size = new System.Drawing.Size(159, 21);
            this.cmbParam2.TabIndex = 544;
            // 
            // contextMenuStripEdit
            // 
            this.contextMenuStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.contextMenuStripEdit.Name = "contextMenuStripEdit";
            this.contextMenuStripEdit.ShowImageMargin = false;
            this.contextMenuStripEdit.Size = new System.Drawing.Size(83, 26);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(82, 22);
            this.toolStripMenuItem2.Text = "Delete";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // setTimeButton
            // 
            this.setTimeButton.Location = new System.Drawing.Point(235, 58);
            this.setTimeButton.Name = "setTimeButton";
            this.setTimeButton.Size = new System.Drawing.Size(88, 23);
            this.setTimeButton.TabIndex = 545;
            this.setTimeButton.Text = "Set Time";
            this.setTimeButton.UseVisualStyleBackColor = true;
            this.setTimeButton.Click += new System.EventHandler(this.setTimeButton_Click);
            // 
            // resetTimeButton
            // 
            this.resetTimeButton.Location = new System.Drawing.Point(235, 87);
            this.resetTimeButton.Name = "resetTimeButton";
            this.resetTimeButton.Size = new System.Drawing.Size(88, 23);
            this.resetTimeButton.TabIndex = 546;
            this.resetTimeButton.Text = "Reset";
            this.resetTimeButton.UseVisualStyleBackColor = true;
            this.resetTimeButton.Click += new System.EventHandler(this.resetTimeButton_Click);
            // 
            // buttonAmPm
            // 
            this.buttonAmPm.BackColor = System.Drawing.Color.Transparent;
            this.buttonAmPm.Checked = true;
            this.buttonAmPm.Location = new System.Drawing.Point(6, 19);
            this.buttonAmPm.Name = "buttonAmPm";
            this.buttonAmPm.Size = new System.Drawing.Size(62, 17);
            this.buttonAmPm.TabIndex = 547;
            this.buttonAmPm.TabStop = true;
            this.buttonAmPm.Text = "AM/PM";
            this.buttonAmPm.UseVisualStyleBackColor = false;
            this.buttonAmPm.CheckedChanged += new System.EventHandler(this.buttonAmPm_CheckedChanged);
            // 
            // button24Hr
            // 
            this.button24Hr.BackColor = System.Drawing.Color.Transparent;
            this.button24Hr.Location = new System.Drawing.Point(5, 42);
            this.button24Hr.Name = "button24Hr";
            this.button24Hr.Size = new System.Drawing.Size(63, 17);
            this.button24Hr.TabIndex = 548;
            this.button24Hr.Text = "24-Hour";
            this.button24Hr.UseVisualStyleBackColor = false;
            this.button24Hr.CheckedChanged += new System.EventHandler(this.button24Hr_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonAmPm);
            this.groupBox1.Controls.Add(this.button24Hr);
            this.groupBox1.Location = new System.Drawing.Point(342, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(80, 68);
            this.groupBox1.TabIndex = 549;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time Format";
            // 
            // MultiAmpRTCControlSurface
            // 
            this.Controls.Add(this.vsbParam2);
            this.Controls.Add(this.setTimeButton);
            this.Controls.Add(this.cmbChannel);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtParam2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.resetTimeButton);
            this.Controls.Add(this.numEvent);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.adjustForDSTButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.DeleteBtn);
            this.Controls.Add(this.cmbParam);
            this.Controls.Add(this.cmbEvntType);
            this.Controls.Add(this.txtEvntName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.UpdateBtn);
            this.Controls.Add(this.GroupBox_RunOnlyOn);
            this.Controls.Add(this.lvEvents);
            this.Controls.Add(this.dtEvntStartTime);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.setPCTimeButton);
            this.Controls.Add(this.cmbParam2);
            this.Controls.Add(this.label1);
            this.Name = "MultiAmpRTCControlSurface";
            this.Size = new System.Drawing.Size(665, 561);
            this.GroupBox_RunOnlyOn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numEvent)).EndInit();
            this.contextMenuStripEdit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region DalvitraDevice Interface Stuff

		/// <summary>
		/// Before switching devices, the setter removes its handlers from the old device so that
		/// device can no longer update this control. A value that is not an rtcEventDevice clears
		/// the device, and initDisplay runs only when a device is kept.
		/// </summary>
		public DalvitraDevice device
		{
			get { return this._device; }

			set
			{
				if( this._device != null )
				{
					// Removing a newly built delegate works because delegates compare equal when
					// their target and method are the same.
					this._device.deviceAccess.AccessChange -= new delegateUIEvent( deviceAccess_AccessChange );

					((rtcEventDevice)this._device).rtcEvents.onTimeChange -= new delegateUIEvent( rtcEvents_onTimeChange );
					((rtcEventDevice)this._device).rtcEvents.onEventChange -= new delegateChanUIEvent( rtcEvents_onEventChange );
				}

				if( value is rtcEventDevice )
				{
					this._device = value;
				}
				else this._device = null;

				if( this._device != null )
				{
					this._device.deviceAccess.AccessChange += new delegateUIEvent( deviceAccess_AccessChange );

					((rtcEventDevice)this._device).rtcEvents.onTimeChange += new delegateUIEvent( rtcEvents_onTimeChange );
					((rtcEventDevice)this._device).rtcEvents.onEventChange += new delegateChanUIEvent( rtcEvents_onEventChange );

					initDisplay();
				}
			}
		}
		
			
		
		/// <summary>
		/// Produces "Output: name" or "Input: name"; any chanType other than output counts as
		/// Input. A negative chan gives "Invalid Type: Invalid Channel", and an index past the
		/// channel count keeps "Invalid Channel", e.g. "Output: Invalid Channel".
		/// </summary>
		private string FormatEventChannelDetail( RTC_EVENT e )
		{
			string chanTypeStr = "Invalid Type";
			string chanName = "Invalid Channel";
						
			if( e.chan >= 0 )
			{
				chanTypeStr = (e.chanType == (int) RTC_EVENT.chanTypes.chanTypeOutput)?("Output"):("Input");
				if( e.chanType == (int) RTC_EVENT.chanTypes.chanTypeOutput )
				{
					if( e.chan < _device.numberOutputChannels())
					{
						chanName = device.Outputs(e.chan).Name;
					}
				}
				else
				{
					if( e.chan < _device.numberInputChannels())
					{
						chanName = device.Inputs(e.chan).Name;
					}
				}

			}
			return string.Format( "{0}: {1}", chanTypeStr, chanName );
		}
		
		/// <summary>
		/// Returns the six column strings in list-column order. The first string is the one-based,
		/// zero-padded number, e.g. eventNumber 4 gives "005"; rows are matched by that text and
		/// int.Parse reads it back.
		/// </summary>
		private string[] FormatEvent( RTC_EVENT e )
		{
			
			string eventTypeStr = "(invalid)";
			string eventParamsStr = "";
			switch( e.type )
			{
				case RTC_EVENT_TYPES.RTC_EVENT_NONE:
					eventTypeStr = "None";
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_POWER_CHANGE:
					eventTypeStr = "Power Change";
					string pwrStr;
					switch( e.param1 )
					{
						case (int) powerEvent.ponOn:
							pwrStr = "On";
							break;
						case (int) powerEvent.ponStandby:
							pwrStr = "Standby";
							break;
						default:
							pwrStr = "(unknown)";
							break;
					}
					eventParamsStr = string.Format( "Amplifier to {0}", pwrStr );
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_PRESET_RECALL:
					eventTypeStr = "Preset Recall";
					// param1 is a zero-based preset index, shown one-based: param1 2 gives "Preset
					// 3: (name)".
					eventParamsStr = string.Format( "Preset {0}: ({1})",e.param1 + 1, _device.getPresetName(e.param1) );
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_MUTE_CHANGE:
					eventTypeStr = "Mute Change";
					eventParamsStr = FormatEventChannelDetail( e );
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_SOURCE_CHANGE:
					eventTypeStr = "Source Change";
					// A source change is always described as an output channel, so chanType is set
					// to output before formatting, whatever the event held.
					e.chanType = (int)RTC_EVENT.chanTypes.chanTypeOutput;
					eventParamsStr = FormatEventChannelDetail( e );
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_LEVEL_CHANGE:
					eventTypeStr = "WR5 Level Change";
					eventParamsStr = FormatEventChannelDetail( e );
					break;
			}
			
			string runDays;
			if( e.runsEveryDay )
			{
				runDays = "all days";
			}
			else if( e.runsNoDay )
			{
				runDays = "never";
			}
			else
			{
				// Each selected day adds "Xxx, " and the trailing separator is trimmed at return,
				// so Monday and Friday give "Mon, Fri".
				runDays =
					(e.runOnSunday?"Sun, ":"")+
					(e.runOnMonday?"Mon, ":"")+
					(e.runOnTuesday?"Tue, ":"")+
					(e.runOnWednesday?"Wed, ":"")+
					(e.runOnThursday?"Thu, ":"")+
					(e.runOnFriday?"Fri, ":"")+
					(e.runOnSaturday?"Sat":"");
			}

			// Trailing spaces and NUL characters are removed from the name, and the time uses the
			// format currently chosen for the list.
			return new string[] { 
									string.Format( "{0:D3}", e.eventNumber + 1), 
									e.name.TrimEnd( new char[] { ' ', '\0' } ),
									eventTypeStr,
									eventParamsStr,
									e.time.ToString(eventListTimeFormat), 
									runDays.TrimEnd( ' ', ',' ) };

		}
		/// <summary>
		/// Applies one device event change to the list. The row whose number text matches is
		/// replaced, or removed if the event is now None, and a new non-None event is appended. The
		/// editor is then reloaded so it reflects the event numEvent currently selects.
		/// </summary>
		private void rtcEvents_onEventChange( int evNum )
		{
			// Notifications can arrive before the handle exists or after disposal; they are
			// dropped then, because BeginInvoke needs a live handle.
			if( this._device == null || !this.IsHandleCreated || this.IsDisposed )
				return;

			if( this.InvokeRequired )
			{
				this.BeginInvoke( new delegateChanUIEvent( rtcEvents_onEventChange ), new object[] { evNum } );
				return;
			}

			RTC_EVENT ev = (RTC_EVENT)((rtcEventDevice)this._device).rtcEvents.eventsList[evNum];

			string[] addItems = FormatEvent( ev );
			string add = addItems[0];

			ListViewItem newItem = new ListViewItem( addItems );

			// A None event is how a deleted slot appears (DeleteBtn saves one), so it removes the
			// row rather than showing it.
			bool isDeleteOrNone = ev.type == RTC_EVENT_TYPES.RTC_EVENT_NONE;

			bool found = false;
			for( int i=0; i<lvEvents.Items.Count; i++ )
			{
				if( lvEvents.Items[i].Text == add )
				{
					if( isDeleteOrNone )
					{
						lvEvents.Items.RemoveAt( i );
					}
					else
					{
						lvEvents.Items[i] = newItem;
					}
					found = true;
					break;
				}
			}
			// A None event with no row needs no change; any other event without a row becomes a
			// new row, and ascending sorting places it.
			if( !(found || isDeleteOrNone) )
			{
				lvEvents.Items.Add( newItem );
			}

			numEvent_ValueChanged( null, null );
		}
		
		/// <summary>
		/// Setting this shows or hides the Set Time and Reset buttons together with the blocking
		/// flag, so the buttons are visible exactly while clock updates are held back.
		/// </summary>
		private bool EnteringNewDateTime
		{
			set
			{
				setTimeButton.Visible = value;
				resetTimeButton.Visible = value;
				_blockTimeUpdate = value;
			}
			get
			{
				return _blockTimeUpdate;
			}
		}
		
		/// <summary>
		/// Runs on every clock notification. The PC-time text on setPCTimeButton always updates;
		/// the pickers and DST box follow the device only when the user isn't editing them.
		/// </summary>
		private void rtcEvents_onTimeChange()
		{
			if( this._device == null || !this.IsHandleCreated || this.IsDisposed )
				return;

			if( this.InvokeRequired )
			{
				this.BeginInvoke( new delegateUIEvent( rtcEvents_onTimeChange ) );
				return;
			}

			DateTime tmpDate = DateTime.Now;
			setPCTimeButton.Text = string.Format( "Set To PC Date/Time\n{0:d}\n{1}", tmpDate, tmpDate.ToString(eventListTimeFormat) );

			if( EnteringNewDateTime == false )
			{
				// Setting Checked here raises adjustForDSTButton_CheckedChanged, which writes the
				// same value back to the device.
				adjustForDSTButton.Checked = ((rtcEventDevice)this._device).rtcEvents.AdjustDST;
				datePicker.Value = ((rtcEventDevice)this._device).rtcEvents.deviceTime.Date;
				timePicker.Value = ((rtcEventDevice)this._device).rtcEvents.deviceTime;
			}
		}
		
		/// <summary>
		/// Order matters: enabling follows access first, editing is cleared so the clock can fill
		/// the pickers, the list is rebuilt, and then the editor moves to a free event number.
		/// </summary>
		public override void initDisplay()
		{
			deviceAccess_AccessChange();
			EnteringNewDateTime = false;
			rtcEvents_onTimeChange();
			refreshAllEvents();
			
			bumpToFirstFreeIndex();
		}
		
		
		/// <summary>
		/// Rebuilds the list from scratch and skips None events. Hashtable key order is arbitrary,
		/// so row order comes from the list's ascending text sort, which the zero-padded number
		/// keeps numeric: "009" sorts before "010".
		/// </summary>
		private void refreshAllEvents()
		{
			if( this._device == null || !this.IsHandleCreated || this.IsDisposed )
				return;

			if( this.InvokeRequired )
			{
				this.BeginInvoke( new delegateUIEvent( refreshAllEvents ) );
				return;
			}

			lvEvents.Items.Clear();
			
			Hashtable events = ((rtcEventDevice)this._device).rtcEvents.eventsList;
			foreach( int evNum in events.Keys )
			{
				RTC_EVENT ev = (RTC_EVENT)events[evNum];
				if( ev.type != RTC_EVENT_TYPES.RTC_EVENT_NONE )
				{
					string[] evItems = FormatEvent( ev );
					lvEvents.Items.Add( new ListViewItem( evItems ) );
				}
			}
		}
		
		
		/// <summary>
		/// Clock controls follow Full_Access here; the editor's controls get their enabling from
		/// numEvent_ValueChanged, which is rerun for that reason.
		/// </summary>
		private void deviceAccess_AccessChange()
		{
			if( this._device == null || !this.IsHandleCreated || this.IsDisposed )
				return;

			if( this.InvokeRequired )
			{
				this.BeginInvoke( new delegateUIEvent( deviceAccess_AccessChange ) );
				return;
			}

			datePicker.Enabled = _device.deviceAccess.Full_Access;
			timePicker.Enabled = _device.deviceAccess.Full_Access;
			adjustForDSTButton.Enabled = _device.deviceAccess.Full_Access;

			numEvent_ValueChanged( null, null );
		}
		#endregion
		
		/// <summary>
		/// Writes the PC's current time to the device and drops any pending manual edit, so the
		/// next clock notification refills the pickers.
		/// </summary>
		private void setPCTimeButton_Click(object sender, System.EventArgs e)
		{
			if( this._device == null ) return;
			((rtcEventDevice)this._device).rtcEvents.deviceTime = DateTime.Now;
			EnteringNewDateTime = false;
		}
		
		private void lvEvents_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( lvEvents.SelectedItems.Count >=1 )
			{
				// The first column holds the number as "005"; int.Parse reads 5, and assigning
				// numEvent raises numEvent_ValueChanged, which loads the event.
				int selectedEvent = int.Parse( lvEvents.SelectedItems[0].Text );
				numEvent.Value =  selectedEvent;
			}
		}
		
		/// <summary>
		/// Loads event numEvent−1 from the device's table into the editor, then enables controls
		/// according to access and event type. It runs on number changes and also after list and
		/// access updates.
		/// </summary>
		private void numEvent_ValueChanged(object sender, System.EventArgs e)
		{
			if( this._device == null )
				return;

			if( ((rtcEventDevice)this._device).rtcEvents.eventsList.Count == 0 ) return;
			int eventNumber = (int)numEvent.Value;
			if( eventNumber <= 0 ) return;
			--eventNumber;

			RTC_EVENT ev = (RTC_EVENT)((rtcEventDevice)this._device).rtcEvents.eventsList[eventNumber];

			txtEvntName.Text = ev.name;
			try
			{
				// A time the picker rejects (outside its allowed date range) is ignored, leaving
				// the previous picker value.
				dtEvntStartTime.Value = ev.time;
			}
			catch( Exception )
			{
			}
			
			// Setting cmbEvntType.SelectedIndex raises cmbEvntType_SelectedIndexChanged, which
			// refills cmbParam, cmbChannel and cmbParam2 for that type; the indexes set afterwards
			// depend on those refilled lists.
			switch( ev.type )
			{
				case RTC_EVENT_TYPES.RTC_EVENT_NONE:
					cmbEvntType.SelectedIndex = 0;
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_PRESET_RECALL:
					cmbEvntType.SelectedIndex = 1;
					// An index past the end of the list falls back to the first item rather than
					// throwing.
					cmbParam.SelectedIndex = ev.param1<cmbParam.Items.Count?ev.param1:0;
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_POWER_CHANGE:
					cmbEvntType.SelectedIndex = 2;
					cmbParam.SelectedIndex = ev.param1<cmbParam.Items.Count?ev.param1:0;
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_MUTE_CHANGE:
					cmbEvntType.SelectedIndex = 3;
					// Any nonzero param1 selects "Mute Channel"; 0 selects "Unmute Channel".
					cmbParam.SelectedIndex = (ev.param1==0)?0:1; 
					// The channel list holds inputs first, then outputs, so output c sits at
					// inputs + c; with 4 inputs, output 1 is index 5. An out-of-range output falls
					// back to the first output.
					if( ev.chanType == (int)RTC_EVENT.chanTypes.chanTypeOutput )
					{
						if( (_device.numberInputChannels() + ev.chan) < cmbChannel.Items.Count )
						{
							cmbChannel.SelectedIndex = _device.numberInputChannels() + ev.chan;
						}
						else
						{
							cmbChannel.SelectedIndex = _device.numberInputChannels();
						}
					}
					else
					{
						cmbChannel.SelectedIndex = ev.chan<cmbChannel.Items.Count?ev.chan:0;
					}
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_SOURCE_CHANGE:
					cmbEvntType.SelectedIndex = 4;
					cmbParam.SelectedIndex = ev.param1==0?0:1; 
					cmbChannel.SelectedIndex = ev.chan<cmbChannel.Items.Count?ev.chan:0;
					cmbParam2.SelectedIndex = ev.param2<cmbParam2.Items.Count?ev.param2:0;
					break;
				case RTC_EVENT_TYPES.RTC_EVENT_LEVEL_CHANGE:
					cmbEvntType.SelectedIndex = 5;
					if( ev.chanType == (int)RTC_EVENT.chanTypes.chanTypeOutput )
					{
						if( (_device.numberInputChannels() + ev.chan) < cmbChannel.Items.Count )
						{
							cmbChannel.SelectedIndex = _device.numberInputChannels() + ev.chan;
						}
						else
						{
							cmbChannel.SelectedIndex = _device.numberInputChannels();
						}
					}
					else
					{
						cmbChannel.SelectedIndex = ev.chan<cmbChannel.Items.Count?ev.chan:0;
					}
					// The scroll range −99..0 is set by the type handler for type 5, which runs
					// first; the value stores −param2, so param2 30 becomes −30.
					vsbParam2.Value = -1 * ev.param2;
					break;
			}
			
			
			ckMon.Checked = ev.runOnMonday;
			ckTue.Checked = ev.runOnTuesday;
			ckWed.Checked = ev.runOnWednesday;
			ckThu.Checked = ev.runOnThursday;
			ckFri.Checked = ev.runOnFriday;
			ckSat.Checked = ev.runOnSaturday;
			ckSun.Checked = ev.runOnSunday;

			// Without full access the editing controls are disabled. With full access they are
			// enabled to match the selected event type.
			if( !_device.deviceAccess.Full_Access )
			{
				cmbParam.Enabled = false;
				cmbParam2.Enabled = false;
				txtParam2.Enabled = false;
				vsbParam2.Enabled = false;
				cmbChannel.Enabled = false;
				ckFri.Enabled = false;
				ckMon.Enabled = false;
				ckSat.Enabled = false;
				ckSun.Enabled = false;
				ckThu.Enabled = false;
				ckTue.Enabled = false;
				ckWed.Enabled = false;
			}
			else
			{
				// Type 1–4 use cmbParam, types 3–5 a channel, type 4 the source list, and type 5
				// the level text and scrollbar.
				int typeIndex = cmbEvntType.SelectedIndex;
				cmbParam.Enabled = typeIndex >= 1 && typeIndex <= 4;
				cmbChannel.Enabled = typeIndex >= 3;
				cmbParam2.Enabled = typeIndex == 4;
				txtParam2.Enabled = typeIndex == 5;
				vsbParam2.Enabled = typeIndex == 5;
				ckFri.Enabled = true;
				ckMon.Enabled = true;
				ckSat.Enabled = true;
				ckSun.Enabled = true;
				ckThu.Enabled = true;
				ckTue.Enabled = true;
				ckWed.Enabled = true;
			}

			
			// These three follow access whatever the event type, so without full access nothing in
			// the editor can be changed.
			txtEvntName.Enabled = _device.deviceAccess.Full_Access;
			dtEvntStartTime.Enabled = _device.deviceAccess.Full_Access;
			cmbEvntType.Enabled = _device.deviceAccess.Full_Access;
		}
		
		private void btnToday_Click(object sender, System.EventArgs e)
		{
			dtEvntStartTime.Value = DateTime.Today;
		}
		
		/// <summary>
		/// Rebuilds the parameter controls for the chosen type and resets their selections to the
		/// first item; the case numbers follow the order of the designer's type list. cmbParam2
		/// sits where txtParam2 and vsbParam2 sit, so only one of them is visible at a time.
		/// </summary>
		private void cmbEvntType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selectedIndex = cmbEvntType.SelectedIndex;
			switch( selectedIndex )
			{
				case 0:	// none
					cmbParam.Items.Clear();
					cmbParam.Enabled = false;

					cmbChannel.Items.Clear();
					cmbChannel.Enabled = false;
					cmbChannel.Text = "";

					cmbParam2.Visible = true;
					cmbParam2.Enabled = false;
					cmbParam2.Items.Clear();
					cmbParam2.Text = "";

					txtParam2.Visible = false;
					vsbParam2.Visible = false;
					break;
				case 1:	// recall preset
					cmbParam.Items.Clear();
					for( int pIndex = 0; pIndex < _device.numPresets; pIndex++ )
					{
						cmbParam.Items.Add("Preset " + (pIndex + 1) +": "+ _device.getPresetName(pIndex));
					}
					cmbParam.SelectedIndex = 0;
					cmbParam.Enabled = true;

					cmbChannel.Items.Clear();
					cmbChannel.Enabled = false;
					cmbChannel.Text = "";

					cmbParam2.Visible = true;
					cmbParam2.Enabled = false;
					cmbParam2.Items.Clear();
					cmbParam2.Text = "";

					txtParam2.Visible = false;
					vsbParam2.Visible = false;
					break;
				case 2: // power change
					cmbParam.Items.Clear();
					cmbParam.Items.Add("Amplifier to On");
					cmbParam.Items.Add("Amplifier to Standby");
					cmbParam.SelectedIndex = 0;
					cmbParam.Enabled = true;

					cmbChannel.Items.Clear();
					cmbChannel.Enabled = false;
					cmbChannel.Text = "";

					cmbParam2.Visible = true;
					cmbParam2.Enabled = false;
					cmbParam2.Items.Clear();
					cmbParam2.Text = "";

					txtParam2.Visible = false;
					vsbParam2.Visible = false;
					break;
				case 3: // mute change
					cmbParam.Items.Clear();
					cmbParam.Items.Add( "Unmute Channel" );
					cmbParam.Items.Add( "Mute Channel" );
					cmbParam.SelectedIndex = 0;
					cmbParam.Enabled = true;

					cmbChannel.Items.Clear();
					// Inputs first, then outputs; numEvent_ValueChanged and UpdateBtn_Click both
					// rely on this order to convert between a list index and a channel.
					int chIndex;
					for( chIndex=0; chIndex < _device.numberInputChannels(); chIndex++ )
					{
						cmbChannel.Items.Add( "Input "+ (chIndex+1) +": "+ _device.Inputs(chIndex).Name );
					}
					for( chIndex=0; chIndex < _device.numberOutputChannels(); chIndex++ )
					{
						cmbChannel.Items.Add( "Output "+ (chIndex+1) +": "+ _device.Outputs(chIndex).Name );
					}
					cmbChannel.Enabled = true;
					cmbChannel.SelectedIndex = 0;

					cmbParam2.Visible = true;
					cmbParam2.Enabled = false;
					cmbParam2.Items.Clear();
					cmbParam2.Text = "";

					txtParam2.Visible = false;
					vsbParam2.Visible = false;
					break;
				case 4:	// output source select
					cmbParam.Items.Clear();
					cmbParam.Items.Add( "Enable Source" );
					cmbParam.Items.Add( "Disable Source" );
					cmbParam.SelectedIndex = 0;
					cmbParam.Enabled = true;

					cmbChannel.Items.Clear();
					int chanIndex;
					// Here the channel list holds outputs only, so its index is the output number
					// directly; cmbParam2 offers the inputs as sources.
					for( chanIndex=0; chanIndex < _device.numberOutputChannels(); chanIndex++ )
					{
						cmbChannel.Items.Add( "Output "+ (chanIndex+1) +": "+ _device.Outputs(chanIndex).Name );
					}
					cmbChannel.Enabled = true;
					cmbChannel.SelectedIndex = 0;

					cmbParam2.Items.Clear();
					int sourceIndex;
					for( sourceIndex=0; sourceIndex < _device.numberInputChannels(); sourceIndex++ )
					{
						cmbParam2.Items.Add( "Source "+ (sourceIndex+1) +": "+ _device.Inputs(sourceIndex).Name );
					}
					cmbParam2.Enabled = true;
					cmbParam2.SelectedIndex = 0;
					cmbParam2.Visible = true;
					
					txtParam2.Visible = false;
					vsbParam2.Visible = false;
					break;
				case 5:	// WR5 Level Change
					cmbParam.Items.Clear();
					cmbParam.Text = "";
					cmbParam2.Visible = false;

					txtParam2.Visible = true;
					vsbParam2.Visible = true;
					
					cmbChannel.Items.Clear();
					for( chIndex=0; chIndex < _device.numberInputChannels(); chIndex++ )
					{
						cmbChannel.Items.Add( "Input "+ (chIndex+1) +": "+ _device.Inputs(chIndex).Name );
					}
					for( chIndex=0; chIndex < _device.numberOutputChannels(); chIndex++ )
					{
						cmbChannel.Items.Add( "Output "+ (chIndex+1) +": "+ _device.Outputs(chIndex).Name );
					}
					cmbChannel.Enabled = true;
					cmbChannel.SelectedIndex = 0;
					
					cmbParam.Enabled = false;
				
					// 0 at the top of the range means Mute, and −99 is the loudest level.
					vsbParam2.Minimum = -99;
					vsbParam2.Maximum = 0;
					vsbParam2.Enabled = true;
					txtParam2.Enabled = true;
					
					// The level is −(99 + value)/2 dB: −1 gives −49 dB, −50 gives −24.5 dB, −99
					// gives 0 dB.
					if( vsbParam2.Value == 0 ) txtParam2.Text = "Mute";
					else txtParam2.Text	= (-1*(99- (-1*vsbParam2.Value))/2f) + " dB";
					break;
			}
		}
		
		private void vsbParam2_ValueChanged(object sender, System.EventArgs e)
		{
			// Same conversion as for type 5 in the type handler, applied whenever the scrollbar
			// moves.
			if( vsbParam2.Value == 0 ) txtParam2.Text = "Mute";
			else txtParam2.Text	= (-1*(99- (-1*vsbParam2.Value))/2f) + " dB";
		}
		
		/// <summary>
		/// Converts typed text back to a scrollbar value. "mute" or "off" (any case) selects 0;
		/// otherwise digits, '.' and '-' are kept and parsed, the dB is made non-positive, and
		/// value = −(int)(99 + 2·dB). E.g. "-24.5 dB" gives 50, then −50; "12" is read as −12 and
		/// gives −75.
		/// </summary>
		private void txtParam2_Leave(object sender, System.EventArgs e)
		{
			String response = "";
			if( this._device == null ) return;
			
			try
			{
				if( txtParam2.Text.ToLower() == "mute" || txtParam2.Text.ToLower() == "off" )
				{
					vsbParam2.Value = vsbParam2.Maximum;
				}
				else
				{
					for(int i=0; i < txtParam2.Text.Length; i++ )
					{
						char c = txtParam2.Text[i];
						if( (c >= '0' && c <= '9' ) || c=='.' || c=='-' )
							response += c;
					}
					
					float cFloat = float.Parse(response);
					
					// Positive entries are taken as attenuation, since levels only go down to 0
					// dB.
					if( cFloat > 0 )
						cFloat = cFloat * -1;
					
					// The int cast truncates, so −24.3 dB gives 50.4 and then 50. A parse failure
					// or a result outside −99..0 (e.g. −60 dB gives 21) throws and is caught,
					// leaving the scrollbar as it was.
					int data = (int)(99 + (cFloat*2));
					vsbParam2.Value = (-1*data);
				}
			}
			catch( Exception )
			{
			}
		}
		
		/// <summary>
		/// Return applies the typed level at once, without leaving the field.
		/// </summary>
		private void txtParam2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Return || e.KeyCode == Keys.Return )
			{
				txtParam2_Leave( sender, e );
			}
		}
		
		/// <summary>
		/// Saves the editor's fields as the event numbered in numEvent; the mapping is the reverse
		/// of the one that loads an event into the editor.
		/// </summary>
		private void UpdateBtn_Click(object sender, System.EventArgs e)
		{
			if( this._device == null || numEvent.Value <= 0 ) return;
			RTC_EVENT ev = new RTC_EVENT();
			// numEvent is one-based and the device's event numbers are zero-based.
			ev.eventNumber = (int)numEvent.Value - 1;
			ev.name = txtEvntName.Text;
			ev.time = dtEvntStartTime.Value;
			int inputs = _device.numberInputChannels();
			switch( cmbEvntType.SelectedIndex )
			{
				case 1:
					ev.type = RTC_EVENT_TYPES.RTC_EVENT_PRESET_RECALL;
					// With nothing selected, SelectedIndex is −1, which becomes preset 0.
					ev.param1 = Math.Max( 0, cmbParam.SelectedIndex );
					break;
				case 2:
					ev.type = RTC_EVENT_TYPES.RTC_EVENT_POWER_CHANGE;
					// Only the "Standby" item (index 1) maps to standby; everything else saves as
					// on.
					ev.param1 = cmbParam.SelectedIndex == 1 ? (int)powerEvent.ponStandby : (int)powerEvent.ponOn;
					break;
				case 3:
				case 5:
					ev.type = cmbEvntType.SelectedIndex == 3 ? RTC_EVENT_TYPES.RTC_EVENT_MUTE_CHANGE : RTC_EVENT_TYPES.RTC_EVENT_LEVEL_CHANGE;
					// Splits the combined input-then-output index: with 4 inputs, index 2 is input
					// 2 and index 5 is output 1.
					int ch = Math.Max( 0, cmbChannel.SelectedIndex );
					ev.chanType = (int)( ch < inputs ? RTC_EVENT.chanTypes.chanTypeInput : RTC_EVENT.chanTypes.chanTypeOutput );
					ev.chan = ch < inputs ? ch : ch - inputs;
					if( cmbEvntType.SelectedIndex == 3 )
						ev.param1 = cmbParam.SelectedIndex == 1 ? 1 : 0;
					else
						ev.param2 = -1 * vsbParam2.Value;
					break;
				case 4:
					ev.type = RTC_EVENT_TYPES.RTC_EVENT_SOURCE_CHANGE;
					ev.chanType = (int)RTC_EVENT.chanTypes.chanTypeOutput;
					ev.chan = Math.Max( 0, cmbChannel.SelectedIndex );
					ev.param1 = cmbParam.SelectedIndex == 1 ? 1 : 0;
					ev.param2 = Math.Max( 0, cmbParam2.SelectedIndex );
					break;
				// Type 0 or no selection saves a None event, which the list treats as a deleted
				// slot.
				default:
					ev.type = RTC_EVENT_TYPES.RTC_EVENT_NONE;
					break;
			}
			ev.runOnMonday = ckMon.Checked;
			ev.runOnTuesday = ckTue.Checked;
			ev.runOnWednesday = ckWed.Checked;
			ev.runOnThursday = ckThu.Checked;
			ev.runOnFriday = ckFri.Checked;
			ev.runOnSaturday = ckSat.Checked;
			ev.runOnSunday = ckSun.Checked;
			((rtcEventDevice)this._device).rtcEvents.saveEvent( ev );
		}

		/// <summary>
		/// Deletes by overwriting the slot with a None event carrying fixed placeholder values and
		/// all days on, then moves the editor to the device's lowest free index.
		/// </summary>
		private void DeleteBtn_Click(object sender, System.EventArgs e)
		{
			if( this._device != null )
			{
				RTC_EVENT ev = new RTC_EVENT();
				ev.eventNumber = (int)numEvent.Value - 1;
				ev.name = "Empty";
				ev.time = new DateTime( 2000, 1, 1, 0, 0, 0 );
				ev.type = RTC_EVENT_TYPES.RTC_EVENT_NONE;
				ev.param1 = 0;
				ev.param2 = 0;
				ev.chan = 0;
				ev.chanType = 0;
				ev.runOnMonday = true;
				ev.runOnTuesday = true;
				ev.runOnWednesday = true;
				ev.runOnThursday = true;
				ev.runOnFriday = true;
				ev.runOnSaturday = true;
				ev.runOnSunday = true;
				
				((rtcEventDevice)this._device).rtcEvents.saveEvent( ev );

				bumpToFirstFreeIndex();
			}
		}
		
		private void lvEvents_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				pM = e.Location;
				// PointToScreen works in this control's coordinates, so the list's offset is added
				// to the mouse position before converting.
				contextMenuStripEdit.Show(this.PointToScreen(new Point(e.X + lvEvents.Location.X, e.Y + lvEvents.Location.Y)));
			}
		}

		private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			// pM is in lvEvents coordinates, which GetItemAt expects; a click on empty space finds
			// no item and nothing is deleted.
			ListViewItem lvItem = lvEvents.GetItemAt(pM.X, pM.Y);
			if (lvItem != null)
			{
				numEvent.Value = int.Parse(lvItem.Text);
				DeleteBtn_Click(null, null);
			}
		}
		
		/// <summary>
		/// LowestFreeIndex is zero-based and numEvent is one-based. numEvent_ValueChanged runs only
		/// when the number actually changes.
		/// </summary>
		private void bumpToFirstFreeIndex()
		{
			if( this._device == null )
				return;

			numEvent.Value = ((rtcEventDevice)this._device).rtcEvents.LowestFreeIndex()+1;
		}

		/// <summary>
		/// Takes the date from datePicker and the time from timePicker, so milliseconds are
		/// dropped; editing ends so later clock notifications refill the pickers.
		/// </summary>
		private void setTimeButton_Click(object sender, System.EventArgs e)
		{
			DateTime timeToSet = new DateTime( datePicker.Value.Year, datePicker.Value.Month, datePicker.Value.Day, timePicker.Value.Hour, timePicker.Value.Minute, timePicker.Value.Second );
			((rtcEventDevice)this._device).rtcEvents.deviceTime = timeToSet;
			EnteringNewDateTime = false;
		}

		/// <summary>
		/// Discards the user's edits and reloads the pickers from the device's current time.
		/// </summary>
		private void resetTimeButton_Click(object sender, System.EventArgs e)
		{
			EnteringNewDateTime = false;
			rtcEvents_onTimeChange();
		}

		/// <summary>
		/// Wired to the date picker, time picker and DST checkbox, so focusing any of them starts
		/// an edit.
		/// </summary>
		private void UserSelected_Enter(object sender, EventArgs e)
		{
			// Don't receive events from the clock if the user is still editing the time!!!
			EnteringNewDateTime = true;
		}
		
		/// <summary>
		/// One format drives the clock picker, the event time picker and the list, so the list is
		/// rebuilt to redraw its Time column.
		/// </summary>
		private void setTimeFormat( string format )
		{
			timePicker.CustomFormat = format;
			dtEvntStartTime.CustomFormat = format;
			eventListTimeFormat = format;
			refreshAllEvents();
		}

		/// <summary>
		/// Ignores Checked and sets the 12-hour format on every change of this button's state; the
		/// constructor also calls it to set the initial format.
		/// </summary>
		private void buttonAmPm_CheckedChanged(object sender, System.EventArgs e)
		{
			setTimeFormat( "hh:mm:ss tt" );
		}

		/// <summary>
		/// Ignores Checked and sets the 24-hour format on every change of this button's state.
		/// </summary>
		private void button24Hr_CheckedChanged(object sender, System.EventArgs e)
		{
			setTimeFormat( "HH:mm:ss" );
		}

		/// <summary>
		/// Sends the box's state to the device on every change, including changes made by
		/// rtcEvents_onTimeChange.
		/// </summary>
		private void adjustForDSTButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if( this._device == null ) return;
			((rtcEventDevice)this._device).rtcEvents.AdjustDST = ((CheckBox)sender).Checked;
		}
	}
}
