/*
 * Holds the state of a USB-connected DSP crossover device: its passwords, channel arrays, login
 * and security levels, and the UART fields for receiving, queuing and retrying messages. The
 * constructor fills the buffers, queue and timer intervals, then picks a display name from the
 * device type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using FTD2XX_NET;
using GalraZo;
using C = GalraZo.DalvitraConstants;
using S = CalmeVan.CalmeVanConstants.SECURITYSTATUS;

namespace CalmeVan.Dalvitra_Devices.ProteaCrossover
{
    public partial class proteaCrossover : DalvitraUSBDevice
    {
        public event Delegates.delegateUIEvent onSecSettingsChange;

        #region constant / Enum definitions
        private const byte ModelID = 18;
        private const int INCHANNELS = 4;
        private const int OUTCHANNELS = 8;
        #endregion

        #region private vars
        private proteaCrossoverDSP _dsp;
        private FTDI _ftdiDriver;
        private byte[] _pw;
        private byte[] _loginPW;
        private proteaCrossoverChannel[] _inputs, _outputs;
        #endregion
        public bool DetectedUsingCustomPID { get; set; }
        #region Constructors
        public proteaCrossover(string serialNumber, C.DEVICE_TYPE type )
        {
            // Both passwords start as four '-' bytes, in separate arrays, so changing one leaves
            // the other as it was.
            _pw = new byte[] { (byte)'-', (byte)'-', (byte)'-', (byte)'-' };
            _loginPW = new byte[] { (byte)'-', (byte)'-', (byte)'-', (byte)'-' };
            // AutoReset lets each Set release one waiting thread and then clear itself, so one
            // signal is not seen twice.
            rxHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            rxBuffer = new byte[16050];
            txMsgs = new System.Collections.Queue();
            // Timer intervals are in milliseconds: 200 * 10 gives a 2000 ms retry interval.
            retryTmr.Interval = DEFAULT_RETRY_DELAY * 10;
            // 200 / 2 gives a 100 ms interval.
            comTmr.Interval = DEFAULT_RETRY_DELAY / 2;
            _deviceType = (byte)type;
            SerialNumber = serialNumber;
            // A type not listed here leaves _deviceName unchanged; two types map to each name.
            switch (type)
            {
                case C.DEVICE_TYPE.EAD_PROTEA_CROSSOVER_3X6: _deviceName = "3x6 DSP"; break;
                case C.DEVICE_TYPE.EAD_PROTEA_CROSSOVER_4X8:_deviceName = "4x8 DSP"; break;
                case C.DEVICE_TYPE.AX36DSP: _deviceName = "3x6 DSP"; break;
                case C.DEVICE_TYPE.XR48DSP: _deviceName = "4x8 DSP"; break;
            }
            _deviceGroup = "DSP";

        }
        #endregion

        #region UART comms fields
        private readonly EventWaitHandle rxHandle;
        private readonly byte[] rxBuffer;
        bool abortRxFlag = false;
        bool msgInProgress;
        int rxCount;
        const int DEFAULT_RETRY_DELAY = 200;
        const int DEFAULT_RETRY_ATTEMPTS = 4;
        private readonly System.Collections.Queue txMsgs;
        /// <summary>
        /// Field initializers run before the constructor body, so both timers exist when their
        /// intervals are set there.
        /// </summary>
        private readonly System.Timers.Timer retryTmr = new System.Timers.Timer();
        private readonly System.Timers.Timer comTmr = new System.Timers.Timer();
        bool blockTx = false;
        bool txInProgress = false;
        int retries = 0;
        int comCnt;
        bool _intxMsg;
        Thread rxThread;

        int delayCnt;
        string tempBulkSaveFilename;
        bool _loggedIn;
        private S _FPSecLevel;
        private S _SWSecLevel;
        #endregion
    }
}
