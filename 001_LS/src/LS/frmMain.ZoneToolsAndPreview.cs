/*
 * Handles editing and display of three per-angle point arrays (pProtectField, pAlarmField,
 * pProtectZone3) that hold screen coordinates around a center at (iCenterX, iCenterY), where array
 * index i stands for the direction i * Program.dAngleResolution - 45 degrees, turned by
 * iRotateAngle. The mouse-up handler finishes the drag begun by each tool: it applies a box
 * selection, closes a point move or a tool 1 stroke, or fills a pie sector through InsertPie.
 * Finished point edits run SerializeNow, then saveRedoOrUndoStep, then clear bSaved; the pie and
 * tool 1 paths skip this when iCurrentFieldSet is -1. ScreenToPhysics and PhysicsToScreen convert
 * between pixels and physical units through dScale. DrawPreview scales a stored FieldSet into a
 * thumbnail, and the move buttons pan by shifting the center and every stored point in place.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace LS
{
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Writes the arc of radius r, in pixels, into pPoints for every index from iNoStart to
        /// iNoEnd, so the field boundary follows a circle over that sector. When iNoStart &gt;
        /// iNoEnd the sector passes the array end: the first loop then runs zero times, and the
        /// wrap branch fills 0..iNoEnd and iNoStart..iPointCount-1 instead. Afterwards the edit is
        /// recorded unless no field set is current. An exception shows an error box and leaves the
        /// points written so far in place.
        /// </summary>
        private void InsertPie(double r, PointF[] pPoints)
        {
            try
            {
                // Both pie edges must have been set by the drag before anything is inserted.
                if ((!pPieStart.IsEmpty) && (!pPieEnd.IsEmpty))
                {
                    // The indices are ints, so this returns only when start and end are the same
                    // index; a one-index sector inserts nothing.
                    if (Math.Abs(iNoEnd - iNoStart) < 1) return;

                    PointF p = new PointF();

                    double iAngle = 0;

                    for (int i = iNoStart; i <= iNoEnd; i++)
                    {
                        // Index to degrees: with a resolution of 0.5, index 90 gives 45 - 45 = 0
                        // degrees, and index 0 always gives -45.
                        iAngle = i * Program.dAngleResolution - 45;

                        // Four rotations are handled. For 0, cos goes right and sin goes up,
                        // subtracted from iCenterY because screen Y grows downward: r = 100 at 0
                        // degrees gives (iCenterX + 100, iCenterY). 180 mirrors both axes, and ±90
                        // swap sin and cos so the sector turns a quarter turn with the view.
                        switch (iRotateAngle)
                        {
                            case 0:
                                p.X = (float)(r * Math.Cos(iAngle * Math.PI / 180)) + iCenterX;
                                p.Y = iCenterY - (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                break;

                            case -90:
                                p.X = iCenterX - (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                p.Y = iCenterY - (float)(r * Math.Cos(iAngle * Math.PI / 180));
                                break;

                            case 90:
                                p.X = iCenterX + (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                p.Y = iCenterY + (float)(r * Math.Cos(iAngle * Math.PI / 180));
                                break;

                            case 180:
                                p.X = -(float)(r * Math.Cos(iAngle * Math.PI / 180)) + iCenterX;
                                p.Y = iCenterY + (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                break;
                        }

                        pPoints[i] = p;
                    }

                    // Wrap-around sector: fill from index 0 up to iNoEnd, then from iNoStart to
                    // the last index, using the same mapping as above.
                    if (iNoStart > iNoEnd)
                    {
                        for (int i = 0; i <= iNoEnd; i++)
                        {
                            iAngle = i * Program.dAngleResolution - 45;

                            switch (iRotateAngle)
                            {
                                case 0:
                                    p.X = (float)(r * Math.Cos(iAngle * Math.PI / 180)) + iCenterX;
                                    p.Y = iCenterY - (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    break;


                                case -90:
                                    p.X = iCenterX - (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    p.Y = iCenterY - (float)(r * Math.Cos(iAngle * Math.PI / 180));
                                    break;

                                case 90:
                                    p.X = iCenterX + (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    p.Y = iCenterY + (float)(r * Math.Cos(iAngle * Math.PI / 180));
                                    break;

                                case 180:
                                    p.X = -(float)(r * Math.Cos(iAngle * Math.PI / 180)) + iCenterX;
                                    p.Y = iCenterY + (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    break;

                            }

                            pPoints[i] = p;
                        }

                        for (int i = iNoStart; i < Program.iPointCount; i++)
                        {
                            iAngle = i * Program.dAngleResolution - 45;
                            switch (iRotateAngle)
                            {
                                case 0:
                                    p.X = (float)(r * Math.Cos(iAngle * Math.PI / 180)) + iCenterX;
                                    p.Y = iCenterY - (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    break;


                                case -90:
                                    p.X = iCenterX - (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    p.Y = iCenterY - (float)(r * Math.Cos(iAngle * Math.PI / 180));
                                    break;

                                case 90:
                                    p.X = iCenterX + (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    p.Y = iCenterY + (float)(r * Math.Cos(iAngle * Math.PI / 180));
                                    break;

                                case 180:
                                    p.X = -(float)(r * Math.Cos(iAngle * Math.PI / 180)) + iCenterX;
                                    p.Y = iCenterY + (float)(r * Math.Sin(iAngle * Math.PI / 180));
                                    break;

                            }

                            pPoints[i] = p;
                        }
                    }

                    // With no current field set, the points stay changed in the array but are not
                    // serialized or added to undo.
                    if (iCurrentFieldSet == -1) return;

                    // Record the edit: serialize, push an undo step, then mark the document
                    // unsaved and allow undo.
                    bPointsEdited = true;
                    SerializeNow();

                    saveRedoOrUndoStep();
                    bSaved = false;
                    tsbUndo.Enabled = true;

                }
            }
            catch (Exception)
            {
                MessageBox.Show("插入扇区数据错误！");
            }
        }


        /// <summary>
        /// Stores the freehand point pEnd at the slot for its angle around the center and joins it
        /// to pStart with InsertLine. The parameter p only gates the insert by being non-empty; the
        /// point stored is pEnd.
        /// </summary>
        private void InsertFreehandPoint(PointF p, PointF[] ps)
        {
            try
            {
                // The slot for pEnd comes from getAngel and then getAngleID; it is clamped below
                // before it is used as an index.
                dAngel = getAngel(pEnd.X, pEnd.Y);
                int i = getAngleID(dAngel);

                // Indices past the last slot, up to 315 / dAngleResolution, snap to iPointCount -
                // 1, and larger ones wrap to 0. With a resolution of 1 and iPointCount 200, index
                // 250 becomes 199 and index 320 becomes 0.
                if ((i >= Program.iPointCount) && (i <= ((double)315 / Program.dAngleResolution))) i = Program.iPointCount - 1;
                if (i > ((double)315 / Program.dAngleResolution)) i = 0;


                if ((!p.IsEmpty) && (!pStart.IsEmpty))
                {
                    ps[i] = pEnd;
                    InsertLine(pStart, pEnd, ps);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("插入自由画笔数据错误！");
            }

        }

        /// <summary>
        /// Switches editing to field 0, which mouse-up selection maps to pProtectField. It clears
        /// the current selection, rebuilds the tools and repaints.
        /// </summary>
        private void tsbProtectField_Click(object sender, EventArgs e)
        {
            alSelected.Clear();

            iFieldSelected = 0;
            InitTools();
            picMain.Invalidate();
        }

        /// <summary>
        /// Same as the protect button, but selects field 1, which mouse-up selection maps to
        /// pAlarmField.
        /// </summary>
        private void tsbAlarmField_Click(object sender, EventArgs e)
        {
            iFieldSelected = 1;
            alSelected.Clear();
            InitTools();
            picMain.Invalidate();
        }

        /// <summary>
        /// Finishes the left-button drag of the active tool (iToolType): 0 selects or ends a point
        /// move, 1 ends a stroke and records it, 3 closes a pie sector, 5 clears the move start,
        /// and 2 does nothing on release. Other buttons and tools are ignored.
        /// </summary>
        private void picMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && iToolType == 0)
            {
                // End of a point drag: reset the move state so the next drag starts fresh. iRight
                // = -1 and iLeft = iPointCount lie just outside the index range on each side. The
                // moved points are then recorded as one undo step.
                if (bMovePoint)
                {
                    bFirstMove = true;
                    iRight = -1;
                    iLeft = Program.iPointCount;
                    bPointsEdited = true;
                    SerializeNow();

                    saveRedoOrUndoStep();
                    bSaved = false;

                    bMovePoint = false;
                    tsbDelete.Enabled = true;
                    
                }
                else
                {
                    // Otherwise the release ends a rubber-band selection, so build a rectangle
                    // with positive size from the drag origin pSelRectLeft and the release point.
                    // Dragging from (50, 80) to (20, 100) gives X = 20, Y = 80, Width = 30, Height
                    // = 20.
                    recSelected.Width = Math.Abs(e.X - pSelRectLeft.X);
                    recSelected.Height = Math.Abs(e.Y - pSelRectLeft.Y);

                    recSelected.X = e.X < pSelRectLeft.X ? e.X : pSelRectLeft.X;
                    recSelected.Y = e.Y < pSelRectLeft.Y ? e.Y : pSelRectLeft.Y;

                    // Selection works only on fields 0, 1 and 2; any other iFieldSelected selects
                    // nothing.
                    if (iFieldSelected == 0)
                    {
                        GetSelectedPoints(pProtectField);
                    }
                    else if (iFieldSelected == 1)
                    {
                        GetSelectedPoints(pAlarmField);
                    }
                    else if (iFieldSelected == 2)
                    {
                        GetSelectedPoints(pProtectZone3);
                    }
                }

                // Clear the rubber band so the repaint no longer draws it.
                recSelected = new RectangleF();
                picMain.Invalidate();
            }
            else if (e.Button == MouseButtons.Left && iToolType == 2)
            {
                // Tool 2 needs no action when the button is released.
                return;
            }
            else if (e.Button == MouseButtons.Left && iToolType == 5)
            {
                // Tool 5 only clears its drag start point.
                pMoveStart = PointF.Empty;
            }
            else if (e.Button == MouseButtons.Left && iToolType == 3 && !pPieStart.IsEmpty)
            {
                // SetPieEnd is evaluated as the argument, so it runs before InsertPie, and the
                // value it returns is used as the radius. Field 1 is the alarm field, 0 the
                // protect field, and any other value the third zone.
                if (iFieldSelected == 1)
                {
                    InsertPie(SetPieEnd(e.Location,pAlarmField),pAlarmField);
                }
                else if (iFieldSelected == 0)
                {
                    InsertPie(SetPieEnd(e.Location,pProtectField), pProtectField);
                }
                else
                {
                    InsertPie(SetPieEnd(e.Location,pProtectZone3),pProtectZone3);
                }

                // Reset the pie state so the next press starts a new sector and DrawTmpArc stops
                // drawing the preview.
                iNoStart = 0;
                iNoEnd = 0;

                pPieStart = PointF.Empty;
                pPieEnd = PointF.Empty;
                
                picMain.Invalidate();
            }
            else if (e.Button == MouseButtons.Left && iToolType == 1)
            {
                // Clearing pStart and pEnd ends the stroke. When no field set is current, the
                // recording step and the repaint after it are both skipped.
                pStart = PointF.Empty;
                pEnd = PointF.Empty;

                if (iCurrentFieldSet == -1) return;

                bPointsEdited = true;
                SerializeNow();

                saveRedoOrUndoStep();
                bSaved = false;
                picMain.Invalidate();
            }
        }

        /// <summary>
        /// Draws the gray rubber-band preview of a pie sector with radius r: a line from the center
        /// to each chosen edge and, once both edges exist, the sector outline. GDI+ measures angles
        /// clockwise from the positive X axis, so index i, at i * dAngleResolution - 45 degrees
        /// counter-clockwise, sits at 45 - i * dAngleResolution; iRotateAngle is added to turn with
        /// the view.
        /// </summary>
        private void DrawTmpArc(Graphics g, int r)
        {
            try
            {
                if (pPieStart.IsEmpty) return;

                if (!pPieStart.IsEmpty)
                {
                    g.DrawLine(Pens.Gray, new PointF(iCenterX, iCenterY), pPieStart);
                }

                if (!pPieEnd.IsEmpty) g.DrawLine(Pens.Gray, new PointF(iCenterX, iCenterY), pPieEnd);

                if ((!pPieStart.IsEmpty) && (!pPieEnd.IsEmpty))
                {
                    // Bounding square of the circle of radius r around the center, as DrawPie
                    // expects.
                    RectangleF recArc = new RectangleF(iCenterX - r, iCenterY - r, 2 * r, 2 * r);
                    // A wrap-around sector is drawn as two pies. The first starts at 135 +
                    // rotation and sweeps clockwise over the steps from iNoStart to the last
                    // index. The second starts at index 0 (45 + rotation) and uses a negative
                    // sweep to go counter-clockwise over iNoEnd steps.
                    if (iNoStart > iNoEnd)
                    {
                        g.DrawPie(Pens.Gray, recArc, (float)(135 + iRotateAngle), (float)((Program.iPointCount - iNoStart - 1) * Program.dAngleResolution));
                        g.DrawPie(Pens.Gray, recArc, (float)(45 + iRotateAngle), (float)(-iNoEnd * Program.dAngleResolution));
                    }
                    else
                    {
                        // Single pie: start at index iNoEnd's GDI+ angle and sweep clockwise back
                        // to iNoStart. With resolution 1, iNoStart 10 and iNoEnd 30, start = 45 -
                        // 30 = 15 and sweep = 20, covering 15 to 35 degrees, which are indices 30
                        // down to 10.
                        g.DrawPie(Pens.Gray, recArc, (float)(45 + iRotateAngle - iNoEnd * Program.dAngleResolution), (float)((iNoEnd - iNoStart) * Program.dAngleResolution));
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("绘制临时弧错误！");
            }
        }


        /// <summary>
        /// Returns where the infinite line through p1 and p2 meets the infinite line through p3 and
        /// p4; the point need not lie on either segment. X and Y are each solved as n / m from the
        /// two point-slope equations. For p1 (0,0), p2 (2,2), p3 (0,2), p4 (2,0): m = 8 and n = 8
        /// give X = 1, then m = -8 and n = -8 give Y = 1, so the result is (1,1).
        /// </summary>
        private PointF GetIntersectPoint(PointF p1,PointF p2,PointF p3,PointF p4)
        {
            try
            {
                // An empty p3 or p4 means the second line is not set, so there is no intersection
                // to compute.
                if (p3.IsEmpty || p4.IsEmpty) return PointF.Empty;

                PointF p;
                p= new PointF();

                double m;
                m = (p2.Y - p1.Y) * (p4.X - p3.X) - (p4.Y- p3.Y) * (p2.X-p1.X );

                double n;
                n = (p3.Y - p1.Y) * (p2.X - p1.X) * (p4.X - p3.X) + (p2.Y - p1.Y) * (p4.X - p3.X) * p1.X - (p4.Y - p3.Y) * (p2.X - p1.X) * p3.X;

                p.X = (float)((n) / m);

                m= (p2.X - p1.X) * (p4.Y - p3.Y) - (p4.X - p3.X) * (p2.Y - p1.Y);
                n=(p3.X-p1.X)*(p2.Y-p1.Y)*(p4.Y-p3.Y) + p1.Y * (p2.X-p1.X)*(p4.Y-p3.Y) - p3.Y *(p4.X-p3.X)*(p2.Y-p1.Y);

                p.Y=(float)(n/m);

                // The division is done in double, so nearly parallel lines yield huge or infinite
                // values instead of an exception. Anything beyond ±200000 on either axis is
                // returned as Empty.
                if (p.X > 200000f || p.X < -200000f || p.Y > 200000f || p.Y < -200000f) p = PointF.Empty;

                return p;
            }
            catch(Exception)
            {
                MessageBox.Show("直线段交点计算错误！");
                return Point.Empty;
            }
        }

        /// <summary>
        /// Walks backward from iNo, inclusive, to index 0 and returns the first non-empty point, or
        /// an empty PointF if there is none. A negative iNo returns Empty without scanning. An iNo
        /// at or past the array length throws, which is caught and reported, and Empty is returned.
        /// </summary>
        private PointF GetPreviousPoint(int iNo, PointF[] pts)
        {
           try
            {
                PointF pr;
                pr = new PointF();

                for (int i = iNo; i >= 0; i--)
                {
                    if (!pts[i].IsEmpty)
                    {
                        pr = pts[i];
                        break;
                    }
                }

                return pr;
            }
            catch(Exception)
            {
                MessageBox.Show("寻找前一个像素点错误！");
                return Point.Empty;
            }
        }

        /// <summary>
        /// Mirror of GetPreviousPoint: walks forward from iNo, inclusive, to iPointCount - 1 and
        /// returns the first non-empty point, or Empty if none is found.
        /// </summary>
        private PointF GetNextPoint(int iNo, PointF[] pts)
        {
           try
            {
                PointF pr = Point.Empty;

                for (int i = iNo; i < Program.iPointCount; i++)
                {
                    if (!pts[i].IsEmpty)
                    {
                        pr = pts[i];
                        break;
                    }
                }

                return pr;
            }
            catch(Exception)
            {
                MessageBox.Show("寻找前一个像素点错误！");
                return Point.Empty;
            }
        }
               
        /// <summary>
        /// Converts a picture-box pixel into physical coordinates. The offset from the center is
        /// multiplied by dScale / 100, so dScale is physical units per 100 pixels. Screen Y is
        /// flipped so up is positive, and the axes are then turned to undo iRotateAngle.
        /// PhysicsToScreen is its inverse for each of the four rotations.
        /// </summary>
        public PointF ScreenToPhysics(PointF p)
        {
           try
            {
                if (p.IsEmpty) return PointF.Empty;
                // A point with a zero X or Y is treated as unset and returns Empty, so a pixel on
                // the top row or left column has no physical position.
                if ((p.X == 0) || (p.Y == 0)) return PointF.Empty;

                PointF pr = new PointF();

                switch (iRotateAngle)
                {
                    case 0:
                        // Rotation 0 example with center (400, 300) and dScale 50: pixel (500,
                        // 200) gives X = 100 * 50 / 100 = 50 and Y = (300 - 200) * 0.5 = 50.
                        pr.X = (float)((p.X - iCenterX) * dScale / 100);
                        pr.Y = (float)((iCenterY - p.Y) * dScale / 100);
                        break;

                    // For ±90 the screen axes swap: the horizontal pixel offset becomes physical Y
                    // and the vertical offset becomes physical X. The signs are chosen so that
                    // PhysicsToScreen with the same angle maps back.
                    case -90:
                        pr.Y = -(float)((p.X - iCenterX) * dScale / 100);
                        pr.X = (float)((iCenterY - p.Y) * dScale / 100);
                        break;

                    case 90:
                        pr.Y = (float)((p.X - iCenterX) * dScale / 100);
                        pr.X = -(float)((iCenterY - p.Y) * dScale / 100);
                        break;

                    case 180:
                        pr.X = -(float)((p.X - iCenterX) * dScale / 100);
                        pr.Y = -(float)((iCenterY - p.Y) * dScale / 100);
                        break;
                }

                return pr;
            }
            catch(Exception)
            {
                MessageBox.Show("像素点转换物理位置错误！");
                return Point.Empty;
            }
        }

      

        /// <summary>
        /// Maps a physical point to a pixel using the view's center, dScale and iRotateAngle,
        /// reversing ScreenToPhysics. With center (400, 300) and dScale 50 at rotation 0, (50, 50)
        /// becomes (50 * 100 / 50 + 400, 300 - 100) = (500, 200). An empty input stays Empty rather
        /// than becoming the center pixel.
        /// </summary>
        public PointF PhysicsToScreen(PointF pf)
        {
           try
            {
                if (pf.IsEmpty) return PointF.Empty;

                PointF pr = new PointF();

                switch (iRotateAngle)
                {
                    case 0:
                        pr.X = (float)(pf.X * 100 / dScale + iCenterX);
                        pr.Y = (float)(iCenterY - pf.Y * 100 / dScale);
                        break;

                    case -90:
                        pr.Y = (float)(iCenterY - pf.X * 100 / dScale);
                        pr.X = (float)(iCenterX - pf.Y * 100 / dScale);
                        break;

                    case 90:
                        pr.Y = (float)(iCenterY + pf.X * 100 / dScale);
                        pr.X = (float)(iCenterX + pf.Y * 100 / dScale);
                        break;

                    case 180:
                        pr.X = (float)(iCenterX - pf.X * 100 / dScale);
                        pr.Y = (float)(iCenterY + pf.Y * 100 / dScale);
                        break;
                }

                return pr;
            }
            catch(Exception)
            {
                MessageBox.Show("物理位置转换像素点错误！");
                return Point.Empty;
            }
        }

        /// <summary>
        /// Unrotated variant with an explicit scale and center, used by DrawPreview to draw into
        /// the thumbnail instead of the main view; physical Y is still flipped so up is positive.
        /// </summary>
        private PointF PhysicsToScreen(PointF pf,double dSl,int iCenterx,int iCentery)
        {
           try
            {
                if (pf.IsEmpty) return PointF.Empty;

                PointF pr = new PointF();

                pr.X = (float)(pf.X * 100 / dSl + iCenterx);
                pr.Y = (float)(iCentery - pf.Y * 100 / dSl);

                return pr;
            }
            catch(Exception)
            {
                MessageBox.Show("物理位置转换像素点错误！");
                return Point.Empty;
            }
        }

        /// <summary>
        /// Draws the field set at index iCur into a thumbnail on picView1, with the axis origin at
        /// pixel (iCtx, iCty). It picks one scale dSl for all three zones and splits each zone into
        /// up to two fan polygons anchored at the origin. It then fills them with half-transparent
        /// colors chosen by iOperateMode and draws the axes over them.
        /// </summary>
        private void DrawPreview(Graphics g, double dS, int iCur, int iCtx, int iCty)
        {
            try
            {
                FieldSet fs = (FieldSet)ps.alFieldSets[iCur];

                Color col;

                // r is the rectangle GetMaxRectangle returns for the three zones. Its farthest
                // horizontal edge, dL, sets the first scale so that this edge sits 20 pixels
                // inside the half-width iCtx.
                RectangleF r = GetMaxRectangle(fs.pfProtectZone1, fs.pfProtectZone2, fs.pfProtectZone3);

                double dL = Math.Abs(r.Left) > Math.Abs(r.Right) ? Math.Abs(r.Left) : Math.Abs(r.Right);
                double dH = r.Height;

                // Example: dL = 4000 and iCtx = 120 give dSl = 4000 * 100 / 100 = 4000 units per
                // 100 pixels.
                double dSl = dL * 100 / (iCtx - 20);

                // The scale is only ever increased here, so the vertical extent fits too. r.Top,
                // the lowest physical Y, must land within 18 pixels under the axis, and r.Bottom
                // within iCty - 5 pixels above it; a rectangle spanning the axis checks both.
                // Continuing the example, a Bottom of 6000 with iCty = 105 needs 6000 * 100 / 100
                // = 6000 > 4000, so dSl becomes 6000.
                if (r.Bottom <= 0 && r.Top < 0)
                {
                    if (dSl < Math.Abs(r.Top) * 100 / 18.0f) dSl = Math.Abs(r.Top) * 100 / 18.0f;
                }
                else if (r.Bottom > 0 && r.Top >= 0)
                {
                    if (dSl < Math.Abs(r.Bottom) * 100 / (iCty - 5)) dSl = Math.Abs(r.Bottom) * 100 / (iCty - 5);
                }
                else
                {
                    if (dSl < Math.Abs(r.Bottom) * 100 / (iCty - 5)) dSl = Math.Abs(r.Bottom) * 100 / (iCty - 5);
                    if (dSl < Math.Abs(r.Top) * 100 / 18.0f) dSl = Math.Abs(r.Top) * 100 / 18.0f;
                }

                ArrayList alPz1 = new ArrayList();
                ArrayList alPz2 = new ArrayList();
                ArrayList alPz3 = new ArrayList();

                ArrayList alPz14 = new ArrayList();
                ArrayList alPz24 = new ArrayList();
                ArrayList alPz34 = new ArrayList();

                int iLast1 = -1;
                int iLast2 = -1;
                int iLast3 = -1;

                bool bSplit1 = false;
                bool bSplit2 = false;
                bool bSplit3 = false;

                // Each list starts with the origin, so every polygon is a fan from the center out
                // to the zone's boundary points.
                alPz1.Add(new PointF(iCtx, iCty));
                alPz2.Add(new PointF(iCtx, iCty));
                alPz3.Add(new PointF(iCtx, iCty));

                alPz14.Add(new PointF(iCtx, iCty));
                alPz24.Add(new PointF(iCtx, iCty));
                alPz34.Add(new PointF(iCtx, iCty));


                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (!fs.pfProtectZone1[i].IsEmpty)
                    {
                        // A point joins the first polygon while consecutive non-empty indices are
                        // less than 180 degrees apart (180 / dAngleResolution steps). At the first
                        // larger gap the split flag latches, and that point and every later one go
                        // to the second polygon, so no single edge bridges the gap. With
                        // resolution 1, points at indices 0 to 40 and 250 to 270 give one polygon
                        // for 0..40 and another for 250..270.
                        if (!bSplit1 && (iLast1 == -1 || i - iLast1 < 180.0 / Program.dAngleResolution))
                        {
                            iLast1 = i;
                            alPz1.Add(PhysicsToScreen(fs.pfProtectZone1[i], dSl, iCtx, iCty));
                        }
                        else
                        {
                            bSplit1 = true;
                            alPz14.Add(PhysicsToScreen(fs.pfProtectZone1[i], dSl, iCtx, iCty));
                        }
                    }

                    if (!fs.pfProtectZone2[i].IsEmpty)
                    {
                        if (!bSplit2 && (iLast2 == -1 || i - iLast2 < 180.0 / Program.dAngleResolution))
                        {
                            iLast2 = i;
                            alPz2.Add(PhysicsToScreen(fs.pfProtectZone2[i], dSl, iCtx, iCty));
                        }
                        else
                        {
                            bSplit2 = true;
                            alPz24.Add(PhysicsToScreen(fs.pfProtectZone2[i], dSl, iCtx, iCty));
                        }
                    }

                    if (!fs.pfProtectZone3[i].IsEmpty)
                    {
                        if (!bSplit3 && (iLast3 == -1 || i - iLast3 < 180.0 / Program.dAngleResolution))
                        {
                            iLast3 = i;
                            alPz3.Add(PhysicsToScreen(fs.pfProtectZone3[i], dSl, iCtx, iCty));
                        }
                        else
                        {
                            bSplit3 = true;
                            alPz34.Add(PhysicsToScreen(fs.pfProtectZone3[i], dSl, iCtx, iCty));
                        }
                    }
                }

                int iZa = alPz14.Count;
                int iZ1 = alPz1.Count;
                int iZb = alPz24.Count;
                int iZ2 = alPz2.Count;
                int iZc = alPz34.Count;
                int iZ3 = alPz3.Count;

                // Copy the lists into arrays because DrawPolygon and FillPolygon take PointF[].
                PointF[] pPz14 = new PointF[iZa];
                PointF[] pPz1 = new PointF[iZ1];
                PointF[] pPz24 = new PointF[iZb];
                PointF[] pPz2 = new PointF[iZ2];
                PointF[] pPz34 = new PointF[iZc];
                PointF[] pPz3 = new PointF[iZ3];

                for (int i = 0; i < iZ1; i++)
                {
                    pPz1[i] = (PointF)alPz1[i];
                }

                for (int i = 0; i < iZa; i++)
                {
                    pPz14[i] = (PointF)alPz14[i];
                }

                for (int i = 0; i < iZ2; i++)
                {
                    pPz2[i] = (PointF)alPz2[i];
                }

                for (int i = 0; i < iZb; i++)
                {
                    pPz24[i] = (PointF)alPz24[i];
                }


                for (int i = 0; i < iZ3; i++)
                {
                    pPz3[i] = (PointF)alPz3[i];
                }

                for (int i = 0; i < iZc; i++)
                {
                    pPz34[i] = (PointF)alPz34[i];
                }

                // Every list holds at least the origin, so a count above 1 means the zone has
                // points. Zones are painted back to front: the third zone (only in modes 2 and 3),
                // then zone 2, then zone 1 on top. Each is outlined in dark gray and filled at
                // alpha 128.
                if (iZ3 > 1)
                {
                    if (iOperateMode == 2)
                    {
                        g.DrawPolygon(Pens.DarkGray, pPz3);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        col = Color.FromArgb(128, Color.Yellow);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz3);
                    }
                    else if (iOperateMode == 3)
                    {
                        g.DrawPolygon(Pens.DarkGray, pPz3);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        col = Color.FromArgb(128, Color.DarkRed);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz3);
                    }
                }

                if (iZc > 1)
                {
                    if (iOperateMode == 2)
                    {
                        g.DrawPolygon(Pens.DarkGray, pPz34);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        col = Color.FromArgb(128, Color.Yellow);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz34);
                    }
                    else if (iOperateMode == 3)
                    {
                        g.DrawPolygon(Pens.DarkGray, pPz34);
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        col = Color.FromArgb(128, Color.DarkRed);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz34);
                    }
                }

                // Zone 2 is orange in modes 0 and 2 and dark red in every other mode.
                if (iZ2 > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pPz2);
                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    if (iOperateMode == 0 || iOperateMode == 2)
                    {
                        col = Color.FromArgb(128, Color.DarkOrange);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz2);
                    }
                    else
                    {
                        col = Color.FromArgb(128, Color.DarkRed);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz2);
                    }
                }

                if (iZb > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pPz24);
                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    if (iOperateMode == 0 || iOperateMode == 2)
                    {
                        col = Color.FromArgb(128, Color.DarkOrange);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz24);
                    }
                    else
                    {
                        col = Color.FromArgb(128, Color.DarkRed);
                        SolidBrush sb = new SolidBrush(col);
                        g.FillPolygon(sb, pPz24);
                    }
                }

                // Zone 1 is always dark red and painted last.
                if (iZ1 > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pPz1);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    col = Color.FromArgb(128, Color.DarkRed);
                    SolidBrush sb = new SolidBrush(col);
                    g.FillPolygon(sb, pPz1);
                }

                if (iZa > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pPz14);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    col = Color.FromArgb(128, Color.DarkRed);
                    SolidBrush sb = new SolidBrush(col);
                    g.FillPolygon(sb, pPz14);
                }

                
                // Axes through the origin, kept 5 pixels inside picView1's edges.
                g.DrawLine(Pens.Black, new Point(iCtx, picView1.Height - 5), new Point(iCtx, 5));
                g.DrawLine(Pens.Black, new Point(5, iCty), new Point(picView1.Width - 5, iCty));

            }
            catch (Exception)
            {
                MessageBox.Show("绘制缩略图错误！");
            }
        }




		/// <summary>
		/// Cycles which field is edited. Modes 0 and 1 toggle between fields 0 and 1, with any
		/// value other than 0 going to 0. Modes 2 and 3 add field 2 and step 0 → 1 → 2 → 0. Other
		/// modes keep iFieldSelected as it is. The selection is cleared first, then the tools are
		/// rebuilt and the view repainted.
		/// </summary>
		private void tsbChange_Click(object sender, EventArgs e)
		{
			alSelected.Clear();

			if (iOperateMode == 0 || iOperateMode == 1)
			{
				if (iFieldSelected == 0)
				{
					iFieldSelected = 1;
				}
				else iFieldSelected = 0;
			}
			else if (iOperateMode == 2 || iOperateMode == 3)
			{
				if (iFieldSelected == 0)
				{
					iFieldSelected = 1;
				}
				else if (iFieldSelected == 1) iFieldSelected = 2;
				else
					iFieldSelected = 0;
			}

			InitTools();
			picMain.Invalidate();

		}

		#region Move Tools
		/// <summary>
		/// Pans the view up: the center, the origin ps.iY0 and every stored screen point move up by
		/// dLeap pixels, normally one grid width. Stored points are in screen coordinates, so they
		/// must shift with the center to keep their physical positions.
		/// </summary>
		private void btUp_Click(object sender, EventArgs e)
		{
			alSelected.Clear();

			// Probe the physical position one grid step below the bottom edge. If it lies beyond
			// 10000 units, the step is shortened so that physical Y = -10000 lands exactly on the
			// bottom edge: its screen Y minus the picture height is how far below that edge it
			// still is.
			PointF pSF = new PointF(10f, picMain.Height + ps.iGridWidth);

            double dLeap;

            if (Math.Abs(ScreenToPhysics(pSF).Y) > 10000.0f)
            {
                PointF p = new PointF(10.0f, -10000.0f);
                dLeap = PhysicsToScreen(p).Y - picMain.Height;
            }
            else
            {
                dLeap = ps.iGridWidth;
            }

            ps.iY0 -= (int)dLeap;
            iCenterY -= (float)dLeap;

            // Empty slots are skipped so they stay Empty; shifting one would turn it into a real
            // point.
            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (!pAlarmField[i].IsEmpty) pAlarmField[i].Y -= (float)dLeap;
                if (!pProtectField[i].IsEmpty) pProtectField[i].Y -= (float)dLeap;
                if (!pProtectZone3[i].IsEmpty) pProtectZone3[i].Y -= (float)dLeap;
            }

            if (alCopied.Count > 0)
            {
                // Each item is read, changed and stored back, so the change reaches the list even
                // when Selectedpoint is a value type and the cast yields a copy.
                for (int i = 0; i < alCopied.Count; i++)
                {
                    Selectedpoint sp = (Selectedpoint)alCopied[i];
                    sp.p.Y -= (float)dLeap;
                    alCopied[i] = sp;
                }
            }

            // While tool 2 is in use it holds pStart and pNext in screen coordinates, so they
            // shift too and stay on the same physical spot.
            if (iToolType == 2 && !pStart.IsEmpty)
            {
                pStart.Y -= (float)dLeap;
                pNext.Y -= (float)dLeap;
            }

            picMain.Invalidate();
		}

		/// <summary>
		/// Pans the view down by exactly one grid width. If the point one grid step above the top
		/// edge is beyond 10000 physical units, the pan is refused with a message rather than
		/// shortened.
		/// </summary>
		private void btDown_Click(object sender, EventArgs e)
		{
			alSelected.Clear();

			PointF pSF = new PointF(10.0f,-ps.iGridWidth);

			if (Math.Abs(ScreenToPhysics(pSF).Y) > 10000.0f)
			{
				MessageBox.Show("到达最大边界！");
				return;
			}


			// Same in-place shift as btUp_Click, with the opposite sign.
			ps.iY0 += ps.iGridWidth;
			iCenterY += ps.iGridWidth;

			for (int i=0;i<Program.iPointCount;i++)
			{
				if (!pAlarmField[i].IsEmpty) pAlarmField[i].Y += ps.iGridWidth;
				if (!pProtectField[i].IsEmpty) pProtectField[i].Y += ps.iGridWidth;
				if (!pProtectZone3[i].IsEmpty) 
				{
					pProtectZone3[i].Y += ps.iGridWidth;
				}
			}

			if (alCopied.Count > 0)
			{
				for (int i=0;i<alCopied.Count;i++)
				{
					Selectedpoint sp = (Selectedpoint)alCopied[i];
					sp.p.Y += ps.iGridWidth;
					alCopied[i] = sp;
				}
			}

			if (iToolType == 2 && !pStart.IsEmpty) 
			{
				pStart.Y += ps.iGridWidth;
				pNext.Y +=ps.iGridWidth;
			}

			// Rebuild the combined arrays from the shifted fields with GetAllPoints.
			pProtectAll = GetAllPoints(pProtectField);
			pAlarmAll = GetAllPoints(pAlarmField);
			pProtectZone3All = GetAllPoints(pProtectZone3);
			picMain.Invalidate();
		}

		/// <summary>
		/// Pans the view right by dLeap pixels, normally one grid width. It shifts ps.iX0,
		/// iCenterX, every non-empty stored point, every copied point and the tool 2 points by the
		/// same amount.
		/// </summary>
		private void btRight_Click(object sender, EventArgs e)
		{
			alSelected.Clear();

			// Probe one picture width left of the left edge. If that is beyond 10000 units, the
			// step becomes minus the screen X of physical X = -10000, which after the shift puts
			// that position exactly on the left edge at pixel 0.
			PointF pSF = new PointF(-picMain.Width,10.0f);

            double dLeap;

            if (Math.Abs(ScreenToPhysics(pSF).X) > 10000.0f)
            {
                PointF p = new PointF(-10000.0f, 10.0f);
                dLeap = -PhysicsToScreen(p).X;
            }
            else
            {
                dLeap = ps.iGridWidth;
            }

            ps.iX0 += (int)dLeap;
            iCenterX += (float)dLeap;

            for (int i = 0; i < Program.iPointCount; i++)
            {
                if (!pAlarmField[i].IsEmpty) pAlarmField[i].X += (float)dLeap;
                if (!pProtectField[i].IsEmpty) pProtectField[i].X += (float)dLeap;
                if (!pProtectZone3[i].IsEmpty) pProtectZone3[i].X += (float)dLeap;
            }

            if (alCopied.Count > 0)
            {
                for (int i = 0; i < alCopied.Count; i++)
                {
                    Selectedpoint sp = (Selectedpoint)alCopied[i];
                    sp.p.X += (float)dLeap;
                    alCopied[i] = sp;
                }
            }

            if (iToolType == 2 && !pStart.IsEmpty)
            {
                pStart.X += (float)dLeap;
                pNext.X += (float)dLeap;
            }

            picMain.Invalidate();
		}
		#endregion
	}
}
