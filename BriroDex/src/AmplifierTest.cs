/*
 * Holds a settable reference to a PEMultiAmpDevice; the constructor leaves it null until assigned.
 */
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using CalmeVan; 

namespace BriroDex
{
    public class AmplifierTest
    {
        public CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice neDevice { get; set; }

        public AmplifierTest()
        {// Constructor
         
        }
 
    }
}
