using System;
using System.Threading;
using fenneRen;
using GalraZo;
using ethHelper;
using Xunit;

namespace Tests
{
    public class GalraZoTests
    {
        [Fact]
        public void FrequencyResponse_SubtractsFeedbackTerms()
        {
            // H = 1 / (1 - 0.5 e^-jw): 2 at DC (+6.02 dB), 1/1.5 at Nyquist (-3.52 dB).
            var fr = new FrequencyResponse(new double[] { 1, 0, 0 }, new double[] { 1, 0.5, 0 });
            double[] db = fr.magPlot(new[] { 0.0, Math.PI });
            Assert.Equal(6.0206, db[0], 3);
            Assert.Equal(-3.5218, db[1], 3);
            fr.Gain = 2;
            Assert.Equal(12.0412, fr.magPlot(new[] { 0.0 })[0], 3);
        }

        [Fact]
        public void CNum_DivisionAndNullEquality()
        {
            CNum q = new CNum(1, 2) / new CNum(3, 4);
            Assert.Equal(0.44, q.real, 10);
            Assert.Equal(0.08, q.imaginary, 10);
            CNum r = CNum.divisionWReturn(new CNum(1, 2), new CNum(3, 4), new CNum(0, 0));
            Assert.True(r == q);
            CNum n = null;
            Assert.False(n == null);
        }

        [Fact]
        public void FloatExtended_IsBigEndianIeee()
        {
            Assert.Equal(new byte[] { 0x3F, 0x80, 0, 0 }, floatExtended.toByteArray(1.0f));
            byte[] wire = { 0xAA, 0xC2, 0xF7, 0x00, 0x00 };
            Assert.Equal(-123.5f, floatExtended.fromByteArray(wire, 1));
            Assert.Equal(0.1f, floatExtended.fromByteArray(floatExtended.toByteArray(0.1f)));
        }

        [Fact]
        public void DBFromBytes_TenthsOffsetBy8192()
        {
            Assert.Equal(0f, DalvitraMath.dBFromBytes(0x20, 0x00));
            Assert.Equal(-12.5f, DalvitraMath.dBFromBytes(0x1F, 0x83));
        }

        [Fact]
        public void EthHelper_ParsesAndFormatsMacs()
        {
            byte[] mac = { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };
            Assert.Equal(mac, EthHelper.GetBytes("00-1A-2B-3C-4D-5E"));
            Assert.Equal(mac, EthHelper.GetBytes("001a2b3c4d5e"));
            Assert.Equal("00-1A-2B-3C-4D-5E", EthHelper.MacAddress_Convert(mac));
            Assert.Equal("001A2B3C4D5E", EthHelper.ToString(mac, false));
            Assert.Equal(mac, EthHelper.MacAddress_Convert(EthHelper.MacAddress_Convert(mac)));
            Assert.Same(EthHelper.AnyMac, EthHelper.AnyMac);
        }

        [Fact]
        public void FenneRen_RunsKeyedItemsOnceAndEnds()
        {
            var pool = new FenneRen();
            pool.StartThreadPool(1, 1);
            var gate = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            int runs = 0;
            Exception reported = null;
            pool.ThreadError += (item, e) => { reported = e; done.Set(); };
            pool.InsertWorkItem("block", new Action(() => gate.WaitOne()), null);
            Action count = () => Interlocked.Increment(ref runs);
            pool.InsertWorkItem("get", count, null);
            pool.InsertWorkItem(new ThreadPoolWorkItem("get", count, null, 0));
            pool.InsertWorkItem("fail", new Action(() => throw new InvalidOperationException("x")), null);
            gate.Set();
            Assert.True(done.WaitOne(5000));
            Assert.Equal(1, runs);
            Assert.IsType<InvalidOperationException>(reported);

            pool.EndThreads();
            pool.InsertWorkItem("late", count, null);
            pool.StopThreadPool();
            Assert.Equal(1, runs);
        }
    }
}
