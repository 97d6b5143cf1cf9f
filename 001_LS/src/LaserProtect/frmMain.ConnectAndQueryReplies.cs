/*
 * Runs the request and reply exchanges with a laser scanner over a serial port or UDP. Each
 * command method builds an 8-byte frame in the shared bsnd buffer and sends it: a 0xaa header, a
 * command byte, four payload bytes, and two checksum bytes from ps.DoCheckSum. Each handler finds
 * the first 0xaa-headed frame in the bytes read and checks it with CheckData or CheckDataBound. A
 * handler then either acts on the frame or resends bsnd. Form fields carry the shared state:
 * iCommunictionMode records the current stage, iSendBytesCount and iReceiveBytesCount give the
 * frame sizes, iProgressValue steps the two-stage IP exchanges, and Program static fields receive
 * the identified device's parameters. Connection setup runs a type or info query, then
 * SerialPortBuildConnection, then SoftwareVersionQuery, and UI work is passed to the form's thread
 * through Invoke.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace LaserProtect
{
    public partial class frmMain : Form
    {
        //-------------------------------------------------------------------------------------------
        //断开链接 serialPortDisconnect
        //-------------------------------------------------------------------------------------------
        private bool serialPortDisconnect(byte[] bDatasHaveRead)
        {
            //按照通信协议进行判断是否接收到正确的数据
            //我们额定的发送数据格式如下
            //      byte0 byte1 byte2 byte3 byte4 byte5 byte6 byte7
            //sent  0xaa    0x00  0x00  0x00  0x00  0x00  0x00  0x00

            //如果接收到的数据
            // 数据校验正确，或者 byte1 = 0xee
            //则确认已经断开连接，否则继续发送断开命令

            try
            {
                // Holds the single 8-byte frame taken from the read bytes. If no 0xaa header has
                // seven bytes after it, the buffer stays zero-filled, and that zero frame is what
                // CheckData receives.
                byte[] bReceivedData = new byte[8];

                // The scan stops at Length - 7, so any header it accepts has a full 8 bytes behind
                // it. Only the first such 0xaa is used, and a later frame in the same buffer is
                // never examined.
                int i = 0;
                // 获得串口缓冲中的数据
                // 开始查找帧头
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    // 查找帧头
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        // 读取一帧的数据长度
                        for (int j = 0; j < 8; j++)
                        { 
                            // 构成一帧的数据
                            bReceivedData[j] = bDatasHaveRead[i + j];
                        }
                            // 退出循环
                        break;
                    }
                }

                // 需要关闭并结束当前线程
                if (CheckData(bReceivedData)||bReceivedData[1]==0xEE)
                {
                    //设置雷达建立连接的标志位false
                    iCommunictionMode = 0;
                    // Either a checksum-valid reply or 0xEE in byte 1 counts as confirmation. Mode
                    // 0 and both flags are cleared before the port is closed, so the form's state
                    // already reads as idle.
                    bCommunicating = false;
                    bConnecting = false;
                    serialPort1.Close();
                    RadarSerialPortName = "";
                    // Invoke runs the lambda on the thread that owns the form and waits for it.
                    // This method therefore returns the lambda's true only after the user has
                    // closed the message box.
                    myDelegateWithReturnValue = () =>
                    {
                        InitTools();
                        MessageBox.Show("设备已断开！");
                        return true;
                    };
                    
                    return (bool)Invoke(myDelegateWithReturnValue);
                }
                    //*******************************************************
                    // 如果校验不正确，就继续发数据但结束本次循环
                    serialPort1.DiscardInBuffer();
                    // On an invalid or absent reply, both port buffers are emptied and the
                    // disconnect frame still held in bsnd is written again. Returning false
                    // reports that the link is still open.
                    serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
                
                    return false;

            }
            catch (System.Exception)
            {
                // Any exception, including one from Close or Write, is reported through a message
                // box on the UI thread. The method then returns false, so the disconnect counts as
                // not completed.
                myDelegateWithReturnValue = () =>
                {
                    MessageBox.Show("设备断开异常！");
                    return false;
                };
                return (bool)Invoke(myDelegateWithReturnValue);
            }
        }

        /// <summary>
        /// 切换角度分辨率
        /// </summary>
        public void DeviceAngResolutionChange(double dAngResD, double dAngResP)
        {
            try
            {
                // Resolutions are sent as integers in ten-thousandths of a degree: 0.25 becomes
                // 2500 and 0.5 becomes 5000. SerialPortBuildConnection decodes the info reply on
                // the same scale. Only these two values are accepted, and == is exact for them
                // because both are exactly representable doubles.
                int dAngResRTDBEx = 0;
                int dAngResProtBEx = 0;
                if (dAngResD == 0.25)
                {
                    dAngResRTDBEx = 2500;
                }
                else if (dAngResD == 0.5)
                {
                    dAngResRTDBEx = 5000;
                }
                else
                {
                    // An unsupported first value stops here before anything is sent, so bsnd and
                    // the counters keep their previous contents.
                    MessageBox.Show("角度分辨率不识别，修改失败！");
                    return;
                }
                // The second resolution is checked the same way. Both values must pass before any
                // counter or bsnd byte is touched.
                if (dAngResP == 0.25)
                {
                    dAngResProtBEx = 2500;
                }
                else if (dAngResP == 0.5)
                {

                    dAngResProtBEx = 5000;
                }
                else
                {

                    MessageBox.Show("角度分辨率不识别，修改失败！");
                    return;
                }

                // Zeroes the shared send, break and count fields before a new command. Every
                // command method in this file does the same.
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;
                byte[] tempHEX22 = new byte[2];
                byte[] tempHEX33 = new byte[6];

                tempHEX33[0] = 0xaa;
                tempHEX33[1] = 0xf1;
                // Each value is split big-endian into two bytes. For example, 2500 = 0x09C4 gives
                // 0x09 then 0xC4, and 5000 = 0x1388 gives 0x13 then 0x88.
                tempHEX33[2] = (byte)(dAngResRTDBEx>> 8);
                tempHEX33[3] = (byte)dAngResRTDBEx;
                tempHEX33[4] = (byte)(dAngResProtBEx >> 8);
                tempHEX33[5] = (byte)dAngResProtBEx;
                // The six header and payload bytes go into bsnd first. The two checksum bytes
                // computed over them then fill bsnd[6] and bsnd[7], so bsnd holds the complete
                // frame that a handler resends after a bad reply.
                tempHEX33.CopyTo(bsnd, 0);
                tempHEX22 = ps.DoCheckSum(tempHEX33);
                bsnd[6] = tempHEX22[0];
                bsnd[7] = tempHEX22[1];
                // An 8-byte reply is expected; DeviceAngResChangeDataHanle sizes its frame buffer
                // from iReceiveBytesCount.
                iSendBytesCount = 8;
                iReceiveBytesCount = 8;
                // A value of 1 sends by UDP to RadarEndPoint. Any other value uses the serial
                // port, emptying both buffers first so that stale bytes are not read as the reply.
                if (iCommunicationSelection == 1)
                {
                    udpClient.Send(bsnd, 8, RadarEndPoint);
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }
                // Mode 12 is set only after the send succeeds. If anything above throws, the empty
                // catch leaves the mode unchanged and no message is shown.
                iCommunictionMode = 12;
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// 切换角度分辨率数据处理
        /// </summary>
        /// <param name="bDatasHaveRead"></param>
        /// <param name="iCount"></param>
        public void DeviceAngResChangeDataHanle(byte[] bDatasHaveRead, int iCount)
        {
            try
            {
                // The frame buffer is sized from iReceiveBytesCount, which
                // DeviceAngResolutionChange set to 8. If fewer bytes follow the header, the rest
                // of the buffer stays zero.
                byte[] bReceivedData = new byte[iReceiveBytesCount];
                int j = 0;
                // Only the first iCount bytes are scanned. This iCount is the parameter, not the
                // form field of the same name that the command methods reset.
                for (int i = 0; i < iCount; i++)
                {
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        // Copies from the first 0xaa until iReceiveBytesCount bytes are taken or
                        // the read bytes run out; j counts the bytes copied.
                        for (int k = 0; k < iCount - i; k++)
                        {
                            bReceivedData[k] = bDatasHaveRead[i + k];
                            j++;
                            if (j >= iReceiveBytesCount)
                            {
                                break;
                            }
                        }
                        break;
                    }
                }

                // 第二步：数据处理
                if (CheckDataBound(bReceivedData))
                {
                    // A frame that passes the check ends the exchange with mode 2, whether the
                    // device accepted the change or refused it.
                    iCommunictionMode = 2;// 数据输出

                    // Bytes 2 and 3 both equal to 0xff is the refusal reply. Any other content in
                    // a valid frame is reported as success.
                    if (bReceivedData[2] == 0xff && bReceivedData[3] == 0xff)
                    {
                        myDelegateWithoutParameter = () =>
                        {
                            InitTools();
                            MessageBox.Show("角度分辨率修改失败！");
                            return;
                        };
                    }
                    else
                    {
                        myDelegateWithoutParameter = () =>
                        {
                            InitTools();
                            MessageBox.Show("角度分辨率修改成功！激光雷达重启后生效！");
                            return;
                        };
                    }
                    // Invoke waits while the UI thread runs InitTools and the message box, so this
                    // handler returns only after the user closes the box.
                    Invoke(myDelegateWithoutParameter);// 需要及时更新工具栏
                }
                else
                {
                    // A frame that fails CheckDataBound is answered by writing the stored bsnd
                    // frame again, iSendBytesCount bytes, over the serial port.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, iSendBytesCount);
                   
                }
            }
            catch
            {
            }
        }

        //设备型号信息查询 DeviceInfoQuery
        public void DeviceInfoQuery()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;

                // 第一步：数据发送
                byte[] tempHEX22 = new byte[2];
                byte[] tempHEX33 = new byte[6];
                // Builds the general info query: command 0xf0 with a fixed four-byte payload,
                // followed by the checksum.
                tempHEX33[0] = 0xaa;
                tempHEX33[1] = 0xf0;
                tempHEX33[2] = 0xfa;
                tempHEX33[3] = 0x5a;
                tempHEX33[4] = 0xa5;
                tempHEX33[5] = 0xaa;
                tempHEX33.CopyTo(bsnd, 0);
                tempHEX22 = ps.DoCheckSum(tempHEX33);
                bsnd[6] = tempHEX22[0];
                bsnd[7] = tempHEX22[1];
                iSendBytesCount = 8;
                // 136 bytes are expected because SerialPortBuildConnection copies 128 info bytes
                // starting at offset 6 of the reply. That is 6 + 128 = 134 bytes, and 136 leaves
                // two more bytes after the info block.
                iReceiveBytesCount = 136;

                if (iCommunicationSelection == 1)
                {
                    udpClient.Send(bsnd, 8, RadarEndPoint);
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, iSendBytesCount);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 设备类型查询
        /// </summary>
        public void DeviceTypeQuery()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;

                // 第一步：数据发送
                byte[] tempHEX22 = new byte[2];
                // Only bytes 0, 1 and 3 are set; bytes 2, 4 and 5 of the new array stay 0. The
                // frame is therefore 0xaa 0xa5 0x00 0x50 0x00 0x00 plus checksum.
                // SerialPortBuildConnection recognises the reply by 0xa5 in byte 1 and 0x50 in
                // byte 3.
                byte[] tempHEX33 = new byte[6];
                tempHEX33[0] = 0xaa;
                tempHEX33[1] = 0xa5;
                    tempHEX33[3] = 0x50;
                tempHEX33.CopyTo(bsnd, 0);
                tempHEX22 = ps.DoCheckSum(tempHEX33);
                bsnd[6] = tempHEX22[0];
                bsnd[7] = tempHEX22[1];
                iSendBytesCount = 8;
                // Expects an 8-byte reply, so SerialPortBuildConnection copies at most 8 bytes
                // from the header.
                iReceiveBytesCount = 8;

                if (iCommunicationSelection == 1)
                {
                    udpClient.Send(bsnd, 8, RadarEndPoint);
                }
                else
                {
                    // The serial path writes without emptying the port buffers first, unlike the
                    // other command methods.
                    serialPort1.Write(bsnd,0, 8);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 软件版本读取
        /// </summary>
        public void SoftwareVersionQuery()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;
                // Writes the frame straight into bsnd, then copies its first six bytes into a
                // separate array for the checksum. The result is 0xaa 0x01, four zero bytes, and
                // two checksum bytes.
                bsnd[0] = 0xaa;
                bsnd[1] = 0x01;
                bsnd[2] = 0x00;
                bsnd[3] = 0x00;
                bsnd[4] = 0x00;
                bsnd[5] = 0x00;

                byte[] theHEX222 = new byte[6];
                byte[] tempHEX2;
                for (int i = 0; i < 6; i++)
                {
                    theHEX222[i] = bsnd[i];
                }
                tempHEX2 = ps.DoCheckSum(theHEX222);

                bsnd[6] = tempHEX2[0];
                bsnd[7] = tempHEX2[1];
                iSendBytesCount = 8;
                // Expects an 8-byte reply. SerialPortBuildConnection calls this method after
                // setting mode 11 once the device type is known.
                iReceiveBytesCount = 8;

                if (iCommunicationSelection == 1)
                {
                    udpClient.Send(bsnd, 8, RadarEndPoint);
                }
                else
                {
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }
                return;
            }
            catch
            {
            }
        }

        //-------------------------------------------------------------------------------------------
        //建立链接 SerialPortBuildConnection
        //-------------------------------------------------------------------------------------------

        private bool SerialPortBuildConnection(byte[] bDatasHaveRead)
        {
            //按照通信协议进行判断是否接收到正确的数据
            //如果接收到的数据校验正确，则根据应答识别设备类型，
            //否则继续发送当前命令

            try
            {
                // 数据解析字段
                byte[] bReceivedData = new byte[iReceiveBytesCount];
                // j ends as the number of bytes copied from the first 0xaa onward, capped at
                // iReceiveBytesCount. The cap is 8 after DeviceTypeQuery and 136 after
                // DeviceInfoQuery. With no 0xaa in the input, j stays 0.
                int j = 0;
                int i = 0;
                for (i = 0; i < bDatasHaveRead.Length; i++)
                {
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        for (int k = 0; k < bDatasHaveRead.Length - i; k++)
                        {
                            bReceivedData[k] = bDatasHaveRead[i + k];
                            j++;
                            if (j >= iReceiveBytesCount)
                            {
                                break;
                            }
                        }
                        break;
                    }
                }

                // The copy trims the frame to the bytes actually received, so CheckData sees
                // exactly j bytes rather than a zero-padded buffer. The j > 8 test below then
                // tells a long info reply from a short one.
                byte[] tempHEX11 = new byte[j];
                Array.Copy(bReceivedData, tempHEX11, j);
                if (CheckData(tempHEX11))
                {
                    // A byte 1 of 0xBB switches to the longer info query and returns false.
                    // DeviceInfoQuery raises iReceiveBytesCount to 136 for the next reply.
                    if (tempHEX11[1]==0xBB)
                    {//说明当前设备是LDMRS类型的激光雷达，需要重新获取类型
                        DeviceInfoQuery();
                        return false;
                    }
                    else if (tempHEX11[0] == 0xaa && tempHEX11[1] == 0xf0)
                    {
                        // A 0xf0 reply longer than 8 bytes is treated as the full info block.
                        // Array.Copy needs at least 134 bytes (offset 6 plus 128); a shorter reply
                        // throws and ends in the catch block, which returns true. A reply of 8
                        // bytes or fewer falls back to DeviceTypeQuery.
                        if (j > 8)
                        {
                            // Device families are told apart by fixed byte values in this info
                            // block. Bytes from 20 onward hold the model characters later appended
                            // to strDeviceType. The first family is tested with byte
                            // iInfoDevTypeBit and bytes 21 to 24.
                            Array.Copy(tempHEX11, 6, bDeviceInfo, 0, 128);


                            // "通用查询型号"经检验设备的确应答，但设备的具体型号不确定，
                            // LDM-230、LR-多点激光雷达上位机应答相同
                            if (bDeviceInfo[iInfoDevTypeBit] == 0x4c && bDeviceInfo[21] == 83 && bDeviceInfo[22] == 80 && bDeviceInfo[23] == 68 && bDeviceInfo[24] == 77)
                            {
                                // Byte 30 of 66 with byte 31 of 80 or 78 marks a variant that is
                                // rejected. It returns true after the message without resetting
                                // iCommunictionMode or calling InitTools, unlike the other
                                // rejections.
                                if (bDeviceInfo[30] == 66)
                                {
                                    if (bDeviceInfo[31] == 80 || bDeviceInfo[31] == 78)
                                    {
                                        myDelegateWithoutParameter = () =>
                                        {
                                            MessageBox.Show("设备类型错误，当前设备为LSPDM避障型激光扫描仪，建立连接失败！");
                                            return;
                                        };
                                        Invoke(myDelegateWithoutParameter);
                                        return true;
                                    }
                                }
                                // Bytes 30 and 31 select device type 1 or 2. In both cases, angle
                                // resolution may be changed only when bytes 33 to 35 match their
                                // fixed values.
                                if (bDeviceInfo[30] == 68 && bDeviceInfo[31] == 69)
                                {
                                    //说明返回的是LSPDM测量件
                                    Program.iDeviceType = 1;

                                    if (bDeviceInfo[33] == 72 && bDeviceInfo[34] == 65 && bDeviceInfo[35] == 65)
                                    {
                                        Program.bCanChangeAngRes = true;
                                    }
                                    else
                                    {
                                        Program.bCanChangeAngRes = false;
                                    }
                                    Program.strDeviceName = "设备名称： LSPDM测量型激光扫描仪";
                                }
                                else if (bDeviceInfo[30] == 80 && bDeviceInfo[31] == 69)
                                {
                                    //说明返回的是LSPDM避障测量件
                                    Program.iDeviceType = 2;

                                    if (bDeviceInfo[33] == 72 && bDeviceInfo[34] == 65 && bDeviceInfo[35] == 65)
                                    {
                                        Program.bCanChangeAngRes = true;
                                    }
                                    else
                                    {
                                        Program.bCanChangeAngRes = false;
                                    }
                                    Program.strDeviceName = "设备名称： LSPDM避障、测量型激光扫描仪";
                                }
                                else
                                {
                                    // Any other pair at bytes 30 and 31 rejects the device: mode
                                    // returns to 0 and true ends the connection attempt.
                                    iCommunictionMode = 0;
                                    myDelegateWithoutParameter = () =>
                                    {
                                        MessageBox.Show("设备类型错误，建立连接失败！");
                                        return;
                                    };
                                    Invoke(myDelegateWithoutParameter);
                                    return true;
                                }
                                Program.strDeviceType = "设备类型： ";
                                // Up to 18 model characters are appended from byte 20, stopping at
                                // the first zero byte. For example, five non-zero bytes followed
                                // by a zero add five characters.
                                for (int k = 0; k < 18; k++)
                                {
                                    if (bDeviceInfo[20 + k] == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        Program.strDeviceType += (Convert.ToChar(bDeviceInfo[20 + k])).ToString();
                                    }
                                }
                                Program.imgDevice = Properties.Resources.LSPDM;
                            }
                            // LS测量型激光雷达的查询返回值
                            else if (bDeviceInfo[20] == 0x4c && bDeviceInfo[21] == 83 || bDeviceInfo[20] == 87 && bDeviceInfo[21] == 82)
                            {
                                // Because && binds tighter than ||, the second family matches
                                // either of two byte pairs at positions 20 and 21. Inside it, byte
                                // 27 of 66 with byte 28 of 80 or 78 is rejected, and here
                                // iDeviceType is set to 6 before true is returned.
                                if (bDeviceInfo[27] == 66)
                                {
                                    if (bDeviceInfo[28] == 80 || bDeviceInfo[28] == 78)
                                    {
                                        Program.iDeviceType = 6;
                                        myDelegateWithoutParameter = () =>
                                        {
                                            MessageBox.Show("设备类型错误，当前设备为LS避障型激光雷达，建立连接失败！");
                                            return;
                                        };
                                        Invoke(myDelegateWithoutParameter);
                                        return true;
                                    }
                                }
                                // All three accepted variants give device type 3 with a fixed
                                // resolution and differ only in the device name. They are tested
                                // in order, so the first match wins.
                                if (bDeviceInfo[22] == 0x45 && bDeviceInfo[28] == 68 && bDeviceInfo[29] == 69)
                                {
                                    Program.iDeviceType = 3;
                                    Program.bCanChangeAngRes = false;
                                    Program.strDeviceName = "设备名称： LSE测量型激光雷达";
                                }
                                else if (bDeviceInfo[22] == 50 && bDeviceInfo[28] == 68 && bDeviceInfo[29] == 69)
                                {
                                    Program.iDeviceType = 3;
                                    Program.bCanChangeAngRes = false;
                                    Program.strDeviceName = "设备名称： LS2测量型激光雷达";
                                }
                                else if (bDeviceInfo[27] == 68 && (bDeviceInfo[28] == 0x45 || bDeviceInfo[28] == 50 || bDeviceInfo[28] == 52))
                                {
                                    Program.iDeviceType = 3;
                                    Program.bCanChangeAngRes = false;
                                    Program.strDeviceName = "设备名称： LS测量型激光雷达";
                                }
                                else
                                {
                                    iCommunictionMode = 0;
                                    myDelegateWithoutParameter = () =>
                                    {
                                        InitTools();
                                        MessageBox.Show("设备类型异常，建立连接失败！");
                                        return;
                                    };
                                    Invoke(myDelegateWithoutParameter);
                                    return true;
                                }

                                Program.strDeviceType = "设备类型： ";
                                // This family reads at most 15 model characters, with the same
                                // stop at a zero byte.
                                for (int k = 0; k < 15; k++)
                                {
                                    if (bDeviceInfo[20 + k] == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        Program.strDeviceType += (Convert.ToChar(bDeviceInfo[20 + k])).ToString();
                                    }
                                }
                                Program.imgDevice = Properties.Resources.LS2_测量外观;
                            }
                            else if (bDeviceInfo[20] == 0x4c && bDeviceInfo[21] == 0x4d && bDeviceInfo[22] == 0x58 && bDeviceInfo[26] == 0x45 && bDeviceInfo[27] == 0x48)
                            {
                                // Byte 23 must be 49 or 50, and it also picks the first-zone
                                // distance: 10000 for 49, 20000 for 50.
                                if (bDeviceInfo[23] == 49 || 
                                    bDeviceInfo[23] == 50)
                                {
                                    Program.iDeviceType = 4;
                                    
                                    Program.bCanChangeAngRes = false;
                                    Program.strDeviceName = "设备名称：LMX测量型激光雷达";
                                    Program.strDeviceType = "设备类型： ";
                                    // These distance values are overwritten further down by the
                                    // bHighResolution block, which runs for every accepted family.
                                    // The final distances therefore depend on byte 66, not on byte
                                    // 23.
                                    Program.iMaxDistance = 100000;
                                    if (bDeviceInfo[23] == 49)
                                    {
                                        Program.dLaserZone1Distance = 10000;
                                    }
                                    else
                                    {
                                        Program.dLaserZone1Distance = 20000;
                                    }
                                    // Only 10 model characters are read for this family.
                                    for (int k = 0; k < 10; k++)
                                    {
                                        if (bDeviceInfo[20 + k] == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            Program.strDeviceType += (Convert.ToChar(bDeviceInfo[20 + k])).ToString();
                                        }
                                    }
                                    Program.imgDevice = Properties.Resources.LS2_测量外观;
                                }
                                else
                                {
                                    iCommunictionMode = 0;
                                    myDelegateWithoutParameter = () =>
                                    {
                                        InitTools();
                                        MessageBox.Show("设备类型异常，建立连接失败！");
                                        return;
                                    };
                                    Invoke(myDelegateWithoutParameter);
                                    return true;
                                }

                            }
                            else
                            {
                                // No family matched: mode goes to 0, InitTools runs with a
                                // message, and true is returned.
                                iCommunictionMode = 0;
                                myDelegateWithoutParameter = () =>
                                {
                                    InitTools();
                                    MessageBox.Show("设备类型异常，建立连接失败！");
                                    return;
                                };
                                Invoke(myDelegateWithoutParameter);
                                return true;
                            }


                            Array.Copy(tempHEX11, 6, bDeviceInfo, 0, 128);
                            int iTempProRes = 0;
                            int iTempDataRes = 0;
                            // The value for dProAngRes is a big-endian 16-bit number in
                            // ten-thousandths of a degree. For example, bytes 0x09 and 0xC4 give 9
                            // * 256 + 196 = 2500, which maps to 0.25. 3300 maps to 270/810, and a
                            // value with no case leaves the previous setting in place.
                            iTempProRes = bDeviceInfo[54] * 256 + bDeviceInfo[55];
                            switch (iTempProRes)
                            {
                                case 1250:
                                    Program.dProAngRes = 0.125;
                                    break;
                                case 2500:
                                    Program.dProAngRes = 0.25;
                                    break;
                                case 3300:
                                    Program.dProAngRes = 270d / 810d;
                                    break;
                                case 5000:
                                    Program.dProAngRes = 0.5;
                                    break;
                                case 10000:
                                    Program.dProAngRes = 1;
                                    break;
                                case 20000:
                                    Program.dProAngRes = 2;
                                    break;
                            }
                            // Bytes 52 and 53 give dDataAngRes on the same scale, using the same
                            // table of cases.
                            iTempDataRes = bDeviceInfo[52] * 256 + bDeviceInfo[53];
                            switch (iTempDataRes)
                            {
                                case 1250:
                                    Program.dDataAngRes = 0.125;
                                    break;
                                case 2500:
                                    Program.dDataAngRes = 0.25;
                                    break;
                                case 3300:
                                    Program.dDataAngRes = 270d / 810d;
                                    break;
                                case 5000:
                                    Program.dDataAngRes = 0.5;
                                    break;
                                case 10000:
                                    Program.dDataAngRes = 1;
                                    break;
                                case 20000:
                                    Program.dDataAngRes = 2;
                                    break;
                            }
                            //由于数据分辨率与硬件分辨率在低分辨率状态下是不一样的，因此为了数据分辨率能与数据能对应，需要规定的分辨率的数据
                            if (bDeviceInfo[66] == 0)
                            {
                                // Any non-zero byte 66 counts as high resolution; only 0 means
                                // low.
                                Program.bHighResolution = false;
                            }
                            else
                            {
                                Program.bHighResolution = true;
                            }
                            // The point count covers a 270-degree span at the data resolution,
                            // both ends included: 0.25 gives 270 / 0.25 + 1 = 1081 points, and 0.5
                            // gives 541. An unmatched resolution code leaves the count based on
                            // the earlier dDataAngRes.
                            Program.iPointCount = ((int)(270 / Program.dDataAngRes)) + 1;

                            Program.strFirmwareVersion = "固件版本：";
                            // Each of bytes 58 to 61 becomes one character, with dots between
                            // them. For example, the characters 1, 0, 1, 0 give 1.0.1.0.
                            for (int k = 0; k < 4; k++)
                            {
                                Program.strFirmwareVersion += (Convert.ToChar(bDeviceInfo[58 + k])).ToString();
                                if (k < 3)
                                {
                                    Program.strFirmwareVersion += ".";
                                }
                            }

                            // High resolution sets 100000 and 10000; low resolution sets 10000 and
                            // 1000, a tenfold difference between the two modes.
                            if (Program.bHighResolution)
                            {
                                Program.iMaxDistance = 100000;
                                Program.dLaserZone1Distance = 10000;
                            }
                            else
                            {
                                Program.iMaxDistance = 10000;
                                Program.dLaserZone1Distance = 1000;
                            }
                            // Invalidate and InitTools run on the UI thread before mode 11 and
                            // SoftwareVersionQuery start the next step. Returning false leaves the
                            // attempt open for that reply.
                            myDelegateWithoutParameter = () =>
                            {
                                Invalidate();
                                InitTools();
                                return;
                            };
                            Invoke(myDelegateWithoutParameter);

                            iCommunictionMode = 11;
                            SoftwareVersionQuery();
                        }
                        else
                        {
                            // A 0xf0 reply of 8 bytes or fewer falls back to the 8-byte type query
                            // and keeps the attempt open.
                            DeviceTypeQuery();
                            return false;
                        }


                        return false;
                    }
                    else if (tempHEX11[1] == 165 && tempHEX11[3] == 0x50)
                    {
                        // The reply to DeviceTypeQuery is recognised by 0xa5 in byte 1 and 0x50 in
                        // byte 3, and its byte 5 picks the model. Values 0x2C, 0x3C and 0x4C are
                        // rejected with mode 0 and a true return.
                        if (tempHEX11[5] == 0x2C || tempHEX11[5] == 0x3C || tempHEX11[5] == 0x4C)
                        {
                            iCommunictionMode = 0;
                            myDelegateWithoutParameter = () =>
                            {
                                InitTools();
                                MessageBox.Show("当前为LSPDM避障型激光雷达，设备类型不匹配，建立连接失败！");
                                return;
                            };
                            Invoke(myDelegateWithoutParameter);
                            return true;
                        }
                        else if (tempHEX11[5] == 0xaa)
                        {
                            // A byte 5 of 0xaa loads a fixed parameter set instead of reading an
                            // info block. The set includes 270/810 degrees for both resolutions
                            // and the 100000 and 10000 distances.
                            Program.iDeviceType = 0;
                            Program.dProAngRes = 270d / 810d;
                            Program.dDataAngRes = 270d / 810d;
                            Program.bHighResolution = true;
                            Program.bCanChangeAngRes = false;
                            Program.iMaxDistance = 100000;
                            Program.dLaserZone1Distance = 10000;
                            Program.iPointCount = ((int)(270 / Program.dDataAngRes)) + 1;
                            Program.strDeviceName = "设备名称： LS测量型激光雷达";
                            Program.strDeviceType = "设备类型： LS-1027DE/M03";
                            Program.imgDevice = Properties.Resources.LS2_测量外观;
                            Program.strFirmwareVersion = "固件版本：1.0.1.0";
                            iCommunictionMode = 11;
                            SoftwareVersionQuery();
                        }
                        else if (tempHEX11[5] == bsnd[5])
                        {
                            // Reached only when byte 5 is not 0xaa. It compares byte 5 with
                            // bsnd[5], which is 0 after DeviceTypeQuery, and loads a second fixed
                            // set with the point count stored directly as 811.
                            Program.iDeviceType = 0;
                            Program.dProAngRes = 270d / 810d;
                            Program.dDataAngRes = 270d / 810d;
                            Program.bHighResolution = true;
                            Program.bCanChangeAngRes = false;
                            Program.iMaxDistance = 100000;
                            Program.dLaserZone1Distance = 10000;
                            Program.iPointCount = 811;
                            Program.strDeviceName = "设备名称： LSPDM测量型激光雷达";
                            Program.strDeviceType = "设备类型： LSPDM-3027DE/H03-C";
                            Program.imgDevice = Properties.Resources.LSPDM;
                            iCommunictionMode = 11;
                            SoftwareVersionQuery();
                        }
                        else
                        {
                            // Any other byte 5 rejects the device with mode 0 and returns true.
                            iCommunictionMode = 0;
                            myDelegateWithoutParameter = () =>
                            {
                                InitTools();
                                MessageBox.Show("未能识别的设备类型，建立连接失败！");
                                return;
                            };
                            Invoke(myDelegateWithoutParameter);
                            return true;
                        }
                        // Both accepted presets arrive here after SoftwareVersionQuery has been
                        // sent. This refreshes the form on the UI thread and returns false.
                        myDelegateWithoutParameter = () =>
                        {
                            Invalidate();
                            InitTools();
                            return;
                        };
                        Invoke(myDelegateWithoutParameter);
                        return false;
                    }
                    else
                    {
                        // A valid reply with an unexpected command byte closes the connection
                        // through ConnectionClose, zeroes the retry counters, and returns true.
                        iCommunictionMode = 0;
                        ConnectionClose();

                        iSendCount = 0;
                        iTimesToBreak = 0;
                        myDelegateWithoutParameter = () =>
                        {
                            InitTools();
                            MessageBox.Show("未识别的设备类型，建立连接失败！");
                            return;
                        };
                        Invoke(myDelegateWithoutParameter);

                        return true;
                    }
                }
                else
                {
                    // A reply that fails CheckData resends the unchanged bsnd, iSendBytesCount
                    // bytes, over whichever transport is selected. It returns false so the
                    // exchange continues.
                    if (iCommunicationSelection == 1)
                    {
                        udpClient.Send(bsnd, iSendBytesCount, RadarEndPoint);
                    }
                    else
                    {
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(bsnd, 0, iSendBytesCount);
                    }
                }
                return false;
            }
            catch (System.Exception)
            {
                // Any exception during parsing or sending, including an out-of-range index, is
                // reported on the UI thread. Mode 0 is set inside the lambda, so it changes only
                // when the UI thread runs it. True is returned after Invoke completes.
                myDelegateWithoutParameter = () =>
                {
                    MessageBox.Show("建立连接异常！");
                    iCommunictionMode = 0;
                    InitTools();
                    return;
                };
                Invoke(myDelegateWithoutParameter);
                return true;
            }


        }
        //-------------------------------------------------------------------------------------------
        //TCP 和 UDP 通信过程设置Ip serialConfigureIpDataHandle
        //-------------------------------------------------------------------------------------------
        private void serialConfigureIpDataHandle(byte[] bDatasHaveRead)
        {
            try
            {
                // 数据解析字段
                byte[] bReceivedData = new byte[8];

                // Frame extraction uses the same 8-byte, first-header scan as
                // serialPortDisconnect. When no header is found, the zero frame goes to CheckData.
                int i = 0;
                // 开始查找帧头
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    // 查找帧头
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        for (int k = 0; k < 8; k++)
                        { // 构成一帧的数据
                            bReceivedData[k] = bDatasHaveRead[i + k];
                        }
                        break;
                    }
                }
                if (CheckData(bReceivedData))
                {
                    // Any valid frame zeroes the counters before the step is checked.
                    iSendCount = 0;
                    iTimesToBreak = 0;
                    iCount = 0;


                    // Step 1 waits for a reply whose byte 1 is 0. For iVersion 0 the exchange ends
                    // there. Otherwise a second command, 0x02 with the four CurrentSubNet bytes,
                    // is built in bsnd and iProgressValue moves to 2.
                    if (iProgressValue == 1 && bReceivedData[1] == 0)
                    {
                        if (iVersion == 0)
                        {
                            bDone = true;
                            iCommunictionMode = 2;// 数据输出
                        }
                        else
                        {
                            // iProgressValue is raised before the write so that the reply to the
                            // mask command is matched by the step-2 branch.
                            iProgressValue = 2;
                            bsnd[0] = 0xaa;
                            bsnd[1] = 0x02;
                            //下发子网掩码命令
                            bsnd[2] = CurrentSubNet[0];
                            bsnd[3] = CurrentSubNet[1];
                            bsnd[4] = CurrentSubNet[2];
                            bsnd[5] = CurrentSubNet[3];

                            byte[] theHEX222 = new byte[6];
                            byte[] tempHEX2;
                            for (int j = 0; j < 6; j++)
                            {
                                theHEX222[j] = bsnd[j];
                            }
                            // The checksum is computed over a copy of the first six bytes of bsnd,
                            // as in SoftwareVersionQuery.
                            tempHEX2 = ps.DoCheckSum(theHEX222);

                            bsnd[6] = tempHEX2[0];
                            bsnd[7] = tempHEX2[1];
                            serialPort1.Write(bsnd, 0, 8);
                        }




                    }
                    else if (iProgressValue == 2 && bReceivedData[1] == 2)
                    {
                        // Step 2 completes on a reply whose byte 1 is 2. A valid frame that
                        // matches neither step is ignored and nothing is resent.
                        bDone = true;
                        iCommunictionMode = 2;
                    }
                }
                else
                {
                    // An invalid frame resends the current bsnd. In step 2 that is the mask
                    // command, not the first command.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }

            }
            catch
            {
            }
        }

        //-------------------------------------------------------------------------------------------
        //TCP 和 UDP 通信过程读取Ip serialReadIpDataHandle
        //-------------------------------------------------------------------------------------------
        private void serialReadIpDataHandle(byte[] bDatasHaveRead)
        {
            try
            {
                // 数据解析字段
                byte[] bReceivedData = new byte[8];

                int i = 0;
                // 开始查找帧头
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    // 查找帧头
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        for (int k = 0; k < 8; k++)
                        { // 构成一帧的数据
                            bReceivedData[k] = bDatasHaveRead[i + k];
                        }
                        break;
                    }
                }
                if (CheckData(bReceivedData))
                {
                    // Step 1 expects the read-IP reply, whose byte 1 is 1. Unlike the set and
                    // reset handlers, this handler zeroes the counters only here, not for every
                    // valid frame.
                    if (iProgressValue == 1 && bReceivedData[1] == 1)
                    {
                        iSendCount = 0;
                        iTimesToBreak = 0;
                        iCount = 0;

                        // Replies for iVersion 0 carry only the last two address bytes, in bytes 2
                        // and 3, so the first two are fixed at 192 and 168. For example, bytes 0
                        // and 10 give 192.168.0.10.
                        if (iVersion == 0)
                        {
                            CurrentIP[0] = 192;
                            CurrentIP[1] = 168;
                            CurrentIP[2] = bReceivedData[2];
                            CurrentIP[3] = bReceivedData[3];
                            bDone = true;
                            iCommunictionMode = 2;// 数据输出
                        }
                        else
                        {
                            //读取IP
                            CurrentIP[0] = bReceivedData[2];
                            CurrentIP[1] = bReceivedData[3];
                            CurrentIP[2] = bReceivedData[4];
                            CurrentIP[3] = bReceivedData[5];

                            // Other versions carry all four address bytes in bytes 2 to 5. Step 2
                            // then sends command 0x03 with a zero payload to read the subnet mask.
                            iProgressValue = 2;
                            //下发读取子网掩码命令
                            bsnd[0] = 0xaa;
                            bsnd[1] = 0x03;
                            bsnd[2] = 0x00;
                            bsnd[3] = 0x00;
                            bsnd[4] = 0x00;
                            bsnd[5] = 0x00;

                            byte[] theHEX222 = new byte[6];
                            byte[] tempHEX2;
                            for (int j = 0; j < 6; j++)
                            {
                                theHEX222[j] = bsnd[j];
                            }
                            tempHEX2 = ps.DoCheckSum(theHEX222);

                            bsnd[6] = tempHEX2[0];
                            bsnd[7] = tempHEX2[1];
                            serialPort1.Write(bsnd, 0, 8);
                        }



                    }
                    else if (iProgressValue == 2 && bReceivedData[1] == 3)
                    {
                        //读取子网掩码
                        CurrentSubNet[0] = bReceivedData[2];
                        // Step 2 stores bytes 2 to 5 of the 0x03 reply as the mask and ends the
                        // exchange with mode 2.
                        CurrentSubNet[1] = bReceivedData[3];
                        CurrentSubNet[2] = bReceivedData[4];
                        CurrentSubNet[3] = bReceivedData[5];

                        bDone = true;
                        iCommunictionMode = 2;// 数据输出

                    }


                }
                else
                {
                    // An invalid frame resends bsnd: the read-IP command in step 1, or the
                    // read-mask command in step 2.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }

            }
            catch
            {
            }
        }

        //-------------------------------------------------------------------------------------------
        //TCP 和 UDP 通信过程复位Ip serialResetIpDataHandle 
        //-------------------------------------------------------------------------------------------
        private void serialResetIpDataHandle(byte[] bDatasHaveRead)
        {
            try
            {
                // 数据解析字段
                byte[] bReceivedData = new byte[8];

                int i = 0;
                // 开始查找帧头
                for (i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    // 查找帧头
                    if (bDatasHaveRead[i] == 0xaa)
                    {
                        for (int k = 0; k < 8; k++)
                        { // 构成一帧的数据
                            bReceivedData[k] = bDatasHaveRead[i + k];
                        }
                        break;
                    }
                }
                if (CheckData(bReceivedData))
                {
                    iSendCount = 0;
                    iTimesToBreak = 0;
                    iCount = 0;


                    if (iProgressValue == 1 && bReceivedData[1] == 0)
                    {
                        if (iVersion == 0)
                        {
                            bDone = true;
                            //复位IP时显示默认IP
                            CurrentIP[0] = 192;
                            CurrentIP[1] = 168;
                            CurrentIP[2] = 0;
                            CurrentIP[3] = 10;
                            CurrentSubNet[0] = 255;
                            CurrentSubNet[1] = 255;
                            CurrentSubNet[2] = 255;
                            CurrentSubNet[3] = 0;

                            iCommunictionMode = 2;// 数据输出
                        }
                        else
                        {                         
                            iProgressValue = 2;
                            bsnd[0] = 0xaa;
                            bsnd[1] = 0x02;
                            //下发子网掩码命令
                            bsnd[2] = 255;
                            bsnd[3] = 255;
                            bsnd[4] = 255;
                            bsnd[5] = 0;

                            byte[] theHEX222 = new byte[6];
                            byte[] tempHEX2;
                            for (int j = 0; j < 6; j++)
                            {
                                theHEX222[j] = bsnd[j];
                            }
                            tempHEX2 = ps.DoCheckSum(theHEX222);

                            bsnd[6] = tempHEX2[0];
                            bsnd[7] = tempHEX2[1];
                            serialPort1.Write(bsnd, 0, 8);
                        }



                    }
                    else if (iProgressValue == 2 && bReceivedData[1] == 2)
                    {
                        // Step 2 completes on a reply whose byte 1 is 2 and stores the same values
                        // as the iVersion 0 path. Both paths therefore leave the same address and
                        // mask on display.
                        bDone = true;
                        CurrentIP[0] = 192;
                        CurrentIP[1] = 168;
                        CurrentIP[2] = 0;
                        CurrentIP[3] = 10;
                        CurrentSubNet[0] = 255;
                        CurrentSubNet[1] = 255;
                        CurrentSubNet[2] = 255;
                        CurrentSubNet[3] = 0;
                        iCommunictionMode = 2;// 数据输出
                    }
                }
                else
                {
                    // An invalid frame resends the current bsnd: the first reset command in step
                    // 1, or the mask command in step 2.
                    serialPort1.DiscardInBuffer();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                }

            }
            catch
            {
            }
        }
    }
}
