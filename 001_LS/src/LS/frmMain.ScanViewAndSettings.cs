/*
 * Draws the scan view for the device and builds the short serial commands sent to it, and it also
 * saves and loads the project and the admin settings. The drawing methods all use psScan, the
 * origin iScanCenterX/iScanCenterY and a pixel scale dRatio that each of them works out the same
 * way. ScanDrawBackground lays down the grid and the range pies, and ScanDrawAllField and
 * ScanDrawRealdata draw on top of them, so the background must be painted first. Each command
 * method builds a six-byte frame, copies it into the shared buffer bsnd, appends a two-byte
 * checksum from ps.DoCheckSum and writes eight bytes to serialPort1. WndProc shuts communication
 * down when the device port is removed, and ResetZeroPoint places the main view origin according
 * to the rotation angle.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections;
using System.IO.Ports;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;

namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Sets the global angle resolution before InitializeComponent runs, so the value is
        /// already in place while the controls are set up.
        /// </summary>
        public frmMain()
        {
            Program.dAngleResolution = 0.5;
            InitializeComponent();

            #region 初始化串口和配置文件
                // Field initializers run before this body, so ps already exists when the device
                // type is copied into it; afterwards both the form and ps hold 0xaa.
                iDeviceType = 0xaa;
                ps.iDeviceType = iDeviceType;
            #endregion
        }


        /// <summary>
        /// Sixteen FieldSet instances, fs1 to fs16, are created with the form; a second group of
        /// sixteen, fsc1 to fsc16, follows.
        /// </summary>
        FieldSet fs1 = new FieldSet();
        FieldSet fs2 = new FieldSet();
        FieldSet fs3 = new FieldSet();
        FieldSet fs4 = new FieldSet();
        FieldSet fs5 = new FieldSet();
        FieldSet fs6 = new FieldSet();
        FieldSet fs7 = new FieldSet();
        FieldSet fs8 = new FieldSet();
        FieldSet fs9 = new FieldSet();
        FieldSet fs10 = new FieldSet();
        FieldSet fs11 = new FieldSet();
        FieldSet fs12 = new FieldSet();
        FieldSet fs13 = new FieldSet();
        FieldSet fs14 = new FieldSet();
        FieldSet fs15 = new FieldSet();
        FieldSet fs16 = new FieldSet();

        FieldSet fsc1 = new FieldSet();
        FieldSet fsc2 = new FieldSet();
        FieldSet fsc3 = new FieldSet();
        FieldSet fsc4 = new FieldSet();
        FieldSet fsc5 = new FieldSet();
        FieldSet fsc6 = new FieldSet();
        FieldSet fsc7 = new FieldSet();
        FieldSet fsc8 = new FieldSet();
        FieldSet fsc9 = new FieldSet();
        FieldSet fsc10 = new FieldSet();
        FieldSet fsc11 = new FieldSet();
        FieldSet fsc12 = new FieldSet();
        FieldSet fsc13 = new FieldSet();
        FieldSet fsc14 = new FieldSet();
        FieldSet fsc15 = new FieldSet();
        FieldSet fsc16 = new FieldSet();

        private PointF[] pts = new PointF[Program.iPointCount]; //记录实时区域的点坐标
        private int[] iValR = new int[1026 + 32];//读取阈值，读取固件信息使用； 

        private bool bHaveRead = false;  //判断串口之前发送的指令是否读取到设备的反馈
        public bool bCancel = false;    //如果进度条被取消，系统会采取相应措施
        private frmProgress myProcessBar = null;    //进度条控件

        //进度条操作需要用到的委托
        delegate bool IncreaseHandle(int nValue);
        delegate void ChangeTitleHandle(string strTitle);
        private IncreaseHandle myIncrease = null;
        private ChangeTitleHandle myChange = null;

        private string strTitle = "";   //进度条进度提示标题
        public string strContent = "";  //进度条进度提示内容
        public string strTranslateResult = ""; //翻词出错输出日志

        private int iProgressValue = 0;     //进度条进度值
        private int iCurSendOrRecOrder = 0; //当前进行的是发送还是接受的操作 0为发送 1为接受 2为sniffer 3为初始化 4为安全选项 9为communication 10为communication的翻词 5是基础参数包含读发两个步骤 6是关联输入 7是输出测试包含发送和接收 8为读写区域数据

        //进度条状态
        public bool bDone = false;
        public bool bShow = false;

        //同步锁--读取发射管个数
        public object obSyn = new object();
        //读取发射管个数是否完成
        public bool bReadAdcDone = false;

        /// <summary>
        /// Pixel origin of the scan view; the grid lines, range pies and converted points are all
        /// placed relative to it. Both values start at 0, which puts the origin at the top-left
        /// corner until something sets them.
        /// </summary>
        int iScanCenterX = 0;
        int iScanCenterY = 0;

        private string strUser = "操作员";
        private string strPwd = "";
        public int iDeviceType = 0xaa;
        public int iOperateMode = 0;
        private bool bSaved = true;
        /// <summary>
        /// Full path of CurrentProject.ini in the application's startup folder, fixed when the form
        /// is created.
        /// </summary>
        private string strProjectFile = Application.StartupPath + "\\CurrentProject.ini";
        private string strApplication = "Dratavex200";
        private string strDeviceName = "Dratavex200";
        private string strUserName = "";
        private string strCurDevName = "";
        private string strCurDevType = "";
        private string strCurDevDescription = "";
        /// <summary>
        /// Shared transmit buffer of 1086 bytes; the command methods here overwrite only bytes 0 to
        /// 7 and write exactly those eight bytes.
        /// </summary>
        private byte[] bsnd = new byte[1086];
        /// <summary>
        /// Origin of the main picture box view, set by ResetZeroPoint from iRotateAngle.
        /// </summary>
        private float iCenterX = 0;
        private float iCenterY = 0;
        private bool bMoveOutOfBoundary = false;
        private PointF pCurrentSelectPoint = new PointF();
        private int iCurrentSelectPointId = 0;
        private int iLeft = 0;
        private int iRight = 0;
        private bool bFirstMove = true;
        public int iToolType = -1;
        public PointF[] pAlarmField = new PointF[Program.iPointCount];
        private PointF[] pAlarmAll = new PointF[Program.iPointCount];
        public int iFieldSelected = 0;
        public PointF[] pProtectField = new PointF[Program.iPointCount];
        public PointF[] pProtectAll = new PointF[Program.iPointCount];
        public PointF[] pProtectZone3 = new PointF[Program.iPointCount];
        public PointF[] pProtectZone3All = new PointF[Program.iPointCount];
        private PointF pStart = PointF.Empty;
        private int iNoStart = 0;
        private PointF pEnd = PointF.Empty;
        private int iNoEnd = 0;
        private PointF pPieStart = Point.Empty;
        private PointF pPieEnd = Point.Empty;
        private int iRadiusTmp = 0;
        private PointF pMoveStart = PointF.Empty;
        /// <summary>
        /// View rotation in degrees; ResetZeroPoint handles 0, 90, -90 and 180, and
        /// ScanDrawBackground adds it to the start angle of the filled center pie.
        /// </summary>
        private int iRotateAngle = 0;
        public bool bPointsEdited = false;
        private RectangleF recSelected = new Rectangle();
        private PointF pSelRectLeft = PointF.Empty;
        /// <summary>
        /// Physical points read by ScanDrawRealdata; an entry whose converted screen point is empty
        /// is left out of the live outline.
        /// </summary>
        private PointF[] ptsReal = new PointF[Program.iPointCount];
        private int[] iRealData = new int[Program.iPointCount];
        private PointF[] ptsScan = new PointF[Program.iPointCount];
        private PointF[] ptsScanScreen = new PointF[Program.iPointCount];
        private int[] iScanData = new int[Program.iPointCount];
        private bool bProtect1Shade = false;
        private bool bProtect2Shade = false;
        private bool bProtect3Shade = false;
        private bool bPowerON = false;
        private bool bOn = false;
        private bool bOff = false;
        private bool bAlarm = false;
        private bool bRst = false;
        private bool bNoZone = false;
        private bool bZone1 = false;
        private bool bZone2 = false;
        private bool bZone3 = false;
        private bool bZone4 = false;
        private bool bZone5 = false;
        private bool bZone6 = false;
        private bool bZone7 = false;
        private bool bZone8 = false;
        private bool bZone9 = false;
        private bool bZone10 = false;
        private bool bZone11 = false;
        private bool bZone12 = false;
        private bool bZone13 = false;
        private bool bZone14 = false;
        private bool bZone15 = false;
        private bool bZone16 = false;
        private bool bOSSDerr = false;
        private bool bCommunicating = false;
        private bool bConfig = false;
        private bool bEDMerr = false;
        private bool bSystemErr = false;
        private bool bDirty = false;
        public bool bUsbOut = false;
        public bool bOverTime = false;
        private int iShowNumber = 0;
        private int UpLine = 0;
        private int BottomLine = 0;
        private int LeftLine = 0;
        private int RightLine = 0;
        private bool bGetttingRealtime = false;
        private int iSendCount = 0;
        private int iTimesToBreak = 0;
        private int iCount = 0;
        public int[] iADCBase = new int[8];
        public int[] iADC = new int[8];
        private bool bReadADCFinished = false;
        public ArrayList alSelected = new ArrayList();
        private ArrayList alCopied = new ArrayList();
        /// <summary>
        /// ps is the project that SaveToFile writes and whose DoCheckSum and settings feed the
        /// serial commands; psScan is a separate project that supplies the grid, range and field
        /// data for the scan view.
        /// </summary>
        public ProjectSerialize ps = new ProjectSerialize();
        private ProjectSerialize psOpenFile = new ProjectSerialize();
        private ProjectSerialize psImportBoundary = new ProjectSerialize();
        private ProjectSerialize psScan = new ProjectSerialize();
        private ProjectSerialize psUpdate = new ProjectSerialize();
        private double dAngel = 0;
        private double dScale = 40;
        private string strfile = "";
        public ArrayList alEdit1 = new ArrayList();
        public ArrayList alEdit2 = new ArrayList();
        public ArrayList alEdit3 = new ArrayList();
        public ArrayList alEdit4 = new ArrayList();
        public ArrayList alEdit5 = new ArrayList();
        public ArrayList alEdit6 = new ArrayList();
        public ArrayList alEdit7 = new ArrayList();
        public ArrayList alEdit8 = new ArrayList();
        public ArrayList alEdit9 = new ArrayList();
        public ArrayList alEdit10 = new ArrayList();
        public ArrayList alEdit11 = new ArrayList();
        public ArrayList alEdit12 = new ArrayList();
        public ArrayList alEdit13 = new ArrayList();
        public ArrayList alEdit14 = new ArrayList();
        public ArrayList alEdit15 = new ArrayList();
        public ArrayList alEdit16 = new ArrayList();
        public int iCurrentStep1 = 0;
        public int iCurrentStep2 = 0;
        public int iCurrentStep3 = 0;
        public int iCurrentStep4 = 0;
        public int iCurrentStep5 = 0;
        public int iCurrentStep6 = 0;
        public int iCurrentStep7 = 0;
        public int iCurrentStep8 = 0;
        public int iCurrentStep9 = 0;
        public int iCurrentStep10 = 0;
        public int iCurrentStep11 = 0;
        public int iCurrentStep12 = 0;
        public int iCurrentStep13 = 0;
        public int iCurrentStep14 = 0;
        public int iCurrentStep15 = 0;
        public int iCurrentStep16 = 0;
        public int iCurrentFieldSet = 0;
        /// <summary>
        /// Index into psScan.alFieldSets of the field set that ScanDrawAllField paints; -1 makes
        /// that method draw nothing.
        /// </summary>
        public int iCurrentMachineActiveFieldSet = 0;
        public FieldSet fsCurrent = new FieldSet();
        private int iShowAllPoints = 1;
        private bool bMovePoint = false;
        private bool bScanDraw = false;
        private bool bCommReady = false;
        /// <summary>
        /// WndProc sets this back to 0 when the device port is removed.
        /// </summary>
        public int iCommunictionMode = 0;
        /// <summary>
        /// Written to cfg.bin by Savefile and replaced by loadfromfile.
        /// </summary>
        public Adminuser aduser = new Adminuser();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Paints the scan view background: a labelled grid around the origin, a filled center pie,
        /// range outlines chosen by device type and operating mode, and a light gray outer circle.
        /// All physical radii become pixels by dividing by dRatio.
        /// </summary>
        private void ScanDrawBackground(Graphics g, PictureBox pic)
        {
            try
            {
                int iWidth = pic.Width;
                int iHeight = pic.Height;
                Pen MyGridPen = new Pen(Brushes.Gray);

                // Both operands are integers, so the division truncates before the result becomes
                // a double. With iGridWidthReal 50 and iGridWidth 40 this gives 5000 / 40 = 125,
                // and a physical radius of 200000 then spans 200000 / 125 = 1600 pixels. A zero
                // iGridWidth throws here and ends in the catch message.
                double dRatio = psScan.iGridWidthReal * 100 / psScan.iGridWidth;

                // Draws 100 lines on each side of the origin in both directions, iGridWidth pixels
                // apart, each labelled i * iGridWidthReal; GDI+ clips any line that falls outside
                // the picture box. At i = 0 the horizontal and vertical lines through the origin
                // are each drawn twice.
                for (int i = 0; i < 100; i++)
                {
                    //水平光标
                    g.DrawLine(MyGridPen, 0, iScanCenterY + i * psScan.iGridWidth, pic.Width, iScanCenterY + i * psScan.iGridWidth);//中点右
                    // Horizontal-line labels sit on the vertical axis at x = iScanCenterX, one
                    // above and one below the origin for each i.
                    g.DrawString((i * psScan.iGridWidthReal).ToString(), this.Font, Brushes.Gray, iScanCenterX, iScanCenterY + i * psScan.iGridWidth);

                    g.DrawLine(MyGridPen, 0, iScanCenterY - i * psScan.iGridWidth, pic.Width, iScanCenterY - i * psScan.iGridWidth);//中点左
                    g.DrawString((i * psScan.iGridWidthReal).ToString(), this.Font, Brushes.Gray, iScanCenterX, iScanCenterY - i * psScan.iGridWidth);

                    //垂直光标
                    g.DrawLine(MyGridPen, iScanCenterX + i * psScan.iGridWidth, 0, iScanCenterX + i * psScan.iGridWidth, iHeight);//中点上
                    // Vertical-line labels sit 2 pixels below the origin; labels to the right use
                    // psScan.colorGrid and labels to the left use ps.colorGrid.
                    g.DrawString((i * psScan.iGridWidthReal).ToString(), this.Font, new SolidBrush(psScan.colorGrid), iScanCenterX + i * psScan.iGridWidth, iScanCenterY + 2);

                    g.DrawLine(MyGridPen, iScanCenterX - i * psScan.iGridWidth, 0, iScanCenterX - i * psScan.iGridWidth, iHeight);//中点下
                    g.DrawString((i * psScan.iGridWidthReal).ToString(), this.Font, new SolidBrush(ps.colorGrid), iScanCenterX - i * psScan.iGridWidth, iScanCenterY + 2);
                }
                //中心点附近5个点半径范围变为灰色
                int iSize = 5 * psScan.iGridWidth / psScan.iGridWidthReal;
                // iSize is five grid units converted to pixels with integer division. For example,
                // iGridWidth 40 and iGridWidthReal 50 give 200 / 50 = 4, so rect is an 8-pixel
                // square around the origin; a result of 0 skips the fill below.
                Rectangle rect = new Rectangle(iScanCenterX - iSize, iScanCenterY - iSize, iSize * 2, iSize * 2);
                // A zero start or end angle counts as unset and is replaced, giving a span from
                // -45 to 225 degrees, which is 270 degrees wide. This writes to psScan itself, so
                // anything that reads it later sees these defaults.
                if (psScan.dEnd == 0)
                    psScan.dEnd = 225;
                if (psScan.dStart == 0)
                    psScan.dStart = -45;

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                // The center pie is half transparent and takes its color from ps rather than
                // psScan. It starts at 135 degrees plus iRotateAngle and sweeps 270 degrees, so at
                // angle 0 it leaves out the 90-degree wedge below the origin, because GDI+ angles
                // run clockwise from the positive x axis.
                Color color = Color.FromArgb(128, ps.colorGrid);
                SolidBrush brushTemp = new SolidBrush(color);
                if (iSize > 0)
                    g.FillPie(brushTemp, rect, 135 + iRotateAngle, 270);

                // Every branch below assigns rectf again before drawing with it.
                RectangleF rectf = new RectangleF(iScanCenterX - 1500, iScanCenterY - 1500, 3000, 3000);
                color = Color.FromArgb(128, Color.LightGray);
                brushTemp = new SolidBrush(color);
                // Device type 0 always draws a dark red outline of radius 100000. Mode 0 adds an
                // orange one at 200000, and mode 2 adds orange at 200000 and yellow at 300000.
                // Device type 1 draws dark red at 30000 and, in mode 0, orange at 60000. These
                // outlines all start at a fixed 135 degrees and are not rotated by iRotateAngle.
                if (psScan.iDeviceType == 0) //两区
                {
                    if (psScan.iOperateMode == 0) //两区
                    {
                        rectf = new RectangleF((float)(iScanCenterX - 200000 / dRatio), (float)(iScanCenterY - 200000 / dRatio), (float)(400000 / dRatio), (float)(400000 / dRatio));
                        g.DrawPie(Pens.DarkOrange, rectf, 135, 270);
                    }
                    else if (psScan.iOperateMode == 2) //三区
                    {
                        rectf = new RectangleF((float)(iScanCenterX - 200000 / dRatio), (float)(iScanCenterY - 200000 / dRatio), (float)(400000 / dRatio), (float)(400000 / dRatio));
                        g.DrawPie(Pens.DarkOrange, rectf, 135, 270);
                        rectf = new RectangleF((float)(iScanCenterX - 300000 / dRatio), (float)(iScanCenterY - 300000 / dRatio), (float)(600000 / dRatio), (float)(600000 / dRatio));
                        g.DrawPie(Pens.Yellow, rectf, 135, 270);
                    }
                    rectf = new RectangleF((float)(iScanCenterX - 100000 / dRatio), (float)(iScanCenterY - 100000 / dRatio), (float)(200000 / dRatio), (float)(200000 / dRatio));
                    g.DrawPie(Pens.DarkRed, rectf, 135, 270);
                }
                else if (psScan.iDeviceType == 1) //单区
                {
                    if (psScan.iOperateMode == 0) //Zone1
                    {
                        rectf = new RectangleF((float)(iScanCenterX - 60000 / dRatio), (float)(iScanCenterY - 60000 / dRatio), (float)(120000 / dRatio), (float)(120000 / dRatio));
                        g.DrawPie(Pens.DarkOrange, rectf, 135, 270);
                    }
                    rectf = new RectangleF((float)(iScanCenterX - 30000 / dRatio), (float)(iScanCenterY - 30000 / dRatio), (float)(60000 / dRatio), (float)(60000 / dRatio));
                    g.DrawPie(Pens.DarkRed, rectf, 135, 270);
                }
                // Outlines a light gray circle of radius 1000000 / dRatio and fills the wedge from
                // 45 to 135 degrees. That wedge is the part below the origin that the 270-degree
                // pies leave out.
                rectf = new RectangleF((float)(iScanCenterX - 1000000 / dRatio), (float)(iScanCenterY - 1000000 / dRatio), (float)(2000000 / dRatio), (float)(2000000 / dRatio));
                g.FillPie(Brushes.LightGray, (float)(iScanCenterX - 1000000 / dRatio), (float)(iScanCenterY - 1000000 / dRatio), (float)(2000000 / dRatio), (float)(2000000 / dRatio), 45f, 90f);
                g.DrawEllipse(Pens.LightGray, rectf);
            }
            catch (Exception)
            {
                // Any drawing failure, including division by a zero grid width, ends here as a
                // message box and is not passed on.
                MessageBox.Show("背景绘制出错！");
            }
        }

        /// <summary>
        /// Fills up to three zones of the active field set as half-transparent polygons fanned out
        /// from the scan origin. Each zone's points are walked in index order. A non-empty point
        /// joins a primary list until its index is 360 or more past the last point accepted; that
        /// point and every later one go to a secondary list instead. For example, points at 10 to
        /// 100 and 500 to 520 put 10 to 100 in the primary list, and then 500 - 100 = 400 sends the
        /// rest to the secondary list.
        /// </summary>
        private void ScanDrawAllField(Graphics g)
        {
            try
            {
                Color color;
                SolidBrush brushTemp;
                ArrayList ptsP1 = new ArrayList();
                ArrayList ptsP2 = new ArrayList();
                ArrayList ptsP3 = new ArrayList();
                ArrayList ptsA1 = new ArrayList();
                ArrayList ptsA2 = new ArrayList();
                ArrayList ptsA3 = new ArrayList();
                // Every list starts with the origin, so each polygon closes through the scan
                // center and is drawn only when it has at least one more point (count above 1).
                ptsP1.Add(new PointF(iScanCenterX, iScanCenterY));
                ptsP2.Add(new PointF(iScanCenterX, iScanCenterY));
                ptsP3.Add(new PointF(iScanCenterX, iScanCenterY));
                ptsA1.Add(new PointF(iScanCenterX, iScanCenterY));
                ptsA2.Add(new PointF(iScanCenterX, iScanCenterY));
                ptsA3.Add(new PointF(iScanCenterX, iScanCenterY));
                //防止起点与终点不闭合
                int iPreIndexP1 = -1;
                int iPreIndexP2 = -1;
                int iPreIndexP3 = -1;
                //Flag
                bool bPlotFinished1 = false;  //意味着记录前面那一段的时候会连贯输出，不会闭合
                bool bPlotFinished2 = false;
                bool bPlotFinished3 = false;
                // Uses the same truncating integer formula as ScanDrawBackground, so zone points
                // line up with the grid.
                double dRatio = psScan.iGridWidthReal * 100 / psScan.iGridWidth;
                FieldSet fs;
                // Any index other than -1 must exist in psScan.alFieldSets; otherwise the
                // exception is swallowed by the empty catch and nothing is drawn.
                if (iCurrentMachineActiveFieldSet != -1)
                    fs = (FieldSet)psScan.alFieldSets[iCurrentMachineActiveFieldSet];
                else
                    return;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    //---------------------
                    //数据处理，把点依次放在一个类中，计算出来的点不会是连续的
                    //---------------------
                    if (!fs.pfProtectZone1[i].IsEmpty)
                    {
                        // Once bPlotFinished1 is set it stays set for the rest of this call, so
                        // every later point goes to the secondary list, even points close
                        // together.
                        if (bPlotFinished1 == false)
                        {
                            if (iPreIndexP1 == -1)
                            {
                                iPreIndexP1 = i;
                                // The first non-empty point of a zone starts the primary run
                                // whatever its index.
                                ptsP1.Add(PhysicsToScreen(fs.pfProtectZone1[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                            else if (i - iPreIndexP1 < 360)//满足这样的连续条件
                            {
                                iPreIndexP1 = i;
                                ptsP1.Add(PhysicsToScreen(fs.pfProtectZone1[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                            else //同属于一个区域，但之前的点不能再输出了
                            {
                                bPlotFinished1 = true;//本次后面的数据不再属于这个区域
                                ptsA1.Add(PhysicsToScreen(fs.pfProtectZone1[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                        }
                        else//switch 0，表示终止记录之前的点，但存到另外一个array
                        {
                            ptsA1.Add(PhysicsToScreen(fs.pfProtectZone1[i], dRatio, iScanCenterX, iScanCenterY));
                        }
                    }
                    if (!fs.pfProtectZone2[i].IsEmpty)
                    {
                        if (bPlotFinished2 == false)
                        {
                            if (iPreIndexP2 == -1)
                            {
                                iPreIndexP2 = i;
                                ptsP2.Add(PhysicsToScreen(fs.pfProtectZone2[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                            else if (i - iPreIndexP2 < 360)//满足这样的连续条件
                            {
                                iPreIndexP2 = i;
                                ptsP2.Add(PhysicsToScreen(fs.pfProtectZone2[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                            else //同属于一个区域，但之前的点不能再输出了
                            {
                                bPlotFinished2 = true;//本次后面的数据不再属于这个区域
                                ptsA2.Add(PhysicsToScreen(fs.pfProtectZone2[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                        }
                        else//switch 0，表示终止记录之前的点，但存到另外一个array
                        {
                            ptsA2.Add(PhysicsToScreen(fs.pfProtectZone2[i], dRatio, iScanCenterX, iScanCenterY));
                        }
                    }
                    if (!fs.pfProtectZone3[i].IsEmpty)
                    {
                        if (bPlotFinished3 == false)
                        {
                            if (iPreIndexP3 == -1)
                            {
                                iPreIndexP3 = i;
                                ptsP3.Add(PhysicsToScreen(fs.pfProtectZone3[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                            else if (i - iPreIndexP3 < 360)//满足这样的连续条件
                            {
                                iPreIndexP3 = i;
                                ptsP3.Add(PhysicsToScreen(fs.pfProtectZone3[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                            else //同属于一个区域，但之前的点不能再输出了
                            {
                                bPlotFinished3 = true;//本次后面的数据不再属于这个区域
                                ptsA3.Add(PhysicsToScreen(fs.pfProtectZone3[i], dRatio, iScanCenterX, iScanCenterY));
                            }
                        }
                        else//switch 0，表示终止记录之前的点，但存到另外一个array
                        {
                            ptsA3.Add(PhysicsToScreen(fs.pfProtectZone3[i], dRatio, iScanCenterX, iScanCenterY));
                        }
                    }
                }

                //------------------
                //绘制采样点
                //------------------
                int iCountP1 = ptsP1.Count;
                int iCountP2 = ptsP2.Count;
                int iCountP3 = ptsP3.Count;
                int iCountA1 = ptsA1.Count;
                int iCountA2 = ptsA2.Count;
                int iCountA3 = ptsA3.Count;

                // ArrayList holds boxed PointF values, so they are copied into typed arrays for
                // DrawPolygon and FillPolygon.
                PointF[] ptP1 = new PointF[iCountP1];
                PointF[] ptP2 = new PointF[iCountP2];
                PointF[] ptP3 = new PointF[iCountP3];
                PointF[] ptA1 = new PointF[iCountA1];
                PointF[] ptA2 = new PointF[iCountA2];
                PointF[] ptA3 = new PointF[iCountA3];

                for (int i = 0; i < iCountP1; i++)
                {
                    ptP1[i] = (PointF)ptsP1[i];
                }
                for (int i = 0; i < iCountA1; i++)
                {
                    ptA1[i] = (PointF)ptsA1[i];
                }
                for (int i = 0; i < iCountP2; i++)
                {
                    ptP2[i] = (PointF)ptsP2[i];
                }
                for (int i = 0; i < iCountA2; i++)
                {
                    ptA2[i] = (PointF)ptsA2[i];
                }
                for (int i = 0; i < iCountP3; i++)
                {
                    ptP3[i] = (PointF)ptsP3[i];
                }
                for (int i = 0; i < iCountA3; i++)
                {
                    ptA3[i] = (PointF)ptsA3[i];
                }

                // Zones are painted from the third to the first, so where they overlap the first
                // zone ends up on top. Each is outlined in dark gray and filled at alpha 128.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                //---------------------
                //绘制警告区域
                //---------------------
                if (iCountP3 > 1 && psScan.iOperateMode > 1)
                {
                    // Zone 3 is drawn only when iOperateMode is above 1: yellow in mode 2 and dark
                    // red in any higher mode.
                    g.DrawPolygon(Pens.DarkGray, ptP3);
                    if (psScan.iOperateMode == 2)
                    {
                        color = Color.FromArgb(128, Color.Yellow);
                        brushTemp = new SolidBrush(color);
                    }
                    else
                    {
                        color = Color.FromArgb(128, Color.DarkRed);
                        brushTemp = new SolidBrush(color);
                    }
                    g.FillPolygon(brushTemp, ptP3);
                }
                if (iCountA3 > 1 && psScan.iOperateMode > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, ptA3);
                    if (psScan.iOperateMode == 2)
                    {
                        color = Color.FromArgb(128, Color.Yellow);
                        brushTemp = new SolidBrush(color);
                    }
                    else
                    {
                        color = Color.FromArgb(128, Color.DarkRed);
                        brushTemp = new SolidBrush(color);
                    }
                    g.FillPolygon(brushTemp, ptA3);
                }
                //---------------------
                //绘制保护区域
                //---------------------
                if (iCountP2 > 1)
                {
                    // Zone 2 is drawn in every mode: orange in modes 0 and 2, dark red otherwise.
                    g.DrawPolygon(Pens.DarkGray, ptP2);
                    if (psScan.iOperateMode == 0 || psScan.iOperateMode == 2)
                    {
                        color = Color.FromArgb(128, Color.DarkOrange);
                        brushTemp = new SolidBrush(color);
                    }
                    else
                    {
                        color = Color.FromArgb(128, Color.DarkRed);
                        brushTemp = new SolidBrush(color);
                    }
                    g.FillPolygon(brushTemp, ptP2);
                }
                if (iCountA2 > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, ptA2);
                    if (psScan.iOperateMode == 0 || psScan.iOperateMode == 2)
                    {
                        color = Color.FromArgb(128, Color.DarkOrange);
                        brushTemp = new SolidBrush(color);
                    }
                    else
                    {
                        color = Color.FromArgb(128, Color.DarkRed);
                        brushTemp = new SolidBrush(color);
                    }
                    g.FillPolygon(brushTemp, ptA2);
                }

                //---------------------
                //绘制设置库的区域
                //---------------------
                if (iCountP1 > 1)
                {
                    // Zone 1 is always dark red, whatever the mode.
                    g.DrawPolygon(Pens.DarkGray, ptP1);
                    color = Color.FromArgb(128, Color.DarkRed);
                    brushTemp = new SolidBrush(color);
                    g.FillPolygon(brushTemp, ptP1);
                }
                if (iCountA1 > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, ptA1);
                    color = Color.FromArgb(128, Color.DarkRed);
                    brushTemp = new SolidBrush(color);
                    g.FillPolygon(brushTemp, ptA1);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Draws the live points as one cyan polygon fanned out from the scan origin. It reads the
        /// ptsReal field, converts each entry with the shared dRatio, and skips any entry whose
        /// screen point is empty (both coordinates 0).
        /// </summary>
        private void ScanDrawRealdata(PointF[] pts, Graphics g)
        {
            try
            {
                double dRatio = psScan.iGridWidthReal * 100 / psScan.iGridWidth;
                PointF[] ptsR = new PointF[Program.iPointCount];
                ArrayList alPtsR = new ArrayList();
                alPtsR.Add(new PointF(iScanCenterX, iScanCenterY));
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    ptsR[i] = PhysicsToScreen(ptsReal[i], dRatio, iScanCenterX, iScanCenterY);
                    if (!ptsR[i].IsEmpty)
                        alPtsR.Add(ptsR[i]);
                }
                // This local iCount hides the iCount field that the command senders reset; only
                // the local is used here.
                int iCount = alPtsR.Count;
                // If every point was empty, only the origin is left and no polygon is drawn.
                if (iCount < 2)
                    return;
                PointF[] pts1 = new PointF[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    pts1[i] = (PointF)alPtsR[i];
                }
                g.DrawPolygon(Pens.Cyan, pts1);
            }
            catch (Exception)
            {
                MessageBox.Show("选择点绘制错误！");
            }
        }

        #region 保存数据相关
        /// <summary>
        /// Writes the whole ps project with BinaryFormatter, replacing any existing file; an empty
        /// path does nothing and leaves bSaved unchanged. There is no try block, so I/O or
        /// serialization errors reach the caller, and bSaved is set only after a write completes.
        /// </summary>
        private void SaveToFile(string strf)
        {
            if (strf != "")
            {
                FileStream fs = new FileStream(strf, FileMode.Create, FileAccess.Write, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, ps);
                fs.Close();
                bSaved = true;
            }
        }
        #endregion

        //选择运算
        public void ResetSelect(int id, PointF pSel)
        {
            // Replaces any existing selection with a single entry holding the given id and point.
            alSelected.Clear();
            Selectedpoint spt = new Selectedpoint();
            spt.id = id;
            spt.p = pSel;
            alSelected.Add(spt);
        }

        #region 检查USB拔插
        /// <summary>
        /// Watches device-change messages for removal of the serial device in use. The shutdown
        /// runs only for a port-type broadcast whose name equals strRadarSerialPortName, and every
        /// message, handled or not, is still passed to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == LS.frmMain.WM_DEVICE_CHANGE)   // WM_DEVICECHANGE
            {
                switch (m.WParam.ToInt32())
                {
                    case DBT_DEVICE_REMOVE_COMPLETE:  // 设备已经被移除
                        // LParam points to the broadcast header that comes with the message; it is
                        // read only for the remove-complete case.
                        DEV_BROADCAST_HDR structVolume = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                        if (structVolume.dbch_devicetype == DBT_DEVTYP_PORT)
                        {
                            if (structVolume.dbcp_name == strRadarSerialPortName)
                            {
                                // The communication mode, the real-time flag and timer1 are reset
                                // before the port is closed and InitTools runs, so InitTools sees
                                // bUsbOut already true.
                                iCommunictionMode = 0;
                                bUsbOut = true;
                                bGetttingRealtime = false;
                                timer1.Enabled = false;

                                // The IsOpen check means Close is called only on a port that is
                                // still open.
                                if (serialPort1.IsOpen)
                                {
                                    serialPort1.Close();
                                }
                                InitTools();
                                MessageBox.Show("设备通讯插头被拔出！");
                            }
                        }
                        break;
                }
            }
            base.WndProc(ref m);
        }
        #endregion

        #region 检查设备是否存在
        /// <summary>
        /// Sends one eight-byte frame and reports only whether the write succeeded, not whether the
        /// device answered. Bytes 2, 4 and 5 stay 0, and the checksum of the six frame bytes goes
        /// into bytes 6 and 7 with the second checksum byte first. It also zeroes iCount,
        /// iSendCount and iTimesToBreak before sending.
        /// </summary>
        private bool SendReSet()
        {
            try
            {
                iCount = 0;
                iSendCount = 0;
                iTimesToBreak = 0;

                byte[] bSumData = new byte[2];
                byte[] bReceveData = new byte[6];

                bReceveData[0] = 0xAA;
                bReceveData[1] = 0xA2;
                bReceveData[3] = 0x00;

                // Only bytes 0 to 5 of bsnd are overwritten here; bytes 6 and 7 are set next, and
                // nothing past byte 7 is sent.
                bReceveData.CopyTo(bsnd, 0);

                bSumData = ps.DoCheckSum(bReceveData);

                bsnd[6] = bSumData[1];
                bsnd[7] = bSumData[0];

                // Pending input and output are dropped first, so bytes left from earlier traffic
                // are not mixed with the reply to this frame.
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
        #endregion

        #region 检查外部高压延迟

        /// <summary>
        /// Uses the same frame layout, counter reset and checksum byte order as SendReSet,
        /// differing only in the second byte; true again means only that the write did not throw.
        /// </summary>
        private bool ExternaltDelay()
        {
            try
            {
                iCount = 0;
                iSendCount = 0;
                iTimesToBreak = 0;

                byte[] bSumData = new byte[2];
                byte[] bReceveData = new byte[6];

                bReceveData[0] = 0xAA;
                bReceveData[1] = 0xA3;
                bReceveData[3] = 0x00;

                bReceveData.CopyTo(bsnd, 0);

                bSumData = ps.DoCheckSum(bReceveData);

                bsnd[6] = bSumData[1];
                bsnd[7] = bSumData[0];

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
        #endregion

        #region 修改扫描次数
        /// <summary>
        /// Sends the scan count from ps.resolution.iScanTtimes in byte 2. Unlike SendReSet, it
        /// stores the checksum in the order returned (first byte at bsnd[6]) and does not reset
        /// iCount. A scan count outside 0 to 255 makes Convert.ToByte throw OverflowException,
        /// which the catch turns into a false return.
        /// </summary>
        private bool SampleFrequent()
        {
            try
            {
                iSendCount = 0;
                iTimesToBreak = 0;
                
                byte[] bSumData = new byte[2];
                byte[] bReceveData = new byte[6];

                bReceveData[0] = 0xAA;
                bReceveData[1] = 0xA1;
                bReceveData[2] = System.Convert.ToByte(ps.resolution.iScanTtimes);
                bReceveData[3] = 0x00;

                bReceveData.CopyTo(bsnd, 0);

                bSumData = ps.DoCheckSum(bReceveData);

                bsnd[6] = bSumData[0];
                bsnd[7] = bSumData[1];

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
        #endregion

        #region 修改运行模式

        /// <summary>
        /// Sends the operating mode in byte 2 after remapping it with (iOperateMode + 2) % 4, so 0
        /// becomes 2, 1 becomes 3, 2 becomes 0 and 3 becomes 1. There is no try block, so a closed
        /// port or a value that Convert.ToByte rejects throws to the caller.
        /// </summary>
        private void operateMode()                  //修改运行模式
        {
            {
                iSendCount = 0;
                iTimesToBreak = 0;
               
                byte[] bSumData = new byte[2];
                byte[] bReceveData = new byte[6];
                bReceveData[0] = 0xAA;
                bReceveData[1] = 0x44;
                //当前0,1是双区；2是三区；3是单区

                bReceveData[2] = System.Convert.ToByte((ps.iOperateMode + 2) % 4);
                bReceveData.CopyTo(bsnd, 0);
                bSumData = ps.DoCheckSum(bReceveData);
                bsnd[6] = bSumData[0];
                bsnd[7] = bSumData[1];

                serialPort1.DiscardInBuffer();
                serialPort1.DiscardOutBuffer();
                serialPort1.Write(bsnd, 0, 8);
            }
        }
        #endregion
        
        #region 操作权限管理
        #region 保存当前配置文件
        /// <summary>
        /// Writes aduser to cfg.bin in the application folder, overwriting any earlier file; a
        /// failure shows a message and returns false.
        /// </summary>
        public bool Savefile()
        {
            try
            {
                FileStream fs = new FileStream(Application.StartupPath + "\\cfg.bin", FileMode.Create, FileAccess.Write, FileShare.None);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, aduser);
                fs.Close();

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("数据保存错误！");
                return false;
            }
        }
        #endregion

        #region 加载配置文件
        /// <summary>
        /// Replaces aduser with the object stored in cfg.bin. A zero-length file leaves the current
        /// aduser in place and still returns true. A missing file, or one that does not deserialize
        /// to an Adminuser, shows a message, returns false and also leaves aduser unchanged.
        /// </summary>
        public bool loadfromfile()
        {
            try
            {

                FileStream fs = new FileStream(Application.StartupPath + "\\cfg.bin", FileMode.Open, FileAccess.Read, FileShare.Read);
                if (fs.Length > 0)
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    aduser = (Adminuser)bf.Deserialize(fs);
                }
                fs.Close();

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("数据读取错误！");
                return false;
            }
        }
        #endregion
        #endregion  
        /// <summary>
        /// Places the main view origin 200 pixels in from one edge of picMain and centered along
        /// that edge. The edge depends on iRotateAngle: left for 90, right for -90, top for 180 and
        /// bottom for 0. For example, an 800 by 600 picture at angle 0 gives (400, 400). Any other
        /// angle leaves iCenterX and iCenterY as they were.
        /// </summary>
        private void ResetZeroPoint()
        {
            int iCodeNew = iRotateAngle;
            switch (iCodeNew)
            {
                case 90:
                    //左旋90
                    iCenterX = 200;
                    iCenterY = picMain.Height / 2;
                    break;
                case -90:
                    //右旋90
                    iCenterX = (picMain.Width - 200);
                    iCenterY = picMain.Height / 2;
                    break;
                case 180:
                    iCenterX = (picMain.Width / 2);
                    iCenterY = (200);
                    break;
                case 0:
                    iCenterX = (picMain.Width / 2);
                    iCenterY = picMain.Height - 200;
                    break;
                default:
                    break;
            }
        }
    }

}
