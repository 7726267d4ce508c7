/*
 * Lets the user view and edit an amplifier's idle sleep time in a numeric box, keeping the box and
 * the device in step both ways. The constructor loads the value and enabled state from the device,
 * then subscribes to its sleep-time and access events, which Dispose later removes. Both handlers
 * re-post themselves to the UI thread when called from another thread. Edits are written back on
 * value change, focus loss and form closing, but only while access keeps the box enabled.
 */
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Delegates;

namespace PrineLix.PEMultiAmp
{
    public class SleepTimeDialog : Form
    {
        public SleepTimeDialog(PEMultiAmpDevice amp)
        {
            this.InitializeComponent();

            this.amp = amp;

            this.SleepTimeDisplayUpdate();
            this.AccessChange();

            amp.onSleepTimeChange += this.SleepTimeDisplayUpdate;
            amp.deviceAccess.AccessChange += this.AccessChange;
        }

        // update access
        private void AccessChange()
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call without waiting, so the raising thread is not
                // blocked on the UI.
                this.BeginInvoke(new delegateUIEvent(this.AccessChange));
                return;
            }

            this.sleepTimeUpDown.Enabled = this.amp.deviceAccess.Audio_Parameter_Access;
        }

        // show the latest sleep time value
        private void SleepTimeDisplayUpdate()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SleepTimeDisplayUpdateDelegate(this.SleepTimeDisplayUpdate));
                return;
            }

            int seconds = this.amp.IdleSleepTime;
            this.sleepTimeUpDown.Value = seconds;
            // Zero is shown as "(never)"; the box allows 0 to 120.
            this.units.Text = seconds == 0 ? "(never)" : "minutes";
        }

        // update devices when our value changes and we are able to set it
        private void UpdateIfChanged(object sender, System.EventArgs e)
        {
            // A disabled box means no parameter access, so nothing is written, not even on
            // closing.
            if (this.sleepTimeUpDown.Enabled)
            {
                int sleepTime = (int) this.sleepTimeUpDown.Value;
                // Setting Value in SleepTimeDisplayUpdate raises ValueChanged again; this check
                // stops that echo from writing the same value back.
                if (this.amp.IdleSleepTime != sleepTime)
                {
                    this.amp.IdleSleepTime = sleepTime;
                    this.SleepTimeDisplayUpdate();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching stops the device from calling into this form's disposed controls.
                this.amp.onSleepTimeChange -= this.SleepTimeDisplayUpdate;
                this.amp.deviceAccess.AccessChange -= this.AccessChange;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.sleepTimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.units = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize) (this.sleepTimeUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Idle Time Before Sleep";
            // 
            // sleepTimeUpDown
            // 
            this.sleepTimeUpDown.Location = new System.Drawing.Point(15, 28);
            this.sleepTimeUpDown.Maximum = new decimal(new int[]
            {
                120,
                0,
                0,
                0
            });
            this.sleepTimeUpDown.Name = "sleepTimeUpDown";
            this.sleepTimeUpDown.Size = new System.Drawing.Size(50, 20);
            this.sleepTimeUpDown.TabIndex = 1;
            this.sleepTimeUpDown.ValueChanged += this.UpdateIfChanged;
            this.sleepTimeUpDown.Leave += this.UpdateIfChanged;
            // 
            // units
            // 
            this.units.AutoSize = true;
            this.units.Location = new System.Drawing.Point(71, 35);
            this.units.Name = "units";
            this.units.Size = new System.Drawing.Size(43, 13);
            this.units.TabIndex = 2;
            this.units.Text = "minutes";
            // 
            // SleepTimeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(198, 65);
            this.Controls.Add(this.units);
            this.Controls.Add(this.sleepTimeUpDown);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SleepTimeDialog";
            this.ShowIcon = false;
            this.Text = "Idle Time Before Sleep";
            this.FormClosing += this.UpdateIfChanged;
            ((System.ComponentModel.ISupportInitialize) (this.sleepTimeUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private delegate void SleepTimeDisplayUpdateDelegate();

        private PEMultiAmpDevice amp;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown sleepTimeUpDown;
        private System.Windows.Forms.Label units;
    }
}
