/*
 * Shows a fixed-size dialog bound to the event logger held by DalvitraDeviceManager. init copies
 * the logger's category flags, log name and entry limit into the controls, and the control event
 * handlers write each change straight back. The constructor builds the controls, fills them, then
 * hides the name and limit fields, and the designer code also hides the clear-log button. Pressing
 * Return in either text box calls that box's Leave handler, so both ways of committing follow one
 * rule.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVan;

namespace CymeVan
{
    /// <summary>
    /// Dialog that edits the shared eventLogger directly: each checkbox and text box writes its
    /// setting as soon as it changes, so there is no OK or Cancel step to undo.
    /// </summary>
    public class frmLogControl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checked and disabled in the designer, with no CheckedChanged handler, so this box only
        /// shows a fixed state and never writes to the logger.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbxSftErr;
        private System.Windows.Forms.CheckBox ckbxSoftEvt;
        private System.Windows.Forms.CheckBox ckbxServEvt;
        private System.Windows.Forms.CheckBox ckbxDevMan;
        private System.Windows.Forms.CheckBox ckbxDevEvt;
        private System.Windows.Forms.TextBox txtLogName;
        private System.Windows.Forms.Button btnClrLog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLogEntries;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;

        /// <summary>
        /// Read on every access rather than cached, so the dialog always works on whatever logger
        /// DalvitraDeviceManager holds at that moment.
        /// </summary>
        private static DalvitraEventLogger eventLogger => DalvitraDeviceManager.eventLogger;

        public frmLogControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // init must run after InitializeComponent, because it writes into controls that only
            // exist once the designer code has created them.
            init();
            // The log size and file name fields stay hidden, so only the category checkboxes can
            // be used, even though init still fills the hidden fields.
            txtLogEntries.Visible = false;
            txtLogName.Visible = false;
            label1.Visible = false;
            label2.Visible = false;
        }

        private void init()
        {
            txtLogName.Text = eventLogger.LogName;
            // The disabled error checkbox is not read here, so it keeps its designer state
            // whatever the logger holds.
            ckbxDevEvt.Checked = eventLogger.getEventEnabled(DalvitraEventLogger.DalvitraEvents.DeviceEvents);
            ckbxDevMan.Checked = eventLogger.getEventEnabled(DalvitraEventLogger.DalvitraEvents.DeviceManEvents);
            ckbxServEvt.Checked = eventLogger.getEventEnabled(DalvitraEventLogger.DalvitraEvents.ServerEvents);
            ckbxSoftEvt.Checked = eventLogger.getEventEnabled(DalvitraEventLogger.DalvitraEvents.SoftwareEvent);
            // A maximum of 0 is shown as "None"; txtLogEntries_Leave maps text that is not a
            // number back to 0 in the same way.
            this.txtLogEntries.Text = (eventLogger.maxEntries == 0) ? "None" : eventLogger.maxEntries.ToString();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached here, before init runs, which is why the assignments in init reach
        /// the CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckbxSftErr = new System.Windows.Forms.CheckBox();
            this.ckbxSoftEvt = new System.Windows.Forms.CheckBox();
            this.ckbxServEvt = new System.Windows.Forms.CheckBox();
            this.ckbxDevMan = new System.Windows.Forms.CheckBox();
            this.ckbxDevEvt = new System.Windows.Forms.CheckBox();
            this.txtLogName = new System.Windows.Forms.TextBox();
            this.btnClrLog = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLogEntries = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ckbxSftErr
            // 
            this.ckbxSftErr.Checked = true;
            this.ckbxSftErr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbxSftErr.Enabled = false;
            this.ckbxSftErr.Location = new System.Drawing.Point(16, 8);
            this.ckbxSftErr.Name = "ckbxSftErr";
            this.ckbxSftErr.Size = new System.Drawing.Size(144, 24);
            this.ckbxSftErr.TabIndex = 0;
            this.ckbxSftErr.Text = "软件错误";
            // 
            // ckbxSoftEvt
            // 
            this.ckbxSoftEvt.Location = new System.Drawing.Point(16, 26);
            this.ckbxSoftEvt.Name = "ckbxSoftEvt";
            this.ckbxSoftEvt.Size = new System.Drawing.Size(144, 24);
            this.ckbxSoftEvt.TabIndex = 1;
            this.ckbxSoftEvt.Text = "软件事件";
            this.ckbxSoftEvt.CheckedChanged += new System.EventHandler(this.ckbxSoftEvt_CheckedChanged);
            // 
            // ckbxServEvt
            // 
            this.ckbxServEvt.Location = new System.Drawing.Point(16, 44);
            this.ckbxServEvt.Name = "ckbxServEvt";
            this.ckbxServEvt.Size = new System.Drawing.Size(144, 24);
            this.ckbxServEvt.TabIndex = 2;
            this.ckbxServEvt.Text = "服务器事件";
            this.ckbxServEvt.CheckedChanged += new System.EventHandler(this.ckbxServEvt_CheckedChanged);
            // 
            // ckbxDevMan
            // 
            this.ckbxDevMan.Location = new System.Drawing.Point(16, 62);
            this.ckbxDevMan.Name = "ckbxDevMan";
            this.ckbxDevMan.Size = new System.Drawing.Size(144, 24);
            this.ckbxDevMan.TabIndex = 3;
            this.ckbxDevMan.Text = "设备操作事件";
            this.ckbxDevMan.CheckedChanged += new System.EventHandler(this.ckbxDevMan_CheckedChanged);
            // 
            // ckbxDevEvt
            // 
            this.ckbxDevEvt.Location = new System.Drawing.Point(16, 82);
            this.ckbxDevEvt.Name = "ckbxDevEvt";
            this.ckbxDevEvt.Size = new System.Drawing.Size(144, 24);
            this.ckbxDevEvt.TabIndex = 4;
            this.ckbxDevEvt.Text = "设备事件";
            this.ckbxDevEvt.CheckedChanged += new System.EventHandler(this.ckbxDevEvt_CheckedChanged);
            // 
            // txtLogName
            // 
            this.txtLogName.Location = new System.Drawing.Point(16, 168);
            this.txtLogName.Name = "txtLogName";
            this.txtLogName.Size = new System.Drawing.Size(136, 20);
            this.txtLogName.TabIndex = 5;
            this.txtLogName.Leave += new System.EventHandler(this.txtLogName_Leave);
            this.txtLogName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtLogName_KeyUp);
            // 
            // btnClrLog
            // 
            this.btnClrLog.Location = new System.Drawing.Point(8, 200);
            this.btnClrLog.Name = "btnClrLog";
            this.btnClrLog.Size = new System.Drawing.Size(80, 24);
            this.btnClrLog.TabIndex = 7;
            this.btnClrLog.Text = "清空日志";
            this.btnClrLog.Visible = false;
            this.btnClrLog.Click += new System.EventHandler(this.btnClrLog_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "日志文件名称";
            // 
            // txtLogEntries
            // 
            this.txtLogEntries.Location = new System.Drawing.Point(24, 120);
            this.txtLogEntries.Name = "txtLogEntries";
            this.txtLogEntries.Size = new System.Drawing.Size(128, 20);
            this.txtLogEntries.TabIndex = 9;
            this.txtLogEntries.Leave += new System.EventHandler(this.txtLogEntries_Leave);
            this.txtLogEntries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLogEntries_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "最大日志条目";
            // 
            // frmLogControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(168, 232);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtLogEntries);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClrLog);
            this.Controls.Add(this.txtLogName);
            this.Controls.Add(this.ckbxDevEvt);
            this.Controls.Add(this.ckbxDevMan);
            this.Controls.Add(this.ckbxServEvt);
            this.Controls.Add(this.ckbxSoftEvt);
            this.Controls.Add(this.ckbxSftErr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmLogControl";
            this.Text = "日志操作";
            this.ResumeLayout(false);
            this.PerformLayout();
            Loader.ResourceLoader.load_resources(this);
        }

        /// <summary>
        /// Checking a box in init also raises CheckedChanged, which writes back the value just
        /// read, so opening the dialog leaves the logger settings as they were.
        /// </summary>
        private void ckbxSoftEvt_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each checkbox maps to exactly one DalvitraEvents category; the four handlers differ
            // only in the category and the box they read.
            eventLogger.setEventEnabled(DalvitraEventLogger.DalvitraEvents.SoftwareEvent, ckbxSoftEvt.Checked);
        }

        private void ckbxDevEvt_CheckedChanged(object sender, System.EventArgs e)
        {
            eventLogger.setEventEnabled(DalvitraEventLogger.DalvitraEvents.DeviceEvents, ckbxDevEvt.Checked);
        }

        private void ckbxServEvt_CheckedChanged(object sender, System.EventArgs e)
        {
            eventLogger.setEventEnabled(DalvitraEventLogger.DalvitraEvents.ServerEvents, ckbxServEvt.Checked);
        }

        private void ckbxDevMan_CheckedChanged(object sender, System.EventArgs e)
        {
            eventLogger.setEventEnabled(DalvitraEventLogger.DalvitraEvents.DeviceManEvents, ckbxDevMan.Checked);
        }

        /// <summary>
        /// Enter commits the name at once, without waiting for focus to leave the box.
        /// </summary>
        private void txtLogName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtLogName_Leave(sender, e);
        }

        /// <summary>
        /// Called both on focus loss and from the Return key handler, so after Return it usually
        /// runs twice; the second call sees equal text and writes nothing.
        /// </summary>
        private void txtLogName_Leave(object sender, System.EventArgs e)
        {
            // The name is only written when it differs, so leaving the box without editing does
            // not touch the logger.
            if (txtLogName.Text != eventLogger.LogName)
            {
                eventLogger.LogName = txtLogName.Text;
            }
        }

        private void btnClrLog_Click(object sender, System.EventArgs e)
        {
            // The log is cleared only on Yes. The designer hides this button, so this handler runs
            // only if something makes the button visible.
            if (MessageBox.Show("您确定要清除日志吗?", "确认清除日志", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                eventLogger.clearLog();
            }
        }

        private void txtLogEntries_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // This box uses KeyDown while the name box uses KeyUp; either way, the commit rule in
            // txtLogEntries_Leave is the one that applies.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
                txtLogEntries_Leave(sender, e);
        }

        /// <summary>
        /// Text that does not parse, "None" included, turns the limit off (0). Values too large for
        /// an int raise OverflowException, which this catch does not handle.
        /// </summary>
        private void txtLogEntries_Leave(object sender, System.EventArgs e)
        {
            try
            {
                int tmpMax = Int32.Parse(txtLogEntries.Text);
                // For example, text 500 with maxEntries already 500 writes nothing, text 250
                // writes 250, and a negative number such as -5 parses and is stored as it is.
                if (tmpMax != eventLogger.maxEntries)
                {
                    eventLogger.maxEntries = tmpMax;
                }
            }
            catch (FormatException)
            {
                eventLogger.maxEntries = 0;
                txtLogEntries.Text = "None";
            }
        }
    }
}
