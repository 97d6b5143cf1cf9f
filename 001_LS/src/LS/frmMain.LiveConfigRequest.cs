/*
 * Shows or hides the Protect3 column of listView1 according to psConfig.iOperateMode, and resets
 * the header texts of the zone columns that stay visible.
 */
#region namespace

using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.IO.Ports;
#endregion
namespace LS
{
    public partial class frmMain : Form
    {
        #region 打开串口
        /// <summary>
        /// Modes 0 and 1 keep two zone columns, while modes 2 and 3 use three; any other
        /// iOperateMode value leaves the columns and headers unchanged.
        /// </summary>
        private void serialPortRealTimeGetConfig(ProjectSerialize psConfig)
        {
            switch (psConfig.iOperateMode) 
            {
                case 0:
                case 1:
                    {
                        // Removing Protect3 only when it is present keeps repeated calls in modes
                        // 0 or 1 harmless.
                        if (-1 != this.listView1.Columns.IndexOf(this.Protect3))
                        {
                            this.listView1.Columns.Remove(this.Protect3);
                        }

                        Protect1.Text = "防护区1";
                        Protect2.Text = "防护区2";
                    }
                    break;
                case 2:
                case 3:
                    {
                        // Inserting only when absent avoids adding Protect3 twice; collection
                        // index 5 and DisplayIndex 5 keep its stored and on-screen positions the
                        // same.
                        if (-1 == this.listView1.Columns.IndexOf(this.Protect3))
                        {
                            this.listView1.Columns.Insert(5,Protect3);
                            Protect3.DisplayIndex = 5;
                        }

                        // Header texts are rewritten on every call, even when Protect3 already
                        // existed.
                        Protect1.Text = "防护区1";
                        Protect2.Text = "防护区2";
                        Protect3.Text = "防护区3";
                    }
                    break;
            }
        }
        #endregion
    }
}
