/*
 * A WinForms user control that shows one receiver object's bundle number, its overall status, and
 * the status and format text of eight sub-bundles, and lets the user edit the bundle number. A
 * receiver is attached through the CobarnetReceiver property. Once both a receiver and a window
 * handle exist, initDisplay copies the current values into the child controls and subscribes to
 * the receiver's bundle and status events. Those event handlers move themselves onto the UI thread
 * with BeginInvoke. Editing the number box writes the value back to the receiver, and OnPaint
 * draws the border and the text labels that are not child controls.
 */
namespace PrineLix.CobraNet
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using CalmeVan.Delegates;
    using ImageLibrary;


    public class CobranetReceiverControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The receiver being displayed; while it is null, both event handlers and the
        /// value-changed callback do nothing.
        /// </summary>
        private CalmeVan.Dalvitra_Devices.Cobranet.CobranetRx _cobranetRx;
        private System.Windows.Forms.NumericUpDown numBundle;
        private System.ComponentModel.Container components = null;

        private PrineLix.DisplayControls.TriColorLed ledStatus;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus1;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus2;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus3;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus4;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus5;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus6;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus7;
        private PrineLix.DisplayControls.TriColorLed ledFormatStatus8;
        private System.Windows.Forms.TextBox txtFormat1;
        private System.Windows.Forms.TextBox txtFormat2;
        private System.Windows.Forms.TextBox txtFormat3;
        private System.Windows.Forms.TextBox txtFormat4;
        private System.Windows.Forms.TextBox txtFormat5;
        private System.Windows.Forms.TextBox txtFormat6;
        private System.Windows.Forms.TextBox txtFormat7;
        private System.Windows.Forms.TextBox txtFormat8;

        public CobranetReceiverControl()
        {
            InitializeComponent();

        }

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
        /// Lays out the bundle box, eight disabled format boxes and nine LEDs on an 18-pixel row
        /// grid, with each sub-bundle LED 4 pixels below its text box's top (for example, box 1 at
        /// Y 2 and its LED at Y 6). The bundle box allows 0 to 65279 and starts at 1; its
        /// ValueChanged handler is attached only after Value is set, so that initial 1 is never
        /// written to a receiver.
        /// </summary>
        private void InitializeComponent() {
            this.numBundle = new System.Windows.Forms.NumericUpDown();
            this.txtFormat1 = new System.Windows.Forms.TextBox();
            this.txtFormat2 = new System.Windows.Forms.TextBox();
            this.txtFormat3 = new System.Windows.Forms.TextBox();
            this.txtFormat4 = new System.Windows.Forms.TextBox();
            this.txtFormat5 = new System.Windows.Forms.TextBox();
            this.txtFormat6 = new System.Windows.Forms.TextBox();
            this.txtFormat7 = new System.Windows.Forms.TextBox();
            this.txtFormat8 = new System.Windows.Forms.TextBox();
            this.ledFormatStatus8 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus7 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus6 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus5 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus4 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus3 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus2 = new PrineLix.DisplayControls.TriColorLed();
            this.ledFormatStatus1 = new PrineLix.DisplayControls.TriColorLed();
            this.ledStatus = new PrineLix.DisplayControls.TriColorLed();
            ((System.ComponentModel.ISupportInitialize)(this.numBundle)).BeginInit();
            this.SuspendLayout();
            // 
            // numBundle
            // 
            this.numBundle.Location = new System.Drawing.Point(3, 50);
            this.numBundle.Maximum = new decimal(new int[] {
            65279,
            0,
            0,
            0});
            this.numBundle.Name = "numBundle";
            this.numBundle.Size = new System.Drawing.Size(51, 20);
            this.numBundle.TabIndex = 2;
            this.numBundle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numBundle.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numBundle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBundle.ValueChanged += new System.EventHandler(this.numBundle_ValueChanged);
            // 
            // txtFormat1
            // 
            this.txtFormat1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat1.Enabled = false;
            this.txtFormat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat1.Location = new System.Drawing.Point(71, 2);
            this.txtFormat1.Name = "txtFormat1";
            this.txtFormat1.Size = new System.Drawing.Size(95, 18);
            this.txtFormat1.TabIndex = 231;
            this.txtFormat1.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat2
            // 
            this.txtFormat2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat2.Enabled = false;
            this.txtFormat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat2.Location = new System.Drawing.Point(71, 20);
            this.txtFormat2.Name = "txtFormat2";
            this.txtFormat2.Size = new System.Drawing.Size(95, 18);
            this.txtFormat2.TabIndex = 232;
            this.txtFormat2.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat3
            // 
            this.txtFormat3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat3.Enabled = false;
            this.txtFormat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat3.Location = new System.Drawing.Point(71, 38);
            this.txtFormat3.Name = "txtFormat3";
            this.txtFormat3.Size = new System.Drawing.Size(95, 18);
            this.txtFormat3.TabIndex = 233;
            this.txtFormat3.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat4
            // 
            this.txtFormat4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat4.Enabled = false;
            this.txtFormat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat4.Location = new System.Drawing.Point(71, 56);
            this.txtFormat4.Name = "txtFormat4";
            this.txtFormat4.Size = new System.Drawing.Size(95, 18);
            this.txtFormat4.TabIndex = 234;
            this.txtFormat4.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat5
            // 
            this.txtFormat5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat5.Enabled = false;
            this.txtFormat5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat5.Location = new System.Drawing.Point(71, 74);
            this.txtFormat5.Name = "txtFormat5";
            this.txtFormat5.Size = new System.Drawing.Size(95, 18);
            this.txtFormat5.TabIndex = 235;
            this.txtFormat5.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat6
            // 
            this.txtFormat6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat6.Enabled = false;
            this.txtFormat6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat6.Location = new System.Drawing.Point(71, 92);
            this.txtFormat6.Name = "txtFormat6";
            this.txtFormat6.Size = new System.Drawing.Size(95, 18);
            this.txtFormat6.TabIndex = 236;
            this.txtFormat6.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat7
            // 
            this.txtFormat7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat7.Enabled = false;
            this.txtFormat7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat7.Location = new System.Drawing.Point(71, 110);
            this.txtFormat7.Name = "txtFormat7";
            this.txtFormat7.Size = new System.Drawing.Size(95, 18);
            this.txtFormat7.TabIndex = 237;
            this.txtFormat7.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // txtFormat8
            // 
            this.txtFormat8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFormat8.Enabled = false;
            this.txtFormat8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtFormat8.Location = new System.Drawing.Point(71, 128);
            this.txtFormat8.Name = "txtFormat8";
            this.txtFormat8.Size = new System.Drawing.Size(95, 18);
            this.txtFormat8.TabIndex = 238;
            this.txtFormat8.Text = "20bit/ 48khz/ 1-13ms";
            // 
            // ledFormatStatus8
            // 
            this.ledFormatStatus8.Active = 0;
            this.ledFormatStatus8.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus8.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus8.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus8.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus8.Location = new System.Drawing.Point(172, 132);
            this.ledFormatStatus8.Name = "ledFormatStatus8";
            this.ledFormatStatus8.selected = false;
            this.ledFormatStatus8.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus8.TabIndex = 230;
            // 
            // ledFormatStatus7
            // 
            this.ledFormatStatus7.Active = 0;
            this.ledFormatStatus7.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus7.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus7.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus7.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus7.Location = new System.Drawing.Point(172, 114);
            this.ledFormatStatus7.Name = "ledFormatStatus7";
            this.ledFormatStatus7.selected = false;
            this.ledFormatStatus7.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus7.TabIndex = 229;
            // 
            // ledFormatStatus6
            // 
            this.ledFormatStatus6.Active = 0;
            this.ledFormatStatus6.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus6.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus6.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus6.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus6.Location = new System.Drawing.Point(172, 96);
            this.ledFormatStatus6.Name = "ledFormatStatus6";
            this.ledFormatStatus6.selected = false;
            this.ledFormatStatus6.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus6.TabIndex = 228;
            // 
            // ledFormatStatus5
            // 
            this.ledFormatStatus5.Active = 0;
            this.ledFormatStatus5.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus5.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus5.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus5.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus5.Location = new System.Drawing.Point(172, 78);
            this.ledFormatStatus5.Name = "ledFormatStatus5";
            this.ledFormatStatus5.selected = false;
            this.ledFormatStatus5.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus5.TabIndex = 227;
            // 
            // ledFormatStatus4
            // 
            this.ledFormatStatus4.Active = 0;
            this.ledFormatStatus4.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus4.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus4.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus4.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus4.Location = new System.Drawing.Point(172, 60);
            this.ledFormatStatus4.Name = "ledFormatStatus4";
            this.ledFormatStatus4.selected = false;
            this.ledFormatStatus4.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus4.TabIndex = 226;
            // 
            // ledFormatStatus3
            // 
            this.ledFormatStatus3.Active = 0;
            this.ledFormatStatus3.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus3.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus3.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus3.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus3.Location = new System.Drawing.Point(172, 42);
            this.ledFormatStatus3.Name = "ledFormatStatus3";
            this.ledFormatStatus3.selected = false;
            this.ledFormatStatus3.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus3.TabIndex = 225;
            // 
            // ledFormatStatus2
            // 
            this.ledFormatStatus2.Active = 0;
            this.ledFormatStatus2.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus2.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus2.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus2.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus2.Location = new System.Drawing.Point(172, 24);
            this.ledFormatStatus2.Name = "ledFormatStatus2";
            this.ledFormatStatus2.selected = false;
            this.ledFormatStatus2.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus2.TabIndex = 224;
            // 
            // ledFormatStatus1
            // 
            this.ledFormatStatus1.Active = 0;
            this.ledFormatStatus1.BackColor = System.Drawing.Color.Silver;
            this.ledFormatStatus1.ColorOff = System.Drawing.Color.Lavender;
            this.ledFormatStatus1.ColorOn = System.Drawing.Color.Lime;
            this.ledFormatStatus1.ColorOn1 = System.Drawing.Color.Red;
            this.ledFormatStatus1.Location = new System.Drawing.Point(172, 6);
            this.ledFormatStatus1.Name = "ledFormatStatus1";
            this.ledFormatStatus1.selected = false;
            this.ledFormatStatus1.Size = new System.Drawing.Size(10, 10);
            this.ledFormatStatus1.TabIndex = 223;
            // 
            // ledStatus
            // 
            this.ledStatus.Active = 0;
            this.ledStatus.BackColor = System.Drawing.Color.Silver;
            this.ledStatus.ColorOff = System.Drawing.Color.Lavender;
            this.ledStatus.ColorOn = System.Drawing.Color.Lime;
            this.ledStatus.ColorOn1 = System.Drawing.Color.Red;
            this.ledStatus.Location = new System.Drawing.Point(25, 96);
            this.ledStatus.Name = "ledStatus";
            this.ledStatus.selected = false;
            this.ledStatus.Size = new System.Drawing.Size(10, 10);
            this.ledStatus.TabIndex = 222;
            // 
            // CobranetReceiverControl
            // 
            this.Controls.Add(this.txtFormat8);
            this.Controls.Add(this.txtFormat7);
            this.Controls.Add(this.txtFormat6);
            this.Controls.Add(this.txtFormat5);
            this.Controls.Add(this.txtFormat4);
            this.Controls.Add(this.txtFormat3);
            this.Controls.Add(this.txtFormat2);
            this.Controls.Add(this.txtFormat1);
            this.Controls.Add(this.ledFormatStatus8);
            this.Controls.Add(this.ledFormatStatus7);
            this.Controls.Add(this.ledFormatStatus6);
            this.Controls.Add(this.ledFormatStatus5);
            this.Controls.Add(this.ledFormatStatus4);
            this.Controls.Add(this.ledFormatStatus3);
            this.Controls.Add(this.ledFormatStatus2);
            this.Controls.Add(this.ledFormatStatus1);
            this.Controls.Add(this.ledStatus);
            this.Controls.Add(this.numBundle);
            this.Name = "CobranetReceiverControl";
            this.Size = new System.Drawing.Size(188, 147);
            ((System.ComponentModel.ISupportInitialize)(this.numBundle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// A receiver assigned before the handle existed was not loaded or subscribed by the
        /// property setter, so that work happens here once the handle is created.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            initDisplay();
        }


        /// <summary>
        /// The setter unhooks the previous receiver's events before replacing it, so the old
        /// receiver no longer drives this control. Subscribing to the new receiver is left to
        /// initDisplay, either immediately if the handle exists or later in OnHandleCreated.
        /// Assigning null leaves the last shown values on screen.
        /// </summary>
        public CalmeVan.Dalvitra_Devices.Cobranet.CobranetRx CobarnetReceiver
        {
            get
            {
                return _cobranetRx;
            }
            set
            {
                if (_cobranetRx != null)
                {
                    _cobranetRx.onBundleChange -= _cobranetRx_onBundleChange;
                    _cobranetRx.onStatusChange -= _cobranetRx_onStatusChange;
                }

                _cobranetRx = value;

                if ((_cobranetRx != null) && this.IsHandleCreated)
                {
                    initDisplay();
                }
            }
        }

        /// <summary>
        /// The current bundle and status are pulled in first and only then subscribed to, so the
        /// display is filled even if no change event ever fires. Invalidate repaints the title,
        /// which comes from the receiver's ToString.
        /// </summary>
        private void initDisplay()
        {
            if (_cobranetRx != null)
            {
                _cobranetRx_onBundleChange();
                _cobranetRx_onStatusChange();

                _cobranetRx.onBundleChange += _cobranetRx_onBundleChange;
                _cobranetRx.onStatusChange += _cobranetRx_onStatusChange;

                this.Invalidate();
            }
        }

        /// <summary>
        /// The border uses Width - 1 and Height - 1 because DrawRectangle covers the pixel at its
        /// far edge. Labels are placed relative to the child controls: "Bundle" 14 pixels above the
        /// number box, "Status" 13 pixels above its LED, and digits 1 to 8 sit 10 pixels left of
        /// the format boxes. Moving a control therefore carries its label with it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen outerPen = new Pen(System.Drawing.Color.Black, 1))
            {
                e.Graphics.DrawRectangle(outerPen, 0, 0, this.Width - 1, this.Height - 1);
            }

            using (SolidBrush lightGrayBrush = new SolidBrush(System.Drawing.Color.LightGray))
            {
                e.Graphics.DrawString(this.CobarnetReceiver?.ToString() ?? "Receiver A", Images.REGULAR_LABEL_FONT, lightGrayBrush, 1, 4);

                e.Graphics.DrawString("Bundle", ImageLibrary.Images.REGULAR_LABEL_FONT, lightGrayBrush, 5, numBundle.Location.Y - 14);
                e.Graphics.DrawString("Status", ImageLibrary.Images.REGULAR_LABEL_FONT, lightGrayBrush, 9, ledStatus.Location.Y - 13);

                using (Font labelFont = new Font("Microsoft Sans Serif", 9, GraphicsUnit.Pixel))
                {
                    e.Graphics.DrawString("1", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat1.Location.Y);
                    e.Graphics.DrawString("2", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat2.Location.Y);
                    e.Graphics.DrawString("3", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat3.Location.Y);
                    e.Graphics.DrawString("4", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat4.Location.Y);
                    e.Graphics.DrawString("5", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat5.Location.Y);
                    e.Graphics.DrawString("6", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat6.Location.Y);
                    e.Graphics.DrawString("7", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat7.Location.Y);
                    e.Graphics.DrawString("8", labelFont, lightGrayBrush, txtFormat1.Location.X - 10, txtFormat8.Location.Y);
                }
            }

            base.OnPaint(e);
        }


        /// <summary>
        /// Copies the control's background to all nine LEDs so they blend in; each one is
        /// null-checked before use.
        /// </summary>
        protected override void OnBackColorChanged(System.EventArgs e)
        {
            if (ledStatus != null)
            {
                ledStatus.BackColor = this.BackColor;
            }
            if (ledFormatStatus1 != null)
            {
                ledFormatStatus1.BackColor = this.BackColor;
            }
            if (ledFormatStatus2 != null)
            {
                ledFormatStatus2.BackColor = this.BackColor;
            }
            if (ledFormatStatus3 != null)
            {
                ledFormatStatus3.BackColor = this.BackColor;
            }
            if (ledFormatStatus4 != null)
            {
                ledFormatStatus4.BackColor = this.BackColor;
            }
            if (ledFormatStatus5 != null)
            {
                ledFormatStatus5.BackColor = this.BackColor;
            }
            if (ledFormatStatus6 != null)
            {
                ledFormatStatus6.BackColor = this.BackColor;
            }
            if (ledFormatStatus7 != null)
            {
                ledFormatStatus7.BackColor = this.BackColor;
            }
            if (ledFormatStatus8 != null)
            {
                ledFormatStatus8.BackColor = this.BackColor;
            }

            base.OnBackColorChanged(e);
        }

        /// <summary>
        /// May be raised off the UI thread, so it reposts itself with BeginInvoke and returns. The
        /// guard skips the call when there is no handle or the control is disposed, since
        /// BeginInvoke needs a live handle. Setting numBundle.Value raises ValueChanged, which
        /// writes the same number back to the receiver's Bundle. A bundle outside 0 to 65279 makes
        /// NumericUpDown throw ArgumentOutOfRangeException.
        /// </summary>
        private void _cobranetRx_onBundleChange()
        {
            if ((!this.IsHandleCreated) || this.IsDisposed || this.Disposing || (_cobranetRx == null))
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_cobranetRx_onBundleChange));
                return;
            }
            
            numBundle.Value = _cobranetRx.Bundle;
        }

        /// <summary>
        /// Pushes the user's chosen bundle to the receiver. The cast to int drops nothing, because
        /// the box holds whole numbers from 0 to 65279.
        /// </summary>
        private void numBundle_ValueChanged(object sender, EventArgs e)
        {
            if (_cobranetRx != null)
            {
                _cobranetRx.Bundle = (int)numBundle.Value;
            }
        }

        /// <summary>
        /// Follows the same guard and BeginInvoke pattern as the bundle handler. It then copies the
        /// overall status and the receiver's sub-bundle indexes 0 to 7 into the LED and text-box
        /// pairs numbered 1 to 8.
        /// </summary>
        private void _cobranetRx_onStatusChange()
        {
            if (this.IsDisposed || this.Disposing || (!this.IsHandleCreated) || (_cobranetRx == null))
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_cobranetRx_onStatusChange));
                return;
            }

            ledStatus.Active = _cobranetRx.status;
            ledFormatStatus1.Active = _cobranetRx.getSubBundleStatus(0);
            ledFormatStatus2.Active = _cobranetRx.getSubBundleStatus(1);
            ledFormatStatus3.Active = _cobranetRx.getSubBundleStatus(2);
            ledFormatStatus4.Active = _cobranetRx.getSubBundleStatus(3);
            ledFormatStatus5.Active = _cobranetRx.getSubBundleStatus(4);
            ledFormatStatus6.Active = _cobranetRx.getSubBundleStatus(5);
            ledFormatStatus7.Active = _cobranetRx.getSubBundleStatus(6);
            ledFormatStatus8.Active = _cobranetRx.getSubBundleStatus(7);
            txtFormat1.Text = _cobranetRx.getSubBundleFormatString(0);
            txtFormat2.Text = _cobranetRx.getSubBundleFormatString(1);
            txtFormat3.Text = _cobranetRx.getSubBundleFormatString(2);
            txtFormat4.Text = _cobranetRx.getSubBundleFormatString(3);
            txtFormat5.Text = _cobranetRx.getSubBundleFormatString(4);
            txtFormat6.Text = _cobranetRx.getSubBundleFormatString(5);
            txtFormat7.Text = _cobranetRx.getSubBundleFormatString(6);
            txtFormat8.Text = _cobranetRx.getSubBundleFormatString(7);
        }
    }
}
