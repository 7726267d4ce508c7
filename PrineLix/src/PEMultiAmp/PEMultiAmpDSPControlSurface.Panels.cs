/*
 * Maps the surface's input and output DSP block panels into one channel-by-block grid, wires each
 * panel and the eight mixer blocks to the device, paints the background once, and builds the
 * right-click menu for a selected channel. In the grid `pnls`, rows 0 to 7 are input channels and
 * rows 8 to 15 are output channels, and `selectedChannel` uses the same numbering. `setpanelDSP`
 * walks every row with foreach, so `createPanelArray` must have filled the rows first.
 * `generateBG` skips rows that are still null. The shared clipboard is tagged by
 * `ClipboardString`: `onCopyClick` writes the tag, and the popup reads it to decide whether a
 * paste item is offered.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Drawing.Text;
using System.Text;





using CalmeVan;
using CalmeVan.Delegates;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using PrineLix.DSPControls;
using PrineLix.DSPControls.DSPBlocks;


using ImageLibrary;

namespace PrineLix.PEMultiAmp
{
    public sealed partial class PEMultiAmpDSPControlSurface : BaseDSPControlSurface
    {
        /// <summary>
        /// Fills the `pnls` grid from the designer-created panels; row index is the channel (inputs
        /// 0 to 7, outputs 8 to 15) and column index is the block (0 to 5). The assignments write
        /// rows 0 to 15 and columns 0 to 5, so they rely on `CHANNELS` and `BLOCKS` covering those
        /// ranges.
        /// </summary>
        private void createPanelArray()
        {
            // A non-null first row means the grid is already built, so repeat calls do nothing;
            // the method also does nothing while the control is disposing or disposed.
            if (!IsDisposed && !Disposing && pnls[0] == null)
            {
                // Each row array is allocated before the per-block assignments below index into
                // it.
                for (int j = 0; j < CHANNELS; j++)

                    pnls[j] = new DSPpanel[BLOCKS];


                pnls[0][0] = pnlInCh0Blk0;
                pnls[0][1] = pnlInCh0Blk1;
                pnls[0][2] = pnlInCh0Blk2;
                pnls[0][3] = pnlInCh0Blk3;
                pnls[0][4] = pnlInCh0Blk4;
                pnls[0][5] = pnlInCh0Blk5;

                pnls[1][0] = pnlInCh1Blk0;
                pnls[1][1] = pnlInCh1Blk1;
                pnls[1][2] = pnlInCh1Blk2;
                pnls[1][3] = pnlInCh1Blk3;
                pnls[1][4] = pnlInCh1Blk4;
                pnls[1][5] = pnlInCh1Blk5;

                pnls[2][0] = pnlInCh2Blk0;
                pnls[2][1] = pnlInCh2Blk1;
                pnls[2][2] = pnlInCh2Blk2;
                pnls[2][3] = pnlInCh2Blk3;
                pnls[2][4] = pnlInCh2Blk4;
                pnls[2][5] = pnlInCh2Blk5;

                pnls[3][0] = pnlInCh3Blk0;
                pnls[3][1] = pnlInCh3Blk1;
                pnls[3][2] = pnlInCh3Blk2;
                pnls[3][3] = pnlInCh3Blk3;
                pnls[3][4] = pnlInCh3Blk4;
                pnls[3][5] = pnlInCh3Blk5;


                pnls[4][0] = pnlInCh4Blk0;
                pnls[4][1] = pnlInCh4Blk1;
                pnls[4][2] = pnlInCh4Blk2;
                pnls[4][3] = pnlInCh4Blk3;
                pnls[4][4] = pnlInCh4Blk4;
                pnls[4][5] = pnlInCh4Blk5;

                pnls[5][0] = pnlInCh5Blk0;
                pnls[5][1] = pnlInCh5Blk1;
                pnls[5][2] = pnlInCh5Blk2;
                pnls[5][3] = pnlInCh5Blk3;
                pnls[5][4] = pnlInCh5Blk4;
                pnls[5][5] = pnlInCh5Blk5;

                pnls[6][0] = pnlInCh6Blk0;
                pnls[6][1] = pnlInCh6Blk1;
                pnls[6][2] = pnlInCh6Blk2;
                pnls[6][3] = pnlInCh6Blk3;
                pnls[6][4] = pnlInCh6Blk4;
                pnls[6][5] = pnlInCh6Blk5;

                pnls[7][0] = pnlInCh7Blk0;
                pnls[7][1] = pnlInCh7Blk1;
                pnls[7][2] = pnlInCh7Blk2;
                pnls[7][3] = pnlInCh7Blk3;
                pnls[7][4] = pnlInCh7Blk4;
                pnls[7][5] = pnlInCh7Blk5;


                // Output channel n goes in row n + 8. This is the same offset that
                // `showChannelPopup` and `onCopyClick` subtract from `selectedChannel`.
                pnls[8][0] = pnlOutCh0Blk0;
                pnls[8][1] = pnlOutCh0Blk1;
                pnls[8][2] = pnlOutCh0Blk2;
                pnls[8][3] = pnlOutCh0Blk3;
                pnls[8][4] = pnlOutCh0Blk4;
                pnls[8][5] = pnlOutCh0Blk5;

                pnls[9][0] = pnlOutCh1Blk0;
                pnls[9][1] = pnlOutCh1Blk1;
                pnls[9][2] = pnlOutCh1Blk2;
                pnls[9][3] = pnlOutCh1Blk3;
                pnls[9][4] = pnlOutCh1Blk4;
                pnls[9][5] = pnlOutCh1Blk5;

                pnls[10][0] = pnlOutCh2Blk0;
                pnls[10][1] = pnlOutCh2Blk1;
                pnls[10][2] = pnlOutCh2Blk2;
                pnls[10][3] = pnlOutCh2Blk3;
                pnls[10][4] = pnlOutCh2Blk4;
                pnls[10][5] = pnlOutCh2Blk5;

                pnls[11][0] = pnlOutCh3Blk0;
                pnls[11][1] = pnlOutCh3Blk1;
                pnls[11][2] = pnlOutCh3Blk2;
                pnls[11][3] = pnlOutCh3Blk3;
                pnls[11][4] = pnlOutCh3Blk4;
                pnls[11][5] = pnlOutCh3Blk5;

                pnls[12][0] = pnlOutCh4Blk0;
                pnls[12][1] = pnlOutCh4Blk1;
                pnls[12][2] = pnlOutCh4Blk2;
                pnls[12][3] = pnlOutCh4Blk3;
                pnls[12][4] = pnlOutCh4Blk4;
                pnls[12][5] = pnlOutCh4Blk5;

                pnls[13][0] = pnlOutCh5Blk0;
                pnls[13][1] = pnlOutCh5Blk1;
                pnls[13][2] = pnlOutCh5Blk2;
                pnls[13][3] = pnlOutCh5Blk3;
                pnls[13][4] = pnlOutCh5Blk4;
                pnls[13][5] = pnlOutCh5Blk5;

                pnls[14][0] = pnlOutCh6Blk0;
                pnls[14][1] = pnlOutCh6Blk1;
                pnls[14][2] = pnlOutCh6Blk2;
                pnls[14][3] = pnlOutCh6Blk3;
                pnls[14][4] = pnlOutCh6Blk4;
                pnls[14][5] = pnlOutCh6Blk5;

                pnls[15][0] = pnlOutCh7Blk0;
                pnls[15][1] = pnlOutCh7Blk1;
                pnls[15][2] = pnlOutCh7Blk2;
                pnls[15][3] = pnlOutCh7Blk3;
                pnls[15][4] = pnlOutCh7Blk4;
                pnls[15][5] = pnlOutCh7Blk5;
            }
        }

        /// <summary>
        /// Builds and shows a context menu for `selectedChannel` at client point (x, y); values
        /// below 8 get the input variant and the rest get the output variant. Without full device
        /// access no item is created, and an empty strip is shown.
        /// </summary>
        private void showChannelPopup(int x, int y)
        {

            // All items start as null so that only the ones created below are added to the popup.
            ToolStripMenuItem clear = default(ToolStripMenuItem);
            ToolStripMenuItem paste = default(ToolStripMenuItem);
            ToolStripMenuItem link = default(ToolStripMenuItem);
            ToolStripMenuItem copy = default(ToolStripMenuItem);
            ToolStripMenuItem subpre = default(ToolStripMenuItem);
            ToolStripMenuItem acousticVoicingMenu = default(ToolStripMenuItem);

            if (_device.deviceAccess.Full_Access)
            {
                ToolStripMenuItem item = null;

                if (selectedChannel < 8)
                {
                    clear = new ToolStripMenuItem("Clear and mute input channel", null, onClearClick);
                    copy = new ToolStripMenuItem("Copy input channel", null, onCopyClick);

                    // The clipboard lock is held only while the tag is read; "Paste input channel"
                    // appears only when the last copy came from an input channel.
                    _clipboard.acquireLock();

                    if (_clipboard.ClipboardString == "Input DSP Chan Copy")
                    {
                        paste = new ToolStripMenuItem("Paste input channel", null, onPasteClick);
                    }

                    _clipboard.releaseLock();

                    link = new ToolStripMenuItem("Link");

                    // Offers every input except the selected one as a link target. The item's Tag
                    // holds the zero-based target row and the label is one-based. Example: with
                    // selectedChannel 2 and MAXCHANNELS 8, the labels are inputs 1, 2, 4, 5, 6, 7
                    // and 8.
                    for (int j = 0, loopTo = ((AmpDevice)_device).MAXCHANNELS; j < loopTo; j++)
                    {
                        if (selectedChannel != j)
                        {
                            item = new ToolStripMenuItem("Copy to and link to input " + (j + 1), null, onLinkTo);
                            item.Tag = j;
                            link.DropDownItems.Add(item);
                        }
                    }

                    subpre = new ToolStripMenuItem("Sub-Preset");
                    subpre.DropDownItems.Add(new ToolStripMenuItem("Assign input channel and channel DSP functions to sub-preset", null, onSubPresetClick));
                    subpre.DropDownItems.Add(new ToolStripMenuItem("Remove input channel and channel DSP functions from sub-preset", null, onSubPresetRemoveClick));
                    // The third sub-preset item, the mute assignment, is shown as checked when the
                    // device reports this input as sub-preset selected.
                    subpre.DropDownItems.Add(new ToolStripMenuItem("Assign input mute and source to sub-preset", null, onSubPresetMuteClick));
                    ((ToolStripMenuItem)subpre.DropDownItems[2]).Checked = _device.Inputs(selectedChannel).SubPresetSelected;

                    
                }
                else
                {
                    // Output branch. Here `selectedChannel` is 8 or more, and its row index is
                    // output number plus 8.
                    clear = new ToolStripMenuItem("Clear and mute output channel", null, onClearClick);
                    copy = new ToolStripMenuItem("Copy output channel", null, onCopyClick);

                    // Paste is offered only when the clipboard tag shows that an output channel
                    // was copied.
                    if (_clipboard != null && _clipboard.ClipboardString == "Output DSP Chan Copy")
                    {
                        paste = new ToolStripMenuItem("Paste output channel", null, onPasteClick);
                    }

                    link = new ToolStripMenuItem("Link");

                    // Always lists eight outputs and skips the selected one. Tag stores k + 8 so
                    // the target uses the same row numbering as `selectedChannel`. Example:
                    // selectedChannel 9 skips k = 1, so "output 2" is absent.
                    for (int k = 0; k < 8; k++)
                    {
                        if (selectedChannel != k + 8)
                        {
                            item = new ToolStripMenuItem("Copy to and link to output " + (k + 1), null, onLinkTo);
                            item.Tag = k + 8;
                            link.DropDownItems.Add(item);
                        }
                    }

                    subpre = new ToolStripMenuItem("Sub-Preset");
                    subpre.DropDownItems.Add(new ToolStripMenuItem("Assign output mute and channel DSP functions to sub-preset", null, onSubPresetClick));
                    subpre.DropDownItems.Add(new ToolStripMenuItem("Remove output mute and channel DSP functions from sub-preset", null, onSubPresetRemoveClick));
                    // The row number is converted to the device's output index by subtracting
                    // `outputChannelNumberOffset()` before `SubPresetSelected` is read for the
                    // check mark.
                    subpre.DropDownItems.Add(new ToolStripMenuItem("Assign output mute to sub-preset", null, onSubPresetMuteClick));
                    ((ToolStripMenuItem)subpre.DropDownItems[2]).Checked = _device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected;

                    


                    // The acoustic voicing save and load entries exist only in the output branch.
                    if (_device != null)
                    {
                        acousticVoicingMenu = new ToolStripMenuItem("Acoustic Voicing");
                        acousticVoicingMenu.DropDownItems.Add(new ToolStripMenuItem("Save to file", null, onChannelSaveClick));
                        acousticVoicingMenu.DropDownItems.Add(new ToolStripMenuItem("Load from file", null, onChannelLoadClick));
                    }

                }
            }

            // Items are added in a fixed order (clear, copy, paste, link, sub-preset, acoustic
            // voicing), and any that were not created are skipped.
            ContextMenuStrip popup = new ContextMenuStrip();

            if (clear != null)
            {
                popup.Items.Add(clear);
            }
            if (copy != null)
            {
                popup.Items.Add(copy);
            }
            if (paste != null)
            {
                popup.Items.Add(paste);
            }
            if (link != null)
            {
                popup.Items.Add(link);
            }
            if (subpre != null)
            {
                popup.Items.Add(subpre);
            }
            if (acousticVoicingMenu != null)
            {
                popup.Items.Add(acousticVoicingMenu);
            }

            // (x, y) are client coordinates of this surface; `PointToScreen` turns them into the
            // screen position that `ContextMenuStrip.Show` expects.
            popup.Show(PointToScreen(new Point(x, y)));
        }

        /// <summary>
        /// Paints the static background into `_panelBuffer`, then cuts each panel's message-area
        /// strip out of that image and hands the strips to panels that don't have one yet. The
        /// painting and slicing run only while `_panelBuffer` is null, so the layout geometry is
        /// captured on the first call; the textbox move and the final hand-out step run on every
        /// call.
        /// </summary>
        private void generateBG()
        {
            // Scrolling back to the origin makes the child controls' Left and Top values equal
            // their positions on the unscrolled bitmap, which all the drawing and slicing below
            // rely on.
            AutoScrollPosition = new Point(0, 0);

            // The bitmap size is the scroll area plus margin, or the control size plus margin when
            // that is larger. Example: min width 900, margin 10, Width 1200 gives 1210; with Width
            // 800 it stays 910.
            int ImgWidth = AutoScrollMinSize.Width + AutoScrollMargin.Width;
            int ImgHeight = AutoScrollMinSize.Height + AutoScrollMargin.Height;

            if (Width > 0 && Width > ImgWidth)
                ImgWidth = Width + AutoScrollMargin.Width;

            if (Height > 0 && Height > ImgHeight)
                ImgHeight = Height + AutoScrollMargin.Height;

            if (_device != null)
            {
                // The usage textboxes sit at y 166 for a two-input device and at 286 otherwise.
                // This happens before painting because the input area's height is measured from
                // `txtUsagePercent1.Bottom`.
                int t1Y = 166;

                if (_device.numberInputChannels() != 2)
                {
                    t1Y = 286;
                }

                txtUsagePercent1.Location = new Point(txtUsagePercent1.Location.X, t1Y);
                txtUsageCount1.Location = new Point(txtUsageCount1.Location.X, t1Y);
            }

            // Once the buffer exists, all the drawing and bitmap slicing in this block is skipped
            // on later calls.
            if (_panelBuffer == null)
            {
                _panelBuffer = new Bitmap(ImgWidth, ImgHeight);

                using (Graphics g = Graphics.FromImage(_panelBuffer))
                {
                    ExtendedGraphics h = new ExtendedGraphics(g);

                    int Spacer = 5;
                    int Start = 8;

                    // `FillPenMRight` is the left edge of the output area, 5 px left of the first
                    // mixer block. `FillPenInRight` is passed as a width, not a right edge.
                    int FillPenMRight = mixerBlock1.Left - Spacer;
                    int FillPenInRight = pnlInCh3Blk5.Right - Start + Spacer - 1;

                    // Each input group starts 10 px above its first input label. Example:
                    // txtInput0.Top 40 and txtUsagePercent1.Bottom 306 give top 30 and height 306
                    // − 30 + 5 = 281.
                    int FillPenIn0Top = txtInput0.Top - 2 * Spacer;
                    int FillPenIn4Top = txtInput4.Top - 2 * Spacer;
                    int FillPenInHeight = txtUsagePercent1.Bottom - FillPenIn0Top + Spacer;

                    // The output area height uses a fixed bottom of 286 instead of a control edge;
                    // with top 30 it is 286 − 30 + 5 = 261.
                    int FillPenOutHeight = 286 - FillPenIn0Top + Spacer;
                    int Arc = 5;

                    // A horizontal gradient (angle 0) runs from `_color3` to `_color2` across the
                    // input area; the output area below reverses the two colours.
                    using (LinearGradientBrush br = new LinearGradientBrush(new Rectangle(Start, FillPenIn0Top, FillPenInRight, FillPenInHeight), _color3, _color2, 0.0f))
                    {
                        h.FillRoundRectangle(br, Start, FillPenIn0Top, FillPenInRight, FillPenInHeight, Arc);
                        h.DrawRoundRectangle(myPen, Start, FillPenIn0Top, FillPenInRight, FillPenInHeight, Arc);

                        // The second input group is drawn at txtInput4's height only for devices
                        // with more than four inputs. With a null device the `?.` yields null, the
                        // comparison is false, and nothing is drawn.
                        if (_device?.numberInputChannels() > 4)
                        {
                            h.FillRoundRectangle(br, Start, FillPenIn4Top, FillPenInRight, FillPenInHeight, Arc);
                            h.DrawRoundRectangle(myPen, Start, FillPenIn4Top, FillPenInRight, FillPenInHeight, Arc);
                        }
                    }

                    using (LinearGradientBrush br = new LinearGradientBrush(new Rectangle(FillPenMRight, FillPenIn0Top, FillPenInRight + 26, FillPenOutHeight), _color2, _color3, 0.0f))
                    {
                        h.FillRoundRectangle(br, FillPenMRight, FillPenIn0Top, FillPenInRight + 26, FillPenOutHeight, Arc);
                        h.DrawRoundRectangle(myPen, FillPenMRight, FillPenIn0Top, FillPenInRight + 26, FillPenOutHeight, Arc);

                        FillPenIn0Top = FillPenIn0Top + FillPenOutHeight + 2 * Spacer;


                        if (_device?.numberOutputChannels() > 4)
                        {
                            h.FillRoundRectangle(br, FillPenMRight, FillPenIn4Top, FillPenInRight + 26, FillPenOutHeight, Arc);
                            h.DrawRoundRectangle(myPen, FillPenMRight, FillPenIn4Top, FillPenInRight + 26, FillPenOutHeight, Arc);
                        }
                    }

                    using (Pen n = new Pen(Color.Black, 2))
                    {
                        g.DrawLine(n, Start + 25, pnlInCh0Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh0Blk0.Top + 13);
                        g.DrawLine(n, Start + 25, pnlInCh1Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh1Blk0.Top + 13);

                        if (_device?.numberInputChannels() > 2)
                        {
                            g.DrawLine(n, Start + 25, pnlInCh2Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh2Blk0.Top + 13);
                        }

                        if (_device?.numberInputChannels() > 3)
                        {
                            g.DrawLine(n, Start + 25, pnlInCh3Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh3Blk0.Top + 13);
                        }

                        if (_device?.numberInputChannels() > 4)
                        {
                            g.DrawLine(n, Start + 25, pnlInCh4Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh4Blk0.Top + 13);
                            g.DrawLine(n, Start + 25, pnlInCh5Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh5Blk0.Top + 13);
                            g.DrawLine(n, Start + 25, pnlInCh6Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh6Blk0.Top + 13);
                            g.DrawLine(n, Start + 25, pnlInCh7Blk0.Top + 13, Start + FillPenInRight + 4, pnlInCh7Blk0.Top + 13);
                        }


                        // Output-area lines reuse the input rows' vertical positions. The first
                        // four are always drawn and the next four only for more than four outputs.
                        g.DrawLine(n, FillPenMRight - 10, pnlInCh0Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh0Blk0.Top + 13);
                        g.DrawLine(n, FillPenMRight - 10, pnlInCh1Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh1Blk0.Top + 13);
                        g.DrawLine(n, FillPenMRight - 10, pnlInCh2Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh2Blk0.Top + 13);
                        g.DrawLine(n, FillPenMRight - 10, pnlInCh3Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh3Blk0.Top + 13);

                        if (_device?.numberOutputChannels() > 4)
                        {
                            g.DrawLine(n, FillPenMRight - 10, pnlInCh4Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh4Blk0.Top + 13);
                            g.DrawLine(n, FillPenMRight - 10, pnlInCh5Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh5Blk0.Top + 13);
                            g.DrawLine(n, FillPenMRight - 10, pnlInCh6Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh6Blk0.Top + 13);
                            g.DrawLine(n, FillPenMRight - 10, pnlInCh7Blk0.Top + 13, FillPenMRight + FillPenInRight, pnlInCh7Blk0.Top + 13);
                        }
                    }

                    using (Brush myFontBrush = new SolidBrush(Color.Black))
                    {
                        // Single-bit grid-fit rendering draws the labels without antialiasing,
                        // aligned to whole pixels.
                        g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                        // Label positions are taken from the clock-source and sample-rate LEDs, so
                        // moving those LEDs moves the painted text with them.
                        g.DrawString("Master Clock Source", _panelFont2, myFontBrush, ledNet.Location.X - 10, ledAES3.Location.Y - 16);
                        g.DrawString("AES/EBU", _panelFont, myFontBrush, ledAES3.Location.X + 12, ledAES3.Location.Y - 1);
                        g.DrawString("Network", _panelFont, myFontBrush, ledNet.Location.X + 12, ledNet.Location.Y - 1);
                        g.DrawString("Internal", _panelFont, myFontBrush, ledInt.Location.X + 12, ledInt.Location.Y - 1);

                        g.DrawString("Sampling Rate", _panelFont2, myFontBrush, led48.Location.X + 10, ledAES3.Location.Y - 16);
                        g.DrawString("48kHz", _panelFont, myFontBrush, led48.Location.X + 12, led48.Location.Y - 1);
                        g.DrawString("96kHz", _panelFont, myFontBrush, led96.Location.X + 12, led96.Location.Y - 1);

                        // A DSP usage caption is painted 80 px left of its usage textbox only for
                        // a DSP the device reports as installed.
                        if (_device != null)
                        {
                            if (_device.dsp1Installed)
                            {
                                g.DrawString("DSP 1 Usage", _panelFont, myFontBrush, txtUsagePercent1.Location.X - 80, txtUsagePercent1.Location.Y + 2);
                            }

                            if (_device.dsp2Installed)
                            {
                                g.DrawString("DSP 2 Usage", _panelFont, myFontBrush, txtUsagePercent2.Location.X - 80, txtUsagePercent2.Location.Y + 2);
                            }
                        }
                    }

                    // Outlines each visible mixer block with a one-pixel border just outside its
                    // bounds. The count is the device's output channel count, or zero when there
                    // is no device.
                    for (int i = 0, loopTo = _device?.numberOutputChannels() ?? 0; i < loopTo; i++)
                    {
                        mixerBlock tmpMix = mixerBlocks[i];

                        if (tmpMix.Visible)
                        {
                            g.DrawRectangle(Pens.Black, tmpMix.Location.X - 1, tmpMix.Location.Y - 1, tmpMix.Size.Width + 1, tmpMix.Size.Height + 1);
                        }
                    }
                }

                // Builds one message-area bitmap per grid cell. Only the first row of each group
                // of eight is sampled (rows 0 and 8 when `CHANNELS` is 16), and that strip is
                // given to all eight rows of the group. This assumes every row in a group has the
                // same background under its message area.
                if (bPanels == null)
                {
                    bPanels = new Bitmap[CHANNELS][];

                    for (int i = 0; i < CHANNELS; i++)
                        bPanels[i] = new Bitmap[BLOCKS];

                    for (int i = 0; i < CHANNELS; i += 8)
                    {
                        for (int j = 0; j < BLOCKS; j++)
                        {
                            if (pnls[i] != null && pnls[i][j] != null)
                            {
                                var bmp = new Bitmap(DSPpanel.MSSGWIDTH, DSPpanel.MSSGHEIGHT);

                                using (Graphics g = Graphics.FromImage(bmp))
                                {
                                    Rectangle dest = new Rectangle(0, 0, bmp.Width, bmp.Height);
                                    int srcX = pnls[i][j].Left;
                                    // The source rectangle is the bottom `MSSGHEIGHT` pixels of
                                    // the panel's area on the buffer, starting at its left edge.
                                    int srcY = pnls[i][j].Bottom - DSPpanel.MSSGHEIGHT;

                                    g.DrawImage(_panelBuffer, dest, srcX, srcY, bmp.Width, bmp.Height, GraphicsUnit.Pixel);

                                    // Each row receives its own Bitmap copy, so no two panels
                                    // share one image instance.
                                    bPanels[i][j] = new Bitmap(bmp);
                                    bPanels[i + 1][j] = new Bitmap(bmp);
                                    bPanels[i + 2][j] = new Bitmap(bmp);
                                    bPanels[i + 3][j] = new Bitmap(bmp);
                                    bPanels[i + 4][j] = new Bitmap(bmp);
                                    bPanels[i + 5][j] = new Bitmap(bmp);
                                    bPanels[i + 6][j] = new Bitmap(bmp);
                                    bPanels[i + 7][j] = new Bitmap(bmp);
                                }
                            }
                        }
                    }
                }
            }

            // While `complete` is false, panels whose `MsgAreaBitmap` is still null get their
            // prepared strip, and existing ones are left as they are. Rows are taken in pairs, and
            // row i + 1 is filled only when row i at that block was still empty.
            if ((complete == false))
            {
                for (int i = 0; i < CHANNELS; i = i + 2)
                {
                    for (int j = 0; j < BLOCKS; j++)
                    {
                        if (pnls[i] != null)
                        {
                            if ((pnls[i][j] != null) && (pnls[i][j].MsgAreaBitmap == null))
                            {
                                pnls[i][j].MsgAreaBitmap = bPanels[i][j];

                                if (pnls[i + 1] != null)
                                {
                                    if (pnls[i + 1][j] != null)
                                    {
                                        pnls[i + 1][j].MsgAreaBitmap = bPanels[i + 1][j];
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives every grid panel and mixer block the device objects it works with. Inputs and
        /// outputs 0 to 3 (rows 0–3 and 8–11) get DSP 0 as their own `dsp`, and 4 to 7 (rows 4–7
        /// and 12–15) get DSP 1. The casts to `DalvitraEthDevice` throw `InvalidCastException` for
        /// any other device type.
        /// </summary>
        private void setpanelDSP()
        {
            // Casting to object makes this a plain reference null test, bypassing any overloaded
            // inequality operator. A created handle is also required before anything is wired.
            if ((object)device != null && IsHandleCreated)
            {
                // One array holding both DSPs is built here and shared by every panel, in addition
                // to each panel's own `dsp`.
                DalvitraDSP[] dsps = new[] { this._device.getDSP(0), this._device.getDSP(1) };

                for (int j = 0; j < 4; j++)
                {
                    PrineLix.DSPControls.DSPpanel[] loopTo = this.pnls[j];

                    foreach (PrineLix.DSPControls.DSPpanel p in loopTo)
                    {
                        if (p != null)
                        {
                            p.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                            p.access = ((DalvitraDevice)this._device).deviceAccess;
                            p.Clipboard = this._clipboard;
                            p.VCAS = this._device.VCAS;
                            p.RD8C = ((DalvitraEthDevice)this._device).RD8C;
                            p.dsp = this._device.getDSP(0);
                            p.Device = this._device;
                            p.dsps = dsps;
                        }
                    }

                    // The output channel with the same number (row j + 8) is wired to the same DSP
                    // as input j.
                    loopTo = this.pnls[j + 8];

                    foreach (PrineLix.DSPControls.DSPpanel p in loopTo)
                    {
                        if (p != null)
                        {
                            p.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                            p.access = ((DalvitraDevice)this._device).deviceAccess;
                            p.Clipboard = this._clipboard;
                            p.VCAS = this._device.VCAS;
                            p.RD8C = ((DalvitraEthDevice)this._device).RD8C;
                            p.dsp = this._device.getDSP(0);
                            p.Device = this._device;
                            p.dsps = dsps;
                        }
                    }
                }

                for (int k = 4; k < 8; k++)
                {
                    PrineLix.DSPControls.DSPpanel[] loopTo1 = this.pnls[k];

                    foreach (PrineLix.DSPControls.DSPpanel p in loopTo1)
                    {
                        if (p != null)
                        {
                            p.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                            p.access = ((DalvitraDevice)this._device).deviceAccess;
                            p.Clipboard = this._clipboard;
                            p.VCAS = this._device.VCAS;
                            p.RD8C = ((DalvitraEthDevice)this._device).RD8C;
                            p.dsp = this._device.getDSP(1);
                            p.Device = this._device;
                            p.dsps = dsps;
                        }
                    }

                    loopTo1 = this.pnls[k + 8];

                    foreach (PrineLix.DSPControls.DSPpanel p in loopTo1)
                    {
                        if (p != null)
                        {
                            p.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                            p.access = ((DalvitraDevice)this._device).deviceAccess;
                            p.Clipboard = this._clipboard;
                            p.VCAS = this._device.VCAS;
                            p.RD8C = ((DalvitraEthDevice)this._device).RD8C;
                            p.dsp = this._device.getDSP(1);
                            p.Device = this._device;
                            p.dsps = dsps;
                        }
                    }
                }

                // Mixer blocks 1 to 4 take the MIXER-type functions with indices 4 to 7 from DSP
                // 0, and blocks 5 to 8 take the same indices from DSP 1, matching the channel
                // split above.
                mixerBlock1.mixerFunc = (mixerFunc)device.getDSP(0).getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock2.mixerFunc = (mixerFunc)device.getDSP(0).getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock3.mixerFunc = (mixerFunc)device.getDSP(0).getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock4.mixerFunc = (mixerFunc)device.getDSP(0).getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock5.mixerFunc = (mixerFunc)device.getDSP(1).getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock6.mixerFunc = (mixerFunc)device.getDSP(1).getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock7.mixerFunc = (mixerFunc)device.getDSP(1).getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                mixerBlock8.mixerFunc = (mixerFunc)device.getDSP(1).getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);

                mixerBlock1.device = device;
                mixerBlock2.device = device;
                mixerBlock3.device = device;
                mixerBlock4.device = device;
                mixerBlock5.device = device;
                mixerBlock6.device = device;
                mixerBlock7.device = device;
                mixerBlock8.device = device;

                mixerBlock1.Access = this._device.deviceAccess;
                mixerBlock2.Access = this._device.deviceAccess;
                mixerBlock3.Access = this._device.deviceAccess;
                mixerBlock4.Access = this._device.deviceAccess;

                mixerBlock5.Access = this._device.deviceAccess;
                mixerBlock6.Access = this._device.deviceAccess;
                mixerBlock7.Access = this._device.deviceAccess;
                mixerBlock8.Access = this._device.deviceAccess;

                mixerBlock1.Clipboard = this._clipboard;
                mixerBlock2.Clipboard = this._clipboard;
                mixerBlock3.Clipboard = this._clipboard;
                mixerBlock4.Clipboard = this._clipboard;

                mixerBlock5.Clipboard = this._clipboard;
                mixerBlock6.Clipboard = this._clipboard;
                mixerBlock7.Clipboard = this._clipboard;
                mixerBlock8.Clipboard = this._clipboard;

                mixerBlock1.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                mixerBlock2.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                mixerBlock3.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                mixerBlock4.linkManager = ((DalvitraEthDevice)this._device).linkManager;

                mixerBlock5.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                mixerBlock6.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                mixerBlock7.linkManager = ((DalvitraEthDevice)this._device).linkManager;
                mixerBlock8.linkManager = ((DalvitraEthDevice)this._device).linkManager;
            }
        }

        /// <summary>
        /// Keeps the target row from the clicked item's Tag in `linkChannel` for `ld_onLinkClick`,
        /// then opens the link dialog modally. The handler is attached before `ShowDialog` so it
        /// can fire while the dialog is open.
        /// </summary>
        private void onLinkTo(object sender, EventArgs e)
        {
            linkChannel = (int)((ToolStripMenuItem)sender).Tag;

            AudioControls.frmLinkChanDialog ld = new AudioControls.frmLinkChanDialog();
            ld.LinkManager = ((DalvitraEthDevice)_device).linkManager;
            ld.onLinkClick += ld_onLinkClick;
            ld.ShowDialog();

        }

        /// <summary>
        /// Serialises the selected channel's settings into a new clipboard stream and tags it with
        /// the string that `showChannelPopup` checks for paste. The lock spans both the stream
        /// write and the tag update, so readers never see one without the other.
        /// </summary>
        private void onCopyClick(object sender, EventArgs e)
        {
            _clipboard.acquireLock();

            if (selectedChannel < 8)
            {
                // The DSP that owns the input is looked up first, and the surface channel number
                // is translated to that DSP's protocol channel number before copying.
                _device.getDSPFromInChan(selectedChannel).CopyChannelToStream(_clipboard.newClipboardStream(), new UTF8Encoding(), _device.getDSPFromInChan(selectedChannel).translateProtocolChannelNumber((int)(CHANNEL_TYPE.INPUT), selectedChannel));
                _clipboard.ClipboardString = "Input DSP Chan Copy";
            }
            else
            {
                // Output rows are converted back to output numbers by subtracting 8 before the
                // owning DSP is looked up and the number is translated.
                var dsp = _device.getDSPFromOutChan(selectedChannel - 8);
                dsp.CopyChannelToStream(_clipboard.newClipboardStream(), new UTF8Encoding(), dsp.translateProtocolChannelNumber((int)(CHANNEL_TYPE.OUTPUT), selectedChannel - 8));
                _clipboard.ClipboardString = "Output DSP Chan Copy";
            }

            _clipboard.releaseLock();
        }
    }
}
