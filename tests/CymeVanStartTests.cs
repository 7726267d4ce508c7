using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using PrineLix;
using Xunit;
using DT = GalraZo.DalvitraConstants.DEVICE_TYPE;

namespace Tests
{
    /// <summary>
    /// The program from its Main, on a thread of its own as at start: the splash on its thread, then the
    /// main form. A class of its own, so that no form was made in the process before.
    /// </summary>
    public class CymeVanStartTests
    {
        static T OnUi<T>(Form main, Func<T> f) => (T)main.Invoke(f);

        static bool WaitFor(Func<bool> done, int ms)
        {
            for (int t = 0; t < ms && !done(); t += 50) Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void BulkLoadFromADeviceWindowClosesItsStatusWindow()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pre");
            File.WriteAllText(file, "<DSP_NE_Bulk_Dump><Preset Number=\"3\" Name=\"Evening\" /></DSP_NE_Bulk_Dump>");
            var program = new Thread(() => typeof(CymeVan.CymeVan).Assembly.GetType("CymeVan.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            CymeVan.CymeVan main = null;
            Assert.True(WaitFor(() => (main = Application.OpenForms.OfType<CymeVan.CymeVan>().FirstOrDefault()) != null && main.IsHandleCreated, 30000));

            var dev = OnUi(main, () =>
            {
                main.DeviceManager.addUnconfiguredEthDevice((int)DT.NE2424M);
                var d = (DalvitraDevice)main.DeviceManager.devices["FE-FE-FE-FE-FE-FE"];
                main.openDeviceWindow(d);
                NetworkTreeTests.AnswerDialogs(file);
                // Device window > "Load all presets from disk to device".
                main.BeginInvoke(new MethodInvoker(() => typeof(DalvitraDeviceControl).GetMethod("onLoadAllFromDisk", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(d.ControlForm, new object[] { null, EventArgs.Empty })));
                return d;
            });
            bool loaded = WaitFor(() => OnUi(main, () => dev.getPresetName(2)) == "Evening", 15000);
            bool closed = WaitFor(() => OnUi(main, () => !Application.OpenForms.OfType<frmPresetStatus>().Any()), 5000);
            main.Invoke(new MethodInvoker(main.Close));
            program.Join(10000);

            Assert.True(loaded);
            Assert.True(closed);
        }
    }
}
