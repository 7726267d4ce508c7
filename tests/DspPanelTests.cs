using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.DSP_Functions;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using PrineLix.DisplayControls;
using PrineLix.DSPControls;
using PrineLix.DSPControls.DSPBlocks;
using Xunit;
using D = GalraZo.DalvitraConstants.DEVICE_TYPE;
using T = CalmeVan.CalmeVanConstants.DSPFUNCTIONTYPES;

namespace Tests
{
    public class DspPanelTests
    {
        static readonly T[] Kinds = { T.GAIN, T.PEQ2, T.PEQ4, T.PEQ6, T.PEQ10, T.PEQ15, T.GEQ28, T.GEQ31, T.HPF, T.LPF, T.LIMITER, T.CLIPLIM,
            T.GATE, T.DUCKER, T.ANC, T.AUTOLEVELER, T.DELAYBASE, T.DELAYEXTRA, T.FBS, T.FIR, T.SIGNALGEN, T.METER, T.REMOTEGAIN, T.WR5ATTEN, T.PREAMP };

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        static object Call(Type type, object target, string method, params object[] args) =>
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

        // a demo device as the device manager adds it, its window opened by the main form, DSP tab shown
        static List<DSPpanel> DspPanels<TDev>(CymeVan.CymeVan main, D type, out TDev device) where TDev : DalvitraEthDevice
        {
            main.DeviceManager.addUnconfiguredEthDevice((int)type);
            device = main.DeviceManager.devices.Values.OfType<TDev>().Single();
            main.openDeviceWindow(device);
            TabControl tabs = All(device.ControlForm).OfType<TabControl>().First();
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text.StartsWith("DSP"));
            Application.DoEvents();
            return All(device.ControlForm).OfType<DSPpanel>().Where(p => p.dsp != null).ToList();
        }

        // what a panel menu's function entry does, on the first empty slot that takes the function
        static DSPpanel Place(List<DSPpanel> panels, T kind)
        {
            foreach (DSPpanel p in panels.Where(p => !p.MixerPanel && p.Controls.Count == 0))
            {
                dspFunc f = p.dsp.getFunction(p.channel, kind);
                if (f == null || f.block >= 0)
                    continue;
                p.dsp.setFunction(kind, p.channel, p.block);
                Application.DoEvents();
                if (f.block == p.block)
                    return p;
            }
            return null;
        }

