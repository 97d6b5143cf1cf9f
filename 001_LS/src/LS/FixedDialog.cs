/*
 * Base for small fixed-size dialogs that open centred on their parent; subclasses add their own
 * controls, using AddField for a label and text box on one row.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 固定大小的对话框：居中于父窗口，没有最大化和最小化按钮
    /// </summary>
    public class FixedDialog : Form
    {
        public FixedDialog(string strText, int iWidth, int iHeight)
        {
            Text = strText;
            ClientSize = new System.Drawing.Size(iWidth, iHeight);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        /// <summary>
        /// 一行标签和文本框，文本框从 iLeft 开始
        /// </summary>
        protected TextBox AddField(string strLabel, int iTop, int iLeft, int iWidth)
        {
            TextBox txt = new TextBox { Left = iLeft, Top = iTop, Width = iWidth };
            // The label starts at 12 and is iLeft - 15 wide, so it ends 3 px before the text box:
            // iLeft = 80 gives a 65 px label ending at 77.
            Controls.Add(new Label { Text = strLabel, Left = 12, Top = iTop + 3, Width = iLeft - 15 });
            Controls.Add(txt);
            return txt;
        }
    }
}
