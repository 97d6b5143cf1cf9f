/*
 * Handles replies from the scanner on serialPort1 and sends the follow-up commands for real-time
 * monitoring, boundary scanning, minimum-contour scanning and protection-zone upload.
 * serialPort1_DataReceived runs when bytes arrive. It waits briefly for a full frame, with the
 * wait set by iCommunictionMode and iProgressValue, reads the bytes into a 1200-byte buffer and
 * passes them to the matching handler. The reply handlers find the first 0xaa byte, check the
 * frame and its command byte, update shared fields such as ptsReal, ptsScan or the field arrays,
 * advance iProgressValue and write the next 8-byte command; on a bad frame they clear the port
 * buffers and resend the last command kept in bsnd. Each command built here is 0xaa, a command
 * code, a 16-bit start and end, and two checksum bytes from ps.DoCheckSum. UI work goes through
 * Invoke because the port event is raised on a thread other than the UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;


namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs on the serial port's event thread each time bytes arrive. iCommunictionMode selects
        /// how long to wait and which handler decodes the bytes. The handlers then write the next
        /// command themselves, so each reply drives the next request. Any exception is swallowed
        /// here, so after a failure the exchange waits for the next event.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Counts events since the last command; the command builders in this file reset it
                // to zero when they send.
                iSendCount++;
                // If bDone or bCancel is set, or bUsbOut is set, the event is ignored after a
                // one-second pause, and the bytes are left unread in the port buffer.
                if (!(!bDone && !bCancel) || bUsbOut)
                { Thread.Sleep(1000); return; }
                // Sized above the largest frame this switch waits for, which is 1090 bytes; bytes
                // beyond what is read stay zero.
                byte[] bDatasHaveRead = new byte[1200];                    /*接收到的数据*/
                // Byte count at entry; the cases that poll refresh it, and the others read exactly
                // this many bytes.
                int iPacketLen = serialPort1.BytesToRead;

                switch (iCommunictionMode)
                {
                    // Mode 0 reads nothing, so arriving bytes stay queued.
                    case 0:                       /*初始化*/
                        break;
                    case 1:                       /*读取握手包*/
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortBuildConnection(bDatasHaveRead);
                        break;
                    case 2:                       /*无需接收解码端数据*/
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        // Replies are read and dropped, and the discard also clears anything that
                        // arrived after BytesToRead was taken.
                        serialPort1.DiscardInBuffer();
                        break;
                    case 3:                       /*发送配置信息*/
                        // Operate modes 0 and 1 go to serialPortDownload1 and all others go to
                        // serialPortDownload2; both branches pause the same way first.
                        if (iOperateMode == 0 || iOperateMode == 1)
                        {
                            // Sleeps 1 ms at most 10 times while the count taken on entry is under
                            // 8; iPacketLen keeps that entry count, so the read below takes that
                            // many bytes.
                            while (iPacketLen < 8 && iCount < 10)
                            {
                                System.Threading.Thread.Sleep(1);
                                iCount++;
                            }
                            // iCount is shared by every case, so it is reset after each wait loop;
                            // otherwise the next wait would start part-used.
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                            serialPortDownload1(bDatasHaveRead);
                        }
                        else
                        {
                            while (iPacketLen < 8 && iCount < 10)
                            {
                                System.Threading.Thread.Sleep(1);
                                iCount++;
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                            serialPortDownload2(bDatasHaveRead);
                        }
                        break;
                    case 4:                       /*上传防护区域*/
                        while (!bShow)Thread.Sleep(100);
                        // Below progress 67 an 8-byte reply is expected, and from 67 on a
                        // 1086-byte zone frame. Each wait polls every 100 ms for up to 10 tries,
                        // about one second.
                        if (iProgressValue < 67)
                        {
                            while (iPacketLen < 8 && iCount < 10)
                            {
                                Thread.Sleep(100);
                                iCount++;
                                iPacketLen = serialPort1.BytesToRead;
                            }
                        }
                        else
                        {
                            while (iPacketLen < 1086 && iCount < 10)
                            {
                                Thread.Sleep(100);
                                iCount++;
                                iPacketLen = serialPort1.BytesToRead;
                            }
                        }
                        iCount = 0;
                        // Reads whatever has arrived after the wait, even if it is short of the
                        // expected length.
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortUpload(bDatasHaveRead);
                        break;
                    case 5:                       /*扫描最小轮廓*/
                        // Steps 0 and 2 of the minimum-contour exchange are 8-byte
                        // acknowledgements, polled every 10 ms. Step 1 is the 1090-byte boundary
                        // frame, polled every 100 ms.
                        if (iProgressValue == 0 || iProgressValue == 2)
                        {
                            while (iPacketLen < 8 && iCount < 10)
                            {
                                System.Threading.Thread.Sleep(10);
                                iCount++;
                                iPacketLen = serialPort1.BytesToRead;
                            }
                        }
                        else
                        {
                            while (iPacketLen < 1090 && iCount < 10)
                            {
                                Thread.Sleep(100);
                                iCount++;
                                iPacketLen = serialPort1.BytesToRead;
                            }
                        }
                        iCount = 0;
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortMiniBoundaryScan(bDatasHaveRead);
                        break;
                    case 6:                       /*读取最小轮廓*/
                        // Boundary frames are 1090 bytes; this polls every 100 ms for up to about
                        // one second.
                        while (iPacketLen < 1090 && iCount < 10)
                        {
                            Thread.Sleep(100);
                            iCount++;
                            iPacketLen = serialPort1.BytesToRead;
                        }
                        iCount = 0;
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortBoundaryScanDataHandle(bDatasHaveRead);
                        break;
                    // Modes 7 to 9 read what is present with no wait and leave frame checking to
                    // the handler.
                    case 7:                     /*读实时监测报文*/
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortRealTimeDetectReadConfig(bDatasHaveRead);
                        break;
                    case 8:                      /*实时数据处理*/
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortRealTimeDetectDataHandle(bDatasHaveRead);
                        break;
                    case 9:                     /*断开*/
                        serialPort1.Read(bDatasHaveRead, 0, iPacketLen);
                        serialPortDisconnect(bDatasHaveRead);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                
            }
        }

        /*实时监测*/
        private void serialPortRealTimeDetectDataHandle(byte[] bDatasHaveRead)
        {
            // Runs a three-step cycle keyed on iProgressValue. Step 0 decodes an 8-byte status
            // frame with code 0x77 and calls ReadDirty. Step 1 reads the 8-byte 0xac reply into
            // bDirty and requests a boundary scan. Any other value decodes the 1090-byte 0xa4 scan
            // into ptsReal, calls ReadScanWord and returns to step 0. A frame that fails its check
            // leaves iProgressValue unchanged and resends the command in bsnd.
            try
            {
                if(iProgressValue == 0)
                {
                   // Copies the 8 bytes that start at the first 0xaa with at least 7 bytes after
                   // it; if there is no such byte, bTemp keeps its initial contents.
                   byte[] bTemp = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bTemp[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    // Byte 3 holds the shade flags in bits 0-2, then bRst, bNoZone and zones 1-3.
                    // Byte 2 holds zone 4 and the error and state flags, and its bit 3 is not
                    // read. Byte 5 bits 0-6 hold zones 5-11, and byte 4 bits 0-4 hold zones 12-16.
                    // Example: bTemp[3] = 0x41 sets bProtect1Shade and bZone2.
                    if (CheckData(bTemp) && bTemp[1] == 0x77)
                    {
                        bProtect1Shade = ((bTemp[3] & 0x01) == 1) ? true : false;
                        bProtect2Shade = ((bTemp[3] >> 1 & 0x01) == 1) ? true : false;
                        bProtect3Shade = ((bTemp[3] >> 2 & 0x01) == 1) ? true : false;
                        bRst = ((bTemp[3] >> 3 & 0x01) == 1) ? true : false;
                        bNoZone = ((bTemp[3] >> 4 & 0x01) == 1) ? true : false;
                        bZone1 = ((bTemp[3] >> 5 & 0x01) == 1) ? true : false;
                        bZone2 = ((bTemp[3] >> 6 & 0x01) == 1) ? true : false;
                        bZone3 = ((bTemp[3] >> 7 & 0x01) == 1) ? true : false;
                        bZone4 = ((bTemp[2] & 0x01) == 1) ? true : false;
                        bOSSDerr = ((bTemp[2] >> 1 & 0x01) == 1) ? true : false;
                        bCommunicating = ((bTemp[2] >> 2 & 0x01) == 1) ? true : false;
                        bConfig = ((bTemp[2] >> 4 & 0x01) == 1) ? true : false;
                        bEDMerr = ((bTemp[2] >> 5 & 0x01) == 1) ? true : false;
                        bSystemErr = ((bTemp[2] >> 6 & 0x01) == 1) ? true : false;
                        bZone5 = ((bTemp[5] & 0x01) == 1) ? true : false;
                        bZone6 = ((bTemp[5] >> 1 & 0x01) == 1) ? true : false;
                        bZone7 = ((bTemp[5] >> 2 & 0x01) == 1) ? true : false;
                        bZone8 = ((bTemp[5] >> 3 & 0x01) == 1) ? true : false;
                        bZone9 = ((bTemp[5] >> 4 & 0x01) == 1) ? true : false;
                        bZone10 = ((bTemp[5] >> 5 & 0x01) == 1) ? true : false;
                        bZone11 = ((bTemp[5] >> 6 & 0x01) == 1) ? true : false;
                        bZone12 = ((bTemp[4] & 0x01) == 1) ? true : false;
                        bZone13 = ((bTemp[4] >> 1 & 0x01) == 1) ? true : false;
                        bZone14 = ((bTemp[4] >> 2 & 0x01) == 1) ? true : false;
                        bZone15 = ((bTemp[4] >> 3 & 0x01) == 1) ? true : false;
                        bZone16 = ((bTemp[4] >> 4 & 0x01) == 1) ? true : false;

                        // The lowest-numbered active zone wins: with bZone2 and bZone5 both set,
                        // the result is 1. With no zone bit set, the result is -1.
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

                        // Set before ReadDirty so that the next reply reaches the 0xac branch.
                        iProgressValue = 1;
                        ReadDirty();

                    }
                    else
                    {
                        // Wrong or failed frame: flush both buffers and resend the last command
                        // from bsnd, staying at the same step.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(bsnd, 0, 8);
                    }
                }
                else if(iProgressValue == 1)
                {
                     byte[] bTemp = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bTemp[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }

                    if (CheckData(bTemp) && bTemp[1] == 0xac)
                    {
                        // Only 0x01 sets bDirty; any other value clears it.
                        if(bTemp[2] == 0x01)
                        {
                            bDirty = true;
                        }
                        else
                        {
                            bDirty = false;
                        }
                        // Step 2 expects the 1090-byte reply to the 0xa4 request that
                        // serialPortBoundaryScan writes.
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
                    byte[] bTemp = new byte[1090];
                    // Same search for a 1090-byte frame; the loop runs only when the buffer is
                    // longer than 1089 bytes, which the 1200-byte buffer from
                    // serialPort1_DataReceived is.
                    for (int i = 0; i < bDatasHaveRead.Length - 1089; i++)
                    {
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 1090; j++)
                            {
                                bTemp[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    if (CheckDataBoundary(bTemp) && bTemp[1] == 0xa4)
                    {
                        // Each distance m is a big-endian word from byte 6 on, and point i lies at
                        // i * dAngleResolution - 45 degrees. Example: for i = 0, bytes 0x03 0xE8
                        // give m = 1000, so X ≈ 707.1 and Y ≈ -707.1. The highest index read is 2
                        // * iPointCount + 5, so more than 542 points would run past the frame and
                        // end in the catch.
                        for (int i = 0,  m = 0; i < Program.iPointCount; i++)
                        {
                            m = bTemp[2 * i + 6] * 256 + bTemp[2 * i + 7];
                            ptsReal[i].X = (float)((m) * Math.Cos((i * Program.dAngleResolution - 45) * Math.PI / 180));       /*求点的X坐标*/
                            ptsReal[i].Y = (float)((m) * Math.Sin((i * Program.dAngleResolution - 45) * Math.PI / 180));       /*求点的Y坐标*/
                        }
                        // Back to step 0, so the next reply is decoded as a status frame again.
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
                // Mode 2 makes later replies be read and dropped. The message is shown on the UI
                // thread through Invoke, which waits for the delegate to return.
                iCommunictionMode = 2;
                myDelegateWithoutParameter = delegate
                {
                    MessageBox.Show("实时监测数据异常！");
                };
                this.Invoke(myDelegateWithoutParameter);
            }
        }

        /*串口读取边界数据*/
        private bool serialPortBoundaryScanDataHandle(byte[] bDatasHaveRead)
        {
            // Decodes a 1090-byte 0xa4 boundary frame into ptsScan, repaints picMain on the UI
            // thread and requests the next scan, so mode 6 keeps scanning without stopping.
            // Returns false on both the decoded and the retry path, and true only after an
            // exception, when it also drops to mode 2 and calls InitTools.
            try
            {
                byte[] bTemp = new byte[1090];
                for (int i = 0; i < bDatasHaveRead.Length - 1089; i++)
                {
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        for (int j = 0; j < 1090; j++)
                        {
                            bTemp[j] = bDatasHaveRead[i + j];
                        }
                        break;
                    }
                }
                if (CheckDataBoundary(bTemp) && bTemp[1] == 0xa4)
                {
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        // Same conversion as the real-time path: a big-endian distance from bytes
                        // 2i+6 and 2i+7, at an angle starting from -45 degrees.
                        ptsScan[i].X = (float)((bTemp[2 * i + 6] * 256 + bTemp[2 * i + 7]) * Math.Cos((i * Program.dAngleResolution - 45) * Math.PI / 180));       /*求点的X坐标*/
                        ptsScan[i].Y = (float)((bTemp[2 * i + 6] * 256 + bTemp[2 * i + 7]) * Math.Sin((i * Program.dAngleResolution - 45) * Math.PI / 180));       /*求点的Y坐标*/
                    }
                    myDelegateWithoutParameter = delegate ()
                    {
                        picMain.Invalidate();                     /*绘制点*/
                    };
                    // Invoke runs Invalidate on the UI thread before the next request is written.
                    this.Invoke(myDelegateWithoutParameter);
                    serialPortBoundaryScan();
                    return false;
                }
                else
                {
                    // Frame rejected: flush and resend the previous command from bsnd.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The delegate sets iCommunictionMode to 2 on the UI thread, only after the
                // message box is closed.
                myDelegateWithoutParameter = delegate ()
                {
                    MessageBox.Show(ex.Message);
                    iCommunictionMode = 2;
                    InitTools();
                };
                this.Invoke(myDelegateWithoutParameter);
                return true;
            }
        }
        /*扫描边界*/
        private void serialPortBoundaryScan()
        {
            try
            {
                // Sends the 0xa4 request for points 0 to iPointCount - 1. The counters are reset
                // so that counting starts from this send, and the buffers are flushed first so
                // stale bytes are not taken as the reply.
                iSendCount = 0;
                iTimesToBreak = 0;
                serialPort1.DiscardOutBuffer();
                serialPort1.DiscardInBuffer();
                byte[] bTemp = new byte[6];
                byte[] bcheck = new byte[2];
                bTemp[0] = 0xaa;
                bTemp[1] = 0xa4;
                bTemp[2] = 0x00;
                bTemp[3] = 0x00;
                // End index as a big-endian word: with 541 points, 540 = 0x021C gives the bytes
                // 0x02 and 0x1C.
                bTemp[4] = (byte)((Program.iPointCount - 1) >> 8);
                bTemp[5] = (byte)(Program.iPointCount - 1);
                // bsnd keeps this command so the reply handlers can resend it after a bad frame.
                // The checksum covers only the six header bytes and fills bytes 6 and 7.
                bTemp.CopyTo(bsnd, 0);
                bcheck = ps.DoCheckSum(bTemp);
                bsnd[6] = bcheck[0];
                bsnd[7] = bcheck[1];
                serialPort1.Write(bsnd, 0, 8);
            }
            catch
            {
            }
        }
        /*扫描最小轮廓*/
        private bool serialPortMiniBoundaryScan(byte[] bDatasHaveRead)
        {
            // Steps through the minimum-contour exchange by iProgressValue. Step 0 waits for the
            // 0xa6 acknowledgement and requests the 0xa8 read. Step 1 stores each 0xa8 boundary
            // frame and requests another. Any other value waits for the 0xa9 acknowledgement,
            // which ends the exchange in mode 2. Returns true only if an exception was caught.
            try
            {
                if (iProgressValue == 0)
                {
                    byte[] bTemp = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bTemp[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    if (CheckData(bTemp) && bTemp[1] == 0xa6)
                    {
                        // Advanced before sending, so that case 5 waits for the 1090-byte reply
                        // and this method handles it in the boundary branch.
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
                    byte[] bTemp = new byte[1090];
                    for (int i = 0; i < bDatasHaveRead.Length - 1089; i++)
                    {
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 1090; j++)
                            {
                                bTemp[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    if (CheckDataBoundary(bTemp) && bTemp[1] == 0xa8)
                    {
                        // iProgressValue stays at 1 here, so each accepted frame triggers another
                        // 0xa8 request. SerializeNow runs on the UI thread through Invoke before
                        // that request is written.
                        serialPortGetMinBoundary(bTemp);
                        bPointsEdited = true;
                        myDelegateWithoutParameter = delegate () { SerializeNow(); };
                        this.Invoke(myDelegateWithoutParameter);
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
                    byte[] bTemp = new byte[8];
                    for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                    {
                        if (bDatasHaveRead[i] == 0xaa)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                bTemp[j] = bDatasHaveRead[i + j];
                            }
                            break;
                        }
                    }
                    if (CheckData(bTemp) && bTemp[1] == 0xa9)
                    {
                        iCommunictionMode = 2;                     /*无需处理解码端发来的数据*/
                        bPointsEdited = true;
                        // The status text, InitTools and SerializeNow run on the UI thread; the
                        // mode is switched first, so bytes arriving meanwhile are read and
                        // dropped.
                        myDelegateWithoutParameter = delegate ()
                        {
                            tspScan.Text = "扫描最小轮廓";
                            InitTools();
                            SerializeNow();
                        };
                        this.Invoke(myDelegateWithoutParameter);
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
                myDelegateWithoutParameter = delegate ()
                {
                    MessageBox.Show("最小轮廓扫描异常！");
                    iCommunictionMode = 2;
                    InitTools();
                };
                this.Invoke(myDelegateWithoutParameter);
                return true;
            }
        }
        /*处理最小轮廓字节数组*/
        private void serialPortGetMinBoundary(byte[] bDatasHaveRead)
        {
            // Converts the iPointCount distances of a 0xa8 frame into screen points for the field
            // chosen by iFieldSelected: 0 fills pProtectField, 1 fills pAlarmField, and any other
            // value fills pProtectZone3. Each distance is capped by a limit that depends on
            // iDeviceType and iOperateMode, and then PhysicsToScreen is applied. The frame header
            // is not checked here; the caller checks it first.
            try
            {
                int m = 0;
                PointF ptemp;
                for (int i = 0; i < Program.iPointCount ;i++)
                {
                    m = bDatasHaveRead[2 * i + 6] * 256 + bDatasHaveRead[2 * i + 7];
                    // Field 0 cap: 1000 when iDeviceType is 170, otherwise 300. Example: device
                    // 170 with m = 1500 gives 1000.
                    if (iFieldSelected == 0)
                    {
                        if (iDeviceType == 170)
                        {
                            if (m > 1000) m = 1000;
                        }
                        else
                        {
                            if (m > 300) m = 300;
                        }
                        ptemp = new PointF((float)(m * Math.Cos((i * Program.dAngleResolution - 45) * Math.PI / 180)), (float)((m) * Math.Sin((i * Program.dAngleResolution - 45) * Math.PI / 180)));
                        pProtectField[i] = PhysicsToScreen(ptemp);
                    }
                    else if (iFieldSelected == 1)
                    {
                        // Field 1 cap: device 170 allows 2000 in operate modes 0 and 2 and 1000
                        // otherwise; other devices allow 600 in mode 0 and 300 otherwise.
                        if (iDeviceType == 170)
                        {
                            if (iOperateMode == 0 || iOperateMode == 2)
                            {
                                if (m > 2000) m = 2000;
                            }
                            else
                            {
                                if (m > 1000) m = 1000;
                            }
                        }
                        else
                        {
                            if (iOperateMode == 0)
                            {
                                if (m > 600) m = 600;
                            }
                            else
                            {
                                if (m > 300) m = 300;
                            }
                        }
                        ptemp = new PointF((float)(m * Math.Cos((i * Program.dAngleResolution - 45) * Math.PI / 180)), (float)(m * Math.Sin((i * Program.dAngleResolution - 45) * Math.PI / 180)));
                        pAlarmField[i] = PhysicsToScreen(ptemp);
                    }
                    else
                    {
                        // Third-field cap: 3000 in operate mode 2 and 1000 in mode 3; in any other
                        // mode m is used without a cap.
                        if (iOperateMode == 2)
                        {
                            if (m > 3000) m = 3000;
                        }
                        else if (iOperateMode == 3)
                        {
                            if (m > 1000) m = 1000;
                        }
                        ptemp = new PointF((float)(m * Math.Cos((i * Program.dAngleResolution - 45) * Math.PI / 180)), (float)(m * Math.Sin((i * Program.dAngleResolution - 45) * Math.PI / 180)));
                        pProtectZone3[i] = PhysicsToScreen(ptemp);
                    }

                }

            }
            catch
            {
                myDelegateWithoutParameter = delegate ()
                {
                    MessageBox.Show("最小轮廓数据处理异常");
                };
                this.Invoke(myDelegateWithoutParameter);
            }
        }
        /*读取最小轮廓边界*/
        private void serialPortReadMiniBoundary()
        {
            try
            {
                // Builds the 0xa8 read command for points 0 to iPointCount - 1 in the same layout
                // as serialPortBoundaryScan and stores it in bsnd for retries; the buffers are
                // flushed just before the write.
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bTemp = new byte[6];
                byte[] bcheck = new byte[2];
                bTemp[0] = 0xaa;
                bTemp[1] = 0xa8;
                bTemp[2] = 0x00;
                bTemp[3] = 0x00;
                bTemp[4] = (byte)((Program.iPointCount - 1) >> 8);
                bTemp[5] = (byte)(Program.iPointCount - 1);
                bTemp.CopyTo(bsnd, 0);
                bcheck = ps.DoCheckSum(bTemp);
                bsnd[6] = bcheck[0];
                bsnd[7] = bcheck[1];
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
            }
            catch
            {

            }

        }
        /*读取操作模式码*/
        private void serialPortReadOperateMode()
        {
            try
            {
                // Sends the 0xa5 command with bytes 2 and 3 set to 0x00 0x44, while bytes 4 and 5
                // stay zero from the allocation. Unlike the other builders, it does not flush the
                // port buffers before writing.
                iSendCount = 0;
                iTimesToBreak = 0;

                byte[] bTemp = new byte[2];
                byte[] bChecksum = new byte[6];
                bChecksum[0] = 0xaa;
                bChecksum[1] = 0xa5;
                bChecksum[2] = 0x00;
                bChecksum[3] = 0x44;
                bChecksum.CopyTo(bsnd, 0);
                bTemp = ps.DoCheckSum(bChecksum);
                bsnd[6] = bTemp[0];
                bsnd[7] = bTemp[1];
                serialPort1.Write(bsnd, 0, 8);
            }
            catch (Exception)
            {
            }
        }
        /*上传防护区边界*/
        private void serialPortUploadProtectZone(int iZoneGroup, int iProtectZone)
        {
            try
            {
                // Requests one 1082-byte zone area: iZoneGroup picks the group, and iProtectZone
                // picks zone 1, zone 2, or zone 3 for any other value. Each group spans 3 * 1082 =
                // 3246 bytes. Within group 1, zone 1 starts at 1024, zone 2 at 2106 and zone 3 at
                // 3188, and each end address is start + 1081.
                iSendCount = 0;
                iTimesToBreak = 0;

                byte[] bTemp = new byte[8];
                byte[] bcheck = new byte[2];
                bTemp[0] = 0xaa;
                // The code byte is iZoneGroup * 16 + 7 truncated to a byte, with fixed values for
                // groups 7, 10 and 16. For group 7 the formula would give 0x77, the code the
                // real-time handler treats as a status frame.
                if (iProtectZone == 1)          /*防护区1*/
                {
                    if (iZoneGroup == 7)
                    {
                        bTemp[1] = 0x76;
                    }
                    else if (iZoneGroup == 10)
                    {
                        bTemp[1] = 0x93;
                    }
                    else if (iZoneGroup == 16)
                    {
                        bTemp[1] = (byte)0x07;
                    }
                    else
                    {
                        bTemp[1] = (byte)(iZoneGroup * 16 + 7);
                    }
                    // Example: group 2 starts at 1024 + 3246 = 4270 = 0x10AE and ends at 5351 =
                    // 0x14E7. For groups 1 to 16 the largest end, 52959 for zone 3 of group 16,
                    // still fits in two bytes.
                    bTemp[2] = (byte)((1024 + (iZoneGroup - 1) * 1082 * 3) >> 8);
                    bTemp[3] = (byte)(1024 + (iZoneGroup - 1) * 1082 * 3);
                    bTemp[4] = (byte)((1024 + (iZoneGroup - 1) * 1082 * 3 + 1081) >> 8);
                    bTemp[5] = (byte)(1024 + (iZoneGroup - 1) * 1082 * 3 + 1081);
                    // The checksum is taken over the 8-byte array, whose bytes 6 and 7 are still
                    // zero at this point, before the header is copied into bsnd.
                    bcheck = ps.DoCheckSum(bTemp);
                    bTemp.CopyTo(bsnd, 0);
                    bsnd[6] = bcheck[0];
                    bsnd[7] = bcheck[1];
                }
                else if (iProtectZone == 2)       /*防护区2*/
                {
                    // Zone 2 uses iZoneGroup * 16 + 8; for group 10 that would be 0xa8, the code
                    // the minimum-contour handler expects for boundary frames, so group 10 takes
                    // 0x94.
                    if (iZoneGroup == 10)
                    {
                        bTemp[1] = 0x94;
                    }
                    else if (iZoneGroup == 16)
                    {
                        bTemp[1] = 0x08;
                    }
                    else
                    {
                        bTemp[1] = (byte)(iZoneGroup * 16 + 8);
                    }
                    bTemp[2] = (byte)((2106 + (iZoneGroup - 1) * 1082 * 3) >> 8);
                    bTemp[3] = (byte)(2106 + (iZoneGroup - 1) * 1082 * 3);
                    bTemp[4] = (byte)((2106 + (iZoneGroup - 1) * 1082 * 3 + 1081) >> 8);
                    bTemp[5] = (byte)(2106 + (iZoneGroup - 1) * 1082 * 3 + 1081);
                    bcheck = ps.DoCheckSum(bTemp);
                    bTemp.CopyTo(bsnd, 0);
                    bsnd[6] = bcheck[0];
                    bsnd[7] = bcheck[1];
                }
                else                  /*防护区3*/
                {
                    // Zone 3 uses iZoneGroup * 16 + 9; for group 10 that would be 0xa9, the
                    // minimum-contour end acknowledgement, so group 10 takes 0x96.
                    if (iZoneGroup == 10)
                    {
                        bTemp[1] = 0x96;
                    }
                    else if (iZoneGroup == 16)
                    {
                        bTemp[1] = 0x09;
                    }
                    else
                    {
                        bTemp[1] = (byte)(iZoneGroup * 16 + 9);
                    }
                    bTemp[2] = (byte)((3188 + (iZoneGroup - 1) * 1082 * 3) >> 8);
                    bTemp[3] = (byte)(3188 + (iZoneGroup - 1) * 1082 * 3);
                    bTemp[4] = (byte)((3188 + (iZoneGroup - 1) * 1082 * 3 + 1081) >> 8);
                    bTemp[5] = (byte)(3188 + (iZoneGroup - 1) * 1082 * 3 + 1081);
                    bcheck = ps.DoCheckSum(bTemp);
                    bTemp.CopyTo(bsnd, 0);
                    bsnd[6] = bcheck[0];
                    bsnd[7] = bcheck[1];
                }
                // The buffers are cleared before writing, so leftover bytes cannot be read as part
                // of the 1086-byte reply.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
            }
            catch
            {
                // Only exceptions from building or writing the command reach this handler.
                MessageBox.Show("读取防护区边界异常");
            } 
        }
    }
}
