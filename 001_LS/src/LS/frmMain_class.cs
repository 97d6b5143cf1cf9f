/*
 * The code moves a ProjectSerialize configuration between the main form's controls and its project
 * data. GetConfiguration pushes a loaded configuration onto the console: the scan-period combo,
 * the operating-mode radios, whether the Protect3 column is shown, the device labels, the drawing
 * scale and the 16 case panels with their zone combos. SerializeNow goes the other way for point
 * edits. It converts the selected zone's screen points of the current field set into physical
 * points and stores fsCurrent back into ps.alFieldSets. DeSerializeNow reads strfile with
 * BinaryFormatter into psOpenFile, not into ps. The remaining handlers keep the tree selection in
 * step with the chosen tab, and ask before closing while bSaved is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace LS
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        // 将通用配置中的数据读出，从控制台界面上表现出来
        bool GetConfiguration(ProjectSerialize ps)
        {
            // Any exception below ends in the catch: a null ps, an out-of-range SelectedIndex, or
            // a caseset with fewer than 16 entries. Controls updated before the failure keep their
            // new values. The scan combo's first entry stands for iScanTtimes 2, so a value of 3
            // selects index 1. A value of 1 gives -1 and clears the selection, and a value past
            // the list throws.
            try
            {
                bool bret = false;

                // 显示扫描%扫描周期
                cmbScanTimes.SelectedIndex = ps.resolution.iScanTtimes - 2;

                // 控制台告诉程序设备采用哪种工作模式
                switch (ps.iOperateMode)
                {
                    // Only modes 0 through 3 pick a radio button. Any other value leaves the radio
                    // group as it was, yet it is still stored in iOperateMode just below.
                    case 0:
                        rbOperateMode1.Checked = true;
                        break;
                    case 1:
                        rbOperateMode2.Checked = true;
                        break;
                    case 2:
                        rbOperateMode3.Checked = true;
                        break;
                    case 3:
                        rbOperateMode4.Checked = true;
                        break;
                }

                // 初始化设备类型
                iOperateMode = ps.iOperateMode;
                iDeviceType = ps.iDeviceType;   // 设备类型，用来在初始化区域点集时检验是否超出范围

                // 当采用普通通讯模式时，不显示工作区域，只显示停车区域
                if (iCommunictionMode != 8)
                {
                    // This switch reads the form's iOperateMode, assigned from ps just above. When
                    // iCommunictionMode is 8 the column set is left untouched for every mode.
                    switch (iOperateMode)
                    {
                        case 0:
                        case 1:
                            // The IndexOf check makes removal repeatable: a second load in mode 0
                            // or 1 finds no Protect3 column and does nothing.
                            if (listView1.Columns.IndexOf(Protect3) != -1)
                            {
                                listView1.Columns.Remove(Protect3);
                            }
                            break;
                        case 2:
                        case 3:
                            // Protect3 is inserted only when absent, so repeated loads in mode 2
                            // or 3 never add it twice. Insert requires at least five existing
                            // columns, or it throws into the catch.
                            if (listView1.Columns.IndexOf(Protect3) == -1)
                            {
                                // Setting both the collection position and DisplayIndex to 5 keeps
                                // the column sixth, whether counted by index or by on-screen
                                // order.
                                listView1.Columns.Insert(5, Protect3);
                                Protect3.DisplayIndex = 5;
                            }
                            break;
                    }
                }

                // 树控件显示全部端口
                treeView.ExpandAll();

                // 更新设备状态信息
                switch (ps.iDeviceType)
                {
                    case 0xaa: // 170: // LS - 1027h
                        strCurDevName = "设备名称：LS型激光雷达";
                        strCurDevType = "当前设备类型：LS-1027";
                        strCurDevDescription = "当前设备描述：实现半径10米、16区域组、角度270度二维区域防护";
                        break;
                    case 0x3a:// 58: // LSPD-LED
                        strCurDevName = "设备名称：LS型LED雷达";
                        strCurDevType = "当前设备类型：LSPD-LED";
                        strCurDevDescription = "当前设备描述：实现半径4米、16区域组、角度270度二维区域防护";
                        break;
                    // For any device code other than the two above, strCurDevName, strCurDevType
                    // and strCurDevDescription stay unchanged, so the labels below repeat the
                    // previous text.
                    default:
                        break;
                }
                label6.Text = strCurDevName;
                label7.Text = strCurDevType;
                label15.Text = strCurDevDescription;

                // Example: iGridWidthReal 10 and iGridWidth 300 give 10 * 100.0 / 300 = 3.33.
                // Integer arithmetic would have given 3. Because the division is in double, a zero
                // iGridWidth yields infinity (NaN if both are zero) instead of throwing.
                dScale = ps.iGridWidthReal * 100.0 / ps.iGridWidth;

                // 更新案例设置
                ckbCase1.Checked = ps.caseset[0].bEnabled;
                // Each of the 16 blocks from here to the end follows this pattern. caseset[n-1]
                // feeds ckbCase n, picView n and cmbC n z1 to z4, and a disabled case gets a
                // WhiteSmoke thumbnail instead of White.
                picView1.Enabled = ps.caseset[0].bEnabled;
                picView1.BackColor = picView1.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[0].bEnabled)
                {
                    // Zone values are 1-based: bZ1 = 1 selects index 0 and bZ1 = 3 selects index
                    // 2. A stored 0 becomes -1 and clears the combo, while a value beyond the item
                    // count throws.
                    cmbC1z1.SelectedIndex = ps.caseset[0].bZ1 - 1;
                    cmbC1z2.SelectedIndex = ps.caseset[0].bZ2 - 1;
                    cmbC1z3.SelectedIndex = ps.caseset[0].bZ3 - 1;
                    cmbC1z4.SelectedIndex = ps.caseset[0].bZ4 - 1;
                }
                else
                {
                    // A disabled case still shows index 2 in each zone combo, the same entry a
                    // stored zone value of 3 would select, so the boxes are never blank.
                    cmbC1z1.SelectedIndex = 2;
                    cmbC1z2.SelectedIndex = 2;
                    cmbC1z3.SelectedIndex = 2;
                    cmbC1z4.SelectedIndex = 2;
                }
                // The combos follow the checkbox just set. Assigning Checked and SelectedIndex in
                // this method can raise those controls' change events while the configuration is
                // loading.
                cmbC1z1.Enabled = ckbCase1.Checked;
                cmbC1z2.Enabled = ckbCase1.Checked;
                cmbC1z3.Enabled = ckbCase1.Checked;
                cmbC1z4.Enabled = ckbCase1.Checked;

                ckbCase2.Checked = ps.caseset[1].bEnabled;
                picView2.Enabled = ps.caseset[1].bEnabled;
                picView2.BackColor = picView2.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[1].bEnabled)
                {
                    cmbC2z1.SelectedIndex = ps.caseset[1].bZ1 - 1;
                    cmbC2z2.SelectedIndex = ps.caseset[1].bZ2 - 1;
                    cmbC2z3.SelectedIndex = ps.caseset[1].bZ3 - 1;
                    cmbC2z4.SelectedIndex = ps.caseset[1].bZ4 - 1;
                }
                else
                {
                    cmbC2z1.SelectedIndex = 2;
                    cmbC2z2.SelectedIndex = 2;
                    cmbC2z3.SelectedIndex = 2;
                    cmbC2z4.SelectedIndex = 2;
                }
                cmbC2z1.Enabled = ckbCase2.Checked;
                cmbC2z2.Enabled = ckbCase2.Checked;
                cmbC2z3.Enabled = ckbCase2.Checked;
                cmbC2z4.Enabled = ckbCase2.Checked;

                ckbCase3.Checked = ps.caseset[2].bEnabled;
                picView3.Enabled = ps.caseset[2].bEnabled;
                picView3.BackColor = picView3.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[2].bEnabled)
                {
                    cmbC3z1.SelectedIndex = ps.caseset[2].bZ1 - 1;
                    cmbC3z2.SelectedIndex = ps.caseset[2].bZ2 - 1;
                    cmbC3z3.SelectedIndex = ps.caseset[2].bZ3 - 1;
                    cmbC3z4.SelectedIndex = ps.caseset[2].bZ4 - 1;
                }
                else
                {
                    cmbC3z1.SelectedIndex = 2;
                    cmbC3z2.SelectedIndex = 2;
                    cmbC3z3.SelectedIndex = 2;
                    cmbC3z4.SelectedIndex = 2;
                }
                cmbC3z1.Enabled = ckbCase3.Checked;
                cmbC3z2.Enabled = ckbCase3.Checked;
                cmbC3z3.Enabled = ckbCase3.Checked;
                cmbC3z4.Enabled = ckbCase3.Checked;

                ckbCase4.Checked = ps.caseset[3].bEnabled;
                picView4.Enabled = ps.caseset[3].bEnabled;
                picView4.BackColor = picView4.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[3].bEnabled)
                {
                    cmbC4z1.SelectedIndex = ps.caseset[3].bZ1 - 1;
                    cmbC4z2.SelectedIndex = ps.caseset[3].bZ2 - 1;
                    cmbC4z3.SelectedIndex = ps.caseset[3].bZ3 - 1;
                    cmbC4z4.SelectedIndex = ps.caseset[3].bZ4 - 1;
                }
                else
                {
                    cmbC4z1.SelectedIndex = 2;
                    cmbC4z2.SelectedIndex = 2;
                    cmbC4z3.SelectedIndex = 2;
                    cmbC4z4.SelectedIndex = 2;
                }
                cmbC4z1.Enabled = ckbCase4.Checked;
                cmbC4z2.Enabled = ckbCase4.Checked;
                cmbC4z3.Enabled = ckbCase4.Checked;
                cmbC4z4.Enabled = ckbCase4.Checked;

                ckbCase5.Checked = ps.caseset[4].bEnabled;
                picView5.Enabled = ps.caseset[4].bEnabled;
                picView5.BackColor = picView5.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[4].bEnabled)
                {
                    cmbC5z1.SelectedIndex = ps.caseset[4].bZ1 - 1;
                    cmbC5z2.SelectedIndex = ps.caseset[4].bZ2 - 1;
                    cmbC5z3.SelectedIndex = ps.caseset[4].bZ3 - 1;
                    cmbC5z4.SelectedIndex = ps.caseset[4].bZ4 - 1;
                }
                else
                {
                    cmbC5z1.SelectedIndex = 2;
                    cmbC5z2.SelectedIndex = 2;
                    cmbC5z3.SelectedIndex = 2;
                    cmbC5z4.SelectedIndex = 2;
                }
                cmbC5z1.Enabled = ckbCase5.Checked;
                cmbC5z2.Enabled = ckbCase5.Checked;
                cmbC5z3.Enabled = ckbCase5.Checked;
                cmbC5z4.Enabled = ckbCase5.Checked;

                ckbCase6.Checked = ps.caseset[5].bEnabled;
                picView6.Enabled = ps.caseset[5].bEnabled;
                picView6.BackColor = picView6.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[5].bEnabled)
                {
                    cmbC6z1.SelectedIndex = ps.caseset[5].bZ1 - 1;
                    cmbC6z2.SelectedIndex = ps.caseset[5].bZ2 - 1;
                    cmbC6z3.SelectedIndex = ps.caseset[5].bZ3 - 1;
                    cmbC6z4.SelectedIndex = ps.caseset[5].bZ4 - 1;
                }
                else
                {
                    cmbC6z1.SelectedIndex = 2;
                    cmbC6z2.SelectedIndex = 2;
                    cmbC6z3.SelectedIndex = 2;
                    cmbC6z4.SelectedIndex = 2;
                }
                cmbC6z1.Enabled = ckbCase6.Checked;
                cmbC6z2.Enabled = ckbCase6.Checked;
                cmbC6z3.Enabled = ckbCase6.Checked;
                cmbC6z4.Enabled = ckbCase6.Checked;

                ckbCase7.Checked = ps.caseset[6].bEnabled;
                picView7.Enabled = ps.caseset[6].bEnabled;
                picView7.BackColor = picView7.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[6].bEnabled)
                {
                    cmbC7z1.SelectedIndex = ps.caseset[6].bZ1 - 1;
                    cmbC7z2.SelectedIndex = ps.caseset[6].bZ2 - 1;
                    cmbC7z3.SelectedIndex = ps.caseset[6].bZ3 - 1;
                    cmbC7z4.SelectedIndex = ps.caseset[6].bZ4 - 1;
                }
                else
                {
                    cmbC7z1.SelectedIndex = 2;
                    cmbC7z2.SelectedIndex = 2;
                    cmbC7z3.SelectedIndex = 2;
                    cmbC7z4.SelectedIndex = 2;
                }
                cmbC7z1.Enabled = ckbCase7.Checked;
                cmbC7z2.Enabled = ckbCase7.Checked;
                cmbC7z3.Enabled = ckbCase7.Checked;
                cmbC7z4.Enabled = ckbCase7.Checked;

                ckbCase8.Checked = ps.caseset[7].bEnabled;
                picView8.Enabled = ps.caseset[7].bEnabled;
                picView8.BackColor = picView8.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[7].bEnabled)
                {
                    cmbC8z1.SelectedIndex = ps.caseset[7].bZ1 - 1;
                    cmbC8z2.SelectedIndex = ps.caseset[7].bZ2 - 1;
                    cmbC8z3.SelectedIndex = ps.caseset[7].bZ3 - 1;
                    cmbC8z4.SelectedIndex = ps.caseset[7].bZ4 - 1;
                }
                else
                {
                    cmbC8z1.SelectedIndex = 2;
                    cmbC8z2.SelectedIndex = 2;
                    cmbC8z3.SelectedIndex = 2;
                    cmbC8z4.SelectedIndex = 2;
                }
                cmbC8z1.Enabled = ckbCase8.Checked;
                cmbC8z2.Enabled = ckbCase8.Checked;
                cmbC8z3.Enabled = ckbCase8.Checked;
                cmbC8z4.Enabled = ckbCase8.Checked;

                ckbCase9.Checked = ps.caseset[8].bEnabled;
                picView9.Enabled = ps.caseset[8].bEnabled;
                picView9.BackColor = picView9.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[8].bEnabled)
                {
                    cmbC9z1.SelectedIndex = ps.caseset[8].bZ1 - 1;
                    cmbC9z2.SelectedIndex = ps.caseset[8].bZ2 - 1;
                    cmbC9z3.SelectedIndex = ps.caseset[8].bZ3 - 1;
                    cmbC9z4.SelectedIndex = ps.caseset[8].bZ4 - 1;
                }
                else
                {
                    cmbC9z1.SelectedIndex = 2;
                    cmbC9z2.SelectedIndex = 2;
                    cmbC9z3.SelectedIndex = 2;
                    cmbC9z4.SelectedIndex = 2;
                }
                cmbC9z1.Enabled = ckbCase9.Checked;
                cmbC9z2.Enabled = ckbCase9.Checked;
                cmbC9z3.Enabled = ckbCase9.Checked;
                cmbC9z4.Enabled = ckbCase9.Checked;

                ckbCase10.Checked = ps.caseset[9].bEnabled;
                picView10.Enabled = ps.caseset[9].bEnabled;
                picView10.BackColor = picView10.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[9].bEnabled)
                {
                    cmbC10z1.SelectedIndex = ps.caseset[9].bZ1 - 1;
                    cmbC10z2.SelectedIndex = ps.caseset[9].bZ2 - 1;
                    cmbC10z3.SelectedIndex = ps.caseset[9].bZ3 - 1;
                    cmbC10z4.SelectedIndex = ps.caseset[9].bZ4 - 1;
                }
                else
                {
                    cmbC10z1.SelectedIndex = 2;
                    cmbC10z2.SelectedIndex = 2;
                    cmbC10z3.SelectedIndex = 2;
                    cmbC10z4.SelectedIndex = 2;
                }
                cmbC10z1.Enabled = ckbCase10.Checked;
                cmbC10z2.Enabled = ckbCase10.Checked;
                cmbC10z3.Enabled = ckbCase10.Checked;
                cmbC10z4.Enabled = ckbCase10.Checked;

                ckbCase11.Checked = ps.caseset[10].bEnabled;
                picView11.Enabled = ps.caseset[10].bEnabled;
                picView11.BackColor = picView11.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[10].bEnabled)
                {
                    cmbC11z1.SelectedIndex = ps.caseset[10].bZ1 - 1;
                    cmbC11z2.SelectedIndex = ps.caseset[10].bZ2 - 1;
                    cmbC11z3.SelectedIndex = ps.caseset[10].bZ3 - 1;
                    cmbC11z4.SelectedIndex = ps.caseset[10].bZ4 - 1;
                }
                else
                {
                    cmbC11z1.SelectedIndex = 2;
                    cmbC11z2.SelectedIndex = 2;
                    cmbC11z3.SelectedIndex = 2;
                    cmbC11z4.SelectedIndex = 2;
                }
                cmbC11z1.Enabled = ckbCase11.Checked;
                cmbC11z2.Enabled = ckbCase11.Checked;
                cmbC11z3.Enabled = ckbCase11.Checked;
                cmbC11z4.Enabled = ckbCase11.Checked;

                ckbCase12.Checked = ps.caseset[11].bEnabled;
                picView12.Enabled = ps.caseset[11].bEnabled;
                picView12.BackColor = picView12.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[11].bEnabled)
                {
                    cmbC12z1.SelectedIndex = ps.caseset[11].bZ1 - 1;
                    cmbC12z2.SelectedIndex = ps.caseset[11].bZ2 - 1;
                    cmbC12z3.SelectedIndex = ps.caseset[11].bZ3 - 1;
                    cmbC12z4.SelectedIndex = ps.caseset[11].bZ4 - 1;
                }
                else
                {
                    cmbC12z1.SelectedIndex = 2;
                    cmbC12z2.SelectedIndex = 2;
                    cmbC12z3.SelectedIndex = 2;
                    cmbC12z4.SelectedIndex = 2;
                }
                cmbC12z1.Enabled = ckbCase12.Checked;
                cmbC12z2.Enabled = ckbCase12.Checked;
                cmbC12z3.Enabled = ckbCase12.Checked;
                cmbC12z4.Enabled = ckbCase12.Checked;

                ckbCase13.Checked = ps.caseset[12].bEnabled;
                picView13.Enabled = ps.caseset[12].bEnabled;
                picView13.BackColor = picView13.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[12].bEnabled)
                {
                    cmbC13z1.SelectedIndex = ps.caseset[12].bZ1 - 1;
                    cmbC13z2.SelectedIndex = ps.caseset[12].bZ2 - 1;
                    cmbC13z3.SelectedIndex = ps.caseset[12].bZ3 - 1;
                    cmbC13z4.SelectedIndex = ps.caseset[12].bZ4 - 1;
                }
                else
                {
                    cmbC13z1.SelectedIndex = 2;
                    cmbC13z2.SelectedIndex = 2;
                    cmbC13z3.SelectedIndex = 2;
                    cmbC13z4.SelectedIndex = 2;
                }
                cmbC13z1.Enabled = ckbCase13.Checked;
                cmbC13z2.Enabled = ckbCase13.Checked;
                cmbC13z3.Enabled = ckbCase13.Checked;
                cmbC13z4.Enabled = ckbCase13.Checked;

                ckbCase14.Checked = ps.caseset[13].bEnabled;
                picView14.Enabled = ps.caseset[13].bEnabled;
                picView14.BackColor = picView14.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[13].bEnabled)
                {
                    cmbC14z1.SelectedIndex = ps.caseset[13].bZ1 - 1;
                    cmbC14z2.SelectedIndex = ps.caseset[13].bZ2 - 1;
                    cmbC14z3.SelectedIndex = ps.caseset[13].bZ3 - 1;
                    cmbC14z4.SelectedIndex = ps.caseset[13].bZ4 - 1;
                }
                else
                {
                    cmbC14z1.SelectedIndex = 2;
                    cmbC14z2.SelectedIndex = 2;
                    cmbC14z3.SelectedIndex = 2;
                    cmbC14z4.SelectedIndex = 2;
                }
                cmbC14z1.Enabled = ckbCase14.Checked;
                cmbC14z2.Enabled = ckbCase14.Checked;
                cmbC14z3.Enabled = ckbCase14.Checked;
                cmbC14z4.Enabled = ckbCase14.Checked;

                ckbCase15.Checked = ps.caseset[14].bEnabled;
                picView15.Enabled = ps.caseset[14].bEnabled;
                picView15.BackColor = picView15.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[14].bEnabled)
                {
                    cmbC15z1.SelectedIndex = ps.caseset[14].bZ1 - 1;
                    cmbC15z2.SelectedIndex = ps.caseset[14].bZ2 - 1;
                    cmbC15z3.SelectedIndex = ps.caseset[14].bZ3 - 1;
                    cmbC15z4.SelectedIndex = ps.caseset[14].bZ4 - 1;
                }
                else
                {
                    cmbC15z1.SelectedIndex = 2;
                    cmbC15z2.SelectedIndex = 2;
                    cmbC15z3.SelectedIndex = 2;
                    cmbC15z4.SelectedIndex = 2;
                }
                cmbC15z1.Enabled = ckbCase15.Checked;
                cmbC15z2.Enabled = ckbCase15.Checked;
                cmbC15z3.Enabled = ckbCase15.Checked;
                cmbC15z4.Enabled = ckbCase15.Checked;

                // This is the last block. If caseset has fewer than 16 entries, the first missing
                // index throws, and the cases before it are already shown.
                ckbCase16.Checked = ps.caseset[15].bEnabled;
                picView16.Enabled = ps.caseset[15].bEnabled;
                picView16.BackColor = picView16.Enabled ? Color.White : Color.WhiteSmoke;
                if (ps.caseset[15].bEnabled)
                {
                    cmbC16z1.SelectedIndex = ps.caseset[15].bZ1 - 1;
                    cmbC16z2.SelectedIndex = ps.caseset[15].bZ2 - 1;
                    cmbC16z3.SelectedIndex = ps.caseset[15].bZ3 - 1;
                    cmbC16z4.SelectedIndex = ps.caseset[15].bZ4 - 1;
                }
                else
                {
                    cmbC16z1.SelectedIndex = 2;
                    cmbC16z2.SelectedIndex = 2;
                    cmbC16z3.SelectedIndex = 2;
                    cmbC16z4.SelectedIndex = 2;
                }
                cmbC16z1.Enabled = ckbCase16.Checked;
                cmbC16z2.Enabled = ckbCase16.Checked;
                cmbC16z3.Enabled = ckbCase16.Checked;
                cmbC16z4.Enabled = ckbCase16.Checked;

                return bret;
            }
            catch (Exception)
            {
                // Every failure gets the same message, and the exception details are dropped.
                MessageBox.Show("系统配置错误！");
                return false;
            }
        }

        // 更改设备名称
        void ChangeDeviceName()
        {
            // Only the group box caption changes, so strDeviceName has to hold the new name before
            // this is called.
            gbDeviceName.Text = strDeviceName;
        }

        /// <summary>
        /// Selects the tree node whose trimmed text matches the trimmed caption of the newly
        /// selected tab. It searches the root's children and then the children of its first two
        /// child nodes.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            foreach (TreeNode node in this.treeView.Nodes[0].Nodes)
            {
                if (node.Text.Trim() == e.TabPage.Text.Trim())
                {
                    this.treeView.SelectedNode = node;
                    break;
                }
            }
            // Each loop runs no matter what the earlier ones found, so a match at a later level
            // overrides an earlier one.
            foreach (TreeNode node in this.treeView.Nodes[0].Nodes[0].Nodes)
            {
                if (node.Text.Trim() == e.TabPage.Text.Trim())
                {
                    this.treeView.SelectedNode = node;
                    break;
                }
            }
            // Nodes[0].Nodes[1] needs the root to have at least two child nodes, or the collection
            // indexer throws.
            foreach (TreeNode node in this.treeView.Nodes[0].Nodes[1].Nodes)
            {
                if (node.Text.Trim() == e.TabPage.Text.Trim())
                {
                    this.treeView.SelectedNode = node;
                    break;
                }
            }
        }

        /// <summary>
        /// When bSaved is true the form closes with no prompt.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bSaved)
            {
                // OK accepts losing the edits, and the empty branch lets the close proceed.
                // Cancel, or dismissing the dialog, sets e.Cancel and keeps the form open.
                if (MessageBox.Show(this, "当前编辑没有保存，是否不保存退出！", "警告！", MessageBoxButtons.OKCancel) ==
                    DialogResult.OK)
                {
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Writes the on-screen edits of the current field set back into ps in memory only. Nothing
        /// is written to a file here.
        /// </summary>
        public void SerializeNow()
        {
            // The lower and upper bounds keep -1 and stale indexes away from alFieldSets. With
            // bPointsEdited false the method does nothing, so repeated calls are harmless until
            // another edit sets the flag.
            if (ps != null && iCurrentFieldSet < ps.alFieldSets.Count && iCurrentFieldSet > -1 && bPointsEdited)
            {
                {
                    // Only the zone chosen by iFieldSelected is rebuilt. 0 takes pProtectField
                    // into pfProtectZone1, 1 takes pAlarmField into pfProtectZone2, and any other
                    // value takes pProtectZone3 into pfProtectZone3. Each array needs at least
                    // Program.iPointCount entries.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        // 修改指定 Zone 的值
                        if (iFieldSelected == 0)
                        {
                            fsCurrent.pfProtectZone1[i] = ScreenToPhysics(pProtectField[i]);
                        }
                        else if (iFieldSelected == 1)
                        {
                            fsCurrent.pfProtectZone2[i] = ScreenToPhysics(pAlarmField[i]);
                        }
                        else
                            fsCurrent.pfProtectZone3[i] = ScreenToPhysics(pProtectZone3[i]);
                    }
                    // All three expanded arrays are recomputed, although only one zone changed, so
                    // each stays derived from its current point array.
                    fsCurrent.pfAllProtectZone1 = GetAllPhysicsPoints(fsCurrent.pfProtectZone1);
                    fsCurrent.pfAllProtectZone2 = GetAllPhysicsPoints(fsCurrent.pfProtectZone2);
                    fsCurrent.pfAllProtectZone3 = GetAllPhysicsPoints(fsCurrent.pfProtectZone3);

                    // 修改全局设置
                    ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
                    // The flag is cleared only after the write-back. If ScreenToPhysics throws,
                    // the exception leaves the method with the flag still set, and the next call
                    // tries again.
                    bPointsEdited = false;

                    // 更新界面显示
                    picMain.Invalidate();
                    // Only the thumbnail for the edited set repaints. An index above 15 matches no
                    // case, and only picMain refreshes.
                    switch (iCurrentFieldSet)
                    {
                        case 0: picView1.Invalidate(); break;
                        case 1: picView2.Invalidate(); break;
                        case 2: picView3.Invalidate(); break;
                        case 3: picView4.Invalidate(); break;
                        case 4: picView5.Invalidate(); break;
                        case 5: picView6.Invalidate(); break;
                        case 6: picView7.Invalidate(); break;
                        case 7: picView8.Invalidate(); break;
                        case 8: picView9.Invalidate(); break;
                        case 9: picView10.Invalidate(); break;
                        case 10: picView11.Invalidate(); break;
                        case 11: picView12.Invalidate(); break;
                        case 12: picView13.Invalidate(); break;
                        case 13: picView14.Invalidate(); break;
                        case 14: picView15.Invalidate(); break;
                        case 15: picView16.Invalidate(); break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when strfile exists and was read. Deserialization failures return false,
        /// and any loaded object goes to psOpenFile.
        /// </summary>
        public bool DeSerializeNow()
        {
            try
            {
                // A missing file returns false without touching psOpenFile.
                if (System.IO.File.Exists(strfile))
                {
                    // FileShare.Read lets other readers open the file at the same time but refuses
                    // writers while it is open.
                    System.IO.FileStream stFile = new System.IO.FileStream(strfile, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    // An empty file skips deserialization but still returns true below, so
                    // psOpenFile keeps whatever it held before.
                    if (stFile.Length > 0)
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        // Every type name read from the stream is offered to
                        // ProjectSerializeBinder, so which types can be loaded depends on that
                        // class.
                        ProjectSerializeBinder binder = new ProjectSerializeBinder();
                        bf.Binder = binder;
                        bf.AssemblyFormat = FormatterAssemblyStyle.Full;
                        // If the root object is of another type, the cast throws
                        // InvalidCastException. That exception, like an IOException from opening
                        // the file, matches none of the catches below and reaches the caller.
                        psOpenFile = (ProjectSerialize)bf.Deserialize(stFile);
                    }
                    stFile.Close();
                    return true;
                }
                return false;
            }
            catch (ArgumentNullException)
            {
                // Returns false with no message.
                return false;
            }
            catch (SerializationException se)
            {
                // Corrupt or incompatible stream contents arrive here. The formatter's message is
                // shown before returning false.
                MessageBox.Show(se.Message);
                return false;
            }
            catch (System.Security.SecurityException)
            {
                // A permission failure returns false with no message.
                return false;
            }
        }
    }
}
