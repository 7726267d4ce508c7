namespace GalraZo
{
    public static class DalvitraMath
    {
        /// <summary>
        /// Gain pair as the devices send it: tenths of a dB plus 8192, high byte first
        /// (0x20 0x00 is 0 dB, 0x1F 0x83 is -12.5 dB).
        /// </summary>
        public static float dBFromBytes(byte hi, byte lo)
        {
            return ((hi << 8 | lo) - 8192) / 10f;
        }
    }
}
