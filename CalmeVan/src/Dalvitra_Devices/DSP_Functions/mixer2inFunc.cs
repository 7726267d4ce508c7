/*
 * Converts a two-input mixer's state to and from device options. processOption decodes each
 * input's level and mute bytes into the base class's gain and mute setters. getFuncParamOption
 * packs _inputGain and _inputMute into the matching 11-byte outgoing option. Print draws each
 * input's mute state and level onto a printed page, and the constructor marks the block as having
 * no bypass.
 */
using System.Drawing;
using System.Drawing.Printing;
using static CalmeVan.CalmeVanConstants;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    /// <summary>
    /// Two-input mixer; each input travels as a two-byte level and one mute byte.
    /// </summary>
    public class mixer2inFunc : mixerFunc
    {
        #region Constructors

        /// <summary>
        /// The input count 2 passed to the base is also hard-coded in processOption and
        /// getFuncParamOption, so all three must change together.
        /// </summary>
        public mixer2inFunc(DalvitraDSP dsp)
            : base(2, dsp)
        {
            _supportsBypass = false;
        }

        #endregion Constructors

        public override string ShortName()
        {
            return "MIX2";
        }

        internal override void processOption(byte[] option)
        {
            // Requires the full 11-byte option and a channel and type matching this block;
            // anything else is ignored.
            if ((option.Length >= (2 + 3 + (3 * 2))) && (option[ONTO.iochannel] == _io_channel) && (option[ONTO.chtype] == (byte)(ChannelType)))
            {
                for (int i = 0; i < 2; i++)
                {
                    // Input i's three bytes start at data1 + 3i, so input 1 reads data1+3 to
                    // data1+5.
                    setInputdBGain(i, GalraZo.DalvitraMath.dBFromBytes(option[ONTO.data1 + (i * 3)], option[ONTO.data1 + 1 + (i * 3)]), true);
                    setInputMute(i, option[ONTO.data1 + 2 + (i * 3)] != 0, true);
                }
            }
        }

        internal override byte[] getFuncParamOption()
        {
            // Two header bytes, three address and command bytes, then three bytes per input.
            byte[] option = new byte[2 + 3 + (3 * 2)];

            option[ONTO.som] = CMD_UPDATE_PARAMETER;
            // Size is 9: the type, channel and command bytes plus three per input, leaving out the
            // som and size bytes.
            option[ONTO.size] = (byte)(3 + (3 * 2));
            option[ONTO.chtype] = (byte)(ChannelType);
            option[ONTO.iochannel] = (byte)(IO_channel);
            option[ONTO.cmdCode] = (byte)PARAMETER_UPDATE_COMMANDS.MIXERVOLUMEUPDATE;

            for (int i = 0; i < 2; i++)
            {
                // Levels below -50 dB are sent as 0 0.
                if (_inputGain[i] < -50)
                {
                    option[ONTO.data1 + (i * 3)] = 0;
                    option[ONTO.data1 + 1 + (i * 3)] = 0;
                }
                else
                {
                    // Level is tenths of a dB offset by COM0DB, split into high and low bytes.
                    option[ONTO.data1 + (i * 3)] = (byte)((((int)(_inputGain[i] * 10)) + COM0DB) / 256);
                    // The cast truncates toward zero, so -6.55 dB becomes -65 tenths before COM0DB
                    // is added; only the low eight bits go here.
                    option[ONTO.data1 + 1 + (i * 3)] = (byte)((((int)(_inputGain[i] * 10)) + COM0DB) & 0xFF);
                }

                if (_inputMute[i])
                {
                    option[ONTO.data1 + 2 + (i * 3)] = 1;
                }
                else
                {
                    option[ONTO.data1 + 2 + (i * 3)] = 0;
                }
            }

            return (option);
        }

        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics g = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);
            g.DrawString("Mixer:", font, brush, 16 + hOffset, vOffset);
            g.DrawString("Input Channel       Muted        Level:", font, brush, 10 + hOffset, 15 + vOffset);
            for (int i = 0; i < numChannels; i++)
            {
                // Rows sit 12 units apart starting 30 below vOffset, and inputs are numbered from
                // 0.
                g.DrawString(i.ToString(), font, brush, 18 + hOffset, 30 + vOffset + 12 * i);
                g.DrawString((_inputMute[i] ? "Muted" : "Not Muted"), font, brush, 100 + hOffset, 30 + vOffset + 12 * i);
                g.DrawString(_inputGain[i] + "dB", font, brush, 180 + hOffset, 30 + vOffset + 12 * i);
            }
            // Only the brush and font created here are disposed; the Graphics belongs to the print
            // event.
            brush.Dispose();
            font.Dispose();
        }
    }
}
