using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using PrineLix.AudioControls;
using PrineLix.DisplayControls;
using Xunit;

namespace Tests
{
    public class PrineLixControlTests
    {
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        static DalvitraDSP AmpDsp()
        {
            var amp = new PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.AMP2400D);
            amp.dsp1Installed = true;
            return amp.getDSP(0);
        }

        [Fact]
        public void FaderClampsToItsRangeAndReportsOnlyRealChanges()
        {
            var f = new AVFader { Minimum = 0, Maximum = 41 };
            int changes = 0;
            f.ValueChanged += (s, e) => changes++;
            f.Value = 60;
            Assert.Equal(41, f.Value);
            f.Value = 41;
            f.Value = -5;
            Assert.Equal(0, f.Value);
            Assert.Equal(2, changes);
            f.offsetValue = 99;
            Assert.Equal(41, f.offsetValue);
        }

        [Fact]
        public void KnobClampsItsValueAndFollowsANarrowedRange()
        {
            var k = new KnobControl { Minimum = 0, Maximum = 38, Value = 38 };
            k.Value = 50;
            Assert.Equal(38, k.Value);
            k.Maximum = 20;
            Assert.Equal(20, k.Value);
        }

        [Fact]
        public void SingleConnectionOutputKeepsOnlyItsNewestRoute()
        {
            var m = new audioMatrix { Size = new Size(120, 300) };
            for (int i = 0; i < 3; i++)
                m.addLeftEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 10 + 20 * i), i + 1));
            m.addRightEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 10), 1, false));
            m.addRightEndPoint(new matrixEndPoint(Color.Gray, new Point(4, 30), 2));
            int changes = 0;
            m.connectionChanged += () => changes++;

            m.addRoute(0, 0);
            m.addRoute(2, 0);
            m.addRouteNoUpdate(0, 1, true);
            m.addRouteNoUpdate(2, 1, true);

            Assert.Equal(new[] { 2 }, m.getRouteFromRight(0).ToArray());
            Assert.Equal(new[] { 0, 2 }, m.getRouteFromRight(1).ToArray());
            Assert.Equal(new[] { 1 }, m.getRouteFromLeft(0).ToArray());
            Assert.Equal(2, changes);
        }

        [Fact]
        public void PeqEditorLevelSpinnerSetsTheSelectedFilterLevel()
        {
            var peq = (peqFunc)AmpDsp().getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6);
            using (var form = new frmPEQ { PEQ_Function = peq })
            {
                var h = form.Handle;
                Find<VScrollBar>(form, "vsbLevel").Value = -(peqfilter.LEVEL0dB + 60);
                Assert.Equal(6.0f, peq.getFilter(peq.SelectedFilter).filterLeveldB, 1);
            }
        }

        [Fact]
        public void GeqEditorFaderSetsItsBandGain()
        {
            var geq = (geq31Func)AmpDsp().getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.GEQ31);
            using (var form = new frmGEQ31 { GeqFunc = geq })
            {
                var h = form.Handle;
                Assert.Single(form.Controls.Find("fdrBand31", true));
                Find<EQFader>(form, "fdrBand3").Value = 40;
                Assert.Equal(5.0, geq.getEQGain(2));
            }
        }

        [Fact]
        public void AutoLevelerEditorRatioChoiceSetsTheRatio()
        {
            var lev = (autoLevelerFunc)AmpDsp().getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.AUTOLEVELER);
            using (var form = new frmAutoLeveler { AutoLeveler = lev })
            {
                var h = form.Handle;
                Find<ComboBox>(form, "cmbRatio").SelectedIndex = 6;
                Assert.Equal(6, lev.Ratio);
                Assert.Equal("User", Find<ComboBox>(form, "cmbAction").Text);
            }
        }

        static ancFunc Anc() => (ancFunc)new PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.ZONEMIXER4125_70).getDSP(0).getFunction(0, CalmeVanConstants.DSPFUNCTIONTYPES.ANC);

        [Fact]
        public void AncEditorPaintsBeforeItsFunctionIsAssigned()
        {
            using (var form = new frmANC())
            using (var bmp = new Bitmap(form.Width, form.Height))
            using (var g = Graphics.FromImage(bmp))
            {
                var h = form.Handle;
                typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { new PaintEventArgs(g, form.ClientRectangle) });
            }
        }

        [Fact]
        public void AncEditorMaxGainTypedTakesEffectOnEnterAndOnLeave()
        {
            var anc = Anc();
            using (var form = new frmANC { ANC = anc })
            {
                var h = form.Handle;
                var box = Find<TextBox>(form, "txtGainMax");
                box.Text = "12 dB";
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal(12, anc.MaxGain);
                box.Text = "6";
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
                Assert.Equal(6, anc.MaxGain);
            }
        }

        [Fact]
        public void AncEditorShowsTheNoiseThresholdOnTheVuMeterScale()
        {
            var anc = Anc();
            anc.NoiseThreshold = -30;
            using (var form = new frmANC { ANC = anc })
            {
                var h = form.Handle;
                anc.MeterType = CalmeVanConstants.METER_TYPES.METER_TYPE_VU;
                Assert.Equal("-14 VU", Find<TextBox>(form, "txtNoiseThr").Text);
            }
        }

        [Fact]
        public void MixerEditorFaderSetsTheInputGain()
        {
            var mixer = (mixerFunc)AmpDsp().getFunction(4, CalmeVanConstants.DSPFUNCTIONTYPES.MIXER);
            using (var form = new frm8inAutoMixer { mixer = mixer })
            {
                var h = form.Handle;
                Find<AVFader>(form, "fdrGain1").Value = 101;
                Assert.Equal(0f, mixer.getInputdBGain(0));
                Find<AVFader>(form, "fdrGain1").Value = 0;
                Assert.Equal((float)mixerFunc.OFF, mixer.getInputdBGain(0));
            }
        }
    }
}
