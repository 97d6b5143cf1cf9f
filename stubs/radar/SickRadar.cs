// Stand-in for a SICK LMS-type TCP laser scanner (the device Sick_LS_Driver drives): it takes
// "sEN LMDscandata 1/0" and, while enabled, streams LMDscandata telegrams (ranges + intensities) of the simulated Room.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RadarStub
{
    public class SickRadar : IDisposable
    {
        /// <summary>When set, odd scans carry a range (point 900) that no longer matches their checksum.</summary>
        public bool BadSum;
        public const int Points = 1081;
        readonly TcpListener listener;
        volatile bool stop;

        public SickRadar(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try { while (!stop) { var c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient c)
        {
            int frame = 0, sent = 0;
            bool scanning = false;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                using (c)
                {
                    var s = c.GetStream();
                    while (!stop)
                    {
                        if (c.Client.Poll(0, SelectMode.SelectRead) && c.Available == 0) return; // client closed
                        while (c.Available > 0)
                        {
                            var p = ReadTelegram(s);
                            if (p == null || Encoding.ASCII.GetString(p, 0, p.Length - 1) != "sEN LMDscandata ") continue;
                            scanning = p[p.Length - 1] == 1;
                            var ack = Encoding.ASCII.GetBytes("sEA LMDscandata  ");
                            ack[ack.Length - 1] = p[p.Length - 1];
                            Send(s, ack, -1); sent++;
                        }
                        if (scanning) { Send(s, Scan(frame, ++sent, (uint)clock.ElapsedMilliseconds), BadSum && frame % 2 == 1 ? Offset900 : -1); frame++; }
                        Thread.Sleep(40);
                    }
                }
            }
            catch (Exception) { }
        }

        static byte[] ReadTelegram(NetworkStream s)
        {
            var h = Read(s, 8);
            if (h[0] != 2 || h[1] != 2 || h[2] != 2 || h[3] != 2) return null;
            var p = Read(s, (h[4] << 24 | h[5] << 16 | h[6] << 8 | h[7]) + 1);
            byte x = 0;
            for (int i = 0; i < p.Length - 1; i++) x ^= p[i];
            return x == p[p.Length - 1] ? p.Take(p.Length - 1).ToArray() : null;
        }

        static byte[] Read(Stream s, int n)
        {
            var b = new byte[n];
            for (int got = 0, r; got < n; got += r) if ((r = s.Read(b, got, n - got)) <= 0) throw new IOException("closed");
            return b;
        }

        /// <summary>Frames the payload as 02 02 02 02, length, payload, XOR; corrupt >= 0 flips that payload byte after the XOR is taken.</summary>
        static void Send(Stream s, byte[] p, int corrupt)
        {
            var t = new byte[p.Length + 9];
            t[0] = t[1] = t[2] = t[3] = 2;
            Put(t, 4, p.Length, 4);
            p.CopyTo(t, 8);
            for (int i = 0; i < p.Length; i++) t[t.Length - 1] ^= p[i];
            if (corrupt >= 0) t[8 + corrupt] ^= 1;
            s.Write(t, 0, t.Length);
        }

        static void Put(byte[] b, int at, long v, int n) { for (int i = 0; i < n; i++) b[at + i] = (byte)(v >> 8 * (n - 1 - i)); }

        const int Head = 56, Channel = 21 + 2 * Points, Offset900 = Head + 21 + 2 * 900 + 1;

        /// <summary>An LMDscandata telegram in the field order Sick_LS_Driver decodes: two 16-bit channels, no encoders, 8-bit channels or extras.</summary>
        static byte[] Scan(int frame, int telegram, uint ms)
        {
            var b = new byte[Head + 2 * Channel + 2 + 10];
            Encoding.ASCII.GetBytes("sSN LMDscandata ").CopyTo(b, 0);
            Put(b, 16, 1, 2); Put(b, 18, 1, 2); Put(b, 20, 0x00C0FFEE, 4);          // version, device number, serial, status 0 0
            Put(b, 26, telegram, 2); Put(b, 28, frame, 2); Put(b, 30, ms, 4); Put(b, 34, ms, 4); // counters, times (ms); I/O + reserved 0
            Put(b, 44, 2500, 4); Put(b, 48, 27000, 4);                               // scan 25 Hz, measurement 27 kHz (1/100 Hz units)
            Put(b, 52, 0, 2); Put(b, 54, 2, 2);                                      // no encoders, two 16-bit channels
            for (int c = 0; c < 2; c++)
            {
                int at = Head + c * Channel;
                Encoding.ASCII.GetBytes(c == 0 ? "DIST1" : "RSSI1").CopyTo(b, at);
                Put(b, at + 5, 0x3F800000, 4); Put(b, at + 13, -450000, 4);      // scale 1.0f, offset 0, start -45 deg
                Put(b, at + 17, 2500, 2); Put(b, at + 19, Points, 2);             // step 0.25 deg, count
                var v = Room.Scan(frame, Points, c == 1);
                for (int i = 0; i < Points; i++) Put(b, at + 21 + 2 * i, v[i], 2);
            }
            return b; // 8-bit channel count and the five optional-block flags stay 0
        }

        public void Dispose()
        {
            stop = true;
            listener.Stop();
        }
    }
}
