using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NERackmount;

namespace PrineLix.NERackmount
{
	/// <summary>
	/// Network audio matrix mode, output side: the device's output channels, named and muted here.
	/// </summary>
	public class NERackmountNetMatrixOutputControlSurface : ChannelListSurface
	{
		private NERackmountDevice _device;

		public Form MDI_Parent { get; set; }

		public NERackmountDevice device
		{
			get { return _device; }
			set
			{
				_device = value;
				SetChannels("Network Matrix Outputs", Channels(_device, false));
			}
		}
	}
}
