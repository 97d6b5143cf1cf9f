/*
 * Decodes framed replies from a laser scanner on serialPort1 and sends the request for the next
 * step. Each reply is searched for its first 0xAA header and checked with CheckData,
 * CheckDataBound or CheckDataBoundary plus a command byte. On a mismatch, the command held in the
 * shared buffer bsnd is written again. Real-time monitoring and minimum-contour reading are state
 * machines driven by iProgressValue: each branch parses one reply, advances the state and sends
 * the next request. Distance frames become Cartesian points in ptsReal, ptsScan or the field
 * arrays, and UI work such as repainting picMain or message boxes goes through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LaserProtect
{
    /// <summary>
    /// 激光雷达测试软件主窗口
    /// </summary>
    public partial class frmMain : Form
    {
        #region METHODS
        /// <summary>
        /// 串口接收数据实时监测数据处理
        /// </summary>
        /// <param name="bDatasHaveRead">传入的数据体</param>
        private void serialPortRealTimeDetectDataHandle(byte[] bDatasHaveRead)
        {
            // Three-stage cycle keyed on iProgressValue. State 0 reads the status frame, state 1
            // reads the dirty-state frame, and state 2 or any other value reads the 1090-byte
            // contour frame. After the contour frame the state returns to 0 and ReadScanWord
            // starts the next pass. Any exception, including an index past the end of a short
            // array, lands in the catch below.
            try
            {
                if (iProgressValue == 0)
                {
                    // The frame buffer starts as zeros. If no 0xAA is found with at least seven
                    // bytes after it, byte 1 stays 0, the 0x77 test fails and the command in bsnd
                    // is resent.
                    byte[] bDatasFirstHandle = new byte[8];
                    //  消息正则匹配，取出连续8个字节
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        // Only the first 0xAA that leaves room for eight bytes is used. A payload
                        // byte equal to 0xAA ahead of the real header produces a rejected frame
                        // and a resend, not a search from the next position.
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bDatasFirstHandle[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    // Command byte 0x77 marks the status reply. Byte 3 bits 0-7 hold the three
                    // shade flags, bRst, bNoZone and zones 1-3. Byte 2 bits 0, 1, 2, 4, 5 and 6
                    // hold zone 4 and the status flags; bits 3 and 7 are not read. Byte 5 bits 0-6
                    // are zones 5-11, and byte 4 bits 0-4 are zones 12-16.
                    if (CheckData(bDatasFirstHandle) && bDatasFirstHandle[1] == 0x77)
                    {
                        // Example: byte 3 = 0x21 (binary 0010 0001) sets bProtect1Shade and bZone1
                        // and clears the other six flags taken from that byte.
                        bProtect1Shade = (((bDatasFirstHandle[3] >> 0) & 1) == 1); ;
                        bProtect2Shade = (((bDatasFirstHandle[3] >> 1) & 1) == 1);
                        bProtect3Shade = (((bDatasFirstHandle[3] >> 2) & 1) == 1);
                        bRst = (((bDatasFirstHandle[3] >> 3) & 1) == 1);
                        bNoZone = (((bDatasFirstHandle[3] >> 4) & 1) == 1);
                        bZone1 = (((bDatasFirstHandle[3] >> 5) & 1) == 1);
                        bZone2 = (((bDatasFirstHandle[3] >> 6) & 1) == 1);
                        bZone3 = (((bDatasFirstHandle[3] >> 7) & 1) == 1);
                        bZone4 = (((bDatasFirstHandle[2] >> 0) & 1) == 1);
                        bOSSDerr = (((bDatasFirstHandle[2] >> 1) & 1) == 1);
                        bCommunicating = (((bDatasFirstHandle[2] >> 2) & 1) == 1);
                        bConfig = (((bDatasFirstHandle[2] >> 4) & 1) == 1);
                        bEDMerr = (((bDatasFirstHandle[2] >> 5) & 1) == 1);
                        bSystemErr = (((bDatasFirstHandle[2] >> 6) & 1) == 1);
                        bZone5 = (((bDatasFirstHandle[5] >> 0) & 1) == 1);
                        bZone6 = (((bDatasFirstHandle[5] >> 1) & 1) == 1);
                        bZone7 = (((bDatasFirstHandle[5] >> 2) & 1) == 1);
                        bZone8 = (((bDatasFirstHandle[5] >> 3) & 1) == 1);
                        bZone9 = (((bDatasFirstHandle[5] >> 4) & 1) == 1);
                        bZone10 = (((bDatasFirstHandle[5] >> 5) & 1) == 1);
                        bZone11 = (((bDatasFirstHandle[5] >> 6) & 1) == 1);
                        bZone12 = (((bDatasFirstHandle[4] >> 0) & 1) == 1);
                        bZone13 = (((bDatasFirstHandle[4] >> 1) & 1) == 1);
                        bZone14 = (((bDatasFirstHandle[4] >> 2) & 1) == 1);
                        bZone15 = (((bDatasFirstHandle[4] >> 3) & 1) == 1);
                        bZone16 = (((bDatasFirstHandle[4] >> 4) & 1) == 1);
                        #region 当前设备运行场景判断
                        //  当前设备运行场景
                        //  通过串口接收到数据中字段，判断设备当前的防护区场景并计算索引
                        if (bZone1) iCurrentMachineActiveFieldSet = 0;
                        else if (bZone2) iCurrentMachineActiveFieldSet = 1;
                        else if (bZone3) iCurrentMachineActiveFieldSet = 2;
                        else if (bZone4) iCurrentMachineActiveFieldSet = 3;
                        else if (bZone5) iCurrentMachineActiveFieldSet = 4;
                        else if (bZone6) iCurrentMachineActiveFieldSet = 5;
                        else if (bZone7) iCurrentMachineActiveFieldSet = 6;
                        else if (bZone8) iCurrentMachineActiveFieldSet = 7;
                        else if (bZone9) iCurrentMachineActiveFieldSet = 8;
                        else if (bZone10) iCurrentMachineActiveFieldSet = 9;
                        else if (bZone11) iCurrentMachineActiveFieldSet = 10;
                        else if (bZone12) iCurrentMachineActiveFieldSet = 11;
                        else if (bZone13) iCurrentMachineActiveFieldSet = 12;
                        else if (bZone14) iCurrentMachineActiveFieldSet = 13;
                        else if (bZone15) iCurrentMachineActiveFieldSet = 14;
                        else if (bZone16) iCurrentMachineActiveFieldSet = 15;
                        else iCurrentMachineActiveFieldSet = -1;
                        #endregion
                        //  判断脏污状态
                        iProgressValue = 1;
                        // iCurrentMachineActiveFieldSet now holds the index of the lowest-numbered
                        // zone flag that is set (bZone1 gives 0, bZone16 gives 15), or -1 when
                        // none is set. For example, bZone3 and bZone9 both set gives 2.
                        // iProgressValue was set to 1 just before this call, so the next call to
                        // this method takes the dirty-state branch.
                        ReadDirty();
                    }
                    else
                    {
                        // Discarding both buffers first drops the rejected bytes, so the retry's
                        // reply is searched without leftovers from the bad one.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else if (iProgressValue == 1)
                {
                    // Same header search as the first stage, again limited to the first 0xAA with
                    // seven bytes after it.
                    byte[] bDatasSecondHandle = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bDatasSecondHandle[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    // A valid 0xAC reply moves the state to 2. serialPortBoundaryScan then
                    // requests the contour, and its reply is parsed by the last branch.
                    if (CheckData(bDatasSecondHandle) && bDatasSecondHandle[1] == 0xAC)
                    {
                        // Only the value 1 in byte 2 counts as dirty; 0, 2 or any other value
                        // leaves bDirty false.
                        bDirty = bDatasSecondHandle[2] == 1 ? true : false;
                        iProgressValue = 2;
                        serialPortBoundaryScan();
                    }
                    else
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else
                {
                    // The contour frame is fixed at 1090 bytes. If bDatasHaveRead is shorter, the
                    // loop never runs, the buffer stays zero and the 0xA4 test fails.
                    byte[] bDatasThirdHandle = new byte[1090];
                    for (int i = 0; i < bDatasHaveRead.Length - 1089; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 1090; j++)
                            {
                                bDatasThirdHandle[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    if (CheckDataBoundary(bDatasThirdHandle) && bDatasThirdHandle[1] == 0xA4)
                    {
                        int temp;
                        // The loop reads bytes up to index 2 * iPointCount + 5, so iPointCount
                        // above 542 would index past the 1090-byte frame and end in the catch.
                        for (int i = 0; i < Program.iPointCount; i++)
                        {
                            // Each distance is a big-endian 16-bit value at offset 6 + 2i, and the
                            // point's angle is i * dProAngRes - 45 degrees. Example: bytes 0x01
                            // 0xF4 at i = 0 give 500 at -45°, so X ≈ 353.6 and Y ≈ -353.6.
                            temp = bDatasThirdHandle[2 * i + 6] * 256 + bDatasThirdHandle[2 * i + 7];
                            ptsReal[i].X = (float)(temp * Math.Cos(((i * Program.dProAngRes) - 45) * Math.PI / 180));
                            ptsReal[i].Y = (float)(temp * Math.Sin(((i * Program.dProAngRes) - 45) * Math.PI / 180));
                        }
                        // Resetting to 0 before ReadScanWord closes the cycle: the next reply
                        // passed here is parsed as a status frame again.
                        iProgressValue = 0;
                        ReadScanWord();
                    }
                    else
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
            }
            catch
            {
                // iCommunictionMode is set to 2 before the message is shown. Invoke runs the
                // message box on the form's thread and waits for it, so this thread blocks until
                // the box is closed.
                iCommunictionMode = 2;
                myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                {
                    MessageBox.Show("实时监测数据异常！");
                });
                Invoke(myDelegateWithoutParameter);
            }
        }
        /// <summary>
        /// 串口接收数据边界扫描数据处理
        /// </summary>
        /// <param name="bDatasHaveRead">传入的数据体</param>
        /// <param name="iCount">传入的数据量</param>
        /// <returns></returns>
        private bool serialPortBoundScanHandle(byte[] bDatasHaveRead, int iCount)
        {
            // Handles a contour reply whose expected length iReceiveBytesCount was set by
            // serialPortBoundaryScan to 8 + 2 * iPointCount. It returns false whenever the
            // exchange goes on, including after a rejected frame is resent. It returns true only
            // after an exception, when the mode becomes 0 and InitTools runs on the UI thread.
            try
            {
                byte[] bDatasFirstHandle = new byte[iReceiveBytesCount];
                int num = 0;
                // Only the first iCount bytes are searched. From the first 0xAA, copying stops at
                // iReceiveBytesCount bytes or at the end of the received data, whichever comes
                // first, so a short read leaves the tail of the frame zero.
                for (int i = 0; i < iCount; i++)
                {
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        for (int j = 0; j < (iCount - i); j++)
                        {
                            bDatasFirstHandle[j] = bDatasHaveRead[i + j];
                            num++;
                            if (num >= iReceiveBytesCount)
                            {
                                break;
                            }
                        }
                        break;
                    }
                }
                // The header, command byte 0xA4 and CheckDataBound must all pass before any point
                // is updated.
                if (bDatasFirstHandle[0] == 0xAA && bDatasFirstHandle[1] == 0xA4 && CheckDataBound(bDatasFirstHandle))
                {
                    // The angle step is the smaller of dProAngRes and dDataAngRes. For example,
                    // 0.5 and 0.25 give 0.25, so point 4 lies at 4 * 0.25 - 45 = -44 degrees.
                    double dMinAngRes = Program.dProAngRes < Program.dDataAngRes ? Program.dProAngRes : Program.dDataAngRes;
                    // LoopCount goes up once for each accepted contour frame, before the points
                    // are written.
                    LoopCount++;
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        ptsScan[i].X = (float)((bDatasFirstHandle[2 * i + 6] * 256 + bDatasFirstHandle[2 * i + 7])
                            * Math.Cos(((i * dMinAngRes) - 45) * Math.PI / 180));
                        ptsScan[i].Y = (float)((bDatasFirstHandle[2 * i + 6] * 256 + bDatasFirstHandle[2 * i + 7])
                            * Math.Sin(((i * dMinAngRes) - 45) * Math.PI / 180));
                    }
                    // Invalidate only marks picMain for repainting; the paint itself runs later on
                    // the UI thread and reads ptsScan then.
                    myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                    {
                        picMain.Invalidate();
                    });
                    Invoke(myDelegateWithoutParameter);
                    // Sending the next 0xA4 request here makes the display continuous. Each
                    // accepted frame triggers a new request and each rejected one a resend, so
                    // within this method only an exception ends the loop.
                    serialPortBoundaryScan();
                    return false;
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                    return false;
                }
            }
            catch (Exception ex)
            {
                myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                {
                    MessageBox.Show(ex.Message);
                    iCommunictionMode = 0;
                    InitTools();
                });
                Invoke(myDelegateWithoutParameter);
                return true;
            }
        }
        /// <summary>
        /// 串口边界扫描数据处理
        /// </summary>
        /// <param name="bDatasHaveRead">传入的数据体</param>
        /// <returns></returns>
        private bool serialPortBoundaryScanDataHandle(byte[] bDatasHaveRead)
        {
            // Same contour loop as serialPortBoundScanHandle, with these differences: a fixed
            // 1090-byte frame checked by CheckDataBoundary, dProAngRes alone as the angle step, no
            // LoopCount update, and mode 2 rather than 0 after an exception.
            try
            {
                byte[] bDatasFirstHandle = new byte[1090];
                // bDatasHaveRead must hold at least 1090 bytes. Otherwise the zero-filled buffer
                // fails the 0xA4 test and the request is resent.
                for (int i = 0; i < bDatasHaveRead.Length - 1089; i++)
                {
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        for (int j = 0; j < 1090; j++)
                        {
                            bDatasFirstHandle[j] = bDatasHaveRead[i + j];
                        }
                        break;
                    }
                }
                if (CheckDataBoundary(bDatasFirstHandle) && bDatasFirstHandle[1] == 0xA4)
                {
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        ptsScan[i].X = (float)((bDatasFirstHandle[2 * i + 6] * 256 + bDatasFirstHandle[2 * i + 7]) * Math.Cos(((i * Program.dProAngRes) - 45) * Math.PI / 180));
                        ptsScan[i].Y = (float)((bDatasFirstHandle[2 * i + 6] * 256 + bDatasFirstHandle[2 * i + 7]) * Math.Sin(((i * Program.dProAngRes) - 45) * Math.PI / 180));
                    }
                    myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                    {
                        picMain.Invalidate();
                    });
                    Invoke(myDelegateWithoutParameter);
                    serialPortBoundaryScan();
                    return false;
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                    return false;
                }
            }
            catch (Exception ex)
            {
                myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                {
                    MessageBox.Show(ex.Message);
                    iCommunictionMode = 2;
                    InitTools();
                });
                Invoke(myDelegateWithoutParameter);
                return true;
            }
        }
        /// <summary>
        /// 串口接收数据边界扫描
        /// </summary>
        private void serialPortBoundaryScan()
        {
            // Builds the 0xA4 contour request in bsnd and sends it. Because bsnd is shared, this
            // becomes the command that every reject branch resends until another builder
            // overwrites it. Exceptions here are swallowed.
            try
            {
                // iSendCount and iTimesToBreak restart at zero for each new request.
                iSendCount = 0;
                iTimesToBreak = 0;
                //  每次发送指令清空串口数据接收与传入缓冲区数据
                serialPort1.DiscardOutBuffer();
                serialPort1.DiscardInBuffer();

                //  定义指令数组
                byte[] bOrder = new byte[6];
                //  定义校验数组
                byte[] bCheck = new byte[2];
                //  标识符
                bOrder[0] = 0xAA;
                bOrder[1] = 0xA4;
                bOrder[2] = 0x00;
                bOrder[3] = 0x00;
                //  请求测量值的LSB，即需要请求的点位数量的最高位及最低位
                bOrder[4] = (byte)((Program.iPointCount - 1) >> 8);
                bOrder[5] = (byte)(Program.iPointCount - 1);
                //  CRC校验和计算值
                bOrder.CopyTo(bsnd, 0);
                // The checksum is computed over the six command bytes and placed in bsnd[6] and
                // bsnd[7], so bsnd must hold at least eight bytes.
                bCheck = ps.DoCheckSum(bOrder);
                bsnd[6] = bCheck[0];
                bsnd[7] = bCheck[1];
                //  允许接收数据量/串口接收数据量
                iSendBytesCount = 8;
                // The expected reply length is 8 bytes of framing plus 2 per point; for example, 8
                // + 2 * 541 = 1090. serialPortBoundScanHandle sizes its copy buffer from this
                // value.
                iReceiveBytesCount = 8 + (Program.iPointCount * 2);
                //  数据发送
                serialPort1.Write(bsnd, 0, 8);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 串口接收数据最小扫描轮廓处理
        /// </summary>
        /// <param name="bDatasHaveRead">传入的数据体</param>
        /// <returns></returns>
        private bool serialPortMiniBoundaryScan(byte[] bDatasHaveRead)
        {
            // Minimum-contour sequence keyed on iProgressValue. State 0 waits for a 0xA6
            // acknowledgement, state 1 takes 0xA8 contour frames, and any other state waits for a
            // 0xA9 reply that ends the sequence with mode 2. The return value is false unless an
            // exception occurred.
            try
            {
                if (iProgressValue == 0)
                {
                    byte[] bDatasFirstHandle = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bDatasFirstHandle[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    // A valid 0xA6 reply moves to state 1 and sends the first 0xA8 request, which
                    // also raises the receive threshold to 1090 bytes.
                    if (CheckData(bDatasFirstHandle) && bDatasFirstHandle[1] == 0xA6)
                    {
                        iProgressValue = 1;
                        serialPortReadMiniBoundary();
                        return false;
                    }
                    else
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                        return false;
                    }
                }
                else if (iProgressValue == 1)
                {
                    // The 0xA8 contour frame has the same 1090-byte layout as the 0xA4 frame, so
                    // the same header search applies.
                    byte[] bDatasSecondHandle = new byte[1090];
                    for (int i = 0; i < bDatasHaveRead.Length - 1089; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 1090; j++)
                            {
                                bDatasSecondHandle[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    // Each valid 0xA8 frame is converted into the selected field, marked edited
                    // and serialized, and another 0xA8 request follows. iProgressValue stays 1
                    // here, so the 0xA9 branch is taken only when iProgressValue holds a value
                    // other than 0 or 1.
                    if (CheckDataBoundary(bDatasSecondHandle) && bDatasSecondHandle[1] == 0xA8)
                    {
                        serialPortGetMinBoundary(bDatasSecondHandle);
                        bPointsEdited = true;
                        myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                        {
                            // SerializeNow runs through Invoke, so this thread waits for it to
                            // finish before the next request is sent.
                            SerializeNow();
                        });
                        Invoke(myDelegateWithoutParameter);
                        serialPortReadMiniBoundary();
                        return false;
                    }
                    else
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                        return false;
                    }
                }
                else
                {
                    // Final stage: an 8-byte reply is expected, located with the same first-0xAA
                    // search as the first stage.
                    byte[] bDatasSecondHandle = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xAA)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bDatasSecondHandle[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    // A 0xA9 reply ends the sequence: mode 2 is set, and InitTools then
                    // SerializeNow run on the UI thread in that order.
                    if (CheckData(bDatasSecondHandle) && bDatasSecondHandle[1] == 0xA9)
                    {
                        iCommunictionMode = 2;
                        bPointsEdited = true;
                        myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                        {
                            InitTools();
                            SerializeNow();
                        });
                        Invoke(myDelegateWithoutParameter);
                        return false;
                    }
                    else
                    {
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                        return false;
                    }
                }
            }
            catch
            {
                // Any exception in the stages above shows a message, sets mode 2 and runs
                // InitTools on the UI thread, and the method returns true.
                myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                {
                    MessageBox.Show("最小轮廓扫描异常！");
                    iCommunictionMode = 2;
                    InitTools();
                });
                Invoke(myDelegateWithoutParameter);
                return true;
            }
        }
        /// <summary>
        /// 串口接收数据最小扫描轮廓数据处理
        /// </summary>
        /// <param name="bDatasHaveRead"></param>
        private void serialPortGetMinBoundary(byte[] bDatasHaveRead)
        {
            // Converts a 0xA8 frame into screen points for one field chosen by iFieldSelected: 0
            // fills pProtectField, 1 fills pAlarmField, and any other value fills pProtectZone3.
            // Each distance is first clamped to a limit that depends on iDeviceType and
            // iOperateMode.
            try
            {
                int temp = 0;
                PointF point;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    temp = bDatasHaveRead[2 * i + 6] * 256 + bDatasHaveRead[2 * i + 7];
                    // Field 0 limits: 1000 for device type 170 and 300 for any other type. For
                    // example, a reading of 1500 on type 170 becomes 1000 and is then projected at
                    // angle i * dProAngRes - 45.
                    if (iFieldSelected == 0)
                    {
                        switch (iDeviceType)
                        {
                            case 170:
                                if (temp > 1000) temp = 1000;
                                break;
                            default:
                                if (temp > 300) temp = 300;
                                break;
                        }
                        point = new PointF((float)(temp * Math.Cos(((i * Program.dProAngRes) - 45) * Math.PI / 180)),
                            (float)(temp * Math.Sin(((i * Program.dProAngRes) - 45) * Math.PI / 180)));
                        // PhysicsToScreen maps the physical point to picture coordinates, so these
                        // arrays hold screen points, whereas ptsReal and ptsScan hold the physical
                        // values computed in this file.
                        pProtectField[i] = PhysicsToScreen(point);
                    }
                    else if (iFieldSelected == 1)
                    {
                        // Field 1 limits: type 170 allows 2000 in modes 0 and 2 and 1000 in other
                        // modes; other types allow 600 in mode 0 and 300 in other modes.
                        switch (iDeviceType)
                        {
                            case 170:
                                if (iOperateMode == 0 || iOperateMode == 2)
                                {
                                    if (temp > 2000) temp = 2000;
                                }
                                else
                                {
                                    if (temp > 1000) temp = 1000;
                                }
                                break;
                            default:
                                if (iOperateMode == 0)
                                {
                                    if (temp > 600) temp = 600;
                                }
                                else
                                {
                                    if (temp > 300) temp = 300;
                                }
                                break;
                        }
                        point = new PointF((float)(temp * Math.Cos(((i * Program.dProAngRes) - 45) * Math.PI / 180)),
                            (float)(temp * Math.Sin(((i * Program.dProAngRes) - 45) * Math.PI / 180)));
                        pAlarmField[i] = PhysicsToScreen(point);
                    }
                    else
                    {
                        // For the remaining field only iOperateMode matters: 3000 in mode 2, 1000
                        // in mode 3, and no clamp in any other mode, so values up to 65535 pass
                        // through.
                        switch (iOperateMode)
                        {
                            case 2:
                                if (temp > 3000) temp = 3000;
                                break;
                            case 3:
                                if (temp > 1000) temp = 1000;
                                break;
                            default:
                                break;
                        }
                        point = new PointF((float)(temp * Math.Cos(((i * Program.dProAngRes) - 45) * Math.PI / 180)),
                            (float)(temp * Math.Sin(((i * Program.dProAngRes) - 45) * Math.PI / 180)));
                        pProtectZone3[i] = PhysicsToScreen(point);
                    }
                }
            }
            catch
            {
                // An exception stops the loop part way, so points before the failing index are
                // updated and later ones keep their previous values.
                myDelegateWithoutParameter = new DelegateWithoutParameter(delegate ()
                {
                    MessageBox.Show("最小轮廓数据处理异常");
                });
                Invoke(myDelegateWithoutParameter);
            }
        }
        /// <summary>
        /// 串口接收数据发送最小扫描轮廓指令
        /// </summary>
        private void serialPortReadMiniBoundary()
        {
            // Builds the 0xA8 request with the same layout as the 0xA4 request, carrying the point
            // count minus one in bytes 4-5, and resets the send counters first.
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bOrder = new byte[6];
                byte[] bCheck = new byte[2];
                bOrder[0] = 0xAA;
                bOrder[1] = 0xA8;
                bOrder[2] = 0x00;
                bOrder[3] = 0x00;
                bOrder[4] = (byte)((Program.iPointCount - 1) >> 8);
                bOrder[5] = (byte)(Program.iPointCount - 1);
                bOrder.CopyTo(bsnd, 0);
                bCheck = ps.DoCheckSum(bOrder);
                bsnd[6] = bCheck[0];
                bsnd[7] = bCheck[1];
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                // A ReceivedBytesThreshold of 1090 makes DataReceived wait until a full contour
                // frame's worth of bytes is buffered.
                serialPort1.ReceivedBytesThreshold = 1090;
                serialPort1.Write(bsnd, 0, 8);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 串口接收数据读取工作模式
        /// </summary>
        private void serialPortReadOperateMode()
        {
            // Sends 0xA5 with zeros in bytes 2, 4 and 5. Unlike the other request builders, it
            // does not discard the port buffers, and it sets the receive threshold back to 8 bytes
            // for the short reply.
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheck = new byte[2];
                byte[] bOrder = new byte[6];
                bOrder[0] = 0xAA;
                bOrder[1] = 0xA5;
                bOrder[2] = 0x00;
                // iInfoRunStatusBit goes out unchanged as byte 3 and is covered by the checksum.
                bOrder[3] = iInfoRunStatusBit;
                bOrder.CopyTo(bsnd, 0);
                bCheck = ps.DoCheckSum(bOrder);
                bsnd[6] = bCheck[0];
                bsnd[7] = bCheck[1];
                serialPort1.ReceivedBytesThreshold = 8;
                serialPort1.Write(bsnd, 0, 8);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 串口接收数据上传防护数据
        /// </summary>
        /// <param name="iZoneGroup"></param>
        /// <param name="iProtectZone"></param>
        private void serialPortUploadProtectZone(int iZoneGroup, int iProtectZone)
        {
            // Requests the boundary data of one protection zone in one zone group. Each group owns
            // three consecutive blocks of 1082 addresses, 3246 in all; in group 1, zone 1 starts
            // at 1024, zone 2 at 2106 and zone 3 at 3188. Bytes 2-3 carry the first address and
            // bytes 4-5 the last, both high byte first.
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bProtectZone = new byte[8];
                byte[] bCheck = new byte[2];
                bProtectZone[0] = 0xAA;
                // The command byte is iZoneGroup * 16 + 7 truncated to a byte, except for fixed
                // values for groups 7 and 10. For group 16 the explicit 0x07 equals the truncated
                // formula, since 256 + 7 becomes 7.
                if (iProtectZone == 1)
                {
                    //  防护区1
                    if (iZoneGroup == 7) bProtectZone[1] = 0x76;
                    else if (iZoneGroup == 10) bProtectZone[1] = 0x93;
                    else if (iZoneGroup == 16) bProtectZone[1] = 0x07;
                    else bProtectZone[1] = (byte)(iZoneGroup * 16 + 0x07);
                    // Example: group 2 starts at 1024 + 1 * 3246 = 4270 (0x10AE, sent as 0x10
                    // 0xAE) and ends at 4270 + 1081 = 5351 (0x14E7, sent as 0x14 0xE7).
                    bProtectZone[2] = (byte)((1024 + ((iZoneGroup - 1) * 1082 * 3)) >> 8);
                    bProtectZone[3] = (byte)(1024 + ((iZoneGroup - 1) * 1082 * 3));
                    bProtectZone[4] = (byte)((1024 + ((iZoneGroup - 1) * 1082 * 3 + 1081)) >> 8);
                    bProtectZone[5] = (byte)(1024 + ((iZoneGroup - 1) * 1082 * 3 + 1081));
                    bCheck = ps.DoCheckSum(bProtectZone);
                    bProtectZone.CopyTo(bsnd, 0);
                    bsnd[6] = bCheck[0];
                    bsnd[7] = bCheck[1];
                }
                else if (iProtectZone == 2)
                {
                    //  防护区2
                    if (iZoneGroup == 10) bProtectZone[1] = 0x94;
                    else if (iZoneGroup == 16) bProtectZone[1] = 0x08;
                    else bProtectZone[1] = (byte)(iZoneGroup * 16 + 0x08);
                    // Zone 2 directly follows zone 1 (1024 + 1082 = 2106). Its command byte adds 8
                    // instead of 7, with 0x94 fixed for group 10.
                    bProtectZone[2] = (byte)((2106 + ((iZoneGroup - 1) * 1082 * 3)) >> 8);
                    bProtectZone[3] = (byte)(2106 + ((iZoneGroup - 1) * 1082 * 3));
                    bProtectZone[4] = (byte)((2106 + ((iZoneGroup - 1) * 1082 * 3 + 1081)) >> 8);
                    bProtectZone[5] = (byte)(2106 + ((iZoneGroup - 1) * 1082 * 3 + 1081));
                    bCheck = ps.DoCheckSum(bProtectZone);
                    bProtectZone.CopyTo(bsnd, 0);
                    bsnd[6] = bCheck[0];
                    bsnd[7] = bCheck[1];
                }
                else
                {
                    //  防护区3
                    if (iZoneGroup == 10) bProtectZone[1] = 0x96;
                    else if (iZoneGroup == 16) bProtectZone[1] = 0x09;
                    else bProtectZone[1] = (byte)(iZoneGroup * 16 + 0x09);
                    // Any iProtectZone other than 1 or 2 lands here. Zone 3 starts at 2106 + 1082
                    // = 3188, and its command byte adds 9, with 0x96 fixed for group 10.
                    bProtectZone[2] = (byte)((3188 + ((iZoneGroup - 1) * 1082 * 3)) >> 8);
                    bProtectZone[3] = (byte)(3188 + ((iZoneGroup - 1) * 1082 * 3));
                    bProtectZone[4] = (byte)((3188 + ((iZoneGroup - 1) * 1082 * 3 + 1081)) >> 8);
                    bProtectZone[5] = (byte)(3188 + ((iZoneGroup - 1) * 1082 * 3 + 1081));
                    bCheck = ps.DoCheckSum(bProtectZone);
                    bProtectZone.CopyTo(bsnd, 0);
                    bsnd[6] = bCheck[0];
                    bsnd[7] = bCheck[1];
                }
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                // A threshold of 1086 sets how many bytes must be buffered before DataReceived
                // fires for this reply.
                serialPort1.ReceivedBytesThreshold = 1086;
                serialPort1.Write(bsnd, 0, 8);
            }
            catch
            {
                // A failure here shows the message box directly, without Invoke, and sends nothing
                // further.
                MessageBox.Show("读取防护区边界异常");
            }
        }
        #endregion

    }
}
