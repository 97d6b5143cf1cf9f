/*
 * Paints the main picture box of a polar zone editor and handles the toolbar and mouse-down input
 * that edits three point arrays (pProtectField, pAlarmField, pProtectZone3), with iFieldSelected
 * choosing which one. picMain_Paint draws in layers: grid and reference circles, all fields, the
 * selected field's points as set by iShowAllPoints, the preview for the current tool, the
 * selection, and last the scan polygon. The toolbar handlers set iToolType and reset the shared
 * anchor state (pStart, pNext, pNow, iNoStart, iNoEnd, pMoveStart, pie ends). MouseDown and
 * DrawTempLine then read that state. Points are stored by the angle index from getAngleID, with
 * PointF.Empty marking an unused slot, and arrays are scanned up to Program.iPointCount.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Security.Permissions;
using System.Timers;
using System.Windows.Forms;
using System.Net.Mail;
using System.Xml.Serialization;
using System.Net.Sockets;
namespace LS
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region 基本绘图

        /// <summary>
        /// Draws the dashed grid around (iCenterX, iCenterY) with distance labels, then the
        /// dead-zone pie, the mode-dependent reference circles and the shaded gray sector, in that
        /// order, so later shapes cover earlier ones.
        /// </summary>
        void DrawBackground(Graphics g, PictureBox pic)//绘制背景
        {
            try
            {
                // A zero grid width or real width would divide by zero in the scale and line-index
                // lines below, so defaults are written back into ps and kept for later calls.
                if (ps.iGridWidth == 0)
                    ps.iGridWidth = 50;
                if (ps.iGridWidthReal == 0)
                    ps.iGridWidthReal = 200;
                // dScale divides the large distance values used for the circles below to turn them
                // into pixels; with the defaults it is 200 * 100 / 50 = 400.
                dScale = (ps.iGridWidthReal * 100d) / ps.iGridWidth;
                Pen pen = new Pen(ps.colorGrid);
                pen.DashStyle = DashStyle.Dash;
                // Grid line index range, counted from the centre in steps of iGridWidth and stored
                // in fields. For example, iCenterY = 300, Top = 0, Bottom = 600 and width 50 give
                // UpLine = 300 / 50 + 1 = 7 and BottomLine = -300 / 50 + 1 = -5, so horizontal
                // lines run from i = -5 to 7 inclusive.
                UpLine = (int)((iCenterY - picMain.Top) / ps.iGridWidth + 1);
                BottomLine = (int)((iCenterY - picMain.Bottom) / ps.iGridWidth + 1);
                LeftLine = (int)((picMain.Left - iCenterX) / ps.iGridWidth + 1);
                RightLine = (int)((picMain.Right - iCenterX) / ps.iGridWidth + 1);
                // The four branches draw the same lines and differ only in label signs: 0 keeps
                // both axes positive, 90 negates the vertical-axis labels, 180 negates both, and
                // any other angle negates the horizontal-axis labels.
                if (iRotateAngle == 0)
                {
                    // Each horizontal line gets its label at x = iCenterX, so the labels form a
                    // column along the vertical axis.
                    for (int i = BottomLine; !(i > UpLine); i++)
                    {
                        g.DrawLine(pen, 0, iCenterY - i * ps.iGridWidth,
                            pic.Width, iCenterY - i * ps.iGridWidth);
                        g.DrawString((i * ps.iGridWidthReal).ToString(),
                            this.Font, new SolidBrush(
                            System.Drawing.Color.Gray), iCenterX, iCenterY - i * ps.iGridWidth);
                    }
                    for (int i = LeftLine; !(i > RightLine); i++)
                    {
                        g.DrawLine(pen, iCenterX + i * ps.iGridWidth, 0,
                            iCenterX + i * ps.iGridWidth, pic.Height);
                        // The horizontal-line loop has already printed 0 at the centre, so the
                        // vertical-line loop skips i = 0 to avoid a second 0 next to it.
                        if (i != 0)
                        {
                            g.DrawString((i * ps.iGridWidthReal).ToString(),
                                this.Font, new SolidBrush(System.Drawing.Color.Gray),
                                iCenterX + i * ps.iGridWidth, iCenterY + 2);
                        }
                    }
                }
                else if (iRotateAngle == 90)
                {
                    for (int i = BottomLine; !(i > UpLine); i++)
                    {
                        g.DrawLine(pen, 0, iCenterY - i * ps.iGridWidth,
                            pic.Width, iCenterY - i * ps.iGridWidth);
                        g.DrawString((-i * ps.iGridWidthReal).ToString(),
                            this.Font, new SolidBrush(
                            System.Drawing.Color.Gray), iCenterX, iCenterY - i * ps.iGridWidth);
                    }
                    for (int i = LeftLine; !(i > RightLine); i++)
                    {
                        g.DrawLine(pen, iCenterX + i * ps.iGridWidth, 0,
                            iCenterX + i * ps.iGridWidth, pic.Height);
                        if (i != 0)
                        {
                            g.DrawString((i * ps.iGridWidthReal).ToString(),
                                this.Font, new SolidBrush(System.Drawing.Color.Gray),
                                iCenterX + i * ps.iGridWidth, iCenterY + 2);
                        }
                    }
                }
                else if (iRotateAngle == 180)
                {
                    for (int i = BottomLine; !(i > UpLine); i++)
                    {
                        g.DrawLine(pen, 0, iCenterY - i * ps.iGridWidth,
                            pic.Width, iCenterY - i * ps.iGridWidth);
                        g.DrawString((-i * ps.iGridWidthReal).ToString(),
                            this.Font, new SolidBrush(
                            System.Drawing.Color.Gray), iCenterX, iCenterY - i * ps.iGridWidth);
                    }
                    for (int i = LeftLine; !(i > RightLine); i++)
                    {
                        g.DrawLine(pen, iCenterX + i * ps.iGridWidth, 0,
                            iCenterX + i * ps.iGridWidth, pic.Height);
                        if (i != 0)
                        {
                            g.DrawString((-i * ps.iGridWidthReal).ToString(),
                                this.Font, new SolidBrush(System.Drawing.Color.Gray),
                                iCenterX + i * ps.iGridWidth, iCenterY + 2);
                        }
                    }
                }
                else
                {
                    for (int i = BottomLine; !(i > UpLine); i++)
                    {
                        g.DrawLine(pen, 0, iCenterY - i * ps.iGridWidth,
                            pic.Width, iCenterY - i * ps.iGridWidth);
                        g.DrawString((i * ps.iGridWidthReal).ToString(),
                            this.Font, new SolidBrush(
                            System.Drawing.Color.Gray), iCenterX, iCenterY - i * ps.iGridWidth);
                    }
                    for (int i = LeftLine; !(i > RightLine); i++)
                    {
                        g.DrawLine(pen, iCenterX + i * ps.iGridWidth, 0,
                            iCenterX + i * ps.iGridWidth, pic.Height);
                        if (i != 0)
                        {
                            g.DrawString((-i * ps.iGridWidthReal).ToString(),
                                this.Font, new SolidBrush(System.Drawing.Color.Gray),
                                iCenterX + i * ps.iGridWidth, iCenterY + 2);
                        }
                    }
                }
                // Converts the dead radius from real units to pixels with the same ratio as the
                // grid; 5 * 50 / 200 gives 1.25 pixels.
                float fR = (float)(ps.dRadiusDead * ps.iGridWidth / ps.iGridWidthReal);
                RectangleF recCircle = new RectangleF(iCenterX - fR,
                    iCenterY - fR, fR * 2, fR * 2);
                Color cDead = Color.FromArgb(128, ps.colorGrid);
                SolidBrush brsDead = new SolidBrush(cDead);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // Only a positive radius is drawn. The 270-degree sweep starts at 135 +
                // iRotateAngle, and GDI+ measures angles clockwise from the positive x-axis. At
                // rotation 0 it covers 135 to 405 degrees and leaves the quarter from 45 to 135
                // open, which is the lower side because screen y grows downward.
                if (fR > 0)
                {
                    g.FillPie(brsDead, recCircle.X, recCircle.Y,
                            recCircle.Width, recCircle.Height,
                             135 + iRotateAngle, 270);
                }
                //间隔区域
                RectangleF recAll = new RectangleF(iCenterX - 10000 * ps.iGridWidth / ps.iGridWidthReal,
                    iCenterY - 10000 * ps.iGridWidth / ps.iGridWidthReal,
                    20000 * ps.iGridWidth / ps.iGridWidthReal,
                    20000 * ps.iGridWidth / ps.iGridWidthReal);
                // The same brush variable is reused with a half-transparent light gray, but the
                // final sector below is filled with the opaque Brushes.LightGray instead.
                cDead = Color.FromArgb(128, Color.LightGray);
                brsDead = new SolidBrush(cDead);
                // Mode 0 adds one orange circle and mode 2 adds that plus a yellow one, while
                // every mode gets the dark red circle below. With dScale = 400, the radii are
                // 200000 / 400 = 500, 300000 / 400 = 750 and 100000 / 400 = 250 pixels.
                if (iOperateMode == 0)
                {
                    recCircle = new RectangleF((float)(iCenterX - 200000 / dScale), (float)(iCenterY - 200000 / dScale), (float)(400000 / dScale), (float)(400000 / dScale));
                    g.DrawEllipse(Pens.DarkOrange, recCircle);
                }
                else if (iOperateMode == 2)
                {
                    recCircle = new RectangleF((float)(iCenterX - 200000 / dScale), (float)(iCenterY - 200000 / dScale), (float)(400000 / dScale), (float)(400000 / dScale));
                    g.DrawEllipse(Pens.DarkOrange, recCircle);
                    recCircle = new RectangleF((float)(iCenterX - 300000 / dScale), (float)(iCenterY - 300000 / dScale), (float)(600000 / dScale), (float)(600000 / dScale));
                    g.DrawEllipse(Pens.Yellow, recCircle);
                }
                recCircle = new RectangleF((float)(iCenterX - 100000 / dScale), (float)(iCenterY - 100000 / dScale), (float)(200000 / dScale), (float)(200000 / dScale));
                g.DrawEllipse(Pens.DarkRed, recCircle);
                // Fills the 90-degree gap left by the dead-zone pie over recAll, a square of plus
                // or minus 10000 real units in pixels (2500 pixels with the defaults), so the
                // sector reaches past the visible area.
                g.FillPie(Brushes.LightGray, recAll.X, recAll.Y, recAll.Width,
                       recAll.Height, 45 + iRotateAngle, 90);
            }
            catch (System.Exception)
            {
                // Any exception ends the background drawing at that point and shows a fixed error
                // message, so the rest of the layer is missing for this paint.
                MessageBox.Show("背景绘制出错！");
            }
        }
        /// <summary>
        /// Draws the background for the scan area. The grid is a fixed count of lines out from the
        /// centre, not a range computed from the control bounds. It uses different defaults from
        /// DrawBackground (real width 20) and also fills in default start, end and dead radius
        /// values in ps.
        /// </summary>
        void DrawScanBackground(Graphics g, PictureBox pic)//扫描区域背景
        {
            try
            {
                int iWidth = pic.Width;
                int iheight = pic.Height;
                Pen pen = new Pen(Brushes.Gray);
                pen.DashStyle = DashStyle.Dash;
                // Zero settings are replaced before any division below, and the defaults are
                // stored back into ps.
                if (ps.iGridWidth == 0)
                    ps.iGridWidth = 50;
                if (ps.iGridWidthReal == 0)
                    ps.iGridWidthReal = 20;
                // A Color whose ARGB value is zero has the name "0", so a grid colour that was
                // never set falls back to gray.
                if (ps.colorGrid.Name == "0")
                    ps.colorGrid = Color.Gray;
                pen.Color = ps.colorGrid;
                // Each pass draws lines at plus and minus i grid steps on both axes, 300 steps in
                // every direction whatever the picture size. At i = 0 both axes and their 0 labels
                // are drawn twice.
                for (int i = 0; i < 300; i++)
                {

                    g.DrawLine(pen, 0, iCenterY + i * ps.iGridWidth,
                        pic.Width, iCenterY + i * ps.iGridWidth);
                    g.DrawString((i * ps.iGridWidthReal).ToString(),
                        this.Font, new SolidBrush(
                        ps.colorGrid), iCenterX, iCenterY + i * ps.iGridWidth);

                    g.DrawLine(pen, 0, iCenterY - i * ps.iGridWidth,
                        pic.Width, iCenterY - i * ps.iGridWidth);
                    g.DrawString((i * ps.iGridWidthReal).ToString(),
                        this.Font, new SolidBrush(
                        ps.colorGrid), iCenterX, iCenterY - i * ps.iGridWidth);

                    g.DrawLine(pen, iCenterX + i * ps.iGridWidth, 0,
                        iCenterX + i * ps.iGridWidth, iheight);
                    g.DrawString((i * ps.iGridWidthReal).ToString(),
                        this.Font, new SolidBrush(ps.colorGrid),
                        iCenterX + i * ps.iGridWidth, iCenterY + 2);


                    g.DrawLine(pen, iCenterX - i * ps.iGridWidth, 0,
                        iCenterX - i * ps.iGridWidth, iheight);
                    g.DrawString((i * ps.iGridWidthReal).ToString(),
                        this.Font, new SolidBrush(ps.colorGrid),
                        iCenterX - i * ps.iGridWidth, iCenterY + 2);
                }
                // A zero dead radius becomes 5. Then iR truncates the pixel radius: 5 * 50 / 20 =
                // 12.5 becomes 12.
                if (ps.dRadiusDead == 0)
                    ps.dRadiusDead = 5;
                int iR = (int)(ps.dRadiusDead * ps.iGridWidth / ps.iGridWidthReal);
                RectangleF recCircle = new RectangleF(iCenterX - iR,
                    iCenterY - iR, (iR * 2), (iR * 2));
                // dEnd and dStart are only defaulted into ps here and are not used further in this
                // method.
                if (ps.dEnd == 0)
                    ps.dEnd = 225;
                if (ps.dStart == 0)
                    ps.dStart = -45;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Color cDead = Color.FromArgb(128, ps.colorGrid);
                SolidBrush brsDead = new SolidBrush(cDead);
                // Same dead-zone pie as DrawBackground: 270 degrees from 135 + iRotateAngle,
                // leaving the 45-to-135 quarter open.
                if (recCircle.Width > 0)
                {
                    g.FillPie(brsDead, recCircle.X, recCircle.Y,
                            recCircle.Width, recCircle.Height,
                             135 + iRotateAngle, 270);
                }
                // Unlike DrawBackground, this sector square is a fixed 2000 pixels wide and is not
                // scaled to the grid; it is also outlined with the grid pen.
                RectangleF recAll = new RectangleF(iCenterX - 1000, iCenterY - 1000, 2000, 2000);
                cDead = Color.FromArgb(128, Color.LightGray);
                brsDead = new SolidBrush(cDead);
                g.FillPie(brsDead, recAll.X, recAll.Y, recAll.Width,
                       recAll.Height, 45 + iRotateAngle, 90);
                g.DrawEllipse(pen, recAll);
            }
            catch (System.Exception)
            {
                MessageBox.Show("作图区背景绘制出错！");
            }
        }
        /// <summary>
        /// Repaints the whole view in layers, so changing the call order changes what is drawn on
        /// top. Every tool handler relies on picMain.Invalidate reaching this method.
        /// </summary>
        public void picMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)//主页面处理
        {
            try
            {
                // The cursor follows the tool: a cross for freehand, line and pie, a hand for the
                // pan tool (5), and an arrow otherwise.
                if (iToolType == 1 || iToolType == 2 || iToolType == 3)
                {
                    picMain.Cursor = Cursors.Cross;
                }
                else if (iToolType == 5)
                {
                    picMain.Cursor = Cursors.Hand;
                }
                else
                    picMain.Cursor = Cursors.Arrow;
                DrawBackground(e.Graphics, this.picMain);
                DrawAllField(e.Graphics);
                // iShowAllPoints 0 draws no markers, and 1 draws the stored points of the selected
                // field. Value 2 recomputes the matching *All array through GetAllPoints on every
                // paint, stores it in the field and draws that.
                if (iFieldSelected == 0)
                {
                    switch (iShowAllPoints)
                    {
                        case 0:
                            break;
                        case 1:
                            DrawAllSelected(pProtectField, e.Graphics);
                            break;
                        case 2:
                            pProtectAll = GetAllPoints(pProtectField);
                            DrawAllSelected(pProtectAll, e.Graphics);
                            break;
                    }
                }
                else if (iFieldSelected == 1)
                {
                    switch (iShowAllPoints)
                    {
                        case 0:
                            break;
                        case 1:
                            DrawAllSelected(pAlarmField, e.Graphics);
                            break;
                        case 2:
                            pAlarmAll = GetAllPoints(pAlarmField);
                            DrawAllSelected(pAlarmAll, e.Graphics);
                            break;
                    }
                }
                else if (iFieldSelected == 2)
                {
                    switch (iShowAllPoints)
                    {
                        case 0:
                            break;
                        case 1:
                            DrawAllSelected(pProtectZone3, e.Graphics);
                            break;
                        case 2:
                            pProtectZone3All = GetAllPoints(pProtectZone3);
                            DrawAllSelected(pProtectZone3All, e.Graphics);
                            break;
                    }
                }
                // Only the pie tool draws the temporary arc of radius iRadiusTmp, and only the
                // line tool draws the dotted line preview.
                if (iToolType == 3)
                {
                    DrawTmpArc(e.Graphics, iRadiusTmp);
                }
                else if (iToolType == 2)
                {
                    DrawTempLine(e.Graphics);
                }
                // The selection rectangle, the selected points and the scan polygon come last so
                // they stay visible over the fields.
                DrawSelectedRectangle(e.Graphics);
                DrawSelectedPoints(e.Graphics);
                DrawScanData(ptsScan, e.Graphics);
            }
            catch (System.Exception ex)
            {
                // An exception from any layer stops the rest of this paint and shows its message.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Draws the dotted preview for the line tool from the cursor point pNow to its neighbours.
        /// The cursor's angle index is compared with the anchor index iNoStart and, when set, with
        /// iNext. A difference under 360 indices links to the stored pStart and pNext. Otherwise
        /// the selected field is searched for the nearest stored point toward the anchor, and the
        /// line falls back to the centre when none is close enough.
        /// </summary>
        void DrawTempLine(Graphics gf)//随鼠标位置移动绘制折线
        {
            // pNow is cleared by the tool buttons, so nothing is drawn until the mouse has given a
            // position.
            if (pNow.IsEmpty) return;
            PointF pfCenter = new PointF(iCenterX, iCenterY);
            Pen penLine = new Pen(Brushes.Black);
            penLine.DashStyle = DashStyle.Dot;
            penLine.DashPattern = new float[] { 1, 2 };
            // The cursor is mapped to an angle index the same way MouseDown maps clicks, so the
            // indices here can be compared with iNoStart and iNext.
            double dTmp = getAngel(pNow.X, pNow.Y);
            int iPointTemp = getAngleID(dTmp);
            int iiNo = 0;
            PointF pTmpPoint = new PointF();
            // The cursor is within 360 indices of the anchor. With a next point that is also
            // close, the preview runs start, cursor, next. With a next point that is far, it runs
            // start, cursor, centre. With no next point (iNext is -1), it runs centre, cursor,
            // start.
            if (Math.Abs(iPointTemp - iNoStart) < 360)
            {
                if (iNext != -1)
                {
                    if (Math.Abs(iPointTemp - iNext) < 360)
                    {
                        gf.DrawLine(penLine, pStart, pNow);
                        gf.DrawLine(penLine, pNow, pNext);
                    }
                    else
                    {
                        gf.DrawLine(penLine, pStart, pNow);
                        gf.DrawLine(penLine, pNow, pfCenter);
                    }
                }
                else
                {
                    gf.DrawLine(penLine, pfCenter, pNow);
                    gf.DrawLine(penLine, pNow, pStart);
                }
            }
            else//different loop
            {
                // The cursor is 360 or more indices from the anchor. The link to pNext is drawn
                // first, then the branches below look for a stored point between the cursor and
                // the anchor. The three field branches are identical apart from the array they
                // search.
                gf.DrawLine(penLine, pNow, pNext);
                if (iFieldSelected == 0)
                {
                    // No next point is set, so a link is drawn only when a stored point is found
                    // strictly between the cursor and the anchor and within 360 indices of the
                    // cursor; otherwise nothing more is drawn.
                    if (iNext == -1)
                    {
                        if (iPointTemp > iNoStart)
                        {
                            // Scans downward from just below the cursor. For example, cursor 1000
                            // and anchor 200: the scan runs from 999 to 201. If it finds 800, then
                            // 1000 - 800 = 200 < 360 and the link is drawn. If it finds nothing,
                            // iiNo stops at 200, which equals iNoStart, so nothing is drawn.
                            iiNo = iPointTemp - 1;
                            for (; iiNo > iNoStart; iiNo--)
                            {
                                // Indices past the end of the array are skipped rather than read,
                                // because the cursor index can exceed the last slot.
                                if (iiNo > Program.iPointCount - 1)
                                    continue;
                                if (!pProtectField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectField[iiNo];
                                    break;
                                }
                            }
                            if (iPointTemp - iiNo < 360 && iiNo > iNoStart)
                            {
                                gf.DrawLine(penLine, pNow, pTmpPoint);
                            }
                        }
                        else
                        {
                            // Scans upward toward the anchor. The loop stays below iNoStart, which
                            // bounds the index, so no end-of-array check is made here.
                            iiNo = iPointTemp + 1;
                            for (; iiNo < iNoStart; iiNo++)
                            {
                                if (!pProtectField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectField[iiNo];
                                    break;
                                }
                            }
                            if (iiNo < iNoStart && iiNo - iPointTemp < 360)
                            {
                                gf.DrawLine(penLine, pNow, pTmpPoint);
                            }
                        }
                    }
                    else
                    {
                        // A next point is set, and the cursor's position relative to iNext picks
                        // the scan direction. Unlike the no-next case, a missing or too-distant
                        // stored point makes the preview fall back to a line to the centre.
                        if (iPointTemp <= iNext)
                        {
                            iiNo = iPointTemp - 1;
                            for (; iiNo > iNoStart; iiNo--)
                            {
                                if (!pProtectField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectField[iiNo];
                                    break;
                                }
                            }
                            if (iiNo > iNoStart)
                            {
                                if (iPointTemp - iiNo < 360)
                                {
                                    gf.DrawLine(penLine, pNow, pTmpPoint);
                                }
                                else
                                {
                                    gf.DrawLine(penLine, pNow, pfCenter);
                                }
                            }
                            else
                            {
                                gf.DrawLine(penLine, pNow, pfCenter);
                            }
                        }
                        else
                        {
                            // Upward scan toward the anchor. The line drawn below goes from the
                            // found point to the cursor, which gives the same segment as the other
                            // branches.
                            iiNo = iPointTemp + 1;
                            for (; iiNo < iNoStart; iiNo++)
                            {
                                if (!pProtectField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectField[iiNo];
                                    break;
                                }
                            }
                            if (iiNo < iNoStart)
                            {
                                if (iiNo - iPointTemp < 360)
                                {
                                    gf.DrawLine(penLine, pTmpPoint, pNow);
                                }
                                else
                                {
                                    gf.DrawLine(penLine, pNow, pfCenter);
                                }
                            }
                            else
                            {
                                gf.DrawLine(penLine, pNow, pfCenter);
                            }
                        }
                    }
                }
                else if (iFieldSelected == 1)
                {
                    // Alarm field: the same search and fallback rules as the protect-field branch
                    // above, reading pAlarmField.
                    if (iNext == -1)
                    {
                        if (iPointTemp > iNoStart)
                        {
                            iiNo = iPointTemp - 1;
                            for (; iiNo > iNoStart; iiNo--)
                            {
                                if (iiNo > Program.iPointCount - 1)
                                    continue;
                                if (!pAlarmField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pAlarmField[iiNo];
                                    break;
                                }
                            }
                            if (iPointTemp - iiNo < 360 && iiNo > iNoStart)
                            {
                                gf.DrawLine(penLine, pNow, pTmpPoint);
                            }
                        }
                        else
                        {
                            iiNo = iPointTemp + 1;
                            for (; iiNo < iNoStart; iiNo++)
                            {
                                if (!pAlarmField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pAlarmField[iiNo];
                                    break;
                                }
                            }
                            if (iiNo < iNoStart && iiNo - iPointTemp < 360)
                            {
                                gf.DrawLine(penLine, pNow, pTmpPoint);
                            }
                        }
                    }
                    else
                    {
                        if (iPointTemp <= iNext)
                        {
                            iiNo = iPointTemp - 1;
                            for (; iiNo > iNoStart; iiNo--)
                            {
                                if (!pAlarmField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pAlarmField[iiNo];
                                    break;
                                }
                            }
                            if (iiNo > iNoStart)
                            {
                                if (iPointTemp - iiNo < 360)
                                {
                                    gf.DrawLine(penLine, pNow, pTmpPoint);
                                }
                                else
                                {
                                    gf.DrawLine(penLine, pNow, pfCenter);
                                }
                            }
                            else
                            {
                                gf.DrawLine(penLine, pNow, pfCenter);
                            }
                        }
                        else
                        {
                            iiNo = iPointTemp + 1;
                            for (; iiNo < iNoStart; iiNo++)
                            {
                                if (!pAlarmField[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pAlarmField[iiNo];
                                    break;
                                }
                            }
                            if (iiNo < iNoStart)
                            {
                                if (iiNo - iPointTemp < 360)
                                {
                                    gf.DrawLine(penLine, pTmpPoint, pNow);
                                }
                                else
                                {
                                    gf.DrawLine(penLine, pNow, pfCenter);
                                }
                            }
                            else
                            {
                                gf.DrawLine(penLine, pNow, pfCenter);
                            }
                        }
                    }
                }
                else
                {
                    // Any other field value uses pProtectZone3 with the same search and fallback
                    // rules.
                    if (iNext == -1)
                    {
                        if (iPointTemp > iNoStart)
                        {
                            iiNo = iPointTemp - 1;
                            for (; iiNo > iNoStart; iiNo--)
                            {
                                if (iiNo > Program.iPointCount - 1)
                                    continue;
                                if (!pProtectZone3[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectZone3[iiNo];
                                    break;
                                }
                            }
                            if (iPointTemp - iiNo < 360 && iiNo > iNoStart)
                            {
                                gf.DrawLine(penLine, pNow, pTmpPoint);
                            }
                        }
                        else
                        {
                            iiNo = iPointTemp + 1;
                            for (; iiNo < iNoStart; iiNo++)
                            {
                                if (!pProtectZone3[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectZone3[iiNo];
                                    break;
                                }
                            }
                            if (iiNo < iNoStart && iiNo - iPointTemp < 360)
                            {
                                gf.DrawLine(penLine, pNow, pTmpPoint);
                            }
                        }
                    }
                    else
                    {
                        if (iPointTemp <= iNext)
                        {
                            iiNo = iPointTemp - 1;
                            for (; iiNo > iNoStart; iiNo--)
                            {
                                if (!pProtectZone3[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectZone3[iiNo];
                                    break;
                                }
                            }
                            if (iiNo > iNoStart)
                            {
                                if (iPointTemp - iiNo < 360)
                                {
                                    gf.DrawLine(penLine, pNow, pTmpPoint);
                                }
                                else
                                {
                                    gf.DrawLine(penLine, pNow, pfCenter);
                                }
                            }
                            else
                            {
                                gf.DrawLine(penLine, pNow, pfCenter);
                            }
                        }
                        else
                        {
                            iiNo = iPointTemp + 1;
                            for (; iiNo < iNoStart; iiNo++)
                            {
                                if (!pProtectZone3[iiNo].IsEmpty)
                                {
                                    pTmpPoint = pProtectZone3[iiNo];
                                    break;
                                }
                            }
                            if (iiNo < iNoStart)
                            {
                                if (iiNo - iPointTemp < 360)
                                {
                                    gf.DrawLine(penLine, pTmpPoint, pNow);
                                }
                                else
                                {
                                    gf.DrawLine(penLine, pNow, pfCenter);
                                }
                            }
                            else
                            {
                                gf.DrawLine(penLine, pNow, pfCenter);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region  工具栏事件

        /// <summary>
        /// Selection tool: clears the selection and the move and end anchors. pNow and the pie ends
        /// are kept, and there is no repaint here, so the cursor changes on the next paint.
        /// </summary>
        private void tsbSelect_Click(object sender, System.EventArgs e)
        {
            alSelected.Clear();
            iToolType = 0;

            InitTools();
            pMoveStart = PointF.Empty;
            iNoStart = 0;
            pEnd = PointF.Empty;
            iNoEnd = 0;
        }

        /// <summary>
        /// Freehand tool: resets every shared anchor and index so no state from the previous tool
        /// leaks into the first click, then repaints to remove old previews.
        /// </summary>
        private void tsbFreehand_Click(object sender, System.EventArgs e)
        {
            alSelected.Clear();
            iToolType = 1;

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
        }


        /// <summary>
        /// Line tool: the same full reset as freehand, so DrawTempLine returns early until the
        /// mouse gives a new pNow.
        /// </summary>
        private void tsbLine_Click(object sender, System.EventArgs e)
        {
            alSelected.Clear();
            iToolType = 2;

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
        }

        /// <summary>
        /// Pie tool: the same reset, but InitTools runs before iToolType changes to 3, while the
        /// other handlers set the type first.
        /// </summary>
        private void tsbPie_Click(object sender, System.EventArgs e)
        {
            alSelected.Clear();

            InitTools();
            iToolType = 3;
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
        }

        #endregion
        #region 鼠标消息处理

        /// <summary>
        /// Finds the stored points just outside the current selection in the active field. It first
        /// takes the lowest and highest selected ids. The nearest non-empty slot below the lowest
        /// goes into iRight, and the nearest above the highest goes into iLeft. alSelected must not
        /// be empty, because element 0 is read without a check. A side with no stored point leaves
        /// its field unchanged.
        /// </summary>
        void findTwoBoundsNumber()
        {
            int l, r;
            Selectedpoint sltpoint = (Selectedpoint)alSelected[0];
            l = sltpoint.id;
            r = sltpoint.id;
            for (int i = 1; i < alSelected.Count; i++)
            {
                sltpoint = (Selectedpoint)alSelected[i];
                if (sltpoint.id < l) l = sltpoint.id;
                if (sltpoint.id > r) r = sltpoint.id;
            }
            if (iFieldSelected == 0)
            {
                // For example, with selected ids 40 to 45: scanning down from 39 finds 30, so
                // iRight = 30; scanning up from 46 finds 52, so iLeft = 52.
                for (int i = l - 1; !(i < 0); --i)
                {
                    if (pProtectField[i] != PointF.Empty)
                    {
                        iRight = i;
                        break;
                    }
                }
                for (int i = r + 1; i < Program.iPointCount; ++i)
                {
                    if (pProtectField[i] != PointF.Empty)
                    {
                        iLeft = i;
                        break;
                    }
                }
            }
            else if (iFieldSelected == 1)
            {
                for (int i = l - 1; !(i < 0); --i)
                {
                    if (pAlarmField[i] != PointF.Empty)
                    {
                        iRight = i;
                        break;
                    }
                }
                for (int i = r + 1; i < Program.iPointCount; ++i)
                {
                    if (pAlarmField[i] != PointF.Empty)
                    {
                        iLeft = i;
                        break;
                    }
                }
            }
            else if (iFieldSelected == 2)
            {
                for (int i = l - 1; !(i < 0); --i)
                {
                    if (pProtectZone3[i] != PointF.Empty)
                    {
                        iRight = i;
                        break;
                    }
                }
                for (int i = r + 1; i < Program.iPointCount; ++i)
                {
                    if (pProtectZone3[i] != PointF.Empty)
                    {
                        iLeft = i;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Handles a press according to iToolType. Each tool writes the shared anchor state that
        /// the paint-time preview and the other mouse handlers read.
        /// </summary>
        private void picMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            switch (iToolType)
            {
                case 0://选择按钮
                    // Pressing inside the current selection keeps it and starts a move from the
                    // press point.
                    if (IsInSelectedPoints(e.Location))
                    {
                        bMovePoint = true;

                        pMoveStart = (PointF)e.Location;
                    }
                    else
                    {
                        // Otherwise the selection is dropped and a new rubber-band rectangle is
                        // anchored at the press. The active field is then hit-tested: the first
                        // slot within 3 pixels on both axes becomes the only selected point and
                        // the current point.
                        bMovePoint = false;
                        pMoveStart = PointF.Empty;
                        alSelected.Clear();
                        recSelected = new RectangleF();
                        recSelected.X = e.Location.X;
                        recSelected.Y = e.Location.Y;
                        pSelRectLeft = (PointF)e.Location;

                        if (iFieldSelected == 0)
                        {
                            for (int i = 0; i < Program.iPointCount; ++i)
                            {

                                if (e.X <= pProtectField[i].X + 3 && e.X >= pProtectField[i].X - 3 &&
                                    e.Y <= pProtectField[i].Y + 3 && e.Y >= pProtectField[i].Y - 3)
                                {
                                    Selectedpoint sp = new Selectedpoint();
                                    sp.id = i;
                                    sp.p = pProtectField[i];
                                    pCurrentSelectPoint = sp.p;
                                    iCurrentSelectPointId = sp.id;
                                    alSelected.Add(sp);
                                    break;
                                }

                            }
                        }
                        else if (iFieldSelected == 1)
                        {
                            for (int i = 0; i < Program.iPointCount; ++i)
                            {

                                if (e.X <= pAlarmField[i].X + 3 && e.X >= pAlarmField[i].X - 3 &&
                                    e.Y <= pAlarmField[i].Y + 3 && e.Y >= pAlarmField[i].Y - 3)
                                {
                                    Selectedpoint sp = new Selectedpoint();
                                    sp.id = i;
                                    sp.p = pAlarmField[i];
                                    pCurrentSelectPoint = sp.p;
                                    iCurrentSelectPointId = sp.id;
                                    alSelected.Add(sp);
                                    break;
                                }

                            }
                        }
                        else if (iFieldSelected == 2)
                        {
                            for (int i = 0; i < Program.iPointCount; ++i)
                            {

                                if (e.X <= pProtectZone3[i].X + 3 && e.X >= pProtectZone3[i].X - 3 &&
                                    e.Y <= pProtectZone3[i].Y + 3 && e.Y >= pProtectZone3[i].Y - 3)
                                {
                                    Selectedpoint sp = new Selectedpoint();
                                    sp.id = i;
                                    sp.p = pProtectZone3[i];
                                    pCurrentSelectPoint = sp.p;
                                    iCurrentSelectPointId = sp.id;
                                    alSelected.Add(sp);
                                    break;
                                }

                            }
                        }
                    }
                    // A press that kept the old selection or hit a new point arms a move from the
                    // press location, while an empty selection clears the move anchor.
                    if (alSelected.Count > 0)
                    {
                        bMovePoint = true;
                        pMoveStart = (PointF)e.Location;

                    }
                    else pMoveStart = PointF.Empty;
                    InitTools();

                    picMain.Invalidate();
                    break;
                case 1://手绘按钮
                    // Left click only. The click is turned into an angle and then a point on that
                    // ray. When the point is not empty, it is stored at its angle index in the
                    // active field, replacing any point already in that slot, and becomes the
                    // anchor iNoStart for later drawing.
                    if (e.Button == MouseButtons.Left)
                    {
                        pEnd = PointF.Empty;
                        dAngel = getAngel(e.X, e.Y);
                        pStart = getPoint(dAngel, e.X, e.Y);
                        if (!pStart.IsEmpty)
                        {
                            iNoStart = getAngleID(dAngel);
                            if (iFieldSelected == 0)
                            {
                                pProtectField[iNoStart] = pStart;
                            }
                            else if (iFieldSelected == 1)
                            {
                                pAlarmField[iNoStart] = pStart;
                            }
                            else
                            {
                                pProtectZone3[iNoStart] = pStart;
                            }
                        }
                        picMain.Invalidate();
                    }
                    break;
                case 2://折线按钮
                    if (e.Button == MouseButtons.Left)
                    {
                        // The line tool hands the click to InsertLine with the active field's
                        // array, and this handler does not repaint.
                        if (iFieldSelected == 0)
                        {
                            InsertLine(e.X, e.Y, pProtectField);
                        }
                        else if (iFieldSelected == 1)
                        {
                            InsertLine(e.X, e.Y, pAlarmField);
                        }
                        else
                        {
                            InsertLine(e.X, e.Y, pProtectZone3);
                        }
                    }
                    break;
                case 3://扇形按钮
                    if (e.Button == MouseButtons.Left)
                    {
                        // The pie tool records its start through SetPieStart on the active field,
                        // then repaints so the temporary arc appears.
                        if (iFieldSelected == 0)
                        {
                            SetPieStart(e.Location, pProtectField);
                        }
                        else if (iFieldSelected == 1)
                        {
                            SetPieStart(e.Location, pAlarmField);
                        }
                        else
                            SetPieStart(e.Location, pProtectZone3);
                        picMain.Invalidate();
                    }
                    break;
                case 5://移动按钮: the drag starts here; MouseMove pans from it, MouseUp clears it
                    pMoveStart = e.Location;
                    break;
            }
        }
        #endregion
        #region 绘制选中点
        /// <summary>
        /// 绘制扫描坐标点
        /// </summary>
        private void DrawScanData(PointF[] pts, Graphics g)
        {
            // Converts every physical scan point to screen space and stores it in the shared
            // ptsScanScreen array. It then draws one closed cyan polygon that starts at the centre
            // and visits the non-empty screen points in index order. pts must hold at least
            // Program.iPointCount entries, or the exception ends in the error box.
            try
            {
                PointF[] ptsCenter;
                ArrayList alTmp = new ArrayList();
                alTmp.Add(new PointF(iCenterX, iCenterY));
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    ptsScanScreen[i] = PhysicsToScreen(pts[i]);
                    if (!ptsScanScreen[i].IsEmpty)
                        alTmp.Add(ptsScanScreen[i]);
                }
                int n = alTmp.Count;
                // Only the centre is in the list when no scan point maps to a non-empty screen
                // point, so there is no polygon to draw.
                if (n < 2)
                    return;
                ptsCenter = new PointF[n];
                for (int j = 0; j < n; j++)
                {
                    ptsCenter[j] = (PointF)alTmp[j];
                }
                g.DrawPolygon(Pens.Cyan, ptsCenter);
            }
            catch (System.Exception)
            {
                MessageBox.Show("选择点绘制错误！");
            }
        }
        /// <summary>
        /// Marks each stored point of the given array with a 6 by 6 pixel blue square centred on
        /// it.
        /// </summary>
        void DrawAllSelected(PointF[] pSelected, Graphics g)
        {
            int i = 0;
            try
            {
                for (i = 0; i < Program.iPointCount; i++)
                {
                    if (!pSelected[i].IsEmpty)
                    {
                        // A point lying exactly on the centre gets no marker.
                        if (pSelected[i].X - iCenterX == 0 && pSelected[i].Y - iCenterY == 0)
                            continue;

                        RectangleF rec = new RectangleF(pSelected[i].X - 3, pSelected[i].Y - 3, 6, 6);
                        g.DrawRectangle(new Pen(new SolidBrush(Color.Blue), 1), rec.X, rec.Y, rec.Width, rec.Height);
                    }
                }
            }
            catch (System.Exception)
            {
                // An exception stops the loop, so points after the failing index get no marker,
                // and a fixed error message is shown.
                MessageBox.Show("选择点绘制错误！");
            }

        }
        #endregion


    }
}
