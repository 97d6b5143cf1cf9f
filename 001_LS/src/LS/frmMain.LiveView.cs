/*
 * Runs the serial-port side of the main form: connecting to the scanner, downloading and reading
 * its configuration, and showing live scan data. The button handlers reset shared flags (bDone,
 * bCancel, bOverTime, bUsbOut), set iCommunictionMode and the progress texts, then start ThreadFun
 * on a new thread and call the routine that begins the exchange. Each command sender fills the
 * shared bsnd buffer with an 8-byte frame: a first byte of 170, a command byte, four payload bytes
 * and two check bytes. It then empties both port buffers and writes the frame. While live view
 * runs, timer1 redraws the status images and the per-point list from psScan's field sets and
 * ptsReal, and it stops itself on any error. getPoint turns an angle index and a range into x/y
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


using System.IO.Ports;


namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Downloads the configuration to the device, but only when at least one of the 16 zone
        /// groups is enabled; otherwise it shows a message and sends nothing.
        /// </summary>
        void tsbDownload_Click(object sender, EventArgs e)
        {
            // Clearing bHaveRead makes the next btConnect_Click take the full read-configuration
            // path, not go straight to live view.
            bHaveRead = false;
            SerializeNow();

            // Checks caseset[0] to caseset[15] one by one, so caseset must hold at least 16
            // entries. A single enabled entry is enough to go ahead.
            if (!ps.caseset[0].bEnabled && !ps.caseset[1].bEnabled && !ps.caseset[2].bEnabled
               && !ps.caseset[3].bEnabled && !ps.caseset[4].bEnabled && !ps.caseset[5].bEnabled
               && !ps.caseset[6].bEnabled && !ps.caseset[7].bEnabled && !ps.caseset[8].bEnabled
               && !ps.caseset[9].bEnabled && !ps.caseset[10].bEnabled && !ps.caseset[11].bEnabled
               && !ps.caseset[12].bEnabled && !ps.caseset[13].bEnabled && !ps.caseset[14].bEnabled
               && !ps.caseset[15].bEnabled)
            {
                MessageBox.Show("请配置有效区域组！");
            }
            else
            {
                strTitle = "传输配置到设备";
                // Mode 3 and every status flag are set before thdSub starts, so the new thread
                // never sees values left over from an earlier exchange.
                iCommunictionMode = 3;
                strContent = "开始清除配置";
                strTranslateResult = "";
                iProgressValue = 0;
                iCount = 0;
                bUsbOut = false;
                bCancel = false;
       
                bDone = false;
                bShow = false;
                bOverTime = false;
                // The thread is kept in the thdSub field. The read path in btConnect_Click keeps
                // its thread only in a local variable.
                thdSub = new Thread(ThreadFun);
                thdSub.Start();

                // TransferStart runs after the worker thread has been started, and InitTools runs
                // after that.
                TransferStart();

                InitTools();

            }
        }

        /// <summary>
        /// Does one of two things, chosen by bHaveRead. If the configuration has already been read,
        /// it starts live scanning. If not, it first rebuilds psScan's 16 field sets and reads the
        /// configuration from the device.
        /// </summary>
        void btConnect_Click(object sender, EventArgs e)
        {

            try
            {
                // ptsReal is replaced with a new all-zero array of Program.iPointCount points.
                // timer1_Tick indexes it for every list row, so it must exist before timer1 is
                // enabled. Until data arrives, the measured column reads 0.0.
                ptsReal = new PointF[Program.iPointCount];

                if (bHaveRead)
                {
                    bDone = false;
                    // Mode 8 marks live scanning. bCommunicating also drives the status text in
                    // the list and slot 2 of the digital display in timer1_Tick.
                    iCommunictionMode = 8;
                    bCommunicating = true;
                    bCancel = false;
                    bUsbOut = false;
                    bOverTime = false;
                    InitTools();

                    iProgressValue = 0;


                    // Sends the 170/119 frame, then enables the disconnect button and starts
                    // timer1's periodic refresh.
                    ReadScanWord();
                    btDisconnect.Enabled = true;

                    timer1.Enabled = true;
                }
                else
                {
                    // Mode 7 marks the configuration read. bCommunicating is not set on this path.
                    iCommunictionMode = 7;
                    InitTools();

                    strTitle = "读取设备配置";

                    psScan.iDeviceType = iDeviceType;

                    // The list is emptied and refilled with exactly 16 new sets. fsc1 to fsc16
                    // therefore sit at indices 0 to 15, the range timer1_Tick uses with
                    // iCurrentMachineActiveFieldSet.
                    psScan.alFieldSets.Clear();


                    // Each set gets six point arrays of Program.iPointCount entries, for zones 1
                    // to 3 and their "All" counterparts. Any code can then write a point by index
                    // without meeting a null array.
                    fsc1 = new FieldSet(); fsc1.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc1.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc1.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc1.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc1.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc1.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc2 = new FieldSet(); fsc2.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc2.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc2.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc2.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc2.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc2.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc3 = new FieldSet(); fsc3.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc3.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc3.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc3.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc3.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc3.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc4 = new FieldSet(); fsc4.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc4.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc4.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc4.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc4.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc4.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc5 = new FieldSet(); fsc5.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc5.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc5.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc5.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc5.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc5.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc6 = new FieldSet(); fsc6.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc6.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc6.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc6.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc6.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc6.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc7 = new FieldSet(); fsc7.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc7.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc7.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc7.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc7.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc7.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc8 = new FieldSet(); fsc8.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc8.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc8.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc8.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc8.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc8.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc9 = new FieldSet(); fsc9.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc9.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc9.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc9.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc9.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc9.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc10 = new FieldSet(); fsc10.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc10.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc10.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc10.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc10.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc10.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc11 = new FieldSet(); fsc11.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc11.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc11.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc11.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc11.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc11.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc12 = new FieldSet(); fsc12.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc12.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc12.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc12.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc12.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc12.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc13 = new FieldSet(); fsc13.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc13.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc13.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc13.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc13.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc13.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc14 = new FieldSet(); fsc14.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc14.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc14.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc14.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc14.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc14.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc15 = new FieldSet(); fsc15.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc15.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc15.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc15.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc15.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc15.pfAllProtectZone3 = new PointF[Program.iPointCount];
                    fsc16 = new FieldSet(); fsc16.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc16.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc16.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsc16.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsc16.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsc16.pfAllProtectZone3 = new PointF[Program.iPointCount];

                    // The order of these Add calls fixes each set's index. Moving a line would
                    // change which set a given index refers to.
                    psScan.alFieldSets.Add(fsc1);
                    psScan.alFieldSets.Add(fsc2);
                    psScan.alFieldSets.Add(fsc3);
                    psScan.alFieldSets.Add(fsc4);
                    psScan.alFieldSets.Add(fsc5);
                    psScan.alFieldSets.Add(fsc6);
                    psScan.alFieldSets.Add(fsc7);
                    psScan.alFieldSets.Add(fsc8);
                    psScan.alFieldSets.Add(fsc9);
                    psScan.alFieldSets.Add(fsc10);
                    psScan.alFieldSets.Add(fsc11);
                    psScan.alFieldSets.Add(fsc12);
                    psScan.alFieldSets.Add(fsc13);
                    psScan.alFieldSets.Add(fsc14);
                    psScan.alFieldSets.Add(fsc15);
                    psScan.alFieldSets.Add(fsc16);

                    strContent = "开始读取设备配置！";
                    strTranslateResult = "";
                    iProgressValue = 0;
                    bUsbOut = false;
                    bCancel = false;
              
                    bDone = false;
             
                    bOverTime = false;
                    // The thread is started before ReadConfiguration sends anything.
                    // Thread.Sleep(1) only gives a short pause and does not guarantee the thread
                    // is already running.
                    Thread thd = new Thread(ThreadFun);
                    thd.Start();
                    Thread.Sleep(1);
                    ReadConfiguration();
                }
            }
            catch (Exception)
            {
                // Exceptions from the allocations, the thread start or ReadConfiguration end up
                // here. The frame senders in this file catch their own errors and return false.
                MessageBox.Show("串口连接错误！");
            }
        }

        /// <summary>
        /// Sends the frame whose first two bytes are 170, 187, with four zero payload bytes. It
        /// resets iCount along with the send counters.
        /// </summary>
        private bool CommunicationEstablished()
        {
            try
            {
                // iSendCount and iTimesToBreak are reset before every send by each sender in this
                // file.
                iSendCount = 0;
                iTimesToBreak = 0;

                iCount = 0;

                byte[] bChecksum = new byte[2];
                // Only bytes 0 and 1 are set, so bytes 2 to 5 of the payload stay 0.
                byte[] byB = new byte[6];
                byB[0] = 170;
                byB[1] = 187;

                // The six bytes overwrite bsnd[0..5]. Bytes 6 and 7 are filled next, so bsnd must
                // be at least 8 bytes long.
                byB.CopyTo(bsnd, 0);

                // The two check bytes come from ps.DoCheckSum over the six frame bytes only.
                bChecksum = ps.DoCheckSum(byB);

                bsnd[6] = bChecksum[0];
                bsnd[7] = bChecksum[1];

                

             
                // Both buffers are emptied before writing, so leftover bytes from an earlier
                // exchange do not get read as this reply.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                // Returning true means only that Write returned without an exception. Whether the
                // device answered is not checked here.
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                // Any exception, such as a closed port or a write timeout, turns into false, and
                // no message is shown.
                return false;
            }
        }

        /// <summary>
        /// Sends the frame 170, 119 with a zero payload. btConnect_Click calls it when starting
        /// live view. It follows the same build, clear and write steps as CommunicationEstablished
        /// but leaves iCount unchanged.
        /// </summary>
        private bool ReadScanWord()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bChecksum = new byte[2];
                byte[] byB = new byte[6];
                byB[0] = 170;
                byB[1] = 119;

                byB.CopyTo(bsnd, 0);

                bChecksum = ps.DoCheckSum(byB);

                bsnd[6] = bChecksum[0];
                bsnd[7] = bChecksum[1];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
               
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the frame 170, 172 with a zero payload. Counters, checksum, buffer clearing and
        /// the true/false result work as in the other senders.
        /// </summary>
        private bool ReadDirty()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bChecksum = new byte[2];
                byte[] byB = new byte[6];
                byB[0] = 170;
                byB[1] = 172;

                byB.CopyTo(bsnd, 0);

                bChecksum = ps.DoCheckSum(byB);

                bsnd[6] = bChecksum[0];
                bsnd[7] = bChecksum[1];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
 
    




        /// <summary>
        /// Converts a point index and a range R into Cartesian x/y. It returns PointF.Empty (0,0)
        /// when R is 0 or the angle falls outside -45 to 225 degrees.
        /// </summary>
        PointF getPoint(int iAng, int R)
        {
            try
            {
                PointF pf = PointF.Empty;
                // A zero range gives the origin, the same result as an out-of-range angle, so
                // callers cannot tell the two apart.
                if (R != 0)
                {
                    // Index 0 maps to -45 degrees, and the accepted span of -45 to 225 covers 270
                    // degrees. With a resolution of 0.5, for example, iAng 90 gives 0 degrees and
                    // iAng 270 gives 90 degrees. A negative iAng falls below -45 and returns the
                    // origin.
                    double dAng = (iAng * Program.dAngleResolution) - 45;
                    if (dAng < -45 || dAng > 225)
                        return pf;
                    
                    
                    // Polar to Cartesian in degrees converted to radians. For example, R = 1000 at
                    // 90 degrees gives about (0, 1000), and at 0 degrees gives (1000, 0).
                    pf.X = (float)(R * Math.Cos(dAng * Math.PI / 180)); 
                    pf.Y =(float)( R * Math.Sin(dAng * Math.PI / 180));


           

                }
                return pf;

            }
            catch (Exception)
            {
                // On an exception the user is shown a message box, and Point.Empty is returned and
                // converted to an empty PointF.
                MessageBox.Show("计算点坐标错误！");
                return Point.Empty;
            }
     
        }



        /// <summary>
        /// Sets a label's text from any thread. When called off the UI thread, Invoke runs the
        /// assignment on the form's thread and blocks the caller until it finishes.
        /// </summary>
        private void ChangeLabel(Label lab, string str)
        {
            if (lab.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate(object o, EventArgs e)
                {
                    lab.Text = str;
                }));
            }
            else
                lab.Text = str;
        }

        /// <summary>
        /// Writes a fixed 8-byte frame straight into bsnd: 170, 102, then 0x11, 0x22, 0x33, 0x44.
        /// The last two bytes are written as the constants 161 and 236 instead of coming from
        /// ps.DoCheckSum.
        /// </summary>
        public bool CommunicationClose()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;


                bsnd[0] = 170;
                bsnd[1] = 102;
                bsnd[2] = 0x11;
                bsnd[3] = 0x22;
                bsnd[4] = 0x33;
                bsnd[5] = 0x44;
                bsnd[6] = 161;
                bsnd[7] = 236;

                // Unlike the other senders, the output buffer is cleared before the input buffer.
                // Both are empty before the write either way.
                serialPort1.DiscardOutBuffer();
                serialPort1.DiscardInBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void ChangeLabel(string str)
        {
        }

        /// <summary>
        /// Refreshes the live view on each tick. It shows one status on the digital display, sets
        /// the three output lamps and the power lamp, and fills the per-point list with zone radii
        /// and the measured distance.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {


                // Each tick checks one status slot. If that slot's flag is false the image is left
                // unchanged, so the display keeps the last status shown. One full round takes 7
                // ticks.
                switch (iShowNumber)
                {
                    case 0:
                        // In slot 0 the first true flag wins, in the order bNoZone, then bZone1 to
                        // bZone16. If none is true, the image is not changed.
                        if (bNoZone)
                            picDigital.Image = LS.Properties.Resources.数码管_0;
                        else if (bZone1)
                            picDigital.Image = LS.Properties.Resources.数码管_1;
                        else if (bZone2)
                            picDigital.Image = LS.Properties.Resources.数码管_2;
                        else if (bZone3)
                            picDigital.Image = LS.Properties.Resources.数码管_3;
                        else if (bZone4)
                            picDigital.Image = LS.Properties.Resources.数码管_4;
                        else if (bZone5)
                            picDigital.Image = LS.Properties.Resources.数码管_5;
                        else if (bZone6)
                            picDigital.Image = LS.Properties.Resources.数码管_6;
                        else if (bZone7)
                            picDigital.Image = LS.Properties.Resources.数码管_7;
                        else if (bZone8)
                            picDigital.Image = LS.Properties.Resources.数码管_8;
                        else if (bZone9)
                            picDigital.Image = LS.Properties.Resources.数码管_9;
                        else if (bZone10)
                            picDigital.Image = LS.Properties.Resources.数码管_10;
                        else if (bZone11)
                            picDigital.Image = LS.Properties.Resources.数码管_11;
                        else if (bZone12)
                            picDigital.Image = LS.Properties.Resources.数码管_12;
                        else if (bZone13)
                            picDigital.Image = LS.Properties.Resources.数码管_13;
                        else if (bZone14)
                            picDigital.Image = LS.Properties.Resources.数码管_14;
                        else if (bZone15)
                            picDigital.Image = LS.Properties.Resources.数码管_15;
                        else if (bZone16)
                            picDigital.Image = LS.Properties.Resources.数码管_16;
                        break;
                    case 1:
                        if (bOSSDerr)
                            picDigital.Image = LS.Properties.Resources.数码管_OSSDERROR;
                        break;
                    case 2:
                        if (bCommunicating)
                            picDigital.Image = global::LS.Properties.Resources.数码管_通信;
                        break;
                    case 3:
                        if (bConfig)
                            picDigital.Image = global::LS.Properties.Resources.数码管_配置成功;
                        break;
                    case 4:
                        if (bEDMerr)
                            picDigital.Image = LS.Properties.Resources.数码管_E;
                        break;

                    case 5:
                        if (bSystemErr)
                            picDigital.Image = LS.Properties.Resources.数码管_F;
                        break;
                    case 6:
                        if (bDirty)
                            picDigital.Image = LS.Properties.Resources.数码管_C;
                        break;


                }

                // iShowNumber runs 0, 1 … 6 and then returns to 0.
                iShowNumber++;
                if (iShowNumber > 6)
                    iShowNumber = 0;






                // The output lamps are redrawn on every tick from the bProtect1Shade to
                // bProtect3Shade flags.
                picProtect1.Image = bProtect1Shade ? global::LS.Properties.Resources.OUT1_ON : global::LS.Properties.Resources.OUT1_OFF;
                picProtect2.Image = bProtect2Shade ? global::LS.Properties.Resources.OUT2_ON : global::LS.Properties.Resources.OUT2_OFF;
                picProtect3.Image = bProtect3Shade ? global::LS.Properties.Resources.OUT3_ON : global::LS.Properties.Resources.OUT3_OFF;

                // The power lamp shows on for as long as the timer ticks without error. The catch
                // block switches it off.
                picPower.Image = global::LS.Properties.Resources.POWER_ON;


                FieldSet fsc;

                // -1 means no active set. A blank FieldSet is then used, so every zone radius
                // reads 0.0. Any other value indexes psScan.alFieldSets, and an index outside the
                // list throws into the catch below.
                if (iCurrentMachineActiveFieldSet != -1)
                    fsc = (FieldSet)psScan.alFieldSets[iCurrentMachineActiveFieldSet];
                else
                {
                    // Only the three zone arrays are allocated because the loop reads only those.
                    // Their points are all (0,0).
                    fsc = new FieldSet();
                    fsc.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsc.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsc.pfProtectZone3 = new PointF[Program.iPointCount];
                }




                // listView1 must already hold at least Program.iPointCount rows with enough
                // sub-items. ptsReal must be at least that long too, or the catch stops the timer.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    ListViewItem lvi = listView1.Items[i];

                    // Each radius is the point's distance from the origin. For example, a point at
                    // (3, 4) gives 5 and shows as "5.0" with format F1.
                    double r1 = Math.Sqrt(Math.Pow(fsc.pfProtectZone1[i].X, 2) + Math.Pow(fsc.pfProtectZone1[i].Y, 2));
                    double r2 = Math.Sqrt(Math.Pow(fsc.pfProtectZone2[i].X, 2) + Math.Pow(fsc.pfProtectZone2[i].Y, 2));
                    double r3 = Math.Sqrt(Math.Pow(fsc.pfProtectZone3[i].X, 2) + Math.Pow(fsc.pfProtectZone3[i].Y, 2));
                    lvi.SubItems[2].Text = bCommunicating ? "通信中。。" : "停止";
                    lvi.SubItems[3].Text = r1.ToString("F1");
                    lvi.SubItems[4].Text = r2.ToString("F1");
                    // In operate modes 2 and 3, column 5 shows zone 3 and column 6 the measured
                    // distance. In any other mode, zone 3 is left out and the measured distance
                    // moves to column 5.
                    if (psScan.iOperateMode == 2 || psScan.iOperateMode == 3)
                    {
                        lvi.SubItems[5].Text = r3.ToString("F1");
                        double bbb = Math.Sqrt(Math.Pow(ptsReal[i].X, 2) + Math.Pow(ptsReal[i].Y, 2));
                        lvi.SubItems[6].Text = bbb.ToString("F1");
                    }
                    else
                    {
                        double bbb = Math.Sqrt(Math.Pow(ptsReal[i].X, 2) + Math.Pow(ptsReal[i].Y, 2));
                        lvi.SubItems[5].Text = bbb.ToString("F1");
                    }


                }

                // Invalidate only queues a repaint of picScan. The drawing itself happens in that
                // control's paint handling.
                picScan.Invalidate();
            }
            catch
            {
                // The timer is disabled before the message box. Otherwise ticks that keep firing
                // while the box is open would raise the error again. The lamps are then switched
                // to their off images.
                timer1.Enabled = false;
                picProtect3.Image = global::LS.Properties.Resources.OUT3_OFF;
                picProtect2.Image = global::LS.Properties.Resources.OUT2_OFF;
                picProtect1.Image = global::LS.Properties.Resources.OUT1_OFF;
                picPower.Image = global::LS.Properties.Resources.POWER_OFF;
                MessageBox.Show("通讯错误！");
            }

        }

 

        /// <summary>
        /// Sends the frame 170, 238 with a zero payload and resets iCount. The build, clear, write
        /// and true/false result are the same as in CommunicationEstablished.
        /// </summary>
        private bool ConnectionClose()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;

                iCount = 0;

                byte[] bChecksum = new byte[2];
                byte[] byB = new byte[6];
                byB[0] = 170;
                byB[1] = 238;

                byB.CopyTo(bsnd, 0);

                bChecksum = ps.DoCheckSum(byB);

                bsnd[6] = bChecksum[0];
                bsnd[7] = bChecksum[1];

            



                serialPort1.DiscardOutBuffer();
                serialPort1.DiscardInBuffer();

                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }









        /// <summary>
        /// Stops timer4 and the live-view timer1, then sets mode 2 and calls InitTools. No frame is
        /// written to the port directly here.
        /// </summary>
        private void btDisconnect_Click(object sender, EventArgs e)
        {
            timer4.Enabled = false;
            timer1.Enabled = false;

            iCommunictionMode = 2;
            InitTools();
        }



 
    }
}
