/*
 * Shows a fixed about box with the software name and version and one OK button that closes it with
 * DialogResult.OK.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 帮助：软件名称和版本
    /// </summary>
    public class help : FixedDialog
    {
        public help()
            : base("帮助", 284, 95)
        {
            Label lbAbout = new Label { Text = "LS型激光雷达配置软件V1.4", Left = 12, Top = 20, Width = 260, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Button btOK = new Button { Text = "确定", Left = 105, Top = 60, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lbAbout, btOK });
            AcceptButton = btOK;
        }
    }
}
