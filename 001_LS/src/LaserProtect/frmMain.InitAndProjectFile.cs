/*
 * Main form setup for a device whose fields span a 270-degree sweep. The constructor stores the
 * device type and sets the point count from the angular resolution. The Load handler builds the
 * per-angle list and a colour gradient, and the wheel handlers zoom the main and scan views.
 * NewProject and LoadProject rebuild the project object ps and then call GetConfiguration and
 * InitTools; SaveToFile, Savefile and loadfromfile persist ps or aduser with BinaryFormatter. The
 * command senders fill six bytes of the shared bsnd buffer, add a two-byte checksum from
 * ps.DoCheckSum and write eight bytes to serialPort1, while WndProc retargets or shuts down that
 * port as devices come and go.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Media;
using DraretraRadarDriver;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
namespace LaserProtect
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Field initializers run before the constructor body, so every array sized from
        /// Program.iPointCount gets the value that field held before this form's constructor
        /// recomputes it.
        /// </summary>
        private PointF[] pts = new PointF[Program.iPointCount];
        /// <summary>
        /// Its length is fixed at 1058 and does not follow Program.iPointCount.
        /// </summary>
        private int[] iValR = new int[1058];
        private string strTitle="";
        public string strContent="";
        public string strTranslateResult="";
        public object obSyn = new object();
        /// <summary>
        /// input user name
        /// </summary>
        private string strUser="操作员";
        private string strPwd = "";

        /// <summary>
        /// The constructor overwrites this with its argument. LoadProject compares project device
        /// types against 58 and 170, and 0xAA is the 170 case.
        /// </summary>
        public int iDeviceType = 0xAA;     // the dafault is 170
        /// <summary>
        /// SaveToFile sets this back to true after a successful serialization.
        /// </summary>
        private bool bSaved = true;
        /// <summary>
        /// Built once at construction from the executable's folder, so it does not follow later
        /// changes of the working directory.
        /// </summary>
        private string strProjectFile = Application.StartupPath + @"\CurrentProject.ini";  // initial file name 
        private string strCurDevName = "";
        private string strCurDevType = "";
        private string strCurDevDescription = "";
        /// <summary>
        /// Variable for Serial Send
        /// </summary>
        private byte[] bsnd = new byte[1086];   // send package data buffer
       
        private bool bFirstMove = true;

        /// <summary>
        /// viariables for construct fields and segments
        /// </summary>
        public int iToolType = -1;// -1 is not active, 0 protect fields, 1 warning fields, 2 contor segments, 3 ellipse fields
        /// <summary>
        /// Status monitor tools
        /// </summary>
        public PointF[] pAlarmField = new PointF[Program.iPointCount]; // all alarm area 
        /// <summary>
        /// Private, unlike the other zone arrays around it. LoadProject replaces it with a fresh
        /// empty array when no field set is enabled.
        /// </summary>
        private PointF[] pAlarmAll = new PointF[Program.iPointCount];  // all area to be checked, the max area
        public PointF[] pProtectField = new PointF[Program.iPointCount]; // all protect area
        public PointF[] pProtectAll = new PointF[Program.iPointCount];   // all protect area to be checked, the max area
        public PointF[] pProtectZone3 = new PointF[Program.iPointCount];  // all area3 
        public PointF[] pProtectZone3All = new PointF[Program.iPointCount];   // all area3

        /// <summary>
        /// variables for endpoint linking
        /// </summary>
        private PointF pStart = PointF.Empty;
        private PointF pEnd = PointF.Empty;
        private PointF pPieStart = Point.Empty;           // 画扇形面积时，扇形的起始半径
        private PointF pPieEnd = Point.Empty;             // 画扇形面积时，扇形的终止半径

        private PointF pMoveStart = PointF.Empty;
        private RectangleF recSelected = new Rectangle();           // selected rectangle
        private PointF pSelRectLeft = PointF.Empty;                // left concier when drawingone rectangle  

        /// <summary>
        /// These four arrays have a fixed length of 1081, independent of Program.iPointCount, so
        /// code indexing them by point number must stay below 1081.
        /// </summary>
        private PointF[] ptsReal = new PointF[1081];
        private PointF[] ptsScan = new PointF[1081];
        private int[] Intensity = new int[1081];
        private int[] iRecvScanData = new int[1081];
        /// <summary>
        /// Form1_Load fills indices 0 to 258 with the gradient; entries 259 to 269 keep the default
        /// Color value.
        /// </summary>
        private Color[] cls = new Color[270];
        /// <summary>
        /// The seven gradient stops that Form1_Load sets and interpolates between, in order.
        /// </summary>
        private Color[] clsNodes = new Color[7];
        private Color clStart = Color.Purple;
        private Color clEnd = Color.DarkRed;

        /// <summary>
        /// WndProc compares a removed port's name against this value; an empty string means no
        /// radar port is recorded.
        /// </summary>
        private string RadarSerialPortName = "";     // shared var between timer1 and timer4
        private byte[] bDeviceInfo = new byte[128];

        public int[] iADCBase = new int[8];
        public int[] iADC = new int[8];              // shared var between timer1 and timer4

        /// <summary>
        /// variables for fields of copy and paste
        /// </summary>
        public System.Collections.ArrayList alSelected = new System.Collections.ArrayList();   // shared var between timer1 and timer4
        /// <summary>
        /// Holds copied selections for pasting; an ArrayList is untyped, so readers must cast each
        /// element back to its stored type.
        /// </summary>
        private System.Collections.ArrayList alCopied = new System.Collections.ArrayList();    //shared var between timer1 and timer4

        /// <summary>
        /// serizlize and deserize file by bin
        /// </summary>
        public ProjectSerialize ps = new ProjectSerialize();
        /// <summary>
        /// LoadProject replaces this with a new instance before each load and assigns it to ps only
        /// after the checks pass, so a rejected file leaves ps untouched.
        /// </summary>
        private ProjectSerialize psOpenFile = new ProjectSerialize();     // temp psOpenfile
        private ProjectSerialize psImportBoundary = new ProjectSerialize();  // temp for import boundary
        /// <summary>
        /// shared for the out put control
        /// </summary>
        private ProjectSerialize psScan = new ProjectSerialize();             // temp object for the output package
        /// <summary>
        /// Like psScan, a separate ProjectSerialize instance, so changes to it do not touch ps.
        /// </summary>
        private ProjectSerialize psUpdate = new ProjectSerialize();             // temp object for the output package

        /// <summary>
        /// Nerwork Scan information,timer3 only used by Lidar
        /// </summary>
        private int RadarInfoPort = 30718;   // network configuration infomation
        /// <summary>
        /// Screen scale used by the main view. picMain_MouseWheel recomputes it as iGridWidthReal *
        /// 100.0 / iGridWidth; ScanDrawAllField uses its own local value instead.
        /// </summary>
        private double dScale = 40;
        private string strfile = "";

        // undo section of the file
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

        /// <summary>
        /// IP data array
        /// </summary>
        public byte[] CurrentIP = new byte[4];
        public byte[] CurrentSubNet = new byte[4];
        /// <summary>
        /// Serialized to and from cfg.bin by Savefile and loadfromfile.
        /// </summary>
        public Adminuser aduser = new Adminuser();

        /// <summary>
        /// variables for ip 
        /// </summary>
        private IPEndPoint ipReceiveEndPoint = new IPEndPoint(IPAddress.Any, 0); // used by timer 3 to receive ipinformation from the devices connected directly 
        private string[] sIpAdrToChange = { "192.168.0.9" };
        private string[] sIpSubMaskToChange = { "255.255.255.0" };  // Ip configuration 
        private string[] sIpGateWayToChange = { "192.168.0.1" };
        /// <summary>
        /// A second lock object, separate from obSyn; code locking on one does not exclude code
        /// locking on the other.
        /// </summary>
        private object oSyn = new object();

        /// <summary>
        /// construct for form with device type
        /// </summary>
        /// <param name="iDvType"></param>
        public frmMain(int iDvType)
        {

            // The designer controls must exist before anything below touches them.
            InitializeComponent();

            iDeviceType = iDvType;
            ps.iDeviceType = iDeviceType;
            // Copies the form's dProAngRes into the shared Program field so other code reads the
            // same resolution.
            Program.dProAngRes = dProAngRes;
            // Point count covers the 270-degree span inclusively: at 0.25 degrees it is 270/0.25 +
            // 1 = 1081, at 0.5 degrees it is 541. The cast truncates, so a resolution that does
            // not divide 270 evenly drops the last partial step.
            Program.iPointCount = (int)(270.0 / Program.dProAngRes + 1);

        }
        /// <summary>
        /// //On 1's complement checksums
        /// </summary>
        private void DoCheckSum()
        {
            // Builds a fixed 1622-byte test pattern, 811 pairs of 0 and 100, and sums it.
            byte[] iRay = new byte[1622];
            byte bCount;
            byte bCD;
            for (int i = 0; i < 811; i++)  // most important is that a checksum never will change from 0x0000 to 0xFFFF or vice versa when bit errors are present
            {
                iRay[2 * i] = 0;
                iRay[2 * i + 1] = 100;
            }
            bCount = 0;
            for (int i = 0; i < 1622; i++)
            {
                // bCount is a byte, so the sum wraps modulo 256: 811 * 100 = 81100, and 81100 -
                // 316 * 256 = 204.
                bCount += iRay[i];
            }
            bCD = bCount;

            byte[] wlc = new byte[2];
            wlc[1] = bCD;
            // Shifting a byte right by 8 gives 0, so wlc ends as {0, 204} for this pattern.
            wlc[0] = (byte)(bCD >> 8) ;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // User data and the tools must be initialised before the list and colours are
                // built, since InitTools resets the current scene.
                this.InitialUserData();  // 设置程序配置
                this.picMain.MouseWheel += new MouseEventHandler(this.picMain_MouseWheel); // 加载鼠标轮
                // 全局初始化配置
                InitTools();     // 重新初始化当前场景


                iVersion = 0;

                // Each column gets a third of the list width; with three columns they fill the
                // control without a horizontal scrollbar.
                for (int i = 0; i < listView1.Columns.Count; i++)
                {
                    listView1.Columns[i].Width = listView1.Width / 3;
                }

                double dScan = 0;
                // One row per point, labelled with its angle starting at -45. This uses
                // Program.dDataAngRes, not dProAngRes, so labels follow the data resolution. For
                // example, a step of 0.25 gives -45.0, -44.8, -44.5 after "0.0" rounding.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    dScan = -45 + i * Program.dDataAngRes;   //beta is -45
                    ListViewItem li = new ListViewItem(dScan.ToString("0.0"));
                    // Odd rows are shaded so adjacent angles are easy to tell apart.
                    if (i % 2 == 1) 
                    {
                        li.BackColor = Color.LightGreen;
                    }
                    li.SubItems.Add("");
                    li.SubItems.Add("");
                    this.listView1.Items.Add(li);
                }

                // 初始化颜色
                int R0 = 0, G0 = 0, B0 = 0;
                int R1 = 0, G1 = 0, B1 = 0;
                float RDis = 0, GDis = 0, BDis = 0;
                // Each of the six segments between the seven stops is split into 43 steps. The
                // loop index j runs 0 to 43 inclusive, so a segment's last colour lands on the
                // same slot as the next segment's first and is overwritten by it.
                int iPart = 43;
                int iR, iG, iB;

                this.clsNodes[0] = Color.Red;
                this.clsNodes[1] = Color.Orange;
                this.clsNodes[2] = Color.Yellow;
                this.clsNodes[3] = Color.Green;
                this.clsNodes[4] = Color.Blue;
                this.clsNodes[5] = Color.Indigo;
                this.clsNodes[6] = Color.Purple;
                // Six segments, Red to Orange through Indigo to Purple. The highest index written
                // is 5 * 43 + 43 = 258, inside the 270-entry cls array.
                for (int i = 0; i < 6; i++)
                {
                    R0 = this.clsNodes[i].R;
                    G0 = this.clsNodes[i].G;
                    B0 = this.clsNodes[i].B;

                    R1 = this.clsNodes[i + 1].R;
                    G1 = this.clsNodes[i + 1].G;
                    B1 = this.clsNodes[i + 1].B;
                    RDis = R1 - R0;
                    GDis = G1 - G0;
                    BDis = B1 - B0;
                    for (int j = 0; j <= iPart; j++)
                    {
                        // Linear interpolation with truncation toward zero. For Red (255,0,0) to
                        // Orange (255,165,0) at j = 10, green is 0 + (int)(165/43 * 10) =
                        // (int)38.37 = 38.
                        iR = R0 + (int)((RDis / iPart) * j);
                        iG = G0 + (int)((GDis / iPart) * j);
                        iB = B0 + (int)((BDis / iPart) * j);
                        this.cls[i * iPart + j] = Color.FromArgb(iR, iG, iB);
                    }
                }


            }
            catch (Exception ex)
            {
                // Any failure during setup is shown to the user and the rest of Load is skipped;
                // the form still opens.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Mouse wheel for picMain
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picMain_MouseWheel(object sender, MouseEventArgs e)
        {
            // The physical point under the cursor is kept so the view can be shifted afterwards
            // and that point stays under the mouse while zooming.
            PointF ptCenter = this.ScreenToPhysics(e.Location);  // 获取当前中心对可坐标
            if (e.Delta > 0)
            {
                // Doubling the grid width zooms out. The cap is 5000 in high-resolution mode and
                // 500 otherwise, so 400 doubled becomes 500 in normal mode.
                ps.iGridWidthReal = ps.iGridWidthReal * 2;  //   40*2=80mm
                if (Program.bHighResolution)
                {
                    if (ps.iGridWidthReal > 5000)
                        ps.iGridWidthReal = 5000;
                }
                else
                {
                    if (ps.iGridWidthReal > 500)
                        ps.iGridWidthReal = 500;
                }
            }
            else if (e.Delta < 0)
            {
                // Zooming in halves the width and then rounds down to a multiple of 5 under
                // integer division. For example, 40 goes to 20, 30 goes to 15, and 625 goes to 312
                // and then 310. A result below 5, such as 5 halved to 2 and rounded to 0, is
                // raised back to 5.
                this.ps.iGridWidthReal = this.ps.iGridWidthReal / 2;
                this.ps.iGridWidthReal = this.ps.iGridWidthReal / 5 * 5;
                // 最小放大倍数为5
                if (ps.iGridWidthReal < 5)   // 40/2=20mm
                    this.ps.iGridWidthReal = 5;
            }

            // The 100.0 literal forces floating-point division, so the scale keeps fractions.
            dScale = ps.iGridWidthReal * 100.0 / ps.iGridWidth;
            // Maps the saved physical point with the new scale and moves the centre by the gap
            // between the cursor and where that point now lands, keeping it under the mouse.
            ptCenter = this.PhysicsToScreen(ptCenter);
            this.iCenterX = this.iCenterX + e.Location.X - ptCenter.X;
            this.iCenterY = this.iCenterY + e.Location.Y - ptCenter.Y;

            this.picMain.Invalidate();
        }
        /// <summary>
        /// picScan mous wheel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picScan_MouseWheel(object sender, MouseEventArgs e)
        {
            // Same zoom steps as the main view applied to psScan, but capped at 500 whatever the
            // resolution. It does not adjust a centre or invalidate any control, so the redraw is
            // left to other code.
            if (e.Delta > 0)
            {
                psScan.iGridWidthReal = psScan.iGridWidthReal * 2;
                if (psScan.iGridWidthReal > 500)
                    psScan.iGridWidthReal = 500;
            }
            else if (e.Delta < 0)
            {
                psScan.iGridWidthReal = psScan.iGridWidthReal / 2;
                psScan.iGridWidthReal = psScan.iGridWidthReal / 5 * 5;
                // 最小放大倍数为5
                if (psScan.iGridWidthReal < 5)   // 40/2=20mm   
                    psScan.iGridWidthReal = 5;
            }
        }
        /// <summary>
        /// draw field of the scan
        /// </summary>
        /// <param name="g"></param>
        private void ScanDrawAllField(Graphics g)
        {
            try
            {
                // 绘制各区域
                double dScale = psScan.iGridWidthReal * 100 / psScan.iGridWidth;
                ArrayList pfList1 = new ArrayList();
                ArrayList pfList2 = new ArrayList();
                ArrayList pfList3 = new ArrayList();
                ArrayList plist1 = new ArrayList();
                ArrayList plist2 = new ArrayList();
                ArrayList plist3 = new ArrayList();
                // Every polygon list starts at the scan centre, so each zone is drawn as a fan
                // from the device origin. A list only yields a polygon once at least one real
                // point follows the centre.
                pfList1.Add(new PointF(iScanCenterX, iScanCenterY));
                plist1.Add(new PointF(iScanCenterX, iScanCenterY));
                pfList2.Add(new PointF(iScanCenterX, iScanCenterY));
                plist2.Add(new PointF(iScanCenterX, iScanCenterY));
                pfList3.Add(new PointF(iScanCenterX, iScanCenterY));
                plist3.Add(new PointF(iScanCenterX, iScanCenterY));
                int iPT1 = -1; int iPT2 = -1; int iPT3 = -1;
                bool bDraw1 = false; bool bDraw2 = false; bool bDraw3 = false;
                FieldSet fs;
                // With no active machine field set (-1) nothing is drawn.
                if (this.iCurrentMachineActiveFieldSet != -1)
                {
                    fs = (FieldSet)this.psScan.alFieldSets[this.iCurrentMachineActiveFieldSet];
                 }
                else
                {
                    return;
                }

                // Points equal to PointF.Empty (0,0) are skipped. For each zone, points go to the
                // first list while each new point lies less than 360 indices after the previous
                // accepted one. The first gap of 360 or more sets the zone's bDraw flag, and from
                // then on every remaining point goes to the second list. A zone can therefore
                // produce at most two polygons; shorter gaps simply join across.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // 绘制第一圈的点
                    if (!fs.pfProtectZone1[i].IsEmpty)
                    {
                        if (!bDraw1)
                        {
                            if (iPT1 == -1)
                            {
                                iPT1 = i;
                                pfList1.Add(this.PhysicsToScreen(fs.pfProtectZone1[i], dScale, iScanCenterX, iScanCenterY));
                            }
                            else
                            {
                                if (i - iPT1 < 360)
                                {
                                    iPT1 = i;
                                    pfList1.Add(this.PhysicsToScreen(fs.pfProtectZone1[i], dScale, iScanCenterX, iScanCenterY));
                                }
                                else
                                {
                                    bDraw1 = true;
                                    plist1.Add(this.PhysicsToScreen(fs.pfProtectZone1[i], dScale, iScanCenterX, iScanCenterY));
                                }
                            }
                        }
                        else
                        {
                            plist1.Add(this.PhysicsToScreen(fs.pfProtectZone1[i], dScale, iScanCenterX, iScanCenterY));
                        }
                    }
                    if (!fs.pfProtectZone2[i].IsEmpty)
                    {
                        if (!bDraw2)
                        {
                            if (iPT2 == -1)
                            {
                                iPT2 = i;
                                pfList2.Add(this.PhysicsToScreen(fs.pfProtectZone2[i], dScale, iScanCenterX, iScanCenterY));
                            }
                            else
                            {
                                if (i - iPT2 < 360)
                                {
                                    iPT2 = i;
                                    pfList2.Add(this.PhysicsToScreen(fs.pfProtectZone2[i], dScale, iScanCenterX, iScanCenterY));
                                }
                                else
                                {
                                    bDraw2 = true;
                                    plist2.Add(this.PhysicsToScreen(fs.pfProtectZone2[i], dScale, iScanCenterX, iScanCenterY));
                                }
                            }
                        }
                        else
                        {
                            plist2.Add(this.PhysicsToScreen(fs.pfProtectZone2[i], dScale, iScanCenterX, iScanCenterY));
                        }
                    }
                    if (!fs.pfProtectZone3[i].IsEmpty)
                    {
                        if (!bDraw3)
                        {
                            if (iPT3 == -1)
                            {
                                iPT3 = i;
                                pfList3.Add(this.PhysicsToScreen(fs.pfProtectZone3[i], dScale, iScanCenterX, iScanCenterY));
                            }
                            else
                            {
                                if (i - iPT3 < 360)
                                {
                                    iPT3 = i;
                                    pfList3.Add(this.PhysicsToScreen(fs.pfProtectZone3[i], dScale, iScanCenterX, iScanCenterY));
                                }
                                else
                                {
                                    bDraw3 = true;
                                    plist3.Add(this.PhysicsToScreen(fs.pfProtectZone3[i], dScale, iScanCenterX, iScanCenterY));
                                }
                            }
                        }
                        else
                        {
                            plist3.Add(this.PhysicsToScreen(fs.pfProtectZone3[i], dScale, iScanCenterX, iScanCenterY));
                        }
                    }
                }

                // The ArrayLists are copied into PointF arrays because DrawPolygon and FillPolygon
                // take arrays.
                int iLen1 = pfList1.Count;
                int iLen2 = pfList2.Count;
                int iLen3 = pfList3.Count;
                int iLen1Reverse = plist1.Count;
                int iLen2Reverse = plist2.Count;
                int iLen3Reverse = plist3.Count;
                PointF[] pf1 = new PointF[iLen1];
                PointF[] pf2 = new PointF[iLen2];
                PointF[] pf3 = new PointF[iLen3];
                PointF[] pf1Reverse = new PointF[iLen1Reverse];
                PointF[] pf2Reverse = new PointF[iLen2Reverse];
                PointF[] pf3Reverse = new PointF[iLen3Reverse];
                for (int i = 0; i < iLen1; i++)
                {
                    pf1[i] = (PointF)(pfList1[i]);
                }
                for (int i = 0; i < iLen1Reverse; i++)
                {
                    pf1Reverse[i] = (PointF)(plist1[i]);
                }
                for (int i = 0; i < iLen2; i++)
                {
                    pf2[i] = (PointF)pfList2[i];
                }
                for (int i = 0; i < iLen2Reverse; i++)
                {
                    pf2Reverse[i] = (PointF)(plist2[i]);
                }
                for (int i = 0; i < iLen3; i++)
                {
                    pf3[i] = (PointF)pfList3[i];
                }
                for (int i = 0; i < iLen3Reverse; i++)
                {
                    pf3Reverse[i] = (PointF)(plist3[i]);
                }
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Zone 3 is drawn first, then zone 2, then zone 1, so zone 1 ends up on top. Zone
                // 3 only appears when iOperateMode is above 1: yellow in mode 2 and dark red
                // otherwise. All fills use alpha 128 so lower zones stay visible.
                if (iLen3 > 1)
                {
                    if (psScan.iOperateMode > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, pf3);
                        SolidBrush brush;

                        if (psScan.iOperateMode == 2)
                        {
                            brush = new SolidBrush(Color.FromArgb(128, Color.Yellow));

                        }
                        else
                        {
                            brush = new SolidBrush(Color.FromArgb(128, Color.DarkRed));

                        }
                        g.FillPolygon(brush, pf3);
                    }
                }
                if (iLen3Reverse > 1)
                {
                    if (psScan.iOperateMode > 1)
                    {
                        g.DrawPolygon(Pens.DarkGray, pf3Reverse);
                        SolidBrush brush;

                        if (psScan.iOperateMode == 2)
                        {
                            brush = new SolidBrush(Color.FromArgb(128, Color.Yellow));    // draw area
                        }
                        else
                        {
                            brush = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                        }
                        g.FillPolygon(brush, pf3Reverse);
                    }
                }
                // Zone 2 is dark orange in modes 0 and 2 and dark red in any other mode.
                if (iLen2 > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pf2);
                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 2))
                    {
                        SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.DarkOrange));
                        g.FillPolygon(brush, pf2);
                    }
                    else
                    {
                        SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                        g.FillPolygon(brush, pf2);
                    }
                }
                if (iLen2Reverse > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pf2Reverse);
                    if ((psScan.iOperateMode == 0) || (psScan.iOperateMode == 2))
                    {
                        SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.DarkOrange));
                        g.FillPolygon(brush, pf2Reverse);
                    }
                    else
                    {
                        SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                        g.FillPolygon(brush, pf2Reverse);
                    }
                }
                // Zone 1 is always dark red regardless of mode.
                if (iLen1 > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pf1);
                    SolidBrush brush1 = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                    g.FillPolygon(brush1, pf1);
                }
                if (iLen1Reverse > 1)
                {
                    g.DrawPolygon(Pens.DarkGray, pf1Reverse);
                    SolidBrush brush1 = new SolidBrush(Color.FromArgb(128, Color.DarkRed));
                    g.FillPolygon(brush1, pf1Reverse);
                }

            }
            catch (Exception)
            {

            }
        }



        /// <summary>
        /// save the *.bin file
        /// </summary>
        /// <param name="strf">the file name</param>
        private void SaveToFile(string strf)
        {
            // An empty name skips saving and leaves bSaved unchanged. FileMode.Create truncates an
            // existing file. Exceptions from the stream or formatter propagate to the caller.
            if (strf != "")
            {
                FileStream fs = new FileStream(strf, FileMode.Create, FileAccess.Write, FileShare.None);
                //序列化
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, ps);
                //关闭文件流
                fs.Close();
                // Set only after Serialize returns, so a failed write leaves the unsaved state as
                // it was.
                bSaved = true;
            }
        }
        /// <summary>
        /// Replaces any multi-point selection with exactly one entry holding the given id and
        /// point.
        /// </summary>
        public void ResetSelect(int id, PointF pSel)
        {
            this.alSelected.Clear();
            Selectedpoint tmp = new Selectedpoint();
            tmp.id = id;
            tmp.p = pSel;
            this.alSelected.Add(tmp);
        }
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Only device-change messages are inspected. base.WndProc at the end still runs for
            // every message, including these.
            if (m.Msg == WM_DEVICE_CHANGE)   // WM_DEVICE_CHANGE  0x0219  
            {
                IntPtr ptr = m.WParam;
                int iPara1 = ptr.ToInt32();
                if (iPara1 == DBT_DEVICEARRIVAL)  // DBT_DEVICEARRIVAL  0x8000  
                {
                    // The header's devicetype field tells the port type (3, as the existing
                    // comment notes) apart from other device kinds. Only ports are handled.
                    DEV_BROADCAST_HDR structHDR = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                    if (structHDR.dbch_devicetype == 3)  // DBT_DEVTYP_PORT
                    {
                        ptr = m.LParam;
                        // The port name is a Unicode string stored right after the fixed part of
                        // the port broadcast structure, so it is read at LParam plus that
                        // structure's size.
                        string strDev = Marshal.PtrToStringUni((IntPtr)(ptr.ToInt64() + Marshal.SizeOf(typeof(DEV_BROADCAST_PORT_Fixed))));
                        // The port must be closed before PortName can be changed. It is not
                        // reopened here, so other code must open it before use.
                        if (serialPort1.IsOpen) serialPort1.Close();
                        serialPort1.PortName = strDev;
                    }
                }
                else if (iPara1 == DBT_DEVICE_REMOVE_COMPLETE)  // DBT_DEVICE_REMOVE_COMPLETE  0x8004
                {
                    DEV_BROADCAST_HDR structHDR = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                    // Only the removal of the port recorded in RadarSerialPortName triggers the
                    // shutdown; unplugging any other port is ignored.
                    if (structHDR.dbcp_name == this.RadarSerialPortName && structHDR.dbch_devicetype == 3)  // DBT_DEVTYP_PORT
                    {
                        // Clears the communication mode, marks the USB link as out, forgets the
                        // port and stops timer1 and timer4, which share the port-related state
                        // listed above. It then closes the port and resets the tools before
                        // telling the user.
                        this.iCommunictionMode = 0;
                        this.bUsbOut = true;
                        this.RadarSerialPortName = "";
                        timer1.Enabled = false;
                        timer4.Enabled = false;
                        if (serialPort1.IsOpen) serialPort1.Close();
                        this.InitTools();
                        MessageBox.Show("设备通讯插头被拔出！");
                    }
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// 发送视场为复位
        /// </summary>
        /// <returns></returns>
        private bool SendReSet()
        {
            try
            {
                // Resets the send and retry counters so the reply handling starts fresh for this
                // command.
                this.iCount = 0;
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] wlc = new byte[2];
                // Only bytes 0, 1 and 3 are set; byte 2 keeps the zero of a new array. The
                // checksum covers these six bytes only.
                byte[] blsnd = new byte[6];   //前6个字节用于校验和计算，分别为AA 03 01 00 水平零位1  水平零位2
                blsnd[0] = 0xAA;     
                blsnd[1] = 0xA2;     // 多视场选择
                blsnd[3] = 0x00;       // 多视场=0；复位=1；主机方案切换=2
                blsnd.CopyTo(bsnd, 0);
                wlc = this.ps.DoCheckSum(blsnd);  // USHORT=16bits, bLRC size is 2bytes
                // Checksum bytes are placed as wlc[1] then wlc[0], the reverse of the order used
                // by SampleFrequent and operateMode.
                bsnd[6] = wlc[1];     // 将数据发送出去
                bsnd[7] = wlc[0];

                // Pending input and output are discarded first, so a reply read afterwards belongs
                // to this command.
                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(bsnd, 0, 8);       // 8bytes data to be transfered
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as writing to a closed port, is reported as false instead of
                // thrown.
                return false;
            }
        }

        /// <summary>
        /// 发送延迟功能
        /// </summary>
        /// <returns></returns>
        private bool ExternaltDelay()
        {
            try
            {
                // Same frame layout and checksum byte order as SendReSet; only the command byte
                // 0xA3 differs.
                this.iCount = 0;
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] wlc = new byte[2];
                byte[] blsnd = new byte[6];   //前6个字节用于校验和计算，分别为AA 03 01 00 水平零位1  水平零位2
                blsnd[0] = 0xAA;    
                blsnd[1] = 0xA3;     // 延迟发送
                blsnd[3] = 0x00;       // 确认是多视场还是回零

                blsnd.CopyTo(bsnd, 0);
                wlc = this.ps.DoCheckSum(blsnd);
                bsnd[6] = wlc[1];
                bsnd[7] = wlc[0];

                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(bsnd, 0, 8);       // 8bytes data to be transfered
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 向设备发送设置采样频率的命令
        /// </summary>
        /// <returns></returns>
        private bool SampleFrequent()
        {
            try
            {
                // Unlike SendReSet and ExternaltDelay, iCount is not reset here.
                iSendCount = 0;
                iTimesToBreak = 0;
                byte[] wlc = new byte[2];
                byte[] blsnd = new byte[6];              //前6个字节用于校验和计算，分别时AA 03 01 00 水平零位1  水平零位2
                blsnd[0] = 0xAA;
                blsnd[1] = 0xA1;     // 设置采样频率 161
                // Convert.ToByte throws OverflowException for values outside 0 to 255. The catch
                // below turns that into a false return with nothing sent.
                blsnd[2] = Convert.ToByte(this.ps.resolution.iScanTtimes);
                blsnd[3] = 0x00;       // 此信息无效

                blsnd.CopyTo(bsnd, 0);
                wlc = ps.DoCheckSum(blsnd);
                // Checksum bytes go out as wlc[0] then wlc[1].
                bsnd[6] = wlc[0];
                bsnd[7] = wlc[1];

                this.serialPort1.DiscardInBuffer();
                this.serialPort1.DiscardOutBuffer();
                this.serialPort1.Write(bsnd, 0, 8);       // 8bytes data to be transfered
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 向下位机发送安全操作命令
        /// 0－　无限制，单视场操作
        /// 1－　多视场操作
        /// </summary>
        private void operateMode()
        {
            // There is no try/catch, so a closed port or conversion error propagates to the
            // caller.
            iSendCount = 0;
            iTimesToBreak = 0;
            byte[] wlc = new byte[2];
            byte[] blsnd = new byte[6];   //前6个字节用于校验和计算，分别为AA 03 01 00 水平零位1  水平零位2
            blsnd[0] = 0xAA;      // byte(0XAA)=10101010, 转换为有符号的8bit数为 -86
            blsnd[1] =  iInfoRunStatusBit;      // 外部复位 68
            // The mode is shifted by 2 modulo 4 before sending: 0 goes to 2, 1 to 3, 2 to 0 and 3
            // to 1. Byte 3 stays 0.
            blsnd[2] = Convert.ToByte((ps.iOperateMode+2)%4);// 操作状态   

            blsnd.CopyTo(bsnd, 0);
            wlc = ps.DoCheckSum(blsnd);
            bsnd[6] = wlc[0];
            bsnd[7] = wlc[1];

            this.serialPort1.DiscardInBuffer();
            this.serialPort1.DiscardOutBuffer();
            this.serialPort1.Write(bsnd, 0, 8);       // 8bytes data to be transfered
        }
        /// <summary>
        /// Writes aduser to cfg.bin in the executable's folder, replacing any earlier file. The
        /// stream is closed only on the success path.
        /// </summary>
        public bool Savefile()
        {
            try
            {
                //写文件
                FileStream fs = new FileStream(Application.StartupPath + "\\cfg.bin", FileMode.Create, FileAccess.Write, FileShare.None);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, aduser);
                //关闭文件流
                fs.Close();
                return true;
            }
            catch (Exception)
            {

                MessageBox.Show("数据保存错误！");
                return false;
            }
        }
        public bool loadfromfile()
        {
            try
            {
                // A missing cfg.bin throws here; it is caught below, so the user sees an error and
                // false is returned.
                FileStream fs = new FileStream(Application.StartupPath + "\\cfg.bin", FileMode.Open, FileAccess.Read, FileShare.Read);
                //反序列化
                if (fs.Length > 0)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    aduser = (Adminuser)formatter.Deserialize(fs);
                }
                //关闭文件流
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("数据读取错误！");
                return false;
            }
        }
        /// <summary>
        /// 重新设置雷达在屏幕上的可视中心点
        /// </summary>
        private void ResetZeroPoint()
        {
            // Places the origin for each supported rotation: the bottom centre (200 px up) at 0,
            // the left side (400 px in) at 90, the top centre at 180, and the right side at -90.
            // Any other angle leaves the centre as it was.
            switch (this.iRotateAngle)
            {
                case 0:
                    this.iCenterX = (this.picMain.Width / 2);
                    this.iCenterY = (this.picMain.Height - 200);
                    break;
                case 90:
                    this.iCenterX = 400;
                    this.iCenterY = this.picMain.Height / 2;
                    break;
                case 180:
                    this.iCenterX = this.picMain.Width / 2;
                    this.iCenterY = 200;
                    break;
                case -90:
                    this.iCenterX = this.picMain.Width - 400;
                    this.iCenterY = this.picMain.Height / 2;
                    break;
            }
        }
        /// <summary>
        /// 新建项目
        /// </summary>
        private void NewProject()
        {
            try
            {
                // Uses a path relative to the working directory, unlike the startup-path files
                // above, so the file removed depends on where the program was started.
                if (File.Exists("Project.bin"))
                    File.Delete("Project.bin");
                strfile = "Project.bin";
                // Communication mode, operate mode and device type are saved before
                // InitialUserData and restored after it, so a new project keeps the current link
                // and device. Operate mode and device type are restored into ps, not into the form
                // fields.
                int iMode = iCommunictionMode;
                int iOpMode = iOperateMode;
                int iDvType = iDeviceType;
                InitialUserData();
                AllViewWindowsRefresh();
                iCommunictionMode = iMode;
                ps.iDeviceType = iDvType;
                ps.iOperateMode = iOpMode;
                // GetConfiguration and InitTools run after the restore so they see the preserved
                // device type and mode.
                GetConfiguration(ps);
                InitTools();
            }
            catch (Exception)
            {
                MessageBox.Show("新建项目数据错误！");
            }
        }
        /// <summary>
        /// 加载项目文件
        /// </summary>
        private void LoadProject()
        {
            try
            {
                psOpenFile = new ProjectSerialize();
                // DeSerializeNow must fill psOpenFile; if it reports failure the current project
                // stays as it is.
                if (!DeSerializeNow())
                    return;
                // Only files whose description is exactly "LSPD-LS" are accepted.
                if (psOpenFile.sDeviceDescription != "LSPD-LS")
                {
                    MessageBox.Show("文件类型错误！");
                    return;
                }
                string strSwitch = "";
                // Only device types 58 and 170 get a prompt text; any other type leaves the
                // question empty in the dialog below.
                switch (psOpenFile.iDeviceType)
                {
                    case 58:
                        strSwitch = "是否要切换到LSPD-LED？";
                        break;
                    case 170:
                        strSwitch = "是否要切换到LSPD-LASER？";
                        break;
                }
                if (ps.iDeviceType != psOpenFile.iDeviceType)
                {
                    string strMsg = strCurDevType + "，" + strSwitch;
                    // Cancel aborts the load and keeps the current project. On OK the
                    // communication mode is not preserved, unlike the same-type branch below.
                    if (MessageBox.Show(this, strMsg, "设备类型改变告警", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                    {
                        InitialUserData();
                        ps = psOpenFile;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // When the device type matches, the communication mode is carried across
                    // InitialUserData.
                    int iMode = iCommunictionMode;
                    InitialUserData();
                    iCommunictionMode = iMode;
                    ps = psOpenFile;
                }
                GetConfiguration(ps);
                InitTools();
                // Picks the lowest-numbered enabled field set, or -1 if none is enabled.
                iCurrentFieldSet = getMinEnableFieldSetNumber();
                if (iCurrentFieldSet != -1)
                {
                    fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        // Zone 2 maps to pAlarmField, zone 1 to pProtectField and zone 3 to
                        // pProtectZone3, each converted to screen coordinates with the view set up
                        // by GetConfiguration and InitTools.
                        pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                        pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                        pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                    }
                }
                else
                {
                    // With no enabled field set, every screen array is emptied and fsCurrent
                    // becomes a new FieldSet whose six point arrays are all sized to the current
                    // point count.
                    pProtectField = new PointF[Program.iPointCount];
                    pProtectAll = new PointF[Program.iPointCount];
                    pAlarmField = new PointF[Program.iPointCount];
                    pAlarmAll = new PointF[Program.iPointCount];
                    pProtectZone3 = new PointF[Program.iPointCount];
                    pProtectZone3All = new PointF[Program.iPointCount];
                    fsCurrent = new FieldSet();
                    fsCurrent.field_Name = "Filed 0";
                    fsCurrent.pfProtectZone1 = new PointF[Program.iPointCount];
                    fsCurrent.pfProtectZone2 = new PointF[Program.iPointCount];
                    fsCurrent.pfAllProtectZone1 = new PointF[Program.iPointCount];
                    fsCurrent.pfAllProtectZone2 = new PointF[Program.iPointCount];
                    fsCurrent.pfProtectZone3 = new PointF[Program.iPointCount];
                    fsCurrent.pfAllProtectZone3 = new PointF[Program.iPointCount];
                }
                AllViewWindowsRefresh();
            }
            catch (Exception)
            {
                MessageBox.Show("项目数据加载错误！");
            }
        }
        private void picView4_Click(object sender, EventArgs e)
        {
            try
            {
                // SerializeNow runs while iCurrentFieldSet still holds the previous index, before
                // switching to set 3. Any error is silently ignored, as in the three handlers
                // below.
                SerializeNow();
                iCurrentFieldSet = 3;
                smallViewPaint();
            }
            catch
            {
            }
        }
        private void picView3_Click(object sender, EventArgs e)
        {
            try
            {
                // Same save-then-switch order, selecting field set 2.
                SerializeNow();
                iCurrentFieldSet = 2;
                smallViewPaint();
            }
            catch
            {
            }
        }
        private void picView2_Click(object sender, EventArgs e)
        {
            try
            {
                // Same save-then-switch order, selecting field set 1.
                SerializeNow();
                iCurrentFieldSet = 1;
                smallViewPaint();
            }
            catch
            {
            }
        }
        private void picView1_Click(object sender, EventArgs e)
        {
            try
            {
                // Same save-then-switch order, selecting field set 0.
                SerializeNow();
                iCurrentFieldSet = 0;
                smallViewPaint();
            }
            catch
            {
            }
        }
        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void tsbInfor_Click(object sender, EventArgs e)
        {
            // The menu item and toolbar button checks are both set from the panel's new visibility
            // so they stay in step.
            panelDevice.Visible = !panelDevice.Visible;
            tsmInformation.Checked = panelDevice.Visible;
            tsbInfor.Checked = panelDevice.Visible;
        }
        private void tsbTreeview_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            // Only the menu item's check is updated here. ResetZeroPoint recomputes the origin
            // from picMain's current size after the split panel changes.
            tsmTreeView.Checked = !splitContainer1.Panel1Collapsed;
            ResetZeroPoint();
        }
        private void tsbStatus_Click(object sender, EventArgs e)
        {
            // Toggles the status bar and mirrors its visibility onto both the menu item and the
            // toolbar button.
            statusSystem.Visible = !statusSystem.Visible;
            tsmStatus.Checked = statusSystem.Visible;
            tsbStatus.Checked = statusSystem.Visible;
        }



    }
}
