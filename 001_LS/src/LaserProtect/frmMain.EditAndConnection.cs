/*
 * Edits the angle-indexed point arrays for the protection, alarm and zone-3 fields, and sends
 * 8-byte command frames to the scanner over a serial port or UDP. Each field array holds screen
 * points, one slot per angular step, with PointF.Empty marking slots that have no vertex.
 * GetAllPoints fills the slots between vertices by casting rays from the centre. The toolbar
 * handlers replace, paste or dialog-edit the selected field, then record undo state in one of
 * sixteen per-field-set histories. The communication helpers all build their frame in the shared
 * bsnd buffer before writing it, and the download handler resets the shared progress flags before
 * it starts the worker thread.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Management;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Builds a filled copy of a sparse, angle-indexed array and leaves the input unchanged.
        /// Each slot between two vertices gets the point where that slot's ray from the centre
        /// crosses the segment joining the vertices. Returns null on any exception, for example
        /// when pts is longer than iPointCount (CopyTo throws) or shorter (pts[i] goes out of
        /// range).
        /// </summary>
        private System.Drawing.PointF[] GetAllPoints(System.Drawing.PointF[] pts)
        {
            try
            {
                // The copy keeps every original vertex at its own index, so only the slots between
                // vertices are written.
                PointF[] pNew = new PointF[Program.iPointCount];
                pts.CopyTo(pNew, 0);
                PointF p = PointF.Empty;
                PointF t = PointF.Empty;
                PointF pCenter = new PointF(iCenterX, iCenterY);
                int start = 0;
                int end = 0;
                // Starts false and is set once a gap of 180 degrees or more is met. It is never
                // cleared, so every later gap is filled whatever its width.
                bool bContineously = false;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (!bContineously)
                    {
                        if (pts[i] != PointF.Empty)
                        {
                            // The first vertex found only opens a segment; nothing is filled until
                            // a second vertex arrives.
                            if (p == PointF.Empty)
                            {
                                p = pts[i];
                                start = i;
                            }
                            else if (i - start < 180 / Program.dProAngRes)
                            {
                                // Reached only when the gap since start is under 180/dProAngRes
                                // slots, i.e. under 180 degrees of sweep. With a resolution of 0.5
                                // the gap must be under 360 slots.
                                t = pts[i];
                                end = i;
                                // Bounds are exclusive, so the two vertices themselves are not
                                // overwritten; adjacent vertices (end = start + 1) fill nothing.
                                for (int j = start + 1; j < end; j++)
                                {
                                    double len = 2000;
                                    // Slot j lies at j*dProAngRes - 45 degrees, so slot 0 points
                                    // at -45 degrees. With a resolution of 0.5, j = 90 gives 0
                                    // degrees.
                                    double ang = (j * Program.dProAngRes - 45);
                                    PointF pEnd = new PointF();
                                    // Turns the ray to match the display rotation. Case 0
                                    // subtracts the sine from Y because screen Y grows downward;
                                    // the other cases swap or negate sine and cosine to turn it by
                                    // 90 or 180 degrees.
                                    switch (iRotateAngle)
                                    {
                                        case 0:
                                            pEnd.X = (float)(len * Math.Cos(ang * Math.PI / 180)) + iCenterX;
                                            pEnd.Y = iCenterY - (float)(len * Math.Sin(ang * Math.PI / 180));
                                            break;
                                        case -90:
                                            pEnd.X = iCenterX - (float)(len * Math.Sin(ang * Math.PI / 180));
                                            pEnd.Y = iCenterY - (float)(len * Math.Cos(ang * Math.PI / 180));
                                            break;
                                        case 180:
                                            pEnd.X = -(float)(len * Math.Cos(ang * Math.PI / 180)) + iCenterX;
                                            pEnd.Y = iCenterY + (float)(len * Math.Sin(ang * Math.PI / 180));
                                            break;
                                        case 90:
                                            pEnd.X = iCenterX + (float)(len * Math.Sin(ang * Math.PI / 180));
                                            pEnd.Y = iCenterY + (float)(len * Math.Cos(ang * Math.PI / 180));
                                            break;
                                    }
                                    // The crossing of the 2000-unit ray centre→pEnd with the line
                                    // through p and t becomes the interpolated point for this
                                    // slot.
                                    PointF tp = GetIntersectPoint(pCenter, pEnd, p, t);
                                    pNew[j] = tp;
                                }
                                // The closing vertex becomes the next segment's start, so
                                // consecutive vertices chain into one polyline.
                                p = t;
                                start = end;
                            }
                            else
                            {
                                // The gap is 180 degrees or wider, so it stays unfilled; this
                                // vertex opens a new segment and continuous mode begins.
                                p = pts[i];
                                start = i;
                                bContineously = true;
                            }
                        }
                    }
                    else
                    {
                        // In continuous mode each vertex closes a segment with no limit on gap
                        // width, using the same ray construction as above.
                        if (pts[i] != PointF.Empty)
                        {
                            t = pts[i];
                            end = i;
                            for (int k = start + 1; k < end; k++)
                            {
                                double len = 2000;
                                double ang = (k * Program.dProAngRes - 45);
                                PointF pEnd = new PointF();
                                switch (iRotateAngle)
                                {
                                    case 0:
                                        pEnd.X = (float)(len * Math.Cos(ang * Math.PI / 180)) + iCenterX;
                                        pEnd.Y = iCenterY - (float)(len * Math.Sin(ang * Math.PI / 180));
                                        break;
                                    case -90:
                                        pEnd.X = iCenterX - (float)(len * Math.Sin(ang * Math.PI / 180));
                                        pEnd.Y = iCenterY - (float)(len * Math.Cos(ang * Math.PI / 180));
                                        break;
                                    case 180:
                                        pEnd.X = -(float)(len * Math.Cos(ang * Math.PI / 180)) + iCenterX;
                                        pEnd.Y = iCenterY + (float)(len * Math.Sin(ang * Math.PI / 180));
                                        break;
                                    case 90:
                                        pEnd.X = iCenterX + (float)(len * Math.Sin(ang * Math.PI / 180));
                                        pEnd.Y = iCenterY + (float)(len * Math.Cos(ang * Math.PI / 180));
                                        break;
                                }
                                PointF tp = GetIntersectPoint(pCenter, pEnd, p, t);
                                pNew[k] = tp;
                            }
                            p = t;
                            start = end;
                        }
                    }
                }
                return pNew;
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Hit-tests p against the selected points using a 7x7 pixel square (±3 on each axis). On
        /// the first hit it also stores that point and its id in pCurrentSelectPoint and
        /// iCurrentSelectPointId. Returns false when the selection is empty or an exception occurs.
        /// </summary>
        private bool IsInSelectedPoints(Point p)
        {
            try
            {
                bool bRet = false;
                if (alSelected.Count <= 0)
                    return bRet;
                for (int i = 0; i < alSelected.Count; i++)
                {
                    Selectedpoint sp = (Selectedpoint)alSelected[i];
                    if ((p.X <= sp.p.X + 3) && (p.X >= sp.p.X - 3) && (p.Y >= sp.p.Y - 3) && (p.Y <= sp.p.Y + 3))
                    {
                        bRet = true;
                        pCurrentSelectPoint = sp.p;
                        iCurrentSelectPointId = sp.id;
                        break;
                    }
                }
                return bRet;
            }
            catch (Exception)
            {
                bool bRet = false;
                return bRet;
            }
        }

        private void tsbCopy_Click(object sender, System.EventArgs e)
        {
            // ArrayList.Clone copies the list itself, so a later Clear on alSelected leaves
            // alCopied's entries in place for pasting.
            alCopied = (ArrayList)alSelected.Clone();
            InitTools();
        }


        private void tsbPaste_Click(object sender, System.EventArgs e)
        {
            // Each copied entry is written back at the slot in its stored id, in the field picked
            // by iFieldSelected: 0 protection, 1 alarm, any other value zone 3. Entries sharing an
            // id overwrite one another in list order.
            if (iFieldSelected == 0)
            {
                for (int i = 0; i < alCopied.Count; i++)
                {
                    Selectedpoint sp = (Selectedpoint)alCopied[i];
                    pProtectField[sp.id] = sp.p;
                }
            }
            else if (iFieldSelected == 1)
            {
                for (int j = 0; j < alCopied.Count; j++)
                {
                    Selectedpoint sp = (Selectedpoint)alCopied[j];
                    pAlarmField[sp.id] = sp.p;
                }
            }
            else
            {
                for (int k = 0; k < alCopied.Count; k++)
                {
                    Selectedpoint sp = (Selectedpoint)alCopied[k];
                    pProtectZone3[sp.id] = sp.p;
                }
            }
            // These steps run after all writes, so serialization and the undo snapshot include the
            // pasted points.
            bPointsEdited = true;
            SerializeNow();
            saveRedoOrUndoStep();
            bSaved = false;
        }

        private void tsbRectangle_Click(object sender, System.EventArgs e)
        {
            // Switching to the rectangle tool drops the selection and every in-progress line, move
            // and pie anchor before the dialog opens.
            iToolType = (int)ToolType.Rectangle;
            alSelected.Clear();
            InitTools();
            pNow = PointF.Empty;
            pNext = PointF.Empty;
            pStart = PointF.Empty;
            pEnd = PointF.Empty;
            iNoEnd = 0;
            iNoStart = 0;
            pMoveStart = PointF.Empty;
            pPieStart = new PointF();
            pPieEnd = new PointF();
            picMain.Invalidate();
            frmRectangle den = new frmRectangle(iFieldSelected, iDeviceType, iOperateMode);
            if (den.ShowDialog() == DialogResult.OK)
            {
                EditStep es = new EditStep();
                es.pProtect = new PointF[Program.iPointCount];
                es.pAlarm = new PointF[Program.iPointCount];
                double len = Convert.ToDouble(den.txtLength.Text);
                double left = Convert.ToDouble(den.txtLeft.Text);
                double right = Convert.ToDouble(den.txtRight.Text);
                // The corners are in physical units: from 0 to len forward, right to +right and
                // left to -left. For len 1000, left 200, right 300 they are (300,0), (300,1000),
                // (-200,1000) and (-200,0).
                PointF[] tpts = new PointF[4];
                tpts[0] = PhysicsToScreen(new PointF((float)right, 0));
                tpts[1] = PhysicsToScreen(new PointF((float)right, (float)len));
                tpts[2] = PhysicsToScreen(new PointF((float)-left, (float)len));
                tpts[3] = PhysicsToScreen(new PointF((float)-left, 0));

                if (iFieldSelected == 0)
                {
                    // The whole field array is replaced, which discards every earlier vertex and
                    // leaves only the four corners, with all other slots Empty.
                    pProtectField = new PointF[Program.iPointCount];
                    for (int i = 0; i < 4; i++)
                    {
                        // The slot comes from the corner's screen angle shifted by 45 (so -45
                        // degrees is slot 0) and divided by the resolution. The two factors of 100
                        // cancel and the cast truncates: with resolution 0.5, a corner at 45
                        // degrees gives (45+45)/0.5 = 180. Corners landing in the same slot
                        // overwrite each other, and a slot outside the array throws.
                        int id = (int)(((getAngel(tpts[i].X, tpts[i].Y)) + 45) * 100 / (Program.dProAngRes * 100));
                        pProtectField[id] = tpts[i];
                    }
                }
                else if (iFieldSelected == 1)
                {
                    pAlarmField = new PointF[Program.iPointCount];
                    for (int i = 0; i < 4; i++)
                    {
                        int id = (int)(((getAngel(tpts[i].X, tpts[i].Y)) + 45) * 100 / (Program.dProAngRes * 100));
                        pAlarmField[id] = tpts[i];

                    }
                }
                else if (iFieldSelected == 2)
                {
                    pProtectZone3 = new PointF[Program.iPointCount];
                    for (int i = 0; i < 4; i++)
                    {
                        int id = (int)(((getAngel(tpts[i].X, tpts[i].Y)) + 45) * 100 / (Program.dProAngRes * 100));
                        pProtectZone3[id] = tpts[i];

                    }
                }
                // The field array has already been replaced by now. With no active field set (-1)
                // the handler returns without marking the field edited, serializing or saving an
                // undo step.
                if (iCurrentFieldSet == -1)
                {
                    return;
                }
                bPointsEdited = true;
                SerializeNow();

                saveRedoOrUndoStep();
                bSaved = false;
            }
        }

        private void tsbEdit_Click(object sender, System.EventArgs e)
        {
            // tpts is a physical-coordinate copy of the selected field, while pts refers to the
            // field's own array, so frmEdit receives both the live screen array and the converted
            // copy.
            PointF[] tpts = new PointF[Program.iPointCount];
            PointF[] pts;
            if (iFieldSelected == 0)
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    tpts[i] = ScreenToPhysics(pProtectField[i]);
                }
                pts = pProtectField;
            }
            else if (iFieldSelected == 1)
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    tpts[i] = ScreenToPhysics(pAlarmField[i]);
                }
                pts = pAlarmField;
            }
            else
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    tpts[i] = ScreenToPhysics(pProtectZone3[i]);
                }
                pts = pProtectZone3;
            }
            EditStep es = new EditStep();
            es.pProtect = new PointF[Program.iPointCount];
            frmEdit tem = new frmEdit(ref tpts, ref pts, this);
            if (tem.ShowDialog() == DialogResult.OK)
            {
                // The history is merged only when the dialog returns OK and reports that something
                // was edited.
                if (tem.bEdited == true)
                {
                    bPointsEdited = true;
                    // With no active field set this returns before the clear and repaint at the
                    // end, so alSelected is left unchanged.
                    if (iCurrentFieldSet == -1)
                    {
                        return;
                    }
                    // Each of the sixteen field sets (0–15) has its own history list and
                    // current-step index. Entries after the current step are dropped, then the
                    // dialog's steps are appended. For a history of 5 at step 2, entries 3 and 4
                    // are removed; adding 4 steps with iCurstep 3 gives a count of 7 and a step of
                    // 7 - 4 + 3 = 6.
                    if (iCurrentFieldSet == 0)
                    {
                        for (int i = alEdit1.Count - 1; i > iCurrentStep1; i--)
                        {
                            alEdit1.RemoveAt(i);
                        }
                        alEdit1.AddRange(tem.alEdit);
                        iCurrentStep1 = alEdit1.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 1)
                    {
                        for (int i = alEdit2.Count - 1; i > iCurrentStep2; i--)
                        {
                            alEdit2.RemoveAt(i);
                        }
                        alEdit2.AddRange(tem.alEdit);
                        iCurrentStep2 = alEdit2.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 2)
                    {
                        for (int i = alEdit3.Count - 1; i > iCurrentStep3; i--)
                        {
                            alEdit3.RemoveAt(i);
                        }
                        alEdit3.AddRange(tem.alEdit);
                        iCurrentStep3 = alEdit3.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 3)
                    {
                        for (int i = alEdit4.Count - 1; i > iCurrentStep4; i--)
                        {
                            alEdit4.RemoveAt(i);
                        }
                        alEdit4.AddRange(tem.alEdit);
                        iCurrentStep4 = alEdit4.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 4)
                    {
                        for (int i = alEdit5.Count - 1; i > iCurrentStep5; i--)
                        {
                            alEdit5.RemoveAt(i);
                        }
                        alEdit5.AddRange(tem.alEdit);
                        iCurrentStep5 = alEdit5.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 5)
                    {
                        for (int i = alEdit6.Count - 1; i > iCurrentStep6; i--)
                        {
                            alEdit6.RemoveAt(i);
                        }
                        alEdit6.AddRange(tem.alEdit);
                        iCurrentStep6 = alEdit6.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    if (iCurrentFieldSet == 6)
                    {
                        for (int i = alEdit7.Count - 1; i > iCurrentStep7; i--)
                        {
                            alEdit7.RemoveAt(i);
                        }
                        alEdit7.AddRange(tem.alEdit);
                        iCurrentStep7 = alEdit7.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 7)
                    {
                        for (int i = alEdit8.Count - 1; i > iCurrentStep8; i--)
                        {
                            alEdit8.RemoveAt(i);
                        }
                        alEdit8.AddRange(tem.alEdit);
                        iCurrentStep8 = alEdit8.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 8)
                    {
                        for (int i = alEdit9.Count - 1; i > iCurrentStep9; i--)
                        {
                            alEdit9.RemoveAt(i);
                        }
                        alEdit9.AddRange(tem.alEdit);
                        iCurrentStep9 = alEdit9.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 9)
                    {
                        for (int i = alEdit10.Count - 1; i > iCurrentStep10; i--)
                        {
                            alEdit10.RemoveAt(i);
                        }
                        alEdit10.AddRange(tem.alEdit);
                        iCurrentStep10 = alEdit10.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 10)
                    {
                        for (int i = alEdit11.Count - 1; i > iCurrentStep11; i--)
                        {
                            alEdit11.RemoveAt(i);
                        }
                        alEdit11.AddRange(tem.alEdit);
                        iCurrentStep11 = alEdit11.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 11)
                    {
                        for (int i = alEdit12.Count - 1; i > iCurrentStep12; i--)
                        {
                            alEdit12.RemoveAt(i);
                        }
                        alEdit12.AddRange(tem.alEdit);
                        iCurrentStep12 = alEdit12.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 12)
                    {
                        for (int i = alEdit13.Count - 1; i > iCurrentStep13; i--)
                        {
                            alEdit13.RemoveAt(i);
                        }
                        alEdit13.AddRange(tem.alEdit);
                        iCurrentStep13 = alEdit13.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 13)
                    {
                        for (int i = alEdit14.Count - 1; i > iCurrentStep14; i--)
                        {
                            alEdit14.RemoveAt(i);
                        }
                        alEdit14.AddRange(tem.alEdit);
                        iCurrentStep14 = alEdit14.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 14)
                    {
                        for (int i = alEdit15.Count - 1; i > iCurrentStep15; i--)
                        {
                            alEdit15.RemoveAt(i);
                        }
                        alEdit15.AddRange(tem.alEdit);
                        iCurrentStep15 = alEdit15.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                    else if (iCurrentFieldSet == 15)
                    {
                        for (int i = alEdit16.Count - 1; i > iCurrentStep16; i--)
                        {
                            alEdit16.RemoveAt(i);
                        }
                        alEdit16.AddRange(tem.alEdit);
                        iCurrentStep16 = alEdit16.Count - tem.alEdit.Count + tem.iCurstep;
                    }
                }
            }
            // The selection is cleared and the canvas repainted whether the dialog was confirmed
            // or cancelled.
            alSelected.Clear();
            picMain.Invalidate();
        }

        /// <summary>
        /// Returns the bounding box of pProtect only. Minimum and maximum start at 0, so the box
        /// always contains the origin, and Empty entries at (0,0) count as points. A null or short
        /// array shows a message and yields a zero rectangle.
        /// </summary>
        private RectangleF GetMaxRectangle(PointF[] pProtect, PointF[] pAlarm, PointF[] pProtect3)
        {
            try
            {
                float xMin = 0;
                float xMax = 0, yMax = 0, yMin = 0;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (xMin > pProtect[i].X)
                        xMin = pProtect[i].X;
                    if (xMax < pProtect[i].X)
                        xMax = pProtect[i].X;
                    if (yMin > pProtect[i].Y)
                        yMin = pProtect[i].Y;
                    if (yMax < pProtect[i].Y)
                        yMax = pProtect[i].Y;
                }
                return (new RectangleF(xMin, yMin, xMax - xMin, yMax - yMin));
            }
            catch (Exception)
            {
                MessageBox.Show("获得最大显示区域错误！");
                return (new Rectangle(0, 0, 0, 0));
            }
        }

        ////    use this function to make things just visible
        private void tsbShowAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Fits the view to the scan points: reset the origin, rescale to their bounding
                // box, then rebuild the screen points.
                RectangleF r = GetMaxRectangle(ptsScan, null, null);
                ResetZeroPoint();
                adjustScale(r);
                RebuildPoints();
                // After the rebuild, the cached anchors of an unfinished line are re-read from the
                // current field at iNext and iNoStart, so the line follows the new scale.
                if (iToolType == (int)ToolType.Line && !pStart.IsEmpty)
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
            catch (Exception)
            {
                MessageBox.Show("全部显示出现错误!");
            }
        }

        /// <summary>
        /// Keeps the four pan buttons centred on the top, left, bottom and right edges of picMain
        /// whenever it is resized.
        /// </summary>
        private void picMain_Resize(object sender, System.EventArgs e)
        {
            btUp.Top = 0;
            btUp.Left = (picMain.Width - btUp.Width) / 2;
            btLeft.Left = 0;
            btLeft.Top = (picMain.Height - btLeft.Height) / 2;
            btDown.Top = picMain.Height - btDown.Height;
            btDown.Left = (picMain.Width - btDown.Width) / 2;
            btRight.Left = picMain.Width - btRight.Width;
            btRight.Top = (picMain.Height - btRight.Width) / 2;
        }

        private void tsbDownload_Click(object sender, EventArgs e)
        {
            bHaveRead = false;
            SerializeNow();
            // At least one of the sixteen field sets must be enabled; otherwise nothing is
            // transferred.
            if (!(ps.caseset[0].bEnabled || ps.caseset[1].bEnabled || ps.caseset[2].bEnabled ||
                ps.caseset[3].bEnabled || ps.caseset[4].bEnabled || ps.caseset[5].bEnabled ||
                ps.caseset[6].bEnabled || ps.caseset[7].bEnabled || ps.caseset[8].bEnabled ||
                ps.caseset[9].bEnabled || ps.caseset[10].bEnabled || ps.caseset[11].bEnabled ||
                ps.caseset[12].bEnabled || ps.caseset[13].bEnabled || ps.caseset[14].bEnabled ||
                ps.caseset[15].bEnabled))
            {
                MessageBox.Show("请配置有效区域组！");
                return;
            }
            
            // All progress and status flags are reset before the worker thread starts, so
            // ThreadFun begins in WriteFlash mode from a clean state. TransferStart then runs on
            // the UI thread after the thread has started.
            strTitle = "传输配置到设备";
            iCommunictionMode = (int)CommunicationMode.WriteFlash;
            strContent = "开始清除配置";
            strTranslateResult = "";
            iProgressValue = 0;
            iCount = 0;
            bUsbOut = false;
            bCancel = false;
            bDone = false;
            bShow = false;
            bOverTime = false;
            thdSub = new Thread(ThreadFun);
            thdSub.Start();
            TransferStart();
            InitTools();
        }

        /// <summary>
        /// Sends the handshake frame and returns true if the write did not throw; any reply is
        /// handled elsewhere.
        /// </summary>
        private bool CommunicationEstablished()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;
                // Each frame has 6 data bytes (the command in the first two, the rest zero) plus a
                // 2-byte checksum from ps.DoCheckSum. Copying all six bytes into the shared bsnd
                // overwrites bytes 2–5, so nothing is left over from an earlier frame.
                Byte[] bchk = new Byte[2];
                Byte[] bdat = new Byte[6];
                bdat[0] = 0xaa;
                bdat[1] = 0xbb;
                bdat.CopyTo(bsnd, 0);
                bchk = ps.DoCheckSum(bdat);
                bsnd[6] = bchk[0];
                bsnd[7] = bchk[1];

                // Both counts are set to 8, recording the length of this frame and of the reply
                // expected.
                iSendBytesCount = 8;
                iReceiveBytesCount = 8;
                // Selection 1 sends by UDP to RadarEndPoint. Any other value uses the serial port,
                // clearing both buffers first so stale bytes do not mix with the reply.
                if(iCommunicationSelection == 1)
                {
                    udpClient.Send(bsnd, 8, RadarEndPoint);
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, iSendBytesCount);
                }
                
                return true;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Builds the same frame layout with another command and sends it by serial port only.
        /// ReceivedBytesThreshold = 8 makes DataReceived fire once a full 8-byte reply is buffered.
        /// </summary>
        private bool ReadScanWord()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                Byte[] bchk = new Byte[2];
                Byte[] bdat = new Byte[6];
                bdat[0] = 0xAA;
                bdat[1] = 0x77;
                bdat.CopyTo(bsnd, 0);
                bchk = ps.DoCheckSum(bdat);
                bsnd[6] = bchk[0];
                bsnd[7] = bchk[1];
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.ReceivedBytesThreshold = 8;
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Same as ReadScanWord apart from the command byte: serial only, with an 8-byte receive
        /// threshold.
        /// </summary>
        private bool ReadDirty()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                Byte[] bchk = new Byte[2];
                Byte[] bdat = new Byte[6];
                bdat[0] = 0xAA;
                bdat[1] = 0xAC;
                bdat.CopyTo(bsnd, 0);
                bchk = ps.DoCheckSum(bdat);
                bsnd[6] = bchk[0];
                bsnd[7] = bchk[1];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.ReceivedBytesThreshold = 8;
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Converts a slot index and range into a physical point with Y up, unlike the screen. R =
        /// 0 or an angle outside -45..225 degrees gives PointF.Empty. With resolution 0.5, iAng 270
        /// is 90 degrees, so R 1000 gives roughly (0,1000).
        /// </summary>
        private PointF getPoint(int iAng, int R)
        {
            try
            {
                PointF xy = PointF.Empty;
                if (R != 0)
                {
                    double dAng = iAng * Program.dProAngRes - 45;
                    if (dAng < -45 || dAng > 225)
                    {
                        return xy;
                    }
                    xy.X = (float)(R * Math.Cos(dAng * Math.PI / 180));
                    xy.Y = (float)(R * Math.Sin(dAng * Math.PI / 180));
                }
                return xy;
            }
            catch (Exception)
            {
                MessageBox.Show("计算点坐标错误！");
                return (Point.Empty);
            }
        }

        /// <summary>
        /// Called from another thread, Invoke runs the setter on the UI thread and blocks the
        /// caller until it finishes; on the UI thread the text is set directly.
        /// </summary>
        private void ChangeLabel(System.Windows.Forms.Label lab, string str)
        {
            if (lab.InvokeRequired)
            {

                this.Invoke(new EventHandler(delegate (
                        object sender, EventArgs e)
                {
                    lab.Text = str;
                }));
            }
            else
            {
                lab.Text = str;
            }
        }

        /// <summary>
        /// Writes the frame straight into bsnd: byte 5 carries iInfoRunStatusBit, and the last two
        /// bytes are fixed values rather than a DoCheckSum result. It is sent by serial port only,
        /// regardless of iCommunicationSelection.
        /// </summary>
        public bool CommunicationClose()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                bsnd[0] = 0xaa;
                bsnd[1] = 0x66;
                bsnd[2] = (byte)0x11;
                bsnd[3] = (byte)0x22;
                bsnd[4] = (byte)0x33;
                bsnd[5] = iInfoRunStatusBit;
                bsnd[6] = 0xA1;
                bsnd[7] = 0xEC;
                serialPort1.ReceivedBytesThreshold = 8;
                serialPort1.DiscardOutBuffer();
                serialPort1.DiscardInBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ChangeLabel(string str)
        {
        }

        /// <summary>
        /// Copies the distance and intensity of every slot into columns 1 and 2 of listView1. It
        /// needs at least iPointCount rows, each with three sub-items.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    listView1.Items[i].SubItems[1].Text = iRecvScanData[i].ToString();
                    listView1.Items[i].SubItems[2].Text = Intensity[i].ToString();
                }
            } catch
            {                
                // The timer is stopped before the message box opens, so later ticks cannot raise
                // more boxes while it is shown.
                timer1.Enabled = false;
                MessageBox.Show("通讯错误！");
            }
        }

        /// <summary>
        /// Builds the frame like the others but sends it only when iCommunicationSelection is 2;
        /// any other selection returns true without sending anything.
        /// </summary>
        private bool ConnectionClose()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;
                Byte[] bchk = new Byte[2];
                Byte[] bdat = new Byte[6];
                bdat[0] = 0xAA;
                bdat[1] = 0xEE;
                bdat.CopyTo(bsnd, 0);
                bchk = ps.DoCheckSum(bdat);
                bsnd[6] = bchk[0];
                bsnd[7] = bchk[1];
                if(iCommunicationSelection == 2)
                {
                    serialPort1.ReceivedBytesThreshold = 8;
                    serialPort1.DiscardOutBuffer();
                    serialPort1.DiscardInBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }
                return true;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Stops both polling timers and switches the mode to CloseConnect. Nothing is sent from
        /// this handler.
        /// </summary>
        private void btDisconnect_Click(object sender, EventArgs e)
        {
            timer4.Enabled = false;
            timer1.Enabled = false;
            iCommunictionMode = (int)CommunicationMode.CloseConnect;
            InitTools();
        }

    }
}
