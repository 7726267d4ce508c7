/*
 * Builds and parses the fixed-format messages exchanged with the crossover over the FTDI link.
 * Each outgoing frame is a byte array that opens with 0xF0 and five fixed header bytes, puts a
 * message code at index 6, carries its payload from index 7 and closes with 0xF7 before it goes to
 * _sendMsg. Send methods read the current device name, group, security levels and DSP function
 * state. The matching parse methods take a received frame and write the same fields back, so each
 * parser's byte and bit layout must stay in step with its sender. Every send method first requires
 * an existing, open driver with blockTx false, and otherwise does nothing.
 */
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using FTD2XX_NET;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        /// <summary>
        /// Reads the 20 payload bytes at indices 7 to 26 one by one as characters and passes the
        /// resulting string to setDeviceGroup, so the frame must hold at least 27 bytes. Padding
        /// spaces sent by the device stay in the string, because nothing here trims it.
        /// </summary>
        private void _processDeviceGroup(byte[] data)
        {
            string name = "";
            // Each byte becomes the char with the same code, so 0x41 adds 'A', and a byte above
            // 0x7F maps to the Unicode code point of equal value.
            for (int i = 7; i < 7 + 20; i++) name += ((char)data[i]).ToString();
            setDeviceGroup(name);
        }
        /// <summary>
        /// Sends a bare eight-byte request: code 25 at index 6, followed directly by the closing
        /// 0xF7 with no payload.
        /// </summary>
        private void _sendDeviceGroupRequest()
        {
            if ((_ftdiDriver != null) && (!blockTx) && (_ftdiDriver.IsOpen))
            {
                byte[] data = new byte[8];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x2A;
                data[4] = 0x12;
                data[5] = 0x00;
                // Only this code byte differs between the group request and the name request
                // further down.
                data[6] = 25;
                data[7] = 0xF7;

                _sendMsg(data, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }
        /// <summary>
        /// Sends the device group as a 28-byte frame with code 27: a 20-character field at indices
        /// 7 to 26 built from _deviceGroup, then 0xF7 at index 27.
        /// </summary>
        private void _sendGroupMsg()
        {
            if ((_ftdiDriver != null) && (!blockTx) && (_ftdiDriver.IsOpen))
            {
                byte[] data = new byte[28];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x2A;
                data[4] = 0x12;
                data[5] = 0x00;
                data[6] = 27;
                // Copies at most 20 characters, taking the low byte of each char, and fills the
                // rest with spaces. "Rack A" becomes those six bytes plus 14 spaces, and any
                // characters past the twentieth are dropped.
                for (int i = 0; i < 20; i++)
                {
                    if (i < _deviceGroup.Length) data[i + 7] = (byte)_deviceGroup[i];
                    else data[i + 7] = 0x20;
                }
                // Clamps every field byte into 0x20..0x7A after the copy. This keeps every payload
                // byte below 0x80, so none can match the 0xF0 or 0xF7 frame markers.
                for (int i = 0; i < 20; i++)
                {
                    // Anything above 'z' becomes 'z': a cast 'é' (0xE9) or a '{' (0x7B) is sent as
                    // 'z'.
                    if (data[i + 7] > 122) data[i + 7] = 122;
                    // Control characters such as tab (0x09) are sent as spaces.
                    if (data[i + 7] < 0x20) data[i + 7] = 0x20;
                    // The backslash lies inside the allowed range but is replaced by a space as
                    // well.
                    if (data[i + 7] == 0x5C) data[i + 7] = 0x20;
                }
                data[27] = 0xF7;

                _sendMsg(data, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }

        /// <summary>
        /// Decodes the name the same way _processDeviceGroup decodes the group: bytes 7 to 26
        /// become a 20-character string with any space padding kept, which then goes to
        /// setDeviceName.
        /// </summary>
        private void _processDeviceName(byte[] data)
        {
            string name = "";
            for (int i = 7; i < 7 + 20; i++) name += ((char)data[i]).ToString();
            setDeviceName(name);
        }
        /// <summary>
        /// Eight-byte request with code 22 and no payload.
        /// </summary>
        private void _sendDeviceNameRequest()
        {
            if ((_ftdiDriver != null) && (!blockTx) && (_ftdiDriver.IsOpen))
            {
                byte[] data = new byte[8];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x2A;
                data[4] = 0x12;
                data[5] = 0x00;
                data[6] = 22;
                data[7] = 0xF7;

                _sendMsg(data, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }
        /// <summary>
        /// Sends _deviceName with code 24, using the same 20-character field, space padding and
        /// 0x20..0x7A clamping as _sendGroupMsg. A name longer than 20 characters is cut to its
        /// first 20.
        /// </summary>
        private void _sendNameMsg()
        {
            if ((_ftdiDriver != null) && (!blockTx) && (_ftdiDriver.IsOpen))
            {
                byte[] data = new byte[28];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x2A;
                data[4] = 0x12;
                data[5] = 0x00;
                data[6] = 24;
                for (int i = 0; i < 20; i++)
                {
                    if (i < _deviceName.Length) data[i + 7] = (byte)_deviceName[i];
                    else data[i + 7] = 0x20;
                }
                // Same clamp as in the group message, so a tab or a backslash in the name arrives
                // as a space and any byte above 'z' arrives as 'z'.
                for (int i = 0; i < 20; i++)
                {
                    if (data[i + 7] > 122) data[i + 7] = 122;
                    if (data[i + 7] < 0x20) data[i + 7] = 0x20;
                    if (data[i + 7] == 0x5C) data[i + 7] = 0x20;
                }
                data[27] = 0xF7;

                _sendMsg(data, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }

        /// <summary>
        /// Sends a 14-byte frame with code 66: four bytes from _pw at indices 7 to 10, the front
        /// panel security level at index 11 and the software security level at index 12.
        /// </summary>
        private void _sendSecMesg()
        {
            if ((_ftdiDriver != null) && (!blockTx) && (_ftdiDriver.IsOpen))
            {
                byte[] data = new byte[14];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x2A;
                data[4] = 0x12;
                data[5] = 0x00;
                data[6] = 66;

                // Only a _pw of exactly four characters is sent as is, each char as its low byte.
                // Any other length, shorter or longer, sends four '-' bytes (0x2D) instead.
                if(_pw.Length == 4)
                {
                    data[7] = (byte)_pw[0];
                    data[8] = (byte)_pw[1];
                    data[9] = (byte)_pw[2];
                    data[10] = (byte)_pw[3];
                }
                else
                {
                    data[7] = (byte)'-';
                    data[8] = (byte)'-';
                    data[9] = (byte)'-';
                    data[10] = (byte)'-';
                }

                // Maps the level to a wire code: FULL is 0, AUDIO_PARAM_ONLY is 1, PRESET_RECALL
                // is 2 and NO_ACCESS is 3. Any other value falls back to 0, the same code as FULL.
                switch (FrontPanelSecurityLevel)
                {
                    case CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY:
                        data[11] = 1;
                        break;
                    case CalmeVanConstants.SECURITYSTATUS.FULL:
                        data[11] = 0;
                        break;
                    case CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL:
                        data[11] = 2;
                        break;
                    case CalmeVanConstants.SECURITYSTATUS.NO_ACCESS:
                        data[11] = 3;
                        break;
                    default:
                        data[11] = 0;
                        break;
                }

                // Same mapping for SoftwareSecurityLevel into index 12, so a new security level
                // has to be added to both switches.
                switch (SoftwareSecurityLevel)
                {
                    case CalmeVanConstants.SECURITYSTATUS.AUDIO_PARAM_ONLY:
                        data[12] = 1;
                        break;
                    case CalmeVanConstants.SECURITYSTATUS.FULL:
                        data[12] = 0;
                        break;
                    case CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL:
                        data[12] = 2;
                        break;
                    case CalmeVanConstants.SECURITYSTATUS.NO_ACCESS:
                        data[12] = 3;
                        break;
                    default:
                        data[12] = 0;
                        break;
                }

                data[13] = 0xF7;

                _sendMsg(data, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }
        /// <summary>
        /// Sends one channel's gain with code 6: the channel number goes at index 7, and the gain
        /// goes at indices 8 and 9 as a 14-bit value split into two 7-bit bytes. A channel at or
        /// above DSP.Channels sends nothing.
        /// </summary>
        private void _sendGainMesg(int channel)
        {
            if ((_ftdiDriver != null) && (!blockTx) && (channel < DSP.Channels) && (_ftdiDriver.IsOpen))
            {
                // Scales the gain to tenths and offsets it by 8192 so that negative gains stay
                // positive. The cast to int truncates toward zero, so 1.25 becomes 12.5 + 8192 =
                // 8204.5, then 8204, which reads back as 1.2. Fourteen bits hold 0..16383, which
                // covers gains from -819.2 to +819.1.
                int gain = (int)(((gainFunc)DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain * 10 + 8192);

                byte[] data = new byte[11];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x2A;
                data[4] = 0x12;
                data[5] = 0x00;
                data[6] = 6;
                data[7] = (byte)channel;
                // High seven bits first. For a gain of -6.5, 8192 - 65 = 8127, which gives 8127 >>
                // 7 = 63 here and 8127 & 0x7F = 63 on the next line.
                data[8] = (byte)((gain >> 7) & 0x7f);
                data[9] = (byte)(gain & 0x7f);
                data[10] = 0xF7;

                _sendMsg(data, 8, DEFAULT_RETRY_DELAY, 4);
            }
        }
        /// <summary>
        /// Reverses _sendGainMesg: reads the channel from index 7 and ignores the frame when that
        /// channel is not below DSP.Channels. Otherwise it rebuilds the 14-bit value and writes it
        /// to the channel's gainFunc.
        /// </summary>
        private void _parseGainMsg(byte[] data)
        {
            int channel = (int)data[7];
            if (channel < DSP.Channels)
            {
                // Bytes 63 and 63 give 63 * 128 + 63 - 8192 = -65, and dividing by 10.0 gives
                // -6.5. The function must be a gainFunc, or the cast throws.
                float val = (float)(((int)data[8] * 128 + (int)data[9] - 8192) / 10.0);
                ((gainFunc)DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).gain = val;
            }
        }

        /// <summary>
        /// Writes limiter settings from four raw bytes to the channel named at index 7, skipping
        /// channels not below DSP.Channels. The frame needs at least 12 bytes.
        /// </summary>
        private void _parseLimiterMsg(byte[] data)
        {
            int channel = (int)data[7];
            if(channel < DSP.Channels)
            {
                limiterFunc l = (limiterFunc)DSP.getFunction(channel, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
                // Threshold is the raw byte minus 64 (44 + 20): raw 0 gives -64, raw 58 gives -6
                // and raw 64 gives 0.
                l.Threshold = (int)data[8] - 44 - 20;
                l.Ratio = (byte)data[9];
                // Attack and release are stored one above their raw bytes, so raw 0 gives 1 and
                // raw 9 gives 10.
                l.Attack = (byte)((int)data[10] + 1);
                l.Release = (byte)((int)data[11] + 1);
            }
        }

        /// <summary>
        /// Sends a 24-byte snapshot with code 11. Indices 7 to 14 hold the mixer input enables for
        /// channels 4 to 11, 15 and 16 the EQ states, 17 and 18 the limiter states, 19 and 20 the
        /// phase flags, and 21 and 22 the input and output mutes. No flag uses a bit above 0x20, so
        /// every payload byte stays below 0x80.
        /// </summary>
        private void _sendStatusMesg()
        {
            if ((_ftdiDriver != null) && (_ftdiDriver.IsOpen) && (!blockTx))
            {
                byte[] data = new byte[24];
                data[0] = 0xF0;     //  preamble
                data[1] = 0x00;     //  facility code MSB
                data[2] = 0x01;     //  facility code LSB
                data[3] = 0x2A;     //  instrument code (protea DSP)
                data[4] = 0x12;     //  device code
                data[5] = 0x00;     //  1st data byte
                data[6] = 11;       //  2nd data byte

                // One byte per mixer on channels 4 to 11, with input 0 on 0x08 down to input 3 on
                // 0x01. A mixer with inputs 0 and 2 enabled gives 0x08 | 0x02 = 0x0A. bits is
                // cleared before each following mixer so that flags don't carry over.
                byte bits = 0x00;
                // Each cast requires the MIXER function of that channel to be a matrix4inFunc.
                // Otherwise an InvalidCastException is thrown partway through the build and
                // nothing is sent.
                var mf = (matrix4inFunc)DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[7] = bits;
                mf = (matrix4inFunc)DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[8] = bits;
                mf = (matrix4inFunc)DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[9] = bits;
                mf = (matrix4inFunc)DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[10] = bits;
                mf = (matrix4inFunc)DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[11] = bits;
                mf = (matrix4inFunc)DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[12] = bits;
                mf = (matrix4inFunc)DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[13] = bits;
                mf = (matrix4inFunc)DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                bits = 0x00;
                if (mf.getInputEnable(0)) bits |= 0x08;
                if (mf.getInputEnable(1)) bits |= 0x04;
                if (mf.getInputEnable(2)) bits |= 0x02;
                if (mf.getInputEnable(3)) bits |= 0x01;
                data[14] = bits;

                // A bit is set when the EQ is not bypassed: 0x20 and 0x10 for the PEQ6 on channels
                // 0 and 1, and 0x08 down to 0x01 for the PEQ4 on channels 4 to 7. With only
                // channels 0 and 5 active the byte is 0x20 + 0x04 = 0x24. Adding works like OR
                // here because each term uses its own bit.
                data[15] = (byte)(
                                    0x00 +
                                    (DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x00 : 0x20) +
                                    (DSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x00 : 0x10) +
                                    (DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x08) +
                                    (DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x04) +
                                    (DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x02) +
                                    (DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x01)
                                );
                // Same layout for the second group: PEQ6 on channels 2 and 3, and PEQ4 on channels
                // 8 to 11.
                data[16] = (byte)(
                                    0x00 +
                                    (DSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x00 : 0x20) +
                                    (DSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass ? 0x00 : 0x10) +
                                    (DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x08) +
                                    (DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x04) +
                                    (DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x02) +
                                    (DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass ? 0x00 : 0x01)
                                );
                // Limiter-active bits for functions 0-1 on 0x20 and 0x10 and functions 4..7 on the
                // low four bits, in the same "set means active" sense as the EQ bytes.
                bits = 0x00;
                if (!DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x20;
                if (!DSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x10;
                if (!DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x08;
                if (!DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x04;
                if (!DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x02;
                if (!DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x01;
                data[17] = bits;
                // Limiter-active bits for functions 2-3 on 0x20 and 0x10 and functions 8..11 on the
                // low four bits.
                bits = 0x00;
                if (!DSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x20;
                if (!DSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x10;
                if (!DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x08;
                if (!DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x04;
                if (!DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x02;
                if (!DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass) bits |= 0x01;
                data[18] = bits;

                // The phase bytes set a bit only for PHASE.INVERTED, on 0x08 down to 0x01:
                // channels 4 to 7 go in this byte and channels 8 to 11 in data[20].
                bits = 0x00;
                if (((gainFunc)DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x08;
                if (((gainFunc)DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x04;
                if (((gainFunc)DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x02;
                if (((gainFunc)DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x01;
                data[19] = bits;
                bits = 0x00;
                if (((gainFunc)DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x08;
                if (((gainFunc)DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x04;
                if (((gainFunc)DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x02;
                if (((gainFunc)DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase == CalmeVanConstants.PHASE.INVERTED) bits |= 0x01;
                data[20] = bits;
                // Mute bits put inputs 0 and 1 on 0x20 and 0x10 and outputs 0 to 3 on 0x08 down to
                // 0x01. With input 1 and output 2 muted the byte is 0x10 | 0x02 = 0x12.
                bits = 0x00;
                if (Inputs(0).Mute) bits |= 0x20;
                if (Inputs(1).Mute) bits |= 0x10;
                if (Outputs(0).Mute) bits |= 0x08;
                if (Outputs(1).Mute) bits |= 0x04;
                if (Outputs(2).Mute) bits |= 0x02;
                if (Outputs(3).Mute) bits |= 0x01;
                data[21] = bits;
                bits = 0x00;
                // Same bit positions for the second half: inputs 2 and 3, then outputs 4 to 7.
                if (Inputs(2).Mute) bits |= 0x20;
                if (Inputs(3).Mute) bits |= 0x10;
                if (Outputs(4).Mute) bits |= 0x08;
                if (Outputs(5).Mute) bits |= 0x04;
                if (Outputs(6).Mute) bits |= 0x02;
                if (Outputs(7).Mute) bits |= 0x01;
                data[22] = bits;

                data[23] = 0xF7;

                _sendMsg(data, 7, DEFAULT_RETRY_DELAY, 4);
            }
        }
        /// <summary>
        /// Applies a received status frame using the same byte and bit layout as _sendStatusMesg,
        /// so the two must change together, and the frame needs at least 23 bytes. Every flag in
        /// indices 7 to 22 is written, so one frame overwrites all mixer enable, EQ, limiter, phase
        /// and mute state at once.
        /// </summary>
        private void _parseStatusMsg(byte[] data)
        {
            var mf = (matrix4inFunc)DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            // Input 0 of the channel 4 mixer follows bit 0x08 of index 7, down to input 3 on 0x01.
            // A byte of 0x0A enables inputs 0 and 2 and disables inputs 1 and 3.
            mf.setInputEnable(0, (data[7] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[7] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[7] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[7] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[8] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[8] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[8] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[8] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[9] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[9] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[9] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[9] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[10] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[10] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[10] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[10] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[11] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[11] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[11] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[11] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[12] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[12] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[12] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[12] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[13] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[13] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[13] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[13] & 0x01) != 0, true);
            mf = (matrix4inFunc)DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            mf.setInputEnable(0, (data[14] & 0x08) != 0, true);
            mf.setInputEnable(1, (data[14] & 0x04) != 0, true);
            mf.setInputEnable(2, (data[14] & 0x02) != 0, true);
            mf.setInputEnable(3, (data[14] & 0x01) != 0, true);

            // For the EQ and limiter bits a clear bit means bypassed. A value of 0x24 at index 15
            // leaves only the PEQ6 on channel 0 and the PEQ4 on channel 5 active.
            bool en = (data[15] & 0x20) == 0;
            DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass = en;
            en = (data[15] & 0x10) == 0;
            DSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass = en;
            en = (data[15] & 0x08) == 0;
            DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[15] & 0x04) == 0;
            DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[15] & 0x02) == 0;
            DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[15] & 0x01) == 0;
            DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[16] & 0x20) == 0;
            DSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass = en;
            en = (data[16] & 0x10) == 0;
            DSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6).Bypass = en;
            en = (data[16] & 0x08) == 0;
            DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[16] & 0x04) == 0;
            DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[16] & 0x02) == 0;
            DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;
            en = (data[16] & 0x01) == 0;
            DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).Bypass = en;

            // Limiter bytes 17 and 18 use the same clear-means-bypassed rule and the same channel
            // order as the EQ bytes.
            en = (data[17] & 0x20) == 0;
            DSP.getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[17] & 0x10) == 0;
            DSP.getFunction(1, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[17] & 0x08) == 0;
            DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[17] & 0x04) == 0;
            DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[17] & 0x02) == 0;
            DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[17] & 0x01) == 0;
            DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[18] & 0x20) == 0;
            DSP.getFunction(2, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[18] & 0x10) == 0;
            DSP.getFunction(3, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[18] & 0x08) == 0;
            DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[18] & 0x04) == 0;
            DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[18] & 0x02) == 0;
            DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;
            en = (data[18] & 0x01) == 0;
            DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER).Bypass = en;

            // A set bit gives PHASE value 1 and a clear bit gives value 0. The sender tests for
            // PHASE.INVERTED, so a round trip keeps its meaning only while INVERTED has the
            // numeric value 1.
            en = (data[19] & 0x08) != 0;
            ((gainFunc)DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[19] & 0x04) != 0;
            ((gainFunc)DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[19] & 0x02) != 0;
            ((gainFunc)DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[19] & 0x01) != 0;
            ((gainFunc)DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[20] & 0x08) != 0;
            ((gainFunc)DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[20] & 0x04) != 0;
            ((gainFunc)DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[20] & 0x02) != 0;
            ((gainFunc)DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);
            en = (data[20] & 0x01) != 0;
            ((gainFunc)DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN)).phase = (CalmeVanConstants.PHASE)(en ? 1 : 0);

            // A set bit means muted. Index 21 covers inputs 0 and 1 on 0x20 and 0x10 and outputs 0
            // to 3 on 0x08 down to 0x01.
            en = (data[21] & 0x20) != 0;
            Inputs(0).Mute = en;
            en = (data[21] & 0x10) != 0;
            Inputs(1).Mute = en;
            en = (data[21] & 0x08) != 0;
            Outputs(0).Mute = en;
            en = (data[21] & 0x04) != 0;
            Outputs(1).Mute = en;
            en = (data[21] & 0x02) != 0;
            Outputs(2).Mute = en;
            en = (data[21] & 0x01) != 0;
            Outputs(3).Mute = en;

            // Index 22 covers inputs 2 and 3 and outputs 4 to 7 in the same bit positions.
            en = (data[22] & 0x20) != 0;
            Inputs(2).Mute = en;
            en = (data[22] & 0x10) != 0;
            Inputs(3).Mute = en;
            en = (data[22] & 0x08) != 0;
            Outputs(4).Mute = en;
            en = (data[22] & 0x04) != 0;
            Outputs(5).Mute = en;
            en = (data[22] & 0x02) != 0;
            Outputs(6).Mute = en;
            en = (data[22] & 0x01) != 0;
            Outputs(7).Mute = en;
        }
    }
}
