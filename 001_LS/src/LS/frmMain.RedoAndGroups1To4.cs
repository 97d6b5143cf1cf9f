/*
 * Manages the point-editing side of the main form, where each of the sixteen field sets holds
 * three zone outlines stored one point per angular index. Redo moves the current field set's
 * history index forward and copies that step's three arrays into fsCurrent. It then fills the gaps
 * between defined points, rebuilds the screen-coordinate arrays and writes the set back into
 * ps.alFieldSets before repainting. Copy stores selected points in physical units, and paste
 * converts them back into one zone, clamped by distance, then records an undo/redo step. The rest
 * covers a CRC checksum over a byte packet, menu-to-toolbar forwarding, combo boxes that write
 * zone choices into ps.caseset, point-display modes and hit-testing against the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LS;
namespace LS
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Re-applies the next stored edit step for the field set shown now (iCurrentFieldSet 0 to
        /// 15). Each field set has its own history list (alEdit1 to alEdit16) and its own position
        /// in it (iCurrentStep1 to iCurrentStep16).
        /// </summary>
        private void tsbRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops the selection and every in-progress drag or pie anchor, because they refer
                // to the outline being replaced. A drag left active would keep moving points of
                // the old shape.
                alSelected.Clear();
                pNow = PointF.Empty;
                pNext = PointF.Empty;
                pStart = PointF.Empty;
                pEnd = PointF.Empty;
                iNoEnd = 0;
                iNoStart = 0;
                pMoveStart = PointF.Empty;
                pPieStart = new PointF();
                pPieEnd = new PointF();
                EditStep step;
                // The sixteen branches are identical apart from which history list and step index
                // they use. A change to one branch has to be repeated in all of them.
                if (iCurrentFieldSet == 0)
                {
                    // The index is advanced before the list is read. For example, with
                    // alEdit1.Count = 5 and iCurrentStep1 = 3, the index becomes 4, which equals
                    // Count - 1, so Redo is disabled because step 4 is the newest entry.
                    iCurrentStep1 += 1;
                    if (alEdit1.Count - 1 == iCurrentStep1)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit1[iCurrentStep1];
                    // The step's pAlarm array goes into zone 2 and pProtect3 into zone 3.
                    // Array.CopyTo throws if a destination array is shorter than the source.
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 1)
                {
                    iCurrentStep2 += 1;
                    if (alEdit2.Count - 1 == iCurrentStep2)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit2[iCurrentStep2];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 2)
                {
                    iCurrentStep3 += 1;
                    if (alEdit3.Count - 1 == iCurrentStep3)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit3[iCurrentStep3];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 3)
                {
                    iCurrentStep4 += 1;
                    if (alEdit4.Count - 1 == iCurrentStep4)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit4[iCurrentStep4];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 4)
                {
                    iCurrentStep5 += 1;
                    if (alEdit5.Count - 1 == iCurrentStep5)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit5[iCurrentStep5];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 5)
                {
                    iCurrentStep6 += 1;
                    if (alEdit6.Count - 1 == iCurrentStep6)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit6[iCurrentStep6];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 6)
                {
                    iCurrentStep7 += 1;
                    if (alEdit7.Count - 1 == iCurrentStep7)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit7[iCurrentStep7];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 7)
                {
                    iCurrentStep8 += 1;
                    if (alEdit8.Count - 1 == iCurrentStep8)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit8[iCurrentStep8];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 8)
                {
                    iCurrentStep9 += 1;
                    if (alEdit9.Count - 1 == iCurrentStep9)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit9[iCurrentStep9];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 9)
                {
                    iCurrentStep10 += 1;
                    if (alEdit10.Count - 1 == iCurrentStep10)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit10[iCurrentStep10];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 10)
                {
                    iCurrentStep11 += 1;
                    if (alEdit11.Count - 1 == iCurrentStep11)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit11[iCurrentStep11];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 11)
                {
                    iCurrentStep12 += 1;
                    if (alEdit12.Count - 1 == iCurrentStep12)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit12[iCurrentStep12];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 12)
                {
                    iCurrentStep13 += 1;
                    if (alEdit13.Count - 1 == iCurrentStep13)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit13[iCurrentStep13];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 13)
                {
                    iCurrentStep14 += 1;
                    if (alEdit14.Count - 1 == iCurrentStep14)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit14[iCurrentStep14];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 14)
                {
                    iCurrentStep15 += 1;
                    if (alEdit15.Count - 1 == iCurrentStep15)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit15[iCurrentStep15];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                else if (iCurrentFieldSet == 15)
                {
                    iCurrentStep16 += 1;
                    if (alEdit16.Count - 1 == iCurrentStep16)
                    {
                        tsbRedo.Enabled = false;
                    }
                    step = (EditStep)alEdit16[iCurrentStep16];
                    step.pProtect.CopyTo(fsCurrent.pfProtectZone1, 0);
                    step.pAlarm.CopyTo(fsCurrent.pfProtectZone2, 0);
                    step.pProtect3.CopyTo(fsCurrent.pfProtectZone3, 0);
                }
                // The interpolated full arrays are rebuilt from the restored sparse points, so
                // they never keep the shape from before the redo.
                fsCurrent.pfAllProtectZone1 = GetAllPhysicsPoints(fsCurrent.pfProtectZone1);
                fsCurrent.pfAllProtectZone2 = GetAllPhysicsPoints(fsCurrent.pfProtectZone2);
                fsCurrent.pfAllProtectZone3 = GetAllPhysicsPoints(fsCurrent.pfProtectZone3);
                // The restored points are a stored state and not a fresh edit, so the edited flag
                // is cleared.
                bPointsEdited = false;
                // The screen arrays drive drawing and hit-testing. They are refreshed from the
                // physical points so the view matches the restored step, and each array must hold
                // at least Program.iPointCount entries.
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    pProtectField[i] = PhysicsToScreen(fsCurrent.pfProtectZone1[i]);
                    pAlarmField[i] = PhysicsToScreen(fsCurrent.pfProtectZone2[i]);
                    pProtectZone3[i] = PhysicsToScreen(fsCurrent.pfProtectZone3[i]);
                }
                // Stores the updated set back into the project's list so it holds the redone
                // state.
                ps.alFieldSets[iCurrentFieldSet] = fsCurrent;
                InitTools();
                // Only the thumbnail of the active field set is repainted, followed by the main
                // view.
                switch (iCurrentFieldSet)
                {
                    case 0:
                        picView1.Invalidate();
                        break;
                    case 1:
                        picView2.Invalidate();
                        break;
                    case 2:
                        picView3.Invalidate();
                        break;
                    case 3:
                        picView4.Invalidate();
                        break;
                    case 4:
                        picView5.Invalidate();
                        break;
                    case 5:
                        picView6.Invalidate();
                        break;
                    case 6:
                        picView7.Invalidate();
                        break;
                    case 7:
                        picView8.Invalidate();
                        break;
                    case 8:
                        picView9.Invalidate();
                        break;
                    case 9:
                        picView10.Invalidate();
                        break;
                    case 10:
                        picView11.Invalidate();
                        break;
                    case 11:
                        picView12.Invalidate();
                        break;
                    case 12:
                        picView13.Invalidate();
                        break;
                    case 13:
                        picView14.Invalidate();
                        break;
                    case 14:
                        picView15.Invalidate();
                        break;
                    case 15:
                        picView16.Invalidate();
                        break;
                }
                picMain.Invalidate();
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including an index past the end of the history
                // list, ends here and is shown only as a message box.
                MessageBox.Show("前进错误！");
            }
        }
        /// <summary>
        /// Computes a 16-bit CRC over the packet. The register starts at 0xFFFF, each byte is XORed
        /// into the low bits, and eight right shifts each XOR in 0xA001 when the bit shifted out
        /// was 1. This matches CRC-16/MODBUS.
        /// </summary>
        private byte[] DoCheckSum(byte[] packet)
        {
            try
            {
                // An empty packet skips the loop and returns {0xFF, 0xFF}. Worked example for the
                // single byte 0x01: the register starts as 0xFFFE and ends as 0x807E after the
                // eight shifts, so the result is {0x7E, 0x80}.
                ushort sum = 0xffff;
                byte _mSgl = 0xff;
                byte _lSgl = 0xff;
                for (int i = 0; i < packet.Length; i++)
                {
                    sum ^= packet[i];
                    for (int j = 0; j < 8; j++)
                    {
                        // Captures the bit about to be shifted out. It decides whether the
                        // polynomial is applied after the shift.
                        char c = (char)(sum & 0x01);
                        sum = (ushort)((sum >> 1) & 0x7fff);
                        if (c == 1)
                            sum ^= 0xa001;
                    }
                }
                // The result is little-endian: the low byte goes in index 0 and the high byte in
                // index 1. _mSgl and _lSgl only mirror the two bytes locally.
                byte[] data = new byte[2];
                data[1] = _mSgl = (byte)((sum >> 8) & 0xff);
                data[0] = _lSgl = (byte)(sum & 0xff);
                return data;
            }
            catch (Exception ex)
            {
                // A null packet fails at packet.Length and the exception reaches the caller.
                throw ex;
            }
        }
        /// <summary>
        /// The menu item and the toolbar button share one handler, so both run the same download
        /// path. The same applies to upload below.
        /// </summary>
        private void tsmDownload_Click(object sender, EventArgs e)
        {
            tsbDownload_Click(sender, e);
        }
        private void tsmUpLoad_Click(object sender, EventArgs e)
        {
            tsbUpload_Click(sender, e);
        }
        /// <summary>
        /// Unlike the cmbC handlers below, this one stores the raw SelectedIndex with no +1 offset
        /// and no bEnabled check, and it does not clear bSaved.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ps.caseset[1].bZ4 = (byte)cmbC2z4.SelectedIndex;
        }

        /// <summary>
        /// Each zone combo follows one rule: if its case is enabled, the stored zone number is
        /// SelectedIndex + 1, so 0 can mean "none". For example, index 2 stores 3. If the case is
        /// disabled, 0 is stored whatever the combo shows. A SelectedIndex of -1 (no selection)
        /// also stores 0.
        /// </summary>
        private void cmbC1z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[0].bEnabled)
            {
                ps.caseset[0].bZ1 = (byte)(cmbC1z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[0].bZ1 = 0;
            }
            // Any change to a zone choice marks the project as unsaved.
            bSaved = false;
        }

        private void cmbC1z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[0].bEnabled)
            {
                ps.caseset[0].bZ2 = (byte)(cmbC1z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[0].bZ2 = 0;
            }
            bSaved = false;
        }

        private void cmbC1z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[0].bEnabled)
            {
                ps.caseset[0].bZ3 = (byte)(cmbC1z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[0].bZ3 = 0;
            }
            bSaved = false;
        }

        private void cmbC1z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[0].bEnabled)
            {
                ps.caseset[0].bZ4 = (byte)(cmbC1z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[0].bZ4 = 0;
            }
            bSaved = false;
        }

        /// <summary>
        /// The combo's number is one above the caseset index: cmbC2 writes caseset[1], cmbC3 writes
        /// caseset[2] and cmbC4 writes caseset[3].
        /// </summary>
        private void cmbC2z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[1].bEnabled)
            {
                ps.caseset[1].bZ1 = (byte)(cmbC2z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[1].bZ1 = 0;
            }
            bSaved = false;
        }

        private void cmbC2z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[1].bEnabled)
            {
                ps.caseset[1].bZ2 = (byte)(cmbC2z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[1].bZ2 = 0;
            }
            bSaved = false;
        }

        private void cmbC2z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[1].bEnabled)
            {
                ps.caseset[1].bZ3 = (byte)(cmbC2z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[1].bZ3 = 0;
            }
            bSaved = false;
        }

        private void cmbC2z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[1].bEnabled)
            {
                ps.caseset[1].bZ4 = (byte)(cmbC2z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[1].bZ4 = 0;
            }
            bSaved = false;
        }

        private void cmbC3z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[2].bEnabled)
            {
                ps.caseset[2].bZ1 = (byte)(cmbC3z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[2].bZ1 = 0;
            }
            bSaved = false;
        }

        private void cmbC3z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[2].bEnabled)
            {
                ps.caseset[2].bZ2 = (byte)(cmbC3z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[2].bZ2 = 0;
            }
            bSaved = false;
        }

        private void cmbC3z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[2].bEnabled)
            {
                ps.caseset[2].bZ3 = (byte)(cmbC3z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[2].bZ3 = 0;
            }
            bSaved = false;
        }

        private void cmbC3z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[2].bEnabled)
            {
                ps.caseset[2].bZ4 = (byte)(cmbC3z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[2].bZ4 = 0;
            }
            bSaved = false;
        }

        private void cmbC4z1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[3].bEnabled)
            {
                ps.caseset[3].bZ1 = (byte)(cmbC4z1.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[3].bZ1 = 0;
            }
            bSaved = false;
        }

        private void cmbC4z2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[3].bEnabled)
            {
                ps.caseset[3].bZ2 = (byte)(cmbC4z2.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[3].bZ2 = 0;
            }
            bSaved = false;
        }

        private void cmbC4z3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[3].bEnabled)
            {
                ps.caseset[3].bZ3 = (byte)(cmbC4z3.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[3].bZ3 = 0;
            }
            bSaved = false;
        }

        private void cmbC4z4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ps.caseset[3].bEnabled)
            {
                ps.caseset[3].bZ4 = (byte)(cmbC4z4.SelectedIndex + 1);
            }
            else
            {
                ps.caseset[3].bZ4 = 0;
            }
            bSaved = false;
        }
        /// <summary>
        /// Fills missing entries of a sparse outline in physical units. Index i stands for the ray
        /// at angle i * Program.dAngleResolution - 45 degrees. Each Empty index lying between two
        /// defined points gets the point where its ray from the origin crosses the straight segment
        /// joining those two points. Returns null if anything throws.
        /// </summary>
        private PointF[] GetAllPhysicsPoints(PointF[] pts)
        {
            try
            {
                // Defined points are copied as they are, and only the gaps are overwritten.
                // Indices before the first defined point or after the last one stay Empty.
                PointF[] ptsAll = new PointF[Program.iPointCount];
                pts.CopyTo(ptsAll, 0);
                PointF pPhysics1 = PointF.Empty;
                PointF pPhysics2 = PointF.Empty;
                // The rays start at the physical origin, the same origin PhysicsToScreen maps
                // from.
                PointF pCenter = new PointF(0, 0);
                int j1 = 0, j2;
                bool bStart = false;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    // Before the start flag is set, the code links neighbours whose indices differ
                    // by less than 360. A larger jump is treated as a break, and the scan restarts
                    // from the point after it.
                    if (false == bStart)//还没有开始
                    {
                        // PointF.Empty, which is (0,0), marks "no point". A real point at exactly
                        // the origin is therefore treated as missing.
                        if (pts[i] != PointF.Empty)
                        {
                            if (pPhysics1 == PointF.Empty)
                            {
                                pPhysics1 = pts[i];
                                j1 = i;
                            }
                            else
                            {
                                // Example: with defined points at indices 10 and 14, indices 11,
                                // 12 and 13 each get a ray crossing on segment 10 to 14, and index
                                // 14 becomes the new left anchor.
                                if (i - j1 < 360)
                                {
                                    pPhysics2 = pts[i];
                                    j2 = i;
                                    for (int j = j1 + 1; j < j2; j++)
                                    {
                                        double dLength = 2000;
                                        // The ray length of 2000 units only sets the second point
                                        // of the ray line. The crossing with the segment is what
                                        // gets stored.
                                        double angle = j * Program.dAngleResolution - 45;
                                        PointF p = new PointF();
                                        p.X = (float)(dLength * Math.Cos(angle * Math.PI / 180));
                                        p.Y = (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                        PointF pIntersect;
                                        pIntersect = GetIntersectPoint(pCenter, p, pPhysics1, pPhysics2);
                                        ptsAll[j] = pIntersect;
                                    }
                                    // Each gap's right end becomes the next gap's left end, so
                                    // consecutive segments chain along the outline.
                                    pPhysics1 = pPhysics2;
                                    j1 = j2;
                                }
                                else
                                {
                                    // After a jump of 360 or more indices, this point becomes the
                                    // anchor, and from here on every later gap is filled whatever
                                    // its size.
                                    pPhysics1 = pts[i];
                                    j1 = i;
                                    bStart = true;
                                }
                            }
                        }
                    }
                    else//已经开始，要从前向前找
                    {
                        // Same filling as above, now without the gap-size limit.
                        if (pts[i] != PointF.Empty)
                        {
                            pPhysics2 = pts[i];
                            j2 = i;

                            for (int j = j1 + 1; j < j2; j++)
                            {
                                double dLength = 2000;
                                double angle = j * Program.dAngleResolution - 45;
                                PointF p = new PointF();
                                p.X = (float)(dLength * Math.Cos(angle * Math.PI / 180));
                                p.Y = (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                PointF pIntersect;
                                pIntersect = GetIntersectPoint(pCenter, p, pPhysics1, pPhysics2);
                                ptsAll[j] = pIntersect;
                            }
                            pPhysics1 = pPhysics2;
                            j1 = j2;
                        }
                    }
                }
                return ptsAll;
            }
            catch (Exception ex)
            {
                // A failure returns null, which replaces the caller's full array.
                return null;
            }
        }
        /// <summary>
        /// Does the same gap filling as GetAllPhysicsPoints, but on screen-coordinate points. The
        /// rays start at (iCenterX, iCenterY) and are turned according to iRotateAngle so they line
        /// up with how the outline is drawn.
        /// </summary>
        private PointF[] GetAllPoints(PointF[] pts)
        {
            try
            {
                PointF[] ptsAll = new PointF[Program.iPointCount];
                pts.CopyTo(ptsAll, 0);


                PointF pScreen1 = PointF.Empty;
                PointF pScreen2 = PointF.Empty;
                // The ray origin is the on-screen centre, where the physical origin is drawn.
                PointF pCenter = new PointF(iCenterX, iCenterY);
                int j1 = 0;
                int j2;
                bool bStart = false;
                for (int i = 0; i < Program.iPointCount; i++)
                {
                    if (false == bStart)//还没有开始
                    {
                        if (pts[i] != PointF.Empty)
                        {
                            if (pScreen1 == PointF.Empty)
                            {
                                pScreen1 = pts[i];
                                j1 = i;
                            }
                            else
                            {
                                // The break limit here is half a turn of indices, 180 /
                                // Program.dAngleResolution. With a resolution of 0.5, the limit
                                // would be 360, the same as in the physical version.
                                if (i - j1 < 180 / Program.dAngleResolution)
                                {
                                    pScreen2 = pts[i];
                                    j2 = i;
                                    for (int j = j1 + 1; j < j2; j++)
                                    {
                                        double dLength = 2000;
                                        double angle = j * Program.dAngleResolution - 45;
                                        PointF p = new PointF();
                                        // Builds the ray end in screen space. Screen Y grows
                                        // downward, so the unrotated case subtracts the sine. For
                                        // angle 0 and length 2000, the ray end is (cx+2000, cy)
                                        // for rotation 0, (cx, cy-2000) for -90, (cx, cy+2000) for
                                        // 90 and (cx-2000, cy) for 180. Any other iRotateAngle
                                        // leaves p at (0,0).
                                        switch (iRotateAngle)
                                        {
                                            case 0:
                                                p.X = (float)(dLength * Math.Cos(angle * Math.PI / 180)) + iCenterX;
                                                p.Y = iCenterY - (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                                break;
                                            case -90:
                                                p.X = iCenterX - (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                                p.Y = iCenterY - (float)(dLength * Math.Cos(angle * Math.PI / 180));
                                                break;
                                            case 90:
                                                p.X = iCenterX + (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                                p.Y = iCenterY + (float)(dLength * Math.Cos(angle * Math.PI / 180));
                                                break;
                                            case 180:
                                                p.X = -(float)(dLength * Math.Cos(angle * Math.PI / 180)) + iCenterX;
                                                p.Y = iCenterY + (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                                break;
                                        }

                                        PointF pIntersect;
                                        pIntersect = GetIntersectPoint(pCenter, p, pScreen1, pScreen2);
                                        ptsAll[j] = pIntersect;
                                    }
                                    pScreen1 = pScreen2;
                                    j1 = j2;
                                }
                                else
                                {
                                    pScreen1 = pts[i];
                                    j1 = i;
                                    bStart = true;
                                }
                            }
                        }
                    }
                    else//已经开始，要从前向前找
                    {
                        // Once started, every later defined point closes a gap against the
                        // previous anchor, using the same rotated rays.
                        if (pts[i] != PointF.Empty)
                        {
                            pScreen2 = pts[i];
                            j2 = i;

                            for (int j = j1 + 1; j < j2; j++)
                            {
                                double dLength = 2000;
                                double angle = j * Program.dAngleResolution - 45;
                                PointF p = new PointF();
                                switch (iRotateAngle)
                                {
                                    case 0:
                                        p.X = (float)(dLength * Math.Cos(angle * Math.PI / 180)) + iCenterX;
                                        p.Y = iCenterY - (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                        break;
                                    case -90:
                                        p.X = iCenterX - (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                        p.Y = iCenterY - (float)(dLength * Math.Cos(angle * Math.PI / 180));
                                        break;
                                    case 90:
                                        p.X = iCenterX + (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                        p.Y = iCenterY + (float)(dLength * Math.Cos(angle * Math.PI / 180));
                                        break;
                                    case 180:
                                        p.X = -(float)(dLength * Math.Cos(angle * Math.PI / 180)) + iCenterX;
                                        p.Y = iCenterY + (float)(dLength * Math.Sin(angle * Math.PI / 180));
                                        break;
                                }

                                PointF pIntersect;
                                pIntersect = GetIntersectPoint(pCenter, p, pScreen1, pScreen2);
                                ptsAll[j] = pIntersect;
                            }
                            pScreen1 = pScreen2;
                            j1 = j2;
                        }
                    }
                }
                return ptsAll;
            }
            catch (Exception ex)
            {
                // Any exception gives null, and that null replaces the caller's display array.
                return null;
            }
        }
        /// <summary>
        /// Switches to mode 2, which shows interpolated points. The full arrays are recomputed only
        /// here, from the current screen arrays. The three buttons behave as an exclusive group.
        /// </summary>
        private void tsbAllPoints_Click(object sender, EventArgs e)
        {
            iShowAllPoints = 2;
            pProtectAll = GetAllPoints(pProtectField);
            pAlarmAll = GetAllPoints(pAlarmField);
            pProtectZone3All = GetAllPoints(pProtectZone3);
            tsbAllPoints.Checked = true;
            tsbUserDefined.Checked = false;
            tsbNoPoint.Checked = false;
            picMain.Invalidate();
        }

        /// <summary>
        /// Mode 0: only the mode and the button states change, and the next repaint reads the mode.
        /// </summary>
        private void tsbNoPoint_Click(object sender, EventArgs e)
        {
            iShowAllPoints = 0;
            tsbAllPoints.Checked = false;
            tsbUserDefined.Checked = false;
            tsbNoPoint.Checked = true;
            picMain.Invalidate();
        }

        /// <summary>
        /// Mode 1: shows only the user-defined points. The full arrays are not rebuilt.
        /// </summary>
        private void tsbUserDefined_Click(object sender, EventArgs e)
        {
            iShowAllPoints = 1;
            tsbAllPoints.Checked = false;
            tsbUserDefined.Checked = true;
            tsbNoPoint.Checked = false;
            picMain.Invalidate();
        }
        /// <summary>
        /// Hit-tests a screen point against the selection with an inclusive box of plus or minus 3
        /// pixels. For example, a point selected at (100,50) is hit by (103,47) but not by
        /// (104,50). The first match wins and also becomes the current point and id that later
        /// steps read.
        /// </summary>
        private bool IsInSelectedPoints(Point p)
        {
            try
            {
                bool b = false;
                // An empty selection returns false without changing the current selected point.
                if (alSelected.Count <= 0) return b;
                for (int i = 0; i < alSelected.Count; i++)
                {
                    Selectedpoint sp = (Selectedpoint)alSelected[i];
                    if (p.X <= sp.p.X + 3 && p.X >= sp.p.X - 3
                        && p.Y >= sp.p.Y - 3 && p.Y <= sp.p.Y + 3)
                    {
                        b = true;
                        pCurrentSelectPoint = sp.p;
                        iCurrentSelectPointId = sp.id;
                        break;
                    }
                }
                return b;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the selection and converts every point to physical units. A later paste then
        /// converts them back through PhysicsToScreen with whatever scale and centre are current
        /// then, and the angle index in id is kept.
        /// </summary>
        private void tsbCopy_Click(object sender, EventArgs e)
        {
            alCopied = (ArrayList)alSelected.Clone();
            for (int i = 0; i < alCopied.Count; i++)
            {
                Selectedpoint sp = (Selectedpoint)alCopied[i];
                // Each element is read, converted and written back into alCopied, so the list
                // holds the converted copy.
                sp.p = ScreenToPhysics(sp.p);
                alCopied[i] = sp;
            }
            InitTools();
        }

        /// <summary>
        /// Pastes the copied points into the zone picked by iFieldSelected: 0 is the protect field,
        /// 1 the alarm field, anything else zone 3. Each point goes to its own angle index sp.id,
        /// and points beyond the zone's range are pulled in.
        /// </summary>
        private void tsbPaste_Click(object sender, EventArgs e)
        {
            Selectedpoint sp;
            double d;
            PointF p=new PointF();
            if (iFieldSelected == 0)
            {
                for (int i = 0; i < alCopied.Count; i++)
                {
                    sp = (Selectedpoint)alCopied[i];
                    // d is the distance from the physical origin.
                    d = Math.Sqrt(sp.p.X * sp.p.X + sp.p.Y * sp.p.Y);
                    // Protect-field points farther than 1000 are moved to distance 1000 on the ray
                    // for index sp.id, not along the copied point's own direction. For example,
                    // (600, 800) has d = 1000 and is kept, while (900, 1200) has d = 1500 and is
                    // replaced.
                    if (d > 1000.0)
                    {
                        d = 1000;
                        p.X = (float)(d * Math.Cos((sp.id * Program.dAngleResolution - 45) * Math.PI / 180));
                        p.Y = (float)(d * Math.Sin((sp.id * Program.dAngleResolution - 45) * Math.PI / 180));
                        pProtectField[sp.id] = PhysicsToScreen(p);
                    }
                    else
                    {
                        pProtectField[sp.id] = PhysicsToScreen(sp.p);
                    }
                }
            }
            else if (iFieldSelected == 1)
            {
                for (int i = 0; i < alCopied.Count; i++)
                {
                    sp = (Selectedpoint)alCopied[i];
                    d = Math.Sqrt(sp.p.X * sp.p.X + sp.p.Y * sp.p.Y);
                    // The alarm field uses a limit of 2000 in the same way.
                    if (d > 2000.0)
                    {
                        d = 2000;
                        p.X = (float)(d * Math.Cos((sp.id * Program.dAngleResolution - 45) * Math.PI / 180));
                        p.Y = (float)(d * Math.Sin((sp.id * Program.dAngleResolution - 45) * Math.PI / 180));
                        pAlarmField[sp.id] = PhysicsToScreen(p);
                    }
                    else
                    {
                        pAlarmField[sp.id] = PhysicsToScreen(sp.p);
                    }
                }
            }
            else
            {
                for (int i = 0; i < alCopied.Count; i++)
                {
                    sp = (Selectedpoint)alCopied[i];
                    d = Math.Sqrt(sp.p.X * sp.p.X + sp.p.Y * sp.p.Y);
                    // Zone 3 uses a limit of 3000 in the same way.
                    if (d > 3000.0)
                    {
                        d = 3000;
                        p.X = (float)(d * Math.Cos((sp.id * Program.dAngleResolution - 45) * Math.PI / 180));
                        p.Y = (float)(d * Math.Sin((sp.id * Program.dAngleResolution - 45) * Math.PI / 180));
                        pProtectZone3[sp.id] = PhysicsToScreen(p);
                    }
                    else
                    {
                        pProtectZone3[sp.id] = PhysicsToScreen(sp.p);
                    }
                }
            }
            // These calls come only after every copied point has been written, so they see the
            // whole paste. An empty copy list still records a step and marks the project unsaved.
            bPointsEdited = true;

            SerializeNow();

            // Records the pasted state as a history step for undo and redo.
            saveRedoOrUndoStep();

            bSaved = false;
        }
    }
}
