/*
 * Runs a worker loop that reads a laser scanner over UDP and a driver object, and hosts the
 * handlers that change display and communication settings. The loop switches on iCommunictionMode:
 * modes 1 and 11 hand each received datagram to a handler, and a failed receive drops into data
 * mode 2 and starts measurement on lsRadarDriver. Mode 2 reads distances and intensities on every
 * pass, sets resolution limits and the device identity on the first frame, then copies the data
 * into shared buffers, converts it to points and requests a repaint. All UI work from the worker
 * goes through Invoke or BeginInvoke using the shared myDelegateWithoutParameter field, and most
 * settings handlers finish by calling InitTools. Other methods build 8-byte serial frames for IP
 * configure, read and reset, and record System.Management observer completion in flags.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Draretra;
using System.Net.Sockets;
using System.Management;
using System.Media;
using System.Timers;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
namespace LaserProtect
{
    public partial class frmMain : Form
    {
        #region 方法
        /// <summary>
        /// Worker-thread body. It repeats until the shared bBreak field is set, either from
        /// SerialPortBuildConnection's return in mode 1 or by a failed read in mode 2.
        /// </summary>
        private void UdpTreadReadAndWriteFuc()
        {
            try
            {
                // Starts true so the first successful mode 2 pass does device setup. Mode 1 sets
                // it back to true after each datagram, so a later switch to mode 2 runs setup
                // again.
                bool bFirstGetData = true;
                bool bGetData = false;
                int[] TempPointsData = null;
                int[] TempIntensity = null;
                
                while (!bBreak)
                {
                    switch (iCommunictionMode)
                    {
                        case 1://udp通讯模式
                            try
                            {
                                // Receive blocks until a datagram arrives and updates
                                // RadarEndPoint to the sender. Any exception from it, whatever the
                                // cause, ends the exchange and moves to data mode.
                                byte[] bRecvBuffer = udpClient.Receive(ref RadarEndPoint);
                                bBreak = SerialPortBuildConnection(bRecvBuffer);
                                bFirstGetData = true;
                            }
                            catch (System.Exception e1)
                            {
                                //将通讯模式置为数据通讯模式
                                iCommunictionMode = 2;
                                
                                // Measurement starts only after the mode field already reads 2, so
                                // the next loop pass goes straight to data reading.
                                lsRadarDriver.StartMeasureData();

                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    this.InitTools();
                                });
                                // Invoke waits for InitTools to finish on the UI thread, so the
                                // tools show the new mode before the first data read.
                                this.Invoke(this.myDelegateWithoutParameter);
                            }
                            break;
                        case 2://数据通讯模式
                            // The driver fills both temporary arrays through ref. A false return
                            // means the read failed.
                            bGetData = lsRadarDriver.get_distance_intensity(ref TempPointsData, ref TempIntensity);
                            // A read failure or an unallocated receive buffer stops the worker.
                            // The mode becomes 0 and bBreak is set, and the break leaves the
                            // switch so the while condition ends the loop.
                            if (this.iRecvScanData == null || !bGetData)
                            {
                                iCommunictionMode = 0;
                                this.bBreak = true;
                                
                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    timer1.Enabled = false;
                                    this.InitTools();
                                    MessageBox.Show("通信异常！");
                                });
                                this.Invoke(this.myDelegateWithoutParameter);
                                break;
                            }
                            

                            if (bFirstGetData == true)
                            {
                                bFirstGetData = false;

                                // Runs once per entry into data mode. These Program statics drive
                                // the list, the limits and the point conversion below.
                                Program.dDataAngRes = this.lsRadarDriver.getAngResolution();
                                Program.iPointCount = this.lsRadarDriver.getPointsCount();
                                Program.bHighResolution = this.lsRadarDriver.isHighResolution();

                                // High resolution sets dead radius 50, raises grid width to at
                                // least 50, and sets limits 100000 and 10000. Standard sets 5,
                                // caps grid width at 500, and sets 10000 and 1000. rbHigh_Click
                                // and rbStandard_Click repeat these values, so changes must be
                                // made in all three places.
                                if (Program.bHighResolution)
                                {
                                    this.ps.dRadiusDead = 50;
                                    if (this.ps.iGridWidthReal <= 50)
                                    {
                                        this.ps.iGridWidthReal = 50;
                                    }
                                    Program.iMaxDistance = 100000;
                                    Program.dLaserZone1Distance = 10000;

                                }
                                else
                                {
                                    this.ps.dRadiusDead = 5;

                                    if (this.ps.iGridWidthReal >= 500)
                                    {
                                        this.ps.iGridWidthReal = 500;
                                    }
                                    Program.iMaxDistance = 10000;
                                    Program.dLaserZone1Distance = 1000;

                                }
                                // The type name is read as single-byte characters starting at
                                // offset iInfoDevTypeBit in this info block.
                                this.bDeviceInfo = this.lsRadarDriver.getInfoExtra();
                                
                                // Matches the five-character prefix LSPDM. The name then gets up
                                // to 18 bytes and stops at the first zero byte. For example, bytes
                                // L,S,P,D,M,0 give "设备类型： LSPDM".
                                if(this.bDeviceInfo[iInfoDevTypeBit] == (byte)'L'  && 
                                    this.bDeviceInfo[iInfoDevTypeBit+1] == (byte)'S' &&
                                    this.bDeviceInfo[iInfoDevTypeBit+2] == (byte)'P' &&
                                    this.bDeviceInfo[iInfoDevTypeBit+3] == (byte)'D' &&
                                    this.bDeviceInfo[iInfoDevTypeBit+4] == (byte)'M')
                                {
                                    Program.strDeviceType = "设备类型： ";
                                    for (int i = 0; i < 18; i++)
                                    {
                                        if(this.bDeviceInfo[iInfoDevTypeBit + i] == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            Program.strDeviceType += (( char)this.bDeviceInfo[iInfoDevTypeBit + i]).ToString();
                                        }
                                    }
                                   

                                    Program.imgDevice = Properties.Resources.LSPDM;
                                    // Characters at offsets 10 and 11 pick device type 1 for "DE"
                                    // or 2 for "PE". For any other pair, iDeviceType and
                                    // strDeviceName keep their earlier values, while the image is
                                    // still set to LSPDM.
                                    if(this.bDeviceInfo[iInfoDevTypeBit + 10] == (byte)'D' && this.bDeviceInfo[iInfoDevTypeBit + 11] == (byte)'E')
                                    {
                                        Program.iDeviceType = 1;
                                        Program.strDeviceName = "设备名称： LSPDM测量型激光扫描仪";
                                    }
                                    else if(this.bDeviceInfo[iInfoDevTypeBit + 10] == (byte)'P' && this.bDeviceInfo[iInfoDevTypeBit + 11] == (byte)'E')
                                    {
                                        Program.iDeviceType = 2;
                                        Program.strDeviceName = "设备名称： LSPDM避障、测量型激光扫描仪";
                                    }
                                }
                                else if(this.bDeviceInfo[iInfoDevTypeBit] == (byte)'L' &&
                                        this.bDeviceInfo[iInfoDevTypeBit + 1] == (byte)'S' ||
                                        this.bDeviceInfo[iInfoDevTypeBit] == (byte)'W' &&
                                        this.bDeviceInfo[iInfoDevTypeBit + 1] == (byte)'R')
                                {
                                    // Reached for a prefix of "LS" or "WR" that is not LSPDM,
                                    // because && binds tighter than ||. Up to 15 bytes are copied,
                                    // again stopping at a zero byte.
                                    Program.strDeviceType = "设备类型： ";
                                    for (int i = 0; i < 15; i++)
                                    {
                                        if (this.bDeviceInfo[iInfoDevTypeBit + i] == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            Program.strDeviceType += ((char)this.bDeviceInfo[iInfoDevTypeBit + i]).ToString();
                                        }
                                    }
                                   
                                    Program.imgDevice =  Properties.Resources.LS2_测量外观;
                                    Program.iDeviceType = 3;
                                    Program.strDeviceName = "设备名称： LS测量型激光雷达";

                                }
                                else
                                {
                                    // Fallback for an unrecognised prefix. Only this branch writes
                                    // strFirmwareVersion and bCanChangeAngRes, so the other
                                    // branches leave those two unchanged.
                                    Program.strDeviceType = "设备类型： LS-2027DE/M03-C";
                                    Program.imgDevice = Properties.Resources.LS2_测量外观;
                                    Program.iDeviceType = 0;
                                    Program.strDeviceName = "设备名称： LS测量型激光雷达";
                                    Program.strFirmwareVersion = "固件版本：1.0.1.0";
                                    Program.bCanChangeAngRes = false;
                                }


                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    this.listView1.Items.Clear();
                                    // Adds one row per point, labelled with its angle -45 + i ×
                                    // resolution. With resolution 0.5, row 3 reads "-43.5". Odd
                                    // rows are shaded light green, and two empty subitems fill the
                                    // extra columns.
                                    for (int i = 0; i < Program.iPointCount; i++)
                                    {
                                        
                                        double dAngle = -45.0 + i * Program.dDataAngRes;
                                        ListViewItem obj = new ListViewItem(dAngle.ToString("0.0"));

                                        if (i % 2 == 1)
                                        {
                                            obj.BackColor = Color.LightGreen;
                                        }
                                        obj.SubItems.Add("");
                                        obj.SubItems.Add("");
                                        this.listView1.Items.Add(obj);

                                    }
                                    this.InitTools();
                                });
                                this.Invoke(this.myDelegateWithoutParameter);

                               
                            }
                            
                            // Copies Program.iPointCount entries from each temporary array. Every
                            // array involved must hold at least that many; otherwise the copy
                            // throws and the outer catch ends the loop.
                            Array.Copy(TempPointsData, this.iRecvScanData, Program.iPointCount);
                            Array.Copy(TempIntensity, this.Intensity, Program.iPointCount);
                            
                            if (bGetData)
                            {
                                //从激光数据中计算点坐标

                                for (int i = 0; i < Program.iPointCount; i++)
                                {
                                    // Converts polar readings to Cartesian, with angle = i ×
                                    // resolution − 45 degrees. With resolution 0.5, point 90 lies
                                    // at 0° (X = distance, Y = 0) and point 270 at 90° (X ≈ 0, Y =
                                    // distance).
                                    this.ptsScan[i].X = (float)(TempPointsData[i] * Math.Cos((i * Program.dDataAngRes - 45.0) * Math.PI / 180));
                                    this.ptsScan[i].Y = (float)(TempPointsData[i] * Math.Sin((i * Program.dDataAngRes - 45.0) * Math.PI / 180));
                                }
                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    this.picMain.Invalidate();
                                });
                                // BeginInvoke does not wait for the repaint, so the loop goes
                                // straight on to the next read.
                                this.BeginInvoke(this.myDelegateWithoutParameter);
                            }
                            break;
                        case 11:
                            try
                            {
                                byte[] bRecvBuffer = udpClient.Receive(ref RadarEndPoint);
                                // In mode 11 each datagram goes to the version-query handler. A
                                // failed receive falls back to data mode, as in mode 1.
                                serialDeviceSoftwareVersionQueryHandle(bRecvBuffer);
                            }
                            catch
                            {
                                //将通讯模式置为数据通讯模式
                                iCommunictionMode = 2;
                                lsRadarDriver.StartMeasureData();

                                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    this.InitTools();
                                });
                                this.Invoke(this.myDelegateWithoutParameter);
                            }
                            break;
                    }
                }
            }
            catch (System.Threading.ThreadAbortException e1)//线程abort异常
            {
                // Thread abort lands here. The flag is cleared and the message is shown only while
                // bClosed is false, because invoking on a closed form would fail. The runtime
                // re-raises ThreadAbortException when this catch ends.
                bCommunicating = false;

                

                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                {
                    this.InitTools();
                    
                    MessageBox.Show("连接已断开！");
                });
                if (this.bClosed == false)
                {
                    this.Invoke(this.myDelegateWithoutParameter);
                }
            }
            catch (System.Exception ex)//其他异常
            {
                // Any other failure also stops timer1 and shows the exception text on the UI
                // thread.
                bCommunicating = false;

               
                this.myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                {
                    timer1.Enabled = false;
                    this.InitTools();
                    
                    MessageBox.Show(ex.Message);
                });
                if (this.bClosed == false)
                {
                    this.Invoke(this.myDelegateWithoutParameter);
                }

            }
        }
       
        
        
        /// <summary>
        /// Validates a 1631-byte realtime scan frame. Bytes 7 through 1628 are summed as a byte,
        /// which wraps modulo 256, and the sum must equal byte 6. Bytes 1629 and 1630 must be 85
        /// and 102. For example, a raw sum of 300 must match a stored 44. A shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        private bool checkSumforRealTimeScan(byte[] bDataToCheck)
        {
            
            bool bResult = false;

            byte btheSum = 0;

            for (int i = 7; i < 1629; i++)
            {
                btheSum += bDataToCheck[i];
            }

            if (btheSum == bDataToCheck[6] && bDataToCheck[1629] == (byte)85 && bDataToCheck[1630] == (byte)102)
            {
                
                bResult = true;
            }

            return bResult;

        }
        public void obsForIP_objectReady(object sender, ObjectReadyEventArgs e)
        {
        }
        public void obsForIP_objectInput(object sender, ObjectPutEventArgs e)
        {
        }
        public void obsForIPRecover_Completed(object sender, CompletedEventArgs e)
        {
            // Only records completion. Other code is expected to poll the flag.
            bIpRecovered = true;
        }
        /// <summary>
        /// Sets both flags, then blocks the raising thread for 4 seconds before calling
        /// udpConnectToDeviceFunction.
        /// </summary>
        public void obsForIP_Completed(object sender, CompletedEventArgs e)
        {
            this.bIpChanged = true;            
            bIpConfiged = true;          
            Thread.Sleep(4000);
            udpConnectToDeviceFunction();
        }
       
        #endregion
        #region 控件响应事件
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void picMain_Click_1(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Switches from 2 to 1 only. If the selection is already 1, or is 0 from the combo box,
        /// the click changes nothing.
        /// </summary>
        private void rbEthernet_Click(object sender, EventArgs e)
        {
            if (this.iCommunicationSelection == 2)
            {
                this.iCommunicationSelection = 1;
               
                this.InitTools();
            }
        }

        /// <summary>
        /// Switches from 1 to 2 only, the mirror of rbEthernet_Click.
        /// </summary>
        private void rbSerialPort_Click(object sender, EventArgs e)
        {
            if (this.iCommunicationSelection == 1)
            {
                this.iCommunicationSelection = 2;
                this.InitTools();
            }
        }

       
        /// <summary>
        /// Toggles between 0 and 1. Any value other than 0 becomes 0. The repaint applies the new
        /// mode at once.
        /// </summary>
        private void tsbCoordinateMode_Click(object sender, EventArgs e)
        {
            if (this.iCoordinateMode == 0)
            {
                iCoordinateMode = 1;
            }
            else
            {
                iCoordinateMode = 0;
            }
            this.InitTools();
            this.picMain.Invalidate();
        }

       
        /// <summary>
        /// Same toggle pattern as the coordinate mode, applied to the scan drawing style.
        /// </summary>
        private void tsbScanDrawMode_Click(object sender, EventArgs e)
        {
            if (this.iScanDrawMode == 0)
            {
                iScanDrawMode = 1;
            }
            else
            {
                iScanDrawMode = 0;
            }
            this.InitTools();
            this.picMain.Invalidate();
        }

       
        /// <summary>
        /// Writes an 8-byte frame: header 170, command 0, four address bytes, then the two check
        /// bytes that ps.DoCheckSum returns for the first six. The send counters are reset first.
        /// Both serial buffers are discarded before the write so stale bytes cannot mix with the
        /// reply.
        /// </summary>
        public void IpConfigure()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;
                this.iCount = 0;
                this.bsnd[0] = 170;
                this.bsnd[1] = 0;
                // With iVersion 0 only the last two octets of CurrentIP go in bytes 2 and 3, and
                // bytes 4 and 5 are zero. Otherwise all four octets go in bytes 2 to 5 in order.
                if (this.iVersion == 0)
                {
                    this.bsnd[2] = this.CurrentIP[2];
                    this.bsnd[3] = this.CurrentIP[3];
                    this.bsnd[4] = 0;
                    this.bsnd[5] = 0;
                }
                else
                {
                    this.bsnd[2] = this.CurrentIP[0];
                    this.bsnd[3] = this.CurrentIP[1];
                    this.bsnd[4] = this.CurrentIP[2];
                    this.bsnd[5] = this.CurrentIP[3];
                }

                byte[] bSendChecked = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    bSendChecked[i] = this.bsnd[i];
                }
                byte[] bSendCalculatedChecked = this.ps.DoCheckSum(bSendChecked);
                this.bsnd[6] = bSendCalculatedChecked[0];
                this.bsnd[7] = bSendCalculatedChecked[1];
                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();

                this.serialPort1.Write(this.bsnd, 0, 8);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same frame layout as IpConfigure with command 1 and a zero payload. The reply is handled
        /// outside this method.
        /// </summary>
        public void IpRead()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;
                this.iCount = 0;
                this.bsnd[0] = 170;
                this.bsnd[1] = 1;
                this.bsnd[2] = 0;
                this.bsnd[3] = 0;
                this.bsnd[4] = 0;
                this.bsnd[5] = 0;

                byte[] bSendChecked = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    bSendChecked[i] = this.bsnd[i];
                }
                byte[] bSendCalculatedChecked = this.ps.DoCheckSum(bSendChecked);
                this.bsnd[6] = bSendCalculatedChecked[0];
                this.bsnd[7] = bSendCalculatedChecked[1];
                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(this.bsnd, 0, 8);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Same frame as IpConfigure but with fixed octets in place of CurrentIP: two of them when
        /// iVersion is 0, four otherwise.
        /// </summary>
        public void IpReset()
        {
            try
            {
               
                this.iSendCount = 0;
                this.iTimesToBreak = 0;
                this.iCount = 0;
                this.bsnd[0] = 170;
                this.bsnd[1] = 0;
                if (this.iVersion == 0)
                {
                    this.bsnd[2] = 0;
                    this.bsnd[3] = 10;
                    this.bsnd[4] = 0;
                    this.bsnd[5] = 0;
                }
                else
                {
                    this.bsnd[2] = 192;
                    this.bsnd[3] = 168;
                    this.bsnd[4] = 0;
                    this.bsnd[5] = 10;
                }

                byte[] bSendChecked = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    bSendChecked[i] = this.bsnd[i];
                }
                byte[] bSendCalculatedChecked = this.ps.DoCheckSum(bSendChecked);
                this.bsnd[6] = bSendCalculatedChecked[0];
                this.bsnd[7] = bSendCalculatedChecked[1];
                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();

                this.serialPort1.Write(this.bsnd, 0, 8);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void tsmIpConfigure_Click(object sender, EventArgs e)
        {
            // Passes this form to the dialog and blocks until it closes.
            frmIP frm = new frmIP(this);
            frm.ShowDialog();
        }

        private void tsmResolution_Click(object sender, EventArgs e)
        {
            // Opens the dialog with the current programmed and data resolutions. A new value is
            // sent to DeviceAngResolutionChange only after OK and only if it differs from the
            // current data resolution.
            ChangeAngResolution frm = new ChangeAngResolution(Program.dProAngRes, Program.dDataAngRes);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (Program.dDataAngRes == frm.dResolutionD)
                {
                    MessageBox.Show("要设置测量型分辨率跟现有分辨率相同！");
                    return;
                }

                DeviceAngResolutionChange(frm.dResolutionD, Program.dProAngRes);
            }

           
        }
        private void tsbChangeAngleRes_Click(object sender, EventArgs e)
        {
            // Shares the menu handler so the toolbar and menu paths behave the same.
            this.tsmResolution_Click(sender, e);
        }

        /// <summary>
        /// Acts only when currently in high resolution, applying the standard limits used on the
        /// first data frame.
        /// </summary>
        private void rbStandard_Click(object sender, EventArgs e)
        {
            if (Program.bHighResolution == true)
            {
                Program.bHighResolution = false;
                this.ps.dRadiusDead = 5;
                
                if (this.ps.iGridWidthReal >= 500)
                {
                    this.ps.iGridWidthReal = 500;
                }
                Program.iMaxDistance = 10000;
                Program.dLaserZone1Distance = 1000;
                this.InitTools();
                this.picMain.Invalidate();
            }
        }

        /// <summary>
        /// Acts only when currently in standard resolution, applying the high-resolution limits
        /// used on the first data frame.
        /// </summary>
        private void rbHigh_Click(object sender, EventArgs e)
        {
            if (Program.bHighResolution == false)
            {
                Program.bHighResolution = true;
                this.ps.dRadiusDead = 50;
                if (this.ps.iGridWidthReal <= 50)
                {
                    this.ps.iGridWidthReal = 50;
                }
                Program.iMaxDistance = 100000;
                Program.dLaserZone1Distance = 10000;
                this.InitTools();
                this.picMain.Invalidate();
            }
        }
        #endregion

        #region 控件交互

        private void tsmResolutionUdp_Click(object sender, EventArgs e)
        {
        }
       
        private void tsmIpConfigureUdp_Click(object sender, EventArgs e)
        {
            // Opens the Ethernet connection dialog modally, with no link back to this form.
            frmEthernetConnect frm = new frmEthernetConnect();
            frm.ShowDialog();

           
        }
        /// <summary>
        /// Routes the UDP toolbar button to the same resolution dialog.
        /// </summary>
        private void tsbChangeAngleResUdp_Click(object sender, EventArgs e)
        {
            this.tsmResolution_Click(sender, e);
        }
        
        private void tscmbCommunicationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes the combo index directly as the selection, so index 0 sets a selection that
            // neither radio click handler changes.
            this.iCommunicationSelection = this.tscmbCommunicationMode.SelectedIndex;
            this.InitTools();
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: the designer components are disposed only on explicit
            // disposal, and the base class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
