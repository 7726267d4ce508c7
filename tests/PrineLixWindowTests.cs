using System.Linq;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices.NE2424M;
using CalmeVan.Dalvitra_Devices.NERackmount;
using PrineLix;
using PrineLix.NE2424M;
using PrineLix.NERackmount;
using PrineLix.Preset;
using PrineLix.proteaCrossover;
using Xunit;

namespace Tests
{
    public class PrineLixWindowTests
    {
        static T Find<T>(Control c) where T : Control => c.Controls.OfType<T>().First();
        static Button Ok(Form f)
        {
            f.Show();
            return f.Controls.OfType<Button>().First(b => b.Text == "OK");
        }

        [Fact]
        public void UnmuteDelayDialogSetsDeviceDelay()
        {
            var dev = new NE2424MDevice();
            using (var f = new frmUnmuteDelay { Device = dev })
            {
                Find<NumericUpDown>(f).Value = 7;
                Ok(f).PerformClick();
            }
            Assert.Equal(7, dev.PowerOnUnMuteDelay);
        }

        [Fact]
        public void PresetSwitchDialogDisablesFrontPanelSwitch()
        {
            var dev = new NE2424MDevice();
            using (var f = new frmPresetSwitch { Device = dev })
            {
                Find<CheckBox>(f).Checked = true;
                Ok(f).PerformClick();
            }
            Assert.True(dev.FrontPanelSwicthDisable);
        }

        [Fact]
        public void PresetNameDialogNamesWorkingPreset()
        {
            var dev = new NE2424MDevice();
            using (var f = new frmPresetName { Device = dev })
            {
                Find<TextBox>(f).Text = "Evening";
                Ok(f).PerformClick();
            }
            Assert.Equal("Evening", dev.workingPresetName);
        }

        [Fact]
        public void EnterPasswordPadsToFourBytesAndRaisesOk()
        {
            using (var f = new frmEnterPW())
            {
                byte[] got = null;
                f.onOKClick += () => got = f.password;
                Find<TextBox>(f).Text = "ab";
                Ok(f).PerformClick();
                Assert.Equal(new byte[] { 97, 98, 45, 45 }, got);
            }
        }

        [Fact]
        public void ChannelSaveDialogStartsWithSelectedChannelTicked()
        {
            using (var f = new ChannelSaveDialog(2, new[] { "A", "B", "C", "D" }))
                Assert.Equal(new[] { 2 }, f.Selected);
        }

        [Fact]
        public void NetMatrixInputSurfaceMutesInput()
        {
            var dev = new NERackmountDevice();
            using (var s = new NERackmountNetMatrixInputControlSurface { device = dev })
                s.Controls.OfType<CheckBox>().First().Checked = true;
            Assert.True(dev.Inputs(0).Mute);
        }

        [Fact]
        public void DesignerPartsCreateEveryDeclaredControl()
        {
            foreach (var surface in new Control[] { new NE2424MControlSurface(), new NERackmountControlSurface() })
                using (surface)
                    foreach (var fld in surface.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                 .Where(x => typeof(Control).IsAssignableFrom(x.FieldType) && !typeof(Form).IsAssignableFrom(x.FieldType)))
                        Assert.True(fld.GetValue(surface) != null, fld.Name);
        }
    }
}
