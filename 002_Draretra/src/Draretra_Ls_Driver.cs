/*
 * Drives a scanning range sensor over UDP. open creates two connected UdpClient sockets to one
 * host: one on the caller's port carries scan frames and some commands, and one on fixed port
 * 30718 carries command/reply exchanges. Both sockets use a 500 ms receive timeout. The command
 * methods send a fixed 8-byte packet and compare a 9-byte reply with a stored pattern; the ARS
 * variants do this on the scan socket and read past up to 500 other datagrams. The three reader
 * methods rebuild a frame from sub-packets held in shared slots, classify it by its total word
 * count, and update the shared state that the getters return. open must succeed before any other
 * call is useful, and the getters describe only the last frame parsed.
 */
using System;
using System.Net.Sockets;
using System.Net;

namespace Draretra
{
    public class Draretra_Ls_Driver
    {
        private const double PI = 3.1416;
        ///UDP包长度常量定义
        private const int iMaxSubPkgNum = 8;
        /// <summary>
        /// iMaxSubPkgNum bounds the sub-packet count and index against the 8 reassembly slots.
        /// iMaxDataLen is both the size of each slot buffer allocated in the constructor and the
        /// payload limit that IsValidSubPacket enforces, so copying a payload into a slot cannot
        /// overrun it.
        /// </summary>
        private const int iMaxDataLen = 1500;
        /// <summary>
        /// These are byte offsets inside a received datagram. Bytes 4-5 hold a big-endian length
        /// that is 6 more than the payload size, byte 6 holds the checksum, bytes 8-9 the frame
        /// number, byte 10 the sub-packet count and byte 11 this sub-packet's index. The payload
        /// starts at byte 12.
        /// </summary>
        private const int iFrameHeaderLenthH = 4;
        private const int iFrameHeaderLenthL = 5;
        private const int iFrameHeaderSum = 6;
        private const int iFrameHeaderType = 7;
        private const int iFrameHeaderTotalIndexH = 8;
        private const int iFrameHeaderTotalIndexL = 9;
        private const int iFrameHeaderSubPkgNum = 10;
        private const int iFrameHeaderSubPkgIndex = 11;
        private const int iFrameHeaderDataStart = 12;

        ///雷达满足扩展信息格式时的距离数据头定义
        private const int iExtraInfoDirty = 0;
        /// <summary>
        /// These are offsets into the extended-info header that starts slot 0's payload in
        /// header-carrying frames. Each constant adds the width of the field before it, which
        /// gives: type string at 20, 4-byte big-endian resolution code at 52, 2-byte sample count
        /// at 56, version fields at 58 and 62, precision flag at 66, intensity flag at 67, run
        /// status at 68, time at 69, and distance data at 128.
        /// </summary>
        private const int iExtraInfoType = iExtraInfoDirty + 20;
        private const int iExtraInfoResolution = iExtraInfoType + 32;
        private const int iExtraInfoSampleCount = iExtraInfoResolution + 4;
        private const int iExtraInfoSoftVersion = iExtraInfoSampleCount + 2;
        private const int iExtraInfoHardVersion = iExtraInfoSoftVersion + 4;
        private const int iExtraInfoPrecision = iExtraInfoHardVersion + 4;
        private const int iExtraInfoIntensity = iExtraInfoPrecision + 1;
        private const int iExtraInfoRunStatus = iExtraInfoIntensity + 1;
        private const int iExtraInfoTime = iExtraInfoRunStatus + 1;
        /// <summary>
        /// iExtraInfoDataStart works out to 128 bytes, which is 64 sixteen-bit words. That is
        /// exactly the gap between matching case groups in the frame-length switches, for example
        /// 2226 = 2162 + 64. GetDeviceInfo copies the same number of bytes.
        /// </summary>
        private const int iExtraInfoDataStart = iExtraInfoTime + 59;

