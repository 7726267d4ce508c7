/*
 * Shows a limiter or compressor stage as a small clickable tile and opens its editing window on a
 * left click. The limiterFunc property casts the base DSPFunction back to a limiterFunc, and its
 * setter renames the control from the function's channel and block. On mouse-up, showControl
 * creates or reuses a frmLimiter kept on the function's ControlWindow and binds it to the function
 * once. It then hands the window the block's access and link manager.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class limiterBlock : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public limiterBlock() : base()
        {
            // Size and position are set before the limiter image becomes the background.
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getLimiterComp();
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
            this.Name = "limiterBlock";
            this.Size = new Size(28, 22);
            this.Left = 1;
            this.Top = 1;
        }

        /// <summary>
        /// DSPfunction casted to a limiterFunc
        /// </summary>
        public limiterFunc limiterFunc
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException if
                // DSPFunction is another function type.
                return (limiterFunc)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, since its fields are read after DSPFunction is assigned.
                // For example, channel 2 and block 0 give "limiterBlockCh2Blk0" for both Name and
                // AccessibleName.
                string s = string.Format("limiterBlockCh{0}Blk{1}", value.channel, value.block);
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

            // The base handler is called for every button, after any window is shown.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (limiterFunc.ControlWindow == null)
                {
                    limiterFunc.ControlWindow = new frmLimiter();
                }

                // A closed window is disposed but still referenced by the function, so it is
                // replaced with a new frmLimiter.
                if (limiterFunc.ControlWindow.IsDisposed || limiterFunc.ControlWindow.Disposing)
                {
                    limiterFunc.ControlWindow = new frmLimiter();
                }

                // A null limiter means a newly made window that needs binding; a bound window is
                // reused and restored to normal.
                if (((frmLimiter)limiterFunc.ControlWindow).limiter == null)
                {
                    ((frmLimiter)limiterFunc.ControlWindow).limiter = limiterFunc;
                }
                else
                {
                    limiterFunc.ControlWindow.WindowState = FormWindowState.Normal;
                }

                limiterFunc.TitleChange();
                // Access and link manager are assigned after showing, on every click, so a reused
                // window sees the block's current values.
                showWindow(limiterFunc.ControlWindow);
                ((frmLimiter)limiterFunc.ControlWindow).Access = _access;
                ((frmLimiter)limiterFunc.ControlWindow).linkManager = _linkManager;
            }
        }

        #endregion Methods
    }
}
