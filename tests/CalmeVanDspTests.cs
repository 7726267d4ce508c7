using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.ProteaConverters;
using Xunit;

namespace Tests
{
    public class CalmeVanDspTests
    {
        private readonly List<byte[]> _sent = new List<byte[]>();
        private readonly DalvitraDSP _dsp;

        public CalmeVanDspTests()
        {
            // as the device manager makes an NE rackmount found on the network
            var device = new NERackmountDevice(new byte[] { 0x00, 0x0A, 0xFE, 0x01, 0x02, 0x03 },
                CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_4x4);
            _dsp = device.getDSP(0);
            _dsp.deviceUpdate = (update, priority) => _sent.Add(update);
        }

        private T Func<T>(CalmeVanConstants.DSPFUNCTIONTYPES type, int channel = 0) where T : dspFunc
        {
            return (T)_dsp.getFunction(channel, type);
        }

        [Fact]
        public void GainPeqAndDelayChangesProduceSetOptions()
        {
            Func<gainFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN).gain = -12.5f;
            Func<peqFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4).getFilter(1).filterLeveldB = -3.5f;
            Func<delayFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.DELAYEXTRA).Delay = 4800;

            Assert.Equal(3, _sent.Count);
            // input 0, level 8192 - 125 = 0x1F83, normal phase, then the VCA assignment option
            Assert.Equal(new byte[] { 0x81, 6, 1, 0, 0x17, 0x1F, 0x83, 0, 0x81, 5, 1, 0, 0x64, 0, 0 }, _sent[0]);
            byte[] peq = _sent[1];
            Assert.Equal(new byte[] { 0x81, 32, 1, 0, 0x08 }, new List<byte>(peq).GetRange(0, 5).ToArray());
            Assert.Equal(8192 - 35, peq[1 * 7 + 10] * 256 + peq[1 * 7 + 11]);
            Assert.Equal(new byte[] { 0x81, 6, 1, 0, 0x12, 0, 0x12, 0xC0 }, _sent[2]);
        }

        [Fact]
        public void ReplyOptionsUpdateTheFunctionWithoutEchoingIt()
        {
            _dsp.processOptions(new List<byte[]> { new byte[] { 0x81, 6, 1, 0, 0x17, 0x20, 0x12, 1 } });

            gainFunc gain = Func<gainFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
            Assert.Equal((8210 - 8192) / 10f, gain.gain);
            Assert.Equal(CalmeVanConstants.PHASE.INVERTED, gain.phase);
            Assert.Empty(_sent);
        }

        [Fact]
        public void XmlSaveThenLoadGivesTheSameValues()
        {
            gainFunc source = Func<gainFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN, 0);
            source.gain = -7.5f;
            source.phase = CalmeVanConstants.PHASE.INVERTED;
            var stream = new MemoryStream();
            source.SaveConfigToStream(stream, new UTF8Encoding());
            stream.Position = 0;
            _sent.Clear();

            gainFunc target = Func<gainFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN, 1);
            target.LoadConfigFromStream(stream, false);

            Assert.Equal(-7.5f, target.gain);
            Assert.Equal(CalmeVanConstants.PHASE.INVERTED, target.phase);
            Assert.Empty(_sent);
        }

        [Fact]
        public void SignalGeneratorTurnedOffSendsTheOffGain()
        {
            sigGenFunc sig = Func<sigGenFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.SIGNALGEN);
            sig.GainDBU = 0;
            _sent.Clear();
            sig.GainOFF = true;

            Assert.Equal(sigGenFunc.OFF_GAIN_VALUE, sig.GainDBU);
            // off is sent as gain 0x0000 in the last two bytes
            Assert.Equal(new byte[] { 0, 0 }, _sent.Single().Skip(9).ToArray());
        }

        [Fact]
        public void SignalGeneratorSavedOffLoadsOff()
        {
            sigGenFunc sig = Func<sigGenFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.SIGNALGEN);
            // a placed generator, off as it starts, saved with GainDBU="-51"
            sig.block = 0;
            var stream = new MemoryStream();
            sig.SaveConfigToStream(stream, new UTF8Encoding());
            stream.Position = 0;
            sig.GainDBU = 0;

            sig.LoadConfigFromStream(stream, false);

            Assert.True(sig.GainOFF);
        }

        [Fact]
        public void SignalGeneratorSavedInALinkGroupLoadsInIt()
        {
            sigGenFunc sig = Func<sigGenFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.SIGNALGEN);
            sig.block = 0;
            sig.linkGroup = 2;
            var stream = new MemoryStream();
            sig.SaveConfigToStream(stream, new UTF8Encoding());
            stream.Position = 0;
            sig.linkGroup = -1;

            sig.LoadConfigFromStream(stream, false);

            Assert.Equal(2, sig.linkGroup);
        }

        [Fact]
        public void SettingsSavedUnderDecimalCommaLoadUnderDecimalPoint()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            peqFunc peq = Func<peqFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4);
            peq.block = 0;
            peqfilter filter = peq.getFilter(1);
            gainFunc gain = Func<gainFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);
            filter.filterLevelFloatdB = -3.5f;
            gain.gain = -7.5f;
            var remote = new CalmeVan.Dalvitra_Devices.Remotes.rd8c(null);
            remote.LoadFromXml(RD8C("3.5 0 0 0 0 0 0 0"), false);
            var peqStream = new MemoryStream();
            var gainStream = new MemoryStream();
            var remoteXml = new StringWriter();
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                peq.SaveConfigToStream(peqStream, new UTF8Encoding());
                gain.SaveConfigToStream(gainStream, new UTF8Encoding());
                remote.SaveToXml(new System.Xml.XmlTextWriter(remoteXml), 0);
                filter.filterLevelFloatdB = 0;
                gain.gain = 0;
                peqStream.Position = gainStream.Position = 0;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                peq.LoadConfigFromStream(peqStream, false);
                gain.LoadConfigFromStream(gainStream, false);
                remote.LoadFromXml(RD8C(System.Xml.Linq.XElement.Parse(remoteXml.ToString()).Attribute("Faders").Value), false);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(-3.5f, filter.filterLevelFloatdB);
            Assert.Equal(-7.5f, gain.gain);
            Assert.Equal(3.5f, remote.RD8CAttenuationGet(0));
        }

        static System.Xml.XmlTextReader RD8C(string faders)
        {
            var reader = new System.Xml.XmlTextReader(new StringReader("<RD8C Faders=\"" + faders + "\" />"));
            reader.Read();
            return reader;
        }

        [Fact]
        public void M2424PresetLoadsEveryOutputOfTheDevice()
        {
            // offline: the card bytes of the preset fit out a unit with 4 inputs and 8 outputs
            var dev = new NE2424MDevice();
            byte[] preset = new byte[10847];
            preset[0x22] = 2;
            Encoding.ASCII.GetBytes("Out6").CopyTo(preset, 0x1104 + 5 * 324);
            preset[0x1236 + 5 * 324] = 2; // low-pass 12 dB/oct LR
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, preset);

            M2424Convert.load2424MPreset(path, dev);
            File.Delete(path);

            Assert.Equal(8, dev.numberOutputChannels());
            Assert.StartsWith("Out6", dev.Outputs(5).Name);
            DalvitraDSP dsp = dev.getDSPFromOutChan(5);
            var lpf = (lpfFunc)dsp.getFunction(dsp.translateProtocolChannelNumber(0, 5), CalmeVanConstants.DSPFUNCTIONTYPES.LPF);
            Assert.Equal(HPFLPF_TYPE.LR12, lpf.lpfType);
        }

        [Fact]
        public void PlacingABlockOnAFullDspIsRefused()
        {
            // the device reports a clock of 0 cycles per second: nothing fits any more
            _dsp.processOptions(new List<byte[]> { new byte[] { 0x85, 6, 1, 1, 0, 0, 0, 0 } });
            gainFunc gain = Func<gainFunc>(CalmeVanConstants.DSPFUNCTIONTYPES.GAIN);

            Assert.Throws<EDSPCycleCount>(() => gain.block = 0);
            Assert.Equal(-1, gain.block);
            Assert.Empty(_sent);
        }
    }
}
