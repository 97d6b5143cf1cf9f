/*
 * Sends fixed eight-byte requests to the serial device and handles the ADC calibration replies and
 * raw point values. Each request fills six bytes (0xAA, a command byte, a two-byte parameter, two
 * zeros), copies them into the shared buffer bsnd, appends two bytes from ps.DoCheckSum, resets
 * iSendCount and iTimesToBreak and writes bsnd, so ReadACDData can match replies against bsnd[1]
 * and resend it. iCommunictionMode tracks the exchange in progress. ThreadFun, on a worker thread,
 * drives the modal frmProgress opened by ShowProcessBar, and myProcessBar_FormClosed turns the
 * bUsbOut, bCancel, bOverTime and bDone flags into the final mode and message.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using System.Security.Principal;
using System.Text;

namespace LS
{
    public partial class frmMain : Form
    {
        #region 全局变量
        private System.Threading.Thread thdSub = null;
        private System.Threading.Thread thdMain = null;
        private string strRadarSerialPortName;
        public PointF pNext;
        public int iNext;
        private PointF pNow;

        //串口插拔事件
        public const int WM_DEVICE_CHANGE = 0x0219;               //设备改变   
        public const int DBT_DEVICEARRIVAL = 0x8000;              //插入设备   
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004;     //设备拔出   
        /// <summary>
        /// Declared uint to match the uint dbch_devicetype field of DEV_BROADCAST_HDR, so the two
        /// compare without a cast.
        /// </summary>
        public const uint DBT_DEVTYP_PORT = 3;                    //端口

        /// <summary>
        /// Win32 profile API: writes val under key in the given section of an INI file, creating
        /// the section or key when absent; a null key removes the whole section and a null val
        /// removes the key.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filepath);
        /// <summary>
        /// Copies the value for key into retval, at most size characters including the terminator,
        /// and returns the number of characters copied; when the key or section is missing, def is
        /// copied instead, so size should not exceed the StringBuilder's capacity.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retval, int size, string filePath);

        public Thread threadReceiveAndSend = null;//读取反馈结果的线程

        public DelegateWithReturnValue myDelegateWithReturnValue;
        public DelegateWithoutParameter myDelegateWithoutParameter;
        #endregion

        #region 控件
        /// <summary>
        /// Form controls; the case grid follows a fixed naming pattern, with ckbCaseN, picViewN and
        /// btClearN for N from 1 to 16 and four combo boxes cmbCNz1 to cmbCNz4 for each N, giving
        /// 64 combo boxes.
        /// </summary>
        private System.Windows.Forms.MenuStrip mnuSystem;
        private System.Windows.Forms.ToolStripMenuItem tsmFile;
        private System.Windows.Forms.ToolStripMenuItem tsmDevice;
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
        private System.Windows.Forms.ToolStripMenuItem tsmDownload;
        private System.Windows.Forms.ToolStripMenuItem tsmUpLoad;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmInformation;
        private System.Windows.Forms.ToolStripMenuItem tsmTreeView;
        private System.Windows.Forms.ToolStripMenuItem tsmStatus;
        private System.Windows.Forms.ToolStripButton tsbClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSplitButton1;
        private System.Windows.Forms.ToolStripButton tsbInfor;
        private System.Windows.Forms.ToolStripButton tsbTreeview;
        private System.Windows.Forms.ToolStripButton tsbStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSplitButton2;
        private System.Windows.Forms.ToolStripButton tsbImport;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripButton tsbUpload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.StatusStrip statusSystem;
        private System.Windows.Forms.ToolStripStatusLabel tslConnection;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabScaleRange;
        private System.Windows.Forms.TabPage tabFieldset;
        private System.Windows.Forms.TabPage tabCase;
        private System.Windows.Forms.GroupBox gbDeviceName;
        private System.Windows.Forms.ToolStrip tspDraw;
        private System.Windows.Forms.ToolStripButton tsbProtectField;
        private System.Windows.Forms.ToolStripButton tsbSelect;
        private System.Windows.Forms.ToolStripButton tsbAlarmField;
        private System.Windows.Forms.ToolStripButton tsbChange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbUndo;
        private System.Windows.Forms.ToolStripButton tsbRedo;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbShowAll;
        private System.Windows.Forms.ToolStripButton tsbZoomout;
        private System.Windows.Forms.ToolStripButton tsbZoomin;
        private System.Windows.Forms.ToolStripButton tsbFreehand;
        private System.Windows.Forms.ToolStripButton tsbLine;
        private System.Windows.Forms.ToolStripButton tsbPie;
        private System.Windows.Forms.ToolStripButton tsbAllPoints;
        private System.Windows.Forms.ToolStripButton tsbUserDefined;
        private System.Windows.Forms.ToolStripButton tsbNoPoint;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbSetting;
        private System.Windows.Forms.ToolStripButton tsbRectangle;
        private System.Windows.Forms.StatusStrip stpDraw;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslField;
        private System.Windows.Forms.ToolStripStatusLabel tsslColor;
        private System.Windows.Forms.Button btDown;
        private System.Windows.Forms.Button btLeft;
        private System.Windows.Forms.Button btRight;
        private System.Windows.Forms.Button btUp;
        /// <summary>
        /// The one port every request in this file writes to; each request sends exactly eight
        /// bytes from bsnd.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ckbCase4;
        private System.Windows.Forms.CheckBox ckbCase3;
        private System.Windows.Forms.CheckBox ckbCase2;
        private System.Windows.Forms.CheckBox ckbCase1;
        private System.Windows.Forms.ComboBox cmbC1z1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbC4z4;
        private System.Windows.Forms.ComboBox cmbC4z3;
        private System.Windows.Forms.ComboBox cmbC4z2;
        private System.Windows.Forms.ComboBox cmbC4z1;
        private System.Windows.Forms.ComboBox cmbC3z4;
        private System.Windows.Forms.ComboBox cmbC3z3;
        private System.Windows.Forms.ComboBox cmbC3z2;
        private System.Windows.Forms.ComboBox cmbC3z1;
        private System.Windows.Forms.ComboBox cmbC2z4;
        private System.Windows.Forms.ComboBox cmbC2z3;
        private System.Windows.Forms.ComboBox cmbC2z2;
        private System.Windows.Forms.ComboBox cmbC2z1;
        private System.Windows.Forms.ComboBox cmbC1z4;
        private System.Windows.Forms.ComboBox cmbC1z3;
        private System.Windows.Forms.ComboBox cmbC1z2;
        private System.Windows.Forms.Panel panelDraw;
        private System.Windows.Forms.Panel panelReview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.PictureBox picView2;
        private System.Windows.Forms.PictureBox picView1;
        private System.Windows.Forms.PictureBox picView3;
        private System.Windows.Forms.ToolStripButton tsbCopy;
        private System.Windows.Forms.ToolStripButton tsbPaste;
        private System.Windows.Forms.PictureBox picView4;
        private System.Windows.Forms.Button btClear1;
        private System.Windows.Forms.Button btClear4;
        private System.Windows.Forms.Button btClear3;
        private System.Windows.Forms.Button btClear2;
        private System.Windows.Forms.TabPage tabRecorder;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader No;
        private System.Windows.Forms.ColumnHeader Angle;
        private System.Windows.Forms.ColumnHeader Status;
        private System.Windows.Forms.ColumnHeader Protect1;
        private System.Windows.Forms.ColumnHeader Protect2;
        private System.Windows.Forms.ColumnHeader Scan;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton tsbMove;
        private System.Windows.Forms.ToolStripMenuItem tsmNew;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbScanTimes;
        private System.Windows.Forms.ToolStripButton tspScan;
        private System.Windows.Forms.ToolStripLabel tsTxtName;
        private System.Windows.Forms.TabPage tabDiagnostic;
        private System.Windows.Forms.PictureBox picScan;
        private System.Windows.Forms.Panel panelStatus;
        private System.Windows.Forms.PictureBox picProtect3;
        private System.Windows.Forms.PictureBox picProtect2;
        private System.Windows.Forms.PictureBox picProtect1;
        private System.Windows.Forms.Button btConnect;
        private System.Windows.Forms.Button btDisconnect;
        private System.Windows.Forms.PictureBox picPower;
        private System.Windows.Forms.ToolStripButton tsbConnect;
        private System.Windows.Forms.ToolStripButton tsbDisconnect;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btScanMoveDown;
        private System.Windows.Forms.Button btScanMoveRight;
        private System.Windows.Forms.Button btScanMoveLeft;
        private System.Windows.Forms.Button btScanMoveUp;
        private System.Windows.Forms.ToolStripButton tspScanContour;
        private System.Windows.Forms.ToolStripButton tspClearScan;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ToolStripMenuItem tsmPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.PictureBox picMain;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbC16z4;
        private System.Windows.Forms.ComboBox cmbC16z3;
        private System.Windows.Forms.ComboBox cmbC16z2;
        private System.Windows.Forms.ComboBox cmbC16z1;
        private System.Windows.Forms.ComboBox cmbC15z4;
        private System.Windows.Forms.ComboBox cmbC15z3;
        private System.Windows.Forms.ComboBox cmbC15z2;
        private System.Windows.Forms.ComboBox cmbC15z1;
        private System.Windows.Forms.ComboBox cmbC14z4;
        private System.Windows.Forms.ComboBox cmbC14z3;
        private System.Windows.Forms.ComboBox cmbC14z2;
        private System.Windows.Forms.ComboBox cmbC14z1;
        private System.Windows.Forms.ComboBox cmbC13z4;
        private System.Windows.Forms.ComboBox cmbC13z3;
        private System.Windows.Forms.ComboBox cmbC13z2;
        private System.Windows.Forms.ComboBox cmbC13z1;
        private System.Windows.Forms.CheckBox ckbCase16;
        private System.Windows.Forms.CheckBox ckbCase15;
        private System.Windows.Forms.CheckBox ckbCase14;
        private System.Windows.Forms.CheckBox ckbCase13;
        private System.Windows.Forms.ComboBox cmbC12z4;
        private System.Windows.Forms.ComboBox cmbC12z3;
        private System.Windows.Forms.ComboBox cmbC12z2;
        private System.Windows.Forms.ComboBox cmbC12z1;
        private System.Windows.Forms.ComboBox cmbC11z4;
        private System.Windows.Forms.ComboBox cmbC11z3;
        private System.Windows.Forms.ComboBox cmbC11z2;
        private System.Windows.Forms.ComboBox cmbC11z1;
        private System.Windows.Forms.ComboBox cmbC10z4;
        private System.Windows.Forms.ComboBox cmbC10z3;
        private System.Windows.Forms.ComboBox cmbC10z2;
        private System.Windows.Forms.ComboBox cmbC10z1;
        private System.Windows.Forms.ComboBox cmbC9z4;
        private System.Windows.Forms.ComboBox cmbC9z3;
        private System.Windows.Forms.ComboBox cmbC9z2;
        private System.Windows.Forms.ComboBox cmbC9z1;
        private System.Windows.Forms.CheckBox ckbCase12;
        private System.Windows.Forms.CheckBox ckbCase11;
        private System.Windows.Forms.CheckBox ckbCase10;
        private System.Windows.Forms.CheckBox ckbCase9;
        private System.Windows.Forms.ComboBox cmbC8z4;
        private System.Windows.Forms.ComboBox cmbC8z3;
        private System.Windows.Forms.ComboBox cmbC8z2;
        private System.Windows.Forms.ComboBox cmbC8z1;
        private System.Windows.Forms.ComboBox cmbC7z4;
        private System.Windows.Forms.ComboBox cmbC7z3;
        private System.Windows.Forms.ComboBox cmbC7z2;
        private System.Windows.Forms.ComboBox cmbC7z1;
        private System.Windows.Forms.ComboBox cmbC6z4;
        private System.Windows.Forms.ComboBox cmbC6z3;
        private System.Windows.Forms.ComboBox cmbC6z2;
        private System.Windows.Forms.ComboBox cmbC6z1;
        private System.Windows.Forms.ComboBox cmbC5z4;
        private System.Windows.Forms.ComboBox cmbC5z3;
        private System.Windows.Forms.ComboBox cmbC5z2;
        private System.Windows.Forms.ComboBox cmbC5z1;
        private System.Windows.Forms.CheckBox ckbCase8;
        private System.Windows.Forms.CheckBox ckbCase7;
        private System.Windows.Forms.CheckBox ckbCase6;
        private System.Windows.Forms.CheckBox ckbCase5;
        private System.Windows.Forms.Button btClear16;
        private System.Windows.Forms.Button btClear14;
        private System.Windows.Forms.Button btClear12;
        private System.Windows.Forms.Button btClear10;
        private System.Windows.Forms.Button btClear8;
        private System.Windows.Forms.Button btClear6;
        private System.Windows.Forms.Button btClear15;
        private System.Windows.Forms.Button btClear13;
        private System.Windows.Forms.Button btClear11;
        private System.Windows.Forms.Button btClear9;
        private System.Windows.Forms.Button btClear7;
        private System.Windows.Forms.Button btClear5;
        private System.Windows.Forms.PictureBox picView16;
        private System.Windows.Forms.PictureBox picView15;
        private System.Windows.Forms.PictureBox picView14;
        private System.Windows.Forms.PictureBox picView13;
        private System.Windows.Forms.PictureBox picView12;
        private System.Windows.Forms.PictureBox picView11;
        private System.Windows.Forms.PictureBox picView10;
        private System.Windows.Forms.PictureBox picView9;
        private System.Windows.Forms.PictureBox picView8;
        private System.Windows.Forms.PictureBox picView7;
        private System.Windows.Forms.PictureBox picView6;
        private System.Windows.Forms.PictureBox picView5;
        private System.Windows.Forms.ToolStripMenuItem startPopWindow;
        private System.Windows.Forms.ToolStripMenuItem changeDeviceType;
        private System.Windows.Forms.GroupBox gbScanTimes;
        private System.Windows.Forms.GroupBox gbOperateMode;
        private System.Windows.Forms.RadioButton rbOperateMode1;
        private System.Windows.Forms.RadioButton rbOperateMode2;
        private System.Windows.Forms.RadioButton rbOperateMode3;
        private System.Windows.Forms.RadioButton rbOperateMode4;
        private System.Windows.Forms.ToolStripButton tsbProtectZone3;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.PictureBox pb_mode4;
        private System.Windows.Forms.PictureBox pb_mode3;
        private System.Windows.Forms.PictureBox pb_mode2;
        private System.Windows.Forms.PictureBox pb_mode1;
        private System.Windows.Forms.ColumnHeader Protect3;
        private System.Windows.Forms.PictureBox picDigital;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader colHeadColor;
        private System.Windows.Forms.ColumnHeader colHeadPin;
        private System.Windows.Forms.ImageList iMagineListLines;
        #endregion

        #region 发送数据
        /// <summary>
        /// Sends command 0xA5 with iad as a big-endian 16-bit parameter. Returns true once the
        /// eight bytes are handed to the port and false on any exception, for example when the port
        /// is closed; it does not wait for a reply.
        /// </summary>
        private bool ReadCaseSet(int iad)
        {
            try
            {
                // Both counters restart for each new request; ReadACDData increments iSendCount on
                // every resend of bsnd, so it counts retries of the current request only.
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                // Only indexes 0 to 3 are set; indexes 4 and 5 stay zero because a new byte array
                // is zero-filled, and the whole six-byte array is passed to DoCheckSum.
                byte[] bSend = new byte[6];
                bSend[0] = 0xAA;	
                bSend[1] = 0xA5;		
                // High byte then low byte: iad = 300 gives 0x01 and 0x2C (1 * 256 + 44); the byte
                // cast keeps only eight bits, so iad = 70000 sends 0x11 and 0x70, the same as
                // 4464.
                bSend[2] = (byte)(iad / 256);			// r2
                bSend[3] = (byte)(iad % 256);			// r3		
                // bsnd is shared and must hold at least eight bytes; it keeps this frame after the
                // call so the reply handler can resend it unchanged.
                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                // The checksum order here is first byte at [6], second at [7]; ReadReset, ReadEDM
                // and WindowJiaozhun write the two bytes the other way round.
                bsnd[6] = bCheckSum[0];	// [6],[7]用做校验和
                bsnd[7] = bCheckSum[1];
                // Unlike ReadConfiguration, no buffers are discarded first, so any bytes already
                // waiting in the input buffer stay ahead of the reply.
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Sends command 0xA5 with the fixed parameter 0x003C; the frame equals ReadCaseSet(60),
        /// but both port buffers are cleared before writing.
        /// </summary>
        private bool ReadConfiguration()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];
                
                bSend[0] = 0xAA;
                bSend[1] = 0xA5;

                bSend[2] = 0x00;
                bSend[3] = 0x3C;

                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                bsnd[6] = bCheckSum[0];
                bsnd[7] = bCheckSum[1];

                // DiscardOutBuffer drops any earlier frame still queued for transmission, so only
                // this request reaches the device.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Command 0xA5 with parameter 0x0010, the same bytes as ReadCaseSet(16); no buffers are
        /// cleared.
        /// </summary>
        private bool ReadSample()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];
                    
                bSend[0] = 0xAA;
                bSend[1] = 0xA5;

                bSend[2] = 0x00;
                bSend[3] = 0x10;

                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                bsnd[6] = bCheckSum[0];	// [6],[7]用做校验和
                bsnd[7] = bCheckSum[1];
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Command 0xA5 with parameter 0x0011; same frame layout as ReadSample except for the
        /// checksum byte order below.
        /// </summary>
        private bool ReadReset()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];

                bSend[0] = 0xAA;
                bSend[1] = 0xA5;

                bSend[2] = 0x00;
                bSend[3] = 0x11;

                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                // The checksum bytes are stored swapped: DoCheckSum's second byte goes to [6] and
                // its first to [7].
                bsnd[6] = bCheckSum[1];
                bsnd[7] = bCheckSum[0];
                serialPort1.Write(bsnd, 0, 8);                
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Command 0xA5 with parameter 0x0012, checksum bytes swapped as in ReadReset, and both
        /// port buffers cleared before the write.
        /// </summary>
        private bool ReadEDM()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];

                bSend[0] = 0xAA;
                bSend[1] = 0xA5;

                bSend[2] = 0x00;
                bSend[3] = 0x12;

                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                bsnd[6] = bCheckSum[1];
                bsnd[7] = bCheckSum[0];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Command byte 0xA6 with a zero parameter; bytes 2 to 5 of the frame are all zero.
        /// </summary>
        private bool StartReadContourData()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];

                bSend[0] = 0xAA;
                bSend[1] = 0xA6;

                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                bsnd[6] = bCheckSum[0];	
                bsnd[7] = bCheckSum[1];
                // Clearing before Write means no leftover bytes are read as the answer.
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Command byte 0xA9 with a zero parameter, sent after clearing both buffers the same way
        /// as StartReadContourData.
        /// </summary>
        private bool EndReadContourData()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];

                bSend[0] = 0xAA;
                bSend[1] = 0xA9;
                
                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                bsnd[6] = bCheckSum[0];
                bsnd[7] = bCheckSum[1];
                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region 处理数据
        /// <summary>
        /// Turns the raw reply bytes in iValR into points: each point i uses the pair iValR[2i] and
        /// iValR[2i+1] as a big-endian 16-bit value and stores getPoint(i, value) in pts[i].
        /// </summary>
        private void GetValue()
        {
            try
            {
                // Needs iValR to hold at least 2 * Program.iPointCount values and pts at least
                // Program.iPointCount; an out-of-range index is swallowed by the empty catch,
                // which leaves points already converted in place and the rest unchanged.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // Example: iValR[4] = 3 and iValR[5] = 232 give 3 * 256 + 232 = 1000 for point
                    // 2.
                    int iTemp = iValR[i * 2] * 256 + iValR[i * 2 + 1];
                    pts[i] = getPoint(i, iTemp);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Runs on the UI thread, posted there by ThreadFun. It creates the progress dialog, hooks
        /// its close event and points myIncrease and myChange at the dialog's methods before
        /// showing it, because ThreadFun calls those delegates once it stops waiting on bShow.
        /// </summary>
        private void ShowProcessBar()
        {
            myProcessBar = new frmProgress(this);
            myProcessBar.FormClosed += new FormClosedEventHandler(myProcessBar_FormClosed);
            myProcessBar.Text = strTitle;
            this.myIncrease = new IncreaseHandle(myProcessBar.Increase);
            this.myChange = new ChangeTitleHandle(myProcessBar.ChangeTitle);
            // ShowDialog blocks until the dialog closes, so ThreadFun's EndInvoke returns only
            // after myProcessBar_FormClosed has run.
            myProcessBar.ShowDialog();
        }
        /// <summary>
        /// 进度条关闭后(强断通信)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void myProcessBar_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settles the outcome when the progress dialog closes, checking the flags in priority
            // order: a removed USB port wins over a cancel, a cancel over a timeout, and an
            // unfinished run is treated as a cancel. Each branch sets iCommunictionMode, and
            // InitTools runs after every branch, including when none applies.
            if (bUsbOut)
            {
                iCommunictionMode = 0;
                // Sets mode 0 and closes the port; strContent is set, but strTranslateResult is
                // left as it was, so ThreadFun shows whatever message it already held.
                serialPort1.Close();
                strContent = "USB串口已拔出";
            }
            else if (bCancel)
            {
                // Only modes 3 and 4 or 8 get a message; in other modes the cancel still resets
                // the mode to 2 without changing strTranslateResult.
                if (iCommunictionMode == 3)
                {
                    strTranslateResult = "传输配置到扫描仪已取消！";
                }
                else if (iCommunictionMode == 4 || iCommunictionMode == 8)
                {
                    strTranslateResult = "读取扫描仪配置已取消！";
                }
                iCommunictionMode = 2;
            }
            else if (bOverTime)
            {
                // A timeout sets a fixed message and drops to mode 0 rather than 2.
                strTranslateResult = "通信异常！";
                iCommunictionMode = 0;
            }
            else if (!bDone)
            {
                //不是正常进度 
                bCancel = true;
                // Setting bCancel above also ends ThreadFun's update loop at its next 10 ms check;
                // apart from the messages saying 设备 where the bCancel branch says 扫描仪, the
                // handling is the same.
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
            // Runs for every outcome, including a normal finish with bDone set, where the mode is
            // left unchanged.
            InitTools();
        }
        /// <summary>
        /// Must run on a worker thread: it posts ShowProcessBar to the UI thread and then sleeps in
        /// a loop until bShow is true, and the posted call cannot run while the UI thread is
        /// blocked in that loop. It then pushes strContent and iProgressValue to the dialog every
        /// 10 ms until bCancel is set or Increase returns false, waits for the dialog to close, and
        /// shows strTranslateResult when it is non-empty.
        /// </summary>
        private void ThreadFun()
        {
            try
            {
                MethodInvoker myMethod = new MethodInvoker(ShowProcessBar);
                // BeginInvoke returns at once; myResult is kept so that EndInvoke can later wait
                // for ShowProcessBar, and therefore the dialog, to finish.
                IAsyncResult myResult = this.BeginInvoke(myMethod);
                while (!bShow) Thread.Sleep(100);
                // The do-while body runs at least once before bNormal is tested.
                bool bNormal = false;
                do
                {
                    Thread.Sleep(10);//检测周期（mSec）
                    if (bCancel)
                    {
                        bNormal = false;
                    }
                    else
                    {
                        this.Invoke(myChange, new object[] { strContent });
                        // Invoke runs Increase on the UI thread and returns its bool; false ends
                        // the loop, and a set bCancel ends it too while skipping the update
                        // entirely.
                        bNormal = (bool)this.Invoke(myIncrease, new object[] { iProgressValue });
                    }
                } while (bNormal);
                // Blocks until ShowProcessBar returns, that is until ShowDialog ends, so the close
                // handler has set strTranslateResult before it is read below.
                this.EndInvoke(myResult);
                if (strTranslateResult != "")
                {
                    // The MessageBox is shown through Invoke so it is owned by the form on the UI
                    // thread.
                    this.Invoke(new EventHandler(delegate
                    {
                        MessageBox.Show(this, strTranslateResult);
                    }));
                }
            }
            catch (System.Exception e)
            {
                // Any exception, including one rethrown from a delegate run through Invoke, is
                // reported with its message on the UI thread.
                this.Invoke(new EventHandler(delegate
                {
                    MessageBox.Show(this, e.Message);
                }));
            }
        }
        /// <summary>
        /// Sends command 0xCC with a zero parameter and the checksum bytes swapped, then sets mode
        /// 8. Unlike the private requests, it reports a port error with a message box instead of
        /// returning false, and the mode changes only after Write succeeds.
        /// </summary>
        public void WindowJiaozhun()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;

                byte[] bCheckSum = new byte[2];
                byte[] bSend = new byte[6];
                bSend[0] = 0xAA;
                bSend[1] = 0xCC;
                bSend[2] = 0x00;
                bSend[3] = 0x00;
                bSend.CopyTo(bsnd, 0);
                bCheckSum = ps.DoCheckSum(bSend);	//求校验和
                bsnd[6] = bCheckSum[1];
                bsnd[7] = bCheckSum[0];
                serialPort1.Write(bsnd, 0, 8);
                iCommunictionMode = 8;//开始读信号幅值（最小值label）
            }
            catch (Exception ex)
            {
                MessageBox.Show("串口通信错误！" + ex.Message);
            }
        }
        /// <summary>
        /// 处理接收的校准数据
        /// </summary>
        /// <param name="bData"></param>
        private void ReadACDData(byte[] bData)
        {
            // Looks in bData for one valid eight-byte reply to the last request and, on success,
            // stores its four payload bytes and sends the next step. A full ADC read takes four
            // rounds: replies 0x71 and 0x72 fill iADCBase[0..3] and [4..7], and 0x73 and 0x74 fill
            // iADC[0..3] and [4..7]. When no valid frame is found, the request in bsnd is sent
            // again.
            try
            {
                bool bOK = false;
                byte[] bTemp = new byte[8];
                string str = "";
                // The bound keeps i + 7 inside bData: a 12-byte buffer is checked at offsets 0 to
                // 4, and a buffer shorter than 8 bytes is never searched, which leads to a resend.
                for (int i = 0; i < bData.Length - 7; i++)
                {
                    str = "";
                    // A frame must start with 0xAA and repeat the command byte of the request in
                    // bsnd; the first such frame that passes CheckData is used and the search
                    // stops.
                    if (bData[i] == 0xaa && bData[i + 1] == bsnd[1])
                    {
                        for (int j = 0; j < 8; j++)
                        {
                            bTemp[j] = bData[i + j];
                            str += string.Format("{0:X2}", bTemp[j]);
                        }
                        if (CheckData(bTemp))
                        {
                            bOK = true;
                            break;
                        }
                    }
                }
                if (bOK)
                {
                    // A valid frame with any other command byte changes nothing: no data is stored
                    // and no further request or resend is made.
                    switch (bTemp[1])
                    {
                        case 0x71:
                            // Each payload byte is one channel value from 0 to 255, with bytes 2
                            // to 5 giving four channels per reply.
                            iADCBase[0] = bTemp[2];
                            iADCBase[1] = bTemp[3];
                            iADCBase[2] = bTemp[4];
                            iADCBase[3] = bTemp[5];
                            // Asks for step 2; steps 3 and 4 follow in the same way from the 0x72
                            // and 0x73 replies.
                            ReadSignalAmplitude(2);
                            break;
                        case 0x72:
                            iADCBase[4] = bTemp[2];
                            iADCBase[5] = bTemp[3];
                            iADCBase[6] = bTemp[4];
                            iADCBase[7] = bTemp[5];
                            ReadSignalAmplitude(3);
                            break;
                        case 0x73:
                            iADC[0] = bTemp[2];
                            iADC[1] = bTemp[3];
                            iADC[2] = bTemp[4];
                            iADC[3] = bTemp[5];
                            ReadSignalAmplitude(4);
                            break;
                        case 0x74:
                            iADC[4] = bTemp[2];
                            iADC[5] = bTemp[3];
                            iADC[6] = bTemp[4];
                            iADC[7] = bTemp[5];
                            // Last reply: the exchange returns to mode 2, and bReadAdcDone marks
                            // both arrays as complete.
                            iCommunictionMode = 2;
                            bReadAdcDone = true;
                            InitTools();
                            break;
                    }
                }
                else
                {
                    // Retry path: after 5 ms, unread input is dropped so the next search starts
                    // clean, and the unchanged bsnd is written again; iSendCount grows by one per
                    // retry and is reset by each request method in this file.
                    System.Threading.Thread.Sleep(5);
                    serialPort1.DiscardInBuffer();
                    serialPort1.Write(bsnd, 0, 8);
                    iSendCount++;
                }
            }
            catch
            {
                // Any exception, such as a closed port on resend, ends the exchange in mode 0 and
                // shows an error.
                iCommunictionMode = 0;
                InitTools();
                MessageBox.Show("读取信号幅值异常！");
            }
        }
        /// <summary>
        /// Begins the four-round ADC read: mode 7 is set before the step-1 request is sent, and
        /// ReadACDData carries the sequence on and finally restores mode 2.
        /// </summary>
        public void StartReadADC()
        {
            try
            {
                iCommunictionMode = 7;
                ReadSignalAmplitude(1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取ADC错误！" + ex.Message);
            }
        }
        #endregion
    }
}
