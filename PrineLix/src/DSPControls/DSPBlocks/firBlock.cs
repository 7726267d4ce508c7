/*
 * Provides the clickable tile for a firFunc. A left-button release asks the function to select a
 * file when the assigned Device is an NERackmountDevice flagged isFulcrum. In every other case it
 * opens the frmFIR editor kept on the function, reusing it until disposed and passing it the
 * block's access value after showing. Device must be set by the owner before a click for the file
 * path to be taken; with no device the editor path is used.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrineLix.AudioControls;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NERackmount;
using ImageLibrary;

namespace PrineLix.DSPControls.DSPBlocks
{
    /// <summary>
    ///     Summary description for firBlock.
    /// </summary>
    internal class firBlock : dspBlock
    {
        /// <summary>
        /// Held only to choose the click behaviour in isFulcrum; null is allowed and means the
        /// editor window is used.
        /// </summary>
        private DalvitraDevice _dev;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public firBlock()
        {
            InitializeComponent();
            BackgroundImage = Images.getFIR();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting needs a non-null value: channel 3, block 7 gives "firBlockCh3Blk7". Until it is
        /// set, the control keeps no explicit Name, since InitializeComponent sets none.
        /// </summary>
        public firFunc FIR
        {
            get => (firFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"firBlockCh{value.channel}Blk{value.block}";
                Name = name;
                AccessibleName = name;
            }
        }

        public DalvitraDevice Device
        {
            get => _dev;
            set => _dev = value;
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) showControl();

            base.OnMouseUp(e);
        }

        private bool isFulcrum()
        {
            var d = _dev as NERackmountDevice;
            return d != null && d.isFulcrum;
        }

        private void showControl()
        {
            if (!disabled)
            {
                // The return skips the editor window entirely, so no frmFIR is created for such
                // devices.
                if (isFulcrum())
                {
                    FIR.SelectFile(true);
                    return;
                }
                if (FIR.ControlWindow == null) FIR.ControlWindow = new frmFIR();

                if (FIR.ControlWindow.IsDisposed || FIR.ControlWindow.Disposing) FIR.ControlWindow = new frmFIR();

                if (((frmFIR)FIR.ControlWindow).FirFunc == null)
                    ((frmFIR)FIR.ControlWindow).FirFunc = FIR;
                else
                    FIR.ControlWindow.WindowState = FormWindowState.Normal;

                FIR.TitleChange();
                showWindow(FIR.ControlWindow);
                ((frmFIR)FIR.ControlWindow).Access = _access;
            }
        }
    }
}
