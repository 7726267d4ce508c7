/*
 * Decodes one data response from the device and copies its settings into the in-memory DSP model
 * and the input and output channels. If a transmit is pending, it first builds an eight-byte reply
 * from the response's first six bytes and passes it to _checkTxReply. It then reads every setting
 * from a fixed byte offset, in this order: a 20-character preset name, mixer input enables,
 * bypass, phase and mute bits, gains, limiter settings, delays, crossover filters, and then the
 * PEQ6 and PEQ4 bands. Each setting is written through DSP.getFunction, cast to the concrete
 * function type. The last index read is 534, so data must hold at least 535 bytes or the parse
 * stops part way with an IndexOutOfRangeException.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using static CalmeVan.CalmeVanConstants;
using System;
namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        /// <summary>
        /// Fills the model straight from fixed positions in data and returns nothing. Any setting
        /// written before an exception stays written, so a short buffer leaves the model partly
        /// updated.
        /// </summary>
        private void _parseDataResponse(byte[] data)
        {
            // The reply is built only while txMsgs holds entries; otherwise the acknowledgement
            // step is skipped and parsing starts at the name.
            if (txMsgs.Count > 0)
            {
                // The reply keeps the response's first six bytes in place and adds a fixed
                // two-byte tail, so it can be matched against the pending transmit. Bytes 6 onward
                // of the response are not copied.
                byte[] reply = new byte[8];
                for (int ii = 0; ii < 6; ii++)
                {
                    reply[ii] = data[ii];
                }
                // These two trailing bytes are the same for every reply, whatever the response
                // holds.
                reply[6] = 0x01;
                reply[7] = 0xf7;
                // The length argument matches the eight-byte array built above.
                _checkTxReply(reply, 8);
            }


            // The name always has exactly 20 characters, from bytes 7 to 26. No padding is
            // trimmed, so each zero byte becomes a NUL character in the string.
            string newName = "";

            for (int ii = 7; ii < 27; ii++)
            {
                // ConvertFromUtf32 of a byte value from 0 to 255 always gives a single character,
                // so each byte maps to one character of that code point.
                newName += Char.ConvertFromUtf32(data[ii]);
            }

            // The whole name is replaced, not merged, each time a response is parsed.
            workingPresetName = newName;

            // The bypass flag is reused as a scratch bool for every bit read below, including
            // phase and mute, where it does not mean bypass. Just below, bytes 27 to 34 give the
            // input enables for mixers 4 to 11, one byte per mixer. Bit 3 enables input 0, bit 2
            // input 1, bit 1 input 2 and bit 0 input 3, so a byte of 0x09 enables inputs 0 and 3
            // only.
            bool bypass;
            //matrix 4 in nums
            ((matrix4inFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[27] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[27] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[27] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[27] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[28] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[28] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[28] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[28] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[29] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[29] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[29] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[29] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[30] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[30] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[30] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[30] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[31] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[31] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[31] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[31] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[32] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[32] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[32] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[32] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[33] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[33] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[33] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[33] & (1 << 0)) != 0, true);

            ((matrix4inFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.MIXER)).setInputEnable(0, (data[34] & (1 << 3)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.MIXER)).setInputEnable(1, (data[34] & (1 << 2)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.MIXER)).setInputEnable(2, (data[34] & (1 << 1)) != 0, true);
            ((matrix4inFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.MIXER)).setInputEnable(3, (data[34] & (1 << 0)) != 0, true);

            //peq6 bypass nums
            bypass = ((data[35] & (1 << 5)) == 0);
            // Bypass bits use the inverse sense: a clear bit bypasses the filter. In byte 35, bits
            // 5 and 4 are PEQ6 0 and 1, and bits 3 to 0 are PEQ4 4 to 7. For example, 0x21 leaves
            // PEQ6 0 and PEQ4 7 active and bypasses the other four.
            DSP.getFunction(0, DSPFUNCTIONTYPES.PEQ6).Bypass = bypass;
            bypass = ((data[35] & (1 << 4)) == 0);
            DSP.getFunction(1, DSPFUNCTIONTYPES.PEQ6).Bypass = bypass;
            bypass = ((data[35] & (1 << 3)) == 0);
            DSP.getFunction(4, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;
            bypass = ((data[35] & (1 << 2)) == 0);
            DSP.getFunction(5, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;
            bypass = ((data[35] & (1 << 1)) == 0);
            DSP.getFunction(6, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;
            bypass = ((data[35] & (1 << 0)) == 0);
            DSP.getFunction(7, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;

            // Byte 36 has the same layout for the second group: bits 5 and 4 are PEQ6 2 and 3, and
            // bits 3 to 0 are PEQ4 8 to 11.
            bypass = ((data[36] & (1 << 5)) == 0);
            DSP.getFunction(2, DSPFUNCTIONTYPES.PEQ6).Bypass = bypass;
            bypass = ((data[36] & (1 << 4)) == 0);
            DSP.getFunction(3, DSPFUNCTIONTYPES.PEQ6).Bypass = bypass;
            bypass = ((data[36] & (1 << 3)) == 0);
            DSP.getFunction(8, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;
            bypass = ((data[36] & (1 << 2)) == 0);
            DSP.getFunction(9, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;
            bypass = ((data[36] & (1 << 1)) == 0);
            DSP.getFunction(10, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;
            bypass = ((data[36] & (1 << 0)) == 0);
            DSP.getFunction(11, DSPFUNCTIONTYPES.PEQ4).Bypass = bypass;

            //limiter bypass nums
            bypass = ((data[37] & (1 << 3)) == 0);
            // Limiter bypass also uses a clear bit to mean bypassed. Byte 37 bits 3 to 0 cover
            // limiters 4 to 7, so 0x0F leaves all four active.
            DSP.getFunction(4, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;
            bypass = ((data[37] & (1 << 2)) == 0);
            DSP.getFunction(5, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;
            bypass = ((data[37] & (1 << 1)) == 0);
            DSP.getFunction(6, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;
            bypass = ((data[37] & (1 << 0)) == 0);
            DSP.getFunction(7, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;

            // Byte 38 covers limiters 8 to 11 the same way, from bit 3 down to bit 0.
            bypass = ((data[38] & (1 << 3)) == 0);
            DSP.getFunction(8, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;
            bypass = ((data[38] & (1 << 2)) == 0);
            DSP.getFunction(9, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;
            bypass = ((data[38] & (1 << 1)) == 0);
            DSP.getFunction(10, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;
            bypass = ((data[38] & (1 << 0)) == 0);
            DSP.getFunction(11, DSPFUNCTIONTYPES.LIMITER).Bypass = bypass;

            //gain phase invert nums
            bypass = ((data[39] & (1 << 3)) != 0);
            ((gainFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);
            // Phase uses the direct sense: a set bit gives PHASE value 1 and a clear bit gives 0.
            // Byte 39 bits 3 to 0 map to gain functions 4 to 7, with gain 4 from bit 3 just above.
            bypass = ((data[39] & (1 << 2)) != 0);
            ((gainFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);
            bypass = ((data[39] & (1 << 1)) != 0);
            ((gainFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);
            bypass = ((data[39] & (1 << 0)) != 0);
            ((gainFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);

            // Byte 40 bits 3 to 0 set the phase of gain functions 8 to 11 in the same direct
            // sense.
            bypass = ((data[40] & (1 << 3)) != 0);
            ((gainFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);
            bypass = ((data[40] & (1 << 2)) != 0);
            ((gainFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);
            bypass = ((data[40] & (1 << 1)) != 0);
            ((gainFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);
            bypass = ((data[40] & (1 << 0)) != 0);
            ((gainFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.GAIN)).phase = (PHASE)(bypass ? 1 : 0);

            //mute nums
            bypass = ((data[41] & (1 << 5)) != 0);
            // For mute, a set bit means muted. In byte 41, bits 5 and 4 are inputs 0 and 1, and
            // bits 3 to 0 are outputs 0 to 3. For example, 0x30 mutes both inputs and leaves
            // outputs 0 to 3 unmuted.
            this.Inputs(0).Mute = bypass;
            bypass = ((data[41] & (1 << 4)) != 0);
            this.Inputs(1).Mute = bypass;
            bypass = ((data[41] & (1 << 3)) != 0);
            this.Outputs(0).Mute = bypass;
            bypass = ((data[41] & (1 << 2)) != 0);
            this.Outputs(1).Mute = bypass;
            bypass = ((data[41] & (1 << 1)) != 0);
            this.Outputs(2).Mute = bypass;
            bypass = ((data[41] & (1 << 0)) != 0);
            this.Outputs(3).Mute = bypass;

            // Byte 42 repeats the layout for inputs 2 and 3 and outputs 4 to 7.
            bypass = ((data[42] & (1 << 5)) != 0);
            this.Inputs(2).Mute = bypass;
            bypass = ((data[42] & (1 << 4)) != 0);
            this.Inputs(3).Mute = bypass;
            bypass = ((data[42] & (1 << 3)) != 0);
            this.Outputs(4).Mute = bypass;
            bypass = ((data[42] & (1 << 2)) != 0);
            this.Outputs(5).Mute = bypass;
            bypass = ((data[42] & (1 << 1)) != 0);
            this.Outputs(6).Mute = bypass;
            bypass = ((data[42] & (1 << 0)) != 0);
            this.Outputs(7).Mute = bypass;

            //gains
            ((gainFunc)DSP.getFunction(0, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[43] * 128) + data[44] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(1, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[45] * 128) + data[46] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(2, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[47] * 128) + data[48] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(3, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[49] * 128) + data[50] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[51] * 128) + data[52] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[53] * 128) + data[54] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[55] * 128) + data[56] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[57] * 128) + data[58] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[59] * 128) + data[60] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[61] * 128) + data[62] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[63] * 128) + data[64] - 8192) / 10.0);
            ((gainFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.GAIN)).gain = (float)(((data[65] * 128) + data[66] - 8192) / 10.0);

            //limiters
            ((limiterFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[83] - 44-20);
            ((limiterFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[84];
            ((limiterFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[85] + 1);
            ((limiterFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[86] + 1);

            ((limiterFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[87] - 44-20);
            ((limiterFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[88];
            ((limiterFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[89] + 1);
            ((limiterFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[90] + 1);

            ((limiterFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[91] - 44-20);
            ((limiterFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[92];
            ((limiterFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[93] + 1);
            ((limiterFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[94] + 1);

            ((limiterFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[95] - 44-20);
            ((limiterFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[96];
            ((limiterFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[97] + 1);
            ((limiterFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[98] + 1);

            ((limiterFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[99] - 44-20);
            ((limiterFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[100];
            ((limiterFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[101] + 1);
            ((limiterFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[102] + 1);

            ((limiterFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[103] - 44-20);
            ((limiterFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[104];
            ((limiterFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[105] + 1);
            ((limiterFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[106] + 1);

            ((limiterFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[107] - 44-20);
            ((limiterFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[108];
            ((limiterFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[109] + 1);
            ((limiterFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[110] + 1);

            ((limiterFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.LIMITER)).Threshold = (data[111] - 44-20);
            ((limiterFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.LIMITER)).Ratio = data[112];
            ((limiterFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.LIMITER)).Attack = (byte)(data[113] + 1);
            ((limiterFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.LIMITER)).Release = (byte)(data[114] + 1);

            //Delays
            ((delayFunc)DSP.getFunction(0, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[115] * Math.Pow(2.0, 14.0)) + (data[116] * Math.Pow(2.0, 7.0)) + data[117]);
            ((delayFunc)DSP.getFunction(1, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[118] * Math.Pow(2.0, 14.0)) + (data[119] * Math.Pow(2.0, 7.0)) + data[120]);
            ((delayFunc)DSP.getFunction(2, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[121] * Math.Pow(2.0, 14.0)) + (data[122] * Math.Pow(2.0, 7.0)) + data[123]);
            ((delayFunc)DSP.getFunction(3, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[124] * Math.Pow(2.0, 14.0)) + (data[125] * Math.Pow(2.0, 7.0)) + data[126]);
            ((delayFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[127] * Math.Pow(2.0, 14.0)) + (data[128] * Math.Pow(2.0, 7.0)) + data[129]);
            ((delayFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[130] * Math.Pow(2.0, 14.0)) + (data[131] * Math.Pow(2.0, 7.0)) + data[132]);
            ((delayFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[133] * Math.Pow(2.0, 14.0)) + (data[134] * Math.Pow(2.0, 7.0)) + data[135]);
            ((delayFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[136] * Math.Pow(2.0, 14.0)) + (data[137] * Math.Pow(2.0, 7.0)) + data[138]);
            ((delayFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[139] * Math.Pow(2.0, 14.0)) + (data[140] * Math.Pow(2.0, 7.0)) + data[141]);
            ((delayFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[142] * Math.Pow(2.0, 14.0)) + (data[143] * Math.Pow(2.0, 7.0)) + data[144]);
            ((delayFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[145] * Math.Pow(2.0, 14.0)) + (data[146] * Math.Pow(2.0, 7.0)) + data[147]);
            ((delayFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.DELAYBASE)).Delay = (Int32)((data[148] * Math.Pow(2.0, 14.0)) + (data[149] * Math.Pow(2.0, 7.0)) + data[150]);

            //HPF
            hpfFunc h;
            // Between the mutes and here, gains 0 to 11 come from byte pairs 43 to 66 as (high*128
            // + low - 8192)/10. For example, 64,0 gives 0.0 and 63,118 gives -1.0. Bytes 67 to 82
            // are not read. Limiters 4 to 11 each take four bytes from 83 to 114: threshold is the
            // byte minus 64 (44 gives -20), ratio is the raw byte, and attack and release are the
            // byte plus one. Delays 0 to 11 take three bytes each from 115 to 150 as b0*16384 +
            // b1*128 + b2, so 1,0,5 gives 16389.
            lpfFunc l;

            //cross 1
            h = (hpfFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.HPF);
            // Each crossover takes six bytes per channel: the HPF frequency pair, the HPF type,
            // the LPF frequency pair and the LPF type. Channels 4 to 11 follow each other from
            // byte 151 to byte 198.
            l = ((lpfFunc)DSP.getFunction(4, DSPFUNCTIONTYPES.LPF));
            // The frequency index is the first byte doubled, plus one if the second byte is
            // nonzero. So 50,0 gives 100, and 50,1 or 50,7 both give 101. Any nonzero second byte
            // counts as one.
            h.hpfFreqIndex = data[151] * 2 + (data[152] == 0 ? 0 : 1);
            // The type byte is cast straight to HPFLPF_TYPE, so any byte value comes through
            // unchanged, including values with no named member.
            h.hpfType = (HPFLPF_TYPE)data[153];
            // The LPF index uses the same doubling rule as the HPF index, applied to bytes 154 and
            // 155.
            l.lpfFreqIndex = data[154] * 2 + (data[155] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[156];

            //cross 2
            h = (hpfFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.HPF);
            // Channel 5 uses bytes 157 to 162 in the same six-byte layout.
            l = ((lpfFunc)DSP.getFunction(5, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[157] * 2 + (data[158] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[159];
            l.lpfFreqIndex = data[160] * 2 + (data[161] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[162];

            //cross 3
            h = (hpfFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.HPF);
            // Channel 6 uses bytes 163 to 168.
            l = ((lpfFunc)DSP.getFunction(6, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[163] * 2 + (data[164] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[165];
            l.lpfFreqIndex = data[166] * 2 + (data[167] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[168];

            //cross 4
            h = (hpfFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.HPF);
            // Channel 7 uses bytes 169 to 174.
            l = ((lpfFunc)DSP.getFunction(7, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[169] * 2 + (data[170] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[171];
            l.lpfFreqIndex = data[172] * 2 + (data[173] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[174];

            //cross 5
            h = (hpfFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.HPF);
            // Channel 8 uses bytes 175 to 180.
            l = ((lpfFunc)DSP.getFunction(8, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[175] * 2 + (data[176] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[177];
            l.lpfFreqIndex = data[178] * 2 + (data[179] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[180];

            //cross 6
            h = (hpfFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.HPF);
            // Channel 9 uses bytes 181 to 186.
            l = ((lpfFunc)DSP.getFunction(9, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[181] * 2 + (data[182] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[183];
            l.lpfFreqIndex = data[184] * 2 + (data[185] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[186];

            //cross 7
            h = (hpfFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.HPF);
            // Channel 10 uses bytes 187 to 192.
            l = ((lpfFunc)DSP.getFunction(10, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[187] * 2 + (data[188] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[189];
            l.lpfFreqIndex = data[190] * 2 + (data[191] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[192];

            //cross 8
            h = (hpfFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.HPF);
            // Channel 11 uses bytes 193 to 198, the last crossover bytes, right before the PEQ6
            // block.
            l = ((lpfFunc)DSP.getFunction(11, DSPFUNCTIONTYPES.LPF));
            h.hpfFreqIndex = data[193] * 2 + (data[194] == 0 ? 0 : 1);
            h.hpfType = (HPFLPF_TYPE)data[195];
            l.lpfFreqIndex = data[196] * 2 + (data[197] == 0 ? 0 : 1);
            l.lpfType = (HPFLPF_TYPE)data[198];

            //PEQ6
            //0
            peqFunc p = (peqFunc)DSP.getFunction(0, DSPFUNCTIONTYPES.PEQ6);
            // Each PEQ6 band takes six bytes: the frequency pair, the Q index, a two-byte level
            // and the type. Band n of PEQ6 k starts at 199 + k*36 + n*6. For example, PEQ6 1 band
            // 0 starts at 235.
            p.getFilter(0).filterIndex = data[199] * 2 + (data[200] == 0 ? 0 : 1);
            // The Q index is the raw byte, with no scaling or offset, unlike the frequency and
            // level fields.
            p.getFilter(0).filterQIndex = data[201];
            // The level is high*128 + low with no offset, unlike the gain fields. So 64,0 gives
            // 8192, and 63,127 gives 8191.
            p.getFilter(0).filterLevel = (Int32)((data[202] * Math.Pow(2.0, 7.0)) + (data[203]));
            // As with the crossover types, the type byte is cast straight to FILTERTYPE.
            p.getFilter(0).filterType = (FILTERTYPE)data[204];

            // Band 1 starts six bytes after band 0, at 205.
            p.getFilter(1).filterIndex = data[205] * 2 + (data[206] == 0 ? 0 : 1);
            p.getFilter(1).filterQIndex = data[207];
            p.getFilter(1).filterLevel = (Int32)((data[208] * Math.Pow(2.0, 7.0)) + (data[209]));
            p.getFilter(1).filterType = (FILTERTYPE)data[210];

            p.getFilter(2).filterIndex = data[211] * 2 + (data[212] == 0 ? 0 : 1);
            p.getFilter(2).filterQIndex = data[213];
            p.getFilter(2).filterLevel = (Int32)((data[214] * Math.Pow(2.0, 7.0)) + (data[215]));
            p.getFilter(2).filterType = (FILTERTYPE)data[216];

            p.getFilter(3).filterIndex = data[217] * 2 + (data[218] == 0 ? 0 : 1);
            p.getFilter(3).filterQIndex = data[219];
            p.getFilter(3).filterLevel = (Int32)((data[220] * Math.Pow(2.0, 7.0)) + (data[221]));
            p.getFilter(3).filterType = (FILTERTYPE)data[222];

            p.getFilter(4).filterIndex = data[223] * 2 + (data[224] == 0 ? 0 : 1);
            p.getFilter(4).filterQIndex = data[225];
            p.getFilter(4).filterLevel = (Int32)((data[226] * Math.Pow(2.0, 7.0)) + (data[227]));
            p.getFilter(4).filterType = (FILTERTYPE)data[228];

            p.getFilter(5).filterIndex = data[229] * 2 + (data[230] == 0 ? 0 : 1);
            p.getFilter(5).filterQIndex = data[231];
            p.getFilter(5).filterLevel = (Int32)((data[232] * Math.Pow(2.0, 7.0)) + (data[233]));
            p.getFilter(5).filterType = (FILTERTYPE)data[234];

            //1
            p = (peqFunc)DSP.getFunction(1, DSPFUNCTIONTYPES.PEQ6);
            // PEQ6 1 covers bytes 235 to 270.
            p.getFilter(0).filterIndex = data[235] * 2 + (data[236] == 0 ? 0 : 1);
            p.getFilter(0).filterQIndex = data[237];
            p.getFilter(0).filterLevel = (Int32)((data[238] * Math.Pow(2.0, 7.0)) + (data[239]));
            p.getFilter(0).filterType = (FILTERTYPE)data[240];

            p.getFilter(1).filterIndex = data[241] * 2 + (data[242] == 0 ? 0 : 1);
            p.getFilter(1).filterQIndex = data[243];
            p.getFilter(1).filterLevel = (Int32)((data[244] * Math.Pow(2.0, 7.0)) + (data[245]));
            p.getFilter(1).filterType = (FILTERTYPE)data[246];

            p.getFilter(2).filterIndex = data[247] * 2 + (data[248] == 0 ? 0 : 1);
            p.getFilter(2).filterQIndex = data[249];
            p.getFilter(2).filterLevel = (Int32)((data[250] * Math.Pow(2.0, 7.0)) + (data[251]));
            p.getFilter(2).filterType = (FILTERTYPE)data[252];

            p.getFilter(3).filterIndex = data[253] * 2 + (data[254] == 0 ? 0 : 1);
            p.getFilter(3).filterQIndex = data[255];
            p.getFilter(3).filterLevel = (Int32)((data[256] * Math.Pow(2.0, 7.0)) + (data[257]));
            p.getFilter(3).filterType = (FILTERTYPE)data[258];

            p.getFilter(4).filterIndex = data[259] * 2 + (data[260] == 0 ? 0 : 1);
            p.getFilter(4).filterQIndex = data[261];
            p.getFilter(4).filterLevel = (Int32)((data[262] * Math.Pow(2.0, 7.0)) + (data[263]));
            p.getFilter(4).filterType = (FILTERTYPE)data[264];

            p.getFilter(5).filterIndex = data[265] * 2 + (data[266] == 0 ? 0 : 1);
            p.getFilter(5).filterQIndex = data[267];
            p.getFilter(5).filterLevel = (Int32)((data[268] * Math.Pow(2.0, 7.0)) + (data[269]));
            p.getFilter(5).filterType = (FILTERTYPE)data[270];

            //2
            p = (peqFunc)DSP.getFunction(2, DSPFUNCTIONTYPES.PEQ6);
            // PEQ6 2 covers bytes 271 to 306.
            p.getFilter(0).filterIndex = data[271] * 2 + (data[272] == 0 ? 0 : 1);
            p.getFilter(0).filterQIndex = data[273];
            p.getFilter(0).filterLevel = (Int32)((data[274] * Math.Pow(2.0, 7.0)) + (data[275]));
            p.getFilter(0).filterType = (FILTERTYPE)data[276];

            p.getFilter(1).filterIndex = data[277] * 2 + (data[278] == 0 ? 0 : 1);
            p.getFilter(1).filterQIndex = data[279];
            p.getFilter(1).filterLevel = (Int32)((data[280] * Math.Pow(2.0, 7.0)) + (data[281]));
            p.getFilter(1).filterType = (FILTERTYPE)data[282];

            p.getFilter(2).filterIndex = data[283] * 2 + (data[284] == 0 ? 0 : 1);
            p.getFilter(2).filterQIndex = data[285];
            p.getFilter(2).filterLevel = (Int32)((data[286] * Math.Pow(2.0, 7.0)) + (data[287]));
            p.getFilter(2).filterType = (FILTERTYPE)data[288];

            p.getFilter(3).filterIndex = data[289] * 2 + (data[290] == 0 ? 0 : 1);
            p.getFilter(3).filterQIndex = data[291];
            p.getFilter(3).filterLevel = (Int32)((data[292] * Math.Pow(2.0, 7.0)) + (data[293]));
            p.getFilter(3).filterType = (FILTERTYPE)data[294];

            p.getFilter(4).filterIndex = data[295] * 2 + (data[296] == 0 ? 0 : 1);
            p.getFilter(4).filterQIndex = data[297];
            p.getFilter(4).filterLevel = (Int32)((data[298] * Math.Pow(2.0, 7.0)) + (data[299]));
            p.getFilter(4).filterType = (FILTERTYPE)data[300];

            p.getFilter(5).filterIndex = data[301] * 2 + (data[302] == 0 ? 0 : 1);
            p.getFilter(5).filterQIndex = data[303];
            p.getFilter(5).filterLevel = (Int32)((data[304] * Math.Pow(2.0, 7.0)) + (data[305]));
            p.getFilter(5).filterType = (FILTERTYPE)data[306];

            //3
            p = (peqFunc)DSP.getFunction(3, DSPFUNCTIONTYPES.PEQ6);
            // PEQ6 3 covers bytes 307 to 342. The PEQ4 data starts at the very next byte.
            p.getFilter(0).filterIndex = data[307] * 2 + (data[308] == 0 ? 0 : 1);
            p.getFilter(0).filterQIndex = data[309];
            p.getFilter(0).filterLevel = (Int32)((data[310] * Math.Pow(2.0, 7.0)) + (data[311]));
            p.getFilter(0).filterType = (FILTERTYPE)data[312];

            p.getFilter(1).filterIndex = data[313] * 2 + (data[314] == 0 ? 0 : 1);
            p.getFilter(1).filterQIndex = data[315];
            p.getFilter(1).filterLevel = (Int32)((data[316] * Math.Pow(2.0, 7.0)) + (data[317]));
            p.getFilter(1).filterType = (FILTERTYPE)data[318];

            p.getFilter(2).filterIndex = data[319] * 2 + (data[320] == 0 ? 0 : 1);
            p.getFilter(2).filterQIndex = data[321];
            p.getFilter(2).filterLevel = (Int32)((data[322] * Math.Pow(2.0, 7.0)) + (data[323]));
            p.getFilter(2).filterType = (FILTERTYPE)data[324];

            p.getFilter(3).filterIndex = data[325] * 2 + (data[326] == 0 ? 0 : 1);
            p.getFilter(3).filterQIndex = data[327];
            p.getFilter(3).filterLevel = (Int32)((data[328] * Math.Pow(2.0, 7.0)) + (data[329]));
            p.getFilter(3).filterType = (FILTERTYPE)data[330];

            p.getFilter(4).filterIndex = data[331] * 2 + (data[332] == 0 ? 0 : 1);
            p.getFilter(4).filterQIndex = data[333];
            p.getFilter(4).filterLevel = (Int32)((data[334] * Math.Pow(2.0, 7.0)) + (data[335]));
            p.getFilter(4).filterType = (FILTERTYPE)data[336];

            // Band 5 of PEQ6 3 ends at byte 342, which is the last fixed offset before the loop.
            p.getFilter(5).filterIndex = data[337] * 2 + (data[338] == 0 ? 0 : 1);
            p.getFilter(5).filterQIndex = data[339];
            p.getFilter(5).filterLevel = (Int32)((data[340] * Math.Pow(2.0, 7.0)) + (data[341]));
            p.getFilter(5).filterType = (FILTERTYPE)data[342];

            //peq4's
            for (int ii = 0; ii < 8; ii++)
            {
                // The loop covers PEQ4 functions 4 to 11. Each has four bands of six bytes, so 24
                // bytes per function, starting at 343. For example, ii=2 and jj=1 read bytes 397
                // to 402. The last pass, ii=7 and jj=3, reads up to byte 534.
                p = (peqFunc)DSP.getFunction(4 + ii, DSPFUNCTIONTYPES.PEQ4);
                for (int jj = 0; jj < 4; jj++)
                {
                    // The same doubling rule as the PEQ6 bands: the first byte times two, plus one
                    // for any nonzero second byte.
                    p.getFilter(jj).filterIndex = data[343 + ii * 24 + jj * 6] * 2 +(data[344 + ii * 24 + jj * 6] == 0 ? 0 : 1);
                    p.getFilter(jj).filterQIndex = data[345 + ii * 24 + jj * 6];
                    // The level is decoded as in the PEQ6 bands, as high*128 + low with no offset.
                    p.getFilter(jj).filterLevel = (Int32)((data[346 + ii * 24 + jj * 6] * Math.Pow(2.0, 7.0)) + (data[347+ ii * 24 + jj * 6]));
                    p.getFilter(jj).filterType = (FILTERTYPE)data[348 + ii * 24 + jj * 6];
                }
            }
        }
    }
}
