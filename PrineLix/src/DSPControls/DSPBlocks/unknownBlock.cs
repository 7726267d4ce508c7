using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using ImageLibrary;

namespace PrineLix.DSPControls.DSPBlocks
{
    /// <summary>
    ///     Summary description for unknownBlock.
    /// </summary>
    public class unknownBlock : dspBlock
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public unknownBlock()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            BackgroundImage = Images.getunknown();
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
        ///     The function that this dspBlock Represents
        /// </summary>
        public unknownFunc unknownFunc
        {
            get => (unknownFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                // Example: channel 2, block 9 gives "unknownBlockCh2Blk9", replacing the designer
                // name "gainBlock".
                var name = $"unknownBlockCh{value.channel}Blk{value.block}";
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
            // Unrecognised functions have no editor window; a click only shows a warning, and a
            // disabled tile shows nothing.
            if (!disabled)
                MessageBox.Show(
                    "This version of DSP Acoustics does not recognize this DSP Function. ",
                    "Unknown DSP Function",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
        }
    }
}
