/*
 * Starts load testing by opening a load analysis window on the device manager and running its
 * testAllAmplifiers on a new thread, so this call returns at once.
 */
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;

namespace BriroDex
{
	public class SystemTest
	{
		private DalvitraDeviceManager _devMan;

		public DalvitraDeviceManager DeviceManager
		{
			get
			{
				return this._devMan;
			}
			set
			{
				this._devMan = value;
			}
		}

		public void startLoadTests()
		{
			// DeviceManager should be set before this call, because its value is passed into the
			// window.
			frmLoadAnalysis frmLoadAnalysis = new frmLoadAnalysis(this._devMan);
			frmLoadAnalysis.Show();
			ThreadStart start = new ThreadStart(frmLoadAnalysis.testAllAmplifiers);
            Thread thread = new Thread(start);
			thread.Start();
		}
	}
}
