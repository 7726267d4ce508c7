/*
 * Stands in for a DSP block whose type is not recognised. It reports UNKNOWN, holds no parameters
 * and treats every print, save, load and option call as doing nothing. compare always matches, and
 * the driver buffer is null.
 */
using System;
using CalmeVan;
using System.Drawing.Printing;
using System.Xml;
using System.IO;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
		public class unknownFunc : dspFunc
		{
			/// <summary>
			/// The base receives a fixed name string and null. initCycles runs only after the base
			/// constructor has finished.
			/// </summary>
			public unknownFunc(DalvitraDSP dsp)
				: base(dsp, "CYCLES_EMPTY_BLOCK", null)
			{
				initCycles();
			}

		public override string ShortName()
		{
			return "UNKNOWN";
		}

		public override void resetValues()
		{
			//============================================================
			//no parameteres to reset
			//============================================================
		}

		public override CalmeVanConstants.DSPFUNCTIONTYPES type
		{
			get 
			{ 
				return CalmeVanConstants.DSPFUNCTIONTYPES.UNKNOWN; 
			}
		}

		//========================================================
		//used to compare v the same type of function. if the
		//values are specific only to a specific output or input
		//then true is assumed
		//========================================================
		public override bool compare(dspFunc func)
		{
			return true;
		}
		//============================================================
		//Printer handleing
		//============================================================
		public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
		{
		}


		internal override void processOption(Byte[] option)
		{

		}

		internal override Byte[] getFuncParamOption()
		{
			// Callers that build driver messages get null here, not an empty array, and must check
			// for it before use.
			return null;
		}

		public override void CopyToStream(Stream stream, System.Text.Encoding encoding)
		{

		}

		public override void SaveToXml(XmlTextWriter xmlOut, int level)
		{

		}

		public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
		{

		}

		public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
		{
			// Returning false reports that nothing was loaded. The reader is left where it was.
			return false;
		}
		public override void SaveConfigToStream(Stream stream, System.Text.Encoding encoding)
		{

		}
	}
}