        static Form OpenEditor(dspBlock block)
        {
            Call(block.GetType(), block, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Application.DoEvents();
            return ((dspFunc)typeof(dspBlock).GetProperty("DSPFunction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(block)).ControlWindow;
        }

        static bool Contains(byte[] frame, params byte[] part) =>
            Enumerable.Range(0, frame.Length - part.Length + 1).Any(i => frame.Skip(i).Take(part.Length).SequenceEqual(part));

        [Fact]
        public void EveryBlockKindOpensItsEditorFromItsBlockAndAFaderChangeIsSent()
        {
            var failed = new List<string>();
            var opened = new HashSet<string>();
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                var rack = DspPanels(main, D.NE_RACKMOUNT, out NERackmountDevice rackDevice);
                var amp = DspPanels(main, D.NE_MULTI_AMP, out PEMultiAmpDevice ampDevice);
                foreach (var panels in new[] { rack, amp })
                {
                    var blocks = new List<Func<dspBlock>>();
                    foreach (T kind in Kinds.Where(k => panels.Any(p => p.dsp.getFunction(p.channel, k) != null)))
                    {
                        DSPpanel host = Place(panels, kind);
                        if (host?.Controls.Count == 1)
                            blocks.Add(() => (dspBlock)host.Controls[0]);
                        else
                            failed.Add(kind + ": no block");
                    }
                    blocks.Add(() => All(panels[0].FindForm()).OfType<mixerBlock>().First());
                    foreach (dspBlock block in blocks.Select(b => b()))
                        try
                        {
                            Form editor = OpenEditor(block);
                            if (editor != null && editor.Visible)
                                opened.Add(editor.GetType().Name);
                            else
                                failed.Add(block.GetType().Name + ": no editor");
                        }
                        catch (TargetInvocationException e)
                        {
                            failed.Add(block.GetType().Name + ": " + e.InnerException);
                        }
                }

                // the gain editor's fader, on the rackmount: the function follows and the device gets a SET
                var gain = (gainFunc)rack.First(p => p.Controls.OfType<gainBlock>().Any()).Controls.OfType<gainBlock>().Single().gainFunc;
                rackDevice.getSetMessages();
                var fader = All(gain.ControlWindow).OfType<AVFader>().Single();
                Assert.True(fader.Enabled);
                fader.Value = fader.Maximum - (int)gain.MAXGAINDB * 2 - 12;
                Assert.Equal(-6f, gain.gain);
                byte[] set = rackDevice.getSetMessages().Single();
                Assert.Equal(new byte[] { 0xAA, 0xAA, 0xAA, 0xAA }, set.Take(4).ToArray());
                Assert.True(Contains(set, 0x17, 0x1F, 0xC4), BitConverter.ToString(set));
            }
            Assert.Empty(failed);
            Assert.Subset(opened, new HashSet<string> { "frmGainControl", "frmPEQ", "frmGEQ31", "frmHPFLPF", "frmLimiter", "frmGate", "frmDucker",
                "frmANC", "frmAutoLeveler", "frmDelay", "frmFBS", "frmFIR", "frmSignalGen", "frmMeter", "frmRemoteGainControl", "frmWR5AttenControl",
                "frmPreampControl", "frm8inAutoMixer", "frm8inMixer" });
        }

        [Fact]
        public void APanelsBlockIsBypassedCopiedPastedElsewhereAndDeleted()
        {
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                var panels = DspPanels(main, D.NE_MULTI_AMP, out PEMultiAmpDevice device);
                DSPpanel source = Place(panels, T.PEQ2);
                var peq = (peqFunc)source.dsp.getFunction(source.channel, T.PEQ2);
                peq.getFilter(0).filterLeveldB = -3.5f;
                var block = (dspBlock)source.Controls[0];

                Call(typeof(dspBlock), block, "onBypassClick", null, EventArgs.Empty);
                Assert.True(peq.Bypass);
                Call(typeof(dspBlock), block, "onCopyClick", null, EventArgs.Empty);

                DSPpanel target = panels.First(p => p.channel != source.channel && !p.MixerPanel && p.Controls.Count == 0);
                Call(typeof(DSPpanel), target, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Call(typeof(DSPpanel), target, "paste_Click", null, EventArgs.Empty);
                Application.DoEvents();
                var pasted = (peqFunc)target.dsp.getFunction(target.channel, target.block);
                Assert.Equal(-3.5f, pasted.getFilter(0).filterLeveldB);
                Assert.True(pasted.Bypass);
                Assert.IsType<peq2Block>(target.Controls[0]);

                Call(typeof(dspBlock), block, "onDeleteClick", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.Equal(-1, peq.block);
                Assert.Null(source.dsp.getFunction(source.channel, source.block));
                Assert.Empty(source.Controls);
            }
        }

        [Fact]
        public void GraphicEqResponseAtABandsCentreIsItsGain()
        {
            var amp = new PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.AMP2400D) { dsp1Installed = true };
            var geq = (geq31Func)amp.getDSP(0).getFunction(0, T.GEQ31);
            geq.setEQGain(17, 6, false);
            geq.setEQGain(10, -6, false);
            double[] db = geq.computeTotalResponse(new[] { 1000, 200, 20000 }.Select(f => 2 * Math.PI * f / 48000).ToArray());
            Assert.Equal(new[] { 6.0, -6.0, 0.0 }, db.Select(x => Math.Round(x, 1)).ToArray());
        }
    }
}
