// The LS window's device jobs, run through frmMain(170) against the serial scanner stand-in
// (stubs/scanner on a socat pty pair; tests/run.sh preloads libptyioctl.so so SerialPort opens it).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LS.Tests
{
    /// <summary>
    /// Class fixture that every test in DeviceJobsTests shares. Constructing it starts the scanner
    /// link once, and disposing it stops the link after the class's tests have run.
    /// </summary>
    public class ScannerFixture : IDisposable
    {
        public readonly string Dir;

        public ScannerFixture()
        {
            // Walks up from the test binary's folder, one parent at a time, until a folder holding
            // stubs/scanner is found.
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(d, "stubs", "scanner"))) d = Path.GetDirectoryName(d);
            Dir = Path.Combine(d, "stubs", "scanner");
            // The "N" Guid format gives 32 hex digits with no hyphens, so each start gets its own
            // .bin file name in the temp folder.
            ScannerLink.Start(Dir, Path.Combine(Path.GetTempPath(), "scanner-" + Guid.NewGuid().ToString("N") + ".bin"));
        }

        public void Dispose() { ScannerLink.Stop(Dir); }
    }

    public class DeviceJobsTests : IClassFixture<ScannerFixture>
    {
        readonly ScannerFixture scanner;
        /// <summary>
        /// xUnit passes in the single ScannerFixture instance it created for this class.
        /// </summary>
        public DeviceJobsTests(ScannerFixture s) { scanner = s; }

        /// <summary>Runs act, answers its dialogs in turn and pumps messages until all are answered.</summary>
        static System.Collections.Generic.List<string> Job(Action act, params Action<Form>[] answers)
        {
            // Counts the dialogs still unanswered. Each wrapped answer lowers it after running,
            // and the wait below ends when it reaches zero.
            int left = answers.Length;
            // Wrapping keeps the caller's answers in their order. Because every lambda captures
            // the same left variable, the Until closure sees each decrement.
            var counted = answers.Select(a => (Action<Form>)(d => { a(d); left--; })).ToArray();
            // Runs act inside Ui.Dialogs, then pumps messages for up to 30 seconds until every
            // answer has run. The returned list is what Ui.Dialogs collects, which callers compare
            // with expected message texts.
            return Ui.Dialogs(() => { act(); Until(() => left == 0, 30000); }, counted);
        }

        /// <summary>
        /// Polls done, calling Application.DoEvents and sleeping 10 ms between checks, so handlers
        /// on the UI thread keep running while the test waits. CallerLineNumber fills line with the
        /// caller's line, so a timeout names the wait that stalled.
        /// </summary>
        static void Until(Func<bool> done, int ms, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                // Checked before each pump, so a condition still false after ms milliseconds fails
                // the test instead of looping forever.
                Assert.True(sw.ElapsedMilliseconds < ms, "timed out at line " + line);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the port dialog by typing the link's port name into cmbPort and closing the
        /// dialog with OK.
        /// </summary>
        static readonly Action<Form> PickPort = d => { Ui.Get<ComboBox>(d, "cmbPort").Text = ScannerLink.Port; d.DialogResult = DialogResult.OK; };
        static readonly Action<Form> OK = Ui.Press(DialogResult.OK);

        /// <summary>
        /// Precondition: the port must already appear in SerialPort.GetPortNames. After the port
        /// dialog, exactly one message box is expected, then iCommunictionMode 2 and the online
        /// status text.
        /// </summary>
        static void Connect(frmMain f)
        {
            Assert.Contains(ScannerLink.Port, System.IO.Ports.SerialPort.GetPortNames());
            var texts = Job(() => Ui.Call(f, "tsbConnect_Click"), PickPort, OK);
            Assert.Equal("设备连接成功！", texts.Single());
            Assert.Equal(2, f.iCommunictionMode);
            Assert.Equal("设备在线！", Ui.Get<ToolStripStatusLabel>(f, "tslConnection").Text);
        }

        static void Disconnect(frmMain f)
        {
            // Expects exactly one message box, and serialPort1 closed afterwards.
            Assert.Equal("设备已断开！", Job(() => Ui.Call(f, "tsbDisconnect_Click"), OK).Single());
            Assert.False(Ui.Get<System.IO.Ports.SerialPort>(f, "serialPort1").IsOpen);
        }

        /// <summary>Group 1 gets the 500 x 300/300 rectangle in zone 1; group 2 is enabled; scan count 3, mode 2.</summary>
        static void Configure(frmMain f)
        {
            Ui.Get<RadioButton>(f, "rbOperateMode2").Checked = true;
            Ui.Dialogs(() => Ui.Call(f, "rbOperateMode2_Click"), Ui.Press(DialogResult.Yes));
            Zone.Rectangle(f);
            Ui.Get<CheckBox>(f, "ckbCase2").Checked = true;
            Ui.Call(f, "ckbCase2_Click");
            Ui.Get<ComboBox>(f, "cmbScanTimes").Text = "3";
            Ui.Call(f, "cmbScanTimes_SelectedIndexChanged");
        }

        static void Download(frmMain f)
        {
            // Download must end with exactly this one message box text.
            Assert.Equal("配置成功！", Job(() => Ui.Call(f, "tsbDownload_Click"), OK).Single());
        }

        [Fact]
        public void Connect_then_disconnect()
        {
            Ui.WithMain(f =>
            {
                Connect(f);
                Disconnect(f);
                // After disconnecting, the status label must show the offline text.
                Assert.Equal("设备离线！", Ui.Get<ToolStripStatusLabel>(f, "tslConnection").Text);
            });
        }

        [Fact]
        public void Download_then_read_back_gives_the_same_configuration()
        {
            Ui.WithMain(f =>
            {
                // Configure runs before Connect, so the settings already exist locally when
                // Download sends them.
                Configure(f);
                Connect(f);
                Download(f);
                // ToArray makes a new array, so the later upload cannot alter this snapshot of
                // what was sent.
                PointF[] sent = ((FieldSet)f.ps.alFieldSets[0]).pfAllProtectZone1.ToArray();
                var texts = Job(() => Ui.Call(f, "tsbUpload_Click"), OK);
                Assert.Equal("读取配置完成！", texts.Single());
                Assert.Equal(3, f.ps.resolution.iScanTtimes);
                Assert.Equal(1, f.ps.iOperateMode);
                Assert.True(f.ps.caseset[0].bEnabled && f.ps.caseset[1].bEnabled && !f.ps.caseset[2].bEnabled);
                Assert.Equal(3, f.ps.caseset[1].bZ4);
                PointF[] back = ((FieldSet)f.ps.alFieldSets[0]).pfProtectZone1;
                // The loop runs over sent's length, so back must hold at least as many points.
                // Points match by distance from the origin within 1 unit: sent (300,400) has
                // distance 500, and a read-back distance of 499.2 still passes.
                for (int i = 0; i < sent.Length; i++)
                    Assert.True(Math.Abs(Dist(sent[i]) - Dist(back[i])) <= 1, "point " + i);
                // A group emptied by its clear button is still downloaded.
                Ui.Call(f, "btClear1_Click");
                Download(f);
                Disconnect(f);
            });
        }

        /// <summary>
        /// Euclidean distance from the origin, e.g. (300,400) gives 500.
        /// </summary>
        static double Dist(PointF p) { return Math.Sqrt(p.X * p.X + p.Y * p.Y); }

        [Fact]
        public void Groups_7_10_and_14_with_their_own_frame_codes_download_and_read_back()
        {
            Ui.WithMain(f =>
            {
                Configure(f);
                foreach (int g in new[] { 7, 10, 14 })
                {
                    Ui.Get<CheckBox>(f, "ckbCase" + g).Checked = true;
                    Ui.Call(f, "ckbCase" + g + "_Click");
                }
                Connect(f);
                Download(f);
                Assert.Equal("读取配置完成！", Job(() => Ui.Call(f, "tsbUpload_Click"), OK).Single());
                foreach (int g in new[] { 7, 10, 14 })
                    Assert.True(f.ps.caseset[g - 1].bEnabled && f.ps.caseset[g - 1].bZ1 == 3, "group " + g);
                Disconnect(f);
            });
        }

        [Fact]
        public void Live_view_reads_the_configuration_then_follows_the_scan()
        {
            Ui.WithMain(f =>
            {
                Configure(f);
                Connect(f);
                Download(f);
                // Waits up to 10 s for iCommunictionMode 8 and for at least one non-empty point in
                // ptsReal.
                Ui.Dialogs(() => { Ui.Call(f, "btConnect_Click"); Until(() => f.iCommunictionMode == 8 && Ui.Get<PointF[]>(f, "ptsReal").Any(p => !p.IsEmpty), 10000); });
                // A copy of the current points, so the next wait can detect new values arriving.
                PointF[] first = Ui.Get<PointF[]>(f, "ptsReal").ToArray();
                // SequenceEqual compares element by element, so any changed point ends the wait.
                Until(() => !Ui.Get<PointF[]>(f, "ptsReal").SequenceEqual(first), 10000);
                Assert.Equal(0, f.iCurrentMachineActiveFieldSet);
                Assert.True(Ui.Get<bool>(f, "bConfig"));
                Ui.Call(f, "btDisconnect_Click");
                // Stopping the live view returns iCommunictionMode to 2 before the port is closed.
                Assert.Equal(2, f.iCommunictionMode);
                var stopped = Stopwatch.StartNew();
                Until(() => stopped.ElapsedMilliseconds > 1500, 5000);   // as a user would, after the last frame
                Disconnect(f);
            });
        }

        [Fact]
        public void Contour_scan_fills_the_contour_and_clear_empties_it()
        {
            Ui.WithMain(f =>
            {
                Connect(f);
                Ui.Call(f, "tspScanContour_Click");
                // The first click starts the contour scan, and the wait ends once more than 100
                // points are non-empty. The second click stops the scan.
                Until(() => Ui.Get<PointF[]>(f, "ptsScan").Count(p => !p.IsEmpty) > 100, 10000);
                Ui.Call(f, "tspScanContour_Click");
                Assert.Equal(2, f.iCommunictionMode);
                Ui.Call(f, "tspClearScan_Click");
                // After tspClearScan_Click, every ptsScan entry must be PointF.Empty.
                Assert.All(Ui.Get<PointF[]>(f, "ptsScan"), p => Assert.True(p.IsEmpty));
                Disconnect(f);
            });
        }

        [Fact]
        public void Minimum_contour_scan_sets_the_selected_zone_boundary()
        {
            Ui.WithMain(f =>
            {
                Connect(f);
                Ui.Call(f, "tspScan_Click");
                // The first tspScan click starts the scan. The test waits until the selected zone
                // stores more than 100 non-empty points, then clicks again to stop.
                Until(() => Zone.Stored(f).Count(p => !p.IsEmpty) > 100, 10000);
                Ui.Call(f, "tspScan_Click");
                // Stopping can finish later, so the test pumps until tspScan's text equals the
                // caption compared here.
                Until(() => Ui.Get<ToolStripButton>(f, "tspScan").Text == "扫描最小轮廓", 10000);
                Assert.Equal(2, f.iCommunictionMode);
                // Every stored boundary point must lie within 1000.5 of the origin.
                Assert.All(Zone.Stored(f), p => Assert.True(Dist(p) <= 1000.5));
                Disconnect(f);
            });
        }

        [Fact]
        public void Download_start_frame_carries_11_22_33_44_as_the_finish_frame_does()
        {
            Ui.WithMain(f =>
            {
                Ui.Call(f, "TransferStart");   // no port open: the frame is built in bsnd, then not sent
                byte[] frame = Ui.Get<byte[]>(f, "bsnd").Take(8).ToArray();
                // DoCheckSum runs over the first six bytes, and its two bytes must fill positions
                // 6 and 7 in the order it returns them.
                byte[] crc = f.ps.DoCheckSum(frame.Take(6).ToArray());
                Assert.Equal(new byte[] { 0xAA, 0x55, 0x11, 0x22, 0x33, 0x44, crc[0], crc[1] }, frame);
            });
        }

        [Fact]
        public void Download_with_no_group_enabled_is_refused()
        {
            Ui.WithMain(f =>
            {
                // Unchecking group 1 and running its handler leaves no group enabled, so the
                // download is expected to show one message box and not run.
                Ui.Get<CheckBox>(f, "ckbCase1").Checked = false;
                Ui.Call(f, "ckbCase1_Click");
                Assert.Equal("请配置有效区域组！", Ui.Dialogs(() => Ui.Call(f, "tsbDownload_Click"), OK).Single());
            });
        }

        [Fact]
        public void Connect_with_the_stand_in_stopped_shows_the_programs_message()
        {
            // The fixture is shared, so stopping the link here would affect the class's later
            // tests. The finally block restarts it with a fresh file even if an assertion fails.
            ScannerLink.Stop(scanner.Dir);
            try
            {
                Ui.WithMain(f =>
                {
                    var texts = Job(() => Ui.Call(f, "tsbConnect_Click"), d =>
                    {
                        ComboBox cmbPort = Ui.Get<ComboBox>(d, "cmbPort");
                        Assert.DoesNotContain(ScannerLink.Port, cmbPort.Items.Cast<string>());
                        // With the port absent from the list, clearing the selection makes the
                        // dialog return OK with no port chosen.
                        cmbPort.SelectedIndex = -1;
                        d.DialogResult = DialogResult.OK;
                    }, OK);
                    Assert.Equal("通信串口异常！", texts.Single());
                    Assert.Equal("设备离线！", Ui.Get<ToolStripStatusLabel>(f, "tslConnection").Text);
                });
            }
            finally { ScannerLink.Start(scanner.Dir, Path.Combine(Path.GetTempPath(), "scanner-" + Guid.NewGuid().ToString("N") + ".bin")); }
        }
    }
}
