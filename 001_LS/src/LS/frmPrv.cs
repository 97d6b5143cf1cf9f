/*
 * Builds a read-only summary window for a ProjectSerialize. A header label shows the name, the
 * device, the operating mode and the scan count. A list has one row per area group, taken from the
 * first 16 entries of alFieldSets and caseset, with the group name, whether it is enabled and its
 * four Z flags.
 */
using System.Windows.Forms;

namespace LS
{
    /// <summary>
    /// 项目总览：项目的设备、模式、扫描次数和 16 个区域组的设置
    /// </summary>
    public class frmPrv : Form
    {
        public ListView lvGroups;

        public frmPrv(ProjectSerialize ps)
        {
            Text = "项目总览";
            // iOperateMode is shown plus one, so a stored 0 appears as mode 1.
            Label lbProject = new Label
            {
                Left = 12, Top = 12, Width = 460, Height = 40,
                Text = "项目：" + ps.strName + "    设备：" + ps.sDeviceDescription + " (" + ps.iDeviceType + ")\n" +
                       "操作模式：" + (ps.iOperateMode + 1) + "    扫描次数：" + ps.resolution.iScanTtimes
            };
            lvGroups = new ListView { Left = 12, Top = 55, Width = 460, Height = 330, View = View.Details, FullRowSelect = true, GridLines = true };
            foreach (string strColumn in new[] { "区域组", "启用", "Z1", "Z2", "Z3", "Z4" })
                lvGroups.Columns.Add(strColumn, strColumn == "区域组" ? 120 : 60);
            // This needs at least 16 entries in both caseset and alFieldSets, because fewer makes
            // the indexing throw. Entries past 16 are not listed.
            for (int i = 0; i < 16; i++)
            {
                CaseSet cs = ps.caseset[i];
                // alFieldSets holds untyped entries, so each one is cast to FieldSet, and an entry
                // of any other type throws InvalidCastException.
                ListViewItem item = new ListViewItem(((FieldSet)ps.alFieldSets[i]).field_Name);
                item.SubItems.AddRange(new[] { cs.bEnabled ? "是" : "否", cs.bZ1.ToString(), cs.bZ2.ToString(), cs.bZ3.ToString(), cs.bZ4.ToString() });
                lvGroups.Items.Add(item);
            }
            Button btClose = new Button { Text = "关闭", Left = 397, Top = 395, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lbProject, lvGroups, btClose });
            CancelButton = btClose;
            ClientSize = new System.Drawing.Size(484, 430);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
