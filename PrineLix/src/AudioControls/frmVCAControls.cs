using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;

namespace PrineLix.AudioControls
{
    /// <summary>
    ///  Class to manage VCA controls
    /// </summary>
    public class frmVCAControls : System.Windows.Forms.Form
    {
        /// <summary>
        /// Device-side state for the four channels. Its change events are subscribed only through
        /// the VCALevels setter.
        /// </summary>
        private vcaLevels _vcas;
        private DalvitraLinkManager _linkManager;
        private deviceAccess _access;

        private System.Windows.Forms.TextBox txtLevel4;
        private System.Windows.Forms.TextBox txtLevel3;
        private System.Windows.Forms.TextBox txtLevel2;
        private System.Windows.Forms.TextBox txtLevel1;
        private PrineLix.DisplayControls.ledselectBtn btnMute4;
        private PrineLix.DisplayControls.ledselectBtn btnMute3;
        private PrineLix.DisplayControls.ledselectBtn btnMute2;
        private PrineLix.DisplayControls.ledselectBtn btnMute1;
        private PrineLix.DisplayControls.AVFader fdrVCA4;
        private PrineLix.DisplayControls.AVFader fdrVCA3;
        private PrineLix.DisplayControls.AVFader fdrVCA2;
        private PrineLix.DisplayControls.AVFader fdrVCA1;
        private System.Windows.Forms.TextBox txtVCAName1;
        private System.Windows.Forms.TextBox txtVCAName2;
        private System.Windows.Forms.TextBox txtVCAName3;
        private System.Windows.Forms.TextBox txtVCAName4;
        private System.Windows.Forms.ComboBox cmbLinkGroup2;
        private System.Windows.Forms.ComboBox cmbLinkGroup3;
        private System.Windows.Forms.ComboBox cmbLinkGroup4;
        private System.Windows.Forms.ComboBox cmbLinkGroup1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;
        /// <summary>
        /// Fixed en-US number format, so levels display and parse the same way whatever the user's
        /// culture is. For example, "," is always a thousands separator here, never a decimal
        /// point.
        /// </summary>
        private readonly NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

        public frmVCAControls()
        {
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getGrayBackground();
            // Levels are shown with one decimal place, e.g. -12.5 dB.
            nfi.NumberDecimalDigits = 1;
            // Only direct children of the form are wired here. Escape in any of them closes the
            // dialog.
            foreach (Control c in Controls)
            {
                c.KeyDown += new System.Windows.Forms.KeyEventHandler(_KeyDown);
            }

            Icon = ImageLibrary.Images.getDalvitraIcon();
        }

        /// <summary>
        /// Catch the escape key to close the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }

