// Stand-in for FTDI's FTD2XX_NET driver wrapper (not available here). Only the members the program calls.
// No USB device is found unless FTDI_STANDIN names one: "serial;description[;name;group[;level]]", e.g.
// "XO000001;DSP 4.8SP;Crossover;Stage;-10" (level: the signal at its inputs in dBu). That device is
// the crossover of CrossoverStandIn.cs, reached through Write/Read once opened by its serial number
// and set to 9600 baud, 8N1.
using System;
using System.Threading;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED, FT_IO_ERROR, FT_INSUFFICIENT_RESOURCES, FT_INVALID_PARAMETER, FT_INVALID_BAUD_RATE, FT_DEVICE_NOT_OPENED_FOR_ERASE, FT_DEVICE_NOT_OPENED_FOR_WRITE, FT_FAILED_TO_WRITE_DEVICE, FT_EEPROM_READ_FAILED, FT_EEPROM_WRITE_FAILED, FT_EEPROM_ERASE_FAILED, FT_EEPROM_NOT_PRESENT, FT_EEPROM_NOT_PROGRAMMED, FT_INVALID_ARGS, FT_OTHER_ERROR }
        public enum FT_DEVICE { FT_DEVICE_BM, FT_DEVICE_AM, FT_DEVICE_100AX, FT_DEVICE_UNKNOWN, FT_DEVICE_2232, FT_DEVICE_232R }

        public class FT_FLOW_CONTROL { public const ushort FT_FLOW_NONE = 0x0000, FT_FLOW_RTS_CTS = 0x0100, FT_FLOW_DTR_DSR = 0x0200, FT_FLOW_XON_XOFF = 0x0400; }
        public class FT_PARITY { public const byte FT_PARITY_NONE = 0, FT_PARITY_ODD = 1, FT_PARITY_EVEN = 2, FT_PARITY_MARK = 3, FT_PARITY_SPACE = 4; }
        public class FT_STOP_BITS { public const byte FT_STOP_BITS_1 = 0, FT_STOP_BITS_2 = 2; }
        public class FT_EVENTS { public const uint FT_EVENT_RXCHAR = 1, FT_EVENT_MODEM_STATUS = 2; }
        public class FT_BIT_MODES { public const byte FT_BIT_MODE_RESET = 0, FT_BIT_MODE_ASYNC_BITBANG = 1, FT_BIT_MODE_CBUS_BITBANG = 0x20; }

        public class FT_DEVICE_INFO_NODE
        {
            public uint Flags;
            public FT_DEVICE Type;
            public uint ID;
            public uint LocId;
            public string SerialNumber;
            public string Description;
            public IntPtr ftHandle;
        }

        public class FT232R_EEPROM_STRUCTURE
        {
            public ushort VendorID = 0x0403;
            public ushort ProductID = 0x6001;
            public string Manufacturer = "";
            public string ManufacturerID = "";
            public string Description = "";
            public string SerialNumber = "";
        }

        private static readonly object sync = new object();
        private static FTDI owner;
        private static EventWaitHandle notify;
        private bool _open;
        private uint _baud;
        private byte _dataBits, _stopBits, _parity;

        /// <summary>serial, description, name, group, input level of the device FTDI_STANDIN names; null when none.</summary>
        private static string[] StandIn()
        {
            string s = Environment.GetEnvironmentVariable("FTDI_STANDIN");
            if (string.IsNullOrEmpty(s)) return null;
            string[] f = (s + ";;;;").Split(';');
            return new[] { f[0], f[1], f[2], f[3], f[4] };
        }

        public bool LibraryLoaded { get { return false; } }
        public IntPtr LibraryErrorCode { get { return IntPtr.Zero; } }
        public bool IsOpen { get { return _open; } }

        public FT_STATUS GetNumberOfDevices(ref uint devcount) { devcount = StandIn() == null ? 0u : 1u; return FT_STATUS.FT_OK; }
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            string[] d = StandIn();
            if (d == null) return devicelist.Length == 0 ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_FOUND;
            if (devicelist.Length < 1) return FT_STATUS.FT_INVALID_PARAMETER;
            devicelist[0] = new FT_DEVICE_INFO_NODE { Flags = owner != null ? 1u : 0u, Type = FT_DEVICE.FT_DEVICE_232R, ID = 0x04036001, LocId = 0x11, SerialNumber = d[0], Description = d[1] };
            return FT_STATUS.FT_OK;
        }
        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            string[] d = StandIn();
            lock (sync)
            {
                _open = d != null && d[0] == serialnumber && (owner == null || owner == this);
                if (!_open) return d != null && d[0] == serialnumber ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_DEVICE_NOT_FOUND;
                owner = this;
            }
            CrossoverStandIn.PowerUp(d[2], d[3], d[4]);
            CrossoverStandIn.Flush();
            return FT_STATUS.FT_OK;
        }
        public FT_STATUS Close()
        {
            lock (sync)
            {
                if (owner == this) { owner = null; notify = null; }
                _open = false;
            }
            return FT_STATUS.FT_OK;
        }

        private FT_STATUS NotOpen { get { return _open ? FT_STATUS.FT_OK : FT_STATUS.FT_INVALID_HANDLE; } }
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead) { numBytesRead = _open ? (uint)CrossoverStandIn.Read(dataBuffer, (int)numBytesToRead) : 0; return NotOpen; }
        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (!_open) return NotOpen;
            numBytesWritten = (uint)Math.Min(numBytesToWrite, dataBuffer.Length);
            // The unit runs at 9600 baud, 8 data bits, 1 stop bit, no parity: on other settings it reads only garbage.
            // Its answer is announced once the request has crossed the line (10 bits a byte), not before Write returns.
            EventWaitHandle answered = notify;
            if (_baud == 9600 && _dataBits == 8 && _stopBits == FT_STOP_BITS.FT_STOP_BITS_1 && _parity == FT_PARITY.FT_PARITY_NONE
                && CrossoverStandIn.Receive(dataBuffer, numBytesToWrite) && answered != null)
                System.Threading.Tasks.Task.Delay(1 + (int)numBytesWritten * 10 * 1000 / 9600).ContinueWith(t => answered.Set());
            return FT_STATUS.FT_OK;
        }
        public FT_STATUS GetRxBytesAvailable(ref uint rxQueue) { rxQueue = _open ? (uint)CrossoverStandIn.Available : 0; return NotOpen; }
        public FT_STATUS SetBaudRate(uint baudRate) { if (_open) _baud = baudRate; return NotOpen; }
        public FT_STATUS SetFlowControl(ushort flowControl, byte xOn, byte xOff) { return NotOpen; }
        public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity) { if (_open) { _dataBits = dataBits; _stopBits = stopBits; _parity = parity; } return NotOpen; }
        public FT_STATUS SetBitMode(byte mask, byte bitMode) { return NotOpen; }
        public FT_STATUS SetEventNotification(uint eventMask, EventWaitHandle eventHandle) { if (_open) notify = (eventMask & FT_EVENTS.FT_EVENT_RXCHAR) != 0 ? eventHandle : null; return NotOpen; }
        public FT_STATUS ReadFT232REEPROM(FT232R_EEPROM_STRUCTURE ee232r) { return _open ? FT_STATUS.FT_EEPROM_NOT_PRESENT : FT_STATUS.FT_INVALID_HANDLE; }
        public FT_STATUS WriteFT232REEPROM(FT232R_EEPROM_STRUCTURE ee232r) { return _open ? FT_STATUS.FT_EEPROM_NOT_PRESENT : FT_STATUS.FT_INVALID_HANDLE; }
    }
}
