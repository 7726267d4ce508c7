/*
 * Draws shaded, outlined boxes around each bank of four input processing rows and each bank of
 * four output mixer rows on a device control surface. It also handles resize, right-click channel
 * popups, handle creation, and the MDI parent, clipboard and device properties. OnPaint reads the
 * current _device to decide which banks exist and how wide the input boxes reach. It then paints
 * every box twice: a fill pass, followed by an outline pass with identical rectangles. The device
 * setter detaches this surface's handlers from the old device before storing the new one, then
 * calls setpanelDSP and initDisplay and attaches blockChange.
 */
using System;
using System.Drawing;

using System.Windows.Forms;


using PrineLix.DSPControls;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices;
using CalmeVan;

namespace PrineLix.NE2424M
{
    public sealed partial class NE2424MControlSurface : BaseControlSurface
    {
        /// <summary>
        /// Nothing is drawn while _device is null, so the surface paints no boxes until a device is
        /// assigned. Every rectangle follows one pattern. x is the left button's X minus 2, and y
        /// is the first block row's Y minus 2. Width is the last block's X minus the button's X,
        /// plus one block width, plus 2. Height is the fourth row's bottom minus the first row's
        /// top, plus 2. Example: btnIn1.X=10, pnlInCh0Blk8.X=400, block width 30 gives x=8 and
        /// width=422. The right edge is 8+422=430, exactly the last block's right edge, so the
        /// 2-pixel margin appears only on the left and top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //draw shaded area behind crosspoints
            if (_device != null)
            {
                // The brush is created once for all fill calls in this pass, and the using block
                // disposes it when the fills finish.
                using (Brush shadeBrush = new System.Drawing.SolidBrush(shadeColor))
                {
                    // The input-0 DSP's sigGenSupported flag sets the box width for every input
                    // bank. When true, boxes reach block column 8; otherwise they stop at block
                    // column 7. The outline pass below tests the same flag, so fills and outlines
                    // stay aligned.
                    if (_device.getDSPFromInChan(0).sigGenSupported)
                    {
                        //draw shaded area around CH1-CH4 processing
                        e.Graphics.FillRectangle(shadeBrush, btnIn1.Location.X - 2, pnlInCh0Blk0.Location.Y - 2, (pnlInCh0Blk8.Location.X - btnIn1.Location.X) + pnlInCh0Blk0.Width + 2, (pnlInCh3Blk0.Location.Y + pnlInCh3Blk0.Height - pnlInCh0Blk0.Location.Y) + 2);

                        //draw shaded area around CH5-CH8 processing
                        if (_device.inputs5_8installed)
                        {
                            // Each later input bank is drawn only when its installed flag is set.
                            // The first bank (rows 0–3 with btnIn1) is drawn unconditionally.
                            e.Graphics.FillRectangle(shadeBrush, btnIn5.Location.X - 2, pnlInCh4Blk0.Location.Y - 2, (pnlInCh4Blk8.Location.X - btnIn5.Location.X) + pnlInCh4Blk0.Width + 2, (pnlInCh7Blk0.Location.Y + pnlInCh7Blk0.Height - pnlInCh4Blk0.Location.Y) + 2);
                        }
                        //draw shaded area around CH9-CH12 processing
                        if (_device.inputs9_12installed)
                        {
                            // Rows 8–11 are anchored on btnIn9 on the left and on pnlInCh11Blk0
                            // for the bottom edge.
                            e.Graphics.FillRectangle(shadeBrush, btnIn9.Location.X - 2, pnlInCh8Blk0.Location.Y - 2, (pnlInCh8Blk8.Location.X - btnIn9.Location.X) + pnlInCh8Blk0.Width + 2, (pnlInCh11Blk0.Location.Y + pnlInCh11Blk0.Height - pnlInCh8Blk0.Location.Y) + 2);
                        }
                        //draw shaded area around CH13-CH16 processing
                        if (_device.inputs13_16installed)
                        {
                            // Rows 12–15 are anchored on btnIn13 on the left and on pnlInCh15Blk0
                            // for the bottom edge.
                            e.Graphics.FillRectangle(shadeBrush, btnIn13.Location.X - 2, pnlInCh12Blk0.Location.Y - 2, (pnlInCh12Blk8.Location.X - btnIn13.Location.X) + pnlInCh12Blk0.Width + 2, (pnlInCh15Blk0.Location.Y + pnlInCh15Blk0.Height - pnlInCh12Blk0.Location.Y) + 2);
                        }
                        //draw shaded area around CH17-CH20 processing
                        if (_device.inputs17_20installed)
                        {
                            // Rows 16–19 are anchored on btnIn17 on the left and on pnlInCh19Blk0
                            // for the bottom edge.
                            e.Graphics.FillRectangle(shadeBrush, btnIn17.Location.X - 2, pnlInCh16Blk0.Location.Y - 2, (pnlInCh16Blk8.Location.X - btnIn17.Location.X) + pnlInCh16Blk0.Width + 2, (pnlInCh19Blk0.Location.Y + pnlInCh19Blk0.Height - pnlInCh16Blk0.Location.Y) + 2);
                        }
                    }
                    else
                    {
                        //draw shaded area around CH1-CH4 processing
                        e.Graphics.FillRectangle(shadeBrush, btnIn1.Location.X - 2, pnlInCh0Blk0.Location.Y - 2, (pnlInCh0Blk7.Location.X - btnIn1.Location.X) + pnlInCh0Blk0.Width + 2, (pnlInCh3Blk0.Location.Y + pnlInCh3Blk0.Height - pnlInCh0Blk0.Location.Y) + 2);

                        //draw shaded area around CH5-CH8 processing
                        if (_device.inputs5_8installed)
                        {
                            // This branch reuses the same row anchors as the signal-generator
                            // branch above. The only difference is that pnlInCh4Blk7 sets the
                            // right edge instead of Blk8.
                            e.Graphics.FillRectangle(shadeBrush, btnIn5.Location.X - 2, pnlInCh4Blk0.Location.Y - 2, (pnlInCh4Blk7.Location.X - btnIn5.Location.X) + pnlInCh4Blk0.Width + 2, (pnlInCh7Blk0.Location.Y + pnlInCh7Blk0.Height - pnlInCh4Blk0.Location.Y) + 2);
                        }
                        //draw shaded area around CH9-CH12 processing
                        if (_device.inputs9_12installed)
                        {
                            // As above, the right edge comes from block column 7 of row 8.
                            e.Graphics.FillRectangle(shadeBrush, btnIn9.Location.X - 2, pnlInCh8Blk0.Location.Y - 2, (pnlInCh8Blk7.Location.X - btnIn9.Location.X) + pnlInCh8Blk0.Width + 2, (pnlInCh11Blk0.Location.Y + pnlInCh11Blk0.Height - pnlInCh8Blk0.Location.Y) + 2);
                        }
                        //draw shaded area around CH13-CH16 processing
                        if (_device.inputs13_16installed)
                        {
                            // As above, the right edge comes from block column 7 of row 12.
                            e.Graphics.FillRectangle(shadeBrush, btnIn13.Location.X - 2, pnlInCh12Blk0.Location.Y - 2, (pnlInCh12Blk7.Location.X - btnIn13.Location.X) + pnlInCh12Blk0.Width + 2, (pnlInCh15Blk0.Location.Y + pnlInCh15Blk0.Height - pnlInCh12Blk0.Location.Y) + 2);
                        }
                        //draw shaded area around CH17-CH20 processing
                        if (_device.inputs17_20installed)
                        {
                            // As above, the right edge comes from block column 7 of row 16.
                            e.Graphics.FillRectangle(shadeBrush, btnIn17.Location.X - 2, pnlInCh16Blk0.Location.Y - 2, (pnlInCh16Blk7.Location.X - btnIn17.Location.X) + pnlInCh16Blk0.Width + 2, (pnlInCh19Blk0.Location.Y + pnlInCh19Blk0.Height - pnlInCh16Blk0.Location.Y) + 2);
                        }
                    }
                    //draw shaded area around CH1 mixer processing
                    e.Graphics.FillRectangle(shadeBrush, pnlMixer1.Location.X - 2, pnlOutCh0Blk0.Location.Y - 2, (btnOut1.Location.X - pnlMixer1.Location.X) + btnOut1.Width + 2, (pnlOutCh3Blk0.Location.Y + pnlOutCh3Blk0.Height - pnlOutCh0Blk0.Location.Y) + 2);
                    //draw shaded area around CH5 mixer processing
                    if (_device.outputs5_8installed)
                    {
                        // Output boxes run from the mixer panel's left edge, minus 2, to the
                        // output button's right edge, using the button's own width. Each later
                        // output bank depends on its outputs…installed flag, while the first bank
                        // is always drawn.
                        e.Graphics.FillRectangle(shadeBrush, pnlMixer5.Location.X - 2, pnlOutCh4Blk0.Location.Y - 2, (btnOut5.Location.X - pnlMixer5.Location.X) + btnOut5.Width + 2, (pnlOutCh7Blk0.Location.Y + pnlOutCh7Blk0.Height - pnlOutCh4Blk0.Location.Y) + 2);
                    }
                    //draw shaded area around CH9 mixer processing
                    if (_device.outputs9_12installed)
                    {
                        // This bank takes its left edge from pnlMixer16 while its rows are
                        // pnlOutCh8–11 and its right edge is btnOut9. Keep the fill and outline
                        // calls using the same anchor.
                        e.Graphics.FillRectangle(shadeBrush, pnlMixer16.Location.X - 2, pnlOutCh8Blk0.Location.Y - 2, (btnOut9.Location.X - pnlMixer16.Location.X) + btnOut9.Width + 2, (pnlOutCh11Blk0.Location.Y + pnlOutCh11Blk0.Height - pnlOutCh8Blk0.Location.Y) + 2);
                    }
                    //draw shaded area around CH13 mixer processing
                    if (_device.outputs13_16installed)
                    {
                        // This bank takes its left edge from pnlMixer12, with rows pnlOutCh12–15
                        // and right edge btnOut13. The outline pass below uses the same anchors.
                        e.Graphics.FillRectangle(shadeBrush, pnlMixer12.Location.X - 2, pnlOutCh12Blk0.Location.Y - 2, (btnOut13.Location.X - pnlMixer12.Location.X) + btnOut13.Width + 2, (pnlOutCh15Blk0.Location.Y + pnlOutCh15Blk0.Height - pnlOutCh12Blk0.Location.Y) + 2);
                    }
                    //draw shaded area around CH17 mixer processing
                    if (_device.outputs17_20installed)
                    {
                        // The last output bank covers rows 16–19, spanning from pnlMixer17 to the
                        // right edge of btnOut17.
                        e.Graphics.FillRectangle(shadeBrush, pnlMixer17.Location.X - 2, pnlOutCh16Blk0.Location.Y - 2, (btnOut17.Location.X - pnlMixer17.Location.X) + btnOut17.Width + 2, (pnlOutCh19Blk0.Location.Y + pnlOutCh19Blk0.Height - pnlOutCh16Blk0.Location.Y) + 2);
                    }
                }

                // Outlines are drawn after all fills so the shading cannot paint over them. With
                // GDI+, DrawRectangle reaches one pixel further right and down than FillRectangle
                // does for the same width and height. The black border therefore sits just outside
                // the shaded area on those two sides.
                using (Pen penBlack = new System.Drawing.Pen(Color.Black))
                {
                    // This test must match the fill pass's test. Otherwise an outline would frame
                    // a block range different from the shading it surrounds.
                    if (_device.getDSPFromInChan(0).sigGenSupported)
                    {
                        //draw outline around CH1-CH4 processing
                        e.Graphics.DrawRectangle(penBlack, btnIn1.Location.X - 2, pnlInCh0Blk0.Location.Y - 2, (pnlInCh0Blk8.Location.X - btnIn1.Location.X) + pnlInCh0Blk0.Width + 2, (pnlInCh3Blk0.Location.Y + pnlInCh3Blk0.Height - pnlInCh0Blk0.Location.Y) + 2);
                        //draw outline around CH5-CH8 processing
                        if (_device.inputs5_8installed)
                        {
                            // Outline of rows 4–7 out to block column 8, drawn only when
                            // inputs5_8installed is set, exactly as the matching fill is.
                            e.Graphics.DrawRectangle(penBlack, btnIn5.Location.X - 2, pnlInCh4Blk0.Location.Y - 2, (pnlInCh4Blk8.Location.X - btnIn5.Location.X) + pnlInCh4Blk0.Width + 2, (pnlInCh7Blk0.Location.Y + pnlInCh7Blk0.Height - pnlInCh4Blk0.Location.Y) + 2);
                        }
                        //draw outline around CH9-CH12 processing
                        if (_device.inputs9_12installed)
                        {
                            // Outline of rows 8–11 out to block column 8, gated by
                            // inputs9_12installed.
                            e.Graphics.DrawRectangle(penBlack, btnIn9.Location.X - 2, pnlInCh8Blk0.Location.Y - 2, (pnlInCh8Blk8.Location.X - btnIn9.Location.X) + pnlInCh8Blk0.Width + 2, (pnlInCh11Blk0.Location.Y + pnlInCh11Blk0.Height - pnlInCh8Blk0.Location.Y) + 2);
                        }
                        //draw outline around CH13-CH16 processing
                        if (_device.inputs13_16installed)
                        {
                            // Outline of rows 12–15 out to block column 8, gated by
                            // inputs13_16installed.
                            e.Graphics.DrawRectangle(penBlack, btnIn13.Location.X - 2, pnlInCh12Blk0.Location.Y - 2, (pnlInCh12Blk8.Location.X - btnIn13.Location.X) + pnlInCh12Blk0.Width + 2, (pnlInCh15Blk0.Location.Y + pnlInCh15Blk0.Height - pnlInCh12Blk0.Location.Y) + 2);
                        }
                        //draw outline around CH17-CH20 processing
                        if (_device.inputs17_20installed)
                        {
                            // Outline of rows 16–19 out to block column 8, gated by
                            // inputs17_20installed.
                            e.Graphics.DrawRectangle(penBlack, btnIn17.Location.X - 2, pnlInCh16Blk0.Location.Y - 2, (pnlInCh16Blk8.Location.X - btnIn17.Location.X) + pnlInCh16Blk0.Width + 2, (pnlInCh19Blk0.Location.Y + pnlInCh19Blk0.Height - pnlInCh16Blk0.Location.Y) + 2);
                        }
                    }
                    else
                    {
                        //draw outline around CH1-CH4 processing
                        e.Graphics.DrawRectangle(penBlack, btnIn1.Location.X - 2, pnlInCh0Blk0.Location.Y - 2, (pnlInCh0Blk7.Location.X - btnIn1.Location.X) + pnlInCh0Blk0.Width + 2, (pnlInCh3Blk0.Location.Y + pnlInCh3Blk0.Height - pnlInCh0Blk0.Location.Y) + 2);
                        //draw outline around CH5-CH8 processing
                        if (_device.inputs5_8installed)
                        {
                            // Outline of rows 4–7 out to block column 7, used when the input-0 DSP
                            // lacks signal-generator support.
                            e.Graphics.DrawRectangle(penBlack, btnIn5.Location.X - 2, pnlInCh4Blk0.Location.Y - 2, (pnlInCh4Blk7.Location.X - btnIn5.Location.X) + pnlInCh4Blk0.Width + 2, (pnlInCh7Blk0.Location.Y + pnlInCh7Blk0.Height - pnlInCh4Blk0.Location.Y) + 2);
                        }
                        //draw outline around CH9-CH12 processing
                        if (_device.inputs9_12installed)
                        {
                            // Outline of rows 8–11 out to block column 7.
                            e.Graphics.DrawRectangle(penBlack, btnIn9.Location.X - 2, pnlInCh8Blk0.Location.Y - 2, (pnlInCh8Blk7.Location.X - btnIn9.Location.X) + pnlInCh8Blk0.Width + 2, (pnlInCh11Blk0.Location.Y + pnlInCh11Blk0.Height - pnlInCh8Blk0.Location.Y) + 2);
                        }
                        //draw outline around CH13-CH16 processing
                        if (_device.inputs13_16installed)
                        {
                            // Outline of rows 12–15 out to block column 7.
                            e.Graphics.DrawRectangle(penBlack, btnIn13.Location.X - 2, pnlInCh12Blk0.Location.Y - 2, (pnlInCh12Blk7.Location.X - btnIn13.Location.X) + pnlInCh12Blk0.Width + 2, (pnlInCh15Blk0.Location.Y + pnlInCh15Blk0.Height - pnlInCh12Blk0.Location.Y) + 2);
                        }
                        //draw outline around CH17-CH20 processing
                        if (_device.inputs17_20installed)
                        {
                            // Outline of rows 16–19 out to block column 7.
                            e.Graphics.DrawRectangle(penBlack, btnIn17.Location.X - 2, pnlInCh16Blk0.Location.Y - 2, (pnlInCh16Blk7.Location.X - btnIn17.Location.X) + pnlInCh16Blk0.Width + 2, (pnlInCh19Blk0.Location.Y + pnlInCh19Blk0.Height - pnlInCh16Blk0.Location.Y) + 2);
                        }
                    }
                    //draw outline around CH1 mixer processing
                    e.Graphics.DrawRectangle(penBlack, pnlMixer1.Location.X - 2, pnlOutCh0Blk0.Location.Y - 2, (btnOut1.Location.X - pnlMixer1.Location.X) + btnOut1.Width + 2, (pnlOutCh3Blk0.Location.Y + pnlOutCh3Blk0.Height - pnlOutCh0Blk0.Location.Y) + 2);
                    //draw outline around CH5 mixer processing
                    if (_device.outputs5_8installed)
                    {
                        // The output outlines repeat the fill rectangles exactly, bank by bank,
                        // under the same installed flags.
                        e.Graphics.DrawRectangle(penBlack, pnlMixer5.Location.X - 2, pnlOutCh4Blk0.Location.Y - 2, (btnOut5.Location.X - pnlMixer5.Location.X) + btnOut5.Width + 2, (pnlOutCh7Blk0.Location.Y + pnlOutCh7Blk0.Height - pnlOutCh4Blk0.Location.Y) + 2);
                    }
                    //draw outline around CH9 mixer processing
                    if (_device.outputs9_12installed)
                    {
                        // The anchors here match the fill at the same bank: pnlMixer16, rows
                        // pnlOutCh8–11, and btnOut9.
                        e.Graphics.DrawRectangle(penBlack, pnlMixer16.Location.X - 2, pnlOutCh8Blk0.Location.Y - 2, (btnOut9.Location.X - pnlMixer16.Location.X) + btnOut9.Width + 2, (pnlOutCh11Blk0.Location.Y + pnlOutCh11Blk0.Height - pnlOutCh8Blk0.Location.Y) + 2);
                    }
                    //draw outline around CH13 mixer processing
                    if (_device.outputs13_16installed)
                    {
                        // The anchors here match the fill at the same bank: pnlMixer12, rows
                        // pnlOutCh12–15, and btnOut13.
                        e.Graphics.DrawRectangle(penBlack, pnlMixer12.Location.X - 2, pnlOutCh12Blk0.Location.Y - 2, (btnOut13.Location.X - pnlMixer12.Location.X) + btnOut13.Width + 2, (pnlOutCh15Blk0.Location.Y + pnlOutCh15Blk0.Height - pnlOutCh12Blk0.Location.Y) + 2);
                    }
                    //draw outline around CH17 mixer processing
                    if (_device.outputs17_20installed)
                    {
                        // Final outline for output rows 16–19. After this the pen is disposed.
                        e.Graphics.DrawRectangle(penBlack, pnlMixer17.Location.X - 2, pnlOutCh16Blk0.Location.Y - 2, (btnOut17.Location.X - pnlMixer17.Location.X) + btnOut17.Width + 2, (pnlOutCh19Blk0.Location.Y + pnlOutCh19Blk0.Height - pnlOutCh16Blk0.Location.Y) + 2);
                    }
                }
            }
        }

