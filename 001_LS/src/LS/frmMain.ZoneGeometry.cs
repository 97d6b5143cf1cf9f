/*
 * Draws zone polygons around a center point and converts mouse positions to and from angle-indexed
 * point arrays, where each slot is one Program.dAngleResolution step counted from -45 degrees.
 * getAngel turns a screen position into a snapped angle, getAngleID turns that angle into a slot
 * index, and getPoint clamps the radius and converts an angle back into a screen point. The
 * InsertLine overloads and the pie start/end setters build on these helpers and share form state
 * such as pStart, pEnd, iNoStart, iNoEnd, dAngel and the pie points. All of the coordinate math
 * follows iRotateAngle, and most methods catch exceptions and show a message box instead of
 * throwing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.OleDb;

namespace LS
{
    public partial class frmMain : Form
    {
        #region 绘制所有区域
        /// <summary>
        /// Splits each of pProtectField, pAlarmField and pProtectZone3 into at most two fan
        /// polygons anchored at the center, then draws all of them with 50% alpha fills. The
        /// colours and the drawing order depend on iFieldSelected and iOperateMode. Because the
        /// fills are translucent, polygons drawn later show on top of earlier ones.
        /// </summary>
        private void DrawAllField(Graphics g)
        {
            try
            {
                ArrayList pts1 = new ArrayList();
                ArrayList pts2 = new ArrayList();
                ArrayList pts3 = new ArrayList();
                ArrayList pts4 = new ArrayList();
                ArrayList pts5 = new ArrayList();
                ArrayList pts6 = new ArrayList();
                Color colorAlarm;
                SolidBrush brush;
                int iSetNr1;
                int iSetNr2;
                int iSetNr3;
                int iSetNr4;
                int iSetNr5;
                int iSetNr6;
                PointF[] tmpptFieldsetAlarm;
                PointF[] tmpptFieldsetAlarmZone2;
                PointF[] tmpptFieldsetProtect;
                PointF[] tmpptFieldsetProtectZone2;
                PointF[] tmpptFieldsetProtectZone3;
                PointF[] tmpptFieldsetProtectZone3Zone2;
                // ii, jj and kk hold the last non-empty index added to the first polygon of each
                // source array; -1 means nothing has been added yet.
                int ii = -1;
                int jj = -1;
                int kk = -1;
                // Once a break flag is set, every later non-empty point of that array goes to its
                // second polygon, so each array yields at most two polygons.
                bool bBreak1 = false;
                bool bBreak2 = false;
                bool bBreak3 = false;

                // Every polygon starts at the center, so a polygon with only one array point still
                // has two vertices and closes back to the center.
                pts1.Add(new PointF(iCenterX, iCenterY));
                pts2.Add(new PointF(iCenterX, iCenterY));
                pts3.Add(new PointF(iCenterX, iCenterY));
                pts4.Add(new PointF(iCenterX, iCenterY));
                pts5.Add(new PointF(iCenterX, iCenterY));
                pts6.Add(new PointF(iCenterX, iCenterY));

                // Point.IsEmpty is true only for (0,0), so slots cleared to PointF.Empty are
                // skipped as gaps.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (!pProtectField[i].IsEmpty)
                    {
                        if (!bBreak1)
                        {
                            // The first non-empty point always opens the first polygon.
                            if (ii == -1)
                            {
                                ii = i;
                                pts1.Add(pProtectField[i]);
                            }
                            else if (i - ii < 360)
                            {
                                ii = i;
                                pts1.Add(pProtectField[i]);
                            }
                            else
                            {
                                // A gap of 360 or more indices starts the second polygon. For
                                // example, non-empty slots 10, 11, 400 and 401 give center-10-11
                                // and center-400-401, because 400 - 11 = 389.
                                bBreak1 = true;
                                pts4.Add(pProtectField[i]);
                            }
                        }
                        else
                        {
                            // After the break, points are not tested for gaps again, so a third
                            // separated run is merged into the second polygon.
                            pts4.Add(pProtectField[i]);
                        }
                    }
                    // Same split as above, applied to pAlarmField with jj and bBreak2, feeding
                    // pts2 and pts5.
                    if (!pAlarmField[i].IsEmpty)
                    {
                        if (!bBreak2)
                        {
                            if (jj == -1)
                            {
                                jj = i;
                                pts2.Add(pAlarmField[i]);
                            }
                            else if (i - jj < 360)
                            {
                                jj = i;
                                pts2.Add(pAlarmField[i]);
                            }
                            else
                            {
                                bBreak2 = true;
                                pts5.Add(pAlarmField[i]);
                            }
                        }
                        else
                        {
                            pts5.Add(pAlarmField[i]);
                        }
                    }
                    // Same split for pProtectZone3 with kk and bBreak3, feeding pts3 and pts6.
                    if (!pProtectZone3[i].IsEmpty)
                    {
                        if (!bBreak3)
                        {
                            if (kk == -1)
                            {
                                kk = i;
                                pts3.Add(pProtectZone3[i]);
                            }
                            else if (i - kk < 360)
                            {
                                kk = i;
                                pts3.Add(pProtectZone3[i]);
                            }
                            else
                            {
                                bBreak3 = true;
                                pts6.Add(pProtectZone3[i]);
                            }
                        }
                        else
                        {
                            pts6.Add(pProtectZone3[i]);
                        }
                    }
                }

                // Each count includes the center point, so a count of 1 means the array had no
                // non-empty slot.
                iSetNr1 = pts1.Count;
                iSetNr2 = pts2.Count;
                iSetNr3 = pts3.Count;
                iSetNr4 = pts4.Count;
                iSetNr5 = pts5.Count;
                iSetNr6 = pts6.Count;

                // The array names do not follow the sources: pts1 (pProtectField) fills
                // tmpptFieldsetAlarm and pts2 (pAlarmField) fills tmpptFieldsetProtect, and the
                // drawing below uses these arrays.
                tmpptFieldsetAlarm = new PointF[iSetNr1];
                tmpptFieldsetAlarmZone2 = new PointF[iSetNr4];
                tmpptFieldsetProtect = new PointF[iSetNr2];
                tmpptFieldsetProtectZone2 = new PointF[iSetNr5];
                tmpptFieldsetProtectZone3 = new PointF[iSetNr3];
                tmpptFieldsetProtectZone3Zone2 = new PointF[iSetNr6];

                // The ArrayList items are boxed, so each one is unboxed into a typed PointF array
                // for the GDI+ polygon calls.
                for (int i = 0; i < iSetNr1; i++)
                {
                    tmpptFieldsetAlarm[i] = (PointF)pts1[i];
                }

                for (int i = 0; i < iSetNr4; i++)
                {
                    tmpptFieldsetAlarmZone2[i] = (PointF)pts4[i];
                }

                for (int i = 0; i < iSetNr2; i++)
                {
                    tmpptFieldsetProtect[i] = (PointF)pts2[i];
                }

                for (int i = 0; i < iSetNr5; i++)
                {
                    tmpptFieldsetProtectZone2[i] = (PointF)pts5[i];
                }

                for (int i = 0; i < iSetNr3; i++)
                {
                    tmpptFieldsetProtectZone3[i] = (PointF)pts3[i];
                }

                for (int i = 0; i < iSetNr6; i++)
                {
                    tmpptFieldsetProtectZone3Zone2[i] = (PointF)pts6[i];
                }

                // Antialiasing applies to every outline and fill drawn after this point.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // With selection 0, the pProtectField polygons are drawn last in dark red so they
                // sit above the grey polygons.
                if (iFieldSelected == 0)//警报区
                {
                    // pProtectZone3 polygons appear only in operating modes 2 and 3, under every
                    // selection.
                    if (iOperateMode == 2 || iOperateMode == 3)
                    {
                        // The polygon is drawn only when the array contributed at least one point
                        // besides the center.
                        if (iSetNr3 > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3);
                            colorAlarm = Color.FromArgb(128, Color.Gray);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3);
                        }
                        if (iSetNr6 > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3Zone2);
                            colorAlarm = Color.FromArgb(128, Color.Gray);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3Zone2);
                        }
                    }
                    if (iSetNr2 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtect);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetProtect);
                    }
                    if (iSetNr5 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone2);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetProtectZone2);
                    }
                    // These two polygons come from pProtectField (see the array mapping above) and
                    // are the highlighted ones for this selection.
                    if (iSetNr1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetAlarm);
                        colorAlarm = Color.FromArgb(128, Color.DarkRed);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetAlarm);
                    }
                    if (iSetNr4 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetAlarmZone2);
                        colorAlarm = Color.FromArgb(128, Color.DarkRed);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetAlarmZone2);
                    }
                }
                else if (iFieldSelected == 1)//预警区
                {
                    // With selection 1, pProtectField is grey and pAlarmField is highlighted: dark
                    // orange in modes 0 and 2, and dark red in any other mode.
                    if (iSetNr1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetAlarm);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetAlarm);
                    }
                    if (iSetNr4 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetAlarmZone2);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetAlarmZone2);
                    }
                    if (iOperateMode == 2 || iOperateMode == 3)
                    {
                        if (iSetNr3 > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3);
                            colorAlarm = Color.FromArgb(128, Color.Gray);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3);
                        }
                        if (iSetNr6 > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3Zone2);
                            colorAlarm = Color.FromArgb(128, Color.Gray);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3Zone2);
                        }
                    }
                    // pAlarmField polygons are drawn after the grey ones, so the highlight is on
                    // top.
                    if (iSetNr2 > 1)
                    {
                        if (iOperateMode == 0 || iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtect);
                            colorAlarm = Color.FromArgb(128, Color.DarkOrange);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtect);
                        }
                        else
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtect);
                            colorAlarm = Color.FromArgb(128, Color.DarkRed);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtect);
                        }
                    }
                    if (iSetNr5 > 1)
                    {
                        if (iOperateMode == 0 || iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone2);
                            colorAlarm = Color.FromArgb(128, Color.DarkOrange);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone2);
                        }
                        else
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone2);
                            colorAlarm = Color.FromArgb(128, Color.DarkRed);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone2);
                        }
                    }
                }
                else if (iFieldSelected == 2)//扇形区
                {
                    // With selection 2, both pProtectField and pAlarmField are grey and only
                    // pProtectZone3 is highlighted.
                    if (iSetNr1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetAlarm);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetAlarm);
                    }
                    if (iSetNr4 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetAlarmZone2);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetAlarmZone2);
                    }
                    if (iSetNr2 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtect);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetProtect);
                    }
                    if (iSetNr5 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone2);
                        colorAlarm = Color.FromArgb(128, Color.Gray);
                        brush = new SolidBrush(colorAlarm);
                        g.FillPolygon(brush, tmpptFieldsetProtectZone2);
                    }
                    if (iSetNr3 > 1)
                    {
                        // Mode 2 fills pProtectZone3 yellow and mode 3 fills it dark red; in any
                        // other mode it is not drawn at all.
                        if (iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3);
                            colorAlarm = Color.FromArgb(128, Color.Yellow);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3);
                        }
                        else if (iOperateMode == 3)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3);
                            colorAlarm = Color.FromArgb(128, Color.DarkRed);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3);
                        }
                    }
                    if (iSetNr6 > 1)
                    {
                        if (iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3Zone2);
                            colorAlarm = Color.FromArgb(128, Color.Yellow);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3Zone2);
                        }
                        else if (iOperateMode == 3)
                        {
                            g.DrawPolygon(Pens.DarkGray, tmpptFieldsetProtectZone3Zone2);
                            colorAlarm = Color.FromArgb(128, Color.DarkRed);
                            brush = new SolidBrush(colorAlarm);
                            g.FillPolygon(brush, tmpptFieldsetProtectZone3Zone2);
                        }
                    }
                }
                // Any exception during splitting or drawing falls through to the message box, and
                // nothing is rethrown.
                return;
            }
            catch (Exception)
            {
                MessageBox.Show("绘制所有区域错误！");
            }
        }
        #endregion

        #region 获取角度ID号
        /// <summary>
        /// Converts an angle in degrees into a slot index by rounding (angle + 45) / resolution to
        /// the nearest step, with an exact half rounding down. For example, with a resolution of
        /// 0.5, angle 10.3 gives 55.3 / 0.5 = 110.6, truncated to 110; the remainder 0.3 is greater
        /// than 0.25, so the result is 111.
        /// </summary>
        private int getAngleID(double dAngle)
        {
            int iAngleCount = 0;
            // The +45 offset makes -45 degrees index 0. The cast truncates toward zero, so angles
            // below -45 would not round the same way.
            iAngleCount = (int)((dAngle + 45) / Program.dAngleResolution);
            // The remainder is compared with half a step, turning truncation into
            // round-to-nearest.
            if (dAngle + 45 - (iAngleCount * Program.dAngleResolution) > Program.dAngleResolution / 2)
            {
                iAngleCount++;
            }
            return iAngleCount;
        }
        #endregion

        #region 获取角度值
        /// <summary>
        /// Returns the angle of (x, y) around the center in degrees, in the range [-45, 315),
        /// snapped to the nearest resolution step. It returns 0 after an error.
        /// </summary>
        private double getAngel(float x, float y)
        {
            try
            {
                double angle = 0;
                // Each rotation swaps or negates the axes so that the angle is measured in the
                // unrotated frame that getPoint and the pie setters convert back from. Any other
                // iRotateAngle value leaves the angle at 0.
                switch (iRotateAngle)
                {
                    case 0:
                        // Screen Y grows downward, so centerY - y makes counter-clockwise angles
                        // positive.
                        angle = 180 * Math.Atan2(iCenterY - y, x - iCenterX) / Math.PI;
                        break;
                    case -90:
                        angle = 180 * Math.Atan2(iCenterX - x, iCenterY - y) / Math.PI;
                        break;
                    case 180:
                        angle = 180 * Math.Atan2(-iCenterY + y, -x + iCenterX) / Math.PI;
                        break;
                    case 90:
                        angle = 180 * Math.Atan2(-iCenterX + x, -iCenterY + y) / Math.PI;
                        break;
                }
                // The angle is first normalised to [0, 360), and then 315 and above is shifted to
                // negative so that the range starts at -45 like the slot indices.
                if (angle < 0) angle = angle + 360;
                if (angle >= 315) angle -= 360;
                // This uses the same rounding as getAngleID, then converts the index back to
                // degrees so that the result lies exactly on a slot angle.
                int ii = (int)((angle + 45) / Program.dAngleResolution);
                if (angle + 45 - ii * Program.dAngleResolution > Program.dAngleResolution / 2) ii++;
                angle = ii * Program.dAngleResolution - 45;
                // Rounding can push an angle just below 315 up to 315. For example, with a
                // resolution of 0.5, 314.9 gives index 720 and 720 * 0.5 - 45 = 315, so it wraps
                // to -45.
                if (angle == 315)
                {
                    angle = -45;
                }
                return angle;
            }
            catch (Exception)
            {
                MessageBox.Show("角度计算错误！");
                // Callers cannot tell this 0 from a real angle of 0 degrees.
                return 0;
            }
        }
        #endregion

        #region 获取当前选中区域坐标
        /// <summary>
        /// Returns PointF.Empty for any input.
        /// </summary>
        private PointF getCurrentSelectedPointF(Point p)
        {
            return PointF.Empty;
        }
        #endregion

        #region 计算点距圆点的坐标
        /// <summary>
        /// Turns a clicked position into the point stored for a slot. It measures the distance from
        /// the center, caps it by device type, operating mode and selected field, rejects points
        /// inside the dead radius, and rebuilds the point at the given angle with that distance. It
        /// returns PointF.Empty when the point is rejected.
        /// </summary>
        private PointF getPoint(double angel, float x, float y)
        {
            try
            {
                PointF p = PointF.Empty;
                double dDeadLength = 0;
                // The radius is in screen units. It is compared with the limits below after
                // scaling by dScale / 100.
                double radiu = Math.Sqrt(Math.Pow(x - iCenterX, 2) + Math.Pow(y - iCenterY, 2));

                // Only device types 170 and 58 have limits; for any other value the radius is left
                // as measured.
                if (iDeviceType == 170)
                {
                    if (iOperateMode == 0)//直线
                    {
                        if (iFieldSelected == 0)//警报
                        {
                            // A radius over the limit is cut to limit * 100 / dScale. For example,
                            // with dScale 200 and a limit of 1000, a 600-unit radius scales to
                            // 1200 and is cut to 500.
                            if (radiu * dScale / 100 > 1000)
                            {
                                radiu = 1000 * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 1)//预警
                        {
                            if (radiu * dScale / 100 > 2000)
                            {
                                radiu = 2000 * 100 / dScale;
                            }
                        }
                    }
                    else if (iOperateMode == 1)//扇形
                    {
                        if (radiu * dScale / 100 > 1000)
                        {
                            radiu = 1000 * 100 / dScale;
                        }
                    }
                    else if (iOperateMode == 2)//独立
                    {
                        if (iFieldSelected == 0)//警报
                        {
                            if (radiu * dScale / 100 > 1000)
                            {
                                radiu = 1000 * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 1)//预警
                        {
                            if (radiu * dScale / 100 > 2000)
                            {
                                radiu = 2000 * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 2)//扇形
                        {
                            if (radiu * dScale / 100 > 3000)
                            {
                                radiu = 3000 * 100 / dScale;
                            }
                        }
                    }
                    else
                    {
                        if (radiu * dScale / 100 > 1000)
                        {
                            radiu = 1000 * 100 / dScale;
                        }
                    }
                }
                else if (iDeviceType == 58)
                {
                    if (iOperateMode == 0)//直线
                    {
                        if (iFieldSelected == 0)//警报
                        {
                            if (radiu * dScale / 100 > 300)
                            {
                                radiu = 300 * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 1)//预警
                        {
                            if (radiu * dScale / 100 > 600)
                            {
                                radiu = 600 * 100 / dScale;
                            }
                        }
                    }
                    else if (iOperateMode == 1)//扇形
                    {
                        if (radiu * dScale / 100 > 300)
                        {
                            radiu = 300 * 100 / dScale;
                        }
                    }
                }
                // The dead radius is scaled the same way as the limits, so a click closer to the
                // center than ps.dRadiusDead, after scaling, produces no point.
                dDeadLength = ps.dRadiusDead * 100 / dScale;
                // Callers treat an empty result as "ignore this click".
                if (radiu < dDeadLength) return PointF.Empty;
                // Angles between the end of the range (225) and the start (-45) lie outside the
                // sector. Angles from 275 up to 315 are snapped onto the -45 edge, and angles
                // above 225 and below 275 are snapped onto the 225 edge.
                if (angel >= 275 && angel < 315)//第四象限
                {
                    // Tool type 1 rejects points in this band. Tool types 0, 2 and 3 snap them,
                    // and any other tool type leaves p empty.
                    if (iToolType == 1)
                    {
                        p = PointF.Empty;
                    }
                    else if (iToolType == 2 || iToolType == 3 || iToolType == 0)
                    {
                        // These cases undo the rotation mapping of getAngel, with the angle fixed
                        // at -45 degrees.
                        switch (iRotateAngle)
                        {
                            case 0:
                                p.X = (float)(radiu * Math.Cos(-45 * Math.PI / 180) + iCenterX);
                                p.Y = (float)(iCenterY - radiu * Math.Sin(-45 * Math.PI / 180));
                                break;
                            case -90:
                                p.X = (float)(iCenterX - radiu * Math.Sin(-45 * Math.PI / 180));
                                p.Y = (float)(iCenterY - radiu * Math.Cos(-45 * Math.PI / 180));
                                break;
                            case 180:
                                p.X = (float)(-radiu * Math.Cos(-45 * Math.PI / 180) + iCenterX);
                                p.Y = (float)(iCenterY + radiu * Math.Sin(-45 * Math.PI / 180));
                                break;
                            case 90:
                                p.X = (float)(iCenterX + radiu * Math.Sin(-45 * Math.PI / 180));
                                p.Y = (float)(iCenterY + radiu * Math.Cos(-45 * Math.PI / 180));
                                break;
                        }
                    }
                }
                else if (angel > 225 && angel < 275)//第三象限
                {
                    // Same rule for the lower band, snapping to 225 degrees.
                    if (iToolType == 1)
                    {
                        p = PointF.Empty;
                    }
                    else if (iToolType == 0 || iToolType == 2 || iToolType == 3)
                    {
                        switch (iRotateAngle)
                        {
                            case 0:
                                p.X = (float)(radiu * Math.Cos(225 * Math.PI / 180) + iCenterX);
                                p.Y = (float)(iCenterY - radiu * Math.Sin(225 * Math.PI / 180));
                                break;
                            case -90:
                                p.X = (float)(iCenterX - radiu * Math.Sin(225 * Math.PI / 180));
                                p.Y = (float)(iCenterY - radiu * Math.Cos(225 * Math.PI / 180));
                                break;
                            case 180:
                                p.X = (float)(-radiu * Math.Cos(225 * Math.PI / 180) + iCenterX);
                                p.Y = (float)(iCenterY + radiu * Math.Sin(225 * Math.PI / 180));
                                break;
                            case 90:
                                p.X = (float)(iCenterX + radiu * Math.Sin(225 * Math.PI / 180));
                                p.Y = (float)(iCenterY + radiu * Math.Cos(225 * Math.PI / 180));
                                break;
                        }
                    }
                }
                else
                {
                    // Angles inside the sector, including exactly 225, keep their angle and only
                    // take the clamped radius.
                    switch (iRotateAngle)
                    {
                        case 0:
                            // This is the inverse of the getAngel case-0 formula: x grows with the
                            // cosine and y shrinks with the sine because screen Y points down.
                            p.X = (float)(radiu * Math.Cos(angel * Math.PI / 180) + iCenterX);
                            p.Y = (float)(iCenterY - radiu * Math.Sin(angel * Math.PI / 180));
                            break;
                        case -90:
                            p.X = (float)(iCenterX - radiu * Math.Sin(angel * Math.PI / 180));
                            p.Y = (float)(iCenterY - radiu * Math.Cos(angel * Math.PI / 180));
                            break;
                        case 180:
                            p.X = (float)(-radiu * Math.Cos(angel * Math.PI / 180) + iCenterX);
                            p.Y = (float)(iCenterY + radiu * Math.Sin(angel * Math.PI / 180));
                            break;
                        case 90:
                            p.X = (float)(iCenterX + radiu * Math.Sin(angel * Math.PI / 180));
                            p.Y = (float)(iCenterY + radiu * Math.Cos(angel * Math.PI / 180));
                            break;
                    }
                }
                // If iRotateAngle matched no case, p is still PointF.Empty and the caller treats
                // the point as rejected.
                return p;
            }
            catch (Exception)
            {
                MessageBox.Show("计算点坐标错误！");
                // Point.Empty converts to PointF.Empty, so an error also reads as a rejected
                // point.
                return Point.Empty;
            }
        }
        #endregion

        #region 绘制临时线
        /// <summary>
        /// Draws the rubber-band line between two points, skipping it while either point is still
        /// at the (0,0) empty sentinel.
        /// </summary>
        private void DrawTempLine(Point pS, Point pE, Graphics g)
        {
            try
            {
                if (!pS.IsEmpty && !pE.IsEmpty)
                    g.DrawLine(Pens.DarkGray, pS, pE);
            }
            catch (Exception)
            {
                MessageBox.Show("绘制临时线错误！");
            }
        }
        #endregion

        #region 绘制直线
        /// <summary>
        /// Clears the slots strictly between the slots of two endpoints, so that only the endpoints
        /// remain and the polygon drawn from the array joins them with a straight edge. The
        /// endpoint slots themselves are not written here, and the shared dAngel field is
        /// overwritten.
        /// </summary>
        private void InsertLine(PointF pS, PointF pE, PointF[] pPoints)
        {
            try
            {
                // An empty endpoint means there is no line yet, so nothing is cleared.
                if (pS.IsEmpty || pE.IsEmpty) return;
                dAngel = getAngel(pS.X, pS.Y);
                int intPSID = getAngleID(dAngel);
                // Indices past the last slot are clamped to it, so the loops below never write
                // outside pPoints.
                if (intPSID >= Program.iPointCount) intPSID = Program.iPointCount - 1;
                dAngel = getAngel(pE.X, pE.Y);
                int intECount = getAngleID(dAngel);
                if (intECount >= Program.iPointCount) intECount = Program.iPointCount - 1;
                // Adjacent or identical slots have nothing between them to clear.
                if (Math.Abs(intPSID - intECount) > 1)
                {
                    if (intECount > intPSID)
                    {
                        // The loop runs in whichever direction goes from the lower index to the
                        // higher one. For example, slots 100 and 104 clear 101 to 103.
                        for (int i = intPSID + 1; i < intECount; i++)
                        {
                            pPoints[i] = PointF.Empty;
                        }
                    }
                    else
                    {
                        for (int i = intECount + 1; i < intPSID; i++)
                        {
                            pPoints[i] = PointF.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("插入直线段数据错误！");
            }
        }
        /// <summary>
        /// Handles one click of a two-click straight edge. The first click stores its point as
        /// pStart, and the second stores pEnd, clears the slots in between, resets the shared click
        /// state and records the change for saving and undo.
        /// </summary>
        private void InsertLine(float x, float y, PointF[] pPoints)
        {
            try
            {
                dAngel = getAngel(x, y);
                // getPoint may move or reject the click (radius cap, dead zone, edge snapping), so
                // the rest uses its result instead of the raw position.
                PointF p = getPoint(dAngel, x, y);
                // A rejected point leaves pStart untouched, so a rejected second click keeps the
                // first click waiting.
                if (p.IsEmpty) return;
                // The angle is measured again from the adjusted point because snapping may have
                // moved it to the -45 or 225 edge.
                dAngel = getAngel(p.X, p.Y);
                int intAngleCount = getAngleID(dAngel);
                // Index 315 / resolution is 270 degrees (index * resolution - 45). Indices past
                // the last slot up to that point are clamped to the last slot, and those beyond it
                // wrap to slot 0, the -45 edge.
                if (intAngleCount >= Program.iPointCount && intAngleCount <= 315 / Program.dAngleResolution)
                    intAngleCount = Program.iPointCount - 1;
                else if (intAngleCount > 315 / Program.dAngleResolution)
                    intAngleCount = 0;
                // pStart being empty is the "waiting for first click" state. A valid point can
                // never be (0,0) relative to the control once it has been through getPoint unless
                // the center itself is at the origin.
                if (pStart.IsEmpty)
                {
                    bPointsEdited = true;
                    pStart = p;
                    iNoStart = intAngleCount;
                    pPoints[intAngleCount] = pStart;
                }
                else
                {
                    // The end point is written into its slot before the in-between slots are
                    // cleared.
                    pEnd = p;
                    pPoints[intAngleCount] = pEnd;
                    iNoEnd = intAngleCount;
                    // Slots are cleared only when the two clicks are less than 180 degrees of
                    // slots apart; for wider spans, the slots between them keep their points.
                    if (Math.Abs(iNoEnd - iNoStart) < 180 / Program.dAngleResolution)
                    {
                        if (iNoStart < iNoEnd)
                        {
                            for (int i = iNoStart + 1; i < iNoEnd; i++)
                            {
                                pPoints[i] = PointF.Empty;
                            }
                        }
                        else
                        {
                            for (int i = iNoEnd + 1; i < iNoStart; i++)
                            {
                                pPoints[i] = Point.Empty;
                            }
                        }
                    }
                    // All click state is reset before the early return below, so the next click
                    // always begins a new line.
                    iNoStart = 0;
                    pNow = PointF.Empty;
                    pNext = PointF.Empty;
                    pStart = PointF.Empty;
                    pEnd = PointF.Empty;
                    iNoEnd = 0;
                    // With no current field set, the edit stays in the array but is not serialised
                    // or added to the undo history.
                    if (iCurrentFieldSet == -1) return;
                    bPointsEdited = true;
                    // The data is serialised before the undo step is saved, and bSaved is cleared
                    // so the edit counts as unsaved.
                    SerializeNow();
                    saveRedoOrUndoStep();
                    bSaved = false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("插入直线段数据错误！");
            }
        }
        #endregion

        #region 设置扇区起始点
        /// <summary>
        /// Snaps a click to a slot, stores that slot in iNoStart, and sets pPieStart to a point
        /// 1000 units from the center along the slot's angle, applying the current rotation.
        /// </summary>
        private void SetPieStart(Point p, PointF[] pPoints)
        {
            try
            {
                dAngel = getAngel(p.X, p.Y);
                int intAngelID = getAngleID(dAngel);
                // Index 315 / resolution is 270 degrees: indices past the last slot up to that
                // point become the last slot, and those beyond it wrap to slot 0.
                if (intAngelID >= Program.iPointCount && intAngelID <= 315 / Program.dAngleResolution)
                {
                    intAngelID = Program.iPointCount - 1;
                }
                else if (intAngelID > 315 / Program.dAngleResolution)
                {
                    intAngelID = 0;
                }
                iNoStart = intAngelID;
                // The angle is rebuilt from the clamped index, so pPieStart always lies exactly on
                // a slot direction.
                dAngel = intAngelID * Program.dAngleResolution - 45;
                // Same polar-to-screen mapping as getPoint, with a fixed length of 1000. An
                // unmatched rotation leaves pPieStart unchanged.
                switch (iRotateAngle)
                {
                    case 0:
                        pPieStart.X = (float)(1000 * Math.Cos(dAngel * Math.PI / 180) + iCenterX);
                        pPieStart.Y = (float)(iCenterY - 1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case -90:
                        pPieStart.X = (float)(iCenterX - 1000 * Math.Sin(dAngel * Math.PI / 180));
                        pPieStart.Y = (float)(iCenterY - 1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                    case 180:
                        pPieStart.X = (float)(-1000 * Math.Cos(dAngel * Math.PI / 180) + iCenterX);
                        pPieStart.Y = (float)(iCenterY + 1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case 90:
                        pPieStart.X = (float)(iCenterX + 1000 * Math.Sin(dAngel * Math.PI / 180));
                        pPieStart.Y = (float)(iCenterY + 1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设置扇区起始点错误！");
            }
        }
        #endregion

        #region 设置扇区终止点
        /// <summary>
        /// Snaps a click to the end slot of a sector, sets pPieEnd along that slot's direction and
        /// iNoEnd to the slot, and returns the click's distance from the center, capped by the same
        /// limits as getPoint. It returns NaN after an error.
        /// </summary>
        private double SetPieEnd(Point p, PointF[] pPoints)
        {
            try
            {
                dAngel = getAngel(p.X, p.Y);
                int intAngleCount = getAngleID(dAngel);
                // Out-of-range indices are clamped or wrapped to slot 0 exactly as in SetPieStart.
                if (intAngleCount >= Program.iPointCount && intAngleCount <= 315 / Program.dAngleResolution)
                {
                    intAngleCount = Program.iPointCount - 1;
                    dAngel = 225;
                }
                else if (intAngleCount > 315 / Program.dAngleResolution) intAngleCount = 0;
                // Unlike getPoint, this radius is not checked against the dead radius.
                double radiu = Math.Sqrt(Math.Pow(p.X - iCenterX, 2) + Math.Pow(p.Y - iCenterY, 2));
                if (iDeviceType == 170)
                {
                    if (iOperateMode == 0)//直线
                    {
                        if (iFieldSelected == 0)//警报
                        {
                            if (radiu * dScale / 100 > 1000)
                            {
                                radiu = 1000 * 100 / dScale;
                                // iRadiusTmp is updated only when the cap applies; otherwise it
                                // keeps the value it held before.
                                iRadiusTmp = (int)(1000 * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 1)//预警
                        {
                            if (radiu * dScale / 100 > 2000)
                            {
                                radiu = 2000 * 100 / dScale;
                                iRadiusTmp = (int)(2000 * 100 / dScale);
                            }
                        }
                    }
                    else if (iOperateMode == 1)//扇形
                    {
                        if (radiu * dScale / 100 > 1000)
                        {
                            radiu = 1000 * 100 / dScale;
                            iRadiusTmp = (int)(1000 * 100 / dScale);
                        }
                    }
                    else if (iOperateMode == 2)//一体式
                    {
                        if (iFieldSelected == 0)//警报
                        {
                            if (radiu * dScale / 100 > 1000)
                            {
                                radiu = 1000 * 100 / dScale;
                                iRadiusTmp = (int)(1000 * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 1)//预警
                        {
                            if (radiu * dScale / 100 > 2000)
                            {
                                radiu = 2000 * 100 / dScale;
                                iRadiusTmp = (int)(2000 * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 2)//扇形
                        {
                            if (radiu * dScale / 100 > 3000)
                            {
                                radiu = 3000 * 100 / dScale;
                                iRadiusTmp = (int)(3000 * 100 / dScale);
                            }
                        }
                    }
                    else
                    {
                        if (radiu * dScale / 100 > 1000)
                        {
                            radiu = 1000 * 100 / dScale;
                            iRadiusTmp = (int)(1000 * 100 / dScale);
                        }
                    }
                }
                else if (iDeviceType == 58)
                {
                    // For device type 58, every mode other than 0 uses the 300 limit, whichever
                    // field is selected.
                    if (iOperateMode == 0)//直线
                    {
                        if (iFieldSelected == 0)//警报
                        {
                            if (radiu * dScale / 100 > 300)
                            {
                                radiu = 300 * 100 / dScale;
                                iRadiusTmp = (int)(300 * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 1)//预警
                        {
                            if (radiu * dScale / 100 > 600)
                            {
                                radiu = 600 * 100 / dScale;
                                iRadiusTmp = (int)(600 * 100 / dScale);
                            }
                        }
                    }
                    else
                    {
                        if (radiu * dScale / 100 > 300)
                        {
                            radiu = 300 * 100 / dScale;
                            iRadiusTmp = (int)(300 * 100 / dScale);
                        }
                    }
                }
                // The direction comes from the final slot index, so pPieEnd lies on a slot line
                // whatever angle was set above.
                dAngel = intAngleCount * Program.dAngleResolution - 45;
                switch (iRotateAngle)
                {
                    case 0:
                        pPieEnd.X = (float)(1000 * Math.Cos(dAngel * Math.PI / 180) + iCenterX);
                        pPieEnd.Y = (float)(iCenterY - 1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case -90:
                        pPieEnd.X = (float)(iCenterX - 1000 * Math.Sin(dAngel * Math.PI / 180));
                        pPieEnd.Y = (float)(iCenterY - 1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                    case 180:
                        pPieEnd.X = (float)(-1000 * Math.Cos(dAngel * Math.PI / 180) + iCenterX);
                        pPieEnd.Y = (float)(iCenterY + 1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case 90:
                        pPieEnd.X = (float)(iCenterX + 1000 * Math.Sin(dAngel * Math.PI / 180));
                        pPieEnd.Y = (float)(iCenterY + 1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                }
                // iNoEnd is set only after the geometry is computed, so an exception leaves the
                // previous end slot in place.
                iNoEnd = intAngleCount;
                // The return value is in screen units, which callers must scale by dScale / 100 to
                // compare with the limits.
                return radiu;
            }
            catch (Exception)
            {
                MessageBox.Show("设置扇区终止点错误！");
                // NaN tells callers that the end could not be set, since any real radius is zero
                // or more.
                return double.NaN;
            }
        }
        #endregion
    }
}
