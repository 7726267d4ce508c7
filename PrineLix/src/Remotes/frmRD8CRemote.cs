/*
 * Shows eight read-only faders and text boxes that mirror the per-channel attenuation of an rd8c
 * device. Assigning RD8C subscribes to the device's attenuation-change event. That handler queues
 * _onRd8cAttenuationChange onto the UI thread, where channels 0 to 7 are read and the faders and
 * text are redrawn. The same refresh runs on each assignment and when the window handle is
 * created, so the display is current before any event arrives. Disposing the form sets RD8C to
 * null, which detaches it from the device.
 */
using System;
using System.Windows.Forms;
using ImageLibrary;
using CalmeVan.Dalvitra_Devices.Remotes;

namespace PrineLix.Remotes
{
    public class frmRD8CRemote : Form
    {
        /// <summary>
        /// Backing field for RD8C; only the setter should change it, so that the event subscription
        /// stays in step with the device shown.
        /// </summary>
        private rd8c _rd8c;

        #region Auto Generated

        // Required designer variable.
        private readonly System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Each fader runs from 0 to Maximum 128, with 128 at the top as 0 dB. The refresh sets
        /// Value to 128 minus twice the attenuation, so 10 dB gives 108, the first small tick,
        /// which lines up with the "-10" scale label. The faders are disabled, so they only display
        /// values.
        /// </summary>
        private DisplayControls.AVFader fdr1;
        private DisplayControls.AVFader fdr2;
        private DisplayControls.AVFader fdr3;
        private DisplayControls.AVFader fdr4;
        private DisplayControls.AVFader fdr5;
        private DisplayControls.AVFader fdr6;
        private DisplayControls.AVFader fdr7;
        private DisplayControls.AVFader fdr8;
        /// <summary>
        /// The design-time text here is replaced by "NdB" or "Mute" on the first refresh after a
        /// device is assigned.
        /// </summary>
        private TextBox txtFader1;
        private TextBox txtFader2;
        private TextBox txtFader3;
        private TextBox txtFader4;
        private TextBox txtFader5;
        private TextBox txtFader6;
        private TextBox txtFader7;
        private TextBox txtFader8;
        /// <summary>
        /// label1 to label8 head the eight channel columns; label9 to label14 form the dB scale
        /// down the left edge.
        /// </summary>
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;

        public frmRD8CRemote()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Icon = Images.getDalvitraIcon();

            #region Help Stuff

            // The help provider is built after InitializeComponent so that the loop below can
            // reach every control that already exists. The loop walks only the form's top-level
            // Controls, which here hold all the faders, text boxes and labels.
            helpProvider1 = new HelpProvider();
            helpProvider1.HelpNamespace = "PSSNEHelp.chm";
            helpProvider1.SetHelpKeyword(this, "Remote: RD8C");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider1.SetShowHelp(this, true);

