/*
 * Extends the amplifier device window with two CobraNet tabs: an input-source surface and a
 * CobraNet settings panel. Assigning the device property hands one device to the base window, the
 * standard amp surface and both CobraNet panels, so all views show the same unit. The input-source
 * surface can ask to return to the main control-surface tab through its switch event.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using CalmeVan;
using PrineLix.CobraNet;

namespace PrineLix.Amp.CobraNet
{
    public class AmpCobranetDeviceControl : AmpDeviceControl
    {
        private TabPage tabCobraRx;
        private CobranetAmpControlSurface cobranetAmpControlSurface1;
        private TabPage tabCobraCfg;
        private CobranetProperties cobranetProperties1;
        readonly private System.ComponentModel.Container components;               // Required designer variable.

        public AmpCobranetDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService)
            : base(subPresetServer, bulkParameterService)
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before device is assigned, because the device setter writes
        /// into the child panels it creates.
        /// </summary>
        public AmpCobranetDeviceControl(DalvitraSubPresetServer subPresetServer, IBulkParameterService bulkParameterService, AmpCobranetDevice ampDevice)
            : base(subPresetServer, bulkParameterService, ampDevice)
        {
            InitializeComponent();
            device = ampDevice;
        }

        /// <summary>
        /// Clearing device runs the setter, which detaches the CobraNet panel from the old device
        /// before components and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                device = null;
                BackgroundImage = null;
                Clipboard = null;

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCobraRx = new System.Windows.Forms.TabPage();
            this.cobranetAmpControlSurface1 = new PrineLix.CobraNet.CobranetAmpControlSurface();
            this.tabCobraCfg = new System.Windows.Forms.TabPage();
            this.cobranetProperties1 = new PrineLix.CobraNet.CobranetProperties();
            this.tabProperties.SuspendLayout();
            this.tabSecurity.SuspendLayout();
            this.tabDeviceControl.SuspendLayout();
            this.tabControlSurface.SuspendLayout();
            this.tabCobraRx.SuspendLayout();
            this.tabCobraCfg.SuspendLayout();
            this.SuspendLayout();
            // 
            // ampControlSurface1
            // 
            this.ampControlSurface1.Size = new System.Drawing.Size(711, 570);
            // 
            // tabProperties
            // 
            this.tabProperties.Size = new System.Drawing.Size(376, 545);
            // 
            // tabSecurity
            // 
            this.tabSecurity.Size = new System.Drawing.Size(376, 545);
            // 
            // deviceProperties
            // 
            this.deviceProperties.Size = new System.Drawing.Size(550, 528);
            // 
            // deviceSecurity
            // 
            this.deviceSecurity.Size = new System.Drawing.Size(536, 528);

            // 
            // tabControlSurface
            // 
            this.tabDeviceControl.Controls.Add(this.tabCobraCfg);
            this.tabDeviceControl.Controls.Add(this.tabCobraRx);
            this.tabDeviceControl.Size = new System.Drawing.Size(736, 498);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabCobraRx, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabCobraCfg, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabProperties, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabSecurity, 0);
            this.tabDeviceControl.Controls.SetChildIndex(this.tabControlSurface, 0);
            this.tabControlSurface.Size = new System.Drawing.Size(728, 469);

            // 
            // tabCobraRx
            // 
            this.tabCobraRx.Controls.Add(this.cobranetAmpControlSurface1);
            this.tabCobraRx.Location = new System.Drawing.Point(4, 25);
            this.tabCobraRx.Name = "tabCobraRx";
            this.tabCobraRx.Size = new System.Drawing.Size(376, 545);
            this.tabCobraRx.TabIndex = 5;
            this.tabCobraRx.Text = "Input Source";
            // 
            // cobranetAmpControlSurface1
            // 
            this.cobranetAmpControlSurface1.AutoScroll = true;
            this.cobranetAmpControlSurface1.BackColor = System.Drawing.SystemColors.Control;
            this.cobranetAmpControlSurface1.Clipboard = null;
            this.cobranetAmpControlSurface1.device = null;
            this.cobranetAmpControlSurface1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cobranetAmpControlSurface1.Location = new System.Drawing.Point(0, 0);
            this.cobranetAmpControlSurface1.Name = "cobranetAmpControlSurface1";
            this.cobranetAmpControlSurface1.Size = new System.Drawing.Size(376, 545);
            this.cobranetAmpControlSurface1.TabIndex = 0;
            this.cobranetAmpControlSurface1.onControlSurfaceSwitch += new CalmeVan.Delegates.delegateUIEvent(this.cobranetAmpControlSurface1_onControlSurfaceSwitch);
            // 
            // tabCobraCfg
            // 
            this.tabCobraCfg.Controls.Add(this.cobranetProperties1);
            this.tabCobraCfg.Location = new System.Drawing.Point(4, 25);
            this.tabCobraCfg.Name = "tabCobraCfg";
            this.tabCobraCfg.Size = new System.Drawing.Size(376, 545);
            this.tabCobraCfg.TabIndex = 6;
            this.tabCobraCfg.Text = "CobraNet";
            // 
            // cobranetProperties1
            // 
            this.cobranetProperties1.access = null;
            this.cobranetProperties1.cobranet = null;
            this.cobranetProperties1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cobranetProperties1.Location = new System.Drawing.Point(0, 0);
            this.cobranetProperties1.Name = "cobranetProperties1";
            this.cobranetProperties1.Size = new System.Drawing.Size(376, 545);
            this.cobranetProperties1.TabIndex = 0;
            // 
            // AmpCobranetDeviceControl
            // 
            this.ClientSize = new System.Drawing.Size(736, 522);
            this.MaximizeBox = true;
            this.Name = "AmpCobranetDeviceControl";
            this.tabProperties.ResumeLayout(false);
            this.tabSecurity.ResumeLayout(false);
            this.tabDeviceControl.ResumeLayout(false);
            this.tabControlSurface.ResumeLayout(false);
            this.tabCobraRx.ResumeLayout(false);
            this.tabCobraCfg.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Hides the base property with a typed version. The setter first clears the panel's links
        /// to the old device, then lets the base store the new one and reads ky back from there. A
        /// null value detaches every panel, and a device leaves all of them bound to it.
        /// </summary>
        public new AmpCobranetDevice device
        {
            get { return (AmpCobranetDevice)ky; }
            set
            {
                if (ky != null)
                {
                    cobranetProperties1.cobranet = null;
                    cobranetProperties1.access = null;
                }
                
                base.device = value;
                ampControlSurface1.Amp = ky;
                cobranetAmpControlSurface1.device = (AmpCobranetDevice)ky;
                if (ky != null)
                {
                    cobranetProperties1.cobranet = ((AmpCobranetDevice)ky).cobranet;
                    cobranetProperties1.access = ky.deviceAccess;
                }
            }
        }

        /// <summary>
        /// Answers the input-source surface's switch event by selecting the main control-surface
        /// tab.
        /// </summary>
        private void cobranetAmpControlSurface1_onControlSurfaceSwitch()
        {
            tabDeviceControl.SelectedTab = tabControlSurface;
        }
    }
}

namespace PrineLix
{
    /// <summary>
    /// Parameterless callback that returns a yes or no answer.
    /// </summary>
    public delegate bool EnablePredicate();
}
