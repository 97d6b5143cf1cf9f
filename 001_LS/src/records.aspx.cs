/*
 * Reads the first worksheet of an uploaded .xlsx file into a DataTable and inserts each data row
 * into the MySQL table xperdyteupload, tagging every row with the job number and product chosen on
 * the page. It then pushes pending report rows into the SQL Server table tBarcodeTrans.
 * UploadButton_Click reports its outcome in StatusLabel, closes its connection, and then always
 * calls expedyte, even when no file was given or the import failed. expedyte makes three passes:
 * pending xperdytereport rows, then packedreport rows of type MF, then type BP. For each row it
 * inserts one tBarcodeTrans record and sets status=1 on the core tables whose barcode or mbarcode
 * matches.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.IO;
using OfficeOpenXml;
public partial class records : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void UploadButton_Click(object sender, EventArgs e)
    {

        MySqlConnection cn = new MySqlConnection();
        // The connection is opened inside the try, so a failed open is shown in StatusLabel rather
        // than thrown.
        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["data"].ConnectionString;
        try
        {
            cn.Open();
            // The string == comparison is case-sensitive, so "sheet.XLSX" is rejected and gets the
            // no-file message.
            if (FileUploadControl.HasFile && Path.GetExtension(FileUploadControl.FileName) == ".xlsx")
            {
                // The workbook is read straight from the posted stream; nothing is written to
                // disk.
                using (ExcelPackage package = new ExcelPackage(FileUploadControl.PostedFile.InputStream))
                {
                    var dt = new DataTable();
                    // Only the first worksheet is read; a workbook without one makes First()
                    // throw, which the catch reports.
                    var sheet = package.Workbook.Worksheets.First();
                    bool hasHeader = true;
                    // hasHeader is fixed at true, so row 1 supplies the column names; two
                    // identical header texts make Columns.Add throw before any insert.
                    foreach (var firstRowCell in sheet.Cells[1, 1, 1, sheet.Dimension.End.Column])
                    {
                        dt.Columns.Add(hasHeader ? firstRowCell.Text : string.Format("Column {0}", firstRowCell.Start.Column));
                    }

                    // Starting at row 2 keeps the header row out of the inserted data. Used rows 1
                    // to 11 give 10 DataTable rows.
                    var startRow = hasHeader ? 2 : 1;
                    for (int rowNum = startRow; rowNum <= sheet.Dimension.End.Row; rowNum++)
                    {
                        var wsRow = sheet.Cells[rowNum, 1, rowNum, sheet.Dimension.End.Column];
                        DataRow row = dt.NewRow();
                        foreach (var cell in wsRow)
                        {

                            // Cell text is placed by its sheet column, so column C goes to index
                            // 2. Text is the displayed, formatted value rather than the raw
                            // number.
                            row[cell.Start.Column - 1] = cell.Text;


                        }
                        dt.Rows.Add(row);
                    }
                    // One command is reused. Parameters are cleared on each pass so that each
                    // row's values replace the previous row's instead of adding to them.
                    MySqlCommand cmd = cn.CreateCommand();
                    string x;
                    
                    foreach (DataRow row in dt.Rows)
                    {
                        x = "INSERT INTO xperdyteupload (job_no,product,barcode,grade,mass) VALUES (@job, @product, @barcode, @grade, @mass)";
                        cmd.CommandText = x;
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@job", job.Text);
                        cmd.Parameters.AddWithValue("@product", product.Text);
                        // Barcode, grade and mass must be columns A, B and C. A sheet with fewer
                        // than three columns makes row[2] throw, and rows inserted before that
                        // point stay in the table.
                        cmd.Parameters.AddWithValue("@barcode", row[0].ToString());
                        cmd.Parameters.AddWithValue("@grade", row[1].ToString());
                        // All three sheet values go to MySQL as strings; any conversion is left to
                        // the server.
                        cmd.Parameters.AddWithValue("@mass", row[2].ToString());
                        cmd.ExecuteNonQuery();

                      
                    }
                    // Only the row count is shown; it counts data rows, without the header.
                    StatusLabel.Text = string.Format("Successfully imported data from excel-file. Rows:{1}", dt.Columns.Count, dt.Rows.Count);
                }

            }
            else
            {
                // Also reached for a file whose extension is not exactly ".xlsx".
                StatusLabel.Text = "You did not specify a file to upload.";
            }
        }
        catch (Exception ex)
        {
            StatusLabel.Text = "Upload status: The file could not be uploaded. The following error occured: " + ex.Message;
        }
        finally
        {
            // Closing in finally releases the connection whether the import succeeded, failed or
            // was skipped.
            cn.Close();
        }
        // Runs after the finally block, so a failed sync is added to the upload's own status.
        try
        {
            expedyte();
        }
        catch (Exception ex)
        {
            StatusLabel.Text += " Sync status: The rows could not be copied to the ERP. The following error occured: " + ex.Message;
        }

    }
    /// <summary>
    /// This method has no catch, so any exception goes back to UploadButton_Click after the finally
    /// block closes the connections. Two MySQL connections are needed: cnn keeps a data reader open
    /// while cnnx runs the status updates, and a MySQL connection cannot run other commands while
    /// it has an open reader.
    /// </summary>
    protected void expedyte()
    {
        string connetionString = null;
        connetionString = System.Configuration.ConfigurationManager.ConnectionStrings["data"].ConnectionString;
        MySqlConnection cnn = new MySqlConnection(connetionString);
        MySqlConnection cnnx = new MySqlConnection(connetionString);
        MySqlDataReader reader;
        MySqlCommand cmd = null;
        MySqlCommand cmd2 = null;

        string connetionString2;
        connetionString2 = System.Configuration.ConfigurationManager.ConnectionStrings["erp"].ConnectionString;

        SqlConnection cnnd = new SqlConnection(connetionString2);

        SqlCommand cmm = null;
        try
        {

            cnn.Open();
            cnnx.Open();
            cnnd.Open();

            // Console output goes to the host process, not to the page.
            System.Console.WriteLine("Start import process - issuing to MTC.....");
            // Columns are read by position, so the table's column order sets the mapping: 0 job, 1
            // cost code, 2 barcode (LotDesc), 3 quantity, 4 date entered, 5 date issued.
            cmd = new MySqlCommand("select * from data.xperdytereport where status=0", cnn);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {

                // TransType, Store, WCCode, PostedStatus and Linenum are constants for this pass.
                cmm = new SqlCommand("INSERT into [tBarcodeTrans] (JobNo, TransType,CostCode,Store,WCCode,LotDesc,Qty1,DateEntered,DateIssued,PostedStatus,Linenum) values(@1,@2,@3,@4,@5,@6,@7,@8,@9,@10,@11)", cnnd);
                cmm.Parameters.AddWithValue("@1", reader[0].ToString().Trim());
                cmm.Parameters.AddWithValue("@2", "FBRAW");
                cmm.Parameters.AddWithValue("@3", reader[1].ToString().Trim());
                cmm.Parameters.AddWithValue("@4", "GREEN");
                cmm.Parameters.AddWithValue("@5", "GENERAL");
                cmm.Parameters.AddWithValue("@6", reader[2].ToString().Trim());
                // In this pass the quantity goes as a trimmed string; a NULL becomes an empty
                // string because DBNull.ToString() returns "".
                cmm.Parameters.AddWithValue("@7", reader[3].ToString().Trim());
                cmm.Parameters.AddWithValue("@8", reader[4].ToString().Trim());
                cmm.Parameters.AddWithValue("@9", reader[5].ToString().Trim());
                cmm.Parameters.AddWithValue("@10", "Pending");
                cmm.Parameters.AddWithValue("@11", "1");
                cmm.ExecuteNonQuery();
                // The insert runs before the updates. If the insert throws, the core rows keep
                // status 0 and the reader's remaining rows are not processed.
                cmd2 = new MySqlCommand("update  data.dispatch_processingv3_core2 set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affectedx = cmd2.ExecuteNonQuery();
                cmd2 = new MySqlCommand("update  data.dispatch_processingv3_core set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affecteds = cmd2.ExecuteNonQuery();
                cmd2 = new MySqlCommand("update  data.dispatch_processingv2_core4 set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affectedsx = cmd2.ExecuteNonQuery();
                cmd2 = new MySqlCommand("update  data.dispatch_processingv2_core3 set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affectedad = cmd2.ExecuteNonQuery();
                System.Console.WriteLine("Imported....." + reader[2].ToString().Trim());

            }
            // The reader must be closed before cnn can run the next ExecuteReader.
            reader.Close();
            System.Console.WriteLine("Start import process - MF From MTC.....");
            cmd = new MySqlCommand("select * from data.packedreport where status=0 and transtype='MF'", cnn);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {

                cmm = new SqlCommand("INSERT into [tBarcodeTrans] (JobNo, TransType,CostCode,Store,WCCode,LotDesc,Qty1,DateEntered,DateIssued,PostedStatus,Linenum) values(@1,@2,@3,@4,@5,@6,@7,@8,@9,@10,@11)", cnnd);
                cmm.Parameters.AddWithValue("@1", reader[0].ToString().Trim());
                // MF rows go to store DRY, not GREEN.
                cmm.Parameters.AddWithValue("@2", "MF");
                cmm.Parameters.AddWithValue("@3", reader[1].ToString().Trim());
                cmm.Parameters.AddWithValue("@4", "DRY");
                cmm.Parameters.AddWithValue("@5", "GENERAL");
                cmm.Parameters.AddWithValue("@6", reader[2].ToString().Trim());
                // A NULL quantity becomes 0. Otherwise the text is parsed with the current culture
                // and rounded to two places using decimal.Round's default to-even rule, so 12.345
                // becomes 12.34 and 12.355 becomes 12.36. Text that is not a number throws
                // FormatException and ends the whole sync.
                if (reader[3] != DBNull.Value)
                {
                    cmm.Parameters.AddWithValue("@7", decimal.Round(Convert.ToDecimal(reader[3].ToString().Trim()), 2));
                }
                else
                {
                    cmm.Parameters.AddWithValue("@7", 0);
                }
                cmm.Parameters.AddWithValue("@8", reader[4].ToString().Trim());
                cmm.Parameters.AddWithValue("@9", reader[5].ToString().Trim());
                cmm.Parameters.AddWithValue("@10", "Pending");
                cmm.Parameters.AddWithValue("@11", "1");
                cmm.ExecuteNonQuery();
                // Packed rows update two packdatev1 core tables, matched on barcode or mbarcode.
                cmd2 = new MySqlCommand("update  data.packdatev1_core set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affectedx = cmd2.ExecuteNonQuery();
                cmd2 = new MySqlCommand("update  data.packdatev1_core2 set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affecteds = cmd2.ExecuteNonQuery();

            }
            reader.Close();
            // Apart from its TransType, this BP pass matches the MF pass.
            cmd = new MySqlCommand("select * from data.packedreport where status=0 and transtype='BP'", cnn);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {

                cmm = new SqlCommand("INSERT into [tBarcodeTrans] (JobNo, TransType,CostCode,Store,WCCode,LotDesc,Qty1,DateEntered,DateIssued,PostedStatus,Linenum) values(@1,@2,@3,@4,@5,@6,@7,@8,@9,@10,@11)", cnnd);
                cmm.Parameters.AddWithValue("@1", reader[0].ToString().Trim());
                cmm.Parameters.AddWithValue("@2", "BP");
                cmm.Parameters.AddWithValue("@3", reader[1].ToString().Trim());
                cmm.Parameters.AddWithValue("@4", "DRY");
                cmm.Parameters.AddWithValue("@5", "GENERAL");
                cmm.Parameters.AddWithValue("@6", reader[2].ToString().Trim());
                if (reader[3] != DBNull.Value)
                {
                    cmm.Parameters.AddWithValue("@7", decimal.Round(Convert.ToDecimal(reader[3].ToString().Trim()), 2));
                }
                else
                {
                    cmm.Parameters.AddWithValue("@7", 0);
                }
                cmm.Parameters.AddWithValue("@8", reader[4].ToString().Trim());
                cmm.Parameters.AddWithValue("@9", reader[5].ToString().Trim());
                cmm.Parameters.AddWithValue("@10", "Pending");
                cmm.Parameters.AddWithValue("@11", "1");
                cmm.ExecuteNonQuery();
                cmd2 = new MySqlCommand("update  data.packdatev1_core set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affectedx = cmd2.ExecuteNonQuery();
                cmd2 = new MySqlCommand("update  data.packdatev1_core2 set status=1 where barcode=@barcode or mbarcode=@barcode", cnnx);
                cmd2.Parameters.AddWithValue("@barcode", reader[2].ToString().Trim());
                int rows_affecteds = cmd2.ExecuteNonQuery();

                // This pass logs column 1 (the cost code), where the first pass logs the barcode.
                System.Console.WriteLine("Imported....." + reader[1].ToString().Trim());

            }
            reader.Close();

        }

        finally
        {

            // All three connections are closed here even if one of them never opened, because
            // Close on a closed connection does nothing.
            cnnd.Close();
            cnn.Close();
            cnnx.Close();

        }
    }

}
