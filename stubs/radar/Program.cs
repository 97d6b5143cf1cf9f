// Runs the stand-in network scanners as a process (no real device):
//   mono RadarStub.exe [udpDataPort=2368] [tcpPort=2112]
// UDP stand-in (Draretra_Ls_Driver) on 127.0.0.1:udpDataPort and 127.0.0.1:30718, TCP stand-in (Sick_LS_Driver) on 127.0.0.1:tcpPort.
using System;
using System.Threading;

namespace RadarStub
{
    static class Program
    {
        static void Main(string[] a)
        {
            int udp = a.Length > 0 ? int.Parse(a[0]) : 2368, tcp = a.Length > 1 ? int.Parse(a[1]) : 2112;
            using (new UdpRadar(udp))
            using (new SickRadar(tcp))
            {
                Console.WriteLine("UDP scanner on 127.0.0.1:" + udp + " (info 30718), TCP scanner on 127.0.0.1:" + tcp + "; Ctrl+C stops");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
