/*
 * Keeps maximum response lengths for options in three static tables: one keyed by option number,
 * and two keyed by the suboption byte at index 4 for options 129 and 130.
 * MaxmimumOptionResponseLength picks a table from option[0] and returns the stored length, or the
 * table's largest value when the key is unknown. UpdateMaximumOptionResponseLength raises a stored
 * length to option[1] when that is larger, or adds a missing key. The tables are shared by the
 * whole process, so lengths learned by updates affect every later lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalmeVan
{
    static class OptionLength
    {
        /// <summary>
        /// Lengths by option number, used for every option except 129 and 130 arrays of at least
        /// five bytes; its largest value, initially 110, is the fallback for unlisted numbers.
        /// </summary>
        static private Dictionary<Byte, Byte> optionToLength = new Dictionary<Byte, Byte>
        {
            { (Byte)1, (byte)20 },
            { (Byte)2, (byte)6 },
            { (Byte)4, (byte)24 },
            { (Byte)5, (byte)4 },
            { (Byte)6, (byte)3 },
            { (Byte)7, (byte)3 },
            { (Byte)8, (byte)15 },
            { (Byte)9, (byte)8 },
            { (Byte)12, (byte)3 },
            { (Byte)13, (byte)4 },
            { (Byte)14, (byte)4 },
            { (Byte)15, (byte)3 },
            { (Byte)16, (byte)6 },
            { (Byte)17, (byte)4 },
            { (Byte)18, (byte)23 },
            { (Byte)20, (byte)83 },
            { (Byte)21, (byte)5 },
            { (Byte)22, (byte)5 },
            { (Byte)23, (byte)5 },
            { (Byte)24, (byte)6 },
            { (Byte)25, (byte)12 },
            { (Byte)26, (byte)6 },
            { (Byte)27, (byte)5 },
            { (Byte)34, (byte)4 },
            { (Byte)35, (byte)3 },
            { (Byte)36, (byte)4 },
            { (Byte)37, (byte)21 },
            { (Byte)38, (byte)23 },
            { (Byte)42, (byte)14 },
            { (Byte)43, (byte)33 },
            { (Byte)44, (byte)28 },
            { (Byte)45, (byte)10 },
            { (Byte)46, (byte)37 },
            { (Byte)47, (byte)93 },
            { (Byte)48, (byte)24 },
            { (Byte)49, (byte)4 },
            { (Byte)50, (byte)4 },
            { (Byte)51, (byte)3 },
            { (Byte)52, (byte)5 },
            { (Byte)64, (byte)7 },
            { (Byte)65, (byte)7 },
            { (Byte)66, (byte)6 },
            { (Byte)67, (byte)6 },
            { (Byte)69, (byte)6 },
            { (Byte)70, (byte)5 },
            { (Byte)71, (byte)5 },
            { (Byte)72, (byte)5 },
            { (Byte)73, (byte)4 },
            { (Byte)74, (byte)7 },
            { (Byte)75, (byte)3 },
            { (Byte)80, (byte)21 },
            { (Byte)83, (byte)10 },
            { (Byte)100, (byte)6 },
            { (Byte)101, (byte)6 },
            { (Byte)102, (byte)6 },
            { (Byte)103, (byte)6 },
            { (Byte)106, (byte)3 },
            { (Byte)107, (byte)10 },
            { (Byte)110, (byte)22 },
            { (Byte)111, (byte)22 },
            { (Byte)112, (byte)1 },
            { (Byte)113, (byte)7 },
            { (Byte)115, (byte)5 },
            { (Byte)120, (byte)31 },
            { (Byte)121, (byte)16 },
            { (Byte)122, (byte)36 },
            { (Byte)123, (byte)14 },
            { (Byte)124, (byte)4 },
            { (Byte)125, (byte)4 },
            { (Byte)131, (byte)6 },
            { (Byte)132, (byte)6 },
            { (Byte)133, (byte)8 },
            { (Byte)134, (byte)5 },
            { (Byte)135, (byte)4 },
            { (Byte)136, (byte)10 },
            { (Byte)137, (byte)3 },
            { (Byte)138, (byte)8 },
            { (Byte)139, (byte)6 },
            { (Byte)140, (byte)5 },
            { (Byte)141, (byte)1 },
            { (Byte)144, (byte)4 },
            { (Byte)145, (byte)8 },
            { (Byte)160, (byte)110 },
            { (Byte)161, (byte)3 },
            { (Byte)170, (byte)66 },
            { (Byte)175, (byte)3 },
            { (Byte)176, (byte)6 },
            { (Byte)177, (byte)4 },
            { (Byte)178, (byte)6 },
            { (Byte)179, (byte)6 },
            { (Byte)180, (byte)3 },
            { (Byte)181, (byte)6 },
            { (Byte)244, (byte)15 },
            { (Byte)245, (byte)3 },
            { (Byte)247, (byte)3 },
            { (Byte)248, (byte)2 },
            { (Byte)251, (byte)0 },
            { (Byte)252, (byte)0 },
            { (Byte)254, (byte)0 }
        };

        /// <summary>
        /// Lengths for option 129, keyed by option[4]; the largest value is initially 197.
        /// </summary>
        static private Dictionary<byte, byte> dspFuncSuboptionToLength = new Dictionary<byte, byte>
        {
            { (Byte)1, 64 },
            { (Byte)2, 11 },
            { (Byte)3, 12 },
            { (Byte)4, 10 },
            { (Byte)5, 12 },
            { (Byte)6, 15 },
            { (Byte)7, 20 },
            { (Byte)8, 34 },
            { (Byte)9, 48 },
            { (Byte)10, 76 },
            { (Byte)12, 111 },
            { (Byte)15, 8 },
            { (Byte)16, 8 },
            { (Byte)17, 8 },
            { (Byte)18, 8 },
            { (Byte)19, 67 },
            { (Byte)23, 8 },
            { (Byte)26, 10 },
            { (Byte)31, 9 },
            { (Byte)32, 70 },
            { (Byte)33, 7 },
            { (Byte)34, 8 },
            { (Byte)36, 11 },
            { (Byte)37, 10 },
            { (Byte)40, 27 },
            { (Byte)42, 76 },
            { (Byte)99, 6 },
            { (Byte)100, 7 },
            { (Byte)102, 22 },
            { (Byte)103, 22 },
            { (Byte)104, 22 },
            { (Byte)105, 22 },
            { (Byte)106, 22 },
            { (Byte)107, 22 },
            { (Byte)108, 22 },
            { (Byte)109, 22 },
            { (Byte)110, 22 },
            { (Byte)111, 22 },
            { (Byte)112, 22 },
            { (Byte)113, 22 },
            { (Byte)118, 13 },
            { (Byte)120, 197 },
            { (Byte)121, 197 },
            { (Byte)122, 197 },
            { (Byte)123, 197 },
            { (Byte)124, 197 },
            { (Byte)125, 197 },
            { (Byte)126, 197 },
            { (Byte)127, 197 },
            { (Byte)35, 13 },
            { (Byte)114, 24 },
            { (Byte)115, 1 }
        };

        /// <summary>
        /// Lengths for option 130, keyed by option[4]; the largest value is initially 78.
        /// </summary>
        static private Dictionary<byte, byte> dspMeterSuboptionToLength = new Dictionary<byte, byte>
        {
            { (Byte)5, 6 },
            { (Byte)26, 10 },
            { (Byte)3, 11 },
            { (Byte)6, 11 },
            { (Byte)4, 14 },
            { (Byte)31, 14 },
            { (Byte)40, 18 },
            { (Byte)19, 78 }
        };

        /// <summary>
        /// An unknown key gets the largest length currently in the table, so an unlisted option is
        /// never given less room than a listed one; e.g. option 3 is not in optionToLength and
        /// returns 110 before any update.
        /// </summary>
        private static int LookupOptionLength(Dictionary<byte, byte> dictionary, byte option, string dictionaryName)
        {
            int resultLength;
            if (dictionary.ContainsKey(option))
            {
                resultLength = dictionary[option];
            }
            else
            {
                // Max scans every value on each miss; the tables start non-empty and nothing
                // removes entries, so Max does not throw here.
                resultLength = dictionary.Values.Max<byte>();
            }

            return resultLength;
        }

        /// <summary>
        /// Stored lengths only grow: option 20 stored as 83 becomes 90 when given 90 and stays 83
        /// when given 50; a missing key is added with the given length.
        /// </summary>
        private static void UpdateOptionLength(Dictionary<byte, byte> dictionary, byte optionNumber, byte length, string dictionaryName)
        {
            if (dictionary.ContainsKey((byte)optionNumber))
            {
                if (length > dictionary[optionNumber])
                {
                    lock (dictionary)
                    {
                        dictionary[optionNumber] = length;
                    }
                }
            }
            else
            {
                lock (dictionary)
                {
                    dictionary[optionNumber] = length;
                }
            }
        }

        /// <summary>
        /// option[0] selects the table, and for 129 or 130 the byte at index 4 is the key; a 129 or
        /// 130 array shorter than five bytes falls through to optionToLength, which lists neither
        /// number, so it gets the fallback maximum, 110 at first.
        /// </summary>
        public static int MaxmimumOptionResponseLength(byte[] option)
        {
            byte optionNumber = option[0];
            switch (optionNumber)
            {
                case 129:
                    if (option.Length >= 5)
                    {
                        return OptionLength.LookupOptionLength(OptionLength.dspFuncSuboptionToLength, option[4], "dspFuncSuboptionToLength");
                    }
                    break;
                case 130:
                    if (option.Length >= 5)
                    {
                        return OptionLength.LookupOptionLength(OptionLength.dspMeterSuboptionToLength, option[4], "dspMeterSuboptionToLength");
                    }
                    break;
            }
            return OptionLength.LookupOptionLength(OptionLength.optionToLength, optionNumber, "optionToLength");
        }

        /// <summary>
        /// option[1] is taken as the observed length, so option needs at least two bytes; a 129 or
        /// 130 array shorter than five bytes updates nothing, unlike the lookup, which falls back
        /// to the main table.
        /// </summary>
        public static void UpdateMaximumOptionResponseLength(byte[] option)
        {
            byte optionNumber = option[0];
            switch(optionNumber)
            {
                case 129:
                    if (option.Length >= 5)
                    {
                        OptionLength.UpdateOptionLength(OptionLength.dspFuncSuboptionToLength, option[4], option[1], "dspFuncSuboptionToLength");
                    }
                    break;
                case 130:
                    if (option.Length >= 5)
                    {
                        OptionLength.UpdateOptionLength(OptionLength.dspMeterSuboptionToLength, option[4], option[1], "dspMeterSuboptionToLength");
                    }
                    break;
                default:
                    OptionLength.UpdateOptionLength(OptionLength.optionToLength, optionNumber, option[1], "optionToLength");
                    break;
            }
        }
    }
}