        /// <summary>
        /// On every size change, the base class handles the resize first, and then createPanelArray
        /// is called again.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            createPanelArray();
        }

        /// <summary>
        /// A right click selects a channel by where it lands relative to the name text boxes, then
        /// opens the channel popup at the click point. The first zone that matches wins. Every path
        /// calls base.OnMouseUp exactly once: matched zones call it and return, and all other
        /// clicks reach the call at the end.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Input zones are the strip left of the text box, excluding X ≤ 4, within the
                // box's vertical span. All bounds are strict, so clicks exactly on an edge do not
                // match.
                if (e.X < this.txtInput1.Location.X && e.X > 4)
                {
                    if (e.Y > this.txtInput1.Location.Y)
                    {
                        if (e.Y < this.txtInput1.Location.Y + this.txtInput1.Height)
                        {
                            // The zone left of txtInput1 maps to selectedChannel 0, and the zone
                            // left of txtInput2 maps to 1. selectedChannel is set before
                            // showChannelPopup is called.
                            this.selectedChannel = 0;
                            this.showChannelPopup(e.X, e.Y);
                            base.OnMouseUp(e);
                            return;
                        }
                    }
                }
                if (e.X < this.txtInput2.Location.X && e.X > 4)
                {
                    if (e.Y > this.txtInput2.Location.Y)
                    {
                        if (e.Y < this.txtInput2.Location.Y + this.txtInput2.Height)
                        {
                            this.selectedChannel = 1;
                            this.showChannelPopup(e.X, e.Y);
                            base.OnMouseUp(e);
                            return;
                        }
                    }
                }
                // Output zones are a 10-pixel-wide strip just right of each output text box.
                // Example: txtOutput1 at X=500, width 60, Y=100, height 20. A click at (565, 110)
                // passes 565>560, 565<570 and 100<110<120, so it selects channel 2.
                if (e.X > this.txtOutput1.Location.X + this.txtOutput1.Width)
                {
                    if (e.X < this.txtOutput1.Location.X + this.txtOutput1.Width + 10)
                    {
                        if (e.Y > this.txtOutput1.Location.Y)
                        {
                            if (e.Y < this.txtOutput1.Location.Y + this.txtOutput1.Height)
                            {
                                this.selectedChannel = 2;
                                this.showChannelPopup(e.X, e.Y);
                                base.OnMouseUp(e);
                                return;
                            }
                        }
                    }
                }
                // The zone right of txtOutput2 selects channel 3, using the same 10-pixel strip
                // test.
                if (e.X > this.txtOutput2.Location.X + this.txtOutput2.Width)
                {
                    if (e.X < this.txtOutput2.Location.X + this.txtOutput2.Width + 10)
                    {
                        if (e.Y > this.txtOutput2.Location.Y)
                        {
                            if (e.Y < this.txtOutput2.Location.Y + this.txtOutput2.Height)
                            {
                                this.selectedChannel = 3;
                                this.showChannelPopup(e.X, e.Y);
                                base.OnMouseUp(e);
                                return;
                            }
                        }
                    }
                }
                // The zone right of txtOutput3 selects channel 4.
                if (e.X > this.txtOutput3.Location.X + this.txtOutput3.Width)
                {
                    if (e.X < this.txtOutput3.Location.X + this.txtOutput3.Width + 10)
                    {
                        if (e.Y > this.txtOutput3.Location.Y)
                        {
                            if (e.Y < this.txtOutput3.Location.Y + this.txtOutput3.Height)
                            {
                                this.selectedChannel = 4;
                                this.showChannelPopup(e.X, e.Y);
                                base.OnMouseUp(e);
                                return;
                            }
                        }
                    }
                }
                // The zone right of txtOutput4 selects channel 5. This branch has no early return,
                // so it falls through to the single base call below.
                if (e.X > this.txtOutput4.Location.X + this.txtOutput4.Width)
                {
                    if (e.X < this.txtOutput4.Location.X + this.txtOutput4.Width + 10)
                    {
                        if (e.Y > this.txtOutput4.Location.Y)
                        {
                            if (e.Y < this.txtOutput4.Location.Y + this.txtOutput4.Height)
                            {
                                this.selectedChannel = 5;
                                this.showChannelPopup(e.X, e.Y);
                            }
                        }
                    }
                }
            }
            // Reached by left and middle clicks, by right clicks outside every zone, and by the
            // channel-5 zone.
            base.OnMouseUp(e);
        }

        /// <summary>
        /// initDisplay runs only after base.OnHandleCreated, so the window handle already exists
        /// when display setup happens. The device setter also calls initDisplay, so display setup
        /// can run more than once.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            initDisplay();
        }

        /// <summary>
        /// Setting the MDI parent stores it and pushes it into every non-null panel in the CHANNELS
        /// × BLOCKS grid pnls and into every non-null mixer panel in pnlsMixer. Null slots are
        /// skipped. Panels added to those arrays later do not receive the value unless this
        /// property is set again.
        /// </summary>
        public Form MDI_Parent
        {
            get
            {
                return this._mdiParent;
            }
            set
            {
                this._mdiParent = value;
                for (int i = 0; i < NE2424MControlSurface.CHANNELS; i++)
                {
                    for (int j = 0; j < NE2424MControlSurface.BLOCKS; j++)
                    {
                        if (this.pnls[i][j] != null)
                        {
                            // The getter is read here, so each panel gets the value that was just
                            // stored in _mdiParent.
                            this.pnls[i][j].MDI_Parent = this.MDI_Parent;
                        }
                    }
                }
                for (int k = 0; k < NE2424MControlSurface.OUTPUTCHANNELS; k++)
                {
                    if (this.pnlsMixer[k] != null)
                    {
                        this.pnlsMixer[k].MDI_Parent = this.MDI_Parent;
                    }
                }
            }
        }

        /// <summary>
        /// Assigning a clipboard stores it and then calls setpanelDSP. The panels are refreshed on
        /// every assignment, even if the same clipboard is assigned again.
        /// </summary>
        public clipboard Clipboard
        {
            get
            {
                return _clipboard;
            }
            set
            {
                _clipboard = value;
                setpanelDSP();
            }
        }

        /// <summary>
        /// Swapping devices first removes this surface's handlers from the old device, so
        /// old-device events stop reaching this surface. Assigning null only detaches. Assigning
        /// the same device detaches and then re-attaches blockChange. Removing with a fresh
        /// delegate works because C# delegates compare equal by target and method, and removing a
        /// handler that was never added does nothing.
        /// </summary>
        public NE2424MDevice device
        {
            get
            {
                return _device;
            }
            set
            {
                if (_device != null)
                {
                    // The input loop uses a fixed count of 20, while the output loop uses
                    // OUTPUTCHANNELS. Each input is cast to NE2424MInput to reach its sub-preset
                    // event, so every input here must be of that type or the cast throws.
                    for (int i = 0; i < 20; i++)
                    {
                        this._device.Inputs(i).onLevChange -= new CalmeVan.Delegates.delegateUIEvent(this.onLevelChange);
                        this._device.Inputs(i).onMuteChange -= new CalmeVan.Delegates.delegateUIEvent(this.ControlSurface_onMuteChange);
                        this._device.Inputs(i).onNameChange -= new CalmeVan.Delegates.delegateUIEvent(this.ControlSurface_onNameChange);
                        ((NE2424MInput)this._device.Inputs(i)).onSubPresetSelectedChange -= new CalmeVan.Delegates.delegateUIEvent(this.NE2424MControlSurface_onSubPresetSelectedChange);
                    }
                    // Outputs are cast to NE2424MOutput to reach onSubPresetSelectedChange. A
                    // different output type would throw InvalidCastException here.
                    for (int j = 0; j < OUTPUTCHANNELS; j++)
                    {
                        this._device.Outputs(j).onLevChange -= new CalmeVan.Delegates.delegateUIEvent(this.onLevelChange);
                        this._device.Outputs(j).onMuteChange -= new CalmeVan.Delegates.delegateUIEvent(this.ControlSurface_onMuteChange);
                        this._device.Outputs(j).onNameChange -= new CalmeVan.Delegates.delegateUIEvent(this.ControlSurface_onNameChange);
                        ((NE2424MOutput)this._device.Outputs(j)).onSubPresetSelectedChange -= new CalmeVan.Delegates.delegateUIEvent(this.NE2424MControlSurface_onSubPresetSelectedChange);
                    }

                    ((mixer20inFunc)this._device.getDSP(5).getFunction(0, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(5).getFunction(1, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(5).getFunction(2, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(5).getFunction(3, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(6).getFunction(0, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(6).getFunction(1, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(6).getFunction(2, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(6).getFunction(3, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(7).getFunction(0, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(7).getFunction(1, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(7).getFunction(2, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(7).getFunction(3, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(8).getFunction(0, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(8).getFunction(1, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(8).getFunction(2, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(8).getFunction(3, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(9).getFunction(0, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(9).getFunction(1, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(9).getFunction(2, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);
                    ((mixer20inFunc)this._device.getDSP(9).getFunction(3, CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES.MIXER)).onInputEnabledChange -= new CalmeVan.Delegates.delegateUIEvent(NE2424MControlSurface_onInputEnabledChange);

                    // After the input and output handlers, four MIXER functions on each of DSPs 5
                    // through 9, twenty in all, have their input-enabled handler removed. The
                    // installed-options handler is removed next.
                    this._device.onInstalledOptionsChange -= new CalmeVan.Delegates.delegateUIEvent(_device_onInstalledOptionsChange);

                    // blockChange is taken from the DSP that serves input channel 0 on the old
                    // device. The add below uses the same lookup on the new device.
                    this._device.getDSPFromInChan(0).blockChange -= new CalmeVan.Delegates.delegateUIEvent(this.NE2424MControlSurface_blockChange);
                }
                // The field is replaced only after detaching. The old device's handlers must be
                // removed before _device points at the new object.
                _device = value;
                if (_device != null)
                {
                    // setpanelDSP and then initDisplay run against the new device before
                    // blockChange is attached. A block change raised during that setup therefore
                    // does not reach NE2424MControlSurface_blockChange.
                    setpanelDSP();
                    initDisplay();

                    // Of all the handlers removed above, only blockChange is attached in this
                    // setter.
                    this._device.getDSPFromInChan(0).blockChange += new CalmeVan.Delegates.delegateUIEvent(this.NE2424MControlSurface_blockChange);
                }
            }
        }
    }
}
