/*
 * A progress dialog driven by its owner frmMain: showing it sets the owner's bShow flag, the owner
 * pushes status text through ChangeTitle and progress through Increase, and Increase closes the
 * window once the owner reports bDone, bOverTime or bUsbOut. Cancel just closes the window.
 */
using System;
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 进度条：frmMain.ThreadFun 每 10ms 调用 ChangeTitle 和 Increase，传输结束时关闭
    /// </summary>
    public class frmProgress : FixedDialog
    {
        private frmMain owner;
        private Label lbContent;
        private ProgressBar progressBar1;
        private Button btCancel;

        public frmProgress(frmMain main)
            : base("", 384, 110)
        {
            owner = main;
            lbContent = new Label { Left = 12, Top = 12, Width = 360 };
            progressBar1 = new ProgressBar { Left = 12, Top = 40, Width = 360, Maximum = 114 };
            btCancel = new Button { Text = "取消", Left = 297, Top = 75 };
            btCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lbContent, progressBar1, btCancel });
            Shown += (s, e) => owner.bShow = true;
        }

        /// <summary>
        /// 更新进度；传输完成、超时或串口拔出时关闭窗口并返回 false
        /// </summary>
        public bool Increase(int nValue)
        {
            // The value is clamped to 0..114 because ProgressBar throws outside its range; for
            // example, 130 shows as 114 and -5 shows as 0.
            progressBar1.Value = Math.Max(0, Math.Min(nValue, progressBar1.Maximum));
            // The bar is set before the flags are checked, so the last value is still drawn on the
            // call that closes the window.
            if (owner.bDone || owner.bOverTime || owner.bUsbOut)
            {
                Close();
                return false;
            }
            return true;
        }

        public void ChangeTitle(string strTitle)
        {
            lbContent.Text = strTitle;
        }
    }
}
