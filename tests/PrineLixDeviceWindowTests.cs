using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.NERackmount;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan.Dalvitra_Devices.ProteaCrossover;
using PrineLix;
using PrineLix.AudioControls;
using PrineLix.PEMultiAmp;
using Xunit;
using D = GalraZo.DalvitraConstants.DEVICE_TYPE;

namespace Tests
{
    public class PrineLixDeviceWindowTests
    {
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        static void Leave(Control c) =>
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        static void Enter(Control c) =>
            typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        static DeviceSecurity ShownSecurity(Form f, NERackmountDevice dev)
        {
            var sec = new DeviceSecurity { device = dev };
            f.Controls.Add(sec);
            f.Show();
            return sec;
        }

        [Fact]
        public void EveryFamilyWindowOpensFromTheMainFormWithAllItsTabs()
        {
            var errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler h = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += h;
            var tabs = new Dictionary<string, string[]>();
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                var types = new[] { D.AMP, D.AMP_DSP, D.AMP_COBRANET, D.NE_RACKMOUNT, D.NE_ZONEMIXER, D.NE2424M };
                var devs = types.Select((t, i) =>
                {
                    main.DeviceManager.addUnconfiguredEthDevice((int)t);
                    return main.DeviceManager.getDevice("FE-FE-FE-FE-FE-" + (0xFE - i).ToString("X2"));
                }).ToList();
                devs.Add(new proteaCrossover("0", D.PROTEA_CROSSOVER_4X8));
                foreach (var dev in devs)
                {
                    main.openDeviceWindow(dev);
                    var win = (DalvitraDevControl)dev.ControlForm;
                    var tc = win.Controls.OfType<TabControl>().Single();
                    foreach (TabPage p in tc.TabPages)
                    {
                        tc.SelectedTab = p;
                        Application.DoEvents();
                        using (var b = new Bitmap(p.Width, p.Height))
                            p.DrawToBitmap(b, new Rectangle(Point.Empty, p.Size));
                        Assert.NotEmpty(p.Controls);
                    }
                    tabs[dev.GetType().Name] = tc.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                    win.Close();
                    Application.DoEvents();
                }
                var ne = (DalvitraEthDevice)devs[5];
                new PrineLix.Remotes.frmRD8CRemote { MdiParent = main, RD8C = ne.RD8C }.Show();
                new PrineLix.Remotes.frmWR5Remote { MdiParent = main, Device = ne, WR5 = new CalmeVan.Dalvitra_Devices.Remotes.wr5(1234) }.Show();
                Application.DoEvents();
            }
            Application.ThreadException -= h;
            Assert.Empty(errors);
            Assert.Contains("CobraNet", tabs["AmpCobranetDevice"]);
            Assert.Contains("CobraNet", tabs["NERackmountDevice"]);
            Assert.Contains("Logic I/O", tabs["NERackmountDevice"]);
            Assert.Contains("Events", tabs["PEMultiAmpDevice"]);
            Assert.Contains("Meters Dynamics", tabs["PEMultiAmpDevice"]);
            Assert.Contains("Meters", tabs["proteaCrossover"]);
        }

        [Fact]
        public void EtherSoundReportedOnTheNetworkThreadFillsItsTabOnTheUiThread()
        {
            using (var main = new CymeVan.CymeVan())
            {
                main.Show();
                main.DeviceManager.addUnconfiguredEthDevice((int)D.NE_MULTI_AMP);
                var dev = (PEMultiAmpDevice)main.DeviceManager.getDevice("FE-FE-FE-FE-FE-FE");
                main.openDeviceWindow(dev);
                var win = (DalvitraDevControl)dev.ControlForm;
                var es = Field<PrineLix.CobraNet.EthersoundProperties>(win, "ethersoundProperties1");
                var threads = new List<System.Threading.Thread>();
                es.ControlAdded += (s, e) => threads.Add(System.Threading.Thread.CurrentThread);
                // Two reads' device info as the network thread applies it: DSP, CobraNet, AES, EtherSound.
                var info = new List<byte[]> { new byte[] { 0x71, 0x04, 0x00, 0x01, 0x1A, 0x01 } };
                object first = null;
                var net = new System.Threading.Thread(() => { dev.processOptions(info, false); first = dev.ESControl; dev.processOptions(info, false); });
                net.Start();
                net.Join();
                Application.DoEvents();
                var tc = win.Controls.OfType<TabControl>().Single();
                tc.SelectedTab = tc.TabPages.Cast<TabPage>().Single(p => p.Text == "EtherSound");
                Application.DoEvents();
                Assert.DoesNotContain(threads, t => t != System.Threading.Thread.CurrentThread);
                Assert.Same(first, dev.ESControl);
                Assert.Equal(dev.ESControl.ESInputsLen + dev.ESControl.ESOutputLen, All(es).OfType<NumericUpDown>().Count());
                win.Close();
            }
        }

