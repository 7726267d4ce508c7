/*
 * Shows a fault log device's events in a sorted list view and keeps the rows in step with the
 * device. Setting device subscribes to its access and log change events and calls initDisplay,
 * which sets the clear button from full access and rebuilds every row. OnHandleCreated calls
 * initDisplay again once the control has a handle. A change to one event updates, removes or adds
 * only the row whose first column matches its number. Each device-driven handler returns early
 * without a device or handle, and re-posts itself to the UI thread with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using static CalmeVan.Dalvitra_Devices.faultLog;
using CalmeVan.Delegates;

namespace PrineLix.PEMultiAmp
{
    /// <summary>
    /// Lists the log of a faultLogDevice, with one row per event whose type is non-zero. It also
    /// offers clearing and XML export.
    /// </summary>
    public class MultiAmpLogSurface : ThemedControl
    {
        public MultiAmpLogSurface()
        {
            this.InitializeComponent();
            this.helpProvider1 = new HelpProvider();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The base call creates the handle first, so the IsHandleCreated checks in the handlers
        /// pass and the list and clear button are filled for a device that was set earlier.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);

            this.initDisplay();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lvEvents = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnClear = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonAmPm = new System.Windows.Forms.RadioButton();
            this.button24Hr = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Location = new System.Drawing.Point(13, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Amplifier Log";
            // 
            // lvEvents
            // 
            this.lvEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
            {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader5,
                this.columnHeader6
            });
            this.lvEvents.FullRowSelect = true;
            this.lvEvents.GridLines = true;
            this.lvEvents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvEvents.Location = new System.Drawing.Point(16, 42);
            this.lvEvents.MultiSelect = false;
            this.lvEvents.Name = "lvEvents";
            this.lvEvents.Size = new System.Drawing.Size(775, 451);
            this.lvEvents.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvEvents.TabIndex = 3;
            this.lvEvents.UseCompatibleStateImageBehavior = false;
            this.lvEvents.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Event";
            this.columnHeader1.Width = 43;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Event Time";
            this.columnHeader2.Width = 153;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Event Type";
            this.columnHeader3.Width = 140;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Channel";
            this.columnHeader5.Width = 68;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Parameters";
            this.columnHeader6.Width = 248;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(557, 507);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(108, 28);
            this.btnClear.TabIndex = 516;
            this.btnClear.Text = "Clear Log";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += this.btnClear_Click;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(683, 507);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(108, 28);
            this.button1.TabIndex = 517;
            this.button1.Text = "Save Log";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += this.button1_Click;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonAmPm);
            this.groupBox1.Controls.Add(this.button24Hr);
            this.groupBox1.Location = new System.Drawing.Point(61, 499);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(80, 68);
            this.groupBox1.TabIndex = 550;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time Format";
            // 
            // buttonAmPm
            // 
            this.buttonAmPm.AutoSize = false;
            this.buttonAmPm.BackColor = System.Drawing.Color.Transparent;
            this.buttonAmPm.Checked = true;
            this.buttonAmPm.Location = new System.Drawing.Point(6, 19);
            this.buttonAmPm.Name = "buttonAmPm";
            this.buttonAmPm.Size = new System.Drawing.Size(62, 17);
            this.buttonAmPm.TabIndex = 547;
            this.buttonAmPm.TabStop = true;
            this.buttonAmPm.Text = "AM/PM";
            this.buttonAmPm.UseVisualStyleBackColor = false;
            this.buttonAmPm.CheckedChanged += this.buttonAmPm_CheckedChanged;
            // 
            // button24Hr
            // 
            this.button24Hr.AutoSize = false;
            this.button24Hr.BackColor = System.Drawing.Color.Transparent;
            this.button24Hr.Location = new System.Drawing.Point(5, 42);
            this.button24Hr.Name = "button24Hr";
            this.button24Hr.Size = new System.Drawing.Size(63, 17);
            this.button24Hr.TabIndex = 548;
            this.button24Hr.Text = "24-Hour";
            this.button24Hr.UseVisualStyleBackColor = false;
            this.button24Hr.CheckedChanged += this.button24Hr_CheckedChanged;
            // 
            // MultiAmpLogSurface
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lvEvents);
            this.Controls.Add(this.label1);
            this.Name = "MultiAmpLogSurface";
            this.Size = new System.Drawing.Size(794, 577);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The new modifier hides the base member, so code that holds this control through a
        /// ThemedControl reference does not reach this setter. The getter returns null after a
        /// value that is not a faultLogDevice was set.
        /// </summary>
        public new DalvitraDevice device
        {
            get { return this._device; }
            set
            {
                // Detach from the old device first so its access and log events stop reaching this
                // control.
                if (this._device != null)
                {
                    // Only faultLogDevice values are ever stored in _device, so this cast does not
                    // yield null.
                    this._device.deviceAccess.AccessChange -= this.deviceAccess_AccessChange;
                    (this._device as faultLogDevice).faultLogGet.onEventLogChange -= this.faultLogGet_onEventLogChange;
                }

                // A device that is not a faultLogDevice is treated as none, so every handler below
                // returns early.
                if (value is faultLogDevice)
                {
                    this._device = value;
                }
                else
                {
                    this._device = null;
                }

                if (this._device != null)
                {
                    this._device.deviceAccess.AccessChange += this.deviceAccess_AccessChange;
                    (this._device as faultLogDevice).faultLogGet.onEventLogChange += this.faultLogGet_onEventLogChange;
                    // Before the handle exists this fills nothing, and OnHandleCreated calls
                    // initDisplay again.
                    this.initDisplay();
                }
            }
        }

        /// <summary>
        /// Builds the five column texts in column order: number, date and time, description,
        /// channel, and type with raw data. The number is one-based and padded to three digits,
        /// e.g. eventNumber 4 gives "005", so the ascending text sort of lvEvents matches numeric
        /// order up to 999. The time part uses logListTimeFormat.
        /// </summary>
        private string[] FormatEvent(FAULT_LOG_EVENT e)
        {
            // A null data array shows as length 0.
            int dataLen = (e.data != null) ? e.data.Length : 0;
            var rval = new[]
            {
                string.Format("{0:D3}", e.eventNumber + 1),
                e.time.ToShortDateString() + " " + e.time.ToString(this.logListTimeFormat),
                e.desc,
                e.PrintableChannel(),
                $"type={(int) e.type}: data[{dataLen}]={e.PrintableData()}"
            };
            return rval;
        }

        /// <summary>
        /// Handles a change to a single event, with evNum as the key into the device's eventsList,
        /// and brings that event's row in line with its current state.
        /// </summary>
        private void faultLogGet_onEventLogChange(int evNum)
        {
            // This is checked before InvokeRequired because BeginInvoke throws when no handle has
            // been created.
            if ((this._device == null) ||
                !this.IsHandleCreated ||
                this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateChanUIEvent(this.faultLogGet_onEventLogChange), evNum);
                return;
            }

            var faultLink = (FAULT_LOG_EVENT) (this._device as faultLogDevice).faultLogGet.eventsList[evNum];
            var evAttrs = this.FormatEvent(faultLink);
            // The first column holds the formatted number, which is what identifies an existing
            // row for this event.
            string evNumStr = evAttrs[0];
            var lvi = new ListViewItem(evAttrs);
            // An event of type 0 has been removed. Its row is deleted and never added.
            bool removeEvent = (faultLink.type == 0);

            bool found = false;
            for (var i = 0; i < this.lvEvents.Items.Count; i++)
            {
                // Only the first row whose first column equals the number is replaced or removed.
                if (this.lvEvents.Items[i].Text == evNumStr)
                {
                    if (removeEvent)
                    {
                        this.lvEvents.Items.RemoveAt(i);
                    }
                    else
                    {
                        this.lvEvents.Items[i] = lvi;
                    }

                    found = true;
                    break;
                }
            }

            // An event that is not yet listed is appended, and with ascending Sorting the list
            // view places it by its number text.
            if (!found && !removeEvent)
            {
                this.lvEvents.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Access is applied before the rows are rebuilt. Both steps return early until a device
        /// and a handle exist, so calling this too early changes nothing.
        /// </summary>
        public override void initDisplay()
        {
            this.deviceAccess_AccessChange();
            this._refreshAllEvents();
        }

        private void _refreshAllEvents()
        {
            if ((this._device == null) ||
                !this.IsHandleCreated ||
                this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(this._refreshAllEvents));
                return;
            }

            // Every row is rebuilt, so a change of time format also reformats existing rows.
            this.lvEvents.Items.Clear();

            var events = (this._device as faultLogDevice).faultLogGet.eventsList;
            // Rows of type 0 are skipped, which matches the removal rule in
            // faultLogGet_onEventLogChange, so a full rebuild and per-event updates show the same
            // set of rows.
            foreach (int eventNum in events.Keys)
            {
                var faultLink = (FAULT_LOG_EVENT) events[eventNum];
                if (faultLink.type != 0)
                {
                    var evAttrs = this.FormatEvent(faultLink);
                    this.lvEvents.Items.Add(new ListViewItem(evAttrs));
                }
            }
        }

        /// <summary>
        /// When this is raised off the UI thread it is posted with BeginInvoke, so the button state
        /// changes after the event source has returned.
        /// </summary>
        private void deviceAccess_AccessChange()
        {
            if ((this._device == null) ||
                !this.IsHandleCreated ||
                this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(this.deviceAccess_AccessChange));
                return;
            }

            // Clearing the device log needs full access. Saving is not restricted here.
            this.btnClear.Enabled = this._device.deviceAccess.Full_Access;
        }

        /// <summary>
        /// After the user confirms, the list is emptied before the device log is cleared. Choosing
        /// No, or having no device, leaves both unchanged.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (this._device != null)
            {
                var dr = MessageBox.Show("Are you sure you want to clear the log?",
                    "Confirm Clear Log",
                    MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    this.lvEvents.Items.Clear();
                    (this._device as faultLogDevice).faultLogGet.clearLog();
                }
            }
        }

        /// <summary>
        /// The dialog options are set again on every click, before the dialog is shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.AddExtension = true;
            this.saveFileDialog1.CheckPathExists = true;
            this.saveFileDialog1.DefaultExt = "*.xml";
            this.saveFileDialog1.Filter = "DSP XML Log File (*.xml)|*.xml";
            this.saveFileDialog1.Title = "Save Fault Log to XML File";
            this.saveFileDialog1.OverwritePrompt = true;
            DialogResult result = this.saveFileDialog1.ShowDialog();

            // Cancelling, an empty file name or no device writes nothing.
            if (result == DialogResult.OK && this.saveFileDialog1.FileName != "" && this._device != null)
            {
                // OpenFile creates or overwrites the chosen file. The log is passed a UTF-8
                // encoding that emits no byte-order mark.
                using (Stream fileStream = this.saveFileDialog1.OpenFile())
                {
                    (this._device as faultLogDevice).faultLogGet.SaveToStream(fileStream, new UTF8Encoding());
                }
            }
        }

        /// <summary>
        /// The format is stored even when the refresh returns early, so the next rebuild, such as
        /// the one from initDisplay, uses it.
        /// </summary>
        void setTimeFormat(string format)
        {
            this.logListTimeFormat = format;
            this._refreshAllEvents();
        }

        private void buttonAmPm_CheckedChanged(object sender, EventArgs e)
        {
            // Twelve-hour time with designator, e.g. 14:05:09 shows as "02:05:09 PM" in an English
            // culture.
            this.setTimeFormat("hh:mm:ss tt");
        }

        private void button24Hr_CheckedChanged(object sender, EventArgs e)
        {
            // Twenty-four-hour time, e.g. "14:05:09".
            this.setTimeFormat("HH:mm:ss");
        }

        private HelpProvider helpProvider1;
        /// <summary>
        /// Holds either null or a faultLogDevice, as the device setter enforces, and every handler
        /// checks it for null first.
        /// </summary>
        private DalvitraDevice _device;
        private Label label1;
        private ListView lvEvents;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader2;
        private Button btnClear;
        private ColumnHeader columnHeader6;
        private Button button1;
        private SaveFileDialog saveFileDialog1;
        private GroupBox groupBox1;
        private RadioButton buttonAmPm;
        private RadioButton button24Hr;
        private ColumnHeader columnHeader5;
        private readonly IContainer components = null;
        /// <summary>
        /// This must match buttonAmPm, which starts checked.
        /// </summary>
        private string logListTimeFormat = "hh:mm:ss tt";
    }
}
