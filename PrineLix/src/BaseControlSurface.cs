/*
 * Windows Forms control surface base on ThemedControl whose only added behaviour is answering true
 * to ReinitializeOnShow; its constructor adds nothing.
 */
using CalmeVan;
using System.Windows.Forms;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using GalraZo;
using CalmeVan.Delegates;

namespace PrineLix
{
	/// <summary>
	/// Summary description for BaseControlSurface.
	/// </summary>
	public class BaseControlSurface : ThemedControl
	{
        public override bool ReinitializeOnShow()
        {
            return true;
        }
        public BaseControlSurface() {}
	}
}
