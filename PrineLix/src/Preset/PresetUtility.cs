/*
 * Builds one list line per preset on the device: a two-digit number counting from 1, a star for
 * sub-presets or two spaces otherwise, then the preset name.
 */
using System;

namespace PrineLix.Preset
{
    static class PresetUtility
    {
        public static string[] GeneratePresetList(CalmeVan.DalvitraDevice dev)
        {
            string[] presets = new string[dev.numPresets];

            for (int preset = 0; preset < dev.numPresets; preset++)
            {
                presets[preset] = String.Format("{0:d2} {1} {2}", preset + 1,
                    (dev.getPresetIsSubPreset(preset) ? "*" : "  "), dev.getPresetName(preset));
            }

            return presets;
        }
    }
}
