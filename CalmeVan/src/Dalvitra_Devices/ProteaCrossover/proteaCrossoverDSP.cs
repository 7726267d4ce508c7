/*
 * Sets up the shared DSP base for the crossover. setupDSP fixes the channel counts and turns each
 * function type on or off. initDSPFuncs then places function objects into fixed slots of _blocks
 * for each channel. Inputs get delay, gain and a 6-band PEQ in slots 0–2. Outputs get HPF, 4-band
 * PEQ, delay, gain, limiter and LPF in slots 0–5. Every block placed has link groups off and
 * deletion disabled, so each channel's chain stays in this order.
 */
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using static CalmeVan.Dalvitra_Devices.DSP_Functions.dspCycles;
using System.Xml.Xsl;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover {
	/// <summary>
	/// This will hold the DSP methods unique to the crossover product
	/// </summary>
	public class proteaCrossoverDSP : DalvitraDSP
	{	
		#region constructors and destructors

		/// <summary>
		/// Constructor to set ranges and what features are available
		/// </summary>
        /// <param name="containingDevice">the device containing this dsp</param>
        public proteaCrossoverDSP(DalvitraDevice containingDevice) : base(containingDevice, 0, DspFamily.Other) { }
		#endregion

		#region setup functions

		/// <summary>
		/// Function to reset the number of channels the the device supports
		/// </summary>
		protected override void setupDSP()
		{	
			// Twelve channels with four inputs leaves eight outputs. MAXSLOT 6 matches the six
			// blocks each output carries.
			MAXCHANNEL =12;
            MAXHPFCHANNELS = (0);
			MAXSLOT = 6;
			NUM_INPUT_CHANNELS = 4;
            // This later assignment replaces the 0 above, giving one HPF channel per output, since
            // each output has an HPF in slot 0.
            MAXHPFCHANNELS = (8);

			// Only the limiter, gain, HPF, LPF, PEQ4, PEQ6, short delay and matrix4 flags are set
			// true. These cover every block placed in initDSPFuncs.
			_autoLevSupported = false;
			_clipLimSupported = false;
			_limiterSupported = true;
			_gateSupported = false;
			_gainSupported = true;
			_vcaLevelSupported = false;


			_geq28Supported = false;
			_geq31Supported = false;
			_hpfSupported = true;
			_lpfSupported = true;
			_peq10Supported = false;
			_peq2Supported = false;
			_peq4Supported = true;
			_peq6Supported = true;
			_delayLongSupported = false;
			_delayShortSupported = true;
			_meterSupported = false;
			_matrix4Supported = true;
			_mixer2inSupported = false;
			_sigGenSupported = false;
			_mixer8Supported = false;
			_remoteGainSupported = false;
			_gateKeySupported = false;
			_gateLockoutSupported = false;
			_wr5AttenSupported = false;
			_duckerSupported = false;
			_preampSupported = false;

		}

		/// <summary>
		/// Runs the base initialisation first, so the slot layout below is applied on top of it.
		/// </summary>
		protected override void initDSPFuncs() {
			base.initDSPFuncs();
			for (int i = 0;i < MAXCHANNEL;i++) {
				// Channels below the input count take this branch. With four inputs, channels 0–3
				// are inputs and 4–11 take the output branch.
				if (i < NUMBER_OF_INPUT_CHANNELS) {
					_blocks[i,0]= _delayBase[i];
					_delayBase[i].setBlock(0);
					_delayBase[i].SupportsLinkGroups = false;
					_delayBase[i].DisableDeleteBlock = true;
					_delayBase[i].SupportsBypass = false;
					// 32767 is the largest signed 16-bit value. Outputs use the same delay cap.
					_delayBase[i].MAXSAMPLES = 32767;
					_blocks[i,1]= _gain[i];
					_gain[i].setBlock(1);
					_gain[i].SupportsLinkGroups = false;
					_gain[i].DisableDeleteBlock = true;
					_gain[i].setLimits(12f, -40f, -40f);
					_gain[i].SupportsPolarity = false;
					_blocks[i,2]= _peq6[i];
					_peq6[i].setBlock(2);
					_peq6[i].SupportsLinkGroups = false;
					_peq6[i].DisableDeleteBlock = true;
					_peq6[i].fullBwShelfSupported = false;
					_peq6[i].NotchSupported = false;
					_peq6[i].HpfLpfSupported = false;
					_peq6[i].FilterBypassSupported = false;
					// Every one of the six bands uses FilterFreqUsesCIndexs, as do the output HPF,
					// PEQ4 bands and LPF.
					for (int j = 0; j < 6;j++) {
						_peq6[i].getFilter(j).FilterFreqUsesCIndexs = true;
					}
				}else {
					_blocks[i,0]= _hpfFunc[i];
					_hpfFunc[i].setBlock(0);
					_hpfFunc[i].SupportsLinkGroups = false;
					_hpfFunc[i].DisableDeleteBlock = true;
					// The output HPF is marked to combine HPF and LPF, while a separate LPF block
					// still sits in slot 5.
					_hpfFunc[i].CombineHPFLPF = true;
					_hpfFunc[i].FilterFreqUsesCIndexs = true;
					_blocks[i,1]= _peq4[i];
					_peq4[i].setBlock(1);
					_peq4[i].SupportsLinkGroups = false;
					_peq4[i].DisableDeleteBlock = true;
					_peq4[i].SupportsLinkGroups = false;
					_peq4[i].DisableDeleteBlock = true;
					_peq4[i].fullBwShelfSupported = false;
					_peq4[i].NotchSupported = false;
					_peq4[i].HpfLpfSupported = false;
					_peq4[i].FilterBypassSupported = false;
					for (int j = 0; j < 4;j++) {
						_peq4[i].getFilter(j).FilterFreqUsesCIndexs = true;
					}
					// On outputs, delay moves to slot 2, after the HPF and PEQ, instead of leading
					// the chain as it does on inputs.
					_blocks[i,2]= _delayBase[i];
					_delayBase[i].setBlock(2);
					_delayBase[i].SupportsBypass = false;
					_delayBase[i].SupportsLinkGroups = false;
					_delayBase[i].DisableDeleteBlock = true;
					_delayBase[i].MAXSAMPLES = 32767;
					_blocks[i,3]= _gain[i];
					_gain[i].setBlock(3);
					_gain[i].SupportsLinkGroups = false;
					_gain[i].DisableDeleteBlock = true;
					// Outputs get the same gain limits as inputs. Polarity support is switched off
					// only on inputs.
					_gain[i].setLimits(12f, -40f, -40f);
					_blocks[i,4]= _limiter[i];
					_limiter[i].setBlock(4);
					_limiter[i].DisableDeleteBlock = true;
					_limiter[i].SupportsLinkGroups = false;
					_limiter[i].LimterSupportsAvgDetector = false;
					// The limiter's attenuation bus maximum is 0, and its attack and release
					// minimums are both 1.
					_limiter[i].ATTENBUSMAX = 0;
					_limiter[i].ReleaseMin = 1;
					_limiter[i].AttackMin = 1;
					_blocks[i,5]= _lpfFunc[i];
					_lpfFunc[i].setBlock(5);
					_lpfFunc[i].SupportsLinkGroups = false;
					_lpfFunc[i].DisableDeleteBlock = true;
					_lpfFunc[i].FilterFreqUsesCIndexs = true;
				}
			}
		}
		#endregion
	}
}
