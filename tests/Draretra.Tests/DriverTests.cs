// Tests of the Draretra drivers against the in-process stand-in scanners of stubs/radar (127.0.0.1 only).
using System;
using System.Linq;
using System.Threading;
using Draretra;
using RadarStub;
using Xunit;

// The UDP stand-in always takes the fixed info port 30718, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DriverTests
{
    const int UdpPort = 23681, TcpPort = 21121;

    static Draretra_Ls_Driver Open()
    {
        var d = new Draretra_Ls_Driver();
        Assert.True(d.open("127.0.0.1", UdpPort));
        return d;
    }

    /// <summary>
    /// Polls the condition every 20 ms, up to 100 times (about two seconds), then asserts it once
    /// more. A state change that never comes fails the test instead of hanging it.
    /// </summary>
    static void Until(Func<bool> c)
    {
        for (int i = 0; i < 100 && !c(); i++) Thread.Sleep(20);
        Assert.True(c());
    }

    /// <summary>
    /// Expected ranges come from Room.Scan for the frame number the driver recorded last, and false
    /// asks for distances rather than intensities. Call it only after a read, because each read
    /// moves iCurFrameNumber on to the new frame.
    /// </summary>
    static int[] Dist(Draretra_Ls_Driver d, int points = 1081) { return Room.Scan(d.iCurFrameNumber, points, false); }

    [Fact]
    public void OpenStartStopQueryAndRebootOnTheInfoChannel()
    {
        using (var dev = new UdpRadar(UdpPort))
        {
            var d = Open();
            Assert.Equal(1, d.QueryStatus());
            Assert.True(d.StartMeasureData());
            Until(() => dev.Scanning);
            Assert.Equal(0, d.QueryStatus());
            Assert.True(d.StopMeasureData());
            Assert.Equal(1, d.QueryStatus());
            d.StartMeasureData();
            Until(() => dev.Scanning);
            Assert.True(d.Reboot());
            Assert.False(dev.Scanning);
        }
    }

    [Fact]
    public void ArsVariantsSkipDataFramesUntilTheirReply()
    {
        using (var dev = new UdpRadar(UdpPort))
        {
            var d = Open();
            d.StartMeasureData();
            // Waiting for more than three frames makes the ARS calls run while data frames are
            // already arriving. Those are the frames the ARS variants must skip before their
            // reply.
            Until(() => dev.Frame > 3);
            Assert.Equal(0, d.QueryStatusARS());
            Assert.True(d.StopMeasureDataARS());
            Assert.Equal(1, d.QueryStatusARS());
            d.StartMeasureData();
            Until(() => dev.Frame > 2);
            Assert.True(d.RebootARS());
            Assert.False(dev.Scanning);
        }
    }

    [Fact]
    public void GetDistanceReturnsSuccessiveWholeFrames()
    {
        using (new UdpRadar(UdpPort))
        {
            var d = Open();
            d.StartMeasureData();
            bool ok;
            var a = d.get_distance(out ok);
            // first keeps the frame number of the first read. The second read can then be shown to
            // deliver a different frame, not the same one again.
            int first = d.iCurFrameNumber;
            Assert.True(ok);
            Assert.Equal(Dist(d), a);
            a = d.get_distance(out ok);
            Assert.True(ok);
            Assert.NotEqual(first, d.iCurFrameNumber);
            Assert.Equal(Dist(d), a);
        }
    }

    [Fact]
    public void GetDistanceIntensityScalesIntensities()
    {
        using (new UdpRadar(UdpPort))
        {
            var d = Open();
            d.StartMeasureData();
            int[] a, i;
            Assert.True(d.get_distance_intensity(out a, out i));
            Assert.Equal(Dist(d), a);
            // raw 8000 (post) -> 200 + 3000 / 1200 = 202; raw 2000 (wall) -> 2000 / 25 = 80
            Assert.Equal(Room.Scan(d.iCurFrameNumber, 1081, true).Select(v => v == 8000 ? 202 : 80), i);
        }
    }

    [Fact]
    public void GetDistanceRawIntensityKeepsRawIntensities()
    {
        using (new UdpRadar(UdpPort))
        {
            var d = Open();
            d.StartMeasureData();
            int[] a, i;
            Assert.True(d.get_distance_rawintensity(out a, out i));
            Assert.Equal(Dist(d), a);
            Assert.Equal(Room.Scan(d.iCurFrameNumber, 1081, true), i);
        }
    }

    [Fact]
    public void SetScanningParametersCutsTheWindow()
    {
        using (new UdpRadar(UdpPort))
        {
            var d = Open();
            Assert.False(d.set_scanning_parameters(-1, 10));
            Assert.False(d.set_scanning_parameters(10, 2161));
            Assert.False(d.set_scanning_parameters(200, 100));
            Assert.True(d.set_scanning_parameters(100, 200));
            d.StartMeasureData();
            bool ok;
            var a = d.get_distance(out ok);
            Assert.True(ok);
            Assert.Equal(Dist(d).Skip(100).Take(101), a);
        }
        using (new UdpRadar(UdpPort) { Points = 2161 })
        {
            var d = Open();
            Assert.True(d.set_scanning_parameters(1081, 2160));
            d.StartMeasureData();
            bool ok;
            var a = d.get_distance(out ok);
            Assert.True(ok);
            Assert.Equal(Dist(d, 2161).Skip(1081), a);
        }
    }

    [Fact]
    public void InfoBlockGivesTypeResolutionCountStatusAndSampleTime()
    {
        using (new UdpRadar(UdpPort) { Points = 541 })
        {
            var d = Open();
            d.StartMeasureData();
            bool ok;
            d.get_distance(out ok);
            Assert.True(ok);
            Assert.Equal(541, d.getPointsCount());
            Assert.Equal(0.5, d.getAngResolution());
            Assert.Equal(0, d.getRunStatus());
            Assert.True(d.isHighResolution());
            Assert.Equal("DRS-UDP-STUB-541", d.TypeCodeSN);
            Assert.Equal(40000, d.SampleTime);
            Assert.Equal(128, d.getInfoExtra().Length);
            Assert.Equal(1, d.getInfoExtra()[67]); // intensity flag
        }
    }

    [Fact]
    public void IsHighResolutionAsksTheInfoChannelWithoutFrames()
    {
        // There is no StartMeasureData here: the resolution is asked on the info channel, so it is
        // answered before any data frame has arrived.
        using (new UdpRadar(UdpPort))
            Assert.True(Open().isHighResolution());
    }

    [Fact]
    public void SickOpenStartAndGetDistance()
    {
        using (new SickRadar(TcpPort))
        {
            var s = new Sick_LS_Driver();
            Assert.True(s.OPEN("127.0.0.1", TcpPort));
            Assert.True(s.StartMeasureData());
            bool ok;
            var a = s.GetDistance(out ok);
            Assert.True(ok);
            // Sick_LS_Driver exposes no frame number, so SickFrame finds one by matching the
            // ranges. A nonnegative result means the data equals one whole Room frame.
            Assert.True(SickFrame(a) >= 0);
        }
    }

    [Fact]
    public void SickGetDistanceIntensity()
    {
        using (new SickRadar(TcpPort))
        {
            var s = new Sick_LS_Driver();
            s.OPEN("127.0.0.1", TcpPort);
            s.StartMeasureData();
            int[] a, i;
            Assert.True(s.GetDistanceIntensity(out a, out i));
            int f = SickFrame(a);
            Assert.True(f >= 0);
            Assert.Equal(Room.Scan(f, 1081, true), i);
        }
    }

    /// <summary>The scan number whose room ranges equal a, or -1.</summary>
    static int SickFrame(int[] a)
    {
        for (int f = 0; f < 500; f++) if (Room.Scan(f, 1081, false).SequenceEqual(a)) return f;
        return -1;
    }

    // ---- error paths ----

    [Fact]
    public void NoDeviceGivesTimeoutResults()
    {
        var d = Open();
        bool ok;
        Assert.Null(d.get_distance(out ok));
        Assert.False(ok);
        Assert.Equal(-1, d.QueryStatus());
        Assert.False(d.StopMeasureDataARS());
        var s = new Sick_LS_Driver();
        Assert.False(s.OPEN("127.0.0.1", TcpPort));
        Assert.False(s.StartMeasureData());
        s.GetDistance(out ok);
        Assert.False(ok);
    }

    [Fact]
    public void SickReadsEndWhenTheSensorClosesTheConnection()
    {
        // A bare listener plays a sensor that accepts the connection and closes it at once. Each
        // read runs on a task with a 5 s wait, so a driver that blocks forever fails the test
        // instead of hanging it.
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, TcpPort);
        l.Start();
        try
        {
            var s = new Sick_LS_Driver();
            var accepted = l.AcceptTcpClientAsync();
            Assert.True(s.OPEN("127.0.0.1", TcpPort));
            accepted.Result.Close();
            bool ok = true;
            int[] a, i;
            Assert.True(System.Threading.Tasks.Task.Run(() => s.GetDistance(out ok)).Wait(5000));
            Assert.False(ok);
            var read = System.Threading.Tasks.Task.Run(() => s.GetDistanceIntensity(out a, out i));
            Assert.True(read.Wait(5000));
            Assert.False(read.Result);
        }
        finally { l.Stop(); }
    }

    [Fact]
    public void RunStatusInTheInfoBlockFailsTheRead()
    {
        // RunStatus 3 in the info block makes both read kinds report failure, while getRunStatus
        // still returns the 3 that was received.
        using (new UdpRadar(UdpPort) { RunStatus = 3 })
        {
            var d = Open();
            d.StartMeasureData();
            bool ok;
            d.get_distance(out ok);
            Assert.False(ok);
            Assert.Equal(3, d.getRunStatus());
            int[] a, i;
            Assert.False(d.get_distance_intensity(out a, out i));
        }
    }

    [Theory]
    [InlineData(1)] // odd frames: payload does not match the checksum
    [InlineData(2)] // odd frames: sub-packet index out of range
    public void BadSubPacketsAreSkipped(int fault)
    {
        using (new UdpRadar(UdpPort) { Fault = fault })
        {
            var d = Open();
            d.StartMeasureData();
            // Three reads in a row each land on an even frame and match its data exactly. So a bad
            // sub-packet costs its whole frame and never yields a mixed or partial one.
            for (int n = 0; n < 3; n++)
            {
                bool ok;
                var a = d.get_distance(out ok);
                Assert.True(ok);
                Assert.Equal(0, d.iCurFrameNumber % 2);
                Assert.Equal(Dist(d), a);
            }
        }
    }

    [Fact]
    public void SickTelegramWithBadChecksumIsSkipped()
    {
        using (new SickRadar(TcpPort) { BadSum = true })
        {
            var s = new Sick_LS_Driver();
            s.OPEN("127.0.0.1", TcpPort);
            s.StartMeasureData();
            for (int n = 0; n < 3; n++)
            {
                bool ok;
                var a = s.GetDistance(out ok);
                Assert.True(ok);
                // Only even frame numbers should come back: telegrams whose checksum fails are
                // dropped, and the driver waits for the next good one.
                Assert.Equal(0, SickFrame(a) % 2);
            }
        }
    }

    [Theory]
    [InlineData(1081, false, false)] // distances only
    [InlineData(136, true, false)]   // distances, then intensities
    [InlineData(811, false, true)]   // info block, distances
    [InlineData(2161, true, true)]   // info block, distances, intensities in 6 sub-packets
    public void PointCountLayouts(int points, bool intensity, bool info)
    {
        using (new UdpRadar(UdpPort) { Points = points, Intensity = intensity, Info = info })
        {
            var d = Open();
            d.StartMeasureData();
            int[] a, i;
            Assert.True(d.get_distance_rawintensity(out a, out i));
            int n = Math.Min(points, 1081); // the default window is points 0..1080
            Assert.Equal(points, d.getPointsCount());
            // Resolution is 270 degrees over points - 1 gaps: 1081 points give 0.25, 136 give 2.0
            // and 2161 give 0.125. Without intensities, the intensity array is expected to hold
            // zeros.
            Assert.Equal(270.0 / (points - 1), d.getAngResolution(), 6);
            Assert.Equal(Dist(d, points).Take(n), a.Take(n));
            Assert.Equal(intensity ? Room.Scan(d.iCurFrameNumber, points, true).Take(n) : new int[n], i.Take(n));
        }
    }
}
