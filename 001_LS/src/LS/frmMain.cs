/*
 * Form that edits scanner field sets. The device type given to the constructor fixes the angular
 * resolution and point count, and every per-point array and the point list depend on them. Loading
 * the form resets user data, reads the configuration, fills the point list and hooks wheel zoom on
 * the two drawing boxes. New and loaded projects rebuild the shared state (ps, the zone arrays,
 * fsCurrent), converting stored physical points to screen points. getOffsetXY turns a mouse
 * position into a clamped, rotation-aware drag offset from pMoveStart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LS
{
    public partial class frmMain : Form
    {
        public frmMain(int iDvType)
        {
            InitializeComponent();
            iDeviceType = iDvType;
            ps.iDeviceType = iDeviceType;
            // Type 170 scans at 0.5° steps and every other type at 2° steps, so the 270° sweep
            // gives 270/0.5+1 = 541 points or 270/2+1 = 136 points, ends included.
            if (iDeviceType == 170)
            {
            	Program.dAngleResolution = 0.5;
            }
            else
            {
            	Program.dAngleResolution = 2;
            }
            // Program.iPointCount must be set before any per-point array or list row is created,
            // which is why it is computed here and not in the Load handler.
            Program.iPointCount = (int)(270/Program.dAngleResolution + 1);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {                
                // Defaults are reset before GetConfiguration so that settings missing from the
                // configuration keep their initial values.
                InitialUserData();
                GetConfiguration(ps);
                picScan.MouseWheel += new MouseEventHandler(picScan_MouseWheel);
                picMain.MouseWheel += new MouseEventHandler(picMain_MouseWheel);

                // Builds one list row per scan point. With 0.5° resolution, row 1 shows -45.00 and
                // row 541 shows 225.00, so the 270° sweep starts 45° below the horizontal.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    ListViewItem lvitem = new ListViewItem((i + 1).ToString());                    
                	double angle = -45+(i*Program.dAngleResolution);
                    lvitem.SubItems.Add(angle.ToString("F2"));
                    // Six empty cells are reserved per row for values filled in later; the list's
                    // columns must match this count.
                    lvitem.SubItems.Add("");
                    lvitem.SubItems.Add("");
                    lvitem.SubItems.Add("");
                    lvitem.SubItems.Add("");
                    lvitem.SubItems.Add("");
                    lvitem.SubItems.Add("");
                    // Rows with an even index (row numbers 1, 3, 5…) are shaded gray to make the
                    // long list easier to read.
                    if (i % 2 == 0)
                        lvitem.BackColor = Color.Gray;
                    listView1.Items.Add(lvitem);
                }

                InitTools();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }


        void picMain_MouseWheel(object sender, MouseEventArgs e)
        {
            // The current state is saved before zooming, and the selection is dropped because
            // selected screen positions become invalid at the new scale.
            SerializeNow();
            alSelected.Clear();
            tsbCopy.Enabled = false;
            tsbDelete.Enabled = false;

            PointF pStartPhysics = new PointF();
            PointF pNextPhysics = new PointF();
            PointF pNowPhysics = new PointF();
            // While tool 2 has a started shape, its screen anchors are converted to physical units
            // first so they can be reprojected after the scale changes.
            if (iToolType == 2 && pStart.IsEmpty == false)
            {
                pStartPhysics = ScreenToPhysics(pStart);
                pNextPhysics = ScreenToPhysics(pNext);
                pNowPhysics = ScreenToPhysics(pNow);
            }



            // Zooming in doubles the grid width up to 500, for example 5→10→…→320→640, which is
            // then capped at 500.
            if (e.Delta > 0)
            {
                ps.iGridWidthReal *= 2;
                if (ps.iGridWidthReal > 500)
                    ps.iGridWidthReal = 500;
                // Screen points depend on the grid width, so the field outlines and their
                // all-point arrays are rebuilt after every change.
                RebuildPoints();
                pProtectAll = GetAllPoints(pProtectField);
                pAlarmAll = GetAllPoints(pAlarmField);
            }
            else if (e.Delta < 0)
            {
                // Zooming out halves the width and rounds it down to a multiple of 5, with a floor
                // of 5. For example 25→12→10, and 5→2→0, which is raised back to 5.
                ps.iGridWidthReal /= 2;
                ps.iGridWidthReal = ps.iGridWidthReal / 5 * 5;
                if (ps.iGridWidthReal < 5)
                    ps.iGridWidthReal = 5;
                RebuildPoints();
                pProtectAll = GetAllPoints(pProtectField);
                pAlarmAll = GetAllPoints(pAlarmField);
            }


            // The start and next anchors are placed back at the same physical spots under the new
            // scale.
            if (iToolType == 2 && pStart.IsEmpty == false)
            {
                pStart = PhysicsToScreen(pStartPhysics);
                pNext = PhysicsToScreen(pNextPhysics);
            }

            // Repaints even when Delta is 0 and nothing changed.
            picMain.Invalidate();

        }


        /// <summary>
        /// Zooms the scan view with the same doubling, halving and 5…500 limits as the main view,
        /// but only psScan changes, so no field points are rebuilt.
        /// </summary>
        void picScan_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                psScan.iGridWidthReal *= 2;
                if (psScan.iGridWidthReal > 500)
                    psScan.iGridWidthReal = 500;
            }
            else if (e.Delta < 0)
            {
                psScan.iGridWidthReal /= 2;
                psScan.iGridWidthReal = psScan.iGridWidthReal / 5 * 5;
                if (psScan.iGridWidthReal < 5)
                    psScan.iGridWidthReal = 5;
            }
            picScan.Invalidate();
        }

        private void NewProject()
        {
            try
            {
                // A new project starts from an empty Project.bin in the working directory, and
                // that file becomes the current file.
                if (System.IO.File.Exists("Project.bin") == true)
                {
                    System.IO.File.Delete("Project.bin");
                }
                strfile = "Project.bin";
                // Connection mode, operating mode and device type are saved because
                // InitialUserData resets them, and a new project keeps the current hardware
                // settings.
                int iCurConnectType = iCommunictionMode;
                int iCurOperationMode = iOperateMode;
                int iCurDvType = iDeviceType;
                InitialUserData();
                AllViewWindowsRefresh();

                iCommunictionMode = iCurConnectType;
                ps.iOperateMode = iCurOperationMode;
                ps.iDeviceType = iCurDvType;
                GetConfiguration(ps);
                InitTools();

            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("新建项目数据错误！");
            }
        }

        /// <summary>
        /// Recomputes the full-point arrays of zones 1–3 from each loaded field set's stored
        /// boundary points. Each element is written back to the list so the result persists even if
        /// FieldSet is a value type.
        /// </summary>
        private void CalcAllBoundPointsAfterOpenFile(ProjectSerialize projectSerialize)
        {
            for (int i = 0; i < projectSerialize.alFieldSets.Count; i++)
            {
                FieldSet fieldSet = (FieldSet)projectSerialize.alFieldSets[i];
                fieldSet.pfAllProtectZone1 = GetAllPhysicsPoints(fieldSet.pfProtectZone1);
                fieldSet.pfAllProtectZone2 = GetAllPhysicsPoints(fieldSet.pfProtectZone2);
                fieldSet.pfAllProtectZone3 = GetAllPhysicsPoints(fieldSet.pfProtectZone3);
                projectSerialize.alFieldSets[i] = fieldSet;
            }
        }

        private void LoadProject()
        {
            try
            {
                // DeSerializeNow is expected to fill psOpenFile; ps itself stays untouched until
                // the file passes both checks below.
                psOpenFile = new ProjectSerialize();
                if (DeSerializeNow() == false)
                {
                    System.Windows.Forms.MessageBox.Show("打开文件异常！");
                    return;
                }

                // Files without the "LSPD-LS" description are rejected before any state is
                // changed.
                if (psOpenFile.sDeviceDescription != "LSPD-LS")
                {
                    System.Windows.Forms.MessageBox.Show("文件类型错误！");
                    return;
                }

                CalcAllBoundPointsAfterOpenFile(psOpenFile);
                string message = "";
                // Only types 170 and 58 have a prompt text; for any other type the warning shows
                // just the current type and an empty question.
                switch (psOpenFile.iDeviceType)
                {
                    case 170:
                        message = "是否要切换到LSPD-LASER？";
                        break;
                    case 58:
                        message = "是否要切换到LSPD-LED？";
                        break;
                }

                // When the file targets another device type, the user must confirm. Cancel returns
                // and leaves the current project and ps unchanged.
                if (ps.iDeviceType != psOpenFile.iDeviceType)
                {
                    string strInform = strCurDevType + "，" + message;
                    if (MessageBox.Show(this, strInform, "设备类型改变告警", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // In this branch the connection mode is not preserved, unlike in the
                        // same-type branch below.
                        InitialUserData();
                        ps = psOpenFile;//装载了新的配置，要使用该变量
                    }
                    else
                        return;
                }
                else
                {
                    int iCurConnectType = iCommunictionMode;

                    //先设置本地变量为初始值，然后使用新配置覆盖，防止新配置文件没有某个节点Key值而使用上一个配置文件的内容
                    InitialUserData();
                    iCommunictionMode = iCurConnectType;
                    ps = psOpenFile;//装载了新的配置，要使用该变量
                }

                GetConfiguration(ps);
                InitTools();

                // getMinEnableFieldSetNumber returns -1 when no field set is enabled; otherwise
                // the lowest enabled set becomes current.
                iCurrentFieldSet = getMinEnableFieldSetNumber();
                if (iCurrentFieldSet != -1)
                {
                    fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
                    // Stored zones map to screen arrays this way: zone 2 becomes the alarm field,
                    // zone 1 the protective field and zone 3 the third zone. Each zone must hold
                    // at least Program.iPointCount points.
                    for (int i = 0; i < Program.iPointCount; i++)
                    {
                        pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                        pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                        pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                    }
                }
                else
                {
                    // With no enabled set, the screen arrays and a blank field set are all sized
                    // to the current point count, so drawing code finds arrays of the expected
                    // length.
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
                System.Windows.Forms.MessageBox.Show("项目数据加载错误！");
            }
        }







        /// <summary>
        /// Each thumbnail click saves first, then picks field set index 3, 2, 1 or 0 (for views 4,
        /// 3, 2 and 1) and repaints the small views. Any exception is swallowed.
        /// </summary>
        private void picView4_Click(object sender, EventArgs e)
        {
            try
            {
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
                SerializeNow();
                iCurrentFieldSet = 0;
                smallViewPaint();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 响应也器树形图的事件
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Node captions map to tab pages: working mode/response time → 0, field set selection
            // → 1, field setup → 2, diagnostics → 3, data logging → 4. Any other node leaves the
            // tab unchanged.
            TreeNode tn = e.Node;//e.Node得到的就是当前选择的节点
            switch (tn.Text)
            {
                case "工作模式/响应时间":
                    this.tabControl1.SelectedIndex=0;
                    break;
                case "区域组选择":
                    this.tabControl1.SelectedIndex=1;
                    break;
                case "区域设置":
                    this.tabControl1.SelectedIndex=2;
                    break;
                case "诊断":
                    this.tabControl1.SelectedIndex=3;
                    break;
                case "数据记录":
                    this.tabControl1.SelectedIndex=4;
                    break;
            }

        }

        private void tsbClose_Click(object sender, EventArgs e)
        {            
            Close();
        }

        private void tsbInfor_Click(object sender, EventArgs e)
        {
            // The menu item and toolbar button are both kept checked in step with the panel's
            // visibility.
            panelDevice.Visible = !panelDevice.Visible;
            tsmInformation.Checked = panelDevice.Visible;
            tsbInfor.Checked = panelDevice.Visible;
        }

        private void tsbTreeview_Click(object sender, EventArgs e)
        {
            // The menu check follows the collapsed state, while the toolbar check is read from
            // treeView.Visible.
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            tsmTreeView.Checked = !splitContainer1.Panel1Collapsed;
            tsbTreeview.Checked = treeView.Visible;
        }

        private void tsbStatus_Click(object sender, EventArgs e)
        {
            statusSystem.Visible = !statusSystem.Visible;
            tsmStatus.Checked = statusSystem.Visible;
            tsbStatus.Checked = statusSystem.Visible;
        }

        private void getOffsetXY(int x, int y, out float xOffset, out float yOffset)//获取非边界点的水平和垂直偏移量
        {
            PointF pt = new PointF();
            // getAngel gives the mouse direction in degrees. The gap from 225° to 315° lies
            // outside the 270° sweep.
            double dAngle = getAngel(x, y);
            try
            {
                // The pointer's pixel distance from the center is capped at 400 physical units
                // when iFieldSelected is 0, and at 1500 otherwise. For example, with dScale 200 a
                // 300 px distance means 600 units and is cut to 200 px.
                double dDistance = Math.Sqrt(Math.Pow(x - iCenterX, 2) + Math.Pow(y - iCenterY, 2));
                if (iFieldSelected == 0)
                {
                    if (dDistance * dScale / 100 > 400)
                    {
                        dDistance = 400 * 100.0 / dScale;
                    }
                }
                else
                {
                    if (dDistance * dScale / 100 > 1500)
                    {
                        dDistance = 1500 * 100.0 / dScale;
                    }
                }

                // Angles from 275° up to 315° snap to the -45° edge of the sweep, and angles
                // between 225° and 275° snap to the 225° edge, so a drag into the gap stays on the
                // nearer edge.
                if (dAngle < 315 && dAngle >= 275)
                {
                    // Screen y grows downward, so at rotation 0 the sine term is subtracted.
                    // Rotations 90, 180 and -90 swap or negate the terms; any other value leaves
                    // pt at (0,0).
                    switch (iRotateAngle)
                    {
                        case 0:
                            pt.X = (float)(dDistance * Math.Cos(-45 * Math.PI / 180)) + iCenterX;
                            pt.Y = iCenterY - (float)(dDistance * Math.Sin(-45 * Math.PI / 180));
                            break;
                        case 90:
                            pt.X = iCenterX + (float)(dDistance * Math.Sin(-45 * Math.PI / 180));
                            pt.Y = iCenterY + (float)(dDistance * Math.Cos(-45 * Math.PI / 180));
                            break;
                        case 180:
                            pt.X = -(float)(dDistance * Math.Cos(-45 * Math.PI / 180)) + iCenterX;
                            pt.Y = iCenterY + (float)(dDistance * Math.Sin(-45 * Math.PI / 180));
                            break;
                        case -90:
                            pt.X = iCenterX - (float)(dDistance * Math.Sin(-45 * Math.PI / 180));
                            pt.Y = iCenterY - (float)(dDistance * Math.Cos(-45 * Math.PI / 180));
                            break;
                    }

                }
                else if (dAngle > 225 && dAngle < 275)
                {
                    switch (iRotateAngle)
                    {
                        case 0:
                            pt.X = (float)(dDistance * Math.Cos(225 * Math.PI / 180)) + iCenterX;
                            pt.Y = iCenterY - (float)(dDistance * Math.Sin(225 * Math.PI / 180));
                            break;
                        case 90:
                            pt.X = iCenterX + (float)(dDistance * Math.Sin(225 * Math.PI / 180));
                            pt.Y = iCenterY + (float)(dDistance * Math.Cos(225 * Math.PI / 180));
                            break;
                        case 180:
                            pt.X = -(float)(dDistance * Math.Cos(225 * Math.PI / 180)) + iCenterX;
                            pt.Y = iCenterY + (float)(dDistance * Math.Sin(225 * Math.PI / 180));
                            break;
                        case -90:
                            pt.X = iCenterX - (float)(dDistance * Math.Sin(225 * Math.PI / 180));
                            pt.Y = iCenterY - (float)(dDistance * Math.Cos(225 * Math.PI / 180));
                            break;
                    }
                }
                else
                {
                    // Inside the sweep the point keeps its own angle. For example, at rotation 0
                    // and 90° it lies straight above the center, and at rotation 90 the same angle
                    // lies to the right.
                    switch (iRotateAngle)
                    {
                        case 0:
                            pt.X = (float)(dDistance * Math.Cos(dAngle * Math.PI / 180)) + iCenterX;
                            pt.Y = iCenterY - (float)(dDistance * Math.Sin(dAngle * Math.PI / 180));
                            break;
                        case 90:
                            pt.X = iCenterX + (float)(dDistance * Math.Sin(dAngle * Math.PI / 180));
                            pt.Y = iCenterY + (float)(dDistance * Math.Cos(dAngle * Math.PI / 180));
                            break;
                        case 180:
                            pt.X = -(float)(dDistance * Math.Cos(dAngle * Math.PI / 180)) + iCenterX;
                            pt.Y = iCenterY + (float)(dDistance * Math.Sin(dAngle * Math.PI / 180));
                            break;
                        case -90:
                            pt.X = iCenterX - (float)(dDistance * Math.Sin(dAngle * Math.PI / 180));
                            pt.Y = iCenterY - (float)(dDistance * Math.Cos(dAngle * Math.PI / 180));
                            break;
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("计算点坐标错误！");
            }
            // The offset is measured from pMoveStart, so pMoveStart must be set when the drag
            // begins.
            xOffset = pt.X - pMoveStart.X;
            yOffset = pt.Y - pMoveStart.Y;
        }

        private void moveBoundaryPoint(PointF[] pBoundary, System.Drawing.Point pCurrentPoint, double dMaxDistance, int iAngleID)
        {
        }




    }
}
