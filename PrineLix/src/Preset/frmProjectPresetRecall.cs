/*
 * Lists the preset numbers shared by the online, preset-capable devices and recalls the chosen one
 * on all of them. initDisplay builds the list once both the window handle and DeviceManager exist,
 * so whichever of OnHandleCreated or the setter runs second fills it. The combo position is the
 * 0-based preset number passed to each device. Recall checks again which devices are eligible when
 * it is clicked, then closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Delegates;
using ImageLibrary;

namespace PrineLix.Preset
{
    /// <summary>
    /// Dialog that recalls one preset number on every online device that supports presets.
    /// </summary>
    public class frmProjectPresetRecall : Form
    {
        #region Variables
        /// <summary>
        /// Supplies the devices for both listing and recall. It is null until DeviceManager is set,
        /// and while it is null neither initDisplay nor btnRecall_Click touches the devices.
        /// </summary>
        private DalvitraDeviceManager _devMan;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnRecall;
        private System.Windows.Forms.ComboBox cmbPreset;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        #endregion

        #region Constructors

        public frmProjectPresetRecall()
        {
            InitializeComponent();

            this.Icon = Images.getDalvitraIcon();
        }

        #endregion

        #region Protected Functions
        protected override void OnHandleCreated(EventArgs e)
        {
            // initDisplay runs both here and in the DeviceManager setter. It returns early until
            // both the handle and the manager exist, so whichever comes second fills the list.
            base.OnHandleCreated(e); initDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Assigning null stores it but does not clear the list. The old entries stay shown, and
        /// Recall then only closes the form.
        /// </summary>
        public DalvitraDeviceManager DeviceManager
        {
            get
            {
                return _devMan;
            }
            set
            {
                _devMan = value;

                if (_devMan != null)
                {
                    initDisplay();
                }
            }
        }
        #endregion

        #region Private Functions
        private void InitializeComponent()
        {
            this.btnRecall = new System.Windows.Forms.Button();
            this.cmbPreset = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnRecall
            // 
            this.btnRecall.Location = new System.Drawing.Point(7, 77);
            this.btnRecall.Name = "btnRecall";
            this.btnRecall.Size = new System.Drawing.Size(97, 45);
            this.btnRecall.TabIndex = 0;
            this.btnRecall.Text = "Project Recall Preset";
            this.btnRecall.UseVisualStyleBackColor = true;
            this.btnRecall.Click += new System.EventHandler(this.btnRecall_Click);
            // 
            // cmbPreset
            // 
            this.cmbPreset.FormattingEnabled = true;
            this.cmbPreset.Location = new System.Drawing.Point(12, 32);
            this.cmbPreset.Name = "cmbPreset";
            this.cmbPreset.Size = new System.Drawing.Size(158, 21);
            this.cmbPreset.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(136, 77);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 45);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Preset";
            // 
            // frmProjectPresetRecall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 133);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbPreset);
            this.Controls.Add(this.btnRecall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmProjectPresetRecall";
            this.Text = "Project Preset Recall";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void initDisplay()
        {
            // Calls made before the handle exists are left for OnHandleCreated, and calls after
            // disposal are dropped. BeginInvoke and the combo updates below need a live handle.
            if ((_devMan == null) || (!IsHandleCreated || IsDisposed))
            {
                return;
            }

            if (InvokeRequired)
            {
                // Re-enters on the UI thread when DeviceManager is set from another thread.
                BeginInvoke(new delegateUIEvent(initDisplay));
            }
            else
            {
                // Starts at the largest int so that any eligible device lowers it. The list is
                // filled only when an eligible device was found.
                int numberOfPresets = int.MaxValue;

                DalvitraDevice refDev = null;

                foreach (DalvitraDevice dev in _devMan.devices.Values)
                {
                    // A device counts only when its access is neither failed nor offline and it
                    // supports presets. btnRecall_Click repeats this test, so the two must change
                    // together.
                    if (!(dev.deviceAccess.Failed || dev.deviceAccess.Offline) && dev.presetSupported)
                    {
                        // The list length is the smallest preset count among eligible devices, so
                        // every number shown exists on all of them.
                        if(dev.numPresets < numberOfPresets)
                        {
                            numberOfPresets = dev.numPresets;
                        }

                        if(null == refDev)
                        {
                            refDev = dev;
                        }
                    }
                }

                // Clearing first makes a repeated call, such as a second DeviceManager assignment,
                // rebuild the list instead of appending to it.
                cmbPreset.Items.Clear();

                if (null != refDev)
                {
                    // With eligible devices holding 16 and 8 presets, numberOfPresets is 8 and
                    // indices 0 to 7 are listed.
                    for (int i = 0; i < numberOfPresets; i++)
                    {
                        // Names come only from the first eligible device.
                        cmbPreset.Items.Add(refDev.getPresetName(i));
                    }

                    // Preselecting index 0 lets Recall act without the user picking a preset.
                    cmbPreset.SelectedIndex = 0;
                }
                else
                {
                    // With Recall disabled, Cancel is the way out and the list stays empty.
                    MessageBox.Show("No Online Devices Support Presets, Project Save not possible", "No Online Devices", MessageBoxButtons.OK, MessageBoxIcon.Error); btnRecall.Enabled = false;
                }
            }
        }
        #endregion

        private void btnRecall_Click(object sender, EventArgs e)
        {
            // With no manager or no selection, no prompt appears and the form just closes.
            if ((_devMan != null) && (cmbPreset.SelectedIndex >= 0))
            {
                // Only Yes proceeds. No and Cancel fall through to Close.
                if(MessageBox.Show("You are about to recall Preset Number " + (cmbPreset.SelectedIndex + 1) + 
                    " From All Online Devices. Do you wish to continue?", "Recall", MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Devices are tested again here rather than taken from initDisplay, so a
                    // device that went offline after the list was built is skipped.
                    foreach (DalvitraDevice dev in _devMan.devices.Values)
                    {
                        if (!(dev.deviceAccess.Failed || dev.deviceAccess.Offline) && dev.presetSupported)
                        {
                            // SelectedIndex is 0-based; the prompt shows it plus 1.
                            dev.recallPresetProtea(cmbPreset.SelectedIndex, false);
                        }
                    }
                }
            }

            // Closes whether or not anything was recalled.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
