/*
 * Part of proteaCrossover that decodes received DSP messages into the device's DSP function
 * objects. Each parser reads a selector from data[7] and maps it to a channel, and for some blocks
 * to a filter or sub-parameter. Channels at or beyond DSP.Channels are ignored. Values are then
 * decoded from the following bytes, several of which combine 7-bit groups.
 */
using GalraZo;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Delegates;
using System;
using static CalmeVan.CalmeVanConstants;
using delayFunc = CalmeVan.Dalvitra_Devices.DSP_Functions.delayFunc;
using lpfFunc = CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc;
using hpfFunc = CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        private void _parseDelayMsg(byte[] data)
        {
            int channelNum = data[7];
            if (channelNum < DSP.Channels)
            {
                // Three 7-bit bytes, most significant first: data[8] * 16384 + data[9] * 128 +
                // data[10]. For example, bytes 0, 1, 2 give 130.
                int delay = data[8] * (int)Math.Pow(2, 14) + data[9] * (int)Math.Pow(2, 7) + data[10];
                ((delayFunc)DSP.getFunction(channelNum, DSPFUNCTIONTYPES.DELAYBASE)).Delay = delay;
            }
        }
        private void _parseCrossoverMsg(byte[] data)
        {
            // Crossover selectors come in pairs from channel 4 upward: an even selector sets the
            // high-pass filter and an odd one the low-pass filter. For example, selector 3 gives
            // channel 3 / 2 + 4 = 5, low-pass.
            int channelNum = data[7] / 2 + 4;
            int offset = data[7] % 2;
            if (channelNum < DSP.Channels)
            {
                if (offset == 0)
                {
                    hpfFunc filt = (hpfFunc)DSP.getFunction(channelNum, DSPFUNCTIONTYPES.HPF);
                    hpfFunc filt2 = filt;
                    // The frequency index is data[8] * 2, plus 1 when data[9] is non-zero. For
                    // example, 10 and 1 give 21.
                    filt2.hpfFreqIndex = data[8] * 2 + (data[9] == 0 ? 0 : 1);
                    filt.hpfType = (HPFLPF_TYPE)data[10];
                }
                else
                {
                    lpfFunc lpf = (lpfFunc)DSP.getFunction(channelNum, DSPFUNCTIONTYPES.LPF);
                    lpfFunc lpf2 = lpf;
                    lpf2.lpfFreqIndex = data[8] * 2 + (data[9] == 0 ? 0 : 1);
                    lpf.lpfType = (HPFLPF_TYPE)data[10];
                }
            }
        }
        private void _parsePeqMsg(byte[] data)
        {
            int paramNum = data[7];
            int channelNum = 0;
            // Selectors 0–23 cover channels 0–3 with six PEQ filters each (13 → channel 2, filter
            // 1). From 24 up, four filters each cover channels from 4 upward (30 → (30 - 24) / 4 +
            // 4 = channel 5, filter 2).
            if (paramNum > 23)
            {
                channelNum = (paramNum - 24) / 4 + 4;
                paramNum = (paramNum - 24) % 4;
            }
            else
            {
                channelNum = paramNum / 6;
                paramNum %= 6;
            }
            if (channelNum < DSP.Channels)
            {
                peqfilter filt = channelNum < 4 ? ((peqFunc)DSP.getFunction(channelNum, DSPFUNCTIONTYPES.PEQ6)).getFilter(paramNum) :
                    ((peqFunc)DSP.getFunction(channelNum, DSPFUNCTIONTYPES.PEQ4)).getFilter(paramNum);
                filt.filterIndex = data[8] * 2 + (data[9] == 0 ? 0 : 1);
                filt.filterQIndex = data[10];
                // The level combines two 7-bit bytes: data[11] * 128 + data[12].
                filt.filterLevel = (int)(data[11] * Math.Pow(2, 7) + data[12]);
                filt.filterType = (FILTERTYPE)data[13];
            }
        }
        private struct _txMsgStruct
        {
            public byte[] msg;
            public int retryDelay, retryAttempts;
        }
    }
}
