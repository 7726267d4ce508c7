/*
 * Shows a 31-band graphic equalizer stage as a small clickable tile and opens its editing window
 * on a left click. The geq31Func property casts the base DSPFunction back to a geq31Func, and its
 * setter renames the control from the function's channel and block. On mouse-up, showControl
 * creates or reuses a frmGEQ31 stored on the function's ControlWindow and binds it to the function
 * once. It then passes the block's link manager and access to that window.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class geq31Block : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public geq31Block() : base()
        {
            // The light gray back color, size and position are set before the 31-band image is
            // applied.
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getGeq31();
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
        /// DSPfunction casted to a geq31Func
        /// </summary>
        public geq31Func geq31Func
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException for any
                // other function type.
                return (geq31Func)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, because channel and block are read here. For example,
                // channel 0 and block 5 give "geq31BlockCh0Blk5", which replaces the name set in
                // InitializeComponent.
                string s = string.Format("geq31BlockCh{0}Blk{1}", value.channel, value.block);
                Name = s;
                AccessibleName = s;
            }
        }

        /// <summary>
        /// Control initiliazition
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = Color.LightGray;
            this.Name = "geq28Block";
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

            // Other buttons pass straight to the base handler.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (geq31Func.ControlWindow == null)
                {
                    geq31Func.ControlWindow = new frmGEQ31();
                }

                // A window the user closed is disposed yet still referenced, so a new frmGEQ31 is
                // made.
                if (geq31Func.ControlWindow.IsDisposed || geq31Func.ControlWindow.Disposing)
                {
                    geq31Func.ControlWindow = new frmGEQ31();
                }

                // A null GeqFunc marks a fresh window that must be bound; otherwise the existing
                // window is restored from a minimized state.
                if (((frmGEQ31)geq31Func.ControlWindow).GeqFunc == null)
                {
                    ((frmGEQ31)geq31Func.ControlWindow).GeqFunc = geq31Func;
                }
                else
                {
                    geq31Func.ControlWindow.WindowState = FormWindowState.Normal;
                }

                geq31Func.TitleChange();
                // Link manager and access are set after showing, and are refreshed on each click
                // for reused windows.
                showWindow(geq31Func.ControlWindow);
                ((frmGEQ31)geq31Func.ControlWindow).linkManager = _linkManager;
                ((frmGEQ31)geq31Func.ControlWindow).Access = _access;
            }
        }
        #endregion Methods
    }
}
