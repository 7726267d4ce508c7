/*
 * Two themed control surface bases answer true to ReinitializeOnShow, and InputSources builds the
 * input-source choices a device offers. Each InputSources constructor reads installed options from
 * one device type and passes flags to BuildLists, which fills two parallel lists of display
 * strings and INPUT_SRC values through Add, in a fixed order. GetSources returns the strings,
 * while FromString and FromEnum translate between the lists by shared index, with FromEnum first
 * resolving INPUT_SRC_AUTO through _autoIsReally.
 */
using System;
using System.Collections.Generic;
using CalmeVan;
using GalraZo;
using System.Windows.Forms;
using static CalmeVan.CalmeVanConstants;

namespace PrineLix
{
	/// <summary>
	/// Summary description for DSPBaseControlSurface.
	/// </summary>
	public class BaseDSPControlSurface : ThemedControl
	{
        public override bool ReinitializeOnShow()
        {
            return true;
        }

        public BaseDSPControlSurface() {}
	}

	public class InputSources
	{
		/// <summary>
		/// Parallel to _sourceEnum, so index i here names the value at index i there; only Add
		/// appends, keeping both lists the same length.
		/// </summary>
		private readonly List<string> _source = new List<string>();
		private readonly List<INPUT_SRC> _sourceEnum = new List<INPUT_SRC>();
		/// <summary>
		/// Last source BuildLists picked for auto, letting FromEnum show an AUTO value as a
		/// concrete entry when no Auto entry exists.
		/// </summary>
		private INPUT_SRC _autoIsReally;

        public InputSources(CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice device, bool firstFourInputs)
        {
            // Analog is always offered here; the mic preamp appears only on a non-zone-mixer's
            // first four inputs with the preamp installed.
            BuildLists(true,
                        !device.isZoneMixer && firstFourInputs && device.micPreInstalled,
                        device.aes3InputsInstalled,
                        device.NetworkAudioInstalled,
                        INPUT_SRC.INPUT_SRC_MICPRE_SP_MIC,
                        device.DanteInstalled);
        }

        public InputSources(CalmeVan.Dalvitra_Devices.NERackmount.NERackmountDevice device, bool firstFourInputs)
        {
                
            bool micPreInstalled = firstFourInputs ? device.preamp1_4Installed : device.preamp5_8Installed;
            // Analog is dropped only for inputs 5 to 8 with a preamp, where "Mic Pre" itself maps
            // to INPUT_SRC_ANALOG, so FromEnum(INPUT_SRC_ANALOG) returns "Mic Pre".
            BuildLists(firstFourInputs || (!micPreInstalled),
                        micPreInstalled,
                        device.aes3InputsInstalled,
                        device.NetworkAudioInstalled,
                        firstFourInputs ? INPUT_SRC.INPUT_SRC_MICPRE_SP_MIC: INPUT_SRC.INPUT_SRC_ANALOG,
                        device.DanteInstalled);
        }
        
        private void BuildLists (
                    bool analogInstalled, 
                    bool micPreInstalled,
                    bool aes3InputsInstalled,
                    bool networkAudioInstalled,
                    INPUT_SRC micPreSrc,
                    bool networkAudioIsDante)
        {
            var tempSource = new List<string>();
            int numAutoSrcs=0;


            if (analogInstalled)
            {
                this.Add("Analog", INPUT_SRC.INPUT_SRC_ANALOG);
                tempSource.Add ("Analog");
                _autoIsReally = INPUT_SRC.INPUT_SRC_ANALOG;
            }

            if (micPreInstalled)
            {
                this.Add("Mic Pre", micPreSrc);
                // Inserting at the front builds the Auto label in reverse order; with all four
                // present it reads "Auto (Net, AES, Mic, Analog)".
                tempSource.Insert(0,"Mic");
                _autoIsReally = micPreSrc;
            }
            if (aes3InputsInstalled)
            {
                this.Add("AES/EBU", INPUT_SRC.INPUT_SRC_AES);
                this.Add("AES/EBU w/ Analog Backup", INPUT_SRC.INPUT_SRC_AES_W_BACKUP);
                tempSource.Insert(0, "AES");
                _autoIsReally = INPUT_SRC.INPUT_SRC_AES_W_BACKUP;
                // Only AES and non-Dante network count here, so Auto is offered just when both are
                // present.
                numAutoSrcs++;
            }
            if ( networkAudioInstalled)
            {
                if (networkAudioIsDante)
                {
                    this.Add("Network", INPUT_SRC.INPUT_SRC_NETWORK);
                }
                else 
                { 
                    this.Add("Network w/Analog Backup", INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP);
                    tempSource.Insert(0, "Net");
                    _autoIsReally = INPUT_SRC.INPUT_SRC_NETWORK_W_BACKUP;
                    numAutoSrcs++;
                }
            }
            if (numAutoSrcs > 1)
            {
                var autostring = string.Join(", ", tempSource.ToArray());
                this.Add("Auto (" + autostring + ")", INPUT_SRC.INPUT_SRC_AUTO);
                _autoIsReally = INPUT_SRC.INPUT_SRC_AUTO;
            }
        }

		public string[] GetSources()
		{
			return _source.ToArray();
		}

		public INPUT_SRC FromString(string s)
		{
			var index = _source.IndexOf(s);
			// IndexOf matches exactly, so unknown or differently cased strings yield
			// INPUT_SRC_NONE rather than throwing.
			if (index == -1)
			{
				return INPUT_SRC.INPUT_SRC_NONE;
			}
			return _sourceEnum[index];
		}

		public string FromEnum(INPUT_SRC e)
		{
			if (e == INPUT_SRC.INPUT_SRC_AUTO)
            {
                // With an Auto entry this stays INPUT_SRC_AUTO and finds it; with AES alone, AUTO
                // shows as "AES/EBU w/ Analog Backup".
                e = _autoIsReally;
            }
			var index = _sourceEnum.IndexOf(e);
			if (index == -1)
			{
				return "NONE";
			}
			return _source[index];
		}

		private void Add(string s, INPUT_SRC e)
		{
            _source.Add (s);
            _sourceEnum.Add (e);
		}
	}
}
