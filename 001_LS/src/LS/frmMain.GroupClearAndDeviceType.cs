/*
 * Resets and reconfigures the field-set editor kept in frmMain's fields and in the shared ps
 * object. Eleven click handlers, one for each of groups 6 through 16, blank the current group:
 * they replace the working point arrays and fsCurrent with zero-filled arrays of
 * Program.iPointCount points, store fsCurrent in ps.alFieldSets at iCurrentFieldSet, call
 * InitTools and repaint picMain plus that group's preview. Changing the device type, or switching
 * to operate mode 0, goes further and wipes user data or rebuilds all sixteen field sets, then
 * calls GetConfiguration(ps) and InitTools in that order. Two handlers write the device type and a
 * start-page flag under the SoftWare key of HKEY_LOCAL_MACHINE. getMinEnableFieldSetNumber scans
 * ps.caseset for the first enabled group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Drawing.Imaging;

namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Blanks group 6, whose edit list is alEdit6 and whose preview is picView6, and leaves
        /// every other entry of ps.alFieldSets as it was; iCurrentFieldSet must index an existing
        /// entry, because the store further down writes over that entry.
        /// </summary>
        private void btClear6_Click(object sender, EventArgs e)
        {
            // Empties the selection and group 6's edit list, so nothing from the previous shape
            // stays selected or listed.
            alSelected.Clear();
            alEdit6.Clear();
            // new PointF[n] holds n points at (0,0), so the protect, alarm and third-zone outlines
            // all collapse to the origin instead of keeping their old values.
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            // Marks the configuration as unsaved and edited; the mode reset further down differs
            // here and leaves bPointsEdited false.
            bSaved = false;
            bPointsEdited = true;
            // A fresh FieldSet replaces fsCurrent instead of its arrays being cleared in place, so
            // any other reference to the old object keeps its points. The name is the one-based
            // group number in digits: iCurrentFieldSet 5 gives "6".
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            // Writes the blank set back into the shared list, so ps and fsCurrent hold the same
            // object for this group.
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            // InitTools runs only after fsCurrent and the list agree; pStart and pNow are then
            // reset so a half-finished drag does not continue from an old point.
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            // Both the main canvas and group 6's preview are invalidated, so each repaints from
            // the cleared data on its next paint.
            picMain.Invalidate();
            picView6.Invalidate();
        }

        /// <summary>
        /// Same reset as btClear6_Click, for group 7: alEdit7 is emptied and picView7 repaints,
        /// while the working arrays and fsCurrent are replaced exactly as there.
        /// </summary>
        private void btClear7_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit7.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            // Only the index picks the name: iCurrentFieldSet 0 gives "1", whichever clear button
            // was pressed.
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            // The slot replaced is the current group at iCurrentFieldSet, not a slot tied to the
            // number 7 in the handler's name.
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView7.Invalidate();
        }

        /// <summary>
        /// Same reset for group 8: alEdit8 is emptied and picView8 repaints after the current
        /// group's arrays are replaced.
        /// </summary>
        private void btClear8_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit8.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            // The blank set replaces the list entry, so the group's previous FieldSet drops out of
            // ps.alFieldSets.
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView8.Invalidate();
        }

        /// <summary>
        /// Same reset for group 9, with alEdit9 and picView9.
        /// </summary>
        private void btClear9_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit9.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            // InitTools comes after the list update, the same order as the other clear handlers.
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView9.Invalidate();
        }

        /// <summary>
        /// Same reset for group 10, with alEdit10 and picView10.
        /// </summary>
        private void btClear10_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit10.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            // bPointsEdited becomes true even though no point was drawn, which flags the group as
            // changed.
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView10.Invalidate();
        }

        /// <summary>
        /// Same reset for group 11, with alEdit11 and picView11.
        /// </summary>
        private void btClear11_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit11.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            // pStart and pNow go back to PointF.Empty so the next mouse action starts a new shape.
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView11.Invalidate();
        }

        /// <summary>
        /// Same reset for group 12, with alEdit12 and picView12.
        /// </summary>
        private void btClear12_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit12.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            // A new object again, so a copy of the old fsCurrent held elsewhere is not emptied.
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView12.Invalidate();
        }

        /// <summary>
        /// Same reset for group 13, with alEdit13 and picView13.
        /// </summary>
        private void btClear13_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit13.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            // The main view and this group's preview both repaint; other previews keep their
            // current image.
            picMain.Invalidate();
            picView13.Invalidate();
        }

        /// <summary>
        /// Same reset for group 14, with alEdit14 and picView14.
        /// </summary>
        private void btClear14_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit14.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView14.Invalidate();
        }

        /// <summary>
        /// Same reset for group 15, with alEdit15 and picView15.
        /// </summary>
        private void btClear15_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit15.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView15.Invalidate();
        }

        /// <summary>
        /// Same reset for group 16, the last one, with alEdit16 and picView16.
        /// </summary>
        private void btClear16_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            alEdit16.Clear();
            pProtectField = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            bSaved = false;
            bPointsEdited = true;
            fsCurrent = new FieldSet();
            fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
            InitTools();
            pStart = PointF.Empty;
            pNow = PointF.Empty;
            picMain.Invalidate();
            picView16.Invalidate();
        }

        /// <summary>
        /// Returns the index of the first group whose ps.caseset entry is enabled, or -1 when none
        /// is enabled or ps.alFieldSets is empty. The loop bound comes from ps.alFieldSets.Count,
        /// so ps.caseset needs at least that many entries. Example: enabled flags false, false,
        /// true, true give 2.
        /// </summary>
        private int getMinEnableFieldSetNumber()
        {
            int iMinEnableFieldSet = -1;
            for (int i = 0; i < ps.alFieldSets.Count; i++)
            {
                if (ps.caseset[i].bEnabled)
                {
                    iMinEnableFieldSet = i;
                    // break stops at the first hit, so the lowest enabled index is the one
                    // returned.
                    break;
                }
            }
            return iMinEnableFieldSet;
        }

        private void tsmDevice_DropDownOpened(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Toggles the start-page setting. The value stored is the opposite of the menu item's
        /// check state before the click, and the item is then flipped to match. Both branches also
        /// rewrite iDeviceType as a DWORD, so the saved type stays in step with the form.
        /// </summary>
        private void startPopWindow_Click(object sender, EventArgs e)
        {
            // Opening SoftWare as writable needs write rights on HKEY_LOCAL_MACHINE, and
            // OpenSubKey throws without them. Registry key names ignore case, so this opens the
            // usual Software key.
            RegistryKey LocalMachine = Registry.LocalMachine.OpenSubKey("SoftWare", true);

            // CreateSubKey opens the subkey if it already exists and creates it otherwise, so the
            // first run and later runs take the same path.
            RegistryKey myKey = LocalMachine.CreateSubKey("LSPD-LS");

            if (startPopWindow.Checked)
            {
                // A bool passed to SetValue has no DWORD form and is stored as a string holding
                // the bool's text; the device type below is forced to DWORD instead.
                myKey.SetValue("startPage", false);
                myKey.SetValue("iDeviceType", iDeviceType, Microsoft.Win32.RegistryValueKind.DWord);
                startPopWindow.Checked = false;
            }
            else
            {
                // Item was unchecked, so true is stored and the item becomes checked.
                myKey.SetValue("startPage", true);
                myKey.SetValue("iDeviceType", iDeviceType, Microsoft.Win32.RegistryValueKind.DWord);
                startPopWindow.Checked = true;
            }
            // Both registry handles are released once all writes are done.
            LocalMachine.Close();
            myKey.Close();
        }

        /// <summary>
        /// 改变设备类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void changeDeviceType_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current type, and iDevTypeAfterChanged is read only when
            // it returns OK; any other result leaves the form and ps unchanged.
            changeDeviceType changedevicetype = new changeDeviceType(iDeviceType);

            if (changedevicetype.ShowDialog() == DialogResult.OK)
            {
                //改变设备类型后，所有防护区信息
                if (iDeviceType != changedevicetype.iDevTypeAfterChanged)          //如果设备类型有更改
                {
                    // Picking the same type again does nothing. On a real change, InitialUserData
                    // runs while iDeviceType still holds the old type, before the new value is
                    // assigned.
                    InitialUserData();
                    //重新设计设备类型
                    iDeviceType = changedevicetype.iDevTypeAfterChanged;

                    // Stores the new type as a DWORD under the same subkey that
                    // startPopWindow_Click writes.
                    RegistryKey LocalMachine = Registry.LocalMachine.OpenSubKey("SoftWare", true);
                    RegistryKey myKey = LocalMachine.CreateSubKey("LSPD-LS");
                    myKey.SetValue("iDeviceType", iDeviceType, Microsoft.Win32.RegistryValueKind.DWord);

                    // ps.iDeviceType is set before GetConfiguration(ps) is called, so that call
                    // receives a ps already carrying the new type; InitTools follows it.
                    ps.iDeviceType = iDeviceType;
                    //设备类型变化后的初始化工作
                    GetConfiguration(ps);
                    InitTools();

                    //计算屏幕角度和实际角度对应关系
                    if (iDeviceType == (int)Program.DeviceType.钢索599)
                    {
                        // Resolution sets the degrees covered by each point: at 1/3 degree per
                        // point, 30 points span 10 degrees.
                        Program.dAngleResolution = 1.0 / 3;       //1.0/3度为一点
                    }
                    else
                    {
                        // Every type other than 钢索599 lands here; at 2 degrees per point, the same
                        // 30 points span 60 degrees.
                        Program.dAngleResolution = 2;       //2度为一点
                    }
                }
            }
        }

        /// <summary>
        /// Switches editing to the third protect zone (index 2), with no effect on stored point
        /// data; rbOperateMode1_Click moves this index back to 0 when it changes to mode 0.
        /// </summary>
        private void tsbProtectZone3_Click(object sender, EventArgs e)
        {
            iFieldSelected = 2; //防护区三
            alSelected.Clear();   //清空已选择的点集
            InitTools();         //初始化工具
            picMain.Invalidate();
        }

        /// <summary>
        /// Rebuilds ps.alFieldSets as sixteen empty groups named 区域组一 to 区域组十六, each holding six
        /// zero-filled arrays of Program.iPointCount points, then resets every piece of editor
        /// state: fsCurrent, the working arrays, selection, drag points, copy buffer, all sixteen
        /// edit lists and the step counters.
        /// </summary>
        private void afterChangeOperateModeProtectZoneInitial()
        {
            //重置防护区信息
            ps.alFieldSets.Clear();
            // Clear runs before any Add, so the sixteen Add calls leave entries at indices 0 to 15
            // in the order written. One variable is reused, but each Add receives a newly created
            // object, so no two entries share arrays.
            FieldSet fs;
            fs = new FieldSet();
            fs.field_Name = "区域组一";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            // Each block repeats the same six array allocations; only the name changes.
            fs = new FieldSet();
            fs.field_Name = "区域组二";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组三";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);


            fs = new FieldSet();
            fs.field_Name = "区域组四";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);
            // The next set is created here, before its name and arrays are filled in below.
            fs = new FieldSet();

            fs.field_Name = "区域组五";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组六";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组七";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组八";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组九";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组十";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组十一";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组十二";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组十三";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组十四";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            fs = new FieldSet();
            fs.field_Name = "区域组十五";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            // Sixteenth and last entry, at index 15.
            fs = new FieldSet();
            fs.field_Name = "区域组十六";
            fs.pfProtectZone2 = new PointF[Program.iPointCount];
            fs.pfProtectZone1 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs.pfProtectZone3 = new PointF[Program.iPointCount];
            fs.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs);

            //初始化整个防护区
            fsCurrent = new FieldSet();
            // fsCurrent is a new object separate from the list entry at iCurrentFieldSet. Its name
            // joins the prefix with the one-based number in digits, so iCurrentFieldSet 0 gives
            // 区域组1.
            fsCurrent.field_Name = "区域组" + (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];

            // All six working arrays are replaced with zero-filled ones, including pProtectAll,
            // pAlarmAll and pProtectZone3All, which the clear handlers leave alone.
            pProtectField = new PointF[Program.iPointCount];
            pProtectAll = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pAlarmAll = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            pProtectZone3All = new PointF[Program.iPointCount];

            // An empty RectangleF leaves no selection rectangle. bPointsEdited ends false here,
            // unlike in the clear handlers.
            recSelected = new RectangleF();
            bSaved = false;
            bPointsEdited = false;
            // Start and end indices both go back to 0.
            iNoStart = 0;
            iNoEnd = 0;

            // Every tracked point returns to PointF.Empty and bMovePoint is turned off, so no move
            // or pie drag survives the reset.
            pNow = PointF.Empty;
            pNext = PointF.Empty;
            pStart = PointF.Empty;
            pEnd = PointF.Empty;
            pPieStart = PointF.Empty;
            pPieEnd = PointF.Empty;
            bMovePoint = false;
            pMoveStart = PointF.Empty;
            alSelected.Clear();
            // Copied points are dropped along with the selection and all sixteen edit lists.
            alCopied.Clear();
            alEdit1.Clear();
            alEdit2.Clear();
            alEdit3.Clear();
            alEdit4.Clear();
            alEdit5.Clear();
            alEdit6.Clear();
            alEdit7.Clear();
            alEdit8.Clear();
            alEdit9.Clear();
            alEdit10.Clear();
            alEdit11.Clear();
            alEdit12.Clear();
            alEdit13.Clear();
            alEdit14.Clear();
            alEdit15.Clear();
            alEdit16.Clear();
            // Each of the sixteen step counters is set to -1.
            iCurrentStep1 = -1;
            iCurrentStep2 = -1;
            iCurrentStep3 = -1;
            iCurrentStep4 = -1;
            iCurrentStep5 = -1;
            iCurrentStep6 = -1;
            iCurrentStep7 = -1;
            iCurrentStep8 = -1;
            iCurrentStep9 = -1;
            iCurrentStep10 = -1;
            iCurrentStep11 = -1;
            iCurrentStep12 = -1;
            iCurrentStep13 = -1;
            iCurrentStep14 = -1;
            iCurrentStep15 = -1;
            iCurrentStep16 = -1;
            
        }

        /// <summary>
        /// Acts only when the form is not already in mode 0; clicking the button for the current
        /// mode changes nothing.
        /// </summary>
        private void rbOperateMode1_Click(object sender, EventArgs e)
        {
            if (iOperateMode != 0)
            {
                // Yes resets all field sets and switches; No keeps the data and restores the
                // previous mode's button.
                if (MessageBox.Show("改变工作模式，所有已配置的防护区将重置！是否继续改变工作模式？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //工作模式改变，防护区重置
                    afterChangeOperateModeProtectZoneInitial();
                    // The form field and ps.iOperateMode are both set before GetConfiguration(ps),
                    // so that call sees mode 0.
                    iOperateMode = 0;
                    ps.iOperateMode = 0;
                    // iFieldSelected 2 is the index tsbProtectZone3_Click sets; 0 and 1 are left
                    // as they are.
                    if (iFieldSelected == 2) iFieldSelected = 0; //如果当前是防护区三，则设置当前为防护区一

                    // Same GetConfiguration then InitTools order as changeDeviceType_Click after
                    // its reset.
                    GetConfiguration(ps);
                    InitTools();
                }
                else
                {
                    // A WinForms radio button checks itself on click by default, so the button for
                    // the unchanged mode is checked again: 1 selects rbOperateMode2, 2 selects
                    // rbOperateMode3, and any other value, such as 3, selects rbOperateMode4.
                    if (iOperateMode == 1)  //操作模式滞后
                    {
                        this.rbOperateMode2.Checked = true;
                    }
                    else if (iOperateMode == 2)
                    {
                        this.rbOperateMode3.Checked = true;
                    }
                    else
                    {
                        this.rbOperateMode4.Checked = true;
                    }
                }
            }
        }

    }
}
