/*
 * Provides the clickable tile for an fbsFunc and opens its frmFBS editor on a left-button release.
 * The function lives in the inherited DSPFunction slot, and the editor window is stored on the
 * function so clicks reuse it. The block's access value is passed to the form after each show.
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
    ///     Summary description for fbsBlock.
    /// </summary>
    public class fbsBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public fbsBlock()
        {
            InitializeComponent();

            BackgroundImage = Images.getFBS();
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
            Name = "peq2Block";
            Size = new Size(28, 22);
            Left = 1;
            Top = 1;
        }

        /// <summary>
        /// Setting needs a non-null value: channel 4, block 0 yields "fbsBlockCh4Blk0" for Name and
        /// AccessibleName, replacing the name set in InitializeComponent.
        /// </summary>
        public fbsFunc fbsFunc
        {
            get => (fbsFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"fbsBlockCh{value.channel}Blk{value.block}";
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
            // Casting a null DSPFunction yields null, so a click on a block with no function
            // assigned does nothing here, as does a click while disabled.
            if (fbsFunc != null && !disabled)
            {
                if (fbsFunc.ControlWindow == null) fbsFunc.ControlWindow = new frmFBS();

                if (fbsFunc.ControlWindow.IsDisposed || fbsFunc.ControlWindow.Disposing) fbsFunc.ControlWindow = new frmFBS();

                // A window whose FBS_Function is still null is newly built and gets bound.
                // Otherwise it is an earlier window and is only restored to Normal.
                if (((frmFBS)fbsFunc.ControlWindow).FBS_Function == null)
                    ((frmFBS)fbsFunc.ControlWindow).FBS_Function = fbsFunc;
                else
                    fbsFunc.ControlWindow.WindowState = FormWindowState.Normal;

                fbsFunc.TitleChange();
                showWindow(fbsFunc.ControlWindow);
                ((frmFBS)fbsFunc.ControlWindow).Access = _access;
            }
        }
    }
}