        /// <summary>
        /// Release the vca levels, link manager and access when this form is disposed
        /// <seealso cref="System.ComponentModel.Component.Dispose(bool disposing)"/>
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Setting the three properties to null runs their setters, which unhook this form's
            // handlers from the device objects. Otherwise later device events would reach a
            // disposed form.
            if (disposing)
            {
                VCALevels = null;
                LinkManager = null;
                Access = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// On paint, draw the labels to label the faders.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {// text lables
            if (!IsDisposed)
            {
                // scale is computed but the label positions below use unscaled pixel values.
                float scale = e.Graphics.DpiX / 96;
                int xLabelOffset = 70;
                int xLabelOffset2 = 222;
                int yLabelOffset = 10;
                // Label rows are placed as fractions of this step below the top of fader 1. The
                // same rows are drawn at two x offsets, one for each pair of faders.
                int step = 72;
                int yPosition = fdrVCA1.Location.Y + yLabelOffset;
                using (SolidBrush br = new SolidBrush(ImageLibrary.Images.AXIS_LABEL_COLOR))
                {
                    e.Graphics.DrawString("+12", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset, yPosition);
                    e.Graphics.DrawString("0 dB", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset, yPosition + (int)(0.6 * step));
                    e.Graphics.DrawString("-20", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset, yPosition + (int)(1.6 * step));
                    e.Graphics.DrawString("-40", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset, yPosition + (int)(2.6 * step));
                    e.Graphics.DrawString("OFF", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset, yPosition + (int)(3.1 * step));

                    e.Graphics.DrawString("+12", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset2, yPosition);
                    e.Graphics.DrawString("0 dB", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset2, yPosition + (int)(0.6 * step));
                    e.Graphics.DrawString("-20", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset2, yPosition + (int)(1.6 * step));
                    e.Graphics.DrawString("-40", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset2, yPosition + (int)(2.6 * step));
                    e.Graphics.DrawString("OFF", ImageLibrary.Images.REGULAR_LABEL_FONT, br, xLabelOffset2, yPosition + (int)(3.1 * step));
                }
                using (SolidBrush br = new SolidBrush(ImageLibrary.Images.TITLE_COLOR))
                {
                    e.Graphics.DrawString("Link Group", ImageLibrary.Images.BOLD_LABEL_FONT, br, 128, cmbLinkGroup1.Location.Y - 4 - ImageLibrary.Images.BOLD_LABEL_FONT.Height);
                    e.Graphics.DrawString("VCA Controls", ImageLibrary.Images.TITLE_FONT, br, 8, 8);
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVCAControls));
            this.txtLevel4 = new System.Windows.Forms.TextBox();
            this.txtLevel3 = new System.Windows.Forms.TextBox();
            this.txtLevel2 = new System.Windows.Forms.TextBox();
            this.txtLevel1 = new System.Windows.Forms.TextBox();
            this.btnMute4 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnMute3 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnMute2 = new PrineLix.DisplayControls.ledselectBtn();
            this.btnMute1 = new PrineLix.DisplayControls.ledselectBtn();
            this.fdrVCA4 = new PrineLix.DisplayControls.AVFader();
            this.fdrVCA3 = new PrineLix.DisplayControls.AVFader();
            this.fdrVCA2 = new PrineLix.DisplayControls.AVFader();
            this.fdrVCA1 = new PrineLix.DisplayControls.AVFader();
            this.cmbLinkGroup1 = new System.Windows.Forms.ComboBox();
            this.cmbLinkGroup2 = new System.Windows.Forms.ComboBox();
            this.cmbLinkGroup3 = new System.Windows.Forms.ComboBox();
            this.cmbLinkGroup4 = new System.Windows.Forms.ComboBox();
            this.txtVCAName1 = new System.Windows.Forms.TextBox();
            this.txtVCAName2 = new System.Windows.Forms.TextBox();
            this.txtVCAName3 = new System.Windows.Forms.TextBox();
            this.txtVCAName4 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtLevel4
            // 
            resources.ApplyResources(this.txtLevel4, "txtLevel4");
            this.txtLevel4.Name = "txtLevel4";
            this.txtLevel4.Leave += new System.EventHandler(this.txtLevel4_Leave);
            this.txtLevel4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLevel4_KeyDown);
            // 
            // txtLevel3
            // 
            resources.ApplyResources(this.txtLevel3, "txtLevel3");
            this.txtLevel3.Name = "txtLevel3";
            this.txtLevel3.Leave += new System.EventHandler(this.txtLevel3_Leave);
            this.txtLevel3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLevel3_KeyDown);
            // 
            // txtLevel2
            // 
            resources.ApplyResources(this.txtLevel2, "txtLevel2");
            this.txtLevel2.Name = "txtLevel2";
            this.txtLevel2.Leave += new System.EventHandler(this.txtLevel2_Leave);
            this.txtLevel2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLevel2_KeyDown);
            // 
            // txtLevel1
            // 
            resources.ApplyResources(this.txtLevel1, "txtLevel1");
            this.txtLevel1.Name = "txtLevel1";
            this.txtLevel1.Leave += new System.EventHandler(this.txtLevel1_Leave);
            this.txtLevel1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLevel1_KeyDown);
            // 
            // btnMute4
            // 
            resources.ApplyResources(this.btnMute4, "btnMute4");
            this.btnMute4.BackColor = System.Drawing.Color.Gainsboro;
            this.btnMute4.checkedColor = System.Drawing.Color.Red;
            this.btnMute4.Name = "btnMute4";
            this.btnMute4.uncheckedColor = System.Drawing.Color.White;
            this.btnMute4.UseVisualStyleBackColor = false;
            this.btnMute4.CheckedChanged += new System.EventHandler(this.btnMute4_CheckedChanged);
            // 
            // btnMute3
            // 
            resources.ApplyResources(this.btnMute3, "btnMute3");
            this.btnMute3.BackColor = System.Drawing.Color.Gainsboro;
            this.btnMute3.checkedColor = System.Drawing.Color.Red;
            this.btnMute3.Name = "btnMute3";
            this.btnMute3.uncheckedColor = System.Drawing.Color.White;
            this.btnMute3.UseVisualStyleBackColor = false;
            this.btnMute3.CheckedChanged += new System.EventHandler(this.btnMute3_CheckedChanged);
            // 
            // btnMute2
            // 
            resources.ApplyResources(this.btnMute2, "btnMute2");
            this.btnMute2.BackColor = System.Drawing.Color.Gainsboro;
            this.btnMute2.checkedColor = System.Drawing.Color.Red;
            this.btnMute2.Name = "btnMute2";
            this.btnMute2.uncheckedColor = System.Drawing.Color.White;
            this.btnMute2.UseVisualStyleBackColor = false;
            this.btnMute2.CheckedChanged += new System.EventHandler(this.btnMute2_CheckedChanged);
            // 
            // btnMute1
            // 
            resources.ApplyResources(this.btnMute1, "btnMute1");
            this.btnMute1.BackColor = System.Drawing.Color.Gainsboro;
            this.btnMute1.checkedColor = System.Drawing.Color.Red;
            this.btnMute1.Name = "btnMute1";
            this.btnMute1.uncheckedColor = System.Drawing.Color.White;
            this.btnMute1.UseVisualStyleBackColor = false;
            this.btnMute1.CheckedChanged += new System.EventHandler(this.btnMute1_CheckedChanged);
            // 
            // fdrVCA4
            // 
            this.fdrVCA4.BackColor = System.Drawing.Color.DarkGray;
            this.fdrVCA4.faderLeftOffset = 0;
            this.fdrVCA4.GrayOnDisable = false;
            this.fdrVCA4.LargeTickMarks = new int[] { 125, 101, 1 };
            resources.ApplyResources(this.fdrVCA4, "fdrVCA4");
            this.fdrVCA4.Maximum = 125;
            this.fdrVCA4.Name = "fdrVCA4";
            this.fdrVCA4.offsetColor = System.Drawing.Color.Green;
            this.fdrVCA4.Selected = false;
            this.fdrVCA4.SmallTickMarks = new int[] { 51, 61, 71, 81, 91, 111, 11, 21, 31, 41 };
            this.fdrVCA4.TickColor = System.Drawing.Color.Black;
            this.fdrVCA4.Value = 0;
            this.fdrVCA4.ZeroValue = 101;
            this.fdrVCA4.ValueChanged += new System.EventHandler(this.fdrVCA4_ValueChanged);
            // 
            // fdrVCA3
            // 
            this.fdrVCA3.BackColor = System.Drawing.Color.DarkGray;
            this.fdrVCA3.faderLeftOffset = 0;
            this.fdrVCA3.GrayOnDisable = false;
            this.fdrVCA3.LargeTickMarks = new int[] { 125, 101, 1 };
            resources.ApplyResources(this.fdrVCA3, "fdrVCA3");
            this.fdrVCA3.Maximum = 125;
            this.fdrVCA3.Name = "fdrVCA3";
            this.fdrVCA3.offsetColor = System.Drawing.Color.Green;
            this.fdrVCA3.Selected = false;
            this.fdrVCA3.SmallTickMarks = new int[] { 51, 61, 71, 81, 91, 111, 11, 21, 31, 41 };
            this.fdrVCA3.TickColor = System.Drawing.Color.Black;
            this.fdrVCA3.Value = 0;
            this.fdrVCA3.ZeroValue = 101;
            this.fdrVCA3.ValueChanged += new System.EventHandler(this.fdrVCA3_ValueChanged);
            // 
            // fdrVCA2
            // 
            this.fdrVCA2.BackColor = System.Drawing.Color.DarkGray;
            this.fdrVCA2.faderLeftOffset = 0;
            this.fdrVCA2.GrayOnDisable = false;
            this.fdrVCA2.LargeTickMarks = new int[] { 125, 101, 1 };
            resources.ApplyResources(this.fdrVCA2, "fdrVCA2");
            this.fdrVCA2.Maximum = 125;
            this.fdrVCA2.Name = "fdrVCA2";
            this.fdrVCA2.offsetColor = System.Drawing.Color.Green;
            this.fdrVCA2.Selected = false;
            this.fdrVCA2.SmallTickMarks = new int[] { 51, 61, 71, 81, 91, 111, 11, 21, 31, 41 };
            this.fdrVCA2.TickColor = System.Drawing.Color.Black;
            this.fdrVCA2.Value = 0;
            this.fdrVCA2.ZeroValue = 101;
            this.fdrVCA2.ValueChanged += new System.EventHandler(this.fdrVCA2_ValueChanged);
            // 
            // fdrVCA1
            // 
            this.fdrVCA1.BackColor = System.Drawing.Color.DarkGray;
            this.fdrVCA1.faderLeftOffset = 0;
            this.fdrVCA1.GrayOnDisable = false;
            this.fdrVCA1.LargeTickMarks = new int[] { 125, 101, 1 };
            resources.ApplyResources(this.fdrVCA1, "fdrVCA1");
            this.fdrVCA1.Maximum = 125;
            this.fdrVCA1.Name = "fdrVCA1";
            this.fdrVCA1.offsetColor = System.Drawing.Color.Green;
            this.fdrVCA1.Selected = false;
            this.fdrVCA1.SmallTickMarks = new int[] { 11, 21, 31, 41, 51, 61, 71, 81, 91, 111 };
            this.fdrVCA1.TickColor = System.Drawing.Color.Black;
            this.fdrVCA1.Value = 0;
            this.fdrVCA1.ZeroValue = 101;
            this.fdrVCA1.ValueChanged += new System.EventHandler(this.fdrVCA1_ValueChanged);
            // 
            // cmbLinkGroup1
            // 
            resources.ApplyResources(this.cmbLinkGroup1, "cmbLinkGroup1");
            this.cmbLinkGroup1.Name = "cmbLinkGroup1";
            this.cmbLinkGroup1.Leave += new System.EventHandler(this.cmbLinkGroup1_Leave);
            this.cmbLinkGroup1.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup1_SelectedIndexChanged);
            this.cmbLinkGroup1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup1_KeyDown);
            // 
            // cmbLinkGroup2
            // 
            resources.ApplyResources(this.cmbLinkGroup2, "cmbLinkGroup2");
            this.cmbLinkGroup2.Name = "cmbLinkGroup2";
            this.cmbLinkGroup2.Leave += new System.EventHandler(this.cmbLinkGroup2_Leave);
            this.cmbLinkGroup2.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup2_SelectedIndexChanged);
            this.cmbLinkGroup2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup2_KeyDown);
            // 
            // cmbLinkGroup3
            // 
            resources.ApplyResources(this.cmbLinkGroup3, "cmbLinkGroup3");
            this.cmbLinkGroup3.Name = "cmbLinkGroup3";
            this.cmbLinkGroup3.Leave += new System.EventHandler(this.cmbLinkGroup3_Leave);
            this.cmbLinkGroup3.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup3_SelectedIndexChanged);
            this.cmbLinkGroup3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup3_KeyDown);
            // 
            // cmbLinkGroup4
            // 
            resources.ApplyResources(this.cmbLinkGroup4, "cmbLinkGroup4");
            this.cmbLinkGroup4.Name = "cmbLinkGroup4";
            this.cmbLinkGroup4.Leave += new System.EventHandler(this.cmbLinkGroup4_Leave);
            this.cmbLinkGroup4.SelectedIndexChanged += new System.EventHandler(this.cmbLinkGroup4_SelectedIndexChanged);
            this.cmbLinkGroup4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLinkGroup4_KeyDown);
            // 
            // txtVCAName1
            // 
            resources.ApplyResources(this.txtVCAName1, "txtVCAName1");
            this.txtVCAName1.Name = "txtVCAName1";
            this.txtVCAName1.Leave += new System.EventHandler(this.txtVCAName1_Leave);
            this.txtVCAName1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName1_KeyDown);
            // 
            // txtVCAName2
            // 
            resources.ApplyResources(this.txtVCAName2, "txtVCAName2");
            this.txtVCAName2.Name = "txtVCAName2";
            this.txtVCAName2.Leave += new System.EventHandler(this.txtVCAName2_Leave);
            this.txtVCAName2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName2_KeyDown);
            // 
            // txtVCAName3
            // 
            resources.ApplyResources(this.txtVCAName3, "txtVCAName3");
            this.txtVCAName3.Name = "txtVCAName3";
            this.txtVCAName3.Leave += new System.EventHandler(this.txtVCAName3_Leave);
            this.txtVCAName3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName3_KeyDown);
            // 
            // txtVCAName4
            // 
            resources.ApplyResources(this.txtVCAName4, "txtVCAName4");
            this.txtVCAName4.Name = "txtVCAName4";
            this.txtVCAName4.Leave += new System.EventHandler(this.txtVCAName4_Leave);
            this.txtVCAName4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVCAName4_KeyDown);
            // 
            // frmVCAControls
            // 
            resources.ApplyResources(this, "$this");
            // The layout lived only in the lost .resx; the SDK's resgen builds only its strings
            // (the texts) for net48, so the positions are set here: one column per VCA, the
            // fader scales painted between the faders of each pair.
            int vcaColumn = 0;
            foreach (System.Windows.Forms.Control[] col in new System.Windows.Forms.Control[][] {
                new System.Windows.Forms.Control[] { txtVCAName1, fdrVCA1, txtLevel1, btnMute1, cmbLinkGroup1 },
                new System.Windows.Forms.Control[] { txtVCAName2, fdrVCA2, txtLevel2, btnMute2, cmbLinkGroup2 },
                new System.Windows.Forms.Control[] { txtVCAName3, fdrVCA3, txtLevel3, btnMute3, cmbLinkGroup3 },
                new System.Windows.Forms.Control[] { txtVCAName4, fdrVCA4, txtLevel4, btnMute4, cmbLinkGroup4 } })
            {
                int x0 = 30 + 76 * vcaColumn++;
                col[0].SetBounds(x0 - 14, 10, 60, 20);
                col[1].SetBounds(x0, 40, 32, 250);
                col[2].SetBounds(x0 - 14, 296, 60, 20);
                col[3].SetBounds(x0 - 14, 320, 60, 24);
                col[4].SetBounds(x0 - 14, 348, 60, 21);
                ((PrineLix.DisplayControls.ledselectBtn)col[3]).Appearance = System.Windows.Forms.Appearance.Button;
            }
            this.ClientSize = new System.Drawing.Size(320, 380);
            this.Controls.Add(this.txtVCAName4);
            this.Controls.Add(this.txtVCAName3);
            this.Controls.Add(this.txtVCAName2);
            this.Controls.Add(this.txtVCAName1);
            this.Controls.Add(this.txtLevel4);
            this.Controls.Add(this.txtLevel3);
            this.Controls.Add(this.txtLevel2);
            this.Controls.Add(this.txtLevel1);
            this.Controls.Add(this.cmbLinkGroup4);
            this.Controls.Add(this.cmbLinkGroup3);
            this.Controls.Add(this.cmbLinkGroup2);
            this.Controls.Add(this.cmbLinkGroup1);
            this.Controls.Add(this.btnMute4);
            this.Controls.Add(this.btnMute3);
            this.Controls.Add(this.btnMute2);
            this.Controls.Add(this.btnMute1);
            this.Controls.Add(this.fdrVCA4);
            this.Controls.Add(this.fdrVCA3);
            this.Controls.Add(this.fdrVCA2);
            this.Controls.Add(this.fdrVCA1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmVCAControls";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Gets and sets the vca levels structure.  When it is set, the form will register
        /// for the nessecary notifications and maintain the display of the controls.
        /// </summary>
        public vcaLevels VCALevels
        {
            get { return _vcas; }
            set
            {
                // Unsubscribe from the old object before replacing it. Removing a freshly created
                // delegate still works, because delegate equality compares target and method.
                if (_vcas != null)
                {
                    _vcas.levelChange -= new CalmeVan.Delegates.delegateChanUIEvent(_vcas_levelChange);
                    _vcas.muteChange -= new CalmeVan.Delegates.delegateChanUIEvent(_vcas_muteChange);
                    _vcas.nameChange -= new CalmeVan.Delegates.delegateChanUIEvent(_vcas_nameChange);
                    _vcas.linkGroupChange -= new CalmeVan.Delegates.delegateChanUIEvent(_vcas_linkGroupChange);
                }
                _vcas = value;
                if (_vcas != null)
                {
                    // Push the current state into the controls before subscribing. Because the
                    // fader and mute handlers compare against the device value first, this refresh
                    // does not send anything back.
                    for (int i = 0; i < _vcas.numberVCAs; i++)
                    {
                        _vcas_levelChange(i);
                        _vcas_muteChange(i);
                        _vcas_nameChange(i);
                    }
                    // Link group selection is not refreshed here. It is refreshed by the
                    // LinkManager setter and by name changes, since the combo items come from the
                    // link manager.
                    _vcas.levelChange += new CalmeVan.Delegates.delegateChanUIEvent(_vcas_levelChange);
                    _vcas.muteChange += new CalmeVan.Delegates.delegateChanUIEvent(_vcas_muteChange);
                    _vcas.nameChange += new CalmeVan.Delegates.delegateChanUIEvent(_vcas_nameChange);
                    _vcas.linkGroupChange += new CalmeVan.Delegates.delegateChanUIEvent(_vcas_linkGroupChange);
                }
            }
        }

        /// <summary>
        /// Gets and sets the link group of this form.  When set, the form will register for the needed 
        ///  notifications and will maintain up to date information on the link group names.
        /// </summary>
        public DalvitraLinkManager LinkManager
        {
            get { return _linkManager; }
            set
            {
                if (_linkManager != null)
                {
                    // Handlers are removed from every group of the old manager, matching the loop
                    // that added them.
                    for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                    {
                        _linkManager.getLinkGroup(i).onNameChange -= new CalmeVan.Delegates.delegateUIEvent(frmVCAControls_onNameChange);
                    }
                }

                _linkManager = value;

                if (_linkManager != null)
                {
                    // Fill the combo boxes now. Afterwards only group name changes trigger a
                    // rebuild.
                    frmVCAControls_onNameChange();

                    for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                    {
                        _linkManager.getLinkGroup(i).onNameChange += new CalmeVan.Delegates.delegateUIEvent(frmVCAControls_onNameChange);
                    }
                }
            }
        }

        /// <summary>
        /// Gets and sets the access rights for this form.  When set this form will register for the 
        /// needed notifications and enable or disable itself based on tthe access rights variables.
        /// </summary>
        public deviceAccess Access
        {
            get { return _access; }
            set
            {
                if (_access != null)
                {
                    _access.AccessChange -= new CalmeVan.Delegates.delegateUIEvent(_access_AccessChange);
                }

                _access = value;

                if (_access != null)
                {
                    // Apply the current rights immediately, then follow later changes.
                    _access_AccessChange();

                    _access.AccessChange += new CalmeVan.Delegates.delegateUIEvent(_access_AccessChange);
                }
            }
        }

        /// <summary>
        /// On vca_levelchanged event, check to see if the UI needs to be updated.  If so then
        /// update the UI.
        /// </summary>
        /// <param name="chan">The channel (0 based) that was changed.</param>
        private void _vcas_levelChange(int chan)
        {
            // Maps a device level in dB onto the fader scale: value = (int)(level * 2) + 101. For
            // example, +12 dB gives 125 (Maximum), 0 dB gives 101 (ZeroValue) and -50 dB gives 1.
            // The cast truncates toward zero, so -0.3 dB gives 101.
            if (_vcas != null)
            {
                switch (chan)
                {
                    case 0:
                        // Anything below -50 dB is shown at the bottom of the fader, which is
                        // labelled OFF.
                        if (_vcas.getLevel(0) >= -50.0)
                            fdrVCA1.Value = ((int)(_vcas.getLevel(0) * 2)) + 101;
                        else
                        {
                            fdrVCA1.Value = fdrVCA1.Minimum;
                        }
                        break;

                    case 1:
                        if (_vcas.getLevel(1) >= -50.0)
                            fdrVCA2.Value = ((int)(_vcas.getLevel(1) * 2)) + 101;
                        else
                        {
                            // Channels 2 to 4 take their minimum from fader 1. All four faders are
                            // set up the same way in InitializeComponent.
                            fdrVCA2.Value = fdrVCA1.Minimum;
                        }
                        break;

                    case 2:
                        if (_vcas.getLevel(2) >= -50.0)
                            fdrVCA3.Value = ((int)(_vcas.getLevel(2) * 2)) + 101;
                        else
                        {
                            fdrVCA3.Value = fdrVCA1.Minimum;
                        }
                        break;

                    case 3:
                        if (_vcas.getLevel(3) >= -50.0)
                            fdrVCA4.Value = ((int)(_vcas.getLevel(3) * 2)) + 101;
                        else
                        {
                            fdrVCA4.Value = fdrVCA1.Minimum;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// On vca_mutechanged, update the UI
        /// </summary>
        /// <param name="chan">The channel that was changed.</param>
        private void _vcas_muteChange(int chan)
        {
            // Unlike the level handler, this reads _vcas without a null check. It is only reached
            // while _vcas is set.
            switch (chan)
            {
                case 0:
                    btnMute1.Checked = _vcas.getMute(0);
                    break;

                case 1:
                    btnMute2.Checked = _vcas.getMute(1);
                    break;

                case 2:
                    btnMute3.Checked = _vcas.getMute(2);
                    break;

                case 3:
                    btnMute4.Checked = _vcas.getMute(3);
                    break;
            }
        }

        /// <summary>
        /// On vca_namechange notification, update the vca name field.
        /// </summary>
        /// <param name="chan">The channel (0 based) that was changed.</param>
        private void _vcas_nameChange(int chan)
        {
            switch (chan)
            {
                case 0:
                    // Setting Text here does not write back. Names are sent to the device only on
                    // Leave or Enter.
                    txtVCAName1.Text = _vcas.getName(0);
                    break;

                case 1:
                    txtVCAName2.Text = _vcas.getName(1);
                    break;

                case 2:
                    txtVCAName3.Text = _vcas.getName(2);
                    break;

                case 3:
                    txtVCAName4.Text = _vcas.getName(3);
                    break;
            }
        }

        /// <summary>
        /// Value changed on avfader.  Handle it by changing the level and updating the text.
        /// </summary>
        /// <param name="index">The index(zero based) of the fader</param>
        /// <param name="textBox">The textbox to update</param>
        /// <param name="avFader">The AVFader control thats value changed.</param>
        private void avFader_ValueChanged(int index, System.Windows.Forms.TextBox textBox, PrineLix.DisplayControls.AVFader avFader)
        {
            // Shared by all four faders. index is the zero-based channel, and textBox and avFader
            // belong to that channel.
            if (_vcas != null)
            {

                // Send the level only when the fader disagrees with the device. This stops a
                // device update, which moves the fader, from being echoed back. The conversion is
                // the inverse of the one in _vcas_levelChange: value 96 gives -2.5 dB.
                if (((int)(_vcas.getLevel(index) * 2)) + 101 != avFader.Value)
                {
                    _vcas.setLevel(index, (float)(avFader.Value - 101) / 2, false);
                }

                // The text is built from the device value rather than the fader, so it shows what
                // the device holds.
                if (_vcas.getLevel(index) < -50.0)
                    textBox.Text = "OFF";
                else
                    textBox.Text = _vcas.getLevel(index).ToString("N", nfi) + " dB";
            }
        }

        /// <summary>
        /// On the fader value change event, update the vca level.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void fdrVCA1_ValueChanged(object sender, System.EventArgs e)
        {
            avFader_ValueChanged(0, this.txtLevel1, this.fdrVCA1);
        }

        /// <summary>
        /// On the fader value change event, update the vca level.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void fdrVCA2_ValueChanged(object sender, System.EventArgs e)
        {
            avFader_ValueChanged(1, txtLevel2, fdrVCA2);
        }

        /// <summary>
        /// On the fader value change event, update the vca level.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void fdrVCA3_ValueChanged(object sender, System.EventArgs e)
        {
            avFader_ValueChanged(2, txtLevel3, fdrVCA3);
        }

        /// <summary>
        /// On the fader value change event, update the vca level.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void fdrVCA4_ValueChanged(object sender, System.EventArgs e)
        {
            avFader_ValueChanged(3, txtLevel4, fdrVCA4);
        }

        /// <summary>
        /// Event when a key is pressed in the channel name, if it is an enter key update the 
        /// vca name.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtVCAName1_Leave(sender, e);
            }
        }

        /// <summary>
        /// Event when a key is pressed in the channel name, if it is an enter key update 
        /// the vca name.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtVCAName2_Leave(sender, e);
            }
        }

        /// <summary>
        /// Event when a key is pressed in the channel name, if it is an enter key update the
        /// vca name.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtVCAName3_Leave(sender, e);
            }
        }

        /// <summary>
        /// Event when a key is pressed in the channel name, if it is an enter key update
        /// the vca name.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtVCAName4_Leave(sender, e);
            }
        }

        /// <summary>
        /// Event when the text box loses focus.  If the text box value is different than that
        /// of the vca, then update the vca.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName1_Leave(object sender, System.EventArgs e)
        {
            // Names are compared after trimming, so a change in leading or trailing spaces alone
            // is not sent. When a name is sent, it is sent untrimmed.
            if (txtVCAName1.Text.Trim() != _vcas.getName(0).Trim())
            {
                _vcas.setName(0, txtVCAName1.Text, false);
            }
        }

        /// <summary>
        /// Event when the text box loses focus.  If the text box value is different than that
        /// of the vca, then update the vca.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName2_Leave(object sender, System.EventArgs e)
        {
            if (txtVCAName2.Text.Trim() != _vcas.getName(1).Trim())
            {
                _vcas.setName(1, txtVCAName2.Text, false);
            }
        }

        /// <summary>
        /// Event when the text box loses focus.  If the text box value is different than that
        /// of the vca, then update the vca.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName3_Leave(object sender, System.EventArgs e)
        {
            if (txtVCAName3.Text.Trim() != _vcas.getName(2).Trim())
            {
                _vcas.setName(2, txtVCAName3.Text, false);
            }
        }

        /// <summary>
        /// Event when the text box loses focus.  If the text box value is different than that
        /// of the vca, then update the vca.
        /// </summary>
        /// <param name="sender">The sender in C#</param>
        /// <param name="e">The event args from C#</param>
        private void txtVCAName4_Leave(object sender, System.EventArgs e)
        {
            if (txtVCAName4.Text.Trim() != _vcas.getName(3).Trim())
            {
                _vcas.setName(3, txtVCAName4.Text, false);
            }
        }

        /// <summary>
        /// On the levelText box leaving event, if the box is different than that of the fader
        /// update the fader.
        /// </summary>
        /// <param name="index"></param>
        private void txtLevel_Leave(int index, System.Windows.Forms.TextBox textBox, PrineLix.DisplayControls.AVFader avFader)
        {
            // Accepts entries such as "-6 dB", "-6db" or "off". Spaces and the letters D and B are
            // stripped from both ends only.
            string val = textBox.Text.ToUpper().Trim(new char[] { ' ', 'D', 'B' });
            if (val == "OFF")
            {
                // OFF moves the fader to 0. The fader's ValueChanged then sets the device level.
                if (avFader.Value > 0)
                    avFader.Value = 0;
            }
            else
            {
                // If the text does not parse, nothing is sent and the typed text stays in the box.
                if (float.TryParse(val, NumberStyles.Float | NumberStyles.AllowThousands, nfi, out float levelVal))
                {
                    // A value equal to the device level is not resent. Re-running the fader
                    // handler instead rewrites the box in the standard "x.x dB" or OFF form.
                    if (levelVal != _vcas.getLevel(index))
                        _vcas.setLevel(index, levelVal, false);
                    else
                        avFader_ValueChanged(index, textBox, avFader);
                }
            }
        }

        /// <summary>
        /// On the levelText box leaving event, if the box is different than that of the fader
        /// update the fader.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e"> The event args.</param>
        private void txtLevel1_Leave(object sender, System.EventArgs e)
        {
            txtLevel_Leave(0, this.txtLevel1, fdrVCA1);
        }

        /// <summary>
        /// On the levelText box leaving event, if the box is different than that of the fader
        /// update the fader.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e"> The event args.</param>
        private void txtLevel2_Leave(object sender, System.EventArgs e)
        {
            txtLevel_Leave(1, txtLevel2, fdrVCA2);
        }

        /// <summary>
        /// On the levelText box leaving event, if the box is different than that of the fader
        /// update the fader.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e"> The event args.</param>
        private void txtLevel3_Leave(object sender, System.EventArgs e)
        {
            txtLevel_Leave(2, txtLevel3, fdrVCA3);
        }

        /// <summary>
        /// On the levelText box leaving event, if the box is different than that of the fader
        /// update the fader.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e"> The event args.</param>
        private void txtLevel4_Leave(object sender, System.EventArgs e)
        {
            txtLevel_Leave(3, txtLevel4, fdrVCA4);
        }

        /// <summary>
        /// On a key down event in the specifed controls, if its the enter key 
        /// then update the control.
        /// </summary>
        /// <param name="sender">The control</param>
        /// <param name="e">Key event args</param>
        private void txtLevel4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtLevel4_Leave(sender, e);
            }
        }

        /// <summary>
        /// On a key down event in the specifed controls, if its the enter key 
        /// then update the control.
        /// </summary>
        /// <param name="sender">The control</param>
        /// <param name="e">Key event args</param>
        private void txtLevel3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtLevel3_Leave(sender, e);
            }
        }

        /// <summary>
        /// On a key down event in the specifed controls, if its the enter key 
        /// then update the control.
        /// </summary>
        /// <param name="sender">The control</param>
        /// <param name="e">Key event args</param>
        private void txtLevel2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtLevel2_Leave(sender, e);
            }
        }

        /// <summary>
        /// On a key down event in the specifed controls, if its the enter key 
        /// then update the control.
        /// </summary>
        /// <param name="sender">The control</param>
        /// <param name="e">Key event args</param>
        private void txtLevel1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                txtLevel1_Leave(sender, e);
            }
        }

        /// <summary>
        /// On the mute button checked changed, update the vca if it is different than the vca.
        /// </summary>
        /// <param name="sender">The mute button checkbox.</param>
        /// <param name="e">The event args.</param>
        private void btnMute4_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only a real difference is sent. Setting Checked from _vcas_muteChange therefore does
            // not echo back to the device.
            if (_vcas.getMute(3) != btnMute4.Checked)
            {
                _vcas.setMute(3, btnMute4.Checked, false);
            }
        }

        /// <summary>
        /// On the mute button checked changed, update the vca if it is different than the vca.
        /// </summary>
        /// <param name="sender">The mute button checkbox.</param>
        /// <param name="e">The event args.</param>
        private void btnMute3_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_vcas.getMute(2) != btnMute3.Checked)
            {
                _vcas.setMute(2, btnMute3.Checked, false);
            }
        }

        /// <summary>
        /// On the mute button checked changed, update the vca if it is different than the vca.
        /// </summary>
        /// <param name="sender">The mute button checkbox.</param>
        /// <param name="e">The event args.</param>
        private void btnMute2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_vcas.getMute(1) != btnMute2.Checked)
            {
                _vcas.setMute(1, btnMute2.Checked, false);
            }
        }

        /// <summary>
        /// On the mute button checked changed, update the vca if it is different than the vca.
        /// </summary>
        /// <param name="sender">The mute button checkbox.</param>
        /// <param name="e">The event args.</param>
        private void btnMute1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_vcas.getMute(0) != btnMute1.Checked)
            {
                _vcas.setMute(0, btnMute1.Checked, false);
            }
        }

        /// <summary>
        /// Get the current link group for the given combo box.
        /// </summary>
        /// <param name="cmb">The combo box</param>
        /// <returns>The link group</returns>
        private int getCurrentLinkGroupFromCmbName(ComboBox cmb)
        {
            // Returns -1 for a combo box whose name is not one of the four below.
            int linkGroup = -1;

            switch (cmb.Name)
            {
                case "cmbLinkGroup1":
                    linkGroup = _vcas.getLinkGroup(0);
                    break;

                case "cmbLinkGroup2":
                    linkGroup = _vcas.getLinkGroup(1);
                    break;

                case "cmbLinkGroup3":
                    linkGroup = _vcas.getLinkGroup(2);
                    break;

                case "cmbLinkGroup4":
                    linkGroup = _vcas.getLinkGroup(3);
                    break;
            }
            return linkGroup;
        }

        /// <summary>
        /// Event that the text has changed. (lost focus).  If the 
        /// combobox's text value is different than the vca value then update the vca value
        /// </summary>
        /// <param name="sender">the combo box sent the event.</param>
        /// <param name="e">The event argument</param>
        private void linkGroup_Leave(object sender, System.EventArgs e)
        {
            // Combo box text has three outcomes. Text matching an existing item selects that item.
            // Any other text renames the channel's current link group. With no group (-1), other
            // text reverts the box to "None".
            ComboBox cmb = ((ComboBox)sender);
            bool newname = true;
            int selindex = -1;
            int linkGroup;

            linkGroup = getCurrentLinkGroupFromCmbName(cmb);

            foreach (object item in cmb.Items)
            {
                if (item.ToString() == cmb.Text)
                {
                    // IndexOf returns the first match, so with duplicate group names the earliest
                    // one is selected.
                    selindex = cmb.Items.IndexOf(cmb.Text);
                    newname = false;
                }
            }
            if (newname)
            {
                // Renaming a group raises onNameChange, which rebuilds all four lists with the new
                // name.
                if ((linkGroup >= 0) && (_linkManager != null))
                {
                    if (_linkManager.NumberLinkGroups > linkGroup)
                    {
                        _linkManager.getLinkGroup(linkGroup).Name = cmb.Text;
                    }
                }
                else if (linkGroup == -1)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            else
                cmb.SelectedIndex = selindex;
        }

        /// <summary>
        /// Event if a key is down and that key is the enter key, update the vca.
        /// </summary>
        /// <param name="sender">The sender that generated the event</param>
        /// <param name="e">The event args</param>
        private void LinkGroup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                linkGroup_Leave(sender, new System.EventArgs());
            }
        }

        /// <summary>
        /// On notification of name changes in the link manager, add the updated names to the
        /// combo boxes.
        /// </summary>
        private void frmVCAControls_onNameChange()
        {
            // Rebuild all four lists. Index 0 is always "None" and index i + 1 is link group i.
            cmbLinkGroup1.Items.Clear();
            cmbLinkGroup2.Items.Clear();
            cmbLinkGroup3.Items.Clear();
            cmbLinkGroup4.Items.Clear();
            cmbLinkGroup1.Items.Add("None");
            cmbLinkGroup2.Items.Add("None");
            cmbLinkGroup3.Items.Add("None");
            cmbLinkGroup4.Items.Add("None");

            if (_linkManager != null)
            {
                for (int i = 0; i < _linkManager.NumberLinkGroups; i++)
                {
                    cmbLinkGroup1.Items.Add(_linkManager.getLinkGroup(i).Name);
                    cmbLinkGroup2.Items.Add(_linkManager.getLinkGroup(i).Name);
                    cmbLinkGroup3.Items.Add(_linkManager.getLinkGroup(i).Name);
                    cmbLinkGroup4.Items.Add(_linkManager.getLinkGroup(i).Name);
                }
            }
            // Clearing the items drops each selection, so every box is reselected from the device
            // state.
            _vcas_linkGroupChange(0);
            _vcas_linkGroupChange(1);
            _vcas_linkGroupChange(2);
            _vcas_linkGroupChange(3);
        }

        /// <summary>
        /// On the VCA's link group change notitifaction, update the combo box.
        /// </summary>
        /// <param name="chan">The channel (0 based) that was changed</param>
        private void _vcas_linkGroupChange(int chan)
        {
            // Both objects are needed: the selected index comes from _vcas and the items from
            // _linkManager.
            if ((_vcas != null) && (_linkManager != null))
            {
                switch (chan)
                {
                    case 0:
                        // A device group of -1 maps to index 0 ("None"). A group with no matching
                        // item also falls back to "None".
                        if (_vcas.getLinkGroup(0) + 1 < cmbLinkGroup1.Items.Count)
                        {
                            cmbLinkGroup1.SelectedIndex = _vcas.getLinkGroup(0) + 1;
                        }
                        else
                        {
                            cmbLinkGroup1.SelectedIndex = 0;
                        }
                        break;

                    case 1:
                        if (_vcas.getLinkGroup(1) + 1 < cmbLinkGroup2.Items.Count)
                        {
                            cmbLinkGroup2.SelectedIndex = _vcas.getLinkGroup(1) + 1;
                        }
                        else
                        {
                            cmbLinkGroup2.SelectedIndex = 0;
                        }
                        break;

                    case 2:
                        if (_vcas.getLinkGroup(2) + 1 < cmbLinkGroup3.Items.Count)
                        {
                            cmbLinkGroup3.SelectedIndex = _vcas.getLinkGroup(2) + 1;
                        }
                        else
                        {
                            cmbLinkGroup3.SelectedIndex = 0;
                        }
                        break;

                    case 3:
                        if (_vcas.getLinkGroup(3) + 1 < cmbLinkGroup4.Items.Count)
                        {
                            cmbLinkGroup4.SelectedIndex = _vcas.getLinkGroup(3) + 1;
                        }
                        else
                        {
                            cmbLinkGroup4.SelectedIndex = 0;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// On the selected index changed event from the cmb box, update the vca's link group.
        /// </summary>
        /// <param name="sender">The combo box control</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This is the inverse of the mapping above: index 0 ("None") is sent as -1, and index
            // i + 1 as group i.
            _vcas?.setLinkGroup(0, cmbLinkGroup1.SelectedIndex - 1, false);
        }

        /// <summary>
        /// On the selected index changed event from the cmb box, update the vca's link group.
        /// </summary>
        /// <param name="sender">The combo box control</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _vcas?.setLinkGroup(1, cmbLinkGroup2.SelectedIndex - 1, false);
        }

        /// <summary>
        /// On the selected index changed event from the cmb box, update the vca's link group.
        /// </summary>
        /// <param name="sender">The combo box control</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _vcas?.setLinkGroup(2, cmbLinkGroup3.SelectedIndex - 1, false);
        }

        /// <summary>
        /// On the selected index changed event from the cmb box, update the vca's link group.
        /// </summary>
        /// <param name="sender">The combo box control</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _vcas?.setLinkGroup(3, cmbLinkGroup4.SelectedIndex - 1, false);
        }

        /// <summary>
        /// On the notification from the unit that the access was changed.  Enable or 
        /// disable the form.
        /// </summary>
        private void _access_AccessChange()
        {
            if (_access != null)
            {
                // Any one of the three audio-related rights enables every control. Without them,
                // the whole channel strip is read-only.
                bool en = _access.Full_Access || _access.Audio_Only_Access || _access.Audio_Parameter_Access;

                fdrVCA1.Enabled = en;
                txtLevel1.Enabled = en;
                cmbLinkGroup1.Enabled = en;
                txtVCAName1.Enabled = en;
                btnMute1.Enabled = en;


                fdrVCA2.Enabled = en;
                txtLevel2.Enabled = en;
                cmbLinkGroup2.Enabled = en;
                txtVCAName2.Enabled = en;
                btnMute2.Enabled = en;


                fdrVCA3.Enabled = en;
                txtLevel3.Enabled = en;
                cmbLinkGroup3.Enabled = en;
                txtVCAName3.Enabled = en;
                btnMute3.Enabled = en;


                fdrVCA4.Enabled = en;
                txtLevel4.Enabled = en;
                cmbLinkGroup4.Enabled = en;
                txtVCAName4.Enabled = en;
                btnMute4.Enabled = en;
            }
        }

        /// <summary>
        /// Event that the text has changed. (lost focus).  If the 
        /// combobox's text value is different than the vca value then update the vca value
        /// </summary>
        /// <param name="sender">the combo box sent the event.</param>
        /// <param name="e">The event argument</param>
        private void cmbLinkGroup1_Leave(object sender, System.EventArgs e)
        {
            ComboBox cmb = ((ComboBox)sender);
            bool newname = true;
            int selindex = -1;
            // Same logic as linkGroup_Leave, with the group read directly for channel 0. This
            // assumes _vcas is set.
            int linkGroup = _vcas.getLinkGroup(0);

            foreach (object item in cmb.Items)
            {
                if (item.ToString() == cmb.Text)
                {
                    selindex = cmb.Items.IndexOf(cmb.Text);
                    newname = false;
                }
            }
            if (newname)
            {
                // Only an existing group can be renamed. The index must be below NumberLinkGroups.
                if ((linkGroup >= 0) && (_linkManager != null))
                {
                    if (_linkManager.NumberLinkGroups > linkGroup)
                    {
                        _linkManager.getLinkGroup(linkGroup).Name = cmb.Text;
                    }
                }
                else if (linkGroup == -1)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            else
                cmb.SelectedIndex = selindex;
        }

        /// <summary>
        /// On keydown of certain keys perform an action
        /// </summary>
        /// <param name="sender">The key event description</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter commits the typed text as if focus had left the box. Escape is also handled
            // here, besides the form-wide Escape handler.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                cmbLinkGroup1_Leave(sender, e);
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }

        /// <summary>
        /// Event that the text has changed. (lost focus).  If the 
        /// combobox's text value is different than the vca value then update the vca value
        /// </summary>
        /// <param name="sender">the combo box sent the event.</param>
        /// <param name="e">The event argument</param>
        private void cmbLinkGroup2_Leave(object sender, System.EventArgs e)
        {
            ComboBox cmb = ((ComboBox)sender);
            bool newname = true;
            int selindex = -1;
            // Channel 1 (zero-based). Otherwise identical to cmbLinkGroup1_Leave.
            int linkGroup = _vcas.getLinkGroup(1);

            foreach (object item in cmb.Items)
            {
                if (item.ToString() == cmb.Text)
                {
                    selindex = cmb.Items.IndexOf(cmb.Text);
                    newname = false;
                }
            }
            if (newname)
            {
                if ((linkGroup >= 0) && (_linkManager != null))
                {
                    if (_linkManager.NumberLinkGroups > linkGroup)
                    {
                        _linkManager.getLinkGroup(linkGroup).Name = cmb.Text;
                    }
                }
                else if (linkGroup == -1)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            else
                cmb.SelectedIndex = selindex;
        }

        /// <summary>
        /// On keydown of certain keys perform an action
        /// </summary>
        /// <param name="sender">The key event description</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                cmbLinkGroup2_Leave(sender, e);
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }

        /// <summary>
        /// Event that the text has changed. (lost focus).  If the 
        /// combobox's text value is different than the vca value then update the vca value
        /// </summary>
        /// <param name="sender">the combo box sent the event.</param>
        /// <param name="e">The event argument</param>
        private void cmbLinkGroup3_Leave(object sender, System.EventArgs e)
        {
            ComboBox cmb = ((ComboBox)sender);
            bool newname = true;
            int selindex = -1;
            // Channel 2 (zero-based). Otherwise identical to cmbLinkGroup1_Leave.
            int linkGroup = _vcas.getLinkGroup(2);

            foreach (object item in cmb.Items)
            {
                if (item.ToString() == cmb.Text)
                {
                    selindex = cmb.Items.IndexOf(cmb.Text);
                    newname = false;
                }
            }
            if (newname)
            {
                if ((linkGroup >= 0) && (_linkManager != null))
                {
                    if (_linkManager.NumberLinkGroups > linkGroup)
                    {
                        _linkManager.getLinkGroup(linkGroup).Name = cmb.Text;
                    }
                }
                else if (linkGroup == -1)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            else
                cmb.SelectedIndex = selindex;
        }

        /// <summary>
        /// On keydown of certain keys perform an action
        /// </summary>
        /// <param name="sender">The key event description</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                cmbLinkGroup3_Leave(sender, e);
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }

        /// <summary>
        /// Event that the text has changed. (lost focus).  If the 
        /// combobox's text value is different than the vca value then update the vca value
        /// </summary>
        /// <param name="sender">the combo box sent the event.</param>
        /// <param name="e">The event argument</param>
        private void cmbLinkGroup4_Leave(object sender, System.EventArgs e)
        {
            ComboBox cmb = ((ComboBox)sender);
            bool newname = true;
            int selindex = -1;
            // Channel 3 (zero-based). Otherwise identical to cmbLinkGroup1_Leave.
            int linkGroup = _vcas.getLinkGroup(3);

            foreach (object item in cmb.Items)
            {
                if (item.ToString() == cmb.Text)
                {
                    selindex = cmb.Items.IndexOf(cmb.Text);
                    newname = false;
                }
            }
            if (newname)
            {
                if ((linkGroup >= 0) && (_linkManager != null))
                {
                    if (_linkManager.NumberLinkGroups > linkGroup)
                    {
                        _linkManager.getLinkGroup(linkGroup).Name = cmb.Text;
                    }
                }
                else if (linkGroup == -1)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            else
                cmb.SelectedIndex = selindex;
        }

        /// <summary>
        /// On keydown of certain keys perform an action
        /// </summary>
        /// <param name="sender">The key event description</param>
        /// <param name="e">The event args</param>
        private void cmbLinkGroup4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                cmbLinkGroup4_Leave(sender, e);
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                Close();
        }
    }
}
