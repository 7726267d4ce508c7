/*
 * Imports a binary preset file of fixed layout into a device. The first 848 bytes are read: the
 * first 20 become the working preset name, then four 70-byte input records from byte 20 and eight
 * 68-byte output records from byte 300 are decoded. Each record's channel is located on the DSP
 * that serves it, translated to that DSP's local index, given a fixed function chain (outputs of a
 * proteaCrossover keep theirs), and then filled field by field. Multi-byte fields are
 * little-endian signed values decoded by the two helpers, and each function is written only when
 * the channel holds it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using static CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDSP;
using static CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices.ProteaConverters
{
    public static class C424Convert
    {
        public static void load424CPreset(string filename, DalvitraDevice dev)
        {
            // 848 covers the name (20 bytes), 4 × 70 input bytes and 8 × 68 output bytes, which
            // end at byte 844.
            byte[] buf = new byte[848]; // number of bytes to be read from binary preset file.
            FileStream fs = File.OpenRead(filename);
            BinaryReader reader = new BinaryReader(fs);
            reader.Read(buf, 0, 848);
            // The name is the first 20 bytes as ASCII, including any padding they hold.
            dev.workingPresetName = Encoding.ASCII.GetString(buf, 0, 20);


            // At most four inputs, fewer if the device has fewer.
            for (int input = 0; (input < 4 && input < dev.numberInputChannels()); input++)
            {
                
                // Each input may be served by a different DSP; dev424 is the one serving this
                // input.
                var dev424 = dev.getDSPFromInChan(input);
                // io 1 selects input translation; for a PEMultiAmpDSP starting at channel 0, input
                // 2 stays index 2.
                var index = dev424.translateProtocolChannelNumber(1, input);
                //clear channel
                dev424.clearChannel(index, false);
                // After clearing, inputs get delay in slot 0, gain in slot 1 and a six-band PEQ in
                // slot 2.
                dev424.setFunction(DSPFUNCTIONTYPES.DELAYBASE, index, 0, false);
                dev424.setFunction(DSPFUNCTIONTYPES.PEQ6, index, 2, false);
                dev424.setFunction(DSPFUNCTIONTYPES.GAIN, index, 1, false);

                

                // A PEQ15 is used when the channel has no PEQ6.
                dspFunc func;
                // set EQ Bypass
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ6) 
                    ?? dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ15);
                if (func != null)
                {
                    // Input record offsets from 20 + input × 70: +0 EQ on flag (zero means
                    // bypass), +4 mute, +6 gain, +8 delay, +22 six 8-byte PEQ bands.
                    func.Bypass = buf[20 + input * 70] == 0;
                }

                

                // set Mute
                dev.Inputs(input).Mute = buf[24 + input * 70] != 0;

                // set Gain
                int gain = convert2sCompFormatShort(buf, 26 + input * 70);
                // Gain is stored in tenths: raw -60 gives -6.0.
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.GAIN);
                if (func != null)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)func).gain = (gain / 10.0f);
                }


                //set delay
                long delay = 32768 + convert2sCompFormatLong(buf, 28 + (input * 70));
                // Delay is stored offset by -32768: raw -32768 gives 0 and raw -32000 gives 768.
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.DELAYBASE);
                if (func != null)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.delayFunc)func).Delay = (int)delay;
                }


                
                //set PEQ values
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ6) 
                    ?? dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ15);
                if (func != null)
                {
                    // Each band uses 8 bytes: frequency index, Q index, level and type, each a
                    // signed short.
                    for (int eq = 0; eq < 6; eq++)
                    {
                        // Frequency index 147 gives 1000 and each 24 steps doubles it, so one step
                        // is 1/24 octave: 171 gives 2000 and 123 gives 500.
                        int eqFreq = convert2sCompFormatShort(buf, 42 + 8 * eq + input * 70);
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterFreqFloat = (float)(1000.0 * Math.Pow(2, (eqFreq - 147f) / 24f));

                        // The raw Q value indexes the shared Q table directly, so it must lie
                        // within that table.
                        int eqQ = convert2sCompFormatShort(buf, 44 + 8 * eq + input * 70);
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterQFloat = CalmeVan.Dalvitra_Devices.DSP_Functions.peqfilter._C_IndexToQ[eqQ];

                        // Level is offset by 8192 and stored in tenths: 8192 gives 0.0, 8252 gives
                        // 6.0 and 8132 gives -6.0.
                        int eqLvl = convert2sCompFormatShort(buf, 46 + 8 * eq + input * 70);
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterLeveldB = ((eqLvl - 8192) / 10.0f);

                        int eqType = convert2sCompFormatShort(buf, 48 + 8 * eq + input * 70);
                        // Types 0–4 map to parametric and the four shelves; any other value leaves
                        // the filter's type as it was.
                        switch (eqType)
                        {
                            case 0:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.PARAMETRIC;
                                break;
                            case 1:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.LOWSHELF6;
                                break;
                            case 2:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.LOWSHELF12;
                                break;
                            case 3:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                break;
                            case 4:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                break;
                        }
                    }
                }
                
            }

            

            // Up to eight outputs, fewer if the device has fewer.
            for (int output = 0; (output < 8 && output < dev.numberOutputChannels()); output++)
            {
                
                // slots          0     1    2    3     4      5
                // C424-8 fxns    HPF   LPF  PEQ  Delay  Gain   Limit

                var dev424 = dev.getDSPFromOutChan(output);
                // io 0 selects output translation; for a PEMultiAmpDSP starting at channel 0,
                // output 2 maps to local index 6.
                var index = dev424.translateProtocolChannelNumber(0, output);
                //clear channel
                if (dev is proteaCrossover) { }
                else
                {
                    // Other devices are cleared and given HPF, LPF, PEQ4, delay, gain and limiter
                    // in slots 0–5, matching the slot table above.
                    dev424.clearChannel(index, false);

                    dev424.setFunction(DSPFUNCTIONTYPES.HPF, index, 0, false);
                    dev424.setFunction(DSPFUNCTIONTYPES.LPF, index, 1, false);
                    dev424.setFunction(DSPFUNCTIONTYPES.PEQ4, index, 2, false);
                    dev424.setFunction(DSPFUNCTIONTYPES.DELAYBASE, index, 3, false);
                    dev424.setFunction(DSPFUNCTIONTYPES.GAIN, index, 4, false);
                    dev424.setFunction(DSPFUNCTIONTYPES.LIMITER, index, 5, false);
                }
                




                // mixerFunc and setting mixer input enables...
                int mx = convert2sCompFormatShort(buf, 300 + output * 68);
                // Output record offsets from 300 + output × 68: +0 mixer source, +2 EQ on flag, +4
                // limiter on flag, +6 phase, +8 mute, +10 gain, +12 to +18 limiter threshold,
                // ratio, attack and release, +22 delay, +26 and +28 HPF index and type, +30 and
                // +32 LPF index and type, +34 four 8-byte PEQ bands.
                var mixer = (CalmeVan.Dalvitra_Devices.DSP_Functions.mixerFunc)dev424.getFunction(index, DSPFUNCTIONTYPES.MIXER);
                // Source codes 0–3 pick one of inputs A–D, 4 picks A and B, 5 picks C and D, 6
                // picks all four; other codes leave the mixer enables unchanged.
                switch (mx)
                {
                    case 0:
                        // IN A = 100%
                        mixer.setInputEnable(0, true, false);
                        mixer.setInputEnable(1, false, false);
                        mixer.setInputEnable(2, false, false);
                        mixer.setInputEnable(3, false, false);
                        break;
                    case 1:
                        // IN B = 100%
                        mixer.setInputEnable(0, false, false);
                        mixer.setInputEnable(1, true, false);
                        mixer.setInputEnable(2, false, false);
                        mixer.setInputEnable(3, false, false);
                        break;
                    case 2:
                        // IN C = 100%
                        mixer.setInputEnable(0, false, false);
                        mixer.setInputEnable(1, false, false);
                        mixer.setInputEnable(2, true, false);
                        mixer.setInputEnable(3, false, false);
                        break;
                    case 3:
                        // IN D = 100%
                        mixer.setInputEnable(0, false, false);
                        mixer.setInputEnable(1, false, false);
                        mixer.setInputEnable(2, false, false);
                        mixer.setInputEnable(3, true, false);
                        break;
                    case 4:
                        // IN A&B = 100%
                        mixer.setInputEnable(0, true, false);
                        mixer.setInputEnable(1, true, false);
                        mixer.setInputEnable(2, false, false);
                        mixer.setInputEnable(3, false, false);
                        break;
                    case 5:
                        // IN C&D = 100%
                        mixer.setInputEnable(0, false, false);
                        mixer.setInputEnable(1, false, false);
                        mixer.setInputEnable(2, true, false);
                        mixer.setInputEnable(3, true, false);
                        break;
                    case 6:
                        // IN ABCD = 100%
                        mixer.setInputEnable(0, true, false);
                        mixer.setInputEnable(1, true, false);
                        mixer.setInputEnable(2, true, false);
                        mixer.setInputEnable(3, true, false);
                        break;
                }

                // setting EQ Bypass
                dspFunc func = dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ4) 
                    ?? dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ15);

                if (func != null)
                {
                    // Nonzero means the EQ is active and zero bypasses it, as for inputs.
                    func.Bypass = buf[302 + output * 68] == 0;
                }


                // setting Limiter Bypass
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.LIMITER);
                if (func != null)
                {
                    // Same rule for the limiter: zero bypasses it.
                    func.Bypass = buf[304 + output * 68] == 0;
                }
                

                // setting phase
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.GAIN);
                if (func != null)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)func).phase = (buf[306 + (output * 68)] == 0) ? PHASE.NORMAL : PHASE.INVERTED;
                }


                // setting Mute
                dev.Outputs(output).Mute = buf[308 + output * 68] != 0;

                // func still holds the gain function from the phase step, so gain is set only when
                // that function exists; the raw value is in tenths as for inputs.
                int gain = convert2sCompFormatShort(buf, 310 + output * 68);
                if (func != null)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.gainFunc)func).gain = (gain / 10.0f);
                }


                // setting Limiter
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.LIMITER);
                if (func != null)
                {
                    // Threshold is copied as the raw signed value.
                    int thres = convert2sCompFormatShort(buf, 312 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)func).Threshold = (int)thres;

                    // Ratio is stored one higher than the limiter takes: raw 4 gives 3.
                    int ratio = convert2sCompFormatShort(buf, 314 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)func).Ratio = (byte)((int)ratio - 1);

                    // Attack and release are cast to byte, keeping only the low 8 bits.
                    int attack = convert2sCompFormatShort(buf, 316 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)func).Attack = (byte)((int)attack);

                    int rel = convert2sCompFormatShort(buf, 318 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.limiterFunc)func).Release = (byte)((int)rel);
                }
                

                // Same delay offset as inputs: raw -32768 gives 0.
                long delay = 32768 + convert2sCompFormatLong(buf, 322 + output * 68);
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.DELAYBASE);
                if (func != null)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.delayFunc)func).Delay = (int)delay;
                }

                // Filter frequency and type are raw indexes; the type number is cast straight to
                // HPFLPF_TYPE.
                int freqIndex = convert2sCompFormatShort(buf, 326 + output * 68);
                func = dev424.getFunction(index, DSPFUNCTIONTYPES.HPF);
                if (func != null)
                {
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc)func).hpfFreqIndex = freqIndex;

                    int hpfType = convert2sCompFormatShort(buf, 328 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.hpfFunc)func).hpfType = ((CalmeVan.Dalvitra_Devices.DSP_Functions.HPFLPF_TYPE)hpfType);
                }


                func = dev424.getFunction(index, DSPFUNCTIONTYPES.LPF);
                if (func != null)
                {
                    freqIndex = convert2sCompFormatShort(buf, 330 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc)func).lpfFreqIndex = freqIndex;

                    int lpfType = convert2sCompFormatShort(buf, 332 + output * 68);
                    ((CalmeVan.Dalvitra_Devices.DSP_Functions.lpfFunc)func).lpfType = ((CalmeVan.Dalvitra_Devices.DSP_Functions.HPFLPF_TYPE)lpfType);
                }
                


                func = dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ4)
                    ?? dev424.getFunction(index, DSPFUNCTIONTYPES.PEQ15);
                if (func != null)
                {
                    // Four bands of 8 bytes each, decoded the same way as the input bands.
                    for (int eq = 0; eq < 4; eq++)
                    {
                        int eqFreq = convert2sCompFormatShort(buf, 334 + (8 * eq) + output * 68);
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterFreqFloat = (float)(1000.0 * Math.Pow(2, (eqFreq - 147f) / 24f));

                        int eqQ = convert2sCompFormatShort(buf, 336 + 8 * eq + output * 68);
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterQFloat = CalmeVan.Dalvitra_Devices.DSP_Functions.peqfilter._C_IndexToQ[eqQ];

                        int eqLvl = convert2sCompFormatShort(buf, 338 + 8 * eq + output * 68);
                        ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterLeveldB = ((eqLvl - 8192) / 10.0f);


                        int eqType = convert2sCompFormatShort(buf, 340 + 8 * eq + output * 68);
                        switch (eqType)
                        {
                            case 0:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.PARAMETRIC;
                                break;
                            case 1:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.LOWSHELF6;
                                break;
                            case 2:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.LOWSHELF12;
                                break;
                            case 3:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                break;
                            case 4:
                                ((CalmeVan.Dalvitra_Devices.DSP_Functions.peqFunc)func).getFilter(eq).filterType = CalmeVan.Dalvitra_Devices.DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                break;
                            default:
                                break;
                        }

                    }
                }
                

            }

            

            // Closing the reader and then the stream releases the file.
            reader.Close();
            fs.Close();
        }

        /// <summary>
        /// Takes two bytes from buffer and converts into signed integer. Used to convert 2's complement format.
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private static int convert2sCompFormatShort(byte[] buf, int startIndex)
        {
            // Little-endian, low byte first. Example: bytes C4 FF give 65476, which becomes -60;
            // bytes 10 00 give 16.
            int number = (buf[startIndex + 1] * 256) + (buf[startIndex]);
            // Values above 32768 are made negative by taking their distance from 65536: 65535
            // becomes -1.
            if (number > 32768)
            {
                number = 65535 - number + 1;
                number *= -1;
            }
            return number;
        }

        /// <summary>
        /// Takes four bytes from buffer and converts into signed integer. Used to convert 2's complement format.
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private static long convert2sCompFormatLong(byte[] buf, int startIndex)
        {
            // Four little-endian bytes; Math.Pow gives double weights, so the sum is built as a
            // double and cast back to long.
            long number = (long)((buf[startIndex + 3] * Math.Pow(2, 24)) + (buf[startIndex + 2] * Math.Pow(2, 16)) + (buf[startIndex + 1] * 256) + (buf[startIndex]));
            // Values above 2^31 become negative: bytes 00 80 FF FF give 4294934528, which becomes
            // -32768, the raw delay that decodes to 0.
            if (number > 2147483648)
            {
                number = 4294967295 - number + 1;
                number *= -1;
            }
            return number;
        }


    }
}
