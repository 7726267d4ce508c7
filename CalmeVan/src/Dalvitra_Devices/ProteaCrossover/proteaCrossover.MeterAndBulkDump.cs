/*
 * Decodes two kinds of incoming device messages into state. A meter message is turned into level
 * and clip flags on the four inputs and eight outputs, then into gain-reduction and input readings
 * on the eight limiter functions, numbered 4 to 11 in the DSP. A bulk dump message is written,
 * byte for byte, to a temporary file.
 */
using CalmeVan;
using System;
using System.IO;


namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        /// <summary>
        /// Reads fixed offsets from data: bytes 7–10 for inputs, 11–18 for outputs and 19–26 for
        /// limiters, so data must hold at least 27 bytes. In each level byte the low six bits carry
        /// the level and bit 0x40 carries clip; other bits are ignored. A level value n above zero
        /// maps to n − 43, so 37 gives −6 and 63 gives 20. Zero maps to the floor of −82.
        /// </summary>
        private void _parseMeterMsg(byte[] data)
        {
            //if we had any trasnmitted messages, they all sholud have been responded to (it doesn't mean the responses are right)
            if (txMsgs.Count > 0)
            {
                // Runs before any meter decoding, and only when sent messages are still pending.
                _checkTxReply(new byte[] { 0xD0 }, 1);
            }

            //inputs
            if ((data[7] & 0x3F) > 0)
                _inputs[0].Level = (data[7] & 0x3F) - 43;
            else
                _inputs[0].Level = -82;
            _inputs[0].Clip = (data[7] & 0x40) != 0;
            // Same level and clip decoding as input 0, for input 1 from data[8].
            if ((data[8] & 0x3F) > 0)
                _inputs[1].Level = (data[8] & 0x3F) - 43;
            else
                _inputs[1].Level = -82;
            _inputs[1].Clip = (data[8] & 0x40) != 0;
            if ((data[9] & 0x3F) > 0)
                _inputs[2].Level = (data[9] & 0x3F) - 43;
            else
                _inputs[2].Level = -82;
            _inputs[2].Clip = (data[9] & 0x40) != 0;
            if ((data[10] & 0x3F) > 0)
                _inputs[3].Level = (data[10] & 0x3F) - 43;
            else
                _inputs[3].Level = -82;
            _inputs[3].Clip = (data[10] & 0x40) != 0;

            //outputs
            _outputs[0].Clip = (data[11] & 0x40) != 0;
            // Outputs set clip before level, unlike inputs, but the two fields are independent, so
            // the order has no effect.
            if ((data[11] & 0x3F) > 0)
                _outputs[0].Level = (data[11] & 0x3F) - 43;
            else
                _outputs[0].Level = -82;

            _outputs[1].Clip = (data[12] & 0x40) != 0;
            if ((data[12] & 0x3F) > 0)
                _outputs[1].Level = (data[12] & 0x3F) - 43;
            else
                _outputs[1].Level = -82;

            _outputs[2].Clip = (data[13] & 0x40) != 0;
            if ((data[13] & 0x3F) > 0)
                _outputs[2].Level = (data[13] & 0x3F) - 43;
            else
                _outputs[2].Level = -82;

            _outputs[3].Clip = (data[14] & 0x40) != 0;
            if ((data[14] & 0x3F) > 0)
                _outputs[3].Level = (data[14] & 0x3F) - 43;
            else
                _outputs[3].Level = -82;

            _outputs[4].Clip = (data[15] & 0x40) != 0;
            if ((data[15] & 0x3F) > 0)
                _outputs[4].Level = (data[15] & 0x3F) - 43;
            else
                _outputs[4].Level = -82;

            _outputs[5].Clip = (data[16] & 0x40) != 0;
            if ((data[16] & 0x3F) > 0)
                _outputs[5].Level = (data[16] & 0x3F) - 43;
            else
                _outputs[5].Level = -82;

            _outputs[6].Clip = (data[17] & 0x40) != 0;
            if ((data[17] & 0x3F) > 0)
                _outputs[6].Level = (data[17] & 0x3F) - 43;
            else
                _outputs[6].Level = -82;

            _outputs[7].Clip = (data[18] & 0x40) != 0;
            if ((data[18] & 0x3F) > 0)
                _outputs[7].Level = (data[18] & 0x3F) - 43;
            else
                _outputs[7].Level = -82;

            //limiters
            DSP_Functions.limiterFunc fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            // Stores the limiter's raw byte as a negative dB value, so a byte of 3 gives −3.
            fn_limiter.Meter_gainRed_dB = -1 * data[19];
            // Works back to the limiter's input by adding the reduction to output 1's level. For
            // example, output −6 and reduction −3 give −6 − (−3) = −3. The output levels must
            // already be decoded above for this to be valid.
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[0].Level - fn_limiter.Meter_gainRed_dB);

            // Limiter function 5 pairs with output 2 and data[20]. The same pattern repeats
            // through function 11, output 8 and data[26].
            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(5, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[20];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[1].Level - fn_limiter.Meter_gainRed_dB);

            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(6, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[21];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[2].Level - fn_limiter.Meter_gainRed_dB);

            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(7, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[22];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[3].Level - fn_limiter.Meter_gainRed_dB);

            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(8, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[23];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[4].Level - fn_limiter.Meter_gainRed_dB);

            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(9, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[24];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[5].Level - fn_limiter.Meter_gainRed_dB);

            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(10, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[25];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[6].Level - fn_limiter.Meter_gainRed_dB);

            fn_limiter = (DSP_Functions.limiterFunc)DSP.getFunction(11, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
            fn_limiter.Meter_gainRed_dB = -1 * data[26];
            fn_limiter.Meter_input_dBu = (Int32)(_outputs[7].Level - fn_limiter.Meter_gainRed_dB);
        }

        /// <summary>
        /// Saves the whole dump message unparsed, header bytes included, for use elsewhere through
        /// tempBulkSaveFilename.
        /// </summary>
        private void _parseBulkDumpMsg(byte[] data)
        {
            // FileMode.Create makes a new file or truncates an existing one, so each dump replaces
            // the previous one.
            BinaryWriter outfile = new BinaryWriter(new FileStream(tempBulkSaveFilename, FileMode.Create));
            outfile.Write(data, 0, data.Length);
            outfile.Close();
        }

    }
}
