/*
 * Pans and zooms the protection-field view, selects and deletes field points, and syncs the
 * toolbar with the connection state. Panning and zooming change the shared view state (ps.iX0,
 * iCenterX, ps.iGridWidthReal, dScale) and then call picMain.Invalidate so the view is redrawn.
 * Point editing has a fixed order: GetSelectedPoints fills alSelected from recSelected,
 * DrawSelectedPoints and DrawSelectedRectangle draw that selection, and tsbDelete_Click clears the
 * chosen points, records an undo step and empties alSelected. InitTools only reads the current
 * mode fields and sets each control's visibility, enabled state and text to match.
 */
using GraphicDrill;
using LaserProtect.Properties;
using LS;
using DraretraRadarDriver;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        #region 界面改动

        /// <summary>
        /// Shifts the drawing one grid cell to the right, but not so far that area beyond
        /// Program.iMaxDistance comes into view on the left.
        /// </summary>
        private void btRight_Click(object sender, EventArgs e)
        {
            // Probes the screen point one grid width left of the left edge, which is the area a
            // full step would bring into view.
            Point i0 = new Point(-ps.iGridWidth, 10);
            PointF tF = ScreenToPhysics(i0);
            double iOffset;
            // The rotation decides which physical axis runs across the screen and which end of it
            // lies on the left: -X at 0, +Y at -90, -Y at 90, and +X for any other angle.
            if (iRotateAngle == 0)
            {
                // When the probe is past the limit, the offset moves the limit line exactly to
                // screen x 0. For example, if the line maps to x = -20, the offset is 20 rather
                // than a full grid width of 50.
                if (Math.Abs(tF.X) > Program.iMaxDistance)
                {
                    PointF tf = new PointF((float)(-Program.iMaxDistance), 10);
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = -screenP.X;
                }
                else
                {
                    iOffset = ps.iGridWidth;
                }
            }
            else if (iRotateAngle == -90)
            {
                if (Math.Abs(tF.Y) > Program.iMaxDistance)
                {
                    PointF tf = new PointF(10, (float)Program.iMaxDistance);
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = -screenP.X;
                }
                else
                {
                    iOffset = ps.iGridWidth;
                }
            }
            else if (iRotateAngle == 90)
            {
                if (Math.Abs(tF.Y) > Program.iMaxDistance)
                {
                    PointF tf = new PointF(10, (float)(-Program.iMaxDistance));
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = -screenP.X;
                }
                else
                {
                    iOffset = ps.iGridWidth;
                }
            }
            else
            {
                if (Math.Abs(tF.X) > Program.iMaxDistance)
                {
                    PointF tf = new PointF((float)Program.iMaxDistance, 10);
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = -screenP.X;
                }
                else
                {
                    iOffset = ps.iGridWidth;
                }
            }
            // The same offset is added to ps.iX0 and iCenterX so that the grid origin and the view
            // centre stay in step.
            ps.iX0 += (int)iOffset;
            iCenterX += (float)iOffset;
            this.picMain.Invalidate();
        }
        /// <summary>
        /// Mirrors btRight_Click: it steps one grid to the left, and the limit line is clamped to
        /// the right edge of picMain instead of x 0.
        /// </summary>
        private void btLeft_Click(object sender, EventArgs e)
        {
            // Probes one grid width past the right edge of picMain.
            Point i0 = new Point(this.picMain.Width + ps.iGridWidth, 10);
            PointF tF = ScreenToPhysics(i0);
            double iOffset;
            if (iRotateAngle == 0)
            {
                if (Math.Abs(tF.X) > Program.iMaxDistance)
                {
                    PointF tf = new PointF((float)Program.iMaxDistance, 10);
                    PointF screenP = PhysicsToScreen(tf);
                    // Places the limit line on the right edge. For example, with a width of 800
                    // and the line at x = 830, the offset is -30.
                    iOffset = this.picMain.Width - screenP.X;
                }
                else
                {
                    iOffset = -ps.iGridWidth;
                }
            }
            else if (iRotateAngle == -90)
            {
                if (Math.Abs(tF.Y) > Program.iMaxDistance)
                {
                    PointF tf = new PointF(10, (float)(-Program.iMaxDistance));
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = this.picMain.Width - screenP.X;
                }
                else
                {
                    iOffset = -ps.iGridWidth;
                }
            }
            else if (iRotateAngle == 90)
            {
                if (Math.Abs(tF.Y) > Program.iMaxDistance)
                {
                    PointF tf = new PointF(10, (float)Program.iMaxDistance);
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = this.picMain.Width - screenP.X;
                }
                else
                {
                    iOffset = -ps.iGridWidth;
                }
            }
            else
            {
                if (Math.Abs(tF.X) > Program.iMaxDistance)
                {
                    PointF tf = new PointF((float)(-Program.iMaxDistance), 10);
                    PointF screenP = PhysicsToScreen(tf);
                    iOffset = this.picMain.Width - screenP.X;
                }
                else
                {
                    iOffset = -ps.iGridWidth;
                }
            }
            ps.iX0 += (int)iOffset;
            iCenterX += (float)iOffset;
            this.picMain.Invalidate();
        }
        
        /// <summary>
        /// Halves iGridWidthReal and rounds it down to a multiple of 5, with a lower limit that
        /// depends on the resolution mode.
        /// </summary>
        private void tsbZoomout_Click(object sender, EventArgs e)
        {
            this.ps.iGridWidthReal /= 2;
            // With integer arithmetic, 75 halves to 37 and then rounds to 35. This keeps each
            // value a multiple of 5 for later halvings.
            this.ps.iGridWidthReal = this.ps.iGridWidthReal / 5 * 5;
            // The floor is 50 in high resolution and 5 in standard resolution, so repeated clicks
            // stop there.
            if (Program.bHighResolution)
            {
                if (this.ps.iGridWidthReal < 50) this.ps.iGridWidthReal = 50;
            }
            else
            {
                if (this.ps.iGridWidthReal < 5) this.ps.iGridWidthReal = 5;
            }

            // dScale is recomputed from both widths. For example, iGridWidthReal 100 and
            // iGridWidth 50 give 100 * 100 / 50 = 200.
            dScale = this.ps.iGridWidthReal * 100 / this.ps.iGridWidth;
            this.picMain.Invalidate();
        }

        private void tsbZoomin_Click(object sender, EventArgs e)
        {
            // Doubling a multiple of 5 stays a multiple of 5, and both caps are multiples of 5, so
            // no rounding step is needed here.
            this.ps.iGridWidthReal *= 2;
            if (Program.bHighResolution)
            {
                if (this.ps.iGridWidthReal > 5000) this.ps.iGridWidthReal = 5000;
            }
            else
            {
                if (this.ps.iGridWidthReal > 500) this.ps.iGridWidthReal = 500;
            }
            dScale = this.ps.iGridWidthReal * 100 / this.ps.iGridWidth;
            this.picMain.Invalidate();
        }

        #endregion

        private void RebuildPoints()
        {
        }

        /// <summary>
        /// Draws recSelected as a 1-pixel blue dashed outline. Any exception is swallowed, so a
        /// failure draws nothing and raises no error.
        /// </summary>
        private void DrawSelectedRectangle(Graphics g)
        {
            try
            {
                Pen p = new Pen(Color.Blue, 1);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(p, this.recSelected.X, this.recSelected.Y, this.recSelected.Width, this.recSelected.Height);
            }
            catch (Exception exception)
            {

            }
        }

        /// <summary>
        /// Marks each entry in alSelected with a 6x6 green square centred on its stored point. The
        /// points keep the coordinates of the pts array that GetSelectedPoints was given.
        /// </summary>
        private void DrawSelectedPoints(Graphics g)
        {
            try
            {
                for (int i = 0; i < this.alSelected.Count; i++)
                {
                    PointF temp = ((Selectedpoint)this.alSelected[i]).p;
                    RectangleF rf = new RectangleF(temp.X - 3, temp.Y - 3, 6, 6);
                    g.DrawRectangle(new Pen(new SolidBrush(Color.Green), 3), rf.X, rf.Y, rf.Width, rf.Height);
                }
            }
            catch (Exception exception)
            {

            }
        }

        /// <summary>
        /// Appends a Selectedpoint (index and position) to alSelected for each of the first
        /// Program.iPointCount entries of pts that lie inside recSelected. pts must have at least
        /// that many elements.
        /// </summary>
        private int GetSelectedPoints(PointF[] pts)
        {
            try
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // All four edges are inclusive, so a point lying exactly on the rectangle
                    // border is selected.
                    if ((pts[i].X >= this.recSelected.Left) && (pts[i].X <= this.recSelected.Right) && (pts[i].Y >= this.recSelected.Top) && (pts[i].Y <= this.recSelected.Bottom))
                    {
                        Selectedpoint sp;
                        sp.id = i;
                        sp.p = pts[i];
                        this.alSelected.Add(sp);
                    }
                }
                // alSelected is not cleared first, so the returned count also includes entries
                // left from earlier calls.
                return this.alSelected.Count;
            }
            catch (Exception exception)
            {
                // On an exception it returns 0, but any entries already appended stay in
                // alSelected.
                return 0;
            }
        }

        /// <summary>
        /// Deletes the selected points from the field being edited, saves, and records the new
        /// state as an undo step for the current field set.
        /// </summary>
        private void tsbDelete_Click(object sender, EventArgs e)
        {
            if (this.alSelected.Count > 0)
            {
                Selectedpoint sp;
                for (int i = 0; i < this.alSelected.Count; i++)
                {
                    sp = (Selectedpoint)this.alSelected[i];
                    // iFieldSelected 0 targets pProtectField, 1 targets pAlarmField, and any other
                    // value targets pProtectZone3. A deleted point becomes PointF.Empty at its
                    // stored index.
                    if (iFieldSelected == 0)
                        this.pProtectField[sp.id] = PointF.Empty;
                    else if (iFieldSelected == 1)
                        this.pAlarmField[sp.id] = PointF.Empty;
                    else
                        this.pProtectZone3[sp.id] = PointF.Empty;
                }

                bPointsEdited = true;
                SerializeNow();
                // The snapshot copies all three zones from fsCurrent after SerializeNow has run,
                // not from the arrays edited above. CopyTo needs each source to be no longer than
                // Program.iPointCount.
                EditStep es;
                es.iFieldSelected = iFieldSelected;
                es.pProtect = new PointF[Program.iPointCount];
                es.pAlarm = new PointF[Program.iPointCount];
                es.pProtect3 = new PointF[Program.iPointCount];
                fsCurrent.pfProtectZone1.CopyTo(es.pProtect, 0);
                fsCurrent.pfProtectZone2.CopyTo(es.pAlarm, 0);
                fsCurrent.pfProtectZone3.CopyTo(es.pProtect3, 0);
                // Each of the four field sets has its own edit list, and the index returned by
                // ArrayList.Add becomes that set's current step. For a field set outside 0 to 3,
                // no step is recorded.
                if (iCurrentFieldSet == 0)
                {
                    iCurrentStep1 = this.alEdit1.Add(es);
                }
                else if (iCurrentFieldSet == 1)
                {
                    iCurrentStep2 = this.alEdit2.Add(es);
                }
                else if (iCurrentFieldSet == 2)
                {
                    iCurrentStep3 = this.alEdit3.Add(es);
                }
                else if (iCurrentFieldSet == 3)
                {
                    iCurrentStep4 = this.alEdit4.Add(es);
                }
                bPointsEdited = true;
                bSaved = false;
                // The selection is emptied so that stale indices are not drawn or deleted again.
                this.alSelected.Clear();


                this.picMain.Invalidate();

            }
        }

        /// <summary>
        /// Brings the cursor, check states, device labels and connection controls into line with
        /// the current fields. Call it again after any of those fields change.
        /// </summary>
        private void InitTools()
        {
            try
            {
                // Tool type 5 gets the hand cursor, and every other tool gets the arrow.
                if (iToolType == 5)
                {
                    picMain.Cursor = Cursors.Hand;
                }
                else
                {
                    picMain.Cursor = Cursors.Arrow;
                }

                if (iCoordinateMode == 0)
                {
                    tsbCoordinateMode.Checked = true;
                }
                else
                {
                    tsbCoordinateMode.Checked = false;
                }

                if (iScanDrawMode == 0)
                {
                    tsbScanDrawMode.Checked = true;
                }
                else
                {
                    tsbScanDrawMode.Checked = false;
                }

                lbDeviceName.Text = Program.strDeviceName;
                lbDeviceType.Text = Program.strDeviceType;
                pbDevice.Image = Program.imgDevice;

                lbFirmwareVersion.Text = Program.strFirmwareVersion;

                // The precision group is shown only for device type 0.
                if (Program.iDeviceType == 0)
                    gbPrecision.Visible = true;
                else
                    gbPrecision.Visible = false;

                if (Program.bHighResolution)
                    rbHigh.Checked = true;
                else
                    rbStandard.Checked = true;

                // Selection 1 shows the single btnUdpConnect button and hides the other connection
                // controls. Any other selection shows the connect, disconnect, scan and settings
                // tools.
                tscmbCommunicationMode.SelectedIndex = iCommunicationSelection;
                if (iCommunicationSelection == 1)
                {
                    btnUdpConnect.Visible = true;
                    tsbConnect.Visible = false;
                    tsbDisconnect.Visible = false;
                    tspScanContour.Visible = false;
                    tsbChangeAngleRes.Visible = false;
                    tsmIpConfigure.Visible = false;
                    tsmResolution.Visible = false;

                    // These Udp variants are hidden in both branches, yet their Enabled states
                    // below are still kept up to date.
                    tsbChangeAngleResUdp.Visible = false;
                    tsmIpConfigureUdp.Visible = false;
                    tsmResolutionUdp.Visible = false;

                    // Modes 0 and 1 show the offline state. Mode 2 is online and scanning: the
                    // button offers to stop, and settings and the mode selector are locked.
                    if (iCommunictionMode == 0 || iCommunictionMode == 1)
                    {
                        tslConnection.Text = "设备离线！";
                        btnUdpConnect.Text = "以太网扫描";
                        btnUdpConnect.Enabled = true;

                        tsbChangeAngleResUdp.Enabled = true;
                        tsmIpConfigureUdp.Enabled = true;
                        tsmResolutionUdp.Enabled = true;
                        tscmbCommunicationMode.Enabled = true;
                    }
                    else if (iCommunictionMode == 2)
                    {
                        tslConnection.Text = "设备在线！";
                        btnUdpConnect.Text = "停止扫描";
                        btnUdpConnect.Enabled = true;

                        tsbChangeAngleResUdp.Enabled = false;
                        tsmIpConfigureUdp.Enabled = false;
                        tsmResolutionUdp.Enabled = false;
                        tscmbCommunicationMode.Enabled = false;
                    }
                    else
                    {
                        // Any other mode disables the button and locks the selector, and leaves
                        // the status text as it was.
                        btnUdpConnect.Enabled = false;

                        tsbChangeAngleResUdp.Enabled = true;
                        tsmIpConfigureUdp.Enabled = false;
                        tsmResolutionUdp.Enabled = false;

                        tscmbCommunicationMode.Enabled = false;
                    }
                }
                else
                {
                    // In this branch only the modes listed below change the controls. Any other
                    // value leaves their states as they were.
                    btnUdpConnect.Visible = false;
                    tsbConnect.Visible = true;
                    tsbDisconnect.Visible = true;
                    tspScanContour.Visible = true;
                    tsbChangeAngleRes.Visible = true;
                    tsmIpConfigure.Visible = true;
                    tsmResolution.Visible = true;

                    tsbChangeAngleResUdp.Visible = false;
                    tsmIpConfigureUdp.Visible = false;
                    tsmResolutionUdp.Visible = false;





                    // Offline: only Connect is usable, and the mode selector is unlocked.
                    if (iCommunictionMode == 0 || iCommunictionMode == 1)
                    {
                        tsbConnect.Enabled = true;
                        tsbDisconnect.Enabled = false;
                        tsmIpConfigure.Enabled = false;
                        tsmResolution.Enabled = false;
                        tsbChangeAngleRes.Enabled = false;
                        tspScanContour.Enabled = false;
                        tspScanContour.Text = "扫描轮廓线";
                        tslConnection.Text = "设备离线！";

                        tscmbCommunicationMode.Enabled = true;
                    }
                    else if (iCommunictionMode == 2)
                    {
                        tsbConnect.Enabled = false;
                        tsbDisconnect.Enabled = true;
                        // IP configuration is offered only for device types 0 to 4 inclusive.
                        if (Program.iDeviceType >= 0 && Program.iDeviceType <= 4)
                            tsmIpConfigure.Enabled = true;
                        else
                            tsmIpConfigure.Enabled = false;
                        if (Program.bCanChangeAngRes)
                        {
                            tsmResolution.Enabled = true;
                            tsbChangeAngleRes.Enabled = true;
                        }
                        else
                        {
                            tsmResolution.Enabled = false;
                            tsbChangeAngleRes.Enabled = false;
                        }

                        tspScanContour.Enabled = true;
                        tspScanContour.Text = "扫描轮廓线";
                        tslConnection.Text = "设备在线！";

                        tscmbCommunicationMode.Enabled = false;
                    }
                    else if (iCommunictionMode == 3)
                    {
                        // Scanning: the scan button's text changes to stop-scan, but its Enabled
                        // state is not touched, so it stays as the previous call left it, for
                        // example true after mode 2.
                        tsbDisconnect.Enabled = false;
                        tsmIpConfigure.Enabled = false;
                        tsmResolution.Enabled = false;
                        tsbChangeAngleRes.Enabled = false;
                        tspScanContour.Text = "停止扫描";
                    }
                    else if (iCommunictionMode == 4 || iCommunictionMode == 5 || iCommunictionMode == 6)
                    {
                        // Modes 4 to 6 lock disconnect, IP configuration and scanning. Like modes
                        // 3 and 9, they do not touch tscmbCommunicationMode.Enabled.
                        tsbDisconnect.Enabled = false;
                        tsmIpConfigure.Enabled = false;
                        tspScanContour.Enabled = false;
                    }
                    else if (iCommunictionMode == 9)
                    {
                        // Online but without connect or disconnect: scanning stays available and
                        // the status shows online.
                        tsbConnect.Enabled = false;
                        tsbDisconnect.Enabled = false;
                        tsmIpConfigure.Enabled = false;
                        tspScanContour.Enabled = true;
                        tslConnection.Text = "设备在线！";
                    }
                }

                

            }
            catch (Exception ex)
            {
                // Any exception while updating the controls is shown to the user, and the controls
                // not yet set keep their old state.
                MessageBox.Show(ex.Message);
            }
        }
        
    }
}
