/*
 * Handles the scan drawing area of the main form. It paints a grid background and the live scan
 * outline, and lets the user pick, draw and edit the points of three editable fields, each held as
 * an array indexed by angle ID. Toolbar clicks set iToolType and reset the shared drawing state.
 * picMain_MouseDown then acts on the field chosen by iFieldSelected: it stores points, starts a
 * selection or hands the click to the line and pie helpers. picMain_Paint draws the background
 * first and the scan points on top, while DrawTempLine and DrawAllSelected draw dotted preview
 * lines and selection markers from the same field arrays. An empty PointF marks an angle ID with
 * no point, and most drawing methods catch any exception and show it in a message box instead of
 * letting it escape.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Reporting.WinForms;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Screen-space origin of the scan view. The grid, the dead-zone pie and the scan polygon
        /// are all drawn around (iCenterX, iCenterY), and DrawTempLine and DrawScanData fall back
        /// to it when they have no better end point.
        /// </summary>
        private float iCenterX;

        private float iCenterY;

        /// <summary>
        /// Point last hit by a click in select mode; its index in the active field array is kept in
        /// iCurrentSelectPointId.
        /// </summary>
        private PointF pCurrentSelectPoint = default;

        private int iCurrentSelectPointId;

        /// <summary>
        /// Nearest set index above the highest selected id, found by findTwoBoundsNumber; it keeps
        /// its old value when no such point exists.
        /// </summary>
        private int iLeft;

        /// <summary>
        /// Nearest set index below the lowest selected id; it is likewise left unchanged when no
        /// such point is found.
        /// </summary>
        private int iRight;

        /// <summary>
        /// Chooses the edited field: 0 is pProtectField and 1 is pAlarmField. In picMain_MouseDown
        /// and DrawTempLine any other value falls to pProtectZone3, while findTwoBoundsNumber acts
        /// only on 2.
        /// </summary>
        public int iFieldSelected;

        /// <summary>
        /// Angle ID of the point that started the current freehand stroke. It is reset to 0 by each
        /// tool button, and DrawTempLine measures the cursor's ID against it.
        /// </summary>
        private int iNoStart = 0;

        /// <summary>
        /// Reset to 0 together with iNoStart by every tool button.
        /// </summary>
        private int iNoEnd = 0;

        /// <summary>
        /// Degrees added to the start angle of both background pies, so the dead-zone mask and the
        /// light gray wedge turn together.
        /// </summary>
        private int iRotateAngle = 0;

        private const int iInfoDevTypeBit = 20;

        /// <summary>
        /// Angle of the last freehand click as returned by getAngel, kept so that getPoint and
        /// getAngleID work from the same value.
        /// </summary>
        private double dAngel;

        /// <summary>
        /// Set true when a mouse-down in select mode lands on, or creates, a selection, marking
        /// that a following drag should move points from pMoveStart.
        /// </summary>
        private bool bMovePoint;

        /// <summary>
        /// Neighbor point that a preview line is drawn to; iNext holds its angle ID, or -1 when no
        /// neighbor is set.
        /// </summary>
        public PointF pNext;

        public int iNext;

        /// <summary>
        /// Current cursor position for DrawTempLine; while it is empty no preview is drawn.
        /// </summary>
        private PointF pNow;

        /// <summary>
        /// 0 draws the scan as one closed outline; any other value draws it as colored intensity
        /// squares.
        /// </summary>
        private int iScanDrawMode = 0;
        public PictureBox picMain = new PictureBox();

        private System.Drawing.PointF[] pts;

        /// <summary>
        /// Active tool: 0 select, 1 freehand, 2 line, 3 pie. A value of 5 only changes the cursor
        /// to a hand in picMain_Paint.
        /// </summary>
        public int iToolType = 0;

        /// <summary>
        /// Alarm field points, used when iFieldSelected is 1. There is one slot per angle ID,
        /// Program.iPointCount slots in all, and an empty PointF means no point at that ID.
        /// </summary>
        public PointF[] pAlarmField = new PointF[Program.iPointCount];

        /// <summary>
        /// Protect field (iFieldSelected 0) and third zone (the fallback for other values), both
        /// laid out the same way as pAlarmField.
        /// </summary>
        public PointF[] pProtectField = new PointF[Program.iPointCount];
        public PointF[] pProtectZone3 = new PointF[Program.iPointCount];
        /// <summary>
        /// pStart holds the snapped point placed by the latest freehand click; both it and pEnd are
        /// cleared by the drawing tool buttons.
        /// </summary>
        private PointF pStart = default;
        private PointF pEnd = default;
        /// <summary>
        /// Pie tool anchors; every tool button except select resets both to a zero point.
        /// </summary>
        private PointF pPieStart = default;
        private PointF pPieEnd = default;

        /// <summary>
        /// Mouse location where a drag of the selected points begins; it is empty when no move is
        /// in progress.
        /// </summary>
        private PointF pMoveStart;

        /// <summary>
        /// Selection rectangle, anchored at the click position when a press in select mode misses
        /// the current selection; pSelRectLeft keeps the same corner.
        /// </summary>
        private RectangleF recSelected;

        private PointF pSelRectLeft;

        /// <summary>
        /// Latest scan points in physical units, one slot longer than the field arrays.
        /// picMain_Paint passes it to DrawScanData, which reads only the first Program.iPointCount
        /// entries.
        /// </summary>
        private PointF[] ptsScan = new PointF[Program.iPointCount + 1];  

        /// <summary>
        /// Per-point index into cls, used in intensity mode. Each value must be a valid cls index,
        /// and the array must cover all Program.iPointCount points.
        /// </summary>
        private int[] Intensity;

        /// <summary>
        /// Intensity color ramp. Index 0 is pure red, and green rises in steps of about 4 up to
        /// pure yellow (255, 255, 0). Red and green then fall together in steps of 8 down to black
        /// at the last entry.
        /// </summary>
        private Color[] cls = new Color[]{
            Color.FromArgb(255, 255, 0, 0),
            Color.FromArgb(255, 255, 4, 0),
            Color.FromArgb(255, 255, 8, 0),
            Color.FromArgb(255, 255, 12, 0),
            Color.FromArgb(255, 255, 16, 0),
            Color.FromArgb(255, 255, 20, 0),
            Color.FromArgb(255, 255, 24, 0),
            Color.FromArgb(255, 255, 28, 0),
            Color.FromArgb(255, 255, 32, 0),
            Color.FromArgb(255, 255, 36, 0),
            Color.FromArgb(255, 255, 40, 0),
            Color.FromArgb(255, 255, 44, 0),
            Color.FromArgb(255, 255, 48, 0),
            Color.FromArgb(255, 255, 52, 0),
            Color.FromArgb(255, 255, 56, 0),
            Color.FromArgb(255, 255, 60, 0),
            Color.FromArgb(255, 255, 64, 0),
            Color.FromArgb(255, 255, 68, 0),
            Color.FromArgb(255, 255, 72, 0),
            Color.FromArgb(255, 255, 76, 0),
            Color.FromArgb(255, 255, 80, 0),
            Color.FromArgb(255, 255, 84, 0),
            Color.FromArgb(255, 255, 88, 0),
            Color.FromArgb(255, 255, 92, 0),
            Color.FromArgb(255, 255, 96, 0),
            Color.FromArgb(255, 255, 100, 0),
            Color.FromArgb(255, 255, 104, 0),
            Color.FromArgb(255, 255, 108, 0),
            Color.FromArgb(255, 255, 112, 0),
            Color.FromArgb(255, 255, 116, 0),
            Color.FromArgb(255, 255, 119, 0),
            Color.FromArgb(255, 255, 123, 0),
            Color.FromArgb(255, 255, 127, 0),
            Color.FromArgb(255, 255, 131, 0),
            Color.FromArgb(255, 255, 135, 0),
            Color.FromArgb(255, 255, 139, 0),
            Color.FromArgb(255, 255, 143, 0),
            Color.FromArgb(255, 255, 147, 0),
            Color.FromArgb(255, 255, 151, 0),
            Color.FromArgb(255, 255, 155, 0),
            Color.FromArgb(255, 255, 159, 0),
            Color.FromArgb(255, 255, 163, 0),
            Color.FromArgb(255, 255, 167, 0),
            Color.FromArgb(255, 255, 171, 0),
            Color.FromArgb(255, 255, 175, 0),
            Color.FromArgb(255, 255, 179, 0),
            Color.FromArgb(255, 255, 183, 0),
            Color.FromArgb(255, 255, 187, 0),
            Color.FromArgb(255, 255, 191, 0),
            Color.FromArgb(255, 255, 195, 0),
            Color.FromArgb(255, 255, 199, 0),
            Color.FromArgb(255, 255, 203, 0),
            Color.FromArgb(255, 255, 207, 0),
            Color.FromArgb(255, 255, 211, 0),
            Color.FromArgb(255, 255, 215, 0),
            Color.FromArgb(255, 255, 219, 0),
            Color.FromArgb(255, 255, 223, 0),
            Color.FromArgb(255, 255, 227, 0),
            Color.FromArgb(255, 255, 231, 0),
            Color.FromArgb(255, 255, 235, 0),
            Color.FromArgb(255, 255, 239, 0),
            Color.FromArgb(255, 255, 243, 0),
            Color.FromArgb(255, 255, 247, 0),
            Color.FromArgb(255, 255, 251, 0),
            Color.FromArgb(255, 255, 255, 0),
            Color.FromArgb(255, 247, 247, 0),
            Color.FromArgb(255, 239, 239, 0),
            Color.FromArgb(255, 231, 231, 0),
            Color.FromArgb(255, 223, 223, 0),
            Color.FromArgb(255, 215, 215, 0),
            Color.FromArgb(255, 207, 207, 0),
            Color.FromArgb(255, 199, 199, 0),
            Color.FromArgb(255, 191, 191, 0),
            Color.FromArgb(255, 183, 183, 0),
            Color.FromArgb(255, 175, 175, 0),
            Color.FromArgb(255, 167, 167, 0),
            Color.FromArgb(255, 159, 159, 0),
            Color.FromArgb(255, 151, 151, 0),
            Color.FromArgb(255, 143, 143, 0),
            Color.FromArgb(255, 135, 135, 0),
            Color.FromArgb(255, 127, 127, 0),
            Color.FromArgb(255, 120, 120, 0),
            Color.FromArgb(255, 112, 112, 0),
            Color.FromArgb(255, 104, 104, 0),
            Color.FromArgb(255, 96, 96, 0),
            Color.FromArgb(255, 88, 88, 0),
            Color.FromArgb(255, 80, 80, 0),
            Color.FromArgb(255, 72, 72, 0),
            Color.FromArgb(255, 64, 64, 0),
            Color.FromArgb(255, 56, 56, 0),
            Color.FromArgb(255, 48, 48, 0),
            Color.FromArgb(255, 40, 40, 0),
            Color.FromArgb(255, 32, 32, 0),
            Color.FromArgb(255, 24, 24, 0),
            Color.FromArgb(255, 16, 16, 0),
            Color.FromArgb(255, 8, 8, 0),
            Color.FromArgb(255, 0, 0, 0)
         };

        /// <summary>
        /// Selectedpoint entries (angle ID and position) picked in select mode; cleared by every
        /// tool button and by a press that misses the current selection.
        /// </summary>
        public ArrayList alSelected = new ArrayList();

        /// <summary>
        /// Project settings for the grid and dead zone; DrawScanBackground writes default values
        /// back into it whenever a setting is zero.
        /// </summary>
        public ProjectSerialize ps = new ProjectSerialize();

        #region Scan采图区处理

        /// <summary>
        /// 绘制Scan采图区的背景图
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pic"></param>
        private void DrawScanBackground(Graphics g, PictureBox pic)
        {
            // Draws a dashed grid centered on the origin, a translucent dead-zone mask and a light
            // gray quarter wedge. Any setting that is still zero is overwritten in ps with a
            // default, so later paints and other readers of ps see that default.
            try
            {
                int iPicWidth = pic.Width;
                int iPicHeight = pic.Height;

                Pen penGrid = new Pen(Brushes.Gray);
                penGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                // Default scale is 50 pixels between grid lines, each line standing for 20 real
                // units. Both must be nonzero, because iGridWidthReal is later used as a divisor.
                if (ps.iGridWidth == 0)
                {
                    ps.iGridWidth = 50;
                }
                if (ps.iGridWidthReal == 0)
                {
                    ps.iGridWidthReal = 20;
                }

                // An unset Color reports "0" as its Name, so that case is treated as no chosen
                // grid color and replaced with gray.
                if (ps.colorGrid.Name == "0")
                {
                    ps.colorGrid = Color.Gray;
                }
                penGrid.Color = ps.colorGrid;

                for (int i = 0; i < 300; i++)
                {
                    g.DrawLine(penGrid, 0, iCenterY + i * ps.iGridWidth, pic.Width, iCenterY + i * ps.iGridWidth);
                    g.DrawString((i * ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(ps.colorGrid), iCenterX, iCenterY + i * ps.iGridWidth);
                    g.DrawLine(penGrid, 0, iCenterY - i * ps.iGridWidth, pic.Width, iCenterY - i * ps.iGridWidth);
                    g.DrawString((i * ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(ps.colorGrid), iCenterX, iCenterY - i * ps.iGridWidth);

                    // Labels of vertical lines sit 2 pixels below the horizontal center line
                    // instead of beside the line.
                    g.DrawLine(penGrid, iCenterX + i * ps.iGridWidth, 0, iCenterX + i * ps.iGridWidth, iPicHeight);
                    g.DrawString((i * ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(ps.colorGrid), iCenterX + i * ps.iGridWidth, iCenterY + 2);
                    g.DrawLine(penGrid, iCenterX - i * ps.iGridWidth, 0, iCenterX - i * ps.iGridWidth, iPicHeight);
                    g.DrawString((i * ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(ps.colorGrid), iCenterX - i * ps.iGridWidth, iCenterY + 2);
                }

                // Dead-zone radius in real units, with a default of 5.
                if (ps.dRadiusDead == 0)
                {
                    ps.dRadiusDead = 5;
                }
                // Converts the radius to pixels with the grid scale. With the defaults, 5 * 50 /
                // 20 = 12.5, which truncates to 12 and gives a 24-pixel square around the center.
                int iR = (int)(ps.dRadiusDead * ps.iGridWidth / ps.iGridWidthReal);
                RectangleF rcArcMask = new RectangleF(iCenterX - iR, iCenterY - iR, iR * 2, iR * 2);

                // Defaults written into ps for later readers; the pies below take their angles
                // from fixed values plus iRotateAngle, not from these.
                if (ps.dEnd == 0)
                {
                    ps.dEnd = 225;
                }
                if (ps.dStart == 0)
                {
                    ps.dStart = -45;
                }
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                SolidBrush m = new SolidBrush(Color.FromArgb(128, ps.colorGrid));
                // A radius that truncates to 0 skips the mask altogether.
                if (rcArcMask.Width > 0)
                {
                    // GDI+ angles run clockwise from the positive x axis. Starting at 135 and
                    // sweeping 270 degrees therefore covers everything except the 45 to 135 degree
                    // quarter, which lies below the center on screen when iRotateAngle is 0.
                    g.FillPie(m, rcArcMask.X, rcArcMask.Y, rcArcMask.Width, rcArcMask.Height, 135 + iRotateAngle, 270);
                }

                // A 2000-pixel square centered on the origin gives a 1000-pixel radius. The
                // half-transparent gray pie fills exactly the quarter the dead-zone mask left
                // open, and the ellipse outlines the full radius.
                RectangleF rc = new RectangleF(iCenterX - 1000, iCenterY - 1000, 2000, 2000);
                m = new SolidBrush(Color.FromArgb(128, Color.LightGray));
                g.FillPie(m, rc.X, rc.Y, rc.Width, rc.Height, 45 + iRotateAngle, 90);
                g.DrawEllipse(penGrid, rc);
            }
            catch (Exception ex)
            {
                // Any drawing error aborts the rest of the background and shows a fixed error text
                // rather than the exception message.
                MessageBox.Show("作图区背景绘制出错！");
            }
        }
        #endregion

        #region Scan 采图区处理
        /// <summary>
        /// Sets the cursor for the active tool, then paints the background before the scan data so
        /// the scan stays visible on top.
        /// </summary>
        public void picMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (iToolType == 5)
                {
                    picMain.Cursor = Cursors.Hand;
                }
                else
                {
                    picMain.Cursor = Cursors.Arrow;
                }

                DrawBackground(e.Graphics, picMain);

                // Drawn after the background; swapping the two calls would let the background
                // fills cover the scan.
                DrawScanData(ptsScan, e.Graphics);

            }
            catch (Exception ex)
            {
                // Shows the exception text; the next paint tries again from scratch.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 绘制辅助线
        /// <summary>
        /// 绘制属于临时绘制时的线条
        /// </summary>
        /// <param name="gf"></param>
        private void DrawTempLine(Graphics gf)
        {
            // There is nothing to preview until the cursor position has been recorded.
            if (pNow.IsEmpty)
            {
                return;
            }
            // View origin, used as the fallback end of a preview line when no field point is close
            // enough.
            PointF pStart1 = new PointF(iCenterX, iCenterY);
            Pen penSolid = new Pen(Brushes.Black);
            // Dotted pen: 1 pixel on, 2 off.
            penSolid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            penSolid.DashPattern = new float[] { 1, 2 };

            // Turns the cursor position into an angle ID so it can be compared with iNoStart,
            // iNext and the indices of the field arrays.
            double dAngelPNow = getAngel(pNow.X, pNow.Y);
            int iNoNow = getAngleID(dAngelPNow);

            int i = 0;

            PointF point = new PointF();
            // Within 360 IDs of the stroke start on either side, the preview is a simple
            // two-segment path. It runs origin–cursor–start when there is no next point,
            // start–cursor–next when the next point is also within 360 IDs, and
            // start–cursor–origin otherwise.
            if (Math.Abs(iNoNow - iNoStart) < 360)
            {
                if (iNext == -1)
                {
                    gf.DrawLine(penSolid, pStart1, pNow);
                    gf.DrawLine(penSolid, pNow, pStart);
                    return;
                }
                if (Math.Abs(iNoNow - iNext) < 360)
                {
                    gf.DrawLine(penSolid, pStart, pNow);
                    gf.DrawLine(penSolid, pNow, pNext);
                    return;
                }
                gf.DrawLine(penSolid, pStart, pNow);
                gf.DrawLine(penSolid, pNow, pStart1);
                return;
            }

            // Farther from the start, the cursor is first joined to pNext, and the active field is
            // then searched for the nearest set point between the cursor's ID and iNoStart. The
            // three field branches below are identical apart from the array, so a change to one
            // has to be repeated in the others.
            gf.DrawLine(penSolid, pNow, pNext);
            if (iFieldSelected == 0)
            {
                // With no next point, the search runs from the cursor toward the start. Example:
                // with iNoStart 100, cursor ID 1000 and the nearest set point at 800, 1000 - 800 =
                // 200 < 360, so a line goes to pProtectField[800]. If that point were at 500,
                // nothing more would be drawn.
                if (iNext == -1)
                {
                    if (iNoNow > iNoStart)
                    {
                        i = iNoNow - 1;
                        while (i > iNoStart)
                        {
                            // Skips indices past the end of the field array when the cursor ID is
                            // at or beyond Program.iPointCount.
                            if (i <= Program.iPointCount - 1)
                            {
                                if (!pProtectField[i].IsEmpty)
                                {
                                    point = pProtectField[i];
                                    break;
                                }
                            }
                            i--;
                        }
                        // The loop stops at iNoStart when nothing is found, so i > iNoStart means
                        // a point was found.
                        if ((iNoNow - i < 360) && (i > iNoStart))
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                    }
                    else
                    {
                        // When the cursor lies before the start, the search walks upward toward
                        // iNoStart instead.
                        i = iNoNow + 1;
                        while (i < iNoStart)
                        {
                            if (!pProtectField[i].IsEmpty)
                            {
                                point = pProtectField[i];
                                break;
                            }
                            i++;
                        }
                        // Here i < iNoStart likewise means the upward search found a point.
                        if ((i < iNoStart) && ((i - iNoNow) < 360))
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                    }
                }
                else if (iNoNow <= iNext)
                {
                    // The next point lies at or after the cursor, so the search runs downward
                    // toward the start. If nothing is found, or the hit is 360 or more IDs away,
                    // the preview falls back to the origin.
                    i = iNoNow - 1;
                    while (i > iNoStart)
                    {
                        if (!pProtectField[i].IsEmpty)
                        {
                            point = pProtectField[i];
                            break;
                        }
                        i--;
                    }
                    if (i > iNoStart)
                    {
                        if (iNoNow - i < 360)
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                        gf.DrawLine(penSolid, pNow, pStart1);
                        return;
                    }
                    gf.DrawLine(penSolid, pNow, pStart1);
                    return;
                }
                else
                {
                    // The next point lies before the cursor, so the search runs upward toward the
                    // start, with the same fallback to the origin.
                    i = iNoNow + 1;
                    while (i < iNoStart)
                    {
                        if (!pProtectField[i].IsEmpty)
                        {
                            point = pProtectField[i];
                            break;
                        }
                        i++;
                    }
                    if (i < iNoStart)
                    {
                        if (i - iNoNow < 360)
                        {
                            // This branch draws from the found point to the cursor, the reverse
                            // order of the other branches; the rendered line is the same.
                            gf.DrawLine(penSolid, point, pNow);
                            return;
                        }
                        gf.DrawLine(penSolid, pNow, pStart1);
                        return;
                    }
                    gf.DrawLine(penSolid, pNow, pStart1);
                    return;
                }
            }
            else if (iFieldSelected == 1)
            {
                // Alarm field: the same search as the protect field branch, run over pAlarmField.
                if (iNext == -1)
                {
                    if (iNoNow > iNoStart)
                    {
                        i = iNoNow - 1;
                        while (i > iNoStart)
                        {
                            if (i <= Program.iPointCount - 1)
                            {
                                if (!pAlarmField[i].IsEmpty)
                                {
                                    point = pAlarmField[i];
                                    break;
                                }
                            }
                            i--;
                        }
                        if ((iNoNow - i < 360) && (i > iNoStart))
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                    }
                    else
                    {
                        i = iNoNow + 1;
                        while (i < iNoStart)
                        {
                            if (!pAlarmField[i].IsEmpty)
                            {
                                point = pAlarmField[i];
                                break;
                            }
                            i++;
                        }
                        if ((i < iNoStart) && ((i - iNoNow) < 360))
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                    }
                }
                else if (iNoNow <= iNext)
                {
                    i = iNoNow - 1;
                    while (i > iNoStart)
                    {
                        if (!pAlarmField[i].IsEmpty)
                        {
                            point = pAlarmField[i];
                            break;
                        }
                        i--;
                    }
                    if (i > iNoStart)
                    {
                        if (iNoNow - i < 360)
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                        gf.DrawLine(penSolid, pNow, pStart1);
                        return;
                    }
                    gf.DrawLine(penSolid, pNow, pStart1);
                    return;
                }
                else
                {
                    i = iNoNow + 1;
                    while (i < iNoStart)
                    {
                        if (!pAlarmField[i].IsEmpty)
                        {
                            point = pAlarmField[i];
                            break;
                        }
                        i++;
                    }
                    if (i < iNoStart)
                    {
                        if (i - iNoNow < 360)
                        {
                            gf.DrawLine(penSolid, point, pNow);
                            return;
                        }
                        gf.DrawLine(penSolid, pNow, pStart1);
                        return;
                    }
                    gf.DrawLine(penSolid, pNow, pStart1);
                    return;
                }
            }
            else
            {
                // Any other field value: the same search, run over pProtectZone3.
                if (iNext == -1)
                {
                    if (iNoNow > iNoStart)
                    {
                        i = iNoNow - 1;
                        while (i > iNoStart)
                        {
                            if (i <= Program.iPointCount - 1)
                            {
                                if (!pProtectZone3[i].IsEmpty)
                                {
                                    point = pProtectZone3[i];
                                    break;
                                }
                            }
                            i--;
                        }
                        if ((iNoNow - i < 360) && (i > iNoStart))
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                    }
                    else
                    {
                        i = iNoNow + 1;
                        while (i < iNoStart)
                        {
                            if (!pProtectZone3[i].IsEmpty)
                            {
                                point = pProtectZone3[i];
                                break;
                            }
                            i++;
                        }
                        if ((i < iNoStart) && ((i - iNoNow) < 360))
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                    }
                }
                else if (iNoNow <= iNext)
                {
                    i = iNoNow - 1;
                    while (i > iNoStart)
                    {
                        if (!pProtectZone3[i].IsEmpty)
                        {
                            point = pProtectZone3[i];
                            break;
                        }
                        i--;
                    }
                    if (i > iNoStart)
                    {
                        if (iNoNow - i < 360)
                        {
                            gf.DrawLine(penSolid, pNow, point);
                            return;
                        }
                        gf.DrawLine(penSolid, pNow, pStart1);
                        return;
                    }
                    gf.DrawLine(penSolid, pNow, pStart1);
                    return;
                }
                else
                {
                    i = iNoNow + 1;
                    while (i < iNoStart)
                    {
                        if (!pProtectZone3[i].IsEmpty)
                        {
                            point = pProtectZone3[i];
                            break;
                        }
                        i++;
                    }
                    if (i < iNoStart)
                    {
                        if (i - iNoNow < 360)
                        {
                            gf.DrawLine(penSolid, point, pNow);
                            return;
                        }
                        gf.DrawLine(penSolid, pNow, pStart1);
                        return;
                    }
                    gf.DrawLine(penSolid, pNow, pStart1);
                    return;
                }
            }
        }
        #endregion


        #region 工具按钮Select
        /// <summary>
        /// Select tool: clears the selection and the stroke indices. Unlike the drawing tools, it
        /// leaves pNow, pNext, pStart and the pie anchors as they are and does not repaint.
        /// </summary>
        private void tsbSelect_Click(object sender, EventArgs e)
        {
            this.alSelected.Clear();
            this.iToolType = 0;
            this.InitTools();
            this.pMoveStart = System.Drawing.PointF.Empty;
            this.iNoStart = 0;
            this.pEnd = System.Drawing.PointF.Empty;
            this.iNoEnd = 0;
        }
        #endregion

        #region 工具按钮Freehand
        /// <summary>
        /// Freehand tool: clears the selection and every stroke, move and pie value, then repaints.
        /// </summary>
        private void tsbFreehand_Click(object sender, EventArgs e)
        {
            this.alSelected.Clear();
            this.iToolType = 1;
            this.InitTools();
            this.pNow = System.Drawing.PointF.Empty;
            this.pNext = System.Drawing.PointF.Empty;
            this.pStart = System.Drawing.PointF.Empty;
            this.pEnd = System.Drawing.PointF.Empty;
            this.iNoEnd = 0;
            this.iNoStart = 0;
            this.pMoveStart = System.Drawing.PointF.Empty;
            this.pPieStart = new System.Drawing.PointF();
            this.pPieEnd = new System.Drawing.PointF();
            this.picMain.Invalidate();
        }
        #endregion

        #region 工具按钮Line
        /// <summary>
        /// Line tool: the same reset as freehand, with tool type 2.
        /// </summary>
        private void tsbLine_Click(object sender, EventArgs e)
        {
            this.alSelected.Clear();
            this.iToolType = 2;
            this.InitTools();
            this.pNow = System.Drawing.PointF.Empty;
            this.pNext = System.Drawing.PointF.Empty;
            this.pStart = System.Drawing.PointF.Empty;
            this.pEnd = System.Drawing.PointF.Empty;
            this.iNoEnd = 0;
            this.iNoStart = 0;
            this.pMoveStart = System.Drawing.PointF.Empty;
            this.pPieStart = new System.Drawing.PointF();
            this.pPieEnd = new System.Drawing.PointF();
            this.picMain.Invalidate();
        }
        #endregion

        #region 工具按钮Pie
        /// <summary>
        /// Pie tool: the same reset as freehand, with tool type 3.
        /// </summary>
        private void tsbPie_Click(object sender, EventArgs e)
        {
            this.alSelected.Clear();
            // InitTools runs here before iToolType is changed, whereas the other tool buttons set
            // the type first.
            this.InitTools();
            this.iToolType = 3;
            this.pNow = System.Drawing.PointF.Empty;
            this.pNext = System.Drawing.PointF.Empty;
            this.pStart = System.Drawing.PointF.Empty;
            this.pEnd = System.Drawing.PointF.Empty;
            this.iNoEnd = 0;
            this.iNoStart = 0;
            this.pMoveStart = System.Drawing.PointF.Empty;
            this.pPieStart = new System.Drawing.PointF();
            this.pPieEnd = new System.Drawing.PointF();
            this.picMain.Invalidate();
        }
        #endregion

        #region 搜索多选点中最大和最小编号 并获得两边已有设置的点
        /// <summary>
        /// Finds the set points just outside a multi-point selection. alSelected must hold at least
        /// one entry, since index 0 is read directly. Example: with ids 40, 42 and 45 selected and
        /// pProtectField set at 30 and 60, the result is iRight 30 and iLeft 60.
        /// </summary>
        private void findTwoBoundsNumber()
        {
            int iMin, iMax;
            Selectedpoint sp = (Selectedpoint)alSelected[0];
            iMin = sp.id;
            iMax = sp.id;
            // A single pass keeps the lowest and highest angle ID among the selected points.
            for (int i = 1; i < alSelected.Count; i++)
            {
                sp = (Selectedpoint)alSelected[i];
                if (iMin > sp.id)
                {
                    iMin = sp.id;
                }
                if (iMax < sp.id)
                {
                    iMax = sp.id;
                }
            }


            if (this.iFieldSelected == 0)
            {
                // Walks down from just below the lowest id; the first non-empty slot becomes
                // iRight, and if none is set iRight keeps whatever value it had.
                for (int i = iMin - 1; i >= 0; i--)
                {
                    if (this.pProtectField[i] != System.Drawing.PointF.Empty)
                    {
                        this.iRight = i;
                        break;
                    }
                }
                // Walks up from just above the highest id; the first non-empty slot becomes iLeft
                // and the method returns.
                for (int i = iMax + 1; i < Program.iPointCount; i++)
                {
                    if (this.pProtectField[i] != System.Drawing.PointF.Empty)
                    {
                        this.iLeft = i;
                        return;
                    }
                }
                return;
            }
            else if (iFieldSelected == 1)
            {
                for (int i = iMin - 1; i >= 0; i--)
                {
                    if (this.pAlarmField[i] != System.Drawing.PointF.Empty)
                    {
                        this.iRight = i;
                        break;
                    }
                }
                for (int i = iMax + 1; i < Program.iPointCount; i++)
                {
                    if (this.pAlarmField[i] != System.Drawing.PointF.Empty)
                    {
                        this.iLeft = i;
                        return;
                    }
                }
                return;
            }
            else if (iFieldSelected == 2)
            {
                for (int i = iMin - 1; i >= 0; i--)
                {
                    if (this.pProtectZone3[i] != System.Drawing.PointF.Empty)
                    {
                        this.iRight = i;
                        break;
                    }
                }
                for (int i = iMax + 1; i < Program.iPointCount; i++)
                {
                    if (this.pProtectZone3[i] != System.Drawing.PointF.Empty)
                    {
                        this.iLeft = i;
                        return;
                    }
                }
            }
        }
        # endregion

        #region 鼠标左键按下处理
        /// <summary>
        /// Handles a press in the scan area according to iToolType. Tool types other than 0 to 3 do
        /// nothing, and tools 1 to 3 react only to the left button.
        /// </summary>
        private void picMain_MouseDown(object sender, MouseEventArgs e)
        {
            Selectedpoint sp;
            switch (this.iToolType)
            {
                case 0:
                    // Pressing on an existing selection starts dragging it from this location.
                    if (this.IsInSelectedPoints(e.Location))
                    {
                        this.bMovePoint = true;
                        this.pMoveStart = e.Location;
                    }
                    else
                    {
                        // Otherwise the old selection is dropped and a new selection rectangle is
                        // anchored at the click.
                        this.bMovePoint = false;
                        this.pMoveStart = new System.Drawing.PointF();
                        this.alSelected.Clear();
                        this.recSelected = new System.Drawing.RectangleF();
                        this.recSelected.X = e.Location.X;
                        this.recSelected.Y = e.Location.Y;
                        this.pSelRectLeft = e.Location;
                        if (this.iFieldSelected == 0)
                        {
                            // Hit test: a point is picked when the click lies within 3 pixels of
                            // it on both axes, and only the first match by index is selected.
                            // Example: a point at (200, 150) is hit by clicks from (197, 147) to
                            // (203, 153).
                            for (int i = 0; i < Program.iPointCount; i++)
                            {
                                if (((e.X <= (this.pProtectField[i].X + 3f)) && (e.X >= (this.pProtectField[i].X - 3f))) && ((e.Y <= (this.pProtectField[i].Y + 3f)) && (e.Y >= (this.pProtectField[i].Y - 3f))))
                                {
                                    sp = new Selectedpoint();
                                    sp.id = i;
                                    sp.p = this.pProtectField[i];
                                    this.pCurrentSelectPoint = sp.p;
                                    this.iCurrentSelectPointId = sp.id;
                                    this.alSelected.Add(sp);
                                    break;
                                }
                            }
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            for (int i = 0; i < Program.iPointCount; i++)
                            {
                                if (((e.X <= (this.pAlarmField[i].X + 3f)) && (e.X >= (this.pAlarmField[i].X - 3f))) && ((e.Y <= (this.pAlarmField[i].Y + 3f)) && (e.Y >= (this.pAlarmField[i].Y - 3f))))
                                {
                                    sp = new Selectedpoint();
                                    sp.id = i;
                                    sp.p = this.pAlarmField[i];
                                    this.pCurrentSelectPoint = sp.p;
                                    this.iCurrentSelectPointId = sp.id;
                                    this.alSelected.Add(sp);
                                    break;
                                }
                            }
                        }
                        else if (this.iFieldSelected == 2)
                        {
                            for (int i = 0; i < Program.iPointCount; i++)
                            {
                                if (((e.X <= (this.pProtectZone3[i].X + 3f)) && (e.X >= (this.pProtectZone3[i].X - 3f))) && ((e.Y <= (this.pProtectZone3[i].Y + 3f)) && (e.Y >= (this.pProtectZone3[i].Y - 3f))))
                                {
                                    sp = new Selectedpoint();
                                    sp.id = i;
                                    sp.p = this.pProtectZone3[i];
                                    this.pCurrentSelectPoint = sp.p;
                                    this.iCurrentSelectPointId = sp.id;
                                    this.alSelected.Add(sp);
                                    break;
                                }
                            }
                        }
                    }
                    // A fresh hit is ready to drag at once, without a second press.
                    if (this.alSelected.Count > 0)
                    {
                        this.bMovePoint = true;
                        this.pMoveStart = e.Location;
                    }
                    // Repaints so the selection change shows.
                    this.InitTools();
                    this.picMain.Invalidate();
                    return;

                case 1:
                    if (e.Button == MouseButtons.Left)
                    {
                        // Each freehand press starts a new stroke: pEnd is cleared and the click
                        // is snapped through getAngel and getPoint.
                        this.pEnd = new System.Drawing.PointF();
                        this.dAngel = this.getAngel(e.X, e.Y);
                        this.pStart = this.getPoint(this.dAngel, (float)e.X, (float)e.Y);
                        // getPoint can return an empty point; in that case nothing is stored and
                        // iNoStart keeps its previous value.
                        if (!this.pStart.IsEmpty)
                        {
                            // The click's angle ID is both the stroke start and the slot written
                            // in the active field, replacing any point already there.
                            this.iNoStart = this.getAngleID(this.dAngel);
                            if (this.iFieldSelected == 0)
                            {
                                this.pProtectField[this.iNoStart] = this.pStart;
                            }
                            else if (this.iFieldSelected == 1)
                            {
                                this.pAlarmField[this.iNoStart] = this.pStart;
                            }
                            else
                            {
                                this.pProtectZone3[this.iNoStart] = this.pStart;
                            }
                        }
                        this.picMain.Invalidate();
                        return;
                    }
                    return;

                case 2:
                    // The line tool hands the click and the active field array to InsertLine; this
                    // case does not repaint by itself.
                    if (e.Button == MouseButtons.Left)
                    {
                        if (this.iFieldSelected == 0)
                        {
                            this.InsertLine((float)e.X, (float)e.Y, this.pProtectField);
                            return;
                        }
                        if (this.iFieldSelected == 1)
                        {
                            this.InsertLine((float)e.X, (float)e.Y, this.pAlarmField);
                            return;
                        }
                        this.InsertLine((float)e.X, (float)e.Y, this.pProtectZone3);
                        return;
                    }
                    return;

                case 3:
                    if (e.Button == MouseButtons.Left)
                    {
                        // The pie tool records the pie start against the active field through
                        // SetPieStart, then repaints.
                        if (this.iFieldSelected == 0)
                        {
                            this.SetPieStart(e.Location, this.pProtectField);
                        }
                        else if (this.iFieldSelected == 1)
                        {
                            this.SetPieStart(e.Location, this.pAlarmField);
                        }
                        else
                        {
                            this.SetPieStart(e.Location, this.pProtectZone3);
                        }
                        this.picMain.Invalidate();
                        return;
                    }
                    return;

            }
        }
        #endregion

        #region 绘制采图区的所有点
        /// <summary>
        /// Draws scan points converted from physical to screen coordinates by PhysicsToScreen, as
        /// an outline or as intensity squares depending on iScanDrawMode. The pts parameter hides
        /// the field of the same name.
        /// </summary>
        private void DrawScanData(PointF[] pts, Graphics g)
        {
            try
            {
                PointF ptScreen;
                if (iScanDrawMode == 0)//相连的线
                {
                    // Outline mode: the extra last slot holds the origin, so the polygon closes
                    // through the view center. Points that convert to empty are also placed at the
                    // center, which draws a spoke to the middle at each gap.
                    PointF[] pointsScreen = new PointF[Program.iPointCount + 1];
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        ptScreen = PhysicsToScreen(pts[i]);
                        if (ptScreen.IsEmpty)
                        {
                            pointsScreen[i] = new PointF(iCenterX, iCenterY);
                        }
                        else
                        {
                            pointsScreen[i] = ptScreen;
                        }
                    }
                    pointsScreen[Program.iPointCount] = new PointF(iCenterX, iCenterY);
                    g.DrawPolygon(Pens.Cyan, pointsScreen);
                }
                else//能量点
                {
                    // Intensity mode: each point becomes a 4-pixel square centered on it, colored
                    // cls[Intensity[i]]. Empty conversions are left out here rather than moved to
                    // the center.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        ptScreen = PhysicsToScreen(pts[i]);
                        if (!ptScreen.IsEmpty)
                        {
                            RectangleF rc = new RectangleF(ptScreen.X - 2, ptScreen.Y - 2, 4, 4);
                            // An Intensity value outside cls, or an Intensity array shorter than
                            // the point count, throws here. The catch then shows the message, and
                            // the remaining points go undrawn.
                            SolidBrush sb = new SolidBrush(cls[Intensity[i]]);
                            g.FillRectangle(sb, rc);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 绘制所有选择的点
        /// </summary>
        /// <param name="pSelected">被选择的点数组</param>
        /// <param name="g"></param>
        private void DrawAllSelected(PointF[] pSelected, Graphics g)
        {
            // Outlines every set point of the given array with a blue square. Points lying exactly
            // on the view origin are not marked.
            int i = 0;
            try
            {
                i = 0;
                while (i < Program.iPointCount)
                {
                    if (!pSelected[i].IsEmpty)
                    {
                        if (((pSelected[i].X - this.iCenterX) != 0f) || ((pSelected[i].Y - this.iCenterY) != 0f))
                        {
                            // The square is centered on the point: a point at (200, 150) gets a 6
                            // by 6 rectangle starting at (197, 147).
                            RectangleF recSelected = new RectangleF(pSelected[i].X - 3f, pSelected[i].Y - 3f, 6f, 6f);
                            g.DrawRectangle(new Pen(new SolidBrush(Color.Blue), 1f), recSelected.X, recSelected.Y, recSelected.Width, recSelected.Height);
                        }
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                // Any drawing error stops the marking and shows a fixed error text.
                MessageBox.Show("选择点绘制错误！");
            }
        }
    }
}
