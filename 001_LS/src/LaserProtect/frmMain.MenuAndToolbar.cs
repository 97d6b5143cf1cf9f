/*
 * These are the main form's menu and toolbar handlers. They read a device's configuration and ADC
 * values over the serial port, import and export boundaries as XML, save and open project .bin
 * files, manage the serial connection and user login, and build 8-byte command frames. The
 * form-wide state they share includes ps (the current project), the send buffer bsnd,
 * iCommunictionMode and the flags bDone, bCancel, bOverTime and bReadAdcDone. A handler usually
 * sets iCommunictionMode, writes a frame, then polls those flags while pumping the message loop,
 * until other code sets them. Each frame is six command bytes followed by a two-byte checksum from
 * ps.DoCheckSum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using DraretraRadarDriver;
namespace LaserProtect
{
    public partial class frmMain : Form
    {
        #region 上传所有边界数据
        /// <summary>
        /// Reads the whole configuration from the device into psUpdate, a freshly prepared copy of
        /// the project. It starts ThreadFun on thdSub and calls ReadConfiguration, then waits on
        /// the UI thread until one of bDone, bCancel or bOverTime is set. Afterwards it picks the
        /// lowest enabled field set and converts its zones to screen points.
        /// </summary>
        private void tsbUpload_Click(object sender, EventArgs e)
        {
            try
            {

                InitialUserData(); AllViewWindowsRefresh(); 
                strTitle = "读取设备配置";
                // The list is cleared and then filled with exactly 16 sets in order fs1..fs16, so
                // list index i holds set i+1. The naming at the bottom relies on this.
                psUpdate.alFieldSets.Clear();
                GetConfiguration(ps);
                // Each of the six point arrays in every set is allocated with Program.iPointCount
                // entries before the read starts, so the configuration read has storage to fill by
                // index.
                fs1 = new FieldSet();
                fs1.pfProtectZone2 = new PointF[Program.iPointCount];
                fs1.pfProtectZone1 = new PointF[Program.iPointCount];
                fs1.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs1.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs1.pfProtectZone3 = new PointF[Program.iPointCount];
                fs1.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs2 = new FieldSet();
                fs2.pfProtectZone2 = new PointF[Program.iPointCount];
                fs2.pfProtectZone1 = new PointF[Program.iPointCount];
                fs2.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs2.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs2.pfProtectZone3 = new PointF[Program.iPointCount];
                fs2.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs3 = new FieldSet();
                fs3.pfProtectZone2 = new PointF[Program.iPointCount];
                fs3.pfProtectZone1 = new PointF[Program.iPointCount];
                fs3.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs3.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs3.pfProtectZone3 = new PointF[Program.iPointCount];
                fs3.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs4 = new FieldSet();
                fs4.pfProtectZone2 = new PointF[Program.iPointCount];
                fs4.pfProtectZone1 = new PointF[Program.iPointCount];
                fs4.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs4.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs4.pfProtectZone3 = new PointF[Program.iPointCount];
                fs4.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs5 = new FieldSet();
                fs5.pfProtectZone2 = new PointF[Program.iPointCount];
                fs5.pfProtectZone1 = new PointF[Program.iPointCount];
                fs5.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs5.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs5.pfProtectZone3 = new PointF[Program.iPointCount];
                fs5.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs6 = new FieldSet();
                fs6.pfProtectZone2 = new PointF[Program.iPointCount];
                fs6.pfProtectZone1 = new PointF[Program.iPointCount];
                fs6.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs6.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs6.pfProtectZone3 = new PointF[Program.iPointCount];
                fs6.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs7 = new FieldSet();
                fs7.pfProtectZone2 = new PointF[Program.iPointCount];
                fs7.pfProtectZone1 = new PointF[Program.iPointCount];
                fs7.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs7.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs7.pfProtectZone3 = new PointF[Program.iPointCount];
                fs7.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs8 = new FieldSet();
                fs8.pfProtectZone2 = new PointF[Program.iPointCount];
                fs8.pfProtectZone1 = new PointF[Program.iPointCount];
                fs8.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs8.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs8.pfProtectZone3 = new PointF[Program.iPointCount];
                fs8.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs9 = new FieldSet();
                fs9.pfProtectZone2 = new PointF[Program.iPointCount];
                fs9.pfProtectZone1 = new PointF[Program.iPointCount];
                fs9.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs9.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs9.pfProtectZone3 = new PointF[Program.iPointCount];
                fs9.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs10 = new FieldSet();
                fs10.pfProtectZone2 = new PointF[Program.iPointCount];
                fs10.pfProtectZone1 = new PointF[Program.iPointCount];
                fs10.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs10.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs10.pfProtectZone3 = new PointF[Program.iPointCount];
                fs10.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs11 = new FieldSet();
                fs11.pfProtectZone2 = new PointF[Program.iPointCount];
                fs11.pfProtectZone1 = new PointF[Program.iPointCount];
                fs11.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs11.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs11.pfProtectZone3 = new PointF[Program.iPointCount];
                fs11.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs12 = new FieldSet();
                fs12.pfProtectZone2 = new PointF[Program.iPointCount];
                fs12.pfProtectZone1 = new PointF[Program.iPointCount];
                fs12.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs12.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs12.pfProtectZone3 = new PointF[Program.iPointCount];
                fs12.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs13 = new FieldSet();
                fs13.pfProtectZone2 = new PointF[Program.iPointCount];
                fs13.pfProtectZone1 = new PointF[Program.iPointCount];
                fs13.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs13.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs13.pfProtectZone3 = new PointF[Program.iPointCount];
                fs13.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs14 = new FieldSet();
                fs14.pfProtectZone2 = new PointF[Program.iPointCount];
                fs14.pfProtectZone1 = new PointF[Program.iPointCount];
                fs14.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs14.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs14.pfProtectZone3 = new PointF[Program.iPointCount];
                fs14.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs15 = new FieldSet();
                fs15.pfProtectZone2 = new PointF[Program.iPointCount];
                fs15.pfProtectZone1 = new PointF[Program.iPointCount];
                fs15.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs15.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs15.pfProtectZone3 = new PointF[Program.iPointCount];
                fs15.pfAllProtectZone3 = new PointF[Program.iPointCount];
                fs16 = new FieldSet();
                fs16.pfProtectZone2 = new PointF[Program.iPointCount];
                fs16.pfProtectZone1 = new PointF[Program.iPointCount];
                fs16.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs16.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs16.pfProtectZone3 = new PointF[Program.iPointCount];
                fs16.pfAllProtectZone3 = new PointF[Program.iPointCount];
                psUpdate.alFieldSets.Add(fs1);
                psUpdate.alFieldSets.Add(fs2);
                psUpdate.alFieldSets.Add(fs3);
                psUpdate.alFieldSets.Add(fs4);
                psUpdate.alFieldSets.Add(fs5);
                psUpdate.alFieldSets.Add(fs6);
                psUpdate.alFieldSets.Add(fs7);
                psUpdate.alFieldSets.Add(fs8);
                psUpdate.alFieldSets.Add(fs9);
                psUpdate.alFieldSets.Add(fs10);
                psUpdate.alFieldSets.Add(fs11);
                psUpdate.alFieldSets.Add(fs12);
                psUpdate.alFieldSets.Add(fs13);
                psUpdate.alFieldSets.Add(fs14);
                psUpdate.alFieldSets.Add(fs15);
                psUpdate.alFieldSets.Add(fs16);
                // The grid widths come from the current project, so they carry over when ps is
                // replaced by psUpdate below.
                psUpdate.iGridWidth = ps.iGridWidth;
                psUpdate.iGridWidthReal = ps.iGridWidthReal;
                // The mode is set before InitTools and before the worker thread starts, so both
                // see the value 4.
                iCommunictionMode = 4;
                strContent = "读取是否有配置信息";
                InitTools();

                // thdSub is a foreground thread (IsBackground false), so the process stays alive
                // until ThreadFun returns. threadReceiveAndSend in tsbConnect_Click is a
                // background thread instead.
                thdSub = new Thread(new ThreadStart(ThreadFun));
                thdSub.IsBackground = false;
                thdSub.Start();
                // Yields the UI thread for 1 ms after starting the worker and before
                // ReadConfiguration is called.
                Thread.Sleep(1);
                ReadConfiguration();
                // The handler returns only after other code sets one of the three flags.
                // Application.DoEvents keeps the form repainting and handling input meanwhile, so
                // other handlers can run inside this loop.
                while (!bDone && !bCancel && !bOverTime) 
                { 
                    Thread.Sleep(1);
                    Application.DoEvents();
                }
                // ps is replaced only when the read completed; a cancel or a timeout keeps it.
                if (bDone)
                    ps = psUpdate;
                // Runs on whichever project is now in ps, either the newly read one or the
                // unchanged old one.
                GetConfiguration(ps);
                // A result of -1 means no enabled field set. Any other value is used directly as
                // an index into ps.alFieldSets.
                iCurrentFieldSet = getMinEnableFieldSetNumber();
                InitTools();
                if (iCurrentFieldSet != -1)
                {
                    fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                    // The name is 1-based: index 0 becomes "1", and index 15 becomes "16".
                    fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
                    // Zone 1 fills pProtectField, zone 2 fills pAlarmField and zone 3 fills
                    // pProtectZone3, each point converted from physical to screen coordinates.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                        pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                        pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                    }
                }
                // The on-screen points now match the loaded data, so they count as unedited.
                bPointsEdited = false;
                picMain.Invalidate();
            }
            catch (Exception)
            {
                // Any exception along the way lands here. Changes made before the throw, such as a
                // replaced ps, are not rolled back.
                MessageBox.Show("上传发生错误！");
            }

        }
        /// <summary>
        /// Sends the request for a signal amplitude. The frame is 0xAA, then 0x70 + iAd, then four
        /// zero bytes (bytes 4–5 stay zero because the array is new). For example, iAd = 1 gives
        /// 0x71 as the second byte. The checksum goes into bytes 6 and 7 with bSum[1] first and
        /// bSum[0] second. Exceptions are swallowed, so a caller learns of a failure only through
        /// its own timeout or done flags.
        /// </summary>
        private void ReadSignalAmplitude(int iAd)
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bSum = new byte[2];
                byte[] bShoulder = new byte[6];
                bShoulder[0] = 0xaa;
                bShoulder[1] = (byte)(0x70 + iAd);
                bShoulder[2] = (byte)0x00;
                bShoulder[3] = (byte)0x00;

                // Copies the six command bytes into bsnd[0..5]. bsnd must hold at least 8 bytes,
                // because the checksum and the 8-byte write below use indexes 6 and 7.
                bShoulder.CopyTo(bsnd, 0);
                bSum = ps.DoCheckSum(bShoulder);

                bsnd[6] = bSum[1];
                bsnd[7] = bSum[0];

                // Both buffers are emptied before writing, so bytes already waiting are not read
                // as the reply to this request.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(bsnd, 0, 8);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Requests ADC values in mode 7 using channel argument 1. It polls every 10 ms, pumping
        /// messages, until the reply flag is set, a timeout is flagged or the port closes. The
        /// flags are cleared before sending so that a leftover true from an earlier request does
        /// not end the wait at once. The values are shown only when bReadAdcDone was set.
        /// </summary>
        private void tsmADC_Click(object sender, EventArgs e)
        {
            bReadAdcDone = false;
            bOverTime = false;
            iCommunictionMode = 7;
            ReadSignalAmplitude(1);
            // The IsOpen check also ends the wait if the connection is dropped while waiting.
            while (!bReadAdcDone && !bOverTime && serialPort1.IsOpen)
            {
                Thread.Sleep(10);
                Application.DoEvents();
                
            }
            if (bReadAdcDone)
            {
                frmAdcShow frm = new frmAdcShow(iADCBase, iADC, this);
                frm.ShowDialog();
            }
            // Cleared again so that the next request starts from false whether or not the dialog
            // was shown.
            bReadAdcDone = false;
        }

        #endregion
        #region 改变视图中心
        private void tsbMove_Click(object sender, EventArgs e)
        {
            // Tool type 5 is the pan mode. picMain_MouseEnter_1 maps it to the hand cursor.
            iToolType = 5;
            InitTools();
            picMain.Invalidate();
        }
        #endregion

        #region 新建
        private void tsmNew_Click(object sender, EventArgs e)
        {
            // The project is cleared only when the user confirms with OK. Cancel leaves everything
            // as it is.
            if (MessageBox.Show(this, "新建项目将清除当前数据，将不可恢复，请确认！", "警告！", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                NewProject();
            }
        }
        #endregion

        #region 导入边界
        /// <summary>
        /// Imports boundaries from an XML file through frmImport. If the imported device type
        /// differs from the current one, the user must confirm. On OK the import replaces ps, the
        /// device type is adopted and the configuration is reapplied. On Cancel the handler returns
        /// with nothing changed. If the types match, ps is replaced and the communication mode
        /// saved beforehand is restored.
        /// </summary>
        private void tsbImport_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog odg = new OpenFileDialog();
                odg.Filter = "xml files (*.xml)|*.xml";

                // Saved before any dialog runs, so the matching-type branch can put the mode back
                // after InitialUserData.
                int iComBackup = iCommunictionMode;
                if (odg.ShowDialog() == DialogResult.OK)
                {
                    psImportBoundary = new ProjectSerialize();
                    frmImport frm = new frmImport(psImportBoundary, odg.FileName);
                    frm.ShowDialog();
                    // Whatever project the dialog leaves in its ps field becomes the import, which
                    // may be a different object from the one passed in.
                    psImportBoundary = frm.ps;
                    string strImportDevType = "";
                    // Only types 0 and 1 get a name. Any other value leaves the name empty in the
                    // prompt below.
                    switch (psImportBoundary.iDeviceType)
                    {
                        case 0:
                            strImportDevType = "LSPD-LS";
                            break;
                        case 1:
                            strImportDevType = "LSPD-LED";
                            break;
                    }
                    // This is the only branch that changes iDeviceType. The matching-type branch
                    // does not restore iCommunictionMode here.
                    if (psImportBoundary.iDeviceType != ps.iDeviceType)
                    {
                        string strMsg = strCurDevType + "，是否导入" + strImportDevType + "类型边界并改变设备类型？";
                        if (MessageBox.Show(this, strMsg, "导入边界类型与当前设备类型不匹配提示!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            InitialUserData();
                            ps = psImportBoundary;
                            iDeviceType = ps.iDeviceType;
                            GetConfiguration(ps);
                        }
                        else
                            return;
                    }
                    else
                    {
                        InitialUserData();
                        iCommunictionMode = iComBackup;
                        ps = psImportBoundary;
                    }
                    // As in the upload path, -1 means no enabled field set, and the point arrays
                    // are then left unchanged.
                    iCurrentFieldSet = getMinEnableFieldSetNumber();
                    if (iCurrentFieldSet != -1)
                    {
                        fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                        // Only zones 1 and 2 are converted to screen points here.
                        for (int i = 0; i < Program.iPointCount; i++)
                        {
                            pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                            pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                        }
                    }
                    // The imported points are treated as unedited, and the view is rebuilt and
                    // repainted.
                    bPointsEdited = false;
                    InitTools();
                    picMain.Invalidate();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("导入数据错误！");
            }
        }
        #endregion

        #region 导出边界
        private void tsbExport_Click(object sender, EventArgs e)
        {
            // The chosen path and the current ps are passed to frmExport, which does the writing.
            // Cancelling the file dialog does nothing.
            try
            {
                SaveFileDialog sdg = new SaveFileDialog();
                sdg.Filter = "xml files (*.xml)|*.xml";
                if (sdg.ShowDialog() == DialogResult.OK)
                {
                    frmExport frm = new frmExport(ps, sdg.FileName);
                    frm.ShowDialog();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("导出数据错误！");
            }

        }
        #endregion

        #region 设备信息对话框
        private void tsmInformation_Click(object sender, EventArgs e)
        {
            // The menu item's check mark always mirrors the panel's visibility after the toggle.
            this.panelDevice.Visible = !this.panelDevice.Visible;
            this.tsmInformation.Checked = this.panelDevice.Visible;

        }
        private void tsmTreeView_Click(object sender, EventArgs e)
        {
            // The check state is flipped first and then drives the panel, so a checked item means
            // the tree panel is shown.
            tsmTreeView.Checked = !tsmTreeView.Checked;
            splitContainer1.Panel1Collapsed = !tsmTreeView.Checked;
        }
        #endregion
        //底部状态
        private void tsmStatus_Click(object sender, EventArgs e)
        {
            // Toggles the status bar and keeps the menu check mark in step with it.
            statusSystem.Visible = !statusSystem.Visible;
            this.tsmStatus.Checked = this.statusSystem.Visible;
        }
        //串口错误
        private void serialPort1_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // SerialPort raises ErrorReceived on a thread other than the UI thread, so this
            // message box is shown from that thread.
            MessageBox.Show("通讯错误！");
        }

        #region 保存到当前项目
        /// <summary>
        /// Saves to the current project path. When strfile is empty, the user picks a path first,
        /// and cancelling that dialog saves nothing. SerializeNow always runs before SaveToFile in
        /// both branches.
        /// </summary>
        private void tsmImport_Click(object sender, EventArgs e)
        {
            if (strfile == "")
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "项目文件(*.bin)|*.bin";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    strfile = dlg.FileName;
                    SerializeNow();
                    SaveToFile(strfile);
                }
            }
            else
            {
                SerializeNow();
                SaveToFile(strfile);
            }
        }
        #endregion

        #region 另存为
        /// <summary>
        /// Always asks for a path. The chosen path replaces strfile, so later plain saves go to the
        /// new file.
        /// </summary>
        private void tsmExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "项目文件(*.bin)|*.bin";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                strfile = dlg.FileName;
                SerializeNow();
                SaveToFile(strfile);
            }
        }

        #endregion

        #region 打开
        private void tsmOpen_Click(object sender, EventArgs e)
        {

            // Yes saves the same way as the save handler, No skips saving, and Cancel aborts the
            // open. If the save dialog inside Yes is cancelled, opening still goes on without
            // saving.
            if (!bSaved)
            {
                switch (MessageBox.Show(this, "项目没有保存，是否保存？", "警告！", MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        if (strfile == "")
                        {
                            SaveFileDialog dlg = new SaveFileDialog();
                            dlg.Filter = "项目文件(*.bin)|*.bin";
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                strfile = dlg.FileName;
                                SerializeNow();
                                SaveToFile(strfile);
                            }
                        }
                        else
                        {
                            SerializeNow();
                            SaveToFile(strfile);
                        }
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }
            OpenFileDialog odg = new OpenFileDialog();
            odg.Filter = "项目文件(*.bin)|*.bin";
            // strfile changes only when a file is confirmed, and LoadProject then reads that path.
            if (odg.ShowDialog() == DialogResult.OK)
            {
                strfile = odg.FileName;
                LoadProject();
            }
        }
        #endregion

        #region 退出程序
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the form goes through its normal close events.
            Close();
        }
        #endregion

        #region 连接操作

        /// <summary>
        /// Opens the serial port chosen in frmConnect, with the mode set to 1, and then starts the
        /// background receive-and-send thread. If Open throws, bUsbOut and bConnecting keep their
        /// old values, no thread starts, and a message is shown.
        /// </summary>
        private void tsbConnect_Click(object sender, EventArgs e)
        {
            try
            {
                frmConnect frm = new frmConnect();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The port is closed first because SerialPort does not allow PortName to
                    // change while the port is open.
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }
                    serialPort1.PortName = frm.cmbPort.Text;
                    RadarSerialPortName = frm.cmbPort.Text;
                    iCommunictionMode = 1;
                    serialPort1.Open();
                    bUsbOut = false;     //打开串口成功，才能置过位
                    bConnecting = true;


                    // Called after the flags are set and before the receive thread starts.
                    CommunicationEstablished();
                    InitTools();
                    threadReceiveAndSend = new Thread(new ThreadStart(ReceiveAndSendThread));
                    // A background thread, so it does not keep the process alive after the form
                    // closes.
                    threadReceiveAndSend.IsBackground = true;
                    threadReceiveAndSend.Start();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("通信串口异常！");
            }
        }
        //断开通讯
        private void tsbDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Mode 9 is set before ConnectionClose runs, so that code sees the new mode.
                iCommunictionMode = 9;
                ConnectionClose();

            }
            catch (Exception)
            {
                MessageBox.Show("设备错误！");
            }
        }
        #endregion
        /// <summary>
        /// Handles the reply to the window-calibration command. It scans for the first 0xAA that
        /// has at least 7 more bytes after it, copies those 8 bytes and checks their checksum.
        /// Scanning stops at that first 0xAA whether the check passes or not. If the frame is valid
        /// and its second byte is 0xCC, success is reported and ADC reading starts. A valid frame
        /// with another second byte does nothing. With no valid frame, the last command in bsnd is
        /// sent again.
        /// </summary>
        private void opticalWindowsCalibrate(byte[] bData)
        {
            try
            {
                bool bParse = false;
                byte[] bPacket = new byte[8];//用于窗口命令的返回
                // The bound keeps i + 7 inside the array. For example, a length of 10 tries i = 0,
                // 1 and 2. Arrays shorter than 8 skip the loop and cause a resend.
                for (int i = 0; i < bData.Length - 7; i++)
                {
                    if (bData[i] == 0xaa)
                    {
                        for (int j = 0; j < 8; j++)
                            bPacket[j] = bData[i + j];
                        if (CheckData(bPacket))
                        {
                            bParse = true;
                            break;
                        }
                        else
                            break;
                    }
                    else
                        continue;
                }
                if (bParse)
                {
                    if (bPacket[1] == 0xCC)
                    {
                        MessageBox.Show("窗口校准成功!");
                        StartReadADC();
                    }
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    this.serialPort1.Write(bsnd, 0, 8);
                }
            }
            catch (Exception)
            {
                // On any exception the connection is flagged as lost with bUsbOut, the mode drops
                // to 0 and the tools are refreshed before the message is shown.
                bUsbOut = true;
                iCommunictionMode = 0;
                InitTools();
                MessageBox.Show("窗口校准异常！");
            }
        }
        #region 通讯功能
        /// <summary>
        /// Returns true when the first two bytes are 0xAA and 0xEE, and then resets the counters
        /// iCount and iSendCount. A null or shorter-than-2 array throws inside the try, which shows
        /// a message and returns false.
        /// </summary>
        bool Disconnected(byte[] bRec)
        {
            try
            {
                if ((bRec[0] == 0xAA) && (bRec[1] == 0xEE))
                {
                    iCount = 0;
                    iSendCount = 0;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {

                MessageBox.Show("断开通讯错误！");
                return false;
            }
        }

        /// <summary>
        /// Checks a frame whose last two bytes are its checksum. The checksum is computed over all
        /// the earlier bytes, and bRev[0] must equal the second-to-last byte and bRev[1] the last
        /// byte. For an 8-byte frame, bytes 0–5 are summed and compared with bytes 6 and 7. Arrays
        /// shorter than 2 give a negative size, which throws and returns false.
        /// </summary>
        private bool CheckData(byte[] bData)
        {
            try
            {
                bool bRet = false;
                byte[] bRev = new byte[2];
                byte[] btemp = new byte[bData.Length - 2];//bData放置要求效验和的字节数组，这里对去掉末尾两字节校验和之后的数据进行检验
                for (int i = 0; i < btemp.Length; i++)
                    btemp[i] = bData[i];
                bRev = ps.DoCheckSum(btemp);
                if (bData[bData.Length - 2] == bRev[0] && bData[bData.Length - 1] == bRev[1])
                {
                    bRet = true;
                }
                return bRet;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Makes the same comparison as CheckData, with the same byte order. Any exception,
        /// including a null or too-short array, returns false.
        /// </summary>
        private bool CheckDataBound(byte[] bData)
        {
            try
            {
                bool bRet = false;
                byte[] bRev = new byte[2];
                byte[] btemp = new byte[bData.Length - 2];//bData放置要求效验和的字节数组，这里对去掉末尾两字节校验和之后的数据进行检验
                for (int i = 0; i < btemp.Length; i++)
                    btemp[i] = bData[i];
                bRev = ps.DoCheckSum(btemp);
                if (bRev[0] == bData[bData.Length - 2] && bRev[1] == bData[bData.Length - 1])
                {
                    bRet = true;
                }
                return bRet;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a fixed-length frame: the checksum of bytes 0–1087 is compared with bytes 1088
        /// and 1089. The array must hold at least 1090 bytes, otherwise the exception returns
        /// false. Any bytes after index 1089 are ignored.
        /// </summary>
        private bool CheckDataBoundary(byte[] bData)
        {
            try
            {
                bool bRet = false;
                byte[] bRev = new byte[2];
                byte[] btemp = new byte[1088];//对前1088字节进行检验
                for (int i = 0; i < 1088; i++)
                    btemp[i] = bData[i];
                bRev = ps.DoCheckSum(btemp);
                if (bRev[0] == bData[1088] && bRev[1] == bData[1089])
                {
                    bRet = true;
                }
                return bRet;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Like CheckDataBoundary but for a 1084-byte body, with the checksum at bytes 1084 and
        /// 1085. It needs at least 1086 bytes.
        /// </summary>
        private bool CheckDataLong(byte[] bData)
        {
            try
            {
                bool bRet = false;
                byte[] bRev = new byte[2];
                byte[] btemp = new byte[1084];//对前1084字节进行检验
                for (int i = 0; i < 1084; i++)
                    btemp[i] = bData[i];
                bRev = ps.DoCheckSum(btemp);
                if (bRev[0] == bData[1084] && bRev[1] == bData[1085])
                {
                    bRet = true;
                }
                return bRet;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 发送控制指令

        /// <summary>
        /// Sends the transfer-start frame: 0xAA 0x55 0x11 0x22 0x33, then iInfoRunStatusBit. Bytes
        /// 6 and 7 take bSum[0] and then bSum[1], the order that CheckData expects. It resets the
        /// send and break counters, and returns true once the write is done or false on any
        /// exception.
        /// </summary>
        bool TransferStart()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bSum = new byte[2];
                byte[] bShoulder = new byte[6];
                bShoulder[0] = 0xaa;
                bShoulder[1] = 0x55;
                bShoulder[2] = 0x11;
                bShoulder[3] = 0x22;
                bShoulder[4] = 0x33;
                bShoulder[5] = iInfoRunStatusBit;
                bShoulder.CopyTo(bsnd, 0);
                bSum = ps.DoCheckSum(bShoulder);

                bsnd[6] = bSum[0];
                bsnd[7] = bSum[1];
                // With a threshold of 8, the DataReceived event is not raised until at least 8
                // bytes are buffered, which is one reply frame.
                serialPort1.ReceivedBytesThreshold = 8;

                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(bsnd, 0, 8);

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #region 用例执行命令
        /// <summary>
        /// Sends the command for case iCase. For iCase other than 15, the second byte is iCase *
        /// 0x10 + 0x1A: 0 gives 0x1A, 2 gives 0x3A and 14 gives 0xFA. Case 15 uses 0x0A. Bytes 2–5
        /// are that case's bZ1..bZ4, and the checksum order matches TransferStart. An iCase outside
        /// ps.caseset throws, which returns false.
        /// </summary>
        bool CaseAvtice(int iCase)
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bSum = new byte[2];
                byte[] bShoulder = new byte[6];
                bShoulder[0] = 0xaa;
                if (iCase != 15)
                {
                    bShoulder[1] = (byte)((iCase * (0x10) + 0x10 + 0x0a));
                }
                else
                {
                    bShoulder[1] = (byte)(0x0a);
                }
                bShoulder[2] = ps.caseset[iCase].bZ1;
                bShoulder[3] = ps.caseset[iCase].bZ2;
                bShoulder[4] = ps.caseset[iCase].bZ3;
                bShoulder[5] = ps.caseset[iCase].bZ4;
                bShoulder.CopyTo(bsnd, 0);
                bSum = ps.DoCheckSum(bShoulder);
                bsnd[6] = bSum[0];
                bsnd[7] = bSum[1];

                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(bsnd, 0, 8);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 实时扫描轮廓线
        private void tspScanContour_Click(object sender, EventArgs e)
        {
            try
            {
                // The mode is chosen by comparing the button's exact text. This handler never
                // changes that text. The matching case switches to mode 3, enables the clear
                // button and starts the boundary scan. Any other text switches to mode 2.
                if (tspScanContour.Text == "扫描轮廓线")
                {
                    iCommunictionMode = 3;
                    tspClearScan.Enabled = true;
                    serialPortBoundaryScan();

                    InitTools();
                }
                else
                {
                    iCommunictionMode = 2;
                    InitTools();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("串口初始化错误！" + ex.Message);
            }

        }
        #endregion

        #region 清空差动扫描信息
        private void tspClearScan_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the first 1080 scan points. If ptsScan holds fewer than 1080 entries, the
                // exception is swallowed and nothing is repainted.
                Array.Clear(ptsScan, 0, 1080);
                picMain.Invalidate();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void picMain_MouseEnter(object sender, EventArgs e)
        {
            // Taking focus on hover sends key and mouse-wheel input to the picture box.
            picMain.Focus();
        }

        #endregion
        #region 用户管理模块
        private void picMain_MouseEnter_1(object sender, EventArgs e)
        {
            picMain.Focus();
            // Tool types 1–3 get a cross cursor, 5 gets a hand and every other type an arrow.
            if (iToolType == 1 || iToolType == 2 || iToolType == 3)
            {
                picMain.Cursor = Cursors.Cross;
            }
            else if (iToolType == 5)
            {
                picMain.Cursor = Cursors.Hand;
            }
            else
            {
                picMain.Cursor = Cursors.Arrow;
            }
        }
        #region 选择用户
        /// <summary>
        /// Runs only when loadfromfile succeeds. The stored password is passed to frmUser. On OK,
        /// the trimmed user name and password become the current login, and the tools are refreshed
        /// to match.
        /// </summary>
        private void tsbUsergroup_Click(object sender, EventArgs e)
        {
            if (loadfromfile())
            {
                frmUser frm = new frmUser(aduser.password);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    strUser = frm.cmbUser.Text.Trim();
                    strPwd = frm.txtPwd.Text.Trim();
                    InitTools();
                }
            }
           
        }
        #endregion
        #region 用户密码修改
        private void tsmPassword_Click(object sender, EventArgs e)
        {

            // The current password is passed in. On OK, the trimmed new password replaces both
            // strPwd and aduser.password, and Savefile then writes it out.
            frmPassword frm = new frmPassword(this.strPwd);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                strPwd = frm.txtNew.Text.Trim();
                aduser.password = strPwd;
                Savefile();
            }
        }
        #endregion

        #region 用户组维护
        private void tsmUserGroup_Click(object sender, EventArgs e)
        {
            // Same steps as the select-user handler: load the user data, then show frmUser and
            // adopt the login on OK.
            if (loadfromfile())
            {
                frmUser frm = new frmUser(aduser.password);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    strUser = frm.cmbUser.Text.Trim();
                    strPwd = frm.txtPwd.Text.Trim();
                    InitTools();
                }
            }
         
        }
        #endregion
        #region 旋转图形视图
        private void tsbSetting_Click(object sender, EventArgs e)
        {
            // The project is serialized before the dialog opens. On OK, ResetZeroPoint runs before
            // RebuildPoints so the points are rebuilt around the new origin. The toolbar button is
            // unchecked and the view repainted even when the dialog is cancelled.
            SerializeNow();
            frmSetup frm = new frmSetup(iRotateAngle);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                iRotateAngle = frm.iRotation;
                ResetZeroPoint();
                RebuildPoints();
            }
            tsbSetting.Checked = false;
            picMain.Invalidate();
        }
        #endregion
        #endregion

        private void tsmPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // The current project is passed to the preview form. Any exception from it shows a
                // message instead of propagating.
                frmPrv frm = new frmPrv(ps);
                frm.ShowDialog();
            }
            catch
            {
                MessageBox.Show("项目总览异常！");
            }
        }
    }
}
