/*
 * Declares an empty internal class whose constructor does nothing.
 */
using System.Windows.Forms;

namespace CalmeVan.Dalvitra_Devices.ProteaConverters
{
    class D424Convert
    {
        public D424Convert()
        {
        }
    }
}
