/*
 * Shows a ducker stage as a clickable tile and opens its editing window on a left click. The
 * duckerFunc property casts the base DSPFunction back to a duckerFunc, and its setter renames the
 * control from the function's channel and block. On mouse-up, showControl creates or reuses a
 * frmDucker stored on the function's ControlWindow and binds it to the function once. It then
 * passes the block's device access and link manager to that window.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class duckerBlock : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public duckerBlock()
        {
            // Unlike the other blocks, no size or position is set here; only the background image
            // is assigned.
            BackgroundImage = ImageLibrary.Images.getDucker();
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
        /// DSPfunction casted to a duckerFunc
        /// </summary>
        public duckerFunc duckerFunc
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException for any
                // other function type.
                return (duckerFunc)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, as its fields are read after assignment. For example,
                // channel 0 and block 4 give "duckerBlockCh0Blk4" for both Name and
                // AccessibleName.
                string s = string.Format("duckerBlockCh{0}Blk{1}", value.channel, value.block);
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

            // Other buttons fall straight through to the base handler.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (duckerFunc.ControlWindow == null)
                {
                    duckerFunc.ControlWindow = new frmDucker();
                }

                // A closed window is disposed but still referenced by the function, so a new
                // frmDucker takes its place.
                if (duckerFunc.ControlWindow.IsDisposed || duckerFunc.ControlWindow.Disposing)
                {
                    duckerFunc.ControlWindow = new frmDucker();
                }

                // A null Ducker means the window is new and must be bound; otherwise the existing
                // window is restored to normal size.
                if (((frmDucker)duckerFunc.ControlWindow).Ducker == null)
                {
                    ((frmDucker)duckerFunc.ControlWindow).Ducker = duckerFunc;
                }
                else
                {
                    duckerFunc.ControlWindow.WindowState = FormWindowState.Normal;
                }

                duckerFunc.TitleChange();
                // Device access and link manager are set after the window is shown, and are
                // refreshed on every click.
                showWindow(duckerFunc.ControlWindow);

                ((frmDucker)duckerFunc.ControlWindow).DeviceAccess = _access;
                ((frmDucker)duckerFunc.ControlWindow).linkManager = _linkManager;
            }
        }

        #endregion Methods
    }
}
