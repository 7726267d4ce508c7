/*
 * Specializes the mixer for eight inputs. It reuses the base mixer's channel state and XML field
 * handling, and adds printing, stream wrappers rooted at Mixer_8in_Function, and comparison.
 * Saving, copying and loading follow the same wrapper pattern as the FIR filter, and CopyToStream
 * writes at level 1.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    public class mixer8inFunc : mixerFunc
    {
        public const int MIXER_INPUTS = 8;

        /// <summary>
        /// Passes MIXER_INPUTS to the base class as the channel count and turns bypass support off.
        /// </summary>
        public mixer8inFunc(DalvitraDSP dsp) : base(MIXER_INPUTS, dsp)
        {
            _supportsBypass = false;
        }

        public override string ShortName()
        {
            return "MIX8";
        }

        /// <summary>
        /// Draws a header and then one row per channel, rows 12 units apart starting 30 below
        /// vOffset. Each row shows the zero-based channel index, the mute state and the gain in dB.
        /// The brush and font are disposed here, while the Graphics object belongs to the caller.
        /// </summary>
        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics g = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10);
            g.DrawString("Mixer:", font, brush, 16 + hOffset, vOffset);
            g.DrawString("Input Channel       Muted        Level:", font, brush, 10 + hOffset, 15 + vOffset);
            for (int i = 0; i < numChannels; i++)
            {
                g.DrawString(i.ToString(), font, brush, 18 + hOffset, 30 + vOffset + 12 * i);
                g.DrawString((_inputMute[i] ? "Muted" : "Not Muted"), font, brush, 100 + hOffset, 30 + vOffset + 12 * i);
                g.DrawString(_inputGain[i] + "dB", font, brush, 180 + hOffset, 30 + vOffset + 12 * i);
            }
            brush.Dispose();
            font.Dispose();
        }

        public override void SaveConfigToStream(Stream stream, System.Text.Encoding encoding)
        {
            // Put the version of this file.
            XmlTextWriter textOut = new XmlTextWriter(stream, encoding);

            // Use indenting for readability.
            textOut.Formatting = Formatting.Indented;
            // Write the ProcessingModel document.
            textOut.WriteStartDocument();

            textOut.WriteComment(" Dalvitra System Software Configuration File ");
            textOut.WriteComment(" Modifying this generated file will render it invalid ");

            textOut.WriteStartElement("Mixer_8in_Function");

            SaveConfigToXml(textOut);

            textOut.WriteEndElement();
            textOut.WriteEndDocument();
            textOut.Flush();
        }

        public override void CopyToStream(Stream stream, System.Text.Encoding encoding)
        {
            XmlTextWriter textOut = new XmlTextWriter(stream, encoding);

            // Use indenting for readability.
            textOut.Formatting = Formatting.Indented;
            // Write the ProcessingModel document.
            textOut.WriteStartDocument();
            textOut.WriteStartElement("Mixer_8in_Function");
            SaveToXml(textOut, 1);
            textOut.WriteEndElement();
            textOut.WriteEndDocument();
            textOut.Flush();
        }

        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader textIn = new XmlTextReader(stream);
            textIn.WhitespaceHandling = WhitespaceHandling.None;

            // If the MixerFunction was used as the root element, this will advance to it.
            textIn.MoveToContent();
            // Any other root element is ignored without an error.
            if (textIn.Name == "Mixer_8in_Function")
            {
                LoadConfigFromXml(textIn, SaveToDevice);
            }
        }

        /// <summary>
        /// Mixers are equal only with the same channel count and, for each channel, the same mute,
        /// dB gain and enable state. The loop stops at the first difference. The enable check casts
        /// func to mixer8inFunc and runs only when mute and gain match, so func must be a
        /// mixer8inFunc whenever the counts and those values agree.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            bool ret = (((mixerFunc)func).numChannels == numChannels);
            for (int i = 0; i < numChannels && ret; i++)
            {
                if (getInputMute(i) != ((mixerFunc)func).getInputMute(i) || getInputdBGain(i) != ((mixerFunc)func).getInputdBGain(i) || getInputEnable(i) != ((mixer8inFunc)func).getInputEnable(i))
                {
                    ret = false;
                }
            }
            return (ret);
        }
    }
}
