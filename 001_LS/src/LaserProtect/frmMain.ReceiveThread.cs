/*
 * Runs the scanner conversation for the main form over serial/USB and UDP. A worker loop
 * (ReceiveAndSendThread) and a timer handler (timer4_Tick) both poll serialPort1 and pass the
 * received bytes to a handler chosen by iCommunictionMode. Both share the counters iSendCount,
 * iTimesToBreak and iCount: iSendCount rises on every pass, after more than 10 passes the last
 * command in bsnd is usually written again and iTimesToBreak grows, and after more than 5 such
 * rounds the port is closed and the user is told. The worker reaches the UI only through Invoke
 * with myDelegateWithoutParameter, while the Ethernet code opens a UDP or driver link and starts
 * UdpTreadReadAndWriteFuc on its own thread.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using Draretra;
using System.Management;
using Microsoft.Win32;
using System.Resources;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        #region  屏蔽物
        /// <summary>
        /// Polls the serial port on a worker thread until the local bBreak is set, bUsbOut reports
        /// an unplugged scanner, or retries run out. Each pass reads whatever the port holds for
        /// the current iCommunictionMode and hands it to that mode's handler. Handlers in modes 1,
        /// 3 and 9 return a bool that ends the loop, while the other modes end it only through the
        /// retry limit.
        /// </summary>
        void ReceiveAndSendThread()
        { 
            try
            {
                // This local hides the bBreak field that btnUDPCONNECT_Click sets, so writes to
                // the field do not stop this loop.
                bool bBreak = false;
                while (!bBreak)
                {
                    // Checked first on each pass, so an unplugged scanner ends the loop before any
                    // further port access.
                    if (bUsbOut) break;  //LS2.0重新定义的变量,当拔出扫描仪时，bUsbOut == true            
                    // Counts passes since the last resend. In modes 1, 3, 4, 5, 6, 9, 10, 11 and
                    // 12, the 11th pass triggers the timeout branch, and each mode resets this
                    // counter in its own way.
                    iSendCount = iSendCount + 1;
                    // A 4096-byte scratch buffer. Modes 1 and 10 replace it with an array sized to
                    // the data actually waiting.
                    byte[] bbRead = new byte[4096];
                    int count = 0;     //已经读取了的数据（字节数）
                    // Seeding count with the bytes already waiting lets the wait loops below skip
                    // sleeping when a full reply is already there.
                    count = serialPort1.BytesToRead;
                    switch (iCommunictionMode)
                    {
                        // Mode 1 is the connection handshake. Its command length is
                        // iSendBytesCount and its expected reply length is iReceiveBytesCount,
                        // instead of the fixed 8 bytes used by most other modes.
                        case 1:
                            {
                                //这里loop最大循环次数为:10
                                if (iSendCount > 10)
                                {
                                    //清楚串口的缓存,LS2.0为Usb
                                    iSendCount = 0;
                                    // One timeout round. The loop gives up once iTimesToBreak
                                    // exceeds 5 at the bottom of the loop.
                                    iTimesToBreak += 1;
                                    // Both buffers are cleared before the resend, so stale bytes
                                    // from an earlier reply cannot be mixed with the reply to the
                                    // fresh write.
                                    serialPort1.DiscardInBuffer();
                                    serialPort1.DiscardOutBuffer();
                                    serialPort1.Write(bsnd, 0, iSendBytesCount);
                                }
                                else
                                {
                                    // Waits at most 10 polls of 10 ms, about 100 ms, for the
                                    // expected reply. iCount is a field, so it must be reset to 0
                                    // after every wait, otherwise the next wait would return at
                                    // once.
                                    while ((count < iReceiveBytesCount) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        count = serialPort1.BytesToRead;
                                        iCount++;
                                    }
                                    iCount = 0;
                                    // Sized to the current BytesToRead, which is at least count
                                    // because nothing was read since the last poll. Bytes past
                                    // count stay zero.
                                    bbRead = new byte[serialPort1.BytesToRead];
                                    serialPort1.Read(bbRead, 0, count);

                                    // A true result from the handshake handler ends the loop at
                                    // the check after the switch.
                                    bBreak = SerialPortBuildConnection(bbRead);
                                }
                                
                                break;
                            }
                        // Mode 2 is idle. It clears every retry counter and sleeps 10 ms, so the
                        // loop does not spin and never times out while idle.
                        case 2:
                            {
                                iSendCount = 0;
                                iTimesToBreak = 0;
                                iCount = 0;
                                Thread.Sleep(10);
                                break;
                            }
                        // Mode 3 passes both the buffer and the real byte count to its handler. It
                        // waits in 100 ms steps, so a single wait can last about 1 s.
                        case 3:
                            {
                                if (iSendCount > 10)
                                {
                                    iSendCount = 0;
                                    iTimesToBreak++;
                                    serialPort1.DiscardInBuffer();
                                    serialPort1.DiscardOutBuffer();
                                    // The resend here is a fixed 8 bytes of bsnd, not
                                    // iSendBytesCount.
                                    serialPort1.Write(bsnd, 0, 8);  
                                }
                                else
                                {
                                    while (((count < iReceiveBytesCount) && (iCount < 10 )))
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        count = serialPort1.BytesToRead;   //获取串口缓冲区数据                                    
                                    }
                                    iCount = 0;

                                    serialPort1.Read(bbRead, 0, count);   
                                    // The handler's result can end the loop, as in mode 1.
                                    bBreak = serialPortBoundScanHandle(bbRead, count);
                                }
                                break;
                            }
                        // Mode 4 waits for an 8-byte reply to the IP configuration command. Its
                        // handler returns nothing, so this mode leaves the loop only through the
                        // retry limit or an exception.
                        case 4:
                            {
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
                                    while ((count < 8) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                    iCount = 0;

                                    serialPort1.Read(bbRead, 0, count);

                                    serialConfigureIpDataHandle(bbRead);
                                }
                                break;
                            }
                        // Mode 5 uses the same 8-byte wait-and-read pattern as mode 4 but hands
                        // the reply to the IP read handler.
                        case 5:
                            {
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
                                    while ((count < 8) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                    iCount = 0;
                                    serialPort1.Read(bbRead, 0, count);

                                    //处理读取到的数据
                                    serialReadIpDataHandle(bbRead);
                                }
                                break;
                            }
                        // Unlike the other modes, mode 6 waits and reads again on the same pass
                        // right after a resend. This way the reset-IP reply is handled in both
                        // branches.
                        case 6:
                            {
                                if (iSendCount > 10)
                                {
                                    iSendCount = 0;
                                    iTimesToBreak++;
                                    serialPort1.DiscardInBuffer();
                                    serialPort1.DiscardOutBuffer();
                                    serialPort1.Write(bsnd, 0, 8);

                                    // count still holds the value sampled before the buffers were
                                    // discarded. If that value was already 8 or more, this wait is
                                    // skipped.
                                    while ((count < 8) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                        
                                    }
                                    iCount = 0;

                                    serialPort1.Read(bbRead, 0, count);
                                    serialResetIpDataHandle(bbRead);
                                }
                                else
                                {
                                    while ((count < 8) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                        
                                    }
                                    iCount = 0;

                                    serialPort1.Read(bbRead, 0, count);
                                    serialResetIpDataHandle(bbRead);
                                }
                                break;
                            }
                        // Modes 7 and 8 neither read nor sleep in this loop. iSendCount keeps
                        // rising but never reaches a resend, so iTimesToBreak is not raised here.
                        case 7:
                            {
                                break;
                            }
                        case 8:
                            {
                                break;
                            }
                        // Mode 9 is a disconnect request. A timeout here does not retry. It drops
                        // back to mode 2 and leaves the connection as it was.
                        case 9:
                            {
                                //串口断开连接
                                //发送数据超过10次后释放              
                                if (iSendCount > 10)
                                {
                                    serialPort1.DiscardOutBuffer(); 
                                    serialPort1.DiscardInBuffer();
                                    iCommunictionMode = 2;
                                    iTimesToBreak = 0;
                                    // The lambda runs on the UI thread through Invoke, because
                                    // InitTools and MessageBox touch form controls. Invoke blocks
                                    // this worker until the message box is closed.
                                    myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                        {
                                            InitTools();
                                            MessageBox.Show("设备断开失败！");
                                        }
                                    );
                                    Invoke(myDelegateWithoutParameter);
                                }
                                else
                                {
                                    // On a reply, serialPortDisconnect decides whether the loop
                                    // ends.
                                    while (( count < 8) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        count = serialPort1.BytesToRead;
                                        iCount++;                             
                                    }
                                    iCount = 0;
                                    serialPort1.Read(bbRead, 0, count);
                                    bBreak = serialPortDisconnect(bbRead);
                                }
                              break;
                            }
                        // Mode 10 is the version query made while connecting. A timeout ends the
                        // whole session: the mode goes to 0, the loop breaks and the port is
                        // closed before the user is told.
                        case 10:
                            {
                                if (iSendCount > 10)
                                {
                                    serialPort1.DiscardOutBuffer();
                                    serialPort1.DiscardInBuffer();
                                    iCommunictionMode = 0;
                                    iTimesToBreak = 0;
                                    myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                         {
                                             InitTools();
                                             MessageBox.Show("设备软件版本查询失败,连接终止！");
                                         }
                                    );
                                    bBreak = true;
                                    // The port is closed before Invoke, so it is already closed
                                    // while the message is showing.
                                    if (serialPort1.IsOpen) serialPort1.Close();
                                    Invoke(myDelegateWithoutParameter);
                                }
                                else
                                {
                                    while ((count < iReceiveBytesCount) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                    iCount = 0;
                                    // An exact-size array means the version handler scans only
                                    // bytes that actually arrived.
                                    bbRead = new byte[count];
                                    serialPort1.Read(bbRead, 0, count);

                                    serialDeviceSoftwareVersionQueryHandle(bbRead);
                                }
                                break;
                            }
                        // Mode 11 is a version query on an established link. A timeout keeps the
                        // link in idle mode 2 and falls back to iVersion 0, unlike mode 10, which
                        // closes the port.
                        case 11:
                            {   
                                if (iSendCount > 10)
                                {
                                    serialPort1.DiscardOutBuffer();
                                    serialPort1.DiscardInBuffer();
                                    iCommunictionMode = 2;
                                    iTimesToBreak = 0;
                                    iVersion = 0;
                                    myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                        {
                                            InitTools();
                                            MessageBox.Show("连接已建立，但设备软件版本查询失败！");
                                        }
                                    );
                                    Invoke(myDelegateWithoutParameter);
                                }
                                else
                                {
                                    while ((count < 8) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;                                        
                                    }
                                    iCount = 0;
                                    serialPort1.Read(bbRead, 0, count);

                                    serialDeviceSoftwareVersionQueryHandle(bbRead);
                                }
                                break;

                            }
                        // Mode 12 changes the angular resolution. A timeout returns to idle mode 2
                        // and reports the failure.
                        case 12:
                            {
                                if (iSendCount > 10)
                                {
                                    serialPort1.DiscardOutBuffer();
                                    serialPort1.DiscardInBuffer();
                                    iCommunictionMode = 2;
                                    iTimesToBreak = 0;

                                    myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                        {
                                            InitTools();
                                            MessageBox.Show("修改角度分辨率失败！");
                                        }
                                    );
                                    Invoke(myDelegateWithoutParameter);
                                }
                                else
                                {
                                    while ((count < iReceiveBytesCount) && (iCount < 10))
                                    {
                                        Thread.Sleep(10);
                                        count = serialPort1.BytesToRead;
                                        iCount++;
                                    }
                                    iCount = 0;
                                    serialPort1.Read(bbRead, 0, count);

                                    // The handler receives count, so it can ignore the unused tail
                                    // of the 4096-byte buffer.
                                    DeviceAngResChangeDataHanle(bbRead, count);
                                }
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                    
                    // Leaving here, before the retry check, keeps a successful handler from being
                    // followed by a spurious timeout message.
                    if (bBreak) break;
                    // Example: iSendCount reaches 11 on pass 11 and resets, so iTimesToBreak
                    // becomes 1 there, 2 on pass 22, and 6 on pass 66, which is when this branch
                    // runs.
                    if (iTimesToBreak > 5)
                    {
                        bBreak = true;
                        iSendCount = 0;
                        iTimesToBreak = 0;
                        // The stored port name is cleared along with closing the port, so the
                        // session state no longer points at this port.
                        RadarSerialPortName = "";
                        if (serialPort1.IsOpen) serialPort1.Close();

                        // In connection-phase modes 1, 10 and 11, the mode is reset to 0 only
                        // inside the delegate, so the change happens on the UI thread.
                        if ((iCommunictionMode == 1) || (iCommunictionMode == 10) || (iCommunictionMode == 11))
                        {
                            myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    iCommunictionMode = 0;
                                    MessageBox.Show(this,"设备连接失败！");
                                }
                            );
                            Invoke(myDelegateWithoutParameter);
                        }
                        else if ((iCommunictionMode == 6) || (iCommunictionMode == 7) || (iCommunictionMode == 8))
                        {
                            // Modes 6, 7 and 8 show no message. They only raise bOverTime for
                            // other code to act on, and iCommunictionMode is left unchanged.
                            bOverTime = true;
                        }
                        else
                        {
                            // Every other mode drops back to mode 0 and clears both the
                            // communicating and connecting flags before the user is told of the
                            // failure.
                            iCommunictionMode = 0;
                            bCommunicating = false;
                            bConnecting = false;
                            myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                                {
                                    InitTools();
                                    MessageBox.Show("通信异常！");
                                }
                            );                          
                            this.Invoke(myDelegateWithoutParameter);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // An aborted thread only clears the port name. The port and the counters are left
                // as they are.
                RadarSerialPortName = "";
            }
            catch (Exception erre)
            {
                RadarSerialPortName = "";
                // Closing sits in its own try, so an error while closing cannot stop the state
                // reset below.
                try { if (serialPort1.IsOpen) serialPort1.Close(); } catch { }
                iSendCount = 0;
                iTimesToBreak = 0;
                iCount = 0;
                iCommunictionMode = 0;
                bCommunicating = false;
                bConnecting = false;
                // The exception's own message is shown after InitTools has refreshed the tools for
                // the reset state.
                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                    {
                        InitTools();
                        MessageBox.Show(erre.Message);
                    }
                );
                Invoke(myDelegateWithoutParameter);
            }
        }
        
        /// <summary>
        /// Treats the last two bytes of the first iCount bytes as a checksum. It recomputes the
        /// checksum with ps.DoCheckSum over the bytes before them and compares both bytes. Example:
        /// with iCount 8, bytes 0 to 5 are summed and compared with bytes 6 and 7. Any exception,
        /// including an iCount below 2 that gives a negative array size, returns false.
        /// </summary>
        private bool CheckData(byte[] bData, int iCount)     //校验数据正确性：最后两位为校验和
        {
            try
            {
                bool bReturn = false;
                byte[] bSQ = new byte[2];
                byte[] bCheck = new byte[iCount - 2];        //除去最后两位的所有数据的集合
                Array.Copy(bData, bCheck, iCount - 2);
                
                bSQ = ps.DoCheckSum(bCheck);
                if (bSQ[0] == bData[iCount - 2] && bSQ[1] == bData[iCount - 1])
                {
                    bReturn = true;
                }
                return bReturn;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Extracts an 8-byte frame starting at the first 0xAA byte and validates it. Byte 1 must
        /// be 0x01 and bytes 4 and 5 set iVersion. On success it moves to idle mode 2 and rebuilds
        /// the angle list on the UI thread. On failure it resends the 8-byte command in bsnd over
        /// UDP or serial. All exceptions are swallowed, so a failed resend passes silently.
        /// </summary>
        private void serialDeviceSoftwareVersionQueryHandle(byte[] bDatasHaveRead)
        {
            try
            {
                //LS2.0该函数为重新定义函数
                byte[] bbReceive = new byte[8];
                // The bound Length - 7 keeps i + 7 inside the array. Input shorter than 8 bytes
                // skips the loop, and so does input with no 0xAA byte. In both cases bbReceive
                // stays all zeros and fails the check.
                for (int i = 0; i < bDatasHaveRead.Length - 7; i++)
                {
                    if (bDatasHaveRead[i] == (byte)0xAA)
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            bbReceive[j] = bDatasHaveRead[i + j];
                        }
                        break;
                    }
                }
                if ((CheckData(bbReceive) == true) && (bbReceive[1] == 0x01))      //工作方式：CMD（01）两位
               
                {
                    // When both bytes 4 and 5 are zero, iVersion is 0. Any other value gives 1.
                    if (bbReceive[4] == 0x00 && bbReceive[5] == 0x00)
                    {
                        iVersion = 0;
                    }
                    else
                    {
                        iVersion = 1;
                    }
                    iCommunictionMode = 2;
                    if (iCommunicationSelection == 1)
                    {
                        // On Ethernet (iCommunicationSelection 1), measurement is started through
                        // the driver, and no success message is shown.
                        lsRadarDriver.StartMeasureData();
                        myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                        {                          
                            listView1.Items.Clear();                            
                            double dAng = 0;
                            for (int i = 0; i < Program.iPointCount; i++)
                            {                                
                                // Each row's label is its angle, starting from -45 degrees.
                                // Example: with dDataAngRes 0.5, row 0 reads -45.0 and row 3 reads
                                // -43.5.
                                dAng = -45 + i * Program.dDataAngRes;                                
                                ListViewItem lvItem = new ListViewItem(dAng.ToString("0.0"));
                                // Odd rows get a light green background, so alternate rows stand
                                // out.
                                if (i % 2 == 1)
                                {
                                    lvItem.BackColor = Color.LightGreen;
                                }
                                // Two empty subitems reserve the row's remaining columns, so they
                                // can be filled later.
                                lvItem.SubItems.Add("");
                                lvItem.SubItems.Add("");
                                listView1.Items.Add(lvItem);
                            }                  
                            InitTools();   
                        }
                        );
                    }
                    else
                    {
                        myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                            {
                                listView1.Items.Clear();
                                double dAng = 0;
                                for (int i = 0; i < Program.iPointCount; i++)
                                {                                    
                                    dAng = -45 + i * Program.dDataAngRes;                                    
                                    ListViewItem lvItem = new ListViewItem(dAng.ToString("0.0"));
                                    if (i % 2 == 1)
                                    {
                                        lvItem.BackColor = Color.LightGreen;
                                    }
                                    lvItem.SubItems.Add("");
                                    lvItem.SubItems.Add("");
                                    listView1.Items.Add(lvItem);
                                }
                                InitTools();
                                MessageBox.Show("设备连接成功！");
                            }
                         );

                    }
                    // A single Invoke runs whichever of the two delegates was built above.
                    Invoke(myDelegateWithoutParameter);
                }
                else
                {
                    // On a failed check, the same command is sent again on whichever channel is in
                    // use. The caller's retry counters still limit how often this happens.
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
                }
            }
            catch
            {
            }
        }
        
        #region 定时器        
        /// <summary>
        /// Serial polling driven by timer4, with the same retry scheme as the worker loop but a
        /// different set of handlers for modes 1 to 9. It calls InitTools and MessageBox directly,
        /// without Invoke. Any sleep or wait loop inside a mode delays the caller until it
        /// finishes.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            try
            {

                iSendCount = iSendCount + 1;
                byte[] bbRead = new byte[4096];
                int count = 0;
                count = serialPort1.BytesToRead;
                //该函数用于处理LS软件与LS2.0扫描仪进行通信的情况
                if (count > 4096)
                {
                    return;
                }
                switch (iCommunictionMode)
                {
                    //根据串口对应的命令流程图
                    case 1:
                        {
                            // Mode 1 does not reset iSendCount here. Once it passes 10, every tick
                            // raises iTimesToBreak, so tick 16 gives 6 and trips the limit below.
                            if (iSendCount > 10)
                            {
                                iTimesToBreak += 1;
                            }
                            serialPort1.Read(bbRead, 0, count);
                            SerialPortBuildConnection(bbRead);
                            break;
                        }

                    case 2:
                        {
                            //必须先读取再丢弃缓存，否则会出现错误
                            serialPort1.Read(bbRead, 0, count);
                            serialPort1.DiscardInBuffer();
                            break;
                        }
                    case 3:
                        {
                            // When bShow is false, this case sleeps 100 ms once before polling.
                            if (!bShow)
                            {
                                Thread.Sleep(100);
                            }
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak += 1;
                                serialPort1.DiscardOutBuffer();
                                serialPort1.DiscardInBuffer();
                                // The resend length follows iProgressValue, because some steps
                                // send an 8-byte command and others a 1086-byte block. Example: in
                                // operate mode 0 with progress 30, 1086 bytes are sent. Operate
                                // modes 0 and 1 use 51 as the upper limit, and other operate modes
                                // use iInfoIsSupportIntenBit.
                                if (iOperateMode == 0 || iOperateMode == 1) //这里的差别在于从系统读出参数下载，（保护域）保存参数(也是保护域坐标数据)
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
                                    else if (iProgressValue < iInfoIsSupportIntenBit)
                                    {
                                        serialPort1.Write(bsnd, 0, 1086);
                                    }
                                    else
                                    {
                                        serialPort1.Write(bsnd, 0, 8);
                                    }
                                }
                            }
                            else
                            {
                                // Waits until at least 8 bytes are available or 10 polls of 10 ms
                                // have passed, then reads whatever is there.
                                while (!((count >= 8) || (iCount >= 10)))
                                {
                                    Thread.Sleep(10);
                                    iCount++;
                                    count = serialPort1.BytesToRead;
                                }
                                iCount = 0;
                                serialPort1.Read(bbRead, 0, count);
                                // The download handler depends on the operate mode, matching the
                                // two resend schemes above.
                                if (iOperateMode == 0 || iOperateMode == 1)
                                {
                                    serialPortDownload1(bbRead);
                                }
                                else
                                {
                                    serialPortDownload2(bbRead);
                                }
                            }
                            break;
                        }
                    case 4:
                        {
                            // Blocks until some other code sets bShow. The retry counters do not
                            // advance while it waits.
                            while (!bShow)
                            {
                                Thread.Sleep(100);
                            }
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak += 1;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                // Below the threshold, an 8-byte reply is expected in 10 ms steps.
                                // From the threshold on, a 1086-byte block is expected in 100 ms
                                // steps, so the wait can last about 1 s.
                                if (iProgressValue < iInfoIsSupportIntenBit)
                                {
                                    while (!((count >= 8) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (!((count >= 1086) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bbRead, 0, count);
                                serialPortUpload(bbRead);
                            }
                            break;
                        }
                    case 5:
                        {
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak += 1;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                // At progress 0 and 2, an 8-byte reply is expected. Every other
                                // step expects a 1090-byte block.
                                if (iProgressValue == 0 || iProgressValue == 2)
                                {
                                    while (!((count >= 8) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (!((count >= 1090) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bbRead, 0, count);
                                serialPortMiniBoundaryScan(bbRead);
                            }
                            break;
                        }
                    // Mode 6 expects a 1090-byte scan block on every pass, so it waits in 100 ms
                    // steps.
                    case 6:    //无保护域时的定位
                        {
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak += 1;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                while (!((count >= 1090) || (iCount >= 10)))
                                {
                                    Thread.Sleep(100);
                                    iCount++;
                                    count = serialPort1.BytesToRead;
                                }
                                iCount = 0;
                                serialPort1.Read(bbRead, 0, count);

                                serialPortBoundaryScanDataHandle(bbRead);
                            }
                            break;
                        }
                    // Mode 7 uses the same wait scheme as mode 4, including the blocking wait on
                    // bShow, but a different handler.
                    case 7:
                        {
                            while (!bShow)
                            {
                                Thread.Sleep(100);
                            }
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak += 1;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                if (iProgressValue < iInfoIsSupportIntenBit)
                                {
                                    while (!((count >= 8) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (!((count >= 1086) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bbRead, 0, count);
                                serialPortRealTimeDetectReadConfig(bbRead);
                            }
                            break;
                        }
                    // Mode 8 expects 8 bytes at progress 0 and 1 and a 1090-byte block at every
                    // other step.
                    case 8:
                        {
                            if (iSendCount > 10)
                            {
                                iSendCount = 0;
                                iTimesToBreak += 1;
                                serialPort1.DiscardInBuffer();
                                serialPort1.DiscardOutBuffer();
                                serialPort1.Write(bsnd, 0, 8);
                            }
                            else
                            {
                                if (iProgressValue == 0 || iProgressValue == 1)
                                {
                                    while (!((count >= 8) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(10);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                else
                                {
                                    while (!((count >= 1090) || (iCount >= 10)))
                                    {
                                        Thread.Sleep(100);
                                        iCount++;
                                        count = serialPort1.BytesToRead;
                                    }
                                }
                                iCount = 0;
                                serialPort1.Read(bbRead, 0, count);
                                serialPortRealTimeDetectDataHandle(bbRead);
                            }
                            break;
                        }
                    case 9:
                        {
                            // After 10 passes, the timer stops and the link returns to idle mode
                            // 2. iSendCount is not reset, and the read below still runs on this
                            // same tick.
                            if (iSendCount > 10)
                            {
                                timer4.Enabled = false;
                                serialPort1.DiscardOutBuffer(); 
                                serialPort1.DiscardInBuffer();
                                iCommunictionMode = 2;
                                InitTools();
                                MessageBox.Show("断开设备失败！");
                            }
                            serialPort1.Read(bbRead, 0, count);
                            serialPortDisconnect(bbRead);
                            break;
                        }
                    // Mode 0 reads nothing, although iSendCount still rose at the top of the tick.
                    case 0: break;    // 0表示串口未开启
                }
                
                
                // Gives up after more than 5 resend rounds: the timer stops and the port closes.
                // Modes 3, 4 and 7 only raise bOverTime. Any other mode resets to 0, refreshes the
                // views and shows a message.
                if (iTimesToBreak > 5)
                {
                    timer4.Enabled = false;
                    iSendCount = 0;
                    iTimesToBreak = 0;
                    if (serialPort1.IsOpen) serialPort1.Close();

                    if ((iCommunictionMode == 3) || (iCommunictionMode == 4) || (iCommunictionMode == 7))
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
            catch
            {
                // Any exception stops the timer and returns to mode 0 with cleared counters, so
                // polling does not continue from a broken state.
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
        

        #endregion

        #region 串口状态处理    
        //置为起始一个点，防止意外
        private void picMain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Esc cancels a half-drawn shape, but only while picMain has focus and drawing tool 2
            // is active. iFieldSelected picks which point array gets its start entry cleared: 0
            // for the protect field, 1 for the alarm field, and any other value for zone 3.
            if ((e.KeyCode == Keys.Escape) && picMain.Focused && iToolType == 2)
            {
                if (!pStart.IsEmpty)
                {
                    pStart = PointF.Empty;
                    if (iFieldSelected == 0)
                        pProtectField[iNoStart] = PointF.Empty;
                    else if (iFieldSelected == 1)
                        pAlarmField[iNoStart] = PointF.Empty;
                    else
                        pProtectZone3[iNoStart] = PointF.Empty;
                    // All drawing points and indices are cleared so the next click starts a new
                    // shape. The Invalidate call then redraws the picture without it.
                    iNoStart = 0;
                    pNow = PointF.Empty;
                    pNext = PointF.Empty;
                    pStart = PointF.Empty;
                    pEnd = PointF.Empty;
                    iNoEnd = 0;
                    picMain.Invalidate();
                }
            }
        }
        #endregion
        #endregion
        #region 以太网扫描局域网
        private bool isTheLocalIpInTheSameNet(string[] strArrLocalIp, string[] strArrDeviceIp)//掩码为 255.255.255.0
        {
            bool bReturn = false;
            char[] chars = new char[] { '.' };
            string[] strDevice3 = strArrDeviceIp[0].Split(chars);
            foreach (string s in strArrLocalIp)
            {
                string[] strLocal3 = s.Split(chars);
                if (strLocal3.Length == strDevice3.Length)
                {
                    if ((strLocal3[0] == strDevice3[0]) && (strLocal3[1] == strDevice3[1]) && (strLocal3[2] == strDevice3[2]))
                    {
                        bReturn = true;
                        break;
                    }
                }
            }
            return bReturn;
        }
        /// <summary>
        /// Opens a UDP link to a fixed device address on port 2112 and sends a two-byte opening
        /// packet. It then sets the communicating flag and updates the UI on the UI thread, and
        /// only after that starts UdpTreadReadAndWriteFuc. Any failure clears bConnecting and asks
        /// the user to retry.
        /// </summary>
        private void udpConnectToDeviceFunction()
        {
            try
            {
                bConnecting = true;

                ipAddress = IPAddress.Parse("192.168.10.10"); 
                ipEndPoint = new IPEndPoint(ipAddress, 2112);

                // The local socket is also bound to port 2112. If that port is already in use, the
                // constructor throws and the code jumps to the failure branch.
                udpClient = new UdpClient(2112);
                udpClient.Connect(ipEndPoint);                

                byte[] bLocal = new byte[2];
                bLocal[0] = 170;
                bLocal[1] = 164;

                udpClient.Send(bLocal,2);

                bCommunicating = true;

                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                {
                    timer1.Enabled = true;
                    btnUdpConnect.Text = "停止以太网扫描";
                    InitTools();
                    MessageBox.Show("连接成功！");
                }
                );
                Invoke(myDelegateWithoutParameter);

                // A background thread, so it does not keep the process alive after the form
                // closes.
                threadForTcpReadAndWrite = new Thread(UdpTreadReadAndWriteFuc);
                threadForTcpReadAndWrite.IsBackground = true;
                threadForTcpReadAndWrite.Start();
            }
            catch (Exception)
            {
                bConnecting = false;
                myDelegateWithoutParameter = new DelegateWithoutParameter(() =>
                {
                    InitTools();
                    MessageBox.Show("连接失败，请重新连接！");
                }
                );
                Invoke(myDelegateWithoutParameter);
            }
        }

        private void obsForIp_Progress(object sender, ProgressEventArgs ags)
        {
        }
        /// <summary>
        /// IPAddress.Parse throws FormatException on text that is not an address. This method does
        /// not catch it, so callers must handle it.
        /// </summary>
        private bool isIPV4Address(string ipAddress)
        {
            bool bReturn=false;
            if (IPAddress.Parse(ipAddress).AddressFamily == AddressFamily.InterNetwork)
            {
                bReturn = true;
            }
            return bReturn;
        }
        #endregion   
        /// <summary>
        /// The button text decides whether this click starts or stops Ethernet scanning. Starting
        /// takes the IP from the dialog's four text boxes or from the selected radar and opens the
        /// driver on port 2112. It then sets up the UDP client, enters mode 1 and starts the UDP
        /// thread and timer1. Stopping sets the bBreak field, returns to mode 0 and stops timer1.
        /// </summary>
        private void btnUDPCONNECT_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnUdpConnect.Text == "以太网扫描")
                {
                    frmEthernetConnect frmEthernet = new frmEthernetConnect();
                    if (frmEthernet.ShowDialog() == DialogResult.OK)
                    {
                        if (frmEthernet.SelectRadarInfo == null)
                        {
                            // byte.Parse throws for non-numeric text or values above 255. That
                            // jumps to the catch, which shows the parse error.
                            CurrentIP[0] = byte.Parse(frmEthernet.tbIP1.Text);
                            CurrentIP[1] = byte.Parse(frmEthernet.tbIP2.Text);
                            CurrentIP[2] = byte.Parse(frmEthernet.tbIP3.Text);
                            CurrentIP[3] = byte.Parse(frmEthernet.tbIP4.Text);
                        }
                        else
                        {
                            SelectRadarInfo = frmEthernet.SelectRadarInfo;
                            // Copies only the first four bytes of IpAddr into CurrentIP.
                            Array.Copy(SelectRadarInfo.IpAddr, CurrentIP, 4);
                        }
                        System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                        ping.Send(new IPAddress(CurrentIP));

                        string sIP = CurrentIP[0].ToString() + "." + CurrentIP[1].ToString() + "." + CurrentIP[2].ToString() + "." + CurrentIP[3].ToString();
                        lsRadarDriver = new Draretra_Ls_Driver();
                        lsRadarDriver.open(sIP, 2112);                       
                        RadarIP = new IPAddress(CurrentIP);
                        // The driver uses port 2112, but this endpoint uses RadarInfoPort.
                        RadarEndPoint = new IPEndPoint(RadarIP, RadarInfoPort);

                        udpClient = new UdpClient();
                        // A 1000 ms receive timeout, so a blocking receive on this client throws
                        // instead of waiting forever.
                        udpClient.Client.ReceiveTimeout = 1000;

                        CommunicationEstablished();

                        // The bBreak field is cleared before the thread starts. The stop branch
                        // below sets it back to true.
                        bBreak = false;
                        iCommunictionMode = 1;
                        lsRadarDriver.set_scanning_parameters(0, 1080);
                        // Unlike the thread started in udpConnectToDeviceFunction, this one is not
                        // marked as a background thread.
                        threadForTcpReadAndWrite = new Thread(UdpTreadReadAndWriteFuc);
                        threadForTcpReadAndWrite.Start();

                        //打开以太网循环
                        InitTools();
                        timer1.Enabled = true;
                    }
                }
                else
                {
                    bBreak = true;
                    bCommunicating = false;
                    iCommunictionMode = 0;
                    InitTools();
                    timer1.Enabled = false;
                }
            }
            catch (Exception erre)
            {
                // On error, the stream is closed before its TcpClient, and only if a client
                // exists. timer1 is stopped before the message is shown.
                bCommunicating = false;
                timer1.Enabled = false;
                if (tcpClient != null)
                {
                    if (netStreamReadAndWrite != null)
                    {
                        netStreamReadAndWrite.Close();
                    }
                    tcpClient.Close();
                }             

                MessageBox.Show(erre.Message);
                InitTools();
            }
        }

       
    }
}
