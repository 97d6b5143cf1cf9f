/*
 * Lets the user pick one of two device type codes, 170 or 58, from a drop-down list; after
 * ShowDialog returns OK, iDevTypeAfterChanged holds the chosen code.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 改变设备类型：170 (0xAA) 或 58 (0x3A)
    /// </summary>
    public class changeDeviceType : FixedDialog
    {
        public int iDevTypeAfterChanged;
        private static readonly int[] iDeviceTypes = { 170, 58 };
        private ComboBox cmbDeviceType;

        public changeDeviceType(int iDeviceType)
            : base("改变设备类型", 224, 82)
        {
            iDevTypeAfterChanged = iDeviceType;
            cmbDeviceType = new ComboBox { Left = 12, Top = 12, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (int iType in iDeviceTypes)
                cmbDeviceType.Items.Add(iType + " (0x" + iType.ToString("X2") + ")");
            // IndexOf returns -1 for a code outside the list, which Max turns into 0, so 170 is
            // preselected; passing 58 selects index 1.
            cmbDeviceType.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(iDeviceTypes, iDeviceType));
            Button btOK = new Button { Text = "确定", Left = 40, Top = 47, DialogResult = DialogResult.OK };
            Button btCancel = new Button { Text = "取消", Left = 125, Top = 47, DialogResult = DialogResult.Cancel };
            // Only the OK click copies the selection; on Cancel the field keeps the value passed
            // to the constructor.
            btOK.Click += (s, e) => iDevTypeAfterChanged = iDeviceTypes[cmbDeviceType.SelectedIndex];
            Controls.AddRange(new Control[] { cmbDeviceType, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
        }
    }
}
