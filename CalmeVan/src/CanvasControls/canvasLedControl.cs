using System;

namespace CalmeVan.CanvasControls
{
    public class canvasLedControl : IComparable
    {
        public enum canvasLedType
        {
            AMP_INPUT_METER,
            AMP_OUTPUT_METER,
            INPUT_METER,
            OUTPUT_METER
        }

        private readonly DalvitraDevice _dev;
        private readonly int _chan;
        private readonly canvasLedType _type = canvasLedType.AMP_OUTPUT_METER;
        public canvasLedControl(DalvitraDevice dev, int chan, canvasLedType type)
        {
            _dev = dev;
            _chan = chan;
            _type = type;
        }

        public DalvitraDevice Device { get { return _dev; } }

        public int Channel { get { return _chan; } }

        public canvasLedType MeterType { get { return _type; } }

        public bool compare(canvasLedControl clc)
        {
            return _dev == clc.Device && _type == clc.MeterType && _chan == clc.Channel;
        }

        /// <summary>
        /// Same key as GetHashCode: channel 1 OUTPUT_METER is 63 x 256 + 3 = 16131.
        /// </summary>
        public int hash { get { return (64 - Channel) * 256 + (int)_type; } }
        public override int GetHashCode()
        {
            return (64 - Channel) * 256 + (int)_type;
        }

        /// <summary>
        /// Descending-hash order puts lower channels first; mixed types always return -1, so
        /// ordering is not symmetric.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj.GetType() == GetType())
                return obj.GetHashCode() - this.GetHashCode();
            else
                return -1;
        }
    }
}
