// Example for the Draretra library: mono DraretraExample.exe [ip=127.0.0.1] [udpDataPort=2368] [tcpPort=2112]
// Opens Draretra_Ls_Driver (UDP) and Sick_LS_Driver (TCP), starts measuring, reads a few scans and prints a summary.
using System;
using System.Linq;
using Draretra;

static class Program
{
    static int Main(string[] a)
    {
        string ip = a.Length > 0 ? a[0] : "127.0.0.1";
        // int.Parse throws on a non-numeric port argument, so the program ends with an exception
        // rather than with an exit code.
        int udp = a.Length > 1 ? int.Parse(a[1]) : 2368, tcp = a.Length > 2 ? int.Parse(a[2]) : 2112, ok = 0;

        var ls = new Draretra_Ls_Driver();
        // StartMeasureData is tried only after open succeeds, and if either call fails all UDP
        // reads are skipped.
        if (ls.open(ip, udp) && ls.StartMeasureData())
        {
            for (int n = 0; n < 3; n++)
            {
                int[] d, i;
                // A failed read ends that scanner's loop early, so its remaining reads are never
                // counted in ok.
                if (!ls.get_distance_intensity(out d, out i)) { Console.WriteLine("UDP scanner: no scan"); break; }
                // d[d.Length / 2] is the middle sample of the scan, printed as the range ahead.
                // Min and Max throw on an empty array, so this relies on a successful read
                // returning at least one point.
                Console.WriteLine("UDP scanner {0}: frame {1}, {2} points at {3:0.###} deg, range {4}..{5} mm, ahead {6} mm, intensity {7}..{8}",
                    ls.TypeCodeSN, ls.iCurFrameNumber, ls.getPointsCount(), ls.getAngResolution(), d.Min(), d.Max(), d[d.Length / 2], i.Min(), i.Max());
                ok++;
            }
            Console.WriteLine("UDP scanner stopped: " + ls.StopMeasureData());
        }
        else Console.WriteLine("UDP scanner: cannot open " + ip + ":" + udp);

        var sick = new Sick_LS_Driver();
        if (sick.OPEN(ip, tcp) && sick.StartMeasureData())
        {
            for (int n = 0; n < 3; n++)
            {
                int[] d, i;
                if (!sick.GetDistanceIntensity(out d, out i)) { Console.WriteLine("TCP scanner: no scan"); break; }
                Console.WriteLine("TCP scanner: {0} points, range {1}..{2} mm, ahead {3} mm, intensity {4}..{5}", d.Length, d.Min(), d.Max(), d[d.Length / 2], i.Min(), i.Max());
                ok++;
            }
        }
        else Console.WriteLine("TCP scanner: cannot open " + ip + ":" + tcp);
        // Each scanner is read up to three times, so the exit code is 0 only when all six reads
        // succeed, and 1 otherwise.
        return ok == 6 ? 0 : 1;
    }
}
