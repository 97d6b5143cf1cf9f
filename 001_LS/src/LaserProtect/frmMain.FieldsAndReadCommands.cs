/*
 * Holds the main form's state and the routines that build and send fixed eight-byte request frames
 * over the serial port, route the replies of the signal-amplitude read, run a progress dialog from
 * a worker thread, and draw the grid and zone background of the scan view. Each request fills a
 * six-byte array with a two-byte header and its command bytes, copies it into the shared send
 * buffer bsnd, appends a two-byte checksum from ps.DoCheckSum, and writes all eight bytes.
 * iCommunictionMode records which exchange is in progress, and the progress dialog's close handler
 * reads it to pick the result message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using Draretra;

namespace LaserProtect
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// First bank of sixteen field sets, one field per number.
        /// </summary>
        private FieldSet fs1;
        private FieldSet fs2;
        private FieldSet fs3;
        private FieldSet fs4;
        private FieldSet fs5;
        private FieldSet fs6;
        private FieldSet fs7;
        private FieldSet fs8;
        private FieldSet fs9;
        private FieldSet fs10;
        private FieldSet fs11;
        private FieldSet fs12;
        private FieldSet fs13;
        private FieldSet fs14;
        private FieldSet fs15;
        private FieldSet fs16;

        /// <summary>
        /// Second bank of sixteen field sets, parallel to fs1 to fs16.
        /// </summary>
        private FieldSet fsc1;
        private FieldSet fsc2;
        private FieldSet fsc3;
        private FieldSet fsc4;
        private FieldSet fsc5;
        private FieldSet fsc6;
        private FieldSet fsc7;
        private FieldSet fsc8;
        private FieldSet fsc9;
        private FieldSet fsc10;
        private FieldSet fsc11;
        private FieldSet fsc12;
        private FieldSet fsc13;
        private FieldSet fsc14;
        private FieldSet fsc15;
        private FieldSet fsc16;
        /// <summary>
        /// Not read by ReadACDData, which declares a local variable of the same name that hides
        /// this field.
        /// </summary>
        private Boolean bHaveRead = false;

        /// <summary>
        /// Win32 INI-file writer from kernel32: writes val under key in section of the file at
        /// filepath.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,
        string key, string val, string filepath);

        /// <summary>
        /// Win32 INI-file reader from kernel32: copies the value of key into retval (at most size
        /// characters), or def when the key is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section,
        string key, string def, StringBuilder retval,
        int size, string filePath);

        /// <summary>
        /// Set when the user cancels. ThreadFun stops polling once it is true, and
        /// myProcessBar_FormClosed checks it before the timeout and completion flags.
        /// </summary>
        public bool bCancel = false;

        private System.Threading.Thread thdSub;

        private System.Threading.Thread thdMain;

        /// <summary>
        /// Progress dialog created on the UI thread by ShowProcessBar. myIncrease and myChange are
        /// bound to its Increase and ChangeTitle methods, so they are valid only after
        /// ShowProcessBar has run.
        /// </summary>
        private frmProgress myProcessBar;

        private frmMain.IncreaseHandle myIncrease;

        private frmMain.ChangeTitleHandle myChange;

        /// <summary>
        /// Progress value that ThreadFun passes to the dialog every 10 ms.
        /// </summary>
        public int iProgressValue;

        private int iCurSendOrRecOrder;

        public bool bDone = false;

        public bool bShow = false;

        /// <summary>
        /// Set true only when the last ADC reply, 0x74, has been stored by ReadACDData.
        /// </summary>
        public bool bReadAdcDone;
        private int iScanCenterX;
        private int iScanCenterY;
        public int iOperateMode;
        private bool bClosed;
        private float iCenterX;
        private float iCenterY;
        private PointF pCurrentSelectPoint;
        private int iCurrentSelectPointId;
        private int iLeft;
        private int iRight;
        public int iFieldSelected;
        private int iNoStart;
        private int iNoEnd;
        private int iRadiusTmp;
        private int iRotateAngle;
        public bool bPointsEdited;
        private bool bProtect1Shade;
        private bool bProtect2Shade;
        private bool bProtect3Shade;
        private bool bRst;
        private bool bNoZone;
        private bool bZone1;
        private bool bZone2;
        private bool bZone3;
        private bool bZone4;
        private bool bZone5;
        private bool bZone6;
        private bool bZone7;
        private bool bZone8;
        private bool bZone9;
        private bool bZone10;
        private bool bZone11;
        private bool bZone12;
        private bool bZone13;
        private bool bZone14;
        private bool bZone15;
        private bool bZone16;
        private bool bOSSDerr;
        private bool bCommunicating;
        private bool bConfig;
        private bool bEDMerr;
        private bool bSystemErr;
        private bool bDirty;
        public bool bUsbOut;
        public bool bOverTime;
        private int iSendCount;
        private int iTimesToBreak;
        private int iCount;

        /// <summary>
        /// Fixed positions within the device information block. The gaps between successive
        /// constants are 20, 32, 2, 2, 2, 4, 4, 1 and 1.
        /// </summary>
        private const int iInfoWinStausBit = 0;
        private const int iInfoDevTypeBit = 20;
        private const int iInfoDaResBit = 52;
        private const int iInfoProResBit = 54;
        private const int iInfoSampleCountBit = 56;
        private const int iInfoSoftVerBit = 58;
        private const int iInfoHardVerBit = 62;
        private const int iInfoIsHiResBit = 66;
        private const int iInfoIsSupportIntenBit = 67;
        private const int iInfoRunStatusBit = 68;

        private int iSendBytesCount;
        private int iReceiveBytesCount;
        private Draretra_Ls_Driver lsRadarDriver;
        private UdpClient udpClient;
        private IPAddress RadarIP;
        private IPEndPoint RadarEndPoint;
        private bool bBreak;
        private double dAngel;
        private int LoopCount;

        public int iCurrentStep1;
        public int iCurrentStep2;
        public int iCurrentStep3;
        public int iCurrentStep4;
        public int iCurrentStep5;
        public int iCurrentStep6;
        public int iCurrentStep7;
        public int iCurrentStep8;
        public int iCurrentStep9;
        public int iCurrentStep10;
        public int iCurrentStep11;
        public int iCurrentStep12;
        public int iCurrentStep13;
        public int iCurrentStep14;
        public int iCurrentStep15;
        public int iCurrentStep16;
        public int iCurrentFieldSet;
        public int iCurrentMachineActiveFieldSet;
        public FieldSet fsCurrent;
        private bool bMovePoint;
        public PointF pNext;
        public int iNext;
        private PointF pNow;
        public int iCommunicationSelection;
        private DeviceInfo SelectRadarInfo;
        public int iVersion;

        /// <summary>
        /// Standard Win32 values: the device-change window message, the arrival and
        /// removal-complete events, and the port device type.
        /// </summary>
        public const int WM_DEVICE_CHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004;
        public const uint DBT_DEVTYP_PORT = 0x00000003;

        /// <summary>
        /// Current exchange state. In this file 3 pairs with the send-configuration messages, 4 and
        /// 8 with the read-configuration messages, and 7 with the ADC read. Cancelled and finished
        /// paths set it to 2; USB removal, communication errors and ADC read failures set it to 0.
        /// </summary>
        public int iCommunictionMode;
        public int iCommunictionModeUdp;
        public System.Threading.Thread threadReceiveAndSend;
        public frmMain.DelegateWithReturnValue myDelegateWithReturnValue;
        public frmMain.DelegateWithoutParameter myDelegateWithoutParameter;
        private int iCoordinateMode;
        private int iScanDrawMode;
        private TcpClient tcpClient;
        private NetworkStream netStreamReadAndWrite;
        private IPAddress ipAddress;
        private IPEndPoint ipEndPoint;
        private System.Threading.Thread threadForTcpReadAndWrite;
        /// <summary>
        /// One third, about 0.333.
        /// </summary>
        private const double dProAngRes = 1.0 / 3.0;
        private bool bDHCP;
        private string[] sIpAdrOri;
        private string[] sIpSubMaskOri;
        private string[] sIpGateWayOri;
        private bool bIpChanged;
        private bool bIpConfiged;
        private bool bConnecting;
        private bool bIpRecovered;
        private bool bHaveData;
        private int UpLine;
        private int BottomLine;
        private int LeftLine;
        private int RightLine;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mnuSystem;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmNet;
        private System.Windows.Forms.ToolStripMenuItem tsmView;
        private System.Windows.Forms.ToolStripMenuItem tsnmHelp;
        private System.Windows.Forms.Panel panelDevice;
        private System.Windows.Forms.PictureBox pictDevice;
        private System.Windows.Forms.ToolStrip tspSystem;
        private System.Windows.Forms.ToolStripMenuItem tsmImport;
        private System.Windows.Forms.ToolStripMenuItem tsmExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmIpConfigure;
        private System.Windows.Forms.ToolStripMenuItem tsmInformation;
        private System.Windows.Forms.ToolStripMenuItem tsmTreeView;
        private System.Windows.Forms.ToolStripMenuItem tsmStatus;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSplitButton1;
        private System.Windows.Forms.ToolStripButton tsbInfor;
        private System.Windows.Forms.ToolStripButton tsbTreeview;
        private System.Windows.Forms.ToolStripButton tsbStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.StatusStrip statusSystem;
        private System.Windows.Forms.ToolStripStatusLabel tslConnection;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btDown;
        private System.Windows.Forms.Button btLeft;
        private System.Windows.Forms.Button btRight;
        private System.Windows.Forms.Button btUp;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem tsmNew;
        private System.Windows.Forms.ToolStripButton tsbConnect;
        private System.Windows.Forms.ToolStripButton tsbDisconnect;
        private System.Windows.Forms.PictureBox pbDevice;
        private System.Windows.Forms.Label lbDeviceType;
        private System.Windows.Forms.Label lbDeviceName;
        private System.Windows.Forms.ToolStripMenuItem tsmPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsmIpConfigureUdp;
        private System.Windows.Forms.ToolStripMenuItem tsmResolutionUdp;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.ImageList iMagineListLines;
        private System.Windows.Forms.ToolStripButton btnUdpConnect;
        public System.Windows.Forms.PictureBox picMain;
        private System.Windows.Forms.ToolStripButton tsbShowAll;
        private System.Windows.Forms.ToolStripButton tsbZoomout;
        private System.Windows.Forms.ToolStripButton tsbZoomin;
        private System.Windows.Forms.ToolStripButton tsbMove;
        private System.Windows.Forms.ToolStripButton tsbSetting;
        private System.Windows.Forms.ToolStripButton tspScanContour;
        private System.Windows.Forms.ToolStripButton tspClearScan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripStatusLabel tslCoordinates;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripButton tsbCoordinateMode;
        private System.Windows.Forms.ToolStripButton tsbScanDrawMode;
        private System.Windows.Forms.ToolStripMenuItem tsmResolution;
        private System.Windows.Forms.ToolStripButton tsbChangeAngleRes;
        private System.Windows.Forms.GroupBox gbPrecision;
        private System.Windows.Forms.RadioButton rbStandard;
        private System.Windows.Forms.RadioButton rbHigh;
        private System.Windows.Forms.ToolStripButton tsbChangeAngleResUdp;
        private System.Windows.Forms.Label lbFirmwareVersion;
        private System.Windows.Forms.ToolStripStatusLabel tsslRecoIntensity;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripComboBox tscmbCommunicationMode;
        private System.Windows.Forms.ToolStripLabel tslTooltips;

        /// <summary>
        /// Sends request 0xaa 0xa5 with iad as a big-endian 16-bit value. Returns true once the
        /// write call returns without throwing; any reply arrives through the serial receive path,
        /// not here.
        /// </summary>
        private Boolean ReadCaseSet(int iad)
        {
            try
            {
                // Zeroing the retry counters starts a fresh count of resends for this request.
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa5;

                // Splits iad into high and low bytes, for example 300 gives 0x01 and 0x2C. Values
                // above 65535 lose their upper bits through the byte cast, and bytes 4 and 5 stay
                // zero.
                Temp[2] = (byte)(iad / 256);
                Temp[3] = (byte)(iad % 256);

                // bsnd is shared by every sender in this file. It keeps the last frame so the
                // retry path in ReadACDData can resend it unchanged.
                Temp.CopyTo(bsnd, 0);

                // The checksum covers the six header and data bytes and goes into bytes 6 and 7,
                // in the order returned here.
                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[0];
                bsnd[7] = check[1];

                // Sends the two checksum bytes as well, eight bytes in all.
                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                // Any exception, such as a closed port, is reported only as false.
                return false;
            }


        }
        /// <summary>
        /// Sends request 0xaa 0xa5 0x00 0x3C. Unlike ReadCaseSet, it sets the receive threshold and
        /// clears both port buffers before writing.
        /// </summary>
        private Boolean ReadConfiguration()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa5;

                Temp[2] = 0x00;
                Temp[3] = 0x3C;

                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[0];
                bsnd[7] = check[1];

                // The DataReceived event is raised only once at least eight bytes have arrived,
                // the size of one reply frame.
                serialPort1.ReceivedBytesThreshold = 8;//设置修改
                // Clearing the buffers first keeps leftover bytes from an earlier exchange from
                // being taken as the reply to this request.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();

                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends request 0xaa 0xa5 0x00 0x10, with checksum bytes in the same order as
        /// ReadConfiguration.
        /// </summary>
        private Boolean ReadSample()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa5;

                Temp[2] = 0x00;
                Temp[3] = 0x10;

                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[0];
                bsnd[7] = check[1];

                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends request 0xaa 0xa5 0x00 0x11.
        /// </summary>
        private Boolean ReadReset()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa5;

                Temp[2] = 0x00;
                Temp[3] = 0x11;

                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                // Here the checksum bytes are written in the reverse order from ReadCaseSet,
                // ReadConfiguration and ReadSample.
                bsnd[6] = check[1];
                bsnd[7] = check[0];

                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends request 0xaa 0xa5 0x00 0x12, with the checksum bytes reversed as in ReadReset.
        /// </summary>
        private Boolean ReadEDM()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa5;

                Temp[2] = 0x00;
                Temp[3] = 0x12;

                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[1];
                bsnd[7] = check[0];

                // Drops stale input and pending output so that only the answer to this request is
                // received.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();

                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from ThreadFun. It creates the dialog, wires
        /// its close handler and delegates, then blocks in ShowDialog until the dialog closes.
        /// </summary>
        private void ShowProcessBar()
        {
            myProcessBar = new frmProgress(this);

            // The handler is attached before the dialog is shown, so every way of closing it
            // passes through myProcessBar_FormClosed.
            myProcessBar.FormClosed += new FormClosedEventHandler(myProcessBar_FormClosed);

            myProcessBar.Text = strTitle;

            // These delegates must exist before ThreadFun starts invoking them, which is why
            // ThreadFun waits for bShow after starting this method.
            myIncrease = new frmMain.IncreaseHandle(myProcessBar.Increase);

            myChange = new frmMain.ChangeTitleHandle(myProcessBar.ChangeTitle);

           
                    // ShowDialog keeps pumping messages, so ThreadFun's Invoke calls still reach
                    // the UI thread while the dialog is open.
                    myProcessBar.ShowDialog();
            
        }

       

        /// <summary>
        /// Chooses the outcome message and the next communication mode when the progress dialog
        /// closes. The first matching case wins: USB removal, then a user cancel, then a timeout,
        /// then closing before bDone, which is treated as a cancel.
        /// </summary>
        private void myProcessBar_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A removed USB serial adapter leaves nothing to talk to, so the mode drops to 0 and
            // the port is closed. strContent is set to "USB serial port unplugged".
            if (bUsbOut)
            {
                iCommunictionMode = 0;
                serialPort1.Close();
                strContent = "USB串口已拔出";
            }
            else if (this.bCancel == true)
            {
                // The cancel text depends on the direction of the transfer: sending configuration
                // (mode 3) or reading it (mode 4 or 8).
                if (iCommunictionMode == 3)
                {
                    strTranslateResult = "传输配置到扫描仪已取消！";

                }
                else if (iCommunictionMode == 4 || iCommunictionMode == 8)
                {
                    strTranslateResult = "读取扫描仪配置已取消！";

                }
                // Any other mode, such as 7, is also reset to 2 here, with strTranslateResult left
                // unchanged.
                iCommunictionMode = 2;
            }
            else if (bOverTime)
            {
                strTranslateResult = "通信异常！";
                iCommunictionMode = 0;
            }
            else
            {
                // Closing before bDone is set counts as a cancel. Setting bCancel also makes
                // ThreadFun's loop end on its next pass.
                if (bDone == false)
                {
                    bCancel = true;
                    if (iCommunictionMode == 3)
                    {
                        strTranslateResult = "传输配置到设备已取消！";

                    }
                    else if (iCommunictionMode == 4 || iCommunictionMode == 8)
                    {
                        strTranslateResult = "读取设备配置已取消！";

                    }
                    iCommunictionMode = 2;
                }
            }
            // Runs on every path so the tool buttons follow the new mode.
            InitTools();
        }

        /// <summary>
        /// Worker-thread body for a long transfer. It opens the progress dialog on the UI thread,
        /// waits until bShow is true, then every 10 ms pushes strContent and iProgressValue to the
        /// dialog until Increase returns false or bCancel is set. Finally it shows
        /// strTranslateResult if that is not empty.
        /// </summary>
        private void ThreadFun()
        {
            try
            {
                // BeginInvoke does not wait. A plain Invoke would block this thread until the
                // modal dialog closed.
                MethodInvoker method_Show = new MethodInvoker(ShowProcessBar);

                IAsyncResult MyResult = this.BeginInvoke(method_Show);

                // Polls every 100 ms. If bShow never becomes true, this thread waits forever.
                while (bShow == false)
                {
                    Thread.Sleep(100);
                }

                Boolean bResult;

                do
                {
                    Thread.Sleep(10);
                    if (bCancel == false)
                    {
                        this.Invoke(this.myChange, strContent);
                        // Increase's return value decides whether polling continues; a false
                        // result ends the loop.
                        bResult = (bool)this.Invoke(this.myIncrease, iProgressValue);
                    }
                    else
                    {
                        bResult = false;
                    }
                }
                while (bResult);

                // Waits for ShowProcessBar to return, which happens only after the dialog has
                // closed and its close handler has set strTranslateResult.
                EndInvoke(MyResult);

                // The message box is shown through Invoke because only the UI thread may use the
                // form.
                if (strTranslateResult != "")
                {
                    this.Invoke(new EventHandler(delegate(Object s, EventArgs a)
                    {
                        MessageBox.Show(this, strTranslateResult); 
                    }));
                }
                
            }
            catch (Exception eProcess)
            {
                // Errors from the polling loop are also shown on the UI thread.
                this.Invoke(new EventHandler(delegate(Object s, EventArgs a)
                {
                    MessageBox.Show(this, eProcess.Message);
                }));
            }

        }

        /// <summary>
        /// Sends request 0xaa 0xcc 0x00 0x00 with reversed checksum bytes, then sets mode 8. Mode 8
        /// is handled with mode 4 by the read-configuration messages in myProcessBar_FormClosed.
        /// </summary>
        public void WindowJiaozhun()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xcc;
                Temp[2] = 0x00;
                Temp[3] = 0x00;


                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[1];
                bsnd[7] = check[0];

                serialPort1.Write(this.bsnd, 0, 8);
                // The mode changes only after the write succeeds; if the write throws, the mode is
                // left as it was and an error message appears instead.
                this.iCommunictionMode = 8;
            }
            catch (Exception e)
            {
                MessageBox.Show("串口通信错误！" + e.Message);
            }

        }

        /// <summary>
        /// Looks in a received buffer for a valid reply to the last ADC request and moves the ADC
        /// sequence forward. Replies 0x71 and 0x72 fill iADCBase, 0x73 and 0x74 fill iADC, and each
        /// stage except the last sends the next request through ReadSignalAmplitude. If no valid
        /// frame is found, it resends bsnd.
        /// </summary>
        private void ReadACDData(byte[] bData)
        {
            try
            {
                // A local flag, so each call starts with no frame found, whatever the field of the
                // same name holds.
                Boolean bHaveRead = false;
                byte[] bRead = new byte[8];

                string strTmp = "";

                // Stopping at Length - 7 keeps m + 7 inside the buffer. For example, a 10-byte
                // buffer tests start positions 0, 1 and 2, and a buffer shorter than 8 bytes tests
                // none.
                for (int m = 0; m < bData.Length - 7; m++)
                {
                    strTmp = "";
                    // A frame must start with 0xaa and repeat the command byte just sent, so a
                    // reply to a different request is skipped.
                    if ((bData[m] == 0xaa) && (bData[m + 1] == this.bsnd[1]))
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            bRead[i] = bData[m + i];
                            strTmp += string.Format("{0:X2}", bRead[i]);
                        }

                        // The first candidate that passes CheckData wins. A candidate that fails
                        // it is overwritten by the next one.
                        if (CheckData(bRead))
                        {
                            bHaveRead = true;
                            break;
                        }
                    }
                }

                if (bHaveRead)
                {
                    // The command byte matches bsnd[1] from the search above, so the case taken
                    // follows the request that was sent.
                    switch (bRead[1])
                    {
                        // Each reply carries four data bytes from offset 2. The first two replies
                        // fill iADCBase[0..3] and iADCBase[4..7], and the next two fill the same
                        // positions of iADC.
                        case 0x71:
                            Array.Copy(bRead, 2, this.iADCBase, 0, 4);
                            ReadSignalAmplitude(2);
                            break;
                        case 0x72:
                            Array.Copy(bRead, 2, this.iADCBase, 4, 4);
                            ReadSignalAmplitude(3);
                            break;
                        case 0x73:
                            Array.Copy(bRead, 2, this.iADC, 0, 4);
                            ReadSignalAmplitude(4);
                            break;
                        case 0x74:
                            Array.Copy(bRead, 2, this.iADC, 4, 4);
                            // The last stage ends the ADC exchange: the mode returns to 2 and
                            // bReadAdcDone is set before the tools are refreshed.
                            iCommunictionMode = 2;
                            bReadAdcDone = true;
                            this.InitTools();
                            break;
                        default:
                            break;
                    }
                }

                else
                {
                    // After a short pause, stale input is dropped and the same eight-byte frame is
                    // sent again. iSendCount counts these resends, and nothing in this method
                    // stops them.
                    Thread.Sleep(5);
                    serialPort1.DiscardInBuffer();
                    serialPort1.Write(this.bsnd, 0, 8);
                    iSendCount++;
                }
            }
            catch
            {
                // On any exception the link is treated as lost: mode 0, refreshed tools, and the
                // message "abnormal reading of signal amplitude".
                iCommunictionMode = 0;
                InitTools();
                MessageBox.Show("读取信号幅值异常！");
            }

        }
        /// <summary>
        /// Starts the four-stage ADC read. Setting mode 7 first means replies are handled as ADC
        /// data, and ReadSignalAmplitude(1) sends the first request, which ReadACDData expects to
        /// be answered with 0x71.
        /// </summary>
        public void StartReadADC()
        {
            try
            {
                iCommunictionMode = 7;
                ReadSignalAmplitude(1);
            }
            catch (Exception e)
            {
                MessageBox.Show("读取ADC错误！" + e.Message);
            }
        }

        /// <summary>
        /// Sends 0xaa 0xa6 with all other data bytes zero to start contour streaming. Both buffers
        /// are cleared, and the receive threshold is set to eight bytes before the write.
        /// </summary>
        private Boolean StartReadContourData()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp=new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa6;

                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[0];
                bsnd[7] = check[1];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();

                serialPort1.ReceivedBytesThreshold = 8;//设置修改
                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Sends 0xaa 0xa9 with zero data bytes to end contour streaming, using the same buffer
        /// clearing and threshold as the start request.
        /// </summary>
        private Boolean EndReadContourData()
        {
            try
            {
                this.iSendCount = 0;
                this.iTimesToBreak = 0;

                byte[] check = new byte[2];
                byte[] Temp = new byte[6];
                Temp[0] = 0xaa;
                Temp[1] = 0xa9;

                Temp.CopyTo(bsnd, 0);

                check = ps.DoCheckSum(Temp);

                bsnd[6] = check[0];
                bsnd[7] = check[1];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();

                serialPort1.ReceivedBytesThreshold = 8;//设置修改
                serialPort1.Write(this.bsnd, 0, 8);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }



        
         /// <summary>
         /// Draws the scan view background centred on (iScanCenterX, iScanCenterY): a grid with
         /// distance labels, a small filled fan, zone arcs chosen by psScan.iDeviceType and
         /// psScan.iOperateMode, and a large light-gray circle whose bottom quarter is filled.
         /// </summary>
         private void ScanDrawBackground (Graphics g, PictureBox pic)
         {

             try
             {

                 Pen pn = new Pen(Brushes.Gray);

                 int iWidth = pic.Width;
                 int iHeight = pic.Height;

                 double dScale;

                 // dScale is real distance per pixel times 100, so a constant C drawn as C /
                 // dScale pixels is a radius of C/100 real units. For example, with iGridWidthReal
                 // 500 and iGridWidth 50, dScale is 1000, and 200000 becomes 200 pixels, which is
                 // 2000 units.
                 dScale = (psScan.iGridWidthReal * 100d) / (psScan.iGridWidth);

                 // Draws 100 grid steps in each of the four directions from the centre. Lines past
                 // the picture edge are simply clipped.
                 for (int m = 0; m < 100; m++)
                 {
                     g.DrawLine(pn, 0, iScanCenterY + m * psScan.iGridWidth, pic.Width, iScanCenterY + m * psScan.iGridWidth);
                     g.DrawString((m*psScan.iGridWidthReal).ToString(), this.Font,Brushes.Gray , iScanCenterX, iScanCenterY+m*psScan.iGridWidth);

                     g.DrawLine(pn, 0, iScanCenterY - m * psScan.iGridWidth, pic.Width, iScanCenterY - m * psScan.iGridWidth);
                     g.DrawString((m * psScan.iGridWidthReal).ToString(), this.Font, Brushes.Gray, iScanCenterX, iScanCenterY-m * psScan.iGridWidth);

                     g.DrawLine(pn, iScanCenterX + m * psScan.iGridWidth, 0, iScanCenterX + m * psScan.iGridWidth, iHeight);
                     g.DrawString((m * psScan.iGridWidthReal).ToString(), this.Font, new SolidBrush(psScan.colorGrid), iScanCenterX + m * psScan.iGridWidth, iScanCenterY + 2);

                     g.DrawLine(pn, iScanCenterX - m * psScan.iGridWidth, 0, iScanCenterX - m * psScan.iGridWidth, iHeight);
                     g.DrawString((m * psScan.iGridWidthReal).ToString(), this.Font, new SolidBrush(ps.colorGrid), iScanCenterX - m * psScan.iGridWidth, iScanCenterY + 2);
                 }

                 // Integer division gives the pixel radius of 5 real units. With 50 pixels per 500
                 // units this is 250 / 500 = 0, and the fan is skipped.
                 int iScreenRadius = (5* psScan.iGridWidth)/(psScan.iGridWidthReal);

                 Rectangle r = new Rectangle(iScanCenterX - iScreenRadius, iScanCenterY - iScreenRadius, 2 * iScreenRadius, 2 * iScreenRadius);

                 if(psScan.dEnd ==0)
                 {
                     ps.dEnd = 225;
                 }
                 if(psScan.dStart ==0)
                 {
                     ps.dStart = -45;
                 }

                 g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                 SolidBrush sp = new SolidBrush(Color.FromArgb(128, ps.colorGrid));

                 // In GDI+ angles run clockwise from the positive x axis. Starting at 135 and
                 // sweeping 270 covers everything except the 90-degree wedge pointing down. Only
                 // this fan is turned by iRotateAngle.
                 if(iScreenRadius>0) g.FillPie(sp,r,(float)(135+iRotateAngle), 270);

                 RectangleF rec1 = new RectangleF((float)(iScanCenterX - 1500), (float)(iScanCenterY - 1500), (float)(3000), (float)(3000));

                 sp = new SolidBrush(Color.FromArgb(128, Color.LightGray));

                 //报警区绘制

                 if (psScan.iDeviceType == 0)
                 {
                     // Mode 0 draws one orange arc with a radius of 2000 units.
                     if (psScan.iOperateMode == 0)//大报警区
                     {
                         // The y-offset uses 200000 / dScale. dScale is a double, so no integer
                         // truncation happens here.
                         rec1 = new RectangleF((float)(iScanCenterX - 200000d / dScale), (float)(iScanCenterY - 200000 / dScale), (float)(400000d / dScale), (float)(400000/ dScale));
                         g.DrawPie(Pens.DarkOrange , rec1,(float)(135), 270);  
                     }
                     else if (psScan.iOperateMode == 2)//大报警区1/小报警区3
                     {
                         rec1 = new RectangleF((float)(iScanCenterX - 200000d / dScale), (float)(iScanCenterY - 200000 / dScale), (float)(400000d / dScale), (float)(400000 / dScale));
                         g.DrawPie(Pens.DarkOrange, rec1, 135, 270);

                         rec1 = new RectangleF((float)(iScanCenterX - 300000d / dScale), (float)(iScanCenterY - 300000 / dScale), (float)(600000d / dScale), (float)(600000 / dScale));
                         g.DrawPie(Pens.Yellow, rec1, 135, 270);
                     }
                     // The dark red arc's radius equals Program.dLaserZone1Distance in real units,
                     // since the factor 100 cancels the one in dScale.
                     rec1 = new RectangleF((float)(iScanCenterX - Program.dLaserZone1Distance * 100 / dScale), (float)(iScanCenterY - Program.dLaserZone1Distance * 100 / dScale), (float)(2 * Program.dLaserZone1Distance * 100 / dScale), (float)(2 * Program.dLaserZone1Distance * 100 / dScale));
                     g.DrawPie(Pens.DarkRed, rec1, 135, 270);
                 }
                 else if (psScan.iDeviceType == 1)
                 {
                     if (psScan.iOperateMode == 0)//大报警区
                     {
                         // For device type 1, mode 0 adds an orange arc of 600 units. The dark red
                         // arc that follows, 300 units, is drawn in every mode.
                         rec1 = new RectangleF((float)(iScanCenterX - 60000d / dScale), (float)(iScanCenterY - 60000 / dScale), (float)(120000d / dScale), (float)(120000 / dScale));
                         g.DrawPie(Pens.DarkOrange, rec1, 135, 270); 
                     }
                     //小警戒区
                     rec1 = new RectangleF((float)(iScanCenterX - 30000d / dScale), (float)(iScanCenterY - 30000 / dScale), (float)( 60000d / dScale), (float)( 60000 / dScale));
                     g.DrawPie(Pens.DarkRed, rec1, 135, 270);
                 }
                 //最近危险区
                 rec1 = new RectangleF((float)(iScanCenterX - 1000000d / dScale), (float)(iScanCenterY - 1000000 / dScale), (float)(2000000d / dScale), (float)(2000000 / dScale));
                 // Fills the downward wedge from 45 to 135 degrees of a 10000-unit circle, the
                 // same sector the fans leave open, and then outlines the whole circle.
                 g.FillPie(Brushes.LightGray, (float)(iScanCenterX - 1000000d / dScale), (float)(iScanCenterY - 1000000 / dScale), (float)(2000000d / dScale), (float)(2000000 / dScale), 45, 90);
                 g.DrawEllipse(Pens.LightGray, rec1);
             }
             catch (Exception b)
             {
                 MessageBox.Show("背景绘制出错！");
             }

         }
    }
}
