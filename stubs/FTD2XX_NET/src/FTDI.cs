// Stand-in for FTDI's FTD2XX_NET driver wrapper (not available here). Only the members the program calls.
// No USB device is ever found: the count is 0 and opening fails with FT_DEVICE_NOT_FOUND.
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

        private bool _open;

        public bool LibraryLoaded { get { return false; } }
        public IntPtr LibraryErrorCode { get { return IntPtr.Zero; } }
        public bool IsOpen { get { return _open; } }

        public FT_STATUS GetNumberOfDevices(ref uint devcount) { devcount = 0; return FT_STATUS.FT_OK; }
        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist) { return devicelist.Length == 0 ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_FOUND; }
        public FT_STATUS OpenBySerialNumber(string serialnumber) { _open = false; return FT_STATUS.FT_DEVICE_NOT_FOUND; }
        public FT_STATUS Close() { _open = false; return FT_STATUS.FT_OK; }

        private FT_STATUS NotOpen { get { return _open ? FT_STATUS.FT_OK : FT_STATUS.FT_INVALID_HANDLE; } }
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead) { numBytesRead = 0; return NotOpen; }
        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten) { numBytesWritten = 0; return NotOpen; }
        public FT_STATUS GetRxBytesAvailable(ref uint rxQueue) { rxQueue = 0; return NotOpen; }
        public FT_STATUS SetBaudRate(uint baudRate) { return NotOpen; }
        public FT_STATUS SetFlowControl(ushort flowControl, byte xOn, byte xOff) { return NotOpen; }
        public FT_STATUS SetDataCharacteristics(byte dataBits, byte stopBits, byte parity) { return NotOpen; }
        public FT_STATUS SetBitMode(byte mask, byte bitMode) { return NotOpen; }
        public FT_STATUS SetEventNotification(uint eventMask, EventWaitHandle eventHandle) { return NotOpen; }
        public FT_STATUS ReadFT232REEPROM(FT232R_EEPROM_STRUCTURE ee232r) { return _open ? FT_STATUS.FT_EEPROM_NOT_PRESENT : FT_STATUS.FT_INVALID_HANDLE; }
        public FT_STATUS WriteFT232REEPROM(FT232R_EEPROM_STRUCTURE ee232r) { return _open ? FT_STATUS.FT_EEPROM_NOT_PRESENT : FT_STATUS.FT_INVALID_HANDLE; }
    }
}
