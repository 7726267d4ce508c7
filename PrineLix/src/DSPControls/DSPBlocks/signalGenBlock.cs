/*
 * Provides the clickable tile for a sigGenFunc and opens its frmSignalGen editor on a left-button
 * release. Clicks are ignored while disabled or when no function is assigned. Otherwise the
 * frmSignalGen kept on the function is reused, or rebuilt when disposed, and receives the block's
 * access value.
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
    ///     Summary description for signalGenBlock.
    /// </summary>
    public class signalGenBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public signalGenBlock()
        {
            InitializeComponent();

            BackgroundImage = Images.getSigGen();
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
            Name = "signalGenBlock";
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
        }

        /// <summary>
        /// Setting needs a non-null value: channel 2, block 1 gives "signalgenBlockCh2Blk1" for
        /// Name and AccessibleName.
        /// </summary>
        public sigGenFunc sigFunc
        {
            get => (sigGenFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"signalgenBlockCh{value.channel}Blk{value.block}";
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
            // The null check relies on a null DSPFunction casting to null, so an unassigned block
            // does nothing.
            if (!disabled && sigFunc != null)
            {
                if (sigFunc.ControlWindow == null) sigFunc.ControlWindow = new frmSignalGen();

                if (sigFunc.ControlWindow.IsDisposed || sigFunc.ControlWindow.Disposing)
                    sigFunc.ControlWindow = new frmSignalGen();

                ((frmSignalGen)sigFunc.ControlWindow).Access = _access;

                // Access is assigned before binding and again after showing, so the form holds it
                // both when SigGen is set and once the window is visible. A null SigGen marks a
                // new window to bind; an existing one is restored to Normal.
                if (((frmSignalGen)sigFunc.ControlWindow).SigGen == null)
                    ((frmSignalGen)sigFunc.ControlWindow).SigGen = sigFunc;
                else
                    sigFunc.ControlWindow.WindowState = FormWindowState.Normal;

                sigFunc.TitleChange();
                showWindow(sigFunc.ControlWindow);

                ((frmSignalGen)sigFunc.ControlWindow).Access = _access;
            }
        }
    }
}
