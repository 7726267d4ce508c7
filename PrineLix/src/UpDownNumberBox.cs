/*
 * Wraps a text box and two image nubs into a float input clamped to Minimum and Maximum. Every
 * value change goes through the Value setter, which redraws the text and raises NumberChanged only
 * when the stored number differs. Focusing the text box switches to EditFormatString; leaving it
 * or pressing Return parses the text back into Value. Holding a nub steps the value on a timer
 * that speeds up and grows its step the longer it is held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix
{
    public partial class UpDownNumberBox : UserControl
    {
        float currentValue;
        float increment = 1f;
        /// <summary>
        /// Seconds a nub must be held before each tenfold step increase.
        /// </summary>
        const float speedBumpEvery = 2.0f;
        string displayFormatString = "{0:F1}";
        string editFormatString = "{0:F1}";
        bool editing;
        System.Windows.Forms.Timer bumpTimer;

        public event EventHandler NumberChanged;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox textBox;
        private PictureBox upNub;
        private PictureBox downNub;

        public UpDownNumberBox()
        {
            InitializeComponent();
            textBox.Leave += this.HandleLeave;
            textBox.Enter += this.HandleEnter;
            textBox.KeyDown += this.HandleKeyDown;
            upNub.MouseDown += (sender, args) =>
            {
                StartBump(sender, 1);
            };
            downNub.MouseDown += (sender, args) =>
            {
                StartBump(sender, -1);
            };
            upNub.MouseUp += (sender, args) =>
            {
                EndBump(sender);
            };
            downNub.MouseUp += (sender, args) =>
           {
               EndBump(sender);
           };
            UpdateDisplayedValue(currentValue);
        }

        [Category("Dalvitra")]
        public float Value
        {
            get { return currentValue; }
            // Minimum and Maximum both default to 0, so every assignment clamps to 0 until a range
            // is set.
            set
            {
                if (value > Maximum)
                    value = Maximum;
                else if (value < Minimum)
                    value = Minimum;
                // Redraws even when the clamped value is unchanged, so rejected or out-of-range
                // text is overwritten with the stored value.
                UpdateDisplayedValue(value);
                if (value != currentValue)
                {
                    currentValue = value;
                    if (NumberChanged != null) NumberChanged(this, new EventArgs());
                }
            }
        }
        [Category("Dalvitra")]
        public float Minimum { get; set; }
        [Category("Dalvitra")]
        public float Maximum { get; set; }
        [Category("Dalvitra")]
        public float Increment
        {
            get { return increment; }
            set { increment = value; }
        }
        [Category("Dalvitra")]
        public string DisplayFormatString
        {
            get
            {
                return displayFormatString;
            }
            set
            {
                displayFormatString = value;
                UpdateDisplayedValue(currentValue);
            }
        }
        [Category("Dalvitra")]
        public string EditFormatString
        {
            get
            {
                return editFormatString;
            }
            set
            {
                editFormatString = value;
            }
        }

        /// <summary>
        /// Reads and writes only the text box's Enabled, so the nubs still receive mouse events and
        /// StartBump checks this flag itself.
        /// </summary>
        [Category("Dalvitra")]
        public bool Enabled
        {
            get { return textBox.Enabled; }
            set { textBox.Enabled = value; }
        }

        private void HandleEnter(object sender, EventArgs e)
        {
            editing = true;
            textBox.BackColor = Color.Yellow;
            // Re-renders the current value with the edit format.
            UpdateDisplayedValue(currentValue);
        }

        private void HandleLeave(object sender, EventArgs e)
        {
            editing = false;
            textBox.BackColor = Color.White;
            float newVal;
            // Unparsable text falls back to the current value, so the box just reverts.
            if (!float.TryParse(textBox.Text, out newVal))
                newVal = currentValue;
            Value = newVal;
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the text the same way leaving does, though focus stays in the box.
            if (e.KeyCode == Keys.Return)
                HandleLeave(null, null);
        }

        void UpdateDisplayedValue(float f)
        {
            // The format is picked at call time, so the editing flag must be set before this runs.
            textBox.Text = String.Format(editing ? EditFormatString : DisplayFormatString, f);
        }

        void StartBump(object sender, float sign)
        {
            if (Enabled)
            {
                ((PictureBox)sender).BackColor = Color.Yellow;
                DateTime nextSpeedBump = DateTime.Now.AddSeconds(speedBumpEvery);
                // Ends editing so the stepped value is shown with the display format.
                if (editing)
                {
                    textBox.BackColor = Color.White;
                    editing = false;
                }
                float bump = Increment;
                // One step is applied immediately on press, before the first tick.
                Value += sign * bump;
                bumpTimer = new System.Windows.Forms.Timer();
                bumpTimer.Interval = 250;
                bumpTimer.Tick +=
                    (sen, args) =>
                    {
                        DateTime now = DateTime.Now;
                        if (now >= nextSpeedBump)
                        {
                            nextSpeedBump = now.AddSeconds(speedBumpEvery);
                            // With an increment of 1 the step becomes 10; a value of 47 is
                            // truncated to 40, then this tick adds 10 to give 50, and the interval
                            // drops from 250 to 166 ms.
                            bump *= 10;
                            Value = (int)(Value / bump) * bump;
                            bumpTimer.Interval = (int)(bumpTimer.Interval / 1.5f);
                        }
                        Value += sign * bump;
                    };
                bumpTimer.Start();
            }
        }

        void EndBump(object sender)
        {
            ((PictureBox)sender).BackColor = Color.Transparent;
            // A mouse-up without a matching running timer, such as after a press while disabled,
            // does nothing here.
            if (bumpTimer != null)
            {
                bumpTimer.Stop();
                // Dropping the reference lets a later press create a fresh timer with the base
                // step and interval.
                bumpTimer = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
