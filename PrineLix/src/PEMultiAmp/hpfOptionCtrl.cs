/*
 * Shows an hpfOption's high-pass filter setting as three radio buttons and writes the user's
 * choice back to it. The HPFOption and DeviceAccess setters move the event subscriptions to the
 * new object and show its state at once. Later device events arrive through two handlers that
 * return early without a handle and re-post themselves to the UI thread, and OnHandleCreated
 * reruns both to catch up. The buttons are enabled only when ReadOnly is false and the access
 * object grants audio parameter access. Checking a button sets the matching filter value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Delegates;

namespace PrineLix.PEMultiAmp
{
    /// <summary>
    /// Three radio buttons for the high-pass filter setting of an hpfOption. They are enabled by
    /// audio parameter access unless ReadOnly is set.
    /// </summary>
    public class hpfOptionCtrl : UserControl
    {
        public hpfOptionCtrl()
        {
            this.InitializeComponent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The setters may run before the handle exists, when both handlers return early.
            // Calling them here brings the buttons up to date once it does.
            this._hpfOption_onFilterSettingChange();
            this._access_AccessChange();
        }

        /// <summary>
        /// The border is drawn before base.OnPaint, which raises the Paint event, so handlers of
        /// that event draw over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using(var pen = new Pen(Color.Black, 1)){
                // Width - 1 keeps the right and bottom edges inside the control, e.g. a Width of
                // 101 draws x from 0 to 100.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Setting null detaches the old object and leaves the buttons enabled or disabled as they
        /// last were.
        /// </summary>
        public deviceAccess DeviceAccess
        {
            get { return this._access; }
            set
            {
                // Detach from the old object first so its events stop updating this control.
                if (this._access != null)
                {
                    this._access.AccessChange -= this._access_AccessChange;
                }
                this._access = value;
                if (this._access != null)
                {
                    this._access.AccessChange += this._access_AccessChange;
                    this._access_AccessChange();
                }
            }
        }

        /// <summary>
        /// Setting null detaches the old object and leaves the last checked button as it is. The
        /// radio handlers then write nothing, because _hpfOption is null.
        /// </summary>
        public hpfOption HPFOption
        {
            get { return this._hpfOption; }
            set
            {
                // As with DeviceAccess, the old hpfOption is detached before the new one is
                // attached and shown.
                if (this._hpfOption != null)
                {
                    this._hpfOption.onFilterSettingChange -= this._hpfOption_onFilterSettingChange;
                }
                this._hpfOption = value;
                if (this._hpfOption != null)
                {
                    this._hpfOption.onFilterSettingChange += this._hpfOption_onFilterSettingChange;
                    this._hpfOption_onFilterSettingChange();
                }
            }
        }

        public bool ReadOnly
        {
            get { return this._readOnly; }
            set
            {
                this._readOnly = value;
                // ReadOnly disables the buttons whatever the access rights allow, and takes effect
                // at once.
                this._access_AccessChange();
            }
        }

        /// <summary>
        /// All three buttons share one rule: they are enabled when the control is not read-only and
        /// access grants audio parameters. E.g. ReadOnly false with access enables them, while
        /// ReadOnly true or no access disables all three. With no access object the buttons stay as
        /// they were.
        /// </summary>
        private void _access_AccessChange()
        {
            if ((this._access == null) ||
                this.IsDisposed ||
                !this.IsHandleCreated)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(this._access_AccessChange));
                return;
            }

            this.rb400Hz.Enabled = !this._readOnly && this._access.Audio_Parameter_Access;
            this.rb80Hz.Enabled = !this._readOnly && this._access.Audio_Parameter_Access;
            this.rbBypass.Enabled = !this._readOnly && this._access.Audio_Parameter_Access;
        }

        /// <summary>
        /// Turns the option's current FilterSettings into a checked button, so the display follows
        /// changes made elsewhere.
        /// </summary>
        private void _hpfOption_onFilterSettingChange()
        {
            if ((this._hpfOption == null) ||
                this.IsDisposed ||
                !this.IsHandleCreated)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(this._hpfOption_onFilterSettingChange));
                return;
            }

            // A setting other than these three leaves the buttons as they are.
            switch ((hpfOption.HPF_FILTER_SETTINGS) this._hpfOption.FilterSettings)
            {
                case hpfOption.HPF_FILTER_SETTINGS.HPF_80HZ:
                    // Checking a button here raises its CheckedChanged, which writes the same
                    // setting back to the device.
                    this.rb80Hz.Checked = true;
                    break;
                case hpfOption.HPF_FILTER_SETTINGS.HPF_BYPASS:
                    this.rbBypass.Checked = true;
                    break;
                case hpfOption.HPF_FILTER_SETTINGS.HPF_400HZ:
                    this.rb400Hz.Checked = true;
                    break;
            }
        }

        private void rb80Hz_CheckedChanged(object sender, EventArgs e)
        {
            // This acts only when the button becomes checked, so the sibling that unchecks at the
            // same time sends nothing.
            if ((this._hpfOption != null) &&
                this.rb80Hz.Checked)
            {
                this._hpfOption.FilterSettings = hpfOption.HPF_FILTER_SETTINGS.HPF_80HZ;
            }
        }

        private void rbBypass_CheckedChanged(object sender, EventArgs e)
        {
            if ((this._hpfOption != null) &&
                this.rbBypass.Checked)
            {
                this._hpfOption.FilterSettings = hpfOption.HPF_FILTER_SETTINGS.HPF_BYPASS;
            }
        }

        private void rb400Hz_CheckedChanged(object sender, EventArgs e)
        {
            if ((this._hpfOption != null) &&
                this.rb400Hz.Checked)
            {
                this._hpfOption.FilterSettings = hpfOption.HPF_FILTER_SETTINGS.HPF_400HZ;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rb80Hz = new System.Windows.Forms.RadioButton();
            this.rbBypass = new System.Windows.Forms.RadioButton();
            this.rb400Hz = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rb80Hz
            // 
            this.rb80Hz.AutoSize = true;
            this.rb80Hz.Location = new System.Drawing.Point(3, 25);
            this.rb80Hz.Name = "rb80Hz";
            this.rb80Hz.Size = new System.Drawing.Size(70, 17);
            this.rb80Hz.TabIndex = 0;
            this.rb80Hz.TabStop = true;
            this.rb80Hz.Text = "80Hz Hpf";
            this.rb80Hz.UseVisualStyleBackColor = true;
            this.rb80Hz.CheckedChanged += new System.EventHandler(this.rb80Hz_CheckedChanged);
            // 
            // rbBypass
            // 
            this.rbBypass.AutoSize = true;
            this.rbBypass.Location = new System.Drawing.Point(3, 44);
            this.rbBypass.Name = "rbBypass";
            this.rbBypass.Size = new System.Drawing.Size(59, 17);
            this.rbBypass.TabIndex = 1;
            this.rbBypass.TabStop = true;
            this.rbBypass.Text = "Bypass";
            this.rbBypass.UseVisualStyleBackColor = true;
            this.rbBypass.CheckedChanged += new System.EventHandler(this.rbBypass_CheckedChanged);
            // 
            // rb400Hz
            // 
            this.rb400Hz.AutoSize = true;
            this.rb400Hz.Location = new System.Drawing.Point(3, 63);
            this.rb400Hz.Name = "rb400Hz";
            this.rb400Hz.Size = new System.Drawing.Size(76, 17);
            this.rb400Hz.TabIndex = 2;
            this.rb400Hz.TabStop = true;
            this.rb400Hz.Text = "400Hz Hpf";
            this.rb400Hz.UseVisualStyleBackColor = true;
            this.rb400Hz.CheckedChanged += new System.EventHandler(this.rb400Hz_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "High Pass Filter";
            // 
            // hpfOptionCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rb400Hz);
            this.Controls.Add(this.rbBypass);
            this.Controls.Add(this.rb80Hz);
            this.Name = "hpfOptionCtrl";
            this.Size = new System.Drawing.Size(101, 90);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// These stay null until they are set through their properties, and each handler checks its
        /// field for null before use.
        /// </summary>
        private deviceAccess _access;
        private hpfOption _hpfOption;
        /// <summary>
        /// False by default, so the buttons follow the access rights alone until ReadOnly is set.
        /// </summary>
        private bool _readOnly;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rb80Hz;
        private System.Windows.Forms.RadioButton rbBypass;
        private System.Windows.Forms.RadioButton rb400Hz;
        private System.Windows.Forms.Label label1;
    }
}
