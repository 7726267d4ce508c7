/*
 * Takes a preset name and number, then saves the current settings under that name to the same
 * preset number on every online, preset-capable device. initDisplay fills the number list once
 * both the window handle and DeviceManager exist. Its first selection copies that preset's stored
 * name into the name box through cmbPreset_SelectedIndexChanged. Save checks device eligibility
 * again when it is clicked, sets each device's working name, then saves and closes.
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
    /// Dialog that saves current settings to one preset number, under one name, on every online
    /// device that supports presets.
    /// </summary>
    public class frmProjectPresetSave : Form
    {
        #region Variables
        private DalvitraDeviceManager _devMan;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbPreset;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtPresetName;
        /// <summary>
        /// Owned by components, so it is disposed with the form.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        #endregion

        #region Constructors

        public frmProjectPresetSave()
        {
            InitializeComponent();

            this.Icon = Images.getDalvitraIcon();
        }

        #endregion

        #region Protected Functions
        /// <summary>
        /// Either this or the DeviceManager setter supplies the second prerequisite. The guard in
        /// initDisplay makes the earlier of the two calls do nothing.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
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
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbPreset = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtPresetName = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(115, 134);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 38);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbPreset
            // 
            this.cmbPreset.FormattingEnabled = true;
            this.cmbPreset.Location = new System.Drawing.Point(12, 85);
            this.cmbPreset.Name = "cmbPreset";
            this.cmbPreset.Size = new System.Drawing.Size(124, 21);
            this.cmbPreset.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cmbPreset, "Preset to Save Current Settings to in All Online Devices");
            this.cmbPreset.SelectedIndexChanged += new System.EventHandler(this.cmbPreset_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 134);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(97, 38);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save Project Preset";
            this.toolTip1.SetToolTip(this.btnSave, "Save the current settings in all Online Devices to the specified Preset with the Specified Name.");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtPresetName
            // 
            this.txtPresetName.Location = new System.Drawing.Point(12, 27);
            this.txtPresetName.Name = "txtPresetName";
            this.txtPresetName.Size = new System.Drawing.Size(175, 20);
            this.txtPresetName.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtPresetName, "Preset Name used when saving the current settings to the specified preset to all online devices.");
            // 
            // label1
            // 
            this.label1.AutoSize = false;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Preset Name";
            // 
            // label2
            // 
            this.label2.AutoSize = false;
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Preset Number";
            // 
            // frmProjectPresetSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 184);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPresetName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbPreset);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmProjectPresetSave";
            this.Text = "Project Preset Save";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void initDisplay()
        {
            // No manager, no handle or a disposed form ends the call, since BeginInvoke below
            // needs the handle.
            if ((_devMan == null) || (!IsHandleCreated || IsDisposed))
            {
                return;
            }

            if (InvokeRequired)
            {
                // Marshals to the UI thread so the combo and the name box are only touched there.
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
                    // Same eligibility test as btnSave_Click. Changing only one of them would list
                    // presets from devices that are not saved to, or the reverse.
                    if (!(dev.deviceAccess.Failed || dev.deviceAccess.Offline) && dev.presetSupported)
                    {
                        // Smallest preset count among eligible devices, so every listed number
                        // exists on all of them.
                        if (dev.numPresets < numberOfPresets)
                        {
                            numberOfPresets = dev.numPresets;
                        }

                        if (null == refDev)
                        {
                            refDev = dev;
                        }
                    }
                }

                // Cleared first so a repeated call rebuilds the list rather than appending to it.
                cmbPreset.Items.Clear();

                if (null != refDev)
                {
                    // Entries are names read from the first eligible device. With counts of 16 and
                    // 8, entries 0 to 7 are shown.
                    for (int i = 0; i < numberOfPresets; i++)
                    {
                        cmbPreset.Items.Add(refDev.getPresetName(i));
                    }

                    // This raises SelectedIndexChanged, which pre-fills the name box with preset
                    // 1's current name.
                    cmbPreset.SelectedIndex = 0;
                }
                else
                {
                    // With Save disabled, only Cancel or closing the window leaves the form.
                    MessageBox.Show("No Online Devices Support Presets, Project Save not possible", "No Online Devices", MessageBoxButtons.OK, MessageBoxIcon.Error); btnSave.Enabled = false;
                }
            }
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Unlike recall, there is no confirmation before writing to every device.
            if ((_devMan != null) && (cmbPreset.SelectedIndex >= 0))
            {
                foreach (DalvitraDevice dev in _devMan.devices.Values)
                {
                    if (!(dev.deviceAccess.Failed || dev.deviceAccess.Offline) && dev.presetSupported)
                    {
                        // Each device gets the same name before its save call.
                        dev.workingPresetName = txtPresetName.Text;

                        // The combo position is passed as the preset index with no offset. It
                        // matches the index used when that preset's name was read.
                        dev.savePresetProtea(cmbPreset.SelectedIndex, false);
                    }
                }
            }

            // Closes after saving, and also when a missing manager or selection made saving
            // impossible.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close alone does not dispose a form shown with ShowDialog, so Dispose releases it
            // and its tooltip. Disposing an already disposed form has no further effect.
            Close(); Dispose();
        }

        /// <summary>
        /// SelectedItem is read with as string, so a non-string item leaves the name box empty.
        /// </summary>
        private void cmbPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the preset replaces any typed name with the name stored on the first
            // eligible device.
            txtPresetName.Text = (cmbPreset.SelectedItem as string);
        }
    }
}
