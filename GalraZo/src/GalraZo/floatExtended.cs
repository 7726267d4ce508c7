using System;

namespace GalraZo
{
    /// <summary>
    /// 4-byte IEEE single as the devices send it: most significant byte first.
    /// </summary>
    public static class floatExtended
    {
        public static float fromByteArray(byte[] bytes, int offset = 0)
        {
            byte[] tmp = new byte[4];
            Array.Copy(bytes, offset, tmp, 0, 4);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(tmp);
            return BitConverter.ToSingle(tmp, 0);
        }

        public static byte[] toByteArray(float value)
        {
            byte[] tmp = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(tmp);
            return tmp;
        }
    }
}