        [Fact]
        public void CrossoverLogInWithoutFullAccessKeepsTheSetPassword()
        {
            byte[] abcd = { 97, 98, 99, 100 };
            using (var main = new CymeVan.CymeVan())
            using (var answer = new Timer { Interval = 200 })
            {
                main.Show();
                var dev = new proteaCrossover("0", D.PROTEA_CROSSOVER_4X8) { Password = abcd, SoftwareSecurityLevel = CalmeVanConstants.SECURITYSTATUS.PRESET_RECALL };
                main.openDeviceWindow(dev);
                // the crossover connects: the menus follow the preset-only access
                dev.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
                answer.Tick += (s, e) =>
                {
                    foreach (var pw in Application.OpenForms.OfType<PrineLix.proteaCrossover.frmEnterPW>().ToArray())
                    {
                        pw.Controls.OfType<TextBox>().Single().Text = "zzzz";
                        pw.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                    }
                };
                answer.Start();
                Field<ToolStripMenuItem>(dev.ControlForm, "mnuEnterPW").PerformClick();
                Assert.True(dev.comparePassword(abcd));
                Assert.False(dev.LoggedIn);
            }
        }

        [Fact]
        public void PowerOnDelayDialogStoresTenMillisecondSteps()
        {
            var amp = new PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.AMP2400D);
            using (var f = new PrineLix.Amp.frmAmpDelay(amp))
                f.Controls.OfType<NumericUpDown>().Single().Value = 255;
            Assert.Equal(25, amp.powerOnDelay);
        }

        [Fact]
        public void SleepTimeDialogSetsIdleSleepTime()
        {
            var amp = new PEMultiAmpDevice(CalmeVanConstants.AMP_MODEL.NX_75_4);
            using (var f = new SleepTimeDialog(amp))
                f.Controls.OfType<NumericUpDown>().Single().Value = 30;
            Assert.Equal(30, amp.IdleSleepTime);
        }

        [Fact]
        public void MasterClockDialogSelectsInternal96k()
        {
            var dev = new NERackmountDevice();
            using (var f = new MClkSelection { Access = dev.deviceAccess, MasterClock = dev.MasterClock, AESMasterClk = dev.getAES_Input(0) })
            {
                f.Show();
                All(f).OfType<RadioButton>().Single(r => r.Text == "96 kHz").Checked = true;
            }
            Assert.Equal(MClk.MCLK_OPTIONS.INTERNAL96K, dev.MasterClock.SelectedMasterClockSource);
        }

        [Fact]
        public void LinkConfigDialogUnlinksTheGroupAcrossDevices()
        {
            var dev = new NERackmountDevice();
            using (var f = new frmLinkConfig())
            {
                f.Show();
                f.linkManager = dev.linkManager;
                Field<CheckBox[]>(f, "chkgruopDevLink")[1].Checked = false;
            }
            Assert.False(dev.linkManager.getLinkGroup(1).DeviceLink);
        }

        [Fact]
        public void DspEnableDialogBypassesTheInputChannel()
        {
            var dev = new NERackmountDevice();
            using (var f = new frmDspEnable { Device = dev })
            {
                f.Show();
                All(f).OfType<CheckBox>().Single(c => c.Text.StartsWith("Input 1:")).Checked = false;
            }
            DalvitraDSP dsp = dev.getDSPFromInChan(0);
            Assert.True(dsp.getChannelDSPBypass(dsp.translateProtocolChannelNumber((int)CHANNEL_TYPE.INPUT, 0)));
        }

        [Fact]
        public void NetworkPropertiesRenameTheDevice()
        {
            var dev = new NERackmountDevice();
            using (var f = new Form())
            {
                var props = new DeviceProperties { device = dev };
                f.Controls.Add(props);
                f.Show();
                var name = Field<TextBox>(props, "txtDeviceName");
                name.Text = "Lobby";
                Leave(name);
            }
            Assert.Equal("Lobby", dev.DeviceName);
        }

        [Fact]
        public void NetworkPropertiesShowTheRackmountsTypeModelAndOptions()
        {
            var dev = new NERackmountDevice(new byte[6], CalmeVanConstants.NE_RACKMOUNT_MODEL.NE_RACKMOUNT_8x8) { cobranetInstalled = true };
            using (var f = new Form())
            {
                var props = new DeviceProperties { device = dev };
                f.Controls.Add(props);
                f.Show();
                Assert.Equal("NE Rackmount", Field<Label>(props, "lblDeviceType").Text);
                Assert.Equal("ne8800", Field<Label>(props, "lblModelValue").Text);
                Assert.Equal("CM2", Field<Label>(props, "lblOption1Value").Text);
            }
        }

        [Fact]
        public void SecuritySaveChangesUpdatesTheUser()
        {
            var dev = new NERackmountDevice();
            using (var f = new Form())
            {
                var sec = ShownSecurity(f, dev);
                Field<TextBox[]>(sec, "txtUserName")[0].Text = "op";
                Field<TextBox[]>(sec, "txtUserPW")[0].Text = "1234";
                Field<Button>(sec, "saveChangesButton").PerformClick();
            }
            Assert.Equal("op", dev.getUser(0).name);
            Assert.Equal("1234", dev.getUser(0).pw);
        }

        [Fact]
        public void Wr5LogicOutputButtonShowsItsStoredOutputWhenAnInputBlockComesFirst()
        {
            var ne = new CalmeVan.Dalvitra_Devices.NE2424M.NE2424MDevice();
            ne.getLogicIOBlock(1).IOType = LogicIO.LOGIC_IO_TYPE.LOGIC_IO_OUTPUT;
            var remote = new CalmeVan.Dalvitra_Devices.Remotes.wr5(1234);
            remote.setButtonFunctionType(0, CalmeVan.Dalvitra_Devices.Remotes.wr5.WR5_FUNCTIONS.WR5_FUNC_LOGICOUT_ACT_HIGH);
            remote.setButtonPresetNumber(0, 5);
            using (var form = new PrineLix.Remotes.frmWR5Remote { Device = ne, WR5 = remote })
            {
                form.Show();
                Assert.Equal("Logic Output 6", Field<ComboBox>(form, "cmbWR5ChanBtn1").SelectedItem);
                Assert.Equal(5, remote.buttonPresetNumber(0));
            }
        }

        [Fact]
        public void SecurityResetAfterASaveRestoresTheSavedValues()
        {
            using (var f = new Form())
            {
                var sec = ShownSecurity(f, new NERackmountDevice());
                var name = Field<TextBox[]>(sec, "txtUserName")[0];
                Enter(name);
                name.Text = "op";
                Field<Button>(sec, "saveChangesButton").PerformClick();
                Enter(name);
                name.Text = "other";
                Field<Button>(sec, "resetChangesButton").PerformClick();
                Assert.Equal("op", name.Text);
            }
        }

        [Fact]
        public void SecurityTakesASecondDeviceWithTheSameAccessLevels()
        {
            using (var f = new Form())
            {
                var sec = ShownSecurity(f, new NERackmountDevice());
                int levels = Field<ComboBox[]>(sec, "cmbUserSecLevel")[0].Items.Count;
                sec.device = new NERackmountDevice();
                Assert.Equal(levels, Field<ComboBox[]>(sec, "cmbUserSecLevel")[0].Items.Count);
            }
        }

        [Fact]
        public void SecurityMadeWithADeviceHandlesTheSettingsRightClick()
        {
            var key = typeof(Control).GetField("MouseDownEvent", BindingFlags.NonPublic | BindingFlags.Static)
                ?? typeof(Control).GetField("EventMouseDown", BindingFlags.NonPublic | BindingFlags.Static);
            using (var sec = new DeviceSecurity(new NERackmountDevice()))
            {
                var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                    .GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Field<GroupBox>(sec, "gbSecuritySettings"));
                Assert.NotNull(events[key.GetValue(null)]);
            }
        }
    }
}
