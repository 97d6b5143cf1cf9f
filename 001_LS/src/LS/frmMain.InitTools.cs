/*
 * Brings the main form's toolbar, status bar and side-panel controls in line with the form's
 * current state fields. It only reads those fields and never writes them, so it can be rerun after
 * any state change. InitTools works in fixed stages. First it sets the drawing cursor from the tab
 * index, communication mode and tool type. Next it sets copy, delete and paste from the selection
 * and clipboard lists, then undo, redo and the group name from the current field set's edit
 * history. After that come the connection controls and indicator images from the communication
 * mode, then the tool and point-display toggles, and last the operating-mode and protect-field
 * controls, which depend on the device type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LS
{
    public partial class frmMain : Form
    {
        #region 初始化属性和事件
        /// <summary>
        /// Each control either gets a value computed from state or, when a state value falls
        /// outside the handled cases, is left untouched and keeps its earlier setting. For example,
        /// an iToolType of 6 leaves every tool button's Checked flag as it was, and an
        /// iCurrentFieldSet of 16 leaves the group name and the undo and redo buttons unchanged.
        /// </summary>
        private void InitTools()
        {
            // Every stage runs inside one try block. An exception partway through, for example
            // from a list or control that is null, stops all the later stages. Controls updated
            // before the failure keep their new values, and the rest keep their old ones.
            try
            {
                // 鼠标指针变化
                if (!(tabControl1.SelectedIndex == 4 && iCommunictionMode != 3) || iCommunictionMode == 4)
                {
                    // The condition reduces to this: the arrow is used unless tab index 4 is
                    // selected and the communication mode is neither 3 nor 4. Example: tab 4 with
                    // mode 3 makes the negated part true and lands here. Tab 4 with mode 2 fails
                    // both parts and goes to the tool-based choice below.
                    picMain.Cursor = Cursors.Arrow;
                }
                else
                {
                    // Reached only on tab index 4 with a communication mode other than 3 and 4.
                    // Tool types 1, 2 and 3 (freehand, line and pie in the toggle mapping further
                    // down) get the cross cursor, and type 5 (move) gets the hand.
                    if (iToolType == 1 || iToolType == 2 || iToolType == 3)
                    {
                        picMain.Cursor = Cursors.Cross;
                    }
                    else if (iToolType == 5)
                    {
                        picMain.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        // Tool types 0 (select) and 4 (rectangle) fall here, along with -1 and any
                        // value the toggle switch below doesn't list.
                        picMain.Cursor = Cursors.Arrow;
                    }
                }

                // 复制/删除按钮
                if (alSelected.Count > 0)
                {
                    // Copy and delete depend only on whether alSelected holds at least one entry;
                    // the count decides, not the contents.
                    tsbCopy.Enabled = true;
                    tsbDelete.Enabled = true;
                }
                else
                {
                    tsbCopy.Enabled = false;
                    tsbDelete.Enabled = false;
                }
                // 粘贴按钮
                if (alCopied.Count > 0)
                {
                    // Paste reads alCopied instead of alSelected, so it stays enabled after the
                    // selection is emptied, as long as something is held in the copied list.
                    tsbPaste.Enabled = true;
                }
                else
                {
                    tsbPaste.Enabled = false;
                }

                // 撤销/重做按钮 + 区域组名称
                switch (iCurrentFieldSet)
                {
                    // Each case applies one rule to its own history list alEditN and position
                    // iCurrentStepN. The position is an index into the list, and -1 means before
                    // the first entry. Empty list: both buttons off. At -1: only redo. At the last
                    // index: only undo. In between: both. Example with three entries: step -1
                    // gives redo only, step 1 gives both, step 2 gives undo only. The case also
                    // writes the group's name, 区域组一 through 区域组十六 (area group one to sixteen),
                    // into tsTxtName.
                    case 0:
                        tsTxtName.Text = "区域组一";
                        // The empty list is tested first. With no entries, a step of -1 would
                        // otherwise reach the many-entry branch and enable redo with nothing to
                        // redo.
                        if (alEdit1.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit1.Count == 1)
                        {
                            // With a single entry, index 0 is both the first and the last
                            // position, so only undo is possible, and -1 allows only redo. Any
                            // other step value matches neither test and leaves both buttons as
                            // they were.
                            if (iCurrentStep1 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep1 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            // For two or more entries, -1 is tested first. Any value that is
                            // neither -1 nor Count - 1, including one outside the list's range,
                            // falls to the final branch and enables both buttons.
                            if (iCurrentStep1 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep1 == alEdit1.Count - 1)
                            {
                                // Count - 1 is the newest entry, and nothing lies after it to
                                // redo.
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    // Group index N reads the list and step numbered N + 1, here alEdit2 and
                    // iCurrentStep2. The sixteen histories stay separate, and switching groups
                    // only changes which pair is read.
                    case 1:
                        tsTxtName.Text = "区域组二";
                        if (alEdit2.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit2.Count == 1)
                        {
                            if (iCurrentStep2 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep2 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep2 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep2 == alEdit2.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 2:
                        tsTxtName.Text = "区域组三";
                        if (alEdit3.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit3.Count == 1)
                        {
                            if (iCurrentStep3 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep3 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep3 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep3 == alEdit3.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 3:
                        tsTxtName.Text = "区域组四";
                        if (alEdit4.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit4.Count == 1)
                        {
                            if (iCurrentStep4 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep4 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep4 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep4 == alEdit4.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 4:
                        tsTxtName.Text = "区域组五";
                        if (alEdit5.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit5.Count == 1)
                        {
                            if (iCurrentStep5 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep5 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep5 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep5 == alEdit5.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    // Same rule for index 5, alEdit6 and iCurrentStep6. A change to the undo or
                    // redo logic has to be repeated in all sixteen cases to keep the groups
                    // consistent.
                    case 5:
                        tsTxtName.Text = "区域组六";
                        if (alEdit6.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit6.Count == 1)
                        {
                            if (iCurrentStep6 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep6 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep6 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep6 == alEdit6.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 6:
                        tsTxtName.Text = "区域组七";
                        if (alEdit7.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit7.Count == 1)
                        {
                            if (iCurrentStep7 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep7 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep7 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep7 == alEdit7.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 7:
                        tsTxtName.Text = "区域组八";
                        if (alEdit8.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit8.Count == 1)
                        {
                            if (iCurrentStep8 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep8 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep8 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep8 == alEdit8.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 8:
                        tsTxtName.Text = "区域组九";
                        if (alEdit9.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit9.Count == 1)
                        {
                            if (iCurrentStep9 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep9 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep9 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep9 == alEdit9.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 9:
                        tsTxtName.Text = "区域组十";
                        if (alEdit10.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit10.Count == 1)
                        {
                            if (iCurrentStep10 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep10 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep10 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep10 == alEdit10.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 10:
                        tsTxtName.Text = "区域组十一";
                        if (alEdit11.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit11.Count == 1)
                        {
                            if (iCurrentStep11 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep11 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep11 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep11 == alEdit11.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 11:
                        tsTxtName.Text = "区域组十二";
                        if (alEdit12.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit12.Count == 1)
                        {
                            if (iCurrentStep12 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep12 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep12 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep12 == alEdit12.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 12:
                        tsTxtName.Text = "区域组十三";
                        if (alEdit13.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit13.Count == 1)
                        {
                            if (iCurrentStep13 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep13 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep13 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep13 == alEdit13.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 13:
                        tsTxtName.Text = "区域组十四";
                        if (alEdit14.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit14.Count == 1)
                        {
                            if (iCurrentStep14 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep14 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep14 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep14 == alEdit14.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    case 14:
                        tsTxtName.Text = "区域组十五";
                        if (alEdit15.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit15.Count == 1)
                        {
                            if (iCurrentStep15 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep15 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep15 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep15 == alEdit15.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        break;
                    // Index 15 is the last group. The switch covers 0 to 15, matching the sixteen
                    // clear buttons below.
                    case 15:
                        tsTxtName.Text = "区域组十六";
                        if (alEdit16.Count == 0)
                        {
                            tsbUndo.Enabled = false;
                            tsbRedo.Enabled = false;
                        }
                        else if (alEdit16.Count == 1)
                        {
                            if (iCurrentStep16 == 0)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else if (iCurrentStep16 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                        }
                        else
                        {
                            if (iCurrentStep16 == -1)
                            {
                                tsbUndo.Enabled = false;
                                tsbRedo.Enabled = true;
                            }
                            else if (iCurrentStep16 == alEdit16.Count - 1)
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = false;
                            }
                            else
                            {
                                tsbUndo.Enabled = true;
                                tsbRedo.Enabled = true;
                            }
                        }
                        // An iCurrentFieldSet outside 0 to 15 matches no case. The group name and
                        // both undo and redo buttons then keep their previous state.
                        break;
                }

                // 清空当前区域组
                btClear1.Visible = (iCurrentFieldSet == 0) ? true : false;
                // Each btClearN is tested against N - 1, and the tests are disjoint. For any group
                // from 0 to 15 exactly one clear button is visible, and a value outside that range
                // hides all sixteen.
                btClear2.Visible = (iCurrentFieldSet == 1) ? true : false;
                btClear3.Visible = (iCurrentFieldSet == 2) ? true : false;
                btClear4.Visible = (iCurrentFieldSet == 3) ? true : false;
                btClear5.Visible = (iCurrentFieldSet == 4) ? true : false;
                btClear6.Visible = (iCurrentFieldSet == 5) ? true : false;
                btClear7.Visible = (iCurrentFieldSet == 6) ? true : false;
                btClear8.Visible = (iCurrentFieldSet == 7) ? true : false;
                btClear9.Visible = (iCurrentFieldSet == 8) ? true : false;
                btClear10.Visible = (iCurrentFieldSet == 9) ? true : false;
                btClear11.Visible = (iCurrentFieldSet == 10) ? true : false;
                btClear12.Visible = (iCurrentFieldSet == 11) ? true : false;
                btClear13.Visible = (iCurrentFieldSet == 12) ? true : false;
                btClear14.Visible = (iCurrentFieldSet == 13) ? true : false;
                btClear15.Visible = (iCurrentFieldSet == 14) ? true : false;
                btClear16.Visible = (iCurrentFieldSet == 15) ? true : false;

                // 在线状态=>状态按钮  
                picProtect1.Image = LS.Properties.Resources.OUT1_OFF;
                // All indicator images are reset to their off or default look on every pass,
                // before the mode branches. Nothing in this method turns the three protect images
                // on. Only mode 8 below changes an image, switching picPower to POWER_ON.
                picProtect2.Image = LS.Properties.Resources.OUT2_OFF;
                picProtect3.Image = LS.Properties.Resources.OUT3_OFF;
                picDigital.Image = LS.Properties.Resources.数码管;
                // picPower is reset here so that every mode except 8 shows the power as off;
                // picDigital gets the same 数码管 image in every mode.
                picPower.Image = LS.Properties.Resources.POWER_OFF;

                // Modes 0 and 1 share one layout: only the toolbar connect button is usable, and
                // every transfer and scan item is off. The status text reads 设备离线！ (device
                // offline). Every other handled mode shows 设备在线！ (device online).
                if (iCommunictionMode == 0 || iCommunictionMode == 1)
                {
                    tsbConnect.Enabled = true;
                    tsbDisconnect.Enabled = false;
                    tsmUpLoad.Enabled = false;
                    tsbUpload.Enabled = false;
                    tsbDownload.Enabled = false;
                    tsmDownload.Enabled = false;
                    tspScan.Enabled = false;
                    tspScanContour.Enabled = false;

                    // The side-panel btConnect and btDisconnect are set separately from the
                    // toolbar buttons in each branch. Here both are off while tsbConnect is on.
                    btConnect.Enabled = false;
                    btDisconnect.Enabled = false;
                    // Only this branch restores the two scan items' labels, to 扫描最小轮廓 (scan
                    // minimum contour) and 扫描轮廓线 (scan contour line). The other modes leave
                    // whatever text the items already hold.
                    tspScan.Text = "扫描最小轮廓";
                    tspScanContour.Text = "扫描轮廓线";
                    tslConnection.Text = "设备离线！";
                }
                else if (iCommunictionMode == 2)
                {
                    // Mode 2 is the one branch where upload, download and both scan items are
                    // usable together. On the toolbar, connect is off and disconnect is on. On the
                    // side panel it is the reverse: btConnect on, btDisconnect off.
                    tsbConnect.Enabled = false;
                    tsbDisconnect.Enabled = true;
                    tsmUpLoad.Enabled = true;
                    tsbUpload.Enabled = true;
                    tsbDownload.Enabled = true;
                    tsmDownload.Enabled = true;
                    tspScan.Enabled = true;
                    tspScanContour.Enabled = true;

                    btConnect.Enabled = true;
                    btDisconnect.Enabled = false;
                    tslConnection.Text = "设备在线！";
                }
                else if (iCommunictionMode == 3 ||
                         iCommunictionMode == 4 || 
                         iCommunictionMode == 7)
                {
                    // Modes 3, 4 and 7 disable every connection, transfer and scan control while
                    // still reporting online. Modes 3 and 4 are also the ones that keep the arrow
                    // cursor on tab index 4 above.
                    tsbConnect.Enabled = false;
                    tsbDisconnect.Enabled = false;
                    tsmUpLoad.Enabled = false;
                    tsbUpload.Enabled = false;
                    tsbDownload.Enabled = false;
                    tsmDownload.Enabled = false;
                    tspScan.Enabled = false;
                    tspScanContour.Enabled = false;

                    btConnect.Enabled = false;
                    btDisconnect.Enabled = false;
                    tslConnection.Text = "设备在线！";
                }
                else if (iCommunictionMode == 5)
                {
                    // Mode 5 differs from the all-disabled layout of modes 3, 4 and 7 only by
                    // keeping tspScan enabled.
                    tsbConnect.Enabled = false;
                    tsbDisconnect.Enabled = false;
                    tsmUpLoad.Enabled = false;
                    tsbUpload.Enabled = false;
                    tsbDownload.Enabled = false;
                    tsmDownload.Enabled = false;
                    tspScan.Enabled = true;
                    tspScanContour.Enabled = false;

                    btConnect.Enabled = false;
                    btDisconnect.Enabled = false;
                    tslConnection.Text = "设备在线！";
                }
                else if (iCommunictionMode == 6)
                {
                    // Mode 6 mirrors mode 5 with the other scan item: only tspScanContour stays
                    // enabled. The statements here are in a different order from other branches,
                    // but the order has no effect since each sets a separate control.
                    tsbConnect.Enabled = false;
                    tsbDisconnect.Enabled = false;
                    tsmUpLoad.Enabled = false;
                    tsbUpload.Enabled = false;
                    tspScan.Enabled = false;
                    tsbDownload.Enabled = false;
                    tsmDownload.Enabled = false;
                    tspScanContour.Enabled = true;

                    btConnect.Enabled = false;
                    btDisconnect.Enabled = false;
                    tslConnection.Text = "设备在线！";
                }
                else if (iCommunictionMode == 8)
                {
                    // 电源打开且处于在线状态
                    tsbConnect.Enabled = false;
                    // Mode 8 is the only mode that enables the side-panel btDisconnect and the
                    // only one that lights the power image. Every toolbar connection, transfer and
                    // scan item stays off.
                    tsbDisconnect.Enabled = false;
                    tsmUpLoad.Enabled = false;
                    tsbUpload.Enabled = false;
                    tsbDownload.Enabled = false;
                    tsmDownload.Enabled = false;
                    tspScan.Enabled = false;
                    tspScanContour.Enabled = false;

                    btConnect.Enabled = false;
                    btDisconnect.Enabled = true;
                    tslConnection.Text = "设备在线！";
                    // This overwrites the POWER_OFF image assigned before the branches. The order
                    // matters: if the reset moved after this block, the power image would always
                    // show off.
                    picPower.Image = LS.Properties.Resources.POWER_ON;
                }
                else if (iCommunictionMode == 9)
                {
                    // 电源关闭且处于在线状态
                    tsbConnect.Enabled = false;
                    // Mode 9 keeps tspScanContour enabled, like mode 6, and leaves picPower at
                    // POWER_OFF from the reset above. A mode outside 0 to 9 matches no branch: the
                    // connection controls and status text keep their previous values, but the
                    // images are still reset.
                    tsbDisconnect.Enabled = false;
                    tsmUpLoad.Enabled = false;
                    tsbUpload.Enabled = false;
                    tsbDownload.Enabled = false;
                    tsmDownload.Enabled = false;
                    tspScan.Enabled = false;
                    tspScanContour.Enabled = true;

                    btConnect.Enabled = false;
                    btDisconnect.Enabled = false;
                    tslConnection.Text = "设备在线！";
                }

                // button的toggle按钮
                switch (iToolType)
                {
                    // Each case checks at most one of the six tool buttons, and -1 unchecks them
                    // all. The mapping is 0 select, 1 freehand, 2 line, 3 pie, 4 rectangle and 5
                    // move. Any other value matches no case and leaves the Checked states
                    // unchanged.
                    case -1:
                        tsbSelect.Checked = false;
                        tsbMove.Checked = false;
                        tsbFreehand.Checked = false;
                        tsbLine.Checked = false;
                        tsbPie.Checked = false;
                        tsbRectangle.Checked = false;
                        break;
                    case 0:
                        tsbSelect.Checked = true;
                        tsbMove.Checked = false;
                        tsbFreehand.Checked = false;
                        tsbLine.Checked = false;
                        tsbPie.Checked = false;
                        tsbRectangle.Checked = false;
                        break;
                    case 1:
                        tsbSelect.Checked = false;
                        tsbMove.Checked = false;
                        tsbFreehand.Checked = true;
                        tsbLine.Checked = false;
                        tsbPie.Checked = false;
                        tsbRectangle.Checked = false;
                        break;
                    case 2:
                        tsbSelect.Checked = false;
                        tsbMove.Checked = false;
                        tsbFreehand.Checked = false;
                        tsbLine.Checked = true;
                        tsbPie.Checked = false;
                        tsbRectangle.Checked = false;
                        break;
                    case 3:
                        tsbSelect.Checked = false;
                        tsbMove.Checked = false;
                        tsbFreehand.Checked = false;
                        tsbLine.Checked = false;
                        tsbPie.Checked = true;
                        tsbRectangle.Checked = false;
                        break;
                    case 4:
                        tsbSelect.Checked = false;
                        tsbMove.Checked = false;
                        tsbFreehand.Checked = false;
                        tsbLine.Checked = false;
                        tsbPie.Checked = false;
                        tsbRectangle.Checked = true;
                        break;
                    case 5:
                        tsbSelect.Checked = false;
                        tsbMove.Checked = true;
                        tsbFreehand.Checked = false;
                        tsbLine.Checked = false;
                        tsbPie.Checked = false;
                        tsbRectangle.Checked = false;
                        break;
                }
                // The three point-display buttons act as a single choice driven by iShowAllPoints:
                // 0 checks tsbNoPoint, 1 checks tsbUserDefined and 2 checks tsbAllPoints. Any
                // other value changes none of them.
                switch (iShowAllPoints)
                {
                    case 0:
                        tsbNoPoint.Checked = true;
                        tsbUserDefined.Checked = false;
                        tsbAllPoints.Checked = false;
                        break;
                    case 1:
                        tsbNoPoint.Checked = false;
                        tsbUserDefined.Checked = true;
                        tsbAllPoints.Checked = false;
                        break;
                    case 2:
                        tsbNoPoint.Checked = false;
                        tsbUserDefined.Checked = false;
                        tsbAllPoints.Checked = true;
                        break;
                }


                // 模式1-4：防护区1、防护区2
                if (iDeviceType == 170)
                {
                    // Device type 170 is the only type offered operating modes 3 and 4 and a third
                    // protect field. Their radio buttons and pb_mode pictures are shown here and
                    // hidden in the else branch at the end.
                    rbOperateMode3.Visible = true;
                    rbOperateMode4.Visible = true;

                    pb_mode3.Visible = true;
                    pb_mode4.Visible = true;

                    // iOperateMode is zero-based: 0 checks rbOperateMode1 and 3 checks
                    // rbOperateMode4. Each mode loads its own A and B images into the two field
                    // buttons, and modes 2 and 3 add a C image on tsbProtectZone3.
                    if (iOperateMode == 0)
                    {
                        rbOperateMode1.Checked = true;

                        // The tooltip is set together with each image, so the hover text follows
                        // the mode.
                        tsbProtectField.Image = LS.Properties.Resources.模式1A;
                        tsbProtectField.ToolTipText = "防区1";

                        tsbAlarmField.Image = LS.Properties.Resources.模式1B;
                        tsbAlarmField.ToolTipText = "防区2";

                        // Modes 0 and 1 hide the third field button, so only iFieldSelected 0 and
                        // 1 are handled. Any other value leaves the field buttons, status text and
                        // colour swatch as they were.
                        tsbProtectZone3.Visible = false;

                        if (iFieldSelected == 0)
                        {
                            // The selected field's button is checked and the other two are
                            // cleared. The status strip shows the field's name, with tsslColor as
                            // a colour swatch. In mode 0, field 1 is DarkRed and field 2 is
                            // DarkOrange.
                            tsbProtectField.Checked = true;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区1";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else if (iFieldSelected == 1)
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = true;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区2";
                            tsslColor.BackColor = Color.DarkOrange;
                        }
                    }
                    else if (iOperateMode == 1)
                    {
                        // Mode 1 uses the same two-field selection as mode 0, but both fields get
                        // a DarkRed swatch.
                        rbOperateMode2.Checked = true;

                        tsbProtectField.Image = LS.Properties.Resources.模式2A;
                        tsbProtectField.ToolTipText = "防护区1";

                        tsbAlarmField.Image = LS.Properties.Resources.模式2B;
                        tsbAlarmField.ToolTipText = "防护区2";

                        tsbProtectZone3.Visible = false;

                        if (iFieldSelected == 0)
                        {
                            tsbProtectField.Checked = true;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区1";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else if (iFieldSelected == 1)
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = true;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区2";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                    }
                    else if (iOperateMode == 2)
                    {
                        rbOperateMode3.Checked = true;

                        tsbProtectField.Image = LS.Properties.Resources.模式3A;
                        tsbProtectField.ToolTipText = "防护区1";

                        tsbAlarmField.Image = LS.Properties.Resources.模式3B;
                        tsbAlarmField.ToolTipText = "防护区2";

                        // Mode 2 shows the third field button and sets its image and tooltip each
                        // time, since modes 0 and 1 hide it.
                        tsbProtectZone3.Visible = true;
                        tsbProtectZone3.Image = LS.Properties.Resources.模式3C;
                        tsbProtectZone3.ToolTipText = "防护区3";

                        if (iFieldSelected == 0)
                        {
                            tsbProtectField.Checked = true;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区1";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else if (iFieldSelected == 1)
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = true;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区2";
                            tsslColor.BackColor = Color.DarkOrange;
                        }
                        else
                        {
                            // This else covers iFieldSelected 2 and every value other than 0 and
                            // 1. A value such as 5 still selects and displays 防护区3.
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = true;
                            tsslField.Text = "防护区3";
                            // Mode 2 gives the three fields DarkRed, DarkOrange and Yellow.
                            tsslColor.BackColor = Color.Yellow;
                        }
                    }
                    else if (iOperateMode == 3)
                    {
                        // Mode 3 uses the same three-way selection as mode 2, including the
                        // catch-all for field 3, but every field shows DarkRed.
                        rbOperateMode4.Checked = true;

                        tsbProtectField.Image = LS.Properties.Resources.模式4A;
                        tsbProtectField.ToolTipText = "防护区1";

                        tsbAlarmField.Image = LS.Properties.Resources.模式4B;
                        tsbAlarmField.ToolTipText = "防护区2";

                        tsbProtectZone3.Visible = true;
                        tsbProtectZone3.Image = LS.Properties.Resources.模式4C;
                        tsbProtectZone3.ToolTipText = "防护区3";

                        if (iFieldSelected == 0)
                        {
                            tsbProtectField.Checked = true;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区1";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else if (iFieldSelected == 1)
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = true;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区2";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = true;
                            tsslField.Text = "防护区3";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                    }
                }
                else
                {
                    // Other device types hide modes 3 and 4 and the third field button, and handle
                    // only iOperateMode 0 and 1. A value of 2 or 3 matches neither branch, so the
                    // radio buttons and field images keep their earlier state.
                    rbOperateMode3.Visible = false;
                    rbOperateMode4.Visible = false;

                    tsbProtectZone3.Visible = false;

                    pb_mode3.Visible = false;
                    pb_mode4.Visible = false;

                    if (iOperateMode == 0)
                    {
                        rbOperateMode1.Checked = true;

                        tsbProtectField.Image = LS.Properties.Resources.模式1A;
                        tsbProtectField.ToolTipText = "防护区1";

                        tsbAlarmField.Image = LS.Properties.Resources.模式1B;
                        tsbAlarmField.ToolTipText = "防护区2";

                        // Unlike the device-170 path, there is no explicit test for 1 here. Any
                        // iFieldSelected other than 0, including 2, selects field 2, so a
                        // third-field selection left from a 170 device shows as 防护区2.
                        if (iFieldSelected == 0)
                        {
                            tsbProtectField.Checked = true;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区1";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = true;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区2";
                            tsslColor.BackColor = Color.DarkOrange;
                        }
                    }
                    else if (iOperateMode == 1)
                    {
                        // Mode 1 here matches mode 1 on device 170: both fields get a DarkRed
                        // swatch.
                        rbOperateMode2.Checked = true;

                        tsbProtectField.Image = LS.Properties.Resources.模式2A;
                        tsbProtectField.ToolTipText = "防护区1";

                        tsbAlarmField.Image = LS.Properties.Resources.模式2B;
                        tsbAlarmField.ToolTipText = "防护区2";

                        if (iFieldSelected == 0)
                        {
                            tsbProtectField.Checked = true;
                            tsbAlarmField.Checked = false;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区1";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                        else
                        {
                            tsbProtectField.Checked = false;
                            tsbAlarmField.Checked = true;
                            tsbProtectZone3.Checked = false;
                            tsslField.Text = "防护区2";
                            tsslColor.BackColor = Color.DarkRed;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Only the exception's message is shown, and nothing is rolled back. After a
                // failure the controls show a mix of refreshed and earlier values until the next
                // successful call.
                MessageBox.Show(err.Message);
            }
        }
        #endregion
    }
}
