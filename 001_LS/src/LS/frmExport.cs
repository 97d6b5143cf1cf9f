/*
 * Writes a ProjectSerialize to an XML file on a worker thread while the form shows progress. The
 * Load handler starts ExportData, which builds a DataSet with one device-type table and three
 * point tables per field set, updating the progress bar through Invoke. A one-second timer polls
 * bfinished, which the worker sets only after WriteXml succeeds, and closes the form then.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LS
{
    public partial class frmExport : Form
    {
        private ProjectSerialize ps;
        private string strfile;
        /// <summary>
        /// Stays false after an export error, so the timer then never closes the form.
        /// </summary>
        private bool bfinished = false;
        public frmExport(ProjectSerialize psResource, string strXml)
        {
            InitializeComponent();
            ps = psResource;
            strfile = strXml;
        }

        private void frmExport_Load(object sender, EventArgs e)
        {
            labInfo.Text = "数据导出至： "+strfile;
            System.Threading.Thread et = new System.Threading.Thread(new System.Threading.ThreadStart(ExportData));
            et.Start();
        }

        /// <summary>
        /// Invoke blocks the worker until the UI thread has set the value, which must lie within
        /// 0..16 as set in the designer or the setter throws into ExportData's catch.
        /// </summary>
        private void ChangeProgressBar(int iVal)
        {
            if (this.pgbProcess.InvokeRequired)
            {//不同的线程修改winForm的ui控件会发生异常，所以要使用invoke
                this.Invoke(new EventHandler(delegate
                {
                    this.pgbProcess.Value = iVal;
                }));
            }
            else
                this.pgbProcess.Value = iVal;
        }
        private void ChangeLabel(string str)
        {
            if (this.labInfo.InvokeRequired)
            {//不同的线程修改winForm的ui控件会发生异常，所以要使用invoke
                this.Invoke(new EventHandler(delegate
                {
                    this.labInfo.Text = str;
                }));
            }
            else
                this.labInfo.Text = str;
        }

        private void ExportData()
        {
            try
            {
                DataSet ds = new DataSet();
                DataTable DT1 = new DataTable();
                // frmImport looks tables up by these exact names, so the names here and there must
                // stay equal.
                DT1.TableName = "设备类型表";
                DT1.Columns.Add("strDeviceDescription",Type.GetType("System.String"));
                DT1.Columns.Add("iDeviceType",Type.GetType("System.Int32"));
                DT1.Columns.Add("iOperateMode", Type.GetType("System.Int32"));
                DT1.Rows.Add(ps.sDeviceDescription,ps.iDeviceType,ps.iOperateMode);
                ds.Tables.Add(DT1);
                for (int i = 0; i < ps.alFieldSets.Count; i++)
                {
                    ChangeProgressBar(i);
                    FieldSet fs = (FieldSet)ps.alFieldSets[i];

                    DataTable dt1 = new DataTable();
                    // The name combines the 1-based group number and the zone number, e.g. i = 0
                    // gives 区域组1防区1.
                    dt1.TableName = "区域组"+(i+1).ToString().Trim()+"防区1";
                    dt1.Columns.Add("id", Type.GetType("System.Int32"));
                    dt1.Columns.Add("X", Type.GetType("System.Int32"));
                    dt1.Columns.Add("Y", Type.GetType("System.Int32"));

                    DataTable dt2 = new DataTable();
                    dt2.TableName = "区域组" + (i + 1).ToString().Trim() + "防区2";
                    dt2.Columns.Add("id", Type.GetType("System.Int32"));
                    dt2.Columns.Add("X", Type.GetType("System.Int32"));
                    dt2.Columns.Add("Y", Type.GetType("System.Int32"));

                    DataTable dt3 = new DataTable();
                    dt3.TableName = "区域组" + (i + 1).ToString().Trim() + "防区3";
                    dt3.Columns.Add("id", Type.GetType("System.Int32"));
                    dt3.Columns.Add("X", Type.GetType("System.Int32"));
                    dt3.Columns.Add("Y", Type.GetType("System.Int32"));

                    // Slots equal to PointF.Empty, i.e. (0, 0), are skipped, and j is kept as id
                    // so import can restore each point to its slot; points at slots 0 and 3 give
                    // two rows with ids 0 and 3.
                    for (int j = 0; j < Program.iPointCount ; j++)
                    {
                        if (fs.pfProtectZone1[j] != PointF.Empty)
                        {
                            dt1.Rows.Add(j, fs.pfProtectZone1[j].X, fs.pfProtectZone1[j].Y);
                        }
                        if (fs.pfProtectZone2[j] != PointF.Empty)
                        {
                            dt2.Rows.Add(j, fs.pfProtectZone2[j].X, fs.pfProtectZone2[j].Y);
                        }
                        if (fs.pfProtectZone3[j] != PointF.Empty)
                        {
                            dt3.Rows.Add(j, fs.pfProtectZone3[j].X, fs.pfProtectZone3[j].Y);
                        }
                    }
                    ds.Tables.Add(dt1);
                    ds.Tables.Add(dt2);
                    ds.Tables.Add(dt3);
                }
                // Writes the data without a schema, overwriting strfile; bfinished is set only
                // after this returns.
                ds.WriteXml(strfile);

                bfinished = true;
            }
            catch (Exception)
            {
                // Shown from the worker thread; the form stays open because bfinished is not set.
                MessageBox.Show("数据导出错误！");
            }
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Runs every 1000 ms on the UI thread, so the form closes up to a second after the worker
        /// finishes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bfinished)
                this.Close();
        }


    }
}
