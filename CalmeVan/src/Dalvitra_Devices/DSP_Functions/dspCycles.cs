/*
 * Keeps a separate table of DSP cycle costs for each device family, keyed by block name, and
 * answers lookups from those tables. The static constructor copies one of two base tables into
 * each family's own dictionary. AddInfo then adds keys whose values differ by family, and gives
 * Other the smallest value of each row. Lookup is the only read path, and the two helpers at the
 * end add lookups together into a channel or mixer cost. All tables are filled once, before any
 * static member is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public sealed class dspCycles
    {
        /// <summary>
        /// Chooses which table Lookup reads. AmpMulti through NeRackMount follow AddInfo's
        /// parameters in the same order. Other shares the first base table and takes the minimum of
        /// each AddInfo row.
        /// </summary>
        public enum DspFamily
        {
            Other,
            AmpMulti,
            Ne2Chan,
            AmpMultiZone,
            AmpNxEth_BC,
            AmpNxEth_A,
            NeRackMount
        }

        private static Dictionary<string, int> olderDsp = new Dictionary<string, int>
        {
            { "CYCLES_ANC", 0 },
            { "CYCLES_AUTOLEV", 79 },
            { "CYCLES_BASE_DELAY", 14 },
            { "CYCLES_CLIP_LIMITER", 58 },
            { "CYCLES_DUCKER", 30 },
            { "CYCLES_EMPTY_BLOCK", 3 },
            { "CYCLES_EXT_DELAY", 116 },
            { "CYCLES_FBS", 260 },
            { "CYCLES_FIR", 411 },
            { "CYCLES_GAIN", 30 },
            { "CYCLES_GAIN_REMOTE", 30 },
            { "CYCLES_GAIN_WR_REMOTE", 30 },
            { "CYCLES_GATE", 56 },
            { "CYCLES_GEQ28", 241 },
            { "CYCLES_GEQ31", 262 },
            { "CYCLES_HPF_24DB", 31 },
            { "CYCLES_HPF_48DB", 41 },
            { "CYCLES_LIMITER", 102 },
            { "CYCLES_LPF_24DB", 31 },
            { "CYCLES_LPF_48DB", 41 },
            { "CYCLES_METER", 11 },
            { "CYCLES_PEQ15", 0 },
            { "CYCLES_PEQ10", 73 },
            { "CYCLES_PEQ2", 33 },
            { "CYCLES_PEQ4", 43 },
            { "CYCLES_PEQ6", 53 },
            { "CYCLES_SIG_GEN", 62 },
            { "CYCLES_BLOCK_PROC", 8 }
        };

        private static Dictionary<string, int> newerDsp = new Dictionary<string, int>
        {
            { "CYCLES_ANC", 249 },
            { "CYCLES_AUTOLEV", 77 },
            { "CYCLES_BASE_DELAY", 14 },
            { "CYCLES_CLIP_LIMITER", 56 },
            { "CYCLES_DUCKER", 28 },
            { "CYCLES_EMPTY_BLOCK", 3 },
            { "CYCLES_EXT_DELAY", 116 },
            { "CYCLES_FBS", 274 },
            { "CYCLES_FIR", 411 },
            { "CYCLES_GAIN", 29 },
            { "CYCLES_GAIN_REMOTE", 29 },
            { "CYCLES_GAIN_WR_REMOTE", 29 },
            { "CYCLES_GATE", 54 },
            { "CYCLES_GEQ28", 241 },
            { "CYCLES_GEQ31", 262 },
            { "CYCLES_HPF_24DB", 36 },
            { "CYCLES_HPF_48DB", 48 },
            { "CYCLES_LIMITER", 100 },
            { "CYCLES_LPF_24DB", 36 },
            { "CYCLES_LPF_48DB", 48 },
            { "CYCLES_METER", 8 },
            { "CYCLES_PEQ15", 0 },
            { "CYCLES_PEQ10", 84 },
            { "CYCLES_PEQ2", 36 },
            { "CYCLES_PEQ4", 48 },
            { "CYCLES_PEQ6", 60 },
            { "CYCLES_SIG_GEN", 63 },
            { "CYCLES_BLOCK_PROC", 8 }
        };

        private static Dictionary<DspFamily, Dictionary<string, int>> cycles =
                    new Dictionary<DspFamily, Dictionary<string, int>>();

        static dspCycles()
        {
            // Each family gets its own copy. If Other and AmpMulti pointed at the same olderDsp
            // dictionary, AddInfo would add each key to it twice, and the second Add would throw.
            cycles[DspFamily.Other] = new Dictionary<string, int>(olderDsp);
            cycles[DspFamily.AmpMulti] = new Dictionary<string, int>(olderDsp);
            cycles[DspFamily.Ne2Chan] = new Dictionary<string, int>(olderDsp);
            cycles[DspFamily.AmpMultiZone] = new Dictionary<string, int>(newerDsp);
            cycles[DspFamily.AmpNxEth_BC] = new Dictionary<string, int>(newerDsp);
            cycles[DspFamily.AmpNxEth_A] = new Dictionary<string, int>(newerDsp);
            cycles[DspFamily.NeRackMount] = new Dictionary<string, int>(newerDsp);

            // Each row gives values in the order AmpMulti, Ne2Chan, AmpMultiZone, AmpNxEth_BC,
            // AmpNxEth_A, NeRackMount. For this row Other gets min(490, 498, 571, 571, 571, 643) =
            // 490.
            AddInfo("CYCLES_SYSTEM_OVERHEAD", 490, 498, 571, 571, 571, 643);
            AddInfo("CYCLES_CHAN_BYPASSED", 27, 27, 26, 26, 26, 27);
            AddInfo("dsp_channel_overhead", 31, 31, 30, 30, 30, 29);

            // AmpMulti and Ne2Chan hold zero for both automixer keys, so the minimum, and with it
            // the Other value, is zero too.
            AddInfo("CYCLES_OUTPUT_DSP_AUTOMIXER_FIRST", 0, 0, 320, 230, 230, 320);
            AddInfo("CYCLES_OUTPUT_DSP_AUTOMIXER_NEXT", 0, 0, 140, 115, 115, 140);

            AddInfo("CYCLES_MIXER_BYPASSED", 23, 23, 32, 18, 18, 29);
            AddInfo("CYCLES_MIXER_ONE_DSP", 58, 53, 252, 117, 117, 199);
            AddInfo("CYCLES_MIXER_TWO_DSP", 121, 121, 252, 117, 117, 199);
        }

        /// <summary>
        /// Adds key to all seven tables. Dictionary.Add throws on a duplicate, so a key that is
        /// already in a base table, or is added twice, makes the static constructor fail and leaves
        /// the type unusable.
        /// </summary>
        private static void AddInfo(string key, int ampMulti, int ne2Chan, int ampMultiZone,
                                                int ampNxEth_bc, int ampNxEth_a, int neRackMount)
        {
            int min = (new int[] { ampMulti, ne2Chan, ampMultiZone, ampNxEth_bc,
                                   ampNxEth_a, neRackMount }).Min();

            cycles[DspFamily.Other].Add(key, min);

            cycles[DspFamily.AmpMulti].Add(key, ampMulti);
            cycles[DspFamily.Ne2Chan].Add(key, ne2Chan);
            cycles[DspFamily.AmpMultiZone].Add(key, ampMultiZone);
            cycles[DspFamily.AmpNxEth_BC].Add(key, ampNxEth_bc);
            cycles[DspFamily.AmpNxEth_A].Add(key, ampNxEth_a);
            cycles[DspFamily.NeRackMount].Add(key, neRackMount);
        }


        /// <summary>
        /// Returns the stored value. When the family or key is missing, it prints a message and
        /// returns 0, so a misspelled key adds zero cycles to any sum.
        /// </summary>
        public static int Lookup(dspCycles.DspFamily df, string attribute)
        {
            try
            {
                return cycles[df][attribute];
            }
            catch (Exception)
            {
                Console.WriteLine("Unable to find cycles for [" + df + "][" + attribute + "]");
                return 0;
            }
        }

        /// <summary>
        /// Adds the fixed channel overhead to a cost per slot. For AmpMulti with 4 slots this gives
        /// 31 + 4 × 8 = 63, and 0 slots gives the overhead alone.
        /// </summary>
        public static int CYCLES_CHAN_ENGAGED(DspFamily dspFamily, int slots)
        {
            return Lookup(dspFamily, "dsp_channel_overhead")
                    + (slots * Lookup(dspFamily, "CYCLES_BLOCK_PROC"));
        }

        /// <summary>
        /// Only a value of exactly 2 selects the two-DSP entry; 0, 1, 3 or more all use the one-DSP
        /// entry. For AmpMulti that is 121 for 2 and 58 for anything else.
        /// </summary>
        public static int CYCLES_MIXER_ENGAGED(DspFamily dspFamily, int numberOfDSPs)
        {
            return Lookup(dspFamily, (numberOfDSPs == 2) ? "CYCLES_MIXER_TWO_DSP" : "CYCLES_MIXER_ONE_DSP");
        }
    }
}
