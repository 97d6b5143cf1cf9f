/*
 * Event handlers and helpers for the main form. They cover user login and password dialogs, the
 * setup dialog that changes the rotation angle, the sixteen case check boxes and the combo boxes
 * that set each case's four zone values, the preview dialog, grid-scale fitting, and the reset of
 * the form's working state. Most handlers write straight into the shared project object `ps` and
 * set `bSaved` to false, so any edit marks the project as unsaved. `InitialUserData` must run
 * before the others, because it creates `ps` and the point arrays they use. `adjustScale` reads
 * `iRotateAngle`, which `tsbSetting_Click` updates, and it writes `ps.iGridWidthReal`.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO.Ports;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

namespace LS
{
    /// <summary>
    /// Main frame window
    /// </summary>
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Toolbar entry for switching user. The dialog opens only if `loadfromfile` reports
        /// success, so `aduser.password` holds the stored value before it is passed to `frmUser`.
        /// `tsmUserGroup_Click` does the same from the menu.
        /// </summary>
        private void tsbUsergroup_Click(object sender, System.EventArgs e)
        {
            if (loadfromfile())
            {
                frmUser fuser = new frmUser(aduser.password);
                if (fuser.ShowDialog() == DialogResult.OK)
                {
                    // The user name and password are trimmed, so surrounding spaces typed in the
                    // dialog are not kept. `InitTools` then runs with the new identity. On Cancel
                    // none of this happens, and the previous user stays in effect.
                    strUser = fuser.cmbUser.Text.Trim();
                    strPwd = fuser.txtPwd.Text.Trim();
                    InitTools();
                }
            }
        }
        /// <summary>
        /// Menu handler for changing the password. The current `strPwd` is handed to `frmPassword`.
        /// On OK, the trimmed new password replaces it in memory and on disk.
        /// </summary>
        private void tsmPassword_Click(object sender, System.EventArgs e)
        {
            frmPassword fpassword = new frmPassword(strPwd);
            if (fpassword.ShowDialog() == DialogResult.OK)
            {
                strPwd = fpassword.txtNew.Text.Trim();
                //save the data to file
                aduser.password = strPwd;
                Savefile();
            }
        }
        /// <summary>
        /// Menu twin of `tsbUsergroup_Click`, with the same steps and the same condition on
        /// `loadfromfile`.
        /// </summary>
        private void tsmUserGroup_Click(object sender, System.EventArgs e)
        {
            if (loadfromfile())
            {
                frmUser fuser = new frmUser(aduser.password);
                if (fuser.ShowDialog() == DialogResult.OK)
                {
                    strUser = fuser.cmbUser.Text.Trim();
                    strPwd = fuser.txtPwd.Text.Trim();
                    InitTools();
                }
            }
        }

        /// <summary>
        /// Opens the setup dialog, seeded with the current rotation angle. `SerializeNow` runs
        /// before the dialog is shown, whatever the user then chooses.
        /// </summary>
        private void tsbSetting_Click(object sender, System.EventArgs e)
        {
            SerializeNow();
            frmSetup fsetup = new frmSetup(iRotateAngle);
            if (fsetup.ShowDialog() == DialogResult.OK)
            {
                // The new angle is applied only on OK. The zero point is reset and the points are
                // rebuilt, in that order. On Cancel, the angle and the points stay as they were.
                iRotateAngle = fsetup.iRotation;
                ResetZeroPoint();
                RebuildPoints();
            }
            // These two steps run after either answer. The toolbar button is drawn unchecked again
            // and the main view is repainted.
            tsbSetting.Checked = false;
            picMain.Invalidate();
        }

        /// <summary>
        /// Turns case 1 on or off. The state of the check box is copied to its four zone combo
        /// boxes and to its preview box, which turns white when enabled and white-smoke when
        /// disabled.
        /// </summary>
        private void ckbCase1_Click(object sender, System.EventArgs e)
        {
            this.cmbC1z1.Enabled = this.ckbCase1.Checked;
            this.cmbC1z2.Enabled = this.ckbCase1.Checked;
            this.cmbC1z3.Enabled = this.ckbCase1.Checked;
            this.cmbC1z4.Enabled = this.ckbCase1.Checked;

            this.picView1.Enabled = ckbCase1.Checked;
            this.picView1.BackColor = this.picView1.Enabled ? Color.White : Color.WhiteSmoke;

            // Each combo box is reset to index 2. Under the index+1 mapping used by the
            // SelectedIndexChanged handlers below, index 2 is the value 3. If such a handler fires
            // here, it still sees the old `bEnabled`. That is why the zone values are written
            // explicitly afterwards.
            cmbC1z1.SelectedIndex = 2;
            cmbC1z2.SelectedIndex = 2;
            cmbC1z3.SelectedIndex = 2;
            cmbC1z4.SelectedIndex = 2;

            // `ps.caseset[0]` is the stored form of case 1, so case N always maps to index N-1.
            // When enabled, all four zones get 3, which matches index 2. When disabled, all four
            // get 0.
            ps.caseset[0].bEnabled = ckbCase1.Checked;
            if (ckbCase1.Checked)
            {
                ps.caseset[0].bZ1 = 3;
                ps.caseset[0].bZ2 = 3;
                ps.caseset[0].bZ3 = 3;
                ps.caseset[0].bZ4 = 3;
            }
            else
            {
                ps.caseset[0].bZ1 = 0;
                ps.caseset[0].bZ2 = 0;
                ps.caseset[0].bZ3 = 0;
                ps.caseset[0].bZ4 = 0;
            }
            // Any toggle marks the project as unsaved, even if the zone values were already the
            // same.
            bSaved = false;
        }

        /// <summary>
        /// Same steps as case 1, for case 2: controls `cmbC2z1`–`cmbC2z4` and `picView2`, stored in
        /// `ps.caseset[1]`.
        /// </summary>
        private void ckbCase2_Click(object sender, System.EventArgs e)
        {
            this.cmbC2z1.Enabled = this.ckbCase2.Checked;
            this.cmbC2z2.Enabled = this.ckbCase2.Checked;
            this.cmbC2z3.Enabled = this.ckbCase2.Checked;
            this.cmbC2z4.Enabled = this.ckbCase2.Checked;

            this.picView2.Enabled = ckbCase2.Checked;
            this.picView2.BackColor = this.picView2.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC2z1.SelectedIndex = 2;
            cmbC2z2.SelectedIndex = 2;
            cmbC2z3.SelectedIndex = 2;
            cmbC2z4.SelectedIndex = 2;

            // `bEnabled` is written before the zone values. Zones are 3 each when checked and 0
            // each when unchecked.
            ps.caseset[1].bEnabled = ckbCase2.Checked;

            if (ckbCase2.Checked)
            {
                ps.caseset[1].bZ1 = 3;
                ps.caseset[1].bZ2 = 3;
                ps.caseset[1].bZ3 = 3;
                ps.caseset[1].bZ4 = 3;
            }
            else
            {
                ps.caseset[1].bZ1 = 0;
                ps.caseset[1].bZ2 = 0;
                ps.caseset[1].bZ3 = 0;
                ps.caseset[1].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 3, stored in `ps.caseset[2]`.
        /// </summary>
        private void ckbCase3_Click(object sender, System.EventArgs e)
        {
            this.cmbC3z1.Enabled = this.ckbCase3.Checked;
            this.cmbC3z2.Enabled = this.ckbCase3.Checked;
            this.cmbC3z3.Enabled = this.ckbCase3.Checked;
            this.cmbC3z4.Enabled = this.ckbCase3.Checked;

            this.picView3.Enabled = ckbCase3.Checked;
            this.picView3.BackColor = this.picView3.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC3z1.SelectedIndex = 2;
            cmbC3z2.SelectedIndex = 2;
            cmbC3z3.SelectedIndex = 2;
            cmbC3z4.SelectedIndex = 2;

            // Enabling resets all four zones of case 3 to 3. Zone choices made earlier for this
            // case are lost when it is toggled.
            ps.caseset[2].bEnabled = ckbCase3.Checked;
            if (ckbCase3.Checked)
            {
                ps.caseset[2].bZ1 = 3;
                ps.caseset[2].bZ2 = 3;
                ps.caseset[2].bZ3 = 3;
                ps.caseset[2].bZ4 = 3;
            }
            else
            {
                ps.caseset[2].bZ1 = 0;
                ps.caseset[2].bZ2 = 0;
                ps.caseset[2].bZ3 = 0;
                ps.caseset[2].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 4, stored in `ps.caseset[3]`.
        /// </summary>
        private void ckbCase4_Click(object sender, System.EventArgs e)
        {
            this.cmbC4z1.Enabled = this.ckbCase4.Checked;
            this.cmbC4z2.Enabled = this.ckbCase4.Checked;
            this.cmbC4z3.Enabled = this.ckbCase4.Checked;
            this.cmbC4z4.Enabled = this.ckbCase4.Checked;

            this.picView4.Enabled = ckbCase4.Checked;
            this.picView4.BackColor = this.picView4.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC4z1.SelectedIndex = 2;
            cmbC4z2.SelectedIndex = 2;
            cmbC4z3.SelectedIndex = 2;
            cmbC4z4.SelectedIndex = 2;

            // The zone values follow the new checked state. 3 matches combo index 2, and 0 marks
            // the case as off.
            ps.caseset[3].bEnabled = ckbCase4.Checked;

            if (ckbCase4.Checked)
            {
                ps.caseset[3].bZ1 = 3;
                ps.caseset[3].bZ2 = 3;
                ps.caseset[3].bZ3 = 3;
                ps.caseset[3].bZ4 = 3;
            }
            else
            {
                ps.caseset[3].bZ1 = 0;
                ps.caseset[3].bZ2 = 0;
                ps.caseset[3].bZ3 = 0;
                ps.caseset[3].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Shows the read-only overview of the whole project by passing `ps` to `frmPrv`.
        /// </summary>
        private void tsmPreview_Click(object sender, System.EventArgs e)
        {
            //preview all fields.
            try
            {
                frmPrv frmprv = new frmPrv(ps);
                frmprv.ShowDialog();
            }
            catch
            {
                MessageBox.Show("项目总览异常！");
            }
        }

        /// <summary>
        /// The scale is stored in the iGridWidthReal.
        /// </summary>
        public void adjustScale(RectangleF rec)
        {
            double distance;
            // The horizontal extent is the larger absolute value of Left and Right, so the wider
            // side of zero decides the fit.
            if (Math.Abs(rec.Left) > Math.Abs(rec.Right))
            {
                distance = Math.Abs(rec.Left);
            }
            else
            {
                distance = Math.Abs(rec.Right);
            }
            double distanceVer;
            if (Math.Abs(rec.Top) > Math.Abs(rec.Bottom))
            {
                distanceVer = Math.Abs(rec.Top);
            }
            else
            {
                distanceVer = Math.Abs(rec.Bottom);
            }
            double dis, disVer;
            // Only the angles 0, 180, -90 and 90 have a case. Any other value leaves
            // `iGridWidthReal` as it was before the call, and only the rounding below is applied
            // to it.
            switch (iRotateAngle)
            {
                case 0:
                    {
                        // `picMain.Width / 2 - 50` is integer arithmetic and gives the pixel room
                        // on one side of the centre, less a 50-pixel margin. For example, width
                        // 800 gives 350.
                        dis = distance / (picMain.Width / 2 - 50);
                        // Three vertical cases. If `Top` is negative and `Bottom` is at most 0,
                        // only `|Top|` matters, set against a fixed 180 pixels. If the rectangle
                        // crosses zero, the larger of `|Bottom|`/(Height-250) and `|Top|`/180 is
                        // used. Otherwise `|Bottom|` is set against `Height - 250`.
                        if (rec.Bottom <= 0 && rec.Top < 0)
                        {
                            disVer = Math.Abs(rec.Top) / 180d;
                        }
                        else if (rec.Bottom > 0 && rec.Top <= 0)
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                            if (disVer < Math.Abs(rec.Top) / 180)
                            {
                                disVer = Math.Abs(rec.Top) / 180;
                            }
                        }
                        else
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                        }
                        // Taking the larger ratio keeps the rectangle inside the view on both axes
                        // at the same time.
                        if (dis < disVer)
                        {
                            dis = disVer;
                        }
                        ps.iGridWidthReal = (int)(ps.iGridWidth * dis);
                        break;
                    }
                // Same calculation as angle 0. A half turn does not change which control dimension
                // goes with which axis.
                case 180:
                    {
                        dis = distance / (picMain.Width / 2 - 50);
                        if (rec.Bottom <= 0 && rec.Top < 0)
                        {
                            disVer = Math.Abs(rec.Top) / 180;
                        }
                        else if (rec.Bottom > 0 && rec.Top <= 0)
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                            if (disVer < Math.Abs(rec.Top) / 180)
                            {
                                disVer = Math.Abs(rec.Top) / 180;
                            }
                        }
                        else
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Height - 250);
                        }
                        if (dis < disVer)
                        {
                            dis = disVer;
                        }
                        ps.iGridWidthReal = (int)(ps.iGridWidth * dis);
                        break;
                    }
                // For ±90 degrees the axes are swapped. Horizontal extent is measured against half
                // the control height, and the vertical part against the control width minus 250.
                case -90:
                    {
                        dis = distance / (picMain.Height / 2 - 50);
                        if (rec.Bottom <= 0 && rec.Top < 0)
                        {
                            disVer = Math.Abs(rec.Top) / 180;
                        }
                        else if (rec.Bottom > 0 && rec.Top <= 0)
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Width - 250);
                            if (disVer < Math.Abs(rec.Top) / 180)
                            {
                                disVer = Math.Abs(rec.Top) / 180;
                            }
                        }
                        else
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Width - 250);
                        }
                        if (dis < disVer)
                        {
                            dis = disVer;
                        }
                        ps.iGridWidthReal = (int)(ps.iGridWidth * dis);
                        break;
                    }
                // Identical to the -90 case. Both quarter turns use the same swapped dimensions.
                case 90:
                    {
                        dis = distance / (picMain.Height / 2 - 50);
                        if (rec.Bottom <= 0 && rec.Top < 0)
                        {
                            disVer = Math.Abs(rec.Top) / 180;
                        }
                        else if (rec.Bottom > 0 && rec.Top <= 0)
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Width - 250);
                            if (disVer < Math.Abs(rec.Top) / 180)
                            {
                                disVer = Math.Abs(rec.Top) / 180;
                            }
                        }
                        else
                        {
                            disVer = Math.Abs(rec.Bottom) / (picMain.Width - 250);
                        }
                        if (dis < disVer)
                        {
                            dis = disVer;
                        }
                        ps.iGridWidthReal = (int)(ps.iGridWidth * dis);
                        break;
                    }
            }
            // Integer division rounds down to a multiple of 5, so 317 becomes 315. A result below
            // 5 would become 0, so it is raised to 5 to keep the grid width positive.
            ps.iGridWidthReal = (ps.iGridWidthReal / 5) * 5;
            if(ps.iGridWidthReal==0)
                ps.iGridWidthReal = 5;
        }

        /// <summary>
        /// The handler sets `picMain`'s cursor, not the button's. The main canvas shows an arrow
        /// again when the pointer moves onto this button.
        /// </summary>
        private void btLeft_MouseEnter(object sender, System.EventArgs e)
        {
            this.picMain.Cursor = System.Windows.Forms.Cursors.Arrow;
        }
        /// <summary>
        /// Same cursor reset, for the up button.
        /// </summary>
        private void btUp_MouseEnter(object sender, System.EventArgs e)
        {
            this.picMain.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Same cursor reset, for the right button.
        /// </summary>
        private void btRight_MouseEnter(object sender, System.EventArgs e)
        {
            this.picMain.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Same cursor reset, for the down button.
        /// </summary>
        private void btDown_MouseEnter(object sender, System.EventArgs e)
        {
            this.picMain.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Opens the help window modally, and returns when the user closes it.
        /// </summary>
        private void tsnmHelp_Click(object sender, System.EventArgs e)
        {
            help fhelp = new help();
            fhelp.ShowDialog();
        }

        /// <summary>
        /// Resets all working state for a fresh project. The point buffers are reallocated, the
        /// flags cleared and the edit lists emptied. `bSaved` is left true, so the new project
        /// counts as having nothing to save.
        /// </summary>
        private void InitialUserData()
        {
            ps = new ProjectSerialize();
            iDeviceType = 170;
            iOperateMode = 0;
            iCurrentFieldSet = 0;
            // This needs a newly built `ProjectSerialize` to already hold at least one field set,
            // because entry 0 becomes the current one. The entry is cast to `FieldSet`.
            fsCurrent = (FieldSet)ps.alFieldSets[iCurrentFieldSet];
            // Every point buffer is sized to `Program.iPointCount`, so code that indexes them in
            // parallel can use one loop bound.
            pProtectField = new PointF[Program.iPointCount];
            pProtectAll = new PointF[Program.iPointCount];
            pAlarmField = new PointF[Program.iPointCount];
            pAlarmAll = new PointF[Program.iPointCount];
            pProtectZone3 = new PointF[Program.iPointCount];
            pProtectZone3All = new PointF[Program.iPointCount];

            iRealData = new int[Program.iPointCount];
            pts = new PointF[Program.iPointCount];
            ptsReal = new PointF[Program.iPointCount];
            ptsScan = new PointF[Program.iPointCount];

            recSelected = new System.Drawing.RectangleF();
            iFieldSelected = 0;

            iCommunictionMode = 0;
            // -1 for the tool type, and -1 for the `iCurrentStep` values further down, are the
            // "none yet" starting markers. They differ from the 0 used for most counters.
            iToolType = -1;
            iShowAllPoints = 1;

            // The scan and main centres are taken from the current control sizes: half the width,
            // and 200 pixels above the bottom. They are correct only if the controls have their
            // final size when this runs.
            iScanCenterX = picScan.Width / 2;
            iScanCenterY = picScan.Height - 200;
            iCenterX = picMain.Width / 2;
            iCenterY = picMain.Height - 200;

            bSaved = true;
            bHaveRead = false;
            bPointsEdited = false;
            bOn = false;
            bOff = false;
            bAlarm = false;
            bRst = false;
            bNoZone = false;
            bZone1 = false;
            bZone2 = false;
            bZone3 = false;
            bZone4 = false;
            bZone5 = false;
            bZone6 = false;
            bZone7 = false;
            bZone8 = false;
            bZone9 = false;
            bZone10 = false;
            bZone11 = false;
            bZone12 = false;
            bZone13 = false;
            bZone14 = false;
            bZone15 = false;
            bZone16 = false;
            bOSSDerr = false;
            bCommunicating = false;

            bConfig = false;
            bEDMerr = false;
            bSystemErr = false;
            bDirty = false;
            bDone = false;
            bShow = false;
            bOverTime = false;
            bUsbOut = false;
            bCancel = false;

            iProgressValue = 0;
            strContent = "";
            strTranslateResult = "";
            iCount = 0;
            iSendCount = 0;
            iTimesToBreak = 0;
            strCurDevName = "";
            strCurDevType = "";
            strCurDevDescription = "";
            // The lists are cleared, not recreated, so they must already exist when this method is
            // called.
            alSelected.Clear();
            alCopied.Clear();
            alEdit1.Clear();
            alEdit2.Clear();
            alEdit3.Clear();
            alEdit4.Clear();
            alEdit5.Clear();
            alEdit6.Clear();
            alEdit7.Clear();
            alEdit8.Clear();
            alEdit9.Clear();
            alEdit10.Clear();
            alEdit11.Clear();
            alEdit12.Clear();
            alEdit13.Clear();
            alEdit14.Clear();
            alEdit15.Clear();
            alEdit16.Clear();

            iCurrentStep1 = -1;
            iCurrentStep2 = -1;
            iCurrentStep3 = -1;
            iCurrentStep4 = -1;
            iCurrentStep5 = -1;
            iCurrentStep6 = -1;
            iCurrentStep7 = -1;
            iCurrentStep8 = -1;
            iCurrentStep9 = -1;
            iCurrentStep10 = -1;
            iCurrentStep11 = -1;
            iCurrentStep12 = -1;
            iCurrentStep13 = -1;
            iCurrentStep14 = -1;
            iCurrentStep15 = -1;
            iCurrentStep16 = -1;
        }
        /// <summary>
        /// Queues a repaint of all sixteen case previews, the main canvas and the scan canvas.
        /// Painting happens later, in the paint handlers, not inside this call.
        /// </summary>
        private void AllViewWindowsRefresh()
        {
            picView1.Invalidate();
            picView2.Invalidate();
            picView3.Invalidate();
            picView4.Invalidate();
            picView5.Invalidate();
            picView6.Invalidate();
            picView7.Invalidate();
            picView8.Invalidate();
            picView9.Invalidate();
            picView10.Invalidate();
            picView11.Invalidate();
            picView12.Invalidate();
            picView13.Invalidate();
            picView14.Invalidate();
            picView15.Invalidate();
            picView16.Invalidate();
            picMain.Invalidate();
            picScan.Invalidate();
        }

        /// <summary>
        /// Same steps as case 1, for case 5: combo boxes `cmbC5z1`–`cmbC5z4` and `picView5`, stored
        /// in `ps.caseset[4]`.
        /// </summary>
        private void ckbCase5_Click(object sender, System.EventArgs e)
        {
            this.cmbC5z1.Enabled = this.ckbCase5.Checked;
            this.cmbC5z2.Enabled = this.ckbCase5.Checked;
            this.cmbC5z3.Enabled = this.ckbCase5.Checked;
            this.cmbC5z4.Enabled = this.ckbCase5.Checked;

            this.picView5.Enabled = ckbCase5.Checked;
            this.picView5.BackColor = this.picView5.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC5z1.SelectedIndex = 2;
            cmbC5z2.SelectedIndex = 2;
            cmbC5z3.SelectedIndex = 2;
            cmbC5z4.SelectedIndex = 2;

            // `bEnabled` is set after the combo boxes are reset. If `cmbC5z1_SelectedIndexChanged`
            // fires during that reset, it still sees the previous state, and the writes below set
            // the final values.
            ps.caseset[4].bEnabled = ckbCase5.Checked;

            if (ckbCase5.Checked)
            {
                ps.caseset[4].bZ1 = 3;
                ps.caseset[4].bZ2 = 3;
                ps.caseset[4].bZ3 = 3;
                ps.caseset[4].bZ4 = 3;
            }
            else
            {
                ps.caseset[4].bZ1 = 0;
                ps.caseset[4].bZ2 = 0;
                ps.caseset[4].bZ3 = 0;
                ps.caseset[4].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 6, stored in `ps.caseset[5]`.
        /// </summary>
        private void ckbCase6_Click(object sender, System.EventArgs e)
        {
            this.cmbC6z1.Enabled = this.ckbCase6.Checked;
            this.cmbC6z2.Enabled = this.ckbCase6.Checked;
            this.cmbC6z3.Enabled = this.ckbCase6.Checked;
            this.cmbC6z4.Enabled = this.ckbCase6.Checked;

            this.picView6.Enabled = ckbCase6.Checked;
            this.picView6.BackColor = this.picView6.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC6z1.SelectedIndex = 2;
            cmbC6z2.SelectedIndex = 2;
            cmbC6z3.SelectedIndex = 2;
            cmbC6z4.SelectedIndex = 2;

            // Checked gives every zone 3, matching combo index 2. Unchecked gives every zone 0.
            ps.caseset[5].bEnabled = ckbCase6.Checked;

            if (ckbCase6.Checked)
            {
                ps.caseset[5].bZ1 = 3;
                ps.caseset[5].bZ2 = 3;
                ps.caseset[5].bZ3 = 3;
                ps.caseset[5].bZ4 = 3;
            }
            else
            {
                ps.caseset[5].bZ1 = 0;
                ps.caseset[5].bZ2 = 0;
                ps.caseset[5].bZ3 = 0;
                ps.caseset[5].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 7, stored in `ps.caseset[6]`.
        /// </summary>
        private void ckbCase7_Click(object sender, System.EventArgs e)
        {
            this.cmbC7z1.Enabled = this.ckbCase7.Checked;
            this.cmbC7z2.Enabled = this.ckbCase7.Checked;
            this.cmbC7z3.Enabled = this.ckbCase7.Checked;
            this.cmbC7z4.Enabled = this.ckbCase7.Checked;

            this.picView7.Enabled = ckbCase7.Checked;
            this.picView7.BackColor = this.picView7.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC7z1.SelectedIndex = 2;
            cmbC7z2.SelectedIndex = 2;
            cmbC7z3.SelectedIndex = 2;
            cmbC7z4.SelectedIndex = 2;

            // The zone values follow the new checked state, so the earlier per-zone choices for
            // case 7 are replaced.
            ps.caseset[6].bEnabled = ckbCase7.Checked;

            if (ckbCase7.Checked)
            {
                ps.caseset[6].bZ1 = 3;
                ps.caseset[6].bZ2 = 3;
                ps.caseset[6].bZ3 = 3;
                ps.caseset[6].bZ4 = 3;
            }
            else
            {
                ps.caseset[6].bZ1 = 0;
                ps.caseset[6].bZ2 = 0;
                ps.caseset[6].bZ3 = 0;
                ps.caseset[6].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 8, stored in `ps.caseset[7]`.
        /// </summary>
        private void ckbCase8_Click(object sender, System.EventArgs e)
        {
            this.cmbC8z1.Enabled = this.ckbCase8.Checked;
            this.cmbC8z2.Enabled = this.ckbCase8.Checked;
            this.cmbC8z3.Enabled = this.ckbCase8.Checked;
            this.cmbC8z4.Enabled = this.ckbCase8.Checked;

            this.picView8.Enabled = ckbCase8.Checked;
            this.picView8.BackColor = this.picView8.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC8z1.SelectedIndex = 2;
            cmbC8z2.SelectedIndex = 2;
            cmbC8z3.SelectedIndex = 2;
            cmbC8z4.SelectedIndex = 2;

            // When checked, the four zones get 3, which is what index 2 yields under the index+1
            // mapping. When unchecked, they get 0.
            ps.caseset[7].bEnabled = ckbCase8.Checked;

            if (ckbCase8.Checked)
            {
                ps.caseset[7].bZ1 = 3;
                ps.caseset[7].bZ2 = 3;
                ps.caseset[7].bZ3 = 3;
                ps.caseset[7].bZ4 = 3;
            }
            else
            {
                ps.caseset[7].bZ1 = 0;
                ps.caseset[7].bZ2 = 0;
                ps.caseset[7].bZ3 = 0;
                ps.caseset[7].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 9, stored in `ps.caseset[8]`.
        /// </summary>
        private void ckbCase9_Click(object sender, System.EventArgs e)
        {
            this.cmbC9z1.Enabled = this.ckbCase9.Checked;
            this.cmbC9z2.Enabled = this.ckbCase9.Checked;
            this.cmbC9z3.Enabled = this.ckbCase9.Checked;
            this.cmbC9z4.Enabled = this.ckbCase9.Checked;

            this.picView9.Enabled = ckbCase9.Checked;
            this.picView9.BackColor = this.picView9.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC9z1.SelectedIndex = 2;
            cmbC9z2.SelectedIndex = 2;
            cmbC9z3.SelectedIndex = 2;
            cmbC9z4.SelectedIndex = 2;

            // The enabled flag and all four zone values of case 9 are rewritten on every click.
            ps.caseset[8].bEnabled = ckbCase9.Checked;

            if (ckbCase9.Checked)
            {
                ps.caseset[8].bZ1 = 3;
                ps.caseset[8].bZ2 = 3;
                ps.caseset[8].bZ3 = 3;
                ps.caseset[8].bZ4 = 3;
            }
            else
            {
                ps.caseset[8].bZ1 = 0;
                ps.caseset[8].bZ2 = 0;
                ps.caseset[8].bZ3 = 0;
                ps.caseset[8].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 10, stored in `ps.caseset[9]`.
        /// </summary>
        private void ckbCase10_Click(object sender, System.EventArgs e)
        {
            this.cmbC10z1.Enabled = this.ckbCase10.Checked;
            this.cmbC10z2.Enabled = this.ckbCase10.Checked;
            this.cmbC10z3.Enabled = this.ckbCase10.Checked;
            this.cmbC10z4.Enabled = this.ckbCase10.Checked;

            this.picView10.Enabled = ckbCase10.Checked;
            this.picView10.BackColor = this.picView10.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC10z1.SelectedIndex = 2;
            cmbC10z2.SelectedIndex = 2;
            cmbC10z3.SelectedIndex = 2;
            cmbC10z4.SelectedIndex = 2;

            // `ps.caseset[9]` receives the new checked state and a uniform zone value: 3 when on,
            // 0 when off.
            ps.caseset[9].bEnabled = ckbCase10.Checked;

            if (ckbCase10.Checked)
            {
                ps.caseset[9].bZ1 = 3;
                ps.caseset[9].bZ2 = 3;
                ps.caseset[9].bZ3 = 3;
                ps.caseset[9].bZ4 = 3;
            }
            else
            {
                ps.caseset[9].bZ1 = 0;
                ps.caseset[9].bZ2 = 0;
                ps.caseset[9].bZ3 = 0;
                ps.caseset[9].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 11, stored in `ps.caseset[10]`.
        /// </summary>
        private void ckbCase11_Click(object sender, System.EventArgs e)
        {
            this.cmbC11z1.Enabled = this.ckbCase11.Checked;
            this.cmbC11z2.Enabled = this.ckbCase11.Checked;
            this.cmbC11z3.Enabled = this.ckbCase11.Checked;
            this.cmbC11z4.Enabled = this.ckbCase11.Checked;

            this.picView11.Enabled = ckbCase11.Checked;
            this.picView11.BackColor = this.picView11.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC11z1.SelectedIndex = 2;
            cmbC11z2.SelectedIndex = 2;
            cmbC11z3.SelectedIndex = 2;
            cmbC11z4.SelectedIndex = 2;

            // Case 11's four zones are reset together, to 3 when enabled and 0 when disabled.
            ps.caseset[10].bEnabled = ckbCase11.Checked;

            if (ckbCase11.Checked)
            {
                ps.caseset[10].bZ1 = 3;
                ps.caseset[10].bZ2 = 3;
                ps.caseset[10].bZ3 = 3;
                ps.caseset[10].bZ4 = 3;
            }
            else
            {
                ps.caseset[10].bZ1 = 0;
                ps.caseset[10].bZ2 = 0;
                ps.caseset[10].bZ3 = 0;
                ps.caseset[10].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 12, stored in `ps.caseset[11]`.
        /// </summary>
        private void ckbCase12_Click(object sender, System.EventArgs e)
        {
            this.cmbC12z1.Enabled = this.ckbCase12.Checked;
            this.cmbC12z2.Enabled = this.ckbCase12.Checked;
            this.cmbC12z3.Enabled = this.ckbCase12.Checked;
            this.cmbC12z4.Enabled = this.ckbCase12.Checked;

            this.picView12.Enabled = ckbCase12.Checked;
            this.picView12.BackColor = this.picView12.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC12z1.SelectedIndex = 2;
            cmbC12z2.SelectedIndex = 2;
            cmbC12z3.SelectedIndex = 2;
            cmbC12z4.SelectedIndex = 2;

            // The enabled flag is written first. The zone values that follow depend only on
            // whether the box is now checked.
            ps.caseset[11].bEnabled = ckbCase12.Checked;

            if (ckbCase12.Checked)
            {
                ps.caseset[11].bZ1 = 3;
                ps.caseset[11].bZ2 = 3;
                ps.caseset[11].bZ3 = 3;
                ps.caseset[11].bZ4 = 3;
            }
            else
            {
                ps.caseset[11].bZ1 = 0;
                ps.caseset[11].bZ2 = 0;
                ps.caseset[11].bZ3 = 0;
                ps.caseset[11].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 13, stored in `ps.caseset[12]`.
        /// </summary>
        private void ckbCase13_Click(object sender, System.EventArgs e)
        {
            this.cmbC13z1.Enabled = this.ckbCase13.Checked;
            this.cmbC13z2.Enabled = this.ckbCase13.Checked;
            this.cmbC13z3.Enabled = this.ckbCase13.Checked;
            this.cmbC13z4.Enabled = this.ckbCase13.Checked;

            this.picView13.Enabled = ckbCase13.Checked;
            this.picView13.BackColor = this.picView13.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC13z1.SelectedIndex = 2;
            cmbC13z2.SelectedIndex = 2;
            cmbC13z3.SelectedIndex = 2;
            cmbC13z4.SelectedIndex = 2;

            // Case 13 gets 3 in each zone when enabled and 0 when disabled.
            ps.caseset[12].bEnabled = ckbCase13.Checked;

            if (ckbCase13.Checked)
            {
                ps.caseset[12].bZ1 = 3;
                ps.caseset[12].bZ2 = 3;
                ps.caseset[12].bZ3 = 3;
                ps.caseset[12].bZ4 = 3;
            }
            else
            {
                ps.caseset[12].bZ1 = 0;
                ps.caseset[12].bZ2 = 0;
                ps.caseset[12].bZ3 = 0;
                ps.caseset[12].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 14, stored in `ps.caseset[13]`.
        /// </summary>
        private void ckbCase14_Click(object sender, System.EventArgs e)
        {
            this.cmbC14z1.Enabled = this.ckbCase14.Checked;
            this.cmbC14z2.Enabled = this.ckbCase14.Checked;
            this.cmbC14z3.Enabled = this.ckbCase14.Checked;
            this.cmbC14z4.Enabled = this.ckbCase14.Checked;

            this.picView14.Enabled = ckbCase14.Checked;
            this.picView14.BackColor = this.picView14.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC14z1.SelectedIndex = 2;
            cmbC14z2.SelectedIndex = 2;
            cmbC14z3.SelectedIndex = 2;
            cmbC14z4.SelectedIndex = 2;

            // Toggling case 14 overwrites all four of its stored zone values.
            ps.caseset[13].bEnabled = ckbCase14.Checked;

            if (ckbCase14.Checked)
            {
                ps.caseset[13].bZ1 = 3;
                ps.caseset[13].bZ2 = 3;
                ps.caseset[13].bZ3 = 3;
                ps.caseset[13].bZ4 = 3;
            }
            else
            {
                ps.caseset[13].bZ1 = 0;
                ps.caseset[13].bZ2 = 0;
                ps.caseset[13].bZ3 = 0;
                ps.caseset[13].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 15, stored in `ps.caseset[14]`.
        /// </summary>
        private void ckbCase15_Click(object sender, System.EventArgs e)
        {
            this.cmbC15z1.Enabled = this.ckbCase15.Checked;
            this.cmbC15z2.Enabled = this.ckbCase15.Checked;
            this.cmbC15z3.Enabled = this.ckbCase15.Checked;
            this.cmbC15z4.Enabled = this.ckbCase15.Checked;

            this.picView15.Enabled = ckbCase15.Checked;
            this.picView15.BackColor = this.picView15.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC15z1.SelectedIndex = 2;
            cmbC15z2.SelectedIndex = 2;
            cmbC15z3.SelectedIndex = 2;
            cmbC15z4.SelectedIndex = 2;

            // `ps.caseset[14]` takes the checked state, plus 3 or 0 for each of its zones.
            ps.caseset[14].bEnabled = ckbCase15.Checked;

            if (ckbCase15.Checked)
            {
                ps.caseset[14].bZ1 = 3;
                ps.caseset[14].bZ2 = 3;
                ps.caseset[14].bZ3 = 3;
                ps.caseset[14].bZ4 = 3;
            }
            else
            {
                ps.caseset[14].bZ1 = 0;
                ps.caseset[14].bZ2 = 0;
                ps.caseset[14].bZ3 = 0;
                ps.caseset[14].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same steps for case 16, the last one, stored in `ps.caseset[15]`.
        /// </summary>
        private void ckbCase16_Click(object sender, System.EventArgs e)
        {
            this.cmbC16z1.Enabled = this.ckbCase16.Checked;
            this.cmbC16z2.Enabled = this.ckbCase16.Checked;
            this.cmbC16z3.Enabled = this.ckbCase16.Checked;
            this.cmbC16z4.Enabled = this.ckbCase16.Checked;

            this.picView16.Enabled = ckbCase16.Checked;
            this.picView16.BackColor = this.picView16.Enabled ? Color.White : Color.WhiteSmoke;

            cmbC16z1.SelectedIndex = 2;
            cmbC16z2.SelectedIndex = 2;
            cmbC16z3.SelectedIndex = 2;
            cmbC16z4.SelectedIndex = 2;

            // Case 16 follows the same rule: 3 in each zone when checked and 0 when unchecked.
            ps.caseset[15].bEnabled = ckbCase16.Checked;

            if (ckbCase16.Checked)
            {
                ps.caseset[15].bZ1 = 3;
                ps.caseset[15].bZ2 = 3;
                ps.caseset[15].bZ3 = 3;
                ps.caseset[15].bZ4 = 3;
            }
            else
            {
                ps.caseset[15].bZ1 = 0;
                ps.caseset[15].bZ2 = 0;
                ps.caseset[15].bZ3 = 0;
                ps.caseset[15].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Stores zone 1 of case 5 from its combo box. The stored value is the selected index plus
        /// one, so index 0 gives 1 and index 2 gives 3. No selection (index -1) gives 0.
        /// </summary>
        private void cmbC5z1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // When case 5 is disabled, the zone is forced to 0 whatever the combo box shows. A
            // disabled case therefore always stores 0 in its zones.
            if (ps.caseset[4].bEnabled)
            {
                ps.caseset[4].bZ1 = (byte)(cmbC5z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[4].bZ1 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same mapping for zone 2 of case 5: index+1 when the case is enabled, 0 otherwise.
        /// </summary>
        private void cmbC5z2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ps.caseset[4].bEnabled)
            {
                ps.caseset[4].bZ2 = (byte)(cmbC5z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[4].bZ2 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same mapping for zone 3 of case 5.
        /// </summary>
        private void cmbC5z3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ps.caseset[4].bEnabled)
            {
                ps.caseset[4].bZ3 = (byte)(cmbC5z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[4].bZ3 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same mapping for zone 4 of case 5. Every change marks the project as unsaved.
        /// </summary>
        private void cmbC5z4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ps.caseset[4].bEnabled)
            {
                ps.caseset[4].bZ4 = (byte)(cmbC5z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[4].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// Same mapping for zone 1 of case 6, checked against `ps.caseset[5].bEnabled`.
        /// </summary>
        private void cmbC6z1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ps.caseset[5].bEnabled)
            {
                ps.caseset[5].bZ1 = (byte)(cmbC6z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[5].bZ1 = 0;
            }
            bSaved = false;
        }

    }
}
