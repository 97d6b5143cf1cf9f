/*
 * A dialog for changing the administrator password: the constructor keeps the current password and
 * builds three masked fields, and clicking OK checks the old entry, rejects an empty new password
 * or a mismatched confirmation, and only then sets DialogResult to OK, leaving the public fields
 * for the caller to read the new value.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 修改管理员密码：旧密码须正确，新密码两次输入一致
    /// </summary>
    public class frmPassword : FixedDialog
    {
        public TextBox txtOld;
        public TextBox txtNew;
        public TextBox txtConfirm;
        private string strPwd;

        public frmPassword(string strP)
            : base("修改密码", 240, 145)
        {
            strPwd = strP;
            txtOld = AddPasswordField("旧密码：", 12);
            txtNew = AddPasswordField("新密码：", 42);
            txtConfirm = AddPasswordField("确认密码：", 72);
            Button btOK = new Button { Text = "确定", Left = 60, Top = 108 };
            Button btCancel = new Button { Text = "取消", Left = 145, Top = 108, DialogResult = DialogResult.Cancel };
            btOK.Click += btOK_Click;
            Controls.AddRange(new Control[] { btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
        }

        private TextBox AddPasswordField(string strLabel, int iTop)
        {
            TextBox txt = AddField(strLabel, iTop, 85, 140);
            txt.PasswordChar = '*';
            return txt;
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // The old and new entries are trimmed before they are checked, but the confirmation
            // compare uses the raw text, so "abc " against "abc" is a mismatch. On any failure
            // DialogResult stays unset and the dialog stays open.
            if (txtOld.Text.Trim() != strPwd)
                MessageBox.Show("管理员密码错误！");
            else if (txtNew.Text.Trim().Length <= 0)
                MessageBox.Show("管理员密码不能为空！");
            else if (txtNew.Text != txtConfirm.Text)
                MessageBox.Show("两次输入的密码不一致！");
            else
                DialogResult = DialogResult.OK;
        }
    }
}
