/*
 * Shows a clip-limiter stage as a small clickable tile and opens its editing window on a left
 * click. The block keeps its function object in the base class's DSPFunction. The CliplimiterFunc
 * property casts that object back to a clipLimFunc, and its setter renames the control. On
 * mouse-up, showControl creates or reuses a frmLimiter kept on the function's ControlWindow and
 * binds it to the function once. It then hands the window the block's access and link manager.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class clipLimBlock : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public clipLimBlock() : base()
        {
            // The 28 by 22 size and the position are set before the clip-limiter image is applied
            // as the background.
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getClipLim();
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
        /// Control initiliazition
        /// </summary>
        private void InitializeComponent()
        {
            this.ImeMode = ImeMode.NoControl;
            this.Size = new Size(28, 22);
            this.Left = 1;
            this.Top = 1;
        }

        /// <summary>
        /// DSPfunction casted to a clipLimFunc
        /// </summary>
        public clipLimFunc CliplimiterFunc
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException if
                // DSPFunction holds any other function type.
                return (clipLimFunc)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, because its channel and block are read after DSPFunction
                // is already assigned. For example, channel 2 and block 3 give
                // "cliplimiterBlockCh2Blk3", which is used for both Name and AccessibleName.
                string s = string.Format("cliplimiterBlockCh{0}Blk{1}", value.channel, value.block);
                Name = s;
                AccessibleName = s;
            }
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

            // The base handler runs for every button, including after a left click has shown the
            // window.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (CliplimiterFunc.ControlWindow == null)
                {
                    CliplimiterFunc.ControlWindow = new frmLimiter();
                }

                // A window the user has closed is still referenced but disposed, so it is replaced
                // with a new one rather than shown.
                if (CliplimiterFunc.ControlWindow.IsDisposed || CliplimiterFunc.ControlWindow.Disposing)
                {
                    CliplimiterFunc.ControlWindow = new frmLimiter();
                }

                // A null limiter marks a freshly made window that still needs binding; an already
                // bound window is reused and restored from a minimized state.
                if (((frmLimiter)CliplimiterFunc.ControlWindow).limiter == null)
                {
                    ((frmLimiter)CliplimiterFunc.ControlWindow).limiter = CliplimiterFunc;
                }
                else
                {
                    CliplimiterFunc.ControlWindow.WindowState = FormWindowState.Normal;
                }
                
                CliplimiterFunc.TitleChange();
                // Access and link manager are assigned after showing, on every click, so a reused
                // window picks up the block's current values.
                showWindow(CliplimiterFunc.ControlWindow);
                ((frmLimiter)CliplimiterFunc.ControlWindow).Access = _access;
                ((frmLimiter)CliplimiterFunc.ControlWindow).linkManager = _linkManager;
            }
        }

        #endregion Methods
    }
}
