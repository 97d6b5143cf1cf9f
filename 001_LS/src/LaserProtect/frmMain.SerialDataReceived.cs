/*
 * Drives a protection-zone editor from the main form. It rescales the drawing grid to fit a
 * rectangle, rebuilds the sixteen field sets and their undo histories, takes undo snapshots, and
 * projects the current field set's physical points onto the screen arrays that picMain paints. All
 * methods share the form's fields: ps holds the project's field sets and grid widths, fsCurrent
 * and iCurrentFieldSet pick the set being edited, and iOperateMode decides whether a third zone is
 * shown. The serial DataReceived handler reads device replies. Using iCommunictionMode and
 * progress counters set elsewhere, it waits until enough bytes are pending and passes the buffer
 * to the handler for that mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Management;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DraretraRadarDriver;
using System.IO.Ports;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        ///做面积放大缩小处理        
        public void adjustScale(RectangleF rec)
        {
            // Derives ps.iGridWidthReal from ps.iGridWidth so that rec fits the drawing area. It
            // takes the larger of a horizontal and a vertical ratio, scales the grid by it, and
            // rounds down to a multiple of 5. iDiff1 is the larger absolute horizontal extent of
            // rec, because the horizontal ratio is measured against half a picture dimension.
            double iDiff1;
            if (Math.Abs(rec.Left) > Math.Abs(rec.Right))
                iDiff1 = Math.Abs(rec.Left);
            else
                iDiff1 = Math.Abs(rec.Right);
            double iDiff2;
            if (Math.Abs(rec.Top) > Math.Abs(rec.Bottom))
                iDiff2 = Math.Abs(rec.Top);
            else
                iDiff2 = Math.Abs(rec.Bottom);
            double dRatio, dRatio_temp;
            // For each handled angle, the horizontal extent is divided by half of one picture
            // dimension less a 50-pixel margin. For 90 and -90 that dimension is the height and
            // the vertical budget uses the width; for 0 and 180 it is the other way round. Any
            // other angle skips the switch, and only the rounding below is applied to the old
            // value.
            switch(iRotateAngle)
            {                    
                case 90:
                    dRatio = iDiff1 / (picMain.Height / 2 - 50);
                    // The vertical ratio depends on where rec lies around zero. If it lies wholly
                    // at or below zero, only Top counts, against 380. If it spans zero, the larger
                    // of Bottom against width less 450 and Top against 380 wins. Otherwise only
                    // Bottom counts.
                    if (rec.Bottom <= 0 && rec.Top < 0)
                    {
                        dRatio_temp = Math.Abs(rec.Top) / 380;
                    }
                    else if (rec.Bottom > 0 && rec.Top <= 0)
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Width - 450);
                        if (dRatio_temp < Math.Abs(rec.Top) / 380)
                        {
                            dRatio_temp = Math.Abs(rec.Top) / 380;
                        }
                    }
                    else
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Width - 450);
                    }
                    // The larger ratio is kept so that both directions fit. A larger ratio means
                    // more real units per grid cell, so a bigger rectangle gives a wider real grid
                    // width.
                    if (dRatio < dRatio_temp)
                        dRatio = dRatio_temp;
                    ps.iGridWidthReal = (int)(ps.iGridWidth * dRatio);
                    break;
                // Worked example with a 1000 by 700 picture and rec Left -3000, Right 2000, Top
                // -500, Bottom 4000. dRatio is 3000 / (500 - 50) = 6.67. dRatio_temp is 4000 /
                // (700 - 250) = 8.89, which beats 500 / 180 = 2.78. With iGridWidth 100, the real
                // width is 888 before rounding.
                case 180:
                    dRatio = iDiff1 / (picMain.Width / 2 - 50);
                    if (rec.Bottom <= 0 && rec.Top < 0)
                    {
                        dRatio_temp = Math.Abs(rec.Top) / 180;
                    }
                    else if (rec.Bottom > 0 && rec.Top <= 0)
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                        if (dRatio_temp < Math.Abs(rec.Top) / 180)
                        {
                            dRatio_temp = Math.Abs(rec.Top) / 180;
                        }
                    }
                    else
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                    }
                    if (dRatio < dRatio_temp)
                        dRatio = dRatio_temp;
                    ps.iGridWidthReal = (int)(ps.iGridWidth * dRatio);
                    break;
                // Same arithmetic as the 90 case.
                case -90:
                    dRatio = iDiff1 / (picMain.Height / 2 - 50);
                    if (rec.Bottom <= 0 && rec.Top < 0)
                    {
                        dRatio_temp = Math.Abs(rec.Top) / 380;
                    }
                    else if (rec.Bottom > 0 && rec.Top <= 0)
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Width - 450);
                        if (dRatio_temp < Math.Abs(rec.Top) / 380)
                        {
                            dRatio_temp = Math.Abs(rec.Top) / 380;
                        }
                    }
                    else
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Width - 450);
                    }
                    if (dRatio < dRatio_temp)
                        dRatio = dRatio_temp;
                    ps.iGridWidthReal = (int)(ps.iGridWidth * dRatio);
                    break;
                // Same arithmetic as the 180 case, so the worked example above applies here too.
                case 0:
                    dRatio = iDiff1 / (picMain.Width / 2 - 50);
                    if (rec.Bottom <= 0 && rec.Top < 0)
                    {
                        dRatio_temp = Math.Abs(rec.Top) / 180;
                    }
                    else if (rec.Bottom > 0 && rec.Top <= 0)
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                        if (dRatio_temp < Math.Abs(rec.Top) / 180)
                        {
                            dRatio_temp = Math.Abs(rec.Top) / 180;
                        }
                    }
                    else
                    {
                        dRatio_temp = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                    }
                    if (dRatio < dRatio_temp)
                        dRatio = dRatio_temp;
                    ps.iGridWidthReal = (int)(ps.iGridWidth * dRatio);
                    break;
            }
            // Integer division floors to a multiple of 5, so 888 becomes 885. Any result below 5,
            // including zero, is set to 5, so the grid width is never left at zero.
            ps.iGridWidthReal = (ps.iGridWidthReal / 5) * 5;
            if (ps.iGridWidthReal == 0)
                ps.iGridWidthReal = 5;
        }

        /// <summary>
        /// Each pan button puts the plain arrow back on picMain when the pointer enters the button,
        /// replacing whatever cursor picMain was showing.
        /// </summary>
        private void btLeft_MouseEnter(object sender, EventArgs e)
        {
            picMain.Cursor = Cursors.Arrow;

        }

        private void btUp_MouseEnter(object sender, EventArgs e)
        {
            picMain.Cursor = Cursors.Arrow;
        }

        private void btRight_MouseEnter(object sender, EventArgs e)
        {
            picMain.Cursor = Cursors.Arrow;
        }

        private void btDown_MouseEnter(object sender, EventArgs e)
        {
            picMain.Cursor = Cursors.Arrow;
        }


        /// <summary>
        /// Opens the help window modally, so this handler returns only after that window is closed.
        /// </summary>
        private void tsnmHelp_Click(object sender, EventArgs e)
        {
            help newHelp = new help();
            newHelp.ShowDialog();
        }


        /// <summary>
        /// Resets the form's working state to defaults and creates an empty ProjectSerialize in ps.
        /// The drawing origin comes from picMain's size at the time of the call: horizontally
        /// centred and 200 pixels above the bottom edge. CurrentIP and CurrentSubNet must already
        /// exist with at least four entries each.
        /// </summary>
        private void InitialUserData()
        {
            ps = new ProjectSerialize();
            iDeviceType = 170;
            iOperateMode = 0;
            iCommunictionMode = 0;
            iCommunicationSelection = 1;
            iCoordinateMode = 0;
            iScanDrawMode = 1;//0为F，1为R
            iToolType = -1;
            iCenterX = this.picMain.Width / 2;
            iCenterY = this.picMain.Height - 200;
            bSaved = true;
            bCommunicating = false;
            bIpChanged = false; bIpConfiged = false; bConnecting = false;
            bOverTime = false; bUsbOut = false;
            iProgressValue = 0;
            // Counters for serial exchanges start at zero; iCount is the poll counter that the
            // DataReceived handler reuses in every waiting mode.
            iCount = 0; iSendCount = 0; iTimesToBreak = 0;
            strCurDevName = ""; strCurDevType = ""; strCurDevDescription = "";
            CurrentIP[0] = 192;
            CurrentIP[1] = 168;
            CurrentIP[2] = 0;
            CurrentIP[3] = 10;
            CurrentSubNet[0] = 0;
            CurrentSubNet[1] = 0;
            CurrentSubNet[2] = 0;
            CurrentSubNet[3] = 0;
        }
        #region//功能函数
        private void AllViewWindowsRefresh()
        {
        }
        /// <summary>
        /// Rebuilds the screen view of the current field set. It drops any selection and drag state
        /// and loads fsCurrent from ps.alFieldSets at iCurrentFieldSet. It then converts each of
        /// the first Program.iPointCount points of zones 1 and 2 with PhysicsToScreen, resets the
        /// tools and queues a repaint. Both the target and source arrays must hold at least that
        /// many points.
        /// </summary>
        private void smallViewPaint()
        {
            alSelected.Clear();
            pStart = PointF.Empty;
            pEnd = PointF.Empty;
            iNext = 0;
            iNoStart = 0;
            iNoEnd = 0;
            pMoveStart = PointF.Empty;
            pNext = Point.Empty;
            pNow = Point.Empty;
            fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
            for (int i = 0; i < Program.iPointCount; i++)
            {
                pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
               // The third zone is projected only in operate modes 2 and 3. In other modes its
               // screen points are cleared to PointF.Empty, so nothing from an earlier projection
               // stays in them.
               if(iOperateMode == 2 || iOperateMode == 3)
               {
                   pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
               }
               else
               {
                   pProtectZone3[i] = PointF.Empty;
               }
            }
            //调整过画图区域之后，工具箱统一置空
            InitTools();
            // Invalidate only marks picMain for repainting; the drawing happens later, when the
            // control processes its paint message on the UI thread.
            picMain.Invalidate();
        }

        /// <summary>
        /// Records an undo/redo snapshot of the current field set's three zones in the history list
        /// that belongs to iCurrentFieldSet. Fresh arrays receive copies of the PointF values, so
        /// later edits to fsCurrent's arrays leave the stored step unchanged. Each zone array may
        /// be no longer than Program.iPointCount, or CopyTo throws.
        /// </summary>
        private void saveRedoOrUndoStep()
        {
            EditStep stepEditField = new EditStep();
            stepEditField.pProtect = new PointF[Program.iPointCount];
            stepEditField.pAlarm = new PointF[Program.iPointCount];
            stepEditField.pProtect3 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone1.CopyTo(stepEditField.pProtect, 0);
            fsCurrent.pfProtectZone2.CopyTo(stepEditField.pAlarm, 0);
            fsCurrent.pfProtectZone3.CopyTo(stepEditField.pProtect3, 0);
            // Indexes 0 to 14 pick alEdit1 to alEdit15. Index 15 and any other value, including
            // out-of-range ones, fall to alEdit16. The value Add returns becomes that history's
            // current step.
            switch (iCurrentFieldSet)
            {
                case 0:
                    iCurrentStep1 = alEdit1.Add(stepEditField);
                    break;
                case 1:
                    iCurrentStep2 = alEdit2.Add(stepEditField);
                    break;
                case 2:
                    iCurrentStep3 = alEdit3.Add(stepEditField);
                    break;
                case 3:
                    iCurrentStep4 = alEdit4.Add(stepEditField);
                    break;
                case 4:
                    iCurrentStep5 = alEdit5.Add(stepEditField);
                    break;
                case 5:
                    iCurrentStep6 = alEdit6.Add(stepEditField);
                    break;
                case 6:
                    iCurrentStep7 = alEdit7.Add(stepEditField);
                    break;
                case 7:
                    iCurrentStep8 = alEdit8.Add(stepEditField);
                    break;
                case 8:
                    iCurrentStep9 = alEdit9.Add(stepEditField);
                    break;
                case 9:
                    iCurrentStep10 = alEdit10.Add(stepEditField);
                    break;
                case 10:
                    iCurrentStep11 = alEdit11.Add(stepEditField);
                    break;
                case 11:
                    iCurrentStep12 = alEdit12.Add(stepEditField);
                    break;
                case 12:
                    iCurrentStep13 = alEdit13.Add(stepEditField);
                    break;
                case 13:
                    iCurrentStep14 = alEdit14.Add(stepEditField);
                    break;
                case 14:
                    iCurrentStep15 = alEdit15.Add(stepEditField);
                    break;
                default:
                    iCurrentStep16 = alEdit16.Add(stepEditField);
                    break;
            }
        }

        /// <summary>
        /// Returns the index of the first field set whose caseset entry is enabled, scanning from
        /// zero. It returns -1 when none is enabled or there are no field sets. caseset is indexed
        /// in step with ps.alFieldSets, so it needs at least as many entries as there are field
        /// sets.
        /// </summary>
        private int getMinEnableFieldSetNumber()
        {
            int iMinFieldSetNumber = -1;
            for (int j = 0; j < ps.alFieldSets.Count; j++)
            {
                if (ps.caseset[j].bEnabled == true)
                {
                    iMinFieldSetNumber = j;
                    break;
                }
            }
            return iMinFieldSetNumber;
        }
        #endregion
        private void tsmDevice_DropDownOpened(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets iFieldSelected to 2 for the third-zone button, then clears the selection and tool
        /// state so nothing chosen in the previous zone carries over, and repaints.
        /// </summary>
        private void tsbProtectZone3_Click(object sender, EventArgs e)
        {
            iFieldSelected = 2;
            alSelected.Clear();
            InitTools();
            picMain.Invalidate();
        }

        /// <summary>
        /// Discards every field set and rebuilds the project with sixteen empty ones. Each is named
        /// with a Chinese ordinal and given six zeroed point arrays of Program.iPointCount entries.
        /// Sixteen matches the sixteen undo histories that saveRedoOrUndoStep chooses from.
        /// </summary>
        private void afterChangeOperateModeProtectZoneInitial()
        {
            ps.alFieldSets.Clear();
            FieldSet fs1 = new FieldSet();
            fs1.field_Name = "区域组一";
            fs1.pfProtectZone2 = new PointF[Program.iPointCount];
            fs1.pfProtectZone1 = new PointF[Program.iPointCount];
            fs1.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs1.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs1.pfProtectZone3 = new PointF[Program.iPointCount];
            fs1.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs1);
            FieldSet fs2 = new FieldSet();
            fs2.field_Name = "区域组二";
            fs2.pfProtectZone2 = new PointF[Program.iPointCount];
            fs2.pfProtectZone1 = new PointF[Program.iPointCount];
            fs2.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs2.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs2.pfProtectZone3 = new PointF[Program.iPointCount];
            fs2.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs2);
            FieldSet fs3 = new FieldSet();
            fs3.field_Name = "区域组三";
            fs3.pfProtectZone2 = new PointF[Program.iPointCount];
            fs3.pfProtectZone1 = new PointF[Program.iPointCount];
            fs3.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs3.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs3.pfProtectZone3 = new PointF[Program.iPointCount];
            fs3.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs3);
            FieldSet fs4 = new FieldSet();
            fs4.field_Name = "区域组四";
            fs4.pfProtectZone2 = new PointF[Program.iPointCount];
            fs4.pfProtectZone1 = new PointF[Program.iPointCount];
            fs4.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs4.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs4.pfProtectZone3 = new PointF[Program.iPointCount];
            fs4.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs4);
            FieldSet fs5 = new FieldSet();
            fs5.field_Name = "区域组五";
            fs5.pfProtectZone2 = new PointF[Program.iPointCount];
            fs5.pfProtectZone1 = new PointF[Program.iPointCount];
            fs5.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs5.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs5.pfProtectZone3 = new PointF[Program.iPointCount];
            fs5.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs5);
            FieldSet fs6 = new FieldSet();
            fs6.field_Name = "区域组六";
            fs6.pfProtectZone2 = new PointF[Program.iPointCount];
            fs6.pfProtectZone1 = new PointF[Program.iPointCount];
            fs6.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs6.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs6.pfProtectZone3 = new PointF[Program.iPointCount];
            fs6.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs6);
            FieldSet fs7 = new FieldSet();
            fs7.field_Name = "区域组七";
            fs7.pfProtectZone2 = new PointF[Program.iPointCount];
            fs7.pfProtectZone1 = new PointF[Program.iPointCount];
            fs7.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs7.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs7.pfProtectZone3 = new PointF[Program.iPointCount];
            fs7.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs7);
            FieldSet fs8 = new FieldSet();
            fs8.field_Name = "区域组八";
            fs8.pfProtectZone2 = new PointF[Program.iPointCount];
            fs8.pfProtectZone1 = new PointF[Program.iPointCount];
            fs8.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs8.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs8.pfProtectZone3 = new PointF[Program.iPointCount];
            fs8.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs8);
            FieldSet fs9 = new FieldSet();
            fs9.field_Name = "区域组九";
            fs9.pfProtectZone2 = new PointF[Program.iPointCount];
            fs9.pfProtectZone1 = new PointF[Program.iPointCount];
            fs9.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs9.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs9.pfProtectZone3 = new PointF[Program.iPointCount];
            fs9.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs9);
            FieldSet fs10 = new FieldSet();
            fs10.field_Name = "区域组十";
            fs10.pfProtectZone2 = new PointF[Program.iPointCount];
            fs10.pfProtectZone1 = new PointF[Program.iPointCount];
            fs10.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs10.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs10.pfProtectZone3 = new PointF[Program.iPointCount];
            fs10.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs10);
            FieldSet fs11 = new FieldSet();
            fs11.field_Name = "区域组十一";
            fs11.pfProtectZone2 = new PointF[Program.iPointCount];
            fs11.pfProtectZone1 = new PointF[Program.iPointCount];
            fs11.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs11.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs11.pfProtectZone3 = new PointF[Program.iPointCount];
            fs11.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs11);
            FieldSet fs12 = new FieldSet();
            fs12.field_Name = "区域组十二";
            fs12.pfProtectZone2 = new PointF[Program.iPointCount];
            fs12.pfProtectZone1 = new PointF[Program.iPointCount];
            fs12.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs12.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs12.pfProtectZone3 = new PointF[Program.iPointCount];
            fs12.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs12);
            FieldSet fs13 = new FieldSet();
            fs13.field_Name = "区域组十三";
            fs13.pfProtectZone2 = new PointF[Program.iPointCount];
            fs13.pfProtectZone1 = new PointF[Program.iPointCount];
            fs13.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs13.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs13.pfProtectZone3 = new PointF[Program.iPointCount];
            fs13.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs13);
            FieldSet fs14 = new FieldSet();
            fs14.field_Name = "区域组十四";
            fs14.pfProtectZone2 = new PointF[Program.iPointCount];
            fs14.pfProtectZone1 = new PointF[Program.iPointCount];
            fs14.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs14.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs14.pfProtectZone3 = new PointF[Program.iPointCount];
            fs14.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs14);
            FieldSet fs15 = new FieldSet();
            fs15.field_Name = "区域组十五";
            fs15.pfProtectZone2 = new PointF[Program.iPointCount];
            fs15.pfProtectZone1 = new PointF[Program.iPointCount];
            fs15.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs15.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs15.pfProtectZone3 = new PointF[Program.iPointCount];
            fs15.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs15);
            FieldSet fs16 = new FieldSet();
            fs16.field_Name = "区域组十六";
            fs16.pfProtectZone2 = new PointF[Program.iPointCount];
            fs16.pfProtectZone1 = new PointF[Program.iPointCount];
            fs16.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fs16.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fs16.pfProtectZone3 = new PointF[Program.iPointCount];
            fs16.pfAllProtectZone3 = new PointF[Program.iPointCount];
            ps.alFieldSets.Add(fs16);
            //针对每个场组要初始化数组大小
            fsCurrent = new FieldSet();
            // fsCurrent is a separate new object, not one of the sixteen entries added above. Its
            // name is built from iCurrentFieldSet, so index 2 gives 区域组3, with an Arabic digit
            // instead of the ordinal used in the list.
            fsCurrent.field_Name = "区域组" + (iCurrentFieldSet + 1).ToString();
            fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
            fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
            // The screen-side arrays are reallocated at the same size, so smallViewPaint can fill
            // indexes 0 to Program.iPointCount - 1.
            pProtectField = new PointF[Program.iPointCount];
            pProtectAll = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pAlarmAll = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            pProtectZone3All = new PointF[Program.iPointCount];
            recSelected = new RectangleF();
            // bSaved is cleared because the rebuilt project no longer matches anything saved.
            // bPointsEdited starts false for the new sets.
            bSaved = false;
            bPointsEdited = false;
            //初始化框选数据
            iNoStart = 0;
            iNoEnd = 0;
            pNow = Point.Empty;
            pNext = Point.Empty;
            pStart = PointF.Empty;
            pEnd = PointF.Empty;
            pPieStart = Point.Empty;
            pPieEnd = Point.Empty;
            bMovePoint = false;
            pMoveStart = Point.Empty;
            alSelected.Clear();
            // The copy buffer and all sixteen histories are emptied, because their snapshots
            // belong to the discarded field sets.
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
            // A step index of -1 marks a history that has no current step yet.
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

        #region "串口通信部分"
//串口接收
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)//
        {
            // Handles each serial DataReceived event. SerialPort raises it on a worker thread, not
            // the UI thread, so every sleep below blocks only that thread. Any exception from
            // reading or from a per-mode handler is caught and dropped, and the event simply ends.
            try
            {
                #region
                //读取时的逻辑判断，一定有一个正确的数据，由于数据流问题会继续读，所以在发送数据之后如果读到数据就让系统停住。
                //注意循环叠加问题，进入方式需要多种方式，应该有相应的标志位。
#endregion
                iSendCount++;
                // iSendCount above counts every event, including those ignored here. When bDone,
                // bCancel or bUsbOut is set, the handler waits one second and returns without
                // reading, so pending bytes stay in the port's buffer for the next event.
                if (bDone || bCancel || bUsbOut)
                {
                    Thread.Sleep(1000);
                    return;
                }
                // Every reply is read into a buffer of at least 1200 bytes, grown to hold all bytes
                // pending at this point; the longest wait below is for 1090 bytes.
                int pos = serialPort1.BytesToRead;
                byte[] data = new byte[Math.Max(1200, pos)];

                // Each handler receives the whole buffer, not the byte count; positions past what
                // Read stored stay zero. Modes 1, 2, 7, 8 and 9 read whatever has arrived at once.
                // Modes 3 to 6 first poll BytesToRead until enough bytes are pending or ten polls
                // pass. They then reset the shared iCount so the next event starts its own count.
                switch (iCommunictionMode)
                {
                    case 1:
                        serialPort1.Read(data, 0, pos);
                        SerialPortBuildConnection(data);
                        break;
                    case 2:
                        serialPort1.Read(data, 0, pos);
                        // Mode 2 reads the reply and drops it, then empties the receive buffer, so
                        // nothing pending reaches a later event.
                        serialPort1.DiscardInBuffer();
                        break;
                    case 3:
                        // Download waits for 8 bytes, polling with 1 ms sleeps for at most ten
                        // polls, then reads whatever is there. Operate modes 0 and 1 go to
                        // serialPortDownload1 and every other mode to serialPortDownload2.
                        if (iOperateMode == 0 || iOperateMode == 1)
                        {
                            while (pos < 8 && iCount < 10)
                            {
                                Thread.Sleep(1);
                                iCount++;
                                pos = serialPort1.BytesToRead;
                            }
                            iCount = 0;
                            serialPort1.Read(data, 0, pos);
                            serialPortDownload1(data);
                        }
                        else
                        {
                            while (pos < 8 && iCount < 10)
                            {
                                Thread.Sleep(1);
                                iCount++;
                                pos = serialPort1.BytesToRead;
                            }
                            iCount = 0;
                            serialPort1.Read(data, 0, pos);
                            serialPortDownload2(data);
                        }
                        break;
                    case 4:
                        // Upload first blocks, with no time limit, until bShow is true, checking
                        // every 100 ms; nothing in this handler sets bShow.
                        while (!bShow)
                        {
                            Thread.Sleep(100);
                        }
                        // While iProgressValue is below iInfoIsSupportIntenBit, the handler waits
                        // for an 8-byte reply; after that it waits for 1086 bytes. For example,
                        // with iInfoIsSupportIntenBit at 3, progress 0 to 2 waits for 8 bytes and
                        // progress 3 onward for 1086. Either wait is at most ten 100 ms polls,
                        // about one second.
                        if (iProgressValue < iInfoIsSupportIntenBit)
                        {
                            while (pos < 8 && iCount < 10) { Thread.Sleep(100); iCount++; pos = serialPort1.BytesToRead; }
                        }
                        else
                        {
                            while (pos <1086 && iCount < 10) { Thread.Sleep(100); iCount++; pos = serialPort1.BytesToRead; }
                        }
                        iCount = 0;
                        serialPort1.Read(data, 0, pos);
                        serialPortUpload(data);
                        break;
                    case 5://miniBoundaryScan
                        // At progress steps 0 and 2 the handler waits for 8 bytes, polling every
                        // 10 ms for about 100 ms. At any other step it waits up to about a second
                        // for 1090 bytes.
                        if (iProgressValue == 0 || iProgressValue == 2)
                        {
                            while (pos < 8 && iCount < 10)
                            {
                                Thread.Sleep(10);
                                iCount++;
                                pos = serialPort1.BytesToRead;
                            }
                        }
                        else
                        {
                            while (pos < 1090 && iCount < 10)
                            {
                                Thread.Sleep(100);
                                iCount++;
                                pos = serialPort1.BytesToRead;
                            }
                        }
                        iCount = 0;
                        serialPort1.Read(data, 0, pos);
                        serialPortMiniBoundaryScan(data);
                        break;
                    case 6:
                        // This mode always waits for the large 1090-byte reply, with the same
                        // ten-poll, 100 ms limit as mode 5's large reply.
                        while (pos < 1090 && iCount < 10)
                        {
                            Thread.Sleep(100);
                            iCount++;
                            pos = serialPort1.BytesToRead;
                        }
                        iCount = 0;
                        serialPort1.Read(data, 0, pos);
                        serialPortBoundaryScanDataHandle(data);
                        break;
                    // Modes 7 to 9 pass the bytes on at once without waiting for a full reply. Any
                    // other mode, including 0, reads nothing and leaves the bytes pending in the
                    // port.
                    case 7:
                        serialPort1.Read(data, 0, pos);
                        serialPortRealTimeDetectReadConfig(data);
                        break;
                    case 8:
                        serialPort1.Read(data, 0, pos);
                        serialPortRealTimeDetectDataHandle(data);
                        break;
                    case 9:
                        serialPort1.Read(data, 0, pos);
                        serialPortDisconnect(data);
                        break;
                    default:
                        break;
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}
