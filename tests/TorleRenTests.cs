using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TorleRen;
using Xunit;

namespace Tests
{
    public class TorleRenTests
    {
        private static string firmwareFile(byte deviceType, int rev, byte[] program, bool corrupt)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in program)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            crc = ~crc ^ (corrupt ? 1u : 0u);
            var file = new List<byte> { deviceType, (byte)(rev >> 8), (byte)rev,
                (byte)(program.Length >> 24), (byte)(program.Length >> 16), (byte)(program.Length >> 8), (byte)program.Length,
                (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
            file.AddRange(program);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        [Fact]
        public void FlashDownloader_SendsFileInAckedBlocks()
        {
            byte[] program = Enumerable.Range(0, 1200).Select(i => (byte)i).ToArray();
            string path = firmwareFile(6, 23, program, false);
            var received = new List<byte>();
            var commands = new List<byte>();
            using (var device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var listener = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            IPEndPoint from = null;
                            byte[] msg = device.Receive(ref from);
                            commands.Add(msg[16]);
                            if (msg[16] == 3)
                                received.AddRange(msg.Skip(21).Take(msg[19] << 8 | msg[20]));
                            byte[] ack = msg.Take(19).Concat(new byte[] { 1 }).ToArray();
                            device.Send(ack, ack.Length, from);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true };
                listener.Start();

                var dl = new DalvitraFlashDownloader
                {
                    ip = "127.0.0.1",
                    DevicePort = ((IPEndPoint)device.Client.LocalEndPoint).Port,
                    ServerPort = 0,
                    MAC = "00-11-22-33-44-55"
                };
                var complete = new ManualResetEvent(false);
                dl.onComplete += () => complete.Set();
                dl.onError += () => complete.Set();
                dl.loadFile(path);
                Assert.Equal(6, dl.FileDeviceType);
                Assert.Equal(23, dl.FileFirmwareRev);
                dl.beginDownload();
                Assert.True(complete.WaitOne(10000));
                Assert.Equal(DalvitraFlashDownloader.ERRORS.NONE, dl.error);
                Assert.Equal(100, dl.PercentComplete);
                Assert.True(dl.FlashP_finished && dl.Erase_finished && !dl.InProgress);
                Assert.Equal(new byte[] { 1, 2, 3, 3, 3, 4 }, commands.ToArray());
                Assert.Equal(program, received.ToArray());
            }
            File.Delete(path);
        }

        [Fact]
        public void FlashDownloader_CorruptFileReportsCrcError()
        {
            string path = firmwareFile(6, 23, new byte[] { 1, 2, 3 }, true);
            var dl = new DalvitraFlashDownloader { ip = "127.0.0.1", MAC = "00-11-22-33-44-55", ServerPort = 0 };
            var failed = new ManualResetEvent(false);
            dl.onError += () => failed.Set();
            dl.loadFile(path);
            dl.beginDownload();
            Assert.True(failed.WaitOne(5000));
            Assert.Equal(DalvitraFlashDownloader.ERRORS.CRC_ERROR, dl.error);
            File.Delete(path);
        }
    }
}
