namespace CalmeVan
{
    public abstract partial class CalmeVanConstants
    {
        /// <summary>Product code of a device that did not say what it is.</summary>
        public const int UNKNOWN = 0xFF;

        #region Amp display options (received and ignored)
        internal const byte OPT_GAIN_LEVEL_BACKLIGHT = 10;
        internal const byte OPT_LED_BACKLIGHT_BRIGHTNESS = 11;
        internal const byte OPT_LED_GAIN_BRIGHTNESS = 19;
        internal const byte OPT_UNKNOWN_68 = 68;
        #endregion
    }
}

namespace CalmeVan.Dalvitra_Devices
{
    /// <summary>
    /// Second byte of a write option: the data length of the write form [code, 4, index, ...].
    /// </summary>
    public enum OptionsCommands
    {
        WRITE = 4
    }
}
