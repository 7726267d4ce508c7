/*
 * Draws a small clickable block for a low-pass filter stage and opens the same frmHPFLPF window
 * that the high-pass block uses. Assigning hpflpfFunc names the block, subscribes to its
 * onShowChannelChange event and syncs the image at once. The handler shows a crossover image or
 * the plain low-pass image, moving itself to the UI thread when needed. A left click runs
 * showControl, which reuses or rebuilds the function's window, fills in missing filters, shows it
 * and then passes over the link manager, access and DSPs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace PrineLix.DSPControls.DSPBlocks
{
    public class lpfBlock : dspBlock
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly Container components = null;

        /// <summary>
        /// Optional set of DSPs for the control window; when it is non-null it replaces the single
        /// _dsp.
        /// </summary>
        private DalvitraDSP[] _dsps;

        public lpfBlock()
        {
            InitializeComponent();
            BackgroundImage = ImageLibrary.Images.getLpf();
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
            this.Name = "lpfBlock";
            this.Size = new System.Drawing.Size( 28, 22 );
            this.Left = 1;
            this.Top = 1;
        }
        #endregion
        public hpflpfFunc hpflpfFunc
        {
            get { return (hpflpfFunc)DSPFunction; }
            set
            {
                // Unsubscribe from the old function before replacing it, so that its events stop
                // updating this block.
                if (this.hpflpfFunc != null) this.hpflpfFunc.onShowChannelChange -= hpflpfFunc_onShowChannelChange;
                DSPFunction = value;
                // value must not be null here; channel 2, block 0 gives the name lpfBlockCh2Blk0.
                string nameString = string.Format("lpfBlockCh{0}Blk{1}", value.channel, value.block);
                Name = nameString;
                AccessibleName = nameString;
                if (this.hpflpfFunc != null)
                {
                    // Subscribe and then run the handler once, so the image is correct straight
                    // away.
                    this.hpflpfFunc.onShowChannelChange += hpflpfFunc_onShowChannelChange;
                    this.hpflpfFunc_onShowChannelChange();
                }
            }
        }

        private void hpflpfFunc_onShowChannelChange()
        {
            if (this.hpflpfFunc == null) return;
            // Off the UI thread the handler queues itself with BeginInvoke and returns; the queued
            // call checks for null again.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(hpflpfFunc_onShowChannelChange));
            }
            else
            {
                // CombineHPFLPF is not consulted here; NONE shows the plain low-pass image, and a
                // type not listed keeps the current image.
                switch (this.hpflpfFunc.xType)
                {
                    case CalmeVan.Dalvitra_Devices.DSP_Functions.HPFLPF_CROSSOVER_TYPES.CROSSOVER2:
                        this.BackgroundImage = ImageLibrary.Images.getX2();
                        break;
                    case CalmeVan.Dalvitra_Devices.DSP_Functions.HPFLPF_CROSSOVER_TYPES.CROSSOVER3:
                        this.BackgroundImage = ImageLibrary.Images.getX3();
                        break;
                    case CalmeVan.Dalvitra_Devices.DSP_Functions.HPFLPF_CROSSOVER_TYPES.CROSSOVER4:
                        this.BackgroundImage = ImageLibrary.Images.getX4();
                        break;
                    case CalmeVan.Dalvitra_Devices.DSP_Functions.HPFLPF_CROSSOVER_TYPES.NONE:
                        this.BackgroundImage = ImageLibrary.Images.getLpf();
                        break;
                    default:
                        break;
                }
            }
        }
        public DalvitraDSP[] dsps { get { return _dsps; } set { _dsps = value; } }
        protected override void OnMouseUp( System.Windows.Forms.MouseEventArgs e )
        {
            // Only a left click opens the window, while the base handler runs for every button.
            if( e.Button == System.Windows.Forms.MouseButtons.Left ) {
                showControl();
            }
            base.OnMouseUp( e );
        }

        private void showControl()
        {
            // A disabled block does nothing on click.
            if( !disabled ) {
                if( hpflpfFunc.ControlWindow == null )
                {
                    hpflpfFunc.ControlWindow = new PrineLix.AudioControls.frmHPFLPF();
                }
                // A disposed or disposing window cannot be reused, so a new one is created.
                if( hpflpfFunc.ControlWindow.IsDisposed || hpflpfFunc.ControlWindow.Disposing )
                {
                    hpflpfFunc.ControlWindow = new PrineLix.AudioControls.frmHPFLPF();
                }
                // Becomes true when either filter is filled in, as happens for every new window.
                bool wasnull = false;
                if( ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).Hpf == null ) {
                    ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).Hpf = (hpfFunc)hpflpfFunc.DSP.getFunction( hpflpfFunc.channel, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.HPF );
                    wasnull = true;
                }
                if( ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).Lpf == null ) {
                    ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).Lpf = (lpfFunc)hpflpfFunc.DSP.getFunction( hpflpfFunc.channel, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.LPF );
                    wasnull = true;
                }
                // Only a window that already had both filters is restored to its normal size.
                if( !wasnull ) {
                    hpflpfFunc.ControlWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }

                hpflpfFunc.TitleChange();
                showWindow( hpflpfFunc.ControlWindow );
                ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).Access = _access;
                ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).linkManager = _linkManager;

                // The DSP array takes priority over _dsp; initSelectedChannel runs only after all
                // DSPs are added.
                if( _dsps != null ) {
                    for( int i = 0; i < _dsps.GetLength( 0 ); i++ ) {
                        ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).addDSP( _dsps[i] );
                    }
                }
                else if( _dsp != null ) {
                    ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).addDSP( _dsp );
                }
                ( (PrineLix.AudioControls.frmHPFLPF)hpflpfFunc.ControlWindow ).initSelectedChannel();
            }
        }
    }
}
