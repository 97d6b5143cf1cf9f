/*
 * Handles panning, zooming, box selection, point deletion and field-set switching for the main
 * editing panel. Each field set keeps three zones in physical units (fsCurrent.pfProtectZone1..3),
 * mirrored as screen-space arrays pProtectField, pAlarmField and pProtectZone3. Panning shifts the
 * screen arrays directly, while zooming and switching sets rebuild them from the physical data
 * through PhysicsToScreen. SerializeNow is called before the scale or current set changes and
 * before an undo snapshot is taken. PointF.Empty marks a deleted point, so every shift loop skips
 * such entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// 转到新的区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btLeft_Click(object sender, EventArgs e)
        {
            // Selection indices refer to the pre-shift view, so the selection is dropped rather
            // than moved.
            alSelected.Clear();
            // This is the screen point one grid cell beyond the panel's right edge, which is where
            // the view would reach after a normal one-cell pan.
            PointF pt = new PointF(picMain.Width + ps.iGridWidth, 10);

            //计算偏移的像素点
            PointF pt2;
            double offset;

            // Near the physical limit of ±10000 the pan is clamped: the shift becomes the gap from
            // the right edge to the screen X of physical 10000, instead of a full grid cell.
            if (Math.Abs(ScreenToPhysics(pt).X) > 10000)
            {
                pt2 = new PointF(10000, 10);
                offset = PhysicsToScreen(pt2).X - picMain.Width;
            }
            else
                offset = ps.iGridWidth;
            
            // The origin, the centre and every cached screen point move by the same amount, so the
            // physical data never needs converting again.
            ps.iX0 -= (int)offset;
            iCenterX -= (float)offset;
            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (!pAlarmField[i].IsEmpty)
                    pAlarmField[i].X -= (float)offset;
                if (!pProtectField[i].IsEmpty)
                    pProtectField[i].X -= (float)offset;
                if (!pProtectZone3[i].IsEmpty)
                    pProtectZone3[i].X -= (float)offset;
            }
            if (alCopied.Count > 0)
            {
                for (int i = 0; i < alCopied.Count; i++)
                {
                    // The element is read out, shifted and stored back, so the shifted copy
                    // replaces the original entry in the list.
                    Selectedpoint sp = (Selectedpoint)alCopied[i];
                    sp.p.X -= (float)offset;
                    alCopied[i] = sp;
                }
            }
            // Tool 2 keeps its anchor points in screen coordinates, so they must follow the pan or
            // the rubber line would drift.
            if ((iToolType == 2) && (!pStart.IsEmpty))
            {
                pStart.X -= (float)offset;
                pNext.X -= (float)offset;
            }
            picMain.Invalidate();
        }

        /// <summary>
        /// Centre X is half the panel width (integer division) plus iX0, and centre Y is measured
        /// up from the bottom by iY0; e.g. width 800, iX0 0, height 600, iY0 50 gives (400, 550).
        /// </summary>
        private void CenterChanged()
        {
            try
            {
                //计算中心坐标
                iCenterX = picMain.Width / 2 + ps.iX0;
                iCenterY = picMain.Height - ps.iY0;

                //计算偏移的像素点
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // After the centre is recomputed, every non-empty point moves right by one
                    // grid width.
                    if (!pAlarmField[i].IsEmpty)
                    {
                        pAlarmField[i].X += ps.iGridWidth;
                    }
                    if (!pProtectField[i].IsEmpty)
                        pProtectField[i].X += ps.iGridWidth;
                    if (!pProtectZone3[i].IsEmpty)
                        pProtectZone3[i].X += ps.iGridWidth;
                }
                picMain.Invalidate();
            }
            catch (Exception)
            {
                // Any exception during the recomputation is reported to the user instead of being
                // thrown.
                MessageBox.Show("中心点偏移计算错误");
            }
        }

        private void tsbZoomout_Click(object sender, EventArgs e)
        {
            SerializeNow();
            // Halving is followed by rounding down to a multiple of 5 with a floor of 5; e.g. 25
            // halves to 12, 12/5.0 = 2.4 truncates to 2, giving 10.
            ps.iGridWidthReal /= 2;
            ps.iGridWidthReal = (int)(ps.iGridWidthReal/5.0)*5;
            if (ps.iGridWidthReal < 5) ps.iGridWidthReal = 5;
            RebuildPoints();
            // RebuildPoints made fresh screen arrays, so the tool's anchors are re-read by index
            // (iNext, iNoStart) from the array of the selected field.
            if (iToolType == 2 && !pStart.IsEmpty)
            {
                if (iFieldSelected == 0)
                {
                    pNext = pProtectField[iNext];
                    pStart = pProtectField[iNoStart];
                }
                else if (iFieldSelected == 1)
                {
                    pNext = pAlarmField[iNext];
                    pStart = pAlarmField[iNoStart];
                }
                else if (iFieldSelected == 2)
                {
                    pNext = pProtectZone3[iNext];
                    pStart = pProtectZone3[iNoStart];
                }

            }
            picMain.Invalidate();
        }

        private void tsbZoomin_Click(object sender, EventArgs e)
        {
            SerializeNow();
            // Zoom-in doubles without re-rounding and is capped at 500, so with 5 as the zoom-out
            // floor the real grid width stays within 5..500.
            ps.iGridWidthReal *= 2;
            if (ps.iGridWidthReal > 500) ps.iGridWidthReal = 500;
            RebuildPoints();
            if (iToolType == 2 && !pStart.IsEmpty)
            {
                if (iFieldSelected == 0)
                {
                    pNext = pProtectField[iNext];
                    pStart = pProtectField[iNoStart];
                }
                else if (iFieldSelected == 1)
                {
                    pNext = pAlarmField[iNext];
                    pStart = pAlarmField[iNoStart];
                }
                else if (iFieldSelected == 2)
                {
                    pNext = pProtectZone3[iNext];
                    pStart = pProtectZone3[iNoStart];
                }

            }
            picMain.Invalidate();
        }

        /// <summary>
        /// Discards the selection and allocates new screen arrays from the current field set, so
        /// earlier screen coordinates and indices into them no longer apply.
        /// </summary>
        private void RebuildPoints()
        {
            alSelected.Clear();
            // dScale ties the real grid width to the on-screen grid width; e.g. real 50 with a
            // 50-pixel grid gives 100, and PhysicsToScreen then uses the new scale.
            dScale = ps.iGridWidthReal * 100 / ps.iGridWidth;
            pAlarmField = new PointF[Program.iPointCount];
            pProtectField = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            for (int i = 0; i < Program.iPointCount; i++)
            {
                // Zone 1 maps to the protect array and zone 2 to the alarm array;
                // tsTxtName_SelectedIndexChanged uses the same pairing.
                pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
            }
        }

        #region 矩形选择

        /// <summary>
        /// Drawing errors are swallowed so a bad rectangle never stops the panel from painting.
        /// </summary>
        private void DrawSelectedRectangle(Graphics g)
        {
            try
            {
                Pen p = new Pen(Color.Blue, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(p, recSelected.X, recSelected.Y, recSelected.Width, recSelected.Height);
            }
            catch (System.Exception)
            {
            }
        }
        private void DrawSelectedPoints(Graphics g)
        {
            try
            {
                for (int i = 0; i < alSelected.Count; i++)
                {
                    Selectedpoint sp = (Selectedpoint)alSelected[i];
                    PointF pf = sp.p;

                    //计算点bounds
                    RectangleF rf = new RectangleF(pf.X - 3, pf.Y - 3, 6, 6);
                    g.DrawRectangle(new Pen(new SolidBrush(Color.Green), 3), rf.X, rf.Y, rf.Width, rf.Height);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 返回选中数量
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        private int GetSelectedPoints(PointF[] pts)
        {
            try
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // The test includes the rectangle's edges, so points lying on the border count
                    // as selected.
                    if (pts[i].X >= recSelected.Left && pts[i].X <= recSelected.Right && pts[i].Y >= recSelected.Top && pts[i].Y <= recSelected.Bottom)
                    {
                        Selectedpoint sp = new Selectedpoint();
                        sp.id = i;
                        sp.p = pts[i];
                        // Matches are appended to alSelected without clearing it, so repeated
                        // calls add to the existing selection and the returned count includes
                        // earlier entries.
                        alSelected.Add(sp);
                    }
                }
                // Delete and Copy are enabled only while something is selected.
                if (alSelected.Count > 0)
                {
                    tsbDelete.Enabled = true;
                    tsbCopy.Enabled = true;
                }
                else
                {
                    tsbDelete.Enabled = false;
                    tsbCopy.Enabled = false;
                }
                return alSelected.Count;
            }
            catch (System.Exception)
            {
                // Any exception, such as pts holding fewer than Program.iPointCount entries,
                // reports zero matches but leaves what was already added in alSelected.
                return 0;
            }
        }

        #endregion 矩形选择

        private void tsbRemove_Click(object sender, EventArgs e)
        {
        }

        #region 粘贴事件

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            //删除选中点(设置为空)
            if (alSelected.Count > 0)
            {
                Selectedpoint sp;
                for (int i = 0; i < alSelected.Count; i++)
                {
                    sp = (Selectedpoint)alSelected[i];
                    // Field 0 is the protect array, 1 the alarm array, and any other value falls
                    // through to zone 3.
                    if (iFieldSelected == 0)
                    {
                        pProtectField[sp.id] = PointF.Empty;
                    }
                    else if (iFieldSelected == 1)
                    {
                        pAlarmField[sp.id] = PointF.Empty;
                    }
                    else
                    {
                        pProtectZone3[sp.id] = PointF.Empty;
                    }
                }
                // The snapshot below is copied from fsCurrent after SerializeNow, so it records
                // whatever SerializeNow leaves in the physical arrays.
                bPointsEdited = true; SerializeNow();

                //Undo用
                //记录变更数据
                EditStep es = new EditStep();
                es.iFieldSelected = iFieldSelected;
                es.pProtect = new PointF[Program.iPointCount];
                es.pAlarm = new PointF[Program.iPointCount];
                es.pProtect3 = new PointF[Program.iPointCount];
                fsCurrent.pfProtectZone1.CopyTo(es.pProtect, 0);
                fsCurrent.pfProtectZone2.CopyTo(es.pAlarm, 0);
                fsCurrent.pfProtectZone3.CopyTo(es.pProtect3, 0);

                // Each of the four field sets has its own undo list and step index; an index above
                // 3 records no undo step.
                if (iCurrentFieldSet == 0)
                {
                    // A new edit after an undo drops the redo tail: with 5 steps and iCurrentStep1
                    // at 2, entries 4 and 3 are removed.
                    if (tsbRedo.Enabled)
                    {
                        int iC = alEdit1.Count;
                        for (int i = iC - 1; i > iCurrentStep1; i--)//清除当前Step至末
                        {
                            alEdit1.RemoveAt(i);
                        }
                        tsbRedo.Enabled = false;
                    }
                    // ArrayList.Add returns the new element's index, so the step pointer lands on
                    // this snapshot.
                    iCurrentStep1 = alEdit1.Add(es);
                }
                else if (iCurrentFieldSet == 1)
                {
                    if (tsbRedo.Enabled)
                    {
                        int iC = alEdit2.Count;
                        for (int i = iC - 1; i > iCurrentStep2; i--)//清除当前Step至末
                        {
                            alEdit2.RemoveAt(i);
                        }
                        tsbRedo.Enabled = false;
                    }
                    iCurrentStep2 = alEdit2.Add(es);
                }
                else if (iCurrentFieldSet == 2)
                {
                    if (tsbRedo.Enabled)
                    {
                        int iC = alEdit3.Count;
                        for (int i = iC - 1; i > iCurrentStep3; i--)//清除当前Step至末
                        {
                            alEdit3.RemoveAt(i);
                        }
                        tsbRedo.Enabled = false;
                    }
                    iCurrentStep3 = alEdit3.Add(es);
                }
                else if (iCurrentFieldSet == 3)
                {
                    if (tsbRedo.Enabled)
                    {
                        int iC = alEdit4.Count;
                        for (int i = iC - 1; i > iCurrentStep4; i--)//清除当前Step至末
                        {
                            alEdit4.RemoveAt(i);
                        }
                        tsbRedo.Enabled = false;
                    }
                    iCurrentStep4 = alEdit4.Add(es);
                }
                //Undo End

                bPointsEdited = true; bSaved = false;
                // Deleted indices are now empty, so the selection is cleared along with the Copy
                // button.
                alSelected.Clear();
                tsbCopy.Enabled = false;
                picMain.Invalidate();
            }

            // Delete is disabled even when nothing was selected, keeping the button in line with
            // the empty selection.
            tsbDelete.Enabled = false;
        }

        #endregion 粘贴事件

        private void tsTxtName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Serialising happens before fsCurrent can change, so the edits belong to the set
            // being left.
            SerializeNow();
            for (int i = 0; i < ps.alFieldSets.Count; i++)
            {
                FieldSet fs = (FieldSet)ps.alFieldSets[i];
                // The search does not stop at the first match, so with duplicate names the last
                // matching set becomes current; with no match, fsCurrent and the screen arrays are
                // left as they were.
                if (fs.field_Name == tsTxtName.Text)
                {
                    //选中的视野
                    iCurrentFieldSet = i;
                    fsCurrent = fs;
                    //修改控件位置
                    for (int j = 0; j < Program.iPointCount; j++)
                    {
                        // These writes reuse the existing arrays rather than allocating new ones
                        // as RebuildPoints does.
                        pAlarmField[j] = PhysicsToScreen(fsCurrent.pfProtectZone2[j]);
                        pProtectField[j] = PhysicsToScreen(fsCurrent.pfProtectZone1[j]);
                        pProtectZone3[j] = PhysicsToScreen(fsCurrent.pfProtectZone3[j]);
                    }
                }
            }
            //修改选中视野和选中按钮
            InitTools();
            // The main panel and all four preview panels repaint, since the current set shown in
            // each may have changed.
            picMain.Invalidate();
            picView1.Invalidate();
            picView2.Invalidate();
            picView3.Invalidate();
            picView4.Invalidate();
        }
    }
}
