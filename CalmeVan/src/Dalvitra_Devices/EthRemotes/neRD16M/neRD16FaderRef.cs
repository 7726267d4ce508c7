/*
 * Identifies one fader on a neRD16 remote by MAC, channel type, channel and block type, and orders
 * these references by a packed integer key.
 */
using System;
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices.EthRemotes.neRD16M
{
    public class neRD16FaderRef : IComparable
    {
        public neRD16FaderRef(String _mac, int _chanType, int _chan, int _blockType)
        {
            this.mac = _mac;
            this.chanType = _chanType;
            this.chan = _chan;
            this.blockType = _blockType;
        }

        public int hash
        {
            get {
                if (this.chanType == 0)
                {
                    // Channel type 0 with chan 1 and blockType 2 gives 63*256+2 = 16130, and any
                    // other channel type adds 16640, giving 32770.
                    return (64 - chan) * (256) + this.blockType;
                }
                else
                {
                    return (64 - chan) * (256) + 16640 + this.blockType;
                }
            }
        }

        int IComparable.CompareTo(object obj)
        {
            // Subtracts this key from the other object's key, so sorting puts larger keys first;
            // within one channel type, chan 1 sorts ahead of chan 5.
            if (obj is neRD16FaderRef)
                return ((neRD16FaderRef)obj).hash - this.hash;
            return 0;
        }

        public String mac;
        public int chanType;
        public int chan;
        public int blockType;
    }
}
