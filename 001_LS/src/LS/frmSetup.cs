/*
 * A dialog for picking the drawing area's rotation from four fixed angles. It has one radio button
 * per entry of iAngles, with the button equal to the passed angle pre-checked, and OK copies the
 * checked angle into the public iRotation.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 设置：绘图区的旋转角度（0、90、-90、180）
    /// </summary>
    public class frmSetup : FixedDialog
    {
        public int iRotation;
        private static readonly int[] iAngles = { 0, 90, -90, 180 };
        private RadioButton[] rbAngles = new RadioButton[4];

        public frmSetup(int iRotate)
            : base("设置", 224, 187)
        {
            // iRotation starts as the passed value, so Cancel returns it unchanged. If that value
            // is not one of the four angles, no button is checked and OK also returns it
            // unchanged.
            iRotation = iRotate;
            GroupBox gbRotation = new GroupBox { Text = "旋转角度", Left = 12, Top = 12, Width = 200, Height = 130 };
            for (int i = 0; i < 4; i++)
            {
                rbAngles[i] = new RadioButton { Text = iAngles[i] + "°", Left = 15, Top = 22 + i * 25, Checked = iAngles[i] == iRotate };
                gbRotation.Controls.Add(rbAngles[i]);
            }
            Button btOK = new Button { Text = "确定", Left = 40, Top = 152, DialogResult = DialogResult.OK };
            Button btCancel = new Button { Text = "取消", Left = 125, Top = 152, DialogResult = DialogResult.Cancel };
            // This Click handler finishes before ShowDialog returns with OK, so the caller reads
            // the updated iRotation.
            btOK.Click += (s, e) =>
            {
                for (int i = 0; i < 4; i++)
                    if (rbAngles[i].Checked) iRotation = iAngles[i];
            };
            Controls.AddRange(new Control[] { gbRotation, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
        }
    }
}
