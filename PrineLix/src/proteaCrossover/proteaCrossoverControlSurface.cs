using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix.proteaCrossover
{
	using CalmeVan.Dalvitra_Devices.ProteaCrossover;

	/// <summary>
	/// The crossover's inputs then its outputs, each named and muted here.
	/// </summary>
	public class proteaCrossoverControlSurface : ChannelListSurface
	{
		private proteaCrossover _device;

		public Form MDI_Parent { get; set; }

		public proteaCrossover device
		{
			get { return _device; }
			set
			{
				_device = value;
				List<DalvitraChannel> chans = Channels(_device, true);
				chans.AddRange(Channels(_device, false));
				SetChannels("Inputs 1-" + (_device == null ? 0 : _device.numberInputChannels()) + ", then outputs", chans);
			}
		}
	}
}
