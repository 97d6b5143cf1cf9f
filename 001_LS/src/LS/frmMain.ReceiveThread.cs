/*
 * Runs the form's serial-link protocol as a state machine keyed on iCommunictionMode, with states
 * 0 to 9 covering idle, handshake, parameter transfer, scans, live detection and disconnect. The
 * same state machine has two drivers: ReceiveAndSendThread loops on a background thread and
 * reaches the UI through Invoke, while timer4_Tick does one pass per tick and touches the UI
 * directly. Both drivers share iSendCount (passes since the last send), iTimesToBreak (resends so
 * far), iCount (wait steps) and bsnd, the last command frame, which is written again on every
 * timeout. The reply handlers, such as serialPortBuildConnection and serialPortDisconnect, tell
 * the background loop whether to stop. The file also holds the operating-mode radio button
 * handlers, Escape cancelling of a shape being drawn, and Dispose.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO.Ports;
using System.Drawing.Drawing2D;

namespace LS
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks a read buffer for the device's answer to a disconnect request. If the answer is
        /// confirmed, it closes the port and resets the UI, then returns true so the background
        /// loop stops. Otherwise it resends the request and returns false so polling goes on.
        /// </summary>
        bool serialPortDisconnect(byte[] bDatasHaveRead)
        {
            bool bResult;
            byte[] bDatasMeetReq;
            int i, j;
            try
            {
                // Holds the first 8-byte frame that starts with 0xAA. If no 0xAA start byte is
                // found, it stays zero-filled and CheckData judges that frame.
                bDatasMeetReq = new byte[8];
                // The bound Length - 7 keeps the eight bytes copied from index i inside the
                // buffer. With the 4096-byte buffers the callers pass in, the last start index
                // tried is 4088.
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        for (j = 0; j < 8; j++)
                        {
                            bDatasMeetReq[j] = bDatasHaveRead[i + j];
                        }
                        break;
                    }
                }
                // A frame that passes CheckData counts as the acknowledgement, and so does a frame
                // whose command byte at index 1 is 0xEE.
                if (CheckData(bDatasMeetReq) || bDatasMeetReq[1] == 0xEE)
                {
                    // Mode 0 makes both drivers treat the link as idle from their next pass on.
                    iCommunictionMode = 0;
                    serialPort1.Close();
                    strRadarSerialPortName = "";
                    // The UI refresh and the message go through Invoke because this method is also
                    // called from the background thread. The lambda's true becomes this method's
                    // result and ends that thread's loop.
                    myDelegateWithReturnValue = new DelegateWithReturnValue(() =>
                   {
                       InitTools();
                       MessageBox.Show("设备已断开！");
                       return true;
                   });
                    bResult = (bool)Invoke(myDelegateWithReturnValue);
                }
                else
                {
                    // No valid reply: stale input and pending output are flushed and the command
                    // in bsnd is sent again. iSendCount is not reset here, so the caller's timeout
                    // count keeps running toward the next retry.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                    bResult = false;
                }
            }
            catch (Exception)
            {
                // An exception shows a failure message and returns false. The loop keeps polling,
                // and its retry limit decides when to give up.
                myDelegateWithReturnValue = new DelegateWithReturnValue(() =>
               {
                   MessageBox.Show("设备断开异常！");
                   return false;
               });
                bResult = (bool)Invoke(myDelegateWithReturnValue);
            }
            return bResult;
        }
        /// <summary>
        /// Handles replies during connection set-up. It returns true when the background loop
        /// should stop: the user rejects the type change, the device is unsupported, or an
        /// exception occurs. It returns false to keep the loop running, which includes every
        /// successful path, since the loop then idles in mode 2.
        /// </summary>
        bool serialPortBuildConnection(byte[] bDatasHaveRead)
        {
            bool bResult;
            byte[] bDatasMeetReq;
            int i, j;
            byte[] bCheckSum;
            byte[] bSend;
            try
            {
                // The frame search is the same as in serialPortDisconnect: the first 0xAA byte
                // within Length - 7 starts the 8-byte frame, and the frame stays zero-filled if
                // none is found.
                bDatasMeetReq = new byte[8];
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    if (bDatasHaveRead[i] == 0xAA)
                    {
                        for (j = 0; j < 8; j++)
                        {
                            bDatasMeetReq[j] = bDatasHaveRead[i + j];
                        }
                        break;
                    }
                }
                // Frames that fail CheckData skip every branch below and go to the resend at the
                // end.
                if (CheckData(bDatasMeetReq))
                {
                    // Command byte 0xBB opens the handshake. The reply is a check-code frame that
                    // the device must answer with command 0xA5.
                    if (bDatasMeetReq[1] == 0xBB)
                    {
                        //1. 发校验码
                        iSendCount = 0;
                        // Both counters restart so the device gets a full timeout window to answer
                        // the new frame.
                        iTimesToBreak = 0;
                        // The frame is built as six bytes AA A5 00 50 00 00, because unset array
                        // bytes stay zero. These six are copied into the head of bsnd, and the two
                        // checksum bytes from ps.DoCheckSum over them go to bsnd[6] and bsnd[7].
                        // That makes the 8-byte frame that is written now and resent on timeouts.
                        bCheckSum = new byte[2];
                        bSend = new byte[6];
                        bSend[0] = 0xAA;
                        bSend[1] = 0xA5;
                        bSend[3] = 0x50;
                        bSend.CopyTo(bsnd, 0);
                        bCheckSum = ps.DoCheckSum(bSend);
                        bsnd[6] = bCheckSum[0];
                        bsnd[7] = bCheckSum[1];
                        serialPort1.Write(bsnd, 0, 8);
                        // False keeps the loop reading until the 0xA5 answer arrives.
                        bResult = false;
                    }
                    else if (bDatasMeetReq[1] == 0xA5)
                    {
                        // Byte 5 of the 0xA5 answer carries the device type code. Only 0xAA and
                        // 0x3A are accepted; any other value goes to the unsupported-device
                        // branch.
                        if (bDatasMeetReq[5] == 0xAA)
                        {
                            //2.收到LSPD-LS的响应后，建立通信
                            iSendCount = 0;
                            iTimesToBreak = 0;
                            // When the reported code equals iDeviceType, the current project
                            // already fits the device. The link moves straight to mode 2
                            // (connected, idle) without touching user data.
                            if (iDeviceType == 0xAA)
                            {
                                iCommunictionMode = 2;
                                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    InitTools();
                                    MessageBox.Show("设备连接成功！");
                                });
                                // Invoke blocks until the message box is closed. The false result
                                // then keeps the loop alive, idling in mode 2.
                                Invoke(myDelegateWithoutParameter);
                                bResult = false;
                            }
                            else
                            {
                                // Type mismatch: switching requires the user's consent, because
                                // accepting rebuilds the project and discards current edits.
                                strRadarSerialPortName = "";
                                // The writable subkey under HKEY_LOCAL_MACHINE is opened before
                                // the prompt, so this runs even if the user declines. An exception
                                // thrown here, such as denied write access, lands in the catch at
                                // the end, which ends the connection attempt.
                                RegistryKey soft = Registry.LocalMachine.OpenSubKey("SoftWare", true);
                                RegistryKey lspdKey = soft.CreateSubKey("LSPD-LS");

                                string strOpenProject = "是否匹配LSPD-LS？";
                                string strDisplay = "";
                                // The prompt text is the current device-type string followed by
                                // the question and a warning that a new project will replace the
                                // current one.
                                strDisplay = strCurDevType + "，" + strOpenProject + "\n（匹配后将建新项目，当前编辑将清空！）";

                                myDelegateWithReturnValue = new DelegateWithReturnValue(() =>
                                {
                                    // Yes reinitialises user data, reloads the configuration from
                                    // ps, enters mode 2 and persists iDeviceType, then returns
                                    // false so the loop idles. No sets mode 0, closes the
                                    // connection and returns true, which ends the loop.
                                    if (DialogResult.Yes == MessageBox.Show(this, strDisplay, "设备类型匹配提示！", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                    {
                                        InitialUserData();
                                        GetConfiguration(ps);
                                        iCommunictionMode = 2;
                                        InitTools();
                                        AllViewWindowsRefresh();
                                        // Storing the value as a DWORD under the subkey keeps the
                                        // device type across runs.
                                        lspdKey.SetValue("iDeviceType", iDeviceType, RegistryValueKind.DWord); //注册表中记录此设备类型
                                        return false;
                                    }
                                    else
                                    {
                                        iCommunictionMode = 0;
                                        ConnectionClose();
                                        InitTools();
                                        MessageBox.Show("设备连接失败！");
                                        return true;
                                    }
                                });
                                bResult = (bool)Invoke(myDelegateWithReturnValue);
                            }
                        }
                        else if (bDatasMeetReq[5] == 0x3A)
                        {
                            //2.收到LSPD_LED的响应后，建立通信
                            iSendCount = 0;
                            iTimesToBreak = 0;
                            // This is the same match check as the 0xAA branch, for device code
                            // 0x3A.
                            if (iDeviceType == 0x3A)
                            {
                                iCommunictionMode = 2;
                                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    InitTools();
                                    MessageBox.Show(this, "设备连接成功！");
                                });
                                Invoke(myDelegateWithoutParameter);
                                bResult = false;
                            }
                            else
                            {
                                // Mismatch with a 0x3A device. The flow is the same as the 0xAA
                                // branch, including opening the registry key before the prompt.
                                strRadarSerialPortName = "";
                                RegistryKey soft = Registry.LocalMachine.OpenSubKey("SoftWare", true);
                                RegistryKey lspdKey = soft.CreateSubKey("LSPD-LS");

                                string strOpenProject = "是否匹配LSPD-LED？";
                                string strDisplay = "";
                                strDisplay = strCurDevType + "，" + strOpenProject + "\n（匹配后将建新项目，当前编辑将清空！）";

                                myDelegateWithReturnValue = new DelegateWithReturnValue(() =>
                                {
                                    if (DialogResult.Yes == MessageBox.Show(this, strDisplay, "设备类型匹配提示！", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                    {
                                        InitialUserData();
                                        // Unlike the 0xAA branch, ps.iDeviceType is set to 0x3A
                                        // before GetConfiguration, so the rebuilt configuration
                                        // uses that type.
                                        ps.iDeviceType = 0x3A;
                                        GetConfiguration(ps);
                                        iCommunictionMode = 2;
                                        InitTools();
                                        AllViewWindowsRefresh();
                                        lspdKey.SetValue("iDeviceType", iDeviceType, RegistryValueKind.DWord); //注册表中记录此设备类型
                                        MessageBox.Show("设备连接成功！");
                                        return false;
                                    }
                                    else
                                    {
                                        // Declining ends the attempt: mode 0, connection closed,
                                        // and true returned so the background loop exits.
                                        iCommunictionMode = 0;
                                        ConnectionClose();
                                        InitTools();
                                        MessageBox.Show("设备连接失败！");
                                        return true;
                                    }
                                });
                                bResult = (bool)Invoke(myDelegateWithReturnValue);
                            }
                        }
                        else
                        {
                            // Unknown device code: counters are cleared, the link is closed and
                            // true is returned so the loop stops.
                            iSendCount = 0;
                            iTimesToBreak = 0;
                            iCommunictionMode = 0;
                            ConnectionClose();
                            myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                           {
                               InitTools();
                               MessageBox.Show("该软件不适用于此类型设备！");
                           });
                            Invoke(myDelegateWithoutParameter);
                            bResult = true;
                        }
                    }
                    else
                    {
                        // A frame that passes the checksum but has a command byte other than 0xBB
                        // or 0xA5 goes to CommunicationEstablished, and the loop continues.
                        CommunicationEstablished();
                        bResult = false;
                    }
                }
                else
                {
                    // On a checksum failure, buffers are flushed and the last frame in bsnd is
                    // resent. iSendCount is left alone, so repeated bad replies still count toward
                    // the timeout.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                    bResult = false;
                }
            }
            catch (Exception)
            {
                // Any exception clears the stored port name, sets mode 0 and refreshes the tools
                // on the UI thread. It returns true so the background loop ends.
                strRadarSerialPortName = "";
                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                {
                    MessageBox.Show("建立连接异常！");
                    iCommunictionMode = 0;
                    InitTools();
                });
                Invoke(myDelegateWithoutParameter);
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Switches to operating mode 1 after the user confirms. The buttons rbOperateMode1 to
        /// rbOperateMode4 correspond to iOperateMode values 0 to 3.
        /// </summary>
        private void rbOperateMode2_Click(object sender, System.EventArgs e)
        {
            // Clicking the button for the mode already in force does nothing.
            if (iOperateMode != 1)
            {
                if (MessageBox.Show("改变工作模式，所有已配置的防护区将重置！是否继续改变工作模式？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Zones are reset before the mode changes. Both the form field and ps get the
                    // new value, so GetConfiguration(ps) rebuilds for mode 1 before InitTools
                    // refreshes the toolbars.
                    afterChangeOperateModeProtectZoneInitial();
                    iOperateMode = 1;
                    ps.iOperateMode = 1;
                    // Only this handler moves a field selection of 2 back to 0; the mode 2 and 3
                    // handlers keep iFieldSelected as it is.
                    if (iFieldSelected == 2)
                        iFieldSelected = 0;
                    GetConfiguration(ps);
                    InitTools();
                }
                else
                {
                    // On No, the click has already checked this button, so the button for the
                    // unchanged iOperateMode is checked again. Any value other than 0 or 2 checks
                    // rbOperateMode4.
                    if (iOperateMode == 0)
                    {
                        rbOperateMode1.Checked = true;
                    }
                    else if (iOperateMode == 2)
                    {
                        rbOperateMode3.Checked = true;
                    }
                    else
                    {
                        rbOperateMode4.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same confirm-or-revert flow for operating mode 2, without touching iFieldSelected.
        /// </summary>
        private void rbOperateMode3_Click(object sender, System.EventArgs e)
        {
            if (iOperateMode != 2)
            {
                // Confirming resets all configured zones, as the warning text says. Then the mode
                // is written to both the field and ps before the configuration is rebuilt.
                if (MessageBox.Show("改变工作模式，所有已配置的防护区将重置！是否继续改变工作模式？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    afterChangeOperateModeProtectZoneInitial();
                    iOperateMode = 2;
                    ps.iOperateMode = 2;
                    GetConfiguration(ps);
                    InitTools();
                }
                else
                {
                    // Declining re-checks the button for the current mode. Any value other than 0
                    // or 1 checks rbOperateMode4.
                    if (iOperateMode == 0)
                    {
                        rbOperateMode1.Checked = true;
                    }
                    else if (iOperateMode == 1)
                    {
                        rbOperateMode2.Checked = true;
                    }
                    else
                    {
                        rbOperateMode4.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same confirm-or-revert flow for operating mode 3.
        /// </summary>
        private void rbOperateMode4_Click(object sender, System.EventArgs e)
        {
            if (iOperateMode != 3)
            {
                if (MessageBox.Show("改变工作模式，所有已配置的防护区将重置！是否继续改变工作模式？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    afterChangeOperateModeProtectZoneInitial();
                    iOperateMode = 3;
                    ps.iOperateMode = 3;
                    GetConfiguration(ps);
                    InitTools();
                }
                else
                {
                    // Declining re-checks the button for the current mode. Any value other than 0
                    // or 1 checks rbOperateMode3.
                    if (iOperateMode == 0)
                    {
                        rbOperateMode1.Checked = true;
                    }
                    else if (iOperateMode == 1)
                    {
                        rbOperateMode2.Checked = true;
                    }
                    else
                    {
                        rbOperateMode3.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Background loop that polls the serial port and acts on iCommunictionMode until a handler
        /// asks it to stop or the retry limit is reached. Each timed-out mode flushes the port and
        /// resends bsnd. The per-mode handlers receive the bytes read in each pass.
        /// </summary>
        private void ReceiveAndSendThread()
        {
            try
            {
                // bResult turns true only when a handler returns true or more than five resends
                // have failed.
                bool bResult = false;
                while (!bResult)
                {
                    // iSendCount counts passes since the last resend or reset. Starting from 0,
                    // passes 1 to 10 try to read a reply, and pass 11 resends and adds one to
                    // iTimesToBreak.
                    iSendCount++;

                    // A fresh zero-filled buffer on every pass means handlers never see bytes from
                    // earlier passes. Any part that was not read stays zero.
                    byte[] bDatasHaveRead = new byte[4096];
                    // This is a snapshot of the bytes waiting; the wait loops below refresh it.
                    int length = serialPort1.BytesToRead;
                    switch (iCommunictionMode)
                    {
                        case 0://通信状态 - 未通信
                            break;
                        case 1://通信状态 - 建立通信过程
                            // Handshake timeout: both buffers are flushed and the check-code frame
                            // in bsnd is sent again, which counts as one retry.
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8); //3.超时后，判断不兼容，触发：重新发送校验码
                            }
                            else
                            {
                                // Waits in 10 ms steps, up to 10 steps, for at least one 8-byte
                                // frame. iCount is a field, so it is reset right after, letting
                                // the next wait start from zero.
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    length = serialPort1.BytesToRead;
                                    iCount++;
                                }
                                iCount = 0;

                                // Reads what has arrived, even if fewer than 8 bytes, capped at
                                // 4096. Anything beyond the cap stays in the port buffer for a
                                // later pass.
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                // The handshake handler's result can end this loop, for example
                                // when the device type is rejected.
                                bResult = serialPortBuildConnection(bDatasHaveRead);//4.检查响应，判断类型是否兼容
                            }
                            break;
                        case 2://通信状态 - 通信建立 - 可用，未上电
                            // Connected and idle: the loop sleeps 10 ms and holds both counters at
                            // zero, so idle time never counts toward a timeout.
                            Thread.Sleep(10);
                            iSendCount = 0;
                            iTimesToBreak = 0;
                            break;
                        case 3://通信状态 - 读取参数 - LSPD-LS 自动上电
                            // Mode 3 pauses 100 ms once per pass while bShow is false. Modes 4 and
                            // 7 instead block until it becomes true.
                            if (!bShow) Thread.Sleep(100);
                            if (iSendCount > 10)  //超时发重发
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardOutBuffer();
                                serialPort1.DiscardInBuffer();
                                // The resend length depends on iProgressValue. For operating modes
                                // 0 and 1, values 19 to 50 resend 1086 bytes and all others resend
                                // 8. For modes 2 and 3 the long range is 19 to 66. For example,
                                // iProgressValue 60 resends 1086 bytes in mode 2 but 8 in mode 1.
                                // A 1086-byte write requires bsnd to be at least that long.
                                if (iOperateMode == 0 || iOperateMode == 1)
                                {
                                    if (iProgressValue < 19)
                                    {
                                        serialPort1.Write(bsnd, 0, 8);
                                    }
                                    else if (iProgressValue < 51)
                                    {
                                        serialPort1.Write(bsnd, 0, 1086);
                                    }
                                    else
                                    {
                                        serialPort1.Write(bsnd, 0, 8);
                                    }
                                }
                                else
                                {
                                    if (iProgressValue < 19)
                                    {
                                        serialPort1.Write(bsnd, 0, 8);
                                    }
                                    else if (iProgressValue < 67)
                                    {
                                        serialPort1.Write(bsnd, 0, 1086);
                                    }
                                    else
                                    {
                                        serialPort1.Write(bsnd, 0, 8);
                                    }
                                }
                            }
                            else  //未超时
                            {
                                // In mode 3 replies are only awaited as 8-byte frames, up to 10
                                // steps of 10 ms.
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                // The reply goes to one of two download handlers, chosen by
                                // operating mode, with the same 0/1 versus 2/3 split as the resend
                                // lengths.
                                if (iOperateMode == 0 || iOperateMode == 1)
                                {
                                    serialPortDownload1(bDatasHaveRead);
                                }
                                else
                                {
                                    serialPortDownload2(bDatasHaveRead);
                                }
                            }
                            break;
                        // Mode 4 first blocks in 100 ms steps until bShow is true, so its timeout
                        // count only advances once that flag is set.
                        case 4://通信状态 - 读取参数 - 不自动上电
                            while (!bShow) Thread.Sleep(100);
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                // Below progress 67 replies are 8-byte frames. From 67 on, the
                                // loop waits up to 10 steps of 100 ms for a 1086-byte block.
                                if (iProgressValue < 67)
                                {
                                    while (length < 8 && iCount < 10)
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (length < 1086 && iCount < 10)
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                serialPortUpload(bDatasHaveRead);
                            }
                            break;
                        // Mini boundary scan: progress values 0 and 2 expect 8-byte frames, and
                        // all others wait up to about a second for 1090 bytes.
                        case 5://通信状态 - 迷你边界扫描
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                if (iProgressValue == 0 || iProgressValue == 2)
                                {
                                    while (length < 8 && iCount < 10)
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    // 1090-byte replies get 100 ms steps instead of 10 ms, giving
                                    // up to 1 s per pass for the larger block.
                                    while (length < 1090 && iCount < 10)
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                serialPortMiniBoundaryScan(bDatasHaveRead);
                            }
                            break;
                        // Full boundary scan always waits for a 1090-byte block before handing the
                        // buffer on.
                        case 6://通信状态 - 边界扫描
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                while (length < 1090 && iCount < 10)
                                {
                                    Thread.Sleep(100);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                serialPortBoundaryScanDataHandle(bDatasHaveRead);
                            }
                            break;
                        // Mode 7 blocks on bShow like mode 4 and uses the same 67 threshold and
                        // 1086-byte block size, but passes the data to the real-time detection
                        // configuration reader.
                        case 7://通信状态 - 通信建立 - LSPD-LED 上电读参
                            while (!bShow) Thread.Sleep(100);
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                if (iProgressValue < 67)
                                {
                                    while (length < 8 && iCount < 10)
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (length < 1086 && iCount < 10)
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                serialPortRealTimeDetectReadConfig(bDatasHaveRead);
                            }
                            break;
                        // Real-time detection: progress values 0 and 1 expect 8-byte frames, and
                        // all others expect 1090-byte blocks.
                        case 8://通信状态 - 实时检测
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak++;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                if (iProgressValue == 0 || iProgressValue == 1)
                                {
                                    while (length < 8 && iCount < 10)
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (length < 1090 && iCount < 10)
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        length = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                serialPortRealTimeDetectDataHandle(bDatasHaveRead);
                            }
                            break;
                        // Disconnect in progress: the reply is read as an 8-byte frame and judged
                        // by serialPortDisconnect.
                        case 9://通信状态 - 断开设备
                            // On timeout the disconnect is abandoned and the link returns to mode
                            // 2 with a failure message. iSendCount is not reset here, but the next
                            // pass runs mode 2, which zeroes it.
                            if (iSendCount > 10)
                            {
                                serialPort1.DiscardOutBuffer();
                                serialPort1.DiscardInBuffer();
                                iCommunictionMode = 2;
                                iTimesToBreak = 0;
                                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    InitTools();
                                    MessageBox.Show("设备断开失败！");
                                });
                                Invoke(myDelegateWithoutParameter);
                            }
                            else
                            {
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    length = serialPort1.BytesToRead;
                                    iCount++;
                                }
                                iCount = 0;
                                serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                                // True means the port is already closed and the UI reset, so the
                                // loop ends.
                                bResult = serialPortDisconnect(bDatasHaveRead);//6.收到设备响应，关闭串口1
                            }
                            break;
                    }
                    // Stops at once so the retry-limit block below does not run for a connection
                    // that has already ended.
                    if (bResult)
                    {
                        break;
                    }

                    // The sixth timeout resend (iTimesToBreak above 5) ends the loop in any mode.
                    // The counters are cleared, the stored port name is dropped and the port is
                    // closed if open.
                    if (iTimesToBreak > 5)
                    {
                        bResult = true;
                        iSendCount = 0;
                        iTimesToBreak = 0;
                        strRadarSerialPortName = "";
                        if (serialPort1.IsOpen)
                            serialPort1.Close();
                        // A failed handshake shows a failure message and leaves iCommunictionMode
                        // at 1.
                        if (iCommunictionMode == 1)
                        {
                            myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                           {
                               MessageBox.Show(this, "设备连接失败！");
                           });
                            Invoke(myDelegateWithoutParameter);
                        }
                        else if (iCommunictionMode == 3 || iCommunictionMode == 4 || iCommunictionMode == 7)
                        {
                            // For modes 3, 4 and 7 only bOverTime is set, with no message here;
                            // iCommunictionMode keeps its value.
                            bOverTime = true;
                        }
                        else
                        {
                            // Any other mode falls back to mode 0, refreshing tools and views
                            // before showing the communication-error message.
                            iCommunictionMode = 0;
                            myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                           {
                               InitTools();
                               AllViewWindowsRefresh();
                               MessageBox.Show("通信异常！");
                           });
                            Invoke(myDelegateWithoutParameter);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // ThreadAbortException is caught above without a message, so aborting the thread
                // ends it quietly. Any other exception shows its text on the UI thread and ends
                // the loop, with the mode and counters left as they were.
                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
               {
                   MessageBox.Show(ex.Message);
               });
                Invoke(myDelegateWithoutParameter);
            }
        }
        /// <summary>
        /// Escape cancels a shape being drawn, but only when picMain has focus, tool type 2 is
        /// active and a start point exists.
        /// </summary>
        private void picMain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape && picMain.Focused && iToolType == 2 && pStart.IsEmpty != true)
            {
                pStart = PointF.Empty;
                // The point at iNoStart is cleared in the array of the selected field: 0 and 1
                // pick the first two arrays, and any other value picks pProtectZone3.
                if (iFieldSelected == 0)
                {
                    pProtectField[iNoStart] = PointF.Empty;
                }
                else if (iFieldSelected == 1)
                {
                    pAlarmField[iNoStart] = PointF.Empty;
                }
                else
                {
                    pProtectZone3[iNoStart] = PointF.Empty;
                }
                // All drawing indices and points are reset so the next click starts a new shape.
                // Invalidate then repaints without the cancelled segment.
                iNoStart = 0;
                pNow = PointF.Empty;
                pNext = PointF.Empty;
                pStart = PointF.Empty;
                pEnd = PointF.Empty;
                iNoEnd = 0;
                picMain.Invalidate();
            }
        }
        /// <summary>
        /// Timer-driven version of the same state machine, doing one pass per tick. It calls
        /// InitTools, MessageBox and timer4 directly instead of through Invoke, and it stops by
        /// disabling timer4 rather than leaving a loop.
        /// </summary>
        private void timer4_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // iSendCount is incremented before the size check below, so ticks that skip their
                // work still count toward a timeout.
                iSendCount++;
                byte[] bDatasHaveRead = new byte[4096];
                int length = serialPort1.BytesToRead;
                // With more than 4096 bytes pending, the tick returns without reading, and the
                // data stays in the port buffer.
                if (length > 4096)
                {
                    return;
                }
                switch (iCommunictionMode)
                {
                    case 0://通信状态 - 未通信
                        break;
                    case 1://通信状态 - 建立通信过程
                        // In mode 1 this driver only counts a retry; it neither resends nor resets
                        // iSendCount. Starting from 0, ticks 11 to 16 raise iTimesToBreak to 6
                        // unless a reply resets the counters, and the check at the end then drops
                        // the connection.
                        if (iSendCount > 10)
                        {
                            iTimesToBreak++;
                        }
                        // Whatever has arrived is read without waiting, and the handshake
                        // handler's return value is not used by this driver.
                        serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                        serialPortBuildConnection(bDatasHaveRead);//4.检查响应，判断类型是否兼容
                        break;
                    case 2://通信状态 - 通信建立 - 可用，未上电
                        // Connected and idle: pending input is read and the remainder discarded,
                        // so nothing stale is left for the next state.
                        serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                        serialPort1.DiscardInBuffer();
                        break;
                    case 3://通信状态 - 读取参数 - LSPD-LS 自动上电
                        // Mode 3 follows the background driver: one 100 ms pause while bShow is
                        // false, then either a resend or an 8-byte read.
                        if (!bShow) Thread.Sleep(100);
                        if (iSendCount > 10)  //超时发重发
                        {
                            iSendCount = 0;
                            iTimesToBreak++;
                            serialPort1.DiscardOutBuffer();
                            serialPort1.DiscardInBuffer();
                            // The resend lengths use the same thresholds as the background driver:
                            // 1086 bytes for progress 19 to 50 (modes 0 and 1) or 19 to 66 (modes
                            // 2 and 3), and 8 bytes otherwise.
                            if (iOperateMode == 0 || iOperateMode == 1)
                            {
                                if (iProgressValue < 19)
                                {
                                    serialPort1.Write(bsnd, 0, 8);
                                }
                                else if (iProgressValue < 51)
                                {
                                    serialPort1.Write(bsnd, 0, 1086);
                                }
                                else
                                {
                                    serialPort1.Write(bsnd, 0, 8);
                                }
                            }
                            else
                            {
                                if (iProgressValue < 19)
                                {
                                    serialPort1.Write(bsnd, 0, 8);
                                }
                                else if (iProgressValue < 67)
                                {
                                    serialPort1.Write(bsnd, 0, 1086);
                                }
                                else
                                {
                                    serialPort1.Write(bsnd, 0, 8);
                                }
                            }
                        }
                        else  //未超时
                        {
                            while (length < 8 && iCount < 10)
                            {
                                Thread.Sleep(10);
                                iCount++;
                                length = serialPort1.BytesToRead;
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                            if (iOperateMode == 0 || iOperateMode == 1)
                            {
                                serialPortDownload1(bDatasHaveRead);
                            }
                            else
                            {
                                serialPortDownload2(bDatasHaveRead);
                            }
                        }
                        break;
                    // This loop blocks the tick handler in 100 ms steps until bShow is true, then
                    // applies the same 67 threshold as the background driver.
                    case 4://通信状态 - 读取参数 - 不自动上电
                        while (!bShow) Thread.Sleep(100);
                        if (iSendCount > 10)
                        {
                            iSendCount = 0;
                            iTimesToBreak++;
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            serialPort1.Write(bsnd, 0, 8);
                        }
                        else
                        {
                            if (iProgressValue < 67)
                            {
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            else
                            {
                                while (length < 1086 && iCount < 10)
                                {
                                    Thread.Sleep(100);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                            serialPortUpload(bDatasHaveRead);
                        }
                        break;
                    // Same waits as the background driver: 8-byte frames at progress 0 and 2, and
                    // 1090-byte blocks otherwise.
                    case 5://通信状态 - 迷你边界扫描
                        if (iSendCount > 10)
                        {
                            iSendCount = 0;
                            iTimesToBreak++;
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            serialPort1.Write(bsnd, 0, 8);
                        }
                        else
                        {
                            if (iProgressValue == 0 || iProgressValue == 2)
                            {
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            else
                            {
                                while (length < 1090 && iCount < 10)
                                {
                                    Thread.Sleep(100);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                            serialPortMiniBoundaryScan(bDatasHaveRead);
                        }
                        break;
                    // Always waits for a 1090-byte block, up to 10 steps of 100 ms.
                    case 6://通信状态 - 边界扫描
                        if (iSendCount > 10)
                        {
                            iSendCount = 0;
                            iTimesToBreak++;
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            serialPort1.Write(bsnd, 0, 8);
                        }
                        else
                        {
                            while (length < 1090 && iCount < 10)
                            {
                                Thread.Sleep(100);
                                iCount++;
                                length = serialPort1.BytesToRead;
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                            serialPortBoundaryScanDataHandle(bDatasHaveRead);
                        }
                        break;
                    // Blocks on bShow, then reads 8-byte frames below progress 67 and 1086-byte
                    // blocks from 67 on.
                    case 7://通信状态 - 通信建立 - LSPD-LED 上电读参
                        while (!bShow) Thread.Sleep(100);
                        if (iSendCount > 10)
                        {
                            iSendCount = 0;
                            iTimesToBreak++;
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            serialPort1.Write(bsnd, 0, 8);
                        }
                        else
                        {
                            if (iProgressValue < 67)
                            {
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            else
                            {
                                while (length < 1086 && iCount < 10)
                                {
                                    Thread.Sleep(100);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                            serialPortRealTimeDetectReadConfig(bDatasHaveRead);
                        }
                        break;
                    // Progress values 0 and 1 expect 8-byte frames, and all others expect
                    // 1090-byte blocks.
                    case 8://通信状态 - 实时检测
                        if (iSendCount > 10)
                        {
                            iSendCount = 0;
                            iTimesToBreak++;
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            serialPort1.Write(bsnd, 0, 8);
                        }
                        else
                        {
                            if (iProgressValue == 0 || iProgressValue == 1)
                            {
                                while (length < 8 && iCount < 10)
                                {
                                    Thread.Sleep(10);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            else
                            {
                                while (length < 1090 && iCount < 10)
                                {
                                    Thread.Sleep(100);
                                    iCount++;
                                    length = serialPort1.BytesToRead;
                                }
                            }
                            iCount = 0;
                            serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                            serialPortRealTimeDetectDataHandle(bDatasHaveRead);
                        }
                        break;
                    case 9://通信状态 - 断开设备
                        // On timeout the timer is disabled, the link returns to mode 2 and a
                        // failure message is shown. The lines after this block still read and
                        // check for a disconnect reply on this same tick.
                        if (iSendCount > 10)
                        {
                            timer4.Enabled = false;
                            serialPort1.DiscardOutBuffer();
                            serialPort1.DiscardInBuffer();
                            iCommunictionMode = 2;
                            InitTools();
                            MessageBox.Show("断开设备失败！");
                        }
                        serialPort1.Read(bDatasHaveRead, 0, Math.Min(length, bDatasHaveRead.Length));
                        // The timer is stopped only once serialPortDisconnect confirms the device
                        // answered and the port was closed.
                        if (serialPortDisconnect(bDatasHaveRead)) timer4.Enabled = false;//6.收到设备响应，关闭串口1
                        break;
                }

                // After more than five resends the timer is stopped, the counters are cleared and
                // the port is closed if open.
                if (iTimesToBreak > 5)
                {
                    timer4.Enabled = false;
                    iSendCount = 0;
                    iTimesToBreak = 0;
                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                    // Modes 3, 4 and 7 only set bOverTime. Unlike the background driver, mode 1
                    // here falls to the else branch and resets to mode 0 with the generic error
                    // message.
                    if (iCommunictionMode == 3 || iCommunictionMode == 4 || iCommunictionMode == 7)
                    {
                        bOverTime = true;
                    }
                    else
                    {
                        iCommunictionMode = 0;
                        InitTools();
                        AllViewWindowsRefresh();
                        MessageBox.Show("通信异常！");
                    }
                }
            }
            catch (Exception)
            {
                // Any exception clears all three counters, stops the timer and returns to mode 0
                // before refreshing the UI and reporting the error.
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;
                timer4.Enabled = false;
                iCommunictionMode = 0;
                InitTools();
                AllViewWindowsRefresh();
                MessageBox.Show("未处理通信异常！");
            }
        }

        /// <summary>
        /// Disposes the designer's components container only when disposing is true, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
