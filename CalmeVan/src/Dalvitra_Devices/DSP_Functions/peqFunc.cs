using System;
using System.Drawing;
using System.Xml;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
	///<summary>
	///  Class which implements the Parametric EQ Function
	///</summary>
	public class peqFunc: dspFunc
	{
		public const FILTERTYPE EQTYPE_DEFAULT = FILTERTYPE.PARAMETRIC;
		public const int EQFREQ_DEFAULT = 1000;
		public const int EQQIDX_DEFAULT = 83;
		public const int EQGAIN_DEFAULT = 8192;
		protected const int EQGAIN0DB = 8192;       // this corresponds to 0.0 dB gain in PEQ
		internal peqfilter[] _peqfilters;
		public event Delegates.delegateUIEvent onShowQChange;
		public event Delegates.delegateUIEvent onActiveFilterChange;
		private bool _showQ = false;				// indicates whether to show the Q of the filters or the BW of the filters
		protected int _selectedFilter = 0;
		private Delegates.delegateUIEvent onLinkedValueCallback;
		protected Delegates.delegateUIEvent updateDeviceCallback;

		protected CalmeVanConstants.DSPFUNCTIONTYPES _type = CalmeVanConstants.DSPFUNCTIONTYPES.PEQ2;
		protected int _filters = 1;
		private string shortName;


		/// <summary>
		/// Only 2, 4, 6, 10 and 15 bands set a title, short name and type. Any other count keeps
		/// type PEQ2 and leaves the title and short name unset, but still builds that many filters.
		/// </summary>
		public peqFunc(int filters,bool enableLinking,DalvitraDSP dsp) : base(dsp,null,null)
		{
			_filters = filters;
			switch(filters)
			{
				case 2:
					titleString = "2 Band PEQ";
					shortName = "PEQ2";
					_type = CalmeVanConstants.DSPFUNCTIONTYPES.PEQ2;
					break;
				case 4:
					titleString = "4 Band PEQ";
					shortName = "PEQ4";
					_type = CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4;
					break;
				case 6:
					titleString = "6 Band PEQ";
					shortName = "PEQ6";
					_type = CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6;
					break;
				case 10:
					titleString = "10 Band PEQ";
					shortName = "PEQ10";
					_type = CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10;
					break;
				case 15:
					titleString = "15 Band PEQ";
					shortName = "PEQ15";
					_type = CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15;
					break;
			}

			// Every filter gets the same handlers. With linking off, onLinkedValueCallback stays
			// null, and adding a null delegate to an event does nothing, so only updateDevice is
			// wired.
			_peqfilters = new peqfilter[_filters];
			if(enableLinking)
				onLinkedValueCallback = new Delegates.delegateUIEvent(onLVC);
			updateDeviceCallback = new Delegates.delegateUIEvent(onUpdateDevice);
			for(int i=0;i<_filters;i++)
			{
				_peqfilters[i] = new peqfilter(i);
				_peqfilters[i].onFreqChange += onLinkedValueCallback;
				_peqfilters[i].onLevelChange += onLinkedValueCallback;
				_peqfilters[i].onQChange += onLinkedValueCallback;
				_peqfilters[i].onTypeChange += onLinkedValueCallback;
				_peqfilters[i].onBypassChange += onLinkedValueCallback;
				_peqfilters[i].updateDevice += updateDeviceCallback;
			}
			initCycles();
		}
		public override string ShortName() { return shortName; }

		public override void initCycles()
		{
			// Cycle counts already read from the device take precedence over the family lookup
			// table.
			if(!CyclesUpdatedFromDevice)
			{
				switch(_filters)
				{
					case 2:
						_cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily,"CYCLES_PEQ2");
						break;
					case 4:
						_cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily,"CYCLES_PEQ4");
						break;
					case 6:
						_cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily,"CYCLES_PEQ6");
						break;
					case 10:
						_cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily,"CYCLES_PEQ10");
						break;
					case 15:
						_cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily,"CYCLES_PEQ15");
						break;
					// Unlisted band counts fall back to the 2-band cycle cost.
					default:
						_cyclesToComplete[0] = _cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily,"CYCLES_PEQ2");
						break;
				}
			}
		}


		/// <summary>
		/// Method to initialize the Function's values to default values
		/// </summary>
		public override void resetValues()
		{
			for(int i=0;i<_filters;i++)
			{
				_peqfilters[i].filterLevel = EQGAIN_DEFAULT;
				_peqfilters[i].filterFreq = EQFREQ_DEFAULT;
				_peqfilters[i].filterType = FILTERTYPE.PARAMETRIC;
				_peqfilters[i].filterQIndex = EQQIDX_DEFAULT;
			}
			_bypass = false;
			_linkGroup = -1;
		}

		///<summary>
		///  Accessor to read the type of this function
		///</summary>
		public override CalmeVanConstants.DSPFUNCTIONTYPES type { get { return _type; }  internal set { } }

		public override bool compatibleWithType(CalmeVanConstants.DSPFUNCTIONTYPES compareType)
		{
			switch(compareType)
			{
				case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ2:
				case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ4:
				case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ6:
				case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ10:
				case CalmeVanConstants.DSPFUNCTIONTYPES.PEQ15:
				case CalmeVanConstants.DSPFUNCTIONTYPES.FBS:
					return true;
			}
			return false;
		}

		///<summary>
		///  Accessor to read and set whether bandpass filter type is supported on all filters in this function
		///</summary>
		public bool bandpassSupported
		{
			// Each getter reads filter 0 only. The setters write every filter, so the value stands
			// for the whole block only while it is set through these setters.
			get { return _peqfilters[0].BandpassSupported; }
			internal set {for(int i=0;i<_filters;i++) _peqfilters[i].BandpassSupported = value;}
		}

		///<summary>
		///  Accessor to read and set whether full bandwidth shelf filter type is supported on all filters in this function
		///</summary>
		public bool fullBwShelfSupported
		{
			get { return _peqfilters[0].FullBWShelfSupported; }
			internal set {for(int i=0;i<_filters;i++) _peqfilters[i].FullBWShelfSupported = value;}
		}

		///<summary>
		///  Accessor to read and set whether notch filter type is supported on all filters in this function
		///</summary>
		public bool NotchSupported
		{
			get { return _peqfilters[0].NotchSupported; }
			internal set {for(int i=0;i<_filters;i++) _peqfilters[i].NotchSupported = value;}
		}

		///<summary>
		///  Accessor to read and set whether hpf and lpf filter types are supported on all filters in this function
		///</summary>
		public bool HpfLpfSupported
		{
			get { return _peqfilters[0].HPFLPFSupported; }
			internal set {for(int i=0;i<_filters;i++) _peqfilters[i].HPFLPFSupported = value;}
		}

		///<summary>
		///  Accessor to read and set whether bypass ability is supported on all filters in this function
		///</summary>
		public bool FilterBypassSupported
		{
			get { return _peqfilters[0].FilterBypassSupported; }
			internal set {for(int i=0;i<_filters;i++) _peqfilters[i].FilterBypassSupported = value;}
		}

		///<summary>
		///  Accessor to read and set whether variable Q is supported on all filters in this function
		///</summary>
		public bool variQSupported
		{
			get { return _peqfilters[0].VARIQSupported; }
			set {for(int i=0;i<_filters;i++) _peqfilters[i].VARIQSupported = value;}
		}

		///<summary>
		///  Accessor to get a reference to a filter in this Function
		///  <param name="filter">The number of the filter between 0 and <c>filters - 1</c></param>
		///  <returns>a <c>peqfilter</c> object representing the <c>filter</c>th filter in this function</returns>
		///</summary>
		public peqfilter getFilter(int filter)
		{
			// Out-of-range indexes return null instead of throwing, so callers must check the
			// result.
			if(filter >= 0 && filter < _filters)
				return _peqfilters[filter];
			return null;
		}

		///<summary>
		///  Accessor to return the number of currently active filters in the <c>peqFunc</c>
		///</summary>
		public int activeFilters()
		{
			int act = 0;
			// Counts the filters that are not bypassed.
			for(int i=0;i<_peqfilters.Length;i++)
				if(_peqfilters[i].FilterBypass == false) act++;
			return act;
		}

		///<summary>
		///  Accessor to read this number of filters in this function
		///  <para><returns><c>filters</c></returns></para>
		///</summary>
		public int Filters
		{
			get { return _filters; }
		}

		/// <summary>
		///  Helper method to handle Samplingfrequency changes
		/// </summary>
		internal override void SamplingFreqChange()
		{
			for(int i=0;i<_peqfilters.Length;i++)
				_peqfilters[i].setSamplingFreq(SamplingFreq);
		}

		///<summary>
		///  Property to access which filter in the <c>peqFunc</c> is active in the UI
		///</summary>
		public int SelectedFilter
		{
			get { return _selectedFilter; }
			set
			{
				if(_selectedFilter != value)
				{
					_selectedFilter = value;
					if(onActiveFilterChange != null ) onActiveFilterChange();
				}
			}
		}

		///<summary>
		///  Property to access whether filter displays should show the filters by Q or by BW (Bandwidth in Octaves)
		///</summary>
		public bool ShowQ
		{
			get { return _showQ; }
			set
			{
				if(_showQ != value)
				{
					_showQ = value;
					if(onShowQChange != null) onShowQChange();
				}
			}
		}

		///<summary>
		///  Computes the total response of all the peqfilters associated with this peqFunc
		///   at a particular frequency <c>w</c>
		///   <param name="w">The <c>double</c> value of frequency to evaluate response</param>
		///   <returns>a <c>double</c> value, expressed in dB, indicating the combined response of all peqfilters at <c>w</c></returns>
		///</summary>
		public double computeResponseAtOmega(double w)
		{
			// Responses are in dB, so adding them is the same as multiplying the filters' linear
			// gains. Bypassed filters add 0 dB.
			double response = 0.0;
			peqfilter filt;

			for(int i=0;i<_peqfilters.Length;i++)
			{
				filt = _peqfilters[i];
				if(filt.FilterBypass == false)
					response += filt.evaluateAtFreq(w);
			}
			return response;
		}

		double[] temp = new double[1];
		///<summary>
		///  Computes the total response of all the peqfilters associated with this peqFunc
		///   at a multiple frequencies
		///   <param name="wValues">A <c>double</c> array of frequency values from 20Hz to 20,000Hz to evaluate</param>
		///   <returns>a <c>double</c> array of the same length as <c>wValues</c>, in dB, indicating the combined
		///             response of all peqfilters at each of the frequencies</returns>
		///</summary>
		public double[] computeTotalResponse(double[] wValues)
		{
			double[] response = new double[wValues.Length];
			peqfilter filt;
			// The scratch array is reallocated only when the requested length changes.
			if(wValues.Length != temp.Length) temp = new double[wValues.Length];

			for(int i=0;i<_peqfilters.Length;i++)
			{
				filt = _peqfilters[i];
				if(filt.FilterBypass == false)
				{
					temp = filt.evaluateAtFreqs(wValues);
					for(int j=0;j<wValues.Length;j++)
					{
						if(i==0) response[j] = 0.0;
						response[j] += temp[j];
					}
				}
			}
			return response;
		}


		public override void SaveConfigToStream(System.IO.Stream stream, System.Text.Encoding encoding)
		{
			// Writes a standalone document that wraps the level-0 output of SaveConfigToXml in a
			// PEQ_Function root.
			System.Xml.XmlTextWriter xmlOut = new System.Xml.XmlTextWriter(stream,encoding);
			xmlOut.Formatting = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteComment(" Dalvitra System Software Configuration File "); 
			xmlOut.WriteComment(" Modifying this generated file will render it invalid ");
			xmlOut.WriteStartElement("PEQ_Function");
			SaveConfigToXml(xmlOut);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}
		public override void CopyToStream(System.IO.Stream stream, System.Text.Encoding encoding)
		{
			// Level 1 omits Block, the window position and LinkGroup, so the copy holds only the
			// filter settings and can be pasted onto another block.
			System.Xml.XmlTextWriter xmlOut = new System.Xml.XmlTextWriter(stream,encoding);
			xmlOut.Formatting = System.Xml.Formatting.Indented;
			xmlOut.WriteStartDocument();
			xmlOut.WriteStartElement("PEQ_Function");
			SaveToXml(xmlOut,1);
			xmlOut.WriteEndElement();
			xmlOut.WriteEndDocument();
			xmlOut.Flush();
		}
		///<summary>
		///  Method to save the membership of this class to an XmlTextWriter as the 
		///  <c>peqFunc</c> element.
		///  </summary>
		public override void SaveToXml(System.Xml.XmlTextWriter xmlOut,int level)
		{
			xmlOut.WriteStartElement("PEQ");
			xmlOut.WriteAttributeString("Filters",_filters.ToString());
			// Position attributes are written only at level 0. LinkGroup is written at level 0 or
			// below. Bypass and the filters are written only for a placed block (block >= 0).
			if(level == 0)
			{
				xmlOut.WriteAttributeString("Block",_block.ToString());
				xmlOut.WriteAttributeString("WindowLocX",ctrlLocation.X.ToString());
				xmlOut.WriteAttributeString("WindowLocY",ctrlLocation.Y.ToString());
			}
			if(block >= 0)
			{
				if(level <= 0)
					xmlOut.WriteAttributeString("LinkGroup",_linkGroup.ToString());
				xmlOut.WriteAttributeString("Bypass",Bypass.ToString());
				for(int i=0;i<_filters;i++)
				{
					xmlOut.WriteStartElement("Filter");
					xmlOut.WriteAttributeString("FilterNum",_peqfilters[i].FilterNumber.ToString());

					_peqfilters[i].SaveToXml(xmlOut,level);

					xmlOut.WriteEndElement();
				}
			}
			xmlOut.WriteEndElement();
		}
		public override void LoadConfigFromStream(System.IO.Stream stream, bool SaveToDevice)
		{
			System.Xml.XmlTextReader xmlIn = new System.Xml.XmlTextReader(stream);
			xmlIn.DtdProcessing = System.Xml.DtdProcessing.Ignore;
			xmlIn.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			xmlIn.MoveToContent();
			// FBS_Function is accepted too, because compatibleWithType treats FBS as
			// interchangeable with PEQ.
			if(xmlIn.Name == "PEQ_Function" || xmlIn.Name == "FBS_Function")
				LoadConfigFromXml(xmlIn,SaveToDevice);
		}

		///<summary>
		///  Method to read in the membership of this class from a XmlTextReader
		///  currently reading in  <c>peqFunc</c> element.
		///  </para>
		///</summary>
		public override bool LoadConfigFromXml(System.Xml.XmlTextReader xmlIn, bool SaveToDevice)
		{
			bool isPeq = false;
			string attribValue;
			// The first Read moves off the wrapper element onto the PEQ or FBS element, whose
			// attributes follow.
			xmlIn.Read();
			if(xmlIn.Name == "PEQ" || xmlIn.Name == "FBS")
			{
				isPeq = true;
				// Int32.Parse and Boolean.Parse throw on malformed attribute text and leave the
				// block partly loaded.
				no_device_update = !SaveToDevice;
				attribValue = xmlIn.GetAttribute("Block");
				if(attribValue != null) block = Int32.Parse(attribValue);
				attribValue = xmlIn.GetAttribute("WindowLocX");
				if(attribValue != null) ctrlLocation.X = Int32.Parse(attribValue);
				attribValue = xmlIn.GetAttribute("WindowLocY");
				if(attribValue != null) ctrlLocation.Y = Int32.Parse(attribValue);
				if(block >= 0)
				{
					attribValue = xmlIn.GetAttribute("Bypass");
					if(attribValue != null) Bypass = Boolean.Parse(attribValue);
					attribValue = xmlIn.GetAttribute("LinkGroup");
					if(attribValue != null) linkGroup = Int32.Parse(attribValue);

					// Device sends are held back while the filters load, so the device gets one
					// combined update at the end instead of one per setting.
					no_device_update = true;
					// A filter's LoadConfigFromXml returns false when it has already moved the
					// reader onto the next node. The next pass then skips its own Read so that
					// node is not missed.
					bool moved = true;
					do
					{
						if(moved)
						{
							xmlIn.Read();
						}
						else moved = true;
						if(xmlIn.NodeType == XmlNodeType.Element && xmlIn.Name == "Filter")
						{
							attribValue = xmlIn.GetAttribute("FilterNum");
							if(attribValue != null)
							{
								int filter = Int32.Parse(attribValue);
								// Filter numbers outside 0 to Filters-1 are skipped silently.
								if(filter >= 0 && filter < _filters)
									moved = _peqfilters[filter].LoadConfigFromXml(xmlIn);
							}
						}
					} while(xmlIn.EOF == false && ((xmlIn.Name != "PEQ" && xmlIn.Name != "FBS") || xmlIn.NodeType != XmlNodeType.EndElement));
					no_device_update = false;
					if(SaveToDevice) sendFuncParamUpdate();
				}
			}
			// Cleared on every exit path so a failed match does not leave updates blocked.
			no_device_update = false;
			return isPeq;
		}

		internal override void processOption(byte[] option)
		{
			// Layout is a 6-byte header, then 7 bytes per filter: bypass, type, freq high, freq
			// low, level high, level low, Q index. For example, 4 filters need 6 + 28 = 34 bytes.
			// Shorter packets are ignored entirely.
			if(option.Length >= (Filters * 7)+ 6)
			{
				setBypass(option[5] != 0);
				for(int i=0;i<Filters;i++)
				{
					getFilter(i).setFilterBypass(option[(i*7) + 6] != 0);
					getFilter(i).setFilterType((FILTERTYPE)option[(i*7) + 7]);
					getFilter(i).setFilterFreq((option[(i*7) + 8] * 256) + option[(i*7) + 9]);
					getFilter(i).setFilterLevel((option[(i*7) + 10] * 256) + option[(i*7) + 11]);
					getFilter(i).setFilterQIdx(option[(i*7) + 12]);
				}
			}
		}


		///<summary>
		///  Method to compare two <c>peqFunc</c>s parameters aside from positions in the DSP
		///  <para><returns>a value indicating whether they have the same parameters.These will be the same in a well developed preset</returns></para>
		///  </para>
		///</summary>
		public override bool compare(dspFunc func)
		{
			bool same = true;
			// func must be a peqFunc, otherwise the cast throws InvalidCastException.
			peqFunc func2 = (peqFunc)func;
			if(Bypass != func2.Bypass || Filters != func2.Filters)
				same = false;
			// The loop runs only while same is true, so a difference in band count stops it before
			// getFilter can return null for the other block.
			for(int i=0;i<Filters && same;i++)
			{
				if(getFilter(i).filterFreq != func2.getFilter(i).filterFreq || 
					getFilter(i).FilterBypass != func2.getFilter(i).FilterBypass ||
					getFilter(i).filterType != func2.getFilter(i).filterType ||
					getFilter(i).filterLeveldB != func2.getFilter(i).filterLeveldB ||
					getFilter(i).filterQIndex != func2.getFilter(i).filterQIndex)
					same = false; 
			}
			return same;
		}
		///<summary>
		///  Method which updates all the command values of the soundlink filter functions from the
		///  callback from the filter <c>updateDevice</c> event
		///  </para>
		///</summary>
		private void onUpdateDevice()
		{
			sendFuncParamUpdate();
		}
		///<summary>
		///  Method which updates all the linked values in the soundlink filter functions from the
		///   'onLVC' callback from the filter <c>on???Change</c> events
		///  <para>
		///</summary>
		private void onLVC()
		{
			onLinkedValueChange(this);
		}
		///<summary>
		///  Method internal to the library which returns the Function Option packet
		///  which encodes the desired changes to be made to a the Function parameters
		///  at the device. 
		///  <para><returns>a byte[] to be sent on as the payload of an AspDevMsg</returns></para>
		///</summary>
		internal override byte[] getFuncParamOption()
		{

			// Same layout that processOption reads back.
			byte[] option = new byte[7*Filters+6];
			//option tag
			option[0] = 0x81;
			//length
			option[1] = (byte)(7*Filters+4);
			//Channel Type
			option[2] = (byte)ChannelType;
			//IO Channel
			option[3] = (byte)IO_channel;
			//dsp function type
			option[4] = (byte)type;
			if(Bypass)	option[5] = 1;
			else		option[5] = 0;
			for(int i=0;i<Filters;i++)
			{
				if(getFilter(i).FilterBypass) option[(i*7) + 6] = 1;
				else option[(i*7) + 6] = 0;

				option[(i*7) + 7] = (byte)getFilter(i).filterType;
				// Frequency goes big-endian. For example, 1000 Hz gives 3 and 232.
				option[(i*7) + 8] = (byte)(getFilter(i).filterFreq/256);
				option[(i*7) + 9] =  (byte)(getFilter(i).filterFreq&0xff);
				// Level is sent in tenths of a dB offset by 8192, so 0 dB is 8192. For example,
				// -3.5 dB gives -35 + 8192 = 8157, which is bytes 31 and 221.
				option[(i*7) + 10] = (byte)((((int)(getFilter(i).filterLeveldB*10)) + EQGAIN0DB)/256);
				option[(i*7) + 11] = (byte)(((int)(getFilter(i).filterLeveldB*10) + EQGAIN0DB)&0xff);
				// The Q index must fit in one byte. Larger values are truncated by the cast.
				option[(i*7) + 12] = (byte)getFilter(i).filterQIndex;
			}
			return option;
		}

		///<summary>
		///Method to print the text information on the page of a graphics object
		///</summary>
		public override void Print(System.Drawing.Printing.PrintPageEventArgs ev, int vOffset, int hOffset)
		{
			System.Drawing.Graphics g = ev.Graphics;
			Brush b = new SolidBrush(Color.Black);
			System.Drawing.Font f;
			int rowWidth = 12;
			int filterRowWidth = 11;
			// More than 10 bands use a smaller font and tighter rows so the table still fits in
			// the block's print area.
			if(Filters > 10)
			{
				f = new System.Drawing.Font("Times New Roman", 7);
				rowWidth = 9;
				filterRowWidth = 8;
			}
			else f = new System.Drawing.Font("Times New Roman", 8);

			g.DrawString("Block Type:",f,b,16 + hOffset,0 + vOffset);
			g.DrawString("Link Group:",f,b,16 + hOffset,rowWidth + vOffset);
			g.DrawString("Bypass:",f,b,16 + hOffset,rowWidth*2 + vOffset);
			g.DrawString((Filters > 10?
				"Filter                   Type                      Level                          Q/BW                           Freq":
				"Filter            Type          Level           Q/BW         Freq"),f,b,10 + hOffset,rowWidth*3 + vOffset);


			g.DrawString(_linkGroup >=0? _linkGroup.ToString():"None" ,f,b,140 + hOffset,rowWidth + vOffset);
			g.DrawString(Bypass? "Bypassed" :"Not Bypassed",f,b,140 + hOffset,rowWidth*2 + vOffset);
			g.DrawString("Parametric EQ "+Filters + " Block",f,b,140 + hOffset,0 + vOffset);
			for(int i=0;i<Filters;i++)
			{
				g.DrawString((i+1).ToString(),f,b,18 + hOffset,rowWidth*4 + vOffset + filterRowWidth*i);
				g.DrawString(getFilter(i).filterTypeStr,f,b,78 + hOffset,rowWidth*4 + vOffset + filterRowWidth*i);
				g.DrawString(Math.Round(getFilter(i).filterLeveldB,1) +" dB",f,b,160 + hOffset,rowWidth*4 + vOffset + filterRowWidth*i);
				g.DrawString(Math.Round(getFilter(i).filterQ,1)+"/ "+Math.Round(getFilter(i).filterBW,2)+"oct.",f,b,230 + hOffset,rowWidth*4 + vOffset + filterRowWidth*i);
				g.DrawString(Math.Round((double)getFilter(i).filterFreq,1)+" Hz ",f,b,320 + hOffset,rowWidth*4 + vOffset + filterRowWidth*i);
			}

			b.Dispose();
			f.Dispose();
		}
		public void flattenEQGain()
		{
			// Sets every band to 0 dB and leaves frequency, Q and type as they are.
			for(int i=0;i<Filters;i++)
				getFilter(i).filterLevelFloatdB = 0.0f;
		}


	}
}
