/*
 * Builds the lists of fixed-size command byte arrays that a DSP device offers for presets and for
 * cycles, each entry gated by the class's feature-support flags. Both methods append to a list the
 * caller supplies and never clear it, so calling one twice adds its entries twice. Every array is
 * an opcode byte, then a byte giving how many bytes follow, 2 or 3, which always equals the array
 * length minus two. Preset entries are built per channel from dspChanType and
 * translateDSPChannelNumber, while cycle entries name no channel. Both lists use the same feature
 * id byte for a given feature, for example 23 for gain and 17 for short delay.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices
{
    public abstract partial class DalvitraDSP
    {
        /// <summary>
        /// Appends entries for channel indices 0 to MAXCHANNEL-1 in index order. For each channel
        /// it adds one 0x86 entry, one 0x84 entry per slot, then the entries of each supported
        /// feature in the fixed order below. Most features add a pair of 0x81 and 0x83 entries that
        /// share the feature id as the fifth byte. A few features add only 0x81 entries, and LPF
        /// and HPF each add an extra 0x8A entry. Example: with MAXSLOT 4 and only _gainSupported
        /// set, each channel yields 1 + 4 + 3 = 8 arrays. With MAXCHANNEL 0 nothing is added.
        /// </summary>
        public virtual void getPresetOptions(List<byte[]> options)
        {
            // dspChanType(i) and translateDSPChannelNumber are called again for every entry, so
            // they must return the same result for a given i, or the entries of one channel would
            // carry different channel bytes.
            for (int i = 0; i < MAXCHANNEL; i++)
            {
                // The third byte is the channel type cast through int to byte, and the fourth is
                // the channel number for that type, so the length byte is 2. In the default
                // unchecked context the (byte) casts keep only the low 8 bits, so a value above
                // 255 would wrap.
                options.Add(new byte[] { 0x86, 2, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i) });

                //Slots
                for (int j = 0; j < MAXSLOT; j++)
                {
                    // The slot index j is a third payload byte, hence length 3. Slots run 0 to
                    // MAXSLOT-1 and are added for every channel whatever the feature flags are.
                    options.Add(new byte[] { 0x84, (byte)3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)j });
                }
                //Remote Volume Control
                if (_remoteGainSupported)
                {
                    // 0x22 is 34, the same id that getCyclesOptions uses for remote volume
                    // control.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)0x22 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)0x22 });
                }
                //Auto Level   
                if (_autoLevSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)0x03 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)0x03 });
                }
                //ANC               
                if (_ancSupported)
                {
                    // ANC's id 40 is a plain int literal. C# converts constant ints in 0..255 to
                    // byte implicitly inside a byte array initializer, so this compiles the same
                    // as the cast ids.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 40 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 40 });
                }
                //Ducker     
                if (_duckerSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 4 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 4 });
                }
                //Clip Limiter     
                if (_clipLimSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 31 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 31 });
                }
                //Limiter    
                if (_limiterSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 5 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 5 });
                }
                //Gain                
                if (_gainSupported)
                {
                    // Gain adds two 0x81 entries, with ids 100 and 23, but an 0x83 entry only for
                    // 23.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 100 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 23 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 23 });
                }
                //Gate   
                if (_gateSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 6 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 6 });
                }
                //Short Delay    
                if (_delayShortSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 17 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 17 });
                }
                //Long Delay      
                if (_delayLongSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 18 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 18 });
                }
                //LPF           
                if (_lpfSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 16 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 16 });
                    // LPF's 0x8A entry carries 1 and HPF's carries 2. They do not collide with
                    // GEQ28 id 1 or signal generator id 2 because the opcode byte differs.
                    options.Add(new byte[] { 0x8A, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 1 });
                }
                //HPF          
                if (_hpfSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 15 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 15 });
                    options.Add(new byte[] { 0x8A, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 2 });
                }
                //GEQ28
                if (_geq28Supported)
                {
                    // GEQ28 uses id 1 under 0x81 and 0x83, the same id its cycle entry uses.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 1 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 1 });
                }
                //GEQ31/15
                if (_geq31Supported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 32 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 32 });
                }
                //PEQ15
                if (_peq15Supported)
                {
                    // PEQ15's id 12 appears only in this list, and getCyclesOptions has no PEQ15
                    // entry.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 12 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 12 });
                }
                //PEQ10
                if (_peq10Supported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 10 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 10 });
                }
                //PEQ6
                if (_peq6Supported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 9 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 9 });
                }
                //PEQ4
                if (_peq4Supported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 8 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 8 });
                }
                //PEQ2
                if (_peq2Supported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 7 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 7 });
                }
                //Signal Gen
                if (_sigGenSupported)
                {
                    // The signal generator and the two-input mixer each add only an 0x81 entry,
                    // with no 0x83 partner.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 2 });
                }
                //Mixer 2 in
                if (_mixer2inSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 19 });
                }
                //Mixer for 8XXL, 20XL and Matrix 4
                if ((_mixer8Supported || _mixer20Supported || _matrix4Supported) && (int)dspChanType(i) == 0)
                {
                    // This block runs only for channels whose type converts to 0 and needs any one
                    // of the three mixer flags. It adds six entries: 0x81 with ids 19, 99, 0x72
                    // (114) and 0x76 (118), 0x83 with 19, and one 0x8C entry that has no feature
                    // byte and so has length 2.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 19 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 99 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 19 });
                    options.Add(new byte[] { 0x8C, 2, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i) });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)0x72 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), (byte)0x76 });
                }
                //WR5 Attenuator
                if (_wr5AttenSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 33 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 33 });
                }
                //Preemp
                if (_preampSupported)
                {
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 37 });
                    options.Add(new byte[] { 0x83, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 37 });
                }
                //FBS
                if (_fbsSupported && dspChanType(i) == CHANNEL_TYPE.INPUT)
                {
                    // This block runs only for channels of type CHANNEL_TYPE.INPUT. It adds
                    // thirteen 0x81 entries, id 36 followed by the consecutive ids 102 to 113,
                    // with no 0x83 partners.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 36 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 102 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 103 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 104 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 105 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 106 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 107 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 108 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 109 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 110 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 111 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 112 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 113 });
                }
                //FIR
                if (_firSupported && (int)dspChanType(i) == 0)
                {
                    // This block runs only for channels whose type converts to 0. It adds nine
                    // 0x81 entries, ids 120 to 127 and then 42, and 42 is the id that
                    // getCyclesOptions uses for FIR.
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 120 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 121 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 122 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 123 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 124 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 125 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 126 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 127 });
                    options.Add(new byte[] { 0x81, 3, (byte)(int)dspChanType(i), (byte)translateDSPChannelNumber(dspChanType(i), i), 42 });
                }
            }
        }

        /// <summary>
        /// Appends device-wide entries, each with opcode 0x85, length 2, a third byte and an id.
        /// First come four entries with third byte 1 (inputs) or 2 (outputs) and ids 1 to 4. Then
        /// each supported feature adds one entry with third byte 0 and that feature's id from
        /// getPresetOptions. {0x85, 2, 0, 0} is always added last.
        /// </summary>
        public virtual void getCyclesOptions(List<byte[]> options)
        {
            // Only one group of four is added, never both. A device with a NUM_INPUT_CHANNELS of 0
            // or less gets the output group.
            if (NUM_INPUT_CHANNELS > 0)
            {
                //Input
                options.Add(new byte[] { 0x85, 2, 1, 1 });
                options.Add(new byte[] { 0x85, 2, 1, 2 });
                options.Add(new byte[] { 0x85, 2, 1, 3 }); 
                options.Add(new byte[] { 0x85, 2, 1, 4 });
            }
            else
            {
                //Output
                options.Add(new byte[] { 0x85, 2, 2, 1 });
                options.Add(new byte[] { 0x85, 2, 2, 2 });
                options.Add(new byte[] { 0x85, 2, 2, 3 });
                options.Add(new byte[] { 0x85, 2, 2, 4 });
            }

            //AutoLev
            if (_autoLevSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 3 });
            }
            //ANC          
            if (_ancSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 40 });
            }
            //Clip Limiter     
            if (_clipLimSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 31 });
            }
            //Limiter  
            if (_limiterSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 5 });
            }
            //Gain
            if (_gainSupported)
            {
                // Only id 23 is listed for gain here; the id 100 that getPresetOptions also sends
                // for gain has no cycle entry.
                options.Add(new byte[] { 0x85, 2, 0, 23 });
            }
            //Gate  
            if (_gateSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 6 });
            }
            //Short Delay  
            if (_delayShortSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 17 });
            }
            //Long Delay            
            if (_delayLongSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 18 });
            }
            //Lowpass    
            if (_lpfSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 16 });
            }
            //Highpass 
            if (_hpfSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 15 });
            }
            //Autoleveler 
            if (_autoLevSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 3 });
            }
            //Ducker    
            if (_duckerSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 4 });
            }
            //GEQ28  
            if (_geq28Supported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 1 });
            }
            //GEQ31/15 
            if (_geq31Supported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 32 });
            }
            //PEQ10 
            if (_peq10Supported)
            {
                // PEQ15, the preamp and the 8XXL/20XL/Matrix 4 mixer have preset entries but no
                // cycle entry in this method.
                options.Add(new byte[] { 0x85, 2, 0, 10 });
            }
            //PEQ6  
            if (_peq6Supported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 9 });
            }
            //PEQ4  
            if (_peq4Supported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 8 });
            }
            //PEQ2  
            if (_peq2Supported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 7 });
            }
            //Signal Gen 
            if (_sigGenSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 2 });
            }
            //Mixer 2 in  
            if (_mixer2inSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 19 });
            }
            //Attenuator
            if (_wr5AttenSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 33 });
            }
            //Remote Volume Control
            if (_remoteGainSupported)
            {
                // 34 matches the 0x22 used for remote volume control in getPresetOptions.
                options.Add(new byte[] { 0x85, 2, 0, 34 });
            }
            //FBS
            if (_fbsSupported)
            {
             // Unlike the preset list, FBS and FIR here are not limited by channel type, because
             // cycle entries carry no channel bytes.
             options.Add(new byte[] { 0x85, 2, 0, 36 });
            }
            //FIR
            if (_firSupported)
            {
                options.Add(new byte[] { 0x85, 2, 0, 42 });
            }
            // This entry is added unconditionally after every feature entry. A device with no
            // supported features therefore still yields five arrays: the four group entries and
            // this one.
            options.Add(new byte[] { 0x85, 2, 0, 0 });
        }

    }
}
