using System;

namespace CalmeVan.Dalvitra_Devices.DSP_Functions
{
    #region Exception Classes

    /// <summary>
    /// Exception occurs when the DSP cycle count is exceeded for enhanced processing.
    /// </summary>
    public class EDSPCycleCount : Exception
    {
        /// <summary>
        /// DSP Cycle Execption.
        /// </summary>
        /// <param name="message"></param>
        public EDSPCycleCount(string message) : base(message)
        {
        }

        /// <summary>
        /// DSP Cycle Exception constructor.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="availableCycles"></param>
        public EDSPCycleCount(string message, int availableCycles) : base(message)
        {
            // Lets a caller report how many cycles remain when the request was refused.
            AvailableCycles = availableCycles;
        }

        /// <summary>
        /// Initializes a new instance of the DSPCycleCount exception class.
        /// </summary>
        /// <param name="dsp"></param>
        /// <param name="message"></param>
        public EDSPCycleCount(DalvitraDSP dsp, string message) : base(message)
        {
            // Identifies the DSP whose cycle budget would be exceeded.
            DSP = dsp;
        }

        public int AvailableCycles { get; set; }
        public DalvitraDSP DSP { get; set; }
    }

    #endregion
}
