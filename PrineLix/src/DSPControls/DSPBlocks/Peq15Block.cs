/*
 * Shows a parametric equalizer stage as a small clickable tile and opens its editing window on a
 * left click. The peqFunc property casts the base DSPFunction back to a peqFunc, and its setter
 * renames the control from the function's channel and block. On mouse-up, showControl creates or
 * reuses a frmPEQ stored on the function's ControlWindow and binds it to the function once. It
 * then passes the block's link manager and access to that window.
 */
using PrineLix.AudioControls;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class peq15Block : dspBlock
    {
        #region Fields
        private readonly Container components;
        #endregion Fields

        #region Constructors and Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public peq15Block() : base()
        {
            // Size and position are set before the equalizer image is applied as the background.
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getPeq15();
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
            this.Name = "peq10Block";
            this.Size = new System.Drawing.Size(28, 22);
            this.Left = 1;
            this.Top = 1;
        }

        /// <summary>
        /// DSPfunction casted to a peqFunc
        /// </summary>
        public peqFunc peqFunc
        {
            get
            {
                // Returns null when no function is set, and throws InvalidCastException for a
                // function of another type.
                return (peqFunc)DSPFunction;
            }
            set
            {
                DSPFunction = value;
                // value must not be null, as channel and block are read after assignment. For
                // example, channel 4 and block 2 give "peq15BlockCh4Blk2", which replaces the name
                // set in InitializeComponent.
                string s = string.Format("peq15BlockCh{0}Blk{1}", value.channel, value.block);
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
                if (peqFunc.ControlWindow == null)
                {
                    peqFunc.ControlWindow = new frmPEQ();
                }

                // A window the user closed is disposed but still referenced, so a new frmPEQ
                // replaces it.
                if (peqFunc.ControlWindow.IsDisposed || peqFunc.ControlWindow.Disposing)
                {
                    peqFunc.ControlWindow = new frmPEQ();
                }

                // A null PEQ_Function marks a fresh window that must be bound; otherwise the
                // existing window is restored from a minimized state.
                if (((frmPEQ)peqFunc.ControlWindow).PEQ_Function == null)
                {
                    ((frmPEQ)peqFunc.ControlWindow).PEQ_Function = peqFunc;
                }
                else
                {
                    peqFunc.ControlWindow.WindowState = FormWindowState.Normal;
                }

                peqFunc.TitleChange();
                // Link manager and access are set after showing, on each click, so a reused window
                // picks up the block's current values.
                showWindow(peqFunc.ControlWindow);
                ((frmPEQ)peqFunc.ControlWindow).linkManager = _linkManager;
                ((frmPEQ)peqFunc.ControlWindow).Access = _access;
            }
        }
        #endregion Methods
    }
}
