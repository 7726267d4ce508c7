using System.Drawing;
using System.Drawing.Printing;

namespace CalmeVan.Dalvitra_Devices.EthRemotes.WR5Eth
{
    /// <summary>
    /// A device an Ethernet WR5 wall remote can be pointed at.
    /// </summary>
    public interface IneWR5target
    {
    }

    /// <summary>
    /// WR5 wall remote on the network (product code WR5_ETH): no audio channels; name, group,
    /// users and network settings as every Ethernet device.
    /// </summary>
    public class WR5EthDevice : DalvitraEthDevice
    {
        private const int TREE_ICON_WR5 = 27;

        public WR5EthDevice() : base()
        {
            CommonConstructor();
        }

        public WR5EthDevice(byte[] macAddress) : base(macAddress)
        {
            CommonConstructor();
        }

        private void CommonConstructor()
        {
            _deviceName = "WR5";
            _deviceType = (byte)GalraZo.DalvitraConstants.DEVICE_TYPE.WR5_ETH;
        }

        public override Bitmap deviceFrontImage
        {
            get { return ImageLibrary.Images.ProductImage("wr5-front"); }
        }

        public override Bitmap deviceRearImage
        {
            get { return null; }
        }

        public override string ModelName
        {
            get { return "WR5"; }
        }

        public override string ToString()
        {
            return "WR5";
        }

        public override void PrintPage(object sender, PrintPageEventArgs ev)
        {
            PrintHeader(sender, ev, 0);
            PrintSecurity(ev, 6, 170);
            PrintNetwork(ev, 400, 170);
        }

        public override int StatusNetworkTreeNodeIconIndex()
        {
            return TREE_ICON_WR5;
        }

        public override int numberInputChannels()
        {
            return 0;
        }

        public override int numberOutputChannels()
        {
            return 0;
        }

        public override int outputChannelNumberOffset()
        {
            return 0;
        }

        public override DalvitraChannel Inputs(int channel)
        {
            return null;
        }

        public override DalvitraChannel Outputs(int channel)
        {
            return null;
        }
    }
}
