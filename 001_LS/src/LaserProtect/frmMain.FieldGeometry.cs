/*
 * Converts between screen positions around the centre (iCenterX, iCenterY) and slots of per-angle
 * point arrays, counted in Program.dProAngRes steps from -45°, and draws the stored fields.
 * getAngel and getAngleID turn a click into a snapped angle and slot, and getPoint turns it back
 * into a screen point with a limited radius. The two-call InsertLine overload uses them to set a
 * start slot, then an end slot, blank the slots between and save. SetPieStart and SetPieEnd mark
 * sector edges the same way, while DrawAllField fans each of three arrays into up to two polygons.
 * Line and sector progress is kept in shared fields such as dAngel, pStart, pEnd, iNoStart and
 * iNoEnd.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LaserProtect
{

    public partial class frmMain : Form
    {
        /// <summary>
        /// 所有区域数据绘制
        /// </summary>
        private void DrawAllField(Graphics g)
        {
            // Any exception, such as a field array shorter than Program.iPointCount, is caught and
            // reported in a message box, and the polygons not yet drawn are skipped.
            try
            {
                // Each field array feeds a pair of lists: lProtectZone and lProtectZone2 come from
                // pProtectField, lAlarmZone and lAlarmZone2 from pAlarmField, and lProtectZone3
                // and lProtectZone22 from pProtectZone3. The second list of a pair takes the
                // points after the first large angular gap.
                ArrayList lProtectZone = new ArrayList();
                ArrayList lAlarmZone = new ArrayList();
                ArrayList lProtectZone3 = new ArrayList();
            
                ArrayList lProtectZone2 = new ArrayList();
                ArrayList lAlarmZone2 = new ArrayList();
                ArrayList lProtectZone22 = new ArrayList();
                int iS1, iS2, iAlarmZone2Count, iProtectZone2Count,iP3Length,iP22Length;
                // The arrays mirror the lists by position: fPoints holds lProtectZone, fP3Temp
                // holds lAlarmZone and fP22Temp holds lProtectZone3, while fProtectZone2,
                // fAlarmZone2 and fProtectZone22 hold the second lists.
                PointF[] fPoints, fAlarmZone2, fProtectZone2, fP3Temp, fP22Temp, fProtectZone22;
            
                // iTmpP1 to iTmpP3 remember the last slot added to each first list, and bP1Start
                // to bP3Start turn true once that array's first list is closed.
                int iTmpP1 = -1, iTmpP2 = -1, iTmpP3 = -1;
                bool bP1Start = false,bP2Start=false,bP3Start=false;
            
            
                // Every polygon starts at the centre so the stored edge points fan out from it; a
                // list that holds only this point is not drawn.
                lProtectZone.Add(new PointF(iCenterX, iCenterY));
                lAlarmZone.Add(new PointF(iCenterX, iCenterY));
                lProtectZone3.Add(new PointF(iCenterX, iCenterY));
                lProtectZone2.Add(new PointF(iCenterX, iCenterY));
                lAlarmZone2.Add(new PointF(iCenterX, iCenterY));
                lProtectZone22.Add(new PointF(iCenterX, iCenterY));
                // Slots are scanned in rising angle order; empty slots are skipped and never close
                // a list by themselves.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (!pProtectField[i].IsEmpty)
                    {
                        if (!bP1Start)
                        {
                            // A point stays in the first list while it lies fewer than
                            // 180/dProAngRes slots after the previous accepted one, i.e. less than
                            // 180° away. For example, with a resolution of 0.5 the limit is 360
                            // slots, so points at slots 10 and 400 (390 apart) are split and slot
                            // 400 opens the second list.
                            if ((iTmpP1 == -1) || (i - iTmpP1) < (180 / Program.dProAngRes))
                            {
                                iTmpP1 = i;
                                lProtectZone.Add(pProtectField[i]);
                            }
                            else
                            {
                                // Once the flag is set, every later non-empty point goes to the
                                // second list, so one array yields at most two polygons however
                                // many further gaps follow.
                                bP1Start = true;
                                lProtectZone2.Add(pProtectField[i]);
                            }
                        }
                        else
                        {
                            lProtectZone2.Add(pProtectField[i]);
                        }
                    }
                    // Alarm points are split by the same gap rule, using their own counter and
                    // flag.
                    if (!pAlarmField[i].IsEmpty)
                    {
                        if (!bP2Start)
                        {
                            if ((iTmpP2 == -1) || (i - iTmpP2) < (180 / Program.dProAngRes))
                            {
                                iTmpP2 = i;
                                lAlarmZone.Add(pAlarmField[i]);
                            }
                            else
                            {
                                bP2Start = true;
                                lAlarmZone2.Add(pAlarmField[i]);
                            }
                        }
                        else
                        {
                            lAlarmZone2.Add(pAlarmField[i]);
                        }
                    }
                    		
				// pProtectZone3 is split the same way into lProtectZone3 and lProtectZone22.
				if (!pProtectZone3[i].IsEmpty)
                {
                    if (!bP3Start)
                    {
                        if ((iTmpP3 == -1) || (i - iTmpP3) < (180 / Program.dProAngRes))
                        {
                            iTmpP3 = i;
                            lProtectZone3.Add(pProtectZone3[i]);
                        }
                        else
                        {
                            bP3Start = true;
                            lProtectZone22.Add(pProtectZone3[i]);
                        }
                    }
                    else
                    {
                        lProtectZone22.Add(pProtectZone3[i]);
                    }
                }
                }
                // Counts include the centre point, so a count of 1 means that polygon received no
                // stored point.
                iS1 = lProtectZone.Count;
                iS2 = lAlarmZone.Count;
                iP3Length = lProtectZone3.Count;
                iProtectZone2Count = lProtectZone2.Count;
                iAlarmZone2Count = lAlarmZone2.Count;
                iP22Length = lProtectZone22.Count;
                fPoints = new PointF[iS1];
                fP3Temp = new PointF[iS2];
                fP22Temp = new PointF[iP3Length];
                fProtectZone2 = new PointF[iProtectZone2Count];
                fAlarmZone2 = new PointF[iAlarmZone2Count];
                fProtectZone22 = new PointF[iP22Length];
            
                // The ArrayLists hold boxed PointF values, so each list is unboxed into a typed
                // array for DrawPolygon and FillPolygon.
                for (int i = 0; i < iS1; i++)
                {
                    fPoints[i] = (PointF)lProtectZone[i];
                }
                for (int i = 0; i < iProtectZone2Count; i++)
                {
                    fProtectZone2[i] = (PointF)lProtectZone2[i];
                }
                for (int i = 0; i < iS2; i++)
                {
                    fP3Temp[i] = (PointF)lAlarmZone[i];
                }
                for (int i = 0; i < iAlarmZone2Count; i++)
                {
                    fAlarmZone2[i] = (PointF)lAlarmZone2[i];
                }
                for (int i = 0; i < iP3Length; i++)
                {
                    fP22Temp[i] = (PointF)lProtectZone3[i];
                }
                for (int i = 0; i < iP22Length; i++)
				{
					fProtectZone22[i] = (PointF)lProtectZone22[i];
				}
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//将Graphics对象初始化为抗锯齿
                // Colour and drawing order depend on the field being edited: the selected field is
                // drawn last so it lies on top in a colour, and the others are grey. Every fill
                // uses alpha 128, so lower polygons stay visible through upper ones.
                if (iFieldSelected == 0)
                {
                    // The third field is shown only in operate modes 2 and 3.
                    if (iOperateMode == 2 || iOperateMode == 3)
                    {
                        if (iP3Length > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, fP22Temp);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fP22Temp);
                        }
                        if (iP22Length > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, fProtectZone22);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fProtectZone22);
                        }
                    }
                    // The alarm field is grey and is drawn beneath the protect field.
                    if (iS2 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fP3Temp);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fP3Temp);
                    }
                    if (iAlarmZone2Count > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fAlarmZone2);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fAlarmZone2);
                    }
                    // The protect field, selected here, is drawn last in dark red.
                    if (iS1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fPoints);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkRed)), fPoints);
                    }
                    if (iProtectZone2Count > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fProtectZone2);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkRed)), fProtectZone2);
                    }
                }
                else if (iFieldSelected == 1)
                {
                    // With the alarm field selected, the protect field and, in modes 2 and 3, the
                    // third field are grey and drawn first.
                    if (iS1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fPoints);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fPoints);
                    }
                    if (iProtectZone2Count > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fProtectZone2);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fProtectZone2);
                    }
                    if (iOperateMode == 2 || iOperateMode == 3)
                    {
                        if (iP3Length > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, fP22Temp);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fP22Temp);
                        }
                        if (iP22Length > 1)
                        {
                            g.DrawPolygon(Pens.DarkGray, fProtectZone22);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fProtectZone22);
                        }
                    }
                    // The alarm field is dark orange in modes 0 and 2 and dark red in any other
                    // mode.
                    if (iS2 > 1)
                    {
                        if (iOperateMode == 0 || iOperateMode == 2 )
                        {
                            g.DrawPolygon(Pens.DarkGray, fP3Temp);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkOrange)), fP3Temp);
                        }
                        else
						{
							g.DrawPolygon(Pens.DarkGray, fP3Temp);
							g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkRed)), fP3Temp);
						}
                    }
                    if (iAlarmZone2Count > 1)
                    {
                        if (iOperateMode == 0 || iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, fAlarmZone2);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkOrange)), fAlarmZone2);
                        }
                        else
						{
							g.DrawPolygon(Pens.DarkGray, fAlarmZone2);
							g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkRed)), fAlarmZone2);
						}
                    }
                }
                else if (iFieldSelected == 2)
                {
                    // With the third field selected, the protect and alarm polygons are grey in
                    // every mode.
                    if (iS1 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fPoints);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fPoints);
                    }
                    if (iProtectZone2Count > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fProtectZone2);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fProtectZone2);
                    }
                    if (iS2 > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fP3Temp);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fP3Temp);
                    }
                    if (iAlarmZone2Count > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, fAlarmZone2);
                        g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Gray)), fAlarmZone2);
                    }
                    // Both third-field polygons are yellow in mode 2, dark red in mode 3, and not
                    // drawn at all in any other mode.
                    if (iP3Length > 1)
                    {
                        if (iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, fP22Temp);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Yellow)), fP22Temp);
                        }
                        else if (iOperateMode == 3)
                        {
                            g.DrawPolygon(Pens.DarkGray, fP22Temp);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkRed)), fP22Temp);
                        }
                    }
                    if (iP22Length > 1)
                    {
                        if (iOperateMode == 2)
                        {
                            g.DrawPolygon(Pens.DarkGray, fProtectZone22);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.Yellow)), fProtectZone22);
                        }
                        else if (iOperateMode == 3)
                        {
                            g.DrawPolygon(Pens.DarkGray, fProtectZone22);
                            g.FillPolygon(new SolidBrush(Color.FromArgb(128, Color.DarkRed)), fProtectZone22);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("绘制所有区域错误！");
            }

        }
 
        /// <summary>
        /// Maps an angle in degrees to a slot counted in dProAngRes steps from -45°, rounding to
        /// the nearest slot with exact halves going down. For example, with a resolution of 0.5,
        /// 10.3° gives 55.3/0.5 = 110.6, truncated to 110; the remainder 0.3 exceeds 0.25, so the
        /// slot is 111. An angle of -45° gives slot 0. Callers clamp results at or above
        /// Program.iPointCount themselves.
        /// </summary>
        private int getAngleID(double dAngle)
        {
            int i = 0;
            i = (int)((dAngle + 45) / Program.dProAngRes);
            if ((dAngle + 45 - i * Program.dProAngRes) > (Program.dProAngRes / 2))
            {
                i = i + 1;
            }
            return i;
        }
        /// <summary>
        /// Returns the angle of a screen point about the centre, snapped to the slot grid and kept
        /// in [-45, 315) degrees. Each iRotateAngle case inverts the matching branch of getPoint.
        /// For rotation 0 screen y grows downwards, so a point straight above the centre gives 90°
        /// and one to its right gives 0°.
        /// </summary>
        private double getAngel(float x, float y)
        {
            try
            {
                double dA = 0;
                // Any rotation other than 0, 90, 180 and -90 leaves dA at 0, which snaps to 0°.
                switch (iRotateAngle)
                {
                    case 0:
                        dA = Math.Atan2(iCenterY - y, x - iCenterX) * 180f / Math.PI;
                        break;
                    // At 90 the angle is measured from the downward screen direction: a point
                    // below the centre gives 0° and one to its right gives 90°.
                    case 90:
                        dA = 180f / Math.PI * Math.Atan2(-iCenterX + x, -iCenterY + y);
                        break;
                    case 180:
                        dA = Math.Atan2(-iCenterY + y, -x+ iCenterX) * 180f / Math.PI;
                        break;
                    case -90:
                        dA = 180f / Math.PI * Math.Atan2(iCenterX - x, iCenterY - y);
                        break;
    
                }
                // Atan2 yields -180 to 180. Adding 360 to negatives and then subtracting 360 from
                // anything at or above 315 folds the result into [-45, 315). For example, -30
                // becomes 330 and then -30 again, while -100 becomes 260 and stays there.
                if (dA < 0)
                {
                    dA = dA + 360f;
                }
                if (dA >= 315)
                {
                    dA = dA - 360;
                }
                // Uses the same nearest-slot rounding as getAngleID; the angle is then rebuilt
                // from the slot so it lies exactly on the grid.
                int tmp = (int)((dA + 45) / Program.dProAngRes);
                if ((dA + 45 - tmp * Program.dProAngRes) > (Program.dProAngRes / 2))
                {
                    tmp = tmp + 1;
                }
                dA = (tmp) * Program.dProAngRes - 45;
                // Rounding up from just below 315 can reach 315 itself, the same direction as -45,
                // so it wraps to keep the range half-open. For example, with a resolution of 0.5,
                // 314.8 gives 359.8/0.5 = 719.6, rounded up to 720, and 720*0.5-45 = 315, so the
                // result becomes -45.
                if (dA == 315)
                {
                    dA = -45;
                }
                return dA;
            }
            catch (System.Exception)
            {
                // After the message box the angle falls back to 0, which callers treat as an
                // ordinary angle.
                MessageBox.Show("角度计算错误！");
                return 0;
            }
        }
        private PointF getCurrentSelectedPointF(Point p)
        {
            return new PointF();
        }
        /// <summary>
        /// Projects a screen point onto the given snapped angle, keeping its distance from the
        /// centre but limiting it per field. Returns the resulting screen point, or PointF.Empty
        /// when the point lies inside the dead radius or in a rejected sector.
        /// </summary>
        private PointF getPoint(double angel, float x, float y)
        {
            try
            {
                PointF pTmp = PointF.Empty;
                double dRadius = 0;
                // This is the pixel distance from the centre; multiplying it by dScale/100 gives
                // the distance in field units that the limits below are compared with.
                dRadius = Math.Pow(x - iCenterX, 2f) + Math.Pow(y - iCenterY, 2f);
                dRadius = Math.Sqrt(dRadius);
                // For device type 170, mode 0 limits field 0 to Program.dLaserZone1Distance and
                // field 1 to 2000, and mode 2 also limits field 2 to 3000. Every other mode limits
                // any field to dLaserZone1Distance, and field 2 in mode 0 is not limited.
                if (iDeviceType == 170)
                {
                    if (iOperateMode == 0)
                    {
                        if (iFieldSelected == 0)
                        {
                            if (dRadius * dScale / 100 > Program.dLaserZone1Distance)
                            {
                                dRadius = Program.dLaserZone1Distance * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            if (dRadius * dScale / 100 > 2000)
                            {
                                // Each limit is turned back into pixels. For example, with dScale
                                // 50 a 5000-pixel distance is 2500 units, which is over 2000, so
                                // field 1 is cut to 2000*100/50 = 4000 pixels.
                                dRadius = 2000 * 100 / dScale;
                            }
                        }
                    }
                    else if (iOperateMode == 1)
                    {
                        if (dRadius * dScale / 100 > Program.dLaserZone1Distance)
                        {
                            dRadius = Program.dLaserZone1Distance * 100 / dScale;
                        }
                    }
                    else if (iOperateMode == 2)
                    {
                        if (iFieldSelected == 0)
                        {
                            if (dRadius * dScale / 100 > Program.dLaserZone1Distance)
                            {
                                dRadius = Program.dLaserZone1Distance * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            if (dRadius * dScale / 100 > 2000)
                            {
                                dRadius = 2000 * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 2)
                        {
                            if (dRadius * dScale / 100 > 3000)
                            {
                                dRadius = 3000 * 100 / dScale;
                            }
                        }
                    }
                    else
                    {
                        if (dRadius * dScale / 100 > Program.dLaserZone1Distance)
                        {
                            dRadius = Program.dLaserZone1Distance * 100 / dScale;
                        }
                    }
                }
                else if (iDeviceType == iInfoSoftVerBit)
                {
                    // For a device type equal to iInfoSoftVerBit, mode 0 limits field 0 to 300 and
                    // field 1 to 600, and mode 1 limits any field to 300. Other modes and other
                    // device types keep the raw distance.
                    if (iOperateMode == 0)
                    {
                        if (iFieldSelected == 0)
                        {
                            if (dRadius * dScale / 100 > 300)
                            {
                                dRadius = 300 * 100 / dScale;
                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            if (dRadius * dScale / 100 > 600)
                            {
                                dRadius = 600 * 100 / dScale;
                            }
                        }
                    }
                    else if (iOperateMode == 1)
                    {
                        if (dRadius * dScale / 100 > 300)
                        {
                            dRadius = 300 * 100 / dScale;
                        }
                    }
                }
                // Points closer than ps.dRadiusDead, converted to pixels the same way, are
                // rejected with PointF.Empty, which callers treat as no point.
                double dTmp = ps.dRadiusDead * 100 / dScale;
                if (dRadius < (dTmp ))
                {
                    return PointF.Empty;
                }
                // Angles from 225 to 315 are not stored along their own direction. From 275 up to
                // 315 the point is pinned to the -45° ray, and strictly between 225 and 275 to the
                // 225° ray, both at the limited radius. Exactly 225 takes the normal path below.
                if (angel>=275 && angel<315)
                {
                    // Tool type 1 rejects points in this sector, and a tool type outside 0 to 3
                    // leaves pTmp empty as well.
                    if (iToolType == 1)
                    {
                        pTmp = PointF.Empty;
                    }
                    else if (iToolType == 2 || iToolType == 3 || iToolType==0)
                    {
                        switch (iRotateAngle)
                        {
                            case 0:
                                pTmp.X = (float)(dRadius * Math.Cos(-0.25 * Math.PI)) + iCenterX;
                                pTmp.Y = iCenterY - (float)(dRadius * Math.Sin(-0.25 * Math.PI));
                                break;
                            case 90:
                                pTmp.X = iCenterX + (float)(dRadius * Math.Sin(-0.25 * Math.PI));
                                pTmp.Y = iCenterY + (float)(dRadius * Math.Cos(-0.25 * Math.PI));
                                break;
                            case 180:
                                pTmp.X = -(float)(dRadius * Math.Cos(-0.25 * Math.PI)) + iCenterX ;
                                pTmp.Y = iCenterY + (float)(dRadius * Math.Sin(-0.25 * Math.PI));
                                break;
                            case -90:
                                pTmp.X = iCenterX - (float)(dRadius * Math.Sin(-0.25 * Math.PI));
                                pTmp.Y = iCenterY - (float)(dRadius * Math.Cos(-0.25 * Math.PI));
                                break;
                        }
                    }
                }
                else if (angel>225 && angel <275 )
                {
                    if (iToolType == 1)
                    {
                        pTmp = PointF.Empty;
                    }
                    else if (iToolType ==0|| iToolType == 2 || iToolType == 3)
                    {
                        switch (iRotateAngle)
                        {
                            case 0:
                                pTmp.X = (float)(dRadius * Math.Cos(1.25 * Math.PI)) + iCenterX;
                                pTmp.Y = iCenterY - (float)(dRadius * Math.Sin(1.25f * Math.PI));
                                break;
                            case 90:
                                pTmp.X = iCenterX + (float)(dRadius * Math.Sin(1.25 * Math.PI));
                                pTmp.Y = iCenterY + (float)(dRadius * Math.Cos(1.25f * Math.PI));
                                break;
                            case 180:
                                pTmp.X = -(float)(dRadius * Math.Cos(1.25 * Math.PI)) + iCenterX ;
                                pTmp.Y = iCenterY + (float)(dRadius * Math.Sin(1.25f * Math.PI));
                                break;
                            case -90:
                                pTmp.X = iCenterX - (float)(dRadius * Math.Sin(1.25 * Math.PI));
                                pTmp.Y = iCenterY - (float)(dRadius * Math.Cos(1.25f * Math.PI));
                                break;
                        }
                    }
                }
                else
                {
                    // Each rotation uses the inverse of the matching getAngel formula. For
                    // rotation 0, angle 90 and radius 100 give (iCenterX, iCenterY - 100),
                    // straight above the centre. Any other rotation returns PointF.Empty.
                    switch (iRotateAngle)
                    {
                        case 0:
                            pTmp.X = (float)(dRadius * Math.Cos((angel * Math.PI / 180))) + iCenterX;
                            pTmp.Y = iCenterY - (float)(dRadius * Math.Sin(angel * Math.PI / 180));
                            break;
                        case 90:
                            pTmp.X = iCenterX + (float)(dRadius * Math.Sin((angel * Math.PI / 180)));
                            pTmp.Y = iCenterY + (float)(dRadius * Math.Cos(angel * Math.PI / 180));
                            break;
                        case 180:
                            pTmp.X = -(float)(dRadius * Math.Cos((angel * Math.PI / 180))) + iCenterX;
                            pTmp.Y = iCenterY + (float)(dRadius * Math.Sin(angel * Math.PI / 180));
                            break;
                        case -90:
                            pTmp.X = iCenterX - (float)(dRadius * Math.Sin((angel * Math.PI / 180)));
                            pTmp.Y = iCenterY - (float)(dRadius * Math.Cos(angel * Math.PI / 180));
                            break;
                    }
                }
                return pTmp;
            }
            catch (System.Exception)
            {
                MessageBox.Show("计算点坐标错误！");
                // Point.Empty converts to an empty PointF, so a failure looks like a rejected
                // point to callers.
                return Point.Empty;
            }

        }
        /// <summary>
        /// Draws a preview segment only when both ends are set; an end at screen coordinates (0, 0)
        /// counts as empty and suppresses the line.
        /// </summary>
        private void DrawTempLine(Point pS, Point pE, Graphics g)
        {
            try
            {
                if (!pS.IsEmpty && !pE.IsEmpty)
                {
                    g.DrawLine(Pens.DarkGray, pS, pE);
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("绘制临时线错误！");
            }

        }
        /// <summary>
        /// Blanks the slots of pPoints that lie strictly between the slots of two screen points,
        /// leaving both end slots untouched. For example, slots 10 and 14 clear 11 to 13, while
        /// adjacent or equal slots change nothing. Overwrites the shared dAngel field.
        /// </summary>
        private void InsertLine(PointF pS, PointF pE, PointF[] pPoints)
        {
            try
            {
                if (pS.IsEmpty || pE.IsEmpty)
                {
                    return;
                }
                //首先计算起点和终点的角度
                dAngel = getAngel(pS.X, pS.Y);
                int iStartId = getAngleID(dAngel);
                // getAngel never returns less than -45, so only the upper bound needs clamping to
                // the last slot.
                if (iStartId >= Program.iPointCount)
                {
                    iStartId = Program.iPointCount - 1;
                }
                dAngel = getAngel(pE.X, pE.Y);
                int iEndId = getAngleID(dAngel);
                if (iEndId >= Program.iPointCount)
                {
                    iEndId = Program.iPointCount - 1;
                }
                //如果起始点和终点的角度相差超过一个单位，则中间缺少的角度部分都要赋值为0点.
                if ((Math.Abs(iStartId - iEndId) > 1))
                {
                    // The order of the two ends does not matter; the loops run from the lower slot
                    // to the higher one.
                    if (iEndId > iStartId)
                    {
                        for (int i = iStartId + 1; i < iEndId; i++)
                        {
                            pPoints[i] = PointF.Empty; ;
                        }
                    }
                    else
                    {
                        for (int i = iEndId + 1; i < iStartId; i++)
                        {
                            pPoints[i] = PointF.Empty;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("插入直线段数据错误！");
            }

        }
        /// <summary>
        /// Builds a line from two successive calls. The first accepted point becomes pStart and the
        /// second becomes pEnd, and both are written into their slots. The slots between are then
        /// blanked and the shared start and end state is reset, so the next call begins a new line.
        /// </summary>
        private void InsertLine(float x, float y, PointF[] pPoints)
        {
            try
            {
                //首先计算起点和终点的角度
                dAngel = getAngel(x, y);
                // The click is snapped to a slot direction and its radius is limited. An empty
                // result, from the dead radius or a rejected sector, ends the call without
                // touching a pending start.
                PointF pTemp = getPoint(dAngel, x, y);
                if (pTemp.IsEmpty)
                {
                    return;
                }
                // The angle is taken again from the projected point because getPoint may pin it to
                // the -45° or 225° ray, which changes its slot.
                dAngel = getAngel(pTemp.X, pTemp.Y);
                int iId = getAngleID(dAngel);
                // Slots beyond the last array index but within 315/dProAngRes are clamped to the
                // last slot, and higher ones wrap to slot 0. For example, with a resolution of 0.5
                // the bound is 630, so slots from iPointCount to 630 become the last slot and 631
                // upward become 0.
                if (iId >= Program.iPointCount && iId <= 315 / Program.dProAngRes)
                {
                    iId = Program.iPointCount - 1;
                }
                else if (iId > 315 / Program.dProAngRes)
                {
                    iId = 0;
                }
                // An empty pStart means no line is pending, so this point opens one. Its slot is
                // written at once, and bPointsEdited is already set here.
                if (pStart.IsEmpty)
                {
                    bPointsEdited = true;
                    pStart = pTemp;
                    iNoStart = iId;
                    pPoints[iId] = pStart;
                }
                else
                {
                    pEnd = pTemp;
                    iNoEnd = iId;
                    pPoints[iId] = pEnd;//这一点是终点
                    // Slots between the ends are blanked only when the ends are less than 180°
                    // apart; a wider span writes only the two end points and leaves the slots
                    // between as they were.
                    if (Math.Abs(iNoEnd - iNoStart) < (180 / Program.dProAngRes))
                    {//终点和起点不超过180度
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
                    // The pending state is cleared before the save check, so even a line that is
                    // not saved leaves the next call starting fresh.
                    iNoStart = 0;
                    pNow = PointF.Empty;
                    pNext = PointF.Empty;
                    pStart = PointF.Empty;
                    pEnd = PointF.Empty;
                    iNoEnd = 0;
                    // With iCurrentFieldSet at -1 the points remain written in pPoints, but no
                    // snapshot or undo step is taken.
                    if (iCurrentFieldSet == -1)//不保存
                    {
                        return;
                    }
                    bPointsEdited = true;
                    // These steps run only after a completed line with a field selected; a start
                    // point alone never triggers them.
                    SerializeNow();
                    saveRedoOrUndoStep();
                    bSaved = false;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("插入直线段数据错误！");
            }

        }

        /// <summary>
        /// Records the slot of a sector start click in iNoStart and sets pPieStart 1000 pixels from
        /// the centre along that slot's exact angle. Uses the same rotation formulas as getPoint
        /// and clamps slots like InsertLine. Overwrites dAngel.
        /// </summary>
        private void SetPieStart(Point p, PointF[] pPoints)
        {
            try
            {
                //首先计算起点的角度
                dAngel = getAngel(p.X, p.Y);
                int iId = getAngleID(dAngel);
                if (iId >= Program.iPointCount && iId <= 315 / Program.dProAngRes)
                {
                    iId = Program.iPointCount - 1;
                }
                else if (iId > 315 / Program.dProAngRes)
                {
                    iId = 0;
                }
                iNoStart = iId;
                // The angle is rebuilt from the clamped slot, so a clamped or wrapped slot moves
                // the ray to the matching edge; for example, slot 0 gives -45°.
                dAngel = iId * Program.dProAngRes - 45;

                // Any other rotation value leaves pPieStart as it was.
                switch (iRotateAngle)
                {
                    case 0:
                        pPieStart.X = (float)(1000 * Math.Cos((dAngel * Math.PI / 180))) + iCenterX;
                        pPieStart.Y = iCenterY - (float)(1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case 90:
                        pPieStart.X = iCenterX + (float)(1000 * Math.Sin((dAngel * Math.PI / 180)));
                        pPieStart.Y = iCenterY + (float)(1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                    case 180:
                        pPieStart.X = -(float)(1000 * Math.Cos((dAngel * Math.PI / 180))) + iCenterX;
                        pPieStart.Y = iCenterY + (float)(1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case -90:
                        pPieStart.X = iCenterX - (float)(1000 * Math.Sin((dAngel * Math.PI / 180)));
                        pPieStart.Y = iCenterY - (float)(1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;

                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("设置扇区起始点错误！");
            }

        }
        /// <summary>
        /// Works like SetPieStart for the sector end: stores the slot in iNoEnd and sets pPieEnd
        /// 1000 pixels out along it. Returns the click's distance from the centre in pixels,
        /// limited as in getPoint, or NaN if anything throws.
        /// </summary>
        private double SetPieEnd(Point p, PointF[] pPoints)
        {
            try
            {
                //首先计算终点的角度
                dAngel = getAngel(p.X, p.Y);
                int iId = getAngleID(dAngel);
                if (iId >= Program.iPointCount && iId <= 315 / Program.dProAngRes)
                {
                    iId = Program.iPointCount - 1;
                    dAngel = 225;//底部区域
                }
                else if (iId > 315 / Program.dProAngRes)
                {
                    iId = 0;
                }
                // Unlike getPoint there is no dead-radius check here, so a click near the centre
                // returns its small radius unchanged.
                double iRadius = Math.Sqrt(Math.Pow(p.X - iCenterX, 2f) + Math.Pow(p.Y - iCenterY, 2f));
                // iRadiusTmp is written only when a limit cuts the radius; otherwise it keeps the
                // value from an earlier call.
                if (iDeviceType == 170)
                {
                    if (iOperateMode == 0)
                    {
                        if (iFieldSelected == 0)
                        {
                            if (iRadius * dScale / 100 > Program.dLaserZone1Distance)
                            {
                                iRadius = Program.dLaserZone1Distance * 100 / dScale;
                                iRadiusTmp = (int)(Program.dLaserZone1Distance * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            if (iRadius * dScale / 100 > 2000)
                            {
                                iRadius = 2000 * 100 / dScale;
                                iRadiusTmp = (int)(2000 * 100 / dScale);
                            }
                        }
                    }
                    else if (iOperateMode == 1)
                    {
                        if (iRadius * dScale / 100 > Program.dLaserZone1Distance)
                        {
                            iRadius = Program.dLaserZone1Distance * 100 / dScale;
                            iRadiusTmp = (int)(Program.dLaserZone1Distance * 100 / dScale);
                        }
                    }
                    else if (iOperateMode == 2)
                    {
                        if (iFieldSelected == 0)
                        {
                            if (iRadius * dScale / 100 > Program.dLaserZone1Distance)
                            {
                                iRadius = Program.dLaserZone1Distance * 100 / dScale;
                                iRadiusTmp = (int)(Program.dLaserZone1Distance * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            if (iRadius * dScale / 100 > 2000)
                            {
                                iRadius = 2000 * 100 / dScale;
                                iRadiusTmp = (int)(2000 * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 2)
                        {
                            if (iRadius * dScale / 100 > 3000)
                            {
                                iRadius = 3000 * 100 / dScale;
                                iRadiusTmp = (int)(3000 * 100 / dScale);
                            }
                        }
                    }
                    else
                    {
                        if (iRadius * dScale / 100 > Program.dLaserZone1Distance)
                        {
                            iRadius = Program.dLaserZone1Distance * 100 / dScale;
                            iRadiusTmp = (int)(Program.dLaserZone1Distance * 100 / dScale);
                        }
                    }
                }
                else if (iDeviceType == iInfoSoftVerBit)
                {
                    // For the iInfoSoftVerBit device, every mode other than 0 is limited to 300
                    // here, whereas getPoint applies that limit only in mode 1.
                    if (iOperateMode == 0)
                    {
                        if (iFieldSelected == 0)
                        {
                            if (iRadius * dScale / 100 > 300)
                            {
                                iRadius = 300 * 100 / dScale;
                                iRadiusTmp = (int)(300 * 100 / dScale);
                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            if (iRadius * dScale / 100 > 600)
                            {
                                iRadius = 600 * 100 / dScale;
                                iRadiusTmp = (int)(600 * 100 / dScale);
                            }
                        }
                    }
                    else
                    {
                        if (iRadius * dScale / 100 > 300)
                        {
                            iRadius = 300 * 100 / dScale;
                            iRadiusTmp = (int)(300 * 100 / dScale);
                        }
                    }
                }
                // The ray angle comes from the slot rather than from the click, so the end ray
                // lies exactly on the slot grid.
                dAngel = iId * Program.dProAngRes - 45;
                switch (iRotateAngle)
                {
                    case 0:
                        pPieEnd.X = (float)(1000 * Math.Cos((dAngel * Math.PI / 180))) + iCenterX;
                        pPieEnd.Y = iCenterY - (float)(1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case 90:
                        pPieEnd.X = iCenterX + (float)(1000 * Math.Sin((dAngel * Math.PI / 180)));
                        pPieEnd.Y = iCenterY + (float)(1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                    case 180:
                        pPieEnd.X = -(float)(1000 * Math.Cos((dAngel * Math.PI / 180))) + iCenterX;
                        pPieEnd.Y = iCenterY + (float)(1000 * Math.Sin(dAngel * Math.PI / 180));
                        break;
                    case -90:
                        pPieEnd.X = iCenterX - (float)(1000 * Math.Sin((dAngel * Math.PI / 180)));
                        pPieEnd.Y = iCenterY - (float)(1000 * Math.Cos(dAngel * Math.PI / 180));
                        break;
                }
                // Together with iNoStart from SetPieStart, this gives the sector's extent in
                // slots.
                iNoEnd = iId;
                return iRadius;
            }
            catch (System.Exception)
            {
                MessageBox.Show("设置扇区终止点错误！");
                return double.NaN;
            }
        }
        }
}
