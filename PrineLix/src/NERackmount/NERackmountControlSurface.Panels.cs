/*
 * Builds and wires the grid of DSP channel panels on a rackmount control surface, paints their
 * background, and offers a channel's right-click menu. createPanelArray fills the pnls table from
 * the designer's panels, with rows 0 to 7 for inputs and rows 8 to 15 for outputs. setpanelDSP and
 * generateBG then walk that table, and setpanelDSP needs every row to exist. setpanelDSP gives
 * each panel the device's link manager, access rights, clipboard and the DSP that owns its row.
 * generateBG paints one off-screen bitmap of the surface once, cuts a message-area strip per block
 * from it, and hands the strips to channel panels and mixers. showChannelPopup builds a menu for
 * selectedChannel, and its Link items lead to onLinkTo, which opens the link dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows;
using System.Drawing.Drawing2D;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using PrineLix.AudioControls;
using PrineLix.DSPControls;
using ImageLibrary;
using Brushes = System.Drawing.Brushes;
using MenuStrip = System.Windows.Forms.MenuStrip;

namespace PrineLix.NERackmount
{
    public sealed partial class NERackmountControlSurface : BaseControlSurface
    {
        /// <summary>
        /// Maps the designer's panels into pnls[channel][block] so other methods can loop over
        /// them. The outer pnls array must already exist with CHANNELS rows, or indexing it throws.
        /// </summary>
        private void createPanelArray()
        {
            // Skips all work once the control is disposed or being disposed, leaving pnls as it
            // was.
            if (!IsDisposed && !Disposing)
            {
                // A filled first row means the table was built already, so later calls change
                // nothing.
                if (pnls[0] == null)
                {
                    for (int cc = 0; cc < CHANNELS; ++cc)
                    {
                        // Each row gets a fresh block array, and any slot not assigned below stays
                        // null, which is why the other methods test panels for null.
                        pnls[cc] = new DSPControls.DSPpanel[BLOCKS];
                    }
                    // Rows 0 to 7 are input channels 1 to 8, each with blocks 0 to 11.
                    pnls[0][0] = pnlInCh0Blk0; pnls[0][1] = pnlInCh0Blk1; pnls[0][2] = pnlInCh0Blk2; pnls[0][3] = pnlInCh0Blk3; pnls[0][4] = pnlInCh0Blk4; pnls[0][5] = pnlInCh0Blk5; pnls[0][6] = pnlInCh0Blk6; pnls[0][7] = pnlInCh0Blk7; pnls[0][8] = pnlInCh0Blk8; pnls[0][9] = pnlInCh0Blk9; pnls[0][10] = pnlInCh0Blk10; pnls[0][11] = pnlInCh0Blk11;
                    pnls[1][0] = pnlInCh1Blk0; pnls[1][1] = pnlInCh1Blk1; pnls[1][2] = pnlInCh1Blk2; pnls[1][3] = pnlInCh1Blk3; pnls[1][4] = pnlInCh1Blk4; pnls[1][5] = pnlInCh1Blk5; pnls[1][6] = pnlInCh1Blk6; pnls[1][7] = pnlInCh1Blk7; pnls[1][8] = pnlInCh1Blk8; pnls[1][9] = pnlInCh1Blk9; pnls[1][10] = pnlInCh1Blk10; pnls[1][11] = pnlInCh1Blk11;
                    pnls[2][0] = pnlInCh2Blk0; pnls[2][1] = pnlInCh2Blk1; pnls[2][2] = pnlInCh2Blk2; pnls[2][3] = pnlInCh2Blk3; pnls[2][4] = pnlInCh2Blk4; pnls[2][5] = pnlInCh2Blk5; pnls[2][6] = pnlInCh2Blk6; pnls[2][7] = pnlInCh2Blk7; pnls[2][8] = pnlInCh2Blk8; pnls[2][9] = pnlInCh2Blk9; pnls[2][10] = pnlInCh2Blk10; pnls[2][11] = pnlInCh2Blk11;
                    pnls[3][0] = pnlInCh3Blk0; pnls[3][1] = pnlInCh3Blk1; pnls[3][2] = pnlInCh3Blk2; pnls[3][3] = pnlInCh3Blk3; pnls[3][4] = pnlInCh3Blk4; pnls[3][5] = pnlInCh3Blk5; pnls[3][6] = pnlInCh3Blk6; pnls[3][7] = pnlInCh3Blk7; pnls[3][8] = pnlInCh3Blk8; pnls[3][9] = pnlInCh3Blk9; pnls[3][10] = pnlInCh3Blk10; pnls[3][11] = pnlInCh3Blk11;
                    pnls[4][0] = pnlInCh4Blk0; pnls[4][1] = pnlInCh4Blk1; pnls[4][2] = pnlInCh4Blk2; pnls[4][3] = pnlInCh4Blk3; pnls[4][4] = pnlInCh4Blk4; pnls[4][5] = pnlInCh4Blk5; pnls[4][6] = pnlInCh4Blk6; pnls[4][7] = pnlInCh4Blk7; pnls[4][8] = pnlInCh4Blk8; pnls[4][9] = pnlInCh4Blk9; pnls[4][10] = pnlInCh4Blk10; pnls[4][11] = pnlInCh4Blk11;
                    pnls[5][0] = pnlInCh5Blk0; pnls[5][1] = pnlInCh5Blk1; pnls[5][2] = pnlInCh5Blk2; pnls[5][3] = pnlInCh5Blk3; pnls[5][4] = pnlInCh5Blk4; pnls[5][5] = pnlInCh5Blk5; pnls[5][6] = pnlInCh5Blk6; pnls[5][7] = pnlInCh5Blk7; pnls[5][8] = pnlInCh5Blk8; pnls[5][9] = pnlInCh5Blk9; pnls[5][10] = pnlInCh5Blk10; pnls[5][11] = pnlInCh5Blk11;
                    pnls[6][0] = pnlInCh6Blk0; pnls[6][1] = pnlInCh6Blk1; pnls[6][2] = pnlInCh6Blk2; pnls[6][3] = pnlInCh6Blk3; pnls[6][4] = pnlInCh6Blk4; pnls[6][5] = pnlInCh6Blk5; pnls[6][6] = pnlInCh6Blk6; pnls[6][7] = pnlInCh6Blk7; pnls[6][8] = pnlInCh6Blk8; pnls[6][9] = pnlInCh6Blk9; pnls[6][10] = pnlInCh6Blk10; pnls[6][11] = pnlInCh6Blk11;
                    pnls[7][0] = pnlInCh7Blk0; pnls[7][1] = pnlInCh7Blk1; pnls[7][2] = pnlInCh7Blk2; pnls[7][3] = pnlInCh7Blk3; pnls[7][4] = pnlInCh7Blk4; pnls[7][5] = pnlInCh7Blk5; pnls[7][6] = pnlInCh7Blk6; pnls[7][7] = pnlInCh7Blk7; pnls[7][8] = pnlInCh7Blk8; pnls[7][9] = pnlInCh7Blk9; pnls[7][10] = pnlInCh7Blk10; pnls[7][11] = pnlInCh7Blk11;
                    // Rows 8 to 15 are output channels 1 to 8 and fill only blocks 0 to 10. Output
                    // channel n sits at row n + 7, the same offset of 8 from its zero-based index
                    // that showChannelPopup uses in its Tags.
                    pnls[8][0] = pnlOutCh0Blk0; pnls[8][1] = pnlOutCh0Blk1; pnls[8][2] = pnlOutCh0Blk2; pnls[8][3] = pnlOutCh0Blk3; pnls[8][4] = pnlOutCh0Blk4; pnls[8][5] = pnlOutCh0Blk5; pnls[8][6] = pnlOutCh0Blk6; pnls[8][7] = pnlOutCh0Blk7; pnls[8][8] = pnlOutCh0Blk8; pnls[8][9] = pnlOutCh0Blk9; pnls[8][10] = pnlOutCh0Blk10;
                    pnls[9][0] = pnlOutCh1Blk0; pnls[9][1] = pnlOutCh1Blk1; pnls[9][2] = pnlOutCh1Blk2; pnls[9][3] = pnlOutCh1Blk3; pnls[9][4] = pnlOutCh1Blk4; pnls[9][5] = pnlOutCh1Blk5; pnls[9][6] = pnlOutCh1Blk6; pnls[9][7] = pnlOutCh1Blk7; pnls[9][8] = pnlOutCh1Blk8; pnls[9][9] = pnlOutCh1Blk9; pnls[9][10] = pnlOutCh1Blk10;
                    pnls[10][0] = pnlOutCh2Blk0; pnls[10][1] = pnlOutCh2Blk1; pnls[10][2] = pnlOutCh2Blk2; pnls[10][3] = pnlOutCh2Blk3; pnls[10][4] = pnlOutCh2Blk4; pnls[10][5] = pnlOutCh2Blk5; pnls[10][6] = pnlOutCh2Blk6; pnls[10][7] = pnlOutCh2Blk7; pnls[10][8] = pnlOutCh2Blk8; pnls[10][9] = pnlOutCh2Blk9; pnls[10][10] = pnlOutCh2Blk10;
                    pnls[11][0] = pnlOutCh3Blk0; pnls[11][1] = pnlOutCh3Blk1; pnls[11][2] = pnlOutCh3Blk2; pnls[11][3] = pnlOutCh3Blk3; pnls[11][4] = pnlOutCh3Blk4; pnls[11][5] = pnlOutCh3Blk5; pnls[11][6] = pnlOutCh3Blk6; pnls[11][7] = pnlOutCh3Blk7; pnls[11][8] = pnlOutCh3Blk8; pnls[11][9] = pnlOutCh3Blk9; pnls[11][10] = pnlOutCh3Blk10;
                    pnls[12][0] = pnlOutCh4Blk0; pnls[12][1] = pnlOutCh4Blk1; pnls[12][2] = pnlOutCh4Blk2; pnls[12][3] = pnlOutCh4Blk3; pnls[12][4] = pnlOutCh4Blk4; pnls[12][5] = pnlOutCh4Blk5; pnls[12][6] = pnlOutCh4Blk6; pnls[12][7] = pnlOutCh4Blk7; pnls[12][8] = pnlOutCh4Blk8; pnls[12][9] = pnlOutCh4Blk9; pnls[12][10] = pnlOutCh4Blk10;
                    pnls[13][0] = pnlOutCh5Blk0; pnls[13][1] = pnlOutCh5Blk1; pnls[13][2] = pnlOutCh5Blk2; pnls[13][3] = pnlOutCh5Blk3; pnls[13][4] = pnlOutCh5Blk4; pnls[13][5] = pnlOutCh5Blk5; pnls[13][6] = pnlOutCh5Blk6; pnls[13][7] = pnlOutCh5Blk7; pnls[13][8] = pnlOutCh5Blk8; pnls[13][9] = pnlOutCh5Blk9; pnls[13][10] = pnlOutCh5Blk10;
                    pnls[14][0] = pnlOutCh6Blk0; pnls[14][1] = pnlOutCh6Blk1; pnls[14][2] = pnlOutCh6Blk2; pnls[14][3] = pnlOutCh6Blk3; pnls[14][4] = pnlOutCh6Blk4; pnls[14][5] = pnlOutCh6Blk5; pnls[14][6] = pnlOutCh6Blk6; pnls[14][7] = pnlOutCh6Blk7; pnls[14][8] = pnlOutCh6Blk8; pnls[14][9] = pnlOutCh6Blk9; pnls[14][10] = pnlOutCh6Blk10;
                    pnls[15][0] = pnlOutCh7Blk0; pnls[15][1] = pnlOutCh7Blk1; pnls[15][2] = pnlOutCh7Blk2; pnls[15][3] = pnlOutCh7Blk3; pnls[15][4] = pnlOutCh7Blk4; pnls[15][5] = pnlOutCh7Blk5; pnls[15][6] = pnlOutCh7Blk6; pnls[15][7] = pnlOutCh7Blk7; pnls[15][8] = pnlOutCh7Blk8; pnls[15][9] = pnlOutCh7Blk9; pnls[15][10] = pnlOutCh7Blk10;
                }
            }
        }

        /// <summary>
        /// Builds and shows a context menu for selectedChannel at control point (x, y), where
        /// values below 8 are inputs and 8 or more are outputs. Without full device access no item
        /// is created and an empty menu is still shown.
        /// </summary>
        private void showChannelPopup(int x, int y)
        {
            ToolStripMenuItem copy = null;
            ToolStripMenuItem paste = null;
            ToolStripMenuItem clear = null;
            ToolStripMenuItem link = null;
            ToolStripMenuItem subPreset = null;
            ToolStripMenuItem FulcrumVoicer = null;
            ToolStripMenuItem item;
            if (_device.deviceAccess.Full_Access)
            {
                if (selectedChannel < 8)
                {
                    clear = new ToolStripMenuItem("Clear and mute input channel", null, onClearClick);
                    copy = new ToolStripMenuItem("Copy input channel", null, onCopyClick);

                    // The clipboard string is read under the clipboard lock, and Paste is offered
                    // only when the last copy was of an input channel.
                    _clipboard.acquireLock();
                    if (_clipboard.ClipboardString == "Input DSP Chan Copy")
                        paste = new ToolStripMenuItem("Paste input channel", null, onPasteClick);
                    _clipboard.releaseLock();
                    link = new ToolStripMenuItem("Link");
                    // With four outputs installed, only channels 1 to 4 are offered as link
                    // targets, for inputs as well as outputs.
                    int numberOfChannels = 8;
                    if (_device.fourOutputsInstalled)
                        numberOfChannels = 4;
                    for (int ch = 0; ch < numberOfChannels; ++ch)
                    {
                        // The channel itself is left out of its own Link list, and each item's Tag
                        // holds the target's row in pnls for onLinkTo. Example: selectedChannel 2
                        // with eight channels lists inputs 1, 2 and 4 to 8, tagged 0, 1 and 3 to
                        // 7.
                        if (selectedChannel != ch)
                        {
                            item = new ToolStripMenuItem("Copy to and link to input " + (ch + 1), null, onLinkTo);
                            item.Tag = ch;
                            link.DropDownItems.Add(item);
                        }
                    }

                    #region * Setting up Sub Preset Context menu
                    subPreset = new ToolStripMenuItem("Sub-Preset");
                    subPreset.DropDownItems.Add(new ToolStripMenuItem("Assign input mute, source and channel DSP functions to sub-preset", null, onSubPresetClick));
                    subPreset.DropDownItems.Add(new ToolStripMenuItem("Remove input mute, source and channel DSP functions from sub-preset", null, onSubPresetRemoveClick));
                    // The mute-and-source entry is added third, so index 2 points at it; its check
                    // mark mirrors the input's SubPresetSelected flag.
                    subPreset.DropDownItems.Add(new ToolStripMenuItem("Assign input mute and source to sub-preset", null, onSubPresetMuteClick));
                    ((ToolStripMenuItem)subPreset.DropDownItems[2]).Checked = _device.Inputs((selectedChannel)).SubPresetSelected;
                    #endregion
                } 
                else
                {
                    // Output rows start at 8, so selectedChannel 8 to 15 means output 1 to 8.
                    clear = new ToolStripMenuItem("Clear and mute output channel", null, onClearClick);
                    copy = new ToolStripMenuItem("Copy output channel", null, onCopyClick);
                    // Paste is offered only when the clipboard holds an output channel copy.
                    if (_clipboard.ClipboardString == "Output DSP Chan Copy")
                        paste = new ToolStripMenuItem("Paste output channel", null, onPasteClick);
                    link = new ToolStripMenuItem("Link");
                    int numberOfChannels = 8;
                    if (_device.fourOutputsInstalled)
                        numberOfChannels = 4;
                    for (int ch = 0; ch < numberOfChannels; ++ch)
                    {
                        // Targets are compared and tagged as pnls row numbers. Example:
                        // selectedChannel 10 (output 3) with eight outputs lists outputs 1, 2 and
                        // 4 to 8, tagged 8, 9 and 11 to 15.
                        if (selectedChannel != ch + 8)
                        {
                            item = new ToolStripMenuItem("Copy to and link to output " + (ch + 1), null, onLinkTo);
                            item.Tag = ch + 8;
                            link.DropDownItems.Add(item);
                        }
                    }


                    #region * Setting up Sub Preset Context menu
                    subPreset = new ToolStripMenuItem("Sub-Preset");
                    subPreset.DropDownItems.Add(new ToolStripMenuItem("Assign output mute and channel DSP functions to sub-preset", null, onSubPresetClick));
                    subPreset.DropDownItems.Add(new ToolStripMenuItem("Remove output mute and channel DSP functions from sub-preset", null, onSubPresetRemoveClick));
                    // The check mark on index 2 shows whether this output's mute is in the
                    // sub-preset; the output is found by subtracting the device's output channel
                    // offset from selectedChannel.
                    subPreset.DropDownItems.Add(new ToolStripMenuItem("Assign output mute to sub-preset", null, onSubPresetMuteClick));
                    ((ToolStripMenuItem)subPreset.DropDownItems[2]).Checked = _device.Outputs(selectedChannel - _device.outputChannelNumberOffset()).SubPresetSelected;
                    #endregion

                    if (_device != null)
                    {
                        // Only output channels get the voicing menu with save and load to file;
                        // its label and icon depend on the device's isFulcrum flag.
                        FulcrumVoicer = _device.isFulcrum ? new ToolStripMenuItem("Fulcrum Acoustic Voicing", ImageLibrary.Images.getFulcrumIcon()) : new ToolStripMenuItem("Acoustic Voicing");
                        FulcrumVoicer.DropDownItems.Add(new ToolStripMenuItem("Save to file", null, onChannelSaveClick));
                        FulcrumVoicer.DropDownItems.Add(new ToolStripMenuItem("Load from file", null, onChannelLoadClick));
                    }                    
                }
            }
            // Items are added in a fixed order, skipping any the branches above left null.
            // PointToScreen turns the control-relative (x, y) into the screen point that Show
            // takes.
            ContextMenuStrip cms = new ContextMenuStrip();
            if (clear != null) cms.Items.Add(clear);
            if (copy != null) cms.Items.Add(copy);
            if (paste != null) cms.Items.Add(paste);
            if (link != null) cms.Items.Add(link);
            if (subPreset != null) cms.Items.Add(subPreset);
            if (FulcrumVoicer != null) cms.Items.Add(FulcrumVoicer);
            cms.Show(this.PointToScreen(new System.Drawing.Point(x, y)));
        }

        /// <summary>
        /// Paints the surface background into _panelBuffer once per device, cuts a message-area
        /// strip for every block from it, then hands those strips to panels that still lack one.
        /// </summary>
        private void generateBG()
        {
            // Scrolling to the origin makes child Location, Top and Bottom values match the
            // unscrolled layout, and the drawing below uses them directly as bitmap coordinates.
            AutoScrollPosition = new System.Drawing.Point(0, 0);
            int width = AutoScrollMinSize.Width + AutoScrollMargin.Width;
            int height = AutoScrollMinSize.Height + AutoScrollMargin.Height;
            if (Width > 0 && Width > width)
                width = Width + AutoScrollMargin.Width;
            if (Height > 0 && Height > height)
                height = Height + AutoScrollMargin.Height;

            {
                // The background is built once, and only when a device is set, because the
                // device's installed-channel flags decide which banks are drawn.
                if (_panelBuffer == null && _device != null)
                {
                    // The bitmap reaches 40 pixels past btnOut1's left edge and 40 pixels below
                    // the DSP 2 usage box.
                    _panelBuffer = new System.Drawing.Bitmap(btnOut1.Location.X + 40, (txtUsagePercent2.Bottom + 40));
                    using (System.Drawing.Graphics buffer = System.Drawing.Graphics.FromImage(_panelBuffer))
                    {
                        ExtendedGraphics g = new ExtendedGraphics(buffer);
                        int PanelVertSpacer = 5; int x = 2;

                        // inLeft puts the output frame 5 pixels left of the first mixer, inRight
                        // is used as a width reaching to the right of input channel 4's last
                        // block, and inHeight runs from 10 pixels above the bank's first button to
                        // 5 below its usage box. Example: btnIn1.Top 30 gives inTop 20.
                        int inLeft = pnlMixer1.Left - PanelVertSpacer;
                        int inRight = pnlInCh3Blk11.Right - x + PanelVertSpacer - 1;
                        int inTop = btnIn1.Top - 2 * PanelVertSpacer;
                        int inTop2 = btnIn5.Top - 2 * PanelVertSpacer;
                        int inHeight = txtUsagePercent1.Bottom - inTop + PanelVertSpacer;
                        int rad = 5;
                        // Input frames shade horizontally from _color3 to _color2; the second
                        // input bank is drawn at inTop2 only when eight inputs are installed.
                        using (LinearGradientBrush lgbIn = new LinearGradientBrush(new System.Drawing.Rectangle(x, inTop, inRight, inHeight), _color3, _color2, 0f))
                        {
                            g.FillRoundRectangle(lgbIn, x, inTop, inRight, inHeight, rad);
                            g.DrawRoundRectangle(myPen, x, inTop, inRight, inHeight, rad);

                            if (_device.eightInputsInstalled)
                            {
                                g.FillRoundRectangle(lgbIn, x, inTop2, inRight, inHeight, rad);
                                g.DrawRoundRectangle(myPen, x, inTop2, inRight, inHeight, rad);
                            }
                        }
                        // Output frames reverse the gradient and are 5 pixels narrower; their
                        // second bank depends on eightOutputsInstalled.
                        using (LinearGradientBrush lgbOut = new LinearGradientBrush(new System.Drawing.Rectangle(inLeft, inTop, inRight, inHeight), _color2, _color3, 0f))
                        {
                            g.FillRoundRectangle(lgbOut, inLeft, inTop, inRight - 5, inHeight, rad);
                            g.DrawRoundRectangle(myPen, inLeft, inTop, inRight - 5, inHeight, rad);
                            inTop += (inHeight + 2 * PanelVertSpacer);

                            if (_device.eightOutputsInstalled)
                            {
                                g.FillRoundRectangle(lgbOut, inLeft, inTop2, inRight - 5, inHeight, rad);
                                g.DrawRoundRectangle(myPen, inLeft, inTop2, inRight - 5, inHeight, rad);
                            }
                        }

                        // A 2-pixel black line runs 13 pixels below the top of each input
                        // channel's first block, first across the input area.
                        using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 2))
                        {
                            buffer.DrawLine(p, x + 15, pnlInCh0Blk0.Top + 13, x + inRight + 4, pnlInCh0Blk0.Top + 13);
                            buffer.DrawLine(p, x + 15, pnlInCh1Blk0.Top + 13, x + inRight + 4, pnlInCh1Blk0.Top + 13);
                            buffer.DrawLine(p, x + 15, pnlInCh2Blk0.Top + 13, x + inRight + 4, pnlInCh2Blk0.Top + 13);
                            buffer.DrawLine(p, x + 15, pnlInCh3Blk0.Top + 13, x + inRight + 4, pnlInCh3Blk0.Top + 13);
                            if (_device.eightInputsInstalled)
                            {
                                buffer.DrawLine(p, x + 15, pnlInCh4Blk0.Top + 13, x + inRight + 4, pnlInCh4Blk0.Top + 13);
                                buffer.DrawLine(p, x + 15, pnlInCh5Blk0.Top + 13, x + inRight + 4, pnlInCh5Blk0.Top + 13);
                                buffer.DrawLine(p, x + 15, pnlInCh6Blk0.Top + 13, x + inRight + 4, pnlInCh6Blk0.Top + 13);
                                buffer.DrawLine(p, x + 15, pnlInCh7Blk0.Top + 13, x + inRight + 4, pnlInCh7Blk0.Top + 13);
                            }

                            // The output-area lines reuse the input panels' Top values, so each is
                            // drawn at the same height as the matching input row.
                            buffer.DrawLine(p, inLeft - 10, pnlInCh0Blk0.Top + 13, inLeft + inRight - 15, pnlInCh0Blk0.Top + 13);
                            buffer.DrawLine(p, inLeft - 10, pnlInCh1Blk0.Top + 13, inLeft + inRight - 15, pnlInCh1Blk0.Top + 13);
                            buffer.DrawLine(p, inLeft - 10, pnlInCh2Blk0.Top + 13, inLeft + inRight - 15, pnlInCh2Blk0.Top + 13);
                            buffer.DrawLine(p, inLeft - 10, pnlInCh3Blk0.Top + 13, inLeft + inRight - 15, pnlInCh3Blk0.Top + 13);
                            if (_device.eightOutputsInstalled)
                            {
                                buffer.DrawLine(p, inLeft - 10, pnlInCh4Blk0.Top + 13, inLeft + inRight - 15, pnlInCh4Blk0.Top + 13);
                                buffer.DrawLine(p, inLeft - 10, pnlInCh5Blk0.Top + 13, inLeft + inRight - 15, pnlInCh5Blk0.Top + 13);
                                buffer.DrawLine(p, inLeft - 10, pnlInCh6Blk0.Top + 13, inLeft + inRight - 15, pnlInCh6Blk0.Top + 13);
                                buffer.DrawLine(p, inLeft - 10, pnlInCh7Blk0.Top + 13, inLeft + inRight - 15, pnlInCh7Blk0.Top + 13);
                            }
                        }
                        // Each usage label is drawn 80 pixels left of its percentage box and 2
                        // pixels lower; the DSP 2 and DSP 4 labels follow the eight-input and
                        // eight-output flags.
                        using (Brush generalPurposeBrush = new SolidBrush(Color.Black))
                        {
                            buffer.DrawString("DSP 1 Usage", _panelFont, generalPurposeBrush, txtUsagePercent1.Location.X - 80, txtUsagePercent1.Location.Y + 2);
                            if (_device.eightInputsInstalled)
                                buffer.DrawString("DSP 2 Usage", _panelFont, generalPurposeBrush, txtUsagePercent2.Location.X - 80, txtUsagePercent2.Location.Y + 2);

                            buffer.DrawString("DSP 3 Usage", _panelFont, generalPurposeBrush, txtUsagePercent3.Location.X - 80, txtUsagePercent3.Location.Y + 2);
                            if (_device.eightOutputsInstalled)
                                buffer.DrawString("DSP 4 Usage", _panelFont, generalPurposeBrush, txtUsagePercent4.Location.X - 80, txtUsagePercent4.Location.Y + 2);
                        }
                    }

                    // bPanels mirrors pnls, with one bitmap slot per channel and block.
                    bPanels = new System.Drawing.Bitmap[CHANNELS][];
                    for (int cc = 0; cc < CHANNELS; ++cc)
                    {
                        bPanels[cc] = new System.Drawing.Bitmap[BLOCKS];
                    }
                    // Steps one bank of eight channels at a time and crops only at the bank's
                    // first channel, so CHANNELS must be a multiple of 8 for CH + 7 to stay in
                    // range.
                    for (int CH = 0; CH < CHANNELS; CH += 8)
                    {
                        for (int BK = 0; BK < BLOCKS; ++BK)
                        {
                            if (pnls[CH] != null && pnls[CH][BK] != null)
                            {
                                // The strip is the MSSGWIDTH by MSSGHEIGHT area at the panel's
                                // bottom-left corner. Example: a panel with Left 120 and Bottom
                                // 300 is cropped from (120, 300 - MSSGHEIGHT).
                                Bitmap panelBackup = new Bitmap(DSPpanel.MSSGWIDTH, DSPpanel.MSSGHEIGHT);
                                using (Graphics panelBuffer = Graphics.FromImage(panelBackup))
                                {
                                    Rectangle destRect = new Rectangle(0, 0, panelBackup.Width, panelBackup.Height);
                                    int x1 = pnls[CH][BK].Left;
                                    int y1 = pnls[CH][BK].Bottom - DSPpanel.MSSGHEIGHT;
                                    panelBuffer.DrawImage(_panelBuffer, destRect, x1, y1, panelBackup.Width, panelBackup.Height, System.Drawing.GraphicsUnit.Pixel);
                                    // Each of the bank's eight channels gets its own Bitmap copy
                                    // of the same strip, so all channels in a bank show the
                                    // background cut at the first channel's position.
                                    bPanels[CH][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 1][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 2][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 3][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 4][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 5][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 6][BK] = new Bitmap(panelBackup);
                                    bPanels[CH + 7][BK] = new Bitmap(panelBackup);
                                }
                            }
                        }
                    }
                }
            }
            {
                // Strips are handed out only while complete is false, and only to panels whose
                // MsgAreaBitmap is still null, so bitmaps already set are kept.
                if (!complete)
                    if (bPanels != null)
                    {
                        // Walks channels in pairs; the second panel of a pair is given its strip
                        // only when the first one needed a bitmap.
                        for (int CH = 0; CH < CHANNELS; CH += 2)
                        {
                            for (int BK = 0; BK < BLOCKS; ++BK)
                            {
                                if (pnls[CH] != null && pnls[CH][BK] != null && pnls[CH][BK].MsgAreaBitmap == null)
                                {
                                    pnls[CH][BK].MsgAreaBitmap = bPanels[CH][BK];
                                    if (pnls[CH + 1] != null && pnls[CH + 1][BK] != null)
                                        pnls[CH + 1][BK].MsgAreaBitmap = bPanels[CH + 1][BK];
                                }
                            }
                        }
                        // Mixers 1 to 8 get the block 0 strips of rows 8 to 15, the same Bitmap
                        // objects handed to those output panels' block 0.
                        pnlMixer1.MsgAreaBitmap = bPanels[8][0];
                        pnlMixer2.MsgAreaBitmap = bPanels[9][0];
                        pnlMixer3.MsgAreaBitmap = bPanels[10][0];
                        pnlMixer4.MsgAreaBitmap = bPanels[11][0];
                        pnlMixer5.MsgAreaBitmap = bPanels[12][0];
                        pnlMixer6.MsgAreaBitmap = bPanels[13][0];
                        pnlMixer7.MsgAreaBitmap = bPanels[14][0];
                        pnlMixer8.MsgAreaBitmap = bPanels[15][0];
                    }
            }
        }

        /// <summary>
        /// Gives every channel panel and mixer the device-wide objects it works with and the DSP
        /// that processes it. Does nothing without a device, and needs createPanelArray to have
        /// filled every pnls row, since foreach over a null row throws.
        /// </summary>
        private void setpanelDSP()
        {
            if (device != null)
            {
                for (int cnt = 0; cnt < CHANNELS; ++cnt)
                {
                    foreach (DSPpanel panel in pnls[cnt])
                    {
                        if (panel != null)
                        {
                            panel.linkManager = _device.linkManager;
                            panel.access = _device.deviceAccess;
                            panel.Clipboard = _clipboard;
                            panel.VCAS = _device.VCAS;
                            panel.RD8C = _device.RD8C;
                            panel.RemoteLevel = _device.RemoteLevels;
                            // Four rows share one DSP: rows 0 to 3 use DSP 0, 4 to 7 DSP 1, 8 to
                            // 11 DSP 2 and 12 to 15 DSP 3. Example: row 13 gives 13 / 4 = 3.
                            panel.dsp = _device.getDSP(cnt / 4);
                            panel.Device = _device;
                        }
                    }
                }

                // Mixers 1 to 4 use DSP 2 and mixers 5 to 8 use DSP 3; channel is the index inside
                // that DSP (0 to 3), while PhysicalChannel counts all eight (0 to 7).
                pnlMixer1.channel = 0; pnlMixer1.linkManager = _device.linkManager; pnlMixer1.access = _device.deviceAccess; pnlMixer1.dsp = _device.getDSP(2); pnlMixer1.Device = device; pnlMixer1.PhysicalChannel = 0;
                pnlMixer2.channel = 1; pnlMixer2.linkManager = _device.linkManager; pnlMixer2.access = _device.deviceAccess; pnlMixer2.dsp = _device.getDSP(2); pnlMixer2.Device = device; pnlMixer2.PhysicalChannel = 1;
                pnlMixer3.channel = 2; pnlMixer3.linkManager = _device.linkManager; pnlMixer3.access = _device.deviceAccess; pnlMixer3.dsp = _device.getDSP(2); pnlMixer3.Device = device; pnlMixer3.PhysicalChannel = 2;
                pnlMixer4.channel = 3; pnlMixer4.linkManager = _device.linkManager; pnlMixer4.access = _device.deviceAccess; pnlMixer4.dsp = _device.getDSP(2); pnlMixer4.Device = device; pnlMixer4.PhysicalChannel = 3;
                pnlMixer5.channel = 0; pnlMixer5.linkManager = _device.linkManager; pnlMixer5.access = _device.deviceAccess; pnlMixer5.dsp = _device.getDSP(3); pnlMixer5.Device = device; pnlMixer5.PhysicalChannel = 4;
                pnlMixer6.channel = 1; pnlMixer6.linkManager = _device.linkManager; pnlMixer6.access = _device.deviceAccess; pnlMixer6.dsp = _device.getDSP(3); pnlMixer6.Device = device; pnlMixer6.PhysicalChannel = 5;
                pnlMixer7.channel = 2; pnlMixer7.linkManager = _device.linkManager; pnlMixer7.access = _device.deviceAccess; pnlMixer7.dsp = _device.getDSP(3); pnlMixer7.Device = device; pnlMixer7.PhysicalChannel = 6;
                pnlMixer8.channel = 3; pnlMixer8.linkManager = _device.linkManager; pnlMixer8.access = _device.deviceAccess; pnlMixer8.dsp = _device.getDSP(3); pnlMixer8.Device = device; pnlMixer8.PhysicalChannel = 7;

                // Mixers receive the same clipboard object given to the channel panels.
                pnlMixer1.Clipboard = _clipboard;
                pnlMixer2.Clipboard = _clipboard;
                pnlMixer3.Clipboard = _clipboard;
                pnlMixer4.Clipboard = _clipboard;

                pnlMixer5.Clipboard = _clipboard;
                pnlMixer6.Clipboard = _clipboard;
                pnlMixer7.Clipboard = _clipboard;
                pnlMixer8.Clipboard = _clipboard;
            }
        }
        /// <summary>
        /// Handles a Link item from showChannelPopup. The int Tag set there is unboxed into
        /// linkChannel before the dialog opens, so ld_onLinkClick can read the target row; a Tag of
        /// any other type would throw here.
        /// </summary>
        private void onLinkTo(object sender, EventArgs e)
        {
            linkChannel = (int)((ToolStripMenuItem)sender).Tag;
            frmLinkChanDialog ld = new frmLinkChanDialog();
            ld.LinkManager = _device.linkManager;
            // The handler is attached before ShowDialog because ShowDialog blocks until the dialog
            // closes, and a link click raised inside it needs a subscriber already.
            ld.onLinkClick += new CalmeVan.Delegates.delegateChanUIEvent(ld_onLinkClick);
            ld.ShowDialog();
        }
    }
}
