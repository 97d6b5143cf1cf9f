/*
 * Lets the user pick the operator or administrator group; only the administrator choice shows the
 * password box and enables login, and the typed password is checked against the constructor's
 * string. A match or logout sets DialogResult OK, leaving the group in public cmbUser.
 */
using System;
using System.Windows.Forms;

namespace LS
{
    public partial class frmUser : Form
    {
        private string strPwd = "";
        public frmUser(string strP)
        {
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            InitializeComponent();
            strPwd = strP;
            // Index 0 is the operator item; selecting it runs cmbUser_SelectedIndexChanged, so the
            // dialog opens with the password hidden and login disabled.
            cmbUser.SelectedIndex = 0;
        }

        private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbUser.Text == "管理员")
            {
                groupBox2.Visible = true;
                btLogin.Enabled = true;
            }
            else
            {
                groupBox2.Visible = false;
                btLogin.Enabled = false;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btLogin_Click(object sender, EventArgs e)
        {
            if (txtPwd.Text.Length <= 0)
            {
                MessageBox.Show("管理员密码不能为空！");
                return;
            }

            // Only the typed text is trimmed, so " abc " matches a stored "abc"; a wrong entry
            // leaves DialogResult unset and the dialog open.
            if (strPwd == txtPwd.Text.Trim())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("管理员密码错误！");
            }
        }

        private void btLogout_Click(object sender, EventArgs e)
        {
            cmbUser.Text = "操作员";
            this.DialogResult = DialogResult.OK;
        }

        private void frmUser_Load(object sender, EventArgs e)
        {

        }

        private void frmUser_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }
    }
}
