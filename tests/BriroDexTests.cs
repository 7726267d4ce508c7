using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BriroDex;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using GalraZo;
using Xunit;
using static CalmeVan.CalmeVanConstants;

namespace Tests
{
    public class BriroDexTests
    {
        private static byte[] loadMonOption(int chan, int freq, float load)
        {
            var opt = new List<byte> { (byte)CalmeVanConstants.OPT_LOAD_MON_CHECKFEQ, 13, 0, (byte)chan, (byte)(freq >> 8), (byte)freq };
            opt.AddRange(floatExtended.toByteArray(load));
            opt.AddRange(floatExtended.toByteArray(0f));
            opt.Add(1);
            return opt.ToArray();
        }

        [Fact]
        public void ChannelsAreJudgedAgainstTheirReferenceSweep()
        {
            var amp = new PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.AMP2400D);
            amp.dsp1Installed = true;
            var reference = new loadPlot();
            reference.addLoadDataPoint(100, 8f);
            reference.addLoadDataPoint(1000, 12f);
            for (int chan = 0; chan < 2; chan++)
            {
                amp.ChannelRefSweepData(chan).ReferencePlot = reference;
                amp.ChannelRefSweepData(chan).Tolerance = 10;
            }

            // The device answers each request: channel 1 matches its reference, channel 2 reads 30% high at 1 kHz.
            bool done = false;
            var device = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    amp.processOptions(new List<byte[]> { loadMonOption(0, 100, 8.2f), loadMonOption(0, 1000, 11.5f),
                        loadMonOption(1, 100, 8f), loadMonOption(1, 1000, 15.6f) }, false);
                    Thread.Sleep(10);
                }
            });
            device.Start();
            List<frmLoadAnalysis.loadTestResult> results;
            using (var form = new frmLoadAnalysis(null))
                results = form.testAmplifier(amp);
            Volatile.Write(ref done, true);
            device.Join();

            Assert.Equal(new[] { frmLoadAnalysis.loadTestResult.PASS, frmLoadAnalysis.loadTestResult.FAIL }, results.ToArray());
        }
    }
}
