/*
 * Provides the clickable tile for a remoteGainFunc, together with the rd8c and remoteLevel
 * references the owner supplies through RD8C and RemoteLevel. A left-button release while not
 * disabled opens the frmRemoteGainControl kept on the function, recreating it when disposed. After
 * showing it, the block pushes the function, access, link manager and both remote references into
 * the form. The two references are only stored and forwarded, and they stay null until set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.Remotes;
using ImageLibrary;

namespace PrineLix.DSPControls.DSPBlocks
{
    /// <summary>
    ///     Summary description for remoteGainBlock.
    /// </summary>
    public class remoteGainBlock : dspBlock
    {
        /// <summary>
        /// Forwarded unchanged to the editor form on every open; set through RD8C.
        /// </summary>
        private rd8c _rd8c;

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private readonly Container components = null;

        private remoteLevel _remoteLevel;

        public remoteGainBlock()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            BackgroundImage = Images.getRemoteGain();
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
        /// Setting needs a non-null value: channel 1, block 4 gives "remotegainBlockCh1Blk4" for
        /// both names.
        /// </summary>
        public remoteGainFunc remoteGainFunc
        {
            get => (remoteGainFunc)DSPFunction;
            set
            {
                DSPFunction = value;
                var name = $"remotegainBlockCh{value.channel}Blk{value.block}";
                Name = name;
                AccessibleName = name;
            }
        }

        public rd8c RD8C
        {
            get => _rd8c;
            set => _rd8c = value;
        }

        public remoteLevel RemoteLevel
        {
            get => _remoteLevel;
            set => _remoteLevel = value;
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
                if (remoteGainFunc.ControlWindow == null)
                    remoteGainFunc.ControlWindow = new frmRemoteGainControl();

                if (remoteGainFunc.ControlWindow.IsDisposed || remoteGainFunc.ControlWindow.Disposing)
                    remoteGainFunc.ControlWindow = new frmRemoteGainControl();

                // No bound-or-restore check is made here. Every open shows the window and then
                // assigns all five properties again, so each click hands the window this block's
                // current function, access, link manager, RD8C and RemoteLevel.
                remoteGainFunc.TitleChange();
                showWindow(remoteGainFunc.ControlWindow);
                ((frmRemoteGainControl)remoteGainFunc.ControlWindow).remoteGainFunc = remoteGainFunc;
                ((frmRemoteGainControl)remoteGainFunc.ControlWindow).access = _access;
                ((frmRemoteGainControl)remoteGainFunc.ControlWindow).linkManager = _linkManager;
                ((frmRemoteGainControl)remoteGainFunc.ControlWindow).RD8C = _rd8c;
                ((frmRemoteGainControl)remoteGainFunc.ControlWindow).RemoteLevel = _remoteLevel;
            }
        }
    }
}
