/*
 * Reads an XML file in the layout frmExport writes back into a given ProjectSerialize on a worker
 * thread. ImportData copies the device-type row into the project, then rebuilds the three zone
 * point arrays of each existing field set from the tables matching its group number. bfinished is
 * set on success and failure alike so the one-second timer closes the form, and bSuccess tells the
 * two outcomes apart.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LS
{
    public partial class frmImport : Form
    {
        /// <summary>
        /// Changed in place by the worker, field by field, so a failed import can leave it partly
        /// updated.
        /// </summary>
        public ProjectSerialize ps;
        private string strfile = "";
        public bool bSuccess = false;
        private bool bfinished = false;
        public frmImport(ProjectSerialize psResource, string strXml)
        {
            InitializeComponent();
            ps = psResource;
            strfile = strXml;
        }

        private void frmImport_Load(object sender, EventArgs e)
        {
            labInfo.Text = "导入数据文件： " + strfile;
            System.Threading.Thread et = new System.Threading.Thread(new System.Threading.ThreadStart(ImportData));
            et.Start();
        }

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

        private void ImportData()
        {
            try
            {
                DataSet ds = new DataSet();
                // With no schema in the file, ReadXml infers string columns, hence the
                // Convert.ToInt32 calls below.
                ds.ReadXml(strfile);

 
                // A missing table gives null and the device fields keep their values; a table with
                // no rows makes Rows[0] throw into the catch.
                DataTable DT1 = ds.Tables["设备类型表"];
                if (DT1 != null)
                {
                    DataRow dr = DT1.Rows[0];
                    ps.sDeviceDescription = (string)dr["strDeviceDescription"];
                    ps.iDeviceType = Convert.ToInt32(dr["iDeviceType"]);
                    ps.iOperateMode = Convert.ToInt32(dr["iOperateMode"]);
                }

                // The loop count comes from the project, not the file: with two groups in the file
                // and three in the project, group 3 ends with all-empty zones, and extra groups in
                // the file are ignored.
                for (int i = 0; i < ps.alFieldSets.Count; i++)
                {
                    ChangeProgressBar(i);
                    FieldSet fs = (FieldSet)ps.alFieldSets[i];
                    DataTable dt1 = ds.Tables["区域组" + (i + 1).ToString().Trim() + "防区1"];
                    DataTable dt2 = ds.Tables["区域组" + (i + 1).ToString().Trim() + "防区2"];
                    DataTable dt3 = ds.Tables["区域组" + (i + 1).ToString().Trim() + "防区3"];
                    // Fresh arrays make every slot not listed in the file PointF.Empty, clearing
                    // earlier points.
                    fs.pfProtectZone2 = new PointF[Program.iPointCount];
                    fs.pfProtectZone1 = new PointF[Program.iPointCount];
                    fs.pfProtectZone3 = new PointF[Program.iPointCount];
                    if(dt1 != null)
                    {
                        for ( int k = 0; k < dt1.Rows.Count; k++)
                        {
                            DataRow dr = dt1.Rows[k];
                            // Columns are read by position as id, X, Y; an id outside
                            // 0..iPointCount-1 or non-integer text throws, which ends the import
                            // with bSuccess false.
                            int idx = Convert.ToInt32(dr[0]);
                            int x = Convert.ToInt32(dr[1]);
                            int y = Convert.ToInt32(dr[2]);
                            fs.pfProtectZone1[idx].X = x;
                            fs.pfProtectZone1[idx].Y = y;
                        }
                    }
                    if (dt2 != null)
                    {
                        for (int k = 0; k < dt2.Rows.Count; k++)
                        {
                            DataRow dr = dt2.Rows[k];
                            int idx = Convert.ToInt32(dr[0]);
                            int x = Convert.ToInt32(dr[1]);
                            int y = Convert.ToInt32(dr[2]);
                            fs.pfProtectZone2[idx].X = x;
                            fs.pfProtectZone2[idx].Y = y;
                        }
                    }
                    if (dt3 != null)
                    {
                        for (int k = 0; k < dt3.Rows.Count; k++)
                        {
                            DataRow dr = dt3.Rows[k];
                            int idx = Convert.ToInt32(dr[0]);
                            int x = Convert.ToInt32(dr[1]);
                            int y = Convert.ToInt32(dr[2]);
                            fs.pfProtectZone3[idx].X = x;
                            fs.pfProtectZone3[idx].Y = y;
                        }
                    }

                    ps.alFieldSets[i] = fs;
                }

                // bSuccess is set before bfinished so it already holds its final value when the
                // timer closes the form.
                bSuccess = true;
                bfinished = true;
            }
            catch
            {
                // Any exception is swallowed with no message, unlike in the export form.
                bSuccess = false;
                bfinished = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (bfinished)
                this.Close();
        }
    }
}
