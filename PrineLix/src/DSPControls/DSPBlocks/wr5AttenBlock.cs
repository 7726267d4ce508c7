/*
 * Provides the clickable tile for a wr5AttenFunc. A left-button release while not disabled opens
 * the frmWR5AttenControl stored on the function, reusing it until it is disposed. After each show,
 * the block assigns the function, access and link manager to the form.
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
    ///     Summary description for wr5AttenBlock.
    /// </summary>
    public class wr5AttenBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public wr5AttenBlock()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            BackgroundImage = Images.getWR5Atten();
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
        /// Setting needs a non-null value: channel 0, block 6 gives "wr5attenBlockCh0Blk6", which
        /// replaces the name set in InitializeComponent.
        /// </summary>
        public wr5AttenFunc WR5AttenFunc
        {
            get => (wr5AttenFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"wr5attenBlockCh{value.channel}Blk{value.block}";
                Name = name;
                AccessibleName = name;
            }
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "gainBlock";
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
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
                // A null, disposed or disposing window is replaced before use, so the casts below
                // are made on a live frmWR5AttenControl.
                if (WR5AttenFunc.ControlWindow == null)
                    WR5AttenFunc.ControlWindow = new frmWR5AttenControl();

                if (WR5AttenFunc.ControlWindow.IsDisposed || WR5AttenFunc.ControlWindow.Disposing)
                    WR5AttenFunc.ControlWindow = new frmWR5AttenControl();

                // Like the remote gain block, this skips the bound check. Each open shows the
                // window, then sets all three properties again, so a reused window is handed this
                // block's function and current access and link values on every click.
                WR5AttenFunc.TitleChange();
                showWindow(WR5AttenFunc.ControlWindow);
                ((frmWR5AttenControl)WR5AttenFunc.ControlWindow).WR5AttenFunc = WR5AttenFunc;
                ((frmWR5AttenControl)WR5AttenFunc.ControlWindow).access = _access;
                ((frmWR5AttenControl)WR5AttenFunc.ControlWindow).linkManager = _linkManager;
            }
        }
    }
}
