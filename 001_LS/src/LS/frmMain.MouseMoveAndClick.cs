/*
 * Handles mouse movement over the picMain drawing surface, where the point arrays pProtectField,
 * pAlarmField and pProtectZone3 each store screen-pixel positions indexed by angle id, with
 * PointF.Empty marking an unused slot. iFieldSelected (0, 1 or 2) picks which array an edit
 * touches, and iToolType picks the behaviour: 0 drags the selected points or sizes a selection
 * rectangle, 1 adds freehand points, 2 previews the neighbour of a point being placed, 3 forwards
 * to SetPieEnd, and 5 pans the whole view. Every move first refreshes the status bar from
 * iCenterX, iCenterY and dScale. The drag and pan branches measure each step from pMoveStart and
 * store the cursor back into it after an accepted step, so movement accumulates one event at a
 * time. The click handler only moves input focus to picMain.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs on every mouse move over picMain. Several iToolType blocks follow one after another
        /// rather than as an if/else chain, but each one tests a different tool value, so at most
        /// one of them does anything on a given event.
        /// </summary>
        private void picMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Physical coordinates come from ScreenToPhysics, and the status text labels them in
            // cm.
            PointF p = ScreenToPhysics(e.Location);            
            // Pixel distance from the view centre, truncated to an int and kept in a field;
            // nothing else in this method reads it.
            iRadiusTmp = (int)Math.Sqrt(Math.Pow(e.X - iCenterX, 2) + Math.Pow(e.Y - iCenterY, 2));
            // Same pixel distance scaled by dScale / 100. For example, a cursor 300 px right of
            // the centre with dScale 5 gives R = 300 * 5 / 100 = 15, shown as "R:15cm".
            Double R = Math.Sqrt(Math.Pow(e.X - iCenterX, 2) + Math.Pow(e.Y - iCenterY, 2)) * dScale / 100.0;
            Double angle = getAngel(e.X, e.Y);
            // Rebuilt on every move, whatever the tool and button state, so the readout follows
            // the cursor even while nothing is being edited.
            tsslStatus.Text = "x:" + p.X.ToString() + "cm,y:" + p.Y.ToString() + "cm,R:" + Math.Round(R, 2).ToString() + "cm,θ:" + Math.Round(angle, 2).ToString("F2");
            // Tool 0 with the left button held either drags the current selection (bMovePoint) or
            // grows the rubber-band rectangle.
            if (e.Button == MouseButtons.Left && this.iToolType == 0)
            {
                if (bMovePoint)
                {
                    // bFirstMove is cleared here, so findTwoBoundsNumber runs once per drag,
                    // before the first check below that uses iRight and iLeft.
                    if(bFirstMove)
                    {
                        bFirstMove = false;
                        findTwoBoundsNumber();
                    }

                    // Cursor angles strictly between 225 and 315 degrees are ignored for dragging.
                    // Returning here also skips the pMoveStart update at the end, so the next
                    // accepted move's dx and dy cover all the motion made inside this sector.
                    if (angle > 225.0 && angle < 315)
                        return;

                    Selectedpoint point;
                    // Slot index for the cursor's angle. It is valid only while iRight < newId <
                    // iLeft, and every branch below tests that before writing into a field array.
                    int newId = getAngleID(angle);
                    // Same scaled radius as R above. It is compared with a per-field, per-device
                    // limit that decides whether the grabbed point can follow the cursor.
                    Double r = Math.Sqrt(Math.Pow(e.X - iCenterX, 2) + Math.Pow(e.Y - iCenterY, 2)) * dScale / 100.0;
                    // Per-event offset, because pMoveStart is set to the cursor at the end of each
                    // accepted move. For example, a previous cursor at (200,120) and a current one
                    // at (206,117) give dx = 6 and dy = -3.
                    float dx = e.X - pMoveStart.X;
                    float dy = e.Y - pMoveStart.Y;

                    int newid;
                    int oldid;
                    // Field 0 edits pProtectField. Its radius limit depends only on iDeviceType:
                    // 1000 for 170 and 300 for 58. Any other device type changes nothing, but
                    // pMoveStart still advances.
                    if (iFieldSelected == 0)
                    {
                        // Device type 170, with a limit of 1000 on the scaled radius.
                        if (this.iDeviceType == 170)
                        {
                            // If the cursor is inside the limit and between the bounds, the
                            // grabbed point jumps to the cursor and the rest of the selection
                            // moves by dx, dy. Otherwise the else branch moves only the other
                            // selected points and leaves the grabbed one where it is.
                            if (r <= 1000 && newId > iRight && newId < iLeft)
                            {
                                // getPoint's result for the cursor becomes the grabbed point's new
                                // position. The old slot is cleared and the new slot filled before
                                // the selection loop runs.
                                pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                //更改保护区
                                pProtectField[iCurrentSelectPointId] = PointF.Empty;
                                // If another selected point later lands on the same newId, the
                                // loop below overwrites this slot with that point.
                                pProtectField[newId] = pCurrentSelectPoint;
                                //更改选择的点
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    // Each entry is read from alSelected, changed, and written
                                    // back with alSelected[j] = point, so the list keeps both the
                                    // new pixel position and the new slot id.
                                    point = (Selectedpoint)alSelected[j];
                                    // The grabbed point takes the cursor position rather than
                                    // adding dx, dy, so it stays exactly under the mouse.
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        point.p = pCurrentSelectPoint;
                                        point.id = newId;
                                        alSelected[j] = point;
                                    }
                                    else
                                    {
                                        // A follower moves only if its shifted position stays
                                        // inside the same radius limit. Otherwise it keeps both
                                        // its position and its slot for this event, and the
                                        // selection's shape changes.
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 1000)
                                        {
                                            // A follower's new slot comes from the angle of its
                                            // shifted position, so moving can carry it into a
                                            // different angle index.
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            // A follower whose shifted angle falls outside
                                            // iRight..iLeft is left untouched, just like one that
                                            // is beyond the radius limit.
                                            if(!( newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            // The old slot is cleared only when it still holds
                                            // this point's position, so a slot that another point
                                            // has already taken over in this pass keeps that
                                            // point.
                                            if (pProtectField[oldid] == point.p)
                                                pProtectField[oldid] = PointF.Empty;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            // The moved point is written into its new slot,
                                            // possibly over whatever was there.
                                            pProtectField[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                                // From now on, the grabbed point is identified by its new slot id
                                // in both the field array and alSelected.
                                iCurrentSelectPointId = newId;
                            }
                            else
                            {                              
                                // The cursor is outside the limit or the bounds, so the grabbed
                                // point stays put while the other selected points are still
                                // shifted by dx, dy under the same radius and bound checks.
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    // The grabbed point is skipped so that it does not follow the
                                    // drag while the cursor is in a rejected position.
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        continue;
                                    }
                                    // Same follower rule as in the branch above: both the shifted
                                    // radius and the shifted angle must pass, or the point is left
                                    // as it is.
                                    if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                        Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 1000)
                                    {
                                        newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                        if (!(newid > iRight && newid < iLeft))
                                        {
                                            continue;
                                        }
                                        oldid = point.id;
                                        point.p.X += dx;
                                        point.p.Y += dy;
                                        point.id = newid;
                                        // The old slot is compared with the position stored in
                                        // alSelected for this entry and cleared only if they
                                        // match.
                                        if (pProtectField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                            pProtectField[oldid] = PointF.Empty;
                                        pProtectField[newid] = point.p;
                                        alSelected[j] = point;
                                    }
                                }
                            }
                        }
                        else if (this.iDeviceType == 58)
                        {
                            // Device type 58 uses a limit of 300 for field 0. Apart from that
                            // value it follows the same steps as the device 170 branch.
                            if (r <= 300 && newId > iRight && newId < iLeft)
                            {
                                pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                //更改保护区
                                pProtectField[iCurrentSelectPointId] = PointF.Empty;
                                pProtectField[newId] = pCurrentSelectPoint;
                                //更改选择的点
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        point.p = pCurrentSelectPoint;
                                        point.id = newId;
                                        alSelected[j] = point;
                                    }
                                    else
                                    {
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 300)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            // The shift is applied before oldid is taken, which
                                            // makes no difference because oldid comes from
                                            // point.id and not from the position.
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            oldid = point.id;
                                            point.id = newid;
                                            if (pProtectField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pProtectField[oldid] = PointF.Empty;
                                            pProtectField[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                                iCurrentSelectPointId = newId;
                            }
                            else
                            {
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        continue;
                                    }
                                    if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                        Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 300)
                                    {
                                        newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                        if (!(newid > iRight && newid < iLeft))
                                        {
                                            continue;
                                        }
                                        oldid = point.id;
                                        point.p.X += dx;
                                        point.p.Y += dy;
                                        point.id = newid;
                                        if (pProtectField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                            pProtectField[oldid] = PointF.Empty;
                                        pProtectField[newid] = point.p;
                                        alSelected[j] = point;
                                    }
                                }
                            }
                        }
                    }                    
                    else if (iFieldSelected == 1)
                    {
                        // Field 1 edits pAlarmField. The limit depends on both iDeviceType and
                        // iOperateMode, and mode combinations not listed here leave the field
                        // unchanged for this event.
                        if (this.iDeviceType == 170)
                        {
                            // For device type 170, modes 0 and 2 allow a radius of up to 2000.
                            if (iOperateMode == 0 || iOperateMode == 2)
                            {
                                // Same grab-and-follow steps as for field 0, applied to
                                // pAlarmField, with 2000 as the limit for both the cursor and the
                                // followers.
                                if (r <= 2000 && newId > iRight && newId < iLeft)
                                {
                                    pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                    pAlarmField[iCurrentSelectPointId] = PointF.Empty;
                                    pAlarmField[newId] = pCurrentSelectPoint;
                                    //更改选择的点
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            point.p = pCurrentSelectPoint;
                                            point.id = newId;
                                            alSelected[j] = point;
                                        }
                                        else
                                        {
                                            if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                                Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 2000)
                                            {
                                                newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                                if (!(newid > iRight && newid < iLeft))
                                                {
                                                    continue;
                                                }
                                                oldid = point.id;
                                                point.p.X += dx;
                                                point.p.Y += dy;
                                                point.id = newid;
                                                if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                    pAlarmField[oldid] = PointF.Empty;
                                                pAlarmField[newid] = point.p;
                                                alSelected[j] = point;
                                            }
                                        }
                                    }
                                    iCurrentSelectPointId = newId;
                                }
                                else
                                {
                                    // The cursor is out of range, so only the non-grabbed selected
                                    // points move, each checked against the 2000 limit and the
                                    // angle bounds.
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            continue;
                                        }
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 2000)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pAlarmField[oldid] = PointF.Empty;
                                            pAlarmField[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                            }
                            else if (iOperateMode == 1 || iOperateMode == 3)
                            {
                                // If the cursor passes the 1000 limit and the bounds, the grabbed
                                // point moves to the cursor and its followers are shifted as well.
                                if (r <= 1000 && newId > iRight && newId < iLeft)
                                {
                                    pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                    pAlarmField[iCurrentSelectPointId] = PointF.Empty;
                                    pAlarmField[newId] = pCurrentSelectPoint;
                                    //更改选择的点
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            point.p = pCurrentSelectPoint;
                                            point.id = newId;
                                            alSelected[j] = point;
                                        }
                                        else
                                        {
                                            if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                                Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 1000)
                                            {
                                                newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                                if (!(newid > iRight && newid < iLeft))
                                                {
                                                    continue;
                                                }
                                                oldid = point.id;
                                                point.p.X += dx;
                                                point.p.Y += dy;
                                                point.id = newid;
                                                if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                    pAlarmField[oldid] = PointF.Empty;
                                                pAlarmField[newid] = point.p;
                                                alSelected[j] = point;
                                            }
                                        }
                                    }
                                    iCurrentSelectPointId = newId;
                                }
                                else
                                {
                                    // The cursor is outside the mode 1/3 range, so only the other
                                    // selected points are shifted, under the 1000 limit.
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            continue;
                                        }
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 1000)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pAlarmField[oldid] = PointF.Empty;
                                            pAlarmField[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                            }
                        }
                        else if (this.iDeviceType == 58)
                        {
                            if (iOperateMode == 0)
                            {
                                // Mode 0 for device type 58 allows up to 600 for both the cursor
                                // and the followers.
                                if (r <= 600 && newId > iRight && newId < iLeft)
                                {
                                    pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                    pAlarmField[iCurrentSelectPointId] = PointF.Empty;
                                    pAlarmField[newId] = pCurrentSelectPoint;
                                    //更改选择的点
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            point.p = pCurrentSelectPoint;
                                            point.id = newId;
                                            alSelected[j] = point;
                                        }
                                        else
                                        {
                                            if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                                Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 600)
                                            {
                                                newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                                if (!(newid > iRight && newid < iLeft))
                                                {
                                                    continue;
                                                }
                                                oldid = point.id;
                                                point.p.X += dx;
                                                point.p.Y += dy;
                                                point.id = newid;
                                                if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                    pAlarmField[oldid] = PointF.Empty;
                                                pAlarmField[newid] = point.p;
                                                alSelected[j] = point;
                                            }
                                        }
                                    }
                                    iCurrentSelectPointId = newId;
                                }
                                else
                                {
                                    // The cursor is beyond 600 or outside the bounds, so only
                                    // followers that pass the check are shifted.
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            continue;
                                        }
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 600)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pAlarmField[oldid] = PointF.Empty;
                                            pAlarmField[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                            }
                            else if (iOperateMode == 1)
                            {
                                // Grab-and-follow steps with a limit of 300, applied to
                                // pAlarmField.
                                if (r <= 300 && newId > iRight && newId < iLeft)
                                {
                                    pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                    pAlarmField[iCurrentSelectPointId] = PointF.Empty;
                                    pAlarmField[newId] = pCurrentSelectPoint;
                                    //更改选择的点
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            point.p = pCurrentSelectPoint;
                                            point.id = newId;
                                            alSelected[j] = point;
                                        }
                                        else
                                        {
                                            if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                                Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 300)
                                            {
                                                newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                                if (!(newid > iRight && newid < iLeft))
                                                {
                                                    continue;
                                                }
                                                oldid = point.id;
                                                point.p.X += dx;
                                                point.p.Y += dy;
                                                point.id = newid;
                                                if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                    pAlarmField[oldid] = PointF.Empty;
                                                pAlarmField[newid] = point.p;
                                                alSelected[j] = point;
                                            }
                                        }
                                    }
                                    iCurrentSelectPointId = newId;
                                }
                                else
                                {
                                    // The cursor is rejected, so only the other selected points
                                    // move, each checked against 300 and the bounds.
                                    for (int j = 0; j < alSelected.Count; j++)
                                    {
                                        point = (Selectedpoint)alSelected[j];
                                        if (point.id == iCurrentSelectPointId)
                                        {
                                            continue;
                                        }
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 300)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            if (pAlarmField[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pAlarmField[oldid] = PointF.Empty;
                                            pAlarmField[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (iFieldSelected == 2)
                    {
                        if (iOperateMode == 2)
                        {
                            // Mode 2 has the largest limit in this method, 3000.
                            if (r <= 3000 && newId > iRight && newId < iLeft)
                            {
                                pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                //更改保护区
                                pProtectZone3[iCurrentSelectPointId] = PointF.Empty;
                                pProtectZone3[newId] = pCurrentSelectPoint;
                                //更改选择的点
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        point.p = pCurrentSelectPoint;
                                        point.id = newId;
                                        alSelected[j] = point;
                                    }
                                    else
                                    {
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 3000)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            if (pProtectZone3[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pProtectZone3[oldid] = PointF.Empty;
                                            pProtectZone3[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                                iCurrentSelectPointId = newId;
                            }
                            else
                            {
                                // The cursor is rejected in mode 2, so the followers alone are
                                // shifted under the 3000 limit.
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        continue;
                                    }
                                    if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                        Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 3000)
                                    {
                                        // Here oldid is read before the bound check, but it is
                                        // used only after the check passes, so the order has no
                                        // effect.
                                        oldid = point.id;
                                        newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                        if (!(newid > iRight && newid < iLeft))
                                        {
                                            continue;
                                        }
                                        point.p.X += dx;
                                        point.p.Y += dy;
                                        point.id = newid;
                                        if (pProtectZone3[oldid] == ((Selectedpoint)alSelected[j]).p)
                                            pProtectZone3[oldid] = PointF.Empty;
                                        pProtectZone3[newid] = point.p;
                                        alSelected[j] = point;
                                    }
                                }
                            }
                        }
                        else if (iOperateMode == 3)
                        {
                            // Grab-and-follow steps for pProtectZone3 with a limit of 1000.
                            if (r <= 1000 && newId > iRight && newId < iLeft)
                            {
                                pCurrentSelectPoint = getPoint(angle, e.X, e.Y);
                                //更改保护区
                                pProtectZone3[iCurrentSelectPointId] = PointF.Empty;
                                pProtectZone3[newId] = pCurrentSelectPoint;
                                //更改选择的点
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        point.p = pCurrentSelectPoint;
                                        point.id = newId;
                                        alSelected[j] = point;
                                    }
                                    else
                                    {
                                        if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                            Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 1000)
                                        {
                                            newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                            if (!(newid > iRight && newid < iLeft))
                                            {
                                                continue;
                                            }
                                            oldid = point.id;
                                            point.p.X += dx;
                                            point.p.Y += dy;
                                            point.id = newid;
                                            if (pProtectZone3[oldid] == ((Selectedpoint)alSelected[j]).p)
                                                pProtectZone3[oldid] = PointF.Empty;
                                            pProtectZone3[newid] = point.p;
                                            alSelected[j] = point;
                                        }
                                    }
                                }
                                iCurrentSelectPointId = newId;
                            }
                            else
                            {
                                // The cursor is rejected in mode 3, so only followers that pass
                                // the 1000 limit and the bounds move.
                                for (int j = 0; j < alSelected.Count; j++)
                                {
                                    point = (Selectedpoint)alSelected[j];
                                    if (point.id == iCurrentSelectPointId)
                                    {
                                        continue;
                                    }
                                    if (Math.Sqrt(Math.Pow(point.p.X + dx - iCenterX, 2) +
                                        Math.Pow(point.p.Y + dy - iCenterY, 2)) * dScale / 100.0 <= 1000)
                                    {
                                        newid = getAngleID(getAngel(point.p.X + dx, point.p.Y + dy));
                                        if (!(newid > iRight && newid < iLeft))
                                        {
                                            continue;
                                        }
                                        oldid = point.id;
                                        point.p.X += dx;
                                        point.p.Y += dy;
                                        point.id = newid;
                                        if (pProtectZone3[oldid] == ((Selectedpoint)alSelected[j]).p)
                                            pProtectZone3[oldid] = PointF.Empty;
                                        pProtectZone3[newid] = point.p;
                                        alSelected[j] = point;
                                    }
                                }
                            }
                        }
                    }
                    // The start point is reset after every processed drag event, whatever branch
                    // ran, so the next event's dx and dy measure only the motion since this one.
                    pMoveStart.X = e.X;
                    pMoveStart.Y = e.Y;
                }
                else
                {
                    // Rubber-band selection: pSelRectLeft is the fixed anchor and the cursor is
                    // the moving corner. For example, anchor (100,50) and cursor (40,80) give X =
                    // 40, Y = 50, Width = 60, Height = 30.
                    recSelected.Width = Math.Abs(e.X - this.pSelRectLeft.X);
                    recSelected.Height = Math.Abs(e.Y - this.pSelRectLeft.Y);
                    recSelected.X = e.X < this.pSelRectLeft.X ? e.X : this.pSelRectLeft.X;
                    recSelected.Y = e.Y < this.pSelRectLeft.Y ? e.Y : this.pSelRectLeft.Y;
                    // Copy stays disabled while a selection is being drawn.
                    this.tsbCopy.Enabled = false;
                }
                // Repaints after either a drag step or a rectangle change.
                picMain.Invalidate();
            }
            // Tool 2 reacts only while no button is held and only once pStart has been set.
            if (this.iToolType == 2 && e.Button == MouseButtons.None)
            {
                if (pStart != PointF.Empty)
                {
                    // The angle is stored in dAngel as well as used here, so it outlives this
                    // event.
                    this.dAngel = getAngel(e.X, e.Y);
                    int newId = getAngleID(dAngel);
                    // Ids past the last slot are clamped. For example, with an angle resolution of
                    // 1, ids from iPointCount up to 315 snap to iPointCount - 1 and ids above 315
                    // snap to 0.
                    if (newId >= Program.iPointCount && newId <= 315 / Program.dAngleResolution)
                        newId = Program.iPointCount - 1;
                    if (newId > 315 / Program.dAngleResolution)
                        newId = 0;
                    // The search direction depends on which side of iNoStart the cursor's id lies:
                    // above it the search runs upward from newId + 1, otherwise downward from
                    // newId - 1.
                    if (newId > iNoStart)
                    {
                        int i;
                        // The nearest non-empty slot in the active field becomes pNext and its
                        // index becomes iNext. The shared loop variable i is checked afterwards to
                        // detect a search that found nothing.
                        if (this.iFieldSelected == 0)
                        {
                            for (i = newId + 1; i < Program.iPointCount; i++)
                            {
                                if (pProtectField[i] != PointF.Empty)
                                {
                                    this.pNext = this.pProtectField[i];
                                    this.iNext = i;
                                    break;
                                }
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            for (i = newId + 1; i < Program.iPointCount; i++)
                            {
                                if (pAlarmField[i] != PointF.Empty)
                                {
                                    this.pNext = this.pAlarmField[i];
                                    this.iNext = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (i = newId + 1; i < Program.iPointCount; i++)
                            {
                                if (pProtectZone3[i] != PointF.Empty)
                                {
                                    this.pNext = this.pProtectZone3[i];
                                    this.iNext = i;
                                    break;
                                }
                            }
                        }
                        // If no slot is found above newId, the loop ends with i equal to
                        // iPointCount. This includes newId being the last index, where the loop
                        // never runs. pNext then falls back to the view centre and iNext is set to
                        // -1.
                        if (i == Program.iPointCount)
                        {
                            this.pNext = new PointF(iCenterX, iCenterY);
                            this.iNext = -1;
                        }
                    }
                    else
                    {
                        // Downward search toward index 0 for the nearest non-empty slot below the
                        // cursor's id.
                        int i;
                        if (this.iFieldSelected == 0)
                        {
                            for (i = newId - 1; i >= 0; i--)
                            {
                                if (pProtectField[i] != PointF.Empty)
                                {
                                    this.pNext = this.pProtectField[i];
                                    this.iNext = i;
                                    break;
                                }
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            for (i = newId - 1; i >= 0; i--)
                            {
                                if (pAlarmField[i] != PointF.Empty)
                                {
                                    this.pNext = this.pAlarmField[i];
                                    this.iNext = i;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (i = newId - 1; i >= 0; i--)
                            {
                                if (pProtectZone3[i] != PointF.Empty)
                                {
                                    this.pNext = this.pProtectZone3[i];
                                    this.iNext = i;
                                    break;
                                }
                            }
                        }
                        // If nothing is found below, i ends at -1. This also happens at once when
                        // newId is 0. The fallback is again the centre with iNext = -1.
                        if (i == -1)
                        {
                            this.pNext = new PointF(iCenterX, iCenterY);
                            this.iNext = -1;
                        }
                    }
                    // The cursor is stored in pNow before the repaint is requested, together with
                    // pNext and iNext.
                    this.pNow = e.Location;
                    this.picMain.Invalidate();
                }
            }
            // Tool 3 with the left button passes the cursor and the active field array to
            // SetPieEnd, then repaints.
            if (e.Button == MouseButtons.Left && this.iToolType == 3)
            {
                if (this.iFieldSelected == 0)
                {
                    this.SetPieEnd(e.Location, this.pProtectField);
                }
                else if (this.iFieldSelected == 1)
                {
                    this.SetPieEnd(e.Location, this.pAlarmField);
                }
                else if (this.iFieldSelected == 2)
                {
                    this.SetPieEnd(e.Location, this.pProtectZone3);
                }
                picMain.Invalidate();

            }
            // Tool 1 with the left button builds a freehand outline, one point per mouse move.
            if (e.Button == MouseButtons.Left && this.iToolType == 1)
            {
                Double freeAngle = getAngel(e.X, e.Y);
                PointF point = getPoint(freeAngle, e.X, e.Y);
                // If getPoint returns an empty point, both pStart and pEnd are reset, so the next
                // valid move starts a new stroke.
                if (point.IsEmpty)
                {
                    pStart = PointF.Empty;
                    pEnd = PointF.Empty;
                    return;
                }
                // The first valid point of a stroke is written straight into its angle slot. The
                // method returns here, so InsertFreehandPoint runs only from the second point
                // onward.
                if (this.pStart.IsEmpty)
                {
                    this.pStart = point;
                    int i = getAngleID(freeAngle);
                    if (iFieldSelected == 0)
                        this.pProtectField[i] = this.pStart;
                    else if (iFieldSelected == 1)
                        this.pAlarmField[i] = this.pStart;
                    else if (iFieldSelected == 2)
                    {
                        this.pProtectZone3[i] = this.pStart;
                    }
                    return;

                }
                // The second point fills pEnd. After that, each new point moves the old pEnd into
                // pStart, so pStart and pEnd always hold the last two points of the stroke.
                if (pEnd.IsEmpty)
                {
                    this.pEnd = point;
                }
                else
                {
                    this.pStart = this.pEnd;
                    this.pEnd = point;
                }
                // The newest point is handed to InsertFreehandPoint for the active field.
                if (this.iFieldSelected == 0)
                {
                    this.InsertFreehandPoint(this.pEnd, this.pProtectField);
                }
                else if (this.iFieldSelected == 1)
                {
                    this.InsertFreehandPoint(this.pEnd, this.pAlarmField);
                }
                else if (this.iFieldSelected == 2)
                {
                    this.InsertFreehandPoint(this.pEnd, this.pProtectZone3);
                }
                picMain.Invalidate();
            }

            // Tool 5 with the left button pans the view by moving the centre and every stored
            // point by the same pixel offset.
            if (e.Button == MouseButtons.Left && this.iToolType == 5)
            {
                // On the first move, pMoveStart is still empty, so the else branch only records
                // the cursor. PointF.Empty is (0,0), so a start exactly at pixel (0,0) also counts
                // as unset.
                if (pMoveStart != PointF.Empty)
                {
                    // Offset since the last accepted pan step.
                    float dx = e.X - pMoveStart.X;
                    float dy = e.Y - pMoveStart.Y;
                    // Each check scales one centre-to-edge pixel distance by iGridWidthReal /
                    // iGridWidth and rejects the step if it would exceed 10000. The four checks
                    // cover the left, right, bottom and top edges. For example, a ratio of 2 keeps
                    // the centre within 5000 px of the left edge.
                    if ((iCenterX + dx) * ps.iGridWidthReal / ps.iGridWidth > 10000)
                        return;
                    // Right edge: the distance from the moved centre to picMain's right side.
                    if ((-iCenterX - dx + picMain.Width) * ps.iGridWidthReal / ps.iGridWidth > 10000)
                        return;
                    if ((-iCenterY - dy + picMain.Height) * ps.iGridWidthReal / ps.iGridWidth > 10000)
                        return;
                    if ((iCenterY + dy) * ps.iGridWidthReal / ps.iGridWidth > 10000)
                        return;

                    // A rejected step returns before this point, so neither the centre nor
                    // pMoveStart changes and the next step is measured from the last accepted
                    // position.
                    iCenterX += dx;
                    iCenterY += dy;
                    pMoveStart.X = e.X;
                    pMoveStart.Y = e.Y;
                    // All three arrays are shifted whatever field is selected, so the outlines
                    // stay fixed relative to the centre. Empty slots are skipped so that they stay
                    // empty.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        if (pProtectField[i] != PointF.Empty)
                        {
                            pProtectField[i].X += dx;
                            pProtectField[i].Y += dy;
                        }
                        if (pAlarmField[i] != PointF.Empty)
                        {
                            pAlarmField[i].X += dx;
                            pAlarmField[i].Y += dy;
                        }
                        if (pProtectZone3[i] != PointF.Empty)
                        {
                            pProtectZone3[i].X += dx;
                            pProtectZone3[i].Y += dy;
                        }
                    }
                    // Copied points are stored in screen pixels too, so they get the same offset
                    // to keep pasting aligned with the panned view.
                    if (alCopied.Count > 0)
                    {
                        Selectedpoint sp;
                        for (int i = 0; i < alCopied.Count; i++)
                        {
                            sp = (Selectedpoint)alCopied[i];
                            sp.p.X += dx;
                            sp.p.Y += dy;
                            alCopied[i] = sp;
                        }
                    }
                    picMain.Invalidate();
                }
                else
                {
                    // First pan event: only the anchor is recorded, and the view does not move
                    // until the next event.
                    pMoveStart.X = e.X;
                    pMoveStart.Y = e.Y;
                }
            }
        }
        /// <summary>
        /// A click on the picture box gives it input focus.
        /// </summary>
        private void picMain_Click(object sender, EventArgs e)
        {
            // Focus moves keyboard input to the picture box.
            this.picMain.Focus();
        }
    }
}
