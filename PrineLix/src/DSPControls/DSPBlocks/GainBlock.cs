/*
 * Shows a gain stage as a clickable tile whose image switches between a gain look and a dvca look,
 * following the function's vcasEnabled flag. Assigning gainFunc moves the vcasEnabledChange
 * subscription from the old function to the new one. The setter also renames the control and
 * refreshes the image at once. A left click runs showControl, which reuses or creates a
 * frmGainControl stored on the function. showControl then passes the window the block's access,
 * VCAS levels and link manager.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class gainBlock : dspBlock
    {
        #region Fields
        /// <summary>
        /// Set through VCAS, handed to the gain window each time it is shown, and cleared on
        /// dispose.
        /// </summary>
        vcaLevels _vcas;
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public gainBlock() : base()
        {
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getGain();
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
                // Drops the VCA levels reference while the managed resources are being released.
                this.VCAS = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Constructors and Destructor

        #region Methods

        /// <summary>
        /// DSPfunction casted to a gainFunc
        /// </summary>
        public gainFunc gainFunc
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException for a
                // function of another type.
                return (gainFunc)DSPFunction;
            }
            set
            {
                // The old function is unhooked first, so it no longer changes this block's image.
                // Assigning the same function twice therefore still leaves exactly one
                // subscription.
                if (DSPFunction != null)
                {
                    gainFunc.vcasEnabledChange -= _gainFunc_typeChange;
                }
                DSPFunction = value;
                // value must not be null, because vcasEnabled is read here. For example, with
                // vcasEnabled true, channel 1 and block 0 the name is "dvcagainBlockCh1Blk0"; with
                // it false the name is "gainBlockCh1Blk0".
                string vcastype = value.vcasEnabled ? "dvca" : "";
                string s = string.Format("{0}gainBlockCh{1}Blk{2}", vcastype, value.channel, value.block);
                Name = s;
                AccessibleName = s;
                if (DSPFunction != null)
                {
                    // The image is set for the current flag right away, so it matches the new
                    // function without waiting for the event.
                    _gainFunc_typeChange();
                    gainFunc.vcasEnabledChange += _gainFunc_typeChange;
                }
            }
        }

        /// <summary>
        /// VCA Levels
        /// </summary>
        public vcaLevels VCAS
        {
            get
            {
                return _vcas;
            }
            set
            {
                _vcas = value;
            }
        }

        /// <summary>
        /// Control initiliazition
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "gainBlock";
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
            // The base handler runs for every button.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows or bring to front DSP function control window
        /// </summary>
        private void showControl()
        {
            if (!disabled)
            {
                if (gainFunc.ControlWindow == null)
                {
                    gainFunc.ControlWindow = new frmGainControl();
                }

                // A window the user has closed is disposed but still referenced, so it is
                // recreated.
                if (gainFunc.ControlWindow.IsDisposed || gainFunc.ControlWindow.Disposing)
                {
                    gainFunc.ControlWindow = new frmGainControl();
                }

                // A null gainFunc means a new window that needs binding; a bound window is instead
                // restored from a minimized state.
                if (((frmGainControl)gainFunc.ControlWindow).gainFunc == null)
                { 
                    ((frmGainControl)gainFunc.ControlWindow).gainFunc = gainFunc;
                }
                else
                {
                    gainFunc.ControlWindow.WindowState = FormWindowState.Normal;
                }

                gainFunc.TitleChange();
                // Access, VCAS and link manager are assigned after showing, on every click, so
                // later changes to the block reach a reused window.
                showWindow(gainFunc.ControlWindow);

                ((frmGainControl)gainFunc.ControlWindow).access = _access;
                ((frmGainControl)gainFunc.ControlWindow).VCAS = _vcas;
                ((frmGainControl)gainFunc.ControlWindow).linkManager = _linkManager;
            }
        }

        /// <summary>
        /// Handler for vcasEnabledChange. It picks the dvca image when vcasEnabled is true and the
        /// gain image otherwise, and does nothing while no function is set.
        /// </summary>
        void _gainFunc_typeChange()
        {
            if (DSPFunction != null)
            {
                BackgroundImage = gainFunc.vcasEnabled ? ImageLibrary.Images.getdvca() : ImageLibrary.Images.getGain();
            }
        }




        #endregion Methods
    }
}
