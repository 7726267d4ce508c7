/*
 * Loads a binary preset file into a DalvitraDevice, overwriting its working preset name, channel
 * names, mutes and DSP settings in place. The whole file is read into one fixed-size buffer. The
 * name and, for NE2424M devices, the header flags come first. Then every input channel and every
 * output channel is rebuilt from fixed byte offsets. For each channel the code gets the owning
 * DSP, translates the channel number, clears it and places a fixed chain of functions in numbered
 * slots. It then fetches each function back and copies decoded bytes into it. Multi-byte fields
 * are little-endian, and levels use offset encodings rather than sign bits.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CalmeVan.Dalvitra_Devices.ProteaConverters
{
    /// <summary>
    /// Has no fields and keeps no state between calls; everything a load needs lives in the local
    /// buffer of one call.
    /// </summary>
    public static class M2424Convert
    {
        /// <summary>
        /// Returns nothing and reports nothing; the device object is the only output. A missing or
        /// unreadable file makes OpenRead throw before the device is touched. The device must not
        /// be null. Each channel is cleared and rebuilt, so settings not covered by the file are
        /// whatever the freshly placed functions start with.
        /// </summary>
        public static void load2424MPreset(string filename, DalvitraDevice dev)
        {
            // The buffer is zero-filled on creation. If the file is shorter than 10847 bytes, the
            // unread tail stays zero and decodes as zero values. If it is longer, only the first
            // 10847 bytes are read.
            byte[] presetdata = new byte[10847];
            
            // The stream and reader stay open for the whole method and are closed only at the very
            // end, after both channel loops have run.
            FileStream pFile = System.IO.File.OpenRead(filename);
            BinaryReader br = new BinaryReader(pFile);

            // read all the data into the buffer
            br.Read(presetdata, 0x00, 10847);
            // Bytes 4 to 23 become the name as-is. ASCII decoding does not trim, so padding bytes
            // such as NULs stay in the string.
            dev.workingPresetName = ASCIIEncoding.ASCII.GetString(presetdata, 4, 20);

            // Only NE2424M devices take the header flags. Other device types skip straight to the
            // channel loops.
            if (dev is NE2424M.NE2424MDevice)
            {
                NE2424M.NE2424MDevice dev_2424m = (NE2424M.NE2424MDevice)dev;
                // Any nonzero byte at 0x18 disables the front-panel switch, and zero enables it.
                dev_2424m.FrontPanelSwicthDisable = (presetdata[0x18] != 0);

                // The card-slot flags are written only while the device is offline. When it is
                // online, the eight installed flags keep their current values.
                if (dev_2424m.deviceAccess.Offline == true)
                {
                    // Each of the four bytes 0x1C, 0x1E, 0x20 and 0x22 marks a slot: 1 means an
                    // input card and 2 means an output card. The mapping runs in opposite
                    // directions. For example, byte 0x1C = 2 sets outputs17_20 and clears
                    // inputs5_8. A value other than 1 or 2 clears both flags tied to that byte.
                    dev_2424m.inputs5_8installed = (presetdata[0x1c] == 1);
                    dev_2424m.inputs9_12installed = (presetdata[0x1e] == 1);
                    dev_2424m.inputs13_16installed = (presetdata[0x20] == 1);
                    dev_2424m.inputs17_20installed = (presetdata[0x22] == 1);
                    dev_2424m.outputs5_8installed = (presetdata[0x22] == 2);
                    dev_2424m.outputs9_12installed = (presetdata[0x20] == 2);
                    dev_2424m.outputs13_16installed = (presetdata[0x1e] == 2);
                    dev_2424m.outputs17_20installed = (presetdata[0x1c] == 2);
                }
            }
            // go thru each channel
            for (int channel = 0; channel < 20 && channel < dev.numberInputChannels(); channel++)
            {
                // Each input channel's fields sit at a fixed offset plus channel * 216. The name
                // at 0x24 starts each 216-byte stride, so channel 1's name is at 0x24 + 216 =
                // 0xFC. The loop stops at 20 or at the device's input count, whichever is smaller.
                // Records past the device's count are never read.
                DalvitraDSP dsp = dev.getDSPFromInChan(channel);
                // Input channels pass 1 as the first argument here, while the output loop passes
                // 0. The translated number o is the one every DSP call below uses.
                int o = dsp.translateProtocolChannelNumber(1, channel);
                // This runs before any setFunction call, so the slot placements below apply to a
                // channel that has just been cleared.
                dsp.clearChannel(o, false);

                // Input chain slots: GAIN in slot 1 and DELAYEXTRA in slot 2, then the EQ from
                // slot 3. With PEQ15, GATE, AUTOLEVELER and DUCKER take slots 4 to 6. In the PEQ10
                // plus PEQ6 chain the EQ takes two slots, which pushes those three to slots 5 to
                // 7.
                dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN, o, 1, false);
                dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA, o, 2, false);
                // This flag decides both which functions are placed here and which EQ branch
                // decodes the 15 stored bands further down.
                if (dsp.peq15Supported)
                {
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15, o, 3, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.GATE, o, 4, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER, o, 5, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER, o, 6, false);
                }
                else
                {
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10, o, 3, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6, o, 4, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.GATE, o, 5, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER, o, 6, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER, o, 7, false);
                }

                // setup the name
                dev.Inputs(channel).Name = System.Text.ASCIIEncoding.ASCII.GetString(presetdata, 0x24 + (channel * 216), 20);

                // preamp function
                DSP_Functions.preampFunc preamp = (DSP_Functions.preampFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PREAMP);
                // PREAMP is not placed by any setFunction call above. It is decoded only if
                // getFunction returns one for this channel.
                if(preamp != null)
                {
                   // Only the raw values 0, 20, 40 and 60 map to a preamp level. Any other byte
                   // leaves the gain level as it was.
                   switch(presetdata[0x38 + channel * 216])
                   {
                       case 0:
                           preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_0DB;
                           break;
                       case 20:
                           preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_20DB;
                           break;
                       case 40:
                           preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_40DB;
                           break;
                       case 60:
                           preamp.gain = DSP_Functions.preampFunc.PREAMP_LEVEL.PREAMP_60DB;
                           break;
                   }
                   // Any nonzero byte at channel offset 0x3A turns phantom power on.
                   preamp.phantomPower = (presetdata[0x3a + (channel * 216)] != 0);

                }

                //Gain function
                DSP_Functions.gainFunc gain = (DSP_Functions.gainFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
                if (gain != null)
                {
                    // The two bytes form a little-endian value g, which becomes (g - 8192) / 10.
                    // For example, bytes 0x00 and 0x20 give g = 8192, which decodes to 0.0. A
                    // value of g = 8292 gives +10.0, and g = 7992 gives -20.0.
                    int g = (presetdata[0x3c + (channel * 216)] + (presetdata[0x3d + (channel * 216)] * 256));
                    float gainfloat = (float)(((g - 8192.0f) / 10.0f));
                    gain.gain = gainfloat;
                    // A zero byte at 0x3E means normal phase, and any other value means inverted.
                    gain.phase = presetdata[0x3e + (channel * 216)] == 0 ? CalmeVanConstants.PHASE.NORMAL : CalmeVanConstants.PHASE.INVERTED;

                    // Mute is set only inside this block, so if the channel has no GAIN function
                    // its mute flag stays unchanged.
                    dev.Inputs(channel).Mute = (presetdata[0x40 + channel * 216] != 0);
                }

                // delay function
                DSP_Functions.delayFunc delay = (DSP_Functions.delayFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA);
                if (delay != null)
                {

                    // The delay is stored as an unsigned little-endian value offset by 32768.
                    // Bytes 0x64 and 0x80 give 32868, which decodes to 100. A raw value of 0
                    // decodes to -32768.
                    int delayVal = ((presetdata[0x42 + channel * 216]) + (presetdata[0x43 + channel * 216] * 256));
                    delay.Delay = (int)((long)delayVal - (long)32768);
                }

                // peq15
                if (dsp.peq15Supported == true)
                {
                    // PEQ15 path: all 15 stored bands go to a single function, using filter
                    // indexes 0 to 14.
                    DSP_Functions.peqFunc peq = (DSP_Functions.peqFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15);
                    if (peq != null)
                    {
                        // The band-set byte works as an enable flag: 0 bypasses the whole EQ. The
                        // per-filter bytes below work the other way round, where nonzero means
                        // bypassed.
                        peq.Bypass = (presetdata[0x46 + channel * 216] == 0);

                        // Per-filter bypass bytes use a 2-byte stride from 0x48. Fifteen of them
                        // end just before 0x66, where the band parameters begin.
                        for (int i = 0; i < 15; i++)
                            peq.getFilter(i).FilterBypass = (presetdata[0x48 + channel * 216 + (i * 2)] != 0);


                        // Each band has an 8-byte block starting at 0x66 + i * 8. It holds the
                        // frequency as a little-endian raw value at +0, the Q index byte at +2,
                        // the level at +4 and the type byte at +6. Band 14's type byte is at 0xDC,
                        // just before the gate fields at 0xDE.
                        for (int i = 0; i < 15; i++)
                        {
                            // filter freq
                            peq.getFilter(i).filterFreq = (int)(presetdata[0x66 + channel * 216 + (i * 8)] + presetdata[0x67 + channel * 216 + (i * 8)]*256);

                            // filter Q Index
                            peq.getFilter(i).filterQIndex = presetdata[0x68 + channel * 216 + (i * 8)];

                            // level
                            int l = presetdata[0x6a + channel * 216 + (i * 8)] + presetdata[0x6b + channel * 216 + (i * 8)] * 256;
                            // Levels use the same offset encoding as channel gain. For example, l
                            // = 8162 gives (8162 - 8192) / 10 = -3.0.
                            float levelfloat = (float)(((l - 8192.0f) / 10.0f));
                            peq.getFilter(i).filterLevelFloatdB = levelfloat;

                            // filter Type
                            switch (presetdata[0x6c + channel * 216 + (i * 8)])
                            {
                                // Type bytes 0 to 5 are mapped. Any other value leaves the
                                // filter's type as it was.
                                case 0: //Parametric
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.PARAMETRIC;
                                    break;
                                case 1: // Low Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF6;
                                    break;
                                case 2: // Low Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF12;
                                    break;
                                case 3:// High Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                    break;
                                case 4: // High Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                    break;
                                case 5: // All Pass
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.ALLPASS;
                                    break;
                            }
                        }
                    }
                }
                else
                {
                   // Split path: stored bands 0 to 9 go to PEQ10 filters 0 to 9, and stored bands
                   // 10 to 14 go to PEQ6 filters 0 to 4.
                   DSP_Functions.peqFunc peq = (DSP_Functions.peqFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10);
                   DSP_Functions.peqFunc peq6 = (DSP_Functions.peqFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6);
                   
                   // If either function is missing, none of the 15 stored bands is applied to this
                   // channel.
                   if(peq != null && peq6 != null)
                   {
                        //bypass
                        peq.Bypass = (presetdata[0x46+channel*216] == 0);
                        // Both EQ functions share the single stored bypass byte.
                        peq6.Bypass = peq.Bypass;

                        for(int i=0;i<10;i++)
                            peq.getFilter(i).FilterBypass = (presetdata[0x48 + channel * 216 + (i * 2)] != 0);
                        // The buffer offset uses the stored band index i, while the PEQ6 filter
                        // index is i - 10. For example, stored band 12 reads byte 0x48 + 24 and
                        // writes PEQ6 filter 2.
                        for (int i = 10; i < 15; i++)
                            peq6.getFilter(i-10).FilterBypass = (presetdata[0x48 + channel * 216 + (i * 2)] != 0);

                        // Same 8-byte band layout and decoding as the PEQ15 path, limited to the
                        // first ten bands.
                        for (int i = 0; i < 10; i++)
                        {
                            // filter freq
                            peq.getFilter(i).filterFreq = (int)(presetdata[0x66 + channel * 216 + (i * 8)] + presetdata[0x67 + channel * 216 + (i * 8)]*256);

                            // filter Q Index
                            peq.getFilter(i).filterQIndex = presetdata[0x68 + channel * 216 + (i * 8)];

                            // level
                            int l = presetdata[0x6a + channel * 216 + (i * 8)] + presetdata[0x6b + channel * 216 + (i * 8)] * 256;
                            float levelfloat = (float)(((l - 8192.0f) / 10.0f));
                            peq.getFilter(i).filterLevelFloatdB = levelfloat;

                            // filter Type
                            switch (presetdata[0x6c + channel * 216 + (i * 8)])
                            {
                                case 0: //Parametric
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.PARAMETRIC;
                                    break;
                                case 1: // Low Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF6;
                                    break;
                                case 2: // Low Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF12;
                                    break;
                                case 3:// High Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                    break;
                                case 4: // High Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                    break;
                                case 5: // All Pass
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.ALLPASS;
                                    break;
                            }


                        }
                        // PEQ6
                        for (int i = 10; i < 15; i++)
                        {
                            // filter freq
                            peq6.getFilter(i-10).filterFreq = (int)(presetdata[0x66 + channel * 216 + (i * 8)] + presetdata[0x67 + channel * 216 + (i * 8)]*256);

                            // filter Q Index
                            peq6.getFilter(i-10).filterQIndex = presetdata[0x68 + channel * 216 + (i * 8)];

                            // level
                            int l = presetdata[0x6a + channel * 216 + (i * 8)] + presetdata[0x6b + channel * 216 + (i * 8)] * 256;
                            // Same level encoding as the other bands. Band 10's block starts at
                            // 0x66 + 80 = 0xB6.
                            float levelfloat = (float)(((l - 8192.0f) / 10.0f));
                            peq6.getFilter(i-10).filterLevelFloatdB = levelfloat;

                            // filter Type
                            switch (presetdata[0x6c + channel * 216 + (i * 8)])
                            {
                                case 0: //Parametric
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.PARAMETRIC;
                                    break;
                                case 1: // Low Shelf 6dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.LOWSHELF6;
                                    break;
                                case 2: // Low Shelf 12dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.LOWSHELF12;
                                    break;
                                case 3:// High Shelf 6dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                    break;
                                case 4: // High Shelf 12dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                    break;
                                case 5: // All Pass
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.ALLPASS;
                                    break;
                            }


                        }
                   }
                }

                // gate
                DSP_Functions.gateFunc gate = (DSP_Functions.gateFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.GATE);
                // Gate fields occupy even offsets from 0xDE to 0xE6 within the channel stride.
                if(gate != null)
                {
                    // Threshold and range subtract 100 from the raw byte. For example, a byte of
                    // 60 gives -40, and 100 gives 0. The byte range 0 to 255 maps to -100 to 155.
                    gate.Threshold = (int)(presetdata[0xde+ channel * 216] - 100);
                    gate.Range = (int)(presetdata[0xe0 + channel * 216] - 100);
                    // Attack and release are copied as raw byte values, with no scaling.
                    gate.Attack = (int)(presetdata[0xe2 + channel * 216]);
                    gate.Release = (int)(presetdata[0xe4 + channel * 216] );
                    // As with the EQ, a zero byte bypasses the gate.
                    gate.Bypass = (presetdata[0xe6 + channel * 216] == 0);
                }

                //autoLeveler
                DSP_Functions.autoLevelerFunc autoLeveler = (DSP_Functions.autoLevelerFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER);
                if (autoLeveler != null)
                {
                    // Target and threshold-below-target use the same minus-100 encoding. For
                    // example, a target byte of 80 gives -20.
                    autoLeveler.Target = (int)(presetdata[0xe8 + channel * 216] - 100);
                    autoLeveler.ThresholdBelowTarget = (int)(presetdata[0xea + channel * 216] - 100);
                    autoLeveler.Ratio = (int)(presetdata[0xec + channel * 216]);
                    // One byte holds two rates. The high nibble is the decrease rate and the low
                    // nibble is the increase rate. For example, 0x35 (53) gives 53 / 16 = 3 and 53
                    // % 16 = 5.
                    autoLeveler.GainDecreaseRate = (int)(presetdata[0xee + channel * 216]/16);
                    autoLeveler.GainIncreaseRate = (int)(presetdata[0xee + channel * 216]%16);
                    autoLeveler.HoldTime = (int)(presetdata[0xf0 + channel * 216]);
                    // A zero byte at 0xF2 bypasses the auto-leveler.
                    autoLeveler.Bypass = (presetdata[0xf2 + channel * 216] == 0);
                }

                //ducker
                DSP_Functions.duckerFunc ducker = (DSP_Functions.duckerFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.DUCKER);
                if (ducker != null)
                {
                    // Threshold uses the minus-100 encoding.
                    ducker.Threshold = (int)(presetdata[0xf4 + channel * 216] - 100);
                    // The sign is flipped after subtracting 100. A byte of 80 gives (80 - 100) *
                    // -1 = 20, and a byte of 120 gives -20.
                    ducker.Depth = (int)((presetdata[0xf6 + channel * 216] - 100) * -1); //Set the lower priority depth positive. M2424 will take abs value anyways
                    ducker.Release = (int)(presetdata[0xf8 + channel * 216]);
                    // Mode byte 0 bypasses the ducker and leaves its type as it was. Bytes 1 to 4
                    // enable it and set the type. Any other value leaves both bypass and type
                    // unchanged.
                    switch (presetdata[0xfa+channel*216])
                    {
                        case 0:
                            ducker.Bypass = true; // off
                            break;
                        case 1: // High Priority
                            ducker.Bypass = false; 
                            ducker.duckerType = DSP_Functions.duckerFunc.DUCKERTYPE.HIGHPRIORITY;
                            break;
                        case 2: // Low Priority
                            ducker.Bypass = false; 
                            ducker.duckerType = DSP_Functions.duckerFunc.DUCKERTYPE.LOWPRIORITY;
                            break;
                        case 3: //Program
                            ducker.Bypass = false;
                            ducker.duckerType = DSP_Functions.duckerFunc.DUCKERTYPE.PROGRAM;
                            break;
                        case 4: //Filibus
                            ducker.Bypass = false;
                            ducker.duckerType = DSP_Functions.duckerFunc.DUCKERTYPE.FILIBUSTER;
                            break;
                    }
                }






            }


            // Outputs
            for (int channel = 0; channel < 20 && channel < dev.numberOutputChannels(); channel++)
            {
                // Each output channel's fields use offsets plus channel * 324. The base 0x1104
                // equals 0x24 + 20 * 216, the first byte after twenty input strides. The loop
                // stops at 20 or at the device's output count, whichever is smaller.
                DalvitraDSP dsp = dev.getDSPFromOutChan(channel);
                // Output channels pass 0 as the first argument, where the input loop passes 1.
                int o = dsp.translateProtocolChannelNumber(0, channel);
                dsp.clearChannel(o, false);

                // Output chain slots: HPF 0, LPF 1 and DELAYEXTRA 2, then the EQ from slot 3. GAIN
                // and LIMITER follow in slots 4 and 5 with PEQ15, or in 5 and 6 in the split
                // chain.
                dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.HPF, o, 0, false);
                dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.LPF, o, 1, false);
                dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA, o, 2, false);
                if (dsp.peq15Supported)
                {
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15, o, 3, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN, o, 4, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER, o, 5, false);

                }
                else
                {
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10, o, 3, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6, o, 4, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN, o, 5, false);
                    dsp.setFunction(CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER, o, 6, false);

                }

                // get name
                dev.Outputs(channel).Name = System.Text.ASCIIEncoding.ASCII.GetString(presetdata, 0x1104 + channel * 324, 20);

                // mixer
                DSP_Functions.mixerFunc mix = (DSP_Functions.mixerFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
                // MIXER is not placed by the setFunction calls above. Its rows are applied only if
                // getFunction returns one.
                if (mix != null)
                {
                    // One row per input channel, each 6 bytes from 0x1118 (20 bytes after the
                    // output name), holding the level at +0. A nonzero level byte becomes byte -
                    // 51: 51 gives 0 and 61 gives +10. A zero byte is sent as -100 instead.
                    for (int rtrChannel = 0; rtrChannel < 20 && rtrChannel < dev.numberInputChannels(); rtrChannel++)
                    {

                        // if this row is on
                        if (presetdata[0x1118 + channel * 324 + (rtrChannel * 6)] != 0)
                            mix.setInputdBGain(rtrChannel, presetdata[0x1118 + channel * 324 + (rtrChannel * 6)] - 51, false);
                        else
                            mix.setInputdBGain(rtrChannel, -100, false);

                        // Mute is at row offset +2 and enable at +4. For both, any nonzero byte
                        // means true.
                        mix.setInputMute(rtrChannel, presetdata[0x111a + channel * 324 + (rtrChannel * 6)] != 0, false);
                        mix.setInputEnable(rtrChannel, presetdata[0x111c + channel * 324 + (rtrChannel * 6)] != 0, false);


                    }

                }

                // hpf
                DSP_Functions.hpfFunc hpf = (DSP_Functions.hpfFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.HPF);
                // HPF frequency is a raw little-endian value at 0x1230. Type bytes 0 to 10 are
                // mapped, and any other value leaves the type as it was.
                if (hpf != null)
                {
                    // freq
                    hpf.hpfFreq = (int)(presetdata[0x1230 + channel * 324] + presetdata[0x1231 + channel * 324] * 256);
                    // type
                    switch (presetdata[0x1232 + channel * 324])
                    {
                            //
                            // here we are converting the M2424 filter type to the Protea filter type
                            // slightly different, but the end result sounds the same
                            //

                            // 6dB/oct
                        case 0: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BW12;
                            break;
                            //12dB/oct BS
                        case 1: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BS12;
                            break;
                            //12dB/oct LR
                        case 2: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.LR12;
                            break;
                            //18dB/oct BW+LR
                        case 3: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BWLR18;
                            break;
                            //18dB/oct BS
                        case 4: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BS18;
                            break;
                            //24dB/oct BW
                        case 5: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BW24;
                            break;
                            //24dB/oct BS
                        case 6: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BS24;
                            break;
                            //24dB/oct LR
                        case 7: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.LR24;
                            break;
                            //48dB/oct BW
                        case 8: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BW48;
                            break;
                            //48dB/oct BS
                        case 9: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.BS48;
                            break;
                            //48dB/oct LR
                        case 10: hpf.hpfType = DSP_Functions.HPFLPF_TYPE.LR48;
                            break;
                    }
                }

                // lpf
                DSP_Functions.lpfFunc lpf = (DSP_Functions.lpfFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.LPF);
                // LPF uses the same layout at 0x1234 and the same type table as the HPF. Any
                // unmapped byte leaves the type unchanged.
                if (lpf != null)
                {
                    // freq
                    lpf.lpfFreq = (int)(presetdata[0x1234 + channel * 324] + presetdata[0x1235 + channel * 324] * 256);
                    // type
                    switch (presetdata[0x1236 + channel * 324])
                    {
                            //
                            // here we are converting the M2424 filter type to the Protea filter type
                            // slightly different, but the end result sounds the same
                            //

                            // 6dB/oct
                        case 0: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BW12;
                            break;
                            //12dB/oct BS
                        case 1: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BS12;
                            break;
                            //12dB/oct LR
                        case 2: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.LR12;
                            break;
                            //18dB/oct BW+LR
                        case 3: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BWLR18;
                            break;
                            //18dB/oct BS
                        case 4: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BS18;
                            break;
                            //24dB/oct BW
                        case 5: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BW24;
                            break;
                            //24dB/oct BS
                        case 6: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BS24;
                            break;
                            //24dB/oct LR
                        case 7: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.LR24;
                            break;
                            //48dB/oct BW
                        case 8: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BW48;
                            break;
                            //48dB/oct BS
                        case 9: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.BS48;
                            break;
                            //48dB/oct LR
                        case 10: lpf.lpfType = DSP_Functions.HPFLPF_TYPE.LR48;
                            break;
                    }
                }

                // delay function
                DSP_Functions.delayFunc delay = (DSP_Functions.delayFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA);
                if (delay != null)
                {
                    // Same 32768-offset delay encoding as the inputs, read from 0x1238.
                    int delayVal = ((presetdata[0x1238 + channel * 324]) + (presetdata[0x1239 + channel * 324] * 256));
                    delay.Delay = (int)((long)delayVal - (long)32768);
                }

                // peq15
                if (dsp.peq15Supported == true)
                {
                    DSP_Functions.peqFunc peq = (DSP_Functions.peqFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15);
                    if (peq != null)
                    {
                        // Output EQ offsets: the enable byte is at 0x123C (zero bypasses),
                        // per-filter bypass bytes start at 0x123E with a 2-byte stride, and band
                        // blocks start at 0x127C.
                        peq.Bypass = (presetdata[0x123c + channel * 324] == 0);

                        for (int i = 0; i < 15; i++)
                            peq.getFilter(i).FilterBypass = (presetdata[0x123E + channel * 324 + (i * 2)] != 0);

                        // The band block layout matches the inputs: frequency at +0, Q index at
                        // +2, level at +4 and type at +6, with an 8-byte stride per band.
                        for (int i = 0; i < 15; i++)
                        {
                            // frequency
                            peq.getFilter(i).filterFreq = (int)(presetdata[0x127c + channel * 324 + (i * 8)] + presetdata[0x127d + channel * 324 + (i * 8)] * 256);

                            // Q index
                            peq.getFilter(i).filterQIndex = presetdata[0x127e + channel * 324 + (i * 8)];

                            // level
                            int l = presetdata[0x1280 + channel * 324 + (i * 8)] + presetdata[0x1281 + channel * 324 + (i * 8)] * 256;
                            float levelfloat = (float)(((l - 8192.0f) / 10.0f));
                            peq.getFilter(i).filterLevelFloatdB = levelfloat;

                            // filter Type
                            switch (presetdata[0x1282 + channel * 324 + (i * 8)])
                            {
                                case 0: //Parametric
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.PARAMETRIC;
                                    break;
                                case 1: // Low Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF6;
                                    break;
                                case 2: // Low Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF12;
                                    break;
                                case 3:// High Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                    break;
                                case 4: // High Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                    break;
                                case 5: // All Pass
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.ALLPASS;
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Split path for outputs: bands 0 to 9 go to PEQ10 and bands 10 to 14 go to
                    // PEQ6 filters 0 to 4. Both functions must exist, or no bands are applied.
                    DSP_Functions.peqFunc peq = (DSP_Functions.peqFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10);
                    DSP_Functions.peqFunc peq6 = (DSP_Functions.peqFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6);
                    
                    if(peq != null && peq6 != null)
                    {
                        //bypass
                        peq.Bypass = (presetdata[0x123c + channel * 324] == 0);
                        peq6.Bypass = peq.Bypass;

                        for (int i = 0; i < 10; i++)
                            peq.getFilter(i).FilterBypass = (presetdata[0x123E + channel * 324 + (i * 2)] != 0);

                        // The offset keeps the stored index i while the filter index drops by 10.
                        for (int i = 10; i < 15; i++)
                            peq6.getFilter(i-10).FilterBypass = (presetdata[0x123E + channel * 324 + (i * 2)] != 0);


                        for (int i = 0; i < 10; i++)
                        {
                            // frequency
                            peq.getFilter(i).filterFreq = (int)(presetdata[0x127c + channel * 324 + (i * 8)] + presetdata[0x127d + channel * 324 + (i * 8)] * 256);

                            // Q index
                            peq.getFilter(i).filterQIndex = presetdata[0x127e + channel * 324 + (i * 8)];

                            // level
                            int l = presetdata[0x1280 + channel * 324 + (i * 8)] + presetdata[0x1281 + channel * 324 + (i * 8)] * 256;
                            float levelfloat = (float)(((l - 8192.0f) / 10.0f));
                            peq.getFilter(i).filterLevelFloatdB = levelfloat;

                            // filter Type
                            switch (presetdata[0x1282 + channel * 324 + (i * 8)])
                            {
                                case 0: //Parametric
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.PARAMETRIC;
                                    break;
                                case 1: // Low Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF6;
                                    break;
                                case 2: // Low Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.LOWSHELF12;
                                    break;
                                case 3:// High Shelf 6dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                    break;
                                case 4: // High Shelf 12dB
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                    break;
                                case 5: // All Pass
                                    peq.getFilter(i).filterType = DSP_Functions.FILTERTYPE.ALLPASS;
                                    break;
                            }
                        }
                        // PEQ6
                        for (int i = 10; i < 15; i++)
                        {
                            // frequency
                            peq6.getFilter(i-10).filterFreq = (int)(presetdata[0x127c + channel * 324 + (i * 8)] + presetdata[0x127d + channel * 324 + (i * 8)] * 256);

                            // Q index
                            peq6.getFilter(i-10).filterQIndex = presetdata[0x127e + channel * 324 + (i * 8)];

                            // level
                            int l = presetdata[0x1280 + channel * 324 + (i * 8)] + presetdata[0x1281 + channel * 324 + (i * 8)] * 256;
                            // Same level encoding. Band 10's level bytes are at 0x1280 + 80.
                            float levelfloat = (float)(((l - 8192.0f) / 10.0f));
                            peq6.getFilter(i-10).filterLevelFloatdB = levelfloat;

                            // filter Type
                            switch (presetdata[0x1282 + channel * 324 + (i * 8)])
                            {
                                case 0: //Parametric
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.PARAMETRIC;
                                    break;
                                case 1: // Low Shelf 6dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.LOWSHELF6;
                                    break;
                                case 2: // Low Shelf 12dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.LOWSHELF12;
                                    break;
                                case 3:// High Shelf 6dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF6;
                                    break;
                                case 4: // High Shelf 12dB
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.HIGHSHELF12;
                                    break;
                                case 5: // All Pass
                                    peq6.getFilter(i-10).filterType = DSP_Functions.FILTERTYPE.ALLPASS;
                                    break;
                            }


                        }
                   }
                }

                // gain function
                DSP_Functions.gainFunc gain = (DSP_Functions.gainFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
                if (gain != null)
                {
                    // gain
                    int g = (presetdata[0x129e + channel * 324] + presetdata[0x129f + channel * 324] * 256);
                    // Same (g - 8192) / 10 gain encoding as the input channels, read from 0x129E.
                    float gainfloat = (float)(((g - 8192.0f) / 10.0f));
                    gain.gain = gainfloat;
                    // Phase is at 0x12A0, where zero means normal. Mute at 0x12A2 is set only when
                    // a GAIN function exists.
                    gain.phase = presetdata[0x12a0 + channel * 324] == 0 ? CalmeVanConstants.PHASE.NORMAL : CalmeVanConstants.PHASE.INVERTED;

                    // mute
                    dev.Outputs(channel).Mute = (presetdata[0x12a2 + channel * 324] != 0);
                }

                // limiter
                DSP_Functions.limiterFunc limiter = (DSP_Functions.limiterFunc)dsp.getFunction(o, CalmeVanConstants.DSPFUNCTIONTYPES.LIMITER);
                if (limiter != null)
                {
                    // Threshold uses the minus-100 encoding. Ratio, attack and release are copied
                    // as raw bytes.
                    limiter.Threshold = (int)(presetdata[0x12a4 + channel * 324] - 100);
                    limiter.Ratio = (byte)(presetdata[0x12a6 + channel * 324]);
                    limiter.Attack = (byte)(presetdata[0x12a8 + channel * 324]);
                    limiter.Release = (byte)(presetdata[0x12aa + channel * 324]);
                    // Any nonzero attenuation-bus byte collapses to 1. The bypass byte that
                    // follows is an enable flag, so zero bypasses.
                    limiter.AttenBus = presetdata[0x12ac + channel * 324] == 0 ? (byte)0 : (byte)1;
                    limiter.Bypass = presetdata[0x12ae + channel * 324] == 0;
                }





            }

            // The file is released only after both loops have finished.
            br.Close();
            pFile.Close();
        }

        /// <summary>
        /// Reads 2 bytes from buf and converts it to a signed value
        /// </summary>
        private static int convert2sCompFormatShort(byte[] buf, int startIndex)
        {
            // Combines two little-endian bytes and maps values of 32768 or more to value - 65536.
            // For example, bytes 0xFE and 0xFF give 65534, which becomes -2.
            int value = (buf[startIndex + 1] * 256 + buf[startIndex + 0]);
            if (value >= 32768)
            {
                value = 65535 - value + 1;
                value *= -1;
            }
            return value;
        }

        private static Int64 convert2sCompFormatLong(byte[] buf, int startIndex)
        {
            // The four bytes are combined through double arithmetic, which is exact for values
            // below 2^32. For example, bytes 0x01, 0x00, 0x00, 0x80 give 2147483649.
            Int64 value = (Int64)(buf[startIndex + 3] * Math.Pow(2, 24) + buf[startIndex + 2] * Math.Pow(2, 16) + buf[startIndex + 1] * 256 + buf[startIndex + 0]);
            if (value >= 2147483648)
            {
                // Values of 2^31 or more become value - 2^32. Four 0xFF bytes give 4294967295,
                // which becomes -1.
                value = 4294967295 - value + 1;
                value *= -1;
            }
            return value;
        }
    }
}
