// The code names CalmeVan's Delegates and DSP_Functions namespaces unqualified from PrineLix namespaces.
global using Delegates = CalmeVan.Delegates;
global using DSP_Functions = CalmeVan.Dalvitra_Devices.DSP_Functions;
