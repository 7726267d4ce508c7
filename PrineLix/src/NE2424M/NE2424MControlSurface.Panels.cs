/*
 * Maps the control surface's DSP block panels into a channel-by-block grid, wires each panel to
 * the device's services, shows or hides optional channel groups, and builds the channel
 * right-click menu and copy action. createPanelArray fills pnls (rows 0–19 inputs, 20–39 outputs)
 * and pnlsMixer once, and the other methods read those arrays, so it must run before setpanelDSP
 * or the installed-options handler. Rows hold nine slots; output rows have seven panels and two
 * nulls, which is why every loop over blocks checks for null. Copy serializes a channel into the
 * shared clipboard and tags it with a text label, and the popup menu checks that label to decide
 * whether to offer paste.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using PrineLix.DSPControls;

namespace PrineLix.NE2424M
{
    public sealed partial class NE2424MControlSurface : BaseControlSurface
    {
        /// <summary>
        /// Handles a change in the device's installed option cards by showing or hiding each
        /// optional four-channel group: inputs 5–8, 9–12, 13–16, 17–20 and outputs 5–8, 9–12,
        /// 13–16, 17–20. Inputs 1–4 and outputs 1–4 are not touched here. For each group, one flag
        /// from the device drives the block panels, name box, mute box, button, signal LED and
        /// matrix endpoint, plus the mixer panel for outputs.
        /// </summary>
        private void _device_onInstalledOptionsChange()
        {
            // BeginInvoke needs a window handle, so the handler cannot marshal before the handle
            // exists. After disposal there is nothing left to update. A null device leaves no
            // flags to read.
            if (!IsHandleCreated || IsDisposed || _device == null)
                return;

            // The event may be raised off the UI thread. The call is queued to the UI thread and
            // this call returns. The queued call then passes the guards above again before it
            // touches any control.
            if (InvokeRequired)
            {
                this.BeginInvoke(new CalmeVan.Delegates.delegateUIEvent(_device_onInstalledOptionsChange));
                return;
            }
            // Layout is suspended while several dozen Visible flags change, so the form lays out
            // once. ResumeLayout(false) at the end does not force an immediate layout pass.
            // Invalidate then asks for a repaint of the new state.
            SuspendLayout();

            bool inst = _device.inputs5_8installed;
            // pnls rows are zero-based channel indices, so rows 4–7 are inputs 5–8. Every block
            // slot of those rows is set to the group's flag.
            for (int x = 4; x < 8; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    // Input rows built by createPanelArray have no null slots. The check keeps
                    // this loop the same shape as the output loops, whose rows end in two nulls.
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            txtInput5.Visible = inst;
            txtInput6.Visible = inst;
            txtInput7.Visible = inst;
            txtInput8.Visible = inst;
            ckMuteIn5.Visible = inst;
            ckMuteIn6.Visible = inst;
            ckMuteIn7.Visible = inst;
            ckMuteIn8.Visible = inst;
            btnIn5.Visible = inst;
            btnIn6.Visible = inst;
            btnIn7.Visible = inst;
            btnIn8.Visible = inst;
            ledInSig5.Visible = inst;
            ledInSig6.Visible = inst;
            ledInSig7.Visible = inst;
            ledInSig8.Visible = inst;
            // Matrix endpoints are addressed by the one-based channel number, unlike the
            // zero-based pnls rows. Here endpoint 5 pairs with row 4.
            audioMatrix1.getLeftEndPoint(5).Visible = inst;
            audioMatrix1.getLeftEndPoint(6).Visible = inst;
            audioMatrix1.getLeftEndPoint(7).Visible = inst;
            audioMatrix1.getLeftEndPoint(8).Visible = inst;

            inst = _device.inputs9_12installed;
            for (int x = 8; x < 12; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            txtInput9.Visible = inst;
            txtInput10.Visible = inst;
            txtInput11.Visible = inst;
            txtInput12.Visible = inst;
            ckMuteIn9.Visible = inst;
            ckMuteIn10.Visible = inst;
            ckMuteIn11.Visible = inst;
            ckMuteIn12.Visible = inst;
            btnIn9.Visible = inst;
            btnIn10.Visible = inst;
            btnIn11.Visible = inst;
            btnIn12.Visible = inst;
            ledInSig9.Visible = inst;
            ledInSig10.Visible = inst;
            ledInSig11.Visible = inst;
            ledInSig12.Visible = inst;
            audioMatrix1.getLeftEndPoint(9).Visible = inst;
            audioMatrix1.getLeftEndPoint(10).Visible = inst;
            audioMatrix1.getLeftEndPoint(11).Visible = inst;
            audioMatrix1.getLeftEndPoint(12).Visible = inst;

            inst = _device.inputs13_16installed;
            for (int x = 12; x < 16; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            txtInput13.Visible = inst;
            txtInput14.Visible = inst;
            txtInput15.Visible = inst;
            txtInput16.Visible = inst;
            ckMuteIn13.Visible = inst;
            ckMuteIn14.Visible = inst;
            ckMuteIn15.Visible = inst;
            ckMuteIn16.Visible = inst;
            btnIn13.Visible = inst;
            btnIn14.Visible = inst;
            btnIn15.Visible = inst;
            btnIn16.Visible = inst;
            ledInSig13.Visible = inst;
            ledInSig14.Visible = inst;
            ledInSig15.Visible = inst;
            ledInSig16.Visible = inst;
            audioMatrix1.getLeftEndPoint(13).Visible = inst;
            audioMatrix1.getLeftEndPoint(14).Visible = inst;
            audioMatrix1.getLeftEndPoint(15).Visible = inst;
            audioMatrix1.getLeftEndPoint(16).Visible = inst;

            inst = _device.inputs17_20installed;
            for (int x = 16; x < 20; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            txtInput17.Visible = inst;
            txtInput18.Visible = inst;
            txtInput19.Visible = inst;
            txtInput20.Visible = inst;
            ckMuteIn17.Visible = inst;
            ckMuteIn18.Visible = inst;
            ckMuteIn19.Visible = inst;
            ckMuteIn20.Visible = inst;
            btnIn17.Visible = inst;
            btnIn18.Visible = inst;
            btnIn19.Visible = inst;
            btnIn20.Visible = inst;
            ledInSig17.Visible = inst;
            ledInSig18.Visible = inst;
            ledInSig19.Visible = inst;
            ledInSig20.Visible = inst;
            audioMatrix1.getLeftEndPoint(17).Visible = inst;
            audioMatrix1.getLeftEndPoint(18).Visible = inst;
            audioMatrix1.getLeftEndPoint(19).Visible = inst;
            audioMatrix1.getLeftEndPoint(20).Visible = inst;

            inst = _device.outputs5_8installed;
            // Output rows begin at 20, so output n (one-based) is row 19 + n. Outputs 5–8 are
            // therefore rows 24–27.
            for (int x = 24; x < 28; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    // Slots 7 and 8 of every output row are null, so this check is what keeps the
                    // BLOCKS loop from dereferencing them.
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            // Mixer panels belong only to outputs, so they appear in the output groups only.
            pnlMixer5.Visible = inst;
            pnlMixer6.Visible = inst;
            pnlMixer7.Visible = inst;
            pnlMixer8.Visible = inst;
            txtOutput5.Visible = inst;
            txtOutput6.Visible = inst;
            txtOutput7.Visible = inst;
            txtOutput8.Visible = inst;
            ckMuteOut5.Visible = inst;
            ckMuteOut6.Visible = inst;
            ckMuteOut7.Visible = inst;
            ckMuteOut8.Visible = inst;
            btnOut5.Visible = inst;
            btnOut6.Visible = inst;
            btnOut7.Visible = inst;
            btnOut8.Visible = inst;
            ledOutSig5.Visible = inst;
            ledOutSig6.Visible = inst;
            ledOutSig7.Visible = inst;
            ledOutSig8.Visible = inst;
            // Outputs use the matrix's right-hand endpoints, numbered one-based like the left-hand
            // input endpoints.
            audioMatrix1.getRightEndPoint(5).Visible = inst;
            audioMatrix1.getRightEndPoint(6).Visible = inst;
            audioMatrix1.getRightEndPoint(7).Visible = inst;
            audioMatrix1.getRightEndPoint(8).Visible = inst;

            inst = _device.outputs9_12installed;
            for (int x = 28; x < 32; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            pnlMixer9.Visible = inst;
            pnlMixer10.Visible = inst;
            pnlMixer11.Visible = inst;
            pnlMixer12.Visible = inst;
            txtOutput9.Visible = inst;
            txtOutput10.Visible = inst;
            txtOutput11.Visible = inst;
            txtOutput12.Visible = inst;
            ckMuteOut9.Visible = inst;
            ckMuteOut10.Visible = inst;
            ckMuteOut11.Visible = inst;
            ckMuteOut12.Visible = inst;
            btnOut9.Visible = inst;
            btnOut10.Visible = inst;
            btnOut11.Visible = inst;
            btnOut12.Visible = inst;
            ledOutSig9.Visible = inst;
            ledOutSig10.Visible = inst;
            ledOutSig11.Visible = inst;
            ledOutSig12.Visible = inst;
            audioMatrix1.getRightEndPoint(9).Visible = inst;
            audioMatrix1.getRightEndPoint(10).Visible = inst;
            audioMatrix1.getRightEndPoint(11).Visible = inst;
            audioMatrix1.getRightEndPoint(12).Visible = inst;

            inst = _device.outputs13_16installed;
            for (int x = 32; x < 36; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            pnlMixer13.Visible = inst;
            pnlMixer14.Visible = inst;
            pnlMixer15.Visible = inst;
            pnlMixer16.Visible = inst;
            txtOutput13.Visible = inst;
            txtOutput14.Visible = inst;
            txtOutput15.Visible = inst;
            txtOutput16.Visible = inst;
            ckMuteOut13.Visible = inst;
            ckMuteOut14.Visible = inst;
            ckMuteOut15.Visible = inst;
            ckMuteOut16.Visible = inst;
            btnOut13.Visible = inst;
            btnOut14.Visible = inst;
            btnOut15.Visible = inst;
            btnOut16.Visible = inst;
            ledOutSig13.Visible = inst;
            ledOutSig14.Visible = inst;
            ledOutSig15.Visible = inst;
            ledOutSig16.Visible = inst;
            audioMatrix1.getRightEndPoint(13).Visible = inst;
            audioMatrix1.getRightEndPoint(14).Visible = inst;
            audioMatrix1.getRightEndPoint(15).Visible = inst;
            audioMatrix1.getRightEndPoint(16).Visible = inst;

            inst = _device.outputs17_20installed;
            for (int x = 36; x < 40; x++)
            {
                for (int y = 0; y < BLOCKS; y++)
                {
                    if (pnls[x][y] != null)
                        pnls[x][y].Visible = inst;
                }
            }
            pnlMixer17.Visible = inst;
            pnlMixer18.Visible = inst;
            pnlMixer19.Visible = inst;
            pnlMixer20.Visible = inst;
            txtOutput17.Visible = inst;
            txtOutput18.Visible = inst;
            txtOutput19.Visible = inst;
            txtOutput20.Visible = inst;
            ckMuteOut17.Visible = inst;
            ckMuteOut18.Visible = inst;
            ckMuteOut19.Visible = inst;
            ckMuteOut20.Visible = inst;
            btnOut17.Visible = inst;
            btnOut18.Visible = inst;
            btnOut19.Visible = inst;
            btnOut20.Visible = inst;
            ledOutSig17.Visible = inst;
            ledOutSig18.Visible = inst;
            ledOutSig19.Visible = inst;
            ledOutSig20.Visible = inst;
            audioMatrix1.getRightEndPoint(17).Visible = inst;
            audioMatrix1.getRightEndPoint(18).Visible = inst;
            audioMatrix1.getRightEndPoint(19).Visible = inst;
            audioMatrix1.getRightEndPoint(20).Visible = inst;

            // Pairs with SuspendLayout above. Both must stay balanced, or later layout on this
            // control stays suspended.
            ResumeLayout(false);
            Invalidate();
        }

        /// <summary>
        /// Builds the lookup from channel row and block number to the designer's panels. The
        /// pnls[0] null test makes repeat calls do nothing, so the arrays are built once. It relies
        /// on pnls already being allocated with at least 40 rows.
        /// </summary>
        private void createPanelArray()
        {
            if (!IsDisposed && !Disposing && pnls[0] == null)
            {
                // Input rows list blocks 0–8 in order, so pnls[row][b] is the panel for block b of
                // that channel.
                pnls[0] = new DSPpanel[] { pnlInCh0Blk0, pnlInCh0Blk1, pnlInCh0Blk2, pnlInCh0Blk3, pnlInCh0Blk4, pnlInCh0Blk5, pnlInCh0Blk6, pnlInCh0Blk7, pnlInCh0Blk8 };
                pnls[1] = new DSPpanel[] { pnlInCh1Blk0, pnlInCh1Blk1, pnlInCh1Blk2, pnlInCh1Blk3, pnlInCh1Blk4, pnlInCh1Blk5, pnlInCh1Blk6, pnlInCh1Blk7, pnlInCh1Blk8 };
                pnls[2] = new DSPpanel[] { pnlInCh2Blk0, pnlInCh2Blk1, pnlInCh2Blk2, pnlInCh2Blk3, pnlInCh2Blk4, pnlInCh2Blk5, pnlInCh2Blk6, pnlInCh2Blk7, pnlInCh2Blk8 };
                pnls[3] = new DSPpanel[] { pnlInCh3Blk0, pnlInCh3Blk1, pnlInCh3Blk2, pnlInCh3Blk3, pnlInCh3Blk4, pnlInCh3Blk5, pnlInCh3Blk6, pnlInCh3Blk7, pnlInCh3Blk8 };
                pnls[4] = new DSPpanel[] { pnlInCh4Blk0, pnlInCh4Blk1, pnlInCh4Blk2, pnlInCh4Blk3, pnlInCh4Blk4, pnlInCh4Blk5, pnlInCh4Blk6, pnlInCh4Blk7, pnlInCh4Blk8 };
                pnls[5] = new DSPpanel[] { pnlInCh5Blk0, pnlInCh5Blk1, pnlInCh5Blk2, pnlInCh5Blk3, pnlInCh5Blk4, pnlInCh5Blk5, pnlInCh5Blk6, pnlInCh5Blk7, pnlInCh5Blk8 };
                pnls[6] = new DSPpanel[] { pnlInCh6Blk0, pnlInCh6Blk1, pnlInCh6Blk2, pnlInCh6Blk3, pnlInCh6Blk4, pnlInCh6Blk5, pnlInCh6Blk6, pnlInCh6Blk7, pnlInCh6Blk8 };
                pnls[7] = new DSPpanel[] { pnlInCh7Blk0, pnlInCh7Blk1, pnlInCh7Blk2, pnlInCh7Blk3, pnlInCh7Blk4, pnlInCh7Blk5, pnlInCh7Blk6, pnlInCh7Blk7, pnlInCh7Blk8 };
                pnls[8] = new DSPpanel[] { pnlInCh8Blk0, pnlInCh8Blk1, pnlInCh8Blk2, pnlInCh8Blk3, pnlInCh8Blk4, pnlInCh8Blk5, pnlInCh8Blk6, pnlInCh8Blk7, pnlInCh8Blk8 };
                pnls[9] = new DSPpanel[] { pnlInCh9Blk0, pnlInCh9Blk1, pnlInCh9Blk2, pnlInCh9Blk3, pnlInCh9Blk4, pnlInCh9Blk5, pnlInCh9Blk6, pnlInCh9Blk7, pnlInCh9Blk8 };
                pnls[10] = new DSPpanel[] { pnlInCh10Blk0, pnlInCh10Blk1, pnlInCh10Blk2, pnlInCh10Blk3, pnlInCh10Blk4, pnlInCh10Blk5, pnlInCh10Blk6, pnlInCh10Blk7, pnlInCh10Blk8 };
                pnls[11] = new DSPpanel[] { pnlInCh11Blk0, pnlInCh11Blk1, pnlInCh11Blk2, pnlInCh11Blk3, pnlInCh11Blk4, pnlInCh11Blk5, pnlInCh11Blk6, pnlInCh11Blk7, pnlInCh11Blk8 };
                pnls[12] = new DSPpanel[] { pnlInCh12Blk0, pnlInCh12Blk1, pnlInCh12Blk2, pnlInCh12Blk3, pnlInCh12Blk4, pnlInCh12Blk5, pnlInCh12Blk6, pnlInCh12Blk7, pnlInCh12Blk8 };
                pnls[13] = new DSPpanel[] { pnlInCh13Blk0, pnlInCh13Blk1, pnlInCh13Blk2, pnlInCh13Blk3, pnlInCh13Blk4, pnlInCh13Blk5, pnlInCh13Blk6, pnlInCh13Blk7, pnlInCh13Blk8 };
                pnls[14] = new DSPpanel[] { pnlInCh14Blk0, pnlInCh14Blk1, pnlInCh14Blk2, pnlInCh14Blk3, pnlInCh14Blk4, pnlInCh14Blk5, pnlInCh14Blk6, pnlInCh14Blk7, pnlInCh14Blk8 };
                pnls[15] = new DSPpanel[] { pnlInCh15Blk0, pnlInCh15Blk1, pnlInCh15Blk2, pnlInCh15Blk3, pnlInCh15Blk4, pnlInCh15Blk5, pnlInCh15Blk6, pnlInCh15Blk7, pnlInCh15Blk8 };
                pnls[16] = new DSPpanel[] { pnlInCh16Blk0, pnlInCh16Blk1, pnlInCh16Blk2, pnlInCh16Blk3, pnlInCh16Blk4, pnlInCh16Blk5, pnlInCh16Blk6, pnlInCh16Blk7, pnlInCh16Blk8 };
                pnls[17] = new DSPpanel[] { pnlInCh17Blk0, pnlInCh17Blk1, pnlInCh17Blk2, pnlInCh17Blk3, pnlInCh17Blk4, pnlInCh17Blk5, pnlInCh17Blk6, pnlInCh17Blk7, pnlInCh17Blk8 };
                pnls[18] = new DSPpanel[] { pnlInCh18Blk0, pnlInCh18Blk1, pnlInCh18Blk2, pnlInCh18Blk3, pnlInCh18Blk4, pnlInCh18Blk5, pnlInCh18Blk6, pnlInCh18Blk7, pnlInCh18Blk8 };
                pnls[19] = new DSPpanel[] { pnlInCh19Blk0, pnlInCh19Blk1, pnlInCh19Blk2, pnlInCh19Blk3, pnlInCh19Blk4, pnlInCh19Blk5, pnlInCh19Blk6, pnlInCh19Blk7, pnlInCh19Blk8 };
                // Output channels have only blocks 0–6. The two trailing nulls pad each output row
                // to nine slots, so one block index works for every row.
                pnls[20] = new DSPpanel[] { pnlOutCh0Blk0, pnlOutCh0Blk1, pnlOutCh0Blk2, pnlOutCh0Blk3, pnlOutCh0Blk4, pnlOutCh0Blk5, pnlOutCh0Blk6, null, null };
                pnls[21] = new DSPpanel[] { pnlOutCh1Blk0, pnlOutCh1Blk1, pnlOutCh1Blk2, pnlOutCh1Blk3, pnlOutCh1Blk4, pnlOutCh1Blk5, pnlOutCh1Blk6, null, null };
                pnls[22] = new DSPpanel[] { pnlOutCh2Blk0, pnlOutCh2Blk1, pnlOutCh2Blk2, pnlOutCh2Blk3, pnlOutCh2Blk4, pnlOutCh2Blk5, pnlOutCh2Blk6, null, null };
                pnls[23] = new DSPpanel[] { pnlOutCh3Blk0, pnlOutCh3Blk1, pnlOutCh3Blk2, pnlOutCh3Blk3, pnlOutCh3Blk4, pnlOutCh3Blk5, pnlOutCh3Blk6, null, null };
                pnls[24] = new DSPpanel[] { pnlOutCh4Blk0, pnlOutCh4Blk1, pnlOutCh4Blk2, pnlOutCh4Blk3, pnlOutCh4Blk4, pnlOutCh4Blk5, pnlOutCh4Blk6, null, null };
                pnls[25] = new DSPpanel[] { pnlOutCh5Blk0, pnlOutCh5Blk1, pnlOutCh5Blk2, pnlOutCh5Blk3, pnlOutCh5Blk4, pnlOutCh5Blk5, pnlOutCh5Blk6, null, null };
                pnls[26] = new DSPpanel[] { pnlOutCh6Blk0, pnlOutCh6Blk1, pnlOutCh6Blk2, pnlOutCh6Blk3, pnlOutCh6Blk4, pnlOutCh6Blk5, pnlOutCh6Blk6, null, null };
                pnls[27] = new DSPpanel[] { pnlOutCh7Blk0, pnlOutCh7Blk1, pnlOutCh7Blk2, pnlOutCh7Blk3, pnlOutCh7Blk4, pnlOutCh7Blk5, pnlOutCh7Blk6, null, null };
                pnls[28] = new DSPpanel[] { pnlOutCh8Blk0, pnlOutCh8Blk1, pnlOutCh8Blk2, pnlOutCh8Blk3, pnlOutCh8Blk4, pnlOutCh8Blk5, pnlOutCh8Blk6, null, null };
                pnls[29] = new DSPpanel[] { pnlOutCh9Blk0, pnlOutCh9Blk1, pnlOutCh9Blk2, pnlOutCh9Blk3, pnlOutCh9Blk4, pnlOutCh9Blk5, pnlOutCh9Blk6, null, null };
                pnls[30] = new DSPpanel[] { pnlOutCh10Blk0, pnlOutCh10Blk1, pnlOutCh10Blk2, pnlOutCh10Blk3, pnlOutCh10Blk4, pnlOutCh10Blk5, pnlOutCh10Blk6, null, null };
                pnls[31] = new DSPpanel[] { pnlOutCh11Blk0, pnlOutCh11Blk1, pnlOutCh11Blk2, pnlOutCh11Blk3, pnlOutCh11Blk4, pnlOutCh11Blk5, pnlOutCh11Blk6, null, null };
                pnls[32] = new DSPpanel[] { pnlOutCh12Blk0, pnlOutCh12Blk1, pnlOutCh12Blk2, pnlOutCh12Blk3, pnlOutCh12Blk4, pnlOutCh12Blk5, pnlOutCh12Blk6, null, null };
                pnls[33] = new DSPpanel[] { pnlOutCh13Blk0, pnlOutCh13Blk1, pnlOutCh13Blk2, pnlOutCh13Blk3, pnlOutCh13Blk4, pnlOutCh13Blk5, pnlOutCh13Blk6, null, null };
                pnls[34] = new DSPpanel[] { pnlOutCh14Blk0, pnlOutCh14Blk1, pnlOutCh14Blk2, pnlOutCh14Blk3, pnlOutCh14Blk4, pnlOutCh14Blk5, pnlOutCh14Blk6, null, null };
                pnls[35] = new DSPpanel[] { pnlOutCh15Blk0, pnlOutCh15Blk1, pnlOutCh15Blk2, pnlOutCh15Blk3, pnlOutCh15Blk4, pnlOutCh15Blk5, pnlOutCh15Blk6, null, null };
                pnls[36] = new DSPpanel[] { pnlOutCh16Blk0, pnlOutCh16Blk1, pnlOutCh16Blk2, pnlOutCh16Blk3, pnlOutCh16Blk4, pnlOutCh16Blk5, pnlOutCh16Blk6, null, null };
                pnls[37] = new DSPpanel[] { pnlOutCh17Blk0, pnlOutCh17Blk1, pnlOutCh17Blk2, pnlOutCh17Blk3, pnlOutCh17Blk4, pnlOutCh17Blk5, pnlOutCh17Blk6, null, null };
                pnls[38] = new DSPpanel[] { pnlOutCh18Blk0, pnlOutCh18Blk1, pnlOutCh18Blk2, pnlOutCh18Blk3, pnlOutCh18Blk4, pnlOutCh18Blk5, pnlOutCh18Blk6, null, null };
                pnls[39] = new DSPpanel[] { pnlOutCh19Blk0, pnlOutCh19Blk1, pnlOutCh19Blk2, pnlOutCh19Blk3, pnlOutCh19Blk4, pnlOutCh19Blk5, pnlOutCh19Blk6, null, null };

                // Indexed by zero-based output number: pnlMixer1 is at 0 and pnlMixer20 at 19.
                pnlsMixer = new DSPpanel[] { pnlMixer1, pnlMixer2, pnlMixer3, pnlMixer4, pnlMixer5, pnlMixer6, pnlMixer7, pnlMixer8, pnlMixer9, pnlMixer10, pnlMixer11, pnlMixer12, pnlMixer13, pnlMixer14, pnlMixer15, pnlMixer16, pnlMixer17, pnlMixer18, pnlMixer19, pnlMixer20, };
            }
        }

        /// <summary>
        /// Shows the channel context menu for selectedChannel at (x, y) in this control's client
        /// coordinates. It does nothing without a clipboard. Items are built only when the device
        /// grants full access. Otherwise no item is created and an empty menu strip is still passed
        /// to Show.
        /// </summary>
        private void showChannelPopup(int x, int y)
        {
            if (_clipboard == null)
                return;
            ToolStripMenuItem itemCopy = null, itemPaste = null, itemClear = null, itemLink = null, itemSP = null;

            if (((DalvitraDevice)_device).deviceAccess.Full_Access)
            {
                // selectedChannel uses the pnls row numbering, so values below INPUTCHANNELS are
                // inputs and the rest are outputs.
                if (selectedChannel < INPUTCHANNELS)
                {
                    itemClear = new ToolStripMenuItem("Clear and mute input channel", null, new EventHandler(onClearClick));

                    itemCopy = new ToolStripMenuItem("Copy input channel", null, new EventHandler(onCopyClick));

                    // The lock covers the read of the clipboard label, so a copy running at the
                    // same time cannot change it mid-check.
                    _clipboard.acquireLock();
                    // Paste is offered only when the last copy came from an input channel.
                    // onCopyClick writes exactly this label for inputs.
                    if (_clipboard.ClipboardString == "Input DSP Chan Copy")
                        itemPaste = new ToolStripMenuItem("Paste input channel", null, new EventHandler(onPasteClick));
                    _clipboard.releaseLock();

                    itemLink = new ToolStripMenuItem("Link");
                    // Link targets come from the device's own input count and skip the selected
                    // channel. With 8 inputs and channel 2 (input 3) selected, the entries are
                    // inputs 1, 2 and 4 to 8.
                    int numInputs = ((DalvitraDevice)_device).numberInputChannels();
                    ToolStripMenuItem it;
                    for (int ctr = 0; ctr < numInputs; ctr++)
                    {
                        if (selectedChannel != ctr)
                        {
                            it = new ToolStripMenuItem("Copy to and link to input " + (ctr + 1), null, new EventHandler(onLinkTo));
                            // Tag holds the zero-based row, which onLinkTo reads back as the link
                            // target. The label shows ctr + 1 for the user.
                            it.Tag = ctr;
                            itemLink.DropDownItems.Add(it);
                        }
                    }

                    itemSP = new ToolStripMenuItem("Sub-Preset");
                    itemSP.DropDownItems.Add(new ToolStripMenuItem("Assign input mute and channel DSP functions to sub-preset", null, new EventHandler(onSubPresetClick)));
                    itemSP.DropDownItems.Add(new ToolStripMenuItem("Remove input mute and channel DSP functions from sub-preset", null, new EventHandler(onSubPresetRemoveClick)));
                    // This third item becomes a checked toggle next, reflecting whether the
                    // input's sub-preset flag is set.
                    itemSP.DropDownItems.Add(new ToolStripMenuItem("Assign input mute", null, new EventHandler(onSubPresetMuteClick)));

                    ((ToolStripMenuItem)itemSP.DropDownItems[2]).Checked = ((DalvitraDevice)_device).Inputs(selectedChannel).SubPresetSelected;
                }
                else
                {
                    itemClear = new ToolStripMenuItem("Clear and mute output channel", null, new EventHandler(onClearClick));

                    itemCopy = new ToolStripMenuItem("Copy output channel", null, new EventHandler(onCopyClick));

                    // Paste is offered only after an output copy, matching the label onCopyClick
                    // writes for outputs.
                    if (_clipboard.ClipboardString == "Output DSP Chan Copy")
                        itemPaste = new ToolStripMenuItem("Paste output channel", null, new EventHandler(onPasteClick));

                    itemLink = new ToolStripMenuItem("Link");
                    int numOutputs = ((DalvitraDevice)_device).numberOutputChannels();
                    ToolStripMenuItem it;
                    for (int ctr = 0; ctr < numOutputs; ctr++)
                    {
                        // Targets are stored as ctr + INPUTCHANNELS so they share the row
                        // numbering of selectedChannel. The test therefore drops the selected
                        // output itself.
                        if (selectedChannel != (ctr + INPUTCHANNELS))
                        {
                            it = new ToolStripMenuItem("Copy to and link to output " + (ctr + 1), null, new EventHandler(onLinkTo));
                            // onLinkTo receives this row-style index, not the zero-based output
                            // number shown in the label.
                            it.Tag = (ctr + INPUTCHANNELS);
                            itemLink.DropDownItems.Add(it);
                        }
                    }

                    itemSP = new ToolStripMenuItem("Sub-Preset");
                    itemSP.DropDownItems.Add(new ToolStripMenuItem("Assign output mute and channel DSP functions to sub-preset", null, new EventHandler(onSubPresetClick)));
                    itemSP.DropDownItems.Add(new ToolStripMenuItem("Remove output mute and channel DSP functions to sub-preset", null, new EventHandler(onSubPresetRemoveClick)));
                    // The checked state set next uses Outputs(selectedChannel -
                    // outputChannelNumberOffset()), turning the row back into a zero-based output
                    // index.
                    itemSP.DropDownItems.Add(new ToolStripMenuItem("Assign output mute", null, new EventHandler(onSubPresetMuteClick)));

                    ((ToolStripMenuItem)itemSP.DropDownItems[2]).Checked = ((DalvitraDevice)_device).Outputs(selectedChannel - ((DalvitraDevice)_device).outputChannelNumberOffset()).SubPresetSelected;
                }

            }
            // Items are added in a fixed order: clear, copy, paste, link, sub-preset. Any item
            // left null by the branches above is skipped.
            ContextMenuStrip menu = new ContextMenuStrip();
            if (itemClear != null)
                menu.Items.Add(itemClear);
            if (itemCopy != null)
                menu.Items.Add(itemCopy);
            if (itemPaste != null)
                menu.Items.Add(itemPaste);
            if (itemLink != null)
                menu.Items.Add(itemLink);
            if (itemSP != null)
                menu.Items.Add(itemSP);

            // Converts the client point to screen coordinates, which ContextMenuStrip.Show expects
            // for this overload.
            menu.Show(this.PointToScreen(new System.Drawing.Point(x, y)));
        }

        /// <summary>
        /// Gives every block panel and mixer panel the device services it needs: link manager,
        /// access rights, clipboard and DSP. It needs pnls and pnlsMixer from createPanelArray. The
        /// direct casts need the device to be a DalvitraEthDevice; any other type throws.
        /// </summary>
        private void setpanelDSP()
        {
            if (device != null)
            {
                // Each DSP serves four consecutive rows, so row i uses DSP i / 4. For example, row
                // 13 (input 14) uses DSP 3 and row 22 (output 3) uses DSP 5.
                for (int i = 0; i < CHANNELS; i++)
                {
                    foreach (DSPpanel p in pnls[i])
                    {
                        // Skips the null padding slots of output rows.
                        if (p != null)
                        {
                            p.linkManager = ((DalvitraEthDevice)_device).linkManager;
                            p.access = ((DalvitraDevice)_device).deviceAccess;
                            p.Clipboard = _clipboard;
                            p.RD8C = ((DalvitraEthDevice)_device).RD8C;
                            p.RemoteLevel = _device.RemoteLevels;
                            p.dsp = _device.getDSP(i / 4);
                        }
                    }
                }
                // Mixer panels take their DSP by zero-based output number through
                // getDSPFromOutChan rather than by row / 4. They also get the device itself, but
                // not the RD8C or remote-level settings given to block panels.
                for (int i = 0; i < OUTPUTCHANNELS; i++)
                {
                    if (pnlsMixer[i] != null)
                    {
                        pnlsMixer[i].linkManager = ((DalvitraEthDevice)_device).linkManager;
                        pnlsMixer[i].access = ((DalvitraDevice)_device).deviceAccess;
                        pnlsMixer[i].Clipboard = _clipboard;
                        pnlsMixer[i].dsp = ((DalvitraDevice)_device).getDSPFromOutChan(i);
                        pnlsMixer[i].Device = _device;
                    }
                }
            }
        }

        /// <summary>
        /// Records the chosen menu entry's row index in linkChannel for the dialog's link callback,
        /// then shows the link dialog modally. The callback is attached before ShowDialog so it is
        /// in place while the dialog runs.
        /// </summary>
        void onLinkTo(object sender, EventArgs e)
        {
            linkChannel = (int)((ToolStripMenuItem)sender).Tag;
            PrineLix.AudioControls.frmLinkChanDialog ld = new PrineLix.AudioControls.frmLinkChanDialog();
            ld.LinkManager = ((DalvitraEthDevice)_device).linkManager;
            ld.onLinkClick += ld_onLinkClick;
            ld.ShowDialog();
        }
        /// <summary>
        /// Serializes the selected channel into a new clipboard stream as UTF-8, then labels the
        /// clipboard as an input or output copy. showChannelPopup reads that label to decide
        /// whether to offer paste. The lock spans both steps, so no reader sees the new stream with
        /// the old label.
        /// </summary>
        private void onCopyClick(object sender, EventArgs e)
        {
            _clipboard.acquireLock();
            // The DSP is picked with the same row / 4 split as setpanelDSP, and the channel within
            // it is row % 4. Row 22 gives DSP 5, local channel 2.
            _device.getDSP(selectedChannel / 4).CopyChannelToStream(_clipboard.newClipboardStream(), new UTF8Encoding(),
                (selectedChannel % 4));
            // Rows below the device's output offset count as inputs. The label written here must
            // match the strings showChannelPopup compares against, or paste is never offered.
            _clipboard.ClipboardString = (selectedChannel < ((DalvitraDevice)_device).outputChannelNumberOffset())
                ? "Input DSP Chan Copy" : "Output DSP Chan Copy";
            _clipboard.releaseLock();
        }

    }

}
