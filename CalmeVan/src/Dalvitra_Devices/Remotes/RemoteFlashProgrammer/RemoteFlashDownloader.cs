using System;
using System.IO;
using System.Threading;
using CalmeVan.Delegates;

namespace CalmeVan.Dalvitra_Devices.Remotes.RemoteFlashProgrammer
{
    /// <summary>
    /// Reprograms a WR5 remote through the device it hangs on. Frames go out as serial options
    /// (0xA0, like every WR5 message, each after a checksum frame) and the remote's answers come
    /// back through the device's onRemoteMessageReceived:
    /// REMOTE_MSG_REPROGRAM (0x33 0x55) erases, answered with a status byte;
    /// REMOTE_MSG_DOWNLOAD_PROTOCOL carries address (3 x 7 bits), count and the data as nibbles,
    /// answered with the address and a status byte; a last one with count 0 carries the image
    /// checksum (2 x 7 bits) and the file's firmware revision, which the remote then reports.
    /// Status 0 is OK.
    /// File: device type, firmware revision, then the image.
    /// </summary>
    public class RemoteFlashDownloader
    {
        public delegate void flashDelegate();

        public enum ERRORS
        {
            NONE,
            DEVICE_ERROR,
            CRC_ERROR,
            ERASE_ERROR,
            FILE_ERROR,
            FORMAT_ERROR,
            INVALID_MAC,
            TIMEOUT,
            WRITE_ERROR,
            CANCELLED
        }

        private const int HEADER_LEN = 2;
        private const int BLOCK_SIZE = 32;
        private const int ERASE_TIMEOUT_MS = 15000;
        private const int ACK_TIMEOUT_MS = 2000;
        private const int RETRIES = 3;

        public event flashDelegate onComplete;
        public event flashDelegate onError;
        public event flashDelegate onStatusChange;

        private DalvitraDevice _device;
        private deviceUpdate _sendUpdate;
        private byte[] _image;
        private int _fileRev;
        private int _fileType;
        private volatile bool _cancel;
        private readonly AutoResetEvent _replyEvent = new AutoResetEvent(false);
        private byte[] _reply;

        public ERRORS error { get; private set; }
        public bool Erase_finished { get; private set; }
        public int PercentComplete { get; private set; }
        public bool InProgress { get; private set; }
        public int WR5Serial { get; set; }
        public int FileFirmwareRev { get { return _fileRev; } }
        public int FileDeviceType { get { return _fileType; } }

        public deviceUpdate sendUpdate
        {
            set { _sendUpdate = value; }
        }

        public DalvitraDevice device
        {
            get { return _device; }
            set
            {
                if (_device is DalvitraEthDevice)
                    ((DalvitraEthDevice)_device).onRemoteMessageReceived -= remoteMessageReceived;
                _device = value;
                if (_device is DalvitraEthDevice)
                    ((DalvitraEthDevice)_device).onRemoteMessageReceived += remoteMessageReceived;
            }
        }

        public void loadFile(string filename)
        {
            _image = null;
            _fileRev = 0;
            _fileType = 0;
            byte[] data;
            try
            {
                data = File.ReadAllBytes(filename);
            }
            catch (Exception)
            {
                error = ERRORS.FILE_ERROR;
                return;
            }
            if (data.Length <= HEADER_LEN)
            {
                error = ERRORS.FORMAT_ERROR;
                return;
            }
            _fileType = data[0];
            _fileRev = data[1];
            _image = new byte[data.Length - HEADER_LEN];
            Array.Copy(data, HEADER_LEN, _image, 0, _image.Length);
            error = ERRORS.NONE;
        }

        /// <summary>
        /// Starts the download on its own thread; false (after onError) when it cannot start.
        /// </summary>
        public bool beginDownload()
        {
            if (InProgress)
                return false;
            ERRORS check = ERRORS.NONE;
            if (_image == null)
                check = error == ERRORS.FORMAT_ERROR ? ERRORS.FORMAT_ERROR : ERRORS.FILE_ERROR;
            else if (_device == null || _sendUpdate == null)
                check = ERRORS.INVALID_MAC;
            else if (_fileType != (int)GalraZo.DalvitraConstants.DEVICE_TYPE.WR5_REMOTE)
                check = ERRORS.DEVICE_ERROR;
            if (check != ERRORS.NONE)
            {
                fail(check);
                return false;
            }
            _cancel = false;
            error = ERRORS.NONE;
            Erase_finished = false;
            PercentComplete = 0;
            InProgress = true;
            new Thread(download) { IsBackground = true, Name = "WR5 flash" }.Start();
            return true;
        }

        public void cancelDownload()
        {
            _cancel = true;
            _replyEvent.Set();
        }

