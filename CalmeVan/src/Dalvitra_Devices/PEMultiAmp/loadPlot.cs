/*
 * Holds frequency-to-load tables and the settings of a load sweep, and writes and reads them as
 * XML. loadPlot keeps one load per integer frequency in ascending order and enumerates only
 * frequencies, so callers fetch each load through getLoadDataPoint. neLoadSweepData owns an
 * optional reference loadPlot plus sweep range, step count, output level and tolerance. saveToXml
 * writes a LoadSweepData element with one RefDataPoint child per point, and LoadConfigFromXml
 * reads that shape back, creating a reference plot, if none exists, when a RefDataPoint element is
 * met.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace CalmeVan.Dalvitra_Devices.PEMultiAmp
{
    /// <summary>
    /// Plot of frequency vs load impedance. Used for both the reference data points plotted in frmLoadSweep
    /// and the actual measurements taken during the sweep. 
    /// </summary>
    public class loadPlot : IEnumerable
    {
        #region Variables
        /// <summary>
        /// Keys are boxed int frequencies and values boxed floats; the list keeps keys sorted,
        /// which gives the ascending order seen by enumeration.
        /// </summary>
        protected SortedList _load = new SortedList(); // maps frequency to load. Objects returned by "foreach" statement.
        #endregion

        #region Methods

        /// <summary>
        /// Add point to plot. Points are sorted in increasing order by frequency.
        /// </summary>
        /// <param name="freq"></param>
        /// <param name="load"></param>
        public void addLoadDataPoint(int freq, float load)
        {
            // A frequency already present keeps its first load, and later adds for it are ignored.
            if (!_load.ContainsKey(freq))
            {
                _load.Add(freq, load);
            }
        }

        /// <summary>
        /// Retrieve point at given frequency in plot. Returns 0 if the point isn't defined in the plot.
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public float getLoadDataPoint(int freq)
        {
            // A missing frequency and a stored load of 0 both return 0.
            if (_load.ContainsKey(freq))
            {
                return (float)(_load[freq]);
            }
            else
            {
                return 0;
            }
        }

        public void clearData()
        {
            _load.Clear();
        }

        public int numberOfDataPoints()
        {
            return _load.Count;
        }

        /// <summary>
        /// Copy data from this instance to the object specified by "to".
        /// </summary>
        public void copy(loadPlot to)
        {
            // The target is emptied first, so it ends with exactly this plot's points. The outer
            // loop repeats the full pass Count times; the duplicate check in addLoadDataPoint
            // makes every repeat add nothing.
            to.clearData();
            for (int i = 0; i < _load.Count; i++)
            {
                foreach (int freq in _load.Keys)
                {
                    to.addLoadDataPoint(freq, (float)_load[freq]);
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates frequencies only, not loads.
            return _load.Keys.GetEnumerator();
        }
        #endregion

    }

    /// <summary>
    /// Reference impedance data for NE speakers. Used in the Load Sweep Test.
    /// </summary>
    public class neLoadSweepData
    {
        private float _outputLevelVolts;
        private int _sweepStartHz;
        private int _sweepStopHz;
        private int _steps;
        private loadPlot _refPlot;
        private int _tolerance;

        /// <summary>
        /// dspControlled true gives 1.0 V over 20–20000 Hz; false gives 3.0 V over 80–16000 Hz.
        /// Both start with 3 steps, tolerance 2 and no reference plot.
        /// </summary>
        public neLoadSweepData(bool dspControlled)
        {
            if (dspControlled)
            {
                _outputLevelVolts = 1.0f;
                _sweepStartHz = 20;
                _sweepStopHz = 20000;
            }
            else
            {
                _outputLevelVolts = 3.0f;
                _sweepStartHz = 80;
                _sweepStopHz = 16000;
            }
            _steps = 3;
            _tolerance = 2;
            _refPlot = null;
        }

        public loadPlot ReferencePlot
        {
            get { return _refPlot; }
            set { _refPlot = value; }
        }

        public int Tolerance
        {
            get { return _tolerance; }
            set { _tolerance = value; }
        }

        public float OutputLevelVolts
        {
            get { return _outputLevelVolts; }
            set { _outputLevelVolts = value; }
        }

        public int SweepStartHz
        {
            get { return _sweepStartHz; }
            set { _sweepStartHz = value; }
        }

        public int SweepStopHz
        {
            get { return _sweepStopHz; }
            set { _sweepStopHz = value; }
        }

        public int Steps
        {
            get { return _steps; }
            set { _steps = value; }
        }




        public void saveToXml(XmlTextWriter xmlOut)
        {
            xmlOut.WriteStartElement("LoadSweepData");

            xmlOut.WriteAttributeString("SweepStart", _sweepStartHz.ToString());
            xmlOut.WriteAttributeString("SweepStop", _sweepStopHz.ToString());
            xmlOut.WriteAttributeString("Steps", _steps.ToString());
            // The output level uses the invariant culture so its decimal separator is always a
            // dot; the integer attributes use the current culture.
            xmlOut.WriteAttributeString("OutputLevel", _outputLevelVolts.ToString(CultureInfo.InvariantCulture));
            xmlOut.WriteAttributeString("Tolerance", _tolerance.ToString());

            // Points come out in ascending frequency order because the plot enumerates its sorted
            // keys.
            if (_refPlot != null)
            {
                foreach (int f in _refPlot)
                {
                    xmlOut.WriteStartElement("RefDataPoint");
                    xmlOut.WriteAttributeString("Freq", f.ToString());
                    xmlOut.WriteAttributeString("Load", _refPlot.getLoadDataPoint(f).ToString(CultureInfo.InvariantCulture));
                    xmlOut.WriteEndElement();
                }
            }

            xmlOut.WriteEndElement();
        }

        public bool LoadConfigFromXml(System.Xml.XmlTextReader xmlIn)
        {
            bool retv = false;
            // Precondition: the reader sits just before the LoadSweepData element. One Read moves
            // onto it, and any other node name returns false without reading further.
            xmlIn.Read();
            if (xmlIn.Name == "LoadSweepData")
            {
                retv = true;
                string attrib;

                // Each attribute is optional: a missing one leaves the current value, while a
                // present but malformed number makes int.Parse or float.Parse throw.
                attrib = xmlIn.GetAttribute("SweepStart");
                if (attrib != null)
                {
                    SweepStartHz = int.Parse(attrib);
                }

                attrib = xmlIn.GetAttribute("SweepStop");
                if (attrib != null)
                {
                    SweepStopHz = int.Parse(attrib);
                }

                attrib = xmlIn.GetAttribute("Steps");
                if (attrib != null)
                {
                    Steps = int.Parse(attrib);
                }

                attrib = xmlIn.GetAttribute("OutputLevel");
                if (attrib != null)
                {
                    // Commas become dots before invariant parsing, so "1,5" and "1.5" both give
                    // 1.5.
                    OutputLevelVolts = float.Parse(attrib.Replace(',', '.'), CultureInfo.InvariantCulture);
                }

                // The alternate attribute name is read only when Tolerance is absent.
                attrib = xmlIn.GetAttribute("Tolerance");
                if (attrib == null)
                {
                    // Back compatibility: Spelling error was present in initial versions!
                    attrib = xmlIn.GetAttribute("Tollorance");
                }
                if (attrib != null)
                {
                    Tolerance = int.Parse(attrib);
                }

                // Old reference points are dropped so the file's points replace them rather than
                // merge; an existing plot is emptied but kept, while a null one stays null until a
                // RefDataPoint element is read.
                if (_refPlot != null)
                {
                    _refPlot.clearData();
                }
                // A self-closing element has no children, so the loop is skipped and the reader
                // stays on it.
                if (!xmlIn.IsEmptyElement)
                {
                    // Read reference load data:
                    do
                    {
                        xmlIn.Read();

                        if (xmlIn.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            switch (xmlIn.Name)
                            {
                                case "RefDataPoint":
                                    if (_refPlot == null)
                                    {
                                        _refPlot = new loadPlot();
                                    }
                                    int freqHz = 0;
                                    float load = 0;
                                    attrib = xmlIn.GetAttribute("Freq");
                                    if (attrib != null)
                                    {
                                        freqHz = int.Parse(attrib);
                                    }
                                    attrib = xmlIn.GetAttribute("Load");
                                    if (attrib != null)
                                    {
                                        load = float.Parse(attrib.Replace(',', '.'), CultureInfo.InvariantCulture);
                                    }
                                    // Points whose frequency or load is missing or zero are
                                    // skipped; elements with other names are ignored by the
                                    // switch.
                                    if ((freqHz != 0) && (load != 0))
                                    {
                                        _refPlot.addLoadDataPoint(freqHz, load);
                                    }
                                    break;
                            }
                        }

                        // The loop ends at end of input or at the closing LoadSweepData tag,
                        // leaving the reader on that tag.
                        if (xmlIn.EOF)
                        {
                            // End of file.
                            break;
                        }
                        if ((xmlIn.Name == "LoadSweepData") && (xmlIn.NodeType == System.Xml.XmlNodeType.EndElement))
                        {
                            break;
                        }
                    } while (true);
                }
            }
            return (retv);
        }

    }
}