        ///运行参数变量定义
        public int iCurFrameNumber; // 当前距离值的帧数
        /// <summary>
        /// Each fixed command packet is sent as-is with an explicit length of 8. The 9-byte arrays
        /// further down are the replies that the stop, query and reboot methods compare received
        /// datagrams against, each method over its own prefix of bytes.
        /// </summary>
        private byte[] bStartScan = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x02, 0x01, 0x01 };
        private byte[] bEndScan = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x02, 0x02, 0x02 };
        private byte[] bReboot = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x02, 0x03, 0x03 };
        private byte[] bConnect = new byte[] { 0xAA, 0xBB, 0x00, 0x00, 0x00, 0x00, 0xFC, 0x0A };
        private byte[] bQueryDeviceState = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x02, 0x04, 0x04 };
        private byte[] bQueryDeviceSerialNumber = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x02, 0x05, 0x05 };
        private byte[] bQueryDeviceHeartBeat = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x02, 0x06, 0x06 };
        private byte[] bQueryDeviceInfo = new byte[] { 0xAA, 0xF0, 0xFA, 0x5A, 0xA5, 0xAA, 0xB3, 0xE0 };
        /// <summary>
        /// The two query reply patterns differ only at index 6 among the eight bytes QueryStatusARS
        /// compares. A byte matching either pattern passes, so both values are accepted at index 6.
        /// </summary>
        private byte[] bStopResponse = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x03, 0x03, 0x02, 0x01 };
        private byte[] bRebootResponse = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x03, 0x03, 0x03, 0x00 };
        private byte[] bQueryResponse1 = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x03, 0x04, 0x04, 0x00 };
        private byte[] bQueryResponse2 = new byte[] { 0xFA, 0x5A, 0xA5, 0xAA, 0x00, 0x03, 0x05, 0x04, 0x01 };
        private byte[] ContinuousScans = new byte[] { 0x02, 0x02, 0x02, 0x02, 0x00, 0x00, 0x00, 0x11, 0x73, 0x45, 0x4E, 0x20, 0x4C, 0x4D, 0x44, 0x73, 0x63, 0x61, 0x6E, 0x64, 0x61, 0x74, 0x61, 0x20, 0x01, 0x33 };
        /// <summary>
        /// This is the inclusive point-index window applied to every frame. The defaults 0..1080,
        /// together with the initial iPointNumber of 1081, copy a full frame even if
        /// set_scanning_parameters is never called.
        /// </summary>
        private int iFirstStepIndex;
        private int iLastStepIndex = 1080;
        /// <summary>
        /// The two intensity-returning readers report distances above this value as 0; get_distance
        /// does not apply it.
        /// </summary>
        private int iMaxDistance = 999999;
        /// <summary>
        /// iPointNumber and dAngResolution start at 1081 points and 0.25 and are overwritten by
        /// every classified frame. They describe the most recent frame rather than a configuration.
        /// iRunStatus likewise holds the status read from the last header-carrying frame, or 0
        /// after a header-less one.
        /// </summary>
        private int iPointNumber = 1081;
        private double dAngResolution = 0.25;
        private int iRunStatus;

        //扫描参数结构
        private bool bCarryIntensity = true;
        /// <summary>
        /// This flag and bCarryIntensity above are rewritten by every classified frame: from header
        /// bytes in header-carrying frames, or to fixed values in header-less ones. bCarryIntensity
        /// decides whether the slots split into a distance half and an intensity half.
        /// </summary>
        private bool bHighPrecision = false;
        /// <summary>
        /// Holds a copy of the latest 128-byte extended-info header. getInfoExtra, SampleTime and
        /// TypeCodeSN read from it. It changes only when a header-carrying frame is parsed, so
        /// header-less frames leave the previous contents in place.
        /// </summary>
        private byte[] bInfoExtra = new byte[iExtraInfoDataStart];

        //构造函数
        public Draretra_Ls_Driver()
        {
            // Allocates the fixed pool of 8 reassembly slots, each with its own 1500-byte payload
            // buffer that later sub-packets overwrite in place. The slots persist across reader
            // calls, so fragments of an earlier frame remain until a newer packet with the same
            // sub-packet index replaces them.
            mDataSaveSt = new dataSaveSt[iMaxSubPkgNum];
            for (int i = 0; i < iMaxSubPkgNum; i++)
            { mDataSaveSt[i].bSensData = new byte[iMaxDataLen]; }
        }

        ///Lsmcl初始化及通讯函数
        public bool open(string strIp, int iPortNum)
        {//雷达连接
            // Both sockets target the same host: the scan socket uses the caller's port and the
            // reply socket uses port 30718. Connect fixes the default remote end so later Send
            // calls can omit it. The 500 ms ReceiveTimeout makes every Receive in this class throw
            // a SocketException when nothing arrives in time, and the callers' catch blocks turn
            // that into failure values. A malformed address string makes IPAddress.Parse throw, so
            // the method returns false.
            try
            {
                IPAddress ipaddress = IPAddress.Parse(strIp);
                distIpEndPoint = new IPEndPoint(ipaddress, iPortNum);
                infoIpEndPoint = new IPEndPoint(ipaddress, 30718);
                distUdpConnect = new UdpClient();
                infoUdpConnect = new UdpClient();
                this.distUdpConnect.Connect(distIpEndPoint);
                this.infoUdpConnect.Connect(infoIpEndPoint);
                this.distUdpConnect.Client.ReceiveTimeout = 500;
                this.infoUdpConnect.Client.ReceiveTimeout = 500;

                // UDP Connect performs no handshake, so true means the sockets were created and
                // addressed, not that the sensor answered.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 启动扫描测量雷达
        /// </summary>
        /// <returns></returns>
        public bool StartMeasureData()
        {//启动扫描测量
            // Only the send is checked here: success means all 8 command bytes were passed to the
            // socket. No acknowledgement is read, unlike the stop and reboot methods. Without a
            // prior successful open the scan socket is null and the result is false.
            bool bflag = false;
            if (distUdpConnect != null)
            {
                if (distUdpConnect.Send(bStartScan, 8) == 8)
                { bflag = true; }
                else
                { bflag = false; }
            }
            else
            { bflag = false; }

            return bflag;
        }

        /// <summary>
        /// 停止扫描测量的雷达
        /// </summary>
        /// <returns></returns>
        public bool StopMeasureData()
        {
            // Uses the reply socket: it sends the stop command, waits up to the 500 ms timeout for
            // one datagram, and succeeds only if that datagram equals bStopResponse in all nine
            // bytes. Any other reply gives false. A timeout, or a null socket when open never
            // succeeded, throws inside the try and also gives false.
            try
            {
                bool bflag = false;
                bool H_Equl = true;
                infoUdpConnect.Send(bEndScan, 8);
                // Receive takes the endpoint by reference and replaces it with the sender of the
                // datagram, so the field keeps that value for the next exchange.
                bDataReceived = infoUdpConnect.Receive(ref infoIpEndPoint);

                // A reply must be exactly 9 bytes; a shorter or longer datagram leaves the result
                // false without any comparison.
                if (bDataReceived.Length == 9)
                {
                    //判断返回的应答数据是否正确
                    for (int i = 0; i < 9; i++)
                    {
                        if (bDataReceived[i] != bStopResponse[i])
                        { H_Equl = false; break; }
                    }

                    if (H_Equl)
                    {
                        bflag = true;
                    }
                }

                return bflag;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 查询雷达的运行状态(扫描或停止)
        /// </summary>
        /// <returns></returns>
        public int QueryStatus()
        {//查询雷达运行状态，0-扫描 1-停止
            // Returns -1 unless one 9-byte reply arrives whose first six bytes equal
            // bQueryResponse1; every mismatch clears the flag, so no early exit is needed. Only
            // those six bytes are compared, so bytes 6 and 7 of the reply can hold any value.
            try
            {
                int ReturnVal = -1;
                bool flag = true;

                this.infoUdpConnect.Send(bQueryDeviceState, 8);
                this.bDataReceived = infoUdpConnect.Receive(ref infoIpEndPoint);
                if (bDataReceived.Length == 9)
                {//检查数据包长度
                    for (int i = 0; i < 6; i++)
                    {
                        if (bDataReceived[i] != bQueryResponse1[i])
                        { flag = false; }
                    }
                    if (flag)
                    {
                        // Byte 8 is returned unchanged, so the result is 0 to 255 on success, and
                        // -1 means no matching reply.
                        ReturnVal = bDataReceived[8];
                    }
                }

                return ReturnVal;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 查询雷达运行状态，0：扫描 1：停止
        /// </summary>
        /// <returns></returns>
        public int QueryStatusARS()
        {//查询雷达运行状态，0-扫描 1-停止
            // Runs the state query over the scan socket, where frame datagrams can arrive ahead of
            // the reply. It reads up to 500 datagrams and discards any that are not 9 bytes long
            // or whose first eight bytes fail the per-position match. Each Receive can still time
            // out after 500 ms; that throws and yields -1, so the counter limits datagrams read,
            // not elapsed time.
            try
            {
                int ReturnVal = -1;

                if (distUdpConnect != null && distUdpConnect.Send(bQueryDeviceState, 8) == 8)
                {
                    // The post-decrement test allows exactly 500 reads, counting from 500 down to
                    // 1.
                    int timeoutcnt = 500;
                    while (timeoutcnt-- > 0)
                    {
                        bool flag = true;
                        bDataReceived = distUdpConnect.Receive(ref distIpEndPoint);
                        if (bDataReceived.Length == 9)
                        {//检查数据包长度
                            for (int i = 0; i < 8; i++)
                            {
                                // A position passes if its byte equals the byte of either reply
                                // pattern at that index. The first mismatch rejects the datagram
                                // and the loop reads the next one.
                                if (bDataReceived[i] != bQueryResponse1[i] && bDataReceived[i] != bQueryResponse2[i])
                                {
                                    flag = false;
                                    break;
                                }
                            }
                            if (flag)
                            {
                                // The status is byte 8, which lies outside the compared range, so
                                // its value does not affect matching.
                                ReturnVal = bDataReceived[8];
                                break;
                            }
                        }
                    }
                }

                return ReturnVal;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 雷达的重启设备执行函数
        /// </summary>
        /// <returns></returns>
        public bool Reboot()
        {//重启设备
            // Sends the reboot command on the reply socket and checks a single reply. The reply
            // must be 9 bytes long, match bRebootResponse in its first six bytes, and carry 0 or 2
            // in byte 8; any other value in byte 8 counts as failure.
            try
            {
                bool bflag = false;
                bool H_Equl = true;
                this.infoUdpConnect.Send(bReboot, 8);//发送重启命令
                bDataReceived = infoUdpConnect.Receive(ref infoIpEndPoint);

                if (bDataReceived.Length == 9)
                {//检查数据包长度
                    //判断返回的4字节header是否正确
                    for (int i = 0; i < 6; i++)
                    {
                        if (bDataReceived[i] != bRebootResponse[i])
                        { H_Equl = false; break; }
                    }

                    if (H_Equl)
                    {
                        // Two result codes are accepted here. RebootARS instead requires all nine
                        // bytes to equal bRebootResponse, whose last byte is 0, so only 0 passes
                        // there.
                        if ((bDataReceived[8] == 0) || (bDataReceived[8] == 2))
                        {
                            bflag = true;
                        }
                    }
                }

                return bflag;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 重启ARS的雷达
        /// </summary>
        /// <returns></returns>
        public bool RebootARS()
        {//重启设备
            // Uses the same send-and-scan pattern as QueryStatusARS: the reboot command goes out
            // on the scan socket and up to 500 datagrams are read, stopping at the first 9-byte
            // datagram identical to bRebootResponse. The result is false if the socket is null,
            // the send is short, no match appears within 500 datagrams, or a receive times out.
            try
            {
                bool bflag = false;
                if (distUdpConnect != null)
                {
                    if (distUdpConnect.Send(bReboot, 8) == 8)
                    {
                        int timeoutcnt = 500;
                        while (timeoutcnt-- > 0)
                        {
                            bool flag = true;
                            bDataReceived = distUdpConnect.Receive(ref distIpEndPoint);
                            if (bDataReceived.Length == 9)
                            {//检查数据包长度
                                for (int i = 0; i < 9; i++)
                                {
                                    if (bDataReceived[i] != bRebootResponse[i])
                                    {
                                        flag = false;
                                        break;
                                    }
                                }
                                if (flag)
                                {
                                    bflag = true;
                                    break;
                                }
                            }
                        }
                    }

                }

                return bflag;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 停止扫描雷达的执行函数
        /// </summary>
        /// <returns></returns>
        public bool StopMeasureDataARS()
        {
            // Mirrors StopMeasureData on the scan socket. Because that socket also carries frame
            // datagrams, it reads up to 500 of them and succeeds on the first exact nine-byte
            // match with bStopResponse. A receive timeout or a null socket gives false.
            try
            {
                bool bflag = false;
                if (distUdpConnect != null)
                {
                    if (distUdpConnect.Send(bEndScan, 8) == 8)
                    {
                        int timeoutcnt = 500;
                        while (timeoutcnt-- > 0)
                        {
                            bool flag = true;
                            bDataReceived = distUdpConnect.Receive(ref distIpEndPoint);

                            if (bDataReceived.Length == 9)
                            {

                                //判断返回的4字节header是否正确
                                for (int i = 0; i < 9; i++)
                                {
                                    if (bDataReceived[i] != bStopResponse[i])
                                    { flag = false; break; }
                                }

                                if (flag)
                                {
                                    bflag = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                return bflag;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 数据校验函数
        /// </summary>
        /// <param name="bDataToCheck"> 待校验数据包 </param>
        /// <param name="iNumber"> 数据包长度 </param>
        /// <returns></returns>
        private byte DoDataCheck(byte[] bDataToCheck, int iNumber)
        {//数据包累加和计算
            // Adds every byte of the array into a byte accumulator. The compound assignment
            // narrows the sum back to a byte, wrapping in the default unchecked context, so the
            // result is the sum modulo 256; for example 0xF0 plus 0x20 gives 0x10.
            byte bCheckValue = 0;
            for (int i = 0; i < bDataToCheck.Length; i++)
            { bCheckValue += bDataToCheck[i]; }

            return bCheckValue;
        }

        /// <summary>
        /// 检查UDP子包头中的子包个数、子包序号和数据长度是否在缓存范围内
        /// </summary>
        /// <param name="bData"> 收到的UDP数据包 </param>
        /// <returns></returns>
        private bool IsValidSubPacket(byte[] bData)
        {
            // Rejects null and anything shorter than the 12-byte header before any header byte is
            // read. The big-endian length in bytes 4-5 minus 6 gives the payload size. Example:
            // length bytes 0x02,0x0A give 522, so the payload is 516 and the datagram must be at
            // least 528 bytes.
            if (bData == null || bData.Length < iFrameHeaderDataStart)
            { return false; }
            int iLen = bData[iFrameHeaderLenthH] << 8 | bData[iFrameHeaderLenthL];
            int iDataLen = iLen - 6;
            // These bounds protect the callers. The sub-packet index must fit the 8-slot array.
            // The copy length must fit the 1500-byte slot buffer. The checksum loop reads up to
            // byte 11 plus the payload size and must stay inside the datagram.
            return iDataLen >= 0 && iDataLen <= iMaxDataLen && iFrameHeaderDataStart + iDataLen <= bData.Length
                && bData[iFrameHeaderSubPkgNum] <= iMaxSubPkgNum && bData[iFrameHeaderSubPkgIndex] < iMaxSubPkgNum;
        }

        /// <summary>
        /// Performs two exchanges on the reply socket. It sends bConnect and consumes one reply,
        /// then sends bQueryDeviceInfo and accepts the answer only if it is exactly 136 bytes. From
        /// that answer it returns the 128 bytes starting at offset 6, which isHighResolution
        /// indexes with the same iExtraInfo offsets. It returns null on a wrong length, a timeout
        /// or a null socket.
        /// </summary>
        private byte[] GetDeviceInfo()
        {
            try
            {
                byte[] ReceiveInfo;
                byte[] extraInfo = null;

                infoUdpConnect.Send(bConnect, 8);
                // The first reply is read only to take it off the socket, so it cannot be taken as
                // the answer to the info query; its contents are overwritten without being
                // checked.
                ReceiveInfo = infoUdpConnect.Receive(ref infoIpEndPoint);

                infoUdpConnect.Send(bQueryDeviceInfo, 8);
                ReceiveInfo = infoUdpConnect.Receive(ref infoIpEndPoint);
                if (ReceiveInfo.Length == 136)
                {//检查数据包长度
                    extraInfo = new byte[iExtraInfoDataStart];
                    Array.Copy(ReceiveInfo, 6, extraInfo, 0, iExtraInfoDataStart);
                }
                return extraInfo;
            }
            catch
            { return null; }
        }

        /// <summary>
        /// 设置获取雷达数据的首尾角度索引
        /// </summary>
        /// <param name="first_step_index"> 首角度的索引 </param>
        /// <param name="last_step_index"> 尾角度的索引 </param>
        /// <returns></returns>
        public bool set_scanning_parameters(int first_step_index, int last_step_index)
        {//传入监听数据点云角度的起始点和终止点 [first_step_index,last_step_index]
            // Accepts any inclusive window with 0 <= first <= last <= 2160, where 2160 is the last
            // index of the largest point count (2161) the frame tables produce. For example, (0,
            // 1080) passes, while (100, 50) and (-1, 10) are rejected and leave the previous
            // window. The window is not checked against the current iPointNumber, so output
            // positions past the frame's last point stay 0.
            if (first_step_index < 0 || last_step_index > 2160 || first_step_index > last_step_index)
            {
                return false;
            }
            else
            {
                iFirstStepIndex = first_step_index;
                iLastStepIndex = last_step_index;
                return true;
            }
        }

        /// <summary>
        /// 获取一帧距离数据
        /// </summary>
        /// <param name="bSuccessful">回调标志</param>
        /// <returns></returns>
        public int[] get_distance(out bool bSuccessful)
        {
            // Blocks until a complete frame with valid checksums has been assembled, or until a
            // receive times out. On success it returns the distances for the index window with
            // bSuccessful true. On a nonzero run status or an unrecognised length it returns an
            // array of iPointNumber ones with bSuccessful false. On any exception it returns null
            // with bSuccessful false.
            int[] RawDataBuf;

            try
            {//接收一周数据，并组合成完整的一幅距离数据
                bSuccessful = true;
                // The out flag is assigned before anything can throw and is reassigned on each
                // exit path, including the catch.
                bool bflag = false;

                int iTotalIndexNum = 0;
                byte bSubPkgNumber = 0x00;
                byte bSubIndex = 0x00;
                byte bCheckSum = 0x00;
                int iRawDataLen = 0; // 距离数据长度
                int iRecLen = 0;

                // Each pass reads one datagram. Invalid headers and bad checksums only cause
                // another pass, so the loop ends through a complete frame, an early return, or an
                // exception such as the receive timeout.
                while (!bflag)
                {//等待网口数据
                    bDataReceived = distUdpConnect.Receive(ref distIpEndPoint);
                    // Invalid datagrams are skipped before any header field is used, which keeps
                    // the slot index and copy length used below within bounds.
                    if (!IsValidSubPacket(bDataReceived))
                    { continue; }

                    // Bytes 8-9 and 4-5 are the same offsets as iFrameHeaderTotalIndexH/L and
                    // iFrameHeaderLenthH/L, read high byte first.
                    iTotalIndexNum = (bDataReceived[8] << 8 | bDataReceived[9]); // 包序号
                    bSubPkgNumber = bDataReceived[iFrameHeaderSubPkgNum]; // 子包个数
                    bSubIndex = bDataReceived[iFrameHeaderSubPkgIndex]; // 子包序号
                    iRecLen = (bDataReceived[4] << 8 | bDataReceived[5]); // 数据长度
                    iRawDataLen = iRecLen - 6;
                    bCheckSum = 0;
                    // The checksum covers iRecLen - 1 bytes starting at byte 7, that is, bytes 7
                    // through 11 plus the payload size: the remaining header fields and the whole
                    // payload, but not byte 6 itself. For a 516-byte payload, iRecLen is 522 and
                    // bytes 7 to 527 are summed modulo 256.
                    for (int i = 0; i < (iRecLen - 1); i++)
                    { bCheckSum += bDataReceived[7 + i]; }

                    // Only a matching checksum stores the packet. A mismatch discards it and the
                    // slots keep their previous contents.
                    if (bCheckSum == bDataReceived[6])
                    {//校验通过
                        //解析并保存UDP包信息
                        mDataSaveSt[bSubIndex].iTotaPkgIndexNumber = iTotalIndexNum;
                        // The sub-packet goes into the slot equal to its own index, overwriting
                        // whatever an earlier frame left there. The payload copy fits because
                        // IsValidSubPacket capped it at the slot size.
                        mDataSaveSt[bSubIndex].bSubPkgNum = bSubPkgNumber;
                        mDataSaveSt[bSubIndex].bSubPkgIndex = bSubIndex;
                        mDataSaveSt[bSubIndex].iRawDataLen = iRawDataLen;
                        Array.Copy(bDataReceived, iFrameHeaderDataStart, mDataSaveSt[bSubIndex].bSensData, 0, iRawDataLen);

                        //判断子包是否构成完整的整帧数据
                        bool bPkgEnough = true;
                        //在子包总数、子包编号完全匹配的情况下，进行整包数据的校验
                        for (int i = 0; i < bSubPkgNumber - 1; i++)
                        {
                            // A frame counts as complete when slots 0 through count-1 all carry
                            // the same frame number and consecutive indexes. This check runs after
                            // every stored packet, so completion is detected on whichever packet
                            // arrives last, in any order. A stale slot from an older frame fails
                            // the check until this frame's packet replaces it. With a count of 0
                            // or 1 the loop body never runs, so the packet just stored is accepted
                            // alone.
                            if ((mDataSaveSt[i].iTotaPkgIndexNumber != mDataSaveSt[i + 1].iTotaPkgIndexNumber) || (mDataSaveSt[i].bSubPkgIndex != (mDataSaveSt[i + 1].bSubPkgIndex - 1)))
                            {
                                bPkgEnough = false; break;
                            }
                        }

                        if (bPkgEnough)
                        {//校验整包数据，保存点云数据
                            // iSensorDataLen is the frame's total number of 16-bit words across
                            // the first count slots, with any odd trailing byte dropped per slot.
                            // It alone selects the parsing case below.
                            int iSensorDataLen = 0;
                            //计算整包数据长度
                            for (int i = 0; i < bSubPkgNumber; i++)
                            { iSensorDataLen += (mDataSaveSt[i].iRawDataLen / 2); }

                            //据此推断出钥匙雷达型号
                            //连续检测数据包标志
                            switch (iSensorDataLen)
                            {
                                // Header-carrying frames with intensity. Each case equals 64
                                // header words plus twice a point count from the header-less
                                // tables, for example 2226 = 64 + 2 × 1081. The point count,
                                // resolution code, run status and flags are then read from the
                                // header rather than derived from the length.
                                case 336:
                                case 606:
                                case 1146:
                                case 1686:
                                case 2226:
                                case 4386:
                                    {
                                        //从首个包中提取出扩展信息
                                        Array.Copy(mDataSaveSt[0].bSensData, bInfoExtra, iExtraInfoDataStart);
                                        //引用扩展信息
                                        int tmpAngResolution = mDataSaveSt[0].bSensData[iExtraInfoResolution] << 24 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 1] << 16 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 2] << 8 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 3];
                                        // Header fields are read big-endian. The 32-bit resolution
                                        // code is mapped to a value below, and the 16-bit sample
                                        // count becomes iPointNumber, which sizes the arrays built
                                        // after the loop. The header must be copied to bInfoExtra
                                        // before the shift below, which overwrites those bytes.
                                        iPointNumber = mDataSaveSt[0].bSensData[iExtraInfoSampleCount] << 8 |
                                                       mDataSaveSt[0].bSensData[iExtraInfoSampleCount + 1];
                                        iRunStatus = mDataSaveSt[0].bSensData[iExtraInfoRunStatus];
                                        // Both flags treat any nonzero byte as true, while
                                        // iRunStatus keeps the raw byte.
                                        bCarryIntensity = mDataSaveSt[0].bSensData[iExtraInfoIntensity] != 0 ? true : false;
                                        bHighPrecision = mDataSaveSt[0].bSensData[iExtraInfoPrecision] != 0 ? true : false;
                                        //整理包数据（剔除扩展包信息）
                                        Array.Copy(mDataSaveSt[0].bSensData, iExtraInfoDataStart, mDataSaveSt[0].bSensData, 0, mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart);
                                        // Slot 0's payload was just shifted left by 128 bytes to
                                        // drop the header. Shrinking its length by the same 128
                                        // keeps the word loops after the receive loop reading only
                                        // point data from slot 0.
                                        mDataSaveSt[0].iRawDataLen = mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart;

                                        // Resolution codes map to values as listed, for example
                                        // 2500 gives 0.25 and 3300 gives one third. An unlisted
                                        // code falls to default and keeps the previous
                                        // dAngResolution.
                                        switch (tmpAngResolution)
                                        {
                                            case 1250:
                                                dAngResolution = 0.125;
                                                break;
                                            case 2500:
                                                dAngResolution = 0.25;
                                                break;
                                            case 3300:
                                                dAngResolution = 1.0 / 3;
                                                break;
                                            case 5000:
                                                dAngResolution = 0.5;
                                                break;
                                            case 10000:
                                                dAngResolution = 1.0;
                                                break;
                                            case 20000:
                                                dAngResolution = 2.0;
                                                break;
                                            default:
                                                break;
                                        }

                                        // A nonzero run status in the header ends the read early.
                                        // The result is iPointNumber ones, using the count just
                                        // read from the header, with bSuccessful false and
                                        // iCurFrameNumber unchanged. The header fields stored
                                        // above stay in effect for the getters.
                                        if (iRunStatus != 0)
                                        {//返回状态异常数据包，并设置为回调失败
                                            int[] Distance_s = new int[iPointNumber];

                                            for (int i = 0; i < iPointNumber; i++)
                                            { Distance_s[i] = 1; }

                                            bSuccessful = false;

                                            RawDataBuf = Distance_s;
                                            return RawDataBuf;
                                        }
                                        else
                                        {//返回正常数据包，标记回调成功
                                            bSuccessful = true;
                                            bflag = true;
                                        }

                                    }
                                    break;

                                // Header-less frames with intensity. The word count is exactly
                                // twice the point count, so 2162 means 1081 points at 0.25. These
                                // cases force run status 0, intensity present and standard
                                // precision.
                                case 272:
                                case 542:
                                case 1082:
                                case 1622:
                                case 2162:
                                case 4322:
                                    {
                                        //按雷达型号设定参数
                                        switch (iSensorDataLen)
                                        {
                                            case 272:
                                                dAngResolution = 2.0;
                                                iPointNumber = 136;
                                                break;
                                            case 542:
                                                dAngResolution = 1.0;
                                                iPointNumber = 271;
                                                break;
                                            case 1082:
                                                dAngResolution = 0.5;
                                                iPointNumber = 541;
                                                break;
                                            case 1622:
                                                dAngResolution = 1.0 / 3;
                                                iPointNumber = 811;
                                                break;
                                            case 2162:
                                                dAngResolution = 0.25;
                                                iPointNumber = 1081;
                                                break;
                                            case 4322:
                                                dAngResolution = 0.125;
                                                iPointNumber = 2161;
                                                break;
                                        }
                                        // No header is present, so bInfoExtra keeps the contents
                                        // of the last header-carrying frame.
                                        iRunStatus = 0;
                                        bCarryIntensity = true;
                                        bHighPrecision = false;
                                        bflag = true;
                                    }
                                    break;

                                // Header-carrying frames without intensity. Each case is 64 header
                                // words plus one point count, for example 1145 = 64 + 1081.
                                // Parsing is the same as in the first group, and the intensity
                                // flag again comes from the header byte.
                                case 200:
                                case 335:
                                case 605:
                                case 875:
                                case 1145:
                                case 2225:
                                    {
                                        //从首个包中提取出扩展信息
                                        Array.Copy(mDataSaveSt[0].bSensData, bInfoExtra, iExtraInfoDataStart);
                                        //引用扩展信息
                                        int tmpAngResolution = mDataSaveSt[0].bSensData[iExtraInfoResolution] << 24 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 1] << 16 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 2] << 8 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 3];
                                        iPointNumber = mDataSaveSt[0].bSensData[iExtraInfoSampleCount] << 8 |
                                                       mDataSaveSt[0].bSensData[iExtraInfoSampleCount + 1];
                                        iRunStatus = mDataSaveSt[0].bSensData[iExtraInfoRunStatus];
                                        bCarryIntensity = mDataSaveSt[0].bSensData[iExtraInfoIntensity] != 0 ? true : false;
                                        bHighPrecision = mDataSaveSt[0].bSensData[iExtraInfoPrecision] != 0 ? true : false;
                                        //整理包数据（剔除扩展包信息）
                                        Array.Copy(mDataSaveSt[0].bSensData, iExtraInfoDataStart, mDataSaveSt[0].bSensData, 0, mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart);
                                        mDataSaveSt[0].iRawDataLen = mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart;

                                        switch (tmpAngResolution)
                                        {
                                            case 1250:
                                                dAngResolution = 0.125;
                                                break;
                                            case 2500:
                                                dAngResolution = 0.25;
                                                break;
                                            case 3300:
                                                dAngResolution = 1.0 / 3;
                                                break;
                                            case 5000:
                                                dAngResolution = 0.5;
                                                break;
                                            case 10000:
                                                dAngResolution = 1.0;
                                                break;
                                            case 20000:
                                                dAngResolution = 2.0;
                                                break;
                                            default:
                                                break;
                                        }

                                        if (iRunStatus != 0)
                                        {//返回状态异常数据包，并设置为回调失败
                                            int[] Distance_s = new int[iPointNumber];

                                            for (int i = 0; i < iPointNumber; i++)
                                            { Distance_s[i] = 1; }

                                            bSuccessful = false;

                                            RawDataBuf = Distance_s;
                                            return RawDataBuf;
                                        }
                                        else
                                        {//返回正常数据包，标记回调成功
                                            bSuccessful = true;
                                            bflag = true;
                                        }

                                    }
                                    break;

                                // Header-less frames without intensity. The word count equals the
                                // point count, so 541 means 541 points at 0.5.
                                case 136:
                                case 271:
                                case 541:
                                case 811:
                                case 1081:
                                case 2161:
                                    {
                                        //按雷达型号设定参数
                                        switch (iSensorDataLen)
                                        {
                                            case 136:
                                                dAngResolution = 2.0;
                                                iPointNumber = 136;
                                                break;
                                            case 271:
                                                dAngResolution = 1.0;
                                                iPointNumber = 271;
                                                break;
                                            case 541:
                                                dAngResolution = 0.5;
                                                iPointNumber = 541;
                                                break;
                                            case 811:
                                                dAngResolution = 1.0 / 3;
                                                iPointNumber = 811;
                                                break;
                                            case 1081:
                                                dAngResolution = 0.25;
                                                iPointNumber = 1081;
                                                break;
                                            case 2161:
                                                dAngResolution = 0.125;
                                                iPointNumber = 2161;
                                                break;
                                        }
                                        iRunStatus = 0;
                                        // Clearing bCarryIntensity makes the loop after the
                                        // receive loop read every slot as distance data.
                                        bCarryIntensity = false;
                                        bHighPrecision = false;
                                        bflag = true;
                                    }
                                    break;

                                // Any other word count, including 0 from empty payloads, ends the
                                // read with iPointNumber ones and bSuccessful false. The count
                                // here is the previous frame's value, or 1081 initially.
                                default:
                                    {//没有找到符合的数据长度，返回异常数据包，并设置为回调失败
                                        int[] Distance_s = new int[iPointNumber];
                                        for (int i = 0; i < iPointNumber; i++)
                                        { Distance_s[i] = 1; }
                                        bSuccessful = false;

                                        RawDataBuf = Distance_s;
                                        return RawDataBuf;
                                    }
                            }
                        }
                    }
                    else
                    {//校验失败，继续循环读取UDP数据
                        bflag = false;
                        continue;
                    }
                }

                // Concatenates distance words slot by slot. With intensity present only the first
                // count/2 slots are read (integer division). For a 4-slot frame with intensity,
                // slots 0 and 1 supply distances and slots 2 and 3 are not read here.
                int validSubPacket = 0;
                int tmpDataIndex = 0;
                int[] Distance_29P = new int[iPointNumber];

                if (bCarryIntensity)
                { validSubPacket = bSubPkgNumber / 2; }
                else
                { validSubPacket = bSubPkgNumber; }

                for (int i = 0; i < validSubPacket; i++)
                {
                    {
                        // Each slot contributes half its payload length in words. Words are
                        // big-endian, so bytes 0x01 and 0x2C give 300.
                        iRawDataLen = mDataSaveSt[i].iRawDataLen / 2;

                        for (int j = 0; j < iRawDataLen; j++)
                        {
                            Distance_29P[tmpDataIndex] = mDataSaveSt[i].bSensData[2 * j] * 256 + mDataSaveSt[i].bSensData[2 * j + 1];
                            tmpDataIndex++;
                        }
                    }
                }

                // The frame number from slot 0 is published through the public iCurFrameNumber
                // only on this successful path.
                iCurFrameNumber = mDataSaveSt[0].iTotaPkgIndexNumber;
                // The output covers the inclusive window, so its length is last - first + 1 and
                // point i lands at index i - first. With window 100..199 and 1081 points, the
                // result has 100 entries taken from points 100 to 199.
                RawDataBuf = new int[iLastStepIndex - iFirstStepIndex + 1];

                for (int i = 0; i < iPointNumber; i++)
                {
                    // Points before the window are skipped, and the loop stops at the first point
                    // past it.
                    if (i >= iFirstStepIndex && i <= iLastStepIndex)
                    { RawDataBuf[i - iFirstStepIndex] = Distance_29P[i]; }
                    else if (i > iLastStepIndex)
                    { break; }
                }
            }
            catch (System.Exception)
            {
                // Any exception, for example the SocketException raised by the 500 ms receive
                // timeout, ends here with a null result.
                bSuccessful = false;
                RawDataBuf = null;
            }

            return RawDataBuf;
        }

        /// <summary>
        /// 获取一帧距离数据，带强度
        /// </summary>
        /// <param name="iDistance"> 距离数据 </param>
        /// <param name="iIntensity"> 强度数据 </param>
        /// <returns> 回调标志 </returns>
        public bool get_distance_intensity(out int[] iDistance, out int[] iIntensity)
        {//全角度模式下不具备实现强度信息的返回
            // Uses the same reassembly and classification as get_distance, but fills two
            // window-sized arrays and reports success through the return value. The window length
            // is computed before the try so the catch block can size its fallback arrays from it.
            int Distance_s_len = iLastStepIndex - iFirstStepIndex + 1;
            try
            {//接收一周数据，并组合成完整的一幅距离数据
                bool bflag = false;

                int iTotalIndexNum = 0;
                byte bSubPkgNumber = 0x00;
                byte bSubIndex = 0x00;
                byte bCheckSum = 0x00;
                int nRawDataLen = 0; // 距离数据长度
                int iRecLen = 0;

                // The loop body repeats get_distance's steps in the same order: header validation,
                // the modulo-256 checksum over bytes 7 to 11 plus the payload size, storage by
                // sub-packet index, the consecutive-slot completeness check, and the switch on the
                // total word count. Frame parsing appears in all three readers, so a change must
                // be made in each.
                while (!bflag)
                {//等待网口数据
                    bDataReceived = distUdpConnect.Receive(ref distIpEndPoint);
                    if (!IsValidSubPacket(bDataReceived))
                    { continue; }

                    iTotalIndexNum = (bDataReceived[8] << 8 | bDataReceived[9]); // 包序号
                    bSubPkgNumber = bDataReceived[iFrameHeaderSubPkgNum]; // 子包个数
                    bSubIndex = bDataReceived[iFrameHeaderSubPkgIndex]; // 子包序号
                    iRecLen = (bDataReceived[4] << 8 | bDataReceived[5]); // 数据长度
                    nRawDataLen = iRecLen - 6;
                    bCheckSum = 0;
                    for (int i = 0; i < (iRecLen - 1); i++)
                    { bCheckSum += bDataReceived[7 + i]; }

                    if (bCheckSum == bDataReceived[6])
                    {//校验通过
                        //解析并保存UDP包信息
                        mDataSaveSt[bSubIndex].iTotaPkgIndexNumber = iTotalIndexNum;
                        mDataSaveSt[bSubIndex].bSubPkgNum = bSubPkgNumber;
                        mDataSaveSt[bSubIndex].bSubPkgIndex = bSubIndex;
                        mDataSaveSt[bSubIndex].iRawDataLen = nRawDataLen;
                        // The copy is bounded by the 1500-byte limit checked in IsValidSubPacket,
                        // as in get_distance.
                        Array.Copy(bDataReceived, iFrameHeaderDataStart, mDataSaveSt[bSubIndex].bSensData, 0, nRawDataLen);

                        //判断子包是否构成完整的整帧数据
                        bool bPkgEnough = true;
                        //在子包总数、子包编号完全匹配的情况下，进行整包数据的校验
                        for (int i = 0; i < bSubPkgNumber - 1; i++)
                        {
                            if ((mDataSaveSt[i].iTotaPkgIndexNumber != mDataSaveSt[i + 1].iTotaPkgIndexNumber) || (mDataSaveSt[i].bSubPkgIndex != (mDataSaveSt[i + 1].bSubPkgIndex - 1)))
                            {
                                bPkgEnough = false; break;
                            }
                        }

                        if (bPkgEnough)
                        {//校验整包数据，保存点云数据
                            int iSensorDataLen = 0;
                            //计算整包数据长度
                            for (int i = 0; i < bSubPkgNumber; i++)
                            { iSensorDataLen += (mDataSaveSt[i].iRawDataLen / 2); }

                            //据此推断出钥匙雷达型号
                            //连续检测数据包标志
                            switch (iSensorDataLen)
                            {
                                case 336:
                                case 606:
                                case 1146:
                                case 1686:
                                case 2226:
                                case 4386:
                                    {
                                        //从首个包中提取出扩展信息
                                        Array.Copy(mDataSaveSt[0].bSensData, bInfoExtra, iExtraInfoDataStart);
                                        //引用扩展信息
                                        int tmpAngResolution = mDataSaveSt[0].bSensData[iExtraInfoResolution] << 24 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 1] << 16 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 2] << 8 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 3];
                                        iPointNumber = mDataSaveSt[0].bSensData[iExtraInfoSampleCount] << 8 |
                                                       mDataSaveSt[0].bSensData[iExtraInfoSampleCount + 1];
                                        iRunStatus = mDataSaveSt[0].bSensData[iExtraInfoRunStatus];
                                        bCarryIntensity = mDataSaveSt[0].bSensData[iExtraInfoIntensity] != 0 ? true : false;
                                        bHighPrecision = mDataSaveSt[0].bSensData[iExtraInfoPrecision] != 0 ? true : false;
                                        //整理包数据（剔除扩展包信息）
                                        Array.Copy(mDataSaveSt[0].bSensData, iExtraInfoDataStart, mDataSaveSt[0].bSensData, 0, mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart);
                                        mDataSaveSt[0].iRawDataLen = mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart;

                                        switch (tmpAngResolution)
                                        {
                                            case 1250:
                                                dAngResolution = 0.125;
                                                break;
                                            case 2500:
                                                dAngResolution = 0.25;
                                                break;
                                            case 3300:
                                                dAngResolution = 1.0 / 3;
                                                break;
                                            case 5000:
                                                dAngResolution = 0.5;
                                                break;
                                            case 10000:
                                                dAngResolution = 1.0;
                                                break;
                                            case 20000:
                                                dAngResolution = 2.0;
                                                break;
                                            default:
                                                break;
                                        }

                                        // On a nonzero run status both outputs are window-sized.
                                        // Ones are written only at window positions below
                                        // iPointNumber; later positions stay 0, and the method
                                        // returns false.
                                        if (iRunStatus != 0)
                                        {//返回状态异常数据包，并设置为回调失败
                                            iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                                            iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];
                                            
                                            for (int i = 0; i < iPointNumber; i++)
                                            {
                                                if (i >= iFirstStepIndex && i <= iLastStepIndex)
                                                {
                                                    iDistance[i - iFirstStepIndex] = 1;
                                                    iIntensity[i - iFirstStepIndex] = 1;
                                                }
                                                else if (i > iLastStepIndex)
                                                {
                                                    break;
                                                }
                                            }
                                            
                                            return false;
                                        }
                                        else
                                        {//返回正常数据包，标记回调成功
                                            bflag = true;
                                        }

                                    }
                                    break;

                                case 272:
                                case 542:
                                case 1082:
                                case 1622:
                                case 2162:
                                case 4322:
                                    {
                                        //按雷达型号设定参数
                                        switch (iSensorDataLen)
                                        {
                                            case 272:
                                                dAngResolution = 2.0;
                                                iPointNumber = 136;
                                                break;
                                            case 542:
                                                dAngResolution = 1.0;
                                                iPointNumber = 271;
                                                break;
                                            case 1082:
                                                dAngResolution = 0.5;
                                                iPointNumber = 541;
                                                break;
                                            case 1622:
                                                dAngResolution = 1.0 / 3;
                                                iPointNumber = 811;
                                                break;
                                            case 2162:
                                                dAngResolution = 0.25;
                                                iPointNumber = 1081;
                                                break;
                                            case 4322:
                                                dAngResolution = 0.125;
                                                iPointNumber = 2161;
                                                break;
                                        }
                                        iRunStatus = 0;
                                        // These are the same forced settings as in get_distance;
                                        // with bCarryIntensity true the slots split into a
                                        // distance half and an intensity half.
                                        bCarryIntensity = true;
                                        bHighPrecision = false;
                                        bflag = true;
                                    }
                                    break;

                                case 200:
                                case 335:
                                case 605:
                                case 875:
                                case 1145:
                                case 2225:
                                    {
                                        //从首个包中提取出扩展信息
                                        Array.Copy(mDataSaveSt[0].bSensData, bInfoExtra, iExtraInfoDataStart);
                                        //引用扩展信息
                                        int tmpAngResolution = mDataSaveSt[0].bSensData[iExtraInfoResolution] << 24 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 1] << 16 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 2] << 8 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 3];
                                        iPointNumber = mDataSaveSt[0].bSensData[iExtraInfoSampleCount] << 8 |
                                                       mDataSaveSt[0].bSensData[iExtraInfoSampleCount + 1];
                                        iRunStatus = mDataSaveSt[0].bSensData[iExtraInfoRunStatus];
                                        bCarryIntensity = mDataSaveSt[0].bSensData[iExtraInfoIntensity] != 0 ? true : false;
                                        bHighPrecision = mDataSaveSt[0].bSensData[iExtraInfoPrecision] != 0 ? true : false;
                                        //整理包数据（剔除扩展包信息）
                                        Array.Copy(mDataSaveSt[0].bSensData, iExtraInfoDataStart, mDataSaveSt[0].bSensData, 0, mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart);
                                        mDataSaveSt[0].iRawDataLen = mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart;

                                        switch (tmpAngResolution)
                                        {
                                            case 1250:
                                                dAngResolution = 0.125;
                                                break;
                                            case 2500:
                                                dAngResolution = 0.25;
                                                break;
                                            case 3300:
                                                dAngResolution = 1.0 / 3;
                                                break;
                                            case 5000:
                                                dAngResolution = 0.5;
                                                break;
                                            case 10000:
                                                dAngResolution = 1.0;
                                                break;
                                            case 20000:
                                                dAngResolution = 2.0;
                                                break;
                                            default:
                                                break;
                                        }

                                        if (iRunStatus != 0)
                                        {//返回状态异常数据包，并设置为回调失败
                                            iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                                            iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];

                                            for (int i = 0; i < iPointNumber; i++)
                                            {
                                                if (i >= iFirstStepIndex && i <= iLastStepIndex)
                                                {
                                                    iDistance[i - iFirstStepIndex] = 1;
                                                    iIntensity[i - iFirstStepIndex] = 1;
                                                }
                                                else if (i > iLastStepIndex)
                                                {
                                                    break;
                                                }
                                            }

                                            return false;
                                        }
                                        else
                                        {//返回正常数据包，标记回调成功
                                            bflag = true;
                                        }

                                    }
                                    break;

                                case 136:
                                case 271:
                                case 541:
                                case 811:
                                case 1081:
                                case 2161:
                                    {
                                        //按雷达型号设定参数
                                        switch (iSensorDataLen)
                                        {
                                            case 136:
                                                dAngResolution = 2.0;
                                                iPointNumber = 136;
                                                break;
                                            case 271:
                                                dAngResolution = 1.0;
                                                iPointNumber = 271;
                                                break;
                                            case 541:
                                                dAngResolution = 0.5;
                                                iPointNumber = 541;
                                                break;
                                            case 811:
                                                dAngResolution = 1.0 / 3;
                                                iPointNumber = 811;
                                                break;
                                            case 1081:
                                                dAngResolution = 0.25;
                                                iPointNumber = 1081;
                                                break;
                                            case 2161:
                                                dAngResolution = 0.125;
                                                iPointNumber = 2161;
                                                break;
                                        }
                                        iRunStatus = 0;
                                        bCarryIntensity = false;
                                        bHighPrecision = false;
                                        bflag = true;
                                    }
                                    break;

                                // An unrecognised word count takes the same fallback as a bad run
                                // status: window-sized arrays holding ones below iPointNumber, and
                                // false. The point count here is left over from the previous
                                // frame.
                                default:
                                    {//没有找到符合的数据长度，返回异常数据包，并设置为回调失败
                                        iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                                        iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];
                                        
                                        for (int i = 0; i < iPointNumber; i++)
                                        {
                                            if (i >= iFirstStepIndex && i <= iLastStepIndex)
                                            {
                                                iDistance[i - iFirstStepIndex] = 1;
                                                iIntensity[i - iFirstStepIndex] = 1;
                                            }
                                            else if (i > iLastStepIndex)
                                            {
                                                break;
                                            }
                                        }
                                        
                                        return false;
                                    }
                            }
                        }
                    }
                    else
                    {//校验失败，继续循环读取UDP数据
                        bflag = false;
                        continue;
                    }
                }

                // Distances come from the first half of the slots and intensities from the
                // remaining slots, each filling from index 0. For example, with 4 slots, slots 0-1
                // fill Distance_29P and slots 2-3 fill Intensity_29P. For a frame without
                // intensity the second loop runs zero times, so intensities stay 0.
                int validSubPacket = 0;
                int tmpDataLen;
                int tmpDataIndex = 0;
                int[] Distance_29P = new int[iPointNumber];
                int[] Intensity_29P = new int[iPointNumber];

                if (bCarryIntensity)
                { validSubPacket = bSubPkgNumber / 2; }
                else
                { validSubPacket = bSubPkgNumber; }

                for (int i = 0; i < validSubPacket; i++)
                {
                    {
                        tmpDataLen = mDataSaveSt[i].iRawDataLen / 2;

                        for (int j = 0; j < tmpDataLen; j++)
                        {
                            Distance_29P[tmpDataIndex] = mDataSaveSt[i].bSensData[2 * j] * 256 + mDataSaveSt[i].bSensData[2 * j + 1];
                            tmpDataIndex++;
                        }
                    }
                }
                // The index is reset so intensity point k lines up with distance point k.
                tmpDataIndex = 0;
                for (int i = validSubPacket; i < bSubPkgNumber; i++)
                {
                    {
                        tmpDataLen = mDataSaveSt[i].iRawDataLen / 2;

                        for (int j = 0; j < tmpDataLen; j++)
                        {
                            Intensity_29P[tmpDataIndex] = mDataSaveSt[i].bSensData[2 * j] * 256 + mDataSaveSt[i].bSensData[2 * j + 1];
                            tmpDataIndex++;
                        }
                    }
                }

                iCurFrameNumber = mDataSaveSt[0].iTotaPkgIndexNumber;
                iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];

                // This is the same window copy as in get_distance, with distance clamping and
                // intensity scaling applied to each point inside the window.
                for (int i = 0; i < iPointNumber; i++)
                {
                    if (i >= iFirstStepIndex && i <= iLastStepIndex)
                    {
                        // Distances above iMaxDistance are written as 0.
                        iDistance[i - iFirstStepIndex] = (Distance_29P[i] > iMaxDistance) ? 0 : Distance_29P[i];
                        // Raw intensity is compressed in three bands. Up to 5000 it is divided by
                        // 25, so 2500 gives 100 and 5000 gives 200. From 5001 to 55000 it becomes
                        // 200 + (raw - 5000) / 1200 with integer division, so 17000 gives 210 and
                        // 55000 gives 241. Above 55000 it becomes 600.
                        iIntensity[i - iFirstStepIndex] = (Intensity_29P[i] > 5000) ? ((Intensity_29P[i] > 55000) ? 600 : (200 + ((Intensity_29P[i] - 5000) / 1200))) : (Intensity_29P[i] / 25);
                    }
                    else if (i > iLastStepIndex)
                    {
                        break;
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                // In the catch path both arrays span the window and hold 1 in every position, and
                // the method returns false.
                iIntensity = new int[Distance_s_len];
                iDistance = new int[Distance_s_len];
                for (int i = 0; i < Distance_s_len; i++)
                { iDistance[i] = 1; iIntensity[i] = 1; }

                return false;
            }
        }

        /// <summary>
        /// 得到一帧距离数据，原始强度
        /// </summary>
        /// <param name="iDistance"> 距离数据 </param>
        /// <param name="iIntensity"> 强度数据 </param>
        /// <returns> 回调标志 </returns>
        public bool get_distance_rawintensity(out int[] iDistance, out int[] iIntensity)
        {//全角度模式下不具备实现强度信息的返回
            // Identical to get_distance_intensity except in the final copy, where intensity words
            // are passed through without scaling; distances are still written as 0 above
            // iMaxDistance.
            int Distance_s_len = iLastStepIndex - iFirstStepIndex + 1;
            try
            {//接收一周数据，并组合成完整的一幅距离数据
                bool bflag = false;

                int iTotalIndexNum = 0;
                byte bSubPkgNumber = 0x00;
                byte bSubIndex = 0x00;
                byte bCheckSum = 0x00;
                int nRawDataLen = 0; // 距离数据长度
                int iRecLen = 0;

                // This is the same reception loop as in the other two readers. It shares their
                // slots and frame-derived fields, so calls to different readers keep assembling
                // into the same slots.
                while (!bflag)
                {//等待网口数据
                    bDataReceived = distUdpConnect.Receive(ref distIpEndPoint);
                    if (!IsValidSubPacket(bDataReceived))
                    { continue; }

                    iTotalIndexNum = (bDataReceived[8] << 8 | bDataReceived[9]); // 包序号
                    bSubPkgNumber = bDataReceived[iFrameHeaderSubPkgNum]; // 子包个数
                    bSubIndex = bDataReceived[iFrameHeaderSubPkgIndex]; // 子包序号
                    iRecLen = (bDataReceived[4] << 8 | bDataReceived[5]); // 数据长度
                    nRawDataLen = iRecLen - 6;
                    bCheckSum = 0;
                    for (int i = 0; i < (iRecLen - 1); i++)
                    { bCheckSum += bDataReceived[7 + i]; }

                    if (bCheckSum == bDataReceived[6])
                    {//校验通过
                        //解析并保存UDP包信息
                        mDataSaveSt[bSubIndex].iTotaPkgIndexNumber = iTotalIndexNum;
                        mDataSaveSt[bSubIndex].bSubPkgNum = bSubPkgNumber;
                        mDataSaveSt[bSubIndex].bSubPkgIndex = bSubIndex;
                        mDataSaveSt[bSubIndex].iRawDataLen = nRawDataLen;
                        Array.Copy(bDataReceived, iFrameHeaderDataStart, mDataSaveSt[bSubIndex].bSensData, 0, nRawDataLen);

                        //判断子包是否构成完整的整帧数据
                        bool bPkgEnough = true;
                        //在子包总数、子包编号完全匹配的情况下，进行整包数据的校验
                        for (int i = 0; i < bSubPkgNumber - 1; i++)
                        {
                            if ((mDataSaveSt[i].iTotaPkgIndexNumber != mDataSaveSt[i + 1].iTotaPkgIndexNumber) || (mDataSaveSt[i].bSubPkgIndex != (mDataSaveSt[i + 1].bSubPkgIndex - 1)))
                            {
                                bPkgEnough = false; break;
                            }
                        }

                        if (bPkgEnough)
                        {//校验整包数据，保存点云数据
                            int iSensorDataLen = 0;
                            //计算整包数据长度
                            for (int i = 0; i < bSubPkgNumber; i++)
                            { iSensorDataLen += (mDataSaveSt[i].iRawDataLen / 2); }

                            //据此推断出钥匙雷达型号
                            //连续检测数据包标志
                            switch (iSensorDataLen)
                            {
                                case 336:
                                case 606:
                                case 1146:
                                case 1686:
                                case 2226:
                                case 4386:
                                    {
                                        //从首个包中提取出扩展信息
                                        Array.Copy(mDataSaveSt[0].bSensData, bInfoExtra, iExtraInfoDataStart);
                                        //引用扩展信息
                                        int tmpAngResolution = mDataSaveSt[0].bSensData[iExtraInfoResolution] << 24 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 1] << 16 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 2] << 8 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 3];
                                        iPointNumber = mDataSaveSt[0].bSensData[iExtraInfoSampleCount] << 8 |
                                                       mDataSaveSt[0].bSensData[iExtraInfoSampleCount + 1];
                                        iRunStatus = mDataSaveSt[0].bSensData[iExtraInfoRunStatus];
                                        bCarryIntensity = mDataSaveSt[0].bSensData[iExtraInfoIntensity] != 0 ? true : false;
                                        bHighPrecision = mDataSaveSt[0].bSensData[iExtraInfoPrecision] != 0 ? true : false;
                                        //整理包数据（剔除扩展包信息）
                                        Array.Copy(mDataSaveSt[0].bSensData, iExtraInfoDataStart, mDataSaveSt[0].bSensData, 0, mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart);
                                        mDataSaveSt[0].iRawDataLen = mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart;

                                        switch (tmpAngResolution)
                                        {
                                            case 1250:
                                                dAngResolution = 0.125;
                                                break;
                                            case 2500:
                                                dAngResolution = 0.25;
                                                break;
                                            case 3300:
                                                dAngResolution = 1.0 / 3;
                                                break;
                                            case 5000:
                                                dAngResolution = 0.5;
                                                break;
                                            case 10000:
                                                dAngResolution = 1.0;
                                                break;
                                            case 20000:
                                                dAngResolution = 2.0;
                                                break;
                                            default:
                                                break;
                                        }

                                        if (iRunStatus != 0)
                                        {//返回状态异常数据包，并设置为回调失败
                                            iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                                            iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];

                                            for (int i = 0; i < iPointNumber; i++)
                                            {
                                                if (i >= iFirstStepIndex && i <= iLastStepIndex)
                                                {
                                                    iDistance[i - iFirstStepIndex] = 1;
                                                    iIntensity[i - iFirstStepIndex] = 1;
                                                }
                                                else if (i > iLastStepIndex)
                                                {
                                                    break;
                                                }
                                            }

                                            return false;
                                        }
                                        else
                                        {//返回正常数据包，标记回调成功
                                            bflag = true;
                                        }

                                    }
                                    break;

                                case 272:
                                case 542:
                                case 1082:
                                case 1622:
                                case 2162:
                                case 4322:
                                    {
                                        //按雷达型号设定参数
                                        switch (iSensorDataLen)
                                        {
                                            case 272:
                                                dAngResolution = 2.0;
                                                iPointNumber = 136;
                                                break;
                                            case 542:
                                                dAngResolution = 1.0;
                                                iPointNumber = 271;
                                                break;
                                            case 1082:
                                                dAngResolution = 0.5;
                                                iPointNumber = 541;
                                                break;
                                            case 1622:
                                                dAngResolution = 1.0 / 3;
                                                iPointNumber = 811;
                                                break;
                                            case 2162:
                                                dAngResolution = 0.25;
                                                iPointNumber = 1081;
                                                break;
                                            case 4322:
                                                dAngResolution = 0.125;
                                                iPointNumber = 2161;
                                                break;
                                        }
                                        iRunStatus = 0;
                                        bCarryIntensity = true;
                                        bHighPrecision = false;
                                        bflag = true;
                                    }
                                    break;

                                case 200:
                                case 335:
                                case 605:
                                case 875:
                                case 1145:
                                case 2225:
                                    {
                                        //从首个包中提取出扩展信息
                                        Array.Copy(mDataSaveSt[0].bSensData, bInfoExtra, iExtraInfoDataStart);
                                        //引用扩展信息
                                        int tmpAngResolution = mDataSaveSt[0].bSensData[iExtraInfoResolution] << 24 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 1] << 16 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 2] << 8 |
                                                               mDataSaveSt[0].bSensData[iExtraInfoResolution + 3];
                                        iPointNumber = mDataSaveSt[0].bSensData[iExtraInfoSampleCount] << 8 |
                                                       mDataSaveSt[0].bSensData[iExtraInfoSampleCount + 1];
                                        iRunStatus = mDataSaveSt[0].bSensData[iExtraInfoRunStatus];
                                        bCarryIntensity = mDataSaveSt[0].bSensData[iExtraInfoIntensity] != 0 ? true : false;
                                        bHighPrecision = mDataSaveSt[0].bSensData[iExtraInfoPrecision] != 0 ? true : false;
                                        //整理包数据（剔除扩展包信息）
                                        Array.Copy(mDataSaveSt[0].bSensData, iExtraInfoDataStart, mDataSaveSt[0].bSensData, 0, mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart);
                                        mDataSaveSt[0].iRawDataLen = mDataSaveSt[0].iRawDataLen - iExtraInfoDataStart;

                                        switch (tmpAngResolution)
                                        {
                                            case 1250:
                                                dAngResolution = 0.125;
                                                break;
                                            case 2500:
                                                dAngResolution = 0.25;
                                                break;
                                            case 3300:
                                                dAngResolution = 1.0 / 3;
                                                break;
                                            case 5000:
                                                dAngResolution = 0.5;
                                                break;
                                            case 10000:
                                                dAngResolution = 1.0;
                                                break;
                                            case 20000:
                                                dAngResolution = 2.0;
                                                break;
                                            default:
                                                break;
                                        }

                                        if (iRunStatus != 0)
                                        {//返回状态异常数据包，并设置为回调失败
                                            iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                                            iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];

                                            for (int i = 0; i < iPointNumber; i++)
                                            {
                                                if (i >= iFirstStepIndex && i <= iLastStepIndex)
                                                {
                                                    iDistance[i - iFirstStepIndex] = 1;
                                                    iIntensity[i - iFirstStepIndex] = 1;
                                                }
                                                else if (i > iLastStepIndex)
                                                {
                                                    break;
                                                }
                                            }

                                            return false;
                                        }
                                        else
                                        {//返回正常数据包，标记回调成功
                                            bflag = true;
                                        }

                                    }
                                    break;

                                case 136:
                                case 271:
                                case 541:
                                case 811:
                                case 1081:
                                case 2161:
                                    {
                                        //按雷达型号设定参数
                                        switch (iSensorDataLen)
                                        {
                                            case 136:
                                                dAngResolution = 2.0;
                                                iPointNumber = 136;
                                                break;
                                            case 271:
                                                dAngResolution = 1.0;
                                                iPointNumber = 271;
                                                break;
                                            case 541:
                                                dAngResolution = 0.5;
                                                iPointNumber = 541;
                                                break;
                                            case 811:
                                                dAngResolution = 1.0 / 3;
                                                iPointNumber = 811;
                                                break;
                                            case 1081:
                                                dAngResolution = 0.25;
                                                iPointNumber = 1081;
                                                break;
                                            case 2161:
                                                dAngResolution = 0.125;
                                                iPointNumber = 2161;
                                                break;
                                        }
                                        iRunStatus = 0;
                                        bCarryIntensity = false;
                                        bHighPrecision = false;
                                        bflag = true;
                                    }
                                    break;

                                default:
                                    {//没有找到符合的数据长度，返回异常数据包，并设置为回调失败
                                        iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                                        iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];
                                        
                                        for (int i = 0; i < iPointNumber; i++)
                                        {
                                            if (i >= iFirstStepIndex && i <= iLastStepIndex)
                                            {
                                                iDistance[i - iFirstStepIndex] = 1;
                                                iIntensity[i - iFirstStepIndex] = 1;
                                            }
                                            else if (i > iLastStepIndex)
                                            {
                                                break;
                                            }
                                        }
                                        
                                        return false;
                                    }
                            }
                        }
                    }
                    else
                    {//校验失败，继续循环读取UDP数据
                        bflag = false;
                        continue;
                    }
                }

                int validSubPacket = 0;
                int tmpDataLen;
                int tmpDataIndex = 0;
                // As in get_distance_intensity, the first half of the slots gives distances when
                // bCarryIntensity is set, and the remaining slots give intensities.
                int[] Distance_29P = new int[iPointNumber];
                int[] Intensity_29P = new int[iPointNumber];

                if (bCarryIntensity)
                { validSubPacket = bSubPkgNumber / 2; }
                else
                { validSubPacket = bSubPkgNumber; }

                for (int i = 0; i < validSubPacket; i++)
                {
                    tmpDataLen = mDataSaveSt[i].iRawDataLen / 2;

                    for (int j = 0; j < tmpDataLen; j++)
                    {
                        Distance_29P[tmpDataIndex] = mDataSaveSt[i].bSensData[2 * j] * 256 + mDataSaveSt[i].bSensData[2 * j + 1];
                        tmpDataIndex++;
                    }
                }
                tmpDataIndex = 0;
                for (int i = validSubPacket; i < bSubPkgNumber; i++)
                {
                    tmpDataLen = mDataSaveSt[i].iRawDataLen / 2;

                    for (int j = 0; j < tmpDataLen; j++)
                    {
                        Intensity_29P[tmpDataIndex] = mDataSaveSt[i].bSensData[2 * j] * 256 + mDataSaveSt[i].bSensData[2 * j + 1];
                        tmpDataIndex++;
                    }
                }

                iCurFrameNumber = mDataSaveSt[0].iTotaPkgIndexNumber;
                iDistance = new int[iLastStepIndex - iFirstStepIndex + 1];
                iIntensity = new int[iLastStepIndex - iFirstStepIndex + 1];

                // This is the same window copy as in the other readers; only the intensity
                // handling differs.
                for (int i = 0; i < iPointNumber; i++)
                {
                    if (i >= iFirstStepIndex && i <= iLastStepIndex)
                    {
                        iDistance[i - iFirstStepIndex] = (Distance_29P[i] > iMaxDistance) ? 0 : Distance_29P[i];
                        // The raw 16-bit intensity, 0 to 65535, is copied with no band mapping.
                        iIntensity[i - iFirstStepIndex] = Intensity_29P[i];
                    }
                    else if (i > iLastStepIndex)
                    {
                        break;
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                iIntensity = new int[Distance_s_len];
                iDistance = new int[Distance_s_len];
                for (int i = 0; i < Distance_s_len; i++)
                { iDistance[i] = 1; iIntensity[i] = 1; }

                return false;
            }
        }

        /// <summary>
        /// 查询雷达是否是高精度型
        /// </summary>
        /// <returns></returns>
        public bool isHighResolution()
        {
            // Returns the cached flag when it is already true. Otherwise it queries the device
            // info over the reply socket and sets the flag only if byte 66 of the returned block
            // equals 1; a failed query leaves the flag false. Frame parsing also rewrites this
            // flag, so the answer can change after any reader call.
            if (bHighPrecision == false)
            {
                byte[] bInfo = GetDeviceInfo();

                if (bInfo != null)
                {
                    bHighPrecision = (bInfo[iExtraInfoPrecision] == 1) ? true : false;
                }
            }

            return bHighPrecision;
        }

        /// <summary>
        /// 获取雷达的角度分辨率(0.125/0.25/0.33333/0.5/1/2度）
        /// </summary>
        /// <returns></returns>
        public double getAngResolution()
        {
            // Returns the resolution value of the last classified frame, or 0.25 before any frame
            // has been read.
            return dAngResolution;
        }

        /// <summary>
        /// 得到设置的数据点数量（2161/1081/719/541/361/271/143/136）
        /// </summary>
        /// <returns></returns>
        public int getPointsCount()
        {
            // Returns the point count of the last classified frame, or 1081 initially. The readers
            // size their working arrays from the same field.
            return iPointNumber;
        }

        /// <summary>
        /// 获取雷达运行状态 0 正常 非0 不正常
        /// </summary>
        /// <returns></returns>
        public int getRunStatus()
        {
            // Returns the run status from the last header-carrying frame; header-less frames reset
            // it to 0.
            return iRunStatus;
        }

        /// <summary>
        /// 获取雷达状态信息
        /// </summary>
        /// <returns></returns>
        public byte[] getInfoExtra()
        {
            // Returns the field itself, not a copy. The caller therefore sees later header frames
            // overwrite its contents, and any write by the caller changes what SampleTime and
            // TypeCodeSN return.
            return bInfoExtra;
        }

        /// <summary>
        /// 获取雷达的采样时间
        /// </summary>
        public int SampleTime
        {
            // Reads four bytes at offset 69 of the stored header as a big-endian integer: b0 ×
            // 2^24 + b1 × 2^16 + b2 × 2^8 + b3. A first byte of 0x80 or more yields a negative
            // int.
            get { return (bInfoExtra[iExtraInfoTime] << 24) + (bInfoExtra[iExtraInfoTime + 1] << 16) + (bInfoExtra[iExtraInfoTime + 2] << 8) + bInfoExtra[iExtraInfoTime + 3]; }
        }

        /// <summary>
        /// 获取雷达的类型系列号
        /// </summary>
        public string TypeCodeSN
        {
            get
            {
                //PRODUCT TYPE: ‘不超过32个字符的字符串，制造商对新产品的定义，如 ‘RLM-A5S-H1-0831’
                string strBuf = "";
                // Takes bytes 20 to 51 as single-byte characters and stops at the first zero byte,
                // so the result has at most 32 characters.
                for (int i = iExtraInfoType; i < iExtraInfoResolution; i++)
                {
                    if (bInfoExtra[i] == 0) { break; }
                    else { strBuf += ((char)bInfoExtra[i]).ToString(); }
                }
                return strBuf;
            }
        }

        /**
         * udp数据收发器
         */
        private UdpClient distUdpConnect;
        /// <summary>
        /// These are the scan socket and reply socket created by open. Both are null until open
        /// runs. StartMeasureData and the ARS methods test for that, while the other methods rely
        /// on their catch blocks.
        /// </summary>
        private UdpClient infoUdpConnect;

        /**
         * udp端口端点
         */
        private IPEndPoint distIpEndPoint;
        /// <summary>
        /// Both endpoints are passed by reference to Receive, so each call replaces them with the
        /// sender of the last datagram received.
        /// </summary>
        private IPEndPoint infoIpEndPoint;

        /**
         * 数据缓冲Buff
         */
        private byte[] bDataReceived;

        /**
         * 数据保存结构，用于多子包模式下缓存UDP数据
         */
        private dataSaveSt[] mDataSaveSt;
    }
}
