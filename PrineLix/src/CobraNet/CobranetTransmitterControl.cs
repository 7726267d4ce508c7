/*
 * A user control that shows and edits one CobraNet transmitter's bundle number and sub-bundle
 * format, and keeps them in step with a CobranetTx in both directions. Assigning
 * CobarnetTransmitter moves the event subscriptions from the old transmitter to the new one and
 * loads its current values into the controls. OnHandleCreated loads them again if the transmitter
 * was set before the window existed. Transmitter events can arrive on another thread and are
 * passed to the UI thread with BeginInvoke. Edits in the two controls are written straight back to
 * the transmitter, and OnPaint draws the border, the labels and the channel numbers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.Cobranet;

namespace PrineLix.CobraNet
{
    public class CobranetTransmitterControl : UserControl
    {
        private CalmeVan.Dalvitra_Devices.Cobranet.CobranetTx _cobranetTx;
        private NumericUpDown numBundle;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.Container components = null;
        private ComboBox cmbSubBundle1;

        public CobranetTransmitterControl()
        {
            InitializeComponent();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
				// Assigning null unsubscribes all three handlers, so the transmitter no longer
				// calls into a disposed control.
				CobarnetTransmitter = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.numBundle = new System.Windows.Forms.NumericUpDown();
            this.cmbSubBundle1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numBundle)).BeginInit();
            this.SuspendLayout();
            // 
            // numBundle
            // 
            this.numBundle.Location = new System.Drawing.Point(95, 28);
            this.numBundle.Maximum = new decimal(new int[] {
            65279,
            0,
            0,
            0});
            this.numBundle.Name = "numBundle";
            this.numBundle.Size = new System.Drawing.Size(62, 20);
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
            // cmbSubBundle1
            // 
            this.cmbSubBundle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmbSubBundle1.FormattingEnabled = true;
            this.cmbSubBundle1.Items.AddRange(new object[] {
            "16bit",
            "20bit",
            "24bit"});
            this.cmbSubBundle1.Location = new System.Drawing.Point(95, 84);
            this.cmbSubBundle1.Name = "cmbSubBundle1";
            this.cmbSubBundle1.Size = new System.Drawing.Size(62, 20);
            this.cmbSubBundle1.TabIndex = 239;
            this.cmbSubBundle1.Text = "24bit";
            this.cmbSubBundle1.SelectedIndexChanged += new System.EventHandler(this.cmbSubBundle1_SelectedIndexChanged);
            // 
            // CobranetTransmitterControl
            // 
            this.Controls.Add(this.cmbSubBundle1);
            this.Controls.Add(this.numBundle);
            this.Name = "CobranetTransmitterControl";
            this.Size = new System.Drawing.Size(254, 150);
            ((System.ComponentModel.ISupportInitialize)(this.numBundle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        public CobranetTx CobarnetTransmitter
        {
            get { return _cobranetTx; }
            set
            {
                // The old transmitter's handlers are removed before the field changes, so its
                // later events no longer update this control.
                if (_cobranetTx != null)
                {
                    _cobranetTx.onBundleChange -= _cobranetTx_onBundleChange;
                    _cobranetTx.onFormatChange -= _cobranetTx_onFormatChange;
					_cobranetTx.onBundleSizeChange -= _cobranetTx_onBundleSizeChange;
				}
                _cobranetTx = value;
                if (_cobranetTx != null)
                {
                    // This does nothing while there is no handle yet. In that case OnHandleCreated
                    // calls initDisplay later.
                    initDisplay();
                    _cobranetTx.onBundleChange += _cobranetTx_onBundleChange;
                    _cobranetTx.onFormatChange += _cobranetTx_onFormatChange;
					_cobranetTx.onBundleSizeChange += _cobranetTx_onBundleSizeChange;
				}
            }
        }

		private void _cobranetTx_onBundleSizeChange()
		{
			// BeginInvoke needs a live handle, so events that arrive before creation or after
			// disposal are dropped.
			if (!IsHandleCreated || IsDisposed || _cobranetTx == null)
				return;
			if (InvokeRequired)
			{
				// BeginInvoke lets the raising thread go on without waiting. The same handler then
				// runs again on the UI thread and repeats the checks.
				BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_cobranetTx_onBundleSizeChange));
				return;
			}
			// A repaint redraws the channel numbers in OnPaint for the new BundleSize.
			Invalidate();
		}

		private void initDisplay()
        {
            if (_cobranetTx != null && IsHandleCreated && !IsDisposed)
            {
                _cobranetTx_onBundleChange();
                _cobranetTx_onFormatChange();
				_cobranetTx_onBundleSizeChange();
			}
        }

        private void _cobranetTx_onFormatChange()
        {
            if (!IsHandleCreated || _cobranetTx == null || IsDisposed)
                return;
            if (InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_cobranetTx_onFormatChange));
                return;
            }
            // The enum value minus 4 gives the list position: 4, 5 and 6 select "16bit", "20bit"
            // and "24bit". Setting the index raises SelectedIndexChanged, which writes the same
            // format back.
            cmbSubBundle1.SelectedIndex = (int)_cobranetTx.subBundleFormatSize - 4;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.Black, 1.0F))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            using (SolidBrush pen = new SolidBrush(Color.LightGray))
            {
                // With no transmitter assigned, a fixed title is drawn instead of its ToString
                // text.
                e.Graphics.DrawString(_cobranetTx?.ToString() ?? "Transmitter A",
                    ImageLibrary.Images.BOLD_LABEL_FONT, pen, 24, 4);
                // Each caption sits 12 px above its control. For example, "Bundle" is drawn at y
                // 16 above numBundle at y 28.
                e.Graphics.DrawString("Bundle", ImageLibrary.Images.REGULAR_LABEL_FONT, pen,
                    numBundle.Location.X, numBundle.Location.Y - 12);
                e.Graphics.DrawString("Format", ImageLibrary.Images.REGULAR_LABEL_FONT, pen,
                    cmbSubBundle1.Location.X, cmbSubBundle1.Location.Y - 12);
                using (var lblFont = new Font("Microsoft Sans Serif", 10.0f, GraphicsUnit.Pixel))
                {
                    // draw one through eight for the bundles.
                    if (_cobranetTx != null)
                    {
                        // Labels sit 18 px apart (y = 1 + 18 × (n − 1), so 8 lands at 127). Label
                        // 1 is always drawn, and 2 to 8 follow BundleSize.
                        e.Graphics.DrawString("1", lblFont, pen, 4, 1);
                        if (_cobranetTx.BundleSize >= 2) e.Graphics.DrawString("2", lblFont, pen, 4, 19);
                        if (_cobranetTx.BundleSize >= 3) e.Graphics.DrawString("3", lblFont, pen, 4, 37);
                        if (_cobranetTx.BundleSize >= 4) e.Graphics.DrawString("4", lblFont, pen, 4, 55);
                        if (_cobranetTx.BundleSize >= 5) e.Graphics.DrawString("5", lblFont, pen, 4, 73);
                        if (_cobranetTx.BundleSize >= 6) e.Graphics.DrawString("6", lblFont, pen, 4, 91);
                        if (_cobranetTx.BundleSize >= 7) e.Graphics.DrawString("7", lblFont, pen, 4, 109);
                        if (_cobranetTx.BundleSize >= 8) e.Graphics.DrawString("8", lblFont, pen, 4, 127);
                    }
                }
            }
            base.OnPaint(e);
        }

        private void _cobranetTx_onBundleChange()
        {
            if (!IsHandleCreated || IsDisposed || Disposing || _cobranetTx == null) return;
            if (InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_cobranetTx_onBundleChange));
                return;
            }
            // Throws ArgumentOutOfRangeException if Bundle is outside 0 to 65279, the box's range.
            // A changed value raises ValueChanged, which writes the same number back to Bundle.
            numBundle.Value = _cobranetTx.Bundle;
        }

        private void numBundle_ValueChanged(object sender, EventArgs e)
        {
            if (_cobranetTx != null)
            {
                // The cast is exact because the box uses no decimal places.
                _cobranetTx.Bundle = (int)numBundle.Value;
            }
        }

        private void cmbSubBundle1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cobranetTx != null)
            {
                // This is the reverse of the mapping in _cobranetTx_onFormatChange: list position
                // plus 4 gives the enum value.
                _cobranetTx.subBundleFormatSize = (CobranetTx.SUB_BUNDLE_SIZE)(cmbSubBundle1.SelectedIndex + 4);
            }
        }
    }
}
