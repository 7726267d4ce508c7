using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NERackmount;

namespace PrineLix.NERackmount
{
	/// <summary>
	/// Network audio matrix mode, input side: the device's input channels, named and muted here.
	/// </summary>
	public class NERackmountNetMatrixInputControlSurface : ChannelListSurface
	{
		private NERackmountDevice _device;

		public Form MDI_Parent { get; set; }

		public NERackmountDevice device
		{
			get { return _device; }
			set
			{
				_device = value;
				SetChannels("Network Matrix Inputs", Channels(_device, true));
			}
		}
	}
}
