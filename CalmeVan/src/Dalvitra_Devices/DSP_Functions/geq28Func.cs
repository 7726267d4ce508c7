/*
 * Models a 28-band graphic EQ block on a DSP. Each band is a geqFilter, and all bands share one
 * filter type and one Q index. Band gains, type, Q and bypass arrive from the UI, from XML files
 * and from device option bytes, and go back out through sendFuncParamUpdate or XML. Every filter's
 * change event, and every setter here, raises anythingHasChanged. That flag tells
 * computeTotalResponse when to rebuild its cached magnitude curve. The constructor must run
 * initGEQ before it builds any filter, because the band count and centre frequencies come from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Globalization;
using System.Text;
using System.Xml;
using GalraZo;
using CalmeVan.Dalvitra_Devices.DSP_Functions;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
	public class geq28Func : dspFunc
	{
		/// <summary>
		/// Gains are in dB. Both network and file input can reach ±15 dB, and the 8192-offset wire
		/// code covers that range at 0.1 dB per step.
		/// </summary>
		public const int GAINMAX = 15;

		public const int GAINMIN = -15;

		public const int GAIN_DEFAULT = 0;

		public const int GEQ28EQBANDS = 28;

		/// <summary>
		/// setQIdx clamps with the same literals, 71 and 59. Index 64 is the third-octave point.
		/// </summary>
		public const int QINDEXMAX = 71;

		public const int QINDEXMIN = 59;

		public const int QINDEX_DEFAULT = 64;

		public const GEQFILTERTYPE FILTERTYPE_DEFAULT = GEQFILTERTYPE.CONSTANT;

		/// <summary>
		/// Wire code for 0 dB, matching the 8192 offset used in getFuncParamOption.
		/// </summary>
		protected const int EQGAIN0DB = 8192;

		/// <summary>
		/// Set by initGEQ, not fixed. The constructor sizes _filters from it, so an initGEQ
		/// override can change the band count.
		/// </summary>
		public int EQBANDS;

		protected geqFilter[] _filters;

		protected int[] _eqCenterFreqs;

		protected double _gain;

		protected GEQFILTERTYPE _type;

		protected int _selectedFilter;

		/// <summary>
		/// Receives the band index whose gain changed.
		/// </summary>
		public event CalmeVan.Delegates.delegateChanUIEvent onEQChange;
		public event CalmeVan.Delegates.delegateUIEvent onTypeChange;
		public event CalmeVan.Delegates.delegateUIEvent onQIndexChange;
		public event CalmeVan.Delegates.delegateUIEvent onSelectedFilterChange;

		public int[] EQCenterFreqs
		{
			get
			{
				return _eqCenterFreqs;
			}
		}

		public override CalmeVanConstants.DSPFUNCTIONTYPES type
		{
			get
			{
				return CalmeVanConstants.DSPFUNCTIONTYPES.GEQ28;
			}
			internal set
			{
			}
		}

		/// <summary>
		/// Holds only filters whose gain is non-zero, so computeTotalResponse skips flat bands.
		/// setEQGain adds a band when its gain becomes non-zero and removes it at zero.
		/// flattenEQGain empties the list.
		/// </summary>
		private readonly List<geqFilter> _activeFilters = new List<geqFilter>();

		/// <summary>
		/// Each filter takes its settings from the function's current state, then subscribes so any
		/// filter change marks the cached response stale.
		/// </summary>
		public geq28Func(DalvitraDSP dsp)
			: base(dsp, null, null)
		{
			this.initGEQ();
			this._filters = new geqFilter[this.EQBANDS];
			for (int i = 0; i < this.EQBANDS; i++)
			{
				this._filters[i] = new geqFilter();
				this._filters[i].CenterFreq = this._eqCenterFreqs[i];
				this._filters[i].dBLevel = 0.0;
				this._filters[i].Type = this._type;
				this._filters[i].Qidx = this.Qidx;
				this._filters[i].SamplingFreq = this.SamplingFreq;
				this._filters[i].onAnythingChanged += new CalmeVan.Delegates.delegateUIEvent(this.onAnythingChange);
			}
		}

		public override string ShortName()
		{
			return "GEQ28";
		}

		/// <summary>
		/// Virtual, so a subclass can supply another band count and frequency table. The table must
		/// have at least EQBANDS entries, because the constructor and Print index it per band.
		/// </summary>
		public virtual void initGEQ()
		{
			this.EQBANDS = 28;
			this.titleString = "Graphic EQ 28";
			this._eqCenterFreqs = new int[]
			{
				31,
				40,
				50,
				63,
				80,
				100,
				125,
				160,
				200,
				250,
				310,
				400,
				500,
				630,
				800,
				1000,
				1250,
				1600,
				2000,
				2500,
				3100,
				4000,
				5000,
				6300,
				8000,
				10000,
				12500,
				16000
			};
		}

		/// <summary>
		/// The Qidx setter only acts on a different value, so the loop sets it once. That call
		/// resends parameters and recomputes Q and BW for all bands. Band gains are zeroed directly
		/// on the filters rather than through setEQGain.
		/// </summary>
		public override void resetValues()
		{
			for (int i = 0; i < this.EQBANDS; i++)
			{
				this._type = GEQFILTERTYPE.CONSTANT;
				this.Qidx = 64;
				this._filters[i].dBLevel = 0.0;
				this._filters[i].Type = this._type;
				this._filters[i].Qidx = 64;
			}
			this._bypass = false;
			this._linkGroup = -1;
		}

		/// <summary>
		/// Starting Q and BW match what setQIdx gives for index 64: BW = 1/3 octave, Q ≈ 4.3.
		/// </summary>
		protected double _Q = 4.3;

		protected double _BW = 0.333;

		public double Q
		{
			get
			{
				return this._Q;
			}
		}

		public double BW
		{
			get
			{
				return this._BW;
			}
		}

		protected int qIndex = 64;

		/// <summary>
		/// Starts true so the first computeTotalResponse call always computes.
		/// </summary>
		private bool anythingHasChanged = true;

		/// <summary>
		/// Returns null past the last band. A negative band is not checked, and indexing then
		/// throws IndexOutOfRangeException.
		/// </summary>
		public geqFilter getFilter(int band)
		{
			if (band >= this._filters.Length)
			{
				return null;
			}
			return this._filters[band];
		}

		public int SelectedFilter
		{
			get
			{
				return this._selectedFilter;
			}
			// Out-of-range values are ignored, but onSelectedFilterChange still fires on every
			// assignment, including unchanged or rejected ones.
			set
			{
				if (this._selectedFilter != value && value < this.EQBANDS && value >= 0)
				{
					this._selectedFilter = value;
				}
				if (this.onSelectedFilterChange != null)
				{
					this.onSelectedFilterChange();
				}
			}
		}

		private void onAnythingChange()
		{
			this.anythingHasChanged = true;
		}

		/// <summary>
		/// Both cycle slots get the same family lookup, unless the device has already reported its
		/// own cycle counts.
		/// </summary>
		public override void initCycles()
		{
			if (!base.CyclesUpdatedFromDevice)
			{
				this._cyclesToComplete[0] = (this._cyclesToComplete[1] = dspCycles.Lookup(DSP.dspFamily, "CYCLES_GEQ28"));
			}
		}

		/// <summary>
		/// Pushes the new rate to every band and marks the response stale.
		/// </summary>
		internal override void SamplingFreqChange()
		{
			for (int i = 0; i < this.EQBANDS; i++)
			{
				this._filters[i].SamplingFreq = this.SamplingFreq;
			}
			this.onAnythingChange();
		}

        public int Qidx
        {
            get
            {
                return this.qIndex;
            }
            set
            {
                // The check is against the unclamped value. Setting 80 while at 71 still calls
                // setQIdx and resends, though the stored index stays 71.
                if (this.qIndex != value)
                {
                    this.setQIdx(value);
                    this.sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Does not send to the device, so processOption can use it for values that came from the
        /// device. Qidx wraps it with a send.
        /// </summary>
        protected void setQIdx(int value)
        {
            if (value > 71)
            {
                value = 71;
            }
            if (value < 59)
            {
                value = 59;
            }
            this.qIndex = value;
            // BW in octaves doubles every 12 index steps around 1/3 octave. Index 64 gives 0.333,
            // 71 gives 1/3·2^(7/12) ≈ 0.5, and 59 gives 1/3·2^(−5/12) ≈ 0.25.
            this._BW = 0.3333333333333333 * Math.Pow(2.0, ((double)this.qIndex - 64.0) / 12.0);
            // Standard octave-bandwidth-to-Q conversion. For BW = 1/3: 2^BW ≈ 1.26, √1.26 ≈ 1.122,
            // Q ≈ 1.122 / 0.26 ≈ 4.32.
            this._Q = Math.Sqrt(Math.Pow(2.0, this._BW)) / (Math.Pow(2.0, this._BW) - 1.0);
            this.onAnythingChange();
            for (int i = 0; i < this.EQBANDS; i++)
            {
                this._filters[i].Qidx = value;
                this._filters[i].Q = this._Q;
                this._filters[i].BW = this._BW;
            }
            if (this.onQIndexChange != null)
            {
                this.onQIndexChange();
            }
            this.onLinkedValueChange(this);
        }

        public GEQFILTERTYPE GEQFilterType
        {
            get
            {
                return this._type;
            }
            set
            {
                if (this._type != value)
                {
                    this.setGEQFilterType(value);
                    this.sendFuncParamUpdate();
                }
            }
        }

        /// <summary>
        /// Same pattern as setQIdx. It updates all filters, notifies listeners and linked
        /// functions, but sends nothing itself.
        /// </summary>
        protected void setGEQFilterType(GEQFILTERTYPE value)
        {
            this._type = value;
            for (int i = 0; i < this.EQBANDS; i++)
            {
                this._filters[i].Type = value;
            }
            this.onAnythingChange();
            if (this.onTypeChange != null)
            {
                this.onTypeChange();
            }
            this.onLinkedValueChange(this);
        }

        /// <summary>
        /// All bands are zeroed before one parameter update goes out, then each band's change is
        /// reported. The loop stops at once when no onEQChange handler is attached.
        /// </summary>
        public void flattenEQGain()
        {
            for (int i = 0; i < this.EQBANDS; i++)
            {
                if (this._filters[i].dBLevel != 0.0)
                {
                    this._filters[i].dBLevel = 0.0;
                }
                if (this._activeFilters.Contains(this._filters[i]))
                {
                    this._activeFilters.Remove(this._filters[i]);
                }
            }
            this.sendFuncParamUpdate();
            for (int i = 0; i < this.EQBANDS; i++)
            {
                if (this.onEQChange == null)
                {
                    break;
                }
                this.onEQChange(i);
            }
            this.onLinkedValueChange(this);
        }

        /// <summary>
        /// band must be non-negative, and only the upper bound is checked. The response is marked
        /// stale even when the gain is unchanged. fromNetwork true means the value came from the
        /// device (processOption), so it is not sent back. Listeners and linked functions are still
        /// notified.
        /// </summary>
        public void setEQGain(int band, double gain, bool fromNetwork)
        {
            if (band < this.EQBANDS)
            {
                this.onAnythingChange();
                if (this._filters[band].dBLevel != gain)
                {
                    this._filters[band].dBLevel = gain;
                    if (gain != 0.0)
                    {
                        if (!this._activeFilters.Contains(this._filters[band]))
                        {
                            this._activeFilters.Add(this._filters[band]);
                        }
                    }
                    else if (this._activeFilters.Contains(this._filters[band]))
                    {
                        this._activeFilters.Remove(this._filters[band]);
                    }
                    if (this.onEQChange != null)
                    {
                        this.onEQChange(band);
                    }
                    if (!fromNetwork)
                    {
                        this.sendFuncParamUpdate();
                    }
                    this.onLinkedValueChange(this);
                }
            }
        }

        /// <summary>
        /// Out-of-range bands read as 0 dB.
        /// </summary>
        public double getEQGain(int band)
        {
            double result = 0.0;
            if (band < this.EQBANDS)
            {
                result = this._filters[band].dBLevel;
            }
            return result;
        }

        private double[] res;

        /// <summary>
        /// Returns the same array instance on each call, so a later recompute overwrites what an
        /// earlier caller holds. Only the length of wValues is compared against the cache, not the
        /// frequencies themselves.
        /// </summary>
        public double[] computeTotalResponse(double[] wValues)
        {
            if (this.anythingHasChanged || this.res == null || this.res.Length != wValues.Length)
            {
                if (this.res == null)
                {
                    this.res = new double[wValues.Length];
                }
                else if (this.res.Length != wValues.Length)
                {
                    this.res = new double[wValues.Length];
                }
                // Boosting and cutting bands are combined into separate sums. The result is |1 +
                // boosts| / |1 + cuts| in dB, offset by _gain. With no active filters both sums
                // are 0, giving 20·log10(1) = 0, so every point equals _gain.
                CNum cNum = new CNum(0.0, 0.0);
                CNum cNum2 = new CNum(0.0, 0.0);
                for (int i = 0; i < wValues.Length; i++)
                {
                    cNum.real = 0.0;
                    cNum.imaginary = 0.0;
                    cNum2.real = 0.0;
                    cNum2.imaginary = 0.0;
                    for (int j = 0; j < this._activeFilters.Count; j++)
                    {
                        geqFilter geqFilter = this._activeFilters[j];
                        if (geqFilter.dBLevel > 0.0)
                        {
                            CNum.addWReturn(geqFilter.evaluateAtFreq(wValues[i]), cNum, cNum);
                        }
                        else if (geqFilter.dBLevel < 0.0)
                        {
                            CNum.addWReturn(geqFilter.evaluateAtFreq(wValues[i]), cNum2, cNum2);
                        }
                    }
                    this.res[i] = this._gain + 20.0 * Math.Log10(CNum.abs((1.0 + cNum) / (1.0 + cNum2)));
                }
                this.anythingHasChanged = false;
            }
            return this.res;
        }

        /// <summary>
        /// This block provides no meter request.
        /// </summary>
        internal override byte[] meterOption
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Full configuration file, with header comments and the base class's SaveConfigToXml body.
        /// The writer is flushed but not closed, so the caller keeps ownership of the stream.
        /// </summary>
        public override void SaveConfigToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, encoding);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.WriteStartDocument();
            xmlTextWriter.WriteComment(" Dalvitra System Software Configuration File ");
            xmlTextWriter.WriteComment(" Modifying this generated file will render it invalid ");
            xmlTextWriter.WriteStartElement("GEQ28_Function");
            this.SaveConfigToXml(xmlTextWriter);
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndDocument();
            xmlTextWriter.Flush();
        }

        /// <summary>
        /// Writes parameters only, at level 1, so block number, window position and link group are
        /// left out. This suits copying settings to another block.
        /// </summary>
        public override void CopyToStream(Stream stream, Encoding encoding)
        {
            XmlTextWriter xmlTextWriter = new XmlTextWriter(stream, encoding);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.WriteStartDocument();
            xmlTextWriter.WriteStartElement("GEQ28_Function");
            this.SaveToXml(xmlTextWriter, 1);
            xmlTextWriter.WriteEndElement();
            xmlTextWriter.WriteEndDocument();
            xmlTextWriter.Flush();
        }

        /// <summary>
        /// Level 0 adds placement data, and level ≤ 0 adds the link group. Parameters are written
        /// only for a placed block (block ≥ 0). The band attributes run BANDdB0 … BANDdB(EQBANDS−1)
        /// in invariant culture.
        /// </summary>
        public override void SaveToXml(XmlTextWriter xmlOut, int level)
        {
            xmlOut.WriteStartElement("GEQ28");
            if (level == 0)
            {
                xmlOut.WriteAttributeString("Block", this._block.ToString());
                xmlOut.WriteAttributeString("WindowLocX", this.ctrlLocation.X.ToString());
                xmlOut.WriteAttributeString("WindowLocY", this.ctrlLocation.Y.ToString());
            }
            if (this.block >= 0)
            {
                if (level <= 0)
                {
                    xmlOut.WriteAttributeString("LinkGroup", base.linkGroup.ToString());
                }
                xmlOut.WriteAttributeString("Bypass", this._bypass.ToString());
                xmlOut.WriteAttributeString("Gain", this._gain.ToString());
                xmlOut.WriteAttributeString("GEQType", this.GEQFilterType.ToString());
                xmlOut.WriteAttributeString("Q", this.Qidx.ToString());
                for (int i = 0; i < this.EQBANDS; i++)
                {
                    xmlOut.WriteAttributeString("BANDdB" + i, this.getEQGain(i).ToString(CultureInfo.InvariantCulture));
                }
            }
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// Reads nothing unless the root element is GEQ28_Function.
        /// </summary>
        public override void LoadConfigFromStream(Stream stream, bool SaveToDevice)
        {
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;
            xmlTextReader.MoveToContent();
            if (xmlTextReader.Name == "GEQ28_Function")
            {
                this.LoadConfigFromXml(xmlTextReader, SaveToDevice);
            }
        }

        /// <summary>
        /// Expects the reader on the GEQ28_Function element; Read() steps to the GEQ28 child.
        /// Malformed numbers make int.Parse or double.Parse throw, and attributes already applied
        /// stay in effect.
        /// </summary>
        public override bool LoadConfigFromXml(XmlTextReader xmlIn, bool SaveToDevice)
        {
            bool result = false;
            xmlIn.Read();
            if (xmlIn.Name == "GEQ28")
            {
                result = true;
                this.no_device_update = !SaveToDevice;
                string attribute = xmlIn.GetAttribute("Block");
                if (attribute != null)
                {
                    this.block = int.Parse(attribute);
                }
                attribute = xmlIn.GetAttribute("WindowLocX");
                if (attribute != null)
                {
                    this.ctrlLocation.X = int.Parse(attribute);
                }
                attribute = xmlIn.GetAttribute("WindowLocY");
                if (attribute != null)
                {
                    this.ctrlLocation.Y = int.Parse(attribute);
                }
                if (this.block >= 0)
                {
                    // Held true while the setters below run. A single sendFuncParamUpdate follows
                    // at the end, and only when SaveToDevice is set.
                    this.no_device_update = true;
                    attribute = xmlIn.GetAttribute("Bypass");
                    if (attribute != null)
                    {
                        this.Bypass = bool.Parse(attribute);
                    }
                    attribute = xmlIn.GetAttribute("GEQType");
                    if (attribute != null)
                    {
                        // Strings naming neither type are ignored and the current type is kept.
                        if (attribute == GEQFILTERTYPE.CONSTANT.ToString())
                        {
                            this.GEQFilterType = GEQFILTERTYPE.CONSTANT;
                        }
                        else if (attribute == GEQFILTERTYPE.PROPORTIONAL.ToString())
                        {
                            this.GEQFilterType = GEQFILTERTYPE.PROPORTIONAL;
                        }
                    }
                    attribute = xmlIn.GetAttribute("Q");
                    if (attribute != null)
                    {
                        // The Qidx setter clamps to 59–71, so out-of-range file values are
                        // accepted.
                        this.Qidx = int.Parse(attribute);
                    }
                    for (int i = 0; i < this.EQBANDS; i++)
                    {
                        attribute = xmlIn.GetAttribute("BANDdB" + i);
                        if (attribute != null)
                        {
                            // Commas become dots before invariant parsing, so "-3,5" reads as −3.5
                            // dB.
                            this.setEQGain(i, double.Parse(attribute.Replace(',', '.'), CultureInfo.InvariantCulture), false);
                        }
                    }
                    this.no_device_update = !SaveToDevice;
                    attribute = xmlIn.GetAttribute("LinkGroup");
                    if (attribute != null)
                    {
                        base.linkGroup = int.Parse(attribute);
                    }
                    this.no_device_update = false;
                    if (SaveToDevice)
                    {
                        this.sendFuncParamUpdate();
                    }
                }
            }
            this.no_device_update = false;
            return result;
        }

        /// <summary>
        /// Layout is bytes 0–4 header, 5 bypass, 6 filter type (non-zero → 1), 7 Q index, then two
        /// bytes per band from offset 8. That makes 8 + 2·28 = 64 bytes, and shorter messages are
        /// ignored. The set* methods and fromNetwork = true are used so nothing is echoed to the
        /// device.
        /// </summary>
        internal override void processOption(byte[] option)
        {
            if (option.Length >= this.EQBANDS * 2 + 8)
            {
                this.setBypass(option[5] != 0);
                this.setGEQFilterType((GEQFILTERTYPE)((option[6] != 0) ? 1 : 0));
                this.setQIdx(option[7]);
                for (int i = 0; i < this.EQBANDS; i++)
                {
                    this.setEQGain(i, DalvitraMath.dBFromBytes(option[8 + i * 2], option[9 + i * 2]), true);
                }
            }
        }

        /// <summary>
        /// func must be a geq28Func, otherwise the cast throws InvalidCastException. Only BW,
        /// bypass and band levels are compared. BW follows from the Q index, and filter type is not
        /// checked.
        /// </summary>
        public override bool compare(dspFunc func)
        {
            bool result = true;
            geq28Func geq28Func = (geq28Func)func;
            if (this.BW != geq28Func.BW)
            {
                result = false;
            }
            if (this.Bypass != geq28Func.Bypass)
            {
                result = false;
            }
            for (int i = 0; i < this.EQBANDS; i++)
            {
                if (this._filters[i].dBLevel != geq28Func.getFilter(i).dBLevel)
                {
                    result = false;
                }
            }
            return result;
        }

        internal override byte[] getFuncParamOption()
        {
            // Same layout that processOption reads: 8 header/parameter bytes plus two bytes per
            // band.
            byte[] array = new byte[this.EQBANDS * 2 + 8];
            array[0] = 129;
            array[1] = 62;
            array[2] = (byte)this.ChannelType;
            array[3] = (byte)this.IO_channel;
            array[4] = 1;
            if (this.Bypass)
            {
                array[5] = 1;
            }
            else
            {
                array[5] = 0;
            }
            array[6] = (byte)this.GEQFilterType;
            array[7] = (byte)this.Qidx;
            for (int i = 0; i < this.EQBANDS; i++)
            {
                // Each gain is encoded as dB·10 + 8192, high byte then low byte, and the int cast
                // truncates toward zero. For +3 dB, 8222 gives bytes 32, 30. For −15 dB, 8042
                // gives 31, 106. For 1.25 dB, 8204.5 truncates to 8204.
                array[8 + i * 2] = (byte)((int)(this.getFilter(i).dBLevel * 10.0 + 8192.0) / 256);
                array[9 + i * 2] = (byte)((int)(this.getFilter(i).dBLevel * 10.0 + 8192.0) & 255);
            }
            return array;
        }

        /// <summary>
        /// Labels are drawn at x = 16 and values at x = 140, with rows 15 units apart from vOffset.
        /// The bands follow below in a grid.
        /// </summary>
        public override void Print(PrintPageEventArgs ev, int vOffset, int hOffset)
        {
            Graphics graphics = ev.Graphics;
            Brush brush = new SolidBrush(Color.Black);
            Font font = new Font("Times New Roman", 10f);
            graphics.DrawString("Block Type:", font, brush, (float)(16 + hOffset), (float)vOffset);
            graphics.DrawString("EQ Type:", font, brush, (float)(16 + hOffset), (float)(15 + vOffset));
            graphics.DrawString("Q/BW:", font, brush, (float)(16 + hOffset), (float)(30 + vOffset));
            graphics.DrawString("Link Group", font, brush, (float)(16 + hOffset), (float)(45 + vOffset));
            graphics.DrawString("Bypass", font, brush, (float)(16 + hOffset), (float)(60 + vOffset));
            graphics.DrawString("Graphic EQ Block", font, brush, (float)(140 + hOffset), (float)vOffset);
            graphics.DrawString((this.GEQFilterType != GEQFILTERTYPE.CONSTANT) ? "Proportional Q" : "Constant Q", font, brush, (float)(140 + hOffset), (float)(15 + vOffset));
            graphics.DrawString(string.Concat(new object[]
            {
                Math.Round(this.Q, 1),
                "/ ",
                Math.Round(this.BW, 1),
                "oct."
            }), font, brush, (float)(140 + hOffset), (float)(30 + vOffset));
            graphics.DrawString((this._linkGroup < 0) ? "None" : this._linkGroup.ToString(), font, brush, (float)(140 + hOffset), (float)(45 + vOffset));
            graphics.DrawString(this.Bypass ? "Bypassed" : "Not Bypassed", font, brush, (float)(140 + hOffset), (float)(60 + vOffset));
            graphics.DrawString((this._linkGroup < 0) ? "None" : this._linkGroup.ToString(), font, brush, (float)(140 + hOffset), (float)(45 + vOffset));
            // Bands are laid out five per column, 65 units wide, starting 75 below vOffset. Band i
            // goes to column i/5 and row i%5, so 28 bands fill six columns.
            for (int i = 0; i < this._filters.Length; i++)
            {
                string text = "";
                bool flag = false;
                // Frequencies from 1000 Hz up are shown in kHz using the current culture, so 1250
                // becomes "1.25k". Shorter labels are padded to four characters before the colon:
                // 31 → "31  :", 1000 → "1k  :", while 12500 stays "12.5k:".
                if (this._eqCenterFreqs[i] >= 1000)
                {
                    text = ((float)this._eqCenterFreqs[i] / 1000f).ToString();
                    flag = true;
                }
                else
                {
                    text = this._eqCenterFreqs[i].ToString();
                    flag = false;
                }
                string text2 = text;
                if (flag)
                {
                    text2 += "k";
                }
                else
                {
                    text2 += " ";
                }
                while (text2.Length < 4)
                {
                    text2 += " ";
                }
                text2 += ":";
                graphics.DrawString(text2 + Math.Round(this._filters[i].dBLevel, 1) + "dB", font, brush, (float)(10 + hOffset + i / 5 * 65), (float)(75 + vOffset + i % 5 * 15));
            }
            // The brush and font are created per call, so they are released here. The Graphics
            // object belongs to the print event and is left alone.
            brush.Dispose();
            font.Dispose();
        }
	}
}
