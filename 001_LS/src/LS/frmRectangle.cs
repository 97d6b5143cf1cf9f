/*
 * A dialog that takes a rectangular zone as a forward length and left and right widths. It accepts
 * the zone only if all three fields parse as numbers, the length is at least 5, neither width is
 * negative, and the far corner lies within the maximum distance for the device and zone. Otherwise
 * it shows a message and stays open.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 矩形区域：长度（前方距离）、左宽、右宽，确定前检查输入和范围
    /// </summary>
    public class frmRectangle : FixedDialog
    {
        public TextBox txtLength;
        public TextBox txtLeft;
        public TextBox txtRight;
        private double dMaxDistance;

        public frmRectangle(int iFieldSelected, int iDeviceType, int iOperateMode)
            : base("矩形", 220, 145)
        {
            // Device type 170 has three zone limits: selection 0, selection 1, and any other
            // selection for the third. Other device types have two limits, and any selection other
            // than 0 takes the zone 2 limit.
            if (iDeviceType == 170)
                dMaxDistance = iFieldSelected == 0 ? Program.dLaserZone1Distance : iFieldSelected == 1 ? Program.dLaserZone2Distance : Program.dLaserZone3Distance;
            else
                dMaxDistance = iFieldSelected == 0 ? Program.dLedZone1Distance : Program.dLedZone2Distance;
            txtLength = AddField("长度：", 12, 70, 120);
            txtLeft = AddField("左宽：", 42, 70, 120);
            txtRight = AddField("右宽：", 72, 70, 120);
            Button btOK = new Button { Text = "确定", Left = 40, Top = 108 };
            Button btCancel = new Button { Text = "取消", Left = 125, Top = 108, DialogResult = DialogResult.Cancel };
            btOK.Click += btOK_Click;
            Controls.AddRange(new Control[] { btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            double dLength, dLeft, dRight;
            if (!double.TryParse(txtLength.Text, out dLength) || !double.TryParse(txtLeft.Text, out dLeft) || !double.TryParse(txtRight.Text, out dRight))
            {
                MessageBox.Show("输入错误，请重新输入！");
                return;
            }
            // A length of exactly 5 passes, and widths of 0 are allowed.
            if (dLength < 5 || dLeft < 0 || dRight < 0)
            {
                MessageBox.Show("边界距离必须大于5CM！");
                return;
            }
            // Only the wider side matters, because the farthest point is the front corner on that
            // side. For example, length 300 with left 100 and right 400 gives sqrt(90000 + 160000)
            // = 500, which must not exceed dMaxDistance.
            double dWidth = System.Math.Max(dLeft, dRight);
            if (System.Math.Sqrt(dLength * dLength + dWidth * dWidth) > dMaxDistance)
            {
                MessageBox.Show("坐标输入超出范围请重新输入");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
