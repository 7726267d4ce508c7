/*
 * Shows a 28-band graphic equalizer stage as a small clickable tile and opens its editing window
 * on a left click. The geq28Func property casts the base DSPFunction back to a geq28Func, and its
 * setter renames the control from the function's channel and block. On mouse-up, showControl
 * creates or reuses a frmGEQ stored on the function's ControlWindow and binds it to the function
 * once. It then passes the block's link manager and access to the window.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class geq28Block : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public geq28Block() : base()
        {
            // InitializeComponent sets a light gray back color and a 28 by 22 size before the
            // equalizer image is applied.
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getGeq28();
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
        /// DSPfunction casted to a geq28Func
        /// </summary>
        public geq28Func geq28Func
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException for a
                // function of another type.
                return (geq28Func)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, as its fields are read after assignment. For example,
                // channel 1 and block 2 give "geq28BlockCh1Blk2" for both Name and AccessibleName.
                string s = string.Format("geq28BlockCh{0}Blk{1}", value.channel, value.block);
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
            
            // The base handler runs for every button, after any window is shown.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (geq28Func.ControlWindow == null)
                {
                    geq28Func.ControlWindow = new frmGEQ();
                }

                // A closed window is disposed but still held by the function, so it is replaced.
                if (geq28Func.ControlWindow.IsDisposed || geq28Func.ControlWindow.Disposing)
                {
                    geq28Func.ControlWindow = new frmGEQ();
                }

                // A null GeqFunc means a newly made window that needs binding; a bound window is
                // reused and restored to normal.
                if (((frmGEQ)geq28Func.ControlWindow).GeqFunc == null)
                {
                    ((frmGEQ)geq28Func.ControlWindow).GeqFunc = geq28Func;
                }
                else
                {
                    geq28Func.ControlWindow.WindowState = FormWindowState.Normal;
                }

                geq28Func.TitleChange();
                // Link manager and access are assigned after showing, on every click, so a reused
                // window gets the block's current values.
                showWindow(geq28Func.ControlWindow);
                ((frmGEQ)geq28Func.ControlWindow).linkManager = _linkManager;
                ((frmGEQ)geq28Func.ControlWindow).Access = _access;
            }
        }

        #endregion Methods
    }
}
