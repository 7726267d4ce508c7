/*
 * Lets the user pick the input source of an AmpDSPDevice in a fixed, always-on-top dialog with
 * eight radio buttons, each standing for one INPUT_SOURCES value (analog, AES/EBU, or AES/EBU with
 * analog backup, at a given rate). Assigning the device property wires the form to a device: it
 * reads the current source into the buttons, applies the access rights, and subscribes to the
 * device's source-change, access-change and disposing events. A click writes the chosen source to
 * the device and then reads it back, so the checked button follows what the device reports. Device
 * notifications are queued onto the UI thread with BeginInvoke, and when the device is disposed
 * the form closes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using ImageLibrary;

namespace PrineLix.AudioControls
{
    public class frmSamplingFreq : System.Windows.Forms.Form
    {
        public frmSamplingFreq()
        {
            InitializeComponent();

            // Only direct children get this handler, and these are the eight radio buttons added
            // in InitializeComponent, so Escape closes the form whenever one of them has focus.
            foreach (Control c in this.Controls)
                c.KeyDown += new KeyEventHandler(_KeyDown);
        }

        private void _KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Device whose input source is shown; it is null until the device property is set and
        /// again after disposal, and each method that reads it checks for null first.
        /// </summary>
        private AmpDSPDevice _device;

        protected override void Dispose(bool disposing)
        {
            // Detaching from the device stops its events from reaching this form, and dropping the
            // reference keeps the form from holding on to the device after disposal.
            if (disposing)
                device = null;
            // On the finalizer path (disposing false) only the field is cleared, so no handlers on
            // the device are touched.
            _device = null;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbAnalog96k = new System.Windows.Forms.RadioButton();
            this.rbAnalog48K = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rbDigital441k = new System.Windows.Forms.RadioButton();
            this.rbDigital48k = new System.Windows.Forms.RadioButton();
            this.rbdigital96k = new System.Windows.Forms.RadioButton();
            this.rbDigital882k = new System.Windows.Forms.RadioButton();
            this.rbDigiWAna96k = new System.Windows.Forms.RadioButton();
            this.rbdigiWAna48k = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbAnalog96k
            // 
            this.rbAnalog96k.BackColor = System.Drawing.Color.Transparent;
            this.rbAnalog96k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbAnalog96k.ForeColor = System.Drawing.Color.Black;
            this.rbAnalog96k.Location = new System.Drawing.Point(12, 75);
            this.rbAnalog96k.Name = "rbAnalog96k";
            this.rbAnalog96k.Size = new System.Drawing.Size(217, 27);
            this.rbAnalog96k.TabIndex = 10;
            this.rbAnalog96k.Text = "Analog  96 kHz";
            this.rbAnalog96k.UseVisualStyleBackColor = false;
            this.rbAnalog96k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // rbAnalog48K
            // 
            this.rbAnalog48K.BackColor = System.Drawing.Color.Transparent;
            this.rbAnalog48K.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbAnalog48K.ForeColor = System.Drawing.Color.Black;
            this.rbAnalog48K.Location = new System.Drawing.Point(12, 48);
            this.rbAnalog48K.Name = "rbAnalog48K";
            this.rbAnalog48K.Size = new System.Drawing.Size(217, 27);
            this.rbAnalog48K.TabIndex = 9;
            this.rbAnalog48K.Text = "Analog  48 kHz";
            this.rbAnalog48K.UseVisualStyleBackColor = false;
            this.rbAnalog48K.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // rbDigital441k
            // 
            this.rbDigital441k.BackColor = System.Drawing.Color.Transparent;
            this.rbDigital441k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbDigital441k.ForeColor = System.Drawing.Color.Black;
            this.rbDigital441k.Location = new System.Drawing.Point(12, 115);
            this.rbDigital441k.Name = "rbDigital441k";
            this.rbDigital441k.Size = new System.Drawing.Size(217, 27);
            this.rbDigital441k.TabIndex = 14;
            this.rbDigital441k.Text = "AES/EBU  44.1 kHz";
            this.rbDigital441k.UseVisualStyleBackColor = false;
            this.rbDigital441k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // rbDigital48k
            // 
            this.rbDigital48k.BackColor = System.Drawing.Color.Transparent;
            this.rbDigital48k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbDigital48k.ForeColor = System.Drawing.Color.Black;
            this.rbDigital48k.Location = new System.Drawing.Point(12, 142);
            this.rbDigital48k.Name = "rbDigital48k";
            this.rbDigital48k.Size = new System.Drawing.Size(217, 27);
            this.rbDigital48k.TabIndex = 15;
            this.rbDigital48k.Text = "AES/EBU  48    kHz";
            this.rbDigital48k.UseVisualStyleBackColor = false;
            this.rbDigital48k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // rbdigital96k
            // 
            this.rbdigital96k.BackColor = System.Drawing.Color.Transparent;
            this.rbdigital96k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbdigital96k.ForeColor = System.Drawing.Color.Black;
            this.rbdigital96k.Location = new System.Drawing.Point(12, 196);
            this.rbdigital96k.Name = "rbdigital96k";
            this.rbdigital96k.Size = new System.Drawing.Size(217, 27);
            this.rbdigital96k.TabIndex = 16;
            this.rbdigital96k.Text = "AES/EBU  96    kHz";
            this.rbdigital96k.UseVisualStyleBackColor = false;
            this.rbdigital96k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // rbDigital882k
            // 
            this.rbDigital882k.BackColor = System.Drawing.Color.Transparent;
            this.rbDigital882k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbDigital882k.ForeColor = System.Drawing.Color.Black;
            this.rbDigital882k.Location = new System.Drawing.Point(12, 169);
            this.rbDigital882k.Name = "rbDigital882k";
            this.rbDigital882k.Size = new System.Drawing.Size(217, 27);
            this.rbDigital882k.TabIndex = 17;
            this.rbDigital882k.Text = "AES/EBU  88.2 kHz";
            this.rbDigital882k.UseVisualStyleBackColor = false;
            this.rbDigital882k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // rbDigiWAna96k
            // 
            this.rbDigiWAna96k.BackColor = System.Drawing.Color.Transparent;
            this.rbDigiWAna96k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbDigiWAna96k.ForeColor = System.Drawing.Color.Black;
            this.rbDigiWAna96k.Location = new System.Drawing.Point(12, 268);
            this.rbDigiWAna96k.Name = "rbDigiWAna96k";
            this.rbDigiWAna96k.Size = new System.Drawing.Size(217, 27);
            this.rbDigiWAna96k.TabIndex = 18;
            this.rbDigiWAna96k.Text = "AES/EBU w/ Analog Backup  96 kHz";
            this.rbDigiWAna96k.UseVisualStyleBackColor = false;
            this.rbDigiWAna96k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // rbdigiWAna48k
            // 
            this.rbdigiWAna48k.BackColor = System.Drawing.Color.Transparent;
            this.rbdigiWAna48k.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbdigiWAna48k.ForeColor = System.Drawing.Color.Black;
            this.rbdigiWAna48k.Location = new System.Drawing.Point(12, 241);
            this.rbdigiWAna48k.Name = "rbdigiWAna48k";
            this.rbdigiWAna48k.Size = new System.Drawing.Size(217, 27);
            this.rbdigiWAna48k.TabIndex = 19;
            this.rbdigiWAna48k.Text = "AES/EBU w/ Analog Backup  48 kHz";
            this.rbdigiWAna48k.UseVisualStyleBackColor = false;
            this.rbdigiWAna48k.Click += new System.EventHandler(this.rbAnalog48K_Click);
            // 
            // frmSamplingFreq
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(234, 304);
            this.Controls.Add(this.rbdigiWAna48k);
            this.Controls.Add(this.rbDigiWAna96k);
            this.Controls.Add(this.rbDigital882k);
            this.Controls.Add(this.rbdigital96k);
            this.Controls.Add(this.rbDigital48k);
            this.Controls.Add(this.rbDigital441k);
            this.Controls.Add(this.rbAnalog48K);
            this.Controls.Add(this.rbAnalog96k);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmSamplingFreq";
            this.Text = "DSP Source Selection";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbAnalog96k;
        private System.Windows.Forms.RadioButton rbAnalog48K;
        private System.Windows.Forms.RadioButton rbDigital441k;
        private System.Windows.Forms.RadioButton rbDigital48k;
        private System.Windows.Forms.RadioButton rbdigital96k;
        private System.Windows.Forms.RadioButton rbDigital882k;
        private System.Windows.Forms.RadioButton rbDigiWAna96k;
        private System.Windows.Forms.RadioButton rbdigiWAna48k;


        private void ChangeSF()
        {
            if (_device != null)
            {
                if (rbAnalog48K.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.ANALOG_48K;
                else if (rbAnalog96k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.ANALOG_96K;
                else if (rbDigital441k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_44_1K;
                else if (rbDigital48k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_48K;
                else if (rbDigital882k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_88_2K;
                else if (rbdigital96k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_96K;
                else if (rbdigiWAna48k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_W_ANA_48K;
                else if (rbDigiWAna96k.Checked)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_W_ANA_96K;
            }
        }

        /// <summary>
        /// Mirrors _device.InputSource into the buttons. Setting one button's Checked clears its
        /// siblings in the same container, so each known case sets only one button. A value outside
        /// the eight known sources unchecks every button, so no choice is shown. With no device,
        /// nothing changes.
        /// </summary>
        private void UpdateRb()
        {
            if (_device != null)
            {
                switch (_device.InputSource)
                {
                    case AmpDSPDevice.INPUT_SOURCES.ANALOG_48K:
                        rbAnalog48K.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.ANALOG_96K:
                        rbAnalog96k.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.AES_44_1K:
                        rbDigital441k.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.AES_48K:
                        rbDigital48k.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.AES_88_2K:
                        rbDigital882k.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.AES_96K:
                        rbdigital96k.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.AES_W_ANA_48K:
                        rbdigiWAna48k.Checked = true;
                        break;
                    case AmpDSPDevice.INPUT_SOURCES.AES_W_ANA_96K:
                        rbDigiWAna96k.Checked = true;
                        break;
                    default:
                        rbAnalog48K.Checked = false;
                        rbAnalog96k.Checked = false;
                        rbDigital441k.Checked = false;
                        rbDigital48k.Checked = false;
                        rbDigital882k.Checked = false;
                        rbdigital96k.Checked = false;
                        rbdigiWAna48k.Checked = false;
                        rbDigiWAna96k.Checked = false;
                        break;
                }
            }
        }

        public AmpDSPDevice device
        {
            get { return _device; }
            set
            {
                // The old device's three handlers are removed before the field is replaced, so
                // events from a device this form no longer shows cannot update it; assigning null
                // therefore just detaches.
                if (_device != null)
                {
                    _device.onInputSourceChange -= onSamplingFreqUpdate;
                    _device.onDisposing -= _device_onDisposing;
                    _device.deviceAccess.AccessChange -= deviceAccess_AccessChange;
                }

                _device = value;

                if (_device != null)
                {
                    // Buttons and their enabled state are filled from the new device before
                    // subscribing, so the form shows the right state even if no event follows.
                    UpdateRb();
                    deviceAccess_AccessChange();
                    _device.deviceAccess.AccessChange += deviceAccess_AccessChange;
                    _device.onInputSourceChange += onSamplingFreqUpdate;
                    _device.onDisposing += _device_onDisposing;
                }
            }
        }

        private void onSamplingFreqUpdate()
        {
            // BeginInvoke needs a window handle and a live form, so a notification that arrives
            // before the handle exists or during disposal is dropped; otherwise UpdateRb is queued
            // to run on the UI thread.
            if (IsHandleCreated && !IsDisposed && !Disposing)
                BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(UpdateRb));
        }

        /// <summary>
        /// Shared Click handler for all eight buttons; the sender's Name picks the source. For
        /// example, clicking "AES/EBU  88.2 kHz" gives Name rbDigital882k and sets AES_88_2K.
        /// </summary>
        private void rbAnalog48K_Click(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // The device is written only when the sender ends up checked and a device is attached.
            if (rb.Checked && _device != null)
            {
                string senderName = rb.Name;

                if (rbAnalog48K.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.ANALOG_48K;
                else if (rbAnalog96k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.ANALOG_96K;
                else if (rbDigital441k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_44_1K;
                else if (rbDigital48k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_48K;
                else if (rbDigital882k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_88_2K;
                else if (rbdigital96k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_96K;
                else if (rbdigiWAna48k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_W_ANA_48K;
                else if (rbDigiWAna96k.Name == senderName)
                    _device.InputSource = AmpDSPDevice.INPUT_SOURCES.AES_W_ANA_96K;
            }
            // The read-back runs even when nothing was written, so the checked button returns to
            // the device's current source; in the example above, a device that now reports
            // AES_88_2K gets rbDigital882k checked.
            UpdateRb();
        }

        /// <summary>
        /// Handler for the device's onDisposing event. Closing and then calling Dispose(true) goes
        /// through the override above, which assigns null to device and so removes this form's
        /// handlers from the device being disposed.
        /// </summary>
        private void _device_onDisposing()
        {
            Close();
            Dispose(true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Draws the dialog title at (16,16), above the first button at y 48; the brush is
            // released by using, while the font comes from ImageLibrary.Images and is not disposed
            // here.
            base.OnPaint(e);
          {
              using (Brush b = new SolidBrush(Color.Black))
              {
                  var font = ImageLibrary.Images.TITLE_FONT;
                  e.Graphics.DrawString("DSP Source Selection", font, b, 16, 16);
              }
          }
          
        }

        private void deviceAccess_AccessChange()
        {
            // Without a handle, BeginInvoke cannot be used, so the enabled state is set directly.
            if (_device == null || this.IsDisposed) return;
            // When this is called from another thread and a handle exists, the method re-queues
            // itself on the UI thread and returns, so Enabled is only set on the thread that owns
            // the controls.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(deviceAccess_AccessChange));
                return;
            }

            // Either Audio_Only_Access or Full_Access enables all eight buttons; any other access
            // state disables them all, so the source cannot be changed from this form.
            if (_device.deviceAccess.Audio_Only_Access || _device.deviceAccess.Full_Access)
            {
                rbAnalog48K.Enabled = true;
                rbAnalog96k.Enabled = true;
                rbDigital441k.Enabled = true;
                rbDigital48k.Enabled = true;
                rbDigital882k.Enabled = true;
                rbdigital96k.Enabled = true;
                rbdigiWAna48k.Enabled = true;
                rbDigiWAna96k.Enabled = true;
            }
            else
            {
                rbAnalog48K.Enabled = false;
                rbAnalog96k.Enabled = false;
                rbDigital441k.Enabled = false;
                rbDigital48k.Enabled = false;
                rbDigital882k.Enabled = false;
                rbdigital96k.Enabled = false;
                rbdigiWAna48k.Enabled = false;
                rbDigiWAna96k.Enabled = false;
                
                
            }
        }
    }
}
