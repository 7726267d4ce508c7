/*
 * Paints the cached background at the scroll offset. For each output channel whose mixer function
 * is in a valid link group, and only while the mixer is enabled, it draws that group's badge below
 * the mixer block and a border in the group colour. OnHandleCreated repeats setpanelDSP and
 * initDisplay, which do nothing before a handle exists. The empty ScaleCore skips the base
 * scaling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using CalmeVan;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using PrineLix.DSPControls.DSPBlocks;

namespace PrineLix.PEMultiAmp {
    public sealed partial class PEMultiAmpDSPControlSurface {
        protected override void OnPaint(PaintEventArgs e) {
            if (_panelBuffer != null)
                e.Graphics.DrawImage(_panelBuffer, AutoScrollPosition.X, AutoScrollPosition.Y);

            if (_device != null) {
                for (int i = 0; i < _device.numberOutputChannels(); i++) {
                    mixerBlock curBlock = mixerBlocks[i];

                    // Outputs map to mixer functions 4 to 7: output 5 uses function 5 on the DSP
                    // for output channel 5.
                    int mixerBlockIndex = 4 + i % 4;
                    dspFunc dspFunc = _device.getDSPFromOutChan(i).getFunction(mixerBlockIndex,CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    // Negative or out-of-range link group numbers mean no group, and nothing is
                    // drawn for them.
                    if (dspFunc.linkGroup >= 0 && dspFunc.linkGroup < _device.linkManager.NumberLinkGroups && _device.mixerEnable) {
                        ImageLibrary.Images.drawLinkGroupImage(e.Graphics, _device.linkManager.getLinkGroup(dspFunc.linkGroup).color, dspFunc.linkGroup, curBlock.Location.X + curBlock.Width / 2, curBlock.Location.Y + curBlock.Height, curBlock.Width / 2, MSSGHEIGHT);
                        using (Pen p = new Pen(_device.linkManager.getLinkGroup(dspFunc.linkGroup).color)) {
                            e.Graphics.DrawRectangle(p, curBlock.Location.X - 1, curBlock.Location.Y - 1, curBlock.Width + 1, curBlock.Height + 1);
                        }
                    }
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            setpanelDSP();  //show the color block and the txtSpanel labels on the control surface
            initDisplay();
        }

        /// <summary>
        /// The empty override skips the base scaling, so controls keep their designed positions and
        /// sizes.
        /// </summary>
        protected override void ScaleCore(float dx, float dy) {

        }
    }
}
