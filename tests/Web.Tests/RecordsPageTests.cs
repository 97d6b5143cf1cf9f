/*
 * Drives records.aspx end to end over HTTP against a live site, then checks both the page's status
 * label and the database rows behind it. The Site fixture runs its start script once before the
 * class's tests and its stop script after them. Post first loads the page to collect its hidden
 * fields, then submits the form with them. Xlsx builds the uploaded workbooks, and Rows runs SQL
 * with positional parameters for setup, for checks and for temporarily breaking the ERP table.
 * Test data carries a suffix taken from the clock, so rows can be matched to the test that made
 * them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using OfficeOpenXml;
using Xunit;

// Starts the hosted page (bash stubs/web/start.sh: MariaDB + schema, the SQL Server stand-in,
// fastcgi-mono-server4 behind nginx on 127.0.0.1:8080) and stops it after the tests.
public class Site : IDisposable
{
    /// <summary>
    /// Four directories above the folder holding the test assembly, where stubs/web is expected.
    /// </summary>
    public static readonly string Root = Path.GetFullPath(Path.Combine(
        Path.GetDirectoryName(typeof(Site).Assembly.Location), "..", "..", "..", ".."));

    /// <summary>
    /// Asserting exit code 0 makes a failed start fail the fixture, so no test runs against a site
    /// that is not up.
    /// </summary>
    public Site() { Assert.Equal(0, Bash("start.sh")); }

    /// <summary>
    /// The stop script's exit code is ignored.
    /// </summary>
    public void Dispose() { Bash("stop.sh"); }

    static int Bash(string script)
    {
        var p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "stubs", "web", script)) { UseShellExecute = false });
        // A script still running after three minutes is killed rather than blocking the run.
        if (!p.WaitForExit(180000)) p.Kill();
        return p.ExitCode;
    }
}

public class RecordsPageTests : IClassFixture<Site>
{
    /// <summary>
    /// F is the prefix of the posted control names, and PageRendersItsForm checks that the page
    /// uses it.
    /// </summary>
    const string Url = "http://127.0.0.1:8080/records.aspx", F = "ctl00$Content$";
    static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
    /// <summary>
    /// Drops the first eight digits of the tick count, keeping the fast-changing ones. xUnit builds
    /// a new instance for each test, so tests usually get different suffixes.
    /// </summary>
    readonly string id = DateTime.Now.Ticks.ToString().Substring(8);

    // Posts the form as a browser does after loading it: its hidden fields, job, product and file.
    static string Post(string job, string product, byte[] xlsx)
    {
        string page = Http.GetStringAsync(Url).Result;
        var form = new MultipartFormDataContent();
        // Relies on the attributes appearing in the order type, name, id, value.
        foreach (Match m in Regex.Matches(page, "type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
            form.Add(new StringContent(m.Groups[2].Value), m.Groups[1].Value);
        form.Add(new StringContent(job), F + "job");
        form.Add(new StringContent(product), F + "product");
        // A null file leaves out the file part entirely, which is the page's no-file case.
        if (xlsx != null) form.Add(new ByteArrayContent(xlsx), F + "FileUploadControl", "rows.xlsx");
        // Sent as the clicked submit button so the page handles the upload.
        form.Add(new StringContent("Upload"), F + "myButton");
        var answer = Http.PostAsync(Url, form).Result;
        Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
        // Returns an empty string if the page has no StatusLabel element.
        return Regex.Match(answer.Content.ReadAsStringAsync().Result, "StatusLabel\">([^<]*)<").Groups[1].Value;
    }

    static byte[] Xlsx(params string[][] rows)
    {
        using (var p = new ExcelPackage())
        {
            var s = p.Workbook.Worksheets.Add("rows");
            // The header goes in row 1 and data starts in row 2. Each row array needs at least
            // three entries.
            s.Cells[1, 1].LoadFromArrays(new[] { new object[] { "barcode", "grade", "mass" } });
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < 3; c++) s.Cells[r + 2, c + 1].Value = rows[r][c];
            return p.GetAsByteArray();
        }
    }

    static List<string> Rows(string sql, params object[] args)
    {
        using (var cn = new MySqlConnection("server=127.0.0.1;userid=web;password=web;pooling=false;"))
        {
            cn.Open();
            var cmd = new MySqlCommand(sql, cn);
            // Parameters are named by position, @0, @1 and so on.
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i]);
            var list = new List<string>();
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    var v = new object[r.FieldCount];
                    r.GetValues(v);
                    // Columns are joined with spaces, giving strings such as "B X1… G1 10.5".
                    list.Add(string.Join(" ", v));
                }
            return list;
        }
    }

    [Fact]
    public void PageRendersItsForm()
    {
        string page = Http.GetStringAsync(Url).Result;
        Assert.Contains("enctype=\"multipart/form-data\"", page);
        foreach (var field in new[] { "job\"", "product\"", "FileUploadControl\"", "myButton\"" })
            Assert.Contains("name=\"" + F + field, page);
    }

    [Fact]
    public void UploadStoresTheSheetRowsWithJobAndProduct()
    {
        string status = Post("J" + id, "B", Xlsx(new[] { "X1" + id, "G1", "10.5" }, new[] { "X2" + id, "G2", "11" }, new[] { "X3" + id, "G1", "12" }));
        Assert.Equal("Successfully imported data from excel-file. Rows:3", status);
        Assert.Equal(new[] { "B X1" + id + " G1 10.5", "B X2" + id + " G2 11", "B X3" + id + " G1 12" },
            Rows("select product, barcode, grade, mass from data.xperdyteupload where job_no=@0 order by id", "J" + id));
    }

    [Fact]
    public void SyncCopiesPendingReportRowsToTheErpOnce()
    {
        // Rows also serves for inserts, which return an empty list.
        Rows("insert into data.dispatch_processingv2_core4 (job_no, cost_code, barcode, mbarcode, qty) values ('J1', 'C1', @0, 'M', 3)", "D" + id);
        Rows("insert into data.packdatev1_core (job_no, cost_code, barcode, mbarcode, qty, transtype) values ('J2', 'C2', @0, 'M', 12.345, 'MF')", "F" + id);
        Rows("insert into data.packdatev1_core2 (job_no, cost_code, barcode, mbarcode, qty, transtype) values ('J3', 'C3', @0, 'M', null, 'BP')", "P" + id);
        string erp = "select LotDesc, TransType, JobNo, CostCode, Store, Qty1 from erp.tBarcodeTrans where LotDesc like @0 order by LotDesc";
        // The ERP value 12.345 becomes 12.34 and null becomes 0.00. Dispatch rows get FBRAW and
        // GREEN, while pack rows keep their transtype and get DRY.
        var expected = new[] { "D" + id + " FBRAW J1 C1 GREEN 3.00", "F" + id + " MF J2 C2 DRY 12.34", "P" + id + " BP J3 C3 DRY 0.00" };
        // With no file, the post still triggers the sync.
        Post("J" + id, "A", null);
        // "_" + id matches any single character followed by id, so all three prefixes are found.
        Assert.Equal(expected, Rows(erp, "_" + id));
        // Each copied source row has its status set to 1.
        Assert.Equal(new[] { "1", "1", "1" }, Rows("select status from data.dispatch_processingv2_core4 where barcode=@0 union all " +
            "select status from data.packdatev1_core where barcode=@1 union all select status from data.packdatev1_core2 where barcode=@2", "D" + id, "F" + id, "P" + id));
        // A second post must copy nothing again.
        Post("J" + id, "A", null);
        Assert.Equal(expected, Rows(erp, "_" + id));
    }

    [Fact]
    public void FailedSyncIsAddedToTheUploadsStatus()
    {
        Rows("insert into data.dispatch_processingv3_core (job_no, cost_code, barcode, mbarcode, qty) values ('J4', 'C4', @0, 'M', 1)", "S" + id);
        // Renaming the ERP table makes the sync fail. The finally block restores the name so later
        // tests still work.
        Rows("rename table erp.tBarcodeTrans to erp.tBarcodeTransAway");
        try
        {
            Assert.StartsWith("Successfully imported data from excel-file. Rows:1 Sync status: The rows could not be copied to the ERP. The following error occured: ",
                Post("S" + id, "A", Xlsx(new[] { "Z1" + id, "G1", "1" })));
        }
        finally { Rows("rename table erp.tBarcodeTransAway to erp.tBarcodeTrans"); }
    }

    [Fact]
    public void UploadWithoutFileSaysSo()
    {
        Assert.Equal("You did not specify a file to upload.", Post("J" + id, "A", null));
    }

    [Fact]
    public void FailedRowInsertIsReportedAndEarlierRowsStay()
    {
        // The 60-character barcode is too long for its column, so the second insert fails.
        string status = Post("K" + id, "A", Xlsx(new[] { "Y1" + id, "G1", "1" }, new[] { new string('9', 60), "G2", "2" }));
        Assert.StartsWith("Upload status: The file could not be uploaded. The following error occured: Data too long", status);
        // The first row is still there, so each row is inserted on its own.
        Assert.Equal(new[] { "Y1" + id }, Rows("select barcode from data.xperdyteupload where job_no=@0", "K" + id));
    }
}
