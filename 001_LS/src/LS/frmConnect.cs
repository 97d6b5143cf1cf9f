/*
 * Dialog that lists the serial port names present when it is created; the caller reads cmbPort
 * after an OK result.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 选择连接设备的串口
    /// </summary>
    public class frmConnect : FixedDialog
    {
        public ComboBox cmbPort;
        private Button btOK;
        private Button btCancel;

        public frmConnect()
            : base("连接设备", 230, 85)
        {
            Label lbPort = new Label { Text = "串口：", Left = 12, Top = 15, Width = 50 };
            cmbPort = new ComboBox { Left = 65, Top = 12, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            // The list is filled once here; ports attached later do not appear until a new dialog
            // is created.
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            // With no ports nothing is selected, so SelectedItem stays null even after OK.
            if (cmbPort.Items.Count > 0) cmbPort.SelectedIndex = 0;
            btOK = new Button { Text = "确定", Left = 59, Top = 50, DialogResult = DialogResult.OK };
            btCancel = new Button { Text = "取消", Left = 140, Top = 50, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbPort, cmbPort, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
        }
    }
}
