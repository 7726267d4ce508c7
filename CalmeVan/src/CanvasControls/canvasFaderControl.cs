using System;

namespace CalmeVan.CanvasControls
{
    public class canvasFaderControl : IComparable
    {
        public enum canvasFaderType
        {
            AMP_ATTEN,
            AMP_OFFSET_ATTEN,
            VCA_ATTEN,
            DSP_GAIN,
            DSP_WR5_GAIN
        }

        private readonly DalvitraDevice _dev;
        private readonly int _chan;
        private readonly canvasFaderType _type = canvasFaderType.AMP_OFFSET_ATTEN;
        public canvasFaderControl(DalvitraDevice dev, int chan, canvasFaderType type)
        {
            _dev = dev;
            _chan = chan;
            _type = type;
        }

        public DalvitraDevice Device { get { return _dev; } }

        public int Channel { get { return _chan; } }

        public canvasFaderType FaderType { get { return _type; } }

        public bool compare(canvasFaderControl cfc)
        {
            return _dev == cfc.Device && _type == cfc.FaderType && _chan == cfc.Channel;
        }

        /// <summary>
        /// Channels above 64 give negative hashes; the type sits in the low byte, so channel 2
        /// DSP_GAIN is 62 x 256 + 3 = 15875.
        /// </summary>
        public int hash { get { return (64 - Channel) * 256 + (int)_type; } }
        public override int GetHashCode()
        {
            // The type in the low byte keeps the fader types on the same channel apart.
            return (64 - Channel) * 256 + (int)_type;
        }

        /// <summary>
        /// Orders by hash in descending order, so channels sort in ascending order; any other type
        /// compares as -1 in both directions.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj.GetType() == GetType())
                return obj.GetHashCode() - this.GetHashCode();
            else
                return -1;
        }
    }
}
