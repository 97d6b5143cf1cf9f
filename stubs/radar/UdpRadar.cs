// Stand-in for a Draretra UDP laser scanner (the device Draretra_Ls_Driver drives): commands on the data port
// and on the info port 30718, scans of the simulated Room streamed to whoever sent "start" on the data port.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RadarStub
{
    public class UdpRadar : IDisposable
    {
        static readonly int[] Counts = { 136, 271, 541, 811, 1081, 2161 }, Codes = { 20000, 10000, 5000, 3300, 2500, 1250 };
        public int Points = 1081;
        public bool Intensity = true, Info = true;
        public byte Precision = 1, RunStatus;
        /// <summary>1: odd frames carry a payload byte that no longer matches their checksum; 2: odd frames carry sub-packet indexes past 7.</summary>
        public int Fault;
        public volatile bool Scanning;
        public int Frame;
        readonly UdpClient data, info;
        readonly List<Thread> threads = new List<Thread>();
        IPEndPoint client;
        volatile bool stop;

        public UdpRadar(int port, int infoPort = 30718)
        {
            data = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            info = new UdpClient(new IPEndPoint(IPAddress.Loopback, infoPort));
            foreach (ThreadStart s in new ThreadStart[] { () => Serve(data), () => Serve(info), Stream })
            {
                var t = new Thread(s) { IsBackground = true };
                threads.Add(t);
                t.Start();
            }
        }

        void Serve(UdpClient u)
        {
            while (!stop)
            {
                try
                {
                    var ep = new IPEndPoint(IPAddress.Any, 0);
                    byte[] q = u.Receive(ref ep), r = Answer(q, u == data, ep);
                    if (r != null) u.Send(r, r.Length, ep);
                }
                catch (Exception) { }
            }
        }

        byte[] Answer(byte[] q, bool onData, IPEndPoint from)
        {
            if (q.Length == 8 && q[0] == 0xFA && q[1] == 0x5A && q[2] == 0xA5 && q[3] == 0xAA && q[5] == 2 && q[6] == q[7])
            {
                switch (q[7])
                {
                    case 1: if (onData) { client = from; Scanning = true; } return null;
                    case 2: Scanning = false; return Reply(2, 1);
                    case 3: Scanning = false; Frame = 0; return Reply(3, 0);
                    case 4: return Reply(4, (byte)(Scanning ? 0 : 1));
                }
            }
            if (onData || q.Length != 8) return null;
            if (q[0] == 0xAA && q[1] == 0xBB) return q; // connect: acknowledged by echoing it
            if (q[0] != 0xAA || q[1] != 0xF0) return null;
            var r = new byte[136];
            r[0] = 0xAA; r[1] = 0xF0; r[5] = 128;
            InfoBlock().CopyTo(r, 6);
            return r;
        }

        static byte[] Reply(byte cmd, byte arg) { return new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0, 3, (byte)(cmd + arg), cmd, arg }; }

        static void Be(byte[] b, int at, long v, int n) { for (int i = 0; i < n; i++) b[at + i] = (byte)(v >> 8 * (n - 1 - i)); }

        byte[] InfoBlock()
        {
            var b = new byte[128];
            Encoding.ASCII.GetBytes("DRS-UDP-STUB-" + Points).CopyTo(b, 20);
            Be(b, 52, Codes[Array.IndexOf(Counts, Points)], 4);
            Be(b, 56, Points, 2);
            Be(b, 58, 0x01040000, 4);
            Be(b, 62, 0x02000000, 4);
            b[66] = Precision;
            b[67] = (byte)(Intensity ? 1 : 0);
            b[68] = RunStatus;
            Be(b, 69, 40000, 4); // sample time: one scan every 40000 us
            return b;
        }

        void Stream()
        {
            while (!stop)
            {
                if (Scanning && client != null)
                {
                    try { foreach (var d in FrameDatagrams(Frame)) data.Send(d, d.Length, client); } catch (Exception) { }
                    Frame = (Frame + 1) & 0xFFFF;
                }
                Thread.Sleep(40);
            }
        }

        /// <summary>A frame: distances (after the info block when Info) then intensities, cut into equal numbers of sub-packets.</summary>
        List<byte[]> FrameDatagrams(int f)
        {
            var dist = new List<int>();
            if (Info) { var ib = InfoBlock(); for (int i = 0; i < 128; i += 2) dist.Add(ib[i] << 8 | ib[i + 1]); }
            dist.AddRange(Room.Scan(f, Points, false));
            int k = (dist.Count + 749) / 750;
            var parts = Cut(dist, k);
            if (Intensity) parts.AddRange(Cut(Room.Scan(f, Points, true).ToList(), k));
            var res = new List<byte[]>();
            for (int j = 0; j < parts.Count; j++)
            {
                var d = new byte[12 + 2 * parts[j].Count];
                Be(d, 0, 0xFA5AA5AA, 4);
                Be(d, 4, 6 + 2 * parts[j].Count, 2);
                d[7] = 1;
                Be(d, 8, f, 2);
                d[10] = (byte)parts.Count;
                d[11] = (byte)(j + (Fault == 2 && f % 2 == 1 ? 8 : 0));
                for (int i = 0; i < parts[j].Count; i++) Be(d, 12 + 2 * i, parts[j][i], 2);
                for (int i = 7; i < d.Length; i++) d[6] += d[i];
                if (Fault == 1 && f % 2 == 1) d[d.Length - 1] ^= 1;
                res.Add(d);
            }
            return res;
        }

        static List<List<int>> Cut(List<int> w, int k)
        {
            int size = (w.Count + k - 1) / k;
            return Enumerable.Range(0, k).Select(i => w.Skip(i * size).Take(size).ToList()).ToList();
        }

        public void Dispose()
        {
            stop = true;
            data.Close();
            info.Close();
            foreach (var t in threads) t.Join(1000);
        }
    }
}
