/*
 * Draws a clickable block for a parametric EQ stage and opens its frmPEQ window on a left click.
 * Assigning peqFunc names the block from its channel and block numbers. showControl keeps one
 * window per function, recreating it when it is missing or disposed and linking the function only
 * once. It then updates the title, shows the window and passes over the link manager and access.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class peq2Block : dspBlock
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly Container components = null;

        public peq2Block()
        {
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getPeq2();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing ) components?.Dispose();
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "peq2Block";
            this.Size = new System.Drawing.Size( 28, 22 );
            Left = 1;
            Top = 1;
        }

        #endregion
        public peqFunc peqFunc
        {
            get { return (peqFunc)DSPFunction; }
            set
            {
                DSPFunction = value;
                // value must not be null; channel 0, block 2 gives peq2BlockCh0Blk2.
                string nameString = string.Format( "peq2BlockCh{0}Blk{1}", value.channel, value.block );
                Name = nameString;
                AccessibleName = nameString;
            }
        }
        protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            // Only the left button opens the window, and all buttons still reach the base handler.
            if( e.Button == System.Windows.Forms.MouseButtons.Left ) {
                showControl();
            }
            base.OnMouseUp( e );
        }

        private void showControl()
        {
            // A disabled block ignores clicks.
            if( !disabled ) {
                if( peqFunc.ControlWindow == null )
                {
                    peqFunc.ControlWindow = new PrineLix.AudioControls.frmPEQ();
                }
                // A disposed or disposing window is replaced, since it cannot be shown again.
                if( peqFunc.ControlWindow.IsDisposed || peqFunc.ControlWindow.Disposing )
                {
                    peqFunc.ControlWindow = new PrineLix.AudioControls.frmPEQ();
                }
                // Only a fresh window gets the function; an already linked one is restored to its
                // normal state.
                if( ( (PrineLix.AudioControls.frmPEQ)peqFunc.ControlWindow ).PEQ_Function == null ) {
                    ( (PrineLix.AudioControls.frmPEQ)peqFunc.ControlWindow ).PEQ_Function = peqFunc;
                }
                else {
                    peqFunc.ControlWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                peqFunc.TitleChange();
                showWindow( peqFunc.ControlWindow );
                ( (PrineLix.AudioControls.frmPEQ)peqFunc.ControlWindow ).linkManager = _linkManager;
                ( (PrineLix.AudioControls.frmPEQ)peqFunc.ControlWindow ).Access = _access;
            }
        }
    }
}
