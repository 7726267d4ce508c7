/*
 * Shows a noise-gate stage as a small clickable tile and opens its editing window on a left click.
 * The GateFunction property casts the base DSPFunction back to a gateFunc, and its setter renames
 * the control from the function's channel and block. On mouse-up, showControl creates or reuses a
 * frmGate kept on the function's ControlWindow and binds it to the function once. It then hands
 * the window the block's access and link manager.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class gateBlock : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public gateBlock() : base()
        {
            // Size and position are set first, and the gate image is then applied as the
            // background.
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getGate();
        }

        /// <summary>
        /// Class destructor
        /// Causes all referenced objects to be disposed
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructors and Destructor

        #region Methods

        /// <summary>
        /// DSPfunction casted to a gateFunc
        /// </summary>
        public gateFunc GateFunction
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException if
                // DSPFunction is another function type.
                return (gateFunc)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, since channel and block are read after DSPFunction is
                // set. For example, channel 3 and block 1 give "gateBlockCh3Blk1", which overrides
                // the "gateBlock" name set at construction.
                string s = string.Format("gateBlockCh{0}Blk{1}", value.channel, value.block);
                Name = s;
                AccessibleName = s;
            }
        }

        /// <summary>
        /// Control initiliazition
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "gateBlock";
            this.Size = new Size(28, 22);
            this.Left = 1;
            this.Top = 1;
        }

        /// <summary>
        /// Event handler for left-click
        /// Shows the control window
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                showControl();
            }

            // The base handler is still called for every button.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (GateFunction.ControlWindow == null)
                {
                    GateFunction.ControlWindow = new frmGate();
                }

                // A closed window stays referenced but disposed, so a fresh frmGate replaces it.
                if (GateFunction.ControlWindow.IsDisposed || GateFunction.ControlWindow.Disposing)
                {
                    GateFunction.ControlWindow = new frmGate();
                }

                // A null Gate means the window is new and must be bound; otherwise the already
                // bound window is restored from a minimized state.
                if (((frmGate)GateFunction.ControlWindow).Gate == null)
                {
                    ((frmGate)GateFunction.ControlWindow).Gate = GateFunction;
                }
                else
                {
                    GateFunction.ControlWindow.WindowState = FormWindowState.Normal;
                }

                GateFunction.TitleChange();
                // Access and link manager are set after showing, on each click, so a reused window
                // receives the block's current values.
                showWindow(GateFunction.ControlWindow);

                ((frmGate)GateFunction.ControlWindow).Access = _access;
                ((frmGate)GateFunction.ControlWindow).linkManager = _linkManager;
            }
        }

        #endregion Methods
    }
}
