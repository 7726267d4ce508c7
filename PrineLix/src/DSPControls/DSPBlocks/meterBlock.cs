/*
 * Provides the clickable tile for a meterFunc. On a left-button release while not disabled, it
 * opens the frmMeter editor stored on the function. The form receives only the function itself; no
 * access or link data is passed to it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;

namespace PrineLix.DSPControls.DSPBlocks
{
    /// <summary>
    ///     Summary description for meterBlock.
    /// </summary>
    public class meterBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public meterBlock()
        {
            InitializeComponent();

            BackgroundImage = Images.getMeter();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "meterBlock";
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
        }

        /// <summary>
        /// Setting needs a non-null value: channel 0, block 2 gives "meterBlockCh0Blk2" for Name
        /// and AccessibleName. The getter casts DSPFunction, so it must hold a meterFunc or be
        /// null.
        /// </summary>
        public meterFunc meterFunc
        {
            get => (meterFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"meterBlockCh{value.channel}Blk{value.block}";
                Name = name;
                AccessibleName = name;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) showControl();

            base.OnMouseUp(e);
        }

        private void showControl()
        {
            if (!disabled)
            {
                // A null, disposed or disposing window is replaced, so the window kept on the
                // function is live before it is bound or restored.
                if (meterFunc.ControlWindow == null) meterFunc.ControlWindow = new frmMeter();

                if (meterFunc.ControlWindow.IsDisposed || meterFunc.ControlWindow.Disposing)
                    meterFunc.ControlWindow = new frmMeter();

                // A null MeterFunc marks a new window, which is bound to this function. An
                // existing window is set back to Normal to undo minimizing.
                if (((frmMeter)meterFunc.ControlWindow).MeterFunc == null)
                    ((frmMeter)meterFunc.ControlWindow).MeterFunc = meterFunc;
                else
                    meterFunc.ControlWindow.WindowState = FormWindowState.Normal;

                meterFunc.TitleChange();
                showWindow(meterFunc.ControlWindow);
            }
        }
    }
}