            for (int i = 0; i < Controls.Count; i++)
            {
                helpProvider1.SetHelpKeyword(Controls[i], "Remote: RD8C");
                helpProvider1.SetHelpNavigator(Controls[i], HelpNavigator.KeywordIndex);
                helpProvider1.SetShowHelp(Controls[i], true);
            }
            #endregion
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            // Runs through the RD8C setter, which unsubscribes from the device so it no longer
            // calls back into this form; it runs whether or not disposing is true.
            RD8C = null;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtFader1 = new System.Windows.Forms.TextBox();
            txtFader2 = new System.Windows.Forms.TextBox();
            txtFader3 = new System.Windows.Forms.TextBox();
            txtFader4 = new System.Windows.Forms.TextBox();
            txtFader5 = new System.Windows.Forms.TextBox();
            txtFader6 = new System.Windows.Forms.TextBox();
            txtFader7 = new System.Windows.Forms.TextBox();
            txtFader8 = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            fdr1 = new DisplayControls.AVFader();
            fdr8 = new DisplayControls.AVFader();
            fdr7 = new DisplayControls.AVFader();
            fdr6 = new DisplayControls.AVFader();
            fdr5 = new DisplayControls.AVFader();
            fdr4 = new DisplayControls.AVFader();
            fdr3 = new DisplayControls.AVFader();
            fdr2 = new DisplayControls.AVFader();
            SuspendLayout();
            // 
            // txtFader1
            // 
            txtFader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader1.Location = new System.Drawing.Point(24, 290);
            txtFader1.Name = "txtFader1";
            txtFader1.ReadOnly = true;
            txtFader1.Size = new System.Drawing.Size(34, 19);
            txtFader1.TabIndex = 8;
            txtFader1.Text = "Mute";
            // 
            // txtFader2
            // 
            txtFader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader2.Location = new System.Drawing.Point(61, 290);
            txtFader2.Name = "txtFader2";
            txtFader2.ReadOnly = true;
            txtFader2.Size = new System.Drawing.Size(34, 19);
            txtFader2.TabIndex = 9;
            txtFader2.Text = "-60dB";
            // 
            // txtFader3
            // 
            txtFader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader3.Location = new System.Drawing.Point(98, 290);
            txtFader3.Name = "txtFader3";
            txtFader3.ReadOnly = true;
            txtFader3.Size = new System.Drawing.Size(34, 19);
            txtFader3.TabIndex = 10;
            // 
            // txtFader4
            // 
            txtFader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader4.Location = new System.Drawing.Point(135, 290);
            txtFader4.Name = "txtFader4";
            txtFader4.ReadOnly = true;
            txtFader4.Size = new System.Drawing.Size(34, 19);
            txtFader4.TabIndex = 11;
            // 
            // txtFader5
            // 
            txtFader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader5.Location = new System.Drawing.Point(171, 290);
            txtFader5.Name = "txtFader5";
            txtFader5.ReadOnly = true;
            txtFader5.Size = new System.Drawing.Size(34, 19);
            txtFader5.TabIndex = 12;
            // 
            // txtFader6
            // 
            txtFader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader6.Location = new System.Drawing.Point(208, 290);
            txtFader6.Name = "txtFader6";
            txtFader6.ReadOnly = true;
            txtFader6.Size = new System.Drawing.Size(34, 19);
            txtFader6.TabIndex = 13;
            // 
            // txtFader7
            // 
            txtFader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader7.Location = new System.Drawing.Point(245, 290);
            txtFader7.Name = "txtFader7";
            txtFader7.ReadOnly = true;
            txtFader7.Size = new System.Drawing.Size(34, 19);
            txtFader7.TabIndex = 14;
            // 
            // txtFader8
            // 
            txtFader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            txtFader8.Location = new System.Drawing.Point(282, 290);
            txtFader8.Name = "txtFader8";
            txtFader8.ReadOnly = true;
            txtFader8.Size = new System.Drawing.Size(34, 19);
            txtFader8.TabIndex = 15;
            // 
            // label1
            // 
            label1.AutoSize = false;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label1.Location = new System.Drawing.Point(27, 35);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 13);
            label1.TabIndex = 16;
            label1.Text = "Ch1";
            // 
            // label2
            // 
            label2.AutoSize = false;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label2.Location = new System.Drawing.Point(64, 35);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 13);
            label2.TabIndex = 17;
            label2.Text = "Ch2";
            // 
            // label3
            // 
            label3.AutoSize = false;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label3.Location = new System.Drawing.Point(102, 35);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(29, 13);
            label3.TabIndex = 18;
            label3.Text = "Ch3";
            // 
            // label4
            // 
            label4.AutoSize = false;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label4.Location = new System.Drawing.Point(138, 35);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(29, 13);
            label4.TabIndex = 19;
            label4.Text = "Ch4";
            // 
            // label5
            // 
            label5.AutoSize = false;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label5.Location = new System.Drawing.Point(174, 35);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(29, 13);
            label5.TabIndex = 20;
            label5.Text = "Ch5";
            // 
            // label6
            // 
            label6.AutoSize = false;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label6.Location = new System.Drawing.Point(211, 35);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(29, 13);
            label6.TabIndex = 21;
            label6.Text = "Ch6";
            // 
            // label7
            // 
            label7.AutoSize = false;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label7.Location = new System.Drawing.Point(248, 35);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(29, 13);
            label7.TabIndex = 22;
            label7.Text = "Ch7";
            // 
            // label8
            // 
            label8.AutoSize = false;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label8.Location = new System.Drawing.Point(285, 35);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(29, 13);
            label8.TabIndex = 23;
            label8.Text = "Ch8";
            // 
            // label9
            // 
            label9.AutoSize = false;
            label9.Location = new System.Drawing.Point(0, 61);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(26, 13);
            label9.TabIndex = 24;
            label9.Text = "0dB";
            // 
            // label10
            // 
            label10.AutoSize = false;
            label10.Location = new System.Drawing.Point(0, 94);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(22, 13);
            label10.TabIndex = 25;
            label10.Text = "-10";
            // 
            // label11
            // 
            label11.AutoSize = false;
            label11.Location = new System.Drawing.Point(0, 125);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(22, 13);
            label11.TabIndex = 26;
            label11.Text = "-20";
            // 
            // label12
            // 
            label12.AutoSize = false;
            label12.Location = new System.Drawing.Point(0, 158);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(22, 13);
            label12.TabIndex = 27;
            label12.Text = "-30";
            // 
            // label13
            // 
            label13.AutoSize = false;
            label13.Location = new System.Drawing.Point(0, 189);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(22, 13);
            label13.TabIndex = 28;
            label13.Text = "-40";
            // 
            // label14
            // 
            label14.AutoSize = false;
            label14.Location = new System.Drawing.Point(0, 221);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(22, 13);
            label14.TabIndex = 29;
            label14.Text = "-50";
            // 
            // fdr1
            // 
            fdr1.BackColor = System.Drawing.Color.DarkGray;
            fdr1.Enabled = false;
            fdr1.faderLeftOffset = 0;
            fdr1.GrayOnDisable = false;
            fdr1.LargeTickMarks = new int[] {
        128,
        1};
            fdr1.Location = new System.Drawing.Point(25, 51);
            fdr1.Maximum = 128;
            fdr1.Name = "fdr1";
            fdr1.offsetColor = System.Drawing.Color.Green;
            fdr1.offsetVisible = false;
            fdr1.offsetValue = 0;
            fdr1.Size = new System.Drawing.Size(31, 235);
            fdr1.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr1.TabIndex = 0;
            fdr1.TickColor = System.Drawing.Color.Black;
            fdr1.Value = 128;
            fdr1.ZeroValue = 128;
            // 
            // fdr8
            // 
            fdr8.BackColor = System.Drawing.Color.DarkGray;
            fdr8.Enabled = false;
            fdr8.faderLeftOffset = 0;
            fdr8.GrayOnDisable = false;
            fdr8.LargeTickMarks = new int[] {
        128,
        1};
            fdr8.Location = new System.Drawing.Point(283, 51);
            fdr8.Maximum = 128;
            fdr8.Name = "fdr8";
            fdr8.offsetColor = System.Drawing.Color.Green;
            fdr8.offsetVisible = false;
            fdr8.offsetValue = 0;
            fdr8.Size = new System.Drawing.Size(31, 235);
            fdr8.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr8.TabIndex = 7;
            fdr8.TickColor = System.Drawing.Color.Black;
            fdr8.Value = 128;
            fdr8.ZeroValue = 128;
            // 
            // fdr7
            // 
            fdr7.BackColor = System.Drawing.Color.DarkGray;
            fdr7.Enabled = false;
            fdr7.faderLeftOffset = 0;
            fdr7.GrayOnDisable = false;
            fdr7.LargeTickMarks = new int[] {
        128,
        1};
            fdr7.Location = new System.Drawing.Point(246, 51);
            fdr7.Maximum = 128;
            fdr7.Name = "fdr7";
            fdr7.offsetColor = System.Drawing.Color.Green;
            fdr7.offsetVisible = false;
            fdr7.offsetValue = 0;
            fdr7.Size = new System.Drawing.Size(31, 235);
            fdr7.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr7.TabIndex = 6;
            fdr7.TickColor = System.Drawing.Color.Black;
            fdr7.Value = 128;
            fdr7.ZeroValue = 128;
            // 
            // fdr6
            // 
            fdr6.BackColor = System.Drawing.Color.DarkGray;
            fdr6.Enabled = false;
            fdr6.faderLeftOffset = 0;
            fdr6.GrayOnDisable = false;
            fdr6.LargeTickMarks = new int[] {
        128,
        1};
            fdr6.Location = new System.Drawing.Point(209, 51);
            fdr6.Maximum = 128;
            fdr6.Name = "fdr6";
            fdr6.offsetColor = System.Drawing.Color.Green;
            fdr6.offsetVisible = false;
            fdr6.offsetValue = 0;
            fdr6.Size = new System.Drawing.Size(31, 235);
            fdr6.SmallTickMarks = new int[] {
        108,
        88,
        68,
        28,
        8,
        48};
            fdr6.TabIndex = 5;
            fdr6.TickColor = System.Drawing.Color.Black;
            fdr6.Value = 128;
            fdr6.ZeroValue = 128;
            // 
            // fdr5
            // 
            fdr5.BackColor = System.Drawing.Color.DarkGray;
            fdr5.Enabled = false;
            fdr5.faderLeftOffset = 0;
            fdr5.GrayOnDisable = false;
            fdr5.LargeTickMarks = new int[] {
        128,
        1};
            fdr5.Location = new System.Drawing.Point(172, 51);
            fdr5.Maximum = 128;
            fdr5.Name = "fdr5";
            fdr5.offsetColor = System.Drawing.Color.Green;
            fdr5.offsetVisible = false;
            fdr5.offsetValue = 0;
            fdr5.Size = new System.Drawing.Size(31, 235);
            fdr5.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr5.TabIndex = 4;
            fdr5.TickColor = System.Drawing.Color.Black;
            fdr5.Value = 128;
            fdr5.ZeroValue = 128;
            // 
            // fdr4
            // 
            fdr4.BackColor = System.Drawing.Color.DarkGray;
            fdr4.Enabled = false;
            fdr4.faderLeftOffset = 0;
            fdr4.GrayOnDisable = false;
            fdr4.LargeTickMarks = new int[] {
        128,
        1};
            fdr4.Location = new System.Drawing.Point(136, 51);
            fdr4.Maximum = 128;
            fdr4.Name = "fdr4";
            fdr4.offsetColor = System.Drawing.Color.Green;
            fdr4.offsetVisible = false;
            fdr4.offsetValue = 0;
            fdr4.Size = new System.Drawing.Size(31, 235);
            fdr4.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr4.TabIndex = 3;
            fdr4.TickColor = System.Drawing.Color.Black;
            fdr4.Value = 128;
            fdr4.ZeroValue = 128;
            // 
            // fdr3
            // 
            fdr3.BackColor = System.Drawing.Color.DarkGray;
            fdr3.Enabled = false;
            fdr3.faderLeftOffset = 0;
            fdr3.GrayOnDisable = false;
            fdr3.LargeTickMarks = new int[] {
        128,
        1};
            fdr3.Location = new System.Drawing.Point(99, 51);
            fdr3.Maximum = 128;
            fdr3.Name = "fdr3";
            fdr3.offsetColor = System.Drawing.Color.Green;
            fdr3.offsetVisible = false;
            fdr3.offsetValue = 0;
            fdr3.Size = new System.Drawing.Size(31, 235);
            fdr3.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr3.TabIndex = 2;
            fdr3.TickColor = System.Drawing.Color.Black;
            fdr3.Value = 128;
            fdr3.ZeroValue = 128;
            // 
            // fdr2
            // 
            fdr2.BackColor = System.Drawing.Color.DarkGray;
            fdr2.Enabled = false;
            fdr2.faderLeftOffset = 0;
            fdr2.GrayOnDisable = false;
            fdr2.LargeTickMarks = new int[] {
        128,
        1};
            fdr2.Location = new System.Drawing.Point(62, 51);
            fdr2.Maximum = 128;
            fdr2.Name = "fdr2";
            fdr2.offsetColor = System.Drawing.Color.Green;
            fdr2.offsetVisible = false;
            fdr2.offsetValue = 0;
            fdr2.Size = new System.Drawing.Size(31, 235);
            fdr2.SmallTickMarks = new int[] {
        108,
        88,
        68,
        48,
        28,
        8};
            fdr2.TabIndex = 1;
            fdr2.TickColor = System.Drawing.Color.Black;
            fdr2.Value = 128;
            fdr2.ZeroValue = 128;
            // 
            // frmRD8CRemote
            // 
            ClientSize = new System.Drawing.Size(325, 315);
            Controls.Add(fdr1);
            Controls.Add(label14);
            Controls.Add(label13);
            Controls.Add(label12);
            Controls.Add(label11);
            Controls.Add(label10);
            Controls.Add(label9);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(txtFader8);
            Controls.Add(txtFader7);
            Controls.Add(txtFader6);
            Controls.Add(txtFader5);
            Controls.Add(txtFader4);
            Controls.Add(txtFader3);
            Controls.Add(txtFader2);
            Controls.Add(txtFader1);
            Controls.Add(fdr8);
            Controls.Add(fdr7);
            Controls.Add(fdr6);
            Controls.Add(fdr5);
            Controls.Add(fdr4);
            Controls.Add(fdr3);
            Controls.Add(fdr2);
            Name = "frmRD8CRemote";
            Text = "RD8C Remote";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #endregion


        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Refreshes once the handle exists, so a device assigned earlier is shown; with no
            // device assigned the call does nothing.
            _onRd8cAttenuationChange(null, null);
        }

        /// <summary>
        /// The RD8C that this remote represents.
        /// </summary>
        public rd8c RD8C
        {
            get { return _rd8c; }
            set
            {
                // Detaching the old device first also means that assigning the same device again
                // leaves a single subscription.
                if (_rd8c != null)
                {
                    _rd8c.onRd8cAttenuationChange -= _rd8c_onRd8cAttenuationChange;
                }
                _rd8c = value;
                if (_rd8c != null)
                {
                    // Fills the display from the new device at once, instead of waiting for its
                    // first change event.
                    _onRd8cAttenuationChange(null, null);
                    _rd8c.onRd8cAttenuationChange += _rd8c_onRd8cAttenuationChange;
                }
            }
        }

        /// <summary>
        /// The device may raise its event on any thread. BeginInvoke queues the redraw onto the UI
        /// thread without blocking the caller. The check skips the call when the form is disposed
        /// or has no handle, since BeginInvoke throws without one.
        /// </summary>
        void _rd8c_onRd8cAttenuationChange()
        {
            if (!IsDisposed && IsHandleCreated)
            {
                BeginInvoke(new EventHandler(_onRd8cAttenuationChange));
            }
        }
        private readonly HelpProvider helpProvider1;

        /// <summary>
        /// Handles each channel the same way. Attenuation 20 gives a fader Value of 128 - 40 = 88
        /// and the text "-20dB"; 63 gives 2 and "-63dB". Any value of 64 or more drops the fader to
        /// 0 and shows "Mute".
        /// </summary>
        private void _onRd8cAttenuationChange(object sender, EventArgs e)
        {
            if (_rd8c != null)
            {
                if (_rd8c.RD8CAttenuationGet(0) < 64)
                {
                    fdr1.Value = fdr1.Maximum - (int)(_rd8c.RD8CAttenuationGet(0) * 2);
                    txtFader1.Text = (-1 * _rd8c.RD8CAttenuationGet(0)) + "dB";
                }
                else
                {
                    fdr1.Value = 0;
                    txtFader1.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(1) < 64)
                {
                    fdr2.Value = fdr2.Maximum - (int)(_rd8c.RD8CAttenuationGet(1) * 2);
                    txtFader2.Text = (-1 * _rd8c.RD8CAttenuationGet(1)) + "dB";
                }
                else
                {
                    fdr2.Value = 0;
                    txtFader2.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(2) < 64)
                {
                    fdr3.Value = fdr3.Maximum - (int)(_rd8c.RD8CAttenuationGet(2) * 2);
                    txtFader3.Text = (-1 * _rd8c.RD8CAttenuationGet(2)) + "dB";
                }
                else
                {
                    fdr3.Value = 0;
                    txtFader3.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(3) < 64)
                {
                    fdr4.Value = fdr4.Maximum - (int)(_rd8c.RD8CAttenuationGet(3) * 2);
                    txtFader4.Text = (-1 * _rd8c.RD8CAttenuationGet(3)) + "dB";
                }
                else
                {
                    fdr4.Value = 0;
                    txtFader4.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(4) < 64)
                {
                    fdr5.Value = fdr5.Maximum - (int)(_rd8c.RD8CAttenuationGet(4) * 2);
                    txtFader5.Text = (-1 * _rd8c.RD8CAttenuationGet(4)) + "dB";
                }
                else
                {
                    fdr5.Value = 0;
                    txtFader5.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(5) < 64)
                {
                    fdr6.Value = fdr6.Maximum - (int)(_rd8c.RD8CAttenuationGet(5) * 2);
                    txtFader6.Text = (-1 * _rd8c.RD8CAttenuationGet(5)) + "dB";
                }
                else
                {
                    fdr6.Value = 0;
                    txtFader6.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(6) < 64)
                {
                    fdr7.Value = fdr7.Maximum - (int)(_rd8c.RD8CAttenuationGet(6) * 2);
                    txtFader7.Text = (-1 * _rd8c.RD8CAttenuationGet(6)) + "dB";
                }
                else
                {
                    fdr7.Value = 0;
                    txtFader7.Text = "Mute";
                }
                if (_rd8c.RD8CAttenuationGet(7) < 64)
                {
                    fdr8.Value = fdr8.Maximum - (int)(_rd8c.RD8CAttenuationGet(7) * 2);
                    txtFader8.Text = (-1 * _rd8c.RD8CAttenuationGet(7)) + "dB";
                }
                else
                {
                    fdr8.Value = 0;
                    txtFader8.Text = "Mute";
                }

                // Repaints the form so the new fader positions are drawn.
                Invalidate();
            }
        }
    }
}
