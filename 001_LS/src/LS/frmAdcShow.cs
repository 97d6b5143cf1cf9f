/*
 * Shows the ADC base and amplitude arrays side by side in a grid list, one row per channel
 * numbered from 1.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 显示读取的 ADC 基准值和信号幅值（各 8 路）
    /// </summary>
    public class frmAdcShow : Form
    {
        public ListView lvAdc;

        public frmAdcShow(int[] iADCBase, int[] iADC, frmMain main)
        {
            Text = "信号幅值";
            Owner = main;
            lvAdc = new ListView { Left = 12, Top = 12, Width = 260, Height = 200, View = View.Details, GridLines = true };
            lvAdc.Columns.Add("通道", 60);
            lvAdc.Columns.Add("基准", 90);
            lvAdc.Columns.Add("幅值", 90);
            // The row count follows iADC.Length, so iADCBase must have at least as many entries;
            // with an empty iADC the list stays empty.
            for (int i = 0; i < iADC.Length; i++)
                lvAdc.Items.Add(new ListViewItem(new[] { (i + 1).ToString(), iADCBase[i].ToString(), iADC[i].ToString() }));
            Controls.Add(lvAdc);
            ClientSize = new System.Drawing.Size(284, 224);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
