/*
 * Provides a small clickable tile for a short delay function, drawn with the base delay image.
 * Assigning delayFunc stores the function in the inherited DSPFunction slot and renames the
 * control. A left-button release, when the block is not disabled, opens or restores the frmDelay
 * kept on the function, then hands it the block's DSP and linkManager.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;

namespace PrineLix.DSPControls.DSPBlocks
{
    /// <summary>
    ///     Summary description for delayShortBlock.
    /// </summary>
    public class delayShortBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public delayShortBlock()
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
            // 
            // Images
            // 

            var resources = new ResourceManager(typeof(delayShortBlock));

            BackgroundImage = Images.getBaseDelay();
            Name = "delayShortBlock";
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
        }

        public delayFunc delayFunc
        {
            get => (delayFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                // Uses the same name pattern as the long delay block with a "short" prefix:
                // channel 1, block 3 gives "shortDelayBlockCh1Blk3". The value must be non-null
                // because its channel and block are read.
                var name = $"shortDelayBlockCh{value.channel}Blk{value.block}";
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
                if (delayFunc.ControlWindow == null) delayFunc.ControlWindow = new frmDelay();

                if (delayFunc.ControlWindow.IsDisposed || delayFunc.ControlWindow.Disposing)
                    delayFunc.ControlWindow = new frmDelay();

                // An unbound DelayFunc marks a freshly built window, which is bound to this
                // function. A window that already has one was opened before and is only set back
                // to Normal, so a minimized editor comes back into view.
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
