/*
 * Draws a rounded, clickable tile with the word MIXER stacked vertically, standing for the mixer
 * stage of a DSP. Hovering darkens the tile through the dimmed flag and a repaint. A click opens
 * the mixer window for the assigned DSP. It reuses a window stored on the DSP's mixer function, so
 * repeated clicks raise one window instead of creating many.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PrineLix.AudioControls;
using ImageLibrary;
using CalmeVan.Dalvitra_Devices;
using CalmeVan;

namespace PrineLix.Amp.DSP
{
    public class AmpMixerControl : UserControl
    {
        readonly private Container components;       // Required designer variable.
        protected int radius = 5;
        private bool dimmed = false;
        private DalvitraDSP _dsp;
        /// <summary>
        /// Becomes the MdiParent of the mixer window opened on click; if left unset, null is
        /// assigned.
        /// </summary>
        public System.Windows.Forms.Form mdiParent;     // the main from container used so this form can tell where it should be created

        /// <summary>
        /// Without a DSP, clicks do nothing until dsp is set.
        /// </summary>
        public AmpMixerControl()
        {
            init();
        }
        public AmpMixerControl(DalvitraDSP iDSP)
        {
            this.dsp = iDSP;
            init();
        }

        /// <summary>
        /// User painting with double buffering and redraw on resize lets OnPaint repaint the whole
        /// rounded tile without flicker when the size changes.
        /// </summary>
        private void init()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                    | ControlStyles.SupportsTransparentBackColor
                    | ControlStyles.AllPaintingInWmPaint
                    | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dsp = null;
                BackgroundImage = null;

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "inputDSPControl";
        }

        public CalmeVan.Dalvitra_Devices.DalvitraDSP dsp
        {
            get { return (_dsp); }
            set
            {

                _dsp = value;
            }
        }

        /// <summary>
        /// The frame is Width-2 by Height-2 so the one-pixel outline fits inside the control; a 40
        /// by 200 tile draws a 38 by 198 frame. Letters sit 15 pixels apart from y 60 to 120, each
        /// shifted left of centre by its own offset, so at width 40 the M starts at x 10.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ExtendedGraphics g = new ExtendedGraphics(e.Graphics);
            using (SolidBrush outsideBrush = new SolidBrush(Color.FromArgb(205, 215, 225)))
            using (SolidBrush outsideShadow = new SolidBrush(Color.FromArgb(185, 195, 205)))
            {
                g.FillRoundRectangle(dimmed ? outsideShadow : outsideBrush, 0, 0, this.Width - 2, this.Height - 2, radius);
            }
            using (Pen outline = new Pen(Color.Black, 1f))
            {
                g.DrawRoundRectangle(outline, 0, 0, this.Width - 2, this.Height - 2, radius);
            }
            using (SolidBrush fontBrush = new SolidBrush(Color.Black))
            {
                e.Graphics.DrawString("M", ImageLibrary.Images.TITLE_FONT, fontBrush, (this.Width / 2) - 10, 60);
                e.Graphics.DrawString("I", ImageLibrary.Images.TITLE_FONT, fontBrush, (this.Width / 2) - 6, 75);
                e.Graphics.DrawString("X", ImageLibrary.Images.TITLE_FONT, fontBrush, (this.Width / 2) - 9, 90);
                e.Graphics.DrawString("E", ImageLibrary.Images.TITLE_FONT, fontBrush, (this.Width / 2) - 9, 105);
                e.Graphics.DrawString("R", ImageLibrary.Images.TITLE_FONT, fontBrush, (this.Width / 2) - 9, 120);
            }
        }
        /// <summary>
        /// Takes the window stored on mixer function 2 and replaces it with a new 4x2 mixer form
        /// when it is null or disposed. It then stores the form back so the next click finds it.
        /// Setting Normal after Show restores a minimised window before bringing it to the front.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (_dsp != null)
            {
                Form DSPFunctionControlWindow = _dsp.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER).ControlWindow;

                if (DSPFunctionControlWindow == null)
                    DSPFunctionControlWindow = new frm4x2Mixer();
                if (DSPFunctionControlWindow.IsDisposed || DSPFunctionControlWindow.Disposing)
                    DSPFunctionControlWindow = new frm4x2Mixer();

                (DSPFunctionControlWindow as frm4x2Mixer).DSP = dsp;
                _dsp.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER).ControlWindow = DSPFunctionControlWindow;
                DSPFunctionControlWindow.MdiParent = mdiParent;
                DSPFunctionControlWindow.Show();
                DSPFunctionControlWindow.WindowState = FormWindowState.Normal;
                DSPFunctionControlWindow.BringToFront();
            }
        }


        /// <summary>
        /// Entering sets dimmed so the next paint uses the darker fill.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            dimmed = true;
            this.Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            dimmed = false;
            this.Invalidate();
        }
    }
}