        private void download()
        {
            byte[] status = exchange(CalmeVanConstants.REMOTE_MSG_REPROGRAM, new byte[] { 0x33, 0x55 }, 0, ERASE_TIMEOUT_MS);
            if (status == null) return;
            if (status[0] != 0)
            {
                fail(ERRORS.ERASE_ERROR);
                return;
            }
            Erase_finished = true;
            onStatusChange?.Invoke();

            int sum = 0;
            for (int addr = 0; addr < _image.Length; addr += BLOCK_SIZE)
            {
                int count = Math.Min(BLOCK_SIZE, _image.Length - addr);
                byte[] payload = new byte[4 + 2 * count];
                putAddress(payload, addr);
                payload[3] = (byte)count;
                for (int i = 0; i < count; i++)
                {
                    byte b = _image[addr + i];
                    sum += b;
                    payload[4 + 2 * i] = (byte)(b >> 4);
                    payload[5 + 2 * i] = (byte)(b & 0x0F);
                }
                status = exchange(CalmeVanConstants.REMOTE_MSG_DOWNLOAD_PROTOCOL, payload, 3, ACK_TIMEOUT_MS);
                if (status == null) return;
                if (status[0] != 0)
                {
                    fail(ERRORS.WRITE_ERROR);
                    return;
                }
                int percent = (addr + count) * 100 / _image.Length;
                if (percent != PercentComplete)
                {
                    PercentComplete = Math.Min(percent, 99);
                    onStatusChange?.Invoke();
                }
            }

            byte[] end = new byte[7];
            putAddress(end, _image.Length);
            end[3] = 0;
            end[4] = (byte)((sum >> 7) & 0x7F);
            end[5] = (byte)(sum & 0x7F);
            end[6] = (byte)(_fileRev & 0x7F);
            status = exchange(CalmeVanConstants.REMOTE_MSG_DOWNLOAD_PROTOCOL, end, 3, ACK_TIMEOUT_MS);
            if (status == null) return;
            if (status[0] != 0)
            {
                fail(ERRORS.CRC_ERROR);
                return;
            }
            PercentComplete = 100;
            onStatusChange?.Invoke();
            InProgress = false;
            onComplete?.Invoke();
        }

        private static void putAddress(byte[] payload, int addr)
        {
            payload[0] = (byte)((addr >> 14) & 0x7F);
            payload[1] = (byte)((addr >> 7) & 0x7F);
            payload[2] = (byte)(addr & 0x7F);
        }

        /// <summary>
        /// Sends one frame and waits for the remote's answer of the same type (for a data frame,
        /// echoing the same address); returns the bytes after the echoed part, or null after
        /// onError (timeout or cancel).
        /// </summary>
        private byte[] exchange(byte msgType, byte[] payload, int echoLen, int timeoutMs)
        {
            for (int attempt = 0; attempt < RETRIES; attempt++)
            {
                _reply = null;
                send(msgType, payload);
                DateTime until = DateTime.Now.AddMilliseconds(timeoutMs);
                while (DateTime.Now < until)
                {
                    _replyEvent.WaitOne(Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds));
                    if (_cancel)
                    {
                        fail(ERRORS.CANCELLED);
                        return null;
                    }
                    byte[] r = _reply;
                    if (r != null && r[9] == msgType && r.Length >= 13 + echoLen)
                    {
                        bool same = true;
                        for (int i = 0; i < echoLen; i++)
                            same &= r[12 + i] == payload[i];
                        if (same)
                        {
                            byte[] result = new byte[r.Length - 12 - echoLen];
                            Array.Copy(r, 12 + echoLen, result, 0, result.Length);
                            return result;
                        }
                    }
                }
            }
            fail(ERRORS.TIMEOUT);
            return null;
        }

        private void send(byte msgType, byte[] payload)
        {
            byte[] frame = new byte[14 + payload.Length];
            frame[0] = CalmeVanConstants.OPT_RS232_DATA;
            frame[1] = (byte)(frame.Length - 2);
            frame[2] = 0;
            frame[3] = 0xF0;
            frame[4] = 0;
            frame[5] = 0x01;
            frame[6] = 0x2A;
            frame[7] = 0x0C;
            frame[8] = 0x7F;
            frame[9] = msgType;
            frame[10] = (byte)((WR5Serial / 128) & 0x7F);
            frame[11] = (byte)(WR5Serial & 0x7F);
            Array.Copy(payload, 0, frame, 12, payload.Length);
            frame[frame.Length - 2] = checksum(frame, 3, frame.Length - 2);
            frame[frame.Length - 1] = 0xF7;

            byte[] cksumFrame = { CalmeVanConstants.OPT_RS232_DATA, 13, 0, 0xF0, 0, 0x01, 0x2A, 0x0C, 0x7F,
                CalmeVanConstants.REMOTE_MSG_CKSUM, frame[10], frame[11], msgType, 0, 0xF7 };
            cksumFrame[13] = checksum(frame, 3, frame.Length);
            _sendUpdate(cksumFrame, UpdatePriority.Normal);
            _sendUpdate(frame, UpdatePriority.Normal);
        }

        /// <summary>Two's complement of the sum, 7 bits.</summary>
        private static byte checksum(byte[] data, int from, int to)
        {
            int sum = 0;
            for (int i = from; i < to; i++)
                sum += data[i];
            return (byte)((-sum) & 0x7F);
        }

        private void remoteMessageReceived(byte[] option, UpdatePriority priority)
        {
            if (InProgress && option.Length >= 13 && option[2] == 0x01
                && option[10] == (byte)((WR5Serial / 128) & 0x7F) && option[11] == (byte)(WR5Serial & 0x7F))
            {
                _reply = option;
                _replyEvent.Set();
            }
        }

        private void fail(ERRORS e)
        {
            error = e;
            InProgress = false;
            onError?.Invoke();
        }
    }
}
