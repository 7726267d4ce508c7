using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TorleRen
{
	/// <summary>
	/// Sends a firmware file to a device over UDP on a worker thread.
	///
	/// File (.bin): [0] device type, [1-2] firmware revision (hi, lo), [3-6] program length,
	/// [7-10] CRC-32 of the program (both big-endian), then the program bytes.
	///
	/// Request to ip:DevicePort, sent from ServerPort: [0-3] F1 F1 F1 F1, [4-9] device MAC,
	/// [10-15] server MAC, [16] command, [17-18] block number (hi, lo), [19-20] data length (hi, lo), data.
	/// Commands: 01 start (data = bytes 0-10 of the file), 02 erase, 03 program block (blocks of 512
	/// bytes numbered from 0), 04 end.
	/// Reply to the sender's address: bytes 0-18 echoed, [19] status: 1 OK, 0 resend, 2 wrong device,
	/// 3 erase failed, 4 write failed, 5 CRC failed. No reply within the timeout: sent again, 3 tries.
	/// </summary>
	public class DalvitraFlashDownloader
	{
		public delegate void flashDelegate();

		public enum ERRORS { NONE, FILE_ERROR, FORMAT_ERROR, CRC_ERROR, DEVICE_ERROR, ERASE_ERROR, WRITE_ERROR, INVALID_MAC, TIMEOUT }

		public enum SERVER_TYPE { _RS232, _ETH, _REMOTE }

		private const byte MAGIC = 0xF1, CMD_START = 1, CMD_ERASE = 2, CMD_DATA = 3, CMD_END = 4;
		private const int HEADER_LEN = 11, BLOCK_SIZE = 512, RETRIES = 3, REPLY_TIMEOUT = 1000, ERASE_TIMEOUT = 10000;

		public event flashDelegate onComplete;
		public event flashDelegate onError;
		public event flashDelegate onStatusChange;

		public static bool AdvancedFlashProgrammer { get; set; }

		public string MAC { get; set; } = "FF-FF-FF-FF-FF-FF";
		public string ip { get; set; } = "255.255.255.255";
		public int DevicePort { get; set; } = 3100;
		public int ServerPort { get; set; } = 3315;
		public byte[] ServerMac { get; set; } = ethHelper.EthHelper.AnyMac;
		public SERVER_TYPE ServerType { get; set; } = SERVER_TYPE._ETH;

		public int FileFirmwareRev { get; private set; }
		public int FileDeviceType { get; private set; }

		public ERRORS error { get; private set; }
		public bool FlashP_finished { get; private set; }
		public bool Erase_finished { get; private set; }
		public int PercentComplete { get; private set; }
		public bool InProgress { get; private set; }

		private byte[] _header, _program;
		private ERRORS _fileError = ERRORS.FILE_ERROR;
		private volatile bool _cancel;
		private UdpClient _socket;

		/// <summary>
		/// Reads the file and its header; a bad file is reported when the download is begun.
		/// </summary>
		public void loadFile(string fileName)
		{
			_header = _program = null;
			FileFirmwareRev = FileDeviceType = 0;
			byte[] file;
			try
			{
				file = File.ReadAllBytes(fileName);
			}
			catch (Exception)
			{
				_fileError = ERRORS.FILE_ERROR;
				return;
			}
			int length = file.Length < HEADER_LEN ? -1 : (file[3] << 24) | (file[4] << 16) | (file[5] << 8) | file[6];
			if (length < 0 || file.Length - HEADER_LEN != length)
			{
				_fileError = ERRORS.FORMAT_ERROR;
				return;
			}
			FileDeviceType = file[0];
			FileFirmwareRev = (file[1] << 8) | file[2];
			_program = new byte[length];
			Array.Copy(file, HEADER_LEN, _program, 0, length);
			if (Crc32(_program) != (uint)((file[7] << 24) | (file[8] << 16) | (file[9] << 8) | file[10]))
			{
				_program = null;
				_fileError = ERRORS.CRC_ERROR;
				return;
			}
			_header = new byte[HEADER_LEN];
			Array.Copy(file, _header, HEADER_LEN);
		}

		public void beginDownload()
		{
			if (InProgress)
				return;
			FlashP_finished = Erase_finished = false;
			PercentComplete = 0;
			error = ERRORS.NONE;
			_cancel = false;
			InProgress = true;
			new Thread(download) { IsBackground = true, Name = "Flash download" }.Start();
		}

		public void cancelDownload()
		{
			_cancel = true;
			UdpClient s = _socket;
			if (s != null)
				s.Close();
		}

		private void download()
		{
			ERRORS result = ERRORS.NONE;
			try
			{
				byte[] mac = ethHelper.EthHelper.GetBytes(MAC);
				IPAddress address;
				if (_program == null)
					result = _fileError;
				else if (mac.Length != 6)
					result = ERRORS.INVALID_MAC;
				else if (!IPAddress.TryParse(ip, out address))
					result = ERRORS.TIMEOUT;
				else
				{
					using (_socket = new UdpClient(new IPEndPoint(IPAddress.Any, ServerPort)))
					{
						_socket.EnableBroadcast = true;
						IPEndPoint device = new IPEndPoint(address, DevicePort);
						result = send(device, mac, CMD_START, 0, _header, REPLY_TIMEOUT);
						if (result == ERRORS.NONE)
						{
							FlashP_finished = true;
							statusChange();
							result = send(device, mac, CMD_ERASE, 0, new byte[0], ERASE_TIMEOUT);
						}
						if (result == ERRORS.NONE)
						{
							Erase_finished = true;
							statusChange();
						}
						int blocks = (_program.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
						for (int block = 0; block < blocks && result == ERRORS.NONE; block++)
						{
							byte[] data = new byte[Math.Min(BLOCK_SIZE, _program.Length - block * BLOCK_SIZE)];
							Array.Copy(_program, block * BLOCK_SIZE, data, 0, data.Length);
							result = send(device, mac, CMD_DATA, block, data, REPLY_TIMEOUT);
							if (result == ERRORS.NONE && (block + 1) * 100 / blocks < 100)
							{
								PercentComplete = (block + 1) * 100 / blocks;
								statusChange();
							}
						}
						if (result == ERRORS.NONE)
							result = send(device, mac, CMD_END, 0, new byte[0], REPLY_TIMEOUT);
					}
				}
			}
			catch (Exception)
			{
				result = ERRORS.TIMEOUT;
			}
			_socket = null;
			InProgress = false;
			if (_cancel)
				return;
			error = result;
			if (result != ERRORS.NONE)
			{
				onError?.Invoke();
				return;
			}
			PercentComplete = 100;
			statusChange();
			onComplete?.Invoke();
		}

		private void statusChange()
		{
			if (!_cancel)
				onStatusChange?.Invoke();
		}

		/// <summary>
		/// Sends one request until the device acknowledges it; returns the error it ends with.
		/// </summary>
		private ERRORS send(IPEndPoint device, byte[] mac, byte command, int block, byte[] data, int timeout)
		{
			byte[] msg = new byte[21 + data.Length];
			for (int i = 0; i < 4; i++)
				msg[i] = MAGIC;
			Array.Copy(mac, 0, msg, 4, 6);
			Array.Copy(ServerMac, 0, msg, 10, Math.Min(6, ServerMac.Length));
			msg[16] = command;
			msg[17] = (byte)(block >> 8);
			msg[18] = (byte)block;
			msg[19] = (byte)(data.Length >> 8);
			msg[20] = (byte)data.Length;
			Array.Copy(data, 0, msg, 21, data.Length);

			for (int tries = 0; tries < RETRIES && !_cancel; tries++)
			{
				_socket.Send(msg, msg.Length, device);
				DateTime end = DateTime.Now.AddMilliseconds(timeout);
				while (!_cancel && DateTime.Now < end)
				{
					if (!_socket.Client.Poll(50000, SelectMode.SelectRead))
						continue;
					IPEndPoint from = null;
					byte[] reply = _socket.Receive(ref from);
					if (reply.Length < 20 || !sameBytes(reply, msg, 19))
						continue;
					switch (reply[19])
					{
						case 1: return ERRORS.NONE;
						case 2: return ERRORS.DEVICE_ERROR;
						case 3: return ERRORS.ERASE_ERROR;
						case 4: return ERRORS.WRITE_ERROR;
						case 5: return ERRORS.CRC_ERROR;
					}
					break;
				}
			}
			return ERRORS.TIMEOUT;
		}

		private static bool sameBytes(byte[] a, byte[] b, int count)
		{
			for (int i = 0; i < count; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		private static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return ~crc;
		}
	}
}
