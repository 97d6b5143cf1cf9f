/*
 * Handles part of the main form's work: it tracks and pans the drawing area with the mouse, loads
 * device settings from a project, and shuts down the TCP link on close, restoring the adapter's IP
 * settings if they were changed. It also commits edited zone points, reads a project file through
 * a type-restricting binder, and paints the grid or polar background. Most methods share the
 * screen origin iCenterX/iCenterY, the rotation iRotateAngle and the scale dScale. dScale is
 * iGridWidthReal * 100 / iGridWidth, so a pixel distance d is d * dScale / 100 physical units.
 * DrawBackground and GetConfiguration recompute dScale, so the other methods use whatever value
 * was set last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Limits the point (x, y) to a maximum radius, snaps its angle out of the 225°–315°
        /// sector, turns it back into a screen point for the current rotation, and returns how far
        /// that point lies from pMoveStart.
        /// </summary>
        private void getOffsetXY(int x, int y, out float xOffset, out float yOffset)
        {
            PointF empty = PointF.Empty;
            double angel = getAngel(x, y);
            try
            {
                // d is the pixel distance from the screen origin to (x, y); it is rescaled to
                // physical units only for the limit checks below.
                double d = Math.Sqrt(Math.Pow((double)x - (double)iCenterX, 2.0) + Math.Pow((double)y - (double)iCenterY, 2.0));
                if (iFieldSelected == 0)
                {
                    // For field 0 the physical radius is capped at 400. Example: with dScale 400,
                    // a 150 px distance is 600 units, so d becomes 40000 / 400 = 100 px, which is
                    // exactly 400 units.
                    if (d * dScale / 100.0 > 400.0)
                    {
                        d = 40000.0 / dScale;
                    }
                }
                else if (d * dScale / 100.0 > 1500.0)
                {
                    d = 150000.0 / dScale;
                }

                double dRadian;
                // Angles from 275° up to 315° snap to -π/4 (the 315° edge). Angles between 225°
                // and 275° snap to 5π/4 (the 225° edge). Every other angle is converted to radians
                // unchanged.
                if (angel >= 275.0 && angel < 315.0)
                {
                    dRadian = -0.78539816339744828;
                }
                else if (angel > 225.0 && angel < 275.0)
                {
                    dRadian = 3.9269908169872414;
                }
                else
                {
                    dRadian = angel * Math.PI / 180.0;
                }

                // Each case rotates the polar point by the view rotation before adding the origin;
                // screen Y grows downward, so the 0° case subtracts the sine term. A rotation
                // other than the four listed leaves the point at (0, 0).
                switch (iRotateAngle)
                {
                    case -90:
                        empty.X = iCenterX - (float)(d * Math.Sin(dRadian));
                        empty.Y = iCenterY - (float)(d * Math.Cos(dRadian));
                        break;
                    case 0:
                        empty.X = (float)(d * Math.Cos(dRadian)) + iCenterX;
                        empty.Y = iCenterY - (float)(d * Math.Sin(dRadian));
                        break;
                    case 90:
                        empty.X = iCenterX + (float)(d * Math.Sin(dRadian));
                        empty.Y = iCenterY + (float)(d * Math.Cos(dRadian));
                        break;
                    case 180:
                        empty.X = -(float)(d * Math.Cos(dRadian)) + iCenterX;
                        empty.Y = iCenterY + (float)(d * Math.Sin(dRadian));
                        break;
                }
            }
            catch (Exception ex)
            {
                // If the calculation fails, the point stays at (0, 0), so the offsets below become
                // -pMoveStart.
                MessageBox.Show("计算点坐标错误！");
            }
            // The offsets are measured from pMoveStart, the last mouse position recorded while
            // panning.
            xOffset = empty.X - pMoveStart.X;
            yOffset = empty.Y - pMoveStart.Y;
        }

        /// <summary>
        /// Updates the status bar with the cursor's physical coordinates, radius, angle and echo
        /// intensity. When the left button drags with tool 5, it pans the origin by the mouse
        /// movement.
        /// </summary>
        private void picMain_MouseMove(object sender, MouseEventArgs e)
        {
            // iRadiusTmp keeps the pixel radius, while num converts the same distance to physical
            // units through dScale.
            PointF pointF = ScreenToPhysics((PointF)e.Location);
            iRadiusTmp = (int)Math.Sqrt(Math.Pow((double)e.X - (double)iCenterX, 2.0) + Math.Pow((double)e.Y - (double)iCenterY, 2.0));
            double num = Math.Sqrt(Math.Pow((double)e.X - (double)iCenterX, 2.0) + Math.Pow((double)e.Y - (double)iCenterY, 2.0)) * dScale / 100.0;
            double angel = getAngel(e.X, e.Y);
            // The unit label is mm in high-resolution mode and cm otherwise; the numbers come from
            // ScreenToPhysics in the same way in both branches.
            if (Program.bHighResolution)
            {
                string text = "x:";
                tslCoordinates.Text = text + pointF.X.ToString() + "mm,y:" + pointF.Y.ToString() + "mm,R:" + Math.Round(num, 2).ToString() + "mm,θ:" + Math.Round(angel, 2).ToString("F2");
            }
            else
            {
                string text2 = "x:";
                tslCoordinates.Text = text2 + pointF.X.ToString() + "cm,y:" + pointF.Y.ToString() + "cm,R:" + Math.Round(num, 2).ToString() + "cm,θ:" + Math.Round(angel, 2).ToString("F2");
            }
            // Only the upper end of the angle index is clamped, at 810, before Intensity is read.
            int angleID = getAngleID(angel);
            if (angleID > 810)
            {
                angleID = 810;
            }
            tsslRecoIntensity.Text = "回波强度：" + Intensity[angleID].ToString();
            // Tool 5 is the panning drag. The first move event only records the start point, and
            // later events shift the origin by the movement since then.
            if (e.Button == MouseButtons.Left && iToolType == 5)
            {
                if (pMoveStart != PointF.Empty)
                {
                    float num2 = (float)e.X - pMoveStart.X;
                    float num3 = (float)e.Y - pMoveStart.Y;
                    // Each of the four terms is the distance from the moved origin to one edge of
                    // the picture (left, right, bottom, top), converted to physical units. The pan
                    // is applied only if all four stay within Program.iMaxDistance.
                    if (((double)iCenterX + (double)num2) * (double)ps.iGridWidthReal / (double)ps.iGridWidth <= (double)Program.iMaxDistance && ((double)(-(double)iCenterX) - (double)num2 + (double)picMain.Width) * (double)ps.iGridWidthReal / (double)ps.iGridWidth <= (double)Program.iMaxDistance && ((double)(-(double)iCenterY) - (double)num3 + (double)picMain.Height) * (double)ps.iGridWidthReal / (double)ps.iGridWidth <= (double)Program.iMaxDistance && ((double)iCenterY + (double)num3) * (double)ps.iGridWidthReal / (double)ps.iGridWidth <= (double)Program.iMaxDistance)
                    {
                        iCenterX += num2;
                        iCenterY += num3;
                        // pMoveStart advances only when the pan is accepted. After a rejected
                        // move, the next event measures its movement from the older start point.
                        pMoveStart.X = (float)e.X;
                        pMoveStart.Y = (float)e.Y;
                        picMain.Invalidate();
                    }
                }
                else
                {
                    pMoveStart.X = (float)e.X;
                    pMoveStart.Y = (float)e.Y;
                }
            }
        }

        /// <summary>
        /// Clicking gives the picture box focus, so it can receive keyboard and wheel input.
        /// </summary>
        private void picMain_Click(object sender, EventArgs e)
        {
            picMain.Focus();
        }

        /// <summary>
        /// Copies the operating mode and device type from the project, chooses the device name,
        /// type and description strings by device type, and recomputes dScale from the grid sizes.
        /// </summary>
        private bool GetConfiguration(ProjectSerialize ps)
        {
            try
            {
                bool result = false;
                iOperateMode = ps.iOperateMode;
                iDeviceType = ps.iDeviceType;
                int num = ps.iDeviceType;
                // Only device types 58 and 170 set the text. For any other type, the strings keep
                // their previous values.
                if (num != 58)
                {
                    if (num == 170)
                    {
                        strCurDevName = "设备名称：LS数据型激光雷达";
                        strCurDevType = "当前设备类型：LS-1027";
                        strCurDevDescription = "当前设备描述：实现半径20米@70％反射率/8米@10％反射率、角度270°二维区域扫描";
                    }
                }
                else
                {
                    strCurDevName = "设备名称：LS型LED雷达";
                    strCurDevType = "当前设备类型：LSPD-LED";
                    strCurDevDescription = "当前设备描述：实现半径4米、16区域组、角度270度二维区域防护";
                }
                lbDeviceName.Text = strCurDevName;
                lbDeviceType.Text = strCurDevType;
                // Example: iGridWidthReal 200 and iGridWidth 50 give dScale 400, so 1 px equals 4
                // units. If iGridWidth is 0, the result is Infinity and no exception is thrown.
                dScale = (double)ps.iGridWidthReal * 100.0 / (double)ps.iGridWidth;
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("系统配置错误！");
                return false;
            }
        }

        /// <summary>
        /// On close, the form asks for confirmation if edits are unsaved. It then hides itself,
        /// stops the TCP thread, closes the network stream and client, and restores the original IP
        /// settings if they had been changed.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bSaved)
            {
                // Pressing anything but OK cancels the close and leaves all connections open.
                DialogResult dialogResult = MessageBox.Show(this, "当前编辑没有保存，是否不保存退出！", "警告！", MessageBoxButtons.OKCancel);
                if (dialogResult != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                Visible = false;
                bClosed = true;
            }
            Visible = false;
            bClosed = true;
            // The thread is aborted only if it was created and still looks alive. The short sleep
            // gives it time to unwind before the stream it uses is closed.
            if (threadForTcpReadAndWrite != null && (threadForTcpReadAndWrite.IsAlive || threadForTcpReadAndWrite.ThreadState == ThreadState.WaitSleepJoin || threadForTcpReadAndWrite.ThreadState == ThreadState.Running))
            {
                threadForTcpReadAndWrite.Abort();
                Thread.Sleep(10);
            }
            if (tcpClient != null)
            {
                // The stream is closed before the client it belongs to.
                if (netStreamReadAndWrite != null)
                {
                    netStreamReadAndWrite.Close();
                }
                tcpClient.Close();
            }
            if (bIpChanged)
            {
                string text = "";
                for (int i = 0; i < sIpAdrOri.Length; i++)
                {
                    text += sIpAdrOri[i];
                }
                ManagementBaseObject managementBaseObject = null;
                ManagementOperationObserver managementOperationObserver = new ManagementOperationObserver();
                managementOperationObserver.Completed += new CompletedEventHandler(obsForIPRecover_Completed);
                // Only the first adapter with IPEnabled set is restored, and the loop breaks right
                // after it. The restore either switches the adapter back to DHCP or reapplies the
                // saved static addresses and masks.
                foreach (ManagementObject current in new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances())
                {
                    if ((bool)current["IPEnabled"])
                    {
                        if (bDHCP)
                        {
                            // InvokeMethod with an observer runs asynchronously, and
                            // obsForIPRecover_Completed is hooked to its Completed event.
                            current.InvokeMethod(managementOperationObserver, "EnableDHCP", null);
                        }
                        else
                        {
                            managementBaseObject = current.GetMethodParameters("EnableStatic");
                            managementBaseObject["IPAddress"] = sIpAdrOri;
                            managementBaseObject["SubnetMask"] = sIpSubMaskOri;
                            current.InvokeMethod(managementOperationObserver, "EnableStatic", managementBaseObject, null);
                        }
                        break;
                    }
                }
                // Waits at most 20 × 100 ms, about 2 seconds, for bIpRecovered to become true.
                // After that, closing continues either way.
                for (int j = 0; j < 20; j++)
                {
                    if (bIpRecovered)
                    {
                        break;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Commits the edited screen points of the selected field into fsCurrent in physical units.
        /// It then rebuilds all three expanded point lists and stores fsCurrent back into the
        /// project's field-set list.
        /// </summary>
        public void SerializeNow()
        {
            // Nothing is written unless a project is loaded, the field-set index is within the
            // list, and edits are pending.
            if (ps != null && iCurrentFieldSet < ps.alFieldSets.Count && iCurrentFieldSet > -1 && bPointsEdited)
            {
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // Field 0 reads from pProtectField, field 1 from pAlarmField, and any other
                    // value from pProtectZone3. Only the zone that matches the selected field is
                    // overwritten.
                    if (iFieldSelected == 0)
                    {
                        fsCurrent.pfProtectZone1[i] = ScreenToPhysics(pProtectField[i]);
                    }
                    else if (iFieldSelected == 1)
                    {
                        fsCurrent.pfProtectZone2[i] = ScreenToPhysics(pAlarmField[i]);
                    }
                    else
                    {
                        fsCurrent.pfProtectZone3[i] = ScreenToPhysics(pProtectZone3[i]);
                    }
                }
                // All three expanded arrays are regenerated, not just the edited one, so each
                // stays consistent with its corner points.
                fsCurrent.pfAllProtectZone1 = GetAllPhysicsPoints(fsCurrent.pfProtectZone1);
                fsCurrent.pfAllProtectZone2 = GetAllPhysicsPoints(fsCurrent.pfProtectZone2);
                fsCurrent.pfAllProtectZone3 = GetAllPhysicsPoints(fsCurrent.pfProtectZone3);
                ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
                // Clearing the flag stops the next call from committing the same points again.
                bPointsEdited = false;
                picMain.Invalidate();
            }
        }

        /// <summary>
        /// Reads the project at strfile into psOpenFile, not ps. The method returns false only when
        /// the file does not exist.
        /// </summary>
        public bool DeSerializeNow()
        {
            if (File.Exists(strfile))
            {
                FileStream fileStream = new FileStream(strfile, FileMode.Open, FileAccess.Read, FileShare.Read);
                // An empty file is not read, psOpenFile keeps its previous value, and the method
                // still returns true.
                if (fileStream.Length > 0L)
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // The custom binder limits which types the formatter may create while reading
                    // the stream.
                    binaryFormatter.Binder = new ProjectFileBinder();
                    psOpenFile = (ProjectSerialize)binaryFormatter.Deserialize(fileStream);
                }
                fileStream.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves each type named in the stream and rejects any type outside the allowed set, so
        /// reading stops with a SerializationException.
        /// </summary>
        private sealed class ProjectFileBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType with throwOnError false returns null for an unknown name, which is
                // then rejected like a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowedType(type))
                {
                    throw new SerializationException("不支持的类型：" + typeName);
                }
                return type;
            }

            /// <summary>
            /// Arrays are checked by their element type. Generic types are checked by every type
            /// argument and then by their open definition. Delegates are always rejected.
            /// </summary>
            private static bool IsAllowedType(Type t)
            {
                if (t.IsArray)
                {
                    return IsAllowedType(t.GetElementType());
                }
                if (t.IsGenericType)
                {
                    foreach (Type arg in t.GetGenericArguments())
                    {
                        if (!IsAllowedType(arg))
                        {
                            return false;
                        }
                    }
                    t = t.GetGenericTypeDefinition();
                }
                if (typeof(Delegate).IsAssignableFrom(t))
                {
                    return false;
                }
                // Any type from the project assembly, or from the assembly that holds Color, is
                // accepted.
                if (t.Assembly == typeof(ProjectSerialize).Assembly || t.Assembly == typeof(Color).Assembly)
                {
                    return true;
                }
                // Other types are accepted only from the core library. There they must be
                // primitives, enums, string, decimal, DateTime, or types from the two collections
                // namespaces.
                if (t.Assembly != typeof(object).Assembly)
                {
                    return false;
                }
                return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t.Namespace == "System.Collections" || t.Namespace == "System.Collections.Generic";
            }
        }

        /// <summary>
        /// Paints the background before anything else. In coordinate mode 0 it draws a dashed
        /// rectangular grid with labels, otherwise polar rings and spokes. In both modes it adds
        /// the shaded 270° pie around the origin and the zone circle, then a gray 90° wedge for the
        /// sector outside the scan.
        /// </summary>
        private void DrawBackground(Graphics g, PictureBox pic)
        {
            try
            {
                // A zero grid size falls back to 50 px per cell and 200 units per cell. This keeps
                // the divisions below from dividing by zero, and it writes the defaults back into
                // the project.
                if (this.ps.iGridWidth == 0)
                {
                    this.ps.iGridWidth = 50;
                }
                if (this.ps.iGridWidthReal == 0)
                {
                    this.ps.iGridWidthReal = 200;
                }
                this.dScale = (double)this.ps.iGridWidthReal * 100.0 / (double)this.ps.iGridWidth;
                Pen pen = new Pen(this.ps.colorGrid);
                pen.DashStyle = DashStyle.Dash;
                // rect is the square bounding the maximum range. Its pixel radius uses integer
                // arithmetic, so it is truncated. Example: 5000 * 50 / 200 = 1250 px.
                RectangleF rect = new RectangleF((float)this.iCenterX - (float)(Program.iMaxDistance * this.ps.iGridWidth / this.ps.iGridWidthReal), (float)this.iCenterY - (float)(Program.iMaxDistance * this.ps.iGridWidth / this.ps.iGridWidthReal), (float)(Program.iMaxDistance * 2 * this.ps.iGridWidth / this.ps.iGridWidthReal), (float)(Program.iMaxDistance * 2 * this.ps.iGridWidth / this.ps.iGridWidthReal));
                // UpLine and BottomLine are the grid-line indices above and below the origin
                // (BottomLine is usually negative). LeftLine and RightLine do the same
                // horizontally. All four use truncating integer division by the cell size.
                this.UpLine = (int)(this.iCenterY - (float)this.picMain.Top) / this.ps.iGridWidth;
                this.BottomLine = (int)(this.iCenterY - (float)this.picMain.Bottom) / this.ps.iGridWidth;
                this.LeftLine = (int)((float)this.picMain.Left - this.iCenterX) / this.ps.iGridWidth;
                this.RightLine = (int)((float)this.picMain.Right - this.iCenterX) / this.ps.iGridWidth;
                // The four rotation branches draw the same lines and differ only in label signs.
                // Rotation 0 keeps both axes positive, 90 negates the vertical labels, 180 negates
                // both, and any other rotation negates only the horizontal labels.
                if (this.iCoordinateMode == 0)
                {
                    if (this.iRotateAngle == 0)
                    {
                        for (int i = this.BottomLine; i <= this.UpLine; i++)
                        {
                            g.DrawLine(pen, 0f, this.iCenterY - (float)(i * this.ps.iGridWidth), (float)pic.Width, this.iCenterY - (float)(i * this.ps.iGridWidth));
                            g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX, this.iCenterY - (float)(i * this.ps.iGridWidth));
                        }
                        for (int i = this.LeftLine; i <= this.RightLine; i++)
                        {
                            g.DrawLine(pen, this.iCenterX + (float)(i * this.ps.iGridWidth), 0f, this.iCenterX + (float)(i * this.ps.iGridWidth), (float)pic.Height);
                            // The horizontal label at index 0 is skipped, because the vertical
                            // loop already writes a label at the origin.
                            if (i != 0)
                            {
                                g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX + (float)(i * this.ps.iGridWidth), this.iCenterY + 2f);
                            }
                        }
                    }
                    else if (this.iRotateAngle == 90)
                    {
                        for (int i = this.BottomLine; i <= this.UpLine; i++)
                        {
                            g.DrawLine(pen, 0f, this.iCenterY - (float)(i * this.ps.iGridWidth), (float)pic.Width, this.iCenterY - (float)(i * this.ps.iGridWidth));
                            g.DrawString((-i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX, this.iCenterY - (float)(i * this.ps.iGridWidth));
                        }
                        for (int i = this.LeftLine; i <= this.RightLine; i++)
                        {
                            g.DrawLine(pen, this.iCenterX + (float)(i * this.ps.iGridWidth), 0f, this.iCenterX + (float)(i * this.ps.iGridWidth), (float)pic.Height);
                            if (i != 0)
                            {
                                g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX + (float)(i * this.ps.iGridWidth), this.iCenterY + 2f);
                            }
                        }
                    }
                    else if (this.iRotateAngle == 180)
                    {
                        for (int i = this.BottomLine; i <= this.UpLine; i++)
                        {
                            g.DrawLine(pen, 0f, this.iCenterY - (float)(i * this.ps.iGridWidth), (float)pic.Width, this.iCenterY - (float)(i * this.ps.iGridWidth));
                            g.DrawString((-i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX, this.iCenterY - (float)(i * this.ps.iGridWidth));
                        }
                        for (int i = this.LeftLine; i <= this.RightLine; i++)
                        {
                            g.DrawLine(pen, this.iCenterX + (float)(i * this.ps.iGridWidth), 0f, this.iCenterX + (float)(i * this.ps.iGridWidth), (float)pic.Height);
                            if (i != 0)
                            {
                                g.DrawString((-i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX + (float)(i * this.ps.iGridWidth), this.iCenterY + 2f);
                            }
                        }
                    }
                    else
                    {
                        for (int i = this.BottomLine; i <= this.UpLine; i++)
                        {
                            g.DrawLine(pen, 0f, this.iCenterY - (float)(i * this.ps.iGridWidth), (float)pic.Width, this.iCenterY - (float)(i * this.ps.iGridWidth));
                            g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX, this.iCenterY - (float)(i * this.ps.iGridWidth));
                        }
                        for (int i = this.LeftLine; i <= this.RightLine; i++)
                        {
                            g.DrawLine(pen, this.iCenterX + (float)(i * this.ps.iGridWidth), 0f, this.iCenterX + (float)(i * this.ps.iGridWidth), (float)pic.Height);
                            if (i != 0)
                            {
                                g.DrawString((-i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(Color.Gray), this.iCenterX + (float)(i * this.ps.iGridWidth), this.iCenterY + 2f);
                            }
                        }
                    }
                    // num is the dead-zone radius in pixels. The pie starts at 135° plus the
                    // rotation (measured clockwise, as GDI+ does) and sweeps 270°, leaving the 90°
                    // gap for the wedge drawn at the end.
                    float num = (float)(this.ps.dRadiusDead * this.ps.iGridWidth / this.ps.iGridWidthReal);
                    RectangleF rectangleF = new RectangleF(this.iCenterX - num, this.iCenterY - num, num * 2f, num * 2f);
                    SolidBrush brush = new SolidBrush(Color.FromArgb(128, this.ps.colorGrid));
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPie(brush, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height, (float)(135.0 + (double)this.iRotateAngle), 270f);
                    // For device 170, the circle's pixel radius is dLaserZone1Distance * 100 /
                    // dScale.
                    if (this.iDeviceType == 170)
                    {
                        RectangleF rect2 = new RectangleF((float)((double)this.iCenterX - Program.dLaserZone1Distance * 100.0 / this.dScale), (float)((double)this.iCenterY - Program.dLaserZone1Distance * 100.0 / this.dScale), (float)(Program.dLaserZone1Distance * 200.0 / this.dScale), (float)(Program.dLaserZone1Distance * 200.0 / this.dScale));
                        g.DrawEllipse(Pens.Red, rect2);
                    }
                    else if (this.iDeviceType == 58)
                    {
                        // For device 58, the circle is fixed at 300 physical units. Example: with
                        // dScale 400, the radius is 30000 / 400 = 75 px.
                        RectangleF rect2 = new RectangleF((float)((double)this.iCenterX - 30000.0 / this.dScale), (float)((double)this.iCenterY - 30000.0 / this.dScale), (float)(60000.0 / this.dScale), (float)(60000.0 / this.dScale));
                        g.DrawEllipse(Pens.DarkRed, rect2);
                    }
                }
                else
                {
                    float num2 = (float)(this.ps.dRadiusDead * this.ps.iGridWidth / this.ps.iGridWidthReal);
                    RectangleF rectangleF2 = new RectangleF(this.iCenterX - num2, this.iCenterY - num2, num2 * 2f, num2 * 2f);
                    SolidBrush brush2 = new SolidBrush(Color.FromArgb(128, this.ps.colorGrid));
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillPie(brush2, rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height, (float)(135.0 + (double)this.iRotateAngle), 270f);
                    // num3 becomes the largest distance from the origin to any of the picture's
                    // four corners, which is the outermost ring that can still be visible.
                    double num3 = Math.Sqrt((double)(this.iCenterX * this.iCenterX + this.iCenterY * this.iCenterY));
                    if (num3 < Math.Sqrt((double)((this.iCenterX - (float)pic.Width) * (this.iCenterX - (float)pic.Width) + this.iCenterY * this.iCenterY)))
                    {
                        num3 = Math.Sqrt((double)((this.iCenterX - (float)pic.Width) * (this.iCenterX - (float)pic.Width) + this.iCenterY * this.iCenterY));
                    }
                    if (num3 < Math.Sqrt((double)((this.iCenterX - (float)pic.Width) * (this.iCenterX - (float)pic.Width) + (this.iCenterY - (float)pic.Height) * (this.iCenterY - (float)pic.Height))))
                    {
                        num3 = Math.Sqrt((double)((this.iCenterX - (float)pic.Width) * (this.iCenterX - (float)pic.Width) + (this.iCenterY - (float)pic.Height) * (this.iCenterY - (float)pic.Height)));
                    }
                    if (num3 < Math.Sqrt((double)(this.iCenterX * this.iCenterX + (this.iCenterY - (float)pic.Height) * (this.iCenterY - (float)pic.Height))))
                    {
                        num3 = Math.Sqrt((double)(this.iCenterX * this.iCenterX + (this.iCenterY - (float)pic.Height) * (this.iCenterY - (float)pic.Height)));
                    }
                    // num4 is the shortest distance from the origin to the picture rectangle. It
                    // is 0 when the origin is inside, the distance to an edge when the origin is
                    // level with that edge, and the distance to a corner otherwise.
                    double num4 = 0.0;
                    if (this.iCenterX <= 0f && this.iCenterY <= 0f)
                    {
                        num4 = Math.Sqrt((double)(this.iCenterX * this.iCenterX + this.iCenterY * this.iCenterY));
                    }
                    else if (this.iCenterX <= 0f && this.iCenterY > 0f && this.iCenterY <= (float)pic.Height)
                    {
                        num4 = Math.Abs(this.iCenterX);
                    }
                    else if (this.iCenterX <= 0f && this.iCenterY > (float)pic.Height)
                    {
                        num4 = Math.Sqrt((double)(this.iCenterX * this.iCenterX + (this.iCenterY - (float)pic.Height) * (this.iCenterY - (float)pic.Height)));
                    }
                    else if (this.iCenterX > 0f && this.iCenterX <= (float)pic.Width && this.iCenterY <= 0f)
                    {
                        num4 = Math.Abs(this.iCenterY);
                    }
                    else if (this.iCenterX > 0f && this.iCenterX <= (float)pic.Width && this.iCenterY > 0f && this.iCenterY <= (float)pic.Height)
                    {
                        num4 = 0.0;
                    }
                    else if (this.iCenterX > 0f && this.iCenterX <= (float)pic.Width && this.iCenterY > (float)pic.Height)
                    {
                        num4 = Math.Abs(this.iCenterY - (float)pic.Height);
                    }
                    else if (this.iCenterX > (float)pic.Width && this.iCenterY <= 0f)
                    {
                        num4 = Math.Sqrt((double)((this.iCenterX - (float)pic.Width) * (this.iCenterX - (float)pic.Width) + this.iCenterY * this.iCenterY));
                    }
                    else if (this.iCenterX > (float)pic.Width && this.iCenterY > 0f && this.iCenterY <= (float)pic.Height)
                    {
                        num4 = Math.Abs(this.iCenterX - (float)pic.Width);
                    }
                    else
                    {
                        num4 = Math.Sqrt((double)((this.iCenterX - (float)pic.Width) * (this.iCenterX - (float)pic.Width) + (this.iCenterY - (float)pic.Height) * (this.iCenterY - (float)pic.Height)));
                    }
                    // Only rings between the nearest and the farthest distance are drawn. Example:
                    // num4 120 and num3 900 with 50 px cells give rings 2 through 18. Each ring is
                    // labelled at its four compass points.
                    for (int i = (int)(num4 / (double)this.ps.iGridWidth); (double)i <= num3 / (double)this.ps.iGridWidth; i++)
                    {
                        RectangleF rect3 = new RectangleF((float)((int)(this.iCenterX - (float)this.ps.iGridWidth * (float)i)), (float)((int)(this.iCenterY - (float)this.ps.iGridWidth * (float)i)), (float)(this.ps.iGridWidth * 2 * i), (float)(this.ps.iGridWidth * 2 * i));
                        g.DrawEllipse(pen, rect3);
                        g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(this.ps.colorGrid), this.iCenterX, this.iCenterY + (float)(i * this.ps.iGridWidth));
                        g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(this.ps.colorGrid), this.iCenterX, this.iCenterY - (float)(i * this.ps.iGridWidth));
                        g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(this.ps.colorGrid), this.iCenterX - (float)(i * this.ps.iGridWidth), this.iCenterY);
                        g.DrawString((i * this.ps.iGridWidthReal).ToString(), this.Font, new SolidBrush(this.ps.colorGrid), this.iCenterX + (float)(i * this.ps.iGridWidth), this.iCenterY);
                    }
                    // Converts num3 to physical units, so the spoke ends can go through
                    // PhysicsToScreen and end at or beyond the farthest corner.
                    num3 = num3 * (double)this.ps.iGridWidthReal / (double)this.ps.iGridWidth;
                    // Spokes are at -45°, -30°, 0°, 30°, 60°, 90°, 120°, 150°, 180°, 210° and 225°
                    // in physical angles. The 0°, 90° and 180° spokes are red and the rest use the
                    // dashed grid pen.
                    PointF pointF = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(-0.78539816339744828)), (float)(num3 * Math.Sin(-0.78539816339744828))));
                    PointF pointF2 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(-0.52359877559829882)), (float)(num3 * Math.Sin(-0.52359877559829882))));
                    PointF pointF3 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(0.0)), (float)(num3 * Math.Sin(0.0))));
                    PointF pointF4 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(0.52359877559829882)), (float)(num3 * Math.Sin(0.52359877559829882))));
                    PointF pointF5 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(1.0471975511965976)), (float)(num3 * Math.Sin(1.0471975511965976))));
                    PointF pointF6 = this.PhysicsToScreen(new PointF(0f, (float)num3));
                    PointF pointF7 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(2.0943951023931953)), (float)(num3 * Math.Sin(2.0943951023931953))));
                    PointF pointF8 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(2.6179938779914944)), (float)(num3 * Math.Sin(2.6179938779914944))));
                    PointF pointF9 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(3.1415926535897931)), (float)(num3 * Math.Sin(3.1415926535897931))));
                    PointF pointF10 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(3.6651914291880923)), (float)(num3 * Math.Sin(3.6651914291880923))));
                    PointF pointF11 = this.PhysicsToScreen(new PointF((float)(num3 * Math.Cos(3.9269908169872414)), (float)(num3 * Math.Sin(3.9269908169872414))));
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF2);
                    g.DrawLine(Pens.Red, new PointF(this.iCenterX, this.iCenterY), pointF3);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF4);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF5);
                    g.DrawLine(Pens.Red, new PointF(this.iCenterX, this.iCenterY), pointF6);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF7);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF8);
                    g.DrawLine(Pens.Red, new PointF(this.iCenterX, this.iCenterY), pointF9);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF10);
                    g.DrawLine(pen, new PointF(this.iCenterX, this.iCenterY), pointF11);
                    // In polar mode the zone circle is drawn whatever the device type, using the
                    // same dLaserZone1Distance radius as device 170 above.
                    RectangleF rect4 = new RectangleF((float)((double)this.iCenterX - Program.dLaserZone1Distance * 100.0 / this.dScale), (float)((double)this.iCenterY - Program.dLaserZone1Distance * 100.0 / this.dScale), (float)(Program.dLaserZone1Distance * 200.0 / this.dScale), (float)(Program.dLaserZone1Distance * 200.0 / this.dScale));
                    g.DrawEllipse(Pens.Red, rect4);
                }
                // The gray wedge runs from 45° to 135° plus the rotation, filling the sector the
                // 270° pie leaves open, and is drawn out to the maximum-range square rect.
                g.FillPie(Brushes.LightGray, rect.X, rect.Y, rect.Width, rect.Height, 45f + (float)this.iRotateAngle, 90f);
            }
            catch (Exception ex)
            {
                // Any drawing error shows a message box instead of propagating. Because this runs
                // on every repaint, a persistent error shows a box on each paint.
                MessageBox.Show("背景绘制出错！");
            }
        }
    }
}
