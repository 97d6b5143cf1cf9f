/*
 * Toolbar and menu handlers of the main form that move project data between the device, XML
 * boundary files, binary project files and the editing views. Device requests are 8-byte frames:
 * 0xAA, a command byte, four payload bytes, then two checksum bytes from ps.DoCheckSum. The reply
 * checks use the same checksum. Before each exchange a handler sets iCommunictionMode and clears
 * flags such as bDone, bCancel, bOverTime or bReadAdcDone. It then pumps UI messages with DoEvents
 * until the receive side sets one of these flags. After new data arrives, the first enabled field
 * set is converted to screen points and all seventeen picture boxes are invalidated.
 */
namespace LS
{
    using System;
    using System.Drawing;
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class frmMain : Form
    {
        #region 项目工程管理操作

        /// <summary>
        /// Reads the device configuration into a fresh psUpdate holding sixteen empty field sets. A
        /// foreground ThreadFun worker is started and the UI thread waits on the bDone, bCancel and
        /// bOverTime flags. After that, every field set is pushed into the undo history and the
        /// first enabled one becomes the editing target.
        /// </summary>
        private void tsbUpload_Click(object sender, EventArgs e)
        {
            try
            {
                //数据重新初始化
                InitialUserData();

                AllViewWindowsRefresh();
                //读取设备配置
                strTitle = "读取设备配置";
                // The list is cleared before the sixteen new sets are added. A repeated upload
                // would otherwise leave older entries at indexes 0 to 15, and later lookups by
                // index would read them.
                psUpdate.alFieldSets.Clear();
                GetConfiguration(ps);

                //FieldSet新建
                //field1
                fs1 = new FieldSet();
                // Each set gets all six point arrays at Program.iPointCount length before the read
                // starts, so none of them is null when the set is used.
                fs1.pfProtectZone2 = new PointF[Program.iPointCount];
                fs1.pfProtectZone1 = new PointF[Program.iPointCount];
                fs1.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs1.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs1.pfProtectZone3 = new PointF[Program.iPointCount];
                fs1.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field2
                fs2 = new FieldSet();
                fs2.pfProtectZone2 = new PointF[Program.iPointCount];
                fs2.pfProtectZone1 = new PointF[Program.iPointCount];
                fs2.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs2.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs2.pfProtectZone3 = new PointF[Program.iPointCount];
                fs2.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field3
                fs3 = new FieldSet();
                fs3.pfProtectZone2 = new PointF[Program.iPointCount];
                fs3.pfProtectZone1 = new PointF[Program.iPointCount];
                fs3.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs3.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs3.pfProtectZone3 = new PointF[Program.iPointCount];
                fs3.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field4
                fs4 = new FieldSet();
                fs4.pfProtectZone2 = new PointF[Program.iPointCount];
                fs4.pfProtectZone1 = new PointF[Program.iPointCount];
                fs4.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs4.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs4.pfProtectZone3 = new PointF[Program.iPointCount];
                fs4.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field5
                fs5 = new FieldSet();
                fs5.pfProtectZone2 = new PointF[Program.iPointCount];
                fs5.pfProtectZone1 = new PointF[Program.iPointCount];
                fs5.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs5.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs5.pfProtectZone3 = new PointF[Program.iPointCount];
                fs5.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field6
                fs6 = new FieldSet();
                fs6.pfProtectZone2 = new PointF[Program.iPointCount];
                fs6.pfProtectZone1 = new PointF[Program.iPointCount];
                fs6.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs6.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs6.pfProtectZone3 = new PointF[Program.iPointCount];
                fs6.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field7
                fs7 = new FieldSet();
                fs7.pfProtectZone2 = new PointF[Program.iPointCount];
                fs7.pfProtectZone1 = new PointF[Program.iPointCount];
                fs7.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs7.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs7.pfProtectZone3 = new PointF[Program.iPointCount];
                fs7.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field8
                fs8 = new FieldSet();
                fs8.pfProtectZone2 = new PointF[Program.iPointCount];
                fs8.pfProtectZone1 = new PointF[Program.iPointCount];
                fs8.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs8.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs8.pfProtectZone3 = new PointF[Program.iPointCount];
                fs8.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field9
                fs9 = new FieldSet();
                fs9.pfProtectZone2 = new PointF[Program.iPointCount];
                fs9.pfProtectZone1 = new PointF[Program.iPointCount];
                fs9.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs9.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs9.pfProtectZone3 = new PointF[Program.iPointCount];
                fs9.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field10
                fs10 = new FieldSet();
                fs10.pfProtectZone2 = new PointF[Program.iPointCount];
                fs10.pfProtectZone1 = new PointF[Program.iPointCount];
                fs10.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs10.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs10.pfProtectZone3 = new PointF[Program.iPointCount];
                fs10.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field11
                fs11 = new FieldSet();
                fs11.pfProtectZone2 = new PointF[Program.iPointCount];
                fs11.pfProtectZone1 = new PointF[Program.iPointCount];
                fs11.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs11.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs11.pfProtectZone3 = new PointF[Program.iPointCount];
                fs11.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field12
                fs12 = new FieldSet();
                fs12.pfProtectZone2 = new PointF[Program.iPointCount];
                fs12.pfProtectZone1 = new PointF[Program.iPointCount];
                fs12.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs12.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs12.pfProtectZone3 = new PointF[Program.iPointCount];
                fs12.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field13
                fs13 = new FieldSet();
                fs13.pfProtectZone2 = new PointF[Program.iPointCount];
                fs13.pfProtectZone1 = new PointF[Program.iPointCount];
                fs13.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs13.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs13.pfProtectZone3 = new PointF[Program.iPointCount];
                fs13.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field14
                fs14 = new FieldSet();
                fs14.pfProtectZone2 = new PointF[Program.iPointCount];
                fs14.pfProtectZone1 = new PointF[Program.iPointCount];
                fs14.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs14.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs14.pfProtectZone3 = new PointF[Program.iPointCount];
                fs14.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field15
                fs15 = new FieldSet();
                fs15.pfProtectZone2 = new PointF[Program.iPointCount];
                fs15.pfProtectZone1 = new PointF[Program.iPointCount];
                fs15.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs15.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs15.pfProtectZone3 = new PointF[Program.iPointCount];
                fs15.pfAllProtectZone3 = new PointF[Program.iPointCount];
                //field16
                fs16 = new FieldSet();
                fs16.pfProtectZone2 = new PointF[Program.iPointCount];
                fs16.pfProtectZone1 = new PointF[Program.iPointCount];
                fs16.pfAllProtectZone1 = new PointF[Program.iPointCount];
                fs16.pfAllProtectZone2 = new PointF[Program.iPointCount];
                fs16.pfProtectZone3 = new PointF[Program.iPointCount];
                fs16.pfAllProtectZone3 = new PointF[Program.iPointCount];

                // The order of these adds fixes the index of each set: fs1 at 0 through fs16 at
                // 15. The loop below and getMinEnableFieldSetNumber rely on that position.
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

                // Grid widths are carried over from the current configuration, because psUpdate
                // replaces ps as a whole once the read completes.
                psUpdate.iGridWidth = ps.iGridWidth;
                psUpdate.iGridWidthReal = ps.iGridWidthReal;

                // Mode 4 is assigned before InitTools runs and before ThreadFun is started.
                iCommunictionMode = 4;
                strContent = "读取是否有配置信息";
                InitTools();

                thdSub = new Thread(ThreadFun);
                // A foreground thread keeps the process alive until ThreadFun returns, even if the
                // form is closed meanwhile.
                thdSub.IsBackground = false;
                thdSub.Start();
                // Sleeping for 1 ms gives up the rest of the time slice after the thread start,
                // before ReadConfiguration runs.
                Thread.Sleep(1);

                ReadConfiguration();

                // The loop has no time limit of its own; it ends only when another part of the
                // program sets one of the three flags. DoEvents keeps the form painting and
                // responding in the meantime.
                while (bDone == false && bCancel == false && bOverTime == false)
                {
                    Thread.Sleep(1);
                    System.Windows.Forms.Application.DoEvents();
                }
                // psUpdate replaces ps only when the read completed; a cancel or timeout keeps it.
                if (bDone)
                    ps = psUpdate;
                // GetConfiguration runs again on whichever ps is now current, so the controls show
                // either the data just read or the kept previous configuration.
                GetConfiguration(ps);

                // iCurrentFieldSet and fsCurrent are form fields, and saveRedoOrUndoStep is called
                // with each of the sixteen sets selected in turn. The loop leaves iCurrentFieldSet
                // at 16 until the next line replaces it.
                for (iCurrentFieldSet = 0; iCurrentFieldSet < 16; iCurrentFieldSet++)
                {
                    fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                    saveRedoOrUndoStep();
                }

                //选择第一个有数据的页
                iCurrentFieldSet = getMinEnableFieldSetNumber();
                // A result of -1 means no set is enabled; the screen point arrays then keep
                // whatever they held before. Otherwise field_Name becomes the 1-based number, so
                // index 0 is named "1".
                if (iCurrentFieldSet != -1)
                {
                    fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                    fsCurrent.field_Name = (iCurrentFieldSet + 1).ToString();
                    // Zone 1 maps to pProtectField, zone 2 to pAlarmField and zone 3 to
                    // pProtectZone3, one PhysicsToScreen call per point. All three screen arrays
                    // must hold at least Program.iPointCount entries.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                        pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                        pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                    }
                }
                
                // The freshly loaded points count as unedited.
                bPointsEdited = false;
                picMain.Invalidate();
                picView1.Invalidate();
                picView2.Invalidate();
                picView3.Invalidate();
                picView4.Invalidate();
                picView5.Invalidate();
                picView6.Invalidate();
                picView7.Invalidate();
                picView8.Invalidate();
                picView9.Invalidate();
                picView10.Invalidate();
                picView11.Invalidate();
                picView12.Invalidate();
                picView13.Invalidate();
                picView14.Invalidate();
                picView15.Invalidate();
                picView16.Invalidate();
                InitTools();
            }
            catch (Exception)
            {
                // Any failure in the steps above ends in this one message. Nothing assigned before
                // the exception is rolled back.
                MessageBox.Show("上传发生错误！");
            }
        }

        /// <summary>
        /// Sends an amplitude request frame: 0xAA, command 0x70 plus iAd, and four zero payload
        /// bytes. For example, iAd = 1 gives command 0x71. Here the checksum bytes go out as d[1]
        /// then d[0], the reverse of the order used in TransferStart and CaseAvtice. Exceptions are
        /// swallowed, so the caller learns of a failure only by its wait ending without data.
        /// </summary>
        private void ReadSignalAmplitude(int iAd)
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] d = new byte[2];
                byte[] a = new byte[6];
                a[0] = 0xaa;
                a[1] = (byte)(0x70 + iAd);
                a[2] = 0x00;
                a[3] = 0x00;
                // bsnd is the shared send buffer and must hold at least 8 bytes. The 6-byte header
                // fills positions 0 to 5.
                a.CopyTo(bsnd, 0);
                d = ps.DoCheckSum(a);
                bsnd[6] = d[1];
                bsnd[7] = d[0];
                serialPort1.DiscardInBuffer();//清接收缓存
                serialPort1.DiscardOutBuffer();//清发送缓存
                serialPort1.Write(bsnd, 0, 8);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests amplitude data for channel 1 in mode 7 and waits. When the wait ends on
        /// success, it opens frmAdcShow with the current iADCBase and iADC values.
        /// </summary>
        private void tsmADC_Click(object sender, EventArgs e)
        {
            bReadAdcDone = false;
            bCancel = false;
            bOverTime = false;
            iCommunictionMode = 7;
            ReadSignalAmplitude(1);
            // Pumps messages until the receive side sets bReadAdcDone, or the wait is cancelled,
            // times out, or the port is closed.
            while (!bReadAdcDone && !bCancel && !bOverTime && serialPort1.IsOpen)
            {
                Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
            // Cancel, timeout or a closed port ends the wait without bReadAdcDone, and no dialog
            // is shown.
            if (!bReadAdcDone) return;
            frmAdcShow frmAdc = new frmAdcShow(iADCBase, iADC, this);
            frmAdc.ShowDialog();
            // The flag is cleared after the dialog closes, so the next request starts from false
            // even if the receive side is not reset.
            bReadAdcDone = false;
        }

        /// <summary>
        /// Switches to tool type 5, the one picMain_MouseEnter_1 shows a hand cursor for. The
        /// current selection is dropped, and the project is serialized before the redraw.
        /// </summary>
        private void tsbMove_Click(object sender, EventArgs e)
        {
            alSelected.Clear();
            iToolType = 5;
            InitTools();
            SerializeNow();
            picMain.Invalidate();
        }

        /// <summary>
        /// The new project is created only after the user confirms with OK.
        /// </summary>
        private void tsmNew_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "新建项目将清除当前数据，将不可恢复，请确认！", "警告！",
                   System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                NewProject();
            }
        }

        /// <summary>
        /// Stores the chosen scan count and shows the derived value, count × 40, in textBox1. For
        /// example, 3 gives 120.
        /// </summary>
        private void cmbScanTimes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int times = 2;
                // int.TryParse writes 0 to times when the text is not a number, so the initial 2
                // does not survive a failed parse.
                int.TryParse(cmbScanTimes.Text, out times);
                ps.resolution.iScanTtimes = times;
                int t = ps.resolution.iScanTtimes * 40;
                textBox1.Text = t.ToString();
                // Clearing bSaved makes tsmOpen_Click ask about saving before another project is
                // opened.
                bSaved = false;
            }
            catch (Exception)
            {
                MessageBox.Show("扫描次数设置错误！");
            }
        }

        /// <summary>
        /// Imports an XML boundary file through frmImport. The file is rejected unless its
        /// sDeviceDescription equals "LSPD-LS". If its device type differs from the current one,
        /// the user is asked before the whole configuration and the device type are replaced. If
        /// the type matches, the expanded point arrays are rebuilt first.
        /// </summary>
        private void tsbImport_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "xml files (*.xml)|*.xml";
                // The mode is saved before the dialog opens, so the same-type branch can put it
                // back after InitialUserData. The different-type branch does not restore it.
                int iOldCommucationMode = iCommunictionMode;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    psImportBoundary = new ProjectSerialize();
                    frmImport frmRaw = new frmImport(psImportBoundary, dialog.FileName);
                    frmRaw.ShowDialog();
                    if (frmRaw.bSuccess == false)
                    {
                        MessageBox.Show("导入异常！");
                        return;
                    }
                    // The dialog's own ps object is taken as the result, replacing the empty one
                    // passed in.
                    psImportBoundary = frmRaw.ps;
                    string strInportDevType = "";
                    if (psImportBoundary.sDeviceDescription != "LSPD-LS")
                    {
                        MessageBox.Show("设备类型不匹配！");
                        return;
                    }
                    // For device types other than 170 and 58 the type name stays empty in the prompt.
                    switch (psImportBoundary.iDeviceType)
                    {
                        case 170:
                            strInportDevType = "LSPD-LASER";
                            break;
                        case 58:
                            strInportDevType = "LSPD-LED";
                            break;
                    }
                    if (psImportBoundary.iDeviceType != ps.iDeviceType)
                    {
                        string strError = strCurDevType + "，是否导入" + strInportDevType + "类型边界并改变设备类型？";
                        if (MessageBox.Show(this, strError, "导入边界类型与当前设备类型不匹配提示!", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
                        {
                            InitialUserData();
                            ps = psImportBoundary;
                            iDeviceType = ps.iDeviceType;
                            GetConfiguration(ps);
                        }
                        else return;
                    }
                    else
                    {
                        InitialUserData();
                        //workaround
                        iCommunictionMode = iOldCommucationMode;
                        FieldSet fsTemp;
                        // For each imported set, the three All arrays are derived from its zone
                        // points with GetAllPhysicsPoints. Writing fsTemp back into the list also
                        // covers the case where FieldSet is a value type and the cast produced a
                        // copy.
                        for (int i = 0; i < psImportBoundary.alFieldSets.Count; i++)
                        {
                            fsTemp = (FieldSet)psImportBoundary.alFieldSets[i];
                            fsTemp.pfAllProtectZone1 = GetAllPhysicsPoints(((FieldSet)psImportBoundary.alFieldSets[i]).pfProtectZone1);
                            fsTemp.pfAllProtectZone2 = GetAllPhysicsPoints(((FieldSet)psImportBoundary.alFieldSets[i]).pfProtectZone2);
                            fsTemp.pfAllProtectZone3 = GetAllPhysicsPoints(((FieldSet)psImportBoundary.alFieldSets[i]).pfProtectZone3);
                            psImportBoundary.alFieldSets[i] = fsTemp;
                        }
                        ps = psImportBoundary;
                        iOperateMode = ps.iOperateMode;
                        iDeviceType = ps.iDeviceType;
                        GetConfiguration(ps);
                    }

                    // This selects the first enabled set the same way the upload does, but leaves
                    // field_Name unchanged.
                    iCurrentFieldSet = getMinEnableFieldSetNumber();
                    if (iCurrentFieldSet != -1)
                    {
                        fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                        for (int i = 0; i < Program.iPointCount; i++)
                        {
                            pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                            pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                            pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                        }
                    }

                    bPointsEdited = false;
                    InitTools();
                    picMain.Invalidate();
                    picView1.Invalidate();
                    picView2.Invalidate();
                    picView3.Invalidate();
                    picView4.Invalidate();
                    picView5.Invalidate();
                    picView6.Invalidate();
                    picView7.Invalidate();
                    picView8.Invalidate();
                    picView9.Invalidate();
                    picView10.Invalidate();
                    picView11.Invalidate();
                    picView12.Invalidate();
                    picView13.Invalidate();
                    picView14.Invalidate();
                    picView15.Invalidate();
                    picView16.Invalidate();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("导入数据错误！");
            }
        }

        /// <summary>
        /// frmExport receives the live ps and the chosen path and performs the write itself.
        /// Cancelling the save dialog does nothing.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "xml files (*.xml)|*.xml";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    frmExport frmexp = new frmExport(ps, dialog.FileName);
                    frmexp.ShowDialog();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("导出数据错误！");
            }
        }

        /// <summary>
        /// The button text decides the action. "扫描最小轮廓" starts a contour read in mode 5 with
        /// cleared flags and a zero progress count. Any other text stops the read, setting
        /// iProgressValue to 2 first. Only the start branch changes the button text here.
        /// </summary>
        private void tspScan_Click(object sender, EventArgs e)
        {
            try
            {
                if (tspScan.Text == "扫描最小轮廓")
                {
                    iCommunictionMode = 5;
                    tspScan.Text = "停止扫描";
                    bCommunicating = true;
                    bUsbOut = false;
                    bCancel = false;
                    bDone = false;
                    InitTools();
                    iCount = 0;
                    iProgressValue = 0;
                    StartReadContourData();
                }
                else
                {
                    iProgressValue = 2;
                    iCount = 0;
                    EndReadContourData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("串口初始化错误！" + ex.Message);
            }
        }

        private void tsmInformation_Click(object sender, EventArgs e)
        {
            panelDevice.Visible = !panelDevice.Visible;
            tsmInformation.Checked = panelDevice.Visible;
        }

        private void tsmTreeView_Click(object sender, EventArgs e)
        {
            // The menu check state is toggled first, and the tree panel is collapsed exactly when
            // it ends up unchecked.
            tsmTreeView.Checked = !tsmTreeView.Checked;
            splitContainer1.Panel1Collapsed = !(tsmTreeView.Checked);
        }

        private void tsmStatus_Click(object sender, EventArgs e)
        {
            statusSystem.Visible = !statusSystem.Visible;
            tsmStatus.Checked = statusSystem.Visible;
        }

        /// <summary>
        /// SerialPort raises ErrorReceived on a thread other than the UI thread, and this message
        /// box is shown from there.
        /// </summary>
        private void serialPort1_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            MessageBox.Show("通讯错误！");
        }

        /// <summary>
        /// Saves to the current .bin path, asking for one only when strfile is empty. Cancelling
        /// that dialog leaves strfile empty and saves nothing.
        /// </summary>
        private void tsmImport_Click(object sender, EventArgs e)
        {
            if (strfile == "")
            {
                System.Windows.Forms.SaveFileDialog filedialog = new System.Windows.Forms.SaveFileDialog();
                filedialog.Filter = "项目文件(*.bin)|*.bin";
                if (filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    strfile = filedialog.FileName;
                    // SerializeNow runs before SaveToFile, so the file receives the current state.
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

        /// <summary>
        /// Always asks for a path, and the chosen path becomes strfile for later plain saves.
        /// </summary>
        private void tsmExport_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog filedialog = new System.Windows.Forms.SaveFileDialog();
            filedialog.Filter = "项目文件(*.bin)|*.bin";
            if (filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                strfile = filedialog.FileName;
                SerializeNow();
                SaveToFile(strfile);
            }
        }

        private void tsmOpen_Click(object sender, EventArgs e)
        {

            // For an unsaved project, Yes saves first and No skips saving. Cancel aborts the open.
            // Cancelling the save dialog inside Yes still goes on to the open dialog.
            if (bSaved == false)
            {
                switch (MessageBox.Show(this, "项目没有保存，是否保存？", "警告！", System.Windows.Forms.MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        if (strfile == "")
                        {
                            System.Windows.Forms.SaveFileDialog filedialog = new System.Windows.Forms.SaveFileDialog();
                            filedialog.Filter = "项目文件(*.bin)|*.bin";
                            if (filedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                strfile = filedialog.FileName;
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
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            System.Windows.Forms.OpenFileDialog filed = new System.Windows.Forms.OpenFileDialog();
            filed.Filter = "项目文件(*.bin)|*.bin";
            if (filed.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // strfile is set before LoadProject, which therefore works on the newly chosen
                // path.
                strfile = filed.FileName;
                LoadProject();
            }
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsbConnect_Click(object sender, EventArgs e)
        {
            try
            {
                frmConnect frmConn = new frmConnect();
                if (frmConn.ShowDialog() == DialogResult.OK)
                {
                    // PortName cannot be changed on an open SerialPort, so any open port is closed
                    // first.
                    if (serialPort1.IsOpen) serialPort1.Close();
                    serialPort1.PortName = frmConn.cmbPort.Text;
                    strRadarSerialPortName = frmConn.cmbPort.Text;
                    iCommunictionMode = 1;
                    // If Open throws, the catch shows the message and the receive thread is not
                    // started. strRadarSerialPortName and mode 1 have already been assigned by
                    // then.
                    serialPort1.Open();
                    bUsbOut = false;
                    CommunicationEstablished();
                    InitTools();
                    // A background receive/send thread is started on every successful connect; it
                    // does not keep the process alive on exit.
                    threadReceiveAndSend = new Thread(ReceiveAndSendThread);
                    threadReceiveAndSend.IsBackground = true;
                    threadReceiveAndSend.Start();
                }

            }
            catch (Exception)
            {
                MessageBox.Show("通信串口异常！");
            }
        }

        private void tsbDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                picPower.Image = LS.Properties.Resources.数码管;
                bGetttingRealtime = false;
                // Mode 9 is set before ConnectionClose runs.
                iCommunictionMode = 9;
                ConnectionClose();
            }
            catch (Exception)
            {
                MessageBox.Show("设备错误！");
            }
        }

        /// <summary>
        /// Handles a calibration reply. The buffer is scanned for the first 0xAA byte that still
        /// has 7 bytes after it, and only that 8-byte frame is checksum-tested. A valid frame with
        /// command 0xCC reports success and starts the ADC read; a valid frame with another command
        /// does nothing. No header or a bad checksum resends the last bsnd frame.
        /// </summary>
        private void opticalWindowsCalibrate(byte[] bData)
        {
            try
            {
                bool bRight = false;
                byte[] bTempR = new byte[8];
                // The bound Length - 7 keeps i + 7 inside the array. For an 8-byte buffer, only i
                // = 0 is tried.
                for (int i = 0; i < bData.Length - 7; i++)
                {
                    if (bData[i] == 0xaa)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            bTempR[j] = bData[i + j];
                        }
                        if (CheckData(bTempR))
                        {
                            bRight = true;
                        }
                        // The loop stops at the first 0xAA even when its checksum fails, so a
                        // later valid frame in the same buffer is never examined.
                        break;
                    }
                }

                if (bRight)
                {
                    if (bTempR[1] == 0xCC)
                    {
                        MessageBox.Show("窗口校准成功!");
                        StartReadADC();
                    }
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }
            }
            catch (Exception)
            {
                // An exception marks the link as lost: bUsbOut is set and the mode drops to 0
                // before the tools are refreshed.
                bUsbOut = true;
                iCommunictionMode = 0;
                InitTools();
                MessageBox.Show("窗口校准异常！");
            }
        }

        /// <summary>
        /// Returns true for a reply starting with 0xAA 0xEE and then zeroes iCount and iSendCount.
        /// A buffer shorter than 2 bytes throws, shows the message and returns false.
        /// </summary>
        private Boolean Disconnected(byte[] bRec)
        {
            try
            {
                if (bRec[0] == 0xAA && bRec[1] == 0xEE)
                {
                    iCount = 0;
                    iSendCount = 0;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("断开通讯错误！");
                return false;
            }
        }

        /// <summary>
        /// Recomputes the checksum over bytes 0 to 5 and compares it with bytes 6 and 7 in the
        /// order by[0], by[1]. A buffer shorter than 8 bytes throws and counts as a failed check.
        /// </summary>
        private bool CheckData(byte[] bData)
        {
            try
            {
                bool bChecked = false;
                byte[] by = new byte[2];
                byte[] bTemp = new byte[6];
                bTemp[0] = bData[0];
                bTemp[1] = bData[1];
                bTemp[2] = bData[2];
                bTemp[3] = bData[3];
                bTemp[4] = bData[4];
                bTemp[5] = bData[5];
                by = ps.DoCheckSum(bTemp);
                if (bData[6] == by[0] && bData[7] == by[1])
                {
                    bChecked = true;
                }
                return bChecked;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a 1090-byte boundary frame: a checksum over the first 1088 bytes, compared with
        /// bytes 1088 and 1089. Shorter input returns false through the catch.
        /// </summary>
        private bool CheckDataBoundary(byte[] bData)
        {
            try
            {
                bool bChecked = false;
                byte[] by = new byte[2];
                byte[] bTemp = new byte[1088];
                for (int i = 0; i < 1088; i++)
                {
                    bTemp[i] = (byte)bData[i];
                }
                by = ps.DoCheckSum(bTemp);
                if (by[0] == bData[1088] && by[1] == bData[1089]) bChecked = true;
                return bChecked;
            }
            catch { return false; }
        }

        /// <summary>
        /// Same check for 1086-byte frames: 1084 data bytes followed by 2 checksum bytes.
        /// </summary>
        private bool CheckDataLong(byte[] bData)
        {
            try
            {
                bool bChecked = false;
                byte[] by = new byte[2];
                byte[] bTemp = new byte[1084];
                for (int i = 0; i < 1084; i++)
                {
                    bTemp[i] = (byte)bData[i];
                }
                by = ps.DoCheckSum(bTemp);
                if (by[0] == bData[1084] && by[1] == bData[1085]) bChecked = true;
                return bChecked;
            }
            catch { return false; }
        }



        //编码求和
        private bool TransferStart()
        {
            // Sends the fixed frame AA 55 11 22 33 44 with its checksum in d[0], d[1] order after
            // resetting the send counters. It returns true once the write is issued and false on
            // any exception.
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] d = new byte[2];
                byte[] a = new byte[6];
                a[0] = 0xaa;
                a[1] = 0x55;
                a[2] = 0x11;
                a[3] = 0x22;
                a[4] = 0x33;
                a[5] = 0x44;
                a.CopyTo(bsnd, 0);
                d = ps.DoCheckSum(a);
                bsnd[6] = d[0];
                bsnd[7] = d[1];
                serialPort1.DiscardInBuffer();//清接收缓存
                serialPort1.DiscardOutBuffer();//清发送缓存
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the four zone bytes of ps.caseset[iCase], and the command byte depends on iCase.
        /// An iCase outside caseset throws and returns false.
        /// </summary>
        private bool CaseAvtice(int iCase)
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] d = new byte[2];
                byte[] a = new byte[6];
                a[0] = 0xaa;
                // The command is iCase × 16 + 0x1A. For example, 0 gives 0x1A, 1 gives 0x2A and 14
                // gives 0xFA. For 15 the sum is 266; the unchecked byte cast would also give 0x0A,
                // which is the value written explicitly.
                if (iCase != 15)
                { a[1] = (byte)((iCase * 16) + 0x10 + 0xa); }
                else
                {
                    a[1] = (byte)(0xa);
                }
                a[2] = ps.caseset[iCase].bZ1;
                a[3] = ps.caseset[iCase].bZ2;
                a[4] = ps.caseset[iCase].bZ3;
                a[5] = ps.caseset[iCase].bZ4;
                a.CopyTo(bsnd, 0);
                d = ps.DoCheckSum(a);
                bsnd[6] = d[0];
                bsnd[7] = d[1];

                serialPort1.DiscardInBuffer();//清接收缓存
                serialPort1.DiscardOutBuffer();//清发送缓存
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void picScan_MouseEnter(object sender, EventArgs e)
        {
            // Gives picScan keyboard focus whenever the pointer enters it.
            picScan.Focus();
        }

        private void picScan_Resize(object sender, EventArgs e)
        {
            // The arrow buttons sit in the middle of each edge of picScan, with vertical positions
            // shifted by panelStatus.Height. For example, a width of 400 and a button width of 40
            // put the up button at Left 180.
            btScanMoveUp.Top = this.panelStatus.Height;
            btScanMoveUp.Left = (picScan.Width - btScanMoveUp.Width) / 2;
            btScanMoveLeft.Left = 0;
            btScanMoveLeft.Top = (picScan.Height - btScanMoveLeft.Height) / 2;
            btScanMoveDown.Top = picScan.Height - btScanMoveDown.Height + this.panelStatus.Height;
            btScanMoveDown.Left = (picScan.Width - btScanMoveDown.Width) / 2;
            btScanMoveRight.Left = picScan.Width - btScanMoveRight.Width;
            btScanMoveRight.Top = (picScan.Height - btScanMoveRight.Height) / 2;
        }

        private void btScanMoveUp_Click(object sender, EventArgs e)
        {
            // Each arrow shifts the scan view centre by one grid width of psScan and repaints. Up
            // decreases Y and left decreases X.
            iScanCenterY -= psScan.iGridWidth;
            picScan.Invalidate();
        }

        private void btScanMoveDown_Click(object sender, EventArgs e)
        {
            iScanCenterY += psScan.iGridWidth;
            picScan.Invalidate();
        }

        private void btScanMoveLeft_Click(object sender, EventArgs e)
        {
            iScanCenterX -= psScan.iGridWidth;
            picScan.Invalidate();
        }

        private void btScanMoveRight_Click(object sender, EventArgs e)
        {
            iScanCenterX += psScan.iGridWidth;
            picScan.Invalidate();
        }

        private void tspScanContour_Click(object sender, EventArgs e)
        {
            try
            {
                // The button text decides the action. "扫描轮廓线" starts a boundary scan in mode 6 and
                // enables clearing; any other text restores that label and returns to mode 2.
                if (tspScanContour.Text == "扫描轮廓线")
                {
                    iCommunictionMode = 6;
                    tspScanContour.Text = "停止扫描";
                    tspClearScan.Enabled = true;
                    serialPortBoundaryScan();
                    InitTools();
                }
                else
                {
                    tspScanContour.Text = "扫描轮廓线";
                    iCommunictionMode = 2;
                    InitTools();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("串口初始化错误！" + ex.Message);
            }

        }

        private void tspClearScan_Click(object sender, EventArgs e)
        {
            try
            {
                // A new array of default points replaces the scan points. picMain is repainted,
                // not picScan.
                ptsScan = new PointF[Program.iPointCount];
                picMain.Invalidate();
            }
            catch (Exception)
            {
            }
        }

        private void picMain_MouseEnter(object sender, EventArgs e)
        {
            picMain.Focus();
        }

        /// <summary>
        /// The cursor follows the active tool: types 1 to 3 show a cross, type 5 a hand, and any
        /// other type the arrow.
        /// </summary>
        private void picMain_MouseEnter_1(object sender, EventArgs e)
        {
            picMain.Focus();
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

        #endregion
    }
}
