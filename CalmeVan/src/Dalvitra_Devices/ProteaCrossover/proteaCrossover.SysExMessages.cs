/*
 * Builds MIDI System Exclusive style byte messages (0xf0 … 0xf7) that push the in-memory DSP
 * settings to the crossover over an FTDI USB link, and parses the device's preset-name reply. Each
 * sender reads current values from the DSP function objects. It writes them between a fixed
 * six-byte header, a kind byte at offset 6 and the 0xf7 terminator, and passes the array to
 * _sendMsg. Most multi-byte values are split into 7-bit pieces, since SysEx data bytes must stay
 * below 0x80. _sendMsg keeps a FIFO queue, txMsgs: a new message replaces the head if their first
 * sigBytes bytes match, and _txNextMsg is started when no transmission is under way. _txNextMsg
 * writes the head and drops it once its retry allowance is used up, sharing state through txMsgs,
 * retries, txInProgress, _intxMsg and retryTmr.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using FTD2XX_NET;
using System.Timers;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        #region Processing TX messages

        /// <summary>
        /// Parse and save the names of the presets stored in the device
        /// </summary>
        /// <param name="data"></param>
        private void _parsePresetNamesReplyMsg(byte[] data)
        {
            // check the TX message for the reply message
            if (txMsgs.Count > 0)
            {
                // Rebuilds an 8-byte message in the same layout as the one _sendPresetNameRequest
                // queues: the reply's first six header bytes, then 3 and the 0xf7 terminator. It
                // is passed to _checkTxReply with all 8 bytes significant.
                byte[] checkMsg = new byte[8];
                for (int i = 0; i < 6; i++) checkMsg[i] = data[i];
                checkMsg[6] = 3;
                checkMsg[7] = 0xf7;

                this._checkTxReply(checkMsg, 8);
            }

            // process the request
            for (int i = 0; i < this._presets; ++i)
            {
                // Each preset has a fixed 20-byte slot starting at offset 7, so character j of
                // preset i is data[7 + i*20 + j]. For preset 2, character 0, that is data[47].
                // data must hold at least 7 + _presets*20 bytes.
                string tempPresetName = "";
                for (int j = 0; j < 20; ++j)
                {
                    // Each byte becomes one character through its code point, so zero padding
                    // bytes stay in the string as '\0' characters and every stored name is exactly
                    // 20 characters long.
                    tempPresetName += Char.ConvertFromUtf32(data[j + i * 20 + 7]);
                }

                // Overwrites the cached name for slot i, so _presetName must have at least
                // _presets entries.
                this._presetName[i] = tempPresetName;
            }
        }

        #endregion // Processing TX messages

        #region Functions to send SysEx messages

        /// <summary>
        /// Send the complete working preset settings
        /// </summary>
        private void _sendPresetDownload()
        {
            // Nothing is built or queued unless a driver exists, blockTx is false and the device
            // is open. Most senders below use the same checks and simply return otherwise.
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    // Fixed 540-byte image of the working preset. Layout: header and kind 0-6,
                    // name 7-26, mixer masks 27-34, enable/phase/mute bits 35-42, gains 43-66,
                    // limiters 83-114, delays 115-150, crossovers 151-198, 6-band PEQs 199-342,
                    // 4-band PEQs 343-534, terminator 539. Bytes 67-82 and 535-538 are never
                    // written, so they stay zero.
                    Byte[] msg = new Byte[540];

                    // messageheader
                    msg[0] = 0xf0;
                    // Bytes 1 to 5 are the same in every message built here. _sendMsg compares
                    // leading bytes, so this shared prefix plus the kind byte decides which
                    // pending message a new one replaces.
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 5;
                    // Preset name
                    char[] nameChars = this._workingPresetName.ToCharArray();

                    // The name field is always 20 bytes: longer names are cut and shorter ones
                    // padded with 0x00. The byte cast narrows each char to its low 8 bits.
                    for (int i = 0; i < 20; ++i)
                    {
                        if (i < nameChars.Length)
                        {
                            msg[7 + i] = (Byte)nameChars[i];
                        }
                        else msg[7 + i] = 0x00;
                    }

                    // Scratch value reused for every bit mask below and reset to zero before each
                    // one is assembled.
                    int temp16 = 0;

                    // Mixer 0
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc0 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);

                    // Mixer bytes 27-34 correspond to mixer functions 4-11, and input 0 sets the
                    // highest of the four bits. Example: inputs 0 and 2 enabled give 0x08 | 0x02 =
                    // 0x0A.
                    if (mxFunc0.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc0.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc0.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc0.getInputEnable(3)) temp16 |= 0x01;
                    msg[27] = (byte)temp16;
                    // Mixer 1
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc1 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    // Must be cleared here, otherwise enable bits from the previous mixer would
                    // carry into this byte.
                    temp16 = 0;

                    if (mxFunc1.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc1.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc1.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc1.getInputEnable(3)) temp16 |= 0x01;
                    msg[28] = (byte)temp16;
                    // Mixer 2
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc2 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    temp16 = 0;

                    if (mxFunc2.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc2.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc2.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc2.getInputEnable(3)) temp16 |= 0x01;
                    msg[29] = (byte)temp16;
                    // Mixer 3
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc3 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    temp16 = 0;

                    if (mxFunc3.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc3.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc3.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc3.getInputEnable(3)) temp16 |= 0x01;
                    msg[30] = (byte)temp16;
                    // Mixer 4
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc4 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    temp16 = 0;

                    if (mxFunc4.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc4.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc4.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc4.getInputEnable(3)) temp16 |= 0x01;
                    msg[31] = (byte)temp16;
                    // Mixer 5
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc5 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    temp16 = 0;

                    if (mxFunc5.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc5.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc5.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc5.getInputEnable(3)) temp16 |= 0x01;
                    msg[32] = (byte)temp16;
                    // Mixer 6
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc6 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    temp16 = 0;

                    if (mxFunc6.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc6.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc6.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc6.getInputEnable(3)) temp16 |= 0x01;
                    msg[33] = (byte)temp16;
                    // Mixer 7
                    Dalvitra_Devices.DSP_Functions.matrix4inFunc mxFunc7 = (Dalvitra_Devices.DSP_Functions.matrix4inFunc)this.DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                    temp16 = 0;

                    if (mxFunc7.getInputEnable(0)) temp16 |= 0x08;
                    if (mxFunc7.getInputEnable(1)) temp16 |= 0x04;
                    if (mxFunc7.getInputEnable(2)) temp16 |= 0x02;
                    if (mxFunc7.getInputEnable(3)) temp16 |= 0x01;
                    msg[34] = (byte)temp16;
                    // PEQ Bypass 0-3
                    msg[35] = (byte)(0
                                        + (!this.DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x20 : 0)
                                        + (!this.DSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x10 : 0)

                                        + (!this.DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x08 : 0)
                                        + (!this.DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x04 : 0)
                                        + (!this.DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x02 : 0)
                                        + (!this.DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x01 : 0));
                    // PEQ Bypass 4-7
                    msg[36] = (byte)(0
                                        + (!this.DSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x20 : 0)
                                        + (!this.DSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x10 : 0)
                                        
                                        + (!this.DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x08 : 0)
                                        + (!this.DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x04 : 0)
                                        + (!this.DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x02 : 0)
                                        + (!this.DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x01 : 0));
                    // Limiter Bypass 4-7
                    temp16 = 0;

                    // As in bytes 35 and 36, a set bit means the function is active, since it is
                    // set only when Bypass is false. The lower channel goes on the higher bit:
                    // channel 4 is 0x08 and channel 7 is 0x01, with channels 8-11 following in
                    // byte 38.
                    if (!this.DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x08;
                    if (!this.DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x04;
                    if (!this.DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x02;
                    if (!this.DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x01;
                    msg[37] = (byte)temp16;
                    // Limiter Bypass 8-11
                    temp16 = 0;

                    if (!this.DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x08;
                    if (!this.DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x04;
                    if (!this.DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x02;
                    if (!this.DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) temp16 |= 0x01;
                    msg[38] = (byte)temp16;
                    // PhaseInversion 4-7
                    temp16 = 0;

                    // A bit is set only when phase equals INVERTED. Channel 4 is 0x08 and channel
                    // 7 is 0x01, and channels 8-11 fill byte 40 the same way.
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x08;
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x04;
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x02;
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x01;
                    msg[39] = (byte)temp16;
                    // PhaseInversion 8-11
                    temp16 = 0;

                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x08;
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x04;
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x02;
                    if (((Dalvitra_Devices.DSP_Functions.gainFunc)this.DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) temp16 |= 0x01;
                    msg[40] = (byte)temp16;
                    // Muting
                    temp16 = 0;

                    // Bytes 41 and 42 each pack two inputs into 0x20 and 0x10 and four outputs
                    // into the low nibble. Inputs 0-1 go with outputs 0-3 here, and inputs 2-3
                    // with outputs 4-7 in the next byte.
                    if (this.Inputs(0).Mute) temp16 |= 0x20;
                    if (this.Inputs(1).Mute) temp16 |= 0x10;
                    if (this.Outputs(0).Mute) temp16 |= 0x08;
                    if (this.Outputs(1).Mute) temp16 |= 0x04;
                    if (this.Outputs(2).Mute) temp16 |= 0x02;
                    if (this.Outputs(3).Mute) temp16 |= 0x01;
                    msg[41] = (byte)temp16;

                    temp16 = 0;
                    if (this.Inputs(2).Mute) temp16 |= 0x20;
                    if (this.Inputs(3).Mute) temp16 |= 0x10;
                    if (this.Outputs(4).Mute) temp16 |= 0x08;
                    if (this.Outputs(5).Mute) temp16 |= 0x04;
                    if (this.Outputs(6).Mute) temp16 |= 0x02;
                    if (this.Outputs(7).Mute) temp16 |= 0x01;
                    msg[42] = (byte)temp16;

                    // Channel Gains
                    int temp = (int)(((gainFunc)this.DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    // Gain is scaled by 10, offset by 8192 and sent as two 7-bit bytes, high
                    // first. Example: -6.5 gives -65 + 8192 = 8127, sent as 8127 >> 7 = 63 and
                    // 8127 & 0x7f = 63; 0.0 gives 8192, sent as 64 and 0. The int cast truncates
                    // toward zero, and bits above the lowest 14 are masked off.
                    msg[43] = (byte)((temp >> 7) & 0x7f);
                    msg[44] = (byte)(temp & 0x7f);

                    // Channels 0 to 11 follow in order, two bytes each, so channel n lands at 43 +
                    // 2n.
                    temp = (int)(((gainFunc)this.DSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[45] = (byte)((temp >> 7) & 0x7f);
                    msg[46] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[47] = (byte)((temp >> 7) & 0x7f);
                    msg[48] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[49] = (byte)((temp >> 7) & 0x7f);
                    msg[50] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[51] = (byte)((temp >> 7) & 0x7f);
                    msg[52] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[53] = (byte)((temp >> 7) & 0x7f);
                    msg[54] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[55] = (byte)((temp >> 7) & 0x7f);
                    msg[56] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[57] = (byte)((temp >> 7) & 0x7f);
                    msg[58] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[59] = (byte)((temp >> 7) & 0x7f);
                    msg[60] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[61] = (byte)((temp >> 7) & 0x7f);
                    msg[62] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[63] = (byte)((temp >> 7) & 0x7f);
                    msg[64] = (byte)(temp & 0x7f);

                    temp = (int)(((gainFunc)this.DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10.0f + 8192);
                    msg[65] = (byte)((temp >> 7) & 0x7f);
                    msg[66] = (byte)(temp & 0x7f);

                    // Limiter Settings
                    for (int i = 4; i < 12; ++i)
                    {
                        // Only channels 4 to 11 carry limiters here. Channel i uses four bytes
                        // from 83 + (i - 4) * 4, so channel 11 ends at 114.
                        Dalvitra_Devices.DSP_Functions.limiterFunc func = (Dalvitra_Devices.DSP_Functions.limiterFunc)DSP.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);

                        // Threshold is shifted up by 44 + 20 = 64, so -10 is sent as 54. Attack
                        // and release are sent one lower than stored, and Ratio is copied
                        // unchanged.
                        msg[83 + (i - 4) * 4] = (byte)(func.Threshold + 44 + 20);
                        msg[84 + (i - 4) * 4] = func.Ratio;
                        msg[85 + (i - 4) * 4] = (byte)(func.Attack - 1);
                        msg[86 + (i - 4) * 4] = (byte)(func.Release - 1);
                    }

                    // Delay for each channel
                    for (int i = 0; i < 12; ++i)
                    {
                        // The delay of every one of the 12 channels goes out as a 21-bit value in
                        // three 7-bit groups, most significant first, starting at 115 + 3i.
                        temp = ((delayFunc)this.DSP.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE)).Delay;

                        // Example: 20000 gives 20000 >> 14 = 1, (20000 >> 7) & 0x7F = 28 and 20000
                        // & 0x7F = 32, since 16384 + 28*128 + 32 = 20000.
                        msg[115 + i * 3] = (byte)((temp >> 14) & 0x7F);
                        msg[116 + i * 3] = (byte)((temp >> 7) & 0x7F);
                        msg[117 + i * 3] = (byte)(temp & 0x7F);
                    }
                    // Crossover Settings
                    for (int i = 4; i < 12; ++i)
                    {
                        // Each channel 4-11 takes six bytes: HPF frequency index, its low bit and
                        // HPF type, then the same three for the LPF. Channel 11 ends at 198.
                        Dalvitra_Devices.DSP_Functions.hpfFunc funcHPF = (Dalvitra_Devices.DSP_Functions.hpfFunc)this.DSP.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.HPF);

                        // The frequency index is split so no byte exceeds 0x7F. Its upper bits,
                        // shifted right by one, go first, and its lowest bit follows as 0x40 or 0.
                        // Example: index 101 becomes 50 and 0x40.
                        msg[151 + (i - 4) * 6] = (byte)((funcHPF.hpfFreqIndex >> 1) & 0x7F);
                        msg[152 + (i - 4) * 6] = (byte)(((funcHPF.hpfFreqIndex & 0x01) != 0) ? 0x40 : 0);
                        msg[153 + (i - 4) * 6] = (byte)(int)funcHPF.hpfType;

                        Dalvitra_Devices.DSP_Functions.lpfFunc funcLPF = (Dalvitra_Devices.DSP_Functions.lpfFunc)this.DSP.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.LPF);

                        msg[154 + (i - 4) * 6] = (byte)((funcLPF.lpfFreqIndex >> 1) & 0x7F);
                        msg[155 + (i - 4) * 6] = (byte)(((funcLPF.lpfFreqIndex & 0x01) != 0) ? 0x40 : 0);
                        msg[156 + (i - 4) * 6] = (byte)(int)funcLPF.lpfType;
                    }
                    // PEQ filter settings
                    for (int i = 0; i < 4; ++i)
                    {
                        for (int k = 0; k < 6; ++k)
                        {
                            // The four 6-band PEQ channels 0-3 come first, with filter k of
                            // channel i at 199 + (i*6 + k)*6. The last of these 24 filters ends at
                            // 342.
                            peqfilter temppeqfilter = ((peqFunc)this.DSP.getFunction(i, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6)).getFilter(k);

                            // Per filter, six bytes: frequency index split as for the crossover, Q
                            // index as one 7-bit byte, level as two 7-bit bytes high first, then
                            // the filter type.
                            msg[199 + (i * 6 + k) * 6] = (byte)((temppeqfilter.filterIndex >> 1) & 0x7F);
                            msg[200 + (i * 6 + k) * 6] = (byte)(((temppeqfilter.filterIndex & 0x01) != 0) ? 0x40 : 0);
                            msg[201 + (i * 6 + k) * 6] = (byte)(temppeqfilter.filterQIndex & 0x7F);
                            msg[202 + (i * 6 + k) * 6] = (byte)((temppeqfilter.filterLevel >> 7) & 0x7F);
                            msg[203 + (i * 6 + k) * 6] = (byte)(temppeqfilter.filterLevel & 0x7F);
                            msg[204 + (i * 6 + k) * 6] = (byte)(int)temppeqfilter.filterType;
                        }
                    }

                    for (int ch = 4; ch < 12; ++ch)
                    {
                        for (int i = 0; i < 4; ++i)
                        {
                            // The 4-band PEQs of channels 4-11 follow. Filter i of channel ch
                            // starts at 343 + ((ch - 4)*4 + i)*6, so channel 11, filter 3 ends at
                            // 534.
                            peqfilter temppeqfilter = ((peqFunc)this.DSP.getFunction(ch, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4)).getFilter(i);

                            msg[343 + ((ch - 4) * 4 + i) * 6] = (byte)((temppeqfilter.filterIndex >> 1) & 0x7F);
                            msg[344 + ((ch - 4) * 4 + i) * 6] = (byte)(((temppeqfilter.filterIndex & 0x01) != 0) ? 0x40 : 0);
                            msg[345 + ((ch - 4) * 4 + i) * 6] = (byte)(temppeqfilter.filterQIndex & 0x7F);
                            msg[346 + ((ch - 4) * 4 + i) * 6] = (byte)((temppeqfilter.filterLevel >> 7) & 0x7F);
                            msg[347 + ((ch - 4) * 4 + i) * 6] = (byte)(temppeqfilter.filterLevel & 0x7F);
                            msg[348 + ((ch - 4) * 4 + i) * 6] = (byte)(int)temppeqfilter.filterType;
                        }
                    }
                    // footer
                    msg[539] = 0xf7; // syssex footer

                    // Seven significant bytes cover only header and kind, so a newer full download
                    // replaces one still pending at the head of the queue. The message uses a 200
                    // ms retry delay and 4 retry attempts.
                    this._sendMsg(msg, 7, 200, 4);
                }
            }
        }

        /// <summary>
        /// Send a delay settings message
        /// </summary>
        /// <param name="channel"></param>
        private void _sendDelayMesg(int channel)
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                // Channels at or above DSP.Channels are ignored without queuing anything.
                if (channel >= this.DSP.Channels) return;

                if (this._ftdiDriver.IsOpen)
                {
                    int delay = ((delayFunc)this.DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYBASE)).Delay;

                    Byte[] msg = new Byte[12];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 8;

                    // Byte 7 holds the channel. With 8 significant bytes, a pending delay message
                    // for the same channel at the queue head is replaced, while one for another
                    // channel stays.
                    msg[7] = (byte)channel;
                    // Same three 7-bit group packing as the delay block of the full preset
                    // download.
                    msg[8] = (byte)((delay >> 14) & 0x7F);
                    msg[9] = (byte)((delay >> 7) & 0x7F);
                    msg[10] = (byte)(delay & 0x7F);

                    msg[11] = 0xf7; // syssex footer

                    this._sendMsg(msg, 8, 200, 4);
                }
            }
        }

        /// <summary>
        /// Send a Limiter settings message
        /// </summary>
        /// <param name="channel"></param>
        private void _sendLimiterMsg(int channel)
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (channel >= this.DSP.Channels) return;

                if (this._ftdiDriver.IsOpen)
                {
                    Dalvitra_Devices.DSP_Functions.limiterFunc func = (Dalvitra_Devices.DSP_Functions.limiterFunc)this.DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);

                    Byte[] msg = new Byte[13];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 10;

                    // The channel byte is within the 8 significant bytes, so a newer limiter
                    // update for the same channel supersedes one pending at the queue head.
                    msg[7] = (byte)channel;
                    // Same field conversions as the limiter block of the full download: threshold
                    // plus 64, attack and release minus one, ratio unchanged.
                    msg[8] = (byte)(func.Threshold + 44 + 20);
                    msg[9] = func.Ratio;
                    msg[10] = (byte)(func.Attack - 1);
                    msg[11] = (byte)(func.Release - 1);

                    msg[12] = 0xf7; // syssex footer

                    this._sendMsg(msg, 8, 200, 4);
                }
            }
        }

        /// <summary>
        /// Send a PEQ set settings message
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="filter"></param>
        private void _sendPEQMesg(int channel, int filter)
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (channel >= this.DSP.Channels) return;

                if (this._ftdiDriver.IsOpen)
                {
                    peqfilter peqTemp;

                    // Channels 0-3 are read from their 6-band PEQ and all others from their 4-band
                    // PEQ. filter is passed straight to getFilter.
                    if (channel < 4)
                        peqTemp = ((peqFunc)this.DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6)).getFilter(filter);
                    else
                        peqTemp = ((peqFunc)this.DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4)).getFilter(filter);

                    Byte[] msg = new Byte[15];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 7;

                    // Byte 7 is a flat filter number in the same order as the full download: 0-23
                    // for channels 0-3, and 24 onward for channels 4 and up. Example: channel 5,
                    // filter 2 gives 24 + 4 + 2 = 30.
                    if (channel < 4)
                    {
                        msg[7] = (byte)((channel ) * 6 + filter);
                    }
                    else
                    {
                        msg[7] = (byte)(24 + (((channel - 4)) * 4) + filter);
                    }

                    // Filter fields use the same encoding as the PEQ blocks of the full download.
                    msg[8] = (byte)((peqTemp.filterIndex >> 1) & 0x7F);
                    msg[9] = (byte)(((peqTemp.filterIndex & 0x01) != 0) ? 0x40 : 0);
                    msg[10] = (byte)(peqTemp.filterQIndex & 0x7F);
                    msg[11] = (byte)((peqTemp.filterLevel >> 7) & 0x7F);
                    msg[12] = (byte)(peqTemp.filterLevel & 0x7F);
                    msg[13] = (byte)(int)peqTemp.filterType;

                    msg[14] = 0xf7; // syssex footer

                    // Because byte 7 identifies the filter, only a pending update for the same
                    // filter is replaced.
                    this._sendMsg(msg, 8, 200, 4);
                }
            }
        }

        /// <summary>
        /// Queues the high-pass settings of one crossover channel. The numbering in byte 7 counts
        /// from channel 4.
        /// </summary>
        private void _sendCrossoverHPFMsg(int channel)
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (channel >= this.DSP.Channels) return;

                if (this._ftdiDriver.IsOpen)
                {
                    Dalvitra_Devices.DSP_Functions.hpfFunc funcHPF = (Dalvitra_Devices.DSP_Functions.hpfFunc)this.DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.HPF);

                    Byte[] msg = new Byte[12];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 9;

                    // HPF and LPF share one numbering: channel c's HPF is 2*(c - 4) and its LPF is
                    // 2*(c - 4) + 1. Channel 4 gives 0 and 1, and channel 11 gives 14 and 15.
                    msg[7] = (byte)((channel-4) * 2);
                    // The frequency index is split as elsewhere: upper bits shifted right by one,
                    // with the lowest bit as 0x40 in byte 9.
                    msg[8] = (byte)((funcHPF.hpfFreqIndex >> 1) & 0x7F);
                    msg[9] = (byte)(((funcHPF.hpfFreqIndex & 0x01) != 0) ? 0x40 : 0);

                    msg[10] = (byte)(int)funcHPF.hpfType;

                    msg[11] = 0xf7; // syssex footer

                    // Byte 7 is significant, so a pending HPF message for the same channel is
                    // replaced, but a pending LPF message for that channel is not.
                    this._sendMsg(msg, 8, 200, 4);
                }
            }
        }

        /// <summary>
        /// Queues the low-pass settings of one crossover channel, mirroring the HPF sender but
        /// using the odd number in byte 7.
        /// </summary>
        private void _sendCrossoverLPFMsg(int channel)
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (channel >= this.DSP.Channels) return;

                if (this._ftdiDriver.IsOpen)
                {
                    Dalvitra_Devices.DSP_Functions.lpfFunc funcLPF = (Dalvitra_Devices.DSP_Functions.lpfFunc)this.DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LPF);

                    Byte[] msg = new Byte[12];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 9;

                    msg[7] = (byte)((channel-4) * 2 + 1);
                    msg[8] = (byte)((funcLPF.lpfFreqIndex >> 1) & 0x7F);
                    msg[9] = (byte)(((funcLPF.lpfFreqIndex & 0x01) != 0) ? 0x40 : 0);

                    msg[10] = (byte)(int)funcLPF.lpfType;

                    msg[11] = 0xf7; // syssex footer

                    this._sendMsg(msg, 8, 200, 4);
                }
            }
        }

        /// <summary>
        /// Send the working preset name
        /// </summary>
        private void _sendPresetNameMsg()
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    // Name packing matches the full download: 20 bytes, cut or zero padded, with
                    // each char narrowed to a byte.
                    char[] temp = this._workingPresetName.ToCharArray();

                    Byte[] msg = new Byte[28];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 13;
                    // preset name

                    for (int i = 0; i < 20; ++i)
                    {
                        if (i < temp.Length)
                        {
                            msg[7 + i] = (Byte)temp[i];
                        }
                        else msg[7 + i] = 0x00;
                    }

                    msg[27] = 0xf7; // syssex footer
                    // Only header and kind are compared, so any name message still at the queue
                    // head is replaced by this one. The default retry delay and 4 attempts apply.
                    this._sendMsg(msg, 7);
                }
            }
        }

        /// <summary>
        /// Send Trigger MIDI dump command
        /// </summary>
        private void _sendTriggerMIDIDump()
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    Byte[] msg = new Byte[8];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 14;
                    msg[7] = 0xf7; // syssex footer

                    // retryAttemps 0 means _txNextMsg writes this once and then removes it from
                    // the queue.
                    this._sendMsg(msg, 8, retryAttemps: 0);
                }
            }
        }

        /// <summary>
        /// Send the MIDI data for the preset
        /// </summary>
        /// <param name="data"></param>
        private void _sendMidiDownload(Byte[] data)
        {
            // data is queued exactly as given. With sigBytes 0 the comparison loop in _sendMsg
            // never runs and replace stays true, so whatever message sits at the queue head is
            // dropped in favour of this one. It is written only once.
            this._sendMsg(data, 0, retryDelay: 200, retryAttemps: 0);
        }

        /// <summary>
        /// Send the data request command to the protea confirming synchronization
        /// </summary>
        private void _sendDataRequest()
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    Byte[] msg = new Byte[8];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 1;

                    msg[7] = 0xf7; // syssex footer

                    // Uses a 2000 ms retry delay with the default 4 attempts.
                    this._sendMsg(msg, 8, 2000);
                }
            }
        }

        /// <summary>
        /// Request the preset names from the Protea
        /// </summary>
        private void _sendPresetNameRequest()
        {
            if (_ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    Byte[] msg = new Byte[8];

                    // messageheader
                    msg[0] = 0xf0;
                    msg[1] = 0x00;
                    msg[2] = 0x01;
                    msg[3] = 0x2a;
                    msg[4] = 0x12;
                    msg[5] = 0x00;
                    // message length
                    msg[6] = 3;

                    msg[7] = 0xf7; // syssex footer

                    // Header, kind and terminator here match the check message
                    // _parsePresetNamesReplyMsg rebuilds from the reply.
                    this._sendMsg(msg, 8, 2000);
                }
            }
        }

        /// <summary>
        /// Send the preset recall message
        /// </summary>
        /// <param name="preset">the preset to recall</param>
        /// <param name="muteOutputs"></param>
        private void _sendPresetRecallMsg(Int32 preset, Boolean muteOutputs)
        {
            if (_ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    // Preset numbers at or above _presets are dropped without queuing anything.
                    if (preset < this._presets)
                    {
                        Byte[] msg = new Byte[10];

                        // messageheader
                        msg[0] = 0xf0;
                        msg[1] = 0x00;
                        msg[2] = 0x01;
                        msg[3] = 0x2a;
                        msg[4] = 0x12;
                        msg[5] = 0x00;
                        // message length
                        msg[6] = 21;
                        // preset number

                        msg[7] = (Byte)(preset);
                        // muteOutputs is sent as 0x01 or 0.
                        msg[8] = (Byte)((muteOutputs == true)?0x01:0);

                        msg[9] = 0xf7; // syssex footer

                        // Uses a 3000 ms retry delay. sigBytes 7 excludes the preset byte, so any
                        // recall pending at the head is replaced, whatever preset it named.
                        this._sendMsg(msg, 7, 3000);
                    }
                }
            }
        }

        /// <summary>
        /// Save the working preset to the device
        /// </summary>
        /// <param name="preset"></param>
        /// <param name="name"></param>
        private void _sendPresetSaveMsg(Int32 preset, String name)
        {
            if (this._ftdiDriver != null && !this.blockTx)
            {
                if (this._ftdiDriver.IsOpen)
                {
                    // Preset numbers at or above _presets are dropped, as in the recall sender.
                    if (preset < this._presets)
                    {
                        // The name bytes are taken from _workingPresetName.
                        char[] temp = this._workingPresetName.ToCharArray();

                        Byte[] msg = new Byte[29];

                        // messageheader
                        msg[0] = 0xf0;
                        msg[1] = 0x00;
                        msg[2] = 0x01;
                        msg[3] = 0x2a;
                        msg[4] = 0x12;
                        msg[5] = 0x00;
                        // message length
                        msg[6] = 12;

                        // The preset number sits before the name, so the name field here runs from
                        // 8 to 27, one byte later than in the name message.
                        msg[7] = (Byte)preset;
                        // preset name

                        for (int i = 0; i < 20; ++i)
                        {
                            if (i < temp.Length)
                            {
                                msg[8 + i] = (Byte)temp[i];
                            }
                            else msg[8 + i] = 0x00;
                        }

                        msg[28] = 0xf7; // syssex footer
                        // All 28 bytes before the terminator are significant. Only a save with the
                        // same preset and name already at the head of the queue is replaced.
                        this._sendMsg(msg, 28);
                    }
                }
            }
        }

        #endregion // Functions to send SysEx messages

        /// <summary>
        /// Send a message to the server for handling
        /// </summary>
        /// <param name="msg">the serialized string of bytes representing the protea tx message</param>
        /// <param name="sigBytes">the number of sigBytes in the message</param>
        /// <param name="retryDelay"></param>
        /// <param name="retryAttemps"></param>
        private void _sendMsg(byte[] msg, int sigBytes, int retryDelay = DEFAULT_RETRY_DELAY, int retryAttemps = 4)
        {
            // check if this message will replace one current in the queue.
            if (this.txMsgs.Count > 0)
            {
                // Only the head of the queue is examined; messages further back are never
                // replaced.
                Byte[] check = ((_txMsgStruct)this.txMsgs.Peek()).msg;

                Boolean replace = true;

                // Compares the first sigBytes bytes. Example: two delay messages for channel 3
                // agree in bytes 0-7, so the older one is dropped; for channels 3 and 4 byte 7
                // differs and both stay. With sigBytes 0 nothing is compared and the head is
                // always replaced.
                for (int i = 0; i < sigBytes && replace; ++i)
                {
                    if (check[i] != msg[i]) replace = false;
                }

                if (replace)
                {
                    // The removed head may be partway through its retries, so retries is reset and
                    // the new message starts its own count.
                    check = ((_txMsgStruct)this.txMsgs.Dequeue()).msg;
                    this.retries = 0;
                }
            }

            // This must be a struct for its fields to be assigned on an unassigned local. Enqueue
            // stores a copy.
            _txMsgStruct temp;

            temp.msg = msg;
            temp.retryDelay = retryDelay;
            temp.retryAttempts = retryAttemps;
            this.txMsgs.Enqueue(temp);

            // Transmission starts only when idle; otherwise the new message waits in the queue.
            if (!this.txInProgress)
            {
                this.txInProgress = true;
                this._txNextMsg();
            }
        }

        /// <summary>
        /// Request the meter levels from the factory firmware
        /// </summary>
        private void _requestMeterMsg()
        {
            // The request is queued only when no transmission is under way, so meter polling never
            // adds to a busy queue.
            if (!this.txInProgress)
            {
                Byte[] msg = new Byte[1];
                msg[0] = 0xD0;
                // One-byte message with no retries and a 250 ms retry delay. sigBytes 1 compares
                // only the leading 0xD0, so it can replace only an earlier meter request at the
                // queue head.
                this._sendMsg(msg, 1, retryAttemps: 0, retryDelay: 250);
            }
        }

        /// <summary>
        /// Send the next message in the queue
        /// </summary>
        private void _txNextMsg()
        {
            // When messages remain but the driver is null, neither branch runs and the queue is
            // left as it is.
            if (this.txMsgs.Count > 0 && this._ftdiDriver != null)
            {
                // _intxMsg blocks re-entry while a write is in progress; a call made meanwhile
                // returns without doing anything.
                if (!this._intxMsg)
                {
                    this._intxMsg = true;
                    try
                    {
                        Byte[] msg = ((_txMsgStruct)this.txMsgs.Peek()).msg;
                        // comCnt is set to 5 only for messages that allow retries.
                        if (((_txMsgStruct)this.txMsgs.Peek()).retryAttempts > 0)
                        {
                            comCnt = 5;
                        }

                        // The retry timer interval is taken from the head message before it is
                        // written.
                        retryTmr.Interval = ((_txMsgStruct)this.txMsgs.Peek()).retryDelay;
                        UInt32 passed = 0;

                        // Writes the whole array, msg.Length bytes, through the FTDI driver.
                        this._ftdiDriver.Write(msg, msg.Length, ref passed);
                        // retries counts writes of the current head. Example: retryAttempts 4
                        // allows up to 5 writes before the message is dropped, and retryAttempts 0
                        // allows exactly one.
                        retries++;

                        // message suppressed
                        if (retries > ((_txMsgStruct)this.txMsgs.Peek()).retryAttempts)
                        {
                            // Removing the head ends its retries. The next message is not written
                            // during this call.
                            this.txMsgs.Dequeue();
                            retries = 0;
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // thread safety issues with deQueue
                    }

                    // Cleared after the try/catch so that an InvalidOperationException from Peek
                    // or Dequeue on an emptied queue does not leave the guard set.
                    this._intxMsg = false;
                }
            }
            else if (this.txMsgs.Count == 0)
            {
                // An empty queue marks transmission finished and resets retries, so the next
                // _sendMsg starts a fresh run through _txNextMsg.
                this.txInProgress = false;
                this.retries = 0;
            }
        }

        public override void IdendifyDevice()
        {
            // comCnt is set to 50 before the identify message is sent, a larger value than the 5
            // used for retried messages.
            comCnt = 50;
            this._sendIdentifyMsg();
        }
    }
}
