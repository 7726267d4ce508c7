/*
 * Provides a small clickable tile for a long delay function. Assigning delayFunc stores the
 * function in the inherited DSPFunction slot and names the control after its channel and block. A
 * left-button release opens the function's editor window. The editor form is kept on the function
 * object itself, so repeated clicks reuse one frmDelay until it is disposed, and only then is a
 * new one built.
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
    ///     Summary description for delayLongBlock.
    /// </summary>
    public class delayLongBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public delayLongBlock()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundImage = Images.getXtraDelay();
            Name = "delayLongBlock";
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
        }

        /// <summary>
        /// Setting requires a non-null value, since its channel and block build the name: channel
        /// 2, block 5 gives "longDelayBlockCh2Blk5", used for both Name and AccessibleName. The
        /// getter casts, so DSPFunction must hold a delayFunc.
        /// </summary>
        public delayFunc delayFunc
        {
            get => (delayFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"longDelayBlockCh{value.channel}Blk{value.block}";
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
                // A window that is missing, disposed or being disposed is replaced, so the later
                // casts and calls act on a live frmDelay.
                if (delayFunc.ControlWindow == null) delayFunc.ControlWindow = new frmDelay();

                if (delayFunc.ControlWindow.IsDisposed || delayFunc.ControlWindow.Disposing)
                    delayFunc.ControlWindow = new frmDelay();

                if (((frmDelay)delayFunc.ControlWindow).DelayFunc == null)
                    ((frmDelay)delayFunc.ControlWindow).DelayFunc = delayFunc;
                else
                    delayFunc.ControlWindow.WindowState = FormWindowState.Normal;

                delayFunc.TitleChange();
                showWindow(delayFunc.ControlWindow);
                ((frmDelay)delayFunc.ControlWindow).DSP = DSP;
                ((frmDelay)delayFunc.ControlWindow).linkManager = _linkManager;
            }
        }
    }
}
