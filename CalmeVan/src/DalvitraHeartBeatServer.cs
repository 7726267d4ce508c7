using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace CalmeVan {
	// Periodically checks whether a device can still be reached on the network
	internal sealed class DalvitraHeartBeatServer {
		private Dalvitra_Devices.DalvitraEthDevice _device;
		private DalvitraIPServer _ipServer;
		private Thread _hbThread;
		private bool _nshutdown = true;
		private static readonly Random rnd = new Random();

		public DalvitraHeartBeatServer ()
			{
			_device = null;
			_ipServer = null;
			}

		public DalvitraHeartBeatServer (Dalvitra_Devices.DalvitraEthDevice device, DalvitraIPServer ipServer)
			{
			_device = device;
			_ipServer = ipServer;
			}

		public int Delay { get; set; }

		public void startServer ()
			{
			_nshutdown = true;
			if (_hbThread == null)
				{
				_hbThread = new Thread(_HeartBeat);
				_hbThread.Name = "Heart Beat Thread";
				_hbThread.Start();
				}
			}

		public void endThreads ()
			{
			_nshutdown = false;
			}

		public void stopServer ()
			{
			if (_hbThread != null && _hbThread.IsAlive)
				{
				_hbThread.Abort();
				}
			_hbThread = null;
			}

		public void dispose (bool disposing)
			{
			if (disposing)
				{
				stopServer();
				}
			}

		public Dalvitra_Devices.DalvitraEthDevice device
			{
			get { return _device; }
			set
				{
				stopServer();
				lock (this)
					{
					_device = value;
					}
				if (_device != null && _ipServer != null)
					{
					startServer();
					}
				}
			}

		public DalvitraIPServer ipServer
			{
			get { return _ipServer; }
			set
				{
				stopServer();
				lock (this)
					{
					_ipServer = value;
					}
				if (_device != null && _ipServer != null)
					{
					startServer();
					}
				}
			}

		// Worker thread that handles the heart beat timing
		private void _HeartBeat ()
			{
			// Buffer is never read; ping keeps its own 50 byte receive buffer.
			byte[] receiveData = new byte[16];
			int hbRetriesFailed = 0;
			Socket heartBeatSocket = null;

			if (_ipServer != null && _device != null)
				{
				try
					{
					// Get the Heart Beat Socket
					heartBeatSocket = getHBSocket();
					if (heartBeatSocket == null)
						{
						return;
						}

					// Main loop
					while (_nshutdown)
						{
						// Get the device's network status
						CalmeVanConstants.STATUSTYPES status = _device.deviceAccess.status;
						// An unconfigured device is not pinged at all, but the loop still sleeps
						// below so it keeps polling its status.
						if (status != CalmeVanConstants.STATUSTYPES.UNCONFIGURED)
							{
							EndPoint remoteEP;
							// Get the remote endpoint - 0.0.0.0 used for unconfigured device
							if ((_device.AccessIP.ToString() != "0.0.0.0") &&
								(status != CalmeVanConstants.STATUSTYPES.MISCONFIGURED))
								{
								remoteEP = new IPEndPoint(_device.AccessIP, device.ServerPort);
								}
							else
								{
								// With no usable access address, or a misconfigured device, the
								// ping goes to broadcast on port 3100 so any answering unit can be
								// seen.
								remoteEP = new IPEndPoint(DeviceBroadcast.Address, CalmeVanConstants.SERVER_PORT);
								}

							// Check to see if the device is still responding
							if (ping(remoteEP, heartBeatSocket))
								{
								// See if we can update access object
								if (status == CalmeVanConstants.STATUSTYPES.MISCONFIGURED)
									{
									// Try to resolve the issue
									hbRetriesFailed++;
									// A misconfigured device that answers broadcast only retries
									// its own addresses every fifth beat, to limit extra traffic.
									if (hbRetriesFailed >= 5)
										{
										hbRetriesFailed = 0;
										// First try the Access IP
										if (_device.AccessIP.ToString() != "0.0.0.0")
											{
											// Access IP is tried first; if it answers the status
											// becomes CONNECTED and the two checks below are
											// skipped.
											remoteEP = new IPEndPoint(_device.AccessIP, _device.ServerPort);
											if (ping(remoteEP, heartBeatSocket))
												{
												_device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.CONNECTED;
												}
											}
										// Also try IP address
										if (_device.IpAddress.ToString() != "0.0.0.0" && 
											_device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.CONNECTED)
											{
											remoteEP = new IPEndPoint(_device.IpAddress, _device.ServerPort);
											if (ping(remoteEP, heartBeatSocket))
												{
												// Adopting IpAddress only changes AccessIP; the
												// status stays MISCONFIGURED until a later beat
												// pings it directly.
												_device.AccessIP = _device.IpAddress;
												// Setting the counter to 5 makes the next beat retry
												// at once instead of waiting five more beats.
												hbRetriesFailed = 5;
												}
											}
										// Try CobraNet address
										if (_device.HBcobranet != null
											&& _device.HBcobranet.IpAddress.ToString() != "0.0.0.0"
											&& _device.deviceAccess.status != CalmeVanConstants.STATUSTYPES.CONNECTED)
											{
											remoteEP = new IPEndPoint(_device.HBcobranet.IpAddress, _device.ServerPort);
											if (ping(remoteEP, heartBeatSocket))
												{
												// Use cobranet IP Address
												_device.AccessIP = _device.HBcobranet.IpAddress;
												hbRetriesFailed = 5;
												}
											}
										}
									}
								else
									{
									// An answer with no access address still counts as
									// unconfigured rather than connected.
									_device.deviceAccess.status = (
										_device.AccessIP.ToString() != "0.0.0.0"
											? CalmeVanConstants.STATUSTYPES.CONNECTED
											: CalmeVanConstants.STATUSTYPES.UNCONFIGURED);
									hbRetriesFailed = 0;
									}
								}
							else
								{
								// HB Addressing failed reset to default, every so often check to see if it came back
								_device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
								hbRetriesFailed++;
								// After Server_Retries + 1 failed beats a broadcast ping is tried;
								// an answer there only proves some unit is present, so the status
								// becomes MISCONFIGURED, not CONNECTED.
								if (hbRetriesFailed >= DalvitraIPServer.Server_Retries + 1)
									{
									hbRetriesFailed = 0;
									remoteEP = new IPEndPoint(DeviceBroadcast.Address, CalmeVanConstants.SERVER_PORT);
									if (ping(remoteEP, heartBeatSocket))
										{
										_device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.MISCONFIGURED;
										}
									}
								}
							}
						// Delay between each attempt roughly 
						Thread.Sleep(DalvitraIPServer.HeartBeat_Time + rnd.Next(2000));
						}
					// We are done shutdown the socket
					try
						{
						// If getHBSocket returned null, the thread ended before reaching here, so
						// this null catch covers only odd states.
						if (heartBeatSocket.Connected)
							{
							heartBeatSocket.Shutdown(SocketShutdown.Both);
							}
						heartBeatSocket.Close();
						}
					catch (NullReferenceException) { }
					catch (SocketException) { }
					}
				catch (SocketException se)
					{
					// On these network errors the device is marked FAILED and the thread ends; it
					// only restarts when startServer runs with the thread cleared.
					switch (se.ErrorCode)
						{
						case 10024: // WSAEMFILE
						case 10040: // WSAEMSGSIZE
						case 10051: // WSAENETUNREACH
						case 10052: // WSAENETRESET
						case 10053: // WSAECONNABORTED
						case 10054: // WSAECONNRESET
						case 10055: // WSAENOBUFS
						case 10064: // WSAEHOSTDOWN
						case 10067: // WSAEPROCLIM
							{
							_device.deviceAccess.status = CalmeVanConstants.STATUSTYPES.FAILED;
							if (heartBeatSocket != null)
								{
								try
									{
									if (heartBeatSocket.Connected)
										{
										heartBeatSocket.Shutdown(SocketShutdown.Both);
										}
									heartBeatSocket.Close();
									}
								catch (SocketException) { }
								}
							break;
							}
						// Address in use closes the socket without changing the device status.
						case 10048: // WSAEADDRINUSE
							{
							if (heartBeatSocket != null)
								{
								try
									{
									if (heartBeatSocket.Connected)
										{
										heartBeatSocket.Shutdown(SocketShutdown.Both);
										}
									heartBeatSocket.Close();
									}
								catch (SocketException) { }
								}
							break;
							}
						}
					}
				catch (ThreadAbortException)
					{
					// stopServer ends the thread with Abort, so the socket is closed here as well.
					try
						{
						if (heartBeatSocket != null)
							{
							if (heartBeatSocket.Connected)
								{
								heartBeatSocket.Shutdown(SocketShutdown.Both);
								}
							heartBeatSocket.Close();
							}
						}
					catch (ObjectDisposedException) { }
					catch (SocketException) { }
					}
				}
			}

		private bool ping (EndPoint remoteEP, Socket heartBeatSocket)
			{
			bool ret = true;
			int retries = 0;
			byte[] receiveData = new byte[50];

			byte[] sendData = pingMesg();
			// Returns true only after a matching reply; ret starts true meaning "no reply yet".
			while (ret & retries < DalvitraIPServer.Server_Retries)
				{
				try
					{
					// clear out any extra data
					while (heartBeatSocket.Poll(6000, SelectMode.SelectRead))
						{
						int r = heartBeatSocket.Receive(receiveData, 50, SocketFlags.None);
						}
					// send out the ping
					int bytesSent = heartBeatSocket.SendTo(sendData, remoteEP);
					// delay, don't flood the network, staggered for each retry
					Thread.Sleep((int)(200 + (rnd.NextDouble() + 1) * 20 * retries));
					// try to receive the ping reply
					if (heartBeatSocket.Poll(DalvitraIPServer.Server_Timeout, SelectMode.SelectRead))
						{
						DateTime now = System.DateTime.Now;
						int bytes = heartBeatSocket.Receive(receiveData, 50, SocketFlags.None);
						ret = false;
						// Received our ping so do a check
						if (bytes >= 14)
							{
							for (int i = 0; i < 10; i++)
								{
								if (receiveData[i] != sendData[i])
									{
									ret = true;
									}
								}
							if (receiveData[10] != 0x01)
								{
								ret = true;
								}
							}
						else
							{
							ret = true;
							}
						}
					retries++;
					}
				catch (SocketException se)
					{
					// Unreachable or reset errors stop retrying at once rather than using the
					// remaining tries.
					if (se.ErrorCode == 10065 || se.ErrorCode == 10054) // Host unreachable
						{
						ret = true;
						retries = DalvitraIPServer.Server_Retries + 1;
						}
					else
						{
						ret = true;
						retries++;
						}
					}
				// add a short random delay for each retry before looping again to avoid bogging network
				if (ret == true && retries < DalvitraIPServer.Server_Retries)
					{ Thread.Sleep(((rnd.Next(30 * retries)) + 1) * 10); }
				}
			return !ret;
			}

		/// <summary>
		/// Packet layout: 4 cookie bytes of 0x8F, 6 byte device MAC, 4 zero bytes, then 0xFF 0xFF;
		/// 16 bytes in total.
		/// </summary>
		private byte[] pingMesg ()
			{
			byte[] b = new byte[16];

			// Magic Cookie
			for (int i = 0; i < 4; i++)
				{
				b[i] = 0x8F;
				}
			// Device Mac Address
			for (int i = 0; i < 6; i++)
				{
				// MacAddress must hold at least 6 bytes.
				b[4 + i] = _device.MacAddress[i];
				}
			b[10] = 0;
			b[11] = 0;
			b[12] = 0;
			b[13] = 0;
			b[14] = 0xff;
			b[15] = 0xff;

			return b;
			}

		// Return the Heart Beat socket into the network thread
		private Socket getHBSocket ()
			{
			try
				{
				Socket hbSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
				// When the server's MAC is the "any" value the socket binds to all local
				// interfaces; otherwise to the server's own IP.
				IPAddress ip = (_ipServer.MacAddress == ethHelper.EthHelper.AnyMac ? IPAddress.Any : IPAddress.Parse(_ipServer.IPAddress));
				// Bind to the server's address on any port
				hbSocket.Bind(new IPEndPoint(ip, 0));
				// Allow broadcasts
				hbSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
				return hbSocket;
				}
			catch (SocketException)
				{
				// A null socket makes the heart beat thread end before its loop starts.
				return null;
				}
			}
		} // End of DalvitraHeartBeatServer.cs
}
